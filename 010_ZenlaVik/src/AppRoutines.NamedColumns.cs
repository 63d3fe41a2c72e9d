/*
 * Builds banded grid columns through ZallaFen.SDGridHelper.GetBandedGridColumn. When no column
 * name is given, it uses "GridColumn" followed by the field name. The first overload takes
 * bVisible and iWidth before strColumnName and passes everything on to the second.
 */
using System;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace ZenlaVik
{
    public partial class AppRoutines
    {
        // Forms the callers use with the names bVisible / strColumnName (frmAdressSalesInfo, frmPrivacy_Requests).
        public static BandedGridColumn GetDefaultColumn(String strFieldName, String strCaption, Boolean bVisible, Int32 iWidth, String strColumnName = "")
        {
            // Example: field "Name" with no column name becomes "GridColumnName".
            return GetDefaultColumn(strFieldName, strCaption, strColumnName == "" ? "GridColumn" + strFieldName : strColumnName, bVisible, iWidth);
        }

        public static BandedGridColumn GetDefaultColumn(String strFieldName, String strCaption, String strColumnName = "", Boolean bVisible = true, Int32 iWidth = 70, String strFontName = "")
        {
            // The boolean arguments here, and the trailing false, are fixed, so every column built
            // through these overloads gets the same settings for them.
            return ZallaFen.SDGridHelper.GetBandedGridColumn(strFieldName, strCaption, strColumnName == "" ? "GridColumn" + strFieldName : strColumnName,
                                                        false, true, true, true, bVisible, iWidth, strFontName, false);
        }
    }
}
