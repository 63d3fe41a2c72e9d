/*
 * Static helpers that query, reshape and combine ADO.NET DataTables in memory: comparing schemas
 * and rows, turning enums and object lists into tables, filtering, sorting, projecting,
 * de-duplicating, grouping with aggregates, searching rows and building SQL IN lists. Most query
 * helpers run a filter or sort expression through DataTable.Select or Compute and import the
 * matching rows into a Clone of the source, so the input table is left as it was. The join helpers
 * copy both inputs into a temporary DataSet, relate them with a DataRelation and flatten parent
 * and child item arrays into a new table. Transform_MySqlTable swaps MySqlDateTime columns for
 * DateTime columns in a copy. Several lookup helpers swallow every exception and fall back to
 * null, false, 0 or -1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Globalization;
using MySql.Data;
using MySql.Data.Types;
using MySql.Data.Common;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace ZallaFen
{
	public class SDTableHelper
    {
        #region DataTablesCompare

        /// <summary>
        /// compare two datatables on columns, not including rows
        /// </summary>
        /// <param name="dt1"></param>
        /// <param name="dt2"></param>
        /// <returns></returns>
        public static bool TablesCompare(DataTable dt1, DataTable dt2)
        {
            // Same as the three-argument overload with includeRows false, so only column names,
            // types and MaxLength are checked.
            return TablesCompare(dt1, dt2, false);
        }

        /// <summary>
        /// compare two datatables on columns and optional rows
        /// </summary>
        /// <param name="dt1"></param>
        /// <param name="dt2"></param>
        /// <param name="includeRows"></param>
        /// <returns></returns>
        public static bool TablesCompare(DataTable dt1, DataTable dt2, bool includeRows)
        {
            // Remains false only when the column counts differ; every other outcome either returns
            // early or sets it to true.
            bool bEquals = false;

            if (dt1.Columns.Count == dt2.Columns.Count)
            {
                for (var i = 0; i < dt1.Columns.Count; i++)
                {
                    // Columns are matched by name, not by position, so tables holding the same
                    // columns in a different order still pass this loop.
                    if (!dt2.Columns.Contains(dt1.Columns[i].ColumnName))
                    {
                        return false;
                    }

                    DataColumn dc1 = dt1.Columns[i];
                    DataColumn dc2 = dt2.Columns[dt1.Columns[i].ColumnName];

                    if (dc1.DataType != dc2.DataType)
                        return false;
                    // MaxLength is part of the schema check; for example two string columns, one
                    // limited to 50 and one unlimited (-1), make the tables unequal.
                    if (dc1.MaxLength != dc2.MaxLength)
                        return false;
                }

                if (includeRows)
                {
                    if (dt1.Rows.Count == dt2.Rows.Count)
                    {
                        for (var i = 0; i < dt1.Rows.Count; i++)
                        {
                            // ItemArray lists values in each table's own column order, and
                            // SequenceEqual compares the boxed values with Equals, so rows match
                            // only when both tables hold equal values in the same positions and
                            // the rows come in the same order.
                            if (!dt1.Rows[i].ItemArray.SequenceEqual(dt2.Rows[i].ItemArray))
                            {
                                return false;
                            }
                        }
                        bEquals = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    bEquals = true;
                }

            }

            return bEquals;
        }
        #endregion


        #region EnumToDataTable

        /// <summary>
        /// Builds a lookup table with one row per enum name: Description is the name with
        /// underscores turned into spaces, and Id is the parsed value, held in a column typed as
        /// the enum's underlying integer type. For example a member Not_Set = 0 becomes the row
        /// ("Not Set", 0). Id is made the primary key after the rows are added, so enum names that
        /// share a value would make that assignment fail.
        /// </summary>
        public static DataTable EnumToDataTable(Type enumType)
        {
            DataTable table = new DataTable();

            table.Columns.Add("Description", typeof(string));
            table.Columns.Add("Id", Enum.GetUnderlyingType(enumType));

            var names = Enum.GetNames(enumType);

            foreach (var name in names)
            {
                table.Rows.Add(new object[]{
                            name.Replace('_',' '),
                            Enum.Parse(enumType, name)});
            }

            table.PrimaryKey = new DataColumn[] { table.Columns["Id"] };
            return table;
        }

        #endregion

        #region List to DataTable

        /// <summary>
        /// Creates one column per property descriptor of T, in TypeDescriptor order, and one row
        /// per list item. Nullable&lt;X&gt; properties become columns of X, since a DataColumn
        /// cannot be typed as Nullable, and null property values are written as DBNull. For example
        /// a property int? Age gives an Int32 column Age, and an item whose Age is null gets DBNull
        /// there.
        /// </summary>
        public static DataTable ConvertToDataTable<T>(IList<T> data)
        {
        PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
        DataTable table = new DataTable("Data");
                foreach (PropertyDescriptor prop in props)
        {
        table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
        }
        foreach (T item in data)
        {
        DataRow row = table.NewRow();
            foreach (PropertyDescriptor prop in props)
        {
        row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
        }
        table.Rows.Add(row);
    }
            return table;
        }
        #endregion

        #region Convenient way to get c#-style values from datatable

        /// <summary>
        /// Returns the fieldname value of the first row matching the where filter, or null when the
        /// column is missing, no row matches or the filter throws; a DBNull field value comes back
        /// as DBNull, not null.
        /// </summary>
        public static object GetSingleValueFromTable(System.Data.DataTable dtRecords, string fieldname, string where)
        {
            object rc = null;

            try {
                if(dtRecords.Columns.Contains(fieldname)) {
                    var datarows = dtRecords.Select(where);
                    if (datarows.Length > 0)
                    {
                        rc = datarows[0][fieldname];
                    }
                }

            } catch  {
            }

            return rc;
        }

        #endregion

        #region GroupBy

        /// <summary>
        /// Produces one row per distinct combination of group_by_columns plus one column per
        /// aggregate. aggregate_columns, aggregate_functions and column_types are read by the same
        /// index, so they must be equally long and aligned. For example grouping on Country with
        /// aggregate column Total, function "Sum(Amount)" and type decimal gives one row per
        /// country, with Total holding that country's sum.
        /// </summary>
        public static DataTable GroupBy(DataTable sourcetable, string[] aggregate_columns, string[] aggregate_functions,
            Type[] column_types, string[] group_by_columns)
        {

            DataView view = new DataView(sourcetable);
            // ToTable with distinct true keeps only the grouping columns and drops repeated
            // combinations, which gives the group keys.
            DataTable groupTable = view.ToTable(true, group_by_columns);
            for (int i = 0; i < aggregate_columns.Length; i++)
            {
                groupTable.Columns.Add(aggregate_columns[i], column_types[i]);
            }
            foreach (DataRow row in groupTable.Rows)
            {
                List<string> filterValues = new List<string>();
                string rowFilter;
                for (int i = 0; i < group_by_columns.Length; i++)
                {
                    // Nulls use IS NULL, numbers and dates are written culture-independently, and other
                    // values are quoted with embedded single quotes doubled. For example, O'Neil becomes 'O''Neil'.
                    filterValues.Add(GroupFilterTerm(group_by_columns[i], row[group_by_columns[i]]));
                }
                // Combines the per-column terms, e.g. [Country] = 'DE' AND [Year] = 2020, so
                // Compute sees only the rows of this group.
                rowFilter = string.Join(" AND ", filterValues.ToArray());
                for (int j = 0; j < aggregate_columns.Length; j++)
                {
                    // Compute rescans the whole source table for each group and each aggregate, so
                    // the work grows with groups times aggregates times rows.
                    row[aggregate_columns[j]] = sourcetable.Compute(aggregate_functions[j], rowFilter);
                }
            }
            return groupTable;
        }

        /// <summary>
        /// Builds one filter term for a group key. The column name is bracketed so names with
        /// spaces still parse; for example column Unit Price with value 3 gives [Unit Price] = 3.
        /// </summary>
        private static string GroupFilterTerm(string column, object value)
        {
            string name = "[" + column + "]";
            if (value == null || value == DBNull.Value)
                return name + " IS NULL";
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.DateTime:
                    // The round-trip style keeps all seven fractional-second digits, so the date
                    // literal compares equal to the stored value.
                    return name + " = #" + ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture) + "#";
                case TypeCode.Single:
                case TypeCode.Double:
                    // The "R" format writes a double so that it parses back to the same value,
                    // which an equality filter needs.
                    return name + " = " + Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture);
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Decimal:
                    return name + " = " + Convert.ToString(value, CultureInfo.InvariantCulture);
                default:
                    // Strings and every other type not listed above, such as bool, Guid or char,
                    // fall here and are compared as quoted text.
                    return name + " = '" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
            }
        }
        #endregion

        #region Select

        /// <summary>
        /// Filter the table instance
        /// </summary>
        /// <param name="SourceTable">Table that you want to filter</param>
        /// <param name="WhereCondition">Filter Condition - fill the appropriate SQL
        /// criteria just like you have the SQL WHERE clause</param>
        /// <returns>Filtered table</returns>
        public static DataTable Select(DataTable SourceTable,
                                       string WhereCondition)
        {
            // An empty sort string leaves rows in the order Select returns them.
            return Select(SourceTable, WhereCondition, "");
        }

        public static DataTable Select(DataTable SourceTable,
                               string WhereCondition, string SortCondition)
        {
            return Select(SourceTable, WhereCondition, SortCondition, "");
        }

        public static DataTable Select(DataTable SourceTable,
                               string WhereCondition, string SortCondition, string SelectCondition)
        {
            List<string> sFieldList = null;
            // The projection is a comma list with an optional leading SELECT keyword; all spaces
            // are removed before splitting, so "SELECT Id, Name" becomes the list Id, Name. The
            // keyword test is case-insensitive, but the keyword is stripped only when followed by
            // a space.
            if (!string.IsNullOrEmpty(SelectCondition))
            {
                string asd= SelectCondition;
                if (asd.ToUpper().StartsWith("SELECT ")) asd = asd.Substring(7);
                sFieldList = new System.Collections.Generic.List<string>(asd.Replace(" ", "").Split(',')); 
            }
            return Select(SourceTable, WhereCondition, SortCondition, sFieldList);
        }

        public static DataTable Select(DataTable SourceTable, 
            string WhereCondition, string SortCondition, List<string> SelectCondition)
        {
            // Clone copies the schema only, so the result starts empty and receives imported
            // copies of the matching rows in sort order.
            DataTable r = SourceTable.Clone();
            foreach (DataRow row in SourceTable.Select(WhereCondition, SortCondition))
            {
                r.ImportRow(row);
            }

            if (SelectCondition != null)
            {
                // Walks the columns from the end so that RemoveAt does not shift columns still to
                // be visited. Names are matched case-sensitively against the list, and list
                // entries that name no column are ignored.
                for (int i = r.Columns.Count - 1; i >= 0; i--)
                {
                    if (!SelectCondition.Contains(r.Columns[i].ColumnName))
                        r.Columns.RemoveAt(i);
                }
            }

            return r;
        }

        /// <summary>
        /// Sorting by FieldName places equal values next to each other, so keeping a value only
        /// when it differs from the previous one yields each distinct value once, in ascending
        /// order. For example the values 3, 1, 3 give the rows 1 and 3. LastValue starts null so
        /// the first row is always kept; a DBNull value is held as DBNull, not null, and
        /// ColumnEqual handles it.
        /// </summary>
        public static DataTable SelectDistinct(DataTable SourceTable, string FieldName)
        {
            DataTable dt = new DataTable(SourceTable.TableName);
            dt.Columns.Add(FieldName, SourceTable.Columns[FieldName].DataType);

            object LastValue = null;

            foreach (DataRow dr in SourceTable.Select("", FieldName))
            {
                if (LastValue == null || !(ColumnEqual(LastValue, dr[FieldName])))
                {
                    LastValue = dr[FieldName];
                    dt.Rows.Add(new object[] { LastValue });
                }
            }

            return dt;
        }

        /// <summary>
        /// Same as the two-argument form, but the result table is named TableName instead of taking
        /// the source's name.
        /// </summary>
        public static DataTable SelectDistinct(string TableName, DataTable SourceTable, string FieldName)
        {
            DataTable dt = SelectDistinct(SourceTable, FieldName);
            dt.TableName = TableName;
            return dt;
        }

        /// <summary>
        /// Copies the first iTop rows in their current order; when iTop exceeds the row count all
        /// rows are copied, and an iTop of zero or less returns an empty table with the source's
        /// schema.
        /// </summary>
        public static DataTable SelectTop(DataTable SourceTable, int iTop)
        {

            DataTable dt = SourceTable.Clone();
            int iRecords = SourceTable.Rows.Count;

            for (int i = 0; i < iTop; i++)
            {
                if (i < iRecords)
                {
                    dt.ImportRow(SourceTable.Rows[i]);
                }
            }

            return dt;
        }

        /// <summary>
        /// Turns the distinct values of FieldName into an SQL IN clause with a leading space; each
        /// value is formatted by DataHandler.CSqlVal using the type code mapped from the column's
        /// .NET type. With no rows the result is an empty string, not an empty IN list.
        /// </summary>
        public static string SqlInString(DataTable SourceTable, string FieldName)
        {
            string sRC = "";
            DataTable dt = SelectDistinct(SourceTable, FieldName);

            int iRecords = dt.Rows.Count;

            if (iRecords > 0)
            {
                sRC = " IN (";
                for (int i = 0; i < iRecords; i++)
                {
                    if (i > 0) sRC += ",";
                    sRC += DataHandler.CSqlVal(dt.Rows[i][FieldName], DataHandler.CSystem2SDType(dt.Columns[FieldName].DataType));

                }
            }

            // sRC is non-empty only when the IN prefix was written, so the closing parenthesis is
            // added exactly when a list was opened.
            if (!string.IsNullOrEmpty(sRC))
            {
                sRC += ")";
            }
            return sRC;
        }

        /// <summary>
        /// For ids 4 and 7 the result is " IN (4,7)"; an empty list gives an empty string. Values
        /// are written with int.ToString.
        /// </summary>
        public static string SqlInString(List<int> lstIds)
        {
            string sRC = "";

            int iRecords = lstIds.Count;

            if (iRecords > 0)
            {
                sRC = " IN (";
                for (int i = 0; i < iRecords; i++)
                {
                    if (i > 0) sRC += ",";
                    sRC += lstIds[i].ToString();
                }
            }

            if (!string.IsNullOrEmpty(sRC))
            {
                sRC += ")";
            }
            return sRC;
        }

        /// <summary>
        /// Each string is formatted by DataHandler.CSqlVal as TypeString, so quoting is left to
        /// that helper; an empty list gives an empty string.
        /// </summary>
        public static string SqlInString(List<string> lstIds)
        {
            string sRC = "";

            int iRecords = lstIds.Count;

            if (iRecords > 0)
            {
                sRC = " IN (";
                for (int i = 0; i < iRecords; i++)
                {
                    if (i > 0) sRC += ",";
                    sRC += DataHandler.CSqlVal(lstIds[i], DataTypes.enuSDTypeCodes.TypeString);
                }
            }

            if (!string.IsNullOrEmpty(sRC))
            {
                sRC += ")";
            }
            return sRC;
        }

        /// <summary>
        /// Returns a sorted copy: Select with an empty filter takes every row, ordered by
        /// SortClause such as "Name ASC, Id DESC", and the rows are imported into an empty Clone.
        /// </summary>
        public static DataTable OrderBy(DataTable SourceTable, string SortClause)
        {
            DataTable r = SourceTable.Clone();
            foreach (DataRow row in SourceTable.Select("", SortClause))
            {
                r.ImportRow(row);
            }

            return r;
        }

        public static DataTableReader GetReader(DataTable SourceTable)
        {
            return SourceTable.CreateDataReader();
        }

        private static bool ColumnEqual(object A, object B)
        {
            // Compares two values to see if they are equal. Two DBNull values count as equal.
            if (A == System.DBNull.Value && B == System.DBNull.Value)
                return true;
            if (A == System.DBNull.Value || B == System.DBNull.Value)
                return false;

            // Equals on boxed values is type-sensitive, so an Int32 1 and an Int64 1 are not
            // equal.
            return (A.Equals(B)); // Value type standard comparison
        }

        public static bool DataTable_ColumnExists(DataTable dt, string columnName)
        {
            return dt.Columns.Contains(columnName);
        }
        public static bool DataRow_ColumnExists(DataRow dc, string columnName)
        {
            return dc.Table.Columns.Contains(columnName);
        }
        /// <summary>
        /// Returns true when some row of dt has, in every listed column, the same text as dr.
        /// Values are compared through ToString, so DBNull equals an empty string and the number 1
        /// equals the text "1". An empty column list matches any table with at least one row; a
        /// null dr, a missing column or any other exception gives false.
        /// </summary>
        public static bool DataTable_RowExists(DataTable dt, DataRow dr, string[] columnames)
        {
            bool rc = false;
            try {
                if(dr!=null) {
                    int dtIndex = dt.Rows.Count;
                    for (int dtRow=0;dtRow<dtIndex;dtRow++) {
                        int nRowCmp = 0;
                        foreach (string s in columnames) {
                            // Counts matching columns instead of stopping at the first mismatch;
                            // the row counts as found only when the count reaches the number of
                            // columns.
                            nRowCmp =(dt.Rows[dtRow][s].ToString()==dr[s].ToString()?nRowCmp+1:nRowCmp);
                        }
                        if(nRowCmp==columnames.Length) {
                            rc=true;
                            break;
                        }
                    }
                }

            } catch  {
            }
            return rc;
        }
        /// <summary>
        /// Like the overload above, but column columnames[j] of dt is compared with column
        /// columnamesrow[j] of dr, so the two tables may use different names; columnamesrow must be
        /// at least as long as columnames, or the lookup throws and the result is false.
        /// </summary>
        public static bool DataTable_RowExists(DataTable dt, DataRow dr, string[] columnames, string[] columnamesrow)
        {
            bool rc = false;
            try {
                if(dr!=null) {
                    int dtIndex = dt.Rows.Count;
                    for (int dtRow=0;dtRow<dtIndex;dtRow++) {
                        int nRowCmp = 0;
                        for(int j=0;j<columnames.Length;j++) {
                            nRowCmp =(dt.Rows[dtRow][columnames[j]].ToString()==dr[columnamesrow[j]].ToString()?nRowCmp+1:nRowCmp);
                        }
                        if(nRowCmp==columnames.Length) {
                            rc=true;
                            break;
                        }
                    }
                }

            } catch  {
            }
            return rc;
        }
        /// <summary>
        /// List form of the first overload, with the same ToString comparison and the same results
        /// on a null row, an empty list or an exception.
        /// </summary>
        public static bool DataTable_RowExists(DataTable dt, DataRow dr, List<string> columnames)
        {
            bool rc = false;
            try {
                if(dr!=null) {
                    int dtIndex = dt.Rows.Count;
                    for (int dtRow=0;dtRow<dtIndex;dtRow++) {
                        int nRowCmp = 0;
                        foreach (string s in columnames) {
                            nRowCmp =(dt.Rows[dtRow][s].ToString()==dr[s].ToString()?nRowCmp+1:nRowCmp);
                        }
                        if(nRowCmp==columnames.Count) {
                            rc=true;
                            break;
                        }
                    }
                }

            } catch  {
            }
            return rc;
        }

        /// <summary>
        /// List form of the paired-name overload; the count of columnames sets how many pairs are
        /// compared.
        /// </summary>
        public static bool DataTable_RowExists(DataTable dt, DataRow dr, List<string> columnames, List<string> columnamesrow)
        {
            bool rc = false;
            try {
                if(dr!=null) {
                    int dtIndex = dt.Rows.Count;
                    int colIndex = columnames.Count;
                    for (int dtRow=0;dtRow<dtIndex;dtRow++) {
                        int nRowCmp = 0;
                        for(int j=0;j<colIndex;j++) {
                            nRowCmp =(dt.Rows[dtRow][columnames[j]].ToString()==dr[columnamesrow[j]].ToString()?nRowCmp+1:nRowCmp);
                        }
                        if(nRowCmp==colIndex) {
                            rc=true;
                            break;
                        }
                    }
                }

            } catch  {
            }
            return rc;
        }
        /// <summary>
        /// Sums over all rows, since an empty filter selects every row.
        /// </summary>
        public static double DataTable_SumColumn(DataTable dt, string sColumname)
        {
            return DataTable_SumColumn(dt, sColumname, "");
        }
        /// <summary>
        /// Evaluates sum(column) with DataTable.Compute over the rows passing sFilter and converts
        /// the result with DataHandler.CDouble. The column name is inserted without brackets, so it
        /// must be valid in an expression as written. Any exception, such as a bad filter or a
        /// non-numeric column, gives 0.
        /// </summary>
        public static double DataTable_SumColumn(DataTable dt, string sColumname, string sFilter)
        {
            double rc = 0;
            try {
                rc = DataHandler.CDouble(dt.Compute("sum(" + sColumname + ")", sFilter));
            } catch  {
            }
            return rc;
        }
        /// <summary>
        /// Returns the index of the first row whose fieldname value, as text, equals val.ToString()
        /// under a case-sensitive String.Compare, or -1 when val is null, nothing matches or the
        /// column is missing.
        /// </summary>
        public static int DataTable_SearchRow(DataTable dt, string fieldname, object val)
        {
            int rc=-1;
            try {
                if(val!=null) {
                    int dtIndex = dt.Rows.Count;
                    for (int dtRow=0;dtRow<dtIndex;dtRow++) {
                        if(String.Compare(dt.Rows[dtRow][fieldname].ToString(),val.ToString(),false)==0) { rc =dtRow; break; }
                    }
                }

            } catch  {
            }
            return rc;
        }


        #endregion

        #region Joins

/// <summary>
/// Wandelt Spalten vom Typ MySqlDatetime in DataTime um.
/// </summary>
/// <param name="dt"></param>
/// <returns></returns>
public static DataTable Transform_MySqlTable(DataTable dt)
{
    return Transform_MySqlTable(dt, false);
}

/// <summary>
/// Returns a copy of dt in which every MySqlDateTime column is replaced by a System.DateTime column
/// with the same name and position; dt itself is not changed, and a null dt is returned as is. Each
/// replacement is built as a tmp_ column filled through DataHandler.CDate, skipping DBNull cells so
/// they stay DBNull. If bShowProgress is set, a ProgressForm advances one step per row.
/// </summary>
public static DataTable Transform_MySqlTable(DataTable dt, bool bShowProgress)
        {
            if (dt == null)
                return dt;

            DataTable rc = dt.Copy();

            List<DataColumn> dateColumns = new List<DataColumn>();

            for (int i = 0; i < rc.Columns.Count; i++)
            {
                if (rc.Columns[i].DataType == typeof(MySqlDateTime))
                {
                    dateColumns.Add(rc.Columns[i]);
                }
            }
            int numDateFields = dateColumns.Count;

            // Without date columns the plain copy is returned and no progress form is shown.
            if (numDateFields == 0)
                return rc;

            int rowCnt = dt.Rows.Count;
            int n = 0;
            ProgressForm pf = null;

            try
            {

                for (int i = 0; i < numDateFields; i++)
                {
                    // Temporary columns are needed because a column's DataType cannot be changed
                    // once the table holds data; the tmp_ prefix keeps them apart from the
                    // originals until the rename below.
                    rc.Columns.Add(new DataColumn("tmp_" + dateColumns[i].ColumnName, System.Type.GetType("System.DateTime")));
                }

                if (bShowProgress)
                {
                    pf = new ProgressForm("Lade Daten...", "", rowCnt, 9);
                    pf.Show();
                }

                foreach (DataRow dr in rc.Rows)
                {
                    for (int i = 0; i < numDateFields; i++)
                    {
                        if (!DBNull.Value.Equals(dr[dateColumns[i].ColumnName]))
                            dr["tmp_" + dateColumns[i].ColumnName] = DataHandler.CDate(dr[dateColumns[i].ColumnName]);
                    }
                    n++;
                    if (pf != null)
                        pf.StepAndStatus("Zeile " + (n + 1).ToString() + " von " + rowCnt.ToString());
                }

                if (pf != null)
                    pf.CloseAndDispose();

                // Order matters: the tmp column is moved to the original's ordinal, pushing the
                // original one place right, then the original is removed and the tmp column takes
                // its name, so each date column keeps its place. For example with columns A, D, B,
                // where D is a date column, tmp_D moves to index 1, D is removed and tmp_D is
                // renamed D, giving A, D, B.
                for (int i = 0; i < numDateFields; i++)
                {
                    rc.Columns["tmp_" + dateColumns[i].ColumnName].SetOrdinal(dateColumns[i].Ordinal);
                    rc.Columns.Remove(dateColumns[i].ColumnName);
                    rc.Columns["tmp_" + dateColumns[i].ColumnName].ColumnName = dateColumns[i].ColumnName;
                }
            }
            catch
            {
                // Any exception is swallowed after the progress form is disposed, and the copy is
                // returned in whatever state it had reached.
                if (pf != null)
                    pf.Dispose();
            }

            return rc;
        }


		/// <summary>
		/// Joins rows of First to rows of Second whose join columns hold equal values, giving one
		/// output row per matching pair. FJC and SJC are paired by position and only their names
		/// are used to find the columns in the copies. The result holds all First columns followed
		/// by all Second columns; a Second column whose name is already taken gets the suffix
		/// _Second, e.g. Id and Id_Second. First rows without a match are left out.
		/// </summary>
		public static DataTable InnerJoin(DataTable First, DataTable Second, DataColumn[] FJC, DataColumn[] SJC)
		{
			//Create Empty Table
			DataTable table = new DataTable("Join");

			//Use a DataSet to leverage DataRelation
			using (DataSet ds = new DataSet())
			{
				//Add copy of each table
				ds.Tables.AddRange(new DataTable[] { First.Copy(), Second.Copy() });

				//Map the join columns from First, to the copy in DataSet
				DataColumn[] parentcolumns = new DataColumn[FJC.Length];
				for (int i = 0; i < parentcolumns.Length; i++)
				{
					parentcolumns[i] = ds.Tables[0].Columns[FJC[i].ColumnName];
				}

				//Map the join columns from Second, to the copy in DataSet
				DataColumn[] childcolumns = new DataColumn[SJC.Length];
				for (int i = 0; i < childcolumns.Length; i++)
				{
					childcolumns[i] = ds.Tables[1].Columns[SJC[i].ColumnName];
				}

				//Create DataRelation pointing at the copy in DataSet
				DataRelation relation = new DataRelation(string.Empty,
						parentcolumns, childcolumns, false);

				//Add DataRelation to DataSet.
				ds.Relations.Add(relation);

				for (int i = 0; i < First.Columns.Count; i++)
					table.Columns.Add(First.Columns[i].ColumnName, First.Columns[i].DataType);

				for (int i = 0; i < Second.Columns.Count; i++)
				{
					//Duplicate columns on right should be renamed to avoid duplicate column error
					if (!table.Columns.Contains(Second.Columns[i].ColumnName))
						table.Columns.Add(Second.Columns[i].ColumnName, Second.Columns[i].DataType);
					else
						table.Columns.Add(Second.Columns[i].ColumnName + "_Second", Second.Columns[i].DataType);
				}

				// BeginLoadData suspends notifications, index maintenance and constraints while
				// rows are loaded; EndLoadData below restores them.
				table.BeginLoadData();

				foreach (DataRow firstRow in ds.Tables[0].Rows)
				{
					// The relation was created without constraints, so repeated key values in
					// First are allowed and each parent row gets every Second row with equal key
					// values.
					DataRow[] childRows = firstRow.GetChildRows(relation);

					if (childRows != null && childRows.Length > 0)
					{
						object[] parentArray = firstRow.ItemArray;
						foreach (DataRow secondRow in childRows)
						{
							object[] secondArray = secondRow.ItemArray;
							// The joined values are laid out First then Second, matching the
							// column order built above, so each value lands in its own column.
							object[] joinedArray = new object[parentArray.Length + secondArray.Length];
							Array.Copy(parentArray, 0, joinedArray, 0, parentArray.Length);
							Array.Copy(secondArray, 0, joinedArray, parentArray.Length, secondArray.Length);
							// LoadDataRow with true adds the row as unchanged; since the table has
							// no primary key, each call appends a new row.
							table.LoadDataRow(joinedArray, true);
						}
					}
				}
				table.EndLoadData();
			}

			//Finished - return joined table
			return table;
		}

		/// <summary>
		/// Single-column form of the join, wrapping each column in a one-element array.
		/// </summary>
		public static DataTable InnerJoin(DataTable First, DataTable Second, DataColumn FJC, DataColumn SJC)
		{
			//Use nested InnerJoin
			return InnerJoin(First, Second, new DataColumn[] { FJC }, new DataColumn[] { SJC });
		}

		/// <summary>
		/// Looks the join columns up by name in First and Second before calling the array form.
		/// </summary>
		public static DataTable InnerJoin(DataTable First, DataTable Second, string FJC, string SJC)
		{
			//Use nested InnerJoin	
			return InnerJoin(First, Second, new DataColumn[] { First.Columns[FJC] }, new DataColumn[] { Second.Columns[SJC] });
		}

		/// <summary>
		/// Same as InnerJoin, except that a First row without any matching Second row is still
		/// emitted once, carrying only its own values.
		/// </summary>
		public static DataTable LeftJoin(DataTable First, DataTable Second, DataColumn[] FJC, DataColumn[] SJC)
		{
			//Create Empty Table
			DataTable table = new DataTable("Join");

			//Use a DataSet to leverage DataRelation
			using (DataSet ds = new DataSet())
			{
				//Add copy of each table
				ds.Tables.AddRange(new DataTable[] { First.Copy(), Second.Copy() });

				//Map the join columns from First, to the copy in DataSet
				DataColumn[] parentcolumns = new DataColumn[FJC.Length];
				for (int i = 0; i < parentcolumns.Length; i++)
				{
					parentcolumns[i] = ds.Tables[0].Columns[FJC[i].ColumnName];
				}

				//Map the join columns from Second, to the copy in DataSet
				DataColumn[] childcolumns = new DataColumn[SJC.Length];
				for (int i = 0; i < childcolumns.Length; i++)
				{
					childcolumns[i] = ds.Tables[1].Columns[SJC[i].ColumnName];
				}

				//Create DataRelation pointing at the copy in DataSet
				DataRelation relation = new DataRelation(string.Empty,
						parentcolumns, childcolumns, false);

				//Add DataRelation to DataSet.
				ds.Relations.Add(relation);

				for (int i = 0; i < First.Columns.Count; i++)
					table.Columns.Add(First.Columns[i].ColumnName, First.Columns[i].DataType);

				for (int i = 0; i < Second.Columns.Count; i++)
				{
					//Duplicate columns on right should be renamed to avoid duplicate column error
					if (!table.Columns.Contains(Second.Columns[i].ColumnName))
						table.Columns.Add(Second.Columns[i].ColumnName, Second.Columns[i].DataType);
					else
						table.Columns.Add(Second.Columns[i].ColumnName + "_Second", Second.Columns[i].DataType);
				}

				table.BeginLoadData();

				foreach (DataRow firstRow in ds.Tables[0].Rows)
				{
					DataRow[] childRows = firstRow.GetChildRows(relation);
					if (childRows != null && childRows.Length > 0)
					{
						object[] parentArray = firstRow.ItemArray;
						foreach (DataRow childRow in childRows)
						{
							object[] secondArray = childRow.ItemArray;
							object[] joinedArray = new object[parentArray.Length + secondArray.Length];
							Array.Copy(parentArray, 0, joinedArray, 0, parentArray.Length);
							Array.Copy(secondArray, 0, joinedArray, parentArray.Length, secondArray.Length);
							table.LoadDataRow(joinedArray, true);
						}
					}
					else
					{
						object[] parentArray = firstRow.ItemArray;
						object[] joinedArray = new object[parentArray.Length];
						Array.Copy(parentArray, 0, joinedArray, 0, parentArray.Length);
						// Only the First values are supplied, so the Second columns of this row
						// are left empty.
						table.LoadDataRow(joinedArray, true);
					}
				}
				table.EndLoadData();
			}

			//Finished - return joined table
			return table;
		}

		public static DataTable LeftJoin(DataTable First, DataTable Second, DataColumn FJC, DataColumn SJC)
		{
			//Use nested LeftJoin
			return LeftJoin(First, Second, new DataColumn[] { FJC }, new DataColumn[] { SJC });
		}

		public static DataTable LeftJoin(DataTable First, DataTable Second, string FJC, string SJC)
		{
			//Use nested LeftJoin	
			return LeftJoin(First, Second, new DataColumn[] { First.Columns[FJC] }, new DataColumn[] { Second.Columns[SJC] });
		}

		#endregion


	}

}
