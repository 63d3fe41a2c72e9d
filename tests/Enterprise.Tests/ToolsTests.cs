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
                string output = Programs.Run(System.Reflection.Assembly.Load("VelvaBex"), "VelvaBex.Program", "\n", "AppPath=" + appPath);
                Assert.Contains("Volltext Index", output);
                var cmd = new MySqlCommand("SELECT COUNT(*) FROM information_schema.STATISTICS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = 'tblFileAttachments' AND INDEX_NAME = @name AND INDEX_TYPE = 'FULLTEXT'", con);
                cmd.Parameters.AddWithValue("@name", "ZenlaVik_Attachments");
                Assert.Equal(1L, System.Convert.ToInt64(cmd.ExecuteScalar()));
                Assert.Contains("SQLFullTextCatalog_Attachments|Type=0|Val=ZenlaVik_Attachments", File.ReadAllText(appPath + "ZenlaVik.INI"));
            }
        }

        [Theory]
        [InlineData("AccessDBCleaner", "AccessDBCleaner.Program")]
        [InlineData("Access2MySqlServer", "Access2MySqlServer.Access2MySqlServer")]
        [InlineData("Access2SqlServer", "Access2SqlServer.Access2SqlServer")]
        public void MigrationTools_StopAtTheAccessDatabaseWithTheirMessage(string program, string typeName)
        {
            string appPath = Programs.AppPath();
            File.WriteAllText(appPath + "Datas/ZenlaVik.mdb", "");
            string output = Programs.Run(System.Reflection.Assembly.Load(program), typeName, "\n\n\n\n\n\n\n\n", "AppPath=" + appPath);
            Assert.Contains("Fehler beim Öffnen der Access Verbindung", output);
        }
    }
}
