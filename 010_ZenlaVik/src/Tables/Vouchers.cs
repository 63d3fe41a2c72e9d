/*
 * Reads and totals rows of tblVouchers, mostly through single-value Scalar queries: the next cash
 * book number, a doc type's text, and sums per document, per address or per payment period.
 * GetPaymentEthicsTable and GetPaymentEthics work as a pair: the first loads an address's vouchers
 * ordered by voucher date, and the second folds that table into a summary. Accounts is built on
 * first access from the connection alone. The voucher row behind the properties is the only state
 * that IsActiveDebt and the row-level calls share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Vouchers (receipts and payments) with the cash book entries: tblVouchers, key IdAuto.
	public partial class Vouchers : TableBase
	{
		public Vouchers(IDbConnection conDb) : this(conDb, null) { }
		public Vouchers(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblVouchers"); }

		private Accounts mclsAccounts;
		/// <summary>
		/// This Accounts instance gets the connection but not mTransaction, so its reads do not
		/// join a transaction passed to this object.
		/// </summary>
		public Accounts Accounts { get { return mclsAccounts ?? (mclsAccounts = new Accounts(_conDb)); } }

		public object IdAuto { get => G(); set => S(value); }
		public object IdCompany { get => G(); set => S(value); }
		public object IdDocType { get => G(); set => S(value); }
		public object IdDoc { get => G(); set => S(value); }
		public object IdAdress { get => G(); set => S(value); }
		public object IdCashBook { get => G(); set => S(value); }
		public object DateOfVoucher { get => G(); set => S(value); }
		public object DateOfPayment { get => G(); set => S(value); }
		public object GrossAmount { get => G(); set => S(value); }
		public object NetAmount { get => G(); set => S(value); }
		public object VAT1 { get => G(); set => S(value); }
		public object VAT2 { get => G(); set => S(value); }
		public object IdAccountVAT1 { get => G(); set => S(value); }
		public object IdAccountVAT2 { get => G(); set => S(value); }
		public object AmountOfPayment { get => G(); set => S(value); }
		public object DeductionDiscount { get => G(); set => S(value); }
		public object DeductionGeneral { get => G(); set => S(value); }
		public object DeductionRetention { get => G(); set => S(value); }
		public object LedgerSheet { get => G(); set => S(value); }
		public object PaymentRemark { get => G(); set => S(value); }
		public object PaymentDays { get => G(); set => S(value); }
		public object PaymentDiscount { get => G(); set => S(value); }
		public object PaymentDiscountDays { get => G(); set => S(value); }
		public object TypeOfBooking { get => G(); set => S(value); }
		public object Remark { get => G(); set => S(value); }
		public object ExportedToAccounting { get => G(); set => S(value); }

		// An open voucher is one not paid in full.
		public bool IsActiveDebt
		{
			// Everything paid or deducted is subtracted from the gross. For example, gross 100,
			// paid 90, discount 3 and retention 7 leave 0, so the voucher is settled. The 0.005
			// margin treats a remaining 0.004 as paid.
			get { return DataHandler.CDouble(GrossAmount) - DataHandler.CDouble(AmountOfPayment) - DataHandler.CDouble(DeductionDiscount) - DataHandler.CDouble(DeductionGeneral) - DataHandler.CDouble(DeductionRetention) > 0.005; }
		}

		public int NextIdCashBook(string idCompany)
		{
			// The next number is the company's highest IdCashBook plus one, so a highest value of
			// 41 gives 42. The company id is converted to int before it is passed as the
			// parameter.
			return DataHandler.CInt(this.Scalar("SELECT MAX(IdCashBook) FROM tblVouchers WHERE IdCompany=@p0", DataHandler.CInt(idCompany))) + 1;
		}

		public string VoucherText(int idDocType)
		{
			// The doc type's text is converted to a string, so the caller always gets a string
			// back rather than a database value.
			return DataHandler.CString(this.Scalar("SELECT DocText FROM tblDocs_Types WHERE ID=@p0", idDocType));
		}

		public DataTable GetVouchersComboTable()
		{
			// ID is aliased as IdDocType so that the table's column name lines up with a voucher's
			// IdDocType field.
			return GetTable("SELECT ID AS IdDocType, DocText FROM tblDocs_Types ORDER BY ID");
		}

		public void FillComboVoucherTypes(Control ctl)
		{
			// Takes doc type IDs 30 through 39 inclusive, ordered by ID. Each entry shows DocText
			// and carries the ID as its value.
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, DocText FROM tblDocs_Types WHERE ID>=30 AND ID<40 ORDER BY ID"), "DocText", "ID");
		}

		public void FillComboCashBookTypes(Control ctl)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, DocText FROM tblDocs_Types WHERE ID IN (45,59) ORDER BY ID"), "DocText", "ID");
		}

		// Net (else gross) sum of a document's vouchers, as the Fibu export's check compares it with the doc's net.
		public double GetSumFromDoc(int idCompany, int idDocType, string idDoc, bool net)
		{
			// The summed column is picked from two fixed names, so no caller text reaches the SQL
			// string. Company, type and document number go in as parameters.
			return DataHandler.CDouble(this.Scalar("SELECT SUM(" + (net ? "NetAmount" : "GrossAmount") + ") FROM tblVouchers WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", idCompany, idDocType, idDoc));
		}

		// The rest of an address's open debts that the payment does not yet cover.
		public double GetNextFreePaymentAmount(string idAdress, double amount)
		{
			// The open amount subtracts payments only, not deductions. Two vouchers of 200 paid
			// 150 and 100 paid 100 leave 50 open, so an amount of 80 returns 50 and an amount of
			// 30 returns 30. A negative open sum is clamped to 0, so an overpaid address returns
			// 0.
			double open = DataHandler.CDouble(this.Scalar("SELECT SUM(GrossAmount-AmountOfPayment) FROM tblVouchers WHERE IdAdress=@p0", idAdress));
			return Math.Min(amount, Math.Max(open, 0));
		}

		public double SalesFromPayments(DateTime from, DateTime to, bool inclVat)
		{
			// Both date bounds are inclusive and there is no company filter, so every company's
			// payments in the span are summed.
			return DataHandler.CDouble(this.Scalar("SELECT SUM(" + (inclVat ? "AmountOfPayment" : "NetAmount") + ") FROM tblVouchers WHERE DateOfPayment>=@p0 AND DateOfPayment<=@p1", from, to));
		}

		// Cash out (true: doc types 35, 59) or cash in (false: 30, 45) of a company's payments on a
		// cash account in a span, split as the cash book lists and prints them; only bar bookings
		// (TypeOfBooking 0) when asked.
		public double SalesFromPaymentsInclVat(string idCompany, object from, DateTime to, bool outgoing, bool inclVat, object onlyCash)
		{
			string s = "SELECT SUM(" + (inclVat ? "AmountOfPayment" : "NetAmount") + ") FROM tblVouchers WHERE IdCompany=@p0 AND DateOfPayment>=@p1 AND DateOfPayment<=@p2 AND IdDocType IN " + (outgoing ? "(35,59)" : "(30,45)");
			// Both cash-account parameters receive true. A voucher qualifies when either of its
			// two account IDs belongs to a cash account.
			s += " AND (IdAccountVAT1 IN (SELECT ID FROM tblAccounts WHERE IsCashAccount=@p3) OR IdAccountVAT2 IN (SELECT ID FROM tblAccounts WHERE IsCashAccount=@p4))";
			if (DataHandler.CBoolean(onlyCash)) s += " AND TypeOfBooking=0";
			// Math.Abs returns the size of the sum without its sign, so -120.5 comes back as
			// 120.5. The value of from goes through CDate, while to is used as given.
			return Math.Abs(DataHandler.CDouble(this.Scalar(s, DataHandler.CInt(idCompany), DataHandler.CDate(from), to, true, true)));
		}

		public DataTable GetPaymentEthicsTable(string idAdress)
		{
			return GetTable("SELECT * FROM tblVouchers WHERE IdAdress=@p0 ORDER BY DateOfVoucher", idAdress);
		}

		// Summary of an address's paying: records, dunnings, days late, unpaid difference.
		public ParamString GetPaymentEthics(DataTable dt)
		{
			// A null table gives a summary with all four values at zero.
			int n = 0, late = 0, days = 0;
			double diff = 0;
			if (dt != null)
			{
				foreach (DataRow r in dt.Rows)
				{
					n++;
					// Gross minus paid is added for every row, so an overpaid voucher lowers the
					// total difference.
					diff += DataHandler.CDouble(r["GrossAmount"]) - DataHandler.CDouble(r["AmountOfPayment"]);
					// The table passed in must contain NoOfOverdueNotices, PaymentDays and the
					// date and amount columns, because DataRow indexing throws for a column name
					// that does not exist.
					late += DataHandler.CInt(r["NoOfOverdueNotices"]);
					// A row whose voucher or payment date is not a DateTime, such as DBNull for an
					// unpaid voucher, still counts and still adds to the difference, but it adds
					// no late days.
					if (r["DateOfVoucher"] is DateTime v && r["DateOfPayment"] is DateTime p)
					{
						// Lateness is counted from the due date, which is the voucher date plus
						// PaymentDays. A voucher on the 1st with 30 days, paid 40 days later, is
						// 10 days late. The int cast truncates, so 10.9 becomes 10, and early
						// payment gives a negative value that is skipped.
						int d = (int)(p - v.AddDays(DataHandler.CInt(r["PaymentDays"]))).TotalDays;
						if (d > 0) days += d;
					}
				}
			}
			ParamString ps = new ParamString("");
			ps.SetValue("RecordCount", n);
			ps.SetValue("NoOfOverdueNotices", late);
			ps.SetValue("OverdueDays", days);
			ps.SetValue("PaymentDifference", diff);
			return ps;
		}
	}
}
