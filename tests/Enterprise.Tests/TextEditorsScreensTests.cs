/*
 * Drives the program's text editor screens end to end, each test starting the main program against
 * a fresh database and pointing TemplatesPath at the templates beside the test binaries. Forms are
 * opened through AppRoutines.GetFormByName or constructed directly, and their private handlers are
 * invoked by name with Dialogs.Call instead of real clicks. A handler that opens a modal dialog
 * blocks until that dialog closes. So before calling it, a test hooks an Application.Idle handler
 * that finds the visible dialog among the open forms, unhooks itself, and fills, confirms or
 * cancels the dialog. Each body runs inside Dialogs.Answer, which is given the DialogResult for
 * the boxes that come up and returns texts the tests check. Results are read back from the
 * editor's text box lines, the database and the written files.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // The screens with a text editor (TX Text Control stand-in): letter, mail, the template
    // designer and FormGenerator's preview show their document (the templates the build ships
    // beside the program), and what is typed is saved; a document's PDF export writes it.
    [Collection("Database")]
    public class TextEditorsScreensTests
    {
        /// <summary>
        /// The path ends in a slash because callers append file names directly, as in Shipped +
        /// "Standard.letter" or Shipped + "Fields/".
        /// </summary>
        static readonly string Shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";

        // What the editor shows: the lines of the text box itself, not the document behind it.
        static string Shown(TXTextControl.TextControl tx)
        {
            // The cast reads the WinForms text box lines the user sees, and joining them with "\n"
            // lets asserts match across lines, e.g. "Ringstrasse 5\n1010 Wien".
            return string.Join("\n", ((TextBoxBase)tx).Lines);
        }

        // Typing into the editor: the text box's own insert at the end, as a keystroke does.
        static void Type(TXTextControl.TextControl tx, string text)
        {
            ((TextBoxBase)tx).Select(((TextBoxBase)tx).Lines.Sum(l => l.Length + 1) - 1, 0);
            ((TextBoxBase)tx).SelectedText = text;
        }

        // A letter (menu: correspondence, letter) from the shipped standard template: once the head data
        // dialog that New opens is closed the editor has the keyboard focus and shows the template with
        // the address filled in, and a line typed into it is saved in the letter's file.
        [Fact]
        public void Letter_ShowsItsTextAndSavesWhatIsTyped()
        {
            // The using block closes the test's own connection to the fresh database after the
            // asserts. settings.CloseConnection closes the program's connection separately.
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // Address 4711 is the one the head data dialog is given below. Its street, zip and
                // city are what the shown letter is checked for.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1, Street, Zip, City) VALUES ('4711', 'Eva Bau', 'Ringstrasse 5', '1010', 'Wien')", con).ExecuteNonQuery();
                // With DocPath set to {AppPath}Docs/, the letter's file is written under the
                // program's path, where the test reads it back as app + "Docs/...".
                new MySqlCommand("UPDATE tblDocs_Ids SET DocPath='{AppPath}Docs/'", con).ExecuteNonQuery();
                string app = ZenlaVik.AppSettings.AppPath;
                ZenlaVik.AppSettings.TemplatesPath = Shipped;
                string shown = null;
                bool focused = false;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // "90" opens the screen for document type 90, the IdDocType that the tblDocs
                    // queries below filter on.
                    var form = (ZenlaVik.frmLetters)ZenlaVik.AppRoutines.GetFormByName("frmLetters", settings, "90");
                    form.Show();
                    // The variable is declared null first so the lambda can refer to itself and
                    // unhook. Until the dialog is visible, every idle tick just returns.
                    EventHandler datas = null;
                    datas = (s, e) =>
                    {
                        Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ZenlaVik.frmLetters_Datas && f.Visible);
                        if (dlg == null) return;
                        // Unhooking before acting keeps this handler from filling or confirming
                        // the same dialog a second time on a later idle tick.
                        Application.Idle -= datas;
                        Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(dlg, "ptxtIdAdress").Text = "4711";
                        Dialogs.Call(dlg, "btnOk_Click", dlg, EventArgs.Empty);
                    };
                    Application.Idle += datas;
                    // New opens the head data dialog and waits for it. The dialog's message loop
                    // raises Idle, so the handler above fills and confirms it, and only then does
                    // this call go on to load the template into the editor.
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    TXTextControl.TextControl tx = form.SDTextControl.TextControl;
                    focused = tx.Focused; // the head data dialog closed, the keys go into the letter again
                    shown = Shown(tx);
                    Type(tx, "Mit freundlichen Gruessen");
                    // Saving here creates tblDocs row IdDoc 1, the first on a fresh database, and
                    // the letter's rtf file read below.
                    Dialogs.Call(form, "btnCheck_Click", form, EventArgs.Empty);
                    form.Close();
                });
                Assert.True(focused);
                Assert.Contains("Eva Bau\n", shown);
                Assert.Contains("Ringstrasse 5\n1010 Wien", shown);
                Assert.Contains(DateTime.Today.ToShortDateString() + "\n", shown); // the date without a time
                // IdAdress in the stored row shows that the address typed into the head data
                // dialog reached the letter.
                Assert.Equal("4711", Convert.ToString(new MySqlCommand("SELECT IdAdress FROM tblDocs WHERE IdDocType=90 AND IdDoc=1", con).ExecuteScalar()));
                // The file name carries document type 90 and IdDoc 1 padded to eight digits. The
                // typed line in it proves the editor's text, not only the template, was written.
                Assert.Contains("Mit freundlichen Gruessen", File.ReadAllText(app + "Docs/01_90_00000001.rtf"));
                settings.CloseConnection();
            }
        }

        // A letter to an address with a contact person: the head data dialog takes the contact with
        // its salutation, without an error box, and the letter stores the contact's name; the letter
        // shows them under the address (z.Hd.) and as its greeting.
        [Fact]
        public void Letter_TakesTheContactsNameAndSalutation()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The address has its own salutation, "Firma". The letter must take the contact's
                // salutation instead.
                new MySqlCommand("INSERT INTO tblAdress (ID, Salutation, CompanyName1) VALUES ('4711', 'Firma', 'Eva Bau')", con).ExecuteNonQuery();
                new MySqlCommand("INSERT INTO tblAdress_Contacts (IdAdress, Salutation, Forename, Surname) VALUES ('4711', 'Sehr geehrte Frau Berger,', 'Anna', 'Berger')", con).ExecuteNonQuery();
                new MySqlCommand("UPDATE tblDocs_Ids SET DocPath='{AppPath}Docs/'", con).ExecuteNonQuery();
                ZenlaVik.AppSettings.TemplatesPath = Shipped;
                string shown = null;
                // texts holds the texts Answer returns, checked below so that only licence notices
                // passed and no error box came up.
                var texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = (ZenlaVik.frmLetters)ZenlaVik.AppRoutines.GetFormByName("frmLetters", settings, "90");
                    form.Show();
                    EventHandler datas = null;
                    datas = (s, e) =>
                    {
                        Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ZenlaVik.frmLetters_Datas && f.Visible);
                        if (dlg == null) return;
                        Application.Idle -= datas;
                        Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(dlg, "ptxtIdAdress").Text = "4711";
                        Dialogs.Call(dlg, "btnOk_Click", dlg, EventArgs.Empty);
                    };
                    Application.Idle += datas;
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    shown = Shown(form.SDTextControl.TextControl);
                    Dialogs.Call(form, "btnCheck_Click", form, EventArgs.Empty);
                    form.Close();
                });
                // Assert.All also passes on an empty list, so a run that raised no box at all
                // passes too.
                Assert.All(texts, t => Assert.StartsWith("Keine gültige Lizenz", t)); // the demo's licence, no error
                using (var r = new MySqlCommand("SELECT AttentionTo, Salutation FROM tblDocs WHERE IdDocType=90 AND IdDoc=1", con).ExecuteReader())
                {
                    Assert.True(r.Read());
                    // AttentionTo joins the contact's forename and surname with one space.
                    Assert.Equal("Anna Berger", r.GetString(0));
                    Assert.Equal("Sehr geehrte Frau Berger,", r.GetString(1));
                }
                // The "\n" on both sides checks that the z.Hd. line and the greeting each stand on
                // a line of their own.
                Assert.Contains("z.Hd. Anna Berger\n", shown);
                Assert.Contains("\nSehr geehrte Frau Berger,\n", shown);
                settings.CloseConnection();
            }
        }

        // Brief > Neu as the menu does it: the head data dialog gets address 4711 and OK, then the letter is saved.
        static ZenlaVik.frmLetters NewLetterTo4711(ZenlaVik.AppSettings settings)
        {
            // Repeats the head data steps of the letter tests, then saves at once, so callers get
            // letter 1 of type 90, stored for address 4711.
            var form = (ZenlaVik.frmLetters)ZenlaVik.AppRoutines.GetFormByName("frmLetters", settings, "90");
            form.Show();
            EventHandler datas = null;
            datas = (s, e) =>
            {
                Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ZenlaVik.frmLetters_Datas && f.Visible);
                if (dlg == null) return;
                Application.Idle -= datas;
                Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(dlg, "ptxtIdAdress").Text = "4711";
                Dialogs.Call(dlg, "btnOk_Click", dlg, EventArgs.Empty);
            };
            // The handler is hooked before btnNew_Click because New does not return until the
            // dialog it opens is closed.
            Application.Idle += datas;
            Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
            Dialogs.Call(form, "btnCheck_Click", form, EventArgs.Empty);
            // The form is returned still shown. Every caller closes it inside its own
            // Dialogs.Answer body.
            return form;
        }

        // The letter's activity (Aktivität): the follow-up activity that the letter prepares is
        // saved from the activity screen, without an error box, and refers to the letter.
        [Fact]
        public void LetterActivity_IsSavedForTheLetter()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('4711', 'Eva Bau')", con).ExecuteNonQuery();
                new MySqlCommand("UPDATE tblDocs_Ids SET DocPath='{AppPath}Docs/'", con).ExecuteNonQuery();
                ZenlaVik.AppSettings.TemplatesPath = Shipped;
                // DialogResult.OK is given here, and the license texts are collected for the check
                // below.
                var texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = NewLetterTo4711(settings);
                    // The activity screen stays open after this call returns, so it can be looked
                    // up among the open forms right away. First() fails the test if it never
                    // opened.
                    Dialogs.Call(form, "btnActivity_Click", form, EventArgs.Empty);
                    Form history = Application.OpenForms.Cast<Form>().First(f => f is ZenlaVik.frmAdressHistory);
                    // OK on the activity screen writes the tblAdress_History row that the query
                    // below reads.
                    Dialogs.Call(history, "btnOk_Click", history, EventArgs.Empty);
                    form.Close();
                });
                Assert.All(texts, t => Assert.StartsWith("Keine gültige Lizenz", t));
                // The expected value is address 4711, referred doc type 90, letter IdDoc 1, and
                // the subject "Nachfassen", which the test never sets itself.
                Assert.Equal("4711|90|1|Nachfassen", Convert.ToString(new MySqlCommand("SELECT CONCAT(IdAdress, '|', ReferToIdDocType, '|', ReferToIdDoc, '|', Subject) FROM tblAdress_History", con).ExecuteScalar()));
                settings.CloseConnection();
            }
        }

        // Brief > Als erledigt kennzeichnen, answered Yes: the letter is stored as done (completely processed).
        [Fact]
        public void Letter_MarkedAsDone_IsStoredAsDone()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('4711', 'Eva Bau')", con).ExecuteNonQuery();
                new MySqlCommand("UPDATE tblDocs_Ids SET DocPath='{AppPath}Docs/'", con).ExecuteNonQuery();
                ZenlaVik.AppSettings.TemplatesPath = Shipped;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = NewLetterTo4711(settings);
                    // The question this menu item asks is answered Yes by Answer. The letter row
                    // then has CompletelyProcessed set.
                    Dialogs.Call(form, "mnuDoc_BookOut_Click", form, EventArgs.Empty);
                    form.Close();
                });
                Assert.True(Convert.ToBoolean(new MySqlCommand("SELECT CompletelyProcessed FROM tblDocs WHERE IdDocType=90 AND IdDoc=1", con).ExecuteScalar()));
                settings.CloseConnection();
            }
        }

        // Brief > Kopieren, answered Yes twice: the copy (letter 2) keeps the text typed into the letter.
        [Fact]
        public void LetterCopy_KeepsTheLettersText()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('4711', 'Eva Bau')", con).ExecuteNonQuery();
                new MySqlCommand("UPDATE tblDocs_Ids SET DocPath='{AppPath}Docs/'", con).ExecuteNonQuery();
                ZenlaVik.AppSettings.TemplatesPath = Shipped;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = NewLetterTo4711(settings);
                    // Edit puts the saved letter back into editing, so the typed line and
                    // btnCheck_Click change its stored text before it is copied.
                    Dialogs.Call(form, "mnuDoc_Edit_Click", form, EventArgs.Empty);
                    Type(form.SDTextControl.TextControl, "Wir danken fuer Ihre Anfrage.");
                    Dialogs.Call(form, "btnCheck_Click", form, EventArgs.Empty);
                    // The copy becomes IdDoc 2, the next number on a fresh database, so its file
                    // is 01_90_00000002.rtf.
                    Dialogs.Call(form, "mnuDoc_Copy_Click", form, EventArgs.Empty);
                    form.Close();
                });
                Assert.Contains("Wir danken fuer Ihre Anfrage.", File.ReadAllText(ZenlaVik.AppSettings.AppPath + "Docs/01_90_00000002.rtf"));
                settings.CloseConnection();
            }
        }

        // Bearbeiten > Kopfdaten on a saved letter being edited: the head data dialog shows the letter's address.
        [Fact]
        public void LetterHeadData_WhileEditing_ShowsTheAddress()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1, Street) VALUES ('4711', 'Eva Bau', 'Ringstrasse 5')", con).ExecuteNonQuery();
                new MySqlCommand("UPDATE tblDocs_Ids SET DocPath='{AppPath}Docs/'", con).ExecuteNonQuery();
                ZenlaVik.AppSettings.TemplatesPath = Shipped;
                string shown = null;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = NewLetterTo4711(settings);
                    // The letter must be in editing before its head data is opened, since that is
                    // the case this test checks.
                    Dialogs.Call(form, "mnuDoc_Edit_Click", form, EventArgs.Empty);
                    EventHandler datas = null;
                    datas = (s, e) =>
                    {
                        Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ZenlaVik.frmLetters_Datas && f.Visible);
                        if (dlg == null) return;
                        Application.Idle -= datas;
                        // Joining with "|" lets one Assert.Equal check both fields. Cancel closes
                        // the dialog without changing the letter.
                        shown = Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(dlg, "ptxtCompanyName1").Text + "|" + Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(dlg, "ptxtStreet").Text;
                        Dialogs.Call(dlg, "btnCancel_Click", dlg, EventArgs.Empty);
                    };
                    Application.Idle += datas;
                    Dialogs.Call(form, "mnuEdit_DocDatas_Click", form, EventArgs.Empty);
                    form.Close();
                });
                Assert.Equal("Eva Bau|Ringstrasse 5", shown);
                settings.CloseConnection();
            }
        }

        // Aktivität in a newly opened, empty letter window: the activity screen opens without an error box,
        // its Beginn the default days after today.
        [Fact]
        public void LetterActivity_InAnEmptyLetterWindow_ShowsNoErrorBox()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                ZenlaVik.AppSettings.TemplatesPath = Shipped;
                object begin = null;
                var texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = (ZenlaVik.frmLetters)ZenlaVik.AppRoutines.GetFormByName("frmLetters", settings, "90");
                    form.Show();
                    // No New here. The activity is asked for while the letter window holds no
                    // letter, the case that must not raise an error box.
                    Dialogs.Call(form, "btnActivity_Click", form, EventArgs.Empty);
                    Form history = Application.OpenForms.Cast<Form>().First(f => f is ZenlaVik.frmAdressHistory);
                    // EditValue is an object, so it is taken as it is and converted only in the
                    // assertion.
                    begin = Dialogs.Field<ZallaFen.Controls.SDDateTimePicker>(history, "pteDatBegin").EditValue;
                    // Dispose instead of OK, so no history row is saved.
                    history.Dispose();
                    form.Close();
                });
                Assert.All(texts, t => Assert.StartsWith("Keine gültige Lizenz", t));
                // AppointmentDefaultDays is an ini string turned into a number by CDouble. With
                // "7", for example, Beginn must be seven days after today. Comparing .Date drops
                // the time part on both sides.
                Assert.Equal(DateTime.Today.AddDays(ZallaFen.DataHandler.CDouble(settings.IniValues.AppointmentDefaultDays)).Date, Convert.ToDateTime(begin).Date);
                settings.CloseConnection();
            }
        }

        // Brief > Seitenvorschau without a printer (as under Mono): the letter's pages are shown,
        // with no "No printers are installed." box; the Betreff given in its head data (Bearbeiten >
        // Kopfdaten) stands in the letter.
        [Fact]
        public void LetterPreview_ShowsThePagesWithoutAPrinter()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('4711', 'Eva Bau')", con).ExecuteNonQuery();
                new MySqlCommand("UPDATE tblDocs_Ids SET DocPath='{AppPath}Docs/'", con).ExecuteNonQuery();
                ZenlaVik.AppSettings.TemplatesPath = Shipped;
                string shown = null;
                var texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = NewLetterTo4711(settings);
                    EventHandler datas = null;
                    datas = (s, e) =>
                    {
                        Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ZenlaVik.frmLetters_Datas && f.Visible);
                        if (dlg == null) return;
                        Application.Idle -= datas;
                        // The subject is given through Bearbeiten > Kopfdaten on the already saved
                        // letter, then confirmed with OK.
                        Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(dlg, "ptxtSubject").Text = "Ihre Anfrage vom Montag";
                        Dialogs.Call(dlg, "btnOk_Click", dlg, EventArgs.Empty);
                    };
                    Application.Idle += datas;
                    Dialogs.Call(form, "mnuEdit_DocDatas_Click", form, EventArgs.Empty);
                    // The preview runs after the head data dialog's OK, so the editor text read
                    // next already holds the new subject.
                    Dialogs.Call(form, "mnuDoc_Preview_Click", form, EventArgs.Empty);
                    shown = Shown(form.SDTextControl.TextControl);
                    form.Close();
                }, 60, "Form"); // the preview window is closed
                // Without a printer, no box may mention printers. The letter's number text among
                // the collected texts shows the preview came up.
                Assert.DoesNotContain(texts, t => t.Contains("No printers"));
                Assert.Contains("Brief 01-000001", texts);
                // Date line, one empty line, then the subject: the subject stands two lines below
                // the date.
                Assert.Contains(DateTime.Today.ToShortDateString() + "\n\nIhre Anfrage vom Montag\n", shown);
                settings.CloseConnection();
            }
        }

        // Brief > Drucken (an mehrere Adressen) on a letter from the shipped template: the address
        // chosen in the recipients' dialog is filled into the letter's address lines before it is
        // printed (there is no printer under Mono: the print fails after the fields are filled).
        [Fact]
        public void SerialLetter_FillsTheChosenAddressIntoTheLetter()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // Two addresses: 4711, which the letter is made for, and 4712, which the
                // recipients' dialog must put in its place.
                new MySqlCommand("INSERT INTO tblAdress (ID, Matchcode, CompanyName1, Street, Zip, City) VALUES ('4711', 'EVA', 'Eva Bau', 'Ringstrasse 5', '1010', 'Wien'), ('4712', 'HUBER', 'Huber Elektro', 'Hauptplatz 1', '8010', 'Graz')", con).ExecuteNonQuery();
                new MySqlCommand("UPDATE tblDocs_Ids SET DocPath='{AppPath}Docs/'", con).ExecuteNonQuery();
                ZenlaVik.AppSettings.TemplatesPath = Shipped;
                string shown = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = NewLetterTo4711(settings);
                    EventHandler pick = null;
                    pick = (s, e) =>
                    {
                        // The recipients' dialog is modal to the print call, so it too is handled
                        // from an idle tick.
                        Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ZenlaVik.frmSelectAdress && f.Visible);
                        if (dlg == null) return;
                        Application.Idle -= pick;
                        // Searching "Huber" is expected to put address 4712 first in the result
                        // list, which SelectedIndex 0 then picks.
                        Dialogs.Field<Control>(dlg, "txtSuchfeld").Text = "Huber";
                        Dialogs.Call(dlg, "btnSearch_Click", dlg, EventArgs.Empty);
                        var list = Dialogs.Field<ZallaFen.Controls.IO.SDDoubleListBox>(dlg, "sdDoubleListBox1");
                        list.ListBox1.SelectedIndex = 0;
                        // AddSelected moves the hit into the chosen recipients. btnCheck_Click
                        // then fills the letter and goes on to print.
                        Dialogs.Call(list, "AddSelected");
                        Dialogs.Call(dlg, "btnCheck_Click", dlg, EventArgs.Empty);
                        // The text is read inside the handler, right after the fields are filled,
                        // because the print that follows fails without a printer.
                        shown = Shown(form.SDTextControl.TextControl);
                        dlg.Close();
                    };
                    Application.Idle += pick;
                    Dialogs.Call(form, "mnuDoc_PrintCircular_Click", form, EventArgs.Empty);
                    form.Close();
                }, 60, "DialogForm"); // the print dialog gets OK
                Assert.Contains("Huber Elektro\n", shown);
                Assert.Contains("Hauptplatz 1\n8010 Graz", shown);
                // The letter's own address must be replaced in its address lines, not kept beside
                // the chosen one.
                Assert.DoesNotContain("Eva Bau", shown);
                settings.CloseConnection();
            }
        }

        // Labels printed into the label editor as the label print screen does (two addresses on a
        // sheet of 2 x 5 labels): the editor's page shows each address in its label.
        [Fact]
        public void LabelEditor_ShowsTheAddressesOnTheLabels()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                ZenlaVik.AppSettings.TemplatesPath = Shipped;
                // The column names match the {CompanyName1} and {Street} placeholders in the line
                // texts given to PrintLabels.
                var rows = new System.Data.DataTable();
                rows.Columns.Add("CompanyName1"); rows.Columns.Add("Street");
                rows.Rows.Add("Huber Bau GmbH", "Hauptstrasse 1"); rows.Rows.Add("Hubert Elektro", "Ringstrasse 5");
                string[] shown = null;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var editor = new ZenlaVik.frmReportsEditor(settings, "label", "Default") { Loading = true };
                    editor.Show();
                    editor.TemplateLoad();
                    // The sheet is 5 rows by 2 columns, which gives 10 labels. The two address
                    // rows fill the first two, and Line3Text to Line5Text are empty, so each label
                    // holds two lines.
                    ZenlaVik.AppRoutines.PrintLabels(editor, rows, new ZallaFen.ParamString("Line1Text={CompanyName1}|Line2Text={Street}|Line3Text=|Line4Text=|Line5Text="),
                        new ZallaFen.ParamString("NoOfRows=5|NoOfColumns=2|LabelWidth=90|LabelHeight=50|PageMarginLeft=10|PageMarginTop=10|SpaceHorizontal=5|SpaceVertical=5"), true, "", settings);
                    // Every label is a text box among the editor's child controls, read in control
                    // order so the first two hold the two address rows.
                    shown = editor.SDTextControl.TextControl.Controls.OfType<TextBoxBase>().Select(t => string.Join("\n", t.Lines)).ToArray();
                    editor.Dispose();
                });
                // 10 = NoOfRows 5 x NoOfColumns 2. Empty labels are counted too.
                Assert.Equal(10, shown.Length);
                Assert.Contains("Huber Bau GmbH\nHauptstrasse 1", shown[0]);
                Assert.Contains("Hubert Elektro\nRingstrasse 5", shown[1]);
                settings.CloseConnection();
            }
        }

        // The labels printed into the label editor, Dokument > Speichern unter as PDF: the file holds
        // the addresses of the labels.
        [Fact]
        public void LabelEditor_SavedAsPdf_HoldsTheAddresses()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                ZenlaVik.AppSettings.TemplatesPath = Shipped;
                var rows = new System.Data.DataTable();
                rows.Columns.Add("CompanyName1"); rows.Columns.Add("Street");
                rows.Rows.Add("Huber Bau GmbH", "Hauptstrasse 1"); rows.Rows.Add("Hubert Elektro", "Ringstrasse 5");
                string file = ZenlaVik.AppSettings.AppPath + "Etiketten.pdf";
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var editor = new ZenlaVik.frmReportsEditor(settings, "label", "Default") { Loading = true };
                    editor.Show();
                    editor.TemplateLoad();
                    ZenlaVik.AppRoutines.PrintLabels(editor, rows, new ZallaFen.ParamString("Line1Text={CompanyName1}|Line2Text={Street}|Line3Text=|Line4Text=|Line5Text="),
                        new ZallaFen.ParamString("NoOfRows=5|NoOfColumns=2|LabelWidth=90|LabelHeight=50|PageMarginLeft=10|PageMarginTop=10|SpaceHorizontal=5|SpaceVertical=5"), true, "", settings);
                    // The file dialog that the export opens gets this path, so the PDF lands where
                    // PdfText reads it.
                    CashBoxTests.WhenFileDialog(file);
                    Dialogs.Call(editor, "mnuDoc_Export_Click", null, null);
                    editor.Dispose();
                });
                // The addresses are read back as PDF strings, so each line must be written as
                // text, not only as drawing.
                string text = PdfText(file);
                foreach (string s in new[] { "Huber Bau GmbH", "Hauptstrasse 1", "Hubert Elektro", "Ringstrasse 5" }) Assert.Contains(s, text);
                settings.CloseConnection();
            }
        }

        // A new outgoing mail (menu: correspondence, outgoing mail): its body editor shows the
        // shipped mail template.
        [Fact]
        public void Mail_ShowsTheBodyOfItsTemplate()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                ZenlaVik.AppSettings.TemplatesPath = Shipped;
                string shown = null;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // "95" opens the mail screen for that document type. New loads the shipped
                    // mail template into the body editor.
                    var form = (ZenlaVik.frmEMails)ZenlaVik.AppRoutines.GetFormByName("frmEMails", settings, "95");
                    form.Show();
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    // The body editor is a private field of the form, so it is reached by name.
                    shown = Shown(Dialogs.Field<ZallaFen.Controls.IO.SDTextControl>(form, "SDTextControl1").TextControl);
                    form.Close();
                });
                // The template body is the greeting, three empty lines and the closing, which are
                // the four "\n" in between.
                Assert.Contains("Sehr geehrte Damen und Herren,\n\n\n\nMit freundlichen Grüßen", shown);
                settings.CloseConnection();
            }
        }

        // A new mail's editor right-clicked twice: the shared "Textbausteine" entry belongs to the
        // second menu (under Mono it stayed with the first and showed blank).
        [Fact]
        public void Mail_SecondRightClick_ShowsTheTextBlocksEntry()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                ToolStripItem item = null;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = (ZenlaVik.frmEMails)ZenlaVik.AppRoutines.GetFormByName("frmEMails", settings, "95");
                    form.Show();
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    var tx = Dialogs.Field<ZallaFen.Controls.IO.SDTextControl>(form, "SDTextControl1").TextControl;
                    // OnMouseUp is protected, so it is invoked through reflection to run the
                    // editor's right-click handling as a real mouse release would.
                    var up = typeof(TXTextControl.TextControl).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    // Two rounds, because the shared item must move to the second menu. One round
                    // cannot show that.
                    for (int i = 0; i < 2; i++)
                    {
                        up.Invoke(tx, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
                        // The same item object is shared by the menus. Its Owner is the menu it
                        // was last put into, which is closed by code right after.
                        item = settings.mContextTextblocksMainItem2;
                        ((ContextMenuStrip)item.Owner).Close();
                        // Closed by code, Mono's menu keeps the keyboard: give it back as a click beside it would.
                        typeof(ToolStrip).GetProperty("KeyboardActive", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(item.Owner, false);
                    }
                    form.Close();
                });
                // Owner and GetCurrentParent being the same menu shows that the item really sits
                // in the menu last opened.
                Assert.Same(item.Owner, item.GetCurrentParent());
                settings.CloseConnection();
            }
        }

        // A mail with a typed line and a file attached is saved and deleted (E-Mail > Löschen); the
        // next new mail takes its number again and shows the template without the deleted mail's
        // line or attachment.
        [Fact]
        public void Mail_NewAfterTheLastIsDeleted_ShowsNothingOfTheDeletedMail()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                new MySqlCommand("UPDATE tblDocs_Ids SET DocPath='{AppPath}Docs/'", con).ExecuteNonQuery();
                ZenlaVik.AppSettings.TemplatesPath = Shipped;
                // A real file is written first so there is something to attach to the mail.
                string plan = ZenlaVik.AppSettings.AppPath + "plan.txt";
                File.WriteAllText(plan, "Plan");
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('4711', 'Eva Bau')", con).ExecuteNonQuery();
                string shown = null;
                int attached = -1;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = (ZenlaVik.frmEMails)ZenlaVik.AppRoutines.GetFormByName("frmEMails", settings, "95");
                    form.Show();
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    // Address and subject are set on the form's own fields, since New on the mail
                    // screen opens no head data dialog.
                    Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(form, "ptxtIdAdress").Text = "4711";
                    Dialogs.Field<ZallaFen.Controls.IO.SDTextBox>(form, "ptxtSubject").Text = "Termin";
                    var tx = Dialogs.Field<ZallaFen.Controls.IO.SDTextControl>(form, "SDTextControl1").TextControl;
                    Type(tx, "Wir kommen am Montag.");
                    form.ListViewAttachmentsAddItem(plan, "");
                    Dialogs.Call(form, "mnuDoc_Save_Click", form, EventArgs.Empty);
                    // The delete question is answered Yes. The deleted mail was the last one, so
                    // its number is free for the next New.
                    Dialogs.Call(form, "mnuDoc_Delete_Click", form, EventArgs.Empty);
                    // New runs on the same form, so tx still refers to the editor that now shows
                    // the new mail.
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    shown = Shown(tx);
                    attached = Dialogs.Field<ListView>(form, "lvwAttachments").Items.Count;
                    form.Close();
                });
                Assert.Contains("Sehr geehrte Damen und Herren,", shown);
                Assert.DoesNotContain("Wir kommen am Montag.", shown);
                // An empty attachment list shows that the deleted mail's attachment was not
                // carried over.
                Assert.Equal(0, attached);
                settings.CloseConnection();
            }
        }

        // The template designer (FormDesigner): Formular > Öffnen shows the template (a copy of the
        // shipped letter template, as saving changes it) and enables the editing menus; a line typed
        // in is saved (Ctrl+S) and is there when it is opened again.
        [Fact]
        public void TemplateDesigner_OpensShowsAndSavesTheTemplate()
        {
            string app = Programs.AppPath();
            // The editor works from msAppPath, so the file it lists and the template it opens are
            // copied there first.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormDesigner.lst"), app + "FormDesigner.lst");
            Directory.CreateDirectory(app + "Templates");
            string path = app + "Templates/Brief.letter";
            // The test works on a copy because saving writes into the opened file, and the shipped
            // template must stay as it is.
            File.Copy(Shipped + "Standard.letter", path);
            // msAppPath is static and set before the editor is constructed, so it holds for the
            // editor made below.
            FormLayout.frmEditor.msAppPath = app;
            string shown = null, reopened = null;
            bool editMenu = false;
            Dialogs.Answer(DialogResult.No, () =>
            {
                using (var editor = new FormLayout.frmEditor())
                {
                    editor.Show();
                    TXTextControl.TextControl tx = Dialogs.Field<ZallaFen.Controls.IO.SDTextControl>(editor, "psTextControl1").TextControl;
                    // The file dialog's path is set again before each Open, once for every dialog
                    // that comes up.
                    CashBoxTests.WhenFileDialog(path);
                    Dialogs.Call(editor, "mnuForm_Open_Click", editor, EventArgs.Empty);
                    shown = Shown(tx);
                    // mnuEdit is enabled only once a template is open, so its state is read right
                    // after Open.
                    editMenu = Dialogs.Field<DevExpress.XtraBars.BarSubItem>(editor, "mnuEdit").Enabled;
                    Type(tx, "Neue Zeile");
                    Dialogs.Call(editor, "mnuForm_Save_Click", editor, EventArgs.Empty);
                    CashBoxTests.WhenFileDialog(path);
                    Dialogs.Call(editor, "mnuForm_Open_Click", editor, EventArgs.Empty);
                    reopened = Shown(tx);
                }
            });
            Assert.Contains("<Salutation>", shown);
            Assert.True(editMenu);
            Assert.Contains("Neue Zeile", File.ReadAllText(path));
            // Type inserts at the end, so after reopening the typed line follows the closing line
            // and field 137.
            Assert.Contains("Mit freundlichen Grüßen\n<Field137>\nNeue Zeile", reopened);
        }

        // Bearbeiten > Ausschneiden on a data field and Einfügen at the start move the field: saved
        // and opened again, the template holds it once, at its new place.
        [Fact]
        public void TemplateDesigner_CutAndPasteMovesADataField()
        {
            string app = Programs.AppPath(), path = app + "Rechnung.invoice";
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormDesigner.lst"), app + "FormDesigner.lst");
            File.Copy(Shipped + "Standard.invoice", path);
            FormLayout.frmEditor.msAppPath = app;
            string[] fields = null;
            Dialogs.Answer(DialogResult.No, () =>
            {
                using (var editor = new FormLayout.frmEditor())
                {
                    editor.Show();
                    TXTextControl.TextControl tx = Dialogs.Field<ZallaFen.Controls.IO.SDTextControl>(editor, "psTextControl1").TextControl;
                    CashBoxTests.WhenFileDialog(path);
                    Dialogs.Call(editor, "mnuForm_Open_Click", editor, EventArgs.Empty);
                    // The DocDate field is found by name. It is cut from its place in the shipped
                    // invoice template and pasted at the very start.
                    TXTextControl.TextField f = tx.TextFields.Cast<TXTextControl.TextField>().First(x => x.Name == "DocDate");
                    // A field's Start counts from 1, while a Selection counts from 0. So the
                    // Selection at f.Start - 1 with f.Length covers the field exactly.
                    tx.Selection = new TXTextControl.Selection(f.Start - 1, f.Length);
                    Dialogs.Call(editor, "mnuEdit_Cut_Click", editor, EventArgs.Empty);
                    // An empty selection at 0 puts the paste before the first character.
                    tx.Selection = new TXTextControl.Selection(0, 0);
                    Dialogs.Call(editor, "mnuEdit_Paste_Click", editor, EventArgs.Empty);
                    Dialogs.Call(editor, "mnuForm_Save_Click", editor, EventArgs.Empty);
                    CashBoxTests.WhenFileDialog(path);
                    Dialogs.Call(editor, "mnuForm_Open_Click", editor, EventArgs.Empty);
                    fields = tx.TextFields.Cast<TXTextControl.TextField>().Where(x => x.Name == "DocDate").Select(x => x.Start + x.Text).ToArray();
                }
            });
            // Exactly one DocDate field after the round trip, at Start 1, with its placeholder
            // text. A duplicate or a field left at the old place would give a second entry.
            Assert.Equal(new[] { "1<DocDate>" }, fields);
        }

        // Einfügen > Datenfeld right after text typed at the end puts the field behind the last typed character.
        [Fact]
        public void TemplateDesigner_InsertsADataFieldBehindTheTypedText()
        {
            string app = Programs.AppPath(), path = app + "Rechnung.invoice";
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormDesigner.lst"), app + "FormDesigner.lst");
            File.Copy(Shipped + "Standard.invoice", path);
            Directory.CreateDirectory(app + "Templates/Fields");
            // The field file is copied because FieldInsert takes the field's name from it.
            File.Copy(Shipped + "Fields/invoice.fld", app + "Templates/Fields/invoice.fld");
            FormLayout.frmEditor.msAppPath = app;
            string shown = null;
            Dialogs.Answer(DialogResult.No, () =>
            {
                using (var editor = new FormLayout.frmEditor())
                {
                    editor.Show();
                    var sd = Dialogs.Field<ZallaFen.Controls.IO.SDTextControl>(editor, "psTextControl1");
                    CashBoxTests.WhenFileDialog(path);
                    Dialogs.Call(editor, "mnuForm_Open_Click", editor, EventArgs.Empty);
                    Type(sd.TextControl, "\nDanke ");
                    sd.FieldInsert(3); // the field chosen in the dialog: 3 - Firma
                    shown = Shown(sd.TextControl);
                }
            });
            // The field's placeholder must follow "Danke " directly, with nothing between the
            // typed text and the field.
            Assert.EndsWith("Danke <CompanyName1>", shown);
        }

        // FormGenerator's "Vorschau": the preview shows the offer template, can be used, and its
        // menu Dokument > Schliessen closes it.
        [Fact]
        public void FormGeneratorPreview_ShowsTheTemplateAndCloses()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                string app = Programs.AppPath();
                Directory.CreateDirectory(app + "Templates");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", "Prototype.offer"), app + "Templates/Prototype.offer");
                string shown = null;
                bool usable = false;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    // The wizard is given the program path, under which the offer template was
                    // copied.
                    var wizard = new FormGenerator.frmTemplateWizard(app);
                    wizard.Show();
                    EventHandler preview = null;
                    preview = (s, e) =>
                    {
                        // The preview is shown modally from btnPreview_Click, so it is found as a
                        // Modal, Visible form from an idle tick and handled there.
                        var form = Application.OpenForms.OfType<FormGenerator.frmTemplateGenerate>().FirstOrDefault(f => f.Modal && f.Visible);
                        if (form == null) return;
                        Application.Idle -= preview;
                        shown = Shown(form.TextControl);
                        usable = form.Enabled;
                        // Clicking Dokument > Schliessen closes the preview, which lets
                        // btnPreview_Click return and the wizard close.
                        Dialogs.Field<DevExpress.XtraBars.BarLargeButtonItem>(form, "mnuDoc_Exit1").PerformClick();
                    };
                    Application.Idle += preview;
                    Dialogs.Call(wizard, "btnPreview_Click", wizard, EventArgs.Empty);
                    wizard.Close();
                }, 30);
                Assert.Contains("Angebot", shown);
                Assert.True(usable);
            }
        }

        // The text of a PDF file: its pages' strings, one line each, as PDFsharp reads them back.
        static string PdfText(string file)
        {
            var sb = new System.Text.StringBuilder();
            // The content is a tree, so the walker recurses. A string adds its value as a line, an
            // operator is walked through its operands, a sequence through each element, and other
            // objects such as numbers are skipped.
            Action<PdfSharp.Pdf.Content.Objects.CObject> strings = null;
            strings = o =>
            {
                if (o is PdfSharp.Pdf.Content.Objects.CString s) sb.AppendLine(s.Value);
                else if (o is PdfSharp.Pdf.Content.Objects.COperator op) strings(op.Operands);
                else if (o is PdfSharp.Pdf.Content.Objects.CSequence q) foreach (var c in q) strings(c);
            };
            // Each page's content stream is parsed into objects and walked in page order, so the
            // result holds the strings of all pages.
            using (var pdf = PdfSharp.Pdf.IO.PdfReader.Open(file, PdfSharp.Pdf.IO.PdfDocumentOpenMode.ReadOnly))
                foreach (PdfSharp.Pdf.PdfPage page in pdf.Pages) strings(PdfSharp.Pdf.Content.ContentReader.ReadContent(page));
            return sb.ToString();
        }

        // A new offer with a position (document screen), Exportieren > Dokument (PDF): the PDF file
        // is written through the offer's shipped template and holds its number, address and article.
        [Fact]
        public void Offer_ExportedAsPdf_HoldsItsNumberAddressAndArticle()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Both inserts run as one command. Article A1 is added to the offer below.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1, Street, Zip, City) VALUES ('4711', 'Huber GmbH', 'Hauptstrasse 1', '1010', 'Wien');" +
                    "INSERT INTO tblArticles (ID, DescriptionLine1, SalesMeasure, SalesPriceFixed) VALUES ('A1', 'Pumpe', 'Stk', 100)", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                ZenlaVik.AppSettings.TemplatesPath = Shipped;
                // FieldsPath is set too, because the offer's template is filled through the
                // shipped field files.
                ZenlaVik.AppSettings.FieldsPath = Shipped + "Fields/";
                string file = ZenlaVik.AppSettings.AppPath + "Angebot.pdf";
                string number = null;
                // WithModal confirms the offer's head data dialog with OK when it comes up, and
                // returns the texts of any boxes.
                var texts = DocumentsScreenTests.WithModal<ZenlaVik.frmDocsMerchandise_Datas>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () =>
                {
                    // Document type 10 opens the offer screen.
                    ZenlaVik.frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 10);
                    frm.RecordAdd("4711");
                    // AddArticle is private and called by name: position 0, article A1, quantity
                    // 2.0.
                    Dialogs.Call(frm, "AddArticle", 0, "A1", 2.0, "A");
                    // The record must be saved before export, since only then does IdDoc hold the
                    // offer's number.
                    Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                    number = frm.DocsMerchandise.IdDoc.ToString();
                    CashBoxTests.WhenFileDialog(file);
                    Dialogs.Call(frm, "mnuDoc_Export_Click", null, null);
                    frm.Dispose();
                });
                // No box at all is allowed here, not even a licence notice.
                Assert.Empty(texts);
                string text = PdfText(file);
                // The offer's number, address and article in the PDF show that it was written
                // through the offer template with the saved data.
                foreach (string s in new[] { "Angebot Nr. " + number, "Huber GmbH", "A1", "Pumpe" }) Assert.Contains(s, text);
                settings.CloseConnection();
            }
        }
    }
}
