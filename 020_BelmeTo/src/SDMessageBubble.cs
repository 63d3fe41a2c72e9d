using System.Drawing;
using System.Windows.Forms;

namespace ZallaFen.Controls.IO
{
    /// <summary>
    /// A chat message: a rich text box on a rounded gradient panel, sized to its text.
    /// </summary>
    public class SDMessageBubble : UserControl
    {
        private readonly SDRoundedPanel mPanel = new SDRoundedPanel { Dock = DockStyle.Fill };
        private readonly TransparentRichTextBox mTextBox = new TransparentRichTextBox { BorderStyle = BorderStyle.None, ScrollBars = RichTextBoxScrollBars.None, WordWrap = true };

        public SDMessageBubble()
        {
            BackColor = Color.Transparent;
            mPanel.Padding = new Padding(mPanel.BorderRadius / 2);
            mTextBox.Dock = DockStyle.Fill;
            mPanel.Controls.Add(mTextBox);
            Controls.Add(mPanel);
        }

        public SDRoundedPanel Panel
        {
            get { return mPanel; }
        }

        public RichTextBox TextBox
        {
            get { return mTextBox; }
        }

        /// <summary>
        /// The text height at the box's width plus the panel's rounded frame.
        /// </summary>
        public int CalcBestHeight()
        {
            mTextBox.Width = Width - mPanel.BorderRadius;
            return TransparentRichTextBox.CalcBestHeight(mTextBox) + mPanel.BorderRadius;
        }
    }
}
