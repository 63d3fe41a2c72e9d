/*
 * Drives the template generator forms without a user. One test fills a prototype invoice template,
 * saves it and loads the result again. The other runs the wizard against a fresh database, with
 * its name prompt and question box answered in code. Both start from the Prototype files in the
 * Templates folder next to the test binaries.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // FormGenerator: a document template is made from its prototype by the hidden generator form.
    public class FormGeneratorTests
    {
        [Fact]
        public void Template_IsGeneratedFromThePrototype()
        {
            string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".invoice");
            using (var generator = new FormGenerator.frmTemplateGenerate())
            {
                generator.Show();
                Assert.True(generator.LoadTemplate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", "Prototype.invoice")));
                Assert.True(generator.ReplaceText("{Sender}", "Muster GmbH - Hauptstr. 1"));
                generator.ReplaceHeaderText("{Headertext}", "Muster Kopf");
                generator.ReplaceFooterText("{BankAccount}", "IBAN AT11 2222");
                generator.ReplaceLogo("", false);
                Assert.True(generator.SaveTemplate(target));
            }
            string rtf = File.ReadAllText(target);
            Assert.Contains("Muster GmbH - Hauptstr. 1", rtf);
            Assert.Contains("Muster Kopf", rtf);
            Assert.Contains("IBAN AT11 2222", rtf);
            // The saved file is RTF, where a literal brace is written escaped, so an unreplaced
            // placeholder would show as \{Sender\}; these checks catch that.
            Assert.DoesNotContain("{Sender\\}", rtf);
            Assert.DoesNotContain("{Headertext\\}", rtf);

            using (var reloaded = new FormGenerator.frmTemplateGenerate())
            {
                reloaded.Show();
                Assert.True(reloaded.LoadTemplate(target));
                // Loading the saved file again must show the replaced sender at the very start of
                // the text.
                Assert.StartsWith("Muster GmbH - Hauptstr. 1", reloaded.TextControl.Text);
            }
        }
    }

    // FormGenerator's wizard in the main program's folder (its ZenlaVik.ini: MySQL, encrypted DbPwd).
    [Collection("Database")]
    public class FormGeneratorWizardTests
    {
        // "Formulare erstellen" under a name, answered "Ja" to "als Standardformulare": the templates
        // are generated from the prototypes and their name is entered in tblDocs_Ids.
        [Fact]
        public void Generate_AsStandardForms_EntersTheNameInTheDocumentTypes()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                string app = Programs.AppPath();
                Directory.CreateDirectory(app + "Templates");
                // The wizard reads prototypes from the application's Templates folder, so they are
                // copied there.
                foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates"), "Prototype.*"))
                    File.Copy(file, app + "Templates/" + Path.GetFileName(file));
                var texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var wizard = new FormGenerator.frmTemplateWizard(app);
                    wizard.Show();
                    EventHandler name = null;
                    // Idle fires repeatedly; the handler waits for the modal input box with a
                    // handle, then unhooks itself first so the name is typed only once.
                    name = (s, e) =>
                    {
                        var box = Application.OpenForms.OfType<ZallaFen.frmInputBox>().FirstOrDefault(f => f.Modal && f.IsHandleCreated);
                        if (box == null) return;
                        Application.Idle -= name;
                        Dialogs.Field<Control>(box, "textBoxText").Text = "Muster";
                        Dialogs.Field<Button>(box, "buttonOK").PerformClick();
                    };
                    Application.Idle += name;
                    // The click handler is invoked directly: it raises the name prompt, answered
                    // by the Idle handler, and then the question, answered Yes.
                    Dialogs.Call(wizard, "btnOk_Click", wizard, EventArgs.Empty);
                    wizard.Dispose();
                }, 120);
                // The question is the only box shown, so generation put up no error.
                Assert.Equal(new[] { "Sollen die neuen Formulare in ZenlaVik als Standardformulare verwendet werden ?" }, texts);
                Assert.True(File.Exists(app + "Templates/Muster.invoice"));
                // The Yes answer shows in the database: company 1's document type 10 now uses the
                // template under the name typed at the prompt.
                Assert.Equal("Muster", new MySqlCommand("SELECT Template FROM tblDocs_Ids WHERE IdCompany = 1 AND IdDocType = 10", con).ExecuteScalar());
            }
        }
    }
}
