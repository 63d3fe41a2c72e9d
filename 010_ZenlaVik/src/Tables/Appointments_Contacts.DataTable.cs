using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Appointments_Contacts
	{
		// The contact rows matching the condition; on an error the table stays empty and the error is shown only if asked.
		public DataTable DataTable(string where, bool showException)
		{
			try
			{
				return GetTable("SELECT * FROM tblAppointments_Contacts WHERE " + where);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, showException ? ExHandler.enuExHandling.ExShow : ExHandler.enuExHandling.ExIgnore);
				return new DataTable(Tablename);
			}
		}
	}
}
