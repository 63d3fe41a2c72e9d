/*
 * Entry point of the updater: it sets German culture, reads named command-line values into static
 * AppSettings properties, and then runs frmUpdater. ExeStartArgs arrives encrypted and is
 * decrypted with SDEncryption's default password. Without arguments it stores only the paths and
 * exits without a form. Any setup exception is shown with its stack trace, first in a skinned
 * DevExpress box and in a plain WinForms box if that fails.
 */
using System;
using SDEncryption = ZallaFen.Encryption.SDEncryption;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using DevExpress.Skins;

using ZallaFen;
using ZallaFen.Encryption;

namespace ZenlaVikUpdater
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de");
            
            try
            {
                AppSettings cAppSettings = new AppSettings();

                string sExeStartPathes = "";
                // Joins all arguments with spaces; i < args.Length always holds inside the loop,
                // so {"a","b"} gives "a b " with a trailing space.
                for (int i = 0; i < args.Length; i++)
                {
                    sExeStartPathes += args[i];
                    if (i < args.Length) sExeStartPathes += " ";
                }
                string sAppPath = Routines.ValueFromArgs(args, "AppPath");
                // An empty AppPath value falls back to the executable's folder.
                if (sAppPath.Length == 0) sAppPath = Application.StartupPath;
                sAppPath = Routines.AddSlashToPath(sAppPath);

                AppSettings.AppPath = sAppPath;

                AppSettings.StartArgs = sExeStartPathes;

                // With no arguments nothing more is read and no window opens.
                if (string.IsNullOrEmpty(sExeStartPathes))
                {
                    return;
                }

                AppSettings.ClientPath = Routines.ValueFromArgs(args, "ClientPath");
                AppSettings.UpdatePath = Routines.ValueFromArgs(args, "ServerPath");
                AppSettings.Exe2Start = Routines.ValueFromArgs(args, "Exe2Start");

                SDEncryption cEncrypt = new SDEncryption();
                // Decrypt returns an empty string on a missing or undecryptable value, so this
                // never throws and ExeStartArgs may be empty.
                AppSettings.ExeStartArgs = cEncrypt.Decrypt(Routines.ValueFromArgs(args, "ExeStartArgs"));

                // Form skins must be enabled before the form is created.
                DevExpress.Skins.SkinManager.EnableFormSkins(); 
                Application.Run(new frmUpdater()); 
            }
            catch(Exception ex)
            {
                string sError = "Fehler beim initialisieren des Updates !" +
                        Environment.NewLine +
                        ex.Message +
                        Environment.NewLine +
                        ex.StackTrace;

                try
                {
                    using (DevExpress.LookAndFeel.UserLookAndFeel cLook = new DevExpress.LookAndFeel.UserLookAndFeel(null))
                    {
                        cLook.SetSkinStyle("Black");
                        DevExpress.XtraEditors.XtraMessageBox.Show(cLook, sError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception)
                {
                    // Reached when the skinned message box itself throws.
                    MessageBox.Show(sError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        
        }
    }
}
