using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Employees_WorkingTimes : TableBase
	{
		public Employees_WorkingTimes(IDbConnection conDb) : this(conDb, null) { }
		public Employees_WorkingTimes(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblEmployees_WorkingTimes"); }

		public object IdAuto { get => G(); set => S(value); }
		public object IdCompany { get => G(); set => S(value); }
		public object ReferToIdCompany { get => G(); set => S(value); }
		public object IdEmployee { get => G(); set => S(value); }
		public object IdAdress { get => G(); set => S(value); }
		public object Workday { get => G(); set => S(value); }
		public object BeginningTime { get => G(); set => S(value); }
		public object EndingTime { get => G(); set => S(value); }

		// The list of working times (alias T, which the working times screen's filter names) with the employee's shortcut and
		// names, the reference's document type and the wage and work types, which the screen's columns show.
		public string GetSqlSelect(bool withEmployee)
		{
			if (!withEmployee) return "SELECT * FROM tblEmployees_WorkingTimes";
			string name = mDatabaseType == DataHandler.SupportedDatabases.MySQL ? "CONCAT(E.Surname, ' ', E.Forename)" : "E.Surname + ' ' + E.Forename";
			return "SELECT T.*, E.Shortcut, E.Forename, E.Surname, " + name + " AS Employee, (SELECT DocText FROM tblDocs_Types WHERE ID=T.ReferToIdDocType) AS ReferToIdDocText,"
				+ " (SELECT Lettering FROM tblConstants WHERE Grouping='WAGETYPE' AND Nr=T.IdWageType) AS WageType, (SELECT Lettering FROM tblConstants WHERE Grouping='WORK' AND Nr=T.IdKindOfWork) AS KindOfWork"
				+ " FROM tblEmployees_WorkingTimes T LEFT JOIN tblEmployees E ON T.IdEmployee=E.ID";
		}
	}
}
