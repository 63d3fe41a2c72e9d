/*
 * Runs SHKConnectHandler against a local HttpListener, whose callback picks the HTTP status and
 * SOAP body for each request from its path and body. Serve takes a free port and starts the
 * request loop in the background. It then sets the handler's static ServiceBaseUrl, so each test
 * calls Serve before it creates or calls a handler. The tests pick a company through the dialog
 * and read a process URL from the individual service. They also check that a server without
 * companies does not end a search over all servers, and that a SOAP fault comes back as an
 * exception message.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using ZallaFen;
using ZallaFen.SHKConnect;

namespace Enterprise.Tests
{
    // SHK Connect as frmIDS_Settings.SHKConnectRecord uses it: the company picked in frmSHKDialog
    // (AllgemeineAuskuenfte), then the shop URL from the AnwenderIndividuelleAuskuenfte service.
    // A loopback HttpListener answers the SOAP requests; SHKConnectHandler.ServiceBaseUrl (app
    // setting SHKConnectBaseUrl) points the handler at it. Mono's WCF writes and reads the body
    // element (GetAllgemeineAuskunft, ...Antwort) without the service namespace, its content in it.
    [Collection("Windows")]
    public class ShkConnectTests
    {
        /// <summary>
        /// Wraps a body fragment in a SOAP 1.1 envelope; Serve applies it to every answer, so
        /// callbacks return only the Body content, fault elements included.
        /// </summary>
        static string Soap(string body)
        {
            return "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + body + "</s:Body></s:Envelope>";
        }

        // Answers every request with answer(path, request body) -> (HTTP status, SOAP body).
        static HttpListener Serve(Func<string, string, Tuple<int, string>> answer)
        {
            // A new port each time: Mono's client would reuse its kept-alive connection to the last test's closed listener.
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            // Binding to port 0 lets the OS choose a free port; its number is read and the probe
            // stopped so HttpListener can bind that port itself.
            probe.Start();
            string baseUrl = "http://127.0.0.1:" + LocalServers.Port(probe);
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl + "/");
            listener.Start();
            LocalServers.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    // GetContext throws once the listener is stopped or disposed, and returning
                    // ends the background loop.
                    try { ctx = listener.GetContext(); } catch { return; }
                    // The whole request body is read as text before answer is called, so a
                    // callback can record what the handler sent, such as the company ID.
                    Tuple<int, string> a = answer(ctx.Request.Url.AbsolutePath, new StreamReader(ctx.Request.InputStream).ReadToEnd());
                    byte[] bytes = Encoding.UTF8.GetBytes(Soap(a.Item2));
                    // The status is set before anything is written, because the headers go out
                    // with the first bytes of the body.
                    ctx.Response.StatusCode = a.Item1;
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            });
            // Every SHKConnectHandler used after this talks to this listener; tests of the Windows
            // collection run one at a time, so they don't overwrite each other's URL.
            SHKConnectHandler.ServiceBaseUrl = baseUrl;
            return listener;
        }

        [Fact]
        public void CompanyPickedAndShopUrlRead()
        {
            // Holds the last request that is not a company search, as "path body", for the asserts
            // on what GetIndividuelleAuskunft sent.
            string individual = null;
            using (HttpListener listener = Serve((path, body) =>
            {
                // Company searches go to paths ending in /AllgemeineAuskuenfte; every other path
                // gets a process list with an IDS entry first and the SHA entry second.
                if (path.EndsWith("/AllgemeineAuskuenfte"))
                    return Tuple.Create(200, "<GetAllgemeineAuskunftAntwort><Unternehmen xmlns=\"http://service.shk-connect.de\"><ID>4711</ID><Name>Meyer-Bau GmbH</Name><PLZ>1010</PLZ><Ort>Wien</Ort></Unternehmen></GetAllgemeineAuskunftAntwort>");
                individual = path + " " + body;
                return Tuple.Create(200, "<GetIndividuelleAuskunftAntwort><Prozessliste xmlns=\"http://service.shk-connect.de\"><Prozesscode>IDS</Prozesscode><URL>http://other</URL></Prozessliste><Prozessliste xmlns=\"http://service.shk-connect.de\"><Prozesscode>SHA</Prozesscode><Version>2.0</Version><URL>https://shop.meyer-bau.at/ids</URL><Authentifizierungsmethode>URL</Authentifizierungsmethode></Prozessliste></GetIndividuelleAuskunftAntwort>");
            }))
            {
                var shk = new SHKConnectHandler();
                ParamString picked = null;
                // The dialog searches all servers, the first company is chosen with OK.
                EventHandler pick = (s, e) =>
                {
                    // Runs on Application.Idle of the thread that shows the dialog; only dialogs
                    // owned by that thread with a created handle are driven. The private btnSearch
                    // is clicked through reflection to run the search, then OK closes the dialog
                    // so ShowSHKDialog returns the chosen company.
                    foreach (frmSHKDialog dlg in Application.OpenForms.OfType<frmSHKDialog>().Where(f => f.IsHandleCreated && !f.InvokeRequired).ToArray())
                    {
                        ((Button)typeof(frmSHKDialog).GetField("btnSearch", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg)).PerformClick();
                        dlg.DialogResult = DialogResult.OK;
                        dlg.Close();
                    }
                };
                // Any message box is answered OK; an empty list means the search showed none.
                var messages = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // pick is detached in finally so it no longer fires on this thread after the
                    // dialog returns.
                    Application.Idle += pick;
                    try { picked = shk.ShowSHKDialog(); } finally { Application.Idle -= pick; }
                });
                Assert.Empty(messages);
                Assert.Equal("4711", picked.GetValue("ID"));
                Assert.Equal("Meyer-Bau GmbH", picked.GetValue("Name"));

                // The server name kept in the picked record is turned back into a server value and
                // the ID into an int before the individual request.
                var response = shk.GetIndividuelleAuskunft(shk.GetServerFromString(picked.GetValue("Server").ToString()), DataHandler.CInt(picked.GetValue("ID")));
                // The space separates path from body in individual, so this checks the service
                // path on the ARGE server exactly.
                Assert.StartsWith("/ARGE/services/AnwenderIndividuelleAuskuenfte ", individual);
                Assert.Contains(">4711</UnternehmensID>", individual);
                // The process is chosen by its code SHA, passing over the IDS entry listed before
                // it.
                Assert.Equal("https://shop.meyer-bau.at/ids", shk.GetProzessFromListe(response.Prozessliste, "SHA").URL);
                listener.Stop();
            }
        }

        // The company search of frmSHKDialog over all servers: one server knows no company, the
        // next servers are still asked.
        [Fact]
        public void ServerWithoutCompaniesLeavesTheNextServersAsked()
        {
            // Paths under /ARGE/ answer with no company and all others with one, so with "Alle"
            // the only row must come from the Handel server.
            using (HttpListener listener = Serve((path, body) => Tuple.Create(200, path.StartsWith("/ARGE/")
                ? "<GetAllgemeineAuskunftAntwort></GetAllgemeineAuskunftAntwort>"
                : "<GetAllgemeineAuskunftAntwort><Unternehmen xmlns=\"http://service.shk-connect.de\"><ID>4711</ID><Name>Meyer-Bau GmbH</Name><PLZ>1010</PLZ><Ort>Wien</Ort></Unternehmen></GetAllgemeineAuskunftAntwort>")))
            {
                System.Data.DataTable companies = null;
                var messages = Dialogs.Answer(DialogResult.OK, () => companies = new SHKConnectHandler().GetUnternehmen("Alle"));
                Assert.Empty(messages);
                // Single also proves that the empty ARGE answer added no row.
                Assert.Equal("Handel", companies.Rows.Cast<System.Data.DataRow>().Single()["Server"]);
                listener.Stop();
            }
        }

        [Fact]
        public void RefusedLoginIsReportedAsCommunicationProblem()
        {
            // A 500 status with a SOAP Fault body makes the handler fail; its message joins a
            // fixed prefix with the faultstring.
            using (HttpListener listener = Serve((path, body) => Tuple.Create(500,
                "<s:Fault><faultcode>s:Client</faultcode><faultstring>Anmeldung abgelehnt</faultstring></s:Fault>")))
            {
                var shk = new SHKConnectHandler();
                // The server and ID are passed directly, so no company search runs before the
                // failing call.
                Exception ex = Assert.ThrowsAny<Exception>(() => shk.GetIndividuelleAuskunft(SHKConnectHandler.SHKServers.Handel, 4711));
                Assert.Equal("There was a communication problem. Anmeldung abgelehnt", ex.Message);
                listener.Stop();
            }
        }
    }
}
