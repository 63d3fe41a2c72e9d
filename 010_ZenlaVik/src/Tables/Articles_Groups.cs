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
			return ReadWhere(ExHandler.enuExHandling.ExIgnore, "Grouping=@p0 AND GroupingSub=@p1", grouping, groupingSub);
		}

		public DataTable Query(string where)
		{
			return GetTable("SELECT * FROM tblArticles_Groups" + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where) + " ORDER BY Grouping, GroupingSub");
		}

		public void FillListControlOnlyMain(Control ctl, string emptyItem)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT * FROM tblArticles_Groups WHERE GroupingSub IS NULL OR GroupingSub='' ORDER BY Grouping"), "Description", "ID", false, emptyItem);
		}

		public void FillListControlOnlySub(Control ctl, string idMain, string emptyItem, string display)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT S.* FROM tblArticles_Groups S, tblArticles_Groups M WHERE M.ID=@p0 AND S.Grouping=M.Grouping AND S.GroupingSub IS NOT NULL AND S.GroupingSub<>'' ORDER BY S.GroupingSub", idMain), display ?? "Description", "ID", false, emptyItem);
		}

		/// <summary>Deletes the sub groups of a main group.</summary>
		public void DeleteSubs(string idMain)
		{
			Exec("DELETE FROM tblArticles_Groups WHERE Grouping=(SELECT Grouping FROM (SELECT Grouping FROM tblArticles_Groups WHERE ID=@p0) M) AND GroupingSub IS NOT NULL AND GroupingSub<>''", idMain);
		}

		/// <summary>Main groups (sub=false) or sub groups as table: ID, caption column, grouping column.</summary>
		public DataTable GarreVikTable(bool sub, string caption, string column)
		{
			return GetTable("SELECT ID, Description AS `" + caption + "`, " + column + " FROM tblArticles_Groups WHERE " + (sub ? "GroupingSub IS NOT NULL AND GroupingSub<>''" : "GroupingSub IS NULL OR GroupingSub=''") + " ORDER BY " + column);
		}
	}
}
