/*
 * Adds extension methods on ServerTextControl that pass each call on to the object-typed overload
 * of the same name in this partial class. DetailTableRowsClear is the exception: it goes to
 * PelriTraFunctions through T(...) and always uses ExIgnore, whatever the caller wants.
 */
using System.Collections;
using System.Collections.Generic;
using TXTextControl;
using EH = ZallaFen.Controls.IO.SDTextControl.enuExHandling;

namespace ZallaFen.Controls.IO
{
    // The text functions in the call form the main program writes for a server text control (server.FieldTextSet(id, value)).
    public static partial class SDTextControlFunctions
    {
        /// <summary>
        /// The cast to object selects the general overload. Without it, overload resolution would
        /// pick this more specific extension method again, and the call would recurse without end.
        /// </summary>
        public static void FieldTextSet(this ServerTextControl textControl, int fieldId, object value) { FieldTextSet((object)textControl, fieldId, value); }
        public static bool DetailTableExists(this ServerTextControl textControl, int detailTableId) { return DetailTableExists((object)textControl, detailTableId); }
        public static int DetailRowsCount(this ServerTextControl textControl, int detailTableId) { return DetailRowsCount((object)textControl, detailTableId); }
        public static bool DetailRowExists(this ServerTextControl textControl, int row, int detailTableId, EH onEx) { return DetailRowExists((object)textControl, row, detailTableId, onEx); }
        /// <summary>
        /// posDatas is passed by ref, so the callee may replace the caller's list. Exceptions are
        /// always ignored on this path, because the handling mode is fixed.
        /// </summary>
        public static bool DetailTableRowsClear(this ServerTextControl textControl, int detailTableId, ref IList posDatas) { return PelriTraFunctions.DetailTableRowsClear(T(textControl), detailTableId, ref posDatas, PelriTra.enuExHandling.ExIgnore); }
        public static void DetailRowSet(this ServerTextControl textControl, int row, TxControlParamString values, int detailTableId, Dictionary<string, TxControlDataField> fields, IList posDatas, List<int> skipFields, bool formated, Dictionary<int, List<TxControlDataField>> columns, bool useParallel = false)
        {
            // useParallel defaults to false and is passed on unchanged, as are the other
            // arguments.
            DetailRowSet((object)textControl, row, values, detailTableId, fields, posDatas, skipFields, formated, columns, useParallel);
        }
        public static int DetailRowInsert(this ServerTextControl textControl, int row, TxControlParamString values, EH onEx, int detailTableId, Dictionary<string, TxControlDataField> fields, ref IList posDatas, List<int> skipFields, bool formated, bool allowPageBreak, Dictionary<int, List<TxControlDataField>> columns)
        {
            return DetailRowInsert((object)textControl, row, values, onEx, detailTableId, fields, ref posDatas, skipFields, formated, allowPageBreak, columns);
        }
    }
}
