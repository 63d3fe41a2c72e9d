/*
 * Record class for room bookings: which room is booked by which address or employee, from
 * DateOfBookingStart to DateOfBookingEnd, the range that Rooms checks for overlaps and sums in
 * hours. The ReferTo fields name a document by company, document type and document ID, the same
 * three parts that DocsMerchandise.Exists2 checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Rooms_Booking : TableBase
	{
		public Rooms_Booking(IDbConnection conDb) : this(conDb, null) { }
		public Rooms_Booking(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblRooms_Booking"); }

		public object IdAuto { get => G(); set => S(value); }
		public object IdCompany { get => G(); set => S(value); }
		public object IdRoom { get => G(); set => S(value); }
		public object IdAdress { get => G(); set => S(value); }
		public object IdEmployee { get => G(); set => S(value); }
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
