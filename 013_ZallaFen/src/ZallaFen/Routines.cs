/*
 * Static helper routines for a Windows Forms application: adding the assembly version to a form
 * caption, path and file-name handling, looking up command-line values, price arithmetic, week and
 * month helpers, rounding, and small string utilities. The price methods build on each other.
 * CalcLinePrice calls CalcNetPrice, which adds the amount from CalcRebat, and many monetary
 * results go through RoundCommercial with two decimals. The class keeps no state, so its methods
 * can be called in any order. Many methods catch every exception and return a fallback such as 0,
 * "", "?", false, DateTime.MinValue or their input.
 */
using System;
using System.Data.Odbc;
using System.Data.OleDb;

using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;

namespace ZallaFen
{
    public class Routines
    {
        #region AddVersion
        public static void AddReleaseToFormText(System.Windows.Forms.Form frmX)
        {
            try
            {
                Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                frmX.Text = frmX.Text + " " + version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Revision.ToString();
            }
            catch { }
        }
        #endregion

        #region AddSlashToPath
        /// <summary>
        /// An empty Path is returned unchanged rather than turned into "\", and a path already
        /// ending in a backslash gets no second one. Path must not be null, because Length is read
        /// before any check.
        /// </summary>
        public static string AddSlashToPath(string Path)
        {
            // Wenn leer oder mit "\" endet, nichts beizufügen
            if ((Path.Length == 0) || Path.EndsWith("\\"))
                return Path;
            // Backslash am Ende beifügen
            return Path + "\\";
        }
        #endregion

        #region AppBaseName + AppUrl
        public static string AppBaseName()
        {
            string AppBase = System.Reflection.Assembly.GetExecutingAssembly().FullName.ToString();
            // FullName has the form "Name, Version=..., Culture=..., PublicKeyToken=...", so the
            // text before the first comma is the simple assembly name.
            AppBase = AppBase.Substring(0, AppBase.IndexOf(","));
            return AppBase;
        }

        public static string AppUrl
        {
            get
            {
                // The directory is taken from CodeBase, which is a URI-style location, so the
                // result keeps the URI form rather than being a plain local directory path.
                return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.ToString());
            }
        }
        #endregion

        #region ArticleCalcPurchasePrice

        public static double ArticleCalcPurchasePrice(double listPrice, float purchaseRebat, double purchasePrice) {
            // A rebate of exactly zero returns the stored purchasePrice. Any other rebate ignores
            // purchasePrice and derives the price from listPrice through CalcNetPrice.
            if (purchaseRebat == 0) {
                return purchasePrice;
            }
            return CalcNetPrice(listPrice, purchaseRebat);
        }

        #endregion

        #region ArticleCalcSalesPrice
        public static double ArticleCalcSalesPrice(double listPrice, double purchasePrice, double salesPriceFixed, int priceFormula, float salesPriceMulti1,
                            float salesPriceMulti2, float defaultMulti1, float defaultMulti2)
        {
            // Matches the integer against the Defines.PriceFormula values. The multiplying cases
            // round to two decimals, while FromListPrice and FromArticelView return their value
            // unrounded. Example: purchasePrice 12.345 with defaultMulti1 1.5 gives 18.5175, which
            // RoundCommercial turns into 18.52.
            switch (priceFormula)
            {

                case (int)Defines.PriceFormula.FromPurchasePriceMultiFromDefault1:
                    return Routines.RoundCommercial(DataHandler.CDouble(purchasePrice) * defaultMulti1, 2);

                case (int)Defines.PriceFormula.FromPurchasePriceMultiFromArtikel1:
                    return Routines.RoundCommercial(DataHandler.CDouble(purchasePrice) * DataHandler.CFloat(salesPriceMulti1), 2);

                case (int)Defines.PriceFormula.FromPurchasePriceMultiFromArtikel2:
                    return Routines.RoundCommercial(DataHandler.CDouble(purchasePrice) * DataHandler.CFloat(salesPriceMulti2), 2);

                case (int)Defines.PriceFormula.FromListPrice:
                    return DataHandler.CDouble(listPrice);

                case (int)Defines.PriceFormula.FromListPriceMultiFromDefault1:
                    return Routines.RoundCommercial(DataHandler.CDouble(listPrice) * defaultMulti1, 2);

                case (int)Defines.PriceFormula.FromListPriceMultiFromArtikel1:
                    return Routines.RoundCommercial(DataHandler.CDouble(listPrice) * DataHandler.CFloat(salesPriceMulti1), 2);

                case (int)Defines.PriceFormula.FromListPriceMultiFromArtikel2:
                    return Routines.RoundCommercial(DataHandler.CDouble(listPrice) * DataHandler.CFloat(salesPriceMulti2), 2);

                case (int)Defines.PriceFormula.FromArticelView:
                    return DataHandler.CDouble(salesPriceFixed);

                case (int)Defines.PriceFormula.FromPurchasePriceMultiFromDefault2:
                    return Routines.RoundCommercial(DataHandler.CDouble(purchasePrice) * defaultMulti2, 2);

                case (int)Defines.PriceFormula.FromListPriceMultiFromDefault2:
                    return Routines.RoundCommercial(DataHandler.CDouble(listPrice) * defaultMulti2, 2);

            }
            // A priceFormula that matches no case yields a price of 0, which a caller cannot tell
            // apart from a real zero price.
            return 0;
        }
        #endregion

        #region Ini-File separation
        public static string ValueFromArgs(string[] args, string paramName) {
            string initFileName = "";
            if (args.Length == 0) {
                return initFileName;
            }
            for (int paramCounter = 0; paramCounter < args.Length; paramCounter++) {
                // The name match ignores case and needs "name=" at the start of the argument. The
                // first matching argument wins because of the break. Example: paramName "INI" with
                // argument "ini= C:\x.ini " returns "C:\x.ini" after the trim. If nothing matches,
                // the result is "".
                if (args[paramCounter].ToLower().StartsWith(paramName.ToLower() + "=")) {
                    int pos = args[paramCounter].IndexOf("=");
                    // This is only false when paramName is empty and the argument starts with "=".
                    // In that case the result stays "".
                    if (pos > 0) {
                        initFileName = args[paramCounter].Substring(pos + 1).Trim();
                    }
                    break;
                }
            }
            return initFileName;
        }
        #endregion

        #region CalcAPrice, CalcNetPrice, CalcMultiplierPrice, CalcRebat, CalcBasePrice, CalcDiskount and Co..

        public static double CalcLinePrice(float Quantity, double GrossPrice, float PlusMinusPercent, UInt32 PriceUnit)
        {
            double UnitPrice = CalcNetPrice(GrossPrice, PlusMinusPercent);
            // A PriceUnit of 0 is treated as 1, so the division yields a per-piece price instead
            // of infinity. Example: a net unit price of 25.00, Quantity 3 and PriceUnit 100 give
            // 0.75.
            if (PriceUnit == 0)
                PriceUnit = 1;

            return Routines.RoundCommercial(Quantity * UnitPrice / PriceUnit, 2);
        }

        public static double CalcNetPrice(double GrossPrice, float rebat)
        {
            // The sign of the added amount depends on DataHandler.NegateValue inside CalcRebat.
            // The sum itself is not rounded again.
            return GrossPrice + Routines.CalcRebat(GrossPrice, rebat);
        }


        public static double CalcPrice(double GrossPrice, float PlusMinusPercent)
        {
            // Unlike CalcNetPrice, the percentage is used exactly as given, so a negative value
            // lowers the price. Example: 200 with -5 adds -10, giving 190.
            return GrossPrice + Routines.CalcDiscountSupplement(GrossPrice, PlusMinusPercent);
        }

        public static double CalcRebat(double GrossPrice, float rebat)
        {
            float absoluteRebat = DataHandler.NegateValue(rebat);
            // The amount is the gross price times the adjusted percentage divided by 100, rounded
            // to two decimals by RoundCommercial.
            double netPrice = GrossPrice * (double)absoluteRebat / 100;
            return Routines.RoundCommercial(netPrice, 2);
        }

        // 26,67 % verrechnen, Zielbasispreiss ist 100
        public static double CalcBasePrice(double grossPrice, float rebat)
        {
            float absoluteRebat = DataHandler.NegateValue(rebat);
            // Reverses a percentage reduction. If the adjusted value is 26.67, a gross price of
            // 73.33 gives 100 * 73.33 / 73.33 = 100. An adjusted value of 100 divides by zero and
            // produces infinity, which RoundCommercial passes through.
            double basePrice = 100 * grossPrice / (100 - absoluteRebat);
            return Routines.RoundCommercial(basePrice, 2);
        }

        public static double CalcDiscountSupplement(double netPrice, float PlusMinusPercent)
        {
            // Returns only the amount, not the new price. Example: 80 at 12.5 percent gives 10.
            return Routines.RoundCommercial(netPrice * (double)PlusMinusPercent / 100, 2);
        }

        /// <summary>
        /// Preise von Firmenwährung auf fremde Währung umrechnen
        /// </summary>
        /// <param name="val">Preis in Firmenwährung</param>
        /// <param name="divisor">Dividend für Umrechnung soll von Company vorhanden sein</param>
        /// <returns>Zahl(Preis) aufgerundet auf 2 Stellen</returns>
        public static double ConvertCurrency(double val, Single divisor)
        {
            // A zero divisor is replaced by 1, so the value is only rounded. Example: 10 with
            // divisor 3 gives 3.33.
            if (divisor == 0)
                divisor = 1;
            return Routines.RoundCommercial(val / divisor, 2);
        }
        #endregion
        #region Week and DayOfWeek
        public static int Week(DateTime dt)
        {
            try
            {
                // The week rule and the first day of the week come from the current culture, so
                // the same date can give different week numbers on machines with different
                // settings. Any exception yields 0.
                CultureInfo ci = CultureInfo.CurrentCulture;
                Calendar myCal = ci.Calendar;
                return myCal.GetWeekOfYear(dt,
                         ci.DateTimeFormat.CalendarWeekRule,
                         ci.DateTimeFormat.FirstDayOfWeek);

            }
            catch { return 0; }
        }

        public static DateTime FirstDayOfWeek(int year, int week)
        {
            try
            {
                // Follows the ISO 8601 convention that January 4 always lies in week 1. The code
                // steps back to that week's Monday and then adds whole weeks, without consulting
                // the culture that Week uses. Example: if January 4 is a Thursday (d1 = 4), d2 is
                // January 1, and week 3 starts on January 15.
                DateTime d = new DateTime(year, 1, 4);

                int d1 = DayOfWeek(d);
                DateTime d2 = d.AddDays(1 - d1);

                return d2.AddDays((week - 1) * 7);
            }
            catch
            {
                // An invalid year, or a result outside the DateTime range, ends up here.
                return DateTime.MinValue;
            }
        }

        public static int DayOfWeek(DateTime date)
        {
            try
            {
                // .NET numbers the days Sunday = 0 to Saturday = 6. Adding 6 modulo 7 plus 1 maps
                // Monday to 1 and Sunday to 7. Examples: Sunday gives (0 + 6) % 7 + 1 = 7, and
                // Monday gives (1 + 6) % 7 + 1 = 1.
                return ((int)date.DayOfWeek + 6) % 7 + 1;
            }
            catch { return 0; }
        }
        #endregion

        #region RoundCommercial

        public static double RoundCommercial(double Value, ushort Decimals)
        {
            try
            {
                // Rounds half away from zero by rounding the absolute value and then restoring the
                // sign. Example: -2.5 with 0 decimals becomes 2.5 + 0.5 = 3, floor 3, result -3. A
                // zero input has sign 0 and stays 0. The scaled value is a binary double, so a
                // decimal input that is not exactly representable may land just below the .5
                // boundary.
                int sign = Math.Sign(Value);
                Value = Math.Abs(Value);
                double diff = Math.Pow(10, Decimals);
                // rount to Decimals decimals
                Value *= diff;
                Value += 0.5;
                double res = (sign * Math.Floor(Value)) / diff;
                return res;
            }
            catch
            {
                return Value;
            }
        }
        /// <summary>
        /// Runden auf ganze oder halbe Zahlen
        /// </summary>
        /// <param name="val"></param>
        /// <param name="decimals">Integer</param>
        /// <returns></returns>
        public static double RoundFullHalf(double val, ushort decimals)
        {
            double retVal = val;

            try
            {
                double step;
                // The step is 1 for decimals 0, 0.5 for decimals 1, and 0.05 for any other count.
                switch (decimals)
                {
                    case (0):
                        step = 1;
                        break;
                    case (1):
                        step = 0.5;
                        break;
                    default:
                        step = 0.05;
                        break;
                }
                // Rounds up to the next multiple of step. Subtracting 0.001 keeps an exact
                // multiple unchanged. Example with step 0.5: 2.3 gives floor(2.299 / 0.5) = 4 and
                // then 0.5 * 5 = 2.5. An input of 2.5 gives floor(4.998) = 4 and also returns 2.5.
                double i = Convert.ToDouble(Math.Floor((val - 0.001) / step));
                retVal = step * (1 + i);
            }
            catch { }

            return retVal;
        }

        #endregion

        #region Convert Values
        public static object CNum(object vVal)
        {
            // ----- useful/fast Val implementation -----
            // There's no reason to write my own Val() function, since
            // CDbl() will ignor trailing spaces, and throws for anything
            // that isn't convertable.
            try
            {
                // On success this returns a boxed double. The fallback below is a boxed int 0, so
                // the runtime type of the result differs between the two paths.
                return Convert.ToDouble(vVal);
            }
            catch
            {
                return 0;
            }
        }
        #endregion

        #region FileDelete
        public static bool FileDelete(string path)
        {
            try
            {
                // FileInfo.Delete does not throw for a file that does not exist, so true does not
                // prove that a file was present. Invalid paths, access errors and locked files
                // return false.
                System.IO.FileInfo fi = new System.IO.FileInfo(path);
                fi.Delete();
                return true;
            }
            catch
            {
                return false;
            }

        }
        #endregion

        #region FileExtension
        public static string FileExtension(string path)
        {
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(path);
                // Returns the last extension without its dot. Example: "report.tar.gz" gives "gz",
                // and a name without an extension gives "".
                if (fi.Extension.StartsWith("."))
                    return fi.Extension.Substring(1);
                else
                    return fi.Extension;
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region FileName
        public static string FileName(string path)
        {
            string filename = "";
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(path);
                // Replace removes every occurrence of ".ext", not only the trailing one. Example:
                // "a.txt.txt" becomes "a".
                filename = fi.Name.Replace("." + FileExtension(path), "");
                return filename;
            }
            catch
            {
                return "";
            }
        }
        #endregion

        public static bool IsOlderVersion(Version version1, Version version2)
        {
            // Returns true only when version1 is strictly lower, comparing Major, Minor, Build and
            // Revision in turn. Equal versions give false. Unset Build or Revision components are
            // -1 in System.Version, so 1.2 counts as older than 1.2.0.
            bool retVal = false;
            // Major
            if (version1.Major < version2.Major)
            {
                retVal = true;
            }
            else if (version1.Major == version2.Major)
            {
                // Minor
                if (version1.Minor < version2.Minor)
                {
                    retVal = true;
                }
                else if (version1.Minor == version2.Minor)
                {
                    // Build
                    if (version1.Build < version2.Build)
                    {
                        retVal = true;
                    }
                    else if (version1.Build == version2.Build)
                    {
                        // Revision
                        if (version1.Revision < version2.Revision)
                        {
                            retVal = true;
                        }
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Gibt dem Monat entsprechend in einem Array den Monatsnamen zurück
        /// </summary>
        /// <param name="i">Monat in Zahlen</param>
        /// <returns></returns>
        public static string Monthname(int i)
        {
            try
            {
                string[] months = {"Januar", "Februar", "März", "April", "Mai", "Juni",
                                "Juli", "August", "September", "Oktober", "November",
                                "Dezember"};
                // Month 1 maps to index 0. Any value outside 1 to 12 throws an index exception,
                // which is turned into "?".
                return months[i - 1];
            }
            catch
            {
                return "?";
            }
        }
        /// <summary>
        /// Gibt dem Monat entsprechend in einem Array die erste 3 Buchstaben 
        /// des Monatsnamens zurück
        /// </summary>
        /// <param name="i">Monat in Zahlen</param>
        /// <returns></returns>
        public static string ShortMonthname(int i)
        {
            try
            {
                string[] months = {"Jan", "Feb", "Mar", "Apr", "Mai", "Jun",
                                "Jul", "Aug", "Sep", "Okt", "Nov",
                                "Dez"};
                // Uses the same 1-based indexing and "?" fallback as Monthname.
                return months[i - 1];
            }
            catch
            {
                return "?";
            }
        }

        #region StringFill
        public static string StringFill(int Count, char Char, string Init)
        {
            string s = "";
            try
            {
                // Pads Init on the right with Char up to Count characters and never shortens a
                // longer Init. Example: (5, '0', "12") gives "12000". A negative Count or a null
                // Init throws and returns "".
                StringBuilder sb = new StringBuilder(Count);
                sb.Append(Init);
                if (Count > Init.Length)
                    sb.Append(Char, Count - Init.Length);
                s = sb.ToString();
            }
            catch { }
            return s;
        }
        #endregion
        #region RemovePartString
        public static string StringRemovePartString(string org, string delimiterLeft, string delimiterRight)
        {
            string retString = org;
            try
            {
                // Removes everything from the first left delimiter through the first right
                // delimiter found at or after it, both delimiters included. Example: "ab[cd]ef"
                // with "[" and "]" gives "abef". A missing left delimiter makes start -1, so
                // IndexOf throws and org comes back. A missing right delimiter, or identical
                // delimiters, leaves org unchanged.
                var start = org.IndexOf(delimiterLeft);
                var end = org.IndexOf(delimiterRight, start);
                if (end > start)
                {
                    retString = org.Substring(0, start) + org.Substring(end + delimiterRight.Length);
                }
                return retString;
            }
            catch { return org; }
        }
        #endregion

        #region StringTruncate
        public static string StringTruncate(string s, int iChars)
        {
            // s must not be null, and a negative iChars makes Substring throw. Neither case is
            // caught here.
            if (s.Length > iChars)
                return s.Substring(0, iChars);
            return s;
        }
        #endregion

        #region SumOfDigits

        public static int SumOfDigits(string s)
        {
            Int32 liSum = 0;
            try
            {
                for (int i = 0; i < s.Length; i++)
                {
                    Char letter = Convert.ToChar(s.Substring(i, 1));
                    // Each character contributes its code minus '0', so non-digits are not
                    // skipped. For example 'A' adds 17. Example: "1203" gives 6. A null s throws
                    // inside the try and returns 0.
                    liSum += letter - '0';
                }
            }
            catch { }
            return liSum;
        }
        #endregion

    }
}
