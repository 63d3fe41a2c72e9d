/*
 * Keeps one flat text of name=value entries joined by a delimiter ("|" by default), and reads,
 * lists and rewrites entries by working directly on that string. A lookup searches for delimiter,
 * name and "=" together, so the first entry with exactly that case-sensitive name wins. SetValue
 * either appends a missing name or splices new text between the entry's "=" and the next
 * delimiter, leaving all other entries as they were. Static helpers fill an instance from a
 * DataRow or a data reader, and write values back into a row converted to each column's type.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;


namespace ZallaFen
{
    public class ParamString
    {
        private String msParamString = "";
        /// <summary>
        /// Values must not contain this delimiter: every lookup ends a value at the next one, so a
        /// value holding it would be cut short.
        /// </summary>
        private String msParamDelimiter = "|";
        private String msFieldDelimiter = "=";

        #region Initialisation
        public ParamString(String Params)
        {
            msParamString = Params;
        }
        #endregion

        #region Members (public)

        /// <summary>
        /// Default "|"
        /// </summary>
        public String ParamDelimiter
        {
            // Setting this does not rewrite the current string; entries already stored are then
            // read with the new delimiter.
            set { msParamDelimiter = value; }
        }

        public String String
        {
            get { return msParamString; }
            set { msParamString = value; }
        }

        public String StringWithoutFieldNames
        {
            get
            {
                System.Text.StringBuilder oSb = new System.Text.StringBuilder();
                // Split treats each character of the delimiter as a separator. Entries without "="
                // are skipped, and every kept value is followed by a delimiter, so "a=1|b=2" gives
                // "1|2|".
                String[] aValues = msParamString.Split(msParamDelimiter.ToCharArray());
                int idx;

                foreach (String sValues in aValues)
                {
                    idx = sValues.IndexOf(msFieldDelimiter);
                    if (idx != -1)
                        oSb.Append(sValues.Substring(idx + 1, sValues.Length - (idx + 1)) + msParamDelimiter);
                }
                return oSb.ToString();
            }
        }

        public ArrayList Fieldnames
        {
            get
            {
                ArrayList listFieldnames = new ArrayList();
                String[] aValues = msParamString.Split(msParamDelimiter.ToCharArray());
                int idx;

                foreach (String sValues in aValues)
                {
                    idx = sValues.IndexOf(msFieldDelimiter);
                    if (idx != -1)
                        listFieldnames.Add(sValues.Substring(0, idx));
                }
                return listFieldnames;
            }
        }

        public Object GetValue(String Fieldname)
        {
            return GetValue(Fieldname, "");
        }

        public Object GetValue(String Fieldname, Object defValue)
        {
            Object iRet = defValue;
            try
            {
                // The start index is where the name itself begins, and the value runs from the
                // next "=" to the next delimiter or the string's end. In "a=1|b=2", b starts at 4,
                // "=" is at 5 and the end is 7, giving "2". A missing name or any failure returns
                // defValue.
                int iStart = GetStartIndex(Fieldname);
                if (iStart != -1)
                {
                    int iEnd = msParamString.IndexOf(msFieldDelimiter, iStart + Fieldname.Length);
                    int iNextParamEnd = GetEndIndex(iEnd);
                    String _sFieldname = msParamString.Substring(iStart, iEnd - iStart);
                    iEnd++;
                    iRet = msParamString.Substring(iEnd, iNextParamEnd - iEnd);
                }
            }
            catch { }
            return iRet;
        }

        public void SetValue(String Fieldname, Object Value)
        {
            try
            {
                // In the current culture: MySqlDateTime.ToString() writes the invariant (month-first) form.
                Value = Convert.ToString(Value);
                int iStart = GetStartIndex(Fieldname);
                if (iStart == -1)
                {
                    if (msParamString.Length == 0 || msParamString.EndsWith(msParamDelimiter))
                        msParamString = msParamString + Fieldname + msFieldDelimiter + Value;
                    else
                        msParamString = msParamString + msParamDelimiter + Fieldname + msFieldDelimiter + Value;
                }
                else
                {
                    // Example: setting b to 9 in "a=1|b=2|c=3" finds "=" at 5 and the end at 7, so
                    // "a=1|b=" + "9" + "|c=3" gives "a=1|b=9|c=3". A failure leaves the string
                    // unchanged, because it is assigned only at the end.
                    int idx = msParamString.IndexOf(msFieldDelimiter, iStart + Fieldname.Length);
                    int idxEndOfValue = GetEndIndex(idx);

                    String NewBeginn = msParamString.Substring(0, idx + 1);
                    String NewEnd = msParamString.Substring(idxEndOfValue);

                    msParamString = NewBeginn + Value + NewEnd;
                }
            }
            catch
            { }

        }

        #endregion

        #region Rows
        public enum enuScreenObjectTypes { tNone = 0, tConditional = 1, tFormula = 2, tFix = 3 }

        public static ParamString FromDataRow(DataRow row)
        {
            ParamString ps = new ParamString("");
            // DBNull becomes "", so a null column and an empty string read back the same.
            foreach (DataColumn col in row.Table.Columns)
                ps.SetValue(col.ColumnName, row[col] == DBNull.Value ? "" : Convert.ToString(row[col]));
            return ps;
        }

        public static ParamString FromDataReader(IDataRecord rdr)
        {
            ParamString ps = new ParamString("");
            // A name that occurs twice in the reader keeps only its last value, since SetValue
            // overwrites the first entry.
            for (int i = 0; i < rdr.FieldCount; i++)
                ps.SetValue(rdr.GetName(i), rdr.IsDBNull(i) ? "" : Convert.ToString(rdr.GetValue(i)));
            return ps;
        }

        /// <summary>
        /// Writes the values of the fields that the row's table has as columns, converted to the column type (also MySQL's date type); "" gives DBNull.
        /// </summary>
        public static void ToDataRow(ParamString ps, ref DataRow row)
        {
            foreach (String name in ps.Fieldnames)
            {
                // The string indexer yields null for a name the table lacks, so such fields are
                // skipped along with read-only columns.
                DataColumn col = row.Table.Columns[name];
                if (col == null || col.ReadOnly)
                    continue;
                String v = ps.GetValue(name).ToString();
                // Booleans treat "1", "-1" or "true" in any case as true and anything else as
                // false. Other types go through Convert, which throws on malformed text; that
                // exception leaves the method with the earlier columns already written.
                if (v == "" && col.DataType != typeof(String))
                    row[col] = DBNull.Value;
                else if (col.DataType == typeof(Boolean))
                    row[col] = v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase) || v == "-1";
                else if (col.DataType == typeof(Guid))
                    row[col] = new Guid(v);
                else if (col.DataType == typeof(MySql.Data.Types.MySqlDateTime))
                    row[col] = new MySql.Data.Types.MySqlDateTime(Convert.ToDateTime(v));
                else
                    row[col] = Convert.ChangeType(v, col.DataType);
            }
        }
        #endregion

        #region Members (private)
        private int GetEndIndex(int Start)
        {
            // The appended delimiter makes the last value end at the original length instead of at
            // -1.
            String sTmp = msParamString + msParamDelimiter;
            return sTmp.IndexOf(msParamDelimiter, Start);
        }

        private int GetStartIndex(String Fieldname)
        {
            // Prefixing the delimiter lets the first entry match and stops b= from matching inside
            // ab=. Because the prefix and the matched delimiter have the same length, the index
            // found is where the name starts in the unprefixed string.
            int iIdx = (msParamDelimiter + msParamString).IndexOf(msParamDelimiter + Fieldname + msFieldDelimiter);
            return iIdx;
        }

        #endregion
    }
}
