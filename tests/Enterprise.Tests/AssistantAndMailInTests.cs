using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // The digital assistant and the incoming mail, as a person reaches them from the main window.
    [Collection("Windows")]
    public class AssistantAndMailInTests
    {
        // Setup > digital assistant (behind the module's demo licence, with the API key of the
        // settings) opens the chat window; a prompt sent there reaches the configured server.
        [Fact]
        public void Assistant_OpensFromTheMenuAndSendsThePromptToTheServer()
        {
            // Each test gets its own fresh database, which is disposed when the using block ends.
            using (Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // A key must be set for the assistant to open. Streaming is off, so the reply is
                // read as one JSON body rather than as events.
                settings.IniValues.OpenAI_ApiKey = "sk-test";
                settings.IniValues.OpenAI_UseStreaming = false;
                var listener = new HttpListener();
                // The port is fixed, so only one test at a time can use this prefix.
                listener.Prefixes.Add("http://127.0.0.1:18932/");
                listener.Start();
                string body = null;
                // The server serves exactly one request, keeps its body for the later check and
                // replies with a complete, non-streamed chat answer.
                Task server = LocalServers.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    byte[] answer = Encoding.UTF8.GetBytes("{\"choices\":[{\"index\":0,\"message\":{\"role\":\"assistant\",\"content\":\"Gerne\"},\"finish_reason\":\"stop\"}]}");
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                    ctx.Response.Close();
                });
                // DefaultBaseUrl is static and shared by every client created later. The old value
                // is kept here so that finally can restore it and no other test is left pointing
                // at this listener.
                string oldUrl = BelmeTo.OpenAIApiClient.DefaultBaseUrl;
                BelmeTo.OpenAIApiClient.DefaultBaseUrl = "http://127.0.0.1:18932/";
                try
                {
                    bool sent = false;
                    // Every dialog shown while the menu runs is answered with OK, which lets the
                    // demo licence notice pass.
                    Dialogs.Answer(DialogResult.OK, () =>
                    {
                        var main = new ZenlaVik.frmMain(settings);
                        EventHandler chat = null;
                        // The chat window opens from inside the menu handler, so code written
                        // after that call would not run while it is open. The Idle handler runs in
                        // the message loop instead, returns until the form exists and has a
                        // handle, then unhooks itself first so that it acts only once.
                        chat = (s, e) =>
                        {
                            var ai = Application.OpenForms.OfType<BelmeTo.frmOpenAI>().FirstOrDefault();
                            if (ai == null || !ai.IsHandleCreated) return;
                            Application.Idle -= chat;
                            Dialogs.Field<RichTextBox>(ai, "txtInput").Text = "Schreibe einen Gruss";
                            Dialogs.Call(ai, "btnSend_Click", ai, EventArgs.Empty);
                            // Wait blocks for up to 20 seconds. If nothing arrives, sent stays
                            // false and the assertion below reports it.
                            sent = server.Wait(20000);
                            // Closing the chat window lets the menu handler and Dialogs.Answer
                            // return.
                            ai.Close();
                        };
                        Application.Idle += chat;
                        Dialogs.Call(main, "mnuSetupDigitalAssistent_ItemClick", main, null);
                    });
                    Assert.True(sent, "no request reached the server");
                    // The body must contain the typed prompt, which shows that the text box's
                    // content was sent.
                    Assert.Contains("Schreibe einen Gruss", body);
                }
                finally
                {
                    BelmeTo.OpenAIApiClient.DefaultBaseUrl = oldUrl;
                    listener.Stop();
                    settings.CloseConnection();
                }
            }
        }
        // With streaming set, each answer arrives in pieces as the server sends it and stands whole in
        // the chat: a piece without choices (a filter result) is passed over, umlauts cut by a read stay
        // intact, and each prompt after the first two is answered. A prompt with a line break and quotes
        // reaches the server as typed.
        [Fact]
        public void Assistant_StreamsEachAnswerWholeIntoTheChat()
        {
            using (Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                settings.IniValues.OpenAI_ApiKey = "sk-test";
                settings.IniValues.OpenAI_UseStreaming = true;
                // Each umlaut takes two bytes in UTF-8, so this content is 2401 bytes: 1200
                // characters of each letter plus one space. A read of any fixed size can end in
                // the middle of a character, so the test checks whether characters split across
                // reads are put back together.
                string text = new string('\u00fc', 600) + " " + new string('\u00e4', 600);
                string first = null;
                var listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:18933/");
                listener.Start();
                Task server = LocalServers.Run(() =>
                {
                    // One request is expected for each of the three prompts, in order.
                    for (int i = 0; i < 3; i++)
                    {
                        HttpListenerContext ctx = listener.GetContext();
                        string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                        // Only the first body is kept, because that prompt holds the line break
                        // and the quotes.
                        if (i == 0) first = body;
                        // Four events, each ending in a blank line: one with empty choices and
                        // filter results, which must be skipped; one delta carrying the whole
                        // text; a stop with an empty delta; and the [DONE] marker.
                        byte[] answer = Encoding.UTF8.GetBytes("data: {\"choices\":[],\"prompt_filter_results\":[]}\n\ndata: {\"choices\":[{\"index\":0,\"delta\":{\"content\":\"" + text + "\"},\"finish_reason\":null}]}\n\n"
                            + "data: {\"choices\":[{\"index\":0,\"delta\":{},\"finish_reason\":\"stop\"}]}\n\ndata: [DONE]\n\n");
                        ctx.Response.ContentType = "text/event-stream";
                        // A fixed content length lets the client see where the stream ends.
                        ctx.Response.ContentLength64 = answer.Length;
                        ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                        ctx.Response.Close();
                    }
                });
                string oldUrl = BelmeTo.OpenAIApiClient.DefaultBaseUrl;
                BelmeTo.OpenAIApiClient.DefaultBaseUrl = "http://127.0.0.1:18933/";
                try
                {
                    string[] answers = null;
                    Dialogs.Answer(DialogResult.OK, () =>
                    {
                        var main = new ZenlaVik.frmMain(settings);
                        EventHandler chat = null;
                        chat = (s, e) =>
                        {
                            var ai = Application.OpenForms.OfType<BelmeTo.frmOpenAI>().FirstOrDefault();
                            if (ai == null || !ai.IsHandleCreated) return;
                            Application.Idle -= chat;
                            // The prompts are sent one after another in the same handler, and
                            // Answers is read right afterwards, so each send has finished with its
                            // answer before the next one starts.
                            foreach (string prompt in new[] { "Schreibe einen Gruss\nan \"Eva Bau\"", "Noch einen", "Und einen dritten" })
                            {
                                Dialogs.Field<RichTextBox>(ai, "txtInput").Text = prompt;
                                Dialogs.Call(ai, "btnSend_Click", ai, EventArgs.Empty);
                            }
                            // Answers holds one entry before the three replies. Skip(1) drops it,
                            // so each remaining entry lines up with one prompt.
                            answers = ai.Client.Answers.Skip(1).ToArray();
                            ai.Close();
                        };
                        Application.Idle += chat;
                        Dialogs.Call(main, "mnuSetupDigitalAssistent_ItemClick", main, null);
                    }, 120);
                    // The three replies were already checked inside the window; this only confirms
                    // that the server loop ended within 5 seconds.
                    Assert.True(server.Wait(5000), "not every prompt reached the server");
                    Assert.Equal(new[] { text, text, text }, answers);
                    // The body is parsed as JSON, and its last message must equal the prompt
                    // character for character. That shows the newline and the quotes were escaped
                    // and came through unchanged.
                    Assert.Equal("Schreibe einen Gruss\nan \"Eva Bau\"", (string)Newtonsoft.Json.Linq.JObject.Parse(first)["messages"].Last["content"]);
                }
                finally
                {
                    BelmeTo.OpenAIApiClient.DefaultBaseUrl = oldUrl;
                    listener.Stop();
                    settings.CloseConnection();
                }
            }
        }

            // Correspondence > incoming mail fetches the box over POP3: the list shows the waiting mail,
        // and the download files it, with its attachment, to the address whose e-mail is the
        // sender's (a sender given with a name as "Name <address>").
        [Fact]
        public void MailIn_ListsTheMailAndFilesItWithItsAttachmentToTheSendersAddress()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The address's e-mail is the bare address that appears inside the From header's
                // angle brackets.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1, Email) VALUES ('4711', 'Eva Bau', 'eva@example.test')", con).ExecuteNonQuery();
                // This multipart mail has a plain text part and a base64 attachment named plan.txt
                // whose content is "Plan 1". Every character is ASCII, so mail.Length is also its
                // size in bytes.
                string mail = "From: Eva Bau <eva@example.test>\r\nTo: buero@example.test\r\nSubject: Plan\r\nDate: Mon, 14 Dec 2026 08:00:00 +0000\r\n"
                    + "MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"b1\"\r\n\r\n--b1\r\nContent-Type: text/plain\r\n\r\nAnbei der Plan\r\n"
                    + "--b1\r\nContent-Type: text/plain; name=plan.txt\r\nContent-Disposition: attachment; filename=plan.txt\r\nContent-Transfer-Encoding: base64\r\n\r\n"
                    + Convert.ToBase64String(Encoding.UTF8.GetBytes("Plan 1")) + "\r\n--b1--";
                // Port 0 lets the system pick a free port, which is read back below.
                var pop3 = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                pop3.Start();
                // STAT and LIST report one message of the mail's size. RETR and TOP return the
                // whole mail, ending with the lone-dot line that closes a POP3 multi-line reply.
                // Every other command, such as USER, PASS, DELE or QUIT, gets a plain +OK.
                Func<string, string> reply = line => line == "STAT" ? "+OK 1 " + mail.Length
                    : line == "LIST 1" ? "+OK 1 " + mail.Length
                    : line == "RETR 1" || line == "TOP 1 0" ? "+OK\r\n" + mail + "\r\n."
                    : "+OK";
                // Two POP3 sessions are served one after the other, one for the list and one for
                // the download. The lines received in both sessions are joined into one list.
                Task<System.Collections.Generic.List<string>> pop3Server = LocalServers.Run(() => LocalServers.Serve(pop3, "+OK POP3", reply).Result.Concat(LocalServers.Serve(pop3, "+OK POP3", reply).Result).ToList());
                settings.IniValues.POP3_ServerName = "127.0.0.1";
                settings.IniValues.POP3_ServerPort = (uint)LocalServers.Port(pop3);
                // A value of -1 means the list window never showed any rows.
                int listed = -1;
                // Yes confirms the questions asked during the download.
                var texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // Doc type 96 is the number range the filed mail is checked under below.
                    var form = (ZenlaVik.frmEMails)ZenlaVik.AppRoutines.GetFormByName("frmEMails", settings, "96");
                    form.Show();
                    EventHandler download = null;
                    download = (s, e) =>
                    {
                        // The check window opens from btnSend_Click. The handler waits until the
                        // window has a handle and its grid has rows, which means the list has come
                        // back from the server.
                        Form check = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ZenlaVik.frmCheckForEMails && f.IsHandleCreated);
                        if (check == null) return;
                        var view = Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(check, "GridView1");
                        if (view.RowCount == 0) return;
                        Application.Idle -= download;
                        listed = view.RowCount;
                        // Downloading from the list files the mail. The handler was unhooked
                        // before this call, so it cannot fire again while the download runs.
                        Dialogs.Call(check, "btnCheck_Click", check, EventArgs.Empty);
                    };
                    Application.Idle += download;
                    Dialogs.Call(form, "btnSend_Click", form, EventArgs.Empty);
                    form.Close();
                }, 90);
                pop3.Stop();
                Assert.Equal(1, listed);
                // No shown message may report a null reference.
                Assert.DoesNotContain(texts, t => t.Contains("Object reference"));
                // Exactly one incoming document for address 4711 must exist, with the sender
                // stored as the bare address. This shows the display name was stripped before the
                // lookup.
                Assert.Equal(1L, Convert.ToInt64(new MySqlCommand("SELECT COUNT(*) FROM tblDocs D JOIN tblDocs_Recipients R USING (IdCompany, IdDocType, IdDoc) WHERE D.IdDocType=96 AND D.IdAdress='4711' AND R.EmailFrom='eva@example.test'", con).ExecuteScalar()));
                // Exactly one attachment row must carry the name plan.txt under this source key.
                Assert.Equal(1L, Convert.ToInt64(new MySqlCommand("SELECT COUNT(*) FROM tblFileAttachments WHERE SourceId='1|96|1' AND FileName='plan.txt'", con).ExecuteScalar()));
                settings.CloseConnection();
            }
        }

        // A new outgoing mail without an address takes the placeholder 99999 quietly: its read throws
        // to the screen's catch, which ignores the missing record, and shows no "Datensatz nicht gefunden".
        [Fact]
        public void MailOut_NewWithoutAddress_ShowsNoRecordNotFound()
        {
            using (Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                var texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // Doc type 95 opens the screen for outgoing mail.
                    var form = (ZenlaVik.frmEMails)ZenlaVik.AppRoutines.GetFormByName("frmEMails", settings, "95");
                    form.Show();
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    // With no address given, a new mail takes 99999 in the address field.
                    Assert.Equal("99999", Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(form, "ptxtIdAdress").Text);
                    form.Close();
                });
                // The failed read of 99999 must not reach the user as a "not found" message.
                Assert.DoesNotContain(texts, t => t.Contains("Datensatz nicht gefunden"));
                settings.CloseConnection();
            }
        }

        // The administrator with the webmail client and the outgoing login and password set in the
        // settings: sending asks to send, the login is not reported missing.
        [Fact]
        public void MailOut_WebmailOfTheAdminWithTheSettingsLogin_AsksToSend()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // Address 4711 gives the mail a recipient. Every number range's document path is
                // set under {AppPath}Docs/ before the save below.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1, Email) VALUES ('4711', 'Eva Bau', 'eva@example.test'); UPDATE tblDocs_Ids SET DocPath='{AppPath}Docs/'", con).ExecuteNonQuery();
                settings.IniValues.Email_UseWebmailClient = true;
                settings.IniValues.SMTP_ServerLogin = "buero@example.test";
                settings.IniValues.SMTP_Password = "geheim";
                // No declines the send question, so nothing is sent, but the question still shows
                // up in the returned texts.
                var texts = Dialogs.Answer(DialogResult.No, () =>
                {
                    var form = (ZenlaVik.frmEMails)ZenlaVik.AppRoutines.GetFormByName("frmEMails", settings, "95");
                    form.Show();
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(form, "ptxtIdAdress").Text = "4711";
                    Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(form, "ptxtSubject").Text = "Angebot";
                    // The mail is saved before it is sent.
                    Dialogs.Call(form, "mnuDoc_Save_Click", form, EventArgs.Empty);
                    Dialogs.Call(form, "btnSend_Click", form, EventArgs.Empty);
                    form.Close();
                });
                // Messages are fetched through GetMessage, so the comparison follows the
                // configured language.
                Assert.DoesNotContain(settings.GetMessage("InfoSMTPDatasRequired"), texts);
                Assert.Contains(settings.GetMessage("QstSendMails"), texts);
                settings.CloseConnection();
            }
        }

        // Listendruck > Dokumente, Export: the run reads each document into one table object of
        // no doc type; the invoice read is exported through its own number range's template.
        [Fact]
        public void DocsExport_WritesTheInvoiceReadIntoTheRunsTableObject()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // The data is inserted before the program starts: one invoice (doc type 30, number
                // 1) with its address and recipient.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('1', 'Huber Bau GmbH'); INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdAdress) VALUES (1, 30, 1, NOW(), '1');"
                    + "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress, CompanyName1) VALUES (1, 30, 1, '1', 'Huber Bau GmbH')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The template and field paths are static, and here they point into the test
                // output's Templates folder.
                ZenlaVik.AppSettings.TemplatesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                ZenlaVik.AppSettings.FieldsPath = ZenlaVik.AppSettings.TemplatesPath + "Fields/";
                // The table object is created with doc type 0. The read below loads the invoice
                // into it.
                var docs = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, settings.IdCompany, 0, false);
                // Throw makes a failed read fail the test instead of being handled.
                docs.Read("1", "30", ZallaFen.ExHandler.enuExHandling.Throw);
                string file = ZenlaVik.AppSettings.AppPath + "export.txt";
                // The export runs inside Dialogs.Answer so any dialog is caught. It must return
                // true and use the template name taken from the invoice read.
                var texts = Dialogs.Answer(DialogResult.OK, () => Assert.True(ZenlaVik.AppRoutines.ExportDocument(docs, docs.TemplateName.ToString(), file, settings)));
                // A clean export shows no dialog at all.
                Assert.Empty(texts);
                Assert.Contains("Rechnung Nr. 1", File.ReadAllText(file));
                settings.CloseConnection();
            }
        }

        // A gpt model that the client's list lacks, and the chat window's o1-preview, go to the chat
        // endpoint, and so each takes the chat body with the prompt as its last message.
        [Fact]
        public void Assistant_ModelsOffTheListSendTheChatBody()
        {
            // Binding port 0 picks a free port, which is freed again at once because HttpListener
            // needs an explicit port in its prefix.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + LocalServers.Port(probe) + "/";
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            var bodies = new System.Collections.Generic.List<string>();
            Task server = LocalServers.Run(() =>
            {
                // Two requests are expected, one for each model.
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext ctx = listener.GetContext();
                    // Each entry records the request path before the body, so the endpoint can be
                    // checked too.
                    bodies.Add(ctx.Request.Url.AbsolutePath + " " + new StreamReader(ctx.Request.InputStream).ReadToEnd());
                    byte[] answer = Encoding.UTF8.GetBytes("{\"choices\":[{\"index\":0,\"message\":{\"role\":\"assistant\",\"content\":\"Gerne\"},\"finish_reason\":\"stop\"}]}");
                    ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                    ctx.Response.Close();
                }
            });
            try
            {
                // The client is used directly without any window. Its instance BaseUrl points at
                // the local listener, so the static default is left alone.
                var client = new BelmeTo.OpenAIApiClient("sk-test", "") { BaseUrl = url };
                foreach (string model in new[] { "gpt-4.1", "o1-preview" })
                {
                    client.Engine = model;
                    // Each call sends one request with the current model.
                    client.GetCompletionResult("Schreibe einen Gruss");
                }
                Assert.True(server.Wait(20000), "not every prompt reached the server");
                // Both models must have posted to the chat completions endpoint.
                Assert.All(bodies, b => Assert.StartsWith("/v1/chat/completions {", b));
                // The path is cut off at the first brace, and the rest is parsed as JSON. Its last
                // message must be the prompt.
                Assert.All(bodies, b => Assert.Equal("Schreibe einen Gruss", (string)Newtonsoft.Json.Linq.JObject.Parse(b.Substring(b.IndexOf('{')))["messages"].Last["content"]));
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
