/*
 * Reads and lists object groups kept in one table. An empty or NULL Grouping marks a main group,
 * and a filled Grouping holds the ID of its main group. The fill methods select rows by that rule
 * and hand them to ScreenHandler with Lettering shown and ID as value. DeleteSubs removes the sub
 * groups of one main group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Object main groups (Grouping empty) and their sub groups (Grouping = main group ID).
	public partial class Objects_Groups : TableBase
	{
		public Objects_Groups(IDbConnection conDb) : this(conDb, null) { }
		public Objects_Groups(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblObjects_Groups"); }

		public object ID { get => G(); set => S(value); }
		public object Lettering { get => G(); set => S(value); }
		public object Grouping { get => G(); set => S(value); }
		public object IdObjectType { get => G(); set => S(value); }

		public void FillListControlOnlyMain(Control ctl, string selected)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, Lettering FROM tblObjects_Groups WHERE Grouping IS NULL OR Grouping='' ORDER BY Lettering"), "Lettering", "ID");
		}

		public void FillListControlOnlySub(Control ctl, string selected)
		{
			// A NULL Grouping does not satisfy <>'' in SQL, so such rows appear only in the main
			// list.
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, Lettering FROM tblObjects_Groups WHERE Grouping<>'' ORDER BY Lettering"), "Lettering", "ID");
		}

		public void FillListControlOnlySub(Control ctl, string mainGroup, string selected)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, Lettering FROM tblObjects_Groups WHERE Grouping=@p0 ORDER BY Lettering", mainGroup), "Lettering", "ID");
		}

		public void DeleteSubs(string mainGroup)
		{
			// Only rows pointing at mainGroup are removed; the main group row itself stays.
			this.Exec("DELETE FROM tblObjects_Groups WHERE Grouping=@p0", mainGroup);
		}
	}
}
