/*
 * Scopes the positions table to one parent row held in Parent, so queries, deletes, counts, reads
 * and line walks only touch that parent's positions. ParentWhere builds the shared filter, and
 * every method appends its own parameters after the ones that filter added. The hiding overloads
 * fall back to the base behaviour when Parent is null, and Update stamps the parent's key onto
 * newly added rows. These members are declared with new, so calls made through a TableBase
 * reference still reach the base versions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Positions of their parent (a doc or calculation by IdCompany/IdDocType/IdDoc, an assembly header by AssemblyVersion).
	public partial class DocsMerchandise_Details
	{
		public TableBase Parent;

		private string ParentWhere(List<object> pars)
		{
			if (Parent == null) throw new InvalidOperationException("Positions without parent");
			if (!Parent.FieldExists("IdDoc"))
			{
				pars.Add(DataHandler.CInt(Parent.FieldValGet("AssemblyVersion")));
				return "AssemblyVersion=@p0";
			}
			pars.Add(DataHandler.CInt(Parent.FieldValGet("IdCompany")));
			pars.Add(DataHandler.CInt(Parent.FieldValGet("IdDocType")));
			pars.Add(DataHandler.CInt(Parent.FieldValGet("IdDoc")));
			return "IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2";
		}

		// A new position of a doc or calculation is stored under its parent's key (callers fill it from a row of other positions).
		public override void Update()
		{
			// Only new rows under a document parent get the keys copied, and that happens just
			// before saving. Positions of an assembly header are not stamped here, so the caller
			// sets AssemblyVersion.
			if (Parent != null && EditMode == TableHandler.enuEditModes.EditModeAdd && Parent.FieldExists("IdDoc"))
			{
				IdCompany = Parent.FieldValGet("IdCompany");
				IdDocType = Parent.FieldValGet("IdDocType");
				IdDoc = Parent.FieldValGet("IdDoc");
			}
			base.Update();
		}

		public DataTable Query()
		{
			return Query("", null, ExHandler.enuExHandling.ExIgnore);
		}

		public DataTable Query(string where)
		{
			return Query(where, null, ExHandler.enuExHandling.ExIgnore);
		}

		public DataTable Query(string where, ExHandler.enuExHandling onEx)
		{
			return Query(where, null, onEx);
		}

		public DataTable Query(string where, object posTypes)
		{
			return Query(where, posTypes, ExHandler.enuExHandling.ExIgnore);
		}

		// posTypes: position types as char[], string[] or a string of letters; a longer string is a condition.
		public DataTable Query(string where, object posTypes, ExHandler.enuExHandling onEx)
		{
			// Any failure, including ParentWhere throwing because Parent is null, is handed to the
			// handler, and the method then returns an empty table named after Tablename.
			try
			{
				List<object> pars = new List<object>();
				string sql = "SELECT * FROM " + Tablename + " WHERE " + ParentWhere(pars);
				if (!string.IsNullOrEmpty(where)) sql += " AND (" + where + ")";
				List<string> types = new List<string>();
				if (posTypes is char[] ac) foreach (char c in ac) types.Add(c.ToString());
				else if (posTypes is string[] asT) types.AddRange(asT);
				else if (posTypes is string s && s != "")
				{
					// A string that holds '=', '<', '>' or a space is taken as a raw condition.
					// Otherwise each comma-separated piece is either one type or is split into
					// single letters, so "A,BC" yields the types A, B and C.
					if (s.IndexOfAny(new[] { '=', '<', '>', ' ' }) >= 0) sql += " AND (" + s + ")";
					else foreach (string t in s.Split(',')) types.AddRange(t.Length > 1 ? Array.ConvertAll(t.ToCharArray(), c => c.ToString()) : new[] { t });
				}
				if (types.Count > 0)
				{
					string[] ps = new string[types.Count];
					// Type parameters continue the numbering after the parent's. Under a document
					// parent (3 parameters), the types A and B become @p3 and @p4 in the IN list.
					for (int i = 0; i < ps.Length; i++) { ps[i] = "@p" + pars.Count; pars.Add(types[i]); }
					sql += " AND PosType IN (" + string.Join(",", ps) + ")";
				}
				return GetTable(sql + " ORDER BY Line", pars.ToArray());
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable(Tablename);
			}
		}

		public void DeleteAll()
		{
			List<object> pars = new List<object>();
			Exec("DELETE FROM " + Tablename + " WHERE " + ParentWhere(pars), pars.ToArray());
		}

		public int Count2()
		{
			List<object> pars = new List<object>();
			return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM " + Tablename + " WHERE " + ParentWhere(pars), pars.ToArray()));
		}

		// Walking the positions of the parent by Line (MoveFirst, then MoveNext with the current line).
		public new bool MoveFirst(ExHandler.enuExHandling onEx)
		{
			if (Parent == null) return base.MoveFirst(onEx);
			List<object> pars = new List<object>();
			return ReadWhere(onEx, ParentWhere(pars) + " ORDER BY Line", pars.ToArray());
		}

		public new bool MoveNext(string line, ExHandler.enuExHandling onEx)
		{
			if (Parent == null) return base.MoveNext(line, onEx);
			List<object> pars = new List<object>();
			// The placeholder is named from pars.Count before the line value is added, so it
			// matches the line's index in the array (@p3 for a document parent, @p1 for an
			// assembly).
			string w = ParentWhere(pars) + " AND Line>@p" + pars.Count + " ORDER BY Line";
			pars.Add(DataHandler.CInt(line));
			return ReadWhere(onEx, w, pars.ToArray());
		}

		// Callers read a position of the parent by its Line (not by IdAuto).
		public new bool Read(object line, ExHandler.enuExHandling onEx)
		{
			if (Parent == null) return base.Read(line, onEx);
			List<object> pars = new List<object>();
			string w = ParentWhere(pars) + " AND Line=@p" + pars.Count;
			pars.Add(DataHandler.CInt(line));
			return ReadWhere(onEx, w, pars.ToArray());
		}

		public new bool Read(string line)
		{
			return Read(line, ExHandler.enuExHandling.ExIgnore);
		}

		public new bool MoveFirst()
		{
			return MoveFirst(ExHandler.enuExHandling.ExIgnore);
		}

		public new bool MoveNext(string line)
		{
			return MoveNext(line, ExHandler.enuExHandling.ExIgnore);
		}
	}
}
