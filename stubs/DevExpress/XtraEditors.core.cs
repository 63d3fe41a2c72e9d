// Stand-in for DevExpress.XtraEditors (DevExpress is not served by any registry here): members the main program's screens call beyond XtraEditors.cs (label auto size mode, split orientation, radio item by value).
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { None, Default, Horizontal, Vertical }

    public partial class LabelControl
    {
        LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

        // None keeps the label's size; the other modes let it grow with its text.
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None && value != LabelAutoSizeMode.Vertical; }
        }
    }

    public partial class SplitContainerControl
    {
        // Horizontal: the panels stand side by side; otherwise one above the other.
        public bool Horizontal
        {
            get { return Orientation == System.Windows.Forms.Orientation.Vertical; }
            set { Orientation = value ? System.Windows.Forms.Orientation.Vertical : System.Windows.Forms.Orientation.Horizontal; }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public partial class RadioGroupItemCollection
    {
        public RadioGroupItem GetItemByValue(object value)
        {
            return List.Cast<RadioGroupItem>().FirstOrDefault(i => Equals(i.Value, value));
        }
    }
}
