/*
 * Shows a searchable list of articles with their stock, order and production sums, and opens a
 * detail dialog for the article the user picks. On Load the group and supplier combos are filled
 * and the grid columns are built. The search box is then seeded from msDefaultValue and
 * StartSearching runs once. StartSearching turns the filter controls into one SQL condition, gets
 * the rows from the Articles table object and binds them to the grid. The public fields are read
 * during Load and each search, so callers set them after the constructor and before showing the
 * form. When mbIsDispo is false, the same form lists only rows whose DispMinimumStock is below
 * zero and uses its own title and help page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZallaFen;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ZenlaVik
{
    public class frmArticleDispo : DevExpress.XtraEditors.XtraForm
    {
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Built in the constructor on the application's connection. It supplies both the group
        /// list for the group combo and the DispoTable query that fills the grid.
        /// </summary>
        private ZenlaVik.Tables.Articles mclsArticles;
        /// <summary>
        /// Holds the rows currently bound to the grid. Load creates an empty table before the first
        /// search, and every StartSearching call replaces it with the new result.
        /// </summary>
        private System.Data.DataTable mdtblRecords;
        /// <summary>
        /// When false, Load hides the obstructed checkbox, so the user cannot change the
        /// IsObstructed value that every search adds to its condition.
        /// </summary>
        public bool mbShowObstructed;
        #region | Public Properties |
        /// <summary>
        /// Stays empty until RecordSelected stores the ID of the focused row. It keeps the last
        /// opened ID after the details dialog closes.
        /// </summary>
        private string msSelectedID = "";
        public string SelectedID
        {
            get { return msSelectedID; }
        }

        /// <summary>
        /// Compared in Load with "HasAssembly". On a match, the assembly filter starts on its
        /// second option, so only articles with assembly rows are listed.
        /// </summary>
        public string msParamDefaultItem2 = "";
        /// <summary>
        /// Copied into the search box in Load before the first search, so the form can open already
        /// filtered.
        /// </summary>
        public string msDefaultValue = "";
        /// <summary>
        /// Appended right after " AND A.ID " in every search, so it must hold the rest of a
        /// condition. For example, "IN ('1','2')" gives " AND A.ID IN ('1','2')".
        /// </summary>
        public string msArticlesInSQL = "";
        /// <summary>
        /// Not used for the query. RecordSelected only passes it on to the details form.
        /// </summary>
        public string msIdAdress = "";
        #endregion
        /// <summary>
        /// Passed unchanged as the last argument of every DispoTable call.
        /// </summary>
        public int iRecordCount = -1;

        /// <summary>
        /// Switches the form between the full list (true) and the minimum-stock mode (false). It
        /// changes the title, the help page and an in-memory row filter after each query.
        /// </summary>
        public bool mbIsDispo = true;

        private int CurrentRowIndex
        {
            // Takes the first entry of the row indexes that SDGridHelper reports as selected in
            // grdRecords.
            get { return SDGridHelper.SelectedRowIndex(grdRecords)[0]; }
        }

        public frmArticleDispo(AppSettings clsX)
        {
            // The settings object is stored before InitializeComponent, so SetFormValues runs on
            // the form before any control exists.
            this.mclsAppSettings = clsX;
            this.mclsAppSettings.SetFormValues(this);

            this.InitializeComponent();


            // Runs after InitializeComponent, so the controls it sees already exist.
            this.mclsAppSettings.SetupForm(this);
            this.mclsArticles = new ZenlaVik.Tables.Articles(this.mclsAppSettings.Connection);
        }
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Replaces the standard border painter with the ZallaFen one, passing the current look
            // and feel and the default WinForms font name.
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel,
                GlobalSettings.WinFormsDefaultFontName);
        }

        private void FillComboArticleSupplier()
        {
            try
            {
                // DISTINCT returns each supplier once, however many articles name it. The inner
                // join drops supplier ids that have no tblAdress row, so those suppliers never
                // appear in the combo.
                string sSQL = "SELECT DISTINCT tblArticles.IdSupplier1, tblAdress.CompanyName1 FROM tblArticles INNER JOIN tblAdress ON tblArticles.IdSupplier1 = tblAdress.ID ORDER BY CompanyName1";
                IDataAdapter sqlDataAdapter = ZallaFen.DBConnection.SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, sSQL);
                using (DataSet dataSet = new DataSet("dSupplier"))
                {
                    sqlDataAdapter.Fill(dataSet);
                    // The combo shows CompanyName1 and keeps IdSupplier1 as its value.
                    // StartSearching reads that value back for the A.IdSupplier1 filter.
                    ScreenHandler.ListControlFill(this.pcmbArticleSupplier, dataSet.Tables[0], "CompanyName1", "IdSupplier1");
                }
            }
            catch { }

        }

        private void SetCurrentFocus()
        {
            // Focus moves to the grid only when there are rows and the user actually searched for
            // something. After an unfiltered load, the cursor stays in the search box.
            if (this.mdtblRecords.Rows.Count > 0 && !string.IsNullOrEmpty(this.txtSuchfeld.Text))
            {
                this.ActiveControl = this.grdRecords;
                // Row handle 0 is the first data row, so pressing Enter right away opens the top
                // hit.
                this.GridView1.FocusedRowHandle = 0;
            }
            else
            {
                this.ActiveControl = this.txtSuchfeld;
            }
        }

        private bool CancelEdit()
        {
            bool retVal = true;
            try
            {
                return retVal;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
                return retVal;
            }
        }
        #region | Form | 

        private void frmArticleDispo_Load(object sender, EventArgs e)
        {
            try
            {
                // The checkbox is only hidden, not reset. Its current state still goes into the
                // IsObstructed filter.
                if (!this.mbShowObstructed)
                {
                    this.checkObstructed.Visible = false;
                }

                if (this.mbIsDispo == false)
                {
                    this.Text = "Mindestbestandsunterschreitung";
                }

                // The combos are filled before the first search, because StartSearching reads
                // their SelectedValue and Text.
                this.mclsArticles.Groups.FillListControlOnlyMain(this.pcmbArticleGroup, "");
                this.FillComboArticleSupplier();

                // Columns must exist before data is bound. Otherwise the grid would build its own
                // columns from the table.
                this.SetupGrid();

                // Gives SetCurrentFocus and a repeated search a table to work with even before
                // DispoTable has returned anything.
                this.mdtblRecords = new System.Data.DataTable(this.mclsArticles.Tablename);

                if (String.Compare(this.msParamDefaultItem2, "HasAssembly") == 0)
                {
                    this.radioGroupArticleGroup.SelectedIndex = 1;
                }

                this.txtSuchfeld.Text = this.msDefaultValue;
                // StartSearching already calls SetCurrentFocus at its end on success. The call
                // after it decides focus again once the search has finished.
                this.StartSearching();
                this.SetCurrentFocus();

                this.mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void frmArticleDispo_Closing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled whenever CancelEdit returns false.
            e.Cancel = !this.CancelEdit();
        }

        private void frmArticleDispo_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The help page follows the form's mode, the same way as the title.
            if (this.mbIsDispo == false)
            {
                AppRoutines.DisplayHelp(this, "Lager_Mindestbestand_Unterschreitung.htm");
            }
            else
            {
                AppRoutines.DisplayHelp(this, "Lager_Dispo_Lagerbestand.htm");
            }
            // Marking the event handled stops Windows Forms from passing the help request on to
            // parent controls.
            hlpevent.Handled = true;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.StartSearching();
        }

        private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the Enter key. Handled keeps the key from being processed further by
            // the text box.
            if (e.KeyChar == (char)13)
            {
                this.StartSearching();
                e.Handled = true;
            }
        }

        private void grdRecords_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Double-clicking a group header only expands or collapses the group. Only data
                // rows open the details dialog.
                if (!this.GridView1.IsGroupRow(this.GridView1.FocusedRowHandle))
                {
                    this.RecordSelected();
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void grdRecords_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Key value 13 is Enter and 27 is Escape. This Enter works because
                // grdRecords_Enter removes the form's AcceptButton while the grid has focus.
                if (e.KeyValue == 13)
                {
                    e.Handled = true;
                    this.RecordSelected();
                }

                if (e.KeyValue == 27)
                {
                    e.Handled = true;
                    // Unbinding the grid empties it, and focus returns to the search box for a new
                    // term.
                    this.grdRecords.DataSource = null;
                    this.txtSuchfeld.Focus();
                }
            }
            catch { }
        }

        private void frmArticleDispo_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Escape before the focused control. Setting
            // Handled stops the key from going further.
            if (e.KeyValue == 27)
            {
                this.Close();
                e.Handled = true;
            }

            if (e.Control && e.KeyCode == Keys.F)
            {
                // Ctrl+F opens the grid search through SDGridHelper instead of any editor's own
                // shortcut.
                SDGridHelper.FilterSearch(this.grdRecords);
                e.Handled = true;
            }
        }

        private void grdRecords_Enter(object sender, EventArgs e)
        {
            // Without an AcceptButton, Enter pressed in the grid reaches grdRecords_KeyDown and
            // opens the record instead of starting a new search.
            this.AcceptButton = null;
        }

        private void grdRecords_Leave(object sender, EventArgs e)
        {
            // Leaving the grid makes Enter in the filter controls run the search again.
            this.AcceptButton = this.btnSearch;
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            this.RecordSelected();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void GridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            try
            {
                // Only row and column menus are replaced. Other grid menu types keep the grid's
                // default handling.
                if (e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.Column)
                {
                    // The menu source is set to this grid before the shared "GridStandard" menu is
                    // shown at the clicked point.
                    this.mclsAppSettings.SetMenuSource(this.grdRecords);
                    this.mclsAppSettings.ContextMenue("GridStandard", false, true, true, true).Show(this.grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;

            // If the grouped column has no caption, its ToString text is used instead. For
            // example, caption "Einheit", value "Stk" and 3 child rows draw "Einheit: Stk (Anzahl
            // = 3)".
            string sCaption = info.Column.Caption;
            if (string.IsNullOrEmpty(info.Column.Caption))
            {
                sCaption = info.Column.ToString();
            }
            info.GroupText = sCaption + ": " + ZallaFen.DataHandler.CString(info.EditValue) +
                " (Anzahl = " + view.GetChildRowCount(e.RowHandle).ToString() + ")";
        }

        private void GridView1_ColumnFilterChanged(object sender, EventArgs e)
        {
            // Uses GridView1.RowCount, the rows left after the column filter. StartSearching
            // instead counts all rows of the loaded table, so the two titles can differ for the
            // same data.
            string cFormText = "";
            if (this.mbIsDispo == false)
            {
                cFormText = "Mindestbestandsunterschreitung - Anzahl Treffer: " + this.GridView1.RowCount.ToString();
            }
            else
            {
                cFormText = "Artikel Dispo - Anzahl Treffer: " + this.GridView1.RowCount.ToString();
            }
            this.Text = cFormText;
        }

        private void SetupGrid()
        {

            try
            {
                // Both collections are cleared first, so calling SetupGrid again does not add
                // every column twice.
                this.gridBand1.Columns.Clear();
                this.GridView1.Columns.Clear();

                BandedGridColumn ID = AppRoutines.GetDefaultColumn(
                    "ID",
                    "ID",
                    true, 80, false);
                // Only the ID column is centred. All the others keep the alignment that
                // GetDefaultColumn gives them.
                ID.AppearanceCell.Options.UseTextOptions = true;
                ID.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, ID);

                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn(
                    "Matchcode",
                    "Suchbegriff",
                    true, 80, true)
                );
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn(
                    "DescriptionLine1",
                    "Kurztext 1",
                    true, 180, true)
                );
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn(
                    "DescriptionLine2",
                    "Kurztext 2",
                    true, 150, true)
                );
                // The EAN caption comes from the ini settings rather than a fixed text.
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn(
                    "EAN",
                    this.mclsAppSettings.IniValues.ArticleEANText,
                    false, 50, true)
                );
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn(
                    "Description",
                    "Artikelart",
                    false, 50, true)
                );
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn(
                    "SumStock",
                    "Lagerstand",
                    true, 60, true)
                );
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn(
                    "Measure",
                    "Einheit",
                    true, 50, true)
                );
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn(
                    "MinimumStock",
                    "Mindestbestand",
                    false, 50, true)
                );
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn(
                    "SumOrders",
                    "- Auftrag",
                    true, 60, true)
                );
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn(
                    "SumPOrders",
                    "+ Bestellung",
                    true, 60, true)
                );
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn(
                    "SumManuOrders",
                    "+ Fertigung",
                    true, 60, true)
                );
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn(
                    "SumNManuOrders",
                    "- Fertigung",
                    true, 60, true)
                );
                BandedGridColumn DispMinimumStock = AppRoutines.GetDefaultColumn(
                    "DispMinimumStock",
                    "Mindestbestand Unt.",
                    false, 50, true);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, DispMinimumStock);

                // ApplyToRow colours the whole row, not just the cell, when DispMinimumStock is
                // below zero.
                DevExpress.XtraGrid.StyleFormatCondition formatCond1 = new DevExpress.XtraGrid.StyleFormatCondition();
                formatCond1.Tag = "frmArticleDispo_DispMinimumStock";
                formatCond1.Appearance.ForeColor = Color.MediumVioletRed;
                formatCond1.Appearance.Options.UseForeColor = true;
                formatCond1.ApplyToRow = true;
                formatCond1.Column = DispMinimumStock;
                formatCond1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Less;
                formatCond1.Value1 = 0;
                this.GridView1.FormatConditions.Add(formatCond1);

                BandedGridColumn DispStock = AppRoutines.GetDefaultColumn(
                    "DispStock",
                    "disp. Lagerstand",
                    true, 50, true);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, DispStock);

                // Same kind of rule for DispStock: any row whose disposable stock is below zero is
                // drawn in red. A row can match both rules.
                DevExpress.XtraGrid.StyleFormatCondition formatCond2 = new DevExpress.XtraGrid.StyleFormatCondition();
                formatCond2.Tag = "frmArticleDispo_DispStock";
                formatCond2.Appearance.ForeColor = Color.Red;
                formatCond2.Appearance.Options.UseForeColor = true;
                formatCond2.ApplyToRow = true;
                formatCond2.Column = DispStock;
                formatCond2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Less;
                formatCond2.Value1 = 0;
                this.GridView1.FormatConditions.Add(formatCond2);

                BandedGridColumn FreeTextField1 = AppRoutines.GetDefaultColumn(
                    "FreeTextField1",
                    "freies Feld 1",
                    false, 50, true);
                // Each free text field keeps its default caption "freies Feld n" unless the
                // matching ini entry is non-empty.
                if (!string.IsNullOrEmpty(this.mclsAppSettings.IniValues.ArticleFreeTextField1))
                {
                    FreeTextField1.Caption = this.mclsAppSettings.IniValues.ArticleFreeTextField1;
                }
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, FreeTextField1);

                BandedGridColumn FreeTextField2 = AppRoutines.GetDefaultColumn(
                    "FreeTextField2",
                    "freies Feld 2",
                    false, 50, true);
                if (!string.IsNullOrEmpty(this.mclsAppSettings.IniValues.ArticleFreeTextField2))
                {
                    FreeTextField2.Caption = this.mclsAppSettings.IniValues.ArticleFreeTextField2;
                }
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, FreeTextField2);

                BandedGridColumn FreeTextField3 = AppRoutines.GetDefaultColumn(
                    "FreeTextField3",
                    "freies Feld 3",
                    false, 50, true);
                if (!string.IsNullOrEmpty(this.mclsAppSettings.IniValues.ArticleFreeTextField3))
                {
                    FreeTextField3.Caption = this.mclsAppSettings.IniValues.ArticleFreeTextField3;
                }
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, FreeTextField3);

                BandedGridColumn FreeTextField4 = AppRoutines.GetDefaultColumn(
                    "FreeTextField4",
                    "freies Feld 4",
                    false, 50, true);
                if (!string.IsNullOrEmpty(this.mclsAppSettings.IniValues.ArticleFreeTextField4))
                {
                    FreeTextField4.Caption = this.mclsAppSettings.IniValues.ArticleFreeTextField4;
                }
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, FreeTextField4);

                BandedGridColumn FreeTextField5 = AppRoutines.GetDefaultColumn(
                    "FreeTextField5",
                    "freies Feld 5",
                    false, 50, true);
                if (!string.IsNullOrEmpty(this.mclsAppSettings.IniValues.ArticleFreeTextField5))
                {
                    FreeTextField5.Caption = this.mclsAppSettings.IniValues.ArticleFreeTextField5;
                }
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, FreeTextField5);


                // The band is added to the view only after all columns are in it.
                this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBand1 });

                if (this.mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    // The layout file is per grid, form and user. For example, user id 7 gives
                    // AppPath\Layout\grdRecords_frmArticleDispo_7.xml. It is restored after the
                    // columns exist, so the saved layout can refer to them.
                    string sLayoutFile = AppSettings.AppPath + "\\Layout\\" + this.grdRecords.Name + "_" + this.grdRecords.FindForm().Name.ToString() + "_" + this.mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(this.grdRecords, sLayoutFile, false);
                }

            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void RecordSelected()
        {
            try
            {
                // Three checks must pass: the focused row is not a group row, the grid is bound,
                // and the row's ID is not empty. The check for a bound grid matters after Escape
                // has cleared DataSource.
                if (!this.GridView1.IsGroupRow(this.GridView1.FocusedRowHandle)
                    && (this.grdRecords.DataSource != null)
                    && String.Compare(this.GridView1.GetFocusedRowCellValue("ID").ToString(),
                       "") != 0)
                {
                    this.msSelectedID = ZallaFen.DataHandler.CString(
                        this.GridView1.GetFocusedRowCellValue("ID")
                        );
                    // The details form gets the settings and the chosen ID. The dialog is modal,
                    // so this method waits until it closes and then disposes it.
                    frmArticleDispo_Details otherForm = new frmArticleDispo_Details(this.mclsAppSettings, this.msSelectedID);
                    // gemeinsame Felder aus Vorgänger nehmen
                    otherForm.mbCanOpenDocs = true;
                    otherForm.msIdAdress = this.msIdAdress;
                    otherForm.ShowDialog();
                    otherForm.Dispose();
                };
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);

            }
        }

        /// <summary>
        /// Suchen und im Grid anzeigen
        /// </summary>
        private void StartSearching()
        {

            // The wait form opens before the try block, and the finally block closes it on both
            // success and error.
            ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Ermittle disponible Lagerstände",
                     "Lade Daten, bitte warten ...", this.Handle);

            try
            {
                // Clears the old rows before building the new query, so a failed query leaves no
                // stale hits behind.
                if (this.mdtblRecords != null) this.mdtblRecords.Clear();

                string sS = TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);
                string sWhere = "";
                // Joins the search columns into one string expression. MSSQL, SQLite and any other
                // default type join with " + ". MySQL and PostgreSQL get a comma list that is
                // later wrapped in CONCAT, so A + B becomes CONCAT(A, B).
                string cSQL_Append = " + ";
                if (this.mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL ||
                    this.mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.PostgreSQL)
                {
                    cSQL_Append = ", ";
                }

                // prüfen ob evt. ein Suchkriterium passen muss
                if (!string.IsNullOrEmpty(sS))
                {
                    // With search text, the condition starts with WHERE, and all text alternatives
                    // are closed in one bracket at the end. The AND filters added afterwards then
                    // apply to every OR branch, not just the last one.
                    sWhere = " WHERE (";


                    string cSQL = "";
                    if (!this.mclsAppSettings.IniValues.ArticleSearch_UseSplitString)
                    {
                        // Each field is matched by prefix only. The term "AB" matches Matchcode
                        // "AB12" but not "XAB12". The two subselects compare the lettering of the
                        // article's main group and subgroup.
                        sWhere = sWhere + "A.Matchcode LIKE '" + sS + "%'";
                        sWhere = sWhere + " OR (SELECT Lettering FROM tblArticles_Groups AS G WHERE (A.Grouping = ID)) LIKE '" + sS + "%'";
                        sWhere = sWhere + " OR (SELECT Lettering FROM tblArticles_Groups AS G1 WHERE (A.GroupingSub = ID)) LIKE '" + sS + "%'";
                        sWhere = sWhere + " OR A.EAN LIKE '" + sS + "%'";
                        sWhere = sWhere + " OR A.DescriptionLine1 LIKE '" + sS + "%'";
                        sWhere = sWhere + " OR A.ID LIKE '" + sS + "%'";
                        sWhere = sWhere + " OR A.DescriptionLine2 LIKE '" + sS + "%'";
                        sWhere = sWhere + " OR A.IdSupplier1 LIKE '" + sS + "%'";
                        sWhere = sWhere + " OR A.FreeTextField1 LIKE '" + sS + "%'";
                        sWhere = sWhere + " OR A.FreeTextField2 LIKE '" + sS + "%'";
                        sWhere = sWhere + " OR A.FreeTextField3 LIKE '" + sS + "%'";
                        sWhere = sWhere + " OR A.FreeTextField4 LIKE '" + sS + "%'";
                        sWhere = sWhere + " OR A.FreeTextField5 LIKE '" + sS + "%'";

                    }
                    else
                    {
                        // In split mode, every field including both group letterings is joined
                        // into one expression. ANDCondition then builds the match between that
                        // expression and the search text.
                        cSQL = SQLSearchHelper.ISNULLCondition("A.ID", this.mclsAppSettings.mDatabaseType);
                        cSQL = cSQL + cSQL_Append + SQLSearchHelper.ISNULLCondition("A.Matchcode", this.mclsAppSettings.mDatabaseType);
                        cSQL = cSQL + cSQL_Append + SQLSearchHelper.ISNULLCondition("A.DescriptionLine1", this.mclsAppSettings.mDatabaseType);
                        cSQL = cSQL + cSQL_Append + SQLSearchHelper.ISNULLCondition("A.DescriptionLine2", this.mclsAppSettings.mDatabaseType);
                        cSQL = cSQL + cSQL_Append + SQLSearchHelper.ISNULLCondition("A.EAN", this.mclsAppSettings.mDatabaseType);
                        cSQL = cSQL + cSQL_Append + SQLSearchHelper.ISNULLCondition("A.IdSupplier1", this.mclsAppSettings.mDatabaseType);
                        cSQL = cSQL + cSQL_Append + SQLSearchHelper.ISNULLCondition("A.FreeTextField1", this.mclsAppSettings.mDatabaseType);
                        cSQL = cSQL + cSQL_Append + SQLSearchHelper.ISNULLCondition("A.FreeTextField2", this.mclsAppSettings.mDatabaseType);
                        cSQL = cSQL + cSQL_Append + SQLSearchHelper.ISNULLCondition("A.FreeTextField3", this.mclsAppSettings.mDatabaseType);
                        cSQL = cSQL + cSQL_Append + SQLSearchHelper.ISNULLCondition("A.FreeTextField4", this.mclsAppSettings.mDatabaseType);
                        cSQL = cSQL + cSQL_Append + SQLSearchHelper.ISNULLCondition("A.FreeTextField5", this.mclsAppSettings.mDatabaseType);
                        cSQL = cSQL + cSQL_Append + SQLSearchHelper.ISNULLCondition("(SELECT Lettering FROM tblArticles_Groups AS G WHERE (A.Grouping = ID))", this.mclsAppSettings.mDatabaseType);
                        cSQL = cSQL + cSQL_Append + SQLSearchHelper.ISNULLCondition("(SELECT Lettering FROM tblArticles_Groups AS G1 WHERE (A.GroupingSub = ID))", this.mclsAppSettings.mDatabaseType);

                        if (this.mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL ||
                            this.mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.PostgreSQL)
                        {
                            cSQL = "CONCAT(" + cSQL + ")";
                        }

                        sWhere = sWhere + SQLSearchHelper.ANDCondition(sS, cSQL);
                    }

                    sWhere = sWhere + ")";

                    // prüfen ob nach Artikeln mit oder ohne Stückliste gesucht werden soll
                    switch (this.radioGroupArticleGroup.SelectedIndex)
                    {
                        case 1:
                            sWhere = sWhere + " AND (SELECT COUNT(*) FROM tblArticles_Assemblies WHERE IdArticle=A.ID) > 0";
                            break;

                        case 2:
                            sWhere = sWhere + " AND (SELECT COUNT(*) FROM tblArticles_Assemblies WHERE IdArticle=A.ID) = 0";
                            break;
                    }

                    // prüfen, ob eine Artikelgruppe gewählt wurde
                    if (this.pcmbArticleGroup.SelectedValue != null)
                    {
                        if (this.pcmbArticleGroup.SelectedValue.ToString() != "")
                        {
                            // Single quotes in the group value are doubled, so the value stays
                            // inside its SQL string literal.
                            sWhere = sWhere + " AND A.Grouping='" + pcmbArticleGroup.SelectedValue.ToString().Replace("'", "''") + "'";
                        }
                    }

                    // The obstructed flag is always part of the filter, whether the checkbox is
                    // visible or not. CSqlBool writes it in the form the current database type
                    // expects.
                    sWhere = sWhere + " AND A.IsObstructed=" + ZallaFen.DataHandler.CSqlBool(this.checkObstructed.Checked,
                                this.mclsAppSettings.mDatabaseType)?.ToString();

                    // The filter is added whenever the combo shows any text. The value used is the
                    // combo's SelectedValue.
                    if (!string.IsNullOrEmpty(this.pcmbArticleSupplier.Text))
                    {
                        sWhere = sWhere + " AND A.IdSupplier1='" + Convert.ToString(pcmbArticleSupplier.SelectedValue).Replace("'", "''") + "'";
                    }
                }
                else
                {
                    // Without search text there is no WHERE and no bracket, and the condition
                    // starts directly with the obstructed test. The same assembly, group and
                    // supplier filters follow as in the branch above.
                    sWhere = " A.IsObstructed=" + ZallaFen.DataHandler.CSqlBool(this.checkObstructed.Checked,
                                this.mclsAppSettings.mDatabaseType)?.ToString();

                    // prüfen ob nach Artikeln mit oder ohne Stückliste gesucht werden soll
                    switch (this.radioGroupArticleGroup.SelectedIndex)
                    {
                        case 1:
                            sWhere = sWhere + " AND (SELECT COUNT(*) FROM tblArticles_Assemblies WHERE IdArticle=A.ID) > 0";
                            break;

                        case 2:
                            sWhere = sWhere + " AND (SELECT COUNT(*) FROM tblArticles_Assemblies WHERE IdArticle=A.ID) = 0";
                            break;
                    }

                    // prüfen, ob eine Artikelgruppe gewählt wurde
                    if (this.pcmbArticleGroup.SelectedValue != null)
                    {
                        if (this.pcmbArticleGroup.SelectedValue.ToString() != "")
                        {
                            sWhere = sWhere + " AND A.Grouping='" + pcmbArticleGroup.SelectedValue.ToString().Replace("'", "''") + "'";
                        }
                    }

                    if (!string.IsNullOrEmpty(this.pcmbArticleSupplier.Text))
                    {
                        sWhere = sWhere + " AND A.IdSupplier1='" + Convert.ToString(pcmbArticleSupplier.SelectedValue).Replace("'", "''") + "'";
                    }

                }

                if (!string.IsNullOrEmpty(this.msArticlesInSQL))
                {
                    // This and the MustHaveStock filter below start with AND, so they fit after
                    // either branch above.
                    sWhere = sWhere + " AND A.ID " + this.msArticlesInSQL;
                }

                // chkStockable is checked in the designer, so by default only articles with
                // MustHaveStock set are listed.
                sWhere = sWhere + " AND A.MustHaveStock=" + ZallaFen.DataHandler.CSqlBool(this.chkStockable.Checked,
                                this.mclsAppSettings.mDatabaseType)?.ToString();

                // prüfen ob alle, mit oder ohne Lagerstand gewünscht
                switch (this.radioGroupSearch.SelectedIndex)
                {
                    // SUM over no matching stock rows gives NULL, and NULL > 0 is not true.
                    // Articles without any stock row therefore drop out of "mit Lagerstand".
                    case 1:
                        sWhere += " AND (Select Sum(Stock) FROM tblArticles_Stock" +
                            " WHERE IdArticle=A.ID) > 0";
                        break;

                    case 2:
                        string cSQL = "(Select Sum(Stock) FROM tblArticles_Stock"
                                        + " WHERE IdArticle=A.ID)";
                        // For "ohne Lagerstand", NULL must count as zero, or articles with no
                        // stock rows would be lost. Each database gets its own null-to-zero
                        // function: IIF for SQLite, IFNULL for MySQL, COALESCE for PostgreSQL and
                        // ISNULL for MSSQL and any other type.
                        switch (this.mclsAppSettings.mDatabaseType)
                        {
                            case DataHandler.SupportedDatabases.SQLite:
                                sWhere = sWhere + " AND IIF(" + cSQL + " Is NULL,0," + cSQL + ") = 0";
                                break;

                            case DataHandler.SupportedDatabases.MySQL:
                                sWhere = sWhere + " AND IFNULL(" + cSQL + ", 0) = 0";
                                break;

                            case DataHandler.SupportedDatabases.PostgreSQL:
                                sWhere = sWhere + " AND COALESCE(" + cSQL + ", 0) = 0";
                                break;

                            case DataHandler.SupportedDatabases.MSSQL:
                            default:
                                sWhere = sWhere + " AND ISNULL(" + cSQL +", 0) = 0";
                                break;
                        }
                        break;
                }

                // An empty company id is passed when stock of all companies is wanted. Otherwise
                // the current company's id is passed as text.
                if (this.mclsAppSettings.IniValues.Program_StockUseAllCompanies)
                {
                    this.mdtblRecords = this.mclsArticles.DispoTable("", "", sWhere, iRecordCount);
                }
                else
                {
                    this.mdtblRecords = this.mclsArticles.DispoTable("",
                        this.mclsAppSettings. IdCompany.ToString(), sWhere, iRecordCount);
                }

                if (this.mbIsDispo == false)
                {
                    // This filter runs on the loaded rows, not in SQL. The title count below
                    // therefore counts only the rows that are below their minimum stock.
                    this.mdtblRecords = SDTableHelper.Select(this.mdtblRecords, "DispMinimumStock < 0");
                }

                this.grdRecords.Visible = false;

                this.grdRecords.DataSource = this.mdtblRecords;

                this.grdRecords.Visible = true;


                string cFormText = "";
                if (this.mbIsDispo == false)
                {
                    // The hit count comes from the table that was just bound, before any column
                    // filter. Later filter changes update the title through
                    // GridView1_ColumnFilterChanged.
                    cFormText = "Mindestbestandsunterschreitung - Anzahl Treffer: " + this.mdtblRecords.Rows.Count.ToString();
                }
                else
                {
                    cFormText = "Artikel Dispo - Anzahl Treffer: " + this.mdtblRecords.Rows.Count.ToString();
                }
                this.Text = cFormText;


                this.SetCurrentFocus();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                WaitForm.CloseForm();
            }

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Form values are written back to the settings before the disposing check, so this
            // runs however Dispose is called.
            this.mclsAppSettings.SetIniFormValues(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlSelection = new System.Windows.Forms.Panel();
            this.chkStockable = new DevExpress.XtraEditors.CheckEdit();
            this.pcmbArticleSupplier = new ZallaFen.Controls.IO.SDComboBox();
            this.pcmbArticleGroup = new ZallaFen.Controls.IO.SDComboBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.checkObstructed = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
            this.radioGroupSearch = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroupArticleGroup = new DevExpress.XtraEditors.RadioGroup();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.pnlSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkStockable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbArticleSupplier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbArticleGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkObstructed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupArticleGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSelection
            // 
            this.pnlSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pnlSelection.Controls.Add(this.chkStockable);
            this.pnlSelection.Controls.Add(this.pcmbArticleSupplier);
            this.pnlSelection.Controls.Add(this.pcmbArticleGroup);
            this.pnlSelection.Controls.Add(this.labelControl2);
            this.pnlSelection.Controls.Add(this.checkObstructed);
            this.pnlSelection.Controls.Add(this.labelControl1);
            this.pnlSelection.Controls.Add(this.txtSuchfeld);
            this.pnlSelection.Controls.Add(this.radioGroupSearch);
            this.pnlSelection.Controls.Add(this.radioGroupArticleGroup);
            this.pnlSelection.Controls.Add(this.btnSearch);
            this.pnlSelection.Location = new System.Drawing.Point(0, 327);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size(688, 81);
            this.pnlSelection.TabIndex = 2;
            // 
            // chkStockable
            // 
            this.chkStockable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkStockable.EditValue = true;
            this.chkStockable.Location = new System.Drawing.Point(189, 6);
            this.chkStockable.Name = "chkStockable";
            this.chkStockable.Properties.Appearance.Options.UseFont = true;
            this.chkStockable.Properties.Caption = "lagergeführt";
            this.chkStockable.Size = new System.Drawing.Size(143, 19);
            this.chkStockable.TabIndex = 17;
            // 
            // pcmbArticleSupplier
            // 
            this.pcmbArticleSupplier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbArticleSupplier.DataField = "";
            this.pcmbArticleSupplier.DataSource = null;
            this.pcmbArticleSupplier.DisplayMember = "";
            this.pcmbArticleSupplier.EditValueAsSelected = false;
            this.pcmbArticleSupplier.Location = new System.Drawing.Point(219, 29);
            this.pcmbArticleSupplier.MaxLength = 0;
            this.pcmbArticleSupplier.Name = "pcmbArticleSupplier";
            this.pcmbArticleSupplier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbArticleSupplier.ReadOnly = false;
            this.pcmbArticleSupplier.Size = new System.Drawing.Size(145, 20);
            this.pcmbArticleSupplier.TabIndex = 16;
            this.pcmbArticleSupplier.TypeCode = 0;
            this.pcmbArticleSupplier.UseParentFont = true;
            this.pcmbArticleSupplier.ValueMember = "";
            // 
            // pcmbArticleGroup
            // 
            this.pcmbArticleGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pcmbArticleGroup.DataField = "";
            this.pcmbArticleGroup.DataSource = null;
            this.pcmbArticleGroup.DisplayMember = "";
            this.pcmbArticleGroup.EditValueAsSelected = false;
            this.pcmbArticleGroup.Location = new System.Drawing.Point(77, 29);
            this.pcmbArticleGroup.MaxLength = 0;
            this.pcmbArticleGroup.Name = "pcmbArticleGroup";
            this.pcmbArticleGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbArticleGroup.ReadOnly = false;
            this.pcmbArticleGroup.Size = new System.Drawing.Size(134, 20);
            this.pcmbArticleGroup.TabIndex = 4;
            this.pcmbArticleGroup.TypeCode = 0;
            this.pcmbArticleGroup.UseParentFont = true;
            this.pcmbArticleGroup.ValueMember = "";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(6, 32);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(46, 13);
            this.labelControl2.TabIndex = 15;
            this.labelControl2.Text = "Grp./Lief.";
            // 
            // checkObstructed
            // 
            this.checkObstructed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkObstructed.Location = new System.Drawing.Point(75, 6);
            this.checkObstructed.Name = "checkObstructed";
            this.checkObstructed.Properties.Appearance.Options.UseFont = true;
            this.checkObstructed.Properties.Caption = "gesperrt";
            this.checkObstructed.Size = new System.Drawing.Size(108, 19);
            this.checkObstructed.TabIndex = 14;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(6, 57);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 13);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "Suchbegriff";
            // 
            // txtSuchfeld
            // 
            this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point(77, 54);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(287, 20);
            this.txtSuchfeld.TabIndex = 1;
            this.txtSuchfeld.TypeCode = 0;
            this.txtSuchfeld.UseParentFont = true;
            this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // radioGroupSearch
            // 
            this.radioGroupSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupSearch.EditValue = ((object)(0));
            this.radioGroupSearch.Location = new System.Drawing.Point(370, 8);
            this.radioGroupSearch.Name = "radioGroupSearch";
            this.radioGroupSearch.Properties.Appearance.Options.UseFont = true;
            this.radioGroupSearch.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(0)), "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(1)), "  mit Lagerstand"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(2)), "  ohne Lagerstand")});
            this.radioGroupSearch.Size = new System.Drawing.Size(130, 69);
            this.radioGroupSearch.TabIndex = 9;
            this.radioGroupSearch.TabStop = false;
            // 
            // radioGroupArticleGroup
            // 
            this.radioGroupArticleGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupArticleGroup.EditValue = ((object)(0));
            this.radioGroupArticleGroup.Location = new System.Drawing.Point(506, 8);
            this.radioGroupArticleGroup.Name = "radioGroupArticleGroup";
            this.radioGroupArticleGroup.Properties.Appearance.Options.UseFont = true;
            this.radioGroupArticleGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(0)), "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(1)), "  mit Stückliste"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(2)), "  ohne Stückliste")});
            this.radioGroupArticleGroup.Size = new System.Drawing.Size(122, 69);
            this.radioGroupArticleGroup.TabIndex = 4;
            this.radioGroupArticleGroup.TabStop = false;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(633, 19);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(45, 55);
            toolTipTitleItem2.Text = "Suchen";
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.btnSearch.SuperTip = superToolTip1;
            this.btnSearch.TabIndex = 3;
            this.btnSearch.TabStop = false;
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
            this.grdRecords.Size = new System.Drawing.Size(688, 324);
            this.grdRecords.TabIndex = 1;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            this.grdRecords.Enter += new System.EventHandler(this.grdRecords_Enter);
            this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdRecords_KeyDown);
            this.grdRecords.Leave += new System.EventHandler(this.grdRecords_Leave);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
            this.GridView1.ColumnFilterChanged += new System.EventHandler(this.GridView1_ColumnFilterChanged);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Artikel";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // frmArticleDispo
            // 
            this.AcceptButton = this.btnSearch;
            this.ClientSize = new System.Drawing.Size(688, 411);
            this.Controls.Add(this.grdRecords);
            this.Controls.Add(this.pnlSelection);
            this.KeyPreview = true;
            this.Name = "frmArticleDispo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Dispoliste";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmArticleDispo_Closing);
            this.Load += new System.EventHandler(this.frmArticleDispo_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmArticleDispo_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmArticleDispo_KeyDown);
            this.pnlSelection.ResumeLayout(false);
            this.pnlSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkStockable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbArticleSupplier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbArticleGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkObstructed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupArticleGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Set as AcceptButton by the designer and by grdRecords_Leave, so Enter outside the grid
        /// starts a search.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.Panel pnlSelection;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        /// <summary>
        /// Values 0, 1 and 2 pick all articles, only those with assembly rows, or only those
        /// without. StartSearching reads SelectedIndex.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupArticleGroup;
        /// <summary>
        /// Values 0, 1 and 2 pick all articles, a stock sum above zero, or a stock sum that is zero
        /// or missing.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupSearch;
        private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Its Checked state goes into every search as the value for A.IsObstructed.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkObstructed;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        /// <summary>
        /// Filled by FillComboArticleSupplier with supplier names as text and supplier ids as
        /// values.
        /// </summary>
        private ZallaFen.Controls.IO.SDComboBox pcmbArticleSupplier;
        private ZallaFen.Controls.IO.SDComboBox pcmbArticleGroup;
        /// <summary>
        /// Checked in the designer. Its state is always sent as the A.MustHaveStock value.
        /// </summary>
        private CheckEdit chkStockable;
        private System.ComponentModel.IContainer components;
    }
}
