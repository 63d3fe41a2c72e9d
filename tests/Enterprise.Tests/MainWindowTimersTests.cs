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
    // The main window's timers (issue 12): each tick handler run on frmMain as its timer runs it.
    [Collection("Database")]
    public class MainWindowTimersTests
    {
        // A line server on 127.0.0.1: greets, answers each line, ends on QUIT; returns the lines.
        static Task<List<string>> Serve(TcpListener listener, string greeting, Func<string, string> answer)
        {
            return Task.Run(() =>
            {
                var lines = new List<string>();
                try
                {
                    using (TcpClient c = listener.AcceptTcpClient())
                    {
                        c.ReceiveTimeout = 15000;
                        NetworkStream s = c.GetStream();
                        var reader = new StreamReader(s, Encoding.ASCII);
                        Action<string> say = t => { byte[] b = Encoding.ASCII.GetBytes(t + "\r\n"); s.Write(b, 0, b.Length); };
                        say(greeting);
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            lines.Add(line);
                            if (line.StartsWith("PASV"))
                            {
                                var pasv = new TcpListener(IPAddress.Loopback, 0);
                                pasv.Start();
                                int p = ((IPEndPoint)pasv.LocalEndpoint).Port;
                                say("227 Entering Passive Mode (127,0,0,1," + p / 256 + "," + p % 256 + ")");
                                line = reader.ReadLine();
                                lines.Add(line);
                                say("150 opening data connection");
                                using (TcpClient d = pasv.AcceptTcpClient())
                                {
                                    byte[] b = Encoding.ASCII.GetBytes(answer(line));
                                    d.GetStream().Write(b, 0, b.Length);
                                }
                                pasv.Stop();
                                say("226 transfer complete");
                                continue;
                            }
                            say(answer(line));
                            if (line == "QUIT") break;
                        }
                    }
                }
                catch (Exception e) when (e is IOException || e is SocketException)
                {
                }
                return lines;
            });
        }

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
                var pop3 = new TcpListener(IPAddress.Loopback, 0);
                pop3.Start();
                Task<List<string>> server = Serve(pop3, "+OK POP3", line => line == "STAT" ? "+OK 2 300" : "+OK");
                settings.IniValues.POP3_ServerName = "127.0.0.1";
                settings.IniValues.POP3_ServerPort = (uint)((IPEndPoint)pop3.LocalEndpoint).Port;
                string notice = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Tick(main, "timerMailstatus");
                    Form form = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Posteingang");
                    notice = form.Controls[0].Text;
                    form.Close();
                });
                pop3.Stop();
                Assert.Contains("STAT", server.Result);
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
                cmd.Parameters.AddWithValue("@b", DateTime.Now.AddMinutes(4));
                cmd.Parameters.AddWithValue("@r", DateTime.Now.AddMinutes(-1));
                cmd.ExecuteNonQuery();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Tick(main, "timerReminder");
                    Tick(main, "timerReminder");
                });
                Assert.Contains("Baustelle Huber" + Environment.NewLine + "Graz", Assert.Single(texts));
                Assert.Equal(DBNull.Value, new MySqlCommand("SELECT Remind FROM tblAppointments WHERE ID = 'A1'", con).ExecuteScalar());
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
                int port = new Random().Next(20000, 60000);
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Task server = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes("<Envelope><Cube><Cube time=\"2024-05-02\"><Cube currency=\"USD\" rate=\"1.0708\"/><Cube currency=\"CHF\" rate=\"0.9773\"/></Cube></Cube></Envelope>");
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                });
                settings.IniValues.CurrencyFeedUrl = "http://127.0.0.1:" + port + "/eurofxref-daily.xml";
                settings.IniValues.CurrencySymbol2 = "CHF";
                List<string> texts = Dialogs.Answer(DialogResult.OK, () => Tick(new ZenlaVik.frmMain(settings), "timerCurrencies"));
                Assert.True(server.Wait(10000));
                Assert.Empty(texts);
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
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                var ftp = new TcpListener(IPAddress.Loopback, 0);
                ftp.Start();
                Func<string, string> reply = line => line.StartsWith("LIST") ? "-rw-r--r-- 1 ftp ftp 10 Jan 01 12:00 bestellung_7.xml\r\n"
                    : line.StartsWith("NLST") ? "bestellung_7.xml\r\n"
                    : line.StartsWith("USER") ? "331 password please" : line.StartsWith("PASS") ? "230 logged in" : line == "PWD" ? "257 \"/\"" : line == "QUIT" ? "221 bye" : "200 ok";
                Task.Run(() => { while (Serve(ftp, "220 ready", reply).Result.Count > 0) { } }); // one session after the other until stopped
                string config = Path.Combine(ZenlaVik.AppSettings.AppPath, "ftp.json");
                ZallaFen.FTP.FtpConnectionHelper.SaveToJson(config, new ZallaFen.FTP.FtpConnectionParams { HostName = "127.0.0.1", Port = ((IPEndPoint)ftp.LocalEndpoint).Port, Username = "u", Password = "p", HostDefaultPath = "/", Protocol = ZallaFen.FTP.ConnectionProtocol.Ftp });
                settings.IniValues.ImportFTPXmlDocsConfigFile = config;
                DataTable files = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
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
                ftp.Stop();
                Assert.Equal("bestellung_7.xml", files.Rows.Cast<DataRow>().Single()["FileName"]);
                settings.CloseConnection();
            }
        }
    }
}
