// Stand-in for DevExpress.LookAndFeel (DevExpress is not served by any registry here): the Office 2003 style switch the scanner dialog uses.
namespace DevExpress.LookAndFeel
{
    public partial class UserLookAndFeel
    {
        public void SetOffice2003Style()
        {
            UseDefaultLookAndFeel = false;
            Style = LookAndFeelStyle.Office2003;
        }
    }
}
