// Stand-in for TX Text Control (not served by any registry here): the members FormGenerator and the
// template designer call. Headers and footers are documents of their own (RTF groups \header,
// \headerf, \footer, \footerf, with their images as \pict data or INCLUDEPICTURE references); Find,
// page size and margins (twips, RTF \paperw \paperh \margl ...) and printing of the text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TXTextControl
{
    [Flags]
    public enum FindOptions { None = 0, MatchCase = 1, MatchWholeWord = 2, Reverse = 4, NoMessageBox = 8 }

    public class PageMargins
    {
        public PageMargins() { }
        public PageMargins(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        /// <summary>
        /// Defaults and values are in twips, as in the RTF page layout this stub reads and writes,
        /// not in the hundredths of an inch that TX Text Control uses for page margins and page
        /// size.
        /// </summary>
        public double Left { get; set; } = 1417;
        public double Top { get; set; } = 1417;
        public double Right { get; set; } = 1417;
        public double Bottom { get; set; } = 1134;
    }

    public partial class LoadSettings
    {
        public PageSize PageSize { get; internal set; }
        public PageMargins PageMargins { get; internal set; }
    }

    public partial class SaveSettings
    {
        public PageSize PageSize { get; set; }
        public PageMargins PageMargins { get; set; }
    }

    internal partial class TxDoc
    {
        internal HeaderFooterCollection HFC = new HeaderFooterCollection();
        internal PageSize PS = new PageSize();
        internal PageMargins PM = new PageMargins();
    }

    public partial class HeaderFooter
    {
        internal HeaderFooterCollection Owner;
        internal TxDoc D { get { return TextFields.Doc; } }
        public Selection Selection { get { return new Selection { Doc = D }; } }
        public ImageCollection Images { get { return new ImageCollection { Doc = D }; } }
        public bool Activate() { if (Owner == null) return false; Owner.Active = this; return true; }
        public void Deactivate() { if (Owner != null && Owner.Active == this) Owner.Active = null; }
    }

    public partial class HeaderFooterCollection
    {
        internal HeaderFooter Active;
        internal Dictionary<HeaderFooterType, HeaderFooter> Map { get { return d; } }
    }

    public partial class TextControl
    {
        // Searches the active header or footer, else the main text; start -1 searches from the
        // input position. The match is selected; -1 when there is none.
        public int Find(string text, int start, FindOptions options)
        {
            TxDoc d = D.HFC.Active != null ? D.HFC.Active.D : D;
            if (string.IsNullOrEmpty(text)) return -1;
            int from = Math.Max(0, Math.Min(start < 0 ? d.SelS : start, d.T.Length));
            // MatchWholeWord and NoMessageBox are ignored, so a part of a longer word can match.
            // No message appears when nothing is found, whereas TX Text Control shows one unless
            // NoMessageBox is set.
            StringComparison cmp = (options & FindOptions.MatchCase) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            string all = d.Text;
            int p = (options & FindOptions.Reverse) != 0 ? all.LastIndexOf(text, Math.Max(0, from - 1), cmp) : all.IndexOf(text, from, cmp);
            if (p >= 0) d.Select(p, text.Length);
            return p;
        }

        public PageSize PageSize { get { return D.PS; } set { D.PS = value ?? new PageSize(); } }
        public PageMargins PageMargins { get { return D.PM; } set { D.PM = value ?? new PageMargins(); } }

        // Prints the text (pages split at form feeds, with their text frames) after the print dialog.
        public void Print(string docName)
        {
            using (PrintDocument pd = new PrintDocument { DocumentName = docName ?? "" })
            using (PrintDialog dlg = new PrintDialog { Document = pd, UseEXDialog = true })
                if (dlg.ShowDialog(this) == DialogResult.OK) Print(pd);
        }
    }

    // Reads the header/footer groups and the page layout out of RTF into the document, and writes
    // them back.
    internal static class TxHF
    {
        static readonly Dictionary<string, HeaderFooterType> Words = new Dictionary<string, HeaderFooterType> { { "header", HeaderFooterType.Header }, { "headerl", HeaderFooterType.Header }, { "headerr", HeaderFooterType.Header }, { "headerf", HeaderFooterType.FirstPageHeader }, { "footer", HeaderFooterType.Footer }, { "footerl", HeaderFooterType.Footer }, { "footerr", HeaderFooterType.Footer }, { "footerf", HeaderFooterType.FirstPageFooter } };

        internal static string Take(TxDoc d, string rtf)
        {
            d.HFC.Map.Clear(); d.HFC.Active = null;
            if (!rtf.TrimStart().StartsWith("{\\rtf")) return rtf;
            StringBuilder rest = new StringBuilder();
            int i = 0;
            Match m;
            while ((m = new Regex(@"\{\\(header[lrf]?|footer[lrf]?)(?![a-z])").Match(rtf, i)).Success)
            {
                int end = GroupEnd(rtf, m.Index);
                rest.Append(rtf, i, m.Index - i);
                string inner = rtf.Substring(m.Index + m.Length, end - m.Index - m.Length);
                HeaderFooterType type = Words[m.Groups[1].Value];
                if (!d.HFC.Map.ContainsKey(type))
                {
                    HeaderFooter h = new HeaderFooter { Owner = d.HFC };
                    List<Image> images = new List<Image>();
                    inner = Regex.Replace(inner, @"\{\\field\{\\\*\\fldinst\s+INCLUDEPICTURE\s+""((?:[^""\\]|\\.)*)""[^}]*\}\{\\fldrslt[^}]*\}\}", x => { images.Add(new Image { FileName = x.Groups[1].Value.Replace("\\\\", "\\"), SaveMode = ImageSaveMode.SaveAsFileReference, TextPosition = -1 }); return ""; });
                    inner = Regex.Replace(inner, @"\{\\\*\\shppict\{\\pict[^ ]* ([0-9a-fA-F\s]+)\}\}", x => { images.Add(FromHex(x.Groups[1].Value)); return ""; });
                    TxRtf.Read(h.D, "{\\rtf1 " + inner + "}");
                    h.D.Images.AddRange(images.Where(im => im != null));
                    d.HFC.Map[type] = h;
                }
                i = end + 1;
            }
            rest.Append(rtf, i, rtf.Length - i);
            string s = rest.ToString();
            Func<string, double, double> num = (w, def) => { Match x = Regex.Match(s, @"\\" + w + @"(-?\d+)"); return x.Success ? double.Parse(x.Groups[1].Value) : def; };
            d.PS = new PageSize { Width = (float)num("paperw", 11906), Height = (float)num("paperh", 16838) };
            d.PM = new PageMargins(num("margl", 1417), num("margt", 1417), num("margr", 1417), num("margb", 1134));
            return s;
        }

        internal static int GroupEnd(string s, int open)
        {
            int depth = 0;
            for (int i = open; i < s.Length; i++)
            {
                if (s[i] == '\\') { i++; continue; }
                if (s[i] == '{') depth++;
                else if (s[i] == '}' && --depth == 0) return i;
            }
            return s.Length - 1;
        }

        static Image FromHex(string hex)
        {
            try
            {
                hex = Regex.Replace(hex, @"\s", "");
                byte[] b = new byte[hex.Length / 2];
                for (int i = 0; i < b.Length; i++) b[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                return new Image(System.Drawing.Image.FromStream(new MemoryStream(b))) { SaveMode = ImageSaveMode.SaveAsData, TextPosition = -1 };
            }
            catch { return null; }
        }

        internal static void Put(TxDoc d, StringBuilder o)
        {
            o.Append("\\paperw" + (int)d.PS.Width + "\\paperh" + (int)d.PS.Height + "\\margl" + (int)d.PM.Left + "\\margt" + (int)d.PM.Top + "\\margr" + (int)d.PM.Right + "\\margb" + (int)d.PM.Bottom + "\r\n");
            foreach (KeyValuePair<HeaderFooterType, HeaderFooter> e in d.HFC.Map)
            {
                string body = TxRtf.Write(e.Value.D, 0, e.Value.D.T.Length);
                body = Regex.Replace(body.Substring(body.IndexOf("\\pard"), body.Length - body.IndexOf("\\pard") - 1), @"\\paperw\d+\\paperh\d+\\margl\d+\\margt\d+\\margr\d+\\margb\d+\r\n", "");
                o.Append("{\\" + Words.First(w => w.Value == e.Key).Key + body);
                foreach (Image im in e.Value.D.Images)
                {
                    if (im.SaveMode == ImageSaveMode.SaveAsFileReference && !string.IsNullOrEmpty(im.FileName))
                        o.Append("{\\field{\\*\\fldinst INCLUDEPICTURE \"" + im.FileName.Replace("\\", "\\\\") + "\" \\\\d}{\\fldrslt }}");
                    else if (im.Picture != null)
                    {
                        MemoryStream ms = new MemoryStream();
                        im.Picture.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        o.Append("{\\*\\shppict{\\pict\\pngblip\\picw" + im.Picture.Width + "\\pich" + im.Picture.Height + " " + BitConverter.ToString(ms.ToArray()).Replace("-", "") + "}}");
                    }
                }
                o.Append("}\r\n");
            }
        }
    }
}
