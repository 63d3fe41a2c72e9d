/*
 * A search dialog for price lists. The caller sets the public fields, shows the form, and reads
 * SelectedID after it closes. On Load the grid gets an ID and a Description column, an optional
 * saved layout and view type, and the search box is filled from msDefaultValue. Each search runs a
 * LIKE query over both columns and rebinds the grid to the result. Double-click, the check button,
 * or Enter on the grid stores the focused row's ID and closes the form; Escape and cancel close it
 * with SelectedID left empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using ZallaFen;
using ZallaFen.DBConnection;
using SDImages;

namespace ZenlaVik
{
    public partial class frmPriceListsSearching : DevExpress.XtraEditors.XtraForm
    {
        public int miParamDocType = 0;
        public int miParamIdCompany = 0;
        /// <summary>
        /// When true, Load starts a search right away instead of waiting for the user to type.
        /// </summary>
        private bool boStartSearch;
        private AppSettings mclsAppSettings;
        private DataTable mdtblRecords;
        /// <summary>
        /// Stays empty unless RecordSelected runs, so an empty SelectedID after closing means the
        /// dialog was left without a pick.
        /// </summary>
        private string msSelectedID = "";
        /// <summary>
        /// Read only in Load, so it must be set before the form is shown.
        /// </summary>
        public string msDefaultValue = "";

        public frmPriceListsSearching(AppSettings clsX, bool StartSearch )
        {
            this.mclsAppSettings = clsX;
            // Runs before InitializeComponent, while SetupForm below runs after it and so sees the
            // designer's controls.
            this.mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            this.mclsAppSettings.SetupForm(this);

            if (miParamIdCompany == 0)
            {
                miParamIdCompany = mclsAppSettings.IdCompany;
            }

            this.boStartSearch = StartSearch;

            // Icon...
            this.Icon = AlneZo.GraphicsHelper.GetIconFromImage(ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 51));
        }

        public string SelectedID
        {
            get { return msSelectedID; }
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        private void SetupGrid()
        {
            try
            {
                // Clearing both collections first means a repeated call does not add ID and
                // Description twice.
                gridBand1.Columns.Clear();
                GridView1.Columns.Clear();

                // ID...
                BandedGridColumn clm = AppRoutines.GetDefaultColumn("ID", "ID", true, 70, false);
                clm.AppearanceCell.Options.UseTextOptions = true;
                clm.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                // Each column is added to the band and to the view; the band's caption is hidden
                // and ShowBands is false, so the grid looks like a plain grid.
                gridBand1.Columns.Add(clm);
                GridView1.Columns.Add(clm);

                // Description...
                clm = AppRoutines.GetDefaultColumn("Description", "Beschreibung", true, 200, false);
                gridBand1.Columns.Add(clm);
                GridView1.Columns.Add(clm);

                GridView1.Bands.AddRange(new GridBand[] { gridBand1 });

                // set grid layouts if we want to reload grid layouts automatically...
                if (this.mclsAppSettings.IniValues.ReloadGridLayoutAutomatically == true)
                {
                    // For user 7 this gives
                    // AppPath\Layout\grdRecords_frmPriceListsSearching_7.xml, one saved layout per
                    // grid, form and user.
                    string sPath = AppSettings.AppPath + @"\Layout\" + this.grdRecords.Name +
                        "_" + this.grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";

                    // Restored only after the columns exist, so saved widths and order apply to
                    // them.
                    AppRoutines.RestoreGridLayout(this.grdRecords, sPath, false);
                }

            }
            catch (Exception e)
            {
                this.mclsAppSettings.ExHandler.ShowException(e);
            }

        }

        private void RecordSelected()
        {
            try
            {
                // The ID is read as a string from the focused row before Close, so the caller can
                // get it from SelectedID.
                this.msSelectedID = SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "ID");
                this.Close();
            }
            catch (Exception e)
            {
                this.mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        #region Initialize and cleanup

        protected override void Dispose(bool disposing)
        {
            // Writes the form values back to settings before base disposal, while the form still
            // holds them.
            this.mclsAppSettings.SetIniFormValues(this);

            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion // Initialize and cleanup

        #region Eventhandlers...

        #region Form events...

        private void frmPriceListsSearching_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Saves the current view type, which Load reads back through ReadTblApplication next
            // time.
            this.mclsAppSettings.StoreGridViewTypeTblApplication(grdRecords);
        }

        private void frmPriceListsSearching_Load(object sender, EventArgs e)
        {
            try
            {
                SetupGrid();
                SDGridHelper.SetFont(this.grdRecords, GlobalSettings.WinFormsDefaultFontName);

                // An empty table, so btnSearch_Click can call Clear before any search has returned
                // rows.
                mdtblRecords = new DataTable("tblPriceLists");

                this.txtSuchfeld.Text = this.msDefaultValue;
                this.txtSuchfeld.Focus();

                if (this.boStartSearch == true)
                {
                    // PerformClick runs the search inside Load; if rows come back, the grid takes
                    // focus over the search box.
                    btnSearch.PerformClick();
                }
                else
                {
                    this.txtSuchfeld.Focus();
                }

                string sViewType = mclsAppSettings.ReadTblApplication(SDGridHelper.GetDefaultRegistryValue(grdRecords, mclsAppSettings.UserId));
                // The view is switched and the MouseUp handler hooked only when a view type was
                // stored earlier.
                if (!string.IsNullOrEmpty(sViewType))
                {
                    SDGridHelper.ChangeViewType(grdRecords, sViewType, SDGridHelper.GetDefaultGridLayoutPath(grdRecords, AppSettings.AppPath, mclsAppSettings.UserId, sViewType));
                    grdRecords.MouseUp += mclsAppSettings.grd_MouseUp;
                }

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception eX)
            {
                mclsAppSettings.ExHandler.ShowException(eX);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet search = new DataSet();
                this.mdtblRecords.Clear();

                string whereQry;
                string sqlQry = "SELECT * FROM tblPriceLists ";

                // Escaped for LIKE and then set inside quotes in both conditions below.
                string txtSearch = TableHandler.EscapeLikeValue(txtSuchfeld.Text);

                // For the text A1 the filter becomes WHERE (ID LIKE '%A1%' OR Description LIKE
                // '%A1%'); empty text gives '%%' and matches every non-null value.
                whereQry = string.Format(" WHERE (ID LIKE '%{0}%'", txtSearch);
                whereQry += string.Format(" OR Description LIKE '%{0}%')", txtSearch);

                SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, sqlQry + whereQry).Fill(search);

                // The grid is hidden while the new table is bound and shown again afterwards.
                this.grdRecords.Visible = false;
                this.mdtblRecords = search.Tables[0];

                this.grdRecords.DataSource = mdtblRecords;

                this.grdRecords.Visible = true;

                // With hits, focus goes to the grid so Enter picks a row at once; with none, it
                // returns to the search box for another term.
                if (this.mdtblRecords.Rows.Count > 0)
                {
                    this.grdRecords.Focus();
                }
                else
                {
                    this.txtSuchfeld.Focus();
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the search box starts a search, and Handled stops the key from reaching the
            // text box as a character.
            if (e.KeyChar == '\r')
            {
                if (txtSuchfeld.Focused == true)
                {
                    btnSearch.PerformClick();
                    e.Handled = true;
                }
            }

        }

        private void grdRecords_DoubleClick(object sender, EventArgs e)
        {
            RecordSelected();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control does.
        /// </summary>
        private void frmPriceListsSearching_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Enter)
            {
                // Enter selects only while the grid has focus; in the search box it is handled by
                // txtSuchfeld_KeyPress as a search.
                if (this.grdRecords.Focused == true)
                {
                    RecordSelected();
                    e.Handled = true;
                }
            }

            // Ctrl-F = Suchfunktion im Grid...
            if (e.Control && e.KeyCode == Keys.F)
            {
                SDGridHelper.FilterSearch(this.grdRecords);
                e.Handled = true;
            }
        }

        #endregion // form events

        #region Control events...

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
                // The shared context menu is shown only for row and user areas; other grid menus
                // keep their default behaviour.
                if (e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.User)
                {
                    DevExpress.XtraGrid.Menu.SDGridViewMenu clsPopUp = this.mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, true);
                    // The grid is set as the menu source before Show, so the menu commands act on
                    // this grid.
                    this.mclsAppSettings.SetMenuSource(this.grdRecords);
                    clsPopUp.Show(this.grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void GridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            string colCaption = info.Column.Caption;

            // Falls back to the column's ToString when it has no caption, so the group text never
            // starts with a bare colon.
            if (string.IsNullOrEmpty(colCaption))
            {
                colCaption = info.Column.ToString();
            }

            // A group of three rows with the value Foo under Beschreibung reads "Beschreibung: Foo
            // (Anzahl = 3)".
            info.GroupText = colCaption + ": " + DataHandler.CString(info.EditValue) +
                " (Anzahl = " + view.GetChildRowCount(e.RowHandle).ToString() + ")";
        }

        #endregion // Control events...

        #endregion // Eventhandlers

    }
}
