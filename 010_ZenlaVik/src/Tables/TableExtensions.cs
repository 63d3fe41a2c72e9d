using System;
using System.Collections.Generic;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Key columns, reading a row by SQL and the booking overlap check the table classes share (SQL and field access come from TableBase).
	internal static class TableExtensions
	{
		internal static void Keys(this TableHandler t, params string[] names)
		{
			for (int i = 0; i < t.FieldArray.Length; i++) t.FieldArray[i].PrimaryKey = Array.IndexOf(names, t.FieldArray[i].Fieldname) >= 0;
		}

		// Reads the first row of a SELECT into the table's fields; false when there is none.
		internal static bool ReadRow(this TableBase t, ExHandler.enuExHandling onEx, string sql, params object[] vals)
		{
			try
			{
				DataTable dt = t.GetTable(sql, vals);
				if (dt.Rows.Count == 0)
				{
					new ExHandler().ThrowException(ExHandler.enuMsgNoPs.RecordNotFound, vals.Length > 0 ? Convert.ToString(vals[0]) : "", t.Tablename);
					return false;
				}
				t.Add();
				t.dataRow = dt.Rows[0];
				t.IsModified = false;
				t.CancelUpdate();
				return true;
			}
			catch (Exception ex)
			{
				new ExHandler().HandleException(ex, onEx);
				return false;
			}
		}

		// True when no row of the booking table overlaps the span; the condition names @to and @from.
		internal static bool Free(this TableBase t, string table, string sqlWhereOverlap, DateTime from, DateTime to, params object[] keys)
		{
			List<object> v = new List<object>(keys) { to, from };
			int n = keys.Length;
			return DataHandler.CInt(t.Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + sqlWhereOverlap.Replace("@to", "@p" + n).Replace("@from", "@p" + (n + 1)), v.ToArray())) == 0;
		}
	}
}
