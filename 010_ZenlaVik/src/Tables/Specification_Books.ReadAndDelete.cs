using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// A book read passes its ID on to its groups (Groups.Query lists the groups of the book read).
	public partial class Specification_Books
	{
		public override bool Read(string sID, ExHandler.enuExHandling iOnEx)
		{
			bool b = this.ReadRow(iOnEx, "SELECT * FROM tblSpecification_Books WHERE ID=@p0", sID);
			if (b) Groups.mIdBook = DataHandler.CString(ID);
			return b;
		}

		// The book's groups, sub groups, positions and their details go with it.
		public override bool Delete(bool dialog)
		{
			string b = DataHandler.CString(ID);
			if (!base.Delete(dialog)) return false;
			foreach (string table in new[] { "tblSpecification_Groups", "tblSpecification_SubGroups", "tblSpecification_Positions", "tblSpecification_PositionsDetails" }) Exec("DELETE FROM " + table + " WHERE IdBook=@p0", b);
			return true;
		}
	}
}
