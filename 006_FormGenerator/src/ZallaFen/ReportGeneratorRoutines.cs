/*
 * Static helpers for the form generator: version text for window titles, path and help-file
 * handling, command-line parsing, article and line price arithmetic, week and weekday numbers,
 * rounding, file-name parts and small string tools. The price functions build on one another:
 * CalcNetPrice adds CalcRebat to a gross price, CalcPrice adds CalcDiscountSupplement, and these
 * and most sales-price formulas round to two decimals through RoundCommercial. Many helpers catch
 * exceptions and return a fallback such as 0, "", "?" or DateTime.MinValue instead of throwing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using System.Threading;
using DevExpress.XtraEditors;

namespace ZallaFen
{
	public class ReportGeneratorRoutines
	{
		public static void AddReleaseToFormText(Form frmX)
		{
			try
			{
				Version version = Assembly.GetExecutingAssembly().GetName().Version;
				frmX.Text += " " + version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Revision.ToString();
			}
			catch {} 
		}
		public static string AddSlashToPath(string Path)
		{
			// An empty path is returned unchanged instead of becoming a lone backslash.
			if ((Path.Length == 0) || Path.EndsWith(@"\")) return Path;
			else return Path + @"\";
		}
		public static void DisplayHelp(Form frmX , string sAppPath , string url)
		{
			try 
			{
				string sHelpFileLocation = ReportGeneratorRoutines.GetHelpFileLocation(sAppPath );			
				// An empty url opens the help index. A url without "#" opens that topic directly.
				// A url with "#" first opens the page named before the "#", waits 300 ms, and then
				// opens the full url with its anchor.
				if (string.Compare(url, "", false) != 0)
				{
					if (url.Contains("#") == false )
					{
						Help.ShowHelp(frmX, sHelpFileLocation, url );
					}
					else
					{
						Help.ShowHelp(frmX, sHelpFileLocation, HelpNavigator.Topic, url.Split(new char[] {'#'})[0]);
                        System.Threading.Thread.Sleep(300);
                        Help.ShowHelp(frmX, sHelpFileLocation, HelpNavigator.Topic, url);
					}
				}
				else
				{
					Help.ShowHelp(frmX, sHelpFileLocation, HelpNavigator.Index);
				}				
			}
			catch (Exception err) { XtraMessageBox.Show(err.Message.ToString(), System.Windows.Forms.Application.ProductName); }	
		}

		public static string GetHelpFileLocation(string sAppPath)
		{
			// Prefers the help file in sAppPath. If it isn't there, it falls back to the startup
			// folder without checking that this file exists.
			string sHelpFileLocation = ReportGeneratorRoutines.AddSlashToPath(sAppPath) + @"ger_formdesigner.chm";
			if (File.Exists(sHelpFileLocation) == false) 
				sHelpFileLocation = ReportGeneratorRoutines.AddSlashToPath(Application.StartupPath) + @"ger_formdesigner.chm";
			return sHelpFileLocation;
		}

		public static string AppBaseName()
		{
			string s = Assembly.GetExecutingAssembly().FullName.ToString();
			// FullName starts with the simple name followed by a comma, so "ZallaFen, Version=..."
			// gives "ZallaFen".
			return s.Substring(0,s.IndexOf(","));
		}

		public static string AppUrl
		{
			get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()); }
		}

		public static double ArticleCalcPurchasePrice( double listPrice , float purchaseRebat , double purchasePrice )
		{
			// A zero rebate means the stored purchase price is used. Otherwise the price is
			// derived from the list price and the rebate through CalcNetPrice.
			if (purchaseRebat == 0)		
				return purchasePrice;
			else	
				return CalcNetPrice(listPrice ,  purchaseRebat);
		}

		public static double ArticleCalcSalesPrice(double listPrice, 
			double purchasePrice, 
			double salesPriceFixed,
			int priceFormula,
			float salesPriceMulti1, 
			float salesPriceMulti2, 
			float defaultMulti1, 
			float defaultMulti2)
		{
			// The formula code picks the base and the factor. Codes 0, 1, 2 and 8 use the purchase
			// price; codes 4, 5, 6 and 9 use the list price. Codes 0 and 4 use defaultMulti1, 8
			// and 9 use defaultMulti2, 1 and 5 use salesPriceMulti1, and 2 and 6 use
			// salesPriceMulti2. Codes 3 and 7 return the list price or the fixed price unrounded,
			// and any other code gives 0. Example: code 0 with purchase price 10.125 and factor
			// 1.5 gives 15.1875, rounded to 15.19.
			switch (priceFormula) 
			{
				case 0: // Factor 1 & purchase price
					return ReportGeneratorRoutines.RoundCommercial(DataHandler.CDouble(purchasePrice) * defaultMulti1, 2);

				case 1: // Factor 2 & purchase price
					return ReportGeneratorRoutines.RoundCommercial(DataHandler.CDouble(purchasePrice) * DataHandler.CFloat(salesPriceMulti1), 2);

				case 2: // Factor 3 & purchase price
					return ReportGeneratorRoutines.RoundCommercial(DataHandler.CDouble(purchasePrice) * DataHandler.CFloat(salesPriceMulti2), 2);

				case 3: // Brutto
					return DataHandler.CDouble(listPrice);

				case 4: // Factor 1 Brutto
					return ReportGeneratorRoutines.RoundCommercial(DataHandler.CDouble(listPrice) * defaultMulti1, 2);

				case 5: // Factor 2 Brutto
					return ReportGeneratorRoutines.RoundCommercial(DataHandler.CDouble(listPrice) * DataHandler.CFloat(salesPriceMulti1), 2);

				case 6: // Factor 3 Brutto
					return ReportGeneratorRoutines.RoundCommercial(DataHandler.CDouble(listPrice) * DataHandler.CFloat(salesPriceMulti2), 2);

				case 7: // Fixed Sales Price
					return DataHandler.CDouble(salesPriceFixed);

				case 8:
					return ReportGeneratorRoutines.RoundCommercial(DataHandler.CDouble(purchasePrice) * defaultMulti2, 2);

				case 9:
					return ReportGeneratorRoutines.RoundCommercial(DataHandler.CDouble(listPrice) * defaultMulti2, 2);

				default:
					return 0.0;
			}
		}

		public static string ValueFromArgs(string[] args, string paramName)
		{
			string param = "";
			if (args.Length==0) return param;
			for(int i=0;i<args.Length;i++)
			{
				// Matches "name=" at the start of an argument, ignoring case, and the first match
				// wins. The value after the first "=" is trimmed, so "Mode=Print " with paramName
				// "mode" gives "Print". If nothing matches, the result is "".
				if (args[i].ToLower().StartsWith(paramName.ToLower() + "="))
				{
					int index = args[i].IndexOf("=");
					if (index > 0)
					{
						param = args[i].Substring(index+1).Trim();
					}
					break;
				}
			}
			return param;
		}

		public static double CalcLinePrice(float Quantity, double GrossPrice, float PlusMinusPercent, uint PriceUnit)
		{
			double netPrice = CalcNetPrice(GrossPrice, PlusMinusPercent);
			// A price unit of 0 is treated as 1, so the division can't be by zero. Example:
			// quantity 3, net price 25 and price unit 100 give 3 × 25 / 100 = 0.75.
			if (PriceUnit == 0) PriceUnit  = 1;
			return ReportGeneratorRoutines.RoundCommercial(Quantity * netPrice / (double)PriceUnit, 2);
		}

		public static double CalcNetPrice(double GrossPrice, float rebat)
		{            
			return GrossPrice + ReportGeneratorRoutines.CalcRebat(GrossPrice, rebat);
		}

		public static double CalcPrice(double GrossPrice, float PlusMinusPercent)
		{            
			return GrossPrice + ReportGeneratorRoutines.CalcDiscountSupplement(GrossPrice, PlusMinusPercent);
		}

		public static double CalcRebat(double GrossPrice, float rebat)
		{
			// The rebate passes through DataHandler.NegateValue before the percentage of the gross
			// price is taken and rounded to two decimals.
			float r = DataHandler.NegateValue(rebat);
			return ReportGeneratorRoutines.RoundCommercial(GrossPrice * (double)r / 100.0, 2 );
		}

		public static double CalcBasePrice(double grossPrice, float rebat)
		{
			float r = DataHandler.NegateValue(rebat);
			// Works back from a price to the amount before the rebate: 100 × price / (100 − r),
			// where r is the value returned by NegateValue.
			return ReportGeneratorRoutines.RoundCommercial((100 * grossPrice) / (100-r), 2);
		}

		public static double CalcDiscountSupplement(double netPrice, float PlusMinusPercent)
		{
			// PlusMinusPercent is signed. For example, 80 with −12.5 gives −10, so CalcPrice
			// returns 70.
			return ReportGeneratorRoutines.RoundCommercial(netPrice * (double)PlusMinusPercent / 100.0, 2 );
		}

		public static double ConvertCurrency(double val, float divisor)
		{
			// A zero divisor is treated as 1, so the value is only rounded.
			if (divisor == 0) divisor = 1;
			return ReportGeneratorRoutines.RoundCommercial(val / divisor, 2);			
		}

		public static int Week(DateTime dt)
		{            
			try 
			{
				CultureInfo ci = CultureInfo.CurrentCulture;
				// Uses the current culture's week rule and first weekday, so the same date can get
				// different numbers under different cultures. Any exception gives 0.
				int wn = ci.Calendar.GetWeekOfYear(dt, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
				return wn;
			}
			catch 
			{
				return 0;
			}
		}

		public static DateTime FirstDayOfWeek(int year, int week)
		{
			try 
			{
				// The 4th of January always lies in ISO week 1. Stepping back to its Monday and
				// adding (week − 1) × 7 days gives the week's Monday. Example: if the 4th is a
				// Thursday (4), Monday is 3 days earlier, and week 3 adds 14 days to that.
				DateTime dt1 = new DateTime(year,1,4);
				int iWeekday = DayOfWeek(dt1);
				DateTime mon1 = dt1.AddDays(1 - iWeekday);
				return mon1.AddDays((week - 1) * 7);
			}
			catch 
			{
				return System.DateTime.MinValue;
			}
		}

		public static int DayOfWeek(DateTime date)
		{
			try 
			{
				// Maps .NET's Sunday=0 numbering to Monday=1 through Sunday=7. Sunday gives
				// (0+6)%7+1 = 7, and Monday gives (1+6)%7+1 = 1.
				return (((int)date.DayOfWeek + 6) % 7 + 1);
			}
			catch 
			{
				return 0;
			}
		}

		public static double RoundCommercial(double Value, ushort Decimals)
		{
			try
			{
				// Rounds halves away from zero by working on the absolute value and restoring the
				// sign afterwards. Example: −1.125 with 2 decimals becomes 112.5, then
				// floor(113.0) = 113, which gives −1.13. Zero stays zero because its sign is 0.
				int sign = Math.Sign(Value);
				Value = Math.Abs(Value);
				double shift = Math.Pow(10, Decimals);
				Value *= shift;
				Value += 0.5;
				Value = sign * Math.Floor(Value) / shift;
				return Value;
			}
			catch
			{
				return Value;
			}
		}

		public static double RoundFullHalf(double val, ushort decimals)
		{
			double rV = val;
			try
			{
				double scale = 1;
				// Rounds up to the next multiple of a step: 1 for 0 decimals, 0.5 for 1 decimal,
				// and 0.05 for any other count.
				switch (decimals) 
				{
					case 0: scale = 1; break;
					case 1: scale = 0.5; break;
					default: scale = 0.05; break;
				}
				// Subtracting 0.001 keeps exact multiples where they are. Example: 2.5 gives
				// floor(4.998) = 4, so 0.5 × 5 = 2.5, while 2.3 gives floor(4.598) = 4 and is also
				// lifted to 2.5.
				double nL = System.Convert.ToDouble(Math.Floor((val - 0.001) / scale));
				rV = scale * (1 + nL);
			}
			catch{};
			return rV;
		}

		public static object CNum(object vVal)
		{
			// On failure the result is a boxed int 0, not a double.
			try {return System.Convert.ToDouble(vVal);}
			catch {return 0;}
		}

		public static bool FileDelete(string path)
		{
			try
			{
				FileInfo fi = new FileInfo(path);
				// FileInfo.Delete doesn't throw for a file that doesn't exist, so a missing file
				// also returns true.
				fi.Delete();				
				return true;
			}
			catch 
			{
				return false;
			}
		}

		public static string FileExtension(string path)
		{
			try
			{	
				FileInfo fi = new FileInfo(path);
				// Returns the extension without its dot, for example "rtf" for "report.rtf". A
				// path without an extension gives "".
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

		public static string FileName(string path)
		{
			try
			{
				FileInfo fi = new FileInfo(path);
				// Removes "." plus the extension from the file name, so "C:\t\report.rtf" gives
				// "report".
				return fi.Name.Replace("." + FileExtension(path),"");
			}
			catch 
			{
				return "";
			}
		}
		
		public static bool IsOlderVersion(Version version1, Version version2)
		{
			bool b = false;
			// Compares Major, Minor, Build and Revision in that order, and the first field that
			// differs decides. Equal versions return false.
			if (version1.Major < version2.Major)
			{
				b = true;
			}
			else if (version1.Major == version2.Major)
			{
				if (version1.Minor < version2.Minor)
				{
					b = true;
				}
				else if (version1.Minor == version2.Minor)
				{
					if (version1.Build < version2.Build)
					{
						b = true;
					}
					else if (version1.Build == version2.Build)
					{
						if (version1.Revision < version2.Revision)
							b = true;
					}
				}
			}
			return b;
		}

		public static string Monthname(int i)
		{
			try
			{
				string [] mons = {"Januar","Februar","März","April","Mai","Juni","Juli","August","September","Oktober","November","Dezember"};
				// i is 1-based. Any value outside 1 to 12 hits the catch and returns "?".
				return mons[i-1];
			}
			catch {return "?";}
		}

		public static string ShortMonthname(int i)
		{
			try
			{
				string [] mons = {"Jan","Feb","Mar","Apr","Mai","Jun","Jul","Aug","Sep","Okt","Nov","Dez"};
				return mons[i-1];
			}
			catch {return "?";}
		}

		public static string StringFill(int Count, char Char, string Init)
		{
			string sRet = "";
			try 
			{
				System.Text.StringBuilder s = new System.Text.StringBuilder(Count);
				s.Append(Init);
				// Pads Init on the right up to Count characters. For example, (5, '0', "12") gives
				// "12000". An Init that is already longer is returned whole, and a negative Count
				// throws inside the try, so the result is "".
				if (Count > Init.Length) s.Append(Char, Count-Init.Length);
				sRet = s.ToString();
			}
			catch {};
			return sRet;
		}

		public static string StringRemovePartString(string org, string delimiterLeft, string delimiterRight)
		{
			string sRet = org;
			try 
			{
				int iLeft, iRight;
				// Cuts out the text from the first left delimiter through the first right
				// delimiter after it, both included. For example, "ab[cd]ef" with "[" and "]"
				// gives "abef". If there is no right delimiter, the text stays unchanged. If there
				// is no left delimiter, the search throws and the catch returns org.
				iLeft = org.IndexOf(delimiterLeft);
				iRight = org.IndexOf(delimiterRight,iLeft);
				if (iRight > iLeft) sRet = org.Substring(0,iLeft) + org.Substring(iRight+delimiterRight.Length);
				return sRet;
			}
			catch 
			{
				return org;
			}
		}

		public static string StringTruncate(string s, int iChars)
		{
			// Keeps only the first iChars characters. Shorter strings are returned as they are.
			if (s.Length > iChars) return s.Substring(0,iChars);
			return s;
		}

		/// <summary>
		/// Adds the digit values: "12" gives 1+2 = 3.
		/// </summary>
		public static int SumOfDigits(string s)
		{
			int sum = 0;
			try 
			{
				for(int i=0;i<s.Length;i++)
				{
					char c = System.Convert.ToChar(s.Substring(i,1));
					// Each character adds its distance from '0'. A null string throws inside the
					// try, so the result is 0.
					sum += c - '0';
				}
			}
			catch {};
			return sum;
		}

	}
}
