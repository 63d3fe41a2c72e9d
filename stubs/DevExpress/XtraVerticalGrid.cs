// Stand-in for DevExpress.XtraVerticalGrid (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms (PropertyGridControl on PropertyGrid).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraVerticalGrid
{
    public partial class PGridAppearanceCollection : IEnumerable<AppearanceObject>
    {
        public AppearanceObject Category { get; } = new AppearanceObject();
        public AppearanceObject RowHeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject RecordValue { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject DisabledRecordValue { get; } = new AppearanceObject();

        public IEnumerator<AppearanceObject> GetEnumerator()
        {
            return ((IEnumerable<AppearanceObject>)new[] { Category, RowHeaderPanel, RecordValue, FocusedRow, DisabledRecordValue }).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public partial class PGridOptionsMenu
    {
        public bool EnableContextMenu { get; set; } = true;
    }

    public partial class PGridOptionsView
    {
        public bool AutoScaleBands { get; set; }
    }

    public partial class PropertyGridControl : Control, System.ComponentModel.ISupportInitialize
    {
        readonly PropertyGrid grid = new PropertyGrid();

        public PropertyGridControl()
        {
            grid.Dock = DockStyle.Fill;
            grid.ToolbarVisible = false;
            grid.PropertyValueChanged += (s, e) => CellValueChanged?.Invoke(this, e);
            Appearance.RecordValue.Changed += (s, e) => { if (Appearance.RecordValue.Options.UseFont) grid.Font = Appearance.RecordValue.Font; };
            Controls.Add(grid);
        }

        public event PropertyValueChangedEventHandler CellValueChanged;
        public PGridAppearanceCollection Appearance { get; } = new PGridAppearanceCollection();

        public object SelectedObject
        {
            get { return grid.SelectedObject; }
            set { grid.SelectedObject = value; }
        }

        public PGridOptionsMenu OptionsMenu { get; } = new PGridOptionsMenu();
        public PGridOptionsView OptionsView { get; } = new PGridOptionsView();
        public event Events.PropertyGridMenuEventHandler ShowMenu;

        GridItem Root()
        {
            GridItem i = grid.SelectedGridItem;
            while (i?.Parent != null)
            {
                i = i.Parent;
            }
            return i;
        }

        /// <summary>
        /// Unlike DevExpress, which keeps one row collection, this stub builds Rows anew on each
        /// read from the root of the selected grid item, so it is empty while no item is selected.
        /// </summary>
        public Rows.VGridRows Rows => new Rows.VGridRows(Root()?.GridItems);
        public void BeginUpdate() => SuspendLayout();
        public void EndUpdate() => ResumeLayout();
        /// <summary>
        /// RetrieveFields here only refreshes the PropertyGrid and ignores forceUpdate, whereas
        /// DevExpress creates the rows from the selected object's properties.
        /// </summary>
        public void RetrieveFields(bool forceUpdate) => grid.Refresh();
        /// <summary>
        /// PostEditor here only refreshes the grid; in DevExpress it saves the value of the open
        /// cell editor to the selected object.
        /// </summary>
        public void PostEditor() => grid.Refresh();

        public void FullExpandRow(Rows.BaseRow row)
        {
            row.Expanded = true;
            for (int i = 0; i < row.ChildRows.Count; i++)
            {
                FullExpandRow(row.ChildRows[i]);
            }
        }

        // The rows as name and value texts, categories and nested properties indented.
        List<string[]> ExportRows()
        {
            List<string[]> rows = new List<string[]> { new[] { "Name", "Wert" } };
            void Add(GridItemCollection items, string indent)
            {
                foreach (GridItem i in items)
                {
                    rows.Add(new[] { indent + i.Label, i.GridItemType == GridItemType.Property ? Convert.ToString(i.PropertyDescriptor?.Converter?.ConvertToString(i.Value) ?? i.Value) : "" });
                    Add(i.GridItems, indent + "  ");
                }
            }
            if (Root() != null)
            {
                Add(Root().GridItems, "");
            }
            return rows;
        }

        public void ExportToText(string path, DevExpress.XtraPrinting.TextExportOptions options) => DevExpress.XtraPrinting.RowExporter.Export(path, ExportRows(), options);
        public void ExportToPdf(string path) => DevExpress.XtraPrinting.RowExporter.Export(path, ExportRows(), new DevExpress.XtraPrinting.PdfExportOptions());
        public void ExportToXls(string path, DevExpress.XtraPrinting.XlsExportOptions options) => DevExpress.XtraPrinting.RowExporter.Export(path, ExportRows(), options);
        public void ExportToXlsx(string path, DevExpress.XtraPrinting.XlsxExportOptions options) => DevExpress.XtraPrinting.RowExporter.Export(path, ExportRows(), options);
        public void ExportToHtml(string path, DevExpress.XtraPrinting.HtmlExportOptions options) => DevExpress.XtraPrinting.RowExporter.Export(path, ExportRows(), options);
        public void ShowPrintPreview() => DevExpress.XtraPrinting.RowPrinter.ShowPreview(ExportRows(), SelectedObject?.GetType().Name);

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            foreach (Control c in grid.Controls)
            {
                c.MouseUp += (s, me) =>
                {
                    if (me.Button == MouseButtons.Right && OptionsMenu.EnableContextMenu)
                    {
                        DevExpress.Utils.Menu.DXPopupMenu m = new DevExpress.Utils.Menu.DXPopupMenu();
                        ShowMenu?.Invoke(this, new Events.PropertyGridMenuEventArgs(m));
                        if (m.Items.Count > 0)
                        {
                            m.ShowPopup(this, PointToClient(Cursor.Position));
                        }
                    }
                };
            }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void PropertyGridMenuEventHandler(object sender, PropertyGridMenuEventArgs e);
    public partial class PropertyGridMenuEventArgs : System.EventArgs
    {
        public PropertyGridMenuEventArgs(DevExpress.Utils.Menu.DXPopupMenu menu)
        {
            Menu = menu;
        }
        public DevExpress.Utils.Menu.DXPopupMenu Menu { get; }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;

    // A row of the property grid: a grid item of the PropertyGrid with its child rows.
    public partial class BaseRow
    {
        internal readonly GridItem item;
        internal BaseRow(GridItem item)
        {
            this.item = item;
        }
        public bool Expanded { get => item.Expanded; set { if (item.Expandable) item.Expanded = value; } }
        public bool HasChildren => item.GridItems.Count > 0;
        public VGridRows ChildRows => new VGridRows(item.GridItems);
    }

    public partial class VGridRows
    {
        readonly List<BaseRow> rows = new List<BaseRow>();
        internal VGridRows(GridItemCollection items)
        {
            foreach (GridItem i in (IEnumerable)items ?? new GridItem[0])
            {
                rows.Add(new BaseRow(i));
            }
        }
        public int Count => rows.Count;
        public BaseRow this[int index] => rows[index];
    }
}
