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
                string appPath = Programs.AppPath();
                foreach (string name in new[] { "ZenlaVik", System.Windows.Forms.Application.ProductName })
                {
                    File.Copy(appPath + "ZenlaVik.INI", appPath + name + ".ini", true);
                    File.WriteAllText(appPath + "Datas/" + name + ".mdb", "");
                }
                ZenlaVik.AppSettings.AppPath = appPath;
                var settings = new ZenlaVik.AppSettings();
                settings.IniFileHandler.Read(appPath + "ZenlaVik.ini");
                new ZenlaVik.Welcome(settings).OpenConnection();
                Assert.Equal(ConnectionState.Open, settings.Connection.State);
                using (var login = new ZenlaVik.frmWelcome(settings))
                {
                    Assert.True(login.CheckLogin("ADMIN", ""));
                }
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
