/*
 * Maintains account records with a list on the left and an edit panel on the right, both driven by
 * one Accounts table object that holds the current record. Selecting a list entry reads that
 * record and shows it in the panel. New and Edit put the form into edit mode, and Check or Enter
 * writes the panel back. Cancel, Escape and closing the form all go through CancelEdit, which asks
 * whether to save changes before leaving edit mode.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using ZallaFen;
using static ZallaFen.DataHandler;

namespace ZenlaVik
{
	public class frmAccounts : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>Required designer variable.</summary>
		private System.Windows.Forms.Panel pnlList;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel pnlDatas;
		private System.ComponentModel.IContainer components;
		
		private ZenlaVik.AppSettings mclsAppSettings;

		private ZenlaVik.Tables.Accounts mclsAccounts;
		private ZallaFen.Controls.IO.SDListBox lstItems;
		private ZallaFen.Controls.IO.SDTextBox ptxtID;
		private ZallaFen.Controls.IO.SDTextBox ptxtLettering;
		private DevExpress.XtraEditors.SimpleButton btnNew;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private ZallaFen.Controls.IO.SDCheckBox chkIsCashAccount;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtVAT;
		private ZallaFen.Controls.IO.SDTextBox ptxtVATCode;
		private DevExpress.XtraEditors.LabelControl lblVATCode;
		private DevExpress.XtraEditors.LabelControl lblLettering;
		private DevExpress.XtraEditors.LabelControl lblID;
		private DevExpress.XtraEditors.LabelControl lblVAT;

		ZallaFen.ExHandler mclsExHandler = new ZallaFen.ExHandler();
		string msLastListSearch = "";

		public frmAccounts(ZenlaVik.AppSettings clsAppSettings)
		{
			//
			// Required for Windows Form Designer support
			//
			mclsAppSettings = clsAppSettings;
			// Settings are applied once before the designer creates the controls and once after.
			// The table object is created last, so mclsAccounts is still null until the
			// constructor's final line.
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();

			mclsAppSettings.SetupForm(this);
			mclsAccounts = new ZenlaVik.Tables.Accounts(clsAppSettings.Connection);
		}

		#region Properties
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}
		bool IsModified
		{
			get
			{
				return ScreenHandler.IsModified(this);
			}
		}
		public ZenlaVik.Tables.Accounts Accounts
		{
			get	{return mclsAccounts;}
		}
		#endregion
		#region Methodes
		/// <summary>
		/// Returns true when no edit is open, when the user declines saving, or when the save
		/// succeeds. It returns false when the dialog is dismissed or RecordUpdate fails; for
		/// example, Yes followed by a failed save gives false, so CancelUpdate is skipped and the
		/// record stays in edit.
		/// </summary>
		bool CancelEdit()
		{
			bool functionReturnValue = true;
			try
			{
				if (mclsAccounts.IsUpdateable)
				{
					if (IsModified)
					{
						switch(mclsExHandler.DlgSaveChanges())
						{
							case DialogResult.Yes:
								functionReturnValue = RecordUpdate();
								break;
							case DialogResult.No:
								functionReturnValue = true;
								break;
							default:
								functionReturnValue = false;
								break;
						}
					}
					if (functionReturnValue)
					{
						mclsAccounts.CancelUpdate();
						SwitchEditMode(false);
					}
				}
				return functionReturnValue;
			}
			catch (Exception exc)
			{
				mclsExHandler.ShowException(exc);
				// Returns the value reached so far, which is true unless the dialog had already
				// set it to false.
				return functionReturnValue;
			}
		}

		protected override void Dispose( bool disposing )
		{
			// Runs on every Dispose call, whatever the value of disposing.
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

		void FillListItems()
		{
			try
			{
				mclsAccounts.FillListControl(lstItems);
			}
			catch (Exception exc)
			{
				mclsExHandler.ShowException(exc);			
			}
		}
		void RecordAdd()
		{
			try
			{
				mclsAccounts.Add();
				RecordDisplay();
				SwitchEditMode(true);
			}
			catch (Exception exc)
			{				
				mclsExHandler.ShowException(exc);
			}
		}
		void RecordDelete()
		{
			try
			{
				// Delete takes no key, so it acts on the record mclsAccounts currently holds; the
				// selection check only stops it when nothing is selected.
				if (lstItems.SelectedValue == null) return;
				mclsAccounts.Delete(true);
				FillListItems();
			}
			catch (Exception exc)
			{
				mclsExHandler.ShowException(exc);
			}
		}
		void RecordDisplay()
		{
			try
			{
				mclsAccounts.DisplayAtControl(pnlDatas);
			}
			catch (Exception exc)
			{
				mclsExHandler.ShowException(exc);
			}
		}
		void RecordEdit()
		{
			try
			{
				if (lstItems.SelectedValue == null) return;
				// Re-reads the selected record so the panel shows its stored values before editing
				// starts.
				RecordReadAndDisplay(ExHandler.enuExHandling.MessageBox);
				mclsAccounts.Edit();
				SwitchEditMode(true);
			}
			catch (Exception exc)
			{
				mclsExHandler.ShowException(exc);
			}
		}
		bool RecordReadAndDisplay(ExHandler.enuExHandling iOnEx)
		{
			try
			{
				// The catch uses iOnEx, while Read always gets MessageBox. On Load with an empty
				// list, SelectedValue is null and ToString throws, so the None passed by Load
				// decides how that failure is handled.
				mclsAccounts.Read(lstItems.SelectedValue.ToString(), ExHandler.enuExHandling.MessageBox);
				RecordDisplay();
				return true;
			}
			catch (Exception exc)
			{
				mclsExHandler.HandleException(exc, iOnEx);
				return false;
			}
		}
		bool RecordUpdate()
		{
			try
			{
				// The panel values must be taken over before Update writes them. The saved record
				// leaves edit mode, so closing does not ask to save it again. The list is
				// refilled afterwards so a new or renamed account appears in it.
				mclsAccounts.AcceptFromControl(pnlDatas);
				mclsAccounts.Update();
				mclsAccounts.CancelUpdate();
				FillListItems();
				SwitchEditMode(false);
				return true;
			}
			catch (Exception exc)
			{				
				mclsExHandler.ShowException(exc);
				return false;
			}
		}
		void SwitchEditMode(bool bAllowEdit)
		{
			// Edit mode disables New, Edit, Delete and the list and enables Check, so no other
			// record can be picked mid-edit. Cancel stays enabled in both modes.
			btnNew.Enabled = !bAllowEdit;
			btnEdit.Enabled = !bAllowEdit;
			btnDelete.Enabled = !bAllowEdit;
			btnCheck.Enabled = bAllowEdit;

			lstItems.Enabled = !bAllowEdit;

			ZallaFen.ScreenHandler.SetEditMode(pnlDatas, bAllowEdit);

			if (bAllowEdit)
				ptxtID.Focus();
			else
				lstItems.Focus();
		}
		#endregion		
		#region Eventhandlers
		/// <summary>
		/// Each input control carries a DataField, and the panel holding them is what
		/// DisplayAtControl and AcceptFromControl receive.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
			this.pnlList = new System.Windows.Forms.Panel();
			this.lstItems = new ZallaFen.Controls.IO.SDListBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pnlDatas = new System.Windows.Forms.Panel();
			this.ptxtVATCode = new ZallaFen.Controls.IO.SDTextBox();
			this.lblVATCode = new DevExpress.XtraEditors.LabelControl();
			this.ptxtVAT = new ZallaFen.Controls.IO.SDCalcEdit();
			this.ptxtID = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtLettering = new ZallaFen.Controls.IO.SDTextBox();
			this.chkIsCashAccount = new ZallaFen.Controls.IO.SDCheckBox();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnNew = new DevExpress.XtraEditors.SimpleButton();
			this.lblVAT = new DevExpress.XtraEditors.LabelControl();
			this.lblLettering = new DevExpress.XtraEditors.LabelControl();
			this.lblID = new DevExpress.XtraEditors.LabelControl();
			this.pnlList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstItems)).BeginInit();
			this.pnlDatas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtVATCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtVAT.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtID.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtLettering.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsCashAccount.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlList
			// 
			this.pnlList.BackColor = System.Drawing.Color.Transparent;
			this.pnlList.Controls.Add(this.lstItems);
			this.pnlList.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlList.Location = new System.Drawing.Point(0, 0);
			this.pnlList.Name = "pnlList";
			this.pnlList.Size = new System.Drawing.Size(129, 241);
			this.pnlList.TabIndex = 0;
			// 
			// lstItems
			// 
			this.lstItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstItems.AutoItemSize = false;
			this.lstItems.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
			this.lstItems.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
			this.lstItems.IncrementalSearch = true;
			this.lstItems.Location = new System.Drawing.Point(2, 3);
			this.lstItems.Name = "lstItems";
			this.lstItems.Size = new System.Drawing.Size(125, 232);
			this.lstItems.TabIndex = 0;
			this.lstItems.SelectedValueChanged += new System.EventHandler(this.lstItems_SelectedValueChanged);
			this.lstItems.DoubleClick += new System.EventHandler(this.lstItems_DoubleClick);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(129, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 241);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// pnlDatas
			// 
			this.pnlDatas.BackColor = System.Drawing.Color.Transparent;
			this.pnlDatas.Controls.Add(this.ptxtVATCode);
			this.pnlDatas.Controls.Add(this.lblVATCode);
			this.pnlDatas.Controls.Add(this.ptxtVAT);
			this.pnlDatas.Controls.Add(this.ptxtID);
			this.pnlDatas.Controls.Add(this.ptxtLettering);
			this.pnlDatas.Controls.Add(this.chkIsCashAccount);
			this.pnlDatas.Controls.Add(this.btnCancel);
			this.pnlDatas.Controls.Add(this.btnCheck);
			this.pnlDatas.Controls.Add(this.btnDelete);
			this.pnlDatas.Controls.Add(this.btnEdit);
			this.pnlDatas.Controls.Add(this.btnNew);
			this.pnlDatas.Controls.Add(this.lblVAT);
			this.pnlDatas.Controls.Add(this.lblLettering);
			this.pnlDatas.Controls.Add(this.lblID);
			this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDatas.Location = new System.Drawing.Point(129, 0);
			this.pnlDatas.Name = "pnlDatas";
			this.pnlDatas.Size = new System.Drawing.Size(306, 241);
			this.pnlDatas.TabIndex = 2;
			// 
			// ptxtVATCode
			// 
			this.ptxtVATCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtVATCode.DataField = "VATCode";
			this.ptxtVATCode.Location = new System.Drawing.Point(5, 156);
			this.ptxtVATCode.MaxLength = 15;
			this.ptxtVATCode.Name = "ptxtVATCode";
			this.ptxtVATCode.Properties.MaxLength = 15;
			this.ptxtVATCode.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtVATCode.Size = new System.Drawing.Size(186, 20);
			this.ptxtVATCode.TabIndex = 7;
			this.ptxtVATCode.TypeCode = ZallaFen.ControlHelpers.TypeCode.SDString;
			this.ptxtVATCode.UseParentFont = true;
			// 
			// lblVATCode
			// 
			this.lblVATCode.Location = new System.Drawing.Point(9, 130);
			this.lblVATCode.Name = "lblVATCode";
			this.lblVATCode.Size = new System.Drawing.Size(55, 13);
			this.lblVATCode.TabIndex = 6;
			this.lblVATCode.Text = "Steuercode";
			// 
			// ptxtVAT
			// 
			this.ptxtVAT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtVAT.DataField = "VAT";
			this.ptxtVAT.Location = new System.Drawing.Point(233, 36);
			this.ptxtVAT.MaxLength = 15;
			this.ptxtVAT.Name = "ptxtVAT";
			this.ptxtVAT.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtVAT.Properties.MaxLength = 15;
			this.ptxtVAT.Size = new System.Drawing.Size(60, 20);
			this.ptxtVAT.TabIndex = 3;
			this.ptxtVAT.TypeCode = ZallaFen.ControlHelpers.TypeCode.SDString;
			this.ptxtVAT.UseParentFont = true;
			// 
			// ptxtID
			// 
			this.ptxtID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtID.DataField = "ID";
			this.ptxtID.Location = new System.Drawing.Point(5, 36);
			this.ptxtID.MaxLength = 15;
			this.ptxtID.Name = "ptxtID";
			this.ptxtID.Properties.MaxLength = 15;
			this.ptxtID.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtID.Size = new System.Drawing.Size(214, 20);
			this.ptxtID.TabIndex = 2;
			this.ptxtID.TypeCode = ZallaFen.ControlHelpers.TypeCode.SDString;
			this.ptxtID.UseParentFont = true;
			// 
			// ptxtLettering
			// 
			this.ptxtLettering.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtLettering.DataField = "Lettering";
			this.ptxtLettering.Location = new System.Drawing.Point(5, 96);
			this.ptxtLettering.MaxLength = 50;
			this.ptxtLettering.Name = "ptxtLettering";
			this.ptxtLettering.Properties.MaxLength = 50;
			this.ptxtLettering.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtLettering.Size = new System.Drawing.Size(288, 20);
			this.ptxtLettering.TabIndex = 5;
			this.ptxtLettering.TypeCode = ZallaFen.ControlHelpers.TypeCode.SDString;
			this.ptxtLettering.UseParentFont = true;
			// 
			// chkIsCashAccount
			// 
			this.chkIsCashAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkIsCashAccount.DataField = "IsCashAccount";
			this.chkIsCashAccount.Location = new System.Drawing.Point(233, 158);
			this.chkIsCashAccount.Name = "chkIsCashAccount";
			this.chkIsCashAccount.Properties.Caption = "Kassa";
			this.chkIsCashAccount.Size = new System.Drawing.Size(60, 19);
			this.chkIsCashAccount.TabIndex = 8;
			this.chkIsCashAccount.UseParentFont = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(253, 195);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem13.Text = "Abbrechen";
			superToolTip4.Items.Add(toolTipTitleItem13);
			this.btnCancel.SuperTip = superToolTip4;
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(207, 195);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem14.Text = "Übernehmen";
			superToolTip5.Items.Add(toolTipTitleItem14);
			this.btnCheck.SuperTip = superToolTip5;
			this.btnCheck.TabIndex = 12;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.Location = new System.Drawing.Point(145, 195);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem15.Text = "Löschen";
			superToolTip6.Items.Add(toolTipTitleItem15);
			this.btnDelete.SuperTip = superToolTip6;
			this.btnDelete.TabIndex = 11;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit.Location = new System.Drawing.Point(99, 194);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem16.Text = "Bearbeiten";
			superToolTip7.Items.Add(toolTipTitleItem16);
			this.btnEdit.SuperTip = superToolTip7;
			this.btnEdit.TabIndex = 10;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew.Location = new System.Drawing.Point(53, 195);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem17.Text = "Neu";
			superToolTip8.Items.Add(toolTipTitleItem17);
			this.btnNew.SuperTip = superToolTip8;
			this.btnNew.TabIndex = 9;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// lblVAT
			// 
			this.lblVAT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblVAT.Location = new System.Drawing.Point(233, 10);
			this.lblVAT.Name = "lblVAT";
			this.lblVAT.Size = new System.Drawing.Size(40, 13);
			this.lblVAT.TabIndex = 1;
			this.lblVAT.Text = "Mwst-%";
			// 
			// lblLettering
			// 
			this.lblLettering.Location = new System.Drawing.Point(9, 72);
			this.lblLettering.Name = "lblLettering";
			this.lblLettering.Size = new System.Drawing.Size(60, 13);
			this.lblLettering.TabIndex = 4;
			this.lblLettering.Text = "Beschriftung";
			// 
			// lblID
			// 
			this.lblID.Location = new System.Drawing.Point(9, 10);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(66, 13);
			this.lblID.TabIndex = 0;
			this.lblID.Text = "Kontonummer";
			// 
			// frmAccounts
			// 
			this.ClientSize = new System.Drawing.Size(435, 241);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlDatas);
			this.Controls.Add(this.pnlList);
			this.KeyPreview = true;
			this.LookAndFeel.SkinName = "The Asphalt World";
			this.MinimumSize = new System.Drawing.Size(416, 173);
			this.Name = "frmAccounts";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmAccounts_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmAccounts_Closing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAccounts_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAccounts_KeyDown);
			this.pnlList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lstItems)).EndInit();
			this.pnlDatas.ResumeLayout(false);
			this.pnlDatas.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtVATCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtVAT.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtID.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtLettering.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsCashAccount.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		private void frmAccounts_Load(object sender, EventArgs e)
		{
			try 
			{
				// The list is filled first so that a selection exists before the first read.
				FillListItems();
				SwitchEditMode(false);
				RecordReadAndDisplay(ExHandler.enuExHandling.None);
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception exc) 
			{				
				mclsExHandler.ShowException(exc);			
			}		
		}
		private void lstItems_SelectedValueChanged(object sender, EventArgs e)
		{
			// Reads only when the list has focus, so selection changes made by code, such as while
			// refilling, do not trigger a read.
			if (lstItems.Focused) 
				RecordReadAndDisplay(ExHandler.enuExHandling.ExcMessageBox);
		}
		private void frmAccounts_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{	
			// A false result from CancelEdit, meaning the save dialog was dismissed or the save
			// failed, keeps the form open.
			if (!CancelEdit()) 
				e.Cancel = true;		
		}
		private void lstItems_DoubleClick(object sender, EventArgs e)
		{			
			RecordEdit();
		}
		private void frmAccounts_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "konten.htm");
			hlpevent.Handled = true;
		}
		private void frmAccounts_KeyDown(object sender, KeyEventArgs e)
		{
			try 
			{
				// KeyPreview is set, so the form sees these keys before the focused control does.
				if (e.KeyCode == Keys.Escape)
				{
					e.Handled = true;
					if (mclsAccounts.IsUpdateable)					
						CancelEdit();					
					else					
						this.Close();					
				}			

				if (e.KeyCode == Keys.Return)
				{
					e.Handled = true;
					if (mclsAccounts.IsUpdateable) 
						RecordUpdate();
					else
						RecordEdit();
				}
			
				if (e.Control && e.KeyCode == Keys.F && lstItems.Focused)
				{
					int iFound = -1;
					// The previous search text is passed in and returned, so each Ctrl+F starts
					// from the last term.
					ZallaFen.ScreenHandler.SearchList(lstItems, out iFound, out msLastListSearch, msLastListSearch);
					e.Handled = true;
				}

				// Keys the form did not handle are passed on to the shared window handler.
				if (!e.Handled) AppRoutines.WindowHandler(e, mclsAppSettings);
			}
			catch 
			{
			}
		}
		private void btnNew_Click(object sender, EventArgs e)
		{			
			RecordAdd();
		}
		private void btnEdit_Click(object sender, EventArgs e)
		{			
			RecordEdit();
		}
		private void btnDelete_Click(object sender, EventArgs e)
		{			
			RecordDelete();
		}
		private void btnCheck_Click(object sender, EventArgs e)
		{			
			RecordUpdate();
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{		
			// If CancelEdit returns true, it has already left edit mode, and this call repeats
			// SwitchEditMode(false). If it returns false, SwitchEditMode(true) keeps the form in
			// edit mode.
			if (mclsAccounts.IsUpdateable) 
				SwitchEditMode(!CancelEdit());
			else
				this.Close();
		}
		#endregion
	}
}
