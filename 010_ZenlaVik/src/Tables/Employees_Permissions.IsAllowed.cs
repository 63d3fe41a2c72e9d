using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Employees_Permissions
	{
		/// <summary>Whether the employee holds the stored permission (category, id); no stored row is not allowed.</summary>
		public bool IsAllowed(string idEmployee, string category, string id)
		{
			DataTable dt = Query(idEmployee, category, id, ExHandler.enuExHandling.ExIgnore);
			return dt.Rows.Count > 0 && IsAllowed(idEmployee, category, id, DataHandler.CInt(dt.Rows[0]["Check"]));
		}
	}
}
