/*
 * Integration tests that each start from a new MySQL database made by Programs.FreshDatabase, seed
 * rows with plain SQL and start the program through Programs.StartMain. They then drive its
 * screens by calling private handlers through Dialogs.Call and setting controls found by
 * Dialogs.Field. Message boxes raised meanwhile are answered by Dialogs.Answer or
 * DocumentsScreenTests.WithModal, which return the texts shown, so a test can assert that none, or
 * none of a kind, appeared. Results are read back from the database with scalar queries or from
 * the text of the visible report editor. The "Database" collection makes xUnit run these tests
 * serially with the other tests of that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;
using ZenlaVik;

namespace Enterprise.Tests
{
    // What a fresh installation holds from its start: the Templates and Layout folders the build puts
    // beside ZenlaVik.exe and the rows and columns of the shipped schema, each used by its screen.
    [Collection("Database")]
    public class ShippedStartDataTests
    {
        /// <summary>
        /// The trailing "/" lets callers append a subfolder or file name directly, e.g.
        /// Shipped("Templates") + "Fields/" gives "&lt;base&gt;/Templates/Fields/".
        /// </summary>
        static string Shipped(string dir) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dir) + "/";

        /// <summary>
        /// Returns the first column of the first row as object, so numeric columns are passed
        /// through Convert before comparing.
        /// </summary>
        static object Scalar(MySqlConnection con, string sql) => new MySqlCommand(sql, con).ExecuteScalar();

        /// <summary>
        /// Runs a statement for its effect only; the affected row count is dropped.
        /// </summary>
        static void Exec(MySqlConnection con, string sql) => new MySqlCommand(sql, con).ExecuteNonQuery();

        // The templates folder and its field lists as the build ships them beside the program.
        static void ShippedTemplates()
        {
            // These paths are static, so they hold for every screen opened afterwards; the tests
            // set them after StartMain.
            AppSettings.TemplatesPath = Shipped("Templates");
            // Relies on TemplatesPath ending in "/", which Shipped guarantees.
            AppSettings.FieldsPath = AppSettings.TemplatesPath + "Fields/";
        }

        // An offer to an address with payment terms, made in the offer screen on the fresh database: its
        // number range names the shipped template "Standard"; Seitenvorschau shows the offer filled in,
        // with each VAT rate's amount (20 % and 10 %; the empty third rate prints nothing) and the payment terms.
        [Fact]
        public void Offer_IsPreviewedThroughTheShippedTemplate()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Two rates, 20 and 10, for the articles, plus row '10' at 0 %, which the address
                // below refers to through IdVAT.
                Exec(con, "INSERT INTO tblVAT_Settings (ID, ShortText, VAT, VATSetting1, VATSetting2) VALUES ('1', '20%', 20, 0, 0), ('2', '10%', 10, 0, 0), ('10', 'Inland', 0, 1, 2)");
                // Country 40 is the address's IdCountry.
                Exec(con, "UPDATE tblCountries SET VAT1=20, VAT2=10 WHERE Nr=40");
                // PaymentDays 30 is what the preview must put in place of {Nettotage}, giving
                // "Zahlbar innerhalb 30 Tagen".
                Exec(con, "INSERT INTO tblAdress (ID, Matchcode, CompanyName1, Street, Zip, City, IdCountry, IdVAT, PaymentDays, TermsOfPayment) VALUES ('4711', 'HUBER', 'Huber GmbH', 'Hauptstraße 1', '1010', 'Wien', '40', '10', 30, 'Zahlbar innerhalb {Nettotage} Tagen')");
                // A1 costs 100 at VAT row 1 (20 %), A2 costs 25.5 at VAT row 2 (10 %).
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, SalesMeasure, SalesPriceFixed) VALUES ('A1', 'Pumpe', 1, 'Stk', 100), ('A2', 'Ventil', 2, 'Stk', 25.5)");
                AppSettings settings = Programs.StartMain();
                ShippedTemplates();
                string preview = null;
                // The frmDocsMerchandise_Datas dialog that the screen opens is confirmed through
                // its OK handler; the returned list holds any other message texts.
                List<string> texts = DocumentsScreenTests.WithModal<frmDocsMerchandise_Datas>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () =>
                {
                    frmDocsMerchandise offer = DocumentsScreenTests.OpenDocs(settings, 10);
                    offer.RecordAdd("4711");
                    // Position 0, article A1, quantity 2; the next call adds A2 with quantity 4 at
                    // position 1.
                    Dialogs.Call(offer, "AddArticle", 0, "A1", 2.0, "A");
                    Dialogs.Call(offer, "AddArticle", 1, "A2", 4.0, "A");
                    // ThrowException makes a failing save raise instead of only returning false.
                    Assert.True(offer.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                    Dialogs.Call(offer, "mnuDoc_Preview_Click", offer, EventArgs.Empty);
                    // Single fails the test if the preview opened no visible editor or more than
                    // one.
                    var editor = Application.OpenForms.OfType<frmReportsEditor>().Single(f => f.Visible);
                    preview = editor.SDTextControl.TextControl.Text;
                    // Both forms are disposed inside the callback so later lookups in
                    // Application.OpenForms don't find them.
                    editor.Dispose();
                    offer.Dispose();
                });
                Assert.Empty(texts);
                // The date uses the current culture's short format, as does the document, and the
                // newline checks that it ends the title line.
                foreach (string s in new[] { "Huber GmbH", "Hauptstraße 1", "1010 Wien", "Angebot Nr. 1 vom " + DateTime.Today.ToShortDateString() + "\n", "A1", "Pumpe" }) Assert.Contains(s, preview);
                // Group separator and two decimals in the current culture, e.g. 352.2 becomes
                // "352.20" under en-US.
                Func<double, string> m = d => d.ToString("#,0.00");
                // Worked numbers: A1 is 2 × 100 = 200, with 20 % VAT = 40; A2 is 4 × 25.5 = 102,
                // with 10 % VAT = 10.2; net 302, gross 302 + 40 + 10.2 = 352.2. The " \n" between
                // the rates and the gross line is the empty third rate.
                Assert.Contains("MwSt. " + m(20) + "% " + m(40) + "\n" + m(10) + "% " + m(10.2) + "\n \nBrutto " + m(352.2) + "\n\nZahlbar innerhalb 30 Tagen", preview);
                // Closes the program's own connection; the test's connection is closed by the
                // using block.
                settings.CloseConnection();
            }
        }

        // Dokument > Drucken Materialliste on an offer with two articles: the shipped material list
        // template is taken and previewed with both positions.
        [Fact]
        public void Offer_MaterialList_IsPreviewedThroughTheShippedTemplate()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblVAT_Settings (ID, ShortText, VAT) VALUES ('1', '20%', 20)");
                Exec(con, "INSERT INTO tblAdress (ID, Matchcode, CompanyName1, IdCountry) VALUES ('4711', 'HUBER', 'Huber GmbH', '40')");
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, SalesMeasure, SalesPriceFixed) VALUES ('A1', 'Pumpe', 1, 'Stk', 100), ('A2', 'Ventil', 1, 'Stk', 25)");
                AppSettings settings = Programs.StartMain();
                ShippedTemplates();
                string preview = null;
                List<string> texts = DocumentsScreenTests.WithModal<frmDocsMerchandise_Datas>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () =>
                {
                    frmDocsMerchandise offer = DocumentsScreenTests.OpenDocs(settings, 10);
                    offer.RecordAdd("4711");
                    Dialogs.Call(offer, "AddArticle", 0, "A1", 2.0, "A");
                    Dialogs.Call(offer, "AddArticle", 1, "A2", 4.0, "A");
                    Assert.True(offer.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                    // Same offer as above, but printed through the material list entry instead of
                    // the preview.
                    Dialogs.Call(offer, "mnuDoc_PrintAs_Materiallist_ItemClick", offer, EventArgs.Empty);
                    var editor = Application.OpenForms.OfType<frmReportsEditor>().Single(f => f.Visible);
                    preview = editor.SDTextControl.TextControl.Text;
                    editor.Dispose();
                    offer.Dispose();
                });
                Assert.Empty(texts);
                // Quantities appear formatted like prices, e.g. "2.00" and "4.00" under en-US.
                foreach (string s in new[] { "Materialliste zu Nr. 1", "Huber GmbH", "A1", "Pumpe", 2.0.ToString("#,0.00"), "A2", "Ventil", 4.0.ToString("#,0.00") }) Assert.Contains(s, preview);
                settings.CloseConnection();
            }
        }

        // Inventory > Stock on the fresh database, where no stock room exists: an inflow booked for an
        // article is stored in its stock and its movement.
        [Fact]
        public void StockBooking_WithoutAStockRoom_StoresTheStockAndItsMovement()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Only the article is seeded; no stock or movement row exists for A1 before the
                // booking.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, PurchaseMeasure) VALUES ('A1', 'Kabel', 'm')");
                AppSettings settings = Programs.StartMain();
                // Every message box is answered with Yes, so confirmations don't block the
                // booking.
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var frm = AppRoutines.GetFormByName("frmStockBooking", settings);
                    frm.Show();
                    Dialogs.Field<DevExpress.XtraEditors.ComboBoxEdit>(frm, "cmbSelection").SelectedIndex = 0;
                    Dialogs.Field<Control>(frm, "ptxtArticleNr").Text = "A1";
                    // Setting Text doesn't raise Leave, so the handler that takes up the article
                    // is called by hand.
                    Dialogs.Call(frm, "ptxtArticleNr_Leave", frm, EventArgs.Empty);
                    Dialogs.Field<Control>(frm, "ptxtQuantity").Text = "5";
                    Dialogs.Call(frm, "btnCheck_Click", frm, EventArgs.Empty);
                    frm.Close();
                });
                // Stock and movement must both hold the booked 5, showing that the inflow reached
                // both tables.
                Assert.Equal(5.0, Convert.ToDouble(Scalar(con, "SELECT Stock FROM tblArticles_Stock WHERE IdArticle = 'A1'")));
                Assert.Equal(5.0, Convert.ToDouble(Scalar(con, "SELECT Quantity FROM tblArticles_Movements WHERE IdArticle = 'A1'")));
                Assert.DoesNotContain(texts, t => t.Contains("IdStockRoom")); // beside the demo licence of the module
                settings.CloseConnection();
            }
        }

        // A Datanorm file imported through the article exchange: the article keeps its purchase rebate
        // group, the supplier's prefix with the group of the file.
        [Fact]
        public void Datanorm_ImportedArticle_KeepsItsRebateGroup()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                // The import file is written into the program folder.
                string file = AppSettings.AppPath + "DATANORM.001";
                using (var writer = new ZallaFen.Datanorm.Writer(file))
                {
                    writer.WriteLine(new ZallaFen.Datanorm.V5.RecordTypeV { Datenkennzeichen = "A", DatumErstellung = new DateTime(2024, 5, 1), Waehrungskennzeichen = "EUR", Dateninhaltsbeschreibung = "Preisliste", CopyrightMitteilung = "Muster GmbH" }.ToString());
                    // Article 4711 carries rebate group R12, which the import must keep behind the
                    // prefix.
                    writer.WriteLine(new ZallaFen.Datanorm.V5.RecordTypeA { Verarbeitungsmerker = "N", ArtikelNr = "4711", Kurztext1 = "Kupferrohr 15 mm", Mengeneinheit = "m", Preiseinheit = 1, Preis = "1234", PreiskennzeichenAsObject = 1, TextkennzeichenAsObject = 0, Rabattgruppe = "R12" }.ToString());
                    // The end record closes the data; disposing the writer completes the file
                    // before the import reads it.
                    writer.WriteEofRecord();
                }
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    using (var form = new frmExchangeArticles(settings, false))
                    {
                        form.Show();
                        Dialogs.Field<Control>(form, "txtImportFileId").Text = file;
                        // The prefix is put before both the article number and the rebate group:
                        // 4711 becomes MU4711 and R12 becomes MUR12.
                        Dialogs.Field<Control>(form, "ptxtPrefix").Text = "MU";
                        // The import runs directly through its worker method, with confirmations
                        // answered Yes.
                        Dialogs.Call(form, "StartProcess");
                    }
                });
                Assert.Equal("MUR12", Scalar(con, "SELECT PurchaseRebatGroup FROM tblArticles WHERE ID = 'MU4711'"));
                settings.CloseConnection();
            }
        }

        // Setup > countries: a new country is saved with its number (the screen never fills the key).
        [Fact]
        public void Country_New_IsSaved()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                // Message boxes are answered with OK here.
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = AppRoutines.GetFormByName("frmCountries", settings);
                    form.Show();
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    // The number 756 is what the key must end up holding, since the screen fills
                    // only number and shortcut.
                    Dialogs.Field<Control>(form, "ptxtNr").Text = "756";
                    Dialogs.Field<Control>(form, "ptxtShortcut").Text = "CH";
                    Dialogs.Call(form, "btnCheck_Click", form, EventArgs.Empty);
                    form.Close();
                });
                Assert.Empty(texts);
                // CONCAT_WS skips NULL, so an empty key would yield "CH" instead of "756|CH".
                Assert.Equal("756|CH", Scalar(con, "SELECT CONCAT_WS('|', ID, Shortcut) FROM tblCountries WHERE Nr = 756"));
                settings.CloseConnection();
            }
        }

        // Setup > e-mail: the SMTP login method is chosen from the screen's list and saved.
        [Fact]
        public void SmtpLoginMethod_ChosenInSetup_IsSaved()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                List<string> methods = null;
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // The setup screen is opened on its "eMail" page.
                    var form = AppRoutines.GetFormByName("frmSetupAll", settings, "eMail");
                    form.Show();
                    // The category is chosen by its displayed text; the edit handler then loads
                    // the matching value list.
                    Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbCategories").EditValue = "Postausgang Server-Anmeldeverfahren";
                    Dialogs.Call(form, "btnEdit_Click", form, EventArgs.Empty);
                    var value = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbValue");
                    // The offered methods are captured from the value list's DataTable before one
                    // is chosen.
                    methods = ((System.Data.DataTable)value.DataSource).Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToString(r["Description"])).ToList();
                    value.Text = "SMTPLoginEHLO";
                    Dialogs.Call(form, "btnCheck_Click", form, EventArgs.Empty);
                    form.Close();
                });
                Assert.Empty(texts);
                // Assert.Equal compares in order, so the list must offer the methods in exactly
                // this order.
                Assert.Equal(new[] { "SMTPLoginNone", "SMTPLoginAfterPOP", "SMTPLoginEHLO" }, methods);
                // The saved choice is read back through the settings as the enum value.
                Assert.Equal(CalreZa.SMTP.enuSMTPLogin.SMTPLoginEHLO, settings.IniValues.SMTP_LoginType);
                settings.CloseConnection();
            }
        }

        // The main window closed as modMain set the program up (its window measures read from
        // Layout\Screen.ini of the program folder, which holds the shipped Layout folder): closing
        // writes them back without an error.
        [Fact]
        public void Program_Closed_WritesItsScreenIni()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                Directory.CreateDirectory(AppSettings.AppPath + "Layout");
                // The shipped Layout files are copied into the program folder, where the closing
                // code looks for Screen.ini.
                foreach (string file in Directory.GetFiles(Shipped("Layout")))
                    File.Copy(file, AppSettings.AppPath + "Layout/" + Path.GetFileName(file));
                settings.ScreenFileHandler.Read(AppSettings.AppPath + @"Layout\Screen.ini");
                // A known entry is set so the written file can be checked for "ParamId=h7".
                settings.ScreenFileHandler.SetValue("h7", "x");
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var main = new frmMain(settings);
                    // The closing handler is called directly with a fresh, uncancelled
                    // CancelEventArgs.
                    Dialogs.Call(main, "frmMain_Closing", main, new System.ComponentModel.CancelEventArgs());
                    main.Dispose();
                });
                // A "Could not find" text would mean the Layout file or folder was missing when
                // closing wrote it.
                Assert.DoesNotContain(texts, t => t.Contains("Could not find"));
                Assert.Contains("ParamId=h7", File.ReadAllText(AppSettings.AppPath + "Layout/Screen.ini"));
                settings.CloseConnection();
            }
        }
    }
}
