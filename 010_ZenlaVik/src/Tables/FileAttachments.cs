/*
 * Stores files attached to records of other tables, each row pointing at its owner by source
 * table, field and id. The queries build their filters on one shared column list and number their
 * parameters in sequence. Locate steps through one record's attachments by IdAuto. The Details
 * column doubles as a key-value store for mail attachments, from which ContentId and OCRText are
 * read. Helpers list the category values kept in FreeField1 to FreeField5 and the lock ids in use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class FileAttachments : TableBase
	{
		public FileAttachments(IDbConnection conDb) : this(conDb, null) { }
		public FileAttachments(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblFileAttachments"); }

		public object IdAuto { get => G(); set => S(value); }
		public object FileName { get => G(); set => S(value); }
		public object FilePath { get => G(); set => S(value); }
		public object AlternateFilePath { get => G(); set => S(value); }
		public object Details { get => G(); set => S(value); }
		public object SourceTable { get => G(); set => S(value); }
		public object SourceField { get => G(); set => S(value); }
		public object SourceId { get => G(); set => S(value); }
		public object GroupName { get => G(); set => S(value); }
		public object LockID { get => G(); set => S(value); }
		public object LockedUser { get => G(); set => S(value); }
		public object IdState { get => G(); set => S(value); }
		public object UserCreated { get => G(); set => S(value); }

		// Details holds "ContentId=..|OCRText=.." for mail attachments, else plain text.
		public string ContentId { get { return GetContentId(DataHandler.CString(Details), DataHandler.CString(FileName)); } }
		public string OCRText
		{
			get
			{
				string s = DataHandler.CString(Details);
				// The prefix check decides the format: with it, only the OCRText value is
				// returned; without it, Details comes back unchanged.
				return s.StartsWith("ContentId=") ? DataHandler.CString(new ParamString(s).GetValue("OCRText")) : s;
			}
		}

		public static string GetContentId(string details, string fileName)
		{
			if (details != null && details.StartsWith("ContentId="))
			{
				string s = DataHandler.CString(new ParamString(details).GetValue("ContentId"));
				// An empty ContentId value falls back to the file name, as does a null or
				// unprefixed details string; so "ContentId=img1|..." gives "img1", while plain
				// text gives fileName.
				if (s != "") return s;
			}
			return fileName;
		}

		public static string GetSqlSelect(bool withDetails, DataHandler.SupportedDatabases db)
		{
			// Details is left out unless asked for; the trailing space lets callers append a WHERE
			// clause directly.
			return "SELECT IdAuto, FileName, FilePath, AlternateFilePath, SourceTable, SourceField, SourceId, GroupName, LockID, LockedUser, IdState, UserId, UserCreated, DateCreated, FreeField1, FreeField2, FreeField3, FreeField4, FreeField5" + (withDetails ? ", Details" : "") + " FROM tblFileAttachments ";
		}

		// The source id of a document's mail attachments.
		public string GenerateEmailID(int idDoc, int idDocType, int idCompany)
		{
			// Company, doc type and doc joined by bars; for example, 1, 40 and 123 give
			// "1|40|123".
			return idCompany + "|" + idDocType + "|" + idDoc;
		}

		public DataTable Query(string sourceTable, string sourceField, string sourceId)
		{
			return Query(sourceTable, sourceField, sourceId, ExHandler.enuExHandling.MsgOut, "", false);
		}

		public DataTable Query(string sourceTable, string sourceField, string sourceId, ExHandler.enuExHandling onEx)
		{
			return Query(sourceTable, sourceField, sourceId, onEx, "", false);
		}

		// The attachments of a record; an empty source field matches any field.
		public DataTable Query(string sourceTable, string sourceField, string sourceId, ExHandler.enuExHandling onEx, string groupName, bool withDetails)
		{
			try
			{
				string s = GetSqlSelect(withDetails, mDatabaseType) + " WHERE SourceTable=@p0 AND SourceId=@p1";
				List<object> v = new List<object> { sourceTable, sourceId };
				// Parameter names follow the list length, so optional filters stay numbered in
				// order: with no field and group "Mail" the group becomes @p2, with both set it
				// becomes @p3.
				if (!string.IsNullOrEmpty(sourceField)) { s += " AND SourceField=@p" + v.Count; v.Add(sourceField); }
				if (!string.IsNullOrEmpty(groupName)) { s += " AND GroupName=@p" + v.Count; v.Add(groupName); }
				return GetTable(s + " ORDER BY IdAuto", v.ToArray());
			}
			catch (Exception ex)
			{
				// Errors go to the handler with the given mode and an empty table is returned, so
				// callers never get null.
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable();
			}
		}

		public bool Locate(int idAuto, string sourceTable, string sourceField, string sourceId, enuMoveDirections direction)
		{
			return Locate(idAuto, sourceTable, sourceField, sourceId, direction, ExHandler.enuExHandling.MsgOut);
		}

		// Moves among the attachments of one record in IdAuto order.
		public bool Locate(int idAuto, string sourceTable, string sourceField, string sourceId, enuMoveDirections direction, ExHandler.enuExHandling onEx)
		{
			string cmp = "", order = " ASC";
			switch (direction)
			{
				case enuMoveDirections.MoveNext: cmp = " AND IdAuto>@p3"; break;
				case enuMoveDirections.FindNext: cmp = " AND IdAuto>=@p3"; break;
				case enuMoveDirections.MovePrevious: cmp = " AND IdAuto<@p3"; order = " DESC"; break;
				case enuMoveDirections.FindFirst: cmp = " AND IdAuto<=@p3"; order = " DESC"; break;
				case enuMoveDirections.MoveLast: order = " DESC"; break;
				case enuMoveDirections.MoveTo: cmp = " AND IdAuto=@p3"; break;
			}
			// The comparison and sort put the nearest match first: with IdAuto 4, 9 and 15 and
			// idAuto 9, MoveNext reads 15, MovePrevious 4, FindNext 9 and MoveLast 15. Any other
			// direction adds no comparison and sorts ascending, giving the lowest IdAuto. Unlike
			// Query, SourceField must always match here.
			return this.ReadRow(onEx, "SELECT * FROM tblFileAttachments WHERE SourceTable=@p0 AND SourceField=@p1 AND SourceId=@p2" + cmp + " ORDER BY IdAuto" + order, sourceTable, sourceField, sourceId, idAuto);
		}

		public void DeleteX(string sourceTable, string sourceField, object sourceId)
		{
			// The id is converted to a string before binding, so callers may pass it boxed or as a
			// number.
			this.Exec("DELETE FROM tblFileAttachments WHERE SourceTable=@p0 AND SourceField=@p1 AND SourceId=@p2", sourceTable, sourceField, DataHandler.CString(sourceId));
		}

		// The values used so far on a category level (FreeField1..5), under the previous level's value.
		public List<string> GetHierarchyLevel(int level, string previous)
		{
			string f = "FreeField" + level, s = "SELECT DISTINCT " + f + " FROM tblFileAttachments";
			// The level is placed into the column name, so it must lie in 1 to 5. Level 1 or an
			// empty previous value lists all distinct values; level 3 under "Pumps" lists
			// FreeField3 where FreeField2 is "Pumps".
			DataTable dt = level > 1 && !string.IsNullOrEmpty(previous) ? GetTable(s + " WHERE FreeField" + (level - 1) + "=@p0 ORDER BY " + f, previous) : GetTable(s + " ORDER BY " + f);
			List<string> l = new List<string>();
			foreach (DataRow r in dt.Rows) l.Add(DataHandler.CString(r[0]));
			return l;
		}

		public DataTable UsedLockGuidsTable(ExHandler.enuExHandling onEx)
		{
			try
			{
				return GetTable("SELECT LockID, LockedUser, IdAuto FROM tblFileAttachments WHERE LockID IS NOT NULL AND LockID<>''");
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable();
			}
		}

		public List<string> UsedLockGuids(ExHandler.enuExHandling onEx)
		{
			List<string> l = new List<string>();
			foreach (DataRow r in UsedLockGuidsTable(onEx).Rows)
			{
				string s = DataHandler.CString(r["LockID"]);
				// Duplicates are dropped, keeping first-seen order; on error the handled table is
				// empty, so the list is too.
				if (!l.Contains(s)) l.Add(s);
			}
			return l;
		}
	}
}
