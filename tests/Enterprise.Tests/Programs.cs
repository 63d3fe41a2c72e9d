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
        public const string ConnectionString = "Server=127.0.0.1;Port=3306;Database=zenlavik;Uid=zenlavik;Pwd=zenlavik";
        static readonly string Datas = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Datas");

        /// <summary>A fresh AppPath holding the shipped ZenlaVik.INI.</summary>
        public static string AppPath()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";
            Directory.CreateDirectory(dir + "Datas");
            File.Copy(Path.Combine(Datas, "ZenlaVik.INI"), dir + "ZenlaVik.INI");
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
