/*
 * Wraps the cash book closings in tblVouchersCashBook for each company. The two IdAuto queries
 * step through the closings by number, and FillIntoGrid hands them to a control newest first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The cash book closings of a company.
	public class VouchersCashBook : TableBase
	{
		public VouchersCashBook(IDbConnection conDb) : this(conDb, null) { }
		public VouchersCashBook(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblVouchersCashBook"); }

		public object IdAuto { get => G(); set => S(value); }
		public object IdCompany { get => G(); set => S(value); }
		public object DateOfCashBook { get => G(); set => S(value); }
		public object ValueSystem { get => G(); set => S(value); }
		public object ValueManual { get => G(); set => S(value); }
		public object Remark { get => G(); set => S(value); }

		/// <summary>
		/// new hides the base MaxIdAuto only for callers whose variable is typed as
		/// VouchersCashBook, and it adds a company filter.
		/// </summary>
		public new int MaxIdAuto(object idCompany)
		{
			return DataHandler.CInt(this.Scalar("SELECT MAX(IdAuto) FROM tblVouchersCashBook WHERE IdCompany=@p0", DataHandler.CInt(idCompany)));
		}

		public int PreviousIdAuto(int idCompany, int idAuto)
		{
			// With closings 3, 7 and 12, PreviousIdAuto for 12 returns 7. For 3 there is no
			// earlier row.
			return DataHandler.CInt(this.Scalar("SELECT MAX(IdAuto) FROM tblVouchersCashBook WHERE IdCompany=@p0 AND IdAuto<@p1", idCompany, idAuto));
		}

		public void FillIntoGrid(Control grid, string idCompany)
		{
			DataTable dt = GetTable("SELECT IdAuto, DateOfCashBook, ValueSystem, ValueManual, Remark FROM tblVouchersCashBook WHERE IdCompany=@p0 ORDER BY IdAuto DESC", DataHandler.CInt(idCompany));
			// Reflection lets any control with a DataSource property take the table. A control
			// without that property gets nothing and raises no error.
			grid.GetType().GetProperty("DataSource")?.SetValue(grid, dt);
		}
	}
}
