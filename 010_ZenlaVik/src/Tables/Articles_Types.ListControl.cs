/*
 * Fills a list control with all article types, sorted by and showing the chosen column, with ID as
 * the value.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Articles_Types
	{
		public void FillListControl(Control ctl, string emptyItem, string display)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT * FROM tblArticles_Types ORDER BY " + display), display, "ID", false, emptyItem);
		}
	}
}
