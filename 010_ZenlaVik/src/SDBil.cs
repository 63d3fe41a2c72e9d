namespace ZenlaVik
{
    // Document types of the sales administration by their ID in tblDocs_Types (templates: Welcome's step 4.2.6).
    public static class SDBil
    {
        public static class DocType
        {
            public const int Offer = 10, Order = 15, ServiceOrder = 20, Delivery = 25, Invoice = 30, CreditAdvice = 35, CashSale = 45;
            public const int OrderTemplate = 85, ServiceOrderTemplate = 86, InvoiceTemplate = 87;
        }
    }
}
