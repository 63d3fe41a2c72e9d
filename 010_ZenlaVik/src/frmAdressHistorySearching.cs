/*
 * Searches address history records (activities) in tblAdress_History and hands back the ID of the
 * row the user picks. On load it builds the grid columns and restores a saved grid layout and view
 * type if one is found. If asked to, it also runs a search straight away with the preset search
 * text. Each search builds a database-specific SQL statement that joins seven fields into one text
 * expression, matches it against the escaped user text, and binds the grid to the newly filled
 * DataTable. Picking a row by double click, Enter or the accept button stores its ID and closes
 * the form, after which the caller reads SelectedID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Data;
using ZallaFen;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenlaVik
{
    /// <summary>
    /// The caller constructs it with the shared AppSettings and may set msSearchValue before the
    /// form loads. After the form closes, the caller reads SelectedID.
    /// </summary>
    public class frmAdressHistorySearching : DevExpress.XtraEditors.XtraForm
    {
        private AppSettings mclsAppSettings;
        private DataTable mdtblRecords;
        /// <summary>
        /// Stays empty unless RecordSelected runs on a bound grid, so closing by Esc, the cancel
        /// button or the window frame leaves SelectedID as "".
        /// </summary>
        private string msSelectedID = "";
        /// <summary>
        /// Public so the caller can preset it before the form loads; Load copies it into the search
        /// box, and that is its only use.
        /// </summary>
        public string msSearchValue = "";
        /// <summary>
        /// When true, Load runs SearchActivity immediately with the preset text; otherwise the
        /// search box only receives focus.
        /// </summary>
        private bool boStartSearch;
        private ZallaFen.SDCustomFormatter SDFormatter;
        private string msIdAdress = "";

        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.Panel pnlSelection;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
        private DevExpress.XtraEditors.LabelControl lblSuchfeld;
        private System.ComponentModel.IContainer components = null;

        public frmAdressHistorySearching(AppSettings clsX, bool StartSearch)
        {
            mclsAppSettings = clsX;
            // SetFormValues runs before the designer controls exist and SetupForm runs after them,
            // so only the second call can reach the controls.
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            this.SDFormatter = new ZallaFen.SDCustomFormatter();

            this.Icon = AlneZo.GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 51));

            this.boStartSearch = StartSearch;
        }
        
        /// <summary>
        /// Read-only for the caller; holds the ID cell text of the row that was focused when a
        /// selection was made.
        /// </summary>
        public string SelectedID
        { get { return msSelectedID; } }

        public string IdAdress
        {
            get
            {
                return msIdAdress;
            }
            set
            {
                msIdAdress = value;
            }
        }
        
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }
       
        private void frmAdressHistorySearching_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the grid's current view type on closing; Load later looks up a stored view
            // type for this grid and applies it if one is found.
            mclsAppSettings.StoreGridViewTypeTblApplication(this.grdRecords);
        }

        protected override void Dispose(Boolean disposing)
        {
            // Form values are written back before the components are disposed, while the controls
            // still exist.
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Gridview vorbereiten
        private void SetupGrid()
        {
            // Band columns, view columns and repository items are cleared first, so the columns
            // are always rebuilt from an empty grid and added to the single band in display order.
            try
            {
                // Setup Columns
                this.gridBand1.Columns.Clear();
                this.GridView1.Columns.Clear();
                this.grdRecords.RepositoryItems.Clear();

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridCol;

                #region "Columns gecachte Felder"
			    gridCol = AppRoutines.GetDefaultColumn("ID", "ID", false, 40, false);
                gridCol.AppearanceCell.Options.UseTextOptions = true;
                gridCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                SDGridHelper.AddGridColumn(this.GridView1, gridBand1, gridCol);

                // DateOfReport is bound twice, once with a date format and once with HH:mm, so the
                // start date and start time appear as separate columns; DateOfReportEnd is handled
                // the same way below.
                gridCol = AppRoutines.GetDefaultColumn("DateOfReport", "Beginn", true, 70, false);
                gridCol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                gridCol.DisplayFormat.FormatString = "dd.MM.yyyy";
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridCol);


                gridCol = AppRoutines.GetDefaultColumn("DateOfReport", "Beginn Zeit", true, 70, false);
                gridCol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                gridCol.DisplayFormat.FormatString = "HH:mm";
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridCol);


                gridCol = AppRoutines.GetDefaultColumn("DateOfReportEnd", "Ende", true, 70, false);
                gridCol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                gridCol.DisplayFormat.FormatString = "dd.MM.yyyy";
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridCol);


                gridCol = AppRoutines.GetDefaultColumn("DateOfReportEnd", "Ende Zeit", true, 70, false);
                gridCol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                gridCol.DisplayFormat.FormatString = "HH:mm";
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridCol);

                // IdHistoryType carries the raw number from the table, while HistoryType carries
                // the label that the subquery in SearchActivity looks up.
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdHistoryType", "Aktivitätstyp", false, 30, true));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("HistoryType", "Aktivitätstyp", true, 70, true));

                SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 150, true));
                SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("ReportPlain", "Bericht", true, 160, false));
                SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("Report", "Bericht unformatiert", false, 160, false));

                #endregion

                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    // Example: for user id 7 the path becomes
                    // AppPath\Layout\grdRecords_frmAdressHistorySearching_7.xml, because FindForm
                    // returns this form, whose Name is set in InitializeComponent.
                    string fileName = AppSettings.AppPath + "\\Layout\\" + this.grdRecords.Name + "_" + this.grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.ReloadGridLayout(this.grdRecords, mclsAppSettings.UserId, fileName);
                }


            }
            catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
        }

        // Aktivitäten suchen
        private void SearchActivity()
        {
            try
            {
                // Empties the current table; the adapter result below then replaces it. This is
                // why mdtblRecords must already exist, and Load creates it before the first
                // search.
                mdtblRecords.Clear();

                string sCmd;
                sCmd = "SELECT *,";
                // Adds a HistoryType column through a correlated subquery that reads the
                // tblConstants label of group ADDHISTTYPE whose Nr equals the row's IdHistoryType.
                // Access converts the value with CInt, SQL Server maps NULL to 0 with ISNULL, and
                // every other database type falls to the IFNULL branch.
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                {
                    sCmd = sCmd + " (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='ADDHISTTYPE' AND tblConstants.Nr=CInt(tblAdress_History.IdHistoryType)) AS HistoryType";
                }
                else if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.SQLServer || mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.SQLServerExpress)
                {
                    sCmd = sCmd + " (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='ADDHISTTYPE' AND tblConstants.Nr=ISNULL(tblAdress_History.IdHistoryType, 0)) AS HistoryType";
                }
                else
                {
                    // MySql
                    sCmd = sCmd + " (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='ADDHISTTYPE' AND tblConstants.Nr=IFNULL(tblAdress_History.IdHistoryType, 0)) AS HistoryType";
                }

                sCmd = sCmd + " FROM tblAdress_History ";


                // Find things, the user types in

                string sLike = " WHERE (";

                // The user text is escaped for LIKE before it is combined into the SQL condition.
                String sSearch = TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);
                String sVal = "";

                String sterm = " + ";
                // SQL Server and Access join the parts with " + ". MySQL and MariaDB need the
                // parts as CONCAT arguments, so the separator becomes a comma and the whole list
                // is wrapped further down.
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL || mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MariaDB)
                {
                    // MySql uses CONCAT
                    sterm = ", ";
                }

                // cached fields
                sVal = ZallaFen.SQLSearchHelper.ISNULLCondition("ID", mclsAppSettings.mDatabaseType);
                sVal = sVal + sterm + ZallaFen.SQLSearchHelper.ISNULLCondition("IdAdress", mclsAppSettings.mDatabaseType);
                
                // Date and document reference fields must be turned into text before they can be
                // concatenated, and each database needs its own conversion. SQL Server style 104
                // and MySQL '%d.%m.%Y' both produce day.month.year text, so a term typed in that
                // form can match.
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                {
                    sVal = sVal + sterm + ZallaFen.SQLSearchHelper.ISNULLCondition("CStr(DateOfReport)", mclsAppSettings.mDatabaseType);
                    sVal = sVal + sterm + ZallaFen.SQLSearchHelper.ISNULLCondition("CStr(DateOfReportEnd)", mclsAppSettings.mDatabaseType);
                    sVal = sVal + sterm + ZallaFen.SQLSearchHelper.ISNULLCondition("CStr(ReferToIdDoc)", mclsAppSettings.mDatabaseType);
                }
                else if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.SQLServer || mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.SQLServerExpress)
                {
                    // SQLSever muss die Datumsfelder konvertieren ( 104 => Datum im europäischen Format 'dd.mm.yyyy' )
                    sVal = sVal + sterm + ZallaFen.SQLSearchHelper.ISNULLCondition("CONVERT(nvarchar, DateOfReport, 104)", mclsAppSettings.mDatabaseType);
                    sVal = sVal + sterm + ZallaFen.SQLSearchHelper.ISNULLCondition("CONVERT(nvarchar, DateOfReportEnd, 104)", mclsAppSettings.mDatabaseType);
                    sVal = sVal + sterm + ZallaFen.SQLSearchHelper.ISNULLCondition("CONVERT(varchar(20), ReferToIdDoc)", mclsAppSettings.mDatabaseType);
                }
                else
                {
                    // MySql
                    sVal = sVal + sterm + ZallaFen.SQLSearchHelper.ISNULLCondition("CAST(DATE_FORMAT(DateOfReport, '%d.%m.%Y') as char)", mclsAppSettings.mDatabaseType);
                    sVal = sVal + sterm + ZallaFen.SQLSearchHelper.ISNULLCondition("CAST(DATE_FORMAT(DateOfReportEnd, '%d.%m.%Y') as char)", mclsAppSettings.mDatabaseType);
                    sVal = sVal + sterm + ZallaFen.SQLSearchHelper.ISNULLCondition("CAST(ReferToIdDoc as char)", mclsAppSettings.mDatabaseType);
                }

                // Uncached fields
                sVal = sVal + sterm + ZallaFen.SQLSearchHelper.ISNULLCondition("Subject", mclsAppSettings.mDatabaseType);
                sVal = sVal + sterm + ZallaFen.SQLSearchHelper.ISNULLCondition("Report", mclsAppSettings.mDatabaseType);

                // MySql requires CONCAT
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL || mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MariaDB)
                {
                    // Example: with seven parts a to g joined by ", ", sVal becomes CONCAT(a, b,
                    // c, d, e, f, g); on SQL Server it stays a + b + c + d + e + f + g.
                    sVal = "CONCAT(" + sVal + ")";
                }

                // ANDCondition combines the escaped search text with the concatenated field
                // expression, and the parenthesis added below closes the WHERE ( clause.
                sLike = sLike + ZallaFen.SQLSearchHelper.ANDCondition(sSearch, sVal);


                sLike = sLike + ")";

                string sOrder = "";
                sOrder = " ORDER BY ID ASC";

                DataSet oDataSet = new System.Data.DataSet();
                System.Data.IDataAdapter oAdapter = ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sCmd + sLike + sOrder);
                // Runs the complete SELECT ... WHERE ... ORDER BY ID ASC statement; the first
                // table of the DataSet becomes the new record source.
                oAdapter.Fill(oDataSet);

                mdtblRecords = oDataSet.Tables[0];
                // For MySQL connections the table passes through Transform_MySqlTable before it is
                // bound to the grid.
                if (mclsAppSettings.ConnectionType == ZallaFen.DBConnection.SDDBConnection.DBConnectionType.MySqlConnection)
                {
                    mdtblRecords = SDTableHelper.Transform_MySqlTable(mdtblRecords);
                }
                
                this.grdRecords.Visible = false;
                this.grdRecords.DataSource = mdtblRecords;
                this.grdRecords.Visible = true;

                // Nr. wird der Title zugeordnet
                String sTitle = "Aktivität suchen - Anzahl Treffer: " + mdtblRecords.Rows.Count.ToString();
                // Example: three hits give the caption "Aktivität suchen - Anzahl Treffer: 3".
                this.Text = sTitle;

                // With hits, focus moves to the grid on the first row, so Enter or a double click
                // selects at once; with no hits, focus returns to the search box for a new term.
                if (mdtblRecords.Rows.Count > 0)
                {
                    this.grdRecords.Focus();
                    GridView1.SelectRow(0);
                }
                else
                {
                    txtSuchfeld.Focus();
                }
            }
            catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
        }


        // Zeile selektieren
        private void RecordSelected()
        {
            try
            {
                // Before any search the grid has no data source, so Enter, double click or the
                // accept button do nothing and the form stays open.
                if (this.grdRecords.DataSource != null)
                {
                    // The ID is read as text from the focused row, and closing the form ends the
                    // dialog with it stored.
                    msSelectedID = SDGridHelper.GetFocusedRowCellValue(grdRecords, "ID");
                    this.Close();
                }
            }
            catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlSelection = new System.Windows.Forms.Panel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblSuchfeld = new DevExpress.XtraEditors.LabelControl();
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
            this.pnlSelection.Controls.Add(this.lblSuchfeld);
            this.pnlSelection.Controls.Add(this.btnCheck);
            this.pnlSelection.Controls.Add(this.txtSuchfeld);
            this.pnlSelection.Controls.Add(this.btnSearch);
            this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSelection.Location = new System.Drawing.Point(0, 288);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size(433, 78);
            this.pnlSelection.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(44, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(25, 25);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblSuchfeld
            // 
            this.lblSuchfeld.Appearance.Options.UseFont = true;
            this.lblSuchfeld.Location = new System.Drawing.Point(14, 36);
            this.lblSuchfeld.Name = "lblSuchfeld";
            this.lblSuchfeld.Size = new System.Drawing.Size(55, 13);
            this.lblSuchfeld.TabIndex = 9;
            this.lblSuchfeld.Text = "Suchbegriff";
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCheck.Location = new System.Drawing.Point(12, 6);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(25, 25);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 9;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // txtSuchfeld
            // 
            this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point(12, 53);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(237, 20);
            this.txtSuchfeld.TabIndex = 1;
            this.txtSuchfeld.TypeCode = 0;
            this.txtSuchfeld.UseParentFont = true;
            this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(382, 18);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(45, 55);
            toolTipTitleItem3.Text = "Suchen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnSearch.SuperTip = superToolTip3;
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(0, 0);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(433, 284);
            this.grdRecords.TabIndex = 8;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdRecords_KeyDown);
            // 
            // GridView1
            // 
            this.GridView1.Appearance.Row.Options.UseFont = true;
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
            this.gridBand1.Caption = "Adressen";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // frmAdressHistorySearching
            // 
            this.ClientSize = new System.Drawing.Size(433, 366);
            this.Controls.Add(this.grdRecords);
            this.Controls.Add(this.pnlSelection);
            this.KeyPreview = true;
            this.Name = "frmAdressHistorySearching";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Aktivität suchen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAdressHistorySearching_FormClosing);
            this.Load += new System.EventHandler(this.frmAdressSearching_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAdressSearching_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAdressSearching_KeyDown);
            this.pnlSelection.ResumeLayout(false);
            this.pnlSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private void frmAdressSearching_Load(object sender, EventArgs e)
        {
            try
            {
                // Order matters here. The columns must exist before data is bound, and the table
                // must be created before SearchActivity, whose first step clears it.
                SetupGrid();
                mdtblRecords = new DataTable("tblAdress_History");
                txtSuchfeld.Text = msSearchValue;
                if (boStartSearch)
                {
                    SearchActivity();
                }
                else
                {
                    this.txtSuchfeld.Focus();
                }

                // Looks up a stored view type for this grid and user. If one exists, the grid
                // switches to it using the matching layout path and gets the shared mouse-up
                // handler.
                string sValue = mclsAppSettings.ReadTblApplication(SDGridHelper.GetDefaultRegistryValue(this.grdRecords, mclsAppSettings.UserId));
                if (!string.IsNullOrEmpty(sValue))
                {
                    SDGridHelper.ChangeViewType(this.grdRecords, sValue, SDGridHelper.GetDefaultGridLayoutPath(this.grdRecords, AppSettings.AppPath, mclsAppSettings.UserId, sValue));
                    this.grdRecords.MouseUp += new System.Windows.Forms.MouseEventHandler(mclsAppSettings.grd_MouseUp);
                }

                // Called last so that it sees the form with its grid, search text and results
                // already prepared.
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchActivity();
        }

        private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the search box starts a search; setting Handled keeps the key character
            // from being processed further.
            if (e.KeyChar == 13) // ENTER
            {
                SearchActivity();
                e.Handled = true;
            }
        }

        private void grdRecords_DoubleClick(object sender, EventArgs e)
        {
            RecordSelected();
        }

        private void grdRecords_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter inside the grid accepts the focused row, the same as a double click or the
            // accept button.
            if (e.KeyValue == 13) // RETURN
            {
                RecordSelected();
                e.Handled = true;
            }
        }


        private void frmAdressSearching_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this handler receives keys from every control first. Esc (27)
            // closes the form without a selection, and Ctrl+F opens the grid's filter search.
            if (e.KeyValue == 27)
            {
                this.Close();
                e.Handled = true;
            }
            if (e.Control && e.KeyCode == Keys.F)
            {
                ZallaFen.SDGridHelper.FilterSearch(this.grdRecords);
                e.Handled = true;
            }
        }

        private void frmAdressSearching_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 opens the help topic for the activity search and marks the request handled.
            AppRoutines.DisplayHelp(this, "stamm_aktivitaet.htm#suchen");
            hlpevent.Handled = true;
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            RecordSelected();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void GridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            try
            {
                // Only user and column menus are replaced by the standard grid context menu.
                // SetMenuSource is called before Show so that the menu's commands act on this
                // grid.
                if (e.MenuType == GridMenuType.User || e.MenuType == GridMenuType.Column)
                {
                    // Bearbeiten-Kontextmenu
                    DevExpress.XtraBars.PopupMenu contextMenue = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, true);
                    mclsAppSettings.SetMenuSource(this.grdRecords);
                    contextMenue.Show(this.grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
        }

        private void GridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            // Example: a group on Betreff with value "Meeting" and four child rows reads "Betreff:
            // Meeting (Anzahl = 4)". A column without a caption uses its ToString text instead.
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;
            string sColumnCaption = info.Column.Caption;
            if (info.Column.Caption == string.Empty)
            {
                sColumnCaption = info.Column.ToString();
            }
            info.GroupText = sColumnCaption + ": " + DataHandler.CString(info.EditValue) + " (Anzahl = " + view.GetChildRowCount(e.RowHandle).ToString() + ")";
        }
    }
}
