/*
 * Lets the user export signed receipt-protocol data and receipt position lines for a chosen
 * company, cash box and date range, and create a closing receipt for the cash box held in the
 * settings. The AppSettings object given to the constructor is the shared state for every member:
 * database connection, receipt protocol, current ids, dialogs and the exception handler. Load
 * fills the two combos and sets the date range. The three action buttons then call ExportDEP,
 * ExportPositions or GenerateEndDoc. Each of these catches its own exceptions and shows them
 * through the settings' handler instead of letting them reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.IO;
using ZallaFen;
using static ZallaFen.ExHandler;
using ZenlaVik;
using ZenlaVik.Tables;

namespace ZenlaVik
{
	/// <summary>
	/// Dialog window for the receipt-protocol options; it only works through the AppSettings
	/// instance it is given and keeps no other data between calls.
	/// </summary>
	public class frmCashBox_Options : DevExpress.XtraEditors.XtraForm
	{
		#region field region

		/// <summary>
		/// Shared application context set once in the constructor; every handler, fill and export
		/// method reads connection, ids and dialogs from it.
		/// </summary>
		private AppSettings mclsAppSettings;

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private ZallaFen.Controls.SDDateTimePicker datEndsDate;
        private ZallaFen.Controls.SDDateTimePicker datBeginsDate;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton btnDEPExport;
        private ZallaFen.Controls.IO.SDComboBox cmbCashBoxes;
        private DevExpress.XtraEditors.LabelControl lblCashBox;
        private ZallaFen.Controls.IO.SDComboBox cmbCompanies;
        private DevExpress.XtraEditors.LabelControl lblCompany;
        private DevExpress.XtraEditors.SimpleButton btnGenerateEndDoc;
        private DevExpress.XtraEditors.SimpleButton btnExportPositions;
        private System.Windows.Forms.LinkLabel lnkDescription;

		private System.ComponentModel.IContainer components = null;

		#endregion

		#region constructors

		/// <summary>
		/// Settings are applied in a fixed order: SetFormValues runs before the controls exist and
		/// SetupForm after InitializeComponent has created them, so SetupForm can work on the
		/// finished control tree.
		/// </summary>
		public frmCashBox_Options(AppSettings clsX)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			this.InitializeComponent();
			mclsAppSettings.SetupForm(this);
		}

		#endregion

        #region Component Designer generated code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.lnkDescription = new System.Windows.Forms.LinkLabel();
            this.btnExportPositions = new DevExpress.XtraEditors.SimpleButton();
            this.btnDEPExport = new DevExpress.XtraEditors.SimpleButton();
            this.cmbCashBoxes = new ZallaFen.Controls.IO.SDComboBox();
            this.lblCashBox = new DevExpress.XtraEditors.LabelControl();
            this.cmbCompanies = new ZallaFen.Controls.IO.SDComboBox();
            this.lblCompany = new DevExpress.XtraEditors.LabelControl();
            this.datEndsDate = new ZallaFen.Controls.SDDateTimePicker();
            this.datBeginsDate = new ZallaFen.Controls.SDDateTimePicker();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.btnGenerateEndDoc = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCashBoxes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompanies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(326, 286);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.lnkDescription);
            this.groupControl1.Controls.Add(this.btnExportPositions);
            this.groupControl1.Controls.Add(this.btnDEPExport);
            this.groupControl1.Controls.Add(this.cmbCashBoxes);
            this.groupControl1.Controls.Add(this.lblCashBox);
            this.groupControl1.Controls.Add(this.cmbCompanies);
            this.groupControl1.Controls.Add(this.lblCompany);
            this.groupControl1.Controls.Add(this.datEndsDate);
            this.groupControl1.Controls.Add(this.datBeginsDate);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(348, 179);
            this.groupControl1.TabIndex = 14;
            this.groupControl1.Text = "DEP Export";
            // 
            // lnkDescription
            // 
            this.lnkDescription.ActiveLinkColor = System.Drawing.Color.DarkBlue;
            this.lnkDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkDescription.AutoSize = true;
            this.lnkDescription.Location = new System.Drawing.Point(245, 36);
            this.lnkDescription.Name = "lnkDescription";
            this.lnkDescription.Size = new System.Drawing.Size(83, 13);
            this.lnkDescription.TabIndex = 117;
            this.lnkDescription.TabStop = true;
            this.lnkDescription.Text = "Beschreibung...";
            this.lnkDescription.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDescription_LinkClicked);
            // 
            // btnExportPositions
            // 
            this.btnExportPositions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportPositions.Appearance.Options.UseFont = true;
            this.btnExportPositions.Location = new System.Drawing.Point(216, 146);
            this.btnExportPositions.Name = "btnExportPositions";
            this.btnExportPositions.Size = new System.Drawing.Size(103, 23);
            toolTipTitleItem2.Text = "erstellt den Export der Positionsdaten";
            superToolTip3.Items.Add(toolTipTitleItem2);
            this.btnExportPositions.SuperTip = superToolTip3;
            this.btnExportPositions.TabIndex = 85;
            this.btnExportPositions.Text = "Positionsexport";
            this.btnExportPositions.Click += new System.EventHandler(this.btnExportPositions_Click);
            // 
            // btnDEPExport
            // 
            this.btnDEPExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDEPExport.Appearance.Options.UseFont = true;
            this.btnDEPExport.Location = new System.Drawing.Point(93, 146);
            this.btnDEPExport.Name = "btnDEPExport";
            this.btnDEPExport.Size = new System.Drawing.Size(103, 23);
            toolTipTitleItem3.Text = "erstellt den DEP Export";
            superToolTip4.Items.Add(toolTipTitleItem3);
            this.btnDEPExport.SuperTip = superToolTip4;
            this.btnDEPExport.TabIndex = 16;
            this.btnDEPExport.Text = "Export erstellen";
            this.btnDEPExport.Click += new System.EventHandler(this.btnDEPExport_Click);
            // 
            // cmbCashBoxes
            // 
            this.cmbCashBoxes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCashBoxes.DataField = "";
            this.cmbCashBoxes.DataSource = null;
            this.cmbCashBoxes.DisplayMember = "";
            this.cmbCashBoxes.EditValueAsSelected = false;
            this.cmbCashBoxes.Location = new System.Drawing.Point(105, 107);
            this.cmbCashBoxes.MaxLength = 0;
            this.cmbCashBoxes.Name = "cmbCashBoxes";
            this.cmbCashBoxes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCashBoxes.ReadOnly = false;
            this.cmbCashBoxes.Size = new System.Drawing.Size(208, 20);
            this.cmbCashBoxes.TabIndex = 84;
            this.cmbCashBoxes.TypeCode = 0;
            this.cmbCashBoxes.UseParentFont = true;
            this.cmbCashBoxes.ValueMember = "";
            // 
            // lblCashBox
            // 
            this.lblCashBox.Appearance.Options.UseFont = true;
            this.lblCashBox.Location = new System.Drawing.Point(17, 110);
            this.lblCashBox.Name = "lblCashBox";
            this.lblCashBox.Size = new System.Drawing.Size(28, 13);
            this.lblCashBox.TabIndex = 83;
            this.lblCashBox.Text = "Kassa";
            // 
            // cmbCompanies
            // 
            this.cmbCompanies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCompanies.DataField = "";
            this.cmbCompanies.DataSource = null;
            this.cmbCompanies.DisplayMember = "";
            this.cmbCompanies.EditValueAsSelected = false;
            this.cmbCompanies.Location = new System.Drawing.Point(105, 82);
            this.cmbCompanies.MaxLength = 0;
            this.cmbCompanies.Name = "cmbCompanies";
            this.cmbCompanies.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCompanies.ReadOnly = false;
            this.cmbCompanies.Size = new System.Drawing.Size(208, 20);
            this.cmbCompanies.TabIndex = 82;
            this.cmbCompanies.TypeCode = 0;
            this.cmbCompanies.UseParentFont = true;
            this.cmbCompanies.ValueMember = "";
            // 
            // lblCompany
            // 
            this.lblCompany.Appearance.Options.UseFont = true;
            this.lblCompany.Location = new System.Drawing.Point(17, 85);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(42, 13);
            this.lblCompany.TabIndex = 81;
            this.lblCompany.Text = "Mandant";
            // 
            // datEndsDate
            // 
            this.datEndsDate.DataField = "";
            this.datEndsDate.EditValue = null;
            this.datEndsDate.Location = new System.Drawing.Point(105, 57);
            this.datEndsDate.Modified = true;
            this.datEndsDate.Name = "datEndsDate";
            this.datEndsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.datEndsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datEndsDate.Properties.ShowToday = false;
            this.datEndsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.datEndsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datEndsDate.ReadOnly = false;
            this.datEndsDate.Size = new System.Drawing.Size(93, 20);
            this.datEndsDate.TabIndex = 80;
            this.datEndsDate.UseParentFont = true;
            // 
            // datBeginsDate
            // 
            this.datBeginsDate.DataField = "";
            this.datBeginsDate.EditValue = null;
            this.datBeginsDate.Location = new System.Drawing.Point(105, 32);
            this.datBeginsDate.Modified = true;
            this.datBeginsDate.Name = "datBeginsDate";
            this.datBeginsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.datBeginsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datBeginsDate.Properties.ShowToday = false;
            this.datBeginsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.datBeginsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datBeginsDate.ReadOnly = false;
            this.datBeginsDate.Size = new System.Drawing.Size(93, 20);
            this.datBeginsDate.TabIndex = 79;
            this.datBeginsDate.UseParentFont = true;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(17, 36);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(55, 13);
            this.labelControl3.TabIndex = 77;
            this.labelControl3.Text = "Von Datum ";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(17, 60);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(47, 13);
            this.labelControl4.TabIndex = 78;
            this.labelControl4.Text = "Bis Datum";
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.AppearanceCaption.Options.UseFont = true;
            this.groupControl2.Controls.Add(this.btnGenerateEndDoc);
            this.groupControl2.Location = new System.Drawing.Point(12, 202);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(348, 70);
            this.groupControl2.TabIndex = 15;
            this.groupControl2.Text = "Abschlußbeleg generieren";
            // 
            // btnGenerateEndDoc
            // 
            this.btnGenerateEndDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGenerateEndDoc.Appearance.Options.UseFont = true;
            this.btnGenerateEndDoc.Location = new System.Drawing.Point(17, 32);
            this.btnGenerateEndDoc.Name = "btnGenerateEndDoc";
            this.btnGenerateEndDoc.Size = new System.Drawing.Size(113, 23);
            toolTipTitleItem4.Text = "erstellt einen 0 Euro RKSV Schlussbeleg";
            toolTipItem1.LeftIndent = 6;
            superToolTip2.Items.Add(toolTipTitleItem4);
            superToolTip2.Items.Add(toolTipItem1);
            this.btnGenerateEndDoc.SuperTip = superToolTip2;
            this.btnGenerateEndDoc.TabIndex = 85;
            this.btnGenerateEndDoc.Text = "Endbeleg erstellen";
            this.btnGenerateEndDoc.Click += new System.EventHandler(this.btnGenerateEndDoc_Click);
            // 
            // frmCashBox_Options
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(372, 331);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.btnCancel);
            this.MinimumSize = new System.Drawing.Size(370, 350);
            this.Name = "frmCashBox_Options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "RKSV Optionen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCashBox_Options_Closing);
            this.Load += new System.EventHandler(this.frmCashBox_Options_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmCashBox_Options_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCashBox_Options_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCashBoxes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompanies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		#region private menu events

		/// <summary>
		/// Initialises the dialog: checks the protocol state, fills both combos, then picks a
		/// default date range before the user can start an export.
		/// </summary>
		private void frmCashBox_Options_Load(object sender, EventArgs e)
		{
			try
			{
                // CheckRKSV runs first so the protocol data read below reflects the current state.
                mclsAppSettings.CheckRKSV();
				ComboCompaniesFill();
				ComboCashBoxesFill();
				// Default start is the first day of the current month, used when the protocol has
				// no rows to move to.
				DateTime dtBeginMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
				// When the protocol has a first row, its booking date replaces the month start, so
				// the range begins at the oldest entry the cursor reaches first.
				if (mclsAppSettings.RKSVProtocoll.MoveFirst())
				{
                    dtBeginMonth = DataHandler.CDate(mclsAppSettings.RKSVProtocoll.DateOfBooking);
				}
				datBeginsDate.DateTime = dtBeginMonth;
				// The end date defaults to today; the exports widen it to the end of that day.
				datEndsDate.DateTime = DateTime.Today;
                CheckDescription();
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void frmCashBox_Options_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{

		}

		/// <summary>
		/// Closing goes through the normal form close, so Dispose later saves the form values.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmCashBox_Options_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		/// <summary>
		/// Button handlers only forward to the worker methods, which hold all error handling.
		/// </summary>
		private void btnGenerateEndDoc_Click(System.Object sender, System.EventArgs e)
		{
            GenerateEndDoc();
		}

        private void btnDEPExport_Click(System.Object sender, System.EventArgs e)
        {
            ExportDEP();
        }

        private void btnExportPositions_Click(System.Object sender, System.EventArgs e)
        {
            ExportPositions();
        }
        
        private void frmCashBox_Options_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "reg_kassa.htm");
            hlpevent.Handled = true; // Set this to prevent the standard help topic displayed
        }

        /// <summary>
        /// Opens each of the two layout PDFs that exist on disk; if both exist, both are started
        /// one after the other, and a missing file is skipped silently.
        /// </summary>
        private void lnkDescription_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string fileName = AppSettings.AppPath + @"Layout\SD Win RKSV Kassa.pdf";
                if (File.Exists(fileName))
                {
                    RoutinesWin32.ExecProgram(@fileName);
                }
                fileName = AppSettings.AppPath + @"Layout\RKSV Abläufe ZenlaVik.pdf";
                if (File.Exists(fileName))
                {
                    RoutinesWin32.ExecProgram(@fileName);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion
        
        #region methods

        /// <summary>
        /// Supplies the form border painter from the shared library, passing the global default
        /// font name so the title bar uses the application font.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Stores the form values through the settings before the designer components are released
        /// and before the base class tears the form down.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			try
			{
				mclsAppSettings.SetIniFormValues(this);

				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				// nop...
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Loads the company list into the combo and preselects the company id held in the
        /// settings.
        /// </summary>
        private void ComboCompaniesFill()
        {
            try
            {
                mclsAppSettings.Companies.FillListControl(cmbCompanies);
                ScreenHandler.ComboLocate(cmbCompanies, mclsAppSettings.IdCompany.ToString());
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Fills the cash box combo from the cash box table, showing Description and using
        /// IDCashBox as the value, then preselects CurrentIDCashBox.
        /// </summary>
        private void ComboCashBoxesFill()
        {
            try
            {
                DataTable dt = new CashBox(mclsAppSettings.Connection).DataTable();
                ScreenHandler.ListControlFill(this.cmbCashBoxes, dt, "Description", "IDCashBox", false, "");
                ScreenHandler.ComboLocate(cmbCashBoxes, mclsAppSettings.CurrentIDCashBox.ToString());
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Creates the closing receipt for the cash box held in the settings, not the one chosen in
        /// the combo; the three outer branches decide between creating it and explaining why it
        /// cannot be made.
        /// </summary>
        private void GenerateEndDoc()
        {
            try
            {
                string msg = "";
                // Only a started protocol allows a closing receipt; the user must confirm with Yes
                // before anything is written.
                if (mclsAppSettings.IsRKSVProtocollStarted())
                {
                    msg = "Wollen Sie einen RKSV Endbeleg für die aktuelle Kassa (" + mclsAppSettings.IdCashBox + ") generieren ?" + Environment.NewLine + " Diesen können Sie mittels der Handy App des Finanzamts verifizieren lassen (Jahresbeleg).";
                    if (mclsAppSettings.DisplayDialog(msg) == DialogResult.Yes)
                    {
                        // GenerateRVKSVDoc returns the new document id; 0 means no document was
                        // created, so printing is skipped.
                        int idDoc = mclsAppSettings.GenerateRVKSVDoc(false);
                        if (idDoc != 0)
                        {
                            // The new receipt is reloaded as a merchandise document of type 45 so
                            // it can be printed and then processed like any other document of that
                            // type.
                            DocsMerchandise docMerchandise = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, 45, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                            docMerchandise.Read(idDoc.ToString());
                            docMerchandise.AppPath = AppSettings.AppPath;

                            // Prints to the Windows default printer when the ini option is set;
                            // otherwise an empty printer name is passed to PrintDocument.
                            if (mclsAppSettings.IniValues.DocsPrintUseDefaultPrinter)
                            {
                                AppRoutines.PrintDocument(docMerchandise, false, RoutinesWin32.WindowsDefaultPrinter, mclsAppSettings);
                            }
                            else
                            {
                                AppRoutines.PrintDocument(docMerchandise, false, "", mclsAppSettings);
                            }
                            // Process runs after printing, on the same loaded document.
                            docMerchandise.Process();
                        }
                    }
                }
                else if (mclsAppSettings.IdCashBox == -1)
                {
                    CashBox clsCashBoxes = new CashBox(mclsAppSettings.Connection);
                    int iCount = clsCashBoxes.Count();
                    int iCountActive = clsCashBoxes.ActiveCashBoxCount();
                    // Example: 3 cash boxes with 0 active gives the no-active message; 0 cash
                    // boxes gives the no-cash-box message; 3 with 1 active lands in the last
                    // branch, meaning the active one is set up on another machine.
                    if (iCount > 0 && iCountActive == 0)
                    {
                        msg = "Es gibt aktuell keine aktive RKSV Kassa !" + Environment.NewLine + "Endbeleg kann nicht erstellt werden. ";
                        mclsAppSettings.DisplayMessage(msg);
                    }
                    else if(iCount == 0)
                    {
                        msg = "Es gibt aktuell keine RKSV Kassa !" + Environment.NewLine + "Endbeleg kann nicht erstellt werden. ";
                        mclsAppSettings.DisplayMessage(msg);
                    }
                    else
                    {
                        msg = "Die aktive RKSV Kassa ist nicht an diesem PC !" + Environment.NewLine + "Endbeleg kann hier nicht erstellt werden. ";
                        mclsAppSettings.DisplayMessage(msg);
                    }
                }
                else
                {
                    // Reached when a cash box id is set but its protocol has not been started yet.
                    msg = "Sie können keinen Endbeleg erstellen, solange das RKSV Protokoll für die gewählte Kassa noch nicht gestartet wurde !";
                    mclsAppSettings.DisplayMessage(msg);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Builds the signed export file from the protocol rows of the selected company and cash
        /// box within the chosen dates, using the cash box certificate, and writes it where the
        /// user chooses.
        /// </summary>
        private void ExportDEP()
        {
            try
            {
                string IdCompany = DataHandler.CString(cmbCompanies.SelectedValue);
                string IdCashBox = DataHandler.CString(cmbCashBoxes.SelectedValue);
                // The pickers are widened to whole days, so equal begin and end dates still cover
                // that entire day.
                DateTime dtBegins = DateTimeUtilities.StartOfDay(datBeginsDate.DateTime);
                DateTime dtEnds = DateTimeUtilities.EndOfDay(datEndsDate.DateTime);

                DataTable dt = mclsAppSettings.RKSVProtocoll.Query(IdCompany, IdCashBox, dtBegins, dtEnds);
                // An empty result stops here with a message, before any certificate lookup or file
                // dialog.
                if (dt.Rows.Count == 0)
                {
                    mclsAppSettings.DisplayMessage("Keine Daten vorhanden !");
                    return;
                }
                // Collects the stored JWSResult column of every row, in query order, as the input
                // list for ExportJWS.
                string[] strArray = new string[dt.Rows.Count];
                for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                {
                    strArray[iRow] = dt.Rows[iRow]["JWSResult"].ToString();
                }
                CashBox cashbox = new CashBox(mclsAppSettings.Connection);
                cashbox.Read(IdCashBox);
                string jwsResult = "";
                // Suggested file name is the cash box id, the current short date with its dots
                // removed, and a _DEP.json suffix; the user can change it in the save dialog.
                string strFileName = IdCashBox + "_" + DateTime.Now.ToShortDateString().Replace(".", "") + "_DEP.json";
                NORNENIX.NORNENIXCom objRKSV = new NORNENIX.NORNENIXCom();

                string certificate = "";
                string certificateChain = "";
                // A stored chain starting with "Zertifikat=" is read as a '#'-delimited parameter
                // string holding the certificate and chain; otherwise both are read from the card
                // reader, which can fail away from the register machine and then ends the export.
                if (cashbox.CardCertificateChain.ToString().StartsWith("Zertifikat="))
                {
                    ParamString sCertChain = new ParamString(cashbox.CardCertificateChain.ToString()) { ParamDelimiter = "#" };
                    certificate = sCertChain.GetValue("Zertifikat").ToString();
                    certificateChain = sCertChain.GetValue("Zertifikatskette").ToString();
                }
                else
                {
                    string cardReaderID = cashbox.CardReader.ToString();
                    if (!objRKSV.GetCardCertificate(cardReaderID, ref certificate, ref certificateChain))
                    {
                        mclsAppSettings.DisplayMessage("Zertifikat konnte nicht ermittelt werden !" + System.Environment.NewLine + "Sie befinden sich womöglich nicht am Kassenrechner.");
                        return;
                    }
                }
                // The file dialog opens only after ExportJWS succeeds; cancelling it returns an
                // empty name and nothing is written.
                if (objRKSV.ExportJWS(certificate, certificateChain, strArray, ref jwsResult))
                {
                    strFileName = Routines.FileSaveDialog("JSON Datei (*.json)|*.json", strFileName);
                    if (strFileName != "")
                    {
                        // The writer is opened in overwrite mode, so picking an existing file
                        // replaces its old content with this export.
                        StreamWriter tw = new StreamWriter(strFileName, false, System.Text.Encoding.Default) { AutoFlush = true };
                        tw.Write(jwsResult);
                        tw.Dispose();
                    }
                }
                else
                {
                    mclsAppSettings.DisplayMessage("Fehler beim Erstellen des Exports");
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Exports the detail lines of the selected company and cash box within the date range to a
        /// text or CSV file.
        /// </summary>
        private void ExportPositions()
        {
            try
            {
                string IdCompany = DataHandler.CString(cmbCompanies.SelectedValue);
                string IdCashBox = DataHandler.CString(cmbCashBoxes.SelectedValue);
                DateTime dtBegins = DateTimeUtilities.StartOfDay(datBeginsDate.DateTime);
                DateTime dtEnds = DateTimeUtilities.EndOfDay(datEndsDate.DateTime);

                long lngIdCompany;
                // A value that does not parse leaves the long at 0, so the query then filters on
                // id 0 and usually returns no rows.
                long.TryParse(IdCompany, out lngIdCompany);
                long lngIdCashBox;
                long.TryParse(IdCashBox, out lngIdCashBox);

                string strSelect = "SELECT D.IdCashBox, D.IdDoc, D.IdDocType, D.DocDate, P.DescriptionLine1, P.Quantity, P.Measure FROM tblDocs AS D INNER JOIN tblDocs_Details AS P ON D.IdCompany = P.IdCompany AND D.IdDocType = P.IdDocType AND D.IdDoc = P.IdDoc ";
                // Keeps lines of document type 45, or of type 35 documents whose source type is
                // 45; dates are formatted for the configured database type.
                string strWhere = " WHERE (P.IdDocType = 45 OR (D.IdDocType = 35 AND D.SourceIdDocType = 45)) AND D.IdCompany=" + lngIdCompany.ToString() + " AND (D.DocDate BETWEEN " + DataHandler.CSqlDateTime(dtBegins, mclsAppSettings.mDatabaseType) + " AND " + DataHandler.CSqlDateTime(dtEnds, mclsAppSettings.mDatabaseType) + ") AND D.IdCashBox=" + lngIdCashBox.ToString();

                DataTable dt = new System.Data.DataTable("Daten");
                System.Data.IDataAdapter adapter = ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSelect + strWhere);
                using (System.Data.DataSet ds = new System.Data.DataSet())
                {
                    adapter.Fill(ds);
                    // The table is copied out before the DataSet is disposed, so dt stays usable
                    // after the using block.
                    dt = ds.Tables[0].Copy();
                }
                if (dt.Rows.Count == 0)
                {
                    mclsAppSettings.DisplayMessage("Keine Daten vorhanden !");
                    return;
                }
                string strFileName = "";
                // An empty name means the dialog was cancelled and no file is written.
                strFileName = Routines.FileSaveDialog("Textdatei (*.txt)|*.txt|CSV Export (*.csv)|*.csv");
                if (strFileName != "")
                {
                    Routines.ExportToCSV(strFileName, dt);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Shows the description link only when at least one of the two PDFs exists, matching the
        /// files the link handler opens.
        /// </summary>
        private void CheckDescription()
        {
            try
            {
                bool blnFound = false;
                if (File.Exists(AppSettings.AppPath + @"Layout\SD Win RKSV Kassa.pdf"))
                {
                    blnFound = true;
                }
                else if (File.Exists(AppSettings.AppPath + @"Layout\RKSV Abläufe ZenlaVik.pdf"))
                {
                    blnFound = true;
                }
                lnkDescription.Visible = blnFound;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion


    }
}
