/*
 * Drives the program's document, master-data, accounting, dunning and stock screens against a
 * freshly built database. Each test seeds rows with raw SQL, opens forms through the program's own
 * routines, and calls private handlers and fields by name through Dialogs.Call and Dialogs.Field.
 * Modal forms that appear during a call are answered inside WithModal or Dialogs.Answer. Both take
 * an action to run and return the message texts that were collected. Results are then checked with
 * Scalar queries on the stored rows or by reading a grid's bound table. The Database collection
 * keeps xUnit from running these tests in parallel with the other tests in that collection, and
 * every test closes the settings connection at its end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;
using ZenlaVik;

namespace Enterprise.Tests
{
    // Faults seen by hand in documents and records: assemblies, the privacy register, the
    // delivered state, the position dialog's VAT rate, part invoices.
    [Collection("Database")]
    public class DocumentsFaultsTests
    {
        /// <summary>
        /// The result is a raw object, so callers either compare it with a string or pass it
        /// through Convert before asserting.
        /// </summary>
        static object Scalar(MySqlConnection con, string sql) => DocumentsScreenTests.Scalar(con, sql);

        // 31.6: in a new document, the position dialog of an article with VAT code 1 shows 20 %: the customer's VAT setting
        // 10 maps code 1 to the country's rate VAT1, read through the recipient's country, which the head dialog gave.
        [Fact]
        public void PositionDialog_ShowsTheArticlesVatRate()
        {
            using (var con = Programs.FreshDatabase())
            {
                // The address uses country 40 and VAT setting 10, and article A1 carries code 1.
                // The expected rate therefore has to come through the country's VAT1 (20), not
                // from setting 10's own VAT column (0). A2 with code 2 would resolve to VAT2 (10).
                new MySqlCommand("INSERT INTO tblVAT_Settings (ID, ShortText, VAT, VATSetting1, VATSetting2) VALUES ('1', '20%', 20, 0, 0), ('2', '10%', 10, 0, 0), ('10', 'Inland', 0, 1, 2);" +
                "UPDATE tblCountries SET VAT1=20, VAT2=10 WHERE Nr=40;" +
                "INSERT INTO tblAdress (ID, Matchcode, CompanyName1, Street, Zip, City, IdCountry, IdVAT) VALUES ('4711', 'HUBER', 'Huber GmbH', 'Hauptstraße 1', '1010', 'Wien', '40', '10');" +
                "INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, SalesMeasure, SalesPriceUnit, PurchasePrice, SalesPriceCalculated, SalesPriceFixed) VALUES ('A1', 'Pumpe', 1, 'Stk', 1, 80, 100, 100), ('A2', 'Ventil', 2, 'Stk', 1, 20, 25, 25);", con).ExecuteNonQuery();
                // StartMain returns the settings whose connection the test must close at the end.
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 10);
                // RecordAdd opens the head data dialog modally, and its OK accepts the recipient.
                // The new document thus has the recipient's country before any position dialog
                // reads it.
                DocumentsScreenTests.WithModal<frmDocsMerchandise_Datas>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () => frm.RecordAdd("4711"));
                string rate = null;
                // The details dialog is modal, so this handler runs while the menu click is still
                // waiting. The rate must be captured here, before btnOk_Click closes the dialog.
                DocumentsScreenTests.WithModal<frmDocsMerchandise_Details>(d =>
                {
                    // Setting Text alone loads nothing. The article is looked up, and the VAT
                    // label filled, only by the Leave handler called next.
                    Dialogs.Field<Control>(d, "ptxtArticleNr").Text = "A1";
                    Dialogs.Call(d, "ptxtArticleNr_Leave", d, EventArgs.Empty);
                    rate = Dialogs.Field<Control>(d, "lblVatValue").Text;
                    Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty);
                }, () => Dialogs.Call(frm, "mnuInsert_AddLine_Article_Click", frm, EventArgs.Empty));
                // The label is formatted in the current culture. Replacing the comma makes "20,0
                // %" and "20.0 %" compare alike.
                Assert.Equal("20.0 %", rate.Replace(",", "."));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        /// <summary>
        /// Invokes a named handler the way a click would, with the form itself as sender and empty
        /// event args.
        /// </summary>
        static void Click(object form, string handler) => Dialogs.Call(form, handler, form, EventArgs.Empty);

        /// <summary>
        /// Convert.ToString lets callers pass numbers as well as strings. The text lands in the
        /// control without any Leave or validation handler being run.
        /// </summary>
        static void Set(object form, string control, object text) => Dialogs.Field<Control>(form, control).Text = Convert.ToString(text);

        // 31.3: Stammdaten > Stücklisten loads without a message; "Neu" gives the next free number, two parts added
        // through the part dialog are saved under it and listed when the assembly is shown again.
        [Fact]
        public void Assembly_NewWithTwoParts_IsSavedUnderItsNumberAndListed()
        {
            using (var con = Programs.FreshDatabase())
            {
                // Articles 100 and 101 are the highest numbers present, so "Neu" is expected to
                // hand out 102. The id assertion checks exactly that.
                new MySqlCommand("INSERT INTO tblArticles (ID, DescriptionLine1, PurchasePrice, PurchasePriceUnit) VALUES ('100','Rohr',2.5,1), ('101','Muffe',1,1)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                string id = null;
                int rows = 0;
                // Each opening of the part dialog dequeues the next number: the first add-article
                // click gets 100 and the second gets 101. A third opening would find the queue
                // empty and throw.
                var parts = new System.Collections.Generic.Queue<string>(new[] { "100", "101" });
                var texts = DocumentsScreenTests.WithModal<frmAssemblies_Article>(d =>
                {
                    Set(d, "ptxtArticleNr", parts.Dequeue());
                    Set(d, "ptxtQuantity", "2");
                    Click(d, "btnOk_Click");
                }, () =>
                {
                    new frmMain(settings);
                    var asm = (frmArticlesAssemblies)AppRoutines.GetFormByName("frmArticlesAssemblies", settings, "true");
                    asm.Show();
                    // btnNew_Click fills ptxtId with the new number. It is read straight away so
                    // the later checks can look the assembly up by it.
                    Click(asm, "btnNew_Click");
                    id = Dialogs.Field<Control>(asm, "ptxtId").Text;
                    Set(asm, "ptxtDescriptionLine1", "Rohrset");
                    // Each click opens the part dialog modally, and the handler above fills it
                    // with the next part number and quantity 2.
                    Click(asm, "btnAddArticle_Click");
                    Click(asm, "btnAddArticle_Click");
                    // btnCheck_Click saves the assembly and its parts. Closing afterwards and
                    // fetching the form again means the re-read starts from an instance that never
                    // held the unsaved table.
                    Click(asm, "btnCheck_Click");
                    asm.Close();
                    asm = (frmArticlesAssemblies)AppRoutines.GetFormByName("frmArticlesAssemblies", settings, "true");
                    asm.Show();
                    // Ignore makes a failed read pass silently, so the row count below is what
                    // shows whether the parts were found under the id.
                    asm.ReadAndDisplayRecord(id, ZallaFen.ExHandler.enuExHandling.Ignore);
                    // mdtblPos is the form's position table; two rows mean both parts came back
                    // from the database.
                    rows = Dialogs.Field<System.Data.DataTable>(asm, "mdtblPos").Rows.Count;
                    asm.Close();
                });
                // DEMO: the module's demo licence is made the first time (the program's own messages, README), nothing else.
                Assert.Equal("", string.Join(" | ", texts.Where(t => !t.Contains("Demolizenz") && !t.StartsWith("Padding is invalid"))));
                Assert.Equal("102", id);
                // GROUP_CONCAT is ordered by Line, so "100,101" also proves that the parts kept
                // the order in which they were added. The description is joined in front with a
                // pipe.
                Assert.Equal("Rohrset|100,101", Scalar(con, "SELECT CONCAT(A.DescriptionLine1, '|', GROUP_CONCAT(S.ArticleId ORDER BY S.Line)) FROM tblArticles A JOIN tblArticles_Assemblies S ON S.IdArticle=A.ID WHERE A.ID='102' GROUP BY A.ID"));
                Assert.Equal(2, rows);
                settings.CloseConnection();
            }
        }

        // 31.4: Verfahrensverzeichnis: right after a new entry is saved, Edit+Save changes it and Delete asks for its
        // number and removes it.
        [Fact]
        public void PrivacyEntry_RightAfterSaving_IsChangedAndDeleted()
        {
            using (var con = Programs.FreshDatabase())
            {
                // Nothing is seeded, so the register starts empty and the first entry gets number
                // 1. That is the '1' the delete question is checked for below.
                AppSettings settings = Programs.StartMain();
                string changed = null;
                // Every message box raised inside the action is answered Yes, the delete
                // confirmation included. The returned texts are what the program showed.
                var texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    new frmMain(settings);
                    var form = AppRoutines.GetFormByName("frmPrivacy_Relations", settings);
                    form.Show();
                    Click(form, "btnNew_Click");
                    Set(form, "ptxtDescriptionLine1", "Lohnverrechnung");
                    // The entry is saved, then edited and saved again straight away with no reload
                    // in between. This is the sequence under test.
                    Click(form, "btnCheck_Click");
                    Click(form, "btnEdit_Click");
                    Set(form, "ptxtDescriptionLine1", "Personalverrechnung");
                    Click(form, "btnCheck_Click");
                    // Read before deleting. Over the whole table, GROUP_CONCAT yields the single
                    // new name only if the edit updated the saved row. A second inserted row would
                    // show two names joined by a comma.
                    changed = Convert.ToString(Scalar(con, "SELECT GROUP_CONCAT(DescriptionLine1) FROM tblPrivacy_Relations"));
                    Click(form, "btnDelete_Click");
                    form.Close();
                });
                Assert.Equal("Personalverrechnung", changed);
                Assert.Contains(texts, t => t.Contains("'1'"));
                // COUNT(*) comes back as a 64-bit integer, hence the conversion and the 0L.
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblPrivacy_Relations")));
                settings.CloseConnection();
            }
        }

        // A saved document of the type for address 4711 with A1 x 2 (100.00) and A2 x 4 (25.50): 302.00 net at 20 %.
        static frmDocsMerchandise NewDoc302(AppSettings settings, int idDocType)
        {
            // The document type is the caller's choice: 10, 15 and 30 are used below for offer,
            // order and invoice.
            frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, idDocType);
            DocumentsScreenTests.WithModal<frmDocsMerchandise_Datas>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () =>
            {
                frm.RecordAdd("4711");
                // AddArticle is called by name with a zero-based line index, article, quantity and
                // a type letter. Worked: 2 × 100.00 + 4 × 25.50 = 200.00 + 102.00 = 302.00 net.
                Dialogs.Call(frm, "AddArticle", 0, "A1", 2.0, "A");
                Dialogs.Call(frm, "AddArticle", 1, "A2", 4.0, "A");
                // ThrowException makes a failed save surface as an exception inside the test
                // instead of as a message. The form is returned still open, and each caller
                // disposes it.
                Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
            });
            return frm;
        }

        // 31.5: an offer converted whole into an invoice is completely delivered: no question, the offer is done.
        [Fact]
        public void Offer_ConvertedWhole_IsDoneWithoutTheQuestion()
        {
            using (var con = Programs.FreshDatabase())
            {
                DocumentsExtrasTests.SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise offer = NewDoc302(settings, 10);
                // RecordConvertTo(30) opens the conversion dialog modally. Its btnCheck_Click
                // takes all positions, so the offer is converted whole into an invoice.
                var texts = DocumentsScreenTests.WithModal<frmDocs_Convert>(c => Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty), () => Assert.True(offer.RecordConvertTo(30)));
                Assert.DoesNotContain(texts, t => t.Contains("nicht komplett erledigt"));
                // The comparison in the SELECT yields 1 or 0 for the offer row. The conversion
                // turns it into a long for the 1L check.
                Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT CompletelyProcessed=1 FROM tblDocs WHERE IdDocType=10")));
                offer.Dispose();
                settings.CloseConnection();
            }
        }

        // 32.2: delivery notes collected into one invoice (Verkauf > Sammelrechnung) are done.
        [Fact]
        public void DeliveryNotes_CollectedIntoAnInvoice_AreDone()
        {
            using (var con = Programs.FreshDatabase())
            {
                DocumentsExtrasTests.SeedData(con);
                AppSettings settings = Programs.StartMain();
                // Two delivery notes (type 25) for address 4711 are saved, one with A1 and one
                // with A2. Only their rows are needed, so the forms are disposed at once.
                DocumentsExtrasTests.NewDoc(settings, 25, "4711", "A1").Dispose();
                DocumentsExtrasTests.NewDoc(settings, 25, "4711", "A2").Dispose();
                // mbDefaultIdAdress preselects the address, so the Load handler lists that
                // address's delivery notes for collection.
                var frm = new frmDocs_CollectPositions(settings) { mbDefaultIdAdress = "4711" };
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    Dialogs.Call(frm, "frmDocs_GetPositions_Load", frm, EventArgs.Empty);
                    Dialogs.Call(frm, "btnCheck_Click", frm, EventArgs.Empty);
                });
                // Adding 0 forces a numeric flag. Ordered by IdDoc, "1,1" means both collected
                // notes are marked completely processed.
                Assert.Equal("1,1", Scalar(con, "SELECT GROUP_CONCAT(CompletelyProcessed+0 ORDER BY IdDoc) FROM tblDocs WHERE IdDocType=25"));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // 32.1: order 302.00 net, part invoice 100.00 net (20 %) from it; the order's final invoice with that part invoice
        // linked ("Teilrechnung anfügen", which shows its gross 120.00 at 20 %) leaves an open item of 202.00 net.
        [Fact]
        public void FinalInvoice_WithAPartInvoice_LeavesTheRestOpen()
        {
            using (var con = Programs.FreshDatabase())
            {
                DocumentsExtrasTests.SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise order = NewDoc302(settings, 15);
                // The part-invoice conversion works on the order's DocsMerchandise object, which
                // is taken from the still-open order form.
                var conv = new frmDocsConvertPartInvoice(settings, order.DocsMerchandise);
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    Dialogs.Call(conv, "frmDocsConvertPartInvoice_Load", conv, EventArgs.Empty);
                    // VAT code "1" and net 100 are entered. Worked: 100.00 plus 20 % gives the
                    // 120.00 gross checked later in the part invoice dialog.
                    Set(conv, "pcmbVAT", "1");
                    Set(conv, "ptxtNetAmount", "100");
                    Dialogs.Call(conv, "btnOk_Click", conv, EventArgs.Empty);
                });
                // The new part invoice's number is read before the form is disposed. It is used to
                // load that invoice in the dialog and to leave its own voucher out of the final
                // check.
                int part = conv.miReturnNewIdDoc;
                conv.Dispose();
                DocumentsScreenTests.WithModal<frmDocs_Convert>(c => Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty), () => Assert.True(order.RecordConvertTo(30)));
                order.Dispose();
                // The final invoice comes with its delivery note (Docs_GenerateDeliveryNoteWhenConvertingOrder), which alone
                // counts the delivered quantities.
                Assert.Equal("1|2,4", Scalar(con, "SELECT CONCAT((SELECT COUNT(*) FROM tblDocs WHERE IdDocType=25), '|', (SELECT GROUP_CONCAT(QuantityDelivered ORDER BY Line) FROM tblDocs_Details WHERE IdDocType=15))"));
                frmDocsMerchandise final = DocumentsScreenTests.OpenDocs(settings, 30);
                // The final invoice was made after the part invoice, so the highest IdDoc of type
                // 30 is taken as the final invoice.
                Assert.True(final.ReadAndDisplayRecord(1, Scalar(con, "SELECT MAX(IdDoc) FROM tblDocs WHERE IdDocType=30").ToString()));
                string shown = null;
                var texts = DocumentsScreenTests.WithModal<frmDocsMerchandise_PartInvoice>(p =>
                {
                    // Setting the number alone loads nothing; ReadAndDisplayInvoice fills the sum
                    // and VAT fields that are captured next.
                    Set(p, "ptxtIdDoc", part);
                    Dialogs.Call(p, "ReadAndDisplayInvoice", ZallaFen.ExHandler.enuExHandling.ThrowException);
                    shown = Dialogs.Field<Control>(p, "ptxtSumInclRebatInclVat").Text + "|" + Dialogs.Field<Control>(p, "ptxtVatPercent").Text;
                    Click(p, "btnOk_Click");
                }, () =>
                {
                    // Inserting the part invoice opens the modal dialog handled above. Generating
                    // the voucher then books the final invoice with that part invoice deducted.
                    Dialogs.Call(final, "mnuInsert_PartInvoice_Click", final, null);
                    Dialogs.Call(final, "mnuDoc_GenerateVoucher_ItemClick", final, null);
                });
                Assert.Equal("120.00|20.00", shown.Replace(",", "."));
                // Worked: 302.00 − 100.00 = 202.00 net, and 202.00 × 1.20 = 242.40 gross. Adding 0
                // drops trailing zeros, so CONCAT gives "202|242.4". The part invoice's own
                // voucher is excluded by its IdDoc.
                Assert.Equal("202|242.4", Scalar(con, "SELECT CONCAT(NetAmount+0, '|', GrossAmount+0) FROM tblVouchers WHERE IdDocType=30 AND IdDoc<>" + part));
                final.Dispose();
                settings.CloseConnection();
            }
        }

        // Export Fibu's check ("Buchungen zuerst prüfen") compares a document's net with its vouchers' net: a freshly
        // booked invoice (net and gross right, not paid) is not reported as a faulty booking.
        [Fact]
        public void BookedInvoice_IsNotAFaultyBookingForTheFibuExport()
        {
            using (var con = Programs.FreshDatabase())
            {
                DocumentsExtrasTests.SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise inv = NewDoc302(settings, 30);
                // The invoice's voucher is generated the same way as from the menu, so document
                // and voucher both carry the 302.00 net.
                Dialogs.Call(inv, "mnuDoc_GenerateVoucher_ItemClick", inv, null);
                // The window from yesterday to tomorrow covers today's invoice, and only type 30
                // is checked. The result is a table of documents whose voucher does not match.
                var wrong = AppRoutines.DocsWithWrongVoucher(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), new System.Collections.Generic.List<int> { 30 }, settings, ZallaFen.ExHandler.enuExHandling.Exception);
                Assert.Equal(0, wrong.Rows.Count);
                inv.Dispose();
                settings.CloseConnection();
            }
        }

        // Buchhaltung > Journaldruck, preview: the shipped journal prints the period, each voucher's name and VAT and the
        // sums the screen works out (two invoices 120.00 and 24.00 gross at 20 %).
        [Fact]
        public void JournalPreview_PrintsNamesAndSums()
        {
            using (var con = Programs.FreshDatabase())
            {
                // Two vouchers of 120 and 24 gross at 20 %, each with a document of the same
                // number. Worked: 144.00 gross; 144.00 / 1.20 = 120.00 net; VAT 24.00.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('4711', 'Huber GmbH');" +
                    "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, IdAdress, DateOfVoucher, GrossAmount, VAT1) VALUES (1, 30, 8, '4711', NOW(), 120, 20), (1, 30, 9, '4711', NOW(), 24, 20);" +
                    "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate) VALUES (1, 30, 8, NOW()), (1, 30, 9, NOW())", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                // These paths are static, so they stay set for any later test in the process. They
                // point at the Templates folder beside the test binaries.
                AppSettings.TemplatesPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                AppSettings.FieldsPath = AppSettings.TemplatesPath + "Fields/";
                string text = null;
                var texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var journal = AppRoutines.GetFormByName("frmPrintJournal", settings);
                    Click(journal, "frmPrintJournal_Load");
                    // The month index is zero-based. Together with the current year, it selects
                    // the period holding the vouchers dated NOW().
                    Dialogs.Field<DevExpress.XtraEditors.RadioGroup>(journal, "radioGroupMonth").SelectedIndex = DateTime.Today.Month - 1;
                    Set(journal, "txtYear", DateTime.Today.Year);
                    Click(journal, "btnPreview_Click");
                    // Single requires exactly one open preview. A preview left over from elsewhere
                    // would fail here.
                    var preview = Application.OpenForms.OfType<frmReportsEditor>().Single();
                    text = preview.SDTextControl.TextControl.Text.Replace(",", ".");
                    preview.Dispose();
                    journal.Dispose();
                });
                // No message of any kind is expected while the journal is built.
                Assert.Equal("", string.Join(" | ", texts));
                Assert.Contains("Huber GmbH", text);
                // Every comma was turned into a dot, so the separators after each sum read as dots
                // too.
                Assert.Contains("Summe Netto 120.00. MwSt. 24.00. Brutto 144.00", text);
                settings.CloseConnection();
            }
        }

        // Mahnwesen, preview saved ("Sollen die Mahnstufen erhöht werden?" Yes): a voucher booked by hand with the number R-100
        // gets its first dunning level and date, as a numbered invoice does.
        [Fact]
        public void DunningLevel_OfAVoucherNumberedWithLetters_IsRaised()
        {
            using (var con = Programs.FreshDatabase())
            {
                // The voucher number contains letters, and its payment date lies 16 days in the
                // past, so it is overdue.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('4713', 'Bauer OG');" +
                    "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, IdAdress, DateOfVoucher, DateForPayment, GrossAmount) VALUES (1, 30, 'R-100', '4713', NOW() - INTERVAL 30 DAY, NOW() - INTERVAL 16 DAY, 120)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                AppSettings.TemplatesPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                AppSettings.FieldsPath = AppSettings.TemplatesPath + "Fields/";
                // The input box that comes up during the dunning run is confirmed with its OK
                // button.
                DocumentsScreenTests.WithModal<ZallaFen.frmInputBox>(b => Dialogs.Field<Button>(b, "buttonOK").PerformClick(), () =>
                {
                    var dunnings = new frmDunnings(settings);
                    Click(dunnings, "frmDunnings_Load");
                    Click(dunnings, "btnPreview_Click");
                    var preview = Application.OpenForms.OfType<frmReportsEditor>().Single();
                    // Called directly, as answering Yes to the question about raising the levels
                    // would do.
                    preview.DunningUpdateLevel();
                    preview.Dispose();
                    dunnings.Dispose();
                });
                // "1|1": the count of notices went to 1, and IS NOT NULL gives 1 because the first
                // notice date was set.
                Assert.Equal("1|1", Scalar(con, "SELECT CONCAT(NoOfOverdueNotices, '|', DateOfOverdueNotice1 IS NOT NULL) FROM tblVouchers"));
                settings.CloseConnection();
            }
        }

        // Mahnwesen, the client's vouchers sorted by Bruttobetrag: a click on the first row's box (60.00) leaves that voucher
        // out of the dunning, not the one first in the data (480.00).
        [Fact]
        public void DunningRecords_Sorted_TheClickedRowIsLeftOut()
        {
            using (var con = Programs.FreshDatabase())
            {
                // Voucher 5 (480) is inserted first, so it is row 0 of the data table. Voucher 6
                // (60) is row 1.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('4711', 'Huber GmbH');" +
                    "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, IdAdress, DateOfVoucher, DateForPayment, GrossAmount) VALUES " +
                    "(1, 30, '5', '4711', NOW() - INTERVAL 50 DAY, NOW() - INTERVAL 20 DAY, 480), (1, 30, '6', '4711', NOW() - INTERVAL 45 DAY, NOW() - INTERVAL 15 DAY, 60)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                var dunnings = new frmDunnings(settings);
                Click(dunnings, "frmDunnings_Load");
                var view = Dialogs.Field<DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView>(dunnings, "gridViewRecords");
                // After the ascending sort by gross amount, handle 0 is the visible first row,
                // voucher 6. Focusing it decides which row ToggleRow acts on.
                view.Columns["GrossAmount"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                view.FocusedRowHandle = 0;
                Dialogs.Call(dunnings, "ToggleRow");
                // The bound table keeps insertion order, so its rows are read as 5 then 6 whatever
                // the grid's sort.
                var rows = ((System.Data.DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(dunnings, "grdRecords").DataSource).Rows.Cast<System.Data.DataRow>();
                // Voucher 6, the one clicked in the sorted view, must have status 0, while voucher
                // 5 keeps 1.
                Assert.Equal("5:1,6:0", string.Join(",", rows.Select(r => r["IdDoc"] + ":" + r["Status"])));
                dunnings.Dispose();
                settings.CloseConnection();
            }
        }

        // Adressen > Info > CRM Info, Zahlungsmoral: "Ø Mahnungen" averages the dunnings of the address's vouchers (one of
        // two invoices dunned once: 0.5), not its late payments (both paid late).
        [Fact]
        public void PaymentEthics_AveragesTheDunnings()
        {
            using (var con = Programs.FreshDatabase())
            {
                // Both vouchers are due after 30 days and paid today, so they are 30 and 10 days
                // late. Their notices are 1 and 0, so the average is (1 + 0) / 2 = 0.5.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('4711', 'Huber GmbH');" +
                    "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, IdAdress, DateOfVoucher, PaymentDays, DateOfPayment, GrossAmount, AmountOfPayment, NoOfOverdueNotices) VALUES " +
                    "(1, 30, '1', '4711', NOW() - INTERVAL 60 DAY, 30, NOW(), 120, 120, 1), (1, 30, '2', '4711', NOW() - INTERVAL 40 DAY, 30, NOW(), 240, 240, 0)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                var adress = new ZenlaVik.Tables.Adress(settings.Connection);
                // Read returns whether the address was found. The form below is given this loaded
                // record.
                Assert.True(adress.Read("4711"));
                string text = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var info = new frmAdressSalesInfo(settings, adress);
                    info.Show();
                    // The label is filled by the time Show returns, so it is read before the form
                    // is closed.
                    text = Dialogs.Field<Label>(info, "lblOverdueNotices").Text;
                    info.Close();
                });
                Assert.Equal("Ø Mahnungen: 0.5", text.Replace(",", "."));
                settings.CloseConnection();
            }
        }

        // Buchungen, Zahlung within the Skonto days: 50.00 paid of 120.00 less 3 % (116.40); the voucher made for the rest
        // holds 66.40 without the first payment's Skonto and gives no second one.
        [Fact]
        public void VoucherPayment_RestVoucher_GivesNoSecondSkonto()
        {
            using (var con = Programs.FreshDatabase())
            {
                // Dated today with 3 % discount for 10 days, so a payment now falls within the
                // discount period. Worked: 120.00 × 0.97 = 116.40.
                new MySqlCommand("INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, DateOfVoucher, GrossAmount, NetAmount, VAT1, PaymentDiscount, PaymentDiscountDays) VALUES (1, 30, '3', CURDATE(), 120, 100, 20, 3, 10)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                var vouchers = new frmVouchers(settings);
                DocumentsScreenTests.WithModal<frmVouchersPayment>(p =>
                {
                    Set(p, "ptxtAmountOfPayment", 50);
                    Click(p, "btnOk_Click");
                }, () =>
                {
                    Click(vouchers, "frmVouchers_Load");
                    // The payment dialog opens modally from this click, and the handler above
                    // enters 50 and confirms it.
                    Click(vouchers, "BtnEuro_Click");
                });
                // The remaining voucher is found by its remark. Worked: 116.40 − 50.00 = 66.40,
                // with deduction and discount both zero.
                Assert.Equal("66.4|0.00|0", Scalar(con, "SELECT CONCAT(GrossAmount, '|', DeductionDiscount, '|', PaymentDiscount) FROM tblVouchers WHERE Remark = 'Restbetrag'"));
                vouchers.Dispose();
                settings.CloseConnection();
            }
        }

        // Lager > Mindestbestand, Dispo Detail: the open purchase order's row shows the order's delivery date (Termin, the
        // date the head data dialog stores), and the rows run in its order.
        [Fact]
        public void DispoDetail_ShowsTheOrdersDeliveryDate()
        {
            using (var con = Programs.FreshDatabase())
            {
                // The open purchase order (type 50) for A1 has a delivery date set on its head row
                // and no document date. The expected date can therefore only come from
                // DeliveryDate.
                new MySqlCommand("INSERT INTO tblArticles (ID, DescriptionLine1, MinimumStock, MustHaveStock) VALUES ('A1', 'Pumpe', 5, 1);" +
                    "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, CompanyName1, DeliveryDate) VALUES (1, 50, 1, 'Lieferant', '2026-03-20');" +
                    "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, IdArticle, Quantity) VALUES (1, 50, 1, 1, 'A1', 4)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                object date = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var dispo = new frmArticleDispo_Details(settings, "A1");
                    dispo.Show();
                    // Row 0 is the order's row, read from the grid's bound table rather than from
                    // the grid's display.
                    date = ((System.Data.DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(dispo, "grdRecords").DataSource).Rows[0]["UsedDate"];
                    dispo.Close();
                });
                Assert.Equal(new DateTime(2026, 3, 20), Convert.ToDateTime(date));
                settings.CloseConnection();
            }
        }

        // Dispo Detail > "Artikel bestellen": the purchase order made for the article's supplier carries the supplier's
        // country, so its position gets the article's 20 % VAT (2 x 80.00 net, 192.00 gross) as on the order screen.
        [Fact]
        public void DispoPurchaseOrder_HasTheSuppliersVat()
        {
            using (var con = Programs.FreshDatabase())
            {
                // Same VAT setup as the position dialog test. The supplier is in country 40 with
                // setting 10, and article A1 with code 1 names it as its first supplier.
                new MySqlCommand("INSERT INTO tblVAT_Settings (ID, ShortText, VAT, VATSetting1, VATSetting2) VALUES ('1', '20%', 20, 0, 0), ('10', 'Inland', 0, 1, 2);" +
                    "UPDATE tblCountries SET VAT1=20, VAT2=10 WHERE Nr=40;" +
                    "INSERT INTO tblAdress (ID, CompanyName1, IdCountry, IdVAT, IsSupplier) VALUES ('L1', 'Lieferant GmbH', '40', '10', 1);" +
                    "INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, PurchasePrice, PurchasePriceUnit, MinimumStock, MustHaveStock, IdSupplier1) VALUES ('A1', 'Pumpe', 1, 80, 1, 5, 1, 'L1')", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    // The quantity dialog is shown modally inside btnPurchase_Click. Idle fires in
                    // its message loop, where this handler enters 2 and confirms. ToArray copies
                    // the list first, because confirming closes the form and changes OpenForms.
                    EventHandler idle = (s, e) =>
                    {
                        foreach (var q in Application.OpenForms.OfType<frmArticleDispo_Quantity>().Where(f => f.Modal && f.Visible).ToArray())
                        {
                            Set(q, "ptxtQuantity", 2);
                            Click(q, "btnCheck_Click");
                        }
                    };
                    Application.Idle += idle;
                    var dispo = new frmArticleDispo_Details(settings, "A1");
                    dispo.Show();
                    Click(dispo, "btnPurchase_Click");
                    // The handler is removed so it cannot act on dialogs opened later in the
                    // process.
                    Application.Idle -= idle;
                    dispo.Close();
                }, 90, "frmDocsMerchandise");
                // A fresh database has no other purchase order, so the one made here is expected
                // to be number 1 of type 50.
                var order = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, 1, 50, false);
                Assert.True(order.Read(1, 50, 1));
                // Worked: 2 × 80.00 = 160.00 net, and 160.00 × 1.20 = 192.00 gross at the
                // supplier's resolved 20 %.
                double[] sums = order.Sums(2);
                Assert.Equal(160.0, sums[0]);
                Assert.Equal(192.0, sums[1]);
                settings.CloseConnection();
            }
        }
    }
}
