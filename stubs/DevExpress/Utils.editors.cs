// Stand-in for DevExpress.Utils (DevExpress is not served by any registry here): members the editors' callers need, beside Utils.cs.
namespace DevExpress.Utils
{
    public partial class FormatInfo
    {
        public void Reset()
        {
            FormatType = FormatType.None;
            FormatString = "";
        }
    }
}
