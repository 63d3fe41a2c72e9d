/*
 * Holds the costing header of one assembly version in tblDocs_Details_AssembliesHeader: material
 * and manufacturing surcharges in percent, up to four departments and extra expenses with hourly
 * rates and hours, and profit and commission percentages. CalcManufacturingCosting totals the
 * hourly parts of the loaded row, and CalcSalesPrice applies the percentages to a material amount
 * and a manufacturing amount. The Assembly property exposes the version's parts as a position
 * table scoped to this header.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class DocsMerchandise_Details_AssembliesHeader : TableBase
	{
		public DocsMerchandise_Details_AssembliesHeader(IDbConnection conDb) : base(conDb)
		{
			Init("tblDocs_Details_AssembliesHeader");
		}

		public DocsMerchandise_Details_AssembliesHeader(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblDocs_Details_AssembliesHeader");
		}

		public object IdArticle { get { return G(); } set { S(value); } }
		public object AssemblyVersion { get { return G(); } set { S(value); } }
		public object PurchasePrice { get { return G(); } set { S(value); } }
		public object Surcharge { get { return G(); } set { S(value); } }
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

		// The lines (parts) of the assembly version stand in tblDocs_Details_Assemblies (ArticleId the part of IdArticle).
		private DocsMerchandise_Details mAssembly;
		public DocsMerchandise_Details Assembly
		{
			get
			{
				if (mAssembly == null)
				{
					// With Parent set to this header, ParentWhere filters the parts by this row's
					// AssemblyVersion as long as the header table has no IdDoc column. The parts
					// need the header row loaded first, for example through LoadAssembly.
					mAssembly = new DocsMerchandise_Details(_conDb, mTransaction) { Parent = this };
					mAssembly.Init("tblDocs_Details_Assemblies");
				}
				return mAssembly;
			}
		}

		/// <summary>
		/// Reads a column of the loaded row as a double through DataHandler.CDouble. All the
		/// costing formulas below rely on it.
		/// </summary>
		private double D(string f) { return DataHandler.CDouble(FieldValGet(f)); }

		/// <summary>Costing: manufacturing (departments and extra expenses per hour) plus material with the surcharges in percent.</summary>
		public double CalcSalesPrice(object manufacturingCosting, object merchandiseArticles)
		{
			// Example: with materials 100, AdditionalMaterialPc 10 and AdditionalMaterial 5, dMat
			// is 115. Manufacturing 200 with ManufacturingExpensePc 20 gives dMan 240. With no
			// further expenses, and overhead, administration and distribution adding up to 10
			// percent, dSum is 355 × 1.10 = 390.5. ProfitPc 10 then gives 429.55. CommissionPc and
			// DiscountPc are added together and raise the result the same way.
			double dMat = DataHandler.CDouble(merchandiseArticles) * (100 + D("AdditionalMaterialPc")) / 100 + D("AdditionalMaterial");
			double dMan = DataHandler.CDouble(manufacturingCosting) * (100 + D("ManufacturingExpensePc")) / 100;
			double dSum = (dMat + dMan + D("AdditionalExpense1") + D("AdditionalExpense2") + D("AdditionalExpense3")) * (100 + D("OverheadExpensePc") + D("AdministrationPc") + D("DistributionPc")) / 100;
			return dSum * (100 + D("ProfitPc")) / 100 * (100 + D("CommissionPc") + D("DiscountPc")) / 100;
		}

		/// <summary>
		/// Example: Department1 at 50 per hour for 2 hours plus ExtraExpense4 of 30 gives 130. The
		/// fourth extra expense is a flat amount, not a rate times hours.
		/// </summary>
		public double CalcManufacturingCosting()
		{
			double d = 0;
			for (int i = 1; i <= 4; i++) d += D("Department" + i + "CostingPerHour") * D("Department" + i + "Hours");
			for (int i = 1; i <= 3; i++) d += D("ExtraExpense" + i + "CostingPerHour") * D("ExtraExpense" + i + "Hours");
			return d + D("ExtraExpense4");
		}

		/// <summary>
		/// Binds the version with CString and deletes only header rows. The parts in
		/// tblDocs_Details_Assemblies are not removed here.
		/// </summary>
		public void DeleteAll(object assemblyVersion)
		{
			Exec("DELETE FROM tblDocs_Details_AssembliesHeader WHERE AssemblyVersion=@p0", DataHandler.CString(assemblyVersion));
		}

		/// <summary>
		/// Loads the header of the version (bound with CString) into this object, which the
		/// Assembly parts and the Calc methods then read.
		/// </summary>
		public bool LoadAssembly(object assemblyVersion, ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "AssemblyVersion=@p0", DataHandler.CString(assemblyVersion));
		}
	}
}
