// Stand-in for DevExpress.XtraPivotGrid (DevExpress is not served by any registry here): the members frmPivotGrid calls beyond XtraPivotGrid.cs — date grouping of a field, summary settings, options, cell selection, layout in XML, export and print of the pivot result.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data.PivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.Utils;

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

    public partial class PivotGridControl
    {
        PivotGridCells cells;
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
