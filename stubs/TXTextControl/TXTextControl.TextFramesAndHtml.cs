// Stand-in for TX Text Control (not served by any registry here): the members the main program
// (010) calls beyond the other files: loading a document into the selection, font names, text
// frames (kept in RTF as {\*\txframe id page x y width height border {frame rtf}}, shown over the
// text), paragraphs, the proofing switches, printing on a given PrintDocument and the HTML reader
// (tables included).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TXTextControl
{
    public enum TextFrameInsertionMode { AboveTheText }

    public partial class LoadSettings
    {
        // Ends the loaded text with a paragraph end (only the Load overloads that take settings).
        public bool AddParagraph { get; set; } = true;
    }

    internal partial class TxDoc
    {
        internal List<TextFrame> Frames = new List<TextFrame>();

        // Puts src in place of the selection, with its fields, formats, tables and images.
        internal void Insert(TxDoc src)
        {
            int p = SelS;
            Replace(p, SelL, src.Text);
            foreach (TextField f in src.Fields) { f.Doc = this; f.S += p; Fields.Add(f); }
            foreach (ApplicationField f in src.AppFields) { f.Doc = this; f.S += p; AppFields.Add(f); }
            foreach (Fmt f in src.Fmts) { f.Doc = this; f.S += p; Fmts.Add(f); }
            foreach (Table t in src.Tables)
            {
                t.Doc = this;
                foreach (TableCell c in t.R.SelectMany(r => r)) { c.Doc = this; c.S += p; }
                Tables.Add(t);
            }
            Tables.Sort((x, y) => x.First.CompareTo(y.First));
            foreach (Image i in src.Images) { i.TextPosition += p; Images.Add(i); }
            Select(p + src.T.Length, 0);
        }
    }

    public partial class Selection
    {
        /// <summary>
        /// With no font format at the selection, this stub gives a fixed Arial, whereas TX Text
        /// Control reports the font actually in effect at the input position.
        /// </summary>
        public string FontName { get { Fmt f = Doc.FmtAt(Doc.SelS, x => x.Font != null); return f != null ? f.Font : "Arial"; } set { Doc.SetFmt(f => f.Font = value); } }
        public void Load(string data, StringStreamType type) { Load(data, type, null); }
        public void Load(string data, StringStreamType type, LoadSettings settings)
        {
            TxDoc d = new TxDoc();
            TxIO.Load(d, data, type);
            Put(d, settings);
        }
        public void Load(string path, StreamType type) { Load(path, type, null); }
        public void Load(string path, StreamType type, LoadSettings settings)
        {
            TxDoc d = new TxDoc();
            TxIO.Load(d, path, type, settings);
            Put(d, settings);
        }
        void Put(TxDoc d, LoadSettings settings)
        {
            if (settings != null && settings.AddParagraph && !d.Text.EndsWith("\n")) d.T.Append('\n');
            Doc.Insert(d);
        }
    }

    public class Paragraph
    {
        internal TxDoc Doc; internal int S, L;
        public int Start { get { return S + 1; } }
        public int Length { get { return L; } }
        public string Text { get { return Doc.T.ToString(S, L); } }
        public void Select() { Doc.Select(S, L); }
    }

    public class ParagraphCollection
    {
        internal TxDoc Doc;
        /// <summary>
        /// Paragraphs here are simply the pieces of text between line ends and form feeds, so Count
        /// always equals the line count; in TX Text Control a paragraph can wrap over several lines
        /// and the two counts differ.
        /// </summary>
        public int Count { get { return Doc.Lines().Count; } }
        // The paragraph at a location in twips (the stand-in's lines have a fixed height).
        public Paragraph GetItem(Point location)
        {
            List<Line> l = Doc.Lines();
            Line x = l[Math.Max(0, Math.Min(l.Count - 1, location.Y / TxDoc.LineH))];
            return new Paragraph { Doc = Doc, S = x.Start - 1, L = x.Length };
        }
    }

    public class TextFrame : FrameBase
    {
        internal TxDoc D = new TxDoc();
        public TextFrame(Size size) { Size = size; }
        public Size Size { get; set; }
        public int BorderWidth { get; set; } = 20;
        public Point Location { get; internal set; }
        public int Page { get; internal set; } = 1;
        public Selection Selection { get { return new Selection { Doc = D }; } }
        public string Text { get { return D.Text; } }
    }

    public class TextFrameCollection : IEnumerable
    {
        internal TxDoc Doc;
        public int Count { get { return Doc.Frames.Count; } }
        /// <summary>
        /// The insertion mode is ignored here: the frame is only kept at its page and location in
        /// twips and shown over the text, whereas TX Text Control places the frame according to the
        /// given mode.
        /// </summary>
        public bool Add(TextFrame frame, int page, Point location, TextFrameInsertionMode mode)
        {
            if (page < 1 || page > Doc.Pages) return false;
            frame.Page = page; frame.Location = location; frame.TextPosition = Doc.SelS;
            Doc.Frames.Add(frame); Doc.Changed?.Invoke();
            return true;
        }
        public TextFrame GetItem(int id) { return Doc.Frames.FirstOrDefault(f => f.ID == id); }
        public IEnumerator GetEnumerator() { return Doc.Frames.ToList().GetEnumerator(); }
    }

    public partial class TableCollection
    {
        public bool Remove(int id) { Table t = GetItem(id); if (t == null) return false; Remove(t); return true; }
    }

    public partial class ImageCollection
    {
        // Inserts an image file chosen in a dialog at the input position.
        public bool Add()
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Bilder|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff;*.wmf;*.emf|Alle Dateien|*.*" })
            {
                if (dlg.ShowDialog() != DialogResult.OK) return false;
                return Add(new Image { FileName = dlg.FileName }, -1);
            }
        }
    }

    public partial class ServerTextControl
    {
        public TextFrameCollection TextFrames { get { return new TextFrameCollection { Doc = D }; } }
        public DataVisualization.BarcodeCollection Barcodes { get { return new DataVisualization.BarcodeCollection { Doc = D }; } }
    }

    public partial class TextControl
    {
        /// <summary>
        /// These three switches are only stored: nothing in this stub checks spelling, detects
        /// languages or hyphenates, while in TX Text Control they turn those proofing features on
        /// for the text.
        /// </summary>
        public bool IsSpellCheckingEnabled { get; set; }
        public bool IsLanguageDetectionEnabled { get; set; }
        public bool IsHyphenationEnabled { get; set; }
        public bool CanCopy { get { return D.SelL > 0; } }
        public new bool CanPaste { get { try { return Clipboard.ContainsText(); } catch { return false; } } }
        public new ScrollBars ScrollBars { get { return (ScrollBars)base.ScrollBars; } set { base.ScrollBars = (RichTextBoxScrollBars)value; } }
        public ParagraphCollection Paragraphs { get { return new ParagraphCollection { Doc = D }; } }
        public TextFrameCollection TextFrames { get { return new TextFrameCollection { Doc = D }; } }

        // The text frames of the page at the input position, shown over the text at their place on
        // the page (twips, 15 per pixel at 100%), each an editor of its own text.
        readonly Dictionary<TextFrame, TextControl> shownFrames = new Dictionary<TextFrame, TextControl>();
        void ShowFrames()
        {
            int page = D.Pos(D.SelS).Page;
            foreach (TextFrame f in shownFrames.Keys.Where(x => x.Page != page || !D.Frames.Contains(x)).ToList()) { shownFrames[f].Dispose(); shownFrames.Remove(f); }
            foreach (TextFrame f in D.Frames.Where(x => x.Page == page && !shownFrames.ContainsKey(x)))
            {
                TextControl t = new TextControl(f.D) { Font = Font, BorderStyle = f.BorderWidth > 0 ? BorderStyle.FixedSingle : BorderStyle.None };
                t.Changed += (s, e) => Changed?.Invoke(this, e);
                t.Show();
                shownFrames[f] = t;
                Controls.Add(t);
            }
            foreach (KeyValuePair<TextFrame, TextControl> x in shownFrames)
                x.Value.Bounds = new Rectangle(x.Key.Location.X * zoom / 1500, x.Key.Location.Y * zoom / 1500, x.Key.Size.Width * zoom / 1500, x.Key.Size.Height * zoom / 1500);
        }

        // Prints the pages (split at form feeds) with their text frames on the given document.
        public void Print(PrintDocument pd)
        {
            // Printing here draws plain lines in the control's font, with tabs as spaces and each
            // frame's text in its box, while TX Text Control prints the formatted pages with their
            // fonts, tables and images as laid out.
            string[] pages = D.Text.Split('\f');
            int page = 0, line = 0;
            PrintPageEventHandler h = (s, e) =>
            {
                string[] lines = pages[page].Split('\n');
                float y = e.MarginBounds.Top, lh = Font.GetHeight(e.Graphics);
                for (; line < lines.Length && y + lh <= e.MarginBounds.Bottom; line++, y += lh) e.Graphics.DrawString(lines[line].Replace('\t', ' '), Font, Brushes.Black, e.MarginBounds.Left, y);
                foreach (TextFrame f in D.Frames.Where(x => x.Page == page + 1))
                    e.Graphics.DrawString(f.Text, Font, Brushes.Black, new RectangleF(f.Location.X / 14.4f, f.Location.Y / 14.4f, f.Size.Width / 14.4f, f.Size.Height / 14.4f));
                if (line >= lines.Length) { page++; line = 0; }
                e.HasMorePages = page < pages.Length;
            };
            pd.PrintPage += h;
            try { pd.Print(); }
            finally { pd.PrintPage -= h; }
        }
    }

    // Text frames in RTF: one ignorable group per frame after the page layout.
    internal static class TxFrames
    {
        internal static string Take(TxDoc d, string rtf)
        {
            Regex rx = new Regex(@"\{\\\*\\txframe (-?\d+) (\d+) (-?\d+) (-?\d+) (\d+) (\d+) (\d+) ");
            Match m;
            while ((m = rx.Match(rtf)).Success)
            {
                int end = TxHF.GroupEnd(rtf, m.Index);
                Func<int, int> n = i => int.Parse(m.Groups[i].Value);
                TextFrame f = new TextFrame(new Size(n(5), n(6))) { ID = n(1), Page = n(2), Location = new Point(n(3), n(4)), BorderWidth = n(7) };
                TxRtf.Read(f.D, rtf.Substring(m.Index + m.Length, end - m.Index - m.Length));
                d.Frames.Add(f);
                rtf = rtf.Remove(m.Index, end + 1 - m.Index);
            }
            return rtf;
        }

        internal static void Put(TxDoc d, StringBuilder o)
        {
            foreach (TextFrame f in d.Frames)
                o.Append("{\\*\\txframe " + f.ID + " " + f.Page + " " + f.Location.X + " " + f.Location.Y + " " + f.Size.Width + " " + f.Size.Height + " " + f.BorderWidth + " " + TxRtf.Write(f.D, 0, f.D.T.Length) + "}\r\n");
        }
    }

    // HTML into the document: paragraphs and breaks end lines, <table> becomes a table (cells of
    // <td>/<th>, widths of <col width>), <b> <strong> <i> <em> <u> become formats.
    internal static class TxHtml
    {
        internal static void Read(TxDoc d, string html)
        {
            string s = html ?? "";
            int bs = s.IndexOf("<body", StringComparison.OrdinalIgnoreCase);
            if (bs >= 0) s = s.Substring(s.IndexOf('>', bs) + 1);
            s = Regex.Replace(s, @"<(script|style)[^>]*>.*?</\1>|<!--.*?-->", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            StringBuilder T = d.T;
            Table tbl = null; List<TableCell> row = null;
            int cell = -1;
            Dictionary<string, int> open = new Dictionary<string, int>();
            foreach (Match m in Regex.Matches(s, @"<(/?)(\w+)([^>]*)>|([^<]+)"))
            {
                if (m.Groups[4].Success)
                {
                    string t = Regex.Replace(WebUtility.HtmlDecode(m.Groups[4].Value), @"[ \t\r\n]+", " ");
                    if (tbl != null && cell < 0 || t == " " && (T.Length == 0 || T[T.Length - 1] == '\n')) continue;
                    T.Append(t);
                    continue;
                }
                bool close = m.Groups[1].Value == "/";
                string tag = m.Groups[2].Value.ToLowerInvariant();
                switch (tag)
                {
                    case "br": T.Append('\n'); break;
                    case "p": case "div": case "li": case "h1": case "h2": case "h3": case "h4": case "h5": case "h6":
                        if (close && (tbl == null || cell >= 0)) T.Append('\n');
                        break;
                    case "b": case "strong": case "i": case "em": case "u":
                        string k = tag == "strong" ? "b" : tag == "em" ? "i" : tag;
                        int a;
                        if (!close) open[k] = T.Length;
                        else if (open.TryGetValue(k, out a) && T.Length > a)
                        {
                            d.Fmts.Add(new Fmt { Doc = d, S = a, L = T.Length - a, B = k == "b" ? true : (bool?)null, I = k == "i" ? true : (bool?)null, U = k == "u" ? FontUnderlineStyle.Single : (FontUnderlineStyle?)null });
                            open.Remove(k);
                        }
                        break;
                    case "table":
                        if (!close)
                        {
                            if (T.Length > 0 && T[T.Length - 1] != '\n') T.Append('\n');
                            tbl = new Table { Doc = d };
                        }
                        else if (tbl != null)
                        {
                            if (tbl.R.Count > 0) d.Tables.Add(tbl);
                            tbl = null;
                        }
                        break;
                    case "col":
                        Match w = Regex.Match(m.Groups[3].Value, @"width=""?(\d+)");
                        if (tbl != null && w.Success) tbl.Cols.Add(new TableColumn { Width = int.Parse(w.Groups[1].Value) * 20 });
                        break;
                    case "tr":
                        if (tbl == null) break;
                        if (!close) row = new List<TableCell>();
                        else if (row != null && row.Count > 0) { T[T.Length - 1] = '\n'; tbl.R.Add(row); row = null; }
                        break;
                    case "td": case "th":
                        if (tbl == null || row == null) break;
                        if (!close) cell = T.Length;
                        else if (cell >= 0)
                        {
                            while (T.Length > cell && (T[T.Length - 1] == '\n' || T[T.Length - 1] == ' ')) T.Length--;
                            row.Add(new TableCell { Doc = d, Tbl = tbl, S = cell, L = T.Length - cell });
                            T.Append('\t'); cell = -1;
                        }
                        break;
                }
            }
            int end = d.Tables.Count > 0 ? d.Tables.Max(t => t.End) : 0;
            while (T.Length > end && T[T.Length - 1] == '\n') T.Length--;
        }
    }
}

namespace TXTextControl.Barcode
{
    public partial class TXBarcodeControl
    {
        public int UpperTextLength { get; set; }

        // Checks the text against the type: digits and length for EAN/UPC, the character set for
        // Code 39, ASCII for Code 128; the 2D codes take any text.
        public static bool IsTextValid(BarcodeType type, string text, out string message)
        {
            message = "";
            text = text ?? "";
            switch (type)
            {
                case BarcodeType.EAN13: message = Regex.IsMatch(text, @"^\d{12,13}$") ? "" : "EAN-13 braucht 12 oder 13 Ziffern."; break;
                case BarcodeType.EAN8: message = Regex.IsMatch(text, @"^\d{7,8}$") ? "" : "EAN-8 braucht 7 oder 8 Ziffern."; break;
                case BarcodeType.UPCA: message = Regex.IsMatch(text, @"^\d{11,12}$") ? "" : "UPC-A braucht 11 oder 12 Ziffern."; break;
                case BarcodeType.Code39: message = Regex.IsMatch(text, @"^[A-Z0-9 \-.$/+%]+$") ? "" : "Code 39 erlaubt nur A-Z, 0-9 und - . $ / + % Leerzeichen."; break;
                case BarcodeType.Code128: message = text.Length > 0 && text.All(c => c < 128) ? "" : "Code 128 erlaubt nur ASCII-Zeichen."; break;
                default: message = text.Length > 0 ? "" : "Der Text ist leer."; break;
            }
            return message == "";
        }
    }
}

namespace TXTextControl.DataVisualization
{
    public partial class BarcodeFrame
    {
        internal TxDoc Doc;
        public void Refresh() { Doc?.Changed?.Invoke(); }
    }

    public partial class BarcodeCollection
    {
        public BarcodeFrame GetItem(string name) { return Doc.Barcodes.FirstOrDefault(b => b.Name == name); }
    }
}
