/*
 * Starts the console tools in-process through Programs.Run, feeding their prompts from a string as
 * standard input, and checks the database and ini file they leave. A few tests drive windows of
 * FormGenerator, DbTools and IxneVex directly, and use Dialogs.Answer where a message box may
 * appear. Each database test begins from Programs.FreshDatabase, so the rows each inserts are all
 * the data its tool sees. The IxneVex tests call the main form's load and booking methods, then
 * open its search and team windows against the same settings object, and close that object's
 * connection in finally.
 */
using System.IO;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // The console tools, each started the way the README starts it.
    [Collection("Database")]
    public class ToolsTests
    {
        [Fact]
        public void VelvaBex_SetsUpTheFullTextIndex()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                string appPath = Programs.AppPath();
                // The single newline answers the tool's closing prompt.
                string output = Programs.Run(System.Reflection.Assembly.Load("VelvaBex"), "VelvaBex.Program", "\n", "AppPath=" + appPath);
                Assert.Contains("Volltext Index", output);
                // The index is looked up by name, table and FULLTEXT type in information_schema,
                // with the name bound as a parameter.
                var cmd = new MySqlCommand("SELECT COUNT(*) FROM information_schema.STATISTICS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = 'tblFileAttachments' AND INDEX_NAME = @name AND INDEX_TYPE = 'FULLTEXT'", con);
                cmd.Parameters.AddWithValue("@name", "ZenlaVik_Attachments");
                Assert.Equal(1L, System.Convert.ToInt64(cmd.ExecuteScalar()));
                // The tool must also record the index name in the ini file in its key|Type|Val
                // form.
                Assert.Contains("SQLFullTextCatalog_Attachments|Type=0|Val=ZenlaVik_Attachments", File.ReadAllText(appPath + "ZenlaVik.ini"));
            }
        }

        [Theory]
        [InlineData("AccessDBCleaner", "AccessDBCleaner.Program")]
        [InlineData("Access2MySqlServer", "Access2MySqlServer.Access2MySqlServer")]
        [InlineData("Access2SqlServer", "Access2SqlServer.Access2SqlServer")]
        public void MigrationTools_StopAtTheAccessDatabaseWithTheirMessage(string program, string typeName)
        {
            string appPath = Programs.AppPath();
            // An empty file takes the database's place, so opening the Access connection fails and
            // each tool has to report that.
            File.WriteAllText(appPath + "Datas/ZenlaVik.mdb", "");
            // Eight newlines cover whatever prompts the tools show before and after the error.
            string output = Programs.Run(System.Reflection.Assembly.Load(program), typeName, "\n\n\n\n\n\n\n\n", "AppPath=" + appPath);
            Assert.Contains("Fehler beim Öffnen der Access Verbindung", output);
        }

        // FormGenerator's logo is copied to msAppPath + @"\Templates\Logo.<ext>" and placed from there
        // into the templates' header.
        [Fact]
        public void FormGenerator_Logo_IsPlacedFromItsTemplatesPath()
        {
            string appPath = Programs.AppPath();
            Directory.CreateDirectory(appPath + "Templates");
            // 40 × 20 pixels, so the RTF picture written later must carry \picw40 and \pich20.
            using (var logo = new System.Drawing.Bitmap(40, 20))
                logo.Save(appPath + "Templates/Logo.png", System.Drawing.Imaging.ImageFormat.Png);
            string target = appPath + "Logo.offer";
            bool placed = false;
            var texts = Dialogs.Answer(System.Windows.Forms.DialogResult.OK, () =>
            {
                using (var generator = new FormGenerator.frmTemplateGenerate())
                {
                    generator.Show();
                    generator.LoadTemplate(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Templates", "Prototype.offer"));
                    // The backslash path is passed in the form the program composes it, and the
                    // placement is still expected to succeed.
                    placed = generator.ReplaceLogo(appPath + @"\Templates\Logo.png", true);
                    generator.SaveTemplate(target);
                }
            });
            Assert.Empty(texts);
            Assert.True(placed);
            // \pngblip marks an embedded PNG in RTF, and \picw and \pich carry the width and
            // height of the logo saved above.
            Assert.Contains("\\pngblip\\picw40\\pich20", File.ReadAllText(target));
        }

        // The menus start FormGenerator.exe, FormDesigner.exe, DbTools.exe and ZenlaVikUpdater.exe from
        // AppSettings.AppPath, the main program's folder: the build puts them beside ZenlaVik.exe.
        [Fact]
        public void MainProgramsFolder_HoldsTheToolsItsMenusStart()
        {
            // The configuration is taken from the test output folder's name. For example, a folder
            // named Release leads to 010_ZenlaVik/bin/Release, or to
            // BUILD_ROOT/bin/ZenlaVik/Release when that variable is set.
            string config = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory).Name;
            string root = System.Environment.GetEnvironmentVariable("BUILD_ROOT");
            string dir = string.IsNullOrEmpty(root) ? Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../../010_ZenlaVik/bin", config) : Path.Combine(root, "bin/ZenlaVik", config);
            Assert.True(File.Exists(Path.Combine(dir, "ZenlaVik.exe")));
            foreach (string tool in new[] { "FormGenerator.exe", "FormDesigner.exe", "DbTools.exe", "ZenlaVikUpdater.exe" })
                Assert.True(File.Exists(Path.Combine(dir, tool)), tool);
        }

        // DbTools' SQL Vorlagen > Sonstiges > "Länge der Artikelnummer ändern" alters every article number
        // column, the article weights' and Datanorm tables' too.
        [Fact]
        public void DbTools_ArticleNumberLength_IsChanged()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                string appPath = Programs.AppPath();
                var texts = Dialogs.Answer(System.Windows.Forms.DialogResult.Yes, () =>
                {
                    using (var db = new MySqlConnection(Programs.ConnectionString))
                    {
                        db.Open();
                        var ini = new ZallaFen.IniFileHandler();
                        ini.Read(appPath + "ZenlaVik.ini", ZallaFen.IniFileHandler.enuExHandling.ExThrow);
                        var form = new DbTools.frmSQLStatements(db, false, ini);
                        // Declared first so that the handler can unsubscribe itself.
                        System.EventHandler length = null;
                        length = (s, e) =>
                        {
                            // Dialogs' own handler closes only message boxes here, so this handler
                            // answers the modal input box. Until that box is up, each Idle call
                            // just returns.
                            var box = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<ZallaFen.frmInputBox>(System.Windows.Forms.Application.OpenForms), f => f.Modal && f.IsHandleCreated);
                            if (box == null) return;
                            // Removing the handler before typing makes it answer only the first
                            // input box.
                            System.Windows.Forms.Application.Idle -= length;
                            Dialogs.Field<System.Windows.Forms.Control>(box, "textBoxText").Text = "30";
                            Dialogs.Field<System.Windows.Forms.Button>(box, "buttonOK").PerformClick();
                        };
                        System.Windows.Forms.Application.Idle += length;
                        Dialogs.Call(form, "btnChangeArticleLenght_Click", form, System.EventArgs.Empty);
                        form.Dispose();
                    }
                });
                // The Yes answer confirms the change, and the reported success is then checked
                // against the column length.
                Assert.Contains("Änderungen wurden erfolgreich durchgeführt.", texts);
                Assert.Equal(30L, System.Convert.ToInt64(new MySqlCommand("SELECT CHARACTER_MAXIMUM_LENGTH FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = 'tblArticles' AND COLUMN_NAME = 'ID'", con).ExecuteScalar()));
            }
        }
    }
}

namespace Enterprise.Tests
{
    // IxneVex: working time is booked for a team onto an open document of an address.
    [Collection("Database")]
    public class TimeCaptureTests
    {
        [Fact]
        public void WorkingTime_IsBookedForEachTeamMember()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Two docs of the same client, 500 open and 501 completely processed, with a
                // two-member team 1.
                new MySqlCommand("INSERT INTO tblEmployees (ID, Surname, Forename) VALUES ('MM', 'Maier', 'Max'), ('KK', 'Kurz', 'Karl');"
                    + "INSERT INTO tblAdress (ID, Matchcode, CompanyName1, IsClient) VALUES ('10001', 'MUELLER', 'Müller Bau GmbH', 1);"
                    + "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, Subject, CompletelyProcessed) VALUES (1, 20, 500, 'Dach', 0), (1, 20, 501, 'Alt', 1);"
                    + "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress) VALUES (1, 20, 500, '10001'), (1, 20, 501, '10001');"
                    + "INSERT INTO tblEmployees_Teams (TeamID, TeamName, IdEmployee) VALUES (1, 'Montage', 'MM'), (1, 'Montage', 'KK');", con).ExecuteNonQuery();
                string appPath = Programs.AppPath();
                var form = new IxneVex.frmMain(appPath);
                try
                {
                    // Built on the test thread because no box is expected. The doc list is
                    // expected to keep only the open doc 500.
                    Assert.Equal(1, form.LoadAdresses().Rows.Count);
                    Assert.Equal(1, form.LoadDocs(0, true).Rows.Count);
                    form.LoadEmployees();
                    form.LoadTeams();
                    string[] team = form.TeamMembers(1);
                    Assert.Equal(2, team.Length);
                    // A return value of 2 means one booking per member. From 8:00 to 12:30 less a
                    // 0.5 break gives 4.5 − 0.5 = 4.0 hours each.
                    Assert.Equal(2, form.BookTime(team, new System.DateTime(2026, 2, 3), System.TimeSpan.FromHours(8), System.TimeSpan.FromHours(12.5), 0.5, "10001", "1", 20, 500, "Dach"));
                    System.Data.DataTable times = form.LoadTimes(new System.DateTime(2026, 2, 3));
                    Assert.Equal(2, times.Rows.Count);
                    Assert.Equal(4.0, System.Convert.ToDouble(times.Rows[0]["DurationInHours"]));
                    Assert.Equal(500, System.Convert.ToInt32(times.Rows[0]["ReferToIdDoc"]));
                    // A start after the end is rejected with ArgumentException.
                    Assert.Throws<System.ArgumentException>(() => form.BookTime(team, new System.DateTime(2026, 2, 3), System.TimeSpan.FromHours(12), System.TimeSpan.FromHours(8), 0, "10001", "1", 20, 500, ""));
                }
                finally
                {
                    form.Settings.CloseConnection();
                }
            }
        }

        // After the main program's login IxneVex works on the main program's company.
        [Fact]
        public void IdCompany_AfterTheMainProgramsLogin_IsTheMainProgramsCompany()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Removing a Company value left in the key means the id read back can only come
                // from this login.
                using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\SD Win"))
                    key.DeleteValue("Company", false);
                ZenlaVik.AppSettings.RegistryPath = "SD Win"; // as modMain sets it
                ZenlaVik.AppSettings settings = Programs.StartMain();
                new ZenlaVik.Welcome(settings).StoreLastUser(); // as the login's OK stores its user
                Assert.Equal(settings.IdCompany.ToString(), IxneVex.AppRoutines.GetIdCompany());
                settings.CloseConnection();
            }
        }

        // OK (or Return) on a search without hits closes the address search without an error box.
        [Fact]
        public void AdressSearch_WithoutHits_ClosesWithoutError()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                new MySqlCommand("INSERT INTO tblAdress (ID, Matchcode, CompanyName1, IsClient) VALUES ('10001', 'MUELLER', 'Müller Bau GmbH', 1)", con).ExecuteNonQuery();
                var form = new IxneVex.frmMain(Programs.AppPath());
                try
                {
                    string selected = null;
                    var texts = Dialogs.Answer(System.Windows.Forms.DialogResult.OK, () =>
                    {
                        using (var search = new IxneVex.frmAdressSearchingTime(form.Settings, false))
                        {
                            search.mdtblRecords = form.LoadAdresses();
                            search.Show();
                            Dialogs.Field<System.Windows.Forms.Control>(search, "txtSuchfeld").Text = "XYZ";
                            // The handlers are called with a null sender and do not need it.
                            Dialogs.Call(search, "btnSearch_Click", null, System.EventArgs.Empty);
                            Dialogs.Call(search, "btnCheck_Click", null, System.EventArgs.Empty);
                            selected = search.SelectedID;
                        }
                    });
                    Assert.Empty(texts);
                    // With no hit, OK leaves an empty SelectedID and shows no box.
                    Assert.Equal("", selected);
                }
                finally
                {
                    form.Settings.CloseConnection();
                }
            }
        }

        // Return on the found documents' grid takes the focused document.
        [Fact]
        public void DocsSearch_ReturnInTheGrid_TakesTheDocument()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                new MySqlCommand("INSERT INTO tblAdress (ID, Matchcode, CompanyName1, IsClient) VALUES ('10001', 'MUELLER', 'Müller Bau GmbH', 1);"
                    + "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, Subject, CompletelyProcessed) VALUES (1, 20, 500, 'Dach', 0);"
                    + "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress) VALUES (1, 20, 500, '10001');", con).ExecuteNonQuery();
                var form = new IxneVex.frmMain(Programs.AppPath());
                try
                {
                    string selected = null;
                    var texts = Dialogs.Answer(System.Windows.Forms.DialogResult.OK, () =>
                    {
                        using (var search = new IxneVex.frmDocsSearchingTime(form.Settings, false))
                        {
                            search.mdtblRecords = form.LoadDocs(0, false);
                            search.Show();
                            // "Bau" matches the company name of the address on doc 500.
                            Dialogs.Field<System.Windows.Forms.Control>(search, "txtSuchfeld").Text = "Bau";
                            Dialogs.Call(search, "btnSearch_Click", null, System.EventArgs.Empty);
                            // Lets the window handle its queued messages after the search, before
                            // the Return key is handed to the KeyDown handler.
                            System.Windows.Forms.Application.DoEvents();
                            Dialogs.Call(search, "frmDocsSearching_KeyDown", search, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Return));
                            selected = search.SelectedID;
                        }
                    });
                    Assert.Empty(texts);
                    Assert.Equal("500", selected);
                }
                finally
                {
                    form.Settings.CloseConnection();
                }
            }
        }

        // A team chosen first in the team window shows its members; after switching to another
        // team, OK keeps the members of both.
        [Fact]
        public void Team_ChosenAndSwitched_KeepsEachTeamsMembers()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Team 1 has MM and KK, team 2 only KK, so KK belongs to both.
                new MySqlCommand("INSERT INTO tblEmployees (ID, Surname, Forename) VALUES ('MM', 'Maier', 'Max'), ('KK', 'Kurz', 'Karl');"
                    + "INSERT INTO tblEmployees_Teams (TeamID, TeamName, IdEmployee) VALUES (1, 'Montage', 'MM'), (1, 'Montage', 'KK'), (2, 'Buero', 'KK');", con).ExecuteNonQuery();
                var form = new IxneVex.frmMain(Programs.AppPath());
                try
                {
                    int shown = -1;
                    System.Data.DataTable kept = null;
                    var texts = Dialogs.Answer(System.Windows.Forms.DialogResult.OK, () =>
                    {
                        using (var team = new IxneVex.frmTeam(form.Settings, form.LoadEmployees()))
                        {
                            team.mdtTeam = form.LoadTeams();
                            team.Show();
                            // Choosing team 1 must show its two members in the selected list.
                            Dialogs.Field<ZallaFen.Controls.IO.SDCombiBox>(team, "pcbiTeam").Text = "1";
                            shown = Dialogs.Field<ZallaFen.Controls.IO.SDDoubleListBox>(team, "sdDoubleListBox1").dataTableSelectedItems.Rows.Count;
                            Dialogs.Field<ZallaFen.Controls.IO.SDCombiBox>(team, "pcbiTeam").Text = "2";
                            Dialogs.Call(team, "btnCheck_Click", null, System.EventArgs.Empty);
                            // After switching to team 2 and pressing OK, the table must still hold
                            // team 1's two rows next to team 2's one.
                            kept = team.mdtTeam;
                        }
                    });
                    Assert.Empty(texts);
                    Assert.Equal(2, shown);
                    Assert.Equal(2, kept.Select("TeamID = 1").Length);
                    Assert.Equal(1, kept.Select("TeamID = 2").Length);
                }
                finally
                {
                    form.Settings.CloseConnection();
                }
            }
        }
    }
}
