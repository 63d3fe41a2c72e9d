// Stand-in for DevExpress.Utils (DevExpress is not served by any registry here): the menu item flags the scheduler's popup menu honours, and the tool tip controller type the scheduler holds, beside Utils.cs.
namespace DevExpress.Utils
{
    public partial class ToolTipController
    {
    }
}

namespace DevExpress.Utils.Menu
{
    public partial class DXMenuItem
    {
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
    }
}
