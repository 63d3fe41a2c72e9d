using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Articles_BulkPrices : TableBase
	{
		public Articles_BulkPrices(IDbConnection conDb) : base(conDb)
		{
			Init("tblArticles_BulkPrices");
		}

		public Articles_BulkPrices(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblArticles_BulkPrices");
		}

		public object IdAuto { get { return G(); } set { S(value); } }
		public object IdArticle { get { return G(); } set { S(value); } }
		public object IdAdress { get { return G(); } set { S(value); } }
		public object QuantityFrom { get { return G(); } set { S(value); } }
		public object Price { get { return G(); } set { S(value); } }

		/// <summary>
		/// A plain property, not a column. When set, it overrides the IdArticle of the loaded row
		/// in GetBulkPrice.
		/// </summary>
		public object ArticleId { get; set; }

		/// <summary>Price of the highest quantity step up to the quantity, valid at the date, for the adress or for all; 0 when none.</summary>
		public double GetBulkPrice(bool sales, double quantity, string idAdress, DateTime date)
		{
			// sales picks either the sale or the purchase flag column. QuantityTo 0 means no upper
			// bound, and an empty or null IdAdress applies to every adress. Of the rows that
			// match, the highest QuantityFrom wins. Example: steps 1, 10 and 50 with quantity 20
			// pick step 10.
			return DataHandler.CDouble(Scalar("SELECT Price FROM tblArticles_BulkPrices WHERE IdArticle=@p0 AND " + (sales ? "UseForSale" : "UseForPurchase") + "<>0 AND QuantityFrom<=@p1 AND (QuantityTo=0 OR QuantityTo>=@p1) AND (IdAdress IS NULL OR IdAdress='' OR IdAdress=@p2) AND (FromDate IS NULL OR FromDate<=@p3) AND (ToDate IS NULL OR ToDate>=@p3) ORDER BY QuantityFrom DESC LIMIT 1", DataHandler.CString(ArticleId ?? IdArticle), quantity, idAdress, date));
		}
	}
}
