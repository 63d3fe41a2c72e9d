/*
 * xUnit tests that drive the program's setup, permission, privacy register, booking, number range,
 * company and employee card screens on a fresh MariaDB database, and check what those screens
 * store or show. Each test seeds rows through the connection FreshDatabase returns, starts the
 * program's settings with StartMain, and runs its screen actions inside Dialogs.Answer. The tests
 * treat the list Answer returns as the message texts shown meanwhile. They then assert on those
 * texts, on controls or tables captured during the action, and on SQL read back through Scalar.
 * Modal dialogs are reached by registering WhenShown before the click that opens them, because
 * ShowDialog blocks inside that click. The Database collection keeps these tests from running in
 * parallel with the others of that collection.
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
    // Setup, permissions, privacy register and bookings through the main program's own screens,
    // opened the way frmMain opens them (AppRoutines.GetFormByName / new frmX(settings)) on MariaDB.
    [Collection("Database")]
    public class SetupTests
    {
        /// <summary>
        /// Runs one SQL statement on the test's own connection and returns the first column of the
        /// first row, or null when the query yields no rows. Counts come back as objects, so the
        /// tests pass them through Convert.ToInt64 before comparing them with 0L or 1L.
        /// </summary>
        static object Scalar(MySqlConnection con, string sql)
        {
            return new MySqlCommand(sql, con).ExecuteScalar();
        }

        /// <summary>
        /// Invokes a form's event handler by name, the way the button would, with the form itself
        /// as sender and EventArgs.Empty. The name must match the handler method exactly, for
        /// example "btnCheck_Click".
        /// </summary>
        static void Click(object form, string handler)
        {
            Dialogs.Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// Writes a value into a named control's Text. Convert.ToString turns null into an empty
        /// string and a number into its text, so typed values, empty old passwords and IDs all take
        /// the same path. It works on any Control, which is why date and time editors are also
        /// filled as text here.
        /// </summary>
        static void Set(object form, string control, object text)
        {
            Dialogs.Field<Control>(form, control).Text = Convert.ToString(text);
        }

        // A file the main program ships (010_ZenlaVik/Datas), copied into the tests' Datas folder.
        static string Shipped(string name)
        {
            // The path is built from the test host's base directory, so File.Copy from here finds
            // the file only if the Datas folder lies next to the test assembly.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Datas", name);
        }

        // Fills and confirms the next modal form of type T that the program opens (ShowDialog),
        // once it has loaded (not from the loops of message boxes its loading shows).
        static void WhenShown<T>(Action<T> fill) where T : Form
        {
            // The handler is declared null first so that the lambda can refer to itself and remove
            // itself from Application.Idle once it has found its form.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Application.Idle also fires while a message box raised from a form's Load runs
                // its own loop. While any OnLoad frame is on the stack, the check waits for a
                // later idle, so fill never runs against a half-loaded form.
                if (new System.Diagnostics.StackTrace().GetFrames().Any(f => f.GetMethod()?.Name == "OnLoad"))
                {
                    return;
                }
                // Application.OpenForms also lists the screen that opened the dialog. Modal, which
                // is true only for forms shown with ShowDialog, together with a created handle
                // picks the dialog that is actually on screen, and the first match of type T wins.
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T t && f.Modal && f.IsHandleCreated)
                    {
                        // The handler is removed before fill runs. Idle events raised inside fill,
                        // for instance by its own message boxes or a nested dialog, therefore
                        // cannot fill the same or a second T again.
                        Application.Idle -= idle;
                        fill(t);
                        return;
                    }
                }
            };
            // This only registers. The caller then clicks the button whose handler calls
            // ShowDialog, and the dialog's modal loop raises the idle event that fills it.
            // Registering after that click would be too late, because the click returns only once
            // the dialog is closed.
            Application.Idle += idle;
        }

        [Fact]
        public void SetupAll_SettingSaved_IsReadBackByTheAddressScreen()
        {
            // Each test opens its database through FreshDatabase and keeps the returned connection
            // for its seeds and checks. The using block disposes it at the end, after
            // settings.CloseConnection has run.
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // StartMain yields the program's settings object, which every screen here is
                // given, as frmMain does. In these tests it runs after the seed inserts.
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string label = null;
                // DialogResult.Yes answers every question the screens ask. The returned list is
                // asserted empty, so saving the setting must raise no message.
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmSetupAll", settings, "Adress");
                    form.Show();
                    // The setting is chosen before Bearbeiten here, so edit mode is entered on
                    // that setting and txtValue then receives the new text.
                    Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbCategories").EditValue = "Bezeichnung Vertreter";
                    Click(form, "btnEdit_Click");
                    Set(form, "txtValue", "Außendienst");
                    // btnCheck saves. The address screen opened next reads the value back, so its
                    // label shows that the save reached the running program and not only this
                    // screen.
                    Click(form, "btnCheck_Click");
                    form.Close();
                    var adress = ZenlaVik.AppRoutines.GetFormByName("frmAdress", settings);
                    adress.Show();
                    label = Dialogs.Field<Control>(adress, "lblIdRepresentative").Text;
                    adress.Close();
                });
                Assert.Empty(texts);
                Assert.Equal("Außendienst", label);
                // A new handler reads ZenlaVik.ini straight from AppPath, independent of the
                // settings object, so this checks the file itself. The key is spelled as the
                // program writes it.
                var ini = new ZallaFen.IniFileHandler();
                ini.Read(ZenlaVik.AppSettings.AppPath + "ZenlaVik.ini");
                Assert.Equal("Außendienst", ini.GetValue("Adress_Represenative_Description", ""));
                settings.CloseConnection();
            }
        }

        // Admin, e-mail and database settings after Bearbeiten: a password typed anew, and later
        // only chosen there again, is what the program reads back as the password.
        [Fact]
        public void SetupAll_PasswordTypedInEditMode_IsReadBackAsTyped()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The test makes two passes over the four password settings. In the first, each
                // gets "neu" typed and saved. In the second, each is only chosen again in edit
                // mode and the screen is closed without saving, which must leave the stored
                // password as typed. That makes eight openings of the setup screen in all.
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    foreach (bool typed in new[] { true, false })
                        foreach (var entry in new[] { "Admin|Admin-Kennwort", "eMail|Posteingang Server-Kennwort", "eMail|Postausgang Server-Kennwort", "Database|Datenbank-Kennwort" })
                        {
                            // An entry has the form "section|setting". The part before the bar
                            // selects the setup screen's section and the part after is the setting
                            // chosen in cmbCategories. For example, "eMail|Postausgang
                            // Server-Kennwort" opens the eMail section on the outgoing server
                            // password.
                            var form = ZenlaVik.AppRoutines.GetFormByName("frmSetupAll", settings, entry.Split('|')[0]);
                            form.Show();
                            // Here Bearbeiten comes before the choice. This is the order the
                            // second pass checks: choosing a password setting while already in
                            // edit mode must not change it.
                            Click(form, "btnEdit_Click");
                            Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbCategories").EditValue = entry.Split('|')[1];
                            if (typed)
                            {
                                Set(form, "txtValue", "neu");
                                Click(form, "btnCheck_Click");
                            }
                            form.Close();
                        }
                });
                Assert.Empty(texts);
                // The four asserts read the settings object the screen wrote to. Each covers one
                // of the settings written in the first pass and left alone in the second.
                Assert.Equal("neu", settings.IniValues.AdminPasswordDecrypted);
                Assert.Equal("neu", settings.IniValues.POP3_PasswordDecrypted);
                Assert.Equal("neu", settings.IniValues.SMTP_PasswordDecrypted);
                Assert.Equal("neu", settings.IniValues.Database_PasswordDecrypted);
                settings.CloseConnection();
            }
        }

        // Kassa Einstellungen, "Anzahl Kopien" after Bearbeiten: the 0 erased in Wert brings the
        // screen's message; once it is answered the keys go to Wert again, and the 2 typed once is stored.
        [Fact]
        public void CashSaleCopies_TypedAfterTheMessageOfTheErasedValue_IsStored()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // XplatUI is the Windows Forms implementation's internal platform layer, found by
                // name in the same assembly as Control. Its static PostMessage and GetFocus are
                // reached by reflection.
                Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
                // The flags cover both public and non-public statics. The key action posts 0x0102,
                // the Win32 WM_CHAR message, to the focused window, with the character as wParam
                // and 1 (the repeat count) as lParam. The text box therefore handles it as typed
                // input once the current handler has returned.
                var flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
                // A key as the display sends it: to the window that has the keyboard focus.
                Action<char> key = c => xplat.GetMethods(flags).First(m => m.Name == "PostMessage" && m.GetParameters().Length == 4).Invoke(null, new object[] { xplat.GetMethod("GetFocus", flags).Invoke(null, null), Enum.ToObject(typeof(Control).Assembly.GetType("System.Windows.Forms.Msg"), 0x0102), (IntPtr)c, (IntPtr)1 });
                // DialogResult.OK answers the format message that the erased value raises.
                // Application.Run inside the action keeps the form's own message loop going, so
                // the posted characters are delivered.
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmSetupAll", settings, "CashSale");
                    form.Show();
                    Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbCategories").EditValue = "Anzahl Kopien";
                    Click(form, "btnEdit_Click");
                    // txtValue is fetched once, after Bearbeiten, and focused later from the idle
                    // handler so that the posted keys reach it.
                    var value = Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(form, "txtValue");
                    // step counts the idle passes that happen outside a message box: 0 erases, 1
                    // types, 2 saves. A posted key is handled in the loop before the next idle, so
                    // each step sees the previous key already processed. For example, step 1 runs
                    // only after the message raised by the backspace has been answered.
                    int step = 0;
                    EventHandler idle = null;
                    idle = (s, e) =>
                    {
                        if (new System.Diagnostics.StackTrace().GetFrames().Any(f => f.GetMethod()?.DeclaringType == typeof(MessageBox)))
                            return; // not in the message box's own loop
                        // SelectAll before the backspace makes it remove the whole shown 0,
                        // leaving Wert empty, and that empty value is what raises the format
                        // message.
                        if (step == 0) { value.Focus(); value.SelectAll(); key('\b'); }
                        else if (step == 1) key('2');
                        else if (step == 2) { Application.Idle -= idle; Click(form, "btnCheck_Click"); form.Close(); }
                        // step also advances on the last pass, but the handler has already been
                        // removed by then, so it never reaches step 3.
                        step++;
                    };
                    Application.Idle += idle;
                    // Application.Run returns when form.Close in step 2 closes the form, which
                    // ends the nested loop and the Answer action.
                    Application.Run(form);
                });
                // Exactly one message carries the .NET format text: the empty Wert after the
                // backspace raises it once, and the 2 typed afterwards parses without a second
                // one.
                Assert.Single(texts, t => t.Contains("Input string was not in a correct format."));
                // The stored number of copies is 2, so the earlier 0 is gone and the typed 2 was
                // taken once.
                Assert.Equal(2, settings.IniValues.CashSale_AdditionalCopies);
                settings.CloseConnection();
            }
        }

        // One command taken from an employee in the permissions screen, his rights copied to
        // another: that one logs in and the main window's menu no longer shows the command.
        [Fact]
        public void Permissions_RemovedAndCopied_HideTheMenuCommand()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Two employees are seeded: 1 (shortcut MH) and 2 (JB). The rights are edited on 1
                // and copied to 2, who then logs in.
                new MySqlCommand("INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname) VALUES ('1', 'MH', 'Maria', 'Huber'), ('2', 'JB', 'Josef', 'Berger')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The menu definition file is copied into AppPath after StartMain. File.Copy
                // without overwrite throws if a file of that name is already there.
                File.Copy(Shipped("ZenlaVik.mnu"), ZenlaVik.AppSettings.AppPath + "ZenlaVik.mnu");
                // Holds the visibility of two menu items of the main window, captured while it is
                // open, for the asserts after the action.
                var visible = new Dictionary<string, DevExpress.XtraBars.BarItemVisibility>();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmPermissions", settings);
                    form.Show();
                    var clerks = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbClerkShortcuts");
                    // DetailsDisplay is called by name after the selection, so that the screen
                    // loads the selected employee's rights into mdtMenu.
                    clerks.SelectedValue = "1";
                    Dialogs.Call(form, "DetailsDisplay");
                    Click(form, "btnEdit_Click");
                    // Select/Unselect is pressed twice, and only then does a single row of mdtMenu
                    // get Allowed cleared. The later assert that mnuSetup_Program stays visible
                    // shows that the two presses leave the other commands allowed.
                    Click(form, "btnSelectUnselect_Click");
                    Click(form, "btnSelectUnselect_Click");
                    DataTable menu = Dialogs.Field<DataTable>(form, "mdtMenu");
                    // The row is changed in the bound DataTable, the same data the grid shows, so
                    // btnCheck saves it as if the box had been unticked on screen.
                    menu.Select("Item='mnuSetup_Permissions'")[0]["Allowed"] = false;
                    Click(form, "btnCheck_Click");
                    // Employee 2 is shown next, so the copy below writes into his rights.
                    clerks.SelectedValue = "2";
                    Dialogs.Call(form, "DetailsDisplay");
                    // The fill is registered before btnCopy, whose handler opens the copy dialog
                    // modally. The fill picks employee 1 as the source and confirms, and the
                    // question that follows is answered Yes.
                    WhenShown<ZenlaVik.frmPermissions_Copy>(copy =>
                    {
                        Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(copy, "cmbEmployees").SelectedValue = "1";
                        Click(copy, "btnCheck_Click");
                    });
                    Click(form, "btnCopy_Click");
                    form.Close();

                    // Logging in as JB with an empty password makes him the current user. The main
                    // window constructed next applies his rights to its menu.
                    using (var login = new ZenlaVik.frmWelcome(settings))
                        Assert.True(login.CheckLogin("JB", ""));
                    using (var main = new ZenlaVik.frmMain(settings))
                    {
                        main.Show();
                        // Visibility is read while main is shown, before the using block disposes
                        // it.
                        foreach (string item in new[] { "mnuSetup_Permissions", "mnuSetup_Program" })
                            visible[item] = Dialogs.Field<DevExpress.XtraBars.BarItem>(main, item).Visibility;
                    }
                }, 120, "frmCodes");
                // The copy question names the source employee, and its presence shows that the
                // dialog's confirm path ran.
                Assert.Contains("Wollen Sie die Berechtigungen von Maria Huber kopieren ?", texts);
                // The removed command is Never visible and a command left alone is Always visible,
                // so the copied rights hide only what was taken away.
                Assert.Equal(DevExpress.XtraBars.BarItemVisibility.Never, visible["mnuSetup_Permissions"]);
                Assert.Equal(DevExpress.XtraBars.BarItemVisibility.Always, visible["mnuSetup_Program"]);
                // No stored permission row is left for employee 2 and the removed command: the
                // copy replaced his rows with those of employee 1, where that command had been
                // cleared.
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblEmployees_Permissions WHERE IdEmployee = '2' AND ID = 'mnuSetup_Permissions'")));
                settings.CloseConnection();
            }
        }

        // An employee's rights copied from himself (the copy dialog lists him too) stay as they were.
        [Fact]
        public void Permissions_CopiedFromTheSameEmployee_AreKept()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Employee 1 starts with one MENU row for mnuSetup_Permissions with Check set.
                // Copying him onto himself must leave exactly that one row, neither deleting it
                // nor adding a duplicate.
                new MySqlCommand("INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname) VALUES ('1', 'MH', 'Maria', 'Huber'); INSERT INTO tblEmployees_Permissions (IdEmployee, Category, ID, `Check`) VALUES ('1', 'MENU', 'mnuSetup_Permissions', 1)", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                File.Copy(Shipped("ZenlaVik.mnu"), ZenlaVik.AppSettings.AppPath + "ZenlaVik.mnu");
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmPermissions", settings);
                    form.Show();
                    Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbClerkShortcuts").SelectedValue = "1";
                    Dialogs.Call(form, "DetailsDisplay");
                    // The copy dialog also lists the employee who is shown, so choosing 1 while 1
                    // is displayed is a valid pick.
                    WhenShown<ZenlaVik.frmPermissions_Copy>(copy =>
                    {
                        Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(copy, "cmbEmployees").SelectedValue = "1";
                        Click(copy, "btnCheck_Click");
                    });
                    Click(form, "btnCopy_Click");
                    form.Close();
                });
                Assert.Contains("Wollen Sie die Berechtigungen von Maria Huber kopieren ?", texts);
                // The count is 1, not 0 or 2, after the copy.
                Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblEmployees_Permissions WHERE IdEmployee = '1' AND ID = 'mnuSetup_Permissions'")));
                settings.CloseConnection();
            }
        }

        // An employee changes his password: a wrong old one and two differing new ones are
        // refused with the screen's messages; then the new one is the one the login takes.
        [Fact]
        public void Password_ChangedByTheEmployee_IsTheOneTheLoginTakes()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Employee JB is seeded without a password column value. The first login below
                // succeeds with an empty password.
                new MySqlCommand("INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname) VALUES ('2', 'JB', 'Josef', 'Berger')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // oldTaken starts true and newTaken false, the opposite of what is expected, so
                // the asserts fail if the second login block never runs.
                bool oldTaken = true, newTaken = false;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // This login with an empty password makes JB the current user whose password
                    // frmPassword changes. It raises no message, since the expected list starts
                    // with the wrong-old-password text.
                    using (var login = new ZenlaVik.frmWelcome(settings))
                        login.CheckLogin("JB", "");
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmPassword", settings);
                    form.Show();
                    // Three attempts, in order: a wrong old password; a matching old password with
                    // two differing new ones; then a correct change to "geheim". Each gives one
                    // message, and these are the first three of the expected list.
                    foreach (string[] entry in new[] { new[] { "x", "geheim", "geheim" }, new[] { "", "geheim", "gehiem" }, new[] { "", "geheim", "geheim" } })
                    {
                        Set(form, "ptxtOldPassword", entry[0]);
                        Set(form, "ptxtNewPassword", entry[1]);
                        Set(form, "ptxtNewPassword2", entry[2]);
                        Click(form, "btnCheck_Click");
                    }
                    using (var login = new ZenlaVik.frmWelcome(settings))
                    {
                        // The old empty password is tried first and gives the fourth expected
                        // message. The new one then logs in.
                        oldTaken = login.CheckLogin("JB", "");
                        newTaken = login.CheckLogin("JB", "geheim");
                    }
                });
                // The exact list, in order, holds all the messages of the action: three from
                // frmPassword and one from the refused login.
                Assert.Equal(new[] { "Das alte Kennwort stimmt nicht mit der Eingabe überein !", "Die Kennwörter stimmen nicht überein !", "Das Kennwort wurde erfolgreich geändert !", "Das Kennwort ist falsch !" }, texts);
                Assert.False(oldTaken);
                Assert.True(newTaken);
                settings.CloseConnection();
            }
        }

        // The company's data changed in the company screen (Setup menu); an empty name is refused.
        // The program then takes the new country as its own (same country: VAT setting "10").
        [Fact]
        public void Company_DataSaved_IsTheProgramsOwnCompany()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmCompany", settings);
                    form.Show();
                    // RecordEdit and RecordUpdate are the screen's own record methods, called by
                    // name as its toolbar would call them.
                    Dialogs.Call(form, "RecordEdit");
                    // An empty first name line is saved first and refused with the one expected
                    // message. The values read back afterwards are the later ones.
                    Set(form, "ptxtCompanyName1", "");
                    Dialogs.Call(form, "RecordUpdate");
                    Set(form, "ptxtCompanyName1", "Huber Installationen GmbH");
                    Set(form, "ptxtCity", "Passau");
                    // Country 276 is chosen through the combo's value, which is stored in
                    // IdCountry and then drives the VAT setting checked below.
                    Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "pcmbIdCountry").SelectedValue = "276";
                    Dialogs.Call(form, "RecordUpdate");
                    form.Close();
                });
                Assert.Equal(new[] { "Bitte einen Firmennamen eingeben !" }, texts);
                // CONCAT_WS joins the three stored columns with bars, so a single scalar holds
                // name, city and country.
                Assert.Equal("Huber Installationen GmbH|Passau|276", Scalar(con, "SELECT CONCAT_WS('|', CompanyName1, City, IdCountry) FROM tblCompanies WHERE ID = '1'"));
                Assert.Equal("10", settings.GetVATSettingFromCountry("276"));
                settings.CloseConnection();
            }
        }

        // A new company of the company screen gets its number, by which the number ranges go.
        [Fact]
        public void Company_New_HasTheNumberOfItsNumberRanges()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmCompany", settings);
                    form.Show();
                    // RecordAdd opens a blank company record. Only the name is filled before
                    // RecordUpdate, and no message is expected.
                    Dialogs.Call(form, "RecordAdd");
                    Set(form, "ptxtCompanyName1", "Zweigstelle Graz");
                    Dialogs.Call(form, "RecordUpdate");
                    form.Close();
                });
                Assert.Empty(texts);
                // The new company's Nr is read back by its name and must be 2.
                Assert.Equal("2", Scalar(con, "SELECT Nr FROM tblCompanies WHERE CompanyName1 = 'Zweigstelle Graz'"));
                settings.CloseConnection();
            }
        }

        // Einstellungen > Stammdaten > Dokumente on the fresh database: the number ranges list the
        // invoice with the company's next number.
        [Fact]
        public void NumberRanges_ListTheInvoiceWithItsNextNumber()
        {
            using (Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string next = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmSetupDocs", settings);
                    form.Show();
                    // GridView1 shows mdtblRecords. The index of the row with ID 30 (the invoices)
                    // in that table is passed to the view as its row handle, which matches only
                    // while the view keeps the table's order.
                    var view = Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "GridView1");
                    var rows = Dialogs.Field<DataTable>(form, "mdtblRecords").Rows.Cast<DataRow>().ToList();
                    int row = rows.FindIndex(r => Convert.ToString(r["ID"]) == "30");
                    // A missing invoice row yields the text "no invoice" instead of an index
                    // error, so a failing assert shows what went wrong. GetRowCellDisplayText
                    // gives the value as the grid shows it.
                    next = row < 0 ? "no invoice" : view.GetRowCellDisplayText(row, view.Columns["NextDocId"]);
                    form.Close();
                });
                Assert.Empty(texts);
                // On the fresh database the invoices' next number is shown as 1.
                Assert.Equal("1", next);
                settings.CloseConnection();
            }
        }

        // A next invoice number saved there keeps the invoice's print template.
        [Fact]
        public void NumberRanges_SavedNextNumberKeepsTheTemplate()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmSetupDocs", settings);
                    form.Show();
                    Click(form, "btnEdit_Click");
                    // Single throws unless exactly one row has ID 30. NextDocId is set in the
                    // bound table while in edit mode, and btnCheck stores it.
                    Dialogs.Field<DataTable>(form, "mdtblRecords").Rows.Cast<DataRow>().Single(r => Convert.ToString(r["ID"]) == "30")["NextDocId"] = 1000;
                    Click(form, "btnCheck_Click");
                    form.Close();
                });
                Assert.Empty(texts);
                // The saved row keeps Template "Standard" next to NextDocId 1000, so saving a
                // number left the print template in place.
                Assert.Equal("1000|Standard", Scalar(con, "SELECT CONCAT_WS('|', NextDocId, Template) FROM tblDocs_Ids WHERE IdCompany = 1 AND IdDocType = 30"));
                settings.CloseConnection();
            }
        }

        // The invoices' next number 1000 is the number of the next new invoice.
        [Fact]
        public void NumberRanges_NextNumberIsTheNewInvoicesNumber()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Seeds address 4711 to create the invoice for, and sets the invoices' NextDocId
                // directly to 1000 before the program starts.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('4711', 'Huber GmbH'); UPDATE tblDocs_Ids SET NextDocId = 1000 WHERE IdDocType = 30", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The document screen for type 30 is opened with OpenDocs. WithModal is given the
                // btnOk handler for the modal frmDocsMerchandise_Datas and the block that leads to
                // it.
                var frm = DocumentsScreenTests.OpenDocs(settings, 30);
                DocumentsScreenTests.WithModal<ZenlaVik.frmDocsMerchandise_Datas>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () =>
                {
                    frm.RecordAdd("4711");
                    // RecordUpdate is called with ThrowException handling and must return true.
                    Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                });
                // MAX(IdDoc) of the invoices is 1000, so the first new invoice took the next
                // number set above.
                Assert.Equal("1000", Convert.ToString(Scalar(con, "SELECT MAX(IdDoc) FROM tblDocs WHERE IdDocType = 30")));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A privacy request (information request) saved for an address from the requests list,
        // with the documentation of how it was handled; the list shows it afterwards.
        [Fact]
        public void PrivacyRequest_SavedForAnAddress_WithItsDocumentation()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Address 10001 exists before the request is entered.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('10001', 'Huber Bau GmbH')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable listed = null;
                string name = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings); // hands its image lists to the settings, as at the start
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmPrivacy_Requests", settings);
                    form.Show();
                    // The request data dialog is modal. Its fill is registered before btnNew opens
                    // it, and btnOk in the fill ends it.
                    WhenShown<ZenlaVik.frmPrivacy_RequestsDatas>(datas =>
                    {
                        Set(datas, "ptxtIdAdress", "10001");
                        Dialogs.Call(datas, "ReadAndDisplayAdress"); // as after the pick in the address search
                        // The name field is read after ReadAndDisplayAdress, so it shows what the
                        // program loaded for ID 10001.
                        name = Dialogs.Field<Control>(datas, "ptxtAdressName1").Text;
                        // Dates are set through EditValue, the editor's value, not through its
                        // text.
                        Dialogs.Field<ZallaFen.Controls.SDDateTimePicker>(datas, "pRequestDate").EditValue = DateTime.Today;
                        Set(datas, "ptxtRemark", "Auskunft über gespeicherte Daten schriftlich erteilt");
                        Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(datas, "pchkIsCompletlyProcessed").Checked = true;
                        Click(datas, "btnOk_Click");
                    });
                    Click(form, "btnNew_Click");
                    // mdtblRecords is read after the dialog has closed and btnNew has returned, so
                    // it holds the list as it stands after the save.
                    listed = Dialogs.Field<DataTable>(form, "mdtblRecords");
                    form.Close();
                });
                Assert.Equal("Huber Bau GmbH", name);
                // The stored row holds the address, the request kind's description, the remark as
                // Notice, and the processed flag as 1 from the ticked box.
                Assert.Equal("10001|Auskunftsanfrage|Auskunft über gespeicherte Daten schriftlich erteilt|1", Scalar(con, "SELECT CONCAT_WS('|', IdAdress, DescriptionLine1, Notice, IsCompletelyProcessed) FROM tblPrivacy_Request"));
                Assert.Single(listed.Rows);
                Assert.Empty(texts); // no address yet when it opens: read without a message
                settings.CloseConnection();
            }
        }

        // A room booking entered in the bookings list (today, 09:00 to 11:30) is saved with its
        // times and shown in the scheduler, opened behind the module's demo licence.
        [Fact]
        public void RoomBooking_Saved_IsShownInTheScheduler()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Room R1 is seeded, and the booking refers to it by ID.
                new MySqlCommand("INSERT INTO tblRooms (ID, DescriptionLine1) VALUES ('R1', 'Seminarraum')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // Each appointment in the scheduler becomes "resource|start-end|subject", for
                // example "R1|09:00-11:30|Schulung" for the booking entered here.
                var shown = new List<string>();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings); // hands its image lists to the settings, as at the start
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmRoomsBooking", settings);
                    form.Show();
                    WhenShown<ZenlaVik.frmRoomsBookingDatas>(datas =>
                    {
                        Set(datas, "ptxtIdRoom", "R1");
                        // Only the end date is set to today; the stored start, asserted below,
                        // also falls on today at 09:00.
                        Dialogs.Field<ZallaFen.Controls.SDDateTimePicker>(datas, "pteDatEnd").EditValue = DateTime.Today;
                        Set(datas, "pteBeginningTime", "09:00");
                        Set(datas, "pteEndingTime", "11:30");
                        Set(datas, "ptxtRemark", "Schulung");
                        Click(datas, "btnOk_Click");
                    });
                    // btnNew opens the booking dialog modally and returns after btnOk in the fill
                    // above has finished with it.
                    Click(form, "btnNew_Click");
                    // btnScheduler opens the scheduler modally. Its appointments are read from the
                    // control's storage, and the window is closed inside the fill.
                    WhenShown<ZenlaVik.frmRessourceScheduler>(scheduler =>
                    {
                        var control = Dialogs.Field<DevExpress.XtraScheduler.SchedulerControl>(scheduler, "Scheduler");
                        foreach (DevExpress.XtraScheduler.Appointment a in control.Storage.Appointments)
                            shown.Add(a.ResourceId + "|" + a.Start.ToString("HH:mm") + "-" + a.End.ToString("HH:mm") + "|" + a.Subject);
                        scheduler.Close();
                    });
                    Click(form, "btnScheduler_Click");
                    form.Close();
                });
                // The stored start is today plus 9 hours, so date and begin time were combined
                // when saving.
                Assert.Equal(DateTime.Today.AddHours(9), Convert.ToDateTime(Scalar(con, "SELECT DateOfBookingStart FROM tblRooms_Booking WHERE IdRoom = 'R1'")));
                Assert.Equal(new[] { "R1|09:00-11:30|Schulung" }, shown);
                // Among the messages is the licence notice the scheduler shows before it opens
                // with a demo licence.
                Assert.Contains("Keine gültige Lizenz für das Modul Scheduler vorhanden !" + Environment.NewLine + "Demolizenz wird erstellt !", texts);
                settings.CloseConnection();
            }
        }

        // A device entered in the instruments screen, then booked from the device bookings list
        // (today, 08:00 to 16:00): the list shows the booking with the device's name.
        [Fact]
        public void InstrumentBooking_ForANewDevice_IsListed()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable listed = null;
                string id = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // frmMain is constructed but not shown, as in the tests above.
                    new ZenlaVik.frmMain(settings);
                    var instruments = ZenlaVik.AppRoutines.GetFormByName("frmInstruments", settings);
                    instruments.Show();
                    // btnNew gives the new device its ID, which is read from ptxtId at once so the
                    // booking can refer to it.
                    Click(instruments, "btnNew_Click");
                    id = Dialogs.Field<Control>(instruments, "ptxtId").Text;
                    Set(instruments, "ptxtDescriptionLine1", "Bohrhammer");
                    Click(instruments, "btnCheck_Click");
                    instruments.Close();
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmInstrumentBooking", settings);
                    form.Show();
                    WhenShown<ZenlaVik.frmInstrumentBookingDatas>(datas =>
                    {
                        // The booking is made with the ID the instruments screen assigned.
                        Set(datas, "ptxtIdInstrument", id);
                        Dialogs.Field<ZallaFen.Controls.SDDateTimePicker>(datas, "pteDatEnd").EditValue = DateTime.Today;
                        Set(datas, "pteBeginningTime", "08:00");
                        Set(datas, "pteEndingTime", "16:00");
                        Click(datas, "btnOk_Click");
                    });
                    Click(form, "btnNew_Click");
                    listed = Dialogs.Field<DataTable>(form, "mdtblRecords");
                    form.Close();
                });
                // Assert.Single returns the one booking row. It lists the device's ID together
                // with its name from the device record.
                DataRow row = Assert.Single(listed.Rows.Cast<DataRow>());
                Assert.Equal(id + "|Bohrhammer", row["IdInstrument"] + "|" + row["DescriptionLine1"]);
                // The stored end is today at 16:00: the date editor's day plus the ending time.
                Assert.Equal(DateTime.Today.AddHours(16), Convert.ToDateTime(row["DateOfBookingEnd"]));
                // An empty array compares equal to an empty message list.
                Assert.Equal(new string[0], texts);
                settings.CloseConnection();
            }
        }

        // A purchase date typed over the shown one without selecting it first (text that is no
        // date) keeps the date, as the editor allows no empty value: the device is stored.
        [Fact]
        public void Instrument_WithAnUnreadableDate_IsSaved()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var instruments = ZenlaVik.AppRoutines.GetFormByName("frmInstruments", settings);
                    instruments.Show();
                    Click(instruments, "btnNew_Click");
                    Set(instruments, "ptxtDescriptionLine1", "Bohrhammer");
                    // Today's short date with another date's text appended, as typing over an
                    // unselected date would give. The whole string is not a valid date.
                    Set(instruments, "datDateOfBuying", DateTime.Today.ToShortDateString() + "01.02.2025");
                    Click(instruments, "btnCheck_Click");
                    instruments.Close();
                });
                Assert.Equal(new string[0], texts);
                // The stored purchase date is still today, the value the editor showed before, and
                // no message came.
                Assert.Equal(DateTime.Today, Convert.ToDateTime(Scalar(con, "SELECT DateOfBuying FROM tblInstruments WHERE DescriptionLine1 = 'Bohrhammer'")));
                settings.CloseConnection();
            }
        }

        // A car entered in the cars screen, then a drive of it in the driver's log book: the start
        // reading comes from the last end reading; distance and business kilometres are computed.
        [Fact]
        public void LogBookEntry_ForANewCar_ComputesTheDistance()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // One earlier log book row with EndValue 12000 gives the next drive its start
                // reading. Employee 1 is the driver.
                new MySqlCommand("INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname) VALUES ('1', 'MH', 'Maria', 'Huber'); INSERT INTO tblLogBook_Driver (EndValue) VALUES (12000)", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string id = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var cars = ZenlaVik.AppRoutines.GetFormByName("frmCars", settings);
                    cars.Show();
                    Click(cars, "btnNew_Click");
                    // The new car's ID is taken from the screen right after btnNew.
                    id = Dialogs.Field<Control>(cars, "ptxtId").Text;
                    Set(cars, "ptxtCarName1", "VW Caddy");
                    Click(cars, "btnCheck_Click");
                    cars.Close();
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmLogBook_Driver", settings);
                    form.Show();
                    WhenShown<ZenlaVik.frmLogBook_DriverDatas>(datas =>
                    {
                        // The dialog's combo boxes are filled by text here: employee 1 and the new
                        // car's ID.
                        Set(datas, "pcbiEmployees", "1");
                        Set(datas, "pcbiCars", id);
                        // End reading 12150 with start reading 12000, taken from the last entry,
                        // gives a distance of 150. A private part of 20 leaves 150 − 20 = 130
                        // business kilometres.
                        Set(datas, "ptxtEndValue", "12150");
                        Set(datas, "ptxtPartPrivate", "20");
                        Dialogs.Call(datas, "DisplayDistance"); // as when the readings are typed
                        Click(datas, "btnOk_Click");
                    });
                    Click(form, "btnNew_Click");
                    form.Close();
                });
                Assert.Equal(new string[0], texts);
                Assert.Equal("VW Caddy", Scalar(con, "SELECT CarName1 FROM tblCars WHERE ID = '" + id + "'"));
                // IdCar IS NOT NULL skips the seeded row, which has no car, and reads the new
                // entry as employee|car|12000|12150|150|130.
                Assert.Equal("1|" + id + "|12000|12150|150|130", Scalar(con, "SELECT CONCAT_WS('|', IdEmployee, IdCar, StartValue, EndValue, Distance, SumBusiness) FROM tblLogBook_Driver WHERE IdCar IS NOT NULL"));
                settings.CloseConnection();
            }
        }

        // A processing activity of the privacy register with one data type, one recipient (an
        // address) and one documentation entry, each added from the relations screen.
        [Fact]
        public void PrivacyRelation_WithDataTypeRecipientAndDocumentation()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Address 10001 is the recipient added below.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('10001', 'Huber Steuerberatung')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmPrivacy_Relations", settings);
                    form.Show();
                    // btnNew starts a new processing activity, and its description is set before
                    // any sub-dialog opens.
                    Click(form, "btnNew_Click");
                    Set(form, "ptxtDescriptionLine1", "Lohnverrechnung");
                    // Each sub-dialog is modal, so its fill is registered right before the button
                    // that opens it: btnNew2 for data types, btnNew4 for recipients, btnNew3 for
                    // documentation. Each fill confirms with btnCheck.
                    WhenShown<ZenlaVik.frmPrivacy_DataTypes>(dlg =>
                    {
                        Set(dlg, "ptxtFieldName", "Sozialversicherungsnummer");
                        Click(dlg, "btnCheck_Click");
                    });
                    Click(form, "btnNew2_Click");
                    WhenShown<ZenlaVik.frmPrivacy_Recipients>(dlg =>
                    {
                        Set(dlg, "ptxtIdAdress", "10001");
                        Set(dlg, "ptxtDescription", "Lohnverrechnung durch den Steuerberater");
                        Click(dlg, "btnCheck_Click");
                    });
                    Click(form, "btnNew4_Click");
                    WhenShown<ZenlaVik.frmPrivacy_Documentation>(dlg =>
                    {
                        Set(dlg, "ptxtDescription", "Verzeichnis angelegt");
                        Click(dlg, "btnCheck_Click");
                    });
                    Click(form, "btnNew3_Click");
                    // btnCheck saves the activity after its three child entries have been added.
                    Click(form, "btnCheck_Click");
                    form.Close();
                });
                // Joining the three child tables on IdAutoPrivacy = the activity's IdAuto shows
                // that each entry is linked to the saved activity.
                Assert.Equal("Lohnverrechnung|Sozialversicherungsnummer|10001|Verzeichnis angelegt", Scalar(con,
                    "SELECT CONCAT_WS('|', R.DescriptionLine1, T.Fieldname, P.IdAdress, D.WorkingDescription) FROM tblPrivacy_Relations R" +
                    " JOIN tblPrivacy_DataTypes T ON T.IdAutoPrivacy = R.IdAuto JOIN tblPrivacy_Recipients P ON P.IdAutoPrivacy = R.IdAuto JOIN tblPrivacy_Documentation D ON D.IdAutoPrivacy = R.IdAuto"));
                Assert.Empty(texts); // the new recipient has no address yet when it opens: nothing to read, no box
                settings.CloseConnection();
            }
        }

        // A recipient and a documentation entry added to a processing activity are listed with the
        // address's name, the employee's name and the kind of entry; the kind is stored.
        [Fact]
        public void PrivacyRelation_ListsShowTheNames()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // A PRIVDOC constant numbered 1 is the documentation kind chosen below through
                // pcbiIdType.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('10001', 'Huber Steuerberatung'); INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVDOC1', 'PRIVDOC', 1, 'Auskunft erteilt')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable recipients = null, documentation = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmPrivacy_Relations", settings);
                    form.Show();
                    Click(form, "btnNew_Click");
                    Set(form, "ptxtDescriptionLine1", "Lohnverrechnung");
                    WhenShown<ZenlaVik.frmPrivacy_Recipients>(dlg =>
                    {
                        Set(dlg, "ptxtIdAdress", "10001");
                        Click(dlg, "btnCheck_Click");
                    });
                    Click(form, "btnNew4_Click");
                    WhenShown<ZenlaVik.frmPrivacy_Documentation>(dlg =>
                    {
                        Set(dlg, "pcbiIdType", "1");
                        Set(dlg, "ptxtDescription", "Anfrage beantwortet");
                        Click(dlg, "btnCheck_Click");
                    });
                    Click(form, "btnNew3_Click");
                    // The grids' DataSources are read before btnCheck, so these tables are what
                    // the lists show right after the dialogs, with the names already looked up.
                    recipients = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(form, "grdAdresses").DataSource;
                    documentation = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(form, "grdMovements").DataSource;
                    Click(form, "btnCheck_Click");
                    form.Close();
                });
                Assert.Equal("10001|Huber Steuerberatung", recipients.Rows[0]["IdAdress"] + "|" + recipients.Rows[0]["ACompanyName1"]);
                // The employee's name is that of the administrator, the user of this session,
                // trimmed of surrounding spaces. The kind is the constant's lettering.
                Assert.Equal("Administrator|Auskunft erteilt", documentation.Rows[0]["Employee"].ToString().Trim() + "|" + documentation.Rows[0]["BookingType"]);
                // The kind is stored as its number 1, not as its text.
                Assert.Equal(1, Convert.ToInt32(Scalar(con, "SELECT IdTypeOfBooking FROM tblPrivacy_Documentation")));
                settings.CloseConnection();
            }
        }

        // The record of processing prints the description of each documentation entry, the name of each recipient and the data categories' recipients by name.
        [Fact]
        public void PrivacyRelation_PrintShowsTheDocumentationTextAndRecipientName()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Seeds one activity with IdAuto 1 and its documentation, recipient and data type.
                // tblRelations links data type 1, through the field class, to the constant
                // PRIVDATARCP_0001, which is the data category's recipient.
                new MySqlCommand("INSERT INTO tblPrivacy_Relations (IdAuto, IdCompany, DescriptionLine1) VALUES (1, 1, 'Lohnverrechnung'); INSERT INTO tblPrivacy_Documentation (IdAutoPrivacy, WorkingDate, IdEmployee, WorkingDescription) VALUES (1, '2026-03-02', 'ADMIN', 'Anfrage beantwortet'); INSERT INTO tblAdress (ID, CompanyName1) VALUES ('K200', 'Huber Steuerberatung'); INSERT INTO tblPrivacy_Recipients (IdAutoPrivacy, IdAdress) VALUES (1, 'K200');" +
                    "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVDATARCP_0001', 'PRIVDATARCP', 1, 'Steuerberater'); INSERT INTO tblPrivacy_DataTypes (IdAuto, IdAutoPrivacy, Fieldname, Description) VALUES (1, 1, 'Bankverbindung', 'IBAN');" +
                    "INSERT INTO tblRelations (SourceTable, SourceField, SourceId, TargetTable, TargetField, TargetId) VALUES ('tblPrivacy_DataTypes', 'class', '1', 'tblConstants', 'IdAuto', 'PRIVDATARCP_0001')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // These are set after StartMain, so these template and field paths under the test
                // host are the ones in effect when the print runs. FieldsPath lies inside
                // TemplatesPath.
                ZenlaVik.AppSettings.TemplatesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                ZenlaVik.AppSettings.FieldsPath = ZenlaVik.AppSettings.TemplatesPath + "Fields/";
                string text = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmPrivacy_Relations", settings);
                    form.Show();
                    // btnNext shows the first activity, the seeded one, before btnPrint runs.
                    Click(form, "btnNext_Click");
                    Click(form, "btnPrint_Click");
                    // The print opens a report editor window. Exactly one must be open, and its
                    // text control holds the printed text.
                    var editor = Application.OpenForms.OfType<ZenlaVik.frmReportsEditor>().Single();
                    text = editor.SDTextControl.TextControl.Text;
                    editor.Dispose();
                    form.Close();
                });
                Assert.Contains("Anfrage beantwortet", text);
                Assert.Contains("Huber Steuerberatung", text);
                // The recipient's name is removed before searching, so the match must come from
                // the data category's recipient elsewhere in the text.
                Assert.Contains("Steuerberater", text.Replace("Huber Steuerberatung", "")); // the data category's recipient by its name
                // The constant's ID must not appear, because the relation is printed by its
                // lettering.
                Assert.DoesNotContain("PRIVDATARCP", text);
                settings.CloseConnection();
            }
        }

        // A country's VAT rates changed in the countries screen (Setup menu) are stored.
        [Fact]
        public void Country_Changed_IsSaved()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmCountries", settings);
                    form.Show();
                    // The country is selected by its value in the plain ListBox before Bearbeiten.
                    Dialogs.Field<ListBox>(form, "lstItems").SelectedValue = "276";
                    Click(form, "btnEdit_Click");
                    Set(form, "ptxtVAT1", "19");
                    Set(form, "ptxtVAT2", "7");
                    Click(form, "btnCheck_Click");
                    form.Close();
                });
                Assert.Equal(new string[0], texts);
                // The row keeps its number and shortcut and holds the new rates 19 and 7.
                Assert.Equal("276|DE|19|7", Scalar(con, "SELECT CONCAT_WS('|', Nr, Shortcut, VAT1, VAT2) FROM tblCountries WHERE ID = '276'"));
                settings.CloseConnection();
            }
        }

        // A room status entered in the constants screen (Setup menu, general lists) is saved and
        // named in the room bookings list for a booking with that status.
        [Fact]
        public void Constant_Saved_NamesTheRoomBookingsStatus()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // A booking of R1 with IdStatus '1' exists before the status constant is created.
                // The list can name the status only once the constant with Nr 1 has been saved.
                new MySqlCommand("INSERT INTO tblRooms (ID, DescriptionLine1) VALUES ('R1', 'Seminarraum'); INSERT INTO tblRooms_Booking (ReferToIdCompany, IdRoom, IdStatus, DateOfBookingStart, DateOfBookingEnd) VALUES (1, 'R1', '1', CURDATE(), CURDATE())", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable listed = null, own = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmConstants", settings, "false");
                    form.Show();
                    // ROOMSTATUS is the constants group the new entry goes into.
                    Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbTypes").SelectedValue = "ROOMSTATUS";
                    Click(form, "btnNew_Click");
                    Set(form, "ptxtNr", "1");
                    Set(form, "ptxtText", "Reserviert");
                    Click(form, "btnCheck_Click");
                    // After saving, the constants list holds the one new entry.
                    own = (DataTable)Dialogs.Field<DevExpress.XtraEditors.ListBoxControl>(form, "lstItems").DataSource;
                    form.Close();
                    var booking = ZenlaVik.AppRoutines.GetFormByName("frmRoomsBooking", settings);
                    booking.Show();
                    listed = Dialogs.Field<DataTable>(booking, "mdtblRecords");
                    booking.Close();
                });
                Assert.Equal("1|Reserviert", Scalar(con, "SELECT CONCAT_WS('|', Nr, Lettering) FROM tblConstants WHERE Grouping = 'ROOMSTATUS'"));
                // StatusKind is the booking's status, named by the new constant's lettering.
                Assert.Equal("Reserviert", Assert.Single(listed.Rows.Cast<DataRow>())["StatusKind"]);
                Assert.Equal("Reserviert", Assert.Single(own.Rows.Cast<DataRow>())["Lettering"]);
                Assert.Equal(new string[0], texts);
                settings.CloseConnection();
            }
        }

        // An "Anlagenart" entered in the general lists is offered as the type of the object groups.
        [Fact]
        public void Constant_ObjectType_IsOfferedInTheObjectGroups()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable types = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmConstants", settings, "false");
                    form.Show();
                    // The group is taken from settings.Constants.TypeObject, the group whose
                    // entries the object groups offer.
                    Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbTypes").SelectedValue = settings.Constants.TypeObject;
                    Click(form, "btnNew_Click");
                    Set(form, "ptxtNr", "1");
                    Set(form, "ptxtText", "Gaskessel");
                    Click(form, "btnCheck_Click");
                    form.Close();
                    // frmObjectsGroups is created directly and its type combo's DataSource is
                    // read.
                    var groups = new ZenlaVik.frmObjectsGroups(settings);
                    groups.Show();
                    types = (DataTable)Dialogs.Field<ZallaFen.Controls.IO.SDCombiBox>(groups, "pcmbType").DataSource;
                    groups.Close();
                });
                // Rows with an empty lettering are left out. A DBNull lettering is not a string,
                // becomes null through as, and stays in, so only one entry that is not empty may
                // remain.
                Assert.Equal("Gaskessel", Assert.Single(types.Rows.Cast<DataRow>().Where(r => r["Lettering"] as string != ""))["Lettering"]);
                settings.CloseConnection();
            }
        }

        // The Help menu's index command rebuilds the attachments' index (OPTIMIZE TABLE on MySQL).
        [Fact]
        public void HelpIndex_RebuildsTheAttachmentsIndex()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // PerformClick raises the menu item's click as the Help menu would, and main
                    // is disposed afterwards.
                    using (var main = new ZenlaVik.frmMain(settings))
                        Dialogs.Field<DevExpress.XtraBars.BarItem>(main, "mnuHelp_Restore_Index").PerformClick();
                });
                // The only message is the confirmation.
                Assert.Equal(new[] { "Index reorganisiert." }, texts);
                settings.CloseConnection();
            }
        }

        // A booking is refused with the screen's message when its room or device does not exist;
        // the booking dialog stays open, and closed unsaved, nothing is stored.
        [Fact]
        public void Bookings_OfAnUnknownRoomOrDevice_AreRefused()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                var stayedOpen = new List<bool>();
                // Every question is answered No, so closing the refused dialog does not save it,
                // as the zero count below shows.
                List<string> texts = Dialogs.Answer(DialogResult.No, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    // Each pair is a booking list screen and the ID field of its dialog. X9 is an
                    // ID that neither table holds.
                    foreach (var booking in new[] { new[] { "frmRoomsBooking", "ptxtIdRoom" }, new[] { "frmInstrumentBooking", "ptxtIdInstrument" } })
                    {
                        var form = ZenlaVik.AppRoutines.GetFormByName(booking[0], settings);
                        form.Show();
                        // WhenShown<Form> accepts any modal form, so it fills whichever modal form
                        // it finds first after btnNew opens the dialog.
                        WhenShown<Form>(datas =>
                        {
                            Set(datas, booking[1], "X9");
                            Click(datas, "btnOk_Click");
                            // Visible is read right after btnOk and before Close; true means the
                            // refused dialog stayed open.
                            stayedOpen.Add(datas.Visible);
                            datas.Close();
                        });
                        Click(form, "btnNew_Click");
                        form.Close();
                    }
                });
                Assert.Equal(new[] { true, true }, stayedOpen);
                Assert.Contains("Der Raum existiert nicht! Bitte korrekt ausfüllen.", texts);
                Assert.Contains("Das Gerät existiert nicht! Bitte korrekt ausfüllen.", texts);
                // The two counts summed must be 0: no room booking and no device movement was
                // stored.
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT (SELECT COUNT(*) FROM tblRooms_Booking) + (SELECT COUNT(*) FROM tblInstruments_Movements)")));
                settings.CloseConnection();
            }
        }

        // RKSV Kassendaten, Neu: the wizard's card page checks the PIN on the stand-in card. An empty PIN is
        // reported invalid (not valid after the card library's length error); 123456 is valid.
        [Fact]
        public void CashBoxWizard_CheckPin_ReportsEmptyInvalidAndTheCardsPinValid()
        {
            using (Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // frmCashBox_Datas is created directly, and its btnNew opens the wizard
                    // modally.
                    var boxes = new ZenlaVik.frmCashBox_Datas(settings);
                    boxes.Show();
                    WhenShown<ZenlaVik.frmCashBox_Wizard>(wizard =>
                    {
                        // FillReaders is called by name to list the card readers, and the first
                        // one is chosen, so at least one reader must be listed.
                        Dialogs.Call(wizard, "FillReaders");
                        var readers = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(wizard, "pcmbReaders");
                        readers.EditValue = readers.Properties.Items[0];
                        // The first check runs with the PIN field as the wizard opened it; 123456
                        // is set only for the second check.
                        Click(wizard, "btnCheckPin_Click");
                        Set(wizard, "ptxtCardPin", "123456");
                        Click(wizard, "btnCheckPin_Click");
                        wizard.Close();
                    });
                    Click(boxes, "btnNew_Click");
                    boxes.Close();
                });
                // Take(2) compares only the first two messages, in order; any later message is not
                // checked.
                Assert.Equal(new[] { "Der angegebene Pin ist ungültig." + Environment.NewLine + "Bitte prüfen Sie die Karte und aktualisieren diese gegebenenfalls über den A-Trust Client", "Der PIN ist gültig." }, texts.Take(2));
                settings.CloseConnection();
            }
        }

        // Heute, Umsatzvergleich, "Hitliste Kunden lfd. Jahr": the grid lists the customer with his
        // name (the recipient's CompanyName1, as the document screens store it) and this year's net sales less its credit note.
        [Fact]
        public void Today_CustomerRanking_ShowsNameAndSales()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Seeds an invoice (type 30) of 2 × 50 and a credit note (type 35) of 1 × 30. Both
                // are dated today and go to recipient 4711 with the same company name.
                new MySqlCommand("INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate) VALUES (1, 30, 1001, CURDATE()); INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Quantity, PiecePrice, PriceUnit) VALUES (1, 30, 1001, 2, 50, 1); INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress, CompanyName1) VALUES (1, 30, 1001, '4711', 'Muster GmbH'); INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate) VALUES (1, 35, 1002, CURDATE()); INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Quantity, PiecePrice, PriceUnit) VALUES (1, 35, 1002, 1, 30, 1); INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress, CompanyName1) VALUES (1, 35, 1002, '4711', 'Muster GmbH')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable listed = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = new ZenlaVik.frmToday(settings);
                    form.Show();
                    var charts = Dialogs.Field<DevExpress.XtraEditors.ComboBoxEdit>(form, "cmbCharts");
                    // The chart is chosen by its exact text. IndexOf gives -1 for a text that is
                    // not in the list, which leaves no chart selected.
                    charts.SelectedIndex = charts.Properties.Items.IndexOf("Hitliste Kunden lfd. Jahr (anhand Rechnungen, Gutschriften und Barverkäufe)");
                    // DisplayChartOrGrid is called by name after the selection, filling gridMain.
                    Dialogs.Call(form, "DisplayChartOrGrid");
                    listed = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(form, "gridMain").DataSource;
                    form.Close();
                });
                Assert.Empty(texts);
                DataRow row = Assert.Single(listed.Rows.Cast<DataRow>());
                // Net sales are 2 × 50 = 100 from the invoice, less 30 from the credit note,
                // giving 70. FullName is the recipient's company name.
                Assert.Equal("Muster GmbH|70", row["FullName"] + "|" + Convert.ToDouble(row["SumNet"]));
                settings.CloseConnection();
            }
        }

        // Heute, tab Reklamationen, "nur offene Maßnahmen": the action not yet completely processed
        // is listed, the completely processed one (both with an end date) is not.
        [Fact]
        public void Today_OpenActions_ListOnlyTheUnprocessedAction()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Complaint 1 has two actions ending today: one not processed (offen) and one
                // completely processed (erledigt).
                new MySqlCommand("INSERT INTO tblComplaint (IdComplaint, IdCompany, IdAdress, ComplaintNumber) VALUES (1, 1, '1', 'RK-1'); INSERT INTO tblComplaint_Action (IdComplaint, Description, EndDate, CompletelyProcessed) VALUES (1, 'offen', CURDATE(), 0), (1, 'erledigt', CURDATE(), 1)", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable listed = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = new ZenlaVik.frmToday(settings);
                    form.Show();
                    // FillGridOpenActions is called by name to fill the tab's open-actions grid.
                    Dialogs.Call(form, "FillGridOpenActions");
                    listed = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(form, "grdOpenActions").DataSource;
                    form.Close();
                });
                Assert.Empty(texts);
                Assert.Equal("offen", Assert.Single(listed.Rows.Cast<DataRow>())["Description"]);
                settings.CloseConnection();
            }
        }

        // An employee's rights saved twice in the permissions screen: the second save, which takes
        // the address screen's "Neu" restriction away, stores without a duplicate-key message.
        [Fact]
        public void Permissions_SavedAgain_TakeARestrictionAway()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Only employee 1 is seeded. His rights are saved once after the two
                // Select/Unselect presses, then edited again.
                new MySqlCommand("INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname) VALUES ('1', 'MH', 'Maria', 'Huber')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                File.Copy(Shipped("ZenlaVik.mnu"), ZenlaVik.AppSettings.AppPath + "ZenlaVik.mnu");
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmPermissions", settings);
                    form.Show();
                    Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbClerkShortcuts").SelectedValue = "1";
                    Dialogs.Call(form, "DetailsDisplay");
                    Click(form, "btnEdit_Click");
                    Click(form, "btnSelectUnselect_Click");
                    Click(form, "btnSelectUnselect_Click");
                    Click(form, "btnCheck_Click");
                    Click(form, "btnEdit_Click");
                    // The second edit clears Restriction1 of the address screen's row; the check
                    // below looks for it under category MENU_A1.
                    Dialogs.Field<DataTable>(form, "mdtMenu").Select("Item='mnuDatas_Adress'")[0]["Restriction1"] = false;
                    Click(form, "btnCheck_Click");
                    form.Close();
                });
                Assert.Empty(texts);
                // No MENU_A1 row remains for the address screen, while DOCS still has its one row
                // below, so the second save replaced rows without duplicating any.
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblEmployees_Permissions WHERE IdEmployee = '1' AND Category = 'MENU_A1' AND ID = 'mnuDatas_Adress'")));
                Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblEmployees_Permissions WHERE IdEmployee = '1' AND Category = 'DOCS'")));
                settings.CloseConnection();
            }
        }

        // Firma wechseln: the company chosen in the company screen's list is the program's company
        // once the screen is closed.
        [Fact]
        public void Company_ChosenInTheList_IsTheProgramsCompany()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // A second company, with ID and Nr 2, exists before the program starts.
                new MySqlCommand("INSERT INTO tblCompanies (ID, Nr, CompanyName1, Lettering) VALUES ('2', '2', 'Zweigstelle Graz', 'F2')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmCompany", settings);
                    form.Show();
                    // ListBoxLocate selects the list item with value 2, and closing the screen
                    // then leaves company 2 as the program's company.
                    ZallaFen.ScreenHandler.ListBoxLocate(Dialogs.Field<ZallaFen.Controls.IO.SDListBox>(form, "lstItems"), "2");
                    form.Close();
                });
                Assert.Empty(texts);
                Assert.Equal(2, settings.IdCompany);
                settings.CloseConnection();
            }
        }

        // Two processing activities saved one after the other by the administrator: each is its own
        // row and names its last user.
        [Fact]
        public void PrivacyRelation_SavedTwice_AreTwoRowsWithTheLastUser()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmPrivacy_Relations", settings);
                    form.Show();
                    // Each pass starts a new activity with btnNew and saves it with btnCheck, so
                    // the second save must insert a row rather than update the first.
                    foreach (string name in new[] { "Lohnverrechnung", "Kundenverwaltung" })
                    {
                        Click(form, "btnNew_Click");
                        Set(form, "ptxtDescriptionLine1", name);
                        Click(form, "btnCheck_Click");
                    }
                    form.Close();
                });
                Assert.Empty(texts);
                // GROUP_CONCAT in IdAuto order lists both rows as name|LastUser joined by
                // semicolons. ADMIN is the user of this session.
                Assert.Equal("Lohnverrechnung|ADMIN;Kundenverwaltung|ADMIN", Scalar(con, "SELECT GROUP_CONCAT(CONCAT_WS('|', DescriptionLine1, LastUser) ORDER BY IdAuto SEPARATOR ';') FROM tblPrivacy_Relations"));
                settings.CloseConnection();
            }
        }

        // The credit notes' "Nummernkreis von" entered in the number ranges as the invoices' type
        // 30 is shown and saved as that number; a new credit note then takes the invoices' next
        // number 1000.
        [Fact]
        public void NumberRanges_CreditNotesInTheInvoicesRange_TakeTheInvoicesNextNumber()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // As above, the invoices get NextDocId 1000 before the program starts; the credit
                // notes are pointed at that range in the screen.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('4711', 'Huber GmbH'); UPDATE tblDocs_Ids SET NextDocId = 1000 WHERE IdDocType = 30", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string shown = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmSetupDocs", settings);
                    form.Show();
                    Click(form, "btnEdit_Click");
                    var view = Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "GridView1");
                    // The table index of row 35 (the credit notes) is used as the grid's row
                    // handle for SetRowCellValue.
                    int row = Dialogs.Field<DataTable>(form, "mdtblRecords").Rows.Cast<DataRow>().ToList().FindIndex(r => Convert.ToString(r["ID"]) == "35");
                    // The value is set through the view, as a grid cell edit would set it, and the
                    // display text read back must be "30" as well.
                    view.SetRowCellValue(row, view.Columns["UseNextDocIdFrom"], "30");
                    shown = view.GetRowCellDisplayText(row, view.Columns["UseNextDocIdFrom"]);
                    Click(form, "btnCheck_Click");
                    form.Close();
                });
                Assert.Empty(texts);
                Assert.Equal("30", shown);
                // The stored UseNextDocIdFrom of the credit notes is 30.
                Assert.Equal("30", Convert.ToString(Scalar(con, "SELECT UseNextDocIdFrom FROM tblDocs_Ids WHERE IdCompany = 1 AND IdDocType = 35")));
                var frm = DocumentsScreenTests.OpenDocs(settings, 35);
                DocumentsScreenTests.WithModal<ZenlaVik.frmDocsMerchandise_Datas>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () =>
                {
                    frm.RecordAdd("4711");
                    Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                });
                // The new credit note's IdDoc is 1000, the invoices' next number.
                Assert.Equal("1000", Convert.ToString(Scalar(con, "SELECT MAX(IdDoc) FROM tblDocs WHERE IdDocType = 35")));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // The invoices' Direkteditor ticked in the number ranges and saved shows ticked when the
        // screen is opened again.
        [Fact]
        public void NumberRanges_DirectEditorTicked_ShowsTickedAgain()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                bool ticked = false;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // The screen is opened twice: the first time it ticks the box and saves, the
                    // second time it only reads the cell.
                    for (int pass = 0; pass < 2; pass++)
                    {
                        var form = ZenlaVik.AppRoutines.GetFormByName("frmSetupDocs", settings);
                        form.Show();
                        var view = Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "GridView1");
                        var column = view.Columns["AllowWYSIWYGMode"];
                        // The check editor's ValueChecked is the value the column holds for a
                        // ticked box, so the same object is used both to write and to compare.
                        var edit = (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)column.ColumnEdit;
                        int row = Dialogs.Field<DataTable>(form, "mdtblRecords").Rows.Cast<DataRow>().ToList().FindIndex(r => Convert.ToString(r["ID"]) == "30");
                        if (pass == 0)
                        {
                            Click(form, "btnEdit_Click");
                            view.SetRowCellValue(row, column, edit.ValueChecked);
                            Click(form, "btnCheck_Click");
                        }
                        else
                        {
                            // object.Equals compares the boxed values, so only a cell of the same
                            // value and type counts as ticked.
                            ticked = Equals(view.GetRowCellValue(row, column), edit.ValueChecked);
                        }
                        form.Close();
                    }
                });
                Assert.Empty(texts);
                Assert.True(ticked);
                // AllowWYSIWYGMode + 0 turns the stored flag into a number, which is read back as
                // the text "1".
                Assert.Equal("1", Convert.ToString(Scalar(con, "SELECT AllowWYSIWYGMode + 0 FROM tblDocs_Ids WHERE IdCompany = 1 AND IdDocType = 30")));
                settings.CloseConnection();
            }
        }

        // Adressen > Anonymisieren of an address that takes part in an appointment: the address
        // and the appointment's participant are anonymised.
        [Fact]
        public void Address_Anonymised_AlsoAsAnAppointmentsParticipant()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Address 4711 takes part in appointment A1 as a contact whose forename is the
                // company name.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('4711', 'Huber GmbH'); INSERT INTO tblAppointments (ID, Subject, Begins, Ends) VALUES ('A1', 'Besuch', '2026-12-15 09:00', '2026-12-15 10:00'); INSERT INTO tblAppointments_Contacts (IdAppointment, IdAdress, Forename, Surname) VALUES ('A1', '4711', 'Huber GmbH', '')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = (ZenlaVik.frmAdress)ZenlaVik.AppRoutines.GetFormByName("frmAdress", settings);
                    // mbDefaultIdAdress is set before Show, so it is in place when the screen
                    // opens.
                    form.mbDefaultIdAdress = "4711";
                    form.Show();
                    // Any question btnAnonymize raises is answered Yes.
                    Click(form, "btnAnonymize_Click");
                    form.Close();
                });
                // No message may start with "Unknown column", the MySQL error text for a query
                // that names a column the table lacks.
                Assert.DoesNotContain(texts, t => t.StartsWith("Unknown column"));
                // The address now holds the anonymised name and IsEncrypted 1.
                Assert.Equal("Max Muster|1", Scalar(con, "SELECT CONCAT_WS('|', CompanyName1, IsEncrypted) FROM tblAdress"));
                // The participant's forename and surname, joined by a space, show the same
                // anonymised name.
                Assert.Equal("Max Muster", Scalar(con, "SELECT CONCAT_WS(' ', Forename, Surname) FROM tblAppointments_Contacts"));
                settings.CloseConnection();
            }
        }

        // Mitarbeiter, Export > VCard Export of an employee with his address: the card is written
        // with his zip, with no message of a missing field.
        [Fact]
        public void Employee_VCardExport_WritesTheZip()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Seeds an employee with street, zip, city and a country ID; the exported card
                // must contain the zip 4020.
                new MySqlCommand("INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname, Street, Zip, City, IdCountry) VALUES ('1', 'MH', 'Maria', 'Huber', 'Hauptstrasse 1', '4020', 'Linz', '40')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Assert.Contains("4020", ExportEmployeeCard(settings));
                settings.CloseConnection();
            }
        }

        // Mitarbeiter, Export > VCard Export of the first employee, with no message; returns the card.
        static string ExportEmployeeCard(ZenlaVik.AppSettings settings)
        {
            // The file name is built from the seeded employee's forename and surname. Deleting it
            // first makes ReadAllText read only this export, and File.Delete does not throw for a
            // missing file.
            string file = ZenlaVik.AppSettings.AppPath + "Maria Huber.vcf";
            File.Delete(file);
            List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
            {
                new ZenlaVik.frmMain(settings);
                var form = ZenlaVik.AppRoutines.GetFormByName("frmEmployees", settings);
                form.Show();
                // btnNext shows the first employee, the one the card is written for.
                Click(form, "btnNext_Click");
                // This is set up before the export click, and the file dialog that click opens is
                // given this path.
                CashBoxTests.WhenFileDialog(file);
                // The menu handler is called directly, with the form as sender and null as the
                // event argument.
                Dialogs.Call(form, "barItemVCardExport_ItemClick", form, null);
                form.Close();
            });
            Assert.Empty(texts);
            // Reads the whole card as text for the callers' Contains checks.
            return File.ReadAllText(file);
        }

        // Mitarbeiter, Import > VCard Import of a card (from the employees screen with no employee shown).
        static List<string> ImportEmployeeCard(ZenlaVik.AppSettings settings, string card)
        {
            string file = ZenlaVik.AppSettings.AppPath + "Karte.vcf";
            // The card is written to AppPath first, and the import's file dialog is then given
            // this path.
            File.WriteAllText(file, card);
            // The message texts are returned for the caller to check; they are not asserted here.
            return Dialogs.Answer(DialogResult.OK, () =>
            {
                new ZenlaVik.frmMain(settings);
                var form = ZenlaVik.AppRoutines.GetFormByName("frmEmployees", settings);
                form.Show();
                CashBoxTests.WhenFileDialog(file);
                // The import runs with no employee shown, so it creates a new employee.
                Dialogs.Call(form, "barItemVCardImport_ItemClick", form, null);
                form.Close();
            });
        }

        // A card with no mail address is imported as a new employee, with no error box.
        [Fact]
        public void Employee_VCardImportWithoutMail_IsStored()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // A vCard 3.0 with only the N property (surname;forename) and no EMAIL line.
                List<string> texts = ImportEmployeeCard(settings, "BEGIN:VCARD\r\nVERSION:3.0\r\nN:Berger;Josef;;;\r\nEND:VCARD\r\n");
                Assert.Empty(texts);
                // ID <> 'ADMIN' skips the administrator and leaves the imported employee.
                Assert.Equal("Josef|Berger", Scalar(con, "SELECT CONCAT_WS('|', Forename, Surname) FROM tblEmployees WHERE ID <> 'ADMIN'"));
                settings.CloseConnection();
            }
        }

        // The card's address is the employee's street, zip and city, its home phone his private phone.
        [Fact]
        public void Employee_VCardImport_TakesTheZip()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // ADR components are post office box, extended address, street, locality, region,
                // postal code and country, so the third, fourth and sixth give street, city and
                // zip. TEL;TYPE=HOME is the number expected as the private phone.
                ImportEmployeeCard(settings, "BEGIN:VCARD\r\nVERSION:3.0\r\nN:Berger;Josef;;;\r\nEMAIL:jb@example.com\r\nADR;TYPE=WORK:;;Getreidegasse 2;Salzburg;;5020;\r\nTEL;TYPE=HOME:0662 98765\r\nEND:VCARD\r\n");
                // The four values are in the order street, zip, city, private phone.
                Assert.Equal("Getreidegasse 2|5020|Salzburg|0662 98765", Scalar(con, "SELECT CONCAT_WS('|', Street, Zip, City, PhonePrivate) FROM tblEmployees WHERE ID <> 'ADMIN'"));
                settings.CloseConnection();
            }
        }

        // Barverkauf after Bearbeiten: choosing another setting only shows it. "Tomra
        // Mehrwertsteuer berechnen" (on by default) stays on after the account list shown before.
        [Fact]
        public void SetupAll_OtherSettingChosenInEditMode_KeepsItsValue()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmSetupAll", settings, "CashSale");
                    form.Show();
                    // Bearbeiten comes first, then two settings are chosen in turn without saving;
                    // the second is the flag that must stay on.
                    Click(form, "btnEdit_Click");
                    var settingsBox = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbCategories");
                    settingsBox.EditValue = "Standard Konto Sonstige";
                    settingsBox.EditValue = "Tomra Mehrwertsteuer berechnen";
                    form.Close();
                });
                Assert.Empty(texts);
                // The flag is still true in the settings after the form closed unsaved.
                Assert.True(settings.IniValues.CashSale_RecalcTomraArticlesVat);
                settings.CloseConnection();
            }
        }

        // A request saved on the way (linking a file saves it first), edited further and then
        // closed with Abbrechen: the question to save comes, and Ja stores the later text.
        [Fact]
        public void PrivacyRequest_EditedAfterTheSaveOfALinkedFile_IsSavedOnCancel()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Address 10001 exists for the request.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('10001', 'Huber Bau GmbH')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    new ZenlaVik.frmMain(settings); // hands its image lists to the settings, as at the start
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmPrivacy_Requests", settings);
                    form.Show();
                    WhenShown<ZenlaVik.frmPrivacy_RequestsDatas>(datas =>
                    {
                        Set(datas, "ptxtIdAdress", "10001");
                        Set(datas, "ptxtRemark", "Anfrage erhalten");
                        Dialogs.Call(datas, "GetCurrentIdAuto"); // as linking a file does before its file dialog
                        // The remark is changed after that save, so the record on screen now
                        // differs from the stored one.
                        Set(datas, "ptxtRemark", "Auskunft schriftlich erteilt");
                        // Closing the dialog brings the save question, which is answered Yes.
                        datas.Close();
                    });
                    Click(form, "btnNew_Click");
                    form.Close();
                });
                // Notice holds the later remark, so the save on closing updated the record that
                // had been saved earlier.
                Assert.Equal("Auskunft schriftlich erteilt", Scalar(con, "SELECT Notice FROM tblPrivacy_Request"));
                settings.CloseConnection();
            }
        }

        // Räume, Bilder: the next-picture button shows the first picture, then the second, and the
        // previous-picture button goes back to the first.
        [Fact]
        public void Room_PictureButtons_BrowseInTheirDirection()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Seeds two pictures of R1 in tblFileAttachments, with the details Eingang and
                // Fenster, inserted in that order.
                new MySqlCommand("INSERT INTO tblRooms (ID, DescriptionLine1) VALUES ('R1', 'Seminarraum');" +
                    "INSERT INTO tblFileAttachments (FileName, FilePath, Details, SourceTable, SourceField, SourceId) VALUES ('a.jpg', '/tmp', 'Eingang', 'tblRooms', 'Picture', 'R1'), ('b.jpg', '/tmp', 'Fenster', 'tblRooms', 'Picture', 'R1')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                var shown = new List<string>();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var rooms = ZenlaVik.AppRoutines.GetFormByName("frmRooms", settings);
                    rooms.Show();
                    // btnNext shows R1, the only room.
                    Click(rooms, "btnNext_Click");
                    foreach (string button in new[] { "cmdNextPicture_Click", "cmdNextPicture_Click", "cmdPreviousPicture_Click" })
                    {
                        Click(rooms, button);
                        // After each button, the description field of the shown picture is
                        // recorded.
                        shown.Add(Dialogs.Field<Control>(rooms, "ptxtPictureDescription").Text);
                    }
                    rooms.Close();
                });
                // Next, next, previous gives first, second, first.
                Assert.Equal(new[] { "Eingang", "Fenster", "Eingang" }, shown);
                settings.CloseConnection();
            }
        }

        // VCard Export of an employee with no country chosen: the card is still written, with his
        // private phone.
        [Fact]
        public void Employee_VCardExportWithoutCountry_WritesTheCard()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // No IdCountry is given for this employee.
                new MySqlCommand("INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname, Street, Zip, City, PhonePrivate) VALUES ('1', 'MH', 'Maria', 'Huber', 'Hauptstrasse 1', '4020', 'Linz', '0732 123456')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string card = ExportEmployeeCard(settings);
                Assert.Contains("Hauptstrasse 1", card);
                Assert.Contains("0732 123456", card);
                settings.CloseConnection();
            }
        }

        // Kassa Einstellungen, "Standard ID Adresse" after Bearbeiten: the address search closed
        // without a choice keeps the address stored before.
        [Fact]
        public void CashSaleDefaultAddress_SearchClosedWithoutChoice_IsKept()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmSetupAll", settings, "CashSale");
                    form.Show();
                    Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "cmbCategories").EditValue = "Standard ID Adresse";
                    Click(form, "btnEdit_Click");
                    // 7 is typed as the default address before the search opens.
                    Set(form, "txtValue", "7");
                    // The address search that btnOpenFile opens is closed without a choice.
                    WhenShown<ZenlaVik.frmAdressSearching>(search => search.Close());
                    Click(form, "btnOpenFile_Click");
                    // btnCheck then saves, with 7 still in Wert.
                    Click(form, "btnCheck_Click");
                    form.Close();
                });
                // The value is read back from the settings after the save.
                Assert.Equal("7", settings.IniValues.CashSale_DefaultIdAdress);
                settings.CloseConnection();
            }
        }
    }
}
