/*
 * Holds the costing of a document: one tblCalculations row per company, document type and
 * document. The row stores hours and rates per department, extra and additional expenses,
 * percentage surcharges and the result columns. Its positions and the customer address are
 * separate table objects, created only on first use, that share this object's connection and
 * transaction. Read2 and DeleteAll both go by the three-part document key, which callers pass as
 * raw values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Calculations : TableBase
	{
		public Calculations(IDbConnection conDb) : base(conDb)
		{
			Init("tblCalculations");
		}

		public Calculations(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblCalculations");
		}

		/// <summary>
		/// IdCompany, IdDocType and IdDoc together identify the calculation; Read2 and DeleteAll
		/// convert all three to int.
		/// </summary>
		public object IdCompany { get { return G(); } set { S(value); } }
		public object IdDocType { get { return G(); } set { S(value); } }
		public object IdDoc { get { return G(); } set { S(value); } }
		public object IdAdress { get { return G(); } set { S(value); } }
		public object IdClerk { get { return G(); } set { S(value); } }
		public object DocDate { get { return G(); } set { S(value); } }
		public object DateOfOrder { get { return G(); } set { S(value); } }
		public object Subject { get { return G(); } set { S(value); } }
		public object DeliveryCity { get { return G(); } set { S(value); } }
		public object DeliveryCountry { get { return G(); } set { S(value); } }
		public object DeliveryZip { get { return G(); } set { S(value); } }
		public object CompletelyProcessed { get { return G(); } set { S(value); } }
		public object IndividualLineNumbers { get { return G(); } set { S(value); } }
		public object PriceFormula { get { return G(); } set { S(value); } }
		public object MerchandiseArticlesPc { get { return G(); } set { S(value); } }
		public object SumSurcharge { get { return G(); } set { S(value); } }
		public object StockUpdated { get { return G(); } set { S(value); } }
		public object TemplateType { get { return G(); } set { S(value); } }
		public object AdditionalExpense1Text { get { return G(); } set { S(value); } }
		public object AdditionalExpense2Text { get { return G(); } set { S(value); } }
		public object AdditionalExpense3Text { get { return G(); } set { S(value); } }
		public object AdditionalExpense4Pc { get { return G(); } set { S(value); } }
		public object AdditionalExpense4Text { get { return G(); } set { S(value); } }
		public object AdditionalMaterial { get { return G(); } set { S(value); } }
		public object AdditionalMaterialPc { get { return G(); } set { S(value); } }
		public object AdditionalRebat { get { return G(); } set { S(value); } }
		public object AdministrationPc { get { return G(); } set { S(value); } }
		public object CommissionPc { get { return G(); } set { S(value); } }
		/// <summary>
		/// Departments 1 to 4 each have a text, hours and a costing per hour. ExtraExpense 1 to 3
		/// repeat that pattern, while ExtraExpense4 has just an amount and a text.
		/// </summary>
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
		public object ManufacturingExpensePc { get { return G(); } set { S(value); } }
		public object OverheadExpensePc { get { return G(); } set { S(value); } }
		public object ProfitPc { get { return G(); } set { S(value); } }
		/// <summary>
		/// AdditionalExpense1 to 3 are plain amounts with their texts above. The fourth is stored
		/// only as a percentage (AdditionalExpense4Pc) and has no amount column.
		/// </summary>
		public object AdditionalExpense1 { get { return G(); } set { S(value); } }
		public object AdditionalExpense2 { get { return G(); } set { S(value); } }
		public object AdditionalExpense3 { get { return G(); } set { S(value); } }
		public object ManufacturingCosting { get { return G(); } set { S(value); } }
		public object LastUpdated { get { return G(); } set { S(value); } }
		public object LastUser { get { return G(); } set { S(value); } }

		/// <summary>
		/// Created on the first access to Details and then reused, so every caller works on the
		/// same detail object and its current row.
		/// </summary>
		private DocsMerchandise_Details mDetails;
		// The positions of a calculation stand in tblCalculations_Details under its key.
		public DocsMerchandise_Details Details
		{
			get
			{
				if (mDetails == null)
				{
					// Parent ties the details to this header. The connection and transaction are
					// this object's, so detail writes join any transaction the header runs in.
					mDetails = new DocsMerchandise_Details(_conDb, mTransaction) { Parent = this };
					// Init runs after construction and points the document-details class at the
					// calculations' own detail table, so one class serves both document positions
					// and calculation positions.
					mDetails.Init("tblCalculations_Details");
				}
				return mDetails;
			}
		}

		private Adress mAdress;
		public Adress Adress { get { return mAdress ?? (mAdress = new Adress(_conDb, mTransaction)); } }

		public bool Read2(object idCompany, object idDocType, object idDoc)
		{
			// The exception mode is fixed to ExIgnore rather than passed by the caller. Each key
			// part goes through DataHandler.CInt, so strings and boxed numbers both work.
			return ReadWhere(ExHandler.enuExHandling.ExIgnore, "IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType), DataHandler.CInt(idDoc));
		}

		public void DeleteAll(object idCompany, object idDocType, object idDoc)
		{
			// The statement touches tblCalculations alone; rows in tblCalculations_Details under
			// the same key stay.
			Exec("DELETE FROM tblCalculations WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType), DataHandler.CInt(idDoc));
		}
	}
}
