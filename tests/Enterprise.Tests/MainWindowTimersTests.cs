using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // The main window's timers: each tick handler run on frmMain as its timer runs it.
    [Collection("Database")]
    public class MainWindowTimersTests
    {
        /// <summary>
        /// Calls the private handler named after the timer with the "_Tick" suffix, the way the
        /// designer wires a Timer's Tick event.
        /// </summary>
        static void Tick(ZenlaVik.frmMain main, string timer)
        {
            Dialogs.Call(main, timer + "_Tick", main, EventArgs.Empty);
        }

        // The mail timer asks the POP3 box and reports the waiting mails in a notice.
        [Fact]
        public void MailTimer_ReportsTheMailsWaitingOnThePop3Server()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // Port 0 lets the system pick a free port. The real port is read back from
                // LocalEndpoint after Start.
                var pop3 = new TcpListener(IPAddress.Loopback, 0);
                pop3.Start();
                // The server greets with "+OK POP3" and answers STAT with "+OK 2 300", meaning 2
                // messages totalling 300 octets in POP3's STAT format. Every other command gets
                // "+OK".
                Task<List<string>> server = LocalServers.Serve(pop3, "+OK POP3", line => line == "STAT" ? "+OK 2 300" : "+OK");
                settings.IniValues.POP3_ServerName = "127.0.0.1";
                settings.IniValues.POP3_ServerPort = (uint)((IPEndPoint)pop3.LocalEndpoint).Port;
                string notice = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Tick(main, "timerMailstatus");
                    // The tick must have opened exactly one form titled "Posteingang". Its first
                    // control carries the notice text.
                    Form form = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Posteingang");
                    notice = form.Controls[0].Text;
                    form.Close();
                });
                pop3.Stop();
                // Result waits for the server task to finish and yields the lines it received.
                // STAT must be among them.
                Assert.Contains("STAT", server.Result);
                // The count 2 in the notice comes from the STAT reply.
                Assert.EndsWith(" hat 2 neue Mail(s) ...", notice);
                settings.CloseConnection();
            }
        }

        // The reminder timer shows the user's due appointment once and clears its reminder.
        [Fact]
        public void ReminderTimer_ShowsTheDueAppointmentOnce()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                var cmd = new MySqlCommand("INSERT INTO tblAppointments (ID, IdEmployee, Subject, Location, Begins, Ends, Remind) VALUES ('A1', @e, 'Baustelle Huber', 'Graz', @b, @b, @r)", con);
                cmd.Parameters.AddWithValue("@e", settings.UserId);
                // The appointment begins in four minutes and its reminder time has already passed,
                // so the first tick finds it due.
                cmd.Parameters.AddWithValue("@b", DateTime.Now.AddMinutes(4));
                cmd.Parameters.AddWithValue("@r", DateTime.Now.AddMinutes(-1));
                cmd.ExecuteNonQuery();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Tick(main, "timerReminder");
                    // A second tick must not show it again, because the first one cleared Remind.
                    Tick(main, "timerReminder");
                });
                // Single() over both ticks proves exactly one text was shown. That text holds the
                // subject and the location on separate lines.
                Assert.Contains("Baustelle Huber" + Environment.NewLine + "Graz", Assert.Single(texts));
                // ExecuteScalar returns DBNull.Value for a NULL column, which shows the reminder
                // time was cleared.
                Assert.Equal(DBNull.Value, new MySqlCommand("SELECT Remind FROM tblAppointments WHERE ID = 'A1'", con).ExecuteScalar());
                settings.CloseConnection();
            }
        }

        // A tick while a screen asks with its reader open on the shared connection (the article
        // import's similar-number question) shows nothing; the next tick shows the reminder.
        [Fact]
        public void ReminderTimer_WaitsWhileTheSharedConnectionHasAnOpenReader()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                var cmd = new MySqlCommand("INSERT INTO tblAppointments (ID, IdEmployee, Subject, Begins, Ends, Remind) VALUES ('A1', @e, 'Baustelle Huber', @b, @b, @r)", con);
                cmd.Parameters.AddWithValue("@e", settings.UserId);
                cmd.Parameters.AddWithValue("@b", DateTime.Now.AddMinutes(4));
                cmd.Parameters.AddWithValue("@r", DateTime.Now.AddMinutes(-1));
                cmd.ExecuteNonQuery();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    // The command runs on the program's shared connection. While its reader is
                    // open, that connection cannot run another command.
                    IDbCommand similar = settings.Connection.CreateCommand();
                    similar.CommandText = "SELECT ID FROM tblAppointments";
                    using (similar.ExecuteReader())
                        Tick(main, "timerReminder");
                    // The reader has been disposed by now, so this tick reaches the database and
                    // shows the reminder.
                    Tick(main, "timerReminder");
                });
                Assert.Contains("Baustelle Huber", Assert.Single(texts));
                settings.CloseConnection();
            }
        }

        // The currency timer reads the reference rates from the feed once and sets the divisor of
        // the second currency from its rate.
        [Fact]
        public void CurrencyTimer_SetsTheSecondCurrencysDivisorFromTheFeed()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            using (var listener = new HttpListener())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // HttpListener needs a fixed port in its prefix, so one is drawn at random from
                // 20000 to 59999.
                int port = new Random().Next(20000, 60000);
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                // AnswerOnce serves this rate document to a single request. The rate of CHF in it
                // is 0.9773.
                Task server = LocalServers.AnswerOnce(listener, "<Envelope><Cube><Cube time=\"2024-05-02\"><Cube currency=\"USD\" rate=\"1.0708\"/><Cube currency=\"CHF\" rate=\"0.9773\"/></Cube></Cube></Envelope>");
                settings.IniValues.CurrencyFeedUrl = "http://127.0.0.1:" + port + "/eurofxref-daily.xml";
                settings.IniValues.CurrencySymbol2 = "CHF";
                List<string> texts = Dialogs.Answer(DialogResult.OK, () => Tick(new ZenlaVik.frmMain(settings), "timerCurrencies"));
                // Up to ten seconds are allowed for the tick to have fetched the feed.
                Assert.True(server.Wait(10000));
                Assert.Empty(texts);
                // The divisor must be 1 / 0.9773 ≈ 1.02323 to six decimal places, read back
                // through CDouble from the stored setting.
                Assert.Equal(1 / 0.9773, ZallaFen.DataHandler.CDouble(settings.IniValues.CurrencyDivisor), 6);
                settings.CloseConnection();
            }
        }

        // The FTP timer connects with the saved FTP settings and opens the import screen listing
        // the XML documents the server holds.
        [Fact]
        public void FtpTimer_OpensTheImportScreenWithTheServersDocuments()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            using (var ftp = new FtpServer())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The server holds one XML file of ten bytes, which the import screen must list by
                // name.
                ftp.Files["bestellung_7.xml"] = new byte[10];
                string config = Path.Combine(ZenlaVik.AppSettings.AppPath, "ftp.json");
                // The connection parameters are saved as JSON, and the setting
                // ImportFTPXmlDocsConfigFile points the FTP timer at that file.
                ZallaFen.FTP.FtpConnectionHelper.SaveToJson(config, new ZallaFen.FTP.FtpConnectionParams { HostName = "127.0.0.1", Port = ftp.Port, Username = "u", Password = "p", HostDefaultPath = "/", Protocol = ZallaFen.FTP.ConnectionProtocol.Ftp });
                settings.IniValues.ImportFTPXmlDocsConfigFile = config;
                DataTable files = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    // The idle handler is set up before the tick. It then catches the import
                    // screen once it is visible, reads its file table and closes it.
                    EventHandler idle = null;
                    idle = (s, e) =>
                    {
                        Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ZenlaVik.frmExchangeFTPFiles && f.Visible);
                        if (form == null) return;
                        Application.Idle -= idle;
                        files = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(form, "grdFTPFiles").DataSource;
                        form.Close();
                    };
                    Application.Idle += idle;
                    var main = new ZenlaVik.frmMain(settings);
                    Tick(main, "timerFTP");
                });
                // Single() requires exactly one file row, named as on the server.
                Assert.Equal("bestellung_7.xml", files.Rows.Cast<DataRow>().Single()["FileName"]);
                settings.CloseConnection();
            }
        }
    }
}
