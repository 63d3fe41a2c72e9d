/*
 * Shows a small status window in two ways. The static ShowWaitForm, SetStatus and CloseForm keep
 * one modeless window in mForm and pump messages with Application.DoEvents, so it paints while the
 * caller keeps the UI thread busy. Each ShowWaitForm first closes the window before it. The public
 * constructors build a window for ShowDialog that runs the action on a background thread and
 * closes itself when the action ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZallaFen
{
    // One wait window at a time, shown while a long step runs on the UI thread.
    public class WaitForm : Form
    {
        private static WaitForm mForm;
        private readonly Label mlblStatus = new Label();

        private WaitForm(string caption, string status)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            // Without a control box the user cannot close the window; it goes away only through
            // CloseForm or the end of the action.
            ControlBox = false;
            ClientSize = new Size(320, 48);
            mlblStatus.SetBounds(8, 14, 304, 20);
            mlblStatus.Text = status;
            Controls.Add(mlblStatus);
        }

        /// <summary>
        /// Wait dialog for ShowDialog: runs action(argument) on a worker thread once shown and
        /// closes itself when the action ends (an exception of the action ends it too).
        /// </summary>
        public WaitForm(Action<string> action, string argument, string status, string skinName) : this("", status)
        {
            TopMost = false;
            // Starting on Shown means the action runs only once the dialog is visible. Close is
            // sent through BeginInvoke because the worker thread may not touch the form, and the
            // IsHandleCreated check skips that call when the form has no window handle.
            Shown += (s, e) => new System.Threading.Thread(() =>
            {
                try { action(argument); }
                catch (Exception) { }
                finally { if (IsHandleCreated) BeginInvoke(new Action(Close)); }
            }) { IsBackground = true }.Start();
        }

        public WaitForm(Action action, string status, string skinName) : this(a => action(), "", status, skinName)
        {
        }

        public static void ShowWaitForm(string caption, string status)
        {
            CloseForm();
            mForm = new WaitForm(caption, status);
            mForm.Show();
            Application.DoEvents();
        }

        public static void ShowWaitForm(string skinName, string caption, string status, IntPtr owner)
        {
            ShowWaitForm(caption, status);
        }

        public static void ShowWaitForm(string skinName, IntPtr owner)
        {
            ShowWaitForm("", "");
        }

        public static void ShowWaitForm(string skinName, string caption, string status)
        {
            ShowWaitForm(caption, status);
        }

        public static void SetStatus(string status)
        {
            if (mForm != null)
            {
                mForm.mlblStatus.Text = status;
                Application.DoEvents();
            }
        }

        public static void CloseForm()
        {
            if (mForm != null)
            {
                mForm.Close();
                mForm.Dispose();
                mForm = null;
            }
        }
    }
}
