namespace ZenlaVik
{
    public partial class frmVouchersDatas
    {
        // Doc types (tblDocs_Types IDs) of the vouchers.
        private static class DocType
        {
            public enum Merchandise
            {
                Order = 20, Invoice = 30, Fees = 40, CashSale = 45
            }
        }

        // Cash book: outgoing bookings are of doc type 59 (see frmVouchers' filter).
        private enum EnuBookingTypes
        {
            CashBookExpenses = 59
        }

        // Payment types of frmDocsPayment (0 = cash).
        private enum EnuPaymentType
        {
            Cashtype = 0
        }
    }
}
