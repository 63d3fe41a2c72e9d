/*
 * Builds IBANs from bank and account numbers for four country codes and checks any IBAN, both
 * through the mod-97 remainder that Mod97 computes.
 */
using System;
using System.Linq;

namespace ZallaFen
{
    // IBAN check digits and check (ISO 13616, mod 97).
    public static class IBAN
    {
        // "" when the country has no known account layout or the numbers do not fit it.
        public static string GenerateIBAN(string countryCode, string bankNr, string accountNr)
        {
            countryCode = (countryCode ?? "").Trim().ToUpperInvariant();
            bankNr = (bankNr ?? "").Replace(" ", "");
            accountNr = (accountNr ?? "").Replace(" ", "");
            int bankLen, accLen;
            switch (countryCode)
            {
                case "AT": bankLen = 5; accLen = 11; break;
                case "DE": bankLen = 8; accLen = 10; break;
                case "CH": case "LI": bankLen = 5; accLen = 12; break;
                default: return "";
            }
            if (bankNr.Length > bankLen || accountNr.Length > accLen || !(bankNr + accountNr).All(char.IsLetterOrDigit))
                return "";
            // Each part is left-padded with zeros to its fixed width, e.g. DE bank 37040044 and
            // account 532013000 give 370400440532013000.
            string bban = bankNr.PadLeft(bankLen, '0') + accountNr.PadLeft(accLen, '0');
            // The country code and "00" go after the BBAN; for the DE example Mod97 gives 9, so
            // the check is 98 - 9 = 89.
            int check = 98 - Mod97(bban + countryCode + "00");
            return countryCode + check.ToString("00") + bban;
        }

        public static bool IsIBAN(string iban)
        {
            string s = (iban ?? "").Replace(" ", "").ToUpperInvariant();
            // The value must have two letters, two digits, only letters and digits, and 15 to 34
            // characters; anything else fails before any remainder is computed.
            if (s.Length < 15 || s.Length > 34 || !s.All(char.IsLetterOrDigit) || !char.IsLetter(s[0]) || !char.IsLetter(s[1]) || !char.IsDigit(s[2]) || !char.IsDigit(s[3]))
                return false;
            return Mod97(s.Substring(4) + s.Substring(0, 4)) == 1;
        }

        private static int Mod97(string s)
        {
            int r = 0;
            foreach (char c in s)
                foreach (char d in char.IsLetter(c) ? (c - 'A' + 10).ToString() : c.ToString())
                    r = (r * 10 + (d - '0')) % 97;
            return r;
        }
    }
}
