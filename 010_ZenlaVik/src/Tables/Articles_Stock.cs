/*
 * Reads the stock record of an article for one company and stock room, and lists all stock rows of
 * an article. The key has three parts: IdCompany, IdArticle and IdStockRoom.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Articles_Stock : TableBase
	{
		public Articles_Stock(IDbConnection conDb) : base(conDb)
		{
			Init("tblArticles_Stock");
		}

		public Articles_Stock(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblArticles_Stock");
		}

		public object IdCompany { get { return G(); } set { S(value); } }
		public object IdArticle { get { return G(); } set { S(value); } }
		public object IdStockRoom { get { return G(); } set { S(value); } }
		public object Stock { get { return G(); } set { S(value); } }
		public object InventoryStock { get { return G(); } set { S(value); } }
		public object InventoryRating { get { return G(); } set { S(value); } }
		public object InventoryStockLastYear { get { return G(); } set { S(value); } }
		public object InventoryRatingLastYear { get { return G(); } set { S(value); } }

		public bool Read(object idCompany, object idArticle, object idStockRoom, ExHandler.enuExHandling onEx)
		{
			// The key values are converted first, the company to int and the article and stock
			// room to string, so callers can pass grid cells or other raw objects.
			return ReadWhere(onEx, "IdCompany=@p0 AND IdArticle=@p1 AND IdStockRoom=@p2", DataHandler.CInt(idCompany), DataHandler.CString(idArticle), DataHandler.CString(idStockRoom));
		}

		public DataTable Query(string idArticle)
		{
			// Returns the article's rows over every company and stock room, in no set order.
			return GetTable("SELECT * FROM tblArticles_Stock WHERE IdArticle=@p0", idArticle);
		}
	}
}
