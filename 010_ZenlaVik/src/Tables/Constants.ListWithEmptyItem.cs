/*
 * Adds the overload with an empty first item, passing false for useItemsAdd.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Constants
	{
		public void FillListControl(string type, Control ctl, string emptyItem)
		{
			FillListControl(type, ctl, emptyItem, false);
		}
	}
}
