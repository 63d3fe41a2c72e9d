/*
 * Event handlers for a service-order document form (a partial class). Most handlers only pass the
 * event on to helpers elsewhere in the class, such as the terms-of-payment display, address and
 * object lookups, and the file and additional-address grids. They share the document object
 * mclsDocs, the settings object mclsAppSettings and the address object mclsAdress with those
 * helpers, plus a few flags. mbReRead and mbReReadDeliveryAdress make leaving an ID field re-read
 * the address; mbRecalcVat records that the user agreed to a VAT recalculation; mbIsFormLoaded
 * stays false until the Load handler has finished. Load fills the lists, applies defaults and
 * read-only mode, and only then displays the record and fills the grids.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CalvoLia;
using ZallaFen;
using ZenlaVik.Tables;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace ZenlaVik
{
    public partial class frmDocsMerchandise_Service : DevExpress.XtraEditors.XtraForm
    {
        #region Public Events

        /// <summary>
        /// Typing or picking a terms-of-payment entry refreshes the payment-terms display, as the
        /// day and discount fields below also do.
        /// </summary>
        private void pcmbTermsOfPayment_TextChanged(object sender, EventArgs e)
        {
            DisplayTermsofPayment();
        }

        private void btnShowAdress_Click(object sender, EventArgs e)
        {
            ShowAdress();
        }

        /// <summary>
        /// Same lookup as the address button, with true passed so that ShowAdress shows the
        /// alternate address.
        /// </summary>
        private void btnShowAlternateAdress_Click(object sender, EventArgs e)
        {
            ShowAdress(true);
        }
        #endregion

        #region Operations

        private void btnNew2_Click(object sender, EventArgs e)
        {
            LinkAdditionalAdress();
        }

        private void btnEdit2_Click(object sender, EventArgs e)
        {
            DisplayAdditionalAdress();
        }

        /// <summary>
        /// Deletes the additional-address row that has focus, then refills that grid.
        /// </summary>
        private void btnDelete2_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens when no document is loaded or no row has focus (the current-row
                // index is -1).
                if (!mclsDocs.IsNothing && CurrentRowAdditionalAdress != -1)
                {
                    // The row's IdAuto value is the key used to load the record into
                    // AdditionAdresses before Delete works on it.
                    string AuId = GridViewAdditionalAdresses.GetFocusedRowCellValue("IdAuto").ToString();
                    mclsDocs.AdditionAdresses.Read(AuId, ZallaFen.ExHandler.enuExHandling.Raise);
                    // The grid is refilled only when Delete returns true, so the rows shown stay
                    // as they were if the delete is declined or fails.
                    if (mclsDocs.AdditionAdresses.Delete(true))
                        FillGridAdresses(mclsDocs.ParamString);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnNew1_Click(object sender, EventArgs e)
        {
            LinkExternalFiles();
        }

        private void btnScanner_Click(object sender, EventArgs e)
        {
            LinkFromScanner();
        }

        private void btnEdit1_Click(object sender, EventArgs e)
        {
            DisplayExternalFile(true);
        }

        /// <summary>
        /// Removes the focused attachment record and can also remove the file it points to on disk.
        /// </summary>
        private void btnDelete1_Click(object sender, EventArgs e)
        {
            try
            {
                if (!mclsDocs.IsNothing && CurrentRowExternal != -1)
                {
                    // A separate FileAttachments object is built for this delete, so the record is
                    // loaded into it by its IdAuto key.
                    FileAttachments clsFilAttach = new FileAttachments(mclsAppSettings.Connection);
                    string AuId = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    clsFilAttach.Read(AuId, ZallaFen.ExHandler.enuExHandling.Raise);
                    // The full path is built from the stored folder (with a slash added) and the
                    // file name before Delete, while the record's fields are still loaded.
                    string FulPath = ZallaFen.Routines.AddSlashToPath(clsFilAttach.FilePath.ToString(), true) + clsFilAttach.FileName.ToString();
                    // The grid is refilled only after a successful delete. The file on disk is
                    // touched only if it still exists and the user answers Yes.
                    if (clsFilAttach.Delete(true))
                    {
                        FillGrid(mclsDocs.ParamString);
                        if (File.Exists(FulPath))
                        {
                            if (mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == DialogResult.Yes)
                                File.Delete(FulPath);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void grdExternalDocuments_DoubleClick(object sender, EventArgs e)
        {
            DisplayExternalFile(false);
        }

        /// <summary>
        /// Offers a VAT recalculation when the user changes the tax setting on an editable
        /// document.
        /// </summary>
        private void pcmbVATSetting_Text_Changed(object sender, EventArgs e)
        {
            if (mclsDocs.IsUpdateable)
            {
                // The focus check means only a change made by the user counts. Text set by code,
                // for example while the record is displayed on load, does not prompt.
                if (pcmbVATSetting.Focused || pcmbVATSetting.TextBox_Focused || pcmbVATSetting.ComboBox_Focused)
                {
                    if (pcmbVATSetting.Text != mclsDocs.VATSettings.ToString())
                    {
                        // The prompt appears only if the new text differs from the stored
                        // VATSettings and the document has at least one detail line. Answering Yes
                        // only sets mbRecalcVat; no amounts change in this handler.
                        if (mclsDocs.Details.Count2() > 0)
                        {
                            string strMsg = "Änderung der Steuerart !" +
                                            Environment.NewLine + "Wollen Sie die Mehrwertsteuer neu berechnen lassen ?";
                            if (mclsAppSettings.DisplayDialog(strMsg) == DialogResult.Yes)
                                mbRecalcVat = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking an additional-address row opens that address in its own modal address
        /// form.
        /// </summary>
        private void grdAdditionalAdresses_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (CurrentRowAdditionalAdress != -1)
                {
                    string IdAdress = GridViewAdditionalAdresses.GetFocusedRowCellValue("IdAdress").ToString();
                    // The form opens only if the address ID can be read into mclsAdress. The using
                    // block disposes the form after ShowDialog returns.
                    if (mclsAdress.Read(IdAdress))
                    {
                        using (frmAdress frmAdr = new frmAdress(mclsAppSettings))
                        {
                            frmAdr.mbDefaultIdAdress = IdAdress;
                            frmAdr.ShowInTaskbar = false;
                            frmAdr.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Lets the user edit the recurrence rule that is stored in the document's RecurrenceInfo
        /// field.
        /// </summary>
        private void btnTemplateDefinition_Click(object sender, EventArgs e)
        {
            try
            {
                string RecurInfo = DataHandler.CString(mclsDocs.FieldValGet("RecurrenceInfo"));
                // Open Form to define the reccurence 
                RecurrenceForm frmRecur = new RecurrenceForm(RecurInfo);
                frmRecur.ShowDialog();

                // Recurrete and display
                if (frmRecur.DialogResult == DialogResult.OK)
                {
                    // Only an OK result writes the new SeriesInfo back into the field and
                    // refreshes the recurrence display. Any other result keeps the old value.
                    RecurInfo = frmRecur.RecurrenceInfo.SeriesInfo;
                    mclsDocs.FieldValSet("RecurrenceInfo", RecurInfo);
                    DisplayRecurrenceInfo();
                }
                // Dispose Form
                frmRecur.Dispose();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        #endregion

        #region Base Events

        private void frmDocsMerchandise_Service_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "kundendienstauftrag.htm#kopfdaten");

        }

        /// <summary>
        /// Changes to the discount days, payment days or discount percentage all refresh the same
        /// payment-terms display.
        /// </summary>
        private void ptxtPaymentDiscountDays_TextChanged(object sender, EventArgs e)
        {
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
        /// <summary>
        /// Turns a picked payment date into a number of days after the document date.
        /// </summary>
        private void pdatPaymentDate_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Only a change made while this editor has focus is processed. Otherwise the days
                // field written below would also fire its own refresh when set by code.
                if (!pdatPaymentDate.Focused && !pdatPaymentDate.EditorContainsFocus)
                    return;
                DateTime dt = ptxtDocDate.DateTime;
                if (pdatPaymentDate.EditValue != null)
                {
                    // TimeSpan.Days counts whole days and drops the remainder. A payment date 14.5
                    // days after the document date gives 14; a date 3 days before it gives -3.
                    ptxtPaymentDays.Text = pdatPaymentDate.DateTime.Subtract(dt).Days.ToString();
                    DisplayTermsofPayment();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Same conversion as the payment date, written to the discount-days field instead.
        /// </summary>
        private void pdatPaymentDiscountDate_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!pdatPaymentDiscountDate.Focused && !pdatPaymentDiscountDate.EditorContainsFocus)
                    return;
                DateTime dt = ptxtDocDate.DateTime;
                if (pdatPaymentDiscountDate.EditValue != null)
                {
                    ptxtPaymentDiscountDays.Text = pdatPaymentDiscountDate.DateTime.Subtract(dt).Days.ToString();
                    DisplayTermsofPayment();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// When a different tab is selected, focus moves to the first control on the new page.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            ScreenHandler.SelectFirstControl(xtraTabControl1);
        }

        /// <summary>
        /// Opens the object search and, when an object is chosen, shows it on the form.
        /// </summary>
        private void btnSearchObject_Click(object sender, EventArgs e)
        {
            try
            {
                string sr = "";
                string sDefaultValue = "";
                // The search starts from the object ID if one is entered. Otherwise it uses the
                // first delivery-address line, and if that is empty too, the first company-name
                // line.
                if (string.IsNullOrEmpty(ptxtIdObject.Text))
                {
                    if (!string.IsNullOrEmpty(ptxtDeliveryAdress1.Text))
                        sDefaultValue = ptxtDeliveryAdress1.Text;
                    else
                        sDefaultValue = ptxtCompanyName1.Text;
                }
                else
                {
                    sDefaultValue = ptxtIdObject.Text;
                }

                frmObjectsSearching or = new frmObjectsSearching(mclsAppSettings, true);
                or.msDefaultValue = sDefaultValue;
                or.miParamDocType = 70;
                or.ShowDialog();
                // SelectedID is read before Dispose. A null or empty value means nothing was
                // chosen, and the current object is kept.
                sr = or.SelectedID;
                or.Dispose();
                if (!String.IsNullOrEmpty(sr))
                {
                    ptxtIdObject.Text = sr;
                    ReadAndDisplayObject();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        /// <summary>
        /// Like the object search, but a specific line of an object can be picked, so both the line
        /// and the object ID are filled in.
        /// </summary>
        private void btnSearchObjectDetails_Click(object sender, EventArgs e)
        {
            try
            {
                ParamString psr;
                string sDefaultValue = "";
                if (string.IsNullOrEmpty(ptxtIdObject.Text))
                {
                    if (!string.IsNullOrEmpty(ptxtDeliveryAdress1.Text))
                        sDefaultValue = ptxtDeliveryAdress1.Text;
                    else
                        sDefaultValue = ptxtCompanyName1.Text;
                }
                else
                {
                    sDefaultValue = ptxtIdObject.Text;
                }
                frmObjectsDetailsSearching or = new frmObjectsDetailsSearching(mclsAppSettings, true);
                or.msDefaultValue = sDefaultValue;
                or.miParamDocType = 70;
                or.ShowDialog();
                psr = or.SelectedID;
                or.Dispose();
                // A selection counts only if the returned ParamString is not null and has at least
                // one field. Its "Line" and "IdDoc" values then go into the line and object ID
                // fields.
                if (psr != null)
                    if (psr.Fieldnames.Count > 0)
                    {
                        ptxtLine.Text = psr.GetValue("Line").ToString();
                        ptxtIdObject.Text = psr.GetValue("IdDoc").ToString();
                        ReadAndDisplayObject();
                    }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        private void btnShowObject_Click(object sender, EventArgs e)
        {
            ShowObject();
        }

        /// <summary>
        /// The two price-basis check boxes act as a pair. Checking one unchecks the other, and
        /// unchecking one checks the other.
        /// </summary>
        private void chkSalesPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSalesPrice.Checked)
            {
                // Trace: checking Sales Price unchecks Net Plus Surcharge, whose handler then sets
                // Sales Price to true. That value is already true, so the chain stops.
                // CalcNetPlusSurcharge ends at 1 and the surcharge is reset to "0,00".
                chkNetPricePlusSurcharge.Checked = false;
                mclsDocs.CalcNetPlusSurcharge = 1;
                ptxtSurchargePercent.Text = "0,00";
            }
            else
                chkNetPricePlusSurcharge.Checked = true;
        }

        private void chkNetPricePlusSurcharge_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNetPricePlusSurcharge.Checked)
            {
                chkSalesPrice.Checked = false;
                // In net-plus-surcharge mode CalcNetPlusSurcharge is 0. Only non-purchase
                // documents get the default surcharge percentage, formatted like "15,00".
                mclsDocs.CalcNetPlusSurcharge = 0;
                if (!mclsDocs.IsPurchaseDoc())
                    ptxtSurchargePercent.Text = mclsAppSettings.IniValues.DocsDefaultSurchargePercent.ToString("#,##0.00");
            }
            else
            {
                chkSalesPrice.Checked = true;
            }
        }

        private void btnNewObject_Click(object sender, EventArgs e)
        {
            AddNewObject();
        }

        /// <summary>
        /// The form closes only if RecordUpdate returns true, so a failed save keeps the form open
        /// with its data.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (RecordUpdate())
                this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// While the description field has focus, the form has no accept button, so pressing Enter
        /// stays in the text instead of clicking OK. Leaving the field makes OK the accept button
        /// again.
        /// </summary>
        private void ptxtDescription_Enter(object sender, EventArgs e)
        {
            this.AcceptButton = null;
        }

        private void ptxtDescription_Leave(object sender, EventArgs e)
        {
            this.AcceptButton = btnOk;
        }

        /// <summary>
        /// Fills the lists, applies configuration and defaults, shows the record, and sets
        /// mbIsFormLoaded at the end.
        /// </summary>
        private void frmDocsMerchandise_Service_Load(object sender, EventArgs e)
        {
            try
            {
                //  Adress related
                mclsAdress.Countries.FillListControl(pcbiIdCountry);
                // Both the main and the delivery country lists are filled from the same country
                // table. Service kind, accounting and payment terms come from the constants table.
                mclsAdress.Countries.FillListControl(pcbiIdDeliveryCountry);
                mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeService, pcbiIdKindOfService);
                mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeAccounting, pcbiIdAccounting);
                mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypePaymentTerms, pcmbTermsOfPayment, true);

                this.lblFreeTextField1.Text = mclsAppSettings.IniValues.AdressFreeTextField1;
                this.lblFreeTextField2.Text = mclsAppSettings.IniValues.AdressFreeTextField2;
                this.lblFreeTextField3.Text = mclsAppSettings.IniValues.AdressFreeTextField3;
                this.lblFreeTextField4.Text = mclsAppSettings.IniValues.AdressFreeTextField4;
                this.lblFreeTextField5.Text = mclsAppSettings.IniValues.AdressFreeTextField5;

                this.lblCompanyName1.Text = mclsAppSettings.IniValues.AdressCompanyName1;
                this.lblCompanyName2.Text = mclsAppSettings.IniValues.AdressCompanyName2;

                // These free fields and the start and end texts get the application's extended
                // context menu.
                sdFreeField1.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField2.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField3.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField4.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField5.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                ptxtEndText.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                ptxtStartText.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);

                // Price lists are filled only in the enterprise version. Otherwise the list and
                // its label are hidden.
                if (mclsAppSettings.IsEnterpriseVersion)
                {
                    PriceLists clsPriceLists = new PriceLists(mclsAppSettings.Connection);
                    clsPriceLists.FillListControl(pcbiIdPriceList, "");

                }
                else
                {
                    lblIdPriceList.Visible = false;
                    pcbiIdPriceList.Visible = false;
                }
                mclsAccounts.FillListControl(pcbiAccount);
                mclsAppSettings.VATSettings.FillListControl(pcmbVATSetting);
                // Disable Document Date for Demo
                ptxtDocDate.Enabled = !mclsAppSettings.IsDemoversion;

                // Type 86 = Template for regular service order: display recurrence information
                if (DataHandler.CInt(mclsDocs.IdDocType) == 86)
                {
                    btnTemplateDefinition.Visible = true;
                    memSeriesInfo.Visible = true;
                    DisplayRecurrenceInfo();
                }
                else
                {
                    btnTemplateDefinition.Visible = false;
                    memSeriesInfo.Visible = false;
                }
                //  Get default values
                if (DataHandler.CString(mclsDocs.IdAdress) == "")
                {
                    // A document with no address ID yet counts as new and gets default values. The
                    // VAT setting comes from the default account, and only if that account can be
                    // read.
                    mclsDocs.IdAccount = mclsAppSettings.IniValues.DocsDefaultAccount.ToString(); // Read IdAccount before adress and IdVat befor setup default VAT
                    if (mclsAccounts.Read(mclsDocs.IdAccount.ToString()))
                        mclsDocs.VATSettings = mclsAccounts.VAT;

                    // When automatic term times are configured, a new order is set for tomorrow at
                    // 08:00.
                    if (mclsAppSettings.IniValues.ServiceOrderAutoTermTime)
                    {
                        mclsDocs.ServiceOrder.TermDate = DateTime.Today.AddDays(1);
                        mclsDocs.ServiceOrder.TermTime = "08:00";
                    }

                    lblIdAdress.Text = "Suchfeld";


                }
                // Opens the form on the tab given by iSelectedTab.
                xtraTabControl1.SelectedTabPageIndex = this.iSelectedTab;

                SetupGrid();
                grdExternalDocuments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true, true);
                grdAdditionalAdresses.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true, true);
                ZallaFen.SDGridHelper.SetFont(grdAdditionalAdresses, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
                ZallaFen.SDGridHelper.SetFont(grdExternalDocuments, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
                CorrectContextMenue();
                mclsDocs.Employees.FillListControl(pcmbIdEmployee, "Employee");
                // The currency-rate controls are hidden unless a second currency is configured to
                // be shown.
                if (!mclsAppSettings.IniValues.CurrencyShowSecond)
                {
                    this.lblCurrencyRate.Visible = false;
                    this.pCalcCurrencyRate.Visible = false;
                }
                // In the demo version the clerk shortcut is fixed to the admin shortcut and cannot
                // be edited. Otherwise the list is filled from the employees with that shortcut as
                // the default.
                if (!mclsAppSettings.IsDemoversion)
                    mclsDocs.Employees.FillListControl(pcmbClerkShortcuts, "Shortcut", mclsAppSettings.IniValues.Admin_Shortcut);
                else
                {
                    pcmbClerkShortcuts.Text = mclsAppSettings.IniValues.Admin_Shortcut;
                    ScreenHandler.SetEditMode(pcmbClerkShortcuts, false);
                }


                // The stored price basis picks which check box starts checked. A value of 0 means
                // net plus surcharge; any other value means sales price.
                if (ZallaFen.DataHandler.CInt(mclsDocs.CalcNetPlusSurcharge) == 0) chkNetPricePlusSurcharge.Checked = true;
                else chkSalesPrice.Checked = true;
                if (mclsDocs.IsUpdateable)
                {
                    mclsDocs.SetupForm(this);
                    ptxtTermTime.TypeCode = ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.HourMin);

                    toolTip1.SetToolTip(ptxtIdAdress, mclsAppSettings.ToolTipSearchWithStrgF);
                    ptxtOrdertext.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                    ptxtDescription.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);

                }
                else
                {
                    // Disallow Data Collection on forms of already completed service orders.
                    btnOk.Visible = false;
                    // On a document that cannot be updated, OK is hidden (on the unnumbered line
                    // above) and every search, add, edit, delete, scan and template button is
                    // disabled.
                    btnSearchAdress.Enabled = false;
                    btnSearchDeliveryAdress.Enabled = false;
                    btnSearchObject.Enabled = false;
                    btnSearchObjectDetails.Enabled = false;
                    btnNewObject.Enabled = false;

                    btnDelete1.Enabled = false;
                    btnEdit1.Enabled = false;
                    btnNew1.Enabled = false;
                    btnScanner.Enabled = false;

                    btnDelete2.Enabled = false;
                    btnEdit2.Enabled = false;
                    btnNew2.Enabled = false;
                    btnTemplateDefinition.Enabled = false;
                }
                // Display order: fill the combos, show the document, set the address edit mode,
                // then fill both grids and read the object.
                FillCombos();
                mclsDocs.DisplayAtForm(this);
                AdressSetEditMode();
                // Fill Grids with recort related data
                FillGrid(mclsDocs.ParamString);
                FillGridAdresses(mclsDocs.ParamString);
                // Lookup of object text for performance reasons
                ReadAndDisplayObject();
                mclsAppSettings.TranslateSDCombiBoxColumns(this);
                // A document that cannot be updated is made read-only for the whole form after its
                // data is shown.
                if (mclsDocs.IsUpdateable == false)
                {
                    ScreenHandler.SetEditMode(this, false);
                }
                this.ActiveControl = ptxtIdAdress;
                // From here on, delivery-address edits can trigger the VAT prompt, because that
                // handler checks this flag.
                mbIsFormLoaded = true;
                mclsAppSettings.IndivAfterOpen(this, true);

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region Adress
        /// <summary>
        /// Address search limited by the "IsClient" default, starting from the text in the address
        /// ID field.
        /// </summary>
        private void btnSearchAdress_Click(object sender, EventArgs e)
        {
            try
            {
                frmAdressSearching ds = new frmAdressSearching(mclsAppSettings, true);
                ds.msParamDefaultItem2 = "IsClient";
                ds.msSearchValue = ptxtIdAdress.Text;
                ds.ShowDialog();
                string sr;
                sr = ds.SelectedID;
                ds.Dispose();
                if (!string.IsNullOrEmpty(sr))
                {
                    ptxtIdAdress.Text = sr;
                    lblIdAdress.Text = "Adresse";
                    AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling.Raise);
                    AdressSetEditMode();
                    // After a selection, the ID "99999" sends focus to the company-name field. Any
                    // other ID sends it to the contact list.
                    if (ptxtIdAdress.Text == "99999")
                        ptxtCompanyName1.Focus();
                    else
                        pcmbAttentionTo.Focus();
                }
                // The VAT check runs even if the search was cancelled. It prompts only for an
                // editable document with detail lines whose VAT text differs from the stored
                // setting.
                if (mclsDocs.IsUpdateable)
                {
                    if (mclsDocs.Details.Count2() > 0)
                    {
                        if (pcmbVATSetting.Text != mclsDocs.VATSettings.ToString())
                        {
                            string strMsg = "Änderung der Steuerart !" +
                                            Environment.NewLine + "Wollen Sie die Mehrwertsteuer neu berechnen lassen ?";
                            if (mclsAppSettings.DisplayDialog(strMsg) == DialogResult.Yes)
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

        /// <summary>
        /// Enter looks up the typed address ID and opens the search if the lookup fails. Any other
        /// key clears the address fields.
        /// </summary>
        private void ptxtIdAdress_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (ptxtIdAdress.Focused && ptxtIdAdress.Text != "")
                {
                    if (!AdressReadAndDisplay())
                    {
                        btnSearchAdress.PerformClick();
                    }
                    else
                        lblIdAdress.Text = "Adresse";
                }

                // Marking Enter as handled stops the key from being passed on to the control after
                // the lookup.
                e.Handled = true;
            }
            else
            {
                AdressClear();
            }
        }
        /// <summary>
        /// In the object and line fields, Enter starts the matching search only when the field has
        /// focus and is not empty.
        /// </summary>
        private void ptxtIdObject_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (ptxtIdObject.Focused && ptxtIdObject.Text != "")
                {
                    btnSearchObject.PerformClick();
                }

                e.Handled = true;
            }

        }

        private void ptxtLine_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (ptxtLine.Focused && ptxtLine.Text != "")
                {
                    btnSearchObjectDetails.PerformClick();
                }

                e.Handled = true;
            }

        }
        /// <summary>
        /// Re-reads the address on leave only after the user has typed in the field (mbReRead). A
        /// failed read opens the search.
        /// </summary>
        private void ptxtIdAdress_Leave(object sender, EventArgs e)
        {
            if (mbReRead && ptxtIdAdress.Focused && ptxtIdAdress.Text != "")
            {
                if (!AdressReadAndDisplay())
                {
                    btnSearchAdress.PerformClick();
                }
                else
                    lblIdAdress.Text = "Adresse";
                AdressSetEditMode();
            }
        }
        /// <summary>
        /// A user edit of the address ID clears the shown address and sets the label back to search
        /// mode. mbReRead then makes leaving the field look the address up again.
        /// </summary>
        private void ptxtIdAdress_TextChanged(object sender, EventArgs e)
        {
            if (ptxtIdAdress.Focused)
            {
                AdressClear();
                AdressSetEditMode();
                lblIdAdress.Text = "Suchfeld";
                mbReRead = true;
            }
        }
        #endregion


        #region DeliveryAdress
        /// <summary>
        /// Delivery-address search without a client filter, starting from the delivery ID field.
        /// </summary>
        private void btnSearchDeliveryAdress_Click(object sender, EventArgs e)
        {
            try
            {
                frmAdressSearching ds = new frmAdressSearching(mclsAppSettings, true);
                ds.msSearchValue = ptxtIdDeliveryAdress.Text;
                ds.ShowDialog();
                string sr;
                sr = ds.SelectedID;
                ds.Dispose();
                if (!string.IsNullOrEmpty(sr))
                {
                    ptxtIdDeliveryAdress.Text = sr;
                    DeliveryAdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling.Raise);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        #region TextChanges

        /// <summary>
        /// Only a user edit of the account refreshes the VAT display, with false passed to
        /// DisplayVAT.
        /// </summary>
        private void pcbiAccount_Text_Changed(object sender, EventArgs e)
        {
            if (pcbiAccount.TextBox_Focused || pcbiAccount.ComboBox_Focused)
            {
                DisplayVAT(false);
            }
        }

        /// <summary>
        /// Runs only after a key was pressed in the field. A failed read opens the delivery-address
        /// search.
        /// </summary>
        private void ptxtIdDeliveryAdress_Leave(object sender, EventArgs e)
        {
            if (mbReReadDeliveryAdress)
            {
                DeliveryAdressReadAndDisplay();
            }
            if (mbReReadDeliveryAdress && !DeliveryAdressReadAndDisplay())
            {
                btnSearchDeliveryAdress.PerformClick();
            }
        }
        private void ptxtIdDeliveryAdress_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (ptxtIdDeliveryAdress.Focused && ptxtIdDeliveryAdress.Text != "")
                {
                    if (!DeliveryAdressReadAndDisplay())
                    {
                        btnSearchDeliveryAdress.PerformClick();
                    }
                }

                e.Handled = true;
            }
            // Any keystroke, not only Enter, sets this flag, so leaving the field afterwards
            // triggers a re-read.
            mbReReadDeliveryAdress = true;
        }
        /// <summary>
        /// Detects a VAT change caused by a new delivery address. It runs only on an editable
        /// document after Load has finished.
        /// </summary>
        private void ptxtIdDeliveryAdress_TextChanged(object sender, EventArgs e)
        {
            if (mclsDocs.IsUpdateable && mbIsFormLoaded)
            {
                if (DataHandler.CString(ptxtIdDeliveryAdress.OldEditValue) != DataHandler.CString(ptxtIdDeliveryAdress.EditValue))
                {
                    // The VAT text is read before and after DisplayVAT(true). A difference, for
                    // example one tax type changing to another, leads to the recalculation prompt,
                    // and Yes sets mbRecalcVat.
                    string strPossibleNewVat = pcmbVATSetting.Text;
                    DisplayVAT(true);
                    string strNewVat = pcmbVATSetting.Text;
                    if (strPossibleNewVat != strNewVat)
                    {
                        string strMsg = "Änderung der Steuerart !" +
                                        Environment.NewLine + "Wollen Sie die Mehrwertsteuer neu berechnen lassen ?";
                        if (mclsAppSettings.DisplayDialog(strMsg) == DialogResult.Yes)
                            mbRecalcVat = true;
                    }
                }
            }
        }



        #endregion

        #region Selection

        /// <summary>
        /// Choosing a contact fills the contact phone with that contact's business phone, or with
        /// the address's main phone when the contact has none.
        /// </summary>
        private void pcmbAttentionTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pcmbAttentionTo.Focused)
            {
                string sKey = pcmbAttentionTo.SelectedValue.ToString();
                if (mclsAdress.Contacts.Read(sKey))
                {
                    if (DataHandler.CString(mclsAdress.Contacts.PhoneBusiness) == "")
                        ptxtContactPhone.Text = DataHandler.CString(mclsAdress.Phone);
                    else
                        ptxtContactPhone.Text = DataHandler.CString(mclsAdress.Contacts.PhoneBusiness);
                }
            }
        }
        #endregion

        #endregion
    }
}
