using System;
using System.IO;
using System.Reflection;
using MySql.Data.MySqlClient;

namespace Enterprise.Tests
{
    // Runs a program's Main in this process with its console redirected, against the shipped ini
    // and the MariaDB database that .ci/run creates (schema 010_ZenlaVik/Datas/ZenlaVik.sql).
    static class Programs
    {
        // ZENLAVIK_DB names another test database (for test runs side by side).
        public static readonly string Database = Environment.GetEnvironmentVariable("ZENLAVIK_DB") ?? "zenlavik";
        public static readonly string ConnectionString = "Server=127.0.0.1;Port=3306;Database=" + Database + ";Uid=zenlavik;Pwd=zenlavik";
        static readonly string Datas = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Datas");

        /// <summary>A fresh AppPath holding the shipped ZenlaVik.ini.</summary>
        public static string AppPath()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";
            Directory.CreateDirectory(dir + "Datas");
            File.WriteAllText(dir + "ZenlaVik.ini", File.ReadAllText(Path.Combine(Datas, "ZenlaVik.ini")).Replace("Database=zenlavik", "Database=" + Database));
            return dir;
        }

        public static string Run(Assembly program, string typeName, string input, params string[] args)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            var output = new StringWriter();
            try
            {
                Console.SetIn(new StringReader(input));
                Console.SetOut(output);
                program.GetType(typeName).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            return output.ToString();
        }

        /// <summary>The main program's start as modMain runs it, behind the licence check (DEMO): settings
        /// from the ini, Welcome's connection, the login of ADMIN. Returns the program's settings.</summary>
        public static ZenlaVik.AppSettings StartMain()
        {
            string appPath = AppPath();
            Directory.CreateDirectory(appPath + "Lizenzen");
            Directory.CreateDirectory(appPath + "Docs");
            File.Copy(appPath + "ZenlaVik.ini", appPath + System.Windows.Forms.Application.ProductName + ".ini", true);
            foreach (string name in new[] { "ZenlaVik", System.Windows.Forms.Application.ProductName })
                File.WriteAllText(appPath + "Datas/" + name + ".mdb", "");
            ZenlaVik.AppSettings.AppPath = appPath;
            var settings = new ZenlaVik.AppSettings();
            settings.IniFileHandler.Read(appPath + "ZenlaVik.ini");
            new ZenlaVik.Welcome(settings).OpenConnection();
            settings.ImageList16 = SDImages.ImageLoader.GetImageList16; // as frmMain hands its image list on
            using (var login = new ZenlaVik.frmWelcome(settings))
                login.CheckLogin("ADMIN", "");
            return settings;
        }

        /// <summary>Loads the shipped schema anew.</summary>
        public static MySqlConnection FreshDatabase()
        {
            var con = new MySqlConnection(ConnectionString);
            con.Open();
            new MySqlCommand(File.ReadAllText(Path.Combine(Datas, "ZenlaVik.sql")), con).ExecuteNonQuery();
            return con;
        }
    }
}
