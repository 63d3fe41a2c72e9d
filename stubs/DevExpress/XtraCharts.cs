// Stand-in for DevExpress.XtraCharts (DevExpress is not served by any registry here): only the members that the project's code calls. A chart holds its series and their points (given or read from a bound data source) and draws them plainly as bars, lines or a pie with title, axes, labels and legend; it exports as an image or as a file of its points.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraCharts
{
    /// <summary>
    /// Imitates a chart control with its series, views, labels, axes and diagrams. A series draws
    /// either the points it was given or points read row by row from a bound source. When the
    /// control has a data source and its Series list is read while empty, it builds series through
    /// its series template. Painting lays out the titles, then the legend, then either one pie or a
    /// bar and line plot scaled over all visible series. Views only set flags that pick the diagram
    /// kind and the drawing style, and most other options are only stored. Export draws the same
    /// picture to a bitmap, or writes one row per point.
    /// </summary>
    public enum ViewType { Bar, StackedBar, Pie, Point, Line, Area, Bubble, Stock, CandleStick, SideBySideRangeBar, RangeBar, SideBySideGantt, Gantt, PolarPoint, PolarLine, PolarArea, Bar3D, StackedBar3D, ManhattanBar, Pie3D }
    public enum ScaleType { Qualitative, Numerical, DateTime, Auto }
    public enum NumericFormat { General, Scientific, FixedPoint, Currency, Percent, Number }
    public enum DateTimeFormat { General, ShortDate, LongDate, ShortTime, LongTime, MonthAndDay, MonthAndYear, Custom }
    public enum DateTimeMeasurementUnit { Millisecond, Second, Minute, Hour, Day, Week, Month, Quarter, Year }
    public enum PointView { Argument, Values, ArgumentAndValues, SeriesName, Undefined }
    public enum ResolveOverlappingMode { None, Default, HideOverlapped, JustifyAroundPoint, JustifyAllAroundPoint }
    public enum FillMode { Empty, Solid, Gradient, Hatch }

    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);

    public partial class CustomDrawSeriesPointEventArgs : EventArgs
    {
        public CustomDrawSeriesPointEventArgs(Series series, SeriesPoint point, string labelText) { Series = series; SeriesPoint = point; LabelText = labelText; }
        public Series Series { get; }
        public SeriesPoint SeriesPoint { get; }
        public string LabelText { get; set; }
    }

    public partial class ChartElement : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class SeriesPoint
    {
        public SeriesPoint(object argument, params double[] values) { Argument = argument; Values = values; }
        public SeriesPoint(object argument, object[] values, int id) { Argument = argument; Values = values.Select(v => Convert.ToDouble(v, CultureInfo.CurrentCulture)).ToArray(); Tag = id; }
        public object Argument { get; set; }
        public double[] Values { get; set; }
        public object Tag { get; set; }
        public double Value => Values != null && Values.Length > 0 ? Values[0] : 0;
    }

    public partial class SeriesPointCollection : Collection<SeriesPoint>
    {
        internal ChartControl Chart;
        public void AddRange(SeriesPoint[] points) { foreach (SeriesPoint p in points) Add(p); }
        protected override void InsertItem(int index, SeriesPoint item) { base.InsertItem(index, item); Chart?.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); Chart?.Invalidate(); }
    }

    public partial class ValueDataMemberCollection : Collection<string>
    {
        public void AddRange(string[] members) { foreach (string m in members) Add(m); }
    }

    public partial class FillStyle
    {
        public FillMode FillMode { get; set; }
    }

    public partial class SeriesLabelBase : ChartElement
    {
        public bool Visible { get; set; } = true;
        public bool LineVisible { get; set; }
        public bool Antialiasing { get; set; }
        /// <summary>
        /// The overlap mode and indent are only stored and never read while drawing, so labels can
        /// overlap here; DevExpress uses these settings to move overlapping labels apart or hide
        /// them.
        /// </summary>
        public ResolveOverlappingMode ResolveOverlappingMode { get; set; }
        public int ResolveOverlappingMinIndent { get; set; }
        public FillStyle FillStyle { get; } = new FillStyle();
    }

    public partial class SideBySideBarSeriesLabel : SeriesLabelBase { }
    public partial class StackedBarSeriesLabel : SeriesLabelBase { }
    public partial class Bar3DSeriesLabel : SeriesLabelBase { }
    public partial class StackedBar3DSeriesLabel : SeriesLabelBase { }
    public partial class PointSeriesLabel : SeriesLabelBase { }
    public partial class PieSeriesLabel : SeriesLabelBase { }
    public partial class Pie3DSeriesLabel : PieSeriesLabel { }

    public partial class SeriesViewBase : ChartElement
    {
        internal virtual bool IsPie => false;
        internal virtual bool IsLine => false;
        internal virtual bool IsStacked => false;
        internal virtual bool Is3D => false;
        internal virtual SeriesLabelBase CreateLabel() => new SideBySideBarSeriesLabel();
    }

    public partial class SideBySideBarSeriesView : SeriesViewBase { }
    public partial class StackedBarSeriesView : SeriesViewBase { internal override bool IsStacked => true; internal override SeriesLabelBase CreateLabel() => new StackedBarSeriesLabel(); }
    public partial class SideBySideBar3DSeriesView : SeriesViewBase { internal override bool Is3D => true; internal override SeriesLabelBase CreateLabel() => new Bar3DSeriesLabel(); }
    public partial class ManhattanBarSeriesView : SideBySideBar3DSeriesView { }
    public partial class StackedBar3DSeriesView : SideBySideBar3DSeriesView { internal override bool IsStacked => true; internal override SeriesLabelBase CreateLabel() => new StackedBar3DSeriesLabel(); }
    public partial class PointSeriesView : SeriesViewBase { internal override bool IsLine => true; internal override SeriesLabelBase CreateLabel() => new PointSeriesLabel(); }
    public partial class LineSeriesView : PointSeriesView { }
    public partial class AreaSeriesView : PointSeriesView { }
    public partial class PieSeriesView : SeriesViewBase { internal override bool IsPie => true; internal override SeriesLabelBase CreateLabel() => new PieSeriesLabel(); }
    public partial class Pie3DSeriesView : PieSeriesView { internal override bool Is3D => true; internal override SeriesLabelBase CreateLabel() => new Pie3DSeriesLabel(); }

    public partial class NumericOptions
    {
        public NumericFormat Format { get; set; }
        public int Precision { get; set; } = 2;

        internal string Text(double v, double total)
        {
            switch (Format)
            {
                case NumericFormat.Currency: return v.ToString("C" + Precision);
                case NumericFormat.Percent: return (total == 0 ? 0 : v / total).ToString("P" + Precision);
                case NumericFormat.FixedPoint: return v.ToString("F" + Precision);
                case NumericFormat.Number: return v.ToString("N" + Precision);
                case NumericFormat.Scientific: return v.ToString("E" + Precision);
                default: return v.ToString("G");
            }
        }
    }

    public partial class PointOptions : ChartElement
    {
        public PointView PointView { get; set; } = PointView.Values;
        public NumericOptions ValueNumericOptions { get; } = new NumericOptions();
    }

    public partial class PiePointOptions : PointOptions { }

    public partial class SeriesBase : ChartElement
    {
        SeriesViewBase view = new SideBySideBarSeriesView();
        internal ChartControl Chart;
        public SeriesLabelBase Label { get; set; } = new SideBySideBarSeriesLabel();
        public PointOptions PointOptions { get; set; } = new PointOptions();
        public string ArgumentDataMember { get; set; } = "";
        public ValueDataMemberCollection ValueDataMembers { get; } = new ValueDataMemberCollection();
        public ScaleType ArgumentScaleType { get; set; } = ScaleType.Auto;
        public ScaleType ValueScaleType { get; set; } = ScaleType.Numerical;

        public SeriesViewBase View
        {
            get { return view; }
            set { view = value ?? new SideBySideBarSeriesView(); if (Chart?.SeriesTemplate == this) Chart.OnViewChanged(view); else Chart?.Invalidate(); }
        }

        public void ChangeView(ViewType type)
        {
            SeriesViewBase v;
            switch (type)
            {
                case ViewType.Pie: v = new PieSeriesView(); break;
                case ViewType.Pie3D: v = new Pie3DSeriesView(); break;
                case ViewType.Line: case ViewType.PolarLine: v = new LineSeriesView(); break;
                case ViewType.Point: case ViewType.Bubble: case ViewType.PolarPoint: v = new PointSeriesView(); break;
                case ViewType.Area: case ViewType.PolarArea: v = new AreaSeriesView(); break;
                case ViewType.StackedBar: v = new StackedBarSeriesView(); break;
                case ViewType.Bar3D: v = new SideBySideBar3DSeriesView(); break;
                case ViewType.StackedBar3D: v = new StackedBar3DSeriesView(); break;
                case ViewType.ManhattanBar: v = new ManhattanBarSeriesView(); break;
                // Stock, candle-stick, range bar and Gantt types fall back to side-by-side bars
                // here. Bubble and polar types become the plain point, line or area view.
                // DevExpress creates a view of each named type instead.
                default: v = new SideBySideBarSeriesView(); break;
            }
            bool visible = Label.Visible;
            Label = v.CreateLabel();
            Label.Visible = visible;
            View = v;
        }
    }

    public partial class Series : SeriesBase
    {
        public Series() { }

        public Series(string name, ViewType type) : this()
        {
            Name = name;
            ChangeView(type);
        }

        public string Name { get; set; } = "";
        public string LegendText { get; set; } = "";
        public object Tag { get; set; }
        public object DataSource { get; set; }
        public bool Visible { get; set; } = true;
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();

        // The points drawn: read from the bound DataSource through ArgumentDataMember and ValueDataMembers, or the points given.
        internal List<SeriesPoint> ActualPoints()
        {
            if (DataSource == null || string.IsNullOrEmpty(ArgumentDataMember) || ValueDataMembers.Count == 0)
            {
                return Points.ToList();
            }
            return ChartControl.Rows(DataSource).Select(r => new SeriesPoint(ChartControl.Field(r, ArgumentDataMember), ValueDataMembers.Select(m => ChartControl.Number(ChartControl.Field(r, m))).ToArray())).ToList();
        }
    }

    public partial class SeriesCollection : Collection<Series>
    {
        internal ChartControl Chart;
        public void AddRange(Series[] series) { foreach (Series s in series) Add(s); }

        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            item.Chart = Chart;
            item.Points.Chart = Chart;
            Chart?.Invalidate();
        }

        protected override void ClearItems() { base.ClearItems(); Chart?.Invalidate(); }
    }

    public partial class Shadow
    {
        public bool Visible { get; set; }
    }

    public partial class Legend : ChartElement
    {
        public bool Visible { get; set; } = true;
        public bool Antialiasing { get; set; }
        public bool EquallySpacedItems { get; set; } = true;
        public Size MarkerSize { get; set; } = new Size(12, 12);
        public Shadow Shadow { get; } = new Shadow();
    }

    public partial class ChartTitle : ChartElement
    {
        public string Text { get; set; } = "";
        public Font Font { get; set; }
    }

    public partial class ChartTitleCollection : Collection<ChartTitle>
    {
        public void AddRange(ChartTitle[] titles) { foreach (ChartTitle t in titles) Add(t); }
    }

    public partial class AxisLabel : ChartElement
    {
        public int Angle { get; set; }
        public bool Antialiasing { get; set; }
        public bool Staggered { get; set; }
    }

    public partial class ScrollingRange
    {
        public bool SideMarginsEnabled { get; set; }
    }

    public partial class AxisRange
    {
        public bool SideMarginsEnabled { get; set; }
        public ScrollingRange ScrollingRange { get; } = new ScrollingRange();
    }

    public partial class DateTimeOptions
    {
        public DateTimeFormat Format { get; set; }
        public string FormatString { get; set; } = "";
    }

    public partial class Tickmarks
    {
        public int Length { get; set; } = 5;
    }

    public partial class Axis : ChartElement
    {
        public AxisLabel Label { get; } = new AxisLabel();
        public AxisRange Range { get; } = new AxisRange();
        public NumericOptions NumericOptions { get; } = new NumericOptions { Precision = 0 };
        public DateTimeOptions DateTimeOptions { get; } = new DateTimeOptions();
        public DateTimeMeasurementUnit DateTimeGridAlignment { get; set; } = DateTimeMeasurementUnit.Day;
        public int MinorCount { get; set; } = 2;
        public Tickmarks Tickmarks { get; } = new Tickmarks();
        public bool Visible { get; set; } = true;
        public string VisibleInPanesSerializable { get; set; } = "";

        internal string ArgumentText(object arg)
        {
            if (arg is DateTime)
            {
                DateTime d = (DateTime)arg;
                // Only a Custom format with a non-empty format string is honoured; every other
                // DateTimeFormat prints the short date here. DevExpress formats arguments by the
                // chosen format, such as LongDate or MonthAndYear.
                return DateTimeOptions.Format == DateTimeFormat.Custom && DateTimeOptions.FormatString != "" ? d.ToString(DateTimeOptions.FormatString) : d.ToShortDateString();
            }
            return Convert.ToString(arg);
        }
    }

    public partial class Diagram : ChartElement { }
    public partial class SimpleDiagram : Diagram { }

    public partial class XYDiagram : Diagram
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        /// <summary>
        /// Rotated, scrolling and zooming are only stored; this stub always draws vertical bars
        /// with the arguments along the bottom. In DevExpress, Rotated swaps the axes so that bars
        /// run horizontally.
        /// </summary>
        public bool Rotated { get; set; }
        public bool EnableScrolling { get; set; }
        public bool EnableZooming { get; set; }
    }

    public partial class Diagram3D : Diagram
    {
        public bool RuntimeRotation { get; set; }
        public bool RuntimeScrolling { get; set; }
        public bool RuntimeZooming { get; set; }
        public int PerspectiveAngle { get; set; }
        public string RotationMatrixSerializable { get; set; } = "";
        public double HorizontalScrollPercent { get; set; }
        public double VerticalScrollPercent { get; set; }
    }

    public partial class SimpleDiagram3D : Diagram3D { }

    public partial class XYDiagram3D : Diagram3D
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public partial class ChartControl : Control, ISupportInitialize
    {
        static readonly Dictionary<string, Color[]> palettes = new Dictionary<string, Color[]>
        {
            { "Default", new[] { Color.SteelBlue, Color.IndianRed, Color.OliveDrab, Color.DarkOrange, Color.MediumPurple, Color.Teal } },
            { "Origin", new[] { Color.RoyalBlue, Color.Firebrick, Color.ForestGreen, Color.Goldenrod, Color.DarkViolet, Color.DarkCyan } },
            { "Median", new[] { Color.CadetBlue, Color.Peru, Color.SeaGreen, Color.SlateBlue, Color.Crimson, Color.Olive } },
            { "Nature Colors", new[] { Color.ForestGreen, Color.SaddleBrown, Color.DarkKhaki, Color.SkyBlue, Color.Sienna, Color.YellowGreen } },
            { "Grayscale", new[] { Color.DimGray, Color.DarkGray, Color.Gray, Color.Silver, Color.Black, Color.LightGray } },
        };
        Diagram diagram = new XYDiagram();
        readonly SeriesCollection series = new SeriesCollection();

        public ChartControl()
        {
            series.Chart = this;
            SeriesTemplate.Chart = this;
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;
        public string AppearanceName { get; set; } = "";
        public string PaletteName { get; set; } = "Default";
        public bool RuntimeHitTesting { get; set; }
        public bool RuntimeSelection { get; set; }
        public Legend Legend { get; } = new Legend();
        public ChartTitleCollection Titles { get; } = new ChartTitleCollection();
        public SeriesBase SeriesTemplate { get; } = new SeriesBase();
        public string SeriesDataMember { get; set; } = "";
        public object DataSource { get; set; }
        public Diagram Diagram { get { return diagram; } set { diagram = value ?? new XYDiagram(); Invalidate(); } }

        public SeriesCollection Series
        {
            get
            {
                if (DataSource != null && series.Count == 0)
                {
                    BindSeries();
                }
                return series;
            }
        }

        public Series[] SeriesSerializable
        {
            get { return series.ToArray(); }
            set { series.Clear(); series.AddRange(value ?? new Series[0]); }
        }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }
        /// <summary>
        /// Only the five palettes defined above are listed, whereas DevExpress returns the names of
        /// its whole built-in palette set. A PaletteName outside these five draws with the Default
        /// colours.
        /// </summary>
        public string[] GetPaletteNames() => palettes.Keys.ToArray();

        internal void OnViewChanged(SeriesViewBase view)
        {
            bool pie = view.IsPie;
            if (pie != (diagram is SimpleDiagram || diagram is SimpleDiagram3D) || view.Is3D != diagram is Diagram3D)
            {
                // Is3D only decides which diagram type is created here. Both 3D bars and 3D pies
                // are still drawn flat like their 2D forms, while DevExpress renders them in three
                // dimensions.
                diagram = pie ? (view.Is3D ? new SimpleDiagram3D() : (Diagram)new SimpleDiagram()) : view.Is3D ? new XYDiagram3D() : (Diagram)new XYDiagram();
            }
            if (DataSource != null)
            {
                series.Clear();
            }
            Invalidate();
        }

        internal static IEnumerable<object> Rows(object source)
        {
            if (source is DevExpress.XtraPivotGrid.PivotGridControl)
            {
                source = ((DevExpress.XtraPivotGrid.PivotGridControl)source).ChartResult;
            }
            IList list = source == null ? null : ListBindingHelper.GetList(source) as IList;
            return list == null ? Enumerable.Empty<object>() : list.Cast<object>();
        }

        internal static object Field(object row, string member)
        {
            if (row is DataRowView)
            {
                DataRowView v = (DataRowView)row;
                return v.Row.Table.Columns.Contains(member) ? v[member] : null;
            }
            PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(member, true);
            return pd?.GetValue(row);
        }

        internal static double Number(object v)
        {
            double d;
            return v == null || v is DBNull ? 0 : v is IConvertible && double.TryParse(Convert.ToString(v, CultureInfo.CurrentCulture), NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : 0;
        }

        // Builds the series from DataSource: one per value of SeriesDataMember with the template's members, or (a table without those members) one per numeric column over the first column.
        void BindSeries()
        {
            List<object> rows = Rows(DataSource).ToList();
            DataTable table = (DataSource as DevExpress.XtraPivotGrid.PivotGridControl)?.ChartResult ?? DataSource as DataTable ?? (DataSource as DataView)?.Table;
            string arg = SeriesTemplate.ArgumentDataMember;
            if (table != null && (!table.Columns.Contains(arg) || SeriesTemplate.ValueDataMembers.Any(m => !table.Columns.Contains(m))))
            {
                foreach (DataColumn c in table.Columns.Cast<DataColumn>().Skip(1).Where(c => c.DataType.IsPrimitive || c.DataType == typeof(decimal)))
                {
                    Series s = NewSeries(c.ColumnName);
                    s.Points.AddRange(table.Rows.Cast<DataRow>().Select(r => new SeriesPoint(Convert.ToString(r[0]), Number(r[c]))).ToArray());
                }
                return;
            }
            foreach (IGrouping<string, object> g in rows.GroupBy(r => string.IsNullOrEmpty(SeriesDataMember) ? "" : Convert.ToString(Field(r, SeriesDataMember))))
            {
                NewSeries(g.Key).Points.AddRange(g.Select(r => new SeriesPoint(Field(r, arg), SeriesTemplate.ValueDataMembers.Select(m => Number(Field(r, m))).ToArray())).ToArray());
            }
        }

        Series NewSeries(string name)
        {
            Series s = new Series { Name = name, LegendText = name, View = SeriesTemplate.View, Label = SeriesTemplate.Label, PointOptions = SeriesTemplate.PointOptions };
            series.Add(s);
            return s;
        }

        string LabelText(Series s, SeriesPoint p, double total)
        {
            string v = PointOptions(s).ValueNumericOptions.Text(p.Value, total);
            PointView pv = PointOptions(s).PointView;
            string text = pv == PointView.Argument ? Convert.ToString(p.Argument) : pv == PointView.ArgumentAndValues ? p.Argument + ": " + v : pv == PointView.SeriesName ? s.Name : v;
            CustomDrawSeriesPointEventArgs e = new CustomDrawSeriesPointEventArgs(s, p, text);
            CustomDrawSeriesPoint?.Invoke(this, e);
            return e.LabelText;
        }

        static PointOptions PointOptions(Series s) => s.PointOptions ?? new PointOptions();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        void Draw(Graphics g, Rectangle bounds)
        {
            g.Clear(BackColor);
            Color[] pal = palettes.ContainsKey(PaletteName ?? "") ? palettes[PaletteName] : palettes["Default"];
            Rectangle r = Rectangle.Inflate(bounds, -8, -8);
            foreach (ChartTitle t in Titles.Where(t => !string.IsNullOrEmpty(t.Text)))
            {
                Font f = t.Font ?? new Font(Font.FontFamily, Font.Size + 3, FontStyle.Bold);
                TextRenderer.DrawText(g, t.Text, f, new Rectangle(r.X, r.Y, r.Width, f.Height + 4), ForeColor, TextFormatFlags.HorizontalCenter);
                r = new Rectangle(r.X, r.Y + f.Height + 4, r.Width, r.Height - f.Height - 4);
            }
            List<Series> shown = Series.Where(s => s.Visible).ToList();
            List<List<SeriesPoint>> pts = shown.Select(s => s.ActualPoints()).ToList();
            bool pie = shown.Count > 0 && shown[0].View.IsPie;
            if (Legend.Visible && shown.Count > 0)
            {
                string[] names = pie ? pts[0].Select(p => Convert.ToString(p.Argument)).ToArray() : shown.Select(s => s.LegendText != "" ? s.LegendText : s.Name).ToArray();
                int w = names.Select(n => TextRenderer.MeasureText(n, Font).Width).DefaultIfEmpty(0).Max() + Legend.MarkerSize.Width + 12;
                for (int i = 0; i < names.Length; i++)
                {
                    int y = r.Y + i * (Font.Height + 4);
                    using (Brush b = new SolidBrush(pal[i % pal.Length]))
                    {
                        g.FillRectangle(b, r.Right - w, y + 2, Legend.MarkerSize.Width, Font.Height - 4);
                    }
                    TextRenderer.DrawText(g, names[i], Font, new Point(r.Right - w + Legend.MarkerSize.Width + 4, y), ForeColor);
                }
                r.Width -= w + 8;
            }
            if (shown.Count == 0 || r.Width < 20 || r.Height < 20)
            {
                return;
            }
            if (pie)
            {
                DrawPie(g, r, shown[0], pts[0], pal);
                return;
            }
            Axis ax = (diagram as XYDiagram)?.AxisX ?? (diagram as XYDiagram3D)?.AxisX ?? new Axis();
            Axis ay = (diagram as XYDiagram)?.AxisY ?? (diagram as XYDiagram3D)?.AxisY ?? new Axis();
            List<object> args = pts.SelectMany(l => l.Select(p => p.Argument)).Distinct().ToList();
            if (args.Count > 0 && !(args[0] is string) && args.All(a => a is IComparable && a.GetType() == args[0].GetType()))
            {
                args.Sort();
            }
            bool stacked = shown.Any(s => s.View.IsStacked);
            Func<int, object, double> sum = (si, a) => pts[si].Where(p => Equals(p.Argument, a)).Sum(p => p.Value);
            double max = args.Select(a => stacked ? shown.Select((s, i) => Math.Max(0, sum(i, a))).Sum() : shown.Select((s, i) => sum(i, a)).DefaultIfEmpty(0).Max()).DefaultIfEmpty(0).Max();
            double min = Math.Min(0, pts.SelectMany(l => l.Select(p => p.Value)).DefaultIfEmpty(0).Min());
            if (max <= min)
            {
                max = min + 1;
            }
            Rectangle plot = new Rectangle(r.X + (ay.Visible ? 60 : 4), r.Y + 4, r.Width - (ay.Visible ? 64 : 8), r.Height - Font.Height - 12);
            Func<double, int> yOf = v => plot.Bottom - (int)((v - min) / (max - min) * plot.Height);
            g.DrawLine(Pens.Gray, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            g.DrawLine(Pens.Gray, plot.Left, plot.Top, plot.Left, plot.Bottom);
            for (int i = 0; i <= 4 && ay.Visible; i++)
            {
                double v = min + (max - min) * i / 4;
                TextRenderer.DrawText(g, ay.NumericOptions.Text(v, 0), Font, new Rectangle(r.X, yOf(v) - Font.Height / 2, 56, Font.Height), ForeColor, TextFormatFlags.Right);
            }
            float slot = args.Count == 0 ? 1 : plot.Width / (float)args.Count;
            for (int ai = 0; ai < args.Count; ai++)
            {
                TextRenderer.DrawText(g, ax.ArgumentText(args[ai]), Font, new Rectangle(plot.Left + (int)(ai * slot), plot.Bottom + 4, (int)slot, Font.Height), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            }
            double[] stack = new double[args.Count];
            for (int si = 0; si < shown.Count; si++)
            {
                Series s = shown[si];
                using (Brush b = new SolidBrush(pal[si % pal.Length]))
                using (Pen pen = new Pen(pal[si % pal.Length], 2))
                {
                    Point? last = null;
                    for (int ai = 0; ai < args.Count; ai++)
                    {
                        SeriesPoint p = pts[si].FirstOrDefault(x => Equals(x.Argument, args[ai]));
                        if (p == null)
                        {
                            continue;
                        }
                        int cx = plot.Left + (int)(ai * slot + slot / 2);
                        Rectangle lr;
                        if (s.View.IsLine)
                        {
                            Point pt = new Point(cx, yOf(p.Value));
                            if (last != null)
                            {
                                g.DrawLine(pen, last.Value, pt);
                            }
                            g.FillEllipse(b, pt.X - 3, pt.Y - 3, 6, 6);
                            last = pt;
                            lr = new Rectangle(pt.X - 40, pt.Y - Font.Height - 4, 80, Font.Height);
                        }
                        else
                        {
                            float bw = stacked ? slot * 0.6f : slot * 0.8f / shown.Count;
                            int x = stacked ? (int)(cx - bw / 2) : (int)(plot.Left + ai * slot + slot * 0.1f + si * bw);
                            double from = stacked ? stack[ai] : 0, to = from + p.Value;
                            if (stacked)
                            {
                                stack[ai] = to;
                            }
                            int y1 = yOf(Math.Max(from, to)), y2 = yOf(Math.Min(from, to));
                            g.FillRectangle(b, x, y1, Math.Max(1, (int)bw), Math.Max(1, y2 - y1));
                            lr = new Rectangle(x - 20, y1 - Font.Height - 2, (int)bw + 40, Font.Height);
                        }
                        if (s.Label != null && s.Label.Visible)
                        {
                            TextRenderer.DrawText(g, LabelText(s, p, 0), Font, lr, ForeColor, TextFormatFlags.HorizontalCenter);
                        }
                    }
                }
            }
        }

        void DrawPie(Graphics g, Rectangle r, Series s, List<SeriesPoint> pts, Color[] pal)
        {
            double total = pts.Sum(p => Math.Abs(p.Value));
            int d = Math.Min(r.Width, r.Height) - 20;
            Rectangle pr = new Rectangle(r.X + (r.Width - d) / 2, r.Y + (r.Height - d) / 2, d, d);
            float start = -90;
            for (int i = 0; i < pts.Count && total > 0; i++)
            {
                float sweep = (float)(Math.Abs(pts[i].Value) / total * 360);
                using (Brush b = new SolidBrush(pal[i % pal.Length]))
                {
                    g.FillPie(b, pr, start, sweep);
                }
                if (s.Label != null && s.Label.Visible)
                {
                    double a = (start + sweep / 2) * Math.PI / 180;
                    Point c = new Point(pr.X + d / 2 + (int)(Math.Cos(a) * d / 3), pr.Y + d / 2 + (int)(Math.Sin(a) * d / 3));
                    TextRenderer.DrawText(g, LabelText(s, pts[i], total), Font, new Rectangle(c.X - 60, c.Y - Font.Height / 2, 120, Font.Height), Color.Black, TextFormatFlags.HorizontalCenter);
                }
                start += sweep;
            }
        }

        Bitmap Render()
        {
            Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Draw(g, new Rectangle(0, 0, bmp.Width, bmp.Height));
            }
            return bmp;
        }

        List<string[]> ExportRows()
        {
            List<string[]> rows = new List<string[]> { new[] { "Serie", "Argument", "Wert" } };
            foreach (Series s in Series)
            {
                rows.AddRange(s.ActualPoints().Select(p => new[] { s.LegendText != "" ? s.LegendText : s.Name, Convert.ToString(p.Argument), string.Join("; ", p.Values ?? new double[0]) }));
            }
            return rows;
        }

        public void ExportToImage(string filePath, ImageFormat format)
        {
            using (Bitmap bmp = Render())
            {
                bmp.Save(filePath, format);
            }
        }

        /// <summary>
        /// The PDF and XLS exports write a table of series name, argument and values, one row per
        /// point. DevExpress exports the drawn chart itself through its printing system.
        /// </summary>
        public void ExportToPdf(string filePath) { RowExporter.Export(filePath, ExportRows(), new PdfExportOptions()); }
        public void ExportToXls(string filePath) { RowExporter.Export(filePath, ExportRows(), new XlsExportOptions()); }
    }
}

namespace DevExpress.XtraCharts.Designer { internal class NamespaceMarker { } }
namespace DevExpress.XtraCharts.Native { internal class NamespaceMarker { } }
namespace DevExpress.XtraCharts.Printing { internal class NamespaceMarker { } }
