/*
 * Drives the countries screen the way frmMain opens it. Each test builds a fresh database, starts
 * the main program's settings and opens frmCountries through the menu handler. It then calls the
 * screen's private click handlers and sets its private fields by name through Dialogs. All UI
 * steps run inside Dialogs.Answer, which gives the stated answer to the program's questions and
 * returns the message texts. Values the asserts need are captured into locals inside that action.
 * The settings' connection is closed at the end, and the fresh database's connection is disposed
 * by the using block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // The countries screen (Einstellungen > Länder) as frmMain opens it, on MariaDB.
    [Collection("Database")]
    public class CountriesScreenTests
    {
        // A country added with its name in the "Land" field is listed under that name, beside the
        // countries the fresh database ships.
        [Fact]
        public void NewCountry_IsListedByTheNameEntered()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> listed = null;
                // The returned message texts must be empty, so any message raised while adding the
                // country fails the test.
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Call(main, "mnuSetup_Countries_Click", main, EventArgs.Empty);
                    // Single throws unless exactly one frmCountries is open, so a screen left open
                    // by an earlier step would fail here.
                    var form = Application.OpenForms.OfType<ZenlaVik.frmCountries>().Single();
                    Dialogs.Call(form, "btnNew_Click", form, EventArgs.Empty);
                    Dialogs.Field<Control>(form, "ptxtNr").Text = "380";
                    Dialogs.Field<Control>(form, "ptxtShortcut").Text = "IT";
                    Dialogs.Field<Control>(form, "pttxtCountry").Text = "Italien";
                    Dialogs.Call(form, "btnCheck_Click", form, EventArgs.Empty);
                    var list = Dialogs.Field<ListBox>(form, "lstItems");
                    // GetItemText yields each item as the list shows it, so the comparison below
                    // uses the displayed names and not the bound objects.
                    listed = list.Items.Cast<object>().Select(i => list.GetItemText(i)).ToList();
                    form.Close();
                    main.Dispose();
                });
                Assert.Empty(texts);
                // The new "Italien" sits between the two shipped names, so the list must be sorted
                // by name; the number 380 and the shortcut IT play no part in the order.
                Assert.Equal(new[] { "Deutschland", "Italien", "Österreich" }, listed);
                settings.CloseConnection();
            }
        }

        // Edit a country, change it, Cancel, and cancel the save question: the screen stays in edit
        // mode with the number (the key) still locked.
        [Fact]
        public void EditCancelRefused_KeepsTheNumberLocked()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                bool editing = false, nrEnabled = true;
                // Cancel is the answer to the save question, which is why the screen is expected
                // to stay in edit mode.
                Dialogs.Answer(DialogResult.Cancel, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Call(main, "mnuSetup_Countries_Click", main, EventArgs.Empty);
                    var form = Application.OpenForms.OfType<ZenlaVik.frmCountries>().Single();
                    Dialogs.Call(form, "btnEdit_Click", form, EventArgs.Empty);
                    var shortcut = Dialogs.Field<DevExpress.XtraEditors.TextEdit>(form, "ptxtShortcut");
                    shortcut.Text = "XX";
                    // IsModified is set by hand because setting Text in code does not count as
                    // typing for the editor.
                    shortcut.IsModified = true; // as typing does
                    Dialogs.Call(form, "btnCancel_Click", form, EventArgs.Empty);
                    // The enabled state of the save button is read as the sign that the screen is
                    // still in edit mode.
                    editing = Dialogs.Field<Control>(form, "btnCheck").Enabled;
                    nrEnabled = Dialogs.Field<Control>(form, "ptxtNr").Enabled;
                    form.Dispose();
                    main.Dispose();
                });
                Assert.True(editing);
                Assert.False(nrEnabled);
                settings.CloseConnection();
            }
        }
    }
}
