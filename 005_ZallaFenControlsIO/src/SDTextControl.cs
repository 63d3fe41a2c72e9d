using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TXTextControl;

namespace ZallaFen.Controls.IO
{
    // The product's text control of letters, documents and templates: a TX TextControl with a
    // status line, the data fields of the form type (.fld file), the detail table (rows filled from
    // "name=value|..." strings, kept in PosDatas) and a ServerTextControl for filling in the
    // background. The text work is done by PelriTraFunctions.
    public partial class SDTextControl : UserControl
    {
        // How an error is handled: raised again, shown, shown as internal error, or dropped.
        // The values are those of PelriTra.enuExHandling; the other names are the callers'.
        public enum enuExHandling
        {
            Throw = 0, Show = 1, Internal = 2, Ignore = 3,
            ThrowException = Throw, StopAndThrow = Throw, ThrowLater = Throw, RaiseException = Throw,
            ShowMessage = Show, ShowException = Show, ShowEx = Show, ShowErrAndResume = Show, Prompt = Show, MsgBox = Show,
            MessageOnly = Show, MessageBox = Show, WithMessageBox = Show, Write = Show, Retry = Show, Full = Show,
            InternalExceptionHandling = Internal, Default = Internal,
            NoHandling = Ignore, Silent = Ignore, Nothing = Ignore, None = Ignore, NoException = Ignore, Continue = Ignore,
            Suppress = Ignore, Hide = Ignore, WriteSilent = Ignore
        }

        public enum txFontUnderlineStyle { None = 0, Single = 1, DoubleLine = 2, UnderlineDash = 3, UnderlineDashDot = 4, UnderlineDashDotDot = 5, NormalUnderline = 6 }

        readonly TextControl mTx = new TextControl { Dock = DockStyle.Fill };
        readonly Label mStatus = new Label { Dock = DockStyle.Bottom, Height = 18 };
        readonly ButtonBar mBar = new ButtonBar();
        readonly RulerBar mHRuler = new RulerBar(false), mVRuler = new RulerBar(true) { Visible = false };
        ServerTextControl mServer;
        bool mServerStale = true, mLoading;
        int miDetailTableId = 1000;

        public SDTextControl()
        {
            Controls.Add(mTx);
            Controls.Add(mStatus);
            Controls.Add(mHRuler);
            Controls.Add(mVRuler);
            Controls.Add(mBar);
            mTx.ButtonBar = mBar;
            mTx.RulerBar = mHRuler;
            mTx.VerticalRulerBar = mVRuler;
            mTx.Changed += (s, e) => { mServerStale = true; if (!mLoading) IsModified = true; };
        }

        internal static PelriTra.enuExHandling Ex(enuExHandling e) { return (PelriTra.enuExHandling)(int)e; }

        internal static PelriTra.txFontUnderlineStyle Ul(txFontUnderlineStyle u)
        {
            return u == txFontUnderlineStyle.None ? PelriTra.txFontUnderlineStyle.None : u == txFontUnderlineStyle.DoubleLine ? PelriTra.txFontUnderlineStyle.Doubled : PelriTra.txFontUnderlineStyle.Single;
        }

        // The TX control a caller names: an SDTextControl stands for its TextControl.
        internal static object Tx(object textControl) { SDTextControl s = textControl as SDTextControl; return s != null ? s.mTx : textControl; }

        #region properties

        public TextControl TextControl { get { return mTx; } }
        public string AppPath { get; set; }
        public string TemplatesPath { get; set; } = "";
        public string FieldsPath { get; set; } = "";
        public string FormType { get; set; } = "";
        public string TemplatesName { get; set; }
        public string DocumentName { get; set; } = "";
        public bool IsModified { get; set; }
        public bool AdvancedErrorMessages { get; set; }
        public bool AllowUndo { get { return mTx.AllowUndo; } set { mTx.AllowUndo = value; } }
        public bool DetailTableEditable { get; set; }
        bool mHasBar = true, mHasHRuler = true, mHasVRuler;
        public bool HasButtonBar { get { return mHasBar; } set { mBar.Visible = mHasBar = value; } }
        public bool HasHorizontalRulerBar { get { return mHasHRuler; } set { mHRuler.Visible = mHasHRuler = value; } }
        public bool HasVerticalRulerBar { get { return mHasVRuler; } set { mVRuler.Visible = mHasVRuler = value; } }
        public ButtonBar ButtonBar { get { return mBar; } }
        public RulerBar HorizontalRuler { get { return mHRuler; } }
        public RulerBar VerticalRuler { get { return mVRuler; } }
        public Control StatusBar { get { return mStatus; } }
        public object InfoLabel { get { return mStatus; } }
        public bool HasStatusBar { get { return mStatus.Visible; } set { mStatus.Visible = value; } }
        public bool RowAllowPageBreak { get; set; } = true;
        public string FormattingPrinter { get; set; } = "Standard";
        public string UsedPrinter { get; set; }
        public object SpellChecker { get { return mTx.SpellChecker; } set { mTx.SpellChecker = value; } }
        public IList PosDatas { get; set; }
        public Dictionary<string, TxControlDataField> DataFields = new Dictionary<string, TxControlDataField>();
        public Dictionary<int, string> DataFieldsConversion = new Dictionary<int, string>();
        public Dictionary<string, TxControlDataField> UsedDetailFields { get; private set; } = new Dictionary<string, TxControlDataField>();
        public Dictionary<int, List<TxControlDataField>> PosDataFieldColumns = new Dictionary<int, List<TxControlDataField>>();
        public List<int> lstSkipFields = new List<int>();
        public string HtmlTableTemplate { get; set; } = "";
        public string HtmlRowTemplateRaw { get; set; } = "";
        public string HtmlRowTemplate { get; set; } = "";
        // Zero-based column of the detail table that holds the article image field (1399), else -1.
        public int DetailTableImageColumn { get { TxControlDataField f = DataFields.Values.FirstOrDefault(x => x.ID == 1399); return f != null ? f.Col : -1; } }

        public int DetailTableId
        {
            get { return miDetailTableId; }
            set { miDetailTableId = value; if (DataFields.Count > 0) ReadDetailInfos(); }
        }

        // The background document: a copy of the shown one, taken again after the shown one changed.
        public ServerTextControl ServerControl
        {
            get
            {
                if (mServer == null) { mServer = new ServerTextControl(); mServer.Create(); }
                if (mServerStale)
                {
                    byte[] b;
                    mTx.Save(out b, BinaryStreamType.InternalUnicodeFormat);
                    mServer.Load(b, BinaryStreamType.InternalUnicodeFormat);
                    mServerStale = false;
                }
                return mServer;
            }
        }

        public bool CanCopy { get { return mTx.SelectionLength > 0; } }
        public bool CanPaste { get { try { return Clipboard.ContainsText(); } catch { return false; } } }
        public bool CanUndo { get { return AllowUndo && mTx.CanUndo; } }
        public bool CanRedo { get { return AllowUndo && mTx.CanRedo; } }
        public HeaderFooter ActiveHeaderFooter { get { return mTx.HeadersAndFooters.GetItem(HeaderFooterType.Selection); } }
        public bool CursorPosIsHeader { get { HeaderFooter h = ActiveHeaderFooter; return h != null && (h.Type == HeaderFooterType.Header || h.Type == HeaderFooterType.FirstPageHeader || h.Type == HeaderFooterType.HeaderEven); } }
        public bool CursorPosIsFooter { get { HeaderFooter h = ActiveHeaderFooter; return h != null && !CursorPosIsHeader; } }
        public bool CursorPosIsTable { get { return ActiveHeaderFooter == null && mTx.Tables.GetItem() != null; } }
        public bool CursorPosIsDataField { get { return FieldAtCursor() != null; } }
        public int FieldIDAtCursorPos { get { TextFieldBase f = FieldAtCursor(); return f != null ? f.ID : 0; } }
        public bool HasDetailTableImage { get { return mTx.TextFields.Cast<TextField>().Any(f => f.ID == 1399) || mTx.ApplicationFields.Cast<ApplicationField>().Any(f => f.ID == 1399); } }

        #endregion

        #region cursor

        TextFieldBase FieldAtCursor()
        {
            HeaderFooter h = ActiveHeaderFooter;
            int p = h != null ? h.Selection.Start : mTx.Selection.Start;
            IEnumerable<TextFieldBase> all = h != null ? h.TextFields.Cast<TextFieldBase>() : mTx.TextFields.Cast<TextFieldBase>().Concat(mTx.ApplicationFields.Cast<TextFieldBase>());
            return all.FirstOrDefault(f => f.Start - 1 <= p && p < f.Start - 1 + Math.Max(1, f.Length));
        }

        public bool CursorPosIsImage() { return ActiveHeaderFooter == null && mTx.Images.GetItem() != null; }

        public bool CursorPosIsDetailCell() { return CursorPosIsDetailCell(DetailTableId); }
        public bool CursorPosIsDetailCell(int detailTableId)
        {
            Table t = ActiveHeaderFooter == null ? mTx.Tables.GetItem() : null;
            return t != null && t.ID == detailTableId;
        }

        // The cursor stands in the last row of the detail table, the row with the field template.
        public bool CursorPosIsDetailTableFieldRow() { return CursorPosIsDetailTableFieldRow(DetailTableId); }
        public bool CursorPosIsDetailTableFieldRow(int detailTableId)
        {
            if (!CursorPosIsDetailCell(detailTableId)) return false;
            Table t = mTx.Tables.GetItem();
            TableCell c = t.Cells.GetItem();
            return c != null && c.Row == t.Rows.Count;
        }

        public void CursorHome() { PelriTraFunctions.CursorHome(mTx); }
        public void CursorEnd() { PelriTraFunctions.CursorEnd(mTx); }
        public void InsertFormFeed() { PelriTraFunctions.InsertFormFeed(mTx); IsModified = true; }
        public void InsertLineFeed() { PelriTraFunctions.InsertLineFeed(mTx); }
        public void DisplayInfo() { DisplayInfo(""); }
        public void DisplayInfo(string text) { mStatus.Text = text ?? ""; }
        public void SwitchEditMode(bool allowEdit) { mTx.EditMode = allowEdit ? EditMode.Edit : EditMode.ReadOnly; }
        public void SetControlFont(string fontName) { try { Font = mTx.Font = new Font(fontName, Font.Size); } catch { } }

        #endregion

        #region document

        // Without a handling the result tells: false when the file can't be loaded (frmEMails then loads its template).
        public bool DocumentLoad(string path, string formType) { return DocumentLoad(path, formType, enuExHandling.Ignore); }

        // Loads a template or document (RTF, else plain text), the fields of its form type and the
        // detail table layout; PosDatas starts empty.
        public bool DocumentLoad(string path, string formType, enuExHandling onEx)
        {
            try
            {
                mLoading = true;
                mTx.Load(path, StreamType.RichTextFormat);
                FormType = formType ?? "";
                DocumentName = path;
                TemplatesName = Path.GetFileName(path);
                if (File.Exists(FieldsPath + FormType + ".fld")) FieldFileLoad(FormType);
                ReadDetailInfos();
                CursorHome();
                IsModified = false;
                return true;
            }
            catch (Exception ex)
            {
                PelriTraFunctions.HandleException(ex, Ex(onEx), AdvancedErrorMessages);
                return false;
            }
            finally { mLoading = false; }
        }

        public void DocumentNew()
        {
            mLoading = true;
            try
            {
                mTx.ResetContents();
                DocumentName = "";
                TemplatesName = "";
                PosDatas = new ArrayList();
                PosDataFieldColumns = new Dictionary<int, List<TxControlDataField>>();
                IsModified = false;
            }
            finally { mLoading = false; }
        }

        public void DocumentSave(string path)
        {
            mTx.Save(path, StreamType.RichTextFormat);
            DocumentName = path;
            TemplatesName = Path.GetFileName(path);
            if (FormType == "") FormType = Path.GetExtension(path).TrimStart('.');
            IsModified = false;
        }

        // StreamType.All picks the format by the file extension.
        public void DocumentSaveAs(string path, StreamType type)
        {
            if (type == StreamType.All)
            {
                string ext = Path.GetExtension(path).ToLower();
                type = ext == ".htm" || ext == ".html" ? StreamType.HTMLFormat : ext == ".txt" ? StreamType.PlainText : ext == ".pdf" ? StreamType.AdobePDF : ext == ".docx" ? StreamType.WordprocessingML : ext == ".doc" ? StreamType.MSWord : StreamType.RichTextFormat;
            }
            mTx.Save(path, type);
        }

        // Re-reads the detail table: which field sits in which column, the HTML templates, and
        // an empty PosDatas.
        void ReadDetailInfos()
        {
            PosDatas = new ArrayList();
            Dictionary<int, List<TxControlDataField>> cols = new Dictionary<int, List<TxControlDataField>>();
            HtmlTableTemplate = HtmlRowTemplateRaw = HtmlRowTemplate = "";
            UsedDetailFields = new Dictionary<string, TxControlDataField>();
            if (PelriTraFunctions.DetailTableExists(mTx, DetailTableId))
            {
                int s = mTx.Selection.Start;
                PelriTraFunctions.DetailTableGetInfos(mTx, DetailTableId, true, ref DataFields, ref cols);
                mTx.Selection = new Selection(s, 0);
                foreach (List<TxControlDataField> l in cols.Values) foreach (TxControlDataField f in l) UsedDetailFields[f.Name] = f;
                try
                {
                    HtmlTableTemplate = PelriTraFunctions.DetailTableGetHtmlTemplate(mTx, DetailTableId);
                    HtmlRowTemplateRaw = PelriTraFunctions.DetailTableRowGetHtmlTemplateRaw(HtmlTableTemplate);
                    HtmlRowTemplate = PelriTraFunctions.DetailTableRowGetHtmlTemplate(HtmlRowTemplateRaw, cols);
                }
                catch { }
            }
            PosDataFieldColumns = cols;
        }

        public void AcceptFromServerControl()
        {
            // The filled document counts as a change; callers that only show it clear IsModified.
            PelriTraFunctions.LoadServerDocument(ServerControl, mTx); mServerStale = false;
        }

        // Prints (or previews) the text, page by page at the form feeds, on the given printer or
        // the default one.
        public bool DocumentPrint(string documentName, bool preview) { return DocumentPrint(documentName, preview, false, null); }
        public bool DocumentPrint(string documentName, bool preview, bool usePageSize) { return DocumentPrint(documentName, preview, usePageSize, null); }
        public bool DocumentPrint(string documentName, bool preview, bool usePageSize, string printerName)
        {
            try
            {
                using (PrintDocument pd = PrintDoc(documentName, printerName))
                {
                    if (preview)
                    {
                        // Mono's PrintPreviewDialog needs an installed printer: the pages (A4, 100 dpi)
                        // are drawn on bitmaps and shown one below the other; "Schließen" closes.
                        using (Form dlg = new Form { Text = documentName ?? "", Width = 900, Height = 900, AutoScroll = true, StartPosition = FormStartPosition.CenterScreen })
                        {
                            bool more = true;
                            for (int top = 35; more; top += 1179)
                            {
                                Bitmap b = new Bitmap(827, 1169);
                                using (Graphics g = Graphics.FromImage(b)) { g.Clear(Color.White); more = ((PagedDocument)pd).DrawPage(g, new Rectangle(100, 100, 627, 969)); }
                                dlg.Controls.Add(new PictureBox { Image = b, SizeMode = PictureBoxSizeMode.AutoSize, BorderStyle = BorderStyle.FixedSingle, Location = new Point(10, top) });
                            }
                            ToolStrip bar = new ToolStrip();
                            bar.Items.Add("Schließen", null, (s, e) => dlg.Close());
                            dlg.Controls.Add(bar);
                            dlg.ShowDialog(this);
                            foreach (PictureBox pb in dlg.Controls.OfType<PictureBox>()) pb.Image.Dispose();
                        }
                        return true;
                    }
                    else pd.Print();
                    UsedPrinter = pd.PrinterSettings.PrinterName;
                }
                return true;
            }
            catch (Exception ex)
            {
                PelriTraFunctions.HandleException(ex, PelriTra.enuExHandling.ExShow, AdvancedErrorMessages);
                return false;
            }
        }

        public void DocumentPrintInBackground(string printerName) { DocumentPrintInBackground(printerName, DocumentName); }
        public void DocumentPrintInBackground(string printerName, string documentName)
        {
            using (PrintDocument pd = PrintDoc(documentName, printerName)) { pd.Print(); UsedPrinter = pd.PrinterSettings.PrinterName; }
        }

        PrintDocument PrintDoc(string documentName, string printerName)
        {
            PrintDocument pd = new PagedDocument { DocumentName = documentName ?? "" };
            if (!string.IsNullOrEmpty(printerName)) pd.PrinterSettings.PrinterName = printerName;
            string[] pages = mTx.Text.Split('\f');
            int page = 0, line = 0;
            pd.PrintPage += (s, e) =>
            {
                string[] lines = pages[page].Split('\n');
                float y = e.MarginBounds.Top, h = mTx.Font.GetHeight(e.Graphics);
                for (; line < lines.Length && y + h <= e.MarginBounds.Bottom; line++, y += h) e.Graphics.DrawString(lines[line].Replace('\t', ' '), mTx.Font, Brushes.Black, e.MarginBounds.Left, y);
                foreach (TextFrame f in mTx.TextFrames)
                    if (f.Page == page + 1) e.Graphics.DrawString(f.Text, mTx.Font, Brushes.Black, new RectangleF(f.Location.X / 14.4f, f.Location.Y / 14.4f, f.Size.Width / 14.4f, f.Size.Height / 14.4f));
                if (line >= lines.Length) { page++; line = 0; }
                e.HasMorePages = page < pages.Length;
            };
            pd.EndPrint += (s, e) => { page = 0; line = 0; };
            return pd;
        }

        // A print document whose pages can also be drawn on a bitmap (the preview).
        class PagedDocument : PrintDocument
        {
            public bool DrawPage(Graphics g, Rectangle margins)
            {
                PrintPageEventArgs e = new PrintPageEventArgs(g, margins, new Rectangle(0, 0, 827, 1169), null);
                OnPrintPage(e);
                return e.HasMorePages;
            }
        }

        public string DlgDocumentExport(SaveFileDialog dlg) { return DlgDocumentExport(dlg, ""); }
        public string DlgDocumentExport(SaveFileDialog dlg, string subject) { return DlgDocumentExport(dlg, subject, false, false, false); }
        // Saves the document under a chosen name; pdfOnly offers PDF alone. Returns the path or "".
        public string DlgDocumentExport(SaveFileDialog dlg, string subject, bool pdfOnly, bool htmlFirst, bool textFirst)
        {
            dlg.FileName = subject ?? "";
            dlg.Filter = pdfOnly ? "PDF (*.pdf)|*.pdf" : htmlFirst ? "HTML (*.htm)|*.htm|RTF (*.rtf)|*.rtf|Text (*.txt)|*.txt" : textFirst ? "Text (*.txt)|*.txt|RTF (*.rtf)|*.rtf|HTML (*.htm)|*.htm" : "RTF (*.rtf)|*.rtf|HTML (*.htm)|*.htm|Text (*.txt)|*.txt|PDF (*.pdf)|*.pdf";
            if (dlg.ShowDialog(this) != DialogResult.OK) return "";
            DocumentSaveAs(dlg.FileName, StreamType.All);
            return dlg.FileName;
        }

        public string DlgSelectTemplate(OpenFileDialog dlg, string templateType, string defaultTemplate) { return DlgSelectTemplate(dlg, templateType, null, defaultTemplate); }
        // One template of the type (or the additional type) is taken as it is; of several, the
        // user picks one. Returns the path or "".
        public string DlgSelectTemplate(OpenFileDialog dlg, string templateType, string additionalType, string defaultTemplate)
        {
            string dir = string.IsNullOrEmpty(TemplatesPath) ? "." : TemplatesPath;
            List<string> files = new List<string>();
            foreach (string t in new[] { templateType, additionalType }.Where(x => !string.IsNullOrEmpty(x)))
                if (Directory.Exists(dir)) files.AddRange(Directory.GetFiles(dir, "*." + t));
            if (files.Count == 0) return "";
            if (files.Count == 1) return files[0];
            dlg.InitialDirectory = Path.GetFullPath(dir);
            dlg.Filter = string.Join("|", new[] { templateType, additionalType }.Where(x => !string.IsNullOrEmpty(x)).Select(x => x + " (*." + x + ")|*." + x));
            dlg.FileName = (defaultTemplate ?? "") + "." + templateType;
            return dlg.ShowDialog(this) == DialogResult.OK ? dlg.FileName : "";
        }

        #endregion

        #region fields

        public void FieldFileLoad(string formType)
        {
            FormType = formType ?? "";
            PelriTraFunctions.FieldFileLoad(FormType, FieldsPath, ref DataFields, ref DataFieldsConversion);
        }

        public void FieldFileLoad(string formType, ref Dictionary<string, TxControlDataField> dataFields)
        {
            PelriTraFunctions.FieldFileLoad(formType, FieldsPath, ref dataFields);
        }

        public TxControlDataField FieldByName(string name) { return PelriTraFunctions.FieldByName(name, DataFields); }

        public void FieldInsert(int fieldId) { FieldInsert(fieldId, false); }
        // Inserts the data field at the cursor (in the active header or footer if there is one).
        // Its text shows the name; detail fields show their format first ("X" = unformatted), the
        // way DetailTableGetInfos reads it back.
        public void FieldInsert(int fieldId, bool asApplicationField)
        {
            TxControlDataField d = PelriTraFunctions.FieldByID(fieldId, DataFields, DataFieldsConversion);
            string name = d != null ? d.Name : "Field" + fieldId;
            string text = fieldId >= 1000 ? (d != null && d.Format != "" ? d.Format : "X") + " " + name : "<" + name + ">";
            HeaderFooter h = ActiveHeaderFooter;
            if (h != null) h.TextFields.Add(new TextField(text) { ID = fieldId, Name = name });
            else if (asApplicationField) mTx.ApplicationFields.Add(new ApplicationField { ID = fieldId, Name = name, TypeName = "MERGEFIELD", Text = text });
            else mTx.TextFields.Add(new TextField(text) { ID = fieldId, Name = name });
            IsModified = true;
        }

        public void FieldRemove() { FieldRemove(FieldIDAtCursorPos); }
        public bool FieldRemove(int fieldId)
        {
            bool r = PelriTraFunctions.FieldRemove(mTx, fieldId);
            IsModified |= r;
            return r;
        }

        public bool GotoDataField(int fieldId) { return GotoDataField(fieldId, enuExHandling.Ignore); }
        public bool GotoDataField(int fieldId, enuExHandling onEx) { return PelriTraFunctions.GotoDataField(mTx, fieldId, Ex(onEx)); }

        public void FieldTextSet(int fieldId, object value) { PelriTraFunctions.FieldTextSet(mTx, fieldId, value); }
        public void FieldTextSet(object textControl, int fieldId, object value) { PelriTraFunctions.FieldTextSet(Tx(textControl), fieldId, value); }
        public void FieldTextSet(TxControlParamString values) { PelriTraFunctions.FieldTextSet(mTx, values); }
        public void FieldTextSet(string fieldName, object value) { PelriTraFunctions.FieldTextSet(mTx, fieldName, value); }
        // Sets the field with the value formatted by the field's format from the .fld file.
        public void FieldTextSetF(int fieldId, object value) { FieldTextSetF(mTx, fieldId, value); }
        public void FieldTextSetF(object textControl, int fieldId, object value) { PelriTraFunctions.FieldTextSetF(Tx(textControl), DataFields, DataFieldsConversion, fieldId, value); }
        public void FieldTextSetF(TxControlParamString values) { PelriTraFunctions.FieldTextSetF(mTx, values, DataFields); }

        #endregion

        #region detail table

        public bool DetailTableExists() { return DetailTableExists(DetailTableId); }
        public bool DetailTableExists(int detailTableId) { return PelriTraFunctions.DetailTableExists(mTx, detailTableId); }

        public void DetailTableInsert() { DetailTableInsert(DetailTableId); }
        // A detail table is one row (the field template row) of four columns on a line of its own.
        public void DetailTableInsert(int detailTableId)
        {
            if (ActiveHeaderFooter != null || mTx.Tables.GetItem() != null) throw new Exception("Die Detailtabelle kann hier nicht eingefügt werden !");
            if (!mTx.Tables.Add(1, 4, detailTableId)) throw new Exception("Die Detailtabelle konnte nicht eingefügt werden !");
            IsModified = true;
        }

        public int DetailRowsCount() { return DetailRowsCount(DetailTableId); }
        public int DetailRowsCount(int detailTableId) { return PelriTraFunctions.DetailRowsCount(mTx, detailTableId); }

        public TxControlParamString DetailRowGet(int row) { return new TxControlParamString(PosDatas != null && row >= 0 && row < PosDatas.Count ? Convert.ToString(PosDatas[row]) : ""); }

        // Inserts a row above the field row (row is zero-based) with the values of the string.
        public int DetailRowInsert(int row, TxControlParamString values) { return DetailRowInsert(row, values, enuExHandling.Throw); }
        public int DetailRowInsert(int row, TxControlParamString values, enuExHandling onEx) { return DetailRowInsert(mTx, row, values, true, onEx); }
        public int DetailRowInsert(object textControl, int row, TxControlParamString values) { return DetailRowInsert(textControl, row, values, true, enuExHandling.Throw); }
        public int DetailRowInsert(object textControl, int row, TxControlParamString values, bool formated, enuExHandling onEx)
        {
            if (PosDatas == null) PosDatas = new ArrayList();
            IList data = PosDatas;
            int r = PelriTraFunctions.DetailRowInsert(Tx(textControl), row, values, Ex(onEx), DetailTableId, DataFields, ref data, lstSkipFields, formated, RowAllowPageBreak, PosDataFieldColumns);
            PosDatas = data;
            return r;
        }

        // A row into another detail table; without columns they are read from the document.
        public int DetailRowInsert(int row, TxControlParamString values, enuExHandling onEx, int detailTableId, Dictionary<string, TxControlDataField> dataFields, ref IList posDatas, List<int> skipFields = null, bool formated = true, bool allowPageBreak = true, Dictionary<int, List<TxControlDataField>> fieldsInColumns = null, bool cleanTable = false, Dictionary<int, List<TxControlDataField>> dictImages = null)
        {
            if (fieldsInColumns == null)
            {
                int s = mTx.Selection.Start;
                PelriTraFunctions.DetailTableGetInfos(mTx, detailTableId, true, ref dataFields, ref fieldsInColumns);
                mTx.Selection = new Selection(s, 0);
            }
            if (cleanTable) PelriTraFunctions.DetailTableRowsClear(mTx, detailTableId, ref posDatas, PelriTra.enuExHandling.ExIgnore);
            return PelriTraFunctions.DetailRowInsert(mTx, row, values, Ex(onEx), detailTableId, dataFields, ref posDatas, skipFields, formated, allowPageBreak, fieldsInColumns);
        }

        public void DetailColSetValue(object textControl, int row, string fieldName, object value) { DetailColSetValue(textControl, row, fieldName, value, true); }
        public void DetailColSetValue(object textControl, int row, string fieldName, object value, bool formated)
        {
            IList data = PosDatas ?? new ArrayList();
            PelriTraFunctions.DetailColSetValue(Tx(textControl), row, fieldName, value, DetailTableId, DataFields, ref data, formated, PosDataFieldColumns);
            PosDatas = data;
        }

        public bool DetailTableFieldRowDelete(int detailTableId) { return PelriTraFunctions.DetailTableFieldRowDelete(mTx, detailTableId, PelriTra.enuExHandling.ExIgnore); }
        public void DetailTableFieldRowClear() { DetailTableFieldRowClear(DetailTableId); }
        public void DetailTableFieldRowClear(int detailTableId) { PelriTraFunctions.DetailTableFieldRowClear(mTx, detailTableId); }

        #endregion

        #region headers, footers, tables

        public void HeadersAndFootersActivate() { HeadersAndFootersActivate(false); }
        public void HeadersAndFootersActivate(bool footer)
        {
            HeaderFooterType t = footer ? HeaderFooterType.Footer : HeaderFooterType.Header;
            mTx.HeadersAndFooters.Add(t);
            mTx.HeadersAndFooters.GetItem(t).Activate();
        }

        public void HeadersAndFootersToggle() { HeadersAndFootersActivate(CursorPosIsHeader); }

        public void PageNumberFieldInsertRemove()
        {
            HeaderFooter h = ActiveHeaderFooter;
            if (h == null) return;
            if (h.PageNumberFields.Count > 0) foreach (TextField f in h.PageNumberFields.Cast<TextField>().ToList()) h.PageNumberFields.Remove(f);
            else h.PageNumberFields.Add(new PageNumberField());
            IsModified = true;
        }

        Table CurTable() { Table t = mTx.Tables.GetItem(); if (t == null) throw new Exception("Die Eingabeposition steht in keiner Tabelle !"); return t; }
        void Done(bool ok) { if (!ok) throw new Exception("Die Tabelle konnte nicht geändert werden !"); IsModified = true; }

        public void TableRowAddAbove() { Done(CurTable().Rows.Add(TableAddPosition.Above, 1)); }
        public void TableRowAddBelow() { Done(CurTable().Rows.Add(TableAddPosition.Below, 1)); }
        public void TableColAddToTheLeft() { Done(CurTable().Columns.Add(TableAddPosition.Above)); }
        public void TableColAddToTheRight() { Done(CurTable().Columns.Add(TableAddPosition.Below)); }
        public void TableDeleteRows() { Done(CurTable().Rows.Remove()); }
        public void TableDeleteCol() { Done(CurTable().Columns.Remove()); }
        public void TableSplitAbove() { Done(CurTable().Split(TableAddPosition.Above)); }
        public void TableSplitBelow() { Done(CurTable().Split(TableAddPosition.Below)); }
        public void TableSelect() { CurTable().Select(); }
        public void TableSelectRow() { CurTable().Rows.GetItem().Select(); }
        public void TableSelectCell() { CurTable().Cells.GetItem().Select(); }

        public void TableDelete()
        {
            Table t = CurTable();
            t.Select();
            mTx.Tables.Remove(t);
            mTx.Selection.Text = "";
            IsModified = true;
        }

        #endregion
    }
}
