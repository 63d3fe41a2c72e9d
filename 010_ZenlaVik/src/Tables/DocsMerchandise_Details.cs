/*
 * Gives typed access to the position rows of a merchandise document in tblDocs_Details:
 * quantities, prices, surcharges, assembly and specification links, and source document keys. The
 * three-key Query, DeleteAll and Count2 here always name tblDocs_Details in their SQL. The
 * parent-scoped overloads in the ParentPositions part use Tablename instead, so they follow a
 * re-Init to another table such as the assemblies table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class DocsMerchandise_Details : TableBase
	{
		/// <summary>
		/// Both constructors bind tblDocs_Details, and a caller can re-Init the object to another
		/// table with the same columns.
		/// </summary>
		public DocsMerchandise_Details(IDbConnection conDb) : base(conDb)
		{
			Init("tblDocs_Details");
		}

		public DocsMerchandise_Details(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblDocs_Details");
		}

		public object IdAuto { get { return G(); } set { S(value); } }
		public object DeviantDeliveryDate { get { return G(); } set { S(value); } }
		public object IdWageType { get { return G(); } set { S(value); } }
		public object IdCompany { get { return G(); } set { S(value); } }
		public object IdDocType { get { return G(); } set { S(value); } }
		public object IdDoc { get { return G(); } set { S(value); } }
		public object Line { get { return G(); } set { S(value); } }
		public object PosNr { get { return G(); } set { S(value); } }
		public object PosType { get { return G(); } set { S(value); } }
		public object Indent { get { return G(); } set { S(value); } }
		public object IdArticle { get { return G(); } set { S(value); } }
		public object IdEmployee { get { return G(); } set { S(value); } }
		public object IdVAT { get { return G(); } set { S(value); } }
		public object AssemblyVersion { get { return G(); } set { S(value); } }
		public object DescriptionLine1 { get { return G(); } set { S(value); } }
		public object DescriptionLine2 { get { return G(); } set { S(value); } }
		public object DescriptionDetails { get { return G(); } set { S(value); } }
		public object Quantity { get { return G(); } set { S(value); } }
		public object QuantityDelivered { get { return G(); } set { S(value); } }
		public object Measure { get { return G(); } set { S(value); } }
		public object Pieces { get { return G(); } set { S(value); } }
		public object Minutes { get { return G(); } set { S(value); } }
		public object PiecePrice { get { return G(); } set { S(value); } }
		public object PriceUnit { get { return G(); } set { S(value); } }
		public object PlusMinusPercent { get { return G(); } set { S(value); } }
		public object PlusMinusPercent2 { get { return G(); } set { S(value); } }
		public object AdditionalRebat { get { return G(); } set { S(value); } }
		public object AdditionalCosts { get { return G(); } set { S(value); } }
		public object Surcharge { get { return G(); } set { S(value); } }
		public object SurchargePercent { get { return G(); } set { S(value); } }
		public object CalcNetPlusSurcharge { get { return G(); } set { S(value); } }
		public object PurchasePriceMisc { get { return G(); } set { S(value); } }
		public object PurchaseRebatMisc { get { return G(); } set { S(value); } }
		public object SalesPriceMisc { get { return G(); } set { S(value); } }
		public object MaterialWeightKg { get { return G(); } set { S(value); } }
		public object SpecificationGuid { get { return G(); } set { S(value); } }
		public object SourceIdCompany { get { return G(); } set { S(value); } }
		public object SourceIdDocType { get { return G(); } set { S(value); } }
		public object SourceIdDoc { get { return G(); } set { S(value); } }

		private Articles mArticles;
		/// <summary>
		/// Built on first use on the same connection and transaction, and kept for later calls.
		/// </summary>
		public Articles Articles { get { return mArticles ?? (mArticles = new Articles(_conDb, mTransaction)); } }

		/// <summary>
		/// ORDER BY 1 sorts by the first column of SELECT *, that is, the table's first column.
		/// Positions come back in that column's order, not by Line.
		/// </summary>
		public DataTable Query(object idCompany, object idDocType, object idDoc)
		{
			return GetTable("SELECT * FROM tblDocs_Details WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 ORDER BY 1", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType), DataHandler.CInt(idDoc));
		}

		/// <summary>
		/// Removes every position of the document in one statement, whatever table this object was
		/// re-initialised to.
		/// </summary>
		public void DeleteAll(object idCompany, object idDocType, object idDoc)
		{
			Exec("DELETE FROM tblDocs_Details WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType), DataHandler.CInt(idDoc));
		}

		/// <summary>
		/// Returns COUNT(*) converted with CInt, so a document without positions gives 0.
		/// </summary>
		public int Count2(object idCompany, object idDocType, object idDoc)
		{
			return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblDocs_Details WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType), DataHandler.CInt(idDoc)));
		}
	}
}
