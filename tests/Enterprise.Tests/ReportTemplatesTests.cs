/*
 * Tests for the report screens, filled through the templates that ship in the test output's
 * Templates folder. Each test first seeds tables with direct SQL and starts the program. It then
 * points the static TemplatesPath and FieldsPath at the shipped folder, opens a screen the way the
 * program does, and presses preview. The text of the report editor that opens is then checked for
 * seeded values, often as tab-separated columns. The steps run inside Dialogs.Answer, and each
 * test requires the list it returns to be empty. Number and date texts are built with the current
 * culture's formatting so that the expected strings match the report's.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // The Listendruck menu's report screens with the templates the build ships beside the program.
    [Collection("Database")]
    public class ReportTemplatesTests
    {
        /// <summary>
        /// Runs one SQL statement on the test connection and ignores the affected row count.
        /// </summary>
        static void Exec(MySqlConnection con, string sql)
        {
            new MySqlCommand(sql, con).ExecuteNonQuery();
        }

        // Each report command of the Listendruck menu, as frmMain's handler opens it: the screen
        // lists a shipped template of its type and previews the seeded row through it.
        [Fact]
        public void PrintingMenu_EachReportListsAShippedTemplateAndPreviewsIt()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Takes day 5 of the current month and moves it one month back, so the seeded
                // invoice always lies in the previous month. For example, a today in March gives
                // the 5th of February. Day 5 exists in every month, so AddMonths never has to
                // clamp the day.
                string month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 5).AddMonths(-1).ToString("yyyy-MM-dd");
                Exec(con, "INSERT INTO tblAdress (ID, Matchcode, CompanyName1, City) VALUES ('1', 'HUBER', 'Huber Bau GmbH', 'Linz')");
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, SalesMeasure, SalesPriceFixed) VALUES ('A1', 'Pumpe', 'Stk', 100)");
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdAdress) VALUES (1, 30, 1, '" + month + "', '1')");
                Exec(con, "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress) VALUES (1, 30, 1, '1')");
                Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, PosType, IdArticle, Quantity, PiecePrice, PlusMinusPercent, PriceUnit, AdditionalRebat) VALUES (1, 30, 1, 1, 'A', 'A1', 2, 50, 0, 1, 0)");
                Exec(con, "INSERT INTO tblInstruments (ID, DescriptionLine1) VALUES ('G1', 'Bohrmaschine')");
                Exec(con, "INSERT INTO tblRooms (ID, DescriptionLine1, IdAdress) VALUES ('R1', 'Kueche', '1')");
                Exec(con, "INSERT INTO tblObjects (IdCompany, IdDocType, IdDoc, IdAdress, ObjectNumber, ObjectName) VALUES (1, 0, 1, '1', 'O-1', 'Heizanlage Linz')");
                Exec(con, "INSERT INTO tblPrivacy_Relations (ID, IdCompany, DescriptionLine1, IdAdress) VALUES (1, 1, 'Lohnverrechnung', '1')");
                Exec(con, "INSERT INTO tblComplaint (IdAdress, IdArticle, ComplaintNumber) VALUES ('1', 'A1', 'RK-1')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // These paths are static and are set after StartMain, so every later screen reads
                // the shipped templates. The trailing "/" is needed because FieldsPath is built by
                // plain string concatenation.
                ZenlaVik.AppSettings.TemplatesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                ZenlaVik.AppSettings.FieldsPath = ZenlaVik.AppSettings.TemplatesPath + "Fields/";
                // menu handler, the template it lists, a text of the seeded row its preview shows
                var reports = new[]
                {
                    new[] { "mnuPrinting_Adress_Click", "Adressliste", "Huber Bau GmbH" },
                    new[] { "mnuPrinting_Article_Click", "Artikelliste", "Pumpe" },
                    new[] { "mnuPrinting_Objects_Click", "Objektliste", "Heizanlage Linz" },
                    new[] { "mnuPrinting_Analysis_Click", "Belegliste", "30\t1\t" },
                    new[] { "mnuPrinting_Sales_Click", "Umsatzliste", "Huber Bau GmbH" },
                    new[] { "mnuPrinting_SalesArticles_Click", "Artikelumsatzliste", "Pumpe" },
                    new[] { "mnuPrinting_DetailAnalysis_ItemClick", "Positionsliste", "1\tA1\t2\t100" },
                    new[] { "mnuPrinting_Instruments_ItemClick", "Geraeteliste", "Bohrmaschine" },
                    new[] { "mnuPrinting_Rooms_ItemClick", "Raumliste", "Kueche" },
                    new[] { "mnuPrinting_CashBox_ItemClick", "Belegliste", "Belegliste" },
                    new[] { "mnuPrinting_CashBox_Articles_ItemClick", "Artikelumsatzliste", "Artikelumsatzliste" },
                    new[] { "mnuPrinting_Privacy_ItemClick", "Verfahrensliste", "Lohnverrechnung" },
                    new[] { "mnuPrinting_Complaint_ItemClick", "Reklamationsliste", "RK-1" },
                };
                // Collects one "handler: listed template / found text" line per report. The line
                // is compared as a whole at the end, so every mismatch shows up in one assertion.
                var seen = new List<string>();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    foreach (string[] report in reports)
                    {
                        // The menu handlers are called with null EventArgs, as an item click would
                        // call them.
                        Dialogs.Call(main, report[0], main, null);
                        // Single requires exactly one selection screen to be open. This only holds
                        // because the previous report's screen is closed at the end of each pass.
                        var form = Application.OpenForms.OfType<ZenlaVik.frmReportsSelection>().Single();
                        var templates = Dialogs.Field<ZallaFen.Controls.IO.SDListBox>(form, "lstTemplates");
                        Dialogs.Call(form, "btnPreview_Click", form, EventArgs.Empty);
                        // The preview may open no editor, so SingleOrDefault is used and the text
                        // falls back to "". The report then fails in the final comparison rather
                        // than here.
                        var editor = Application.OpenForms.OfType<ZenlaVik.frmReportsEditor>().SingleOrDefault();
                        string text = editor?.SDTextControl.TextControl.Text ?? "";
                        // When the expected text is present, only that text is recorded. When it
                        // is missing, the whole report text is recorded, so a failure message
                        // shows what the preview actually printed.
                        seen.Add(report[0] + ": " + templates.SelectedItem + " / " + (text.Contains(report[2]) ? report[2] : text));
                        editor?.Dispose();
                        form.Close();
                    }
                    main.Dispose();
                }, 180);
                Assert.Empty(texts);
                Assert.Equal(reports.Select(r => r[0] + ": " + r[1] + " / " + r[2]), seen);
                settings.CloseConnection();
            }
        }

        // Listendruck > Artikel with the Preisformel "Listenpreis": the list prints the list price,
        // not the article's fixed sales price.
        [Fact]
        public void ArticleList_PrintsThePriceOfTheChosenFormula()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, SalesMeasure, ListPrice, SalesPriceFixed) VALUES ('A1', 'Pumpe', 'Stk', 12.34, 20)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                ZenlaVik.AppSettings.TemplatesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                ZenlaVik.AppSettings.FieldsPath = ZenlaVik.AppSettings.TemplatesPath + "Fields/";
                string text = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Call(main, "mnuPrinting_Article_Click", main, null);
                    var form = Application.OpenForms.OfType<ZenlaVik.frmReportsSelection>().Single();
                    // The price formula "Listenpreis" is picked before preview, so the list takes
                    // ListPrice 12.34 rather than SalesPriceFixed 20.
                    ZallaFen.ScreenHandler.ComboLocate(Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbPriceFormulas"), "Listenpreis");
                    Dialogs.Call(form, "btnPreview_Click", form, EventArgs.Empty);
                    var editor = Application.OpenForms.OfType<ZenlaVik.frmReportsEditor>().Single();
                    text = editor.SDTextControl.TextControl.Text;
                    editor.Dispose();
                    form.Close();
                    main.Dispose();
                });
                Assert.Empty(texts);
                // The price is formatted with "#,##0.00" in the current culture, so the expected
                // text follows the same decimal separator as the report.
                Assert.Contains("A1\tPumpe\tStk\t" + 12.34.ToString("#,##0.00"), text);
                settings.CloseConnection();
            }
        }

        // The log book's Seitenvorschau, as the program opens the screen: the shipped template
        // shows its title, the two trips with their kilometres and the sums.
        [Fact]
        public void LogBook_PreviewShowsTheTripsAndSums()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                string day = DateTime.Today.ToString("yyyy-MM-dd");
                Exec(con, "INSERT INTO tblEmployees (ID, Surname, Forename) VALUES ('1', 'Huber', 'Maria')");
                Exec(con, "INSERT INTO tblCars (ID, CarName1) VALUES ('C1', 'VW Caddy')");
                // The two trips chain on the odometer, 12000 → 12150 → 12230. This gives distances
                // of 150 and 80, business kilometres of 130 and 80, and private kilometres of 20
                // and 0.
                Exec(con, "INSERT INTO tblLogBook_Driver (IdEmployee, IdCar, DateOfBooking, StartValue, EndValue, Distance, SumBusiness, PartPrivate) VALUES ('1', 'C1', '" + day + "', 12000, 12150, 150, 130, 20), ('1', 'C1', '" + day + "', 12150, 12230, 80, 80, 0)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                ZenlaVik.AppSettings.TemplatesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                ZenlaVik.AppSettings.FieldsPath = ZenlaVik.AppSettings.TemplatesPath + "Fields/";
                string text = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmLogBook_Driver", settings);
                    form.Show();
                    Dialogs.Call(form, "btnPreview_Click", form, EventArgs.Empty);
                    var editor = Application.OpenForms.OfType<ZenlaVik.frmReportsEditor>().Single();
                    text = editor.SDTextControl.TextControl.Text;
                    editor.Dispose();
                    form.Close();
                });
                Assert.Empty(texts);
                // "#,0" adds group separators with no decimals, so 12000 is rendered as the
                // current culture groups it.
                Func<double, string> km = v => v.ToString("#,0");
                Assert.StartsWith("Fahrtenbuch vom " + DateTime.Today.ToString("d"), text);
                // The empty column between the car and the start value is part of the expected
                // line.
                Assert.Contains("Huber Maria\tVW Caddy\t\t" + km(12000) + "\t" + km(12150) + "\t150", text);
                Assert.Contains("Huber Maria\tVW Caddy\t\t" + km(12150) + "\t" + km(12230) + "\t80", text);
                // Totals: 150 + 80 = 230 km over 2 trips, 130 + 80 = 210 business and 20 + 0 = 20
                // private.
                Assert.Contains("Kilometer 230, Fahrten 2, gesch\u00e4ftlich 210, privat 20", text);
                settings.CloseConnection();
            }
        }

        // Listendruck > Kassa Umsatz with two of today's cash sales (20 % VAT): the Belegliste
        // shows each sale's net, VAT and gross and the totals below.
        [Fact]
        public void CashBoxSales_PreviewShowsEachSalesSumsAndTheTotals()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // VAT setting 1 uses VATSetting1 = 1, and country 40 is given VAT1 = 20, so the
                // detail lines with IdVAT 1 below are taxed at 20 %. Both statements go in one
                // command.
                Exec(con, "INSERT INTO tblVAT_Settings (ID, ShortText, VATSetting1) VALUES (1, 'INL', 1); UPDATE tblCountries SET VAT1 = 20 WHERE Nr = 40");
                // The date is set one minute before NOW(), so both sales fall on today and are not
                // later than the current time.
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdAdress, VAT1) VALUES (1, 45, 1, NOW() - INTERVAL 1 MINUTE, '1', 1), (1, 45, 2, NOW() - INTERVAL 1 MINUTE, '1', 1)");
                Exec(con, "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress, IdCountry) VALUES (1, 45, 1, '1', '40'), (1, 45, 2, '1', '40')");
                Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, PosType, Quantity, PriceUnit, PiecePrice, IdVAT) VALUES (1, 45, 1, 1, 'A', 2, 1, 12.5, 1), (1, 45, 2, 1, 'A', 1, 1, 10, 1)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                ZenlaVik.AppSettings.TemplatesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                ZenlaVik.AppSettings.FieldsPath = ZenlaVik.AppSettings.TemplatesPath + "Fields/";
                string text = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Call(main, "mnuPrinting_CashBox_ItemClick", main, null);
                    var form = Application.OpenForms.OfType<ZenlaVik.frmReportsSelection>().Single();
                    Dialogs.Call(form, "btnPreview_Click", form, EventArgs.Empty);
                    var editor = Application.OpenForms.OfType<ZenlaVik.frmReportsEditor>().Single();
                    text = editor.SDTextControl.TextControl.Text;
                    editor.Dispose();
                    form.Close();
                    main.Dispose();
                });
                Assert.Empty(texts);
                Func<double, string> m = v => v.ToString("#,0.00");
                // Sale 1: 2 × 12.5 = 25 net, 20 % gives 5 VAT, 30 gross.
                Assert.Contains("\t" + m(25) + "\t" + m(5) + "\t" + m(30), text);
                // Sale 2: 1 × 10 = 10 net, 2 VAT, 12 gross.
                Assert.Contains("\t" + m(10) + "\t" + m(2) + "\t" + m(12), text);
                // The totals are 25 + 10 = 35 net, 5 + 2 = 7 VAT and 30 + 12 = 42 gross.
                Assert.Contains("Summe Netto " + m(35) + ", MwSt. " + m(7) + ", Brutto " + m(42), text);
                settings.CloseConnection();
            }
        }

        // Aktivitäten drucken: the list shows the activity's date in the program's culture with
        // its field list's format g.
        [Fact]
        public void ActivityList_ShowsTheDateInTheProgramsFormat()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblAdress_History (ID, Subject, DateOfReport) VALUES ('1', 'Rückruf', '2026-12-11 14:00')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                ZenlaVik.AppSettings.TemplatesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                ZenlaVik.AppSettings.FieldsPath = ZenlaVik.AppSettings.TemplatesPath + "Fields/";
                string text = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // The culture is set on the thread that runs the print, so the report formats
                    // the date with de-DE rules.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE"); // as modMain sets it
                    // PrintActivities receives the rows to print as a table with an ID column; the
                    // one row selects the seeded activity '1'.
                    var dt = new System.Data.DataTable();
                    dt.Columns.Add("ID");
                    dt.Rows.Add("1");
                    ZenlaVik.AppRoutines.PrintActivities(settings, dt, true);
                    var editor = Application.OpenForms.OfType<ZenlaVik.frmReportsEditor>().Single();
                    text = editor.SDTextControl.TextControl.Text;
                    editor.Dispose();
                });
                Assert.Empty(texts);
                // Format g in de-DE is the short date plus the short time, so 2026-12-11 14:00
                // prints as "11.12.2026 14:00", followed by a tab to the next column.
                Assert.Contains("11.12.2026 14:00\t", text);
                settings.CloseConnection();
            }
        }
    }
}
