/*
 * Static helper methods for pricing, file handling, e-mail HTML rewriting and small parsing and
 * export tasks. The price methods build on each other in layers. CalcRebat works out a signed,
 * compounded rebate amount, and CalcNetPrice adds it to a gross price. The CalcLinePrice overloads
 * multiply by quantity and divide by the price unit. CalcPosPrice and CalcPosPriceP choose the
 * base price and add labour and extra costs, and CalcPiecePrice turns a position total back into a
 * piece price. Most money arithmetic goes through DataHandler.CDecimal and back through CDouble.
 * Many methods catch every exception and return a fallback value such as "", false, null or their
 * input. The class keeps no fields, so calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Net.Mail;
using System.Net.Mime;
using System.Data;
using System.Text.RegularExpressions;

namespace ZallaFen
{
    /// <summary>
    /// Has no fields or constructor logic, so every member is called on the type itself and no call
    /// depends on an earlier one.
    /// </summary>
    public class Routines
    {
        public static void AddReleaseToFormText(System.Windows.Forms.Form frmX)
        {
            try
            {
                System.Reflection.Assembly objAss = Assembly.GetExecutingAssembly();
                AssemblyName objName = objAss.GetName();
                Version ver = objName.Version;
                frmX.Text = frmX.Text + " " + ver.Major.ToString() + "." + ver.Minor.ToString() + "." + ver.Build.ToString();
            }
            catch
            {
                // nothing
            }
        }

        /// <summary>
        /// Adds the chosen separator only when the path does not already end with that same
        /// character. An empty string comes back unchanged, with no separator added. Only the
        /// selected slash is checked, so "C:\dir/" with the default backslash becomes "C:\dir/\". A
        /// null path throws on the Length access.
        /// </summary>
        public static string AddSlashToPath(string Path, bool useBackSlash = true)
        {
            string sSlash = useBackSlash ? @"\" : @"/";
            if (Path.Length == 0 || Path.EndsWith(sSlash))
            {
                return Path;
            }
            return Path + sSlash;
        }

        /// <summary>
        /// Returns the path itself when no file exists there. Otherwise it tries name_1.ext,
        /// name_2.ext and so on in the same directory. For example, if report.pdf and report_1.pdf
        /// both exist, the result is report_2.pdf. Each candidate is built from the original base
        /// name, so suffixes never pile up as report_1_2. The loop has no upper bound and ends at
        /// the first free name.
        /// </summary>
        public static string GetUniqueFilePath(string path)
        {
            string directory = System.IO.Path.GetDirectoryName(path);
            string file = System.IO.Path.GetFileNameWithoutExtension(path);
            string ext = System.IO.Path.GetExtension(path);
            // try new file numbers with underscore
            for (int i = 1; ; ++i)
            {
                if (!System.IO.File.Exists(path))
                {
                    return path;
                }
                path = System.IO.Path.Combine(directory, file + "_" + i + ext);
            }
        }

        public static string GetRelativePath(string basePath, string filePath)
        {
            // The Uri constructor needs absolute paths here. A relative path throws
            // UriFormatException to the caller.
            Uri pathUri = new Uri(filePath);
            Uri basePathUri = new Uri(basePath);
            // MakeRelativeUri works relative to the base URI's directory and returns a URI-style
            // path with forward slashes. A base path without a trailing separator therefore counts
            // from its parent folder.
            string relPath = basePathUri.MakeRelativeUri(pathUri).ToString();
            // The result is always given a leading "//" unless it already has one. Callers receive
            // "//sub/file.txt" rather than "sub/file.txt".
            if (!relPath.StartsWith(@"//"))
            {
                relPath = @"//" + relPath;
            }
            return relPath;
        }

        /// <summary>
        /// FullName has the form "Name, Version=..., Culture=..., PublicKeyToken=...", so the text
        /// before the first comma is the simple assembly name.
        /// </summary>
        public static string AppBaseName()
        {
            string assName = System.Reflection.Assembly.GetExecutingAssembly().FullName.ToString();
            return assName.Substring(0, assName.IndexOf(","));
        }

        /// <summary>
        /// CodeBase is a file URI. UriBuilder.Path gives its escaped path, and UnescapeDataString
        /// turns sequences such as %20 back into spaces before the directory part is taken.
        /// </summary>
        public static string GetAssemblyPathByCodeBase()
        {
            UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            string path = Uri.UnescapeDataString(uri.Path);
            return Path.GetDirectoryName(path);
        }

        public static string GetExecutingDirectoryByAssemblyLocation()
        {
            // Location is the file system path of the loaded assembly, so no URI decoding is
            // needed, unlike GetAssemblyPathByCodeBase.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Applies GetDirectoryName directly to the CodeBase URI string, without the UriBuilder and
        /// unescaping steps used in GetAssemblyPathByCodeBase. The result comes from the raw URI
        /// text.
        /// </summary>
        public static string AppUrl
        {
            get
            {
                return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString());
            }
        }

        /// <summary>
        /// Joins two values with the separator only when the first one has text. ("a", "b", ", ")
        /// gives "a, b", and ("", "b", ", ") or (null, "b", ", ") gives "b". A null second value is
        /// converted to "", so ("a", null, ", ") gives "a, ". A conversion failure returns "".
        /// </summary>
        public static string AppendValue(object val1, object val2, string separator)
        {
            try
            {
                if (val1 == null || Convert.ToString(val1) == "")
                {
                    return Convert.ToString(val2);
                }
                else
                {
                    return Convert.ToString(val1) + separator + Convert.ToString(val2);
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// With no purchase rebate, the stored purchase price is returned as is. Otherwise the
        /// purchase price argument is ignored, and the price is worked out from the list price with
        /// that single rebate through CalcNetPrice.
        /// </summary>
        public static double ArticleCalcPurchasePrice(double listPrice, float purchaseRebat, double purchasePrice)
        {
            if (purchaseRebat == 0)
            {
                return purchasePrice;
            }
            return CalcNetPrice(listPrice, purchaseRebat, 0);
        }

        /// <summary>
        /// The formula code chooses the base (purchase, list or fixed price) and the multiplier.
        /// Codes 0 and 4 use defaultMulti1, codes 8 and 9 use defaultMulti2, and codes 1, 2, 5 and
        /// 6 use the article's own multipliers. For example, formula 5 with list price 80 and
        /// salesPriceMulti1 1.25 gives 100.00.
        /// </summary>
        public static double ArticleCalcSalesPrice(double listPrice, double purchasePrice, double salesPriceFixed, int priceFormula
            , float salesPriceMulti1, float salesPriceMulti2, float defaultMulti1, float defaultMulti2)
        {
            // 0 = default
            // 1 = multi 1
            // 2 = multi 2
            switch (priceFormula)
            {
                case 0:
                    return RoundCommercial(DataHandler.CDouble(purchasePrice) * defaultMulti1, 2);
                case 1:
                    return RoundCommercial(DataHandler.CDouble(purchasePrice) * DataHandler.CFloat(salesPriceMulti1), 2);
                case 2:
                    return RoundCommercial(DataHandler.CDouble(purchasePrice) * DataHandler.CFloat(salesPriceMulti2), 2);
                // Codes 3 and 7 return the list price or the fixed price without rounding; only
                // the multiplied results are rounded to two decimals.
                case 3:
                    return DataHandler.CDouble(listPrice);
                case 4:
                    return RoundCommercial(DataHandler.CDouble(listPrice) * defaultMulti1, 2);
                case 5:
                    return RoundCommercial(DataHandler.CDouble(listPrice) * DataHandler.CFloat(salesPriceMulti1), 2);
                case 6:
                    return RoundCommercial(DataHandler.CDouble(listPrice) * DataHandler.CFloat(salesPriceMulti2), 2);
                case 7:
                    return DataHandler.CDouble(salesPriceFixed);
                case 8:
                    return RoundCommercial(DataHandler.CDouble(purchasePrice) * defaultMulti2, 2);
                case 9:
                    return RoundCommercial(DataHandler.CDouble(listPrice) * defaultMulti2, 2);
                // Any code outside 0 to 9 gives a sales price of 0 instead of an error.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Looks for the first argument that starts with paramName followed by "=", ignoring case,
        /// and returns the trimmed text after the first "=". For {"Mode=Export", "FILE= x.csv"} and
        /// "file", the value "x.csv" is passed on. Whether or not an argument matches, the result
        /// goes through StringUtilities.ReplaceDoubleQuotes. A null args array throws.
        /// </summary>
        public static string ValueFromArgs(string[] args, string paramName)
        {
            string ret = "";
            if (args.Length == 0)
            {
                return ret;
            }
            for (int i = 0; i <= args.Length - 1; i++)
            {
                if (args[i].ToLower().StartsWith(paramName.ToLower() + "="))
                {
                    int assignPos = args[i].IndexOf("=");
                    // This only triggers when paramName is empty and the argument itself starts
                    // with "=". The search then stops with an empty value.
                    if (assignPos <= 0)
                    {
                        break;
                    }
                    ret = args[i].Substring(assignPos + 1).Trim();
                    break;
                }
            }
            return StringUtilities.ReplaceDoubleQuotes(ret);
        }

        public static double CalcLinePrice(float Quantity, double GrossPrice)
        {
            // The product is formed in decimal through DataHandler and converted back to double
            // without rounding.
            return DataHandler.CDouble(DataHandler.CDecimal(Quantity) * DataHandler.CDecimal(GrossPrice));
        }

        public static double CalcLinePrice(float Quantity, double GrossPrice, uint PriceUnit)
        {
            // A price unit of 0 is treated as 1. GrossPrice is the price for PriceUnit pieces: 250
            // pieces at 12.00 per 100 give 250 * 12 / 100 = 30.00.
            if (PriceUnit == 0) { PriceUnit = 1; }
            return DataHandler.CDouble(DataHandler.CDecimal(Quantity) * DataHandler.CDecimal(GrossPrice) / PriceUnit);
        }

        /// <summary>
        /// Piece price shown on documents, per PriceUnit pieces as the documents' line price
        /// Quantity * PiecePrice / PriceUnit reads it: 100 m at 220.00 per 100 m give 220.00. When
        /// rebates are shown in the piece price, the rebated total is divided by quantity. Otherwise
        /// both rebates are reversed so the piece price is shown before rebate.
        /// </summary>
        public static double CalcPiecePrice(float Quantity, double PurchasePrice, double ListPrice, double SalesPrice, uint PriceUnit, double Surcharge,
            double SalaryPerHour, double Minutes, double AdditionalCosts, float Rebat, float Rebat2, int CalcType, bool DocsShowRebatInPiecePrice)
        {
            double net = 0;
            double ret = 0;
            // The position total is built with the same flag. When the flag is true, the rebates
            // are already applied to the whole total; when it is false, they are applied to the
            // material price inside CalcLinePrice.
            net = CalcPosPrice(Quantity, PurchasePrice, ListPrice, SalesPrice, PriceUnit, Surcharge, SalaryPerHour, Minutes, AdditionalCosts, Rebat, Rebat2, CalcType, DocsShowRebatInPiecePrice);
            if (DocsShowRebatInPiecePrice)
            {
                // A quantity of 0 counts as 1 and a price unit of 0 counts as 1. For example, a
                // total of 110 for 50 pieces with price unit 100 gives 110 / 50 * 100 = 220.
                ret = net / (Quantity == 0 ? 1 : Quantity) * (PriceUnit == 0 ? 1 : PriceUnit);
            }
            else
            {
                // The five-argument CalcPiecePrice, with price unit 1, divides the per-piece total
                // by both rebate factors. Labour and additional costs inside net are divided by
                // those factors too, and the result is then scaled up to PriceUnit pieces.
                ret = CalcPiecePrice(Quantity, net, Rebat, Rebat2, 1) * (PriceUnit == 0 ? 1 : PriceUnit);
            }
            return ret;
        }

        /// <summary>
        /// Same flow as CalcPiecePrice, except the surcharge is a percentage and the position total
        /// comes from CalcPosPriceP.
        /// </summary>
        public static double CalcPiecePriceP(float Quantity, double PurchasePrice, double ListPrice, double SalesPrice, uint PriceUnit, double SurchargePercent,
            double SalaryPerHour, double Minutes, double AdditionalCosts, float Rebat, float Rebat2, int CalcType, bool DocsShowRebatInPiecePrice)
        {
            double net = 0;
            double ret = 0;
            net = CalcPosPriceP(Quantity, PurchasePrice, ListPrice, SalesPrice, PriceUnit, SurchargePercent, SalaryPerHour, Minutes, AdditionalCosts, Rebat, Rebat2, CalcType, DocsShowRebatInPiecePrice);
            // Per PriceUnit pieces, as CalcPiecePrice above.
            if (DocsShowRebatInPiecePrice)
            {
                ret = net / (Quantity == 0 ? 1 : Quantity) * (PriceUnit == 0 ? 1 : PriceUnit);
            }
            else
            {
                ret = CalcPiecePrice(Quantity, net, Rebat, Rebat2, 1) * (PriceUnit == 0 ? 1 : PriceUnit);
            }
            return ret;
        }

        /// <summary>
        /// Every CalcType other than 0 takes SalesPrice and ignores the surcharge. CalcType 0 takes
        /// the purchase price, or the list price when the purchase price is 0, and adds the
        /// absolute surcharge to it. After that, labour and additional costs are added to the line
        /// total.
        /// </summary>
        public static double CalcPosPrice(float Quantity, double PurchasePrice, double ListPrice, double SalesPrice, uint PriceUnit, double Surcharge,
            double SalaryPerHour, double Minutes, double AdditionalCosts, float Rebat, float Rebat2, int CalcType, bool DocsShowRebatInPiecePrice)
        {
            double net = 0;
            //Purchase = 0, Plain = 1, Sales = 2
            if (CalcType == 0)
            {
                if (PurchasePrice != 0)
                {
                    // The surcharge is added to the price per PriceUnit, so it grows with Quantity
                    // / PriceUnit in the line total.
                    PurchasePrice += Surcharge;
                    if (DocsShowRebatInPiecePrice)
                    {
                        // With the flag set, the line price is taken without rebates. The rebate
                        // is applied at the end to the whole total, including labour and costs.
                        net = CalcLinePrice(Quantity, PurchasePrice, PriceUnit);
                    }
                    else
                    {
                        // Without the flag, both rebates lower only the material price. Labour and
                        // additional costs added below are not rebated.
                        net = CalcLinePrice(Quantity, PurchasePrice, Rebat, Rebat2, PriceUnit);
                    }
                }
                else
                {
                    ListPrice += Surcharge;
                    if (DocsShowRebatInPiecePrice)
                    {
                        net = CalcLinePrice(Quantity, ListPrice, PriceUnit);
                    }
                    else
                    {
                        net = CalcLinePrice(Quantity, ListPrice, Rebat, Rebat2, PriceUnit);
                    }
                }
            }
            else
            {
                if (DocsShowRebatInPiecePrice)
                {
                    net = CalcLinePrice(Quantity, SalesPrice, PriceUnit);
                }
                else
                {
                    net = CalcLinePrice(Quantity, SalesPrice, Rebat, Rebat2, PriceUnit);
                }
            }
            // Labour is SalaryPerHour * Minutes / 60 for the whole position, independent of
            // quantity. Additional costs are per piece and not divided by PriceUnit. For example,
            // 30 per hour for 90 minutes adds 45, and 0.50 extra on 10 pieces adds 5.
            net += SalaryPerHour * Minutes / 60 + AdditionalCosts * Quantity;
            if (DocsShowRebatInPiecePrice)
            {
                // CalcRebat returns a signed amount, so adding it lowers or raises the total,
                // which by now includes labour and costs.
                net += CalcRebat(net, (float)Rebat, (float)Rebat2);
            }
            return net;
        }

        public static double CalcPosPriceP(float Quantity, double PurchasePrice, double ListPrice, double SalesPrice, uint PriceUnit, double SurchargePercent,
            double SalaryPerHour, double Minutes, double AdditionalCosts, float Rebat, float Rebat2, int CalcType, bool DocsShowRebatInPiecePrice)
        {
            double net = 0;
            double temp = 0;
            // Only positive values are turned from percent into a fraction. Zero and negative
            // values are used as the factor's addend unchanged.
            if (SurchargePercent > 0)
            {
                SurchargePercent = SurchargePercent / 100;
            }
            //Purchase = 0, Plain = 1, Sales = 2
            if (CalcType == 0)
            {
                if (PurchasePrice != 0)
                {
                    // For example, a purchase price of 80 with a 25 percent surcharge becomes 80 *
                    // (1 + 0.25) = 100 per price unit before quantity and rebates.
                    temp = PurchasePrice * (1 + SurchargePercent);
                    if (DocsShowRebatInPiecePrice)
                    {
                        net = CalcLinePrice(Quantity, temp, PriceUnit);
                    }
                    else
                    {
                        net = CalcLinePrice(Quantity, temp, Rebat, Rebat2, PriceUnit);
                    }
                }
                else
                {
                    temp = ListPrice * (1 + SurchargePercent);
                    if (DocsShowRebatInPiecePrice)
                    {
                        net = CalcLinePrice(Quantity, temp, PriceUnit);
                    }
                    else
                    {
                        net = CalcLinePrice(Quantity, temp, Rebat, Rebat2, PriceUnit);
                    }
                }
            }
            else
            {
                if (DocsShowRebatInPiecePrice)
                {
                    net = CalcLinePrice(Quantity, SalesPrice, PriceUnit);
                }
                else
                {
                    net = CalcLinePrice(Quantity, SalesPrice, Rebat, Rebat2, PriceUnit);
                }
            }
            net += SalaryPerHour * Minutes / 60 + AdditionalCosts * Quantity;
            if (DocsShowRebatInPiecePrice)
            {
                net += CalcRebat(net, (float)Rebat, (float)Rebat2);
            }
            return net;
        }

        /// <summary>
        /// Works out net * PriceUnit / Quantity, with a quantity of 0 treated as 1. For example, a
        /// net of 30 for 250 pieces with price unit 100 gives 12. A price unit of 0 is not replaced
        /// here and gives 0.
        /// </summary>
        public static double CalcPiecePrice(float Quantity, double NetPrice, uint PriceUnit)
        {
            if (Quantity == 0) { Quantity = 1; }
            return DataHandler.CDouble(DataHandler.CDecimal(NetPrice) * PriceUnit / DataHandler.CDecimal(Quantity));
        }

        public static double CalcLinePrice(float Quantity, double GrossPrice, float PlusMinusPercent, float PlusMinusPercent2, uint PriceUnit)
        {
            // Both rebates are applied to the unit gross price first; only then is it scaled by
            // quantity and price unit, without rounding.
            double net = CalcNetPrice(GrossPrice, PlusMinusPercent, PlusMinusPercent2);
            if (PriceUnit == 0) { PriceUnit = 1; }
            return DataHandler.CDouble(DataHandler.CDecimal(Quantity) * DataHandler.CDecimal(net) / PriceUnit);
        }

        public static double CalcLinePrice(float Quantity, double GrossPrice, float PlusMinusPercent, float PlusMinusPercent2)
        {
            // Same as the overload above, but with no price-unit division, so GrossPrice is taken
            // as a per-piece price.
            double net = CalcNetPrice(GrossPrice, PlusMinusPercent, PlusMinusPercent2);
            return DataHandler.CDouble(DataHandler.CDecimal(Quantity) * DataHandler.CDecimal(net));
        }

        /// <summary>
        /// Unlike the other line-price overloads, this one uses a single rebate, plain double
        /// arithmetic and commercial rounding to two decimals.
        /// </summary>
        public static double CalcLinePrice(float Quantity, double GrossPrice, float PlusMinusPercent, UInt32 PriceUnit)
        {
            double UnitPrice = CalcNetPrice(GrossPrice, PlusMinusPercent);
            if (PriceUnit == 0)
                PriceUnit = 1;

            return Routines.RoundCommercial(Quantity * UnitPrice / PriceUnit, 2);
        }

        /// <summary>
        /// Reverses rebates on a position total. The total is divided by quantity (0 counts as 1),
        /// then by (1 + p / 100) for each value returned by DataHandler.NegateValue, then by
        /// PriceUnit. With factors 0.9 and 0.95, a net of 85.50 for one piece gives 85.50 / 0.9 /
        /// 0.95 = 100.
        /// </summary>
        public static double CalcPiecePrice(float Quantity, double NetPrice, float PlusMinusPercent, float PlusMinusPercent2, uint PriceUnit)
        {
            if (Quantity == 0) { Quantity = 1; }
            float plusMinusPercent = DataHandler.NegateValue(PlusMinusPercent);
            float plusMinusPercent2 = DataHandler.NegateValue(PlusMinusPercent2);

            decimal netDecimal = DataHandler.CDecimal(NetPrice) / DataHandler.CDecimal(Quantity);
            decimal rabattDecimal = Convert.ToDecimal(1) + Convert.ToDecimal(1) * DataHandler.CDecimal(plusMinusPercent) / 100;
            decimal rabatt2Decimal = Convert.ToDecimal(1) + Convert.ToDecimal(1) * DataHandler.CDecimal(plusMinusPercent2) / 100;
            // A value of -100 would make its factor zero, so 0 is returned before any division
            // takes place.
            if (plusMinusPercent == -100 || plusMinusPercent2 == -100)
            {
                return DataHandler.CDouble(0);
            }
            else
            {
                // PriceUnit is not guarded here, and 0 would make the decimal division throw.
                // Callers in this class pass 1.
                return DataHandler.CDouble(netDecimal / rabattDecimal / rabatt2Decimal / PriceUnit);
            }
        }

        public static double CalcNetPrice(double GrossPrice, float rebat, float rebat2)
        {
            // CalcRebat returns a signed amount, so a gross price of 100 with a rebate amount of
            // -14.50 gives a net price of 85.50.
            return GrossPrice + CalcRebat(GrossPrice, rebat, rebat2);
        }

        public static double CalcNetPrice(double GrossPrice, float rebat)
        {
            return GrossPrice + CalcRebat(GrossPrice, rebat, 0);
        }

        public static double CalcPrice(double GrossPrice, float PlusMinusPercent, float PlusMinusPercent2)
        {
            // Uses CalcDiscountSupplement, which takes the percentages as given and does not pass
            // them through NegateValue. A positive percentage raises the price: 100 with +10 gives
            // 110.
            return GrossPrice + CalcDiscountSupplement(GrossPrice, PlusMinusPercent, PlusMinusPercent2);
        }

        public static double CalcPrice(double GrossPrice, float PlusMinusPercent)
        {
            return GrossPrice + CalcDiscountSupplement(GrossPrice, PlusMinusPercent, 0);
        }

        /// <summary>
        /// Mode 0 prefers the purchase price and falls back to the piece price when the purchase
        /// price is 0; mode 1 does the reverse. The chosen price times quantity divided by
        /// PriceUnit is returned, so 10 pieces at 4.50 with price unit 1 give 45. Any other mode
        /// returns 0.
        /// </summary>
        public static double CalcTempPosPrice(int CalcNetPlusSurcharge, double PurchasePrice, double PiecePrice, double PriceUnit, double Quantity)
        {
            double TempPosPrice = 0;
            switch (CalcNetPlusSurcharge)
            {
                case 0:
                    if (PurchasePrice == 0)
                    {
                        TempPosPrice = DataHandler.CDouble(DataHandler.CDecimal(Quantity) * DataHandler.CDecimal(PiecePrice) / DataHandler.CDecimal(PriceUnit)); //articlePlusSurcharge
                    }
                    else
                    {
                        TempPosPrice = DataHandler.CDouble(DataHandler.CDecimal(Quantity) * DataHandler.CDecimal(PurchasePrice) / DataHandler.CDecimal(PriceUnit)); //purchase.ArticlePrice
                    }
                    break;
                case 1:
                    if (PiecePrice == 0)
                    {
                        TempPosPrice = DataHandler.CDouble(DataHandler.CDecimal(Quantity) * DataHandler.CDecimal(PurchasePrice) / DataHandler.CDecimal(PriceUnit)); //purchase.ArticlePrice
                    }
                    else
                    {
                        TempPosPrice = DataHandler.CDouble(DataHandler.CDecimal(Quantity) * DataHandler.CDecimal(PiecePrice) / DataHandler.CDecimal(PriceUnit)); //articlePlusSurcharge
                    }
                    break;
            }
            return TempPosPrice;
        }

        /// <summary>
        /// A zero gross price returns 0 straight away. Both percentages first go through
        /// DataHandler.NegateValue, and the results are used as signed percentages. The second one
        /// compounds on the already-adjusted price. With adjusted values -10 and -5, the gross 100
        /// yields -10 and then 90 * -5 / 100 = -4.50, so the method returns -14.50.
        /// </summary>
        public static double CalcRebat(double GrossPrice, float rebat, float rebat2)
        {
            if (GrossPrice == 0) { return 0; }
            float rebat1A = DataHandler.NegateValue(rebat);
            float rebat2A = DataHandler.NegateValue(rebat2);
            double retvalue = DataHandler.CDouble(DataHandler.CDecimal(GrossPrice) * DataHandler.CDecimal(rebat1A) / 100);
            // Only the second value is checked, because a zero first value already gives a first
            // amount of 0 through the multiplication.
            if (rebat2A == 0)
            {
                return retvalue;
            }
            else
            {
                double retvalue2 = DataHandler.CDouble(DataHandler.CDecimal(GrossPrice + retvalue) * DataHandler.CDecimal(rebat2A) / 100);
                return retvalue + retvalue2;
            }
        }

        public static double CalcRebat(double GrossPrice, float rebat)
        {
            return CalcRebat(GrossPrice, rebat, 0);
        }

        /// <summary>
        /// The ratio is rounded to three places before scaling, and the percentage is rounded to
        /// one place. Net 33.33 with VAT 6.33 gives 0.18992, then 0.190, then 19.0. A zero net
        /// price returns 0 instead of dividing.
        /// </summary>
        public static double CalcVatPercent(double NetPrice, double VatAmount)
        {
            if (NetPrice == 0)
            {
                return 0;
            }
            else
            {
                return Math.Round(Math.Round(VatAmount / NetPrice, 3) * 100, 1);
            }
        }

        /// <summary>
        /// Works back from a price to the price before one or two percentages: price * 100 / (100 -
        /// p), with p taken from DataHandler.NegateValue. With p = 10, a price of 90 gives 100. The
        /// second step is applied to the first result in the same way, and a p of 100 makes the
        /// decimal divisor zero.
        /// </summary>
        public static double CalcBasePrice(double grossPrice, float rebat, float rebat2)
        {
            if (grossPrice == 0)
            {
                return 0;
            }
            float rebat1A = DataHandler.NegateValue(rebat);
            float rebat2A = DataHandler.NegateValue(rebat2);
            double ret1 = DataHandler.CDouble(100 * DataHandler.CDecimal(grossPrice) / (100 - DataHandler.CDecimal(rebat1A)));
            if (rebat2A == 0)
            {
                return ret1;
            }
            double ret2 = DataHandler.CDouble(100 * DataHandler.CDecimal(ret1) / (100 - DataHandler.CDecimal(rebat2A)));
            return ret2;
        }

        public static double CalcBasePrice(double grossPrice, float rebat)
        {
            return CalcBasePrice(grossPrice, rebat, 0);
        }

        /// <summary>
        /// The first amount is netPrice * p1 / 100. When p2 is set, only the second amount, the
        /// first amount * p2 / 100, is returned, not their sum. For 100 with 10 and 50 this gives
        /// 10, then 5, and returns 5.
        /// </summary>
        public static double CalcDiscountSupplement(double netPrice, float PlusMinusPercent, float PlusMinusPercent2)
        {
            double retvalue1 = DataHandler.CDouble(DataHandler.CDecimal(netPrice) * DataHandler.CDecimal(PlusMinusPercent) / 100);
            if (PlusMinusPercent2 == 0)
            {
                return retvalue1;
            }
            else
            {
                double retvalue2 = DataHandler.CDouble(DataHandler.CDecimal(retvalue1) * DataHandler.CDecimal(PlusMinusPercent2) / 100);
                return retvalue2;
            }
        }

        public static double CalcDiscountSupplement(double netPrice, float PlusMinusPercent)
        {
            return CalcDiscountSupplement(netPrice, PlusMinusPercent, 0);
        }

        /// <summary>
        /// Divides by the exchange divisor and rounds commercially to two decimals. A divisor of 0
        /// counts as 1, so the value is only rounded. For example, 100 with divisor 1.1 gives
        /// 90.91.
        /// </summary>
        public static double ConvertCurrency(double val, float divisor)
        {
            if (divisor == 0)
            {
                divisor = 1;
            }
            return RoundCommercial(val / divisor, 2);
        }

        public static double ConvertCurrency(double val, float divisor, int digits)
        {
            if (divisor == 0)
            {
                divisor = 1;
            }
            return RoundCommercial(val / divisor, digits);
        }

        /// <summary>
        /// Rounds half away from zero: the sign is split off, the magnitude gets 0.5 added and is
        /// floored. Example: 2.345 with 2 decimals gives floor(234.5 + 0.5) / 100 = 2.35, and
        /// -2.345 gives -2.35.
        /// </summary>
        // To cents.
        public static double RoundCommercial(double Value)
        {
            return RoundCommercial(Value, 2);
        }

        /// <summary>
        /// Forwards to the int overload so that callers holding a ushort count need no cast.
        /// </summary>
        public static double RoundCommercial(double Value, ushort Decimals)
        {
            return RoundCommercial(Value, (int)Decimals);
        }

        public static double RoundCommercial(double Value, int Decimals)
        {
            try
            {
                // Math.Sign gives 0 for a zero value, so zero comes back as 0 whatever the number
                // of decimals.
                int sign = Math.Sign(Value);
                Value = Math.Abs(Value);

                double factor;

                // A negative number of decimals rounds to tens, hundreds and so on. With -1, the
                // factor is 0.1 and 1234 becomes floor(123.4 + 0.5) / 0.1 = 1230.
                factor = Math.Pow(10, Decimals);
                Value = Value * factor;
                Value = Value + 0.5;
                return ((sign * Math.Floor(Value)) / factor);
            }
            catch
            {
                return Value;
            }
        }

        public static double RoundFullHalf(double val, int decimals)
        {
            // The int is cast to ushort unchecked, so a negative count such as -1 wraps to 65535
            // and falls into the 0.05 step.
            return RoundFullHalf(val, (ushort)decimals);
        }

        /// <summary>
        /// Rounds up to the next multiple of a step: 1 for 0 decimals, 0.5 for 1 decimal, and 0.05
        /// for every other count.
        /// </summary>
        public static double RoundFullHalf(double val, ushort decimals)
        {
            double retvalue = val;
            try
            {
                double divdecimal = 0;
                switch (decimals)
                {
                    case 0:
                        divdecimal = 1;
                        break;
                    case 1:
                        divdecimal = 0.5;
                        break;
                    default:
                        divdecimal = 0.05;
                        break;
                }
                // Subtracting 0.001 keeps values already on a step from moving up one step. 2.30
                // gives floor(2.299 / 0.05) = 45 and then 46 * 0.05 = 2.30, while 2.31 gives 46
                // and then 2.35.
                double atuTest = Convert.ToDouble(Math.Floor((val - 0.001) / divdecimal));
                retvalue = divdecimal * (1 + atuTest);
            }
            catch
            {
            }
            return retvalue;
        }

        /// <summary>
        /// Returns a boxed double on success but a boxed int 0 on failure, so callers that unbox
        /// must allow for both types. A null input converts to 0.0 without entering the catch.
        /// </summary>
        public static object CNum(object vVal)
        {
            try
            {
                return Convert.ToDouble(vVal);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// FileInfo.Delete does not throw for a missing file, so a path that does not exist also
        /// returns true. Only errors such as access or sharing violations give false.
        /// </summary>
        public static bool FileDelete(string path)
        {
            try
            {
                System.IO.FileInfo info = new System.IO.FileInfo(path);
                info.Delete();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Nothing is caught here, so a missing file or denied access throws to the caller. When
        /// unhiding, the attributes are written only if the hidden bit was set.
        /// </summary>
        public static void FileHidden(string path, bool bHidden)
        {
            if (bHidden)
            {
                // hide the file
                File.SetAttributes(path, File.GetAttributes(path) | FileAttributes.Hidden);
            }
            else
            {
                // read file attributes
                FileAttributes attributes = File.GetAttributes(path);

                // check if file is hidden
                if ((attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                {
                    // remove hidden attribute
                    attributes = attributes & ~FileAttributes.Hidden;

                    // set new attributes
                    File.SetAttributes(path, attributes);
                }
            }
        }

        /// <summary>
        /// File.Open with only FileMode.Open asks for read-write access with no sharing. Any
        /// failure counts as opened, including a missing file, a read-only file or a path that is
        /// not valid.
        /// </summary>
        public static bool IsFileOpened(string path)
        {
            FileStream stream = null;
            bool ret = false;
            try
            {
                stream = File.Open(path, FileMode.Open);
            }
            catch
            {
                return true;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// A missing file returns false here, unlike IsFileOpened. Only an IOException counts as
        /// locked. Other exceptions from the exclusive read-write open, such as
        /// UnauthorizedAccessException, reach the caller.
        /// </summary>
        public static bool IsFileLocked(string sPath)
        {
            FileStream stream = null;
            bool ret = false;
            try
            {
                FileInfo file = new FileInfo(sPath);
                if (!file.Exists)
                {
                    return false;
                }
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                if (!stream.CanWrite)
                {
                    ret = true;
                }
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// The file is read fully into memory and decoded from a MemoryStream, so the returned
        /// Image does not keep the file open. The stream stays referenced by the image and is not
        /// disposed here. Any failure gives null.
        /// </summary>
        public static Image LoadImageFromFile(string sPath)
        {
            Image img = null;
            try
            {
                img = Image.FromStream(new MemoryStream(File.ReadAllBytes(sPath)));
            }
            catch
            {
            }
            return img;
        }

        public static bool IsExecutableFile(string fileName)
        {
            try
            {
                // FileExtension returns the extension without its dot, so only the lower-cased
                // exe, vbs and bat endings count as executable. Every other extension, and every
                // failure, gives false.
                string ext = FileExtension(fileName).ToLower();
                string[] ExecExtensions = new string[] { "exe", "vbs", "bat" };
                for (int i = 0; i < ExecExtensions.Length; i++)
                {
                    if (ext == ExecExtensions[i])
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// FileInfo.Extension includes the leading dot, which is stripped here. Only the last
        /// extension is returned, so "a.tar.gz" gives "gz", and a name with no extension gives "".
        /// A path that FileInfo rejects gives "".
        /// </summary>
        public static string FileExtension(string path)
        {
            try
            {
                FileInfo fi = new FileInfo(path);
                if (fi.Extension.StartsWith("."))
                {
                    return fi.Extension.Substring(1);
                }
                else
                {
                    return fi.Extension;
                }
            }
            catch
            {
                return "";
            }
        }

        public static string FilePath(string path)
        {
            try
            {
                FileInfo fi = new FileInfo(path);
                // FileInfo resolves a relative path against the current directory, so the result
                // is an absolute directory.
                return fi.DirectoryName;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns just the first character, so "C:\data" gives "C" and a UNC path gives "\". An
        /// empty path makes Substring throw and returns "".
        /// </summary>
        public static string FileDrive(string path)
        {
            try
            {
                return path.Substring(0, 1);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Opens for reading with no sharing. A missing file throws FileNotFoundException, which is
        /// an IOException, so this overload reports it as locked. The string overload returns false
        /// for the same case.
        /// </summary>
        public static bool IsFileLocked(FileInfo file)
        {
            try
            {
                using (FileStream stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    stream.Close();
                }
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }

            //file is not locked
            return false;
        }

        public static string FileName(string path, bool useExtension = false)
        {
            try
            {
                FileInfo fi = new FileInfo(path);
                if (useExtension)
                {
                    return fi.Name;
                }
                else
                {
                    // Every occurrence of "." plus the extension in the name is removed, not only
                    // the last one. "a.txt.txt" becomes "a", while "v1.2.txt" becomes "v1.2".
                    return fi.Name.Replace("." + FileExtension(path), "");
                }
            }
            catch
            {
                return "";
            }
        }

        public static string FileVersioning(string path)
        {
            try
            {
                string ext = FileExtension(path);
                // The extension and its dot are cut off. The current local time is then appended
                // as _yyyy_MM_dd_HHmmss before the extension is put back, so report.pdf becomes
                // report_<date>_<time>.pdf.
                string newpath = path.Substring(0, path.Length - (ext.Length + 1));
                DateTime dt = System.DateTime.Now;
                newpath = newpath + "_" + dt.Year.ToString() + "_" + dt.Month.ToString("00") + "_" + dt.Day.ToString("00") + "_" +
                    dt.Hour.ToString("00") + dt.Minute.ToString("00") + dt.Second.ToString("00") + "." + ext;
                return newpath;
            }
            catch
            {
                return path;
            }
        }

        /// <summary>
        /// Compares Major, Minor, Build and Revision in turn and returns true only when version1 is
        /// strictly lower; equal versions give false. An unset Build or Revision is -1 in Version,
        /// so 1.2 counts as older than 1.2.0. A null argument throws.
        /// </summary>
        public static bool IsOlderVersion(Version version1, Version version2)
        {
            bool retvalue = false;
            if (version1.Major < version2.Major)
            {
                retvalue = true;
            }
            else if (version1.Major == version2.Major)
            {
                if (version1.Minor < version2.Minor)
                {
                    retvalue = true;
                }
                else if (version1.Minor == version2.Minor)
                {
                    if (version1.Build < version2.Build)
                    {
                        retvalue = true;
                    }
                    else if (version1.Build == version2.Build)
                    {
                        if (version1.Revision < version2.Revision)
                        {
                            retvalue = true;
                        }
                    }
                }
            }
            return retvalue;
        }

        public static string[] ParseCSV(string text)
        {
            // A field is either a double-quoted run with no inner double quotes, a single-quoted
            // run with no inner single quotes, or everything up to the next semicolon. Quoted
            // fields may therefore contain semicolons.
            Regex csvSplit = new Regex(@"^([""][^""]*[""]|['][^']*[']|[^;]*)");

            // identify trimmed chars
            char[] trimChars = { ' ', '"' };

            StringBuilder remainder = new StringBuilder(text);
            List<string> tokens = new List<string>();

            while (remainder.Length > 0)
            {
                Match match = csvSplit.Match(remainder.ToString());

                if (!match.Success)
                    throw new Exception("Failed to parse line");

                remainder.Remove(0, match.Length);
                tokens.Add(match.Value.Trim(trimChars));

                if (remainder.Length > 0)
                {
                    // should be guarenteed to start with ';'
                    if (remainder[0] != ';')
                        throw new Exception("Failed to parse line");

                    // remove the ';'
                    remainder.Remove(0, 1);
                }
            }

            return tokens.ToArray();
        }

        public static void ExportToTXT(string fileName, DataTable dt)
        {
            ExportToTXT(fileName, dt, ";");
        }

        /// <summary>
        /// Text export writes exactly the CSV format. Only the target file's extension decides
        /// whether the first ID column header is renamed.
        /// </summary>
        public static void ExportToTXT(string fileName, DataTable dt, string seperator)
        {
            ExportToCSV(fileName, dt, seperator);
        }

        public static void ExportToCSV(string fileName, DataTable dt)
        {
            ExportToCSV(fileName, dt, ";");
        }

        public static void ExportToCSV(string fileName, DataTable dt, string seperator)
        {
            // Encoding.Default writes in the system's default code page. The file is overwritten,
            // not appended to.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, false, Encoding.Default);

            StringBuilder sb = new StringBuilder();
            int iRow = 0;
            int rows = dt.Rows.Count;
            int cols = dt.Columns.Count;

            // header
            for (int i = 0; i < cols; i++)
            {
                string sColumn = dt.Columns[i].ColumnName;
                // The extension test is case-sensitive, so only lower-case ".csv" targets get a
                // leading "ID" header renamed to "EntryID".
                if (FileExtension(fileName) == "csv")
                {
                    if (i == 0 && sColumn == "ID") { sColumn = "EntryID"; }
                }
                sb.Append(sColumn);
                if (i < cols - 1)
                {
                    sb.Append(seperator);
                }
            }
            sw.WriteLine(sb);

            ProgressForm prog = null;
            // contents
            foreach (DataRow dr in dt.Rows)
            {
                // The progress window is created only at the first data row and only when the
                // table has more than 200 rows. For smaller exports, prog stays null.
                if (iRow == 0 && rows > 200)
                {
                    prog = new ProgressForm("Exportiere Daten...", "", rows, 9f);
                    prog.Show();
                }
                sb = new StringBuilder();
                for (int x = 0; x < cols; x++)
                {
                    // DBNull cells write nothing, so only the separator marks the empty column.
                    if (!Convert.IsDBNull(dr[x]))
                    {
                        bool bPreventedRemovingZeros = false;
                        // A non-date value that starts with "0" and is numeric, such as 0123 or
                        // 0.5, is written as ="0123". A spreadsheet reading it then keeps it as
                        // text with its leading zero.
                        if (dr[x].ToString().StartsWith("0"))
                        {
                            if (dt.Columns[x].DataType != System.Type.GetType("System.DateTime") && DataHandler.IsNumeric(dr[x].ToString()))
                            {
                                bPreventedRemovingZeros = true;
                            }
                        }
                        if (bPreventedRemovingZeros)
                        {
                            sb.Append("=\"" + dr[x] + "\"");
                        }
                        else
                        {
                            // Line breaks become spaces so each data row stays on one line, and
                            // each cell is cut to 1024 characters. Convert.ToString writes a
                            // MySqlDateTime in the program's culture, as a DateTime is.
                            sb.Append(StringUtilities.Truncate(Convert.ToString(dr[x]).Replace(System.Environment.NewLine, " "), 1024));
                        }
                    }
                    if (x < cols - 1)
                    {
                        sb.Append(seperator);
                    }
                }
                sw.WriteLine(sb);
                iRow++;
                if (prog != null)
                {
                    prog.StepAndStatus("Zeile " + (iRow + 1).ToString() + " von " + rows.ToString());
                }
            }

            if (prog != null)
            {
                prog.CloseAndDispose();
            }
            // Closing the writer flushes the buffered lines to disk; the file is complete only
            // after this line.
            sw.Close();
        }

        /// <summary>
        /// Drops everything up to and including "&lt;/head&gt;" plus the next two characters, since
        /// 9 is the tag's 7 characters plus 2. If the rest has "&lt;/html&gt;" but no
        /// "&lt;html&gt;", an opening tag and a line break are put back in front. A "&lt;/head&gt;"
        /// at index 0 is not cut, and any exception returns the input unchanged.
        /// </summary>
        public static string PrepareHTMLForThunderbird(string HtmlInput)
        {
            string retStr = HtmlInput;
            try
            {
                int iHeadStart = HtmlInput.IndexOf("</head>");
                if (iHeadStart > 0)
                {
                    retStr = HtmlInput.Substring(iHeadStart + 9, HtmlInput.Length - (iHeadStart + 9));
                }
                if (retStr.IndexOf("</html>") > 0 && (retStr.IndexOf("<html>") == -1))
                {
                    retStr = "<html>" + Environment.NewLine + retStr;
                }
            }
            catch
            {
                return HtmlInput;
            }
            return retStr;
        }

        /// <summary>
        /// Fills an empty title with a fixed text and removes an XML declaration line. It then
        /// rewrites the first meta tag to declare UTF-8 and points local image sources at numbered
        /// cid names. Any exception returns the original input, with none of the changes applied.
        /// </summary>
        public static string PrepareHTMLForEmail(string HtmlInput)
        {
            string retStr = HtmlInput;
            try
            {
                retStr = retStr.Replace("<title></title>", "<title>ZenlaVik Mail</title>");
                retStr = retStr.Replace("<?xml version=\"1.0\" ?>" + System.Environment.NewLine, "");
                int nMetaContentStart = retStr.IndexOf("<meta content");
                // If no "<meta content" tag exists, the start index is -1 and this IndexOf throws.
                // That makes the whole method return its input unchanged. The +2 covers the "/"
                // and the ">" after it.
                int nMetaContentEnd = retStr.IndexOf("/", nMetaContentStart) + 2;
                retStr = StringUtilities.ReplaceAt(retStr, nMetaContentStart, nMetaContentEnd - nMetaContentStart, "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />");

                int iC = 1;
                while (retStr.IndexOf("img src=\"file:///") > 0)
                {
                    int nStart = retStr.IndexOf("img src=\"file:///");
                    int nEnd = retStr.Substring(nStart + 17, retStr.Length - (nStart + 17)).IndexOf("\"");
                    string sPath = retStr.Substring(nStart + 17, nEnd);
                    string spath2 = sPath.Replace("%20", " ");
                    string cid = "cid:image" + iC.ToString() + "." + FileExtension(spath2);
                    // Replace changes every occurrence of the same path at once, so repeated
                    // images share one cid number. It also guarantees the loop makes progress.
                    retStr = retStr.Replace("file:///" + sPath, cid);
                    iC++;
                }
            }
            catch
            {
                return HtmlInput;
            }
            return retStr;
        }

        public static string PrepareEmailForTXTextcontrol(string HtmlInput, List<ParamString> InlineAttachments)
        {
            string retStr = HtmlInput;
            try
            {
                // Originalstring:
                // src="cid:...
                // New string:
                // src="file:///C:/...
                foreach (ParamString ps in InlineAttachments)
                {
                    string strCid = "src=\"cid:" + ps.GetValue("ContentId").ToString();
                    string strFilePath = "src=\"file:///" + ps.GetValue("Path").ToString().Replace(" ", "%20").Replace("\\", "/");
                    retStr = retStr.Replace(strCid, strFilePath);
                }
            }
            catch
            {
                return HtmlInput;
            }
            return retStr;
        }

        /// <summary>
        /// Collects each cid value in the order it first appears. For &lt;img
        /// src="cid:a"&gt;&lt;img src="cid:b"&gt;, the list is a and b.
        /// </summary>
        public static List<string> GetInlineAttachments(string HtmlInput)
        {
            List<string> AttList = new List<string>();
            try
            {
                string retStr = HtmlInput;
                while (retStr.IndexOf("src=\"cid:") > 0)
                {
                    int nStart = retStr.IndexOf("src=\"cid:");
                    int nEnd = retStr.IndexOf("\"", nStart + 9);
                    // 9 is the length of src="cid:, so the value runs from after that prefix to
                    // the next double quote. If no closing quote exists, Substring throws and the
                    // list collected so far is returned.
                    string sCid = retStr.Substring(nStart + 9, nEnd - (nStart + 9));
                    AttList.Add(sCid);
                    // Every occurrence of this cid is replaced in the working copy by a marker, so
                    // duplicates are listed once and the loop moves on. Only the local copy
                    // changes, never the caller's string.
                    retStr = retStr.Replace("src=\"cid:" + sCid, "abgeholt");
                }
            }
            catch
            {
                return AttList;
            }
            return AttList;
        }

        /// <summary>
        /// Overwrites the file at Path using the system default code page. It returns false on any
        /// error instead of throwing.
        /// </summary>
        public static bool GenerateHTMLFile(string HtmlInput, string Path)
        {
            try
            {
                System.IO.StreamWriter swBrief = new System.IO.StreamWriter(Path, false, System.Text.Encoding.Default);
                swBrief.Write(HtmlInput);
                swBrief.Flush();
                swBrief.Dispose();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A temporary Windows Forms RichTextBox parses the RTF and returns its plain text. If the
        /// text is not valid RTF, the assignment throws and the input comes back unchanged.
        /// </summary>
        public static string ConvertRTFToPlainText(string sRTFText)
        {
            try
            {
                string sRetVal = "";
                using (System.Windows.Forms.RichTextBox rtBox = new RichTextBox())
                {
                    rtBox.Rtf = sRTFText;
                    sRetVal = rtBox.Text;
                }
                return sRetVal;
            }
            catch
            {
                return sRTFText;
            }
        }

        /// <summary>
        /// There is no catch here, so any failure from the RichTextBox reaches the caller. The RTF
        /// produced is whatever the control generates for the plain text.
        /// </summary>
        public static string ConvertPlainTextToRTF(string sPlainText)
        {
            string sRetVal = "";
            using (System.Windows.Forms.RichTextBox rtBox = new RichTextBox())
            {
                rtBox.Text = sPlainText;
                sRetVal = rtBox.Rtf;
            }
            return sRetVal;
        }

        public static bool IsHtmlMail(string body)
        {
            try
            {
                // Each closing tag must appear after position 0, so a body that starts with one of
                // these tags does not count. A null body throws and is reported as false.
                if (body.ToLower().IndexOf("</html>") > 0 || body.ToLower().IndexOf("</div>") > 0 || body.ToLower().IndexOf("</span>") > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public static bool IsRTFMail(string body)
        {
            try
            {
                // Only a body whose lower-cased text starts with the RTF header counts; leading
                // whitespace makes it fail. A null body gives false.
                if (body.ToLower().StartsWith("{\\rtf1\\"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public static string RemoveHeadTagFromHtml(string body)
        {
            string ret = body;
            // The search is case-sensitive and does nothing when "<head>" is missing or at index
            // 0. Otherwise it removes from "<head>" through "</head>", which is 7 characters.
            // Remove throws if no closing tag follows.
            int headstart = body.IndexOf("<head>");
            if (headstart > 0)
            {
                int headend = body.IndexOf("</head>");
                ret = body.Remove(headstart, headend + 7 - headstart);
            }
            return ret;
        }

        public static string ReplaceAllSpecialChars(string sText)
        {
            // Maps a few typographic symbols to ASCII text; Ω is dropped with no replacement.
            return sText
                .Replace("≥", ">=")
                .Replace("≤", "<=")
                .Replace("↔", "<->")
                .Replace("→", "->")

                .Replace("Ω", "")
                .Replace("¼", "1/4")
                .Replace("½", "1/2")
                .Replace("¾", "3/4")
                .Replace("±", "+-")
                .Replace("≠", "<>");
        }

        public static string PrepareForXML(string sText)
        {
            // Strips slashes, backslashes, asterisks, number signs and spaces before the quote
            // handling. For example, "A / B#1" becomes "AB1" before ReplaceDoubleQuotes is
            // applied.
            return StringUtilities.ReplaceDoubleQuotes(sText.Replace("/", "").Replace("\\", "").Replace("*", "").Replace("#", "").Replace(" ", ""));
        }

        /// <summary>
        /// Adds the UTF-16 code of each character, not the value of its digits, so "12" gives 49 +
        /// 50 = 99. A null string ends in the catch and gives 0.
        /// </summary>
        public static int Crossfoot(string s)
        {
            int ret = 0;
            try
            {
                for (int i = 0; i < s.Length; i++)
                {
                    char chr = Convert.ToChar(s.Substring(i, 1));
                    ret = ret + chr;
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Adds the decimal digits of the number, so 1234 gives 10. For a negative number, the
        /// leading "-" fails to convert before any digit is added, so the result is 0.
        /// </summary>
        public static int Crossfoot(int digits)
        {
            int ret = 0;
            try
            {
                for (int i = 0; i < digits.ToString().Length; i++)
                {
                    ret = ret + Convert.ToInt32(digits.ToString().Substring(i, 1));
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// FilterBed uses the dialog filter syntax such as "Text|*.txt". An invalid filter throws,
        /// and the message is shown to the user with "" returned. FileName is cleared first, so the
        /// result is what the dialog leaves in FileName.
        /// </summary>
        public static string FileOpenDialog(string FilterBed)
        {
            try
            {
                string ret = "";
                using (OpenFileDialog SFD = new OpenFileDialog())
                {
                    SFD.FileName = "";
                    SFD.Filter = FilterBed.ToString();
                    SFD.ShowDialog();
                    ret = SFD.FileName.ToString();
                }
                return ret;
            }
            catch (Exception err)
            {
                SDMessageBox.Show(err.Message);
                return "";
            }
        }

        public static string FileSaveDialog(string FilterBed)
        {
            return FileSaveDialog(FilterBed, "");
        }

        /// <summary>
        /// DefaultFilename is put into the dialog in advance. Errors such as an invalid filter are
        /// shown in a message box and give "".
        /// </summary>
        public static string FileSaveDialog(string FilterBed, string DefaultFilename)
        {
            try
            {
                string ret = "";
                using (SaveFileDialog SFD = new SaveFileDialog())
                {
                    SFD.FileName = DefaultFilename;
                    SFD.Filter = FilterBed.ToString();
                    SFD.ShowDialog();
                    ret = SFD.FileName.ToString();
                }
                return ret;
            }
            catch (Exception err)
            {
                SDMessageBox.Show(err.Message);
                return "";
            }
        }

        /// <summary>
        /// ExecuteNonQuery needs the connection to be open already. The SQL text runs as given, and
        /// exceptions reach the caller.
        /// </summary>
        public static void ExecuteSQL(string SQLText, IDbConnection ConnectionTemp)
        {
            IDbCommand objCommandD = ConnectionTemp.CreateCommand();
            objCommandD.CommandText = SQLText;
            objCommandD.ExecuteNonQuery();
        }

        /// <summary>
        /// Import turns each "#!#" marker in WorkingDescription into CRLF, and export turns each
        /// CRLF back into the marker. The two directions therefore undo each other. A lone "\n" is
        /// not converted.
        /// </summary>
        public static void ReplaceWorkingDescription(ref ParamString Orginal, bool Import)
        {
            string sWD = Orginal.GetValue("WorkingDescription").ToString();
            string sNewWD = "";

            string sZeilenschaltung = "#!#";
            string sCRLF = "\r\n";

            if (Import)
            {
                sNewWD = sWD.Replace(sZeilenschaltung, sCRLF);
            }
            else
            {
                sNewWD = sWD.Replace(sCRLF, sZeilenschaltung);
            }

            Orginal.SetValue("WorkingDescription", sNewWD);
        }

        public static string GetWorkPosData(string descriptionLine2, string fieldName)
        {
            string ret = "";
            try
            {
                // The text must split on "/" into exactly three parts, in the order employee, wage
                // type, workday. "12/3/x" gives "12" for IdEmployee and "3" for IdWageType. A
                // workday that itself contains "/" produces more parts, and the result is "".
                // Unknown field names and null input also give "".
                string[] s1 = descriptionLine2.Split(Convert.ToChar("/"));
                if (s1.Length == 3)
                {
                    switch (fieldName)
                    {
                        case "IdEmployee":
                            ret = s1[0];
                            break;
                        case "IdWageType":
                            ret = s1[1];
                            break;
                        case "Workday":
                            ret = DataHandler.CString(s1[2]);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch
            {
            }

            return ret;
        }
    }
}
