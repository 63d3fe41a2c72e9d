using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Members the screens call on many table classes.
	public abstract partial class TableBase
	{
		private bool? mbInsertTrigger, mbUpdateTrigger;

		public bool MoveNext(string id)
		{
			return MoveNext(id, ExHandler.enuExHandling.ExIgnore);
		}

		public bool MovePrevious(string id)
		{
			return MovePrevious(id, ExHandler.enuExHandling.ExIgnore);
		}

		public bool Delete()
		{
			return Delete(true);
		}

		// A key is valid when it is not empty and has no leading or trailing blanks. The screens
		// test the last shown key with it and take the next free one when it is not usable.
		public bool CheckId(string id, ExHandler.enuExHandling onEx)
		{
			return !string.IsNullOrEmpty(id) && id.Trim() == id;
		}

		// Copies the record in the fields to the key newId and reads the copy.
		public bool Copy(string newId)
		{
			Duplicate();
			FieldValSet(PrimaryKeyName, newId);
			Update();
			return Read(newId, ExHandler.enuExHandling.ExIgnore);
		}

		// True when the database has a trigger on the table that changes rows on insert / update,
		// so the screen reads the record again after saving.
		public bool HasInsertTrigger
		{
			get { return (mbInsertTrigger ?? (mbInsertTrigger = HasTrigger("INSERT"))).Value; }
		}

		public bool HasUpdateTrigger
		{
			get { return (mbUpdateTrigger ?? (mbUpdateTrigger = HasTrigger("UPDATE"))).Value; }
		}

		// Rows whose column equals the value; orderBy is a column name, optionally with ASC / DESC (as the grids give it).
		protected DataTable QueryWhere(string column, object value, string orderBy, ExHandler.enuExHandling onEx)
		{
			return QuerySelect("SELECT * FROM " + Tablename + " WHERE " + column + "=@p0", value, orderBy, onEx);
		}

		// A query with its own select list (joined names) and one value @p0.
		protected DataTable QuerySelect(string sql, object value, string orderBy, ExHandler.enuExHandling onEx)
		{
			try
			{
				if (!string.IsNullOrEmpty(orderBy) && System.Text.RegularExpressions.Regex.IsMatch(orderBy.Trim(), @"^[A-Za-z_][A-Za-z_0-9]*( (ASC|DESC))?$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
					sql += " ORDER BY " + orderBy.Trim();
				return GetTable(sql, value);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return null;
			}
		}

		private bool HasTrigger(string evt)
		{
			try
			{
				return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM information_schema.TRIGGERS WHERE EVENT_OBJECT_SCHEMA=DATABASE() AND EVENT_OBJECT_TABLE=@p0 AND EVENT_MANIPULATION=@p1", Tablename, evt)) > 0;
			}
			catch
			{
				return false;
			}
		}
	}
}
