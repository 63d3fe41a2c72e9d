using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Members of the appointment table the appointment and office screens use.
	public partial class Appointments
	{
		private Appointments_Contacts mContacts;

		// A new appointment gets a GUID as its key (as a copy does in the office screen); the screen saves its contacts under it.
		public override void Add()
		{
			base.Add();
			ID = Guid.NewGuid().ToString();
		}

		// The contacts of the appointment; they share the appointment's transaction.
		public Appointments_Contacts Contacts
		{
			get
			{
				if (mContacts == null) mContacts = new Appointments_Contacts(_conDb, mTransaction);
				mContacts.Transaction = Transaction;
				return mContacts;
			}
		}

		// Links the activity entry (tblAdress_History.ID) with the appointment in the fields and the table.
		public void SetActivityEntry(string idAdressHistory)
		{
			if (IsNothing) return;
			object id = string.IsNullOrEmpty(idAdressHistory) ? (object)DBNull.Value : DataHandler.CInt(idAdressHistory);
			Exec("UPDATE tblAppointments SET IdAdressHistory=@p0 WHERE ID=@p1", id, DataHandler.CString(ID));
			IdAdressHistory = id;
		}

		// Filters of the office lists: "1" = not past, only for export, only approved, not completed;
		// idType = an appointment type (empty for all).
		public DataTable GetDataTable(string idEmployees, string notPast, string export, bool showAll, string approved, string notCompleted, string idType)
		{
			idEmployees = EmployeeList(idEmployees);
			string sWhere = Where(idEmployees, notPast, export, showAll, approved, notCompleted, idType);
			return GetTable(cSelect + sWhere + " ORDER BY Begins", idEmployees ?? "", DateTime.Today, DataHandler.CInt(idType));
		}

		// The same list as SQL text for the print form (values written in as literals).
		public string GetDataTableSelect(string idEmployees, string notPast, string export, bool showAll, string approved, string notCompleted, string idType)
		{
			idEmployees = EmployeeList(idEmployees);
			return cSelect + Where(idEmployees, notPast, export, showAll, approved, notCompleted, idType)
				.Replace("@p0", "'" + (idEmployees ?? "").Replace("'", "''") + "'")
				.Replace("@p1", "'" + DateTime.Today.ToString("yyyy-MM-dd") + "'")
				.Replace("@p2", DataHandler.CInt(idType).ToString()) + " ORDER BY Begins";
		}

		// The scheduler groups by employee or by type and names its resources by these two columns.
		private const string cSelect = "SELECT A.*, (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='APPCLASS' AND tblConstants.Nr=A.AppointmentType) AS AppointmentTypeText, "
			+ "(SELECT CONCAT(E.Surname,' ',E.Forename) FROM tblEmployees AS E WHERE E.ID=A.IdEmployee) AS Employee FROM tblAppointments AS A WHERE ";

		// The screens pass one employee or SqlInString's " IN ('A','B')"; FIND_IN_SET takes it as "A,B".
		private static string EmployeeList(string idEmployees)
		{
			return (idEmployees ?? "").Replace(" IN (", "").Replace(")", "").Replace("'", "");
		}

		private static string Where(string idEmployees, string notPast, string export, bool showAll, string approved, string notCompleted, string idType)
		{
			string s = "1=1";
			if (!showAll && !string.IsNullOrEmpty(idEmployees)) s += " AND (FIND_IN_SET(IdEmployee, @p0) OR FIND_IN_SET(IdEmployee1, @p0) OR FIND_IN_SET(IdEmployee2, @p0))";
			if (notPast == "1") s += " AND Ends>=@p1";
			if (export == "1") s += " AND Export<>0";
			if (approved == "1") s += " AND IsApproved<>0";
			if (notCompleted == "1") s += " AND IsProcessed=0";
			if (!string.IsNullOrEmpty(idType)) s += " AND AppointmentType=@p2";
			return s;
		}

		// The field values by name, read and written like the properties.
		public FieldValueIndexer DcValues
		{
			get { return new FieldValueIndexer(this); }
		}
	}

	public class FieldValueIndexer
	{
		private readonly TableHandler mTable;

		public FieldValueIndexer(TableHandler table)
		{
			mTable = table;
		}

		public object this[string field]
		{
			get { return mTable.FieldValGet(field); }
			set { mTable.FieldValSet(field, value); }
		}
	}

	// The further contacts of an appointment (addresses' contacts or employees).
	public partial class Appointments_Contacts : TableBase
	{
		public Appointments_Contacts(IDbConnection conDb) : base(conDb)
		{
			Init("tblAppointments_Contacts");
		}

		public Appointments_Contacts(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblAppointments_Contacts");
		}

		public object IdAuto { get { return G(); } set { S(value); } }
		public object IdAppointment { get { return G(); } set { S(value); } }
		public object IdAdress { get { return G(); } set { S(value); } }
		public object IdContact { get { return G(); } set { S(value); } }
		public object IdEmployee { get { return G(); } set { S(value); } }
		public object Forename { get { return G(); } set { S(value); } }
		public object Surname { get { return G(); } set { S(value); } }

		public DataTable Query(string idAppointment)
		{
			return GetTable("SELECT * FROM tblAppointments_Contacts WHERE IdAppointment=@p0", idAppointment);
		}

		public void DeleteAll(string idAppointment)
		{
			Exec("DELETE FROM tblAppointments_Contacts WHERE IdAppointment=@p0", idAppointment);
		}
	}
}
