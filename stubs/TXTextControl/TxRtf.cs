// Stand-in for TX Text Control (not served by any registry here): RTF reader and writer of the
// stand-in document. Tables are \trowd ... \cell ... \row (the table ID in {\*\txtable id}), text
// fields are {\field{\*\fldinst TXFIELD id name}{\fldrslt text}} (a date picture switch
// \\@ "format" after the name shows a date value in that format); MERGEFIELD and DOCVARIABLE
// fields of other writers load as text fields by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TXTextControl
{
    internal static class TxRtf
    {
        struct St
        {
            public bool B, I, U; public int Fs; public int Dest; // Dest: 0 text, 1 skip, 2 fldinst, 3 txtable, 4 fldrslt, 5 field
        }

        /// <summary>
        /// The font and colour tables are in this skip list, and no font or colour control words
        /// are read, so loaded text keeps only bold, italic, underline and size. TX Text Control
        /// keeps fonts and colours.
        /// </summary>
        static readonly HashSet<string> Skip = new HashSet<string> { "fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "footer", "headerl", "headerr", "headerf", "footerl", "footerr", "footerf", "listtable", "listoverridetable", "rsidtbl", "generator", "xmlnstbl", "themedata", "colorschememapping", "latentstyles", "datastore", "object", "nonshppict", "pgdsctbl", "filetbl", "revtbl", "fldtype", "mmathPr", "wgrffmtfilter" };

        internal static void Read(TxDoc d, string rtf)
        {
            rtf = TxFrames.Take(d, TxHF.Take(d, rtf ?? ""));
            if (!rtf.TrimStart().StartsWith("{\\rtf")) { d.T.Append(rtf.Replace("\r\n", "\n")); return; }
            StringBuilder T = d.T, inst = new StringBuilder();
            Stack<St> stack = new Stack<St>();
            St st = new St { Fs = 20 };
            Encoding ansi = Encoding.GetEncoding(1252);
            Table tbl = null; List<TableCell> row = null; List<int> cellx = new List<int>();
            int cellStart = -1, tableId = 0, runStart = 0, uc = 1, skipChars = 0;
            bool intbl = false;
            St run = st;
            TextField fld = null;
            Action closeRun = () =>
            {
                if (T.Length > runStart && (run.B || run.I || run.U || run.Fs != 20))
                    d.Fmts.Add(new Fmt { Doc = d, S = runStart, L = T.Length - runStart, B = run.B ? true : (bool?)null, I = run.I ? true : (bool?)null, U = run.U ? FontUnderlineStyle.Single : (FontUnderlineStyle?)null, Size = run.Fs != 20 ? run.Fs * 10 : (int?)null });
                runStart = T.Length; run = st;
            };
            Action<string> put = null;
            put = s =>
            {
                if (st.Dest == 1) return;
                if (st.Dest == 2 || st.Dest == 3) { inst.Append(s); return; }
                if (skipChars > 0) { skipChars--; return; }
                if (!intbl && tbl != null) { tbl = null; row = null; }
                if (intbl && tbl == null)
                {
                    if (T.Length > 0 && T[T.Length - 1] != '\n') T.Append('\n');
                    tbl = new Table { Doc = d, ID = tableId }; d.Tables.Add(tbl); tableId = 0;
                }
                if (intbl && row == null) { row = new List<TableCell>(); cellStart = T.Length; }
                if (st.B != run.B || st.I != run.I || st.U != run.U || st.Fs != run.Fs) closeRun();
                T.Append(s);
            };
            int i = 0, n = rtf.Length;
            while (i < n)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    stack.Push(st); i++;
                    if (st.Dest == 1) continue;
                    if (i + 1 < n && rtf[i] == '\\' && rtf[i + 1] == '*')
                    {
                        int j = i + 2; while (j < n && rtf[j] == ' ') j++;
                        string w = Word(rtf, j + 1);
                        st.Dest = w == "fldinst" ? 2 : w == "txtable" ? 3 : 1;
                        if (st.Dest != 1) { inst.Clear(); i = j + 1 + w.Length; }
                    }
                    continue;
                }
                if (c == '}')
                {
                    St old = st; i++;
                    if (stack.Count > 0) st = stack.Pop();
                    if (old.Dest == 2 && st.Dest != 2)
                    {
                        string[] w = inst.ToString().Replace("\"", " ").Split(new[] { ' ', '\\' }, StringSplitOptions.RemoveEmptyEntries);
                        fld = new TextField { Doc = d };
                        int at = Array.IndexOf(w, "@"); // a date picture switch \@ "d" after the name
                        if (at > 0) { fld.Format = at + 1 < w.Length ? w[at + 1] : ""; w = w.Take(at).ToArray(); }
                        if (w.Length > 2 && w[0] == "TXFIELD") { int id; int.TryParse(w[1], out id); fld.ID = id; fld.Name = string.Join(" ", w.Skip(2)); }
                        else if (w.Length > 1) fld.Name = w[1];
                    }
                    else if (old.Dest == 3 && st.Dest != 3) int.TryParse(inst.ToString().Trim(), out tableId);
                    else if (old.Dest == 4 && st.Dest != 4 && fld != null) { fld.L = T.Length - fld.S; d.Fields.Add(fld); fld = null; }
                    else if (old.Dest == 5 && st.Dest != 5 && fld != null) { fld.S = T.Length; d.Fields.Add(fld); fld = null; }
                    continue;
                }
                if (c == '\r' || c == '\n') { i++; continue; }
                if (c != '\\') { put(c.ToString()); i++; continue; }
                i++;
                if (i >= n) break;
                char e = rtf[i];
                if (e == '\\' || e == '{' || e == '}') { put(e.ToString()); i++; continue; }
                if (e == '~') { put("\u00a0"); i++; continue; }
                if (e == '_') { put("-"); i++; continue; }
                if (e == '\'') { if (i + 2 < n) put(ansi.GetString(new[] { Convert.ToByte(rtf.Substring(i + 1, 2), 16) })); i += 3; continue; }
                if (e == '\r' || e == '\n') { put("\n"); i++; continue; }
                if (!char.IsLetter(e)) { i++; continue; }
                string word = Word(rtf, i);
                i += word.Length;
                int numStart = i;
                if (i < n && (rtf[i] == '-' || char.IsDigit(rtf[i]))) { i++; while (i < n && char.IsDigit(rtf[i])) i++; }
                bool hasNum = i > numStart;
                int num = hasNum ? int.Parse(rtf.Substring(numStart, i - numStart)) : 1;
                if (i < n && rtf[i] == ' ') i++;
                if (st.Dest == 1) continue;
                if (Skip.Contains(word)) { st.Dest = 1; continue; }
                switch (word)
                {
                    case "field": st.Dest = 5; fld = null; break;
                    case "fldrslt": st.Dest = 4; if (fld != null) { put(""); fld.S = T.Length; } break;
                    case "par": if (st.Dest != 2 && st.Dest != 3) put("\n"); break;
                    case "line": put("\n"); break;
                    case "tab": put("\t"); break;
                    case "page": put("\f"); break;
                    case "b": st.B = num != 0; break;
                    case "i": st.I = num != 0; break;
                    // Every underline style loads here as single underline, since words such as
                    // uldb fall through the switch. TX Text Control keeps double and other
                    // underline styles.
                    case "ul": st.U = num != 0; break;
                    case "ulnone": st.U = false; break;
                    case "fs": st.Fs = num; break;
                    case "plain": st.B = st.I = st.U = false; st.Fs = 20; break;
                    case "uc": uc = num; break;
                    case "u": put(((char)(num < 0 ? num + 65536 : num)).ToString()); skipChars = uc; break;
                    case "pard": intbl = false; break;
                    case "intbl": intbl = true; break;
                    case "trowd": cellx.Clear(); intbl = true; break;
                    case "cellx": cellx.Add(num); break;
                    case "cell":
                        put("");
                        if (row != null)
                        {
                            row.Add(new TableCell { Doc = d, Tbl = tbl, S = cellStart, L = T.Length - cellStart });
                            T.Append('\t'); cellStart = T.Length;
                        }
                        break;
                    case "row":
                        if (row != null && row.Count > 0)
                        {
                            T[T.Length - 1] = '\n';
                            tbl.R.Add(row);
                            if (tbl.R.Count == 1) for (int k = 0; k < cellx.Count; k++) tbl.Cols.Add(new TableColumn { Width = cellx[k] - (k == 0 ? 0 : cellx[k - 1]) });
                        }
                        row = null; runStart = Math.Min(runStart, T.Length);
                        break;
                }
            }
            closeRun();
            d.Tables.RemoveAll(t => t.R.Count == 0);
        }

        static string Word(string s, int i)
        {
            int j = i; while (j < s.Length && char.IsLetter(s[j])) j++;
            return s.Substring(i, j - i);
        }

        internal static string Write(TxDoc d, int a, int b)
        {
            // Every export here names Arial as its only font at 10 point and writes no colours. TX
            // Text Control's RTF export carries the text's own fonts and colours.
            StringBuilder o = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0\\fswiss Arial;}}\\pard\\plain\\f0\\fs20 ");
            List<Table> tables = d.Tables.Where(t => t.End > a && t.First < b).OrderBy(t => t.First).ToList();
            if (a == 0 && b == d.T.Length) { TxHF.Put(d, o); TxFrames.Put(d, o); }
            int p = a;
            foreach (Table t in tables)
            {
                Chars(o, d, p, Math.Max(p, t.First), false);
                bool first = true;
                foreach (List<TableCell> row in t.R)
                {
                    o.Append("\\trowd");
                    if (first) o.Append("{\\*\\txtable " + t.ID + "}");
                    first = false;
                    int x = 0;
                    for (int c = 1; c <= row.Count; c++) { x += t.Columns[c].Width; o.Append("\\cellx" + x); }
                    o.Append("\r\n");
                    foreach (TableCell c in row) { o.Append("\\pard\\intbl "); Chars(o, d, c.S, c.E, true); o.Append("\\cell "); }
                    o.Append("\\row\r\n");
                }
                o.Append("\\pard ");
                p = t.End;
            }
            Chars(o, d, p, b, false);
            return o.Append("}").ToString();
        }

        static void Chars(StringBuilder o, TxDoc d, int a, int b, bool cell)
        {
            bool B = false, I = false, U = false, sB = false, sI = false, sU = false; int fs = 200, sfs = 200;
            for (int p = a; p <= b; p++)
            {
                foreach (TextField f in d.Fields.Where(f => f.E == p && f.L > 0 && f.S >= a)) { o.Append("}}"); B = sB; I = sI; U = sU; fs = sfs; }
                foreach (TextField f in d.Fields.Where(f => f.S == p && f.E <= b && (cell || p < b || !d.Tables.Any(t => t.First == b))))
                {
                    sB = B; sI = I; sU = U; sfs = fs;
                    o.Append("{\\field{\\*\\fldinst TXFIELD " + f.ID + " " + f.Name + (f.Format != "" ? " \\\\@ \"" + f.Format + "\"" : "") + "}{\\fldrslt ");
                    if (f.L == 0) o.Append("}}");
                }
                if (p == b) break;
                Fmt fb = d.FmtAt(p, x => x.B.HasValue), fi = d.FmtAt(p, x => x.I.HasValue), fu = d.FmtAt(p, x => x.U.HasValue), ff = d.FmtAt(p, x => x.Size.HasValue);
                bool nb = fb != null && fb.B.Value, ni = fi != null && fi.I.Value, nu = fu != null && fu.U.Value != FontUnderlineStyle.None;
                int nfs = ff != null ? ff.Size.Value : 200;
                if (nb != B) o.Append(nb ? "\\b " : "\\b0 ");
                if (ni != I) o.Append(ni ? "\\i " : "\\i0 ");
                if (nu != U) o.Append(nu ? "\\ul " : "\\ulnone ");
                if (nfs != fs) o.Append("\\fs" + nfs / 10 + " ");
                B = nb; I = ni; U = nu; fs = nfs;
                char c = d.T[p];
                if (c == '\n') o.Append("\\par\r\n");
                else if (c == '\t') o.Append("\\tab ");
                else if (c == '\f') o.Append("\\page ");
                else if (c == '\\' || c == '{' || c == '}') o.Append('\\').Append(c);
                else if (c > 127) o.Append("\\u" + (short)c + "?");
                else o.Append(c);
            }
            if (B) o.Append("\\b0 ");
            if (I) o.Append("\\i0 ");
            if (U) o.Append("\\ulnone ");
            if (fs != 200) o.Append("\\fs20 ");
        }
    }
}
