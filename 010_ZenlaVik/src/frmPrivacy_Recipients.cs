/*
 * Shows a dialog for one recipient record that holds an address id and a description. The
 * constructor takes the shared settings and the record object, and the Load handler fills the
 * controls from that record. The two company-name lines are filled from the address lookup, either
 * on load or after a search. The check button validates, copies the controls back into the record
 * and saves it before closing. Dispose writes the form values back through the settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZallaFen;
using ZenlaVik.Tables;

namespace ZenlaVik
{
	public class frmPrivacy_Recipients : DevExpress.XtraEditors.XtraForm
	{
		AppSettings mclsAppSettings = null;
		ZenlaVik.Tables.Privacy_Recipients mclsRecipient;
		/// <summary>
		/// Set to true only after RecordUpdate succeeds. It stays false when the form closes
		/// through Cancel, through the window's close box, or after a failed save.
		/// </summary>
		public bool mbOkClicked = false;

		private System.Windows.Forms.Panel pnlDatas;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescription;
		private System.Windows.Forms.Label label2;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
		private ZallaFen.Controls.IO.SDTextBox ptxtAdressDescriptionLine2;
		private DevExpress.XtraEditors.SimpleButton btnShowAdress;
		private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
		private ZallaFen.Controls.IO.SDTextBox ptxtAdressDescriptionLine1;
		private System.Windows.Forms.Label label10;
		private System.ComponentModel.IContainer components = null;

		public frmPrivacy_Recipients(AppSettings clsX, ZenlaVik.Tables.Privacy_Recipients clsRecipient)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);

			InitializeComponent();
			mclsAppSettings.SetupForm(this);

			// The record is only stored here; nothing is read from it until Load runs.
			mclsRecipient = clsRecipient;
		}

		#region Properties
		bool IsModified
		{
			get { return ScreenHandler.IsModified(this); }
		}
		#endregion


		#region Form-Handling

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

		private void frmPrivacy_Recipients_Load(object sender, EventArgs e)
		{
			try
			{
				mclsAppSettings.SetupForm(this);
				mclsRecipient.SetupForm(this);
				mclsRecipient.DisplayAtForm(this);
				// Reads the address for the id shown by DisplayAtForm, so it must run after that
				// call; a failed read clears both company lines and displays the error without
				// stopping the load. A new recipient has no address yet: nothing to read.
				if (ptxtIdAdress.Text != "") AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling.DisplayEx);

				ptxtDescription.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);

				// View mode disables the data panel and also disables the check and search
				// buttons, so the record can't be saved or linked to another address.
				if (mclsRecipient.EditMode == ZallaFen.TableHandler.enuEditModes.View)
				{
					ScreenHandler.SetEditMode(pnlDatas, false, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
					btnCheck.Enabled = false;
					btnSearchAdress.Enabled = false;
				}

				// The company lines are read-only in every mode. Only AdressReadAndDisplay and
				// AdressClear write to them.
				ScreenHandler.SetEditMode(ptxtAdressDescriptionLine1, false);
				ScreenHandler.SetEditMode(ptxtAdressDescriptionLine2, false);

				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void frmPrivacy_Recipients_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "stammdaten.htm");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// If RecordUpdate fails, its error has already been shown and the form stays open so the
		/// input can be corrected.
		/// </summary>
		private void btnCheck_Click(object sender, EventArgs e)
		{
			if (RecordUpdate())
			{
				mbOkClicked = true;
				this.Close();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion


		#region Formfunctions
		bool CancelEdit()
		{
			bool bRetVal = true;
			try
			{
				return bRetVal;
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return bRetVal;
			}
		}
		#endregion


		#region Adress
		/// <summary>
		/// The dialog opens only when Read returns true. An unknown id shows the error instead, and
		/// nothing else happens.
		/// </summary>
		void ShowAdress(string sIdAdress)
		{
			try
			{
				if(mclsRecipient.Adress.Read(sIdAdress, ZallaFen.ExHandler.enuExHandling.DisplayEx))
				{
					using (frmAdress frmA = new frmAdress(mclsAppSettings))
					{
						frmA.mbDefaultIdAdress = sIdAdress;
						frmA.ShowInTaskbar = false;
						frmA.ShowDialog();
					}
				}
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Reads with ThrowEx so that any failure ends up in the catch block. The catch clears both
		/// lines and then hands the exception on in the caller's mode: Load passes DisplayEx, while
		/// the search passes ThrowEx so that its own catch shows it. Returns true only when both
		/// lines were filled.
		/// </summary>
		public bool AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling iOnEx)
		{
			try
			{
				string sIdAdress = ptxtIdAdress.Text;

				mclsRecipient.Adress.Read(sIdAdress, ZallaFen.ExHandler.enuExHandling.ThrowEx);

				ptxtAdressDescriptionLine1.Text = mclsRecipient.Adress.CompanyName1.ToString();
				ptxtAdressDescriptionLine2.Text = mclsRecipient.Adress.CompanyName2.ToString();

				return true;
			}
			catch(Exception ex)
			{
				AdressClear();
				mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
				return false;
			}
		}

		void AdressClear ()
		{
			try
			{
				ptxtAdressDescriptionLine1.Text = "";
				ptxtAdressDescriptionLine2.Text = "";
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// The current id is passed in as the search text. SelectedID is read before Dispose, and a
		/// null or empty selection leaves the id field unchanged.
		/// </summary>
		private void btnSearchAdress_Click(object sender, EventArgs e)
		{
			try
			{
				frmAdressSearching frmSearch = new frmAdressSearching(mclsAppSettings, true);
				frmSearch.msSearchValue = ptxtIdAdress.Text;
				frmSearch.ShowDialog();
				string sSelectedId = frmSearch.SelectedID;
				frmSearch.Dispose();

				if (!string.IsNullOrEmpty(sSelectedId))
				{
					ptxtIdAdress.Text = sSelectedId;
					AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling.ThrowEx);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void btnShowAdress_Click(object sender, EventArgs e)
		{
			ShowAdress(ptxtIdAdress.Text);
		}
		#endregion


		/// <summary>
		/// Validation runs before the controls are copied into the record and saved. An exception
		/// from any step is shown, the method returns false, and the form stays open.
		/// </summary>
		bool RecordUpdate()
		{
			try
			{
				ScreenHandler.CheckInput(this);
				mclsRecipient.AcceptFromForm(this);
				mclsRecipient.Update();

				return true;
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}


		protected override void Dispose(bool disposing)
		{
			// Runs on every Dispose call, whatever the value of disposing, and before the
			// components are released.
			mclsAppSettings.SetIniFormValues(this);
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Unlike the id and description boxes, the two company lines have an empty DataField.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			this.pnlDatas = new System.Windows.Forms.Panel();
			this.ptxtDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox();
			this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtAdressDescriptionLine2 = new ZallaFen.Controls.IO.SDTextBox();
			this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
			this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtAdressDescriptionLine1 = new ZallaFen.Controls.IO.SDTextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.pnlDatas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtAdressDescriptionLine2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtAdressDescriptionLine1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlDatas
			// 
			this.pnlDatas.BackColor = System.Drawing.Color.Transparent;
			this.pnlDatas.Controls.Add(this.ptxtDescription);
			this.pnlDatas.Controls.Add(this.ptxtIdAdress);
			this.pnlDatas.Controls.Add(this.ptxtAdressDescriptionLine2);
			this.pnlDatas.Controls.Add(this.btnShowAdress);
			this.pnlDatas.Controls.Add(this.btnSearchAdress);
			this.pnlDatas.Controls.Add(this.ptxtAdressDescriptionLine1);
			this.pnlDatas.Controls.Add(this.label10);
			this.pnlDatas.Controls.Add(this.label2);
			this.pnlDatas.Controls.Add(this.btnCancel);
			this.pnlDatas.Controls.Add(this.btnCheck);
			this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDatas.Location = new System.Drawing.Point(0, 0);
			this.pnlDatas.Name = "pnlDatas";
			this.pnlDatas.Size = new System.Drawing.Size(393, 214);
			this.pnlDatas.TabIndex = 2;
			// 
			// ptxtDescription
			// 
			this.ptxtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtDescription.AutoScrollBar = true;
			this.ptxtDescription.DataField = "Description";
			this.ptxtDescription.Location = new System.Drawing.Point(88, 95);
			this.ptxtDescription.MaxLength = 0;
			this.ptxtDescription.Name = "ptxtDescription";
			this.ptxtDescription.Properties.Appearance.Options.UseFont = true;
			this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ptxtDescription.Size = new System.Drawing.Size(293, 59);
			this.ptxtDescription.TabIndex = 14;
			this.ptxtDescription.TypeCode = 0;
			// 
			// ptxtIdAdress
			// 
			this.ptxtIdAdress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtIdAdress.DataField = "IdAdress";
			this.ptxtIdAdress.Location = new System.Drawing.Point(88, 16);
			this.ptxtIdAdress.MaxLength = 0;
			this.ptxtIdAdress.Name = "ptxtIdAdress";
			this.ptxtIdAdress.Properties.Appearance.Options.UseFont = true;
			this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtIdAdress.Size = new System.Drawing.Size(139, 21);
			this.ptxtIdAdress.TabIndex = 2;
			this.ptxtIdAdress.TypeCode = 0;
			// 
			// ptxtAdressDescriptionLine2
			// 
			this.ptxtAdressDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtAdressDescriptionLine2.DataField = "";
			this.ptxtAdressDescriptionLine2.Location = new System.Drawing.Point(88, 68);
			this.ptxtAdressDescriptionLine2.MaxLength = 0;
			this.ptxtAdressDescriptionLine2.Name = "ptxtAdressDescriptionLine2";
			this.ptxtAdressDescriptionLine2.Properties.Appearance.Options.UseFont = true;
			this.ptxtAdressDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtAdressDescriptionLine2.Size = new System.Drawing.Size(293, 21);
			this.ptxtAdressDescriptionLine2.TabIndex = 1032;
			this.ptxtAdressDescriptionLine2.TypeCode = 0;
			// 
			// btnShowAdress
			// 
			this.btnShowAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnShowAdress.Location = new System.Drawing.Point(259, 16);
			this.btnShowAdress.Name = "btnShowAdress";
			this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem1.Text = "Adresse anzeigen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnShowAdress.SuperTip = superToolTip1;
			this.btnShowAdress.TabIndex = 1031;
			this.btnShowAdress.TabStop = false;
			this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
			// 
			// btnSearchAdress
			// 
			this.btnSearchAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearchAdress.Location = new System.Drawing.Point(233, 16);
			this.btnSearchAdress.Name = "btnSearchAdress";
			this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem2.Text = "Adresse suchen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnSearchAdress.SuperTip = superToolTip2;
			this.btnSearchAdress.TabIndex = 1030;
			this.btnSearchAdress.TabStop = false;
			this.btnSearchAdress.Text = "...";
			this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
			// 
			// ptxtAdressDescriptionLine1
			// 
			this.ptxtAdressDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtAdressDescriptionLine1.DataField = "";
			this.ptxtAdressDescriptionLine1.Location = new System.Drawing.Point(88, 42);
			this.ptxtAdressDescriptionLine1.MaxLength = 0;
			this.ptxtAdressDescriptionLine1.Name = "ptxtAdressDescriptionLine1";
			this.ptxtAdressDescriptionLine1.Properties.Appearance.Options.UseFont = true;
			this.ptxtAdressDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtAdressDescriptionLine1.Size = new System.Drawing.Size(293, 21);
			this.ptxtAdressDescriptionLine1.TabIndex = 1028;
			this.ptxtAdressDescriptionLine1.TypeCode = 0;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(6, 18);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(104, 21);
			this.label10.TabIndex = 1029;
			this.label10.Text = "Adresse";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 97);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(98, 16);
			this.label2.TabIndex = 131;
			this.label2.Text = "Beschreibung";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(345, 167);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem3.Text = "Abbrechen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnCancel.SuperTip = superToolTip3;
			this.btnCancel.TabIndex = 22;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(299, 167);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem4.Text = "Übernehmen";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnCheck.SuperTip = superToolTip4;
			this.btnCheck.TabIndex = 20;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// frmPrivacy_Recipients
			// 
			this.ClientSize = new System.Drawing.Size(393, 214);
			this.Controls.Add(this.pnlDatas);
			this.KeyPreview = true;
			this.LookAndFeel.SkinName = "The Asphalt World";
			this.Name = "frmPrivacy_Recipients";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Empfänger erfassen";
			this.Load += new System.EventHandler(this.frmPrivacy_Recipients_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPrivacy_Recipients_HelpRequested);
			this.pnlDatas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtAdressDescriptionLine2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtAdressDescriptionLine1.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
