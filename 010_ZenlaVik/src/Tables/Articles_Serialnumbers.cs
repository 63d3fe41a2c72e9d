/*
 * Keeps and looks up serial numbers per article. Each row is keyed by article and serial number
 * and holds both the purchase booking and the sale booking, and a row counts as free until a sale
 * document is set. The object is created with its owning Articles instance, whose ID fills in when
 * a query gets no article.
 */
using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The serial numbers of an article with the purchase and sale docs they were booked on (tblArticles_Serialnumbers).
	public class Articles_Serialnumbers : TableBase
	{
		private readonly Articles mArticle;

		public Articles_Serialnumbers(IDbConnection conDb, IDbTransaction transaction, Articles article) : base(conDb, transaction)
		{
			mArticle = article;
			Init("tblArticles_Serialnumbers");
			// Sets IdArticle and Serialnumber together as the key of the table object, since
			// neither column identifies a row alone.
			this.Keys("IdArticle", "Serialnumber");
		}

		public object IdArticle { get { return G(); } set { S(value); } }
		public object Serialnumber { get { return G(); } set { S(value); } }
		public object IdCompanyPurchase { get { return G(); } set { S(value); } }
		public object IdDocTypePurchase { get { return G(); } set { S(value); } }
		public object IdDocPurchase { get { return G(); } set { S(value); } }
		public object LinePurchase { get { return G(); } set { S(value); } }
		public object PosNrPurchase { get { return G(); } set { S(value); } }
		public object DescriptionPurchase { get { return G(); } set { S(value); } }
		public object IdCompanySale { get { return G(); } set { S(value); } }
		public object IdDocTypeSale { get { return G(); } set { S(value); } }
		public object IdDocSale { get { return G(); } set { S(value); } }
		public object LineSale { get { return G(); } set { S(value); } }
		public object PosNrSale { get { return G(); } set { S(value); } }
		public object DescriptionSale { get { return G(); } set { S(value); } }

		public bool Read(string idArticle, string serialnumber, ExHandler.enuExHandling onEx)
		{
			return this.ReadRow(onEx, "SELECT * FROM tblArticles_Serialnumbers WHERE IdArticle=@p0 AND Serialnumber=@p1", idArticle, serialnumber);
		}

		public bool Exists(string idArticle, string serialnumber, ExHandler.enuExHandling onEx)
		{
			// Counts the matching rows instead of reading one; any count above zero means the pair
			// is on file.
			return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblArticles_Serialnumbers WHERE IdArticle=@p0 AND Serialnumber=@p1", idArticle, serialnumber)) > 0;
		}

		/// <summary>The serial numbers of the article (empty: the current article); onlyFree: not yet sold.</summary>
		public DataTable Query(string idArticle, bool onlyFree, ExHandler.enuExHandling onEx)
		{
			// Both a NULL and a 0 in IdDocSale count as not sold. On a database error the handler
			// runs and an empty table comes back, so a grid bound to the result still gets a
			// DataTable.
			try
			{
				return GetTable("SELECT * FROM tblArticles_Serialnumbers WHERE IdArticle=@p0" + (onlyFree ? " AND (IdDocSale IS NULL OR IdDocSale=0)" : "") + " ORDER BY Serialnumber", string.IsNullOrEmpty(idArticle) ? DataHandler.CString(mArticle.ID) : idArticle);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable();
			}
		}
	}
}
