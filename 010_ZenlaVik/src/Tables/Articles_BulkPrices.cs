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
		public object ValidFrom { get { return G(); } set { S(value); } }
		public object ValidTo { get { return G(); } set { S(value); } }
		public object IsSales { get { return G(); } set { S(value); } }

		public object ArticleId { get; set; }

		/// <summary>Price of the highest quantity step up to the quantity, valid at the date, for the adress or for all; 0 when none.</summary>
		public double GetBulkPrice(bool sales, double quantity, string idAdress, DateTime date)
		{
			return DataHandler.CDouble(Scalar("SELECT Price FROM tblArticles_BulkPrices WHERE IdArticle=@p0 AND IsSales=@p1 AND QuantityFrom<=@p2 AND (IdAdress IS NULL OR IdAdress='' OR IdAdress=@p3) AND (ValidFrom IS NULL OR ValidFrom<=@p4) AND (ValidTo IS NULL OR ValidTo>=@p4) ORDER BY QuantityFrom DESC LIMIT 1", DataHandler.CString(ArticleId ?? IdArticle), sales, quantity, idAdress, date));
		}
	}
}
