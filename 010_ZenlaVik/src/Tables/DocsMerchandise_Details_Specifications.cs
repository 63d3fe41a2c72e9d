/*
 * Manages the specification lines in tblDocs_Details_Specifications, grouped by a
 * SpecificationGuid. It reads them with computed wage and material amounts, finds the next line
 * number, and deletes them by guid with an optional extra condition. New rows start with PriceUnit
 * set to 1.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class DocsMerchandise_Details_Specifications : TableBase
	{
		public DocsMerchandise_Details_Specifications(IDbConnection conDb) : base(conDb)
		{
			Init("tblDocs_Details_Specifications");
		}

		public DocsMerchandise_Details_Specifications(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblDocs_Details_Specifications");
		}

		// A new line counts per piece, as a new article does (the sums divide by its price unit).
		public override void Add()
		{
			// PriceUnit is set after base.Add, so it is not cleared by the base's row setup, and
			// the division by PriceUnit in Query has a non-zero divisor for new lines.
			base.Add();
			FieldValSet("PriceUnit", 1);
		}

		public object IdAuto { get { return G(); } set { S(value); } }
		public object SpecificationGuid { get { return G(); } set { S(value); } }
		public object Line { get { return G(); } set { S(value); } }
		public object IdSpecificationBook { get { return G(); } set { S(value); } }
		public object PosNr { get { return G(); } set { S(value); } }
		public object Description { get { return G(); } set { S(value); } }
		public object Quantity { get { return G(); } set { S(value); } }

		// The lines with their wage and material computed as the specification positions' details compute them (the position screen sums them).
		public DataTable Query(string guid, string where, ExHandler.enuExHandling onEx)
		{
			// Example: SalaryPrice 60, SurchargeSalary 10 and Minutes 30 give SalaryCalculated 66
			// × 0.5 = 33 and SalaryCalculatedExcl 30. Quantity 4, MaterialPrice 25,
			// SurchargeMaterial 20 and PriceUnit 1 give MaterialCalculated 120 and
			// MaterialCalculatedExcl 100. The extra condition is appended after AND as it is
			// given.
			return GetTable("SELECT *, (SalaryPrice + (SalaryPrice * (SurchargeSalary / 100))) * (Minutes / 60) AS SalaryCalculated, (SalaryPrice * Minutes / 60) AS SalaryCalculatedExcl,"
				+ " Quantity * (MaterialPrice + (MaterialPrice * (SurchargeMaterial / 100))) / PriceUnit AS MaterialCalculated, Quantity * MaterialPrice / PriceUnit AS MaterialCalculatedExcl"
				+ " FROM tblDocs_Details_Specifications WHERE SpecificationGuid=@p0" + (string.IsNullOrEmpty(where) ? "" : " AND " + where) + " ORDER BY Line", guid);
		}

		public int NextLine(string guid)
		{
			// Returns MAX(Line) plus one, so new lines number on after the highest existing one
			// within the guid.
			return DataHandler.CInt(Scalar("SELECT MAX(Line) FROM tblDocs_Details_Specifications WHERE SpecificationGuid=@p0", guid)) + 1;
		}

		public void DeleteX(string guid, string where)
		{
			// An empty condition deletes every line of the guid.
			Exec("DELETE FROM tblDocs_Details_Specifications WHERE SpecificationGuid=@p0" + (string.IsNullOrEmpty(where) ? "" : " AND " + where), guid);
		}
	}
}
