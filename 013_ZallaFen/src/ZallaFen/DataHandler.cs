/*
 * Converts loosely typed values to booleans, numbers, dates and strings, checks them against
 * ranges, formats them for display and turns them into SQL literal text for the databases in
 * enuDatabases. The Is* checks find out whether a value converts by trying the conversion and
 * catching any failure. The C* converters rely on those checks and fall back to 0, an empty string
 * or a midnight date instead of throwing. CheckValue, CheckWeek and IsBetween report a failure
 * through ExHandler.ThrowException inside a try block, and their catch hands the exception to
 * HandleException with the caller's OnEx mode. Nested checks always pass ExThrow, so the outermost
 * call's mode decides what happens. Much of the output depends on the current culture.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ZallaFen
{
	/// <summary>
	/// All members are static; enuPsTypeCodes, which drives most of the switches here, comes from
	/// the DataTypes base.
	/// </summary>
	public class DataHandler : DataTypes
	{
		/// <summary>
		/// Numeric format used by FormatValue for Single, Double and Decimal: group separators and
		/// always two decimals, e.g. 1234.5 gives "1,234.50" in a culture that uses "," for
		/// grouping.
		/// </summary>
		public const string cFormatCurrency = "#,##0.00";
		/// <summary>
		/// Time-only text with two uses: CDate parses it to get its fallback midnight value, and
		/// IsDateTime treats any value whose text contains it as date-only.
		/// </summary>
		public const string mcDateNull = "00:00:00";
		/// <summary>
		/// Only ACCESS gets its own branch in the SQL helpers below; SQL_SERVER and SQL_SERVER_CE
		/// both take the shared else path.
		/// </summary>
		public enum enuDatabases
		{
			ACCESS,
			SQL_SERVER,
			SQL_SERVER_CE
		}

		/// <summary>
		/// Per-position key for EncryptString: input character i is combined with key character i,
		/// so the key's length limits how much of a value is encoded.
		/// </summary>
		private const string cCryptoKey = "<crypto-key-placeholder>";
	

		#region Type conversion methods
		/// <summary>
		/// Converts the given value to a boolean value.
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static bool CBoolean(object vVal)
		{
			try
			{
				// IsBoolean is true only for a real bool, so the string "true" skips this line and
				// is matched in the word list below.
				if (IsBoolean(vVal)) return System.Convert.ToBoolean(vVal);

				string[] cVal = new String[]{"1","ja","on","oui","true","yes"};

				for (int i=0; i < cVal.Length; i++)
				{
					// The match is case-insensitive and exact, e.g. "Yes" gives true and "2" or "
					// yes" gives false. A null value throws here and the catch returns false.
					if (vVal.ToString().ToLower() == cVal[i]) return true;  
				}

				return false;
			}
			catch 
			{
				return false;
			}
		}


		/// <summary>
		/// Converts the given value to a date value.
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static DateTime CDate(object vVal)
		{
			// Values that do not convert fall back to the parsed mcDateNull, a midnight value,
			// rather than throwing.
			if (IsDate(vVal))	return(System.Convert.ToDateTime(vVal));
			return(System.Convert.ToDateTime(mcDateNull));
		}


		/// <summary>
		/// Checks whether a given value is between a given range. On error a boolean value is returned.
		/// </summary>
		/// <param name="vVal"></param>
		/// <param name="iTypeCode">Use one of the <see cref="DataTypes.enuPsTypeCodes"/></param>
		/// <param name="vMin">Minimum range</param>
		/// <param name="vMax">Maximum range</param>
		/// <returns></returns>
		public static bool CheckValue(object vVal, enuPsTypeCodes iTypeCode, object vMin, object vMax, ExHandler.enuExHandling OnEx)
		{
			// An empty field name makes error texts start with the value alone.
			return CheckValue(vVal, iTypeCode, vMin, vMax, OnEx, "");
		}

		
		/// <summary>
		/// Checks whether a given value is between a given range. On error a boolean value is returned.
		/// An exception is thrown.
		/// </summary>
		/// <param name="vVal"></param>
		/// <param name="iTypeCode">Use one of the <see cref="DataTypes.enuPsTypeCodes"/></param>
		/// <param name="vMin">Minimum range</param>
		/// <param name="vMax">Maximum range</param>
		/// <returns></returns>
		public static bool CheckValue(object vVal, enuPsTypeCodes iTypeCode, object vMin, object vMax, ExHandler.enuExHandling OnEx, string fieldname)
		{
			ExHandler ex = new ExHandler();

			try
			{
				// Every branch except Boolean passes ExThrow to IsBetween, so a range failure
				// lands in this method's catch and the caller's OnEx mode decides its handling.
				// Type codes with no case here, such as TypeUcaseString or TypeMemo, are always
				// accepted.
				switch(iTypeCode)
				{
					case DataTypes.enuPsTypeCodes.TypeBoolean:
						if (!IsBoolean(vVal))
						{
							ex.ThrowException(ExHandler.enuMsgNoPs.ErrInvalidValue, fieldname + CString(vVal), "");
						}
						break;

					case DataTypes.enuPsTypeCodes.TypeString:
						IsBetween(vVal, iTypeCode, vMin, vMax, ExHandler.enuExHandling.ExThrow, fieldname);
						break;

					case DataTypes.enuPsTypeCodes.TypeInt16:
					case DataTypes.enuPsTypeCodes.TypeInt32:
					case DataTypes.enuPsTypeCodes.TypeInt64:
					case DataTypes.enuPsTypeCodes.TypeSingle:
					case DataTypes.enuPsTypeCodes.TypeDouble:	
					case DataTypes.enuPsTypeCodes.TypeDecimal:
						IsBetween(vVal, iTypeCode, vMin, vMax, ExHandler.enuExHandling.ExThrow, fieldname);
						break;

					case DataTypes.enuPsTypeCodes.TypeDateTime:
					case DataTypes.enuPsTypeCodes.TypeDateOrNull:

					case DataTypes.enuPsTypeCodes.TypeTime:
					case DataTypes.enuPsTypeCodes.TypeDate:
						IsBetween(vVal, iTypeCode, vMin, vMax, ExHandler.enuExHandling.ExThrow, fieldname);
						break;

					case DataTypes.enuPsTypeCodes.TypeDateTimeOrNull:
						IsBetween(vVal, iTypeCode, vMin, vMax, ExHandler.enuExHandling.ExThrow, fieldname);
						break;
				}

				return true;
			}
			catch (Exception ex1)
			{
				ex.HandleException(ex1, OnEx);
				return false;
			}
		}
		
		/// <summary>
		/// Validates a year/week pair: year as Int32 in 1899..9999, week from 1 up to the number of
		/// the year's last week under the current culture.
		/// </summary>
		public static bool CheckWeek(object year, object week, ExHandler.enuExHandling OnEx, string fieldname)
		{
			ExHandler ex = new ExHandler();

			try
			{
				// This check runs first because the DateTime built below needs a year that
				// Convert.ToInt32 accepts and that lies in DateTime's range.
				IsBetween(year, enuPsTypeCodes.TypeInt32, 1899, 9999, ExHandler.enuExHandling.ExThrow, fieldname);

				// CheckValue Week
				System.Globalization.CultureInfo gb = System.Globalization.CultureInfo.CurrentCulture;
				System.Globalization.Calendar cal = gb.Calendar;
				
				// December 31 falls in the year's last week, so its week number is the upper
				// bound, e.g. 52 or 53 depending on the year and on the culture's week rule and
				// first day.
				DateTime dt = new DateTime(System.Convert.ToInt32(year), 12, 31);
				IsBetween(week, enuPsTypeCodes.TypeInt32, 1, cal.GetWeekOfYear(dt, gb.DateTimeFormat.CalendarWeekRule, gb.DateTimeFormat.FirstDayOfWeek), ExHandler.enuExHandling.ExThrow, fieldname);
			
				return true;
			}
			catch (Exception ex1)
			{
				ex.HandleException(ex1, OnEx);
				return false;
			}
		}


		/// <summary>
		/// Decrypts the given value (same operation as the encryption)
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static string DecryptString(string sVal)
		{
			// Decryption reuses EncryptString because XOR with the same key character restores the
			// original character.
			return EncryptString(sVal);
		}


		/// <summary>
		/// Encrypts the given value with a fixed key (the operation is its own inverse)
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static string EncryptString(string sVal)
		{

			// Created before the try so the catch can return whatever was built before a failure.
			StringBuilder Result = new StringBuilder(sVal.Length);
			
			try
			{
				int key;
				int value;

				char[] valueArray = sVal.ToCharArray();
				char[] keyArray = cCryptoKey.ToCharArray();

				for (int i = 0; i < valueArray.Length; i++)
				{
					// keyArray is indexed with the value's index, so a value longer than the key
					// throws here, and the catch returns only the characters converted so far.
					key = keyArray[i];
					value = valueArray[i];

					// Characters are left as they are when XOR would yield 0 (key equals value) or
					// the '|' character, so the output never gains a NUL or '|' that the input
					// lacked.
					if (key == value || ((key ^ value) == '|'))
					{
						Result.Append(Convert.ToChar(value));
					}
					else
					{
						Result.Append(Convert.ToChar(key ^ value));
					}
				}

				return Result.ToString();
			}
			catch
			{
				return Result.ToString();
			}
		}


		/// <summary>
		/// Checks whether a given value is between a given range. On error a boolean value is returned.
		/// An exception is thrown.
		/// </summary>
		/// <param name="vVal"></param>
		/// <param name="iTypeCode">Use one of the <see cref="DataTypes.enuPsTypeCodes"/> </param>
		/// <param name="vMin">Minimum range</param>
		/// <param name="vMax">Maximum range</param>
		/// <returns></returns>
		public static bool IsBetween(object vVal, enuPsTypeCodes iTypeCode, object vMin, object vMax, ExHandler.enuExHandling OnEx)
		{
			return IsBetween(vVal, iTypeCode, vMin, vMax, OnEx, "");
		}


		/// <summary>
		/// Checks whether a given value is between a given range. On error a boolean value is returned.
		/// An exception is thrown.
		/// </summary>
		/// <param name="vVal"></param>
		/// <param name="iTypeCode">Use one of the <see cref="DataTypes.enuPsTypeCodes"/> </param>
		/// <param name="vMin">Minimum range</param>
		/// <param name="vMax">Maximum range</param>
		/// <returns></returns>
		public static bool IsBetween(object vVal, enuPsTypeCodes iTypeCode, object vMin, object vMax, ExHandler.enuExHandling OnEx, string fieldname)
		{
			ExHandler ex = new ExHandler();
			string vErr;
			
			try
			{
				// Error text in the form "field=value", used by the range and format messages
				// below.
				vErr = fieldname + "=" + CString(vVal);

				switch (iTypeCode)
				{
					case DataTypes.enuPsTypeCodes.TypeString:
						// For strings, vMin and vMax are length limits, and a limit of 0 or a
						// non-numeric one turns that check off. With vMin 2 and vMax 5, "" raises
						// ErrRequired, "a" raises ErrValueNotInRange and "abcdef" raises
						// ErrValueTooLong with "5" as the extra text.
						if (CInt(vMin) > 0 && vVal.ToString().Length == 0)
						{
							ex.ThrowException(ExHandler.enuMsgNoPs.ErrRequired, fieldname, "");
						}
						if (CInt(vMin) > 0 && vVal.ToString().Length < CInt(vMin))
						{
							ex.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotInRange, vErr, "");
						}
						if (CInt(vMax) > 0 && vVal.ToString().Length > CInt(vMax))
						{
							ex.ThrowException(ExHandler.enuMsgNoPs.ErrValueTooLong, fieldname, vMax.ToString());
						}
						break;

					case DataTypes.enuPsTypeCodes.TypeInt16:
					case DataTypes.enuPsTypeCodes.TypeInt32:
					case DataTypes.enuPsTypeCodes.TypeInt64:
					case DataTypes.enuPsTypeCodes.TypeSingle:
					case DataTypes.enuPsTypeCodes.TypeDouble:	
					case DataTypes.enuPsTypeCodes.TypeDecimal:
						if (!IsNumeric(vVal))
						{
							ex.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotNumeric, vErr, "");
						}
						// A bound is enforced only when it is numeric, so passing null for vMin or
						// vMax leaves that side open.
						if (IsNumeric(vMin) && CNum(vVal) < CNum(vMin))
						{
							ex.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotInRange, vErr, "");
						}
						if (IsNumeric(vMax) && CNum(vVal) > CNum(vMax))
						{
							ex.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotInRange, vErr, "");
						}
						break;

					case DataTypes.enuPsTypeCodes.TypeDateTime:
					case DataTypes.enuPsTypeCodes.TypeDate:
						if (!IsDate(vVal))
						{
							ex.ThrowException(ExHandler.enuMsgNoPs.ErrInvalidDate, vErr, "");
						}
						// As with numbers, a date bound applies only if it converts to a date
						// itself.
						if (IsDate(vMin) && Convert.ToDateTime(vVal) < Convert.ToDateTime(vMin))
						{
							ex.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotInRange, vErr, "");
						}
						if (IsDate(vMax) && Convert.ToDateTime(vVal) > Convert.ToDateTime(vMax))
						{
							ex.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotInRange, vErr, "");
						}
						break;

					case DataTypes.enuPsTypeCodes.TypeDateOrNull:
					case DataTypes.enuPsTypeCodes.TypeDateTimeOrNull:
						// CString turns DBNull into "", so empty and DBNull values pass without a
						// check. Other values are checked as TypeDate, and since the nested call
						// throws, its failure is handled by this call's OnEx.
						if (CString(vVal) != "") 
						{
							IsBetween(vVal, enuPsTypeCodes.TypeDate, vMin, vMax, ExHandler.enuExHandling.ExThrow, fieldname);
						}
						break;

					case DataTypes.enuPsTypeCodes.TypeTime:
						if (!IsTime(vVal))
						{
							ex.ThrowException(ExHandler.enuMsgNoPs.ErrInvalidTime, vErr, "");
						}
						// Bounds apply only if they pass IsTime themselves; the comparison
						// converts both sides with Convert.ToDateTime.
						if (IsTime(vMin) && Convert.ToDateTime(vVal) < Convert.ToDateTime(vMin))
						{
							ex.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotInRange, vErr, "");
						}
						if (IsTime(vMax) && Convert.ToDateTime(vVal) > Convert.ToDateTime(vMax))
						{
							ex.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotInRange, vErr, "");
						}
						break;
				}
				return true;
			}
			catch (Exception ex1)
			{
				ex.HandleException(ex1, OnEx);
				return false;
			}
		}


		/// <summary>
		/// Converts the given value into a decimal value. On no convertable value a 0 is returned.
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static decimal CDecimal(object vVal)
		{
			// IsNumeric checks convertibility to double; only values that pass are converted, and
			// anything else gives 0.
			if (IsNumeric(vVal)) return System.Convert.ToDecimal(vVal);
			return 0;
		}

		
		/// <summary>
		/// Converts the given value into a double value. On no convertable value a 0 is returned.
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static Double CDouble(object vVal)
		{
			if (IsNumeric(vVal)) return System.Convert.ToDouble(vVal);
			return 0;
		}

		
		/// <summary>
		/// Converts the given value into a float value. On no convertable value a 0 is returned.
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static float CFloat(object vVal)
		{
			if (IsNumeric(vVal)) return System.Convert.ToSingle(vVal);
			return 0;
		}

		
		/// <summary>
		/// Converts the given value into a integer value. On no convertable value a 0 is returned.
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static int CInt(object vVal)
		{
			// Convert.ToInt32 rounds a fractional double to the nearest integer, with ties going
			// to the even one, so 3.7 gives 4 and 2.5 gives 2.
			if (IsNumeric(vVal)) return System.Convert.ToInt32(vVal);
			return 0;
		}

		
		/// <summary>
		/// Converts the given value into a double value. On no convertable value a 0 is returned.
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static double CNum(object vVal)
		{
			// Same result as CDouble, but a conversion that still throws after IsNumeric gives 0
			// instead of reaching the caller.
			try
			{
				if (IsNumeric(vVal)) return System.Convert.ToDouble(vVal);
				return 0;
			}
			catch
			{
				return 0;
			}
			
		}

		
		/// <summary>
		/// Converts the given value into a string value. On no convertable value an empty string is returned.
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static string CString(object vVal)
		{
			// DBNull maps to the empty string, which callers such as IsBetween's OrNull case
			// compare against.
			if (Convert.IsDBNull(vVal)) return "";
			return System.Convert.ToString(vVal);
		}

		
		/// <summary>
		/// Converts a boolean value to a SQL expression e.g. -1 (Access) or 1 if CBoolean(val) is true, otherwise 0.
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public static object CSqlBool(object val, enuDatabases database)
		{
			if (CBoolean(val))
			{
				// Access stores true as -1 and the other engines as 1, so an input of "yes" gives
				// -1 for ACCESS and 1 for SQL_SERVER. False gives 0 on all of them.
				if (database == enuDatabases.ACCESS) return -1;
				else return 1;
			}
			else
			{
				return 0;
			}
		}


		/// <summary>
		/// Converts a date/datetime/time value to a SQL expression e.g. #1/1/00# if the date is 1/1/00 instead "mm/dd/yy"
		/// </summary>
		/// <param name="vParam"></param>
		/// <returns></returns>
		public static string CSqlDate(object vVal, enuDatabases database)
		{
			DateTime vRet;

			try
			{
				if (IsDate(vVal))
				{
					vRet = Convert.ToDateTime(vVal);
					if (database == enuDatabases.ACCESS)
					{
						// The Access literal is month-first and unpadded, e.g. 5 March 2021 gives
						// "#3/5/2021#".
						return "#" + vRet.Month + "/" + vRet.Day + "/" + vRet.Year + "#";
					}
					else
					{
						// Other engines get a quoted ToShortDateString, whose field order and
						// separators follow the current culture.
						return "'" + vRet.ToShortDateString() + "'";
					}
				}
				else
				{
					// Returned as the SQL keyword text so it can be placed straight into a
					// statement.
					return "null";
				}
			}
			catch
			{
				return "null";
			}
		}


		/// <summary>
		/// Converts a date value to a SQL datetime expression e.g. #1/1/00 01:20:12# if paramater is 1/1/00 01:20:12
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static string CSqlDateTime(object vVal, enuDatabases database)
		{
			DateTime vRet;

			try
			{
				if (IsDate(vVal))
				{
					vRet = Convert.ToDateTime(vVal);

					if (database == enuDatabases.ACCESS)
					{
						// Time parts are zero-padded, e.g. 5 March 2021 9:05:07 gives "#3/5/2021
						// 09:05:07#".
						return "#" + vRet.Month + "/" + vRet.Day + "/" + vRet.Year + " " + vRet.Hour.ToString("00") + ":" + vRet.Minute.ToString("00") + ":" + vRet.Second.ToString("00")  + "#";
					}
					else
					{
						return "'" + vRet.ToShortDateString() + " " + vRet.Hour.ToString("00") + ":" + vRet.Minute.ToString("00") + ":" + vRet.Second.ToString("00")  + "'";
					}
				}
				else
				{
					return "null";
				}
			}
			catch
			{
				return "null";
			}
		}


		/// <summary>
		/// Converts a number to a SQL expression e.g. 987.56 if paramater is 987,56 !
		/// INFO: the decimal sign depends on the actual windows setting !
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public static string CSqlNum(object vVal)
		{
			try
			{
                // Non-numeric input becomes 0 through CDouble, which gives "0".
                double Retval = CDouble(vVal);
				// Double.ToString uses the culture's decimal sign, so in a culture that uses ","
				// the value 987.56 first prints as "987,56" and then becomes "987.56".
				return Retval.ToString().Replace(SysDecimalSign, ".");
			}
			catch
			{
				return "0";
			}
		}


		/// <summary>
		/// Converts the given parameter into a string with apostrophes e.g. 'Hallo ' if paramaters is Hallo.
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public static string CSqlString(object vVal, enuDatabases database)
		{
			try
			{
				// Each apostrophe is doubled so the text stays one SQL literal, e.g. O'Neil gives
				// 'O''Neil'.
				string vRet = CString(vVal).Replace("'", "''");
				return("'" + vRet + "'");
			}
			catch
			{
				return("''");
			}
		}


		/// <summary>
		/// Converts the given parameter into a value to insert into a SQL databse e.g. 'Hallo ' or 987.56
		/// The used database is AS ACCESS
		/// </summary>
		/// <param name="vParam"></param>
		/// <param name="iTypeCode"></param>
		/// <returns></returns>
		public static object CSqlVal(object vVal, enuPsTypeCodes iTypeCode)
		{
			return CSqlVal(vVal, iTypeCode, enuDatabases.ACCESS);
		}


		/// <summary>
		/// Converts the given parameter into a value to insert into a SQL databse e.g. 'Hallo ' or 987.56
		/// The used database is the given one
		/// </summary>
		/// <param name="vParam"></param>
		/// <param name="iTypeCode"></param>
		/// <returns></returns>
		public static object CSqlVal(object vVal, enuPsTypeCodes iTypeCode, enuDatabases database)
		{
			string Retval;
			DateTime vRet;

			switch (iTypeCode)
			{
				case enuPsTypeCodes.TypeBoolean:
					return(CSqlBool(vVal, database));

				case enuPsTypeCodes.TypeString:
				case enuPsTypeCodes.TypeUcaseString:
					// Uses ToString directly rather than CString and has no try block, so a
					// failure here reaches the caller.
					Retval = vVal.ToString().Replace("'", "''");
					return("'" + Retval + "'");

				case enuPsTypeCodes.TypeInt16:
				case enuPsTypeCodes.TypeInt32:
				case enuPsTypeCodes.TypeInt64:
				case enuPsTypeCodes.TypeSingle:
				case enuPsTypeCodes.TypeDouble:
				case enuPsTypeCodes.TypeDecimal:
					return(CSqlNum(vVal));

				case enuPsTypeCodes.TypeDateOrNull:
				case enuPsTypeCodes.TypeDate:
					return(CSqlDate(vVal, database));

				case enuPsTypeCodes.TypeTime:
					if (IsDate(vVal))
					{
						vRet = Convert.ToDateTime(vVal);
						// Hour, minute and second are not padded here, e.g. 9:05:07 gives '9:5:7'.
						return("'" + vRet.Hour + ":" + vRet.Minute + ":" + vRet.Second + "'");
					}
					else
					{
						return("null");
					}

				case enuPsTypeCodes.TypeDateTime:
				case enuPsTypeCodes.TypeDateTimeOrNull:
					return(CSqlDateTime(vVal, database));
				
				default:
					// Type codes not listed, such as TypeMemo, TypeEncryptedString or TypeObject,
					// are returned unchanged rather than quoted.
					return(vVal);
			}
		}


		/// <summary>
		/// Converts a value to the specified type
		/// e.g. 1.2 if paramters are ("1.2", enuPsTypeCodes.TypeDouble)
		/// </summary>
		/// <param name="vVal"></param>
		/// <param name="iTypeCode"></param>
		/// <returns></returns>
		public static object CVal(object vVal, enuPsTypeCodes iTypeCode)
		{
			// The boxed result type follows the code: all three integer codes give an Int32 and
			// all three real codes give a double. TypeDateTime, TypeTime and TypeString fall to
			// default and come back as strings.
			switch (iTypeCode)
			{
				case enuPsTypeCodes.TypeBoolean:
					return(CBoolean(vVal));

				case enuPsTypeCodes.TypeUcaseString:
					return(CString(vVal).ToUpper());

				case enuPsTypeCodes.TypeInt16:
				case enuPsTypeCodes.TypeInt32:
				case enuPsTypeCodes.TypeInt64:
					return(CInt(vVal));

				case enuPsTypeCodes.TypeSingle:
				case enuPsTypeCodes.TypeDouble:
				case enuPsTypeCodes.TypeDecimal:
					return(CDouble(vVal));

				case enuPsTypeCodes.TypeDateOrNull:
				case enuPsTypeCodes.TypeDate:
					return(CDate(vVal));

				default:
					return(CString(vVal));
			}
		}

		/// <summary>
		/// Gibt zu einem boolschen Wert die moegliche Zeichenfolge "Ja" oder "Nein" zurueck. Wird kein boolscher Wert uebergeben
		/// so wird eventuell ein false Wert zurueckgegeben.
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public static String CJaNein(object val)
		{
			// Uses CBoolean's rules, so only bools and the listed words give "Ja"; anything else,
			// including null, gives "Nein".
			return CBoolean(val) ? "Ja" : "Nein";
		}

		public static String CYesNo(object val)
		{
			return CBoolean(val) ? "Yes" : "No";
		}

		#endregion

		#region Value formating methods

		/// <summary>
		/// Returns the given value as string formatted by the given data type
		/// </summary>
		/// <param name="vVal"></param>
		/// <param name="iTypeCode"></param>
		/// <returns></returns>
		public static string FormatValue(object vVal, enuPsTypeCodes iTypeCode)
		{
			switch (iTypeCode)
			{
				case DataTypes.enuPsTypeCodes.TypeSingle:
				case DataTypes.enuPsTypeCodes.TypeDouble:
				case DataTypes.enuPsTypeCodes.TypeDecimal:
					return DataHandler.FormatValue(vVal, cFormatCurrency);

				case DataTypes.enuPsTypeCodes.TypeDate:
					return DataHandler.FormatValue(vVal, "d");

				case DataTypes.enuPsTypeCodes.TypeDateOrNull:
					// A non-date gives an empty string here, whereas TypeDate would go through
					// CDate and show the fallback midnight date.
					if (IsDate(vVal))
					{
						return FormatValue(vVal, DataTypes.enuPsTypeCodes.TypeDate);
					}
					else
					{
						return "";
					}

				case DataTypes.enuPsTypeCodes.TypeTime:
					// "HH:mm" matches none of FormatValue's special cases and a DateTime is not
					// numeric, so it usually ends in the composite-format branch.
					return DataHandler.FormatValue(vVal, "HH:mm");

				default:
					return DataHandler.CString(vVal);
			}
		}


		/// <summary>
		/// Returns the given value as string formatted by the given format
		/// </summary>
		/// <param name="vVal"></param>
		/// <param name="iTypeCode"></param>
		/// <returns></returns>
		public static string FormatValue(Object vVal, string Format)
		{
			try
			{
				// The checks run in order: empty format, the "shortdate" alias in any case, the
				// date patterns "d" and "t", numeric values, and then a composite format for
				// everything else.
				if (Format.Length == 0)
				{
					return vVal.ToString();
				}
				else if (Format.ToLower() == "shortdate")
				{
					return FormatValue(vVal, "d");
				}
				else if (Format == "d" || Format == "t")
				{
					// The value goes through CDate, so a value that is not a date prints as the
					// fallback midnight value, not as an error.
					return DataHandler.CDate(vVal).ToString(Format);
				}
				else if (DataHandler.IsNumeric(vVal))
				{
					// Numeric strings are converted first so that custom numeric formats work on
					// text input, e.g. "1234.5" with cFormatCurrency.
					return DataHandler.CDouble(vVal).ToString(Format);
				}
				else
				{
					return string.Format("{0:" + Format + "}", vVal); 
			}
			}
			catch
			{
				// On any format failure the unformatted ToString is returned.
				return vVal.ToString();
			}
		}
		#endregion


		#region Checkup methods


		/// <summary>
		/// Returns true if passed value is boolean
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static bool IsBoolean(object vVal)
		{
			try
			{
				// A type test, not a parse: "true", 1 or "ja" all give false here.
				if ((vVal is bool))
				{
					return(true);
				}
				return(false);
			}
			catch
			{
				return(false);
			}
		}


		/// <summary>
		/// Returns true if passed value is a date
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static bool IsDate(object vVal)
		{
			bool Retval = false;

			try
			{
				if (vVal != null)
				{
					DateTime Check_Date = Convert.ToDateTime(vVal); 
					// AddDays(-1) throws for DateTime.MinValue, so that value is reported as not a
					// date.
					Check_Date = Check_Date.AddDays(-1);
					Retval = true;
				}
			}
			catch
			{
			}

			return Retval;
		}


		/// <summary>
		/// Returns true if passed value is a datetime
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static bool IsDateTime(object vVal)
		{
			bool Retval = false;

			try
			{
				// Depends on the culture's ToString output: in a 24-hour culture a midnight value
				// contains "00:00:00" and counts as date-only.
				if (IsDate(vVal) && vVal.ToString().IndexOf(mcDateNull) == -1) Retval = true;
			}
			catch
			{
			}

			return Retval;
		}


		/// <summary>
		/// Returns true if passed value is of type TIME 
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static bool IsTime(object vVal)
		{
			bool Retval = false;

			try
			{
				char[] toSplit = ":".ToCharArray();
				// Accepts "h:m" or "h:m:s" text with hour 0..23 and minute and second 0..60, e.g.
				// "12:30" and "12:30:45" pass while "24:00" and "12" fail.
				string[] timeUnits = vVal.ToString().Split(toSplit);

				if (timeUnits.Length >= 2 && timeUnits.Length <= 3)
				{
					// ExIgnore is passed so a bad piece just yields false rather than raising an
					// error.
					if (IsBetween(timeUnits[0], enuPsTypeCodes.TypeInt16, 0, 23, ExHandler.enuExHandling.ExIgnore) && IsBetween(timeUnits[1], enuPsTypeCodes.TypeInt16, 0, 60, ExHandler.enuExHandling.ExIgnore))
					{
						if (timeUnits.Length == 2)
						{
							Retval = true;
						}
						else
						{
							Retval = IsBetween(timeUnits[2], enuPsTypeCodes.TypeInt16, 0, 60, ExHandler.enuExHandling.ExIgnore);
						}
					}
				}
			}
			catch
			{
			}

			return Retval;
		}


		/// <summary>
		/// Return true if passed value is a number
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static bool IsNumeric(object vVal)
		{
			try
			{
				// Parsing follows the current culture, and a bool converts too, so true counts as
				// numeric.
				System.Convert.ToDouble(vVal);
				return(true);
			}
			catch
			{
				return(false);
			}
		}


		/// <summary>
		/// Return true if passed data type is a number
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static bool IsNumericType(DataTypes.enuPsTypeCodes type)
		{
			switch (type)
			{
				case enuPsTypeCodes.TypeInt16:
				case enuPsTypeCodes.TypeInt32:
				case enuPsTypeCodes.TypeInt64:
				case enuPsTypeCodes.TypeSingle:
				case enuPsTypeCodes.TypeDouble:
				case enuPsTypeCodes.TypeDecimal:
					return true;

				default:
					return false;
			}
		}


		/// <summary>
		/// Return true if passed data type is a number
		/// </summary>
		/// <param name="vVal"></param>
		/// <returns></returns>
		public static bool IsNumericType(Type type)
		{
			// Matches on the short type name, so UInt16 counts as numeric while Byte, UInt32 and
			// UInt64 do not.
			switch (type.Name.ToUpper())
			{
				case "DECIMAL":
				case "INT16":
				case "UINT16":
				case "INT32":
				case "SINGLE":
				case "DOUBLE":
				case "INT64":
					return true;

				default:
					return false;
			}
		}
		#endregion


		#region Other methods


		/// <summary>
		/// Converts a .NET Framework System.Type type to a DataTypes.enuPsTypeCodes type.
		/// </summary>
		/// <param name="iType"></param>
		/// <returns></returns>
		public static DataTypes.enuPsTypeCodes CSystem2PsType(System.Type iType)
		{
			// DateTime maps to TypeDate, not TypeDateTime, and unlisted types such as Int64 or
			// Byte map to TypeObject.
			switch (iType.Name.ToUpper())
			{
				case "BOOLEAN":
					return(enuPsTypeCodes.TypeBoolean);
				case "DATETIME":
					return(enuPsTypeCodes.TypeDate);
				case "DECIMAL":
					return(enuPsTypeCodes.TypeDecimal);
				case "INT16":
				case "UINT16":
					return(enuPsTypeCodes.TypeInt16);
				case "INT32":
					return(enuPsTypeCodes.TypeInt32);
				case "SINGLE":
					return(enuPsTypeCodes.TypeSingle);
				case "DOUBLE":
					return(enuPsTypeCodes.TypeDouble);
				case "STRING":
					return(enuPsTypeCodes.TypeString);

				default:
					return(enuPsTypeCodes.TypeObject);
			}
		}


		/// <summary>
		/// -- incompatible with SQL Server CE --
		/// </summary>
		/// <param name="iType"></param>
		/// <returns></returns>
		public static int CPsType2Int(DataTypes.enuPsTypeCodes iType)
		{
			// Must stay the exact inverse of CInt2PsType, e.g. TypeTime gives 26 and 26 gives
			// TypeTime. Codes with no case give 0, which CInt2PsType maps back to TypeObject.
			switch (iType)
			{
				case enuPsTypeCodes.TypeBoolean:
					return(1);
				case enuPsTypeCodes.TypeInt16:
					return(7);
				case enuPsTypeCodes.TypeInt32:
					return(9);
				case enuPsTypeCodes.TypeInt64:
					return(10);
				case enuPsTypeCodes.TypeSingle:
					return(11);
				case enuPsTypeCodes.TypeDouble:
					return(12);
				case enuPsTypeCodes.TypeDecimal:
					return(13);
				case enuPsTypeCodes.TypeDateTime:
					return(14);
				case enuPsTypeCodes.TypeString:
					return(15);
				case enuPsTypeCodes.TypeUcaseString:
					return(24);
				case enuPsTypeCodes.TypeDateOrNull:
					return(25);
				case enuPsTypeCodes.TypeTime:
					return(26);
				case enuPsTypeCodes.TypeDate:
					return(27);
				case enuPsTypeCodes.TypeMemo:
					return(28);
				case enuPsTypeCodes.TypeDateTimeOrNull:
					return(29);
				case enuPsTypeCodes.TypeEncryptedString:
					return(36);

				default:
					return(0);
			}
		}


		/// <summary>
		/// Konvertiert Access OLE DB Datentypen (OLE DB type indicator for ADO Schema recordset)
		/// http://support.microsoft.com/kb/q137108/
		/// -- incompatible with SQL Server CE --
		/// </summary>
		/// <param name="iType"></param>
		/// <returns></returns>
		public static DataTypes.enuPsTypeCodes CInt2PsType(int iType)
		{
			// Any number with no case here, including 0, gives TypeObject.
			switch (iType)
			{
				case 1:
					return(enuPsTypeCodes.TypeBoolean);
				case 7:
					return(enuPsTypeCodes.TypeInt16);
				case 9:
					return(enuPsTypeCodes.TypeInt32);
				case 10:
					return(enuPsTypeCodes.TypeInt64);
				case 11:
					return(enuPsTypeCodes.TypeSingle);
				case 12:
					return(enuPsTypeCodes.TypeDouble);
				case 13:
					return(enuPsTypeCodes.TypeDecimal);
				case 14:
					return(enuPsTypeCodes.TypeDateTime);
				case 15:
					return(enuPsTypeCodes.TypeString);
				case 24:
					return(enuPsTypeCodes.TypeUcaseString);
				case 25:
					return(enuPsTypeCodes.TypeDateOrNull);
				case 26:
					return(enuPsTypeCodes.TypeTime);
				case 27:
					return(enuPsTypeCodes.TypeDate);
				case 28:
					return(enuPsTypeCodes.TypeMemo);
				case 29:
					return(enuPsTypeCodes.TypeDateTimeOrNull);
				case 36:
					return(enuPsTypeCodes.TypeEncryptedString);

				default:
					return(enuPsTypeCodes.TypeObject);
			}
		}
		

		/// <summary>
		/// Gibt den negativen Betrag des gegebenen Werts zurueck (aus -10 oder +10 wird -10)
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static float NegateValue(Object value)
		{
			// Always returns a non-positive value, e.g. 10 and -10 both give -10, and non-numeric
			// input goes through CDouble as 0.
			return System.Convert.ToSingle(Math.Abs(CDouble(value)) * -1);
		}


		/// <summary>
		/// Returns the system decimal sign (probably , or .)
		/// </summary>
		public static string SysDecimalSign
		{
			get
			{
				// Formats 1.1 under the current culture and removes the digits, leaving only the
				// separator, e.g. "1,1" gives ",". CSqlNum uses it to normalise decimals.
				string strLocal = System.Convert.ToString(1.1f);
				return strLocal.Replace("1", "");
			}
		}


		public static String Zero2Space(object vVal)
		{
			// Only the exact text "0" is blanked; "0.0", "00" and DBNull (which CString makes "")
			// are returned as their strings.
			if (CString(vVal) == "0")
			{
				return "";
			}
			else
			{
				return CString(vVal);
			}
		}
		#endregion
	}
}
