/*
 * A search dialog that lists the privacy relation records of the current company matching a search
 * term, and returns the chosen record's IdAuto through SelectedID. The constructor applies the
 * saved form settings. Load builds the grid columns, creates the result table, fills the search
 * box with msDefaultValue and can run the search at once. btnSearch_Click builds a SELECT with a
 * database-specific attachment flag, fills a DataTable and binds it to the grid. Double-click,
 * Enter in the grid or btnCheck call RecordSelected, which stores the focused IdAuto and closes
 * the form. Closing and disposing write the grid view type and the form values back to the
 * settings.
 */
using DBConnection = ZallaFen.DBConnection;
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;
using ZallaFen.DBConnection;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

namespace ZenlaVik
{
  /// <summary>
  /// Suchen von Objekt-Datensätzen (Privacy_Relations).
  /// </summary>
  public class frmPrivacy_Relations_Searching : DevExpress.XtraEditors.XtraForm
  {
    #region Constructor, destructor

    /// <summary>
    /// Set by the constructor and read once in Load. When true, the search button is clicked as
    /// soon as the form loads, so the grid opens already filled.
    /// </summary>
    private bool boStartSearch;
    /// <summary>
    /// Settings object supplied by the caller. It is used for form values, connection, company id,
    /// images, menus and error display throughout, so it must not be null when the form is built.
    /// </summary>
    private AppSettings mclsAppSettings;

    /// <summary>
    /// Suchen von Objekt-Datensätzen (Privacy_Relations).
    /// </summary>
    public frmPrivacy_Relations_Searching(AppSettings clsX, bool StartSearch)
    {
      mclsAppSettings = clsX;
      // SetFormValues is called before the controls exist, and SetupForm only after
      // InitializeComponent has created them. Keep this order when adding setup calls.
      mclsAppSettings.SetFormValues(this);

      // Required for Windows Form Designer support
      InitializeComponent();
      mclsAppSettings.SetupForm(this);

      boStartSearch = StartSearch;
    }

    /// <summary>
    /// Setup the Xtra form border painter
    /// </summary>
    protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
    {
      return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Form values are written back to the settings before the components are disposed, while the
      // form's controls still exist.
      mclsAppSettings.SetIniFormValues(this);
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }
    #endregion

    #region Public members

    #endregion

    #region Private members

    /// <summary>
    /// Stays empty unless RecordSelected finds a non-empty IdAuto. A caller that finds SelectedID
    /// empty after the dialog closes can treat it as no selection, as happens after btnCancel or
    /// key value 27.
    /// </summary>
    private string msSelectedID = "";
    private System.Data.DataTable mdtblRecords;

    /// <summary>
    /// ID des ausgewählten Datensatzes aus tblPrivacy_Relations.
    /// </summary>
    public string SelectedID
    {
      get
      {
        return msSelectedID;
      }
    }

    /// <summary>
    /// Vorbelegung des Suchbegriffs.
    /// </summary>
    public string msDefaultValue = "";

    private void RecordSelected()
    {
      try
      {
        // Reads the IdAuto of the focused row. The form closes only when that value is non-empty,
        // so with no focused row the dialog stays open. Any exception is swallowed and leaves the
        // previous selection in place.
        msSelectedID = ZallaFen.SDGridHelper.GetFocusedRowCellValue(grdRecords, "IdAuto");
        if (!string.IsNullOrEmpty(msSelectedID))
          this.Close();
      }
      catch { }
    }

    /// <summary>
    /// Rebuilds the grid columns from scratch. Each column is added both to gridBand1 and to
    /// GridView1, the band is attached to the view afterwards, and a saved layout is applied only
    /// once all columns exist. Errors are shown through ExHandler and can leave the grid partly
    /// built.
    /// </summary>
    private void SetupGrid()
    {
      try
      {
        // Vorhandene Gridspalten löschen.
        gridBand1.Columns.Clear();
        GridView1.Columns.Clear();

        BandedGridColumn gridcolumn;
        
        // Spalte "ID" (IdAuto).
        gridcolumn = AppRoutines.GetDefaultColumn("IdAuto", "IdAuto", false, 40, false);
        // HAlignment only takes effect because UseTextOptions is switched on for the cell
        // appearance.
        gridcolumn.AppearanceCell.Options.UseTextOptions = true;
        gridcolumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        gridBand1.Columns.Add(gridcolumn);
        GridView1.Columns.Add(gridcolumn);

        // Spalte "Objekt-ID" 
        gridcolumn = AppRoutines.GetDefaultColumn("ID", "ID", true, 40, false);
        gridcolumn.AppearanceCell.Options.UseTextOptions = true;
        gridcolumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        gridBand1.Columns.Add(gridcolumn);
        GridView1.Columns.Add(gridcolumn);

        // Spalte "Version".
        gridcolumn = AppRoutines.GetDefaultColumn("Version", "Version", true, 40, false);
        gridcolumn.AppearanceCell.Options.UseTextOptions = true;
        gridcolumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        gridBand1.Columns.Add(gridcolumn);
        GridView1.Columns.Add(gridcolumn);

        // Spalte "Beschreibung Zeile 1" (DescriptionLine1).
        gridcolumn = AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 80, false);
        gridBand1.Columns.Add(gridcolumn);
        GridView1.Columns.Add(gridcolumn);

        // Spalte "Beschreibung Zeile 2" (DescriptionLine2).
        gridcolumn = AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 80, false);
        gridBand1.Columns.Add(gridcolumn);
        GridView1.Columns.Add(gridcolumn);

        // Spalte TypeOfContract.
        gridcolumn = AppRoutines.GetDefaultColumn("TypeOfContract", "ID Vertragsart", true, 80, true);
        gridBand1.Columns.Add(gridcolumn);
        GridView1.Columns.Add(gridcolumn);

        // Spalte "Vertragsart".
        gridcolumn = AppRoutines.GetDefaultColumn("ContractType", "Vertragsart", true, 80, true);
        // ContractType carries the text looked up for the TypeOfContract number in the search
        // query, so both the number and its text can be shown.
        gridBand1.Columns.Add(gridcolumn);
        GridView1.Columns.Add(gridcolumn);

        // Spalte "CompanyName1" (z.Bsp. Nachname).
        gridcolumn = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 60, false);
        // The caption comes from the ini settings, so the header text follows the configured
        // meaning of CompanyName1.
        gridBand1.Columns.Add(gridcolumn);
        GridView1.Columns.Add(gridcolumn);

        // Spalte "CompanyName2" (z.Bsp. Vorname).
        gridcolumn = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 60, false);
        gridBand1.Columns.Add(gridcolumn);
        GridView1.Columns.Add(gridcolumn);

        // Spalte zu HasSensibleDatas.
        gridcolumn = AppRoutines.GetDefaultColumn("HasSensibleDatas", "sensible Daten", false, 20, false);
        RepositoryItemCheckEdit repositoryCheckBox1 = grdRecords.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
        repositoryCheckBox1.Name = "rep_HasSensibleDatas";
        
        AppRoutines.ExtendCheckEdit(repositoryCheckBox1, mclsAppSettings);
        repositoryCheckBox1.PictureChecked = (System.Drawing.Image)SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
        repositoryCheckBox1.PictureUnchecked = (System.Drawing.Image)SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
        repositoryCheckBox1.AllowGrayed = false;
        repositoryCheckBox1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;

        gridcolumn.ColumnEdit = repositoryCheckBox1;
        // The column width is the image width plus 2 pixels, replacing the 20 passed to
        // GetDefaultColumn. For example, 16-pixel images give an 18-pixel column.
        gridcolumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
        gridBand1.Columns.Add(gridcolumn);
        GridView1.Columns.Add(gridcolumn);

        // Spalte zu IsTransmittedOutsideEU.
        gridcolumn = AppRoutines.GetDefaultColumn("IsTransmittedOutsideEU", "Datenübermittlung Drittland", false, 20, false);
        RepositoryItemCheckEdit repositoryCheckBox2 = grdRecords.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
        repositoryCheckBox2.Name = "rep_IsTransmittedOutsideEU";

        AppRoutines.ExtendCheckEdit(repositoryCheckBox2, mclsAppSettings);
        repositoryCheckBox2.PictureChecked = (System.Drawing.Image)SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 61);
        repositoryCheckBox2.PictureUnchecked = (System.Drawing.Image)SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
        repositoryCheckBox2.AllowGrayed = false;
        repositoryCheckBox2.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;

        gridcolumn.ColumnEdit = repositoryCheckBox2;
        gridcolumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
        gridBand1.Columns.Add(gridcolumn);
        GridView1.Columns.Add(gridcolumn);

        // Spalte zu AttachmentCount.
        gridcolumn = AppRoutines.GetDefaultColumn("AttachmentCount", "Anhänge", false, 20, false);
        // RowIndex 1 places the attachment column in the second row of the band's row layout.
        gridcolumn.RowIndex = 1;
        RepositoryItemCheckEdit repositoryCheckBox3 = grdRecords.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
        repositoryCheckBox3.Name = "rep_AttachmentCount";

        // ExtendCheckEditAttachments is used here instead of AppRoutines.ExtendCheckEdit, because
        // the query delivers AttachmentCount as 0 or 1.
        ExtendCheckEditAttachments(repositoryCheckBox3);
        repositoryCheckBox3.PictureChecked = (System.Drawing.Image)SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 118);
        repositoryCheckBox3.PictureUnchecked = (System.Drawing.Image)SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
        repositoryCheckBox3.AllowGrayed = false;
        repositoryCheckBox3.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;

        gridcolumn.ColumnEdit = repositoryCheckBox3;
        gridcolumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
        gridBand1.Columns.Add(gridcolumn);
        GridView1.Columns.Add(gridcolumn);

        // The band is attached to the view only after all of its columns have been added.
        GridView1.Bands.AddRange(new GridBand[] { this.gridBand1 });

        // Gespeichertes Layout laden - wird nur gezogen wenn die Einstellungsvariable ReloadGridLayoutAutomatically=True gesetzt ist!
        if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
          AppRoutines.ReloadGridLayout(grdRecords, mclsAppSettings.UserId);
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
      }
    }

    // Extened the repository item.
    private void ExtendCheckEditAttachments(RepositoryItemCheckEdit edit)
    {
      // Values into database fileds
      edit.ValueUnchecked = 0;
      // These values match the query's CASE expression. A record with 3 attachments gets COUNT 3,
      // which becomes 1 and shows the checked picture, while a record with none gets 0.
      edit.ValueChecked = 1;
    }

    #endregion

    #region Windows Form Designer generated code
    // Required for Windows Form Designer support
    private void InitializeComponent()
    {
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrivacy_Relations_Searching));
      this.pnlSelection = new System.Windows.Forms.Panel();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
      this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
      this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
      this.grdRecords = new DevExpress.XtraGrid.GridControl();
      this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
      this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
      this.pnlSelection.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlSelection
      // 
      this.pnlSelection.Controls.Add(this.btnCancel);
      this.pnlSelection.Controls.Add(this.labelControl1);
      this.pnlSelection.Controls.Add(this.btnCheck);
      this.pnlSelection.Controls.Add(this.txtSuchfeld);
      this.pnlSelection.Controls.Add(this.btnSearch);
      this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlSelection.Location = new System.Drawing.Point(0, 233);
      this.pnlSelection.Name = "pnlSelection";
      this.pnlSelection.Size = new System.Drawing.Size(401, 74);
      this.pnlSelection.TabIndex = 0;
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(43, 5);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(25, 25);
      toolTipTitleItem1.Text = "Abbrechen";
      superToolTip1.Items.Add(toolTipTitleItem1);
      this.btnCancel.SuperTip = superToolTip1;
      this.btnCancel.TabIndex = 15;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // labelControl1
      // 
      this.labelControl1.Appearance.Options.UseFont = true;
      this.labelControl1.Location = new System.Drawing.Point(15, 31);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(62, 14);
      this.labelControl1.TabIndex = 20;
      this.labelControl1.Text = "Suchbegriff";
      // 
      // btnCheck
      // 
      this.btnCheck.Location = new System.Drawing.Point(12, 5);
      this.btnCheck.Name = "btnCheck";
      this.btnCheck.Size = new System.Drawing.Size(25, 25);
      toolTipTitleItem2.Text = "Übernehmen";
      superToolTip2.Items.Add(toolTipTitleItem2);
      this.btnCheck.SuperTip = superToolTip2;
      this.btnCheck.TabIndex = 14;
      this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
      // 
      // txtSuchfeld
      // 
      this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtSuchfeld.DataField = "";
      this.txtSuchfeld.Location = new System.Drawing.Point(12, 48);
      this.txtSuchfeld.MaxLength = 0;
      this.txtSuchfeld.Name = "txtSuchfeld";
      this.txtSuchfeld.Properties.Appearance.Options.UseFont = true;
      this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
      this.txtSuchfeld.Size = new System.Drawing.Size(274, 21);
      this.txtSuchfeld.TabIndex = 1;
      this.txtSuchfeld.TypeCode = 0;
      this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
      // 
      // btnSearch
      // 
      this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSearch.Location = new System.Drawing.Point(346, 11);
      this.btnSearch.Name = "btnSearch";
      this.btnSearch.Size = new System.Drawing.Size(43, 56);
      toolTipTitleItem3.Text = "Suchen";
      superToolTip3.Items.Add(toolTipTitleItem3);
      this.btnSearch.SuperTip = superToolTip3;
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
      this.grdRecords.Size = new System.Drawing.Size(401, 232);
      this.grdRecords.TabIndex = 8;
      this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
      this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
      this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdRecords_KeyDown);
      // 
      // GridView1
      // 
      this.GridView1.ActiveFilterEnabled = false;
      this.GridView1.GridControl = this.grdRecords;
      this.GridView1.Name = "GridView1";
      this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
      this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
      this.GridView1.OptionsView.ShowBands = false;
      this.GridView1.OptionsView.ShowGroupPanel = false;
      this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
      this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
      // 
      // gridBand1
      // 
      this.gridBand1.Caption = "Mitarbeiter";
      this.gridBand1.Name = "gridBand1";
      this.gridBand1.OptionsBand.ShowCaption = false;
      this.gridBand1.Width = 548;
      // 
      // frmPrivacy_Relations_Searching
      // 
      this.AcceptButton = this.btnSearch;
      this.ClientSize = new System.Drawing.Size(401, 307);
      this.Controls.Add(this.grdRecords);
      this.Controls.Add(this.pnlSelection);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.Name = "frmPrivacy_Relations_Searching";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Tag = "LoadDevExSpellChecker=False";
      this.Text = "Suchen";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrivacy_Relations_Searching_FormClosing);
      this.Load += new System.EventHandler(this.frmPrivacy_Relations_Searching_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPrivacy_Relations_Searching_KeyDown);
      this.pnlSelection.ResumeLayout(false);
      this.pnlSelection.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    #region Controls
    private DevExpress.XtraEditors.SimpleButton btnSearch;
    private System.Windows.Forms.Panel pnlSelection;
    private DevExpress.XtraGrid.GridControl grdRecords;
    private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
    private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
    private DevExpress.XtraEditors.SimpleButton btnCheck;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;

    #endregion

    #region User code

    private void frmPrivacy_Relations_Searching_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // Stores the current view type in tblApplication. Load reads it back through
      // ReadTblApplication to restore the same view the next time.
      mclsAppSettings.StoreGridViewTypeTblApplication(grdRecords);
    }

    private void frmPrivacy_Relations_Searching_Load(object sender, System.EventArgs e)
    {
      try
      {
        // SetupGrid runs before any search, so the columns exist when the result table is bound.
        SetupGrid();

        // The table must exist before btnSearch is clicked below, because btnSearch_Click calls
        // Clear on it first.
        mdtblRecords = new DataTable("tblPrivacy_Relations");
        ZallaFen.SDGridHelper.SetFont(grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);

        // msDefaultValue is copied into the search box only here, so the caller must set it after
        // construction and before the form loads.
        this.txtSuchfeld.Text = msDefaultValue;
        this.txtSuchfeld.Focus();

        // With boStartSearch the search runs on the prefilled text. An empty text gives '%%'
        // patterns, which match every row of the company in which at least one searched column is
        // not null.
        if (this.boStartSearch)
          this.btnSearch.PerformClick();
        else
          this.txtSuchfeld.Focus();

        //' Gespeichertes Typenlayout aus tblApplication lesen und die entsprechenden Option setzen.
        string sLayoutType = mclsAppSettings.ReadTblApplication(SDGridHelper.GetDefaultRegistryValue(grdRecords, mclsAppSettings.UserId));
        // The view is switched and the MouseUp handler attached only when a layout type was
        // stored; otherwise the designer's banded view stays.
        if (!string.IsNullOrEmpty(sLayoutType))
        {
          SDGridHelper.ChangeViewType(grdRecords, sLayoutType, SDGridHelper.GetDefaultGridLayoutPath(grdRecords, AppSettings.AppPath, mclsAppSettings.UserId, sLayoutType));
          grdRecords.MouseUp += new System.Windows.Forms.MouseEventHandler(mclsAppSettings.grd_MouseUp);
        }

        mclsAppSettings.IndivAfterOpen(this, true);
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
      }
    }

    private void btnSearch_Click(object sender, System.EventArgs e)
    {
      try
      {
        System.Data.DataSet dtstResult = new System.Data.DataSet();

        // Clear empties the previous table, which is then replaced by the freshly filled table
        // rather than refilled.
        mdtblRecords.Clear();

        // Datenbankabhängige Abfragethemen setzen
        string strSelectAttach = "";
        // Only the attachment subquery differs between databases: in how IdAuto is turned into
        // text for comparison with SourceId, and for Firebird and ODBC in casting the result to an
        // integer. A database type not listed leaves strSelectAttach empty, so the result then has
        // no AttachmentCount column.
        switch (mclsAppSettings.DatabaseType)
        {
          case DataHandler.SupportedDatabases.MSAccess:
            strSelectAttach =
                    ",IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments" +
                    " WHERE SourceTable='tblPrivacy_Relations' AND SourceField='IdAuto' AND SourceId=CStr(P.IdAuto))=0,0,1) AS AttachmentCount";

            break;
          case DataHandler.SupportedDatabases.MSSql:
            strSelectAttach =
                    ",CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments" +
                    " WHERE SourceTable='tblPrivacy_Relations' AND SourceField='IdAuto' AND SourceId=CONVERT(varchar,P.IdAuto))=0 THEN 0 ELSE 1 END AS AttachmentCount";

            break;
          case DataHandler.SupportedDatabases.MySql:
            strSelectAttach =
                    ",CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments" +
                    " WHERE SourceTable='tblPrivacy_Relations' AND SourceField='IdAuto' AND SourceId=CAST(P.IdAuto AS char))=0 THEN 0 ELSE 1 END AS AttachmentCount";

            break;
          case DataHandler.SupportedDatabases.Firebird:
          case DataHandler.SupportedDatabases.ODBC:
            strSelectAttach =
                    ",CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments" +
                    " WHERE SourceTable='tblPrivacy_Relations' AND SourceField='IdAuto' AND SourceId=CAST(P.IdAuto AS char))=0 THEN 0 ELSE 1 END AS signed integer) AS AttachmentCount";

            break;
        }
        // ContractType is the Lettering of the tblConstants row in group PRIVCONTRACT whose Nr
        // equals TypeOfContract. The left outer join keeps relations without a matching address,
        // with null company names.
        string sSelect =
                "SELECT P.IdAuto, P.ID, P.IdCompany, P.StartDate, P.DescriptionLine1, P.DescriptionLine2, P.IdAdress, A.CompanyName1, A.CompanyName2, P.TypeOfContract, P.HasSensibleDatas, P.Version, P.IsTransmittedOutsideEU," +
                " (SELECT Lettering FROM tblConstants AS C WHERE C.Grouping = 'PRIVCONTRACT' AND Nr = P.TypeOfContract) AS ContractType " + strSelectAttach +
                " FROM tblPrivacy_Relations AS P" +
                " LEFT OUTER JOIN tblAdress as A ON A.ID = P.IdAdress";

        string sWhere = "";

        // The search text passes through EscapeLikeValue before being placed inside the LIKE
        // patterns below.
        string sSearch = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

        // The five LIKE tests share one pair of parentheses, so the company filter added below
        // applies to all of them. For example, text Mai and company 5 give WHERE (DescriptionLine1
        // LIKE '%Mai%' OR ... OR Version LIKE '%Mai%') AND P.IdCompany=5.
        sWhere = string.Format(" WHERE (DescriptionLine1 LIKE '%{0}%'", sSearch);
        sWhere += string.Format(" OR DescriptionLine2 LIKE '%{0}%'", sSearch);
        sWhere += string.Format(" OR CompanyName1 LIKE '%{0}%'", sSearch);
        sWhere += string.Format(" OR CompanyName2 LIKE '%{0}%'", sSearch);
        sWhere += string.Format(" OR Version LIKE '%{0}%')", sSearch);

        // Firma
        sWhere += " AND P.IdCompany=" + mclsAppSettings.IdCompany.ToString();

        // Fill writes the result into the new DataSet as Tables[0], which then becomes
        // mdtblRecords.
        DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSelect + sWhere).Fill(dtstResult);
        mdtblRecords = dtstResult.Tables[0];

        this.grdRecords.Visible = false;
        this.grdRecords.DataSource = this.mdtblRecords;
        this.grdRecords.Visible = true;
        AppRoutines.CheckAttachmentDBType(grdRecords);

        // When rows were found, focus moves to the grid so that Enter picks a record right away;
        // otherwise it returns to the search box for a new term.
        if (this.mdtblRecords.Rows.Count > 0)
          this.grdRecords.Focus();
        else
          this.txtSuchfeld.Focus();
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
      }
    }

    private void txtSuchfeld_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // Enter (character 13) in the search box runs the search. Handled stops the key from being
      // processed further.
      if (e.KeyChar == 13)
      {
        this.btnSearch.PerformClick();
        e.Handled = true;
      }
    }

    private void grdRecords_DoubleClick(object sender, System.EventArgs e)
    {
      RecordSelected();
    }

    private void grdRecords_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Enter in the grid selects the focused record, just like a double-click or btnCheck.
      if (e.KeyValue == 13)
      {
        RecordSelected();
        e.Handled = true;
      }
    }

    /// <summary>
    /// KeyPreview is set, so the form sees these keys before the focused control. Key value 27
    /// closes the dialog from anywhere, and Ctrl+F opens the grid's own filter search.
    /// </summary>
    private void frmPrivacy_Relations_Searching_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      //' Fenster schließen
      if (e.KeyValue == 27)
      {
        this.Close();
        e.Handled = true;
      }
      //' Eigene Suchfunktion im grdRecords aufrufen.
      if (e.Control && e.KeyCode == Keys.F)
      {
        ZallaFen.SDGridHelper.FilterSearch(grdRecords);
        e.Handled = true;
      }
    }

    private void btnCheck_Click(object sender, System.EventArgs e)
    {
      RecordSelected();
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    #endregion

    #region Grid events

    /// <summary>
    /// Only user-area and column-header menus are replaced by the standard context menu at the
    /// click point; the handler leaves other menu types untouched.
    /// </summary>
    private void GridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
    {
      try
      {
        // ShowGridMenu: For popup menu inside gridview (begin)
        if (e.MenuType == GridMenuType.User || e.MenuType == GridMenuType.Column)
        {
          mclsAppSettings.SetMenuSource(grdRecords);
          mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, true).Show(grdRecords, e.HitInfo.HitPoint);
        }
        // ShowGridMenu: For popup menu inside gridview (end)
      }
      catch (Exception EX)
      {
        mclsAppSettings.ExHandler.ShowException(EX);
      }
    }

    private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
    {
      GridView view = sender as GridView;
      GridGroupRowInfo info = e.Info as GridGroupRowInfo;
      string sCaptionColumn = info.Column.Caption;
      if (string.IsNullOrEmpty(sCaptionColumn))
        sCaptionColumn = info.Column.ToString();

      // The group text is the column caption (or the column's ToString when the caption is empty),
      // the group value and the number of child rows, e.g. "Vertragsart: X (Anzahl = 3)".
      info.GroupText = sCaptionColumn + ": " + DataHandler.CString(info.EditValue) + " (Anzahl = " + view.GetChildRowCount(e.RowHandle).ToString() + ")";
    }

    #endregion
  }
}
