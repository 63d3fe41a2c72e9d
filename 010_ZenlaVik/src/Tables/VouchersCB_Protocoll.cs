/*
 * Appends and reads rows of the cash register protocol for one company and cash box.
 * InsertNewRecord starts a new row, fills it from the merchandise document and the caller's
 * values, stamps the time and writes it in a single call. The two read methods load the row with
 * the highest IdAuto for the company and cash box, which gives access to its CurrentCounter and
 * JWSResult through the properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The signed cash register protocol (RKSV): one row per receipt of a cash box.
	public partial class VouchersCB_Protocoll : TableBase
	{
		public VouchersCB_Protocoll(IDbConnection conDb) : this(conDb, null) { }
		public VouchersCB_Protocoll(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblVouchersCB_Protocoll"); }

		public object IdAuto { get => G(); set => S(value); }
		public object IdCompany { get => G(); set => S(value); }
		public object IdCashBox { get => G(); set => S(value); }
		public object IdDocType { get => G(); set => S(value); }
		public object IdDoc { get => G(); set => S(value); }
		public object IdEmployee { get => G(); set => S(value); }
		public object IdPayment { get => G(); set => S(value); }
		public object Remark { get => G(); set => S(value); }
		public object JWSResult { get => G(); set => S(value); }
		public object CurrentCounter { get => G(); set => S(value); }
		public object PaymentSum { get => G(); set => S(value); }
		public object DateOfBooking { get => G(); set => S(value); }

		public bool ReadLastRecord(object idCompany, object idCashBox, ExHandler.enuExHandling onEx)
		{
			// Rows are ordered newest first by IdAuto, and both IDs are converted to int before
			// the query.
			return this.ReadRow(onEx, "SELECT * FROM tblVouchersCB_Protocoll WHERE IdCompany=@p0 AND IdCashBox=@p1 ORDER BY IdAuto DESC", DataHandler.CInt(idCompany), DataHandler.CInt(idCashBox));
		}

		// The last row of the given cash box of the company.
		public bool ReadDestinctLastRecord(object idCompany, object idCashBox, ExHandler.enuExHandling onEx)
		{
			// Runs the same query as ReadLastRecord, so both load the same row.
			return this.ReadRow(onEx, "SELECT * FROM tblVouchersCB_Protocoll WHERE IdCompany=@p0 AND IdCashBox=@p1 ORDER BY IdAuto DESC", DataHandler.CInt(idCompany), DataHandler.CInt(idCashBox));
		}

		public bool InsertNewRecord(DocsMerchandise doc, object idCashBox, object idEmployee, int idPayment, string remark, string jws, double counter, double sum, ExHandler.enuExHandling onEx)
		{
			try
			{
				// Add has to come before the setters because they write into the row it starts.
				// Update then writes that row.
				Add();
				IdCompany = doc.IdCompany;
				IdDocType = doc.IdDocType;
				IdDoc = doc.IdDoc;
				IdCashBox = idCashBox;
				IdEmployee = idEmployee;
				IdPayment = idPayment;
				Remark = remark;
				JWSResult = jws;
				CurrentCounter = counter;
				PaymentSum = sum;
				// DateTime.Now is local time, not UTC.
				DateOfBooking = DateTime.Now;
				Update();
				return true;
			}
			catch (Exception ex)
			{
				// Any failure, including one from Update, goes to the handler with the caller's
				// onEx and is then reported as false.
				_clsExHandler.HandleException(ex, onEx);
				return false;
			}
		}
	}
}
