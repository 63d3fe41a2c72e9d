/*
 * Converts invoices in both directions between the s2industries.ZUGFeRD InvoiceDescriptor and the
 * application's DocsMerchandise documents. ImportInvoice opens a document with type value 59 and
 * fills its header from the incoming invoice, saving it with Update. It adds positions only when
 * it created the document in this call. GenerateInvoice reads a stored document and builds a
 * descriptor: the buyer comes from the recipient and the seller from the company's own address
 * record, and it prices positions through Routines, groups VAT into up to three rate slots, then
 * sets totals and payment terms. Two private helpers map between the application's country ids or
 * shortcuts and the library's CountryCodes enum.
 */
using System;
using System.Data;
using s2industries.ZUGFeRD;
using ZallaFen;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    public class ZUGFerdHelper
    {
        /// <summary>
        /// Returns null when clsInvoice is null, because DocReturn is never assigned. On any
        /// exception it passes the exception to HandleException with OnEx and then returns null.
        /// </summary>
        public static DocsMerchandise ImportInvoice(s2industries.ZUGFeRD.InvoiceDescriptor clsInvoice, AppSettings clsAppSettings, ExHandler.enuExHandling OnEx)
        {
            DocsMerchandise DocReturn = null;
            try
            {
                // Becomes false only when an existing document with this number is found.
                // Re-importing such an invoice then rewrites the header but adds no second set of
                // positions.
                bool bDetailImport = true;
                if (clsInvoice != null)
                {
                    // The type value 59 and the distinct-sums ini setting are passed unchanged to
                    // the document constructor.
                    DocReturn = new DocsMerchandise(clsAppSettings.Connection, clsAppSettings.IdCompany, 59, clsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    // Only numeric invoice numbers are looked up. For example, "10045" is tried
                    // with Read, while "RE-7" goes straight to the else branch and always creates
                    // a new document that takes the next id.
                    if (DataHandler.IsNumeric(clsInvoice.InvoiceNo))
                    {
                        if (!DocReturn.Read(clsInvoice.InvoiceNo))
                        {
                            DocReturn.Add();
                            // With ImportXmlUseDocNumber set, the invoice number is kept as the
                            // document id. Otherwise the next free id is used, even though IdDoc
                            // is assigned on the following line.
                            DocReturn.mbUseNextDocId = !clsAppSettings.IniValues.ImportXmlUseDocNumber;
                            DocReturn.IdDoc = clsInvoice.InvoiceNo;
                        }
                        else
                        {
                            // Belegdetails nur beim Neuladen importieren
                            bDetailImport = false;
                        }
                    }
                    else
                    {
                        DocReturn.Add();
                        DocReturn.mbUseNextDocId = true;
                    }
                    // The fields from here to Update are set on both new and existing documents,
                    // so an existing document gets these values overwritten on every import.
                    DocReturn.IdCompany = clsAppSettings.IdCompany;
                    DocReturn.Recipient.IdCompany = DataHandler.CInt(DocReturn.IdCompany);
                    DocReturn.IdClerk = clsAppSettings.UserId;
                    // Purchase documents get zero for both the calculation type and the surcharge
                    // percent. All others take the defaults from the ini values.
                    if (DocReturn.IsPurchaseDoc())
                    {
                        DocReturn.CalcNetPlusSurcharge = 0;
                        DocReturn.CalcSurchargePercent = 0;
                    }
                    else
                    {
                        DocReturn.CalcNetPlusSurcharge = clsAppSettings.IniValues.DocsDefaultCalculationType;
                        DocReturn.CalcSurchargePercent = clsAppSettings.IniValues.DocsDefaultSurchargePercent;
                    }
                    DocReturn.DocsShowRebatInPiecePrice = clsAppSettings.IniValues.DocsShowRebatInPiecePrice;
                    DocReturn.PositionAllowPageBreak = clsAppSettings.IniValues.DocsFormatting_AllowPagebreakInPosition;                    
                    DocReturn.IdAccount = clsAppSettings.IniValues.DocsDefaultAccount;
                    DocReturn.CurrencyRate = DataHandler.CDouble(clsAppSettings.IniValues.CurrencyDivisor);
                    DocReturn.DocDate = clsInvoice.InvoiceDate;
                    // A non-numeric or missing order reference is stored as "0".
                    DocReturn.SourceIdDoc = DataHandler.IsNumeric(clsInvoice.ReferenceOrderNo) ? clsInvoice.ReferenceOrderNo : "0";
                    DocReturn.DateOfOrder = DocReturn.DocDate;
                    // Subject is changed only when the invoice carries a Notes list. Each note is
                    // followed by one space, so notes "A" and "B" give "A B ".
                    if (clsInvoice.Notes != null)
                    {
                        string sNotes = "";
                        for (int i = 0; i < clsInvoice.Notes.Count; i++)
                        {
                            sNotes += clsInvoice.Notes[i].Content + " ";
                        }
                        DocReturn.Subject = sNotes;
                    }

                    // The seller of the incoming invoice becomes the document's recipient. This
                    // reads clsInvoice.Seller without a null check, so a missing seller ends in
                    // the catch block.
                    string sCompanyName = clsInvoice.Seller.Name;

                    // Looks for an address whose CompanyName1 equals the seller name. On a match,
                    // the recipient is linked to that address record and copies its fields.
                    if (DocReturn.Recipient.Adress.ReadAlternative("CompanyName1", sCompanyName))
                    {
                        DocReturn.Recipient.IdAdress = DocReturn.Recipient.Adress.ID;
                        DocReturn.Recipient.CompanyName1 = DocReturn.Recipient.Adress.CompanyName1;
                        DocReturn.Recipient.CompanyName2 = DocReturn.Recipient.Adress.CompanyName2;
                        DocReturn.Recipient.Street = DocReturn.Recipient.Adress.Street;
                        DocReturn.Recipient.Zip = DocReturn.Recipient.Adress.Zip;
                        DocReturn.Recipient.City = DocReturn.Recipient.Adress.City;
                        DocReturn.Recipient.IdCountry = DocReturn.Recipient.Adress.IdCountry;
                    }
                    else
                    {
                        // With no matching address, the recipient gets the fixed id "99999" and
                        // the seller's data from the invoice. CompanyName2 is not set in this
                        // branch.
                        DocReturn.Recipient.IdAdress = "99999";
                        DocReturn.Recipient.CompanyName1 = sCompanyName;
                        DocReturn.Recipient.Street = clsInvoice.Seller.Street;
                        DocReturn.Recipient.Zip = clsInvoice.Seller.Postcode;
                        DocReturn.Recipient.City = clsInvoice.Seller.City;
                        // GetCountryCode yields 0 when no country shortcut matches.
                        DocReturn.Recipient.IdCountry = GetCountryCode(clsInvoice.Seller.Country, clsAppSettings);
                    }

                    DocReturn.Update();

                    // Positions are added after the header has been saved by Update. Each position
                    // is saved with its own Details.Update.
                    if (bDetailImport)
                    {
                        // Positions are numbered from 1 in invoice order, so the PosNr values are
                        // "1.", "2.", and so on.
                        int iPos = 1;
                        foreach (var posItem in clsInvoice.TradeLineItems)
                        {
                            DocReturn.Details.Add();
                            DocReturn.Details.Line = iPos;
                            DocReturn.Details.PosNr = iPos.ToString() + ".";
                            DocReturn.Details.DescriptionLine1 = posItem.Name;
                            DocReturn.Details.DescriptionDetails = posItem.Description;
                            DocReturn.Details.Quantity = posItem.UnitQuantity;
                            // The same net unit price is stored as piece, sales and purchase
                            // price.
                            DocReturn.Details.PiecePrice = posItem.NetUnitPrice;
                            DocReturn.Details.SalesPriceMisc = posItem.NetUnitPrice;
                            DocReturn.Details.PurchasePriceMisc = posItem.NetUnitPrice;
                            // The VAT id is fixed to 3 for every imported position; the invoice's
                            // own tax rate is not read.
                            DocReturn.Details.IdVAT = 3;
                            DocReturn.Details.Update();
                            iPos++;
                        }
                    }
                }
                return DocReturn;
            }
            catch (Exception ex)
            {
                clsAppSettings.ExHandler.HandleException(ex, OnEx);
                return null;
            }
        }


        /// <summary>
        /// Returns null when the document is empty or the company record has no address id, because
        /// clsReturn then stays unassigned. It also returns null, after HandleException, on any
        /// exception, including the two thrown below for missing bank data or contact.
        /// </summary>
        public static s2industries.ZUGFeRD.InvoiceDescriptor GenerateInvoice(DocsMerchandise mclsInvoice, AppSettings clsAppSettings, ExHandler.enuExHandling OnEx)
        {
            s2industries.ZUGFeRD.InvoiceDescriptor clsReturn = null;
            try
            {
                if (!mclsInvoice.IsNothing)
                {
                    // Loads the issuing company into clsAppSettings.Companies. Its IdAdress
                    // decides whether an invoice is built at all and later supplies the seller
                    // data.
                    clsAppSettings.Companies.Read(DataHandler.CString(mclsInvoice.IdCompany), ExHandler.enuExHandling.Stop);

                    if (!string.IsNullOrEmpty(DataHandler.CString(clsAppSettings.Companies.IdAdress)))
                    {
                        // Currency is always EUR, whatever the document holds.
                        clsReturn = InvoiceDescriptor.CreateInvoice(mclsInvoice.IdDoc.ToString(), // invoice number
                            DataHandler.CDate(mclsInvoice.DocDate), // invoice date
                            CurrencyCodes.EUR);

                        clsReturn.Name = "WARENRECHNUNG";
                        clsReturn.BusinessProcess = "WARENRECHNUNG";

                        
                        clsReturn.ReferenceOrderNo = DataHandler.CString(mclsInvoice.SourceIdDoc);
                        // Subject and Ordertext each become a separate note with the same subject
                        // and content codes. Empty values add nothing.
                        if (!string.IsNullOrEmpty(DataHandler.CString(mclsInvoice.Subject)))
                            clsReturn.AddNote(DataHandler.CString(mclsInvoice.Subject), SubjectCodes.AAI, ContentCodes.BAF);
                        if (!string.IsNullOrEmpty(DataHandler.CString(mclsInvoice.Ordertext)))
                            clsReturn.AddNote(DataHandler.CString(mclsInvoice.Ordertext), SubjectCodes.AAI, ContentCodes.BAF);

                        // CompanyName2, when present, is joined to CompanyName1 with one space, so
                        // "Meyer" and "GmbH" give "Meyer GmbH".
                        string sCompanyName = DataHandler.CString(mclsInvoice.Recipient.CompanyName1);
                        if (!string.IsNullOrEmpty(DataHandler.CString(mclsInvoice.Recipient.CompanyName2)))
                        {
                            sCompanyName += " " + DataHandler.CString(mclsInvoice.Recipient.CompanyName2);
                        }

                        // The recipient's address id is passed as the buyer id, and its country id
                        // is mapped to the enum by GetCountryCodeFromString.
                        clsReturn.SetBuyer(sCompanyName, 
                            DataHandler.CString(mclsInvoice.Recipient.Zip), 
                            DataHandler.CString(mclsInvoice.Recipient.City),
                            DataHandler.CString(mclsInvoice.Recipient.Street), 
                            GetCountryCodeFromString(DataHandler.CString(mclsInvoice.Recipient.IdCountry), clsAppSettings), 
                            DataHandler.CString(mclsInvoice.Recipient.IdAdress));

                        if (!string.IsNullOrEmpty(DataHandler.CString(mclsInvoice.AttentionTo)))
                            clsReturn.SetBuyerContact(DataHandler.CString(mclsInvoice.AttentionTo));

                        // Recipient.Adress is first read with the buyer's address to get tax id
                        // and email. The read at the next block reloads the same object with the
                        // company's address, so from then on it holds the seller, not the
                        // recipient.
                        if (mclsInvoice.Recipient.Adress.Read(mclsInvoice.Recipient.IdAdress.ToString(), ExHandler.enuExHandling.Return))
                        {
                            if (!string.IsNullOrEmpty(DataHandler.CString(mclsInvoice.Recipient.Adress.TaxID)))
                            {
                                clsReturn.AddBuyerTaxRegistration(DataHandler.CString(mclsInvoice.Recipient.Adress.TaxID), TaxRegistrationSchemeID.VA);                                
                            }
                            if (!string.IsNullOrEmpty(DataHandler.CString(mclsInvoice.Recipient.Adress.Email)))
                                clsReturn.SetBuyerElectronicAddress(DataHandler.CString(mclsInvoice.Recipient.Adress.Email), ElectronicAddressSchemeIdentifiers.EM);                           
                        }



                        // If the company address cannot be read, no seller, bank account or seller
                        // contact is set, and no exception is raised here.
                        if (mclsInvoice.Recipient.Adress.Read(DataHandler.CString(clsAppSettings.Companies.IdAdress), ExHandler.enuExHandling.Return))
                        {
                            sCompanyName = DataHandler.CString(mclsInvoice.Recipient.Adress.CompanyName1);
                            if (!string.IsNullOrEmpty(DataHandler.CString(mclsInvoice.Recipient.Adress.CompanyName2)))
                            {
                                sCompanyName += " " + DataHandler.CString(mclsInvoice.Recipient.Adress.CompanyName2);
                            }
                            clsReturn.SetSeller(sCompanyName,
                                DataHandler.CString(mclsInvoice.Recipient.Adress.Zip),
                                DataHandler.CString(mclsInvoice.Recipient.Adress.City), 
                                DataHandler.CString(mclsInvoice.Recipient.Adress.Street), 
                                GetCountryCodeFromString(DataHandler.CString(mclsInvoice.Recipient.Adress.IdCountry), clsAppSettings), 
                                DataHandler.CString(mclsInvoice.Recipient.Adress.ID));

                            if (!string.IsNullOrEmpty(DataHandler.CString(mclsInvoice.Recipient.Adress.Email)))
                                clsReturn.SetSellerElectronicAddress(DataHandler.CString(mclsInvoice.Recipient.Adress.Email), ElectronicAddressSchemeIdentifiers.EM);

                            if (!string.IsNullOrEmpty(DataHandler.CString(mclsInvoice.Recipient.Adress.TaxID)))
                            {
                                clsReturn.AddSellerTaxRegistration(DataHandler.CString(mclsInvoice.Recipient.Adress.TaxID), TaxRegistrationSchemeID.VA);
                            }

                            // A seller bank account is required. Without an IBAN the method
                            // throws, and the outer catch turns this into a null result.
                            if (!string.IsNullOrEmpty(DataHandler.CString(mclsInvoice.Recipient.Adress.IBAN)))
                            {
                                var clsBankAccount = new s2industries.ZUGFeRD.BankAccount();
                                clsBankAccount.BankName = DataHandler.CString(mclsInvoice.Recipient.Adress.BankName);
                                clsBankAccount.Bankleitzahl = DataHandler.CString(mclsInvoice.Recipient.Adress.BankNumber);
                                clsBankAccount.IBAN = DataHandler.CString(mclsInvoice.Recipient.Adress.IBAN);
                                clsBankAccount.BIC = DataHandler.CString(mclsInvoice.Recipient.Adress.BIC);
                                clsBankAccount.Name = DataHandler.CString(mclsInvoice.Recipient.Adress.CompanyName1);
                                clsReturn.CreditorBankAccounts.Add(clsBankAccount);
                            }
                            else
                            {
                                throw new Exception("Ohne hinterlegte Bankdaten im Mandanten kann die Rechnung nicht erstellt werden !");
                            }


                            // Selects contacts of the company address that have no employee link.
                            // Single quotes in the id are doubled so the filter expression stays
                            // valid, and only the first row is used.
                            DataTable ds = mclsInvoice.Recipient.Adress.Contacts.DataTable("IdAdress='" + mclsInvoice.Recipient.Adress.ID?.ToString().Replace("'", "''") + "' AND (IdEmployee IS NULL OR IdEmployee = '')", true);
                            if (ds.Rows.Count > 0)
                            {
                                // The department name is looked up in the constants table by the
                                // department grouping and the contact's IdDepartment.
                                string sDepartment = DataHandler.CString(SDTableHelper.GetSingleValueFromTable(clsAppSettings.CheckConstantsTable(false), "Lettering", "Grouping='" + clsAppSettings.Constants.TypeDepartment + "' AND Nr=" + ds.Rows[0]["IdDepartment"].ToString()));
                                clsReturn.SetSellerContact(AppRoutines.GetSurForename(ds.Rows[0]["Forename"].ToString(), ds.Rows[0]["Surname"].ToString()), sDepartment, ds.Rows[0]["EmailBusiness"].ToString(), ds.Rows[0]["PhoneBusiness"].ToString());
                            }
                            else
                            {
                                // A company address without such a contact also aborts the invoice
                                // through the outer catch.
                                throw new Exception("Ohne hinterlegten Ansprechpartner im Mandanten kann die Rechnung nicht erstellt werden !");
                            }
                        }

                        // clsANDR collects up to three VAT slots. Slot n holds the rate in VATn
                        // and running sums in VATValuen, VATNetValuen and VATInclValuen.
                        var clsANDR = new ParamString("");
                        double dblNoteRebate = 0;
                        string sMwStRel = mclsInvoice.VATSettings.ToString();
                        double dblAllPosPrice = 0;
                        double dblAllPosPriceIncl = 0;
                        double dblAllVat = 0;
                        int iDecimalPlaces = clsAppSettings.IniValues.DocsDefaultDecimalPlaces;
                        // The VAT country is the recipient's by default. With a delivery address,
                        // the delivery country is used instead, unless the company's country
                        // equals the document's IdCountry, in which case it falls back to the
                        // recipient's country.
                        string sIdFindCountry = mclsInvoice.Recipients.IdCountry.ToString();
                        if (!string.IsNullOrEmpty(mclsInvoice.IdDeliveryAdress.ToString()))
                        {
                            sIdFindCountry = mclsInvoice.IdDeliveryCountry.ToString();
                            if (mclsInvoice.Companies.Read(mclsInvoice.IdCompany.ToString(), ExHandler.enuExHandling.Return)
                                && (DataHandler.CInt(mclsInvoice.Companies.IdCountry) == DataHandler.CInt(mclsInvoice.IdCountry)))
                            {
                                sIdFindCountry = mclsInvoice.Recipients.IdCountry.ToString();
                            }
                        }

                        var ds2 = mclsInvoice.Details.Query();

                        for (int i = 0; i < ds2.Rows.Count; i++)
                        {
                            string sPosType = DataHandler.CString(ds2.Rows[i]["PosType"]);
                            // Only position types A, M and G become line items and count toward
                            // the totals. Rows of any other type are skipped entirely.
                            if (sPosType == "A" || sPosType == "M" || sPosType == "G")
                            {
                                string sPosDescription = DataHandler.CString(ds2.Rows[i]["DescriptionLine1"]);
                                if (!string.IsNullOrEmpty(DataHandler.CString(ds2.Rows[i]["DescriptionLine2"])))
                                {
                                    sPosDescription += " " + DataHandler.CString(ds2.Rows[i]["DescriptionLine2"]);
                                }
                                ParamString dbPosData = ParamString.FromDataRow(ds2.Rows[i]);
                                int iIdVAT = DataHandler.CInt(dbPosData.GetValue("IdVAT"));
                                int iCalcNetPlusSurcharge = DataHandler.CInt(dbPosData.GetValue("CalcNetPlusSurcharge"));
                                float sngQuantity = DataHandler.CFloat(dbPosData.GetValue("Quantity"));
                                double dblPiecePriceP = DataHandler.CDouble(dbPosData.GetValue("PiecePrice"));
                                uint intPriceUnit = (uint)DataHandler.CInt(dbPosData.GetValue("PriceUnit"));
                                double dblMinutes = DataHandler.CDouble(dbPosData.GetValue("Minutes"));
                                double dblSalaryPerHour = DataHandler.CDouble(dbPosData.GetValue("SalaryPerHour"));
                                double dblSalesPriceMisc = DataHandler.CDouble(dbPosData.GetValue("SalesPriceMisc"));
                                double dblPurchasePriceMisc = DataHandler.CDouble(dbPosData.GetValue("PurchasePriceMisc"));
                                double dblSurcharge = DataHandler.CDouble(dbPosData.GetValue("Surcharge"));
                                double dblSurchargePercent = DataHandler.CDouble(dbPosData.GetValue("SurchargePercent"));
                                float sngPlusMinusPercent = DataHandler.CFloat(dbPosData.GetValue("PlusMinusPercent"));
                                float sngPlusMinusPercent2 = DataHandler.CFloat(dbPosData.GetValue("PlusMinusPercent2"));
                                double dblAdditionalCosts = DataHandler.CDouble(dbPosData.GetValue("AdditionalCosts"));

                                // dblSurchargeP is never changed in this loop, so it is always 0
                                // when passed to the Routines calls and tested in case 0.
                                double dblSurchargeP = 0;
                                double dblPosPriceP = 0;

                                // Fills a missing base price from the piece price. For example,
                                // under calculation type 0, a purchase price of 0 and a piece
                                // price of 12.50 give a purchase price of 12.50. Type 1 fills the
                                // sales price the same way, but only when there is no hourly rate.
                                switch (iCalcNetPlusSurcharge)
                                {
                                    case 0:
                                        if ((dblPurchasePriceMisc == 0) && (dblSurchargeP == 0) && (dblPiecePriceP != 0))
                                        {
                                            dblPurchasePriceMisc = dblPiecePriceP;
                                        }
                                        break;
                                    case 1:
                                        if ((dblSalesPriceMisc == 0) && (dblPiecePriceP != 0) && (dblSalaryPerHour == 0))
                                        {
                                            dblSalesPriceMisc = dblPiecePriceP;
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                // The old calculation passes the surcharge amount and the new one
                                // passes the surcharge percent. In both, dblNoteRebate grows by
                                // the position price with both plus/minus percentages set to 0
                                // minus the price with them. For example, 100 without and 90 with
                                // gives 10.
                                if (clsAppSettings.IniValues.DocsUseOldCalculationType == true)
                                {
                                    dblPosPriceP = Routines.CalcPosPrice(sngQuantity, dblPurchasePriceMisc, dblSurchargeP, dblSalesPriceMisc, intPriceUnit, dblSurcharge, dblSalaryPerHour, dblMinutes, dblAdditionalCosts, sngPlusMinusPercent, sngPlusMinusPercent2, iCalcNetPlusSurcharge, DataHandler.CBoolean(mclsInvoice.DocsShowRebatInPiecePrice));
                                    Routines.CalcPiecePrice(sngQuantity, dblPurchasePriceMisc, dblSurchargeP, dblSalesPriceMisc, intPriceUnit, dblSurcharge, dblSalaryPerHour, dblMinutes, dblAdditionalCosts, sngPlusMinusPercent, sngPlusMinusPercent2, iCalcNetPlusSurcharge, true);

                                    dblNoteRebate += Routines.CalcPosPrice(sngQuantity, dblPurchasePriceMisc, dblSurchargeP, dblSalesPriceMisc, intPriceUnit, dblSurcharge, dblSalaryPerHour, dblMinutes, dblAdditionalCosts, 0, 0, iCalcNetPlusSurcharge, DataHandler.CBoolean(mclsInvoice.DocsShowRebatInPiecePrice)) - dblPosPriceP;
                                }
                                else
                                {
                                    dblPosPriceP = Routines.CalcPosPriceP(sngQuantity, dblPurchasePriceMisc, dblSurchargeP, dblSalesPriceMisc, intPriceUnit, dblSurchargePercent, dblSalaryPerHour, dblMinutes, dblAdditionalCosts, sngPlusMinusPercent, sngPlusMinusPercent2, iCalcNetPlusSurcharge, DataHandler.CBoolean(mclsInvoice.DocsShowRebatInPiecePrice));
                                    Routines.CalcPiecePriceP(sngQuantity, dblPurchasePriceMisc, dblSurchargeP, dblSalesPriceMisc, intPriceUnit, dblSurchargePercent, dblSalaryPerHour, dblMinutes, dblAdditionalCosts, sngPlusMinusPercent, sngPlusMinusPercent2, iCalcNetPlusSurcharge, true);

                                    dblNoteRebate += Routines.CalcPosPriceP(sngQuantity, dblPurchasePriceMisc, dblSurchargeP, dblSalesPriceMisc, intPriceUnit, dblSurchargePercent, dblSalaryPerHour, dblMinutes, dblAdditionalCosts, 0, 0, iCalcNetPlusSurcharge, DataHandler.CBoolean(mclsInvoice.DocsShowRebatInPiecePrice)) - dblPosPriceP;
                                }

                                // Type G positions are negated. Type M positions take the stored
                                // piece price as the whole line price, replacing the calculated
                                // one.
                                if (sPosType == "G")
                                {
                                    dblPosPriceP = DataHandler.NegateValue(dblPosPriceP);
                                }
                                if (sPosType == "M")
                                {
                                    dblPosPriceP = DataHandler.CDouble(dbPosData.GetValue("PiecePrice"));
                                }

                                // Preis aus Einzelpreis ermitteln
                                if (clsAppSettings.IniValues.Docs_RecalcPiecePriceOnLinePrice)
                                {
                                    // When this setting is on, the line price is recomputed from
                                    // the piece price and replaces everything above, including the
                                    // M override. For example, 12.50 × 3 rounded to the default
                                    // decimals gives 37.50. With percentages and
                                    // DocsShowRebatInPiecePrice set, they are not applied again;
                                    // otherwise CalcLinePrice applies them.
                                    if ((sngPlusMinusPercent == 0) && (sngPlusMinusPercent2 == 0))
                                    {
                                        dblPosPriceP = Routines.RoundCommercial(dblPiecePriceP * DataHandler.CDouble(sngQuantity), iDecimalPlaces);
                                    }
                                    else
                                    {
                                        if (DataHandler.CBoolean(mclsInvoice.DocsShowRebatInPiecePrice))
                                        {
                                            dblPosPriceP = Routines.RoundCommercial(dblPiecePriceP * DataHandler.CDouble(sngQuantity), iDecimalPlaces);
                                        }
                                        else
                                        {
                                            dblPosPriceP = Routines.RoundCommercial(Routines.CalcLinePrice(sngQuantity, dblPiecePriceP, sngPlusMinusPercent, sngPlusMinusPercent2), iDecimalPlaces);
                                        }
                                    }
                                    // Negated again because the recomputation replaced the value
                                    // negated earlier.
                                    if (sPosType == "G")
                                    {
                                        dblPosPriceP = DataHandler.NegateValue(dblPosPriceP);
                                    }
                                }

                                //MwSt Satz ermitteln
                                double dblVat = DataHandler.CDouble(clsAppSettings.GetVATfromIDs(iIdVAT, sIdFindCountry, sMwStRel));
                                // Gross is the rounded net times (1 + rate/100), rounded again.
                                // The VAT amount is gross minus rounded net: net 100.00 at 19
                                // gives 119.00 and 19.00. dblAllPosPrice adds the unrounded net,
                                // while the other two sums add rounded values.
                                double dblPricePerPositionVat = Routines.RoundCommercial(Routines.RoundCommercial(dblPosPriceP, iDecimalPlaces) * (1 + (dblVat / 100)), iDecimalPlaces);
                                double dblPricePerPositionVatValue = Routines.RoundCommercial(dblPricePerPositionVat - Routines.RoundCommercial(dblPosPriceP, iDecimalPlaces), iDecimalPlaces);
                                dblAllPosPrice += dblPosPriceP;
                                dblAllPosPriceIncl += dblPricePerPositionVat;
                                dblAllVat += dblPricePerPositionVatValue;

                                // Rates fill slots in order of first appearance, compared as
                                // float. For rates 19, 7, 19 and 0, slot 1 holds both 19
                                // positions, slot 2 holds 7 and slot 3 holds 0. Any further
                                // distinct rate also lands in slot 3 and overwrites its rate. The
                                // VATValue sums take PosVatAmount from the row, not the amount
                                // computed above.
                                if (DataHandler.CString(clsANDR.GetValue("VAT1")) == "" || DataHandler.CFloat(clsANDR.GetValue("VAT1")) == DataHandler.CFloat(dblVat))
                                {
                                    clsANDR.SetValue("VAT1", DataHandler.CFloat(dblVat));
                                    clsANDR.SetValue("VATValue1", DataHandler.CDouble(clsANDR.GetValue("VATValue1", 0)) + DataHandler.CDouble(dbPosData.GetValue("PosVatAmount")));
                                    clsANDR.SetValue("VATNetValue1", DataHandler.CDouble(clsANDR.GetValue("VATNetValue1", 0)) + dblPosPriceP);
                                    clsANDR.SetValue("VATInclValue1", DataHandler.CDouble(clsANDR.GetValue("VATInclValue1", 0)) + dblPricePerPositionVat);
                                }
                                else if (DataHandler.CString(clsANDR.GetValue("VAT2")) == "" || DataHandler.CFloat(clsANDR.GetValue("VAT2")) == DataHandler.CFloat(dblVat))
                                {
                                    clsANDR.SetValue("VAT2", DataHandler.CFloat(dblVat));
                                    clsANDR.SetValue("VATValue2", DataHandler.CDouble(clsANDR.GetValue("VATValue2", 0)) + DataHandler.CDouble(dbPosData.GetValue("PosVatAmount")));
                                    clsANDR.SetValue("VATNetValue2", DataHandler.CDouble(clsANDR.GetValue("VATNetValue2", 0)) + dblPosPriceP);
                                    clsANDR.SetValue("VATInclValue2", DataHandler.CDouble(clsANDR.GetValue("VATInclValue2", 0)) + dblPricePerPositionVat);
                                }
                                else
                                {
                                    clsANDR.SetValue("VAT3", DataHandler.CFloat(dblVat));
                                    clsANDR.SetValue("VATValue3", DataHandler.CDouble(clsANDR.GetValue("VATValue3", 0)) + DataHandler.CDouble(dbPosData.GetValue("PosVatAmount")));
                                    clsANDR.SetValue("VATNetValue3", DataHandler.CDouble(clsANDR.GetValue("VATNetValue3", 0)) + dblPosPriceP);
                                    clsANDR.SetValue("VATInclValue3", DataHandler.CDouble(clsANDR.GetValue("VATInclValue3", 0)) + dblPricePerPositionVat);
                                }


                                // Passes PosNr, the description and details with line breaks
                                // replaced by spaces, and the unit C62 for every position. The
                                // unit prices are gross and net divided by the row quantity and
                                // rounded to 2 places; gross 119.00 at quantity 4 gives 29.75. The
                                // call also passes the quantity again, the net line total, and VAT
                                // category S with the looked-up rate.
                                clsReturn.AddTradeLineItem(
                                DataHandler.CString(ds2.Rows[i]["PosNr"]),
                                sPosDescription.Replace(Environment.NewLine, " "),
                                DataHandler.CString(ds2.Rows[i]["DescriptionDetails"]).Replace(Environment.NewLine, " "),
                                QuantityCodes.C62, //C62 = Stück; HUR = Stunden; LTR=Liter
                                DataHandler.CDecimal(ds2.Rows[i]["Quantity"]),
                                DataHandler.CDecimal(Math.Round(dblPricePerPositionVat / DataHandler.CDouble(ds2.Rows[i]["Quantity"]), 2)),
                                DataHandler.CDecimal(Math.Round(dblPosPriceP / DataHandler.CDouble(ds2.Rows[i]["Quantity"]), 2)),
                                DataHandler.CDecimal(ds2.Rows[i]["Quantity"]),
                                DataHandler.CDecimal(dblPosPriceP),
                                TaxTypes.VAT,
                                TaxCategoryCodes.S,                                
                                DataHandler.CDecimal(dblVat));
                                
                            }
                        }

                        // The delivery date is converted with CDate and set as the actual delivery
                        // date.
                        clsReturn.ActualDeliveryDate = DataHandler.CDate(mclsInvoice.DeliveryDate);

              
                        // Passes the net sum twice, the gross sum twice and zeros for the other
                        // three amounts, so no allowances, charges or prepayments appear. The VAT
                        // sum is passed as the tax total.
                        clsReturn.SetTotals(
                            DataHandler.CDecimal(dblAllPosPrice),
                            0,
                            0,
                            DataHandler.CDecimal(dblAllPosPrice),
                            DataHandler.CDecimal(dblAllVat),
                            DataHandler.CDecimal(dblAllPosPriceIncl),
                            0,
                            DataHandler.CDecimal(dblAllPosPriceIncl));


                        // One applicable tax entry is written for each filled slot, with the
                        // slot's net sum as basis and its rate. Every entry uses category S.
                        if (!string.IsNullOrEmpty(clsANDR.GetValue("VAT1").ToString()))
                        {
                            clsReturn.AddApplicableTradeTax(
                                basisAmount: DataHandler.CDecimal(clsANDR.GetValue("VATNetValue1", 0)),
                                percent: DataHandler.CDecimal(clsANDR.GetValue("VAT1", 0)),
                                typeCode: TaxTypes.VAT,
                                categoryCode: TaxCategoryCodes.S                              );
                        }
                        if (!string.IsNullOrEmpty(clsANDR.GetValue("VAT2").ToString()))
                        {
                            clsReturn.AddApplicableTradeTax(
                                basisAmount: DataHandler.CDecimal(clsANDR.GetValue("VATNetValue2", 0)),
                                percent: DataHandler.CDecimal(clsANDR.GetValue("VAT2", 0)),
                                typeCode: TaxTypes.VAT,
                                categoryCode: TaxCategoryCodes.S);
                        }
                        if (!string.IsNullOrEmpty(clsANDR.GetValue("VAT3").ToString()))
                        {
                            clsReturn.AddApplicableTradeTax(
                                basisAmount: DataHandler.CDecimal(clsANDR.GetValue("VATNetValue3", 0)),
                                percent: DataHandler.CDecimal(clsANDR.GetValue("VAT3", 0)),
                                typeCode: TaxTypes.VAT,
                                categoryCode: TaxCategoryCodes.S   );
                        }

                        // The payment-terms template is filled with payment days, discount days,
                        // discount percent and document date. The discount amount passed in is
                        // computed by CalcRebat from the gross total and that percent.
                        string sTermsOfPayment = Tables.Constants.ReplaceVarsPayment(mclsInvoice.TermsOfPayment.ToString(),
                            DataHandler.CInt(mclsInvoice.PaymentDays), DataHandler.CInt(mclsInvoice.PaymentDiscountDays),
                            Convert.ToSingle(mclsInvoice.PaymentDiscount), Convert.ToDateTime(mclsInvoice.DocDate),
                            ZallaFen.Routines.CalcRebat(DataHandler.CDouble(dblAllPosPriceIncl), Convert.ToSingle(mclsInvoice.PaymentDiscount)));

                        // The due date is the document date plus PaymentDays; for example, 14 days
                        // after a document dated the 1st gives the 15th.
                        clsReturn.SetTradePaymentTerms(sTermsOfPayment, Convert.ToDateTime(mclsInvoice.DocDate).AddDays(DataHandler.CInt(mclsInvoice.PaymentDays)));
                        // Payment means are always credit transfer, with a fixed description text.
                        clsReturn.SetPaymentMeans(PaymentMeansTypeCodes.CreditTransfer, "Überweisung");
                        
                       
                    }
                }
                return clsReturn;
            }
            catch (Exception ex)
            {
                clsAppSettings.ExHandler.HandleException(ex, OnEx);
                return null;
            }
        }

        /// <summary>
        /// A numeric id is first replaced by the Shortcut of the matching Countries row, so an id
        /// whose row has shortcut "DE" becomes CountryCodes.DE. Enum.TryParse also accepts numeric
        /// strings, so a numeric id with no Countries row is cast to that number. Text that parses
        /// to nothing yields (CountryCodes)0.
        /// </summary>
        static CountryCodes GetCountryCodeFromString(string sCountryCode, AppSettings clsAppSettings)
        {
            CountryCodes returnCountryCode = (CountryCodes)0;
            if (DataHandler.IsNumeric(sCountryCode) && clsAppSettings.Countries.Read(sCountryCode))
            {
                sCountryCode = DataHandler.CString(clsAppSettings.Countries.Shortcut);
            }
            var result = Enum.TryParse(sCountryCode, out returnCountryCode);
            if (result)
            {
                return returnCountryCode;
            }
            else
            {
                return (CountryCodes)0;
            }
        }

        /// <summary>
        /// The inverse mapping: looks up the enum's string form in the Shortcut column of the
        /// countries table and returns the Nr of the first matching row, or 0 when none matches.
        /// </summary>
        private static int GetCountryCode(s2industries.ZUGFeRD.CountryCodes code, AppSettings clsAppSettings)
        {
            int iReturn = 0;
            var rows = clsAppSettings.CheckCountriesTable(false).Select($"Shortcut='{code.EnumToString()}'");
            if (rows.Length > 0)
            {
                iReturn = DataHandler.CInt(rows[0]["Nr"]);
            }
            return iReturn;
        }
    }
}
