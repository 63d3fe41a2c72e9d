using System;
using System.Collections.Generic;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class DocsMerchandise_Details
	{
		// Positions of all docs (onlyParent: of the parent) matching the condition; orderBy empty: by doc and line.
		public DataTable Query(string orderBy, string where, bool onlyParent, ExHandler.enuExHandling onEx)
		{
			try
			{
				List<object> pars = new List<object>();
				string sql = "SELECT * FROM " + Tablename + " WHERE " + (onlyParent ? ParentWhere(pars) : "1=1");
				if (!string.IsNullOrEmpty(where)) sql += " AND (" + where + ")";
				return GetTable(sql + " ORDER BY " + (string.IsNullOrEmpty(orderBy) ? "IdCompany, IdDocType, IdDoc, Line" : orderBy), pars.ToArray());
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable(Tablename);
			}
		}

		// Highest line number of the parent's positions (0 without positions).
		public int LastLine
		{
			get
			{
				List<object> pars = new List<object>();
				return DataHandler.CInt(Scalar("SELECT MAX(Line) FROM " + Tablename + " WHERE " + ParentWhere(pars), pars.ToArray()));
			}
		}
	}
}
