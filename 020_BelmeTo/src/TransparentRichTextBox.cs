using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZallaFen.Controls.IO
{
    /// <summary>
    /// Rich text box without its own background, so the panel behind it (a message bubble's
    /// gradient) shows through.
    /// </summary>
    public class TransparentRichTextBox : RichTextBox
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20; // WS_EX_TRANSPARENT
                return cp;
            }
        }

        /// <summary>
        /// Height that shows the whole text of the box at its current width without scrolling.
        /// </summary>
        public static int CalcBestHeight(RichTextBox box)
        {
            int width = Math.Max(1, box.ClientSize.Width - SystemInformation.VerticalScrollBarWidth);
            string sText = string.IsNullOrEmpty(box.Text) ? " " : box.Text;
            Size size = TextRenderer.MeasureText(sText, box.Font, new Size(width, int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
            return size.Height + box.Font.Height / 2 + 4;
        }
    }
}
