/*
 * Shows a filterable grid of address records and returns the ID of the row the user picks. The
 * caller fills mdtblRecords, and may set msSearchValue and msParamDefaultItem2, before the form
 * loads, because Load and SetCurrentFocus read them. Load builds the columns, applies these
 * presets and either runs a search at once or waits in the search box. SearchAdress turns the
 * search text, search mode and address type into a filter expression, binds the matching rows to
 * the grid and puts the hit count in the caption. RecordSelected stores the focused row's ID and
 * sets mbOkClicked before closing, and the caller reads both afterwards.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using ZallaFen;
using static ZallaFen.ExHandler;

namespace IxneVex
{
    public partial class frmAdressSearchingTime : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Supplies button images, ini values, the database type, the application path, the grid
        /// context menu and the exception handler, and is used by almost every method here.
        /// </summary>
        AppSettings mclsAppSettings;
        /// <summary>
        /// contains the values from the Adress table
        /// </summary>
        public System.Data.DataTable mdtblRecords;

        /// <summary>
        /// if true the search starts when the dialog is first shown.
        /// </summary>
        private bool boStartSearch;

        /// <summary>
        /// Load compares this with "IsSupplier" and "IsClient" to preselect address type index 2 or
        /// 1; any other value keeps the designer default 0 ("Alle").
        /// </summary>
        public string msParamDefaultItem2 = "";

        #region membervariablen

        /// <summary>
        /// Becomes true only in RecordSelected, right before Close; Escape and the cancel button
        /// close the form without setting it, so the caller can tell a choice from a cancel.
        /// </summary>
        public bool mbOkClicked;

        /// <summary>
        /// die ausgewaehlte ID im Grid
        /// </summary>
        string msSelectedID = "";

        /// <summary>
        /// Copied into the search box on Load, before any automatic search, so with StartSearch
        /// true the first filter uses this text.
        /// </summary>
        public string msSearchValue = "";

        #endregion //membervariablen

        #region Constructors

        /// <summary>
        /// clsX must provide at least three images in AppImages and one in AppImagesBig, because
        /// fixed indexes are read here.
        /// </summary>
        public frmAdressSearchingTime(AppSettings clsX, bool StartSearch)
        {
            // Must run first, since the buttons that get images below are created inside it.
            InitializeComponent();

            mclsAppSettings = clsX;
            boStartSearch = StartSearch;

            btnCancel.Image = (System.Drawing.Image)clsX.AppImages.Images[2];
            btnCheck.Image = (System.Drawing.Image)clsX.AppImages.Images[1];
            btnSearch.Image = (System.Drawing.Image)clsX.AppImagesBig.Images[0];
        }

        #endregion //Constructors

        #region properties

        /// <summary>
        /// Stays "" when the form closed without a choice, or when the focused row's ID was empty.
        /// </summary>
        public string SelectedID
        {
            get
            {
                return msSelectedID;
            }
        }

        #endregion //properties

        #region eventhandler

        /// <summary>
        /// Any exception in setup or in the first search is shown through the exception handler,
        /// and the form still opens.
        /// </summary>
        private void frmAdressSearching_Load(object sender, EventArgs e)
        {
            try
            {
                // Columns are built before any search, so they exist when SearchAdress binds a
                // data source.
                this.SetupGrid();

                if (msParamDefaultItem2 == "IsSupplier")
                {
                    radioGroupAdresstyp.SelectedIndex = 2;
                }
                else if (msParamDefaultItem2 == "IsClient")
                {
                    radioGroupAdresstyp.SelectedIndex = 1;
                }

                // Set before the search below, so SearchAdress filters by the preset text.
                txtSuchfeld.Text = msSearchValue;

                // Without StartSearch no data source is bound yet, and the grid stays empty until
                // the user searches.
                if (boStartSearch)
                {
                    SearchAdress();
                }
                else
                {
                    this.txtSuchfeld.Focus();
                }

                // Runs after the branch above and decides the final active control, so it
                // overrides the earlier Focus call.
                SetCurrentFocus();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Tests the row count of the full unfiltered mdtblRecords, not the filtered grid result;
        /// mdtblRecords must therefore be assigned before this runs.
        /// </summary>
        private void SetCurrentFocus()
        {
            if (this.mdtblRecords.Rows.Count > 0
                && !string.IsNullOrEmpty(this.txtSuchfeld.Text))
            {
                this.ActiveControl = this.grdRecords;
                // Handle 0 is the first row in the view's current sort order, so Enter or the
                // check button can pick it straight away.
                this.GridView1.FocusedRowHandle = 0;
            }
            else
            {
                this.ActiveControl = this.txtSuchfeld;
            }
        }

        /// <summary>
        /// Builds 18 columns in gridBand1: ID, Matchcode, both company names, street, ZIP, city,
        /// two phones, cell phone and email are visible, while five free text fields, the
        /// accounting ID and the last change date start hidden. Each column goes both into the band
        /// and into the view's Columns collection.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                // Clearing first keeps a repeated call from adding every column twice.
                this.gridBand1.Columns.Clear();
                this.GridView1.Columns.Clear();

                // Only the ID column has centered cell text; all columns are read-only and
                // sortable.
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                gridColumn1.AppearanceCell.Options.UseTextOptions = true;
                gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridColumn1.Caption = "ID";
                gridColumn1.FieldName = "ID";
                gridColumn1.Name = "GridColumnId";
                gridColumn1.OptionsColumn.AllowEdit = false;
                gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                gridColumn1.OptionsColumn.ReadOnly = true;
                gridColumn1.Visible = true;
                gridColumn1.Width = 60;

                this.gridBand1.Columns.Add(gridColumn1);

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                gridColumn2.Caption = "Suchbegriff";
                gridColumn2.FieldName = "Matchcode";
                gridColumn2.Name = "GridColumnMatchcode";
                gridColumn2.OptionsColumn.AllowEdit = false;
                gridColumn2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                gridColumn2.OptionsColumn.ReadOnly = true;
                gridColumn2.Visible = true;
                gridColumn2.Width = 100;

                this.gridBand1.Columns.Add(gridColumn2);

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                gridColumn3.Caption = "Firmenname";
                gridColumn3.FieldName = "CompanyName1";
                gridColumn3.Name = "GridColumnName1";
                gridColumn3.OptionsColumn.AllowEdit = false;
                gridColumn3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                gridColumn3.OptionsColumn.ReadOnly = true;
                gridColumn3.Visible = true;
                gridColumn3.Width = 180;

                this.gridBand1.Columns.Add(gridColumn3);

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                gridColumn4.Caption = "Firmenname 2";
                gridColumn4.FieldName = "CompanyName2";
                gridColumn4.Name = "GridColumnName2";
                gridColumn4.OptionsColumn.AllowEdit = false;
                gridColumn4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                gridColumn4.OptionsColumn.ReadOnly = true;
                gridColumn4.Visible = true;
                gridColumn4.Width = 100;

                this.gridBand1.Columns.Add(gridColumn4);

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                gridColumn5.Caption = "Strasse";
                gridColumn5.FieldName = "Street";
                gridColumn5.Name = "GridColumnStreet";
                gridColumn5.OptionsColumn.AllowEdit = false;
                gridColumn5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                gridColumn5.OptionsColumn.ReadOnly = true;
                gridColumn5.Visible = true;
                gridColumn5.Width = 70;

                this.gridBand1.Columns.Add(gridColumn5);

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn6 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                gridColumn6.Caption = "PLZ";
                gridColumn6.FieldName = "Zip";
                gridColumn6.Name = "GridColumnZIP";
                gridColumn6.OptionsColumn.AllowEdit = false;
                gridColumn6.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                gridColumn6.OptionsColumn.ReadOnly = true;
                gridColumn6.Visible = true;
                gridColumn6.Width = 60;

                this.gridBand1.Columns.Add(gridColumn6);

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                gridColumn7.Caption = "Ort";
                gridColumn7.FieldName = "City";
                gridColumn7.Name = "GridColumnCity";
                gridColumn7.OptionsColumn.AllowEdit = false;
                gridColumn7.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                gridColumn7.OptionsColumn.ReadOnly = true;
                gridColumn7.Visible = true;
                gridColumn7.Width = 80;

                this.gridBand1.Columns.Add(gridColumn7);

                // The first seven columns go into the view in one batch; the later ones are added
                // one by one right after joining the band.
                this.GridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {gridColumn1,
                gridColumn2, gridColumn3, gridColumn4, gridColumn5, gridColumn6, gridColumn7});

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn8 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                gridColumn8.Caption = "Tel.";
                gridColumn8.FieldName = "Phone";
                gridColumn8.Name = "GridColumnPhone";
                gridColumn8.OptionsColumn.AllowEdit = false;
                gridColumn8.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                gridColumn8.OptionsColumn.ReadOnly = true;
                gridColumn8.Visible = true;
                gridColumn8.Width = 80;

                this.gridBand1.Columns.Add(gridColumn8);

                this.GridView1.Columns.Add(gridColumn8);

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn9 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                gridColumn9.Caption = "Handy";
                gridColumn9.FieldName = "CellPhone";
                gridColumn9.Name = "GridColumnCellPhone";
                gridColumn9.OptionsColumn.AllowEdit = false;
                gridColumn9.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                gridColumn9.OptionsColumn.ReadOnly = true;
                gridColumn9.Visible = true;
                gridColumn9.Width = 80;

                this.gridBand1.Columns.Add(gridColumn9);

                this.GridView1.Columns.Add(gridColumn9);

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn10 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                gridColumn10.Caption = "Tel. 2";
                gridColumn10.FieldName = "Phone2";
                gridColumn10.Name = "GridColumnPhone2";
                gridColumn10.OptionsColumn.AllowEdit = false;
                gridColumn10.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                gridColumn10.OptionsColumn.ReadOnly = true;
                gridColumn10.Visible = true;
                gridColumn10.Width = 80;

                this.gridBand1.Columns.Add(gridColumn10);

                this.GridView1.Columns.Add(gridColumn10);

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn11 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                gridColumn11.Caption = "Email";
                gridColumn11.FieldName = "Email";
                gridColumn11.Name = "GridColumnEmail";
                gridColumn11.OptionsColumn.AllowEdit = false;
                gridColumn11.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                gridColumn11.OptionsColumn.ReadOnly = true;
                gridColumn11.Visible = true;
                gridColumn11.Width = 80;

                this.gridBand1.Columns.Add(gridColumn11);

                this.GridView1.Columns.Add(gridColumn11);

                // i runs from 1 to 5, giving FreeTextField1 to FreeTextField5; each caption is
                // read from the ini key AdressFreeTextField plus i, for example
                // AdressFreeTextField3, with "freies Feld 3" passed as the default.
                for (Int32 i = 1; i < 6; i++)
                {
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                    gridColumn.Caption = this.mclsAppSettings.IniHandler.GetValue("AdressFreeTextField" + i.ToString(), "freies Feld " + i.ToString()).ToString();
                    gridColumn.FieldName = "FreeTextField" + i.ToString();
                    gridColumn.Name = "GridColumnFreeTextField" + i.ToString();
                    gridColumn.OptionsColumn.AllowEdit = false;
                    gridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                    gridColumn.OptionsColumn.ReadOnly = true;
                    gridColumn.Visible = false;
                    gridColumn.Width = 80;

                    this.gridBand1.Columns.Add(gridColumn);

                    this.GridView1.Columns.Add(gridColumn);
                }

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn20 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                gridColumn20.Caption = "ID für FIBU";
                gridColumn20.FieldName = "IdAccounting";
                gridColumn20.Name = "GridColumnIdAccounting";
                gridColumn20.OptionsColumn.AllowEdit = false;
                gridColumn20.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                gridColumn20.OptionsColumn.ReadOnly = true;
                gridColumn20.Visible = false;
                gridColumn20.Width = 80;

                this.gridBand1.Columns.Add(gridColumn20);

                this.GridView1.Columns.Add(gridColumn20);

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn21 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
                gridColumn21.Caption = "letzte Änderung";
                gridColumn21.FieldName = "LastUpdated";
                gridColumn21.Name = "GridColumnLastUpdated";
                gridColumn21.OptionsColumn.AllowEdit = false;
                gridColumn21.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                gridColumn21.OptionsColumn.ReadOnly = true;

                // For MySql the date is shown through SDCustomFormatter with the custom format
                // string "MySqlDate"; every other database type uses a plain DateTime format of
                // day, month and four-digit year.
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySql)
                {
                    gridColumn21.DisplayFormat.Format = new SDCustomFormatter();
                    gridColumn21.DisplayFormat.FormatString = "MySqlDate";
                    gridColumn21.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                }
                else
                {
                    gridColumn21.DisplayFormat.FormatString = "dd.MM.yyyy";
                    gridColumn21.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                }

                gridColumn21.Visible = false;
                gridColumn21.Width = 80;

                gridBand1.Columns.Add(gridColumn21);

                GridView1.Columns.Add(gridColumn21);

                // The band is added to the view only after all 18 columns are attached to it.
                this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[] {
                this.gridBand1});

                // The saved layout is restored last, so it can override the widths and visibility
                // set above. The file is AppPath plus
                // \Layout\grdRecords_frmAdressSearchingTime.xml, since FindForm returns this form.
                if (DataHandler.CBoolean(mclsAppSettings.IniHandler.GetValue("ReloadGridLayoutAutomatically", false)))
                {
                    String sFilename = mclsAppSettings.AppPath + @"\Layout\" + this.grdRecords.Name + "_" + this.grdRecords.FindForm().Name.ToString() + ".xml";

                    AppRoutines.RestoreGridLayout(this.grdRecords, sFilename, false);
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.SearchAdress();
        }

        /// <summary>
        /// Enter (char 13) starts a search, and Handled keeps the key from being processed further
        /// by the text box.
        /// </summary>
        private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                this.SearchAdress();
                e.Handled = true;
            }
        }

        /// <summary>
        /// masks quotes and wildcard characters for use inside a LIKE filter expression
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }

            // Wraps the LIKE wildcards and brackets in brackets so they match literally, and
            // doubles single quotes so they stay inside the quoted literal; for example 50%'x
            // becomes 50[%]''x. Null or empty input returns "", which turns each LIKE term into a
            // bare wildcard.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '[':
                    case ']':
                    case '*':
                    case '%':
                        sb.Append('[').Append(ch).Append(']');
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds a filter such as ((ID LIKE '%ab%') OR (Matchcode LIKE '%ab%') OR (CompanyName1
        /// LIKE '%ab%')) AND IsClient = 1 for quick search, text ab and type Kunden. The outer
        /// parentheses group the OR terms, so the AND applies to all of them.
        /// </summary>
        private void SearchAdress()
        {
            try
            {
                String sFilter = "(";
                // The text is escaped once and reused in every term.
                String s = EscapeLikeValue(this.txtSuchfeld.Text);

                // Search mode 0 compares 3 columns, mode 1 compares 5 and mode 2 compares 11,
                // matching the modes offered in radioGroupSearch.
                switch (this.radioGroupSearch.SelectedIndex)
                {
                    case 0:
                        sFilter += "(ID LIKE '%" + s + "%')";
                        sFilter += " OR (Matchcode LIKE '%" + s + "%')";
                        sFilter += " OR (CompanyName1 LIKE '%" + s + "%')";
                        break;
                    case 1:
                        sFilter += "(ID LIKE '%" + s + "%')";
                        sFilter += " OR (CompanyName2 LIKE '%" + s + "%')";
                        sFilter += " OR (Matchcode LIKE '%" + s + "%')";
                        sFilter += " OR (CompanyName1 LIKE '%" + s + "%')";
                        sFilter += " OR (City LIKE '%" + s + "%')";
                        break;
                    case 2:
                        sFilter += "(ID LIKE '%" + s + "%')";
                        sFilter += " OR (CompanyName1 LIKE '%" + s + "%')";
                        sFilter += " OR (CompanyName2 LIKE '%" + s + "%')";
                        sFilter += " OR (Matchcode LIKE '%" + s + "%')";
                        sFilter += " OR (Street LIKE '%" + s + "%')";
                        sFilter += " OR (City LIKE '%" + s + "%')";
                        sFilter += " OR (Zip LIKE '%" + s + "%')";
                        sFilter += " OR (Phone LIKE '%" + s + "%')";
                        sFilter += " OR (Phone2 LIKE '%" + s + "%')";
                        sFilter += " OR (CellPhone LIKE '%" + s + "%')";
                        sFilter += " OR (Email LIKE '%" + s + "%')";
                        break;
                }
                sFilter += ")";

                switch (this.radioGroupAdresstyp.SelectedIndex)
                {
                    // "Alle" adds no type condition; sFilter is never null here, so it stays
                    // unchanged.
                    case 0:
                        sFilter = sFilter ?? "";
                        break;
                    case 1:
                        sFilter += " AND IsClient = 1";
                        break;
                    case 2:
                        sFilter += " AND IsSupplier = 1";
                        break;
                }

                // The result goes into its own table, and mdtblRecords stays unfiltered, so every
                // search starts again from all records.
                System.Data.DataTable dtblFilter = SDTableHelper.Select(this.mdtblRecords, sFilter);

                // Hiding the grid and wrapping the swap in BeginUpdate/EndUpdate keeps it from
                // redrawing while the data source changes.
                grdRecords.BeginUpdate();
                grdRecords.Visible = false;
                grdRecords.DataSource = dtblFilter;
                grdRecords.Visible = true;
                grdRecords.EndUpdate();

                // Replaces the designer caption with the hit count of the filtered table.
                String sText = "Adressen suchen - Anzahl Treffer: " + dtblFilter.Rows.Count.ToString();

                this.Text = sText;

                // After a search with text and a non-empty record table, focus moves to the first
                // grid row.
                SetCurrentFocus();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// On a group row nothing happens and the dialog stays open. Otherwise the ID is stored
        /// only when a data source is bound and the focused row's ID is not empty, but mbOkClicked
        /// is set and the form closes in both cases, so callers should also check SelectedID for
        /// "".
        /// </summary>
        private void RecordSelected()
        {
            try
            {
                if (GridView1.IsGroupRow(GridView1.FocusedRowHandle) == false)
                {
                    if (this.grdRecords.DataSource != null
                        && DataHandler.CString(GridView1.GetFocusedRowCellValue("ID")) != "")
                    {
                        msSelectedID = DataHandler.CString(GridView1.GetFocusedRowCellValue("ID"));
                    }

                    mbOkClicked = true;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Errors here go through HandleException with LogMessageBox instead of ShowException, as
        /// in the other handlers.
        /// </summary>
        private void grdRecords_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (GridView1.IsGroupRow(GridView1.FocusedRowHandle) == false)
                {
                    this.RecordSelected();
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExceptionHandler.HandleException(ex, enuExHandling.LogMessageBox);
            }
        }

        /// <summary>
        /// Enter (13) in the grid selects the focused row; Escape (27) closes without a selection,
        /// so mbOkClicked stays false.
        /// </summary>
        private void grdRecords_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                this.RecordSelected();
                e.Handled = true;
            }

            if (e.KeyValue == 27)
            {
                this.Close();
                e.Handled = true;
            }
        }

        /// <summary>
        /// KeyPreview is on, so this form-level handler sees Escape from any control, including the
        /// search box, and closes without a selection.
        /// </summary>
        private void frmAdressSearching_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 27)
            {
                this.Close();
                e.Handled = true;
            }
        }

        /// <summary>
        /// F1 opens the help file named after the product, ProductName plus .chm inside AppPath, at
        /// the address search topic; Handled stops further help processing.
        /// </summary>
        private void frmAdressSearching_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string baseName = System.Windows.Forms.Application.ProductName;
            string fileName = mclsAppSettings.AppPath + baseName + ".chm";

            AppRoutines.DisplayHelp(this, fileName, "stamm_adressen.htm#suchen");

            hlpevent.Handled = true;
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            this.RecordSelected();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only row and column menus are replaced by the application context menu; other grid menu
        /// types keep their default behavior. SetMenuSource runs first so the menu acts on this
        /// grid.
        /// </summary>
        private void GridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            try
            {
                if (e.MenuType == GridMenuType.Row
                    || e.MenuType == GridMenuType.Column)
                {
                    mclsAppSettings.SetMenuSource(this.grdRecords);
                    mclsAppSettings.ContextMenue(false, false, true, true).Show(this.grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Writes group row text as caption, value and child count, for example Ort: X (Anzahl = 4)
        /// when grouping by city; a column without caption falls back to its ToString.
        /// </summary>
        private void GridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            GridGroupRowInfo info = (e.Info) as GridGroupRowInfo;

            String sGroupColumn = info.Column.Caption;
            if (string.IsNullOrEmpty(sGroupColumn))
            {
                sGroupColumn = info.Column.ToString();
            }
            
            info.GroupText = sGroupColumn + ": " + (DataHandler.CString(info.EditValue)) + " (Anzahl = "
                + view.GetChildRowCount(e.RowHandle).ToString() + ")";
        }


        #endregion //eventhandler
    }
}
