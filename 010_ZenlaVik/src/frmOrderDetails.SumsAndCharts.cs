/*
 * Works out and shows the totals, cost figures, chart and tooltips of the order detail form, and
 * saves the document with its positions. The sum boxes are filled in two ways. DisplaySumValues
 * totals the whole DataTable behind the active tab with DataTable.Compute and sets the labels and
 * visibility, while ActiveFilter_Changed totals only the rows the tab's grid view currently shows.
 * The calculation area is driven by pcmbDocsGroups: FillComboDocs fills it, LoadCalcTable copies
 * the matching positions from mdtblPos into mdtblCalcGroup, and DisplayStartValues either shows
 * whole-document figures or hands over to DisplayAlternateStartValues. FillChart parses its values
 * back from label texts, so it shows whatever those methods last wrote.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using ZallaFen;

namespace ZenlaVik
{
    public partial class frmOrderDetails : DevExpress.XtraEditors.XtraForm
    {
        #region Additional Funtions
        #region Etiketten

        /// <summary>
        /// Recomputes the sum boxes of the active tab from the rows its grid view shows. Because it
        /// walks the view rather than the DataTable, the totals follow the current grid filter. It
        /// only rewrites texts; labels and visibility stay as DisplaySumValues set them.
        /// </summary>
        private void ActiveFilter_Changed(object sender, EventArgs e)
        {
            try
            {
                // Holds the banded grid view of whichever tab is active; each case casts that
                // grid's DefaultView to it, so a grid with another view type throws and ends up in
                // the catch.
                var olv = default(DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView); //Objekt to Grd
                // The accumulators are reused with meanings that differ per tab: in the
                // working-time tab this one collects hours and in the loan tab minutes, and only
                // the document tabs use it for purchase sums.
                double dblTempSumCosts = 0d;            //Timevalue
                double dblTempSumCostsPurchase = 0d;    //Timevalue
                double dblTempSumNET = 0;               //value

                // Dispatch is by the page's Name string, so renaming a tab page in the designer
                // silently drops it into no case and leaves the boxes unchanged.
                switch (TabControlDetails.SelectedTabPage.Name)
                {
                    case "TabPageWorkingTimes":
                        // The loop below uses 0..RowCount-1 as row handles, so it reads the
                        // visible rows in view order, after filtering.
                        olv = (DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdRecords.DefaultView;
                        //Calc the sum in the grid
                        for (int i = 0, loopTo = olv.RowCount - 1; i <= loopTo; i++)
                        {
                            // Each cell goes through CDouble before adding, so every column is
                            // totalled as a double whatever type the cell holds.
                            dblTempSumCosts += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "Costs"));
                            dblTempSumCostsPurchase += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "DurationInHours"));
                        }
                        //Sum in the textbox 
                        txtSum1.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumCosts, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        // The hours total is formatted with FormatPrice only to get two decimals;
                        // the unit " h" replaces the currency symbol.
                        txtSum2.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumCostsPurchase, 2) + " h";
                        break;
                    // Same pattern as the working-time tab, but the time column here is in
                    // minutes, so it is divided by 60 when shown.
                    case "TabPageLoan":
                        olv = (DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdLoanRecords.DefaultView;

                        //Calc the sum in the grid
                        for (int i = 0, loopTo1 = olv.RowCount - 1; i <= loopTo1; i++)
                        {
                            dblTempSumCosts += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "Costs"));
                            // Only cost and minutes are re-summed here; txtSum3, which
                            // DisplaySumValues fills for this tab, is not written and keeps its
                            // earlier text.
                            dblTempSumCostsPurchase += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "Minutes"));
                        }


                        //Sum in the textbox 
                        txtSum1.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumCosts, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        // Minutes are turned into hours at display time: rows of 90 and 45 minutes
                        // sum to 135, and 135 / 60 gives 2.25 before formatting.
                        txtSum2.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumCostsPurchase / 60, 2) + " h";
                        break;


                    // Delivery notes, invoices and additional documents share the same three
                    // columns and fill all three boxes in the same order.
                    case "TabPageDeliveryNotes":
                        olv = (DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdDeliveryNotes.DefaultView;
                        //Calc the sum in the grid
                        for (int i = 0, loopTo2 = olv.RowCount - 1; i <= loopTo2; i++)
                        {
                            // SumNet goes to txtSum1, Sum to txtSum2 and SumPurchase to txtSum3,
                            // the order that DisplaySumValues gives their labels for these tabs.
                            dblTempSumNET += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "SumNet"));
                            dblTempSumCosts += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "Sum"));
                            dblTempSumCostsPurchase += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "SumPurchase"));
                        }

                        //Sum in the textbox 
                        txtSum1.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumNET, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        txtSum2.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumCosts, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        txtSum3.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumCostsPurchase, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        break;

                    case "TabPageMaterialDelivered":
                        olv = (DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdMaterial.DefaultView;
                        //Calc the sum in the grid
                        for (int i = 0, loopTo3 = olv.RowCount - 1; i <= loopTo3; i++)
                        {
                            // In the material tab txtSum1 receives the TLinePrice total and
                            // txtSum2 the TSalesPrice total; txtSum3 is not touched in this case.
                            dblTempSumNET += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "TLinePrice"));
                            dblTempSumCosts += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "TSalesPrice"));
                        }

                        //Sum in the textbox 
                        txtSum1.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumNET, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        txtSum2.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumCosts, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        break;

                    case "TabPageInvoices":
                        olv = (DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdInvoices.DefaultView;
                        //Calc the sum in the grid
                        for (int i = 0, loopTo4 = olv.RowCount - 1; i <= loopTo4; i++)
                        {
                            dblTempSumNET += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "SumNet"));
                            dblTempSumCosts += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "Sum"));
                            dblTempSumCostsPurchase += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "SumPurchase"));
                        }

                        //Sum in the textbox 
                        txtSum1.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumNET, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        txtSum2.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumCosts, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        txtSum3.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumCostsPurchase, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        break;

                    case "TabPageAdditionalType":
                        olv = (DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)grdAdditionalDoc.DefaultView;
                        //Calc the sum in the grid
                        for (int i = 0, loopTo5 = olv.RowCount - 1; i <= loopTo5; i++)
                        {
                            dblTempSumNET += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "SumNet"));
                            dblTempSumCosts += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "Sum"));
                            dblTempSumCostsPurchase += ZallaFen.DataHandler.CDouble(olv.GetRowCellValue(i, "SumPurchase"));
                        }

                        //Sum in the textbox 
                        txtSum1.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumNET, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        txtSum2.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumCosts, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        txtSum3.Text = ZallaFen.DataHandler.FormatPrice(dblTempSumCostsPurchase, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        break;

                    // The general tab has no grid totals, so nothing is recomputed.
                    case "TabPageGeneral":
                        break;
                }
            }
            catch (Exception ex)
            {
                // Boxes already written before the failure keep their new text; the rest keep
                // their old one.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Sets up the sum area for the active tab: hides every sum box and label, then, per tab,
        /// computes totals over the tab's whole DataTable, names the labels and shows only the
        /// boxes that tab uses, together with the print button.
        /// </summary>
        private void DisplaySumValues()
        {
            try
            {
                //Set visible fasle and after this set vis who we need
                txtSum1.Visible = false;
                txtSum2.Visible = false;
                txtSum3.Visible = false;
                lblSum1.Visible = false;
                lblSum2.Visible = false;
                lblSum3.Visible = false;
                // Stays true only for tabs that show sums; at the end it is combined with
                // mbHasLinkedDocs, so the linked-documents message appears only on such tabs.
                bool bHasSums = true;
                txtMessage.Visible = false;      //Show info for sum for the next (gesamt) doc 
                btnPrint.Visible = false;   //Show button to print what we see


                //Get datatable with sums
                DataTable olv = default;
                // Dispatch by page Name, as in ActiveFilter_Changed; the default case treats an
                // unknown tab like the general one.
                switch (TabControlDetails.SelectedTabPage.Name)
                {
                    case "TabPageGeneral":
                        //Nochnichts
                        bHasSums = false;
                        break;

                    case "TabPageWorkingTimes":
                        //Datatable
                        olv = (DataTable)grdRecords.DataSource;
                        //Sum in the textbox 
                        txtSum1.Text = ZallaFen.DataHandler.FormatPrice(ZallaFen.DataHandler.CDouble(olv.Compute("sum(Costs)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        txtSum2.Text = ZallaFen.DataHandler.FormatPrice(ZallaFen.DataHandler.CDouble(olv.Compute("sum(DurationInHours)", "")), 2) + " h";

                        //Set the order for the sum fields
                        lblSum1.Text = "Gesamtkosten";
                        lblSum2.Text = "Gesamtdauer";

                        //Set visible
                        txtSum1.Visible = true;
                        txtSum2.Visible = true;
                        lblSum1.Visible = true;
                        lblSum2.Visible = true;
                        btnPrint.Visible = true;
                        break;

                    case "TabPageLoan":
                        //Datatable
                        olv = (DataTable)grdLoanRecords.DataSource;
                        //Sum in the textbox 
                        txtSum1.Text = ZallaFen.DataHandler.FormatPrice(ZallaFen.DataHandler.CDouble(olv.Compute("sum(Costs)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        // Minutes are summed and then divided by 60d, so 150 minutes in total are
                        // shown as 2.5 hours before formatting.
                        txtSum2.Text = ZallaFen.DataHandler.FormatPrice(ZallaFen.DataHandler.CDouble(olv.Compute("sum(Minutes)", "")) / 60d, 2) + " h";
                        // This tab is the only one that also shows the Difference column total, in
                        // the third box.
                        txtSum3.Text = ZallaFen.DataHandler.FormatPrice(ZallaFen.DataHandler.CDouble(olv.Compute("sum(Difference)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;

                        //Set the order for the sum fields
                        lblSum1.Text = "Gesamtkosten";
                        lblSum2.Text = "Gesamtdauer";
                        lblSum3.Text = "Deckungsbeitrag";

                        //Set visible
                        txtSum1.Visible = true;
                        txtSum2.Visible = true;
                        txtSum3.Visible = true;
                        lblSum1.Visible = true;
                        lblSum2.Visible = true;
                        lblSum3.Visible = true;
                        btnPrint.Visible = true;
                        break;


                    case "TabPageDeliveryNotes":
                    case "TabPageInvoices":
                    case "TabPageAdditionalType":
                        //Datatable
                        if (TabControlDetails.SelectedTabPage.Name == "TabPageInvoices")
                            olv = (DataTable)grdInvoices.DataSource;
                        if (TabControlDetails.SelectedTabPage.Name == "TabPageDeliveryNotes")
                            olv = (DataTable)grdDeliveryNotes.DataSource;
                        if (TabControlDetails.SelectedTabPage.Name == "TabPageAdditionalType")
                            olv = (DataTable)grdAdditionalDoc.DataSource;

                        //Sum in the textbox 
                        txtSum1.Text = ZallaFen.DataHandler.FormatPrice(ZallaFen.DataHandler.CDouble(olv.Compute("sum(SumNet)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        txtSum2.Text = ZallaFen.DataHandler.FormatPrice(ZallaFen.DataHandler.CDouble(olv.Compute("sum(Sum)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        txtSum3.Text = ZallaFen.DataHandler.FormatPrice(ZallaFen.DataHandler.CDouble(olv.Compute("sum(SumPurchase)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;

                        //Set the order for the sum fields
                        lblSum1.Text = "Nettosumme";
                        lblSum2.Text = "Bruttosumme";
                        lblSum3.Text = "EK Summe";

                        //Set visible
                        txtSum1.Visible = true;
                        txtSum2.Visible = true;
                        txtSum3.Visible = true;
                        lblSum1.Visible = true;
                        lblSum2.Visible = true;
                        lblSum3.Visible = true;
                        btnPrint.Visible = true;
                        break;

                    case "TabPageMaterialDelivered":
                        //Datatable
                        olv = (DataTable)grdMaterial.DataSource;

                        //Sum in the textbox 
                        txtSum1.Text = ZallaFen.DataHandler.FormatPrice(ZallaFen.DataHandler.CDouble(olv.Compute("sum(TPurchasePrice)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        txtSum2.Text = ZallaFen.DataHandler.FormatPrice(ZallaFen.DataHandler.CDouble(olv.Compute("sum(TSalesPrice)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                        txtSum3.Text = ZallaFen.DataHandler.FormatPrice(ZallaFen.DataHandler.CDouble(olv.Compute("sum(TLinePrice)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;

                        //Set the order for the sum fields
                        lblSum1.Text = "Gesamtsumme EK";
                        lblSum2.Text = "Gesamtsumme VK";
                        lblSum3.Text = "Belegsummen";

                        //Set visible
                        txtSum1.Visible = true;
                        txtSum2.Visible = true;
                        txtSum3.Visible = true;
                        lblSum1.Visible = true;
                        lblSum2.Visible = true;
                        lblSum3.Visible = true;
                        btnPrint.Visible = true;
                        break;

                    // Any tab not named above shows no sums and no linked-documents message.
                    default:
                        bHasSums = false;
                        break;
                }

                //Show message
                txtMessage.Visible = mbHasLinkedDocs & bHasSums;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Fills the start figures of the calculation area for the group chosen in pcmbDocsGroups.
        /// It first shows the document's net sum; for the whole-document entry it fills two label
        /// sets, one from the document values and one from the loan records, and for any other
        /// entry it hands over to DisplayAlternateStartValues, which overwrites the sum box.
        /// </summary>
        private void DisplayStartValues()
        {
            try
            {
                //Get the index
                int iIndex = pcmbDocsGroups.SelectedIndex;

                //Show the sumn
                sdtxtSum.Text = mclsDocs.SumNet().ToString("#,##0.00");

                // Index 0 is the whole-document entry that FillComboDocs always adds first; any
                // other index is a title group.
                if (iIndex == 0)
                {
                    //Start
                    //Temp values
                    DataTable olv = (DataTable)grdLoanRecords.DataSource;
                    double dblRecordsTime = 0d;
                    double dblRecordsSum = 0d;
                    double dblLoanSum = 0d;

                    // If no loan records are bound to the grid, the figures fall back to the
                    // document's own stored values.
                    if (olv != null)
                    {
                        //Get the sum from sum, the dvhaid value is not calc in the doc 
                        dblRecordsTime = ZallaFen.DataHandler.CDouble(olv.Compute("sum(Minutes)", "")) / 60;
                        dblRecordsSum = ZallaFen.DataHandler.CDouble(olv.Compute("sum(CostsPurchase)", ""));
                        dblLoanSum = ZallaFen.DataHandler.CDouble(olv.Compute("sum(Costs)", ""));
                    }
                    else
                    {
                        //Get the value from temp document, not set yet
                        dblRecordsTime = ZallaFen.DataHandler.CDouble(mclsDocs.HoursIndeed);
                        // Without records the labour purchase cost is estimated as hours times the
                        // configured hourly purchase rate, so 3 hours at a rate of 40 give 120.
                        dblRecordsSum = dblRecordsTime * ZallaFen.DataHandler.CDouble(mclsAppSettings.IniValues.SalaryCostingPerHourPurchase);
                        dblLoanSum = ZallaFen.DataHandler.CDouble(mclsDocs.SalesPriceSalary);
                    }

                    //Render values
                    double dblManufactoryIndeed = ZallaFen.DataHandler.CDouble(mclsDocs.ManufactoryIndeed);
                    double dblSalesPriceArticle = ZallaFen.DataHandler.CDouble(mclsDocs.SalesPriceArticle);
                    double dblHoursIndeed = ZallaFen.DataHandler.CDouble(mclsDocs.HoursIndeed);

                    //Render the values in the labels
                    lblPurchaseSalaryIndeed4.Text = (dblHoursIndeed * ZallaFen.DataHandler.CDouble(mclsAppSettings.IniValues.SalaryCostingPerHourPurchase)).ToString("#,##0.00");
                    lblHoursIndeed.Text = dblHoursIndeed.ToString("#,##0.00");
                    lblPurchaseArticleIndeed.Text = ZallaFen.DataHandler.CDouble(mclsDocs.PurchasePriceArticleIndeed).ToString("#,##0.00");
                    lblPurchaseSalaryIndeed.Text = ZallaFen.DataHandler.CDouble(mclsDocs.PurchasePriceSalaryIndeed).ToString("#,##0.00");
                    lblManufacturingIndeed.Text = dblManufactoryIndeed.ToString("#,##0.00");
                    lblSalesArticleIndeed.Text = dblSalesPriceArticle.ToString("#,##0.00");
                    // Shows the record-based purchase sum or, without records, the
                    // hours-times-rate estimate.
                    lblPurchaseSalaryIndeed3.Text = ZallaFen.DataHandler.CDouble(dblRecordsSum).ToString("#,##0.00");

                    //Alternate labels
                    lblPurchaseArticleIndeed2.Text = ZallaFen.DataHandler.CDouble(mclsDocs.PurchasePriceArticle).ToString("#,##0.00");
                    // The article sales figure is reduced by what
                    // CalcSalesPriceSalaryAssemblies(false) returns before it is shown.
                    lblSalesArticleIndeed2.Text = ZallaFen.DataHandler.FormatPrice(dblSalesPriceArticle - mclsDocs.CalcSalesPriceSalaryAssemblies(false), 2);
                    lblManufacturingIndeed2.Text = dblManufactoryIndeed.ToString("#,##0.00");
                    lblPurchaseSalaryIndeed2.Text = ZallaFen.DataHandler.CDouble(dblLoanSum).ToString("#,##0.00");
                    lblHoursIndeed2.Text = ZallaFen.DataHandler.CDouble(dblRecordsTime).ToString("#,##0.00");

                    //Init
                    dblTempSumDifference = 0;
                }
                else
                {
                    // A title group is selected, so its positions, already copied into
                    // mdtblCalcGroup, are totalled instead.
                    DisplayAlternateStartValues();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Totals sales and purchase prices of the article and material positions in
        /// mdtblCalcGroup, the rows LoadCalcTable copied for the selected group. The result is
        /// stored in dblTempSumDifference and shown in sdtxtSum and lblPurchaseArticleIndeed.
        /// </summary>
        private void DisplayAlternateStartValues()
        {
            // Declared outside the try so that the catch can reset them and the finally can show
            // them.
            double dblSalesPriceArticle = 0; // Sum Articla without Work
            double dblPurchasePrice = 0; // Sum Articla without Work
            try
            {
                // Get count rows
                int iCount = mdtblCalcGroup.Rows.Count;
                ParamString par;

                // Init vars
                float lngQuantity;
                double dblPiecePrice;
                float lngFaktor;
                uint lngPriceUnit;
                double dblLinePrice;
                double dblLinePurchasePrice;
                // Loop thru all rows
                for (int iIndex = 0, loopTo = iCount - 1; iIndex <= loopTo; iIndex++)
                {
                    // get the data
                    par = ParamString.FromDataRow(mdtblCalcGroup.Rows[iIndex]);
                    // Only articles
                    switch (par.GetValue("PosType").ToString()) // Select the property to change)
                    {
                        // Rows of type T, H, S, L and any other type are skipped with continue;
                        // only A and M rows reach the summing below.
                        case "T":
                            {
                                continue;
                            }

                        case "H":
                            {
                                continue;
                            }

                        case "A":
                        case "M":
                            {
                                // This break leaves only the switch, not the loop, so A and M rows
                                // go on to the price calculation.
                                break;
                            }
                        // nochnichts
                        case "S":
                            {
                                continue;
                            }

                        case "L":
                            {
                                continue;
                            }

                        default:
                            {
                                continue;
                            }
                    }

                    // Value for the sum
                    lngQuantity = ZallaFen.DataHandler.CFloat(par.GetValue("Quantity"));
                    dblPiecePrice = ZallaFen.DataHandler.CDouble(par.GetValue("PiecePrice"));
                    lngFaktor = ZallaFen.DataHandler.CFloat(par.GetValue("PlusMinusPercent"));
                    lngPriceUnit = (uint)ZallaFen.DataHandler.CInt(par.GetValue("PriceUnit"));
                    // Calc the line price
                    dblLinePrice = ZallaFen.Routines.CalcLinePrice(lngQuantity, dblPiecePrice, lngPriceUnit);
                    // The purchase side is PurchasePriceMisc times quantity, with no price unit: 4
                    // pieces at 2.5 give 10.
                    dblLinePurchasePrice = ZallaFen.DataHandler.CDouble(par.GetValue("PurchasePriceMisc")) * lngQuantity;
                    // Save the value
                    dblSalesPriceArticle += dblLinePrice;
                    dblPurchasePrice += dblLinePurchasePrice;
                }
            }
            catch (Exception ex)
            {
                // After an error both totals are reset, so the finally block shows zero instead of
                // a partial sum.
                dblSalesPriceArticle = 0;
                dblPurchasePrice = 0;
                // Errorhandling
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                // write all values
                dblTempSumDifference = dblSalesPriceArticle;
                // Show values - If error, these will be "0"
                sdtxtSum.Text = dblSalesPriceArticle.ToString("#,##0.00");
                lblPurchaseArticleIndeed.Text = dblPurchasePrice.ToString("#,##0.00");
            }
        }

        /// <summary>
        /// Fills pcmbDocsGroups with a first entry for the whole document, followed by the first
        /// description line of every T or X position, in the order of mdtblPos. Items are appended,
        /// not replaced, and the first entry is selected at the end.
        /// </summary>
        private void FillComboDocs()
        {
            try
            {
                // The count is taken once; positions are read in table order, so titles appear in
                // the combo in document order.
                int iCount = mdtblPos.Rows.Count;
                // Group all
                pcmbDocsGroups.Properties.Items.Add("Gesamter Beleg");
                // Fill combobox with all tile postions
                ParamString par;
                // Loop thru all positions
                for (int i = 0, loopTo = iCount - 1; i <= loopTo; i++)
                {
                    // Get data row
                    par = ParamString.FromDataRow(mdtblPos.Rows[i]);
                    // Check the position-typ
                    switch (par.GetValue("PosType").ToString()) // Select the property to change)
                    {
                        // Add all title fields
                        case "T":
                        // Only T and X positions become entries; their DescriptionLine1 is what
                        // LoadCalcTable later compares to find the title again.
                        case "X":
                            {
                                // The entry is the description text itself, so two titles with the
                                // same text give two entries that LoadCalcTable cannot tell apart.
                                pcmbDocsGroups.Properties.Items.Add(par.GetValue("DescriptionLine1"));
                                break;
                            }    
                       // Nochnichts
                        default:
                            {
                                break;
                            }
                    }
                }
                // Select first
                pcmbDocsGroups.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Errorhandling
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rebuilds mdtblCalcGroup from mdtblPos for the selected combo entry. For index 0 it
        /// copies every position with a PosNr; otherwise it finds the title by its description and
        /// copies every later position whose PosNr starts with the same character as that title's
        /// PosNr.
        /// </summary>
        private void LoadCalcTable()
        {
            try
            {
                //Get the selected title
                int iSelectedIndex = pcmbDocsGroups.SelectedIndex;
                // The selected item's text is used to find the title row; a SelectedIndex of -1
                // makes this lookup throw, which the catch shows.
                string sSelectedText = pcmbDocsGroups.Properties.Items[iSelectedIndex].ToString();

                //Temp values
                int iID = 0; //The correct first title 
                // iID stays 0 until the title row is reached, so positions listed before their
                // title are not copied.
                int lngCount = 0;
                // DataRowCollection.InsertAt appends a row when the position is past the end, so
                // starting at 1 on the cleared table still adds the rows in source order.
                int lngNewIndex = 1;

                //Clean the tables
                mdtblCalcGroup.Rows.Clear();

                //Get max
                lngCount = mdtblPos.Rows.Count;

                //Fill table with pos for user oriinted calc - loop thru all rows
                ParamString par;
                // One pass: the title check and the copy check run on the same row, so the title
                // row itself is copied once its iID is set.
                for (int i = 0, loopTo = lngCount - 1; i <= loopTo; i++)
                {
                    //Get Data       
                    par = ParamString.FromDataRow(mdtblPos.Rows[i]);
                    // Only the first character of PosNr is used as group key: PosNr 2.1 and 2.3
                    // both give 2 and both belong to the title whose PosNr starts with 2.
                    string sPosNr = par.GetValue("PosNr").ToString();
                    string sDescriptionLine = par.GetValue("DescriptionLine1").ToString();

                    //Get ID for the selected title
                    if (sSelectedText == sDescriptionLine)
                    {
                        //Save the selected title id
                        iID = ZallaFen.DataHandler.CInt(sPosNr.Substring(0, 1));
                    }

                    //Use all positons with a start ID or the overall document when "Please select"
                    if (sPosNr != "")
                    {
                        // && binds before ||, so a row is copied either when it is in the found
                        // group or when the whole document is selected.
                        if (iID != 0 && ZallaFen.DataHandler.CInt(sPosNr.Substring(0, 1)) == iID || iSelectedIndex == 0)
                        {
                            //Copy the row in the temp table
                            var rTmp = mdtblCalcGroup.NewRow();
                            // The ParamString round trip copies the row's fields into a new row of
                            // mdtblCalcGroup, so the source table is not changed.
                            ParamString.ToDataRow(par, ref rTmp);
                            // Add the row
                            mdtblCalcGroup.Rows.InsertAt(rTmp, lngNewIndex);
                            // Inc the rec counter in the datatable
                            lngNewIndex += 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errorhandling
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region PartCharts

        /// <summary>
        /// Hides the chart and shows a wait cursor while FillChart rebuilds the points, then
        /// restores the cursor and shows the chart again. FillChart catches its own errors, so the
        /// chart is shown again even if filling fails.
        /// </summary>
        private void DisplayChart()
        {
            try
            {
                // hide the chart
                chartControl1.Visible = false;

                // show the hourglass
                Cursor.Current = Cursors.WaitCursor;

                // fill the chart
                FillChart();

                //Reset the cursor
                Cursor.Current = Cursors.Default;

                // show chart
                chartControl1.Visible = true;
            }
            catch (Exception ex)
            {
                // ErrorHanling
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>Fills the chart with data</summary>
        private void FillChart()
        {
            // Rebuilds the four points of the first series: material, manufacturing, other costs
            // and labour. The values are parsed back from label and text box texts, so they are
            // only as current as those texts.
            try
            {
                // remove points
                chartControl1.Series[0].Points.Clear();

                DevExpress.XtraCharts.SeriesPoint olv0, olv1, olv2, olv3;
                DevExpress.XtraCharts.SeriesPoint olv3b, olv3c, olv3d, olv4;

                // choose state
                int GroupSelectionSelectedIndex = GroupSelection.SelectedIndex;
                // Option 0 uses the second label set filled by DisplayStartValues; option 1 uses
                // the first set; any other index leaves the series empty after the Clear above.
                if (GroupSelectionSelectedIndex == 0)
                {
                        // add serialpoints
                        olv0 = new DevExpress.XtraCharts.SeriesPoint("Material", new object[] { ZallaFen.DataHandler.CDouble(lblSalesArticleIndeed2.Text) }, 0);
                        // Each point's number is the label text converted by CDouble, so the texts
                        // must stay parsable in the format they were written with.
                        olv1 = new DevExpress.XtraCharts.SeriesPoint("Fertigung", new object[] { ZallaFen.DataHandler.CDouble(lblManufacturingIndeed2.Text) }, 1);
                        olv2 = new DevExpress.XtraCharts.SeriesPoint("Sonstige Kosten", new object[] { ZallaFen.DataHandler.CDouble(ptxtPurchaseMiscIndeed2.Text) }, 2);
                        olv3 = new DevExpress.XtraCharts.SeriesPoint("Lohnkosten", new object[] { ZallaFen.DataHandler.CDouble(lblPurchaseSalaryIndeed2.Text) }, 3);

                        chartControl1.Series[0].Points
                            .AddRange(new DevExpress.XtraCharts.SeriesPoint[] {olv0, olv1, olv2
                        ,olv3});
                        
                }
                else if (GroupSelectionSelectedIndex == 1)
                {
                     // add serial points
                        olv3b = new DevExpress.XtraCharts.SeriesPoint("Material", new object[] { ZallaFen.DataHandler.CDouble(lblSalesArticleIndeed.Text) }, 0);
                        // Same four categories in the same order as option 0, read from the first
                        // label set instead.
                        olv3c = new DevExpress.XtraCharts.SeriesPoint("Fertigung", new object[] { ZallaFen.DataHandler.CDouble(lblManufacturingIndeed.Text) }, 1);
                        olv3d = new DevExpress.XtraCharts.SeriesPoint("Sonstige Kosten", new object[] { ZallaFen.DataHandler.CDouble(ptxtPurchaseMiscIndeed.Text) }, 2);
                        olv4 = new DevExpress.XtraCharts.SeriesPoint("Lohnkosten", new object[] { ZallaFen.DataHandler.CDouble(lblPurchaseSalaryIndeed.Text) }, 3);

                        // The points are added in one AddRange call, in the fixed order material,
                        // manufacturing, other, labour.
                        chartControl1.Series[0].Points
                            .AddRange(new DevExpress.XtraCharts.SeriesPoint[] {olv3b, olv3c, olv3d
                        ,olv4});
                     
                }
            }
            catch (Exception ex)
            {
                // Errorhanling
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region Tooltips

        /// <summary>Display the Tooltips</summary>
        private void DisplayTooltips()
        {
            // Sets a single-line super tooltip on three labels, picking the text by whether the
            // label shows zero. Each label gets its own new SuperToolTip, so calling it again
            // replaces the earlier tips.
            try
            {
                // So get tooltips for labels
                DevExpress.Utils.SuperToolTip ttip;
                DevExpress.Utils.ToolTipTitleItem tiTitle1;

                //Working hours
                ttip = new DevExpress.Utils.SuperToolTip();
                tiTitle1 = new DevExpress.Utils.ToolTipTitleItem();

                // The check compares text, not a number: it matches zero as formatted with a comma
                // decimal separator, and any other text counts as nonzero.
                if (lblHoursIndeed.Text == "0,00")
                {
                    tiTitle1.Text = "es wurde noch keine Arbeitszeit erfasst";
                }
                else
                {
                    tiTitle1.Text = "bereits eingetragene Arbeitszeit";
                }

                ttip.Items.Add(tiTitle1);
                toolTip1.SetSuperTip(lblHoursIndeed, ttip);
                // The font is assigned after the tip is attached; both work on the same ttip
                // object.
                SuperTipHelper.AssignFont(ttip, ZallaFen.GlobalSettings.WinFormsDefaultFontName);


                //Working cost
                ttip = new DevExpress.Utils.SuperToolTip();
                tiTitle1 = new DevExpress.Utils.ToolTipTitleItem();

                // Same zero check for the labour cost label; nonzero text gets the rate-times-time
                // explanation.
                if (lblPurchaseSalaryIndeed.Text == "0,00")
                {
                    tiTitle1.Text = "es wurde noch keine Arbeitszeit erfasst";
                }
                else
                {
                    tiTitle1.Text = "Stundensatz x Arbeitszeit";
                }

                ttip.Items.Add(tiTitle1);
                toolTip1.SetSuperTip(lblPurchaseSalaryIndeed, ttip);
                SuperTipHelper.AssignFont(ttip, ZallaFen.GlobalSettings.WinFormsDefaultFontName);

                //Material cost
                ttip = new DevExpress.Utils.SuperToolTip();
                tiTitle1 = new DevExpress.Utils.ToolTipTitleItem();

                // The same pattern for the article purchase label, with texts about recorded
                // payments.
                if (lblPurchaseArticleIndeed.Text == "0,00")
                {
                    tiTitle1.Text = "es wurden noch keine Zahlungen erfasst";
                }
                else
                {
                    tiTitle1.Text = "bereits erfasste Zahlungen";
                }

                ttip.Items.Add(tiTitle1);
                toolTip1.SetSuperTip(lblPurchaseArticleIndeed, ttip);
                SuperTipHelper.AssignFont(ttip, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
            }
            catch (Exception ex)
            {
                // errorhandling
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region Save, update

        /// <summary>Dispose form with values</summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Write grid # store the values
            mclsAppSettings.SetIniFormValues(this);

            // The form settings are stored above on every call, whether disposing is true or
            // false, and before components and the base class release the form's controls.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>Check Inputfields and save the values</summary>
        /// <returns>true - success</returns>
        private bool RecordUpdate()
        {
            // Saves in this order: check the inputs, copy the form into mclsDocs, update the
            // header, then replace every position. Any exception from these steps is shown and
            // makes the method return false, and mbOkClicked is then not set.
            try
            {
                // Form checker
                ZallaFen.ScreenHandler.CheckInput(this);

                // Transfer to class
                mclsDocs.AcceptFromForm(this);

                // Write the new values to the table
                mclsDocs.Update();

                // Delete all pos
                mclsDocs.Details.DeleteAll();

                // Save all Pos-Detailinformation
                ParamString par;
                // All detail rows were deleted above, so each row of mdtblPos is added again;
                // afterwards the stored positions are the rows of mdtblPos, in their order.
                for (int i = 0, loopTo = mdtblPos.Rows.Count - 1; i <= loopTo; i++)
                {
                    // Read the data to transfer the field-name in the values
                    par = ParamString.FromDataRow(mdtblPos.Rows[i]);
                    // Transfer the values to the class
                    mclsDocs.Details.Add();
                    // Add prepares a new detail entry, the ParamString carries the row's field
                    // values into it, and Update writes it.
                    mclsDocs.Details.ParamString = par;
                    // Add the new values
                    mclsDocs.Details.Update();
                }

                // Status ok
                mbOkClicked = true;

                // save ok
                return true;

            }
            catch (Exception ex)
            {
                // Errorhandling
                mclsAppSettings.ExHandler.ShowException(ex);
                // On failure the caller gets false and mbOkClicked keeps its previous value.
                return false;
            }
        }

        /// <summary>Open form kalkulation</summary>
        private void DisplayCouldbe()
        {
            // Opens the calculation form only when the calculation module is installed; otherwise
            // the authentication code dialog is shown instead.
            try
            {
                // Is the calculation section active?
                if (!mclsAppSettings.IsCalculationModulInstalled)
                {
                    // Show authentication code form
                    mclsAppSettings.DialogInputAuthentificationCode();
                }
                else
                {
                    // Show new form
                    var frm = new frmOrderDetailsCouldbe(mclsAppSettings, mclsDocs);
                    // The dialog is modal and shares mclsAppSettings and mclsDocs with this form;
                    // it is disposed only after it closes.
                    frm.ShowDialog();

                    // Clean-up
                    frm.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Error handling
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #endregion
    }

}
