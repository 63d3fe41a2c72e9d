/*
 * Keeps one borderless, topmost start window in two static fields. ShowSplashScreen creates and
 * shows it once, and SetStatus writes step texts into its bottom label. CloseForm closes, disposes
 * and forgets it, so a later ShowSplashScreen builds a new one. Every update pumps the message
 * loop with DoEvents, so the window repaints while the caller keeps the UI thread busy with its
 * loading work.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZenlaVik
{
    // The start screen: shown while modMain loads settings and opens the database; shows the current step.
    public static class SDSplashScreen
    {
        private static Form mfrmSplash;
        private static Label mlblStatus;

        public static void ShowSplashScreen()
        {
            // A second call while the window exists does nothing, so this class never has two
            // splash windows open.
            if (mfrmSplash != null)
                return;
            mfrmSplash = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                Size = new Size(420, 180),
                ShowInTaskbar = false,
                TopMost = true,
                BackColor = Color.White
            };
            Label lblTitle = new Label { Text = System.Windows.Forms.Application.ProductName, Font = new Font(Control.DefaultFont.FontFamily, 18f, FontStyle.Bold), Dock = DockStyle.Top, Height = 100, TextAlign = ContentAlignment.MiddleCenter };
            mlblStatus = new Label { Dock = DockStyle.Bottom, Height = 40, TextAlign = ContentAlignment.MiddleCenter };
            mfrmSplash.Controls.Add(lblTitle);
            mfrmSplash.Controls.Add(mlblStatus);
            mfrmSplash.Show();
            System.Windows.Forms.Application.DoEvents();
        }

        public static void SetStatus(string sStatus)
        {
            // Before ShowSplashScreen, or after CloseForm, the status text is dropped without an
            // error.
            if (mfrmSplash == null || mfrmSplash.IsDisposed)
                return;
            mlblStatus.Text = sStatus;
            mfrmSplash.Refresh();
            System.Windows.Forms.Application.DoEvents();
        }

        public static void CloseForm()
        {
            if (mfrmSplash == null)
                return;
            mfrmSplash.Close();
            mfrmSplash.Dispose();
            // Clearing both fields lets the null check in ShowSplashScreen pass again, and makes
            // SetStatus a no-op until then.
            mfrmSplash = null;
            mlblStatus = null;
        }
    }
}
