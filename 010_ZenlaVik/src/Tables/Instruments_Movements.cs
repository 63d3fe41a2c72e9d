/*
 * Maps one booking of an instrument: the document, address or employee it belongs to and its start
 * and end. Instruments reads these rows to count booked hours and test availability.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Instruments_Movements : TableBase
	{
		public Instruments_Movements(IDbConnection conDb) : this(conDb, null) { }
		public Instruments_Movements(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblInstruments_Movements"); }

		public object IdAuto { get => G(); set => S(value); }
		/// <summary>
		/// IdCompany, IdDocType and IdDoc name the document the booking belongs to; the ReferTo
		/// columns name a further document.
		/// </summary>
		public object IdCompany { get => G(); set => S(value); }
		public object IdDoc { get => G(); set => S(value); }
		public object IdDocType { get => G(); set => S(value); }
		public object IdInstrument { get => G(); set => S(value); }
		public object IdAdress { get => G(); set => S(value); }
		public object IdEmployee { get => G(); set => S(value); }
		public object IsObject { get => G(); set => S(value); }
		/// <summary>
		/// Read by Instruments.TotalTimeFromMovement_h, which skips rows whose end is not after the
		/// start, and by the overlap test in IsInstrumentFree.
		/// </summary>
		public object DateOfBookingStart { get => G(); set => S(value); }
		public object DateOfBookingEnd { get => G(); set => S(value); }
		public object Remark { get => G(); set => S(value); }
		public object LastUpdated { get => G(); set => S(value); }
		public object LastUser { get => G(); set => S(value); }
		public object ReferToIdCompany { get => G(); set => S(value); }
		public object ReferToIdDoc { get => G(); set => S(value); }
		public object ReferToIdDocType { get => G(); set => S(value); }
	}
}
