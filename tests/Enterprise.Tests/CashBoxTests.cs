/*
 * Drives the accounting screens end to end against a newly built database: cash book and closings,
 * vouchers and their payments, accounts and VAT settings, cash sales at the F7 cash box, the
 * accounting and Intrastat exports, journal previews and the RKSV cash box setup. Each test seeds
 * rows with raw SQL through the helpers Scalar and Exec, starts the main settings, and invokes the
 * screens' private handlers by name. Modal dialogs that open inside a handler are answered by
 * Dialogs.Answer, DocumentsScreenTests.WithModal, BookInCashBook or WhenFileDialog through
 * Application.Idle. Templates are redirected with ShippedTemplates before anything is previewed or
 * printed. Tests end by asserting on stored rows, written files or control values and closing the
 * settings' connection.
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
    // Cash box, vouchers and accounting: the screens opened the way frmMain opens them
    // (AppRoutines.GetFormByName / the menu handlers), driven through their own handlers on MariaDB.
    [Collection("Database")]
    public class CashBoxTests
    {
        /// <summary>
        /// Queries the test's own connection, not the one the screens use, and returns the first
        /// column of the first row, or null when no row matches. Callers pass the result through
        /// Convert because the provider hands back whatever type the column has, such as a small
        /// integer flag or a decimal amount, so comparing the raw object with a literal would fail.
        /// </summary>
        static object Scalar(MySqlConnection con, string sql) => new MySqlCommand(sql, con).ExecuteScalar();

        /// <summary>
        /// Runs seeding and changing SQL. Several callers put more than one statement into one
        /// string separated by semicolons, and the provider runs them together as a batch.
        /// </summary>
        static void Exec(MySqlConnection con, string sql) => new MySqlCommand(sql, con).ExecuteNonQuery();

        /// <summary>
        /// Reads a designer field of a form or user control by its exact field name through
        /// Dialogs.Field, typed as T. T only has to fit the runtime type: the same ptxtLettering
        /// field is read as Control to set Text and as SDTextBox to set IsModified.
        /// </summary>
        static T Ctl<T>(object form, string name) => Dialogs.Field<T>(form, name);

        /// <summary>
        /// A cash account and a VAT setting are each created with btnNew_Click, filled and stored
        /// with btnCheck_Click. The account screen is then rebuilt and loaded to show the stored
        /// record. The database checks confirm the cash flag and the VAT short text.
        /// </summary>
        [Fact]
        public void AccountsAndVatSettings_AreSavedAndReadBack()
        {
            // FreshDatabase hands over a connection on a newly built database; the using block
            // disposes it only after the settings' own connection has been closed at the end of
            // the test.
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // The settings returned here are what every form constructor and GetFormByName
                // call below receives; CloseConnection on them closes the connection the screens
                // used.
                AppSettings settings = Programs.StartMain();
                // Each question asked inside the action is answered Yes, and the list returned
                // holds the message texts, which must come out empty here.
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var accounts = AppRoutines.GetFormByName("frmAccounts", settings);
                    Dialogs.Call(accounts, "frmAccounts_Load", accounts, EventArgs.Empty);
                    Dialogs.Call(accounts, "btnNew_Click", accounts, EventArgs.Empty);
                    Ctl<Control>(accounts, "ptxtID").Text = "2700";
                    Ctl<Control>(accounts, "ptxtLettering").Text = "Kassa";
                    // The cash flag is set on the checkbox control, not in SQL, so the stored 1
                    // checked below proves the screen writes it.
                    Ctl<DevExpress.XtraEditors.CheckEdit>(accounts, "chkIsCashAccount").Checked = true;
                    Dialogs.Call(accounts, "btnCheck_Click", accounts, EventArgs.Empty);
                    // Disposing and asking GetFormByName for a new instance makes the next Load
                    // read the account from the database instead of showing the edited controls.
                    accounts.Dispose();
                    // Opened again, the screen shows the stored account.
                    accounts = AppRoutines.GetFormByName("frmAccounts", settings);
                    Dialogs.Call(accounts, "frmAccounts_Load", accounts, EventArgs.Empty);
                    Assert.Equal("Kassa", Ctl<Control>(accounts, "ptxtLettering").Text);
                    accounts.Dispose();

                    var vat = AppRoutines.GetFormByName("frmVATSettings", settings);
                    Dialogs.Call(vat, "frmVATSettings_Load", vat, EventArgs.Empty);
                    Dialogs.Call(vat, "btnNew_Click", vat, EventArgs.Empty);
                    Ctl<Control>(vat, "ptxtShortText").Text = "IG";
                    Ctl<Control>(vat, "ptxtDescription").Text = "innergemeinschaftlich";
                    Dialogs.Call(vat, "btnCheck_Click", vat, EventArgs.Empty);
                    vat.Dispose();
                });
                // The texts are joined with " | " so that, on a failure, the assertion message
                // shows every box that appeared instead of only a count.
                Assert.Equal("", string.Join(" | ", texts));
                // IsCashAccount may come back as a small integer or a bool depending on the
                // column, so Convert.ToInt64 normalises it before comparing with 1L.
                Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT IsCashAccount FROM tblAccounts WHERE ID = '2700'")));
                // The VAT row is found by the description typed in the screen, so this also proves
                // the description was stored alongside the short text.
                Assert.Equal("IG", Scalar(con, "SELECT ShortText FROM tblVAT_Settings WHERE Description = 'innergemeinschaftlich'"));
                settings.CloseConnection();
            }
        }

        // A cash account and a closing of yesterday with 100.00 counted: the cash book starts from it.
        static void CashBookStart(MySqlConnection con)
        {
            // The account 2700 is flagged as a cash account; the cash book tests below count
            // bookings on it in the balance, while the bank test shows a non-cash account left
            // out.
            Exec(con, "INSERT INTO tblAccounts (ID, Lettering, IsCashAccount) VALUES ('2700', 'Kassa', 1)");
            // The closing dated one day back, with system and counted value both 100, is the start
            // of the balance: bookings made now fall after it, so a 24 income gives 124 and a 30
            // expense gives 70.
            Exec(con, "INSERT INTO tblVouchersCashBook (IdCompany, DateOfCashBook, ValueSystem, ValueManual) VALUES (1, NOW() - INTERVAL 1 DAY, 100, 100)");
        }

        // Opens the cash book as the menu does and books through its "Neu" dialog, filled by fill; then hands the book to after.
        static void BookInCashBook(AppSettings settings, Action<frmVouchersDatas> fill, Action<frmVouchers> after, bool cashBook = true)
        {
            // Yes answers any question the book or the booking dialog asks while the booking runs.
            Dialogs.Answer(DialogResult.Yes, () =>
            {
                // With mbIsCashBook false the same form opens as the plain voucher screen, which
                // the dunning test uses to book an invoice voucher.
                var book = new frmVouchers(settings) { mbIsCashBook = cashBook };
                Dialogs.Call(book, "frmVouchers_Load", book, EventArgs.Empty);
                // The handler is declared null first so that the lambda can refer to itself and
                // unsubscribe.
                EventHandler idle = null;
                // btnNew_Click shows frmVouchersDatas modally and only returns once it closes, so
                // the dialog is filled from Application.Idle, which runs inside that modal loop.
                // The handler waits until the dialog has a window handle and unsubscribes before
                // filling, so it acts once even though Idle keeps firing.
                idle = (o, e) =>
                {
                    var datas = Application.OpenForms.OfType<frmVouchersDatas>().FirstOrDefault(f => f.IsHandleCreated);
                    if (datas == null) return;
                    Application.Idle -= idle;
                    fill(datas);
                    // btnOk_Click stores the booking from the filled fields; Close then ends the
                    // modal loop so btnNew_Click returns to the book and its list is current.
                    Dialogs.Call(datas, "btnOk_Click", datas, EventArgs.Empty);
                    datas.Close();
                };
                // The handler must be subscribed before btnNew_Click, because that call does not
                // return until the dialog is gone.
                Application.Idle += idle;
                Dialogs.Call(book, "btnNew_Click", book, EventArgs.Empty);
                // The callback runs while the book is still alive, so it can read its records and
                // balance; the book is disposed right after it.
                after(book);
                book.Dispose();
            });
        }

        // The cash book's current balance, as "Kassaabschluß" hands it on.
        static double Saldo(frmVouchers book)
        {
            // CashBookCurrentSaldo is a non-public instance property, reached by reflection; the
            // cast fails if its type is not double. It is the number the tests compare: the last
            // closing's 100 plus cash income or minus cash expense booked since.
            return (double)book.GetType().GetProperty("CashBookCurrentSaldo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(book);
        }

        /// <summary>
        /// Cash income of 24 gross and 20 net with document type 45 is booked on top of the 100
        /// start. The book must list it. The closing dialog is then opened with the book's balance
        /// as its argument and confirmed, so the newest closing row stores 124 as its system value.
        /// </summary>
        [Fact]
        public void CashBook_BookedVoucherIsListedAndTheClosingSumsIt()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                CashBookStart(con);
                AppSettings settings = Programs.StartMain();
                // The cash book as the menu opens it; "Neu" opens the booking dialog, filled and saved here.
                BookInCashBook(settings, datas =>
                {
                    // The document type is chosen here through the DevExpress EditValue, while
                    // other tests set SelectedValue on the SDComboBox; both reach the same booking
                    // type 45.
                    Ctl<DevExpress.XtraEditors.ComboBoxEdit>(datas, "pcmbIdDocType").EditValue = 45;
                    Ctl<Control>(datas, "ptxtIdDoc").Text = "7";
                    // Amounts are entered as text, as typed, and the dialog parses them itself;
                    // only gross matters for the balance.
                    Ctl<Control>(datas, "ptxtGrossAmount").Text = "24";
                    Ctl<Control>(datas, "ptxtNetAmount").Text = "20";
                }, book =>
                {
                    // mdtblRecords is the book's private table of listed rows; its rows are read
                    // through Cast so LINQ can search them.
                    var rows = Dialogs.Field<System.Data.DataTable>(book, "mdtblRecords").Rows.Cast<System.Data.DataRow>();
                    // Both columns are converted because the DataTable column types depend on the
                    // query, so a direct compare with 7 or 24 could fail.
                    Assert.Contains(rows, r => Convert.ToInt32(r["IdDoc"]) == 7 && Convert.ToDouble(r["GrossAmount"]) == 24);

                    // The closing dialog gets the balance as "Kassaabschluß" hands it on: 100 + 24.
                    var closing = (frmVouchersCashBook)AppRoutines.GetFormByName("frmVouchersCashBook", settings, Saldo(book).ToString());
                    // Load reads the balance passed in the GetFormByName argument; btnCheck_Click
                    // then stores the closing.
                    Dialogs.Call(closing, "frmVouchersCashBook_Load", closing, EventArgs.Empty);
                    Dialogs.Call(closing, "btnCheck_Click", closing, EventArgs.Empty);
                    // mbUpdateClicked is set only when the closing was accepted, so the database
                    // check below has a row to read.
                    Assert.True(closing.mbUpdateClicked);
                });
                // Ordering by IdAuto descending picks the closing just made instead of the seeded
                // one of yesterday, whose value is 100.
                Assert.Equal(124.0, Convert.ToDouble(Scalar(con, "SELECT ValueSystem FROM tblVouchersCashBook ORDER BY IdAuto DESC LIMIT 1")));
                settings.CloseConnection();
            }
        }

        // Buchungen, "Neu": an invoice voucher of 30 days ago, payable in 14 days, keeps its number with letters as typed (not 0), is due and reaches the dunning run.
        [Fact]
        public void Voucher_PastItsNetDays_IsListedForDunning()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                // The plain voucher screen is used here, since no cash account is seeded and this
                // voucher is an invoice, not a cash booking.
                BookInCashBook(settings, datas =>
                {
                    // The voucher date 30 days back and 14 payment days give a due date 16 days in
                    // the past, so it is already overdue.
                    Ctl<DevExpress.XtraEditors.DateEdit>(datas, "pteDateOfVoucher").DateTime = DateTime.Today.AddDays(-30);
                    Ctl<Control>(datas, "ptxtIdDoc").Text = "R-100";
                    Ctl<Control>(datas, "ptxtPaymentDays").Text = "14";
                    Ctl<Control>(datas, "ptxtGrossAmount").Text = "120";
                }, book => { }, false);
                // The number typed as text is stored as text; a numeric conversion of it would
                // have left 0.
                Assert.Equal("R-100", Scalar(con, "SELECT IdDoc FROM tblVouchers"));
                // The due date traced: today − 30 + 14 = today − 16, compared as a date after
                // Convert.
                Assert.Equal(DateTime.Today.AddDays(-16), Convert.ToDateTime(Scalar(con, "SELECT DateForPayment FROM tblVouchers")));
                var dunnings = new frmDunnings(settings);
                // Load of the dunning screen runs under Yes so any question it asks while
                // gathering overdue clients does not block.
                Dialogs.Answer(DialogResult.Yes, () => Dialogs.Call(dunnings, "frmDunnings_Load", dunnings, EventArgs.Empty));
                // Exactly one row in the client grid's data source: the one overdue voucher
                // reaches the dunning run.
                Assert.Single(((System.Data.DataTable)Ctl<DevExpress.XtraGrid.GridControl>(dunnings, "grdClients").DataSource).Rows);
                dunnings.Dispose();
                settings.CloseConnection();
            }
        }

        // Buchungen, Zahlung: 235.20 paid of 240.00; the voucher made for the rest holds 4.80, not 4.80000000000001.
        [Fact]
        public void VoucherPayment_RestVoucher_HoldsTheRoundedRest()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // The voucher is 240 gross, 200 net with 20 % VAT and carries no payment yet, so
                // the payment dialog starts from the full amount.
                Exec(con, "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, DateOfVoucher, GrossAmount, NetAmount, VAT1) VALUES (1, 30, '1', CURDATE(), 240, 200, 20)");
                AppSettings settings = Programs.StartMain();
                var vouchers = new frmVouchers(settings);
                // WithModal takes two actions: the first handles the modal payment dialog once it
                // is shown, the second runs the code that opens it, here Load followed by
                // BtnEuro_Click on the listed voucher.
                DocumentsScreenTests.WithModal<frmVouchersPayment>(p =>
                {
                    // The amount is formatted with the current culture, so the text matches what
                    // the dialog parses whether the decimal mark is a comma or a point.
                    Ctl<Control>(p, "ptxtAmountOfPayment").Text = 235.2.ToString();
                    Dialogs.Call(p, "btnOk_Click", p, EventArgs.Empty);
                }, () =>
                {
                    Dialogs.Call(vouchers, "frmVouchers_Load", vouchers, EventArgs.Empty);
                    Dialogs.Call(vouchers, "BtnEuro_Click", vouchers, EventArgs.Empty);
                });
                // The rest traced: 240 − 235.20 = 4.80 gross, and its net at 20 % VAT is 4.80 /
                // 1.2 = 4; CONCAT compares the stored values as text, so any unrounded floating
                // digit would show.
                Assert.Equal("4.8|4", Scalar(con, "SELECT CONCAT(GrossAmount, '|', NetAmount) FROM tblVouchers WHERE Remark = 'Restbetrag'"));
                vouchers.Dispose();
                settings.CloseConnection();
            }
        }

        // A cash expense (Kassaausgang, doc type 59) chosen from the booking dialog's type list lowers the balance.
        [Fact]
        public void CashBook_ExpenseChosenFromTheTypeList_LowersTheBalance()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                CashBookStart(con);
                AppSettings settings = Programs.StartMain();
                // The balance is captured inside the callback because the book is disposed before
                // BookInCashBook returns.
                double saldo = 0;
                BookInCashBook(settings, datas =>
                {
                    // Type 59 is chosen by SelectedValue on the SDComboBox, which is how the type
                    // list sets it.
                    Ctl<ZallaFen.Controls.IO.SDComboBox>(datas, "pcmbIdDocType").SelectedValue = 59;
                    Ctl<Control>(datas, "ptxtIdDoc").Text = "8";
                    Ctl<Control>(datas, "ptxtGrossAmount").Text = "30";
                }, book => saldo = Saldo(book));
                // The stored type proves the chosen list value reached the voucher rather than a
                // default type.
                Assert.Equal(59L, Convert.ToInt64(Scalar(con, "SELECT IdDocType FROM tblVouchers WHERE IdDoc = '8'")));
                // An expense lowers the balance: 100 − 30 = 70.
                Assert.Equal(70.0, saldo);
                settings.CloseConnection();
            }
        }

        // Konten: an account saved with "Übernehmen" closes with "Abbrechen" without asking to save it again.
        [Fact]
        public void Accounts_SavedAccount_ClosesWithoutTheSaveQuestion()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                // No is the answer here, so if the save question did appear it would be declined
                // and show up in the texts checked below.
                List<string> texts = Dialogs.Answer(DialogResult.No, () =>
                {
                    var accounts = AppRoutines.GetFormByName("frmAccounts", settings);
                    Dialogs.Call(accounts, "frmAccounts_Load", accounts, EventArgs.Empty);
                    Dialogs.Call(accounts, "btnNew_Click", accounts, EventArgs.Empty);
                    Ctl<Control>(accounts, "ptxtID").Text = "2800";
                    Ctl<Control>(accounts, "ptxtLettering").Text = "Kassa";
                    Dialogs.Call(accounts, "btnCheck_Click", accounts, EventArgs.Empty);
                    // Cancel directly after Übernehmen: the screen must see the record as saved
                    // and not ask again.
                    Dialogs.Call(accounts, "btnCancel_Click", accounts, EventArgs.Empty);
                    accounts.Dispose();
                });
                // An empty list proves no question or message box appeared during the whole
                // sequence.
                Assert.Equal("", string.Join(" | ", texts));
                settings.CloseConnection();
            }
        }

        // Konten: the window closed while a new account is typed asks to save it; Yes stores it.
        [Fact]
        public void Accounts_ClosedWhileEditing_AsksToSaveTheAccount()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var accounts = AppRoutines.GetFormByName("frmAccounts", settings);
                    // Show runs the form's own load and creates its window, so Close below raises
                    // the closing events that ask the question.
                    accounts.Show();
                    Dialogs.Call(accounts, "btnNew_Click", accounts, EventArgs.Empty);
                    Ctl<Control>(accounts, "ptxtID").Text = "2900";
                    Ctl<Control>(accounts, "ptxtLettering").Text = "Bank";
                    Ctl<ZallaFen.Controls.IO.SDTextBox>(accounts, "ptxtLettering").IsModified = true; // as typing marks it
                    // Closing the form while the new account is modified raises the save question,
                    // which Yes answers by storing it.
                    accounts.Close();
                    accounts.Dispose();
                });
                Assert.Single(texts); // the question to save the changes
                // The account 2900 exists only if the Yes answer stored it, since btnCheck_Click
                // was never called.
                Assert.Equal("Bank", Scalar(con, "SELECT Lettering FROM tblAccounts WHERE ID = '2900'"));
                settings.CloseConnection();
            }
        }

        // An invoice paid by bank (its account is no cash account) leaves the cash book's balance as it was.
        [Fact]
        public void CashBook_InvoicePaidByBank_LeavesTheBalance()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                CashBookStart(con);
                // Account 4000 is flagged as no cash account, so payments booked on it are bank
                // payments.
                Exec(con, "INSERT INTO tblAccounts (ID, Lettering, IsCashAccount) VALUES ('4000', 'Erlöse', 0)");
                // An invoice of 240 paid in full an hour ago, after yesterday's closing, with both
                // VAT accounts on 4000; were it counted, the balance would read 340.
                Exec(con, "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, IdAccountVAT1, IdAccountVAT2, DateOfVoucher, DateOfPayment, GrossAmount, NetAmount, AmountOfPayment) VALUES (1, 30, '1', '4000', '4000', NOW() - INTERVAL 1 HOUR, NOW() - INTERVAL 1 HOUR, 240, 200, 240)");
                AppSettings settings = Programs.StartMain();
                double saldo = 0;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var book = new frmVouchers(settings) { mbIsCashBook = true };
                    Dialogs.Call(book, "frmVouchers_Load", book, EventArgs.Empty);
                    // The balance is read right after Load, with nothing booked through the
                    // screen.
                    saldo = Saldo(book);
                    book.Dispose();
                });
                // Still the 100 of the closing: the bank payment did not enter the cash book.
                Assert.Equal(100.0, saldo);
                settings.CloseConnection();
            }
        }

        // A cash sale booked in the cash book after today's closing raises the balance.
        [Fact]
        public void CashBook_BookingAfterTodaysClosing_RaisesTheBalance()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblAccounts (ID, Lettering, IsCashAccount) VALUES ('2700', 'Kassa', 1)");
                // The closing is only a minute old, dated today, so the booking made now comes
                // after it on the same day.
                Exec(con, "INSERT INTO tblVouchersCashBook (IdCompany, DateOfCashBook, ValueSystem, ValueManual) VALUES (1, NOW() - INTERVAL 1 MINUTE, 100, 100)");
                AppSettings settings = Programs.StartMain();
                double saldo = 0;
                BookInCashBook(settings, datas =>
                {
                    Ctl<ZallaFen.Controls.IO.SDComboBox>(datas, "pcmbIdDocType").SelectedValue = 45;
                    Ctl<Control>(datas, "ptxtIdDoc").Text = "7";
                    Ctl<Control>(datas, "ptxtGrossAmount").Text = "60";
                }, book => saldo = Saldo(book));
                // The booking after the same-day closing is counted: 100 + 60 = 160.
                Assert.Equal(160.0, saldo);
                settings.CloseConnection();
            }
        }

        // The cash book's first opening asks for the start balance (a closing); "Kassaabschluß" in the same session
        // previews the closing since then.
        [Fact]
        public void CashBook_ClosingAfterTheStartBalance_IsPreviewed()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Only the cash account is seeded and no closing row, so the book has no start
                // balance and asks for one when it opens.
                Exec(con, "INSERT INTO tblAccounts (ID, Lettering, IsCashAccount) VALUES ('2700', 'Kassa', 1)");
                AppSettings settings = Programs.StartMain();
                // The preview needs the cash book template, read from the shipped folder.
                ShippedTemplates();
                int previews = 0;
                // Each closing dialog that opens is confirmed with btnCheck_Click; OK is the
                // answer given to the message boxes. The dialog appears twice, for the start
                // balance at Load and for the closing at BtnEuro_Click.
                DocumentsScreenTests.WithModal<frmVouchersCashBook>(c => Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty), () =>
                {
                    var book = new frmVouchers(settings) { mbIsCashBook = true };
                    Dialogs.Call(book, "frmVouchers_Load", book, EventArgs.Empty);
                    Dialogs.Call(book, "BtnEuro_Click", book, EventArgs.Empty);
                    // The previews are counted before any is disposed; one report editor means
                    // exactly one preview opened.
                    previews = Application.OpenForms.OfType<frmReportsEditor>().Count();
                    // OpenForms is copied with ToArray before disposing, because disposing a form
                    // removes it from the collection being iterated.
                    foreach (var f in Application.OpenForms.OfType<frmReportsEditor>().ToArray()) f.Dispose();
                    book.Dispose();
                }, DialogResult.OK);
                // Two closing rows: the start balance entered at Load and the closing made by
                // BtnEuro_Click.
                Assert.Equal(2L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblVouchersCashBook")));
                Assert.Equal(1, previews);
                settings.CloseConnection();
            }
        }

        // The cash book's first opening takes the start balance; "Vorschau" right after it previews the listed bookings
        // (there is no earlier closing to print from), with no error box.
        [Fact]
        public void CashBook_PreviewAfterTheStartBalance_PreviewsTheList()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblAccounts (ID, Lettering, IsCashAccount) VALUES ('2700', 'Kassa', 1)");
                AppSettings settings = Programs.StartMain();
                ShippedTemplates();
                int previews = 0;
                List<string> texts = DocumentsScreenTests.WithModal<frmVouchersCashBook>(c => Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty), () =>
                {
                    var book = new frmVouchers(settings) { mbIsCashBook = true };
                    Dialogs.Call(book, "frmVouchers_Load", book, EventArgs.Empty);
                    // Preview right after the start balance: there is no earlier closing to print
                    // from, so the listed bookings are previewed.
                    Dialogs.Call(book, "btnPreview_Click", book, EventArgs.Empty);
                    previews = Application.OpenForms.OfType<frmReportsEditor>().Count();
                    foreach (var f in Application.OpenForms.OfType<frmReportsEditor>().ToArray()) f.Dispose();
                    book.Dispose();
                }, DialogResult.OK);
                // The only message is the prompt for the start balance, shown once at Load; no
                // error box follows the preview.
                Assert.Equal("Bitte tragen Sie einen Kassaanfangsbestand ein.", string.Join(" | ", texts));
                Assert.Equal(1, previews);
                settings.CloseConnection();
            }
        }

        // "Kassaabschluß", then the new closing deleted under "alte Abschlüsse": "Vorschau" previews the listed bookings
        // with no error box (the deleted closing is not read).
        [Fact]
        public void CashBook_PreviewAfterTheClosingWasDeleted_PreviewsTheList()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                CashBookStart(con);
                AppSettings settings = Programs.StartMain();
                ShippedTemplates();
                int previews = 0;
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // The set records each dialog already handled; HashSet.Add returns false for a
                    // form seen before, so repeated Idle events do not click the same dialog
                    // twice.
                    var done = new HashSet<Form>();
                    EventHandler idle = (s, e) =>
                    {
                        // Idle also fires inside a message box's own loop; while one is showing,
                        // the handler does nothing, so it never clicks a dialog lying beneath that
                        // box.
                        if (Environment.StackTrace.Contains("MessageBox.Show")) return;
                        // The matches are copied with ToArray before handlers run, because the
                        // handlers can close forms and change OpenForms.
                        foreach (var c in Application.OpenForms.OfType<frmVouchersCashBook>().Where(f => f.Modal && f.Visible && done.Add(f)).ToArray())
                            Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty);
                        // frmDocsInfos is the list of old closings opened by
                        // btnOldCashBooks_Click; its delete handler removes a closing, and the
                        // count check below shows one of the two is gone.
                        foreach (var d in Application.OpenForms.OfType<frmDocsInfos>().Where(f => f.Modal && f.Visible && done.Add(f)).ToArray())
                            Dialogs.Call(d, "itemDeleteCashBook_Click", d, EventArgs.Empty);
                    };
                    Application.Idle += idle;
                    var book = new frmVouchers(settings) { mbIsCashBook = true };
                    Dialogs.Call(book, "frmVouchers_Load", book, EventArgs.Empty);
                    // BtnEuro_Click makes the new closing, confirmed by the idle handler, and
                    // opens its preview, which is disposed next so only the later preview is
                    // counted.
                    Dialogs.Call(book, "BtnEuro_Click", book, EventArgs.Empty);
                    foreach (var f in Application.OpenForms.OfType<frmReportsEditor>().ToArray()) f.Dispose();
                    Dialogs.Call(book, "btnOldCashBooks_Click", book, EventArgs.Empty);
                    // The handler is removed before the preview, so no dialog opened from here on
                    // is answered automatically.
                    Application.Idle -= idle;
                    Dialogs.Call(book, "btnPreview_Click", book, EventArgs.Empty);
                    previews = Application.OpenForms.OfType<frmReportsEditor>().Count();
                    foreach (var f in Application.OpenForms.OfType<frmReportsEditor>().ToArray()) f.Dispose();
                    book.Dispose();
                });
                // One closing left: the seeded one, with the new closing deleted.
                Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblVouchersCashBook")));
                // Reading the deleted closing would have raised a not-found box; none of the texts
                // may start with it.
                Assert.DoesNotContain(texts, t => t.StartsWith("Datensatz nicht gefunden"));
                Assert.Equal(1, previews);
                settings.CloseConnection();
            }
        }

        // Buchungen on a fresh database: an invoice's voucher shows its document type as "Belegtext".
        [Fact]
        public void Vouchers_InvoiceVoucher_ShowsItsBookingText()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, DateOfVoucher, GrossAmount, NetAmount, VAT1) VALUES (1, 30, '1', CURDATE(), 240, 200, 20)");
                AppSettings settings = Programs.StartMain();
                string text = null;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var vouchers = new frmVouchers(settings);
                    Dialogs.Call(vouchers, "frmVouchers_Load", vouchers, EventArgs.Empty);
                    // DocTextAccountancy of the first listed row is the text the grid shows as
                    // Belegtext; it is read before the form is disposed.
                    text = Convert.ToString(Dialogs.Field<System.Data.DataTable>(vouchers, "mdtblRecords").Rows[0]["DocTextAccountancy"]);
                    vouchers.Dispose();
                });
                // Document type 30 shows as Rechnung even on a fresh database with no extra setup.
                Assert.Equal("Rechnung", text);
                settings.CloseConnection();
            }
        }

        // Buchungen, Filter "Konto": its list names the accounts, and Kassa ticked filters the bookings on it.
        [Fact]
        public void Vouchers_FilterByAccount_ListsTheAccountsAndFiltersByTheTickedOne()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Two accounts, one cash and one revenue, give the filter list two entries to
                // choose from.
                Exec(con, "INSERT INTO tblAccounts (ID, Lettering, IsCashAccount) VALUES ('2700', 'Kassa', 1), ('4000', 'Erlöse', 0)");
                // One booking on each account, so the filter must drop exactly one of them.
                Exec(con, "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, IdAccountVAT1, DateOfVoucher, GrossAmount) VALUES (1, 45, '7', '2700', CURDATE(), 24), (1, 30, '8', '4000', CURDATE(), 120)");
                AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var vouchers = new frmVouchers(settings);
                    // Show creates the form's controls and loads it, which fills the filter's
                    // lists.
                    vouchers.Show();
                    var filter = Ctl<ZallaFen.Controls.SDSelect>(vouchers, "psel1");
                    // Setting DefaultItem to the field name switches the filter to the account
                    // field; its checked list then holds the accounts by their Lettering.
                    filter.DefaultItem = "IdAccountVAT1";
                    var items = Ctl<ZallaFen.Controls.IO.SDCheckedComboBox>(filter, "cmbContent2").Properties.Items.Cast<DevExpress.XtraEditors.Controls.CheckedListBoxItem>();
                    // Single fails if Kassa is missing or listed twice, so this also checks the
                    // list names each account once.
                    items.Single(i => i.Description == "Kassa").CheckState = CheckState.Checked;
                    // FillGridRecords is called with an empty string argument to refill the list
                    // with the ticked filter applied.
                    Dialogs.Call(vouchers, "FillGridRecords", "");
                    var rows = Dialogs.Field<System.Data.DataTable>(vouchers, "mdtblRecords").Rows;
                    // Only voucher 7, booked on 2700, survives the filter.
                    Assert.Equal("7", Convert.ToString(Assert.Single(rows.Cast<System.Data.DataRow>())["IdDoc"]));
                    vouchers.Dispose();
                });
                settings.CloseConnection();
            }
        }

        // "alte Abschlüsse": a closing chosen from the list is previewed from the shipped cash book template, one row per booking
        // with its amount and running balance, and the closing's sums below.
        [Fact]
        public void CashBookClosingPreview_ListsTheBookingsOfTheClosing()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                CashBookStart(con);
                // One cash booking of 24, paid an hour ago on 2700, falls between yesterday's
                // closing and the new closing below.
                Exec(con, "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, IdAccountVAT1, DateOfVoucher, DateOfPayment, GrossAmount, NetAmount, AmountOfPayment, TypeOfBooking) VALUES (1, 45, 7, '2700', NOW() - INTERVAL 1 HOUR, NOW() - INTERVAL 1 HOUR, 24, 20, 24, 0)");
                // The closing made now holds 124 both counted and by system: 100 + 24, so its
                // difference is 0.
                Exec(con, "INSERT INTO tblVouchersCashBook (IdCompany, DateOfCashBook, ValueSystem, ValueManual) VALUES (1, NOW(), 124, 124)");
                AppSettings settings = Programs.StartMain();
                ShippedTemplates();
                List<string> rows = null;
                string text = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var book = new frmVouchers(settings) { mbIsCashBook = true };
                    Dialogs.Call(book, "frmVouchers_Load", book, EventArgs.Empty);
                    // PrintDetails is called directly with the arguments it takes, instead of
                    // choosing the closing from the list.
                    Dialogs.Call(book, "PrintDetails", true, true, "1", "2");
                    // Single fails if no preview or more than one opened.
                    var preview = Application.OpenForms.OfType<frmReportsEditor>().Single();
                    // PosDatas holds one entry per detail row, as name=value pairs such as
                    // GrossAmount=24; they are copied before the preview is disposed.
                    rows = preview.SDTextControl.PosDatas.Cast<string>().ToList();
                    text = preview.SDTextControl.TextControl.Text;
                    preview.Dispose();
                    book.Dispose();
                });
                Assert.Equal("", string.Join(" | ", texts));
                Assert.Contains("GrossAmount=24", Assert.Single(rows));
                // Each booking row carries its amount and the running balance tab-separated: 24.00
                // and then 100 + 24 = 124.00, both formatted with the current culture's "#,0.00".
                Assert.Contains("\t" + 24.ToString("#,0.00") + "\t" + 124.ToString("#,0.00"), text);
                Assert.Contains("Brutto " + 24.ToString("#,0.00"), text);
                // The sums line: counted 124.00 against the system's 124, so the difference is
                // 0.00.
                Assert.Contains("gezählt " + 124.ToString("#,0.00") + ", Differenz " + 0.ToString("#,0.00"), text);
                settings.CloseConnection();
            }
        }

        // The templates folder as the build ships it beside the program (the receipt: Standard.cashsale, which the
        // fresh database's number range of cash sales names).
        static void ShippedTemplates()
        {
            // TemplatesPath and FieldsPath are static, so the change holds for everything that
            // runs afterwards in the process. The trailing slash is needed because callers append
            // file names straight onto these paths.
            AppSettings.TemplatesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
            // The fields folder sits under the templates folder.
            AppSettings.FieldsPath = AppSettings.TemplatesPath + "Fields/";
        }

        // A cash sale in the F7 window (frmCashBox, as mnuSale_CashSale opens it with CashSale_DefaultUserForm):
        // article entered, "Total" pressed: receipt and position stored, printed from the receipt template,
        // the voucher booked on the cash account and, without the payment form, paid in full in cash;
        // "Einzelbons anfügen": the single receipt follows, closed without a question to save it;
        // the voucher is dated on the receipt's day without its time, so the day's cash book lists it.
        [Fact]
        public void CashSale_IsBookedWithItsPositionsAndCashVoucher()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Account 2700 is the cash account the sale books on, named by
                // CashSale_DefaultAccount below.
                Exec(con, "INSERT INTO tblAccounts (ID, Lettering, IsCashAccount) VALUES ('2700', 'Kassa', 1)");
                // One article costing 10 per price unit of 1, and no VAT setup, so gross equals
                // net.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, SalesPriceFixed, SalesPriceUnit) VALUES ('A1', 'Schraube', 10, 1)");
                AppSettings settings = Programs.StartMain();
                // The ini flags choose the default cash sale form, the account 2700, booking
                // without the payment form and appending single receipts.
                settings.IniValues.CashSale_DefaultUserForm = true;
                settings.IniValues.CashSale_DefaultAccount = 2700;
                settings.IniValues.CashSale_UsePaymentForm = false;
                settings.IniValues.CashSale_AddSingleReceipts = true;
                ShippedTemplates();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // F7 goes through WindowHandler the way the main window routes the key;
                    // DoEvents lets the cash box open before it is looked up.
                    AppRoutines.WindowHandler(new KeyEventArgs(Keys.F7), settings);
                    Application.DoEvents();
                    // Single fails if the key opened no cash box or more than one.
                    var box = Application.OpenForms.OfType<frmCashBox>().Single();
                    Ctl<Control>(box, "ptxtInput").Text = "A1";
                    // HandleEnter takes the article number from the input field as pressing Enter
                    // does, adding one position.
                    Dialogs.Call(box, "HandleEnter");
                    // Total finishes the sale: receipt and position stored, printed and booked.
                    Dialogs.Call(box, "btnNumbersTotal_Click", box, EventArgs.Empty);
                    box.Dispose();
                });
                // DEMO: the cash module gets a demo licence, as the code tells.
                Assert.StartsWith("Keine gültige Lizenz für das Modul Kassa vorhanden !", texts[0]);
                // The flag is put back after the sale has run.
                settings.IniValues.CashSale_AddSingleReceipts = false;
                // Receipt and single receipt go to the printer; this machine has none, as the print reports. Nothing else is asked.
                Assert.Equal(3, texts.Count);
                // Each text after the first is the printer message, one for the receipt and one
                // for the single receipt.
                Assert.All(texts.Skip(1), t => Assert.StartsWith("No printers are installed.", t));
                // The receipt is type 45 number 1, the first of the fresh database's cash sales,
                // with the article as its position.
                Assert.Equal("A1", Scalar(con, "SELECT IdArticle FROM tblDocs_Details WHERE IdDocType = 45 AND IdDoc = 1"));
                // CompletelyProcessed 1 marks the receipt done after Total.
                Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT CompletelyProcessed FROM tblDocs WHERE IdDocType = 45 AND IdDoc = 1")));
                // Traced: type 45, receipt 1, account 2700, gross, net and payment each 10 with no
                // VAT, booking type 0. DateOfVoucher compared with CURDATE() matches only when the
                // time was dropped, while DATE() lets the payment keep its time.
                Assert.Equal("45|1|2700|10|10|10|0", Scalar(con, "SELECT CONCAT_WS('|', IdDocType, IdDoc, IdAccountVAT1, GrossAmount, NetAmount, AmountOfPayment, TypeOfBooking) FROM tblVouchers WHERE DateOfVoucher = CURDATE() AND DATE(DateOfPayment) = CURDATE()"));
                settings.CloseConnection();
            }
        }

        // An article with a parts list (Stückliste) entered at the cash box: the box asks whether to load the parts instead.
        [Fact]
        public void CashSale_ArticleWithParts_AsksForItsPartsList()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // P1 has one parts line holding A1 with quantity 2, so entering P1 finds a parts
                // list.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, SalesPriceFixed, SalesPriceUnit) VALUES ('P1', 'Pumpenset', 100, 1), ('A1', 'Pumpe', 10, 1);" +
                    "INSERT INTO tblArticles_Assemblies (IdArticle, Line, PosType, ArticleId, Pieces, Quantity) VALUES ('P1', 1, 'A', 'A1', 1, 2)");
                AppSettings settings = Programs.StartMain();
                settings.IniValues.CashSale_DefaultUserForm = true;
                // No declines loading the parts, so the box simply goes on with P1.
                List<string> texts = Dialogs.Answer(DialogResult.No, () =>
                {
                    AppRoutines.WindowHandler(new KeyEventArgs(Keys.F7), settings);
                    Application.DoEvents();
                    var box = Application.OpenForms.OfType<frmCashBox>().Single();
                    Ctl<Control>(box, "ptxtInput").Text = "P1";
                    Dialogs.Call(box, "HandleEnter");
                    box.Dispose();
                });
                // The question appears among the texts; Contains allows for other boxes such as a
                // licence message.
                Assert.Contains(texts, t => t.StartsWith("Dieser Artikel besitzt eine Stückliste !"));
                settings.CloseConnection();
            }
        }

        // The receipt of the cash customer (address 99999, domestic tax type 10, country 40 with 20 %) sums its article with VAT.
        [Fact]
        public void CashSale_DefaultCustomer_SumsTheArticleWithItsVat()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // VAT type 10 uses the first rate, country 40 sets that rate to 20, the cash
                // customer 99999 has both, and the article's IdVAT 1 charges that rate.
                Exec(con, "INSERT INTO tblVAT_Settings (ID, ShortText, VATSetting1) VALUES (10, 'I', 1); UPDATE tblCountries SET VAT1 = 20 WHERE Nr = 40;" +
                    "INSERT INTO tblAdress (ID, CompanyName1, IdCountry, IdVAT) VALUES ('99999', 'Barverkauf', 40, 10);" +
                    "INSERT INTO tblArticles (ID, DescriptionLine1, SalesPriceFixed, SalesPriceUnit, IdVAT) VALUES ('A1', 'Schraube', 10, 1, 1)");
                AppSettings settings = Programs.StartMain();
                settings.IniValues.CashSale_DefaultUserForm = true;
                string total = null;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    AppRoutines.WindowHandler(new KeyEventArgs(Keys.F7), settings);
                    Application.DoEvents();
                    var box = Application.OpenForms.OfType<frmCashBox>().Single();
                    Ctl<Control>(box, "ptxtInput").Text = "A1";
                    Dialogs.Call(box, "HandleEnter");
                    total = Ctl<Control>(box, "lblTotalSum").Text;
                    box.Dispose();
                });
                // The label text is parsed with CDouble: 10 net + 20 % = 12.
                Assert.Equal(12.0, ZallaFen.DataHandler.CDouble(total));
                settings.CloseConnection();
            }
        }

        // A receipt with a position rebate (A2 3,00 - 10 % = 2,70, kept in the piece price) and a total rebate of 10 %
        // (kept in the head): its voucher books the screen's total, (36,00 + 2,70 + 25,00 without VAT) - 10 % = 57,33,
        // with the net and the VAT of the articles' rate; the document list sums the receipt's net the same.
        [Fact]
        public void CashSale_PositionAndTotalRebate_VoucherBooksTheScreensTotal()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Same setup as the VAT test, plus the cash account. A3 has IdVAT 0, so it carries
                // no VAT.
                Exec(con, "INSERT INTO tblAccounts (ID, Lettering, IsCashAccount) VALUES ('2700', 'Kassa', 1);" +
                    "INSERT INTO tblVAT_Settings (ID, ShortText, VATSetting1) VALUES (10, 'I', 1); UPDATE tblCountries SET VAT1 = 20 WHERE Nr = 40;" +
                    "INSERT INTO tblAdress (ID, CompanyName1, IdCountry, IdVAT) VALUES ('99999', 'Barverkauf', 40, 10);" +
                    "INSERT INTO tblArticles (ID, DescriptionLine1, SalesPriceFixed, SalesPriceUnit, IdVAT) VALUES ('A1', 'Schraube', 10, 1, 1), ('A2', 'Mutter', 2.5, 1, 1), ('A3', 'Gutschein', 25, 1, 0)");
                AppSettings settings = Programs.StartMain();
                settings.IniValues.CashSale_DefaultUserForm = true;
                settings.IniValues.CashSale_DefaultAccount = 2700;
                settings.IniValues.CashSale_UsePaymentForm = false;
                string total = null;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    AppRoutines.WindowHandler(new KeyEventArgs(Keys.F7), settings);
                    Application.DoEvents();
                    var box = Application.OpenForms.OfType<frmCashBox>().Single();
                    // Each entry optionally presses a button first, then types the input and
                    // presses Enter; the button decides what the input means.
                    Action<string, string> enter = (button, input) =>
                    {
                        if (button != null) Dialogs.Call(box, button, box, EventArgs.Empty);
                        Ctl<Control>(box, "ptxtInput").Text = input;
                        Dialogs.Call(box, "HandleEnter");
                    };
                    enter(null, "A1");
                    // The quantity 3 applies to A1: 3 × 10 = 30 net, 36 gross.
                    enter("btnQuantity_Click", "3");
                    enter(null, "A2");
                    // A position rebate of 10 % on A2: 2.50 net, 3.00 gross, less 10 % gives 2.70,
                    // kept in the piece price.
                    enter("btnRebatPosition_Click", "10");
                    // A total rebate of 10 % on the whole receipt, kept in the head.
                    enter("btnRebat_Click", "10");
                    enter(null, "A3");
                    // The label is read before Total, as the screen shows it: (36 + 2.70 + 25) −
                    // 10 % = 63.70 × 0.9 = 57.33.
                    total = Ctl<Control>(box, "lblTotalSum").Text;
                    Dialogs.Call(box, "btnNumbersTotal_Click", box, EventArgs.Empty);
                    box.Dispose();
                });
                Assert.Equal(57.33, ZallaFen.DataHandler.CDouble(total));
                // Net traced: (30 + 2.25 + 25) × 0.9 = 51.525, stored as 51.53, with 20 as the
                // rate in VAT1.
                Assert.Equal("57.33|51.53|20", Scalar(con, "SELECT CONCAT_WS('|', GrossAmount, NetAmount, VAT1) FROM tblVouchers WHERE IdDocType = 45 AND IdDoc = 1"));
                var list = new System.Data.DataTable();
                // GetDocsExtendedQuery builds the document list's SQL for type 45, filled here on
                // the test connection.
                new MySqlDataAdapter(new ZenlaVik.Tables.DocsMerchandise(settings.Connection).GetDocsExtendedQuery("D.IdDocType=45", "", false, false), con).Fill(list);
                // Rounding away from zero takes 51.525 up to 51.53; banker's rounding would give
                // 51.52.
                Assert.Equal(51.53m, Math.Round(Convert.ToDecimal(list.Rows[0]["SumPos_Final"]), 2, MidpointRounding.AwayFromZero));
                settings.CloseConnection();
            }
        }

        // RKSV (setup menu "Kassa RKSV", frmCashBox_Datas) in the demo version, as the program runs: "RKSV Kassa
        // aktivieren" is refused for want of the RKSV licence and nothing is signed (the signing on the
        // card: DevicesTests, through the library and the PC/SC stand-in).
        [Fact]
        public void RksvActivation_IsRefusedWithoutTheRksvLicence()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // Show loads the setup screen, so the activation handler runs on a loaded
                    // form.
                    var boxes = new frmCashBox_Datas(settings);
                    boxes.Show();
                    Dialogs.Call(boxes, "btnActivateRKSV_Click", boxes, EventArgs.Empty);
                    boxes.Close();
                });
                // The message must match exactly, including its line break from
                // Environment.NewLine.
                Assert.Contains("Keine gültige Lizenz für das Modul RKSV vorhanden !" + Environment.NewLine + "Bitte kontaktieren Sie Ihren Händler.", texts);
                // No protocol rows: nothing was signed or logged for the refused activation.
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblVouchersCB_Protocoll")));
                settings.CloseConnection();
            }
        }

            // An invoice of this month to a client in Germany (EU; the company is in Austria): 2 x 50.00 of an article.
        static void Invoice(MySqlConnection con)
        {
            // The client 1001 is in country 276 with a tax ID and is marked as client; the export
            // and Intrastat lines carry these values.
            Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, IdCountry, TaxID, IsClient) VALUES ('1001', 'Muster GmbH', '276', 'DE123456789', 1)");
            // Commodity code, weight and country of origin 40 are what the Intrastat line reads.
            Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, KN8, MaterialWeightKg, IdCountryOfOrigin) VALUES ('A1', 'Schraube', '73181500', 1.5, '40')");
            // Invoice 30/1 dated now on account 4000, marked processed.
            Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, DeliveryDate, IdAccount, CompletelyProcessed) VALUES (1, 30, 1, NOW(), NOW(), '4000', 1)");
            Exec(con, "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress, IdCountry) VALUES (1, 30, 1, '1001', '276')");
            // Two pieces at 50 per price unit of 1 make 100 net; kind of business 11 appears in
            // the Intrastat line.
            Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, PosType, IdArticle, DescriptionLine1, Quantity, PiecePrice, PriceUnit, IdKindOfBusiness) VALUES (1, 30, 1, 1, 'A', 'A1', 'Schraube', 2, 50, 1, 11)");
        }

        // The export of the accounting menu: its check generates the invoice's missing voucher
        // (AppRoutines.GenerateVouchers, as frmExportFibu1 runs it), frmExportFibu2 writes it to the text file.
        [Fact]
        public void FibuExport_WritesTheBookedVoucherToItsFile()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Invoice(con);
                AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // The table names the documents to generate vouchers for by company, type and
                    // number, here the invoice 30/1.
                    var dt = new System.Data.DataTable();
                    dt.Columns.Add("IdCompany"); dt.Columns.Add("IdDocType"); dt.Columns.Add("IdDoc");
                    dt.Rows.Add(1, 30, 1);
                    // GenerateVouchers must report success; it builds the voucher the export then
                    // writes.
                    Assert.True(AppRoutines.GenerateVouchers(dt, settings, ZallaFen.ExHandler.enuExHandling.Exception));
                    var step1 = AppRoutines.GetFormByName("frmExportFibu1", settings);
                    Dialogs.Call(step1, "frmExportFibu1_Load", step1, EventArgs.Empty);
                    Ctl<DevExpress.XtraEditors.CheckEdit>(step1, "chkVouchersClient").Checked = true;
                    // The voucher check is switched off, so btnStart_Click goes on to the second
                    // step directly.
                    Ctl<DevExpress.XtraEditors.CheckEdit>(step1, "chkCheckVouchers").Checked = false;
                    Dialogs.Call(step1, "btnStart_Click", step1, EventArgs.Empty);
                    // btnStart_Click opens the second step, looked up as the single open
                    // frmExportFibu2.
                    var step2 = Application.OpenForms.OfType<frmExportFibu2>().Single();
                    // btnCheck_Click writes the file and marks the vouchers exported.
                    Dialogs.Call(step2, "btnCheck_Click", step2, EventArgs.Empty);
                    step2.Dispose();
                    step1.Dispose();
                });
                // The licence message comes first; the export still runs and writes its file.
                Assert.StartsWith("Keine gültige Lizenz für das Modul FIBUExport vorhanden !", string.Join(" | ", texts));
                // Default fields: DocText, IdDoc, DateOfVoucher, IdAdressForExport, NetAmount, VAT1, GrossAmount.
                string line = File.ReadAllLines(AppSettings.AppPath + "FIBUEXPORT_FAKTURA.TXT").Single();
                // Traced: Ausgangsrechnung, number 1, today in the ini date format, address 1001,
                // net 100.00, VAT 0.00 for the EU client, gross 100.00.
                Assert.Equal("Ausgangsrechnung;1;" + DateTime.Today.ToString(settings.IniValues.ExpFibu_FormatDateField) + ";1001;100.00;0.00;100.00", line);
                // The voucher is flagged as exported once the file is written.
                Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT ExportedToAccounting FROM tblVouchers WHERE IdDocType = 30 AND IdDoc = 1")));
                settings.CloseConnection();
            }
        }

        // Export Fibu of a voucher numbered "R-200": the run marks it as exported (no SQL error, nothing rolled back).
        [Fact]
        public void FibuExport_TextVoucherNumber_IsMarkedAsExported()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // The voucher number is text with letters, not a number.
                Exec(con, "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, DateOfVoucher, GrossAmount, NetAmount) VALUES (1, 30, 'R-200', CURDATE(), 120, 100)");
                AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var step1 = AppRoutines.GetFormByName("frmExportFibu1", settings);
                    Dialogs.Call(step1, "frmExportFibu1_Load", step1, EventArgs.Empty);
                    Ctl<DevExpress.XtraEditors.CheckEdit>(step1, "chkVouchersClient").Checked = true;
                    Ctl<DevExpress.XtraEditors.CheckEdit>(step1, "chkCheckVouchers").Checked = false;
                    Dialogs.Call(step1, "btnStart_Click", step1, EventArgs.Empty);
                    var step2 = Application.OpenForms.OfType<frmExportFibu2>().Single();
                    Dialogs.Call(step2, "btnCheck_Click", step2, EventArgs.Empty);
                    step2.Dispose();
                    step1.Dispose();
                });
                // The flag is set on the text-numbered voucher, so marking it did not fail.
                Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT ExportedToAccounting FROM tblVouchers")));
                settings.CloseConnection();
            }
        }

        // Export Fibu with only "Barverkauf" ticked lists the cash sale's voucher.
        [Fact]
        public void FibuExport_CashSalesAlone_ListsTheCashSale()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // A cash sale voucher, type 45, number 11.
                Exec(con, "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, DateOfVoucher, GrossAmount, NetAmount) VALUES (1, 45, '11', CURDATE(), 36, 30)");
                AppSettings settings = Programs.StartMain();
                System.Data.DataTable vouchers = null;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var step1 = AppRoutines.GetFormByName("frmExportFibu1", settings);
                    Dialogs.Call(step1, "frmExportFibu1_Load", step1, EventArgs.Empty);
                    // Every other kind of voucher and the check are switched off, so only cash
                    // sales can be chosen.
                    foreach (string box in new[] { "chkVouchersClient", "chkVouchersClientAdvice", "chkVouchersSuppliers", "chkVouchersSuppliersAdvice", "chkCheckVouchers" })
                        Ctl<DevExpress.XtraEditors.CheckEdit>(step1, box).Checked = false;
                    Ctl<DevExpress.XtraEditors.CheckEdit>(step1, "chkCashSales").Checked = true;
                    Dialogs.Call(step1, "btnStart_Click", step1, EventArgs.Empty);
                    var step2 = Application.OpenForms.OfType<frmExportFibu2>().Single();
                    // mdtblVouchers is the second step's table of vouchers to export, read before
                    // disposing.
                    vouchers = Dialogs.Field<System.Data.DataTable>(step2, "mdtblVouchers");
                    step2.Dispose();
                    step1.Dispose();
                });
                // Exactly the cash sale's voucher, found by its number.
                Assert.Equal("11", Convert.ToString(Assert.Single(vouchers.Rows.Cast<System.Data.DataRow>())["IdDoc"]));
                settings.CloseConnection();
            }
        }

        // The Intrastat report (export) of this month lists the invoice's position to the EU client.
        [Fact]
        public void Intrastat_ListsTheDocumentsOfItsPeriod()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Invoice(con);
                AppSettings settings = Programs.StartMain();
                // The export path is given without its trailing slash, which AppPath carries.
                settings.IniValues.Intrastat_PathForExport = AppSettings.AppPath.TrimEnd('/');
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var report = AppRoutines.GetFormByName("frmIntrastat", settings);
                    Dialogs.Call(report, "frmIntrastat_Load", report, EventArgs.Empty);
                    // The period is the current month, which holds the invoice dated now.
                    Ctl<DevExpress.XtraEditors.DateEdit>(report, "dtPeriod").EditValue = DateTime.Today;
                    Dialogs.Call(report, "btnExport_Click", report, EventArgs.Empty);
                    report.Dispose();
                });
                // The success text is the only message shown.
                Assert.Equal("Meldung wurde erstellt!", string.Join(" | ", texts));
                // Layout 2: KN8, text, country, origin, kind of business, weight, quantity, value, ..., the client's UID.
                string line = File.ReadAllLines(AppSettings.AppPath + "exportmeldung.txt").Single();
                // Traced: code 73181500, text Schraube, destination DE, origin AT, kind of
                // business 11.
                Assert.StartsWith("73181500;Schraube;DE;AT;11;", line);
                // The client's tax ID appears as a field of its own.
                Assert.Contains(";DE123456789;", line);
                settings.CloseConnection();
            }
        }

        // The journal print of the accounting menu as preview: the shipped default journal template
        // gets one detail row per voucher of the month.
        [Fact]
        public void JournalPreview_ListsTheVouchersOfItsMonth()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Two vouchers this month and one a year ago in the same month, so only the year
                // keeps the third out.
                Exec(con, "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, DateOfVoucher, GrossAmount, VAT1) VALUES " +
                    "(1, 45, 7, NOW(), 24, 20), (1, 30, 8, NOW(), 120, 20), (1, 30, 9, NOW() - INTERVAL 1 YEAR, 50, 0)");
                // Document rows exist only for 7 and 8, the two of this month.
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate) VALUES (1, 45, 7, NOW()), (1, 30, 8, NOW())");
                AppSettings settings = Programs.StartMain();
                ShippedTemplates();
                List<string> rows = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var journal = AppRoutines.GetFormByName("frmPrintJournal", settings);
                    Dialogs.Call(journal, "frmPrintJournal_Load", journal, EventArgs.Empty);
                    // SelectedIndex is zero-based, so the month number less one picks the current
                    // month.
                    Ctl<DevExpress.XtraEditors.RadioGroup>(journal, "radioGroupMonth").SelectedIndex = DateTime.Today.Month - 1;
                    Ctl<Control>(journal, "txtYear").Text = DateTime.Today.Year.ToString();
                    Dialogs.Call(journal, "btnPreview_Click", journal, EventArgs.Empty);
                    var preview = Application.OpenForms.OfType<frmReportsEditor>().Single();
                    rows = preview.SDTextControl.PosDatas.Cast<string>().ToList();
                    preview.Dispose();
                    journal.Dispose();
                });
                Assert.Equal("", string.Join(" | ", texts));
                // Two detail rows, the vouchers of this month and year.
                Assert.Equal(2, rows.Count);
                Assert.Contains("GrossAmount=24", rows[0]);
                Assert.Contains("GrossAmount=120", rows[1]);
                // Every row's IdDoc reads DEMO instead of 7 or 8, and the assertion holds it to
                // that.
                Assert.All(rows, r => Assert.Contains("IdDoc=DEMO", r));
                settings.CloseConnection();
            }
        }

        // Buchungen, "Vorschau": the listed vouchers are previewed from the shipped journal template with the period, the sums and each voucher's Belegtext filled.
        [Fact]
        public void VouchersPreview_FillsThePeriodAndTheSums()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, DateOfVoucher, GrossAmount, NetAmount, VAT1) VALUES (1, 30, 'R-5', CURDATE(), 120, 100, 20)");
                AppSettings settings = Programs.StartMain();
                ShippedTemplates();
                string text = null, month = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var vouchers = new frmVouchers(settings);
                    Dialogs.Call(vouchers, "frmVouchers_Load", vouchers, EventArgs.Empty);
                    // The month name is taken from the screen's own begin date, so the assertion
                    // holds whichever month the test runs in.
                    month = ZallaFen.DateTimeUtilities.Monthname(Ctl<DevExpress.XtraEditors.DateEdit>(vouchers, "datBeginsDate").DateTime);
                    Dialogs.Call(vouchers, "btnPreview_Click", vouchers, EventArgs.Empty);
                    var preview = Application.OpenForms.OfType<frmReportsEditor>().Single();
                    text = preview.SDTextControl.TextControl.Text;
                    preview.Dispose();
                    vouchers.Dispose();
                });
                Assert.Equal("", string.Join(" | ", texts));
                Assert.Contains("Journal " + month + " - ", text);
                // Sums traced from the single voucher: net 100, VAT 20, gross 120, formatted with
                // the current culture.
                Assert.Contains("Summe Netto " + 100.ToString("#,0.00") + ", MwSt. " + 20.ToString("#,0.00") + ", Brutto " + 120.ToString("#,0.00"), text);
                // The voucher's Belegtext, Rechnung for type 30, is filled into the preview.
                Assert.Contains("Rechnung", text);
                settings.CloseConnection();
            }
        }

        // Journaldruck, "Gegenkonto": Kassa ticked in its list and the list closed by a click beside it; the journal lists only the booking on Kassa.
        [Fact]
        public void JournalPreview_CounterAccountTickedInItsList_ListsItsBookingsOnly()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblAccounts (ID, Lettering, IsCashAccount) VALUES ('2700', 'Kassa', 1), ('4000', 'Erlöse', 0)");
                // The accounts sit in IdAccountVAT2, the counter account the journal filters on.
                Exec(con, "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, IdAccountVAT2, DateOfVoucher, GrossAmount, VAT1) VALUES " +
                    "(1, 45, 7, '2700', NOW(), 24, 20), (1, 30, 8, '4000', NOW(), 120, 20)");
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate) VALUES (1, 45, 7, NOW()), (1, 30, 8, NOW())");
                AppSettings settings = Programs.StartMain();
                ShippedTemplates();
                List<string> rows = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var journal = AppRoutines.GetFormByName("frmPrintJournal", settings);
                    // Show creates the form and its combo edit, which the popup below needs.
                    journal.Show();
                    Ctl<DevExpress.XtraEditors.RadioGroup>(journal, "radioGroupMonth").SelectedIndex = DateTime.Today.Month - 1;
                    Ctl<Control>(journal, "txtYear").Text = DateTime.Today.Year.ToString();
                    var account = Ctl<DevExpress.XtraEditors.CheckedComboBoxEdit>(journal, "pcbAccount2");
                    // ShowPopup builds the popup's checked list, which is then read from the
                    // control's private list field by reflection.
                    account.ShowPopup();
                    var list = (CheckedListBox)typeof(DevExpress.XtraEditors.CheckedComboBoxEdit).GetField("list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(account);
                    // The index of the item whose text is Kassa is ticked; First fails if it is
                    // missing.
                    list.SetItemChecked(Enumerable.Range(0, list.Items.Count).First(i => list.Items[i].ToString() == "Kassa"), true);
                    var drop = (ToolStripDropDown)typeof(DevExpress.XtraEditors.PopupBaseEdit).GetField("drop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(account);
                    // The popup is closed as by a click outside it, so the edit takes over the
                    // ticked item the way it does for a user.
                    drop.Close(ToolStripDropDownCloseReason.AppClicked);
                    Dialogs.Call(journal, "btnPreview_Click", journal, EventArgs.Empty);
                    var preview = Application.OpenForms.OfType<frmReportsEditor>().Single();
                    rows = preview.SDTextControl.PosDatas.Cast<string>().ToList();
                    preview.Dispose();
                    journal.Dispose();
                });
                Assert.Equal("", string.Join(" | ", texts));
                // The single row is the booking on Kassa, 24.
                Assert.Contains("GrossAmount=24", Assert.Single(rows));
                settings.CloseConnection();
            }
        }

        // The RKSV cash boxes (setup menu, frmCashBox_Datas): the stored box is listed, its
        // description edited and saved; its options (frmCashBox_Options) export the cash sale
        // positions of the box and period to the file the save dialog names.
        [Fact]
        public void CashBoxSetup_EditsTheBoxAndExportsItsPositions()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Cash box 1 with its description, then a receipt on that box, its protocol entry
                // and one position of two screws.
                Exec(con, "INSERT INTO tblCashBox (IDCashBox, IdCompany, Description) VALUES ('1', 1, 'Kassa 1')");
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdCashBox) VALUES (1, 45, 1, NOW(), 1)");
                Exec(con, "INSERT INTO tblVouchersCB_Protocoll (IdCompany, IdCashBox, IdDocType, IdDoc, DateOfBooking) VALUES (1, 1, 45, 1, NOW())");
                Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, DescriptionLine1, Quantity) VALUES (1, 45, 1, 1, 'Schraube', 2)");
                AppSettings settings = Programs.StartMain();
                // The export file lies under the program path and is named to the save dialog
                // below.
                string file = AppSettings.AppPath + "Positionen.csv";
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var boxes = new frmCashBox_Datas(settings);
                    boxes.Show();
                    // Show loads the stored box into the fields, so its description is shown
                    // before editing.
                    Assert.Equal("Kassa 1", Ctl<Control>(boxes, "ptxtDescription").Text);
                    // btnEdit_Click puts the screen into edit mode so the changed description can
                    // be stored with btnCheck_Click.
                    Dialogs.Call(boxes, "btnEdit_Click", boxes, EventArgs.Empty);
                    Ctl<Control>(boxes, "ptxtDescription").Text = "Theke";
                    Dialogs.Call(boxes, "btnCheck_Click", boxes, EventArgs.Empty);
                    Dialogs.Call(boxes, "btnOptions_Click", boxes, EventArgs.Empty);
                    var options = Application.OpenForms.OfType<frmCashBox_Options>().Single();
                    // The box is chosen by its ID as a string, matching the IDCashBox text column.
                    Ctl<ZallaFen.Controls.IO.SDComboBox>(options, "cmbCashBoxes").SelectedValue = "1";
                    // The file dialog handler must be registered before the export handler opens
                    // the save dialog.
                    WhenFileDialog(file);
                    Dialogs.Call(options, "btnExportPositions_Click", options, EventArgs.Empty);
                    options.Close();
                    boxes.Close();
                });
                Assert.Equal("", string.Join(" | ", texts));
                Assert.Equal("Theke", Scalar(con, "SELECT Description FROM tblCashBox WHERE IDCashBox = '1'"));
                // The position's description lands in the exported file.
                Assert.Contains("Schraube", File.ReadAllText(file));
                settings.CloseConnection();
            }
        }

        // The screens' own checks: a cash book closing is not negative, and a cash box that has
        // protocol entries cannot be deleted.
        [Fact]
        public void CashBookClosingAndCashBoxDelete_RefuseWithTheirMessages()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblCashBox (IDCashBox, IdCompany, Description) VALUES ('1', 1, 'Kassa 1')");
                Exec(con, "INSERT INTO tblVouchersCB_Protocoll (IdCompany, IdCashBox, IdDocType, IdDoc, DateOfBooking) VALUES (1, 1, 45, 1, NOW())");
                AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // The closing dialog gets 100 as the balance handed on.
                    var closing = (frmVouchersCashBook)AppRoutines.GetFormByName("frmVouchersCashBook", settings, "100");
                    Dialogs.Call(closing, "frmVouchersCashBook_Load", closing, EventArgs.Empty);
                    // A counted sum of −5 must be refused.
                    Ctl<Control>(closing, "ptxtSumManual").Text = "-5";
                    Dialogs.Call(closing, "btnCheck_Click", closing, EventArgs.Empty);
                    // mbUpdateClicked stays false, so the negative closing was not accepted.
                    Assert.False(closing.mbUpdateClicked);
                    closing.Dispose();

                    var boxes = new frmCashBox_Datas(settings);
                    boxes.Show();
                    // The box has a protocol entry, so deleting it is refused.
                    Dialogs.Call(boxes, "btnDelete_Click", boxes, EventArgs.Empty);
                    boxes.Close();

                    // The cash book without a cash account: "Neu" asks for one first.
                    Exec(con, "INSERT INTO tblVouchersCashBook (IdCompany, DateOfCashBook, ValueSystem, ValueManual) VALUES (1, NOW(), 0, 0)");
                    var book = new frmVouchers(settings) { mbIsCashBook = true };
                    Dialogs.Call(book, "frmVouchers_Load", book, EventArgs.Empty);
                    Dialogs.Call(book, "btnNew_Click", book, EventArgs.Empty);
                    book.Dispose();
                });
                // The three messages in this exact order: the negative closing, the refused
                // delete, and the cash book's demand for cash accounts.
                Assert.Equal(new[] { "Kassabschluß kann nicht negativ sein!",
                    "Es wurden bereits Buchungen auf diese Kassa vorgenommen !" + Environment.NewLine + "Eine Löschung ist nicht mehr zulässig.",
                    "Bitte legen Sie zuerst Kassakonten an !" }, texts);
                // Only the closing inserted above exists, so the negative one was not stored.
                Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblVouchersCashBook")));
                // The cash box is still there after the refused delete.
                Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblCashBox")));
                settings.CloseConnection();
            }
        }

        // Kassa (Verkauf > Verwaltung, the cash sales' document screen): a name typed into "Suchbegriff" is no receipt
        // number; Enter opens the document search with it, whose hit the screen then shows, with no error box.
        [Fact]
        public void CashSaleScreen_SearchTermThatIsNoNumber_OpensTheSearchWithIt()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // The cash customer 99999 and receipt 45/1 with the customer's name in both the
                // document and its recipient, so a name search can find it.
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1) VALUES ('99999', 'Barverkauf');" +
                    "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdAdress, CompanyName1) VALUES (1, 45, 1, CURDATE(), '99999', 'Max Muster');" +
                    "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress, CompanyName1) VALUES (1, 45, 1, '99999', 'Max Muster')");
                AppSettings settings = Programs.StartMain();
                string searched = null, shown = null;
                // The search dialog's field is captured as it opens, then btnCheck_Click confirms
                // the hit.
                List<string> texts = DocumentsScreenTests.WithModal<frmDocsSearching>(f =>
                {
                    searched = Ctl<Control>(f, "ptxtSearchfield").Text;
                    Dialogs.Call(f, "btnCheck_Click", f, EventArgs.Empty);
                }, () =>
                {
                    // OpenDocs opens the document screen for type 45, the cash sales.
                    var frm = DocumentsScreenTests.OpenDocs(settings, 45);
                    Ctl<Control>(frm, "txtSuchfeld").Text = "Max";
                    // KeyPress with Enter runs the search term handler as pressing Enter does.
                    Dialogs.Call(frm, "txtSuchfeld_KeyPress", frm, new KeyPressEventArgs((char)Keys.Enter));
                    // The shown document's number, read after the search returned.
                    shown = ZallaFen.DataHandler.CString(frm.DocsMerchandise.IdDoc);
                    frm.Dispose();
                });
                // No message box at all, so the name was not treated as a receipt number.
                Assert.Empty(texts);
                // The search dialog got the typed term as it stood.
                Assert.Equal("Max", searched);
                // The screen shows receipt 1, the search hit.
                Assert.Equal("1", shown);
                settings.CloseConnection();
            }
        }

        // Answers the next file dialog as a user does: types the file name and presses Save (Open).
        internal static void WhenFileDialog(string fileName)
        {
            // The handler is declared null first so the lambda can unsubscribe itself.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // The file dialog shows a form whose type is not public, so it is found by its
                // type name, once its window has a handle.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.IsHandleCreated);
                if (form == null) return;
                // The handler unsubscribes before acting, so only the next file dialog is answered
                // and later ones are left alone.
                Application.Idle -= idle;
                // The form's owner field holds the FileDialog, whose private name box and Save or
                // Open button are read by reflection.
                object dialog = Dialogs.Field<object>(form, "owner");
                Func<string, object> field = name => typeof(FileDialog).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dialog);
                ((ComboBox)field("fileNameComboBox")).Text = fileName;
                ((Button)field("openSaveButton")).PerformClick();
            };
            // This only registers the handler and returns at once; the caller must then run the
            // code that shows the dialog.
            Application.Idle += idle;
        }

        // Buchungen, Zahlung on a voucher paid with 5 % retention (50.00) and 2 % general deduction (19.00) of 1000.00:
        // the dialog shows those percentages, not negative ones.
        [Fact]
        public void VoucherPayment_BookedDeductions_ShowTheirPercentages()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Traced: 5 % retention of 1000 is 50, 2 % of the remaining 950 is 19, and 1000 −
                // 50 − 19 = 931 paid. The deductions are stored negative.
                Exec(con, "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, DateOfVoucher, DateOfPayment, GrossAmount, NetAmount, VAT1, AmountOfPayment, DeductionRetention, DeductionGeneral) VALUES (1, 30, '1', CURDATE(), CURDATE(), 1000, 833.33, 20, 931, -50, -19)");
                AppSettings settings = Programs.StartMain();
                var vouchers = new frmVouchers(settings);
                string percents = null;
                DocumentsScreenTests.WithModal<frmVouchersPayment>(p =>
                {
                    // Both percentages are read as the dialog shows them, converted with CDouble
                    // and rounded to two places.
                    percents = Math.Round(ZallaFen.DataHandler.CDouble(Ctl<DevExpress.XtraEditors.BaseEdit>(p, "ptxtDeductionRetentionPercent").EditValue), 2) + "|" +
                        Math.Round(ZallaFen.DataHandler.CDouble(Ctl<DevExpress.XtraEditors.BaseEdit>(p, "ptxtDeductionGeneralPercent").EditValue), 2);
                    // The dialog is closed without OK, so nothing changes in the stored voucher.
                    p.Close();
                }, () =>
                {
                    Dialogs.Call(vouchers, "frmVouchers_Load", vouchers, EventArgs.Empty);
                    Dialogs.Call(vouchers, "BtnEuro_Click", vouchers, EventArgs.Empty);
                });
                // Positive percentages 5 and 2, although the stored amounts are negative.
                Assert.Equal("5|2", percents);
                vouchers.Dispose();
                settings.CloseConnection();
            }
        }

        // Buchungen, Zahlung: 200.00 of 240.00 paid with a payment remark; the voucher made for the rest carries no remark of that payment.
        [Fact]
        public void VoucherPayment_RestVoucher_HasNoPaymentRemark()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, DateOfVoucher, GrossAmount, NetAmount, VAT1) VALUES (1, 30, '1', CURDATE(), 240, 200, 20)");
                AppSettings settings = Programs.StartMain();
                var vouchers = new frmVouchers(settings);
                DocumentsScreenTests.WithModal<frmVouchersPayment>(p =>
                {
                    // 200 of 240 is paid, so a rest voucher of 40 is made.
                    Ctl<Control>(p, "ptxtAmountOfPayment").Text = 200.ToString();
                    Ctl<Control>(p, "ptxtPaymentRemark").Text = "Teilzahlung bar";
                    Dialogs.Call(p, "btnOk_Click", p, EventArgs.Empty);
                }, () =>
                {
                    Dialogs.Call(vouchers, "frmVouchers_Load", vouchers, EventArgs.Empty);
                    Dialogs.Call(vouchers, "BtnEuro_Click", vouchers, EventArgs.Empty);
                });
                // The paid voucher keeps the remark; the rest voucher is excluded by its remark
                // Restbetrag.
                Assert.Equal("Teilzahlung bar", Scalar(con, "SELECT PaymentRemark FROM tblVouchers WHERE Remark IS NULL OR Remark <> 'Restbetrag'"));
                // Convert.ToString turns both a NULL column and an empty string into "", so either
                // passes.
                Assert.Equal("", Convert.ToString(Scalar(con, "SELECT PaymentRemark FROM tblVouchers WHERE Remark = 'Restbetrag'")));
                vouchers.Dispose();
                settings.CloseConnection();
            }
        }
    }
}
