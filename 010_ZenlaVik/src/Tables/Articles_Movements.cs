/*
 * Maps one row of tblArticles_Movements, a stock movement of an article in a stock room, with the
 * document's company, type and number, the prices and the descriptions as columns. The class holds
 * only the column properties and the two constructors; reading, querying and writing come from
 * TableBase.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public class Articles_Movements : TableBase
	{
		public Articles_Movements(IDbConnection conDb) : base(conDb)
		{
			Init("tblArticles_Movements");
		}

		/// <summary>
		/// Use this constructor when the movement is written together with other rows, so that its
		/// statements run in the caller's transaction.
		/// </summary>
		public Articles_Movements(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblArticles_Movements");
		}

		public object IdAuto { get { return G(); } set { S(value); } }
		public object IdCompany { get { return G(); } set { S(value); } }
		public object IdArticle { get { return G(); } set { S(value); } }
		public object IdStockRoom { get { return G(); } set { S(value); } }
		public object DateOfMovement { get { return G(); } set { S(value); } }
		public object IdDoc { get { return G(); } set { S(value); } }
		public object IdDocType { get { return G(); } set { S(value); } }
		public object IdAdress { get { return G(); } set { S(value); } }
		public object IdAccount { get { return G(); } set { S(value); } }
		public object IdClerk { get { return G(); } set { S(value); } }
		/// <summary>
		/// All columns are typed object, so a DBNull or a number of any width can come back;
		/// convert with DataHandler before doing arithmetic, as the other tables here do.
		/// </summary>
		public object IsPurchase { get { return G(); } set { S(value); } }
		public object Quantity { get { return G(); } set { S(value); } }
		public object Measure { get { return G(); } set { S(value); } }
		public object PiecePrice { get { return G(); } set { S(value); } }
		public object PriceUnit { get { return G(); } set { S(value); } }
		public object PlusMinusPercent { get { return G(); } set { S(value); } }
		public object PlusMinusPercent2 { get { return G(); } set { S(value); } }
		public object AdditionalRebat { get { return G(); } set { S(value); } }
		public object DescriptionLine1 { get { return G(); } set { S(value); } }
		public object DescriptionLine2 { get { return G(); } set { S(value); } }
		public object Remark { get { return G(); } set { S(value); } }
	}
}
