/*
 * Lets the conversion, string and grid helpers be called on the value itself. Every method passes
 * its arguments unchanged to one static method of DataHandler, TableHandler, SDDBConnection,
 * StringUtilities, Routines or SDGridHelper and returns its result. Behaviour, including any
 * exception, therefore comes from those helpers.
 */
using System;
using System.Data;
using DevExpress.XtraGrid;

namespace ZallaFen
{
    // Call forms value.CString(), value.CInt() ... of the DataHandler conversions.
    public static class DataHandlerExtensions
    {
        /// <summary>
        /// These extend object, so they are offered on every expression. Calling one on a null
        /// reference does not throw here but hands null to DataHandler.
        /// </summary>
        public static string CString(this object val) { return DataHandler.CString(val); }
        public static int CInt(this object val) { return DataHandler.CInt(val); }
        public static uint CUInt(this object val) { return DataHandler.CUInt(val); }
        public static double CDouble(this object val) { return DataHandler.CDouble(val); }
        /// <summary>
        /// CNum and CDouble both return double yet call different DataHandler methods.
        /// </summary>
        public static double CNum(this object val) { return DataHandler.CNum(val); }
        public static float CFloat(this object val) { return DataHandler.CFloat(val); }
        public static DateTime CDate(this object val) { return DataHandler.CDate(val); }
        public static bool CBoolean(this object val) { return DataHandler.CBoolean(val); }
        public static bool IsDate(this object val) { return DataHandler.IsDate(val); }
        public static string Zero2Space(this object val) { return DataHandler.Zero2Space(val); }
        /// <summary>
        /// Unlike the others, this one extends string only.
        /// </summary>
        public static string EscapeLikeValue(this string val) { return TableHandler.EscapeLikeValue(val); }
        /// <summary>
        /// The connection becomes the first argument of SDDBConnection.GetAdapter.
        /// </summary>
        public static IDataAdapter GetAdapter(this IDbConnection connection, string selectCommand) { return ZallaFen.DBConnection.SDDBConnection.GetAdapter(connection, selectCommand); }
    }

    // Call forms text.Truncate(n) ... of the StringUtilities and Routines helpers.
    public static class StringHelperExtensions
    {
        public static string Truncate(this string s, int iChars) { return StringUtilities.Truncate(s, iChars); }
        public static bool IsNumeric(this string s) { return StringUtilities.IsNumeric(s); }
        /// <summary>
        /// The default false for useExtension is fixed in this wrapper, so path.FileName() passes
        /// false to Routines.FileName whatever that method's own default is.
        /// </summary>
        public static string FileName(this string path, bool useExtension = false) { return Routines.FileName(path, useExtension); }
    }

    // Call forms grid.GetFocusedRowCellValue("ID") ... of the SDGridHelper grid helpers.
    public static class SDGridExtensions
    {
        public static string GetFocusedRowCellValue(this GridControl grd, string fieldName) { return SDGridHelper.GetFocusedRowCellValue(grd, fieldName); }
        public static string GetDefaultRegistryValue(this GridControl grd, string userId) { return SDGridHelper.GetDefaultRegistryValue(grd, userId); }
        public static string GetDefaultGridLayoutPath(this GridControl grd, string appPath, string userId) { return SDGridHelper.GetDefaultGridLayoutPath(grd, appPath, userId); }
        public static string GetDefaultGridLayoutPath(this GridControl grd, string appPath, string userId, string viewType) { return SDGridHelper.GetDefaultGridLayoutPath(grd, appPath, userId, viewType); }
        public static bool ChangeViewType(this GridControl grd, string viewType, string reloadLayoutPath) { return SDGridHelper.ChangeViewType(grd, viewType, reloadLayoutPath); }
        public static void FilterSearch(this GridControl grd) { SDGridHelper.FilterSearch(grd); }
        public static void FilterSearch(this GridControl grd, string filterValue) { SDGridHelper.FilterSearch(grd, filterValue); }
        public static int[] SelectedRowIndex(this GridControl grd) { return SDGridHelper.SelectedRowIndex(grd); }
        public static void SetSelectedRowIndex(this GridControl grd, int rowIndex) { SDGridHelper.SetSelectedRowIndex(grd, rowIndex); }
    }
}
