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
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT * FROM tblArticles_Groups WHERE GroupingSub IS NULL OR GroupingSub='' ORDER BY Grouping"), display, "Grouping", false, emptyItem);
		}

		public void FillListControlOnlySub(Control ctl, string emptyItem, string display)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT * FROM tblArticles_Groups WHERE GroupingSub IS NOT NULL AND GroupingSub<>'' ORDER BY Grouping, GroupingSub"), display, "GroupingSub", false, emptyItem);
		}
	}
}
