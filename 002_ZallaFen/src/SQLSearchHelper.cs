using System;

namespace ZallaFen
{
	/// <summary>
	/// Summary description for SQLSearchHelper.
	/// </summary>
	public class SQLSearchHelper {
        public SQLSearchHelper()
        { }

        #region Functions
        /// <summary>
        /// SQLSearchhelper AND condition
        /// </summary>
        /// <param name="Searchstring"></param>
        /// <param name="TableField"></param>
        /// <returns></returns>
        public static string ANDCondition(string Searchstring, string TableField)
        {
            string strResult = "";
            try
            {
                // Double spaces yield empty words, which become LIKE '%%' and match any non-null
                // value. An empty Searchstring gives (Name LIKE '%%').
                string[] strSplitter = Searchstring.Split(new Char[] { ' ' });

                strResult = "(";
                for (int i = 0; i < strSplitter.Length; i++)
                {
                    // The first term is recognised by the result still being "(". This holds
                    // because every term appends text.
                    if (strResult.CompareTo("(") == 0)
                    {
                        strResult += TableField + " LIKE '%" + strSplitter[i].Replace("'", "''") + "%'";
                    }
                    else
                    {
                        strResult += " AND " + TableField + " LIKE '%" + strSplitter[i].Replace("'", "''") + "%'";
                    }
                }
                strResult += ")";
                return strResult;
            }

            catch (Exception)
            {
                return strResult; ;
            }
        }


        /// <summary>
        /// SQLSearchhelper OR condition
        /// </summary>
        /// <param name="Searchstring"></param>
        /// <param name="TableField"></param>
        /// <returns></returns>
        public static string ORCondition(string Searchstring, string TableField)
        {
            string strResult = "";
            try
            {
                // Outer spaces are trimmed and a run of spaces splits once, so no empty word
                // becomes a match-anything LIKE '%%' term. A blank Searchstring gives (Name LIKE '%%').
                string[] strSplitter = System.Text.RegularExpressions.Regex.Split(Searchstring.Trim(' '), " +");

                strResult = "(";
                for (int i = 0; i < strSplitter.Length; i++)
                {
                    if (strResult.CompareTo("(") == 0)
                    {
                        strResult += TableField + " LIKE '%" + strSplitter[i].Replace("'", "''") + "%'";
                    }
                    else
                    {
                        strResult += " OR " + TableField + " LIKE '%" + strSplitter[i].Replace("'", "''") + "%'";
                    }
                }
                strResult += ")";
                return strResult;
            }

            catch (Exception)
            {
                return strResult; ;
            }
        }

        /// <summary>
        /// concatenate fields with null checking
        /// </summary>
        /// <param name="TableField"></param>
        /// <param name="DataBaseType"></param>
        /// <returns></returns>
        public static string ISNULLCondition(string TableField, DataHandler.SupportedDatabases DataBaseType)
        {
            // Defaults: a space after the field, no conversion, and 50 characters, which are used
            // only if conversion is switched on.
            return ISNULLCondition(TableField, true, DataBaseType, false, 50);
        }

        /// <summary>
        /// concatenate fields with null checking
        /// </summary>
        /// <param name="TableField"></param>
        /// <param name="DataBaseType"></param>
        /// <param name="bConvert2Char">convert fieldnask to string</param>
        /// <returns></returns>
        public static string ISNULLCondition(string TableField, DataHandler.SupportedDatabases DataBaseType, bool bConvert2Char)
        {
            return ISNULLCondition(TableField, true, DataBaseType, bConvert2Char, 50);
        }

        /// <summary>
        /// concatenate fields with null checking
        /// </summary>
        /// <param name="TableField"></param>
        /// <param name="DataBaseType"></param>
        /// <param name="bConvert2Char">convert fieldnask to string</param>
        /// <param name="iChars">determines the string size used if csting to string</param>
        /// <returns></returns>
        public static string ISNULLCondition(string TableField, DataHandler.SupportedDatabases DataBaseType, bool bConvert2Char, int iChars)
        {
            return ISNULLCondition(TableField, true, DataBaseType, bConvert2Char, iChars);
        }


        /// <summary>
        /// concatenate fields with null check and include space between fields
        /// </summary>
        /// <param name="TableField"></param>
        /// <param name="bIncludeSpace"></param>
        /// <param name="DataBaseType"></param>
        /// <returns></returns>
        public static string ISNULLCondition(string TableField, bool bIncludeSpace, DataHandler.SupportedDatabases DataBaseType) {
            return ISNULLCondition(TableField, bIncludeSpace, DataBaseType, false, 50);
        }

        /// <summary>
        /// concatenate fields with null check and include space between fields
        /// </summary>
        /// <param name="TableField"></param>
        /// <param name="bIncludeSpace"></param>
        /// <param name="DataBaseType"></param>
        /// <param name="bConvert2Char">convert fieldnask to string</param>
        /// <returns></returns>
        public static string ISNULLCondition(string TableField, bool bIncludeSpace, DataHandler.SupportedDatabases DataBaseType, bool bConvert2Char, int iChars)
        {
            string strResult = "";
            try
            {
                string strTmp = "' '";
                if (!bIncludeSpace)
                {
                    strTmp = "''";
                }

                switch (DataBaseType)
                {
                    case DataHandler.SupportedDatabases.AccessDB:
                        if (!bConvert2Char)
                        {
                            // For "Name": IIF(Name Is NULL,' ',Name + ' '). CStr turns non-text
                            // fields into text before the space is added.
                            strResult = "IIF(" + TableField + " Is NULL," + strTmp + "," + TableField + " + " + strTmp + ")";
                        }
                        else
                        {
                            strResult = "IIF(" + TableField + " Is NULL," + strTmp + ", CStr( " + TableField + ") + " + strTmp + ")";
                        }
                        break;
                    case DataHandler.SupportedDatabases.SqlServerCE:
                    case DataHandler.SupportedDatabases.SqlServer:
                    case DataHandler.SupportedDatabases.Cosmos:
                        if (!bConvert2Char)
                        {
                            // NULL + ' ' gives NULL, so ISNULL falls back to the plain space. With
                            // conversion, char(iChars) pads to that length, e.g. CONVERT(char
                            // (50), Name) is always 50 characters.
                            strResult = "ISNULL(" + TableField + " + " + strTmp + ", " + strTmp + ")";
                        }
                        else
                        {
                            strResult = "ISNULL(CONVERT(char (" + iChars.ToString() + "), " + TableField + ") + " + strTmp + ", " + strTmp + ")";
                        }
                        break;
                    case DataHandler.SupportedDatabases.Sqlite:
                        // For "Name": CONCAT(IFNULL(Name, ' '), ' '). A null field gives two
                        // spaces here, and bConvert2Char and iChars are not used.
                        strResult = "CONCAT(IFNULL(" + TableField + ", " + strTmp + "), " + strTmp + ")";
                        break;
                    case DataHandler.SupportedDatabases.MySql:
                        // MySQL's + adds numbers: the field and the space are joined with CONCAT.
                        strResult = "CASE WHEN " + TableField + " IS NULL THEN " + strTmp + " ELSE CONCAT(" + TableField + ", " + strTmp + ") END";
                        break;
                }

                return strResult;
            }

            catch (Exception)
            {
                return strResult;
            }
        }
        #endregion
    }
}
