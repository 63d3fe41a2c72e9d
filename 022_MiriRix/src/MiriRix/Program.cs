/*
 * Starts the app: turns on visual styles, sets the GDI text-rendering default before any window
 * exists, then runs frmMain's message loop until the form closes.
 */
using System;
using System.Windows.Forms;

namespace MiriRix
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
