/*
 * Extension methods that pass each call on, with the same arguments, to the static SDGridHelper.
 * Because of them, call sites can write grid.SetFont(...) instead of passing the grid as the first
 * argument. None of the wrappers keeps state or adds checks of its own.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ZallaFen
{
    // SDGridHelper's grid helpers in the call form the main program writes them (grid.SelectedRowsCount()).
    public static class SDGridHelperExtensions
    {
        public static int SelectedRowsCount(this GridControl grid)
        {
            return SDGridHelper.SelectedRowsCount(grid);
        }

        public static DataTable SelectedRowsFromGrid(this GridControl grid)
        {
            return SDGridHelper.SelectedRowsFromGrid(grid);
        }

        public static void SetEditModeOfDataGrids(this Control ctlX, bool bAllowEdit)
        {
            SDGridHelper.SetEditModeOfDataGrids(ctlX, bAllowEdit);
        }

        /// <summary>
        /// The -1 default is passed on as it stands, so SDGridHelper.SetFont alone decides what a
        /// missing size means.
        /// </summary>
        public static void SetFont(this GridControl grid, string fontName, float fontSize = -1f)
        {
            SDGridHelper.SetFont(grid, fontName, fontSize);
        }

        public static void AddGridColumn(this GridView view, GridBand band, BandedGridColumn col)
        {
            SDGridHelper.AddGridColumn(view, band, col);
        }
    }
}
