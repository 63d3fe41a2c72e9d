/*
 * Shows a fixed tool window that stays on top and reports progress while work runs on the UI
 * thread. The shorter constructors chain to the four-argument one with maximum 1 and font size
 * 8.25. Each update calls Application.DoEvents, so the window repaints between steps; other queued
 * UI events also run then.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZallaFen
{
    // A small window with a caption, a status line and a bar that moves one step per row.
    public class ProgressForm : Form
    {
        private readonly Label mlblStatus = new Label();
        private readonly ProgressBar mBar = new ProgressBar();

        public ProgressForm(string caption) : this(caption, "", 1, 8.25f)
        {
        }

        public ProgressForm(string caption, string status) : this(caption, status, 1, 8.25f)
        {
        }

        public ProgressForm(string caption, int maximum) : this(caption, "", maximum, 8.25f)
        {
        }

        public ProgressForm(string caption, string status, int maximum) : this(caption, status, maximum, 8.25f)
        {
        }

        public int MaxProgress
        {
            // A maximum of zero or less becomes 1, the same rule the constructor uses.
            set { mBar.Maximum = value > 0 ? value : 1; }
        }

        public float StatusTextFontHeight
        {
            // The label's font family is kept and only its size changes.
            set { mlblStatus.Font = new Font(mlblStatus.Font.FontFamily, value); }
        }

        public string StatusText
        {
            set { mlblStatus.Text = value; Application.DoEvents(); }
        }

        public ProgressForm(string caption, string status, int maximum, float fontSize)
        {
            Text = caption;
            // The font name comes from GlobalSettings, but the size comes from the argument.
            Font = FontHelper.GetFontByName(GlobalSettings.WinFormsDefaultFontName, fontSize);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(360, 64);
            mlblStatus.SetBounds(8, 8, 344, 20);
            mlblStatus.Text = status;
            mBar.SetBounds(8, 34, 344, 20);
            mBar.Maximum = maximum > 0 ? maximum : 1;
            Controls.Add(mlblStatus);
            Controls.Add(mBar);
        }

        public void SetProgress(int value)
        {
            // The value is clamped into the bar's range instead of throwing. For example, 15 on a
            // maximum of 10 shows 10, and -3 shows the minimum.
            mBar.Value = System.Math.Max(mBar.Minimum, System.Math.Min(mBar.Maximum, value));
            Application.DoEvents();
        }

        public void DoStep()
        {
            // Steps beyond the maximum are ignored, so extra calls leave the bar full.
            if (mBar.Value < mBar.Maximum)
            {
                mBar.Value++;
            }
            Application.DoEvents();
        }

        public void StepAndStatus(string status)
        {
            mlblStatus.Text = status;
            DoStep();
        }

        public void CloseAndDispose()
        {
            Close();
            // Once closed and disposed, the form can't be shown again.
            Dispose();
        }
    }
}
