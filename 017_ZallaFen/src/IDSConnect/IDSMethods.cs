using System;
using System.Globalization;

namespace ZallaFen.IDSConnect
{
    // class for external usage
    /// <summary>
    /// Helpmethods for IDS-Connect
    /// </summary>
    public static class IDSMethods
    {
        /// <summary>
        /// Returns a date as string
        /// </summary>
        /// <param name="date"></param>
        /// <returns>yyyy-MM-dd</returns>
        public static string GetDate(DateTime date)
        {
            // Custom format specifiers use the current culture's calendar, so a non-Gregorian
            // culture could emit a different year; the parse side always uses the invariant
            // culture.
            return date.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Parses an IDSDate to a DateTime
        /// </summary>
        /// <param name="date">yyyy-MM-dd</param>
        /// <returns>DateTime</returns>
        public static DateTime GetDate(string date)
        {
            // Throws FormatException for anything other than exactly four-digit year, two-digit
            // month and day, e.g. "2024-1-5" fails; ArgumentNullException on null.
            return DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None); ;
        }

        /// <summary>
        /// Returns a Time as string
        /// </summary>
        /// <param name="date"></param>
        /// <returns>HH:mm:ss</returns>
        public static string GetTime(DateTime date)
        {
            // "HH" is the 24-hour clock, so 3 pm becomes "15:00:00"; fractions of a second are
            // dropped.
            return date.ToString("HH:mm:ss");
        }

        /// <summary>
        /// Parses an IDSTime to a DateTime
        /// </summary>
        /// <param name="date">HH:mm:ss</param>
        /// <returns>DateTime</returns>
        public static DateTime GetTime(string date)
        {
            // The returned DateTime carries today's date, since only the time part is given; exact
            // format, so "9:05:00" throws.
            return DateTime.ParseExact(date, "HH:mm:ss", CultureInfo.InvariantCulture,DateTimeStyles.None); ;
        }


        /// <summary>
        /// Returns the Shopcode
        /// </summary>
        /// <param name="action"></param>
        /// <returns>
        /// Warenkorb_Senden -> WKS,
        /// Warenkorb_empfangen -> WKE,
        /// ArtikelDeepLink -> ADL,
        /// HeatingLabel -> HLS,
        /// Schnittstellenversion -> SV,
        /// Logininformationen -> LI,
        /// </returns>
        public static string GetActionCode(IDSAction action)
        {
            // Unmapped actions fall through to an empty code, which is then posted as the action
            // field as-is.
            string txt = "";
            switch (action)
            {
                case IDSAction.Warenkorb_Senden:
                    txt = "WKS";
                    break;
                case IDSAction.Warenkorb_empfangen:
                    txt = "WKE";
                    break;
                case IDSAction.ArtikelDeepLink:
                    txt = "ADL";
                    break;
                case IDSAction.HeatingLabel:
                    txt = "HLS";
                    break;
                case IDSAction.Schnittstellenversion:
                    txt = "SV";
                    break;
                case IDSAction.Logininformationen:
                    txt = "LI";
                    break;
                default:
                    break;
            }
            return txt;
        }
    }
}
