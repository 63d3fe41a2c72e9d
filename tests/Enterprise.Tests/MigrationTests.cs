/*
 * Checks the tools that move an Access database to MySQL/MariaDB or to SQL Server: the CREATE
 * TABLE text each one builds from a DataTable schema, the connection each writes into the
 * program's ini, and the error each raises when the schema step cannot run. MigrationTests needs
 * no server. MigrationDatabaseTests runs the generated SQL on a live MariaDB and is in the
 * Database collection, so xUnit does not run it in parallel with the other database tests; each of
 * its tests drops its table in finally. The SQL Server tool, and the ini and encryption types used
 * with it, are reached through the alias a2s.
 */
extern alias a2s;
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // The migration tools' SQL for a table schema given as the DataTable that OLE DB's FillSchema returns
    // from the Access file, and the ini keys they write.
    public class MigrationTests
    {
        /// <summary>
        /// No PrimaryKey is set on this table, yet both tools' expected SQL marks IdAuto as PRIMARY
        /// KEY. The columns cover one mapping case each: auto number, sized text, decimal, date,
        /// short, bool, long text and a not-null int with a default.
        /// </summary>
        internal static DataTable AccessSchema()
        {
            var t = new DataTable("tblMigrationTest");
            DataColumn id = t.Columns.Add("IdAuto", typeof(int));
            id.AutoIncrement = true;
            id.Unique = true;
            id.AllowDBNull = false;
            t.Columns.Add("Matchcode", typeof(string)).MaxLength = 50;
            t.Columns.Add("Amount", typeof(decimal));
            t.Columns.Add("Created", typeof(DateTime));
            t.Columns.Add("Repeat", typeof(short));
            t.Columns.Add("Done", typeof(bool));
            // This MaxLength becomes TEXT on MySQL and VARCHAR(MAX) on SQL Server in the expected
            // SQL, while a length of 50 stays VARCHAR(50).
            t.Columns.Add("Notes", typeof(string)).MaxLength = 536870910;
            DataColumn qty = t.Columns.Add("Quantity", typeof(int));
            // A default of 0 together with AllowDBNull false is written as DEFAULT 0 NOT NULL.
            qty.DefaultValue = 0;
            qty.AllowDBNull = false;
            return t;
        }

        // FillSchema's table when IdAuto is the primary key and Matchcode has a unique index.
        internal static DataTable AccessSchemaWithUniqueColumn()
        {
            DataTable t = AccessSchema();
            // The key now comes from PrimaryKey. The check is that Matchcode's Unique is written
            // as UNIQUE while IdAuto stays the only primary key.
            t.PrimaryKey = new[] { t.Columns["IdAuto"] };
            t.Columns["Matchcode"].Unique = true;
            return t;
        }

        [Fact]
        public void Access2MySqlServer_WritesTheMySqlConnectionIntoTheIni()
        {
            string appPath = Programs.AppPath();
            var tool = new Access2MySqlServer.clsAccess2MySqlServer { msDatabaseName = "zenlavik_neu" };
            // The tool's own ini handler reads the program's ini first, so WriteIni changes that
            // file; a second handler then reads it back from disk.
            tool.mclsIniFileHandler.Read(appPath + "ZenlaVik.ini", ZallaFen.IniFileHandler.enuExHandling.ExThrow);
            Access2MySqlServer.clsAccess2MySqlServer.WriteIni(tool, "db.example", "3307", "migrator", "geheim");
            var ini = new ZallaFen.IniFileHandler();
            ini.Read(appPath + "ZenlaVik.ini", ZallaFen.IniFileHandler.enuExHandling.ExThrow);
            // The password is not in the connection string, which holds the {PWD} placeholder
            // instead. The password is stored encrypted under DbPwd and is checked by decrypting
            // it.
            Assert.Equal("Server=db.example;Port=3307;Database=zenlavik_neu;Uid=migrator;Pwd={PWD}", ini.GetValue("DbConnect", ""));
            Assert.Equal("geheim", new ZallaFen.SDEncryption().Decrypt((string)ini.GetValue("DbPwd", "")));
            Assert.Equal("MySQL", ini.GetValue("DatabaseType", ""));
            Assert.Equal("ConnectionTypeMySQL", ini.GetValue("ConnectionType", ""));
        }

        [Fact]
        public void Access2SqlServer_BuildsTheSqlServerTable()
        {
            var tool = new a2s::Access2SqlServer.clsAccess2SqlServer { msDatabaseName = "ZenlaVik" };
            // SQL Server form: bracketed names, the table qualified by database and dbo, IDENTITY
            // for the auto number, MONEY for decimal and BIT for bool.
            Assert.Equal("CREATE TABLE ZenlaVik.dbo.tblMigrationTest ([IdAuto] INT IDENTITY PRIMARY KEY NOT NULL,[Matchcode] VARCHAR(50),[Amount] MONEY,"
                + "[Created] DATETIME,[Repeat] SMALLINT,[Done] BIT,[Notes] VARCHAR(MAX),[Quantity] INT DEFAULT 0 NOT NULL)",
                tool.SqlServerCreateTableSql("tblMigrationTest", AccessSchema()));
        }

        [Fact]
        public void Access2SqlServer_MakesAUniqueColumnBesideThePrimaryKeyUnique()
        {
            var tool = new a2s::Access2SqlServer.clsAccess2SqlServer { msDatabaseName = "ZenlaVik" };
            // Only this start differs from the plain table: UNIQUE follows Matchcode's size.
            Assert.StartsWith("CREATE TABLE ZenlaVik.dbo.tblMigrationTest ([IdAuto] INT IDENTITY PRIMARY KEY NOT NULL,[Matchcode] VARCHAR(50) UNIQUE,[Amount] MONEY,",
                tool.SqlServerCreateTableSql("tblMigrationTest", AccessSchemaWithUniqueColumn()));
        }

        [Fact]
        public void Access2SqlServer_WritesTheSqlServerConnectionIntoTheIni()
        {
            string appPath = Programs.AppPath();
            var tool = new a2s::Access2SqlServer.clsAccess2SqlServer { msDatabaseName = "ZenlaVik" };
            tool.mclsIniFileHandler.Read(appPath + "ZenlaVik.ini", a2s::ZallaFen.IniFileHandler.enuExHandling.ExThrow);
            // The SQL Server variant takes a server, a user and a password, but no port.
            a2s::Access2SqlServer.clsAccess2SqlServer.WriteIni(tool, "SQL1", "sa", "geheim");
            var ini = new a2s::ZallaFen.IniFileHandler();
            ini.Read(appPath + "ZenlaVik.ini", a2s::ZallaFen.IniFileHandler.enuExHandling.ExThrow);
            Assert.Equal("Data Source=SQL1;Initial Catalog=ZenlaVik;User Id=sa;Password={PWD}", ini.GetValue("DbConnect", ""));
            Assert.Equal("geheim", new a2s::ZallaFen.SDEncryption().Decrypt((string)ini.GetValue("DbPwd", "")));
            Assert.Equal("MSSQL", ini.GetValue("DatabaseType", ""));
            Assert.Equal("ConnectionTypeSQLNative", ini.GetValue("ConnectionType", ""));
        }

        // A schema step that fails (here: no Access file open, as after an ACE driver that did not
        // load) is reported to the caller, which then stops before the data, relations and ini.
        [Fact]
        public void Access2Sql_StopsWhenTheSchemaCannotBeCreated()
        {
            // Neither tool has an Access file open, so the schema step fails. ThrowsAny accepts
            // any exception type, and both messages must start with the same schema error text.
            var mySql = new Access2MySqlServer.clsAccess2MySqlServer { msDatabaseName = "zenlavik_neu" };
            var sqlServer = new a2s::Access2SqlServer.clsAccess2SqlServer { msDatabaseName = "ZenlaVik" };
            Assert.StartsWith("Fehler beim Anlegen des Datenbankschemas", Assert.ThrowsAny<Exception>(() => mySql.MySqlServerCreateDatabaseSchema()).Message);
            Assert.StartsWith("Fehler beim Anlegen des Datenbankschemas", Assert.ThrowsAny<Exception>(() => sqlServer.SqlServerCreateDatabaseSchema()).Message);
        }
    }

    [Collection("Database")]
    public class MigrationDatabaseTests
    {
        /// <summary>
        /// Reads one field of information_schema.COLUMNS for a table and column of the current
        /// database. The field name is joined into the SQL because column names cannot be bound as
        /// parameters. When there is no such column, ExecuteScalar gives null and Convert.ToString
        /// turns that into an empty string.
        /// </summary>
        static string Column(MySqlConnection con, string table, string column, string field)
        {
            var cmd = new MySqlCommand("SELECT " + field + " FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @t AND COLUMN_NAME = @c", con);
            cmd.Parameters.AddWithValue("@t", table);
            cmd.Parameters.AddWithValue("@c", column);
            return Convert.ToString(cmd.ExecuteScalar());
        }

        [Fact]
        public void Access2MySqlServer_CreatesTheTableOnMariaDb()
        {
            var tool = new Access2MySqlServer.clsAccess2MySqlServer { msDatabaseName = Programs.Database };
            bool hasPrimaryKey = false;
            // hasPrimaryKey comes back set when the generated table has a primary key.
            string sql = tool.MySqlServerCreateTableSql("tblMigrationTest", MigrationTests.AccessSchema(), ref hasPrimaryKey);
            // MySQL form: AUTO_INCREMENT, DECIMAL (19,4), TEXT and the InnoDB engine. Repeat is
            // backquoted because REPEAT is a reserved word in MySQL.
            Assert.Equal("CREATE TABLE " + Programs.Database + ".tblMigrationTest (IdAuto INT AUTO_INCREMENT PRIMARY KEY NOT NULL,Matchcode VARCHAR(50),Amount DECIMAL (19,4),"
                + "Created DATETIME, `Repeat`SMALLINT,Done BIT,Notes TEXT,Quantity INT DEFAULT 0 NOT NULL)  ENGINE=InnoDB", sql);
            Assert.True(hasPrimaryKey);
            // The tool works on its own connection; con below is a second connection, used only to
            // inspect the schema.
            tool.MySqlServerOpenConnection("127.0.0.1", Programs.Database, "zenlavik", "zenlavik", "3306");
            using (var con = new MySqlConnection(Programs.ConnectionString))
            {
                con.Open();
                try
                {
                    // Dropping first lets the CREATE run even when an earlier run left the table
                    // behind.
                    tool.MySqlServerDropTable("tblMigrationTest");
                    Assert.True(tool.MySqlServerExecuteNonQuery(sql));
                    Assert.Equal("smallint", Column(con, "tblMigrationTest", "Repeat", "DATA_TYPE"));
                    Assert.Equal("auto_increment", Column(con, "tblMigrationTest", "IdAuto", "EXTRA"));
                    Assert.Equal("PRI", Column(con, "tblMigrationTest", "IdAuto", "COLUMN_KEY"));
                    // The insert names neither IdAuto nor Quantity. The first auto number in the
                    // new table is 1, and Quantity must take its default of 0.
                    Assert.True(tool.MySqlServerExecuteNonQuery("INSERT INTO tblMigrationTest (Matchcode, `Repeat`) VALUES ('A', 2)"));
                    Assert.Equal(0, Convert.ToInt32(new MySqlCommand("SELECT Quantity FROM tblMigrationTest WHERE IdAuto = 1", con).ExecuteScalar()));
                }
                finally
                {
                    tool.MySqlServerDropTable("tblMigrationTest");
                    tool.SqlServerCloseConnection();
                }
                // The table is gone now, so the lookup finds no row and gives an empty string.
                Assert.Equal("", Column(con, "tblMigrationTest", "IdAuto", "EXTRA"));
            }
        }

        [Fact]
        public void Access2MySqlServer_CreatesATableWithAUniqueColumnBesideThePrimaryKey()
        {
            var tool = new Access2MySqlServer.clsAccess2MySqlServer { msDatabaseName = Programs.Database };
            bool hasPrimaryKey = false;
            string sql = tool.MySqlServerCreateTableSql("tblMigrationTest", MigrationTests.AccessSchemaWithUniqueColumn(), ref hasPrimaryKey);
            Assert.True(hasPrimaryKey);
            tool.MySqlServerOpenConnection("127.0.0.1", Programs.Database, "zenlavik", "zenlavik", "3306");
            using (var con = new MySqlConnection(Programs.ConnectionString))
            {
                con.Open();
                try
                {
                    tool.MySqlServerDropTable("tblMigrationTest");
                    Assert.True(tool.MySqlServerExecuteNonQuery(sql));
                    Assert.Equal("PRI", Column(con, "tblMigrationTest", "IdAuto", "COLUMN_KEY"));
                    // UNI confirms the unique index on Matchcode beside IdAuto's PRI.
                    Assert.Equal("UNI", Column(con, "tblMigrationTest", "Matchcode", "COLUMN_KEY"));
                }
                finally
                {
                    tool.MySqlServerDropTable("tblMigrationTest");
                    tool.SqlServerCloseConnection();
                }
            }
        }

        // ChangeColumnToNull's statements run here on MariaDB in place of the Access file.
        class MariaDbCleaner : AccessDBCleaner.clsAccessConection
        {
            /// <summary>
            /// Every statement, in the order it was run, kept for the check of the sequence.
            /// </summary>
            public readonly List<string> Statements = new List<string>();
            public MySqlConnection Connection;

            /// <summary>
            /// Runs each statement on the MariaDB connection and returns true. A failing statement
            /// throws from MySqlCommand instead of returning false.
            /// </summary>
            public override bool ExecuteNonQuery(string sql)
            {
                Statements.Add(sql);
                new MySqlCommand(sql, Connection).ExecuteNonQuery();
                return true;
            }
        }

        [Fact]
        public void AccessDBCleaner_MakesTheColumnNullableAndKeepsItsValues()
        {
            using (var con = new MySqlConnection(Programs.ConnectionString))
            {
                con.Open();
                // A NOT NULL text column with one row, whose value must survive the change.
                new MySqlCommand("DROP TABLE IF EXISTS tblMigrationClean; CREATE TABLE tblMigrationClean (Id INT PRIMARY KEY, Info VARCHAR(20) NOT NULL);"
                    + "INSERT INTO tblMigrationClean VALUES (1, 'Lager');", con).ExecuteNonQuery();
                try
                {
                    var cleaner = new MariaDbCleaner { Connection = con };
                    Assert.True(cleaner.ChangeColumnToNull("tblMigrationClean", "Info", "VARCHAR(20)"));
                    // The expected six steps: copy the column into a temporary nullable one, drop
                    // the column, add it again as NULL, copy the values back and drop the
                    // temporary column.
                    Assert.Equal(new[] { "ALTER TABLE tblMigrationClean ADD TmpFieldName VARCHAR(20) NULL", "UPDATE tblMigrationClean SET TmpFieldName = Info",
                        "ALTER TABLE tblMigrationClean DROP Info", "ALTER TABLE tblMigrationClean ADD Info VARCHAR(20) NULL",
                        "UPDATE tblMigrationClean SET Info = TmpFieldName", "ALTER TABLE tblMigrationClean DROP TmpFieldName" }, cleaner.Statements);
                    // IS_NULLABLE YES and the kept value show the result on the real table.
                    Assert.Equal("YES", Column(con, "tblMigrationClean", "Info", "IS_NULLABLE"));
                    Assert.Equal("Lager", new MySqlCommand("SELECT Info FROM tblMigrationClean WHERE Id = 1", con).ExecuteScalar());
                }
                finally
                {
                    new MySqlCommand("DROP TABLE tblMigrationClean", con).ExecuteNonQuery();
                }
            }
        }
    }
}
