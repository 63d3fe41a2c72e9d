namespace ZenlaVik
{
    // Document types and specifications by their ID in tblDocs_Types / tblDocs_Specifications, as the document and calculation screens name them (15 order, 20 service order as frmMain opens them).
    public enum enuDocType
    {
        NotLinked = 0, Quotation = 10, Order = 15, ServiceOrder = 20, DeliveryNote = 25, Invoice = 30, CreditNote = 35, CashSale = 45
    }

    public enum enuDocSpecification
    {
        None = 0, PartInvoice = 3010, AdvanceInvoice = 3011, CancellationInvoice = 3014
    }

    // Calculation types (frmCalc): 3 business case (manufacturing), 5 calculation (sales).
    public enum enuDocumentType
    {
        BusinessCase = 3, Calculation = 5
    }

    public static class SDConstants
    {
        public enum enuDocumentType
        {
            BusinessCase = 3, Calculation = 5
        }
    }

    // Source doc types that come from the calculations.
    public static class SDConst
    {
        public enum enuDocType
        {
            QuotConfirmation = 3, Quotation = 5
        }
    }

    public static class SDDocumentTypeDef
    {
        public enum enuDocumentTypes
        {
            Invoice_0021 = 21, DeliveryNote_0025 = 25, DeliveryNote_0045 = 45, Unknown0057_Type09 = 57
        }
    }

    // Indexes of the 16x16 images in AppSettings.ImageList16.
    public enum enuImages16
    {
        Link = 61
    }
}
