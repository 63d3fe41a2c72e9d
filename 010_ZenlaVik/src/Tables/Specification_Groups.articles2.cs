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
	}
}
