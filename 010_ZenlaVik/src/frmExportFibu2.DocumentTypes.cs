namespace ZenlaVik
{
    public partial class frmExportFibu2
    {
        // Voucher doc types (tblDocs_Types IDs) as the export selects them.
        private static class SDDocument
        {
            public enum enuDocumentTypes
            {
                Invoice = 30, CreditAdvice = 35, CashSale = 45, BackShipment = 50, SupplierOrder = 55, SupplierOrderClosing = 59
            }
        }
    }
}
