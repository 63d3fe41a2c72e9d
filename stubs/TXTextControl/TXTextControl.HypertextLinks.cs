// Stand-in for TX Text Control (not served by any registry here): the hypertext link click the
// e-mail screen handles, raised from the RichTextBox's own link click (the link text is the target).
using System.Windows.Forms;

namespace TXTextControl
{
    public class HypertextLink
    {
        public string Target { get; set; }
    }

    public class HypertextLinkEventArgs : System.EventArgs
    {
        public HypertextLinkEventArgs(HypertextLink link) { HypertextLink = link; }
        public HypertextLink HypertextLink { get; private set; }
    }

    public partial class TextControl
    {
        public event HypertextLinkEventHandler HypertextLinkClicked;

        protected override void OnLinkClicked(LinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            HypertextLinkClicked?.Invoke(this, new HypertextLinkEventArgs(new HypertextLink { Target = e.LinkText }));
        }
    }
}
