/*
 * Shows a list of cash-box documents in an upper grid and the line items of the focused document
 * in a lower grid, and lets the user pick one, ask for a new one, delete one or cancel. The list
 * passed to the constructor is kept as the same object. Load builds a display table from each
 * document header. Focusing a row refills the item grid from that document's Records table.
 * Deleting removes the entry from the caller's list and rebuilds both grids. Picking by check
 * button, Enter, double click or a long press all goes through StartProcess, and the outcome is
 * left in the public fields iListIndex, mbOkClicked, mbNewClicked and mbHasItemDeleted for the
 * caller to read after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;

using ZallaFen.DBConnection;

using System.Drawing;
using System.IO;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;

namespace ZenlaVik
{
    public partial class frmCashBox_Documents : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Display table for the upper grid, rebuilt from scratch by every FillGridRecords call;
        /// one row per entry of mlstDocuments, in list order.
        /// </summary>
        private DataTable mdtblRecords;
        /// <summary>
        /// Index of the chosen document, set only by StartProcess; it stays -1 when the form is
        /// left by Cancel, Escape or New, and can also be -1 after StartProcess if no row was
        /// selected.
        /// </summary>
        public int iListIndex = -1;
        /// <summary>
        /// Set once any document has been removed, so the caller knows its list shrank even if the
        /// form is then cancelled.
        /// </summary>
        public bool mbHasItemDeleted = false;
        /// <summary>
        /// True only when the form was closed through StartProcess (check button, Enter, double
        /// click or long press).
        /// </summary>
        public bool mbOkClicked = false;
        /// <summary>
        /// True only when the form was closed with the New button; iListIndex is left untouched in
        /// that case.
        /// </summary>
        public bool mbNewClicked = false;
        /// <summary>
        /// Read only by PrepareFormForLargeFont, which runs during Load, so a caller must set it
        /// before the form is shown; false gives the 11 pt, 30-pixel-row layout.
        /// </summary>
        public bool mbUseStandardSize = false;
        private AppSettings mclsAppSettings = null;

        private ContextMenuStrip coMenue;

        /// <summary>
        /// The caller's own list instance, not a copy, so RemoveAt in DeleteCurrentRecord changes
        /// the list the caller holds.
        /// </summary>
        private List<CashBoxDocument> mlstDocuments = null;

        /// <summary>
        /// Holds the control name and start time of the last mouse press on the record grid, used
        /// to detect a long press in grdRecords_MouseUp.
        /// </summary>
        private ZallaFen.ParamString psTimer = null;

        public frmCashBox_Documents(AppSettings clsX, List<CashBoxDocument> lstDocs)
        {
            // Settings are applied to the form before the designer controls exist and SetupForm
            // runs after them, so this call order must stay around InitializeComponent.
            mclsAppSettings = clsX;
            this.mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            this.mclsAppSettings.SetupForm(this);

            mlstDocuments = lstDocs;
        }

        /// <summary>
        /// Indexes of the selected rows in the item grid as reported by the grid helper.
        /// </summary>
        private int[] SelectedPosRows
        {
            get
            {
                return ZallaFen.SDGridHelper.SelectedRowIndex(this.grdPositions);
            }
        }

        /// <summary>
        /// First selected item row, or -1 when the helper returns no entry (the empty-array or null
        /// case lands in the catch).
        /// </summary>
        private int CurrentPosRowIndex
        {
            get
            {
                try
                {
                    return SelectedPosRows[0];
                }
                catch
                {
                    return -1;
                }
            }
            set
            {
                ZallaFen.SDGridHelper.SetSelectedRowIndex(this.grdPositions, value);
            }
        }

        /// <summary>
        /// First selected row of the document grid, or -1 when nothing is selected; every use
        /// treats this value as a position in mlstDocuments.
        /// </summary>
        private int CurrentRecRowIndex
        {
            get
            {
                try
                {
                    return (ZallaFen.SDGridHelper.SelectedRowIndex(this.grdRecords))[0];
                }
                catch
                {
                    return -1;
                }
            }
            set
            {
                ZallaFen.SDGridHelper.SetSelectedRowIndex(this.grdRecords, value);
            }
        }

        // Override the CreateFormBorderPainter method to
        // create a custom form border painter.
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Uses the shared default font name so the title bar matches the font the grids get in
            // Load.
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Hands the form to SetIniFormValues on every Dispose call, whether disposing is true or
        /// not, before the components and the base form are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Procedures

        /// <summary>
        /// Removes the focused document from the caller's list after a yes/no prompt, then rebuilds
        /// both grids so the row numbering and item grid match the shortened list.
        /// </summary>
        private void DeleteCurrentRecord()
        {
            try
            {
                int iRowHandle = CurrentRecRowIndex;
                // With no selected row there is nothing to delete and no prompt is shown.
                if (iRowHandle == -1)
                    return;

                string smsg = "Wollen Sie den aktuellen Barverkauf wirklich löschen ?";
                if (mclsAppSettings.DisplayDialog(smsg) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The grid index is used directly as the list position; FillGridRecords
                    // rebuilds the table right after, because its 1-based IdDoc counter would
                    // otherwise be off by one from this row on.
                    mlstDocuments.RemoveAt(iRowHandle);
                    FillGridRecords();
                    this.FillGridPositions();
                    mbHasItemDeleted = true;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Enlarges the rows of both grids unless the standard size was requested, keeping the font
        /// family already set on the item grid's rows.
        /// </summary>
        private void PrepareFormForLargeFont()
        {
            try
            {
                if (!mbUseStandardSize)
                {
                    // One font object, built from the item grid's current font name at 11 points,
                    // is shared by both grid views.
                    System.Drawing.Font font = new System.Drawing.Font(this.GridViewPositions.Appearance.Row.Font.Name, 11, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    this.GridViewPositions.Appearance.Row.Font = font; this.GridViewPositions.Appearance.Row.Options.UseFont = true;
                    this.GridViewPositions.RowHeight = 30;

                    this.GridViewRecords.Appearance.Row.Font = font; this.GridViewRecords.Appearance.Row.Options.UseFont = true;
                    this.GridViewRecords.RowHeight = 30;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Shows the records of the focused document in the item grid, or empties the item grid
        /// when no valid document row is selected.
        /// </summary>
        private void FillGridPositions()
        {
            try
            {
                bool bFill = false;
                // Both a selection and an index below the list count are required; e.g. with 2
                // documents an index of 2 (after a delete) falls to the else branch instead of
                // throwing.
                if (CurrentRecRowIndex != -1)
                {
                    if (mlstDocuments.Count > CurrentRecRowIndex)
                    {
                        bFill = true;
                    }
                }

                if (bFill)
                {
                    CashBoxDocument doc = mlstDocuments[this.CurrentRecRowIndex];

                    // The band caption takes the document header's Subject value.
                    this.GridViewPositions.Bands[0].Caption = doc.DocumentHeader.GetValue("Subject").ToString();
                    // The grid is hidden while the data source is swapped and shown again
                    // afterwards.
                    this.grdPositions.Visible = false;
                    // The document's own Records table is bound, not a copy, so edits in this grid
                    // reach the document directly.
                    this.grdPositions.DataSource = doc.Records;
                    this.grdPositions.Visible = true;

                    if (doc.Records.Rows.Count > 0) this.grdPositions.Focus();
                }
                else
                {
                    // The bound table is always the Records table of a document shown earlier,
                    // since this method is the only place that sets the data source; clearing its
                    // rows in place therefore empties that document's Records too, and a grid
                    // never bound yet gives null here and ends in the catch.
                    DataTable dtbl = (DataTable)this.grdPositions.DataSource;
                    dtbl.Rows.Clear();
                    this.grdPositions.RefreshDataSource();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Rebuilds the upper grid from the document headers: each header is copied into a row of
        /// an empty table with the database column layout, and IdDoc is overwritten with a running
        /// number.
        /// </summary>
        private void FillGridRecords()
        {
            try
            {
                mdtblRecords = DefaultRecordstable();

                // The running number starts at 1, so the document at list index 0 shows as 1,
                // index 1 as 2, and so on.
                int iArtDocCounter = 1;
                foreach (var item in this.mlstDocuments)
                {
                    DataRow dr = mdtblRecords.NewRow();
                    // Copies the header's parameter values into the matching columns of the new
                    // row.
                    ZallaFen.ParamString.ToDataRow(item.DocumentHeader, ref dr);
                    dr["IdDoc"] = iArtDocCounter;
                    mdtblRecords.Rows.Add(dr);
                    iArtDocCounter++;
                }

                // The grid is hidden while the data source is swapped and shown again afterwards.
                this.grdRecords.Visible = false;
                this.grdRecords.DataSource = mdtblRecords;
                this.grdRecords.Visible = true;

                // Focus is moved to the grid only when there is at least one document to show.
                if (mdtblRecords.Rows.Count > 0) this.grdRecords.Focus();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Returns an empty table whose columns match a join of documents, recipients and
        /// addresses, or null if the query fails.
        /// </summary>
        private DataTable DefaultRecordstable()
        {
            DataTable dtbl = null;
            try
            {
                DataSet dstTemp = new DataSet();
                // WHERE 1=2 is never true, so the query returns no rows and only its column schema
                // is filled in.
                string sFilter = "SELECT D.IdCompany,D.DocDate,D.IdDoc,D.IdDocType,D.Ordertext,D.CompletelyProcessed,D.Subject,D.DeliveryYear,D.DeliveryWeek,D.Deliverydate,R.IdAdress,A.CompanyName1,R.ZIP,R.City,A.Matchcode,A.CompanyName2,R.Email,R.LastDateOfShipment,R.EmailFrom FROM tblDocs D INNER JOIN (tblAdress A INNER JOIN  tblDocs_Recipients R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany) WHERE 1=2";

                SDDBConnection.GetAdapter(mclsAppSettings.Connection, sFilter).Fill(dstTemp);
                // Clone copies the column schema without rows, so the returned table no longer
                // depends on the temporary DataSet that is disposed next.
                dtbl = dstTemp.Tables[0].Clone();
                dstTemp.Dispose();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return dtbl;
        }

        /// <summary>
        /// Records the focused row as the chosen document and closes the form; used by the check
        /// button, Enter, double click and the long press.
        /// </summary>
        private void StartProcess()
        {
            try
            {
                iListIndex = this.CurrentRecRowIndex;

                mbOkClicked = true;
                this.Close();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Builds the columns of the item grid on a single band, then optionally restores the
        /// user's saved layout over them.
        /// </summary>
        private void SetupGridPos()
        {
            try
            {
                // The band is renamed before any columns are added to it.
                this.gridBandPositions.Name = "gridBand1";
                this.gridBandPositions.OptionsBand.ShowCaption = false;
                this.gridBandPositions.OptionsBand.AllowMove = false;
                // Band columns, bands and view columns are cleared first so that calling this
                // again does not add the columns twice.
                this.gridBandPositions.Columns.Clear();
                this.GridViewPositions.Bands.Clear();
                this.GridViewPositions.Columns.Clear();
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colidLine = AppRoutines.GetDefaultColumn("Line", "Zeile", true, 60, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewPositions, this.gridBandPositions, colidLine);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPosNr = AppRoutines.GetDefaultColumn("PosNr", "Pos Nr.", true, 60, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewPositions, this.gridBandPositions, colPosNr);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIdArticle = AppRoutines.GetDefaultColumn("IdArticle", "Artikel Nr.", true, 120, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewPositions, this.gridBandPositions, colIdArticle);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDescriptionLine1 = AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 200, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewPositions, this.gridBandPositions, colDescriptionLine1);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDescriptionLine2 = AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", false, 100, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewPositions, this.gridBandPositions, colDescriptionLine2);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colQuantity = AppRoutines.GetDefaultColumn("Quantity", "Menge", true, 70, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewPositions, this.gridBandPositions, colQuantity);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMeasure = AppRoutines.GetDefaultColumn("Measure", "Einheit", true, 30, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewPositions, this.gridBandPositions, colMeasure);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colPiecePrice = AppRoutines.GetDefaultColumn("PiecePrice", "Einzelpreis", true, 70, false);
                colPiecePrice.DisplayFormat.FormatType = FormatType.Numeric;
                // c2 formats as currency with two decimals in the current culture, e.g. 12.5 shows
                // as 12,50 € under a German euro culture.
                colPiecePrice.DisplayFormat.FormatString = "c2";
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewPositions, this.gridBandPositions, colPiecePrice);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colVatPercent = AppRoutines.GetDefaultColumn("VatPercent", "MWST %", false, 30, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewPositions, this.gridBandPositions, colVatPercent);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colLinePrice = AppRoutines.GetDefaultColumn("LinePrice", "Gesamtpreis", true, 70, false);
                colLinePrice.DisplayFormat.FormatType = FormatType.Numeric;
                colLinePrice.DisplayFormat.FormatString = "c2";
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewPositions, this.gridBandPositions, colLinePrice);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colLinePriceInclVat = AppRoutines.GetDefaultColumn("LinePriceInclVat", "Gesamtpreis", true, 70, false);
                colLinePriceInclVat.DisplayFormat.FormatType = FormatType.Numeric;
                colLinePriceInclVat.DisplayFormat.FormatString = "c2";
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewPositions, this.gridBandPositions, colLinePriceInclVat);

                // The band is added only after all its columns exist.
                this.GridViewPositions.Bands.Add(this.gridBandPositions);

                // The saved layout is applied last so it overrides the default widths and
                // visibility set above.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    this.ReloadGridLayout(this.grdPositions);
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Restores the layout file of a grid, named from grid name, form name and user id under
        /// the Layout folder, e.g. grdPositions_frmCashBox_Documents_&lt;UserId&gt;.xml.
        /// </summary>
        private void ReloadGridLayout(GridControl grd)
        {
            string sFilePath = "";
            try
            {
                // FindForm returns the form hosting the grid, so the form's Name goes into the
                // file name.
                sFilePath = AppSettings.AppPath + "\\Layout\\" + grd.Name + "_" + grd.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                AppRoutines.RestoreGridLayout(grd, sFilePath, false);
            }
            catch (Exception ex)
            {
                Exception innr = ex.InnerException;
                // The message explains that the table layout must be rebuilt because of added
                // columns; the original message is appended and the original inner exception is
                // kept.
                Exception exa = new Exception("Durch die Erweiterung an Spalten muss das Tabellenlayout neu erstellt werden!" + Environment.NewLine + ex.Message, innr);
                mclsAppSettings.ExHandler.ShowException(exa);
            }
        }

        /// <summary>
        /// Builds the columns of the document grid on a single band, then optionally restores the
        /// user's saved layout over them.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                // Band columns, view columns and bands are cleared first so that calling this
                // again does not add the columns twice.
                this.gridBandRecords.Columns.Clear();
                this.GridViewRecords.Columns.Clear();
                this.GridViewRecords.Bands.Clear();
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colidCompany = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 60, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewRecords, this.gridBandRecords, colidCompany);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colidDoc = AppRoutines.GetDefaultColumn("IdDoc", "Nummer", false, 60, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewRecords, this.gridBandRecords, colidDoc);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIdDocType = AppRoutines.GetDefaultColumn("IdDocType", "DocType", false, 60, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewRecords, this.gridBandRecords, colIdDocType);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colidSubject = AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewRecords, this.gridBandRecords, colidSubject);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDocDate = AppRoutines.GetDefaultColumn("DocDate", "Datum", false, 70, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewRecords, this.gridBandRecords, colDocDate);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colIdAdress = AppRoutines.GetDefaultColumn("IdAdress", "Empfänger", true, 70, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewRecords, this.gridBandRecords, colIdAdress);
                // The caption for this column comes from the settings, not from a fixed text.
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGridColumnName1 = AppRoutines.GetDefaultColumn("GridColumnName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 100, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewRecords, this.gridBandRecords, colGridColumnName1);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGridColumnName2 = AppRoutines.GetDefaultColumn("GridColumnName2", mclsAppSettings.IniValues.AdressCompanyName2, false, 100, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewRecords, this.gridBandRecords, colGridColumnName2);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colMatchcode = AppRoutines.GetDefaultColumn("Matchcode", "Suchbegriff", false, 70, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewRecords, this.gridBandRecords, colMatchcode);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colStreet = AppRoutines.GetDefaultColumn("Street", "Strasse", false, 70, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewRecords, this.gridBandRecords, colStreet);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colZip = AppRoutines.GetDefaultColumn("ZIP", "PLZ", false, 70, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewRecords, this.gridBandRecords, colZip);
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colCity = AppRoutines.GetDefaultColumn("City", "Ort", false, 70, false);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewRecords, this.gridBandRecords, colCity);

                // The band is added only after all its columns exist.
                this.GridViewRecords.Bands.AddRange(new GridBand[] {
           this.gridBandRecords});

                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    // Same file naming scheme as ReloadGridLayout, built inline for the document
                    // grid.
                    string sFilePath = AppSettings.AppPath + "\\Layout\\" + this.grdRecords.Name + "_" + this.grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(this.grdRecords, sFilePath, false);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region Tasks

        /// <summary>
        /// Sets up both grids, fonts, the long-press tracker and context menus, then fills the
        /// document grid.
        /// </summary>
        private void frmCashBox_Documents_Load(object sender, EventArgs e)
        {
            try
            {
                // Columns must exist before FillGridRecords binds data, so both setup calls come
                // first.
                this.SetupGrid();
                this.SetupGridPos();

                ZallaFen.SDGridHelper.SetFont(this.grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1);
                ZallaFen.SDGridHelper.SetFont(this.grdPositions, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1);

                // Created here because grdRecords_MouseDown writes to it without a null check.
                this.psTimer = new ZallaFen.ParamString("");

                // The item grid's menu gets its layout entries rewired to handlers that act on
                // grdPositions.
                this.coMenue = this.mclsAppSettings.ContextMenue("GridStandard", false, false, true);
                ToolStripMenuItem ocoSaveLayoutM = (ToolStripMenuItem)this.coMenue.Items["SaveLayout"];
                // The general handler is detached before the local one is attached, so a click
                // runs only the local save.
                ocoSaveLayoutM.Click -= this.mclsAppSettings.ToolStripMenuItem_Click;
                ocoSaveLayoutM.Click += SaveLayoutGetPositions;
                ToolStripMenuItem ocoRestoreLayoutM = (ToolStripMenuItem)this.coMenue.Items["RestoreLayout"];
                ocoRestoreLayoutM.Click -= this.mclsAppSettings.ToolStripMenuItem_Click;
                ocoRestoreLayoutM.Click += RestoreLayoutGetPositions;
                ToolStripMenuItem ocoDeleteLayoutM = (ToolStripMenuItem)this.coMenue.Items["DeleteLayout"];
                ocoDeleteLayoutM.Click -= this.mclsAppSettings.ToolStripMenuItem_Click;
                ocoDeleteLayoutM.Click += DeleteLayoutGetPositions;
                this.grdPositions.ContextMenuStrip = coMenue;
                // The document grid gets its own menu instance, which keeps the general handlers.
                this.grdRecords.ContextMenuStrip = this.mclsAppSettings.ContextMenue("GridStandard", false, false, true);

                this.FillGridRecords();
                // Runs after the SetFont calls so, when large sizing applies, its row font and
                // height are set last.
                this.PrepareFormForLargeFont();

                this.mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        /// <summary>
        /// Saves the current layout of the item grid to the same per-user file that
        /// ReloadGridLayout reads.
        /// </summary>
        private void SaveLayoutGetPositions(object sender, EventArgs e)
        {
            try
            {
                string sFilePath = AppSettings.AppPath + "\\Layout\\" + this.grdPositions.Name + "_" + this.grdPositions.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                AppRoutines.SaveGridLayout(this.grdPositions, sFilePath);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Restores the item grid's layout through ReloadGridLayout, which builds the file path
        /// itself.
        /// </summary>
        private void RestoreLayoutGetPositions(object sender, EventArgs e)
        {
            try
            {
                string sFilePath = AppSettings.AppPath + "\\Layout\\" + this.grdPositions.Name + "_" + this.grdPositions.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                this.ReloadGridLayout(this.grdPositions);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Removes the item grid's saved layout file if present; the layout on screen stays as it
        /// is.
        /// </summary>
        private void DeleteLayoutGetPositions(object sender, EventArgs e)
        {
            try
            {
                string sFilePath = AppSettings.AppPath + "\\Layout\\" + this.grdPositions.Name + "_" + this.grdPositions.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                if (File.Exists(sFilePath))
                    File.Delete(sFilePath);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Refills the item grid only for real data rows, so group rows and invalid handles (such
        /// as an empty grid) leave it unchanged.
        /// </summary>
        private void GridViewRecords_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (this.GridViewRecords.IsDataRow(e.FocusedRowHandle))
            {
                this.FillGridPositions();
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys are seen here before the focused grid
        /// handles them; exceptions are swallowed.
        /// </summary>
        private void frmCashBox_Documents_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape closes without setting any result flags, same as Cancel.
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                    return;
                }
                else if (e.KeyCode == Keys.Return)
                {
                    StartProcess();
                }
            }
            catch
            { }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            StartProcess();
        }

        /// <summary>
        /// Only sets the flag and closes; creating the new document is left to the caller.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                mbNewClicked = true;
                this.Close();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        #endregion

        /// <summary>
        /// A double click anywhere on the grid picks the focused row; exceptions are swallowed.
        /// </summary>
        private void grdRecords_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                StartProcess();
            }
            catch
            { }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteCurrentRecord();
        }

        /// <summary>
        /// Records which control was pressed and when, in the round-trip "o" format, for the
        /// long-press check on mouse up.
        /// </summary>
        private void grdRecords_MouseDown(object sender, MouseEventArgs e)
        {
            this.psTimer.String = "Control=" + ((Control)sender).Name + "|StartTime=" + DateTime.Now.ToString("o");
        }

        /// <summary>
        /// Treats a press held for at least 1300 ms on the same grid as a pick, unless the user was
        /// dragging or resizing columns; e.g. a press of 1400 ms calls StartProcess, one of 1200 ms
        /// does nothing.
        /// </summary>
        private void grdRecords_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Empty only before the first press, since psTimer starts with an empty string and
                // is not reset afterwards.
                if (!string.IsNullOrEmpty(psTimer.String))
                {
                    if (psTimer.GetValue("Control").ToString() == ((Control)sender).Name)
                    {
                        if (this.GridViewRecords.IsDraggingState == false && this.GridViewRecords.IsSizingState == false)
                        {
                            // StartTime was written in the round-trip format, so it is parsed
                            // back with its milliseconds.
                            DateTime dtm = ZallaFen.DataHandler.CDate(psTimer.GetValue("StartTime"));
                            if ((DateTime.Now - dtm).TotalMilliseconds >= 1300)
                            {
                                StartProcess();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
    }
}
