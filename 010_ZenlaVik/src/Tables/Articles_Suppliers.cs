/*
 * Reads, lists and deletes the supplier rows of an article. The object belongs to an Articles
 * instance, whose ID drives DeleteAll, and it creates an Adress table object on first use, on the
 * same connection and transaction.
 */
using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The suppliers of an article with their article number and purchase terms (tblArticles_Supplier).
	public class Articles_Suppliers : TableBase
	{
		private readonly Articles mArticle;

		public Articles_Suppliers(IDbConnection conDb, IDbTransaction transaction, Articles article) : base(conDb, transaction)
		{
			mArticle = article;
			Init("tblArticles_Supplier");
		}

		public object IdArticle { get { return G(); } set { S(value); } }
		public object IdCompany { get { return G(); } set { S(value); } }
		public object IdAdress { get { return G(); } set { S(value); } }
		public object SupplierArticleNr { get { return G(); } set { S(value); } }
		public object PurchasePrice { get { return G(); } set { S(value); } }
		public object PurchaseRebat { get { return G(); } set { S(value); } }

		private Adress mAdress;
		public Adress Adress { get { return mAdress ?? (mAdress = new Adress(_conDb, mTransaction)); } }

		public void DeleteAll()
		{
			// Removes every supplier row of the owning article; the article comes from
			// mArticle.ID, not from the current row.
			Exec("DELETE FROM tblArticles_Supplier WHERE IdArticle=@p0", DataHandler.CString(mArticle.ID));
		}

		public DataTable Query(string idArticle, string idAdress, ExHandler.enuExHandling onEx)
		{
			try
			{
				// With an empty idAdress, all suppliers of the article come back. Errors go to the
				// handler, and the method then returns null.
				return GetTable("SELECT * FROM tblArticles_Supplier WHERE IdArticle=@p0" + (string.IsNullOrEmpty(idAdress) ? "" : " AND IdAdress=@p1") + " ORDER BY IdAdress", idArticle, idAdress);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return null;
			}
		}
	}
}
