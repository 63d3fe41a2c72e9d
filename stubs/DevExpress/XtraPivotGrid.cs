// Stand-in for DevExpress.XtraPivotGrid (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using System.Drawing;
using System.Globalization;
using System.Xml.Linq;
using DevExpress.Data.PivotGrid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }

    public partial class PivotGridFieldOptions
    {
        public bool AllowEdit { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool ReadOnly { get; set; }
    }

    public partial class PivotGridField
    {
        PivotArea area;
        bool visible = true;
        public string Name { get; set; }
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public object Tag { get; set; }
        /// <summary>
        /// Width is kept but never applied to the grid's columns in this stub, while in the library
        /// it sets the width of the field's column.
        /// </summary>
        public int Width { get; set; } = 100;
        public int AreaIndex { get; set; }
        public UnboundColumnType UnboundType { get; set; } = UnboundColumnType.Bound;
        public string UnboundExpression { get; set; } = "";
        public PivotGridFieldOptions Options { get; } = new PivotGridFieldOptions();
        /// <summary>
        /// CellFormat is never applied here, so cells show plain decimals, while the library
        /// formats the field's data cells with it.
        /// </summary>
        public FormatInfo CellFormat { get; } = new FormatInfo();
        public FormatInfo ValueFormat { get; } = new FormatInfo();
        public PivotGridControl PivotGrid { get; internal set; }

        public PivotArea Area
        {
            get { return area; }
            set { area = value; PivotGrid?.RefreshData(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; PivotGrid?.RefreshData(); }
        }

        public int Index
        {
            get { return PivotGrid == null ? -1 : PivotGrid.Fields.IndexOf(this); }
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Caption) ? FieldName : Caption;
        }
    }

    public partial class PivotGridFieldCollection : Collection<PivotGridField>
    {
        readonly PivotGridControl owner;

        public PivotGridFieldCollection(PivotGridControl owner)
        {
            this.owner = owner;
        }

        public PivotGridField this[string fieldName]
        {
            get { return this.FirstOrDefault(f => f.FieldName == fieldName || f.Name == fieldName); }
        }

        // A shown field added at an area index moves the fields at and after that index of its area one on, as in the library.
        protected override void InsertItem(int index, PivotGridField item)
        {
            if (item.Visible)
            {
                foreach (PivotGridField f in this.Where(f => f.Visible && f.Area == item.Area && f.AreaIndex >= item.AreaIndex))
                    f.AreaIndex++;
            }
            item.PivotGrid = owner;
            base.InsertItem(index, item);
            owner.RefreshData();
        }

        protected override void RemoveItem(int index)
        {
            this[index].PivotGrid = null;
            base.RemoveItem(index);
            owner.RefreshData();
        }

        protected override void ClearItems()
        {
            foreach (PivotGridField f in this)
            {
                f.PivotGrid = null;
            }
            base.ClearItems();
            owner.RefreshData();
        }
    }

    public partial class PivotGridStyleFormatCondition
    {
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public partial class PivotGridFormatConditionCollection : Collection<PivotGridStyleFormatCondition>
    {
    }

    public partial class PivotGridControl : Control
    {
        readonly DataGridView view = new DataGridView();
        object dataSource;
        int updates;

        public PivotGridControl()
        {
            Fields = new PivotGridFieldCollection(this);
            OptionsView.Owner = this;
            OptionsChartDataSource.Owner = this;
            view.Dock = DockStyle.Fill;
            view.ReadOnly = true;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.RowHeadersVisible = false;
            Controls.Add(view);
        }

        public PivotGridFieldCollection Fields { get; private set; }
        /// <summary>
        /// Format conditions are stored but never applied in this stub; the library paints the
        /// cells that match a condition with its appearance.
        /// </summary>
        public PivotGridFormatConditionCollection FormatConditions { get; } = new PivotGridFormatConditionCollection();
        public DataTable Result { get; private set; }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; RefreshData(); }
        }

        public void BeginUpdate()
        {
            updates++;
        }

        public void EndUpdate()
        {
            if (updates > 0 && --updates == 0)
            {
                RefreshData();
            }
        }

        DataTable SourceTable()
        {
            DataTable t = dataSource as DataTable ?? (dataSource as DataView)?.ToTable() ?? (dataSource as DataSet)?.Tables.Cast<DataTable>().FirstOrDefault();
            if (t == null)
            {
                return null;
            }
            t = t.Copy();
            foreach (PivotGridField f in Fields.Where(x => x.UnboundType != UnboundColumnType.Bound && !t.Columns.Contains(x.FieldName)))
            {
                try
                {
                    // An unbound field is evaluated here as a System.Data DataColumn expression,
                    // whose syntax is not the library's criteria language; if adding that column
                    // throws, the field gets an untyped column with no values instead.
                    t.Columns.Add(f.FieldName, f.UnboundType == UnboundColumnType.String ? typeof(string) : f.UnboundType == UnboundColumnType.DateTime ? typeof(DateTime) : f.UnboundType == UnboundColumnType.Boolean ? typeof(bool) : typeof(decimal), f.UnboundExpression ?? "");
                }
                catch (Exception)
                {
                    t.Columns.Add(f.FieldName, typeof(object));
                }
            }
            return t;
        }

        static decimal Num(object v)
        {
            decimal d;
            return v is IConvertible && !(v is DBNull) && decimal.TryParse(Convert.ToString(v), out d) ? d : 0m;
        }

        // A row or column item of the result: its label and the key (or key prefix, for a total) its source rows carry; a null key takes all rows (grand total).
        sealed class PivotItem
        {
            public string Label;
            public string[] Key;
        }

        // Sorts key parts as numbers where both are numbers, otherwise as text.
        static int ComparePart(string a, string b)
        {
            decimal x, y;
            // Items are ordered by their display text in this stub, as numbers where both parts
            // parse, whereas the library sorts by the underlying values, so formatted dates can
            // come out in another order.
            return decimal.TryParse(a, out x) && decimal.TryParse(b, out y) ? x.CompareTo(y) : string.Compare(a, b, StringComparison.CurrentCulture);
        }

        // The values of the area's fields, then (with totals) a total after each group of an outer field's value, then (with grand totals) the grand total.
        static List<PivotItem> Items(IEnumerable<string[]> keys, int n, bool totals, bool grandTotal)
        {
            List<PivotItem> items = new List<PivotItem>();
            if (n == 0)
            {
                items.Add(new PivotItem { Label = "", Key = null });
                return items;
            }
            List<string[]> sorted = keys.GroupBy(k => string.Join("\u0001", k)).Select(g => g.First()).ToList();
            sorted.Sort((a, b) =>
            {
                for (int i = 0; i < n; i++)
                {
                    int c = ComparePart(a[i], b[i]);
                    if (c != 0)
                        return c;
                }
                return 0;
            });
            for (int k = 0; k < sorted.Count; k++)
            {
                items.Add(new PivotItem { Label = string.Join(" | ", sorted[k]), Key = sorted[k] });
                if (totals)
                {
                    for (int len = n - 1; len >= 1; len--)
                    {
                        if (k + 1 < sorted.Count && sorted[k + 1].Take(len).SequenceEqual(sorted[k].Take(len)))
                            break;
                        string[] prefix = sorted[k].Take(len).ToArray();
                        items.Add(new PivotItem { Label = string.Join(" | ", prefix) + " Summe", Key = prefix });
                    }
                }
            }
            if (grandTotal)
                items.Add(new PivotItem { Label = "Gesamtsumme", Key = null });
            return items;
        }

        static bool Matches(string[] rowKey, PivotItem item)
        {
            if (item.Key == null)
                return true;
            for (int i = 0; i < item.Key.Length; i++)
            {
                if (rowKey[i] != item.Key[i])
                    return false;
            }
            return true;
        }

        // The field's summary (SummaryType) over the values of the rows.
        static decimal Summary(IEnumerable<DataRow> rows, PivotGridField d)
        {
            List<object> values = rows.Select(r => r[d.FieldName]).Where(v => v != null && !(v is DBNull)).ToList();
            switch (d.SummaryType)
            {
                case PivotSummaryType.Count:
                    return values.Count;
                case PivotSummaryType.Average:
                    return values.Count == 0 ? 0m : values.Average(v => Num(v));
                case PivotSummaryType.Min:
                    return values.Count == 0 ? 0m : values.Min(v => Num(v));
                case PivotSummaryType.Max:
                    return values.Count == 0 ? 0m : values.Max(v => Num(v));
                default:
                    return values.Sum(v => Num(v));
            }
        }

        // The pivot of the source: one row per row-area value, one column per column-area value and data field; totals and grand totals as asked.
        DataTable Build(DataTable src, bool rowTotals, bool columnTotals, bool rowGrandTotals, bool columnGrandTotals)
        {
            DataTable res = new DataTable("Pivot");
            Func<PivotArea, List<PivotGridField>> inArea = a => Fields.Where(f => f.Visible && f.Area == a && src.Columns.Contains(f.FieldName)).OrderBy(f => f.AreaIndex).ToList();
            List<PivotGridField> rows = inArea(PivotArea.RowArea), cols = inArea(PivotArea.ColumnArea), data = inArea(PivotArea.DataArea);
            List<DataRow> all = src.Rows.Cast<DataRow>().ToList();
            Dictionary<DataRow, string[]> rowKeys = all.ToDictionary(r => r, r => rows.Select(f => f.ValueFormat.GetDisplayText(r[f.FieldName])).ToArray());
            Dictionary<DataRow, string[]> colKeys = all.ToDictionary(r => r, r => cols.Select(f => f.ValueFormat.GetDisplayText(r[f.FieldName])).ToArray());
            List<PivotItem> rowItems = Items(rowKeys.Values, rows.Count, rowTotals, rowGrandTotals);
            List<PivotItem> colItems = Items(colKeys.Values, cols.Count, columnTotals, columnGrandTotals);
            res.Columns.Add(string.Join(" | ", rows.Select(f => f.ToString())), typeof(string));
            foreach (PivotItem ci in colItems)
            {
                foreach (PivotGridField d in data)
                {
                    res.Columns.Add((ci.Label.Length > 0 ? ci.Label + " - " : "") + d, typeof(decimal));
                }
            }
            foreach (PivotItem ri in rowItems)
            {
                List<DataRow> inRow = all.Where(r => Matches(rowKeys[r], ri)).ToList();
                DataRow nr = res.NewRow();
                nr[0] = ri.Label;
                int c = 1;
                foreach (PivotItem ci in colItems)
                {
                    List<DataRow> inCell = inRow.Where(r => Matches(colKeys[r], ci)).ToList();
                    foreach (PivotGridField d in data)
                    {
                        // A cell with no source rows gets 0 here for every summary type, where the
                        // library leaves such a cell empty.
                        nr[c++] = Summary(inCell, d);
                    }
                }
                res.Rows.Add(nr);
            }
            return res;
        }

        // The table as the grid draws it (with the totals of OptionsView) and as the chart reads it (with those of OptionsChartDataSource).
        internal DataTable Shown { get; private set; }
        internal DataTable ChartResult { get; private set; }

        public void RefreshData()
        {
            if (updates > 0)
            {
                return;
            }
            DataTable src = SourceTable();
            if (src == null)
            {
                Result = Shown = ChartResult = new DataTable("Pivot");
            }
            else
            {
                Result = Build(src, false, false, false, false);
                Shown = Build(src, OptionsView.ShowRowTotals, OptionsView.ShowColumnTotals, OptionsView.ShowRowGrandTotals, OptionsView.ShowColumnGrandTotals);
                ChartResult = Build(src, OptionsChartDataSource.ShowRowTotals, OptionsChartDataSource.ShowColumnTotals, OptionsChartDataSource.ShowRowGrandTotals, OptionsChartDataSource.ShowColumnGrandTotals);
            }
            view.DataSource = Shown;
        }
    }
}

namespace DevExpress.XtraPivotGrid.Data
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.Data.PivotGrid
{
    public enum PivotSummaryType { Sum, Count, Average, Min, Max }
    public enum PivotSummaryDisplayType { Default, PercentOfColumn, PercentOfRow, PercentOfGrandTotal }
}

namespace DevExpress.XtraPivotGrid
{
    public enum PivotGroupInterval { Default, Date, DateDay, DateMonth, DateQuarter, DateYear }

    public partial class PivotGridField
    {
        PivotGroupInterval groupInterval;

        public PivotGridField()
        {
        }

        public PivotGridField(string fieldName, PivotArea area)
        {
            FieldName = fieldName;
            this.area = area;
        }

        public int ImageIndex { get; set; } = -1;
        public PivotSummaryType SummaryType { get; set; }
        /// <summary>
        /// SummaryDisplayType is stored but never applied; the stub always shows the plain summary,
        /// while the library can show it as a percentage of the column, row or grand total.
        /// </summary>
        public PivotSummaryDisplayType SummaryDisplayType { get; set; }

        // The field's values are grouped by their display text, so a date interval is a date format.
        public PivotGroupInterval GroupInterval
        {
            get { return groupInterval; }
            set
            {
                groupInterval = value;
                ValueFormat.FormatType = value == PivotGroupInterval.Default ? FormatType.None : FormatType.DateTime;
                ValueFormat.Format = value == PivotGroupInterval.DateQuarter ? QuarterFormat.Instance : null;
                // These intervals keep the year: DateMonth gives 2024-03, DateQuarter 2024 Q1 and
                // DateDay the whole date, while the library's DateMonth, DateQuarter and DateDay
                // group by month, quarter or day number across all years.
                ValueFormat.FormatString = value == PivotGroupInterval.DateYear ? "yyyy" : value == PivotGroupInterval.DateQuarter ? "Q" : value == PivotGroupInterval.DateMonth ? "yyyy-MM" : value == PivotGroupInterval.Default ? "" : "yyyy-MM-dd";
                PivotGrid?.RefreshData();
            }
        }
    }

    // "Q" formats a date as its year and quarter (2024 Q3).
    sealed class QuarterFormat : IFormatProvider, ICustomFormatter
    {
        public static readonly QuarterFormat Instance = new QuarterFormat();
        public object GetFormat(Type t) { return t == typeof(ICustomFormatter) ? this : null; }
        public string Format(string format, object arg, IFormatProvider p)
        {
            if (format == "Q" && arg is DateTime)
            {
                DateTime d = (DateTime)arg;
                return d.Year + " Q" + ((d.Month + 2) / 3);
            }
            return arg is IFormattable ? ((IFormattable)arg).ToString(format, CultureInfo.CurrentCulture) : Convert.ToString(arg);
        }
    }

    public partial class PivotGridFieldCollection
    {
        public PivotGridField FieldByName(string name)
        {
            return this.FirstOrDefault(f => f.Name == name) ?? this.FirstOrDefault(f => f.FieldName == name);
        }
    }

    // The totals options: changing one recomputes the pivot, as the library redraws it.
    public abstract class PivotGridTotalsOptions
    {
        bool columnTotals = true, rowTotals = true, columnGrandTotals = true, rowGrandTotals = true;
        internal PivotGridControl Owner;
        public bool ShowColumnTotals { get { return columnTotals; } set { columnTotals = value; Owner?.RefreshData(); } }
        public bool ShowRowTotals { get { return rowTotals; } set { rowTotals = value; Owner?.RefreshData(); } }
        public bool ShowColumnGrandTotals { get { return columnGrandTotals; } set { columnGrandTotals = value; Owner?.RefreshData(); } }
        public bool ShowRowGrandTotals { get { return rowGrandTotals; } set { rowGrandTotals = value; Owner?.RefreshData(); } }
    }

    public partial class PivotGridOptionsChartDataSource : PivotGridTotalsOptions
    {
        public bool ChartDataVertical { get; set; } = true;
        public bool SelectionOnly { get; set; } = true;
    }

    public partial class PivotGridOptionsView : PivotGridTotalsOptions
    {
        public bool ShowFilterHeaders { get; set; } = true;
    }

    public partial class PivotGridCellSelection
    {
        public Point[] Selection { get; private set; } = new Point[0];
        /// <summary>
        /// The selection is only stored here and nothing is highlighted in the grid, unlike the
        /// library, which selects those cells.
        /// </summary>
        public void SetSelection(Point[] points) { Selection = points ?? new Point[0]; }
    }

    public partial class PivotGridCells
    {
        readonly PivotGridControl owner;
        internal PivotGridCells(PivotGridControl c) { owner = c; }
        public int ColumnCount { get { return owner.Result == null ? 0 : Math.Max(0, owner.Result.Columns.Count - 1); } }
        public int RowCount { get { return owner.Result == null ? 0 : owner.Result.Rows.Count; } }
        public PivotGridCellSelection MultiSelection { get; } = new PivotGridCellSelection();
    }

    public partial class PivotGridPrefilter
    {
        public bool Visible { get; set; }
        public void ChangePrefilterVisible() { Visible = !Visible; }
    }

    public partial class PivotGridControl : System.ComponentModel.ISupportInitialize
    {
        PivotGridCells cells;
        // The designer's BeginInit/EndInit hold the result back as BeginUpdate/EndUpdate do.
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        public event EventHandler BeginRefresh;
        public event EventHandler EndRefresh;
        public PivotGridOptionsChartDataSource OptionsChartDataSource { get; } = new PivotGridOptionsChartDataSource();
        public PivotGridOptionsView OptionsView { get; } = new PivotGridOptionsView();
        public PivotGridCells Cells { get { return cells ?? (cells = new PivotGridCells(this)); } }
        public PivotGridPrefilter Prefilter { get; } = new PivotGridPrefilter();
        public object HeaderImages { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        // Raised around a refresh by the code that recomputes the result.
        internal void OnBeginRefresh() { BeginRefresh?.Invoke(this, EventArgs.Empty); }
        internal void OnEndRefresh() { EndRefresh?.Invoke(this, EventArgs.Empty); }

        List<string[]> ExportRows()
        {
            List<string[]> rows = new List<string[]>();
            if (Shown == null)
                return rows;
            rows.Add(Shown.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            rows.AddRange(Shown.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(v => Convert.ToString(v)).ToArray()));
            return rows;
        }

        public void ExportToPdf(string path) { RowExporter.Export(path, ExportRows(), new PdfExportOptions()); }
        public void ExportToHtml(string path) { RowExporter.Export(path, ExportRows(), new HtmlExportOptions()); }
        public void ExportToXls(string path) { RowExporter.Export(path, ExportRows(), new XlsExportOptions()); }
        public void ExportToCsv(string path) { RowExporter.Export(path, ExportRows(), new TextExportOptions(";")); }
        public void ShowPrintPreview() { RowPrinter.ShowPreview(ExportRows(), Text); }

        public void ExportToImage(string path, ImageExportOptions options)
        {
            using (Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                bmp.Save(path, options.Format);
            }
        }

        // The layout is each field's place and grouping.
        public void SaveLayoutToXml(string path)
        {
            // The layout written here is the stub's own small XML, not the library's layout
            // format, so a file saved by one cannot be restored by the other.
            new XElement("PivotLayout", Fields.Select(f => new XElement("Field", new XAttribute("FieldName", f.FieldName), new XAttribute("Area", f.Area), new XAttribute("AreaIndex", f.AreaIndex),
                new XAttribute("Visible", f.Visible), new XAttribute("GroupInterval", f.GroupInterval), new XAttribute("SummaryType", f.SummaryType), new XAttribute("Caption", f.Caption ?? "")))).Save(path);
        }

        public void RestoreLayoutFromXml(string path)
        {
            BeginUpdate();
            try
            {
                foreach (XElement e in XElement.Load(path).Elements("Field"))
                {
                    PivotGridField f = Fields.FieldByName((string)e.Attribute("FieldName"));
                    if (f == null)
                        continue;
                    f.Area = (PivotArea)Enum.Parse(typeof(PivotArea), (string)e.Attribute("Area"));
                    f.AreaIndex = (int)e.Attribute("AreaIndex");
                    f.Visible = (bool)e.Attribute("Visible");
                    f.GroupInterval = (PivotGroupInterval)Enum.Parse(typeof(PivotGroupInterval), (string)e.Attribute("GroupInterval"));
                    f.SummaryType = (PivotSummaryType)Enum.Parse(typeof(PivotSummaryType), (string)e.Attribute("SummaryType"));
                    f.Caption = (string)e.Attribute("Caption");
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        // The field list: checking a field shows it, unchecking hides it; the area chosen below puts the selected field into the rows, columns, data or filter (last in that area), as dragging it there does in the library.
        public void FieldsCustomization()
        {
            using (Form f = new Form { Text = "Felder", Size = new Size(280, 400), StartPosition = FormStartPosition.CenterParent })
            {
                string[] areaNames = { "Zeilen", "Spalten", "Filter", "Daten" };
                CheckedListBox lst = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, Name = "lstFields" };
                ComboBox cmbArea = new ComboBox { Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList, Name = "cmbArea" };
                Label lblArea = new Label { Dock = DockStyle.Bottom, Text = "Bereich:", AutoSize = false, Height = 18 };
                Button btnClose = new Button { Dock = DockStyle.Bottom, Text = "Schließen", DialogResult = DialogResult.OK, Name = "btnClose" };
                cmbArea.Items.AddRange(areaNames);
                foreach (PivotGridField p in Fields)
                    lst.Items.Add(p, p.Visible);
                lst.ItemCheck += (s, e) => ((PivotGridField)lst.Items[e.Index]).Visible = e.NewValue == CheckState.Checked;
                lst.SelectedIndexChanged += (s, e) =>
                {
                    PivotGridField p = lst.SelectedItem as PivotGridField;
                    cmbArea.SelectedIndex = p == null ? -1 : (int)p.Area;
                };
                cmbArea.SelectionChangeCommitted += (s, e) =>
                {
                    PivotGridField p = lst.SelectedItem as PivotGridField;
                    if (p == null || cmbArea.SelectedIndex < 0 || (int)p.Area == cmbArea.SelectedIndex && p.Visible)
                        return;
                    PivotArea area = (PivotArea)cmbArea.SelectedIndex;
                    BeginUpdate();
                    p.AreaIndex = Fields.Where(x => x != p && x.Visible && x.Area == area).Select(x => x.AreaIndex + 1).DefaultIfEmpty(0).Max();
                    p.Area = area;
                    p.Visible = true;
                    EndUpdate();
                    lst.SetItemChecked(lst.SelectedIndex, true);
                };
                f.Controls.Add(lst);
                f.Controls.Add(lblArea);
                f.Controls.Add(cmbArea);
                f.Controls.Add(btnClose);
                f.AcceptButton = f.CancelButton = btnClose;
                f.ShowDialog(FindForm());
            }
        }
    }
}

namespace DevExpress.XtraPrinting
{
    public partial class ImageExportOptions : ExportOptionsBase
    {
        public ImageExportOptions(System.Drawing.Imaging.ImageFormat format) { Format = format; }
        public System.Drawing.Imaging.ImageFormat Format { get; set; }
    }
}
