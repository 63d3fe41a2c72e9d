using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;
using ZenlaVik;

namespace Enterprise.Tests
{
    // The document screen's UGL items (UGLFileHandler), behind the UGLImport/UGLExport module licences (DEMO).
    [Collection("Database")]
    public class DocumentsUglTests
    {
        // Answers this thread's modal forms as a user does: the head data dialog with OK, a file dialog with the file name.
        static EventHandler AnswerModals(string file)
        {
            bool busy = false;
            return (s, e) =>
            {
                if (busy) return;
                busy = true;
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.IsHandleCreated && f.Visible).ToArray())
                {
                    if (f is frmDocsMerchandise_Datas && f.Modal) Dialogs.Call(f, "btnOk_Click", f, EventArgs.Empty);
                    if (f.GetType().Name != "DialogForm") continue;
                    object dialog = Dialogs.Field<object>(f, "owner");
                    Func<string, object> field = name => typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                    ((ComboBox)field("fileNameComboBox")).Text = file;
                    ((Button)field("openSaveButton")).PerformClick();
                }
                busy = false;
            };
        }

        [Fact]
        public void UglExport_ImportedIntoNewDocument_GivesTheSameArticlesAndQuantities()
        {
            using (var con = Programs.FreshDatabase())
            {
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('4711', 'Huber GmbH');" +
                    "INSERT INTO tblArticles (ID, DescriptionLine1, SalesMeasure, SalesPriceFixed) VALUES ('A1', 'Pumpe', 'Stk', 100), ('A2', 'Ventil', 'Stk', 25.5);", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                string file = AppSettings.AppPath + "Angebot.ugl";
                string[] ids = new string[2];
                var texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    EventHandler idle = AnswerModals(file);
                    Application.Idle += idle;
                    frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 10);
                    frm.RecordAdd("4711");
                    Dialogs.Call(frm, "AddArticle", 0, "A1", 2.0, "A");
                    Dialogs.Call(frm, "AddArticle", 1, "A2", 4.0, "A");
                    Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                    ids[0] = frm.DocsMerchandise.IdDoc.ToString();
                    Dialogs.Call(frm, "mnuDoc_ExportUGL_ItemClick", null, null);
                    frm.RecordAdd("4711");
                    Dialogs.Call(frm, "mnuInsert_File_UGL_ItemClick", null, null);
                    Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                    ids[1] = frm.DocsMerchandise.IdDoc.ToString();
                    Application.Idle -= idle;
                    frm.Dispose();
                });
                // DEMO: each module check creates its demo licence, as the code tells.
                Assert.Contains(texts, t => t.StartsWith("Keine gültige Lizenz für das Modul UGLExport vorhanden !"));
                Assert.Contains(texts, t => t.StartsWith("Keine gültige Lizenz für das Modul UGLImport vorhanden !"));
                Assert.StartsWith("KOP", File.ReadAllLines(file)[0]);
                Func<string, object> positions = id => new MySqlCommand("SELECT GROUP_CONCAT(CONCAT_WS(':', IdArticle, ROUND(Quantity, 3), ROUND(PiecePrice, 2), DescriptionLine1) ORDER BY Line) FROM tblDocs_Details WHERE IdDocType = 10 AND IdDoc = " + id, con).ExecuteScalar();
                Assert.NotEqual(ids[0], ids[1]);
                Assert.Equal("A1:2.000:100.00:Pumpe,A2:4.000:25.50:Ventil", positions(ids[0]));
                Assert.Equal(positions(ids[0]), positions(ids[1]));
                settings.CloseConnection();
            }
        }

        // A position made in code, with no price unit set, is written per 1 and read back with
        // its fields in place.
        [Fact]
        public void UglPosition_WithoutPriceUnitKeepsItsFieldsInPlace()
        {
            var pos = new ZallaFen.UGLFileHandler.UGLPosition { Artikelnummer = "A1", Menge = 2, PositionswertNetto = 200, Mengeneinheit = "Stk" };
            var read = new ZallaFen.UGLFileHandler.UGLPosition(pos.GetString());
            Assert.Equal("1|200|Stk", read.Preiseinheit + "|" + read.PositionswertNetto + "|" + read.Mengeneinheit);
        }

        // A short text set on a text record that held a long one is all the record writes; a text too long for its three
        // lines leaves the LV position number in its place.
        [Fact]
        public void UglTextPosition_ShortTextReplacesALongOne()
        {
            var text = new ZallaFen.UGLFileHandler.UGLTextPosition { InfotextComplete = new string('a', 100) };
            text.InfotextComplete = "Kurz";
            Assert.Equal("Kurz", new ZallaFen.UGLFileHandler.UGLTextPosition(text.GetString()).InfotextComplete);
            text = new ZallaFen.UGLFileHandler.UGLTextPosition { PositionsnummerLV = "LV1", InfotextComplete = new string('a', 130) };
            Assert.Equal("LV1", new ZallaFen.UGLFileHandler.UGLTextPosition(text.GetString()).PositionsnummerLV);
        }
    }
}
