/*
 * Nests a private static holder in frmVouchers whose only member is an enum of report field IDs.
 * The explicit number on each member is the value that counts, not its name.
 */
namespace ZenlaVik
{
    public partial class frmVouchers
    {
        // Field IDs of the voucher and cash book report templates (the IDs the template fields carry).
        private static class StandardTemplates
        {
            /// <summary>
            /// The values are not contiguous. Creation date and the period bounds sit at 100 and
            /// 150–153, the grand totals at 200–205, and the cash book and deduction fields from
            /// 506 upward. A member given a new number no longer matches a template field that
            /// carries the old one.
            /// </summary>
            public enum sdReportsFieldNumbers
            {
                gintRepCreatDate = 100, gintRepDatVonMonth = 150, gintRepDatBisMonth = 151, gintRepDatVonYear = 152, gintRepDatBisYear = 153, 
                gintRepCashBookDateOfClose = 506, gintRepStartBestand = 507, gintRepCompleteNetSum = 200, gintRepCompleteVatSum = 202, gintRepCompleteGrossSum = 204, 
                gintRepPaymentSum = 205, gintRepDeductionDiscount = 512, gintRepDeductionGeneral = 513, gintRepDeductionRetention = 514, 
                /// <summary>
                /// Each cash book VAT rate has a block of four IDs: rate, VAT value, net and gross.
                /// Rate 1 takes 518–521 and rate 4 takes 530–533.
                /// </summary>
                gintRepCashBookNewDateOfClose = 515, gintRepCashBookNewValueManual = 516, gintRepCashBookNewDifferenceReal = 517, gintRepCashBookVat1 = 518, 
                gintRepCashBookVat1Value = 519, gintRepCashBookVat1NetValue = 520, gintRepCashBookVat1GrossValue = 521, gintRepCashBookVat2 = 522, 
                gintRepCashBookVat2Value = 523, gintRepCashBookVat2NetValue = 524, gintRepCashBookVat2GrossValue = 525, gintRepCashBookVat3 = 526, 
                gintRepCashBookVat3Value = 527, gintRepCashBookVat3NetValue = 528, gintRepCashBookVat3GrossValue = 529, gintRepCashBookVat4 = 530, 
                /// <summary>
                /// The sums per payment kind come in net/gross pairs from 534 to 541: cash,
                /// Bankomat, credit card and other.
                /// </summary>
                gintRepCashBookVat4Value = 531, gintRepCashBookVat4NetValue = 532, gintRepCashBookVat4GrossValue = 533, gintRepSumBarNetAmount = 534, 
                gintRepSumBarGrossAmount = 535, gintRepSumBankomatNetAmount = 536, gintRepSumBankomatGrossAmount = 537, gintRepSumCreditCardNetAmount = 538, 
                gintRepSumCreditCardGrossAmount = 539, gintRepSumOtherNetAmount = 540, gintRepSumOtherGrossAmount = 541
            }
        }
    }
}
