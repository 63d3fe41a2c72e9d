/*
 * Row class for tblAppointments, employees' calendar entries that can point to an address, an
 * activity, an Outlook item or a document. Child objects for instruments, rooms and constants are
 * created on first use. Read2 and ReadOutlookID load one row by document link or by Outlook ID.
 * GetDataTable assembles a filtered list, sorted by Begins, from whichever conditions are given.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Appointments : TableBase
	{
		public Appointments(IDbConnection conDb) : base(conDb)
		{
			Init("tblAppointments");
		}

		public Appointments(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblAppointments");
		}

		public object ID { get { return G(); } set { S(value); } }
		public object IdAdressHistory { get { return G(); } set { S(value); } }
		public object IdAdress { get { return G(); } set { S(value); } }
		public object IdEmployee { get { return G(); } set { S(value); } }
		public object IdEmployee1 { get { return G(); } set { S(value); } }
		public object IdEmployee2 { get { return G(); } set { S(value); } }
		public object IdInstrument { get { return G(); } set { S(value); } }
		public object IdRoom { get { return G(); } set { S(value); } }
		public object AppointmentType { get { return G(); } set { S(value); } }
		public object Subject { get { return G(); } set { S(value); } }
		public object Location { get { return G(); } set { S(value); } }
		public object Body { get { return G(); } set { S(value); } }
		public object Remark { get { return G(); } set { S(value); } }
		public object Categories { get { return G(); } set { S(value); } }
		public object Begins { get { return G(); } set { S(value); } }
		public object Ends { get { return G(); } set { S(value); } }
		public object Remind { get { return G(); } set { S(value); } }
		public object ReminderSet { get { return G(); } set { S(value); } }
		public object ReminderMinutesBeforeStart { get { return G(); } set { S(value); } }
		public object IdOutlook { get { return G(); } set { S(value); } }
		public object IsPlanned { get { return G(); } set { S(value); } }
		public object IsProcessed { get { return G(); } set { S(value); } }
		public object IsApproved { get { return G(); } set { S(value); } }
		public object IsCompletelyProcessed { get { return G(); } set { S(value); } }
		public object HasAddedEmployees { get { return G(); } set { S(value); } }
		public object HasFileAttachment { get { return G(); } set { S(value); } }
		public object ReferToIdCompany { get { return G(); } set { S(value); } }
		public object ReferToIdDocType { get { return G(); } set { S(value); } }
		public object ReferToIdDoc { get { return G(); } set { S(value); } }
		public object Export { get { return G(); } set { S(value); } }
		public object LastUpdated { get { return G(); } set { S(value); } }
		public object LastUser { get { return G(); } set { S(value); } }

		private Instruments mInstruments;
		public Instruments Instruments { get { return mInstruments ?? (mInstruments = new Instruments(_conDb, mTransaction)); } }

		private Rooms mRooms;
		public Rooms Rooms { get { return mRooms ?? (mRooms = new Rooms(_conDb, mTransaction)); } }

		private Constants mConstants;
		public Constants Constants { get { return mConstants ?? (mConstants = new Constants(_conDb, mTransaction)); } }

		public bool Read2(object idCompany, object idDocType, object idDoc, ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "ReferToIdCompany=@p0 AND ReferToIdDocType=@p1 AND ReferToIdDoc=@p2", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType), DataHandler.CInt(idDoc));
		}

		public bool ReadOutlookID(string idOutlook, ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "IdOutlook=@p0", idOutlook);
		}

		/// <summary>Appointments of the employees (one or an IN list); notPast/export/approved/notCompleted "1" filter as in the office lists.</summary>
		public DataTable GetDataTable(string idEmployees, string notPast, string export, bool showAll, string approved, string notCompleted)
		{
			// Forwards every argument unchanged and adds an empty text as the last one.
			return GetDataTable(idEmployees, notPast, export, showAll, approved, notCompleted, "");
		}

		public DataTable GetDataTable(string idEmployees, string idAdress, string processed, string approved, bool showAll, string from, string to, string where)
		{
			// EmployeeList prepares idEmployees, and the result goes to FIND_IN_SET, which expects
			// a comma-separated list without spaces, such as "3,7,12".
			idEmployees = EmployeeList(idEmployees);
			string sql = "SELECT * FROM tblAppointments WHERE 1=1";
			// showAll, or an empty employee list, drops the employee filter, so appointments of
			// every employee are returned.
			if (!showAll && !string.IsNullOrEmpty(idEmployees)) sql += " AND FIND_IN_SET(IdEmployee, @p0)";
			if (!string.IsNullOrEmpty(idAdress)) sql += " AND IdAdress=@p1";
			// processed and approved filter only when they are exactly "1"; any other value, or
			// null, applies no filter.
			if (processed == "1") sql += " AND IsProcessed<>0";
			if (approved == "1") sql += " AND IsApproved<>0";
			// from and to bound Begins inclusively and are sent as text, so they must be in a form
			// the database compares with a datetime, such as yyyy-MM-dd HH:mm:ss. A to value with
			// only a date excludes appointments later on that day.
			if (!string.IsNullOrEmpty(from)) sql += " AND Begins>=@p2";
			if (!string.IsNullOrEmpty(to)) sql += " AND Begins<=@p3";
			// where is appended as it stands, without brackets, so a condition containing OR
			// should bring its own brackets.
			if (!string.IsNullOrEmpty(where)) sql += " AND " + where;
			// All four parameters are always passed, with blanks as empty text, and those the SQL
			// does not mention simply go unused.
			return GetTable(sql + " ORDER BY Begins", idEmployees ?? "", idAdress ?? "", from ?? "", to ?? "");
		}
	}
}
