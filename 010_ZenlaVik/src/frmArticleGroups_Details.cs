/*
 * Edits one article group record in a dialog, either the group passed to the constructor or a new
 * one on the same connection. On Load the two account combos are filled from Accounts, and the
 * group's values are shown in the controls. The check button copies the control values back into
 * mclsGroups and then closes the form. Every close passes through CancelEdit, which prompts to
 * save only while the modified flag is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZallaFen;
using DevExpress.XtraEditors;
using ZenlaVik.Tables;

namespace ZenlaVik
{
	public class frmArticleGroups_Details : DevExpress.XtraEditors.XtraForm
	{
		private AppSettings mclsAppSettings;
		private bool mbEditmode;
		/// <summary>
		/// Set to true only when DetailsUpdate succeeds from the check button. It stays false on
		/// cancel or on a failed update.
		/// </summary>
		public bool mbOkClicked;
		
		public ZenlaVik.Tables.Articles_Groups mclsGroups;
		private ZenlaVik.Tables.Accounts mclsAccounts;
		/// <summary>
		/// Must be assigned before Load runs, because Load reads it to hide the cash-box checkbox
		/// for subgroups.
		/// </summary>
		public bool bIsSubGroup;

		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private ZallaFen.Controls.IO.SDTextBox ptxtID;
		private ZallaFen.Controls.IO.SDTextBox ptxtLettering;
		private System.Windows.Forms.Label lblLettering;
		private System.Windows.Forms.Label lblID;
		private ZallaFen.Controls.IO.SDCombiBox pcbiIdPurchaseAccount;
		private System.Windows.Forms.Label lblPurchaseAccount;
		private ZallaFen.Controls.IO.SDCombiBox pcbiIdSalesAccount;
		private System.Windows.Forms.Label lblSalesAccount;
		private ZallaFen.Controls.IO.SDCheckBox chkIsForCashBox;
		private System.ComponentModel.IContainer components;

		public frmArticleGroups_Details(AppSettings clsAppSettings, ZenlaVik.Tables.Articles_Groups clsGroup) 
		{
			this.mclsAppSettings = clsAppSettings;
			mclsAppSettings.SetFormValues(this);

			this.InitializeComponent();

			this.mclsAppSettings.SetupForm(this);
			mclsAccounts = new Accounts(mclsAppSettings.Connection);
			// neue Gruppe anlegen
			if(clsGroup != null)
				mclsGroups = clsGroup;
			else
				mclsGroups = new Articles_Groups(mclsAppSettings.Connection);
		}

		private bool IsModified
		{
			set{mbEditmode = value;}
			get{return mbEditmode;}
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			this.btnCancel = new SimpleButton();
			this.btnCheck = new SimpleButton();
			this.ptxtID = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtLettering = new ZallaFen.Controls.IO.SDTextBox();
			this.lblLettering = new System.Windows.Forms.Label();
			this.lblID = new System.Windows.Forms.Label();
			this.pcbiIdPurchaseAccount = new ZallaFen.Controls.IO.SDCombiBox();
			this.lblPurchaseAccount = new System.Windows.Forms.Label();
			this.pcbiIdSalesAccount = new ZallaFen.Controls.IO.SDCombiBox();
			this.lblSalesAccount = new System.Windows.Forms.Label();
			this.chkIsForCashBox = new ZallaFen.Controls.IO.SDCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.ptxtID.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtLettering.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsForCashBox.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(225, 240);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem1.Text = "Abbrechen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnCancel.SuperTip = superToolTip1;
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(179, 240);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem2.Text = "Übernehmen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnCheck.SuperTip = superToolTip2;
			this.btnCheck.TabIndex = 12;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// ptxtID
			// 
			this.ptxtID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtID.DataField = "ID";
			this.ptxtID.Location = new System.Drawing.Point(15, 26);
			this.ptxtID.MaxLength = 15;
			this.ptxtID.Name = "ptxtID";
			this.ptxtID.Properties.MaxLength = 15;
			this.ptxtID.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtID.Size = new System.Drawing.Size(229, 20);
			this.ptxtID.TabIndex = 1;
			this.ptxtID.TypeCode = 0;
			this.ptxtID.UseParentFont = true;
			// 
			// ptxtLettering
			// 
			this.ptxtLettering.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtLettering.DataField = "Lettering";
			this.ptxtLettering.Location = new System.Drawing.Point(15, 68);
			this.ptxtLettering.MaxLength = 50;
			this.ptxtLettering.Name = "ptxtLettering";
			this.ptxtLettering.Properties.MaxLength = 50;
			this.ptxtLettering.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtLettering.Size = new System.Drawing.Size(229, 20);
			this.ptxtLettering.TabIndex = 2;
			this.ptxtLettering.TypeCode = 0;
			this.ptxtLettering.UseParentFont = true;
			// 
			// lblLettering
			// 
			this.lblLettering.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblLettering.Location = new System.Drawing.Point(15, 50);
			this.lblLettering.Name = "lblLettering";
			this.lblLettering.Size = new System.Drawing.Size(135, 16);
			this.lblLettering.TabIndex = 17;
			this.lblLettering.Text = "Beschriftung";
			// 
			// lblID
			// 
			this.lblID.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblID.Location = new System.Drawing.Point(15, 7);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(115, 17);
			this.lblID.TabIndex = 15;
			this.lblID.Text = "Gruppe";
			// 
			// pcbiIdPurchaseAccount
			// 
			this.pcbiIdPurchaseAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pcbiIdPurchaseAccount.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcbiIdPurchaseAccount.Appearance.Options.UseBackColor = true;
			this.pcbiIdPurchaseAccount.DataField = "IdPurchaseAccount";
			this.pcbiIdPurchaseAccount.DataSource = null;
			this.pcbiIdPurchaseAccount.DisplayMember = "";
			this.pcbiIdPurchaseAccount.Location = new System.Drawing.Point(15, 146);
			this.pcbiIdPurchaseAccount.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.pcbiIdPurchaseAccount.Modified = false;
			this.pcbiIdPurchaseAccount.Name = "pcbiIdPurchaseAccount";
			this.pcbiIdPurchaseAccount.ReadOnly = false;
			this.pcbiIdPurchaseAccount.Size = new System.Drawing.Size(229, 24);
			this.pcbiIdPurchaseAccount.SizeCombo = ((ushort)(80));
			this.pcbiIdPurchaseAccount.TabIndex = 4;
			this.pcbiIdPurchaseAccount.UseParentFont = true;
			this.pcbiIdPurchaseAccount.ValueMember = "";
			// 
			// lblPurchaseAccount
			// 
			this.lblPurchaseAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPurchaseAccount.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPurchaseAccount.Location = new System.Drawing.Point(15, 128);
			this.lblPurchaseAccount.Name = "lblPurchaseAccount";
			this.lblPurchaseAccount.Size = new System.Drawing.Size(176, 18);
			this.lblPurchaseAccount.TabIndex = 125;
			this.lblPurchaseAccount.Text = "Warenkonto";
			// 
			// pcbiIdSalesAccount
			// 
			this.pcbiIdSalesAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pcbiIdSalesAccount.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcbiIdSalesAccount.Appearance.Options.UseBackColor = true;
			this.pcbiIdSalesAccount.DataField = "IdSalesAccount";
			this.pcbiIdSalesAccount.DataSource = null;
			this.pcbiIdSalesAccount.DisplayMember = "";
			this.pcbiIdSalesAccount.Location = new System.Drawing.Point(15, 191);
			this.pcbiIdSalesAccount.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.pcbiIdSalesAccount.Modified = false;
			this.pcbiIdSalesAccount.Name = "pcbiIdSalesAccount";
			this.pcbiIdSalesAccount.ReadOnly = false;
			this.pcbiIdSalesAccount.Size = new System.Drawing.Size(229, 24);
			this.pcbiIdSalesAccount.SizeCombo = ((ushort)(80));
			this.pcbiIdSalesAccount.TabIndex = 5;
			this.pcbiIdSalesAccount.UseParentFont = true;
			this.pcbiIdSalesAccount.ValueMember = "";
			// 
			// lblSalesAccount
			// 
			this.lblSalesAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblSalesAccount.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblSalesAccount.Location = new System.Drawing.Point(15, 174);
			this.lblSalesAccount.Name = "lblSalesAccount";
			this.lblSalesAccount.Size = new System.Drawing.Size(176, 18);
			this.lblSalesAccount.TabIndex = 127;
			this.lblSalesAccount.Text = "Erlöskonto";
			// 
			// chkIsForCashBox
			// 
			this.chkIsForCashBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.chkIsForCashBox.DataField = "IsForCashBox";
			this.chkIsForCashBox.Location = new System.Drawing.Point(13, 99);
			this.chkIsForCashBox.Name = "chkIsForCashBox";
			this.chkIsForCashBox.Properties.Caption = "  für Kassa berücksichtigen";
			this.chkIsForCashBox.Size = new System.Drawing.Size(215, 19);
			this.chkIsForCashBox.TabIndex = 128;
			this.chkIsForCashBox.UseParentFont = true;
			// 
			// frmArticleGroups_Details
			// 
			this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
			this.Appearance.Options.UseForeColor = true;
			this.ClientSize = new System.Drawing.Size(271, 285);
			this.Controls.Add(this.ptxtID);
			this.Controls.Add(this.ptxtLettering);
			this.Controls.Add(this.lblLettering);
			this.Controls.Add(this.lblID);
			this.Controls.Add(this.pcbiIdPurchaseAccount);
			this.Controls.Add(this.lblPurchaseAccount);
			this.Controls.Add(this.pcbiIdSalesAccount);
			this.Controls.Add(this.lblSalesAccount);
			this.Controls.Add(this.chkIsForCashBox);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnCheck);
			this.Name = "frmArticleGroups_Details";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmArticleGroups_Details_Closing);
			this.Load += new System.EventHandler(this.frmArticleGroups_Details_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmArticleGroups_Details_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.ptxtID.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtLettering.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsForCashBox.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}
		#endregion

		protected override void Dispose(bool disposing )
		{
			// Runs on every Dispose call, whether disposing is true or false.
			mclsAppSettings.SetIniFormValues(this);
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns true when nothing is modified. A Yes answer returns DetailsUpdate's result, No
		/// returns true, and any other answer returns false, which keeps the form open. On an
		/// exception it returns whatever bResult held at that point.
		/// </summary>
		private bool CancelEdit()
		{
			bool bResult = true;
			try
			{
				if (IsModified)
				{
					DialogResult dlgResult = mclsAppSettings.ExHandler.DlgSaveChanges();
					switch (dlgResult)
					{
						case DialogResult.Yes:
							// ---- wirklich Ändern ----
							bResult = DetailsUpdate();
							break;
						case DialogResult.No:
							bResult = true;
							break;
						default:
							bResult = false;
							break;
					}
					if (bResult)
					{
						DetailsSwitchEditMode(false);
					}
				}
				return bResult;
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return bResult;
			}
		}

		private bool DetailsUpdate()
		{
			try
			{
				// On an exception the modified flag is left unchanged and false is returned.
				this.mclsGroups.AcceptFromForm(this);
				IsModified = false;
				return true;
			}
			catch(Exception Ex)
			{
				mclsAppSettings.ExHandler.ShowException(Ex);
				return false;
			}
		}

		private void DetailsSwitchEditMode(bool bAllowEdit)
		{
			try
			{
				this.mbEditmode = bAllowEdit;
			}
			catch(Exception Ex)
			{
				mclsAppSettings.ExHandler.ShowException(Ex);
			}
		}

		private void frmArticleGroups_Details_Load(object sender, System.EventArgs e)
		{
			// The lists are filled before DisplayAtForm, so the combos already hold entries when
			// the group's account values are shown.
			mclsAccounts.FillListControl(this.pcbiIdPurchaseAccount, "");
			mclsAccounts.FillListControl(this.pcbiIdSalesAccount, "");

			this.mclsAppSettings.TranslateSDCombiBoxColumns(this);

			this.mclsGroups.DisplayAtForm(this);

			this.chkIsForCashBox.Visible = !bIsSubGroup;

			DetailsSwitchEditMode(false);
			// Clearing the flag after loading makes the form open in an unmodified state.
			IsModified = false;
		}

		private void frmArticleGroups_Details_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "warengruppen.htm");
			hlpevent.Handled = true;
		}

		private void frmArticleGroups_Details_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A false result from CancelEdit cancels the close.
			e.Cancel = !(CancelEdit());
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			DetailsSwitchEditMode(true);
		}

		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			if(DetailsUpdate())
			{
				mbOkClicked = true;
			}
			// Close runs even when the update failed. After a successful update the flag is false,
			// so the Closing handler does not prompt.
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

	}
}
