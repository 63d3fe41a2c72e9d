using System;
using System.Data;
using System.IO;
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
                using (var main = new ZenlaVik.frmMain(settings))
                {
                    Assert.NotEmpty(main.Controls);
                }
                settings.CloseConnection();
            }
        }
    }
}
