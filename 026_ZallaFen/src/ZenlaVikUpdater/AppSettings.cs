/*
 * Holds static settings shared across the updater process, plus two DevExpress message-box
 * helpers. The update form reads UpdatePath, ClientPath, Exe2Start and ExeStartArgs from here, so
 * they must be set before that form is shown.
 */
using System.Management;

using Microsoft.Win32;
using DevExpress.XtraEditors;
using System.Windows.Forms;


namespace ZenlaVikUpdater
{
    public class AppSettings
    {
        public static string AppName = "ZenlaVik Client Updater";

        public static string AppPath;
        public static string UpdatePath = "";
        public static string ClientPath = "";
        public static string Exe2Start = "";
        public static string ExeStartArgs = "";
        public static string StartArgs;
        #region DisplayMessage and DisplayDialog
        public static void DisplayMessage(string msg,string caption)
        {
            XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Returns Yes or No, with Yes preselected.
        /// </summary>
        public static DialogResult DisplayDialog(string sText, string caption)
        {
            return XtraMessageBox.Show(sText, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }


        #endregion

    }
}
