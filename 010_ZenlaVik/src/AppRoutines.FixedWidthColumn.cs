using System;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace ZenlaVik
{
    public partial class AppRoutines
    {
        // The form the document search uses with the name pboFixedWidth: a column whose width the user cannot change.
        public static BandedGridColumn GetDefaultColumn(String FieldName, String Caption, Boolean Visible, Int32 Width, Boolean AdvancedFilter = false, Boolean AllowGroup = true, Boolean pboFixedWidth = false)
        {
            BandedGridColumn col = GetDefaultColumn(FieldName, Caption, Visible, Width, AdvancedFilter, AllowGroup);
            col.OptionsColumn.FixedWidth = pboFixedWidth;
            return col;
        }
    }
}
