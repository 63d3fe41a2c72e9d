/*
 * Maps rows of tblArticles_Assemblies, where each row is one line of a parts list. IdArticle is
 * the assembled article, ArticleId the part, and Quantity how many. Query and DeleteAll work by
 * assembled article, and Sum joins each part to tblArticles to price the direct parts.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Articles_Assemblies : TableBase
	{
		public Articles_Assemblies(IDbConnection conDb) : base(conDb)
		{
			Init("tblArticles_Assemblies");
		}

		public Articles_Assemblies(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblArticles_Assemblies");
		}

		public object IdAuto { get { return G(); } set { S(value); } }
		public object IdArticle { get { return G(); } set { S(value); } }
		public object Line { get { return G(); } set { S(value); } }
		public object PosNr { get { return G(); } set { S(value); } }
		public object ArticleId { get { return G(); } set { S(value); } }
		public object Quantity { get { return G(); } set { S(value); } }
		public object PiecePrice { get { return G(); } set { S(value); } }

		private Articles mArticles;
		/// <summary>
		/// Created without a record loaded. When Parent is unset, OwnerId in the pricing members
		/// reads this object's ID.
		/// </summary>
		public Articles Articles { get { return mArticles ?? (mArticles = new Articles(_conDb, mTransaction)); } }

		public DataTable Query(string idArticle)
		{
			// Returns the lines of one assembly in Line order.
			return GetTable("SELECT * FROM tblArticles_Assemblies WHERE IdArticle=@p0 ORDER BY Line", idArticle);
		}

		public void DeleteAll(string idArticle)
		{
			// Removes every line of that assembly; the article row itself stays.
			Exec("DELETE FROM tblArticles_Assemblies WHERE IdArticle=@p0", idArticle);
		}

		private double Sum(string idArticle, string col)
		{
			// Each direct part contributes quantity times the chosen price divided by its
			// PurchasePriceUnit. Example: quantity 4 at PurchasePrice 50 per unit 10 adds 20.
			return DataHandler.CDouble(Scalar("SELECT SUM(S.Quantity * A." + col + " / A.PurchasePriceUnit) FROM tblArticles_Assemblies S INNER JOIN tblArticles A ON A.ID=S.ArticleId WHERE S.IdArticle=@p0", idArticle));
		}

		public double PurchasePriceAssembly(string idArticle) { return Sum(idArticle, "PurchasePrice"); }
		public double SalesPriceAssembly(string idArticle) { return Sum(idArticle, "SalesPriceFixed"); }
		public double ListPriceAssembly(string idArticle) { return Sum(idArticle, "ListPrice"); }
	}
}
