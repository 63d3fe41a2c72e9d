/*
 * Fills list controls with main groups or sub groups, using ListSql and showing Lettering under
 * the alias Description by default.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Articles_Groups
	{
		public void FillListControlOnlyMain(Control ctl)
		{
			FillListControlOnlyMain(ctl, "", "Description");
		}

		public void FillListControlOnlyMain(Control ctl, string emptyItem, string display)
		{
			// Main groups are the rows whose Grouping is null or empty. ID is the value member,
			// and emptyItem is added as the blank choice.
			ScreenHandler.ListControlFill(ctl, GetTable(ListSql + "Grouping IS NULL OR Grouping='' ORDER BY ID"), display, "ID", false, emptyItem);
		}

		public void FillListControlOnlySub(Control ctl, string emptyItem, string display)
		{
			ScreenHandler.ListControlFill(ctl, GetTable(ListSql + "Grouping IS NOT NULL AND Grouping<>'' ORDER BY ID"), display, "ID", false, emptyItem);
		}
	}
}
