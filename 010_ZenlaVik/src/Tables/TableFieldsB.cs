using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Field access by property name and the SQL helpers the E-Z table classes share.
	internal static class TableFieldsB
	{
		internal static object G(this TableHandler t, [CallerMemberName] string n = null)
		{
			return t.FieldValGet(n);
		}

		internal static void S(this TableHandler t, object v, [CallerMemberName] string n = null)
		{
			t.FieldValSet(n, v);
		}

		// Marks the key fields of a table with a composite key (the schema reports none of them unique).
		internal static void Keys(this TableHandler t, params string[] names)
		{
			for (int i = 0; i < t.FieldArray.Length; i++) t.FieldArray[i].PrimaryKey = Array.IndexOf(names, t.FieldArray[i].Fieldname) >= 0;
		}

		// Runs a SELECT with @p0.. parameters on the table's connection and transaction.
		internal static DataTable Sql(this TableHandlerDb t, string sql, params object[] vals)
		{
			using (IDbCommand cmd = t.Connection.CreateCommand())
			{
				cmd.Transaction = t.Transaction;
				cmd.CommandText = Prep(cmd, sql, vals);
				DataTable dt = new DataTable(t.Tablename);
				using (IDataReader dr = cmd.ExecuteReader()) dt.Load(dr);
				return dt;
			}
		}

		internal static object Scalar(this TableHandlerDb t, string sql, params object[] vals)
		{
			using (IDbCommand cmd = t.Connection.CreateCommand())
			{
				cmd.Transaction = t.Transaction;
				cmd.CommandText = Prep(cmd, sql, vals);
				return cmd.ExecuteScalar();
			}
		}

		internal static int Exec(this TableHandlerDb t, string sql, params object[] vals)
		{
			using (IDbCommand cmd = t.Connection.CreateCommand())
			{
				cmd.Transaction = t.Transaction;
				cmd.CommandText = Prep(cmd, sql, vals);
				return cmd.ExecuteNonQuery();
			}
		}

		static string Prep(IDbCommand cmd, string sql, object[] vals)
		{
			bool access = cmd.Connection is System.Data.OleDb.OleDbConnection;
			for (int i = 0; i < vals.Length; i++)
			{
				IDbDataParameter p = cmd.CreateParameter();
				p.ParameterName = "@p" + i;
				p.Value = vals[i] ?? DBNull.Value;
				cmd.Parameters.Add(p);
				if (access) sql = sql.Replace("@p" + i, "?");
			}
			return sql;
		}

		// Reads the first row of a SELECT into the table's fields; false when there is none.
		internal static bool ReadRow(this TableHandlerDb t, ExHandler.enuExHandling onEx, string sql, params object[] vals)
		{
			try
			{
				DataTable dt = t.Sql(sql, vals);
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

		// Fills a list or combo control (or any control with DataSource/DisplayMember/ValueMember).
		internal static void Fill(Control ctl, DataTable dt, string display, string value)
		{
			if (ctl is ListControl lc)
			{
				lc.DataSource = null;
				lc.DisplayMember = display;
				lc.ValueMember = value;
				lc.DataSource = dt;
				return;
			}
			Type tp = ctl.GetType();
			tp.GetProperty("DisplayMember")?.SetValue(ctl, display);
			tp.GetProperty("ValueMember")?.SetValue(ctl, value);
			tp.GetProperty("DataSource")?.SetValue(ctl, dt);
		}

		// True when no row of the booking table overlaps the span; the condition names @to and @from.
		internal static bool Free(this TableHandlerDb t, string table, string sqlWhereOverlap, DateTime from, DateTime to, params object[] keys)
		{
			List<object> v = new List<object>(keys) { to, from };
			int n = keys.Length;
			return DataHandler.CInt(t.Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + sqlWhereOverlap.Replace("@to", "@p" + n).Replace("@from", "@p" + (n + 1)), v.ToArray())) == 0;
		}
	}
}
