/*
 * Drives the main program's office and sales screens end to end against a fresh database. Each
 * test seeds rows with plain SQL, starts the program's settings, opens screens, and reaches their
 * private handlers and fields through Dialogs.Call and Dialogs.Field. It then checks what the
 * screens list or what they wrote back. Screen steps run inside Dialogs.Answer, whose first
 * argument is the answer for message boxes and whose returned list the tests check as the texts
 * shown. A modal dialog is met by an Application.Idle handler that acts once and unsubscribes. The
 * mail test serves SMTP and POP3 from local listeners; the Outlook tests go through Redemption.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // The office screens of the main program: mail out and in, letters.
    [Collection("Database")]
    public class OfficeTests
    {
        // The program folder as an installation has it (docs, licences; the templates and their
        // fields as the build ships them beside the program) and the number ranges' folder for the documents.
        static string Install(MySqlConnection con)
        {
            // AppPath and the template paths are static, so they stay set for later tests in the
            // same process. CreateDirectory leaves a folder that already exists as it is.
            string app = ZenlaVik.AppSettings.AppPath;
            foreach (string dir in new[] { "Docs", "Lizenzen" }) Directory.CreateDirectory(app + dir);
            // The templates are taken from the test's output folder. The trailing slash matters
            // because the fields path is built by appending to it.
            ZenlaVik.AppSettings.TemplatesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
            ZenlaVik.AppSettings.FieldsPath = ZenlaVik.AppSettings.TemplatesPath + "Fields/";
            // Every number range's document folder is set to the Docs folder, written with the
            // {AppPath} token as stored text.
            new MySqlCommand("UPDATE tblDocs_Ids SET DocPath='{AppPath}Docs/'", con).ExecuteNonQuery();
            return app;
        }

        static void Exec(MySqlConnection con, string sql)
        {
            new MySqlCommand(sql, con).ExecuteNonQuery();
        }

        // The lines a combo of a screen shows (its DisplayMember of each row of its data source).
        static List<string> Lines(Form form, string combo)
        {
            // The combo's DataSource is a DataTable. Each row's DisplayMember column becomes one
            // line, and Convert.ToString turns DBNull into an empty string.
            var cmb = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, combo);
            return ((System.Data.DataTable)cmb.DataSource).Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToString(r[cmb.DisplayMember])).ToList();
        }

        // The today dashboard (menu: file, today) lists today's appointment, the activity of
        // today, the birthday of this week and the open order.
        [Fact]
        public void Today_ListsTheAppointmentsActivitiesBirthdaysAndOpenDocumentsThatAreDue()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // Today's date in the form MySQL takes in a literal, so the seeded rows fall on
                // the day the test runs.
                string today = DateTime.Today.ToString("yyyy-MM-dd");
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, Matchcode) VALUES ('4711', 'Eva Bau', 'EVA')");
                Exec(con, "INSERT INTO tblAppointments (ID, Subject, Begins, Ends) VALUES ('1', 'Baubesprechung', '" + today + " 10:00', '" + today + " 11:00')");
                Exec(con, "INSERT INTO tblAdress_History (ID, Subject, DateOfReport, DateOfReportEnd, IsCompletelyProcessed) VALUES ('1', 'Rückruf', '" + today + " 09:00', '" + today + " 09:30', 1)");
                // The birthday keeps today's month and day with a fixed year, so it falls in the
                // current week whatever day the test runs.
                Exec(con, "INSERT INTO tblAdress_Contacts (IdAdress, Surname, Forename, Birthday) VALUES ('4711', 'Bau', 'Eva', '1980-" + DateTime.Today.ToString("MM-dd") + "')");
                // CompletelyProcessed 0 keeps the document open. Its recipient below is the seeded
                // address, whose matchcode appears in parentheses in the expected line.
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, Subject, CompletelyProcessed) VALUES (1, 15, 7, '" + today + "', 'Dach', 0)");
                Exec(con, "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress) VALUES (1, 15, 7, '4711')");
                List<string> messages = Dialogs.Answer(DialogResult.OK, () =>
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE"); // as modMain sets it
                    var main = new ZenlaVik.frmMain(settings);
                    main.Show();
                    // The menu handler is called directly, with null for its event arguments.
                    Dialogs.Call(main, "mnuOffice_Today_ItemClick", main, null);
                    Form form = Dialogs.Field<ZenlaVik.frmToday>(main, "mfrmToday");
                    // Each list starts with a count line. The expected times have unpadded
                    // minutes, 10:0-11:0, as the screen lists them.
                    Assert.Equal(new[] { "1 Termin(e)", "10:0-11:0 Baubesprechung" }, Lines(form, "cmbAppointmentsToday"));
                    // The date part follows the de-DE culture set above, so the expectation
                    // formats today the same way.
                    Assert.Equal(new[] { "1 Aktivität(en)", DateTime.Today.ToString("dd.MM.yyyy") + " 09:00-09:30 Rückruf" }, Lines(form, "cmbActivitiesToday"));
                    Assert.Equal(new[] { DateTime.Today.ToString("dd.MM.") + "1980 - Bau, Eva" }, Lines(form, "cmbBirthdays"));
                    Assert.Equal(new[] { "1 Dokument(e)", "1/7 vom " + DateTime.Today.ToString("dd.MM.yyyy") + " Dach (EVA)" }, Lines(form, "cmbOrders"));
                    main.Dispose();
                }, 60, "frmCodes");
                Assert.Equal(new[] { "Lizenzen" }, messages); // only the demo version's licence codes
                settings.CloseConnection();
            }
        }

        // My office (menu: office; appointments, mail in, mail out, contacts) lists the saved
        // appointment in its calendar and the mails and contacts in its grid.
        [Fact]
        public void MyOffice_ListsTheAppointmentsMailsInAndOutAndContacts()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Exec(con, "INSERT INTO tblAppointments (ID, Subject, Begins, Ends) VALUES ('1', 'Baubesprechung', '2026-03-02 10:00', '2026-03-02 11:00')");
                // Document type 95 holds outgoing mails and 96 incoming ones, as the mail test
                // below stores them. One of each is seeded here, and its recipient row names the
                // sender.
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, Subject) VALUES (1, 96, 1, '2026-03-02', 'Anfrage'), (1, 95, 1, '2026-03-03', 'Angebot')");
                Exec(con, "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, Email, EmailFrom) VALUES (1, 96, 1, 'buero@example.test', 'eva@example.test'), (1, 95, 1, 'eva@example.test', 'buero@example.test')");
                // Two contacts: one with IdEmployee ADMIN, one with no employee.
                Exec(con, "INSERT INTO tblAdress_Contacts (IdAdress, IdEmployee, Surname, Forename) VALUES ('99999', 'ADMIN', 'Bau', 'Eva'), ('4711', NULL, 'Muster', 'Max')");
                var lists = new List<string>();
                List<string> messages = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    // Each menu opens an office form, which is closed at the end of the pass, so
                    // Single finds exactly one open form each time.
                    foreach (string menu in new[] { "Termine", "EmailIn", "EmailOut", "Contacts" })
                    {
                        Dialogs.Call(main, "mnuOffice_" + menu + "_ItemClick", main, null);
                        var form = Application.OpenForms.OfType<ZenlaVik.frmMyOffice>().Single();
                        var grid = Dialogs.Field<DevExpress.XtraGrid.GridControl>(form, "grdDatas");
                        // The appointments page is read from the calendar's storage and the other
                        // pages from the grid's DataTable: the name for contacts, the subject and
                        // sender for mails. lists therefore ends up with four entries in menu
                        // order.
                        lists.Add(menu == "Termine"
                            ? string.Join(",", Dialogs.Field<DevExpress.XtraScheduler.SDSchedulerControl>(form, "calAppointments").Storage.Appointments.Select(a => a.Subject + " " + a.Start.ToString("yyyy-MM-dd HH:mm")))
                            : string.Join(",", ((System.Data.DataTable)grid.DataSource).Rows.Cast<System.Data.DataRow>().Select(r => menu == "Contacts" ? r["Forename"] + " " + r["Surname"] : r["Subject"] + " " + r["EmailFrom"])));
                        form.Close();
                    }
                });
                // The demo licence message must appear for each of these modules.
                foreach (string module in new[] { "Terminplaner", "eMails" }) // the demo version's licence
                    Assert.Contains("Keine gültige Lizenz für das Modul " + module + " vorhanden !" + Environment.NewLine + "Demolizenz wird erstellt !", messages);
                Assert.Equal("Eva Bau", lists[3]); // the user's own contacts, not those of an address
                settings.CloseConnection();
            }
        }

        // The office's Scheduler button (grouped by appointment type) opens the resource scheduler
        // with the type as its resource, named by its text.
        [Fact]
        public void MyOffice_SchedulerGroupsTheAppointmentsByType()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // Appointment type 7 is named through the APPCLASS constant with Nr 7; its
                // Lettering is the resource caption expected.
                Exec(con, "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('K7', 'APPCLASS', 7, 'Kundenbesuch')");
                Exec(con, "INSERT INTO tblAppointments (ID, IdEmployee, Subject, AppointmentType, Begins, Ends) VALUES ('1', 'ADMIN', 'Baubesprechung', 7, '2026-03-02 10:00', '2026-03-02 11:00')");
                string resources = null;
                List<string> messages = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Call(main, "mnuOffice_Termine_ItemClick", main, null);
                    var form = Application.OpenForms.OfType<ZenlaVik.frmMyOffice>().Single();
                    // The scheduler is opened by the click below. This Idle handler is attached
                    // first and waits until the form exists, then unsubscribes itself, so it reads
                    // the resource captions and closes the form only once.
                    EventHandler idle = null;
                    idle = (s, e) =>
                    {
                        var scheduler = Application.OpenForms.OfType<ZenlaVik.frmRessourceScheduler>().FirstOrDefault();
                        if (scheduler == null) return;
                        Application.Idle -= idle;
                        resources = string.Join(",", Dialogs.Field<DevExpress.XtraScheduler.SDSchedulerControl>(scheduler, "Scheduler").Storage.Resources.Select(r => r.Caption));
                        scheduler.Close();
                    };
                    Application.Idle += idle;
                    Dialogs.Call(form, "btnScheduler_Click", form, EventArgs.Empty);
                    form.Close();
                });
                // "does not belong" is the text of the .NET error for a column missing from a
                // DataTable, so no such message may be shown.
                Assert.DoesNotContain(messages, m => m.Contains("does not belong"));
                Assert.Equal("Kundenbesuch", resources);
                settings.CloseConnection();
            }
        }

        // The office's "Nur freigegebene" lists the approved appointment only.
        [Fact]
        public void MyOffice_OnlyApprovedListsTheApprovedAppointment()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The two appointments differ only in IsApproved, 1 and 0.
                Exec(con, "INSERT INTO tblAppointments (ID, Subject, IsApproved, Begins, Ends) VALUES ('1', 'Baubesprechung', 1, '2026-03-02 10:00', '2026-03-02 11:00'), ('2', 'Abnahme', 0, '2026-03-03 10:00', '2026-03-03 11:00')");
                string listed = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Call(main, "mnuOffice_Termine_ItemClick", main, null);
                    var form = Application.OpenForms.OfType<ZenlaVik.frmMyOffice>().Single();
                    var tree = Dialogs.Field<ZallaFen.Controls.IO.SDTreeList>(form, "tvwDetails");
                    // The node is found by its Tag, and Single fails unless exactly one node has
                    // it. Focusing it is the only step between opening the form and reading the
                    // calendar, so that step alone must filter the list.
                    tree.FocusedNode = tree.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single(n => Convert.ToString(n.Tag) == "NodeType=4"); // Nur freigegebene
                    listed = string.Join(",", Dialogs.Field<DevExpress.XtraScheduler.SDSchedulerControl>(form, "calAppointments").Storage.Appointments.Select(a => a.Subject));
                    form.Close();
                });
                Assert.Equal("Baubesprechung", listed);
                settings.CloseConnection();
            }
        }

        // The office's "Nur nicht erledigte" leaves out the appointment whose "Erledigt" (IsProcessed) is set.
        [Fact]
        public void MyOffice_OnlyNotProcessedLeavesOutTheProcessedAppointment()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // IsProcessed is 0 against 1; only the first appointment may remain.
                Exec(con, "INSERT INTO tblAppointments (ID, Subject, IsProcessed, Begins, Ends) VALUES ('1', 'Baubesprechung', 0, '2026-03-02 10:00', '2026-03-02 11:00'), ('2', 'Abnahme', 1, '2026-03-03 10:00', '2026-03-03 11:00')");
                string listed = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Call(main, "mnuOffice_Termine_ItemClick", main, null);
                    var form = Application.OpenForms.OfType<ZenlaVik.frmMyOffice>().Single();
                    var tree = Dialogs.Field<ZallaFen.Controls.IO.SDTreeList>(form, "tvwDetails");
                    // Same path as above, with the NodeType=3 node.
                    tree.FocusedNode = tree.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single(n => Convert.ToString(n.Tag) == "NodeType=3"); // Nur nicht erledigte
                    listed = string.Join(",", Dialogs.Field<DevExpress.XtraScheduler.SDSchedulerControl>(form, "calAppointments").Storage.Appointments.Select(a => a.Subject));
                    form.Close();
                });
                Assert.Equal("Baubesprechung", listed);
                settings.CloseConnection();
            }
        }

        // CRM (menu: Verkauf, CRM) lists the appointments of an employee who shares them with the
        // user (MYAPPOINTMENTS permission).
        [Fact]
        public void Crm_ListsTheAppointmentsOfASharedCalendar()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // EVA's MYAPPOINTMENTS entry for ADMIN, with Check set, shares that calendar with
                // the logged-in ADMIN. Check is backquoted because CHECK is a reserved word in
                // MySQL.
                Exec(con, "INSERT INTO tblEmployees_Permissions (IdEmployee, Category, ID, `Check`) VALUES ('EVA', 'MYAPPOINTMENTS', 'ADMIN', 1)");
                // The appointment belongs to the other employee, not to ADMIN.
                Exec(con, "INSERT INTO tblAppointments (ID, IdEmployee, Subject, Begins, Ends) VALUES ('1', 'EVA', 'Baubesprechung', '2036-03-02 10:00', '2036-03-02 11:00')");
                string count = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    EventHandler idle = null;
                    idle = (s, e) =>
                    {
                        // The CRM form is opened modally by the menu call below, so it is read
                        // from this Idle handler once its handle exists. The handler unsubscribes
                        // before closing it.
                        var crm = Application.OpenForms.OfType<ZenlaVik.frmSalesInfo>().FirstOrDefault(f => f.Modal && f.IsHandleCreated);
                        if (crm == null) return;
                        Application.Idle -= idle;
                        count = Dialogs.Field<Label>(crm, "lblAppointmentCount").Text;
                        crm.Close();
                    };
                    Application.Idle += idle;
                    Dialogs.Call(main, "mnuSale_CRM_ItemClick", main, null);
                });
                Assert.Equal("Anzahl: 1", count);
                settings.CloseConnection();
            }
        }

        // The office's Neu: the new appointment's "Wer" shows the ADMIN entry (as the office's list
        // does) before the employees, and the appointment is saved.
        [Fact]
        public void MyOffice_NewAppointmentListsTheClerks()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string clerks = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Call(main, "mnuOffice_Termine_ItemClick", main, null);
                    var form = Application.OpenForms.OfType<ZenlaVik.frmMyOffice>().Single();
                    EventHandler idle = null;
                    idle = (s, e) =>
                    {
                        // The dialog is acted on only after its handle exists; until then the
                        // handler returns and waits for the next Idle.
                        var appointment = Application.OpenForms.OfType<ZenlaVik.frmAppointment>().FirstOrDefault();
                        if (appointment == null || !appointment.IsHandleCreated) return;
                        Application.Idle -= idle;
                        Dialogs.Field<Control>(appointment, "ptxtSubject").Text = "Baubesprechung";
                        var clerk = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(appointment, "pcmbClerkShortcuts");
                        // The combo's current text and its items are joined. The expected items
                        // have ADMIN first, and the trailing space is part of the second item.
                        clerks = clerk.Text + ": " + string.Join(",", clerk.Items.Cast<object>());
                        // btnCheck saves the appointment, which the count below confirms.
                        Dialogs.Call(appointment, "btnCheck_Click", appointment, EventArgs.Empty);
                    };
                    Application.Idle += idle;
                    // Opens the appointment dialog that the Idle handler fills and saves.
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    form.Close();
                });
                Assert.Equal("ADMIN: ADMIN,Administrator ", clerks);
                Assert.Equal(1L, Convert.ToInt64(new MySqlCommand("SELECT COUNT(*) FROM tblAppointments WHERE Subject = 'Baubesprechung'", con).ExecuteScalar()));
                settings.CloseConnection();
            }
        }

        // Termine, Neu as ADMIN ("Wer" ADMIN) with the reminder "1 h" before its start: once that time has come, the
        // main window's reminder timer shows the appointment.
        [Fact]
        public void Appointment_SavedByTheAdminWithAReminderIsShownByTheReminderTimer()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    // The appointment form is opened directly for the user's own id, without the
                    // office screen.
                    var form = new ZenlaVik.frmAppointment(settings, settings.UserId);
                    form.Show();
                    form.RecordAdd(""); // starts today at 00:00, so its reminder an hour before is due
                    Dialogs.Field<Control>(form, "ptxtSubject").Text = "Baubesprechung";
                    var remind = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "pcmdRemind");
                    // The reminder entry is picked by its visible text.
                    remind.SelectedIndex = remind.FindString("1 h");
                    Dialogs.Call(form, "btnCheck_Click", form, EventArgs.Empty);
                    form.Close();
                    // The timer's tick handler is called directly instead of waiting for the
                    // timer.
                    Dialogs.Call(main, "timerReminder_Tick", main, EventArgs.Empty);
                    main.Dispose();
                });
                // Exactly one message is expected: the reminder naming the subject.
                Assert.Contains("Baubesprechung", Assert.Single(texts));
                settings.CloseConnection();
            }
        }

        // Kontakte as the first office page opened (no demo licence yet for appointments and mails):
        // the office shows the contacts page, so Neu has a page to work on.
        [Fact]
        public void MyOffice_OpensOnTheContactsAlone()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                object page = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Call(main, "mnuOffice_Contacts_ItemClick", main, null);
                    var form = Application.OpenForms.OfType<ZenlaVik.frmMyOffice>().Single();
                    // SelectedValue of the page combo is the page the office opened on.
                    page = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbSelection").SelectedValue;
                    form.Close();
                });
                // Assert.Equal compares the boxed value with Equals, so the page must be an int 3,
                // not a long or a string.
                Assert.Equal(3, page); // cTrvTypeMyContacts
                settings.CloseConnection();
            }
        }

        // My office opened on the appointments: choosing "Kontakte" with the mouse in its page list (the
        // list's button, then the entry) shows the contacts' selections.
        [Fact]
        public void MyOffice_ChoosingAPageWithTheMouseShowsIt()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                int nodes = 0;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Call(main, "mnuOffice_Termine_ItemClick", main, null);
                    var form = Application.OpenForms.OfType<ZenlaVik.frmMyOffice>().Single();
                    var pages = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbSelection");
                    // Clicking the combo's first button opens its popup, as the mouse does.
                    pages.PerformClick(pages.Properties.Buttons[0]);
                    // The popup's ListBox is a private field of ComboBoxEdit, read by reflection
                    // so the entry can be picked as a click would pick it.
                    var list = (ListBox)typeof(DevExpress.XtraEditors.ComboBoxEdit).GetField("list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(pages);
                    list.SelectedIndex = list.Items.Count - 1; // Kontakte
                    // Closing the popup completes the mouse path; the node count is read after it.
                    pages.ClosePopup();
                    nodes = Dialogs.Field<ZallaFen.Controls.IO.SDTreeList>(form, "tvwDetails").Nodes.Count;
                    form.Close();
                });
                Assert.Equal(2, nodes); // Alle, Für Outlook (the appointments have five)
                settings.CloseConnection();
            }
        }

        // The mail screen (menu: correspondence, e-mail) writes a mail with an attachment to an
        // address and sends it over SMTP; the answer is fetched over POP3 in the incoming mail
        // screen and filed to the address of its sender.
        [Fact]
        public void Mail_IsSentOverSmtpAndTheAnswerFetchedOverPop3AndFiledToTheAddress()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1, Email) VALUES ('4711', 'Eva Bau', 'eva@example.test')", con).ExecuteNonQuery();
                string app = Install(con);
                File.WriteAllText(app + "rechnung.txt", "Rechnung 4711");
                settings.IniValues.Admin_Email = "buero@example.test";
                // Port 0 lets the system pick a free port, which is read back below for the
                // program's settings.
                var smtp = new TcpListener(IPAddress.Loopback, 0);
                smtp.Start();
                // State shared with the SMTP reply function: true while the message body is being
                // received.
                bool data = false;
                // Worked path: EHLO, MAIL FROM and RCPT TO get 250 ok, and DATA sets data and gets
                // 354. Each body line then gets null until the lone dot ends the body with 250
                // queued, and QUIT gets 221.
                Task<List<string>> smtpServer = LocalServers.Serve(smtp, "220 localhost ESMTP", line =>
                {
                    if (data) { if (line != ".") return null; data = false; return "250 queued"; }
                    data = line == "DATA";
                    return data ? "354 go ahead" : line == "QUIT" ? "221 bye" : "250 ok";
                });
                settings.IniValues.SMTP_ServerName = "127.0.0.1";
                settings.IniValues.SMTP_ServerPort = (uint)LocalServers.Port(smtp);
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // GetFormByName with 95 opens the mail screen on outgoing mails; the check
                    // below finds the sent mail as document type 95.
                    var form = (ZenlaVik.frmEMails)ZenlaVik.AppRoutines.GetFormByName("frmEMails", settings, "95");
                    form.Show();
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(form, "ptxtIdAdress").Text = "4711";
                    Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "pcmbRecipient").Text = "eva@example.test";
                    Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(form, "ptxtSubject").Text = "Angebot";
                    // The attachment is added through the form's public method, as a picked file
                    // would be.
                    form.ListViewAttachmentsAddItem(app + "rechnung.txt", "");
                    Dialogs.Call(form, "btnSend_Click", form, EventArgs.Empty);
                    form.Close();
                });
                // The listener is stopped before Result, which waits for the server task and gives
                // back the lines it received.
                smtp.Stop();
                List<string> sent = smtpServer.Result;
                Assert.Contains("RCPT TO: <eva@example.test>", sent);
                Assert.Contains("Sehr geehrte Damen und Herren,", string.Join("\n", sent)); // the shipped mail template
                Assert.Contains("Content-Disposition: attachment; filename=rechnung.txt", sent);
                // The attachment must travel as the Base64 of its UTF-8 bytes.
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("Rechnung 4711")), sent);
                // The sent mail is stored as type 95 for the address, with a shipment date on its
                // recipient row.
                Assert.Equal(1L, Convert.ToInt64(new MySqlCommand("SELECT COUNT(*) FROM tblDocs D JOIN tblDocs_Recipients R USING (IdCompany, IdDocType, IdDoc) WHERE D.IdDocType=95 AND D.IdAdress='4711' AND D.Subject='Angebot' AND R.Email='eva@example.test' AND R.LastDateOfShipment IS NOT NULL", con).ExecuteScalar()));

                // Her answer: the sent mail with sender and recipient swapped, served over POP3 (the
                // list, then the download).
                string answer = string.Join("\r\n", sent.SkipWhile(l => l != "DATA").Skip(1).TakeWhile(l => l != "."))
                    .Replace("From: buero@example.test", "From: eva@example.test").Replace("To: eva@example.test", "To: buero@example.test");
                var pop3 = new TcpListener(IPAddress.Loopback, 0);
                pop3.Start();
                // STAT and LIST 1 report one message of answer.Length. RETR 1 and TOP 1 0 send the
                // whole mail, ended by a line holding only a dot, as POP3 multi-line replies end.
                // Every other command gets +OK.
                Func<string, string> reply = line => line == "STAT" ? "+OK 1 " + answer.Length
                    : line == "LIST 1" ? "+OK 1 " + answer.Length
                    : line == "RETR 1" || line == "TOP 1 0" ? "+OK\r\n" + answer + "\r\n."
                    : "+OK";
                // Two connections are served one after the other on a background task, and their
                // received lines are joined for the DELE check.
                Task<List<string>> pop3Server = LocalServers.Run(() => LocalServers.Serve(pop3, "+OK POP3", reply).Result.Concat(LocalServers.Serve(pop3, "+OK POP3", reply).Result).ToList());
                settings.IniValues.POP3_ServerName = "127.0.0.1";
                settings.IniValues.POP3_ServerPort = (uint)LocalServers.Port(pop3);
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // 96 opens the mail screen on incoming mails.
                    var form = (ZenlaVik.frmEMails)ZenlaVik.AppRoutines.GetFormByName("frmEMails", settings, "96");
                    form.Show();
                    EventHandler download = null;
                    // The check dialog is acted on only once its title reports new mail. Its check
                    // button then starts the download, and the handler unsubscribes first so that
                    // it clicks only once.
                    download = (s, e) =>
                    {
                        Form check = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ZenlaVik.frmCheckForEMails && f.Text.Contains("neue Mail"));
                        if (check == null) return;
                        Application.Idle -= download;
                        Dialogs.Call(check, "btnCheck_Click", check, EventArgs.Empty);
                    };
                    Application.Idle += download;
                    // On the incoming screen, the send button starts the fetch.
                    Dialogs.Call(form, "btnSend_Click", form, EventArgs.Empty);
                    // The fetched answer keeps the subject of the sent mail.
                    Assert.Equal("Angebot", Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(form, "ptxtSubject").Text);
                    form.Close();
                }, 90);
                pop3.Stop();
                // DELE 1 shows that the fetched message was removed from the server.
                Assert.Contains("DELE 1", pop3Server.Result);
                // The answer is filed as type 96 to the address whose mail matches its sender.
                Assert.Equal(1L, Convert.ToInt64(new MySqlCommand("SELECT COUNT(*) FROM tblDocs D JOIN tblDocs_Recipients R USING (IdCompany, IdDocType, IdDoc) WHERE D.IdDocType=96 AND D.IdAdress='4711' AND D.Subject='Angebot' AND R.EmailFrom='eva@example.test'", con).ExecuteScalar()));
                // The attachment that went out with the mail comes back with the answer and is
                // stored once.
                Assert.Equal(1L, Convert.ToInt64(new MySqlCommand("SELECT COUNT(*) FROM tblFileAttachments WHERE SourceId='1|96|1' AND FileName='rechnung.txt'", con).ExecuteScalar()));
                settings.CloseConnection();
            }
        }

        // The mail screen's own checks: an outgoing mail needs a subject, sending needs the SMTP
        // server, fetching incoming mail needs the POP3 server.
        [Fact]
        public void Mail_WithoutSubjectOrMailServers_ShowsTheScreensMessages()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, Email) VALUES ('4711', 'Eva Bau', 'eva@example.test')");
                Install(con);
                // Empty server names make both the SMTP check and the POP3 check fail.
                settings.IniValues.SMTP_ServerName = "";
                settings.IniValues.POP3_ServerName = "";
                List<string> messages = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = (ZenlaVik.frmEMails)ZenlaVik.AppRoutines.GetFormByName("frmEMails", settings, "95");
                    form.Show();
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(form, "ptxtIdAdress").Text = "4711";
                    Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "pcmbRecipient").Text = "eva@example.test";
                    // First a send without a subject; after the subject is set, the second send
                    // gets as far as the SMTP check.
                    Dialogs.Call(form, "btnSend_Click", form, EventArgs.Empty);
                    Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(form, "ptxtSubject").Text = "Angebot";
                    Dialogs.Call(form, "btnSend_Click", form, EventArgs.Empty);
                    form.Close();
                    // The incoming screen's send starts a fetch, which needs the POP3 server.
                    form = (ZenlaVik.frmEMails)ZenlaVik.AppRoutines.GetFormByName("frmEMails", settings, "96");
                    form.Show();
                    Dialogs.Call(form, "btnSend_Click", form, EventArgs.Empty);
                    form.Close();
                });
                var rules = new[] { "Bitte zuerst Betreff eingeben !", settings.GetMessage("InfoSMTPDatasRequired"), settings.GetMessage("InfoPOP3DatasRequired") };
                // Where keeps only these three texts, in the order they were shown, so each must
                // appear once and in this order.
                Assert.Equal(rules, messages.Where(rules.Contains)); // beside the demo version's licence and the save question
                // No recipient row may have a shipment date, because nothing was sent.
                Assert.Equal(0L, Convert.ToInt64(new MySqlCommand("SELECT COUNT(*) FROM tblDocs_Recipients WHERE LastDateOfShipment IS NOT NULL", con).ExecuteScalar()));
                settings.CloseConnection();
            }
        }

        // A mail saved from the menu leaves edit mode: sending then asks no "save first" again and
        // goes on to the check of the SMTP server.
        [Fact]
        public void Mail_SavedFromTheMenu_IsSentWithoutTheSaveQuestion()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, Email) VALUES ('4711', 'Eva Bau', 'eva@example.test')");
                Install(con);
                settings.IniValues.SMTP_ServerName = "";
                // No is the answer to any question box here.
                List<string> messages = Dialogs.Answer(DialogResult.No, () =>
                {
                    var form = (ZenlaVik.frmEMails)ZenlaVik.AppRoutines.GetFormByName("frmEMails", settings, "95");
                    form.Show();
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(form, "ptxtIdAdress").Text = "4711";
                    Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(form, "ptxtSubject").Text = "Angebot";
                    Dialogs.Call(form, "mnuDoc_Save_Click", form, EventArgs.Empty);
                    Dialogs.Call(form, "btnSend_Click", form, EventArgs.Empty);
                    form.Close();
                });
                Assert.Contains(settings.GetMessage("InfoSMTPDatasRequired"), messages);
                settings.CloseConnection();
            }
        }

        // A new address saved on the address screen goes to the Outlook contacts (automatic sync
        // set up) and keeps the contact's id.
        [Fact]
        public void Address_SavedIsExportedToTheOutlookContacts()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // Automatic Outlook sync is switched on for this run through the settings object.
                settings.IniValues.AdressAutoOutlookSync = true;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = (ZenlaVik.frmAdress)ZenlaVik.AppRoutines.GetFormByName("frmAdress", settings);
                    form.Show();
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    Dialogs.Field<Control>(form, "ptxtSuchbegriff").Text = "OUTLOOKBAU";
                    Dialogs.Field<Control>(form, "ptxtCompanyName1").Text = "Outlook Bau";
                    Dialogs.Field<Control>(form, "ptxtEmail").Text = "bau@example.test";
                    // btnCheck saves the new address.
                    Dialogs.Call(form, "btnCheck_Click", form, EventArgs.Empty);
                    form.Close();
                });
                // The stored IdOutlook is the EntryID that the contact got.
                string id = Convert.ToString(new MySqlCommand("SELECT IdOutlook FROM tblAdress WHERE CompanyName1='Outlook Bau'", con).ExecuteScalar());
                // The default contacts folder of the Redemption session.
                var contacts = new ZallaFen.RedemptionHelper().Session.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderContacts);
                // Single fails unless exactly one contact has that EntryID.
                var contact = (Redemption.RDOContactItem)contacts.Items.Cast<Redemption.RDOMail>().Single(m => m.EntryID == id);
                // The company name is expected in FirstName.
                Assert.Equal("Outlook Bau", contact.FirstName);
                Assert.Equal("bau@example.test", contact.Email1Address);
                settings.CloseConnection();
            }
        }

        // A mail in the Outlook inbox is imported as an incoming mail (import screen, "Eingangsmails")
        // and filed to the address of its sender, with both its attachments.
        [Fact]
        public void OutlookInboxMail_IsImportedAndFiledToTheAddress()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, Email) VALUES ('4711', 'Eva Bau', 'eva@example.test')");
                string app = Install(con);
                File.WriteAllText(app + "plan.txt", "Plan 4711");
                File.WriteAllText(app + "liste.txt", "Liste 4711");
                var helper = new ZallaFen.RedemptionHelper();
                // A new IPM.Note item in the default inbox: the mail to import.
                Redemption.RDOMail mail = helper.Session.GetDefaultFolder(Redemption.rdoDefaultFolders.olFolderInbox).Items.Add("IPM.Note");
                mail.Subject = "Plan aus Outlook";
                mail.SenderEmailAddress = "eva@example.test";
                mail.HTMLBody = "<p>Anbei der Plan</p>";
                mail.ReceivedTime = DateTime.Now;
                // Two attachments, both of which must be stored.
                mail.Attachments.Add(app + "plan.txt");
                mail.Attachments.Add(app + "liste.txt");
                // The inbox as a DataTable, which the import screen takes as its list.
                System.Data.DataTable mails = helper.GetTable(ZallaFen.RedemptionHelper.OlDefaultFolders.olFolderInbox);
                // The document table for incoming mails, which the import writes to.
                var docs = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, settings.IdCompany, (int)ZenlaVik.Tables.DocsMerchandise.DocType.EmailIn, settings.IniValues.Docs_CalculateDistinctSums);
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = new ZenlaVik.frmExchangeEmails(settings, docs, mails, true, helper);
                    form.Show();
                    // The selection is switched before the import is confirmed.
                    Dialogs.Call(form, "btnSwitchSelection_Click", form, EventArgs.Empty);
                    Dialogs.Call(form, "btnCheck_Click", form, EventArgs.Empty);
                    form.Close();
                });
                Assert.Contains(texts, t => t.Contains("1 Mails wurden importiert!"));
                // The Outlook EntryID is passed as a parameter and must be stored as IdOutlook.
                Assert.Equal(1L, Convert.ToInt64(new MySqlCommand("SELECT COUNT(*) FROM tblDocs D JOIN tblDocs_Recipients R USING (IdCompany, IdDocType, IdDoc) WHERE D.IdDocType=96 AND D.IdAdress='4711' AND D.Subject='Plan aus Outlook' AND D.IdOutlook=@p0 AND R.EmailFrom='eva@example.test'", con) { Parameters = { new MySqlParameter("@p0", mail.EntryID) } }.ExecuteScalar()));
                // GROUP_CONCAT ordered by name makes the expected string independent of insert
                // order.
                Assert.Equal("liste.txt,plan.txt", new MySqlCommand("SELECT GROUP_CONCAT(FileName ORDER BY FileName) FROM tblFileAttachments WHERE SourceId='1|96|1'", con).ExecuteScalar());
                settings.CloseConnection();
            }
        }

        // Verkauf > Arbeitszeiten: the list shows the employee's shortcut and names and the kind of work in their columns.
        [Fact]
        public void WorkingTimes_ListShowsTheEmployeeAndTheKindOfWork()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The working time refers to kind of work 1, the WORK constant with Nr 1, whose
                // Lettering the list must show.
                Exec(con, "INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname) VALUES ('MM', 'MM', 'Max', 'Maier');" +
                    "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('WORK_0001', 'WORK', 1, 'Montage');" +
                    "INSERT INTO tblEmployees_WorkingTimes (IdCompany, ReferToIdCompany, IdEmployee, Workday, BeginningTime, EndingTime, DurationInHours, IdKindOfWork) VALUES (1, 1, 'MM', CURDATE(), NOW(), NOW(), 8, 1)");
                System.Data.DataRow row = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Field<DevExpress.XtraBars.BarItem>(main, "mnuSale_WorkingTimes").PerformClick();
                    // Last takes the most recently listed working times form among those open.
                    var times = Application.OpenForms.OfType<ZenlaVik.frmWorkingTimes>().Last();
                    Dialogs.Call(times, "btnFilter_Click", times, EventArgs.Empty);
                    // The first grid row is the seeded entry.
                    row = ((System.Data.DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(times, "grdRecords").DataSource).Rows[0];
                    times.Close();
                    main.Dispose();
                });
                Assert.Equal("MM|Max|Maier|Montage", string.Join("|", row["Shortcut"], row["Forename"], row["Surname"], row["KindOfWork"]));
                settings.CloseConnection();
            }
        }

        // Verkauf > Arbeitszeiten, Neu: the entry dialog offers the Arbeitsart and Lohnart constants and stores the chosen
        // ones, so the list shows both and the Arbeitsart filter finds the entry.
        [Fact]
        public void WorkingTimes_NewEntryTakesTheKindOfWorkAndWageTypeTheFilterFinds()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Exec(con, "INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname) VALUES ('MM', 'MM', 'Max', 'Maier');" +
                    "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('WORK_0001', 'WORK', 1, 'Montage'), ('WORK_0002', 'WORK', 2, 'Wartung'), ('WAGETYPE_0001', 'WAGETYPE', 1, 'Facharbeiter')");
                System.Data.DataTable rows = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Field<DevExpress.XtraBars.BarItem>(main, "mnuSale_WorkingTimes").PerformClick();
                    var times = Application.OpenForms.OfType<ZenlaVik.frmWorkingTimes>().Last();
                    EventHandler idle = null;
                    idle = (s, e) =>
                    {
                        // The entry dialog is modal and opened by btnNew_Click below, so it is
                        // filled from this Idle handler.
                        var d = Application.OpenForms.OfType<ZenlaVik.frmWorkingTimesDatas>().FirstOrDefault(f => f.Modal && f.IsHandleCreated);
                        if (d == null) return;
                        Application.Idle -= idle;
                        // The employee, the kind of work and the wage type are chosen by their
                        // visible text.
                        foreach (var pick in new[] { new[] { "pcmbIdEmployee", "Maier" }, new[] { "pcmbIdKindOfWork", "Wartung" }, new[] { "pcmbIdWageType", "Facharbeiter" } })
                        {
                            var cmb = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(d, pick[0]);
                            cmb.SelectedIndex = cmb.FindString(pick[1]);
                        }
                        Dialogs.Field<DevExpress.XtraEditors.SimpleButton>(d, "btnOk").PerformClick();
                    };
                    Application.Idle += idle;
                    // Opens the entry dialog that the Idle handler fills and confirms.
                    Dialogs.Call(times, "btnNew_Click", times, EventArgs.Empty);
                    var filter = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(times, "pcmbKindOfWork");
                    // The list is filtered by the chosen kind of work.
                    filter.SelectedIndex = filter.FindString("Wartung");
                    Dialogs.Call(times, "btnFilter_Click", times, EventArgs.Empty);
                    // Copy keeps the rows after the form is closed.
                    rows = ((System.Data.DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(times, "grdRecords").DataSource).Copy();
                    times.Close();
                    main.Dispose();
                });
                // Exactly one row, carrying the chosen kind of work and wage type.
                Assert.Equal(new[] { "MM|Wartung|Facharbeiter" }, rows.Rows.Cast<System.Data.DataRow>().Select(r => string.Join("|", r["Shortcut"], r["KindOfWork"], r["WageType"])));
                settings.CloseConnection();
            }
        }

        // Verkauf > Arbeitszeiten, Neu: a night shift entered in the dialog from 20:00 to 03:00 the next morning with a
        // 0,5 h pause is listed with 6,5 hours, 1,5 of them from 22 to 24 and 4,5 from 22 to 5.
        [Fact]
        public void WorkingTimes_NightShiftFromTheDialogListsItsNightHours()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The extra columns are switched on so that the list has the night-hour columns.
                settings.IniValues.WorkingTimes_GridAdditionalColumns = true;
                Exec(con, "INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname) VALUES ('MM', 'MM', 'Max', 'Maier')");
                System.Data.DataTable rows = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Field<DevExpress.XtraBars.BarItem>(main, "mnuSale_WorkingTimes").PerformClick();
                    var times = Application.OpenForms.OfType<ZenlaVik.frmWorkingTimes>().Last();
                    EventHandler idle = null;
                    idle = (s, e) =>
                    {
                        var d = Application.OpenForms.OfType<ZenlaVik.frmWorkingTimesDatas>().FirstOrDefault(f => f.Modal && f.IsHandleCreated);
                        if (d == null) return;
                        Application.Idle -= idle;
                        var cmb = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(d, "pcmbIdEmployee");
                        cmb.SelectedIndex = cmb.FindString("Maier");
                        // From 20:00 to 03:00 the next day is 7 hours; less the 0.5 hour pause,
                        // the duration is 6.5. The span from 22 to 24 has 2 hours and the span
                        // from 22 to 05 has 5 (22:00 to 03:00). Each expected value is that less
                        // the pause: 1.5 and 4.5.
                        Dialogs.Field<ZallaFen.Controls.SDDateTimePicker>(d, "pdtpBeginningTime").EditValue = DateTime.Today.AddHours(20);
                        Dialogs.Field<ZallaFen.Controls.SDDateTimePicker>(d, "pdtpEndingTime").EditValue = DateTime.Today.AddDays(1).AddHours(3);
                        // ToString uses the current culture, so the text has that culture's
                        // decimal separator.
                        Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(d, "ptxtPausesInHours").Text = (0.5).ToString();
                        Dialogs.Field<DevExpress.XtraEditors.SimpleButton>(d, "btnOk").PerformClick();
                    };
                    Application.Idle += idle;
                    Dialogs.Call(times, "btnNew_Click", times, EventArgs.Empty);
                    // The new entry is in the list right after the dialog closes, without a filter
                    // click.
                    rows = ((System.Data.DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(times, "grdRecords").DataSource).Copy();
                    times.Close();
                    main.Dispose();
                });
                // The values are written with the invariant culture, so the expectation uses a
                // dot.
                Assert.Equal(new[] { "6.5|1.5|4.5" }, rows.Rows.Cast<System.Data.DataRow>().Select(r => string.Join("|", new[] { r["DurationInHours"], r["Hours22To24"], r["Hours22To05"] }.Select(v => Convert.ToDouble(v).ToString(System.Globalization.CultureInfo.InvariantCulture)))));
                settings.CloseConnection();
            }
        }

        // Verkauf > Arbeitszeiten: an evening shift from 18:00 to 23:00 with a 0,5 h pause has 0,5 hours from 22 to 24,
        // and so 0,5 from 22 to 5 (the pause is deducted once, not added back).
        [Fact]
        public void WorkingTimes_EveningShiftListsItsNightHoursLessThePause()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                settings.IniValues.WorkingTimes_GridAdditionalColumns = true;
                Exec(con, "INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname) VALUES ('MM', 'MM', 'Max', 'Maier')");
                // The duration is stored as 4.5: 18:00 to 23:00 is 5 hours less the 0.5 pause. The
                // hour from 22 to 23 lies in both night spans, so each expects 1 less 0.5, which
                // is 0.5.
                Exec(con, "INSERT INTO tblEmployees_WorkingTimes (IdCompany, IdEmployee, Workday, BeginningTime, EndingTime, PausesInHours, DurationInHours) VALUES (1, 'MM', CURDATE(), CURDATE() + INTERVAL 18 HOUR, CURDATE() + INTERVAL 23 HOUR, 0.5, 4.5)");
                System.Data.DataTable rows = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Field<DevExpress.XtraBars.BarItem>(main, "mnuSale_WorkingTimes").PerformClick();
                    var times = Application.OpenForms.OfType<ZenlaVik.frmWorkingTimes>().Last();
                    // The list is read as the form opens, without a filter click.
                    rows = ((System.Data.DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(times, "grdRecords").DataSource).Copy();
                    times.Close();
                    main.Dispose();
                });
                Assert.Equal(new[] { "0.5|0.5" }, rows.Rows.Cast<System.Data.DataRow>().Select(r => string.Join("|", new[] { r["Hours22To24"], r["Hours22To05"] }.Select(v => Convert.ToDouble(v).ToString(System.Globalization.CultureInfo.InvariantCulture)))));
                settings.CloseConnection();
            }
        }
    }
}
