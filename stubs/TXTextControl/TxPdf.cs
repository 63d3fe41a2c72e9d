// Stand-in for TX Text Control (not served by any registry here): its PDF export (StreamType.AdobePDF).
// Writes the document's text with PDFsharp in the standard font Helvetica: one line of text for each
// paragraph, a table row as one line with its cells at the columns' positions, the header on top and
// the footer at the bottom of each page, a new page at a page break or when the page is full, the
// text frames (labels) at their place on their page;
// page size and margins are the document's (twips).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace TXTextControl
{
    internal static class TxPdf
    {
        const double FontSize = 10, Leading = 12, TabStop = 1417;

        internal static void Write(TxDoc d, string path)
        {
            using (PdfDocument doc = new PdfDocument())
            {
                // PDFsharp's compressed streams fail their zlib check under Mono (Ghostscript warns): plain streams.
                doc.Options.CompressContentStreams = false;
                PdfDictionary font = new PdfDictionary(doc);
                font.Elements.SetName("/Type", "/Font");
                font.Elements.SetName("/Subtype", "/Type1");
                font.Elements.SetName("/BaseFont", "/Helvetica");
                font.Elements.SetName("/Encoding", "/WinAnsiEncoding");
                doc.Internals.AddObject(font);
                double w = d.PS.Width / 20, h = d.PS.Height / 20, left = d.PM.Left / 20, top = h - d.PM.Top / 20, bottom = d.PM.Bottom / 20;
                List<string> header = Lines(HF(d, HeaderFooterType.Header)), footer = Lines(HF(d, HeaderFooterType.Footer));
                StringBuilder page = null;
                double y = 0;
                Action newPage = () =>
                {
                    if (page != null) AddPage(doc, font, w, h, page);
                    page = new StringBuilder();
                    y = top;
                    foreach (string l in header) { Line(page, left, y -= Leading, l, null); }
                    double fy = bottom + Leading * footer.Count;
                    foreach (string l in footer) Line(page, left, fy -= Leading, l, null);
                };
                // The text frames (labels) of a page at their place on it (twips from the page's corner).
                Action<int> frames = n =>
                {
                    foreach (TextFrame f in d.Frames.Where(x => x.Page == n))
                    {
                        double fy = h - f.Location.Y / 20.0;
                        foreach (string l in f.Text.Split('\n')) Line(page, f.Location.X / 20.0, fy -= Leading, l, null);
                    }
                };
                newPage();
                frames(1);
                int p = 0, fp = 1;
                foreach (string para in d.Text.Split('\n'))
                {
                    Table t = d.Tables.FirstOrDefault(x => x.R.Count > 0 && x.First <= p && p < x.End);
                    string[] pages = para.Split('\f');
                    for (int i = 0; i < pages.Length; i++)
                    {
                        if (i > 0 || y - Leading < bottom + Leading * footer.Count) newPage();
                        if (i > 0) frames(++fp);
                        Line(page, left, y -= Leading, pages[i], t);
                    }
                    p += para.Length + 1;
                }
                AddPage(doc, font, w, h, page);
                doc.Save(path);
            }
        }

        static TxDoc HF(TxDoc d, HeaderFooterType type)
        {
            HeaderFooter hf = d.HFC.GetItem(type);
            return hf == null ? null : hf.D;
        }

        static List<string> Lines(TxDoc d)
        {
            return d == null || d.Text.Trim().Length == 0 ? new List<string>() : d.Text.TrimEnd('\n').Split('\n').ToList();
        }

        // One line at (x, y): its parts between tabs at the table's column positions, else at the tab stops.
        static void Line(StringBuilder page, double x, double y, string line, Table t)
        {
            string[] cells = line.Split('\t');
            double col = x;
            for (int c = 0; c < cells.Length; c++)
            {
                if (cells[c].Length > 0) page.Append("BT /F1 " + Num(FontSize) + " Tf " + Num(col) + " " + Num(y) + " Td (" + Escape(cells[c]) + ") Tj ET\n");
                double width = t != null && c < t.Columns.Count ? t.Columns[c + 1].Width : TabStop;
                col += width / 20;
            }
        }

        static string Num(double v) { return v.ToString("0.##", CultureInfo.InvariantCulture); }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace("\r", "");
        }

        static void AddPage(PdfDocument doc, PdfDictionary font, double w, double h, StringBuilder text)
        {
            PdfPage page = doc.AddPage();
            page.Width = PdfSharp.Drawing.XUnit.FromPoint(w);
            page.Height = PdfSharp.Drawing.XUnit.FromPoint(h);
            PdfDictionary fonts = new PdfDictionary(doc);
            fonts.Elements["/F1"] = font.Reference;
            PdfDictionary resources = new PdfDictionary(doc);
            resources.Elements["/Font"] = fonts;
            page.Elements["/Resources"] = resources;
            page.Contents.AppendContent().CreateStream(Encoding.GetEncoding(1252).GetBytes(text.ToString()));
        }
    }
}
