/*
 * Forwards the main program's text-control calls to PelriTraFunctions under its own names. Each
 * wrapper takes the control as a plain object and passes it through T before the call. Where there
 * is an exception-handling choice, X converts the caller's SDTextControl enum to PelriTra's. The
 * class holds no state of its own. Only the part-invoice DetailRowInsert does its own work,
 * filling in missing lists and fixed settings before it forwards.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using TXTextControl;
using EH = ZallaFen.Controls.IO.SDTextControl.enuExHandling;
using P = ZallaFen.Controls.IO.PelriTraFunctions;

namespace ZallaFen.Controls.IO
{
    // The text functions under the names the main program uses: an SDTextControl stands for its
    // TextControl, SDTextControl.enuExHandling for PelriTra's; the work is PelriTraFunctions'.
    public static partial class SDTextControlFunctions
    {
        /// <summary>
        /// TextControl starts at 1, so ServerTextControl is 2, SDTextControl 3 and None 4. No
        /// member is 0, so default(ControlType) matches none of them. TXTextControl and
        /// TXServerTextControl are aliases with the values 1 and 2, so they compare equal to
        /// TextControl and ServerTextControl.
        /// </summary>
        public enum ControlType { TextControl = 1, ServerTextControl, SDTextControl, None, TXTextControl = TextControl, TXServerTextControl = ServerTextControl }

        /// <summary>
        /// Every control argument is passed through SDTextControl.Tx here before it reaches
        /// PelriTraFunctions, so callers can pass either an SDTextControl or a control PelriTra
        /// accepts directly.
        /// </summary>
        static object T(object textControl) { return SDTextControl.Tx(textControl); }
        /// <summary>
        /// Maps this library's exception-handling choice onto PelriTra's through SDTextControl.Ex,
        /// so both enums can stay separate types.
        /// </summary>
        static PelriTra.enuExHandling X(EH e) { return SDTextControl.Ex(e); }

        /// <summary>
        /// The wrapper type is tested first so that an SDTextControl is reported as such rather
        /// than by whatever P.CheckType makes of it. The control is not unwrapped for this test.
        /// </summary>
        public static ControlType CheckType(object textControl)
        {
            if (textControl is SDTextControl) return ControlType.SDTextControl;
            // Any other result from P.CheckType falls past the switch and ends as None.
            switch (P.CheckType(textControl))
            {
                case P.ControlType.TextControlType: return ControlType.TextControl;
                case P.ControlType.ServerTextControlType: return ControlType.ServerTextControl;
            }
            return ControlType.None;
        }

        /// <summary>
        /// Reads straight through to PelriTraFunctions' property on every access.
        /// </summary>
        public static List<int> AllowedDetailTableList { get { return P.AllowedDetailTableList; } }
        /// <summary>
        /// No control is unwrapped here, and a null server is handed on unchanged. The two
        /// conversions differ only in their default target format.
        /// </summary>
        public static string ConvertRTFTo(string rtf, ServerTextControl server = null, StringStreamType type = StringStreamType.HTMLFormat) { return P.ConvertRTFTo(rtf, server, type); }
        public static string ConvertHTMLTo(string html, ServerTextControl server = null, StringStreamType type = StringStreamType.RichTextFormat) { return P.ConvertHTMLTo(html, server, type); }
        public static void CursorEnd(object textControl) { P.CursorEnd(T(textControl)); }
        public static void InsertLineFeed(object textControl) { P.InsertLineFeed(T(textControl)); }
        public static void InsertFormFeed(object textControl) { P.InsertFormFeed(T(textControl)); }
        public static Selection GetCurrentSelection(object textControl) { return P.GetCurrentSelection(T(textControl)); }
        public static List<Table> GetAllTables(object textControl) { return P.GetAllTables(T(textControl)); }
        /// <summary>
        /// The result is PelriTra's bool, and onEx decides what happens on a failure.
        /// </summary>
        public static bool GotoDataField(object textControl, int fieldId, EH onEx) { return P.GotoDataField(T(textControl), fieldId, X(onEx)); }

        public static void FieldTextSet(object textControl, int fieldId, object value) { P.FieldTextSet(T(textControl), fieldId, value); }
        public static void FieldTextSet(object textControl, string fieldName, object value) { P.FieldTextSet(T(textControl), fieldName, value); }
        /// <summary>
        /// Sets several fields at once from the values in the parameter string.
        /// </summary>
        public static void FieldTextSet(object textControl, TxControlParamString values) { P.FieldTextSet(T(textControl), values); }
        /// <summary>
        /// The F variants also take field definitions, and this one takes an id-to-name conversion
        /// map, which P uses to resolve the field.
        /// </summary>
        public static void FieldTextSetF(object textControl, Dictionary<string, TxControlDataField> fields, Dictionary<int, string> conversion, int fieldId, object value) { P.FieldTextSetF(T(textControl), fields, conversion, fieldId, value); }
        public static void FieldTextSetF(object textControl, TxControlParamString values, Dictionary<string, TxControlDataField> fields) { P.FieldTextSetF(T(textControl), values, fields); }
        /// <summary>
        /// No control is involved. fields is passed by ref, so P may fill the caller's dictionary
        /// or replace it.
        /// </summary>
        public static void FieldFileLoad(string formType, string fieldsPath, ref Dictionary<string, TxControlDataField> fields) { P.FieldFileLoad(formType, fieldsPath, ref fields); }

        public static bool DetailTableExists(object textControl, int detailTableId) { return P.DetailTableExists(T(textControl), detailTableId); }
        public static Table DetailTable(object textControl, int detailTableId, EH onEx) { return P.DetailTable(T(textControl), detailTableId, X(onEx)); }
        public static Table DetailTable(object textControl, Selection sel, EH onEx) { return P.DetailTable(T(textControl), sel, X(onEx)); }
        public static int DetailRowsCount(object textControl, int detailTableId) { return P.DetailRowsCount(T(textControl), detailTableId); }
        public static bool DetailRowExists(object textControl, int row, int detailTableId, EH onEx) { return P.DetailRowExists(T(textControl), row, detailTableId, X(onEx)); }
        public static void DetailTableFieldRowClear(object textControl, int detailTableId) { P.DetailTableFieldRowClear(T(textControl), detailTableId); }
        public static bool DetailTableFieldRowDelete(object textControl, int detailTableId, EH onEx) { return P.DetailTableFieldRowDelete(T(textControl), detailTableId, X(onEx)); }
        public static void TableRowsSetPageBreak(object textControl, int detailTableId, bool allowPageBreak) { P.TableRowsSetPageBreak(T(textControl), detailTableId, allowPageBreak); }
        /// <summary>
        /// Exception handling is fixed to ExIgnore, so a caller cannot make this call throw. The
        /// underline style is converted with SDTextControl.Ul first.
        /// </summary>
        public static bool DetailTableRowFormat(object textControl, int detailTableId, int row, bool bold, bool italic, SDTextControl.txFontUnderlineStyle underline) { return P.DetailTableRowFormat(T(textControl), detailTableId, row, bold, italic, SDTextControl.Ul(underline), PelriTra.enuExHandling.ExIgnore); }

        /// <summary>
        /// The ref dictionaries let P hand back the table's field and column information. The
        /// overload on 59 also takes a reloadFormatting flag.
        /// </summary>
        public static void DetailTableGetInfos(object textControl, int detailTableId, ref Dictionary<string, TxControlDataField> fields, ref Dictionary<int, List<TxControlDataField>> columns) { P.DetailTableGetInfos(T(textControl), detailTableId, ref fields, ref columns); }
        public static void DetailTableGetInfos(object textControl, int detailTableId, bool reloadFormatting, ref Dictionary<string, TxControlDataField> fields, ref Dictionary<int, List<TxControlDataField>> columns) { P.DetailTableGetInfos(T(textControl), detailTableId, reloadFormatting, ref fields, ref columns); }
        /// <summary>
        /// posFields goes by value and only fields and columns are ref, so only those two can be
        /// replaced for the caller.
        /// </summary>
        public static void DetailTableGetInfos(object textControl, int detailTableId, bool reloadFormatting, ref Dictionary<string, TxControlDataField> fields, Dictionary<string, TxControlDataField> posFields, ref Dictionary<int, List<TxControlDataField>> columns) { P.DetailTableGetInfos(T(textControl), detailTableId, reloadFormatting, ref fields, posFields, ref columns); }

        /// <summary>
        /// posDatas is ref, so the list of inserted position data can come back replaced. The int
        /// result is P's.
        /// </summary>
        public static int DetailRowInsert(object textControl, int row, TxControlParamString values, EH onEx, int detailTableId, Dictionary<string, TxControlDataField> fields, ref IList posDatas, Dictionary<int, List<TxControlDataField>> columns) { return P.DetailRowInsert(T(textControl), row, values, X(onEx), detailTableId, fields, ref posDatas, columns); }
        /// <summary>
        /// Exposes skipFields, formated and allowPageBreak, which the shorter overload leaves to P.
        /// </summary>
        public static int DetailRowInsert(object textControl, int row, TxControlParamString values, EH onEx, int detailTableId, Dictionary<string, TxControlDataField> fields, ref IList posDatas, List<int> skipFields, bool formated, bool allowPageBreak, Dictionary<int, List<TxControlDataField>> columns) { return P.DetailRowInsert(T(textControl), row, values, X(onEx), detailTableId, fields, ref posDatas, skipFields, formated, allowPageBreak, columns); }
        // A part-invoice row into detail table 2000; the printed rows are kept in lstPrinted.
        public static int DetailRowInsert(object textControl, int row, TxControlParamString values, Dictionary<string, TxControlDataField> lstRecurringFields, ref IList lstPrinted, Dictionary<int, List<TxControlDataField>> clsPartInvoiceFields, int detailTableId = 2000)
        {
            // Ensures P receives a list it can add to, and since the parameter is ref the caller
            // receives that new ArrayList.
            if (lstPrinted == null) lstPrinted = new ArrayList();
            // When no column map is given, the table info is loaded with reloadFormatting true.
            // The loaded dictionaries live only in this call's parameters, so a caller who passes
            // null gets the load repeated on every call.
            if (clsPartInvoiceFields == null) P.DetailTableGetInfos(T(textControl), detailTableId, true, ref lstRecurringFields, ref clsPartInvoiceFields);
            // Fixed settings: exceptions are thrown, no fields are skipped, and formatting and
            // page breaks are on. For example, DetailRowInsert(tc, 3, vals, flds, ref printed,
            // null) loads table 2000's info and then inserts at row 3 with these settings.
            return P.DetailRowInsert(T(textControl), row, values, PelriTra.enuExHandling.ExThrow, detailTableId, lstRecurringFields, ref lstPrinted, null, true, true, clsPartInvoiceFields);
        }
        /// <summary>
        /// useParallel defaults to false and is passed through to P unchanged.
        /// </summary>
        public static void DetailRowSet(object textControl, int row, TxControlParamString values, int detailTableId, Dictionary<string, TxControlDataField> fields, IList posDatas, List<int> skipFields, bool formated, Dictionary<int, List<TxControlDataField>> columns, bool useParallel = false) { P.DetailRowSet(T(textControl), row, values, detailTableId, fields, posDatas, skipFields, formated, columns, useParallel); }

        public static Image TableRowImage(object textControl, int detailTableId, int row) { return P.TableRowImage(T(textControl), detailTableId, row); }
        public static Image TableCellImage(object textControl, int detailTableId, int row, int col) { return P.TableCellImage(T(textControl), detailTableId, row, col); }
        /// <summary>
        /// Works on the image alone, without any control.
        /// </summary>
        public static ParamString ParamStringFromImage(Image img) { return P.ParamStringFromImage(img); }
        /// <summary>
        /// Acts on the cell at row and col of the given detail table, using the file at path.
        /// </summary>
        public static void CheckAndReplaceImage(object textControl, int detailTableId, int row, int col, string path) { P.CheckAndReplaceImage(T(textControl), detailTableId, row, col, path); }

        public static List<int> DetailTableGetColumnsWidths(object textControl, int detailTableId) { return P.DetailTableGetColumnsWidths(T(textControl), detailTableId); }
        /// <summary>
        /// Takes a Table that has already been resolved, so no control is unwrapped. The overload
        /// on 80 takes the widths as an array instead of a list.
        /// </summary>
        public static void DetailTableSetColumnWidths(Table tbl, List<int> widths) { P.DetailTableSetColumnWidths(tbl, widths); }
        public static void DetailTableSetColumnWidths(Table tbl, int[] widths) { P.DetailTableSetColumnWidths(tbl, widths); }
        /// <summary>
        /// Builds HTML from template strings only, with no control involved.
        /// </summary>
        public static string DetailTableGetHtmlTable(string htmlTableTemplate, StringBuilder rows) { return P.DetailTableGetHtmlTable(htmlTableTemplate, rows); }
        public static string DetailTableFillHtmlRowTemplate(string htmlRowTemplate, TxControlParamString values, Dictionary<string, TxControlDataField> fields) { return P.DetailTableFillHtmlRowTemplate(htmlRowTemplate, values, fields); }
    }
}
