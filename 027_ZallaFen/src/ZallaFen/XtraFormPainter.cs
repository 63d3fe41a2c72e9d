using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;

namespace ZallaFen
{
    // Border painter of the program's forms: it paints the caption in the program's font.
    public class XtraFormPainter : FormPainter
    {
        public XtraFormPainter(Control owner, ISkinProvider provider, string fontName) : base(owner, provider)
        {
            FontName = fontName;
        }

        public string FontName { get; private set; }
    }
}
