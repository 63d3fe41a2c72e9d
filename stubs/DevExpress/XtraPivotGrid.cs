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
        public int Width { get; set; } = 100;
        public int AreaIndex { get; set; }
        public UnboundColumnType UnboundType { get; set; } = UnboundColumnType.Bound;
        public string UnboundExpression { get; set; } = "";
        public PivotGridFieldOptions Options { get; } = new PivotGridFieldOptions();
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

        protected override void InsertItem(int index, PivotGridField item)
        {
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
            view.Dock = DockStyle.Fill;
            view.ReadOnly = true;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.RowHeadersVisible = false;
            Controls.Add(view);
        }

        public PivotGridFieldCollection Fields { get; private set; }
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

        string Key(DataRow r, IEnumerable<PivotGridField> fields)
        {
            return string.Join(" | ", fields.Select(f => f.ValueFormat.GetDisplayText(r[f.FieldName])));
        }

        public void RefreshData()
        {
            if (updates > 0)
            {
                return;
            }
            DataTable src = SourceTable();
            DataTable res = new DataTable("Pivot");
            if (src != null)
            {
                Func<PivotArea, List<PivotGridField>> inArea = a => Fields.Where(f => f.Visible && f.Area == a && src.Columns.Contains(f.FieldName)).OrderBy(f => f.AreaIndex).ToList();
                List<PivotGridField> rows = inArea(PivotArea.RowArea), cols = inArea(PivotArea.ColumnArea), data = inArea(PivotArea.DataArea);
                res.Columns.Add(string.Join(" | ", rows.Select(f => f.ToString())), typeof(string));
                List<string> colKeys = src.Rows.Cast<DataRow>().Select(r => Key(r, cols)).Distinct().OrderBy(k => k).ToList();
                foreach (string ck in colKeys)
                {
                    foreach (PivotGridField d in data)
                    {
                        res.Columns.Add((ck.Length > 0 ? ck + " - " : "") + d, typeof(decimal));
                    }
                }
                foreach (IGrouping<string, DataRow> g in src.Rows.Cast<DataRow>().GroupBy(r => Key(r, rows)).OrderBy(x => x.Key))
                {
                    DataRow nr = res.NewRow();
                    nr[0] = g.Key;
                    int c = 1;
                    foreach (string ck in colKeys)
                    {
                        foreach (PivotGridField d in data)
                        {
                            nr[c++] = g.Where(r => Key(r, cols) == ck).Sum(r => Num(r[d.FieldName]));
                        }
                    }
                    res.Rows.Add(nr);
                }
            }
            Result = res;
            view.DataSource = res;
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

    public partial class PivotGridOptionsChartDataSource
    {
        public bool ChartDataVertical { get; set; } = true;
        public bool SelectionOnly { get; set; } = true;
        public bool ShowColumnTotals { get; set; } = true;
        public bool ShowRowTotals { get; set; } = true;
        public bool ShowColumnGrandTotals { get; set; } = true;
        public bool ShowRowGrandTotals { get; set; } = true;
    }

    public partial class PivotGridOptionsView
    {
        public bool ShowColumnTotals { get; set; } = true;
        public bool ShowRowTotals { get; set; } = true;
        public bool ShowColumnGrandTotals { get; set; } = true;
        public bool ShowRowGrandTotals { get; set; } = true;
        public bool ShowFilterHeaders { get; set; } = true;
    }

    public partial class PivotGridCellSelection
    {
        public Point[] Selection { get; private set; } = new Point[0];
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
            if (Result == null)
                return rows;
            rows.Add(Result.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            rows.AddRange(Result.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(v => Convert.ToString(v)).ToArray()));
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

        // A list of the fields; checking one shows it, unchecking hides it.
        public void FieldsCustomization()
        {
            using (Form f = new Form { Text = "Felder", Size = new Size(260, 360), StartPosition = FormStartPosition.CenterParent })
            {
                CheckedListBox lst = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (PivotGridField p in Fields)
                    lst.Items.Add(p, p.Visible);
                lst.ItemCheck += (s, e) => ((PivotGridField)lst.Items[e.Index]).Visible = e.NewValue == CheckState.Checked;
                f.Controls.Add(lst);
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
