// Stand-in for DevExpress.Utils (DevExpress is not served by any registry here): the text options and tooltip indent that IxneVex's search dialogs set, beside Utils.cs.
namespace DevExpress.Utils
{
    public partial class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public partial class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
    }

    public partial class AppearanceObject
    {
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public partial class ToolTipItem
    {
        public int LeftIndent { get; set; }
    }
}
