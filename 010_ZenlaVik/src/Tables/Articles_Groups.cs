/*
 * Maps tblArticles_Groups, a two-level tree where a sub group's Grouping holds the ID of its main
 * group. Read2 loads either level. The list and table methods select one level by testing Grouping
 * for null or empty, and DeleteSubs removes the children of a main group.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Articles_Groups : TableBase
	{
		public Articles_Groups(IDbConnection conDb) : base(conDb)
		{
			Init("tblArticles_Groups");
		}

		public Articles_Groups(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblArticles_Groups");
		}

		public object ID { get { return G(); } set { S(value); } }
		public object Grouping { get { return G(); } set { S(value); } }
		public object GroupingSub { get { return G(); } set { S(value); } }
		public object Description { get { return G(); } set { S(value); } }
		public object Lettering { get { return G(); } set { S(value); } }
		public object IdSalesAccount { get { return G(); } set { S(value); } }
		public object IdPurchaseAccount { get { return G(); } set { S(value); } }
		public object LastUpdated { get { return G(); } set { S(value); } }
		public object LastUser { get { return G(); } set { S(value); } }

		public bool Read2(string grouping, string groupingSub)
		{
			// With no groupingSub, the group is read by ID = grouping. Otherwise @p0 is grouping
			// and @p1 is groupingSub, so the row needs ID = groupingSub under main group grouping.
			return string.IsNullOrEmpty(groupingSub) ? Read(grouping, ExHandler.enuExHandling.ExIgnore) : ReadWhere(ExHandler.enuExHandling.ExIgnore, "ID=@p1 AND Grouping=@p0", grouping, groupingSub);
		}

		// A main group has no Grouping; a sub group holds its main group's ID there. Lists show the Lettering.
		internal const string ListSql = "SELECT ID, Grouping, Lettering, Lettering AS Description FROM tblArticles_Groups WHERE ";

		public DataTable Query(string where)
		{
			// The where argument is SQL text without WHERE. Null or empty selects all rows,
			// ordered main group first, then sub group.
			return GetTable("SELECT * FROM tblArticles_Groups" + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where) + " ORDER BY Grouping, GroupingSub");
		}

		public void FillListControlOnlyMain(Control ctl, string emptyItem)
		{
			ScreenHandler.ListControlFill(ctl, GetTable(ListSql + "Grouping IS NULL OR Grouping='' ORDER BY ID"), "Description", "ID", false, emptyItem);
		}

		public void FillListControlOnlySub(Control ctl, string idMain, string emptyItem, string display)
		{
			// A null display falls back to Description, which is Lettering.
			ScreenHandler.ListControlFill(ctl, GetTable(ListSql + "Grouping=@p0 ORDER BY ID", idMain), display ?? "Description", "ID", false, emptyItem);
		}

		/// <summary>Deletes the sub groups of a main group.</summary>
		public void DeleteSubs(string idMain)
		{
			// Only the sub groups are deleted; the main group row itself remains.
			Exec("DELETE FROM tblArticles_Groups WHERE Grouping=@p0", idMain);
		}

		/// <summary>Main groups (sub=false) or sub groups as table: ID, caption column, grouping column.</summary>
		public DataTable GarreVikTable(bool sub, string caption, string column)
		{
			// caption is placed in backticks so it can contain spaces. column is a plain alias
			// that repeats ID.
			return GetTable("SELECT ID, Lettering AS `" + caption + "`, ID AS " + column + " FROM tblArticles_Groups WHERE " + (sub ? "Grouping IS NOT NULL AND Grouping<>''" : "Grouping IS NULL OR Grouping=''") + " ORDER BY ID");
		}
	}
}
