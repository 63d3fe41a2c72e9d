// Stand-in for Gma.QrCodeNet (QR code control; not served by any registry here). The code matrix
// is made by the served QRCoder package; the control paints it scaled to its size.
using System.Drawing;
using System.Windows.Forms;
using QRCoder;

namespace Gma.QrCodeNet.Encoding.Windows.Forms
{
    public class QrCodeImgControl : Control
    {
        QRCodeData data;

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                using (QRCodeGenerator gen = new QRCodeGenerator())
                    data = string.IsNullOrEmpty(value) ? null : gen.CreateQrCode(value, QRCodeGenerator.ECCLevel.M);
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            if (data == null) return;
            int n = data.ModuleMatrix.Count;
            float m = System.Math.Min(Width, Height) / (float)n;
            using (Brush b = new SolidBrush(ForeColor == Color.Empty ? Color.Black : ForeColor))
                for (int y = 0; y < n; y++)
                    for (int x = 0; x < n; x++)
                        if (data.ModuleMatrix[y][x]) e.Graphics.FillRectangle(b, x * m, y * m, m, m);
        }
    }
}
