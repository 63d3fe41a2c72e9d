/*
 * Event handlers for the merchandise position detail form. They react to user edits of price,
 * percentage, VAT, calculation type, wage, material and article fields by refreshing dependent
 * displays and then calling RecalcPos. Most handlers act only while the sending control holds
 * focus, so values that code writes into other controls do not start another recalculation. OK,
 * finish-cash-sale and cancel all end in Close, and the Closing handler decides through CancelEdit
 * whether the form actually closes. Keyboard shortcuts are mapped onto the buttons through
 * PerformClick, so they follow the same paths as mouse clicks.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen;

namespace ZenlaVik
{

    public partial class frmDocsMerchandise_Details
        : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// The document's DocsShowRebatInPiecePrice flag picks which RecalcPos overload runs; the
        /// second percentage field below uses the same rule.
        /// </summary>
        private void ptxtPlusMinusPercent_TextChanged(object sender, EventArgs e)
        {
            if (((Control)sender).Focused)
            {
                if (DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice))
                {
                    RecalcPos();
                }
                else
                {
                    RecalcPos(false);
                }
            }
        }

        private void ptxtPlusMinusPercent2_TextChanged(object sender, EventArgs e)
        {
            if (((Control)sender).Focused)
            {
                if (DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice))
                {
                    RecalcPos();
                }
                else
                {
                    RecalcPos(false);
                }
            }
        }

        /// <summary>
        /// The surcharge is derived back from the typed piece price and written into ptxtSurcharge.
        /// For example, 1234.5 shows as 1,234.50, with the separators following the current
        /// culture. That field is not focused, so its own change handling does not recalculate;
        /// RecalcPos(false) then runs once here.
        /// </summary>
        private void ptxtPiecePrice_TextChanged(object sender, EventArgs e)
        {
            if (((Control)sender).Focused)
            {
                ((Control)ptxtSurcharge).Text = SurchargeFromPiecePrice().ToString("#,##0.00");

                RecalcPos(false);

            }
        }

        /// <summary>
        /// The VAT text is refreshed before RecalcPos so the display matches the newly selected
        /// rate.
        /// </summary>
        private void pcmbVAT_SelectedValueChanged(object sender, EventArgs e)
        {
            if (((Control)sender).Focused)
            {
                DisplayVATText();
                RecalcPos();
            }
        }

        /// <summary>
        /// Changing the calculation type only has effect while the document is in an edit mode;
        /// with emNone the selection is ignored and nothing is stored or recalculated.
        /// </summary>
        private void grpCalculationType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (((Control)sender).Focused)
            {
                var calcNetPlusSurcharge = DataHandler.CInt(grpCalculationType.EditValue);

                if (mclsDocs.EditMode != TableHandler.enuEditModes.emNone)
                {
                    // The new calculation type is written into the position data before the
                    // article is re-read and the surcharge is shown, so those steps run after the
                    // value is stored.
                    mPosDatas.SetValue("CalcNetPlusSurcharge", calcNetPlusSurcharge);

                    if (mclsAppSettings.IniValues.DocsShowFieldsonCalcType)
                        ShowFieldsOnCalcType();
                    if (!string.IsNullOrEmpty(ptxtArticleNr.Text))
                    { // prüfen der neuen aufschlage
                        ReadAndDisplayArticle(true, false, ZallaFen.ExHandler.enuExHandling.NoHandling); // um die artikelfelder richtig anzuzeigen
                        DisplaySurcharge();
                    }
                    RecalcPos();
                }
            }
        }

        /// <summary>
        /// Loan minutes are mirrored into the salary minutes field before the hourly salary is
        /// shown and the position recalculated.
        /// </summary>
        private void txtLoanMinutes_TextChanged(object sender, System.EventArgs e)
        {
            if (((Control)sender).Focused)
            {
                ptxtSalaryMinutes.Text = txtLoanMinutes.Text;
                DisplaySalaryPerHour(false);
                RecalcPos();
            }
        }

        /// <summary>
        /// If PosSave throws, the flags stay unchanged, the form stays open and the exception is
        /// shown. Otherwise the flags are set before Close, because Close raises the Closing event,
        /// which runs CancelEdit.
        /// </summary>
        private void btnFinishCashSale_Click(object sender, EventArgs e)
        {
            try
            {
                PosSave();
                mbOkClicked = true;
                mbIsModified = false;
                mEndAddPositionCashSale = true;
                Close();

            }
            catch (Exception Exception)
            {
                mclsAppSettings.ExHandler.ShowException(Exception);
            }
        }


        private void btnArticlePriceUpdate_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Closing is cancelled whenever CancelEdit returns false, so every close path, including
        /// the buttons, goes through this check.
        /// </summary>
        private void frmDocsMerchandise_Details_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !CancelEdit();
        }


        /// <summary>
        /// Same save-then-close sequence as the cash-sale button, but without marking the cash sale
        /// as ended.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {

            try
            {
                PosSave();

                mbOkClicked = true;
                mbIsModified = false;


                Close();

            }
            catch (Exception Exception)
            {
                mclsAppSettings.ExHandler.ShowException(Exception);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// The article is read on leave only after its text was edited with focus (mbReRead) and is
        /// not empty.
        /// </summary>
        private void ptxtArticleNr_Leave(object sender, EventArgs e)
        {
            if (mbReRead && !string.IsNullOrEmpty(ptxtArticleNr.Text))
            {

                if (ReadAndDisplayArticle(ExHandler.enuExHandling.Sync))
                {
                    lblArtikelNr.Text = "Artikel-Nr.";
                    RecalcPos();
                    SetCurrentFocus();
                }
                else
                {
                    // When the article cannot be read and a cash-sale config file setting is
                    // present, the entered text is kept as a deposit barcode and the form closes
                    // instead of staying on the unknown article.
                    if (!string.IsNullOrEmpty(mclsAppSettings.IniValues.CashSale_FTPTomraConfigFile))
                    {
                        msCashSaleDepositBarcode = ptxtArticleNr.Text;
                        Close();
                    }

                }
            }
        }


        private void btnSearchArticle_Click(object sender, System.EventArgs e)
        {

            ArticleSearch();

        }

        /// <summary>
        /// Typing into the article number switches the label to search mode and marks the field for
        /// re-reading on leave or Return.
        /// </summary>
        private void ptxtArticleNr_TextChanged(object sender, EventArgs e)
        {
            if (ptxtArticleNr.Focused)
            {
                ArticleSetEditMode();
                lblArtikelNr.Text = "Suchfeld";
                mbReRead = true;
            }
        }

        /// <summary>
        /// These combo controls expose separate text and list focus; a change from either part
        /// counts as a user edit.
        /// </summary>
        private void pcbiEmployees_Text_Changed(object sender, EventArgs e)
        {
            if (pcbiEmployees.TextBox_Focused || pcbiEmployees.ComboBox_Focused)
            {
                DisplaySalaryPerHour();
                RecalcPos();
            }
        }

        private void pcbiWageTypes_Text_Changed(object sender, EventArgs e)
        {
            if (pcbiWageTypes.TextBox_Focused || pcbiWageTypes.ComboBox_Focused)
            {
                DisplaySalaryPerHour();
                RecalcPos();
            }

        }


        private void pcbiIdAccount_Text_Changed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The checks are independent ifs, not else-ifs, so one key event can pass through several
        /// of them. Ctrl+F opens the article search, while Ctrl+S and PageDown (Keys.Next) both
        /// trigger OK.
        /// </summary>
        private void frmDocsMerchandise_Details_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {

                if (e.KeyCode == Keys.F && e.Control)
                {
                    btnSearchArticle.PerformClick();
                    e.Handled = true;
                }

                if (e.KeyCode == Keys.S && e.Control)
                {
                    btnOk.PerformClick();
                    e.Handled = true;
                }

                if (e.KeyCode == Keys.Next)
                {
                    btnOk.PerformClick();
                    e.Handled = true;
                }

                if (ptxtArticleNr.Focused)
                {
                    // Return in the article field either accepts a found article and moves focus,
                    // or opens the article search when reading fails.
                    if (e.KeyCode == Keys.Return)
                    {

                        if (ReadAndDisplayArticle(ExHandler.enuExHandling.Sync))
                        {
                            lblArtikelNr.Text = "Artikel-Nr.";

                            RecalcPos();
                            SetCurrentFocus();
                            e.Handled = true;
                        }
                        else
                        {
                            // Suche starten
                            btnSearchArticle.PerformClick();
                            e.Handled = true;
                        }


                    }
                }
            }
            catch
            {
            }

        }

        private void btnSearchDoc_Click(object sender, EventArgs e)
        {
            try
            {

                int vDocType = DataHandler.CInt(pcmbSourceDocTypes.SelectedValue);

                // Without a selected source document type (0), no search dialog is opened.
                if (vDocType == 0)
                {
                    return;
                }

                string SearchedID;

                // Quotations and quotation confirmations are looked up with the calculation
                // search; all other types use the document search. Both dialogs are filtered by
                // type and by the company number from ptxtSourceIdCompany.
                if (vDocType == (int)SDConst.enuDocType.QuotConfirmation ||
                    vDocType == (int)SDConst.enuDocType.Quotation)
                {
                    using (frmCalcSearching frmSrch = new frmCalcSearching(mclsAppSettings, false))
                    {
                        frmSrch.miParamDocType = vDocType;
                        frmSrch.miParamIdCompany = DataHandler.CInt(ptxtSourceIdCompany.Text);
                        frmSrch.Text = pcmbSourceDocTypes.Text;

                        frmSrch.ShowDialog();
                        SearchedID = frmSrch.SelectedID;
                    }
                }

                else
                {
                    using (frmDocsSearching frmSrch = new frmDocsSearching(mclsAppSettings, false))
                    {
                        frmSrch.miParamDocType = vDocType;
                        frmSrch.miParamIdCompany = DataHandler.CInt(ptxtSourceIdCompany.Text);
                        frmSrch.Text = pcmbSourceDocTypes.Text;

                        frmSrch.ShowDialog();
                        SearchedID = frmSrch.SelectedID;
                    }
                }

                // An empty result, such as from a closed dialog, leaves the previous source
                // document ID in place.
                if (!string.IsNullOrEmpty(SearchedID))
                {
                    ptxtSourceToIdDoc.Text = SearchedID;
                }

            }
            catch (Exception Exception)
            {
                mclsAppSettings.ExHandler.ShowException(Exception);
            }
        }

        private void ptxtMaterialWeightKg_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (((Control)sender).Focused)
                {

                    // Additional costs and the surcharge are refreshed before RecalcPos, so the
                    // recalculation runs after the new weight is displayed.
                    DisplayAdditionalCosts();
                    DisplaySurcharge();
                    RecalcPos();
                }
            }
            catch { }
        }


        private void pcmbMeasure_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (((Control)pcmbMeasure).Focused)
                {

                    // The unit label includes the chosen measure. For example, a measure text of
                    // "m" gives "[Kg pro 1 m]".
                    lblMaterialUnit.Text = "[Kg pro 1 " + ((Control)pcmbMeasure).Text + "]";
                    CheckMeasures();
                }
            }
            catch { }
        }

    }


}
