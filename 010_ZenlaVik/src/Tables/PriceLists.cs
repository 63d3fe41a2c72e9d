/*
 * Price lists and their lines, with the rebate lookup for an address and article. PriceLists holds
 * the list header. Its Details helper is built once, on first use, with the same connection and
 * transaction and a back reference, so its query and delete work on the lines of the header
 * currently loaded. Rebat resolves the address's price list and passes it to RebatFromPricelist,
 * which reports the kind of rebate through its ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class PriceLists : TableBase
	{
		public PriceLists(IDbConnection conDb) : this(conDb, null) { }
		public PriceLists(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblPriceLists"); }

		private PriceLists_Details mclsDetails;
		/// <summary>
		/// Created lazily and cached; it reads the list ID from this instance at call time, so read
		/// the header before using it.
		/// </summary>
		public PriceLists_Details Details { get { return mclsDetails ?? (mclsDetails = new PriceLists_Details(_conDb, mTransaction, this)); } }

		public object ID { get => G(); set => S(value); }
		public object Description { get => G(); set => S(value); }

		public void FillListControl(Control ctl, string selected)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, Description FROM tblPriceLists ORDER BY Description"), "Description", "ID");
		}

		public void FillComboKindOfRebats(Control ctl)
		{
			// Fixed codes for KindOfRebat: 0 percent rebate, 1 fixed price, 2 markup on purchase
			// price. RebatFromPricelist treats code 1 as found.
			DataTable dt = new DataTable();
			dt.Columns.Add("ID", typeof(int));
			dt.Columns.Add("Description");
			dt.Rows.Add(0, "Rabatt in %");
			dt.Rows.Add(1, "Fixpreis");
			dt.Rows.Add(2, "Aufschlag auf EK");
			ScreenHandler.ListControlFill(ctl, dt, "Description", "ID");
		}

		// The rebate of an article in the price list given to the address.
		public double Rebat(string idAdress, string idArticle, ref bool found, ref int rebatType)
		{
			// The address row carries the price list; its ID is then handled like any other list
			// ID.
			string idPriceList = DataHandler.CString(this.Scalar("SELECT IdPriceList FROM tblAdress WHERE ID=@p0", idAdress));
			return RebatFromPricelist(idPriceList, idArticle, ref found, ref rebatType);
		}

		public double RebatFromPricelist(string idPriceList, string idArticle, ref bool found, ref int rebatType)
		{
			// The price list screen keeps the rebate % or net price of a line in Amount. The article's
			// own line comes before the line of its sales rebate group; found means a fixed price.
			DataTable dt = GetTable("SELECT Amount, KindOfRebat FROM tblPriceLists_Details WHERE IdPriceList=@p0 AND (IdArticle=@p1"
				+ " OR IdSalesRebatGroup<>'' AND IdSalesRebatGroup=(SELECT SalesRebatGroup FROM tblArticles WHERE ID=@p2)) ORDER BY IdArticle DESC", idPriceList, idArticle, idArticle);
			// With no matching line, the ref values stay as the caller set them and the rebate is
			// 0.
			if (dt.Rows.Count == 0) return 0;
			// Only the first row counts. Example: a line with KindOfRebat 1 and Amount 12.5 gives
			// rebatType 1, found true and 12.5; KindOfRebat 0 with Amount 10 gives found false and
			// 10.
			rebatType = DataHandler.CInt(dt.Rows[0]["KindOfRebat"]);
			found = rebatType == 1;
			return DataHandler.CDouble(dt.Rows[0]["Amount"]);
		}
	}

	// The lines of a price list (tblPriceLists_Details).
	public class PriceLists_Details : TableBase
	{
		/// <summary>
		/// The owning list, whose ID filters every query and delete of the lines.
		/// </summary>
		private readonly PriceLists mclsList;

		public PriceLists_Details(IDbConnection conDb, IDbTransaction transaction, PriceLists list) : base(conDb, transaction)
		{
			Init("tblPriceLists_Details");
			mclsList = list;
		}

		public object IdAuto { get => G(); set => S(value); }
		public object IdPriceList { get => G(); set => S(value); }
		public object Line { get => G(); set => S(value); }
		public object IdArticle { get => G(); set => S(value); }
		public object IdSalesRebatGroup { get => G(); set => S(value); }
		public object KindOfRebat { get => G(); set => S(value); }
		public object Rebat { get => G(); set => S(value); }

		public DataTable Query(string orderBy, bool all, ExHandler.enuExHandling onEx)
		{
			// orderBy goes into the SQL text as given, and an empty value sorts by Line. On
			// failure the handler acts as onEx says and an empty table is returned, so callers get
			// a table either way.
			try
			{
				// Description is not stored: the screen shows the sales rebate group's or the article's.
				return GetTable("SELECT D.*, COALESCE(R.Description, A.DescriptionLine1) AS Description FROM tblPriceLists_Details D"
					+ " LEFT JOIN tblRebatGroups R ON R.Type='S' AND R.Groupname=D.IdSalesRebatGroup LEFT JOIN tblArticles A ON A.ID=D.IdArticle"
					+ " WHERE D.IdPriceList=@p0 ORDER BY " + (string.IsNullOrEmpty(orderBy) ? "Line" : orderBy), DataHandler.CString(mclsList.ID));
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable();
			}
		}

		public void DeleteAll()
		{
			// Removes all lines of the owning list in one statement and leaves the header row.
			this.Exec("DELETE FROM tblPriceLists_Details WHERE IdPriceList=@p0", DataHandler.CString(mclsList.ID));
		}
	}
}
