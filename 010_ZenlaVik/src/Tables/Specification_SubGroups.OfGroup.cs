/*
 * Keeps sub group access tied to one book and group at a time. Read stores the book and group it
 * matched in mIdBook and mGroup, and later calls to Add and Query use those stored keys instead of
 * taking them as arguments. FillListControl is the exception and takes its book and group
 * directly. Delete removes the sub group row first and only then clears the dependent position
 * tables by the same three keys.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The sub groups of the group read last; a sub group read passes book, group and sub group on to its positions.
	public partial class Specification_SubGroups
	{
		/// <summary>
		/// Both stay at their default until a Read succeeds or code in the assembly assigns them,
		/// and Add and Query use whatever they hold at the moment of the call.
		/// </summary>
		internal string mIdBook, mGroup;

		public override void Add()
		{
			// base.Add runs first because it starts the new row that the two setters below write
			// into.
			base.Add();
			IdBook = mIdBook;
			GroupNumber = mGroup;
		}

		public DataTable Query()
		{
			return GetTable("SELECT * FROM tblSpecification_SubGroups WHERE IdBook=@p0 AND GroupNumber=@p1 ORDER BY SubGroupNumber", mIdBook, mGroup);
		}

		public bool Read(string idBook, string group, string subGroup)
		{
			// When no row matches, false comes back before any key is stored, so the previous
			// book, group and Positions keys stay as they were.
			if (!this.ReadRow(ExHandler.enuExHandling.NoHandling, "SELECT * FROM tblSpecification_SubGroups WHERE IdBook=@p0 AND GroupNumber=@p1 AND SubGroupNumber=@p2", idBook, group, subGroup)) return false;
			mIdBook = idBook;
			mGroup = group;
			Positions.mIdBook = idBook;
			Positions.mGroup = group;
			Positions.mSubGroup = subGroup;
			return true;
		}

		public void FillListControl(Control ctl, string idBook, string group)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT SubGroupNumber, DescriptionLine1 FROM tblSpecification_SubGroups WHERE IdBook=@p0 AND GroupNumber=@p1 ORDER BY SubGroupNumber", idBook, group), "DescriptionLine1", "SubGroupNumber");
		}

		// The sub group's positions and their details go with it.
		public override bool Delete(bool dialog)
		{
			// The three keys are copied to strings before the row is deleted, so the dependent
			// deletes below still have them.
			string b = DataHandler.CString(IdBook), g = DataHandler.CString(GroupNumber), s = DataHandler.CString(SubGroupNumber);
			if (!base.Delete(dialog)) return false;
			// This is reached only when base.Delete returned true. If it returns false, for
			// example when the confirmation is declined, no position or detail rows are touched.
			foreach (string table in new[] { "tblSpecification_Positions", "tblSpecification_PositionsDetails" }) Exec("DELETE FROM " + table + " WHERE IdBook=@p0 AND GroupNumber=@p1 AND SubGroupNumber=@p2", b, g, s);
			return true;
		}
	}
}
