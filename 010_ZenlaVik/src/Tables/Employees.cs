/*
 * Maps the employee records in tblEmployees and adds lazily built permission and privacy helpers
 * that share this object's connection and transaction. It finds an employee by login shortcut, ID
 * or Outlook id, and checks the appointments table for overlaps with a time span. It also builds
 * name lists for list controls and report fields, with a name expression that depends on the
 * database type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Employees : TableBase
	{
		public Employees(IDbConnection conDb) : this(conDb, null) { }
		public Employees(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblEmployees"); }

		private Employees_Permissions mclsPermissions;
		private Privacy_Permissions mclsPrivacy;
		public Employees_Permissions Permissions { get { return mclsPermissions ?? (mclsPermissions = new Employees_Permissions(_conDb, mTransaction)); } }
		public Privacy_Permissions Privacy_Permission { get { return mclsPrivacy ?? (mclsPrivacy = new Privacy_Permissions(_conDb, mTransaction)); } }

		public object ID { get => G(); set => S(value); }
		public object Shortcut { get => G(); set => S(value); }
		public object Forename { get => G(); set => S(value); }
		public object Surname { get => G(); set => S(value); }
		public object City { get => G(); set => S(value); }
		public object Location { get => G(); set => S(value); }
		public object Email { get => G(); set => S(value); }
		public object PhoneBusiness { get => G(); set => S(value); }
		public object CellPhoneBusiness { get => G(); set => S(value); }
		public object CostingPerHour { get => G(); set => S(value); }
		public object Password { get => G(); set => S(value); }
		public object ArticleSearchString { get => G(); set => S(value); }
		public object AutoScaleMode { get => G(); set => S(value); }
		public object OpticalStyle { get => G(); set => S(value); }
		public object ShowToday { get => G(); set => S(value); }
		public object ShowPrivacyRequest { get => G(); set => S(value); }
		public object IdOutlook { get => G(); set => S(value); }

		public string PasswordDecrypted { get { return DataHandler.DecryptString(DataHandler.CString(Password)); } }
		public string ForenameSurname { get { return (DataHandler.CString(Forename) + " " + DataHandler.CString(Surname)).Trim(); } }
		public string SurnameForename { get { return (DataHandler.CString(Surname) + " " + DataHandler.CString(Forename)).Trim(); } }

		// Reads an employee by shortcut (login name) or, failing that, by ID.
		public bool Read2(string user, ExHandler.enuExHandling onEx)
		{
			// The same @p0 is compared with both Shortcut and ID, so a shortcut that equals
			// another employee's ID can match two rows.
			return this.ReadRow(onEx, "SELECT * FROM tblEmployees WHERE Shortcut=@p0 OR ID=@p0", user);
		}

		public bool ReadOutlookID(string idOutlook, ExHandler.enuExHandling onEx)
		{
			return this.ReadRow(onEx, "SELECT * FROM tblEmployees WHERE IdOutlook=@p0", idOutlook);
		}

		public bool IsEmployeeFree(DateTime at) { return IsEmployeeFree(at, at); }

		public bool IsEmployeeFree(DateTime from, DateTime to)
		{
			// The employee is free if no appointment in any of the three employee columns overlaps
			// the span, that is, Begins < to and Ends > from. For a single instant the upper bound
			// is moved one second later. With at 10:00, an appointment from 9:00 to 10:00 does not
			// count, but one from 10:00 to 11:00 does.
			return DataHandler.CInt(this.Scalar("SELECT COUNT(*) FROM tblAppointments WHERE (IdEmployee=@p0 OR IdEmployee1=@p0 OR IdEmployee2=@p0) AND Begins<@p1 AND Ends>@p2", DataHandler.CString(ID), to > from ? to : to.AddSeconds(1), from)) == 0;
		}

		public DataTable GarreVikTable()
		{
			// MySQL joins the names with CONCAT; other databases use + to join strings.
			return GetTable("SELECT ID, Shortcut, Surname, Forename, " + (mDatabaseType == DataHandler.SupportedDatabases.MySQL ? "CONCAT(Surname, ' ', Forename)" : "Surname + ' ' + Forename") + " AS Employee FROM tblEmployees ORDER BY Surname, Forename");
		}

		// Selection values for a report field: the value column and the employee's name.
		public DataTable GarreVikTable(string caption, string fieldname, string valueField = "ID")
		{
			// The table is renamed to fieldname so the report field can find its list. The value
			// column is valueField, ID by default, and it is aliased as Value.
			DataTable dt = GetTable("SELECT " + valueField + " AS Value, " + (mDatabaseType == DataHandler.SupportedDatabases.MySQL ? "CONCAT(Surname, ' ', Forename)" : "Surname + ' ' + Forename") + " AS Description FROM tblEmployees ORDER BY Surname, Forename");
			dt.TableName = fieldname;
			return dt;
		}

		public void FillListControl(Control ctl) { FillListControl(ctl, "Employee", ""); }
		public void FillListControl(Control ctl, string display) { FillListControl(ctl, display, ""); }

		// Lists the employees; "Employee" shows the names, any other value the named column. The
		// clerk combos name the administrator's entry, listed first without an employee (as the office's list).
		public void FillListControl(Control ctl, string display, string admin)
		{
			DataTable dt = GarreVikTable();
			// The display column is passed on as given, and the value is always ID. An empty admin
			// adds no leading entry; otherwise it is passed as the empty item.
			ScreenHandler.ListControlFill(ctl, dt, display == "Employee" ? "Employee" : display, "ID", false, string.IsNullOrEmpty(admin) ? null : admin);
		}
	}
}
