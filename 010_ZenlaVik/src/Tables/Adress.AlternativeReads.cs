using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Adress
	{
		// The adress whose EDI partner number is the id.
		public bool ReadEDIId(string ediId, ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "EDIContactID=@p0", ediId);
		}

		// The first adress whose column (a column of tblAdress) has the value.
		public bool ReadAlternative(string field, string value)
		{
			return FieldExists(field) && ReadWhere(ExHandler.enuExHandling.ExIgnore, "`" + field + "`=@p0 ORDER BY ID", value);
		}

		// Short code (e.g. AT) of the adress's country.
		public string CountryShortcut
		{
			get { return DataHandler.CString(Scalar("SELECT Shortcut FROM tblCountries WHERE ID=@p0", DataHandler.CString(IdCountry))); }
		}
	}

	public partial class Adress_Contacts
	{
		// The contact rows matching the condition; on an error the table stays empty and the error is shown only if asked.
		public DataTable DataTable(string where, bool showException)
		{
			try
			{
				return GetTable("SELECT * FROM tblAdress_Contacts WHERE " + where);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, showException ? ExHandler.enuExHandling.ExShow : ExHandler.enuExHandling.ExIgnore);
				return new DataTable(Tablename);
			}
		}

		// The contact of the adress with the name.
		public bool Read(string idAdress, string surname, string forename)
		{
			return ReadWhere(ExHandler.enuExHandling.ExIgnore, "IdAdress=@p0 AND Surname=@p1 AND Forename=@p2", idAdress, surname, forename);
		}
	}
}
