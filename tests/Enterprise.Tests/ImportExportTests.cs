/*
 * Drives the program's import and export screens end to end. Each test first prepares its input:
 * seeded rows, or a written Datanorm, GAEB, ÖNORM, text, XML or EDI file, or a local HTTP or FTP
 * server. It then opens the screen, fills its controls by field name and calls its handlers
 * through Dialogs. Finally it checks the database, the written file or the table the screen
 * filled. Dialogs.Answer runs the screen code, answers the message boxes with the given result and
 * returns their texts for the assertions. A modal form that a screen opens itself is met by
 * WhenOpen or WhenFileDialog, which must be registered before the call that opens it. The tests
 * share the database, so the class sits in xUnit's Database collection, whose tests do not run in
 * parallel; the last three use only the EDI library.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;
using ZallaFen.Datanorm;
using ZenlaVik;

namespace Enterprise.Tests
{
    // The main program's import and export screens, opened as frmMain opens them and
    // driven through their own handlers on MariaDB; their message boxes are answered.
    [Collection("Database")]
    public class ImportExportTests
    {
        /// <summary>
        /// Gives each call its own new directory under the system temp path, named by a fresh GUID,
        /// so tests that write the same file name (DATANORM.001, orders_7.edi, lv.onlv) never share
        /// a file; nothing here deletes it.
        /// </summary>
        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Runs one query on the test's connection and returns the first column of the first row.
        /// ExecuteScalar gives null when no row comes back and DBNull.Value for a SQL NULL, so a
        /// string comparison fails in both cases. COUNT(*) arrives as a long, hence Convert.ToInt64
        /// at the call sites.
        /// </summary>
        static object Scalar(MySqlConnection con, string sql)
        {
            return new MySqlCommand(sql, con).ExecuteScalar();
        }

        /// <summary>
        /// Shorthand for Dialogs.Field, used to reach a screen's controls by the field names the
        /// screen gives them, such as txtImportFileId or grdPreview.
        /// </summary>
        static T Ctl<T>(object form, string name)
        {
            return Dialogs.Field<T>(form, name);
        }

        // Runs once on the answering thread when a form of type T has been opened (a modal one the
        // screen shows itself).
        static void WhenOpen<T>(Action<T> drive, string typeName = null) where T : Form
        {
            // done and idle are captured by the lambda, so the handler can remove itself and
            // ignore an Idle event that is raised again before the removal takes effect.
            bool done = false;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Only a form whose handle exists counts, since a listed form without a handle
                // cannot take text or clicks yet. typeName narrows a search for T = Form to one
                // class by its simple name, as for DialogForm or frmBrowser.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.IsHandleCreated && (typeName == null || f.GetType().Name == typeName));
                if (done || form == null)
                    return;
                // Flag and unsubscription come before drive. drive may press a button that shows
                // another modal form, whose message loop raises Idle again, and the handler must
                // not run a second time on that form.
                done = true;
                Application.Idle -= idle;
                drive(form);
            };
            // Must be added before the call that opens the modal form, because that call only
            // returns once the form closes. Idle is then raised from inside the form's own message
            // loop, which is where drive runs.
            Application.Idle += idle;
        }

        // Answers the next file dialog of this thread as a user does: types the name and presses Save/Open.
        static void WhenFileDialog(string fileName)
        {
            // The file dialog appears as a form of type name DialogForm, and its field owner
            // points back to the FileDialog object that opened it.
            WhenOpen<Form>(form =>
            {
                object dialog = Dialogs.Field<object>(form, "owner");
                // Reads FileDialog's non-public instance fields by name. If no field has that
                // name, GetField returns null and the call throws a NullReferenceException inside
                // the idle handler. Setting the text and clicking the button lets the dialog run
                // its own handling of the typed name.
                Func<string, object> field = name => typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                ((ComboBox)field("fileNameComboBox")).Text = fileName;
                ((Button)field("openSaveButton")).PerformClick();
            }, "DialogForm");
        }

        // Order 7 (type 50) to supplier 4711 with one article line; the company's own address is 1.
        static void SeedOrder(MySqlConnection con)
        {
            // Country 40's VAT1 is set to 20 and the single line is 2 × 100 with IdVAT 1. The EDI
            // tests read these back as piece price 120, line amount 200 and VAT 40. The recipient
            // row copies address 4711 into the document's own recipient table, and the UPDATE
            // without WHERE gives every company row address 1.
            new MySqlCommand("UPDATE tblCountries SET VAT1 = 20 WHERE ID = '40';" +
                "INSERT INTO tblAdress (ID, CompanyName1, Street, Zip, City) VALUES ('1', 'Eigene GmbH', 'Ring 1', '1010', 'Wien'), ('4711', 'Huber GmbH', 'Gasse 2', '8010', 'Graz');" +
                "UPDATE tblCompanies SET IdAdress = '1';" +
                "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdAdress) VALUES (1, 50, 7, '2024-05-02', '4711');" +
                "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress, CompanyName1, Street, Zip, City) VALUES (1, 50, 7, '4711', 'Huber GmbH', 'Gasse 2', '8010', 'Graz');" +
                "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, PosType, IdArticle, DescriptionLine1, Quantity, Measure, PiecePrice, IdVAT) VALUES (1, 50, 7, 1, 'A', 'A1', 'Pumpe', 2, 'Stk', 100, 1);", con).ExecuteNonQuery();
        }

        [Fact]
        public void Datanorm_FileImportedThroughArticleExchangeCreatesItsArticles()
        {
            // con serves the test's own seeding and checks. The screens reach the database through
            // the settings from StartMain, whose connection is closed at the end of the test.
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                string file = Path.Combine(TempDir(), "DATANORM.001");
                // Builds a Datanorm V5 file from the library's record types: a V header, one A
                // article record, then the end record. The using block disposes the writer, so the
                // file is complete before the screen reads it.
                using (var writer = new Writer(file))
                {
                    writer.WriteLine(new ZallaFen.Datanorm.V5.RecordTypeV { Datenkennzeichen = "A", DatumErstellung = new DateTime(2024, 5, 1), Waehrungskennzeichen = "EUR", Dateninhaltsbeschreibung = "Preisliste", CopyrightMitteilung = "Muster GmbH" }.ToString());
                    // ArtikelNr 4711 is stored with the prefix typed into ptxtPrefix, giving the
                    // ID MU4711 that the final query looks up.
                    writer.WriteLine(new ZallaFen.Datanorm.V5.RecordTypeA { Verarbeitungsmerker = "N", ArtikelNr = "4711", Kurztext1 = "Kupferrohr 15 mm", Mengeneinheit = "m", Preiseinheit = 1, Preis = "1234", PreiskennzeichenAsObject = 1, TextkennzeichenAsObject = 0 }.ToString());
                    writer.WriteEofRecord();
                }
                // Message boxes raised inside the action are answered with Yes, and their texts
                // come back in the list checked below.
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    using (var form = new frmExchangeArticles(settings, false))
                    {
                        form.Show();
                        Ctl<Control>(form, "txtImportFileId").Text = file;
                        Ctl<Control>(form, "ptxtPrefix").Text = "MU";
                        // StartProcess is called by name through Dialogs.Call rather than by
                        // clicking a button; the import has run by the time the assertions read
                        // the database.
                        Dialogs.Call(form, "StartProcess");
                        // the pointer resting on the read files' list (no selection) selects nothing
                        Dialogs.Call(Ctl<Control>(form, "lstFiles"), "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0));
                    }
                });
                // Two records read and two processed. StartsWith allows more summary text after
                // these two lines.
                Assert.Contains(texts, t => t.StartsWith("Gelesen : 2\nVerarbeitet : 2"));
                Assert.Equal("Kupferrohr 15 mm", Scalar(con, "SELECT DescriptionLine1 FROM tblArticles WHERE ID = 'MU4711'"));
                settings.CloseConnection();
            }
        }

        // A V5 B record with the flag "L" deletes the article that an A record created.
        [Fact]
        public void Datanorm_DeleteRecordRemovesItsArticle()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                string file = Path.Combine(TempDir(), "DATANORM.001");
                using (var writer = new Writer(file))
                {
                    writer.WriteLine(new ZallaFen.Datanorm.V5.RecordTypeV { Datenkennzeichen = "A", DatumErstellung = new DateTime(2024, 5, 1), Waehrungskennzeichen = "EUR" }.ToString());
                    writer.WriteLine(new ZallaFen.Datanorm.V5.RecordTypeA { Verarbeitungsmerker = "N", ArtikelNr = "4711", Kurztext1 = "Kupferrohr", Mengeneinheit = "m", Preiseinheit = 1, Preis = "100", PreiskennzeichenAsObject = 1, TextkennzeichenAsObject = 0 }.ToString());
                    // The B record is written as a raw line: type B, flag L, article 4711. No
                    // prefix is set here, so the A record's article keeps the ID 4711 and the B
                    // record names it directly.
                    writer.WriteLine("B;L;4711");
                    writer.WriteEofRecord();
                }
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    using (var form = new frmExchangeArticles(settings, false))
                    {
                        form.Show();
                        Ctl<Control>(form, "txtImportFileId").Text = file;
                        Dialogs.Call(form, "StartProcess");
                    }
                });
                // Zero rows for 4711 means the article created by the A record was removed again
                // within the same run.
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblArticles WHERE ID = '4711'")));
                settings.CloseConnection();
            }
        }

        // An unknown supplier stops the Datanorm import with the screen's own message.
        [Fact]
        public void Datanorm_ImportRefusesAnUnknownSupplier()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                // The form is never shown. Setting ptxtIdSupplier to an ID absent from the
                // database and starting is enough for the refusal asserted below, and OK closes
                // it.
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    using (var form = new frmExchangeArticles(settings, false))
                    {
                        Ctl<Control>(form, "ptxtIdSupplier").Text = "NOBODY";
                        Dialogs.Call(form, "StartProcess");
                    }
                });
                Assert.Contains(texts, t => t.Contains("Bitte wählen sie einen korrekten Lieferanten aus!"));
                settings.CloseConnection();
            }
        }

        // The table export writes the table as a text file; the general import (frmExchangeAll with
        // its field mapping frmExchangeAll2) reads it back into the emptied table.
        [Fact]
        public void Table_ExportedAndImportedBackThroughTheGeneralExchange()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                // Two groups are inserted through the test's connection. The export must turn them
                // into a header line and one line per row.
                new MySqlCommand("INSERT INTO tblArticles_Groups (ID, Lettering) VALUES ('WG1', 'Rohre'), ('WG2', 'Fittings')", con).ExecuteNonQuery();
                string path = Path.Combine(TempDir(), "tblArticles_Groups");
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // GetFormByName builds the screen from its class name. The cast fails if that
                    // name yields a different class.
                    var export = (frmExportTables)AppRoutines.GetFormByName("frmExportTables", settings);
                    export.Show();
                    // CreateFile takes the path without extension, the query and the table name,
                    // and the file appears with .txt appended. Every field, the last one included,
                    // is followed by a semicolon.
                    Dialogs.Call(export, "CreateFile", path, "SELECT ID, Lettering FROM tblArticles_Groups ORDER BY ID", "tblArticles_Groups");
                    export.Close();
                    Assert.Equal(new[] { "ID;Lettering;", "WG1;Rohre;", "WG2;Fittings;" }, File.ReadAllLines(path + ".txt"));
                    // Emptying the table after the export, still inside the answered action,
                    // leaves the import below as the only way WG1 and WG2 can return.
                    new MySqlCommand("DELETE FROM tblArticles_Groups", con).ExecuteNonQuery();

                    var import = new frmExchangeAll(settings);
                    import.Show();
                    // Warengruppen selects tblArticles_Groups. chkFirstLine turns the header
                    // ID;Lettering; into the list of source fields instead of a data row.
                    Ctl<DevExpress.XtraEditors.ComboBoxEdit>(import, "pcmbTable").SelectedItem = "Warengruppen";
                    Ctl<Control>(import, "txtTextfileId").Text = path + ".txt";
                    Ctl<DevExpress.XtraEditors.CheckEdit>(import, "chkFirstLine").Checked = true;
                    // Registered before StartProcess, which opens the mapping screen
                    // frmExchangeAll2 modally; the mapping then runs from the Idle event of that
                    // screen's message loop.
                    WhenOpen<frmExchangeAll2>(map =>
                    {
                        var source = Ctl<ListBox>(map, "lstSourceFields");
                        var target = Ctl<ListBox>(map, "lstTargetFields");
                        foreach (string field in new[] { "ID", "Lettering" })
                        {
                            // Each pass selects a source field by its text and a target by its
                            // value, then btnAdd_Click records the pair. The names match because
                            // the file was exported from the same table.
                            source.SelectedItem = field;
                            target.SelectedValue = field;
                            Dialogs.Call(map, "btnAdd_Click", null, EventArgs.Empty);
                        }
                        // btnCheck_Click accepts the mapping, and Close ends the modal loop so
                        // StartProcess can carry on with the recorded pairs.
                        Dialogs.Call(map, "btnCheck_Click", null, EventArgs.Empty);
                        map.Close();
                    });
                    Dialogs.Call(import, "StartProcess");
                    import.Close();
                });
                // The general import pads Gelesen with spaces, unlike the Datanorm summary, and
                // the whole text must match. The file has three lines, the header is skipped, so
                // two are read and two processed.
                Assert.Contains("Gelesen      : 2\nVerarbeitet : 2", texts);
                Assert.Equal("Fittings", Scalar(con, "SELECT Lettering FROM tblArticles_Groups WHERE ID = 'WG2'"));
                // A count of exactly 2 also shows that neither row was inserted twice.
                Assert.Equal(2L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblArticles_Groups")));
                settings.CloseConnection();
            }
        }

        // The preview of a text file without a header line: two equal values in its first line
        // still give two columns ("Feld n"), and both lines are shown.
        [Fact]
        public void TextFile_PreviewWithoutHeaderLine_ShowsEqualValues()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                string path = Path.Combine(TempDir(), "gruppen.txt");
                // There is no header, so the first line S;15;15 is data. Its two equal values must
                // not merge into one column.
                File.WriteAllLines(path, new[] { "S;15;15", "S;RG2;10" });
                DataTable shown = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var import = new frmExchangeAll(settings);
                    import.Show();
                    Ctl<DevExpress.XtraEditors.ComboBoxEdit>(import, "pcmbTable").SelectedItem = "Rabattgruppen";
                    Ctl<Control>(import, "txtTextfileId").Text = path;
                    // With chkFirstLine off, the preview names its columns itself (Feld n) instead
                    // of taking names from the first line.
                    Ctl<DevExpress.XtraEditors.CheckEdit>(import, "chkFirstLine").Checked = false;
                    // PreviewTextfile binds grdPreview to a DataTable. The empty text list checked
                    // below shows that no message box came up.
                    Dialogs.Call(import, "PreviewTextfile");
                    shown = Ctl<DevExpress.XtraGrid.GridControl>(import, "grdPreview").DataSource as DataTable;
                    import.Close();
                });
                Assert.Empty(texts);
                // Column index 2 holds each line's second field: 15 from the first line and RG2
                // from the second. So the preview table has one column ahead of the file's fields,
                // and the first line is shown as data.
                Assert.Equal("15|RG2", string.Join("|", shown.Rows.Cast<DataRow>().Select(r => r[2])));
                settings.CloseConnection();
            }
        }

        // Adressen Import with the table Artikel: a text file of articles becomes articles with
        // their German prices.
        [Fact]
        public void Articles_TextFileImportedThroughTheGeneralExchange()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                string path = Path.Combine(TempDir(), "artikel.txt");
                // 12,50 uses a decimal comma. Under the de-DE culture set below it is read as
                // 12.5, the value CONCAT_WS turns back into text.
                File.WriteAllLines(path, new[] { "Nr;Text;Preis", "X100;Schraube M8;12,50" });
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE"); // as modMain sets it
                    var import = new frmExchangeAll(settings);
                    import.Show();
                    Ctl<DevExpress.XtraEditors.ComboBoxEdit>(import, "pcmbTable").SelectedItem = "Artikel";
                    Ctl<Control>(import, "txtTextfileId").Text = path;
                    Ctl<DevExpress.XtraEditors.CheckEdit>(import, "chkFirstLine").Checked = true;
                    WhenOpen<frmExchangeAll2>(map =>
                    {
                        var source = Ctl<ListBox>(map, "lstSourceFields");
                        var target = Ctl<ListBox>(map, "lstTargetFields");
                        foreach (string[] pair in new[] { new[] { "Nr", "ID" }, new[] { "Text", "DescriptionLine1" }, new[] { "Preis", "SalesPriceFixed" } })
                        {
                            source.SelectedItem = pair[0];
                            target.SelectedValue = pair[1];
                            Dialogs.Call(map, "btnAdd_Click", null, EventArgs.Empty);
                        }
                        Dialogs.Call(map, "btnCheck_Click", null, EventArgs.Empty);
                        map.Close();
                    });
                    Dialogs.Call(import, "StartProcess");
                    import.Close();
                });
                Assert.Contains("Gelesen      : 1\nVerarbeitet : 1", texts);
                // CONCAT_WS joins both columns with | in one query. The price is formatted by the
                // database server, so the thread's culture does not affect the expected 12.5.
                Assert.Equal("Schraube M8|12.5", Scalar(con, "SELECT CONCAT_WS('|', DescriptionLine1, SalesPriceFixed) FROM tblArticles WHERE ID = 'X100'"));
                settings.CloseConnection();
            }
        }

        // The general exchange with the tables Rabattgruppen and Buchungen lists their fields (ID,
        // LedgerPrinted) and imports a rebate group.
        [Fact]
        public void RebatGroups_TextFileImportedThroughTheGeneralExchange()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                string path = Path.Combine(TempDir(), "rabatt.txt");
                File.WriteAllLines(path, new[] { "Typ;Gruppe;Rabatt", "S;RG1;15" });
                List<string> fields = new List<string>();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // Two screens run on the same file. Buchungen is used only to read its target
                    // fields; Rabattgruppen is mapped and imported.
                    foreach (string table in new[] { "Buchungen", "Rabattgruppen" })
                    {
                        var import = new frmExchangeAll(settings);
                        import.Show();
                        Ctl<DevExpress.XtraEditors.ComboBoxEdit>(import, "pcmbTable").SelectedItem = table;
                        Ctl<Control>(import, "txtTextfileId").Text = path;
                        Ctl<DevExpress.XtraEditors.CheckEdit>(import, "chkFirstLine").Checked = true;
                        WhenOpen<frmExchangeAll2>(map =>
                        {
                            var source = Ctl<ListBox>(map, "lstSourceFields");
                            var target = Ctl<ListBox>(map, "lstTargetFields");
                            // The target list is bound to rows with a ColumnName column, one per
                            // field of the chosen table. The names of both tables go into one
                            // list, which the LedgerPrinted check searches.
                            foreach (DataRowView row in target.Items)
                                fields.Add(row["ColumnName"].ToString());
                            // For Buchungen the mapping screen is closed without any pair and
                            // without btnCheck_Click. Only Rabattgruppen gets Typ to Type, Gruppe
                            // to Groupname and Rabatt to Amount.
                            if (table == "Rabattgruppen")
                            {
                                foreach (string[] pair in new[] { new[] { "Typ", "Type" }, new[] { "Gruppe", "Groupname" }, new[] { "Rabatt", "Amount" } })
                                {
                                    source.SelectedItem = pair[0];
                                    target.SelectedValue = pair[1];
                                    Dialogs.Call(map, "btnAdd_Click", null, EventArgs.Empty);
                                }
                                Dialogs.Call(map, "btnCheck_Click", null, EventArgs.Empty);
                            }
                            map.Close();
                        });
                        Dialogs.Call(import, "StartProcess");
                        import.Close();
                    }
                });
                Assert.Contains("LedgerPrinted", fields);
                Assert.Contains("Gelesen      : 1\nVerarbeitet : 1", texts);
                Assert.Equal(15.0, Convert.ToDouble(Scalar(con, "SELECT Amount FROM tblRebatGroups WHERE Type = 'S' AND Groupname = 'RG1'")));
                settings.CloseConnection();
            }
        }

        // Import with the table Buchungen (Objekte/Anlagen: the parts): each of two rows becomes its own
        // record, not the first one overwritten by the second.
        [Theory]
        [InlineData("Buchungen", "Nr=IdDoc", "tblVouchers", "1;", "2;")]
        [InlineData("Objekte/Anlagen", "Liste=ObjectName,Nr=SerialNumber", "tblObjects_Details", "O1;1", "O2;2")]
        public void TextFile_TwoRowsImportedAsTwoRecords(string table, string map, string sqlTable, string row1, string row2)
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                string path = Path.Combine(TempDir(), "import.txt");
                // The header Liste;Nr supplies the source fields. The data lines come from the
                // case: 1; and 2; for Buchungen, O1;1 and O2;2 for Objekte/Anlagen.
                File.WriteAllLines(path, new[] { "Liste;Nr", row1, row2 });
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var import = new frmExchangeAll(settings);
                    import.Show();
                    Ctl<DevExpress.XtraEditors.ComboBoxEdit>(import, "pcmbTable").SelectedItem = table;
                    Ctl<Control>(import, "txtTextfileId").Text = path;
                    Ctl<DevExpress.XtraEditors.CheckEdit>(import, "chkFirstLine").Checked = true;
                    WhenOpen<frmExchangeAll2>(m =>
                    {
                        Ctl<Control>(m, "txtStartId").Text = "1";
                        // map holds comma-separated source=target pairs. For example,
                        // Liste=ObjectName,Nr=SerialNumber gives Liste to ObjectName and Nr to
                        // SerialNumber, while the Buchungen case has the one pair Nr to IdDoc.
                        foreach (string pair in map.Split(','))
                        {
                            Ctl<ListBox>(m, "lstSourceFields").SelectedItem = pair.Split('=')[0];
                            Ctl<ListBox>(m, "lstTargetFields").SelectedValue = pair.Split('=')[1];
                            Dialogs.Call(m, "btnAdd_Click", null, EventArgs.Empty);
                        }
                        Dialogs.Call(m, "btnCheck_Click", null, EventArgs.Empty);
                        m.Close();
                    });
                    Dialogs.Call(import, "StartProcess");
                    import.Close();
                });
                Assert.Contains("Gelesen      : 2\nVerarbeitet : 2", texts);
                // Two rows in sqlTable mean the second line became a record of its own. Had it
                // overwritten the first, the count would be 1.
                Assert.Equal(2L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM " + sqlTable)));
                settings.CloseConnection();
            }
        }

        // A GAEB tender file imported into a calculation's positions (steps 1 and 2 of the GAEB
        // import, as the calculation screen opens them) becomes its area and position lines.
        [Fact]
        public void Gaeb_FileImportedAsPositionsOfACalculation()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                string file = Path.Combine(TempDir(), "lv.p83");
                // Blocks nest between #begin[...] and #end[...], and values are written as
                // [Key]value[end]. The two LVGlied lengths, 2 and 4, add up to the six digits of
                // the position's OZ 010010, whose first two digits are the area's OZ 01.
                File.WriteAllText(file, "#begin[GAEB]\r\n[Version]2000[end]\r\n#begin[LVInfo]\r\n[Bezeichnung]Rohbau[end]\r\n#begin[LVGlied]\r\n[Typ]Los[end]\r\n[Laenge]2[end]\r\n#end[LVGlied]\r\n#begin[LVGlied]\r\n[Typ]Position[end]\r\n[Laenge]4[end]\r\n#end[LVGlied]\r\n#end[LVInfo]\r\n#begin[LVBereich]\r\n[OZ]01[end]\r\n[Bez]Erdarbeiten[end]\r\n#begin[Position]\r\n[OZ]010010[end]\r\n[Menge]12[end]\r\n[ME]m3[end]\r\n#end[Position]\r\n#end[LVBereich]\r\n#end[GAEB]\r\n", Encoding.Default);
                DataTable pos = null;
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // The position table of the calculation screen (frmCalc_Load): the columns of its positions.
                    pos = new DataTable("Pos");
                    // The position table copies the name, type and default of each detail column
                    // of calculation 5. DefaultValue matters because a new DataRow starts with
                    // these values in every column the import leaves unset.
                    foreach (DataColumn column in new ZenlaVik.Tables.Calculations(settings.Connection, settings.IdCompany, 5).Details.DataSchema.Columns)
                        pos.Columns.Add(new DataColumn(column.ColumnName, column.DataType) { DefaultValue = column.DefaultValue });
                    using (var step1 = new frmExchangeGAEB1(settings, 5, pos))
                    {
                        step1.Show();
                        Ctl<Control>(step1, "txtGaebFile").Text = file;
                        // Registered before step 1's btnCheck_Click, which opens step 2 modally.
                        // Step 2 is confirmed with its own btnCheck_Click from inside that modal
                        // loop.
                        WhenOpen<frmExchangeGAEB2>(step2 => Dialogs.Call(step2, "btnCheck_Click", null, EventArgs.Empty));
                        Dialogs.Call(step1, "btnCheck_Click", null, EventArgs.Empty);
                        Assert.True(step1.mbOkClicked);
                    }
                });
                // Two lines are created: one for area 01 and one for position 010010.
                Assert.Contains(texts, t => t.StartsWith("2 Zeile(n) wurden erstellt."));
                // The area becomes a text line T with its Bez as DescriptionLine1. The position
                // becomes an article line A, with ME as Measure and Menge as Quantity.
                Assert.Equal(new[] { "T", "A" }, pos.Rows.Cast<DataRow>().Select(r => (string)r["PosType"]));
                Assert.Equal("Erdarbeiten", pos.Rows[0]["DescriptionLine1"]);
                Assert.Equal("m3", pos.Rows[1]["Measure"]);
                Assert.Equal(12.0, Convert.ToDouble(pos.Rows[1]["Quantity"]));
                settings.CloseConnection();
            }
        }

        // An area whose title runs past 40 characters and that has a description text: the title's
        // continuation stays in line 2 and the description goes to the details.
        [Fact]
        public void Gaeb_LongAreaTitleKeepsItsSecondLine()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                string file = Path.Combine(TempDir(), "lv.p83");
                File.WriteAllText(file, "#begin[GAEB]\r\n[Version]2000[end]\r\n#begin[LVInfo]\r\n[Bezeichnung]Rohbau[end]\r\n#begin[LVGlied]\r\n[Typ]Los[end]\r\n[Laenge]2[end]\r\n#end[LVGlied]\r\n#end[LVInfo]\r\n#begin[LVBereich]\r\n[OZ]01[end]\r\n[Bez]Erdarbeiten und Aushub der Baugrube bis 2 m Tiefe[end]\r\n[BezTx]Boden lagern[end]\r\n#end[LVBereich]\r\n#end[GAEB]\r\n", Encoding.Default);
                DataTable pos = new DataTable("Pos");
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    foreach (DataColumn column in new ZenlaVik.Tables.Calculations(settings.Connection, settings.IdCompany, 5).Details.DataSchema.Columns)
                        pos.Columns.Add(new DataColumn(column.ColumnName, column.DataType) { DefaultValue = column.DefaultValue });
                    using (var step1 = new frmExchangeGAEB1(settings, 5, pos))
                    {
                        step1.Show();
                        Ctl<Control>(step1, "txtGaebFile").Text = file;
                        WhenOpen<frmExchangeGAEB2>(step2 => Dialogs.Call(step2, "btnCheck_Click", null, EventArgs.Empty));
                        Dialogs.Call(step1, "btnCheck_Click", null, EventArgs.Empty);
                    }
                });
                // Trim drops the space at the cut and any padding, so only the words are compared.
                Assert.Equal("Erdarbeiten und Aushub der Baugrube bis", pos.Rows[0]["DescriptionLine1"].ToString().Trim());
                Assert.Equal("2 m Tiefe", pos.Rows[0]["DescriptionLine2"].ToString().Trim());
                // Contains rather than Equal, so the check only needs the BezTx text to be
                // somewhere in DescriptionDetails.
                Assert.Contains("Boden lagern", pos.Rows[0]["DescriptionDetails"].ToString());
                settings.CloseConnection();
            }
        }

        // An ÖNORM tender file (.onlv) taken into an order's positions by the wizard the document
        // screen opens: the file chosen in the reader's dialog, its positions loaded, converted and inserted.
        [Fact]
        public void Oenorm_FileImportedAsPositionsOfADocument()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                SeedOrder(con);
                AppSettings settings = Programs.StartMain();
                string file = Path.Combine(TempDir(), "lv.onlv");
                // SchemaTableONLV gives the column layout the writer expects, and each Rows.Add
                // fills it by position. The rows are a group LG 01, a subgroup ULG 0101 under it,
                // and a position POS 01A with unit m3 and 12 in the last column, the quantity
                // asserted below.
                DataTable lv = ZallaFen.Oenorm.Conversions.SchemaTableONLV();
                lv.Rows.Add(null, "LG", "", "", "01", "", "", "", "Erdarbeiten", "", "", "", "", "", "", 0, 0, 0, 0, 0, 0);
                lv.Rows.Add(null, "ULG", "", "", "01", "0101", "", "", "Aushub", "", "Z", "", "", "", "", 0, 0, 0, 0, 0, 0);
                lv.Rows.Add(null, "POS", "", "", "01", "0101", "01A", "", "", "", "Z", "Baugrube ausheben", "", "m3", "", 1, 0, 0, 0, 0, 12);
                // CreateOenorm writes the .onlv file and returns a bool, which must be true before
                // any screen opens.
                Assert.True(new ZallaFen.Oenorm.Oenorm_A2063_Writer(file, lv) { Bezeichnung = "LV", Firma = "Muster GmbH", Vorhaben = "Neubau", Code = "LV1" }.CreateOenorm());
                // The installation's schema the wizard checks the file against (Layout\onlv.xsd).
                Directory.CreateDirectory(Path.Combine(AppSettings.AppPath, "Layout"));
                // The schema is taken from Layout under the test's output directory and copied to
                // Layout under AppSettings.AppPath.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Layout", "onlv.xsd"), Path.Combine(AppSettings.AppPath, "Layout", "onlv.xsd"));
                // Order 7 of type 50 from SeedOrder is read so the wizard can add to it. Its
                // detail query yields the one seeded line, Pumpe, which stays first.
                var order = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, settings.IdCompany, 50, false);
                Assert.True(order.Read("7"));
                DataTable pos = order.Details.Query(order.IdCompany, order.IdDocType, order.IdDoc);
                pos.Columns.Add("LinePrice", typeof(double)); // as the document screen's position table has it
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // The reader takes the file's decimal point as the comma of an Austrian installation.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-AT");
                    using (var wizard = new frmExchangeOenorm(settings, 50, pos) { mclsDocs = order })
                    {
                        wizard.Show();
                        // Queued before btnLoadFile_Click, which opens the reader's file dialog
                        // and only returns after the idle handler has typed the path and pressed
                        // the button.
                        WhenFileDialog(file);
                        Dialogs.Call(wizard, "btnLoadFile_Click", null, EventArgs.Empty);
                        Dialogs.Call(wizard, "btnLoadPos_Click", null, EventArgs.Empty);
                        // The wizard's events are raised directly: NextClick with page 3 as its
                        // page, then FinishClick with a new CancelEventArgs.
                        Dialogs.Call(wizard, "wizardControl1_NextClick", null, new DevExpress.XtraWizard.WizardCommandButtonClickEventArgs(Ctl<DevExpress.XtraWizard.WizardPage>(wizard, "wizardPage3")));
                        Dialogs.Call(wizard, "wizardControl1_FinishClick", null, new System.ComponentModel.CancelEventArgs());
                        Assert.True(wizard.mbOkClicked);
                    }
                });
                // After Pumpe come the group as H, the subgroup as T, the position as R, and a
                // closing sum line S named after the subgroup, Summe 0101.
                Assert.Equal(new[] { "Pumpe", "Erdarbeiten", "Aushub", "Baugrube ausheben", "Summe 0101" }, pos.Rows.Cast<DataRow>().Select(r => r["DescriptionLine1"].ToString()));
                Assert.Equal(new[] { "A", "H", "T", "R", "S" }, pos.Rows.Cast<DataRow>().Select(r => (string)r["PosType"]));
                // Index 3 is the position, after Pumpe, the group and the subgroup.
                Assert.Equal("m3", pos.Rows[3]["Measure"]);
                Assert.Equal(12.0, Convert.ToDouble(pos.Rows[3]["Quantity"]));
                settings.CloseConnection();
            }
        }

        // The same file inserted before the order's first position (the document screen's insert
        // position): the imported block keeps the file's order, ahead of the existing position.
        [Fact]
        public void Oenorm_FileInsertedAtAPositionKeepsItsOrder()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                SeedOrder(con);
                AppSettings settings = Programs.StartMain();
                string file = Path.Combine(TempDir(), "lv.onlv");
                DataTable lv = ZallaFen.Oenorm.Conversions.SchemaTableONLV();
                lv.Rows.Add(null, "LG", "", "", "01", "", "", "", "Erdarbeiten", "", "", "", "", "", "", 0, 0, 0, 0, 0, 0);
                lv.Rows.Add(null, "ULG", "", "", "01", "0101", "", "", "Aushub", "", "Z", "", "", "", "", 0, 0, 0, 0, 0, 0);
                lv.Rows.Add(null, "POS", "", "", "01", "0101", "01A", "", "", "", "Z", "Baugrube ausheben", "", "m3", "", 1, 0, 0, 0, 0, 12);
                Assert.True(new ZallaFen.Oenorm.Oenorm_A2063_Writer(file, lv) { Bezeichnung = "LV", Firma = "Muster GmbH", Vorhaben = "Neubau", Code = "LV1" }.CreateOenorm());
                Directory.CreateDirectory(Path.Combine(AppSettings.AppPath, "Layout"));
                // overwrite set to true lets the copy succeed when the schema is already in place
                // under AppPath.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Layout", "onlv.xsd"), Path.Combine(AppSettings.AppPath, "Layout", "onlv.xsd"), true);
                var order = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, settings.IdCompany, 50, false);
                Assert.True(order.Read("7"));
                DataTable pos = order.Details.Query(order.IdCompany, order.IdDocType, order.IdDoc);
                pos.Columns.Add("LinePrice", typeof(double));
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-AT");
                    // miInsertAt 0 places the import ahead of the order's first existing line.
                    using (var wizard = new frmExchangeOenorm(settings, 50, pos) { mclsDocs = order, miInsertAt = 0 })
                    {
                        wizard.Show();
                        WhenFileDialog(file);
                        Dialogs.Call(wizard, "btnLoadFile_Click", null, EventArgs.Empty);
                        Dialogs.Call(wizard, "btnLoadPos_Click", null, EventArgs.Empty);
                        Dialogs.Call(wizard, "wizardControl1_NextClick", null, new DevExpress.XtraWizard.WizardCommandButtonClickEventArgs(Ctl<DevExpress.XtraWizard.WizardPage>(wizard, "wizardPage3")));
                        Dialogs.Call(wizard, "wizardControl1_FinishClick", null, new System.ComponentModel.CancelEventArgs());
                        Assert.True(wizard.mbOkClicked);
                    }
                });
                // The four imported lines keep the file's order, and Pumpe moves to the end.
                Assert.Equal(new[] { "Erdarbeiten", "Aushub", "Baugrube ausheben", "Summe 0101", "Pumpe" }, pos.Rows.Cast<DataRow>().Select(r => r["DescriptionLine1"].ToString()));
                settings.CloseConnection();
            }
        }

        // A shop saved in the IDS settings; the IDS screen of an order asks it for a cart. The shop
        // (a server of the test on 127.0.0.1) sends its cart to the hook address of the request,
        // and the cart's item becomes a position. Mono has no browser engine: the test posts the
        // request form of the browser window to the shop as the browser does.
        [Fact]
        public void Ids_ShopSavedAndItsCartTakenAsPositions()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            using (var shop = new HttpListener())
            {
                SeedOrder(con);
                AppSettings settings = Programs.StartMain();
                // The port is random between 20000 and 59999, because Next excludes its upper
                // bound. The same address serves as both the IDS address and the web shop URL of
                // the saved shop.
                string url = "http://127.0.0.1:" + new Random().Next(20000, 60000) + "/";
                shop.Prefixes.Add(url);
                shop.Start();
                // The shop handles exactly one request. It reads the posted form, closes the
                // response, then posts its cart to that form's hookurl. The task returns the form
                // for the check of the login fields.
                var server = LocalServers.Run(() =>
                {
                    HttpListenerContext ctx = shop.GetContext();
                    var form = System.Web.HttpUtility.ParseQueryString(new StreamReader(ctx.Request.InputStream).ReadToEnd());
                    ctx.Response.Close();
                    var hook = WebRequest.Create(form["hookurl"]);
                    hook.Method = "POST";
                    hook.Timeout = 10000;
                    // The cart is sent as one URL-encoded form field, warenkorb, holding the XML:
                    // one item with quantity 3, unit m and net price 30.
                    byte[] cart = Encoding.UTF8.GetBytes("warenkorb=" + Uri.EscapeDataString("<Warenkorb xmlns=\"http://www.itek.de/Shop-Anbindung/Warenkorb/\"><WarenkorbInfo><Version>2.0</Version></WarenkorbInfo><Order><OrderInfo><OfferNo>A17</OfferNo></OrderInfo><OrderItem><ArtNo>K15</ArtNo><Kurztext>Kupferrohr 15 mm</Kurztext><Qty>3</Qty><QU>m</QU><NetPrice>30</NetPrice></OrderItem></Order></Warenkorb>"));
                    using (Stream body = hook.GetRequestStream())
                        body.Write(cart, 0, cart.Length);
                    // The 10000 ms timeout bounds the post to the hook. A WebException from
                    // reading the hook's response is caught, so the task still returns the form.
                    try { hook.GetResponse().Close(); } catch (WebException) { } // the hook closes without an answer
                    return form;
                });
                var order = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, settings.IdCompany, 50, false);
                Assert.True(order.Read("7"));
                DataTable pos = order.Details.Query(order.IdCompany, order.IdDocType, order.IdDoc);
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    // A new shop GH1 is filled in after btnNew_Click and saved with
                    // btnCheck_Click. ptxtLettering is what the final query finds in the
                    // Description column.
                    using (var setup = (frmIDS_Settings)AppRoutines.GetFormByName("frmIDS_Settings", settings))
                    {
                        setup.Show();
                        Dialogs.Call(setup, "btnNew_Click", null, EventArgs.Empty);
                        foreach (var (field, value) in new[] { ("ptxtIDShop", "GH1"), ("ptxtLettering", "Großhandel"), ("ptxtIDSUrl", url), ("ptxtUrlWebshop", url), ("ptxtIdAdress", "4711"), ("ptxtUserName", "kunde"), ("ptxtPassword", "geheim") })
                            Ctl<Control>(setup, field).Text = value;
                        Dialogs.Call(setup, "btnCheck_Click", null, EventArgs.Empty);
                    }
                    using (var ids = new frmExchangeIDS(settings, order, pos, null))
                    {
                        ids.Show();
                        // The IDS screen builds a request page and shows it in frmBrowser. The
                        // handler reads the page from sRequestDocument, gathers its input names
                        // and HTML-decoded values plus the form's action URL, and posts them to
                        // the shop.
                        WhenOpen<Form>(browser =>
                        {
                            string request = Dialogs.Field<string>(browser, "sRequestDocument");
                            var fields = new System.Collections.Specialized.NameValueCollection();
                            // The pattern matches only the exact spelling name="..." VALUE="...",
                            // uppercase VALUE included, since Regex compares case-sensitively by
                            // default.
                            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(request, "name=\"(\\w+)\" VALUE=\"([^\"]*)\""))
                                fields[m.Groups[1].Value] = System.Web.HttpUtility.HtmlDecode(m.Groups[2].Value);
                            string action = System.Text.RegularExpressions.Regex.Match(request, "action=\"([^\"]*)\"").Groups[1].Value;
                            // The upload runs through LocalServers.Run, so the idle handler
                            // returns while the shop replies and then calls the hook.
                            LocalServers.Run(() => new WebClient().UploadValues(action, fields));
                        }, "frmBrowser");
                        Dialogs.Call(ids, "btnCheck_Click", null, EventArgs.Empty);
                        Assert.True(ids.mbDataImported);
                    }
                });
                // The shop task must finish within 10 seconds. Its result carries name_kunde and
                // pw_kunde as posted from the saved shop's user name and password.
                Assert.True(server.Wait(10000));
                Assert.Equal(new[] { "kunde", "geheim" }, new[] { server.Result["name_kunde"], server.Result["pw_kunde"] });
                Assert.Equal("Großhandel", Scalar(con, "SELECT Description FROM tblIDS_Shops WHERE IdShop = 'GH1'"));
                // Row 0 is the seeded Pumpe line, so the cart item is row 1. Its piece price 10 is
                // the net price 30 divided by the quantity 3.
                DataRow row = pos.Rows[1];
                Assert.Equal(new object[] { "Kupferrohr 15 mm", 3.0, "m", 10.0 }, new[] { row["DescriptionLine1"], Convert.ToDouble(row["Quantity"]), row["Measure"], Convert.ToDouble(row["PiecePrice"]) });
                settings.CloseConnection();
            }
        }

        // A text file imported into a calculation's positions (the document import, steps 1 and 2,
        // as the calculation screen opens them): each line becomes an article line of the mapped fields.
        [Fact]
        public void Docs_TextFileImportedAsPositions()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                string file = Path.Combine(TempDir(), "pos.txt");
                // The file has the header Text;Menge and two data lines. With chkFirstLine on,
                // only Pumpe;2 and Ventil;4 are imported.
                File.WriteAllLines(file, new[] { "Text;Menge", "Pumpe;2", "Ventil;4" }, Encoding.Default);
                var pos = new DataTable("Pos");
                foreach (DataColumn column in new ZenlaVik.Tables.Calculations(settings.Connection, settings.IdCompany, 5).Details.DataSchema.Columns)
                    pos.Columns.Add(new DataColumn(column.ColumnName, column.DataType) { DefaultValue = column.DefaultValue });
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    using (var step1 = new frmExchangeDocs1(settings, 5, pos))
                    {
                        step1.Show();
                        Ctl<Control>(step1, "txtTextfileId").Text = file;
                        Ctl<DevExpress.XtraEditors.CheckEdit>(step1, "chkFirstLine").Checked = true;
                        WhenOpen<frmExchangeDocs2>(step2 =>
                        {
                            foreach (string field in new[] { "DescriptionLine1", "Quantity" })
                            {
                                // Source fields are picked by index: 0 is Text and 1 is Menge,
                                // paired with DescriptionLine1 and Quantity.
                                Ctl<ListBox>(step2, "lstSourceFields").SelectedIndex = field == "Quantity" ? 1 : 0;
                                Ctl<ListBox>(step2, "lstTargetFields").SelectedValue = field;
                                Dialogs.Call(step2, "btnAdd_Click", null, EventArgs.Empty);
                            }
                            Dialogs.Call(step2, "btnCheck_Click", null, EventArgs.Empty);
                        });
                        Dialogs.Call(step1, "StartProcess");
                        Assert.True(step1.mbOkClicked);
                    }
                });
                Assert.Contains("Gelesen      : 2\nVerarbeitet : 2", texts);
                Assert.Equal(new[] { "Pumpe", "Ventil" }, pos.Rows.Cast<DataRow>().Select(r => (string)r["DescriptionLine1"]));
                Assert.Equal(4.0, Convert.ToDouble(pos.Rows[1]["Quantity"]));
                // Lines from the text file become article lines, PosType A, and Ventil keeps its
                // quantity 4.
                Assert.Equal("A", pos.Rows[1]["PosType"]);
                settings.CloseConnection();
            }
        }

        // An address with its contact exported as a ZenlaVik XML file (as the address screen does),
        // checked in the info screen and imported back after it was deleted.
        [Fact]
        public void Xml_AddressExportedCheckedAndImportedBack()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1, City) VALUES ('4711', 'Huber GmbH', 'Graz');" +
                    "INSERT INTO tblAdress_Contacts (IdAdress, Forename, Surname) VALUES ('4711', 'Anna', 'Berger');", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                string file = Path.Combine(TempDir(), "4711_Huber GmbH.xml");
                string info = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var adress = new ZenlaVik.Tables.Adress(settings.Connection);
                    Assert.True(adress.Read("4711"));
                    // The screen runs in export mode (false) with the read address as mclsTarget.
                    // btnCheck_Click writes the XML file named in txtPath and reports it in the
                    // first message.
                    using (var export = new frmXMLExchange(settings, false) { mclsTarget = adress })
                    {
                        export.Show();
                        Ctl<Control>(export, "txtPath").Text = file;
                        Dialogs.Call(export, "btnCheck_Click", null, EventArgs.Empty);
                    }
                    // Both the address and its contact are deleted, so the import must recreate
                    // each of them from the file.
                    new MySqlCommand("DELETE FROM tblAdress; DELETE FROM tblAdress_Contacts", con).ExecuteNonQuery();
                    using (var import = new frmXMLExchange(settings, true))
                    {
                        import.Show();
                        Ctl<Control>(import, "txtPath").Text = file;
                        // btnCheckFile_Click shows frmXMLExchange_Info modally. The handler copies
                        // its memInfos text and closes it, so the import can go on to
                        // btnCheck_Click.
                        WhenOpen<frmXMLExchange_Info>(form => { info = Ctl<Control>(form, "memInfos").Text; form.Close(); });
                        Dialogs.Call(import, "btnCheckFile_Click", null, EventArgs.Empty);
                        Dialogs.Call(import, "btnCheck_Click", null, EventArgs.Empty);
                    }
                });
                // Exactly two messages, in order: one for the written file and one for the
                // finished import. The info screen is a form, not a message box, and so is not
                // among them.
                Assert.Equal(new[] { "Datei: " + file + " wurde erstellt!", "Der Import der Datei ist abgeschlossen." }, texts);
                Assert.StartsWith("Dies ist ein korrekt und von ZenlaVik erstelltes XML Dokument.", info);
                Assert.Equal("Graz", Scalar(con, "SELECT City FROM tblAdress WHERE ID = '4711'"));
                Assert.Equal("Berger", Scalar(con, "SELECT Surname FROM tblAdress_Contacts WHERE IdAdress = '4711' AND Forename = 'Anna'"));
                settings.CloseConnection();
            }
        }

        // The data sheet templates (opened from the setup's categories): a status template and a
        // free data sheet (Security5) saved through their save dialogs and loaded into fresh screens.
        [Fact]
        public void DataSheets_TemplatesSavedAndLoadedBack()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                // Both files live in the same new directory, because free is built from the folder
                // of status.
                string status = Path.Combine(TempDir(), "status.xml"), free = Path.Combine(Path.GetDirectoryName(status), "security5.xml");
                DataTable statusRows = null, freeRows = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    using (var sheet = new frmXMLDataSheet(settings, frmXMLDataSheet.enuXMLSheetTypes.Statusvorlage))
                    {
                        sheet.Show();
                        ((DataTable)Ctl<DevExpress.XtraGrid.GridControl>(sheet, "grdDatas").DataSource).Rows[1]["Description"] = "In Prüfung";
                        // Queued before btnCheck_Click, which opens the save dialog for the
                        // template.
                        WhenFileDialog(status);
                        Dialogs.Call(sheet, "btnCheck_Click", null, EventArgs.Empty);
                    }
                    using (var sheet = new frmXMLDataSheet(settings, frmXMLDataSheet.enuXMLSheetTypes.Statusvorlage))
                    {
                        sheet.Show();
                        // Loading takes the path from txtFileName and runs ImportDataSheet. The
                        // grid's DataSource is read before the using block disposes the screen.
                        Ctl<Control>(sheet, "txtFileName").Text = status;
                        Dialogs.Call(sheet, "ImportDataSheet");
                        statusRows = (DataTable)Ctl<DevExpress.XtraGrid.GridControl>(sheet, "grdDatas").DataSource;
                    }
                    using (var sheet = new frmXMLFreeDataSheet(settings, frmXMLFreeDataSheet.enuXMLSheetTypes.cSecurity5))
                    {
                        sheet.Show();
                        Ctl<Control>(sheet, "txtId").Text = "7";
                        Ctl<Control>(sheet, "txtDescription").Text = "Schutzbrille";
                        // btnAddLine_Click turns the ID and description fields into one row, the
                        // only row the reloaded sheet holds.
                        Dialogs.Call(sheet, "btnAddLine_Click", null, EventArgs.Empty);
                        WhenFileDialog(free);
                        Dialogs.Call(sheet, "btnCheck_Click", null, EventArgs.Empty);
                    }
                    using (var sheet = new frmXMLFreeDataSheet(settings, frmXMLFreeDataSheet.enuXMLSheetTypes.cSecurity5))
                    {
                        sheet.Show();
                        Ctl<Control>(sheet, "txtFileName").Text = free;
                        Dialogs.Call(sheet, "ImportDataSheet");
                        freeRows = (DataTable)Ctl<DevExpress.XtraGrid.GridControl>(sheet, "grdDatas").DataSource;
                    }
                });
                // Each save reports its kind of file, then the path after a CR LF.
                Assert.Equal(new[] { "Vorlage erstellt!\r\n" + status, "Datenblattvorlage erstellt!\r\n" + free }, texts);
                Assert.Equal("In Prüfung", statusRows.Rows[1]["Description"]);
                Assert.Equal(DBNull.Value, statusRows.Rows[0]["Description"]);
                // The ID comes back as the integer 7, although it was typed as text. ItemArray
                // equality compares both type and value, so the string "7" would not match.
                Assert.Equal(new object[] { 7, "Schutzbrille" }, freeRows.Rows.Cast<DataRow>().Single().ItemArray);
                settings.CloseConnection();
            }
        }

        // An order exported as a ZenlaVik XML document lies on the FTP server; the FTP file screen
        // lists it, fetches it (removing it there) and imports it as the order again.
        [Fact]
        public void Ftp_XmlDocumentFetchedAndImported()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            using (var server = new FtpServer())
            {
                SeedOrder(con);
                AppSettings settings = Programs.StartMain();
                string file = Path.Combine(TempDir(), "bestellung_7.xml");
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var order = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, settings.IdCompany, 50, false);
                    Assert.True(order.Read("7"));
                    using (var export = new frmXMLExchange(settings, false) { mclsTarget = order, mbDisplayMessage = false })
                    {
                        export.Show();
                        Ctl<Control>(export, "txtPath").Text = file;
                        Dialogs.Call(export, "btnCheck_Click", null, EventArgs.Empty);
                    }
                    // The exported bytes are placed on the test FTP server under the same name.
                    // Then the order and its lines are deleted, so only the fetched file can bring
                    // them back.
                    server.Files["bestellung_7.xml"] = File.ReadAllBytes(file);
                    new MySqlCommand("DELETE FROM tblDocs; DELETE FROM tblDocs_Details", con).ExecuteNonQuery();
                    var helper = new ZallaFen.FTPDocsHelper(new ZallaFen.FTP.FtpConnectionParams { HostName = "127.0.0.1", Port = server.Port, Username = "u", Password = "p", HostDefaultPath = "/", Protocol = ZallaFen.FTP.ConnectionProtocol.Ftp }, ".xml");
                    using (var form = new frmExchangeFTPFiles(settings, helper))
                    {
                        form.Show();
                        // Showing the form already lists the server's files, so row 0 of
                        // grdFTPFiles names the placed file before any button is pressed.
                        Assert.Equal("bestellung_7.xml", ((DataTable)Ctl<DevExpress.XtraGrid.GridControl>(form, "grdFTPFiles").DataSource).Rows[0]["FileName"]);
                        Dialogs.Call(form, "btnCheck_Click", null, EventArgs.Empty);
                    }
                });
                Assert.Contains("Es wurden 1 Dokumente importiert !", texts);
                // The server's file list is empty afterwards: fetching the file removed it there.
                Assert.Empty(server.Files);
                Assert.Equal("Pumpe", Scalar(con, "SELECT DescriptionLine1 FROM tblDocs_Details WHERE IdDocType = 50 AND IdDoc = 7"));
                // The import restores both the line text and the supplier address of order 7.
                Assert.Equal("4711", Scalar(con, "SELECT IdAdress FROM tblDocs WHERE IdDocType = 50 AND IdDoc = 7"));
                settings.CloseConnection();
            }
        }

        // Exporting without a chosen table shows the screen's message and writes nothing.
        [Fact]
        public void TableExport_WithoutATableShowsItsMessage()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    using (var export = (frmExportTables)AppRoutines.GetFormByName("frmExportTables", settings))
                    {
                        export.Show();
                        // btnCheck_Click runs with no table chosen. OK closes the screen's
                        // message, whose text is matched exactly as the screen writes it.
                        Dialogs.Call(export, "btnCheck_Click", null, EventArgs.Empty);
                    }
                });
                Assert.Contains("Es wurde keine Tablle gewählt !", texts);
                settings.CloseConnection();
            }
        }

        // Tabellen exportieren as a Textdatei (the default) writes dates in the program's culture.
        [Fact]
        public void TableExport_TextFileWritesDatesInTheProgramsCulture()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                // DateOfVoucher is given as a date only, so the export writes it with a zero time.
                new MySqlCommand("INSERT INTO tblVouchers (IdDoc, DateOfVoucher) VALUES ('1', '2026-12-14')", con).ExecuteNonQuery();
                string path = Path.Combine(TempDir(), "tblVouchers");
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE"); // as modMain sets it
                    using (var export = (frmExportTables)AppRoutines.GetFormByName("frmExportTables", settings))
                    {
                        export.Show();
                        Dialogs.Call(export, "CreateFile", path, "SELECT IdDoc, DateOfVoucher FROM tblVouchers", "tblVouchers");
                    }
                });
                Assert.Equal("1;14.12.2026 00:00:00;", File.ReadAllLines(path + ".txt")[1]);
                settings.CloseConnection();
            }
        }

        // The EDI export with no file, document type or document asks to check the entries.
        [Fact]
        public void EdiExport_WithoutEntriesShowsItsMessage()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // GetFormByName passes the string false as an extra argument. With no file,
                    // document type or document entered, StartExport stops with its message.
                    using (var form = (frmExchangeEDI)AppRoutines.GetFormByName("frmExchangeEDI", settings, "false"))
                    {
                        form.Show();
                        Dialogs.Call(form, "StartExport");
                    }
                });
                Assert.Contains("Bitte prüfen Sie Ihre Eingaben !", texts);
                settings.CloseConnection();
            }
        }

        // An order (type 50) written as an EDI order file (220) through the export screen: the
        // company's own address is the buyer, the order's recipient the supplier, its article
        // line priced gross with the company country's VAT rate.
        [Fact]
        public void Edi_OrderWrittenAsEdiFile()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                SeedOrder(con);
                AppSettings settings = Programs.StartMain();
                string file = Path.Combine(TempDir(), "orders_7.edi");
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    using (var form = new frmExchangeEDI(settings, false))
                    {
                        form.Show();
                        // ComboLocate selects by value: document type 50, and export type 220, the
                        // code that the BGM segment carries.
                        Ctl<ZallaFen.Controls.IO.SDComboBox>(form, "cmbDocTypes").ComboLocate(50);
                        Ctl<ZallaFen.Controls.IO.SDComboBox>(form, "pcmbExportAs").ComboLocate("220");
                        Ctl<Control>(form, "ptxtSourceIdDoc").Text = "7";
                        Ctl<Control>(form, "ptxtExportFileId").Text = file;
                        Dialogs.Call(form, "StartExport");
                    }
                });
                Assert.Contains("Datei wurde erfolgreich generiert !", texts);
                // The file is split on the apostrophe, the EDIFACT segment terminator, so each
                // assertion compares one whole segment.
                string[] segments = File.ReadAllText(file, Encoding.Default).Split('\'');
                Assert.Contains("BGM+220+7", segments);
                // NAD+SU is the order's recipient and NAD+BY the company's own address 1. Each
                // gives the ID, name, street, city and zip.
                Assert.Contains("NAD+SU+4711+:+Huber GmbH+Gasse 2+Graz++8010+", segments);
                Assert.Contains("NAD+BY+1+:+Eigene GmbH+Ring 1+Wien++1010+", segments);
                Assert.Contains(segments, x => x.StartsWith("LIN+1+1+A1"));
                // PRI+AAB:120 is the piece price 100 plus 20 % from country 40's VAT1. MOA+125:200
                // is the quantity 2 times 100.
                Assert.Contains("PRI+AAB:120", segments);
                Assert.Contains("MOA+125:200", segments);
                settings.CloseConnection();
            }
        }

        // An order file written by the EDI export is read back by EDI Import as a sales order
        // (Auftrag): its line of a known article keeps the article, text and quantity; read as
        // "Beleg anzeigen" reads it, the line's VAT amount (MOA+124, 20 % of 200) stays as written.
        [Fact]
        public void Edi_OrderFileImportedAsOrderKeepsItsArticleLine()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                SeedOrder(con);
                new MySqlCommand("INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('A1', 'Pumpe')", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                string file = Path.Combine(TempDir(), "orders_7.edi");
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    using (var form = new frmExchangeEDI(settings, false))
                    {
                        form.Show();
                        Ctl<ZallaFen.Controls.IO.SDComboBox>(form, "cmbDocTypes").ComboLocate(50);
                        Ctl<ZallaFen.Controls.IO.SDComboBox>(form, "pcmbExportAs").ComboLocate("220");
                        Ctl<Control>(form, "ptxtSourceIdDoc").Text = "7";
                        Ctl<Control>(form, "ptxtExportFileId").Text = file;
                        Dialogs.Call(form, "StartExport");
                    }
                });
                // MOA+124:40 is 20 % of the line amount 200.
                Assert.Contains("MOA+124:40", File.ReadAllText(file, Encoding.Default).Split('\''));
                // The Reader fills Document once InitializeProperties has run. Both the line's VAT
                // value and the calculated total must come to 40, matching the written segment.
                var reader = new ZallaFen.EdiFileHandler.Reader(file);
                reader.InitializeProperties();
                Assert.Equal(40, reader.Document.Positions[0].PositionVatValue);
                Assert.Equal(40, reader.Document.TotalVatAmountCalculated);
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de-DE"); // as modMain sets them
                    using (var form = new frmExchangeEDI(settings, true))
                    {
                        form.Show();
                        Ctl<Control>(form, "ptxtImportFileId").Text = file;
                        // Import type 15 selects the sales order named in the screen's question.
                        // ptxtIdAdress supplies address 4711 for the import.
                        Ctl<ZallaFen.Controls.IO.SDComboBox>(form, "pcmbImportAs").ComboLocate(15);
                        Ctl<Control>(form, "ptxtIdAdress").Text = "4711";
                        Dialogs.Call(form, "StartImport");
                    }
                }, 120, "frmDocsMerchandise");
                int asked = texts.FindIndex(t => t.StartsWith("Wollen Sie dieses Dokument als Auftrag importieren"));
                Assert.StartsWith("Auftrag 1/000001 wurde erstellt.", texts[asked + 1]); // no error box between
                // Document type 15 holds the created order's line. ROUND(Quantity) gives 2,
                // compared as text through CONCAT_WS.
                Assert.Equal("A1|Pumpe|2", Scalar(con, "SELECT CONCAT_WS('|', IdArticle, DescriptionLine1, ROUND(Quantity)) FROM tblDocs_Details WHERE IdDocType = 15"));
                settings.CloseConnection();
            }
        }

        // Artikel Export (Datanorm) with purchase prices writes the purchase rebate groups into
        // DATANORM.RAB beside the article file.
        [Fact]
        public void Datanorm_ExportWritesTheRebateGroups()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Article A1 has list price 12.5 and purchase rebate group RG1. The rebate group
                // of type P named RG1 has amount 15.
                new MySqlCommand("INSERT INTO tblArticles (ID, DescriptionLine1, ListPrice, PurchaseRebatGroup) VALUES ('A1', 'Pumpe', 12.5, 'RG1');" +
                    "INSERT INTO tblRebatGroups (Type, Groupname, Description, Amount) VALUES ('P', 'RG1', 'Pumpen', 15)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                string dir = TempDir();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    using (var form = new frmExchangeArticles(settings, true))
                    {
                        form.Show();
                        // Only the article file's path is given; DATANORM.RAB is expected in the
                        // same directory.
                        Ctl<Control>(form, "txtExportFileId").Text = Path.Combine(dir, "DATANORM.001");
                        Dialogs.Call(form, "StartProcess");
                    }
                });
                Assert.Contains(texts, t => t.StartsWith("Ausgabe beendet"));
                // Amount 15 appears as 1500 in the RAB line, after R, A, the group name RG1 and a
                // 1. The description Pumpen follows.
                Assert.Contains(File.ReadAllLines(Path.Combine(dir, "DATANORM.RAB"), Encoding.Default), l => l.StartsWith("R;A;RG1;1;1500;Pumpen"));
                settings.CloseConnection();
            }
        }

        // The online currency screen reads the reference rates from the address in the settings
        // (here a server of the test on 127.0.0.1).
        [Fact]
        public void Currencies_RatesReadFromTheFeedServer()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            using (var listener = new HttpListener())
            {
                AppSettings settings = Programs.StartMain();
                int port = new Random().Next(20000, 60000);
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                // AnswerOnce serves one request with this XML: two rates, USD and CHF, inside one
                // Cube that carries a time attribute.
                Task server = LocalServers.AnswerOnce(listener, "<gesmes:Envelope xmlns:gesmes=\"http://www.gesmes.org/xml/2002-08-01\" xmlns=\"http://www.ecb.int/vocabulary/2002-08-01/eurofxref\"><Cube><Cube time=\"2024-05-02\"><Cube currency=\"USD\" rate=\"1.0708\"/><Cube currency=\"CHF\" rate=\"0.9773\"/></Cube></Cube></gesmes:Envelope>");
                // The feed address is set before the screen opens, because the rates are already
                // in the grid right after Show.
                settings.IniValues.CurrencyFeedUrl = "http://127.0.0.1:" + port + "/eurofxref-daily.xml";
                DataTable rates = null;
                string title = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    using (var form = (frmCurrencies)AppRoutines.GetFormByName("frmCurrencies", settings))
                    {
                        form.Show();
                        rates = (DataTable)Ctl<DevExpress.XtraGrid.GridControl>(form, "grdRecords").DataSource;
                        title = form.Text;
                    }
                });
                Assert.True(server.Wait(10000));
                // The rates table holds the currency in Kuerzel and the rate in Kurs. There are
                // exactly two rows, one for each Cube with a currency.
                Assert.Equal(1.0708, rates.Select("Kuerzel = 'USD'")[0]["Kurs"]);
                Assert.Equal(2, rates.Rows.Count);
                // The title ends with vom and the feed's time attribute as a short date in the
                // current culture.
                Assert.EndsWith(" vom " + new DateTime(2024, 5, 2).ToShortDateString(), title);
                settings.CloseConnection();
            }
        }

        // The VAT rate of an EDI document (written as TAX+7+VAT+++:::19) and its consignee (as read
        // from a file's NAD+CN) are written, the consignee with its contacts, and read back.
        [Fact]
        public void Edi_VatRateAndConsigneeWithItsContactsReadBack()
        {
            // No database or screen is involved here: a document is written by the EDI library's
            // Writer and parsed again by its Reader.
            string file = Path.Combine(TempDir(), "orders_7.edi");
            var consignee = new ZallaFen.EdiFileHandler.EdiAdress("Lager Nord", "Weg 3", "4020", "Linz") { PurchaseContact = new ZallaFen.EdiFileHandler.EdiContact("Einkauf", "Maier") };
            var document = new ZallaFen.EdiFileHandler.EdiDocument { DocumentType = "220", DocNumber = "7", Tax = 19, Consignee = consignee };
            Assert.True(new ZallaFen.EdiFileHandler.Writer(file, document).WriteFile());
            var reader = new ZallaFen.EdiFileHandler.Reader(file);
            reader.InitializeProperties();
            // The ?. operators turn a missing consignee or contact into empty parts, so a mismatch
            // fails the assertion instead of throwing a NullReferenceException.
            Assert.Equal("Lager Nord|Weg 3|4020|Linz|Maier", reader.Document.Consignee?.Name + "|" + reader.Document.Consignee?.Street + "|" +
                reader.Document.Consignee?.ZIP + "|" + reader.Document.Consignee?.City + "|" + reader.Document.Consignee?.PurchaseContact?.Name);
            // Tax 19 is written out and must be read back as 19.
            Assert.Equal(19, reader.Document.Tax);
        }

        // An order line's quantity without a unit (QTY+21:48, as EANCOM writes it) is read.
        [Fact]
        public void Edi_QuantityWithoutUnitIsRead()
        {
            string file = Path.Combine(TempDir(), "orders_7.edi");
            // One complete message on one line: the UNA service string, the interchange and
            // message headers, BGM, one LIN, QTY+21:48 with no unit after 48, and the trailers.
            File.WriteAllText(file, "UNA:+.? 'UNB+UNOC:3+1+2+240101:1200+R1++++++0'UNH+1+ORDERS:D:99B:UN'BGM+220+7'LIN+1+1+A1:SA'QTY+21:48'UNS+S'UNT+7+1'UNZ+1+R1'", Encoding.Default);
            var reader = new ZallaFen.EdiFileHandler.Reader(file);
            reader.InitializeProperties();
            // Qualifier 21 with 48 becomes the first line's QuantityOrdered of 48.
            Assert.Equal(48, reader.Document.Positions[0].QuantityOrdered);
        }

        // An order written with a line and a placement date: UNT counts the message's segments from
        // UNH to UNT, and the placement date is read back.
        [Fact]
        public void Edi_OrderWithALineCountsItsSegmentsAndKeepsItsPlacementDate()
        {
            string file = Path.Combine(TempDir(), "orders_7.edi");
            var document = new ZallaFen.EdiFileHandler.EdiDocument { DocumentType = "220", DocNumber = "7", MessageReferenceNumber = "1", PlacementDate = new DateTime(2024, 5, 2) };
            document.Positions.Add(new ZallaFen.EdiFileHandler.EdiLineItem { ArticleNumber = "A1" });
            Assert.True(new ZallaFen.EdiFileHandler.Writer(file, document).WriteFile());
            List<string> segments = File.ReadAllText(file, Encoding.Default).Split('\'').ToList();
            // The indexes of the UNH and UNT segments in the split file.
            int unh = segments.FindIndex(s => s.StartsWith("UNH+")), unt = segments.FindIndex(s => s.StartsWith("UNT+"));
            // UNT's count includes both UNH and UNT. For example, with UNH at index 2 and UNT at
            // index 9 it must read UNT+8+1, where the trailing 1 is the MessageReferenceNumber set
            // above.
            Assert.Equal("UNT+" + (unt - unh + 1) + "+1", segments[unt]);
            var reader = new ZallaFen.EdiFileHandler.Reader(file);
            reader.InitializeProperties();
            Assert.Equal(new DateTime(2024, 5, 2), reader.Document.PlacementDate);
        }
    }
}
