/*
 * Maps instruments, counts and sums their bookings in tblInstruments_Movements matched by
 * IdInstrument, and tests whether a time span is free.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public class Instruments : TableBase
	{
		public Instruments(IDbConnection conDb) : this(conDb, null) { }
		public Instruments(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblInstruments"); }

		private Constants mclsConstants;
		/// <summary>
		/// Built lazily on the connection alone, without this table's transaction.
		/// </summary>
		public Constants Constants { get { return mclsConstants ?? (mclsConstants = new Constants(_conDb)); } }

		public object ID { get => G(); set => S(value); }
		public object DescriptionLine1 { get => G(); set => S(value); }
		public object DescriptionLine2 { get => G(); set => S(value); }
		public object IdInstrumentType { get => G(); set => S(value); }
		public object DateOfBuying { get => G(); set => S(value); }
		public object GuaranteeUntil { get => G(); set => S(value); }
		public object LastUpdated { get => G(); set => S(value); }
		public object LastUser { get => G(); set => S(value); }

		public int BookingsCount(string id)
		{
			return DataHandler.CInt(this.Scalar("SELECT COUNT(*) FROM tblInstruments_Movements WHERE IdInstrument=@p0", id));
		}

		// Booked hours of the instrument over all its movements.
		public double TotalTimeFromMovement_h(string id)
		{
			double h = 0;
			foreach (DataRow r in GetTable("SELECT DateOfBookingStart, DateOfBookingEnd FROM tblInstruments_Movements WHERE IdInstrument=@p0", id).Rows)
			{
				// Rows with a missing date, or an end not after the start, add nothing; a booking
				// from 08:00 to 12:30 adds 4.5 hours.
				if (r[0] is DateTime a && r[1] is DateTime b && b > a) h += (b - a).TotalHours;
			}
			return h;
		}

		/// <summary>
		/// Both ends are the current time, so this checks for bookings that span the present
		/// moment.
		/// </summary>
		public bool IsInstrumentFree() { return IsInstrumentFree(DateTime.Now, DateTime.Now); }

		public bool IsInstrumentFree(DateTime from, DateTime to)
		{
			// Overlap test: a booking collides when it starts no later than to and ends no earlier
			// than from, matched on the current row's ID.
			return this.Free("tblInstruments_Movements", "IdInstrument=@p0 AND DateOfBookingStart<=@to AND DateOfBookingEnd>=@from", from, to, DataHandler.CString(ID)) ;
		}
	}
}
