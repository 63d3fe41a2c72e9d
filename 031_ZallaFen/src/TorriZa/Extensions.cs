using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ZallaFen.Controls;
using System.Windows.Forms;

namespace TorriZa
{
    public static partial class Extensions
    {
        
    }
}
