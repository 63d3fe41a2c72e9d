/*
 * Converts loosely typed values from forms and data rows into .NET types, checks them against
 * ranges, turns them into SQL literal text and dialect-specific SQL expressions, and formats them
 * for display. Everything is static and keeps no mutable state, so calls need no order. The C*
 * converters lean on the Is* predicates and fall back to 0, "" or midnight instead of throwing.
 * CheckValue and CheckWeek hand off to IsBetween, which raises its errors through ExHandler with
 * ExThrow so that the outer method's catch can apply the caller's OnEx. CSqlVal dispatches by type
 * code to CSqlBool, CSqlNum, CSqlDate and CSqlDateTime, which read the current culture.
 */
using System;
using System.Text;
using System.Management;
using System.Runtime;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

using SDGlobalSettings;
using SDSkins;

namespace ZallaFen {
    /// <summary>
    /// A holder of static helpers; it derives from DataTypes, which is how enuSDTypeCodes is used
    /// here without qualification.
    /// </summary>
    public class DataHandler : DataTypes {
        /// <summary>
        /// Two decimals with group separators, with the separator characters taken from the current
        /// culture. FormatValue uses it for floating types, and FormatPrice uses it for 2 decimals
        /// and for any count outside 0 to 5.
        /// </summary>
        public const string cFormatCurrency = "#,##0.00";
        /// <summary>
        /// A time-only text. CDate and CDateOnly parse it as their fallback, giving midnight on the
        /// date that DateTime parsing fills in. IsDateTime searches a value's text for it.
        /// </summary>
        public const string mcDateNull = "00:00:00";
        /// <summary>
        /// EncryptString pairs these characters with the input characters by position, so the input
        /// can be at most this long before the loop stops.
        /// </summary>
        private const string cCryptoKey = @"CRYPTO_KEY_PLACEHOLDER";

        // Type code names the forms assign to a data control's TypeCode.
        public static class SupportedDataTypes
        {
            /// <summary>
            /// Integer codes of the matching enuSDTypeCodes members, for places that store a type
            /// as a plain int.
            /// </summary>
            public const int dtInteger = (int)enuSDTypeCodes.TypeInt32;
            public const int dtText = (int)enuSDTypeCodes.TypeString;
        }

        /// <summary>
        /// Csql carries the string type code as an int constant.
        /// </summary>
        public static class enuSqlType { public const int Csql = (int)enuSDTypeCodes.TypeString; }

        // The document types (IDs of tblDocs_Types; Todo and Appointment are the schedule's own).
        public enum enuTableDocTypes
        {
            Offer = 10, Order = 15, ServiceOrder = 20, ProductionOrder = 21, DeliveryNote = 25, Invoice = 30, ProformaInvoice = 31,
            // Todo, Appointment: the template docs whose head data dialog defines their series, as the main window opens them (order 85, invoice 87; 86 has the service head)
            CreditNote = 35, CashSales = 45, RequestForQuotation = 52, Purchase = 50, Todo = 85, Appointment = 87
        }

        // The kinds of objects (letters, mails, calculations) kept as documents of an address.
        public enum ObjectTypes { Calcs_Tool = 3, Calcs = 5, Objects = 80, Letters = 90, EmailPopImap = 95, EmailMapi = 96, DefinedPrintType = 99 }

        /// <summary>
        /// Many names share a value, so any alias reaches the same switch case as its base name
        /// (MSAccess is handled as Access). ToString or Enum.GetName on such a value yields only
        /// one of the names that share it.
        /// </summary>
        public enum SupportedDatabases : int
        {
            Access = 1,
            MSSQL = 2,
            MySQL = 3,
            Oracle = 4,
            PostgreSQL = 5,
            SQLAzure = 6,
            // names the callers use: the same database under another name
            ACCESS = Access, ACCSS = Access, Access2003 = Access, AccessDB = Access, AccessMDB = Access, AccessOdbc = Access, AccessOleDb = Access, Default = Access, Jet = Access, LocalAccess = Access, MSAccess = Access, MSAccess2000 = Access, MehrzweckTable = Access, MicrosoftAccess = Access, MsAccess = Access, MyDB = Access, SystemWithMsAccess = Access, dbAccess = Access, vblMsAccess = Access,
            MSQL = MSSQL, MSSQLSERVERNATIVE = MSSQL, MSSQLServer = MSSQL, MSSql = MSSQL, MSSqlServer = MSSQL, Microsoft = MSSQL, MicrosoftSql = MSSQL, MsSQL = MSSQL, MsSql = MSSQL, MsSql2000 = MSSQL, MsSqlServer = MSSQL, SQLServer = MSSQL, SQLServerDotNet = MSSQL, SQL_Server = MSSQL, Sql = MSSQL, SqlServer = MSSQL, SqlServer2005 = MSSQL, SqlServer2008 = MSSQL, System = MSSQL, vblMsSqlNative = MSSQL, vblMsSqlServer = MSSQL,
            MYSQL = MySQL, MYSQLNATIVE = MySQL, MySQLOdbc = MySQL, MySQL_Connector = MySQL, MySql = MySQL, MySqlNonNative = MySQL, MySqlWithODBC = MySQL, MySql_4_1 = MySQL, MySql_Connector = MySQL, MySql_Odbc = MySQL, mySQL = MySQL, vblMySql = MySQL,
            Postgre = PostgreSQL, PostgreSql = PostgreSQL, Supabase = PostgreSQL,
            Azure = SQLAzure, AzureSQL = SQLAzure, SQL_AzureDB = SQLAzure, SqlAzure = SQLAzure,
            // databases the code names that none of the values above stands for
            ODBC = 7, Odbc = ODBC,
            OleDb = 8, OleDB = OleDb, Oledb = OleDb, OleDbProvider = OleDb, Ado = OleDb,
            SQLite = 9, SQLLite = SQLite, SqLite = SQLite, Sqlite = SQLite, Sqlite2 = SQLite, vblSqLite = SQLite,
            SQLCompact = 10, SQLServerCompact = SQLCompact, SqlCE = SQLCompact, SqlCe = SQLCompact, SqlServerCE = SQLCompact, SqlServerCe = SQLCompact,
            Firebird = 11, Firebird2 = Firebird,
            Advantage = 12,
            Paradox = 13,
            DB2 = 14,
            Excel = 15,
            PERVASIVE = 16, btrieve = PERVASIVE,
            SQLAnywhere = 17,
            MonetDB = 18,
            MaxDB = 19,
            Cosmos = 20,
            DBL = 21,
            MySqlConnector = 22,
            SqlServerNet = 23,
            MsSql2005 = 24,
            MsSql2008 = 25,
            ODBC_SQLServer = 26, ODBCSQLServer = ODBC_SQLServer,
            ODBC_Access = 27,
            MariaDB = 28, Maria = MariaDB, MariaDb = MariaDB,
            btrieve64 = 29,
            SQLServerExpress = 30, SqlExpress = SQLServerExpress, SqlServerExpress = SQLServerExpress,
            MicrosoftSqlServer = 31,
            OleDbSqlServer = 32,
            OdbcMsSqlServerDriver = 33,
            MsSqlServerExtern = 34,
            SqlServerLocalDB = 35,
            MySqlEF = 36,
            Access2007 = 37, MsAccess2007 = Access2007, AccessAcE2007 = Access2007,
        }

        /// <summary>
        /// This function verifies, if a given string value is null and replaces
        /// it with an empty string afterwards
        /// </summary>
        /// <param name="TableField"></param>
        /// <param name="DataBaseType"></param>
        /// <returns></returns>
        public static string IsNullCondition(string TableField, SupportedDatabases DataBaseType)
        {
            // Any database without a case leaves result as "", and "" is then returned as the
            // expression.
            string result = "";
            try
            {
                switch (DataBaseType)
                {
                    case SupportedDatabases.Access:
                        // Access has no ISNULL with a fallback, so IIF tests for NULL and picks ''
                        // or the field.
                        result = "IIF("+TableField + " Is NULL,''," + TableField+")";
                        break;
                    case SupportedDatabases.MSSQL:
                    case SupportedDatabases.Oracle:
                    case SupportedDatabases.SQLAzure:
                        result = "ISNULL(" + TableField + ", '')";
                        break;
                    case SupportedDatabases.MySQL:
                        // A field that is already backticked, or any text containing "select" in
                        // any case (such as a subquery), is passed through unquoted so that its
                        // own quoting is kept.
                        if (TableField.StartsWith("`") || TableField.ToLower().Contains("select") )
                        {
                            result = "IFNULL(" + TableField + ", '')";
                        }
                        else if (TableField.Contains("."))
                        {
                            // Only the first two dot parts are used: "t.Name" gives
                            // IFNULL(t.`Name`, ''), and a third part such as "s.t.c" is dropped.
                            string[] fields = TableField.Split(".".ToCharArray());
                            result = "IFNULL(" + fields[0] + ".`" + fields[1] + "`, '')"; 
                        }
                        else
                        {
                            result = "IFNULL(`" + TableField + "`, '')";
                        }
                        break;
                    case SupportedDatabases.PostgreSQL:
                        result = "CASE " + TableField + " WHEN " + TableField + " IS NULL THEN '' ELSE " + TableField + " END";
                        break;
                }
                return result;
            }
            catch
            {
                // A null TableField on the MySQL path throws inside the try, and the catch returns
                // the still-empty result.
                return result;
            }
        }

        /// <summary>
        /// This function verifies if a field is NULL and replaces it with the given second field if so
        /// </summary>
        /// <param name="TableField"></param>
        /// <param name="TableField2"></param>
        /// <param name="DataBaseType"></param>
        /// <returns></returns>
        public static string IsNullCondition(string TableField, string TableField2, DataHandler.SupportedDatabases DataBaseType)
        {
            // Works like the one-argument overload, but TableField2 is inserted verbatim as the
            // fallback. It can therefore be another column, a literal with its own quotes, or an
            // expression.
            string result = "";
            try
            {
                switch (DataBaseType)
                {
                    case SupportedDatabases.Access:
                        result = "IIF(" + TableField + " Is NULL," + TableField2 + "," + TableField + ")";
                        break;
                    case SupportedDatabases.MSSQL:
                    case SupportedDatabases.Oracle:
                    case SupportedDatabases.SQLAzure:
                        result = "ISNULL(" + TableField + ", " + TableField2 + ")"; break;
                    case SupportedDatabases.MySQL:
                        if (TableField.StartsWith("`") || TableField.ToLower().Contains("select"))
                        {
                            result = "IFNULL(" + TableField + ", " + TableField2 + ")";
                        }
                        else if (TableField.Contains("."))
                        {
                            string[] fields = TableField.Split(".".ToCharArray());
                            result = "IFNULL(" + fields[0] + ".`" + fields[1] + "`, " + TableField2 + ")";
                        }
                        else
                        {
                            result = "IFNULL(`" + TableField + "`, " + TableField2 + ")";
                        }
                        break;
                    case SupportedDatabases.PostgreSQL:
                        result = "CASE " + TableField + " WHEN " + TableField + " IS NULL THEN " + TableField2 + " ELSE " + TableField + " END";
                        break;
                }
                return result;
            }
            catch
            {
                return result;
            }
        }

        /// <summary>
        /// Returns a string for an SQL statement which checks whether a field is numeric or not:
        /// </summary>
        /// <param name="TableField"></param>
        /// <param name="DataBaseType"></param>
        /// <returns></returns>
        public static string IsNumericCondition(string TableField, DataHandler.SupportedDatabases DataBaseType)
        {
            string result = "";
            try
            {
                // Access and the SQL Server family share the built-in IsNumeric call, while MySQL
                // and PostgreSQL get a pattern match. Other databases yield "".
                switch (DataBaseType)
                {
                    case SupportedDatabases.Access:
                    case SupportedDatabases.MSSQL:
                    case SupportedDatabases.Oracle:
                    case SupportedDatabases.SQLAzure:
                        result = "IsNumeric(" + TableField + ")"; break;
                    case SupportedDatabases.MySQL:
                    case SupportedDatabases.PostgreSQL:
                        // The pattern accepts only unsigned digit runs, so "12.5" or "-3" does not
                        // match here, whereas IsNumeric on the other engines accepts them.
                        result = TableField + " REGEXP('(^[0-9]+$)')"; break;
                }
                return result;
            }
            catch
            {
                return result;
            }
        }

        /// <summary>
        /// Convert to boolean
        /// </summary>
        /// <param name="vVal"></param>
        /// <returns></returns>
        public static bool CBoolean(object vVal)
        {
            bool result;
            try
            {
                // A real bool is returned as is. Any other value is compared by its text.
                if (IsBoolean(vVal)) { return Convert.ToBoolean(vVal); }
                // The comparison ignores case, so "YES", "Ja" and "1" give true. Anything else,
                // including "0" or "2", gives false.
                string[] checkValues = { "1", "ja", "on", "oui", "true", "yes" };
                for (int iVal = 0; iVal < checkValues.Length; iVal++)
                {
                    if (string.Compare(vVal.ToString(), checkValues[iVal], true) == 0)
                    { return true; }
                }
                result = false;
            }
            catch
            {
                // A null vVal makes vVal.ToString() throw, and this catch turns it into false.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Convert to DateTime
        /// </summary>
        /// <param name="vVal"></param>
        /// <returns></returns>
        public static DateTime CDate(object vVal) {
            // Anything IsDate rejects (null, DBNull, numbers, unparsable text) yields midnight
            // from mcDateNull instead of an exception.
            if (IsDate(vVal)) {
                return Convert.ToDateTime(vVal);
            } else {
                return Convert.ToDateTime(mcDateNull);
            }
        }

        /// <summary>
        /// This function returns a string formatted in ShortDateString-format if the given value is a valid
        /// date. Otherwise, an empty string will be returned.
        /// </summary>
        /// <param name="vVal"></param>
        /// <returns></returns>
        public static string FDate(object vVal)
        {
            // The short date pattern of the current culture decides the output. A non-date gives
            // "" rather than a placeholder.
            if (IsDate(vVal))
            {
                return Convert.ToDateTime(vVal).ToShortDateString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Convert to datetime without time-values (e.g. 01.01.2007 <b>00:00:00</b>)
        /// </summary>
        /// <param name="vVal"></param>
        /// <returns></returns>
        public static System.DateTime CDateOnly(object vVal) {
            if (IsDate(vVal)) {
                DateTime date = CDate(vVal);
                // Rebuilding from year, month and day drops the time part. A value with hour 14
                // becomes the same day at 00:00:00.
                return new DateTime(CInt(date.Year), CInt(date.Month), CInt(date.Day), 0, 0, 0);
            } else {
                return Convert.ToDateTime(mcDateNull);
            }
        }

        /// <summary>
        /// This function is designed to verify that a given value meets defined
        /// allowed values, such as minimum and maximum for numerics, and min and
        /// max length for strings.
        /// </summary>
        /// <param name="vVal"></param>
        /// <param name="iTypeCode"></param>
        /// <param name="vMin"></param>
        /// <param name="vMax"></param>
        /// <param name="OnEx"></param>
        /// <returns></returns>
        public static bool CheckValue(object vVal, enuSDTypeCodes iTypeCode, object vMin, object vMax, ExHandler.enuExHandling OnEx) {
            // An empty field name means that error texts carry only the value.
            return CheckValue(vVal, iTypeCode, vMin, vMax, OnEx, "");
        }

        public static bool CheckValue(object vVal, enuSDTypeCodes iTypeCode, object vMin, object vMax, ExHandler.enuExHandling OnEx, string fieldname) {
            // A new ExHandler per call. It is used both to raise a typed error and, in the catch,
            // to treat it according to OnEx.
            ExHandler exHandler = new ExHandler();
            try {
                // Every branch raises instead of returning false, so one catch decides the
                // outcome. A type code without a case passes unchecked and returns true.
                switch (iTypeCode) {
                    case enuSDTypeCodes.TypeBoolean:
                        // Only an actual bool passes. A text "true" is rejected because IsBoolean
                        // checks the runtime type.
                        if (!IsBoolean(vVal)) { exHandler.ThrowException(ExHandler.enuMsgNoPs.ErrInvalidValue, fieldname + CString(vVal)); } break;
                    case enuSDTypeCodes.TypeString:
                        // For strings, vMin and vMax are length limits, not values; see the
                        // TypeString branch of IsBetween.
                        IsBetween(vVal, iTypeCode, vMin, vMax, ExHandler.enuExHandling.ExThrow, fieldname); break;
                    case enuSDTypeCodes.TypeInt16:
                        IsBetween(vVal, iTypeCode, vMin, vMax, ExHandler.enuExHandling.ExThrow, fieldname); break;
                    case enuSDTypeCodes.TypeInt32:
                        IsBetween(vVal, iTypeCode, vMin, vMax, ExHandler.enuExHandling.ExThrow, fieldname); break;
                    case enuSDTypeCodes.TypeInt64:
                        IsBetween(vVal, iTypeCode, vMin, vMax, ExHandler.enuExHandling.ExThrow, fieldname); break;
                    case enuSDTypeCodes.TypeSingle:
                    case enuSDTypeCodes.TypeDouble:
                    case enuSDTypeCodes.TypeDecimal:
                        IsBetween(vVal, iTypeCode, vMin, vMax, ExHandler.enuExHandling.ExThrow, fieldname); break;
                    case enuSDTypeCodes.TypeDate:
                    case enuSDTypeCodes.TypeDateTime:
                    case enuSDTypeCodes.TypeDateTimeOrNull:
                    case enuSDTypeCodes.TypeDateOrNull:
                    case enuSDTypeCodes.TypeTime:
                        // An empty text skips the check, so a blank date or time is accepted for
                        // every date type, not only for the OrNull ones.
                        if (!string.IsNullOrEmpty(vVal.ToString())) IsBetween(vVal, iTypeCode, vMin, vMax, ExHandler.enuExHandling.ExThrow, fieldname);
                        break;
                }
                return true;
            } catch (Exception vE) {
                // Raised errors from IsBetween land here, and OnEx decides whether the caller sees
                // an exception, a message or nothing. With no rethrow the method returns false.
                exHandler.HandleException(vE, OnEx); return false;
            }
        }

        /// <summary>
        /// Validates a calendar week against the number of weeks the current culture's calendar
        /// gives the year.
        /// </summary>
        public static bool CheckWeek(object year, object week, ExHandler.enuExHandling OnEx, string fieldname) {
            ExHandler exHandler = new ExHandler();
            try {
                // The year must be numeric and within 1899 to 9999 before it is used to build a
                // DateTime.
                IsBetween(year, enuSDTypeCodes.TypeInt32, 1899, 9999, ExHandler.enuExHandling.ExThrow, fieldname);
                System.Globalization.CultureInfo myCulture = System.Globalization.CultureInfo.CurrentCulture;
                System.Globalization.Calendar myCalendar = myCulture.Calendar;
                // The week number of 31 December under the culture's CalendarWeekRule and
                // FirstDayOfWeek is taken as the highest valid week.
                DateTime FirstOfYear = new DateTime(Convert.ToInt32(year), 12, 31);
                int MaxAnzWeeks = myCalendar.GetWeekOfYear(FirstOfYear, myCulture.DateTimeFormat.CalendarWeekRule,
                    myCulture.DateTimeFormat.FirstDayOfWeek);
                // Week 53 is accepted even when that count is 52. Any other week must lie between
                // 1 and the count, so 54 fails when the count is 52.
                if (CInt(week) == 53 && MaxAnzWeeks == 52) {
                    return true;
                } else {
                IsBetween(week, enuSDTypeCodes.TypeInt32, 1, MaxAnzWeeks, ExHandler.enuExHandling.ExThrow, fieldname);
                return true;
                }
            }
            catch (Exception vE) { exHandler.HandleException(vE, OnEx); return false;}
        }

        public static bool CheckMailAdress(object val, ExHandler.enuExHandling OnEx, string fieldname)
        {
            ExHandler exHandler = new ExHandler();
            try
            {
                // Requires at least one character (vMin 1); a null vMax sets no length limit. With
                // a non-throwing OnEx the address still goes on to the pattern check.
                CheckValue(val, enuSDTypeCodes.TypeString, 1, null, OnEx, fieldname);
                if (!System.Text.RegularExpressions.Regex.IsMatch(Convert.ToString(val), @"([\w-]+\.)*?[\w-]+@[\w-]+\.([\w-]+\.)*?[\w]+$"))
                {
                    // The message is German, with the field name appended when one is given.
                    string s = "Falsches Email-Format";
                    if (!string.IsNullOrEmpty(fieldname)) s += " in Feld " + fieldname;
                    throw new Exception(s);
                }
                return true;
            }
            catch (Exception caught)
            {
                exHandler.HandleException(caught, OnEx); return false;
            }
        }

        /// <summary>
        /// Runs the same per-character transform as EncryptString.
        /// </summary>
        public static string DecryptString(string sVal) {
            return EncryptString(sVal);
        }

        /// <summary>
        /// A null sVal throws at sVal.Length, before the try, so the caller gets that exception.
        /// </summary>
        public static string EncryptString(string sVal) {
            StringBuilder myString = new StringBuilder(sVal.Length);
            try
            {
                int iCrypto, iSval;
                char[] arrSVal = sVal.ToCharArray();
                char[] arrCrypto = cCryptoKey.ToCharArray();

            // Each character is XORed with the key character at the same index. If sVal is longer
            // than cCryptoKey, the indexing throws, the empty catch ends the loop, and only the
            // characters built so far are returned.
            for (int i = 0; i < arrSVal.Length; i++)
            {
                iCrypto = arrCrypto[i];
                iSval = arrSVal[i];
                // A character is kept unchanged when it equals its key character or when the XOR
                // would give 124; otherwise the XOR result is written.
                if (iCrypto == iSval || (iCrypto ^ iSval) == 124) 
                    myString.Append(Convert.ToChar(iSval)); 
                else 
                    myString.Append(Convert.ToChar(iCrypto ^ iSval));
            }
            }
            catch
            { }
            return myString.ToString();
        }

        public static string CPhoneNumber(string phoneNumber)
        {
            try
            {
                // \D removes every non-digit, so "(030) 12-34" becomes "0301234". A null input
                // makes Regex.Replace throw, and the catch returns the null unchanged.
                return System.Text.RegularExpressions.Regex.Replace(phoneNumber, @"\D", "");
            }
            catch
            {
                return phoneNumber;
            }
        }

        public static bool IsBetween(object vVal, enuSDTypeCodes iTypeCode, object vMin, object vMax, ExHandler.enuExHandling OnEx) {
            // Forwards with an empty field name.
            return IsBetween(vVal, iTypeCode, vMin, vMax, OnEx, "");
        }

        /// <summary>
        /// Returns true when the value lies in range. A failure is raised with ExThrow inside the
        /// try and then handled through the caller's OnEx, which leads to a false result.
        /// </summary>
        public static bool IsBetween(object vVal, enuSDTypeCodes iTypeCode, object vMin, object vMax, ExHandler.enuExHandling OnEx, string fieldname) {
            // Rückgabe TRUE wenn Wert im Bereich liegt
            ExHandler exHandler = new ExHandler();
            try {
                // Text used in error messages, shaped "field=value". CString keeps it from failing
                // on null or DBNull.
                string sValue = fieldname + "="+ CString(vVal);
                switch (iTypeCode) {
                    case enuSDTypeCodes.TypeString:
                        // A positive vMin makes the field required. Empty text reports
                        // ErrRequired, and text shorter than vMin reports out of range.
                        if (CInt(vMin) > 0 && vVal.ToString().Length == 0) { exHandler.ThrowException(ExHandler.enuMsgNoPs.ErrRequired, fieldname); }
                        if (CInt(vMin) > 0 && vVal.ToString().Length < CInt(vMin)) { exHandler.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotInRange, sValue); }
                        // A null or non-numeric vMax becomes 0 through CInt, which means no upper
                        // length limit. With vMax 10, an 11-character text raises ErrValueTooLong.
                        if (CInt(vMax) > 0 && vVal.ToString().Length > CInt(vMax)) { exHandler.ThrowException(ExHandler.enuMsgNoPs.ErrValueTooLong, fieldname, vMax.ToString()); }
                        break;
                    case enuSDTypeCodes.TypeInt16:
                    case enuSDTypeCodes.TypeInt32:
                    case enuSDTypeCodes.TypeInt64:
                    case enuSDTypeCodes.TypeSingle:
                    case enuSDTypeCodes.TypeDouble:
                    case enuSDTypeCodes.TypeDecimal:
                        // A blank value with both bounds blank has nothing to check and counts as
                        // in range.
                        if (ObjectUtilities.IsNullOrEmpty(vVal) && ObjectUtilities.IsNullOrEmpty(vMin) && ObjectUtilities.IsNullOrEmpty(vMax)) { return true; }
                        // The numeric test uses IsNumeric and CNum, so the current culture's
                        // number format applies and a euro sign is ignored. A missing bound
                        // (non-numeric) is skipped.
                        if (!IsNumeric(vVal)) { exHandler.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotNumeric, sValue); }
                        if (IsNumeric(vMin) && CNum(vVal) < CNum(vMin)) { exHandler.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotInRange, sValue); }
                        if (IsNumeric(vMax) && CNum(vVal) > CNum(vMax)) { exHandler.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotInRange, sValue); }
                        break;
                    case enuSDTypeCodes.TypeDateTime:
                    case enuSDTypeCodes.TypeDate:
                        if (!IsDate(vVal)) { exHandler.ThrowException(ExHandler.enuMsgNoPs.ErrInvalidDate, sValue); }
                        // Bounds that are not dates are ignored, so only the supplied side of the
                        // range is checked.
                        if (IsDate(vMin) && Convert.ToDateTime(vVal) < Convert.ToDateTime(vMin)) { exHandler.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotInRange, sValue); }
                        if (IsDate(vMax) && Convert.ToDateTime(vVal) > Convert.ToDateTime(vMax)) { exHandler.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotInRange, sValue); }
                        break;
                    case enuSDTypeCodes.TypeDateOrNull:
                    case enuSDTypeCodes.TypeDateTimeOrNull:
                        // A blank optional date passes. Otherwise the value is checked as a plain
                        // date with ExThrow, so its error reaches this method's own catch and
                        // OnEx.
                        if (!string.IsNullOrEmpty(CString(vVal))) { IsBetween(vVal, enuSDTypeCodes.TypeDate, vMin, vMax, ExHandler.enuExHandling.ExThrow, fieldname) ; }
                        break;
                    case enuSDTypeCodes.TypeTime:
                        // Times are validated by IsTime's hour:minute[:second] rule and then
                        // compared as DateTime values parsed from the same texts.
                        if (!IsTime(vVal)) { exHandler.ThrowException(ExHandler.enuMsgNoPs.ErrInvalidTime, sValue); }
                        if (IsTime(vMin) && Convert.ToDateTime(vVal) < Convert.ToDateTime(vMin)) { exHandler.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotInRange, sValue); }
                        if (IsTime(vMax) && Convert.ToDateTime(vVal) > Convert.ToDateTime(vMax)) { exHandler.ThrowException(ExHandler.enuMsgNoPs.ErrValueNotInRange, sValue); }
                        break;
                }
                return true;
            } catch (Exception vE) {
                // HandleException receives the caller's OnEx, and false is returned whenever it
                // does not rethrow.
                exHandler.HandleException(vE, OnEx); return false;
            }
        }

        /// <summary>
        /// Konvertiert in eine Zahl vom Typ Decimal
        /// </summary>
        /// <param name="vVal"></param>
        /// <returns></returns>
        public static decimal CDecimal(object vVal) {
            // Non-numeric input gives 0. Numeric input goes through Convert.ToDecimal.
            if (!IsNumeric(vVal)) { return (decimal)0; }
            return Convert.ToDecimal(vVal);
        }

        public static double CDouble(object vVal) {
            if (IsNumeric(vVal)) {
                // The euro sign is removed, as IsNumeric also does, along with the M, F and D
                // letters, before the text is parsed again.
                string sVal = vVal.ToString().Replace("€", "").Replace("M", "").Replace("F", "").Replace("D", "");
                // A "NaN" text passes IsNumeric and is mapped to 0 here.
                if (Double.IsNaN(Convert.ToDouble(sVal)) == false) {
                    double dVal = 0;
                    // Without a comma the text is read invariantly, with '.' as the decimal point.
                    // In a German culture "1.5" therefore gives 1.5, not the 15 that a culture
                    // parse would give.
                    if (sVal.Contains(",") == false) {
                        dVal = Double.Parse(sVal, System.Globalization.CultureInfo.InvariantCulture);
                    } else {
                        // Text with a comma is parsed in the current culture, so "1,5" gives 1.5
                        // in a German culture.
                        dVal = Convert.ToDouble(sVal);
                    }
                    return dVal;
                }
                else {
                    return 0;
                }
            } else {
                return 0;
            }
        }

        public static float CFloat(object vVal)
        {
            // Non-numeric input gives 0 rather than throwing.
            if (!IsNumeric(vVal)) { return 0; }
            return Convert.ToSingle(vVal);
        }

        public static int CInt(object vVal) {
            // Non-numeric input gives 0. Convert.ToInt32 rounds a double half to even (2.5 gives
            // 2) and throws for text such as "2.5" or for values beyond Int32.
            if (!IsNumeric(vVal)) { return 0; }
            return Convert.ToInt32(vVal);
        }

        public static long CLong(object vVal)
        {
            // Same rule as CInt, over the Int64 range.
            if (!IsNumeric(vVal)) { return 0; }
            return Convert.ToInt64(vVal);
        }

        public static uint CUInt(object val) {
            try {
                if (val == null) {
                    return 0;
                } else {
                    // Parses the text form. Negative, fractional or too large values throw, and
                    // the catch returns 0.
                    return Convert.ToUInt32(val.ToString());
                }
            } catch {
                return 0;
            }
        }

        public static UInt64 CUInt64(object val) {
            try {
                if (val == null) {
                    return 0;
                } else if (!IsNumeric(val)) {
                    // A non-numeric value is read as a flag, so "yes" gives 1 and "no" gives 0.
                    return Convert.ToUInt64(CBoolean(val));
                } else {
                    return Convert.ToUInt64(val.ToString());
                }
            } catch {
                return 0;
            }
        }

        public static double CNum(object vVal) {
            // Non-numeric input gives 0. Otherwise the value is converted with the current
            // culture.
            if (!IsNumeric(vVal)) { return 0; }
            return System.Convert.ToDouble(vVal);
        }

        public static string CString(object vVal) {
            try {
                // DBNull and null both map to "", so database cells can be passed in directly.
                if (System.Convert.IsDBNull(vVal)) { return "";}
                if (vVal == null) { return ""; }
                // In the current culture: MySqlDateTime.ToString() writes the invariant (month-first) form.
                return System.Convert.ToString(vVal);
            } catch {
                return "";
            }
        }

        public static string CSqlDate(object vVal, SupportedDatabases database)
        {
            try
            {
                // Non-dates give the unquoted SQL keyword null, so the result can be placed
                // straight into a statement.
                if (IsDate(vVal))
                {
                    DateTime date = System.Convert.ToDateTime(vVal);

                    switch (database)
                    {
                        // Access date literals are delimited by # and written month first, e.g.
                        // #03/05/2007# for day 5 of March.
                        case SupportedDatabases.Access: return "#" + date.Month.ToString("00") + "/" + date.Day.ToString("00") + "/" + date.Year.ToString() + "#";
                        // MySQL gets the ISO order year-month-day in single quotes.
                        case SupportedDatabases.MySQL: return "'" + date.Year.ToString() + "-" + date.Month.ToString("00") + "-" + date.Day.ToString("00") + "'";
                        case SupportedDatabases.SQLAzure: return "'" + date.Month.ToString("00") + "/" + date.Day.ToString("00") + "/" + date.Year.ToString() + "'";
                        // MSSQL and every other database get the current culture's short date, so
                        // the literal's field order follows the machine's settings.
                        default: return "'" + date.ToShortDateString() + "'";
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

        public static object CMySqlDateTime(object vVal)
        {
            try
            {
                if (IsDate(vVal))
                {
                    DateTime date = System.Convert.ToDateTime(vVal);
                    // Builds a MySql.Data MySqlDateTime object for use as a parameter value.
                    // Non-dates give DBNull.Value so that the column is stored as NULL.
                    return new MySql.Data.Types.MySqlDateTime(date);
                }
                else
                {
                    return System.DBNull.Value;
                }
            }
            catch
            {
                return System.DBNull.Value;
            }
        }

        public static string CSqlDateTime(object vVal, SupportedDatabases database)
        {
            try
            {
                if (IsDate(vVal))
                {
                    DateTime date = System.Convert.ToDateTime(vVal);
                    switch (database)
                    {
                        // The same delimiters and field order as CSqlDate, with the time appended
                        // as two-digit HH:mm:ss (24-hour).
                        case SupportedDatabases.Access: return "#" + date.Month.ToString("00") + "/" + date.Day.ToString("00") + "/" + date.Year.ToString() + " " + date.Hour.ToString("00") + ":" + date.Minute.ToString("00") + ":" + date.Second.ToString("00") + "#";
                        case SupportedDatabases.MySQL: return "'" + date.Year.ToString() + "-" + date.Month.ToString("00") + "-" + date.Day.ToString("00") + " " + date.Hour.ToString("00") + ":" + date.Minute.ToString("00") + ":" + date.Second.ToString("00") + "'";
                        case SupportedDatabases.SQLAzure: return "'" + date.Month.ToString("00") + "/" + date.Day.ToString("00") + "/" + date.Year.ToString() + " " + date.Hour.ToString("00") + ":" + date.Minute.ToString("00") + ":" + date.Second.ToString("00") + "'";
                        // The default again uses the culture's short date, with a fixed HH:mm:ss
                        // time after it.
                        default: return "'" + date.ToShortDateString() + " " + date.Hour.ToString("00") + ":" + date.Minute.ToString("00") + ":" + date.Second.ToString("00") + "'";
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

        public static string EscapeSqlField(string sField, SupportedDatabases database)
        {
            // Only MySQL uses backticks; every other database gets square brackets.
            string result = sField;
            if (database == SupportedDatabases.MySQL)
            {
                // Only the first two dot parts are kept: "t.Col" gives t.`Col`, and further parts
                // are dropped.
                if (sField.Contains("."))
                {
                    string[] fields = sField.Split(".".ToCharArray());
                    result = fields[0] + ".`" + fields[1] + "`";
                }
                else
                    result = "`" + sField + "`";
            }
            else
            {
                // "t.Col" gives t.[Col]; a name without a dot is bracketed whole.
                if (sField.Contains("."))
                {
                    string[] fields = sField.Split(".".ToCharArray());
                    result = fields[0] + ".[" + fields[1] + "]";
                }
                else
                    result = "[" + sField + "]";
            }
            return result;
        }

        /// <summary>
        /// Generate a string for SQL-statements that is understood by the given database type
        /// </summary>
        /// <param name="val"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static object CSqlBool(object val, SupportedDatabases database)
        {
            // The truth test follows CBoolean, so "ja", "on" or 1 count as true.
            if (CBoolean(val))
            {
                // Access stores true as -1, the other databases as 1. The values are returned as
                // ints, not as text.
                return (database == SupportedDatabases.Access ? -1 : 1);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Generate a string for SQL-statements that is understood by the given database type
        /// </summary>
        /// <param name="vVal"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        public static string CSqlString(object vVal, SupportedDatabases database)
        {
            try
            {
                // Doubling single quotes keeps the value inside the literal: it's becomes 'it''s'.
                // Null and DBNull become ''.
                String sText = CString(vVal).Replace("'", "''");

                return string.Format("'{0}'", sText);
            }
            catch
            {
                return "''";
            }
        }

        public static string CSqlPathString(object vVal, SupportedDatabases database) {
            try {
                string ret = CString(vVal).Replace("'", "''");

                if (database == SupportedDatabases.MySQL) {
                    // MySQL treats a backslash as an escape in string literals, so it is doubled:
                    // C:\x becomes 'C:\\x'.
                    ret = ret.Replace("\\", "\\\\");
                }

                return string.Format("'{0}'", ret);
            } catch {
                return "''";
            }
        }

/// <summary>
/// Converts an object into an SQL-format in dependency of the type, and takes into
/// account a particular database type
/// </summary>
/// <param name="vVal"></param>
/// <param name="iTypeCode"></param>
/// <returns></returns>
        public static object CSqlVal(object vVal, enuSDTypeCodes iTypeCode) {
            // Without a database, Access rules apply, which matters for booleans (-1) and dates
            // (#...#).
            return CSqlVal(vVal, iTypeCode, SupportedDatabases.Access);
        }

        public static object CSqlVal(object vVal, enuSDTypeCodes iTypeCode, SupportedDatabases database) {
            switch (iTypeCode) {
                // UInt64 is treated as a flag column and written as 1/0, or -1/0 on Access.
                case enuSDTypeCodes.TypeBoolean:
                case enuSDTypeCodes.TypeUInt64:
                    return CSqlBool(vVal, database);
                case enuSDTypeCodes.TypeString:
                case enuSDTypeCodes.TypeUcaseString:
                    string sVal = "";
                    // Escaping is done inline, the same as CSqlPathString. A null value gives ''.
                    if (vVal != null) { sVal = vVal.ToString().Replace("'", "''"); }
                    if (database == SupportedDatabases.MySQL && sVal.Contains("\\")) { sVal = sVal.Replace("\\", "\\\\"); }
                    return string.Format("'{0}'", sVal);
                case enuSDTypeCodes.TypeInt16:
                case enuSDTypeCodes.TypeInt32:
                case enuSDTypeCodes.TypeInt64:
                case enuSDTypeCodes.TypeSingle:
                case enuSDTypeCodes.TypeDouble:
                case enuSDTypeCodes.TypeDecimal:

                    return CSqlNum(vVal);
                case enuSDTypeCodes.TypeDateOrNull:
                case enuSDTypeCodes.TypeDate:
                    return CSqlDate(vVal, database);
                case enuSDTypeCodes.TypeTime:
                    // Only the time of day is written, as 'HH:mm:ss'. A non-date gives null.
                    if (IsDate(vVal))
                    {
                        DateTime date = Convert.ToDateTime(vVal);
                        return string.Format("'{0:00}:{1:00}:{2:00}'", date.Hour, date.Minute, date.Second);
                    }
                    else
                    {
                        return "null";
                    }
                case enuSDTypeCodes.TypeDateTime:
                case enuSDTypeCodes.TypeDateTimeOrNull:
                    return CSqlDateTime(vVal, database);
                default:
                    if (database == SupportedDatabases.MySQL)
                    {
                        // The text "System.Byte[]" (a byte array's ToString) becomes NULL for
                        // MySQL. Other databases receive the raw object, and a null vVal throws on
                        // the MySQL path.
                        return vVal.ToString().Replace("System.Byte[]", "NULL");
                    }
                    else
                        return vVal;
            }
        }

        public static string CSqlNum(object vVal) {
            try {
                // CDouble reads the value, and the current culture's decimal sign is swapped for
                // '.', so 12.5 in a German culture goes "12,5" and then "12.5".
                double val = CDouble(vVal);
                return val.ToString().Replace(DataHandler.SysDecimalSign, ".");
            } catch {
                return "0";
            }
        }

        public static object CVal(object vVal, enuSDTypeCodes iTypeCode) {
            switch (iTypeCode) {
                // CVal converts to the .NET value a column of each type code holds, using the same
                // fallbacks as the C* helpers. Unknown codes get text.
                case enuSDTypeCodes.TypeBoolean:
                    return CBoolean(vVal);
                case enuSDTypeCodes.TypeUcaseString:
                    return CString(vVal).ToUpper();
                case enuSDTypeCodes.TypeInt16:
                case enuSDTypeCodes.TypeInt32:
                case enuSDTypeCodes.TypeInt64:
                    return CInt(vVal);
                case enuSDTypeCodes.TypeSingle:
                case enuSDTypeCodes.TypeDouble:
                case enuSDTypeCodes.TypeDecimal:
                    return CDouble(vVal);
                case enuSDTypeCodes.TypeDateOrNull:
                case enuSDTypeCodes.TypeDate:
                    return CDate(vVal);
                // A bool gives 1 or 0. Any other value goes through CInt, not CUInt64.
                case enuSDTypeCodes.TypeUInt64:
                    if (IsBoolean(vVal)) {
                        return CBoolean(vVal) ? 1 : 0;
                    } else {
                        return CInt(vVal);
                    }
                default:
                    return CString(vVal);
            }
        }

        public static string CJaNein(object val) {
            // The truth test follows CBoolean; the German words are returned.
            if (CBoolean(val)) {
                return "Ja";
            } else {
                return "Nein";
            }
        }

        public static string CYesNo(object val) {
            // The same test as CJaNein, with English words.
            if (CBoolean(val)) {
                return "Yes";
            } else {
                return "No";
            }
        }

        /// <summary>
        /// Formats a numeric value based on a data type
        /// </summary>
        /// <param name="vVal"></param>
        /// <param name="iTypeCode"></param>
        /// <returns></returns>
        public static string FormatValue(object vVal, DataTypes.enuSDTypeCodes  iTypeCode) {
            // Floating types get two decimals with grouping, through cFormatCurrency.
            switch (iTypeCode) {
                case DataTypes.enuSDTypeCodes.TypeSingle:
                case DataTypes.enuSDTypeCodes.TypeDouble:
                case DataTypes.enuSDTypeCodes.TypeDecimal:
                    return FormatValue(vVal, cFormatCurrency);
                case DataTypes.enuSDTypeCodes.TypeDate:
                    return FormatValue(vVal, "d");
                case DataTypes.enuSDTypeCodes.TypeDateOrNull:
                    // A non-date shows as "" instead of the fallback date that CDate would
                    // produce.
                    if (DataHandler.IsDate(vVal))
                    {
                        return FormatValue(vVal, DataTypes.enuSDTypeCodes.TypeDate);
                    }
                    else
                        return "";
                case DataTypes.enuSDTypeCodes.TypeTime:
                    // 24-hour hours and minutes, without seconds.
                    return FormatValue(vVal, "HH:mm");
                default:
                    return CString(vVal);
            }
        }

        public static string FormatValue(object vVal, string Format) {
            try {
                // An empty format returns the plain text of the value. A null value here throws,
                // and the catch's ToString throws again to the caller.
                if (Format.Length == 0) { return vVal.ToString(); }
                if (vVal != null) {
                    if (vVal.ToString() == "") { return vVal.ToString(); }
                    // "shortdate" in any case maps to the standard "d" pattern.
                    if (string.Compare(Format, "shortdate", true) == 0) {
                        return FormatValue(vVal, "d");
                    } else if (string.Compare(Format, "d", false) == 0 || string.Compare(Format, "t", false) == 0 || string.Compare(Format, "g", false) == 0 || string.Compare(Format, "dd.mm.yyyy", true) == 0 || string.Compare(Format, "dd.mm.yy", true) == 0) {
                        return CDate(vVal).ToString(Format);
                    } else if (IsNumeric(vVal) == true) {
                        return System.Convert.ToDouble(vVal).ToString(Format);
                    } else {
                        // Anything else goes through a composite format string built around the
                        // pattern.
                        return String.Format("{0:" + Format + "}", vVal);
                    }
                } else {
                    return "";
                }
            } catch {
                return vVal.ToString();
            }
        }

        public static string FormatPrice(double dVal, int iNumberOfDecimals) {
            try {
                switch (iNumberOfDecimals) {
                    // The case picks the pattern for 0 to 5 decimals, e.g. 1234.5 with 3 gives
                    // 1,234.500 with invariant separators. Any other count, including negative
                    // ones, uses two decimals.
                    case 0: return dVal.ToString("#0");
                    case 1: return dVal.ToString("#,#0.0");
                    case 2: return dVal.ToString(cFormatCurrency);
                    case 3: return dVal.ToString("#,###0.000");
                    case 4: return dVal.ToString("#,####0.0000");
                    case 5: return dVal.ToString("#,#####0.00000");
                    default: return dVal.ToString(cFormatCurrency);
                }
            } catch {
                return dVal.ToString();
            }
        }

        public static bool IsBoolean(object vVal) {
            try {
                // True only for a boxed bool; text such as "true" is not a boolean here.
                return (vVal is bool ? true : false);
            } catch {
                return false;
            }
        }

        public static bool IsDate(object vVal) {
            DateTime dtVal;
            bool bRetVal = false;
            try {
                // Convert.ToDateTime accepts DateTime values and text in the current culture.
                // Numbers and DBNull throw and give false.
                if (vVal != null) {
                    dtVal = Convert.ToDateTime(vVal);
                    // Stepping back one day throws for DateTime.MinValue, so that value counts as
                    // not a date.
                    dtVal = dtVal.AddDays(-1);
                    bRetVal = true;
                }
            } catch {
            }
            return bRetVal;
        }

        public static bool IsMeasureMinutes(string Measure)
        {
            if (string.IsNullOrEmpty(Measure))
                return false;
            // The input is lower-cased and compared exactly, so "Min." matches and "minutes" does
            // not.
            string[] checkValues = { "min", "minuten", "min.", "m", "m." };
            for (int i = 0; i < checkValues.Length; i++)
            {
                if (string.Compare(Measure.ToLower(), checkValues[i], false) == 0)
                    return true;
            }
            return false;
        }

        public static bool IsMeasureHours(string Measure)
        {
            if (string.IsNullOrEmpty(Measure))
                return false;
            // The same exact, lower-cased comparison as IsMeasureMinutes, so "Std." and "H" match.
            string[] checkValues = { "std", "stunden", "std.", "h", "h.", "stdn", "stdn." };
            for (int i = 0; i < checkValues.Length; i++)
            {
                if (string.Compare(Measure.ToLower(), checkValues[i], false) == 0)
                    return true;
            }
            return false;
        }

        public static bool IsMeasureDays(string Measure)
        {
            if (string.IsNullOrEmpty(Measure))
                return false;
            // Lower-cased exact comparison; "Tg." and "day" match.
            string[] checkValues = { "tag", "tg", "tg.", "d", "d.", "day", "stdn." };
            for (int i = 0; i < checkValues.Length; i++)
            {
                if (string.Compare(Measure.ToLower(), checkValues[i], false) == 0)
                    return true;
            }
            return false;
        }

        public static bool IsDateTime(object vVal) {
            bool dtVal = false;
            try {
                // True when the value is a date and its text contains mcDateNull, which holds for
                // a value at midnight whose text includes seconds.
                if (IsDate(vVal) && vVal.ToString().IndexOf(mcDateNull) != -1) { 
                    dtVal = true;
                }
            } catch {
            }
            return dtVal;
        }

        public static bool IsTime(object vVal) {
            bool bRetVal = false;
            try {
                char[] cTrenner = ":".ToCharArray();
                // The text must split on ':' into 2 or 3 parts. "12:30" and "7:05:09" qualify;
                // "1230" does not.
                string[] sTime = vVal.ToString().Split(cTrenner);
                if (sTime.Length >= 2 && sTime.Length <= 3) {
                    // Hours must be 0 to 23 and minutes 0 to 60. ExIgnore makes IsBetween return
                    // false here instead of raising.
                    if (IsBetween(sTime[0], enuSDTypeCodes.TypeInt16, 0, 23, ExHandler.enuExHandling.ExIgnore) && IsBetween(sTime[1], enuSDTypeCodes.TypeInt16, 0, 60, ExHandler.enuExHandling.ExIgnore)) {
                        if (sTime.Length == 2) {
                            bRetVal = true;
                        } else {
                            // A third part is the seconds, with the same 0 to 60 limit.
                            bRetVal = IsBetween(sTime[2], enuSDTypeCodes.TypeInt16, 0, 60, ExHandler.enuExHandling.ExIgnore);
                        }
                    }
                }
            } catch {
            }
            return bRetVal;
        }

        public static bool IsNumeric(object vVal) {
            try {
                // Null is not numeric.
                if (vVal == null) { return false; }
                // Numeric means parsable as double in the current culture after removing the euro
                // sign. DBNull gives "" and fails.
                System.Convert.ToDouble(vVal.ToString().Replace("€", ""));
                return true;
            } catch {
                return false;
            }
        }

        public static bool IsInteger(object vVal) {
            try {
                vVal.ToString().Replace("€", "");
                // The value must be numeric and also convert to Int32. "2.5" or 3000000000 make
                // CInt throw, which gives false.
                if (!IsNumeric(vVal)) { return false; }
                DataHandler.CInt(vVal);
                return true;
            } catch {
                return false;
            }
        }
        public static bool IsLong(object vVal)
        {
            try
            {
                vVal.ToString().Replace("€", "");
                // Same as IsInteger over the Int64 range, so 3000000000 passes here.
                if (!IsNumeric(vVal)) { return false; }
                DataHandler.CLong(vVal);
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// UInt64 counts as numeric here even though CSqlVal writes it as a flag.
        /// </summary>
        public static bool IsNumericType(DataTypes.enuSDTypeCodes type)
        {
            switch (type)
            {
                case DataTypes.enuSDTypeCodes.TypeInt16:
                case DataTypes.enuSDTypeCodes.TypeInt32:
                case DataTypes.enuSDTypeCodes.TypeInt64:
                case DataTypes.enuSDTypeCodes.TypeUInt64:
                case DataTypes.enuSDTypeCodes.TypeSingle:
                case DataTypes.enuSDTypeCodes.TypeDouble:
                case DataTypes.enuSDTypeCodes.TypeDecimal:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsNumericType(System.Type type)
        {
            // Matched by the type's simple name. UInt16 and UInt64 count, while Byte, UInt32 and
            // nullable wrappers do not.
            string typeName = type.Name.ToUpper();
            if (typeName == "DECIMAL" || typeName == "INT16" || typeName == "UINT16" || typeName == "UINT64" || typeName == "INT32" || typeName == "SINGLE" || typeName == "DOUBLE" || typeName == "INT64")
            {
                return true;
            }
            return false;
        }

        public static bool IsValidMD5(string candidate)
        {
            if (string.IsNullOrEmpty(candidate))
                return false;

            // Exactly 32 hexadecimal digits in any case, with nothing else.
            System.Text.RegularExpressions.Regex isMd5 = new System.Text.RegularExpressions.Regex("^([a-fA-F0-9]){32}$");
            return isMd5.IsMatch(candidate);
        }

        public static string GetMD5Hash(string TextToHash)
        {
            if (TextToHash == null || TextToHash.Length == 0)
            {
                return String.Empty;
            }
            System.Security.Cryptography.MD5CryptoServiceProvider x = new System.Security.Cryptography.MD5CryptoServiceProvider();
            // The bytes come from the system default encoding, so the same text can hash
            // differently where that encoding differs.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(TextToHash);
            // BitConverter.ToString writes the 16-byte digest as uppercase hex pairs joined by
            // hyphens, 47 characters long.
            return BitConverter.ToString(x.ComputeHash(bytes));
        }

        /// <summary>
        /// Returns the name of an System.Enum
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetEnumName(Type type, object value) {
            try {
                // Returns null when the value is not defined in the enum. An argument that is not
                // an enum type throws, and the catch gives "".
                return Enum.GetName(type, value);
            } catch {
                return "";
            }
        }

        public static DataTypes.enuSDTypeCodes CSystem2SDType(System.Type iType) {
            // Matched by the upper-cased simple type name; a name with no case (Int64 or Byte, for
            // example) gives TypeObject.
            switch (iType.Name.ToUpper()) {
                case "BOOLEAN": return DataTypes.enuSDTypeCodes.TypeBoolean;
                case "DATETIME":
                // MySqlDateTime is treated like DateTime, so dates read from MySQL map to
                // TypeDate.
                case "MYSQLDATETIME":
                    return DataTypes.enuSDTypeCodes.TypeDate;
                case "DECIMAL": return DataTypes.enuSDTypeCodes.TypeDecimal;
                case "INT16":
                // UInt16 shares TypeInt16.
                case "UINT16":
                    return DataTypes.enuSDTypeCodes.TypeInt16;
                case "INT32": return DataTypes.enuSDTypeCodes.TypeInt32;
                case "UINT64": return DataTypes.enuSDTypeCodes.TypeUInt64;
                case "SINGLE": return DataTypes.enuSDTypeCodes.TypeSingle;
                case "DOUBLE": return DataTypes.enuSDTypeCodes.TypeDouble;
                case "STRING": return DataTypes.enuSDTypeCodes.TypeString;
                default: return DataTypes.enuSDTypeCodes.TypeObject;
            }
        }

        public static DataTypes.enuSDTypeCodes CSystem2SDType(DevExpress.Utils.FormatType iType) {
            switch (iType.ToString().ToUpper()) {
                // A FormatType of None is read as a boolean column. Any name without a case gives
                // TypeObject.
                case "NONE": return DataTypes.enuSDTypeCodes.TypeBoolean;
                case "DATETIME": return DataTypes.enuSDTypeCodes.TypeDate;
                case "NUMERIC": return DataTypes.enuSDTypeCodes.TypeDecimal;
                case "STRING": return DataTypes.enuSDTypeCodes.TypeString;
                default: return DataTypes.enuSDTypeCodes.TypeObject;
            }
        }

        public static DataTypes.enuSDTypeCodes CDbStringType2SDType(string sType) {
            // Database type names are matched case-insensitively. A size suffix is handled in the
            // default branch.
            switch (sType.ToUpper()) {
                case "NONE": return DataTypes.enuSDTypeCodes.TypeBoolean;
                case "DATETIME":
                case "DATE": return DataTypes.enuSDTypeCodes.TypeDate;
                case "NUMERIC":
                case "DECIMAL": return DataTypes.enuSDTypeCodes.TypeDecimal;
                case "FLOAT":
                case "DOUBLE":
                case "SINGLE":
                    return DataTypes.enuSDTypeCodes.TypeDouble;
                case "INT":
                // BIGINT maps to TypeInt32, the same as INT.
                case "BIGINT":
                    return DataTypes.enuSDTypeCodes.TypeInt32;
                case "STRING":
                case "VARCHAR":
                case "NVARCHAR":
                case "TEXT":
                case "LONGTEXT":
                case "MEMO":
                    return DataTypes.enuSDTypeCodes.TypeString;
                default:
                    if (sType.Contains("("))
                    {
                        // The size is cut off and the base name is looked up again: "VARCHAR(50)"
                        // becomes VARCHAR, giving TypeString, and "decimal(10,2)" gives
                        // TypeDecimal. The recursion goes one level deep because the cut name has
                        // no '('.
                        return CDbStringType2SDType(sType.Substring(0, sType.IndexOf("(")));
                    }
                    else
                        return DataTypes.enuSDTypeCodes.TypeObject;
            }
        }

        /// <summary>
        /// Picks the System.Data.DbType to use for parameters of each type code.
        /// </summary>
        public static System.Data.DbType CSDType2DbType(DataTypes.enuSDTypeCodes iType) {
            switch (iType) {
                case DataTypes.enuSDTypeCodes.TypeBoolean: return System.Data.DbType.Boolean;
                case DataTypes.enuSDTypeCodes.TypeInt16: return System.Data.DbType.Int16;
                case DataTypes.enuSDTypeCodes.TypeInt32: return System.Data.DbType.Int32;
                case DataTypes.enuSDTypeCodes.TypeInt64: return System.Data.DbType.Int64;
                case DataTypes.enuSDTypeCodes.TypeSingle: return System.Data.DbType.Single;
                case DataTypes.enuSDTypeCodes.TypeDouble: return System.Data.DbType.Double;
                case DataTypes.enuSDTypeCodes.TypeDecimal: return System.Data.DbType.Decimal;
                case DataTypes.enuSDTypeCodes.TypeDateTime:
                case DataTypes.enuSDTypeCodes.TypeDateTimeOrNull:
                    return System.Data.DbType.DateTime;
                case DataTypes.enuSDTypeCodes.TypeString:
                case DataTypes.enuSDTypeCodes.TypeUcaseString:
                case DataTypes.enuSDTypeCodes.TypeMemo:
                case DataTypes.enuSDTypeCodes.TypeEncryptedString:
                    // Every text type, including memo and encrypted strings, is sent as
                    // non-Unicode AnsiString, which is also the default.
                    return System.Data.DbType.AnsiString;
                case DataTypes.enuSDTypeCodes.TypeTime: return System.Data.DbType.Time;
                case DataTypes.enuSDTypeCodes.TypeDateOrNull:
                case DataTypes.enuSDTypeCodes.TypeDate: return System.Data.DbType.Date;
                case DataTypes.enuSDTypeCodes.TypeObject: return System.Data.DbType.Object;
                case DataTypes.enuSDTypeCodes.TypeUInt64: return System.Data.DbType.UInt64;
                default: return System.Data.DbType.AnsiString;
            }
        }

        /// <summary>
        /// Integer codes for storing a type code. CInt2SDType reads them back.
        /// </summary>
        public static int CSDType2Int(DataTypes.enuSDTypeCodes iType) {
            switch (iType) {
                case enuSDTypeCodes.TypeBoolean: return 1;
                case enuSDTypeCodes.TypeInt16: return 7;
                case enuSDTypeCodes.TypeInt32: return 9;
                case enuSDTypeCodes.TypeInt64: return 10;
                case enuSDTypeCodes.TypeSingle: return 11;
                case enuSDTypeCodes.TypeDouble: return 12;
                case enuSDTypeCodes.TypeDecimal: return 13;
                case enuSDTypeCodes.TypeDateTime: return 14;
                case enuSDTypeCodes.TypeString: return 18;
                case enuSDTypeCodes.TypeUcaseString: return 24;
                case enuSDTypeCodes.TypeDateOrNull: return 25;
                case enuSDTypeCodes.TypeTime: return 26;
                case enuSDTypeCodes.TypeDate: return 27;
                case enuSDTypeCodes.TypeMemo: return 28;
                case enuSDTypeCodes.TypeDateTimeOrNull: return 29;
                case enuSDTypeCodes.TypeEncryptedString: return 36;
                // UInt64 shares 12 with Double, so reading 12 back through CInt2SDType yields
                // TypeDouble.
                case enuSDTypeCodes.TypeUInt64: return 12;
                default: return 0;
            }
        }

        /// <summary>
        /// Unknown codes, including 0, give TypeObject.
        /// </summary>
        public static enuSDTypeCodes CInt2SDType(int iType) {
            switch (iType) {
                case 1: return enuSDTypeCodes.TypeBoolean;
                case 7: return enuSDTypeCodes.TypeInt16;
                case 9: return enuSDTypeCodes.TypeInt32;
                case 10: return enuSDTypeCodes.TypeInt64;
                case 11: return enuSDTypeCodes.TypeSingle;
                case 12: return enuSDTypeCodes.TypeDouble;
                case 13: return enuSDTypeCodes.TypeDecimal;
                case 14: return enuSDTypeCodes.TypeDateTime;
                case 18: return enuSDTypeCodes.TypeString;
                case 24: return enuSDTypeCodes.TypeUcaseString;
                case 25: return enuSDTypeCodes.TypeDateOrNull;
                case 26: return enuSDTypeCodes.TypeTime;
                case 27: return enuSDTypeCodes.TypeDate;
                case 28: return enuSDTypeCodes.TypeMemo;
                case 29: return enuSDTypeCodes.TypeDateTimeOrNull;
                case 36: return enuSDTypeCodes.TypeEncryptedString;
                default: return enuSDTypeCodes.TypeObject;
            }
        }

        public static float NegateValue(object value)
        {
            
            // Always returns a value of zero or less: both "5" and "-5" give -5. Non-numeric input
            // gives 0.
            float val= Convert.ToSingle(Math.Abs(CDouble(value)) * -1);
            return val;
        }

        public static float PositiveValue(object value)
        {
            // The absolute value as float, so "-5" gives 5.
            float val = Convert.ToSingle(Math.Abs(CDouble(value)));
            return val;
        }

        /// <summary>
        /// return the decimal separator for the actual culture
        /// </summary>
        public static String SysDecimalSign {
            get {
                float testval = 1.1f;
                // 1.1f is formatted in the current culture and the ones are removed, leaving the
                // decimal separator: "." in English, "," in German.
                return Convert.ToString(testval).Replace("1", "");
            }
        }

        public static string Zero2Space(object vVal) {
            // Only the exact text "0" is blanked. "0.00", "0,0" and a null value keep their
            // CString text (null gives "").
            if (string.Compare(DataHandler.CString(vVal), "0", false) == 0) {
                return "";
            } else {
                return DataHandler.CString(vVal);
            }
        }

    }
}
