/*
 * Recalculates and renumbers every position of a merchandise document. It works either on a detail
 * DataTable or, when a text control is passed, on that control's detail table rows. PosReNumber
 * walks the rows once, in order, keeping counters for subgroups ("H"), groups ("T") and items.
 * From these it sets position numbers, line prices, VAT, gross amounts, weights, stock figures and
 * article images according to each row's type. Net, gross, rebate, discount and weight totals
 * build up in locals, and with a control also in up to three VAT slots. The finally block passes
 * all of them to DisplaySums, even after a failure.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using AlneZo;
using ZallaFen.GAEB;
using SDGlobalSettings;
using BelmeTo.OpenAI;
using BelmeTo.OperatingSettings;
using ZallaFen.OpenStreetMap;
using ZallaFen.Select;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;
using ZenlaVik.Texts;
using SDXMLInvoice.Bindings.Standards.Common_Basic.CommonBasicComponents_1;
using SDXMLInvoice.Bindings.Standards.Common_CrossIndustryInvoice.CommonCrossIndustryInvoiceComponents_1;
using SDXMLInvoice.Bindings.Standards.Common_CrossIndustryInvoice.QualifiedDataTypes_1;
using SDXMLInvoice.Bindings.Standards.Common_CrossIndustryInvoice.UnqualifiedDataTypes_1;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZenlaVik
{
  /// <summary>
  /// Allgemeine Routinen, die Programmbereiche übergreifend genutzt werden können.
  /// </summary>
  public partial class AppRoutines
  {
#pragma warning disable
        /// <summary>
        /// Erneuert Positionsdatenstruktur nach Insert, Update, Delete, Umstellung von e-Belegen und MwSt.-Umstellung.
        /// </summary>
        /// <param name="mdtblPos">Positionsdatentabelle im Docs-Objekt</param>
        /// <returns>Nettosumme</returns>
        public static double PosReNumber(ZallaFen.Controls.IO.SDTextControl ctlX, ZenlaVik.Tables.DocsMerchandise mclsDocs, ref DataTable mdtblPos, bool boRecalcVat, ref List<ParamString> lstImageSizes,  
          ref List<ParamString> lstGroupsValues, AppSettings mclsAppSettings, ref ParamString psVATValuesInlSums, DataTable dtConstants)
        {
            // The wait cursor set here goes back to the default in the finally block, so every
            // exit path restores it, including an exception inside the loop.
            Cursor.Current = Cursors.WaitCursor;
            // dblSum is the method's return value: the net sum of the line prices of all "A", "M",
            // "G" and "R" rows, with "G" rows entering after NegateValue. It is set back to 0 if
            // the loop throws.
            double dblSum = 0;

            //Summen für Feld PosSum
            double dblPosSum = 0;
            // dblPosSum and dblPosSumGross hold the net and gross totals of the current group. "T"
            // and "H" rows reset them and "S" rows print them. Gross values are only added in the
            // text-control path, so they stay 0 when ctlX is null.
            double dblPosSumGross = 0;
            // Collects only the line prices of "G" rows, after NegateValue, and is passed to
            // DisplaySums separately from the net sum.
            double dblRebateSum = 0;

            // Sum of line prices rounded to two places. "A", "M" and "G" rows always add to it;
            // "R" rows add only when a text control is present.
            double dblPosSalesPrice = 0;
            // Totals of everything since the last "H" row. Unlike dblPosSum they survive "T" rows,
            // so an "S" row with indent 0 can show a whole subgroup. Example: H, T, A 10, T, A 20
            // gives a main sum of 30 while the group sum is 20.
            double dblMainPosSum = 0;
            double dblMainPosSumGross = 0;
            // Weight totals in kilograms. They grow only for rows whose article was found in
            // dtblArticles, and only in the text-control path.
            double decTotalGrossWeight = 0;
            double decTotalNetWeight = 0;
            // Each item and rebate row adds the price computed with both PlusMinus percentages set
            // to 0, minus the price computed with them. If those two calls return 100 and 90, then
            // 10 is added.
            double decTotalDiscount = 0; //Rabatt aus Listenpreis

            // Position number of the current row. Row types without a number set it to "", and "L"
            // rows copy their stored PosNr, so the write-back after the switch leaves those rows
            // as they are.
            string? sPosNumber = "";
            // Reset for every row. Item branches fill it from IdArticle for the article lookup,
            // measures and images; "L" rows read it only when placing an image.
            string sIdArticle = "";
            // miSubSubPos counts "H" rows, miMainPos counts "T" rows within the current "H", and
            // miSubPos counts item and rebate rows within the current "T". "S", "V" and "L" rows
            // never reset them, so item numbering runs on across those rows.
            int miMainPos = 0;
            int miSubPos = 0;
            int miSubSubPos = 0;
            // dblTempSum carries the current row's net line price through the item and rebate
            // branches. dblTempInclVATSum holds its gross amount; it is reset for each item row
            // and only set in the text-control path.
            double dblTempSum = 0;
            double dblTempInclVATSum = 0;

            // The document's VAT settings as a string, passed to every VAT id and VAT rate lookup
            // below.
            string sALTax = mclsDocs.VATSettings.ToString();
            // Decimal places used for line prices, converted prices, and per-line gross and VAT
            // amounts. Piece prices including VAT use a fixed 2 places instead.
            int iRoundPieceprice = mclsAppSettings.IniValues.DocsDefaultDecimalPlaces;

            // The second currency symbol and the two free position field texts are copied
            // unchanged into every item and rebate row of the text control.
            string sCurrencySymbol2 = mclsAppSettings.IniValues.CurrencySymbol2;
            string sFPField1 = mclsAppSettings.IniValues.DocsFreePositionField1;
            string sFPField2 = mclsAppSettings.IniValues.DocsFreePositionField2;
            // Set from the template option only when a text control is present, and passed to
            // every DetailRowSet and DetailColSetValue call.
            bool boTemplate = false;
            ParamString? psPosData;
            DataTable dtblPosData;
            DataTable? dtblArticles = null;

            // With a null table the document's details are queried. The result is also stored in
            // the caller's variable, because mdtblPos is passed by ref.
            if (mdtblPos == null)
            {
                mdtblPos = mclsDocs.Details.Query("");
            }
            // All table-path edits go to this copy. It replaces mdtblPos only after the loop
            // completes, so an exception leaves the caller's table unchanged.
            dtblPosData = mdtblPos.Copy();

            // Used for the article lookup table and, when the Intrastat measures option is set,
            // for reading an article's first measure factor.
            Articles clsArticle = new Articles(mclsAppSettings.Connection);

            int iRowCount = 0;
            // -1 means there is no image column. Image handling below runs only when a text
            // control supplies a column index of 0 or more.
            int iIDImageColumn = -1;
            // These stay null in the table path; every use below sits inside a branch that
            // requires ctlX.
            Dictionary<string, TxControlDataField>? dicDataFields = null;
            IList? lstData = null;
            TXTextControl.ServerTextControl? mobjDataField = null;

            // The row source depends on the mode. Without a control, rows come from the table
            // copy. With one, they come from the control's PosDatas list, which is also updated
            // row by row through lstData.
            if (ctlX == null)
            {
                iRowCount = dtblPosData.Rows.Count;
            }
            else
            {
                iRowCount = ctlX.PosDatas.Count;
                iIDImageColumn = ctlX.DetailTableImageColumn;
                dicDataFields = ctlX.UsedDetailFields;
                lstData = ctlX.PosDatas;
            }

            // Gathers the article ids the document refers to, so that all article data is loaded
            // in one query instead of one query per row.
            string sArtIDs = GetArticlesInStringFromDoc(lstData, dtblPosData);

            // A null VAT parameter is replaced by a new empty ParamString, so the VAT slots below
            // start empty. The loop fills this local, and it is what DisplaySums receives.
            ParamString psVATValuesInlSumsT = psVATValuesInlSums != null ? psVATValuesInlSums : new ParamString("");
            // The id fragment is appended to "ID " as a filter. With no ids, the filter "1 = 2"
            // matches no row, so the lookup table is empty, every Select below finds nothing, and
            // psArticleData stays null.
            if (!string.IsNullOrEmpty(sArtIDs))
                dtblArticles = clsArticle.DataTable("ID " + sArtIDs);
            else
                dtblArticles = clsArticle.DataTable("1 = 2");
            // Group and sum rows are appended to this list, so it is created when the caller
            // passes null. Existing entries are kept and new ones are added after them.
            if (lstGroupsValues == null)
                lstGroupsValues = new List<ParamString>();

            // Declared outside the try so the finally block can close the window however the loop
            // ends.
            ProgressForm? pf = null;
            try
            {
                //Währungsrechnungen
                float sglCurrValue = DataHandler.CFloat(mclsDocs.CurrencyRate);
                // A document currency rate of 0 falls back to the configured divisor.
                // ConvertCurrency uses the value for the second-currency piece and line prices.
                if (sglCurrValue == 0) sglCurrValue = DataHandler.CFloat(mclsAppSettings.IniValues.CurrencyDivisor);

                // The VAT country starts as the recipient's country and becomes the delivery
                // country when a delivery address is set. If the company record can be read and
                // its country equals the document's IdCountry, the recipient's country is
                // restored. Example: recipient 1, delivery 2, company and document both 1 gives 1.
                string sCountry = DataHandler.CString(mclsDocs.Recipients.IdCountry);
                if (!string.IsNullOrEmpty(DataHandler.CString(mclsDocs.IdDeliveryAdress)))
                {
                    sCountry = DataHandler.CString(mclsDocs.IdDeliveryCountry);
                    //Wenn Firma im Inland und Lieferadresse im Ausland egal
                    if (mclsDocs.Companies.Read(DataHandler.CString(mclsDocs.IdCompany)))
                        if (DataHandler.CInt(mclsDocs.Companies.IdCountry) == DataHandler.CInt(mclsDocs.IdCountry))
                            sCountry = DataHandler.CString(mclsDocs.Recipients.IdCountry);
                }

                // The progress window appears only when the option is on and the row count reaches
                // the configured minimum. It is stepped once per row.
                if (mclsAppSettings.IniValues.DocsShowPositionProgress)
                {
                    if (iRowCount >= mclsAppSettings.IniValues.DocsShowPositionProgressFromCount)
                    {
                        pf = new ProgressForm("aktualisiere Dokument", "", iRowCount, 9);
                        pf.Show();
                    }
                }
                // The control is hidden while rows are rewritten through its server control. It is
                // made visible again after AcceptFromServerControl has taken over the changes.
                if (ctlX != null)
                {
                    boTemplate = mclsAppSettings.IniValues.DocsFormatting_UseTemplateInDetailtable;
                    ctlX.Visible = false;
                    mobjDataField = ctlX.ServerControl;
                }

                // A single pass in row order. The order matters because counters and group sums
                // carry from one row to the next, so a row's number and an "S" row's sum depend on
                // every row above it.
                for (int ir = 0; ir < iRowCount; ir++)
                {
                    sIdArticle = "";
                    // Line numbers start at 1 for the first row. The table path writes Line
                    // straight into the copy. The control path writes it only into the
                    // ParamString, which reaches the control through DetailRowSet in the item and
                    // rebate branches.
                    if (ctlX == null)
                    {
                        psPosData = ParamString.FromDataRow(dtblPosData.Rows[ir]);
                        dtblPosData.Rows[ir]["Line"] = ir + 1;
                    }
                    else
                    {
                        psPosData = CTxParamString2ParamString(ctlX.DetailRowGet(ir));
                        psPosData.SetValue("Line", ir + 1);
                    }

                    if (pf != null)
                        pf.StepAndStatus("Zeile " + (ir + 1).ToString() + " von " + iRowCount.ToString());
                    // Adds constant-derived fields to the row data before any branch reads it.
                    AddSpecialFields2ParamString(ref psPosData, dtConstants);

                    // Unknown or empty types fall to the default branch, which only clears the
                    // position number.
                    string sPosType = DataHandler.CString(psPosData.GetValue("PosType"));
                    switch (sPosType)
                    {
                        // A "T" row starts a new group, restarting the item counter and the group
                        // sums. Example: without any "H" row, the sequence T, A, A, T, A is
                        // numbered 1., 1.1., 1.2., 2., 2.1. After one "H", the first T becomes
                        // 1.1.
                        case "T": //Main Group
                            miMainPos++;
                            miSubPos = 0;
                            if (miSubSubPos == 0)
                                sPosNumber = miMainPos + ".";
                            else
                                sPosNumber = miSubSubPos + "." + miMainPos + ".";
                            dblPosSum = 0;
                            dblPosSumGross = 0;
                            // Only with a text control is the row formatted and a copy carrying
                            // the new PosNr added to lstGroupsValues.
                            if (ctlX != null)
                            {
                                SDTextControlFunctions.DetailTableRowFormat(mobjDataField, 1000, ir, mclsAppSettings.IniValues.DocsFormatting_UseBoldOnGroups, mclsAppSettings.IniValues.DocsFormatting_UseItalicOnGroups, mclsAppSettings.IniValues.DocsFormatting_UseUnderlineOnGroups);
                                var psTempReference = new ParamString(psPosData.String);
                                psTempReference.SetValue("PosNr", sPosNumber);
                                lstGroupsValues.Add(psTempReference);
                            }
                            break;
                        // An "H" row starts a new top level, restarting the group counter, the
                        // item counter, and both the group and main sums. Example: H, T, A, H, A
                        // is numbered 1., 1.1., 1.1.1., 2., 2.1.
                        case "H": //SubGroup
                            miSubSubPos++;
                            miSubPos = 0;
                            miMainPos = 0;
                            sPosNumber = miSubSubPos + ".";
                            dblMainPosSum = 0;
                            dblMainPosSumGross = 0;
                            dblPosSum = 0;
                            dblPosSumGross = 0;
                            if (ctlX != null)
                            {
                                SDTextControlFunctions.DetailTableRowFormat(mobjDataField, 1000, ir, mclsAppSettings.IniValues.DocsFormatting_UseBoldOnMainGroups, mclsAppSettings.IniValues.DocsFormatting_UseItalicOnMainGroups, mclsAppSettings.IniValues.DocsFormatting_UseUnderlineOnMainGroups);
                                var psTempReference = new ParamString(psPosData.String);
                                psTempReference.SetValue("PosNr", sPosNumber);
                                lstGroupsValues.Add(psTempReference);
                            }
                            break;
                        // Item rows "A", "M" and "G" share this branch. The number uses whichever
                        // of the subgroup and group counters are non-zero. Example: with subgroup
                        // 2, no group and this being the third item, the number is 2.3.; with all
                        // three levels set it looks like 1.2.3.
                        case "A":
                        case "M":
                        case "G":
                            miSubPos++;
                            if (miSubSubPos == 0)
                                if (miMainPos == 0)
                                    sPosNumber = miSubPos + ".";
                                else
                                    sPosNumber = miMainPos + "." + miSubPos + ".";
                            else if (miMainPos == 0)
                                sPosNumber = miSubSubPos + "." + miSubPos + ".";
                            else
                                sPosNumber = miSubSubPos + "." + miMainPos + "." + miSubPos + ".";

                            // The article row is looked up in the preloaded table. If none
                            // matches, article-derived values such as list price, weights and EAN
                            // fall back to 0 or "".
                            sIdArticle = DataHandler.CString(psPosData.GetValue("IdArticle"));
                            ParamString? psArticleData = null;
                            DataRow[] drr = dtblArticles.Select("ID='" + sIdArticle + "'");
                            if(drr.Length > 0)
                            {
                                psArticleData = ParamString.FromDataRow(drr[0]);
                            }
                            // With VAT recalculation, the VAT id is the article's IdVAT mapped
                            // through the document VAT settings; rows without an article keep
                            // their own id. An empty result becomes "0". The id is written to the
                            // table copy in the table path, or to the ParamString with a control.
                            if(boRecalcVat)
                            {
                                string sVAT = "";  
                                if (psArticleData != null)
                                    sVAT = DataHandler.CString(mclsAppSettings.GetIdVATfromIDs(DataHandler.CInt(psArticleData.GetValue( "IdVAT")), sALTax));
                                else
                                    sVAT = DataHandler.CString(psPosData.GetValue("IdVAT"));
                                if (string.IsNullOrEmpty(sVAT))
                                    sVAT = "0";
                                if (ctlX == null)
                                    dtblPosData.Rows[ir]["IdVAT"] = sVAT;
                                else psPosData.SetValue("IdVAT", sVAT);
                            }

                          
                            int iVAT = DataHandler.CInt(psPosData.GetValue("IdVAT"));
                            int miIncludeSurcharge = DataHandler.CInt(psPosData.GetValue("CalcNetPlusSurcharge"));
                            float sglAmount = DataHandler.CFloat(psPosData.GetValue("Quantity"));
                            double dblPiecePrice = DataHandler.CDouble(psPosData.GetValue("PiecePrice"));
                            uint miPriceUnit = (uint)DataHandler.CInt(psPosData.GetValue("PriceUnit"));
                            double dblMinutes = DataHandler.CDouble(psPosData.GetValue("Minutes"));
                            double dblSalaryPerHour = DataHandler.CDouble(psPosData.GetValue("SalaryPerHour"));
                            double dblSalesPriceMisc = DataHandler.CDouble(psPosData.GetValue("SalesPriceMisc"));
                            double dblPurchasePriceMisc = DataHandler.CDouble(psPosData.GetValue("PurchasePriceMisc"));
                            double dblSurcharge = DataHandler.CDouble(psPosData.GetValue("Surcharge"));
                            double dblSurchargesPercent = DataHandler.CDouble(psPosData.GetValue("SurchargePercent"));
                            float sglPlusMinusPercent = DataHandler.CFloat(psPosData.GetValue("PlusMinusPercent"));
                            float sglPlusMinusPercent2 = DataHandler.CFloat(psPosData.GetValue("PlusMinusPercent2"));
                            double dblAdditionalCosts = DataHandler.CDouble(psPosData.GetValue("AdditionalCosts"));
                            // The list price comes only from the article; without an article it
                            // stays 0.
                            double dblListPrice = 0;
                            double dblNetPrice2 = 0;
                            if(psArticleData != null)
                              dblListPrice = DataHandler.CDouble(psArticleData.GetValue( "ListPrice"));
                            // CalcNetPlusSurcharge chooses the price base. With 0, a row that has
                            // only a piece price uses it as the purchase price: piece 8, purchase
                            // 0, list 0 gives purchase 8. With 1, an empty sales price takes the
                            // piece price, but only when no hourly salary is set. Other values
                            // leave the inputs unchanged.
                            switch (miIncludeSurcharge)
                            {
                                case 0:
                                    if (dblPurchasePriceMisc == 0 && dblListPrice == 0 && dblPiecePrice != 0)
                                        dblPurchasePriceMisc = dblPiecePrice;
                                    break;
                                case 1:
                                    if (dblSalesPriceMisc == 0 && dblPiecePrice != 0 && dblSalaryPerHour == 0)
                                        dblSalesPriceMisc = dblPiecePrice;
                                    break;
                            }

                            // The old calculation passes the absolute Surcharge; the "P" variants
                            // pass SurchargePercent. Both compute three things: the line price,
                            // the net piece price (last argument true), and the price before
                            // rebates with both PlusMinus percentages set to 0, whose difference
                            // feeds the discount total.
                            if (mclsAppSettings.IniValues.DocsUseOldCalculationType)
                            {
                                dblTempSum = Routines.CalcPosPrice(sglAmount, dblPurchasePriceMisc, dblListPrice, dblSalesPriceMisc, miPriceUnit, dblSurcharge, dblSalaryPerHour, dblMinutes, dblAdditionalCosts, sglPlusMinusPercent, sglPlusMinusPercent2, miIncludeSurcharge, DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
                                dblNetPrice2 = Routines.CalcPiecePrice(sglAmount, dblPurchasePriceMisc, dblListPrice, dblSalesPriceMisc, miPriceUnit, dblSurcharge, dblSalaryPerHour, dblMinutes, dblAdditionalCosts, sglPlusMinusPercent, sglPlusMinusPercent2, miIncludeSurcharge, true);
                                decTotalDiscount += Routines.CalcPosPrice(sglAmount, dblPurchasePriceMisc, dblListPrice, dblSalesPriceMisc, miPriceUnit, dblSurcharge, dblSalaryPerHour, dblMinutes, dblAdditionalCosts, 0, 0, miIncludeSurcharge, DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice)) - dblTempSum;
                            }
                            else
                            {
                                dblTempSum = Routines.CalcPosPriceP(sglAmount, dblPurchasePriceMisc, dblListPrice, dblSalesPriceMisc, miPriceUnit, dblSurchargesPercent, dblSalaryPerHour, dblMinutes, dblAdditionalCosts, sglPlusMinusPercent, sglPlusMinusPercent2, miIncludeSurcharge, DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
                                dblNetPrice2 = Routines.CalcPiecePriceP(sglAmount, dblPurchasePriceMisc, dblListPrice, dblSalesPriceMisc, miPriceUnit, dblSurchargesPercent, dblSalaryPerHour, dblMinutes, dblAdditionalCosts, sglPlusMinusPercent, sglPlusMinusPercent2, miIncludeSurcharge, true);
                                decTotalDiscount += Routines.CalcPosPriceP(sglAmount, dblPurchasePriceMisc, dblListPrice, dblSalesPriceMisc, miPriceUnit, dblSurchargesPercent, dblSalaryPerHour, dblMinutes, dblAdditionalCosts, 0, 0, miIncludeSurcharge, DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice)) - dblTempSum;

                            }
                            //Bei G-Pos werden der Positionspreis grundsätzlich negiert, wenn die Positionssummenoption benutzt wird
                            if (sPosType == "G")
                            {
                                // For "G" rows the line price passes through NegateValue. That
                                // result becomes the line price and is also added to dblRebateSum.
                                dblTempSum = DataHandler.NegateValue(dblTempSum);
                                dblRebateSum += dblTempSum;
                            }
                            // For "M" rows the computed price is replaced by the row's own
                            // PiecePrice as the line price, whatever the quantity. The
                            // recalculation option below can still override it.
                            if (sPosType == "M")
                                dblTempSum = DataHandler.CDouble(psPosData.GetValue("PiecePrice"));


                            // With this option the line price is rebuilt from the stored piece
                            // price. Without rebate percentages, or when the rebate is already
                            // inside the piece price, it is piece × quantity, e.g. 12.50 × 4 =
                            // 50.00. Otherwise CalcLinePrice applies both percentages. "G" rows
                            // pass through NegateValue again because this value replaces the
                            // earlier one.
                            if (mclsAppSettings.IniValues.Docs_RecalcPiecePriceOnLinePrice)
                            {
                                if (sglPlusMinusPercent == 0 && sglPlusMinusPercent2 == 0)
                                    dblTempSum = Routines.RoundCommercial(dblPiecePrice * DataHandler.CDouble(sglAmount), iRoundPieceprice);
                                else
                                    if (DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice))
                                    dblTempSum = Routines.RoundCommercial(dblPiecePrice * DataHandler.CDouble(sglAmount), iRoundPieceprice);
                                else
                                    dblTempSum = Routines.RoundCommercial(Routines.CalcLinePrice(sglAmount, dblPiecePrice, sglPlusMinusPercent, sglPlusMinusPercent2), iRoundPieceprice);
                                if (sPosType == "G")
                                    dblTempSum = DataHandler.NegateValue(dblTempSum);
                            }

                            // The table path stores the raw double; the control path stores a
                            // string formatted to iRoundPieceprice places.
                            if (ctlX == null)
                                dtblPosData.Rows[ir]["LinePrice"] = dblTempSum;
                            else
                                psPosData.SetValue("LinePrice", DataHandler.FormatPrice(dblTempSum, iRoundPieceprice));

                            // Splits the line into a salary part, Minutes times SalaryPerHour, and
                            // an article part, the remainder of the line price. Example: 30 and
                            // 1.5 give 45, and a line of 100 leaves 55.
                            double dblSalary = dblMinutes * dblSalaryPerHour;
                            psPosData.SetValue("SalesPriceSalary", dblSalary);
                            psPosData.SetValue("SalesPriceArticle", dblTempSum - dblSalary);

                            Routines.RoundCommercial(dblTempSum, 2); //gerechnet wird immer mit 2 Stellen !!
                            // The same line price feeds the document total, the group total and
                            // the main total. The gross counterparts are only fed in the control
                            // branch below.
                            dblSum += dblTempSum;
                            dblPosSum += dblTempSum;
                            dblMainPosSum += dblTempSum;

                            dblTempInclVATSum = 0;
                            // The net line price converted with the currency value from above and
                            // rounded to iRoundPieceprice; it is shown as LinePrice2 in the
                            // control.
                            double dblTempConvert = Routines.ConvertCurrency(dblTempSum, sglCurrValue, iRoundPieceprice);
                            // VAT rate in percent for the row's VAT id, the country chosen above
                            // and the document VAT settings. It also decides which VAT slot the
                            // row joins further down.
                            double dblVAT = DataHandler.CDouble(mclsAppSettings.GetVATfromIDs(iVAT, sCountry, sALTax));
                            // All remaining per-row output, including gross amounts, stock and
                            // images, exists only in the control path. For item rows the table
                            // path stores just Line, IdVAT, LinePrice and PosNr.
                            if (ctlX != null)
                            {
                                psPosData.SetValue("PiecePrice", dblPiecePrice);
                                // The rebated piece price is shown blank when it equals the plain
                                // piece price, unless the option asks for it to be displayed
                                // always.
                                if ((dblNetPrice2 == dblPiecePrice) && !mclsAppSettings.IniValues.Docs_DisplayRebatPieceAllways)
                                    psPosData.SetValue("PiecePriceRebat", "");
                                else
                                    psPosData.SetValue("PiecePriceRebat", dblNetPrice2);
                                psPosData.SetValue("PiecePrice2", Routines.ConvertCurrency(dblPiecePrice, sglCurrValue, iRoundPieceprice));
                                psPosData.SetValue("CurrencySym2", sCurrencySymbol2);
                                psPosData.SetValue("LinePrice2", DataHandler.FormatPrice(dblTempConvert, iRoundPieceprice));
                                psPosData.SetValue("FreePositionField1", sFPField1);
                                psPosData.SetValue("FreePositionField2", sFPField2);
                                // PurchasePriceMisc is reformatted through PurchaseRebatMisc, so
                                // both fields end up holding the same string rounded to
                                // iRoundPieceprice.
                                psPosData.SetValue("PurchaseRebatMisc", DataHandler.FormatPrice(DataHandler.CDouble(psPosData.GetValue("PurchasePriceMisc")), iRoundPieceprice));
                                psPosData.SetValue("PurchasePriceMisc", psPosData.GetValue("PurchaseRebatMisc"));
                                psPosData.SetValue("ListPrice",dblListPrice);
                                psPosData.SetValue("AdditionalCosts", DataHandler.FormatPrice(dblAdditionalCosts, iRoundPieceprice));
                                // A positive IdSurcharge looks up the Lettering of the
                                // ARTSURCHARGE constant with that number. Otherwise
                                // AdditionalCostsFormula keeps whatever the row already held.
                                int miSurcharge = DataHandler.CInt(psPosData.GetValue("IdSurcharge"));
                                if (miSurcharge > 0){
                                    string sFormula = DataHandler.CString(SDTableHelper.GetSingleValueFromTable(mclsAppSettings.CheckConstantsTable(false), "Lettering", "Grouping='ARTSURCHARGE' AND Nr=" + miSurcharge));
                                    psPosData.SetValue("AdditionalCostsFormula", sFormula);
                                }

                                // A row copied from another document (SourceIdDoc above 0) gets
                                // its source fields filled, with PosSourceText made of the
                                // document type text, a space and the id. Otherwise all five
                                // source fields are cleared, so no stale text remains.
                                string sIdDocOld = DataHandler.CString(psPosData.GetValue("SourceIdDoc"));
                                if (DataHandler.CInt(sIdDocOld) > 0)
                                {
                                    string sDocOld = mclsDocs.DocText(DataHandler.CInt(psPosData.GetValue("SourceIdDocType")));
                                    psPosData.SetValue("PosSourceIdDoc", sIdDocOld);
                                    psPosData.SetValue("PosSourceIdDocType", psPosData.GetValue("SourceIdDocType"));
                                    psPosData.SetValue("PosSourceIdDocText", sDocOld);
                                    psPosData.SetValue("PosSourceIdCompany", psPosData.GetValue("SourceIdCompany"));
                                    psPosData.SetValue("PosSourceText", sDocOld + " " + sIdDocOld);
                                }
                                else
                                {
                                    psPosData.SetValue("PosSourceIdDoc", "");
                                    psPosData.SetValue("PosSourceIdDocType", "");
                                    psPosData.SetValue("PosSourceIdDocText", "");
                                    psPosData.SetValue("PosSourceIdCompany", "");
                                    psPosData.SetValue("PosSourceText", "");
                                }
                                double dblTempDispStock = 0;
                                double dblTempAllocatedStock = 0;
                               
                                // With the display option a 0 % rate is shown blank. VatPosPercent
                                // always mirrors VatPercent after that decision.
                                psPosData.SetValue("VatPercent", dblVAT);
                                if (mclsAppSettings.IniValues.Docs_DisplayTypeOfPositionVAT)
                                  if(dblVAT == 0)
                                    psPosData.SetValue("VatPercent", "");
                                psPosData.SetValue("VatPosPercent", psPosData.GetValue("VatPercent"));
                                // Gross is computed from the net line rounded to iRoundPieceprice,
                                // and VAT as the difference, so net plus VAT equals gross exactly.
                                // Example at 2 places and 19 %: net 33.33 gives 39.6627, rounded
                                // to 39.66, so VAT is 6.33.
                                double dblPosGross = Routines.RoundCommercial(Routines.RoundCommercial(dblTempSum, iRoundPieceprice) * (1 + dblVAT / 100), iRoundPieceprice);
                                double dblPosVATAmount = Routines.RoundCommercial(dblPosGross - Routines.RoundCommercial(dblTempSum, iRoundPieceprice), iRoundPieceprice);
                                if (DataHandler.CDouble(psPosData.GetValue("PosVatAmount")) != dblPosVATAmount)
                                    psPosData.SetValue("PosVatAmount", dblPosVATAmount);
                                dblTempInclVATSum = dblPosGross;

                                dblPosSumGross += dblTempInclVATSum;
                                dblMainPosSumGross += dblTempInclVATSum;
                                psPosData.SetValue("LinePriceInclVat", dblTempInclVATSum);
                                psPosData.SetValue("PosVatAmount", dblPosVATAmount);
                                // With the display option a zero VAT amount is shown blank. The
                                // VAT slot sums below read this field back from psPosData.
                                if (mclsAppSettings.IniValues.Docs_DisplayTypeOfPositionVAT)
                                  if(dblPosVATAmount == 0)
                                    psPosData.SetValue("PosVatAmount", "");

                                // The piece price including VAT is always rounded to 2 places,
                                // unlike the line values, which use iRoundPieceprice.
                                // dblTempInclVATSum keeps the gross line amount.
                                double dblPieceInclVAT = Math.Round(dblPiecePrice * (1 + dblVAT / 100), 2);
                                psPosData.SetValue("PiecePriceInclVat", dblPieceInclVAT);

                                // Serial numbers are fetched with the Line value set at the start
                                // of this row, not the value the row held before renumbering.
                                string sSerialNumbers = mclsDocs.GetSerialnumbersAsString(DataHandler.CString(psPosData.GetValue("Line")));
                                psPosData.SetValue("Serialnumbers", sSerialNumbers);

                                // With this option, zero rebate percentages are shown blank; the
                                // calculations above already used the numeric values.
                                if (mclsAppSettings.IniValues.Docs_DisplayTypeOfPositionRebat)
                                {
                                    if (sglPlusMinusPercent == 0)
                                        psPosData.SetValue("PlusMinusPercent", "");
                                    if (sglPlusMinusPercent2 == 0)
                                        psPosData.SetValue("PlusMinusPercent2", "");
                                }


                                // Weights scale with quantity and, for production orders, with the
                                // document's production quantity. Example: quantity 3, net weight
                                // 0.5 kg and production quantity 10 give 15.000 kg. With the
                                // Intrastat option, the article's first measure factor multiplies
                                // the result further; it stays 1 when no measure is read.
                                if (psArticleData != null)
                                {
                                    double dblQFactor = 1;
                                    if (mclsDocs.miIdDocType == (int)AppSettings.enuDocType.ProductionOrder)
                                        dblQFactor = DataHandler.CDouble(mclsDocs.QuantityProduction);
                                    double dblMul = DataHandler.CDouble(sglAmount);
                                    double dblPosNetWeight = dblQFactor * dblMul * DataHandler.CDouble(psArticleData.GetValue( "NetWeightKg"));
                                    double dblPosGrossWeight = dblQFactor * dblMul * DataHandler.CDouble(psArticleData.GetValue( "GrossWeightKg"));
                                    if (mclsAppSettings.IniValues.Intrastat_UseArticleMeasures)
                                    {
                                        double dblFactor = 1;
                                        if (clsArticle.Measures.ReadFirst(sIdArticle))
                                            dblFactor = DataHandler.CDouble(clsArticle.Measures.Factor);
                                        dblPosNetWeight = dblPosNetWeight * dblFactor;
                                        dblPosGrossWeight = dblPosGrossWeight * dblFactor;
                                    }
                                    psPosData.SetValue("WeightNetKg", DataHandler.FormatValue(dblPosNetWeight, "0.000"));
                                    psPosData.SetValue("WeightGrossKg", DataHandler.FormatValue(dblPosGrossWeight, "0.000"));
                                    decTotalGrossWeight += dblPosGrossWeight;
                                    decTotalNetWeight += dblPosNetWeight;
                                    psPosData.SetValue("EAN",psArticleData.GetValue( "EAN"));
                                    psPosData.SetValue("CustomsTariffNumber", psArticleData.GetValue( "CustomsTariffNumber"));
                                    psPosData.SetValue("KN8", psArticleData.GetValue( "KN8"));
                                    // The country of origin name is looked up in the countries
                                    // table by id; an empty id leaves the name blank.
                                    string sIdCountry = DataHandler.CString(psArticleData.GetValue("IdCountryOfOrigin"));
                                    psPosData.SetValue("IdCountryOfOrigin", sIdCountry);
                                    if (!string.IsNullOrEmpty(sIdCountry))
                                        psPosData.SetValue("CountryOfOrigin", SDTableHelper.GetSingleValueFromTable(mclsAppSettings.CheckCountriesTable(false), "Country", "ID=" + sIdCountry));
                                    else
                                        psPosData.SetValue("CountryOfOrigin", "");

                                    // Stock is read only for delivery notes and production orders,
                                    // and only when the detail table uses SumStock or DispStock or
                                    // the AllocatedStock data field is in the text. Otherwise the
                                    // stock figures written below stay 0.
                                    if (mclsDocs.miIdDocType == (int)AppSettings.enuDocType.DeliveryNote || mclsDocs.miIdDocType == (int)AppSettings.enuDocType.ProductionOrder)
                                    {
                                        bool boDFAllocated = false;
                                        TxControlDataField dfAllocated = null;

                                        ctlX.DataFields.TryGetValue("AllocatedStock", out dfAllocated);
                                        if (dfAllocated != null && ctlX.TextControl.TextFields.GetItem(dfAllocated.ID) != null)
                                            boDFAllocated = true;
                                        if ((dicDataFields.ContainsKey("SumStock") || dicDataFields.ContainsKey("DispStock")) || boDFAllocated)
                                        {
                                            DataTable dtblDisp;
                                            // Stock covers all companies or only the current
                                            // company, depending on the option. Only the first
                                            // result row is used.
                                            if (mclsAppSettings.IniValues.Program_StockUseAllCompanies)
                                                dtblDisp = mclsDocs.Details.Articles.DispoTable(DataHandler.CString(sIdArticle));
                                            else
                                                dtblDisp = mclsDocs.Details.Articles.DispoTable(DataHandler.CString(sIdArticle), DataHandler.CString(mclsAppSettings.IdCompany));
                                            if (dtblDisp.Rows.Count > 0)
                                            {
                                                dblTempDispStock = DataHandler.CDouble(dtblDisp.Rows[0]["SumStock"]);
                                                dblTempAllocatedStock = DataHandler.CDouble(dtblDisp.Rows[0]["DispStock"]);
                                                // For a document not yet saved (IdDoc 0), the row's
                                                // own demand is subtracted from DispStock. Delivery
                                                // notes subtract the quantity; production orders
                                                // subtract quantity × production quantity, e.g. 40 −
                                                // 2 × 5 = 30.
                                                if (DataHandler.CInt(mclsDocs.IdDoc) == 0)
                                                {
                                                    if (mclsDocs.miIdDocType == (int)AppSettings.enuDocType.DeliveryNote)
                                                        dblTempAllocatedStock -= sglAmount;
                                                    else
                                                        dblTempAllocatedStock -= sglAmount * DataHandler.CDouble(mclsDocs.FieldValGet("QuantityProduction"));
                                                }
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    // Without an article row, weights are written as 0 and article
                                    // fields are cleared, so values from an earlier article do not
                                    // remain in this row.
                                    psPosData.SetValue("WeightNetKg", DataHandler.FormatValue(0, "0.000"));
                                    psPosData.SetValue("WeightGrossKg", DataHandler.FormatValue(0, "0.000"));
                                    psPosData.SetValue("EAN", "");
                                    psPosData.SetValue("CustomsTariffNumber", "");
                                    psPosData.SetValue("KN8", "");
                                    psPosData.SetValue("IdCountryOfOrigin", "");
                                    psPosData.SetValue("CountryOfOrigin", "");
                                }
                                // For production orders, TotalOrderQuantity is quantity ×
                                // production quantity and AllocatedStock is SumStock − DispStock −
                                // that total. Example: SumStock 50, DispStock 30, quantity 2,
                                // production quantity 5 give 10 and 50 − 30 − 10 = 10.
                                if (mclsDocs.miIdDocType == (int)AppSettings.enuDocType.DeliveryNote || mclsDocs.miIdDocType == (int)AppSettings.enuDocType.ProductionOrder)
                                {
                                    psPosData.SetValue("SumStock", dblTempDispStock);
                                    psPosData.SetValue("DispStock", dblTempAllocatedStock);
                                    if (mclsDocs.miIdDocType == (int)AppSettings.enuDocType.ProductionOrder)
                                    {
                                        double dblTempTotalOrderQuantity = sglAmount * DataHandler.CDouble(mclsDocs.FieldValGet("QuantityProduction"));
                                        psPosData.SetValue("TotalOrderQuantity", dblTempTotalOrderQuantity);
                                        psPosData.SetValue("AllocatedStock", (dblTempDispStock - dblTempAllocatedStock - dblTempTotalOrderQuantity));
                                    }
                                }
                                
                                // The row string is stored back in PosDatas before DetailRowSet
                                // writes the row into the server control's detail table.
                                lstData[ir] = psPosData.String;
                                SDTextControlFunctions.DetailRowSet(mobjDataField, ir, CParamString2TxParamString(psPosData), ctlX.DetailTableId, dicDataFields, lstData, ctlX.lstSkipFields, boTemplate, ctlX.PosDataFieldColumns);
                                // Article images are placed only when the table has an image
                                // column, uses the ArticleImage field, and the article yields a
                                // first image.
                                if (iIDImageColumn > -1)
                                {
                                    if (dicDataFields.ContainsKey("ArticleImage"))
                                    {
                                        string tpl = GetFirstImageFromArticle(sIdArticle, mclsAppSettings);
                                        if (!string.IsNullOrEmpty(tpl))
                                        {
                                            SDTextControlFunctions.CheckAndReplaceImage(mobjDataField, ctlX.DetailTableId, ir, iIDImageColumn, tpl);
                                          
                                            // The first image met creates the size list from its
                                            // own row's image. Later lookups use the row index and
                                            // the image file name up to its first dot. An unknown
                                            // combination captures the current image's values and
                                            // appends them. The stored column and scaling are then
                                            // applied to the cell image.
                                            if (lstImageSizes == null)
                                            {
                                                lstImageSizes = new List<ParamString>();
                                                lstImageSizes.Add(SDTextControlFunctions.ParamStringFromImage(SDTextControlFunctions.TableRowImage(mobjDataField, ctlX.DetailTableId, ir)));
                                            }
                                            if (lstImageSizes != null)
                                            {
                                                ParamString? psImageValues = GetImageParamString(lstImageSizes, ir, ZallaFen.Routines.FileName(tpl, false).Split('.')[0]);
                                                if (psImageValues == null)
                                                {
                                                    psImageValues = SDTextControlFunctions.ParamStringFromImage(SDTextControlFunctions.TableRowImage(mobjDataField, ctlX.DetailTableId, ir));
                                                    lstImageSizes.Add(psImageValues);
                                                }
                                                if (psImageValues != null)
                                                {
                                                    TXTextControl.Image img = SDTextControlFunctions.TableCellImage(mobjDataField, ctlX.DetailTableId, ir, DataHandler.CInt(psImageValues.GetValue("Column")));
                                                    if (img != null)
                                                    {
                                                        img.HorizontalScaling = DataHandler.CInt(psImageValues.GetValue("HorizontalScaling"));
                                                        img.VerticalScaling = DataHandler.CInt(psImageValues.GetValue("VerticalScaling"));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // The line price rounded to two places goes into the sales price sum
                            // and, with a control, into the VAT slots.
                            double dblPosTemp = Routines.RoundCommercial(dblTempSum, 2);
                            dblPosSalesPrice += dblPosTemp;
                            // Up to three VAT rates are tracked, each slot summing VAT amount, net
                            // and gross. A row joins slot 1 if it is empty or has the same rate,
                            // else slot 2 by the same test, else slot 3, which takes the row's
                            // rate each time. Example: rates 19, 7, 19, 0 go to slots 1, 2, 1 and
                            // 3. Rates are compared as floats.
                            if (ctlX != null)
                            {
                                if (psVATValuesInlSumsT.GetValue("VAT1").ToString() == "" ||
                                    DataHandler.CFloat(psVATValuesInlSumsT.GetValue("VAT1")) == DataHandler.CFloat(dblVAT))
                                {
                                    psVATValuesInlSumsT.SetValue("VAT1", DataHandler.CFloat(dblVAT));
                                    psVATValuesInlSumsT.SetValue("VATValue1", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATValue1", 0)) + DataHandler.CDouble(psPosData.GetValue("PosVatAmount")));
                                    psVATValuesInlSumsT.SetValue("VATNetValue1", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATNetValue1", 0)) + dblPosTemp);
                                    psVATValuesInlSumsT.SetValue("VATInclValue1", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATInclValue1", 0)) + dblTempInclVATSum);
                                }
                                else if (psVATValuesInlSumsT.GetValue("VAT2").ToString() == "" ||
                                         DataHandler.CFloat(psVATValuesInlSumsT.GetValue("VAT2")) == DataHandler.CFloat(dblVAT))
                                {
                                    psVATValuesInlSumsT.SetValue("VAT2", DataHandler.CFloat(dblVAT));
                                    psVATValuesInlSumsT.SetValue("VATValue2", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATValue2", 0)) + DataHandler.CDouble(psPosData.GetValue("PosVatAmount")));
                                    psVATValuesInlSumsT.SetValue("VATNetValue2", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATNetValue2", 0)) + dblPosTemp);
                                    psVATValuesInlSumsT.SetValue("VATInclValue2", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATInclValue2", 0)) + dblTempInclVATSum);
                                }
                                else
                                {
                                    psVATValuesInlSumsT.SetValue("VAT3", DataHandler.CFloat(dblVAT));
                                    psVATValuesInlSumsT.SetValue("VATValue3", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATValue3", 0)) + DataHandler.CDouble(psPosData.GetValue("PosVatAmount")));
                                    psVATValuesInlSumsT.SetValue("VATNetValue3", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATNetValue3", 0)) + dblPosTemp);
                                    psVATValuesInlSumsT.SetValue("VATInclValue3", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATInclValue3", 0)) + dblTempInclVATSum);
                                }
                            }
                            break;
                        // Rebate rows are numbered like items, so they take the next item number
                        // in the current group.
                        case "R": //Rebate

                            miSubPos++;
                            if (miSubSubPos == 0)
                                if (miMainPos == 0)
                                    sPosNumber = miSubPos + ".";
                                else
                                    sPosNumber = miMainPos + "." + miSubPos + ".";
                            else if (miMainPos == 0)
                                sPosNumber = miSubSubPos + "." + miSubPos + ".";
                            else
                                sPosNumber = miSubSubPos + "." + miMainPos + "." + miSubPos + ".";

                            // With VAT recalculation, the row's own VAT id is mapped through the
                            // document VAT settings, with "0" for an empty result. Unlike item
                            // rows, no article is consulted, and iVAT2 takes the new id.
                            int iVAT2 = DataHandler.CInt(psPosData.GetValue("IdVAT"));
                            if (boRecalcVat)
                            {
                                string sVAT2 = "";
                                sVAT2 = DataHandler.CString(mclsAppSettings.GetIdVATfromIDs(iVAT2, sALTax));
                                if (string.IsNullOrEmpty(sVAT2))
                                    sVAT2 = "0";
                                if (ctlX == null)
                                    dtblPosData.Rows[ir]["IdVAT"] = sVAT2;
                                else psPosData.SetValue("IdVAT", sVAT2);
                                iVAT2 = DataHandler.CInt(sVAT2);
                            }

                            int miIncludeSurcharge2 = DataHandler.CInt(psPosData.GetValue("CalcNetPlusSurcharge"));
                            float sglAmount2 = DataHandler.CFloat(psPosData.GetValue("Quantity"));
                            double dblPiecePrice2 = DataHandler.CDouble(psPosData.GetValue("PiecePrice"));
                            uint miPriceUnit2 = (uint)DataHandler.CInt(psPosData.GetValue("PriceUnit"));
                            double dblMinutes2 = DataHandler.CDouble(psPosData.GetValue("Minutes"));
                            // Rebates ignore the row's SalaryPerHour; 0 is passed to the
                            // calculations instead.
                            double dblSalaryPerHour2 = 0;
                            double dblSalesPriceMisc2 = DataHandler.CDouble(psPosData.GetValue("SalesPriceMisc"));
                            double dblPurchasePriceMisc2 = DataHandler.CDouble(psPosData.GetValue("PurchasePriceMisc"));
                            double dblSurcharge2 = DataHandler.CDouble(psPosData.GetValue("Surcharge"));
                            double dblSurchargesPercent2 = DataHandler.CDouble(psPosData.GetValue("SurchargePercent"));
                            float sglPlusMinusPercent2a = DataHandler.CFloat(psPosData.GetValue("PlusMinusPercent"));
                            float sglPlusMinusPercent2b = DataHandler.CFloat(psPosData.GetValue("PlusMinusPercent2"));
                            double dblAdditionalCosts2 = DataHandler.CDouble(psPosData.GetValue("AdditionalCosts"));

                            // The list price for rebates is the row's own PurchasePriceMisc, so
                            // case 0 below substitutes the piece price only when that purchase
                            // price is 0. Case 1 fills an empty sales price from the piece price
                            // without the salary check that item rows use.
                            double dblListPrice2 = dblPurchasePriceMisc2;
                            switch (miIncludeSurcharge2)
                            {
                                case 0:
                                    if (dblPurchasePriceMisc2 == 0 && dblListPrice2 == 0 && dblPiecePrice2 != 0)
                                        dblPurchasePriceMisc2 = dblPiecePrice2;
                                    break;
                                case 1:
                                    if (dblSalesPriceMisc2 == 0 && dblPiecePrice2 != 0)
                                        dblSalesPriceMisc2 = dblPiecePrice2;
                                    break;
                            }

                            // The same two calculation variants as for items, but no net piece
                            // price is computed and the result is used without NegateValue.
                            if (mclsAppSettings.IniValues.DocsUseOldCalculationType)
                            {
                                dblTempSum = Routines.CalcPosPrice(sglAmount2, dblPurchasePriceMisc2, dblListPrice2, dblSalesPriceMisc2, miPriceUnit2, dblSurcharge2, dblSalaryPerHour2, dblMinutes2, dblAdditionalCosts2, sglPlusMinusPercent2a, sglPlusMinusPercent2b, miIncludeSurcharge2, DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
                                decTotalDiscount += Routines.CalcPosPrice(sglAmount2, dblPurchasePriceMisc2, dblListPrice2, dblSalesPriceMisc2, miPriceUnit2, dblSurcharge2, dblSalaryPerHour2, dblMinutes2, dblAdditionalCosts2, 0, 0, miIncludeSurcharge2, DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice)) - dblTempSum;
                            }
                            else
                            {
                                dblTempSum = Routines.CalcPosPriceP(sglAmount2, dblPurchasePriceMisc2, dblListPrice2, dblSalesPriceMisc2, miPriceUnit2, dblSurchargesPercent2, dblSalaryPerHour2, dblMinutes2, dblAdditionalCosts2, sglPlusMinusPercent2a, sglPlusMinusPercent2b, miIncludeSurcharge2, DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
                                decTotalDiscount += Routines.CalcPosPriceP(sglAmount2, dblPurchasePriceMisc2, dblListPrice2, dblSalesPriceMisc2, miPriceUnit2, dblSurchargesPercent2, dblSalaryPerHour2, dblMinutes2, dblAdditionalCosts2, 0, 0, miIncludeSurcharge2, DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice)) - dblTempSum;
                            }
                            // Here the recalculation option always uses piece × quantity, without
                            // the rebate percentage handling of item rows.
                            if (mclsAppSettings.IniValues.Docs_RecalcPiecePriceOnLinePrice)
                            {
                                dblTempSum = Routines.RoundCommercial(dblPiecePrice2 * DataHandler.CDouble(sglAmount2), iRoundPieceprice);
                            }

                            if (ctlX == null)
                                dtblPosData.Rows[ir]["LinePrice"] = dblTempSum;
                            else
                                psPosData.SetValue("LinePrice", DataHandler.FormatPrice(dblTempSum, iRoundPieceprice));

                            Routines.RoundCommercial(dblTempSum, 2); //gerechnet wird immer mit 2 Stellen !!
                            dblSum += dblTempSum;
                            dblPosSum += dblTempSum;
                            dblMainPosSum += dblTempSum;

                            // Gross stays 0 without a control. Despite its name,
                            // dblPosGrossAmountConvert is the converted net line price, shown as
                            // LinePrice2.
                            double dblPosGrossAmount = 0;
                            double dblPosGrossAmountConvert = Routines.ConvertCurrency(dblTempSum, sglCurrValue, iRoundPieceprice);

                            double dblVAT2 = mclsAppSettings.GetVATfromIDs(iVAT2, sCountry, sALTax);

                            if (ctlX != null)
                            {
                                psPosData.SetValue("PiecePrice", dblPiecePrice2);
                                psPosData.SetValue("PiecePrice2", Routines.ConvertCurrency(dblPiecePrice2, sglCurrValue, iRoundPieceprice));
                                psPosData.SetValue("CurrencySym2", sCurrencySymbol2);
                                psPosData.SetValue("LinePrice2", DataHandler.FormatPrice(dblPosGrossAmountConvert, iRoundPieceprice));
                                psPosData.SetValue("FreePositionField1", sFPField1);
                                psPosData.SetValue("FreePositionField2", sFPField2);
                                psPosData.SetValue("AdditionalCosts", DataHandler.FormatPrice(dblAdditionalCosts2, iRoundPieceprice));

                                psPosData.SetValue("VatPercent", dblVAT2);
                                if (mclsAppSettings.IniValues.Docs_DisplayTypeOfPositionVAT)
                                  if(dblVAT2 == 0)
                                    psPosData.SetValue("VatPercent", "");
                                psPosData.SetValue("VatPosPercent", psPosData.GetValue("VatPercent"));

                                // The same gross and VAT rounding as for items; the gross is added
                                // to the group and main gross sums.
                                dblPosGrossAmount = Routines.RoundCommercial(Routines.RoundCommercial(dblTempSum, iRoundPieceprice) * (1 + dblVAT2 / 100), iRoundPieceprice);
                                double dblPosVATAmount2 = Routines.RoundCommercial(dblPosGrossAmount - Routines.RoundCommercial(dblTempSum, iRoundPieceprice), iRoundPieceprice);
                                if (DataHandler.CDouble(psPosData.GetValue("PosVatAmount")) != dblPosVATAmount2)
                                    psPosData.SetValue("PosVatAmount", dblPosVATAmount2);
                                dblTempInclVATSum = dblPosGrossAmount;

                                dblPosSumGross += dblTempInclVATSum;
                                dblMainPosSumGross += dblTempInclVATSum;
                                psPosData.SetValue("LinePriceInclVat", dblTempInclVATSum);
                                psPosData.SetValue("PosVatAmount", dblPosVATAmount2);
                                if (mclsAppSettings.IniValues.Docs_DisplayTypeOfPositionVAT)
                                  if(dblPosVATAmount2 == 0)
                                    psPosData.SetValue("PosVatAmount", "");

                                double dblPieceInclVAT2 = Math.Round(dblPiecePrice2 * (1 + dblVAT2 / 100), 2);
                                psPosData.SetValue("PiecePriceInclVat", dblPieceInclVAT2);

                                if (mclsAppSettings.IniValues.Docs_DisplayTypeOfPositionRebat)
                                {
                                    if (sglPlusMinusPercent2a == 0)
                                        psPosData.SetValue("PlusMinusPercent", "");
                                    if (sglPlusMinusPercent2b == 0)
                                        psPosData.SetValue("PlusMinusPercent2", "");
                                }


                                lstData[ir] = psPosData.String;
                                SDTextControlFunctions.DetailRowSet(mobjDataField, ir, CParamString2TxParamString(psPosData), ctlX.DetailTableId, dicDataFields, lstData, ctlX.lstSkipFields, boTemplate, ctlX.PosDataFieldColumns);
                            }

                            // Only with a control does a rebate add to the sales price sum and to
                            // the VAT slots, using the same slot rules as items.
                            if (ctlX != null)
                            {
                                dblPosTemp = Routines.RoundCommercial(dblTempSum, 2);
                                dblPosSalesPrice += dblPosTemp;

                                if (psVATValuesInlSumsT.GetValue("VAT1").ToString() == "" ||
                                    DataHandler.CFloat(psVATValuesInlSumsT.GetValue("VAT1")) == DataHandler.CFloat(dblVAT2))
                                {
                                    psVATValuesInlSumsT.SetValue("VAT1", DataHandler.CFloat(dblVAT2));
                                    psVATValuesInlSumsT.SetValue("VATValue1", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATValue1", 0)) + DataHandler.CDouble(psPosData.GetValue("PosVatAmount")));
                                    psVATValuesInlSumsT.SetValue("VATNetValue1", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATNetValue1", 0)) + dblPosTemp);
                                    psVATValuesInlSumsT.SetValue("VATInclValue1", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATInclValue1", 0)) + dblTempInclVATSum);
                                }
                                else if (psVATValuesInlSumsT.GetValue("VAT2").ToString() == "" ||
                                         DataHandler.CFloat(psVATValuesInlSumsT.GetValue("VAT2")) == DataHandler.CFloat(dblVAT2))
                                {
                                    psVATValuesInlSumsT.SetValue("VAT2", DataHandler.CFloat(dblVAT2));
                                    psVATValuesInlSumsT.SetValue("VATValue2", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATValue2", 0)) + DataHandler.CDouble(psPosData.GetValue("PosVatAmount")));
                                    psVATValuesInlSumsT.SetValue("VATNetValue2", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATNetValue2", 0)) + dblPosTemp);
                                    psVATValuesInlSumsT.SetValue("VATInclValue2", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATInclValue2", 0)) + dblTempInclVATSum);
                                }
                                else
                                {
                                    psVATValuesInlSumsT.SetValue("VAT3", DataHandler.CFloat(dblVAT2));
                                    psVATValuesInlSumsT.SetValue("VATValue3", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATValue3", 0)) + DataHandler.CDouble(psPosData.GetValue("PosVatAmount")));
                                    psVATValuesInlSumsT.SetValue("VATNetValue3", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATNetValue3", 0)) + dblPosTemp);
                                    psVATValuesInlSumsT.SetValue("VATInclValue3", DataHandler.CDouble(psVATValuesInlSumsT.GetValue("VATInclValue3", 0)) + dblTempInclVATSum);
                                }
                            }
                            break;
                        case "S": //PosSum

                          // With indent 0, an "S" row shows the main sum since the last "H" if it
                          // is non-zero, else the group sum since the last "T"; other indents
                          // always show the group sum. Example: H, T, A 10, A 20, S indent 1 shows
                          // 30; then T, A 5, S indent 0 shows 35. Sums are not reset here.
                          int miIndent  = DataHandler.CInt(psPosData.GetValue("Indent"));
                          if(ctlX == null){
                            if(miIndent == 0){
                               if (dblMainPosSum != 0)
                                   dtblPosData.Rows[ir]["LinePrice"] = dblMainPosSum;
                               else
                                   dtblPosData.Rows[ir]["LinePrice"] = dblPosSum;
                            }else
                             dtblPosData.Rows[ir]["LinePrice"] = dblPosSum;
                          }else
                          if (miIndent == 0)
                          {
                            if (dblMainPosSum != 0)
                            {
                                // In the control the sum is written below a line of dashes and a
                                // line break, formatted to 2 places whatever iRoundPieceprice is.
                                // A copy of the row carrying GroupsPrice and its gross counterpart
                                // goes to lstGroupsValues.
                                ctlX.DetailColSetValue(mobjDataField, ir, "LinePrice", "------------\n" + DataHandler.FormatPrice(dblMainPosSum, 2));
                                ctlX.DetailColSetValue(mobjDataField, ir, "LinePriceInclVat", "------------\n" + DataHandler.FormatPrice(dblMainPosSumGross, 2));
                                SDTextControlFunctions.DetailTableRowFormat(mobjDataField, 1000, ir, mclsAppSettings.IniValues.DocsFormatting_UseBoldOnMainSums, mclsAppSettings.IniValues.DocsFormatting_UseItalicOnMainSums, mclsAppSettings.IniValues.DocsFormatting_UseUnderlineOnMainSums);
                                var psTempReference = new ParamString(psPosData.String);
                                psTempReference.SetValue("GroupsPrice", dblMainPosSum);
                                psTempReference.SetValue("GroupsPriceInclVat", dblMainPosSumGross);
                                lstGroupsValues.Add(psTempReference);
                            }
                            else
                            {
                                ctlX.DetailColSetValue(mobjDataField, ir, "LinePrice", "------------\n" + DataHandler.FormatPrice(dblPosSum, 2));
                                ctlX.DetailColSetValue(mobjDataField, ir, "LinePriceInclVat", "------------\n" + DataHandler.FormatPrice(dblPosSumGross, 2));
                                SDTextControlFunctions.DetailTableRowFormat(mobjDataField, 1000, ir, mclsAppSettings.IniValues.DocsFormatting_UseBoldOnSums, mclsAppSettings.IniValues.DocsFormatting_UseItalicOnSums, mclsAppSettings.IniValues.DocsFormatting_UseUnderlineOnSums);
                                var psTempReference = new ParamString(psPosData.String);
                                psTempReference.SetValue("GroupsPrice", dblPosSum);
                                psTempReference.SetValue("GroupsPriceInclVat", dblPosSumGross);
                                lstGroupsValues.Add(psTempReference);
                            }
                        }
                        else
                        {
                            ctlX.DetailColSetValue(mobjDataField, ir, "LinePrice", "------------\n" + DataHandler.FormatPrice(dblPosSum, 2));
                            ctlX.DetailColSetValue(mobjDataField, ir, "LinePriceInclVat", "------------\n" + DataHandler.FormatPrice(dblPosSumGross, 2));
                            SDTextControlFunctions.DetailTableRowFormat(mobjDataField, 1000, ir, mclsAppSettings.IniValues.DocsFormatting_UseBoldOnSums, mclsAppSettings.IniValues.DocsFormatting_UseItalicOnSums, mclsAppSettings.IniValues.DocsFormatting_UseUnderlineOnSums);
                            var psTempReference = new ParamString(psPosData.String);
                            psTempReference.SetValue("GroupsPrice", dblPosSum);
                            psTempReference.SetValue("GroupsPriceInclVat", dblPosSumGross);
                            lstGroupsValues.Add(psTempReference);
                          }
                          // Sum rows carry no position number.
                          sPosNumber = "";
                          break;
                        // "V" rows keep only their description lines, PosType, Line and document
                        // ids; every other column is cleared. The table gets DBNull, the control
                        // gets "", and in both cases the column list comes from the table copy.
                        case "V":     //Volltext
                          if(ctlX == null){
                            foreach (DataColumn oCol in dtblPosData.Columns) {
                              if (oCol.ColumnName != "DescriptionLine1" && oCol.ColumnName != "DescriptionLine2" && oCol.ColumnName != "DescriptionDetails" &&
                                  oCol.ColumnName != "PosType" && oCol.ColumnName != "Line" &&
                                  oCol.ColumnName != "IdDoc" && oCol.ColumnName != "IdDocType" && oCol.ColumnName != "IdCompany")
                                dtblPosData.Rows[ir][oCol.ColumnName] = System.DBNull.Value;
                            }
                          }else
                          {
                            ParamString psNew = new ParamString(psPosData.String);

                            foreach (DataColumn oCol in dtblPosData.Columns)
                            {
                                if (oCol.ColumnName != "DescriptionLine1" && oCol.ColumnName != "DescriptionLine2" && oCol.ColumnName != "DescriptionDetails" &&
                                    oCol.ColumnName != "PosType" && oCol.ColumnName != "Line" &&
                                    oCol.ColumnName != "IdDoc" && oCol.ColumnName != "IdDocType" && oCol.ColumnName != "IdCompany")
                                    psNew.SetValue(oCol.ColumnName, "");
                            }
                            SDTextControlFunctions.DetailRowSet(mobjDataField, ir, CParamString2TxParamString(psNew), ctlX.DetailTableId, dicDataFields, lstData, ctlX.lstSkipFields, boTemplate, ctlX.PosDataFieldColumns);
                          }
                          sPosNumber = "";
                          break;
                        case "L":     //Lagerartikel
                            // "L" rows keep their stored PosNr and advance no counter. With a
                            // control, only the rebated piece price (computed with list price 0)
                            // and the article image are refreshed.
                            sPosNumber = DataHandler.CString(psPosData.GetValue("PosNr", ""));
                            double dblTemp = 0;
                            if(ctlX != null)
                              {
                              if (mclsAppSettings.IniValues.DocsUseOldCalculationType)
                              {
                                  dblTemp = Routines.CalcPiecePrice(DataHandler.CFloat(psPosData.GetValue("Quantity")), DataHandler.CDouble(psPosData.GetValue("PurchasePriceMisc")), 0, DataHandler.CDouble(psPosData.GetValue("SalesPriceMisc")), (uint)DataHandler.CInt(psPosData.GetValue("PriceUnit")), DataHandler.CDouble(psPosData.GetValue("Surcharge")), DataHandler.CDouble(psPosData.GetValue("SalaryPerHour")), DataHandler.CDouble(psPosData.GetValue("Minutes")), DataHandler.CDouble(psPosData.GetValue("AdditionalCosts")), DataHandler.CFloat(psPosData.GetValue("PlusMinusPercent")), DataHandler.CFloat(psPosData.GetValue("PlusMinusPercent2")), DataHandler.CInt(psPosData.GetValue("CalcNetPlusSurcharge")), true);
                              }
                              else
                              {
                                  dblTemp = Routines.CalcPiecePriceP(DataHandler.CFloat(psPosData.GetValue("Quantity")), DataHandler.CDouble(psPosData.GetValue("PurchasePriceMisc")), 0, DataHandler.CDouble(psPosData.GetValue("SalesPriceMisc")), (uint)DataHandler.CInt(psPosData.GetValue("PriceUnit")), DataHandler.CDouble(psPosData.GetValue("Surcharge")), DataHandler.CDouble(psPosData.GetValue("SalaryPerHour")), DataHandler.CDouble(psPosData.GetValue("Minutes")), DataHandler.CDouble(psPosData.GetValue("AdditionalCosts")), DataHandler.CFloat(psPosData.GetValue("PlusMinusPercent")), DataHandler.CFloat(psPosData.GetValue("PlusMinusPercent2")), DataHandler.CInt(psPosData.GetValue("CalcNetPlusSurcharge")), true);
                              }
                              ctlX.DetailColSetValue(mobjDataField, ir, "PiecePriceRebat", dblTemp, boTemplate);
                               if (iIDImageColumn > -1)
                               {
                                  
                                  if (dicDataFields.ContainsKey("ArticleImage"))
                                  {
                                      sIdArticle = DataHandler.CString(psPosData.GetValue("IdArticle"));
                                      string tpl = GetFirstImageFromArticle(sIdArticle, mclsAppSettings);
                                      if (!string.IsNullOrEmpty(tpl))
                                      {
                                          SDTextControlFunctions.CheckAndReplaceImage(mobjDataField, ctlX.DetailTableId, ir, iIDImageColumn, tpl);
                                          if (lstImageSizes == null)
                                          {
                                              lstImageSizes = new List<ParamString>();
                                              lstImageSizes.Add(SDTextControlFunctions.ParamStringFromImage(SDTextControlFunctions.TableRowImage(mobjDataField, ctlX.DetailTableId, ir)));
                                          }
                                          if (lstImageSizes != null)
                                          {
                                              ParamString? psImageValues = GetImageParamString(lstImageSizes, ir, ZallaFen.Routines.FileName(tpl, false).Split('.')[0]);
                                              if (psImageValues == null)
                                              {
                                                  psImageValues = SDTextControlFunctions.ParamStringFromImage(SDTextControlFunctions.TableRowImage(mobjDataField, ctlX.DetailTableId, ir));
                                                  lstImageSizes.Add(psImageValues);
                                              }
                                              if (psImageValues != null)
                                              {
                                                  TXTextControl.Image img = SDTextControlFunctions.TableCellImage(mobjDataField, ctlX.DetailTableId, ir, DataHandler.CInt(psImageValues.GetValue("Column")));
                                                  if (img != null)
                                                  {
                                                      img.HorizontalScaling = DataHandler.CInt(psImageValues.GetValue("HorizontalScaling"));
                                                      img.VerticalScaling = DataHandler.CInt(psImageValues.GetValue("VerticalScaling"));
                                                  }
                                              }
                                          }
                                      }
                                  }
                               }
                            }
                          break;
                        default:
                          sPosNumber = "";
                          break;
                    }

                    // PosNr is written only when the document does not use individual line numbers
                    // and the value differs from the stored one, e.g. a stored "3." becomes "2.1."
                    // after a group is inserted above it.
                    if (!DataHandler.CBoolean(mclsDocs.IndividualLineNumbers))
                        if (sPosNumber != DataHandler.CString(psPosData.GetValue("PosNr", "")))
                            if (ctlX == null)
                                dtblPosData.Rows[ir]["PosNr"] = sPosNumber;
                            else
                                ctlX.DetailColSetValue(mobjDataField, ir, "PosNr", sPosNumber, boTemplate);

                  // VariableTextField is written back for every row type in the control path,
                  // group and sum rows included.
                  if(ctlX != null) 
                     ctlX.DetailColSetValue(mobjDataField, ir, "VariableTextField", psPosData.GetValue("VariableTextField"), boTemplate);
                } //For

                // Closes the progress window once every row has been processed.
                if (pf != null)
                {
                    pf.CloseAndDispose();
                }
                if (ctlX != null)
                {
                    // AcceptFromServerControl takes the server-side changes into the visible
                    // control. In the table path, the rewritten copy replaces the caller's table
                    // instead.
                    ctlX.AcceptFromServerControl();
                    if (!ctlX.Visible) ctlX.Visible = true;
                }
                else
                    mdtblPos = dtblPosData;

                if (boRecalcVat)
                    boRecalcVat = false;
            }
            catch (Exception ex)
            {
                // On failure all totals are zeroed, so DisplaySums shows zeros and the method
                // returns 0. In the table path the caller's table keeps its previous content.
                dblSum = 0;
                dblPosSalesPrice = 0;
                dblRebateSum = 0;
                decTotalGrossWeight = 0;
                decTotalNetWeight = 0;
                decTotalDiscount = 0;
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                // Also reached on the exception path, where the close after the loop did not run.
                if (pf != null)
                {
                    pf.CloseAndDispose();
                }
                // Totals are displayed whether or not the loop succeeded; the VAT slots passed are
                // those of the local ParamString filled above.
                DisplaySums(ctlX, dblSum, dblPosSalesPrice, dblRebateSum, psVATValuesInlSumsT, decTotalNetWeight, decTotalGrossWeight, decTotalDiscount, mclsDocs, mclsAppSettings);
                Cursor.Current = Cursors.Default;
            }
            // The net sum of all item and rebate line prices, or 0 after an exception.
            return dblSum;

        }
#pragma warning restore
    }
}
