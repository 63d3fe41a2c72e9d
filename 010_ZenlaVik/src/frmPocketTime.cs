/*
 * Runs a two-tab window that moves data between the database and tagged, semicolon-separated text
 * files. On the export tab, the user picks a reference kind and a status or address-kind filter.
 * SearchRecords queries matching documents or addresses, the user checks rows, and CreateDocument
 * writes the checked rows plus every employee and every WORK constant to a .pte file. On the
 * import tab, SearchFileAndDisplayInfos loads the "A" lines of a .pti file into a table shaped
 * like the working-times schema, and ImportDatas inserts the checked rows as working-time records.
 * Both grids mark selection in a Status column holding "1" or "0", and the mbFormLoaded flag keeps
 * filter events from querying before the load handler has built the tables and grids.
 */
using System;
using System.Data;
using System.Drawing;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ZallaFen;
using System.IO;
using ZenlaVik.Tables;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Skins;

namespace ZenlaVik
{
	/// <summary>
	/// Form holding both tabs. Its export state is rebuilt on each filter change, while its import
	/// state lives until the next file is chosen.
	/// </summary>
	public class frmPocketTime : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Shared settings object that supplies the connection, the ini captions, the image list,
		/// the company id and the message and exception dialogs used throughout.
		/// </summary>
		private ZenlaVik.AppSettings mclsAppSettings;

		/// <summary>
		/// Export table bound to grdRecords, replaced by each SearchRecords call with the first
		/// table of a fresh query.
		/// </summary>
		private DataTable mdtblRecords;
        /// <summary>
        /// Import table bound to grdDatas, built from the working-times schema plus three extra
        /// string columns added in the load handler.
        /// </summary>
        private DataTable mdtblDatas;
		/// <summary>
		/// Stays false until the load handler has built both tables and grids, so ReSetupParams and
		/// SearchRecords return early when radio-group events fire during setup.
		/// </summary>
		private bool mbFormLoaded;

        /// <summary>
        /// Working-times table object on the form's connection, used once for its schema at load
        /// and then for every insert during import.
        /// </summary>
        private Employees_WorkingTimes mclsWorkingTimes;

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageImport;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageExport;
        private DevExpress.XtraEditors.PanelControl pnlImport;
        private DevExpress.XtraEditors.PanelControl pnlExport;
        private DevExpress.XtraEditors.SimpleButton btnSearchImportFile;
        private DevExpress.XtraEditors.LabelControl lblImportPath;
        private ZallaFen.Controls.IO.SDTextBox txtImportPath;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.SimpleButton btnGenerateFile;
        private DevExpress.XtraEditors.LabelControl lblTypes;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private RadioGroup radioGroupVerweis;
        private LabelControl lblStatus;
        private RadioGroup radioGroupStatus;
        private System.Windows.Forms.LinkLabel lnkUnselectAll;
        private System.Windows.Forms.LinkLabel lnkSelectAll;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraGrid.GridControl grdDatas;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView2;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand2;
        private System.Windows.Forms.LinkLabel lnkUnselectAllDatas;
        private System.Windows.Forms.LinkLabel lnkSelectAllDatas;
        private SimpleButton btnImportDatas;
        private LabelControl lblKindofAdress;
        private RadioGroup radioGroupAdressKind;
        private System.ComponentModel.IContainer components;

		#region "Construction"

		/// <summary>
		/// SetFormValues is called before the designer controls exist and SetupForm after them,
		/// then the working-times object is bound to the same connection the rest of the form uses.
		/// </summary>
		public frmPocketTime(AppSettings clsX)
		{
			this.mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			//Required for Windows Form Designer support
			InitializeComponent();
			mclsAppSettings.SetupForm(this);

            this.mclsWorkingTimes = new Employees_WorkingTimes(mclsAppSettings.Connection);
		}

		#endregion

		#region "Windows Form Designer generated code"

		/// <summary>
		/// Builds the layout: the export tab is selected first, the address-kind label and radio
		/// group start hidden, and all three radio groups start at value 0.
		/// </summary>
		private void InitializeComponent()
		{
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageExport = new DevExpress.XtraTab.XtraTabPage();
            this.pnlExport = new DevExpress.XtraEditors.PanelControl();
            this.lblKindofAdress = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupAdressKind = new DevExpress.XtraEditors.RadioGroup();
            this.lnkUnselectAll = new System.Windows.Forms.LinkLabel();
            this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupStatus = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroupVerweis = new DevExpress.XtraEditors.RadioGroup();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.lblTypes = new DevExpress.XtraEditors.LabelControl();
            this.btnGenerateFile = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPageImport = new DevExpress.XtraTab.XtraTabPage();
            this.pnlImport = new DevExpress.XtraEditors.PanelControl();
            this.btnImportDatas = new DevExpress.XtraEditors.SimpleButton();
            this.lnkUnselectAllDatas = new System.Windows.Forms.LinkLabel();
            this.lnkSelectAllDatas = new System.Windows.Forms.LinkLabel();
            this.grdDatas = new DevExpress.XtraGrid.GridControl();
            this.GridView2 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.btnSearchImportFile = new DevExpress.XtraEditors.SimpleButton();
            this.lblImportPath = new DevExpress.XtraEditors.LabelControl();
            this.txtImportPath = new ZallaFen.Controls.IO.SDTextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlExport)).BeginInit();
            this.pnlExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAdressKind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupVerweis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.xtraTabPageImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlImport)).BeginInit();
            this.pnlImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageExport;
            this.xtraTabControl1.Size = new System.Drawing.Size(606, 366);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageExport,
            this.xtraTabPageImport});
            // 
            // xtraTabPageExport
            // 
            this.xtraTabPageExport.Controls.Add(this.pnlExport);
            this.xtraTabPageExport.Name = "xtraTabPageExport";
            this.xtraTabPageExport.Size = new System.Drawing.Size(599, 336);
            this.xtraTabPageExport.Text = "Datenexport";
            // 
            // pnlExport
            // 
            this.pnlExport.Controls.Add(this.lblKindofAdress);
            this.pnlExport.Controls.Add(this.radioGroupAdressKind);
            this.pnlExport.Controls.Add(this.lnkUnselectAll);
            this.pnlExport.Controls.Add(this.lnkSelectAll);
            this.pnlExport.Controls.Add(this.lblStatus);
            this.pnlExport.Controls.Add(this.radioGroupStatus);
            this.pnlExport.Controls.Add(this.radioGroupVerweis);
            this.pnlExport.Controls.Add(this.grdRecords);
            this.pnlExport.Controls.Add(this.lblTypes);
            this.pnlExport.Controls.Add(this.btnGenerateFile);
            this.pnlExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExport.Location = new System.Drawing.Point(0, 0);
            this.pnlExport.Name = "pnlExport";
            this.pnlExport.Size = new System.Drawing.Size(599, 336);
            this.pnlExport.TabIndex = 0;
            // 
            // lblKindofAdress
            // 
            this.lblKindofAdress.Appearance.Options.UseFont = true;
            this.lblKindofAdress.Location = new System.Drawing.Point(298, 17);
            this.lblKindofAdress.Name = "lblKindofAdress";
            this.lblKindofAdress.Size = new System.Drawing.Size(51, 14);
            this.lblKindofAdress.TabIndex = 34;
            this.lblKindofAdress.Text = "Adressart";
            this.lblKindofAdress.Visible = false;
            // 
            // radioGroupAdressKind
            // 
            this.radioGroupAdressKind.EditValue = ((object)(0));
            this.radioGroupAdressKind.Location = new System.Drawing.Point(298, 34);
            this.radioGroupAdressKind.Name = "radioGroupAdressKind";
            this.radioGroupAdressKind.Properties.Appearance.Options.UseFont = true;
            this.radioGroupAdressKind.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(0)), "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(1)), "  Kunden"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(2)), "  Lieferanten")});
            this.radioGroupAdressKind.Size = new System.Drawing.Size(97, 59);
            this.radioGroupAdressKind.TabIndex = 33;
            this.radioGroupAdressKind.Visible = false;
            this.radioGroupAdressKind.SelectedIndexChanged += new System.EventHandler(this.radioGroupAdressKind_SelectedIndexChanged);
            // 
            // lnkUnselectAll
            // 
            this.lnkUnselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkUnselectAll.LinkColor = System.Drawing.Color.DarkBlue;
            this.lnkUnselectAll.Location = new System.Drawing.Point(10, 314);
            this.lnkUnselectAll.Name = "lnkUnselectAll";
            this.lnkUnselectAll.Size = new System.Drawing.Size(156, 17);
            this.lnkUnselectAll.TabIndex = 32;
            this.lnkUnselectAll.TabStop = true;
            this.lnkUnselectAll.Text = "Keine Zeile auswählen";
            this.lnkUnselectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUnselectAll_LinkClicked);
            // 
            // lnkSelectAll
            // 
            this.lnkSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkSelectAll.LinkColor = System.Drawing.Color.DarkBlue;
            this.lnkSelectAll.Location = new System.Drawing.Point(10, 297);
            this.lnkSelectAll.Name = "lnkSelectAll";
            this.lnkSelectAll.Size = new System.Drawing.Size(156, 17);
            this.lnkSelectAll.TabIndex = 31;
            this.lnkSelectAll.TabStop = true;
            this.lnkSelectAll.Text = "Alle Zeilen auswählen";
            this.lnkSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectAll_LinkClicked);
            // 
            // lblStatus
            // 
            this.lblStatus.Appearance.Options.UseFont = true;
            this.lblStatus.Location = new System.Drawing.Point(178, 17);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(35, 14);
            this.lblStatus.TabIndex = 30;
            this.lblStatus.Text = "Status";
            // 
            // radioGroupStatus
            // 
            this.radioGroupStatus.EditValue = ((object)(0));
            this.radioGroupStatus.Location = new System.Drawing.Point(178, 34);
            this.radioGroupStatus.Name = "radioGroupStatus";
            this.radioGroupStatus.Properties.Appearance.Options.UseFont = true;
            this.radioGroupStatus.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(0)), "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(1)), "  Erledigte"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(2)), "  Offene")});
            this.radioGroupStatus.Size = new System.Drawing.Size(97, 59);
            this.radioGroupStatus.TabIndex = 29;
            this.radioGroupStatus.SelectedIndexChanged += new System.EventHandler(this.radioGroupStatus_SelectedIndexChanged);
            // 
            // radioGroupVerweis
            // 
            this.radioGroupVerweis.EditValue = ((object)(0));
            this.radioGroupVerweis.Location = new System.Drawing.Point(10, 34);
            this.radioGroupVerweis.Name = "radioGroupVerweis";
            this.radioGroupVerweis.Properties.Appearance.Options.UseFont = true;
            this.radioGroupVerweis.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(0)), "  Auftrag"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(1)), "  Kundendienstauftrag"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(2)), "  Adresse")});
            this.radioGroupVerweis.Size = new System.Drawing.Size(141, 59);
            this.radioGroupVerweis.TabIndex = 28;
            this.radioGroupVerweis.SelectedIndexChanged += new System.EventHandler(this.radioGroupVerweis_SelectedIndexChanged);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(7, 101);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(585, 189);
            this.grdRecords.TabIndex = 9;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            // 
            // GridView1
            // 
            this.GridView1.ActiveFilterEnabled = false;
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // lblTypes
            // 
            this.lblTypes.Appearance.Options.UseFont = true;
            this.lblTypes.Location = new System.Drawing.Point(12, 17);
            this.lblTypes.Name = "lblTypes";
            this.lblTypes.Size = new System.Drawing.Size(89, 14);
            this.lblTypes.TabIndex = 8;
            this.lblTypes.Text = "Dokumententyp";
            // 
            // btnGenerateFile
            // 
            this.btnGenerateFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenerateFile.Appearance.Options.UseFont = true;
            this.btnGenerateFile.Location = new System.Drawing.Point(484, 299);
            this.btnGenerateFile.Name = "btnGenerateFile";
            this.btnGenerateFile.Size = new System.Drawing.Size(105, 29);
            this.btnGenerateFile.TabIndex = 6;
            this.btnGenerateFile.Text = "Datei erstellen";
            this.btnGenerateFile.Click += new System.EventHandler(this.btnGenerateFile_Click);
            // 
            // xtraTabPageImport
            // 
            this.xtraTabPageImport.Controls.Add(this.pnlImport);
            this.xtraTabPageImport.Name = "xtraTabPageImport";
            this.xtraTabPageImport.Size = new System.Drawing.Size(599, 336);
            this.xtraTabPageImport.Text = "Datenimport";
            // 
            // pnlImport
            // 
            this.pnlImport.Controls.Add(this.btnImportDatas);
            this.pnlImport.Controls.Add(this.lnkUnselectAllDatas);
            this.pnlImport.Controls.Add(this.lnkSelectAllDatas);
            this.pnlImport.Controls.Add(this.grdDatas);
            this.pnlImport.Controls.Add(this.btnSearchImportFile);
            this.pnlImport.Controls.Add(this.lblImportPath);
            this.pnlImport.Controls.Add(this.txtImportPath);
            this.pnlImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImport.Location = new System.Drawing.Point(0, 0);
            this.pnlImport.Name = "pnlImport";
            this.pnlImport.Size = new System.Drawing.Size(599, 336);
            this.pnlImport.TabIndex = 0;
            // 
            // btnImportDatas
            // 
            this.btnImportDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportDatas.Location = new System.Drawing.Point(487, 293);
            this.btnImportDatas.Name = "btnImportDatas";
            this.btnImportDatas.Size = new System.Drawing.Size(105, 29);
            this.btnImportDatas.TabIndex = 35;
            this.btnImportDatas.Text = "Daten importieren";
            this.btnImportDatas.Click += new System.EventHandler(this.btnImportDatas_Click);
            // 
            // lnkUnselectAllDatas
            // 
            this.lnkUnselectAllDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkUnselectAllDatas.LinkColor = System.Drawing.Color.DarkBlue;
            this.lnkUnselectAllDatas.Location = new System.Drawing.Point(13, 310);
            this.lnkUnselectAllDatas.Name = "lnkUnselectAllDatas";
            this.lnkUnselectAllDatas.Size = new System.Drawing.Size(156, 17);
            this.lnkUnselectAllDatas.TabIndex = 34;
            this.lnkUnselectAllDatas.TabStop = true;
            this.lnkUnselectAllDatas.Text = "Keine Zeile auswählen";
            this.lnkUnselectAllDatas.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUnselectAllDatas_LinkClicked);
            // 
            // lnkSelectAllDatas
            // 
            this.lnkSelectAllDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkSelectAllDatas.LinkColor = System.Drawing.Color.DarkBlue;
            this.lnkSelectAllDatas.Location = new System.Drawing.Point(13, 293);
            this.lnkSelectAllDatas.Name = "lnkSelectAllDatas";
            this.lnkSelectAllDatas.Size = new System.Drawing.Size(156, 17);
            this.lnkSelectAllDatas.TabIndex = 33;
            this.lnkSelectAllDatas.TabStop = true;
            this.lnkSelectAllDatas.Text = "Alle Zeilen auswählen";
            this.lnkSelectAllDatas.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectAllDatas_LinkClicked);
            // 
            // grdDatas
            // 
            this.grdDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDatas.Location = new System.Drawing.Point(7, 58);
            this.grdDatas.MainView = this.GridView2;
            this.grdDatas.Name = "grdDatas";
            this.grdDatas.Size = new System.Drawing.Size(585, 218);
            this.grdDatas.TabIndex = 10;
            this.grdDatas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView2});
            this.grdDatas.DoubleClick += new System.EventHandler(this.grdDatas_DoubleClick);
            // 
            // GridView2
            // 
            this.GridView2.ActiveFilterEnabled = false;
            this.GridView2.GridControl = this.grdDatas;
            this.GridView2.Name = "GridView2";
            this.GridView2.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView2.OptionsView.ShowBands = false;
            this.GridView2.OptionsView.ShowGroupPanel = false;
            // 
            // btnSearchImportFile
            // 
            this.btnSearchImportFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchImportFile.Location = new System.Drawing.Point(546, 23);
            this.btnSearchImportFile.Name = "btnSearchImportFile";
            this.btnSearchImportFile.Size = new System.Drawing.Size(27, 21);
            this.btnSearchImportFile.TabIndex = 3;
            this.btnSearchImportFile.Text = "...";
            this.btnSearchImportFile.Click += new System.EventHandler(this.btnSearchImportFile_Click);
            // 
            // lblImportPath
            // 
            this.lblImportPath.Appearance.Options.UseFont = true;
            this.lblImportPath.Location = new System.Drawing.Point(16, 26);
            this.lblImportPath.Name = "lblImportPath";
            this.lblImportPath.Size = new System.Drawing.Size(28, 14);
            this.lblImportPath.TabIndex = 1;
            this.lblImportPath.Text = "Datei";
            // 
            // txtImportPath
            // 
            this.txtImportPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImportPath.DataField = "";
            this.txtImportPath.Location = new System.Drawing.Point(74, 23);
            this.txtImportPath.MaxLength = 0;
            this.txtImportPath.Name = "txtImportPath";
            this.txtImportPath.Properties.Appearance.Options.UseFont = true;
            this.txtImportPath.Properties.NullValuePromptAlwaysVisible = false;
            this.txtImportPath.Properties.ReadOnly = true;
            this.txtImportPath.Size = new System.Drawing.Size(462, 21);
            this.txtImportPath.TabIndex = 0;
            this.txtImportPath.TypeCode = ZallaFen.DataTypes.TxBoxType.String;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // gridBand1
            // 
            this.gridBand1.Name = "gridBand1";
            // 
            // gridBand2
            // 
            this.gridBand2.Name = "gridBand2";
            // 
            // frmPocketTime
            // 
            this.Appearance.Options.UseFont = true;
            this.ClientSize = new System.Drawing.Size(606, 366);
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "frmPocketTime";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Pocket Time";
            this.Load += new System.EventHandler(this.frmSetup_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSetup_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlExport)).EndInit();
            this.pnlExport.ResumeLayout(false);
            this.pnlExport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAdressKind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupVerweis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.xtraTabPageImport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlImport)).EndInit();
            this.pnlImport.ResumeLayout(false);
            this.pnlImport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportPath.Properties)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        /// <summary>
        /// Maps the reference radio group to a document type id: index 0 gives 15, index 1 gives
        /// 20, and index 2 or any other index gives 0. SearchRecords inserts this value into its
        /// IdDocType filter.
        /// </summary>
        private int ReferToIdDocType
        {
            get
            {
                switch (radioGroupVerweis.SelectedIndex)
                {
                    case  0: return 15;
                    case  1: return 20;
                    default: return 0;
                }
            }
            // Only 15 and 20 move the radio selection; any other value leaves it unchanged.
            set
            {
                switch (value)
                {
                    case  15: radioGroupVerweis.SelectedIndex =   0;  break;
                    case  20: radioGroupVerweis.SelectedIndex =   1;  break;
                }
            }
        }

		/// <summary>
		/// Row index selected in the export grid, or -1 when the helper call or taking its first
		/// entry throws; ToggleStatus skips the row for any negative value.
		/// </summary>
		private int CurrentRowIndex
		{
			get
			{
				try
				{
					return SDGridHelper.SelectedRowIndex(GridView1.GridControl)[0];
				}
				catch 
				{
					return (-1);
				}
			}
			set
			{
				SDGridHelper.SetSelectedRowIndex(GridView1.GridControl, value);
			}
		}

        /// <summary>
        /// Same lookup as CurrentRowIndex, but for the import grid and ToggleStatusDatas.
        /// </summary>
        private int CurrentRowIndexDatas
        {
            get
            {
                try
                {
                    return SDGridHelper.SelectedRowIndex(GridView2.GridControl)[0];
                }
                catch
                {
                    return (-1);
                }
            }
            set
            {
                SDGridHelper.SetSelectedRowIndex(GridView2.GridControl, value);
            }
        }

		private void frmSetup_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

        /// <summary>
        /// Sets the initial filters, builds the import table and both grid layouts, and only then
        /// flags the form as loaded and runs the first query.
        /// </summary>
        private void frmSetup_Load(object sender, System.EventArgs e)
		{
			try 
			{
                // These assignments raise SelectedIndexChanged while mbFormLoaded is still false,
                // so the handlers return at their guards instead of querying before mdtblRecords
                // exists. The initial view is reference index 0 and status index 2 (Offene).
                this.radioGroupStatus.SelectedIndex = 2;
                this.radioGroupVerweis.SelectedIndex = 0;

                this.mdtblRecords = new DataTable("Records");
                // The three extra columns are appended after the schema columns so that the import
                // grid can show them. ImportDatas later copies only the field names that
                // FieldExists accepts.
                this.mdtblDatas = mclsWorkingTimes.DataSchema;
                DataColumn col = new DataColumn();
                col.ColumnName = "Employee";
                col.DataType = System.Type.GetType("System.String");
                this.mdtblDatas.Columns.Add(col);
                col = new DataColumn();
                col.ColumnName = "ReferToIdDocText";
                col.DataType = System.Type.GetType("System.String");
                this.mdtblDatas.Columns.Add(col);
                col = new DataColumn();
                col.ColumnName = "Status";
                col.DataType = System.Type.GetType("System.String");
                this.mdtblDatas.Columns.Add(col);

                // SetupGrid builds the document layout, which matches reference index 0 selected
                // just above.
                this.SetupGrid();
                this.SetupGridDatas();
                this.grdDatas.SetFont(ZallaFen.GlobalSettings.WinFormsDefaultFontName);
                this.grdRecords.SetFont(ZallaFen.GlobalSettings.WinFormsDefaultFontName);

                this.mbFormLoaded = true;

				// This is the first real query; the events fired earlier were cut off by the
				// guard.
				this.SearchRecords();
                DevExpress.XtraEditors.Controls.Localizer.Active = new ZallaFen.SDLocalizer();
			}
			catch ( Exception ex ) 
			{
				mclsAppSettings.ExHandler.ShowException( ex );
			}
		}

        private void btnImportDatas_Click(object sender, EventArgs e)
        {
            this.ImportDatas();
        }

		private void btnSearchImportFile_Click(object sender, System.EventArgs e)
		{
            SearchFileAndDisplayInfos();
		}

        private void lnkSelectAllDatas_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            this.SelectAllLinesDatas();
        }

        private void lnkUnselectAllDatas_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            this.UnselectAllLinesDatas();
        }

        /// <summary>
        /// Double-click flips the Status cell of the selected import row; any exception is
        /// swallowed.
        /// </summary>
        private void grdDatas_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                this.ToggleStatusDatas();
            }
            catch { }
        }

        /// <summary>
        /// Flips the selected import row's Status like the double-click handler, swallowing any
        /// exception.
        /// </summary>
        private void checkEdit2_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.ToggleStatusDatas();
            }
            catch { }
        }

        /// <summary>
        /// The grid columns are rebuilt before the query runs, so that the layout matches the
        /// columns the new SELECT returns.
        /// </summary>
        private void radioGroupVerweis_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.ReSetupParams();
            this.SearchRecords();
        }

        private void radioGroupAdressKind_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.SearchRecords();
        }

        private void radioGroupStatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.SearchRecords();
        }



        private void lnkSelectAll_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            this.SelectAllLines();
        }

        private void lnkUnselectAll_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            this.UnselectAllLines();
        }

        private void btnGenerateFile_Click(object sender, System.EventArgs e)
        {
            this.CreateDocument();
        }

        private void checkEdit1_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.ToggleStatus();
            }
            catch { }
        }

        /// <summary>
        /// Double-click flips the Status cell of the selected export row; any exception is
        /// swallowed.
        /// </summary>
        private void grdRecords_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                this.ToggleStatus();
            }
            catch { }
        }
        /// <summary>
        /// Supplies a border painter that uses the application's default WinForms font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Lets the user pick a .pti file and parses it line by line into mdtblDatas, which is then
        /// bound to the import grid.
        /// </summary>
        private void SearchFileAndDisplayInfos()
        {
            try
            {
                // Document Select
                this.openFileDialog1.Title            = "Import Datei öffnen";
                this.openFileDialog1.Filter           = "TimeImport Datei (*.pti)|*.pti;";
                this.openFileDialog1.AddExtension     = true;
                this.openFileDialog1.CheckFileExists  = true;
                this.openFileDialog1.FileName         = "";
                // Rows are cleared before the dialog opens, so a cancelled dialog leaves the
                // import table empty while txtImportPath keeps its earlier text.
                this.mdtblDatas.Rows.Clear();

                if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
			    {
                    this.txtImportPath.Text = this.openFileDialog1.FileName;
                    // The chosen path is stored in txtImportPath, so ImportDatas can later test it
                    // and offer to delete the file.
                    StreamReader srPD = new StreamReader(this.txtImportPath.Text);
                    while (!srPD.EndOfStream)
                    {
                        // Only lines that split into exactly two fields are used. A line such as
                        // "A;x;y" gives three fields and is skipped, so a payload must contain no
                        // further semicolon.
                        string[] fields  = srPD.ReadLine().Split(';');
                        if (fields.Length == 2)
                        {
                            switch (fields[0])
                            {
                                // Version lines are accepted but ignored.
                                case "V":   // Version
                                    break;
                                // Each record line becomes one new import row: its payload is
                                // wrapped in a ParamString, passed through
                                // ReplaceWorkingDescription, and copied into the row by
                                // ParamString.ToDataRow.
                                case "A":   // Datensätze
                                    ParamString clsVal   = new ParamString(fields[1]);
                                    DataRow dr = mdtblDatas.NewRow();
                                    Routines.ReplaceWorkingDescription(ref clsVal, true);
                                    ParamString.ToDataRow(clsVal, ref dr);
                                    mdtblDatas.Rows.Add(dr);
                                    break;
                            }
                        }
                    }
                    srPD.Close();
                    srPD.Dispose();
                    // Binding happens only after the whole file has been read; any other tag, such
                    // as the D, M or C lines of an export file, falls through the switch and is
                    // skipped.
                    this.grdDatas.DataSource = mdtblDatas;
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// Switches the export tab between document mode and address mode. The status controls are
        /// shown and the address-kind controls hidden first, and reference index 2 then reverses
        /// both and loads the address columns.
        /// </summary>
        private void ReSetupParams()
        {
            try
            {
			    // Returns early during load, where the load handler builds the grid itself.
			    if (this.mbFormLoaded == false) return;
                this.radioGroupStatus.Visible = true;
                this.lblStatus.Visible = true;
                this.radioGroupAdressKind.Visible = false;
                this.lblKindofAdress.Visible = false;
                switch (this.radioGroupVerweis.SelectedIndex)
                {
                    case 0:
                    case 1: this.SetupGrid(); break;
                    case 2: this.SetupGridForAdress();
                        this.radioGroupStatus.Visible = false;
                        this.lblStatus.Visible = false;
                        this.radioGroupAdressKind.Visible = true;
                        this.lblKindofAdress.Visible = true;
                        break;
                }
            }
            catch(Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Checks every export row by writing 1 into its Status. A missing or unbound data source
        /// ends the loop silently through the empty catch.
        /// </summary>
        private void SelectAllLines()
        {
            try
            {
                foreach (DataRow dr in ((DataTable)this.grdRecords.DataSource).Rows)
                {
                    dr["Status"] = 1;
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks every import row the same way as SelectAllLines, writing 1 into Status.
        /// </summary>
        private void SelectAllLinesDatas()
        {
            try
            {
                foreach (DataRow dr in ((DataTable)this.grdDatas.DataSource).Rows)
                {
                    dr["Status"] = 1;
                }
            }
            catch { }
        }
        
        /// <summary>
        /// Clears the check on every export row by writing 0 into Status; failures are ignored.
        /// </summary>
        private void UnselectAllLines()
        {
            try
            {
                foreach (DataRow dr in ((DataTable)this.grdRecords.DataSource).Rows)
                {
                    dr["Status"] = 0;
                }
            }
            catch { }
        }

        /// <summary>
        /// Clears the check on every import row by writing 0 into Status; failures are ignored.
        /// </summary>
        private void UnselectAllLinesDatas()
        {
            try
            {
                foreach (DataRow dr in ((DataTable)this.grdDatas.DataSource).Rows)
                {
                    dr["Status"] = 0;
                }
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the export grid for document rows. Each field name must match a column returned
        /// by the document SELECT in SearchRecords.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                this.grdDatas.BeginUpdate();
                gridBand1.Columns.Clear();
                this.GridView1.Columns.Clear();
                // The view's bands are cleared and a new band is created, so columns from an
                // earlier layout, such as the address layout, do not remain.
                this.GridView1.Bands.Clear();
                this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();

                BandedGridColumn dgCol;
                // The Status column uses a check editor whose checked and unchecked values are the
                // strings "1" and "0", matching the '0' literal that the query returns.
                dgCol = AppRoutines.GetDefaultColumn("Status", "Status", true, 30, false);
                RepositoryItemCheckEdit rep1 = new RepositoryItemCheckEdit();
                this.grdRecords.RepositoryItems.Add(rep1);
                rep1.PictureChecked   = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 40);
                rep1.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 15);
                rep1.CheckStyle       = CheckStyles.Style14;
                rep1.ValueChecked     = "1";
                rep1.ValueUnchecked   = "0";
                // A change in the check editor also runs ToggleStatus on the selected row.
                rep1.CheckedChanged  += new EventHandler(this.checkEdit1_CheckedChanged);
                dgCol.ColumnEdit = rep1;
                this.gridBand1.Columns.Add(dgCol);
                this.GridView1.Columns.Add(dgCol);

                dgCol = AppRoutines.GetDefaultColumn("IdDoc", "ID", true, 70, false);
                dgCol.AppearanceCell.Options.UseTextOptions = true;
                dgCol.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                this.gridBand1.Columns.Add(dgCol);
                this.GridView1.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 140, false);
                this.gridBand1.Columns.Add(dgCol);
                this.GridView1.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 140, false);
                this.gridBand1.Columns.Add(dgCol);
                this.GridView1.Columns.Add(dgCol);

                dgCol = AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 180, false);
                this.gridBand1.Columns.Add(dgCol);
                this.GridView1.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("Ordertext", "Auftragsdaten", true, 120, false);
                this.gridBand1.Columns.Add(dgCol);
                this.GridView1.Columns.Add(dgCol);
                // Dates use the fixed dd.MM.yyyy pattern, so 7 March 2024 shows as 07.03.2024.
                dgCol = AppRoutines.GetDefaultColumn("DocDate", "Datum", true, 70, false);
                dgCol.DisplayFormat.FormatString = "dd.MM.yyyy";
                dgCol.DisplayFormat.FormatType   = DevExpress.Utils.FormatType.DateTime;
                this.gridBand1.Columns.Add(dgCol);
                this.GridView1.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("DeliveryDate", "Lieferdatum", true, 70, false);
                dgCol.DisplayFormat.FormatString = "dd.MM.yyyy";
                dgCol.DisplayFormat.FormatType   = DevExpress.Utils.FormatType.DateTime;
                this.gridBand1.Columns.Add(dgCol);
                this.GridView1.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("DeliveryWeek", "KW", true, 30, false);
                this.gridBand1.Columns.Add(dgCol);

                this.GridView1.Columns.Add(dgCol);
                // Unlike every other column in this layout, IdAdress is created with false as the
                // third argument.
                dgCol = AppRoutines.GetDefaultColumn("IdAdress", "AdressNr", false, 30, false);
                this.gridBand1.Columns.Add(dgCol);
                this.GridView1.Columns.Add(dgCol);
                // The band is attached only after all its columns are added, and it is the only
                // band the view holds.
                this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBand1 });
                this.grdDatas.EndUpdate();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the export grid for address mode with only Status, IdAdress and the two company
        /// names, matching the address SELECT in SearchRecords.
        /// </summary>
        private void SetupGridForAdress()
        {
            try
            {
                this.grdDatas.BeginUpdate();
                gridBand1.Columns.Clear();
                this.GridView1.Columns.Clear();
                this.GridView1.Bands.Clear();
                this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();

                BandedGridColumn dgCol;
                dgCol = AppRoutines.GetDefaultColumn("Status", "Status", true, 30, false);
                RepositoryItemCheckEdit rep1 = new RepositoryItemCheckEdit();
                this.grdRecords.RepositoryItems.Add(rep1);
                rep1.PictureChecked   = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 40);
                rep1.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 15);
                rep1.CheckStyle       = CheckStyles.Style14;
                rep1.ValueChecked     = "1";
                rep1.ValueUnchecked   = "0";
                rep1.CheckedChanged  += new EventHandler(this.checkEdit1_CheckedChanged);
                dgCol.ColumnEdit = rep1;
                this.gridBand1.Columns.Add(dgCol);
                this.GridView1.Columns.Add(dgCol);

                dgCol = AppRoutines.GetDefaultColumn("IdAdress", "AdressNr", true, 50, false);
                this.gridBand1.Columns.Add(dgCol);
                this.GridView1.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 140, false);
                this.gridBand1.Columns.Add(dgCol);
                this.GridView1.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 140, false);
                this.gridBand1.Columns.Add(dgCol);
                this.GridView1.Columns.Add(dgCol);

                this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBand1 });
                this.grdDatas.EndUpdate();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Builds the import grid once at load. Its bands are not cleared here, so this layout is
        /// not meant for repeated calls.
        /// </summary>
        private void SetupGridDatas()
        {
            try
            {
                this.gridBand2.Columns.Clear();
                this.GridView2.Columns.Clear();

                BandedGridColumn dgCol;
                // Uses the same "1"/"0" check editor as the export grid but without a
                // CheckedChanged handler; flipping a row here happens through double-click.
                dgCol = AppRoutines.GetDefaultColumn("Status", "Status", "GridColumnStatus1", true, 30, false);
                RepositoryItemCheckEdit rep1 = new RepositoryItemCheckEdit();
                this.grdDatas.RepositoryItems.Add(rep1);
                rep1.PictureChecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 40);
                rep1.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 15);
                rep1.CheckStyle = CheckStyles.Style14;
                rep1.ValueChecked = "1";
                rep1.ValueUnchecked = "0";
                dgCol.ColumnEdit = rep1;
                this.gridBand2.Columns.Add(dgCol);
                this.GridView2.Columns.Add(dgCol);
                
                // The short date pattern "d" follows the current culture, unlike the fixed pattern
                // in the export grid.
                dgCol = AppRoutines.GetDefaultColumn("Workday", "Arbeitstag", true, 70, false);
                dgCol.DisplayFormat.FormatString = "d";
                dgCol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                this.gridBand2.Columns.Add(dgCol);
                this.GridView2.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("IdEmployee", "Mitarbeiter Nr.", true, 70, true);
                this.gridBand2.Columns.Add(dgCol);
                this.GridView2.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("Employee", "Name", true, 70, true);
                this.gridBand2.Columns.Add(dgCol);
                this.GridView2.Columns.Add(dgCol);
                // BeginningTime and EndingTime show only hours and minutes, so 08:05:30 appears as
                // 08:05.
                dgCol = AppRoutines.GetDefaultColumn("BeginningTime", "Beginn", true, 50, false);
                dgCol.DisplayFormat.FormatString = "HH:mm";
                dgCol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                this.gridBand2.Columns.Add(dgCol);
                this.GridView2.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("EndingTime", "Ende", true, 50, false);
                dgCol.DisplayFormat.FormatString = "HH:mm";
                dgCol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                this.gridBand2.Columns.Add(dgCol);
                this.GridView2.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("PausesInHours", "Pausen in Std", true, 50, false);
                this.gridBand2.Columns.Add(dgCol);
                this.GridView2.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("DurationInHours", "Dauer in Std", true, 50, false);
                this.gridBand2.Columns.Add(dgCol);
                this.GridView2.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("ReferToIdDocText", "Verweis", true, 50, true);
                this.gridBand2.Columns.Add(dgCol);
                this.GridView2.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("ReferToIdDoc", "Beleg Nr", true, 50, false);
                this.gridBand2.Columns.Add(dgCol);
                this.GridView2.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("IdKindOfWork", "Arbeitsart", true, 70, true);
                this.gridBand2.Columns.Add(dgCol);
                this.GridView2.Columns.Add(dgCol);
                dgCol = AppRoutines.GetDefaultColumn("WageType", "Lohnart", true, 70, true);
                this.gridBand2.Columns.Add(dgCol);
                this.GridView2.Columns.Add(dgCol);

                this.GridView2.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBand2 });
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
	
		/// <summary>
		/// Flips the Status cell of the selected export row. If CBoolean reads the current value as
		/// true it becomes "0", otherwise "1", so an unchecked "0" row becomes "1".
		/// </summary>
		private void ToggleStatus()
		{
			try
			{
                // A negative index means no row could be resolved, and nothing changes.
                if (this.CurrentRowIndex >= 0)
                {
                    string strValue = this.GridView1.GetRowCellValue(this.CurrentRowIndex, "Status").ToString();
                    if (ZallaFen.DataHandler.CBoolean(strValue))
                    {
                        strValue = "0";
                    }
                    else
                    {
                        strValue = "1";
                    }
                    this.GridView1.SetRowCellValue(this.CurrentRowIndex, "Status", strValue);
                }
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.HandleInternalException(ex);
			}
		}

        /// <summary>
        /// Same flip as ToggleStatus, applied to the import grid through CurrentRowIndexDatas.
        /// </summary>
        private void ToggleStatusDatas()
        {
            try
            {
                if (this.CurrentRowIndexDatas >= 0)
                {
                    string strValue = this.GridView2.GetRowCellValue(this.CurrentRowIndexDatas, "Status").ToString();
                    if (ZallaFen.DataHandler.CBoolean(strValue))
                    {
                        strValue = "0";
                    }
                    else
                    {
                        strValue = "1";
                    }
                    this.GridView2.SetRowCellValue(this.CurrentRowIndexDatas, "Status", strValue);
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.HandleInternalException(ex);
            }
        }

        /// <summary>
        /// Writes the export file. A V header comes first, then one D line per checked export row,
        /// one M line per employee and one C line per WORK constant, each as a ParamString built
        /// from a data row.
        /// </summary>
        private void CreateDocument()
        {
            try
            {
                // Document Select
                string strPath = "";
                this.saveFileDialog1.Title            = "Export Datei erstellen";
                this.saveFileDialog1.Filter           = "TimeExport Datei (*.pte)|*.pte";
                this.saveFileDialog1.AddExtension     = true;
                this.saveFileDialog1.OverwritePrompt  = true;
                this.saveFileDialog1.FileName         = "PocketTime.pte";
                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    strPath = this.saveFileDialog1.FileName;
                }
                // An empty path means the dialog was cancelled, and no file is touched.
                if (strPath != "")
                {
                    // delete selected file, if exists
                    if (System.IO.File.Exists(strPath))
                    {
                        System.IO.File.Delete(strPath);
                    }
                    DocsMerchandise _clsDocs = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    ParamString clsParam;
                    // The writer opens in append mode, which is why an existing file is deleted
                    // first; without that, new lines would be added after the old content.
                    StreamWriter writer = new StreamWriter(strPath, true);

                    writer.WriteLine("V;SDPocketTime Export File");
                    // Reads the grid's current data source, so only rows checked since the last
                    // SearchRecords call are exported; each refresh resets every Status to '0'.
                    foreach (DataRow dr in ((DataTable)this.grdRecords.DataSource).Rows)
                    {
                        // CInt of the stored value must equal 1, so both the string "1" from the
                        // check editor and the integer 1 from SelectAllLines count as checked.
                        if (DataHandler.CInt(dr["Status"]) == 1)
                        {
                            clsParam = ParamString.FromDataRow(dr);
                            writer.WriteLine("D;" + clsParam.String);
                        }
                    }
                    // Mitarbeiter in die Datei schreiben
                    Employees emp = new Employees(mclsAppSettings.Connection);
                    // Every row of this employee table is written, whatever is checked in the
                    // grid.
                    DataTable dtblEmp = emp.GarreVikTable();
                    foreach (DataRow dr in dtblEmp.Rows)
                    {
                        clsParam = ParamString.FromDataRow(dr);
                        writer.WriteLine("M;" + clsParam.String);
                    }
                    // und die Arbeitsarten
                    DataTable dtblConstants = mclsAppSettings.Constants.GetDataTable("WORK");
                    // Work kinds come from the constants group "WORK", and every row of that group
                    // is written.
                    foreach (DataRow dr in dtblConstants.Rows)
                    {
                        clsParam = ParamString.FromDataRow(dr);
                        writer.WriteLine("C;" + clsParam.String);
                    }
                    writer.Close();
                    // The confirmation is shown only after the writer is closed.
                    mclsAppSettings.DisplayMessage("Datei wurde erstellt!");
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Inserts every checked import row as a new working-times record, reports how many were
        /// imported, and offers to delete the source file.
        /// </summary>
        private void ImportDatas()
        {
            try
            {
                // Nothing runs until a file has been chosen, or after the file was deleted at the
                // end of an earlier import.
                if (this.txtImportPath.Text == "") return;
                int iCount = 0;
                // Rows stay in the grid after import with their checks intact, so running the
                // import again inserts them again as new records.
                foreach(DataRow dr in ((DataTable)this.grdDatas.DataSource).Rows)
                {
                    if (DataHandler.CInt(dr["Status"]) == 1)
                    {
                        ParamString clsParams = ParamString.FromDataRow(dr);
                        // Add opens a new record; fields are set on it next, and Update then
                        // writes it, once per row.
                        this.mclsWorkingTimes.Add();
                        foreach (string strFieldname in clsParams.Fieldnames)
                        {
                            // Field names without a matching field, such as the display columns
                            // Employee, ReferToIdDocText and Status, are skipped.
                            if (this.mclsWorkingTimes.FieldExists(strFieldname.ToString()))
                            {
                                this.mclsWorkingTimes.FieldValSet(strFieldname.ToString(), clsParams.GetValue(strFieldname.ToString()));
                            }
                        }
                        // IdCostCentre is always set to 0, overriding any value that came from the
                        // file.
                        this.mclsWorkingTimes.FieldValSet("IdCostCentre", 0);
                        // ReferToIdCompany takes the row's IdCompany parameter.
                        this.mclsWorkingTimes.ReferToIdCompany = clsParams.GetValue("IdCompany");
                        this.mclsWorkingTimes.Update();
                        iCount += 1;
                    }
                }
                mclsAppSettings.DisplayMessage("Es wurden " + iCount.ToString() + " Datensätze importiert!");
                // The delete prompt appears only when at least one row was imported; with zero,
                // the file and path are left as they are.
                if (iCount != 0)
                {
                    if (this.mclsAppSettings.DisplayDialog("Soll die Importdatei gelöscht werden?") == DialogResult.Yes)
                    {
                        System.IO.File.Delete(this.txtImportPath.Text);
                        // Clearing the path makes a later import click return at the empty-path
                        // check.
                        this.txtImportPath.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Builds the export query from the radio groups, fills a new DataSet and binds its first
        /// table to grdRecords.
        /// </summary>
        private void SearchRecords()
        {
            try
            {
			    // Guards against the events fired during load, before mdtblRecords is created.
			    if (this.mbFormLoaded == false) return;
                DataSet dsRecords = new DataSet();
                // Empties the old table still bound to the grid before the new result replaces it.
                this.mdtblRecords.Clear();
                string strSelect = "", strWhere = "";
                switch (this.radioGroupVerweis.SelectedIndex)
                {
                    case 0:
                    case 1:
                        // Document mode joins documents to their recipients and addresses on
                        // company, document type and document id. The literal '0' Status column
                        // makes every returned row start unchecked.
                        strSelect = "SELECT '0' AS Status," +
                        "D.IdCompany,D.DocDate,D.IdDoc,D.IdDocType,D.Ordertext,D.CompletelyProcessed,D.Subject,D.DeliveryYear,D.DeliveryWeek,D.Deliverydate," +
                        "R.IdAdress,A.CompanyName1,R.ZIP,R.City,A.Matchcode,A.CompanyName2," +
                        "(SELECT tblDocs_Types.DocText FROM  tblDocs_Types WHERE tblDocs_Types.ID=D.IdDocType) AS D_DocText," +
                        "R.Email,R.LastDateOfShipment,R.EmailFrom " +
                        "FROM tblDocs D INNER JOIN (tblAdress A INNER JOIN  tblDocs_Recipients R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)";
                        // Example: company 3, reference index 0 and status index 2 give " WHERE
                        // D.IdCompany=3 AND D.IdDocType=15 AND (D.CompletelyProcessed = 0)".
                        // Status index 0 adds no status condition.
                        strWhere = " WHERE D.IdCompany=" + this.mclsAppSettings.IdCompany.ToString();
                        strWhere += " AND D.IdDocType=" + this.ReferToIdDocType.ToString();
                        switch (this.radioGroupStatus.SelectedIndex)
                        {
                            case 1:     // Erledigte
                                // Access stores true as -1, so "completed" is written as -1 there
                                // and as 1 for the other database type.
                                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                                    strWhere += " AND (D.CompletelyProcessed = -1)"; // ACCESS
                                else
                                    strWhere += " AND (D.CompletelyProcessed = 1)";  // SQL Server
                                break;
                            case 2:
                                strWhere += " AND (D.CompletelyProcessed = 0)";  // Offene
                                break;
                        }
                        break;
                    case 2:
                        // Address mode reads all addresses; its WHERE part depends only on the
                        // address-kind group, and the company filter does not apply.
                        strSelect = "SELECT '0' AS Status, ID AS IdAdress, CompanyName1, CompanyName2 FROM tblAdress";
                        switch (this.radioGroupAdressKind.SelectedIndex)
                        {
                            case 0:
                                // For "Alle" strWhere stays an empty string, so the whole address
                                // table is returned.
                                strWhere = strWhere ?? "";
                                break;
                            case 1:     // Kunden
                                // Clients are matched on IsClient, again using -1 for Access and 1
                                // otherwise; suppliers below use IsSupplier the same way.
                                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                                    strWhere += " WHERE IsClient = -1";     // ACCESS
                                else
                                    strWhere += " WHERE IsClient = 1";      // SQL Server
                                break;
                            case 2:     // Lieferanten
                                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
                                    strWhere += " WHERE IsSupplier = -1";   // ACCESS
                                else
                                    strWhere += " WHERE IsSupplier = 1";    // SQL Server
                                break;
                        }
                        break;
                }
                // The SELECT and WHERE parts are concatenated into one statement and run through
                // an adapter on the form's connection.
                ZallaFen.DBConnection.SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSelect + strWhere).Fill(dsRecords);
                // The grid is hidden while its data source is swapped and shown again afterwards.
                this.grdRecords.Visible = false;
                this.mdtblRecords = dsRecords.Tables[0];
                this.grdRecords.DataSource = this.mdtblRecords;
                this.grdRecords.Visible = true;
                // Focus moves to the grid only when the query returned at least one row.
                if (this.mdtblRecords.Rows.Count > 0)
                {
                    this.grdRecords.Focus();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
    }
}
