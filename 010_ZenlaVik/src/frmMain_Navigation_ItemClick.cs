/*
 * Navigation bar menu handlers of the main form. One of them toggles the bar's visibility. The
 * style entries each pass a fixed view name string to ChangeNavBarView.
 */
using DevExpress.XtraBars;

namespace ZenlaVik
{
    public partial class frmMain
    {
        private void mnuNavigation_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            SwitchNavBarVisibility();
        }

        private void mnuNavigation_Style_Standard_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // The standard style is requested with an empty name instead of a named view.
            ChangeNavBarView("");
        }

        private void mnuNavigation_Style_XP2_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            ChangeNavBarView("XP2");
        }

        private void mnuNavigation_Style_XPExplorer_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            ChangeNavBarView("XPExplorer");
        }

        private void mnuNavigation_Style_SkinExplorer_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            ChangeNavBarView("SkinExplorer");
        }

        private void mnuNavigation_Style_NavigationPane_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            ChangeNavBarView("NavigationPane");
        }

        private void mnuNavigation_Style_AdvExplorer_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            ChangeNavBarView("AdvExplorer");
        }
    }
}
