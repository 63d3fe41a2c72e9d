/*
 * A general link table in which each row ties a source record (table, field, id) to a target
 * record (table, field, id). DeleteX clears all links of one source field. Query finds the links
 * of a source to one target table and field, either all of them or those of one target.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Links between records of two tables (e.g. an address and its classes).
	public class Relations : TableBase
	{
		public Relations(IDbConnection conDb) : this(conDb, null) { }
		public Relations(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblRelations"); }

		public object IdAuto { get => G(); set => S(value); }
		public object SourceTable { get => G(); set => S(value); }
		public object SourceField { get => G(); set => S(value); }
		public object SourceId { get => G(); set => S(value); }
		public object TargetTable { get => G(); set => S(value); }
		public object TargetField { get => G(); set => S(value); }
		public object TargetId { get => G(); set => S(value); }

		public void DeleteX(string sourceTable, string sourceField, string sourceId)
		{
			// Removes links to every target table, not only to one.
			this.Exec("DELETE FROM tblRelations WHERE SourceTable=@p0 AND SourceField=@p1 AND SourceId=@p2", sourceTable, sourceField, sourceId);
		}

		public DataTable Query(string sourceTable, string sourceField, string sourceId, string targetTable, string targetField, string targetId, ExHandler.enuExHandling onEx = ExHandler.enuExHandling.MsgOut)
		{
			try
			{
				string s = "SELECT * FROM tblRelations WHERE SourceTable=@p0 AND SourceField=@p1 AND SourceId=@p2 AND TargetTable=@p3 AND TargetField=@p4";
				// An empty or null targetId drops the TargetId filter and returns all links to
				// that target table and field; otherwise only the rows for that one target come
				// back. Errors go through the handler as onEx says and yield an empty table.
				return string.IsNullOrEmpty(targetId) ? GetTable(s, sourceTable, sourceField, sourceId, targetTable, targetField) : GetTable(s + " AND TargetId=@p5", sourceTable, sourceField, sourceId, targetTable, targetField, targetId);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable();
			}
		}
	}
}
