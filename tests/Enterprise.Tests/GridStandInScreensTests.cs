/*
 * Drives screens whose DevExpress grids show up as a WinForms DataGridView, acting as a user
 * would: rows filled after binding, check box columns, the context menu of an empty grid, dragging
 * a column border and the new item row. Each test starts from a fresh database, starts the main
 * program and works inside Dialogs.Answer, so message boxes are answered. Grid finds the
 * DataGridView inside a named GridControl field. Tick, Type, RightClick and Mouse raise the grid's
 * protected event methods through reflection. A modal dialog opened by a handler is filled through
 * WhenShown, which must be registered before the call that opens it. Results are read back from
 * the database, form fields or grid properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // The DevExpress stand-in grid on the screens that showed its faults: rows filled after binding,
    // check columns, the menu of an empty grid and the new item row, each used through the grid the
    // screen shows (its DataGridView) as the user clicks and types there.
    [Collection("Database")]
    public class GridStandInScreensTests
    {
        /// <summary>
        /// Runs one query on the open connection and returns the first column of the first row, so
        /// a test can read back what a screen saved.
        /// </summary>
        static object Scalar(MySqlConnection con, string sql)
        {
            return new MySqlCommand(sql, con).ExecuteScalar();
        }

        /// <summary>
        /// Calls a private event handler of the form by name, with the form itself as sender and
        /// empty event args, as a button click would reach it.
        /// </summary>
        static void Click(object form, string handler)
        {
            Dialogs.Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// The GridControl field must hold exactly one DataGridView among its child controls;
        /// Single throws when there are none or several, so the test fails at the lookup and not
        /// later.
        /// </summary>
        static DataGridView Grid(object form, string name)
        {
            return Dialogs.Field<DevExpress.XtraGrid.GridControl>(form, name).Controls.OfType<DataGridView>().Single();
        }

        /// <summary>
        /// Matches the header text, not the column name, and returns the index in Columns; First
        /// throws when no header matches, so a changed caption fails here.
        /// </summary>
        static int Column(DataGridView grid, string caption)
        {
            return grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == caption).Index;
        }

        // Clicks the check box of a cell as the user does: the cell gets the focus and its box is clicked.
        static void Tick(DataGridView grid, int column, int row)
        {
            // The cell is made current first, so the grid treats it as focused; then the protected
            // OnCellContentClick is invoked, which raises CellContentClick for that cell and runs
            // what the screen handles there.
            grid.CurrentCell = grid[column, row];
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        // Types a text into a cell and ends the edit, as Enter does.
        static void Type(DataGridView grid, int column, int row, string text)
        {
            // BeginEdit works on the current cell, so the cell must be made current before it;
            // passing true selects the text already in the cell.
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            // The editing control exists only between BeginEdit and EndEdit; setting its text
            // takes the place of the keystrokes.
            grid.EditingControl.Text = text;
            // EndEdit commits the value into the cell; in the new item row this is what makes the
            // grid add a row.
            grid.EndEdit();
        }

        /// <summary>
        /// Raises MouseUp with the right button at the given client point through the protected
        /// Control.OnMouseUp; the caller then checks whether a context menu came up.
        /// </summary>
        static void RightClick(Control control, int x, int y)
        {
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Right, 1, x, y, 0) });
        }

        /// <summary>
        /// Invokes the named protected DataGridView mouse method (OnMouseMove, OnMouseDown,
        /// OnMouseUp, OnMouseClick). The parameter types are given, so the overload taking one
        /// MouseEventArgs is picked. A move without a button counts zero clicks and any button
        /// counts one.
        /// </summary>
        static void Mouse(Control control, string on, MouseButtons button, int x, int y)
        {
            typeof(DataGridView).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null).Invoke(control, new object[] { new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, x, y, 0) });
        }

        /// <summary>
        /// A handler that opens a modal dialog blocks in that dialog's message loop, so the dialog
        /// can only be filled from Application.Idle, which that loop raises. WhenShown must
        /// therefore be called before the call that opens the dialog.
        /// </summary>
        static void WhenShown<T>(Action<T> fill) where T : Form
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Only a modal form of type T with a created handle qualifies, so a form of that
                // type that is only constructed, or shown modeless, is passed over.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal && f.IsHandleCreated);
                if (form != null)
                {
                    // The handler is removed before fill runs, so fill runs once even when it
                    // pumps messages and Idle is raised again.
                    Application.Idle -= idle;
                    fill(form);
                }
            };
            // Until a matching form appears, the handler runs on every idle of this thread.
            Application.Idle += idle;
        }

        // The permissions screen binds its menu table and fills it afterwards: the grid lists the rows.
        [Fact]
        public void Permissions_FilledAfterBinding_AreListed()
        {
            // The permissions screen binds its grid to the menu table mdtMenu and fills that table
            // afterwards; the grid's RowCount must follow the rows added later.
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                new MySqlCommand("INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname) VALUES ('1', 'MH', 'Maria', 'Huber')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The menu file is copied from the test's output folder into the program's folder,
                // overwriting an earlier copy, before the screen is opened.
                System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Datas", "ZenlaVik.mnu"), ZenlaVik.AppSettings.AppPath + "ZenlaVik.mnu", true);
                // shown starts at -1, so a grid that was never read cannot match a row count.
                int rows = 0, shown = -1;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = ZenlaVik.AppRoutines.GetFormByName("frmPermissions", settings);
                    form.Show();
                    // rows is read from the bound table after Show, when the screen has filled it.
                    rows = Dialogs.Field<DataTable>(form, "mdtMenu").Rows.Count;
                    shown = Grid(form, "grdMenu").RowCount;
                    form.Close();
                });
                // rows > 0 keeps the next comparison from passing with an empty table and an empty
                // grid.
                Assert.True(rows > 0);
                Assert.Equal(rows, shown);
                settings.CloseConnection();
            }
        }

        // Personal settings: a permission's check box is ticked by a click and saved.
        [Fact]
        public void PersonalSettings_PermissionTickedByClick_IsSaved()
        {
            // The employee with ID '1' is the one whose personal settings the screen edits; the
            // count at the end looks for a permission row of that ID.
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                new MySqlCommand("INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname) VALUES ('1', 'MH', 'Maria', 'Huber')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = new ZenlaVik.frmMySetup(settings);
                    form.Show();
                    // btnEdit_Click puts the screen into editing before anything is ticked.
                    Click(form, "btnEdit_Click");
                    DataGridView grid = Grid(form, "pgrdPermissions");
                    // Row 1 of the "Sehen" column must be a real check box cell; a text cell would
                    // not take the click the same way.
                    Assert.IsType<DataGridViewCheckBoxCell>(grid[Column(grid, "Sehen"), 1]);
                    Tick(grid, Column(grid, "Sehen"), 1);
                    // btnCheck_Click saves the settings, with the tick made just before.
                    Click(form, "btnCheck_Click");
                    form.Close();
                });
                // Exactly one row must exist under 'MYCONTACTS' with ID 'ADMIN', so a tick saved
                // twice and a tick not saved both fail.
                Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblEmployees_Permissions WHERE IdEmployee = '1' AND Category = 'MYCONTACTS' AND ID = 'ADMIN'")));
                settings.CloseConnection();
            }
        }

        // Service catalogue: the first group is added from the menu of the empty group grid.
        [Fact]
        public void ServiceCatalogue_GroupAddedFromTheEmptyGridsMenu()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // No employee is inserted here, and boxes are answered with No.
                ZenlaVik.AppSettings settings = Programs.StartMain();
                bool shown = false;
                Dialogs.Answer(DialogResult.No, () =>
                {
                    // A main window is created (not shown) before the specifications screen is
                    // opened through GetFormByName.
                    new ZenlaVik.frmMain(settings);
                    var frm = ZenlaVik.AppRoutines.GetFormByName("frmSpecifications", settings);
                    frm.Show();
                    // Registered before the next call opens the book dialog: the dialog gets ID B1
                    // and a first description line and is saved through its own btnCheck_Click.
                    WhenShown<ZenlaVik.frmSpecification_Books>(b => { Dialogs.Field<Control>(b, "ptxtID").Text = "B1"; Dialogs.Field<Control>(b, "ptxtDescriptionLine1").Text = "Heizung"; Click(b, "btnCheck_Click"); });
                    // The menu handler is called with null event args; it opens the book dialog
                    // modal, so the WhenShown above runs inside its loop. The new book has no
                    // groups, so the group grid is empty.
                    Dialogs.Call(frm, "mnu_SpecificationBooks_New_ItemClick", frm, null);
                    DataGridView grid = Grid(frm, "gridControlGroups");
                    // The right click lands in the middle of the grid, 5 pixels above its bottom
                    // edge, where an empty grid has no row.
                    RightClick(grid, grid.Width / 2, grid.Height - 5);
                    var menu = Dialogs.Field<ContextMenuStrip>(frm, "contextMenuGroups");
                    // Visible is read while the menu is open, before its item is clicked and it is
                    // closed.
                    shown = menu.Visible;
                    // The group dialog is filled when the menu item opens it: group 01 with a
                    // first description line, saved.
                    WhenShown<ZenlaVik.frmSpecification_Groups>(g => { Dialogs.Field<Control>(g, "ptxtID").Text = "01"; Dialogs.Field<Control>(g, "ptxtDescriptionLine1").Text = "Kessel"; Click(g, "btnCheck_Click"); });
                    // First throws when the menu has no item with this text, so a missing menu
                    // entry fails here.
                    menu.Items.Cast<ToolStripItem>().First(i => i.Text == "neue Leistungsgruppe").PerformClick();
                    menu.Close();
                    frm.Close();
                });
                Assert.True(shown);
                // The group must be stored under book B1, which shows that the book saved from the
                // first dialog was the one the group was added to.
                Assert.Equal("Kessel", Scalar(con, "SELECT DescriptionLine1 FROM tblSpecification_Groups WHERE IdBook = 'B1' AND GroupNumber = '01'"));
                settings.CloseConnection();
            }
        }

        // Address search: a column's header border dragged slowly widens the column and picks no address.
        [Fact]
        public void AddressSearch_ColumnBorderDragged_WidensAndPicksNothing()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Two addresses give the grid rows below its header.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('K1', 'Huber Bau'), ('K2', 'Maier Elektro')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                int before = 0, after = 0;
                bool open = false;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var search = (ZenlaVik.frmAdressSearching)ZenlaVik.AppRoutines.GetFormByName("frmAdressSearching", settings, "true");
                    search.Show();
                    DataGridView grid = Grid(search, "grdRecords");
                    // x lies 2 pixels inside the right edge of the "Name 1" column, where its
                    // header border can be grabbed; y is half the header height, so the point is
                    // on the header and not on a row.
                    int column = Column(grid, "Name 1"), x = grid.GetColumnDisplayRectangle(column, false).Right - 2, y = grid.ColumnHeadersHeight / 2;
                    before = grid.Columns[column].Width;
                    // A move without a button comes first, so the grid sees the pointer over the
                    // border before the button goes down.
                    Mouse(grid, "OnMouseMove", MouseButtons.None, x, y);
                    Mouse(grid, "OnMouseDown", MouseButtons.Left, x, y);
                    // With the left button held, the pointer moves 80 pixels to the right.
                    Mouse(grid, "OnMouseMove", MouseButtons.Left, x + 80, y);
                    // The pause of 1.4 seconds makes the drag slow, so the release comes long
                    // after the press.
                    System.Threading.Thread.Sleep(1400);
                    Mouse(grid, "OnMouseUp", MouseButtons.Left, x + 80, y);
                    // PerformLayout has the grid apply the new width before it is read.
                    grid.PerformLayout();
                    after = grid.Columns[column].Width;
                    // The test takes the form still being visible as the sign that no address was
                    // picked.
                    open = search.Visible;
                    search.Close();
                });
                Assert.True(open);
                // More than 20 pixels of growth is required, not the full 80; on failure the
                // message shows both widths.
                Assert.True(after > before + 20, before + " -> " + after);
                settings.CloseConnection();
            }
        }

        // Rechnung with A1 and A2, Übernehmen > Gutschrift: a click on A1's Auswahl box unticks it, two clicks on
        // A2's untick and tick it again; the credit note takes A2 alone.
        [Fact]
        public void DocsConvert_PositionUntickedByClick_IsLeftOut()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Seed data and the invoice (type 30 with articles A1 and A2 for address 4711)
                // come from the helpers of the other document test classes.
                DocumentsExtrasTests.SeedData(con);
                ZenlaVik.AppSettings settings = Programs.StartMain();
                ZenlaVik.frmDocsMerchandise invoice = DocumentsExtrasTests.NewDoc(settings, 30, "4711", "A1", "A2");
                // WithModal fills the conversion dialog when RecordConvertTo(35) opens it, and the
                // assertion on its result runs after that; the boxes in between are answered with
                // No.
                Dialogs.Answer(DialogResult.No, () => DocumentsScreenTests.WithModal<ZenlaVik.frmDocs_Convert>(c =>
                {
                    DataGridView grid = Grid(c, "grdRecords");
                    // Rows are clicked in the order 0, 1, 1: A1 once and A2 twice, so A1 ends
                    // unticked and A2 is unticked and then ticked again.
                    foreach (int row in new[] { 0, 1, 1 })
                    {
                        // The click point is the centre of the Auswahl cell's displayed rectangle,
                        // so it lands on the check box.
                        System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(Column(grid, "Auswahl"), row, false);
                        // Each click is the full sequence of down, up and click at the same point,
                        // as a real mouse sends it.
                        foreach (string on in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                            Mouse(grid, on, MouseButtons.Left, r.X + r.Width / 2, r.Y + r.Height / 2);
                    }
                    // btnCheck_Click takes over the positions as they are ticked now.
                    Click(c, "btnCheck_Click");
                }, () => Assert.True(invoice.RecordConvertTo(35))));
                invoice.Dispose();
                // The lines of type 35, joined in line order, must be only "A2": "A1,A2" would
                // mean the untick was lost, and an empty result would mean the second click on A2
                // did not count.
                Assert.Equal("A2", Scalar(con, "SELECT GROUP_CONCAT(IdArticle ORDER BY Line) FROM tblDocs_Details WHERE IdDocType=35"));
                settings.CloseConnection();
            }
        }

        // The grid menu's calculated columns: a column added, named and followed by a second one
        // keeps the name typed for it.
        [Fact]
        public void UnboundColumns_AddedColumnKeepsItsTypedCaption()
        {
            // A one-row table with a decimal Net column gives the expression "[Net] * 1.2" a field
            // to refer to.
            var dt = new DataTable();
            dt.Columns.Add("Net", typeof(decimal));
            dt.Rows.Add(10m);
            // No database is used: a plain form holds a GridControl whose GridView is bound to the
            // table.
            using (var form = new DevExpress.XtraEditors.XtraForm())
            {
                var grd = new DevExpress.XtraGrid.GridControl();
                grd.MainView = new DevExpress.XtraGrid.Views.Grid.GridView(grd);
                grd.DataSource = dt;
                form.Controls.Add(grd);
                form.Show();
                // The dialog opens modal inside ShowUnboundColumnsDialog below, so its filling is
                // registered first: add a column, type its caption and expression, add a second
                // column, then close.
                WhenShown<ZallaFen.frmGridUnboundColumns>(dlg =>
                {
                    Click(dlg, "btnAdd_Click");
                    Dialogs.Field<Control>(dlg, "ptxtCaption").Text = "Brutto";
                    Dialogs.Field<Control>(dlg, "ptxtExpression").Text = "[Net] * 1.2";
                    Click(dlg, "btnAdd_Click");
                    dlg.Close();
                });
                ZallaFen.SDGridHelper.ShowUnboundColumnsDialog(grd);
                // The first column keeps the typed "Brutto"; the second, never named, shows the
                // caption the dialog gives a new column. A first column renamed by the second add
                // would fail here.
                Assert.Equal(new[] { "Brutto", "berechnete Spalte" }, ZallaFen.SDGridHelper.GetAllUnboundColumns(grd).Select(c => c.Caption).ToArray());
            }
        }

        // A saved layout loaded again: the check box editor goes back on its column, also when an
        // unnamed editor stands before it, and no error is shown.
        [Fact]
        public void ReloadedLayout_PutsTheEditorsBackOnTheirColumns()
        {
            // A bool column that gets the check box editor and a text column.
            var dt = new DataTable();
            dt.Columns.Add("Active", typeof(bool));
            dt.Columns.Add("Note", typeof(string));
            dt.Rows.Add(true, "x");
            string file = System.IO.Path.GetTempFileName();
            // Dialogs.Answer returns the texts of the boxes it answered; an empty list at the end
            // means no error box was shown.
            List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
            {
                using (var form = new DevExpress.XtraEditors.XtraForm())
                {
                    var grd = new DevExpress.XtraGrid.GridControl();
                    var view = new DevExpress.XtraGrid.Views.Grid.GridView(grd);
                    grd.MainView = view;
                    grd.DataSource = dt;
                    form.Controls.Add(grd);
                    form.Show();
                    // A TextEdit is added to the repository without a name, ahead of the named
                    // CheckEdit, which is set as the Active column's editor.
                    grd.RepositoryItems.Add("TextEdit");
                    var check = grd.RepositoryItems.Add("CheckEdit");
                    check.Name = "rep_Active";
                    view.Columns["Active"].ColumnEdit = check;
                    // The layout is written to the temp file and then loaded back into the same
                    // grid, with "1" as the second argument.
                    ZallaFen.SDGridHelper.SaveGridLayout(grd, file, false);
                    ZallaFen.SDGridHelper.ReloadGridLayout(grd, "1", file);
                    // Assert.Same requires the very same repository item instance on the column,
                    // not an equal copy.
                    Assert.Same(check, view.Columns["Active"].ColumnEdit);
                }
            });
            Assert.Empty(texts);
            // The temp file is deleted only after both assertions have passed.
            System.IO.File.Delete(file);
        }

        // Complaint: New (no reader left open behind its messages), two actions typed into the new item
        // row, saved, found again.
        [Fact]
        public void Complaint_TwoActionsTypedIntoTheNewItemRow_AreSavedAndFound()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // An address K1 and an article A1 for the complaint's header fields.
                new MySqlCommand("INSERT INTO tblAdress (ID, CompanyName1) VALUES ('K1', 'Huber Bau'); INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('A1', 'Pumpe')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                int found = 0;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    // The complaint screen is opened from the main window's menu item; Last takes
                    // the newest frmComplaint among the open forms.
                    Dialogs.Field<DevExpress.XtraBars.BarItem>(main, "mnuSale_Complaint").PerformClick();
                    var form = Application.OpenForms.OfType<ZenlaVik.frmComplaint>().Last();
                    // The reminder timer's handler runs right after New, so the main window's own
                    // database work follows New at once. A reader left open by New would surface
                    // as a message containing "DataReader", which the last assertion rules out.
                    Click(form, "btnNew_Click");
                    Dialogs.Call(main, "timerReminder_Tick", main, EventArgs.Empty); // the main window's reminder timer ticks meanwhile
                    // The page of immediate actions is selected before its grid is used, as a user
                    // opens it.
                    Dialogs.Field<DevExpress.XtraTab.XtraTabControl>(form, "TabControlReport").SelectedTabPage = Dialogs.Field<DevExpress.XtraTab.XtraTabPage>(form, "TabPageImmediate");
                    DataGridView grid = Grid(form, "grdActionImmediate");
                    // RowCount - 1 is the new item row. It is read again for the second text,
                    // because committing the first text adds a row and the new item row moves down
                    // one.
                    Type(grid, Column(grid, "Massnahme"), grid.RowCount - 1, "Dichtung getauscht");
                    Type(grid, Column(grid, "Massnahme"), grid.RowCount - 1, "Kunde informiert");
                    Dialogs.Field<Control>(form, "ptxtComplaintNumber").Text = "R-17";
                    Dialogs.Field<Control>(form, "ptxtIdAdress").Text = "K1";
                    Dialogs.Field<Control>(form, "ptxtIdArticle").Text = "A1";
                    // Saving needs the complaint number, address and article set just above.
                    Click(form, "btnCheck_Click");
                    // The complaint is looked up by its number and read again into the same form,
                    // so the grid shows what was stored.
                    Assert.True(form.ReadAndDisplayRecord(Convert.ToString(Scalar(con, "SELECT IdComplaint FROM tblComplaint WHERE ComplaintNumber = 'R-17'"))));
                    // DataRowCount of the main view counts data rows only, without the new item
                    // row, so two saved actions give 2.
                    found = Dialogs.Field<DevExpress.XtraGrid.GridControl>(form, "grdActionImmediate").MainView.DataRowCount;
                    form.Close();
                    main.Dispose();
                });
                Assert.Equal(2, found);
                // Both typed texts must be stored as actions with IdActionType 1.
                Assert.Equal(2L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblComplaint_Action WHERE IdActionType = 1 AND Description IN ('Dichtung getauscht', 'Kunde informiert')")));
                Assert.DoesNotContain(texts, t => t.Contains("DataReader"));
                settings.CloseConnection();
            }
        }
    }
}
