// Stand-in for DevExpress.XtraBars (DevExpress is not served by any registry here): the bar settings FormGenerator and the template designer set, beside XtraBars.cs.
namespace DevExpress.XtraBars
{
    public enum BarCanDockStyle { All, Top, Bottom, Left, Right, Floating, Standalone }

    public partial class Bar
    {
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
    }

    public partial class BarManager
    {
        public bool AllowQuickCustomization { get; set; } = true;
    }
}
