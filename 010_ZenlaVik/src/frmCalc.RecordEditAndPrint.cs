/*
 * Drives one calculation document through editing, importing, saving, searching and printing,
 * moving data between the form's position table `mdtblPos`, the document object `mclsDocs` and a
 * report editor. Editing and saving are paired: `RecordEdit` puts the document into edit mode
 * through `SwitchEditMode(true)`, and `RecordUpdate` writes the header and every grid row back
 * inside a single database transaction. `RecordPrint` fills a report template in a hidden editor
 * form, first with the address fields, then with one detail row per position and a block of summed
 * prices, multipliers and margins, and then appends a material weight table through
 * `AppendWeightList`. Most entry points first load the record named by `sCalcID` if none is
 * loaded, and then require `ChangesUpdated()` to succeed before they go on. Every method here
 * catches its own exceptions and passes them to the application's exception handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using TXTextControl;
using TXTextControl.DocumentServer;
using ZallaFen;

namespace ZenlaVik
{
    using ZallaFen.Controls.IO;
    using static ZallaFen.GlobalSettings;

    public partial class frmCalc : DevExpress.XtraEditors.XtraForm
    {
        #region "private Methoden"
        /// <summary>
        /// Puts the loaded document into edit mode unless it is already completely processed, or
        /// its stock was already updated and the user declines the correction. A document in either
        /// state stays read-only.
        /// </summary>
        private void RecordEdit()
        {
            try
            {
                // With no record loaded, the record identified by `sCalcID` is read first, so the
                // checks below work on real data.
                if (mclsDocs.IsNothing)
                {
                    ReadAndDisplayRecord(sCalcID, ExHandler.enuExHandling.Ask);
                }

                // Pending changes must be resolved first; if `ChangesUpdated` reports failure,
                // nothing changes.
                if (!ChangesUpdated())
                {
                    return;
                }

                bool boCancel = false;

                // ist Angebot bereits vollständig bearbeitet?
                if (ZallaFen.DataHandler.CBoolean(mclsDocs.CompletelyProcessed))
                {
                    // A completely processed document is never opened for editing; the user only
                    // gets an info message.
                    mclsAppSettings.DisplayMessageBox("InfoDocCompletelyProcessed");
                    boCancel = true;
                }
                else if (ZallaFen.DataHandler.CBoolean(mclsDocs.StockUpdated) && mclsAppSettings.Question("QstStockWillBeCorrected", false) == DialogResult.No)
                {
                    // Reaching here means the stock was already updated and the user answered No
                    // to the correction question, so editing is cancelled; a Yes answer falls
                    // through and allows editing.
                    boCancel = true;
                }

                if (!boCancel)
                {
                    // An updateable document is first switched out of edit mode, which calls
                    // `CancelUpdate` and drops unsaved edits before `Edit` starts a fresh edit.
                    if (mclsDocs.IsUpdateable)
                    {
                        SwitchEditMode(false);
                    }

                    // Drag and drop onto the position grid is enabled before the UI switch;
                    // `SwitchEditMode(true)` sets the same flag again and also clears
                    // `IsModified`.
                    mclsDocs.Edit();
                    boCanDragDrop = true;
                    grdPos.AllowDrop = boCanDragDrop;
                    SwitchEditMode(true);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Imports positions from a text file or GAEB data into `mdtblPos` at grid row `row`, using
        /// a modal exchange dialog. It only works while the document is updateable. A format string
        /// other than the two handled cases does nothing.
        /// </summary>
        private void RecordImport(int row, string format)
        {
            try
            {
                if (!mclsDocs.IsUpdateable)
                {
                    return;
                }

                // Set only when the user confirms the import dialog; it decides whether the
                // positions are renumbered afterwards.
                bool boReNumber = false;
                switch (format)
                {
                    case "Textfile":
                        var frmImportText = new frmExchangeDocs1(mclsAppSettings, miIdDocType, mdtblPos);
                        // The insert position is handed to the dialog, which receives `mdtblPos`
                        // itself and so edits the position table directly.
                        frmImportText.miInsertAt = row;
                        frmImportText.ShowDialog();
                        boReNumber = frmImportText.mbOkClicked;
                        frmImportText.Dispose();
                        break;
                    case "GAEB":
                        var frmImportGaeb = new frmExchangeGAEB1(mclsAppSettings, miIdDocType, mdtblPos);
                        frmImportGaeb.miInsertAt = row;
                        frmImportGaeb.ShowDialog();
                        boReNumber = frmImportGaeb.mbOkClicked;
                        frmImportGaeb.Dispose();

                        // A confirmed GAEB import also switches the document to individual line
                        // numbers, before the renumbering below runs.
                        if (boReNumber)
                        {
                            mclsDocs.IndividualLineNumbers = true;
                        }
                        break;
                }

                // Renumbering runs once, after either dialog closes with OK, so the imported rows
                // fit into the existing numbering.
                if (boReNumber)
                {
                    PosReNumber();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Builds the printout of the calculation in a report editor form. It fills the header and
        /// address fields, adds one detail row per position with material, labour and miscellaneous
        /// prices and margins, sets the total fields, and appends the weight list. With `preview`
        /// false the document is printed and the form disposed; otherwise the form is shown to the
        /// user.
        /// </summary>
        private bool RecordPrint(bool preview)
        {
            bool functionReturnValue = false;
            try
            {
                // Datensatz ggf. anzeigen
                if (mclsDocs.IsNothing)
                {
                    // With no record loaded, the current `sCalcID` is read first, so the report
                    // has data to fill.
                    ReadAndDisplayRecord(sCalcID, ExHandler.enuExHandling.Ask);
                }

                if (!ChangesUpdated())
                {
                    return false;
                }

                FormWindowState currentState = FormWindowState.Normal;
                // The editor loads the template for the document's template type. If the user
                // cancels inside its constructor, the form comes back already disposed and
                // printing stops.
                var frmTxt = new frmReportsEditor(mclsAppSettings, ZallaFen.DataHandler.CString(mclsDocs.TemplateType), "?");

                // Cancel by user
                if (frmTxt.IsDisposed)
                {
                    return false;
                }

                // The editor's own window state is saved, because the form is shown minimized and
                // hidden while it is filled and is restored only for preview.
                currentState = frmTxt.WindowState;
                frmTxt.Text = mclsDocs.DisplayText(true);
                frmTxt.WindowState = FormWindowState.Minimized;
                frmTxt.Show();
                frmTxt.Visible = false;
                frmTxt.TemplateLoad();

                Cursor.Current = Cursors.WaitCursor;

                // All fields are written to the editor's server control; the visible text control
                // receives the result later through `AcceptFromServerControl`.
                var scontrol = frmTxt.SDTextControl.ServerControl;
                var headerfooter = scontrol.HeadersAndFooters.GetItem(HeaderFooterType.Header);

                // The loop fills the same fields once inside the page header and once in the main
                // text. If a header exists and activates, the first pass writes into it,
                // deactivates it and clears `headerfooter`; the second pass then writes into the
                // body and ends the loop. If there is no header, or activation fails, only the
                // body pass runs.
                bool debloop = false;
                while (debloop == false)
                {
                    if (headerfooter != null && !headerfooter.Activate())
                    {
                        headerfooter = null;
                    }

                    // The document's parameter string is converted and written into the matching
                    // fields first; the numbered fields below are then set one by one.
                    SDTextControlFunctions.FieldTextSet(scontrol, AppRoutines.CParamString2TxParamString(mclsDocs.ParamString));
                    frmTxt.SDTextControl.FieldTextSetF(scontrol, 99, DateTime.Now);
                    frmTxt.SDTextControl.FieldTextSet(scontrol, 111, mclsDocs.AdressFieldValGet("CompanyName1"));
                    frmTxt.SDTextControl.FieldTextSet(scontrol, 112, mclsDocs.AdressFieldValGet("CompanyName2"));
                    frmTxt.SDTextControl.FieldTextSet(scontrol, 114, mclsDocs.AdressFieldValGet("Street"));
                    // Zip and city are joined with a single space, so an empty zip still leaves a
                    // leading space before the city.
                    frmTxt.SDTextControl.FieldTextSet(scontrol, 115, mclsDocs.AdressFieldValGet("Zip") + " " + mclsDocs.AdressFieldValGet("City"));
                    frmTxt.SDTextControl.FieldTextSet(scontrol, 116, mclsDocs.AdressFieldValGet("Country"));
                    frmTxt.SDTextControl.FieldTextSet(scontrol, 123, mclsDocs.DeliveryZip + " " + mclsDocs.DeliveryCity);
                    frmTxt.SDTextControl.FieldTextSet(scontrol, 124, mclsDocs.DeliveryCountry);
                    // In demo mode an extra marker text is written into one of the fields.
                    if (RunsInDemoMode)
                    {
                        frmTxt.SDTextControl.FieldTextSetF(scontrol, 102, "*** DEMO ***");
                    }

                    if (headerfooter != null)
                    {
                        headerfooter.Deactivate();
                        headerfooter = null;
                    }
                    else
                    {
                        debloop = true;
                    }
                }

                // RAW calculation data
                double LineSumMaterialRaw = 0d;
                double LineSumMaterialSales = 0d;
                double LineSumLohnRaw = 0d;
                double LineSumLohnSales = 0d;
                double LineSumMiscRaw = 0d;
                double LineSumMiscSales = 0d;

                double LineSumSurcharge = 0d;

                // totals of the article rows
                double SumMaterialRaw = 0d;
                double SumMaterialSales = 0d;
                double SumLohnRaw = 0d;
                double SumLohnSales = 0d;
                double SumMiscRaw = 0d;
                double SumMiscSales = 0d;

                // `MultiArticle` is reused for every multiplier: for article, salary, line and
                // each total, it is recomputed just before it is written.
                float MultiArticle = 0f;
                float MultiMisc = 0f;

                double TotalLinePurchasePrice = 0d;
                double TotalLineSalesPrice = 0d;
                double TotalRebate = 0d;

                float LineHours = 0f;
                float TotalHours = 0f;
                float TotalQm = 0f;

                // Rows are counted from 1 to `iCount`, with `row - 1` as the table index; on an
                // empty table the loop is skipped and every total stays 0.
                int iCount = mdtblPos.Rows.Count;
                for (int row = 1, loopTo = iCount; row <= loopTo; row++)
                {
                    // A DBNull `PosType` becomes an empty string, and such a row is printed but
                    // never summed.
                    string poolType = mdtblPos.Rows[row - 1]["PosType"] is DBNull ? "" : mdtblPos.Rows[row - 1]["PosType"].ToString();

                    // Each position becomes one pipe-separated `name=value` string, which is
                    // passed to the template's detail row as a `ParamString`.
                    var PosData = new System.Text.StringBuilder();
                    PosData.Append("PosNr=" + mdtblPos.Rows[row - 1]["PosNr"].ToString() + "|");
                    PosData.Append("IdArticle=" + mdtblPos.Rows[row - 1]["IdArticle"].ToString() + "|");
                    PosData.Append("DescriptionLine1=" + mdtblPos.Rows[row - 1]["DescriptionLine1"].ToString() + "|");
                    PosData.Append("DescriptionLine2=" + mdtblPos.Rows[row - 1]["DescriptionLine2"].ToString() + "|");
                    PosData.Append("DescriptionDetails=" + mdtblPos.Rows[row - 1]["DescriptionDetails"].ToString() + "|");
                    PosData.Append("Text_Material=" + mclsAppSettings.Translate("Material") + "|");
                    PosData.Append("Quantity=" + DataHandler.FormatValue(mdtblPos.Rows[row - 1]["Quantity"], "#,##0.00") + "|");
                    PosData.Append("Measure=" + mdtblPos.Rows[row - 1]["Measure"].ToString() + "|");

                    // Article dimensions are only added when the article can be read; otherwise
                    // those keys are missing from the row's parameters.
                    if (mclsArticles.Read(mdtblPos.Rows[row - 1]["IdArticle"].ToString()))
                    {
                        PosData.Append("LengthMM=" + mclsArticles.LengthMM.ToString() + "|");
                        PosData.Append("WidthMM=" + mclsArticles.WidthMM.ToString() + "|");
                        PosData.Append("HeightMM=" + mclsArticles.HeightMM.ToString() + "|");
                    }

                    int iLinePieces;
                    // The number of pieces is total quantity divided by quantity, for example 12 /
                    // 4 = 3. `Convert.ToInt32` rounds to the nearest integer and on a tie to the
                    // even one, so 10 / 4 = 2.5 gives 2. A zero quantity gives 0 and avoids the
                    // division.
                    if (DataHandler.CFloat(mdtblPos.Rows[row - 1]["Quantity"]) != 0f)
                    {
                        iLinePieces = System.Convert.ToInt32(DataHandler.CFloat(mdtblPos.Rows[row - 1]["TotalQuantity"]) / DataHandler.CFloat(mdtblPos.Rows[row - 1]["Quantity"]));
                    }
                    else
                    {
                        iLinePieces = 0;
                    }

                    PosData.Append("LinePieces=" + iLinePieces.ToString() + "|");
                    PosData.Append("PurchasePriceMaterial=" + DataHandler.FormatValue(mdtblPos.Rows[row - 1]["PiecePrice"], "#,##0.00") + "|");

                    // Material purchase and sales line prices both use total quantity, the row's
                    // price unit and one of its two prices (piece price or article sales price).
                    LineSumMaterialRaw = Routines.CalcLinePrice(DataHandler.CFloat(mdtblPos.Rows[row - 1]["TotalQuantity"]), DataHandler.CDouble(mdtblPos.Rows[row - 1]["PiecePrice"]), 0, (uint)DataHandler.CInt(mdtblPos.Rows[row - 1]["PriceUnit"]));
                    LineSumMaterialSales = Routines.CalcLinePrice(DataHandler.CFloat(mdtblPos.Rows[row - 1]["TotalQuantity"]), DataHandler.CDouble(mdtblPos.Rows[row - 1]["SalesPriceArticle"]), 0, (uint)DataHandler.CInt(mdtblPos.Rows[row - 1]["PriceUnit"]));
                    MultiArticle = 0f;
                    // The multiplier is sales divided by purchase; for example purchase 100 and
                    // sales 130 give 1.3000. A zero purchase price gives 0 instead of a division
                    // by zero.
                    if (LineSumMaterialRaw != 0d)
                    {
                        MultiArticle = Convert.ToSingle(LineSumMaterialSales) / Convert.ToSingle(LineSumMaterialRaw);
                    }

                    PosData.Append("MultiArticle=" + MultiArticle.ToString("0.0000") + "|");

                    PosData.Append("Text_Salary=" + mclsAppSettings.Translate("Lohn") + "|");
                    PosData.Append("Minutes=" + DataHandler.FormatValue(mdtblPos.Rows[row - 1]["Minutes"], "0.00") + "|");
                    PosData.Append("SalaryPerHour=" + DataHandler.FormatValue(mdtblPos.Rows[row - 1]["SalaryPerHour"], "0.00") + "|");
                    PosData.Append("SalesPriceSalary=" + DataHandler.FormatValue(mdtblPos.Rows[row - 1]["SalesPriceSalary"], "#,##0.00") + "|");
                    // Labour cost is total quantity times minutes times the hourly rate per
                    // minute. For example 4 pieces at 15 minutes and a rate of 48 give 4 × 15 ×
                    // 0.8 = 48; the sales side uses `SalesPriceSalary` in the same way.
                    LineSumLohnRaw = DataHandler.CFloat(mdtblPos.Rows[row - 1]["TotalQuantity"]) * DataHandler.CFloat(mdtblPos.Rows[row - 1]["Minutes"]) * (DataHandler.CDouble(mdtblPos.Rows[row - 1]["SalaryPerHour"]) / 60d);
                    LineSumLohnSales = DataHandler.CFloat(mdtblPos.Rows[row - 1]["TotalQuantity"]) * DataHandler.CFloat(mdtblPos.Rows[row - 1]["Minutes"]) * (DataHandler.CDouble(mdtblPos.Rows[row - 1]["SalesPriceSalary"]) / 60d);
                    // The salary multiplier goes into `MultiArticle` too and is printed as
                    // `MultiSalary`; a zero labour cost gives 0.
                    if (LineSumLohnRaw == 0d)
                    {
                        MultiArticle = 0f;
                    }
                    else
                    {
                        MultiArticle = Convert.ToSingle(LineSumLohnSales) / Convert.ToSingle(LineSumLohnRaw);
                    }

                    PosData.Append("MultiSalary=" + MultiArticle.ToString("0.0000") + "|");

                    PosData.Append("Text_Misc=" + mclsAppSettings.Translate("Sonstiges") + "|");
                    PosData.Append("PurchasePriceMisc=" + DataHandler.FormatValue(mdtblPos.Rows[row - 1]["PurchasePriceMisc"], "0.00") + "|");
                    PosData.Append("SalesPriceMisc=" + DataHandler.FormatValue(mdtblPos.Rows[row - 1]["SalesPriceMisc"], "#,##0.00") + "|");
                    // Miscellaneous prices are computed with a fixed price unit of 1, unlike the
                    // material prices, which use the row's `PriceUnit`.
                    LineSumMiscRaw = Routines.CalcLinePrice(DataHandler.CFloat(mdtblPos.Rows[row - 1]["TotalQuantity"]), DataHandler.CDouble(mdtblPos.Rows[row - 1]["PurchasePriceMisc"]), 0, 1);
                    LineSumMiscSales = Routines.CalcLinePrice(DataHandler.CFloat(mdtblPos.Rows[row - 1]["TotalQuantity"]), DataHandler.CDouble(mdtblPos.Rows[row - 1]["SalesPriceMisc"]), 0, 1);
                    if (LineSumMiscRaw == 0d)
                    {
                        MultiMisc = 0f;
                    }
                    else
                    {
                        MultiMisc = Convert.ToSingle(LineSumMiscSales) / Convert.ToSingle(LineSumMiscRaw);
                    }

                    PosData.Append("MultiMisc=" + MultiMisc.ToString("0.0000") + "|");

                    PosData.Append("LineQuantity=" + DataHandler.FormatValue(mdtblPos.Rows[row - 1]["TotalQuantity"], "#,##0.00") + "|");

                    PosData.Append("LinePurchasePriceArticle=" + LineSumMaterialRaw.ToString("#,##0.00") + "|");
                    PosData.Append("LineSalesPriceArticle=" + LineSumMaterialSales.ToString("#,##0.00") + "|");
                    // Artikel Deckungsbeitrag
                    double DbArtikel = LineSumMaterialSales - LineSumMaterialRaw;
                    PosData.Append("AccountCoverArticle=" + DbArtikel.ToString("#,##0.00") + "|");

                    // Line hours are total quantity times minutes divided by 60, so 4 × 15 / 60 =
                    // 1.00 hours.
                    LineHours = DataHandler.CFloat(mdtblPos.Rows[row - 1]["TotalQuantity"]) * DataHandler.CFloat(mdtblPos.Rows[row - 1]["Minutes"]) / 60f;
                    PosData.Append("LineHours=" + LineHours.ToString("#,##0.00") + "|");
                    PosData.Append("Text_Hour=h|");

                    PosData.Append("LinePurchasePriceSalary=" + LineSumLohnRaw.ToString("#,##0.00") + "|");
                    PosData.Append("LineSalesPriceSalary=" + LineSumLohnSales.ToString("#,##0.00") + "|");
                    // Lohn Deckungsbeitrag
                    DbArtikel = LineSumLohnSales - LineSumLohnRaw;
                    PosData.Append("AccountCoverSalary=" + DbArtikel.ToString("#,##0.00") + "|");

                    PosData.Append("LineQuantityMisc=" + DataHandler.FormatValue(mdtblPos.Rows[row - 1]["TotalQuantity"], "#,##0.00") + "|");
                    PosData.Append("LinePurchasePriceMisc=" + LineSumMiscRaw.ToString("#,##0.00") + "|");
                    PosData.Append("LineSalesPriceMisc=" + LineSumMiscSales.ToString("#,##0.00") + "|");
                    // Sonstiges Deckungsbeitrag
                    DbArtikel = LineSumMiscSales - LineSumMiscRaw;
                    PosData.Append("AccountCoverMisc=" + DbArtikel.ToString("#,##0.00") + "|");

                    PosData.Append("Text_Amount=" + mclsAppSettings.Translate("Gesamt") + "|");

                    // Gesamt
                    double linepriceRaw = LineSumMaterialRaw + LineSumLohnRaw + LineSumMiscRaw;
                    PosData.Append("LinePurchasePrice=" + linepriceRaw.ToString("#,##0.00") + "|");
                    double linepriceSales = LineSumMaterialSales + LineSumLohnSales + LineSumMiscSales;
                    PosData.Append("LineSalesPrice=" + linepriceSales.ToString("#,##0.00") + "|");
                    if (linepriceRaw == 0d)
                    {
                        MultiArticle = 0f;
                    }
                    else
                    {
                        MultiArticle = Convert.ToSingle(linepriceSales) / Convert.ToSingle(linepriceRaw);
                    }

                    PosData.Append("LineMulti=" + MultiArticle.ToString("0.0000") + "|");
                    // Gesamt Deckungsbeitrag
                    DbArtikel = linepriceSales - linepriceRaw;
                    PosData.Append("AccountCover=" + DbArtikel.ToString("#,##0.00") + "|");

                    PosData.Append("Text_Surcharge=" + mclsAppSettings.Translate("Mehrkosten") + "|");
                    double dSurcharge = DataHandler.CDouble(mdtblPos.Rows[row - 1]["Surcharge"]);
                    PosData.Append("Surcharge=" + dSurcharge.ToString("#,##0.00") + "|");
                    // The line surcharge is total quantity times the per-piece surcharge, for
                    // example 4 × 2.50 = 10.00.
                    double dLineSurcharge = DataHandler.CFloat(mdtblPos.Rows[row - 1]["TotalQuantity"]) * dSurcharge;
                    PosData.Append("LineSurcharge=" + dLineSurcharge.ToString("#,##0.00") + "|");

                    var ParamString = new ParamString(PosData.ToString());
                    // The detail row is inserted at the zero-based table index; the `StopAndThrow`
                    // setting makes a failing row end the whole print through the outer catch.
                    frmTxt.SDTextControl.DetailRowInsert(scontrol, row - 1, AppRoutines.CParamString2TxParamString(ParamString), false, SDTextControl.enuExHandling.StopAndThrow);


                    // Only positions of type "A" feed the totals, the hours, the area and the
                    // surcharge sum; all other rows only appear as detail rows.
                    if (poolType == "A")
                    {
                        SumMaterialRaw += LineSumMaterialRaw;
                        SumMaterialSales += LineSumMaterialSales;

                        SumLohnRaw += LineSumLohnRaw;
                        SumLohnSales += LineSumLohnSales;

                        SumMiscRaw += LineSumMiscRaw;
                        SumMiscSales += LineSumMiscSales;

                        TotalHours += LineHours;
                        TotalQm += DataHandler.CFloat(mdtblPos.Rows[row - 1]["SurfaceQm"]);
                        LineSumSurcharge += dLineSurcharge;
                    }
                }

                // Material
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 200, SumMaterialRaw);
                // Each total block below follows the same pattern: purchase sum, multiplier (0
                // when the purchase sum is 0), sales sum and margin.
                if (SumMaterialRaw == 0d)
                {
                    MultiArticle = 0f;
                }
                else
                {
                    MultiArticle = Convert.ToSingle(SumMaterialSales) / Convert.ToSingle(SumMaterialRaw);
                }

                frmTxt.SDTextControl.FieldTextSetF(scontrol, 201, MultiArticle);
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 202, SumMaterialSales);
                // DB
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 203, SumMaterialSales - SumMaterialRaw);

                frmTxt.SDTextControl.FieldTextSetF(scontrol, 206, TotalHours);

                // Lohn
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 207, SumLohnRaw);
                if (SumLohnRaw == 0d)
                {
                    MultiArticle = 0f;
                }
                else
                {
                    MultiArticle = Convert.ToSingle(SumLohnSales) / Convert.ToSingle(SumLohnRaw);
                }

                frmTxt.SDTextControl.FieldTextSetF(scontrol, 208, MultiArticle);
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 209, SumLohnSales);
                // DB
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 210, SumLohnSales - SumLohnRaw);

                // Sonstiges
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 211, SumMiscRaw);
                if (SumMiscRaw == 0d)
                {
                    MultiArticle = 0f;
                }
                else
                {
                    MultiArticle = Convert.ToSingle(SumMiscSales) / Convert.ToSingle(SumMiscRaw);
                }

                frmTxt.SDTextControl.FieldTextSetF(scontrol, 212, MultiArticle);
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 213, SumMiscSales);
                // DB
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 214, SumMiscSales - SumMiscRaw);

                // Gesamt
                TotalLinePurchasePrice = SumMaterialRaw + SumLohnRaw + SumMiscRaw;
                TotalLineSalesPrice = SumMaterialSales + SumLohnSales + SumMiscSales;
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 220, TotalLinePurchasePrice);
                if (TotalLinePurchasePrice == 0d)
                {
                    MultiArticle = 0f;
                }
                else
                {
                    MultiArticle = Convert.ToSingle(TotalLineSalesPrice) / Convert.ToSingle(TotalLinePurchasePrice);
                }

                frmTxt.SDTextControl.FieldTextSetF(scontrol, 221, MultiArticle);
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 222, TotalLineSalesPrice);
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 223, TotalLineSalesPrice - TotalLinePurchasePrice);

                // Mehrkosten
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 250, LineSumSurcharge);
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 251, LineSumSurcharge);

                // Rabatt
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 224, mclsDocs.AdditionalRebat);

                // Zwischensumme
                TotalLinePurchasePrice += LineSumSurcharge;
                TotalLineSalesPrice += LineSumSurcharge;

                // The rebate amount is computed from the sales total and the document's additional
                // rebate, and is then added to the sales total; which way it moves the total
                // depends on the sign `CalcRebat` returns.
                TotalRebate = Routines.CalcRebat(TotalLineSalesPrice, DataHandler.CFloat(mclsDocs.AdditionalRebat));
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 225, TotalRebate);

                // Zwischensumme Salesprice +- Rebate
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 226, TotalLinePurchasePrice);
                TotalLineSalesPrice += TotalRebate;
                // The final multiplier compares the sales total after rebate with the purchase
                // total including surcharge; a zero purchase total gives 0.
                if (TotalLinePurchasePrice == 0d)
                {
                    MultiArticle = 0f;
                }
                else
                {
                    MultiArticle = Convert.ToSingle(TotalLineSalesPrice) / Convert.ToSingle(TotalLinePurchasePrice);
                }

                frmTxt.SDTextControl.FieldTextSetF(scontrol, 227, MultiArticle);
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 228, TotalLineSalesPrice);
                // DB
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 229, Convert.ToDouble(TotalLineSalesPrice - TotalLinePurchasePrice));

                // Fläche
                frmTxt.SDTextControl.FieldTextSetF(scontrol, 290, TotalQm);

                // Weight list
                AppendWeightList(scontrol);

                // The filled server document is moved into the visible editor control and marked
                // unmodified.
                frmTxt.SDTextControl.AcceptFromServerControl();
                frmTxt.IsModified = false;

                // Printing disposes the editor right after `DocumentPrint`. Preview instead moves
                // the cursor to the top, makes the form visible and restores the window state
                // saved earlier.
                if (!preview)
                {
                    frmTxt.DocumentPrint(false);
                    frmTxt.Dispose();
                }
                else
                {
                    frmTxt.SDTextControl.CursorHome();
                    frmTxt.Visible = true;
                    frmTxt.WindowState = currentState;
                }
            }
            catch (Exception Excep)
            {
                mclsAppSettings.ExHandler.ShowException(Excep);
            }
            finally
            {
                // The wait cursor is reset in every case, including cancellation and exceptions.
                Cursor.Current = Cursors.Default;
            }

            // `functionReturnValue` keeps its initial value false on every path shown here.
            return functionReturnValue;
        }

        /// <summary>
        /// Appends a material weight table at the end of the server document. It loads a separate
        /// template into the current selection and fills its detail table with one row per entry of
        /// `mclsDocs.WeightList`. A null or empty list adds nothing, not even the line feed.
        /// </summary>
        private void AppendWeightList(ServerTextControl servercontrol)
        {
            try
            {
                DataTable weightList = mclsDocs.WeightList;
                if (weightList == null || weightList.Rows.Count == 0)
                {
                    return;
                }

                string sTemplateName = "calc_weights";
                // The template file name is built from the templates path, a fixed file name and
                // the template name as the extension; `sTemplateName` is also used to find the
                // matching field list.
                string sReportFile = AppSettings.TemplatesPath + "Stueckliste_Materialanteile." + sTemplateName;

                Dictionary<string, TxControlDataField> dctFields = null;
                Dictionary<int, List<TxControlDataField>> detailtables = null;

                // Append a paragraph - takes the text cursor to a new line if there wasn't added a new line before
                SDTextControlFunctions.CursorEnd(servercontrol);
                SDTextControlFunctions.InsertLineFeed(servercontrol);

                SDTextControlFunctions.CursorEnd(servercontrol);
                // Loading into the selection at the cursor inserts the template's content instead
                // of replacing the whole document.
                servercontrol.Selection.Load(sReportFile, StreamType.WordprocessingML);

                // read the field names from file to load all fields within the selected textcontrol range
                SDTextControlFunctions.FieldFileLoad(sTemplateName, AppSettings.FieldsPath, ref dctFields);

                // get all detailfields of the last PC
                SDTextControlFunctions.DetailTableGetInfos(servercontrol, 2000, ref dctFields, ref detailtables);

                // delete possible next entrys
                SDTextControlFunctions.DetailTableFieldRowClear(servercontrol, 2000);

                // `TablesProcessed` is shared by reference across all row inserts so the insert
                // routine can track which tables it has already handled.
                System.Collections.IList TablesProcessed = new System.Collections.ArrayList();
                int r = 0;
                // The row index `r` starts at 0 and rises by one per list row, so the rows appear
                // in the list's order.
                foreach (DataRow row in weightList.Rows)
                {
                    // Weights are formatted with three decimals, for example 12.5 becomes 12.500.
                    var ParamValue = new ParamString("IdMaterial=" + row["IdMaterial"].ToString()
                                                   + "|Material=" + DataHandler.CString(row["Material"])
                                                   + "|WeightKg=" + DataHandler.FormatValue(row["WeightKg"], "0.000"));
                    SDTextControlFunctions.DetailRowInsert(servercontrol, r, AppRoutines.CParamString2TxParamString(ParamValue), SDTextControl.enuExHandling.StopAndThrow, 2000, dctFields, ref TablesProcessed, detailtables);
                    r += 1;
                }
            }
            catch (Exception Excep)
            {
                mclsAppSettings.ExHandler.ShowException(Excep);
            }
        }

        /// <summary>
        /// Lets the user pick a document of the current type in a search dialog and loads it. An
        /// empty selection, or a refusal to leave the current edit through `CancelEdit`, leaves the
        /// displayed record unchanged.
        /// </summary>
        private void RecordSearch()
        {
            try
            {
                var frmSearching = new frmCalcSearching(mclsAppSettings, false);
                frmSearching.miParamDocType = miIdDocType;
                // The dialog title is the text of the current document type.
                frmSearching.Text = mclsDocs.DocText(miIdDocType);
                frmSearching.ShowDialog();
                // The selection is read before the dialog is disposed, because it can no longer be
                // read once the form is released.
                string sSelectedID = frmSearching.SelectedID;
                frmSearching.Dispose();

                if (sSelectedID != "")
                {
                    if (!CancelEdit())
                    {
                        return;
                    }

                    ReadAndDisplayRecord(sSelectedID, ExHandler.enuExHandling.Ask);
                }
            }
            catch (Exception Excep)
            {
                mclsAppSettings.ExHandler.ShowException(Excep);
            }
        }

        /// <summary>
        /// Saves the loaded document and all its positions inside a single transaction and returns
        /// true on success. Positions are recalculated first, the header is updated, all stored
        /// detail rows are deleted and every grid row is written again in grid order. On failure
        /// the transaction is rolled back, the edit mode saved at the start is restored, and the
        /// exception is handled as `OnEx` says; the method then returns false.
        /// </summary>
        private bool RecordUpdate(ExHandler.enuExHandling OnEx)
        {
            IDbCommand command = null;
            IDbTransaction transaction = null;
            bool functionReturnValue = false;
            // The edit mode is captured before anything runs so the catch block can put it back,
            // because a failed `Update` may leave it changed.
            var SaveEditMode = mclsDocs.EditMode;
            try
            {
                // Positions are recalculated before the transaction starts, so the saved rows hold
                // current values.
                PosReCalc(ExHandler.enuExHandling.Ask);

                transaction = mclsAppSettings.Connection.BeginTransaction();
                command = mclsAppSettings.Connection.CreateCommand();
                command.Transaction = transaction;
                // The document object gets the same transaction, so its header and detail writes
                // are committed or rolled back together.
                mclsDocs.Transaction = transaction;

                // update InfoDoc-Entry
                mclsDocs.Update();

                // update details
                mclsDocs.Details.DeleteAll();
                int iCount = mdtblPos.Rows.Count;
                for (var row = 0; row <= iCount - 1; row++)
                {
                    mclsDocs.Details.Add();
                    mclsDocs.Details.Line = row + 1;
                    mclsDocs.Details.PosNr = mdtblPos.Rows[row]["PosNr"];
                    mclsDocs.Details.dataRow = mdtblPos.Rows[row];
                    mclsDocs.Details.Update();
                }

                // The document ID is read before commit and afterwards becomes `sCalcID`, so a
                // newly created document can be reloaded and printed by its ID.
                int iIdDoc = System.Convert.ToInt32(mclsDocs.IdDoc);
                transaction.Commit();

                FormDisplayTitle();

                sCalcID = iIdDoc.ToString();
                IsModified = false;
                functionReturnValue = true;
            }
            catch (Exception ex)
            {
                // Rollback only runs if the transaction was started; a failure inside `PosReCalc`
                // leaves it null.
                if (transaction is object)
                {
                    transaction.Rollback();
                }

                mclsDocs.EditMode = SaveEditMode;
                mclsAppSettings.ExHandler.HandleException(ex, OnEx);
            }
            finally
            {
                if (command is object)
                {
                    command.Cancel();
                }

                // The document's transaction reference is cleared on every path so later
                // operations do not use the finished transaction.
                mclsDocs.Transaction = null;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Switches the form's buttons, menus and grid between edit mode (`bAllowEdit` true) and
        /// browse mode. In edit mode save, cancel and line editing are enabled while navigation and
        /// search are disabled; browse mode does the reverse.
        /// </summary>
        private void SwitchEditMode(bool bAllowEdit)
        {
            btnCancel.Enabled = bAllowEdit;
            btnCheck.Enabled = bAllowEdit;
            btnEdit.Enabled = !bAllowEdit;
            btnNew.Enabled = !bAllowEdit;
            btnNext.Enabled = !bAllowEdit;
            btnPrevious.Enabled = !bAllowEdit;
            btnSearch.Enabled = !bAllowEdit;

            mnuDoc_Show.Enabled = !bAllowEdit;
            mnuDoc_Edit.Enabled = !bAllowEdit;
            mnuDoc_Save.Enabled = bAllowEdit;

            mnuEdit_AddLine.Enabled = bAllowEdit;
            mnuEdit_InsertLine.Enabled = bAllowEdit;
            mnuEdit_DeleteLine.Enabled = bAllowEdit;
            mnuEdit_IndentDecrease_Line.Enabled = bAllowEdit;
            mnuEdit_IndentIncrease_Line.Enabled = bAllowEdit;
            mnuEdit_PosSwitch.Enabled = bAllowEdit;

            // Search controls are refreshed after the menus change, so their visibility matches
            // the new mode.
            SearchVisibility();

            if (bAllowEdit)
            {
                boCanDragDrop = true;
                grdPos.AllowDrop = boCanDragDrop;
                grdPos.Focus();
                // Entering edit mode starts with a clean modified flag, so only changes made from
                // now on count.
                IsModified = false;
            }
            else
            {
                // when cancel: restore saved record
                mclsDocs.CancelUpdate();

                boCanDragDrop = false;
                grdPos.AllowDrop = boCanDragDrop;

                // remove selection marks in grid
                if (CurrentRowIndex != -1)
                {
                    GridView1.UnselectRow(CurrentRowIndex);
                }

                txtSuchfeld.Focus();
            }
        }
        #endregion
    }
}
