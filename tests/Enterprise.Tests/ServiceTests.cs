/*
 * Tests for the service screens of the ZenlaVik main window, run against a freshly built MariaDB
 * database. Each test opens a screen by clicking the frmMain menu item, drives the screen's own
 * handlers by name, and lets Dialogs.Answer handle the message boxes and return their texts.
 * Database rows are then checked with plain SQL through the test's own connection. Modal child
 * windows are handled by OnDialog. OnDialog's Application.Idle hook has to be registered before
 * the click that opens the child, because that click does not return until the child closes. Each
 * test ends by closing the AppSettings connection inside its database using block.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // Complaints, service objects, error codes, employees and working times: the screens opened the
    // way frmMain opens them and driven through their own handlers, on MariaDB.
    [Collection("Database")]
    public class ServiceTests
    {
        /// <summary>
        /// Runs a statement with no result on the test connection. A string may hold several
        /// statements separated by semicolons, as the seed inserts do, and all of them run in this
        /// one call.
        /// </summary>
        static void Sql(MySqlConnection con, string sql)
        {
            new MySqlCommand(sql, con).ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query finds no row. The
        /// assertions compare that object directly, so the expected value must have the database's
        /// type: strings compare with strings, and counts are converted to long first.
        /// </summary>
        static object Scalar(MySqlConnection con, string sql)
        {
            return new MySqlCommand(sql, con).ExecuteScalar();
        }

        // Clicks a menu item of the main window and returns the window it opened.
        static T Open<T>(ZenlaVik.frmMain main, string menu) where T : Form
        {
            // The item is taken from the form by field name, so the menu's own click handler runs
            // just as it does for a user.
            Dialogs.Field<DevExpress.XtraBars.BarItem>(main, menu).PerformClick();
            // Last() takes the most recently added open form of type T, so the newly opened window
            // is returned even when an earlier one of the same type is still listed; if none
            // opened, Last throws.
            return Application.OpenForms.OfType<T>().Last();
        }

        // Runs the action on the modal window of type T (or of the named type) as soon as it is
        // open, then closes it.
        static void OnDialog<T>(Action<T> action, string typeName = null) where T : Form
        {
            // The handler has to be declared before it is assigned so that the lambda can unhook
            // itself by name.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // A form counts only once its handle exists, so the action never runs on a form
                // still being built. When typeName is given, the exact runtime type name must
                // match. This lets OnDialog<Form> pick a window whose own type is not accessible,
                // such as "DialogForm".
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.IsHandleCreated && f.GetType().Name == (typeName ?? typeof(T).Name));
                if (form != null)
                {
                    // Unhooking before the action runs keeps the handler from firing again while
                    // the action's own clicks raise more Idle events. It also keeps one
                    // registration from acting on a later window.
                    Application.Idle -= idle;
                    action(form);
                    // The action may already have closed the form through its own OK or Check
                    // button. Close runs only if the form is still shown, and Dispose is the
                    // fallback when Close leaves it visible. Either way, the modal loop that
                    // blocked the opening click ends.
                    if (form.Visible)
                    {
                        form.Close();
                    }
                    if (form.Visible)
                    {
                        form.Dispose();
                    }
                }
            };
            // Idle fires inside the modal message loop of the window that opens next. Registering
            // here and then triggering the dialog is the order every caller follows.
            Application.Idle += idle;
        }

        static void Click(Form form, string button)
        {
            // The handler name is built from the button field, e.g. "btnCheck" becomes
            // "btnCheck_Click", and is passed to Dialogs.Call with a null sender and empty event
            // args.
            Dialogs.Call(form, button + "_Click", null, EventArgs.Empty);
        }

        static void Type(Form form, string field, string text)
        {
            // Only the Text property is set, and nothing passes through a focused edit box. The
            // employee edit-cancel test types through the inner TextBox for that reason when a
            // typed change has to be seen.
            Dialogs.Field<Control>(form, field).Text = text;
        }

        [Fact]
        public void Complaint_WithAnActionIsSavedAndFoundBySearch()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The address K1 and article A1 exist before RecordAdd("K1", "A1") so that the new
                // complaint can find both.
                Sql(con, "INSERT INTO tblAdress (ID, CompanyName1) VALUES ('K1', 'Huber Bau'); INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('A1', 'Pumpe')");
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var form = Open<ZenlaVik.frmComplaint>(main, "mnuSale_Complaint");
                    form.RecordAdd("K1", "A1");
                    Type(form, "ptxtComplaintNumber", "R-17");
                    // The immediate-actions grid is bound to a DataTable, so a row added to that
                    // table is what btnCheck later saves with the complaint.
                    var actions = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(form, "grdActionImmediate").DataSource;
                    DataRow action = actions.NewRow();
                    action["Description"] = "Dichtung getauscht";
                    action["IdComplaint"] = 0;
                    action["IdActionType"] = 1;
                    action["CompletelyProcessed"] = false;
                    actions.Rows.Add(action);
                    // Saves the complaint together with the added action row. The SQL check after
                    // Answer depends on this save.
                    Click(form, "btnCheck");
                    Type(form, "txtSuchfeld", "Huber");
                    // Registered here but fired only when btnSearch opens the search window. There
                    // the first found row must be R-17, and that window's btnCheck picks it.
                    OnDialog<ZenlaVik.frmComplaintSearching>(search =>
                    {
                        var found = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(search, "grdRecords").DataSource;
                        Assert.Equal("R-17", found.Rows[0]["ComplaintNumber"]);
                        Click(search, "btnCheck");
                    });
                    // The number field is emptied first, so finding R-17 in it afterwards can only
                    // come from the record chosen in the search window.
                    Type(form, "ptxtComplaintNumber", "");
                    Click(form, "btnSearch");
                    Assert.Equal("R-17", Dialogs.Field<Control>(form, "ptxtComplaintNumber").Text);
                    form.Close();
                    main.Dispose();
                });
                // The join on IdComplaint ties the saved action to complaint R-17. Action type 1
                // picks out the row added in the grid.
                Assert.Equal("Dichtung getauscht", Scalar(con, "SELECT A.Description FROM tblComplaint_Action A JOIN tblComplaint C ON C.IdComplaint = A.IdComplaint WHERE C.ComplaintNumber = 'R-17' AND A.IdActionType = 1"));
                settings.CloseConnection();
            }
        }

        // Neu reads the still empty address and article without a "Datensatz nicht gefunden" box.
        [Fact]
        public void Complaint_New_ShowsNoRecordNotFound()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                var texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var form = Open<ZenlaVik.frmComplaint>(main, "mnuSale_Complaint");
                    // New runs on an empty screen. The texts collected by Answer must hold no
                    // message beginning "Datensatz nicht gefunden".
                    Click(form, "btnNew");
                    form.Dispose();
                    main.Dispose();
                });
                Assert.DoesNotContain(texts, t => t.StartsWith("Datensatz nicht gefunden"));
                settings.CloseConnection();
            }
        }

        // Bearbeiten, then Abbrechen without a change: the complaint leaves edit mode.
        [Fact]
        public void Complaint_EditCancelledWithoutChange_LeavesEditMode()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // Complaint 1 belongs to company 1 and address K1, so ReadAndDisplayRecord("1")
                // below can load it.
                Sql(con, "INSERT INTO tblAdress (ID, CompanyName1) VALUES ('K1', 'Huber Bau'); INSERT INTO tblComplaint (IdComplaint, IdCompany, ComplaintNumber, IdAdress) VALUES (1, 1, 'R-1', 'K1')");
                bool save = true, edit = false;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var form = Open<ZenlaVik.frmComplaint>(main, "mnuSale_Complaint");
                    Assert.True(form.ReadAndDisplayRecord("1"));
                    Click(form, "btnEdit");
                    Click(form, "btnCancel");
                    // The button states are read inside Answer while the form still exists, and
                    // asserted after it returns. Check disabled and Edit enabled are what leaving
                    // edit mode means here.
                    save = Dialogs.Field<Control>(form, "btnCheck").Enabled;
                    edit = Dialogs.Field<Control>(form, "btnEdit").Enabled;
                    form.Dispose();
                    main.Dispose();
                });
                Assert.False(save);
                Assert.True(edit);
                settings.CloseConnection();
            }
        }

        // The complaint's preview keeps what the print filled in (the cursor moves on the shown
        // text while the actions' table is laid out do not count as changes).
        [Fact]
        public void Complaint_PreviewShowsTheComplaintAndItsActions()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The template paths are static settings. They point at the Templates folder
                // beside the test binaries, and the trailing slash is needed because FieldsPath
                // and the template names are joined by plain concatenation.
                ZenlaVik.AppSettings.TemplatesPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                ZenlaVik.AppSettings.FieldsPath = ZenlaVik.AppSettings.TemplatesPath + "Fields/";
                // One complaint R-1 is seeded with two actions and one team member, so the printed
                // text must contain each action and the team row.
                Sql(con, "INSERT INTO tblAdress (ID, CompanyName1) VALUES ('K1', 'Huber Bau'); INSERT INTO tblComplaint (IdComplaint, IdCompany, ComplaintNumber, IdAdress) VALUES (1, 1, 'R-1', 'K1'); INSERT INTO tblComplaint_Action (IdComplaint, IdActionType, Description) VALUES (1, 1, 'Ersatzteil senden'), (1, 1, 'Kunde anrufen'); INSERT INTO tblEmployees (ID, Forename, Surname) VALUES ('M1', 'Max', 'Huber'); INSERT INTO tblComplaint_Team (IdComplaint, IdEmployee, Role) VALUES (1, 'M1', 'Leitung')");
                string text = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var form = Open<ZenlaVik.frmComplaint>(main, "mnuSale_Complaint");
                    // Next moves from the empty screen to the only complaint, R-1, so Print has a
                    // record to fill in.
                    Click(form, "btnNext");
                    Click(form, "btnPrint");
                    // Single fails the test if Print opened no report editor or more than one.
                    var editor = Application.OpenForms.OfType<ZenlaVik.frmReportsEditor>().Single();
                    text = editor.SDTextControl.TextControl.Text;
                    editor.Dispose();
                    form.Close();
                    main.Dispose();
                });
                // The date is formatted with the short date pattern "d" of the current culture, so
                // the test passes in any culture the date is printed in.
                Assert.StartsWith("Reklamation R-1 vom " + DateTime.Today.ToString("d") + "\nHuber Bau", text);
                Assert.Contains("Ersatzteil senden", text);
                Assert.Contains("Kunde anrufen", text);
                // A team row prints surname, forename and role separated by tabs, each row ending
                // in a newline.
                Assert.Contains("Team\nHuber\tMax\tLeitung\n", text);
                // No type and no state chosen: both print empty, not as "<ComplaintType>".
                Assert.Contains("Art: , Status: ,", text);
                settings.CloseConnection();
            }
        }

        [Fact]
        public void ServiceObject_WithADetailInItsGroup()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    // The group screen is used twice. btnNew with ptxtIDMain creates the main
                    // group HZ, and btnNew1 with ptxtId creates the sub group KE under it, each
                    // saved by btnCheck.
                    var groups = Open<ZenlaVik.frmObjectsGroups>(main, "mnuSetup_SetupService_ObjectGroups");
                    Click(groups, "btnNew");
                    Type(groups, "ptxtIDMain", "HZ");
                    Type(groups, "ptxtLettering", "Heizung");
                    Click(groups, "btnCheck");
                    Click(groups, "btnNew1");
                    Type(groups, "ptxtId", "KE");
                    Type(groups, "ptxtLetteringSub", "Kessel");
                    Click(groups, "btnCheck");
                    groups.Close();

                    var objects = Open<ZenlaVik.frmObjects>(main, "mnuDatas_Objects");
                    // RecordAdd and RecordUpdate are called by name, without a button, to create
                    // and store the object Heizhaus before its details are opened.
                    Dialogs.Call(objects, "RecordAdd");
                    Type(objects, "ptxtObjectName", "Heizhaus");
                    Dialogs.Call(objects, "RecordUpdate");
                    OnDialog<ZenlaVik.frmObjectsDetails>(details =>
                    {
                        Click(details, "btnNew");
                        Type(details, "ptxtDescription", "Gaskessel");
                        Type(details, "pcmbObjectMainGroup", "HZ");
                        Click(details, "btnCheck");
                    });
                    Dialogs.Field<Button>(objects, "btnDetails").PerformClick();
                    objects.Close();
                    main.Dispose();
                });
                // The sub group is stored with Grouping set to its main group's ID, so the row
                // under HZ must carry the ID KE.
                Assert.Equal("KE", Scalar(con, "SELECT ID FROM tblObjects_Groups WHERE Grouping = 'HZ'"));
                Assert.Equal("HZ", Scalar(con, "SELECT D.IdObjectMainGroup FROM tblObjects_Details D JOIN tblObjects O ON O.IdDoc = D.IdDoc WHERE O.ObjectName = 'Heizhaus' AND D.Description = 'Gaskessel' AND D.Line = 1"));
                settings.CloseConnection();
            }
        }

        // A part's cost centre, and a service report's text and second employee, are stored; the
        // report is listed under its part when the object is opened again, and stays listed when
        // another part is saved or copied.
        [Fact]
        public void ServiceObject_CostCenterAndReportAreStored()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Sql(con, "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('COSTCENTER1', 'COSTCENTER', 1, 'Werkstatt')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                int reopenedNodes = 0, nodesAfterSecondPart = 0, nodesAfterCopy = 0;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var objects = Open<ZenlaVik.frmObjects>(main, "mnuDatas_Objects");
                    Dialogs.Call(objects, "RecordAdd");
                    Type(objects, "ptxtObjectName", "Heizhaus");
                    Dialogs.Call(objects, "RecordUpdate");
                    OnDialog<ZenlaVik.frmObjectsDetails>(details =>
                    {
                        Click(details, "btnNew");
                        Type(details, "ptxtDescription", "Gaskessel");
                        Type(details, "pcmbCostCenter", "1");
                        Click(details, "btnCheck");
                        // After the first save, the tree's first node is the new part. Focusing
                        // its first child before New makes the second New create a service report
                        // under that part instead of another part.
                        var tree = Dialogs.Field<ZallaFen.Controls.IO.SDTreeList>(details, "tvwDetails");
                        tree.FocusedNode = tree.Nodes[0].Nodes[0];
                        Click(details, "btnNew");
                        Type(details, "ptxtReport", "Brenner gereinigt");
                        // pcbiEmployees1 receives "ADMIN", the same login the working time tests
                        // pick. The report row must store it as IdEmployee1.
                        Type(details, "pcbiEmployees1", "ADMIN");
                        Click(details, "btnCheck");
                    });
                    Dialogs.Field<Button>(objects, "btnDetails").PerformClick();
                    objects.Close();
                    // The objects screen is opened a second time so that the details tree is
                    // rebuilt from the database, not from what the first window still holds.
                    objects = Open<ZenlaVik.frmObjects>(main, "mnuDatas_Objects");
                    OnDialog<ZenlaVik.frmObjectsDetails>(details =>
                    {
                        var tree = Dialogs.Field<ZallaFen.Controls.IO.SDTreeList>(details, "tvwDetails");
                        // The count is taken right after reopening. It is checked against 2 after
                        // Answer, which the comment at the assertion explains.
                        reopenedNodes = tree.Nodes[0].Nodes.Count;
                        // The second top-level node is focused before New, and the part saved next
                        // is Pumpe.
                        tree.FocusedNode = tree.Nodes[1];
                        Click(details, "btnNew");
                        Type(details, "ptxtDescription", "Pumpe");
                        Click(details, "btnCheck");
                        nodesAfterSecondPart = tree.Nodes[0].Nodes.Count;
                        tree.FocusedNode = tree.Nodes[0];
                        // Copying is run on the first part through its context menu item, and the
                        // first part's child count is read again afterwards.
                        Dialogs.Field<ToolStripMenuItem>(details, "cmItem_copy").PerformClick();
                        nodesAfterCopy = tree.Nodes[0].Nodes.Count;
                    });
                    Dialogs.Field<Button>(objects, "btnDetails").PerformClick();
                    objects.Close();
                    main.Dispose();
                });
                Assert.Equal("1", Scalar(con, "SELECT CostCenter FROM tblObjects_Details WHERE Line = 1"));
                // CONCAT_WS joins the report text and the second employee into one string, so both
                // columns are checked with one scalar query.
                Assert.Equal("Brenner gereinigt|ADMIN", Scalar(con, "SELECT CONCAT_WS('|', Report, IdEmployee1) FROM tblObjects_Details_History"));
                Assert.Equal(2, reopenedNodes); // the report and the "<>" entry for a new one
                Assert.Equal(2, nodesAfterSecondPart); // saving a second part keeps the first part's report listed
                Assert.Equal(2, nodesAfterCopy); // and so does copying a part
                settings.CloseConnection();
            }
        }

        [Fact]
        public void ErrorCode_IsSavedInItsGroupWithTheNextFreeNumber()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var codes = Open<ZenlaVik.frmErrorCodes>(main, "mnuSetup_SetupService_ErrorGroups");
                    // A main group BR is saved first. The error code added with btnNew1 then
                    // belongs to it, and no number is typed for the code.
                    Click(codes, "btnNew");
                    Type(codes, "ptxtIDMain", "BR");
                    Type(codes, "ptxtLettering", "Brenner");
                    Click(codes, "btnCheck");
                    Click(codes, "btnNew1");
                    Type(codes, "ptxtLetteringSub", "Flamme aus");
                    Click(codes, "btnCheck");
                    codes.Close();
                    main.Dispose();
                });
                // The table holds no code before this one, so the next free number is 1. It is
                // stored as the string '1' with ErrorType 'E' under group BR.
                Assert.Equal("Flamme aus", Scalar(con, "SELECT Description FROM tblError_Codes WHERE ID = '1' AND Grouping = 'BR' AND ErrorType = 'E'"));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void Employee_IsSavedWithLoginAndStartSetup()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var employees = Open<ZenlaVik.frmEmployees>(main, "mnuDatas_Employees");
                    Click(employees, "btnNew");
                    Type(employees, "ptxtSurname", "Berger");
                    Type(employees, "ptxtForename", "Anna");
                    Type(employees, "ptxtShortcut", "ABE");
                    // The password is typed in plain text. The check after Answer reads the stored
                    // column back through DecryptString, because the column does not have to hold
                    // the typed text itself.
                    Type(employees, "ptxtPassword", "geheim");
                    // pchkShowToday is ticked through its Checked property, and the ShowToday
                    // column must come back true.
                    Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(employees, "pchkShowToday").Checked = true;
                    Click(employees, "btnCheck");
                    employees.Close();
                    main.Dispose();
                });
                // The columns are read by position, in the order of the SELECT: surname 0,
                // ShowToday 1, password 2.
                using (var reader = new MySqlCommand("SELECT Surname, ShowToday, Password FROM tblEmployees WHERE Shortcut = 'ABE'", con).ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal("Berger", reader.GetString(0));
                    Assert.True(reader.GetBoolean(1));
                    Assert.Equal("geheim", ZallaFen.DataHandler.DecryptString(reader.GetString(2)));
                }
                settings.CloseConnection();
            }
        }

        // The entry date and the country of an employee are stored.
        [Fact]
        public void Employee_EntranceDateAndCountryAreStored()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var employees = Open<ZenlaVik.frmEmployees>(main, "mnuDatas_Employees");
                    Click(employees, "btnNew");
                    Type(employees, "ptxtSurname", "Berger");
                    // The entry date is set through EditValue as a DateTime with no time of day.
                    Dialogs.Field<DevExpress.XtraEditors.BaseEdit>(employees, "pdatDateOfEntrance").EditValue = new DateTime(2020, 3, 1);
                    // pcbiIdCountry is typed as text, "40", and IdCountry must store that value.
                    Type(employees, "pcbiIdCountry", "40");
                    Click(employees, "btnCheck");
                    employees.Close();
                    main.Dispose();
                });
                // DATE() cuts off any time part and CONCAT_WS joins with '|'. For 1 March 2020 and
                // country 40 the result is "2020-03-01|40".
                Assert.Equal("2020-03-01|40", Scalar(con, "SELECT CONCAT_WS('|', DATE(DateOfEntrance), IdCountry) FROM tblEmployees WHERE Surname = 'Berger'"));
                settings.CloseConnection();
            }
        }

        // Zurück after Weiter shows the employee before, with the name in the title.
        [Fact]
        public void Employee_PreviousAfterNextShowsTheOneBefore()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // A single employee with ID '1' is seeded. Next, Next, Previous must end on that
                // employee again.
                Sql(con, "INSERT INTO tblEmployees (ID, Forename, Surname) VALUES ('1', 'Maria', 'Huber')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                var texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var employees = Open<ZenlaVik.frmEmployees>(main, "mnuDatas_Employees");
                    Click(employees, "btnNext");
                    Click(employees, "btnNext");
                    Click(employees, "btnPrevious");
                    Assert.Equal("1", Dialogs.Field<Control>(employees, "ptxtId").Text);
                    Assert.Contains("Huber", employees.Text);
                    employees.Close();
                    main.Dispose();
                });
                // An empty list means no message box came up during the moves.
                Assert.Empty(texts);
                settings.CloseConnection();
            }
        }

        // Bearbeiten, then Abbrechen asks nothing while nothing was changed (not even after a typed change saved before); after a typed change it asks.
        [Fact]
        public void Employee_EditCancelAsksOnlyAfterATypedChange()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Sql(con, "INSERT INTO tblEmployees (ID, Forename, Surname) VALUES ('1', 'Maria', 'Huber')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // Every question is answered No. The expected list below holds exactly one text,
                // so only one question may appear in the whole sequence.
                var texts = Dialogs.Answer(DialogResult.No, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var employees = Open<ZenlaVik.frmEmployees>(main, "mnuDatas_Employees");
                    // The private field "Box" of DevExpress TextEdit is read by reflection to
                    // reach the inner TextBox. Setting SelectedText on it after Focus inserts text
                    // the way typing does, while Type only sets Text.
                    var box = (TextBox)typeof(DevExpress.XtraEditors.TextEdit).GetField("Box", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Dialogs.Field<Control>(employees, "ptxtSurname"));
                    Click(employees, "btnNext");
                    Click(employees, "btnEdit");
                    box.Focus();
                    box.SelectedText = "x";
                    // The first typed change, "x", is saved here. The Edit and Cancel that follow
                    // must not ask anything about it.
                    Click(employees, "btnCheck");
                    Click(employees, "btnEdit");
                    Click(employees, "btnCancel");
                    Click(employees, "btnEdit");
                    box.Focus();
                    box.SelectedText = "y";
                    // This Cancel follows the typed "y" without a save. It is the one that must
                    // raise the save question.
                    Click(employees, "btnCancel");
                    employees.Close();
                    main.Dispose();
                });
                Assert.Equal(new[] { "Änderungen speichern \n Zuerst aktuelle Änderungen speichern?" }, texts);
                settings.CloseConnection();
            }
        }

        // One entry through the working time dialog that the screen's New opens.
        static void EnterTime(Form times, DateTime begin, DateTime end, string pauses)
        {
            // Registered before btnNew, because New opens the data dialog modally and does not
            // return until btnOk closes it.
            OnDialog<ZenlaVik.frmWorkingTimesDatas>(dialog =>
            {
                // ComboLocate selects the ADMIN employee in the combo box, so the entry passes the
                // employee check.
                ZallaFen.ScreenHandler.ComboLocate(Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(dialog, "pcmbIdEmployee"), "ADMIN");
                // Only the date part of begin goes into the workday. The full DateTime values go
                // into the begin and end time fields.
                Dialogs.Field<DevExpress.XtraEditors.BaseEdit>(dialog, "pdtpWorkday").EditValue = begin.Date;
                Dialogs.Field<DevExpress.XtraEditors.BaseEdit>(dialog, "pdtpBeginningTime").EditValue = begin;
                Dialogs.Field<DevExpress.XtraEditors.BaseEdit>(dialog, "pdtpEndingTime").EditValue = end;
                Type(dialog, "ptxtPausesInHours", pauses);
                Dialogs.Field<Button>(dialog, "btnOk").PerformClick();
            });
            Click(times, "btnNew");
        }

        [Fact]
        public void WorkingTimes_EnteredAndSummedForAPeriod()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable listed = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var times = Open<ZenlaVik.frmWorkingTimes>(main, "mnuSale_WorkingTimes");
                    // 0.5.ToString() uses the current culture's decimal separator, so the pause
                    // text parses on any machine. This entry is 07:00 to 15:00 minus 0.5 h, which
                    // is 7.5 h.
                    EnterTime(times, new DateTime(2026, 3, 2, 7, 0, 0), new DateTime(2026, 3, 2, 15, 0, 0), 0.5.ToString());
                    EnterTime(times, new DateTime(2026, 3, 10, 8, 0, 0), new DateTime(2026, 3, 10, 11, 0, 0), "0");
                    // This third entry lies in April, outside the filter set below. The filter
                    // must leave it out.
                    EnterTime(times, new DateTime(2026, 4, 1, 8, 0, 0), new DateTime(2026, 4, 1, 12, 0, 0), "0");
                    Dialogs.Field<DevExpress.XtraEditors.BaseEdit>(times, "datBeginsDate").EditValue = new DateTime(2026, 3, 1);
                    Dialogs.Field<DevExpress.XtraEditors.BaseEdit>(times, "datEndsDate").EditValue = new DateTime(2026, 3, 31);
                    // The March filter runs from the 1st to the 31st. The grid's DataTable is then
                    // read inside Answer and checked afterwards.
                    Click(times, "btnFilter");
                    listed = (DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(times, "grdRecords").DataSource;
                    times.Close();
                    main.Dispose();
                });
                Assert.Equal(2, listed.Rows.Count);
                // The two March rows sum to 7.5 + 3 = 10.5 hours, and the April entry's 4 hours
                // are not counted.
                Assert.Equal(10.5, listed.Rows.Cast<DataRow>().Sum(r => Convert.ToDouble(r["DurationInHours"])));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void PocketTime_ImportsTheTimesOfTheHandheldFile()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // A new name ending in .pti is built from a temp file name, and the import is
                // written to that path.
                string file = System.IO.Path.GetTempFileName() + ".pti";
                // The file has a "V;SDPocketTime" line, then one "A;" record of key=value pairs
                // separated by '|'. The description "Wartung#!#Kessel" must be stored with "#!#"
                // turned into a line break.
                System.IO.File.WriteAllText(file, "V;SDPocketTime\r\nA;IdCompany=1|IdEmployee=ADMIN|Workday=2026-03-02|BeginningTime=2026-03-02 07:00:00|EndingTime=2026-03-02 12:00:00|DurationInHours=5|PausesInHours=0|IsPlanned=0|IsCompletelyProcessed=0|IsChargeHour=1|IsForInvoice=0|ReferToIdDocType=0|ReferToIdDoc=0|IdKindOfWork=0|CostingPerHour=0|WorkingDescription=Wartung#!#Kessel\r\n");
                var msgs = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var pocket = Open<ZenlaVik.frmPocketTime>(main, "mnuSale_PocketTime");
                    // The file dialog of Mono: the file name typed in and Open pressed.
                    var dialog = Dialogs.Field<OpenFileDialog>(pocket, "openFileDialog1");
                    // The file dialog window is found by the type name "DialogForm" through
                    // OnDialog<Form>. Its file name box and Open button are private fields of
                    // FileDialog, so they are reached by reflection.
                    OnDialog<Form>(box =>
                    {
                        var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = file;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
                    }, "DialogForm");
                    // btnSearchImportFile opens the file dialog whose handler is registered above.
                    // After it closes, all records are selected and imported.
                    Click(pocket, "btnSearchImportFile");
                    Dialogs.Call(pocket, "lnkSelectAllDatas_LinkClicked", null, null);
                    Click(pocket, "btnImportDatas");
                    pocket.Close();
                    main.Dispose();
                });
                Assert.Contains("Es wurden 1 Datensätze importiert!", msgs);
                // The imported time is found by ADMIN and its 5 hours. Its description must hold
                // "Wartung\r\nKessel", with the marker replaced by CR LF.
                Assert.Equal("Wartung\r\nKessel", Scalar(con, "SELECT WorkingDescription FROM tblEmployees_WorkingTimes WHERE IdEmployee = 'ADMIN' AND DurationInHours = 5"));
                settings.CloseConnection();
            }
        }

        // The screens' own checks: a complaint needs address and article, an error code its group,
        // a working time its employee, and an employee's login must be free.
        [Fact]
        public void ServiceScreens_RefuseIncompleteInput()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                var msgs = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var complaint = Open<ZenlaVik.frmComplaint>(main, "mnuSale_Complaint");
                    // RecordAdd is called with no address and no article, so the save must be
                    // refused with the master data message.
                    complaint.RecordAdd();
                    Click(complaint, "btnCheck");
                    complaint.Dispose();

                    var codes = Open<ZenlaVik.frmErrorCodes>(main, "mnuSetup_SetupService_ErrorGroups");
                    // btnNew1 with no error group chosen must be refused with the group message.
                    Click(codes, "btnNew1");
                    codes.Close();

                    var times = Open<ZenlaVik.frmWorkingTimes>(main, "mnuSale_WorkingTimes");
                    // The working time dialog is confirmed with nothing filled in, so no employee
                    // is chosen and the employee message is expected.
                    OnDialog<ZenlaVik.frmWorkingTimesDatas>(dialog => Dialogs.Field<Button>(dialog, "btnOk").PerformClick());
                    Click(times, "btnNew");
                    times.Close();

                    var employees = Open<ZenlaVik.frmEmployees>(main, "mnuDatas_Employees");
                    Click(employees, "btnNew");
                    // Only typing the login ADMIN is done here, with no save, and it is expected
                    // to raise the "already present" message. A StartsWith match is used because
                    // the message continues after that text.
                    Type(employees, "ptxtShortcut", "ADMIN");
                    employees.Dispose();
                    main.Dispose();
                });
                Assert.Contains("Bitte zuerst alle Stammdaten ausfüllen !", msgs);
                Assert.Contains("Bitte zuerst Fehlergruppe auswählen !", msgs);
                Assert.Contains("Bitte einen Mitarbeiter auswählen !", msgs);
                Assert.Contains(msgs, m => m.StartsWith("Dieses Login ist bereits vorhanden !"));
                // The three counts are added in one query and converted to long. A zero total
                // shows that none of the refused entries reached its table.
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT (SELECT COUNT(*) FROM tblComplaint) + (SELECT COUNT(*) FROM tblError_Codes) + (SELECT COUNT(*) FROM tblEmployees_WorkingTimes)")));
                settings.CloseConnection();
            }
        }

        // A specification book edited from the Leistungen screen stays chosen, with its groups shown.
        [Fact]
        public void SpecificationBook_EditedStaysChosen()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // One book LB1 with a single group 01 is seeded. Afterwards the combo box must
                // still hold LB1 and the groups grid must list exactly that one row.
                Sql(con, "INSERT INTO tblSpecification_Books (ID, DescriptionLine1) VALUES ('LB1', 'Hochbau'); INSERT INTO tblSpecification_Groups (IdBook, GroupNumber, PosNr, DescriptionLine1) VALUES ('LB1', '01', 'LB1 01', 'Erdarbeiten')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                object book = null;
                int groups = -1;
                var texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var form = Open<ZenlaVik.frmSpecifications>(main, "mnuDatas_Specifications");
                    // The book dialog opened by the Edit menu handler gets "Rohbau" as its second
                    // line, and the change is saved with btnCheck.
                    OnDialog<ZenlaVik.frmSpecification_Books>(dialog =>
                    {
                        Click(dialog, "btnEdit");
                        Type(dialog, "ptxtDescriptionLine2", "Rohbau");
                        Click(dialog, "btnCheck");
                    });
                    Dialogs.Call(form, "mnu_SpecificationBooks_Edit_ItemClick", null, null);
                    book = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(form, "pcmbBooks").SelectedValue;
                    groups = ((DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(form, "gridControlGroups").DataSource).Rows.Count;
                    form.Close();
                    main.Dispose();
                });
                // "Object reference" is how the .NET null reference exception message begins. No
                // text of that kind may have been shown after the book dialog closed.
                Assert.DoesNotContain(texts, t => t.StartsWith("Object reference"));
                Assert.Equal("LB1", book);
                Assert.Equal(1, groups);
                Assert.Equal("Rohbau", Scalar(con, "SELECT DescriptionLine2 FROM tblSpecification_Books WHERE ID = 'LB1'"));
                settings.CloseConnection();
            }
        }

        // The Leistungen screen with service 01 01 A (Einkauf 50, Verkauf 70) and article A3 (40 per
        // 100) opened through Positionen > Bearbeiten; the action runs on the service's window.
        static void OnService(MySqlConnection con, ZenlaVik.AppSettings settings, Action<Form> action)
        {
            // Seeds book, group, sub group and the position 01 01 A with purchase 50 and sale 70.
            // The article A3 is priced 40 per price unit 100.
            Sql(con, "INSERT INTO tblSpecification_Books (ID, DescriptionLine1) VALUES ('LB1', 'Hochbau'); INSERT INTO tblSpecification_Groups (IdBook, GroupNumber, PosNr, DescriptionLine1) VALUES ('LB1', '01', 'LB1 01', 'Erdarbeiten'); INSERT INTO tblSpecification_SubGroups (IdBook, GroupNumber, SubGroupNumber, PosNr, DescriptionLine1) VALUES ('LB1', '01', '01', '01 01', 'Aushub'); INSERT INTO tblSpecification_Positions (IdBook, GroupNumber, SubGroupNumber, PositionNumber, PosNr, DescriptionLine1, MaterialPricePurchase, MaterialPrice) VALUES ('LB1', '01', '01', 'A', '01 01 A', 'Graben', 50, 70); INSERT INTO tblArticles (ID, DescriptionLine1, PurchasePrice, PurchasePriceUnit) VALUES ('A3', 'Rohr', 40, 100)");
            var main = new ZenlaVik.frmMain(settings);
            var form = Open<ZenlaVik.frmSpecifications>(main, "mnuDatas_Specifications");
            // The position window opens modally from the Edit handler. There btnEdit switches it
            // into edit mode before the caller's action runs, so the action can nest its own
            // OnDialog for the detail window.
            OnDialog<ZenlaVik.frmSpecification_Positions>(position =>
            {
                Click(position, "btnEdit");
                action(position);
            });
            // The handler is called by name with empty event args. Its modal position window is
            // where the handler registered above runs.
            Dialogs.Call(form, "cmnuPositions_Edit_Click", null, EventArgs.Empty);
            form.Close();
            main.Dispose();
        }

        // Positionen > Neu: the new line opens ready for input (Übernehmen enabled) and is stored,
        // listed in the grid, and the service's material prices become the line's totals.
        [Fact]
        public void SpecificationPosition_NewLineIsStored()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                int listed = -1;
                string purchase = null;
                // Answer wraps the whole OnService run, so every message box in the screens is
                // answered OK.
                Dialogs.Answer(DialogResult.OK, () => OnService(con, settings, position =>
                {
                    // Fires when btnNew1 opens the detail window. A line of quantity 2 at material
                    // price 10 is typed in and saved.
                    OnDialog<ZenlaVik.frmSpecification_PositionsDetails>(line =>
                    {
                        Type(line, "ptxtDescriptionLine1", "Montage");
                        Type(line, "ptxtQuantity", "2");
                        Type(line, "ptxtMaterialPrice", "10");
                        Dialogs.Field<Button>(line, "btnCheck").PerformClick();
                    });
                    Click(position, "btnNew1");
                    // The grid and the purchase price are read while the position is still open,
                    // after the new line has been saved.
                    listed = ((DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(position, "grdPositions").DataSource).Rows.Count;
                    // The purchase field held 50 from the seed. It must now show the line total 2
                    // × 10 = 20 in place of that.
                    purchase = Dialogs.Field<Control>(position, "ptxtMaterialPricePurchase").Text;
                    Click(position, "btnCheck");
                }));
                Assert.Equal("Montage|2|10|1", Scalar(con, "SELECT CONCAT_WS('|', DescriptionLine1, Quantity, MaterialPrice, PriceUnit) FROM tblSpecification_PositionsDetails WHERE IdBook = 'LB1' AND PositionNumber = 'A' AND Line = 1"));
                Assert.Equal(1, listed);
                Assert.Equal(20.0, ZallaFen.DataHandler.CDouble(purchase));
                settings.CloseConnection();
            }
        }

        // An article priced 40 per 100: 20 pieces with 25 % surcharge sum to 20 x 0,40 x 1,25 = 10,00,
        // the price unit divided once.
        [Fact]
        public void SpecificationPosition_ArticlePriceUnitDividedOnce()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string sum = null;
                Dialogs.Answer(DialogResult.OK, () => OnService(con, settings, position =>
                {
                    OnDialog<ZenlaVik.frmSpecification_PositionsDetails>(line =>
                    {
                        Type(line, "ptxtArticleNr", "A3");
                        // Loads article A3 into the line with the ExHandling value None. Its price
                        // and price unit are read in before the surcharge and quantity are typed.
                        Dialogs.Call(line, "ReadAndDisplayArticle", ZallaFen.ExHandler.enuExHandling.None);
                        Type(line, "ptxtSurchargeMaterial", "25");
                        Type(line, "ptxtQuantity", "20");
                        // SetSums is called by name, so the material sum is recalculated from the
                        // typed values before the field is read.
                        Dialogs.Call(line, "SetSums");
                        sum = Dialogs.Field<Control>(line, "ptxtSumMaterial").Text;
                        // The line is cancelled, and only the computed sum is checked, so nothing
                        // of it is saved.
                        Click(line, "btnCancel");
                    });
                    Click(position, "btnNew1");
                }));
                Assert.Equal(10.0, ZallaFen.DataHandler.CDouble(sum));
                settings.CloseConnection();
            }
        }

        // Positionen > Neu with the position number left empty: the service gets the next number (1)
        // and its stored key PosNr carries it.
        [Fact]
        public void SpecificationPosition_NewWithoutNumber_KeyCarriesTheAssignedNumber()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Only book, group and sub group are seeded. The new position is the first one
                // under sub group 01 01.
                Sql(con, "INSERT INTO tblSpecification_Books (ID, DescriptionLine1) VALUES ('LB1', 'Hochbau'); INSERT INTO tblSpecification_Groups (IdBook, GroupNumber, PosNr, DescriptionLine1) VALUES ('LB1', '01', 'LB1 01', 'Erdarbeiten'); INSERT INTO tblSpecification_SubGroups (IdBook, GroupNumber, SubGroupNumber, PosNr, DescriptionLine1) VALUES ('LB1', '01', '01', '01 01', 'Aushub')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    var form = Open<ZenlaVik.frmSpecifications>(main, "mnuDatas_Specifications");
                    OnDialog<ZenlaVik.frmSpecification_Positions>(position =>
                    {
                        Type(position, "ptxtDescriptionLine1", "Graben");
                        Click(position, "btnCheck");
                    });
                    // The New menu handler opens the position window, which is handled above. It
                    // is saved with a description but no position number.
                    Dialogs.Call(form, "cmnuPositions_New_Click", null, EventArgs.Empty);
                    form.Close();
                    main.Dispose();
                });
                // The assigned number is 1, and PosNr joins the sub group's "01 01" with it,
                // giving "01 01 1".
                Assert.Equal("1|01 01 1", Scalar(con, "SELECT CONCAT_WS('|', PositionNumber, PosNr) FROM tblSpecification_Positions WHERE IdBook = 'LB1'"));
                settings.CloseConnection();
            }
        }
    }
}
