// Stand-in for DevExpress.XtraGrid (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms.
// GridControl shows its main view through a DataGridView in virtual mode; the views read and write the rows of the bound DataTable/DataView/IList.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
	public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

	public enum ColumnFilterMode { Value, DisplayText }

	public enum ColumnSortMode { Default, Value, DisplayText, Custom }

	public partial class GridControl : DevExpress.XtraEditors.Container.EditorContainer, ISupportInitialize
	{
		public const int InvalidRowHandle = -2147483647, NewItemRowHandle = -2147483648, AutoFilterRowHandle = -2147483646;
		internal readonly DataGridView grid = new DataGridView();
		BaseView main;
		object source;
		string member = "";
		int locks;
		bool syncing;

		public GridControl()
		{
			ViewCollection = new ViewRepositoryCollection(this);
			grid.Dock = DockStyle.Fill;
			grid.VirtualMode = true;
			grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = grid.RowHeadersVisible = false;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.CellValueNeeded += (s, e) => e.Value = grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn ? (object)View?.IsChecked(e.RowIndex, Col(e.ColumnIndex)) : View?.GetRowCellDisplayText(e.RowIndex, Col(e.ColumnIndex));
			grid.CellValuePushed += (s, e) => View?.SetRowCellValue(e.RowIndex, Col(e.ColumnIndex), grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn ? View.CheckValue(Col(e.ColumnIndex), e.Value) : e.Value);
			// A check box posts its value as soon as it is clicked or toggled with Space.
			Action post = () =>
			{
				if (grid.CurrentCell is DataGridViewCheckBoxCell && grid.IsCurrentCellInEditMode)
				{
					grid.EndEdit();
				}
			};
			grid.CellContentClick += (s, e) => post();
			// A click on a check box of a column that allows editing but is read-only focuses the cell and still shows its (read-only) editor: ShowingEditor is raised.
			grid.CellClick += (s, e) =>
			{
				if (e.RowIndex >= 0 && grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && !grid.ReadOnly && Col(e.ColumnIndex).OptionsColumn.AllowEdit && Col(e.ColumnIndex).OptionsColumn.ReadOnly)
				{
					View.FocusedColumn = Col(e.ColumnIndex);
					View.CancelEditor();
				}
			};
			grid.KeyUp += (s, e) =>
			{
				if (e.KeyCode == Keys.Space)
				{
					post();
				}
			};
			grid.CellFormatting += (s, e) => View?.Style(e.RowIndex, Col(e.ColumnIndex), e.CellStyle);
			grid.CellPainting += (s, e) =>
			{
				if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
				{
					View?.Paint(e, Col(e.ColumnIndex));
				}
			};
			grid.CurrentCellChanged += (s, e) =>
			{
				if (!syncing && View != null && grid.CurrentCell != null)
				{
					View.FocusedColumn = Col(grid.CurrentCell.ColumnIndex);
					View.FocusedRowHandle = grid.CurrentCell.RowIndex < View.RowCount ? grid.CurrentCell.RowIndex : NewItemRowHandle;
				}
			};
			grid.SelectionChanged += (s, e) =>
			{
				if (View != null)
				{
					View.selected.Clear();
					foreach (DataGridViewRow r in grid.SelectedRows)
					{
						View.selected.Add(r.Index);
					}
				}
			};
			grid.ColumnHeaderMouseClick += (s, e) => View?.SortBy(Col(e.ColumnIndex));
			grid.ColumnWidthChanged += (s, e) =>
			{
				if (!syncing && Col(e.Column.Index) != null)
				{
					Col(e.Column.Index).width = e.Column.Width;
				}
				// A column sized by dragging its header border keeps its share where the grid fills its width: the fill goes by the shown widths.
				if (grid.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill && View != null && View.IsSizingState)
				{
					foreach (DataGridViewColumn dc in grid.Columns)
					{
						dc.FillWeight = Math.Max(dc.Width, 1);
					}
				}
			};
			grid.CellMouseClick += (s, e) =>
			{
				if (e.Button == MouseButtons.Right)
				{
					(main as GridView)?.RaiseMenu(e.RowIndex, Col(e.ColumnIndex), PointToClient(Cursor.Position));
				}
			};
			grid.Click += (s, e) =>
			{
				OnClick(e);
				main?.OnClick(e);
			};
			grid.DoubleClick += (s, e) =>
			{
				OnDoubleClick(e);
				main?.OnDoubleClick(e);
			};
			grid.MouseDown += (s, e) => OnMouseDown(e);
			grid.MouseMove += (s, e) => main?.OnMouseMove(e);
			grid.Scroll += (s, e) =>
			{
				if (e.ScrollOrientation == ScrollOrientation.VerticalScroll && e.NewValue != e.OldValue)
				{
					View?.OnTopRowChanged();
				}
			};
			grid.MouseLeave += (s, e) => main?.OnMouseLeave(e);
			grid.CellBeginEdit += (s, e) =>
			{
				e.Cancel = View != null && View.CancelEditor();
				if (!e.Cancel && View != null && e.RowIndex >= View.RowCount)
				{
					View.AddNewItemRow();
				}
			};
			grid.MouseUp += (s, e) =>
			{
				OnMouseUp(e);
				// A right click beside the rows and headers opens the view's menu for the empty area.
				if (e.Button == MouseButtons.Right && grid.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None)
				{
					(main as GridView)?.RaiseMenu(InvalidRowHandle, null, new Point(e.X + grid.Left, e.Y + grid.Top));
				}
			};
			grid.KeyDown += (s, e) => OnKeyDown(e);
			grid.KeyPress += (s, e) =>
			{
				OnKeyPress(e);
				View?.Search(e.KeyChar);
			};
			Controls.Add(grid);
		}

		ColumnView View => main as ColumnView;
		// The grid has the focus while its rows do.
		public override bool Focused => grid.Focused || base.Focused;

		ToolTipController tips;
		public ToolTipController ToolTipController
		{
			get { return tips; }
			set { tips = value; value?.Attach(this, grid); }
		}

		public ViewRepositoryCollection ViewCollection { get; }
		public ViewRepositoryCollection Views => ViewCollection;
		public BaseView FocusedView => MainView;

		public BaseView GetViewAt(Point p)
		{
			return ClientRectangle.Contains(p) ? main : null;
		}

		public object DataSource
		{
			get { return source; }
			set { source = value; RefreshDataSource(); }
		}

		internal bool adding;

		public string DataMember
		{
			get { return member; }
			set { member = value ?? ""; RefreshDataSource(); }
		}

		public BaseView MainView
		{
			get { return main; }
			set
			{
				main = value;
				if (value != null)
				{
					value.GridControl = this;
					if (!ViewCollection.Contains(value))
					{
						ViewCollection.Add(value);
					}
				}
				RefreshDataSource();
			}
		}

		public BaseView DefaultView => MainView;

		internal object Source()
		{
			object s = source;
			if (s is DataSet ds)
			{
				s = member.Length > 0 ? (object)ds.Tables[member] : ds.Tables.Count > 0 ? ds.Tables[0] : null;
			}
			if (s is DataTable t)
			{
				return new DataView(t);
			}
			if (s is IListSource ls && !(s is DataView))
			{
				s = ls.GetList();
			}
			return s is BindingSource bs ? bs.List : s;
		}

		public void ForceInitialize()
		{
			RefreshDataSource();
		}

		public void BeginUpdate()
		{
			locks++;
		}

		public void EndUpdate()
		{
			if (locks > 0 && --locks == 0)
			{
				RefreshDataSource();
			}
		}

		public void BeginInit()
		{
			BeginUpdate();
		}

		public void EndInit()
		{
			EndUpdate();
		}

		public void RefreshDataSource()
		{
			if (main == null && source != null)
			{
				MainView = new GridView();
			}
			if (locks == 0)
			{
				main?.Reload();
			}
		}

		internal GridColumn Col(int i)
		{
			return i >= 0 && i < grid.Columns.Count ? grid.Columns[i].Tag as GridColumn : null;
		}

		// Shows the main view's visible columns and its rows.
		internal void Sync()
		{
			ColumnView v = View;
			if (v == null || locks > 0)
			{
				return;
			}
			syncing = true;
			try
			{
				// An open cell editor closes without posting, as the grid's editor closes when the grid is bound anew.
				grid.CancelEdit();
				grid.EndEdit();
				grid.RowCount = 0;
				grid.Columns.Clear();
				foreach (GridColumn c in v.VisibleColumns)
				{
					DataGridViewColumn dc = v.IsCheck(c) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
					dc.HeaderText = c.ToString();
					dc.Width = c.Width;
					dc.Tag = c;
					dc.Name = c.Name;
					dc.SortMode = DataGridViewColumnSortMode.Programmatic;
					dc.ReadOnly = !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly;
					dc.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : c.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
					dc.ToolTipText = c.ToolTip ?? "";
					dc.FillWeight = Math.Min(Math.Max(c.Width, 1), 600);
					dc.MinimumWidth = c.sized ? dc.MinimumWidth : Math.Max(2, c.Width);
					if (c.AppearanceHeader.Options.UseFont)
					{
						dc.HeaderCell.Style.Font = c.AppearanceHeader.Font;
					}
					grid.Columns.Add(dc);
				}
				grid.ReadOnly = !v.OptionsBehavior.Editable;
				if (v is GridView gv)
				{
					grid.ColumnHeadersVisible = gv.OptionsView.ShowColumnHeaders;
					grid.AutoSizeColumnsMode = gv.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
					grid.AutoSizeRowsMode = gv.OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
					grid.MultiSelect = gv.OptionsSelection.MultiSelect;
					if (gv.RowHeight > 0)
					{
						grid.RowTemplate.Height = gv.RowHeight;
					}
					foreach (DataGridViewColumn dc in grid.Columns)
					{
						dc.Resizable = ((GridColumn)dc.Tag).OptionsColumn.FixedWidth ? DataGridViewTriState.False : DataGridViewTriState.NotSet;
					}
				}
				grid.RowCount = grid.ColumnCount == 0 ? 0 : v.RowCount + NewItemRows;
				ShowFocus();
			}
			catch (InvalidOperationException)
			{
			}
			finally
			{
				syncing = false;
			}
		}

		// A column's editing options take effect on the shown column at once.
		internal void ShowEdit(GridColumn c)
		{
			foreach (DataGridViewColumn dc in grid.Columns)
			{
				if (dc.Tag == c)
				{
					dc.ReadOnly = !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly;
				}
			}
		}

		// The new item row the view shows below its rows, where the code asks for it and the list takes new rows.
		int NewItemRows => main is GridView gv && gv.OptionsView.NewItemRowPosition != NewItemRowPosition.None && gv.OptionsBehavior.Editable && gv.OptionsBehavior.AllowAddRows != DefaultBoolean.False && Source() is IBindingList l && l.AllowNew ? 1 : 0;

		// Shows the rows anew after the list changed; the columns stay.
		internal void SyncRows()
		{
			ColumnView v = View;
			if (v == null || locks > 0)
			{
				return;
			}
			bool old = syncing;
			syncing = true;
			try
			{
				grid.RowCount = grid.ColumnCount == 0 ? 0 : v.RowCount + NewItemRows;
				grid.Invalidate();
				if (!adding)
				{
					ShowFocus();
				}
			}
			catch (InvalidOperationException)
			{
			}
			finally
			{
				syncing = old;
			}
		}

		internal void ShowFocus()
		{
			bool old = syncing;
			syncing = true;
			try
			{
				int h = View == null ? -1 : View.FocusedRowHandle;
				if (h >= 0 && h < grid.RowCount && grid.ColumnCount > 0)
				{
					grid.CurrentCell = grid[Math.Max(0, grid.CurrentCellAddress.X), h];
				}
			}
			catch (InvalidOperationException)
			{
			}
			finally
			{
				syncing = old;
			}
		}

		internal void ShowSelection(int h)
		{
			if (h < grid.RowCount)
			{
				grid.Rows[h].Selected = true;
			}
		}
	}

	public partial class ViewRepositoryCollection : Collection<BaseView>
	{
		readonly GridControl grid;

		public ViewRepositoryCollection(GridControl grid)
		{
			this.grid = grid;
		}

		protected override void InsertItem(int index, BaseView item)
		{
			base.InsertItem(index, item);
			item.GridControl = grid;
		}

		public void AddRange(BaseView[] views)
		{
			foreach (BaseView v in views)
			{
				Add(v);
			}
		}
	}

	public partial class StyleFormatCondition
	{
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public bool ApplyToRow { get; set; }
		public object Tag { get; set; }
		public FormatConditionEnum Condition { get; set; }
		public GridColumn Column { get; set; }
		public object Value1 { get; set; }
		public object Value2 { get; set; }
		public string Expression { get; set; } = "";

		internal bool Fits(ColumnView v, int h)
		{
			if (Condition == FormatConditionEnum.Expression)
			{
				return v.Eval(Expression, typeof(bool), v.GetRow(h)) is bool b && b;
			}
			if (Condition == FormatConditionEnum.None || Column == null)
			{
				return false;
			}
			object x = v.GetRowCellValue(h, Column);
			int c1 = ColumnView.Compare(x, Value1), c2 = ColumnView.Compare(x, Value2);
			switch (Condition)
			{
				case FormatConditionEnum.Equal: return c1 == 0;
				case FormatConditionEnum.NotEqual: return c1 != 0;
				case FormatConditionEnum.Less: return c1 < 0;
				case FormatConditionEnum.Greater: return c1 > 0;
				case FormatConditionEnum.GreaterOrEqual: return c1 >= 0;
				case FormatConditionEnum.LessOrEqual: return c1 <= 0;
				case FormatConditionEnum.Between: return c1 >= 0 && c2 <= 0;
				default: return c1 < 0 || c2 > 0;
			}
		}
	}

	public partial class StyleFormatConditionCollection : Collection<StyleFormatCondition>
	{
	}

	public partial class OptionsLayoutGrid
	{
		public bool StoreAllOptions { get; set; }
		public bool StoreVisualOptions { get; set; }
		public bool StoreDataSettings { get; set; } = true;
		public bool StoreAppearance { get; set; }
		public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
	}

	public partial class OptionsColumnLayout
	{
		public bool StoreAppearance { get; set; }
		public bool StoreLayout { get; set; } = true;
		public bool StoreAllOptions { get; set; }
		public bool RemoveOldColumns { get; set; } = true;
		public bool AddNewColumns { get; set; } = true;
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith, EndsWith }

	public enum FilterPopupMode { Default, List, CheckedList, Date, DateSmart }

	public enum FixedStyle { None, Left, Right }

	public partial class ColumnFilterInfo
	{
	}

	public partial class OptionsColumn
	{
		bool allowEdit = true, readOnly;
		internal GridColumn column;
		public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; column?.EditChanged(); } }
		public bool AllowFocus { get; set; } = true;
		public bool AllowMove { get; set; } = true;
		public bool AllowShowHide { get; set; } = true;
		public bool ReadOnly { get { return readOnly; } set { readOnly = value; column?.EditChanged(); } }
		public bool ShowCaption { get; set; } = true;
		public bool ShowInCustomizationForm { get; set; } = true;
		public bool AllowIncrementalSearch { get; set; } = true;
		public bool FixedWidth { get; set; }
		public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
		public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
		public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
	}

	public partial class OptionsColumnFilter
	{
		public bool AllowAutoFilter { get; set; } = true;
		public bool AllowFilter { get; set; } = true;
		public AutoFilterCondition AutoFilterCondition { get; set; }
		public FilterPopupMode FilterPopupMode { get; set; }
	}

	public partial class GridColumn
	{
		internal int vi = -1, width = 75;
		internal ColumnSortOrder sort;
		string caption = "", fieldName = "", expression = "", editName;
		RepositoryItem edit;

		public string Name { get; set; } = "";
		public object Tag { get; set; }
		public string CustomizationCaption { get; set; } = "";
		public string ToolTip { get; set; }
		public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
		public ColumnView View { get; internal set; }
		internal int group = -1;

		// Grouped columns are shown sorted before the other sort columns (the stand-in draws no group rows).
		public int GroupIndex
		{
			get { return group; }
			set { group = value; View?.Reload(); }
		}
		public UnboundColumnType UnboundType { get; set; }
		public bool ShowUnboundExpressionMenu { get; set; }
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public FormatInfo GroupFormat { get; } = new FormatInfo();
		public ColumnFilterInfo FilterInfo { get; set; } = new ColumnFilterInfo();
		public ColumnFilterMode FilterMode { get; set; }
		public FixedStyle Fixed { get; set; }
		public ShowButtonModeEnum ShowButtonMode { get; set; }
		public ColumnSortMode SortMode { get; set; }
		OptionsColumn options;
		public OptionsColumn OptionsColumn => options ?? (options = new OptionsColumn { column = this });

		internal void EditChanged()
		{
			if (View != null && View.IsMain)
			{
				View.GridControl.ShowEdit(this);
			}
		}
		public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

		public string Caption
		{
			get { return caption; }
			set { caption = value ?? ""; View?.LayoutChanged(); }
		}

		public string FieldName
		{
			get { return fieldName; }
			set { fieldName = value ?? ""; View?.LayoutChanged(); }
		}

		public string UnboundExpression
		{
			get { return expression; }
			set { expression = value ?? ""; View?.LayoutChanged(); }
		}

		public int VisibleIndex
		{
			get { return vi; }
			set
			{
				if (View == null)
				{
					vi = value < 0 ? -1 : value;
				}
				else
				{
					View.MoveColumn(this, value);
				}
			}
		}

		public bool Visible
		{
			get { return vi >= 0; }
			set
			{
				if (value != Visible)
				{
					VisibleIndex = value ? int.MaxValue : -1;
				}
			}
		}

		// A column whose width the code never set keeps the library's default width when the view fits its columns.
		internal bool sized;

		public int Width
		{
			get { return width; }
			set { width = Math.Max(1, value); sized = true; View?.LayoutChanged(); }
		}

		public int VisibleWidth => Visible ? width : 0;

		public int AbsoluteIndex => View == null ? -1 : View.Columns.IndexOf(this);

		public ColumnSortOrder SortOrder
		{
			get { return sort; }
			set { sort = value; View?.Reload(); }
		}

		// The editor is found by its name among the grid's repository items when only the name was given.
		public RepositoryItem ColumnEdit
		{
			get
			{
				if (edit == null && !string.IsNullOrEmpty(editName) && View?.GridControl != null)
				{
					edit = View.GridControl.RepositoryItems.Cast<RepositoryItem>().FirstOrDefault(r => r.Name == editName);
				}
				return edit;
			}
			set { edit = value; }
		}

		public string ColumnEditName
		{
			get { return ColumnEdit?.Name ?? editName ?? ""; }
			set { editName = value; edit = null; }
		}

		public override string ToString()
		{
			return caption.Length > 0 ? caption : fieldName;
		}
	}

	public partial class GridColumnCollection : Collection<GridColumn>
	{
		readonly ColumnView view;

		public GridColumnCollection(ColumnView view)
		{
			this.view = view;
		}

		public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

		/// <summary>
		/// In this stub, the cast gives a new, empty list. Calling Clear on it clears this
		/// collection, but its other members see none of the columns. In DevExpress, the column
		/// collection is itself a CollectionBase.
		/// </summary>
		public static explicit operator CollectionBase(GridColumnCollection c) => new ClearList(c.Clear);

		protected override void InsertItem(int index, GridColumn item)
		{
			base.InsertItem(index, item);
			item.View = view;
			int v = item.vi;
			item.vi = -1;
			view.MoveColumn(item, v);
		}

		protected override void RemoveItem(int index)
		{
			GridColumn c = this[index];
			view.MoveColumn(c, -1);
			base.RemoveItem(index);
			c.View = null;
			(c as BandedGridColumn)?.OwnerBand?.Columns.Remove((BandedGridColumn)c);
		}

		protected override void ClearItems()
		{
			foreach (GridColumn c in this.ToList())
			{
				c.View = null;
				(c as BandedGridColumn)?.OwnerBand?.Columns.Remove((BandedGridColumn)c);
			}
			base.ClearItems();
			view.LayoutChanged();
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

	public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
	public partial class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
		{
			RowHandle = rowHandle;
			Column = column;
			Value = value;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object Value { get; }
	}

	public partial class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			PrevFocusedRowHandle = prevFocusedRowHandle;
			FocusedRowHandle = focusedRowHandle;
		}

		public int PrevFocusedRowHandle { get; }
		public int FocusedRowHandle { get; }
	}

	public partial class CustomColumnDataEventArgs : EventArgs
	{
		public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
		{
			Column = column;
			ListSourceRowIndex = listSourceRowIndex;
			Row = row;
			Value = value;
			IsGetData = isGetData;
		}

		public GridColumn Column { get; }
		public int ListSourceRowIndex { get; }
		public object Row { get; }
		public object Value { get; set; }
		public bool IsGetData { get; }
		public bool IsSetData => !IsGetData;
	}

	public partial class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText)
		{
			Cache = cache;
			Bounds = bounds;
			Appearance = appearance;
			RowHandle = rowHandle;
			Column = column;
			CellValue = cellValue;
			DisplayText = displayText;
			Cell = new GridCellInfo { Bounds = bounds, Column = column, RowHandle = rowHandle };
		}

		public GraphicsCache Cache { get; }
		public Graphics Graphics => Cache.Graphics;
		public Rectangle Bounds { get; }
		public AppearanceObject Appearance { get; }
		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object CellValue { get; }
		public string DisplayText { get; set; }
		public object Cell { get; }
		public bool Handled { get; set; }
	}

	public partial class RowObjectCustomDrawEventArgs : EventArgs
	{
		public RowObjectCustomDrawEventArgs(int rowHandle, object info)
		{
			RowHandle = rowHandle;
			Info = info;
		}

		public int RowHandle { get; }
		public object Info { get; }
		public bool Handled { get; set; }
	}

	public partial class ColumnViewOptionsBehavior
	{
		bool editable = true;
		DefaultBoolean addRows = DefaultBoolean.Default;
		internal Action changed;
		public bool Editable { get { return editable; } set { editable = value; changed?.Invoke(); } }
		public bool AllowIncrementalSearch { get; set; }
		public bool AutoPopulateColumns { get; set; } = true;
		public bool FieldAutoHeight { get; set; }
		public bool AllowExpandCollapse { get; set; } = true;
		public DefaultBoolean AllowAddRows { get { return addRows; } set { addRows = value; changed?.Invoke(); } }
		public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
		public EditorShowMode EditorShowMode { get; set; }
	}

	public partial class ColumnViewOptionsFilter
	{
		public bool AllowFilterEditor { get; set; } = true;
		public bool AllowColumnMRUFilterList { get; set; } = true;
		public bool AllowMRUFilterList { get; set; } = true;
		public bool UseNewCustomFilterDialog { get; set; }
	}

	public partial class ViewFilter
	{
		readonly ColumnView view;

		internal ViewFilter(ColumnView view)
		{
			this.view = view;
		}

		public event EventHandler Changed
		{
			add { view.FilterChanged += value; }
			remove { view.FilterChanged -= value; }
		}

		public int Count => view.ActiveFilterString.Length > 0 ? 1 : 0;
		public string Expression => view.ActiveFilterString;
	}

	public abstract partial class BaseView : Component, ISupportInitialize
	{
		internal int locks;
		GridControl grid;

		public string Name { get; set; } = "";
		public object Tag { get; set; }
		public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
		public event EventHandler DoubleClick;

		public GridControl GridControl
		{
			get { return grid; }
			set
			{
				grid = value;
				if (value != null && value.MainView == this)
				{
					Reload();
				}
			}
		}

		internal bool IsMain => grid != null && grid.MainView == this;
		public event MouseEventHandler MouseMove;
		public event EventHandler Click, MouseLeave;
		internal void OnMouseMove(MouseEventArgs e) => MouseMove?.Invoke(this, e);
		internal void OnMouseLeave(EventArgs e) => MouseLeave?.Invoke(this, e);
		internal void OnClick(EventArgs e) => Click?.Invoke(this, e);
		public abstract int DataRowCount { get; }
		public abstract void PopulateColumns();
		internal abstract List<string[]> ExportRows(bool displayText);

		internal virtual void Reload()
		{
		}

		internal void OnDoubleClick(EventArgs e)
		{
			DoubleClick?.Invoke(this, e);
		}

		public void BeginUpdate()
		{
			locks++;
		}

		public void EndUpdate()
		{
			if (locks > 0 && --locks == 0)
			{
				Reload();
			}
		}

		public void BeginInit()
		{
			BeginUpdate();
		}

		public void EndInit()
		{
			EndUpdate();
		}
	}

	public partial class ColumnView : BaseView
	{
		internal readonly List<object> rows = new List<object>();
		internal readonly SortedSet<int> selected = new SortedSet<int>();
		readonly Dictionary<string, DataTable> evals = new Dictionary<string, DataTable>();
		object data;
		int focused = GridControl.InvalidRowHandle;
		CriteriaOperator filter;
		bool filterOn = true;
		string search = "";
		RepositoryItem textItem;

		public ColumnView()
		{
			Columns = NewColumns();
			OptionsBehavior.changed = LayoutChanged;
		}

		public ColumnView(GridControl grid) : this()
		{
			GridControl = grid;
		}

		internal virtual GridColumnCollection NewColumns()
		{
			return new GridColumnCollection(this);
		}

		internal virtual GridColumn NewColumn()
		{
			return new GridColumn();
		}

		internal virtual void Populated(GridColumn c)
		{
		}

		public GridColumnCollection Columns { get; }
		public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
		public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
		public GridColumn FocusedColumn { get; set; }
		public object DataSource => data;
		public int RowCount => rows.Count;
		public override int DataRowCount => rows.Count;
		public List<GridColumn> VisibleColumns => Columns.Where(c => c.vi >= 0).OrderBy(c => c.vi).ToList();
		public ViewFilter ActiveFilter => new ViewFilter(this);
		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event EventHandler ColumnFilterChanged;
		public event CustomColumnDataEventHandler CustomUnboundColumnData;
		public event RowCellCustomDrawEventHandler CustomDrawCell;
		public event RowCellStyleEventHandler RowCellStyle;
		public event CellValueChangedEventHandler CellValueChanged;

		public string ActiveFilterString
		{
			get { return CriteriaOperator.ToString(filter); }
			set { ActiveFilterCriteria = CriteriaOperator.Parse(value); }
		}

		public CriteriaOperator ActiveFilterCriteria
		{
			get { return filter; }
			set
			{
				filter = value;
				Reload();
				ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
				FilterChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool ActiveFilterEnabled
		{
			get { return filterOn; }
			set { filterOn = value; Reload(); }
		}

		internal override void Reload()
		{
			Reload(false);
		}

		// Reads the rows of the data source anew, sorted by the columns' sort order and filtered by the active filter.
		internal void Reload(bool rowsOnly)
		{
			if (locks > 0 || GridControl == null)
			{
				return;
			}
			rows.Clear();
			evals.Clear();
			Follow(null);
			object s = GridControl.Source();
			if (s is DataView v)
			{
				string sort = string.Join(", ", Columns.Where(c => c.group >= 0).OrderBy(c => c.group).Concat(Columns.Where(c => c.group < 0)).Where(c => (c.sort != ColumnSortOrder.None || c.group >= 0) && v.Table.Columns.Contains(c.FieldName)).Select(c => "[" + c.FieldName + "]" + (c.sort == ColumnSortOrder.Descending ? " DESC" : "")));
				DataView dv = new DataView(v.Table, v.RowFilter, sort.Length > 0 ? sort : v.Sort, v.RowStateFilter);
				if (filterOn && !ReferenceEquals(filter, null))
				{
					try
					{
						dv.RowFilter = string.IsNullOrEmpty(v.RowFilter) ? filter.ToRowFilter() : "(" + v.RowFilter + ") And (" + filter.ToRowFilter() + ")";
					}
					catch (Exception ex) when (ex is DataException || ex is InvalidCastException || ex is ArgumentException)
					{
						dv.RowFilter = v.RowFilter;
					}
				}
				Follow(dv);
				rows.AddRange(dv.Cast<object>());
			}
			else if (s is IList l)
			{
				Follow(l);
				rows.AddRange(l.Cast<object>());
			}
			if (Columns.Count == 0 && s != null && OptionsBehavior.AutoPopulateColumns)
			{
				PopulateColumns();
			}
			selected.Clear();
			FocusedRowHandle = focused < 0 ? 0 : focused;
			if (IsMain && rowsOnly)
			{
				GridControl.SyncRows();
			}
			else if (IsMain)
			{
				GridControl.Sync();
			}
		}

		// The view follows the changes of its list as the library does: rows added, removed or moved are taken over, changed values drawn anew.
		void Follow(object list)
		{
			if (data is IBindingList old)
			{
				old.ListChanged -= OnListChanged;
			}
			data = list;
			if (list is IBindingList l && l.SupportsChangeNotification)
			{
				l.ListChanged += OnListChanged;
			}
		}

		void OnListChanged(object sender, ListChangedEventArgs e)
		{
			IList l = (IList)sender;
			if (sender != data || GridControl == null || GridControl.IsDisposed)
			{
				((IBindingList)sender).ListChanged -= OnListChanged;
				return;
			}
			if (locks > 0)
			{
				return;
			}
			switch (e.ListChangedType)
			{
				case ListChangedType.ItemChanged:
					if (IsMain)
					{
						GridControl.grid.Invalidate();
					}
					return;
				case ListChangedType.ItemAdded when e.NewIndex >= 0 && e.NewIndex <= rows.Count && rows.Count + 1 == l.Count:
					rows.Insert(e.NewIndex, l[e.NewIndex]);
					break;
				case ListChangedType.ItemDeleted when e.NewIndex >= 0 && e.NewIndex < rows.Count && rows.Count - 1 == l.Count:
					rows.RemoveAt(e.NewIndex);
					break;
				case ListChangedType.ItemMoved when e.OldIndex >= 0 && e.OldIndex < rows.Count && e.NewIndex >= 0 && e.NewIndex < rows.Count && rows.Count == l.Count:
					rows.RemoveAt(e.OldIndex);
					rows.Insert(e.NewIndex, l[e.NewIndex]);
					break;
				default:
					Reload(true);
					return;
			}
			selected.Clear();
			FocusedRowHandle = focused < 0 ? 0 : focused;
			if (IsMain)
			{
				GridControl.SyncRows();
			}
		}

		// Boolean columns and columns with a check editor show a check box the user ticks.
		internal bool IsCheck(GridColumn c)
		{
			return c.ColumnEdit is RepositoryItemCheckEdit || (c.UnboundType == UnboundColumnType.Bound ? data != null && ListBindingHelper.GetListItemProperties(data)[c.FieldName]?.PropertyType == typeof(bool) : c.UnboundType == UnboundColumnType.Boolean);
		}

		internal bool IsChecked(int rowHandle, GridColumn c)
		{
			object x = GetRowCellValue(rowHandle, c);
			return c?.ColumnEdit is RepositoryItemCheckEdit r ? r.StateOf(x) == CheckState.Checked : x is bool b && b;
		}

		internal object CheckValue(GridColumn c, object value)
		{
			bool on = value is bool b && b;
			return c?.ColumnEdit is RepositoryItemCheckEdit r ? (on ? r.ValueChecked : r.ValueUnchecked) : on;
		}

		// The user begins to edit the new item row: a row is added to the bound list and InitNewRow lets the code fill it.
		internal void AddNewItemRow()
		{
			object s = GridControl.Source(), r = null;
			focused = rows.Count;
			GridControl.adding = true;
			try
			{
				if (s is DataView v)
				{
					DataRow dr = v.Table.NewRow();
					v.Table.Rows.Add(dr);
					r = rows.FirstOrDefault(x => ((DataRowView)x).Row == dr);
				}
				else if (s is IBindingList l)
				{
					r = l.AddNew();
					(l as ICancelAddNew)?.EndNew(l.IndexOf(r));
					Reload(true);
				}
			}
			finally
			{
				GridControl.adding = false;
			}
			int h = rows.IndexOf(r);
			if (h >= 0)
			{
				FocusedRowHandle = h;
				(this as GridView)?.OnInitNewRow(h);
				if (IsMain)
				{
					GridControl.grid.InvalidateRow(h);
				}
			}
		}

		public void LayoutChanged()
		{
			if (locks == 0 && IsMain)
			{
				GridControl.Sync();
			}
		}

		internal void MoveColumn(GridColumn c, int index)
		{
			List<GridColumn> vis = VisibleColumns;
			vis.Remove(c);
			c.vi = -1;
			if (index >= 0)
			{
				vis.Insert(Math.Min(index, vis.Count), c);
			}
			for (int i = 0; i < vis.Count; i++)
			{
				vis[i].vi = i;
			}
			LayoutChanged();
		}

		public override void PopulateColumns()
		{
			object s = GridControl?.Source();
			locks++;
			Columns.Clear();
			if (s != null)
			{
				foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(s))
				{
					GridColumn c = NewColumn();
					c.Name = "col" + p.Name;
					c.FieldName = p.Name;
					c.Caption = p.DisplayName;
					c.vi = int.MaxValue;
					Columns.Add(c);
					Populated(c);
				}
			}
			locks--;
			LayoutChanged();
		}

		public int FocusedRowHandle
		{
			get { return focused; }
			set
			{
				// A negative handle becomes InvalidRowHandle in this stub, and so does any handle
				// when there are no rows. This includes NewItemRowHandle and AutoFilterRowHandle.
				// DevExpress, unlike this stub, lets the new item row and group rows take the
				// focus.
				int h = value < 0 || rows.Count == 0 ? GridControl.InvalidRowHandle : Math.Min(value, rows.Count - 1);
				if (h == focused)
				{
					return;
				}
				int prev = focused;
				focused = h;
				if (IsMain)
				{
					GridControl.ShowFocus();
				}
				FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, h));
			}
		}

		public object GetRow(int rowHandle)
		{
			return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
		}

		public DataRow GetDataRow(int rowHandle)
		{
			return (GetRow(rowHandle) as DataRowView)?.Row ?? GetRow(rowHandle) as DataRow;
		}

		public int GetRowHandle(int dataSourceIndex)
		{
			int h = rows.FindIndex(r => ListIndex(r) == dataSourceIndex);
			return h < 0 ? GridControl.InvalidRowHandle : h;
		}

		public DataRow GetFocusedDataRow()
		{
			return GetDataRow(focused);
		}

		static object Field(object row, string field)
		{
			if (row is DataRowView d)
			{
				return d.Row.Table.Columns.Contains(field) ? d.Row[field] : null;
			}
			return row == null ? null : TypeDescriptor.GetProperties(row)[field]?.GetValue(row);
		}

		int ListIndex(object row)
		{
			return row is DataRowView d ? d.Row.Table.Rows.IndexOf(d.Row) : (GridControl?.Source() as IList)?.IndexOf(row) ?? -1;
		}

		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			object r = GetRow(rowHandle);
			if (r == null || column == null)
			{
				return null;
			}
			if (column.UnboundType == UnboundColumnType.Bound)
			{
				return Field(r, column.FieldName);
			}
			CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, ListIndex(r), r, null, true);
			CustomUnboundColumnData?.Invoke(this, e);
			return e.Value ?? Eval(column.UnboundExpression, UnboundClrType(column.UnboundType), r);
		}

		public object GetRowCellValue(int rowHandle, string fieldName)
		{
			GridColumn c = Columns[fieldName];
			return c != null ? GetRowCellValue(rowHandle, c) : Field(GetRow(rowHandle), fieldName);
		}

		public object GetFocusedRowCellValue(GridColumn column)
		{
			return GetRowCellValue(focused, column);
		}

		public object GetFocusedRowCellValue(string fieldName)
		{
			return GetRowCellValue(focused, fieldName);
		}

		public string GetRowCellDisplayText(int rowHandle, GridColumn column)
		{
			return column == null ? "" : column.DisplayFormat.GetDisplayText(GetRowCellValue(rowHandle, column));
		}

		public void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			object r = GetRow(rowHandle);
			if (r == null || column == null)
			{
				return;
			}
			if (column.UnboundType != UnboundColumnType.Bound)
			{
				CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, ListIndex(r), r, value, false));
			}
			else if (r is DataRowView d)
			{
				d.Row[column.FieldName] = value ?? DBNull.Value;
			}
			else
			{
				TypeDescriptor.GetProperties(r)[column.FieldName]?.SetValue(r, value);
			}
			if (IsMain && rowHandle < GridControl.grid.RowCount)
			{
				GridControl.grid.InvalidateRow(rowHandle);
			}
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
		}

		public void SetRowCellValue(int rowHandle, string fieldName, object value)
		{
			SetRowCellValue(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName }, value);
		}

		public int LocateByValue(int startRowHandle, GridColumn column, object value)
		{
			for (int i = Math.Max(0, startRowHandle); i < rows.Count; i++)
			{
				object x = GetRowCellValue(i, column);
				if (Equals(x, value) || x != null && value != null && Convert.ToString(x, CultureInfo.InvariantCulture) == Convert.ToString(value, CultureInfo.InvariantCulture))
				{
					return i;
				}
			}
			return GridControl.InvalidRowHandle;
		}

		public int[] GetSelectedRows()
		{
			return selected.Count > 0 ? selected.Where(h => h < rows.Count).ToArray() : focused >= 0 ? new[] { focused } : new int[0];
		}

		public int SelectedRowsCount => GetSelectedRows().Length;

		public void SelectRow(int rowHandle)
		{
			if (rowHandle >= 0 && rowHandle < rows.Count)
			{
				selected.Add(rowHandle);
				if (IsMain)
				{
					GridControl.ShowSelection(rowHandle);
				}
			}
		}

		static Type UnboundClrType(UnboundColumnType t)
		{
			switch (t)
			{
				case UnboundColumnType.Integer: return typeof(int);
				case UnboundColumnType.Decimal: return typeof(decimal);
				case UnboundColumnType.DateTime: return typeof(DateTime);
				case UnboundColumnType.String: return typeof(string);
				case UnboundColumnType.Boolean: return typeof(bool);
				default: return typeof(object);
			}
		}

		// Evaluates an expression over a copy of the row in a scratch table that holds the expression as a computed column.
		internal object Eval(string expression, Type type, object row)
		{
			// This stub evaluates expressions only for rows of a DataView, and only in the
			// DataColumn expression syntax. For rows of any other list, every expression gives
			// null. DevExpress evaluates its own criteria language over any data source.
			DataRow r = (row as DataRowView)?.Row;
			if (r == null || string.IsNullOrWhiteSpace(expression))
			{
				return null;
			}
			string key = type.Name + "|" + expression;
			if (!evals.TryGetValue(key, out DataTable t))
			{
				try
				{
					t = r.Table.Clone();
					t.PrimaryKey = null;
					t.Constraints.Clear();
					t.Columns.Add("\u0001", type, expression);
				}
				catch (Exception ex) when (ex is DataException || ex is ArgumentException)
				{
					t = null;
				}
				evals[key] = t;
			}
			if (t == null)
			{
				return null;
			}
			try
			{
				t.Rows.Clear();
				t.ImportRow(r);
				return t.Rows[0][t.Columns.Count - 1];
			}
			catch (Exception ex) when (ex is EvaluateException || ex is InvalidCastException || ex is FormatException || ex is OverflowException)
			{
				return null;
			}
		}

		internal static int Compare(object a, object b)
		{
			a = a is DBNull ? null : a;
			b = b is DBNull ? null : b;
			if (a == null || b == null)
			{
				return a == null ? (b == null ? 0 : -1) : 1;
			}
			try
			{
				if (!(a is string && b is string) && a is IConvertible && b is IConvertible)
				{
					return a is DateTime || b is DateTime ? Convert.ToDateTime(a).CompareTo(Convert.ToDateTime(b)) : Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
				}
			}
			catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
			{
			}
			return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCultureIgnoreCase);
		}

		// Cell look: the column's appearance, the format conditions that fit the row, then the RowCellStyle handlers.
		internal void Style(int h, GridColumn c, DataGridViewCellStyle st)
		{
			if (c == null || h < 0 || h >= rows.Count)
			{
				return;
			}
			GridView g = this as GridView;
			if (g != null)
			{
				Apply(g.Appearance.Row, st);
			}
			Apply(c.AppearanceCell, st);
			if (g != null)
			{
				g.RaiseRowStyle(h, st);
			}
			foreach (StyleFormatCondition f in FormatConditions)
			{
				if ((f.ApplyToRow || f.Column == null || f.Column == c) && f.Fits(this, h))
				{
					Apply(f.Appearance, st);
				}
			}
			if (RowCellStyle != null)
			{
				RowCellStyleEventArgs e = new RowCellStyleEventArgs(h, c, GetRowCellValue(h, c));
				RowCellStyle(this, e);
				Apply(e.Appearance, st);
			}
		}

		internal static void Apply(AppearanceObject a, DataGridViewCellStyle st)
		{
			if (a.Options.UseFont)
			{
				st.Font = a.Font;
			}
			if (a.Options.UseForeColor)
			{
				st.ForeColor = a.ForeColor;
			}
			if (a.Options.UseBackColor)
			{
				st.BackColor = a.BackColor;
			}
			if (a.Options.UseTextOptions && (a.TextOptions.HAlignment != HorzAlignment.Default || a.TextOptions.VAlignment != VertAlignment.Default))
			{
				int h = a.TextOptions.HAlignment == HorzAlignment.Center ? 1 : a.TextOptions.HAlignment == HorzAlignment.Far ? 2 : 0, v = a.TextOptions.VAlignment == VertAlignment.Top ? 0 : a.TextOptions.VAlignment == VertAlignment.Bottom ? 2 : 1;
				st.Alignment = (DataGridViewContentAlignment)(1 << (v * 4 + h));
			}
			if (a.Options.UseTextOptions)
			{
				st.WrapMode = a.TextOptions.WordWrap == WordWrap.Wrap ? DataGridViewTriState.True : a.TextOptions.WordWrap == WordWrap.NoWrap ? DataGridViewTriState.False : DataGridViewTriState.NotSet;
			}
		}

		internal void Paint(DataGridViewCellPaintingEventArgs e, GridColumn c)
		{
			if (CustomDrawCell == null || c == null || e.RowIndex >= rows.Count)
			{
				return;
			}
			AppearanceObject a = new AppearanceObject { Font = e.CellStyle.Font, ForeColor = e.CellStyle.ForeColor, BackColor = e.CellStyle.BackColor };
			using (GraphicsCache cache = new GraphicsCache(e.Graphics))
			{
				RowCellCustomDrawEventArgs x = new RowCellCustomDrawEventArgs(cache, e.CellBounds, a, e.RowIndex, c, GetRowCellValue(e.RowIndex, c), Convert.ToString(e.FormattedValue));
				((GridCellInfo)x.Cell).ViewInfo = new TextEditViewInfo(c.ColumnEdit ?? (textItem = textItem ?? new RepositoryItemTextEdit())) { EditValue = x.CellValue, Bounds = e.CellBounds, PaintAppearance = a };
				try
				{
					CustomDrawCell(this, x);
					e.Handled = x.Handled;
				}
				catch (NullReferenceException)
				{
				}
			}
		}

		internal void SortBy(GridColumn c)
		{
			if (c == null || c.OptionsColumn.AllowSort == DefaultBoolean.False)
			{
				return;
			}
			StartSorting?.Invoke(this, EventArgs.Empty);
			ColumnSortOrder o = c.sort == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
			foreach (GridColumn x in Columns)
			{
				x.sort = ColumnSortOrder.None;
			}
			c.sort = o;
			Reload();
		}

		internal void Search(char ch)
		{
			GridColumn c = FocusedColumn ?? VisibleColumns.FirstOrDefault();
			if (!OptionsBehavior.AllowIncrementalSearch || c == null || char.IsControl(ch))
			{
				search = "";
				return;
			}
			for (int i = 0; i < rows.Count; i++)
			{
				if (GetRowCellDisplayText(i, c).StartsWith(search + ch, StringComparison.CurrentCultureIgnoreCase))
				{
					search += ch;
					FocusedRowHandle = i;
					return;
				}
			}
		}

		public void StopIncrementalSearch()
		{
			search = "";
		}

		public void ShowFilterEditor(GridColumn column)
		{
			// This stub's filter editor is a plain text box holding the filter string. DevExpress
			// opens its own filter editor dialog with a condition tree.
			using (Form f = new Form { Text = "Filter", Width = 480, Height = 130, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
			{
				TextBox t = new TextBox { Text = ActiveFilterString, Left = 8, Top = 12, Width = 448 };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 296, Top = 48 }, cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Left = 380, Top = 48 };
				f.Controls.AddRange(new Control[] { t, ok, cancel });
				f.AcceptButton = ok;
				f.CancelButton = cancel;
				if (f.ShowDialog(GridControl?.FindForm()) == DialogResult.OK)
				{
					ActiveFilterString = t.Text;
				}
			}
		}

		public void BestFitColumns()
		{
			Font font = GridControl?.Font ?? Control.DefaultFont;
			foreach (GridColumn c in VisibleColumns)
			{
				int w = TextRenderer.MeasureText(c.ToString(), font).Width + 20;
				for (int i = 0; i < Math.Min(rows.Count, 1000); i++)
				{
					w = Math.Max(w, TextRenderer.MeasureText(GetRowCellDisplayText(i, c), font).Width + 8);
				}
				c.width = w;
			}
			LayoutChanged();
		}

		// Writes the columns' settings (and the filter) as plain XML; RestoreLayoutFromXml reads them back.
		public void SaveLayoutToXml(string xmlFile, OptionsLayoutGrid options)
		{
			// This stub writes its own XML layout format, so its files and DevExpress layout files
			// cannot be read by each other. Of the options, only StoreDataSettings is read here;
			// the other flags are ignored.
			XElement root = new XElement("Layout", new XAttribute("View", GetType().Name));
			if (options == null || options.StoreDataSettings)
			{
				root.Add(new XAttribute("Filter", ActiveFilterString));
			}
			foreach (GridColumn c in Columns)
			{
				XElement e = new XElement("Column", new XAttribute("Name", c.Name), new XAttribute("FieldName", c.FieldName), new XAttribute("Caption", c.Caption),
					new XAttribute("VisibleIndex", c.vi), new XAttribute("Width", c.width), new XAttribute("SortOrder", c.sort), new XAttribute("UnboundType", c.UnboundType),
					new XAttribute("UnboundExpression", c.UnboundExpression), new XAttribute("FormatType", c.DisplayFormat.FormatType), new XAttribute("FormatString", c.DisplayFormat.FormatString ?? ""),
					new XAttribute("ColumnEditName", c.ColumnEditName));
				if (c.Tag is string tag)
				{
					e.Add(new XAttribute("Tag", tag));
				}
				if (c is BandedGridColumn b)
				{
					e.Add(new XAttribute("Band", b.OwnerBand?.Name ?? ""), new XAttribute("RowIndex", b.RowIndex));
				}
				root.Add(e);
			}
			new XDocument(root).Save(xmlFile);
		}

		static T Get<T>(XElement e, string name, T def) where T : struct
		{
			string s = (string)e.Attribute(name);
			return s != null && Enum.TryParse(s, out T v) ? v : def;
		}

		public void RestoreLayoutFromXml(string xmlFile, OptionsLayoutGrid options)
		{
			options = options ?? new OptionsLayoutGrid();
			XElement root = XDocument.Load(xmlFile).Root;
			List<GridColumn> seen = new List<GridColumn>();
			List<KeyValuePair<GridColumn, int>> order = new List<KeyValuePair<GridColumn, int>>();
			BeginUpdate();
			try
			{
				foreach (XElement e in root.Elements("Column"))
				{
					string name = (string)e.Attribute("Name") ?? "", field = (string)e.Attribute("FieldName") ?? "";
					GridColumn c = Columns.FirstOrDefault(x => name.Length > 0 && x.Name == name) ?? Columns[field];
					if (c == null)
					{
						if (!options.Columns.AddNewColumns)
						{
							continue;
						}
						c = NewColumn();
						Columns.Add(c);
					}
					c.Name = name;
					c.FieldName = field;
					c.Caption = (string)e.Attribute("Caption") ?? "";
					c.width = (int?)e.Attribute("Width") ?? c.width;
					c.sort = Get(e, "SortOrder", ColumnSortOrder.None);
					c.UnboundType = Get(e, "UnboundType", UnboundColumnType.Bound);
					c.UnboundExpression = (string)e.Attribute("UnboundExpression") ?? "";
					c.DisplayFormat.FormatType = Get(e, "FormatType", FormatType.None);
					c.DisplayFormat.FormatString = (string)e.Attribute("FormatString") ?? "";
					if (((string)e.Attribute("ColumnEditName") ?? "").Length > 0)
					{
						c.ColumnEditName = (string)e.Attribute("ColumnEditName");
					}
					if (e.Attribute("Tag") != null)
					{
						c.Tag = (string)e.Attribute("Tag");
					}
					if (c is BandedGridColumn b && this is BandedGridView bv)
					{
						b.RowIndex = (int?)e.Attribute("RowIndex") ?? 0;
						GridBand band = bv.Bands.FirstOrDefault(x => x.Name == (string)e.Attribute("Band")) ?? bv.Bands.FirstOrDefault();
						if (band != null && b.OwnerBand != band)
						{
							b.OwnerBand?.Columns.Remove(b);
							band.Columns.Add(b);
						}
					}
					c.vi = -1;
					order.Add(new KeyValuePair<GridColumn, int>(c, (int?)e.Attribute("VisibleIndex") ?? -1));
					seen.Add(c);
				}
				if (options.Columns.RemoveOldColumns)
				{
					foreach (GridColumn c in Columns.Except(seen).ToList())
					{
						Columns.Remove(c);
					}
				}
				foreach (KeyValuePair<GridColumn, int> p in order.Where(p => p.Value >= 0).OrderBy(p => p.Value))
				{
					MoveColumn(p.Key, p.Value);
				}
				if (options.StoreDataSettings && root.Attribute("Filter") != null)
				{
					filter = CriteriaOperator.Parse((string)root.Attribute("Filter"));
				}
			}
			finally
			{
				EndUpdate();
			}
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

	public enum GridMenuType { User, Summary, Column, Group, Row }

	public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

	public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

	public partial class GridMenuEventArgs : EventArgs
	{
		public GridMenuEventArgs(GridMenuType menuType, GridHitInfo hitInfo)
		{
			MenuType = menuType;
			HitInfo = hitInfo;
		}

		public GridMenuType MenuType { get; }
		public GridHitInfo HitInfo { get; }
		public bool Allow { get; set; } = true;
	}

	public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
	public partial class RowStyleEventArgs : EventArgs
	{
		public RowStyleEventArgs(int rowHandle)
		{
			RowHandle = rowHandle;
		}

		public int RowHandle { get; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}

	public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
	public partial class InitNewRowEventArgs : EventArgs
	{
		public InitNewRowEventArgs(int rowHandle)
		{
			RowHandle = rowHandle;
		}

		public int RowHandle { get; }
	}

	public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);
	public partial class FooterCellCustomDrawEventArgs : EventArgs
	{
		public FooterCellCustomDrawEventArgs(GridColumn column, AppearanceObject appearance)
		{
			Column = column;
			Appearance = appearance;
		}

		public GridColumn Column { get; }
		public AppearanceObject Appearance { get; }
		public bool Handled { get; set; }
	}

	public partial class RowCellStyleEventArgs : EventArgs
	{
		public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue)
		{
			RowHandle = rowHandle;
			Column = column;
			CellValue = cellValue;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object CellValue { get; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}

	public partial class GridOptionsView
	{
		/// <summary>
		/// ShowAutoFilterRow, ShowGroupPanel, ShowBands and ShowFooter are only stored in this
		/// stub. It draws no auto filter row, group panel, band header or footer, whereas
		/// DevExpress does when these are set.
		/// </summary>
		public bool ShowAutoFilterRow { get; set; }
		public bool ShowGroupPanel { get; set; } = true;
		public bool ShowBands { get; set; } = true;
		public bool ShowFooter { get; set; }
		public bool ShowColumnHeaders { get; set; } = true;
		public bool ColumnAutoWidth { get; set; } = true;
		public bool RowAutoHeight { get; set; }
		NewItemRowPosition newRow;
		internal Action changed;
		public NewItemRowPosition NewItemRowPosition { get { return newRow; } set { newRow = value; changed?.Invoke(); } }
	}

	public partial class GridOptionsMenu
	{
		public bool EnableColumnMenu { get; set; } = true;
		public bool EnableFooterMenu { get; set; } = true;
		public bool EnableGroupPanelMenu { get; set; } = true;
	}

	public partial class GridOptionsCustomization
	{
		public bool AllowQuickHideColumns { get; set; } = true;
		public bool UseAdvancedRuntimeCustomization { get; set; }
		public bool ShowSaveLoadLayoutButtons { get; set; } = true;
		public bool AllowFilter { get; set; } = true;
		public bool AllowGroup { get; set; } = true;
	}

	public partial class GridView : ColumnView
	{
		public GridView()
		{
		}

		public GridView(GridControl grid) : base(grid)
		{
		}

		GridOptionsView view;
		public GridOptionsView OptionsView => view ?? (view = this is BandedGridView ? new BandedGridOptionsView { changed = LayoutChanged } : new GridOptionsView { changed = LayoutChanged });
		public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
		public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
		public GridViewAppearances Appearance { get; } = new GridViewAppearances();
		public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
		public int RowHeight { get; set; } = -1;
		public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
		public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
		public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
		public event GridMenuEventHandler ShowGridMenu;
		public event RowStyleEventHandler RowStyle;
		public event InitNewRowEventHandler InitNewRow;
		public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;

		internal void RaiseRowStyle(int h, DataGridViewCellStyle st)
		{
			if (RowStyle != null)
			{
				RowStyleEventArgs e = new RowStyleEventArgs(h);
				RowStyle(this, e);
				Apply(e.Appearance, st);
			}
		}

		// The stand-in does not group rows, so no handle is a group row and none has child rows.
		public bool IsGroupRow(int rowHandle)
		{
			return false;
		}

		public int GetChildRowCount(int rowHandle)
		{
			return 0;
		}

		// A row's cell opens the row menu, a header the column menu, the empty area the user menu.
		internal void RaiseMenu(int rowHandle, GridColumn column, Point p)
		{
			GridMenuType t = rowHandle >= 0 ? GridMenuType.Row : column != null ? GridMenuType.Column : GridMenuType.User;
			ShowGridMenu?.Invoke(this, new GridMenuEventArgs(t, new GridHitInfo { HitPoint = p, RowHandle = rowHandle, Column = column, HitTest = t == GridMenuType.Row ? GridHitTest.RowCell : t == GridMenuType.Column ? GridHitTest.Column : GridHitTest.EmptyRow }));
		}

		internal void OnInitNewRow(int rowHandle)
		{
			InitNewRow?.Invoke(this, new InitNewRowEventArgs(rowHandle));
		}

		public void ColumnsCustomization()
		{
			// In this stub, column customization is a checked list that shows or hides columns.
			// DevExpress opens a customization form from which hidden columns are dragged onto the
			// header panel.
			Form f = new Form { Text = "Spaltenauswahl", Width = 240, Height = 360, FormBorderStyle = FormBorderStyle.SizableToolWindow, StartPosition = FormStartPosition.CenterParent };
			CheckedListBox l = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
			foreach (GridColumn c in Columns.Where(c => c.OptionsColumn.ShowInCustomizationForm))
			{
				l.Items.Add(c, c.Visible);
			}
			l.ItemCheck += (s, e) => ((GridColumn)l.Items[e.Index]).Visible = e.NewValue == CheckState.Checked;
			f.Controls.Add(l);
			f.Show(GridControl?.FindForm());
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public partial class GridCellInfo
	{
		public Rectangle Bounds { get; set; }
		public GridColumn Column { get; set; }
		public int RowHandle { get; set; }
		public BaseEditViewInfo ViewInfo { get; set; }
	}

	public partial class GridGroupRowInfo
	{
		public GridColumn Column { get; set; }
		public string GroupText { get; set; }
		public object EditValue { get; set; }
	}

	public enum GridHitTest { None, RowCell, Column, EmptyRow }

	public partial class GridHitInfo
	{
		public Point HitPoint { get; set; }
		public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
		public GridColumn Column { get; set; }
		public GridHitTest HitTest { get; set; }
		public bool InRow => RowHandle >= 0;
		public bool InRowCell => HitTest == GridHitTest.RowCell;
	}

	public partial class GridRowInfo
	{
		public int RowHandle { get; set; }
		public Rectangle Bounds { get; set; }
	}

	// Row places as the grid shows them; rows scrolled out of view have none.
	public partial class GridViewInfo
	{
		readonly GridView view;

		internal GridViewInfo(GridView view)
		{
			this.view = view;
		}

		public GridRowInfo GetGridRowInfo(int rowHandle)
		{
			DataGridView g = view.IsMain ? view.GridControl.grid : null;
			Rectangle r = g != null && rowHandle >= 0 && rowHandle < g.RowCount ? g.GetRowDisplayRectangle(rowHandle, false) : Rectangle.Empty;
			return r.IsEmpty ? null : new GridRowInfo { RowHandle = rowHandle, Bounds = r };
		}
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	public partial class BandedGridColumn : GridColumn
	{
		public int RowIndex { get; set; }
		public GridBand OwnerBand { get; internal set; }
	}

	public partial class BandedGridColumnCollection : GridColumnCollection
	{
		public BandedGridColumnCollection(ColumnView view) : base(view)
		{
		}

		public new BandedGridColumn this[int index] => (BandedGridColumn)base[index];
		public new BandedGridColumn this[string fieldName] => base[fieldName] as BandedGridColumn;
	}

	public partial class OptionsBand
	{
		public bool ShowCaption { get; set; } = true;
		public bool AllowMove { get; set; } = true;
	}

	public partial class BandedGridOptionsView : GridOptionsView
	{
	}

	public partial class GridBand
	{
		int width = 75;

		public GridBand()
		{
			Columns = new GridBandColumnCollection(this);
		}

		public string Name { get; set; } = "";
		public string Caption { get; set; } = "";
		public bool Visible { get; set; } = true;
		public GridBandColumnCollection Columns { get; }
		public OptionsBand OptionsBand { get; } = new OptionsBand();
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
		public string GetTextCaption() => Caption;

		public int Width
		{
			get { return Columns.Count > 0 ? Columns.Sum(c => c.VisibleWidth) : width; }
			set { width = value; }
		}
	}

	public partial class GridBandColumnCollection : Collection<BandedGridColumn>
	{
		readonly GridBand band;

		public GridBandColumnCollection(GridBand band)
		{
			this.band = band;
		}

		public static explicit operator CollectionBase(GridBandColumnCollection c) => new ClearList(c.Clear);

		protected override void InsertItem(int index, BandedGridColumn item)
		{
			base.InsertItem(index, item);
			item.OwnerBand = band;
		}

		protected override void RemoveItem(int index)
		{
			this[index].OwnerBand = null;
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			foreach (BandedGridColumn c in this)
			{
				c.OwnerBand = null;
			}
			base.ClearItems();
		}
	}

	public partial class GridBandCollection : Collection<GridBand>
	{
		public int VisibleBandCount => this.Count(b => b.Visible);
		public static explicit operator CollectionBase(GridBandCollection c) => new ClearList(c.Clear);

		public void AddRange(GridBand[] bands)
		{
			foreach (GridBand b in bands)
			{
				Add(b);
			}
		}
	}

	public partial class BandedGridView : GridView
	{
		public BandedGridView()
		{
		}

		public BandedGridView(GridControl grid) : base(grid)
		{
		}

		public new BandedGridColumnCollection Columns => (BandedGridColumnCollection)base.Columns;
		public GridBandCollection Bands { get; } = new GridBandCollection();

		internal override GridColumnCollection NewColumns()
		{
			return new BandedGridColumnCollection(this);
		}

		internal override GridColumn NewColumn()
		{
			return new BandedGridColumn();
		}

		internal override void Populated(GridColumn c)
		{
			if (Bands.Count > 0)
			{
				Bands[0].Columns.Add((BandedGridColumn)c);
			}
		}
	}

	public partial class AdvBandedGridView : BandedGridView
	{
		public AdvBandedGridView()
		{
		}

		public AdvBandedGridView(GridControl grid) : base(grid)
		{
		}

		public int MinBandPanelRowCount { get; set; } = 1;
	}
}

namespace DevExpress.XtraGrid.Views.Card
{
	public partial class CardOptionsView
	{
		public bool ShowCardCaption { get; set; } = true;
		public bool ShowCardExpandButton { get; set; } = true;
		public bool ShowQuickCustomizeButton { get; set; } = true;
	}

	public partial class CardView : ColumnView
	{
		/// <summary>
		/// In this stub, a card view is shown by the grid as an ordinary table of rows, as every
		/// ColumnView is. DevExpress draws each record as a card.
		/// </summary>
		public CardView()
		{
		}

		public CardView(GridControl grid) : base(grid)
		{
		}

		public CardOptionsView OptionsView { get; } = new CardOptionsView();
		public string CardCaptionFormat { get; set; } = "";
		public int FocusedCardTopFieldIndex { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.Layout
{
	public enum LayoutViewMode { SingleRecord, Row, Column, MultiRow, MultiColumn, Carousel }

	public partial class LayoutViewOptionsView
	{
		public bool ShowCardCaption { get; set; } = true;
		public bool ShowCardExpandButton { get; set; } = true;
		public LayoutViewMode ViewMode { get; set; } = LayoutViewMode.SingleRecord;
	}

	public partial class LayoutViewOptionsCarouselMode
	{
		public bool StretchCardToViewHeight { get; set; }
	}

	public partial class LayoutViewField : DevExpress.XtraLayout.LayoutControlItem
	{
	}

	public partial class LayoutViewCard : DevExpress.XtraLayout.LayoutControlGroup
	{
	}

	public partial class LayoutViewColumn : GridColumn
	{
		public LayoutViewField LayoutViewField { get; set; }
	}

	public partial class LayoutView : ColumnView
	{
		public LayoutView()
		{
		}

		public LayoutView(GridControl grid) : base(grid)
		{
		}

		public LayoutViewOptionsView OptionsView { get; } = new LayoutViewOptionsView();
		public LayoutViewOptionsCarouselMode OptionsCarouselMode { get; } = new LayoutViewOptionsCarouselMode();
		public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
		public string CardCaptionFormat { get; set; } = "";
		public int CardHorzInterval { get; set; }
		public int CardVertInterval { get; set; }
		public LayoutViewCard TemplateCard { get; set; }

		// The user shows or hides the card's fields.
		public void ShowCustomizationForm()
		{
			// In this stub, a checked list only shows or hides columns. DevExpress opens a
			// customization form where the card's fields and layout are arranged.
			using (Form f = new Form { Text = "Anpassen", Width = 240, Height = 360, StartPosition = FormStartPosition.CenterParent })
			{
				CheckedListBox l = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
				foreach (GridColumn c in Columns)
				{
					l.Items.Add(c, c.Visible);
				}
				l.ItemCheck += (s, e) => ((GridColumn)l.Items[e.Index]).Visible = e.NewValue == CheckState.Checked;
				f.Controls.Add(l);
				f.ShowDialog(GridControl?.FindForm());
			}
		}
	}
}

namespace DevExpress.XtraGrid.Menu
{
    public partial class GridMenuImages
    {
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Editors
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.FilterEditor
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.FooterMath
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Layout.ViewInfo
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Localization
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Registrator
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Repository
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Scrolling
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.Band
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.EditForm.Helpers
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout.Events
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid
{
	// Clears the grid collection it stands for when the caller clears it as a CollectionBase.
	sealed class ClearList : CollectionBase
	{
		readonly Action clear;

		internal ClearList(Action clear)
		{
			this.clear = clear;
		}

		protected override void OnClearComplete()
		{
			clear();
		}
	}

	public partial class GridControl
	{
		public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

		internal void HideSelection(int h)
		{
			if (h >= 0 && h < grid.RowCount)
			{
				grid.Rows[h].Selected = false;
			}
		}

		public void ShowPrintPreview()
		{
			if (MainView is ColumnView v)
			{
				RowPrinter.ShowPreview(v.ExportRows(true), FindForm()?.Text ?? Name);
			}
		}
	}

	public partial class GridSummaryItem
	{
		public SummaryItemType SummaryType { get; set; }
		public string FieldName { get; set; } = "";
		public string DisplayFormat { get; set; } = "";

		public void Assign(GridSummaryItem source)
		{
			SummaryType = source.SummaryType;
			FieldName = source.FieldName;
			DisplayFormat = source.DisplayFormat;
		}
	}

	public partial class GridColumnSummaryItem : GridSummaryItem
	{
		public GridColumnSummaryItem()
		{
		}

		public GridColumnSummaryItem(GridColumn column)
		{
			FieldName = column?.FieldName ?? "";
		}
	}

	public partial class GridGroupSummaryItem : GridSummaryItem
	{
		public GridGroupSummaryItem()
		{
		}

		public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
		{
			SummaryType = summaryType;
			FieldName = fieldName;
			ShowInGroupColumnFooter = showInGroupColumnFooter;
			DisplayFormat = displayFormat;
		}

		public GridColumn ShowInGroupColumnFooter { get; set; }
	}

	public partial class GridGroupSummaryItemCollection : Collection<GridGroupSummaryItem>
	{
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public partial class GridColumnSortInfo
	{
		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
		{
			Column = column;
			SortOrder = sortOrder;
		}

		public GridColumn Column { get; }
		public ColumnSortOrder SortOrder { get; }
	}

	public partial class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
	{
		internal GridColumnSortInfoCollection(IEnumerable<GridColumn> columns)
		{
			foreach (GridColumn c in columns)
			{
				Add(new GridColumnSortInfo(c, c.sort == ColumnSortOrder.None ? ColumnSortOrder.Ascending : c.sort));
			}
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public abstract partial class BaseView
	{
		public void ExportToText(string filePath, TextExportOptions options)
		{
			RowExporter.Export(filePath, ExportRows(options == null || options.TextExportMode == TextExportMode.Text), options ?? new TextExportOptions());
		}

		public void ExportToPdf(string filePath)
		{
			RowExporter.Export(filePath, ExportRows(true), new PdfExportOptions());
		}

		public void ExportToXls(string filePath, XlsExportOptions options)
		{
			RowExporter.Export(filePath, ExportRows(options == null || options.TextExportMode == TextExportMode.Text), options ?? new XlsExportOptions());
		}

		public void ExportToXlsx(string filePath, XlsxExportOptions options)
		{
			RowExporter.Export(filePath, ExportRows(options == null || options.TextExportMode == TextExportMode.Text), options ?? new XlsxExportOptions());
		}

		public void ExportToHtml(string filePath, HtmlExportOptions options)
		{
			RowExporter.Export(filePath, ExportRows(true), options ?? new HtmlExportOptions());
		}
	}

	public partial class ColumnView
	{
		internal event EventHandler FilterChanged;
		public event EventHandler TopRowChanged, StartSorting;
		internal void OnTopRowChanged() => TopRowChanged?.Invoke(this, EventArgs.Empty);

		public void DeleteSelectedRows()
		{
			foreach (object r in GetSelectedRows().Select(GetRow).ToList())
			{
				Remove(r);
			}
			Reload();
		}

		void Remove(object r)
		{
			if (r is DataRowView d)
			{
				d.Delete();
			}
			else if (r != null)
			{
				(GridControl?.Source() as IList)?.Remove(r);
			}
		}
		public event CancelEventHandler ShowingEditor;
		public bool IsEditorFocused => IsMain && GridControl.grid.IsCurrentCellInEditMode;
		// A column is being sized while the grid shows its sizing cursor over a header border (Mono's DataGridView shows VSplit there and keeps it through the drag).
		public bool IsSizingState => IsMain && (GridControl.grid.Cursor == Cursors.SizeWE || GridControl.grid.Cursor == Cursors.VSplit);
		// The stand-in's grid lets the user neither drag columns nor rows.
		public bool IsDraggingState => false;
		public List<GridColumn> SortedColumns => Columns.Where(c => c.group >= 0).OrderBy(c => c.group).Concat(Columns.Where(c => c.group < 0 && c.sort != ColumnSortOrder.None)).ToList();
		public GridColumnSortInfoCollection SortInfo => new GridColumnSortInfoCollection(SortedColumns);

		public ShowButtonModeEnum ShowButtonMode
		{
			get { return Columns.Count > 0 ? Columns[0].ShowButtonMode : ShowButtonModeEnum.Default; }
			set
			{
				foreach (GridColumn c in Columns)
				{
					c.ShowButtonMode = value;
				}
			}
		}

		internal bool CancelEditor()
		{
			CancelEventArgs e = new CancelEventArgs();
			ShowingEditor?.Invoke(this, e);
			return e.Cancel;
		}

		public bool IsRowSelected(int rowHandle) => selected.Contains(rowHandle);

		public bool IsDataRow(int rowHandle) => rowHandle >= 0 && rowHandle < rows.Count;

		public object GetFocusedRow() => GetRow(FocusedRowHandle);

		public int GetFocusedDataSourceRowIndex() => ListIndex(GetFocusedRow());

		public void ClearSelection()
		{
			selected.Clear();
			if (IsMain)
			{
				GridControl.grid.ClearSelection();
			}
		}

		public void DeleteRow(int rowHandle)
		{
			Remove(GetRow(rowHandle));
			Reload();
		}

		public void MakeRowVisible(int rowHandle, bool invalidate)
		{
			DataGridView g = IsMain ? GridControl.grid : null;
			if (g != null && rowHandle >= 0 && rowHandle < g.RowCount && g.GetRowDisplayRectangle(rowHandle, false).IsEmpty)
			{
				g.FirstDisplayedScrollingRowIndex = rowHandle;
			}
			if (invalidate)
			{
				g?.Invalidate();
			}
		}

		// No row is collapsed in the stand-in; expanding a row brings it into view.
		public void SetRowExpanded(int rowHandle, bool expanded)
		{
			if (expanded)
			{
				MakeRowVisible(rowHandle, false);
			}
		}

		public void InvalidateRowCell(int rowHandle, GridColumn column)
		{
			DataGridView g = IsMain ? GridControl.grid : null;
			int c = column == null ? -1 : VisibleColumns.IndexOf(column);
			if (g != null && c >= 0 && c < g.ColumnCount && rowHandle >= 0 && rowHandle < g.RowCount)
			{
				g.InvalidateCell(c, rowHandle);
			}
		}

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
			// This stub's expression editor is a single text box. DevExpress opens an expression
			// editor dialog with lists of functions, operators and fields.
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

		internal override List<string[]> ExportRows(bool displayText)
		{
			List<GridColumn> cols = VisibleColumns;
			List<string[]> list = new List<string[]> { cols.Select(c => c.Caption).ToArray() };
			for (int i = 0; i < RowCount; i++)
			{
				list.Add(cols.Select(c => displayText ? GetRowCellDisplayText(i, c) : Convert.ToString(GetRowCellValue(i, c))).ToArray());
			}
			return list;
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
	public enum NewItemRowPosition { None, Top, Bottom }

	public enum RowVisibleState { Hidden, Visible, Partially }

	public partial class GridOptionsSelection
	{
		public bool MultiSelect { get; set; }
		public bool EnableAppearanceFocusedRow { get; set; } = true;
	}

	public partial class GridOptionsPrint
	{
		public bool PrintBandHeader { get; set; } = true;
	}

	public partial class GridViewAppearances
	{
		public AppearanceObject Row { get; } = new AppearanceObject();
	}

	public partial class GridOptionsMenu
	{
		public bool ShowGroupSummaryEditorItem { get; set; }
	}

	public partial class GridView
	{
		public GridViewInfo GetViewInfo() => new GridViewInfo(this);

		public RowVisibleState IsRowVisible(int rowHandle)
		{
			DataGridView g = IsMain ? GridControl.grid : null;
			int shown = g == null || rowHandle < 0 || rowHandle >= g.RowCount ? 0 : g.GetRowDisplayRectangle(rowHandle, true).Height;
			return shown == 0 ? RowVisibleState.Hidden : shown < g.Rows[rowHandle].Height ? RowVisibleState.Partially : RowVisibleState.Visible;
		}

		// Point in the grid control's client coordinates.
		public GridHitInfo CalcHitInfo(Point p)
		{
			GridHitInfo hi = new GridHitInfo { HitPoint = p };
			if (!IsMain)
			{
				return hi;
			}
			DataGridView g = GridControl.grid;
			DataGridView.HitTestInfo t = g.HitTest(p.X - g.Left, p.Y - g.Top);
			hi.Column = GridControl.Col(t.ColumnIndex);
			if (t.Type == DataGridViewHitTestType.Cell)
			{
				hi.RowHandle = t.RowIndex;
				hi.HitTest = GridHitTest.RowCell;
			}
			else
			{
				hi.HitTest = t.Type == DataGridViewHitTestType.ColumnHeader ? GridHitTest.Column : t.Type == DataGridViewHitTestType.None ? GridHitTest.EmptyRow : GridHitTest.None;
			}
			return hi;
		}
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
