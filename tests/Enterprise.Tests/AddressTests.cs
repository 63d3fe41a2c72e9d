/*
 * Drives the main program's address, contact, activity, appointment, copy, CRM, serial-letter and
 * personal-contact screens against a freshly created database, then checks the stored rows with
 * plain SQL. Each test gets a connection from Programs.FreshDatabase, starts the program with
 * Programs.StartMain, runs the screen steps inside Dialogs.Answer with a DialogResult, and asserts
 * on the list of texts it returns and on query results. Handlers and private fields are reached by
 * name through Dialogs.Call and Dialogs.Field. WhenShown and RunSteps hook Application.Idle so
 * that modal forms get filled and keys get typed while the program's own message loops run. Two
 * tests answer the VAT check and the geocoder from a loopback HttpListener.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // Addresses, contacts, history and appointments through the main program's own screens, opened
    // the way frmMain opens them (AppRoutines.GetFormByName / new frmX(settings)) on MariaDB.
    [Collection("Database")]
    public class AddressTests
    {
        /// <summary>
        /// ExecuteScalar gives the first column of the first row, or null when no row matches.
        /// COUNT(*) comes back as a 64-bit integer, which is why the assertions compare against 0L
        /// or convert with Convert.ToInt64.
        /// </summary>
        static object Scalar(MySqlConnection con, string sql)
        {
            return new MySqlCommand(sql, con).ExecuteScalar();
        }

        /// <summary>
        /// Calls the named handler as the control would, with the form as sender and empty event
        /// args. The handler's own checks, saves and message boxes therefore run exactly as they do
        /// on a real click.
        /// </summary>
        static void Click(object form, string handler)
        {
            Dialogs.Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// Only Text is set, so the control raises TextChanged but sees no key events. For combo
        /// boxes the tests pass the item's key as text, for example "1" for the first seeded
        /// constant.
        /// </summary>
        static void Set(object form, string control, string text)
        {
            Dialogs.Field<Control>(form, control).Text = text;
        }

        // Fills and confirms the next modal form of type T that the program opens (ShowDialog),
        // once its Load has run (a message box in Load pumps messages while Load still runs).
        static void WhenShown<T>(Action<T> fill) where T : Form
        {
            // The handler removes itself from Application.Idle, so it must be declared before the
            // lambda that captures it.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Idle is also raised from the loop that a message box inside the form's Load
                // pumps. An OnLoad frame anywhere on the current stack defers the fill to a later
                // idle call, after Load has returned.
                bool loading = new System.Diagnostics.StackTrace().GetFrames().Any(fr => fr.GetMethod().Name == "OnLoad");
                foreach (Form f in Application.OpenForms)
                {
                    // Modal excludes forms opened with Show, and IsHandleCreated waits until
                    // ShowDialog has created the window. If several open forms match, the first
                    // one in Application.OpenForms is filled.
                    if (f is T t && f.Modal && f.IsHandleCreated && !loading)
                    {
                        // The handler unsubscribes before fill runs, because fill may itself pump
                        // messages (closing the dialog, clicking OK). So fill runs at most once,
                        // and a later dialog of the same type is left unanswered.
                        Application.Idle -= idle;
                        fill(t);
                        return;
                    }
                }
            };
            // Nothing happens until a message loop goes idle. Callers must therefore register
            // before they call the action that opens the dialog with ShowDialog.
            Application.Idle += idle;
        }

        // A new address through the address screen's own New and Save.
        static ZenlaVik.frmAdress NewAddress(ZenlaVik.AppSettings settings, string name)
        {
            // Opens the form through GetFormByName with the settings, as the main window does. The
            // cast throws InvalidCastException if that name yields another form type.
            var form = (ZenlaVik.frmAdress)ZenlaVik.AppRoutines.GetFormByName("frmAdress", settings);
            // Show creates the handle and runs Load before any handler is called, so the fields
            // the handlers read are already set up.
            form.Show();
            Click(form, "btnNew_Click");
            // The search term is the upper-cased name. The copy test counts rows whose Matchcode
            // equals this value.
            Set(form, "ptxtSuchbegriff", name.ToUpper());
            Set(form, "ptxtCompanyName1", name);
            // The save. With an empty name the required search term makes it show a message and
            // store nothing; AddressScreens_ShowTheirOwnMessages relies on this as texts[0].
            Click(form, "btnCheck_Click");
            // The form is returned still open, so callers can edit, copy, delete or use its Adress
            // for the same record.
            return form;
        }

        /// <summary>
        /// Saves an address, adds a contact to it through the details screen, then finds the
        /// address in the address search by the contact's surname.
        /// </summary>
        [Fact]
        public void Address_SavedWithAContact_IsFoundByTheSearch()
        {
            // The fresh database's connection stays open for the assertions, and the using closes
            // it at the end of the test.
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // StartMain's settings hold the connection the screens use. CloseConnection at the
                // end releases it separately from the test's own connection.
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable found = null;
                // Yes answers every box shown inside the block, the licence notice among them. The
                // collected texts are checked after the block.
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = NewAddress(settings, "Huber Bau GmbH");

                    // The details screen gets the address object held by the saved form, so the
                    // new contact is stored under that address's ID.
                    var details = new ZenlaVik.frmAdressDetails(settings, form.Adress);
                    details.SelectedComboValue = 0;
                    details.Show();
                    Click(details, "btnNew_Click");
                    Set(details, "ptxtSurname", "Mayrhofer");
                    Set(details, "ptxtForename", "Anna");
                    Click(details, "btnCheck_Click");
                    // Both forms are closed before the search opens, so the search reads only what
                    // the saves stored.
                    details.Close();
                    form.Close();

                    var search = (ZenlaVik.frmAdressSearching)ZenlaVik.AppRoutines.GetFormByName("frmAdressSearching", settings, "true");
                    // The search value is set before Show, and btnSearch_Click then runs the
                    // search on it.
                    search.msSearchValue = "Mayrhofer";
                    search.Show();
                    Click(search, "btnSearch_Click");
                    // The table is taken from the form's private field before Close.
                    found = Dialogs.Field<DataTable>(search, "mdtblRecords");
                    search.Close();
                });
                // DEMO: the info center (contacts) runs on a demo licence of its module.
                Assert.Contains(texts, t => t.StartsWith("Keine gültige Lizenz für das Modul Adressen Infocenter vorhanden !"));
                // The fresh database holds this one address only, so the unfiltered SELECT returns
                // it.
                Assert.Equal("Huber Bau GmbH", Scalar(con, "SELECT CompanyName1 FROM tblAdress"));
                // The sub-select ties the contact to the only address's ID, so a contact stored
                // under another address would not match.
                Assert.Equal("Anna", Scalar(con, "SELECT Forename FROM tblAdress_Contacts WHERE Surname = 'Mayrhofer' AND IdAdress = (SELECT ID FROM tblAdress)"));
                // Assert.Single fails unless the search yielded exactly one row, so a duplicate
                // hit from the contact join also fails the test.
                Assert.Equal("Huber Bau GmbH", ((DataRow)Assert.Single(found.Rows))["CompanyName1"]);
                settings.CloseConnection();
            }
        }
    

        // The search with "gesperrt" off: a blocked address whose name matches is not listed.
        [Fact]
        public void Address_Blocked_IsNotFoundByItsName()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Two rows share the leading search word and only the second has IsObstructed = 1.
                // The search must drop that row and keep the other.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1, IsObstructed) VALUES ('1', 'Huber Bau GmbH', 0), ('2', 'Huber Holz KG', 1)", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // Changed before the search screen opens, so that screen works with this value.
                settings.IniValues.AdressSearch_UseSplitString = false;
                DataTable found = null;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var search = (ZenlaVik.frmAdressSearching)ZenlaVik.AppRoutines.GetFormByName("frmAdressSearching", settings, "true");
                    search.msSearchValue = "Huber";
                    search.Show();
                    Click(search, "btnSearch_Click");
                    // Copy detaches the rows from the form's table before Close can clear or
                    // dispose it.
                    found = Dialogs.Field<DataTable>(search, "mdtblRecords").Copy();
                    search.Close();
                });
                Assert.Equal("Huber Bau GmbH", ((DataRow)Assert.Single(found.Rows))["CompanyName1"]);
                settings.CloseConnection();
            }
        }

        /// <summary>
        /// Creates, renames and deletes one address. The name is read between the save and the
        /// delete so that both states are checked.
        /// </summary>
        [Fact]
        public void Address_ChangedAndDeleted()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string changed = null;
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = NewAddress(settings, "Huber Bau GmbH");
                    Click(form, "btnEdit_Click");
                    Set(form, "ptxtCompanyName1", "Huber Holzbau GmbH");
                    Click(form, "btnCheck_Click");
                    // Read right after the edit's save, because the delete that follows removes
                    // the row.
                    changed = (string)Scalar(con, "SELECT CompanyName1 FROM tblAdress");
                    // The delete first asks a question. Yes confirms it, and that question is the
                    // only text collected.
                    Click(form, "btnDelete_Click");
                    form.Close();
                });
                Assert.Equal("Huber Holzbau GmbH", changed);
                Assert.Single(texts); // the question before deleting
                // Zero rows after the confirmed delete.
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblAdress")));
                settings.CloseConnection();
            }
        }

        // A name holding a word that also stands for an infinite number ("unendlich") is stored as typed.
        [Fact]
        public void Address_SavedWithTheWordUnendlichInItsName_KeepsIt()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The form is closed at once after NewAddress's save; the assertion reads the row
                // it stored.
                Dialogs.Answer(DialogResult.Yes, () => NewAddress(settings, "Holz unendlich GmbH").Close());
                Assert.Equal("Holz unendlich GmbH", Scalar(con, "SELECT CompanyName1 FROM tblAdress"));
                settings.CloseConnection();
            }
        }

        // A new address opened from the search (as its "new" opens it) that can't be saved (no search term):
        // the screen stays open and returns no ID.
        [Fact]
        public void Address_FromTheSearch_NotSaved_StaysOpenAndReturnsNoId()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                ZenlaVik.frmAdress form = null;
                // OK answers the message about the missing search term.
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // The flag is set before Show, so the form is opened as the search's "new"
                    // opens it.
                    form = new ZenlaVik.frmAdress(settings) { boDefaultAddFromSearching = true };
                    form.Show();
                    // Only the company name is filled in and the search term stays empty, so the
                    // save check fails.
                    Click(form, "btnNew_Click");
                    Set(form, "ptxtCompanyName1", "Huber Bau GmbH");
                    Click(form, "btnCheck_Click");
                });
                Assert.NotEmpty(texts); // the missing search term
                // IsDisposed false shows that the form did not close itself after the failed save.
                Assert.False(form.IsDisposed);
                // sSelectedIdAdress is the ID handed back to the search; it stays "" since nothing
                // was saved.
                Assert.Equal("", form.sSelectedIdAdress);
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblAdress")));
                // The form is still open at this point, so the test disposes it itself.
                form.Dispose();
                settings.CloseConnection();
            }
        }

        /// <summary>
        /// An appointment made from the address screen is stored for that address, found by the
        /// appointment search, and shows the address as a participant when it is read back.
        /// </summary>
        [Fact]
        public void Appointment_SavedFromTheAddressAndFoundByTheSearch()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable found = null, participants = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = NewAddress(settings, "Huber Bau GmbH");
                    // Registered before the menu handler opens the appointment form with
                    // ShowDialog. The fill sets the subject and saves.
                    WhenShown<ZenlaVik.frmAppointment>(appointment =>
                    {
                        Set(appointment, "ptxtSubject", "Baubesprechung");
                        Click(appointment, "btnCheck_Click");
                    });
                    // Bar item handlers in this file are called with null event args.
                    Dialogs.Call(form, "barItemAddAppointment_ItemClick", form, null);
                    form.Close();

                    // The constructor argument and the preset search value are enough: the table
                    // is read right after Show, without clicking search.
                    var search = new ZenlaVik.frmAppointmentSearching(settings, true) { msSearchValue = "Baubesprechung" };
                    search.Show();
                    found = Dialogs.Field<DataTable>(search, "mdtblRecords");
                    search.Close();
                    // opened again, it shows its participant
                    var again = new ZenlaVik.frmAppointment(settings, "");
                    // Scalar without WHERE is enough here because exactly one appointment exists.
                    again.RecordReadAndDisplay((string)Scalar(con, "SELECT ID FROM tblAppointments"), ZallaFen.ExHandler.enuExHandling.Ask);
                    participants = Dialogs.Field<DataTable>(again, "mdtblContacts");
                    again.Dispose();
                });
                Assert.Empty(texts);
                Assert.Single(found.Rows);
                // The first address in a fresh database gets ID 1, hence "1" as the participant
                // and as the appointment's IdAdress.
                Assert.Equal("1", Assert.Single(participants.Rows.Cast<DataRow>())["IdAdress"]);
                Assert.Equal("1", Scalar(con, "SELECT IdAdress FROM tblAppointments WHERE Subject = 'Baubesprechung'"));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void HistoryEntry_SavedFromTheAddressAndListed()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Seeds one activity type. Its Nr "1" is what the history form's type box is set
                // to, and its lettering is what the search row later shows.
                new MySqlCommand("INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('ADDHISTTYPE_0001', 'ADDHISTTYPE', '1', 'Telefonat')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable found = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = NewAddress(settings, "Huber Bau GmbH");
                    WhenShown<ZenlaVik.frmAdressHistory>(history =>
                    {
                        // "1" selects the seeded type by its Nr.
                        Set(history, "pcbiHistoryTypes", "1");
                        Set(history, "ptxtSubject", "Angebot besprochen");
                        // The begin time entered as text ends up as the time of day of
                        // DateOfReport.
                        Set(history, "cmbBeginsTime", "10:30");
                        Click(history, "btnOk_Click");
                    });
                    // This handler opens frmAdressHistory with ShowDialog, and the WhenShown fill
                    // runs inside that dialog's loop.
                    Dialogs.Call(form, "barItemAddHistory_ItemClick", form, null);
                    form.Close();

                    // The preset search value matches a word of the subject; the table is read
                    // right after Show.
                    var search = new ZenlaVik.frmAdressHistorySearching(settings, true) { msSearchValue = "besprochen" };
                    search.Show();
                    found = Dialogs.Field<DataTable>(search, "mdtblRecords");
                    search.Close();
                });
                // DEMO: the activities run on a demo licence of their module.
                Assert.StartsWith("Keine gültige Lizenz für das Modul Aktivitäten vorhanden !", texts[0]);
                var row = (DataRow)Assert.Single(found.Rows);
                Assert.Equal("1", row["IdAdress"].ToString());
                // HistoryType shows the type's lettering, not its Nr.
                Assert.Equal("Telefonat", row["HistoryType"]);
                // Only the time part is compared, because the test sets no date.
                Assert.Equal(new TimeSpan(10, 30, 0), Convert.ToDateTime(Scalar(con, "SELECT DateOfReport FROM tblAdress_History")).TimeOfDay);
                settings.CloseConnection();
            }
        }

        // An activity's report is stored as RTF and, for lists and searching, as plain text.
        [Fact]
        public void HistoryEntry_StoresItsReportAsPlainText()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                new MySqlCommand("INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('ADDHISTTYPE_0001', 'ADDHISTTYPE', '1', 'Besuch')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = NewAddress(settings, "Huber Bau GmbH");
                    WhenShown<ZenlaVik.frmAdressHistory>(history =>
                    {
                        Set(history, "pcbiHistoryTypes", "1");
                        Set(history, "ptxtSubject", "Baustelle");
                        // The report is set through the inner TextControl's Text, not by typing.
                        // The save must derive the plain text from that content.
                        Dialogs.Field<ZallaFen.Controls.IO.SDTextControl>(history, "sdTextControl1").TextControl.Text = "Heizung besichtigt";
                        Click(history, "btnOk_Click");
                    });
                    Dialogs.Call(form, "barItemAddHistory_ItemClick", form, null);
                    form.Close();
                });
                // Trim drops any line ends the plain text carries around the report.
                Assert.Equal("Heizung besichtigt", Scalar(con, "SELECT ReportPlain FROM tblAdress_History").ToString().Trim());
                settings.CloseConnection();
            }
        }

        // The address screens' own checks: a search term is required, the IBAN is checked, an
        // activity needs a type; nothing is saved.
        [Fact]
        public void AddressScreens_ShowTheirOwnMessages()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // An empty name leaves the search term empty, so NewAddress's save shows the
                    // required-field message as the first text.
                    var form = NewAddress(settings, "");
                    // An IBAN far too short to be valid. Its check produces the second text, in
                    // that order.
                    Set(form, "ptxtIBAN", "AT12 3456");
                    Click(form, "btnCheckIban_Click");
                    form.Close();

                    // A new activity record is created on the settings' connection and passed to
                    // the history form, instead of being opened from an address.
                    var activity = new ZenlaVik.Tables.Adress_History(settings.Connection);
                    activity.Add();
                    var history = new ZenlaVik.frmAdressHistory(settings, activity);
                    history.Show();
                    // An empty type makes OK refuse to save and show its own message.
                    Set(history, "pcbiHistoryTypes", "");
                    Click(history, "btnOk_Click");
                    history.Dispose();
                });
                Assert.Contains("Feld 'Matchcode' ist ein Pflichtfeld", texts[0]);
                Assert.StartsWith("Ungültiger IBAN!", texts[1]);
                Assert.Contains("Aktivitätstyp muss ausgewählt werden !", texts);
                // One query adds both counts, so 0 means that neither an address nor an activity
                // row was written.
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT (SELECT COUNT(*) FROM tblAdress) + (SELECT COUNT(*) FROM tblAdress_History)")));
                settings.CloseConnection();
            }
        }

        /// <summary>
        /// With the auto-assign setting on, copying a saved address stores a second address under
        /// the next free number with the same data.
        /// </summary>
        [Fact]
        public void Address_Copied_HasItsOwnNumberAndTheData()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The setting "Adressnummer beim Kopieren vergeben": the copy takes the next free number.
                settings.IniValues.Adress_AutoAssignIDonCopy = true;
                string shown = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = NewAddress(settings, "Huber Bau GmbH");
                    // With auto-assign on, the copy gets its number without an input box. The form
                    // then shows the new ID.
                    Click(form, "btnCopy_Click");
                    shown = Dialogs.Field<Control>(form, "ptxtId").Text;
                    form.Close();
                });
                // The array comparison demands exactly this message and no other text.
                Assert.Equal(new[] { "Datensatz wurde kopiert! Sie können diesen gleich bearbeiten." }, texts);
                // The first address is 1 in a fresh database, so the next free number is 2.
                Assert.Equal("2", shown);
                Assert.Equal("Huber Bau GmbH", Scalar(con, "SELECT CompanyName1 FROM tblAdress WHERE ID = '2'"));
                // The original and the copy both carry the matchcode NewAddress set from the
                // upper-cased name, so the count is 2.
                Assert.Equal(2L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblAdress WHERE Matchcode = 'HUBER BAU GMBH'")));
                settings.CloseConnection();
            }
        }

        // Without that setting the copy takes the number the user enters in the input box.
        [Fact]
        public void Address_CopiedUnderTheNumberEntered()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = NewAddress(settings, "Huber Bau GmbH");
                    // Registered before the copy, whose input box asks for the number. The fill
                    // enters 500 and presses OK.
                    WhenShown<ZallaFen.frmInputBox>(box =>
                    {
                        Set(box, "textBoxText", "500");
                        // PerformClick raises the button's Click the way a user click does.
                        Dialogs.Field<Button>(box, "buttonOK").PerformClick();
                    });
                    Click(form, "btnCopy_Click");
                    form.Close();
                });
                // No message box was shown while the copy went through under the number entered.
                Assert.Empty(texts);
                // The copy is found under the entered ID, which shows that the input box's value
                // became its key.
                Assert.Equal("Huber Bau GmbH", Scalar(con, "SELECT CompanyName1 FROM tblAdress WHERE ID = '500'"));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void ZipCodes_SavedForACountry()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                int listed = 0; // zip codes of the first country in the list (Deutschland)
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = new ZenlaVik.frmCountries_Zip(settings);
                    form.Show();
                    // PerformClick raises Click only when the button can be selected. This step
                    // therefore also needs New, and later Save, to be enabled at that moment.
                    Dialogs.Field<Button>(form, "btnNew").PerformClick();
                    Set(form, "ptxtZip", "4020");
                    Set(form, "ptxtCity", "Linz");
                    Dialogs.Field<Button>(form, "btnCheck").PerformClick();
                    // Counts the zip codes listed for the selected country after the save, so the
                    // new entry must appear in the list.
                    listed = Dialogs.Field<ZallaFen.Controls.IO.SDListBox>(form, "lstItems").ItemCount;
                    form.Close();
                });
                Assert.Empty(texts);
                Assert.Equal(1, listed);
                // Joining the country shortcut and the city checks that the zip was stored under
                // the first listed country, together with the city typed.
                Assert.Equal("DE Linz", Scalar(con, "SELECT CONCAT(Shortcut, ' ', City) FROM tblCities WHERE Zip = '4020'"));
                settings.CloseConnection();
            }
        }
            // VAT code 1 (20 %) and article A1 (100.00) for NewOffer.
        static void SeedArticle(MySqlConnection con)
        {
            // Both INSERTs go in one command separated by a semicolon. The VAT row comes first,
            // and the article refers to it through IdVAT.
            new MySqlCommand("INSERT INTO tblVAT_Settings (ID, ShortText, VAT) VALUES ('1', '20%', 20);" +
                "INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, SalesMeasure, SalesPriceFixed) VALUES ('A1', 'Pumpe', 1, 'Stk', 100)", con).ExecuteNonQuery();
        }

        // An offer of 3 x A1 (net 300.00) for the address, through the document screen's own code.
        static void NewOffer(ZenlaVik.AppSettings settings, string idAdress)
        {
            // The document type goes both into the constructor and into Tag as the text
            // IdDocType=10.
            var offer = new ZenlaVik.frmDocsMerchandise(settings, 10) { Tag = "IdDocType=10" };
            // InitializeDatas runs before RecordAdd, which creates the record on the initialized
            // screen.
            offer.InitializeDatas();
            // RecordAdd opens the document data dialog modally. Its OK is clicked once the dialog
            // shows, so RecordAdd can return.
            WhenShown<ZenlaVik.frmDocsMerchandise_Datas>(d => Click(d, "btnOk_Click"));
            offer.RecordAdd(idAdress);
            // A private method called by name. Three of A1 at 100 give the net 300.00 the sales
            // tests expect.
            Dialogs.Call(offer, "AddArticle", 0, "A1", 3.0, "A");
            // ThrowException makes a failed save throw instead of showing a box, and the assertion
            // also requires true.
            Assert.True(offer.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
            // The screen was never shown, so it is disposed rather than closed.
            offer.Dispose();
        }

        // Sales information per address (from the address screen, behind the CRM module's demo licence):
        // an offer made in the document screen for the address is summed up.
        [Fact]
        public void SalesInfo_SumsTheAddressDocuments()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                SeedArticle(con);
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string offers = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // A main window is created but not shown, and it is not kept.
                    new ZenlaVik.frmMain(settings);
                    var form = NewAddress(settings, "Huber Bau GmbH");
                    // The offer is for ID "1", the ID the fresh database gives the address just
                    // saved.
                    NewOffer(settings, "1");

                    WhenShown<ZenlaVik.frmAdressSalesInfo>(info =>
                    {
                        offers = Dialogs.Field<Label>(info, "lblOffersSum").Text;
                        info.Close();
                    });
                    // The CRM command opens frmAdressSalesInfo with ShowDialog. The fill reads the
                    // offer sum and closes the form.
                    Dialogs.Call(form, "barItemCRMInfo_ItemClick", form, null);
                    form.Close();
                });
                Assert.StartsWith("Keine gültige Lizenz für das Modul CRM vorhanden !", texts[0]);
                // 300.0.ToString("0.00") uses the current culture, like the label does, so the
                // comparison holds whatever the decimal separator. The currency symbol comes from
                // the settings.
                Assert.Equal("Summe: " + 300.0.ToString("0.00") + " " + settings.IniValues.CurrencySymbol1, offers);
                settings.CloseConnection();
            }
        }
    
        // The CRM screen as frmMain's menu opens it (behind the CRM module's demo licence): the
        // open offers of all addresses are summed up.
        [Fact]
        public void Crm_SumsTheOpenOffers()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                SeedArticle(con);
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string offers = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // The main window is kept here because the CRM menu handler is called on it.
                    var main = new ZenlaVik.frmMain(settings);
                    NewAddress(settings, "Huber Bau GmbH").Close();
                    NewOffer(settings, "1");
                    WhenShown<ZenlaVik.frmSalesInfo>(crm =>
                    {
                        offers = Dialogs.Field<Label>(crm, "lblOffersSum").Text;
                        crm.Close();
                    });
                    // The menu handler opens frmSalesInfo modally, and the WhenShown fill
                    // registered above reads its sum.
                    Dialogs.Call(main, "mnuSale_CRM_ItemClick", main, null);
                });
                Assert.StartsWith("Keine gültige Lizenz für das Modul CRM vorhanden !", texts[0]);
                Assert.Equal("Summe: " + 300.0.ToString("0.00") + " " + settings.IniValues.CurrencySymbol1, offers);
                settings.CloseConnection();
            }
        }
    
        // The address chooser of the serial letters (frmSelectAdress, as frmLetters opens it): the
        // address found and chosen is filled into the letter's company field before it is printed
        // (there is no printer under Mono: the print itself fails and the choice stays listed).
        [Fact]
        public void SelectAdress_FillsTheChosenAddressIntoTheLetter()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The letter is a separate text control holding one text field with ID 111. The
                // chooser receives it by ref and fills that field.
                var letter = new ZallaFen.Controls.IO.SDTextControl();
                letter.TextControl.TextFields.Add(new TXTextControl.TextField { ID = 111 });
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    NewAddress(settings, "Huber Bau GmbH").Close();
                    var docs = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, 1, 90, false);
                    var select = new ZenlaVik.frmSelectAdress(settings, docs, ref letter);
                    select.Show();
                    // The search term is put into the chooser's own search field before its search
                    // runs.
                    Set(select, "txtSuchfeld", "Huber");
                    Click(select, "btnSearch_Click");
                    var list = Dialogs.Field<ZallaFen.Controls.IO.SDDoubleListBox>(select, "sdDoubleListBox1");
                    // The first hit is selected and moved to the chosen list through the double
                    // list box's private AddSelected, as a user's add does.
                    list.ListBox1.SelectedIndex = 0;
                    Dialogs.Call(list, "AddSelected");
                    // Check takes the chosen address into the letter and then prints.
                    Click(select, "btnCheck_Click");
                    select.Close();
                }, 60, "DialogForm"); // the print dialog gets OK
                // The field's text is checked on the letter object itself, which holds the chosen
                // address's name even though the print failed.
                Assert.Equal("Huber Bau GmbH", letter.TextControl.TextFields[1].Text);
                settings.CloseConnection();
            }
        }
    
        // The serial letters' address chooser: two addresses without contacts (both rows have an
        // empty IdContact, the list's value member) are both taken; the same row is not taken twice.
        [Fact]
        public void SelectAdress_TakesTwoAddressesWithoutContacts()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                var letter = new ZallaFen.Controls.IO.SDTextControl();
                // These steps run outside Dialogs.Answer, so a message box would wait for input
                // and stall the test.
                new ZenlaVik.frmMain(settings);
                NewAddress(settings, "Huber Bau GmbH").Close();
                NewAddress(settings, "Huber Elektro").Close();
                var select = new ZenlaVik.frmSelectAdress(settings, new ZenlaVik.Tables.DocsMerchandise(settings.Connection, 1, 90, false), ref letter);
                select.Show();
                Set(select, "txtSuchfeld", "Huber");
                Click(select, "btnSearch_Click");
                var list = Dialogs.Field<ZallaFen.Controls.IO.SDDoubleListBox>(select, "sdDoubleListBox1");
                // Index 0, 1, then 0 again: the third add repeats the first row. It must not be
                // taken a second time, so two rows remain.
                foreach (int index in new[] { 0, 1, 0 })
                {
                    list.ListBox1.SelectedIndex = index;
                    Dialogs.Call(list, "AddSelected");
                }
                // Two rows show that both addresses were taken even though their IdContact values
                // are equal.
                Assert.Equal(2, list.dataTableSelectedItems.Rows.Count);
                select.Close();
                settings.CloseConnection();
            }
        }
    
        // A contact's category relation and privacy permission (frmAdressDetails' tabs, the permissions
        // behind the privacy register's demo licence) are saved and shown again for the contact.
        [Fact]
        public void ContactRelationsAndPrivacyPermissions_SavedAndReadBack()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // One contact class with ID 7 and one privacy relation with ID 1. Each becomes
                // item 0 of its checked list box.
                new MySqlCommand("INSERT INTO tblConstants (Grouping, ID, Nr, Lettering) VALUES ('ADRCONTACTCLASS', '7', '1', 'Einkauf');" +
                    "INSERT INTO tblPrivacy_Relations (ID, DescriptionLine1) VALUES (1, 'Newsletter')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                CheckState[] shown = null;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // Called with this module name before the details screen opens. Any box it
                    // shows is answered Yes.
                    settings.DemoLicenceHandler("Verfahrensverzeichnis");
                    var form = NewAddress(settings, "Huber Bau GmbH");
                    var details = new ZenlaVik.frmAdressDetails(settings, form.Adress) { SelectedComboValue = 0 };
                    details.Show();
                    Click(details, "btnNew_Click");
                    Set(details, "ptxtSurname", "Mayrhofer");
                    var categories = Dialogs.Field<DevExpress.XtraEditors.CheckedListBoxControl>(details, "lvwCategoriesContacts");
                    var privacy = Dialogs.Field<DevExpress.XtraEditors.CheckedListBoxControl>(details, "lvwPrivacyPermission");
                    // Checking item 0 of each list selects the seeded class and the seeded
                    // relation.
                    categories.Items[0].CheckState = CheckState.Checked;
                    privacy.Items[0].CheckState = CheckState.Checked;
                    // The save stores the contact together with its class relation and its
                    // permission.
                    Click(details, "btnCheck_Click");
                    details.Close();

                    // A new details screen reads the contact back from the database, so the states
                    // shown come from the stored rows and not from the first form.
                    details = new ZenlaVik.frmAdressDetails(settings, form.Adress) { SelectedComboValue = 0 };
                    details.Show();
                    shown = new[] { Dialogs.Field<DevExpress.XtraEditors.CheckedListBoxControl>(details, "lvwCategoriesContacts").Items[0].CheckState,
                        Dialogs.Field<DevExpress.XtraEditors.CheckedListBoxControl>(details, "lvwPrivacyPermission").Items[0].CheckState };
                    details.Close();
                    form.Close();
                });
                // The relation row links the contact table's class field to the constant's ID 7.
                Assert.Equal("7", Scalar(con, "SELECT TargetId FROM tblRelations WHERE SourceTable = 'tblAdress_Contacts' AND SourceField = 'class'"));
                // TypeOfContact 1 and the contact's IdAuto identify the permission. The sub-select
                // works because only one contact exists.
                Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblPrivacy_Permissions WHERE IsChecked = 1 AND TypeOfContact = 1 AND IdContact = (SELECT IdAuto FROM tblAdress_Contacts)")));
                Assert.Equal(new[] { CheckState.Checked, CheckState.Checked }, shown);
                settings.CloseConnection();
            }
        }
    
        // The personal contacts (frmMyContacts, as the office screen opens it for a new entry): the
        // address's contacts are listed and the chosen one is linked to the employee's entry.
        [Fact]
        public void MyContacts_ListsTheAddressContacts()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // One address and two of its contacts are inserted directly, and the database
                // assigns their IdAuto.
                new MySqlCommand("INSERT INTO tblAdress (ID, Matchcode, CompanyName1) VALUES ('1', 'HUBER', 'Huber Bau GmbH');" +
                    "INSERT INTO tblAdress_Contacts (IdAdress, Forename, Surname) VALUES ('1', 'Anna', 'Mayrhofer'), ('1', 'Karl', 'Berger')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string[] listed = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var my = new ZenlaVik.frmMyContacts(settings, "ADMIN");
                    my.RecordAdd();
                    my.Show();
                    // Enters the address ID and reads the address, which fills pcmbContacts with
                    // that address's contacts.
                    Set(my, "ptxtIdAdress", "1");
                    Assert.True(my.AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling.Show));
                    var contacts = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(my, "pcmbContacts");
                    // The list starts with the entry for a new contact. The two contacts follow in
                    // the order the assertion fixes, the one inserted last first.
                    listed = contacts.Properties.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                    // SelectedValue takes the chosen contact's IdAuto, which is how the new entry
                    // links to it.
                    contacts.SelectedValue = Scalar(con, "SELECT IdAuto FROM tblAdress_Contacts WHERE Surname = 'Mayrhofer'");
                    Click(my, "btnCheck_Click");
                });
                Assert.Empty(texts);
                Assert.Equal(new[] { "-Neuer Kontakt-", "Karl Berger", "Anna Mayrhofer" }, listed);
                // The saved entry stores the chosen contact's IdAuto in IdContact and the user
                // passed to the constructor in IdEmployee.
                Assert.Equal("ADMIN", Scalar(con, "SELECT IdEmployee FROM tblAdress_Contacts WHERE IdContact = (SELECT IdAuto FROM tblAdress_Contacts WHERE Surname = 'Mayrhofer')"));
                settings.CloseConnection();
            }
        }

        // A new personal contact with its address number, mail and note: the address is read into the
        // screen and the contact stores the number, the mail and the note as typed.
        [Fact]
        public void MyContacts_StoresTheAddressNumberMailAndNote()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Only the address carries City. The contact must take it from the address that is
                // read in, because the test never enters it.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1, City) VALUES ('1', 'Huber Bau GmbH', 'Linz')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var my = new ZenlaVik.frmMyContacts(settings, "ADMIN");
                    my.RecordAdd();
                    my.Show();
                    Set(my, "ptxtIdAdress", "1");
                    Assert.True(my.AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling.Show));
                    Set(my, "ptxtSurname", "Huber");
                    Set(my, "ptxtlEMailBusiness", "maria@huber.test");
                    Set(my, "ptxtNotice", "ruft zurück");
                    Click(my, "btnCheck_Click");
                });
                Assert.Empty(texts);
                // A reader over the single matching row, disposed before the connection is closed.
                using (var r = new MySqlCommand("SELECT IdAdress, City, EmailBusiness, Notice FROM tblAdress_Contacts WHERE Surname = 'Huber'", con).ExecuteReader())
                {
                    Assert.True(r.Read());
                    // City comes from the address read in; the number, the mail and the note are
                    // stored as they were entered.
                    Assert.Equal(new object[] { "1", "Linz", "maria@huber.test", "ruft zurück" }, new object[] { r[0], r[1], r[2], r[3] });
                }
                settings.CloseConnection();
            }
        }
            /// <summary>
            /// One loopback prefix shared by both web-service tests. xUnit runs the tests of one
            /// class one after another, so the port is never bound twice at once.
            /// </summary>
            const string Local = "http://127.0.0.1:18963/";

        // A loopback web service: answers every request with answer(request URL, request body).
        static HttpListener Serve(string contentType, Func<string, string, string> answer)
        {
            // HttpListener needs the prefix to end with a slash. Start throws if another process
            // already holds the port.
            var listener = new HttpListener();
            listener.Prefixes.Add(Local);
            listener.Start();
            // The accept loop is handed to LocalServers.Run, and GetContext blocks until the
            // screen's request arrives.
            LocalServers.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    // Disposing the listener at the end of the caller's using makes a waiting
                    // GetContext throw, which ends the loop.
                    try { ctx = listener.GetContext(); } catch { return; }
                    // The request body is read whole as text with StreamReader's default UTF-8 and
                    // passed to answer with the raw URL. The reply is encoded as UTF-8, matching
                    // the charset in both content types the tests pass.
                    byte[] bytes = Encoding.UTF8.GetBytes(answer(ctx.Request.RawUrl, new StreamReader(ctx.Request.InputStream).ReadToEnd()));
                    ctx.Response.ContentType = contentType;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    // Close sends the response; without it the program's request would keep
                    // waiting.
                    ctx.Response.Close();
                }
            });
            // Returned so that the caller's using stops the server once its block ends.
            return listener;
        }

        // The address screen's VAT-number check asks the EU's VIES service (IniValues.VatCheckUrl, a
        // loopback server here) and shows the registered name and address of a valid number.
        [Fact]
        public void VatNumberCheck_ShowsTheRegisteredNameAndAddress()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // Points the check at the loopback server's vies path.
                settings.IniValues.VatCheckUrl = Local + "vies";
                string asked = null;
                List<string> texts;
                using (Serve("text/xml; charset=utf-8", (url, body) =>
                {
                    // Captures the SOAP request the program sent, for the assertions on its
                    // fields.
                    asked = body;
                    // A valid answer carrying a name and an address. The program's message is
                    // built from these two elements.
                    return "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><checkVatResponse xmlns=\"urn:ec.europa.eu:taxud:vies:services:checkVat:types\">" +
                        "<countryCode>AT</countryCode><vatNumber>U12345678</vatNumber><requestDate>2024-05-02+02:00</requestDate><valid>true</valid>" +
                        "<name>Huber Bau GmbH</name><address>Hauptstraße 1, 1010 Wien</address></checkVatResponse></soap:Body></soap:Envelope>";
                }))
                {
                    texts = Dialogs.Answer(DialogResult.Yes, () =>
                    {
                        var form = NewAddress(settings, "Huber Bau GmbH");
                        Set(form, "pcbiIdCountry", "40");
                        // A number with a space after the country prefix. The assertions on the
                        // request expect the first two letters as the country code and the rest
                        // without the space as the VAT number: from "ATU 12345678" to AT and
                        // U12345678.
                        Set(form, "ptxtTaxID", "ATU 12345678");
                        Click(form, "btnCheckVat_Click");
                        form.Close();
                    });
                }
                Assert.Contains("<countryCode>AT</countryCode>", asked);
                Assert.Contains("<vatNumber>U12345678</vatNumber>", asked);
                // The message joins the validity line, the name line and the address line with
                // Environment.NewLine.
                Assert.Contains("Gültige UID Nummer." + Environment.NewLine + "Firmenname: Huber Bau GmbH" + Environment.NewLine + "Adresse: Hauptstraße 1, 1010 Wien", texts);
                settings.CloseConnection();
            }
        }

        // The address screen's coordinates command asks the OpenStreetMap geocoder (IniValues.GeocodingUrl,
        // a loopback server here) for street, zip and city, and stores the first hit on the saved address.
        [Fact]
        public void Coordinates_GeocodedAndStoredOnTheAddress()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                settings.IniValues.GeocodingUrl = Local + "search";
                string asked = null;
                using (Serve("application/json; charset=utf-8", (url, body) =>
                {
                    // The geocoder is asked with a GET, so the raw URL with its query string is
                    // captured rather than the body.
                    asked = url;
                    // One hit whose lat and lon are JSON strings. They must be parsed into the
                    // stored decimal columns.
                    return "[{\"lat\":\"48.2081743\",\"lon\":\"16.3738189\",\"display_name\":\"Hauptstraße 1, 1010 Wien\"}]";
                }))
                {
                    Dialogs.Answer(DialogResult.OK, () =>
                    {
                        var form = NewAddress(settings, "Huber Bau GmbH");
                        Set(form, "ptxtStreet", "Hauptstraße 1");
                        Set(form, "ptxtZip", "1010");
                        Set(form, "pcmbCity", "Wien");
                        Dialogs.Call(form, "barItemCoordinates_ItemClick", form, null);
                        form.Close();
                    }, 60, "frmObjectProperty");
                }
                Assert.StartsWith("/search?format=json", asked);
                // Street, zip and city are joined with ", " and escaped as one value of q, so the
                // space and the non-ASCII letter appear percent-encoded.
                Assert.Contains("q=" + Uri.EscapeDataString("Hauptstraße 1, 1010, Wien"), asked);
                // Decimal literals compare exactly, so the stored columns must keep all seven
                // decimal places.
                Assert.Equal(48.2081743m, Convert.ToDecimal(Scalar(con, "SELECT Latitude FROM tblAdress")));
                Assert.Equal(16.3738189m, Convert.ToDecimal(Scalar(con, "SELECT Longitude FROM tblAdress")));
                settings.CloseConnection();
            }
        }

        // Stammdaten > Mitarbeiter, New: the zip typed into the Plz box is stored with the employee.
        [Fact]
        public void Employee_NewWithZip_StoresTheZip()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    // PerformClick on the bar item runs the menu command on the main window. The
                    // command opens the employees form, which is then taken as the last open form
                    // of its type.
                    Dialogs.Field<DevExpress.XtraBars.BarItem>(main, "mnuDatas_Employees").PerformClick();
                    // Last() throws if the menu command opened no employees form.
                    var employees = Application.OpenForms.OfType<ZenlaVik.frmEmployees>().Last();
                    Click(employees, "btnNew_Click");
                    Set(employees, "ptxtSurname", "Berger");
                    Set(employees, "ptxtForename", "Anna");
                    Set(employees, "ptxtShortcut", "ABE");
                    Set(employees, "ptxtZip", "4020");
                    Click(employees, "btnCheck_Click");
                    employees.Close();
                    // The main window was never shown, so it is disposed rather than closed.
                    main.Dispose();
                });
                Assert.Equal("4020", Scalar(con, "SELECT Zip FROM tblEmployees WHERE Shortcut = 'ABE'"));
                settings.CloseConnection();
            }
        }

        // Adressen: an address found by the search and shown shows its Ort; changed and saved, it keeps its City.
        [Fact]
        public void Address_Shown_ShowsItsCityAndKeepsItWhenChanged()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Zip and City are stored directly. The screen must show the City in its city
                // combo and keep it on save.
                new MySqlCommand("INSERT INTO tblAdress (ID, Matchcode, CompanyName1, Zip, City) VALUES ('1', 'HUBERBAU', 'Huber Bau GmbH', '4020', 'Linz')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string shown = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (ZenlaVik.frmAdress)ZenlaVik.AppRoutines.GetFormByName("frmAdress", settings);
                    form.Show();
                    // Return in the search field opens the search as a dialog. The fill
                    // double-clicks the grid to take its only hit into the address screen.
                    WhenShown<ZenlaVik.frmAdressSearching>(search => Dialogs.Call(search, "grdRecords_DoubleClick", search, EventArgs.Empty));
                    Set(form, "txtSuchfeld", "Huber");
                    // A Return key char makes the search field start the search, as typing Return
                    // does.
                    Dialogs.Call(form, "txtSuchfeld_KeyPress", form, new KeyPressEventArgs('\r'));
                    shown = Dialogs.Field<Control>(form, "pcmbCity").Text;
                    Click(form, "btnEdit_Click");
                    Set(form, "ptxtCompanyName1", "Huber Bau GmbH und Co KG");
                    Click(form, "btnCheck_Click");
                    form.Close();
                });
                Assert.Equal("Linz", shown);
                // The row is read by its new name, which proves that the saved row still holds the
                // city.
                Assert.Equal("Linz", Scalar(con, "SELECT City FROM tblAdress WHERE CompanyName1 = 'Huber Bau GmbH und Co KG'"));
                settings.CloseConnection();
            }
        }

        // Keys as the display sends them: to the window that has the keyboard focus; a tab as its key press.
        static void Type(string text)
        {
            // XplatUI is internal to Mono's System.Windows.Forms and is reached by reflection. On
            // an assembly without that type, GetType returns null and the call below throws.
            Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            // Static members of any visibility, so internal ones are found as well.
            var flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
            // Each char is posted to the window GetFocus reports at that moment. A tab goes as
            // message 0x0100 (key down) with key code 9; any other char, Return's 13 among them,
            // goes as 0x0102 (char) with the char as wParam and a repeat count of 1 as lParam.
            // Because the messages are posted, they are handled after the step returns.
            foreach (char c in text)
                xplat.GetMethods(flags).First(m => m.Name == "PostMessage" && m.GetParameters().Length == 4).Invoke(null, new object[] { xplat.GetMethod("GetFocus", flags).Invoke(null, null), Enum.ToObject(typeof(Control).Assembly.GetType("System.Windows.Forms.Msg"), c == '\t' ? 0x0100 : 0x0102), (IntPtr)c, (IntPtr)1 });
        }

        // Runs the steps one by one while the form runs, each once the program waits for input (not in a dialog's loop).
        static void RunSteps(Form form, params Action[] steps)
        {
            // Index of the next step; the idle handler advances it by one each time it runs a
            // step.
            int step = 0;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Skips idle calls raised inside a ShowDialog or message box loop, so no step runs
                // while a dialog is waiting. The step stays pending until the form's own loop goes
                // idle again.
                if (new System.Diagnostics.StackTrace().GetFrames().Any(f => f.GetMethod()?.Name == "ShowDialog" || f.GetMethod()?.DeclaringType == typeof(MessageBox)))
                    return;
                // Unsubscribes before the last step, so that step can close the form without a
                // further idle call reading past the end of steps. Callers pass at least one step.
                if (step == steps.Length - 1) Application.Idle -= idle;
                // One step per idle call: the keys a step posts are handled before the next idle,
                // so each step types into whatever field the previous tab moved the focus to.
                steps[step++]();
            };
            Application.Idle += idle;
            // Application.Run blocks until the last step closes the form, so the whole sequence
            // runs inside the Dialogs.Answer call.
            Application.Run(form);
        }

        // Adressen, Neu: Name 1, Name 2, Straße, PLZ 8010 and Ort typed with Tab between them. The zip lookup's missing zip
        // database is told once, the PLZ that was left keeps not the focus, and all typed is stored.
        [Fact]
        public void NewAddress_FieldsTypedWithTab_AreStored()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (ZenlaVik.frmAdress)ZenlaVik.AppRoutines.GetFormByName("frmAdress", settings);
                    // The steps are: New and the search term, then each field typed with a
                    // trailing tab that moves the focus on, then save and close.
                    RunSteps(form, () =>
                    {
                        Click(form, "btnNew_Click");
                        Set(form, "ptxtSuchbegriff", "GRAZBAU");
                        // Typed into whichever control has the focus after New, which must be the
                        // first name field for the assertion to hold.
                        Type("Grazer Bau GmbH\t");
                    }, () => Type("Bau\t"), () => Type("Hauptplatz 1\t"), () => Type("8010\t"), () => Type("Graz"),
                    () => { Click(form, "btnCheck_Click"); form.Close(); });
                });
                // An "Object reference" text would mean a NullReferenceException shown in a
                // message box while a field was being left.
                Assert.DoesNotContain(texts, t => t.Contains("Object reference"));
                // Exactly one text starts with the OleDb notice: the zip lookup's failure is
                // reported once and not again when later fields are left.
                Assert.Single(texts, t => t.StartsWith("OleDb is not implemented."));
                // CONCAT_WS joins the five columns with spaces, giving one string to compare; any
                // NULL column is left out.
                Assert.Equal("Grazer Bau GmbH Bau Hauptplatz 1 8010 Graz", Scalar(con, "SELECT CONCAT_WS(' ', CompanyName1, CompanyName2, Street, Zip, City) FROM tblAdress"));
                settings.CloseConnection();
            }
        }

        // Adressen: "Huber" typed into the Suche field of the fresh window and Return find only Huber among three.
        [Fact]
        public void Search_TypedIntoTheSearchField_FindsTheAddress()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Three addresses, of which only one matches the search word, so a search that
                // lists more than one hit fails.
                new MySqlCommand("INSERT INTO tblAdress (ID, Matchcode, CompanyName1) VALUES ('1', 'GRAZBAU', 'Grazer Bau GmbH'), ('2', 'HUBER', 'Huber Bau GmbH'), ('3', 'MAIER', 'Maier Holz KG')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable found = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (ZenlaVik.frmAdress)ZenlaVik.AppRoutines.GetFormByName("frmAdress", settings);
                    // The table is copied before Cancel closes the search dialog.
                    WhenShown<ZenlaVik.frmAdressSearching>(search => { found = Dialogs.Field<DataTable>(search, "mdtblRecords").Copy(); Click(search, "btnCancel_Click"); });
                    // Typing goes to the focused search field of the fresh window. Return opens
                    // the search dialog, where the WhenShown fill runs, and the next step closes
                    // the address screen.
                    RunSteps(form, () => Type("Huber\r"), () => form.Close());
                });
                Assert.Equal("Huber Bau GmbH", ((DataRow)Assert.Single(found.Rows))["CompanyName1"]);
                settings.CloseConnection();
            }
        }

        // Ctrl+A on the address screen before any address is shown opens the activity without an
        // error box (it displayed the record that was not read).
        [Fact]
        public void Activity_ByCtrlA_OnTheEmptyAddressScreen_ShowsNoError()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                bool shown = false;
                // No answers every box the screen shows.
                List<string> texts = Dialogs.Answer(DialogResult.No, () =>
                {
                    var form = (ZenlaVik.frmAdress)ZenlaVik.AppRoutines.GetFormByName("frmAdress", settings);
                    form.Show();
                    WhenShown<ZenlaVik.frmAdressHistory>(history => { shown = true; Click(history, "btnCancel_Click"); });
                    // The KeyDown handler is called directly with Control+A on a screen that has
                    // read no record.
                    Dialogs.Call(form, "frmAdress_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.A));
                    form.Close();
                });
                // The flag proves that the activity form opened despite there being no record.
                Assert.True(shown);
                Assert.DoesNotContain(texts, t => t.Contains("Object reference"));
                settings.CloseConnection();
            }
        }

        // An appointment from the address with the meeting room chosen from the list Besprechungsräume:
        // the room's name is stored as the place.
        [Fact]
        public void Appointment_MeetingRoomChosenFromTheList_IsStoredByItsName()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // One meeting room constant; it becomes an entry of pcmbLocations.
                new MySqlCommand("INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('MEETINGROOMS_0001', 'MEETINGROOMS', 1, 'Besprechungsraum Linz')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = NewAddress(settings, "Huber Bau GmbH");
                    WhenShown<ZenlaVik.frmAppointment>(appointment =>
                    {
                        Set(appointment, "ptxtSubject", "Baubesprechung");
                        var rooms = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(appointment, "pcmbLocations");
                        // ItemCount - 1 picks the last entry, which the assertion requires to be
                        // the seeded room.
                        rooms.SelectedIndex = rooms.ItemCount - 1;
                        Click(appointment, "btnCheck_Click");
                    });
                    Dialogs.Call(form, "barItemAddAppointment_ItemClick", form, null);
                    form.Close();
                });
                Assert.Empty(texts);
                // Location must hold the room's lettering, not the constant's ID or Nr.
                Assert.Equal("Besprechungsraum Linz", Scalar(con, "SELECT Location FROM tblAppointments WHERE Subject = 'Baubesprechung'"));
                settings.CloseConnection();
            }
        }

        // Zahlungsbedingung 1 (list Zahlungsbedingungen) chosen on the address screen: an offer for the
        // address takes its text as the document's payment terms.
        [Fact]
        public void PaymentTerms_ChosenOnTheAddress_AreTakenIntoTheOffer()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                SeedArticle(con);
                // The text keeps its braced placeholder, and the assertion expects it unchanged in
                // the document.
                new MySqlCommand("INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PAYMENT_0001', 'PAYMENT', 1, 'Zahlbar innerhalb {Nettotage} Tagen ohne Abzug')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = NewAddress(settings, "Huber Bau GmbH");
                    Click(form, "btnEdit_Click");
                    // "1" selects the seeded payment terms by their Nr.
                    Set(form, "pcmbIdTermsOfPayment", "1");
                    Click(form, "btnCheck_Click");
                    form.Close();
                    // The offer is made after the address and its terms are saved, so RecordAdd
                    // can take them from the address.
                    NewOffer(settings, "1");
                });
                // Converted to int so the comparison does not depend on the column's exact type.
                Assert.Equal(1, Convert.ToInt32(Scalar(con, "SELECT IdTermsOfPayment FROM tblAdress WHERE ID = '1'")));
                Assert.Equal("Zahlbar innerhalb {Nettotage} Tagen ohne Abzug", Scalar(con, "SELECT TermsOfPayment FROM tblDocs WHERE IdAdress = '1'"));
                settings.CloseConnection();
            }
        }

        // A personal contact linked to a stored contact of the address that has its own address (not
        // the company's): opened and saved again, it stays linked to that contact.
        [Fact]
        public void MyContacts_LinkToAContactWithItsOwnAddress_IsKeptOnSave()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Contact 5 belongs to the address and has UseCompanyAdress 0. Row 6 is the
                // employee's personal entry that links to it through IdContact '5'.
                new MySqlCommand("INSERT INTO tblAdress (ID, Matchcode, CompanyName1) VALUES ('1', 'HUBER', 'Huber Bau GmbH');" +
                    "INSERT INTO tblAdress_Contacts (IdAuto, IdAdress, Forename, Surname, UseCompanyAdress) VALUES (5, '1', 'Anna', 'Mayrhofer', 0);" +
                    "INSERT INTO tblAdress_Contacts (IdAuto, IdAdress, IdContact, IdEmployee, Surname) VALUES (6, '1', '5', 'ADMIN', 'Mayrhofer')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var my = new ZenlaVik.frmMyContacts(settings, "ADMIN");
                    // Entry 6 is read and switched to edit without any change, so only the save
                    // itself could alter IdContact.
                    Assert.True(my.RecordReadAndDisplay("6", ZallaFen.ExHandler.enuExHandling.Show));
                    my.RecordEdit();
                    my.Show();
                    Click(my, "btnCheck_Click");
                });
                Assert.Empty(texts);
                // The link to contact 5 survives the save.
                Assert.Equal("5", Scalar(con, "SELECT IdContact FROM tblAdress_Contacts WHERE IdAuto = 6"));
                settings.CloseConnection();
            }
        }

        // Kontakte, Import > VCard of a card with a mail: the contact is stored with the mail.
        [Fact]
        public void Contact_VCardImport_StoresTheMail()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The card is written into the application folder, and the file dialog is answered
                // with this path.
                string file = ZenlaVik.AppSettings.AppPath + "Karte.vcf";
                // A minimal vCard 3.0 with CRLF line ends: N carries surname and forename
                // separated by semicolons, and EMAIL the mail without a type.
                File.WriteAllText(file, "BEGIN:VCARD\r\nVERSION:3.0\r\nN:Mayrhofer;Anna;;;\r\nEMAIL:anna@huber.test\r\nEND:VCARD\r\n");
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = NewAddress(settings, "Huber Bau GmbH");
                    var details = new ZenlaVik.frmAdressDetails(settings, form.Adress) { SelectedComboValue = 0 };
                    details.Show();
                    // Set up before the import so that the next file dialog gets this file.
                    CashBoxTests.WhenFileDialog(file);
                    Dialogs.Call(details, "barItemImportVCard_ItemClick", details, null);
                    details.Close();
                    form.Close();
                });
                // The card's untyped EMAIL is stored as the business mail.
                Assert.Equal("anna@huber.test", Scalar(con, "SELECT EmailBusiness FROM tblAdress_Contacts WHERE Surname = 'Mayrhofer'"));
                settings.CloseConnection();
            }
        }

        // Kontakte, Export > VCard of a contact with a business mail, a business and a private street
        // but no country chosen for either: the card is written with the mail and both streets.
        [Fact]
        public void Contact_VCardExportWithoutCountries_WritesTheCard()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string file = ZenlaVik.AppSettings.AppPath + "Anna Mayrhofer.vcf";
                // File.Delete does nothing when the file is missing. Deleting first makes the
                // assertions read the file this test writes.
                File.Delete(file);
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = NewAddress(settings, "Huber Bau GmbH");
                    // The contact is inserted directly with the form's address ID, so both country
                    // columns stay empty.
                    new MySqlCommand("INSERT INTO tblAdress_Contacts (IdAdress, Forename, Surname, EmailBusiness, Street, StreetPrivat) VALUES ('" + form.Adress.ID + "', 'Anna', 'Mayrhofer', 'anna@huber.test', 'Hauptplatz 1', 'Gartenweg 3')", con).ExecuteNonQuery();
                    var details = new ZenlaVik.frmAdressDetails(settings, form.Adress) { SelectedComboValue = 0 };
                    details.Show();
                    var tree = Dialogs.Field<ZallaFen.Controls.IO.SDTreeList>(details, "tvwDetails");
                    // The first node is focused so that the export writes that contact.
                    tree.FocusedNode = tree.Nodes[0];
                    CashBoxTests.WhenFileDialog(file);
                    Dialogs.Call(details, "barItemVCardExport_ItemClick", details, null);
                    details.Close();
                    form.Close();
                });
                // ReadAllText throws if the export wrote no file.
                string card = File.ReadAllText(file);
                Assert.Contains("Hauptplatz 1", card);
                Assert.Contains("Gartenweg 3", card);
                Assert.Contains("anna@huber.test", card);
                settings.CloseConnection();
            }
        }

        // An activity saved by its e-mail button and changed afterwards: closing asks to save, and
        // the change answered with Yes is stored.
        [Fact]
        public void HistoryEntry_ChangedAfterTheEmailSave_IsSavedOnClosing()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                new MySqlCommand("INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('ADDHISTTYPE_0001', 'ADDHISTTYPE', '1', 'Besuch')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var activity = new ZenlaVik.Tables.Adress_History(settings.Connection);
                    activity.Add();
                    var history = new ZenlaVik.frmAdressHistory(settings, activity);
                    history.Show();
                    Set(history, "pcbiHistoryTypes", "1");
                    Set(history, "ptxtSubject", "Baustelle");
                    var text = Dialogs.Field<ZallaFen.Controls.IO.SDTextControl>(history, "sdTextControl1").TextControl;
                    text.Text = "Heizung besichtigt";
                    // The e-mail button saves the record with the text set just before.
                    Click(history, "btnEmail_Click");
                    // Changed after that save, so the form holds unsaved changes.
                    text.Text = "Ventil getauscht";
                    // Cancel asks whether to save, and Yes stores the new text, which the
                    // assertion reads back.
                    Click(history, "btnCancel_Click");
                });
                Assert.Equal("Ventil getauscht", Scalar(con, "SELECT ReportPlain FROM tblAdress_History").ToString().Trim());
                settings.CloseConnection();
            }
        }
    }
}
