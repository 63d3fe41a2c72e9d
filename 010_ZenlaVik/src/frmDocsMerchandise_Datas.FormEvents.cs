/*
 * Handles the events of the merchandise-document header form: loading and configuring the
 * controls, keeping the payment-term fields consistent, choosing addresses and attachments, and
 * closing with or without saving. frmDocsMerchandise_Datas_Load fills the lookup lists and shows
 * or hides controls by document type and settings, then lets mclsDocs write its values into the
 * form. The edit handlers mostly act only while their control has focus, so values set in code do
 * not start a recalculation. Closing always passes through CancelEdit, which can save through
 * RecordUpdate or keep the form open. The form shares state through the fields mclsDocs,
 * mclsAppSettings and flags such as mbReRead, mbIsComboRefreshing and mbRecalcVat.
 */
using System;
using System.Windows.Forms;
using ZallaFen;
using static ZallaFen.DataHandler;
using ZallaFen.Controls;
using ZenlaVik.Reporting;
using ZenlaVik.Tables;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using ZallaFen.SOTexteditor;
using BelmeTo;

namespace ZenlaVik
{
    public partial class frmDocsMerchandise_Datas : XtraForm
    {
        private void frmDocsMerchandise_Datas_HelpRequested(object sender, HelpEventArgs hlpevent)
        {

            // The help page depends on the document type; a type with no case here leaves the name
            // empty and DisplayHelp receives an empty string.
            string locHlpFilename;
            locHlpFilename = "";

            switch (mclsDocs.miIdDocType)
            {
                case (int)DataHandler.enuTableDocTypes.Offer: locHlpFilename = "angebot.htm#kopfdaten"; break;
                case (int)DataHandler.enuTableDocTypes.Order: locHlpFilename = "auftrag.htm#kopfdaten"; break;
                case (int)DataHandler.enuTableDocTypes.ProductionOrder: locHlpFilename = "fertigung_auftrag.htm#kopfdaten"; break;
                case (int)DataHandler.enuTableDocTypes.DeliveryNote: locHlpFilename = "lieferschein.htm#kopfdaten"; break;
                case (int)DataHandler.enuTableDocTypes.Invoice: locHlpFilename = "rechnung.htm#kopfdaten"; break;
                // Credit notes point to the page without a section anchor, unlike the other types.
                case (int)DataHandler.enuTableDocTypes.CreditNote: locHlpFilename = "gutschrift.htm"; break;
                case (int)DataHandler.enuTableDocTypes.Purchase: locHlpFilename = "bestellung.htm#kopfdaten"; break;
                case (int)DataHandler.enuTableDocTypes.CashSales: locHlpFilename = "barverkauf.htm#kopfdaten"; break;
                case (int)DataHandler.enuTableDocTypes.RequestForQuotation: locHlpFilename = "preisanfrage.htm#kopfdaten"; break;
            }

            AppRoutines.DisplayHelp(this, locHlpFilename);
            // Marking the event handled stops the help request from being passed on to the parent
            // control.
            hlpevent.Handled = true;
        }

        private void ptxtPaymentDiscountDays_TextChanged(object sender, EventArgs e)
        {
            // Each of the three payment-term text fields re-runs DisplayTermsofPayment on every
            // change, so the displayed terms follow each keystroke.
            DisplayTermsofPayment();
        }

        private void ptxtPaymentDays_TextChanged(object sender, EventArgs e)
        {
            DisplayTermsofPayment();
        }

        private void ptxtPaymentDiscount_TextChanged(object sender, EventArgs e)
        {
            DisplayTermsofPayment();
        }

        private void pdatPaymentDate_EditValueChanged(object sender, EventArgs e)
        {

            try
            {
                // Only a user edit converts the date into a day count; a value assigned in code
                // while the editor has no focus returns here and leaves ptxtPaymentDays unchanged.
                if (!((Control)pdatPaymentDate).Focused && !pdatPaymentDate.EditorContainsFocus)
                {
                    return;
                }

                DateTime lDocDate = ptxtDocDate.DateTime;
                if (pdatPaymentDate.EditValue != null)
                {
                    // The day count is measured from the document date; a payment date 14 days
                    // after it gives "14", and a date 3 days before it gives "-3".
                    ptxtPaymentDays.Text = pdatPaymentDate.DateTime.Subtract(lDocDate).Days.ToString();
                    DisplayTermsofPayment();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void pdatPaymentDiscountDate_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!((Control)pdatPaymentDiscountDate).Focused && !pdatPaymentDiscountDate.EditorContainsFocus)
                {
                    return;
                }

                // Works like the payment-date handler but writes the discount days; a discount
                // date 10 days after the document date gives "10".
                DateTime lDocDate = ptxtDocDate.DateTime;
                if (pdatPaymentDiscountDate.EditValue != null)
                {
                    ptxtPaymentDiscountDays.Text = pdatPaymentDiscountDate.DateTime.Subtract(lDocDate).Days.ToString();
                    DisplayTermsofPayment();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void ptxtDocDate_EditValueChanged(object sender, EventArgs e)
        {

            try
            {
                // A changed document date shifts the terms that are counted from it, but this is
                // recalculated only for a user edit.
                if (ptxtDocDate.Focused || ptxtDocDate.EditorContainsFocus)
                {
                    DisplayTermsofPayment();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnShowDoc_Click(object sender, EventArgs e)
        {
            // show the document that is referenced in the edit box

            try
            {
                // A source document type of 0 means none is chosen, and the click then does
                // nothing.
                int locIdSourceDocType = DataHandler.CInt(pcmbSourceDocType.SelectedValue);
                if (locIdSourceDocType != 0)
                {
                    string locIdDoc = ptxtSourceIdDoc1.Text;
                    string locIdCompany = mclsDocs.IdCompany.ToString();
                    // Only a numeric source id is treated as an internal document that can be
                    // read; any other text shows the message instead.
                    if (DataHandler.IsNumeric(locIdDoc))
                    {
                        // interner Beleg
                        DocsMerchandise locDoc = new DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(locIdCompany), locIdSourceDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums) { AppPath = AppSettings.AppPath };
                        // The source document is read under the current company and the chosen
                        // source type, and read errors are shown to the user before printing is
                        // attempted.
                        locDoc.Read(locIdDoc, ExHandler.enuExHandling.ShowError);
                        AppRoutines.PrintDocument(locDoc, true, "", mclsAppSettings);
                    }
                    else
                    {
                        mclsAppSettings.DisplayMessage("Es können nur interne Dokumente angezeigt werden !");
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void pcmbDocSpecification_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changes made in code, such as the ComboLocate reset below, fire this handler
                // without focus and are ignored here.
                if (!((Control)(sender)).Focused)
                {
                    return;
                }

                // mbIsComboRefreshing guards against the handler's own revert; the whole check
                // applies to invoices only.
                if (!mbIsComboRefreshing && DataHandler.CInt(mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.Invoice)
                {
                    int locDocSpec = DataHandler.CInt(pcmbDocSpecification.SelectedValue);
                    int locOldDocSpec = 0;

                    if (pcmbDocSpecification.OldEditValue != null)
                    {
                        // OldEditValue can hold either an SDComboBoxItem or a plain value, so the
                        // item is unwrapped to its Value before conversion; a null old value
                        // counts as 0.
                        locOldDocSpec = DataHandler.CInt(pcmbDocSpecification.OldEditValue is SDComboBoxItem ? ((SDComboBoxItem)pcmbDocSpecification.OldEditValue).Value : pcmbDocSpecification.OldEditValue);
                    }

                    // Leaving the part-invoice specification is refused once part invoices have
                    // been inserted; the combo is set back to PartInvoice with the guard flag
                    // raised so the reset doesn't re-enter this logic.
                    if (locOldDocSpec == (int)Constants.DocumentModes.PartInvoice && locDocSpec != (int)Constants.DocumentModes.PartInvoice)
                    {
                        if (mbHasPartInvoicesTemplate)
                        {
                            mclsAppSettings.DisplayMessage("Sie können die Spezifikation nicht ändern, wenn Sie bereits Teilrechnungen eingefügt haben !");
                            mbIsComboRefreshing = true;
                            ScreenHandler.ComboLocate(pcmbDocSpecification, (int)Constants.DocumentModes.PartInvoice);
                            mbIsComboRefreshing = false;
                            return;
                        }
                    }

                    int locIdSourceDocType = DataHandler.CInt(pcmbSourceDocType.SelectedValue);

                    // Only an Order or ServiceOrder source with a numeric id and specification
                    // 3010 or 3011 leads to the reset offer.
                    if (locIdSourceDocType == (int)DataHandler.enuTableDocTypes.Order || locIdSourceDocType == (int)DataHandler.enuTableDocTypes.ServiceOrder)
                    {
                        // allow to reset completed part invoice documents

                        string locIdDoc = ptxtSourceIdDoc1.Text;
                        string locIdCompany = mclsDocs.IdCompany.ToString();
                        if (DataHandler.IsNumeric(locIdDoc))
                        {
                            if (locDocSpec == 3010 || locDocSpec == 3011)
                            {
                                DocsMerchandise locDoc = new DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(locIdCompany), locIdSourceDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                                // The read suppresses all errors; a failed read returns false and
                                // no dialog appears.
                                if (locDoc.Read(locIdDoc, ExHandler.enuExHandling.SuppressAll) && ZallaFen.DataHandler.CBoolean(locDoc.CompletelyProcessed))
                                {
                                    string locMsg = "Das angegebene Dokument: " + locDoc.DocText() + " " + locDoc.IdDoc + " wurde bereits komplett erledigt !";
                                    locMsg += System.Environment.NewLine + "Wollen Sie den Status zurücksetzen ?";
                                    if (mclsAppSettings.DisplayDialog(locMsg) == DialogResult.Yes)
                                    {
                                        // The status is written back through Edit, a change of
                                        // CompletelyProcessed, and Update on the source document,
                                        // not on the document being edited here.
                                        locDoc.Edit();
                                        locDoc.CompletelyProcessed = false;
                                        locDoc.Update();
                                    }
                                }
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

        private void btnOk_Click(System.Object sender, System.EventArgs e)
        {
            // Close is called only after a successful save; it raises Closing, which goes through
            // CancelEdit.
            if (RecordUpdate())
            {
                this.Close();
            }
        }

        private void frmDocsMerchandise_Datas_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the close keeps the form open whenever CancelEdit reports false.
            e.Cancel = !CancelEdit();
        }

        /// <summary>
        /// Returns true when the form may close; a form that isn't updateable, or one where
        /// mbOkClicked is set, closes without a prompt.
        /// </summary>
        private bool CancelEdit()
        {
            // Function: Cancel editing

            bool result = true;

            try
            {

                if (!mbOkClicked && mclsDocs.IsUpdateable)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        // If the save fails, result becomes false and the form stays open.
                        case DialogResult.Yes:
                            if (RecordUpdate())
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }

                            break;
                        // No discards the changes and lets the form close.
                        case DialogResult.No:
                            result = true;
                            break;
                        // Any other answer from the save dialog, such as Cancel, keeps the form
                        // open.
                        default:
                            result = false;
                            break;
                    }

                }
                return result;
            }
            catch (Exception ex)
            {
                // After an exception the result as it stood is returned, so the outcome depends on
                // how far the switch had got.
                mclsAppSettings.ExHandler.ShowException(ex);
                return result;
            }
        }

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            // Closing goes through the Closing handler, so unsaved changes still raise the save
            // prompt.
            this.Close();
        }


        /// <summary>
        /// The two price-basis checkboxes act as a pair: checking one unchecks the other, and
        /// unchecking one checks the other, so one of them stays checked.
        /// </summary>
        private void chkNetPricePlusSurcharge_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNetPricePlusSurcharge.Checked)
            {
                chkSalesPrice.Checked = false;
                // CalcNetPlusSurcharge 0 selects net price plus surcharge; the sales-price box
                // sets 1.
                mclsDocs.CalcNetPlusSurcharge = 0;

                if (!mclsDocs.IsPurchaseDoc())
                {
                    // Non-purchase documents get the default surcharge percent from the settings,
                    // formatted with two decimals, for example 15 as "15.00" under an invariant
                    // culture.
                    ptxtSurchargePercent.Text = mclsAppSettings.IniValues.DocsDefaultSurchargePercent.ToString("#,##0.00");
                }
            }
            else
            {
                chkSalesPrice.Checked = true;
            }
        }

        private void chkSalesPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSalesPrice.Checked)
            {
                // Unchecking the other box runs its else branch, which sets this box to checked
                // again; as it is already checked there is no further change.
                chkNetPricePlusSurcharge.Checked = false;
                mclsDocs.CalcNetPlusSurcharge = 1;
                // Pricing at the sales price carries no surcharge, so the percent is set back to
                // zero.
                ptxtSurchargePercent.Text = "0,00";
            }
            else
            {
                chkNetPricePlusSurcharge.Checked = true;
            }
        }

        private void frmDocsMerchandise_Datas_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The country, specification, source-type, account, VAT and other lists are filled
                // here, before mclsDocs.DisplayAtForm is called further down.
                mclsAdress.Countries.FillListControl(this.pcbiIdCountry);
                mclsAdress.Countries.FillListControl(this.pcbiIdDeliveryCountry);

                mclsDocs.FillComboSpecifications((int)mclsDocs.IdDocType, pcmbDocSpecification);
                mclsDocs.FillComboSourceDocTypes((int)mclsDocs.IdDocType, pcmbSourceDocType);
                mclsAccounts.FillListControl(pcbiAccount, "");
                mclsDocs.Constants.FillListControl(mclsDocs.Constants.TypeFreeDocsSpecification, cmbFreeDocSpecification);
                mclsAppSettings.VATSettings.FillListControl(pcmbVATSetting);

                // The delivery-date frame follows the document's HasDateOfDelivery; offers relabel
                // it as a planned date and show the track bar.
                fraDateOfDelivery.Visible = mclsDocs.HasDateOfDelivery;
                if ((int)mclsDocs.IdDocType == (int)DataHandler.enuTableDocTypes.Offer)
                {
                    fraDateOfDelivery.Text = "geplanter Liefertermin";
                    sdTrackBar1.Visible = true;
                }

                lblFreeTextField1.Text = mclsAppSettings.IniValues.AdressFreeTextField1;
                lblFreeTextField2.Text = mclsAppSettings.IniValues.AdressFreeTextField2;
                lblFreeTextField3.Text = mclsAppSettings.IniValues.AdressFreeTextField3;
                lblFreeTextField4.Text = mclsAppSettings.IniValues.AdressFreeTextField4;
                lblFreeTextField5.Text = mclsAppSettings.IniValues.AdressFreeTextField5;

                lblCompanyName1.Text = mclsAppSettings.IniValues.AdressCompanyName1;
                lblCompanyName2.Text = mclsAppSettings.IniValues.AdressCompanyName2;

                // Each free field and both text blocks get the application's extended context menu
                // through the BeforeShowMenu hook.
                sdFreeField1.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField2.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField3.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField4.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField5.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                ptxtEndText.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                ptxtStartText.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);

                // Price lists are loaded only in the enterprise edition; otherwise the price-list
                // label and field are hidden.
                if (mclsAppSettings.IsEnterpriseVersion)
                {
                    PriceLists locPriceLists = new PriceLists(mclsAppSettings.Connection);
                    locPriceLists.FillListControl(this.pcbiIdPriceList, "");
                }
                else
                {
                    lblIdPriceList.Visible = false;
                    pcbiIdPriceList.Visible = false;
                }

                fraOffer.Visible = (int)mclsDocs.IdDocType == (int)DataHandler.enuTableDocTypes.Offer;
                fraInvoice.Visible = (int)mclsDocs.IdDocType == (int)DataHandler.enuTableDocTypes.Invoice || (int)mclsDocs.IdDocType == (int)DataHandler.enuTableDocTypes.ProformaInvoice;

                if (fraInvoice.Visible)
                {
                    // For invoices and proforma invoices the delivery-date editor is left with no
                    // DataField.
                    pdatDeliveryDate.DataField = "";

                }

                if (DataHandler.CInt(mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.Todo || DataHandler.CInt(mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.Appointment)
                {
                    btnTemplateDefinition.Visible = true;
                    memSeriesInfo.Visible = true;

                    // Lesen der Vorlagen-Stammdaten                    
                    DisplayRecurrenceInfo();

                }
                else
                {
                    btnTemplateDefinition.Visible = false;
                    memSeriesInfo.Visible = false;
                }


                if (!mclsAppSettings.IniValues.CurrencyShowSecond)
                {
                    lblCurrencyRate.Visible = false;
                    pCalcCurrencyRate.Visible = false;
                }

                // A document without an address takes the default account from the settings.
                if (DataHandler.CString(mclsDocs.IdAdress) == "")
                {
                    mclsDocs.IdAccount = mclsAppSettings.IniValues.DocsDefaultAccount;
                }


                // Both grids get the standard grid context menu and the default WinForms font
                // after SetupGrid has run.
                SetupGrid();
                grdExternalDocuments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true, true);
                grdAdditionalAdresses.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true, true);


                //General Grid Fonts
                SDGridHelper.SetFont(this.grdAdditionalAdresses, GlobalSettings.WinFormsDefaultFontName);
                SDGridHelper.SetFont(this.grdExternalDocuments, GlobalSettings.WinFormsDefaultFontName);


                CorrectContextMenue();

                // hide the calculation page for purchase documents
                if (mclsDocs.IsPurchaseDoc())
                {
                    // Purchase documents hide the calculation page.
                    TabPageCalculation.PageVisible = false;
                }

                mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeRepresentative, pcbiIdRepresentative, "");

                // maintain tools and supplies entry fields (only allowed for Orders, Invoice and Deliverynote)
                if (mclsAppSettings.IniValues.DocsUseTollsAndTaxes)
                {
                    // Tolls and taxes show only when the setting is on and the document is an
                    // invoice, delivery note or order.
                    if ((int)mclsDocs.IdDocType == (int)DataHandler.enuTableDocTypes.Invoice ||
                        (int)mclsDocs.IdDocType == (int)DataHandler.enuTableDocTypes.DeliveryNote ||
                        (int)mclsDocs.IdDocType == (int)DataHandler.enuTableDocTypes.Order)
                    {
                        grpTollsAndTaxes.Visible = true;
                    }
                }

                // Updateable documents get the delivery and payment term lists and the address
                // contacts; read-only documents instead lock the form and disable the buttons that
                // change data.
                if (mclsDocs.IsUpdateable)
                {
                    mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeDeliveryTerms, this.pcmbTermsOfDelivery, true);
                    mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypePaymentTerms, this.pcmbTermsOfPayment, true);

                    if (!Convert.IsDBNull(mclsDocs.IdAdress))
                    {
                        mclsAdress.Contacts.FillListControlAttention(mclsDocs.IdAdress.ToString(), this.pcmbAttentionTo);
                    }

                    ptxtSalutation.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                    ptxtOrdertext.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                    ptxtSubject.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);

                    // Selections are cleared before DisplayAtForm runs, so a combo shows a value
                    // only if the document supplies one.
                    pcmbAttentionTo.SelectedIndex = -1;
                    pcmbTermsOfDelivery.SelectedIndex = -1;
                    pcmbTermsOfPayment.SelectedIndex = -1;
                    if (DataHandler.CString(mclsDocs.IdAdress) == "")
                    {
                        lblIdAdress.Text = "Suchfeld";
                        // A document without an address marks the address field as a search field,
                        // and mbReRead lets the Leave handler look up what was typed.
                        this.mbReRead = true;
                    }

                    if (DataHandler.CString(mclsDocs.IdDeliveryAdress) == "")
                    {
                        lblDeliveryAdress.Text = "Suchfeld";
                    }

                    DevExpress.Utils.SuperToolTip locSuperToolTip1 = new DevExpress.Utils.SuperToolTip();
                    locSuperToolTip1.Items.AddTitle(mclsAppSettings.ToolTipSearchWithStrgF);
                    toolTip1.SetSuperTip(this.ptxtIdAdress, locSuperToolTip1);

                    // SetupForm runs last in the updateable branch, after lists, menus and tooltip
                    // are in place.
                    mclsDocs.SetupForm(this);
                }
                else
                {
                    ZallaFen.ScreenHandler.SetEditMode(this, false);
                    btnOk.Visible = false;
                    btnSearchAdress.Enabled = false;
                    btnSearchDeliveryAdress.Enabled = false;
                    btnDelete1.Enabled = false;
                    btnEdit1.Enabled = false;
                    btnNew1.Enabled = false;
                    btnScanner.Enabled = false;
                    btnDelete2.Enabled = false;
                    btnEdit2.Enabled = false;
                    btnNew2.Enabled = false;
                    btnTemplateDefinition.Enabled = false;
                }

                mclsDocs.DisplayAtForm(this);
                mclsAppSettings.TranslateSDCombiBoxColumns(this);

                // Without a fixed delivery date, the date shown after DisplayAtForm is blanked.
                if (fraDateOfDelivery.Visible && !mclsDocs.HasFixDateOfDelivery)
                {
                    pdatDeliveryDate.EditValue = "";
                }

                // The terms of payment are shown once after the document values are in place,
                // since the text handlers above only react to later changes.
                DisplayTermsofPayment();

                // Aufschlag auf EK anzeigen je nach Einstellung
                if (ZallaFen.DataHandler.CInt(mclsDocs.CalcNetPlusSurcharge) == 0)
                {
                    chkNetPricePlusSurcharge.Checked = true;
                }
                else
                {
                    chkSalesPrice.Checked = true;
                }

                // A preset address id is entered and read silently, so a failed read shows no
                // error.
                if (msDefaultIdAdress.Length > 0)
                {
                    ptxtIdAdress.Text = msDefaultIdAdress;
                    AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling.SuppressAll);
                }

                AdressSetEditMode();


                FillGridAttachments(mclsDocs.ParamString);
                FillGridAdresses(mclsDocs.ParamString);

                if ((int)mclsDocs.IdDocType == (int)DataHandler.enuTableDocTypes.ProductionOrder)
                {
                    grpProductionDetails.Visible = true;
                    ReadAndDisplayArticleDetails();
                }
                else
                {
                    grpProductionDetails.Visible = false;
                }

                ScreenHandler.SetEditMode(ptxtDescriptionLine1, false);
                ScreenHandler.SetEditMode(ptxtMeasure, false);

                // Article number, quantity and the article search stay editable only for a new
                // document; quantity is made editable again for any edit mode other than etmNone.
                bool locEditModes = true;
                if (mclsDocs.EditMode != TableHandler.enuEditModes.etmNew && ptxtArticleNr.Text == "")
                {
                    locEditModes = true;
                }

                if (mclsDocs.EditMode != TableHandler.enuEditModes.etmNew)
                {
                    locEditModes = false;
                }

                ScreenHandler.SetEditMode(ptxtArticleNr, locEditModes);
                ScreenHandler.SetEditMode(ptxtQuantity, locEditModes);

                if (mclsDocs.EditMode != TableHandler.enuEditModes.etmNone)
                {
                    ScreenHandler.SetEditMode(ptxtQuantity, true);
                }

                btnSearchArticle.Enabled = locEditModes;

                // default person for clerk shortcuts (Simple list | "Vendeur" shortcut)

                if (!mclsAppSettings.IsDemoversion)
                {
                    mclsDocs.Employees.FillListControl(pcmbClerkShortcuts, "Shortcut", mclsAppSettings.IniValues.Admin_Shortcut);
                    ScreenHandler.ComboLocate(pcmbClerkShortcuts, DataHandler.Zero2Space(mclsDocs.IdClerk));
                    ScreenHandler.SetEditMode(pcmbClerkShortcuts, mclsDocs.IsUpdateable);
                }
                else
                {
                    pcmbClerkShortcuts.Text = mclsAppSettings.IniValues.Admin_Shortcut;
                    ScreenHandler.SetEditMode(pcmbClerkShortcuts, false);
                }

                this.ActiveControl = this.ptxtIdAdress;
                DevExpress.XtraEditors.Controls.Localizer.Active = new SDLocalizer();

                // mbIsFormLoaded is set only after every step above has run without an exception.
                mbIsFormLoaded = true;

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnu_ShowAttachment_Details_Click(object sender, EventArgs e)
        {
            DisplayExternalFileDetails();
        }

        private void mnu_FreeAttachment_Click(object sender, EventArgs e)
        {
            // CurrentRowExternal of -1 means no attachment row is focused, and nothing is done.
            if (CurrentRowExternal != -1)
            {
                // The grid's IdAuto value selects the attachment record that is read into
                // mclsDocs.FileAttachments, which FreeExternalFile then uses; the grid is refilled
                // afterwards to show the new state.
                string ExternalDMSId = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

                // read the external file
                mclsDocs.FileAttachments.Read(ExternalDMSId, ZallaFen.ExHandler.enuExHandling.ShowError);
                FENTEVO.DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings), mclsDocs.FileAttachments, mclsAppSettings.IsDMSModulInstalled);
                FillGridAttachments(mclsDocs.ParamString);
            }
        }

        private void strip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // show the free attachment entry only for locked attachments

            try
            {
                ContextMenuStrip ActivatedContext;
                ActivatedContext = ((ContextMenuStrip)sender);

                // The entry is hidden first and shown again only when the focused attachment
                // carries a non-empty LockID, so menus without this entry are left alone.
                if (ActivatedContext.Items.ContainsKey("mnu_FreeAttachment"))
                {
                    ActivatedContext.Items["mnu_FreeAttachment"].Visible = false;

                    if (CurrentRowExternal != -1)
                    {
                        string ExternalDMSId = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

                        // read the external file
                        mclsDocs.FileAttachments.Read(ExternalDMSId, ZallaFen.ExHandler.enuExHandling.ShowError);
                        if (!String.IsNullOrEmpty(DataHandler.CString(mclsDocs.FileAttachments.LockID)))
                        {
                            ActivatedContext.Items["mnu_FreeAttachment"].Visible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnSearchAdress_Click(object sender, EventArgs e)
        {
            string locAdress;

            try
            {
                // The search is filtered to suppliers for purchase documents and to clients for
                // every other type except offers, which search all addresses.
                frmAdressSearching locSearchForm = new frmAdressSearching(mclsAppSettings, true);

                // handling PurchaseDocs
                if (mclsDocs.IsPurchaseDoc())
                {
                    locSearchForm.msParamDefaultItem2 = "IsSupplier";
                }
                else if ((int)mclsDocs.IdDocType != (int)DataHandler.enuTableDocTypes.Offer)
                {
                    locSearchForm.msParamDefaultItem2 = "IsClient";
                }

                locSearchForm.msSearchValue = ptxtIdAdress.Text;
                locSearchForm.ShowDialog();

                // SelectedID is read before the search form is disposed; an empty selection leaves
                // the address fields as they were.
                locAdress = locSearchForm.SelectedID;
                locSearchForm.Dispose();

                if (!String.IsNullOrEmpty(locAdress))
                {
                    //Dateneingaben
                    ptxtIdAdress.Text = locAdress;
                    lblIdAdress.Text = "Adresse";

                    AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling.ShowError);
                    AdressSetEditMode();

                    // After the id 99999 the focus goes to the company name, otherwise to the
                    // attention-to combo.
                    if (ptxtIdAdress.Text == "99999")
                    {
                        // new adress
                        this.ptxtCompanyName1.Focus();
                    }
                    else
                    {
                        this.pcmbAttentionTo.Focus();
                    }
                }

                // case if the vat settings changed we have to display a message and recalc the doc
                // only if we have Datail entries

                if (mclsDocs.IsUpdateable && mclsDocs.Details.Count2() > 0)
                {
                    if (pcmbVATSetting.Text != mclsDocs.VATSettings.ToString())
                    {
                        string locMsg = "Änderung der Steuerart !" + System.Environment.NewLine + "Wollen Sie die Mehrwertsteuer neu berechnen lassen ?";
                        if (mclsAppSettings.DisplayDialog(locMsg) == DialogResult.Yes)
                        {
                            // Only the flag is set here; the VAT is not recalculated in this
                            // handler.
                            mbRecalcVat = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void ptxtIdAdress_KeyPress(System.Object eventSender, KeyPressEventArgs eventArgs)
        {
            // Enter tries a silent read of the typed id and opens the address search, with the
            // typed text as search value, when it fails.
            if (eventArgs.KeyChar == (char)13)
            {
                //RETURN
                if (ptxtIdAdress.Focused && ptxtIdAdress.Text != "")
                {
                    if (AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling.SuppressAll))
                    {
                        lblIdAdress.Text = "Adresse";
                    }
                    else
                    {
                        btnSearchAdress.PerformClick();
                    }
                }
                // Marking Enter handled keeps the key from being processed further by the text
                // box.
                eventArgs.Handled = true;
            }
            else
            {
                // Any other key in an edit mode other than etmNone clears the displayed address,
                // so it can't stay paired with a changed id.
                if (mclsDocs.EditMode != TableHandler.enuEditModes.etmNone)
                {
                    AdressClear();
                }
            }
        }

        private void ptxtIdAdress_Leave(object sender, EventArgs e)
        {
            //try to read
            if (mbReRead && ptxtIdAdress.Focused && !String.IsNullOrEmpty(ptxtIdAdress.Text))
            {
                if (AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling.SuppressAll))
                {
                    lblIdAdress.Text = "Adresse";
                }
                else
                {
                    btnSearchAdress.PerformClick();
                }

                AdressSetEditMode();
            }
        }

        /// <summary>
        /// Works like the address key handler, using the delivery-address read, search and clear
        /// methods.
        /// </summary>
        private void ptxtIdDeliveryAdress_KeyPress(System.Object eventSender, KeyPressEventArgs eventArgs)
        {
            if (eventArgs.KeyChar == (char)13)
            {
                //RETURN
                if (ptxtIdDeliveryAdress.Focused && ptxtIdDeliveryAdress.Text != "")
                {
                    if (DeliveryAdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling.SuppressAll))
                    {
                        lblDeliveryAdress.Text = "Adresse";
                    }
                    else
                    {
                        btnSearchDeliveryAdress.PerformClick();
                    }
                }

                eventArgs.Handled = true;
            }
            else
            {
                if (mclsDocs.EditMode != TableHandler.enuEditModes.etmNone)
                {
                    DeliveryAdressClear();
                }
            }
        }

        private void ptxtIdDeliveryAdress_Leave(object sender, EventArgs e)
        {

            // Read-only documents skip the lookup; unlike the main address there is no mbReRead
            // condition.
            if (!mclsDocs.IsUpdateable)
            {
                return;
            }

            if (ptxtIdDeliveryAdress.Focused && !String.IsNullOrEmpty(ptxtIdDeliveryAdress.Text))
            {
                if (DeliveryAdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling.SuppressAll))
                {
                    lblDeliveryAdress.Text = "Adresse";
                }
                else
                {
                    btnSearchDeliveryAdress.PerformClick();
                }
            }
        }

        private void pcmbAttentionTo_SelectedValueChanged(object sender, EventArgs e)
        {
            // The salutation is rebuilt only for a user choice, not when the combo is filled or
            // set in code.
            if (pcmbAttentionTo.Focused)
            {
                DisplaySalutation();
            }
        }
    }
}
