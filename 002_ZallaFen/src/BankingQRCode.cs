/*
 * Builds the text payload of a SEPA credit transfer QR code, the EPC format marked by "BCD" and
 * "SCT". The properties collect recipient, IBAN, BIC, amount and remittance data. GetResult joins
 * them line by line with Environment.NewLine. The version line depends on whether a BIC is set,
 * and the IBAN is stripped of separators before output. GetResult only reads the fields, so it can
 * be called any number of times.
 */
using System;

namespace ZallaFen
{
    public class BankingQRCode
    {
        public BankingQRCode()
        {
        }

        public BankingQRCode(string recipient, string iban, double amount)
        {
            this.sRecipient = recipient;
            this.sIBAN = iban;
            // The double amount is converted with DataHandler.CDecimal before it is stored as a
            // decimal.
            this.dAmount = DataHandler.CDecimal(amount);
        }

        public BankingQRCode(string recipient, string iban, double amount, string paymenttext)
        {
            this.sRecipient = recipient;
            this.sIBAN = iban;
            this.dAmount = DataHandler.CDecimal(amount);
            this.sPaymentText = paymenttext;
        }

        /// <summary>
        /// An empty or null BIC gives version "002", any other BIC "001"; GetResult writes this on
        /// the second line.
        /// </summary>
        private string Version
        {
            get
            {
                string retval = "";
                if (string.IsNullOrEmpty(this.sBIC))
                {
                    retval = "002";
                }
                else
                {
                    retval = "001";
                }
                return retval;
            }
        }

        private decimal dAmount = 0;

        private int iCoding = 1;

        private string sFunction = "SCT";

        private string sBIC = "";

        private string sRecipient = "";

        private string sIBAN = "";

        private string sCurrency = "EUR";

        private string sCode = "";

        private string sPaymentReference = "";

        private string sPaymentText = "";

        private string sDisplayMessage = "";

        public string BIC
        {
            get
            {
                return this.sBIC;
            }
            set
            {
                this.sBIC = value;
            }
        }

        public string Recipient
        {
            get
            {
                return this.sRecipient;
            }
            set
            {
                this.sRecipient = value;
            }
        }

        public string IBAN
        {
            get
            {
                return this.sIBAN;
            }
            set
            {
                this.sIBAN = value;
            }
        }

        public decimal Amount
        {
            get
            {
                return this.dAmount;
            }
            set
            {
                this.dAmount = value;
            }
        }

        public string Code
        {
            get
            {
                return this.sCode;
            }
            set
            {
                this.sCode = value;
            }
        }

        public string PaymentReference
        {
            get
            {
                return this.sPaymentReference;
            }
            set
            {
                this.sPaymentReference = value;
            }
        }

        public string PaymentText
        {
            get
            {
                return this.sPaymentText;
            }
            set
            {
                this.sPaymentText = value;
            }
        }

        public string DisplayMessage
        {
            get
            {
                return this.sDisplayMessage;
            }
            set
            {
                this.sDisplayMessage = value;
            }
        }

        public string GetResult()
        {
            // Fixed header lines: service tag BCD, then the version, the coding taken from iCoding
            // (1), and the SCT identification.
            string retval = "BCD" + Environment.NewLine + this.Version + Environment.NewLine;
            retval = retval + this.iCoding.ToString() + Environment.NewLine + "SCT" + Environment.NewLine;
            // With either version the BIC is cut to 11 characters. In the
            // "002" case the BIC is empty anyway, so that line comes out blank.
            if (this.Version == "001")
            {
                retval = retval + StringUtilities.Truncate(this.sBIC, 11);
            }
            else
            {
                retval = retval + StringUtilities.Truncate(this.sBIC, 11);
            }
            retval = retval + Environment.NewLine + StringUtilities.Truncate(this.sRecipient, 70) + Environment.NewLine;
            retval = retval + this.CorrectIBAN(this.sIBAN) + Environment.NewLine;
            // Currency and amount are joined with no space. decimal.ToString() follows the current
            // culture, so a German "1234,50" becomes "EUR1234.50" once the comma is replaced.
            retval = retval + this.sCurrency + this.dAmount.ToString().Replace(",", ".") + Environment.NewLine;
            retval = retval + this.sCode + Environment.NewLine;
            // Reference and text exclude each other. With a reference, it fills its line and the
            // text line stays empty. Without one, the reference line is empty and PaymentText,
            // limited to 140, follows.
            if (!string.IsNullOrEmpty(this.sPaymentReference))
            {
                retval = retval + StringUtilities.Truncate(this.sPaymentReference, 35) + Environment.NewLine + Environment.NewLine;
            }
            else
            {
                retval = retval + Environment.NewLine + StringUtilities.Truncate(this.sPaymentText, 140) + Environment.NewLine;
            }
            // The display message ends the payload with no trailing newline.
            retval = retval + this.sDisplayMessage;
            return retval;
        }

        /// <summary>
        /// Removes hyphens, spaces, dots, underscores and both kinds of slash, e.g. "AT12
        /// 3456-7890" becomes "AT1234567890". The argument must not be null.
        /// </summary>
        private string CorrectIBAN(string iban)
        {
            string retval = iban.Replace("-", "").Replace(" ", "").Replace(".", "").Replace("_", "").Replace("/", "").Replace("\\", "");
            return retval;
        }
    }
}
