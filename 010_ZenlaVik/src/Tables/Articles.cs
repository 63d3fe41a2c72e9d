/*
 * Maps the rows of tblArticles to an object whose properties stand for the table's columns. Both
 * constructors call Init with the table name. The related tables (parts lists, stock, movements,
 * groups, bulk prices and others) are created lazily on first access and are handed the same
 * connection and mTransaction. The pricing methods read the currently loaded record's fields
 * through D and combine them with percentage surcharges. The query methods return DataTables,
 * passing their values alongside @p0/@p1 placeholders.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Articles : TableBase
	{
		public Articles(IDbConnection conDb) : base(conDb)
		{
			Init("tblArticles");
		}

		/// <summary>
		/// Stores the transaction in the base class. Every child table created by the lazy
		/// properties below is passed mTransaction, so their commands run inside the same
		/// transaction as this object.
		/// </summary>
		public Articles(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblArticles");
		}

		/// <summary>
		/// The article key. HasAssembly, BulkPrices, PurchasePriceIncludingAssemblies and
		/// IsMiscellaneousArticle all take their key from this value, so it must be loaded or set
		/// before they are used.
		/// </summary>
		public object ID { get { return G(); } set { S(value); } }
		public object SalesPriceAlternate1 { get { return G(); } set { S(value); } }
		public object SalesPriceAlternate2 { get { return G(); } set { S(value); } }
		public object SalesPriceAlternate3 { get { return G(); } set { S(value); } }
		public object SalesPriceAlternate4 { get { return G(); } set { S(value); } }
		public object SalesPriceMulti1 { get { return G(); } set { S(value); } }
		public object Matchcode { get { return G(); } set { S(value); } }
		public object DescriptionLine1 { get { return G(); } set { S(value); } }
		public object DescriptionLine2 { get { return G(); } set { S(value); } }
		public object DescriptionDetails { get { return G(); } set { S(value); } }
		public object ArticleType { get { return G(); } set { S(value); } }
		public object Grouping { get { return G(); } set { S(value); } }
		public object GroupingSub { get { return G(); } set { S(value); } }
		public object EAN { get { return G(); } set { S(value); } }
		public object KN8 { get { return G(); } set { S(value); } }
		public object IdVAT { get { return G(); } set { S(value); } }
		public object IdSalesAccount { get { return G(); } set { S(value); } }
		public object IdPurchaseAccount { get { return G(); } set { S(value); } }
		public object IdSalesSurcharge { get { return G(); } set { S(value); } }
		public object IdPurchaseSurcharge { get { return G(); } set { S(value); } }
		public object IdStockRoom { get { return G(); } set { S(value); } }
		public object IdSupplier1 { get { return G(); } set { S(value); } }
		public object IdMaterial { get { return G(); } set { S(value); } }
		public object IdCountryOfOrigin { get { return G(); } set { S(value); } }
		public object IdAdress { get { return G(); } set { S(value); } }
		public object SalesMeasure { get { return G(); } set { S(value); } }
		public object PurchaseMeasure { get { return G(); } set { S(value); } }
		public object ListPrice { get { return G(); } set { S(value); } }
		public object PurchasePrice { get { return G(); } set { S(value); } }
		public object PurchasePriceUnit { get { return G(); } set { S(value); } }
		public object PurchaseRebat { get { return G(); } set { S(value); } }
		public object PurchaseRebatGroup { get { return G(); } set { S(value); } }
		public object SalesPriceFixed { get { return G(); } set { S(value); } }
		public object SalesPriceCalculated { get { return G(); } set { S(value); } }
		public object SalesPriceUnit { get { return G(); } set { S(value); } }
		public object SurchargeIncludingAssemblies { get { return G(); } set { S(value); } }
		public object MerchandiseArticle { get { return G(); } set { S(value); } }
		public object MerchandiseArticles { get { return G(); } set { S(value); } }
		public object MaterialWeightKg { get { return G(); } set { S(value); } }
		public object MinimumStock { get { return G(); } set { S(value); } }
		public object MinutesForInstallation { get { return G(); } set { S(value); } }
		public object HeightMM { get { return G(); } set { S(value); } }
		public object LengthMM { get { return G(); } set { S(value); } }
		public object WidthMM { get { return G(); } set { S(value); } }
		public object SurfaceQm { get { return G(); } set { S(value); } }
		// Whether the article has parts, worked out from its parts list as the reports and the search do.
		public object HasAssembly { get { return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblArticles_Assemblies WHERE IdArticle=@p0", DataHandler.CString(ID))) > 0; } set { S(value); } }
		/// <summary>
		/// A stored flag. HasAssembly, by contrast, is counted from the parts table.
		/// </summary>
		public object HasBulkPrices { get { return G(); } set { S(value); } }
		public object IsLoanArticle { get { return G(); } set { S(value); } }
		public object IsObstructed { get { return G(); } set { S(value); } }
		public object IsSerialnumberable { get { return G(); } set { S(value); } }
		public object MustHaveStock { get { return G(); } set { S(value); } }
		public object NotForIntrastat { get { return G(); } set { S(value); } }
		public object FreeTextField1 { get { return G(); } set { S(value); } }
		public object FreeTextField2 { get { return G(); } set { S(value); } }
		public object FreeTextField3 { get { return G(); } set { S(value); } }
		public object FreeTextField4 { get { return G(); } set { S(value); } }
		public object FreeTextField5 { get { return G(); } set { S(value); } }
		public object LastUpdated { get { return G(); } set { S(value); } }
		public object LastUser { get { return G(); } set { S(value); } }
		public object AdditionalExpense1 { get { return G(); } set { S(value); } }
		public object AdditionalExpense1Text { get { return G(); } set { S(value); } }
		public object AdditionalExpense2 { get { return G(); } set { S(value); } }
		public object AdditionalExpense2Text { get { return G(); } set { S(value); } }
		public object AdditionalExpense3 { get { return G(); } set { S(value); } }
		public object AdditionalExpense3Text { get { return G(); } set { S(value); } }
		public object AdditionalExpense4Pc { get { return G(); } set { S(value); } }
		public object AdditionalExpense4Text { get { return G(); } set { S(value); } }
		public object AdditionalMaterial { get { return G(); } set { S(value); } }
		public object AdditionalMaterialPc { get { return G(); } set { S(value); } }
		public object AdditionalRebat { get { return G(); } set { S(value); } }
		public object AdministrationPc { get { return G(); } set { S(value); } }
		public object CommissionPc { get { return G(); } set { S(value); } }
		public object Department1CostingPerHour { get { return G(); } set { S(value); } }
		public object Department1Hours { get { return G(); } set { S(value); } }
		public object Department1Text { get { return G(); } set { S(value); } }
		public object Department2CostingPerHour { get { return G(); } set { S(value); } }
		public object Department2Hours { get { return G(); } set { S(value); } }
		public object Department2Text { get { return G(); } set { S(value); } }
		public object Department3CostingPerHour { get { return G(); } set { S(value); } }
		public object Department3Hours { get { return G(); } set { S(value); } }
		public object Department3Text { get { return G(); } set { S(value); } }
		public object Department4CostingPerHour { get { return G(); } set { S(value); } }
		public object Department4Hours { get { return G(); } set { S(value); } }
		public object Department4Text { get { return G(); } set { S(value); } }
		public object DiscountPc { get { return G(); } set { S(value); } }
		public object DistributionPc { get { return G(); } set { S(value); } }
		public object ExtraExpense1CostingPerHour { get { return G(); } set { S(value); } }
		public object ExtraExpense1Hours { get { return G(); } set { S(value); } }
		public object ExtraExpense1Text { get { return G(); } set { S(value); } }
		public object ExtraExpense2CostingPerHour { get { return G(); } set { S(value); } }
		public object ExtraExpense2Hours { get { return G(); } set { S(value); } }
		public object ExtraExpense2Text { get { return G(); } set { S(value); } }
		public object ExtraExpense3CostingPerHour { get { return G(); } set { S(value); } }
		public object ExtraExpense3Hours { get { return G(); } set { S(value); } }
		public object ExtraExpense3Text { get { return G(); } set { S(value); } }
		public object ExtraExpense4 { get { return G(); } set { S(value); } }
		public object ExtraExpense4Text { get { return G(); } set { S(value); } }
		public object ManufacturingCosting { get { return G(); } set { S(value); } }
		public object ManufacturingExpensePc { get { return G(); } set { S(value); } }
		public object OverheadExpensePc { get { return G(); } set { S(value); } }
		public object ProfitPc { get { return G(); } set { S(value); } }

		private Articles_Assemblies mAssembly;
		/// <summary>
		/// Only this child is given Parent = this. Through Parent, its OwnerId resolves to this
		/// article's ID rather than to the separate Articles object it would otherwise create.
		/// </summary>
		public Articles_Assemblies Assembly { get { return mAssembly ?? (mAssembly = new Articles_Assemblies(_conDb, mTransaction) { Parent = this }); } }

		private Articles_Stock mStock;
		/// <summary>
		/// Created once and reused on later accesses. Records read through it stay loaded between
		/// calls.
		/// </summary>
		public Articles_Stock Stock { get { return mStock ?? (mStock = new Articles_Stock(_conDb, mTransaction)); } }

		private Articles_Movements mMovements;
		public Articles_Movements Movements { get { return mMovements ?? (mMovements = new Articles_Movements(_conDb, mTransaction)); } }

		private Articles_Groups mGroups;
		public Articles_Groups Groups { get { return mGroups ?? (mGroups = new Articles_Groups(_conDb, mTransaction)); } }

		private Articles_Types mTypes;
		public Articles_Types Types { get { return mTypes ?? (mTypes = new Articles_Types(_conDb, mTransaction)); } }

		private Articles_Measures mMeasures;
		public Articles_Measures Measures { get { return mMeasures ?? (mMeasures = new Articles_Measures(_conDb, mTransaction)); } }

		private Articles_BulkPrices mBulkPrices;
		/// <summary>
		/// ArticleId is reassigned on every access, not only at creation. If another article is
		/// read into this object later, GetBulkPrice still uses the current ID.
		/// </summary>
		public Articles_BulkPrices BulkPrices { get { if (mBulkPrices == null) mBulkPrices = new Articles_BulkPrices(_conDb, mTransaction); mBulkPrices.ArticleId = ID; return mBulkPrices; } }

		private RebatGroups mRebatGroups;
		public RebatGroups RebatGroups { get { return mRebatGroups ?? (mRebatGroups = new RebatGroups(_conDb, mTransaction)); } }

		private Adress_Contacts mContacts;
		public Adress_Contacts Contacts { get { return mContacts ?? (mContacts = new Adress_Contacts(_conDb, mTransaction)); } }

		/// <summary>
		/// Reads a field by its column name and converts it to double. The pricing methods use it
		/// to reach columns such as SalesPriceMulti2 or SalesFreight, which have no property in
		/// this class.
		/// </summary>
		private double D(string f) { return DataHandler.CDouble(FieldValGet(f)); }

		/// <summary>Costing: manufacturing (departments and extra expenses per hour) plus material with the surcharges in percent.</summary>
		public double CalcSalesPrice(object manufacturingCosting, object merchandiseArticles)
		{
			// Material cost is raised by its surcharge percentage, then the fixed additional
			// material amount is added. Example: merchandise 100, AdditionalMaterialPc 10,
			// AdditionalMaterial 5 gives 100 * 110 / 100 + 5 = 115.
			double dMat = DataHandler.CDouble(merchandiseArticles) * (100 + D("AdditionalMaterialPc")) / 100 + D("AdditionalMaterial");
			// Example: manufacturing 200 with ManufacturingExpensePc 25 gives 250.
			double dMan = DataHandler.CDouble(manufacturingCosting) * (100 + D("ManufacturingExpensePc")) / 100;
			// The three additional expenses are added as amounts. Overhead, administration and
			// distribution percentages are summed and applied once, not compounded. Example: (115
			// + 250) with 10 + 5 + 5 gives 365 * 120 / 100 = 438.
			double dSum = (dMat + dMan + D("AdditionalExpense1") + D("AdditionalExpense2") + D("AdditionalExpense3")) * (100 + D("OverheadExpensePc") + D("AdministrationPc") + D("DistributionPc")) / 100;
			// Profit is applied first, then commission plus discount as one combined percentage.
			// Example: 438 with ProfitPc 10 gives 481.8, and with 3 + 2 this becomes 481.8 * 105 /
			// 100 = 505.89.
			return dSum * (100 + D("ProfitPc")) / 100 * (100 + D("CommissionPc") + D("DiscountPc")) / 100;
		}

		public double CalcManufacturingCosting()
		{
			// Sums rate times hours over departments 1 to 4 and extra expenses 1 to 3, then adds
			// ExtraExpense4 as a flat amount. Example: 50 per hour for 2 hours plus 30 per hour
			// for 1 hour, with ExtraExpense4 = 10, gives 140.
			double d = 0;
			for (int i = 1; i <= 4; i++) d += D("Department" + i + "CostingPerHour") * D("Department" + i + "Hours");
			for (int i = 1; i <= 3; i++) d += D("ExtraExpense" + i + "CostingPerHour") * D("ExtraExpense" + i + "Hours");
			return d + D("ExtraExpense4");
		}

		/// <summary>The calculated sales price as the article screen works it out (purchase price with the surcharge % and multiplier, the sales surcharge, freight and costs).</summary>
		public double CalcSalesPrice()
		{
			// SalesPriceMulti1 acts as a percentage and SalesPriceMulti2 as a factor, where 0
			// counts as 1. Freight and additional costs are added after both. Example: purchase
			// 80, Multi1 25, Multi2 0, freight 3, costs 2 gives 80 * 1.25 * 1 + 5 = 105.
			double d = D("PurchasePrice") * (100 + D("SalesPriceMulti1")) / 100 * (D("SalesPriceMulti2") == 0 ? 1 : D("SalesPriceMulti2")) + D("SalesFreight") + D("AdditionalSalesCosts");
			Constants clsC = new Constants(_conDb, mTransaction);
			// The surcharge is added only when the ARTSURCHARGE constant for IdSalesSurcharge can
			// be read; otherwise d is returned unchanged. SalesPriceUnit is raised to at least 1
			// before the uint cast, so 0 or a negative unit becomes 1.
			if (clsC.Read("ARTSURCHARGE", DataHandler.CInt(IdSalesSurcharge), ExHandler.enuExHandling.None))
				d += Surcharge(DataHandler.CString(clsC.Details), 1f, D("ListPrice"), D("PurchasePrice"), D("SalesPriceFixed"), (uint)Math.Max(1, DataHandler.CInt(SalesPriceUnit)), (float)D("MaterialWeightKg"), SurchargeIncludingAssemblies, D("LengthMM"), D("WidthMM"), D("HeightMM"), DataHandler.CInt(IdMaterial));
			return d;
		}

		// "0" is no article: the assembly screen starts its last shown key at "0" and takes the next free number then.
		public bool CheckId(string id, ExHandler.enuExHandling onEx)
		{
			// Accepts only a non-empty id with no leading or trailing whitespace that is not "0".
			// Example: "12" passes, " 12" and "0" fail.
			return !string.IsNullOrEmpty(id) && id.Trim() == id && id != "0";
		}

		public bool ReadEAN(string ean, ExHandler.enuExHandling onEx)
		{
			// The EAN is passed as @p0. The bool result comes from ReadWhere.
			return ReadWhere(onEx, "EAN=@p0", ean);
		}

		public bool IsMiscellaneousArticle()
		{
			// Compares the string form of ID with a fixed key and does not touch the database.
			return DataHandler.CString(ID) == "999999";
		}

		public DataTable Query(string matchcode)
		{
			// A prefix search: "%" is appended, so "SCR" matches any Matchcode or DescriptionLine1
			// starting with SCR. An empty argument matches every non-null value.
			return GetTable("SELECT * FROM tblArticles WHERE Matchcode LIKE @p0 OR DescriptionLine1 LIKE @p0 ORDER BY ID", matchcode + "%");
		}

		public DataTable DataTable(string where)
		{
			// The where argument is inserted as SQL text, so the caller must pass a complete
			// condition without the WHERE keyword.
			return GetTable("SELECT * FROM tblArticles WHERE " + where + " ORDER BY ID");
		}

		/// <summary>Purchase price plus the purchase prices of the assembly parts.</summary>
		public double PurchasePriceIncludingAssemblies()
		{
			// Parts are added only when HasAssembly finds rows. Assembly.PurchasePriceAssembly
			// prices direct parts by quantity and PurchasePriceUnit, one level deep. Example: own
			// price 40 plus 2 parts at 15 per unit 1 gives 70.
			return DataHandler.CDouble(PurchasePrice) + (DataHandler.CBoolean(HasAssembly) ? Assembly.PurchasePriceAssembly(DataHandler.CString(ID)) : 0);
		}

		public double SalesQuantity(string idArticle, int year)
		{
			// Only sales movements (IsPurchase=0) dated in the given calendar year are summed.
			return DataHandler.CDouble(Scalar("SELECT SUM(Quantity) FROM tblArticles_Movements WHERE IdArticle=@p0 AND IsPurchase=0 AND YEAR(DateOfMovement)=@p1", idArticle, year));
		}

		public double SalesAmount(string idArticle, int year)
		{
			// Each sale adds quantity times piece price divided by its price unit, and a PriceUnit
			// of 0 is treated as 1. Example: quantity 200 at 15 per 100 gives 30.
			return DataHandler.CDouble(Scalar("SELECT SUM(Quantity * PiecePrice / CASE WHEN PriceUnit=0 THEN 1 ELSE PriceUnit END) FROM tblArticles_Movements WHERE IdArticle=@p0 AND IsPurchase=0 AND YEAR(DateOfMovement)=@p1", idArticle, year));
		}

		/// <summary>Articles of a group for the cash box buttons.</summary>
		public DataTable CashBoxArticles(string idGroup)
		{
			// A null where means no extra condition is appended.
			return CashBoxArticles(idGroup, null);
		}

		public DataTable CashBoxArticles(string idGroup, string where)
		{
			// idGroup is a tblArticles_Groups ID. The subquery fetches that group's Grouping
			// value, and articles whose Grouping equals it are returned. A non-empty where is
			// appended after AND as raw SQL.
			return GetTable("SELECT * FROM tblArticles WHERE Grouping=(SELECT Grouping FROM tblArticles_Groups WHERE ID=@p0)" + (string.IsNullOrEmpty(where) ? "" : " AND " + where) + " ORDER BY ID", idGroup);
		}
	
		private Articles_Serialnumbers mSerialnumbers;
		/// <summary>
		/// Unlike the other children, this one receives the article itself in its constructor.
		/// </summary>
		public Articles_Serialnumbers Serialnumbers { get { return mSerialnumbers ?? (mSerialnumbers = new Articles_Serialnumbers(_conDb, mTransaction, this)); } }
}
}
