/*
 * Drives the main program's report, label, layout, pivot and search screens from start to end on
 * MariaDB, and checks what they export, preview, list or save. Each test loads the schema with
 * Programs.FreshDatabase, starts the program with Programs.StartMain and seeds rows through Exec.
 * It then runs its screen steps inside Dialogs.Answer, which returns the message texts the test
 * compares. Screens are opened through AppRoutines.GetFormByName, their controls reached by field
 * name through Dialogs.Field, and their handlers invoked directly by name. Modal dialogs that a
 * handler opens are answered by Application.Idle hooks (WhenFileDialog, WhenShown), which are
 * armed before the step that opens the dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using DevExpress.XtraEditors;
using Xunit;

namespace Enterprise.Tests
{
    // Reports, labels, layouts, the pivot analysis and the free-text search through the main
    // program's own screens, opened the way frmMain opens them, on MariaDB.
    [Collection("Database")]
    public class ReportsTests
    {
        /// <summary>
        /// Runs one statement on the test's own connection and ignores the affected-row count; a
        /// statement that fails throws out of the test at the seeding step, before any assert.
        /// </summary>
        static void Exec(MySqlConnection con, string sql)
        {
            new MySqlCommand(sql, con).ExecuteNonQuery();
        }

        /// <summary>
        /// Invokes the screen's handler by name, with the form as sender and empty event args. A
        /// handler that opens a modal dialog returns only after that dialog closes, so the matching
        /// hook has to be armed first.
        /// </summary>
        static void Click(object form, string handler)
        {
            Dialogs.Call(form, handler, form, EventArgs.Empty);
        }

        // Answers the next file dialog of this thread as a user does: types the file name and
        // presses its Open/Save button.
        static void WhenFileDialog(string fileName)
        {
            // The handler is declared before it is assigned, so the lambda can name itself when it
            // unsubscribes.
            EventHandler idle = null;
            // Runs on each idle pass of this thread's message loop, and the loop of a modal dialog
            // counts too. It returns without doing anything until a matching dialog form is up.
            idle = (s, e) =>
            {
                // The form is matched by its type name only, so the first open DialogForm with a
                // handle is taken, whatever dialog it belongs to; only one such dialog should be
                // pending while the hook is armed.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.IsHandleCreated);
                if (form == null)
                    return;
                // The hook unsubscribes before it acts, so it answers exactly one dialog, and the
                // idle passes raised by its own button click do not run it again.
                Application.Idle -= idle;
                // The dialog form's owner field leads back to the FileDialog object, whose private
                // controls are filled next.
                object dialog = Dialogs.Field<object>(form, "owner");
                // Reads a private instance field declared on FileDialog itself, so the same lookup
                // serves open and save dialogs alike. An unknown field name makes GetField return
                // null, and the call then throws.
                Func<string, object> field = name => typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                ((ComboBox)field("fileNameComboBox")).Text = fileName;
                ((Button)field("openSaveButton")).PerformClick();
            };
            // Must be armed before the click that opens the dialog, because that click does not
            // come back while the dialog is shown.
            Application.Idle += idle;
        }

        // Runs the given action on the next modal form of type T that the program opens, then closes it.
        static void WhenShown<T>(Action<T> action) where T : Form
        {
            // The same self-removing idle hook as WhenFileDialog, but it is keyed on the form's
            // type rather than a type name.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Only a form shown modally counts, so a non-modal window of the same type that is
                // already open is passed over; the first matching form with a handle wins.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal && f.IsHandleCreated);
                if (form == null)
                    return;
                // The hook is removed before the action runs, so forms the action opens do not
                // trigger it again. If no matching form ever appears, the hook stays on
                // Application.Idle and answers the next one that does.
                Application.Idle -= idle;
                // The action runs while the form is still shown, so it can read and set the form's
                // controls and call its handlers.
                action(form);
                // Closing the modal form ends its ShowDialog, which lets the handler that opened
                // it return to the test.
                form.Close();
            };
            Application.Idle += idle;
        }

        // Three addresses; the reports' templates folder as the build ships it beside the program
        // (its address list, labels and field lists).
        static void Seed(MySqlConnection con)
        {
            // The IDs are strings, and the tests query them that way ('1', '3'). The company names
            // of HUBER and HUBERT both begin with "Hub" and MAIER's does not, which is the split
            // the address filters below depend on.
            Exec(con, "INSERT INTO tblAdress (ID, Matchcode, CompanyName1, Street, Zip, City) VALUES " +
                "('1', 'HUBER', 'Huber Bau GmbH', 'Hauptstraße 1', '4020', 'Linz'), " +
                "('2', 'HUBERT', 'Hubert Elektro', 'Ringstraße 5', '1010', 'Wien'), " +
                "('3', 'MAIER', 'Maier Installationen', 'Gasse 2', '8010', 'Graz')");
            // These are static paths on AppSettings, so they outlive the test. A test that skips
            // Seed sees whatever value the last seeded test left, or none if no seeded test has
            // run yet.
            ZenlaVik.AppSettings.TemplatesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
            // TemplatesPath already ends in "/", so this path becomes the Templates folder's
            // Fields subfolder, again with a trailing slash.
            ZenlaVik.AppSettings.FieldsPath = ZenlaVik.AppSettings.TemplatesPath + "Fields/";
        }

        // The address report as the Printing menu opens it, its first filter row set to company
        // names beginning with "Hub".
        static ZenlaVik.frmReportsSelection AddressReport(ZenlaVik.AppSettings settings)
        {
            // The report key "adress" selects the address report. Other keys used below
            // ("analysis", "objects", "priv_type" and more) open other reports in the same form
            // class.
            var form = (ZenlaVik.frmReportsSelection)ZenlaVik.AppRoutines.GetFormByName("frmReportsSelection", settings, "adress");
            // The form is shown non-modally, so the test keeps control, and the caller closes the
            // form itself.
            form.Show();
            // The filter row is reached through its private field. The tests in this file fill a
            // filter row by setting its Default item, comparator and value.
            var filter = Dialogs.Field<ZallaFen.Controls.SDSelect>(form, "psel1");
            // The item carries the prefix under which the report lists the field (A. here, C. for
            // complaints). Some reports use a bare name such as MaintenanceMonth instead.
            filter.DefaultItem = "A.CompanyName1";
            // BeginsWith rather than Equal, so "Hub" matches both Huber Bau GmbH and Hubert
            // Elektro.
            filter.DefaultComparator = ZallaFen.Controls.SDSelect.enuComparators.BeginsWith;
            filter.DefaultValue = "Hub";
            // Returned already shown with its filter set; the caller picks the action (export,
            // preview, labels, save) and closes the form.
            return form;
        }

        /// <summary>
        /// The export with the "Hub" filter must list both matching companies and nothing of Maier.
        /// The only message expected is the completion text.
        /// </summary>
        [Fact]
        public void AddressReport_ExportsTheRowsItsFilterNames()
        {
            // The using block closes the test's connection even when an assert throws. The
            // program's own connection is closed separately by CloseConnection at the end.
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // StartMain points AppSettings.AppPath at a new folder in the temp directory, so
                // each export file below lands in a folder that belongs to this test alone.
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // WhenFileDialog types this name into the save dialog, and the test then reads the
                // file back from the same path.
                string file = ZenlaVik.AppSettings.AppPath + "Abfrage.csv";
                // Every step that can raise a message box runs inside the action; the asserts on
                // the returned texts come after it.
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = AddressReport(settings);
                    // Armed before the export click, since that click waits in the save dialog
                    // until the hook fills in the name and presses Save.
                    WhenFileDialog(file);
                    Click(form, "btnExport_Click");
                    form.Close();
                });
                // Exactly this one message is expected; any other prompt during the export would
                // make the list differ.
                Assert.Equal(new[] { "Export abgeschlossen!" }, texts);
                string csv = File.ReadAllText(file);
                Assert.Contains("Huber Bau GmbH", csv);
                Assert.Contains("Hubert Elektro", csv);
                // Maier's name does not begin with "Hub", so its absence shows that the filter
                // reached the query.
                Assert.DoesNotContain("Maier", csv);
                // Closes the connection that Welcome opened during StartMain. This line does not
                // run when an assert above throws.
                settings.CloseConnection();
            }
        }

        // Listendruck > Adressen with "Personen": the contact's salutation formula is exported with its title and name.
        [Fact]
        public void AddressReport_WithPersons_ExportsTheContactsSalutationFilledIn()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // The salutation constant has Nr 1, which the contact's IdSalutation 1 refers to;
                // its formula holds the placeholder {Titel+Name}.
                Exec(con, "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('SALUT_0001', 'SALUT', 1, 'Sehr geehrter Herr {Titel+Name},')");
                // A contact of address 1 (Huber Bau GmbH, inside the "Hub" filter) with the title
                // Dr., the forename Franz and the surname Huber.
                Exec(con, "INSERT INTO tblAdress_Contacts (IdAdress, Title, Forename, Surname, IdSalutation) VALUES ('1', 'Dr.', 'Franz', 'Huber', 1)");
                string file = ZenlaVik.AppSettings.AppPath + "Personen.csv";
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = AddressReport(settings);
                    // The Personen box is ticked before the export click, so the export already
                    // sees it checked.
                    Dialogs.Field<CheckEdit>(form, "pchkDoPersons").Checked = true;
                    WhenFileDialog(file);
                    Click(form, "btnExport_Click");
                    form.Close();
                });
                Assert.Equal(new[] { "Export abgeschlossen!" }, texts);
                // Traced through: the title "Dr." and the surname "Huber" replace {Titel+Name},
                // giving "Sehr geehrter Herr Dr. Huber,". The forename Franz is not part of the
                // result.
                Assert.Contains("Sehr geehrter Herr Dr. Huber,", File.ReadAllText(file));
                settings.CloseConnection();
            }
        }

        // Listendruck > Auswertungen, Export: the document's date is written in the program's
        // culture (11.12.2026), as its numbers are.
        [Fact]
        public void DocumentList_ExportsTheDateInTheProgramsCulture()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // Only tblDocs is seeded for this document, with a date and no time part, so the
                // exported value carries a time of midnight.
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdAdress) VALUES (1, 30, 1, '2026-12-11', '1')");
                string file = ZenlaVik.AppSettings.AppPath + "Belege.csv";
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // Set inside the action before the form is created, so the form and its export
                    // run under de-DE.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE"); // as modMain sets it
                    var form = (ZenlaVik.frmReportsSelection)ZenlaVik.AppRoutines.GetFormByName("frmReportsSelection", settings, "analysis");
                    form.Show();
                    WhenFileDialog(file);
                    Click(form, "btnExport_Click");
                    form.Close();
                });
                Assert.Equal(new[] { "Export abgeschlossen!" }, texts);
                // The de-DE general format writes day, month and year separated by dots, followed
                // by the time. The surrounding semicolons make sure the whole cell is matched; a
                // month-first culture would not match.
                Assert.Contains(";11.12.2026 00:00:00;", File.ReadAllText(file));
                settings.CloseConnection();
            }
        }

        // Today's cash sale (net 25, 20 % VAT) as Listendruck > Kassa Umsatz and Kassa Umsatz
        // (Artikel) open the report: the document list sums it, the article list counts it
        // although the sale carries its time.
        static string CashBoxExport(ZenlaVik.AppSettings settings, MySqlConnection con, string type)
        {
            // VAT setting 1, the country row Nr 40 with VAT1 = 20, the recipient's IdCountry '40'
            // and the detail's IdVAT 1 are the data from which the test expects the 20 % rate.
            Exec(con, "INSERT INTO tblVAT_Settings (ID, ShortText, VATSetting1) VALUES (1, 'INL', 1)");
            Exec(con, "UPDATE tblCountries SET VAT1=20 WHERE Nr=40");
            Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('A1', 'Rohr')");
            // Dated one minute before now, so the sale carries a time of day and is still from
            // today.
            Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdAdress, VAT1) VALUES (1, 45, 1, NOW() - INTERVAL 1 MINUTE, '1', 1)");
            Exec(con, "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress, IdCountry) VALUES (1, 45, 1, '1', '40')");
            // One article line: quantity 2 at piece price 12.5 per price unit 1 gives 2 × 12.5 / 1
            // = 25 net. Twenty percent of that is 5 VAT, and 30 gross, which are the three values
            // CashBoxSales checks.
            Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, PosType, IdArticle, Quantity, PriceUnit, PiecePrice, IdVAT) VALUES (1, 45, 1, 1, 'A', 'A1', 2, 1, 12.5, 1)");
            string file = ZenlaVik.AppSettings.AppPath + "Kassa.csv";
            List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
            {
                // Constructed directly with the report type instead of through GetFormByName. The
                // cash box flag is set before Show, so it is already set when the form loads.
                var form = new ZenlaVik.frmReportsSelection(settings, type);
                form.mbCashBoxReports = true;
                form.Show();
                WhenFileDialog(file);
                Click(form, "btnExport_Click");
                form.Close();
            });
            Assert.Equal(new[] { "Export abgeschlossen!" }, texts);
            // Returns the raw file text, and each caller splits it into lines itself.
            return File.ReadAllText(file);
        }

        [Fact]
        public void CashBoxSales_ExportsTheDocumentsSums()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                string[] lines = CashBoxExport(settings, con, "analysis").Split('\n');
                // Trim strips a trailing '\r' left over from splitting a CRLF file on '\n', so the
                // last name and cell compare correctly. Columns are then found by header name, not
                // by position.
                List<string> head = new List<string>(lines[0].Trim().Split(';'));
                string[] cells = lines[1].Trim().Split(';');
                // Compared as text, so the net must be written as "25" with no decimal places;
                // likewise 5 VAT (20 % of 25) and 30 gross.
                Assert.Equal("25", cells[head.IndexOf("ExclVat")]);
                Assert.Equal("5", cells[head.IndexOf("VatAmount")]);
                Assert.Equal("30", cells[head.IndexOf("InclVat")]);
                settings.CloseConnection();
            }
        }

        [Fact]
        public void CashBoxArticleSales_CountTodaysSale()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                string[] lines = CashBoxExport(settings, con, "sales_articles").Split('\n');
                List<string> head = new List<string>(lines[0].Trim().Split(';'));
                // The article's row is found by its ID at the start of the line, wherever it
                // stands among the lines; Find returns null if no such row exists.
                string row = Array.Find(lines, l => l.StartsWith("A1;"));
                // 2 × 12.5 / 1 = 25 is expected in the first period's turnover column, even though
                // the sale's date carries a time.
                Assert.Equal("25", row.Trim().Split(';')[head.IndexOf("TurnoverPeriod1")]);
                settings.CloseConnection();
            }
        }

        // Listendruck > Journale: each row shows its own document's position (the line is read
        // within the document, not as the table's IdAuto).
        [Fact]
        public void DetailAnalysis_PreviewShowsEachDocumentsOwnPosition()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // Two documents dated now: number 1 for Huber and number 2 for Maier.
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdAdress) VALUES (1, 30, 1, NOW(), '1'), (1, 30, 2, NOW(), '3')");
                Exec(con, "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress) VALUES (1, 30, 1, '1'), (1, 30, 2, '3')");
                Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, PosType, IdArticle, Quantity, PriceUnit, PiecePrice) VALUES (1, 30, 1, 1, 'A', 'PUMPE', 2, 1, 100), (1, 30, 2, 1, 'A', 'VENTIL', 7, 1, 5)");
                string text = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (ZenlaVik.frmReportsSelection)ZenlaVik.AppRoutines.GetFormByName("frmReportsSelection", settings, "detail_analysis");
                    form.Show();
                    // The preview does not block the test, because the next line finds the editor
                    // among the open forms once the click has returned.
                    Click(form, "btnPreview_Click");
                    // Single also makes sure that exactly one report editor is open.
                    var editor = Application.OpenForms.OfType<ZenlaVik.frmReportsEditor>().Single();
                    text = editor.SDTextControl.TextControl.Text;
                    // Disposing the shown editor destroys it, which removes it from the open
                    // forms, so a later preview finds only its own editor.
                    editor.Dispose();
                    form.Close();
                });
                // No message at all is expected during the preview.
                Assert.Empty(texts);
                Assert.Contains("VENTIL", text);
                settings.CloseConnection();
            }
        }

        // The search word stands in an address, an article and a document's position; the
        // search finds all three, and an empty search field shows the screen's own message.
        [Fact]
        public void FreeTextSearch_FindsTheWordInAddressesArticlesAndDocuments()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // A1's description contains the search word and A2's does not.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('A1', 'Solarmodul 400 W'), ('A2', 'Kabel')");
                // Document 7 gets a company name only through its recipient row and the search
                // word only through its detail line, so a hit on it must come from the position
                // text.
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, Subject) VALUES (1, 30, 7, 'Dach')");
                Exec(con, "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, CompanyName1) VALUES (1, 30, 7, 'Maier Installationen')");
                Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, DescriptionLine1) VALUES (1, 30, 7, 'Montage Solarmodul')");
                // Among the addresses, the word appears only in Hubert Elektro's Notice field.
                Exec(con, "UPDATE tblAdress SET Notice = 'Interesse an Solarmodul' WHERE ID = '2'");
                DataTable found = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (ZenlaVik.frmFreeTextSearch)ZenlaVik.AppRoutines.GetFormByName("frmFreeTextSearch", settings);
                    form.Show();
                    // The first search runs with the field still empty, which produces the message
                    // asserted below.
                    Click(form, "btnSearch_Click");
                    Dialogs.Field<Control>(form, "txtSuchfeld").Text = "Solarmodul";
                    Click(form, "btnSearch_Click");
                    // The grid's DataSource is cast to a DataTable, and the cast throws if the
                    // screen binds something else.
                    found = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(form, "grdRecords").DataSource;
                    form.Close();
                });
                Assert.Equal(new[] { "Bitte geben Sie einen Suchbegriff ein." }, texts);
                // Each hit becomes SourceTable2 and FileName joined by a colon, and the hits are
                // sorted, so the screen's own order does not matter. Three hits in all: none for
                // Huber, Kabel or Maier's address row.
                Assert.Equal(new[] { "Adressen:Hubert Elektro", "Artikel:Solarmodul 400 W", "Rechnung:Maier Installationen" },
                    found.Rows.Cast<DataRow>().Select(r => r["SourceTable2"] + ":" + r["FileName"]).OrderBy(t => t));
                settings.CloseConnection();
            }
        }

        // A serial number found by the search opens, on a double click, the details of its article.
        [Fact]
        public void FreeTextSearch_SerialNumberOpensItsArticle()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // No Seed here: only the article and its serial number are needed.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('A1', 'Solarmodul 400 W')");
                // The serial number row ties SN4711 to article A1, which is the ID the details
                // screen must show.
                Exec(con, "INSERT INTO tblArticles_Serialnumbers (IdArticle, Serialnumber) VALUES ('A1', 'SN4711')");
                string shown = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (ZenlaVik.frmFreeTextSearch)ZenlaVik.AppRoutines.GetFormByName("frmFreeTextSearch", settings);
                    form.Show();
                    Dialogs.Field<Control>(form, "txtSuchfeld").Text = "SN4711";
                    Click(form, "btnSearch_Click");
                    // Armed before the double click. The action reads the ID of the details
                    // screen's mclsArticles object, and Convert.ToString turns it into text for
                    // the comparison, whatever type ID has.
                    WhenShown<ZenlaVik.frmArticlesDetails>(details => shown = Convert.ToString(Dialogs.Field<ZenlaVik.Tables.Articles>(details, "mclsArticles").ID));
                    Click(form, "grdRecords_DoubleClick");
                    form.Close();
                });
                Assert.Equal("A1", shown);
                settings.CloseConnection();
            }
        }

        // The data analysis (Datas menu) over a table of the database: the pivot sums a field by
        // another field the user drags into the row area; without a chosen table the screen says so.
        [Fact]
        public void DataAnalysis_PivotSumsByItsFields()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // Huber and Hubert are moved to Linz with 10 payment days each. Maier stays in
                // Graz, and its PaymentDays keep the value from its insert.
                Exec(con, "UPDATE tblAdress SET City = 'Linz', PaymentDays = 10 WHERE ID <> '3'");
                DataTable result = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // The data analysis sits behind the licence check; the test asserts that
                    // DemoLicenceHandler lets it through for the program as StartMain starts it.
                    Assert.True(settings.DemoLicenceHandler("Datenanalyse"));
                    var form = new ZenlaVik.frmPivotGrid_GarreVikSource(settings);
                    form.Show();
                    // Checking with no table chosen yields the message that is asserted with
                    // Contains further down.
                    Click(form, "btnCheck_Click"); // nothing chosen yet
                    var tables = Dialogs.Field<ComboBoxEdit>(form, "cmbDataTables");
                    // The combo items are compared after RemoveTranslation, which the test expects
                    // to yield the bare table name tblAdress.
                    tables.SelectedItem = tables.Properties.Items.Cast<object>().First(t => ZenlaVik.AppSettings.RemoveTranslation(t.ToString()) == "tblAdress");
                    // Armed before the second check, which opens frmPivotGrid modally. The action
                    // places the fields as a user dragging them would.
                    WhenShown<ZenlaVik.frmPivotGrid>(pivot =>
                    {
                        var grid = Dialogs.Field<DevExpress.XtraPivotGrid.PivotGridControl>(pivot, "pivotGridControl1");
                        // City goes to the row area. PaymentDays is only made visible and keeps
                        // its area, which the expected sums show to be the data area.
                        grid.Fields["City"].Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
                        grid.Fields["City"].Visible = true;
                        grid.Fields["PaymentDays"].Visible = true;
                        // The result is read inside the action, before the hook closes the pivot
                        // form.
                        result = grid.Result;
                    });
                    Click(form, "btnCheck_Click");
                    form.Close();
                });
                // Contains, not Equal, because other messages may come up while the analysis
                // opens.
                Assert.Contains("Bitte zuerst Auswahl treffen oder Skript laden !", texts);
                // Traced through: Linz holds IDs 1 and 2 with 10 days each, so 10 + 10 = 20. Graz
                // holds only Maier and is expected as 0. The rows are compared in this order, Graz
                // before Linz.
                Assert.Equal(new[] { "Graz:0", "Linz:20" }, result.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]));
                settings.CloseConnection();
            }
        }

        // A grid's layout saved from its context menu is listed by the layout administration
        // under its form, copied there for all employees and restored into the grid.
        [Fact]
        public void LayoutAdmin_ListsCopiesAndRestoresAGridLayout()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Inserted before StartMain, so the employee exists when the program starts. Its
                // ID MAYR is the suffix of the layout file checked at the end.
                Exec(con, "INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname) VALUES ('MAYR', 'MAYR', 'Anna', 'Mayr')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The test creates the Layout folder under the fresh AppPath; the layout files
                // land there, as the File.Exists check below shows.
                Directory.CreateDirectory(ZenlaVik.AppSettings.AppPath + "Layout");
                DataTable listed = null;
                int restored = 0;
                // Yes answers the confirmation before the copy, and that confirmation is the only
                // message expected.
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var search = (Form)ZenlaVik.AppRoutines.GetFormByName("frmAdressSearching", settings, "true");
                    search.Show();
                    var view = (DevExpress.XtraGrid.Views.Grid.GridView)Dialogs.Field<DevExpress.XtraGrid.GridControl>(search, "grdRecords").MainView;
                    // The width 222 differs from the 50 set later, which marks the layout being
                    // saved.
                    view.Columns[0].Width = 222;
                    GridMenu(search, "SaveLayout");
                    search.Close();

                    var admin = (Form)ZenlaVik.AppRoutines.GetFormByName("frmLayoutAdmin", settings);
                    admin.Show();
                    // Selects the address search form in the admin's list, then calls
                    // RecordDisplay directly to load the layouts listed for it.
                    Dialogs.Field<ListBoxControl>(admin, "lstItems").SelectedValue = "frmAdressSearching";
                    Dialogs.Call(admin, "RecordDisplay");
                    // The copy for all employees asks the question asserted below; after the Yes,
                    // the admin's grid lists one row per employee.
                    Click(admin, "btnContacts_Click");
                    listed = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(admin, "grdRecords").DataSource;
                    admin.Close();

                    // A new instance of the address search. Its first column is set to 50 so that
                    // the restore has to bring back 222.
                    search = (Form)ZenlaVik.AppRoutines.GetFormByName("frmAdressSearching", settings, "true");
                    search.Show();
                    view = (DevExpress.XtraGrid.Views.Grid.GridView)Dialogs.Field<DevExpress.XtraGrid.GridControl>(search, "grdRecords").MainView;
                    view.Columns[0].Width = 50;
                    GridMenu(search, "RestoreLayout");
                    restored = view.Columns[0].Width;
                    search.Close();
                });
                Assert.Equal(new[] { "Wollen Sie das ausgewählte Layout wirklich für alle Mitarbeiter übernehmen ?" }, texts);
                // The employee names are trimmed and sorted: the program's ADMIN and Administrator
                // rows plus the added Anna Mayr. The MAYR file shows the copy also reached the new
                // employee.
                Assert.Equal(new[] { "ADMIN", "Administrator", "Anna Mayr" }, listed.Rows.Cast<DataRow>().Select(r => ((string)r["Employee"]).Trim()).OrderBy(t => t));
                Assert.True(File.Exists(ZenlaVik.AppSettings.AppPath + "Layout/grdRecords_frmAdressSearching_MAYR.xml"));
                Assert.Equal(222, restored);
                settings.CloseConnection();
            }
        }

        // Right click on a row of the address search: the screen's own handler shows its grid menu,
        // whose item is then clicked.
        static void GridMenu(Form search, string item)
        {
            // The grid's MainView is passed on as the sender, as it is the view that raises the
            // menu event.
            var view = Dialogs.Field<DevExpress.XtraGrid.GridControl>(search, "grdRecords").MainView;
            // The menu event is built by hand: a row menu type and a GridHitInfo created with no
            // arguments, so the handler learns only that this is a row menu.
            Dialogs.Call(search, "GridView1_ShowGridMenu", view, new DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs(DevExpress.XtraGrid.Views.Grid.GridMenuType.Row, new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo()));
            ContextMenuStrip menu = Dialogs.Field<ContextMenuStrip>(search, "coMenue");
            // Find also searches nested submenus (the second argument is true) and matches items
            // by Name, not by caption. First throws when no menu item has that name.
            menu.Items.Find(item, true).OfType<ToolStripMenuItem>().First().PerformClick();
            // The menu is closed after the click, so it does not stay open into the next step.
            menu.Close();
        }

        // The address search's grid menu "exportieren..." writes the listed addresses to the CSV
        // file typed into the save dialog.
        [Fact]
        public void GridMenu_ExportWritesTheListedAddresses()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Seed(con);
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The export goes to a unique file in the system temp folder. "N" formats the Guid
                // as 32 hex digits without hyphens.
                string file = Path.Combine(Path.GetTempPath(), "grid-export-" + Guid.NewGuid().ToString("N") + ".csv");
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var search = (ZenlaVik.frmAdressSearching)ZenlaVik.AppRoutines.GetFormByName("frmAdressSearching", settings, "true");
                    // The search value is set before Show, so the screen opens searching for "Hub"
                    // and lists Huber and Hubert only.
                    search.msSearchValue = "Hub";
                    search.Show();
                    WhenFileDialog(file);
                    // "Export" is the menu item's Name, and its handler opens the save dialog that
                    // the hook above answers.
                    GridMenu(search, "Export");
                    search.Close();
                });
                string text = File.ReadAllText(file);
                // Deleted before the asserts, so the temp file is removed whether they pass or
                // not.
                File.Delete(file);
                Assert.Contains("Huber Bau GmbH", text);
                Assert.Contains("Hubert Elektro", text);
                Assert.DoesNotContain("Maier", text);
                settings.CloseConnection();
            }
        }

        // The label wizard saves a label sheet for addresses; the address report's label button
        // prints the addresses its filter names onto the labels of that sheet, and the label
        // document is saved to a file when its editor closes. Printing before a sheet is chosen
        // shows the screen's message.
        [Fact]
        public void Labels_HoldTheChosenAddresses()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                string sheet = ZenlaVik.AppSettings.AppPath + "Etiketten.xmlad";
                string labelFile = ZenlaVik.AppSettings.AppPath + "Etiketten.rtf";
                // Yes is the answer given to every message in this run, including the save prompt
                // when the label editor closes.
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var wizard = (Form)ZenlaVik.AppRoutines.GetFormByName("frmLabelWizard", settings);
                    wizard.Show();
                    var pages = Dialogs.Field<DevExpress.XtraWizard.WizardControl>(wizard, "wizardControl1");
                    // The data source is chosen by its caption and loaded before the layout pages,
                    // whose lines use its columns.
                    Dialogs.Field<ComboBoxEdit>(wizard, "cmbDataSource").EditValue = "Adressen";
                    Click(wizard, "btnLoadData_Click");
                    // Pages are selected directly through SelectedPage rather than through the
                    // wizard's buttons.
                    pages.SelectedPage = Dialogs.Field<DevExpress.XtraWizard.WizardPage>(wizard, "wizardPageLabelProperties");
                    // Each entry is a control name and the text typed into it, split at '='. Two
                    // columns by five rows make ten labels of 90 by 50 per sheet, with margins of
                    // 10 and spacing of 5.
                    foreach (var value in new[] { "updownNoOfColumns=2", "updownNoOfRows=5", "txtLabelWidth=90", "txtLabelHeight=50", "txtPageMarginLeft=10", "txtPageMarginTop=10", "txtSpaceHorizontal=5", "txtSpaceVertical=5" })
                        Dialogs.Field<Control>(wizard, value.Split('=')[0]).Text = value.Split('=')[1];
                    pages.SelectedPage = Dialogs.Field<DevExpress.XtraWizard.WizardPage>(wizard, "wizardPageLabelLayout");
                    // Placeholders in braces name columns of the loaded data; {ZipCity} is
                    // expected to give zip and city together.
                    Dialogs.Field<Control>(wizard, "txtLine1").Text = "{CompanyName1}";
                    Dialogs.Field<Control>(wizard, "txtLine2").Text = "{Street}";
                    Dialogs.Field<Control>(wizard, "txtLine3").Text = "{ZipCity}";
                    WhenFileDialog(sheet);
                    // Saving the sheet raises the first expected message, whose text ends in the
                    // file's path after a CRLF.
                    Click(wizard, "btnSaveXML_Click");
                    wizard.Close();

                    var form = AddressReport(settings);
                    // The address report, still filtered to "Hub", opens frmLabelPrint without
                    // blocking, since the next line finds it among the open forms.
                    Click(form, "btnLabelsPrint_Click");
                    var print = Application.OpenForms.OfType<ZenlaVik.frmLabelPrint>().Single();
                    Click(print, "btnCheck_Click"); // no label sheet chosen yet
                    WhenFileDialog(sheet);
                    // The file dialog behind the search button picks the sheet saved above, and
                    // the check that follows then fills the labels.
                    Click(print, "btnSearchFile_Click");
                    Click(print, "btnCheck_Click");
                    // Armed before Cancel: the Yes given to the save prompt leads to a save
                    // dialog, which this hook fills with the .rtf name.
                    WhenFileDialog(labelFile);
                    Click(print, "btnCancel_Click"); // closes the label editor, which offers to save the labels
                    form.Close();
                });
                // Three messages in order: the sheet's creation with its path, the check made
                // before any sheet was chosen, and the editor's save prompt.
                Assert.Equal(new[] { "Etikettenvorlage erstellt!\r\n" + sheet, "Bitte zuerst die Vorlage auswählen !", "Änderungen speichern \n Zuerst aktuelle Änderungen speichern?" }, texts);
                // The saved label document must hold the two "Hub" companies and nothing of Maier.
                string saved = File.ReadAllText(labelFile);
                Assert.Contains("Huber Bau GmbH", saved);
                Assert.Contains("Hubert Elektro", saved);
                Assert.DoesNotContain("Maier", saved);
                settings.CloseConnection();
            }
        }
        // A right mouse button released over the control, handled as the display delivers it.
        static void RightClick(Control c)
        {
            // 0x0205 is the Windows message for the right button going up. lParam packs y in the
            // high word and x in the low word, so (5 << 16) | 5 = 327685 is the point 5,5 in
            // client coordinates. WndProc is protected and is reached by reflection; reading
            // c.Handle creates the handle if needed.
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { Message.Create(c.Handle, 0x0205, IntPtr.Zero, (IntPtr)((5 << 16) | 5)) });
        }

        // The label wizard's layout lines carry the menu of the loaded table's columns: a right
        // click on a line opens it for that line, and the column chosen is added to that line
        // (the barcode column also sets the line's barcode font).
        [Fact]
        public void LabelWizard_ColumnMenuFillsTheClickedLine()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // Records the name of each menu whose opening was held back, in order.
                var opened = new List<string>();
                string[] lines = null;
                object barcodeFont = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var wizard = (Form)ZenlaVik.AppRoutines.GetFormByName("frmLabelWizard", settings);
                    wizard.Show();
                    var pages = Dialogs.Field<DevExpress.XtraWizard.WizardControl>(wizard, "wizardControl1");
                    Dialogs.Field<ComboBoxEdit>(wizard, "cmbDataSource").EditValue = "Adressen";
                    Click(wizard, "btnLoadData_Click");
                    pages.SelectedPage = Dialogs.Field<DevExpress.XtraWizard.WizardPage>(wizard, "wizardPageLabelLayout");
                    foreach (var choice in new[] { "txtLine2=CompanyName1", "txtLine4=Barcode" })
                    {
                        // Each entry names a line's TextEdit and, after '=', the menu item to
                        // pick.
                        var line = Dialogs.Field<TextEdit>(wizard, choice.Split('=')[0]);
                        // The menu is the line's own ContextMenuStrip; its name is what gets
                        // recorded and checked below.
                        ContextMenuStrip menu = line.ContextMenuStrip;
                        // The menu is not popped up in the test: its opening is noted and held back.
                        System.ComponentModel.CancelEventHandler hold = (s, e) => { opened.Add(menu.Name); e.Cancel = true; };
                        // Subscribed only around the right click and removed right after, so later
                        // openings are not held back.
                        menu.Opening += hold;
                        // The right click goes to the TextBox inside the TextEdit; Single throws
                        // unless exactly one TextBox is there.
                        RightClick(line.Controls.OfType<TextBox>().Single());
                        menu.Opening -= hold;
                        // Stops when no opening has been recorded, so no item is clicked on a menu
                        // that never came up.
                        if (opened.Count == 0)
                            break; // another menu came up instead
                        // The item is looked up by its Name; clicking it adds that column's
                        // placeholder to the clicked line, as the assert on the five lines shows.
                        menu.Items[choice.Split('=')[1]].PerformClick();
                    }
                    lines = new[] { "txtLine1", "txtLine2", "txtLine3", "txtLine4", "txtLine5" }.Select(n => Dialogs.Field<Control>(wizard, n).Text).ToArray();
                    barcodeFont = Dialogs.Field<ZallaFen.ParamString>(wizard, "psValues").GetValue("Line4FontName");
                    wizard.Close();
                });
                Assert.Empty(texts);
                // Two openings, both of cmDataColumns, one per right click.
                Assert.Equal(new[] { "cmDataColumns", "cmDataColumns" }, opened);
                Assert.Equal(new[] { "", "{CompanyName1}", "", "{Barcode}", "" }, lines);
                Assert.Equal("3 of 9 Barcode", barcodeFont);
                settings.CloseConnection();
            }
        }

        // The shipped address list template (number, company name, street and city in its detail
        // table): the preview fills the report editor's detail table with the rows the filter names.
        [Fact]
        public void AddressReport_PreviewFillsTheReportEditor()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                string text = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = AddressReport(settings);
                    Click(form, "btnPreview_Click");
                    var editor = Application.OpenForms.OfType<ZenlaVik.frmReportsEditor>().Single();
                    text = editor.SDTextControl.TextControl.Text;
                    editor.Dispose();
                    form.Close();
                });
                Assert.Empty(texts);
                Assert.Contains("Huber Bau GmbH", text);
                // Wien is Hubert Elektro's city, so the city column has to reach the editor too,
                // not just the company names.
                Assert.Contains("Wien", text);
                Assert.DoesNotContain("Maier", text);
                settings.CloseConnection();
            }
        }

        // The selection saved from the report's right-click menu is opened again in a new
        // address report and restores its filter.
        [Fact]
        public void AddressReport_SavedSelectionRestoresTheFilter()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                string file = ZenlaVik.AppSettings.AppPath + "adress_vorlage.xml";
                string saved = null, restored = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = AddressReport(settings);
                    // The filter's SQL condition is read before saving, and it must mention "Hub".
                    saved = Dialogs.Field<ZallaFen.Controls.SDSelect>(form, "psel1").SqlWhere;
                    WhenFileDialog(file);
                    // Save and Open are triggered through their menu items, each one after its own
                    // file dialog hook.
                    Dialogs.Field<ToolStripMenuItem>(form, "MenuItemSave").PerformClick();
                    form.Close();
                    // A fresh report form with no filter set, so the restored condition can only
                    // come from the file.
                    form = (ZenlaVik.frmReportsSelection)ZenlaVik.AppRoutines.GetFormByName("frmReportsSelection", settings, "adress");
                    form.Show();
                    WhenFileDialog(file);
                    Dialogs.Field<ToolStripMenuItem>(form, "MenuItemOpen").PerformClick();
                    restored = Dialogs.Field<ZallaFen.Controls.SDSelect>(form, "psel1").SqlWhere;
                    form.Close();
                });
                Assert.Equal(new[] { "Vorlage erstellt!\r\n" + file }, texts);
                Assert.Contains("Hub", saved);
                // The two conditions being equal shows the file carried the whole filter, not only
                // its value.
                Assert.Equal(saved, restored);
                settings.CloseConnection();
            }
        }

        // The pivot's "average column" check asks for the column (frmChooseColumn) and adds its
        // average to the data area.
        [Fact]
        public void Pivot_AverageColumnAddsTheChosenField()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                var data = new DataTable();
                // The pivot is fed a DataTable filled straight from the database with only City
                // and PaymentDays.
                new MySqlDataAdapter("SELECT City, PaymentDays FROM tblAdress", con).Fill(data);
                DevExpress.XtraPivotGrid.PivotGridField average = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // Constructed directly with empty strings and TypeUnknownTable, rather than
                    // through the data analysis screen.
                    var pivot = new ZenlaVik.frmPivotGrid(settings, "", "", data, ZenlaVik.AppRoutines.RessourceTemplateType.TypeUnknownTable);
                    pivot.Show();
                    // Armed before the check box changes, because ticking it is expected to open
                    // frmChooseColumn modally.
                    WhenShown<ZenlaVik.frmChooseColumn>(choose =>
                    {
                        var fields = Dialogs.Field<ComboBoxEdit>(choose, "cmbFields");
                        // The item is matched by its text, and First throws if PaymentDays is not
                        // offered.
                        fields.SelectedItem = fields.Properties.Items.Cast<object>().First(i => i.ToString() == "PaymentDays");
                        Click(choose, "btnOk_Click");
                    });
                    // Setting Checked raises the box's change handler, which is the step that
                    // opens the chooser.
                    Dialogs.Field<CheckEdit>(pivot, "checkShowMiddle").Checked = true;
                    // The new field is looked up by its name fldAverage and checked after the form
                    // has closed.
                    average = Dialogs.Field<DevExpress.XtraPivotGrid.PivotGridControl>(pivot, "pivotGridControl1").Fields.FieldByName("fldAverage");
                    pivot.Close();
                });
                Assert.Empty(texts);
                Assert.Equal("PaymentDays", average.FieldName);
                Assert.Equal(DevExpress.Data.PivotGrid.PivotSummaryType.Average, average.SummaryType);
                settings.CloseConnection();
            }
        }

        // Listendruck > Auswertungen sorted by "Belegdatum": the export lists the documents by
        // their date, not by their number.
        [Fact]
        public void DocumentList_SortedByDateExportsTheEarlierDocumentFirst()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // Document 1 has the later date and document 2 the earlier one, so sorting by
                // number and sorting by date give opposite orders.
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdAdress) VALUES (1, 30, 1, '2026-12-11', '1'), (1, 30, 2, '2026-01-05', '2')");
                string file = ZenlaVik.AppSettings.AppPath + "BelegeDatum.csv";
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // de-DE, so the dates appear day first, in the form searched for below.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    var form = (ZenlaVik.frmReportsSelection)ZenlaVik.AppRoutines.GetFormByName("frmReportsSelection", settings, "analysis");
                    form.Show();
                    // Indexes count from 0, so 1 is the list's second entry.
                    Dialogs.Field<ZallaFen.Controls.IO.SDListBox>(form, "lstSort").SelectedIndex = 1; // Belegdatum
                    WhenFileDialog(file);
                    Click(form, "btnExport_Click");
                    form.Close();
                });
                Assert.Equal(new[] { "Export abgeschlossen!" }, texts);
                string csv = File.ReadAllText(file);
                // IndexOf finds the first occurrence of each date, and the earlier date must come
                // first. The file text is passed as the failure message, so a failure shows the
                // export.
                Assert.True(csv.IndexOf("05.01.2026") < csv.IndexOf("11.12.2026"), csv);
                settings.CloseConnection();
            }
        }

        // A record of processing with two data categories, one passed to the tax adviser and one
        // to the tax office (the recipients as Einstellungen > Konstanten keeps them).
        static void SeedPrivacy(MySqlConnection con)
        {
            // Two constants of the PRIVDATARCP grouping, numbered 1 and 2, hold the recipients'
            // names.
            Exec(con, "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVDATARCP_0001', 'PRIVDATARCP', 1, 'Steuerberater'), ('PRIVDATARCP_0002', 'PRIVDATARCP', 2, 'Finanzamt')");
            // Two processing records of company 1: Lohnverrechnung for Huber (address 1) and
            // Buchhaltung for Maier (address 3). IdAuto is given explicitly so the data types can
            // refer to it.
            Exec(con, "INSERT INTO tblPrivacy_Relations (IdAuto, ID, IdCompany, DescriptionLine1, IdAdress) VALUES (1, 1, 1, 'Lohnverrechnung', '1'), (2, 2, 1, 'Buchhaltung', '3')");
            // Each data type refers to its record through IdAutoPrivacy: the IBAN data to
            // Lohnverrechnung, the Belege to Buchhaltung.
            Exec(con, "INSERT INTO tblPrivacy_DataTypes (IdAuto, IdAutoPrivacy, Fieldname, Description) VALUES (1, 1, 'Bankverbindung', 'IBAN'), (2, 2, 'Umsatz', 'Belege')");
            // tblRelations ties each data type (SourceId, its IdAuto as text) to a recipient
            // constant (TargetId, the constant's ID): data type 1 to Steuerberater and 2 to
            // Finanzamt.
            Exec(con, "INSERT INTO tblRelations (SourceTable, SourceField, SourceId, TargetTable, TargetField, TargetId) VALUES ('tblPrivacy_DataTypes', 'class', '1', 'tblConstants', 'IdAuto', 'PRIVDATARCP_0001'), ('tblPrivacy_DataTypes', 'class', '2', 'tblConstants', 'IdAuto', 'PRIVDATARCP_0002')");
        }

        // Listendruck > Verfahrensabfrage: the recipient box lists the recipients by name, and the
        // export holds only the records whose data go to the recipient ticked there.
        [Fact]
        public void PrivacyQuery_RecipientFilterExportsItsRecords()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                SeedPrivacy(con);
                string file = ZenlaVik.AppSettings.AppPath + "Verfahren.csv";
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (ZenlaVik.frmReportsSelection)ZenlaVik.AppRoutines.GetFormByName("frmReportsSelection", settings, "priv_type");
                    form.Show();
                    // The recipient box is a checked combo whose items are found here by their
                    // Description, the constant's name.
                    var recipients = Dialogs.Field<ZallaFen.Controls.IO.SDCheckedComboBox>(form, "cmbTypes");
                    // Only Steuerberater is ticked. Its data type belongs to Lohnverrechnung, so
                    // that record is exported, while Buchhaltung, whose data go to Finanzamt, is
                    // not.
                    recipients.Properties.Items.Cast<DevExpress.XtraEditors.Controls.CheckedListBoxItem>().First(i => i.Description == "Steuerberater").CheckState = CheckState.Checked;
                    WhenFileDialog(file);
                    Click(form, "btnExport_Click");
                    form.Close();
                });
                Assert.Equal(new[] { "Export abgeschlossen!" }, texts);
                string csv = File.ReadAllText(file);
                Assert.Contains("Lohnverrechnung", csv);
                Assert.DoesNotContain("Buchhaltung", csv);
                settings.CloseConnection();
            }
        }

        // Verfahrensverzeichnis > Kopieren: the copy's data category keeps its recipient.
        [Fact]
        public void PrivacyRelation_CopyKeepsTheDataCategorysRecipient()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                SeedPrivacy(con);
                DataTable dataTypes = null;
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // A frmMain instance is constructed before the privacy form opens; it is never
                    // shown.
                    new ZenlaVik.frmMain(settings);
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmPrivacy_Relations", settings);
                    form.Show();
                    // Moves to a record; the confirmation text asserted below shows that it lands
                    // on Lohnverrechnung.
                    Click(form, "btnNext_Click");
                    // The copy asks for confirmation, which is answered with Yes, and the data
                    // types grid then shows the copy's rows.
                    Click(form, "btnCopy_Click");
                    dataTypes = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(form, "grdDataTypes").DataSource;
                    form.Close();
                });
                Assert.Equal(new[] { "Wollen Sie das aktuelle Verfahren [Lohnverrechnung] kopieren ?" }, texts);
                // The copy's first data type row is expected to refer to record 3, the one after
                // the seeded 1 and 2, and still to name Steuerberater as its recipient.
                Assert.Equal("3:Steuerberater", dataTypes.Rows[0]["IdAutoPrivacy"] + ":" + dataTypes.Rows[0]["DataRecipients"]);
                settings.CloseConnection();
            }
        }

        // Listendruck > Reklamationen filtered by "Artikel ID": the export holds the complaints
        // about that article only.
        [Fact]
        public void ComplaintReport_ArticleFilterExportsItsComplaints()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // Two articles with one complaint each: RK-1 about A100 from Huber and RK-2 about
                // A200 from Maier.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('A100', 'Pumpe'), ('A200', 'Rohr')");
                Exec(con, "INSERT INTO tblComplaint (IdComplaint, IdCompany, IdAdress, IdArticle, ComplaintNumber) VALUES (1, 1, '1', 'A100', 'RK-1'), (2, 1, '3', 'A200', 'RK-2')");
                string file = ZenlaVik.AppSettings.AppPath + "Reklamationen.csv";
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (ZenlaVik.frmReportsSelection)ZenlaVik.AppRoutines.GetFormByName("frmReportsSelection", settings, "complaint_analysis");
                    form.Show();
                    var filter = Dialogs.Field<ZallaFen.Controls.SDSelect>(form, "psel2");
                    // Only the item and the value are set; the comparator stays at the row's
                    // default, which the test expects to select A100 alone.
                    filter.DefaultItem = "C.IdArticle";
                    filter.DefaultValue = "A100";
                    WhenFileDialog(file);
                    Click(form, "btnExport_Click");
                    form.Close();
                });
                Assert.Equal(new[] { "Export abgeschlossen!" }, texts);
                string csv = File.ReadAllText(file);
                Assert.Contains("RK-1", csv);
                Assert.DoesNotContain("RK-2", csv);
                settings.CloseConnection();
            }
        }

        // Heute > Umsatzvergleich "anhand Angebote": this month's bar is the offer's net, not the
        // service order's.
        [Fact]
        public void TodaySalesChart_ByOffers_ShowsTheOffersNet()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // Two documents dated today, one of type 10 for Huber and one of type 20 for
                // Hubert.
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdAdress) VALUES (1, 10, 1, CURDATE(), '1'), (1, 20, 1, CURDATE(), '2')");
                // Net amounts: 2 × 250 / 1 = 500 for type 10 and 5 × 12.5 / 1 = 62.5 for type 20.
                // The bar must show 500.
                Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, PosType, Quantity, PriceUnit, PiecePrice) VALUES (1, 10, 1, 1, 'A', 2, 1, 250), (1, 20, 1, 1, 'A', 5, 1, 12.5)");
                double value = 0;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = new ZenlaVik.frmToday(settings);
                    form.Show();
                    var charts = Dialogs.Field<ComboBoxEdit>(form, "cmbCharts");
                    // The chart is chosen by its caption, and IndexOf gives its position among the
                    // items.
                    charts.SelectedIndex = charts.Properties.Items.IndexOf("Umsatzvergleich Vorjahr - lfd. Jahr (anhand Angebote)");
                    // DisplayChartOrGrid is called directly, so the chart is rebuilt for the new
                    // choice.
                    Dialogs.Call(form, "DisplayChartOrGrid");
                    // Points are indexed from 0, so the current month is at Month - 1; in March,
                    // for example, that is index 2. The value is read from the second series.
                    value = Dialogs.Field<DevExpress.XtraCharts.ChartControl>(form, "chartMain").Series[1].Points[DateTime.Today.Month - 1].Value;
                    form.Close();
                });
                Assert.Empty(texts);
                Assert.Equal(500, value);
                settings.CloseConnection();
            }
        }

        // Listendruck > Objekte/Anlagen filtered by "Wartungsmonat" <= 6 and > 6: each export
        // holds the object serviced in those months (January, July) only.
        [Fact]
        public void ObjectReport_MaintenanceMonthFilterExportsItsObjects()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // Two objects: OBJ-1 for Huber and OBJ-2 for Hubert.
                Exec(con, "INSERT INTO tblObjects (IdCompany, IdDocType, IdDoc, IdAdress, ObjectNumber) VALUES (1, 0, 1, '1', 'OBJ-1'), (1, 0, 2, '2', 'OBJ-2')");
                // MonthsOfMaintenance holds twelve characters, one per month. The 'Y' in place 1
                // marks January for OBJ-1, and the 'Y' in place 7 marks July for OBJ-2.
                Exec(con, "INSERT INTO tblObjects_Details (IdCompany, IdDocType, IdDoc, Line, MonthsOfMaintenance) VALUES (1, 0, 1, 1, 'Y___________'), (1, 0, 2, 1, '______Y_____')");
                var csv = new List<string>();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // The same report runs twice, once with each comparator, and each run writes
                    // its own file.
                    foreach (var comparator in new[] { ZallaFen.Controls.SDSelect.enuComparators.LessOrEqual, ZallaFen.Controls.SDSelect.enuComparators.Greater })
                    {
                        var form = (ZenlaVik.frmReportsSelection)ZenlaVik.AppRoutines.GetFormByName("frmReportsSelection", settings, "objects");
                        form.Show();
                        var filter = Dialogs.Field<ZallaFen.Controls.SDSelect>(form, "psel2");
                        filter.DefaultItem = "MaintenanceMonth";
                        filter.DefaultComparator = comparator;
                        filter.DefaultValue = "6";
                        // The comparator's enum name goes into the file name, so the second export
                        // does not overwrite the first.
                        string file = ZenlaVik.AppSettings.AppPath + "Objekte" + comparator + ".csv";
                        WhenFileDialog(file);
                        Click(form, "btnExport_Click");
                        form.Close();
                        csv.Add(File.ReadAllText(file));
                    }
                });
                Assert.Equal(new[] { "Export abgeschlossen!", "Export abgeschlossen!" }, texts);
                // January (1) is at most 6 and July (7) is greater than 6, so each file is
                // expected to hold exactly one object.
                Assert.True(csv[0].Contains("OBJ-1") && !csv[0].Contains("OBJ-2"), csv[0]);
                Assert.True(csv[1].Contains("OBJ-2") && !csv[1].Contains("OBJ-1"), csv[1]);
                settings.CloseConnection();
            }
        }

        // Listendruck > Verfahrensabfrage: the addresses taken with "Auswahl" are listed by
        // "Datensätze".
        [Fact]
        public void PrivacyQuery_ShowRecordsListsTheChosenAddresses()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                SeedPrivacy(con);
                DataTable listed = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (ZenlaVik.frmReportsSelection)ZenlaVik.AppRoutines.GetFormByName("frmReportsSelection", settings, "priv_type");
                    form.Show();
                    // Armed before Auswahl, which opens the address search modally. The action
                    // puts Huber into the search's basket table and confirms with its check
                    // button.
                    WhenShown<ZenlaVik.frmAdressSearching>(search =>
                    {
                        // The values fill the basket row's first two columns in order: the ID "1"
                        // and the company name.
                        Dialogs.Field<DataTable>(search, "mdtBasket").Rows.Add("1", "Huber Bau GmbH");
                        Click(search, "btnCheck_Click");
                    });
                    Click(form, "btnSelection_Click");
                    // Armed before Datensätze, which shows frmSelectResult modally; the grid's
                    // DataSource is read before the hook closes the form.
                    WhenShown<ZallaFen.frmSelectResult>(result => listed = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(result, "gridRecords").DataSource);
                    Click(form, "btnShowRecords_Click");
                    form.Close();
                });
                Assert.Empty(texts);
                // Assert.Single fails unless exactly one row is listed, and that row must be
                // Huber's.
                Assert.Equal("Huber Bau GmbH", Assert.Single(listed.Rows.Cast<DataRow>())["CompanyName1"]);
                settings.CloseConnection();
            }
        }

        // Listendruck > Umsätze (Adressen or Artikel): an invoice of address 1 for article A1 and
        // its payment, the period's field emptied (all time); the report is exported with the
        // given filter row.
        static List<string> SalesExportWithoutPeriod(ZenlaVik.AppSettings settings, MySqlConnection con, string type, string criteria, string filter, string item, string value)
        {
            Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('A1', 'Rohr')");
            // A single document for address 1, dated long before today, so it counts only when no
            // period limits the report.
            Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdAdress) VALUES (1, 30, 1, '2020-05-04', '1')");
            // One line for article A1: 2 × 12.5 / 1 = 25.
            Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, PosType, IdArticle, Quantity, PriceUnit, PiecePrice) VALUES (1, 30, 1, 1, 'A', 'A1', 2, 1, 12.5)");
            Exec(con, "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress) VALUES (1, 30, 1, '1')");
            // A payment of 100 from address 1, which the criterion based on incoming payments is
            // expected to read.
            Exec(con, "INSERT INTO tblVouchers (IdCompany, IdAdress, DateOfPayment, AmountOfPayment) VALUES (1, '1', '2020-05-04', 100)");
            return Dialogs.Answer(DialogResult.OK, () =>
            {
                var form = (ZenlaVik.frmReportsSelection)ZenlaVik.AppRoutines.GetFormByName("frmReportsSelection", settings, type);
                form.Show();
                // The evaluation criterion is picked by its caption among the combo's items, and
                // First throws if no item has that caption.
                Dialogs.Field<ComboBoxEdit>(form, "cmbPriceFormulas").SelectedItem = Dialogs.Field<ComboBoxEdit>(form, "cmbPriceFormulas").Properties.Items.Cast<object>().First(i => i.ToString() == criteria);
                // The period row psel1 is emptied by setting its inner field combo to index -1,
                // which means no selection.
                Dialogs.Field<ComboBoxEdit>(Dialogs.Field<ZallaFen.Controls.SDSelect>(form, "psel1"), "cmbFields").SelectedIndex = -1;
                // The filter row that the caller names gets an Equal condition on the given item
                // and value.
                var sel = Dialogs.Field<ZallaFen.Controls.SDSelect>(form, filter);
                sel.DefaultItem = item;
                sel.DefaultComparator = ZallaFen.Controls.SDSelect.enuComparators.Equal;
                sel.DefaultValue = value;
                // The export always goes to Umsatz.csv in AppPath, which both callers then read.
                WhenFileDialog(ZenlaVik.AppSettings.AppPath + "Umsatz.csv");
                Click(form, "btnExport_Click");
                form.Close();
            });
        }

        [Fact]
        public void SalesReport_ThirdFilterWithoutPeriod_Exports()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // The third filter row with IdArticle = A1, on article sales by invoices; the
                // export's row for A1 starts with its ID.
                Assert.Equal(new[] { "Export abgeschlossen!" }, SalesExportWithoutPeriod(settings, con, "sales_articles", "nach Rechnungen", "psel3", "IdArticle", "A1"));
                Assert.Contains("A1;", File.ReadAllText(ZenlaVik.AppSettings.AppPath + "Umsatz.csv"));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void SalesReport_PaymentsByCompanyWithoutPeriod_Exports()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // The fourth filter row with IdCompany = 1, on sales by incoming payments; Huber's
                // payment of 100 puts Huber Bau GmbH in the file.
                Assert.Equal(new[] { "Export abgeschlossen!" }, SalesExportWithoutPeriod(settings, con, "sales", "nach Zahlungseingängen", "psel4", "IdCompany", "1"));
                Assert.Contains("Huber Bau GmbH", File.ReadAllText(ZenlaVik.AppSettings.AppPath + "Umsatz.csv"));
                settings.CloseConnection();
            }
        }

        // Listendruck > Adressen, Export clicked once more while the export runs: the second
        // click is ignored and the running export completes.
        [Fact]
        public void AddressReport_ExportClickedAgainWhileRunning_Completes()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                string file = ZenlaVik.AppSettings.AppPath + "Abfrage.csv";
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = AddressReport(settings);
                    var bar = Dialogs.Field<ProgressBarControl>(form, "progressBar1");
                    bool clicked = false;
                    // Watches the export's progress bar; once it reaches position 1 the export is
                    // under way, and the second click is queued.
                    bar.EditValueChanged += (s, e) =>
                    {
                        if (bar.Position == 1 && !clicked)
                        {
                            clicked = true;
                            // BeginInvoke posts the click to the form's message queue instead of
                            // running it inside this event, so it runs when messages are pumped
                            // again. The flag limits it to one extra click, however often position
                            // 1 comes back.
                            form.BeginInvoke(new Action(() => Click(form, "btnExport_Click")));
                        }
                    };
                    WhenFileDialog(file);
                    Click(form, "btnExport_Click");
                    form.Close();
                    // Shows that the bar reached position 1 and the extra click was queued.
                    Assert.True(clicked);
                });
                // Still only one completion message: the second click adds neither a second
                // message nor an error.
                Assert.Equal(new[] { "Export abgeschlossen!" }, texts);
                Assert.Contains("Hubert Elektro", File.ReadAllText(file));
                settings.CloseConnection();
            }
        }

        // Listendruck > Dokumente, Export of two invoices into a folder, Export clicked once more
        // while the first is written: the second click is ignored and both documents are exported.
        [Fact]
        public void DocsExport_ClickedAgainWhileRunning_ExportsAll()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdAdress) VALUES (1, 30, 1, NOW(), '1'), (1, 30, 2, NOW(), '2')");
                Exec(con, "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress, CompanyName1) VALUES (1, 30, 1, '1', 'Huber Bau GmbH'), (1, 30, 2, '2', 'Hubert Elektro')");
                // The target folder is created in advance under the fresh AppPath.
                string folder = Path.Combine(ZenlaVik.AppSettings.AppPath, "Belege");
                Directory.CreateDirectory(folder);
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (ZenlaVik.frmReportsSelection)ZenlaVik.AppRoutines.GetFormByName("frmReportsSelection", settings, "doc_printing");
                    form.Show();
                    var bar = Dialogs.Field<ProgressBarControl>(form, "progressBar1");
                    bool clicked = false;
                    bar.EditValueChanged += (s, e) =>
                    {
                        if (bar.Position == 1 && !clicked)
                        {
                            clicked = true;
                            form.BeginInvoke(new Action(() => Click(form, "btnExport_Click")));
                        }
                    };
                    // This dialog is a FolderBrowserDialog, not a FileDialog, so it gets its own
                    // self-removing idle hook instead of WhenFileDialog.
                    EventHandler idle = null;
                    idle = (s, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.IsHandleCreated);
                        if (box == null)
                            return;
                        Application.Idle -= idle;
                        // The dialog form's owner field is read as the FolderBrowserDialog, which
                        // is given the folder to export into.
                        Dialogs.Field<FolderBrowserDialog>(box, "owner").SelectedPath = folder;
                        // Setting DialogResult on a modal form closes it with that result, just as
                        // pressing OK would.
                        box.DialogResult = DialogResult.OK;
                    };
                    Application.Idle += idle;
                    Click(form, "btnExport_Click");
                    form.Close();
                    Assert.True(clicked);
                });
                // No message at all is expected for this export.
                Assert.Empty(texts);
                // One PDF per document, so two in all.
                Assert.Equal(2, Directory.GetFiles(folder, "*.pdf").Length);
                settings.CloseConnection();
            }
        }

        // An OR search whose text ends in a space finds the rows of either word, not every row.
        [Fact]
        public void FreeTextSearch_OrSearchWithTrailingSpaceFindsOnlyItsWords()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // Three articles; only Solarmodul and Kabel contain one of the search words.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('A1', 'Solarmodul 400 W'), ('A2', 'Kabel'), ('A3', 'Pumpe')");
                DataTable found = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (ZenlaVik.frmFreeTextSearch)ZenlaVik.AppRoutines.GetFormByName("frmFreeTextSearch", settings);
                    form.Show();
                    // Indexes count from 0, so 1 selects the group's second choice.
                    Dialogs.Field<RadioGroup>(form, "radioGroupSearchKind").SelectedIndex = 1; // ODER - Suche
                    // Two words followed by a trailing space.
                    Dialogs.Field<Control>(form, "txtSuchfeld").Text = "Solarmodul Kabel ";
                    Click(form, "btnSearch_Click");
                    found = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(form, "grdRecords").DataSource;
                    form.Close();
                });
                Assert.Empty(texts);
                // Exactly the two articles. Matching every row would also have listed the three
                // addresses and Pumpe.
                Assert.Equal(new[] { "Artikel:Kabel", "Artikel:Solarmodul 400 W" },
                    found.Rows.Cast<DataRow>().Select(r => r["SourceTable2"] + ":" + r["FileName"]).OrderBy(t => t));
                settings.CloseConnection();
            }
        }

        // Listendruck > Umsätze (Adressen) nach Artikelbewegungen with Zeitraum 2 emptied: only the
        // address with a movement in Zeitraum 1 is exported.
        [Fact]
        public void SalesReport_ByMovementsInTheFirstPeriodOnly_ExportsItsAddress()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // Thirteen months back from today; in March, for example, the movement below falls
                // on the tenth of February of the year before.
                DateTime month = DateTime.Today.AddMonths(-13);
                // Huber's movement is 2 × 12.5 / 1 = 25 in that month. Hubert's is 1 × 10 / 1 =
                // 10, years earlier.
                Exec(con, "INSERT INTO tblArticles_Movements (IdArticle, IdAdress, DateOfMovement, Quantity, PiecePrice, PriceUnit) VALUES " +
                    "('A1', '1', '" + month.ToString("yyyy-MM") + "-10', 2, 12.5, 1), ('A1', '2', '2020-05-04', 1, 10, 1)");
                string file = ZenlaVik.AppSettings.AppPath + "Umsatz.csv";
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (ZenlaVik.frmReportsSelection)ZenlaVik.AppRoutines.GetFormByName("frmReportsSelection", settings, "sales");
                    form.Show();
                    Dialogs.Field<ComboBoxEdit>(form, "cmbPriceFormulas").SelectedItem = Dialogs.Field<ComboBoxEdit>(form, "cmbPriceFormulas").Properties.Items.Cast<object>().First(i => i.ToString() == "nach Artikelbewegungen");
                    // psel2 is emptied before the first export, which leaves only the first period
                    // in force.
                    Dialogs.Field<ComboBoxEdit>(Dialogs.Field<ZallaFen.Controls.SDSelect>(form, "psel2"), "cmbFields").SelectedIndex = -1;
                    WhenFileDialog(file);
                    Click(form, "btnExport_Click");
                    // Zeitraum 1 emptied as well: all movements count.
                    Dialogs.Field<ComboBoxEdit>(Dialogs.Field<ZallaFen.Controls.SDSelect>(form, "psel1"), "cmbFields").SelectedIndex = -1;
                    // The second export goes to a file name of its own, so the first file stays as
                    // it was.
                    WhenFileDialog(file + ".all.csv");
                    Click(form, "btnExport_Click");
                    form.Close();
                });
                Assert.Equal(new[] { "Export abgeschlossen!", "Export abgeschlossen!" }, texts);
                Assert.Contains("Huber Bau GmbH", File.ReadAllText(file));
                Assert.DoesNotContain("Hubert Elektro", File.ReadAllText(file));
                // With both periods emptied, Hubert's old movement counts too. The line starts
                // with its ID 2, and 10 after the address columns matches 1 × 10 / 1.
                Assert.Contains("2;Hubert Elektro;;Ringstraße 5;1010;Wien;1010 Wien;10;", File.ReadAllText(file + ".all.csv"));
                settings.CloseConnection();
            }
        }
    }
}
