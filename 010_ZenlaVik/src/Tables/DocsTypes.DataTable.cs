/*
 * Selects the given columns from this object's table, adding WHERE and ORDER BY only when those
 * arguments are non-empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class DocsTypes
	{
		public DataTable DataTable(string columns, string where, string orderBy)
		{
			return GetTable("SELECT " + columns + " FROM " + Tablename + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where) + (string.IsNullOrEmpty(orderBy) ? "" : " ORDER BY " + orderBy));
		}
	}
}
