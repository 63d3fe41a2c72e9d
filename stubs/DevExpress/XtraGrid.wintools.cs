// Stand-in for DevExpress.XtraGrid (DevExpress is not served by any registry here): the embedded navigator whose settings DbTools' designer sets, beside XtraGrid.cs.
using DevExpress.XtraEditors;

namespace DevExpress.XtraGrid
{
    public partial class GridControl
    {
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
    }
}
