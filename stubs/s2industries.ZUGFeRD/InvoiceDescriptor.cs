// Stand-in for s2industries.ZUGFeRD (not served by any registry here): the invoice descriptor the
// main program's ZUGFerdHelper fills, written as ZUGFeRD 2 / Factur-X (EN 16931) CII XML by Save.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace s2industries.ZUGFeRD
{
    public enum CurrencyCodes { EUR, CHF, USD, GBP }
    public enum SubjectCodes { AAI, REG, ADU, AAK }
    public enum ContentCodes { BAF, EEV, WEB }
    public enum TaxRegistrationSchemeID { VA, FC }
    public enum ElectronicAddressSchemeIdentifiers { EM }
    public enum QuantityCodes { C62, HUR, LTR, KGM, MTR, H87 }
    public enum TaxTypes { VAT }
    public enum TaxCategoryCodes { S, Z, E, AE, K, G, O }
    public enum PaymentMeansTypeCodes { CreditTransfer = 30, SEPACreditTransfer = 58, DirectDebit = 49 }
    public enum CountryCodes
    {
        Unknown,
        AD, AE, AF, AG, AI, AL, AM, AO, AQ, AR, AS, AT, AU, AW, AX, AZ, BA, BB, BD, BE, BF, BG, BH, BI, BJ, BL, BM, BN, BO, BQ, BR, BS, BT, BV, BW, BY, BZ,
        CA, CC, CD, CF, CG, CH, CI, CK, CL, CM, CN, CO, CR, CU, CV, CW, CX, CY, CZ, DE, DJ, DK, DM, DO, DZ, EC, EE, EG, EH, ER, ES, ET, FI, FJ, FK, FM, FO, FR,
        GA, GB, GD, GE, GF, GG, GH, GI, GL, GM, GN, GP, GQ, GR, GS, GT, GU, GW, GY, HK, HM, HN, HR, HT, HU, ID, IE, IL, IM, IN, IO, IQ, IR, IS, IT, JE, JM, JO, JP,
        KE, KG, KH, KI, KM, KN, KP, KR, KW, KY, KZ, LA, LB, LC, LI, LK, LR, LS, LT, LU, LV, LY, MA, MC, MD, ME, MF, MG, MH, MK, ML, MM, MN, MO, MP, MQ, MR, MS, MT, MU, MV, MW, MX, MY, MZ,
        NA, NC, NE, NF, NG, NI, NL, NO, NP, NR, NU, NZ, OM, PA, PE, PF, PG, PH, PK, PL, PM, PN, PR, PS, PT, PW, PY, QA, RE, RO, RS, RU, RW,
        SA, SB, SC, SD, SE, SG, SH, SI, SJ, SK, SL, SM, SN, SO, SR, SS, ST, SV, SX, SY, SZ, TC, TD, TF, TG, TH, TJ, TK, TL, TM, TN, TO, TR, TT, TV, TW, TZ,
        UA, UG, UM, US, UY, UZ, VA, VC, VE, VG, VI, VN, VU, WF, WS, XI, YE, YT, ZA, ZM, ZW
    }

    public static class EnumExtensions
    {
        public static string EnumToString(this Enum value)
        {
            return value.ToString();
        }
    }

    public class Note
    {
        public string Content { get; set; }
        public SubjectCodes SubjectCode { get; set; }
        public ContentCodes ContentCode { get; set; }
    }

    public class Contact
    {
        public string Name { get; set; }
        public string OrgUnit { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNo { get; set; }
    }

    public class Party
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Postcode { get; set; }
        public string City { get; set; }
        public string Street { get; set; }
        public CountryCodes Country { get; set; }
        public Contact Contact { get; set; }
        public string ElectronicAddress { get; set; }
        public List<string> TaxRegistrations { get; } = new List<string>();
    }

    public class BankAccount
    {
        public string BankName { get; set; }
        public string Bankleitzahl { get; set; }
        public string IBAN { get; set; }
        public string BIC { get; set; }
        public string Name { get; set; }
    }

    public class TradeLineItem
    {
        public string LineID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public QuantityCodes UnitCode { get; set; }
        public decimal? UnitQuantity { get; set; }
        public decimal? GrossUnitPrice { get; set; }
        public decimal? NetUnitPrice { get; set; }
        public decimal BilledQuantity { get; set; }
        public decimal LineTotalAmount { get; set; }
        public TaxTypes TaxType { get; set; }
        public TaxCategoryCodes TaxCategoryCode { get; set; }
        public decimal TaxPercent { get; set; }
    }

    public class Tax
    {
        public decimal BasisAmount { get; set; }
        public decimal Percent { get; set; }
        public TaxTypes TypeCode { get; set; }
        public TaxCategoryCodes CategoryCode { get; set; }
        public decimal TaxAmount { get { return Math.Round(BasisAmount * Percent / 100m, 2, MidpointRounding.AwayFromZero); } }
    }

    public class InvoiceDescriptor
    {
        public string InvoiceNo { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public CurrencyCodes Currency { get; set; }
        public string Name { get; set; }
        public string BusinessProcess { get; set; }
        public string ReferenceOrderNo { get; set; }
        public DateTime? ActualDeliveryDate { get; set; }
        public List<Note> Notes { get; } = new List<Note>();
        public Party Seller { get; set; }
        public Party Buyer { get; set; }
        public List<BankAccount> CreditorBankAccounts { get; } = new List<BankAccount>();
        public List<TradeLineItem> TradeLineItems { get; } = new List<TradeLineItem>();
        public List<Tax> Taxes { get; } = new List<Tax>();
        public string PaymentTermsDescription { get; set; }
        public DateTime? PaymentTermsDueDate { get; set; }
        public PaymentMeansTypeCodes PaymentMeansTypeCode { get; set; }
        public string PaymentMeansInformation { get; set; }
        private decimal[] mTotals = new decimal[8];

        public static InvoiceDescriptor CreateInvoice(string invoiceNo, DateTime invoiceDate, CurrencyCodes currency)
        {
            return new InvoiceDescriptor { InvoiceNo = invoiceNo, InvoiceDate = invoiceDate, Currency = currency };
        }

        public void AddNote(string note, SubjectCodes subjectCode, ContentCodes contentCode)
        {
            Notes.Add(new Note { Content = note, SubjectCode = subjectCode, ContentCode = contentCode });
        }

        public void SetBuyer(string name, string postcode, string city, string street, CountryCodes country, string id)
        {
            Buyer = new Party { ID = id, Name = name, Postcode = postcode, City = city, Street = street, Country = country };
        }

        public void SetSeller(string name, string postcode, string city, string street, CountryCodes country, string id)
        {
            Seller = new Party { ID = id, Name = name, Postcode = postcode, City = city, Street = street, Country = country };
        }

        public void SetBuyerContact(string name)
        {
            Buyer.Contact = new Contact { Name = name };
        }

        public void SetSellerContact(string name, string orgunit, string emailAddress, string phoneno)
        {
            Seller.Contact = new Contact { Name = name, OrgUnit = orgunit, EmailAddress = emailAddress, PhoneNo = phoneno };
        }

        public void AddBuyerTaxRegistration(string no, TaxRegistrationSchemeID schemeID)
        {
            // The scheme is dropped here, and WriteParty writes every registration with schemeID
            // VA, so a number added as FC comes out as a VAT number. The library writes the scheme
            // it was given.
            Buyer.TaxRegistrations.Add(no);
        }

        public void AddSellerTaxRegistration(string no, TaxRegistrationSchemeID schemeID)
        {
            Seller.TaxRegistrations.Add(no);
        }

        public void SetBuyerElectronicAddress(string address, ElectronicAddressSchemeIdentifiers scheme)
        {
            Buyer.ElectronicAddress = address;
        }

        public void SetSellerElectronicAddress(string address, ElectronicAddressSchemeIdentifiers scheme)
        {
            Seller.ElectronicAddress = address;
        }

        public TradeLineItem AddTradeLineItem(string lineID, string name, string description, QuantityCodes unitCode, decimal? unitQuantity, decimal? grossUnitPrice, decimal? netUnitPrice, decimal billedQuantity, decimal lineTotal, TaxTypes taxType, TaxCategoryCodes categoryCode, decimal taxPercent)
        {
            TradeLineItem item = new TradeLineItem { LineID = lineID, Name = name, Description = description, UnitCode = unitCode, UnitQuantity = unitQuantity, GrossUnitPrice = grossUnitPrice, NetUnitPrice = netUnitPrice, BilledQuantity = billedQuantity, LineTotalAmount = lineTotal, TaxType = taxType, TaxCategoryCode = categoryCode, TaxPercent = taxPercent };
            TradeLineItems.Add(item);
            return item;
        }

        public void SetTotals(decimal lineTotalAmount, decimal chargeTotalAmount, decimal allowanceTotalAmount, decimal taxBasisAmount, decimal taxTotalAmount, decimal grandTotalAmount, decimal totalPrepaidAmount, decimal duePayableAmount)
        {
            mTotals = new[] { lineTotalAmount, chargeTotalAmount, allowanceTotalAmount, taxBasisAmount, taxTotalAmount, grandTotalAmount, totalPrepaidAmount, duePayableAmount };
        }

        public void AddApplicableTradeTax(decimal basisAmount, decimal percent, TaxTypes typeCode, TaxCategoryCodes categoryCode)
        {
            Taxes.Add(new Tax { BasisAmount = basisAmount, Percent = percent, TypeCode = typeCode, CategoryCode = categoryCode });
        }

        public void SetTradePaymentTerms(string description, DateTime? dueDate)
        {
            PaymentTermsDescription = description;
            PaymentTermsDueDate = dueDate;
        }

        public void SetPaymentMeans(PaymentMeansTypeCodes paymentCode, string information)
        {
            PaymentMeansTypeCode = paymentCode;
            PaymentMeansInformation = information;
        }

        private const string RSM = "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100";
        private const string RAM = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100";
        private const string UDT = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100";
        private XmlWriter w;

        private static string Num(decimal? d, string format = "0.00")
        {
            return (d ?? 0).ToString(format, CultureInfo.InvariantCulture);
        }

        private void El(string name, string value, string attr = null, string attrValue = null)
        {
            if (string.IsNullOrEmpty(value)) return;
            w.WriteStartElement("ram", name, RAM);
            if (attr != null) w.WriteAttributeString(attr, attrValue);
            w.WriteString(value);
            w.WriteEndElement();
        }

        private void Open(string name, string ns = RAM)
        {
            w.WriteStartElement(ns == RAM ? "ram" : "rsm", name, ns);
        }

        private void Date(string name, DateTime? date)
        {
            if (date == null) return;
            Open(name);
            w.WriteStartElement("udt", "DateTimeString", UDT);
            w.WriteAttributeString("format", "102");
            w.WriteString(date.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            w.WriteEndElement();
            w.WriteEndElement();
        }

        private void WriteParty(string name, Party p)
        {
            if (p == null) return;
            Open(name);
            El("ID", p.ID);
            El("Name", p.Name);
            if (p.Contact != null)
            {
                Open("DefinedTradeContact");
                El("PersonName", p.Contact.Name);
                El("DepartmentName", p.Contact.OrgUnit);
                if (!string.IsNullOrEmpty(p.Contact.PhoneNo)) { Open("TelephoneUniversalCommunication"); El("CompleteNumber", p.Contact.PhoneNo); w.WriteEndElement(); }
                if (!string.IsNullOrEmpty(p.Contact.EmailAddress)) { Open("EmailURIUniversalCommunication"); El("URIID", p.Contact.EmailAddress); w.WriteEndElement(); }
                w.WriteEndElement();
            }
            Open("PostalTradeAddress");
            El("PostcodeCode", p.Postcode);
            El("LineOne", p.Street);
            El("CityName", p.City);
            El("CountryID", p.Country == CountryCodes.Unknown ? null : p.Country.ToString());
            w.WriteEndElement();
            if (!string.IsNullOrEmpty(p.ElectronicAddress)) { Open("URIUniversalCommunication"); El("URIID", p.ElectronicAddress, "schemeID", "EM"); w.WriteEndElement(); }
            foreach (string t in p.TaxRegistrations)
            {
                Open("SpecifiedTaxRegistration"); El("ID", t, "schemeID", "VA"); w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        private void WriteTax(TaxTypes type, TaxCategoryCodes category, decimal percent, Tax header)
        {
            Open("ApplicableTradeTax");
            if (header != null) El("CalculatedAmount", Num(header.TaxAmount));
            El("TypeCode", type.ToString());
            if (header != null) El("BasisAmount", Num(header.BasisAmount));
            El("CategoryCode", category.ToString());
            El("RateApplicablePercent", Num(percent, "0.##"));
            w.WriteEndElement();
        }

        public void Save(Stream stream)
        {
            string cur = Currency.ToString();
            using (w = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false), CloseOutput = false }))
            {
                w.WriteStartDocument();
                Open("CrossIndustryInvoice", RSM);
                w.WriteAttributeString("xmlns", "ram", null, RAM);
                w.WriteAttributeString("xmlns", "udt", null, UDT);
                Open("ExchangedDocumentContext", RSM);
                if (!string.IsNullOrEmpty(BusinessProcess)) { Open("BusinessProcessSpecifiedDocumentContextParameter"); El("ID", BusinessProcess); w.WriteEndElement(); }
                // The guideline ID is always EN 16931 here. The library's Save writes the ID of
                // the profile it is asked for.
                Open("GuidelineSpecifiedDocumentContextParameter"); El("ID", "urn:cen.eu:en16931:2017"); w.WriteEndElement();
                w.WriteEndElement();
                Open("ExchangedDocument", RSM);
                El("ID", InvoiceNo);
                El("Name", Name);
                // This is always 380, a commercial invoice, in this stub. The library writes the
                // descriptor's invoice type, such as 381 for a credit note.
                El("TypeCode", "380");
                Date("IssueDateTime", InvoiceDate);
                foreach (Note n in Notes)
                {
                    Open("IncludedNote"); El("Content", n.Content); El("SubjectCode", n.SubjectCode.ToString()); w.WriteEndElement();
                }
                w.WriteEndElement();
                Open("SupplyChainTradeTransaction", RSM);
                foreach (TradeLineItem i in TradeLineItems)
                {
                    Open("IncludedSupplyChainTradeLineItem");
                    Open("AssociatedDocumentLineDocument"); El("LineID", i.LineID); w.WriteEndElement();
                    Open("SpecifiedTradeProduct"); El("Name", i.Name); El("Description", i.Description); w.WriteEndElement();
                    Open("SpecifiedLineTradeAgreement");
                    if (i.GrossUnitPrice.HasValue) { Open("GrossPriceProductTradePrice"); El("ChargeAmount", Num(i.GrossUnitPrice)); w.WriteEndElement(); }
                    Open("NetPriceProductTradePrice"); El("ChargeAmount", Num(i.NetUnitPrice)); w.WriteEndElement();
                    w.WriteEndElement();
                    Open("SpecifiedLineTradeDelivery"); El("BilledQuantity", Num(i.BilledQuantity, "0.####"), "unitCode", i.UnitCode.ToString()); w.WriteEndElement();
                    Open("SpecifiedLineTradeSettlement");
                    WriteTax(i.TaxType, i.TaxCategoryCode, i.TaxPercent, null);
                    Open("SpecifiedTradeSettlementLineMonetarySummation"); El("LineTotalAmount", Num(i.LineTotalAmount)); w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                Open("ApplicableHeaderTradeAgreement");
                WriteParty("SellerTradeParty", Seller);
                WriteParty("BuyerTradeParty", Buyer);
                if (!string.IsNullOrEmpty(ReferenceOrderNo)) { Open("BuyerOrderReferencedDocument"); El("IssuerAssignedID", ReferenceOrderNo); w.WriteEndElement(); }
                w.WriteEndElement();
                Open("ApplicableHeaderTradeDelivery");
                if (ActualDeliveryDate.HasValue) { Open("ActualDeliverySupplyChainEvent"); Date("OccurrenceDateTime", ActualDeliveryDate); w.WriteEndElement(); }
                w.WriteEndElement();
                Open("ApplicableHeaderTradeSettlement");
                El("InvoiceCurrencyCode", cur);
                Open("SpecifiedTradeSettlementPaymentMeans");
                El("TypeCode", ((int)PaymentMeansTypeCode).ToString());
                El("Information", PaymentMeansInformation);
                foreach (BankAccount b in CreditorBankAccounts)
                {
                    Open("PayeePartyCreditorFinancialAccount"); El("IBANID", b.IBAN); El("AccountName", b.Name); w.WriteEndElement();
                    if (!string.IsNullOrEmpty(b.BIC)) { Open("PayeeSpecifiedCreditorFinancialInstitution"); El("BICID", b.BIC); w.WriteEndElement(); }
                }
                w.WriteEndElement();
                foreach (Tax t in Taxes) WriteTax(t.TypeCode, t.CategoryCode, t.Percent, t);
                if (!string.IsNullOrEmpty(PaymentTermsDescription) || PaymentTermsDueDate.HasValue)
                {
                    Open("SpecifiedTradePaymentTerms"); El("Description", PaymentTermsDescription); Date("DueDateDateTime", PaymentTermsDueDate); w.WriteEndElement();
                }
                Open("SpecifiedTradeSettlementHeaderMonetarySummation");
                string[] names = { "LineTotalAmount", "ChargeTotalAmount", "AllowanceTotalAmount", "TaxBasisTotalAmount", "TaxTotalAmount", "GrandTotalAmount", "TotalPrepaidAmount", "DuePayableAmount" };
                for (int k = 0; k < names.Length; k++)
                {
                    El(names[k], Num(mTotals[k]), k == 4 ? "currencyID" : null, cur);
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndDocument();
            }
        }
    }
}
