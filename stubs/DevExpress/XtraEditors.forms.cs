// Stand-in for DevExpress.XtraEditors (DevExpress is not served by any registry here): the message box with a look and feel that FormGenerator shows and the designer's BeginInit/EndInit of a panel, beside XtraEditors.cs.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public static partial class XtraMessageBox
    {
        public static DialogResult Show(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
    }

    public partial class PanelControl : ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }
}
