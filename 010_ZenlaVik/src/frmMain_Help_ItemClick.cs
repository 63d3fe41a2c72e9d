/*
 * Help menu handlers of the main form. They launch the updater, open context help, reorganize the
 * attachment index and start remote support. The help entry chooses a page name from whichever
 * tracked child window is visible. Index maintenance branches on the configured database type and
 * runs SQL on the connection held by the application settings, and any failure goes to the shared
 * exception handler.
 */
using System;

using DevExpress.XtraBars;

using SDXMLInvoice;

using ZallaFen;

namespace ZenlaVik
{
    public partial class frmMain : DevExpress.XtraEditors.XtraForm
    {
        private void mnuHelp_Update_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The updater is started from the program folder with arguments taken from the
                // settings object. A failure to launch it is shown to the user rather than thrown.
                ZallaFen.RoutinesWin32.ExecProgram(AppSettings.AppPath + "ZenlaVikUpdater.exe", mclsAppSettings.UpdateArgs, false);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuHelp_Help_Click(object sender, ItemClickEventArgs e)
        {
            string helpFile = "";

            // If the privacy request form exists but is hidden, the Today form is never checked
            // and the help page name stays empty.
            if (mfrmPrivacyRequest != null)
            {
                if (mfrmPrivacyRequest.Visible)
                {
                    helpFile = "Verkauf_Auskunftsanfrage.htm";
                }
            }
            else if (mfrmToday != null && mfrmToday.Visible)
            {
                helpFile = "HeuteFenster.htm";
            }

            AppRoutines.DisplayHelp(this, helpFile);
        }

        private void mnuHelp_Restore_Index_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MSSQL)
                {
                    // The query looks up which of two procedure names exists in the dbo schema.
                    // TOP (1) returns at most one name even when both exist.
                    string skriptSQLne = "SELECT TOP (1) ROUTINE_NAME FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_SCHEMA = 'dbo' AND (ROUTINE_NAME = 'prc_SQLFullTextCatalog_Attachments_Plan' OR ROUTINE_NAME = 'prc_SQLFullTextCatalog_Attachments')";
                    var cmdSQLne = mclsAppSettings.Connection.CreateCommand();
                    cmdSQLne.CommandText = skriptSQLne;
                    string prozedur = DataHandler.CString(cmdSQLne.ExecuteScalar());
                    // When CString gives null or empty, no procedure runs, but the message below
                    // is still shown in both cases.
                    if (!string.IsNullOrEmpty(prozedur))
                    {
                        string skript = "exec " + prozedur;
                        var cmd = mclsAppSettings.Connection.CreateCommand();
                        cmd.CommandText = skript;
                        cmd.ExecuteNonQuery();
                    }
                    mclsAppSettings.DisplayMessage("Index reorganisiert.");
                }
                else if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL)
                {
                    // On MySQL the attachment table is optimized directly. Any other database type
                    // matches neither branch, so nothing runs and no message appears.
                    string skript = "OPTIMIZE TABLE tblFileAttachments";
                    var cmd = mclsAppSettings.Connection.CreateCommand();
                    cmd.CommandText = skript;
                    cmd.ExecuteNonQuery();
                    mclsAppSettings.DisplayMessage("Index reorganisiert.");
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuHelp_TeamViewer_ItemClick(object sender, ItemClickEventArgs e)
        {
            StartTeamViewer(false);
        }
    }
}
