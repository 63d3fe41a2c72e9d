using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Selection values of the report filters (SDSelect): a column named by the caption (shown)
	// and a column named by the filter field (the value).
	public partial class Countries
	{
		public DataTable GarreVikTable()
		{
			return GarreVikTable("Land", "IdCountry");
		}

		public DataTable GarreVikTable(string caption, string column)
		{
			return GetTable("SELECT ID AS `" + column + "`, Country AS `" + caption + "` FROM tblCountries ORDER BY Country");
		}
	}

	public partial class Companies
	{
		public DataTable GarreVikTable(string caption, string column)
		{
			return GetTable("SELECT ID AS `" + column + "`, CompanyName1 AS `" + caption + "` FROM tblCompanies ORDER BY ID");
		}
	}

	public partial class Objects_Groups
	{
		// where: e.g. "WHERE Grouping IS Null" (main groups) or "WHERE Grouping IS NOT Null" (sub groups).
		public DataTable GetDataTable(string where, string caption, string column, bool orderByLettering)
		{
			return GetTable("SELECT ID AS `" + column + "`, Lettering AS `" + caption + "` FROM tblObjects_Groups " + where + " ORDER BY " + (orderByLettering ? "Lettering" : "ID"));
		}
	}

	public partial class RebatGroups
	{
		public DataTable GetRecords(string type, string caption, string column)
		{
			return GetTable("SELECT Groupname AS `" + column + "`, Description AS `" + caption + "` FROM tblRebatGroups WHERE Type=@p0 ORDER BY Groupname", type);
		}
	}

	public partial class DocsMerchandise
	{
		// Net sum of the positions with the VAT code (0: all), rounded to digits when > 0.
		public double CalcNetSum(int digits, int idVat)
		{
			double d = DataHandler.CDouble(Scalar("SELECT SUM(" + cSumNetFormulaSimple + ") FROM tblDocs_Details WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 AND (@p3=0 OR IdVAT=@p3)", DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), DataHandler.CInt(IdDoc), idVat));
			return digits > 0 ? Math.Round(d, digits) : d;
		}

		public double SumInclVAT(int digits)
		{
			return Math.Round(CalcNetSum() + CalcVATSum(0, 0), digits);
		}
	}

	// Turnover sums of an address or an article from the documents of a period:
	// [0] net turnover, [1] VAT, [2] quantity, [3] purchase value, [4] margin (0 - 3).
	// The period ends with the whole day of "to" (cash sales carry the time of the sale).
	internal static class DocSums
	{
		internal static double[] FromDocs(TableBase tbl, string keyCondition, string id, string idCompany, DateTime from, DateTime to, int idDocType, int sourceIdDocType, bool onlyProcessed, string representativeWhere, string clerkWhere)
		{
			string sql = "SELECT SUM(" + DocsMerchandise.cSumNetFormulaSimple + "), SUM((" + DocsMerchandise.cSumNetFormulaSimple + ") * " + DocsMerchandise.cVatRateFormula + " / 100), SUM(Quantity), SUM(Quantity * PurchasePriceMisc) " +
				"FROM tblDocs_Details P WHERE " + keyCondition + " AND EXISTS (SELECT 1 FROM tblDocs WHERE tblDocs.IdCompany=P.IdCompany AND tblDocs.IdDocType=P.IdDocType AND tblDocs.IdDoc=P.IdDoc " +
				"AND (@p1='' OR tblDocs.IdCompany=@p1) AND tblDocs.IdDocType=@p2 AND tblDocs.DocDate>=@p3 AND tblDocs.DocDate<@p4" +
				(sourceIdDocType != 0 ? " AND tblDocs.SourceIdDocType=@p5" : "") + (onlyProcessed ? " AND tblDocs.CompletelyProcessed<>0" : "") +
				(string.IsNullOrEmpty(representativeWhere) ? "" : " AND " + representativeWhere) + (string.IsNullOrEmpty(clerkWhere) ? "" : " AND " + clerkWhere) + ")";
			double[] sums = new double[5];
			DataTable dt = tbl.GetTable(sql, id, idCompany ?? "", idDocType, from, to.Date.AddDays(1), sourceIdDocType);
			if (dt.Rows.Count > 0)
				for (int i = 0; i < 4; i++) sums[i] = DataHandler.CDouble(dt.Rows[0][i]);
			sums[4] = sums[0] - sums[3];
			return sums;
		}
	}

	public partial class Adress
	{
		public double[] SumsFromDocs(string idAdress, string idCompany, DateTime from, DateTime to, int idDocType, bool onlyProcessed, string representativeWhere, string clerkWhere)
		{
			return SumsFromDocs(idAdress, idCompany, from, to, idDocType, 0, onlyProcessed, representativeWhere, clerkWhere);
		}

		// With sourceIdDocType the documents made from a document of that type only (e.g. credit notes of cash sales).
		public double[] SumsFromDocs(string idAdress, string idCompany, DateTime from, DateTime to, int idDocType, int sourceIdDocType, bool onlyProcessed, string representativeWhere, string clerkWhere)
		{
			return DocSums.FromDocs(this, "EXISTS (SELECT 1 FROM tblDocs A WHERE A.IdCompany=P.IdCompany AND A.IdDocType=P.IdDocType AND A.IdDoc=P.IdDoc AND A.IdAdress=@p0)", idAdress, idCompany, from, to, idDocType, sourceIdDocType, onlyProcessed, representativeWhere, clerkWhere);
		}

		// Payments of the address in the period (vouchers): [0] net, [1] VAT.
		public double[] SumsFromPayments(string idAdress, string idCompany, string clerkWhere, DateTime from, DateTime to, bool onlyExported)
		{
			DataTable dt = GetTable("SELECT SUM(NetAmount), SUM(GrossAmount - NetAmount) FROM tblVouchers WHERE IdAdress=@p0 AND (@p1='' OR IdCompany=@p1) AND DateOfPayment>=@p2 AND DateOfPayment<=@p3" +
				(onlyExported ? " AND ExportedToAccounting<>0" : "") + (string.IsNullOrEmpty(clerkWhere) ? "" : " AND " + clerkWhere), idAdress, idCompany ?? "", from, to);
			double[] sums = new double[5];
			if (dt.Rows.Count > 0) { sums[0] = DataHandler.CDouble(dt.Rows[0][0]); sums[1] = DataHandler.CDouble(dt.Rows[0][1]); }
			return sums;
		}

		public object SWIFT { get { return G(); } set { S(value); } }
	}

	public partial class Articles
	{
		public double[] SumsFromDocs(string idArticle, string idCompany, DateTime from, DateTime to, int idDocType, bool onlyProcessed, string representativeWhere, string clerkWhere)
		{
			return SumsFromDocs(idArticle, idCompany, from, to, idDocType, 0, onlyProcessed, representativeWhere, clerkWhere);
		}

		public double[] SumsFromDocs(string idArticle, string idCompany, DateTime from, DateTime to, int idDocType, int sourceIdDocType, bool onlyProcessed, string representativeWhere, string clerkWhere)
		{
			return DocSums.FromDocs(this, "P.IdArticle=@p0", idArticle, idCompany, from, to, idDocType, sourceIdDocType, onlyProcessed, representativeWhere, clerkWhere);
		}
	}
}
