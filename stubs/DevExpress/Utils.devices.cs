// Stand-in for DevExpress.Utils (DevExpress is not served by any registry here): the tool tip controller of the BelmeTo chat dialog, showing super tips through a System.Windows.Forms ToolTip.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public partial class DefaultToolTipController : Component
    {
        readonly ToolTip tip = new ToolTip();
        public DefaultToolTipController(IContainer container)
        {
            container?.Add(this);
        }
        public void SetAllowHtmlText(Control control, DefaultBoolean allow)
        {
        }
        public void SetSuperTip(Control control, SuperToolTip superTip)
        {
            tip.SetToolTip(control, superTip?.ToString());
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
