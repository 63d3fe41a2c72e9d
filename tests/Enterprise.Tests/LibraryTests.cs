/*
 * Exercises the shared library's helpers, one rule per test: ini values written and read back,
 * pipe-separated parameter strings, encryption round trips, command-line argument lookup, value
 * conversion for SQL, grouping a DataTable, exception handling, date and Base64 conversion, and
 * compiling a script file. The tests share no state and need no database. The two ini tests each
 * work on their own temporary file and delete it at the end.
 */
using System;
using System.IO;
using Xunit;
using ZallaFen;

namespace Enterprise.Tests
{
    // The shared library's rules that the programs' jobs rest on.
    public class LibraryTests
    {
        [Fact]
        public void IniFile_WrittenValuesAreReadBack()
        {
            // A new Guid per run gives a file name that nothing else uses; the file does not exist
            // until Write creates it.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".INI");
            var ini = new IniFileHandler();
            // The file is still missing here, so ExIgnore is passed; the test relies on Read not
            // throwing for it.
            ini.Read(path, IniFileHandler.enuExHandling.ExIgnore);
            ini.SetValue("DatabaseType", "MySQL");
            ini.SetValue("DbConnect", "Server=127.0.0.1;Port=3306");
            // The second value for the same key is the one read back below.
            ini.SetValue("DatabaseType", "Access");
            ini.Write(IniFileHandler.enuExHandling.ExThrow);

            var back = new IniFileHandler();
            back.Read(path, IniFileHandler.enuExHandling.ExThrow);
            Assert.Equal("Access", back.GetValue("DatabaseType", ""));
            Assert.Equal("Server=127.0.0.1;Port=3306", back.GetValue("DbConnect", ""));
            // A key that is not in the file gives back the default passed in.
            Assert.Equal("none", back.GetValue("Missing", "none"));
            File.Delete(path);
        }

        // A blank line in the ini does not end the reading, and a rewritten line keeps its type.
        [Fact]
        public void IniFile_BlankLineAndTypesAreKept()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".INI");
            // Each line holds ParamId, Type and Val separated by pipes and ends in CRLF. The empty
            // line sits before the DatabaseType entry, so that entry is found only if reading goes
            // on past the blank line.
            File.WriteAllText(path, "FileType=INI|FileVersion=2.00\r\nParamId=Port|Type=3|Val=8080\r\n\r\nParamId=DatabaseType|Type=0|Val=MySQL\r\n");
            var ini = new IniFileHandler();
            ini.Read(path, IniFileHandler.enuExHandling.ExThrow);
            Assert.Equal("MySQL", ini.GetValue("DatabaseType", ""));
            ini.Write(IniFileHandler.enuExHandling.ExThrow);
            // After the rewrite, the untouched Port line must still carry Type=3.
            Assert.Contains("ParamId=Port|Type=3|Val=8080", File.ReadAllText(path));
            File.Delete(path);
        }

        [Fact]
        public void ParamString_ReplacesOnlyTheNamedValue()
        {
            var ps = new ParamString("SubName=a|Name=b|Val=c");
            // SubName also ends in Name, so getting b rather than a shows that the key is matched
            // whole.
            Assert.Equal("b", ps.GetValue("Name"));
            ps.SetValue("Name", "x");
            // A key not yet present is appended after a pipe, and the int is written as its text.
            ps.SetValue("New", 5);
            Assert.Equal("SubName=a|Name=x|Val=c|New=5", ps.String);
            Assert.Equal("d", ps.GetValue("Absent", "d"));
        }

        [Fact]
        public void Encryption_RoundTrips()
        {
            var tools = new SDEncryption();
            // The encrypted text must differ from the input and decrypt back to it.
            string secret = tools.Encrypt("zenlavik");
            Assert.NotEqual("zenlavik", secret);
            Assert.Equal("zenlavik", tools.Decrypt(secret));
            // The type of the same name in ZallaFen.Encryption gets its own round trip; no check
            // here mixes the two types.
            var main = new ZallaFen.Encryption.SDEncryption();
            Assert.Equal("zenlavik", main.Decrypt(main.Encrypt("zenlavik")));
        }

        [Fact]
        public void ValueFromArgs_FindsTheNamedArgument()
        {
            // The lookup ignores case (apppath against AppPath) and strips the quotes around the
            // value.
            string[] args = { "IDE=1", "apppath=\"/opt/zv/\"" };
            Assert.Equal("/opt/zv/", Routines.ValueFromArgs(args, "AppPath"));
            // A missing name, or no arguments at all, gives an empty string.
            Assert.Equal("", Routines.ValueFromArgs(args, "StartForm"));
            Assert.Equal("", Routines.ValueFromArgs(new string[0], "AppPath"));
        }

        [Fact]
        public void DataHandler_ConvertsValuesForTheDatabase()
        {
            Assert.True(DataHandler.CBoolean("Ja"));
            Assert.False(DataHandler.CBoolean("nein"));
            Assert.Equal(0, DataHandler.CInt("abc"));
            // The literal depends on the database: a quoted year-month-day for MySQL and
            // #month/day/year# for Access. A string that is not a date gives the SQL literal null.
            Assert.Equal("'2026-03-04'", DataHandler.CSqlDate(new DateTime(2026, 3, 4), DataHandler.SupportedDatabases.MySQL));
            Assert.Equal("#03/04/2026#", DataHandler.CSqlDate(new DateTime(2026, 3, 4), DataHandler.SupportedDatabases.Access));
            Assert.Equal("null", DataHandler.CSqlDate("no date", DataHandler.SupportedDatabases.MySQL));
        }

        // Positions grouped by article and unit keep their sums where the unit is empty (NULL).
        [Fact]
        public void GroupBy_SumsTheGroupWithAnEmptyValue()
        {
            var tbl = new System.Data.DataTable();
            tbl.Columns.Add("IdArticle", typeof(string));
            tbl.Columns.Add("Measure", typeof(string));
            tbl.Columns.Add("Quantity", typeof(decimal));
            tbl.Rows.Add("A1", "Stk", 2m);
            tbl.Rows.Add("A1", "Stk", 3m);
            tbl.Rows.Add("B2", DBNull.Value, 4m);
            tbl.Rows.Add("B2", DBNull.Value, 1m);
            // The arrays give the result column names, their aggregate expressions, the result
            // types and the columns to group by. A1 sums 2+3 = 5, and the two B2 rows with a
            // DBNull Measure must fall into one group summing 4+1 = 5, so two rows come back. Both
            // sums are 5, so the check does not depend on row order.
            var grouped = SDTableHelper.GroupBy(tbl, new[] { "TQuantity" }, new[] { "sum(Quantity)" }, new[] { typeof(decimal) }, new[] { "IdArticle", "Measure" });
            Assert.Equal(2, grouped.Rows.Count);
            Assert.Equal(5m, grouped.Rows[0]["TQuantity"]);
            Assert.Equal(5m, grouped.Rows[1]["TQuantity"]);
        }

        [Fact]
        public void ExHandler_ThrowsOnlyWhenAskedTo()
        {
            var ex = new ExHandler();
            ex.HandleException("ignored", ExHandler.enuExHandling.ExIgnore);
            // Assert.Throws wants exactly Exception, not a subclass, and the message passed in
            // must become its Message.
            Assert.Equal("fail", Assert.Throws<Exception>(() => ex.HandleException("fail", ExHandler.enuExHandling.ExThrow)).Message);
        }

        // A present-day date with a time of day keeps its minutes in the serial day number.
        [Fact]
        public void DateTimeUtilities_ConvertToFloatKeepsTheTimeOfDay()
        {
            var date = new DateTime(2026, 3, 4, 10, 0, 0);
            // 10 / 24d is a double division that gives 10 hours as 0.41667 of a day. Added to the
            // whole-day number, it must match ConvertToFloat to six decimals.
            Assert.Equal(DateTimeUtilities.ConvertToInt(date) + 10 / 24d, DateTimeUtilities.ConvertToFloat(date), 6);
        }

        // Text with umlauts comes back from its Base64 form as it was.
        [Fact]
        public void StringUtilities_Base64KeepsUmlauts()
        {
            // ü and ß lie outside ASCII, so the round trip only holds when encoding and decoding
            // use the same byte encoding.
            Assert.Equal("Müller Straße", StringUtilities.Base64StringDecode(StringUtilities.Base64StringEncode("Müller Straße")));
        }

        // A source file compiles while a dynamic assembly (one made at run time) is loaded.
        [Fact]
        public void Scripting_FileCompilesBesideADynamicAssembly()
        {
            // A Run-only dynamic assembly has no file on disk; it is defined first so that it is
            // loaded while the script compiles.
            AppDomain.CurrentDomain.DefineDynamicAssembly(new System.Reflection.AssemblyName("Made"), System.Reflection.Emit.AssemblyBuilderAccess.Run);
            string file = Path.Combine(Path.GetTempPath(), "script.cs");
            File.WriteAllText(file, "public class Script { public int Two() { return 2; } }");
            // Warnings are allowed; the check fails only on an entry whose IsWarning is false. The
            // Cast gives typed CompilerError items for the predicate.
            Assert.DoesNotContain(System.Linq.Enumerable.Cast<System.CodeDom.Compiler.CompilerError>(CSharpScripting.GetErrorsForFilename(file)), e => !e.IsWarning);
        }
    }
}
