// Stand-in for DevExpress.XtraTreeList (DevExpress is not served by any registry here): the export, print, best fit and column chooser of a tree list and ExpandAll of a node, as the main program's grid menu calls them; the rows are the nodes in tree order with their level shown by indentation.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public partial class TreeList
    {
        List<TreeListColumn> ShownColumns { get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); } }

        List<string[]> ExportRows()
        {
            List<TreeListColumn> cols = ShownColumns;
            List<string[]> rows = new List<string[]> { cols.Select(c => string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption).ToArray() };
            foreach (TreeListNode n in AllNodes())
                rows.Add(cols.Select((c, i) => (i == 0 ? new string(' ', 2 * n.Level) : "") + n.GetDisplayText(c)).ToArray());
            return rows;
        }

        public void ExportToText(string path, TextExportOptions options) { RowExporter.Export(path, ExportRows(), options ?? new TextExportOptions()); }
        public void ExportToPdf(string path) { RowExporter.Export(path, ExportRows(), new PdfExportOptions()); }
        public void ExportToXls(string path, XlsExportOptions options) { RowExporter.Export(path, ExportRows(), options ?? new XlsExportOptions()); }
        public void ExportToXlsx(string path, XlsxExportOptions options) { RowExporter.Export(path, ExportRows(), options ?? new XlsxExportOptions()); }
        public void ShowPrintPreview() { RowPrinter.ShowPreview(ExportRows(), FindForm()?.Text ?? Name); }

        // Each node as an element holding its values, children nested.
        public void ExportToXml(string path)
        {
            List<TreeListColumn> cols = ShownColumns;
            System.Func<TreeListNode, XElement> el = null;
            el = n => new XElement("Node", cols.Select(c => new XElement(XmlConvert(c.FieldName), n.GetDisplayText(c))), n.Nodes.Select(x => el(x)));
            new XElement("TreeList", Nodes.Select(n => el(n))).Save(path);
        }

        static string XmlConvert(string s) { return System.Xml.XmlConvert.EncodeName(string.IsNullOrEmpty(s) ? "Column" : s); }

        // Every column gets the width of its widest text.
        public void BestFitColumns()
        {
            using (System.Drawing.Graphics g = CreateGraphics())
            {
                foreach (TreeListColumn c in Columns)
                {
                    float w = g.MeasureString(c.Caption ?? "", Font).Width;
                    foreach (TreeListNode n in AllNodes())
                        w = System.Math.Max(w, g.MeasureString(n.GetDisplayText(c) ?? "", Font).Width + 20 * n.Level);
                    c.Width = (int)w + 16;
                }
            }
        }

        public void ColumnsCustomization()
        {
            using (Form f = new Form { Text = "Spaltenauswahl", Width = 240, Height = 360, StartPosition = FormStartPosition.CenterParent })
            {
                CheckedListBox l = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (TreeListColumn c in Columns)
                    l.Items.Add(string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption, c.Visible);
                l.ItemCheck += (s, e) => Columns[e.Index].Visible = e.NewValue == CheckState.Checked;
                f.Controls.Add(l);
                f.ShowDialog(FindForm());
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public partial class TreeListNode
    {
        public void ExpandAll()
        {
            Expanded = true;
            foreach (TreeListNode n in Nodes)
                n.ExpandAll();
        }
    }
}
