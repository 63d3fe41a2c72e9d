/*
 * Rooms and how they are used, measured against tblRooms_Booking by IdRoom: bookings are counted,
 * summed in hours and checked for overlap. The count and the hours take the room ID as an
 * argument. The free check uses the ID of the room currently loaded, so a room must be read first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public class Rooms : TableBase
	{
		public Rooms(IDbConnection conDb) : this(conDb, null) { }
		public Rooms(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblRooms"); }

		private Constants mclsConstants;
		public Constants Constants { get { return mclsConstants ?? (mclsConstants = new Constants(_conDb)); } }

		public object ID { get => G(); set => S(value); }
		public object DescriptionLine1 { get => G(); set => S(value); }
		public object DescriptionLine2 { get => G(); set => S(value); }
		public object IdRoomType { get => G(); set => S(value); }
		public object LastUpdated { get => G(); set => S(value); }
		public object LastUser { get => G(); set => S(value); }

		public int BookingsCount(string id)
		{
			return DataHandler.CInt(this.Scalar("SELECT COUNT(*) FROM tblRooms_Booking WHERE IdRoom=@p0", id));
		}

		public double TotalTimeFromMovement_h(string id)
		{
			double h = 0;
			foreach (DataRow r in GetTable("SELECT DateOfBookingStart, DateOfBookingEnd FROM tblRooms_Booking WHERE IdRoom=@p0", id).Rows)
			{
				// Rows with a missing date, or with an end not after the start, add nothing.
				// Example: a booking from 08:00 to 12:30 adds 4.5.
				if (r[0] is DateTime a && r[1] is DateTime b && b > a) h += (b - a).TotalHours;
			}
			return h;
		}

		/// <summary>
		/// Start and end are both now, so this asks whether any booking covers the current moment.
		/// </summary>
		public bool IsRoomFree() { return IsRoomFree(DateTime.Now, DateTime.Now); }

		public bool IsRoomFree(DateTime from, DateTime to)
		{
			// A booking clashes when it starts by the end of the range and ends at or after its
			// start, so one ending exactly at from still counts as a clash.
			return this.Free("tblRooms_Booking", "IdRoom=@p0 AND DateOfBookingStart<=@to AND DateOfBookingEnd>=@from", from, to, DataHandler.CString(ID));
		}
	}
}
