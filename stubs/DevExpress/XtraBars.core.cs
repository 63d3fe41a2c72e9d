// Stand-in for DevExpress.XtraBars (DevExpress is not served by any registry here): the shared bar controller whose appearance holds the font of the bar items (set by modMain at start).
using System.Drawing;

namespace DevExpress.XtraBars
{
    public partial class BarAndDockingController
    {
        public static BarAndDockingController Default { get; } = new BarAndDockingController();
        public BarAndDockingControllerAppearances AppearancesBar { get; } = new BarAndDockingControllerAppearances();
    }

    public partial class BarAndDockingControllerAppearances
    {
        public Font ItemsFont { get; set; }
    }
}
