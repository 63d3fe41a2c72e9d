/*
 * Gives document type numbers enum names so that code can compare against names instead of raw
 * values.
 */
namespace ZenlaVik
{
    // Document type numbers (tblDocs_Types.ID) under the names the screens use.
    public enum DocumentType
    {
        /// <summary>
        /// Several names share one value. AnOffer and Order are both 10, so == cannot tell them
        /// apart and ToString may return either name.
        /// </summary>
        DocUnknown = 0, AnOffer = 10, ServiceOrder = 15, Order = 10, ManufacturingOrder = 20, ManufacturingOrder2 = 21,
        InternalManufacturingOrder = 23, DeliveryNote = 25, Invoice = 30, CreditAdvice = 35, SalesOrders = 45,
        PriceRequest = 50, PurchaseOrder = 55, PurchaseOrderNeedRecalc = 56, DeliveryNoteArticle = 59, InvoiceArticle = 60,
        PurchaseInvoice = 60, RentConfirmation = 20, RentConfirmationRevenue = 15, ServiceConfirmation = 30,
        DeliveryNoteSales = 35, DrawConfirmation = 45, Delivery = 55
    }
}
