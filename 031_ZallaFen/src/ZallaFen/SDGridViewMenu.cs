using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Menu
{
	// The program's context menu of a grid view: the menu AppSettings.ContextMenue builds, shown at a point of the grid.
	public class SDGridViewMenu
	{
		readonly ContextMenuStrip menu;

		public SDGridViewMenu(ContextMenuStrip menu)
		{
			this.menu = menu;
		}

		public static implicit operator SDGridViewMenu(ContextMenuStrip menu)
		{
			return menu == null ? null : new SDGridViewMenu(menu);
		}

		public void Show(Control control, Point pos)
		{
			menu.Show(control, pos);
		}
	}
}
