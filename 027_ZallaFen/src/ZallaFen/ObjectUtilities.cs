/*
 * Null, emptiness and equality checks on loosely typed objects. IsEqual compares only when both
 * arguments are non-null and have exactly the same runtime type. It picks a branch by the type's
 * full name and compares values after DataHandler conversion; any type outside its list compares
 * as unequal.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;

namespace ZallaFen
{
    public static class ObjectUtilities
    {
        /// <summary>
        /// True for null, and for a string or DBNull whose ToString() is empty, so DBNull.Value
        /// counts as empty. An int 0 or a string of spaces returns false.
        /// </summary>
        public static bool IsNullOrEmpty(object obj)
        {
            bool blnValue = false;

            if (obj == null)
                blnValue = true;
            else
            {
                Type t = obj.GetType();
                if (t == System.Type.GetType("System.String") || (t == System.Type.GetType("System.DBNull")))
                {
                    if (obj.ToString() == "")
                        blnValue = true;
                }
            }
            return blnValue;
        }
        /// <summary>
        /// Returns false when either side is null or the runtime types differ, so an Int32 5 and an
        /// Int64 5 are unequal although both would reach the integer branch.
        /// </summary>
        public static bool IsEqual(object obj1, object obj2)
        {
            bool blnValue = false;

            if ((obj1 != null) && (obj2 != null))
            {
                Type t = obj1.GetType();
                Type t2 = obj2.GetType();
                if (t == t2)
                {
                    string strType = t.ToString();
                    switch (strType)
                    {
                        case "System.String":
                            if (DataHandler.CString(obj1) == DataHandler.CString(obj2))
                                blnValue = true;
                            break;
                        case "System.Int16":
                        case "System.UInt16":
                        case "System.Int32":
                        case "System.UInt32":
                        case "System.Int64":
                        case "System.UInt64":
                            // All integer widths are compared on the values DataHandler.CInt
                            // returns for them, not on the raw values.
                            if (DataHandler.CInt(obj1) == DataHandler.CInt(obj2))
                                blnValue = true;
                            break;
                        case "System.Boolean":
                            if (DataHandler.CBoolean(obj1) == DataHandler.CBoolean(obj2))
                                blnValue = true;
                            break;
                        case "System.Single":
                        case "System.Decimal":
                        case "System.Double":
                            // Exact equality on the converted doubles, with no tolerance applied.
                            if (DataHandler.CDouble(obj1) == DataHandler.CDouble(obj2))
                                blnValue = true;
                            break;
                        // Matched by full type name, so only a ParamString in this namespace is
                        // compared, by its String property.
                        case "ZallaFen.ParamString":
                            ParamString param = (ParamString)obj1;
                            if (t2.ToString() == "ZallaFen.ParamString")
                            {
                                ParamString param2 = (ParamString)obj2;
                                if (param.String == param2.String)
                                    blnValue = true;
                            }
                            break;
                        case "System.Data.DataTable":
                            System.Data.DataTable dtTable = (System.Data.DataTable)obj1;
                            if (t2.ToString() == "System.Data.DataTable")
                            {
                                System.Data.DataTable dtTable2 = (System.Data.DataTable)obj2;
                                if (SDTableHelper.TablesCompare(dtTable, dtTable2))
                                    blnValue = true;
                            }
                            break;
                    }
                }
            }
            return blnValue;
        }
    }
}
