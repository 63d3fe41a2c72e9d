// Stand-in for DevExpress.XtraEditors (DevExpress is not served by any registry here): the combo item, the grid's navigator settings, the group's BeginInit/EndInit and the combo's text selection after a choice that DbTools uses, beside XtraEditors.cs.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

    public partial class ControlNavigator : Control
    {
        public DevExpress.Utils.DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public NavigatorButtonsTextLocation TextLocation { get; set; } = NavigatorButtonsTextLocation.Center;
        public string ToolTip { get; set; } = "";
        public string ToolTipTitle { get; set; } = "";
        public DevExpress.Utils.ToolTipIconType ToolTipIconType { get; set; }
    }

    public partial class GroupControl : ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }

    public partial class ComboBoxEdit
    {
        // choosing an item selects the editor's text, so SelectedText gives the chosen item
        public ComboBoxEdit()
        {
            SelectedIndexChanged += (s, e) => SelectAll();
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public partial class ComboBoxItem
    {
        public ComboBoxItem()
        {
        }

        public ComboBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override string ToString()
        {
            return System.Convert.ToString(Value);
        }
    }
}
