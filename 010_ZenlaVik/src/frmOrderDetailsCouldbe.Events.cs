/*
 * Drives a DevExpress calculation form for a document held in mclsDocs, working from the shared
 * fields mclsDocs, mbfrmLoaded and mbModified. The Load handler fills the cost, hours and price
 * fields from the document, from mclsDocs.Calculation and from the application settings. It then
 * loads the detail rows and computes the displayed amounts and prices. Input handlers recompute
 * only after mbfrmLoaded is set, and they mark the form modified. OK closes only after a
 * successful RecordUpdate, and every close passes through CancelEdit in the Closing handler.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraCharts;
using System.ComponentModel;
using System.Data;
using ZallaFen;
using static ZallaFen.ExHandler;

namespace ZenlaVik
{
    public partial class frmOrderDetailsCouldbe : XtraForm
    {
        /// <summary>
        /// Closes only when RecordUpdate returns true; on false the form stays open with the
        /// entered values intact.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (RecordUpdate())
            {
                Close();
            }
        }

        /// <summary>
        /// Close raises Closing, so CancelEdit still decides whether the form actually closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The order matters here: the record and calculation are read first, the fields are
        /// seeded, and mbfrmLoaded is set last.
        /// </summary>
        private void frmOrderDetailsCouldbe_Load(object sender, EventArgs e)
        {
            try
            {
                // For a document that cannot be updated, editing is switched off and OK is hidden,
                // leaving Cancel as the only way out.
                if (mclsDocs.IsUpdateable == false)
                {
                    ScreenHandler.SetEditMode(this, false);
                    btnOk.Visible = false;
                }

                // All four charts get a context menu requested with the same "ChartAdvanced" key.
                chartControl1.ContextMenuStrip = mclsAppSettings.ContextMenue("ChartAdvanced");
                chartControl2.ContextMenuStrip = mclsAppSettings.ContextMenue("ChartAdvanced");
                chartControl3.ContextMenuStrip = mclsAppSettings.ContextMenue("ChartAdvanced");
                chartControl4.ContextMenuStrip = mclsAppSettings.ContextMenue("ChartAdvanced");

                ReadAndDisplayRecord(enuExHandling.Critical);

                // SetupForm runs before Read2, and the branch below depends on what Read2 returns.
                mclsDocs.Calculation.SetupForm(this);

                // When Read2 returns false, every field is seeded from the document. Hours use
                // HoursExpected if it is positive, otherwise HoursIndeed. For example, expected 0
                // and indeed 7.456 gives 7.46.
                if (mclsDocs.Calculation.Read2(enuExHandling.None) == false)
                {                    
                    sdtxtSum.Text = mclsDocs.SumNet().ToString("#,##0.00");
                    sdMaterialPurchase.Text = ZallaFen.DataHandler.CDouble(mclsDocs.PurchasePriceArticle).ToString("#,##0.00");
                    double dblH = ZallaFen.DataHandler.CDouble(mclsDocs.HoursExpected);
                    if (dblH > 0)
                    {
                        sdHoursQuantity.EditValue = System.Math.Round(dblH, 2);
                    }
                    else
                    {
                        sdHoursQuantity.EditValue = System.Math.Round((double)mclsDocs.HoursIndeed, 2);
                    }

                    // The hour price starts at a fixed 1, and the cost per hour comes from
                    // SalaryCostingPerHour rounded to two decimals.
                    sdHoursPrice.EditValue = 1;
                    sdCostingperHour.EditValue = System.Math.Round((double)mclsAppSettings.IniValues.SalaryCostingPerHour, 2);
                }
                else
                {
                    // When Read2 returns true, only fields that read as zero are filled. Unlike
                    // the false branch, the hours fallback here uses HoursExpected only and never
                    // HoursIndeed.
                    if (ZallaFen.DataHandler.CDouble(sdtxtSum.Text) == 0) sdtxtSum.Text = mclsDocs.SumNet().ToString("#,##0.00");
                    if (ZallaFen.DataHandler.CDouble(sdMaterialPurchase.Text) == 0)  sdMaterialPurchase.Text = ZallaFen.DataHandler.CDouble(mclsDocs.PurchasePriceArticle).ToString("#,##0.00");
                    if (ZallaFen.DataHandler.CDouble(sdHoursQuantity.EditValue) == 0) sdHoursQuantity.EditValue = System.Math.Round((double)mclsDocs.HoursExpected, 2);
                    if (ZallaFen.DataHandler.CDouble(sdCostingperHour.EditValue) == 0) sdCostingperHour.EditValue = System.Math.Round((double)mclsAppSettings.IniValues.SalaryCostingPerHour, 2);
                }

                // All three sale price fields start from the same net sum text, whichever branch
                // filled it.
                sdPriceSale1.Text = sdtxtSum.Text;
                sdPriceSale2.Text = sdtxtSum.Text;
                sdPriceSale3.Text = sdtxtSum.Text;

                mdtblPos = new DataTable("Pos");

                mdtblPos.DefaultView.AllowNew = false;

                // Replaces the table created above with the detail rows returned by Query for
                // empty arguments; failures are handled as Critical.
                mdtblPos = mclsDocs.Details.Query("", "", enuExHandling.Critical);

                // DisplayAmounts runs before DisplayPrices, the same order every recalculating
                // handler below uses.
                DisplayAmounts();
                DisplayPrices();

                // Set only after all fields are filled. TextChanged events raised by the
                // assignments above are ignored while this is false, so loading neither
                // recalculates repeatedly nor sets mbModified.
                mbfrmLoaded = true;

                // Called with true once loading is complete.
                mclsAppSettings.IndivAfterOpen(this, true);

            }
            catch (Exception ex)
            {
                // An exception shows a message and leaves the form open. If it happens before
                // mbfrmLoaded is set, later edits trigger no recalculation.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void frmOrderDetailsCouldbe_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Marks the event handled after showing the calculation help topic.
            AppRoutines.DisplayHelp(this, "Belegskalkulation.htm");
            hlpevent.Handled = true;

        }

        private void frmOrderDetailsCouldbe_Closing(object sender, CancelEventArgs e)
        {
            // The close is cancelled whenever CancelEdit returns false.
            e.Cancel = !CancelEdit();
        }

        #region control events

        /// <summary>
        /// Text that is not numeric, such as a half-typed value, is skipped. Otherwise amounts and
        /// prices are both recomputed on each change, and the form is marked modified.
        /// </summary>
        private void sdSurchargePrice_TextChanged(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdSurchargePrice.Text) && mbfrmLoaded)
            {
                DisplayAmounts();
                DisplayPrices();
                mbModified = true;
            }
        }

        /// <summary>
        /// The same rule applies: numeric text after load recomputes amounts and prices and sets
        /// mbModified.
        /// </summary>
        private void sdSurchargePercent_TextChanged(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdSurchargePercent.Text) && mbfrmLoaded)
            {
                DisplayAmounts();
                DisplayPrices();
                mbModified = true;
            }
        }

        /// <summary>
        /// Changing the hours quantity recomputes amounts, then prices, once the form has loaded.
        /// </summary>
        private void sdHoursQuantity_TextChanged(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdHoursQuantity.Text) && mbfrmLoaded)
            {
                DisplayAmounts();
                DisplayPrices();
                mbModified = true;
            }
        }

        /// <summary>
        /// The hour price follows the same numeric-and-loaded check before recomputing both
        /// displays.
        /// </summary>
        private void sdHoursPrice_TextChanged(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdHoursPrice.Text) && mbfrmLoaded)
            {
                DisplayAmounts();
                DisplayPrices();
                mbModified = true;
            }
        }

        /// <summary>
        /// The hours surcharge recomputes amounts and prices when numeric after load.
        /// </summary>
        private void sdHoursSurcharge_TextChanged(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdHoursSurcharge.Text) && mbfrmLoaded)
            {
                DisplayAmounts();
                DisplayPrices();
                mbModified = true;
            }
        }

        /// <summary>
        /// The cost per hour recomputes amounts and prices when numeric after load.
        /// </summary>
        private void sdCostingperHour_TextChanged(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdCostingperHour.Text) && mbfrmLoaded)
            {
                DisplayAmounts();
                DisplayPrices();
                mbModified = true;
            }
        }

        /// <summary>
        /// The external surcharge recomputes amounts and prices when numeric after load.
        /// </summary>
        private void sdExternalSurcharge_TextChanged(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdExternalSurcharge.Text) && mbfrmLoaded)
            {
                DisplayAmounts();
                DisplayPrices();
                mbModified = true;
            }
        }

        /// <summary>
        /// Runs on Leave rather than on every keystroke. The value is passed through NegateValue
        /// and written back, and only DisplayPrices is recomputed, so the amounts stay as they
        /// were. Leaving the field again applies NegateValue to the value already written.
        /// </summary>
        private void sdSurchargeOverall1_Leave(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdSurchargeOverall1.Text) && mbfrmLoaded)
            {
                double dblValue = 0;
                dblValue = ZallaFen.DataHandler.CDouble(sdSurchargeOverall1.EditValue);
                sdSurchargeOverall1.EditValue = ZallaFen.DataHandler.NegateValue(dblValue);
                DisplayPrices();

                mbModified = true;
            }
        }

        /// <summary>
        /// Same Leave handling for the second overall surcharge: NegateValue, write back, then
        /// DisplayPrices only.
        /// </summary>
        private void sdSurchargeOverall2_Leave(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdSurchargeOverall2.Text) && mbfrmLoaded)
            {
                double dblValue = 0;
                dblValue = ZallaFen.DataHandler.CDouble(sdSurchargeOverall2.EditValue);
                sdSurchargeOverall2.EditValue = ZallaFen.DataHandler.NegateValue(dblValue);
                DisplayPrices();

                mbModified = true;
            }
        }

        /// <summary>
        /// Same Leave handling for the third overall surcharge.
        /// </summary>
        private void sdSurchargeOverall3_Leave(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdSurchargeOverall3.Text) && mbfrmLoaded)
            {
                double dblValue = 0;
                dblValue = ZallaFen.DataHandler.CDouble(sdSurchargeOverall3.EditValue);
                sdSurchargeOverall3.EditValue = ZallaFen.DataHandler.NegateValue(dblValue);
                DisplayPrices();

                mbModified = true;
            }
        }

        /// <summary>
        /// The material overall fields use the same Leave pattern, which rewrites the value through
        /// NegateValue and refreshes prices only.
        /// </summary>
        private void sdMaterialOverall3_Leave(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdMaterialOverall3.Text) && mbfrmLoaded)
            {
                double dblValue = 0;
                dblValue = ZallaFen.DataHandler.CDouble(sdMaterialOverall3.EditValue);
                sdMaterialOverall3.EditValue = ZallaFen.DataHandler.NegateValue(dblValue);
                DisplayPrices();

                mbModified = true;
            }
        }

        /// <summary>
        /// Same Leave handling for the second material overall field.
        /// </summary>
        private void sdMaterialOverall2_Leave(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdMaterialOverall2.Text) && mbfrmLoaded)
            {
                double dblValue = 0;
                dblValue = ZallaFen.DataHandler.CDouble(sdMaterialOverall2.EditValue);
                sdMaterialOverall2.EditValue = ZallaFen.DataHandler.NegateValue(dblValue);
                DisplayPrices();

                mbModified = true;
            }
        }

        /// <summary>
        /// Same Leave handling for the first material overall field.
        /// </summary>
        private void sdMaterialOverall1_Leave(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdMaterialOverall1.Text) && mbfrmLoaded)
            {
                double dblValue = 0;
                dblValue = ZallaFen.DataHandler.CDouble(sdMaterialOverall1.EditValue);
                sdMaterialOverall1.EditValue = ZallaFen.DataHandler.NegateValue(dblValue);
                DisplayPrices();

                mbModified = true;
            }
        }

        /// <summary>
        /// The discount overall fields follow the same Leave pattern, NegateValue and then
        /// DisplayPrices only.
        /// </summary>
        private void sdDiscountOverall1_Leave(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdDiscountOverall1.Text) && mbfrmLoaded)
            {
                double dblValue = 0;
                dblValue = ZallaFen.DataHandler.CDouble(sdDiscountOverall1.EditValue);
                sdDiscountOverall1.EditValue = ZallaFen.DataHandler.NegateValue(dblValue);
                DisplayPrices();

                mbModified = true;
            }
        }

        /// <summary>
        /// Same Leave handling for the second discount overall field.
        /// </summary>
        private void sdDiscountOverall2_Leave(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdDiscountOverall2.Text) && mbfrmLoaded)
            {
                double dblValue = 0;
                dblValue = ZallaFen.DataHandler.CDouble(sdDiscountOverall2.EditValue);
                sdDiscountOverall2.EditValue = ZallaFen.DataHandler.NegateValue(dblValue);
                DisplayPrices();

                mbModified = true;
            }
        }

        /// <summary>
        /// Same Leave handling for the third discount overall field.
        /// </summary>
        private void sdDiscountOverall3_Leave(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdDiscountOverall3.Text) && mbfrmLoaded)
            {
                double dblValue = 0;
                dblValue = ZallaFen.DataHandler.CDouble(sdDiscountOverall3.EditValue);
                sdDiscountOverall3.EditValue = ZallaFen.DataHandler.NegateValue(dblValue);
                DisplayPrices();

                mbModified = true;
            }
        }

        /// <summary>
        /// The external purchase cost uses TextChanged, like the cost inputs above, so it
        /// recomputes both amounts and prices when numeric after load.
        /// </summary>
        private void sdCostPurchaseExternal_TextChanged(object sender, EventArgs e)
        {
            if (ZallaFen.DataHandler.IsNumeric(sdCostPurchaseExternal.Text) && mbfrmLoaded)
            {
                DisplayAmounts();
                DisplayPrices();
                mbModified = true;
            }
        }
        #endregion


    }
}
