/*
 * Builds an invoice template in one control and saves it to a unique temp file. A second, separate
 * control then loads that file and fills it the way printing does. The two controls share nothing
 * but that file, so every assertion checks what the saved format carries: the literal text, field
 * 1, and a detail table that survives the round trip.
 */
using System;
using System.IO;
using Xunit;
using ZallaFen.Controls.IO;

namespace Enterprise.Tests
{
    // The document templates: designed in the template designer, filled the way document printing fills them.
    public class TextControlTests
    {
        static SDTextControl NewControl()
        {
            // Both controls are built the same way, so the printing one sees the same field files
            // and the same detail table id, 1000, that DetailTableFieldRowDelete gets below.
            return new SDTextControl { FieldsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", "Fields") + "/", DetailTableId = 1000 };
        }

        [Fact]
        public void Template_IsDesignedSavedAndFilled()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".invoice");
            using (var designer = NewControl())
            {
                designer.DocumentNew();
                designer.FieldFileLoad("invoice");
                designer.TextControl.Selection.Text = "Rechnung Nr. ";
                designer.FieldInsert(1);
                designer.TextControl.Selection.Text = "\n";
                designer.DetailTableInsert();
                Assert.True(designer.IsModified);
                designer.DocumentSave(path);
            }

            using (var printing = NewControl())
            {
                Assert.True(printing.DocumentLoad(path, "invoice", SDTextControl.enuExHandling.Throw));
                Assert.True(printing.DetailTableExists());
                printing.FieldTextSet(1, "RE-4711");
                for (int i = 0; i < 3; i++)
                {
                    // Rows 0 to 2 get PosNr 1 to 3. After the field row is deleted, only these
                    // three rows remain, and the count of 3 checks that.
                    printing.DetailRowInsert(i, new TxControlParamString("PosNr=" + (i + 1) + "|Text=Artikel " + (i + 1)), SDTextControl.enuExHandling.Throw);
                }
                printing.DetailTableFieldRowDelete(1000);
                Assert.Contains("Rechnung Nr. RE-4711", printing.TextControl.Text);
                Assert.Equal(3, printing.DetailRowsCount());
            }
        }
    }
}
