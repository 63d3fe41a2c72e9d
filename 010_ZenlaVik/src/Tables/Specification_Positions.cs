/*
 * Specification positions and their detail lines. Specification_Positions reads a position by its
 * four-part key, by PosNr within one book or in any book, or by book and PosNr joined with a
 * space, and it lists the positions of one sub group. Its Details helper is built once with the
 * same connection and transaction and a back reference. Specification_PositionsDetails takes book,
 * group, sub group and position number from that owner for every read, insert, query and delete,
 * and computes wage and material sums in SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Specification_Positions : TableBase
	{
		public Specification_Positions(IDbConnection conDb) : this(conDb, null) { }
		public Specification_Positions(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblSpecification_Positions"); }

		private Specification_PositionsDetails mclsDetails;
		/// <summary>
		/// Created lazily and cached; it reads the owner's key fields at each call, so it follows
		/// whichever position is loaded.
		/// </summary>
		public Specification_PositionsDetails Details { get { return mclsDetails ?? (mclsDetails = new Specification_PositionsDetails(_conDb, mTransaction, this)); } }

		public object IdBook { get => G(); set => S(value); }
		public object GroupNumber { get => G(); set => S(value); }
		public object SubGroupNumber { get => G(); set => S(value); }
		public object PositionNumber { get => G(); set => S(value); }
		public object PosNr { get => G(); set => S(value); }
		public object DescriptionLine1 { get => G(); set => S(value); }
		public object DescriptionLine2 { get => G(); set => S(value); }
		public object Description { get => G(); set => S(value); }
		public object Comment { get => G(); set => S(value); }
		public object Measure { get => G(); set => S(value); }
		public object Quantity { get => G(); set => S(value); }
		public object Minutes { get => G(); set => S(value); }
		public object MaterialPrice { get => G(); set => S(value); }
		public object MaterialPricePurchase { get => G(); set => S(value); }
		public object SalaryPrice { get => G(); set => S(value); }
		public object SalaryPricePurchase { get => G(); set => S(value); }
		public object PiecePricePurchase { get => G(); set => S(value); }
		public object PiecePriceSales { get => G(); set => S(value); }
		public object CalculatedSurcharge { get => G(); set => S(value); }

		public bool Read(string idBook, string group, string subGroup, string position, ExHandler.enuExHandling onEx)
		{
			return this.ReadRow(onEx, "SELECT * FROM tblSpecification_Positions WHERE IdBook=@p0 AND GroupNumber=@p1 AND SubGroupNumber=@p2 AND PositionNumber=@p3", idBook, group, subGroup, position);
		}

		// By position number "group sub position" within a book.
		public bool Read2(string idBook, string posNr, ExHandler.enuExHandling onEx = ExHandler.enuExHandling.NoHandling)
		{
			// PosNr is matched as one whole text, within the given book only.
			return this.ReadRow(onEx, "SELECT * FROM tblSpecification_Positions WHERE IdBook=@p0 AND PosNr=@p1", idBook, posNr);
		}

		public bool Read2(string posNr)
		{
			// Searches all books; when several books hold the same PosNr, the query does not fix
			// which row is read.
			return this.ReadRow(ExHandler.enuExHandling.NoHandling, "SELECT * FROM tblSpecification_Positions WHERE PosNr=@p0", posNr);
		}

		public bool Read3(string posNr, ExHandler.enuExHandling onEx)
		{
			// In MySQL + adds numbers, so CONCAT joins the text there. The same @p0 is compared
			// with both forms. Example: "B1 01.02.003" finds book B1 with PosNr "01.02.003", and
			// "01.02.003" alone finds that PosNr in any book.
			return this.ReadRow(onEx, "SELECT * FROM tblSpecification_Positions WHERE " + (mDatabaseType == DataHandler.SupportedDatabases.MySQL ? "CONCAT(IdBook, ' ', PosNr)" : "IdBook + ' ' + PosNr") + "=@p0 OR PosNr=@p0", posNr);
		}

		public DataTable Query(string idBook, string group, string subGroup)
		{
			// The positions of one sub group, ordered by PositionNumber.
			return GetTable("SELECT * FROM tblSpecification_Positions WHERE IdBook=@p0 AND GroupNumber=@p1 AND SubGroupNumber=@p2 ORDER BY PositionNumber", idBook, group, subGroup);
		}
	}

	// The wage and material parts of a specification position (tblSpecification_PositionsDetails,
	// keyed like Welcome creates it: book, group, sub group, position number and line).
	public partial class Specification_PositionsDetails : TableBase
	{
		/// <summary>
		/// The owning position; it is null when the connection-only constructor is used.
		/// </summary>
		private readonly Specification_Positions mclsPosition;

		/// <summary>
		/// Without an owner every key part comes from null; use the three-argument constructor to
		/// work on the lines of a position.
		/// </summary>
		public Specification_PositionsDetails(IDbConnection conDb) : this(conDb, null, null) { }
		public Specification_PositionsDetails(IDbConnection conDb, IDbTransaction transaction, Specification_Positions position) : base(conDb, transaction)
		{
			Init("tblSpecification_PositionsDetails");
			mclsPosition = position;
		}

		public object Line { get => G(); set => S(value); }

		// The key of the position the lines belong to.
		private object[] PositionKey(params object[] more)
		{
			// The ?. keeps a missing owner from throwing. Extra values follow the four key parts,
			// so the line number passed by Read lands at @p4.
			var key = new System.Collections.Generic.List<object> { mclsPosition?.IdBook, mclsPosition?.GroupNumber, mclsPosition?.SubGroupNumber, mclsPosition?.PositionNumber };
			key.AddRange(more);
			// Every part, the line included, is sent as text through CString.
			return key.ConvertAll(DataHandler.CString).ToArray();
		}

		private const string cWherePosition = " WHERE IdBook=@p0 AND GroupNumber=@p1 AND SubGroupNumber=@p2 AND PositionNumber=@p3";

		public override void Add()
		{
			base.Add();
			// The key is copied after base.Add, so the new line belongs to the owning position.
			object[] key = PositionKey();
			IdBook = key[0];
			GroupNumber = key[1];
			SubGroupNumber = key[2];
			PositionNumber = key[3];
			// A new line counts per piece, as a new article does (the sums divide by its price unit).
			FieldValSet("PriceUnit", 1);
		}

		public override bool Read(string sLine, ExHandler.enuExHandling iOnEx)
		{
			// sLine goes through CInt first. Example: "3" becomes 3 and is sent as "3" at @p4.
			return this.ReadRow(iOnEx, "SELECT * FROM tblSpecification_PositionsDetails" + cWherePosition + " AND Line=@p4", PositionKey(DataHandler.CInt(sLine)));
		}

		public DataTable Query(ExHandler.enuExHandling onEx)
		{
			// Wage is price plus its surcharge percent, times minutes counted as hours. Example:
			// SalaryPrice 60, SurchargeSalary 10 and Minutes 30 give 66 × 0.5 = 33, or 30 without
			// the surcharge. Material: Quantity 2, MaterialPrice 10, SurchargeMaterial 20 and
			// PriceUnit 1 give 2 × 12 / 1 = 24, or 20 without the surcharge. PriceUnit is a
			// divisor, so it must not be 0.
			try
			{
				// Wage per minutes and material per price unit, with and without their surcharges.
				return GetTable("SELECT *, (SalaryPrice + (SalaryPrice * (SurchargeSalary / 100))) * (Minutes / 60) AS SalaryCalculated, (SalaryPrice * Minutes / 60) AS SalaryCalculatedExcl,"
					+ " Quantity * (MaterialPrice + (MaterialPrice * (SurchargeMaterial / 100))) / PriceUnit AS MaterialCalculated, Quantity * MaterialPrice / PriceUnit AS MaterialCalculatedExcl"
					+ " FROM tblSpecification_PositionsDetails" + cWherePosition + " ORDER BY Line", PositionKey());
			}
			catch (Exception ex)
			{
				// On failure the handler acts as onEx says and an empty table is returned.
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable();
			}
		}
	}
}
