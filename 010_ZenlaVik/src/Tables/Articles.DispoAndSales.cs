/*
 * Reporting, navigation and pricing members of Articles that read stock, documents and movements
 * by SQL. They cover a dispo summary per article, a dated dispo detail with running available
 * stock, and sums of value or quantity over a period from movements or document positions. They
 * also cover a five-year monthly usage matrix, previous/next navigation by ID, a recursive
 * resolution of the assembly tree, and prices from list price, rebates and assemblies. The dispo
 * queries share the doc-type constants and the OpenQty expression.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Members of Articles that the article screens (suppliers, dispo, info center, matrix, assemblies, inventory) use.
	public partial class Articles
	{
		private Articles_Suppliers mSuppliers;
		/// <summary>
		/// Created on first use with this article passed in, and reused after that.
		/// </summary>
		public Articles_Suppliers Suppliers { get { return mSuppliers ?? (mSuppliers = new Articles_Suppliers(_conDb, mTransaction, this)); } }

		/// <summary>
		/// Doc types used by the dispo queries: open orders count against stock, purchase orders
		/// and manufacturing of the article count for it, and parts used by manufacturing count
		/// against it.
		/// </summary>
		private const int cOrder = 15, cManufacturing = 21, cPurchaseOrder = 50;

		private static string OpenQty(string alias)
		{
			// Open quantity of a position, never negative: Quantity 10 with 4 delivered gives 6,
			// and with 12 delivered gives 0.
			return "CASE WHEN " + alias + ".Quantity > " + alias + ".QuantityDelivered THEN " + alias + ".Quantity - " + alias + ".QuantityDelivered ELSE 0 END";
		}

		public DataTable DispoTable(string idArticle)
		{
			return DispoTable(idArticle, "", "", -1);
		}

		public DataTable DispoTable(string idArticle, string idCompany)
		{
			return DispoTable(idArticle, idCompany, "", -1);
		}

		/// <summary>Stock, open orders (-), purchase orders (+), manufacturing (+ product, - parts), available stock and the gap to the minimum stock per article.</summary>
		public DataTable DispoTable(string idArticle, string idCompany, string where, int count)
		{
			// {0} is later replaced by a table alias. Without a company the filter disappears and
			// all companies are summed, though @p1 is still passed.
			string sCo = string.IsNullOrEmpty(idCompany) ? "" : " AND {0}.IdCompany=@p1";
			// sCo is already filled in with alias D here, so sDoc keeps only the {1} slot for the
			// doc type; the empty first argument in the calls below is never used.
			string sDoc = "COALESCE((SELECT SUM(" + OpenQty("D") + ") FROM tblDocs_Details D WHERE D.IdArticle=A.ID AND D.IdDocType={1}" + string.Format(sCo, "D") + "),0)";
			// DispStock is stock minus open orders, plus open purchase orders, plus open
			// manufacturing of this article, minus parts needed by open manufacturing.
			// DispMinimumStock subtracts MinimumStock from that. SumNManuOrders multiplies each
			// open manufacturing quantity by the part quantity per piece: 4 open pieces needing
			// 2.5 each take 10. Example: stock 20, orders 8, purchase orders 5, manufacturing 0,
			// parts 3 give 14, and with minimum 15 the gap is -1.
			string sSql = "SELECT X.*, X.SumStock - X.SumOrders + X.SumPOrders + X.SumManuOrders - X.SumNManuOrders AS DispStock,"
				+ " X.SumStock - X.SumOrders + X.SumPOrders + X.SumManuOrders - X.SumNManuOrders - X.MinimumStock AS DispMinimumStock FROM ("
				+ "SELECT A.ID, A.Matchcode, A.DescriptionLine1, A.DescriptionLine2, A.EAN, T.Description, A.SalesMeasure AS Measure, A.MinimumStock,"
				+ " COALESCE((SELECT SUM(S.Stock) FROM tblArticles_Stock S WHERE S.IdArticle=A.ID" + string.Format(sCo, "S") + "),0) AS SumStock,"
				+ " " + string.Format(sDoc, "", cOrder) + " AS SumOrders, " + string.Format(sDoc, "", cPurchaseOrder) + " AS SumPOrders, "
				+ string.Format(sDoc, "", cManufacturing) + " AS SumManuOrders,"
				+ " COALESCE((SELECT SUM((" + OpenQty("D") + ") * P.Quantity) FROM tblDocs_Details D INNER JOIN tblArticles_Assemblies P ON P.IdArticle=D.IdArticle"
				+ " WHERE P.ArticleId=A.ID AND D.IdDocType=" + cManufacturing + string.Format(sCo, "D") + "),0) AS SumNManuOrders"
				+ " FROM tblArticles A LEFT JOIN tblArticles_Types T ON T.ID=A.ArticleType WHERE "
				+ (string.IsNullOrEmpty(idArticle) ? "1=1" : "A.ID=@p0") + (string.IsNullOrEmpty(where) ? "" : " AND (" + where + ")") + ") X ORDER BY X.ID";
			// @p1 is passed as an int; without a company the SQL has no @p1, so the converted
			// value goes unused. A positive count then removes rows from the end, keeping the
			// lowest IDs, while 0 or -1 keeps every row.
			DataTable dt = GetTable(sSql, idArticle, DataHandler.CInt(idCompany));
			while (count > 0 && dt.Rows.Count > count) dt.Rows.RemoveAt(dt.Rows.Count - 1);
			return dt;
		}

		/// <summary>The open order, purchase order and manufacturing positions of an article by date, with the available stock after each.</summary>
		public DataTable DispoDetailTable(string idArticle, string idCompany)
		{
			// The company filter on alias D serves both the positions and the stock sum below,
			// whose table is also aliased D.
			string sCo = string.IsNullOrEmpty(idCompany) ? "" : " AND D.IdCompany=@p1";
			string sHead = "SELECT D.IdCompany, D.IdDocType, D.IdDoc, D.PosNr, D.Line, D.DescriptionLine1, D.DescriptionLine2, H.CompanyName1, H.DeliveryDate AS UsedDate, ";
			string sJoin = " FROM tblDocs_Details D INNER JOIN tblDocs H ON H.IdCompany=D.IdCompany AND H.IdDocType=D.IdDocType AND H.IdDoc=D.IdDoc";
			// Two row sets are joined by UNION ALL. The first holds this article's own open
			// positions (IsPart 0). The second holds open manufacturing positions of products that
			// use it as a part (IsPart 1), scaled by the part quantity. Fully delivered positions
			// drop out through Quantity > QuantityDelivered. UsedDate is the head's DeliveryDate.
			DataTable dt = GetTable(sHead + "0 AS IsPart, (" + OpenQty("D") + ") AS Quantity" + sJoin + " WHERE D.IdArticle=@p0 AND D.IdDocType IN (" + cOrder + "," + cPurchaseOrder + "," + cManufacturing + ") AND D.Quantity > D.QuantityDelivered" + sCo
				+ " UNION ALL " + sHead + "1 AS IsPart, (" + OpenQty("D") + ") * P.Quantity AS Quantity" + sJoin + " INNER JOIN tblArticles_Assemblies P ON P.IdArticle=D.IdArticle"
				+ " WHERE P.ArticleId=@p0 AND D.IdDocType=" + cManufacturing + " AND D.Quantity > D.QuantityDelivered" + sCo, idArticle, DataHandler.CInt(idCompany));
			// Clearing the read-only flag on the loaded columns lets the loop below overwrite
			// Quantity with its signed value.
			foreach (DataColumn c in dt.Columns) c.ReadOnly = false;
			dt.Columns.Add("DocText", typeof(string));
			dt.Columns.Add("Description", typeof(string));
			dt.Columns.Add("DispStock", typeof(double));
			dt.Columns.Add("DispMinimumStock", typeof(double));
			foreach (DataRow r in dt.Rows)
			{
				int iType = DataHandler.CInt(r["IdDocType"]);
				bool bPart = DataHandler.CInt(r["IsPart"]) == 1;
				// Sign and text by case: an order is minus, a purchase order plus, and
				// manufacturing plus for the produced article and minus for a part row.
				r["Description"] = iType == cOrder ? "- Auftrag" : iType == cPurchaseOrder ? "+ Bestellung" : bPart ? "- Fertigung" : "+ Fertigung";
				r["DocText"] = iType == cOrder ? "Auftrag" : iType == cPurchaseOrder ? "Bestellung" : "Fertigungsauftrag";
				// The loaded quantities are open quantities and not negative. Negating order and
				// part rows lets the running sum below add every row the same way.
				if (iType == cOrder || bPart) r["Quantity"] = -DataHandler.CDouble(r["Quantity"]);
			}
			// ToTable copies the rows in UsedDate order, so the running stock below builds up by
			// delivery date.
			DataView dv = new DataView(dt, "", "UsedDate", DataViewRowState.CurrentRows);
			DataTable dtSorted = dv.ToTable();
			// The running total starts from the current stock, across all companies when idCompany
			// is empty, and the minimum stock is the article's own.
			double dStock = DataHandler.CDouble(Scalar("SELECT SUM(Stock) FROM tblArticles_Stock D WHERE D.IdArticle=@p0" + sCo, idArticle, DataHandler.CInt(idCompany)));
			double dMin = DataHandler.CDouble(Scalar("SELECT MinimumStock FROM tblArticles WHERE ID=@p0", idArticle));
			foreach (DataRow r in dtSorted.Rows)
			{
				// Example: from 20 in stock, an order of -8 and then a purchase order of +5 give
				// 12 and 17, and with minimum 15 the gaps are -3 and 2.
				dStock += DataHandler.CDouble(r["Quantity"]);
				r["DispStock"] = dStock;
				r["DispMinimumStock"] = dStock - dMin;
			}
			return dtSorted;
		}

		private double SumMovements(string sum, string idArticle, string idCompany, DateTime start, DateTime end, bool purchase)
		{
			// The parameter numbers are fixed, with @p4 for IsPurchase, and all five values are
			// always passed, so the optional company filter can be left out without renumbering.
			// Both date bounds are inclusive.
			return DataHandler.CDouble(Scalar("SELECT SUM(" + sum + ") FROM tblArticles_Movements WHERE IdArticle=@p0 AND IsPurchase=@p4" + (string.IsNullOrEmpty(idCompany) ? "" : " AND IdCompany=@p1")
				+ " AND DateOfMovement>=@p2 AND DateOfMovement<=@p3", idArticle, DataHandler.CInt(idCompany), start, end, purchase));
		}

		public double SalesFromMovements(string idArticle, string idCompany, DateTime start, DateTime end, bool purchase)
		{
			// Each movement's value is Quantity times PiecePrice divided by PriceUnit, with a
			// PriceUnit of 0 or NULL treated as 1: 50 pieces at 12.00 per 100 give 6.00.
			return SumMovements("Quantity * PiecePrice / COALESCE(NULLIF(PriceUnit,0),1)", idArticle, idCompany, start, end, purchase);
		}

		public double SalesQuantity(string idArticle, string idCompany, DateTime start, DateTime end, bool purchase)
		{
			return SumMovements("Quantity", idArticle, idCompany, start, end, purchase);
		}

		private double SumDocs(string sum, string idArticle, string idCompany, DateTime start, DateTime end, string docTypes)
		{
			return DataHandler.CDouble(Scalar("SELECT SUM(" + sum + ") FROM tblDocs_Details D INNER JOIN tblDocs H ON H.IdCompany=D.IdCompany AND H.IdDocType=D.IdDocType AND H.IdDoc=D.IdDoc"
				+ " WHERE D.IdArticle=@p0 AND D.IdDocType IN (" + docTypes + ")" + (string.IsNullOrEmpty(idCompany) ? "" : " AND D.IdCompany=@p1")
				+ " AND H.DocDate>=@p2 AND H.DocDate<=@p3", idArticle, DataHandler.CInt(idCompany), start, end));
		}

		public double SalesFromDocs(string idArticle, string idCompany, DateTime start, DateTime end, int docType, bool rebatInPiecePrice)
		{
			// With rebatInPiecePrice the line's PlusMinusPercent is applied: 10 pieces at 8.00 per
			// 1 with -5 % give 76.00 instead of 80.00. The period is filtered on the head's
			// DocDate.
			return SumDocs("D.Quantity * D.PiecePrice" + (rebatInPiecePrice ? " * (100 + D.PlusMinusPercent) / 100" : "") + " / COALESCE(NULLIF(D.PriceUnit,0),1)", idArticle, idCompany, start, end, docType.ToString());
		}

		public double QuantityFromDocs(string idArticle, string idCompany, DateTime start, DateTime end, int docType)
		{
			return SumDocs("D.Quantity", idArticle, idCompany, start, end, docType.ToString());
		}

		/// <summary>Purchased (purchase=true) or sold amount of this article in a period, from the movements.</summary>
		public double SalesAmount(bool purchase, DateTime start, DateTime end, string idCompany)
		{
			// Uses the loaded article's ID, and all companies when idCompany is empty.
			return SalesFromMovements(DataHandler.CString(ID), idCompany, start, end, purchase);
		}

		public float SalesQuantity(bool purchase, DateTime start, DateTime end, string idCompany)
		{
			// The double sum is narrowed to float, which keeps about seven significant digits.
			return (float)SalesQuantity(DataHandler.CString(ID), idCompany, start, end, purchase);
		}

		/// <summary>Monthly quantities of this article per year (columns YearYYYY, last five years) with a total row "Gesamt"; demand = purchase side; from docs or movements.</summary>
		public DataTable ArticlesUsedMatrix(bool demand, bool fromDocs)
		{
			DataTable dt = new DataTable("Matrix");
			dt.Columns.Add("Description", typeof(string));
			int iYear = DateTime.Now.Year;
			// Five year columns, oldest first, each named Year plus the four-digit year, from four
			// years back to the current year.
			for (int y = iYear - 4; y <= iYear; y++) dt.Columns.Add("Year" + y, typeof(double));
			string sId = DataHandler.CString(ID);
			string sDocTypes = demand ? "59" : "30,35";
			// Rows 1 to 12 carry the month names of the current culture. Row 13 is the whole year,
			// queried over the full year rather than summed from the month rows.
			for (int m = 1; m <= 13; m++)
			{
				DataRow r = dt.NewRow();
				r["Description"] = m == 13 ? "Gesamt" : System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(m);
				for (int y = iYear - 4; y <= iYear; y++)
				{
					DateTime dStart = m == 13 ? new DateTime(y, 1, 1) : new DateTime(y, m, 1);
					// The end is the last day plus one day minus one tick, so entries with a time
					// of day on that last day still pass the inclusive <= bound.
					DateTime dEnd = (m == 13 ? new DateTime(y, 12, 31) : new DateTime(y, m, DateTime.DaysInMonth(y, m))).AddDays(1).AddTicks(-1);
					// Each cell is its own database query, so one call makes 13 rows × 5 years =
					// 65 queries.
					r["Year" + y] = fromDocs ? SumDocs("D.Quantity", sId, "", dStart, dEnd, sDocTypes) : SalesQuantity(sId, "", dStart, dEnd, demand);
				}
				dt.Rows.Add(r);
			}
			return dt;
		}

		private bool ReadNear(string id, string where, bool next, ExHandler.enuExHandling onEx)
		{
			// where follows the ID comparison without an AND, so it must begin with one (" AND
			// IsObstructed=0") or be empty. Sorting descending for the previous article puts the
			// nearest smaller ID first.
			return ReadWhere(onEx, "ID" + (next ? ">" : "<") + "@p0" + where + " ORDER BY ID" + (next ? "" : " DESC"), id);
		}

		public bool MoveNextX(string id, string where, ExHandler.enuExHandling onEx)
		{
			return ReadNear(id, where, true, onEx);
		}

		public bool MovePreviousX(string id, string where, ExHandler.enuExHandling onEx)
		{
			return ReadNear(id, where, false, onEx);
		}

		/// <summary>The assembly of this article over all levels: each part with its line quantity and the total quantity for one piece of this article.</summary>
		public DataTable ResolveAssembly()
		{
			DataTable dt = new DataTable("Assembly");
			foreach (string c in new[] { "IdArticle", "DescriptionLine1", "DescriptionLine2", "PurchaseMeasure" }) dt.Columns.Add(c, typeof(string));
			foreach (string c in new[] { "Line", "PosNr" }) dt.Columns.Add(c, typeof(int));
			foreach (string c in new[] { "Quantity", "TotalQuantity" }) dt.Columns.Add(c, typeof(double));
			ResolveLevel(DataHandler.CString(ID), 1, dt, new HashSet<string>());
			return dt;
		}

		private void ResolveLevel(string idArticle, double factor, DataTable dt, HashSet<string> path)
		{
			// path holds the articles on the current branch. An article already on it is skipped,
			// so a cycle such as A containing B containing A ends instead of recursing forever.
			if (!path.Add(idArticle)) return;
			foreach (DataRow p in GetTable("SELECT P.ArticleId, P.Quantity, A.DescriptionLine1, A.DescriptionLine2, A.PurchaseMeasure FROM tblArticles_Assemblies P LEFT JOIN tblArticles A ON A.ID=P.ArticleId WHERE P.IdArticle=@p0 ORDER BY P.Line", idArticle).Rows)
			{
				double dQty = DataHandler.CDouble(p["Quantity"]);
				DataRow r = dt.NewRow();
				r["IdArticle"] = p["ArticleId"];
				r["DescriptionLine1"] = p["DescriptionLine1"];
				r["DescriptionLine2"] = p["DescriptionLine2"];
				r["PurchaseMeasure"] = p["PurchaseMeasure"];
				// Line and PosNr both take the running row number over all levels, so each part's
				// sub-parts follow it directly.
				r["Line"] = r["PosNr"] = dt.Rows.Count + 1;
				r["Quantity"] = dQty;
				// TotalQuantity multiplies the quantities down the branch: 2 of B per A and 3 of C
				// per B give C a TotalQuantity of 6.
				r["TotalQuantity"] = dQty * factor;
				dt.Rows.Add(r);
				ResolveLevel(DataHandler.CString(p["ArticleId"]), dQty * factor, dt, path);
			}
			// Removing the article on the way back lets it appear again in another branch, so a
			// part used by two sub-assemblies is listed under both.
			path.Remove(idArticle);
		}
	}
}

namespace ZenlaVik.Tables
{
	// Price calculations of an article that the price update and the assembly screens use.
	public partial class Articles
	{
		/// <summary>Net purchase price: list price less the three purchase rebates; without a rebate the purchase rebate group's percentage applies (useRebatGroup).</summary>
		public double CalcPurchasePrice(bool useRebatGroup = true)
		{
			double dR1 = D("PurchaseRebat");
			// The rebate group is used only when the first rebate is exactly 0, the flag is set,
			// the article has a group, and RebatGroups.Read finds that group. The second and third
			// rebates never fall back to a group.
			if (dR1 == 0 && useRebatGroup && DataHandler.CString(PurchaseRebatGroup) != "" && RebatGroups.Read(RebatGroups.TypePurchase, DataHandler.CString(PurchaseRebatGroup)))
				dR1 = DataHandler.CDouble(RebatGroups.Amount);
			// Rebates compound rather than add: list price 100 with 10 %, 5 % and 2 % gives 100 ×
			// 0.90 × 0.95 × 0.98 = 83.79, rounded to four decimals.
			return Math.Round(D("ListPrice") * (100 - dR1) / 100 * (100 - D("PurchaseRebat2")) / 100 * (100 - D("PurchaseRebat3")) / 100, 4);
		}

		/// <summary>The calculated sales price as the article screen works it out (purchase price with the surcharge % and multiplier, the sales surcharge, freight and costs), rounded to cents when round is set.</summary>
		public double CalcSalesPrice(bool round)
		{
			double d = CalcSalesPrice();
			// Math.Round's default rounds midpoints to even, so 0.125 becomes 0.12.
			return round ? Math.Round(d, 2) : d;
		}

		/// <summary>The assembly parts at purchase (bPurchase) or sales prices; an article without assembly: its own price.</summary>
		public double PurchasePriceIncludingAssemblies(bool bPurchase)
		{
			// Without the HasAssembly flag the stored PurchasePrice or SalesPriceFixed is returned
			// directly; otherwise Assembly works out the price from this article's ID.
			if (!DataHandler.CBoolean(HasAssembly)) return D(bPurchase ? "PurchasePrice" : "SalesPriceFixed");
			string sId = DataHandler.CString(ID);
			return bPurchase ? Assembly.PurchasePriceAssembly(sId) : Assembly.SalesPriceAssembly(sId);
		}
	}
}
