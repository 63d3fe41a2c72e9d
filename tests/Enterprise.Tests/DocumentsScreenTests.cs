/*
 * Drives the merchandise document screens end to end against a fresh MySQL database. Each test
 * seeds one address, two VAT codes and two articles, starts the application settings, and builds
 * documents through the screens' own private handlers, reached by Dialogs.Call. It then checks
 * what landed in tblDocs, tblDocs_Details and tblVouchers, or in an exported file. WithModal
 * answers the modal dialogs a handler opens, and Dialogs.Answer answers message boxes and hands
 * back their texts for the assertions. OpenDocs underlies NewOffer, which underlies NewInvoice and
 * FinalInvoiceWithPartInvoice; the Database collection makes xUnit run these tests one after
 * another rather than in parallel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;
using ZenlaVik;

namespace Enterprise.Tests
{
    // The document screens: frmDocsMerchandise opened as frmMain opens it, driven through its own
    // methods; its head data dialog (frmDocsMerchandise_Datas) confirmed through its own OK handler.
    [Collection("Database")]
    public class DocumentsScreenTests
    {
        // Address 4711, VAT codes 1 (20 %) and 2 (10 %), articles A1 (VAT code 1, 100.00) and A2 (VAT code 2, 25.50). The rates as
        // the settings store them: the customer's VAT setting 10 maps article codes 1 and 2 to the country's rates VAT1 (20 %) and VAT2 (10 %).
        static void SeedData(MySqlConnection con)
        {
            // All four statements go in one command. Country 40 is changed with UPDATE, not
            // inserted, so the fresh database must already hold that row; otherwise the rates 20
            // and 10 never reach it.
            new MySqlCommand("INSERT INTO tblVAT_Settings (ID, ShortText, VAT, VATSetting1, VATSetting2) VALUES ('1', '20%', 20, 0, 0), ('2', '10%', 10, 0, 0), ('10', 'Inland', 0, 1, 2);" +
                "UPDATE tblCountries SET VAT1=20, VAT2=10 WHERE Nr=40;" +
                "INSERT INTO tblAdress (ID, Matchcode, CompanyName1, Street, Zip, City, IdCountry, IdVAT) VALUES ('4711', 'HUBER', 'Huber GmbH', 'Hauptstraße 1', '1010', 'Wien', '40', '10');" +
                "INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, SalesMeasure, SalesPriceFixed) VALUES ('A1', 'Pumpe', 1, 'Stk', 100), ('A2', 'Ventil', 2, 'Stk', 25.5);", con).ExecuteNonQuery();
        }

        // Runs the action on a helper thread; each modal form of type T gets 'answer' once it shows (a form it opens
        // in turn gets its answer meanwhile), message boxes get 'boxes'.
        internal static System.Collections.Generic.List<string> WithModal<T>(Action<T> answer, Action action, DialogResult boxes = DialogResult.Yes) where T : Form
        {
            // Dialogs.Answer answers message boxes around the inner block, while the Idle handler
            // below answers forms of type T. The returned list is what Dialogs.Answer collects,
            // and callers assert on it as the texts of the boxes shown.
            return Dialogs.Answer(boxes, () =>
            {
                // Idle fires again and again while a dialog stays open. HashSet.Add returns false
                // for a form already answered, so the filter below hands each dialog instance to
                // 'answer' exactly once.
                var done = new System.Collections.Generic.HashSet<Form>();
                EventHandler idle = (s, e) =>
                {
                    // A message box spins its own loop and raises Idle too. Returning while
                    // MessageBox.Show is on the stack leaves the box to Dialogs.Answer and keeps
                    // the dialog underneath from being answered in the middle of it.
                    if (Environment.StackTrace.Contains("MessageBox.Show")) return;
                    // Only dialogs that are shown modally and visible qualify. ToArray takes a
                    // snapshot, because answering a form can close it and change
                    // Application.OpenForms during the loop.
                    foreach (T frm in Application.OpenForms.OfType<T>().Where(f => f.Modal && f.Visible && done.Add(f)).ToArray())
                        answer(frm);
                };
                // The handler is removed in finally, so a failing assertion inside the action
                // cannot leave it hooked into later tests.
                Application.Idle += idle;
                try { action(); }
                finally { Application.Idle -= idle; }
            });
        }

        // The document screen of the type as the main window opens it (also used by DocumentsJobsTests).
        internal static frmDocsMerchandise OpenDocs(AppSettings settings, int idDocType)
        {
            // The Tag string matches how the main window marks the screen's document type. The
            // form is never shown here, so InitializeDatas runs its setup before any record is
            // added or read.
            var frm = new frmDocsMerchandise(settings, idDocType) { Tag = "IdDocType=" + idDocType };
            frm.InitializeDatas();
            return frm;
        }

        // An offer with two article positions: the head through the head data dialog, the positions as the article search adds them.
        static frmDocsMerchandise NewOffer(AppSettings settings, int idDocType = 10)
        {
            // The default 10 gives an offer; other callers pass 15, 50 or 59 to build other
            // document types with the same head and positions.
            frmDocsMerchandise frm = OpenDocs(settings, idDocType);
            // RecordAdd opens the head data dialog modally, and it is confirmed through its own OK
            // handler.
            WithModal<frmDocsMerchandise_Datas>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () =>
            {
                frm.RecordAdd("4711");
                Dialogs.Call(frm, "AddArticle", 0, "A1", 2.0, "A");
                Dialogs.Call(frm, "AddArticle", 1, "A2", 4.0, "A");
                // ThrowException makes a failed save throw, so it fails the test instead of
                // showing a message.
                Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
            });
            return frm;
        }

        // The offer converted to invoice 1, shown in its own screen.
        static frmDocsMerchandise NewInvoice(AppSettings settings)
        {
            frmDocsMerchandise offer = NewOffer(settings);
            // Converting to type 30 opens the conversion dialog, which is accepted with its check
            // button. The offer screen is then dropped and the invoice is read into a fresh
            // screen.
            WithModal<frmDocs_Convert>(c => Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty), () => Assert.True(offer.RecordConvertTo(30)));
            offer.Dispose();
            frmDocsMerchandise frm = OpenDocs(settings, 30);
            // In a fresh database the first document of type 30 gets number 1.
            Assert.True(frm.ReadAndDisplayRecord(1, "1"));
            return frm;
        }

        internal static object Scalar(MySqlConnection con, string sql)
        {
            // ExecuteScalar returns the first column of the first row, DBNull for SQL NULL and
            // null when there is no row. Callers convert the raw object, because MySQL hands back
            // COUNT as a 64-bit integer and numbers in their column types.
            return new MySqlCommand(sql, con).ExecuteScalar();
        }

        [Fact]
        public void Offer_WithTwoArticles_SavesNetSumAndVAT()
        {
            // Every test starts on an empty database; this connection seeds the data and checks
            // results, and is closed by the using block.
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewOffer(settings);
                // IdDoc is turned into a string so it can be concatenated into the SQL checks
                // below.
                string idDoc = ZallaFen.DataHandler.CString(frm.DocsMerchandise.IdDoc);
                // 2 x 100.00 at 20 % and 4 x 25.50 at 10 %: net 302.00, VAT 40.00 + 10.20.
                Assert.Equal(new[] { 302.0, 352.2, 50.2 }, frm.DocsMerchandise.Sums(2));
                // The customer's name is copied from the address into the document head row.
                Assert.Equal("Huber GmbH", Scalar(con, "SELECT CompanyName1 FROM tblDocs WHERE IdDocType=10 AND IdDoc=" + idDoc));
                // One detail row for each of the two added positions.
                Assert.Equal(2L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblDocs_Details WHERE IdDocType=10 AND IdDoc=" + idDoc)));
                // The screen is disposed before the application's connection is closed.
                frm.Dispose();
                settings.CloseConnection();
            }
        }
    

        [Fact]
        public void Offer_ConvertedToInvoice_KeepsItsPositions()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewOffer(settings);
                // The conversion dialog is confirmed the same way as in NewInvoice, but the offer
                // screen stays open until the end.
                WithModal<frmDocs_Convert>(c => Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty),
                    () => Assert.True(frm.RecordConvertTo(30)));
                // GROUP_CONCAT ordered by Line proves that both positions reached the invoice and
                // kept their order.
                Assert.Equal("A1,A2", Scalar(con, "SELECT GROUP_CONCAT(IdArticle ORDER BY Line) FROM tblDocs_Details WHERE IdDocType=30"));
                // The invoice is read through the table class rather than a screen, so its sums
                // come from the stored rows only.
                var invoice = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, 1, 30, false);
                // There is only one invoice, so MAX(IdDoc) picks it.
                Assert.True(invoice.Read(1, 30, Scalar(con, "SELECT MAX(IdDoc) FROM tblDocs WHERE IdDocType=30").ToString(), ZallaFen.ExHandler.enuExHandling.ThrowException));
                // Equal sums show that prices and VAT codes were carried over unchanged: net
                // 302.00, gross 352.20, VAT 50.20.
                Assert.Equal(new[] { 302.0, 352.2, 50.2 }, invoice.Sums(2));
                // Its history (Dokumentenverlauf) chains the offer and the invoice itself.
                Assert.Equal("Angebot,Rechnung", string.Join(",", invoice.DocsHistoryTable(ZallaFen.ExHandler.enuExHandling.ThrowException).Rows.Cast<System.Data.DataRow>().Select(r => r["DocText"])));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        [Fact]
        public void PurchaseInvoice_MarkedDone_BooksItsStockIn()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // Type 59 is built with the same head and positions as the offer.
                frmDocsMerchandise frm = NewOffer(settings, 59);
                // "Als erledigt kennzeichnen": its serial number dialog (no serial articles) confirmed with OK.
                WithModal<frmDocsMerchandise_Serialnumbers>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty),
                    () => Dialogs.Call(frm, "mnuDoc_BookOut_Click", frm, EventArgs.Empty));
                // The seed sets no stock, so a stock of 2 equals the quantity of A1's position
                // that was booked in.
                Assert.Equal(2.0, Convert.ToDouble(Scalar(con, "SELECT Stock FROM tblArticles WHERE ID='A1'")));
                // Adding 0 makes MySQL return the flag as a number that Convert.ToInt32 accepts.
                Assert.Equal(1, Convert.ToInt32(Scalar(con, "SELECT CompletelyProcessed+0 FROM tblDocs WHERE IdDocType=59")));
                frm.Dispose();
                settings.CloseConnection();
            }
        }
    

        [Fact]
        public void DunningRun_SelectsTheOverdueInvoice_AndItsPaymentSettlesIt()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // Invoice 1 (352.20) of 40 days ago, payable in 30 days: its open item from the screen's "Buchung erstellen".
                frmDocsMerchandise invoice = NewInvoice(settings);
                var texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    invoice.RecordEdit();
                    // Date 40 days back and 30 payment days give a due date 10 days ago: -40 + 30
                    // = -10, which the check on DateForPayment below confirms.
                    invoice.DocsMerchandise.DocDate = DateTime.Today.AddDays(-40);
                    invoice.DocsMerchandise.PaymentDays = 30;
                    Assert.True(invoice.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                    // The handler is called with null event arguments, and it creates the voucher,
                    // the open item the dunning run looks for.
                    Dialogs.Call(invoice, "mnuDoc_GenerateVoucher_ItemClick", invoice, null);
                }, 20);
                // No message box may show during the edit, save and voucher creation.
                Assert.Equal("", string.Join("|", texts));
                Assert.Equal(DateTime.Today.AddDays(-10), Convert.ToDateTime(Scalar(con, "SELECT DateForPayment FROM tblVouchers WHERE IdDocType=30")));
                var dunnings = new frmDunnings(settings);
                // The Load handler is called directly without showing the form; it fills the
                // client grid with overdue addresses.
                Dialogs.Answer(DialogResult.Yes, () => Dialogs.Call(dunnings, "frmDunnings_Load", dunnings, EventArgs.Empty));
                var clients = (System.Data.DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(dunnings, "grdClients").DataSource;
                // Single fails unless exactly one client is overdue, and it must be the seeded
                // customer.
                Assert.Equal("4711", clients.Rows.Cast<System.Data.DataRow>().Single()["IdAdress"]);
                // Payment opens the payment dialog, confirmed with OK, which records the voucher
                // as paid.
                WithModal<frmVouchersPayment>(p => Dialogs.Call(p, "btnOk_Click", p, EventArgs.Empty), () => Dialogs.Call(dunnings, "Payment"));
                // The amount paid is the invoice's gross 352.20, so the whole open item is
                // settled.
                Assert.Equal(352.2, Convert.ToDouble(Scalar(con, "SELECT AmountOfPayment FROM tblVouchers WHERE IdDocType=30")));
                Assert.NotEqual(DBNull.Value, Scalar(con, "SELECT DateOfPayment FROM tblVouchers WHERE IdDocType=30"));
                dunnings.Dispose();
                invoice.Dispose();
                settings.CloseConnection();
            }
        }

        [Fact]
        public void Search_FindsTheSavedOffer_AndTheScreenShowsIt()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // Only the saved record matters, so the screen that built it is dropped at once.
                NewOffer(settings).Dispose();
                frmDocsMerchandise frm = OpenDocs(settings, 10);
                // Inside the search dialog the name is typed, the search is run and the hit is
                // taken with the check button, which loads it into the screen.
                var texts = WithModal<frmDocsSearching>(f =>
                {
                    Dialogs.Field<Control>(f, "ptxtSearchfield").Text = "Huber";
                    Dialogs.Call(f, "btnSearch_Click", f, EventArgs.Empty);
                    Dialogs.Call(f, "btnCheck_Click", f, EventArgs.Empty);
                }, () => Dialogs.Call(frm, "btnSearch_Click", frm, EventArgs.Empty));
                // No message box may show during the search.
                Assert.Empty(texts);
                Assert.Equal("1", ZallaFen.DataHandler.CString(frm.DocsMerchandise.IdDoc));
                Assert.Equal("Huber GmbH", frm.DocsMerchandise.CompanyName1);
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        [Fact]
        public void AdministrationLists_AndKeyNumbers_ShowTheDocsAndSums()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // NewInvoice leaves its offer saved as well, so the sales offers tab has one
                // document; type 50 feeds the purchase list.
                NewInvoice(settings).Dispose();
                NewOffer(settings, 50).Dispose();
                var sales = new frmAdministrationSales(settings);
                var purchase = new frmAdministrationPurchase(settings);
                var keys = new frmKeyNumbers(settings);
                var texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // Showing the forms runs their load code; DoEvents lets it finish before the
                    // labels are read.
                    sales.Show();
                    purchase.Show();
                    // Tab index 1 of the purchase screen is the one whose count is checked below.
                    Dialogs.Field<DevExpress.XtraTab.XtraTabControl>(purchase, "TabControlPurchase").SelectedTabPageIndex = 1;
                    keys.Show();
                    Application.DoEvents();
                });
                Assert.Empty(texts);
                // Sales, offers tab: the offer with 302.00 net, 352.20 gross; purchase, orders tab: the order.
                Assert.Equal(new[] { "1", "352.20", "302.00" }, new[] { "lblDocsCount", "lblDocSum", "lblDocSumVAT" }.Select(l => Dialogs.Field<Control>(sales, l).Text.Replace(",", "")));
                // The purchase list counts the one type 50 document.
                Assert.Equal("1", Dialogs.Field<Control>(purchase, "lblDocsCount").Text);
                // "nur eigene": the offer saved by ADMIN stays listed.
                Dialogs.Field<ZallaFen.Controls.IO.SDCheckBox>(sales, "pchkOnlyOwnDocs").Checked = true;
                // The refresh applies the checked "own documents" filter.
                Assert.Empty(Dialogs.Answer(DialogResult.OK, () => Dialogs.Call(sales, "btnRefresh_Click", sales, EventArgs.Empty)));
                Assert.Equal("1", Dialogs.Field<Control>(sales, "lblDocsCount").Text);
                // Key numbers: the invoice's net sum for its customer this year, its open payment.
                var perCustomer = (System.Data.DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(keys, "gridMain").DataSource;
                // DataTable.Select picks the customer's row; its net sum is the invoice's 302.00.
                Assert.Equal(302.0, Convert.ToDouble(perCustomer.Select("IdAdress='4711'").Single()["TSumNet"]));
                // Only the bracketed count is checked, not the rest of the label.
                Assert.Contains("(1)", Dialogs.Field<Control>(keys, "lblOpenVouchers").Text);
                foreach (Form f in new Form[] { sales, purchase, keys }) f.Dispose();
                settings.CloseConnection();
            }
        }

        [Fact]
        public void Invoice_AsZugferd_HoldsItsSumsAndPositions()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // The company's address with its bank account and contact person: ZUGFeRD's seller.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1, IdCountry, IBAN) VALUES ('F1', 'Verkäufer GmbH', '40', 'AT611904300234573201');" +
                    "INSERT INTO tblAdress_Contacts (IdAdress, Forename, Surname) VALUES ('F1', 'Eva', 'Berger'); UPDATE tblCompanies SET IdAdress='F1' WHERE ID=1", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise invoice = NewInvoice(settings);
                // File.Create overwrites a file left by an earlier run.
                string xml = AppSettings.AppPath + "invoice.xml";
                var texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // The using block flushes and closes the stream before the file is read back.
                    using (var fs = System.IO.File.Create(xml))
                        ZUGFerdHelper.GenerateInvoice(invoice.DocsMerchandise, settings, ZallaFen.ExHandler.enuExHandling.ThrowException).Save(fs);
                });
                Assert.Empty(texts);
                string zugferd = System.IO.File.ReadAllText(xml);
                // Tax basis 302.00, tax total 50.20 and grand total 352.20, plus both article
                // texts and the buyer's name.
                foreach (string s in new[] { "<ram:TaxBasisTotalAmount>302.00<", ">50.20<", "<ram:GrandTotalAmount>352.20<", "Pumpe", "Ventil", "Huber GmbH" }) Assert.Contains(s, zugferd);
                invoice.Dispose();
                settings.CloseConnection();
            }
        }

        // A credit line (type G) with the line price taken from the piece price (Docs_RecalcPiecePriceOnLinePrice) lowers the totals.
        [Fact]
        public void Invoice_WithCreditLine_AsZugferd_ReducesTheTotals()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // The same seller data as the previous test, since the generated invoice needs a
                // seller.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1, IdCountry, IBAN) VALUES ('F1', 'Verkäufer GmbH', '40', 'AT611904300234573201');" +
                    "INSERT INTO tblAdress_Contacts (IdAdress, Forename, Surname) VALUES ('F1', 'Eva', 'Berger'); UPDATE tblCompanies SET IdAdress='F1' WHERE ID=1", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                // The setting is changed before the invoice is built, so it is in effect for every
                // price computed afterwards.
                settings.IniValues.Docs_RecalcPiecePriceOnLinePrice = true;
                frmDocsMerchandise invoice = NewInvoice(settings);
                new MySqlCommand("INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, PosNr, PosType, IdArticle, DescriptionLine1, Quantity, PiecePrice, PriceUnit, IdVAT) VALUES (1, 30, 1, 3, '3.', 'G', 'A1', 'Gutschrift', 1, 100, 1, 1)", con).ExecuteNonQuery();
                string xml = AppSettings.AppPath + "invoice.xml";
                var texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    using (var fs = System.IO.File.Create(xml))
                        ZUGFerdHelper.GenerateInvoice(invoice.DocsMerchandise, settings, ZallaFen.ExHandler.enuExHandling.ThrowException).Save(fs);
                });
                Assert.Empty(texts);
                string zugferd = System.IO.File.ReadAllText(xml);
                // The credit line takes 100.00 net from 302.00 to 202.00, and 120.00 gross from
                // 352.20 to 232.20.
                foreach (string s in new[] { "<ram:TaxBasisTotalAmount>202.00<", "<ram:GrandTotalAmount>232.20<" }) Assert.Contains(s, zugferd);
                invoice.Dispose();
                settings.CloseConnection();
            }
        }

        // The invoice printed through the shipped template "Standard" (the fresh database's number range names it) to a file: address and positions.
        [Fact]
        public void Invoice_ExportedThroughItsTemplate_HoldsAddressAndPositions()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // The paths are set after StartMain so these are the ones in effect. The trailing
                // slash is needed because FieldsPath is built by plain concatenation.
                AppSettings.TemplatesPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                AppSettings.FieldsPath = AppSettings.TemplatesPath + "Fields/";
                frmDocsMerchandise invoice = NewInvoice(settings);
                string file = AppSettings.AppPath + "invoice.txt";
                // The document is written through the template "Standard" into the given file.
                var texts = Dialogs.Answer(DialogResult.OK, () => Assert.True(AppRoutines.ExportDocument(invoice.DocsMerchandise, "Standard", file, settings)));
                Assert.Empty(texts);
                string printed = System.IO.File.ReadAllText(file);
                // The zip and the city must appear joined on one line.
                foreach (string s in new[] { "Huber GmbH", "Hauptstraße 1", "1010 Wien", "A1", "Pumpe", "Ventil" }) Assert.Contains(s, printed);
                invoice.Dispose();
                settings.CloseConnection();
            }
        }

        // The head data dialog's own checks: an unknown address, a blocked address, a required representative.
        [Fact]
        public void HeadDatas_RefuseUnknownOrBlockedAddressAndMissingRepresentative()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // The second address is marked blocked.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1, IsObstructed) VALUES ('4712', 'Gesperrt KG', 1)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                // With a representative required, even the valid address 4711 is refused, since no
                // representative is chosen.
                settings.IniValues.Docs_IsRepresentativeRequired = true;
                frmDocsMerchandise frm = OpenDocs(settings, 10);
                var refused = new System.Collections.Generic.List<bool>();
                var texts = WithModal<frmDocsMerchandise_Datas>(d =>
                {
                    // 0815 does not exist, 4712 is blocked, and 4711 lacks a representative; each
                    // RecordUpdate must return false.
                    foreach (string id in new[] { "0815", "4712", "4711" })
                    {
                        Dialogs.Field<Control>(d, "ptxtIdAdress").Text = id;
                        refused.Add(!(bool)Dialogs.Call(d, "RecordUpdate"));
                    }
                    // The requirement is lifted before OK, so the head can be accepted and
                    // RecordAdd can return.
                    settings.IniValues.Docs_IsRepresentativeRequired = false;
                    Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty);
                }, () => frm.RecordAdd(""));
                Assert.Equal(new[] { true, true, true }, refused);
                // Each refusal showed its own message box, matched by its opening words or its
                // full text.
                Assert.Contains(texts, t => t.StartsWith("Datensatz nicht gefunden"));
                Assert.Contains(texts, t => t.StartsWith("Datensatz gesperrt"));
                Assert.Contains("Vertreter muss ausgewählt werden!", texts);
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // The offer's position grid shows the columns a person reads, with the position row's captions, and none of
        // the other fields of the positions; the screen's own "Grid Layout speichern" and "laden" keep them.
        [Fact]
        public void Offer_PositionGrid_ShowsTheReadColumnsWithTheirCaptions()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewOffer(settings);
                // The view is read from the screen's private field after NewOffer has filled it.
                var view = Dialogs.Field<DevExpress.XtraGrid.Views.BandedGrid.BandedGridView>(frm, "GridViewPos");
                string[] captions = { "Pos Nr.", "Positionstyp", "Artikelnr.", "Kurztext 1", "Kurztext 2", "Menge", "Einheit", "Einzelpreis", "Positionspreis" };
                // The visible columns must match both these captions and their order.
                Assert.Equal(captions, view.VisibleColumns.Select(c => c.Caption));
                // The first row holds A1: quantity 2, piece price 100, line price 2 x 100 = 200,
                // formatted without culture.
                Assert.Equal("A1|Pumpe|2|100|200", string.Join("|", new[] { "IdArticle", "DescriptionLine1", "Quantity", "PiecePrice", "LinePrice" }
                    .Select(f => Convert.ToString(view.GetRowCellValue(0, view.Columns[f]), System.Globalization.CultureInfo.InvariantCulture))));
                // Saving the layout, hiding a column and then restoring must give back the same
                // caption list, so the restore really undid the change.
                Dialogs.Call(frm, "mnuOptions_SaveGridLayout_ItemClick", frm, null);
                view.Columns["Measure"].Visible = false;
                Dialogs.Call(frm, "mnuOptions_RestoreGridLayout_ItemClick", frm, null);
                Assert.Equal(captions, view.VisibleColumns.Select(c => c.Caption));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // The position row under the grid: the screen shown as the main window shows it, then made taller, keeps the grid above
        // the row's "Artikelnr." and "Menge" and the part invoices' grid; an article number and quantity typed there
        // and taken with Return go into the position.
        [Fact]
        public void PositionRow_AndPartInvoices_StayBelowTheGridWhenTheScreenGrows_AndTakeArticleAndQuantity()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // Declared outside the block so the screen can be disposed after the dialogs are
                // done.
                frmDocsMerchandise frm = null;
                var texts = WithModal<frmDocsMerchandise_Datas>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () =>
                {
                    // Built and shown directly, not through OpenDocs, so the form's real layout
                    // runs. It is created inside WithModal because RecordAdd opens the head data
                    // dialog.
                    frm = new frmDocsMerchandise(settings, 10) { Tag = "IdDocType=10" };
                    frm.Show();
                    frm.RecordAdd("4711");
                    Dialogs.Call(frm, "AddArticle", 0, "A1", 1.0, "A");
                    // Adding 300 pixels triggers the relayout whose result is checked next.
                    frm.Height += 300;
                    Application.DoEvents();
                    Control grid = Dialogs.Field<Control>(frm, "grdPos"), article = Dialogs.Field<Control>(frm, "txtArticleNr"), quantity = Dialogs.Field<Control>(frm, "txtQuantity");
                    // The controls sit in different parents, so their bounds are mapped to the
                    // form's client area before they are compared.
                    Func<Control, System.Drawing.Rectangle> inForm = c => frm.RectangleToClient(c.Parent.RectangleToScreen(c.Bounds));
                    // Each of the three controls must be visible and must not overlap the grid;
                    // the message gives both rectangles when the check fails.
                    foreach (Control c in new[] { article, quantity, Dialogs.Field<Control>(frm, "grdPartInvoices") })
                        Assert.True(grid.Visible && c.Visible && !inForm(grid).IntersectsWith(inForm(c)), c.Name + " " + inForm(c) + ", grid " + inForm(grid));
                    article.Text = "A2";
                    // The Leave handler looks up the typed article number before the quantity is
                    // entered.
                    Dialogs.Call(frm, "txtArticleNr_Leave", article, EventArgs.Empty);
                    quantity.Text = "3";
                    // Return, sent through the shared key handler, takes article and quantity into
                    // the position.
                    Dialogs.Call(frm, "Alternate_KeyDown", article, new KeyEventArgs(Keys.Enter));
                    Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                });
                Assert.Empty(texts);
                // Both checks read the first detail row of type 10.
                Assert.Equal("A2", Scalar(con, "SELECT IdArticle FROM tblDocs_Details WHERE IdDocType=10"));
                Assert.Equal(3.0, Convert.ToDouble(Scalar(con, "SELECT Quantity FROM tblDocs_Details WHERE IdDocType=10")));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Order 302.00 net, a part invoice of 100.00 net from it, the order's final invoice with that part invoice linked
        // through its own "Teilrechnung" dialog.
        static frmDocsMerchandise FinalInvoiceWithPartInvoice(AppSettings settings, MySqlConnection con)
        {
            // Type 15 is the order the part invoice is drawn from.
            frmDocsMerchandise order = NewOffer(settings, 15);
            var conv = new frmDocsConvertPartInvoice(settings, order.DocsMerchandise);
            Dialogs.Answer(DialogResult.OK, () =>
            {
                // The Load handler is called directly. VAT code 1 and 100 net make a part invoice
                // of 120.00 gross.
                Dialogs.Call(conv, "frmDocsConvertPartInvoice_Load", conv, EventArgs.Empty);
                Dialogs.Field<Control>(conv, "pcmbVAT").Text = "1";
                Dialogs.Field<Control>(conv, "ptxtNetAmount").Text = "100";
                Dialogs.Call(conv, "btnOk_Click", conv, EventArgs.Empty);
            });
            // The dialog leaves the number of the part invoice it created, needed to link it
            // below.
            int part = conv.miReturnNewIdDoc;
            conv.Dispose();
            // The order becomes the final invoice of type 30, after the part invoice, so it gets
            // the higher number.
            WithModal<frmDocs_Convert>(c => Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty), () => Assert.True(order.RecordConvertTo(30)));
            order.Dispose();
            frmDocsMerchandise final = OpenDocs(settings, 30);
            Assert.True(final.ReadAndDisplayRecord(1, Scalar(con, "SELECT MAX(IdDoc) FROM tblDocs WHERE IdDocType=30").ToString()));
            // The insert menu opens the part invoice dialog; the number is typed and accepted, and
            // no message box may show.
            Assert.Empty(WithModal<frmDocsMerchandise_PartInvoice>(p =>
            {
                Dialogs.Field<Control>(p, "ptxtIdDoc").Text = part.ToString();
                Dialogs.Call(p, "btnOk_Click", p, EventArgs.Empty);
            }, () => Dialogs.Call(final, "mnuInsert_PartInvoice_Click", final, null)));
            return final;
        }

        // The final invoice's preview (Seitenvorschau) shows no error and fills the template "Standard" and the part
        // invoices' table 2000, the part invoice deducted.
        [Fact]
        public void FinalInvoice_Preview_FillsTheTemplateWithItsPartInvoices()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                AppSettings.TemplatesPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                AppSettings.FieldsPath = AppSettings.TemplatesPath + "Fields/";
                frmDocsMerchandise final = FinalInvoiceWithPartInvoice(settings, con);
                string preview = null;
                var texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // The preview opens a report editor; Last takes the newest one.
                    Dialogs.Call(final, "mnuDoc_Preview_Click", final, null);
                    frmReportsEditor editor = Application.OpenForms.OfType<frmReportsEditor>().Last();
                    // The text is read and the editor disposed while message boxes are still being
                    // answered.
                    preview = editor.SDTextControl.TextControl.Text;
                    editor.Dispose();
                });
                Assert.Empty(texts);
                Assert.Contains("Huber GmbH", preview);
                Assert.Contains("Teilrechnungen", preview);
                Assert.DoesNotContain("<", preview);
                // 302.00 net / 352.20 gross less the part invoice's 100.00 net / 120.00 gross.
                Assert.Contains("Restbetrag netto " + 202.0.ToString("N2"), preview);
                Assert.Contains("Restbetrag brutto " + 232.2.ToString("N2"), preview);
                final.Dispose();
                settings.CloseConnection();
            }
        }

        // A double click on the shown final invoice's part invoice opens it in the "Teilrechnung" dialog; the grid shows the
        // part invoices anew after the dialog and paints.
        [Fact]
        public void FinalInvoice_PartInvoiceDoubleClicked_GridPaintsAfterTheDialog()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // The part invoice is invoice 1 and the final invoice is 2; the screen that built
                // them is dropped.
                FinalInvoiceWithPartInvoice(settings, con).Dispose();
                var final = new frmDocsMerchandise(settings, 30) { Tag = "IdDocType=30" };
                final.Show();
                Assert.True(final.ReadAndDisplayRecord(1, "2"));
                // The first child of the part invoices control is the DataGridView that gets
                // clicked.
                var grid = (DataGridView)Dialogs.Field<Control>(final, "grdPartInvoices").Controls[0];
                // A cell of the first row is put into edit mode, so the double click opens the
                // dialog while a cell is being edited.
                grid.CurrentCell = grid[3, 0];
                grid.BeginEdit(true);
                Assert.Empty(WithModal<frmDocsMerchandise_PartInvoice>(p => Dialogs.Call(p, "btnOk_Click", p, EventArgs.Empty),
                    () => Dialogs.Call(final, "grdPartInvoices_DoubleClick", grid, EventArgs.Empty)));
                // Drawing the grid into a bitmap forces a paint; an exception here fails the test.
                grid.DrawToBitmap(new System.Drawing.Bitmap(grid.Width, grid.Height), new System.Drawing.Rectangle(0, 0, grid.Width, grid.Height));
                // After the dialog the grid lists the one linked part invoice again.
                Assert.Equal(1, grid.RowCount);
                final.Dispose();
                settings.CloseConnection();
            }
        }
    }
}
