// Stand-in for DevExpress.XtraGrid (DevExpress is not served by any registry here): the members that IxneVex's search dialogs and grid menu call, beside XtraGrid.cs.
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
	public partial class GridControl
	{
		internal void HideSelection(int h)
		{
			if (h >= 0 && h < grid.RowCount)
			{
				grid.Rows[h].Selected = false;
			}
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public partial class ColumnView
	{
		public void UnselectRow(int rowHandle)
		{
			if (selected.Remove(rowHandle) && IsMain)
			{
				GridControl.HideSelection(rowHandle);
			}
		}

		// Lets the user edit the column's expression in a small dialog.
		public void ShowUnboundExpressionEditor(GridColumn column)
		{
			using (Form f = new Form { Text = column.ToString(), Width = 420, Height = 130, StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog })
			{
				TextBox t = new TextBox { Text = column.UnboundExpression, Dock = DockStyle.Top };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
				f.Controls.Add(t);
				f.Controls.Add(ok);
				f.AcceptButton = ok;
				if (f.ShowDialog() == DialogResult.OK)
				{
					column.UnboundExpression = t.Text;
				}
			}
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
	public partial class BaseViewInfo
	{
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridOptionsMenu
	{
		public bool ShowGroupSummaryEditorItem { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	public partial class BandedGridColumnCollection
	{
		public BandedGridColumn ColumnByFieldName(string fieldName) => this[fieldName];

		public void AddRange(BandedGridColumn[] columns)
		{
			foreach (BandedGridColumn c in columns)
			{
				Add(c);
			}
		}
	}

	public partial class GridBandCollection
	{
		public GridBand GetVisibleBand(int index) => this.Where(b => b.Visible).ElementAtOrDefault(index);
	}
}
