using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // The main program's start, the way modMain runs it: settings from ZenlaVik.ini and the MySQL
    // connection through Welcome; then, behind the licence check (which asks for codes without a
    // licence), the login and the main window.
    [Collection("Database")]
    public class MainProgramTests
    {
        [Fact]
        public void Start_ConnectsLogsInAndOpensTheMainWindow()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Assert.Equal(ConnectionState.Open, settings.Connection.State);
                Assert.True(settings.UserIsAdmin);
                Assert.Equal(1L, Convert.ToInt64(new MySqlCommand("SELECT COUNT(*) FROM tblLogins WHERE IdEmployee = 'ADMIN'", con).ExecuteScalar()));
                // No licence file: the program runs as DEMO, and the main window asks for the codes.
                List<string> texts = Dialogs.Answer(DialogResult.Cancel, () =>
                {
                    Assert.True(settings.SetupVersion());
                    using (var main = new ZenlaVik.frmMain(settings))
                    {
                        main.Show();
                        Application.DoEvents();
                        Assert.Contains("DEMO", main.Text.ToUpperInvariant());
                    }
                }, 60, "frmCodes");
                Assert.True(settings.IsDemoversion);
                settings.CloseConnection();
            }
        }

        // Ansicht > Klassisch: the clicked style is stored in tblApplication SKIN_STYLE (ADMIN is an
        // administrator), and the next start's main window applies it.
        [Fact]
        public void StyleMenu_ClickedStyleIsStoredAndTheNextStartAppliesIt()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Cancel, () =>
                {
                    using (var main = new ZenlaVik.frmMain(settings))
                        Dialogs.Field<DevExpress.XtraBars.BarItem>(main, "mnuStyle21").PerformClick();
                });
                Assert.Equal("Money Twins", new MySqlCommand("SELECT Val FROM tblApplication WHERE ID = 'SKIN_STYLE'", con).ExecuteScalar());
                settings.CloseConnection();
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");
                settings = Programs.StartMain();
                texts.AddRange(Dialogs.Answer(DialogResult.Cancel, () =>
                {
                    Assert.True(settings.SetupVersion());
                    using (var main = new ZenlaVik.frmMain(settings))
                    {
                        main.Show();
                        Application.DoEvents();
                    }
                }, 60, "frmCodes"));
                Assert.Equal("Money Twins", DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSkinName);
                Assert.Equal("Lizenzen", Assert.Single(texts)); // the licence codes, no error box
                settings.CloseConnection();
            }
        }

        // The database update to 5.2.7 on an address history without rows adds ReportPlain, which
        // the history screens read and write.
        [Fact]
        public void Update527_OnAnEmptyAddressHistory_AddsReportPlain()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                new MySqlCommand("ALTER TABLE tblAdress_History DROP COLUMN ReportPlain", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var protocol = new ZallaFen.ProtocolHandler("Datenbank Update", ZenlaVik.AppSettings.AppPath + "update.txt", false, ZallaFen.ProtocolHandler.enuExHandling.HandleMessage);
                    var welcome = new ZenlaVik.Welcome(settings);
                    Dialogs.Call(welcome, "UpdateDatabaseToVersion527", protocol);
                    protocol.Dispose();
                    welcome.PrepareDatabaseForWork(); // as the start does after the updates
                });
                Assert.Equal(1L, Convert.ToInt64(new MySqlCommand("SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA=DATABASE() AND TABLE_NAME='tblAdress_History' AND COLUMN_NAME='ReportPlain'", con).ExecuteScalar()));
                settings.CloseConnection();
            }
        }

        // The data layer: a table object adds, changes, reads and deletes its row on MariaDB and
        // fills a list; the messages come from the embedded resource.
        [Fact]
        public void Tables_WriteReadDeleteAndFillLists()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var countries = new ZenlaVik.Tables.Countries(settings.Connection);
                    countries.Add();
                    countries.ID = "XY";
                    countries.Description = "Testland";
                    countries.Update();
                    Assert.True(countries.Read("XY"));
                    countries.Edit();
                    countries.Description = "Neuland";
                    countries.Update();
                    var other = new ZenlaVik.Tables.Countries(settings.Connection);
                    Assert.True(other.Read("XY"));
                    Assert.Equal("Neuland", other.Description);
                    var list = new ComboBox();
                    other.FillListControl(list);
                    Assert.Contains(((DataTable)list.DataSource).Rows.Cast<DataRow>(), r => (string)r["Description"] == "Neuland");
                    Assert.True(other.Delete());
                    Assert.False(countries.Read("XY"));
                    Assert.Equal("Dieses Modul ist nicht installiert.", settings.GetMessage("InfoModulNotInstalled"));
                }, 60);
                Assert.StartsWith("Datensatz löschen", Assert.Single(texts));
                settings.CloseConnection();
            }
        }
    }
}
