using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// List forms of the contacts the mail, letter and activity screens use.
	public partial class Adress_Contacts
	{
		public DataTable GetDataTable(string idAdress)
		{
			return GetTable("SELECT * FROM tblAdress_Contacts WHERE IdAdress=@p0 ORDER BY Surname, Forename", idAdress);
		}

		public void FillListControlForeAndSurename(string idAdress, Control ctl)
		{
			FillListControlForeAndSurename(idAdress, ctl, null);
		}

		// The contacts' business mail addresses; the value is the contact's key.
		public void FillListControlEMails(string idAdress, Control ctl)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT IdAuto, EmailBusiness FROM tblAdress_Contacts WHERE IdAdress=@p0 AND EmailBusiness IS NOT NULL AND EmailBusiness<>'' ORDER BY Surname, Forename", idAdress), "EmailBusiness", "IdAuto", false, null);
		}

		// The contacts' "attention to" lines; the value is the contact's key.
		public void FillListControlAttention(string idAdress, Control ctl)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT IdAuto, COALESCE(AttentionTo, CONCAT(COALESCE(Forename,''), ' ', COALESCE(Surname,''))) AS AttentionTo FROM tblAdress_Contacts WHERE IdAdress=@p0 ORDER BY Surname, Forename", idAdress), "AttentionTo", "IdAuto", false, null);
		}
	}
}
