/*
 * Drives the DbTools, ZenlaVikUpdater and MiriRix forms inside the test process, reaching their
 * private controls and handlers through reflection with Dialogs.Call and Dialogs.Field.
 * Dialogs.Answer runs an action on a new STA background thread. It closes each message box that
 * thread shows with the given answer and collects the box texts. It rethrows the action's error
 * together with those texts, and fails the test when the thread runs past its time. The database
 * tests seed rows into a fresh database, run a form action and then query the tables. The updater
 * test checks which files reach the client folder and that the configured program was started.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

// Mono's WinForms/libgdiplus crash now and then when test classes build controls on several
// threads at once (SIGSEGV in the test host, or a hang in its crash reporter): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Enterprise.Tests
{
    // The window tools (DbTools, ZenlaVikUpdater, MiriRix) driven through their own forms.
    // Anything that may show a message box runs through Dialogs.Answer: on its own STA thread,
    // each box answered from Application.Idle, and a hard timeout instead of a hang.
    static class Dialogs
    {
        // A message box left unanswered for a minute on any thread (say, one shown on the test thread itself)
        // is closed, so that one test's fault fails that test and does not stop the whole run.
        static readonly Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
        /// <summary>
        /// Ticks first after 10 s and then every 10 s: a box is recorded when first seen and closed
        /// once it has been open over a minute, so it closes roughly 60 to 70 s after it appeared.
        /// BeginInvoke runs Close on the thread that owns the box.
        /// </summary>
        static readonly System.Threading.Timer watchdog = new System.Threading.Timer(_ =>
        {
            try
            {
                // Boxes are recognised by the type name MessageBoxForm and need a created handle
                // before BeginInvoke can reach them.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated).ToArray())
                {
                    if (!seen.ContainsKey(box)) seen[box] = DateTime.Now;
                    else if (DateTime.Now - seen[box] > TimeSpan.FromMinutes(1)) box.BeginInvoke(new Action(box.Close));
                }
            }
            catch (Exception)
            {
                // the forms changed meanwhile: next time
            }
        }, null, 10000, 10000);

        /// <summary>
        /// An explicit static constructor makes the field initializers run at the first use of
        /// Dialogs rather than earlier, which is when the watchdog timer gets created.
        /// </summary>
        static Dialogs()
        {
            // (the watchdog starts with the first call)
        }

        /// <summary>
        /// seconds limits the wait for the action thread; forms names further form types to close
        /// like message boxes. The texts come back in the order the boxes appeared.
        /// </summary>
        public static List<string> Answer(DialogResult answer, Action action, int seconds = 60, params string[] forms)
        {
            var texts = new List<string>();
            Exception error = null;
            // Declared before the lambda so the idle handler can compare against it; it is
            // assigned before Start, so the handler always sees the thread.
            Thread thread = null;
            thread = new Thread(() =>
            {
                // Only this thread's boxes: tests of other collections may show theirs meanwhile.
                EventHandler idle = (s, e) =>
                {
                    // Boxes of other threads fail the thread check or InvokeRequired. ToArray
                    // copies the list because Close removes forms from OpenForms during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => Thread.CurrentThread == thread && (f.GetType().Name == "MessageBoxForm" || forms.Contains(f.GetType().Name)) && f.IsHandleCreated && !f.InvokeRequired).ToArray())
                    {
                        // Takes the private msgbox_text field where the form type has one, and
                        // otherwise the form's caption, as for forms named in forms.
                        texts.Add(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string ?? box.Text);
                        box.DialogResult = answer;
                        box.Close();
                    }
                };
                // Idle fires while a modal box's message loop on this thread waits, so each box is
                // answered soon after it is shown.
                Application.Idle += idle;
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // Methods run through Dialogs.Call throw inside a TargetInvocationException;
                    // unwrapping keeps the real error's message.
                    error = ex is TargetInvocationException ? ex.InnerException : ex;
                }
                finally
                {
                    Application.Idle -= idle;
                }
            });
            // A background thread does not keep the test process alive if it never ends, and
            // WinForms dialogs need an STA thread.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // With the default 60 seconds this waits 60000 ms.
            if (!thread.Join(seconds * 1000))
            {
                // A stuck UI thread would block the next tests' windows: abort it; its stack tells where it stuck.
                thread.Abort();
                // Gives the aborted thread up to 10 s to unwind before the test fails with the
                // texts and any error seen so far.
                thread.Join(10000);
                Assert.True(false, "timed out; messages: " + string.Join(" | ", texts) + "; " + error);
            }
            if (error != null)
            {
                // The original error stays as inner exception, so its stack is kept, and the box
                // texts are added to the message.
                throw new Exception(error.Message + "; messages: " + string.Join(" | ", texts), error);
            }
            return texts;
        }

        /// <summary>
        /// A Type as target calls a static method with a null instance. The first method matching
        /// name and parameter count is used, so overloads with the same count are not told apart.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            return type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target is Type ? null : target, args);
        }

        public static T Field<T>(object target, string name)
        {
            // GetField with these flags searches the runtime type; private fields declared in a
            // base class are not found this way.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }

    // Forms built on two threads at once crash libgdiplus under Mono (MeasureString in Form's
    // constructor), so these run alone, after all parallel tests, which also keeps the database theirs.
    [CollectionDefinition("Windows", DisableParallelization = true)]
    public class WindowsCollection
    {
    }

    [Collection("Windows")]
    public class DbToolsTests
    {
        /// <summary>
        /// appPath must end with a separator because the file name is appended directly; ExThrow
        /// makes a failed read throw instead of continuing.
        /// </summary>
        static ZallaFen.IniFileHandler Ini(string appPath)
        {
            var ini = new ZallaFen.IniFileHandler();
            ini.Read(appPath + "ZenlaVik.ini", ZallaFen.IniFileHandler.enuExHandling.ExThrow);
            return ini;
        }

        [Fact]
        public void SqlBox_RunsTheStatementAndReportsTheAffectedRows()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Three employees are seeded, so the update below touches two of them and leaves
                // the third.
                new MySqlCommand("INSERT INTO tblEmployees (ID, Surname, Forename) VALUES ('MM', 'Maier', 'Max'), ('KK', 'Kurz', 'Karl'), ('LL', 'Lang', 'Lea')", con).ExecuteNonQuery();
                string appPath = Programs.AppPath();
                // Every box shown while the statement runs is answered Yes, and the rows-affected
                // message is collected.
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = new DbTools.frmDbTools(appPath, false, Ini(appPath));
                    Dialogs.Field<TextBox>(form, "txtCommand").Text = "UPDATE tblEmployees SET City = 'Ulm' WHERE ID IN ('MM', 'KK')";
                    // Handlers are called directly with the form as sender, because the form is
                    // never shown.
                    Dialogs.Call(form, "btnExecute_Click", form, EventArgs.Empty);
                    form.Dispose();
                });
                Assert.Contains("2 Zeilen waren von der Abfrage betroffen ...", texts);
                Assert.Equal(2L, Convert.ToInt64(new MySqlCommand("SELECT COUNT(*) FROM tblEmployees WHERE City = 'Ulm'", con).ExecuteScalar()));
            }
        }

        // SQL Vorlagen "MwSt der Positionen aus den Artikeln": the statement runs on MySQL from the SQL box.
        [Fact]
        public void Templates_DocPositionsTakeTheArticlesVAT()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Article A1 has VAT 2 while its document line has 1; the template statement
                // copies the article's VAT onto the line.
                new MySqlCommand("INSERT INTO tblArticles (ID, IdVAT) VALUES ('A1', 2); INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, IdArticle, IdVAT) VALUES (1, 30, 1, 1, 'A1', 1)", con).ExecuteNonQuery();
                string appPath = Programs.AppPath();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var form = new DbTools.frmDbTools(appPath, false, Ini(appPath));
                    using (var db = new MySqlConnection(Programs.ConnectionString))
                    {
                        db.Open();
                        // The template form gets its own open connection, which is closed once its
                        // statement text has been read.
                        var templates = new DbTools.frmSQLStatements(db, false, Ini(appPath));
                        Dialogs.Call(templates, "btnUpdateDocsPosVAT_Click", templates, EventArgs.Empty);
                        // The template text goes into the command box, so it runs through the same
                        // execute path as a typed statement.
                        Dialogs.Field<TextBox>(form, "txtCommand").Text = templates.SQLStatement;
                        templates.Dispose();
                    }
                    Dialogs.Call(form, "btnExecute_Click", form, EventArgs.Empty);
                    form.Dispose();
                });
                Assert.Contains("1 Zeilen waren von der Abfrage betroffen ...", texts);
                // Exactly one line changed, and it now carries the article's VAT 2.
                Assert.Equal(2, Convert.ToInt32(new MySqlCommand("SELECT IdVAT FROM tblDocs_Details WHERE IdArticle = 'A1'", con).ExecuteScalar()));
            }
        }

        [Fact]
        public void Templates_ImportACsvFileIntoTheChosenTable()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                string appPath = Programs.AppPath();
                string csv = appPath + "employees.csv";
                // Semicolon separated with a header row naming the target columns.
                File.WriteAllLines(csv, new[] { "ID;Surname;Forename", "MM;Maier;Max", "KK;Kurz;Karl" });
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    using (var db = new MySqlConnection(Programs.ConnectionString))
                    {
                        db.Open();
                        var form = new DbTools.frmSQLStatements(db, false, Ini(appPath));
                        // The form is never shown, so its Load handler is called by hand to fill
                        // the table list.
                        Dialogs.Call(form, "frmSQLStatements_Load", form, EventArgs.Empty);
                        var table = Dialogs.Field<DevExpress.XtraEditors.ComboBoxEdit>(form, "cmbUpdateTableImport");
                        // Items start with the table name followed by a space; the one whose first
                        // word is tblEmployees is chosen.
                        table.SelectedItem = table.Properties.Items.Cast<object>().First(i => i.ToString().Split(' ')[0] == "tblEmployees");
                        Dialogs.Field<DevExpress.XtraEditors.TextEdit>(form, "txtFileImport").Text = csv;
                        Dialogs.Call(form, "StartImport");
                        form.Dispose();
                    }
                });
                Assert.Contains("Import wurde erfolgreich durchgeführt.", texts);
                Assert.Equal("Kurz", new MySqlCommand("SELECT Surname FROM tblEmployees WHERE ID = 'KK'", con).ExecuteScalar());
                Assert.Equal(2L, Convert.ToInt64(new MySqlCommand("SELECT COUNT(*) FROM tblEmployees WHERE ID IN ('MM', 'KK')", con).ExecuteScalar()));
            }
        }
    }

    [Collection("Windows")]
    public class UpdaterTests
    {
        [Fact]
        public void Updater_CopiesTheSelectedFilesAndStartsTheProgram()
        {
            // The trailing slash matters because every path below is built by string
            // concatenation.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";
            string server = root + "server/", client = root + "client/", marker = root + "started";
            // Ten files are placed on the server; the expected copy below lists six, so the
            // backup, uninstaller, readme and DevExpress files must stay behind.
            foreach (string f in new[] { "App.dll", "DevExpress.Data.dll", "ZenlaVik.exe", "Backup_ZenlaVik.exe", "unins000.exe", "ZenlaVik.ini", "files.lst", "readme.txt", "de/App.resources.dll", "tessdata/deu.traineddata" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(server + f));
                File.WriteAllText(server + f, f);
            }
            // The encrypted marker path becomes the start arguments, so the started touch creates
            // the marker file.
            string args = new ZallaFen.Encryption.SDEncryption().Encrypt(marker);
            // Main is found on the updater's assembly; the array is cast to object so params
            // passes it as Main's single argument.
            List<string> texts = Dialogs.Answer(DialogResult.OK, () => Dialogs.Call(typeof(ZenlaVikUpdater.AppSettings).Assembly.GetType("ZenlaVikUpdater.Program"), "Main",
                (object)new[] { "AppPath=" + root, "ClientPath=" + client, "ServerPath=" + server, "Exe2Start=/usr/bin/touch", "ExeStartArgs=" + args }));
            Assert.Contains(texts, t => t.StartsWith("Das Update wurde beendet."));
            // Ordinal order puts uppercase names before lowercase ones, e.g. ZenlaVik.ini before
            // de/App.resources.dll.
            string[] copied = Directory.GetFiles(client, "*", SearchOption.AllDirectories).Select(f => f.Substring(client.Length)).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            Assert.Equal(new[] { "App.dll", "ZenlaVik.exe", "ZenlaVik.ini", "de/App.resources.dll", "files.lst", "tessdata/deu.traineddata" }, copied);
            // Each server file holds its own name, so this content shows the copy came from the
            // server.
            Assert.Equal("ZenlaVik.exe", File.ReadAllText(client + "ZenlaVik.exe"));
            // Polls up to 50 times 100 ms, 5 s in all, since the started program runs apart from
            // the updater.
            for (int i = 0; i < 50 && !File.Exists(marker); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(File.Exists(marker));
        }
    }

    [Collection("Windows")]
    public class DllRegistrationTests
    {
        [Fact]
        public void MiriRix_ListsTheTypesOfANetDll()
        {
            string dll = typeof(ZallaFen.ParamString).Assembly.Location;
            string other = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dll");
            // A text file with a .dll extension, which cannot be loaded as an assembly.
            File.WriteAllText(other, "no assembly");
            Dialogs.Answer(DialogResult.OK, () =>
            {
                var form = new MiriRix.frmMain();
                Dialogs.Call(form, "ShowAssemblyDetails", dll);
                string details = Dialogs.Field<TextBox>(form, "txtDetails").Text;
                Assert.StartsWith("Name: ZallaFen,", details);
                Assert.Contains("Vorhandene Typen:", details);
                // Each listed type carries its GUID in braces, here taken from the same type.
                Assert.Contains("ParamString - GUID {" + typeof(ZallaFen.ParamString).GUID + "}", details);
                Assert.True(Dialogs.Field<bool>(form, "bIsNetdll"));
                Dialogs.Call(form, "ShowAssemblyDetails", other);
                // A file that is not an assembly leaves the details empty and clears the .NET
                // flag.
                Assert.Equal("", Dialogs.Field<TextBox>(form, "txtDetails").Text);
                Assert.False(Dialogs.Field<bool>(form, "bIsNetdll"));
                form.Dispose();
            });
            // With false the name comes without extension; the extension comes without its dot.
            Assert.Equal("ZallaFen", MiriRix.WelroNo.FileName(dll, false));
            Assert.Equal("dll", MiriRix.WelroNo.FileExtension(dll));
        }

        // regsvr32 cannot be started here, so registering a native DLL must report an error.
        [Fact]
        public void MiriRix_ReportsARegistrationThatCouldNotStart()
        {
            string native = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dll");
            File.WriteAllText(native, "no assembly");
            List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
            {
                var form = new MiriRix.frmMain();
                // The path box and ShowAssemblyDetails put the form in the state it has after this
                // file was chosen.
                Dialogs.Field<TextBox>(form, "txtPath").Text = native;
                Dialogs.Call(form, "ShowAssemblyDetails", native);
                Dialogs.Call(form, "btnRegister_Click", form, EventArgs.Empty);
                form.Dispose();
            });
            Assert.DoesNotContain("Registrierung erfolgreich!", texts);
            // Exactly one box was shown, and it was not the success message.
            Assert.Single(texts);
        }

        // A .NET DLL with a type library is registered by the regasm of the runtime MiriRix runs on.
        [Fact]
        public void MiriRix_RegistersWithTheRegasmOfItsRuntime()
        {
            string dll = typeof(ZallaFen.ParamString).Assembly.Location;
            string tlb = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tlb");
            Exception ex = Assert.ThrowsAny<Exception>(() => MiriRix.WelroNo.RegisterDllTlb(dll, tlb, true));
            // The expected path is built from the runtime directory of the test process, the same
            // runtime MiriRix runs on here.
            Assert.Contains(Path.Combine(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(), "regasm.exe"), ex.Message);
        }
    }
}
