using System;
using System.IO;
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
            Assert.DoesNotContain("{Sender\\}", rtf);
            Assert.DoesNotContain("{Headertext\\}", rtf);

            using (var reloaded = new FormGenerator.frmTemplateGenerate())
            {
                reloaded.Show();
                Assert.True(reloaded.LoadTemplate(target));
                Assert.StartsWith("Muster GmbH - Hauptstr. 1", reloaded.TextControl.Text);
            }
        }
    }
}
