// Stand-in for TX Text Control (not served by any registry here), built on RichTextBox.
// The document is plain text with ranges for text fields, table cells and character formats.
// Table layout in the text: every cell is followed by '\t', the last cell of a row by '\n'.
// RTF (with tables and fields), HTML and plain text are written and read here; DOCX is read plainly
// (text, fields, tables); DOC, XLSX and PDF cannot be read and throw NotSupportedException; PDF is written (TxPdf.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace TXTextControl
{
    public enum StringStreamType { RichTextFormat, HTMLFormat, PlainText, HtmlFormat = HTMLFormat }
    public enum BinaryStreamType { InternalFormat, InternalUnicodeFormat, MSWord, AdobePDF, WordprocessingML, SpreadsheetML }
    public enum StreamType { InternalFormat, InternalUnicodeFormat, RichTextFormat, HTMLFormat, PlainText, MSWord, AdobePDF, WordprocessingML, SpreadsheetML, XMLFormat, All }
    public enum MeasuringUnit { Twips, Point, Pixel }
    public enum TableAddPosition { Above, Below, Bottom }
    public enum TextFieldPosition { InsideBounds, OutsideBounds }
    public enum HeaderFooterType { Header, Footer, FirstPageHeader, FirstPageFooter, Selection, HeaderEven, FooterEven, HeaderFirst = FirstPageHeader, FooterFirst = FirstPageFooter }
    public enum OmittedContent { None, FirstPageTableHeadersFooters }
    public enum ImageSaveMode { SaveAsData, SaveAsFileReference }
    public enum PDFImportSettings { GenerateParagraphs, GenerateAbsolutePositionedFrames, GenerateAbsolutePositionedFramesAsImage }
    public enum FontUnderlineStyle { None, Single, Doubled }

    public partial class LoadSettings
    {
        public bool LoadImages { get; set; } = true;
        public PDFImportSettings PDFImportSettings { get; set; }
        public string LoadedFile { get; internal set; } = "";
    }

    public partial class SaveSettings
    {
        public OmittedContent OmittedContent { get; set; }
        public string DocumentBasePath { get; set; }
        public ImageSaveMode ImageSaveMode { get; set; }
        public string ImageSavePath { get; set; }
    }

    public abstract class TxRange
    {
        internal int S, L;
        internal TxDoc Doc;
        internal int E { get { return S + L; } }
    }

    internal class Fmt : TxRange
    {
        internal bool? B, I;
        internal int? Size;
        internal FontUnderlineStyle? U;
        internal Color? Fore, Back;
        internal string Font;
    }

    internal partial class TxDoc
    {
        /// <summary>
        /// Every line is a fixed 300 twips high and every character 120 twips wide in this stub, so
        /// input-position locations, Line.TextBounds and TextChar.Bounds form a grid, unlike TX
        /// Text Control, which measures them from its actual layout.
        /// </summary>
        internal const int LineH = 300, CharW = 120;
        internal StringBuilder T = new StringBuilder();
        internal List<TextField> Fields = new List<TextField>();
        internal List<ApplicationField> AppFields = new List<ApplicationField>();
        internal List<Table> Tables = new List<Table>();
        internal List<Fmt> Fmts = new List<Fmt>();
        internal List<Image> Images = new List<Image>();
        internal int SelS, SelL;
        internal Action Changed, Moved; // Moved: the selection alone moved (no content change)

        internal string Text { get { return T.ToString(); } }

        internal void Reset()
        {
            T.Clear(); Fields.Clear(); AppFields.Clear(); Tables.Clear(); Fmts.Clear(); Images.Clear(); Frames.Clear(); Barcodes.Clear(); SelS = SelL = 0;
        }

        IEnumerable<TxRange> Ranges()
        {
            foreach (TxRange r in Fields) yield return r;
            foreach (TxRange r in AppFields) yield return r;
            foreach (TxRange r in Fmts) yield return r;
            foreach (Table t in Tables) foreach (List<TableCell> row in t.R) foreach (TableCell c in row) yield return c;
        }

        // Replaces [a, a+len) with s and moves every range. target grows with the new text; cells
        // grow when the insertion lies in them; structural inserts (new rows) only shift.
        internal void Replace(int a, int len, string s, TxRange target = null, bool structural = false)
        {
            a = Math.Max(0, Math.Min(a, T.Length));
            len = Math.Max(0, Math.Min(len, T.Length - a));
            s = s ?? "";
            int b = a + len, n = s.Length;
            if (len > 0)
            {
                Fields.RemoveAll(f => f != target && f.S >= a && f.E <= b);
                AppFields.RemoveAll(f => f != target && f.S >= a && f.E <= b);
                Fmts.RemoveAll(f => f.S >= a && f.E <= b);
            }
            foreach (TxRange r in Ranges().ToList())
            {
                int s1 = r.S >= b ? r.S - len : Math.Min(r.S, a), e1 = r.E >= b ? r.E - len : Math.Min(r.E, a);
                if (r.S > a && r.S < b) s1 = a;
                bool grow = r == target || (s1 < a && e1 > a) || (r is TableCell && (structural ? s1 < a && a <= e1 : s1 <= a && a <= e1));
                if (grow) e1 += n;
                else if (s1 >= a) { s1 += n; e1 += n; }
                r.S = s1; r.L = Math.Max(0, e1 - s1);
            }
            T.Remove(a, len).Insert(a, s);
            if (SelS > T.Length) SelS = T.Length;
            if (SelS + SelL > T.Length) SelL = T.Length - SelS;
            Changed?.Invoke();
        }

        internal void Select(int s, int l) { SelS = Math.Max(0, Math.Min(s, T.Length)); SelL = Math.Max(0, Math.Min(l, T.Length - SelS)); Moved?.Invoke(); }

        internal Fmt FmtAt(int p, Func<Fmt, bool> has)
        {
            return Fmts.LastOrDefault(f => has(f) && f.S <= p && p < Math.Max(f.E, f.S + 1));
        }

        internal void SetFmt(Action<Fmt> set)
        {
            Fmt f = new Fmt { S = SelS, L = SelL, Doc = this };
            set(f); Fmts.Add(f); Changed?.Invoke();
        }

        internal Table TableAt(int p)
        {
            return Tables.FirstOrDefault(t => t.CellAt(p) != null);
        }

        internal int LineOf(int p, out int lineStart)
        {
            int line = 1; lineStart = 0;
            for (int i = 0; i < p && i < T.Length; i++) if (T[i] == '\n' || T[i] == '\f') { line++; lineStart = i + 1; }
            return line;
        }

        /// <summary>
        /// Pages are counted only from form feeds, so long text without a form feed stays one page
        /// here, while TX Text Control counts the pages its layout produces.
        /// </summary>
        internal int Pages { get { int c = 1; for (int i = 0; i < T.Length; i++) if (T[i] == '\f') c++; return c; } }

        internal InputPosition Pos(int p)
        {
            int ls, line = LineOf(p, out ls), page = 1;
            for (int i = 0; i < p && i < T.Length; i++) if (T[i] == '\f') page++;
            return new InputPosition(p) { Page = page, Line = line, Column = p - ls, Location = new Point((p - ls) * CharW, (line - 1) * LineH) };
        }

        internal int PosOf(InputPosition ip)
        {
            if (ip.TextPosition >= 0) return Math.Min(ip.TextPosition, T.Length);
            int page = 1, line = 1, i = 0;
            for (; i < T.Length && (page < ip.Page || line < ip.Line); i++)
            {
                if (T[i] == '\f') { page++; if (page <= ip.Page) line = 1; else line++; }
                else if (T[i] == '\n') line++;
            }
            return Math.Min(T.Length, i + Math.Max(0, ip.Column));
        }

        internal List<Line> Lines()
        {
            List<Line> l = new List<Line>();
            int st = 0;
            for (int i = 0; i <= T.Length; i++)
                if (i == T.Length || T[i] == '\n' || T[i] == '\f')
                {
                    l.Add(new Line { Number = l.Count + 1, Start = st + 1, Length = i - st, TextBounds = new Rectangle(0, l.Count * LineH, Math.Max(1, i - st) * CharW, LineH) });
                    st = i + 1;
                }
            return l;
        }

        internal TableCell[] AddRowCells(Table t, int at, int cols, int pos)
        {
            List<TableCell> row = new List<TableCell>();
            StringBuilder sb = new StringBuilder();
            for (int c = 0; c < cols; c++) sb.Append(c == cols - 1 ? '\n' : '\t');
            Replace(pos, 0, sb.ToString(), null, true);
            for (int c = 0; c < cols; c++) row.Add(new TableCell { Doc = this, Tbl = t, S = pos + c, L = 0 });
            t.R.Insert(at, row);
            return row.ToArray();
        }

        internal void RemoveTable(Table t)
        {
            Tables.Remove(t);
        }
    }

    public class InputPosition
    {
        public InputPosition(int textPosition) { TextPosition = textPosition; }
        /// <summary>
        /// The TextFieldPosition argument is ignored in this stub; in TX Text Control it decides
        /// whether a position at a field's edge lies inside or outside that field.
        /// </summary>
        public InputPosition(int textPosition, TextFieldPosition textFieldPosition) { TextPosition = textPosition; }
        public InputPosition(int page, int line, int column) { TextPosition = -1; Page = page; Line = line; Column = column; }
        public int TextPosition { get; private set; }
        public int Page { get; internal set; } = 1;
        public int Line { get; internal set; } = 1;
        public int Column { get; internal set; }
        public Point Location { get; internal set; }
    }

    public partial class Selection
    {
        int s, l;
        internal TxDoc Doc;
        public Selection() { }
        public Selection(int start, int length) { s = start; l = length; }
        internal Selection Attach(TxDoc d) { Doc = d; d.Select(s, l); return this; }
        public int Start { get { return Doc == null ? s : Doc.SelS; } set { if (Doc == null) s = value; else Doc.Select(value, 0); } }
        public int Length { get { return Doc == null ? l : Doc.SelL; } set { if (Doc == null) l = value; else Doc.Select(Doc.SelS, value); } }
        public string Text
        {
            get { return Doc == null ? "" : Doc.T.ToString(Doc.SelS, Doc.SelL); }
            set { int p = Doc.SelS; Doc.Replace(p, Doc.SelL, value); Doc.Select(p + (value ?? "").Length, 0); }
        }
        public bool Bold { get { Fmt f = Doc.FmtAt(Doc.SelS, x => x.B.HasValue); return f != null && f.B.Value; } set { Doc.SetFmt(f => f.B = value); } }
        public bool Italic { get { Fmt f = Doc.FmtAt(Doc.SelS, x => x.I.HasValue); return f != null && f.I.Value; } set { Doc.SetFmt(f => f.I = value); } }
        public int FontSize { get { Fmt f = Doc.FmtAt(Doc.SelS, x => x.Size.HasValue); return f != null ? f.Size.Value : 200; } set { Doc.SetFmt(f => f.Size = value); } }
        public FontUnderlineStyle Underline { get { Fmt f = Doc.FmtAt(Doc.SelS, x => x.U.HasValue); return f != null ? f.U.Value : FontUnderlineStyle.None; } set { Doc.SetFmt(f => f.U = value); } }
        /// <summary>
        /// The settings argument is ignored here, so nothing is omitted or saved by reference,
        /// unlike TX Text Control, which applies the given SaveSettings.
        /// </summary>
        public void Save(out string data, StringStreamType type, SaveSettings settings)
        {
            data = TxIO.Save(Doc, Doc.SelS, Doc.SelS + Doc.SelL, type);
        }
    }

    public abstract partial class TextFieldBase : TxRange
    {
        public int ID { get; set; }
        public string Name { get; set; } = "";
        internal string Format = ""; // the field's \@ date picture switch: a date value is shown in it
        public int Start { get { return Doc == null ? 0 : S + 1; } }
        public int Length { get { return L; } }
        string text = "";
        public string Text
        {
            get { return Doc == null ? text : Doc.T.ToString(S, L); }
            set { DateTime t; if (Format != "" && DateTime.TryParse(value, out t)) value = t.ToString(Format); if (Doc == null) text = value ?? ""; else Doc.Replace(S, L, value ?? "", this); }
        }
        public void ScrollTo() { if (Doc != null) Doc.Select(S, 0); }
    }

    public class TextField : TextFieldBase
    {
        public TextField() { }
        public TextField(string text) { Text = text; }
    }

    public class ApplicationField : TextField
    {
        public string TypeName { get; set; } = "";
    }

    public class TextFieldCollectionBase : IEnumerable
    {
        internal TxDoc Doc;
        internal virtual IList Items { get { return Doc.Fields; } }
        public int Count { get { return Items.Count; } }
        public TextFieldEnumerator GetEnumerator() { return new TextFieldEnumerator(Items.Cast<object>().ToList()); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        internal TextFieldBase ById(int id) { return Items.Cast<TextFieldBase>().FirstOrDefault(f => f.ID == id); }
        internal TextFieldBase At(int i) { return i >= 0 && i < Items.Count ? (TextFieldBase)Items[i] : null; }
        internal bool Add(TextFieldBase f)
        {
            if (Doc == null) return false;
            string t = f.Text;
            f.Doc = Doc; f.S = Doc.SelS; f.L = 0;
            Items.Add(f);
            Doc.Replace(Doc.SelS, Doc.SelL, t, f);
            Doc.Select(f.E, 0);
            return true;
        }
        public void Remove(TextFieldBase f) { Doc.Fields.Remove(f as TextField); Doc.AppFields.Remove(f as ApplicationField); }

        public class TextFieldEnumerator : IEnumerator
        {
            List<object> l; int i = -1;
            internal TextFieldEnumerator(List<object> items) { l = items; }
            public object Current { get { return l[i]; } }
            public bool MoveNext() { return ++i < l.Count; }
            public void Reset() { i = -1; }
        }
    }

    public class TextFieldCollection : TextFieldCollectionBase
    {
        public TextField this[int index] { get { return (TextField)At(index - 1); } }
        public TextField GetItem(int id) { return (TextField)ById(id); }
        public bool Add(TextField field) { return base.Add(field); }
    }

    public class ApplicationFieldCollection : TextFieldCollectionBase
    {
        internal override IList Items { get { return Doc.AppFields; } }
        public ApplicationField this[int index] { get { return (ApplicationField)At(index); } }
        public ApplicationField GetItem(int id) { return (ApplicationField)ById(id); }
        public bool Add(ApplicationField field) { return base.Add(field); }
    }

    public partial class HeaderFooter
    {
        public TextFieldCollection TextFields { get; } = new TextFieldCollection { Doc = new TxDoc() };
    }

    public partial class HeaderFooterCollection
    {
        Dictionary<HeaderFooterType, HeaderFooter> d = new Dictionary<HeaderFooterType, HeaderFooter>();
        public HeaderFooter GetItem(HeaderFooterType type) { HeaderFooter h; if (type == HeaderFooterType.Selection) return Active; d.TryGetValue(type, out h); return h; }
        public bool Add(HeaderFooterType type) { if (!d.ContainsKey(type)) d[type] = new HeaderFooter { Owner = this }; return true; }
    }

    public class TableCell : TxRange
    {
        internal Table Tbl;
        public int Start { get { return S + 1; } }
        public int Length { get { return L; } }
        public int Row { get { return Tbl.R.FindIndex(r => r.Contains(this)) + 1; } }
        public int Column { get { return Tbl.R[Row - 1].IndexOf(this) + 1; } }
        public int Width { get { return Tbl.Columns[Column].Width; } }
        public string Text { get { return Doc.T.ToString(S, L); } set { Doc.Replace(S, L, value ?? ""); } }
        public void Select() { Doc.Select(S, L); }
    }

    public class TableRow
    {
        internal Table Tbl; internal List<TableCell> Cells;
        public int Row { get { return Tbl.R.IndexOf(Cells) + 1; } }
        /// <summary>
        /// Only stored: no layout here ever breaks a page, so this flag has no effect, unlike in TX
        /// Text Control.
        /// </summary>
        public bool AllowPageBreak { get; set; } = true;
        public void Select() { Doc.Select(Cells[0].S, Cells[Cells.Count - 1].E + 1 - Cells[0].S); }
        TxDoc Doc { get { return Tbl.Doc; } }
    }

    public class TableColumn
    {
        public int Width { get; set; } = 2000;
    }

    public partial class Table
    {
        internal TxDoc Doc;
        internal List<List<TableCell>> R = new List<List<TableCell>>();
        internal List<TableColumn> Cols = new List<TableColumn>();
        internal Dictionary<List<TableCell>, TableRow> RowObj = new Dictionary<List<TableCell>, TableRow>();
        public int ID { get; set; }
        public TableRowCollection Rows { get { return new TableRowCollection { T = this }; } }
        public TableColumnCollection Columns { get { return new TableColumnCollection { T = this }; } }
        public TableCellCollection Cells { get { return new TableCellCollection { T = this }; } }
        internal int First { get { return R[0][0].S; } }
        internal int End { get { List<TableCell> l = R[R.Count - 1]; return l[l.Count - 1].E + 1; } }
        public void Select() { Doc.Select(First, End - First); }

        // The cell holding the caret p; an empty last cell of a row whose one-based Start equals p wins.
        internal TableCell CellAt(int p)
        {
            foreach (List<TableCell> row in R) foreach (TableCell c in row) if (c.L == 0 && c.S + 1 == p && c == row[row.Count - 1]) return c;
            foreach (List<TableCell> row in R) foreach (TableCell c in row) if (c.S <= p && p <= c.E) return c;
            return null;
        }

        internal TableRow RowOf(List<TableCell> cells)
        {
            TableRow r;
            if (!RowObj.TryGetValue(cells, out r)) RowObj[cells] = r = new TableRow { Tbl = this, Cells = cells };
            return r;
        }
    }

    public class TableRowCollection
    {
        internal Table T;
        public int Count { get { return T.R.Count; } }
        public TableRow GetItem(int row) { return row >= 1 && row <= T.R.Count ? T.RowOf(T.R[row - 1]) : null; }
        public TableRow GetItem() { TableCell c = T.CellAt(T.Doc.SelS); if (c == null) throw new InvalidOperationException("The input position is not in the table."); return GetItem(c.Row); }
        public bool CanRemove { get { return T.Doc.Tables.Contains(T) && (T.CellAt(T.Doc.SelS) != null || Sel().Any()); } }

        IEnumerable<List<TableCell>> Sel()
        {
            int a = T.Doc.SelS, b = a + T.Doc.SelL;
            return T.R.Where(r => r[0].S < b && r[r.Count - 1].E + 1 > a).ToList();
        }

        public bool Add(TableAddPosition position, int count)
        {
            TableCell c = T.CellAt(T.Doc.SelS);
            if (c == null || T.Doc.SelS + T.Doc.SelL > c.E + 1) return false;
            int at = c.Row - (position == TableAddPosition.Above ? 1 : 0);
            int cols = T.R[c.Row - 1].Count;
            for (int i = 0; i < count; i++)
            {
                int pos = at < T.R.Count ? T.R[at][0].S : T.End;
                T.Doc.AddRowCells(T, at, cols, pos);
            }
            return true;
        }

        public bool Remove()
        {
            List<List<TableCell>> rows = T.Doc.SelL > 0 ? Sel().ToList() : new List<List<TableCell>>();
            if (rows.Count == 0) { TableCell c = T.CellAt(T.Doc.SelS); if (c != null) rows.Add(T.R[c.Row - 1]); }
            if (rows.Count == 0) return false;
            foreach (List<TableCell> r in rows.OrderByDescending(x => x[0].S))
            {
                int a = r[0].S, b = r[r.Count - 1].E + 1;
                T.R.Remove(r); T.RowObj.Remove(r);
                T.Doc.Replace(a, b - a, "");
            }
            if (T.R.Count == 0) T.Doc.RemoveTable(T);
            return true;
        }
    }

    public partial class TableColumnCollection
    {
        internal Table T;
        public int Count { get { return T.R.Count == 0 ? 0 : T.R.Max(r => r.Count); } }
        public TableColumn this[int col]
        {
            get { while (T.Cols.Count < Count) T.Cols.Add(new TableColumn()); return T.Cols[col - 1]; }
        }
    }

    public class TableCellCollection
    {
        internal Table T;
        public TableCell GetItem(int row, int col) { return row >= 1 && row <= T.R.Count && col >= 1 && col <= T.R[row - 1].Count ? T.R[row - 1][col - 1] : null; }
        public TableCell GetItem() { return T.CellAt(T.Doc.SelS); }
        public TableCell this[int row, int col] { get { return GetItem(row, col); } }
    }

    public class TableBaseCollection : IEnumerable
    {
        internal TxDoc Doc;
        public int Count { get { return Doc.Tables.Count; } }
        public Table this[int index] { get { return index >= 1 && index <= Doc.Tables.Count ? Doc.Tables[index - 1] : null; } }
        public TableEnumerator GetEnumerator() { return new TableEnumerator(Doc.Tables.ToList()); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public class TableEnumerator : IEnumerator
        {
            List<Table> l; int i = -1;
            internal TableEnumerator(List<Table> t) { l = t; }
            public object Current { get { return l[i]; } }
            public bool MoveNext() { return ++i < l.Count; }
            public void Reset() { i = -1; }
        }
    }

    public partial class TableCollection : TableBaseCollection
    {
        public Table GetItem(int id) { return Doc.Tables.FirstOrDefault(t => t.ID == id); }
        public Table GetItem() { return Doc.TableAt(Doc.SelS); }

        // Inserts a table with empty cells at the input position.
        public bool Add(int rows, int columns, int id)
        {
            if (rows < 1 || columns < 1 || Doc.TableAt(Doc.SelS) != null) return false;
            Table t = new Table { Doc = Doc, ID = id };
            int pos = Doc.SelS;
            if (pos > 0 && Doc.T[pos - 1] != '\n') { Doc.Replace(pos, 0, "\n"); pos++; }
            Doc.Tables.Add(t);
            for (int r = 0; r < rows; r++) pos = Doc.AddRowCells(t, r, columns, pos)[columns - 1].S + 1;
            Doc.Select(t.First, 0);
            return true;
        }

        /// <summary>
        /// Only the table's entry is dropped: its cells' text, tabs and line ends stay in the
        /// document as plain text, whereas TX Text Control removes the table from the document.
        /// </summary>
        public void Remove(Table t) { Doc.RemoveTable(t); }
    }

    public class Line
    {
        public int Number { get; internal set; }
        public int Start { get; internal set; }
        public int Length { get; internal set; }
        public Rectangle TextBounds { get; internal set; }
    }

    public class LineCollection
    {
        internal TxDoc Doc;
        public int Count { get { return Doc.Lines().Count; } }
        public Line this[int number] { get { List<Line> l = Doc.Lines(); return l[Math.Max(1, Math.Min(number, l.Count)) - 1]; } }
        public Line GetItem(int textPosition) { List<Line> l = Doc.Lines(); return l.LastOrDefault(x => x.Start <= Math.Max(1, textPosition)) ?? l[0]; }
    }

    public class TextChar
    {
        public Rectangle Bounds { get; internal set; }
    }

    public class TextCharCollection
    {
        internal TxDoc Doc;
        public int Count { get { return Doc.T.Length; } }
        public TextChar this[int index] { get { InputPosition ip = Doc.Pos(index - 1); return new TextChar { Bounds = new Rectangle(ip.Location, new Size(TxDoc.CharW, TxDoc.LineH)) }; } }
    }

    public partial class PageSize
    {
        public float Width { get; set; } = 11906;
        public float Height { get; set; } = 16838;
    }

    public class SectionFormat
    {
        public PageSize PageSize { get; } = new PageSize();
    }

    public class Section
    {
        public SectionFormat Format { get; } = new SectionFormat();
    }

    public class SectionCollection
    {
        Section s = new Section();
        /// <summary>
        /// There is always exactly one section with a fixed page size here, whatever the input
        /// position, while TX Text Control returns the section that holds the input position.
        /// </summary>
        public Section GetItem() { return s; }
    }

    public partial class Image : FrameBase
    {
        public Image() { }
        public Image(System.Drawing.Image image) { Picture = image; if (image != null) Size = image.Size; }
        public System.Drawing.Image Picture { get; set; }
        public Size Size { get; set; }
        /// <summary>
        /// Both scaling values are only stored; nothing here resizes Picture or Size by them,
        /// unlike TX Text Control, which scales the displayed image.
        /// </summary>
        public int VerticalScaling { get; set; } = 100;
        public int HorizontalScaling { get; set; } = 100;
        string file;
        public string FileName { get { return file; } set { file = value; if (File.Exists(value)) { Picture = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(value))); Size = Picture.Size; } } }
    }

    public class FrameBaseCollection : IEnumerable
    {
        internal TxDoc Doc;
        public int Count { get { return Doc.Images.Count; } }
        public IEnumerator GetEnumerator() { return Doc.Images.ToList().GetEnumerator(); }
    }

    public partial class ImageCollection : FrameBaseCollection
    {
        /// <summary>
        /// Images are only listed with their text position; the visible control never draws them,
        /// unlike TX Text Control, which shows inserted images in the text.
        /// </summary>
        public bool Add(Image image, int textPosition) { image.TextPosition = textPosition < 0 ? Doc.SelS : textPosition; Doc.Images.Add(image); Doc.Changed?.Invoke(); return true; }
        public void Remove(Image image) { Doc.Images.Remove(image); Doc.Changed?.Invoke(); }
    }

    // Document access shared by TextControl and ServerTextControl.
    internal static class TxIO
    {
        internal static void Load(TxDoc d, string data, StringStreamType type)
        {
            d.Reset();
            switch (type)
            {
                case StringStreamType.RichTextFormat: TxRtf.Read(d, data); break;
                case StringStreamType.HTMLFormat: TxHtml.Read(d, data); break;
                default: d.T.Append((data ?? "").Replace("\r\n", "\n").Replace('\r', '\n')); break;
            }
            d.Changed?.Invoke();
        }

        internal static string Save(TxDoc d, int a, int b, StringStreamType type)
        {
            switch (type)
            {
                case StringStreamType.RichTextFormat: return TxRtf.Write(d, a, b);
                case StringStreamType.HTMLFormat: return Html(d, a, b);
                default: return d.T.ToString(a, b - a).Replace("\n", "\r\n");
            }
        }

        internal static void Load(TxDoc d, byte[] data, BinaryStreamType type)
        {
            // Only the internal formats are read here, as RTF text decoded from UTF-8, while TX
            // Text Control also loads MSWord, WordprocessingML and AdobePDF from bytes.
            if (type != BinaryStreamType.InternalFormat && type != BinaryStreamType.InternalUnicodeFormat) throw new NotSupportedException("The TX Text Control stand-in cannot read " + type + ".");
            Load(d, Encoding.UTF8.GetString(data ?? new byte[0]), StringStreamType.RichTextFormat);
        }

        internal static byte[] Save(TxDoc d, BinaryStreamType type)
        {
            // Writing MSWord, WordprocessingML or AdobePDF as bytes throws here, while TX Text
            // Control produces these formats.
            if (type != BinaryStreamType.InternalFormat && type != BinaryStreamType.InternalUnicodeFormat) throw new NotSupportedException("The TX Text Control stand-in cannot write " + type + ".");
            return Encoding.UTF8.GetBytes(TxRtf.Write(d, 0, d.T.Length));
        }

        static StringStreamType Str(StreamType type)
        {
            switch (type)
            {
                case StreamType.InternalFormat:
                case StreamType.InternalUnicodeFormat:
                case StreamType.RichTextFormat: return StringStreamType.RichTextFormat;
                case StreamType.HTMLFormat: return StringStreamType.HTMLFormat;
                case StreamType.PlainText: return StringStreamType.PlainText;
            }
            throw new NotSupportedException("The TX Text Control stand-in cannot read or write " + type + ".");
        }

        // WordprocessingML (.docx): word/document.xml's paragraphs, tabs, breaks, TXFIELD fields (w:fldSimple) and tables (ID in w:tblCaption) as the stand-in's RTF.
        static string Docx(string path)
        {
            XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            StringBuilder o = new StringBuilder("{\\rtf1\\ansi ");
            Action<XElement, bool> put = null;
            put = (x, cell) =>
            {
                foreach (XElement e in x.Elements())
                {
                    string n = e.Name.LocalName;
                    if (n == "t") foreach (char c in e.Value) o.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? "\\u" + (short)c + "?" : c.ToString());
                    else if (n == "tab") o.Append("\\tab ");
                    else if (n == "br") o.Append("\\line ");
                    else if (n == "fldSimple") { o.Append("{\\field{\\*\\fldinst " + (string)e.Attribute(w + "instr") + "}{\\fldrslt "); put(e, cell); o.Append("}}"); }
                    else if (n == "p") { if (cell && e.ElementsBeforeSelf(w + "p").Any()) o.Append("\\line "); put(e, cell); if (!cell) o.Append("\\par\r\n"); }
                    else if (n == "tbl")
                    {
                        string id = (string)e.Element(w + "tblPr")?.Element(w + "tblCaption")?.Attribute(w + "val") ?? "0";
                        foreach (XElement tr in e.Elements(w + "tr"))
                        {
                            o.Append("\\trowd{\\*\\txtable " + id + "}");
                            int cx = 0;
                            foreach (XElement tc in tr.Elements(w + "tc")) o.Append("\\cellx" + (cx += (int?)tc.Element(w + "tcPr")?.Element(w + "tcW")?.Attribute(w + "w") ?? 3000));
                            foreach (XElement tc in tr.Elements(w + "tc")) { o.Append("\\pard\\intbl "); put(tc, true); o.Append("\\cell "); }
                            o.Append("\\row\r\n");
                        }
                        o.Append("\\pard ");
                    }
                    else if (!n.EndsWith("Pr")) put(e, cell);
                }
            };
            using (ZipArchive z = ZipFile.OpenRead(path))
            using (Stream s = z.GetEntry("word/document.xml").Open())
                put(XDocument.Load(s).Root.Element(w + "body"), false);
            return o.Append("}").ToString();
        }

        internal static void Load(TxDoc d, string path, StreamType type, LoadSettings ls)
        {
            StringStreamType t = type == StreamType.WordprocessingML ? StringStreamType.RichTextFormat : Str(type);
            Load(d, type == StreamType.WordprocessingML ? Docx(path) : File.ReadAllText(path, t == StringStreamType.RichTextFormat ? Encoding.Default : Encoding.UTF8), t);
            if (ls != null) { ls.LoadedFile = path; ls.PageSize = d.PS; ls.PageMargins = d.PM; }
        }

        internal static void Save(TxDoc d, string path, StreamType type, SaveSettings ss)
        {
            if (type == StreamType.AdobePDF) { TxPdf.Write(d, path); return; }
            // XMLFormat: the text as XHTML paragraphs.
            if (type == StreamType.XMLFormat) { new XDocument(new XElement("html", new XElement("body", d.T.ToString().TrimEnd('\n').Split('\n').Select(l => new XElement("p", l))))).Save(path); return; }
            StringStreamType t = Str(type);
            string s = Save(d, 0, d.T.Length, t);
            File.WriteAllText(path, s, t == StringStreamType.RichTextFormat ? Encoding.ASCII : Encoding.UTF8);
            if (ss != null && ss.ImageSaveMode == ImageSaveMode.SaveAsFileReference)
            {
                string dir = ss.ImageSavePath ?? Path.GetDirectoryName(path);
                int i = 0;
                foreach (Image im in d.Images) if (im.Picture != null) im.Picture.Save(Path.Combine(dir, "image" + (++i) + ".png"), System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        static string Enc(string s) { return System.Net.WebUtility.HtmlEncode(s); }

        internal static string Html(TxDoc d, int a, int b)
        {
            StringBuilder sb = new StringBuilder("<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">\r\n</head>\r\n<body>\r\n");
            int p = a;
            foreach (Table t in d.Tables.Where(x => x.End > a && x.First < b).OrderBy(x => x.First))
            {
                Paras(sb, d, p, Math.Max(p, t.First));
                sb.Append("<table border=\"1\" cellspacing=\"0\" cellpadding=\"0\">\r\n<colgroup>\r\n");
                for (int c = 1; c <= t.Columns.Count; c++) sb.Append("<col width=\"" + t.Columns[c].Width / 20 + "\">\r\n");
                sb.Append("</colgroup>\r\n");
                foreach (List<TableCell> row in t.R)
                {
                    sb.Append("<tr>\r\n");
                    foreach (TableCell c in row)
                    {
                        sb.Append("<td>");
                        foreach (string l in c.Text.Split('\n')) sb.Append("<p>" + Enc(l) + "</p>");
                        sb.Append("</td>\r\n");
                    }
                    sb.Append("</tr>\r\n");
                }
                sb.Append("</table>\r\n");
                p = t.End;
            }
            Paras(sb, d, p, b);
            return sb.Append("</body>\r\n</html>\r\n").ToString();
        }

        static void Paras(StringBuilder sb, TxDoc d, int a, int b)
        {
            if (b <= a) return;
            foreach (string l in d.T.ToString(a, b - a).TrimEnd('\n').Split('\n')) sb.Append("<p>" + Enc(l) + "</p>\r\n");
        }

        internal static string Html2Text(string html)
        {
            string s = html ?? "";
            int bs = s.IndexOf("<body", StringComparison.OrdinalIgnoreCase);
            if (bs >= 0) s = s.Substring(s.IndexOf('>', bs) + 1);
            s = System.Text.RegularExpressions.Regex.Replace(s, @"<(script|style)[^>]*>.*?</\1>", "", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            s = s.Replace("\r", "").Replace("\n", " ");
            s = System.Text.RegularExpressions.Regex.Replace(s, @"<(br|/p|/tr|/div|/h\d|/li)[^>]*>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            s = System.Text.RegularExpressions.Regex.Replace(s, @"</td[^>]*>", "\t", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            s = System.Text.RegularExpressions.Regex.Replace(s, "<[^>]*>", "");
            return System.Net.WebUtility.HtmlDecode(s).TrimEnd('\n');
        }
    }

    public partial class ServerTextControl : IDisposable
    {
        internal TxDoc D = new TxDoc();
        /// <summary>
        /// Create only sets IsCreated and no server instance is made, so every member works even
        /// without it; in TX Text Control a ServerTextControl must be created before its document
        /// can be used.
        /// </summary>
        public void Create() { IsCreated = true; }
        public bool IsCreated { get; private set; }
        public void Dispose() { IsCreated = false; }
        public void ResetContents() { D.Reset(); }
        public string Text { get { return D.Text; } set { TxIO.Load(D, value, StringStreamType.PlainText); } }
        public Selection Selection { get { return new Selection { Doc = D }; } set { value.Attach(D); } }
        public InputPosition InputPosition { get { return D.Pos(D.SelS); } set { D.Select(D.PosOf(value), 0); } }
        public TableCollection Tables { get { return new TableCollection { Doc = D }; } }
        public TextFieldCollection TextFields { get { return new TextFieldCollection { Doc = D }; } }
        public ApplicationFieldCollection ApplicationFields { get { return new ApplicationFieldCollection { Doc = D }; } }
        public HeaderFooterCollection HeadersAndFooters { get; } = new HeaderFooterCollection();
        public LineCollection Lines { get { return new LineCollection { Doc = D }; } }
        public ImageCollection Images { get { return new ImageCollection { Doc = D }; } }
        public int Pages { get { return D.Pages; } }
        public void SelectAll() { D.Select(0, D.T.Length); }
        public void Clear() { D.Replace(D.SelS, D.SelL, ""); }
        public void Load(string data, StringStreamType type) { TxIO.Load(D, data, type); }
        public void Save(out string data, StringStreamType type) { data = TxIO.Save(D, 0, D.T.Length, type); }
        public void Load(byte[] data, BinaryStreamType type) { TxIO.Load(D, data, type); }
        public void Save(out byte[] data, BinaryStreamType type) { data = TxIO.Save(D, type); }
        public void Load(string path, StreamType type, LoadSettings settings) { TxIO.Load(D, path, type, settings); }
        public void Load(string path, StreamType type) { TxIO.Load(D, path, type, null); }
        public void Save(string path, StreamType type, SaveSettings settings) { TxIO.Save(D, path, type, settings); }
        public void Save(string path, StreamType type) { TxIO.Save(D, path, type, null); }
    }

    // The visible control: a RichTextBox that shows the document text with its bold, italic and
    // underline ranges, and the text frames of the page at the input position.
    public partial class TextControl : RichTextBox
    {
        internal TxDoc D;
        bool sync, showing;
        public TextControl() : this(new TxDoc()) { }
        internal TextControl(TxDoc d)
        {
            D = d;
            D.Changed = () => { Show(); Changed?.Invoke(this, EventArgs.Empty); };
            D.Moved = Show;
        }

        void Show()
        {
            if (sync) return;
            sync = true;
            try
            {
                // The spaces before the cells' tabs are measured in the text shown (twice at most), then shown.
                for (int i = 0; base.Text != BoxText(); i++)
                {
                    // Mono's TextBoxBase skips a text equal to the (overridden) Text: it reads the box's own while shown.
                    showing = true;
                    try { base.Text = BoxText(); } finally { showing = false; }
                    foreach (Fmt f in D.Fmts)
                    {
                        base.Select(Box(f.S), Box(f.E) - Box(f.S));
                        FontStyle st = SelectionFont != null ? SelectionFont.Style : FontStyle.Regular;
                        if (f.B.HasValue) st = f.B.Value ? st | FontStyle.Bold : st & ~FontStyle.Bold;
                        if (f.I.HasValue) st = f.I.Value ? st | FontStyle.Italic : st & ~FontStyle.Italic;
                        if (f.U.HasValue) st = f.U.Value != FontUnderlineStyle.None ? st | FontStyle.Underline : st & ~FontStyle.Underline;
                        SelectionFont = new Font(f.Font ?? (SelectionFont ?? Font).FontFamily.Name, f.Size.HasValue ? f.Size.Value / 20f : Font.Size, st);
                        if (f.Fore.HasValue) SelectionColor = f.Fore.Value;
                        if (f.Back.HasValue) SelectionBackColor = f.Back.Value;
                    }
                    if (i < 2) pads = Fit();
                }
                base.Select(Box(D.SelS), Box(D.SelS + D.SelL) - Box(D.SelS));
                ShowFrames();
            }
            catch { }
            finally { sync = false; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            string o = sync ? null : BoxText();
            if (!sync && base.Text != o)
            {
                sync = true;
                try
                {
                    // Only the changed middle is replaced, so fields and cells around a keystroke stay.
                    // A typed space beside a cell's spaces is taken where the caret says, not behind them.
                    string n = base.Text.Replace("\r\n", "\n");
                    int a = 0, b = 0, cap = D.Tables.Count > 0 ? SelectionStart - Math.Max(0, n.Length - o.Length) : n.Length;
                    while (a < n.Length && a < o.Length && a < cap && n[a] == o[a]) a++;
                    while (b < n.Length - a && b < o.Length - a && n[n.Length - 1 - b] == o[o.Length - 1 - b]) b++;
                    int da = Doc(a), db = Math.Max(da, Doc(o.Length - b));
                    D.Replace(da, db - da, n.Substring(a, n.Length - a - b));
                    // Mono moves the caret before the text changes, so the typed end was not yet in D then.
                    D.Select(Doc(SelectionStart), Doc(SelectionStart + SelectionLength) - Doc(SelectionStart));
                    // The cells' spaces follow the typed text; what the box cannot follow in place is shown anew.
                    if (D.Tables.Count > 0 && base.Text == BoxText())
                    {
                        Dictionary<TableCell, int> np = Fit();
                        int s = D.SelS, l = D.SelL;
                        foreach (TableCell c in PadCells().Where(x => np[x] != Pad(x)).OrderByDescending(x => x.E).ToList())
                        {
                            base.Select(Box(c.E), Pad(c));
                            SelectedText = new string(' ', np[c]);
                            pads[c] = np[c];
                        }
                        base.Select(Box(s), Box(s + l) - Box(s));
                        D.Select(s, l);
                    }
                }
                finally { sync = false; }
                if (base.Text != BoxText()) Show();
                if (D.Tables.Count > 0) Invalidate(); // Mono repaints too little of a table row after a keystroke
            }
            base.OnTextChanged(e);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            if (!sync) { int s = Doc(SelectionStart); D.SelS = Math.Min(s, D.T.Length); D.SelL = Math.Min(Doc(SelectionStart + SelectionLength) - s, D.T.Length - D.SelS); ShowFrames(); }
            base.OnSelectionChanged(e);
            InputPositionChanged?.Invoke(this, EventArgs.Empty);
        }

        // Mono draws a tab 8 spaces wide, whatever the tab stops: so that each cell starts at its
        // column (\cellx), the box shows a cell's closing tab as a space, after as many spaces (pads,
        // not in the document) as fill the column. Box and Doc turn a document position into the box's and back.
        Dictionary<TableCell, int> pads = new Dictionary<TableCell, int>();
        IEnumerable<TableCell> PadCells() { return D.Tables.SelectMany(t => t.R.SelectMany(r => r.Take(r.Count - 1))); }
        int Pad(TableCell c) { int n; return pads.TryGetValue(c, out n) ? n : 0; }
        int Box(int p) { return p + PadCells().Where(c => c.E < p).Sum(c => Pad(c)); }
        int Doc(int q)
        {
            int acc = 0;
            foreach (TableCell c in PadCells().OrderBy(x => x.E))
            {
                if (q <= c.E + acc) break;
                if (q < c.E + acc + Pad(c)) return c.E;
                acc += Pad(c);
            }
            return q - acc;
        }
        string BoxText()
        {
            StringBuilder s = new StringBuilder(D.Text);
            foreach (TableCell c in PadCells().OrderByDescending(x => x.E))
            {
                if (c.E < s.Length && s[c.E] == '\t') s[c.E] = ' ';
                s.Insert(c.E, " ", Pad(c));
            }
            return s.ToString();
        }

        // The pads that put each cell's next one 3 pixels behind the column's right line, measured
        // in the text shown without line wrapping (a change of a pad moves the rest of its row by as many spaces).
        Dictionary<TableCell, int> Fit()
        {
            Dictionary<TableCell, int> np = new Dictionary<TableCell, int>();
            Func<int, Point> at = GetPositionFromCharIndex;
            bool wrap = WordWrap;
            if (D.Tables.Count > 0) WordWrap = false;
            try
            {
                foreach (Table t in D.Tables)
                    foreach (List<TableCell> r in t.R)
                    {
                        Point row = at(Box(r[0].S));
                        float x = row.X, shift = 0;
                        for (int i = 0; i < r.Count - 1; i++)
                        {
                            TableCell c = r[i];
                            int n = np[c] = Pad(c), e = Box(c.E);
                            Point a = at(e), next = at(e + n + 1);
                            float sp = (next.X - a.X) / (n + 1f);
                            x += t.Columns[i + 1].Width * zoom / 1500;
                            if (a.Y != row.Y || next.Y != row.Y || sp <= 0) continue;
                            np[c] = Math.Max(0, (int)Math.Round((x + 3 - a.X - shift) / sp) - 1);
                            shift += (np[c] - n) * sp;
                        }
                    }
            }
            finally { WordWrap = wrap; }
            return np;
        }

        // The box shows a table's cells only as tabs and line ends: its grid lines are drawn over
        // them (rows at their lines, each column as wide as its \cellx), so empty cells show.
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg != 0x000F) return;
            Func<int, Point> at = GetPositionFromCharIndex;
            using (Graphics g = CreateGraphics())
                foreach (Table t in D.Tables)
                    foreach (List<TableCell> r in t.R)
                    {
                        Point p = at(Box(r[0].S));
                        int h = at(Box(r[r.Count - 1].E) + 1).Y - p.Y, x = p.X - 2;
                        if (h <= 0) h = Font.Height;
                        for (int c = 1; c <= r.Count; c++) g.DrawLine(Pens.Silver, x += t.Columns[c].Width * zoom / 1500, p.Y, x, p.Y + h);
                        g.DrawRectangle(Pens.Silver, p.X - 2, p.Y, x - p.X + 2, h);
                    }
        }

        public override string Text { get { return showing ? base.Text : D.Text; } set { TxIO.Load(D, value, StringStreamType.PlainText); } }
        public Selection Selection { get { return new Selection { Doc = D }; } set { value.Attach(D); } }
        public InputPosition InputPosition { get { return D.Pos(D.SelS); } set { D.Select(D.PosOf(value), 0); } }
        public TableCollection Tables { get { return new TableCollection { Doc = D }; } }
        public TextFieldCollection TextFields { get { return new TextFieldCollection { Doc = D }; } }
        public ApplicationFieldCollection ApplicationFields { get { return new ApplicationFieldCollection { Doc = D }; } }
        public HeaderFooterCollection HeadersAndFooters { get { return D.HFC; } }
        public new LineCollection Lines { get { return new LineCollection { Doc = D }; } }
        public TextCharCollection TextChars { get { return new TextCharCollection { Doc = D }; } }
        public ImageCollection Images { get { return new ImageCollection { Doc = D }; } }
        public SectionCollection Sections { get; } = new SectionCollection();
        public int Pages { get { return D.Pages; } }
        /// <summary>
        /// Both are only stored: setting ScrollLocation does not scroll the view, and PageUnit does
        /// not change the unit of locations, which always stay in twips here, unlike TX Text
        /// Control.
        /// </summary>
        public Point ScrollLocation { get; set; }
        public MeasuringUnit PageUnit { get; set; }
        int zoom = 100;
        public new int ZoomFactor { get { return zoom; } set { zoom = Math.Max(10, Math.Min(400, value)); try { base.ZoomFactor = zoom / 100f; } catch { } pads.Clear(); Show(); } }
        public new void SelectAll() { D.Select(0, D.T.Length); }
        public new void Clear() { Selection.Text = ""; }
        // Cut and copy keep the selection with its fields; paste puts them back while the clipboard holds its text.
        string clip, clipText;
        public new void Copy() { clipText = SelectedText; Selection.Save(out clip, StringStreamType.RichTextFormat, null); base.Copy(); }
        public new void Cut() { Copy(); Clear(); }
        public new void Paste() { if (clip != null && Clipboard.GetText() == clipText) Selection.Load(clip, StringStreamType.RichTextFormat); else base.Paste(); }
        // Ctrl+X/C/V typed in the text use these too, not the text box's plain-text ones.
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Keys k = e.Handled ? Keys.None : e.KeyData;
            if (k == (Keys.Control | Keys.C)) Copy();
            else if (ReadOnly) return;
            else if (k == (Keys.Control | Keys.X)) Cut();
            else if (k == (Keys.Control | Keys.V)) Paste();
            else return;
            e.Handled = true;
        }
        public void Load(string data, StringStreamType type) { TxIO.Load(D, data, type); }
        public void Save(out string data, StringStreamType type) { data = TxIO.Save(D, 0, D.T.Length, type); }
        public void Load(byte[] data, BinaryStreamType type) { TxIO.Load(D, data, type); }
        public void Save(out byte[] data, BinaryStreamType type) { data = TxIO.Save(D, type); }
        public void Load(string path, StreamType type, LoadSettings settings) { TxIO.Load(D, path, type, settings); }
        public void Load(string path, StreamType type) { TxIO.Load(D, path, type, null); }
        public void Save(string path, StreamType type, SaveSettings settings) { TxIO.Save(D, path, type, settings); }
        public void Save(string path, StreamType type) { TxIO.Save(D, path, type, null); }
    }
}
