using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Employees_Permissions : TableBase
	{
		public Employees_Permissions(IDbConnection conDb) : this(conDb, null) { }
		public Employees_Permissions(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblEmployees_Permissions"); }

		public object IdEmployee { get => G(); set => S(value); }
		public object Category { get => G(); set => S(value); }
		public object ID { get => G(); set => S(value); }
		public object Check { get => G(); set => S(value); }

		// Every stored permission carries its check value, the one frmPermissions_Copy computes;
		// frmPermissions saves its rows without setting it.
		public override void Update()
		{
			if (DataHandler.CInt(Check) == 0)
			{
				Check = Routines.Crossfoot(DataHandler.CString(IdEmployee) + DataHandler.CString(Category) + DataHandler.CString(ID)) + 15;
			}
			base.Update();
		}

		// Permissions of an employee, narrowed to a category and ID when given.
		public DataTable Query(string idEmployee, string category, string id, ExHandler.enuExHandling onEx = ExHandler.enuExHandling.MsgOut)
		{
			try
			{
				string s = "SELECT * FROM tblEmployees_Permissions WHERE 1=1";
				List<object> v = new List<object>();
				if (!string.IsNullOrEmpty(idEmployee)) { s += " AND IdEmployee=@p" + v.Count; v.Add(idEmployee); }
				if (!string.IsNullOrEmpty(category)) { s += " AND Category=@p" + v.Count; v.Add(category); }
				if (!string.IsNullOrEmpty(id)) { s += " AND ID=@p" + v.Count; v.Add(id); }
				return GetTable(s + " ORDER BY IdEmployee, Category, ID", v.ToArray());
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable();
			}
		}

		// A stored permission counts when its check value is set.
		public static bool IsAllowed(string idEmployee, string category, string id, int check)
		{
			return check != 0;
		}
	}
}
