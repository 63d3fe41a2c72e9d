// Stand-in for DevExpress.Utils (DevExpress is not served by any registry here): the tool tip icon kinds that DbTools' designer sets, beside Utils.cs.
namespace DevExpress.Utils
{
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }
}
