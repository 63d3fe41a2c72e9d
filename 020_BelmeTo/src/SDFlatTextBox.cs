using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZallaFen.FlatControls
{
    /// <summary>
    /// Flat single-line text box: a borderless TextBox inside a panel that draws the border
    /// (underlined or full, in the focus colour while focused) and a placeholder text when empty.
    /// </summary>
    public class SDFlatTextBox : UserControl
    {
        private readonly TextBox mTextBox = new TextBox { BorderStyle = BorderStyle.None, Dock = DockStyle.Fill };
        private Color mBorderColor = Color.MediumSlateBlue;
        private Color mBorderFocusColor = Color.HotPink;
        private Color mPlaceholderColor = Color.DarkGray;
        private string msPlaceholderText = "";
        private int miBorderSize = 2;
        private bool mbUnderlinedStyle;
        private bool mbPasswordChar;
        private bool mbPlaceholder;

        public SDFlatTextBox()
        {
            Controls.Add(mTextBox);
            mTextBox.TextChanged += (s, e) => { if (!mbPlaceholder) OnTextChanged(e); };
            mTextBox.Enter += (s, e) => { RemovePlaceholder(); Invalidate(); };
            mTextBox.Leave += (s, e) => { SetPlaceholder(); Invalidate(); };
            mTextBox.Click += (s, e) => OnClick(e);
            mTextBox.KeyPress += (s, e) => OnKeyPress(e);
        }

        public Color BorderColor { get { return mBorderColor; } set { mBorderColor = value; Invalidate(); } }
        public Color BorderFocusColor { get { return mBorderFocusColor; } set { mBorderFocusColor = value; } }
        public int BorderSize { get { return miBorderSize; } set { miBorderSize = value; Invalidate(); } }
        public int BorderRadius { get; set; }
        public bool UnderlinedStyle { get { return mbUnderlinedStyle; } set { mbUnderlinedStyle = value; Invalidate(); } }
        public string DataField { get; set; }
        public int TypeCode { get; set; }
        public int MaxLength { get { return mTextBox.MaxLength; } set { mTextBox.MaxLength = value; } }
        public bool Multiline { get { return mTextBox.Multiline; } set { mTextBox.Multiline = value; } }
        public bool PasswordChar { get { return mbPasswordChar; } set { mbPasswordChar = value; if (!mbPlaceholder) mTextBox.UseSystemPasswordChar = value; } }
        public Color PlaceholderColor { get { return mPlaceholderColor; } set { mPlaceholderColor = value; if (mbPlaceholder) mTextBox.ForeColor = value; } }
        public string PlaceholderText { get { return msPlaceholderText; } set { msPlaceholderText = value ?? ""; mTextBox.Text = ""; SetPlaceholder(); } }

        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; mTextBox.BackColor = value; } }
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; if (!mbPlaceholder) mTextBox.ForeColor = value; } }
        public override Font Font { get { return base.Font; } set { base.Font = value; mTextBox.Font = value; } }

        /// <summary>
        /// The text typed in; "" while the placeholder shows.
        /// </summary>
        public string Texts
        {
            get { return mbPlaceholder ? "" : mTextBox.Text; }
            set { RemovePlaceholder(); mTextBox.Text = value; SetPlaceholder(); }
        }

        private void SetPlaceholder()
        {
            if (!string.IsNullOrEmpty(mTextBox.Text) || msPlaceholderText == "" || mTextBox.Focused) return;
            mbPlaceholder = true;
            mTextBox.Text = msPlaceholderText;
            mTextBox.ForeColor = mPlaceholderColor;
            mTextBox.UseSystemPasswordChar = false;
        }

        private void RemovePlaceholder()
        {
            if (!mbPlaceholder) return;
            mbPlaceholder = false;
            mTextBox.Text = "";
            mTextBox.ForeColor = ForeColor;
            mTextBox.UseSystemPasswordChar = mbPasswordChar;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(mTextBox.Focused ? mBorderFocusColor : mBorderColor, miBorderSize))
            {
                if (mbUnderlinedStyle)
                    e.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
                else if (miBorderSize > 0)
                    e.Graphics.DrawRectangle(pen, miBorderSize / 2f, miBorderSize / 2f, Width - miBorderSize, Height - miBorderSize);
            }
        }
    }
}
