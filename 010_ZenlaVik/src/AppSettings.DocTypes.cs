namespace ZenlaVik
{
    public partial class AppSettings
    {
        // Document types by their ID in tblDocs_Types (the data behind the document code's checks).
        public enum enuDocType
        {
            None = 0, Quotation = 10, Order = 15, ServiceOrder = 20, ProductionOrder = 21, ProductionReady = 22, DeliveryNote = 25,
            Invoice = 30, CreditNote = 35, InternalService = 40, CashSale = 45,
            PriceRequest = 52, PurchaseOrder = 50, GoodsReceipt = 57, PurchaseInvoice = 59
        }

        // The individual hook after a form has opened, without pumping the message queue.
        public void IndivAfterOpen(System.Windows.Forms.Control ctlX)
        {
            IndivAfterOpen(ctlX, false);
        }

        // Licence name of the Outlook module as DemoLicenceHandler knows it.
        public string OutlookModulName
        {
            get { return "MSOutlook"; }
        }
    }
}
