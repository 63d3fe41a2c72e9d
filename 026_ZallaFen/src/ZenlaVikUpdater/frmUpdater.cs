/*
 * Copies an update from a server folder into the client folder, then starts the configured
 * program. Once the window is shown, GetFiles lists the files as ParamString texts. Each pass of
 * the loop reads Path, SubDir and Name from one entry, builds the client target and calls
 * CopyFile, gathering failures by source path. A clean run ends with a success message; any failed
 * copy writes a log into the client folder through ProtocolHandler and opens it. The form then
 * starts Exe2Start and closes itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace ZenlaVikUpdater
{
    public partial class frmUpdater : XtraForm
    {
        public frmUpdater()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs before the form is first displayed, so it only sets the skin, the status text and
        /// an empty progress bar.
        /// </summary>
        private void frmUpdater_Load(object sender, EventArgs e)
        {
            /* Skin festlegen */
            this.LookAndFeel.ActiveLookAndFeel.SetSkinStyle("Black");

            memoEdit1.Text = "Überprüfe Version ...";
            memoEdit1.SelectionStart = 0;
            memoEdit1.SelectionLength = 0;

            progressBarControl1.Properties.Maximum = 100;
            progressBarControl1.Properties.Minimum = 0;
            progressBarControl1.EditValue = 0;
        }

        /// <summary>
        /// Shown fires after the window is visible, so the copying runs with the form already on
        /// screen; all of it runs on the UI thread.
        /// </summary>
        private void frmUpdater_Shown(object sender, EventArgs e)
        {
            try
            {
                List<string> lstFiles = GetFiles();

                List<string> lstErrorFiles = new List<string>();

                // With Count files the bar spans 0 to Count, and after copying the file at index i
                // it shows i. With no files the loop is skipped and the run counts as a success.
                progressBarControl1.Properties.Maximum = lstFiles.Count;
                for (int i = 0; i < lstFiles.Count; i++)
                {
                    ZallaFen.ParamString _prms = new ZallaFen.ParamString(lstFiles[i]);
                    string sName = _prms.GetValue("Name").ToString();
                    string sServerPath = _prms.GetValue("Path").ToString();
                    string sClientDirPath = "";
                    string sClientPath = "";
                    // An empty SubDir puts the file directly into ClientPath; otherwise the file
                    // goes into the subfolder named by SubDir under ClientPath.
                    if (string.IsNullOrEmpty(ZallaFen.DataHandler.CString(_prms.GetValue("SubDir"))))
                    {
                        sClientDirPath = ZallaFen.Routines.AddSlashToPath(AppSettings.ClientPath);
                        sClientPath = sClientDirPath + sName;
                    }
                    else
                    {
                        sClientDirPath = ZallaFen.Routines.AddSlashToPath(ZallaFen.Routines.AddSlashToPath(AppSettings.ClientPath) + ZallaFen.DataHandler.CString(_prms.GetValue("SubDir")));
                        sClientPath = sClientDirPath + sName;
                    }


                    memoEdit1.Text = "Kopiere Datei " + sName;
                    memoEdit1.SelectionStart = 0;
                    memoEdit1.SelectionLength = 0;
                    // A failed copy does not stop the loop; its source path is recorded and the
                    // remaining files are still tried.
                    if (!CopyFile(sServerPath, sClientDirPath, sClientPath))
                    {
                        lstErrorFiles.Add(sServerPath);
                    }
                    progressBarControl1.EditValue = i;
                    // DoEvents lets the form repaint the text and the bar between copies, since
                    // the loop blocks the UI thread.
                    Application.DoEvents();
                }

                if (lstErrorFiles.Count == 0)
                {
                    AppSettings.DisplayMessage("Das Update wurde beendet."+Environment.NewLine+"ZenlaVik wird nun neu gestartet", "Update erfolgreich");
                }
                else
                {
                    // The log lives in the client folder and is appended to on every run that has
                    // failures.
                    string sPath = ZallaFen.Routines.AddSlashToPath(AppSettings.ClientPath) + "ClientUpdateProtocoll.txt";

                    WriteErrorProtocol(sPath, lstErrorFiles);
                    string sMsg = "Bitte starten Sie ZenlaVik erneut !" + Environment.NewLine + "Protokoll wird angezeigt.";
                    AppSettings.DisplayMessage(sMsg, "Fehler bei Update");
                    // Opens the log with its associated program; if that fails, the catch below
                    // closes the form and Exe2Start is not run.
                    System.Diagnostics.Process.Start(sPath);
                }

                // Runs after success and after a logged failure, but not when an exception reaches
                // the catch below.
                if (!string.IsNullOrEmpty(AppSettings.Exe2Start))
                {
                    ZallaFen.RoutinesWin32.ExecProgram(AppSettings.Exe2Start, AppSettings.ExeStartArgs, false);
                }
                this.Close();
            }
            catch (Exception ex)
            {
                // An exception from GetFiles also lands here, before any file has been copied.
                string sMsg = ex.Message + Environment.NewLine + "Bitte starten Sie ZenlaVik erneut !";
                AppSettings.DisplayMessage(sMsg, "Fehler bei Update");
                this.Close();
            }
        }

        private void WriteErrorProtocol(string sPath, List<string> lstErrorFiles)
        {
            try
            {
                // ExThrow sends a failure to open the log into the catch below. The WriteLine
                // calls use the ignoring overload, so a line that fails is skipped silently.
                ZallaFen.ProtocolHandler _prtErr = new ZallaFen.ProtocolHandler("ZenlaVik Client Update Protocoll Fehler", sPath, true, ZallaFen.ProtocolHandler.enuExHandling.ExThrow);
                _prtErr.WriteLine("Folgende Dateien konnten nicht kopiert werden:");
                for (int i = 0; i < lstErrorFiles.Count; i++)
                {
                    _prtErr.WriteLine(lstErrorFiles[i]);
                }
                // Dispose flushes the lines to the file; it has to run before Shown opens the log.
                _prtErr.Dispose();
            }
            catch (Exception ex)
            {
                string sMsg = ex.Message + Environment.NewLine + "Bitte starten Sie ZenlaVik erneut !";
                AppSettings.DisplayMessage(sMsg, "Fehler beim Schreiben des Protokolls");
            }
        }

        private bool CopyFile(string sServerPath, string sClientDirPath, string sClientPath)
        {
            bool bRet = false;
            try
            {
                // The target folder is created first, so new subfolders such as de appear on the
                // client. Any exception in this block, for example from a target file in use,
                // makes the method return false.
                DirectoryInfo _dirInfo = new DirectoryInfo(sClientDirPath);
                if (!_dirInfo.Exists)
                    _dirInfo.Create();

                if (File.Exists(sClientPath))
                    File.Copy(sServerPath, sClientPath, true);
                else
                    File.Copy(sServerPath, sClientPath);

                bRet = true;
            }
            catch (Exception ex)
            { }
            return bRet;
        }

        private List<string> GetFiles()
        {
            List<string> lstFiles = new List<string>();
            DirectoryInfo _dirInfo = new DirectoryInfo(AppSettings.UpdatePath);

            // Every entry has the same Path, SubDir, Directory and Name shape. Windows paths
            // cannot contain "|", and an "=" inside a path is harmless because a value runs to the
            // next "|", so ParamString can read each part back.
            foreach (System.IO.FileInfo f in _dirInfo.GetFiles("*.dll", SearchOption.TopDirectoryOnly))
            {
                // StartsWith here is case-sensitive, so only names beginning with exactly
                // DevExpress are left out.
                if (!f.Name.StartsWith("DevExpress"))
                    lstFiles.Add("Path=" + f.FullName + "|SubDir=|Directory=" + f.DirectoryName + "|Name=" + f.Name);
            }
            foreach (System.IO.FileInfo f in _dirInfo.GetFiles("*.exe", SearchOption.TopDirectoryOnly))
            {
                if (!f.Name.StartsWith("Backup_") && !f.Name.StartsWith("unins"))
                    lstFiles.Add("Path=" + f.FullName + "|SubDir=|Directory=" + f.DirectoryName + "|Name=" + f.Name);
            }
            // "ZenlaVik.*" and "*.lst" can match files already listed, so only entries not yet
            // present are added.
            foreach (System.IO.FileInfo f in _dirInfo.GetFiles("ZenlaVik.*", SearchOption.TopDirectoryOnly))
            {
                string sEntry = "Path=" + f.FullName + "|SubDir=|Directory=" + f.DirectoryName + "|Name=" + f.Name;
                if (!lstFiles.Contains(sEntry))
                    lstFiles.Add(sEntry);
            }
            foreach (System.IO.FileInfo f in _dirInfo.GetFiles("*.lst", SearchOption.TopDirectoryOnly))
            {
                string sEntry = "Path=" + f.FullName + "|SubDir=|Directory=" + f.DirectoryName + "|Name=" + f.Name;
                if (!lstFiles.Contains(sEntry))
                    lstFiles.Add(sEntry);
            }


            // Unlike en, x86, x64 and tessdata, the de folder is not checked for existence; if it
            // is missing, GetFiles throws and Shown reports the error before anything is copied.
            _dirInfo = new DirectoryInfo(ZallaFen.Routines.AddSlashToPath(AppSettings.UpdatePath) + "de");
            foreach (System.IO.FileInfo f in _dirInfo.GetFiles("*.dll", SearchOption.TopDirectoryOnly))
            {
                lstFiles.Add("Path=" + f.FullName + "|SubDir=de|Directory=" + f.DirectoryName + "|Name=" + f.Name);
            }
            if (System.IO.Directory.Exists(ZallaFen.Routines.AddSlashToPath(AppSettings.UpdatePath) + "en"))
            {
                _dirInfo = new DirectoryInfo(ZallaFen.Routines.AddSlashToPath(AppSettings.UpdatePath) + "en");
                foreach (System.IO.FileInfo f in _dirInfo.GetFiles("*.dll", SearchOption.TopDirectoryOnly))
                {
                    lstFiles.Add("Path=" + f.FullName + "|SubDir=en|Directory=" + f.DirectoryName + "|Name=" + f.Name);
                }
            }
            if (System.IO.Directory.Exists(ZallaFen.Routines.AddSlashToPath(AppSettings.UpdatePath) + "x86"))
            {
                _dirInfo = new DirectoryInfo(ZallaFen.Routines.AddSlashToPath(AppSettings.UpdatePath) + "x86");
                foreach (System.IO.FileInfo f in _dirInfo.GetFiles("*.dll", SearchOption.TopDirectoryOnly))
                {
                    lstFiles.Add("Path=" + f.FullName + "|SubDir=x86|Directory=" + f.DirectoryName + "|Name=" + f.Name);
                }
            }

            if (System.IO.Directory.Exists(ZallaFen.Routines.AddSlashToPath(AppSettings.UpdatePath) + "x64"))
            {
                _dirInfo = new DirectoryInfo(ZallaFen.Routines.AddSlashToPath(AppSettings.UpdatePath) + "x64");
                foreach (System.IO.FileInfo f in _dirInfo.GetFiles("*.dll", SearchOption.TopDirectoryOnly))
                {
                    lstFiles.Add("Path=" + f.FullName + "|SubDir=x64|Directory=" + f.DirectoryName + "|Name=" + f.Name);
                }
            }

            if (System.IO.Directory.Exists(ZallaFen.Routines.AddSlashToPath(AppSettings.UpdatePath) + "tessdata"))
            {
                _dirInfo = new DirectoryInfo(ZallaFen.Routines.AddSlashToPath(AppSettings.UpdatePath) + "tessdata");
                // tessdata is copied in full, every file whatever its extension.
                foreach (System.IO.FileInfo f in _dirInfo.GetFiles("*.*", SearchOption.TopDirectoryOnly))
                {
                    lstFiles.Add("Path=" + f.FullName + "|SubDir=tessdata|Directory=" + f.DirectoryName + "|Name=" + f.Name);
                }
            }

            return lstFiles;
        }
    }
}
