/*
 * Holds the application-wide settings object that forms and dialogs draw on, plus static helpers
 * for the help file and the external scanner program. DMSAppSettings keeps the database
 * connection, image lists, resource dictionary, ini handlers and current user, and reads the ini
 * handler to decide error-message detail, fonts, restored window sizes and UNC attachment paths.
 * Forms are prepared by SetFormValues for scaling and by SetupForm, which walks the control tree
 * recursively. AppRoutines locates the help file and runs the scanner executable, handing it a
 * result file path and reading the scanned files back from that file. Several members read
 * IniFileHandler without a null check, so it should be assigned before they are used.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using ZallaFen;
using ZallaFen.DBConnection;
using SDScanner;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;

namespace FENTEVO
{
    public class DMSAppSettings
    {
        private IDbConnection mconDb;
        private ImageList mImageList16;
        private ImageList mImageList32;
        private string ModuleName = "Dokumentenmangement";
        private System.Drawing.Icon mAppIconSmall;
        private ResourceManager mDictionary;
        private ExHandler mclsExHandler;
        private bool mbGridExtendedModulInstalled;
        /// <summary>
        /// Starts as true, so until a caller sets UserIsAdmin to false, UserShortcut, UserFullName
        /// and UserId return the admin values rather than the stored fields.
        /// </summary>
        private bool mbUserIsAdmin = true;
        private string msUserShortcut = "";
        private string msUserFullName = "";
        private string msUserID = "";
        private ZallaFen.IniFileHandler mclsIniFileHandler;
        private ZallaFen.IniFileHandler mclsScreenFileHandler;

        /// <summary>
        /// GetHelpFileLocation and the scanner fallback append file names to this directly, so it
        /// needs a trailing separator for those paths to be valid.
        /// </summary>
        public static string AppPath;
        public static string RegistryPath;
        /// <summary>
        /// When false, SetFormValues turns automatic scaling off on every form, whatever the form's
        /// tag says.
        /// </summary>
        public static bool HighDPISettings;

        public DMSAppSettings()
        {
        }
        public ResourceManager Dictionary
        {
            get { return mDictionary; }
            set { mDictionary = value; }
        }
        public ExHandler ExHandler
        {
            get 
            {
                // Created on first access and cached. The message level is read from the
                // AdvancedErrorMessages ini setting only at that moment, so if IniFileHandler is
                // still null then, the handler keeps its default level for the rest of the run.
                if (mclsExHandler == null)
                {
                    mclsExHandler = new ExHandler("ZenlaVik DMS");
                    if (mclsIniFileHandler != null)
                    {
                        if (DataHandler.CBoolean(mclsIniFileHandler.GetValue("AdvancedErrorMessages", false)))
                        {
                            mclsExHandler.ErrorMessagesLevel = ExHandler.enuMessageLevel.Advanced;
                        }
                        else
                        {
                            mclsExHandler.ErrorMessagesLevel = ExHandler.enuMessageLevel.Standard;
                        }
                    }
                }
                return mclsExHandler; 
            }
        }
        public System.Drawing.Icon AppIconSmall
        {
            get { return mAppIconSmall; }
            set { mAppIconSmall = value; }
        }
        public IDbConnection Connection
        {
            get 
            {
                // Each read makes sure the connection is open, so callers can use it directly. A
                // null connection is returned as null.
                if (mconDb != null)
                {
                    SDDBConnection.EnsureOpen(mconDb);
                }
                return mconDb;
            }
            set { mconDb = value; }
        }
        public ZallaFen.IniFileHandler IniFileHandler
        {
            get { return mclsIniFileHandler; }
            set { mclsIniFileHandler = value; }
        }
        public ZallaFen.IniFileHandler ScreenFileHandler
        {
            get { return mclsScreenFileHandler; }
            set { mclsScreenFileHandler = value; }
        }
        public ImageList ImageList16
        {
            get { return mImageList16; }
            set { mImageList16 = value; }
        }
        public ImageList ImageList32
        {
            get { return mImageList32; }
            set { mImageList32 = value; }
        }
        public string UserShortcut
        {
            get 
            {
                // Admins get the shortcut from the Admin_Shortcut ini key. The stored value is
                // kept and is returned again once the admin flag is turned off.
                if (UserIsAdmin)
                {
                    return mclsIniFileHandler.GetValue("Admin_Shortcut", "").ToString();
                }
                else
                {
                    return msUserShortcut; 
                }
            }
            set { msUserShortcut = value; }
        }
        public string UserFullName
        {
            get 
            {
                if (UserIsAdmin)
                {
                    return "ADMIN";
                }
                else
                { 
                    return msUserFullName; 
                }
            }
            set { msUserFullName = value; }
        }
        public bool UserIsAdmin
        {
            get { return mbUserIsAdmin; }
            set { mbUserIsAdmin = value; }
        }
        public bool GridExtendedModulInstalled
        {
            get { return mbGridExtendedModulInstalled; }
            set { mbGridExtendedModulInstalled = value; }
        }
        public string UserId
        {
            get
            {
                if (UserIsAdmin)
                {
                    return "";
                }
                else
                {
                    return msUserID;
                }
            }
            set { msUserID = value; }
        }

        /// <summary>
        /// Serialises the icon to bytes so SetupForm can compare its size.
        /// </summary>
        private byte[] GetBytes(System.Drawing.Icon icon)
        {
            MemoryStream ms = new MemoryStream();
            icon.Save(ms);
            return ms.ToArray();
        }
        public void SetFormValues(XtraForm frmX)
        {
            // The form's Tag may carry a parameter string. A SetAutoScaleMode entry in it
            // overrides the default of true, so a single form can opt out of DPI scaling.
            string sTag = DataHandler.CString(frmX.Tag);

            bool bSetupAutoScaleMode = true;
            if (sTag != "")
            {
                ZallaFen.ParamString psTag = new ZallaFen.ParamString(sTag);
                if (psTag.Fieldnames.Contains("SetAutoScaleMode"))
                {
                    bSetupAutoScaleMode = DataHandler.CBoolean(psTag.GetValue("SetAutoScaleMode"));
                }
            }

            string sAppFont = mclsIniFileHandler.GetValue("AppFontName", "Tahoma").ToString();

            // Scaling is configured only when the form allows it and HighDPISettings is on. The 96
            // DPI base is set before the scaling mode, and the font is replaced using the ini font
            // name, which defaults to Tahoma.
            if (bSetupAutoScaleMode && DMSAppSettings.HighDPISettings)
            {
                frmX.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
                frmX.AutoScaleMode = (AutoScaleMode)GlobalSettings.WinFormsAutoScalingMode;
                frmX.Font = FontHelper.GetFontFromFont(frmX.Font, sAppFont);
            }
            else
            {
                frmX.AutoScaleMode = AutoScaleMode.None;
            }
        }
        public void SetupForm(XtraForm frmX)
        {
            try
            {
                if (AppIconSmall != null)
                {
                    // The form's icon is replaced by AppIconSmall only when its saved byte length
                    // is exactly 10134. Icons of any other size are left alone.
                    if (GetBytes(frmX.Icon).Length == 10134)
                    {
                        frmX.Icon = AppIconSmall;
                    }
                }
                
                // Uses the same Tag convention as SetFormValues. A RestoreFormMeasures entry can
                // switch off restoring the saved size and position. Otherwise every form is
                // restored, keyed by the current UserShortcut.
                string sTag = DataHandler.CString(frmX.Tag);
                bool bRestoreFormMeasures = true;
                if (sTag != "")
                {
                    ZallaFen.ParamString psTag = new ZallaFen.ParamString(sTag);
                    if (psTag.Fieldnames.Contains("RestoreFormMeasures"))
                    {
                        bRestoreFormMeasures = DataHandler.CBoolean(psTag.GetValue("RestoreFormMeasures"));
                    }
                }
                if (bRestoreFormMeasures)
                {
                    ZallaFen.ScreenHandler.RestoreFormMeasures(frmX, mclsIniFileHandler, mclsScreenFileHandler, UserShortcut);
                }

                // Only top-level controls are passed here. SetupControl recurses into containers.
                foreach (Control ctlX in frmX.Controls)
                {
                    SetupControl(ctlX);
                }
            }

            catch
            {
            }
        }
        /// <summary>
        /// Walks the control tree depth-first. Container controls are not configured themselves,
        /// only their descendants, while leaf controls are set up from the ini handler and image
        /// lists. Each call has its own catch, so a failing control does not stop its siblings.
        /// </summary>
        private void SetupControl(Control ctlX)
        {
            try
            {
                if (ZallaFen.ScreenHandler.IsContainerControl(ctlX))
                {
                    foreach (Control ctlX1 in ctlX.Controls)
                    {
                        SetupControl(ctlX1);
                    }
                }
                else
                {
                    ZallaFen.ScreenHandler.SetupControl(ctlX, mclsIniFileHandler, ImageList16, ImageList32);
                }
            }
            catch
            {
            }
        }
        public string Translate(string textGerman)
        {
            try
            {
                string sTrans = null;

                // These comparisons are case-sensitive, so only the exact spellings listed are
                // uppercased before lookup. For example "True" becomes "TRUE" and is looked up
                // under that key, while "tRUE" is looked up unchanged.
                if (String.Compare(textGerman, "Zip", false) == 0) textGerman = textGerman.ToUpper();
                if (textGerman == "Cellphone" || textGerman == "CellPhone") textGerman = textGerman.ToUpper();
                if (textGerman == "true" || textGerman == "True") textGerman = textGerman.ToUpper();
                if (textGerman == "false" || textGerman == "False") textGerman = textGerman.ToUpper();

                if (Dictionary != null)
                {
                    sTrans = Dictionary.GetString(textGerman);
                }
                // A missing dictionary, a missing key or an empty entry all return the input as it
                // now stands. For example an untranslated "Zip" comes back as "ZIP".
                if (string.IsNullOrEmpty(sTrans))
                {
                    return textGerman;
                }
                else
                {
                    return sTrans;
                }
            }
            catch
            {
                // Any lookup failure also returns the input text.
                return textGerman;
            }
        }
        public string CheckPath_FileAttachment(string sPath)
        {
            string sPath1 = sPath;
            // When Program_UseUNCPathForAttachments is on, the path is swapped for its UNC form
            // only if a file exists there. Otherwise the original path is returned as given.
            if (DataHandler.CBoolean(IniFileHandler.GetValue("Program_UseUNCPathForAttachments", false)))
            {
                string sUNC = ZallaFen.RoutinesWin32.GetUNCPath(sPath);
                if (File.Exists(sUNC))
                {
                    sPath1 = sUNC;
                }
            }
            return sPath1;
        }
        public void DisplayMessage(string message)
        {
            DMSFunctions.DisplayMessage(message, ModuleName);
        }
        public DialogResult DisplayDialog(string message)
        {
            return DMSFunctions.DisplayDialog(message, ModuleName);
        }
        public DialogResult DisplayDialog(string message, MessageBoxButtons buttons)
        {
            return DMSFunctions.DisplayDialog(message, ModuleName, buttons);
        }
    }
    internal static class AppRoutines
    {
        public static string GetHelpFileLocation()
        {
            // Defaults to the copy under AppPath. A copy in the executable's folder wins when its
            // path differs and the file exists. On an error the message is shown and the default
            // is returned.
            string fnHelp = DMSAppSettings.AppPath + "zenlavik.chm";
            try
            {
                string fnHelp1 = ZallaFen.Routines.AddSlashToPath(Application.StartupPath, true) + "zenlavik.chm";
                if (fnHelp != fnHelp1 && File.Exists(fnHelp1))
                {
                    fnHelp = fnHelp1;
                }
            }
            catch (Exception ex)
            {
                SDMessageBox.Show(ex.Message.ToString(), Application.ProductName);
            }
            return fnHelp;
        }
        public static void DisplayHelp(Form frmX, string url)
        {
            try
            {   
                string fnHelp = GetHelpFileLocation();
                // An empty url opens the help index. A url with a '#' fragment, such as
                // page.htm#section, is opened in two steps: first page.htm as a topic, then, after
                // a 300 ms pause, the full url.
                if (String.Compare(url, "", false) != 0)
                {
                    if (!url.Contains("#"))
                    {
                        Help.ShowHelp(frmX, fnHelp, url);
                    }
                    else
                    {
                        Help.ShowHelp(frmX, fnHelp, HelpNavigator.Topic, url.Split('#')[0]);
                        Thread.Sleep(300);
                        Help.ShowHelp(frmX, fnHelp, HelpNavigator.Topic, url);
                    }
                }
                else
                {
                    Help.ShowHelp(frmX, fnHelp, HelpNavigator.Index);
                }
            }
            catch (Exception ex)
            {
                SDMessageBox.Show(ex.Message.ToString(), Application.ProductName); 
            }
        }
        public static List<ScanFile> GetScanFiles(string skinName)
        {
            List<ScanFile> lstScanFiles = new List<ScanFile>();
            try
            {
                // The scanner executable is looked for in the startup folder first. If it is not
                // there, the path under AppPath is used without a further existence check.
                string fnScanApp = ZallaFen.Routines.AddSlashToPath(Application.StartupPath, true) + "SDScanApp.exe";
                if (!File.Exists(fnScanApp))
                {
                    fnScanApp = DMSAppSettings.AppPath + "SDScanApp.exe";
                }

                // A fresh GUID without dashes names the result file under AppPath\Docs, so each
                // call reads its own file.
                string sGuid = Guid.NewGuid().ToString().Replace("-", "");
                string fnResult = ZallaFen.Routines.AddSlashToPath(DMSAppSettings.AppPath, true) + 
                    "Docs\\" + sGuid + ".txt";

                // The scanner program receives the application path, skin name and result file
                // path as named key=value arguments.
                List<string> lstArgs = new List<string>();
                lstArgs.Add("AppPath=" + ZallaFen.StringUtilities.AddDoubleQuotes(DMSAppSettings.AppPath));
                lstArgs.Add("SkinName=" + ZallaFen.StringUtilities.AddDoubleQuotes(skinName));
                lstArgs.Add("FileName=" + ZallaFen.StringUtilities.AddDoubleQuotes(fnResult));

                string sArgs = ZallaFen.RoutinesWin32.PrepareStartArgs(lstArgs);

                ZallaFen.RoutinesWin32.ExecProgram(fnScanApp, sArgs, true);

                // If the scanner wrote no result file, the empty list is returned.
                if (File.Exists(fnResult))
                {
                    ParamString psFileName = new ParamString(File.ReadAllText(fnResult, Encoding.UTF8));
                    psFileName.ParamDelimiter = "*||*||*";
                    // Each scanned document contributes two fields, File{i} and InnerText{i}, so
                    // the field count is halved. For example, six fields give three entries, read
                    // with indices 0 to 2. Entries with an empty file path are skipped.
                    int iCount = psFileName.Fieldnames.Count / 2;
                    for (int i = 0; i < iCount; i++)
                    {
                        ScanFile sfX = new ScanFile(
                            psFileName.GetValue("File" + i.ToString()).ToString(),
                            psFileName.GetValue("InnerText" + i.ToString()).ToString());
                        if (!string.IsNullOrEmpty(sfX.FilePath))
                        {
                            lstScanFiles.Add(sfX);
                        }
                    }

                    // The result file is removed only after parsing. If reading throws first, the
                    // file stays on disk, the message is shown, and the entries already collected
                    // are returned.
                    File.Delete(fnResult);
                }
            }
            catch (Exception ex)
            {
                SDMessageBox.Show(ex.Message);
            }
            return lstScanFiles;
        }
    }
}
