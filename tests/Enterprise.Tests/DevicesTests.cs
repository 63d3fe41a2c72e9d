/*
 * Exercises library parts outside the main screens and one CRM flow of frmMain. The NORNENIX tests
 * encrypt and decrypt a counter with a 32-byte key, sign receipts on a card reader and check the
 * QR text. The OpenAI client is sent to a local HttpListener that answers exactly one request on a
 * background task. The IDS order is built from a cart DataTable, and the PelleTro preview is given
 * a temporary text file. OfficeJobsTests reaches its nested modal dialogs from Application.Idle
 * handlers, because the menu and double-click handlers return only after their dialogs close.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using BelmeTo;
using NORNENIX;
using Xunit;
using ZallaFen.IDSConnect;

namespace Enterprise.Tests
{
    // Receipt signing (RKSV), the OpenAI chat client, the IDS shop order and the file preview.
    public class DevicesTests
    {
        /// <summary>
        /// The bytes 0 to 31 make 32 bytes, the key length AES-256 takes; every encryption and
        /// decryption in this class uses this one key.
        /// </summary>
        static readonly byte[] Key = Enumerable.Range(0, 32).Select(i => (byte)i).ToArray();

        [Fact]
        public void Rksv_TurnoverCounterIsEncryptedAndDecrypted()
        {
            var rksv = new NORNENIXLight();
            // The counter 12345 as the eight bytes of a long, in the machine's byte order.
            byte[] plain = BitConverter.GetBytes(12345L);
            // The decryption below gets the same key, register id and receipt number "1", which is
            // what lets it give back the plain bytes.
            Assert.True(rksv.EncryptAES256_CTR(plain, out byte[] enc, Key, "KASSE-01", "1").Passed);
            Assert.NotEqual(plain, enc);
            Assert.True(rksv.DecryptAES256_CTR(enc, out byte[] dec, Key, "KASSE-01", "1").Passed);
            Assert.Equal(plain, dec);
        }

        [Fact]
        public void Rksv_ReceiptIsSignedOnTheCardAndVerifiedWithTheTurnoverCounter()
        {
            // Single requires exactly one attached card reader; with none or several the test
            // fails before anything is signed.
            string reader = new NORNENIXCom().GetCardReaders().Single();
            var rksv = new NORNENIXLight("123456");
            Assert.True(rksv.GetCardCertificate(reader, out string certificate).Passed);
            // 12.50 is the only amount at the normal rate, and 37.50 is the plain running total
            // that SignReceipt stores encrypted.
            var receipt = new RKSVReceipt { KassenIdentifikation = "KASSE-01", Belegnummer = "2", BelegDatumUhrzeit = new DateTime(2024, 5, 1, 10, 0, 0), BetragSatzNormal = 12.50m, StandUmsatzZaehlerPlain = 37.50m, SigVorrigerBeleg = "KASSE-01" };
            RetVal signed = rksv.SignReceipt(receipt, out RKSVReceiptOutput output, Key, null, "123456", reader);
            Assert.True(signed.Passed, signed.Status);
            // The QR text must start with the register id, the receipt number, the time in ISO
            // form and the amounts 12.50 and 0.00 with a point; the text after this prefix is not
            // compared.
            Assert.StartsWith("_R1-AT2_KASSE-01_2_2024-05-01T10:00:00_12.50_0.00_", output.QRText);
            Assert.True(rksv.VerifyJWS(output.JWSToken, certificate).Passed);
            // The turnover counter in the receipt is the running total 37.50, encrypted.
            rksv.DecryptAES256_CTR(Convert.FromBase64String(receipt.StandUmsatzZaehlerAES), out byte[] counter, Key, "KASSE-01", "2");
            // The bytes are folded big-endian into a long: for the bytes 0x0E and 0xA6 the fold
            // gives 14 * 256 + 166 = 3750, which is 37.50 counted in cents; leading zero bytes
            // leave the value unchanged.
            Assert.Equal(3750L, counter.Aggregate(0L, (n, b) => n << 8 | b));
            // A wrong PIN is refused by the card: the receipt says the signing device failed.
            Assert.Contains("Sicherheitseinrichtung ausgefallen", rksv.SignReceipt(receipt, out output, Key, null, "654321", reader).Status);
        }

        // The training receipt's signed text carries its amounts with a point and without grouping.
        [Fact]
        public void Rksv_TrainingReceiptCarriesItsAmountsUngrouped()
        {
            string reader = new NORNENIXCom().GetCardReaders().Single();
            var rksv = new NORNENIXLight("123456");
            var receipt = new RKSVReceipt { KassenIdentifikation = "KASSE-01", Belegnummer = "3", BelegDatumUhrzeit = new DateTime(2024, 5, 1, 11, 0, 0), BetragSatzNormal = 1234.50m, SigVorrigerBeleg = "KASSE-01" };
            // SignReceiptSpecial takes the reader before the PIN, the reverse of SignReceipt's
            // order, and this receipt sets no turnover counter.
            RetVal signed = rksv.SignReceiptSpecial("TRA", receipt, out RKSVReceiptOutput output, Key, reader, "123456");
            Assert.True(signed.Passed, signed.Status);
            // 1234.50 must appear as written here, with no group separator and with a point,
            // whatever the current culture.
            Assert.StartsWith("_R1-AT2_KASSE-01_3_2024-05-01T11:00:00_1234.50_0.00_", output.QRText);
        }

        [Fact]
        public void OpenAI_PromptIsAnsweredByTheConfiguredServer()
        {
            // The client is pointed at this listener on a fixed local port; Start throws if the
            // port is taken.
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18931/");
            listener.Start();
            string path = null, body = null;
            Task server = LocalServers.Run(() =>
            {
                // GetContext blocks until the client's single request arrives; path and body are
                // written on the server task and read only after server.Wait.
                HttpListenerContext ctx = listener.GetContext();
                path = ctx.Request.Url.AbsolutePath;
                body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                // A minimal chat completion with one choice, whose message content the client must
                // expose through Answers.
                byte[] answer = Encoding.UTF8.GetBytes("{\"choices\":[{\"index\":0,\"message\":{\"role\":\"assistant\",\"content\":\"Hallo zurueck\"},\"finish_reason\":\"stop\"}]}");
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                ctx.Response.Close();
            });
            try
            {
                var client = new OpenAIApiClient("sk-test", "") { BaseUrl = "http://127.0.0.1:18931/" };
                client.GetCompletionResult("Hallo");
                // Wait gives the server up to ten seconds and its result is not checked, so a
                // timeout shows up as a null path or body in the asserts.
                server.Wait(10000);
                // BaseUrl ends in a slash and the request path is the chat completions endpoint,
                // so the client appends v1/chat/completions itself.
                Assert.Equal("/v1/chat/completions", path);
                Assert.Contains("Hallo", body);
                Assert.Equal("Hallo zurueck", client.Answers.Single());
                Assert.True(client.LastPromptComplete);
            }
            finally
            {
                // Stopping in finally frees the port even when an assert fails.
                listener.Stop();
            }
        }

        [Fact]
        public void IdsOrder_CartPositionsBecomeOrderXml()
        {
            var dt = new DataTable();
            // Columns added by name alone are string columns, so every cell, the quantity
            // included, is text.
            foreach (string col in new[] { "PosType", "IdArticle", "DescriptionLine1", "Measure", "Quantity" }) dt.Columns.Add(col);
            dt.Rows.Add("A", "4711", "Kupferrohr 15mm", "m", "12");
            // A text position of type T; Assert.Single below shows that only the article row of
            // type A becomes an order position.
            dt.Rows.Add("T", "", "Text", "", "");
            var order = new IDSOrder(IDSAction.Warenkorb_Senden, dt);
            Assert.Single(order.Positions);
            string xml = order.OrderAsXml.OuterXml;
            // The default namespace is cut out so the order item can be matched as plain text:
            // article 4711, quantity 12 and measure m land in ArtNo, Qty and QU.
            Assert.Contains("<OrderItem><ArtNo>4711</ArtNo><Qty>12</Qty><QU>m</QU></OrderItem>", xml.Replace(" xmlns=\"http://www.itek.de/Shop-Anbindung/Warenkorb/\"", ""));
        }

        [Fact]
        public void Preview_ShowsATextFile()
        {
            // A GUID name in the temp folder keeps this file apart from any other run's file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllText(file, "Hallo Vorschau");
            using (var preview = new PelleTro.PelleTroControl())
            {
                // Setting FilePath loads the file at once; the text is read right after, without
                // the control ever being shown.
                preview.FilePath = file;
                // The cast throws unless the first child control is a TXTextControl.TextControl,
                // so the test also fixes which viewer shows .txt files.
                var text = (TXTextControl.TextControl)preview.Controls[0];
                Assert.Equal("Hallo Vorschau", text.Text);
                Assert.Equal(TXTextControl.EditMode.ReadOnly, text.EditMode);
            }
        }
    }

    // The office jobs of the main program (Verkauf menu: CRM and its activities).
    [Collection("Database")]
    public class OfficeJobsTests
    {
        // CRM (Verkauf, CRM): the open activity, opened by a double click and ticked "komplett erledigt",
        // leaves the list of open activities.
        [Fact]
        public void Crm_ActivityMarkedDoneLeavesTheOpenActivities()
        {
            using (MySql.Data.MySqlClient.MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // Address 4711 and one history entry for it, referring to company 1, which the CRM
                // screen lists as its one open activity; both statements run in a single command.
                new MySql.Data.MySqlClient.MySqlCommand("INSERT INTO tblAdress (ID, Matchcode, CompanyName1) VALUES ('4711', 'HUBER', 'Huber GmbH');" +
                    "INSERT INTO tblAdress_History (ID, IdAdress, Subject, DateOfReport, DateOfReportEnd, ReferToIdCompany) VALUES ('1', '4711', 'Rückruf', NOW(), NOW(), '1')", con).ExecuteNonQuery();
                string before = null, after = null;
                Dialogs.Answer(System.Windows.Forms.DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    // The menu handler shows the CRM form modally, so the test can reach it only
                    // from Application.Idle, which the modal loop raises; the handler needs a
                    // reference to itself so it can unsubscribe.
                    System.EventHandler idle = null;
                    idle = (s, e) =>
                    {
                        // Idle also fires before the CRM form is up, so the handler waits for a
                        // modal frmSalesInfo whose handle has been created.
                        var crm = System.Windows.Forms.Application.OpenForms.OfType<ZenlaVik.frmSalesInfo>().FirstOrDefault(f => f.Modal && f.IsHandleCreated);
                        if (crm == null) return;
                        // Unsubscribing first makes the handler run once; the nested dialog's own
                        // loop raises Idle too and would otherwise enter it again.
                        System.Windows.Forms.Application.Idle -= idle;
                        before = Dialogs.Field<System.Windows.Forms.Label>(crm, "lblHistoryCount").Text;
                        System.EventHandler edit = null;
                        edit = (s2, e2) =>
                        {
                            var h = System.Windows.Forms.Application.OpenForms.OfType<ZenlaVik.frmAdressHistory>().FirstOrDefault(f => f.Modal && f.IsHandleCreated);
                            // Any Idle raised while an OnLoad is on the stack is skipped, so the
                            // fields are set only after the history dialog has loaded.
                            if (h == null || new System.Diagnostics.StackTrace().GetFrames().Any(fr => fr.GetMethod().Name == "OnLoad")) return;
                            System.Windows.Forms.Application.Idle -= edit;
                            Dialogs.Field<ZallaFen.Controls.IO.SDCheckBox>(h, "pchkIsCompletelyProcessed").Checked = true;
                            Dialogs.Call(h, "btnOk_Click", h, EventArgs.Empty);
                        };
                        System.Windows.Forms.Application.Idle += edit;
                        // The double click opens the activity in frmAdressHistory modally; that
                        // dialog's loop runs the edit handler, which ticks the box and presses OK,
                        // and only then does this call return so the count can be read again.
                        Dialogs.Call(crm, "grdHistory_DoubleClick", crm, EventArgs.Empty);
                        after = Dialogs.Field<System.Windows.Forms.Label>(crm, "lblHistoryCount").Text;
                        // Closing the CRM form ends its modal loop, which lets the menu call below
                        // return and Dialogs.Answer finish.
                        crm.Close();
                    };
                    System.Windows.Forms.Application.Idle += idle;
                    Dialogs.Call(main, "mnuSale_CRM_ItemClick", main, null);
                });
                Assert.Equal("Anzahl: 1", before);
                Assert.Equal("Anzahl: 0", after);
                settings.CloseConnection();
            }
        }
    }
}
