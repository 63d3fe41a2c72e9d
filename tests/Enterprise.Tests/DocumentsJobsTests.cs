/*
 * End-to-end tests for the document jobs that run beside the document screen: collecting delivery
 * notes or goods receipts into one invoice, part invoices from an order, document versions,
 * partial deliveries, conversions that book stock, previews from the shipped templates and the
 * consumption matrix. Each test starts from a fresh database, seeds it through the shared seed of
 * the extras tests, starts the main program for its settings, drives forms by calling their
 * private handlers, and checks the outcome with SQL against the same connection. Message boxes and
 * modal forms are answered by the Dialogs and WithModal helpers, which hand back the texts shown
 * so tests can assert on them. Every test closes the settings' connection at its end so the next
 * fresh database starts clean.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;
using ZenlaVik;

namespace Enterprise.Tests
{
    // Document jobs beside the document screen: collecting delivery notes into an invoice.
    [Collection("Database")]
    public class DocumentsJobsTests
    {
        /// <summary>
        /// Reuses the seed of the extras tests, so address 4711 and articles such as A1 and A2
        /// exist here under the same keys those tests use.
        /// </summary>
        static void SeedData(MySqlConnection con) => DocumentsExtrasTests.SeedData(con);

        // A document of the type for address 4711 with one article position, made through the document screen.
        static void NewDoc(AppSettings settings, int idDocType, string idArticle) => DocumentsExtrasTests.NewDoc(settings, idDocType, "4711", idArticle).Dispose();

        /// <summary>
        /// Two delivery notes (type 25) for the same address are collected into one invoice (type
        /// 30), and the new invoice must list both articles in line order.
        /// </summary>
        [Fact]
        public void CollectPositions_TwoDeliveryNotes_BecomeOneInvoice()
        {
            // Disposing the fresh database connection at the end of the block ends the test's own
            // SQL access; the program's connection is closed separately through the settings.
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // NewDoc disposes its screen right away, so only the saved rows remain for the
                // collect form to find.
                NewDoc(settings, 25, "A1");
                NewDoc(settings, 25, "A2");
                // As the sales administration opens it: the address suggested, then "start" (answered Yes).
                var frm = new frmDocs_CollectPositions(settings) { mbDefaultIdAdress = "4711" };
                // Load must run before the check button so the form has filled its list for the
                // suggested address; the Yes answer confirms the start question, whose text is the
                // only one collected.
                var texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    Dialogs.Call(frm, "frmDocs_GetPositions_Load", frm, EventArgs.Empty);
                    Dialogs.Call(frm, "btnCheck_Click", frm, EventArgs.Empty);
                });
                Assert.Equal("Vorgang starten \n Den gewünschten Vorgang starten?", string.Join("|", texts));
                // The invoice is found through the number the form returns in mbGeneratedIdDoc;
                // the filter on a non-empty IdArticle skips text-only lines, so only the article
                // lines A1 and A2 count, joined in line order.
                Assert.Equal("A1,A2", DocumentsScreenTests.Scalar(con, "SELECT GROUP_CONCAT(IdArticle ORDER BY Line) FROM tblDocs_Details WHERE IdArticle<>'' AND IdDocType=30 AND IdDoc=" + frm.mbGeneratedIdDoc));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // An unknown address in its address box (Return there runs the search button): the address search opens with it.
        [Fact]
        public void CollectPositions_UnknownAddress_OpensTheAddressSearch()
        {
            // No seed is loaded here, so address K999 cannot exist and the search has nothing to
            // find.
            using (var con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                var frm = new frmDocs_CollectPositions(settings);
                // Cancel closes whatever opens; the texts returned hold the search form's caption,
                // which shows the address search opened with zero hits.
                var texts = Dialogs.Answer(DialogResult.Cancel, () =>
                {
                    Dialogs.Call(frm, "frmDocs_GetPositions_Load", frm, EventArgs.Empty);
                    // The value must be in the address box before the search button runs, because
                    // the search takes it from there.
                    Dialogs.Field<Control>(frm, "txtSearchValue").Text = "K999";
                    Dialogs.Call(frm, "btnSearchAdress_Click", frm, EventArgs.Empty);
                }, 60, "frmAdressSearching");
                Assert.Equal("Adressen suchen - Anzahl Treffer: 0", string.Join("|", texts));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // "Versionen": DbTools' "Protokoll" makes the log table and its trigger and names it in the ini;
        // saving an offer again keeps its first lines there, and frmDocsVersions lists that version.
        [Fact]
        public void Versions_AfterDbToolsProtocol_ShowTheOffersFirstSave()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // Dropping the log table first means the protocol button has to create it and its
                // trigger itself, so the test does not pass on a table left from earlier runs.
                new MySqlCommand("DROP TABLE IF EXISTS tblDocs_Details_Log", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                string lines = null;
                // Yes answers the protocol confirmation; the first collected text is the
                // activation message checked after the block.
                var texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // DbTools gets its own opened connection, separate from the program's, and is
                    // disposed before the document screen opens, so the trigger exists before the
                    // offer is saved.
                    using (var db = new MySqlConnection(Programs.ConnectionString))
                    {
                        db.Open();
                        var tools = new DbTools.frmSQLStatements(db, false, settings.IniFileHandler);
                        Dialogs.Call(tools, "btnProtocoll_Click", tools, EventArgs.Empty);
                        tools.Dispose();
                    }
                    // Type 10 is used here as the offer whose saves are logged.
                    frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 10);
                    frm.RecordAdd("4711");
                    Dialogs.Call(frm, "AddArticle", 0, "A1", 2.0, "A");
                    // The first save stores only A1; the trigger does not fire yet because there
                    // is no earlier state to log.
                    Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                    frm.RecordEdit();
                    // Editing and adding A2 at line index 1 makes the second save replace the
                    // details, so the trigger logs the lines as they were, i.e. just A1.
                    Dialogs.Call(frm, "AddArticle", 1, "A2", 4.0, "A");
                    Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                    var versions = new frmDocsVersions(settings, frm.DocsMerchandise);
                    Dialogs.Call(versions, "frmDocsVersions_Load", versions, EventArgs.Empty);
                    // Exactly one version date is expected, since only the second save produced
                    // log rows; a third save would add a second date.
                    var dates = Dialogs.Field<System.Collections.Generic.List<string>>(versions, "mlstVersionDates");
                    Assert.Single(dates);
                    Dialogs.Call(versions, "DisplayVersion", dates[0]);
                    var rows = (System.Data.DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(versions, "grdRecords").DataSource;
                    // The grid's data source is read directly, so the check covers the rows of
                    // that version and not how the grid displays them.
                    lines = string.Join(",", rows.Rows.Cast<System.Data.DataRow>().Select(r => r["IdArticle"]));
                    versions.Dispose();
                    frm.Dispose();
                }, 60, "frmDocsMerchandise_Datas");
                Assert.Equal("A1", lines);
                Assert.Equal("Das Protokoll wurde aktiviert!", texts[0]);
                settings.CloseConnection();
            }
        }

        /// <summary>
        /// An order (type 15) of 2 x 100 net, that is 200, gets a part invoice of 60 net, and a
        /// later final invoice for the same article links that part invoice and shows it in its
        /// part invoice grid with 60 net, no VAT and 60 gross.
        /// </summary>
        [Fact]
        public void PartInvoice_FromOrder_IsDeductedInFinalInvoice()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // The order is made through the screen and then read back into a table object,
                // because the part invoice form takes the document object, not the screen.
                NewDoc(settings, 15, "A1"); // order, 2 x 100 net
                // Company and document number are read from the database, so the test does not
                // depend on which company or number the seed assigns.
                var order = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, Convert.ToInt32(DocumentsScreenTests.Scalar(con, "SELECT IdCompany FROM tblDocs WHERE IdDocType=15")), 15, false);
                Assert.True(order.Read(DocumentsScreenTests.Scalar(con, "SELECT IdDoc FROM tblDocs WHERE IdDocType=15").ToString(), ZallaFen.ExHandler.enuExHandling.ThrowException));
                // As the document screen opens it (double click on its part invoice grid): 60 net as part invoice.
                var conv = new frmDocsConvertPartInvoice(settings, order);
                // The part invoice form must show no message box; OK only answers ones that
                // appear, and the empty list proves none did.
                Assert.Empty(Dialogs.Answer(DialogResult.OK, () =>
                {
                    Dialogs.Call(conv, "frmDocsConvertPartInvoice_Load", conv, EventArgs.Empty);
                    // Before the first part invoice the form titles itself and suggests "1.
                    // Teilrechnung" as the first description line.
                    Assert.Equal("Teilrechnung erstellen|1. Teilrechnung", conv.Text + "|" + Dialogs.Field<Control>(conv, "ptxtDescriptionLine1").Text);
                    // The net amount is typed as text, as a user would; 60 out of the order's 200
                    // leaves 140 for the final invoice.
                    Dialogs.Field<Control>(conv, "ptxtNetAmount").Text = "60";
                    Dialogs.Call(conv, "btnOk_Click", conv, EventArgs.Empty);
                }));
                // The new part invoice must be an invoice whose source type is the order, with
                // specification 3010 and one line priced 60 after rounding.
                Assert.Equal("3010|60", DocumentsScreenTests.Scalar(con, "SELECT CONCAT(D.IdDocSpecification,'|',ROUND(P.PiecePrice)) FROM tblDocs D JOIN tblDocs_Details P ON P.IdDoc=D.IdDoc AND P.IdDocType=30 WHERE D.IdDocType=30 AND D.SourceIdDocType=15 AND D.IdDoc=" + conv.miReturnNewIdDoc));
                conv.Dispose();
                // The final invoice on its screen: "Teilrechnung anfügen" (no invoice number yet) links the part invoice,
                // which its part invoice list then shows, and a double click opens it with its own number.
                NewDoc(settings, 30, "A1");
                // MAX(IdDoc) picks the invoice just made by NewDoc, because the part invoice was
                // created before it and got the lower number.
                frmDocsMerchandise final = DocumentsScreenTests.OpenDocs(settings, 30);
                Assert.True(final.ReadAndDisplayRecord(order.IdCompany, DocumentsScreenTests.Scalar(con, "SELECT MAX(IdDoc) FROM tblDocs WHERE IdDocType=30").ToString()));
                var shown = new System.Collections.Generic.List<string>();
                // The handler runs for each part invoice dialog that opens: first from the menu
                // item, then from the double click on the grid.
                Assert.Empty(DocumentsScreenTests.WithModal<frmDocsMerchandise_PartInvoice>(p =>
                {
                    var number = Dialogs.Field<Control>(p, "ptxtIdDoc");
                    shown.Add(number.Text);
                    // A number of 0 marks the insert case; the part invoice's number is typed in
                    // so that OK links it to the final invoice.
                    if (number.Text == "0") number.Text = conv.miReturnNewIdDoc.ToString();
                    Dialogs.Call(p, "btnOk_Click", p, EventArgs.Empty);
                }, () =>
                {
                    // The menu handler gets null as its event arguments, as the menu passes them.
                    Dialogs.Call(final, "mnuInsert_PartInvoice_Click", final, null);
                    Dialogs.Call(final, "grdPartInvoices_DoubleClick", final, EventArgs.Empty);
                }));
                // The recorded numbers prove the order: the insert dialog started at 0, the double
                // click opened the linked part invoice with its own number.
                Assert.Equal(new[] { "0", conv.miReturnNewIdDoc.ToString() }, shown);
                // The part invoice grid shows its number, date and sums (no VAT chosen here) under their captions.
                var view = Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(final, "GridViewPartInvoices");
                // The expected texts are formatted with the current culture, so the check holds
                // for whatever date and currency formats the machine uses; the VAT is 0 because
                // none was chosen.
                Assert.Equal("Rechnungs-Nr.=" + conv.miReturnNewIdDoc + "|Datum=" + DateTime.Today.ToString("dd.MM.yyyy") + "|Nettosumme=" + 60.ToString("c2") + "|Mehrwertsteuerbetrag=" + 0.ToString("c2") + "|Bruttosumme=" + 60.ToString("c2"),
                    string.Join("|", view.VisibleColumns.Select(c => c.Caption + "=" + view.GetRowCellDisplayText(0, c))));
                // The document's own part invoice table must hold exactly one row with 60 net, the
                // amount to be deducted from the final invoice.
                Assert.Equal(60.0, Convert.ToDouble(final.DocsMerchandise.PartInvoicesTable(false).Rows.Cast<System.Data.DataRow>().Single()["SumNet"]));
                final.Dispose();
                settings.CloseConnection();
            }
        }

        // Auftrag, double click on its part invoice grid twice, 60 net each: the second part invoice is offered as "2. Teilrechnung".
        [Fact]
        public void PartInvoice_SecondFromOrder_IsNumberedOn()
        {
            // The order is kept open on its screen because the part invoice form is reached by
            // double-clicking the screen's part invoice grid.
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise order = DocumentsExtrasTests.NewDoc(settings, 15, "4711", "A1");
                var titles = new System.Collections.Generic.List<string>();
                // Each pass opens the part invoice form once and saves 60 net; the second opening
                // must count the first saved part invoice.
                for (int i = 0; i < 2; i++)
                    DocumentsScreenTests.WithModal<frmDocsConvertPartInvoice>(c =>
                    {
                        titles.Add(Dialogs.Field<Control>(c, "ptxtDescriptionLine1").Text);
                        Dialogs.Field<Control>(c, "ptxtNetAmount").Text = "60";
                        Dialogs.Call(c, "btnOk_Click", c, EventArgs.Empty);
                    }, () => Dialogs.Call(order, "grdPartInvoices_DoubleClick", order, EventArgs.Empty));
                // The titles are collected before OK, so they show what the form suggested: the
                // first pass "1.", the second "2.".
                Assert.Equal("1. Teilrechnung|2. Teilrechnung", string.Join("|", titles));
                order.Dispose();
                settings.CloseConnection();
            }
        }

        // Rechnung > Neu, head data page Intern: Spezifizierung (showing 0) set to Stornorechnung from its list: no error box, saved with the invoice.
        [Fact]
        public void Invoice_HeadDataCancellationPicked_IsSaved()
        {
            // The invoice dialog opens as a modal while the record is added, so the head data are
            // set from inside the WithModal handler.
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 30);
                var texts = DocumentsScreenTests.WithModal<frmDocsMerchandise_Datas>(d =>
                {
                    // The internal tab page is selected before the box is used, the way a user
                    // reaches the specification box.
                    Dialogs.Field<DevExpress.XtraTab.XtraTabControl>(d, "xtraTabControl1").SelectedTabPage = Dialogs.Field<DevExpress.XtraTab.XtraTabPage>(d, "TabPageInternal");
                    var spec = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(d, "pcmbDocSpecification");
                    spec.Focus();
                    // 3014 is the specification picked from the list in the comment above; it is
                    // set on the combo box itself, so the selection goes through the box's own
                    // value handling.
                    spec.SelectedValue = 3014;
                    Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty);
                }, () =>
                {
                    frm.RecordAdd("4711");
                    Dialogs.Call(frm, "AddArticle", 0, "A1", 1.0, "A");
                    Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                });
                // No message box may appear at all, neither on picking the value nor on saving.
                Assert.Empty(texts);
                // Only one invoice exists on the fresh database, so the filter by type alone finds
                // the saved head.
                Assert.Equal("3014", DocumentsScreenTests.Scalar(con, "SELECT IdDocSpecification FROM tblDocs WHERE IdDocType=30").ToString());
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Verkauf > Auftrag with A1 x 2 and A2 x 2, Dokument > Übernehmen > Lieferschein with 1 of A1 and 2 of A2:
        // "nicht komplett erledigt" answered Yes marks the order done, the new delivery note is not done yet;
        // the order keeps 1 of A1 open, and its second conversion offers just that.
        [Fact]
        public void Order_PartlyDelivered_OffersOnlyTheRestNextTime()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // The order holds A1 and A2, each with quantity 2, as the later checks show.
                frmDocsMerchandise order = DocumentsExtrasTests.NewDoc(settings, 15, "4711", "A1", "A2");
                var texts = DocumentsScreenTests.WithModal<frmDocs_Convert>(c =>
                {
                    // Delivery of the first row (A1) is lowered from 2 to 1; A2 keeps its full 2.
                    Dialogs.Field<System.Data.DataTable>(c, "mdtblRecords").Rows[0]["Delivery"] = 1.0;
                    Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty);
                }, () => Assert.True(order.RecordConvertTo(25)));
                // The question about the order not being completely done appears because A1 is not
                // fully delivered; the helper answers it with Yes.
                Assert.Contains(texts, t => t.Contains("nicht komplett erledigt"));
                // Ordered by document type, the order (15) comes before the delivery note (25):
                // the order is marked done (1) and the note is not (0).
                Assert.Equal("1|0", DocumentsScreenTests.Scalar(con, "SELECT GROUP_CONCAT(CompletelyProcessed+0 ORDER BY IdDocType SEPARATOR '|') FROM tblDocs"));
                // The order lines record what went out: 1 of A1 and 2 of A2.
                Assert.Equal("1,2", DocumentsScreenTests.Scalar(con, "SELECT GROUP_CONCAT(QuantityDelivered ORDER BY Line) FROM tblDocs_Details WHERE IdDocType=15"));
                string offered = null;
                DocumentsScreenTests.WithModal<frmDocs_Convert>(c =>
                {
                    // Each row is shown as status and offered delivery; closing the form without
                    // checking saves nothing.
                    offered = string.Join(",", Dialogs.Field<System.Data.DataTable>(c, "mdtblRecords").Rows.Cast<System.Data.DataRow>().Select(r => r["Status"] + ":" + r["Delivery"]));
                    c.Close();
                }, () => order.RecordConvertTo(25));
                // A1 still has 2 - 1 = 1 open and is offered with 1, while A2 is fully delivered
                // and offered with 0.
                Assert.Equal("1:1,0:0", offered);
                order.Dispose();
                settings.CloseConnection();
            }
        }

        // Auftrag (A1, A2) > Übernehmen > Rechnung makes a delivery note first: the sale books each article once.
        [Fact]
        public void OrderToInvoice_WithItsDeliveryNote_BooksTheStockOnce()
        {
            // Converting the order straight to an invoice (type 30) goes through a delivery note,
            // which is where stock is booked.
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise order = DocumentsExtrasTests.NewDoc(settings, 15, "4711", "A1", "A2");
                DocumentsScreenTests.WithModal<frmDocs_Convert>(c => Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty), () => order.RecordConvertTo(30));
                // Exactly two movements may exist, both from the delivery note (25), each taking
                // out the 2 pieces ordered; an invoice booking as well would add two more rows.
                Assert.Equal("25:A1:-2,25:A2:-2", DocumentsScreenTests.Scalar(con, "SELECT GROUP_CONCAT(IdDocType, ':', IdArticle, ':', Quantity ORDER BY IdAuto) FROM tblArticles_Movements"));
                order.Dispose();
                settings.CloseConnection();
            }
        }

        // Fertigungsauftrag of 3 x A2 with the part A1 typed in, Übernehmen > Fertigmeldung: both are booked in their stock room 1.
        [Fact]
        public void ProductionOrder_Reported_BooksThePartsInTheirStockRoom()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // Every article is put into stock room 1, so the movements must carry room 1
                // rather than an empty room.
                DocumentsScreenTests.Scalar(con, "UPDATE tblArticles SET IdStockRoom='1'");
                AppSettings settings = Programs.StartMain();
                // Type 21 is the production order; its head dialog takes the article to produce
                // and its quantity.
                frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 21);
                DocumentsScreenTests.WithModal<frmDocsMerchandise_Datas>(d =>
                {
                    // Producing 3 x A2, with A1 typed in as a part with 2 pieces per unit.
                    Dialogs.Field<Control>(d, "ptxtArticleNr").Text = "A2";
                    Dialogs.Field<Control>(d, "ptxtQuantity").Text = "3";
                    Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty);
                }, () =>
                {
                    frm.RecordAdd("4711");
                    Dialogs.Call(frm, "AddArticle", 0, "A1", 2.0, "A");
                    Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                });
                // Converting to type 23 reports the production done, which books the parts out and
                // the product in.
                DocumentsScreenTests.WithModal<frmDocs_Convert>(c => Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty), () => frm.RecordConvertTo(23));
                // 3 units x 2 pieces of A1 give -6, and the 3 made A2 come in as +3, both in room
                // 1.
                Assert.Equal("A1:-6:1,A2:3:1", DocumentsScreenTests.Scalar(con, "SELECT GROUP_CONCAT(IdArticle, ':', Quantity, ':', IdStockRoom ORDER BY IdAuto) FROM tblArticles_Movements"));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Einkauf > Wareneingang, Seitenvorschau: the shipped template heads the print "Wareneingang Nr. 1".
        [Fact]
        public void GoodsReceipt_Preview_HeadedAsGoodsReceipt()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // The template paths are set after the program starts, so they point at the
                // Templates folder shipped beside the test binaries, not at whatever the program
                // configured.
                AppSettings.TemplatesPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                AppSettings.FieldsPath = AppSettings.TemplatesPath + "Fields/";
                // Type 57 is the goods receipt; its first number on a fresh database is 1, which
                // the heading must show.
                frmDocsMerchandise frm = DocumentsExtrasTests.NewDoc(settings, 57, "4711", "A1");
                string preview = null;
                // Yes answers any question the preview asks before it opens.
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    Dialogs.Call(frm, "mnuDoc_Preview_Click", frm, null);
                    // The preview opens as a report editor form; the newest one is taken, in case
                    // another is still open.
                    frmReportsEditor editor = Application.OpenForms.OfType<frmReportsEditor>().Last();
                    preview = editor.SDTextControl.TextControl.Text;
                    editor.Dispose();
                });
                // The trailing space makes sure the number is exactly 1 and not the start of a
                // longer number.
                Assert.Contains("Wareneingang Nr. 1 ", preview);
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Lieferschein, Dokumenteinstellungen Bearbeiten and OK twice: the second OK books nothing more.
        [Fact]
        public void DeliveryNote_OptionsOkTwice_BooksTheStockOnce()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // The delivery note is saved by NewDoc and has already booked 2 of A1 out when the
                // options dialog is first opened.
                frmDocsMerchandise frm = DocumentsExtrasTests.NewDoc(settings, 25, "4711", "A1");
                // The options dialog is opened, switched to edit and confirmed twice; the second
                // confirmation must not book the stock again.
                for (int i = 0; i < 2; i++)
                    DocumentsScreenTests.WithModal<frmDocsMerchandise_Options>(o =>
                    {
                        Dialogs.Call(o, "btnEdit_Click", o, EventArgs.Empty);
                        Dialogs.Call(o, "btnCheck_Click", o, EventArgs.Empty);
                    }, () => Dialogs.Call(frm, "mnuOptions_DocOptions_ItemClick", frm, null));
                // A single movement of -2 for A1 is expected; a second booking would append
                // another A1:-2.
                Assert.Equal("A1:-2", DocumentsScreenTests.Scalar(con, "SELECT GROUP_CONCAT(IdArticle, ':', Quantity) FROM tblArticles_Movements"));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Buchhaltung > Mahnwesen on a fresh database: the overdue invoice of 4711 previewed ("Seitenvorschau", payment
        // date confirmed) from the number range's template Standard.dunning, with the address and the invoice's line.
        [Fact]
        public void DunningPreview_ShowsTheOverdueInvoiceFromTheStandardTemplate()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // The voucher is dated 40 days back with its payment date 10 days back, so it is
                // overdue on any day the test runs.
                new MySqlCommand("INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, IdAdress, DateOfVoucher, DateForPayment, GrossAmount) VALUES (1, 30, 1, '4711', NOW() - INTERVAL 40 DAY, NOW() - INTERVAL 10 DAY, 352.2)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                AppSettings.TemplatesPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                AppSettings.FieldsPath = AppSettings.TemplatesPath + "Fields/";
                string text = null, row = null;
                // The input box asking for the payment date is confirmed with its OK button as it
                // stands.
                var texts = DocumentsScreenTests.WithModal<ZallaFen.frmInputBox>(b => Dialogs.Field<Button>(b, "buttonOK").PerformClick(), () =>
                {
                    var dunnings = new frmDunnings(settings);
                    Dialogs.Call(dunnings, "frmDunnings_Load", dunnings, EventArgs.Empty);
                    Dialogs.Call(dunnings, "btnPreview_Click", dunnings, EventArgs.Empty);
                    // Single demands exactly one preview, so a second report editor left open
                    // would fail the test.
                    var preview = Application.OpenForms.OfType<frmReportsEditor>().Single();
                    text = preview.SDTextControl.TextControl.Text;
                    // Each position of the preview comes as one string; exactly one row is
                    // expected, the overdue invoice.
                    row = preview.SDTextControl.PosDatas.Cast<string>().Single();
                    preview.Dispose();
                    dunnings.Dispose();
                });
                // No message box may appear during loading or previewing.
                Assert.Equal("", string.Join("|", texts));
                Assert.Contains("Huber GmbH", text);
                // The amount is formatted with the current culture's separators, so the expected
                // text matches the preview on any machine.
                Assert.Contains((352.2).ToString("#,0.00"), text);
                Assert.Contains("InvoiceAmount=352.2", row);
                settings.CloseConnection();
            }
        }

        // Auftrag of 2 x P1 (parts 1 x A1, 2 x A2, all in stock room 1) > Übernehmen > Fertigungsauftrag, then its
        // Fertigmeldung: the order makes the production order with the parts, which go out of their room 1.
        [Fact]
        public void OrderToProductionOrder_Reported_BooksThePartsInTheirStockRoom()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // P1 is marked as an assembly of 1 x A1 and 2 x A2 per unit, and every article is
                // put into stock room 1.
                DocumentsScreenTests.Scalar(con, "INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, HasAssembly) VALUES ('P1', 'Set', 1, 1);" +
                    "INSERT INTO tblArticles_Assemblies (IdArticle, Line, ArticleId, Pieces, Quantity) VALUES ('P1', 1, 'A1', 1, 1), ('P1', 2, 'A2', 1, 2);" +
                    "UPDATE tblArticles SET IdStockRoom='1'");
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise order = DocumentsExtrasTests.NewDoc(settings, 15, "4711", "P1");
                DocumentsScreenTests.WithModal<frmDocs_Convert>(c => Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty), () =>
                {
                    // The conversion opens the new production order on its own screen; it is
                    // disposed right away, as only the saved document is needed.
                    order.RecordConvertTo(21);
                    Application.OpenForms.OfType<frmDocsMerchandise>().Last().Dispose();
                });
                frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 21);
                // The fresh database holds a single production order, so company 1 and number 1
                // find the one just made.
                Assert.True(frm.ReadAndDisplayRecord(1, "1"));
                DocumentsScreenTests.WithModal<frmDocs_Convert>(c => Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty), () => frm.RecordConvertTo(23));
                // 2 units of P1 use 2 x 1 of A1 and 2 x 2 of A2, so the parts go out as -2 and -4
                // and the 2 made P1 come in, all in room 1.
                Assert.Equal("A1:-2:1,A2:-4:1,P1:2:1", DocumentsScreenTests.Scalar(con, "SELECT GROUP_CONCAT(IdArticle, ':', Quantity, ':', IdStockRoom ORDER BY IdAuto) FROM tblArticles_Movements"));
                frm.Dispose();
                order.Dispose();
                settings.CloseConnection();
            }
        }
            // Bestellung (A1) > Übernehmen > Wareneingang books it in; Verwaltung EK > EK-Lieferschein > Lieferscheinabrechnung
        // makes the Eingangsrechnung, which is marked done: the receipt is closed and the goods are booked in once.
        [Fact]
        public void GoodsReceiptsBilled_PurchaseInvoiceDone_BooksTheStockOnce()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // Type 50 is the purchase order, converted to the goods receipt (57), which books
                // A1 in.
                frmDocsMerchandise order = DocumentsExtrasTests.NewDoc(settings, 50, "4711", "A1");
                DocumentsScreenTests.WithModal<frmDocs_Convert>(c => Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty), () => order.RecordConvertTo(57));
                // The collect form starts from goods receipts (57) for address 4711 and makes a
                // purchase invoice (59).
                var frm = new frmDocs_CollectPositions(settings) { mbDefaultIdAdress = "4711", mbDefaultDocType = 57, mbTargetDocType = 59 };
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    Dialogs.Call(frm, "frmDocs_GetPositions_Load", frm, EventArgs.Empty);
                    Dialogs.Call(frm, "btnCheck_Click", frm, EventArgs.Empty);
                });
                // The purchase invoice is read back through a table object for company 1 and the
                // number the collect form returned.
                var invoice = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, 1, 59, false);
                Assert.True(invoice.Read(frm.mbGeneratedIdDoc.ToString(), ZallaFen.ExHandler.enuExHandling.ThrowException));
                // Processing the invoice must succeed, marking it done and, through it, the
                // receipt it was collected from.
                Assert.True(invoice.Process());
                Assert.Equal("1", DocumentsScreenTests.Scalar(con, "SELECT CompletelyProcessed+0 FROM tblDocs WHERE IdDocType=57").ToString());
                // The only movement must be the receipt's +2 of A1; processing the invoice books
                // nothing further.
                Assert.Equal("57:A1:2", DocumentsScreenTests.Scalar(con, "SELECT GROUP_CONCAT(IdDocType, ':', IdArticle, ':', Quantity ORDER BY IdAuto) FROM tblArticles_Movements"));
                frm.Dispose();
                order.Dispose();
                settings.CloseConnection();
            }
        }
            // Bestellung, Wareneingang and Eingangsrechnung of 2 x A1, Lagerkorrektur > Verbrauchsmatrix "Einkauf / Bedarf"
        // (nach Dokumenten): this month shows the 2 bought, not each document's 2 again.
        [Fact]
        public void ConsumptionMatrix_PurchaseFromDocs_CountsTheGoodsOnce()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // Purchase order, goods receipt and purchase invoice each hold 2 of A1 for the
                // same purchase.
                foreach (int type in new[] { 50, 57, 59 }) NewDoc(settings, type, "A1");
                var article = new ZenlaVik.Tables.Articles(settings.Connection);
                Assert.True(article.Read("A1", ZallaFen.ExHandler.enuExHandling.ThrowException));
                var frm = new frmArticles_Matrix(settings, article);
                // The kind is set before LoadDatas, because loading reads it to choose the
                // figures.
                Dialogs.Field<DevExpress.XtraEditors.RadioGroup>(frm, "radioGroupKind").EditValue = 1;
                Dialogs.Call(frm, "LoadDatas");
                var rows = Dialogs.Field<System.Data.DataTable>(frm, "dtRecords");
                // Rows run from January at index 0, so this month is at Month - 1, and columns are
                // named by year; 2 is expected, not 6 from counting all three documents.
                Assert.Equal(2.0, Convert.ToDouble(rows.Rows[DateTime.Today.Month - 1]["Year" + DateTime.Today.Year]));
                frm.Dispose();
                settings.CloseConnection();
            }
        }
    }
}
