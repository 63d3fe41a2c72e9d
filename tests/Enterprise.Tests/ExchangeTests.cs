/*
 * Runs the library's mail, FTP, Datanorm, scanner and IDS Connect code end to end against small
 * servers on the loopback address. Each mail test opens a TcpListener on port 0 and hands it to
 * LocalServers.Serve with a greeting and a reply function. After the client is done, the test
 * waits up to 30 seconds on the returned task, whose result is the list of lines the client sent,
 * and checks that dialogue. FTP tests check an FtpServer object's Files and Commands directly.
 * Dialogs.Answer runs code that may show message boxes, answers them with OK and returns their
 * texts.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using CalreZa;
using PdfSharp.Pdf.IO;
using Xunit;
using ZallaFen;
using ZallaFen.Datanorm;
using ZallaFen.FTP;
using ZallaFen.IDSConnect;

namespace Enterprise.Tests
{
    // The exchange jobs of the library parts: mail (CalreZa), FTP, Datanorm and the scanner's PDF,
    // each against small servers of the test on 127.0.0.1 that stop by themselves.
    public class ExchangeTests
    {
        /// <summary>
        /// Each call makes its own directory named by a new GUID and returns a path inside it
        /// without creating the file, so equal names from two calls never collide and a test can
        /// assume nothing else lies next to its file.
        /// </summary>
        static string Temp(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        // Sends a mail with an attachment (none for null) the way the program's mail helper does,
        // set up further by setup, to a small SMTP server of the test whose greeting takes two
        // lines; returns the message as it arrived (the lines between DATA and ".").
        static List<string> SendMail(string attachment, out List<string> dialogue, Action<SMTP> setup = null)
        {
            // Port 0 lets the system pick a free port; LocalServers.Port reads it back so the
            // client can be pointed at it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // auth counts the replies still owed to AUTH LOGIN: it is set to 2 by the command, the
            // username line lowers it to 1 and gets the second 334 prompt, and the password line
            // lowers it to 0 and gets 235. data is true from DATA until the lone "." that ends the
            // message.
            int auth = 0;
            bool data = false;
            Task<List<string>> server = LocalServers.Serve(listener, "220-localhost ESMTP\r\n220 ready", line =>
            {
                if (data)
                {
                    // Message lines get null; only the terminating "." is answered, with 250, and
                    // it switches back to command mode.
                    if (line != ".") return null;
                    data = false;
                    return "250 queued";
                }
                if (auth > 0) return --auth > 0 ? "334 UGFzc3dvcmQ6" : "235 authenticated";
                if (line == "AUTH LOGIN")
                {
                    auth = 2;
                    return "334 VXNlcm5hbWU6";
                }
                data = line == "DATA";
                // An RCPT TO whose address begins with a space after "<" is refused with 501, so a
                // recipient list split without trimming would make the send fail; any other
                // unmatched command gets 250.
                return data ? "354 go ahead" : line == "QUIT" ? "221 bye" : line.StartsWith("RCPT TO: < ") ? "501 bad address" : "250 ok";
            });
            try
            {
                // Login type EHLO with a name and password makes the client go through the AUTH
                // LOGIN exchange that the reply function above answers.
                var smtp = new SMTP { MailServer = "127.0.0.1", Mailport = LocalServers.Port(listener), VerifyingCode = "x", LoginType = SMTP.enuSMTPLogin.SMTPLoginEHLO, Loginname = "hans", Password = "geheim", From = "hans@example.test", SendTo = "eva@example.test", TimeoutSec = 20 };
                smtp.SubjectCharset = CalreZa.CalreZa.enuCharsets.UTF_8;
                smtp.Subject = "Rechnung Größe 1";
                smtp.ContentType = CalreZa.CalreZa.enuContentTypes.MultipartMixed;
                smtp.ContentTransferEncoding = CalreZa.CalreZa.enuEncodings._8bit;
                smtp.MessageText = "Anbei die Rechnung.";
                if (attachment != null) smtp.Attachments.Add(new MailAttachment(attachment));
                // setup runs after all the defaults above, so a test can override recipients,
                // charset, encoding or buffer size.
                setup?.Invoke(smtp);
                smtp.Connect();
                smtp.Send();
                smtp.Disconnect();
                // The wait sits inside try so that finally stops the listener even on a timeout;
                // server.Result is read only after the wait has succeeded.
                Assert.True(server.Wait(30000), "SMTP dialogue did not end");
            }
            finally
            {
                listener.Stop();
            }
            dialogue = server.Result;
            // The message starts after the DATA line; if DATA never came, IndexOf gives -1 and
            // start 0, so the dialogue up to the first "." is returned instead.
            int start = dialogue.IndexOf("DATA") + 1;
            return dialogue.Skip(start).TakeWhile(l => l != ".").ToList();
        }

        static string Attachment()
        {
            string file = Temp("rechnung.txt");
            File.WriteAllText(file, "Rechnung 4711: 12,50 EUR");
            return file;
        }

        [Fact]
        public void Mail_IsSentWithAttachmentOverSmtp()
        {
            List<string> message = SendMail(Attachment(), out List<string> dialogue);
            Assert.Contains("AUTH LOGIN", dialogue);
            // The username must appear base64-encoded as a line of its own in the AUTH LOGIN
            // exchange.
            Assert.Contains(Convert.ToBase64String(Encoding.Default.GetBytes("hans")), dialogue);
            Assert.Contains("MAIL FROM: <hans@example.test>", dialogue);
            Assert.Contains("RCPT TO: <eva@example.test>", dialogue);
            // With SubjectCharset UTF-8 the subject goes out as one encoded word: "=?utf-8?B?",
            // the base64 of its UTF-8 bytes, then "?=".
            Assert.Contains("Subject: =?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes("Rechnung Größe 1")) + "?=", message);
            Assert.Contains("MIME-Version: 1.0", message);
            Assert.Contains(message, l => l.StartsWith("Content-Type: multipart/mixed; boundary="));
            Assert.Contains("Anbei die Rechnung.", message);
            Assert.Contains("Content-Disposition: attachment; filename=rechnung.txt", message);
            // The attachment's 24 bytes encode to 32 base64 characters, short enough to be
            // expected whole on a single line.
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("Rechnung 4711: 12,50 EUR")), message);
        }

        // A mail read first by its head and then whole: the second call fetches its body, and the
        // recipient is the To line's, not the Delivered-To line's above it.
        [Fact]
        public void Mail_HeadReadFirst_ThenWholeGetsTheBodyAndTheToRecipient()
        {
            string head = "From: eva@example.test\r\nDelivered-To: postfach@example.test\r\nTo: buero@example.test\r\nSubject: Plan\r\n";
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // TOP 1 0 is answered with the head only and RETR 1 with head, blank line and body,
            // each ended by a lone "."; every other command, USER and PASS included, gets +OK.
            Task<List<string>> server = LocalServers.Serve(listener, "+OK POP3 ready", line =>
                line == "STAT" ? "+OK 1 100"
                : line == "TOP 1 0" ? "+OK\r\n" + head + "\r\n."
                : line == "RETR 1" ? "+OK\r\n" + head + "\r\nAnbei der Plan\r\n."
                : "+OK");
            try
            {
                var pop = new POP3 { MailServer = "127.0.0.1", Mailport = LocalServers.Port(listener), Loginname = "eva", Password = "geheim", VerifyingCode = "x", TimeoutSec = 20 };
                pop.Connect();
                // With true only the head is fetched (TOP 1 0), and To is already filled from it.
                pop.Retrieve(1, true);
                Assert.Equal("buero@example.test", pop.To);
                // With false the same message is fetched by RETR, and Body is the text after the
                // blank line.
                pop.Retrieve(1, false);
                Assert.Equal("Anbei der Plan", pop.Body);
                pop.Disconnect();
                Assert.True(server.Wait(30000), "POP3 dialogue did not end");
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void Mail_SentIsFetchedBackOverPop3()
        {
            // The message captured by SendMail becomes the mailbox content, so what the SMTP
            // client writes must be what the POP3 client parses back.
            string mail = string.Join("\r\n", SendMail(Attachment(), out _));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task<List<string>> server = LocalServers.Serve(listener, "+OK POP3 ready", line =>
                line == "STAT" ? "+OK 1 " + mail.Length
                : line == "RETR 1" ? "+OK " + mail.Length + " octets\r\n" + mail.Replace("\r\n.", "\r\n..") + "\r\n."
                : "+OK");
            try
            {
                var pop = new POP3 { MailServer = "127.0.0.1", Mailport = LocalServers.Port(listener), Loginname = "eva", Password = "geheim", VerifyingCode = "x", TimeoutSec = 20 };
                pop.Connect();
                // MessageCount comes from the STAT sent during Connect; the exact command list
                // checked below shows no second STAT.
                Assert.Equal(1, pop.MessageCount);
                pop.Retrieve(1, false);
                Assert.Equal("Rechnung Größe 1", pop.Subject);
                Assert.Equal("hans@example.test", pop.From);
                // The multipart message splits into the text part and the attached file;
                // ContentDecoded undoes the attachment's base64.
                MimePart[] parts = pop.MimeParts.Cast<MimePart>().ToArray();
                Assert.Equal(2, parts.Length);
                Assert.StartsWith("Anbei die Rechnung.", parts[0].Content);
                Assert.True(parts[1].IsAttachedFile);
                Assert.Equal("rechnung.txt", parts[1].Filename);
                Assert.Equal("Rechnung 4711: 12,50 EUR", Encoding.UTF8.GetString(parts[1].ContentDecoded));
                pop.Delete(1);
                pop.Disconnect();
                Assert.True(server.Wait(30000), "POP3 dialogue did not end");
                // Connect sends USER, PASS, NOOP and STAT in this order; Retrieve, Delete and
                // Disconnect add RETR 1, DELE 1 and QUIT, and nothing else may be sent.
                Assert.Equal(new[] { "USER eva", "PASS geheim", "NOOP", "STAT", "RETR 1", "DELE 1", "QUIT" }, server.Result);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void Ftp_FileIsUploadedListedRenamedDownloadedAndDeleted()
        {
            using (var server = new FtpServer())
            {
                string local = Temp("beleg.txt"), back = Temp("zurueck.txt");
                File.WriteAllText(local, "Beleg 4711");
                // This constructor takes host and port as one "host:port" string;
                // Ftp_ClientWithAPortReachesTheServerOnIt passes the port separately.
                var ftp = new FTPWebClient("127.0.0.1:" + server.Port, "user", "pw");
                Assert.True(ftp.UploadFile(local, "/beleg.txt"));
                // FtpServer keys its files by name without the leading slash of the remote path.
                Assert.Equal("Beleg 4711", Encoding.ASCII.GetString(server.Files["beleg.txt"]));
                Assert.Equal(new[] { "beleg.txt" }, ftp.ListFiles("/"));
                Assert.True(ftp.RenameFile("/beleg.txt", "/beleg1.txt"));
                Assert.True(ftp.DownloadFile("/beleg1.txt", back));
                Assert.Equal("Beleg 4711", File.ReadAllText(back));
                // A local file now exists at the target: the next download must throw an
                // IOException and leave its content "alt" untouched.
                File.WriteAllText(back, "alt");
                Assert.ThrowsAny<IOException>(() => ftp.DownloadFile("/beleg1.txt", back));
                Assert.Equal("alt", File.ReadAllText(back));
                Assert.True(ftp.DeleteFile("/beleg1.txt"));
                Assert.Empty(server.Files);
                Assert.Contains("USER user", server.Commands);
                Assert.Contains("PASS pw", server.Commands);
                // A missing remote file throws a WebException, and LastError holds a WebException
                // as well.
                Assert.ThrowsAny<WebException>(() => ftp.DownloadFile("/fehlt.txt", back));
                Assert.IsAssignableFrom<WebException>(ftp.LastError);
            }
        }

        [Fact]
        public void Ftp_TomraReceiptIsFetchedWithTheSavedConnection()
        {
            using (var server = new FtpServer())
            {
                server.Files["bon_0815.xml"] = Encoding.ASCII.GetBytes("<bon>0815</bon>");
                string json = Temp("tomra.json");
                // The connection parameters are written to JSON and read back; the loaded copy,
                // not the object written, drives the helper below.
                Assert.True(FtpConnectionHelper.SaveToJson(json, new FtpConnectionParams { HostName = "127.0.0.1", Port = server.Port, Username = "tomra", Password = "pw", HostDefaultPath = "/", Protocol = ConnectionProtocol.Ftp }));
                FtpConnectionParams loaded = FtpConnectionHelper.LoadFromJson(json);
                Assert.Equal(server.Port, loaded.Port);
                Assert.Equal(ConnectionProtocol.Ftp, loaded.Protocol);

                var tomra = new TomraHelper(loaded);
                Assert.True(tomra.IsConnected, tomra.LastError?.Message);
                // AllFiles returns remote paths with their leading slash, while FtpServer keys the
                // same file without it.
                Assert.Equal(new[] { "/bon_0815.xml" }, tomra.AllFiles());
                string local = Temp("bon.xml");
                // The file is fetched with the third argument true; afterwards the server must
                // still hold it.
                Assert.True(tomra.GetReferenceFile("bon_0815.xml", local, true));
                Assert.Equal("<bon>0815</bon>", File.ReadAllText(local));
                Assert.True(server.Files.ContainsKey("bon_0815.xml"));
                tomra.Disconnect();

                // The same parameters with protocol Sftp must not connect: the constructor does
                // not throw, IsConnected is false and LastError's message names the protocol.
                loaded.Protocol = ConnectionProtocol.Sftp;
                var sftp = new TomraHelper(loaded);
                Assert.False(sftp.IsConnected);
                Assert.Contains("Sftp", sftp.LastError.Message);
            }
        }

        [Fact]
        public void Ftp_ClientWithAPortReachesTheServerOnIt()
        {
            using (var server = new FtpServer())
            {
                string local = Temp("beleg.txt");
                File.WriteAllText(local, "Beleg 4711");
                var ftp = new FTPWebClient("127.0.0.1", server.Port, "user", "pw");
                Assert.True(ftp.UploadFile(local, "/beleg.txt"));
                Assert.Equal("Beleg 4711", Encoding.ASCII.GetString(server.Files["beleg.txt"]));
                // After Disconnect, a delete must return false and the file must stay on the
                // server.
                ftp.Disconnect();
                Assert.False(ftp.DeleteFile("/beleg.txt"));
                Assert.True(server.Files.ContainsKey("beleg.txt"));
            }
        }

        // The import's download (frmExchangeFTPFiles: no overwrite, the server's file removed) onto
        // a local file of the same name left from before: it fails, and the server keeps its file.
        [Fact]
        public void Ftp_DownloadOntoAnExistingFileKeepsTheServersFile()
        {
            using (var server = new FtpServer())
            {
                server.Files["re_4711.xml"] = Encoding.ASCII.GetBytes("<re>4711</re>");
                string local = Temp("re_4711.xml");
                File.WriteAllText(local, "alt");
                var helper = new FTPDocsHelper(new FtpConnectionParams { HostName = "127.0.0.1", Port = server.Port, Username = "u", Password = "p", HostDefaultPath = "/", Protocol = ConnectionProtocol.Ftp }, ".xml");
                Assert.True(helper.IsConnected, helper.LastError?.Message);
                // GetFile must return false rather than throw, and the server's file must not be
                // removed after the failed download.
                Assert.False(helper.GetFile("re_4711.xml", local, false, true));
                Assert.True(server.Files.ContainsKey("re_4711.xml"));
                helper.Disconnect();
            }
        }

        [Fact]
        public void Datanorm_RecordsWrittenAreReadBackWithTheCodePage()
        {
            string path = Temp("DATANORM.001");
            // The writer gets the header record V, one article record A and the end record, and is
            // disposed so the file is complete before it is read.
            using (var writer = new Writer(path))
            {
                var v = new ZallaFen.Datanorm.V5.RecordTypeV { Datenkennzeichen = "A", DatumErstellung = new DateTime(2024, 5, 1), Waehrungskennzeichen = "EUR", Dateninhaltsbeschreibung = "Preisliste Größe", CopyrightMitteilung = "Muster GmbH" };
                writer.WriteLine(v.ToString());
                // The short text holds "Ø", which is not ASCII, and a ";", the character that
                // separates the fields of these records.
                var a = new ZallaFen.Datanorm.V5.RecordTypeA { Verarbeitungsmerker = "N", ArtikelNr = "4711", Kurztext1 = "Kupferrohr Ø15; weich", Mengeneinheit = "m", Preiseinheit = 1, Preis = "1234", PreiskennzeichenAsObject = 1, TextkennzeichenAsObject = 0 };
                writer.WriteLine(a.ToString());
                writer.WriteEofRecord();
            }
            // UTF-8 writes Ø as the two bytes C3 98, while Latin-1 and Windows-1252 write it as
            // the single byte 0xD8, so finding 0xD8 shows that a single-byte code page was used.
            Assert.Contains((byte)0xD8, File.ReadAllBytes(path));
            using (var reader = new Reader(path))
            {
                // The version comes from the header record, which begins "V;050;".
                Assert.Equal(5, reader.Version);
                var v = new ZallaFen.Datanorm.V5.RecordTypeV(reader.Vorlaufsatz);
                Assert.Equal("Preisliste Größe", v.Dateninhaltsbeschreibung);
                Assert.Equal(new DateTime(2024, 5, 1), v.DatumErstellung);
                var a = new ZallaFen.Datanorm.V5.RecordTypeA(reader.ReadLine());
                Assert.Equal("4711", a.ArtikelNr);
                // The ";" of the short text comes back as ",", so the text stays a single field.
                Assert.Equal("Kupferrohr Ø15, weich", a.Kurztext1);
                Assert.Equal("1234", a.Preis);
                Assert.Equal(ZallaFen.Datanorm.V5.enuPreiskennzeichen.Preis1, a.Preiskennzeichen);
                // The end record is returned as a raw line, and after it ReadLine gives null.
                Assert.Equal("E;3;", reader.ReadLine());
                Assert.Null(reader.ReadLine());
            }
            // Read with code page 437, the umlaut bytes map to other characters, so only the ASCII
            // part up to "Gr" still matches; the date 1 May 2024 appears as 20240501.
            using (var dos = new Reader(path, AnsiFileHandler.enuCodepages.cp437))
            {
                Assert.DoesNotContain("Größe", dos.Vorlaufsatz);
                Assert.StartsWith("V;050;A;20240501;EUR;Preisliste Gr", dos.Vorlaufsatz);
            }
        }

        [Fact]
        public void Scanner_ImagesBecomeAPdf()
        {
            string pdf = Temp("scan.pdf");
            // The helper gets the language "deu" and the directory of the target PDF.
            var helper = new SDTesseractHelper.TesseractHelper("deu", Path.GetDirectoryName(pdf), Tesseract.EngineMode.Default, Tesseract.PageSegMode.Auto);
            // Two blank bitmaps, one landscape and one portrait, must become two pages, and the
            // title argument becomes the document's Title.
            Assert.True(helper.GenerateReadablePDF(pdf, "Scan", new List<Image> { new Bitmap(200, 100), new Bitmap(100, 200) }, ExHandler.enuExHandling.ExIgnore, false));
            // Import mode is enough to read the page count and the document info.
            var doc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import);
            Assert.Equal(2, doc.PageCount);
            Assert.Equal("Scan", doc.Info.Title);
        }

        [Fact]
        public void Scanner_WithoutTwainSourceReportsIt()
        {
            bool enabled = false;
            // StartScan reports the missing source in a message box, which Dialogs.Answer confirms
            // with OK while collecting its text.
            List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
            {
                using (var form = new SDScanner.ScannerForm(new SDScanner.AppSettings()))
                {
                    form.StartScan();
                    // Enabled is read while the form still exists: the form must be usable again
                    // after the failed scan.
                    enabled = form.Enabled;
                }
            });
            // The check expects a machine with no TWAIN data source at all.
            Assert.Contains(texts, t => t.Contains("no TWAIN data source found"));
            Assert.True(enabled);
        }

        // A mail without attachments: a blank line ends its headers, so its text is the body.
        [Fact]
        public void Mail_WithoutAttachmentHasItsTextAfterTheHeaders()
        {
            List<string> message = SendMail(null, out _);
            // The line just above the text must be the empty line that ends the headers; if the
            // text were missing, IndexOf would give -1 and the index -2 would throw.
            Assert.Equal("", message[message.IndexOf("Anbei die Rechnung.") - 1]);
        }

        // A login the server refuses stops Connect: the greeting is read first, so each command
        // reads its own reply, also from a server that answers a little late.
        [Fact]
        public void Mail_RefusedLoginStopsConnect()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int auth = 0;
            Task<List<string>> server = LocalServers.Serve(listener, "220 localhost ESMTP", line =>
            {
                System.Threading.Thread.Sleep(100);
                // The same counter as in SendMail, but the password line, which brings auth to 0,
                // gets 535 instead of 235.
                if (auth > 0) return --auth > 0 ? "334 UGFzc3dvcmQ6" : "535 authentication failed";
                if (line == "AUTH LOGIN") auth = 2;
                return auth > 0 ? "334 VXNlcm5hbWU6" : line == "QUIT" ? "221 bye" : "250 ok";
            });
            try
            {
                var smtp = new SMTP { MailServer = "127.0.0.1", Mailport = LocalServers.Port(listener), VerifyingCode = "x", LoginType = SMTP.enuSMTPLogin.SMTPLoginEHLO, Loginname = "hans", Password = "falsch", From = "hans@example.test", TimeoutSec = 20 };
                // Assert.Throws demands the exact type Exception, not a subclass, and its message
                // must begin with the server's 535 reply.
                Exception e = Assert.Throws<Exception>(() => smtp.Connect());
                Assert.StartsWith("535", e.Message);
                // Disconnect is called after the failed Connect as well, so that the dialogue ends
                // and the wait below can succeed.
                smtp.Disconnect();
                Assert.True(server.Wait(30000), "SMTP dialogue did not end");
            }
            finally
            {
                listener.Stop();
            }
        }

        // A mail to addresses typed with a space after each separator: every address reaches the
        // server as it is. Each reply is read whole, also a greeting of two lines that takes two
        // reads.
        [Fact]
        public void Mail_ToAListOfRecipientsReachesEachOfThem()
        {
            var replies = new List<string>();
            SendMail(null, out List<string> dialogue, smtp =>
            {
                // To and CC use "; " and ", " with a space, and the server refuses any "RCPT TO: <
                // " with 501.
                smtp.SendTo = "eva@example.test; max@example.test";
                smtp.CC = "ute@example.test, jan@example.test";
                // With 16-byte reads, the 32-character greeting "220-localhost ESMTP\r\n220
                // ready\r\n" cannot arrive in a single read.
                smtp.ReceiveBufferSize = 16;
                smtp.StatusChanged += (sender, reply) => replies.Add(reply);
            });
            // The RCPT lines name the To addresses first and then the CC ones, eva, max, ute and
            // jan, each without the space.
            Assert.Equal(new[] { "eva", "max", "ute", "jan" }.Select(n => "RCPT TO: <" + n + "@example.test>"), dialogue.Where(l => l.StartsWith("RCPT")));
            // StatusChanged must deliver the greeting as one reply holding both lines with their
            // line breaks, and the 221 of QUIT as the last reply.
            Assert.Equal("220-localhost ESMTP\r\n220 ready\r\n", replies.First());
            Assert.Equal("221 bye\r\n", replies.Last());
        }

        // A quoted-printable mail as the incoming mail stores it: "_" in its text stays, in its
        // encoded subject it is a space.
        [Fact]
        public void Mail_QuotedPrintableTextKeepsItsUnderscores()
        {
            // The subject is a Q-encoded word in which "_" stands for a space and "=C3=BC" for ü;
            // in the body "=3D" stands for "=" and "_" is literal.
            string mail = "From: eva@example.test\r\nSubject: =?utf-8?Q?Plan_f=C3=BCr_Bau?=\r\nContent-Transfer-Encoding: quoted-printable\r\n\r\nSiehe plan_2024.pdf =3D Anlage";
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Only RETR 1 carries content; the commands of Connect get +OK.
            Task<List<string>> server = LocalServers.Serve(listener, "+OK POP3 ready", line => line == "RETR 1" ? "+OK\r\n" + mail + "\r\n." : "+OK");
            try
            {
                var pop = new POP3 { MailServer = "127.0.0.1", Mailport = LocalServers.Port(listener), Loginname = "eva", Password = "geheim", VerifyingCode = "x", TimeoutSec = 20 };
                pop.Connect();
                pop.Retrieve(1, false);
                Assert.Equal("Plan für Bau", pop.Subject);
                // DecodeToString undoes only the body's quoted-printable, so "=3D" becomes "="
                // while "_" stays.
                Assert.Equal("Siehe plan_2024.pdf = Anlage", pop.DecodeToString());
                pop.Disconnect();
                Assert.True(server.Wait(30000), "POP3 dialogue did not end");
            }
            finally
            {
                listener.Stop();
            }
        }

        // A text sent base64 or quoted-printable arrives encoded as its header declares, in lines
        // of at most 76 characters.
        [Fact]
        public void Mail_TextIsSentInTheDeclaredTransferEncoding()
        {
            // The text holds umlauts, a literal "=", a run of 80 x that exceeds 76 characters on
            // its own, and a space just before the line break, and all of them must survive the
            // encoding.
            string text = "Grüße zu plan_2024.pdf = Anlage " + new string('x', 80) + " \r\nEnde";
            Func<CalreZa.CalreZa.enuEncodings, List<string>> body = encoding =>
            {
                SendMail(null, out List<string> dialogue, smtp =>
                {
                    smtp.Charset = CalreZa.CalreZa.enuCharsets.UTF_8;
                    smtp.ContentTransferEncoding = encoding;
                    smtp.MessageText = text;
                });
                Assert.Contains("Content-Transfer-Encoding: " + (encoding == CalreZa.CalreZa.enuEncodings.base64 ? "base64" : "quoted-printable"), dialogue);
                // The body lines are those after the first blank line that follows DATA, that is,
                // after the headers, up to the lone ".".
                List<string> lines = dialogue.Skip(dialogue.IndexOf("DATA")).SkipWhile(l => l != "").Skip(1).TakeWhile(l => l != ".").ToList();
                // No encoded line may be longer than 76 characters.
                Assert.All(lines, l => Assert.InRange(l.Length, 0, 76));
                return lines;
            };
            // The base64 lines, concatenated, must decode to exactly the UTF-8 bytes of the text.
            Assert.Equal(text, Encoding.UTF8.GetString(Convert.FromBase64String(string.Concat(body(CalreZa.CalreZa.enuEncodings.base64)))));
            // The quoted-printable lines are joined with CRLF again so the decoder can remove its
            // soft line breaks; the result must equal the text, trailing space included.
            Assert.Equal(text, Encoding.UTF8.GetString(new StringEncoding().DecodeFromQuotedPrintableString(string.Join("\r\n", body(CalreZa.CalreZa.enuEncodings.quoted_printable)))));
        }

        // Subject and text in ISO-8859-1, as the e-mail screen declares them, are sent in that
        // charset (the server of the test reads UTF-8, so each Latin-1 umlaut of the text arrives
        // there as U+FFFD).
        [Fact]
        public void Mail_SubjectAndTextAreSentInTheDeclaredCharset()
        {
            SendMail(null, out List<string> dialogue, smtp =>
            {
                smtp.SubjectCharset = CalreZa.CalreZa.enuCharsets.ISO_8859_1;
                smtp.Subject = "Größe";
                smtp.Charset = CalreZa.CalreZa.enuCharsets.ISO_8859_1;
                smtp.MessageText = "Grüße";
            });
            // The subject's encoded word names iso-8859-1 and carries the base64 of its Latin-1
            // bytes.
            Assert.Contains("Subject: =?iso-8859-1?B?" + Convert.ToBase64String(Encoding.GetEncoding("iso-8859-1").GetBytes("Größe")) + "?=", dialogue);
            // ü and ß are one Latin-1 byte each and are invalid as UTF-8, so "Grüße" arrives as
            // "Gr", two U+FFFD and "e".
            Assert.Contains("Gr\uFFFD\uFFFDe", dialogue);
        }
    }

    // IDS Connect (frmExchangeIDS): the shop posts the cart to the hook URL, where the handler's own
    // small web server takes it; the handler's browser opens as the program opens it.
    [Collection("Windows")]
    public class IdsConnectTests
    {
        [Fact]
        public void CartPostedToTheHookIsAnsweredAndRead()
        {
            // A listener on port 0 finds a free port and is stopped at once, so the handler's own
            // web server can use that port for the hook URL.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string hook = "http://127.0.0.1:" + LocalServers.Port(probe) + "/";
            probe.Stop();
            var handler = new IDSHandler(new IDSShop("http://127.0.0.1:1/ids", "http://127.0.0.1:1/", "Shop"), new IDSUser("kunde", "pw", "4711"), hook);
            handler.ShowAsDialog = true;
            IDSOrder order = null;
            bool verified = false;
            // Order and VerifiedOrder are copied inside Request_Completed, so the assertions see
            // the values the handler held when the request completed.
            handler.Request_Completed += (s, e) => { order = handler.Order; verified = handler.VerifiedOrder; };
            string cart = "<Warenkorb xmlns=\"http://www.itek.de/Shop-Anbindung/Warenkorb/\"><WarenkorbInfo><Version>2.5</Version></WarenkorbInfo><Order><OrderInfo><OfferNo>A-17</OfferNo></OrderInfo>"
                + "<OrderItem><ArtNo>4711</ArtNo><Kurztext>Kupferrohr 15mm</Kurztext><Qty>12</Qty><QU>m</QU></OrderItem></Order></Warenkorb>";
            // The shop's page, shown in the handler's browser, posts the cart to the hook.
            Task<HttpStatusCode> shop = LocalServers.Run(() =>
            {
                // The task waits up to 300 × 100 ms = 30 s for a visible frmBrowser form, the sign
                // that StartRequest has opened the browser, before it posts.
                for (int i = 0; i < 300 && !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "frmBrowser" && f.Visible); i++)
                    System.Threading.Thread.Sleep(100);
                var req = (HttpWebRequest)WebRequest.Create(hook);
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.Timeout = 20000;
                req.KeepAlive = false;
                // The cart goes as the single form field "warenkorb" with its XML percent-escaped,
                // as a form post sends it.
                byte[] body = Encoding.UTF8.GetBytes("warenkorb=" + Uri.EscapeDataString(cart));
                using (Stream s = req.GetRequestStream())
                    s.Write(body, 0, body.Length);
                using (var resp = (HttpWebResponse)req.GetResponse())
                    return resp.StatusCode;
            });
            // StartRequest runs with any dialog answered OK while the task above posts the cart to
            // the hook.
            Dialogs.Answer(DialogResult.OK, handler.StartRequest);
            Assert.True(shop.Wait(30000), "the hook did not answer");
            Assert.Equal(HttpStatusCode.OK, shop.Result);
            // The single OrderItem becomes the only position, with ArtNo 4711, and OfferNo A-17
            // becomes the offer number.
            Assert.Equal("4711", order.Positions.Single().ArticleNumber);
            Assert.Equal("A-17", order.OfferNumber);
            Assert.True(verified);
        }
    }
}
