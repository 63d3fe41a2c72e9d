/*
 * Lets the user search articles by text, supplier, rebate groups and assembly kind, mark rows in a
 * grid, and then recalculate the purchase price, sales price or both for each marked article and
 * save it. StartSearching builds one SQL query from the filter controls, fills mdtblRecords and
 * binds it to the grid, with every row's Status set to 1 so all hits start marked. ToggleStatus
 * flips one row's mark on a double-click or any attempt to edit a cell, and ToggleStatusAll
 * changes many rows from the two check boxes. StartProcess walks the grid rows, reads each marked
 * article into the shared mclsArticles object, computes prices by the chosen radio options and
 * writes them back through Update. The Load handler must run first, since it builds the grid
 * columns and creates the table that StartSearching clears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using ZallaFen;
using ZenlaVik.Tables;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

namespace ZenlaVik
{
    public partial class frmArticlePriceUpdate : DevExpress.XtraEditors.XtraForm
    {
        #region Deklarieren
        /// <summary>
        /// Settings object passed in by the caller. It supplies the connection, database dialect,
        /// ini values, user identity and dialogs used throughout, and Dispose also calls it to
        /// store the form's values.
        /// </summary>
        private ZenlaVik.AppSettings mclsAppSettings;
        /// <summary>
        /// One article record object reused for every row StartProcess updates: each row is loaded
        /// with Read, changed, then saved with Update before the next row is read.
        /// </summary>
        private Articles mclsArticles;

        /// <summary>
        /// Holds the search result bound to the grid; null until Load creates an empty table, and
        /// replaced by a new table on each search.
        /// </summary>
        private System.Data.DataTable mdtblRecords = null;
        /// <summary>
        /// Item index applied to radioGroupPriceUpdate during Load, so a caller can preselect
        /// purchase (0), sales (1) or both (2) before showing the form.
        /// </summary>
        public int miSelectedIndexSearch = 0;
        /// <summary>
        /// When true, Load runs a search right away with the current filter controls.
        /// </summary>
        public bool mbStartSearch = false;
        /// <summary>
        /// When true, the next search keeps only articles whose IdMaterial is not 0; StartSearching
        /// clears it after one use.
        /// </summary>
        public bool mbOnlyMetals = false;

        /// <summary>
        /// True while StartProcess is looping; a second click on the start button during the loop
        /// then offers cancelling instead of starting again.
        /// </summary>
        bool mbIsRunning = false;
        /// <summary>
        /// Set when the user confirms cancelling; the loop then skips every remaining row and the
        /// completion message is not shown.
        /// </summary>
        bool mbCancelEvent = false;
        #endregion

        /// <summary>
        /// SetFormValues is called before InitializeComponent and SetupForm after it, so the
        /// settings object sees the form both before and after its controls exist. The article
        /// object is created last, on the settings' connection.
        /// </summary>
        public frmArticlePriceUpdate(ZenlaVik.AppSettings clsX)
        {
            this.mclsAppSettings = clsX;
            this.mclsAppSettings.SetFormValues(this);
            this.InitializeComponent();
            this.mclsAppSettings.SetupForm(this);

            this.mclsArticles = new ZenlaVik.Tables.Articles(this.mclsAppSettings.Connection);
        }

        /// <summary>
        /// First entry of the grid's selected row indexes as returned by SDGridHelper; ToggleStatus
        /// and the Delete key use it and treat a negative value as no row.
        /// </summary>
        private int CurrentRowIndex
        {
            get { return ZallaFen.SDGridHelper.SelectedRowIndex(this.grdRecords)[0]; }
        }

        /// <summary>
        /// Replaces the form border painter with one built with the application's default WinForms
        /// font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Rebuilds the grid columns from scratch; clearing both the band and the view first keeps
        /// a second call from adding duplicates. Field names given to GetDefaultColumn must match
        /// the column names returned by the query in StartSearching, such as Status, SumStock and
        /// PurchasePrice.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                this.gridBand1.Columns.Clear();
                this.GridView1.Columns.Clear();

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCheckbox = AppRoutines.GetDefaultColumn("Status", "Auswahl", true, 30, false);

                // The Status cell shows user-defined pictures instead of a plain check box and
                // maps checked to 1 and unchecked to 0, the same values the query writes and
                // StartProcess tests for.
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                grdRecords.RepositoryItems.Add(chkItem);
                chkItem.PictureChecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 40); //checked
                chkItem.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 15); //unchecked
                chkItem.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                chkItem.ValueChecked = 1;
                chkItem.ValueUnchecked = 0;

                // Editing is allowed on this column, but GridView1_ShowingEditor cancels every
                // editor and flips the value through ToggleStatus instead.
                colCheckbox.OptionsColumn.AllowEdit = true;
                colCheckbox.ColumnEdit = chkItem;

                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colCheckbox);

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col = AppRoutines.GetDefaultColumn("ID", "ID", true, 80, false);
                col.AppearanceCell.Options.UseTextOptions = true;
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, col);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Matchcode", "Suchbegriff", true, 80, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 180, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 150, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Grouping", "Gruppe", true, 35, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Lettering", "Gruppenbez.", true, 70, false));

                // Both price columns are right-aligned, shown in the current culture's currency
                // format with two decimals, and tinted with the list colors configured in the
                // settings.
                col = AppRoutines.GetDefaultColumn("PurchasePrice", "EK Preis", true, 60, false);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; ;
                col.DisplayFormat.FormatString = "c2";
                col.AppearanceCell.BackColor = this.mclsAppSettings.ListColor_PurchasePrice;
                col.AppearanceCell.Options.UseBackColor = true;
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, col);

                col = AppRoutines.GetDefaultColumn("SalesPriceFixed", "VK Preis", true, 60, false);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric; ;
                col.DisplayFormat.FormatString = "c2";
                col.AppearanceCell.BackColor = this.mclsAppSettings.ListColor_SalesPrice;
                col.AppearanceCell.Options.UseBackColor = true;
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, col);

                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("SumStock", "Lagerstand", true, 60, false));
                // The EAN column caption comes from the ini values rather than a fixed text.
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("EAN", this.mclsAppSettings.IniValues.ArticleEANText, true, 60, false));

                // Add the band to the gridview
                this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBand1 });
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
        /// <summary>
        /// Flips the Status of the row given by CurrentRowIndex between "1" and "0". CBoolean
        /// decides the current state, so a cell it reads as true becomes "0" and anything it reads
        /// as false becomes "1". Errors go to the internal exception handler instead of the
        /// exception dialog.
        /// </summary>
        private void ToggleStatus()
        {
            try
            {
                if (CurrentRowIndex >= 0)
                {
                    string sta = GridView1.GetRowCellValue(CurrentRowIndex, "Status").ToString();
                    if (ZallaFen.DataHandler.CBoolean(sta))
                        sta = "0";
                    else
                        sta = "1";

                    GridView1.SetRowCellValue(CurrentRowIndex, "Status", sta);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.HandleInternalException(exc);
            }
        }

        /// <summary>
        /// Builds and runs the search query, then binds the result to the grid. The column list is
        /// built in str and the filter and grouping in str2, and only both together are sent.
        /// Requires mdtblRecords to exist, which Load ensures.
        /// </summary>
        private void StartSearching()
        {
            try
            {
                // Empties the old result before the query runs; the table is later replaced by the
                // first table of the new DataSet.
                mdtblRecords.Clear();

                // Every hit starts with Status 1, so all found articles are marked for the price
                // update until the user unmarks them.
                string str = "SELECT " +
                    "tblArticles.ID" +
                    ",tblArticles.Matchcode" +
                    ",tblArticles.DescriptionLine1" +
                    ",tblArticles.EAN" +
                    ",tblArticles.DescriptionLine2" +
                    ",tblArticles.Grouping" +
                    ",tblArticles.GroupingSub" +
                    ",tblArticles.SalesPriceFixed" +
                    ",tblArticles_Groups.Lettering" +
                    ", tblArticles_Groups_1.Lettering AS LetteringSub" +
                    ", 1 AS Status" /*Selected for price update*/;

                // Stock is summed over the left-joined stock rows, and an article without stock
                // rows sums to NULL; each dialect's null function turns that into 0. Access uses
                // IIF, SQL Server and SQL Anywhere use isnull, and any other database uses ifnull.
                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access)
                    str += ",IIF(SUM(tblArticles_Stock.Stock) Is NULL,0,SUM(tblArticles_Stock.Stock)) AS SumStock";
                else if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.SQLServer || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.SQLAnywhere)
                    str += ",isnull(SUM(tblArticles_Stock.Stock),0) AS SumStock";
                else
                    str += ",ifnull(SUM(tblArticles_Stock.Stock),0) AS SumStock";

                // All joins are LEFT joins, so articles without a group, sub-group or stock row
                // are still found.
                str +=
                     ", tblArticles.PurchasePrice" +
                    " FROM (((tblArticles LEFT JOIN tblArticles_Groups ON tblArticles.Grouping = tblArticles_Groups.ID) LEFT JOIN tblArticles_Groups AS tblArticles_Groups_1 ON tblArticles.GroupingSub = tblArticles_Groups_1.ID) LEFT JOIN tblArticles_Stock ON tblArticles.ID = tblArticles_Stock.IdArticle)";

                // The search condition is wrapped in parentheses so its ORs cannot mix with the
                // AND filters appended after it.
                string str2 = " WHERE (";
                string sa = txtSuchfeld.Text;
                string sa_newstyle = "";

                // Without split search, the whole text is matched as one substring against each
                // listed column, and a row matches if any column does.
                if (!this.mclsAppSettings.IniValues.ArticleSearch_UseSplitString)
                {
                    // Doubling single quotes keeps the text a literal: O'Neil becomes O''Neil
                    // inside the quotes. An empty search text gives LIKE '%%', which matches every
                    // non-null value.
                    string saSql = sa.Replace("'", "''");
                    str2 = str2 + "tblArticles.Matchcode LIKE '%" + saSql + "%'";
                    str2 = str2 + " OR tblArticles_Groups.Lettering LIKE '%" + saSql + "%'";
                    str2 = str2 + " OR tblArticles_Groups_1.Lettering LIKE '%" + saSql + "%'";
                    str2 = str2 + " OR tblArticles.EAN LIKE '%" + saSql + "%'";
                    str2 = str2 + " OR tblArticles.DescriptionLine1 LIKE '%" + saSql + "%'";
                    str2 = str2 + " OR tblArticles.ID LIKE '%" + saSql + "%'";
                    str2 = str2 + " OR tblArticles.DescriptionLine2 LIKE '%" + saSql + "%'";
                    str2 = str2 + " OR tblArticles.IdSupplier1 LIKE '%" + saSql + "%'";
                }
                else
                {
                    // MySQL joins strings with CONCAT (as the article search does); "+" would add them as numbers.
                    bool bMySql = mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Supabase;
                    // Separator between the column expressions: a comma inside CONCAT for MySQL
                    // and Supabase, the + operator for every other database.
                    string sConcat = bMySql ? ", " : " + ";
                    // Each column is wrapped by ISNULLCondition for the current dialect before
                    // being joined, so all eight columns form one text expression that
                    // ANDCondition tests the search words against.
                    sa_newstyle = SQLSearchHelper.ISNULLCondition("tblArticles.ID", this.mclsAppSettings.mDatabaseType);
                    sa_newstyle += sConcat + SQLSearchHelper.ISNULLCondition("tblArticles.Matchcode", this.mclsAppSettings.mDatabaseType);
                    sa_newstyle += sConcat + SQLSearchHelper.ISNULLCondition("tblArticles.DescriptionLine1", this.mclsAppSettings.mDatabaseType);
                    sa_newstyle += sConcat + SQLSearchHelper.ISNULLCondition("tblArticles.DescriptionLine2", this.mclsAppSettings.mDatabaseType);
                    sa_newstyle += sConcat + SQLSearchHelper.ISNULLCondition("tblArticles.EAN", this.mclsAppSettings.mDatabaseType);
                    sa_newstyle += sConcat + SQLSearchHelper.ISNULLCondition("tblArticles.IdSupplier1", this.mclsAppSettings.mDatabaseType);
                    sa_newstyle += sConcat + SQLSearchHelper.ISNULLCondition("tblArticles_Groups.Lettering", this.mclsAppSettings.mDatabaseType);
                    sa_newstyle += sConcat + SQLSearchHelper.ISNULLCondition("tblArticles_Groups_1.Lettering", this.mclsAppSettings.mDatabaseType);
                    if (bMySql)
                    {
                        // For MySQL and Supabase the comma-separated list becomes one expression
                        // only once wrapped in CONCAT(...).
                        sa_newstyle = "CONCAT(" + sa_newstyle + ")";
                    }
                    // ANDCondition combines the raw search text with the joined column expression
                    // into the condition placed inside the opened parenthesis.
                    str2 += SQLSearchHelper.ANDCondition(sa, sa_newstyle);
                }

                str2 += ")";

                // The supplier filter uses the combo's selected value, the supplier ID filled by
                // FillComboArticleSupplier, not its display text; quotes in it are doubled as
                // above.
                if (!String.IsNullOrEmpty(pcmbArticleSupplier.Text))
                {
                    str2 += " AND tblArticles.IdSupplier1='" + pcmbArticleSupplier.SelectedValue?.ToString().Replace("'", "''") + "'";
                }

                // Records whether the rebate-group parenthesis has been opened, so it is opened
                // once and closed once. Example: with both combos filled and ODER chosen, this
                // appends " AND (tblArticles.SalesRebatGroup ... OR
                // tblArticles.PurchaseRebatGroup ...) "; with only the purchase combo filled, the
                // UND/ODER choice is not used.
                bool added = false;
                if (!string.IsNullOrEmpty(this.cmbSalesRebatGroup.GetSqlString))
                {
                    added = true;
                    // The prefix "S_" is stripped from the combo's SQL fragment before it follows
                    // the column name; the purchase combo strips "P_" the same way.
                    str2 += " AND (tblArticles.SalesRebatGroup " + this.cmbSalesRebatGroup.GetSqlString.Replace("S_", "");
                }

                if (!string.IsNullOrEmpty(this.cmbPurchaseRebatGroup.GetSqlString))
                {
                    if (!added)
                    {
                        str2 += " AND (";
                    }
                    else
                    {
                        // Index 0 of radioGroupANDOR is UND and joins the two group conditions
                        // with AND; any other index joins them with OR.
                        if (radioGroupANDOR.SelectedIndex == 0)
                            str2 += " AND ";
                        else
                            str2 += " OR ";
                    }

                    added = true;
                    str2 += " tblArticles.PurchaseRebatGroup " + this.cmbPurchaseRebatGroup.GetSqlString.Replace("P_", "");
                }

                if (added)
                    str2 += ") ";

                // Index 1 keeps only articles that have at least one row in
                // tblArticles_Assemblies, index 2 only those without; index 0 adds nothing.
                switch (radioGroupArticleGroup.SelectedIndex)
                {
                    case 1:
                        //Stückliste
                        str2 += " AND (SELECT COUNT(*) FROM tblArticles_Assemblies WHERE IdArticle=tblArticles.ID) > 0";
                        break;
                    case 2:
                        //Kein Stücklisteartikel
                        str2 += " AND (SELECT COUNT(*) FROM tblArticles_Assemblies WHERE IdArticle=tblArticles.ID) = 0";
                        break;
                    default:
                        break;
                }

                // The flag is cleared at once, so a later search from the button or Enter key no
                // longer applies the material filter.
                if (this.mbOnlyMetals)
                {
                    str2 += " AND NOT tblArticles.IdMaterial = 0";
                    this.mbOnlyMetals = false;
                }

                // Obstructed articles are always excluded; CSqlBool writes false in the current
                // database's boolean form.
                str2 += " AND tblArticles.IsObstructed=" + ZallaFen.DataHandler.CSqlBool(false, this.mclsAppSettings.mDatabaseType);

                // The SUM over stock requires a GROUP BY, and every non-aggregated selected column
                // must appear in it; a column added to the SELECT list must also be added here.
                str2 += " GROUP BY tblArticles.ID, tblArticles.Matchcode,tblArticles.DescriptionLine1,";
                str2 += "tblArticles.DescriptionLine2,tblArticles.Grouping,tblArticles.GroupingSub,tblArticles.SalesPriceFixed,tblArticles.EAN";
                str2 += ", tblArticles_Groups.Lettering, tblArticles_Groups_1.Lettering, tblArticles.PurchasePrice";

                // The query runs on the settings' connection, and the first table of the filled
                // DataSet becomes the new result.
                IDataAdapter myCommand = ZallaFen.DBConnection.SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, str + str2);
                DataSet dSet = new DataSet();
                myCommand.Fill(dSet);
                this.mdtblRecords = dSet.Tables[0];

                // The grid is hidden while it is rebound and shown again afterwards.
                grdRecords.Visible = false;
                grdRecords.DataSource = this.mdtblRecords;
                grdRecords.Visible = true;

                // The title shows the hit count; the Delete key handler updates it the same way
                // after removing rows.
                this.Text = "Artikel Preisupdate - Anzahl Treffer: " + this.mdtblRecords.Rows.Count;

                // With hits, focus goes to the grid with the first row focused; otherwise it
                // returns to the search box for a new entry.
                if (this.mdtblRecords.Rows.Count > 0)
                {
                    btnSearch.Focus();
                    grdRecords.Focus();
                    GridView1.FocusedRowHandle = 0;
                }
                else
                {
                    txtSuchfeld.Focus();
                }

                // Both check boxes are reset to match the all-marked result. Their handlers only
                // act while the box itself has focus, and focus was just moved to the grid or the
                // search box, so this does not rewrite rows.
                this.chkSelectAll.Checked = true;
                this.chkSelectSelected.Checked = true;
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
        /// <summary>
        /// Fills the supplier combo with each supplier that appears as IdSupplier1 on an article
        /// and has an address row, sorted by company name, showing CompanyName1 and keeping
        /// IdSupplier1 as the value. Any exception is swallowed, leaving the combo as it was.
        /// </summary>
        private void FillComboArticleSupplier()
        {
            try
            {
                string strSQL =
                    "SELECT DISTINCT tblArticles.IdSupplier1, tblAdress.CompanyName1 FROM tblArticles " +
                    "INNER JOIN tblAdress ON tblArticles.IdSupplier1 = tblAdress.ID " +
                    "ORDER BY CompanyName1";

                IDataAdapter myCommand = ZallaFen.DBConnection.SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSQL);

                using (DataSet dSet = new DataSet("dSupplier"))
                {
                    // The adapter timeout is set to 90 for this query before Fill runs.
                    ZallaFen.DBConnection.SDDBConnection.SetAdapterTimeout(myCommand, 90, this.mclsAppSettings.mConnectionType);

                    myCommand.Fill(dSet);

                    ZallaFen.ScreenHandler.ListControlFill(this.pcmbArticleSupplier, dSet.Tables[0], "CompanyName1", "IdSupplier1", false, "");
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Runs the price update or, when called while it is already running, offers to cancel it.
        /// Re-entry is possible because the loop calls Application.DoEvents after each row, which
        /// lets the start button's click handler run again in the middle of the loop.
        /// </summary>
        private void StartProcess()
        {
            try
            {
                if (!this.mbIsRunning)
                {
                    // The update only starts after the user answers Yes to this backup question.
                    string strMeld = "Haben sie eine Datenbanksicherung durchgeführt?" + System.Environment.NewLine + "Wollen Sie das Update der Artikelpreise starten?";

                    if (this.mclsAppSettings.DisplayDialog(strMeld) == DialogResult.Yes)
                    {
                        mbIsRunning = true;
                        mbCancelEvent = false;

                        // The bar runs from 0 to the row count and moves to i after each row,
                        // reaching the maximum only on completion. Example: with 3 rows it shows
                        // 0, 1, 2, then 3 before the message, then resets to 0.
                        this.progressBarControl1.Properties.Maximum = GridView1.RowCount;
                        this.progressBarControl1.Properties.Minimum = 0;

                        for (int i = 0; i < GridView1.RowCount; i++)
                        {
                            // After a cancel the loop still runs to the end but does nothing for
                            // the remaining rows.
                            if (!mbCancelEvent)
                            {
                                // Only rows whose Status reads as "1" are updated; unmarked rows
                                // and rows removed with Delete are not touched.
                                if (GridView1.GetDataRow(i)["Status"].ToString() == "1")
                                {
                                    string id = GridView1.GetDataRow(i)["ID"].ToString();

                                    // The row is selected while it is processed and unselected
                                    // after its save, so a row whose article Read did not load
                                    // stays selected.
                                    GridView1.SelectRow(i);

                                    // An exception raised here leaves the loop and is shown by the
                                    // outer catch, so no later rows are processed.
                                    if (this.mclsArticles.Read(id, ZallaFen.ExHandler.enuExHandling.Throw))
                                    {
                                        this.mclsArticles.Edit();

                                        // radioGroupPriceUpdate picks purchase price only (0),
                                        // sales price only (1) or both (2).
                                        switch (this.radioGroupPriceUpdate.SelectedIndex)
                                        {
                                            // For an assembly article the purchase price comes
                                            // from the assembly calculation, chosen by the
                                            // Manufacturing_UpdateArticleFromCalculation setting;
                                            // otherwise CalcPurchasePrice is called, with false
                                            // when IdPurchaseSurcharge reads as 999.
                                            case 0:
                                                //Einkaufspreis
                                                if (this.mclsArticles.HasAssembly.CBoolean())
                                                {
                                                    if (this.mclsAppSettings.IniValues.Manufacturing_UpdateArticleFromCalculation)
                                                        this.mclsArticles.PurchasePrice = this.mclsArticles.PurchasePriceIncludingAssemblies(true);
                                                    else
                                                        this.mclsArticles.PurchasePrice = this.mclsArticles.Assembly.PurchasePriceAssembly(true);

                                                }
                                                else if (this.mclsArticles.IdPurchaseSurcharge.ToString() == "999")
                                                {
                                                    this.mclsArticles.PurchasePrice = this.mclsArticles.CalcPurchasePrice(false);
                                                }
                                                else
                                                {
                                                    this.mclsArticles.PurchasePrice = this.mclsArticles.CalcPurchasePrice();
                                                }

                                                // The new value is written into the grid row as
                                                // well, so the list shows it without a new search.
                                                this.GridView1.SetRowCellValue(i, "PurchasePrice", this.mclsArticles.PurchasePrice);

                                                break;
                                            case 1:
                                                //Verkaufspreis
                                                switch (this.radioGroupSalesPriceKind.SelectedIndex)
                                                {
                                                    // Sales mode 0 copies ListPrice for plain articles;
                                                    // for assemblies the value comes from the
                                                    // calculation or the assembly's list price,
                                                    // depending on the same setting.
                                                    case 0:
                                                        //Listenpreis
                                                        if (!this.mclsArticles.HasAssembly.CBoolean())
                                                            this.mclsArticles.SalesPriceFixed = this.mclsArticles.ListPrice;
                                                        else
                                                        {
                                                            if (this.mclsAppSettings.IniValues.Manufacturing_UpdateArticleFromCalculation)
                                                                this.mclsArticles.SalesPriceFixed = this.mclsArticles.PurchasePriceIncludingAssemblies(true);
                                                            else
                                                                this.mclsArticles.SalesPriceFixed = this.mclsArticles.Assembly.ListPriceAssembly(true);
                                                        }
                                                        break;
                                                    // In sales-only mode, mode 1 copies the purchase
                                                    // price already stored on the article, since none is
                                                    // recalculated in this branch.
                                                    case 1:
                                                        //EK Preis
                                                        if (!this.mclsArticles.HasAssembly.CBoolean())
                                                            this.mclsArticles.SalesPriceFixed = this.mclsArticles.PurchasePrice;
                                                        else
                                                        {
                                                            if (this.mclsAppSettings.IniValues.Manufacturing_UpdateArticleFromCalculation)
                                                                this.mclsArticles.SalesPriceFixed = this.mclsArticles.PurchasePriceIncludingAssemblies(true);
                                                            else
                                                                this.mclsArticles.SalesPriceFixed = this.mclsArticles.Assembly.PurchasePriceAssembly(true);
                                                        }
                                                        break;
                                                    // Mode 2 calculates the sales price for plain
                                                    // articles; for assemblies it takes
                                                    // SalesPriceCalculated or the assembly's sales
                                                    // price, depending on the setting.
                                                    case 2:
                                                        if (!this.mclsArticles.HasAssembly.CBoolean())
                                                            this.mclsArticles.SalesPriceFixed = this.mclsArticles.CalcSalesPrice(true);
                                                        else
                                                        {
                                                            if (this.mclsAppSettings.IniValues.Manufacturing_UpdateArticleFromCalculation)
                                                                this.mclsArticles.SalesPriceFixed = this.mclsArticles.SalesPriceCalculated;
                                                            else
                                                                this.mclsArticles.SalesPriceFixed = this.mclsArticles.Assembly.SalesPriceAssembly(true);
                                                        }
                                                        break;
                                                }
                                                this.GridView1.SetRowCellValue(i, "SalesPriceFixed", this.mclsArticles.SalesPriceFixed);

                                                break;
                                            // Both prices: the purchase price is computed exactly
                                            // as in case 0 first, so sales mode 1 below copies the
                                            // PurchasePrice just assigned. Example: a plain
                                            // article stored at 10.00 whose calculation now gives
                                            // 12.00 gets 12.00 as both prices.
                                            case 2:
                                                //Beide
                                                if (this.mclsArticles.HasAssembly.CBoolean())
                                                {
                                                    if (this.mclsAppSettings.IniValues.Manufacturing_UpdateArticleFromCalculation)
                                                        this.mclsArticles.PurchasePrice = this.mclsArticles.PurchasePriceIncludingAssemblies(true);
                                                    else
                                                        this.mclsArticles.PurchasePrice = this.mclsArticles.Assembly.PurchasePriceAssembly(true);
                                                }
                                                else if (this.mclsArticles.IdPurchaseSurcharge.ToString() == "999")
                                                {
                                                    this.mclsArticles.PurchasePrice = this.mclsArticles.CalcPurchasePrice(false);
                                                }
                                                else
                                                {
                                                    this.mclsArticles.PurchasePrice = this.mclsArticles.CalcPurchasePrice();
                                                }


                                                switch (this.radioGroupSalesPriceKind.SelectedIndex)
                                                {
                                                    case 0:
                                                        //Listenpreis
                                                        if (!this.mclsArticles.HasAssembly.CBoolean())
                                                            this.mclsArticles.SalesPriceFixed = this.mclsArticles.ListPrice;
                                                        else
                                                        {
                                                            if (this.mclsAppSettings.IniValues.Manufacturing_UpdateArticleFromCalculation)
                                                                this.mclsArticles.SalesPriceFixed = this.mclsArticles.PurchasePriceIncludingAssemblies(true);
                                                            else
                                                                this.mclsArticles.SalesPriceFixed = this.mclsArticles.Assembly.ListPriceAssembly(true);
                                                        }
                                                        break;
                                                    case 1:
                                                        //EK Preis
                                                        if (!this.mclsArticles.HasAssembly.CBoolean())
                                                            this.mclsArticles.SalesPriceFixed = this.mclsArticles.PurchasePrice;
                                                        else
                                                        {
                                                            if (this.mclsAppSettings.IniValues.Manufacturing_UpdateArticleFromCalculation)
                                                                this.mclsArticles.SalesPriceFixed = this.mclsArticles.PurchasePriceIncludingAssemblies(true);
                                                            else
                                                                this.mclsArticles.SalesPriceFixed = this.mclsArticles.Assembly.PurchasePriceAssembly(true);
                                                        }
                                                        break;
                                                    case 2:
                                                        if (!this.mclsArticles.HasAssembly.CBoolean())
                                                            this.mclsArticles.SalesPriceFixed = this.mclsArticles.CalcSalesPrice(true);
                                                        else
                                                        {
                                                            if (this.mclsAppSettings.IniValues.Manufacturing_UpdateArticleFromCalculation)
                                                                this.mclsArticles.SalesPriceFixed = this.mclsArticles.SalesPriceCalculated;
                                                            else
                                                                this.mclsArticles.SalesPriceFixed = this.mclsArticles.Assembly.SalesPriceAssembly(true);
                                                        }
                                                        break;
                                                }

                                                // Both new values are mirrored into the grid row.
                                                this.GridView1.SetRowCellValue(i, "PurchasePrice", this.mclsArticles.PurchasePrice);
                                                this.GridView1.SetRowCellValue(i, "SalesPriceFixed", this.mclsArticles.SalesPriceFixed);

                                                break;
                                        }

                                        // Before saving, the article is stamped with "ADMIN" for
                                        // administrators and with the user's shortcut otherwise.
                                        if (this.mclsAppSettings.UserIsAdmin)
                                            this.mclsArticles.LastUser = "ADMIN";
                                        else
                                            this.mclsArticles.LastUser = this.mclsAppSettings.UserShortcut;

                                        // Update saves the changes made since Edit was called
                                        // right after Read.
                                        this.mclsArticles.Update();

                                        GridView1.UnselectRow(i);
                                    }
                                }
                                this.progressBarControl1.Position = i;
                                Application.DoEvents();
                            }
                        }
                        // On normal completion the bar is filled, the message shown and the bar
                        // reset; after a cancel none of that happens and the bar keeps its last
                        // position.
                        mbIsRunning = false;

                        if (!mbCancelEvent)
                        {
                            this.progressBarControl1.Position = this.progressBarControl1.Properties.Maximum;
                            this.mclsAppSettings.DisplayMessage("Update abgeschlossen!");
                            this.progressBarControl1.Position = 0;
                        }
                    }
                }
                else
                {
                    // Reached only by re-entry during a run; answering Yes sets the cancel flag
                    // that the running loop checks for each remaining row.
                    string strMeld = "Wollen Sie das Update abbrechen?";
                    if (this.mclsAppSettings.DisplayDialog(strMeld) == DialogResult.Yes)
                    {
                        mbCancelEvent = true;
                        mbIsRunning = false;
                    }
                }
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Sets Status on rows: boStatus true unmarks with "0", false marks with "1"; boAll true
        /// applies to every row, false only to rows currently selected in the grid. Example:
        /// unchecking "alle markieren" calls (true, true) and sets every row to "0".
        /// </summary>
        private void ToggleStatusAll(bool boStatus, bool boAll)
        {
            try
            {
                for (int i = 0; i < GridView1.RowCount; i++)
                {
                    string staString = GridView1.GetRowCellValue(i, "Status").ToString();

                    if (boStatus)
                        staString = "0";
                    else
                        staString = "1";


                    if (boAll || GridView1.IsRowSelected(i))
                    {
                        GridView1.SetRowCellValue(i, "Status", staString);
                    }
                }
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        #region internal events
        /// <summary>
        /// The grid columns must exist before any search binds data, the Status editor hook before
        /// the user can click a cell, and mdtblRecords before StartSearching clears it; the
        /// optional immediate search therefore runs last.
        /// </summary>
        private void frmArticlePriceUpdate_Load(object sender, EventArgs e)
        {
            try
            {
                SetupGrid();

                this.grdRecords.ContextMenuStrip = this.mclsAppSettings.ContextMenue("GridStandard", false, false, false, false, false, true);

                // Both rebate-group combos take ID as value and Lettering as text, and are filled
                // from RebatGroups with "S" for sales and "P" for purchase groups.
                this.cmbSalesRebatGroup.ValueMember = "ID";
                this.cmbSalesRebatGroup.DisplayMember = "Lettering";
                this.cmbSalesRebatGroup.DataBaseType = this.mclsAppSettings.mDatabaseType;
                this.cmbSalesRebatGroup.DataSource = this.mclsArticles.RebatGroups.GetRecords("S");
                this.cmbSalesRebatGroup.TypeCode = 18; //Liste mit Checkbox (Mehrfachauswahl)

                this.cmbPurchaseRebatGroup.ValueMember = "ID";
                this.cmbPurchaseRebatGroup.DisplayMember = "Lettering";
                this.cmbPurchaseRebatGroup.DataBaseType = this.mclsAppSettings.mDatabaseType;
                this.cmbPurchaseRebatGroup.DataSource = this.mclsArticles.RebatGroups.GetRecords("P");
                this.cmbPurchaseRebatGroup.TypeCode = 18; //Liste mit Checkbox (Mehrfachauswahl)

                // Hooked here rather than in the designer; it turns every attempt to edit a cell
                // into a Status toggle.
                this.GridView1.ShowingEditor += new CancelEventHandler(this.GridView1_ShowingEditor);

                this.mdtblRecords = new DataTable(this.mclsArticles.Tablename);

                FillComboArticleSupplier();

                this.txtSuchfeld.Focus();

                // IndivAfterOpen runs before the preselected price-update index is applied.
                this.mclsAppSettings.IndivAfterOpen(this, true);
                this.radioGroupPriceUpdate.SelectedIndex = miSelectedIndexSearch;

                if (mbStartSearch)
                {
                    this.StartSearching();
                }
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
        /// <summary>
        /// Cancelling the editor means cells are never typed into; whichever cell is clicked, the
        /// current row's Status is flipped.
        /// </summary>
        private void GridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                e.Cancel = true;
                ToggleStatus();
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
        /// <summary>
        /// Closing is never cancelled here.
        /// </summary>
        private void frmArticlePriceUpdate_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = false;
        }
        /// <summary>
        /// Opens the help page for this form and marks the request handled.
        /// </summary>
        private void frmArticlePriceUpdate_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "stamm_artikel_preisupdate.htm");
            hlpevent.Handled = true;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            StartSearching();
        }
        /// <summary>
        /// Enter in the search box starts a search; marking it handled stops the key from being
        /// processed further.
        /// </summary>
        private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                StartSearching();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Double-clicking a row flips its Status, the same as clicking a cell.
        /// </summary>
        private void grdRecords_DoubleClick(object sender, EventArgs e)
        {
            ToggleStatus();
        }
        /// <summary>
        /// Escape unbinds the grid and returns to the search box; because DataSource is then null,
        /// the Delete branch below cannot run for that key. Delete removes all selected rows from
        /// the view, so they take no part in a later update, and refreshes the hit count in the
        /// title. Any exception is discarded.
        /// </summary>
        private void grdRecords_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Escape)
                {
                    e.Handled = true;
                    this.grdRecords.DataSource = null;
                    this.txtSuchfeld.Focus();
                }

                if (this.grdRecords.DataSource != null && GridView1.RowCount > 0)
                {
                    if (e.KeyData == Keys.Delete)
                    {
                        if (CurrentRowIndex != -1)
                        {
                            GridView1.BeginUpdate();
                            GridView1.DeleteSelectedRows();
                            GridView1.EndUpdate();
                            this.Text = "Artikel Preisupdate - Anzahl Treffer: " + GridView1.RowCount;
                        }
                        e.Handled = true;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// With KeyPreview set in the designer, the form sees keys before its controls: Escape (key
        /// value 27) closes the form and Ctrl+F opens the grid's filter search.
        /// </summary>
        private void frmArticlePriceUpdate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 27)
            {
                this.Close();
                e.Handled = true;
            }
            if (e.Control && e.KeyCode == Keys.F)
            {
                SDGridHelper.FilterSearch(this.grdRecords);
                e.Handled = true;
            }
        }
        /// <summary>
        /// While the grid has focus the search button is no longer the accept button, so Enter in
        /// the grid does not start a new search; Leave restores it.
        /// </summary>
        private void grdRecords_Enter(object sender, EventArgs e)
        {
            this.AcceptButton = null;
        }
        private void grdRecords_Leave(object sender, EventArgs e)
        {
            this.AcceptButton = this.btnSearch;
        }

        private void btnStartProcess_Click(object sender, EventArgs e)
        {
            StartProcess();
        }
        /// <summary>
        /// Acts only when the user changed the box, that is while it has focus; changes from
        /// StartSearching or from row focus changes are ignored. Unchecked unmarks all rows,
        /// checked marks all rows.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSelectAll.Focused)
            {
                if (!chkSelectAll.Checked)
                    this.ToggleStatusAll(true, true);
                else
                    this.ToggleStatusAll(false, true);
            }
        }
        /// <summary>
        /// Same as the all box but limited to the rows currently selected in the grid.
        /// </summary>
        private void chkSelectSelected_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSelectSelected.Focused)
            {
                if (!chkSelectSelected.Checked)
                    this.ToggleStatusAll(true, false);
                else
                    this.ToggleStatusAll(false, false);
            }
        }
        /// <summary>
        /// While the grid has focus, the box mirrors the Status of the newly focused data row;
        /// since the box itself is not focused then, its handler does not change any rows. Group
        /// and other non-data rows are ignored.
        /// </summary>
        private void GridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (grdRecords.Focused == true)
            {
                if (GridView1.IsDataRow(e.FocusedRowHandle))
                {
                    if (ZallaFen.DataHandler.CBoolean(GridView1.GetRowCellValue(e.FocusedRowHandle, "Status")))
                        chkSelectSelected.Checked = true;
                    else
                        chkSelectSelected.Checked = false;
                }
            }
        }
        #endregion
    }
}
