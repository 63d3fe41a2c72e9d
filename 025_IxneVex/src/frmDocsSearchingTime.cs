/*
 * Lets the user search an in-memory table of documents and pick one. The caller fills mdtblRecords
 * and, if needed, miParamDocType and msDefaultValue, then shows the form. Load builds the grid
 * columns, which a saved XML layout may then override, copies the default term into the search box
 * and can start a search at once. A search turns the term and the chosen radio option into a
 * filter expression, applies it to mdtblRecords and binds the result to the grid. Picking a row
 * stores its IdDoc and IdCompany for SelectedID and SelectedIdCompany and closes the form; closing
 * it any other way leaves both empty.
 */
using System;
using System.Windows.Forms;

using System.Collections;   // add for ArrayList

namespace IxneVex
{
  public class frmDocsSearchingTime : DevExpress.XtraEditors.XtraForm
  { 
    #region Declarations 
    
    /// <summary>
    /// SetupGrid reads this value, so it must be set before the form loads; the values 15 and 21
    /// add the three delivery columns.
    /// </summary>
    public int miParamDocType = 0;   // 0 = ALL,  >0 nur mit entsprechendem Aktionstyp
    private bool boStartSearch = false;
    /// <summary>
    /// Holds the chosen document number. Only RecordSelected writes it, so it stays empty when the
    /// form is cancelled or closed with Escape.
    /// </summary>
    private string msSelectedID = "";
    /// <summary>
    /// Written together with msSelectedID, from the hidden IdCompany column of the same focused
    /// row.
    /// </summary>
    private string msSelectedIdCompany = "";
    /// <summary>
    /// Copied into the search box in Load; any later change has no effect.
    /// </summary>
    public string msDefaultValue = "";
    public bool mbOnlyOpenDocs = false;       // true = open documents only

    private AppSettings mclsAppSettings;
    /// <summary>
    /// The only data source for searches: btnSearch_Click filters this table and never queries a
    /// database. It must be assigned before the form loads whenever StartSearch is true, because
    /// Load then runs a search at once.
    /// </summary>
    public  System.Data.DataTable  mdtblRecords;

    /// <summary>
    /// Formats the date columns only when the database is MySql; it receives its format string from
    /// the column's DisplayFormat.
    /// </summary>
    private ZallaFen.SDCustomFormatter SDFormatter;

    // local grid popup menu
    private System.Windows.Forms.ContextMenuStrip coMenue;

    // controls
    private DevExpress.XtraEditors.SimpleButton btnSearch;
    private System.Windows.Forms.Panel pnlSelection;
    private DevExpress.XtraGrid.GridControl grdRecords;
    private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
    private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
    private DevExpress.XtraEditors.SimpleButton btnCheck;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
    private DevExpress.XtraEditors.RadioGroup radioGroupSearch;
    private System.ComponentModel.IContainer components = null;


    /// <summary>
    /// InitializeComponent must run first because it creates the buttons that get images below.
    /// clsX must provide an AppImages list with at least three images and a non-empty AppImagesBig
    /// list.
    /// </summary>
    public frmDocsSearchingTime(AppSettings clsX, bool StartSearch)
    {
      InitializeComponent();

      SDFormatter = new ZallaFen.SDCustomFormatter();

      mclsAppSettings = clsX;
      // When true, Load clicks the search button itself, so results appear without the user
      // pressing Search.
      boStartSearch = StartSearch;

      //Set Button Images
      btnCancel.Image = (System.Drawing.Image)mclsAppSettings.AppImages.Images[2];
      // Images 1 and 2 of AppImages also serve as the checked and unchecked pictures of the grid's
      // checkbox columns.
      btnCheck.Image  = (System.Drawing.Image)mclsAppSettings.AppImages.Images[1];
      btnSearch.Image = (System.Drawing.Image)mclsAppSettings.AppImagesBig.Images[0];
    }

    /// <summary>
    /// Meant to be read after the form has closed; an empty string means no row was chosen.
    /// </summary>
    public string SelectedID
    {
      get { return msSelectedID; }
    }

    public string SelectedIdCompany
    {
      get { return msSelectedIdCompany; }
    }

    #endregion

    #region Designer

    protected override void Dispose(bool disposing)
    {
      // components is only non-null if the designer created container-owned components; the
      // controls are released by base.Dispose.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the bottom selection panel and the grid above it and wires all event handlers.
    /// KeyPreview is set to true so frmDocsSearching_KeyDown sees Escape and Return before the
    /// focused control does. The radio group starts at value 0, the quick search.
    /// </summary>
    private void InitializeComponent()
    {
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocsSearchingTime));
      DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
      this.pnlSelection = new System.Windows.Forms.Panel();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.radioGroupSearch = new DevExpress.XtraEditors.RadioGroup();
      this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
      this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
      this.grdRecords = new DevExpress.XtraGrid.GridControl();
      this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
      this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
      this.pnlSelection.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupSearch.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlSelection
      // 
      this.pnlSelection.Controls.Add(this.btnCancel);
      this.pnlSelection.Controls.Add(this.radioGroupSearch);
      this.pnlSelection.Controls.Add(this.btnCheck);
      this.pnlSelection.Controls.Add(this.labelControl1);
      this.pnlSelection.Controls.Add(this.txtSuchfeld);
      this.pnlSelection.Controls.Add(this.btnSearch);
      this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlSelection.Location = new System.Drawing.Point(0, 227);
      this.pnlSelection.Name = "pnlSelection";
      this.pnlSelection.Size = new System.Drawing.Size(401, 79);
      this.pnlSelection.TabIndex = 0;
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(40, 3);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(25, 25);
      toolTipTitleItem1.Text = "Abbrechen";
      superToolTip1.Items.Add(toolTipTitleItem1);
      this.btnCancel.SuperTip = superToolTip1;
      this.btnCancel.TabIndex = 15;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // radioGroupSearch
      // 
      this.radioGroupSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.radioGroupSearch.EditValue = 0;
      this.radioGroupSearch.Location = new System.Drawing.Point(229, 14);
      this.radioGroupSearch.Name = "radioGroupSearch";
      this.radioGroupSearch.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Schnellsuche"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Standardsuche"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Erweiterte Suche")});
      this.radioGroupSearch.Size = new System.Drawing.Size(118, 56);
      toolTipTitleItem2.Text = "Suchfelder";
      toolTipItem2.LeftIndent = 6;
      toolTipItem2.Text = resources.GetString("toolTipItem2.Text");
      superToolTip2.Items.Add(toolTipTitleItem2);
      superToolTip2.Items.Add(toolTipItem2);
      this.radioGroupSearch.SuperTip = superToolTip2;
      this.radioGroupSearch.TabIndex = 51;
      // 
      // btnCheck
      // 
      this.btnCheck.Location = new System.Drawing.Point(10, 3);
      this.btnCheck.Name = "btnCheck";
      this.btnCheck.Size = new System.Drawing.Size(25, 25);
      toolTipTitleItem3.Text = "Übernehmen";
      superToolTip3.Items.Add(toolTipTitleItem3);
      this.btnCheck.SuperTip = superToolTip3;
      this.btnCheck.TabIndex = 14;
      this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
      // 
      // labelControl1
      // 
      this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.labelControl1.Location = new System.Drawing.Point(13, 34);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(55, 13);
      this.labelControl1.TabIndex = 20;
      this.labelControl1.Text = "Suchbegriff";
      // 
      // txtSuchfeld
      // 
      this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtSuchfeld.DataField = "";
      this.txtSuchfeld.Location = new System.Drawing.Point(10, 50);
      this.txtSuchfeld.MaxLength = 0;
      this.txtSuchfeld.Name = "txtSuchfeld";
      this.txtSuchfeld.Size = new System.Drawing.Size(213, 20);
      this.txtSuchfeld.TabIndex = 1;
      this.txtSuchfeld.TypeCode = 0;
      this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
      // 
      // btnSearch
      // 
      this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSearch.Location = new System.Drawing.Point(353, 14);
      this.btnSearch.Name = "btnSearch";
      this.btnSearch.Size = new System.Drawing.Size(45, 56);
      toolTipTitleItem4.Text = "Suchen";
      superToolTip4.Items.Add(toolTipTitleItem4);
      this.btnSearch.SuperTip = superToolTip4;
      this.btnSearch.TabIndex = 1;
      this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
      // 
      // grdRecords
      // 
      this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grdRecords.Location = new System.Drawing.Point(0, 0);
      this.grdRecords.MainView = this.GridView1;
      this.grdRecords.Name = "grdRecords";
      this.grdRecords.Size = new System.Drawing.Size(401, 224);
      this.grdRecords.TabIndex = 2;
      this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
      this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
      // 
      // GridView1
      // 
      this.GridView1.ActiveFilterEnabled = false;
      this.GridView1.GridControl = this.grdRecords;
      this.GridView1.Name = "GridView1";
      this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
      this.GridView1.OptionsView.ShowBands = false;
      this.GridView1.OptionsView.ShowGroupPanel = false;
      this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
      this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
      // 
      // gridBand1
      // 
      this.gridBand1.Caption = "Dokumente";
      this.gridBand1.Name = "gridBand1";
      this.gridBand1.OptionsBand.ShowCaption = false;
      this.gridBand1.Width = 548;
      // 
      // frmDocsSearchingTime
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.ClientSize = new System.Drawing.Size(401, 306);
      this.Controls.Add(this.grdRecords);
      this.Controls.Add(this.pnlSelection);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.Name = "frmDocsSearchingTime";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Suchen";
      this.Load += new System.EventHandler(this.frmDocsSearching_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocsSearching_KeyDown);
      this.pnlSelection.ResumeLayout(false);
      this.pnlSelection.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupSearch.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// The steps run in a fixed order: the columns exist before any data is bound, the search text
    /// is in place before an automatic search reads it, and coMenue is built before the grid menu
    /// can open.
    /// </summary>
    private void frmDocsSearching_Load(object sender, System.EventArgs e)
    {
      try
      {
        // initialize grid
        SetupGrid();

        // get parameter
        txtSuchfeld.Text = msDefaultValue;
        // Focus called here may have no visible effect yet, because the form is still loading; the
        // else branch below sets focus again.
        txtSuchfeld.Focus();

        // setup localizer for devexpress standard strings
        DevExpress.XtraEditors.Controls.Localizer.Active = new ZallaFen.SDLocalizer();

        // setup local grid popup menu
        coMenue = mclsAppSettings.ContextMenue(false, false, true, true);

        // PerformClick runs btnSearch_Click synchronously, so grid data and focus are settled
        // before Load returns.
        if (boStartSearch)
        {
          btnSearch.PerformClick();
        }
        else
        {
          txtSuchfeld.Focus();
        }
      }
      catch ( Exception ex )
      {
        // Any failure, for example a column layout or a table that does not match the filter, is
        // shown to the user; the form still opens.
        mclsAppSettings.ExceptionHandler.ShowException(ex);
      }
    }

    // initialize grid columns
    private void SetupGrid()
    {
      // Every column is added both to gridBand1, which places it in the banded view, and to
      // GridView1, which owns it. Clearing both collections first means each call starts from an
      // empty grid.
      try
      {
        // init grid
        gridBand1.Columns.Clear();
        GridView1.Columns.Clear();

        DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col;

        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.AppearanceCell.Options.UseTextOptions = true;
        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        col.Caption = "Mandant";
        // The column stays hidden but is still bound, so RecordSelected can read IdCompany from
        // the focused row.
        col.FieldName = "IdCompany";
        col.Name = "GridColumnIdCompany";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        col.Visible = false;
        col.Width = 79;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);


        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.AppearanceCell.Options.UseTextOptions = true;
        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        col.Caption = "Nummer";
        col.FieldName = "IdDoc";
        col.Name = "GridColumnId";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        col.Visible = true;
        col.Width = 79;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);


        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "Datum";
        col.FieldName = "DocDate";
        col.Name = "GridColumnDocDate";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        // MySql dates are rendered by the custom formatter. Other databases use the standard
        // DateTime format of day, month and four-digit year separated by dots.
        if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
        {
          col.DisplayFormat.Format = SDFormatter;
          col.DisplayFormat.FormatString = "MySqlDate";
          col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
        }
        else
        {
          col.DisplayFormat.FormatString = "dd.MM.yyyy";
          col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        }
        col.Visible = true;
        col.Width = 100;
        gridBand1.Columns.Add(col);  
        GridView1.Columns.Add(col);


        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Name = "GridColumnIdAdress";
        col.FieldName = "IdAdress";
        col.Caption = "Empfänger";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        col.Visible = true;
        col.Width = 100;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);

        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "Suchbegriff";
        col.FieldName = "Matchcode";
        col.Name = "GridColumnMatchcode";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        col.Visible = true;
        col.Width = 70;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);


        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "Name 1";
        col.FieldName = "CompanyName1";
        col.Name = "GridColumnName1";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        col.Visible = true;
        col.Width = 100;
        gridBand1.Columns.Add(col);   
        GridView1.Columns.Add(col);


        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "Name 2";
        col.FieldName = "CompanyName2";
        col.Name = "GridColumnName2";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        col.Visible = true;
        col.Width = 100;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);


        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "Strasse";
        col.FieldName = "Street";
        col.Name = "GridColumnStreet";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        col.Visible = true;
        col.Width = 100;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);

        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "PLZ";
        col.FieldName = "ZIP";
        col.Name = "GridColumnZIP";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        col.Visible = true;
        col.Width = 80;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);

        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "Ort";
        col.FieldName = "City";
        col.Name = "GridColumnCity";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        col.Visible = true;
        col.Width = 100;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);


        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "ID für FIBU";
        col.FieldName = "IdAccounting";
        col.Name = "GridColumnIdAccounting";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        col.Visible = true;
        col.Width = 80;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);


        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "Betreff";
        col.FieldName = "Subject";
        col.Name = "GridColumnSubject";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        col.Visible = true;
        col.Width = 100;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);


        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "Dokumenttext";
        col.FieldName = "Ordertext";
        col.Name = "GridColumnOrdertext";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        col.Visible = true;
        col.Width = 80;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);


        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "Gedruckt";
        col.FieldName = "PrintoutOk";
        col.Name = "GridColumnPrintoutOk";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rep_Printout;
        // A new CheckEdit repository item is registered on the grid. Its name, rep_ plus the field
        // name, is what ReloadGridLayout splits on '_' to find the column again.
        rep_Printout = this.grdRecords.RepositoryItems.Add("CheckEdit") as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
        rep_Printout.Name = "rep_PrintoutOk";
        // Must run before the pictures and style are set only by convention; it changes just the
        // checked and unchecked values.
        ExtendMySQlCheckEdit(rep_Printout);
        rep_Printout.PictureChecked = mclsAppSettings.AppImages.Images[1];
        rep_Printout.PictureUnchecked = mclsAppSettings.AppImages.Images[2];
        rep_Printout.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
        col.ColumnEdit = rep_Printout;
        // The column is as wide as one status image plus 2 pixels, for example 18 for images 16
        // pixels wide.
        col.Width = mclsAppSettings.AppImages.ImageSize.Width + 2;
        col.Visible = true;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);



        // The delivery columns exist only for these two document types. For every other value,
        // including 0, they are never created.
        if ((miParamDocType == 15) || (miParamDocType == 21))
        {
          
        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "Liefertermin Jahr";
        col.FieldName = "DeliveryYear";
        col.Name = "GridColumnDeliveryYear";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        col.Visible = true;
        col.Width = 40;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);


        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "Liefertermin KW";
        col.FieldName = "DeliveryWeek";
        col.Name = "GridColumnDeliveryWeek";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        col.Visible = true;
        col.Width = 35;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);


        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "Liefertermin fix";
        col.FieldName = "DeliveryDate";
        col.Name = "GridColumnDeliveryWeek";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;
        if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
        {
          col.DisplayFormat.Format = SDFormatter;
          col.DisplayFormat.FormatString = "MySqlDate";
          col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
        }
        else
        {
          col.DisplayFormat.FormatString = "dd.MM.yyyy";
          col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        }
        col.Visible = true;
        col.Width = 60;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);

        }


        col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
        col.Caption = "Erledigt";
        col.FieldName = "CompletelyProcessed";
        col.Name = "GridColumnCompletelyProcessed";
        col.OptionsColumn.AllowEdit = false;
        col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
        col.OptionsColumn.ReadOnly = true;

        DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rep_Completly;
        rep_Completly = this.grdRecords.RepositoryItems.Add("CheckEdit") as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
        rep_Completly.Name = "rep_CompletelyProcessed";
        ExtendMySQlCheckEdit(rep_Completly);
        rep_Completly.PictureChecked = mclsAppSettings.AppImages.Images[1];
        rep_Completly.PictureUnchecked = mclsAppSettings.AppImages.Images[2];
        rep_Completly.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
        col.ColumnEdit = rep_Completly;
        col.Width = mclsAppSettings.AppImages.ImageSize.Width + 2;
        col.Visible = true;
        gridBand1.Columns.Add(col);
        GridView1.Columns.Add(col);


        // AdressFreeTextFields
        for (int i = 1; i < 6; i++)
        {
          col = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
          // The captions come from the ini keys AdressFreeTextField1 to AdressFreeTextField5. A
          // missing key gives the default caption, for example "freies Feld3" when i is 3.
          col.Caption = mclsAppSettings.IniHandler.GetValue("AdressFreeTextField" + i.ToString(), "freies Feld" + i.ToString()).ToString();
          col.FieldName = "FreeTextField" + i.ToString();
          col.Name = "GridColumnFreeTextField" + i.ToString();
          col.OptionsColumn.AllowEdit = false;
          col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
          col.OptionsColumn.ReadOnly = true;
          // All five free-text columns share one switch, DocsSearchShowFreeFields, which defaults
          // to false, so they are hidden unless it is enabled.
          col.Visible = ZallaFen.DataHandler.CBoolean(mclsAppSettings.IniHandler.GetValue("DocsSearchShowFreeFields", false));
          gridBand1.Columns.Add(col);
          GridView1.Columns.Add(col);
        }


        // The band is attached to the view only after it holds all its columns.
        this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBand1 });

        // load specific grid layout (if enabled according to ini.-file)
        if ( ZallaFen.DataHandler.CBoolean( mclsAppSettings.IniHandler.GetValue("ReloadGridLayoutAutomatically", false)))
        {
          // A saved layout can reorder, resize or hide the columns built above, because it is
          // applied after them.
          this.ReloadGridLayout( this.grdRecords);
        }
      }
      catch ( Exception ex )
      {
        mclsAppSettings.ExceptionHandler.ShowException(ex);
      }
    }

    /// <summary>
    /// Restores a saved XML layout for the given grid and then reattaches the checkbox editors to
    /// their columns, because items read back from the layout lack some of their settings.
    /// </summary>
    private void ReloadGridLayout(DevExpress.XtraGrid.GridControl grd)
    {
      // do some special initialization according to grids layout file settings.

      try
      {
        bool boHasRepositoryItems = false;
        DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col;
        ArrayList al = new ArrayList();

        if (grd.RepositoryItems.Count > 0)
        {
          // if repository items are available, collect all needed intformation before defining the grids layout

          boHasRepositoryItems = true;

          // remember repository items names for later re-installations
          for (int i = 0; i < grd.RepositoryItems.Count; i++)
          {
            // Keeps the part after the first underscore, for example "PrintoutOk" from
            // "rep_PrintoutOk". A name without an underscore throws here, and the catch below
            // shows the error.
            al.Add(grd.RepositoryItems[i].Name.Split('_')[1]);
          }
        }
        // The path is built from the application path, the grid name and the form name, for
        // example Layout\grdRecords_frmDocsSearchingTime.xml below AppPath.
        string file = mclsAppSettings.AppPath + @"\Layout\" + grd.Name + "_" + grd.FindForm().Name.ToString() + ".xml";
        AppRoutines.RestoreGridLayout(grd, file, false);

        // check if default file is present
        if (System.IO.File.Exists(file))
        {
          // it's available, so load it
          AppRoutines.RestoreGridLayout(grd, file, false);

          // restore repository items: This reassignment is necessary because repository items read from the specific layout file are missing some properties and must be newly reconfigured
          if (boHasRepositoryItems)
          {
            for (int h = 0; h < grd.RepositoryItems.Count; h++)
            {

              // be sure to work only with checkboxes
              string sType = grd.RepositoryItems[0].GetType().Name;
              switch (sType)
              {
                case "RepositoryItemCheckEdit":

                  // got it, so cast the object to the appropriate type
                  DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit item = (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)grd.RepositoryItems[0];
                  grd.RepositoryItems.Remove(item);

                  // get original gridview column 
                  col = ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).Columns[al[h].ToString()];

                  // Restores the rep_ naming so that the name can be split the same way on the
                  // next reload.
                  item.Name = "rep_" + al[h].ToString();
                  // With ExportMode set to Value, exports write the underlying cell value instead
                  // of the displayed check picture.
                  item.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;

                  // assign old repository item again
                  col.ColumnEdit = item;

                  grd.RepositoryItems.Add(item);

                  break;
                default:
                  break;
              }

            }
          }
        }
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExceptionHandler.ShowException(ex);
      }
    }


    /// <summary>
    /// Only for MySql, the checked and unchecked values become ulong 1 and 0 in place of the
    /// editor's defaults; for other databases the editor is left unchanged.
    /// </summary>
    private void ExtendMySQlCheckEdit(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit )
    {
      // extend checkbox repository item to support mysql boolean type variables (0/1)
      if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
      {
        edit.ValueChecked = (ulong)1;
        edit.ValueUnchecked = (ulong)0;
      }
    }

    #region Controls Events

    /// <summary>
    /// Builds a filter expression of nested OR clauses. For example, "123" with quick search gives
    /// ((IdDoc = 123 OR SourceIdDoc = 123 OR CompanyName1 LIKE '%123%' OR Ordertext LIKE '%123%')).
    /// An empty term gives LIKE '%%', which leaves the filter open to every row.
    /// </summary>
    private void btnSearch_Click( object sender, System.EventArgs e)
    {
      try
      {
        // filter analog database search
        string sFilter = "(";

        string sWert = txtSuchfeld.Text;

        // was a number entered? if so, look for doc's number as well
        if (ZallaFen.StringUtilities.IsNumeric(sWert))
        {
          // A numeric term is inserted unquoted, so the number fields are compared as numbers; the
          // trailing OR joins this clause to the LIKE clauses added below.
          sFilter += "(IdDoc = " + sWert + " OR SourceIdDoc = " + sWert + " OR";
        }
        else
        {
          sFilter += "(";
        }

        // quote apostrophes for the filter expression
        sWert = (sWert ?? String.Empty).Replace("'", "''");

        // The three options widen the search step by step: quick search covers two fields,
        // standard search four and extended search ten. Each case closes the inner bracket that
        // was opened above.
        switch (radioGroupSearch.SelectedIndex)
        {
          case 0:

            sFilter += " CompanyName1 LIKE '%" + sWert + "%'";
            sFilter += " OR Ordertext LIKE '%" + sWert + "%')";
            break;
          case 1:

            sFilter += " CompanyName1 LIKE '%" + sWert + "%'";
            sFilter += " OR Ordertext LIKE '%" + sWert + "%'";
            sFilter += " OR Subject LIKE '%" + sWert + "%'";
            sFilter += " OR Matchcode LIKE '%" + sWert + "%')";
            break;
          case 2:

            sFilter += " CompanyName1 LIKE '%" + sWert + "%'";
            sFilter += " OR Ordertext LIKE '%" + sWert + "%'";
            sFilter += " OR Subject LIKE '%" + sWert + "%'";
            sFilter += " OR Matchcode LIKE '%" + sWert + "%'";
            sFilter += " OR CompanyName2 LIKE '%" + sWert + "%'";
            sFilter += " OR ZIP LIKE '%" + sWert + "%'";
            sFilter += " OR City LIKE '%" + sWert + "%'";
            sFilter += " OR Deliverydate LIKE '%" + sWert + "%'";
            sFilter += " OR FreeTextField1 LIKE '%" + sWert + "%'";
            sFilter += " OR FreeTextField2 LIKE '%" + sWert + "%')";
            break;

          default:
            break;
        }
        // Closes the outer bracket opened at the start of the expression.
        sFilter += ")";

        System.Data.DataTable dtblSearch;

        // do local search
        dtblSearch = ZallaFen.SDTableHelper.Select(mdtblRecords, sFilter);

        // feed grid 
        grdRecords.Visible = false;
        // Hiding the grid while the data source is swapped avoids drawing it half-updated. Each
        // search replaces the previous result table completely.
        grdRecords.DataSource = dtblSearch;
        grdRecords.Visible = true;

        // Focus moves to the grid only when there are results, so that Return can then select a
        // row; otherwise the user can edit the search term straight away.
        if (dtblSearch.Rows.Count > 0)
        {
          // search successfull, so focus on the grid
          grdRecords.Focus();
        }
        else
        {
          // no results found, so remain focus on the search field
          txtSuchfeld.Focus();
        }
      }
      catch ( Exception ex )
      {
        mclsAppSettings.ExceptionHandler.ShowException(ex);
      }
    }

    /// <summary>
    /// KeyPress handles only the search box. Return pressed while the grid has focus is handled in
    /// frmDocsSearching_KeyDown.
    /// </summary>
    private void txtSuchfeld_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // press return key in search textfield = search
      if (e.KeyChar == Convert.ToChar(13))
      {
        // start search
        btnSearch.PerformClick();

        // inhibit windows enter sound
        e.Handled = true;
      }
    }

    /// <summary>
    /// Guards against having no data, no rows and a focused group row, then copies the focused
    /// row's IdDoc and IdCompany into the result fields and closes the form. IdCompany is read by
    /// field name even though its column is hidden.
    /// </summary>
    private void RecordSelected()
    {
      try
      {
        // check grid for contents
        if (grdRecords.DataSource == null)
        {
          // error
          return;
        }
        // DataRowCount counts only data rows in the current result, not group rows; with zero rows
        // there is no row to copy.
        if (GridView1.DataRowCount <= 0)
        {
          // no records available
          return;
        }
        if (GridView1.IsGroupRow(GridView1.FocusedRowHandle))
        {
          // no row selected, return
          return;
        }
        else
        {
          // CString converts the cell value to the string that the callers read through
          // SelectedID.
          msSelectedID = ZallaFen.DataHandler.CString(GridView1.GetFocusedRowCellValue("IdDoc"));
          msSelectedIdCompany = ZallaFen.DataHandler.CString(GridView1.GetFocusedRowCellValue("IdCompany"));

          // close window
          this.Close();
        }
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExceptionHandler.ShowException(ex);
      }
    }
    /// <summary>
    /// Group rows are skipped, so double-clicking a group header does not pick a record.
    /// </summary>
    private void grdRecords_DoubleClick(object sender, System.EventArgs e)
    {
      try
      {
        // ignore group rows
        if (GridView1.IsGroupRow(GridView1.FocusedRowHandle) == true)
        {
          return;
        }

        RecordSelected();
      }
      catch (Exception ex)
      {
        // Errors here use HandleException with DisplayMessage, unlike the ShowException calls used
        // in the rest of the form.
        mclsAppSettings.ExceptionHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.DisplayMessage);
      }
    }

    /// <summary>
    /// This handler runs for every key in the form because KeyPreview is true. Escape closes
    /// without a selection from any control, while Return selects a record only when the grid
    /// itself has focus.
    /// </summary>
    private void frmDocsSearching_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        // cancel manually
        this.Close();
        e.Handled = true;
      }
      // The check on grid focus leaves Return in the search box to txtSuchfeld_KeyPress, which
      // starts a search instead.
      if (e.KeyCode == Keys.Return && grdRecords.Focused == true)
      {
        // process record selection
        e.Handled = true;
        this.RecordSelected();
      }
    }

    /// <summary>
    /// Does the same as a double-click: a focused group row is ignored, anything else goes to
    /// RecordSelected.
    /// </summary>
    private void btnCheck_Click(object sender, System.EventArgs e)
    {
      try
      {
        // ignore group rows
        if (GridView1.IsGroupRow(GridView1.FocusedRowHandle) == true)
        {
          return;
        }

        RecordSelected();
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExceptionHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.DisplayMessage);
      }
    }

    /// <summary>
    /// Closes without touching msSelectedID or msSelectedIdCompany, so callers see empty strings.
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    #endregion

    #region Grid Events

    /// <summary>
    /// Only row and column menus are replaced by coMenue, which appears at the click point; other
    /// DevExpress menu types are left as they are.
    /// </summary>
    private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
    {
      // display local grid popup menu
      try
      {
        if ((e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row) || (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column))
        {
          // display local grid popup menu
          this.mclsAppSettings.SetMenuSource(this.grdRecords);
          // This needs coMenue from Load; SetMenuSource receives this grid just before the menu
          // opens.
          coMenue.Show(this.grdRecords, e.HitInfo.HitPoint);
        }
      }
      catch ( Exception ex )
      {
        mclsAppSettings.ExceptionHandler.ShowException(ex);
      }
    }

    /// <summary>
    /// Sets the text of each group row to the column caption, the group value and the number of
    /// child rows, for example "Nummer: 42 (Anzahl = 3)".
    /// </summary>
    private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
    {
      DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;
      DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo Info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;

      string s;
      s = Info.Column.Caption;
      // If the column has no caption, the column's ToString result is used as the label instead.
      if (String.IsNullOrEmpty(Info.Column.Caption))
      {
        s = Info.Column.ToString();
      }
      Info.GroupText = s + ": " + ZallaFen.DataHandler.CString(Info.EditValue) + " (Anzahl = " + View.GetChildRowCount(e.RowHandle).ToString() + ")";
    }


    #endregion
  }
}
