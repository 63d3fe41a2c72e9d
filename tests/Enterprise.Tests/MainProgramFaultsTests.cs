/*
 * Drives the main program's screens from xUnit tests against a fresh MariaDB database and checks
 * what they draw, save or report. Each test seeds rows with plain SQL and starts the program's
 * settings. It then opens a screen the way the menu, a key or a button does and calls the screen's
 * private handlers by name through Dialogs. Modal dialogs block the calling handler, so WhenShown
 * registers an idle callback before the click that shows them; the callback acts inside the
 * dialog's own message loop. Results are captured into locals and asserted after Dialogs.Answer
 * returns, against the UI's tables or the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // Faults seen in jobs run by hand: the pivot analysis and its totals, working times read from
    // MySQL, the error codes screen and the privacy register search, through the screens as the
    // main window opens them, on MariaDB.
    [Collection("Database")]
    public class MainProgramFaultsTests
    {
        /// <summary>
        /// Runs a statement on the test's own connection. It is used to seed rows before the
        /// screens read them.
        /// </summary>
        static void Exec(MySqlConnection con, string sql)
        {
            new MySqlCommand(sql, con).ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the first column of the first row. The tests use it to read back what a screen
        /// saved.
        /// </summary>
        static object Scalar(MySqlConnection con, string sql)
        {
            return new MySqlCommand(sql, con).ExecuteScalar();
        }

        /// <summary>
        /// Clicks the menu item field named in menu on the main window. It then returns the newest
        /// open form of type T, which assumes the click opened that form without a modal loop;
        /// Last() throws if none is open.
        /// </summary>
        static T Open<T>(ZenlaVik.frmMain main, string menu) where T : Form
        {
            Dialogs.Field<DevExpress.XtraBars.BarItem>(main, menu).PerformClick();
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// Calls the named private handler with the form as sender, the same signature a
        /// designer-wired Click handler has.
        /// </summary>
        static void Click(object form, string handler)
        {
            Dialogs.Call(form, handler, form, EventArgs.Empty);
        }

        // Runs the action on the next modal form that the condition picks, then closes it.
        static void WhenShown(Func<Form, bool> pick, Action<Form> action)
        {
            // The handler is declared first and assigned after, so the lambda can remove itself
            // from Application.Idle.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Only forms that are modal and already have a handle count, so a dialog is caught
                // once ShowDialog has started its loop, which is where Idle fires while the caller
                // is blocked.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.IsHandleCreated && pick(f));
                if (form == null)
                    return;
                // Unsubscribing before the action keeps the same dialog from being handled twice
                // on a later idle. It also lets the action register its own WhenShown for a nested
                // dialog without this one catching it.
                Application.Idle -= idle;
                action(form);
                // Closing the form ends its ShowDialog so the blocked handler can return. The
                // check skips forms the action already closed, for example through an OK button.
                if (form.Visible)
                    form.Close();
            };
            Application.Idle += idle;
        }

        // The pivot's table as its grid draws it.
        static DataTable Drawn(DevExpress.XtraPivotGrid.PivotGridControl grid)
        {
            // Takes the first DataGridView among the grid's child controls and casts its
            // DataSource to DataTable. First() throws if the grid holds none.
            return (DataTable)grid.Controls.OfType<DataGridView>().First().DataSource;
        }

        // Listendruck > Umsätze (Adressen) > Analyse: in the field list the address number is put
        // into the rows; the turnover of the period is summed per address and in the grand total.
        [Fact]
        public void SalesAnalysis_FieldListPutsTheAddressIntoTheRows()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The document date is the fifth day of last month: the first of this month, one
                // month back, plus four days.
                DateTime day = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1).AddDays(4);
                string d = day.ToString("yyyy-MM-dd");
                // Two addresses with three documents of type 30: documents 1 and 2 belong to
                // address 1 and document 3 to address 2. The recipients table repeats that link.
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1) VALUES ('1', 'Huber Bau'), ('2', 'Maier Elektro')");
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdAdress) VALUES (1, 30, 1, '" + d + "', '1'), (1, 30, 2, '" + d + "', '1'), (1, 30, 3, '" + d + "', '2')");
                Exec(con, "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress) VALUES (1, 30, 1, '1'), (1, 30, 2, '1'), (1, 30, 3, '2')");
                // Each document has one line priced quantity × piece price with no percent or
                // rebate: 2 × 50 = 100, 1 × 120.5 = 120.5 and 3 × 10 = 30.
                Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, Quantity, PiecePrice, PlusMinusPercent, PriceUnit, AdditionalRebat) VALUES " +
                    "(1, 30, 1, 1, 2, 50, 0, 1, 0), (1, 30, 2, 1, 1, 120.5, 0, 1, 0), (1, 30, 3, 1, 3, 10, 0, 1, 0)");
                // The reports screen resolves templates under this path, so it points at the
                // Templates folder copied beside the test binaries.
                ZenlaVik.AppSettings.TemplatesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                DataTable drawn = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (ZenlaVik.frmReportsSelection)ZenlaVik.AppRoutines.GetFormByName("frmReportsSelection", settings, "sales");
                    form.Show();
                    // Registered before btnPivotGrid_Click, so it is already waiting when that
                    // click shows the pivot modally.
                    WhenShown(f => f is ZenlaVik.frmPivotGrid, pivot =>
                    {
                        var grid = Dialogs.Field<DevExpress.XtraPivotGrid.PivotGridControl>(pivot, "pivotGridControl1");
                        // The field list "Felder" is another modal dialog shown by
                        // btnFieldList_Click inside the pivot's loop, so its handler is registered
                        // from within the pivot action.
                        WhenShown(f => f.Text == "Felder", list =>
                        {
                            var fields = (CheckedListBox)list.Controls["lstFields"];
                            var area = (ComboBox)list.Controls["cmbArea"];
                            // FindIndex gives -1 when no item reads "IdAdress". SelectedIndex then
                            // clears the selection and the later steps fail.
                            fields.SelectedIndex = fields.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "IdAdress");
                            area.SelectedIndex = 0; // Zeilen
                            // Setting SelectedIndex in code does not raise
                            // SelectionChangeCommitted, so the commit is raised by hand to move
                            // the selected field into the rows.
                            Dialogs.Call(area, "OnSelectionChangeCommitted", EventArgs.Empty);
                            fields.SelectedIndex = fields.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "TurnoverPeriod2");
                            // Ticking the turnover field adds it as the value that is summed. An
                            // index of -1 here would make SetItemChecked throw.
                            fields.SetItemChecked(fields.SelectedIndex, true);
                            ((Button)list.Controls["btnClose"]).PerformClick();
                        });
                        Click(pivot, "btnFieldList_Click");
                        // Read while the pivot is still open, after the field list has closed and
                        // the grid has been redrawn.
                        drawn = Drawn(grid);
                    });
                    Click(form, "btnPivotGrid_Click");
                    form.Close();
                });
                // Row order is address 1, address 2, grand total: 100 + 120.5 = 220.5 and 30, with
                // 250.5 in all. They are printed with the de-DE comma.
                Assert.Equal(new[] { "1:220,5", "2:30", "Gesamtsumme:250,5" },
                    drawn.Rows.Cast<DataRow>().Select(r => r[0] + ":" + Convert.ToDecimal(r[1]).ToString(new System.Globalization.CultureInfo("de-DE"))));
                settings.CloseConnection();
            }
        }

        // Verkauf > Arbeitszeiten: an entry read from MySQL (Allow Zero Datetime gives MySqlDateTime
        // values) opens with its day and month and keeps date and hours when saved, in the
        // program's culture de-DE; the pivot view shows the month's sum per employee with the
        // column totals ticked.
        [Fact]
        public void WorkingTime_EditedKeepsItsDateAndHours()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // One entry for ADMIN from 07:00 to 15:00 on a single day, 8 hours with no pause.
                Exec(con, "INSERT INTO tblEmployees_WorkingTimes (IdCompany, ReferToIdCompany, IdEmployee, Workday, BeginningTime, EndingTime, DurationInHours, PausesInHours) VALUES " +
                    "(1, 1, 'ADMIN', '2026-12-14', '2026-12-14 07:00', '2026-12-14 15:00', 8, 0)");
                var shown = new List<object>();
                List<string> messages = Dialogs.Answer(DialogResult.OK, () =>
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE"); // as modMain sets it
                    var main = new ZenlaVik.frmMain(settings);
                    var times = Open<ZenlaVik.frmWorkingTimes>(main, "mnuSale_WorkingTimes");
                    // The filter period spans the entry's month, so btnFilter_Click loads it into
                    // the list that btnEdit_Click opens.
                    Dialogs.Field<DevExpress.XtraEditors.BaseEdit>(times, "datBeginsDate").EditValue = new DateTime(2026, 12, 1);
                    Dialogs.Field<DevExpress.XtraEditors.BaseEdit>(times, "datEndsDate").EditValue = new DateTime(2026, 12, 31);
                    Click(times, "btnFilter_Click");
                    // The edit dialog's three editors are read as they open. OK then saves the
                    // entry unchanged.
                    WhenShown(f => f is ZenlaVik.frmWorkingTimesDatas, dialog =>
                    {
                        shown.Add(Dialogs.Field<DevExpress.XtraEditors.BaseEdit>(dialog, "pdtpWorkday").EditValue);
                        shown.Add(Dialogs.Field<DevExpress.XtraEditors.BaseEdit>(dialog, "pdtpBeginningTime").EditValue);
                        shown.Add(Dialogs.Field<DevExpress.XtraEditors.BaseEdit>(dialog, "pdtpEndingTime").EditValue);
                        Dialogs.Field<Button>(dialog, "btnOk").PerformClick();
                    });
                    Click(times, "btnEdit_Click");
                    times.Close();
                    main.Dispose();
                });
                // No message containing "Ende" may have been shown while the entry was opened or
                // saved.
                Assert.DoesNotContain(messages, m => m.Contains("Ende"));
                // Equality here compares boxed values. An editor left holding a MySqlDateTime
                // instead of a DateTime fails, as does a day and month swapped on reading.
                Assert.Equal(new object[] { new DateTime(2026, 12, 14), new DateTime(2026, 12, 14, 7, 0, 0), new DateTime(2026, 12, 14, 15, 0, 0) }, shown);
                // After saving, the stored day must be the same and the duration must still round
                // to 8 hours.
                Assert.Equal("2026-12-14 8", Scalar(con, "SELECT CONCAT(DATE_FORMAT(Workday, '%Y-%m-%d'), ' ', ROUND(DurationInHours)) FROM tblEmployees_WorkingTimes"));
                settings.CloseConnection();
            }
        }

        // The working times' pivot with "Spalten Summe" and "Spalten Gesamtsumme" ticked draws the
        // month's total and the grand total of each employee beside the days.
        [Fact]
        public void WorkingTimes_PivotShowsThePeriodSum()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // Two days in one month for ADMIN: 8 hours and 4.5 hours, 12.5 in all.
                Exec(con, "INSERT INTO tblEmployees_WorkingTimes (IdCompany, ReferToIdCompany, IdEmployee, Workday, BeginningTime, EndingTime, DurationInHours, PausesInHours) VALUES " +
                    "(1, 1, 'ADMIN', '2026-12-10', '2026-12-10 07:00', '2026-12-10 15:00', 8, 0), (1, 1, 'ADMIN', '2026-12-14', '2026-12-14 08:00', '2026-12-14 12:30', 4.5, 0)");
                DataTable drawn = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    var main = new ZenlaVik.frmMain(settings);
                    var times = Open<ZenlaVik.frmWorkingTimes>(main, "mnuSale_WorkingTimes");
                    Dialogs.Field<DevExpress.XtraEditors.BaseEdit>(times, "datBeginsDate").EditValue = new DateTime(2026, 12, 1);
                    Dialogs.Field<DevExpress.XtraEditors.BaseEdit>(times, "datEndsDate").EditValue = new DateTime(2026, 12, 31);
                    Click(times, "btnFilter_Click");
                    WhenShown(f => f is ZenlaVik.frmPivotGrid, pivot =>
                    {
                        // The column sums are ticked from the start; the grand total is ticked as a click does.
                        Assert.True(Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(pivot, "ceShowColumnTotalsPivot").Checked);
                        // Single() requires the CheckEdit to hold exactly one inner CheckBox.
                        CheckBox box = Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(pivot, "ceShowColumnGrandTotalsPivot").Controls.OfType<CheckBox>().Single();
                        // OnClick is protected, so it is called through reflection. A CheckBox's
                        // OnClick toggles Checked and raises Click, the path a mouse click takes.
                        typeof(CheckBox).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
                        drawn = Drawn(Dialogs.Field<DevExpress.XtraPivotGrid.PivotGridControl>(pivot, "pivotGridControl1"));
                    });
                    // The pivot is shown modally by this click, and the handler registered above
                    // runs inside it.
                    Click(times, "btnPivotGrid_Click");
                    times.Close();
                    main.Dispose();
                });
                DataRow employee = drawn.Rows[0];
                // The month's total column is named by the year, quarter and month path plus the
                // data field: 8 + 4.5 = 12.5. With a single month the grand total is the same.
                Assert.Equal(12.5m, employee["2026 | 2026 Q4 | 2026-12 Summe - Arbeitszeit in std"]);
                Assert.Equal(12.5m, employee["Gesamtsumme - Arbeitszeit in std"]);
                settings.CloseConnection();
            }
        }

        // Einstellungen > Stammdaten > Service > Fehlercodes on a database without error groups
        // opens without a message.
        [Fact]
        public void ErrorCodes_OpenWithoutAMessage()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> messages = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    // The error codes screen is reached through the menu item
                    // mnuSetup_SetupService_ErrorGroups. The fresh database has no error groups.
                    var codes = Open<ZenlaVik.frmErrorCodes>(main, "mnuSetup_SetupService_ErrorGroups");
                    codes.Close();
                    main.Dispose();
                });
                Assert.Empty(messages);
                settings.CloseConnection();
            }
        }

        // Stammdaten > Verfahrensverzeichnis > Suchen finds an entry by its short text on MySQL.
        [Fact]
        public void PrivacyRegister_SearchFindsAnEntry()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // One register entry whose short text starts with the search term "Lohn".
                Exec(con, "INSERT INTO tblPrivacy_Relations (ID, IdCompany, DescriptionLine1, Version) VALUES (1, 1, 'Lohnverrechnung', '1.0')");
                DataTable found = null;
                List<string> messages = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var register = Open<ZenlaVik.frmPrivacy_Relations>(main, "mnuDatas_PrivacyRelations");
                    // The search dialog is modal and shown by the register's btnSearch_Click, so
                    // it is handled from the idle callback.
                    WhenShown(f => f is ZenlaVik.frmPrivacy_Relations_Searching, search =>
                    {
                        Dialogs.Field<Control>(search, "txtSuchfeld").Text = "Lohn";
                        Click(search, "btnSearch_Click");
                        found = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(search, "grdRecords").DataSource;
                    });
                    Click(register, "btnSearch_Click");
                    register.Close();
                    main.Dispose();
                });
                // When nothing was found, the messages shown are joined into the failure text.
                Assert.True(found != null, string.Join(" | ", messages));
                Assert.Equal("Lohnverrechnung", found.Rows.Cast<DataRow>().Single()["DescriptionLine1"]);
                settings.CloseConnection();
            }
        }

        // Verkauf > Kassa (frmCashBox): a receipt closed with "Total", then the next one: its first position is
        // numbered 1 again (line and position number), not on from the receipt before.
        [Fact]
        public void CashSale_NextReceipt_NumbersItsPositionsFromOne()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Two articles with fixed sales prices, entered one after the other as the first
                // receipt.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, SalesPriceFixed, SalesPriceUnit) VALUES ('A1', 'Schraube', 10, 1), ('A2', 'Mutter', 2.5, 1)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                settings.IniValues.CashSale_DefaultUserForm = true;
                settings.IniValues.CashSale_UsePaymentForm = false;
                ZenlaVik.AppSettings.TemplatesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                ZenlaVik.AppSettings.FieldsPath = ZenlaVik.AppSettings.TemplatesPath + "Fields/";
                string shown = null;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // F7 through the window handler opens the cash box the way the main window's
                    // key handling does. DoEvents lets the new form show and join OpenForms before
                    // Last() picks it.
                    ZenlaVik.AppRoutines.WindowHandler(new KeyEventArgs(Keys.F7), settings);
                    Application.DoEvents();
                    var box = Application.OpenForms.OfType<ZenlaVik.frmCashBox>().Last();
                    foreach (string article in new[] { "A1", "A2" })
                    {
                        Dialogs.Field<Control>(box, "ptxtInput").Text = article;
                        // HandleEnter takes the input box's text as if Enter had been pressed,
                        // here entering an article by its ID.
                        Dialogs.Call(box, "HandleEnter");
                    }
                    // Total closes the first receipt with positions 1 and 2.
                    Click(box, "btnNumbersTotal_Click");
                    Dialogs.Field<Control>(box, "ptxtInput").Text = "A1";
                    Dialogs.Call(box, "HandleEnter");
                    // Row 0 is the first position of the second receipt, which starts with article
                    // A1 again.
                    shown = Convert.ToString(Dialogs.Field<DataTable>(box, "mdtblPos").Rows[0]["Line"]);
                    Click(box, "btnNumbersTotal_Click");
                    box.Dispose();
                });
                Assert.Equal("1", shown);
                Assert.Equal("1|1.", Scalar(con, "SELECT CONCAT_WS('|', Line, PosNr) FROM tblDocs_Details WHERE IdDocType = 45 AND IdDoc = 2"));
                settings.CloseConnection();
            }
        }

        // Verkauf > Kassa: 3 x A1 (120,00 gross, 20 %) and A2 (28,05 gross, 10 %) less 10 % on the position, then 10 % on
        // the receipt: net 270 + 20,655; the voucher books 290,66 as Verwaltung VK > Barverkauf lists it, not a cent below.
        [Fact]
        public void CashSale_VoucherNetRoundsHalfUpAsTheList()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // The cash account is 2700. VAT setting 10 maps VATSetting1 to the country's VAT1
                // of 20 % and VATSetting2 to its VAT2 of 10 % for country 40. A1 uses IdVAT 1 and
                // A2 uses IdVAT 2.
                Exec(con, "INSERT INTO tblAccounts (ID, Lettering, IsCashAccount) VALUES ('2700', 'Kassa', 1);" +
                    "INSERT INTO tblVAT_Settings (ID, ShortText, VATSetting1, VATSetting2) VALUES (10, 'I', 1, 2); UPDATE tblCountries SET VAT1 = 20, VAT2 = 10 WHERE Nr = 40;" +
                    "INSERT INTO tblAdress (ID, CompanyName1, IdCountry, IdVAT) VALUES ('99999', 'Barverkauf', 40, 10);" +
                    "INSERT INTO tblArticles (ID, DescriptionLine1, SalesPriceFixed, SalesPriceUnit, IdVAT) VALUES ('A1', 'Schraube', 100, 1, 1), ('A2', 'Mutter', 25.5, 1, 2)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                settings.IniValues.CashSale_DefaultUserForm = true;
                settings.IniValues.CashSale_DefaultAccount = 2700;
                settings.IniValues.CashSale_UsePaymentForm = false;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    ZenlaVik.AppRoutines.WindowHandler(new KeyEventArgs(Keys.F7), settings);
                    Application.DoEvents();
                    var box = Application.OpenForms.OfType<ZenlaVik.frmCashBox>().Last();
                    // Each pair optionally clicks a button, then enters a value: A1, quantity 3
                    // for it, A2, 10 % off the A2 position, then 10 % off the whole receipt.
                    foreach (var input in new[] { new[] { null, "A1" }, new[] { "btnQuantity_Click", "3" }, new[] { null, "A2" }, new[] { "btnRebatPosition_Click", "10" }, new[] { "btnRebat_Click", "10" } })
                    {
                        if (input[0] != null) Click(box, input[0]);
                        Dialogs.Field<Control>(box, "ptxtInput").Text = input[1];
                        Dialogs.Call(box, "HandleEnter");
                    }
                    // Total books the receipt. With CashSale_UsePaymentForm off, no payment form
                    // is taken into the flow, and the voucher is written to the database.
                    Click(box, "btnNumbersTotal_Click");
                    box.Dispose();
                });
                // Net is 300 × 0.9 = 270 plus 25.5 × 0.9 × 0.9 = 20.655, which is 290.655 and
                // rounds half up to 290.66. Gross is 270 × 1.2 = 324 plus 20.655 × 1.1 = 22.7205,
                // which is 346.7205 and gives 346.72.
                Assert.Equal("346.72|290.66", Scalar(con, "SELECT CONCAT_WS('|', GrossAmount, NetAmount) FROM tblVouchers WHERE IdDocType = 45 AND IdDoc = 1"));
                settings.CloseConnection();
            }
        }
    }
}
