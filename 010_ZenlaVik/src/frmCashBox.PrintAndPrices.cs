/*
 * Implements the cash box form's printing, keypad input handling, position price and VAT
 * arithmetic, import of deposit receipts from barcodes and the transfer of an address into the
 * current document. RecordPrint saves the record, hands off to DocumentPrintAs, and after a
 * successful real print processes the document into the journal. Keypad input arrives through
 * HandleEnter, which branches on the caption in lblInput and the text in ptxtInput and edits the
 * focused row of mdtblPos. Each edited row goes through RecalcDataRow, which recomputes piece and
 * line prices and then calls FillVatValues. FillVatValues takes its country from
 * GetCountryFromDoc. All methods share the loaded document mclsDocs, the address object
 * mclsAdress, the position table mdtblPos and the input box ptxtInput.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ZallaFen;
using ZenlaVik;
using ZenlaVik.Tables;
using ZallaFen.Controls.IO;
using DevExpress.XtraEditors.Repository;
using System.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
namespace ZenlaVik
{
    public partial class frmCashBox : DevExpress.XtraEditors.XtraForm
    {

        #region Public Methods

        #region Print

        /// <summary>
        /// Record is printed
        /// </summary>
        /// <param name="preview">Preview the print</param>
        /// <returns>TRUE, if printed</returns>
        public bool RecordPrint(bool preview)
        {
            // The result stays false unless printing succeeds, and every early exit returns it.
            bool functionReturnValue = false;

            try
            {

                // The record is saved first. If that save fails, nothing is printed and false is
                // returned.
                if (!RecordUpdate(ExHandler.enuExHandling.Yes))
                    return functionReturnValue;

                //Print as ...
                if (mclsAppSettings.IniValues.CashSale_UseDefaultPrinter == true)
                {
                    // With CashSale_UseDefaultPrinter set, the Windows default printer is passed
                    // explicitly; otherwise an empty printer name is passed on to
                    // AppRoutines.PrintDocument.
                    functionReturnValue = this.DocumentPrintAs(preview, mclsDocs.TemplateName.CString(), RoutinesWin32.WindowsDefaultPrinter);
                }
                else
                {
                    functionReturnValue = this.DocumentPrintAs(preview, mclsDocs.TemplateName.CString(), "");
                }

                //only when not in preview mode 
                if (preview == false)
                {
                    //Printout
                    if (functionReturnValue)
                    {
                        // Only a successful real print reaches this point; a preview sets no
                        // status and processes nothing. The status flag "PrintoutOk" is written
                        // before the document is processed.
                        mclsDocs.UpdateStatus("PrintoutOk", true);

                        // The prefix stays empty unless DocsUseDataFieldForVouchers names a
                        // document field; that field's value then becomes the prefix.
                        string docTypePrefix = "";
                        if (mclsAppSettings.IniValues.DocsUseDataFieldForVouchers != "") 
                            docTypePrefix = DataHandler.CString(mclsDocs.FieldValGet(mclsAppSettings.IniValues.DocsUseDataFieldForVouchers));

                        // The document is processed with journal entries on and vouchers off.
                        // Voucher splitting, bookings assembly and the sales account prefix come
                        // from the ini values.
                        mclsDocs.Process(blnAddToJournal: true, blnAddVouchers: false, sngSplitVouchers: mclsAppSettings.IniValues.DocsGenerateVouchersSplit,
                                          NoZero: mclsAppSettings.IniValues.Docs_BookingsAssembly, DocTypePrefix: docTypePrefix,
                                          sSalesAccountsPrefix: mclsAppSettings.IniValues.AccountsSalesStartsWith.ToString());
                        // Erfolgreich - speichern
                        functionReturnValue = true;
                        // hack to delete the record in the stack
                        SwitchEditMode(false);
                        // current list index was assigned instantly after the RecordLoad
                        if (iCurrentListIndex != -1)
                        {
                            // The current entry leaves lstDocs when it is not the last entry or
                            // when it is the only one. Example: Count 3 and index 1 gives 2 > 1,
                            // so it is removed; Count 3 and index 2 keeps it; Count 1 and index 0
                            // removes it.
                            if (lstDocs.Count - 1 > iCurrentListIndex)
                            {
                                // going up and we add a new record with remove it
                                lstDocs.RemoveAt(iCurrentListIndex);
                            }
                            else if(lstDocs.Count == 1)
                            {
                                // going down but only having one record in the stack we remove it
                                lstDocs.RemoveAt(iCurrentListIndex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is shown, and the method returns whatever result was reached
                // before it, which is false if it occurred before printing.
                mclsAppSettings.ExHandler.ShowException(ex);

            }

            return functionReturnValue;
        }

        #endregion Print

        #endregion  Public Methods


        #region DocumentPrintAs overloadings
        /// <summary>
        /// These overloads pass the literal "?" as template name; the first one also passes an
        /// empty printer name.
        /// </summary>
        private bool DocumentPrintAs(bool preview)
        {
            return DocumentPrintAs(preview, "?", "");
        }
        private bool DocumentPrintAs(bool preview, string sPrintername)
        {
            return DocumentPrintAs(preview, "?", sPrintername);
        }
        #endregion DocumentPrintAs overloadings

        /// <summary>
        /// DocumentPrintAs
        /// </summary>
        /// <param name="preview"></param>
        /// <param name="templateName">TemplateName</param>
        /// <param name="sPrintername">Printer to use</param>
        /// <returns></returns>
        private bool DocumentPrintAs(bool preview, string templateName, string sPrintername)
        {
            bool functionReturnValue = false;

            // Returns false without printing when no document is loaded, or when ChangesUpdated
            // refuses because the user declined saving or the save failed.
            try
            {
                //No data
                if (mclsDocs.IsNothing)
                        return false;
                //Wenn etwas verändet wurde, fragen ob Ändernung übernomen werden soll
                if (ChangesUpdated() == false)
                    return false;

                // Prints the main document with the given template and printer. Every later step
                // depends on this result being true.
                functionReturnValue = AppRoutines.PrintDocument(mclsDocs, preview, templateName, sPrintername, mclsAppSettings);

                // print single receipts
                if (functionReturnValue && !preview && mclsAppSettings.IniValues.CashSale_AddSingleReceipts)
                {
                    // Single receipts print only for real prints and only when
                    // CashSale_AddSingleReceipts is set. Their result replaces the return value,
                    // so a failure here reports false.
                    functionReturnValue = AppRoutines.PrintCashSaleReceipts(mclsDocs, mclsAppSettings.CurrentPrinter, mclsAppSettings);
                }

                // print receipts multi-times
                if (functionReturnValue && mclsAppSettings.IniValues.CashSale_AdditionalCopies > 0)
                {
                    // Additional copies also run in preview mode. Each pass overwrites the result,
                    // so the returned value reflects the last copy; for example, 2 copies means
                    // three PrintDocument calls in all.
                    for (int i = 0; i < mclsAppSettings.IniValues.CashSale_AdditionalCopies; i++)
                    {
                        functionReturnValue = AppRoutines.PrintDocument(mclsDocs, preview, templateName, sPrintername, mclsAppSettings);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                // Sits in finally so the cursor is reset even after an early return or an
                // exception.
                Cursor.Current = Cursors.Default;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Returns the article's ParamString when the read succeeds and null otherwise. The read
        /// runs with exception handling set to No.
        /// </summary>
        private ZallaFen.ParamString GetArticleValues(string IdArticle)
        {
            if (mclsArticles.Read(IdArticle, ZallaFen.ExHandler.enuExHandling.No))
            {
                return mclsArticles.ParamString;
            }
            return null;
        }

        /// <summary>
        /// True means the caller may go on. That is the case when there is no document, the
        /// document cannot be updated, or it is unmodified in Update mode. Otherwise the user is
        /// asked: Yes returns the save result, and any other answer or an exception returns false.
        /// </summary>
        private bool ChangesUpdated()
        {
            try
            {
                if (mclsDocs.IsNothing || !mclsDocs.IsUpdateable)
                    return true;

                if (this.IsModified == false && mclsDocs.EditMode == ZallaFen.TableHandler.enuEditModes.Update)
                    return true;

                // The dialog appears only for modified documents or documents not in Update mode,
                // such as a new record.
                DialogResult Result = mclsAppSettings.ExHandler.DlgFirstSaveChanges();
                if (Result == DialogResult.Yes)
                    return this.RecordUpdate(ExHandler.enuExHandling.Yes);
                else
                    return false;
            }

            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }


        /// <summary>
        /// Ermittelt das Land, das verwendet werden soll GetCountryFromDoc
        /// </summary>
        /// <returns></returns>
        private string GetCountryFromDoc()
        {
            // Starts with the recipient's country. If a delivery address is set, the delivery
            // country is used instead, unless the company reads and its country equals the
            // document's IdCountry. Example: recipient 1, delivery 2, company 1, document 1 gives
            // 1; with document 3 it gives 2. After an exception the value reached so far is
            // returned.
            string sTmp = "";
            try
            {
                sTmp = mclsDocs.Recipients.IdCountry.ToString();
                if (mclsDocs.IdDeliveryAdress.ToString() != "")
                {
                    sTmp = mclsDocs.IdDeliveryCountry.ToString();
                    if (mclsDocs.Companies.Read(mclsDocs.IdCompany.ToString(), ZallaFen.ExHandler.enuExHandling.No)
                        && DataHandler.CInt(mclsDocs.Companies.IdCountry) == DataHandler.CInt(mclsDocs.IdCountry))
                        sTmp = mclsDocs.Recipients.IdCountry.ToString();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return sTmp;
        }

        /// <summary>
        /// Fills the Vatvalues for the datararow
        /// </summary>
        /// <param name="dr">DataRow</param>
        private void FillVatValues(ref DataRow dr)
        {
            // The VAT percent comes from the row's IdVAT, the resolved country and the document's
            // VATSettings. Gross equals net times (1 + vat/100): LinePrice 10 at 19 gives 11.9.
            string sCountryCode = "";
            try
            {
                sCountryCode = GetCountryFromDoc();
                double dbVat = DataHandler.CDouble(this.mclsAppSettings.GetVATfromIDs(DataHandler.CInt(dr["IdVAT"]),
                                 sCountryCode, mclsDocs.VATSettings.ToString()));

                // Both gross fields and VatPercent are written in sequence. An exception part way
                // leaves the earlier fields already updated.
                dr["LinePriceInclVat"] = DataHandler.CDouble(dr["LinePrice"]) * (1 + dbVat / 100);
                dr["PiecePriceInclVat"] = DataHandler.CDouble(dr["PiecePrice"]) * (1 + dbVat / 100);
                dr["VatPercent"] = dbVat;

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return;
        }

        /// <summary>
        /// Calc_VatPrice
        /// </summary>
        /// <param name="dr">Record</param>
        /// <returns>The price incl. VAT</returns>
        private double CalcVatPrice(DataRow dr)
        {
            // Resolves the country with the same rules as GetCountryFromDoc, written inline here.
            // Returns the row's line price including VAT, or 0 if an exception is shown.
            double functionReturnValue = 0;
            string sCountryCode = "";
            try
            {
                sCountryCode = mclsDocs.Recipients.IdCountry.ToString();
                if (mclsDocs.IdDeliveryAdress.ToString() != "")
                {
                    sCountryCode = mclsDocs.IdDeliveryCountry.ToString();
                    if (mclsDocs.Companies.Read(mclsDocs.IdCompany.ToString(), ZallaFen.ExHandler.enuExHandling.No)
                        && DataHandler.CInt(mclsDocs.Companies.IdCountry) == DataHandler.CInt(mclsDocs.IdCountry))
                        sCountryCode = mclsDocs.Recipients.IdCountry.ToString();
                }

                double dbVat = DataHandler.CDouble(this.mclsAppSettings.GetVATfromIDs(DataHandler.CInt(dr["IdVAT"]),
                                 sCountryCode, mclsDocs.VATSettings.ToString()));

                functionReturnValue = DataHandler.CDouble(dr["LinePrice"]) * (1 + dbVat / 100);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Calc_VatPrice
        /// </summary>
        /// <param name="dr">Record</param>
        /// <returns>The Vat Percent</returns>
        private double CalcVatPercent(DataRow dr)
        {
            // Uses the same country rules and returns only the VAT percent for the row's IdVAT.
            // Returns 0 when an exception is shown, which callers cannot tell from a real 0 %
            // rate.
            double functionReturnValue = 0;
            string sCountryCode = "";
            try
            {
                sCountryCode = mclsDocs.Recipients.IdCountry.ToString();
                if (mclsDocs.IdDeliveryAdress.ToString() != "")
                {
                    sCountryCode = mclsDocs.IdDeliveryCountry.ToString();
                    if (mclsDocs.Companies.Read(mclsDocs.IdCompany.ToString(), ZallaFen.ExHandler.enuExHandling.No)
                        && DataHandler.CInt(mclsDocs.Companies.IdCountry) == DataHandler.CInt(mclsDocs.IdCountry))
                        sCountryCode = mclsDocs.Recipients.IdCountry.ToString();
                }

                functionReturnValue = DataHandler.CDouble(this.mclsAppSettings.GetVATfromIDs(DataHandler.CInt(dr["IdVAT"]),
                                 sCountryCode, mclsDocs.VATSettings.ToString()));
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Removes VAT from the row's LinePriceInclVat by dividing by (100 + vat) and multiplying
        /// by 100. Example: 11.9 at 19 gives 11.9 / 119 * 100 = 10. Returns 0 after an exception.
        /// </summary>
        private double CalcPiecePriceFromVatPrice(DataRow dr)
        {
            double functionReturnValue = 0;
            string sCountryCode = "";
            try
            {
                sCountryCode = mclsDocs.Recipients.IdCountry.ToString();
                if (mclsDocs.IdDeliveryAdress.ToString() != "")
                {
                    sCountryCode = mclsDocs.IdDeliveryCountry.ToString();
                    if (mclsDocs.Companies.Read(mclsDocs.IdCompany.ToString(), ZallaFen.ExHandler.enuExHandling.No)
                        && DataHandler.CInt(mclsDocs.Companies.IdCountry) == DataHandler.CInt(mclsDocs.IdCountry))
                        sCountryCode = mclsDocs.Recipients.IdCountry.ToString();
                }

                double dbVat = DataHandler.CDouble(this.mclsAppSettings.GetVATfromIDs(DataHandler.CInt(dr["IdVAT"]),
                                 sCountryCode, mclsDocs.VATSettings.ToString()));

                functionReturnValue = DataHandler.CDouble(dr["LinePriceInclVat"]) / (100 + dbVat) * 100;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return functionReturnValue;
        }



        /// <summary>
        /// Runs the keypad Enter action. The caption in lblInput chooses the action and ptxtInput
        /// supplies the value; most branches clear the display afterwards.
        /// </summary>
        private void HandleEnter()
        {
            try
            {
                // The caption texts compared below are matched exactly, so any change to the
                // captions elsewhere must be mirrored here.
                string Label = lblInput.Text;


                //Adresse
                if (Label == "Kunde")
                {
                    // The input is read as an address id. The display is cleared whether or not
                    // the read succeeds.
                    AdressReadAndDisplay(ptxtInput.Text, ZallaFen.ExHandler.enuExHandling.Yes);
                    ClearDisplay();
                }
                //Rabatt gesamt
                else if (Label == "Rabatt gesamt")
                {
                    // Rejects a total discount above 100 %. Values of 100 or less, including
                    // negative ones, are stored as AdditionalRebat.
                    if (DataHandler.CDouble(ptxtInput.Text) > 100)
                    {
                        mclsAppSettings.DisplayMessage("Mehr als 100 % Rabatt kann nicht gewährt werden !");
                        ClearDisplay();
                        DisplayFormCaption();
                    }
                    else
                    {
                        // The discount is set on the document before RefreshData, so the refresh
                        // already uses the new discount.
                        mclsDocs.AdditionalRebat = DataHandler.CDouble(ptxtInput.Text);
                        RefreshData();
                        ClearDisplay();
                        DisplayFormCaption();
                    }
                }
                else if (Label == "Artikel/Menge"
                    && mdtblPos.Rows.Count == 0 && !LoadArticle(ptxtInput.Text, false))
                {
                    // Reached only when the table is empty and LoadArticle failed. If LoadArticle
                    // succeeds, this condition is false and evaluation continues with the
                    // row-count test below, using the row count as it stands after the load.
                    if (new TomraBarcode(ptxtInput.Text).IsValidBarcode)
                    {
                        ImportTomraArticles(ptxtInput.Text);
                        ClearDisplay();
                    }
                }
                else if (mdtblPos.Rows.Count == 0)
                {
                    // With no rows, any other caption does nothing and the input stays in the box.
                    return;
                }
                else
                {
                    // Needs a focused row. With lines present, the focused handle is resolved
                    // to its data row.
                    int iRow = GridView1.FocusedRowHandle;
                    // GetDataRow yields null when no data row is focused, and then the Enter press
                    // has no effect.
                    DataRow dr = GridView1.GetDataRow(iRow);
                    if (dr != null)
                    {
                        //Artikel/Menge
                        if (Label == "Artikel/Menge" || Label == "Menge")
                        {
                            // bSetQuantity decides whether the input becomes the focused row's
                            // quantity. If the bExclusiveQuantity flag is set, the input always
                            // becomes a quantity. Numeric input that matches an article is loaded
                            // as an article when it is above CashSale_DefaultMaxQuantity;
                            // otherwise the user is asked. Numeric input that is no article but a
                            // valid Tomra barcode is imported, and any other numeric input becomes
                            // the quantity.
                            bool bSetQuantity = false;
                            if (bExclusiveQuantity)
                            {
                                bSetQuantity = true;
                            }
                            else if (DataHandler.IsNumeric(ptxtInput.Text))
                            {
                                if (ReadArticle(ptxtInput.Text))
                                {
                                    // Example with a maximum of 1000: input 5000 matching an
                                    // article is loaded as that article, while input 12 matching
                                    // an article opens the question.
                                    if (DataHandler.CFloat(ptxtInput.Text) > mclsAppSettings.IniValues.CashSale_DefaultMaxQuantity)
                                    {
                                        LoadArticle(ptxtInput.Text, false);
                                    }
                                    else
                                    {
                                        string sQuestion = "Die Eingabe könnte sowohl Artikel, als auch Menge sein." + Environment.NewLine + "Wollen Sie statt der Menge den Artikel laden ?";
                                        if (mclsAppSettings.DisplayDialog(sQuestion) == DialogResult.Yes)
                                            LoadArticle(ptxtInput.Text, false);
                                        else
                                            bSetQuantity = true;
                                    }
                                }
                                else if (new TomraBarcode(ptxtInput.Text).IsValidBarcode)
                                {
                                    ImportTomraArticles(ptxtInput.Text);
                                    ClearDisplay();
                                }
                                else
                                {
                                    bSetQuantity = true;
                                }
                            }
                            else if (!LoadArticle(ptxtInput.Text, false))
                            {
                                bSetQuantity = true;
                            }

                            // A zero quantity is never applied. The display is cleared and
                            // bExclusiveQuantity is reset only here, so after an article load the
                            // input text stays.
                            if (bSetQuantity && DataHandler.CDouble(ptxtInput.Text) != 0)
                            {
                                if (DataHandler.CFloat(ptxtInput.Text) <= mclsAppSettings.IniValues.CashSale_DefaultMaxQuantity)
                                {
                                    // The quantity must be set before RecalcDataRow, which reads
                                    // Quantity from the row.
                                    dr["Quantity"] = DataHandler.CDouble(ptxtInput.Text);
                                    RecalcDataRow(ref dr);
                                    RefreshData();
                                }
                                else
                                {
                                    mclsAppSettings.DisplayMessage("Maximal zulässige Menge überschritten !" + Environment.NewLine + "Wert wird nicht verarbeitet.");
                                }
                                ClearDisplay();
                                bExclusiveQuantity = false;
                            }
                        }
                        //Preis
                        else if (Label == "Preis")
                        {
                            // Prices above CashSale_DefaultMaxPrice are rejected with a message,
                            // but the refresh and clear below still run.
                            if (DataHandler.CFloat(ptxtInput.Text) <= mclsAppSettings.IniValues.CashSale_DefaultMaxPrice)
                            {
                                if (btnBruttoNetto.Text == "BRUTTO")
                                {
                                    // In BRUTTO mode the input is a gross amount, even though the
                                    // variable is named netPrice. VAT is removed and the result is
                                    // rounded to 4 places: 11.90 at 19 % gives 10.0000.
                                    double netPrice = DataHandler.CDouble(ptxtInput.Text);
                                    // hack for SalesBooking_NegativeReceipt
                                    if (dr["IdArticle"].ToString() == "999999")
                                    {
                                        // For article "999999" the sign of the entered price is
                                        // flipped before VAT is removed.
                                        netPrice = DataHandler.CDouble(DataHandler.NegateValue(netPrice));
                                    }
                                    double VatP = CalcVatPercent(dr);
                                    dr["PiecePrice"] = Routines.RoundCommercial(netPrice / (100 + VatP) * 100, 4);
                                    // RecalcDataRow reads SalesPriceMisc as the sales base and
                                    // overwrites PiecePrice with its result. Without this copy,
                                    // the entered price would be replaced by the old base price.
                                    dr["SalesPriceMisc"] = dr["PiecePrice"];
                                    RecalcDataRow(ref dr, 4);
                                }
                                else
                                {
                                    // In net mode the input is rounded to 2 places and used
                                    // directly as the piece price.
                                    dr["PiecePrice"] = Routines.RoundCommercial(
                                        DataHandler.CDouble(ptxtInput.Text), 2);
                                    // hack for SalesBooking_NegativeReceipt
                                    if (dr["IdArticle"].ToString() == "999999")
                                    {
                                        dr["PiecePrice"] = DataHandler.CDouble(DataHandler.NegateValue(dr["PiecePrice"]));
                                    }
                                    dr["SalesPriceMisc"] = dr["PiecePrice"];
                                    RecalcDataRow(ref dr);
                                }
                            }
                            else
                            {
                                mclsAppSettings.DisplayMessage("Maximal zulässiger Einzelpreis überschritten !" + Environment.NewLine + "Wert wird nicht verarbeitet.");
                            }
                            RefreshData();
                            ClearDisplay();
                        }


                        //Rabatt
                        else if (Label == "Rabatt")
                        {
                            // Per-row discount. Values above 100 are rejected; others go into
                            // PlusMinusPercent, which RecalcDataRow passes to the price routines.
                            if (DataHandler.CDouble(ptxtInput.Text) > 100)
                            {
                                mclsAppSettings.DisplayMessage("Mehr als 100 % Rabatt kann nicht gewährt werden !");
                                ClearDisplay();
                            }
                            else
                            {
                                double dbPM = DataHandler.CDouble(ptxtInput.Text);
                                dr["PlusMinusPercent"] = dbPM;
                                RecalcDataRow(ref dr);
                                RefreshData();
                                ClearDisplay();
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

        /// <summary>
        /// Turns a deposit receipt barcode into credit lines on the document. An empty barcode or
        /// an empty CashSale_FTPTomraConfigFile setting makes it return without any message.
        /// </summary>
        private void ImportTomraArticles(string msCasSaleDepositBc)
        {
            try
            {
                bool isClosed = false;
                bool isExpired = false;
                string sReceiptNumber = "";
                if (string.IsNullOrEmpty(msCasSaleDepositBc))
                {
                    return;
                }

                if (string.IsNullOrEmpty(mclsAppSettings.IniValues.CashSale_FTPTomraConfigFile))
                {
                    return;
                }

                // Returns the receipt's items, or null, and sets the receipt number through the
                // ref parameters; _tomrahelper is passed by reference to the loader.
                DataTable itms = AppRoutines.LoadRecordsFromBarcode(mclsAppSettings, msCasSaleDepositBc, ref isClosed, ref isExpired, ref sReceiptNumber, ref _tomrahelper);

                if (itms != null)
                {
                    // A text line of PosType "T" with IdVAT 0 is added first. Its description
                    // "Gutschrift Bon: " plus the receipt number is exactly what the lookup below
                    // searches to find a receipt that was already redeemed.
                    DataRow dr = mdtblPos.NewRow();
                    dr["PosType"] = "T";
                    dr["IdVAT"] = 0;
                    dr["DescriptionLine1"] = "Gutschrift Bon: " + sReceiptNumber;
                    ParamString pString = ParamString.FromDataRow(dr);
                    this.AddLine(pString);

                    // One new row is created and then refilled for each item, and each pass hands
                    // a ParamString built from it to AddLine.
                    dr = mdtblPos.NewRow();
                    foreach (DataRow item in itms.Rows)
                    {
                        // Leading zeros are trimmed from the item's article id and the quantity is
                        // negated, so items enter as credits. Price list, formula and rebate
                        // display come from the document. An unknown article becomes id "999999"
                        // with a fixed description and the negated quantity.
                        if (!AppRoutines.LoadArticle(ref dr, item["IdArticle"].ToString().TrimStart(new char[] { '0' }), 
                            DataHandler.CFloat(DataHandler.NegateValue(item["Quantity"])),
                            mclsDocs.IdAdress.ToString(), mclsDocs.IsPurchaseDoc(), DataHandler.CInt(mclsDocs.PriceFormula), 
                            DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice), 
                            DataHandler.CString(mclsDocs.IdPriceList), mclsAppSettings, ExHandler.enuExHandling.No))
                        {
                            dr["DescriptionLine1"] = "Unbekannter Artikel";
                            dr["IdArticle"] = "999999";
                            dr["Quantity"] = DataHandler.NegateValue(item["Quantity"]);
                        }
                        // The item's price is used as delivered. With
                        // CashSale_RecalcTomraArticlesVat set, VAT for the row's IdVAT is divided
                        // out: 0.25 at 19 gives about 0.2101.
                        double price = DataHandler.CDouble(item["PiecePrice"]);
                        // remove the VAT from the price if configured
                        if (mclsAppSettings.IniValues.CashSale_RecalcTomraArticlesVat)
                        {
                            string sCountryCode = GetCountryFromDoc();
                            double vat = DataHandler.CDouble(mclsAppSettings.GetVATfromIDs(
                                DataHandler.CInt(dr["IdVAT"]),
                                sCountryCode,
                                mclsDocs.VATSettings.ToString()));
                            price = price / (1 + vat /100);
                        }

                        // Piece, sales and purchase prices all get the same value and the
                        // surcharge is set to 0, so RecalcDataRow starts from this price with no
                        // surcharge.
                        dr["PiecePrice"] = price;
                        dr["SalesPriceMisc"] = price;
                        dr["PurchasePriceMisc"] = price;
                        dr["Surcharge"] = 0;
                        RecalcDataRow(ref dr);

                        pString = ParamString.FromDataRow(dr);
                        this.AddLine(pString);
                    }
                }
                else
                {
                    // Without items, the barcode is checked to build a message. A valid code is
                    // looked up among existing "T" lines, and a match reports the document type
                    // and number where it was redeemed; an invalid code reports a format error.
                    TomraBarcode msBarcode = new TomraBarcode(msCasSaleDepositBc);
                    string sMessage = "";
                    if (msBarcode.IsValidBarcode)
                    {
                        // Single quotes are doubled so the reference id stays a valid literal
                        // inside the filter string.
                        string sReferenceId = DataHandler.CString(msBarcode.ReferenceId).Replace("'", "''");
                        itms = mclsDocs.Details.Query("", "DescriptionLine1='Gutschrift Bon: " + sReferenceId + "' AND PosType='T'", false, ExHandler.enuExHandling.Yes);
                        if (itms.Rows.Count > 0)
                        {
                            sMessage = "Dieser Bon wurde bereits bei " +
                                mclsDocs.DocText(DataHandler.CInt(itms.Rows[0]["IdDocType"])) + " " +
                                DataHandler.CString(itms.Rows[0]["IdDoc"]) + " eingelöst.";
                        }
                        else
                        {
                            sMessage = "Es wurde kein Bon für diesen Code (" + msBarcode.ReferenceId + ") gefunden !";
                        }
                    }
                    else
                    {
                        sMessage = msCasSaleDepositBc + " ist kein gültiges Format für den Barcode";
                    }
                    if (!string.IsNullOrEmpty(sMessage))
                    {
                        mclsAppSettings.DisplayMessage(sMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        /// <summary>
        /// Shorthand that passes 4 as the decimal count.
        /// </summary>
        private void RecalcDataRow(ref DataRow dr, bool bFillVatValues = true)
        {
            RecalcDataRow(ref dr, 4, bFillVatValues);
        }

        private void RecalcDataRow(ref DataRow dr, int iDecimals, bool bFillVatValues = true)
        {
            try
            {
                // Reads every price input from the row. The per-minute purchase price and pack
                // size are fixed at 0.
                double dbLinePrice = 0;
                //hack for SurchargePercent and CalBaseIsNetPlus
                int iNetPlus = DataHandler.CInt(dr["CalcNetPlusSurcharge"]);
                double piecePrice = DataHandler.CDouble(dr["PiecePrice"]);
                double piecePrice_old = piecePrice;
                double surcharge = DataHandler.CDouble(dr["Surcharge"]);
                double minutes = DataHandler.CDouble(dr["Minutes"]);
                double priceEp = Routines.RoundCommercial(DataHandler.CDouble(dr["PurchasePriceMisc"]), 4);
                double priceVk = Routines.RoundCommercial(DataHandler.CDouble(dr["SalesPriceMisc"]), 4);
                double sngPricePerMinEp = 0;
                double additionalCosts = DataHandler.CDouble(dr["AdditionalCosts"]);
                double packsize = DataHandler.CDouble(0);
                // Convert.ToUInt32 throws when PriceUnit is DBNull or negative. The exception is
                // then shown and the row stays unchanged, because all writes come later.
                uint iPriceUnit = Convert.ToUInt32(dr["PriceUnit"]);
                float siQuantity = DataHandler.CFloat(dr["Quantity"]);
                float siPM = DataHandler.CFloat(dr["PlusMinusPercent"]);
                float siPM2 = DataHandler.CFloat(dr["PlusMinusPercent2"]);
                double dSurchargePercent = DataHandler.CDouble(dr["SurchargePercent"]);
                // DocsUseOldCalculationType chooses the routines that take the absolute Surcharge.
                // Otherwise the P routines take SurchargePercent, and their piece price is rounded
                // to 4 places.
                if (mclsAppSettings.IniValues.DocsUseOldCalculationType)
                {
                    piecePrice = Routines.CalcPiecePrice(siQuantity, priceEp, sngPricePerMinEp, priceVk,
                        iPriceUnit, surcharge, packsize,
                        minutes, additionalCosts, siPM, siPM2, iNetPlus, DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
                    dbLinePrice = Routines.CalcPosPrice(siQuantity, priceEp, sngPricePerMinEp, priceVk, iPriceUnit,
                        surcharge, packsize, minutes, additionalCosts, siPM, siPM2, iNetPlus, DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
                }
                else
                {
                    piecePrice = Routines.RoundCommercial(Routines.CalcPiecePriceP(siQuantity, priceEp, sngPricePerMinEp, priceVk,
                        iPriceUnit, dSurchargePercent,
                        packsize,
                        minutes, additionalCosts, siPM, siPM2, iNetPlus, DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice)), 4);
                    dbLinePrice = Routines.CalcPosPriceP(siQuantity, priceEp, sngPricePerMinEp, priceVk,
                        iPriceUnit, dSurchargePercent, packsize, minutes, additionalCosts, siPM, siPM2, iNetPlus, DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
                }

                // The line price is written through FormatPrice with 4 decimals, before the piece
                // price is checked.
                dr["LinePrice"] = DataHandler.FormatPrice(dbLinePrice, 4);

                // A NaN piece price falls back to the value the row held before the calculation,
                // so the row never stores NaN.
                if(double.IsNaN(piecePrice))
                {
                    piecePrice = piecePrice_old;
                }

                dr["PiecePrice"] = DataHandler.FormatPrice(piecePrice, 4);

                // sngLinePriceInclVat
                if(bFillVatValues)
                {
                    // The VAT fields are derived from the LinePrice and PiecePrice just written,
                    // so this call must stay after both assignments.
                    FillVatValues(ref dr);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        private void SearchAdress(bool bStartSearch)
        {
            try
            {
                // Opens the address search modally, prefilled with the current input. The selected
                // id is read after the dialog closes and before it is disposed.
                frmAdressSearching Search = new frmAdressSearching(mclsAppSettings, bStartSearch);
                string sID = "";

                Search.msSearchValue = ptxtInput.Text;
                Search.mbUseStandardSize = false;
                Search.ShowDialog();
                sID = Search.SelectedID;
                Search.Dispose();

                // An empty id, as when nothing was selected, leaves the document unchanged.
                if (string.IsNullOrEmpty(sID) == false)
                {
                    this.AdressReadAndDisplay(sID, ZallaFen.ExHandler.enuExHandling.Yes);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Copies address, terms, discount, account, VAT setting and representative into the
        /// document. Returns false when the address cannot be read or an exception is handled by
        /// the given mode.
        /// </summary>
        public bool AdressReadAndDisplay(string sIdAdress, ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                // Read handles its own exceptions with mode Yes. A failed read returns false
                // before any document field is touched.
                if (!mclsAdress.Read(sIdAdress, ZallaFen.ExHandler.enuExHandling.Yes))
                    return false;

                mclsDocs.Recipient.IdAdress = sIdAdress;
                mclsDocs.IdAdress = sIdAdress;
                mclsDocs.Recipient.CompanyName1 = mclsAdress.CompanyName1;
                mclsDocs.Recipient.CompanyName2 = mclsAdress.CompanyName2;
                mclsDocs.Recipient.Street = mclsAdress.Street;
                mclsDocs.Recipient.Zip = mclsAdress.Zip;
                mclsDocs.Recipient.City = mclsAdress.City;
                mclsDocs.Recipient.IdCountry = mclsAdress.IdCountry;

                mclsDocs.TermsOfDelivery = mclsAdress.TermsOfDelivery;

                //Optional: Zahlungsbedingungen mitübernehmen
                mclsDocs.PaymentDays = mclsAdress.PaymentDays;
                mclsDocs.PaymentDiscount = mclsAdress.PaymentDiscount;
                mclsDocs.PaymentDiscountDays = mclsAdress.PaymentDiscountDays;

                mclsDocs.AdditionalRebat = mclsAdress.AdressRebat;
                mclsDocs.TermsOfPayment = mclsAdress.TermsOfPayment;

                //Konto bennen
                string sB = DataHandler.CString(mclsAdress.IdAccount);
                // For document type 45, the address account is used only when it reads as a cash
                // account. For every other type, any non-empty account is taken as it stands.
                if (DataHandler.CInt(mclsDocs.IdDocType) == 45)
                {
                    if (!string.IsNullOrEmpty(sB) && mclsDocs.Accounts.Read(sB, ZallaFen.ExHandler.enuExHandling.No))
                    {
                        if (DataHandler.CBoolean(mclsDocs.Accounts.IsCashAccount))
                        {
                            mclsDocs.IdAccount = sB;
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(sB))
                    {
                        mclsDocs.IdAccount = sB;
                    }
                }

                //Kundenspezifische Mwst oder Standard 0
                mclsDocs.VATSettings = mclsAppSettings.GetVATSettingFromAdress(sIdAdress);

                //Special adress Vat setting has priority
                string sT = DataHandler.CString(mclsAdress.FieldValGet("IdVAT"));
                if (!string.IsNullOrEmpty(sT) && sT != "0")
                    mclsDocs.VATSettings = sT;

                mclsDocs.Salutation = mclsAdress.Salutation;

                // Freie Textfelder mitübernehmen
                mclsDocs.Recipient.FieldValSet("FreeTextField1", mclsAdress.FreeTextField1);
                mclsDocs.Recipient.FieldValSet("FreeTextField2", mclsAdress.FreeTextField2);
                mclsDocs.Recipient.FieldValSet("FreeTextField3", mclsAdress.FreeTextField3);
                mclsDocs.Recipient.FieldValSet("FreeTextField4", mclsAdress.FreeTextField4);
                mclsDocs.Recipient.FieldValSet("FreeTextField5", mclsAdress.FreeTextField5);

                //Vetreter auslesen und übernehmen
                mclsDocs.IdRepresentative = mclsAdress.IdRepresentative;

                // May assign and save a new accounting id on the address record.
                CheckAccountingID();

                // A non-empty message stored on the address is shown to the user each time the
                // address is taken over.
                if (!string.IsNullOrEmpty(mclsAdress.DisplayMessage.ToString()))
                {
                    mclsAppSettings.DisplayMessage(mclsAdress.DisplayMessage.ToString());
                }

                this.DisplayFormCaption();
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are handled in the caller's chosen mode, and false is returned.
                mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        private void DisplayFormCaption()
        {
            try
            {
                if (!mclsDocs.IsNothing)
                {
                    // For recipient "99999" the caption shows the subject when one is set,
                    // otherwise the company name. Other recipients get the name plus any non-zero
                    // discount, for example "Kunde: Name - 5 % Rabatt".
                    if (DataHandler.CString(mclsDocs.Recipient.IdAdress) == "99999")
                    {
                        if (DataHandler.CString(mclsDocs.Subject) != "")
                            this.Text = "Betreff: " + DataHandler.CString(mclsDocs.Subject);
                        else
                            this.Text = "Kunde: " + mclsDocs.Recipient.CompanyName1.ToString().Trim();
                    }
                    else
                    {
                        this.Text = "Kunde: " + mclsDocs.Recipient.CompanyName1.ToString().Trim();
                        if (DataHandler.CDouble(mclsDocs.AdditionalRebat) != 0)
                            this.Text = this.Text + " - " + mclsDocs.AdditionalRebat.ToString() + " % Rabatt";
                    }
                }
            }
            catch (Exception ex)
            {
                // Caption errors are ignored, so a failure here never interrupts the caller.
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Ignore);
            }
        }

        private void NumbersDeleteShort()
        {
            try
            {
                // Acts as a backspace: with text present, the last character is removed.
                string sTmp = ptxtInput.Text;
                if (!string.IsNullOrEmpty(sTmp))
                {
                    sTmp = sTmp.Substring(0, sTmp.Length - 1);
                    ptxtInput.Text = sTmp;
                }
                else
                {
                    // With the input empty, the row at the focused data source index is deleted;
                    // at the last index that is the last row. Nothing is deleted when the table is
                    // empty.
                    int x = GridView1.GetFocusedDataSourceRowIndex();
                    int cnt = mdtblPos.Rows.Count;

                    if (cnt > 0)
                    {
                        if (x != cnt - 1)
                        {
                            mdtblPos.Rows.RemoveAt(x);
                        }
                        else
                        {
                            mdtblPos.Rows.RemoveAt(cnt - 1);
                        }
                        RefreshData();
                    }
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// CheckForAccountingID
        /// </summary>
        private void CheckAccountingID()
        {
            try
            {
                // Does nothing when no address is loaded.
                if (mclsAdress.IsNothing)
                    return;

                //Neue Nummer für Buchhaltungskennung zuweisen
                if (mclsAppSettings.IniValues.Adress_AutoAssignFIBUID && string.IsNullOrEmpty(mclsAdress.IdAccounting.ToString()))
                {
                    // Only when auto-assignment is on and the address has no accounting id. The
                    // next free id is searched from the stored counter, written via Edit then
                    // Update, and becomes the new counter value.
                    int hAcctIDr = mclsAdress.NextFreeIdAccounting(mclsAppSettings.IniValues.Adress_NextFIBUID);

                    mclsAdress.Edit();
                    mclsAdress.IdAccounting = hAcctIDr;
                    mclsAdress.Update();

                    //Und aus den Programmsettings übernehmen
                    mclsAppSettings.IniValues.Adress_NextFIBUID = hAcctIDr;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void ExtendContextMenue()
        {
            try
            {
                // Inserting at 0, 1 and 2 puts the two column items and a separator above the
                // menu's existing entries.
                ContextMenuStrip mnu = coMenue;
                ToolStripMenuItem mnuSub = new ToolStripMenuItem();

                mnuSub.Name = "mnu_ShowBand";
                mnuSub.Text = "Spalten anzeigen";
                mnuSub.Click += new EventHandler(mnu_ShowBand_Click);
                // The click handlers are attached when the items are created, so each call to this
                // method adds another set of items.
                mnu.Items.Insert(0, mnuSub);

                mnuSub = new ToolStripMenuItem();
                mnuSub.Name = "mnu_HideBand";
                mnuSub.Text = "Spalten ausblenden";
                mnuSub.Click += new EventHandler(mnu_HideBand_Click);
                mnu.Items.Insert(1, mnuSub);

                ToolStripSeparator mnuSubSep = new ToolStripSeparator();
                mnuSubSep.Name = "Seperator1";
                mnu.Items.Insert(2, mnuSubSep);
            }
            catch (Exception)
            {

            }
        }

    }
}
