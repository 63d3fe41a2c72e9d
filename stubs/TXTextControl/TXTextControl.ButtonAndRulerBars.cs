// Stand-in for TX Text Control (not served by any registry here): the button bar and ruler bars a
// TextControl is connected to, the A4 page size and the undo switch the main program sets.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TXTextControl
{
    // Bold, italic and underline for the selection of the connected text control.
    public class ButtonBar : ToolStrip
    {
        /// <summary>
        /// Only bold, italic and underline buttons are built. The TX Text Control button bar also
        /// offers font name, size and paragraph settings.
        /// </summary>
        public ButtonBar()
        {
            Dock = DockStyle.Top;
            GripStyle = ToolStripGripStyle.Hidden;
            foreach (FontStyle st in new[] { FontStyle.Bold, FontStyle.Italic, FontStyle.Underline })
            {
                FontStyle s = st;
                Items.Add(new ToolStripButton(s.ToString().Substring(0, 1), null, (o, e) => Toggle(s)) { Font = new Font(Font, s) });
            }
        }

        public TextControl TextControl { get; set; }

        void Toggle(FontStyle st)
        {
            TextControl tx = TextControl;
            if (tx == null || tx.SelectionFont == null)
                return;
            tx.SelectionFont = new Font(tx.SelectionFont, tx.SelectionFont.Style ^ st);
            tx.Focus();
        }
    }

    // A ruler with a mark each centimetre.
    public class RulerBar : Control
    {
        public RulerBar(bool vertical)
        {
            Vertical = vertical;
            Dock = vertical ? DockStyle.Left : DockStyle.Top;
            if (vertical) Width = 18; else Height = 18;
            DoubleBuffered = true;
        }

        public bool Vertical { get; private set; }

        /// <summary>
        /// Draws only a scale from the left or top edge: a long mark each centimetre and a short
        /// one at each half. The TX Text Control ruler also shows the margins, indents and tab
        /// stops and lets them be dragged.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float cm = e.Graphics.DpiX / 2.54f;
            int len = Vertical ? Height : Width;
            using (Pen p = new Pen(ForeColor))
                for (int i = 0; i * cm / 2 < len; i++)
                {
                    float x = i * cm / 2, h = i % 2 == 0 ? 8 : 4;
                    if (Vertical) e.Graphics.DrawLine(p, Width - h, x, Width, x); else e.Graphics.DrawLine(p, x, Height - h, x, Height);
                }
        }
    }

    public partial class PageSize
    {
        public PageSize() { }
        public PageSize(float width, float height) { Width = width; Height = height; }
    }

    public partial class TextControl
    {
        ButtonBar mButtonBar;
        bool mAllowUndo = true;

        public ButtonBar ButtonBar
        {
            get { return mButtonBar; }
            set { mButtonBar = value; if (value != null) value.TextControl = this; }
        }

        public RulerBar RulerBar { get; set; }
        public RulerBar VerticalRulerBar { get; set; }

        public bool AllowUndo
        {
            get { return mAllowUndo; }
            set { mAllowUndo = value; if (!value) ClearUndo(); }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!mAllowUndo && (keyData == (Keys.Control | Keys.Z) || keyData == (Keys.Control | Keys.Y)))
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
