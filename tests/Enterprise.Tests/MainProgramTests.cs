using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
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
    }
}
