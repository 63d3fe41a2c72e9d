// Stand-in for TX Text Control (not served by any registry here): the members the product's
// SDTextControl, the template designer (FormLayout) and the main program call beyond the other
// files: header/footer type and page number fields, image IDs, barcode frames, the text context
// menu, undo names, colors, spell checker slots and the namespaces the code imports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TXTextControl
{
    public delegate void TextContextMenuEventHandler(object sender, TextContextMenuEventArgs e);
    public delegate void HypertextLinkEventHandler(object sender, HypertextLinkEventArgs e);

    public class TextContextMenuEventArgs : EventArgs
    {
        public TextContextMenuEventArgs(ContextMenuStrip menu) { TextContextMenu = menu; }
        public ContextMenuStrip TextContextMenu { get; set; }
    }

    public class PageNumberField : TextField
    {
        internal const string Key = "PAGE";
        public PageNumberField() { Name = Key; Text = "1"; }
    }

    // Page number fields of a header or footer: its text fields named PAGE (so they survive RTF).
    public class PageNumberFieldCollection : IEnumerable
    {
        internal TxDoc Doc;
        List<TextField> L { get { return Doc.Fields.Where(f => f.Name == PageNumberField.Key).ToList(); } }
        public int Count { get { return L.Count; } }
        public bool Add(PageNumberField f) { return new TextFieldCollection { Doc = Doc }.Add(f); }
        public void Remove(TextField f) { Doc.Replace(f.S, f.L, ""); Doc.Fields.Remove(f); }
        public IEnumerator GetEnumerator() { return L.GetEnumerator(); }
    }

    public partial class HeaderFooter
    {
        public HeaderFooterType Type { get { return Owner.Map.First(kv => kv.Value == this).Key; } }
        public PageNumberFieldCollection PageNumberFields { get { return new PageNumberFieldCollection { Doc = D }; } }
    }

    public abstract partial class TextFieldBase
    {
        public bool DoubleClickEvent { get; set; } = true;
    }

    public partial class Image
    {
        public string ExportFileName { get; set; }
    }

    public partial class ImageCollection
    {
        public Image GetItem(int id) { return Doc.Images.FirstOrDefault(i => i.ID == id); }
        // The image at the input position (or the last one touched there).
        public Image GetItem() { return Doc.Images.LastOrDefault(i => i.TextPosition == Doc.SelS || i.TextPosition == Doc.SelS - 1); }
    }

    public partial class Selection
    {
        public Color ForeColor { get { Fmt f = Doc.FmtAt(Doc.SelS, x => x.Fore.HasValue); return f != null ? f.Fore.Value : Color.Black; } set { Doc.SetFmt(f => f.Fore = value); } }
        public Color TextBackColor { get { Fmt f = Doc.FmtAt(Doc.SelS, x => x.Back.HasValue); return f != null ? f.Back.Value : Color.Empty; } set { Doc.SetFmt(f => f.Back = value); } }
    }

    public class FrameBase
    {
        public int ID { get; set; }
        public bool Sizeable { get; set; }
        public string Name { get; set; } = "";
        public ImageSaveMode SaveMode { get; set; }
        public int TextPosition { get; internal set; }
    }

    public partial class TextControl
    {
        public event EventHandler InputPositionChanged;
        public event EventHandler Changed;
        public event TextContextMenuEventHandler TextContextMenuOpening;
        public object SpellChecker { get; set; }
        public string UndoActionName { get { return CanUndo ? UndoActionName0() : ""; } }
        public string RedoActionName { get { return CanRedo ? RedoActionName0() : ""; } }
        string UndoActionName0() { try { return base.UndoActionName; } catch { return ""; } }
        string RedoActionName0() { try { return base.RedoActionName; } catch { return ""; } }
        public DataVisualization.BarcodeCollection Barcodes { get { return new DataVisualization.BarcodeCollection { Doc = D }; } }

        // Font dialog on the selection: bold, italic, underline and size (twips) as the other
        // format members set them.
        public DialogResult FontDialog()
        {
            using (FontDialog dlg = new FontDialog { Font = SelectionFont ?? Font })
            {
                DialogResult r = dlg.ShowDialog(this);
                if (r == DialogResult.OK)
                {
                    Selection s = Selection;
                    s.Bold = dlg.Font.Bold; s.Italic = dlg.Font.Italic; s.FontSize = (int)(dlg.Font.SizeInPoints * 20);
                    s.Underline = dlg.Font.Underline ? FontUnderlineStyle.Single : FontUnderlineStyle.None;
                }
                return r;
            }
        }

        ContextMenuStrip lastTextContextMenu;
        // Right click: a menu with cut, copy and paste that the callers extend in TextContextMenuOpening.
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right) return;
            // Mono keeps a shared item (the callers' Textbausteine) tied to the last menu: free it first.
            lastTextContextMenu?.Items.Clear();
            ContextMenuStrip m = lastTextContextMenu = new ContextMenuStrip();
            m.Items.Add("Ausschneiden", null, (s, a) => Cut());
            m.Items.Add("Kopieren", null, (s, a) => Copy());
            m.Items.Add("Einfügen", null, (s, a) => Paste());
            TextContextMenuEventArgs a = new TextContextMenuEventArgs(m);
            TextContextMenuOpening?.Invoke(this, a);
            a.TextContextMenu?.Show(this, e.Location);
        }
    }
}

namespace TXTextControl.Barcode
{
    public enum BarcodeType { QRCode, Code128, Code39, EAN13, EAN8, UPCA, DataMatrix, PDF417 }

    // A barcode's settings; the stand-in draws its text under a frame as the picture.
    public partial class TXBarcodeControl : System.Windows.Forms.Control
    {
        public BarcodeType BarcodeType { get; set; }
        public bool ShowText { get; set; } = true;
        public static bool IsTextValid(string text, BarcodeType type) { return !string.IsNullOrEmpty(text); }
    }
}

namespace TXTextControl.DataVisualization
{
    public partial class BarcodeFrame : FrameBase
    {
        public BarcodeFrame(Barcode.TXBarcodeControl barcode) { Barcode = barcode; }
        public Barcode.TXBarcodeControl Barcode { get; private set; }
    }

    public partial class BarcodeCollection : IEnumerable
    {
        internal TxDoc Doc;
        public int Count { get { return Doc.Barcodes.Count; } }
        public bool Add(BarcodeFrame frame, int textPosition) { frame.TextPosition = textPosition < 0 ? Doc.SelS : textPosition; frame.Doc = Doc; Doc.Barcodes.Add(frame); Doc.Changed?.Invoke(); return true; }
        public void Remove(BarcodeFrame frame) { Doc.Barcodes.Remove(frame); Doc.Changed?.Invoke(); }
        public IEnumerator GetEnumerator() { return Doc.Barcodes.ToList().GetEnumerator(); }
    }
}

namespace TXTextControl
{
    internal partial class TxDoc
    {
        internal List<DataVisualization.BarcodeFrame> Barcodes = new List<DataVisualization.BarcodeFrame>();
    }
}

// Namespaces the main program imports; the stand-in has nothing of theirs beyond a marker.
namespace TXTextControl.DocumentServer { internal class Marker { } }
namespace TXTextControl.DocumentServer.PDF { internal class Marker { } }
namespace TXTextControl.DocumentServer.CharDocument { internal class Marker { } }
namespace TXTextControl.ReportingServer.Report { internal class Marker { } }
namespace TXTextControl.Document.Fields { internal class Marker { } }
namespace TXTextControl.Tools { internal class Marker { } }
namespace TXSpell { internal class Marker { } }

namespace TXTextControl
{
    public partial class HeaderFooterCollection
    {
        public void Remove(HeaderFooterType type) { HeaderFooter h; if (d.TryGetValue(type, out h) && Active == h) Active = null; d.Remove(type); }
    }

    public partial class TableColumnCollection
    {
        // Adds an empty column left (Above) or right (Below) of the cell at the input position.
        public bool Add(TableAddPosition position)
        {
            TableCell c = T.CellAt(T.Doc.SelS);
            if (c == null) return false;
            int at = c.Column - (position == TableAddPosition.Above ? 1 : 0);
            foreach (List<TableCell> row in T.R)
            {
                int i = Math.Min(at, row.Count), pos = i < row.Count ? row[i].S : row[row.Count - 1].E;
                TableCell left = i > 0 ? row[i - 1] : null;
                int ll = left != null ? left.L : 0;
                T.Doc.Replace(pos, 0, "\t", null, true);
                if (left != null) left.L = ll;
                row.Insert(i, new TableCell { Doc = T.Doc, Tbl = T, S = i < row.Count ? pos : pos + 1, L = 0 });
            }
            while (T.Cols.Count < Count - 1) T.Cols.Add(new TableColumn());
            T.Cols.Insert(Math.Min(at, T.Cols.Count), new TableColumn());
            return true;
        }

        // Removes the column of the cell at the input position; the last one removes the table.
        public bool Remove()
        {
            TableCell c = T.CellAt(T.Doc.SelS);
            if (c == null) return false;
            int at = c.Column - 1;
            if (Count <= 1) { Table t = T; t.Select(); t.Doc.RemoveTable(t); t.Doc.Replace(t.Doc.SelS, t.Doc.SelL, ""); return true; }
            foreach (List<TableCell> row in T.R)
            {
                if (at >= row.Count) continue;
                TableCell x = row[at];
                if (at == row.Count - 1) T.Doc.Replace(x.S - 1, x.L + 1, ""); else T.Doc.Replace(x.S, x.L + 1, "");
                row.RemoveAt(at);
            }
            if (at < T.Cols.Count) T.Cols.RemoveAt(at);
            return true;
        }
    }

    public partial class Table
    {
        // Splits the table above (or below) the row at the input position with an empty paragraph;
        // the lower part becomes a table of its own.
        public bool Split(TableAddPosition position)
        {
            TableCell c = CellAt(Doc.SelS);
            if (c == null) return false;
            int k = c.Row - (position == TableAddPosition.Above ? 1 : 0);
            if (k <= 0 || k >= R.Count) return false;
            Doc.Replace(R[k][0].S, 0, "\n", null, true);
            Table t = new Table { Doc = Doc, ID = ID >= 1000 ? 0 : Doc.Tables.Max(x => x.ID) + 1 };
            foreach (TableCell x in R.Skip(k).SelectMany(r => r)) x.Tbl = t;
            t.R.AddRange(R.Skip(k)); R.RemoveRange(k, R.Count - k);
            Doc.Tables.Insert(Doc.Tables.IndexOf(this) + 1, t);
            return true;
        }
    }
}
namespace TXSpell.Windows.Forms { internal class Marker { } }
