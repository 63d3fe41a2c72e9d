/*
 * Runs the grid context-menu commands and the related helpers for the application settings class.
 * HandleGridToolStripMenuItem_Click dispatches on the clicked item's name and then on the exact
 * class name of the grid's default view to size, filter, group, export, print, switch views or
 * manage saved layouts. Printing with a custom header goes through link_CreateReportHeaderArea.
 * Switching into card or layout views attaches grd_MouseUp so right-clicks still open the context
 * menu. GetOpenAICompletitionTask and GetCompletitionMethod share the msResponse field to carry a
 * completion result out of a wait dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZallaFen;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;

namespace ZenlaVik
{
    public partial class AppSettings
    {

        /// <summary>
        /// Every branch matches view types by the simple class name string, not by type checks, so
        /// a view class whose name isn't listed in a given case falls through and the command
        /// silently does nothing. Any exception thrown inside a command is passed to the shared
        /// exception handler instead of reaching the menu.
        /// </summary>
        private void HandleGridToolStripMenuItem_Click(DevExpress.XtraGrid.GridControl grd, ToolStripMenuItem tsItem)
        {
            // Only the print command uses this flag: it starts true and selects the plain print
            // preview, and is cleared when a custom band-caption header can be printed instead.
            bool bWait;
            bWait = false;
            try
            {
                switch (tsItem.Name)
                {

                    // Fits column widths to content for the grid and banded view types; card and
                    // layout views are left unchanged.
                    case "BestSize":
                        switch (grd.DefaultView.GetType().Name)
                        {
                            case "AdvBandedGridView":
                            case "SDAdvBandedGridView":
                                ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).BestFitColumns();
                                break;
                            case "BandedGridView":
                                ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).BestFitColumns();
                                break;
                            case "GridView":
                                ((DevExpress.XtraGrid.Views.Grid.GridView)grd.DefaultView).BestFitColumns();
                                break;
                        }

                        break;
                    // Setting each column's RowIndex to 0 puts every banded column on the first
                    // row inside its band, so multi-row band layouts flatten to one row. Plain
                    // grid, card and layout views have no case here.
                    case "OneRow":
                        switch (grd.DefaultView.GetType().Name)
                        {
                            case "BandedGridView":
                                var view2 = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;
                                for (int i = 0; i < view2.Columns.Count; i++)
                                    view2.Columns[i].RowIndex = 0;
                                break;
                            case "AdvBandedGridView":
                            case "SDAdvBandedGridView":
                                var view = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
                                for (int i = 0; i < view.Columns.Count; i++)
                                    view.Columns[i].RowIndex = 0;
                                break;
                        }
                        break;
                    // The four clipboard items share this block and are told apart by the inner
                    // switch on the item name. The first switch only filters which views allow it.
                    case "ClipboardSelectedRowNoHeader":
                    case "ClipboardSelectedRowHeader":
                    case "ClipboardAllRowNoHeader":
                    case "ClipboardAllRowHeader":
                        switch (grd.DefaultView.GetType().Name)
                        {

                            case "AdvBandedGridView":
                            case "SDAdvBandedGridView":
                            case "BandedGridView":
                            case "GridView":
                                // Header and no-header variants differ only in the boolean passed
                                // to the helper, and selected versus all rows differ in which
                                // helper is called. MainView is cast to GridView, which the three
                                // banded view types are expected to satisfy.
                                switch (tsItem.Name)
                                {
                                    case "ClipboardSelectedRowHeader":
                                        Clipboard.SetDataObject(ZallaFen.SDGridHelper.GetSelectedRowsClipboard((DevExpress.XtraGrid.Views.Grid.GridView)grd.MainView, true));
                                        break;
                                    case "ClipboardAllRowNoHeader":
                                        Clipboard.SetDataObject(ZallaFen.SDGridHelper.GetAllRowsClipboard((DevExpress.XtraGrid.Views.Grid.GridView)grd.MainView, false));
                                        break;
                                    case "ClipboardAllRowHeader":
                                        Clipboard.SetDataObject(ZallaFen.SDGridHelper.GetAllRowsClipboard((DevExpress.XtraGrid.Views.Grid.GridView)grd.MainView, true));
                                        break;
                                    case "ClipboardSelectedRowNoHeader":
                                        Clipboard.SetDataObject(ZallaFen.SDGridHelper.GetSelectedRowsClipboard((DevExpress.XtraGrid.Views.Grid.GridView)grd.MainView, false));
                                        break;
                                }
                                break;
                            // Card, layout and any unlisted views get a message instead of a
                            // clipboard copy.
                            default:
                                DisplayMessage("Der Export in die Zwischenablage ist in dieser Sicht nicht verfügbar !");
                                break;

                        }

                        break;
                    case "Export":

                        // Default sheet name for spreadsheet export; for banded views it is
                        // replaced by the first band's caption. Example: a banded view whose first
                        // band is captioned "Orders" exports to sheet "Orders", while a plain
                        // GridView keeps the default.
                        string sSheetname;
                        sSheetname = "Daten";

                        switch (grd.DefaultView.GetType().Name)
                        {
                            case "AdvBandedGridView":
                            case "SDAdvBandedGridView":
                                // The Bands.Count check keeps Bands[0] from being read on a banded
                                // view with no bands, which leaves the default name in place.
                                if (((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).Bands.Count > 0)
                                {
                                    sSheetname = ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).Bands[0].Caption;
                                }
                                break;
                            case "BandedGridView":
                                if (((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).Bands.Count > 0)
                                {
                                    sSheetname = ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).Bands[0].Caption;
                                }
                                break;
                        }


                        string s;
                        string t;
                        string f;

                        //' Hilfs-Variablen
                        t = "Grid exportieren... ";
                        s = "";
                        f = "Grid";
                        using (SaveFileDialog dlg = new SaveFileDialog())
                        {

                            // The filter order sets the dialog's file types: txt, pdf, xls, xlsx,
                            // csv. AddExtension appends the chosen type's extension when the user
                            // types a bare name such as "Grid".
                            s = s + "Textdatei (TXT)|*.txt|PDF |*.pdf|Exceldatei (XLS)|*.xls|Exceldatei (XLSX)|*.xlsx|CSV Datei (CSV)|*.csv";
                            dlg.Title = t;
                            dlg.Filter = s;
                            dlg.AddExtension = true;
                            dlg.FileName = f;

                            // The format is chosen from the file extension rather than the filter
                            // index, and each check is a separate if, so at most the one matching
                            // extension is written. An unlisted extension writes nothing.
                            if (dlg.ShowDialog() == DialogResult.OK)
                            { 
                                if (Routines.FileExtension(dlg.FileName) == "txt")
                                {
                                    // Text export uses the separator from the INI settings and
                                    // quotes strings that contain it, so a value holding the
                                    // separator stays in one field.
                                    var optionsTextSrc = new TextExportOptions();
                                    optionsTextSrc.Separator = IniValues.ExportGridSeperator;
                                    optionsTextSrc.QuoteStringsWithSeparators = true;
                                    grd.DefaultView.ExportToText(dlg.FileName, optionsTextSrc);
                                }
                                // PDF and both Excel formats are written only when
                                // DemoLicenceHandler returns true for their feature key; otherwise
                                // the dialog closes without a file.
                                if (Routines.FileExtension(dlg.FileName) == "pdf" && DemoLicenceHandler("PDFExport") == true)
                                {
                                    grd.DefaultView.ExportToPdf(dlg.FileName);
                                }
                                if (Routines.FileExtension(dlg.FileName) == "xls" && DemoLicenceHandler("ExportMSOffice") == true)
                                {
                                    // Suppressing the 256-column and 65536-row warnings lets the
                                    // legacy xls export proceed without prompting on wide or long
                                    // grids. TextExportMode.Text writes cell values as text.
                                    var optionsXlsSrc = new XlsExportOptions();
                                    optionsXlsSrc.Suppress256ColumnsWarning = true;
                                    optionsXlsSrc.Suppress65536RowsWarning = true;
                                    optionsXlsSrc.TextExportMode = TextExportMode.Text;
                                    optionsXlsSrc.SheetName = sSheetname;
                                    grd.DefaultView.ExportToXls(dlg.FileName, optionsXlsSrc);
                                }
                                if (Routines.FileExtension(dlg.FileName) == "xlsx" && DemoLicenceHandler("ExportMSOffice") == true)
                                {
                                    var optionsXlsSrc = new XlsxExportOptions();
                                    optionsXlsSrc.TextExportMode = TextExportMode.Text;
                                    optionsXlsSrc.SheetName = sSheetname;
                                    grd.DefaultView.ExportToXlsx(dlg.FileName, optionsXlsSrc);
                                }
                                // CSV is not produced by the view's exporter but from the
                                // DataTable that SDGridHelper.FilterDataSource builds from the
                                // grid, and is written by Routines.ExportToCSV.
                                if (Routines.FileExtension(dlg.FileName) == "csv")
                                {
                                    Routines.ExportToCSV(dlg.FileName, ZallaFen.SDGridHelper.FilterDataSource(grd));
                                }
                            }
                        }
                        break;
                    // The custom header path needs both the INI switch and a banded view with at
                    // least one visible band; every other case, including card and layout views,
                    // uses the grid's own print preview.
                    case "Druck":
                        bWait = true;
                        if (IniValues.Program_GridPrintingUseCustomHeader == true)
                        {
                            switch (grd.DefaultView.GetType().Name)
                            {
                                case "AdvBandedGridView":
                                case "SDAdvBandedGridView":

                                    if (((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)(grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)).Bands.VisibleBandCount > 0)
                                    {
                                        bWait = false;
                                    }
                                    break;

                                case "BandedGridView":
                                    if (((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)(grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)).Bands.VisibleBandCount > 0)
                                    {
                                        bWait = false;
                                    }
                                    break;
                            }
                        }

                        if (bWait == true)
                        {
                            grd.ShowPrintPreview();
                        }
                        else
                        {
                            // A new printing system and component link are created per print so
                            // the header handler is attached to this link only; CreateDocument
                            // must run before ShowPreview so the header area event fires and the
                            // caption is drawn.
                            var link = new PrintableComponentLink(new PrintingSystem()) { Component = grd };
                            link.CreateReportHeaderArea += new CreateAreaEventHandler(link_CreateReportHeaderArea);
                            link.CreateDocument();
                            link.ShowPreview();
                        }
                        break;
                    // The pivot form gets the DataTable built from the grid and is disposed after
                    // its modal dialog closes.
                    case "PivotGrid":
                        {
                            DataTable dt;
                            dt = ZallaFen.SDGridHelper.FilterDataSource(grd);
                            frmPivotGrid frm = new frmPivotGrid(this, "", "", dt, AppRoutines.RessourceTemplateType.TypeUnknownTable);
                            frm.ShowDialog();
                            frm.Dispose();
                        }
                        break;
                    // Each view type is cast separately because the filter options and
                    // ShowFilterEditor are reached through the concrete view class. The editor
                    // opens for the focused column.
                    case "FilterEditor":
                        switch (grd.DefaultView.GetType().Name)
                        {
                            case "AdvBandedGridView":
                            case "SDAdvBandedGridView":
                                ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).OptionsFilter.UseNewCustomFilterDialog = true;
                                ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).ShowFilterEditor(((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).FocusedColumn);
                                break;
                            case "BandedGridView":
                                ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).OptionsFilter.UseNewCustomFilterDialog = true;
                                ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).ShowFilterEditor(((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).FocusedColumn);
                                break;
                            case "GridView":
                                ((DevExpress.XtraGrid.Views.Grid.GridView)grd.DefaultView).OptionsFilter.UseNewCustomFilterDialog = true;
                                ((DevExpress.XtraGrid.Views.Grid.GridView)grd.DefaultView).ShowFilterEditor(((DevExpress.XtraGrid.Views.Grid.GridView)grd.DefaultView).FocusedColumn);
                                break;
                            case "CardView":
                                ((DevExpress.XtraGrid.Views.Card.CardView)grd.DefaultView).OptionsFilter.UseNewCustomFilterDialog = true;
                                ((DevExpress.XtraGrid.Views.Card.CardView)grd.DefaultView).ShowFilterEditor(((DevExpress.XtraGrid.Views.Card.CardView)grd.DefaultView).FocusedColumn);
                                break;
                            case "LayoutView":
                                ((DevExpress.XtraGrid.Views.Layout.LayoutView)grd.DefaultView).OptionsFilter.UseNewCustomFilterDialog = true;
                                ((DevExpress.XtraGrid.Views.Layout.LayoutView)grd.DefaultView).ShowFilterEditor(((DevExpress.XtraGrid.Views.Layout.LayoutView)grd.DefaultView).FocusedColumn);
                                break;
                        }
                        break;
                    // Each click advances one step in a fixed cycle: any grid or banded view
                    // becomes CardView, CardView becomes LayoutView, and LayoutView returns to
                    // AdvBandedGridView.
                    case "ChangeView":

                        string sLayoutFilePath;
                        sLayoutFilePath = "";
                        switch (grd.DefaultView.GetType().Name)
                        {
                            case "AdvBandedGridView":
                            case "SDAdvBandedGridView":
                            case "BandedGridView":
                            case "GridView":
                                // A saved layout for the target view type is only passed on when
                                // automatic reloading is on and the file exists; otherwise the
                                // empty path is passed and the view changes without a layout.
                                if (IniValues.ReloadGridLayoutAutomatically == true)
                                {
                                    string sLayoutPath;
                                    sLayoutPath = ZallaFen.SDGridHelper.GetDefaultGridLayoutPath(grd, AppPath, UserId, "CardView");
                                    if (File.Exists(sLayoutPath) == true)
                                    {
                                        sLayoutFilePath = sLayoutPath;
                                    }

                                }
                                // Removing the handler before adding it keeps grd_MouseUp attached
                                // exactly once however often the cycle is run, since the grid's
                                // own menu handling does not cover card and layout views.
                                if (ZallaFen.SDGridHelper.ChangeViewType(grd, "CardView", sLayoutFilePath) == true)
                                {
                                    ((System.Windows.Forms.Control)grd).MouseUp -= grd_MouseUp;
                                    ((System.Windows.Forms.Control)grd).MouseUp += grd_MouseUp;
                                }
                                break;
                            case "CardView":
                                if (IniValues.ReloadGridLayoutAutomatically == true)
                                {
                                    string sLayoutPath;
                                    sLayoutPath = ZallaFen.SDGridHelper.GetDefaultGridLayoutPath(grd, AppPath, UserId, "LayoutView");
                                    if (File.Exists(sLayoutPath) == true)
                                    {
                                        sLayoutFilePath = sLayoutPath;
                                    }
                                }
                                if (ZallaFen.SDGridHelper.ChangeViewType(grd, "LayoutView", sLayoutFilePath) == true)
                                {
                                    ((System.Windows.Forms.Control)grd).MouseUp -= grd_MouseUp;
                                    ((System.Windows.Forms.Control)grd).MouseUp += grd_MouseUp;
                                }
                                break;
                            case "LayoutView":
                                // Returning to the banded view detaches grd_MouseUp and passes no
                                // layout path, so the banded view comes back without a reloaded
                                // layout.
                                if (ZallaFen.SDGridHelper.ChangeViewType(grd, "AdvBandedGridView", "") == true)
                                {
                                    ((System.Windows.Forms.Control)grd).MouseUp -= grd_MouseUp;
                                }
                                break;
                        }
                        break;
                    case "StyleFormats":
                        ZallaFen.SDGridHelper.ShowStyleFormatDialog(grd);
                        break;

                    // Toggles the auto filter row for grid and banded views; card and layout views
                    // only show a message because they have no filter row.
                    case "FilterRow":
                        switch (grd.DefaultView.GetType().Name)
                        {
                            case "AdvBandedGridView":
                            case "SDAdvBandedGridView":
                                if (((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).OptionsView.ShowAutoFilterRow == true)
                                {
                                    ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).OptionsView.ShowAutoFilterRow = false;
                                }
                                else
                                {
                                    ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).OptionsView.ShowAutoFilterRow = true;
                                }
                                break;
                            case "BandedGridView":
                                if (((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).OptionsView.ShowAutoFilterRow == true)
                                {
                                    ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).OptionsView.ShowAutoFilterRow = false;
                                }
                                else
                                {
                                    ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).OptionsView.ShowAutoFilterRow = true;
                                }
                                break;
                            case "GridView":
                                if (((DevExpress.XtraGrid.Views.Grid.GridView)grd.DefaultView).OptionsView.ShowAutoFilterRow == true)
                                {
                                    ((DevExpress.XtraGrid.Views.Grid.GridView)grd.DefaultView).OptionsView.ShowAutoFilterRow = false;
                                }
                                else
                                {
                                    ((DevExpress.XtraGrid.Views.Grid.GridView)grd.DefaultView).OptionsView.ShowAutoFilterRow = true;
                                }
                                break;
                            case "CardView":
                            case "LayoutView":
                                DisplayMessage("Die Filterzeile ist nur in der Gridansicht möglich !");
                                break;
                        }
                        break;
                    case "GroupPanel":
                        switch (grd.DefaultView.GetType().Name)
                        {
                            case "AdvBandedGridView":
                            case "SDAdvBandedGridView":
                                // The footer is switched together with the group panel, so both
                                // are shown or both hidden after each click regardless of the
                                // footer's earlier state.
                                if (((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).OptionsView.ShowGroupPanel == true)
                                {
                                    ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).OptionsView.ShowGroupPanel = false;
                                    ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).OptionsView.ShowFooter = false;
                                }
                                else
                                {
                                    ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).OptionsView.ShowGroupPanel = true;
                                    ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).OptionsView.ShowFooter = true;
                                }
                                break;
                            case "BandedGridView":
                                if (((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).OptionsView.ShowGroupPanel == true)
                                {
                                    ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).OptionsView.ShowGroupPanel = false;
                                    ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).OptionsView.ShowFooter = false;
                                }
                                else
                                {
                                    ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).OptionsView.ShowGroupPanel = true;
                                    ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).OptionsView.ShowFooter = true;
                                }
                                break;
                            case "GridView":
                                if (((DevExpress.XtraGrid.Views.Grid.GridView)grd.DefaultView).OptionsView.ShowGroupPanel == true)
                                {
                                    ((DevExpress.XtraGrid.Views.Grid.GridView)grd.DefaultView).OptionsView.ShowGroupPanel = false;
                                    ((DevExpress.XtraGrid.Views.Grid.GridView)grd.DefaultView).OptionsView.ShowFooter = false;
                                }
                                else
                                {
                                    ((DevExpress.XtraGrid.Views.Grid.GridView)grd.DefaultView).OptionsView.ShowGroupPanel = true;
                                    ((DevExpress.XtraGrid.Views.Grid.GridView)grd.DefaultView).OptionsView.ShowFooter = true;
                                }
                                break;
                            case "CardView":
                            case "LayoutView":
                                DisplayMessage("Gruppierungen sind nur in der Gridansicht möglich !");
                                break;
                        }
                        break;
                    // The layout path comes from the grid, application path and user id, giving
                    // each user a separate saved layout per grid.
                    case "SaveLayout":
                        string sSaveLayoutPath;
                        sSaveLayoutPath = ZallaFen.SDGridHelper.GetDefaultGridLayoutPath(grd, AppPath, UserId);
                        AppRoutines.SaveGridLayout(grd, sSaveLayoutPath);
                        break;

                    case "RestoreLayout":
                        string sRestorePath;
                        sRestorePath = ZallaFen.SDGridHelper.GetDefaultGridLayoutPath(grd, AppPath, UserId);

                        string sCurrentForm;
                        // FindForm returns null when the grid is not on a form; the resulting
                        // exception is routed to the exception handler below.
                        sCurrentForm = grd.FindForm().Name.ToString();

                        // For these two forms a form-level layout file is used when the user has
                        // none. Example: grid "grdMain" on frmAdministrationSales falls back to
                        // AppPath + "Layout\grdMain_frmAdministrationSales.xml". The path is
                        // joined by plain concatenation, so AppPath must already end with a
                        // separator.
                        if (sCurrentForm == "frmAdministrationPurchase" || sCurrentForm == "frmAdministrationSales")
                        {
                            if ((File.Exists(sRestorePath) == false))
                            {
                                sRestorePath = AppPath + "Layout\\" + grd.Name + "_" + sCurrentForm + ".xml";
                            }

                            AppRoutines.RestoreGridLayout(grd, sRestorePath, true);
                        }
                        else
                        {
                            AppRoutines.RestoreGridLayout(grd, sRestorePath, true);

                        }
                        break;


                    case "DeleteLayout":

                        string sCurrentFormToLayout;
                        sCurrentFormToLayout = grd.FindForm().Name.ToString();


                        string sDeleteLayoutPath;
                        sDeleteLayoutPath = ZallaFen.SDGridHelper.GetDefaultGridLayoutPath(grd, AppPath, UserId);

                        // For the two forms, when no per-user layout file exists the form-level
                        // fallback path is the one checked and, if present, deleted. Other forms
                        // only ever delete the per-user file, and a missing file is skipped
                        // without error.
                        if (sCurrentFormToLayout == "frmAdministrationPurchase" || sCurrentFormToLayout == "frmAdministrationSales")
                        {
                            if ((File.Exists(sDeleteLayoutPath) == false))
                            {
                                sDeleteLayoutPath = AppPath + "Layout\\" + grd.Name + "_" + sCurrentFormToLayout + ".xml";
                            }

                            if ((File.Exists(sDeleteLayoutPath) == true))
                            {
                                File.Delete(sDeleteLayoutPath);
                            }
                        }
                        else
                        {
                            if ((File.Exists(sDeleteLayoutPath) == true))
                            {
                                File.Delete(sDeleteLayoutPath);
                            }
                        }
                        break;


                    case "FieldList":
                        switch (grd.DefaultView.GetType().Name)
                        {
                            case "AdvBandedGridView":
                            case "SDAdvBandedGridView":

                                ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grd.DefaultView).ColumnsCustomization();
                                break;
                            case "BandedGridView":
                                ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).ColumnsCustomization();
                                break;
                            case "GridView":
                                ((DevExpress.XtraGrid.Views.Grid.GridView)grd.DefaultView).ColumnsCustomization();
                                break;
                            // Card views have no column customization form, so this only turns on
                            // the quick customize button; layout views open their own
                            // customization form.
                            case "CardView":
                                ((DevExpress.XtraGrid.Views.Card.CardView)grd.DefaultView).OptionsView.ShowQuickCustomizeButton = true;
                                break;
                            case "LayoutView":
                                ((DevExpress.XtraGrid.Views.Layout.LayoutView)grd.DefaultView).ShowCustomizationForm();
                                break;
                        }
                        break;
                    case "EditUnboundColumn":
                        ZallaFen.SDGridHelper.ShowUnboundColumnsDialog(grd);
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // All command failures end here; the Standard mode of the shared handler decides
                // how the error is reported.
                mclsExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Standard);
            }
        }


        /// <summary>
        /// The wait form runs GetCompletitionMethod with the message while showing a modal dialog
        /// placed at the mouse pointer; the answer comes back through msResponse once the dialog
        /// closes.
        /// </summary>
        public string GetOpenAICompletitionTask(string sMessage)
        {
            using (WaitForm frm = new WaitForm(new Action<string>(GetCompletitionMethod), sMessage, "Warte auf Antwort ...", OpticalStyle))
            {
                frm.StartPosition = FormStartPosition.Manual;
                frm.Location = Control.MousePosition;
                frm.ShowDialog();
            }
            // msResponse is not cleared before the call, so when OpenAIClient is null it still
            // holds whatever an earlier call stored. Only a null value yields the empty string;
            // otherwise the text is trimmed.
            if (msResponse != null)
            {
                return msResponse.ToString().Trim();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Writes the result to msResponse instead of returning it, because the wait form takes an
        /// Action with no return value.
        /// </summary>
        private void GetCompletitionMethod(string sMessage)
        {
            if (OpenAIClient != null)
            {
                msResponse = OpenAIClient.GetCompletionResult(sMessage);
            }
        }

        /// <summary>
        /// Attached only while the grid shows a card or layout view (see the view cycle above). A
        /// right-click there opens the standard grid menu at the click point; other buttons and
        /// other views are ignored.
        /// </summary>
        public void grd_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                GridControl grd = (GridControl)sender;
                if ((grd != null))
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        string sView;
                        // MainView is checked here, while the menu commands check DefaultView.
                        sView = grd.MainView.GetType().Name;
                        if ((sView == "CardView" || sView == "LayoutView"))
                        {
                            ContextMenue("GridStandard", false, false, true, true, true, true).Show(grd, e.X, e.Y);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                mclsExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Standard);
            }
        }

        /// <summary>
        /// Draws the first band's caption as the printed report header and stops the band header
        /// row from printing the same text again.
        /// </summary>
        private void link_CreateReportHeaderArea(object sender, CreateAreaEventArgs e)
        {
            var link = (PrintableComponentLink)sender;

            // The component is matched by its class name, so only a link built around a
            // GridControl gets a header.
            if (link.Component.GetType().Name == "GridControl")
            {
                GridControl grd = (GridControl)link.Component;

                switch (grd.DefaultView.GetType().Name)
                {
                    case "AdvBandedGridView":
                    case "SDAdvBandedGridView":

                        var view = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;


                        if (((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)view).Bands.VisibleBandCount > 0)
                        {

                            // VisibleBandCount only shows that some band is visible, so the first
                            // band's own visibility is checked too before its caption is used.
                            bool bFirstVisible = ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)view).Bands[0].Visible;
                            string sFirstCaption = ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)view).Bands[0].GetTextCaption();

                            // With an empty caption or a hidden first band nothing is drawn and
                            // band headers still print normally.
                            if (!string.IsNullOrEmpty(sFirstCaption) && bFirstVisible == true)
                            {
                                ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)view).OptionsPrint.PrintBandHeader = false;
                                // The caption is drawn navy, 18-point bold, centred in a 500 by 40
                                // rectangle at the header's top-left. PrintBandHeader stays false
                                // on the view after this print, as nothing here sets it back.
                                TextBrick moCaption = e.Graph.DrawString(sFirstCaption, Color.Navy, new RectangleF(0, 0, 500, 40), DevExpress.XtraPrinting.BorderSide.None);
                                moCaption.Font = new Font(ZallaFen.GlobalSettings.WinFormsDefaultFontName, 18, FontStyle.Bold);
                                moCaption.StringFormat = new BrickStringFormat(StringAlignment.Center);
                            }
                        }
                        break;

                    case "BandedGridView":
                        var view2 = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;

                        if (((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)view2).Bands.VisibleBandCount > 0)
                        {

                            bool bFirstVisible = ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)view2).Bands[0].Visible;
                            string sFirstCaption = ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)view2).Bands[0].GetTextCaption();

                            if ((!string.IsNullOrEmpty(sFirstCaption) && bFirstVisible == true))
                            {
                                // Same steps as the advanced banded case, applied to a
                                // BandedGridView.
                                view2.OptionsPrint.PrintBandHeader = false;
                                TextBrick moCaption = e.Graph.DrawString(sFirstCaption, Color.Navy, new RectangleF(0, 0, 500, 40), DevExpress.XtraPrinting.BorderSide.None);
                                moCaption.Font = new Font(ZallaFen.GlobalSettings.WinFormsDefaultFontName, 18, FontStyle.Bold);
                                moCaption.StringFormat = new BrickStringFormat(StringAlignment.Center);
                            }
                        }
                        break;
                }
            }
        }

    }
}
