namespace ZenlaVik
{
    // Payments of the cash sale.
    public static class Payment
    {
        // How a cash sale is paid (the TypeOfBooking of tblVouchers: 0 cash, 1 debit card, 2 credit card, else other).
        public enum PaymentType
        {
            Cash = 0, Bankomat = 1, CreditCard = 2, Rest = 3
        }
    }
}
