/*
 * Fills the customer and delivery address fields of the document form, moves the form input into
 * the document object, shows service-object details, and opens a dialog for extra addresses. All
 * address reads go through the one shared mclsAdress, so each Read replaces what the previous one
 * loaded, and every display method copies the values straight after its own read. The flags
 * mbReRead and mbReReadDeliveryAdress are set false once an address has been shown successfully.
 * LinkAdditionalAdress needs a saved document, so on an unsaved one it first runs RecordUpdate and
 * the main form's save, then calls itself again.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraWizard;
using DevExpress.XtraLayout;
using ZallaFen;

namespace ZenlaVik
{
    public partial class frmDocsMerchandise_Service : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Reloads both addresses from the ID boxes, using the plain Read overload only as a check
        /// before the display methods read again with Must.
        /// </summary>
        private void FillCombos()
        {
            try
            {
                string IdAdressDelivery;
                string IdAuftraggeber;

                // Both IDs are taken before any display call, so the delivery value stays what was
                // typed even if AdressReadAndDisplay later fills an empty delivery box.
                IdAuftraggeber = ptxtIdAdress.Text;
                IdAdressDelivery = this.ptxtIdDeliveryAdress.Text;
                if (mclsAdress.Read(IdAuftraggeber))
                { AdressReadAndDisplay(ExHandler.enuExHandling.Handle); }
                if (mclsAdress.Read(IdAdressDelivery))
                { DeliveryAdressReadAndDisplay(ExHandler.enuExHandling.Handle); }
            }
            catch (Exception Ex)
            {
                // Errors are shown to the user and not rethrown, so callers carry on after a
                // failed load.
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        #region Events

        #region Adress

        /// <summary>
        /// Blanks the visible customer fields and sets the country combo to "0" instead of empty;
        /// payment and free-text fields keep their values, and mbReRead marks the address as
        /// needing another read.
        /// </summary>
        private void AdressClear()
        {
            ptxtCompanyName1.Text = ""; ptxtCompanyName2.Text = ""; ptxtStreet.Text = "";
            ptxtZip.Text = ""; ptxtCity.Text = "";
            pcbiIdPriceList.Text = "";
            pcbiIdCountry.Text = "0";
            mbReRead = true;
        }

        /// <summary>
        /// Reads with Must so a missing ID throws into the catch, which clears the fields and
        /// leaves it to iOnEx whether the error is shown, raised or ignored; the result is true
        /// only when every step got through.
        /// </summary>
        private Boolean AdressReadAndDisplay(ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Must);
                ptxtCompanyName1.Text = mclsAdress.CompanyName1.ToString();
                ptxtCompanyName2.Text = mclsAdress.CompanyName2.ToString();
                ptxtStreet.Text = mclsAdress.Street.ToString();
                ptxtZip.Text = mclsAdress.Zip.ToString();
                ptxtCity.Text = mclsAdress.City.ToString();
                pcbiIdCountry.Text = mclsAdress.IdCountry.ToString();
                pcbiIdPriceList.Text = DataHandler.CString(mclsAdress.IdPriceList);
                ptxtPaymentDays.Text = mclsAdress.PaymentDays.ToString();
                ptxtPaymentDiscount.Text = mclsAdress.PaymentDiscount.ToString();
                ptxtPaymentDiscountDays.Text = mclsAdress.PaymentDiscountDays.ToString();
                sdFreeField1.Text = mclsAdress.FreeTextField1.ToString();
                sdFreeField2.Text = mclsAdress.FreeTextField2.ToString();
                sdFreeField3.Text = mclsAdress.FreeTextField3.ToString();
                sdFreeField4.Text = mclsAdress.FreeTextField4.ToString();
                sdFreeField5.Text = mclsAdress.FreeTextField5.ToString();
                pcmbTermsOfPayment.Text = ZallaFen.DataHandler.CString(mclsAdress.TermsOfPayment); // Eigentlich nur in Standardbestellungen, nicht in Rechnungen...

                // Account and VAT are only refreshed while the account combo is enabled.
                if (pcbiAccount.Enabled) // Wird am Display nicht angezeigt, solange noch nicht gespeichert wurde
                {
                    pcbiAccount.Text = DataHandler.CString(mclsAdress.IdAccount);
                    DisplayVAT(false);
                }

                // With no delivery address, the customer becomes the delivery address; because
                // both IDs are then equal, the delivery read reloads the same record and the lines
                // below still see the customer's data.
                if (ptxtIdDeliveryAdress.Text == "")
                {
                    ptxtIdDeliveryAdress.Text = ptxtIdAdress.Text;
                    DeliveryAdressReadAndDisplay(iOnEx);
                }

                // The delivery method fills this same combo too; since this call runs after it,
                // the customer's contacts are the ones left in the list.
                mclsAdress.Contacts.FillListControlAttention(mclsAdress.ID.ToString(), pcmbAttentionTo);
                // Phone takes priority over CellPhone; if both are empty, whatever was already in
                // the contact phone box stays.
                if (DataHandler.CString(mclsAdress.Phone) != "")
                {
                    ptxtContactPhone.Text = DataHandler.CString(mclsAdress.Phone);
                }
                else if (DataHandler.CString(mclsAdress.CellPhone) != "")
                {
                    ptxtContactPhone.Text = DataHandler.CString(mclsAdress.CellPhone);
                }

                if (mclsAdress.DisplayMessage.ToString() != "")
                {
                    mclsAppSettings.DisplayMessage(mclsAdress.DisplayMessage.ToString());
                }

                // Edit mode is set only on success; the catch path leaves the fields' editability
                // as it was.
                mbReRead = false;
                AdressSetEditMode();
                return true;
            }
            catch (Exception Ex)
            {
                // Clearing runs before HandleException so the screen never keeps half-filled data
                // from the failed read.
                this.AdressClear();
                mclsAppSettings.ExHandler.HandleException(Ex, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Same pattern as the customer read, but a failure leaves the delivery fields as they were
        /// and mbReReadDeliveryAdress unchanged.
        /// </summary>
        private Boolean DeliveryAdressReadAndDisplay(ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsAdress.Read(ptxtIdDeliveryAdress.Text, ExHandler.enuExHandling.Must);
                ptxtDeliveryAdress1.Text = mclsAdress.CompanyName1.ToString();
                ptxtDeliveryAdress2.Text = mclsAdress.CompanyName2.ToString();
                ptxtDeliveryStreet.Text = mclsAdress.Street.ToString();
                ptxtDeliveryZip.Text = mclsAdress.Zip.ToString();
                ptxtDeliveryCity.Text = mclsAdress.City.ToString();
                pcbiIdDeliveryCountry.Text = mclsAdress.IdCountry.ToString();
                mclsAdress.Contacts.FillListControlAttention(mclsAdress.ID.ToString(), pcmbAttentionTo);
                mbReReadDeliveryAdress = false;
                return true;
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.HandleException(Ex, iOnEx);
                return false;
            }
        }

        #endregion

        #region Edit

        /// <summary>
        /// Copies the form into mclsDocs and applies the date defaults; any throw, including the
        /// obstructed-address one, lands in the catch and returns false with mbOkClicked untouched.
        /// </summary>
        private Boolean RecordUpdate()
        {
            try
            {
                mclsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Must);
                if (DataHandler.CBoolean(mclsAdress.IsObstructed))
                {
                    // ThrowException raises inside the try, so an obstructed address stops the
                    // update before any form value reaches the document.
                    mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.MsgObstructedAddressError, mclsAdress.ID, mclsAdress.Tablename);
                }

                // Berechnung "Basierend auf" / Material-Aufschlagssatz
                if (chkNetPricePlusSurcharge.Checked) { mclsDocs.CalcNetPlusSurcharge = 0; }
                else { mclsDocs.CalcNetPlusSurcharge = 1; }
                mclsDocs.CalcSurchargePercent = ptxtSurchargePercent.Text;
                // Input is checked before AcceptFromForm, so invalid entries throw before the
                // document takes over the form values.
                ScreenHandler.CheckInput(this);
                if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                {
                    AppRoutines.DoSpellChecking(ptxtOrdertext, mclsAppSettings.SDSpellChecker);
                    AppRoutines.DoSpellChecking(ptxtDescription, mclsAppSettings.SDSpellChecker);
                    AppRoutines.DoSpellChecking(ptxtStartText, mclsAppSettings.SDSpellChecker);
                    AppRoutines.DoSpellChecking(ptxtEndText, mclsAppSettings.SDSpellChecker);
                }
                mclsDocs.AcceptFromForm(this);
                // An empty clerk selection keeps the clerk that AcceptFromForm or the document
                // already holds.
                if (DataHandler.CString(pcmbClerkShortcuts.SelectedValue) != "")
                {
                    mclsDocs.IdClerk = pcmbClerkShortcuts.SelectedValue;
                }
                mclsDocs.AttentionTo = pcmbAttentionTo.EditValue;
                // No attention text means no contact, stored as 0 rather than null.
                if (DataHandler.CString(mclsDocs.AttentionTo) == "")
                {
                    mclsDocs.Recipients.IdContact = (Int32)0;
                }
                else
                {
                    mclsDocs.Recipients.IdContact = pcmbAttentionTo.SelectedValue;
                }
                // Example: TermDate set and DeliveryDate empty gives DeliveryDate = TermDate; a
                // DeliveryDate already set is kept.
                if (DataHandler.CString(mclsDocs.ServiceOrder.TermDate) != "")
                {
                    if (DataHandler.CString(mclsDocs.DeliveryDate) == "")
                    {
                        mclsDocs.DeliveryDate = mclsDocs.ServiceOrder.TermDate;
                    }
                }
                else
                {
                    // A TermDate that CString turns into "" is stored as "", so null-like values
                    // end up as an empty string.
                    mclsDocs.ServiceOrder.TermDate = "";
                }
                // An empty TermTime is derived from TermDate through CDate, or set to "" when
                // there is no date either.
                if (DataHandler.CString(mclsDocs.ServiceOrder.TermTime) == "")
                {
                    if (DataHandler.CString(mclsDocs.ServiceOrder.TermDate) != "")
                    {
                        mclsDocs.ServiceOrder.TermTime = DataHandler.CDate(mclsDocs.ServiceOrder.TermDate);
                    }
                    else
                    {
                        mclsDocs.ServiceOrder.TermTime = "";
                    }
                }
                mbOkClicked = true;
                return true;
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
                return false;
            }
        }
        #endregion

        #region Object

        /// <summary>
        /// Builds two info lines for the object ID and line number; a successful read of either
        /// sets the result true, and with both found the line details overwrite the object text.
        /// </summary>
        private Boolean ReadAndDisplayObject()
        {
            Boolean bReturn = false;

            try
            {
                String sIdObject;

                sIdObject = ptxtIdObject.Text;
                // Ignore lets a missing object just skip this block instead of raising.
                if (mclsObject.Read(sIdObject, ExHandler.enuExHandling.Ignore) == true)
                {

                    txtObjectInfo1.Text = mclsObject.ObjectNumber.ToString() + " - " + mclsObject.ObjectName.ToString();
                    // This read replaces whatever address mclsAdress held; without a readable
                    // address, the object's location address is shown instead.
                    if (mclsAdress.Read(mclsObject.IdAdress.ToString()))
                    {
                        txtObjectInfo2.Text = mclsAdress.CompanyName1.ToString();
                    }
                    else
                    {
                        txtObjectInfo2.Text = mclsObject.LocationAdress1.ToString();
                    }

                    bReturn = true;
                }
                String sLine;
                sLine = ptxtLine.Text;
                // Example: object not found but line "3" found gives true, with the description
                // plus producer and serial number.
                if (sLine != "")
                {
                    if (mclsObject.Details.Read(sLine, ExHandler.enuExHandling.Ignore) == true)
                    {
                        txtObjectInfo1.Text = mclsObject.Details.Description.ToString();
                        txtObjectInfo2.Text = mclsObject.Details.Producer.ToString() + " - " + mclsObject.Details.SerialNumber.ToString();

                        bReturn = true;
                    }
                }   // Bei Zeile ungleich 0

                return bReturn;
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
                return bReturn;
            }
        }

        #endregion

        #region Additional Adresses

        /// <summary>
        /// Fill Additional Delivery Adress
        /// </summary>
        private void LinkAdditionalAdress()
        {
            try
            {
                // An IdDoc of "0" is taken to mean the document has not been saved yet.
                if (mclsDocs.IdDoc.ToString() != "0") // wenn schon gespeichert
                {
                    // Keys are copied after Add so the new extra address belongs to this company,
                    // document and document type.
                    mclsDocs.AdditionAdresses.Add();
                    mclsDocs.AdditionAdresses.IdCompany = mclsDocs.IdCompany;
                    mclsDocs.AdditionAdresses.IdDoc = mclsDocs.IdDoc;
                    mclsDocs.AdditionAdresses.IdDocType = mclsDocs.IdDocType;
                    
                    bool bOpenWindow = false;
                    var frmAdditional = new frmDocsMerchandise_AdditionalAdress(mclsAppSettings, mclsDocs.AdditionAdresses);
                    frmAdditional.ShowDialog();
                    bOpenWindow = frmAdditional.OkClicked;
                    // The form is disposed by hand because a form shown with ShowDialog is not
                    // disposed when it closes; OkClicked is read first.
                    frmAdditional.Dispose();

                    if (bOpenWindow) { FillGridAdresses(mclsDocs.ParamString); }
                }
                else // Wenn noch nicht gespeichert, dann erst einmal speichern...
                {
                    // Both the local transfer and the main form's save must succeed, and frmMain
                    // must exist; the recursive call then takes the first branch once IdDoc is no
                    // longer "0".
                    bool bRecordUpdate = false;
                    if (RecordUpdate())
                        if (frmMain!=null)
                            if (frmMain.RecordUpdate(ExHandler.enuExHandling.Must))
                            {
                                bRecordUpdate = true;
                                LinkAdditionalAdress();
                            }

                    // Reached when any save step fails or frmMain is null.
                    if (!bRecordUpdate) { mclsAppSettings.DisplayMessage("Bitte Dokument speichern, bevor zusätzliche Adressen verlinkt werden!"); }
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        private void DisplayAdditionalAdress()
        {
            try
            {
                // A value of -1 means no grid row is focused, so nothing opens.
                if (this.CurrentRowAdditionalAdress != -1)
                {
                    // The focused row's IdAuto column is the key of the extra address to load.
                    var IDAdditional = this.GridViewAdditionalAdresses.GetFocusedRowCellValue("IdAuto").ToString();
                    mclsDocs.AdditionAdresses.Read(IDAdditional, ExHandler.enuExHandling.Must);
                    // The record is put into edit only while the document itself is being edited;
                    // otherwise the dialog gets it as read.
                    if (mclsDocs.EditMode != ZallaFen.TableHandler.enuEditModes.enuNone) { mclsDocs.AdditionAdresses.Edit(); }

                    bool bOpenWindow = false;
                    var frmAdditional = new frmDocsMerchandise_AdditionalAdress(mclsAppSettings, mclsDocs.AdditionAdresses);
                    frmAdditional.ShowDialog();
                    bOpenWindow = frmAdditional.OkClicked;
                    frmAdditional.Dispose();

                    if (bOpenWindow) { FillGridAdresses(mclsDocs.ParamString); }
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        #endregion

        /// <summary>
        /// While the document can be updated, the customer name, street, zip, city and country
        /// fields are editable only when IsMiscellaneousAdress says so for the current ID;
        /// otherwise nothing changes.
        /// </summary>
        private void AdressSetEditMode()
        {
            if (mclsDocs.IsUpdateable)
            {
                Boolean bAdressVisible = mclsAdress.IsMiscellaneousAdress(ptxtIdAdress.Text);
                ScreenHandler.SetEditMode(ptxtCompanyName1, bAdressVisible);
                ScreenHandler.SetEditMode(ptxtCompanyName2, bAdressVisible);
                ScreenHandler.SetEditMode(ptxtStreet, bAdressVisible);
                ScreenHandler.SetEditMode(ptxtZip, bAdressVisible);
                ScreenHandler.SetEditMode(ptxtCity, bAdressVisible);
                ScreenHandler.SetEditMode(pcbiIdCountry, bAdressVisible);
            }
        }

        #endregion

    }
}
