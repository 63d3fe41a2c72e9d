/*
 * Builds and shows a small, non-modal, topmost tool window. It holds the text in a centred label,
 * is tinted by the notice type, and sits at the lower right of the primary screen's working area.
 * A WinForms timer or a click on the label closes it, and closing disposes the timer. The form is
 * returned, so the caller can also close it early.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SDNotify
{
    // A short notice at the lower right of the screen that closes itself after some seconds or on a click.
    public static class SDNotifier
    {
        public enum Type { Information, Warning, Error, Ok }

        public static Form Show(string sText, Type type, string sTitle, int iSeconds = 5)
        {
            Form frm = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                Size = new Size(300, 110),
                Text = sTitle ?? "",
                BackColor = type == Type.Error ? Color.MistyRose : type == Type.Warning ? Color.LightYellow : type == Type.Ok ? Color.Honeydew : Color.AliceBlue
            };
            Label lbl = new Label { Dock = DockStyle.Fill, Text = sText ?? "", TextAlign = ContentAlignment.MiddleCenter };
            frm.Controls.Add(lbl);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Leaves a 10-pixel margin from the right and bottom edges of the working area, which
            // already excludes the taskbar.
            frm.Location = new Point(area.Right - frm.Width - 10, area.Bottom - frm.Height - 10);
            // Values below 1 are raised to 1: iSeconds 0 or -3 gives a 1000 ms interval, and 5
            // gives 5000 ms.
            Timer timer = new Timer { Interval = Math.Max(1, iSeconds) * 1000 };
            timer.Tick += (s, e) => frm.Close();
            lbl.Click += (s, e) => frm.Close();
            frm.FormClosed += (s, e) => timer.Dispose();
            frm.Show();
            timer.Start();
            return frm;
        }
    }
}
