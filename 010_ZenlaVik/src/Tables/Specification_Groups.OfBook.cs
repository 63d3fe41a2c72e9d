using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The groups of the book read last; a group read passes book and group on to its sub groups.
	public partial class Specification_Groups
	{
		internal string mIdBook;

		public override void Add()
		{
			base.Add();
			IdBook = mIdBook;
		}

		public DataTable Query()
		{
			return GetTable("SELECT * FROM tblSpecification_Groups WHERE IdBook=@p0 ORDER BY GroupNumber", mIdBook);
		}

		public bool Read(string idBook, string group, ExHandler.enuExHandling onEx = ExHandler.enuExHandling.NoHandling)
		{
			if (!this.ReadRow(onEx, "SELECT * FROM tblSpecification_Groups WHERE IdBook=@p0 AND GroupNumber=@p1", idBook, group)) return false;
			mIdBook = idBook;
			SubGroups.mIdBook = idBook;
			SubGroups.mGroup = group;
			return true;
		}

		// The group's sub groups, positions and their details go with it.
		public override bool Delete(bool dialog)
		{
			string b = DataHandler.CString(IdBook), g = DataHandler.CString(GroupNumber);
			if (!base.Delete(dialog)) return false;
			foreach (string table in new[] { "tblSpecification_SubGroups", "tblSpecification_Positions", "tblSpecification_PositionsDetails" }) Exec("DELETE FROM " + table + " WHERE IdBook=@p0 AND GroupNumber=@p1", b, g);
			return true;
		}
	}
}
