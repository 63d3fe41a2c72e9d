using System;
using System.Data;
using System.IO;

using CalreZa;
using ZallaFen;

namespace ZenlaVik
{
    // The Tick handlers of the timers that frmMain_Load starts: mail status, reminder, currencies
    // and the FTP document import.
    public partial class frmMain
    {
        private void timerMailstatus_Tick(object sender, System.EventArgs e)
        {
            POP3 clsPOP3 = null;
            try
            {
                // Only the program's own mail client reads the POP3 mailbox (as frmCheckForEMails
                // does), and only when a server is set; otherwise the tick stays silent.
                if (mclsAppSettings.UseInternalEmailClient == false || string.IsNullOrEmpty(mclsAppSettings.IniValues.POP3_ServerName))
                    return;

                clsPOP3 = new POP3();
                mclsAppSettings.SetupPOP3Instance(ref clsPOP3);
                clsPOP3.Connect();
                int iMails = clsPOP3.MessageCount;

                // Nothing is shown for an empty mailbox.
                if (iMails > 0)
                {
                    string sMessage = mclsAppSettings.UserEmail + " hat " + iMails.ToString() + " neue Mail(s) ...";
                    SDNotify.SDNotifier.Show(sMessage, SDNotify.SDNotifier.Type.Information, "Posteingang");
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Standard);
            }
            finally
            {
                if (clsPOP3 != null)
                {
                    clsPOP3.Disconnect();
                    clsPOP3.Dispose();
                }
            }
        }

        private void timerReminder_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // A screen that asks with its reader still open on the shared connection (the
                // article import's similar-number question) keeps it busy: the reminder waits for a later tick.
                if (mclsAppSettings.Connection.GetType().GetProperty("Reader", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(mclsAppSettings.Connection) != null)
                    return;

                // The user's earliest appointment whose reminder time has come (an admin's own, "Wer" ADMIN, are
                // stored without employee); one per tick.
                object oId = mclsNextReminder.Scalar("SELECT ID FROM tblAppointments WHERE Remind<=@p0 AND IFNULL(IdEmployee,'')=@p1 ORDER BY Remind LIMIT 1",
                                                     DateTime.Now, mclsAppSettings.UserId);
                if (oId == null || oId == DBNull.Value)
                    return;

                if (mclsNextReminder.Read(oId, ExHandler.enuExHandling.Standard))
                {
                    string sMessage = DataHandler.CDate(mclsNextReminder.Begins).ToString("g") + "  " + DataHandler.CString(mclsNextReminder.Subject);
                    if (string.IsNullOrEmpty(DataHandler.CString(mclsNextReminder.Location)) == false)
                        sMessage = sMessage + Environment.NewLine + DataHandler.CString(mclsNextReminder.Location);

                    // The reminder is cleared before it is shown (stored as the appointment screen
                    // stores "no reminder"), so it comes up once and the next tick finds the next one.
                    mclsNextReminder.Edit();
                    mclsNextReminder.Remind = "";
                    mclsNextReminder.Update();

                    mclsAppSettings.DisplayMessage(sMessage, "Erinnerung");
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Standard);
            }
        }

        private void timerCurrencies_Tick(object sender, System.EventArgs e)
        {
            // The rates are loaded once at the start.
            timerCurrencies.Stop();
            try
            {
                EZBCurrencies objEZBCurrencies = new EZBCurrencies(mclsAppSettings.IniValues.CurrencyFeedUrl);
                DataTable dt = objEZBCurrencies.GetWaehrungsliste();
                objEZBCurrencies.Dispose();

                // The feed gives the units of a currency for one euro; the divisor turns the main
                // currency into the second one (amount / divisor), so it is 1 / rate of the second
                // currency. A second currency the feed does not list keeps its divisor.
                foreach (DataRow dr in dt.Rows)
                {
                    if (DataHandler.CString(dr["Kuerzel"]) == mclsAppSettings.IniValues.CurrencySymbol2)
                        mclsAppSettings.IniValues.CurrencyDivisor = (1 / DataHandler.CDouble(dr["Kurs"])).ToString();
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void timerFTP_Tick(object sender, System.EventArgs e)
        {
            // The timer pauses while the server is read and the import screen is open, so no
            // second screen opens on the same connection.
            timerFTP.Stop();
            try
            {
                // The connection is built from the JSON file the setup screen saves and kept for
                // the next ticks; frmMain_Closing disconnects it.
                if (mFTPDocsHelper == null || mFTPDocsHelper.IsConnected == false)
                {
                    if (File.Exists(mclsAppSettings.IniValues.ImportFTPXmlDocsConfigFile))
                    {
                        ZallaFen.FTP.FtpConnectionParams oParams = ZallaFen.FTP.FtpConnectionHelper.LoadFromJson(mclsAppSettings.IniValues.ImportFTPXmlDocsConfigFile);
                        if (oParams != null)
                            mFTPDocsHelper = new ZallaFen.FTPDocsHelper(oParams, ".xml");
                    }
                }

                // The import screen opens only when the server holds XML documents.
                if (mFTPDocsHelper != null && mFTPDocsHelper.IsConnected && mFTPDocsHelper.AllFiles().Count > 0)
                {
                    frmExchangeFTPFiles frm = new frmExchangeFTPFiles(mclsAppSettings, mFTPDocsHelper);
                    frm.ShowDialog();
                    frm.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Standard);
            }
            finally
            {
                timerFTP.Start();
            }
        }
    }
}
