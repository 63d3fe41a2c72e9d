/*
 * Exercises the calculation screen, and the order and specification screens, against the database
 * behind a connection from Programs.FreshDatabase. Each form is driven through its own private
 * handlers, and the test then checks what lands in the tables or shows in labels. Drive runs each
 * scenario on an STA thread. From Application.Idle it fills and confirms every modal dialog named
 * in a per-test dictionary and answers message boxes with a fixed result. NewCalculationDialogs
 * holds the dialog actions for the standard calculation that CreateCalculation produces; tests
 * copy it and replace single entries. Most tests start the program, seed K100 and its articles,
 * and close the settings' connection at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // The calculation screen (frmCalc, type 5) opened as frmMain's FormCalculationDisplay opens it,
    // driven through its own handlers; its dialogs are filled and confirmed by their own OK handlers.
    [Collection("Database")]
    public class CalculationTests
    {
        /// <summary>
        /// Runs a statement that returns no rows. Several statements separated by semicolons can go
        /// in one call, as the preview test's head dialog does.
        /// </summary>
        static void Exec(MySqlConnection con, string sql)
        {
            new MySqlCommand(sql, con).ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the first column of the first row as the provider boxes it, so assertions must
        /// match that type: COUNT(*) comes back as a long (hence 0L), the sums and quantities as
        /// double, Indent as int and CONCAT as string.
        /// </summary>
        static object Scalar(MySqlConnection con, string sql)
        {
            return new MySqlCommand(sql, con).ExecuteScalar();
        }

        // Runs the action on an STA thread; each dialog named in `dialogs` gets its action once it shows,
        // message boxes are answered with `answer` (a dialog is not driven from inside a message box of its
        // own Load). Returns the message texts.
        static List<string> Drive(Action action, Dictionary<string, Action<Form>> dialogs, DialogResult answer = DialogResult.Yes)
        {
            // Message texts are collected on the STA thread and read here only after Join, once
            // that thread has ended.
            var texts = new List<string>();
            // Holds the dialog instances that have already had their action, so each instance is
            // driven once even though Idle fires many times while it stays open. A second instance
            // of the same dialog type is a new object and gets the action again; the two-title and
            // two-article tests rely on this.
            var done = new HashSet<Form>();
            // Keeps the action's exception so it can be rethrown on the test thread after Join. An
            // exception left on the worker thread would not fail the test.
            Exception error = null;
            // The action and every modal dialog it opens run on this one thread. The modal loops
            // of those dialogs keep raising Application.Idle, and that is where the handler below
            // acts.
            var thread = new Thread(() =>
            {
                EventHandler idle = (s, e) =>
                {
                    // Takes a snapshot into an array because answering or closing a form changes
                    // Application.OpenForms while it is being walked. Only visible forms that have
                    // a handle and belong to this thread qualify, and forms already in done are
                    // skipped.
                    Form[] shown = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.IsHandleCreated && !f.InvokeRequired && !done.Contains(f)).ToArray();
                    // True when this Idle call comes from inside a message box's own loop,
                    // detected by any frame of a type whose name contains MessageBox. In that case
                    // only the box is answered: driving a dialog whose Load is still showing that
                    // box would re-enter the dialog before its Load has finished.
                    bool inBox = new System.Diagnostics.StackTrace().GetFrames().Any(fr => fr.GetMethod()?.DeclaringType?.Name.Contains("MessageBox") == true);
                    foreach (Form f in shown)
                    {
                        // Message boxes are matched by the type name MessageBoxForm rather than by
                        // the dictionary, and they are answered every time one appears.
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            // The text comes from the private field msgbox_text when the type has
                            // one. If the field is missing or holds null, the window caption is
                            // recorded instead.
                            texts.Add(f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) as string ?? f.Text);
                            // Setting DialogResult before Close makes the caller of the box
                            // receive answer, which is Yes unless the test passes another value.
                            f.DialogResult = answer;
                            f.Close();
                        }
                        else if (!inBox && dialogs.TryGetValue(f.GetType().Name, out Action<Form> act))
                        {
                            // The form is marked before its action runs. The action may open
                            // message boxes or dialogs whose modal loops raise Idle again, and
                            // those would otherwise drive the same form a second time.
                            done.Add(f);
                            act(f);
                        }
                    }
                };
                // Attached on this thread before the action starts, so the first modal dialog the
                // action opens is already watched.
                Application.Idle += idle;
                // Handler calls made through reflection wrap the handler's exception in
                // TargetInvocationException. The inner exception is kept so the rethrown message
                // names the real failure.
                try { action(); }
                catch (Exception ex) { error = ex is TargetInvocationException ? ex.InnerException : ex; }
                finally { Application.Idle -= idle; }
            });
            // WinForms and its modal dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread, so a thread still stuck in a modal dialog after the timeout
            // does not keep the test process alive.
            thread.IsBackground = true;
            thread.Start();
            // Waits up to 90000 ms, that is 90 seconds. On timeout the message texts collected so
            // far go into the failure text.
            Assert.True(thread.Join(90000), "timed out; messages: " + string.Join(" | ", texts));
            // Rethrown with the collected messages appended and the original exception kept as the
            // inner one.
            if (error != null) throw new Exception(error.Message + "; messages: " + string.Join(" | ", texts), error);
            return texts;
        }

        /// <summary>
        /// Looks up the dialog's private instance field by name and sets the Text of the control it
        /// holds. A wrong field name ends in a NullReferenceException, which Drive reports as the
        /// test's failure.
        /// </summary>
        static void SetText(Form f, string field, string text)
        {
            ((Control)f.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).Text = text;
        }

        /// <summary>
        /// Confirms a dialog through its own btnOk_Click handler, so its checks and refusals run
        /// exactly as they would on a click.
        /// </summary>
        static void Ok(Form f)
        {
            Dialogs.Call(f, "btnOk_Click", f, EventArgs.Empty);
        }

        /// <summary>
        /// Seeds customer K100 and two articles: 999999, with an empty measure and price 0, which
        /// title rows carry as their article; and A1, at purchase price 10 per price unit 1.
        /// </summary>
        static void Seed(MySqlConnection con)
        {
            Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, Zip, City) VALUES ('K100', 'Bau Huber KG', '8010', 'Graz')");
            Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, PurchaseMeasure, PurchasePrice, PurchasePriceUnit) VALUES ('999999', 'Rohbau', '', 0, 1), ('A1', 'Ziegel', 'Stk', 10, 1)");
        }

        // Opens the screen as frmMain does and creates calculation 1 for K100: the title "Rohbau" with the
        // article A1 (2 pieces x 3) below it, saved by the check button.
        static ZenlaVik.frmCalc CreateCalculation(ZenlaVik.AppSettings settings, int idDocType = 5)
        {
            new ZenlaVik.frmMain(settings); // hands its image lists to the settings, as at the start
            // The Tag gives the document type in the form IdDocType=n. The tests use 5 for the
            // calculation and 3 for the Fertigungsstückliste.
            var calc = new ZenlaVik.frmCalc(settings, idDocType) { Tag = "IdDocType=" + idDocType };
            // Shown before any handler is called, so the screen's load code has already run.
            calc.Show();
            // Starts a new calculation. The head dialog frmCalc_Datas is then filled by whichever
            // action the test's dictionary holds for it.
            Dialogs.Call(calc, "btnNew_Click", calc, EventArgs.Empty);
            Dialogs.Call(calc, "mnuEdit_AddLine_Title_Click", calc, EventArgs.Empty);
            Dialogs.Call(calc, "mnuEdit_AddLine_Article_Click", calc, EventArgs.Empty);
            // On a fresh database the calculation is saved as IdDoc 1, and every query on IdDoc=1
            // in this file depends on that save.
            Dialogs.Call(calc, "btnCheck_Click", calc, EventArgs.Empty);
            return calc;
        }

        /// <summary>
        /// Shared by all tests. A test that needs a different dialog builds a new dictionary from
        /// this one and overwrites one key, so this one is never changed. The article action calls
        /// ptxtArticleNr_Leave after typing the number so the article's data is loaded before
        /// pieces and quantity are entered; 2 pieces x 3 gives the total quantity 6.
        /// </summary>
        static readonly Dictionary<string, Action<Form>> NewCalculationDialogs = new Dictionary<string, Action<Form>>
        {
            ["frmCalc_Datas"] = f => { SetText(f, "ptxtIdAdress", "K100"); SetText(f, "ptxtSubject", "Neubau Huber"); Ok(f); },
            ["frmCalc_Title"] = f => { SetText(f, "ptxtDescriptionLine1", "Rohbau"); Ok(f); },
            ["frmCalc_Article"] = f => { SetText(f, "ptxtArticleNr", "A1"); Dialogs.Call(f, "ptxtArticleNr_Leave", f, EventArgs.Empty); SetText(f, "ptxtPieces", "2"); SetText(f, "ptxtQuantity", "3"); Ok(f); },
        };

        /// <summary>
        /// The standard calculation saved with its head data and two positions. The row values
        /// trace the sums: A1 totals 2 x 3 = 6 at purchase price 10, which is 60, and the title
        /// with quantity 1 takes the same 60 from the line below it.
        /// </summary>
        [Fact]
        public void Calculation_CreatedWithTitleAndArticle_SumsFromItsPositions()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // The screen is disposed inside the action, on the thread that created it.
                Drive(() => CreateCalculation(settings).Dispose(), NewCalculationDialogs);
                Assert.Equal("Neubau Huber", Scalar(con, "SELECT Subject FROM tblCalculations WHERE IdDocType=5 AND IdDoc=1 AND IdAdress='K100'"));
                // Ordered by Line, so row 0 is the title and row 1 the article.
                var rows = new MySqlDataAdapter("SELECT PosType, PosNr, Indent, IdArticle, DescriptionLine1, TotalQuantity, TotalPurchasePrice FROM tblCalculations_Details WHERE IdDocType=5 AND IdDoc=1 ORDER BY Line", con);
                var t = new System.Data.DataTable();
                rows.Fill(t);
                // Whole rows are compared with object equality, so the expected arrays use 1 for
                // the int Indent and 1.0, 6.0 and 60.0 for the double columns.
                Assert.Equal(2, t.Rows.Count);
                Assert.Equal(new object[] { "T", "1.", 1, "999999", "Rohbau", 1.0, 60.0 }, t.Rows[0].ItemArray);
                Assert.Equal(new object[] { "A", "1.1.", 2, "A1", "Ziegel", 6.0, 60.0 }, t.Rows[1].ItemArray);
                settings.CloseConnection();
            }
        }

        // Starts the program, makes a new calculation (type 5 unless named), runs the job on its screen and closes it;
        // hands back the texts of the message boxes.
        static List<string> OnNewCalculation(MySqlConnection con, Action<ZenlaVik.frmCalc> job, int idDocType = 5, Dictionary<string, Action<Form>> dialogs = null, DialogResult answer = DialogResult.Yes)
        {
            // The program is started before the seed, and its connection is closed only after
            // Drive returns, so every dialog works on the seeded data.
            ZenlaVik.AppSettings settings = Programs.StartMain();
            Seed(con);
            var texts = Drive(() =>
            {
                // The job runs after the calculation is saved, on the same STA thread, so the
                // dialogs and message boxes it opens are handled by the same dictionary and
                // answer.
                var calc = CreateCalculation(settings, idDocType);
                job(calc);
                calc.Dispose();
            }, dialogs ?? NewCalculationDialogs, answer);
            settings.CloseConnection();
            return texts;
        }

        // After Übernehmen a new calculation leaves edit mode: its Dokument menu offers Übernehmen (convert) again.
        [Fact]
        public void Calculation_SavedNew_DocumentMenuLeavesEditMode()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Both values start opposite to the expected results, so the assertions fail if
                // the job never reaches the menu.
                bool convert = false, save = true;
                OnNewCalculation(con, calc =>
                {
                    // The popup is raised as if the menu opened, so Enabled is read as the menu
                    // would show it.
                    Dialogs.Call(calc, "mnuDoc_Popup", calc, EventArgs.Empty);
                    convert = Dialogs.Field<DevExpress.XtraBars.BarItem>(calc, "mnuDoc_Convert").Enabled;
                    save = Dialogs.Field<DevExpress.XtraBars.BarItem>(calc, "mnuDoc_Save").Enabled;
                });
                Assert.True(convert);
                Assert.False(save);
            }
        }

        // A deleted calculation takes its positions along: the next new one (the same IdDoc) starts empty.
        [Fact]
        public void Calculation_Deleted_NextNewStartsWithoutItsPositions()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Starts at -1 so a job that never runs cannot pass the check for 0.
                int rows = -1;
                OnNewCalculation(con, calc =>
                {
                    // Deleted with the default answer Yes to any confirmation box.
                    Dialogs.Call(calc, "btnDelete_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "btnNew_Click", calc, EventArgs.Empty);
                    // mdtblPos is the screen's table of positions, read right after btnNew.
                    rows = Dialogs.Field<System.Data.DataTable>(calc, "mdtblPos").Rows.Count;
                });
                Assert.Equal(0, rows);
                // Counts the whole table, not just IdDoc 1, so positions left under any number
                // fail the test.
                Assert.Equal(0L, Scalar(con, "SELECT COUNT(*) FROM tblCalculations_Details"));
            }
        }

        // Dokument > Kopieren: the copy (IdDoc 2) holds the positions of the source.
        [Fact]
        public void Calculation_Copied_KeepsItsPositions()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // The copy is made from the saved calculation 1, so on a fresh database it becomes
                // number 2.
                OnNewCalculation(con, calc => Dialogs.Call(calc, "mnuDoc_Copy_Click", calc, EventArgs.Empty));
                Assert.Equal(2L, Scalar(con, "SELECT COUNT(*) FROM tblCalculations_Details WHERE IdDocType=5 AND IdDoc=2"));
            }
        }

        // Seitenvorschau of a saved calculation opens its template kind "calc" with its two positions, then the
        // weight list (the .docx template calc_weights) with the material of article A1.
        [Fact]
        public void Calculation_Preview_ShowsItsPositions()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // The paths are static and end in a slash because FieldsPath is built by appending
                // to TemplatesPath. They point at the Templates folder next to the test binaries.
                ZenlaVik.AppSettings.TemplatesPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                ZenlaVik.AppSettings.FieldsPath = ZenlaVik.AppSettings.TemplatesPath + "Fields/";
                int rows = 0;
                string text = "";
                // Copied from the shared dialogs with only the head entry replaced; that entry
                // still runs the shared head action at its end. The material update runs while the
                // head dialog is open, before the article dialog reads A1, so the article takes
                // material 1 at 2.5 kg per piece; 6 x 2.5 gives the 15.000 checked below.
                var dialogs = new Dictionary<string, Action<Form>>(NewCalculationDialogs)
                {
                    ["frmCalc_Datas"] = f => { Exec(con, "UPDATE tblArticles SET IdMaterial=1, MaterialWeightKg=2.5 WHERE ID='A1'; INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('MATERIALS_0001','MATERIALS',1,'Stahl')"); NewCalculationDialogs["frmCalc_Datas"](f); },
                };
                OnNewCalculation(con, calc =>
                {
                    // Called with true. The test then expects exactly one frmReportsEditor to be
                    // open; Single throws on none or on several.
                    Dialogs.Call(calc, "RecordPrint", true);
                    var preview = Application.OpenForms.OfType<ZenlaVik.frmReportsEditor>().Single();
                    // PosDatas holds one entry per position, 2 here: the title and the article.
                    rows = preview.SDTextControl.PosDatas.Count;
                    text = preview.SDTextControl.TextControl.Text;
                    // The preview is disposed on the same thread before the calculation screen is.
                    preview.Dispose();
                }, 5, dialogs);
                Assert.Equal(2, rows);
                // The pattern accepts a dot or a comma as the decimal separator, because the
                // number's format follows the culture. Tabs separate the number, the material name
                // and the weight.
                Assert.Matches("Materialanteile\\s+1\\tStahl\\t15[.,]000", text);
            }
        }

        // The preview's line sums take the price unit (1) as a unit, not as a 1 % rebate: 6 x 10,00 is 60,00.
        [Fact]
        public void Calculation_Preview_LineSumsUseThePriceUnit()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings.TemplatesPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                ZenlaVik.AppSettings.FieldsPath = ZenlaVik.AppSettings.TemplatesPath + "Fields/";
                string line = "";
                OnNewCalculation(con, calc =>
                {
                    Dialogs.Call(calc, "RecordPrint", true);
                    var preview = Application.OpenForms.OfType<ZenlaVik.frmReportsEditor>().Single();
                    // Index 1 is the article position. Its string form holds name=value pairs
                    // ending in a vertical bar, which the pattern depends on.
                    line = preview.SDTextControl.PosDatas[1].ToString();
                    preview.Dispose();
                });
                Assert.Matches("LinePurchasePriceArticle=60[.,]00\\|", line);
            }
        }

        // Dokument > Speichern leaves edit mode as Übernehmen does: the preview afterwards asks nothing.
        [Fact]
        public void Calculation_SavedByMenu_PreviewAsksNothing()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings.TemplatesPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                ZenlaVik.AppSettings.FieldsPath = ZenlaVik.AppSettings.TemplatesPath + "Fields/";
                var texts = OnNewCalculation(con, calc =>
                {
                    // Edit mode is entered first, so the Save menu item has pending edits to
                    // store; the preview follows.
                    Dialogs.Call(calc, "btnEdit_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "mnuDoc_Save_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "RecordPrint", true);
                    Application.OpenForms.OfType<ZenlaVik.frmReportsEditor>().Single().Dispose();
                });
                // Any message box text that contains speichern counts as a save prompt.
                Assert.DoesNotContain(texts, t => t.Contains("speichern"));
            }
        }

        // Als erledigt kennzeichnen books the articles out with the date that the article's movements show.
        [Fact]
        public void Calculation_BookedOut_MovementCarriesItsDate()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Booked out once, so the movement for the 6 pieces has quantity -6.
                OnNewCalculation(con, calc => Dialogs.Call(calc, "mnuDoc_BookOut_Click", calc, EventArgs.Empty));
                // Only the date part is compared, since DateOfMovement may also carry a time.
                Assert.Equal(DateTime.Today, ((DateTime)Scalar(con, "SELECT DateOfMovement FROM tblArticles_Movements WHERE IdArticle='A1' AND Quantity=-6")).Date);
            }
        }

        // Als erledigt kennzeichnen takes the 6 x A1 off the stock the article's stock screens show (its stock room's),
        // once: cancelled and marked done again, it books nothing more.
        [Fact]
        public void Calculation_BookedOut_LowersTheStockRoomsStock()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Three calls: book out, reverse the booking, book out again. A sum of -6 over all
                // stock rooms means the net effect is one booking of 6.
                OnNewCalculation(con, calc => { for (int i = 0; i < 3; i++) Dialogs.Call(calc, "mnuDoc_BookOut_Click", calc, EventArgs.Empty); });
                Assert.Equal(-6.0, Scalar(con, "SELECT SUM(Stock) FROM tblArticles_Stock WHERE IdArticle='A1'"));
            }
        }

        // A booked-out Fertigungsstückliste converted to an order: the new order is neither done nor booked out.
        [Fact]
        public void Calculation_BookedOutThenConverted_OrderIsOpen()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Runs on document type 3, passed as idDocType after the job.
                var texts = OnNewCalculation(con, calc =>
                {
                    Dialogs.Call(calc, "mnuDoc_BookOut_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "mnuDoc_Convert_Order_Click", calc, EventArgs.Empty);
                    // Every open form, including the new order screen, is disposed on the thread
                    // that created it.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                }, 3);
                // IdDocType 15 is the type these tests open frmDocsMerchandise with for orders; no
                // order may carry either flag.
                Assert.Equal(0L, Scalar(con, "SELECT COUNT(*) FROM tblDocs WHERE IdDocType=15 AND (CompletelyProcessed=1 OR StockUpdated=1)"));
                Assert.DoesNotContain(texts, t => t.Contains("bereits erledigt"));
            }
        }

        // Zeile einfügen > Artikel (mehrere) below the title: the article joins the title, whose sum takes it in.
        [Fact]
        public void Calculation_ArticlesInsertedBelowTitle_JoinItsSum()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // frmArticlesSearching is filled through its basket table with one row (A1,
                // Ziegel, quantity 4) and then confirmed with its check button.
                var dialogs = new Dictionary<string, Action<Form>>(NewCalculationDialogs)
                {
                    ["frmArticlesSearching"] = f => { Dialogs.Field<System.Data.DataTable>(f, "mdtBasket").Rows.Add("A1", "Ziegel", 4.0); Dialogs.Call(f, "btnCheck_Click", f, EventArgs.Empty); },
                };
                OnNewCalculation(con, calc =>
                {
                    Dialogs.Call(calc, "btnEdit_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "InsertArticles", 1);
                    Dialogs.Call(calc, "btnCheck_Click", calc, EventArgs.Empty);
                }, dialogs: dialogs);
                Assert.Equal(2, Scalar(con, "SELECT Indent FROM tblCalculations_Details WHERE IdDocType=5 AND IdDoc=1 AND Line=2"));
                // The title's sum grows from 60 to 100: the original 6 x 10 plus the inserted 4 x
                // 10.
                Assert.Equal(100.0, Scalar(con, "SELECT TotalPurchasePrice FROM tblCalculations_Details WHERE IdDocType=5 AND IdDoc=1 AND Line=1"));
            }
        }

        // A title of quantity 2 inside a title of quantity 2: the article below counts each title once (2 x 2 x 6).
        [Fact]
        public void Calculation_ArticleTwoTitlesDeep_TotalQuantityTakesEachTitleOnce()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Every frmCalc_Title instance gets quantity 2, both the one from
                // CreateCalculation and the one added in the job.
                var dialogs = new Dictionary<string, Action<Form>>(NewCalculationDialogs)
                {
                    ["frmCalc_Title"] = f => { SetText(f, "ptxtDescriptionLine1", "Rohbau"); SetText(f, "ptxtQuantity", "2"); Ok(f); },
                };
                OnNewCalculation(con, calc =>
                {
                    Dialogs.Call(calc, "btnEdit_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "mnuEdit_AddLine_Title_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "mnuEdit_AddLine_Article_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "btnCheck_Click", calc, EventArgs.Empty);
                }, dialogs: dialogs);
                Assert.Equal(3, Scalar(con, "SELECT Indent FROM tblCalculations_Details WHERE IdDocType=5 AND IdDoc=1 AND Line=4"));
                Assert.Equal(24.0, Scalar(con, "SELECT TotalQuantity FROM tblCalculations_Details WHERE IdDocType=5 AND IdDoc=1 AND Line=4"));
            }
        }

        // Abbrechen, changes not saved: the screen shows the stored calculation again, not the discarded line.
        [Fact]
        public void Calculation_CancelledWithoutSaving_ShowsTheStoredPositions()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                int rows = -1;
                OnNewCalculation(con, calc =>
                {
                    Dialogs.Call(calc, "btnEdit_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "mnuEdit_AddLine_Title_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "btnCancel_Click", calc, EventArgs.Empty);
                    rows = Dialogs.Field<System.Data.DataTable>(calc, "mdtblPos").Rows.Count;
                }, answer: DialogResult.No);
                // 2 is the title and the article stored by CreateCalculation; the title added
                // during the edit is gone.
                Assert.Equal(2, rows);
            }
        }

        /// <summary>
        /// Searches for the saved calculation from a second screen. frmCalcSearching gets a search
        /// text, runs its search and takes the hit with its check button, after which the screen's
        /// sCalcID holds the number found.
        /// </summary>
        [Fact]
        public void Calculation_Search_FindsTheSavedCalculation()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                string id = null;
                var dialogs = new Dictionary<string, Action<Form>>(NewCalculationDialogs)
                {
                    ["frmCalcSearching"] = f => { SetText(f, "txtSuchfeld", "Huber"); Dialogs.Call(f, "btnSearch_Click", f, EventArgs.Empty); Dialogs.Call(f, "btnCheck_Click", f, EventArgs.Empty); },
                };
                Drive(() =>
                {
                    // The first screen creates and saves calculation 1 and is disposed before the
                    // second screen opens.
                    CreateCalculation(settings).Dispose();
                    var calc = new ZenlaVik.frmCalc(settings, 5) { Tag = "IdDocType=5" };
                    calc.Show();
                    Dialogs.Call(calc, "btnSearch_Click", calc, EventArgs.Empty);
                    id = Dialogs.Field<string>(calc, "sCalcID");
                    calc.Dispose();
                }, dialogs);
                Assert.Equal("1", id);
                settings.CloseConnection();
            }
        }
            /// <summary>
            /// Übernehmen into an offer, IdDocType 10. frmCalc_Convert is confirmed as soon as it
            /// opens, the default Yes answers the closing question, and the offer's positions are
            /// read back from tblDocs_Details.
            /// </summary>
            [Fact]
        public void Calculation_ConvertedToOffer_YieldsItsPositions()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                var dialogs = new Dictionary<string, Action<Form>>(NewCalculationDialogs)
                {
                    ["frmCalc_Convert"] = f => Dialogs.Call(f, "btnCheck_Click", f, EventArgs.Empty),
                };
                var texts = Drive(() =>
                {
                    var calc = CreateCalculation(settings);
                    Dialogs.Call(calc, "mnuDoc_Convert_Offer_Click", calc, EventArgs.Empty);
                    // Disposes every open form, including any document screen opened by the Yes
                    // answer.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                }, dialogs);
                var t = new System.Data.DataTable();
                new MySqlDataAdapter("SELECT PosType, PosNr, IdArticle, DescriptionLine1, Quantity FROM tblDocs_Details WHERE IdDocType=10 AND IdDoc=1 ORDER BY Line", con).Fill(t);
                // The message is matched as a whole, with \n between its two sentences.
                Assert.Contains("Angebot 01-000001 wurde erstellt.\nSoll der neue Beleg bearbeitet werden?", texts);
                Assert.Equal(2, t.Rows.Count);
                // The offer takes the calculation's total quantities, 1 for the title and 6 for
                // the article, under the same PosNr values.
                Assert.Equal(new object[] { "T", "1.", "999999", "Rohbau", 1.0 }, t.Rows[0].ItemArray);
                Assert.Equal(new object[] { "A", "1.1.", "A1", "Ziegel", 6.0 }, t.Rows[1].ItemArray);
                settings.CloseConnection();
            }
        }

        // Fertigung > Fertigungsstückliste (type 3): "Rohbau" 82.50 with A1 2 x 3 at 10 and A2 5 x 1 at 4.50 becomes an
        // offer that the sales administration lists with the customer's name and the calculation's sum, as the document screen shows it.
        [Fact]
        public void Calculation_ConvertedToOffer_ListedWithCustomerAndSum()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // A2 at 4.50 per unit 1 is added to the seed. With A1 at 2 x 3 x 10 = 60 and A2 at
                // 5 x 1 x 4.50 = 22.50, the calculation comes to 82.50.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, PurchaseMeasure, PurchasePrice, PurchasePriceUnit) VALUES ('A2', 'Sand', 'kg', 4.5, 1)");
                // False for the first article dialog, the one from CreateCalculation, which
                // therefore gets A1. Every later instance gets A2 at 5 x 1.
                bool second = false;
                var dialogs = new Dictionary<string, Action<Form>>(NewCalculationDialogs)
                {
                    ["frmCalc_Article"] = f => { SetText(f, "ptxtArticleNr", second ? "A2" : "A1"); Dialogs.Call(f, "ptxtArticleNr_Leave", f, EventArgs.Empty); SetText(f, "ptxtPieces", second ? "5" : "2"); SetText(f, "ptxtQuantity", second ? "1" : "3"); second = true; Ok(f); },
                };
                var texts = Drive(() =>
                {
                    var calc = CreateCalculation(settings, 3);
                    Dialogs.Call(calc, "btnEdit_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "mnuEdit_AddLine_Article_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "btnCheck_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "mnuDoc_Convert_Offer_Click", calc, EventArgs.Empty);
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                }, dialogs);
                var t = new System.Data.DataTable();
                // Uses the program's own list query filtered on D.IdDocType=10, so SumPos_Final is
                // computed the same way the list computes it.
                new MySqlDataAdapter(new ZenlaVik.Tables.DocsMerchandise(settings.Connection).GetDocsExtendedQuery("D.IdDocType=10", "", false, true), con).Fill(t);
                Assert.Contains("Soll Fertigungsstückliste 01-000001 in Angebot umgewandelt werden?", texts);
                Assert.Equal("Bau Huber KG", Scalar(con, "SELECT CompanyName1 FROM tblDocs_Recipients WHERE IdDocType=10 AND IdDoc=1"));
                // Rounded to 2 places before comparing, as the computed double may not be exact.
                Assert.Equal(82.5, Math.Round((double)t.Rows[0]["SumPos_Final"], 2));
                var offer = DocumentsScreenTests.OpenDocs(settings, 10);
                Assert.True(offer.ReadAndDisplayRecord(1, "1"));
                // Formatted with the current culture, the same way as the label, so the check
                // holds whatever the separators are.
                Assert.Equal(82.5.ToString("#,##0.00"), Dialogs.Field<Control>(offer, "lblSum").Text);
                offer.Dispose();
                settings.CloseConnection();
            }
        }

        /// <summary>
        /// The Kalkulation dialog of a calculation, starting from 60.00 of positions. Overhead of
        /// 10 % gives 66.00 material, 2 hours at 50 give 100.00 manufacturing, the two add up to
        /// 166.00 own cost, and a 20 % profit gives 166 x 1.2 = 199.20 as the sales price.
        /// </summary>
        [Fact]
        public void Calculation_Sum_SurchargesOnThePositionsPurchase()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                var labels = new List<string>();
                var dialogs = new Dictionary<string, Action<Form>>(NewCalculationDialogs)
                {
                    ["frmCalc_Sum"] = f =>
                    {
                        SetText(f, "ptxtOverheadExpensePc", "10");
                        SetText(f, "ptxtDepartment1Hours", "2");
                        SetText(f, "ptxtDepartment1CostingPerHour", "50");
                        SetText(f, "ptxtProfitPc", "20");
                        // DisplaySums is called directly so the labels reflect the typed values
                        // before they are read; Ok then stores those values.
                        Dialogs.Call(f, "DisplaySums");
                        foreach (string l in new[] { "lblSum", "lblPurchaseMaterial2", "lblManufacturingCosting2", "lblMyCost", "lblSalesPriceA" })
                            labels.Add(Dialogs.Field<Control>(f, l).Text);
                        Ok(f);
                    },
                };
                var texts = Drive(() =>
                {
                    var calc = CreateCalculation(settings);
                    Dialogs.Call(calc, "btnEdit_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "mnuEdit_Calculation_Click", calc, EventArgs.Empty);
                    // Saved with the check button so the profit percentage of 20 reaches
                    // tblCalculations.
                    Dialogs.Call(calc, "btnCheck_Click", calc, EventArgs.Empty);
                    calc.Dispose();
                }, dialogs);
                Assert.Equal(new[] { "60.00", "66.00", "100.00", "166.00", "199.20" }, labels);
                Assert.Equal(20.0, Scalar(con, "SELECT ProfitPc FROM tblCalculations WHERE IdDocType=5 AND IdDoc=1"));
                settings.CloseConnection();
            }
        }

        /// <summary>
        /// An order converted from the calculation. Its details dialog shows the calculation's
        /// 60.00 as the planned sum and, from a single working time of 2 hours at 30, total costs
        /// of 60.00 and a total duration of 2.00 h.
        /// </summary>
        [Fact]
        public void Calculation_OrderDetails_PlannedSumAndActualWorkingTimes()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                Exec(con, "INSERT INTO tblEmployees (ID, Forename, Surname) VALUES ('0001', 'Max', 'Maurer')");
                // The working time refers to order 1 of type 15, the number the converted order
                // gets on a fresh database.
                Exec(con, "INSERT INTO tblEmployees_WorkingTimes (IdCompany, ReferToIdCompany, IdEmployee, DurationInHours, CostingPerHour, ReferToIdDocType, ReferToIdDoc) VALUES (1, 1, '0001', 2, 30, 15, 1)");
                var shown = new List<string>();
                var dialogs = new Dictionary<string, Action<Form>>(NewCalculationDialogs)
                {
                    ["frmCalc_Convert"] = f => Dialogs.Call(f, "btnCheck_Click", f, EventArgs.Empty),
                    ["frmOrderDetails"] = f =>
                    {
                        var tabs = Dialogs.Field<DevExpress.XtraTab.XtraTabControl>(f, "TabControlDetails");
                        // The working-times tab is selected before its controls are read.
                        tabs.SelectedTabPage = Dialogs.Field<DevExpress.XtraTab.XtraTabPage>(f, "TabPageWorkingTimes");
                        foreach (string c in new[] { "sdtxtSum", "lblSum1", "txtSum1", "lblSum2", "txtSum2" })
                            shown.Add(Dialogs.Field<Control>(f, c).Text);
                        Dialogs.Call(f, "btnCancel_Click", f, EventArgs.Empty);
                    },
                };
                Drive(() =>
                {
                    var calc = CreateCalculation(settings);
                    Dialogs.Call(calc, "mnuDoc_Convert_Order_Click", calc, EventArgs.Empty);
                    // the newest document screen: one left open by an earlier test may still be in the list
                    Form order = Application.OpenForms.Cast<Form>().Last(f => f is ZenlaVik.frmDocsMerchandise);
                    Dialogs.Call(order, "mnuEdit_OrderDetails_Click", order, EventArgs.Empty);
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                }, dialogs);
                // The cost text ends in the settings' first currency symbol, after a space.
                Assert.Equal(new[] { "60.00", "Gesamtkosten", "60.00 " + settings.IniValues.CurrencySymbol1, "Gesamtdauer", "2.00 h" }, shown);
                settings.CloseConnection();
            }
        }

        // An order saved with an article position (2 x 50, purchase 10) and a Lohnposition (90 minutes at 40/h):
        // Bearbeiten > Kalkulation shows the material purchase and sales and the wage; the order keeps the wage totals.
        [Fact]
        public void Calculation_OrderSaved_KalkulationShowsMaterialAndWage()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                // A1 sells at a fixed 50, so 2 pieces give 100 in sales against 2 x 10 = 20 in
                // purchase.
                Exec(con, "UPDATE tblArticles SET SalesPriceFixed=50 WHERE ID='A1'");
                var shown = new List<string>();
                var dialogs = new Dictionary<string, Action<Form>>
                {
                    ["frmDocsMerchandise_Datas"] = Ok,
                    ["frmOrderDetails"] = f =>
                    {
                        foreach (string c in new[] { "sdtxtSum", "lblPurchaseArticleIndeed2", "lblSalesArticleIndeed2", "lblPurchaseSalaryIndeed2" })
                            shown.Add(Dialogs.Field<Control>(f, c).Text);
                        Dialogs.Call(f, "btnCancel_Click", f, EventArgs.Empty);
                    },
                };
                Drive(() =>
                {
                    var order = new ZenlaVik.frmDocsMerchandise(settings, 15) { Tag = "IdDocType=15" };
                    order.InitializeDatas();
                    order.RecordAdd("K100");
                    Dialogs.Call(order, "AddArticle", 0, "A1", 2.0, "A");
                    // A wage position of type M at index 1. 90 minutes at 40 per hour is 60, the
                    // piece price set here.
                    var wage = (System.Data.DataRow)Dialogs.Call(order, "NewPosRow", "M", 1);
                    wage["Minutes"] = 90; wage["SalaryPerHour"] = "40"; wage["PiecePrice"] = 60;
                    Dialogs.Field<System.Data.DataTable>(order, "mdtblPos").Rows.Add(wage);
                    // Saved with exceptions thrown, so a failed save fails the test with its own
                    // message.
                    Assert.True(order.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                    Dialogs.Call(order, "mnuEdit_OrderDetails_Click", order, EventArgs.Empty);
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                }, dialogs);
                // 160.00 is 100 in article sales plus 60 in wage; then come 20.00 purchase, 100.00
                // sales and 60.00 wage.
                Assert.Equal(new[] { "160.00", "20.00", "100.00", "60.00" }, shown);
                Assert.Equal("60/37.5", Scalar(con, "SELECT CONCAT(SalesPriceSalary, '/', PurchasePriceSalary) FROM tblDocs WHERE IdDocType=15"));
                settings.CloseConnection();
            }
        }

        // An order with an article line 2 x 50, one of quantity 0 and a credit line (G) 1 x 50: Bearbeiten > Kalkulation,
        // the planned sum 120 distributed: the zero-quantity line keeps its price, the other two share the difference.
        [Fact]
        public void Calculation_OrderDetails_SumDistributedOverZeroQuantityLine()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                Exec(con, "UPDATE tblArticles SET SalesPriceFixed=50 WHERE ID='A1'");
                var prices = new List<string>();
                var dialogs = new Dictionary<string, Action<Form>>
                {
                    ["frmDocsMerchandise_Datas"] = Ok,
                    ["frmOrderDetails"] = f =>
                    {
                        Dialogs.Call(f, "LoadCalcTable"); // the group "Gesamter Beleg" chosen
                        // The sum is unlocked before the new value is typed. DisplayAmounts then
                        // updates the shown amounts, and DistributeSum spreads the change over the
                        // positions.
                        Dialogs.Call(f, "btnChangeSum_Click", f, EventArgs.Empty);
                        Dialogs.Field<Control>(f, "sdtxtSum").Text = "120.00";
                        Dialogs.Call(f, "DisplayAmounts");
                        Dialogs.Call(f, "DistributeSum");
                        foreach (System.Data.DataRow r in Dialogs.Field<System.Data.DataTable>(f, "mdtblPos").Rows)
                            prices.Add(r["PiecePrice"].ToString());
                        Dialogs.Call(f, "btnCancel_Click", f, EventArgs.Empty);
                    },
                };
                Drive(() =>
                {
                    var order = new ZenlaVik.frmDocsMerchandise(settings, 15) { Tag = "IdDocType=15" };
                    order.InitializeDatas();
                    order.RecordAdd("K100");
                    // Three A1 lines at indexes 0, 1 and 2: 2 pieces, 0 pieces, and 1 piece of
                    // type G.
                    Dialogs.Call(order, "AddArticle", 0, "A1", 2.0, "A");
                    Dialogs.Call(order, "AddArticle", 1, "A1", 0.0, "A");
                    Dialogs.Call(order, "AddArticle", 2, "A1", 1.0, "G");
                    Assert.True(order.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                    Dialogs.Call(order, "mnuEdit_OrderDetails_Click", order, EventArgs.Empty);
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                }, dialogs);
                // The expected prices fit the old total of 150 (2 x 50 plus the G line's 50)
                // brought down to 120 by taking 15 off each of the two lines: 85 / 2 = 42.5 and 50
                // - 15 = 35.
                Assert.Equal(new[] { "42.5", "50", "35" }, prices);
                settings.CloseConnection();
            }
        }

        // An order's article line carrying its wage (2 x 80: 50 material, 90 minutes at 40 = 60 for the line): Bearbeiten >
        // Kalkulation shows the material sales as the line less its wage once, 100.00.
        [Fact]
        public void Calculation_OrderArticleWithWage_KalkulationTakesTheLinesWageOnce()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                string shown = null;
                var dialogs = new Dictionary<string, Action<Form>>
                {
                    ["frmDocsMerchandise_Datas"] = Ok,
                    ["frmOrderDetails"] = f => { shown = Dialogs.Field<Control>(f, "lblSalesArticleIndeed2").Text; Dialogs.Call(f, "btnCancel_Click", f, EventArgs.Empty); },
                };
                Drive(() =>
                {
                    var order = new ZenlaVik.frmDocsMerchandise(settings, 15) { Tag = "IdDocType=15" };
                    order.InitializeDatas();
                    order.RecordAdd("K100");
                    Dialogs.Call(order, "AddArticle", 0, "A1", 2.0, "A");
                    // The first position gets 80 per piece, 90 minutes at 40 and a sales wage of
                    // 60 before saving.
                    System.Data.DataRow line = Dialogs.Field<System.Data.DataTable>(order, "mdtblPos").Rows[0];
                    line["PiecePrice"] = 80; line["Minutes"] = 90; line["SalaryPerHour"] = "40"; line["SalesPriceSalary"] = 60;
                    Assert.True(order.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                    Dialogs.Call(order, "mnuEdit_OrderDetails_Click", order, EventArgs.Empty);
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                }, dialogs);
                Assert.Equal("100.00", shown);
                settings.CloseConnection();
            }
        }

        // An order saved with a Leistungsposition (5 x 40, purchase 30): Bearbeiten > Kalkulation counts it in the material.
        [Fact]
        public void Calculation_OrderSavedWithService_KalkulationShowsItsPurchaseAndSales()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                var shown = new List<string>();
                var dialogs = new Dictionary<string, Action<Form>>
                {
                    ["frmDocsMerchandise_Datas"] = Ok,
                    ["frmOrderDetails"] = f =>
                    {
                        foreach (string c in new[] { "lblPurchaseArticleIndeed2", "lblSalesArticleIndeed2" })
                            shown.Add(Dialogs.Field<Control>(f, c).Text);
                        Dialogs.Call(f, "btnCancel_Click", f, EventArgs.Empty);
                    },
                };
                Drive(() =>
                {
                    var order = new ZenlaVik.frmDocsMerchandise(settings, 15) { Tag = "IdDocType=15" };
                    order.InitializeDatas();
                    order.RecordAdd("K100");
                    // A service position of type X at index 0, carrying the specification number
                    // and text, 5 x 40, with a purchase price of 30 per piece.
                    var service = (System.Data.DataRow)Dialogs.Call(order, "NewPosRow", "X", 0);
                    service["IdArticle"] = "01 01 001"; service["DescriptionLine1"] = "Aushub Baugrube";
                    service["Quantity"] = 5; service["PiecePrice"] = 40; service["PurchasePriceMisc"] = 30;
                    Dialogs.Field<System.Data.DataTable>(order, "mdtblPos").Rows.Add(service);
                    Assert.True(order.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                    Dialogs.Call(order, "mnuEdit_OrderDetails_Click", order, EventArgs.Empty);
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                }, dialogs);
                // 5 x 30 = 150 in purchase and 5 x 40 = 200 in sales.
                Assert.Equal(new[] { "150.00", "200.00" }, shown);
                settings.CloseConnection();
            }
        }

        // Stammdaten > Leistungen: a group deleted takes its sub groups and services with it, so a new group of
        // that number starts empty and the Leistungen search finds none of them.
        [Fact]
        public void Specifications_GroupDeleted_TakesItsSubGroupsAndPositions()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // One book with one group, one sub group and one position, each keyed by the
                // numbers above it in the hierarchy.
                Exec(con, "INSERT INTO tblSpecification_Books (ID, DescriptionLine1) VALUES ('LB1', 'Hochbau')");
                Exec(con, "INSERT INTO tblSpecification_Groups (IdBook, GroupNumber, PosNr, DescriptionLine1) VALUES ('LB1', '01', 'LB1 01', 'Erdarbeiten')");
                Exec(con, "INSERT INTO tblSpecification_SubGroups (IdBook, GroupNumber, SubGroupNumber, PosNr, DescriptionLine1) VALUES ('LB1', '01', '01', 'LB1 01 01', 'Aushub')");
                Exec(con, "INSERT INTO tblSpecification_Positions (IdBook, GroupNumber, SubGroupNumber, PositionNumber, PosNr, DescriptionLine1) VALUES ('LB1', '01', '01', '001', '01 01 001', 'Aushub Baugrube')");
                Drive(() =>
                {
                    var screen = new ZenlaVik.frmSpecifications(settings);
                    screen.Show();
                    // Deletes through the group context menu. LB1 01 is the only group, and the
                    // default Yes answers any confirmation.
                    Dialogs.Call(screen, "cmnuGroups_Delete_Click", screen, EventArgs.Empty);
                    screen.Dispose();
                }, new Dictionary<string, Action<Form>>());
                // A single CONCAT returns the three counts as one string, 0/0/0.
                Assert.Equal("0/0/0", Scalar(con, "SELECT CONCAT((SELECT COUNT(*) FROM tblSpecification_Groups), '/', (SELECT COUNT(*) FROM tblSpecification_SubGroups), '/', (SELECT COUNT(*) FROM tblSpecification_Positions))"));
                settings.CloseConnection();
            }
        }

        /// <summary>
        /// Two rules in one run. The head dialog refuses the blocked K200 with a message starting
        /// Datensatz gesperrt and then accepts K100. The conversion dialog, given no positions,
        /// creates no document.
        /// </summary>
        [Fact]
        public void Calculation_Rules_BlockedAddressAndConvertWithoutPositions()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Seed(con);
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, IsObstructed) VALUES ('K200', 'Gesperrt GmbH', 1)");
                var dialogs = new Dictionary<string, Action<Form>>(NewCalculationDialogs)
                {
                    ["frmCalc_Datas"] = f =>
                    {
                        SetText(f, "ptxtIdAdress", "K200");
                        Ok(f); // refused: the address is blocked
                        Dialogs.Call(f, "AdressClear"); // as typing into the number does
                        SetText(f, "ptxtIdAdress", "K100");
                        Ok(f);
                    },
                    ["frmCalc_Convert"] = f =>
                    {
                        // Status is set to "0" on every record row before the check. Cancel then
                        // closes the dialog in case the check left it open.
                        foreach (System.Data.DataRow r in Dialogs.Field<System.Data.DataTable>(f, "mdtblRecords").Rows) r["Status"] = "0";
                        Dialogs.Call(f, "btnCheck_Click", f, EventArgs.Empty);
                        Dialogs.Call(f, "btnCancel_Click", f, EventArgs.Empty);
                    },
                };
                var texts = Drive(() =>
                {
                    var calc = CreateCalculation(settings);
                    Dialogs.Call(calc, "mnuDoc_Convert_Offer_Click", calc, EventArgs.Empty);
                    calc.Dispose();
                }, dialogs);
                Assert.Contains(texts, t => t.StartsWith("Datensatz gesperrt"));
                Assert.Equal("K100", Scalar(con, "SELECT IdAdress FROM tblCalculations WHERE IdDocType=5 AND IdDoc=1"));
                // COUNT over all of tblDocs, so no document of any type may have been created.
                Assert.Equal(0L, Scalar(con, "SELECT COUNT(*) FROM tblDocs"));
                settings.CloseConnection();
            }
        }

        // Head data: an unknown customer number typed after a known one and left opens the address search and shows
        // none of the earlier customer's data.
        [Fact]
        public void Calculation_UnknownCustomerNumberLeft_OpensTheSearch()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                bool searched = false;
                string name = null;
                var dialogs = new Dictionary<string, Action<Form>>(NewCalculationDialogs)
                {
                    ["frmCalc_Datas"] = f =>
                    {
                        SetText(f, "ptxtIdAdress", "K100");
                        // Leaving the number field loads K100's data.
                        Dialogs.Call(f, "ptxtIdAdress_Leave", f, EventArgs.Empty);
                        Dialogs.Call(f, "AdressClear"); // as typing into the number does
                        SetText(f, "ptxtIdAdress", "K999");
                        // Leaving with the unknown K999 opens frmAdressSearching, whose action
                        // records the call and cancels.
                        Dialogs.Call(f, "ptxtIdAdress_Leave", f, EventArgs.Empty);
                        // Read after the search is cancelled; the company name field must be
                        // empty.
                        name = Dialogs.Field<Control>(f, "ptxtCompanyName1").Text;
                        // The shared head action then fills in K100 again and confirms.
                        NewCalculationDialogs["frmCalc_Datas"](f);
                    },
                    ["frmAdressSearching"] = f => { searched = true; Dialogs.Call(f, "btnCancel_Click", f, EventArgs.Empty); },
                };
                OnNewCalculation(con, calc => { }, dialogs: dialogs);
                Assert.True(searched);
                Assert.Equal("", name);
            }
        }

        // Fertigung > Stücklistenkalkulation of A3 (own purchase 300; parts 10 x A1 at 1.20, 2 x A2 at 7): Bearbeiten > Kalkulation
        // starts from the parts' purchase sum 26.00, as the screen's Summe EK shows, not from 326.00.
        [Fact]
        public void AssemblyCalculation_MaterialIsThePartsPurchaseSum()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Inserted before StartMain and without Seed, so A1 costs 1.2 here and A3 is
                // marked as having an assembly.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, PurchasePrice, PurchasePriceUnit, HasAssembly) VALUES ('A3', 'Fenster', 300, 1, 1), ('A1', 'Ziegel', 1.2, 1, 0), ('A2', 'Zement', 7, 1, 0)");
                // The parts of A3 are 10 x A1 and 2 x A2, each with 1 piece: 10 x 1.20 + 2 x 7 =
                // 26.00.
                Exec(con, "INSERT INTO tblArticles_Assemblies (IdArticle, Line, ArticleId, Pieces, Quantity) VALUES ('A3', 1, 'A1', 1, 10), ('A3', 2, 'A2', 1, 2)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string sum = null;
                Drive(() =>
                {
                    var asm = (ZenlaVik.frmArticlesAssemblies)ZenlaVik.AppRoutines.GetFormByName("frmArticlesAssemblies", settings, "true");
                    asm.Show();
                    asm.ReadAndDisplayRecord("A3", ZallaFen.ExHandler.enuExHandling.Ignore);
                    // Called with null event args. The handler opens frmCalc_Sum, whose action
                    // reads lblSum and closes the dialog without OK.
                    Dialogs.Call(asm, "mnuEdit_Calculation_Click", asm, null);
                    asm.Dispose();
                }, new Dictionary<string, Action<Form>> { ["frmCalc_Sum"] = f => { sum = Dialogs.Field<Control>(f, "lblSum").Text; f.Close(); } });
                Assert.Equal("26.00", sum);
                settings.CloseConnection();
            }
        }

        // A booked-out calculation deleted with Ja to "Soll der Lagerstand korrigiert werden?": the 6 x A1 return to the
        // stock room and the movements go with the calculation.
        [Fact]
        public void Calculation_BookedOutDeletedWithStockCorrection_ReturnsTheStock()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                OnNewCalculation(con, calc =>
                {
                    // Deleted after booking out. The default answer Yes accepts the stock
                    // correction question, and any other box.
                    Dialogs.Call(calc, "mnuDoc_BookOut_Click", calc, EventArgs.Empty);
                    Dialogs.Call(calc, "btnDelete_Click", calc, EventArgs.Empty);
                });
                // Stock is back to 0, and no movement is left anywhere in the table.
                Assert.Equal("0/0", Scalar(con, "SELECT CONCAT((SELECT SUM(Stock) FROM tblArticles_Stock WHERE IdArticle='A1'), '/', (SELECT COUNT(*) FROM tblArticles_Movements))"));
            }
        }

        // Head data: the blocked K200 taken as customer, then K100 viewed as the delivery address: OK is still refused,
        // as the customer is blocked.
        [Fact]
        public void Calculation_BlockedCustomerAfterViewingDeliveryAddress_IsRefused()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                var dialogs = new Dictionary<string, Action<Form>>(NewCalculationDialogs)
                {
                    ["frmCalc_Datas"] = f =>
                    {
                        // K200 is inserted while the head dialog is open, before its number is
                        // typed.
                        Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, IsObstructed) VALUES ('K200', 'Gesperrt GmbH', 1)");
                        SetText(f, "ptxtIdAdress", "K200");
                        Dialogs.Call(f, "ptxtIdAdress_Leave", f, EventArgs.Empty);
                        SetText(f, "ptxtIdDeliveryAdress", "K100");
                        // Opens the alternate-address view for K100, a frmAdress that its action
                        // closes as soon as it shows.
                        Dialogs.Call(f, "btnShowAdressAlternate_Click", f, EventArgs.Empty);
                        Ok(f); // refused: the customer is blocked
                        Dialogs.Call(f, "AdressClear");
                        SetText(f, "ptxtIdAdress", "K100");
                        Ok(f);
                    },
                    ["frmAdress"] = f => f.Close(),
                };
                var texts = OnNewCalculation(con, calc => { }, dialogs: dialogs);
                // The refusal message is found among the answered boxes.
                Assert.Contains(texts, t => t.StartsWith("Datensatz gesperrt"));
            }
        }

        // Übernehmen into an offer with Gruppensummen: a main group's sum with indent 0 follows its last line when the next
        // main group begins, with or without sub groups, and the last main group's comes once at the end.
        [Fact]
        public void Calculation_ConvertedWithGroupSums_EachMainGroupGetsItsSum()
        {
            // Builds a fresh database for each scenario and creates the standard calculation. It
            // then applies the SQL directly to the positions, converts with Gruppensummen checked,
            // and returns the offer's sum lines as description-and-indent pairs in line order.
            string Converted(params string[] sql)
            {
                using (MySqlConnection con = Programs.FreshDatabase())
                {
                    var dialogs = new Dictionary<string, Action<Form>>(NewCalculationDialogs)
                    {
                        ["frmCalc_Convert"] = f => { Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(f, "chkBuildSums").Checked = true; Dialogs.Call(f, "btnCheck_Click", f, EventArgs.Empty); },
                    };
                    OnNewCalculation(con, calc =>
                    {
                        // The statements run after the calculation is saved, so the conversion
                        // reads the positions as the SQL left them.
                        foreach (string s in sql) Exec(con, s);
                        Dialogs.Call(calc, "mnuDoc_Convert_Offer_Click", calc, EventArgs.Empty);
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                    }, dialogs: dialogs);
                    // Only rows of PosType S, the sum lines, joined with commas.
                    return Scalar(con, "SELECT GROUP_CONCAT(CONCAT(DescriptionLine1, ' ', Indent) ORDER BY Line) FROM tblDocs_Details WHERE IdDocType=10 AND PosType='S'").ToString();
                }
            }
            // "Rohbau" (Ziegel below it, no sub group), "Ausbau" with its sub group "Fenster", "Dach" (no sub group).
            Assert.Equal("Summe Rohbau 0,Summe Fenster 1,Summe Ausbau 0,Summe Dach 0", Converted("INSERT INTO tblCalculations_Details (IdCompany, IdDocType, IdDoc, Line, PosType, Indent, DescriptionLine1, IdArticle, TotalQuantity) SELECT IdCompany, 5, 1, 3, 'T', 1, 'Ausbau', '999999', 1 FROM tblCalculations UNION ALL SELECT IdCompany, 5, 1, 4, 'T', 2, 'Fenster', '999999', 1 FROM tblCalculations UNION ALL SELECT IdCompany, 5, 1, 5, 'A', 3, 'Ziegel', 'A1', 1 FROM tblCalculations UNION ALL SELECT IdCompany, 5, 1, 6, 'T', 1, 'Dach', '999999', 1 FROM tblCalculations UNION ALL SELECT IdCompany, 5, 1, 7, 'A', 2, 'Ziegel', 'A1', 1 FROM tblCalculations"));
            // "Rohbau" with its sub group "Keller", "Ausbau" with its sub group "Fenster".
            Assert.Equal("Summe Keller 1,Summe Rohbau 0,Summe Fenster 1,Summe Ausbau 0", Converted("UPDATE tblCalculations_Details SET Line=3, Indent=3 WHERE Line=2",
                "INSERT INTO tblCalculations_Details (IdCompany, IdDocType, IdDoc, Line, PosType, Indent, DescriptionLine1, IdArticle, TotalQuantity) SELECT IdCompany, 5, 1, 2, 'T', 2, 'Keller', '999999', 1 FROM tblCalculations UNION ALL SELECT IdCompany, 5, 1, 4, 'T', 1, 'Ausbau', '999999', 1 FROM tblCalculations UNION ALL SELECT IdCompany, 5, 1, 5, 'T', 2, 'Fenster', '999999', 1 FROM tblCalculations UNION ALL SELECT IdCompany, 5, 1, 6, 'A', 3, 'Ziegel', 'A1', 1 FROM tblCalculations"));
        }
    }
}
