/*
 * Drives the article, stock, price-list, specification and purchase screens end to end against a
 * fresh database. Each test seeds rows with plain SQL and starts the application settings. Inside
 * Dialogs.Answer it then opens forms, sets control texts and calls their private handlers by name.
 * Modal child dialogs are handled through WhenShown, which has to be armed before the click that
 * opens them, because that click blocks until the dialog closes. Afterwards the stored rows are
 * read back through Scalar or the program's table classes, and each test closes the settings
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;
using ZenlaVik;

namespace Enterprise.Tests
{
    // Articles, stock, prices and the service catalogue: the screens opened the way
    // frmMain opens them, driven through their own handlers on MariaDB.
    [Collection("Database")]
    public class ArticlesTests
    {
        static void Exec(MySqlConnection con, string sql, params object[] values)
        {
            var cmd = new MySqlCommand(sql, con);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            cmd.ExecuteNonQuery();
        }

        static object Scalar(MySqlConnection con, string sql)
        {
            return new MySqlCommand(sql, con).ExecuteScalar();
        }

        /// <summary>
        /// Calls a handler by name with the form itself as sender and empty event arguments, as a
        /// button click would. Bar item handlers take different arguments, so they are called
        /// through Dialogs.Call with null instead.
        /// </summary>
        static void Click(object form, string handler)
        {
            Dialogs.Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// Fetches a control field of the form by name, typed as T. Tests set its Text or selection
        /// the way a user would before calling the handler that reads it.
        /// </summary>
        static T C<T>(object form, string name) where T : Control
        {
            return Dialogs.Field<T>(form, name);
        }

        // Runs act on the first modal form of type T that opens on this thread (then closes it if still open).
        static void WhenShown<T>(Action<T> act) where T : Form
        {
            // idle starts as null so that the lambda can refer to itself and remove its own
            // subscription.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Only a modal form whose handle already exists is taken. Before ShowDialog has
                // created the form, the handler returns here and stays subscribed for the next
                // idle pass.
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Modal && x.IsHandleCreated);
                if (f == null) return;
                // Unsubscribing before act runs keeps this handler from firing again while act
                // pumps messages. That happens when act's clicks open further dialogs, or when a
                // nested WhenShown waits inside act for its own form.
                Application.Idle -= idle;
                act(f);
                // Closing afterwards ends the modal loop when act's handler left the dialog open,
                // so the call that opened it can return. A dialog that act already closed or
                // disposed is left alone.
                if (!f.IsDisposed && f.Visible) f.Close();
            };
            // Each call handles a single dialog, so a test that opens the same dialog type twice
            // arms it twice, as the bulk price loop does.
            Application.Idle += idle;
        }

        /// <summary>
        /// Creates article A100 with group 10 and supplier L1, and adds a supplier line with its
        /// own article number and price through the nested supplier dialogs. It then finds the
        /// article again by part of its description.
        /// </summary>
        [Fact]
        public void Article_SavedWithGroupAndSupplierPrice_IsFoundBySearch()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // The group, the supplier address and stock room constant Nr 1 exist before the
                // screen saves, and the assertions after the dialogs expect group 10 and stock
                // room 1 on the stored article.
                Exec(con, "INSERT INTO tblArticles_Groups (ID, Lettering) VALUES ('10','Schrauben')");
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, IsSupplier) VALUES ('L1','Lieferant GmbH',1)");
                Exec(con, "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('STOCK_0001','STOCK',1,'Hauptlager')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var frm = (frmArticles)AppRoutines.GetFormByName("frmArticles", settings);
                    frm.Show();
                    // btnNew_Click puts the screen into new-record mode before the fields are
                    // filled. The texts are set on the controls directly, which is what typing
                    // would do.
                    Click(frm, "btnNew_Click");
                    C<Control>(frm, "ptxtId").Text = "A100";
                    C<Control>(frm, "ptxtDescriptionLine1").Text = "Sechskantschraube M8";
                    C<Control>(frm, "pcmbGrouping").Text = "10";
                    C<Control>(frm, "ptxtIdSupplier1").Text = "L1";
                    Click(frm, "btnCheck_Click");
                    // After the first Check, sSelectedIdArticle holds the new ID, and the supplier
                    // dialogs that follow work on this saved article.
                    Assert.Equal("A100", frm.sSelectedIdArticle);
                    Click(frm, "btnEdit_Click");
                    // Both dialogs are armed before the menu call on the next lines.
                    // barItemSuppliers opens the supplier list, whose New click opens the detail
                    // dialog. The detail handler fills in and saves the line, and then the list's
                    // Check closes the list.
                    WhenShown<frmArticlesSupplierDetails>(d =>
                    {
                        C<Control>(d, "ptxtIdSupplier").Text = "L1";
                        C<Control>(d, "ptxtArticleNumber").Text = "LS-8";
                        // ToString formats 0.42 with the current culture's decimal separator
                        // rather than a fixed point. The stored purchase price is compared with
                        // 0.42 at the end.
                        C<Control>(d, "ptxtPurchasePrice").Text = 0.42.ToString();
                        Click(d, "btnCheck_Click");
                    });
                    WhenShown<frmArticlesSupplier>(s =>
                    {
                        Click(s, "btnNew_Click");
                        Click(s, "btnCheck_Click");
                    });
                    Dialogs.Call(frm, "barItemSuppliers_ItemClick", frm, null);
                    // The article is checked again only after the supplier list has returned, and
                    // then the screen is closed.
                    Click(frm, "btnCheck_Click");
                    frm.Close();

                    // msDefaultValue is set before Show, and the grid is read right after Show
                    // with no search click. The test therefore relies on the screen filling the
                    // grid with matches of "Sechskant" while it loads.
                    var search = (frmArticlesSearching)AppRoutines.GetFormByName("frmArticlesSearching", settings, "true");
                    search.msDefaultValue = "Sechskant";
                    search.Show();
                    var grid = C<DevExpress.XtraGrid.GridControl>(search, "grdRecords");
                    // Row 0 is the only article in this database. It carries the supplier article
                    // number LS-8 that was entered in the detail dialog.
                    DataRow row = ((DataTable)grid.DataSource).Rows[0];
                    Assert.Equal("A100", row["ID"]);
                    Assert.Equal("LS-8", row["SupplierArticleNr"]);
                    // Check on the search screen returns the current row's ID as SelectedID.
                    Click(search, "btnCheck_Click");
                    Assert.Equal("A100", search.SelectedID);
                }, 90);
                // The group is stored as the text typed into the combo. The stock room 1 matches
                // the only STOCK constant seeded, and the supplier price is read back as a double
                // so that it compares exactly with 0.42.
                Assert.Equal("10", Scalar(con, "SELECT Grouping FROM tblArticles WHERE ID='A100'"));
                Assert.Equal("1", Scalar(con, "SELECT IdStockRoom FROM tblArticles WHERE ID='A100'"));
                Assert.Equal(0.42, Convert.ToDouble(Scalar(con, "SELECT PurchasePrice FROM tblArticles_Supplier WHERE IdArticle='A100' AND IdAdress='L1'")));
                settings.CloseConnection();
            }
        }

        // Alle hinzufügen with the found articles marked and one of them already in the basket: the others are all added.
        [Fact]
        public void ArticleSearch_AddAllWithOneInTheBasket_AddsTheOthers()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Three articles share "Schraube" in their description, so the search below finds
                // all three.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('A1','Schraube M6'), ('A2','Schraube M8'), ('A3','Schraube M10')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable basket = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var search = (frmArticlesSearching)AppRoutines.GetFormByName("frmArticlesSearching", settings, "true");
                    search.msDefaultValue = "Schraube";
                    search.Show();
                    // Three rows confirm that the default value matched A1, A2 and A3 before
                    // anything is marked.
                    Assert.Equal(3, ((DataTable)C<DevExpress.XtraGrid.GridControl>(search, "grdRecords").DataSource).Rows.Count);
                    // mdtBasket is the screen's own basket table. Adding the A2 row to it directly
                    // sets up the case of one found article already in the basket.
                    basket = Dialogs.Field<DataTable>(search, "mdtBasket");
                    basket.Rows.Add("A2", "Schraube M8", 1.0);
                    var view = Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(search, "GridView1");
                    for (int i = 0; i < 3; i++) view.SelectRow(i); // all three found rows marked
                    // Alle hinzufügen then runs over the three marked rows, one of which is
                    // already present.
                    Click(search, "btnAddAll_Click");
                    // A copy is kept because the basket table belongs to the screen, which is
                    // closed next.
                    basket = basket.Copy();
                    search.Close();
                });
                // Sorting makes the check independent of insertion order. The exact three-element
                // result shows that A2 was neither dropped nor added twice.
                Assert.Equal(new[] { "A1", "A2", "A3" }, basket.Rows.Cast<DataRow>().Select(r => (string)r["ID"]).OrderBy(id => id));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void StockBooking_OutflowLowersTheStockAndRecordsTheMovement()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Article A1 is booked in room HL, where the stock table holds 10.
                Exec(con, "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('STOCK_0001','STOCK',1,'Hauptlager')");
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, PurchaseMeasure, IdStockRoom) VALUES ('A1','Kabel','m','HL')");
                Exec(con, "INSERT INTO tblArticles_Stock (IdCompany, IdArticle, IdStockRoom, Stock) VALUES (1,'A1','HL',10)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var frm = AppRoutines.GetFormByName("frmStockBooking", settings);
                    frm.Show();
                    // Selection index 1 picks the booking kind that this test books as an outflow.
                    C<DevExpress.XtraEditors.ComboBoxEdit>(frm, "cmbSelection").SelectedIndex = 1;
                    C<Control>(frm, "ptxtArticleNr").Text = "A1";
                    // The Leave handler is called as the focus change would call it, so the
                    // article is read before the quantity is entered.
                    Click(frm, "ptxtArticleNr_Leave");
                    C<Control>(frm, "ptxtQuantity").Text = "3";
                    // Check books 3 after the Yes answer, so 10 minus 3 leaves 7 in room HL.
                    Click(frm, "btnCheck_Click");
                    frm.Close();
                });
                Assert.Equal(7.0, Convert.ToDouble(Scalar(con, "SELECT Stock FROM tblArticles_Stock WHERE IdArticle='A1' AND IdStockRoom='HL'")));
                // The movement stores the outflow as the negative quantity -3, in the article's
                // room HL.
                Assert.Equal(-3.0, Convert.ToDouble(Scalar(con, "SELECT Quantity FROM tblArticles_Movements WHERE IdArticle='A1'")));
                Assert.Equal("HL", Scalar(con, "SELECT IdStockRoom FROM tblArticles_Movements WHERE IdArticle='A1'"));
                settings.CloseConnection();
            }
        }

        // OK with Artikel-Nr. and Menge empty, then with Menge 3 alone, stops with the program's message before the save
        // question; nothing is stored.
        [Fact]
        public void StockBooking_OkWithEmptyArticle_StopsAndStoresNothing()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var frm = AppRoutines.GetFormByName("frmStockBooking", settings);
                    frm.Show();
                    // The first Check runs with both fields empty. The second runs with the
                    // quantity 3 but still without an article.
                    Click(frm, "btnCheck_Click");
                    C<Control>(frm, "ptxtQuantity").Text = "3";
                    Click(frm, "btnCheck_Click");
                    frm.Close();
                });
                // Both messages must appear and the save question must not, which shows that each
                // attempt stopped before asking to save.
                Assert.Contains(texts, t => t.StartsWith("Eingabe nicht numerisch"));
                Assert.Contains(texts, t => t.StartsWith("Datensatz nicht gefunden"));
                Assert.DoesNotContain(texts, t => t.StartsWith("Änderungen speichern"));
                // Neither table gets a row, not even a stock row with quantity 0.
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblArticles_Movements")));
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblArticles_Stock")));
                settings.CloseConnection();
            }
        }

        // Lagerkorrektur: leaving the empty article field, and, for Warenzugang vom Lieferanten, leaving Lieferant with a
        // number no address has, shows no message and no name of an address read before.
        [Fact]
        public void StockBooking_LeavingAnEmptyArticleOrAnUnknownAddress_ShowsNoMessage()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Address 4711 exists, so the first leave has a name to show. Address 9999 does
                // not exist.
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1) VALUES ('4711', 'Huber GmbH')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string name = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var frm = AppRoutines.GetFormByName("frmStockBooking", settings);
                    frm.Show();
                    // The article field is left while empty, and this must raise no message.
                    Click(frm, "ptxtArticleNr_Leave");
                    // Index 2 selects the booking kind that uses the address field.
                    C<DevExpress.XtraEditors.ComboBoxEdit>(frm, "cmbSelection").SelectedIndex = 2;
                    C<Control>(frm, "ptxtIdAdress").Text = "4711";
                    Click(frm, "ptxtIdAdress_Leave");
                    C<Control>(frm, "ptxtIdAdress").Text = "9999";
                    Dialogs.Call(frm, "AdressClear"); // as typing in the field does
                    // With 9999 unknown, the label must be empty afterwards rather than still
                    // showing Huber GmbH from the first read.
                    Click(frm, "ptxtIdAdress_Leave");
                    name = C<Label>(frm, "lblCompanyName1").Text;
                    frm.Close();
                });
                // Neither leave may show a "not found" message.
                Assert.DoesNotContain(texts, t => t.Contains("nicht gefunden"));
                Assert.Equal("", name);
                settings.CloseConnection();
            }
        }

        [Fact]
        public void PriceUpdate_SetsTheSalesPriceOfTheFoundArticlesOnly()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Only A1 matches the search for "Rohr". B2 is outside the result.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, ListPrice) VALUES ('A1','Rohr',20), ('B2','Muffe',30)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var frm = new frmArticlePriceUpdate(settings);
                    frm.Show();
                    C<Control>(frm, "txtSuchfeld").Text = "Rohr";
                    Click(frm, "btnSearch_Click");
                    // Update choice 1 with price kind 0 gives a fixed sales price equal to the
                    // list price, as the 20 expected for A1 shows.
                    C<DevExpress.XtraEditors.RadioGroup>(frm, "radioGroupPriceUpdate").SelectedIndex = 1;
                    C<DevExpress.XtraEditors.RadioGroup>(frm, "radioGroupSalesPriceKind").SelectedIndex = 0;
                    Click(frm, "btnStartProcess_Click");
                    frm.Close();
                });
                // The completion message is among the texts once the process has run.
                Assert.Contains("Update abgeschlossen!", texts);
                Assert.Equal(20.0, Convert.ToDouble(Scalar(con, "SELECT SalesPriceFixed FROM tblArticles WHERE ID='A1'")));
                // B2 keeps 0 because only the rows found by the search are updated.
                Assert.Equal(0.0, Convert.ToDouble(Scalar(con, "SELECT SalesPriceFixed FROM tblArticles WHERE ID='B2'")));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void PriceUpdate_CalculatedSalesPrice_IsThePurchasePriceWithTheSurcharge()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Purchase price 10 and multiplier 50 for A1 drive the calculated price kind.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, PurchasePrice, SalesPriceMulti1) VALUES ('A1','Rohr',10,50)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var frm = new frmArticlePriceUpdate(settings);
                    frm.Show();
                    C<Control>(frm, "txtSuchfeld").Text = "Rohr";
                    Click(frm, "btnSearch_Click");
                    C<DevExpress.XtraEditors.RadioGroup>(frm, "radioGroupPriceUpdate").SelectedIndex = 1;
                    // Price kind 2 adds the surcharge to the purchase price, so 10 plus 50 % gives
                    // 15.
                    C<DevExpress.XtraEditors.RadioGroup>(frm, "radioGroupSalesPriceKind").SelectedIndex = 2;
                    Click(frm, "btnStartProcess_Click");
                    frm.Close();
                });
                Assert.Equal(15.0, Convert.ToDouble(Scalar(con, "SELECT SalesPriceFixed FROM tblArticles WHERE ID='A1'")));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void PriceList_LineSavedOnTheScreen_AppliesToTheAddressOfTheList()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('A1','Rohr')");
                // Customer K1 is assigned price list P1, which the screen creates under the ID
                // typed into txtControlID.
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, IdPriceList) VALUES ('K1','Kunde','P1')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var frm = AppRoutines.GetFormByName("frmPriceLists", settings);
                    frm.Show();
                    C<Control>(frm, "txtControlID").Text = "P1";
                    Click(frm, "btnNew_Click");
                    C<Control>(frm, "ptxtDescription").Text = "Großkunden";
                    // The detail dialog is armed before btnAddArticle_Click opens it. Radio index
                    // 1 is the choice under which the article number field is filled, here with A1
                    // and amount 15.
                    WhenShown<frmPriceLists_Details>(d =>
                    {
                        C<DevExpress.XtraEditors.RadioGroup>(d, "radioGroupAuswahl").SelectedIndex = 1;
                        C<Control>(d, "ptxtIdArticle").Text = "A1";
                        C<Control>(d, "ptxtAmount").Text = "15";
                        Click(d, "btnOk_Click");
                    });
                    Click(frm, "btnAddArticle_Click");
                    // Check saves the list together with its new line, after the Yes answer.
                    Click(frm, "btnCheck_Click");
                    frm.Close();
                });
                bool found = false;
                int kind = -1;
                // Rebat resolves K1 to list P1 and returns 15 for A1. found and kind are passed by
                // reference: the test expects found to stay false and kind to become 0.
                Assert.Equal(15.0, new ZenlaVik.Tables.PriceLists(con).Rebat("K1", "A1", ref found, ref kind));
                // The assertion message joins the collected texts so that a failure shows what the
                // screens reported.
                Assert.False(found, string.Join(" | ", texts));
                Assert.Equal(0, kind);
                settings.CloseConnection();
            }
        }

        [Fact]
        public void ArticleScreen_SalesRebatGroup_IsSavedAndTakesThePriceListLineOfTheGroup()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // A sales rebate group VR1 of type S exists for the article's group combo.
                Exec(con, "INSERT INTO tblRebatGroups (Type, Groupname, Description) VALUES ('S','VR1','Stammkunden')");
                // The price-list line has an empty article and names group VR1 with kind 0 and
                // amount 10, so A1 can reach it only through its group.
                Exec(con, "INSERT INTO tblPriceLists_Details (IdPriceList, Line, IdArticle, IdSalesRebatGroup, KindOfRebat, Amount) VALUES ('P1',1,'','VR1',0,10)");
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, IdPriceList) VALUES ('K1','Kunde','P1')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var frm = (frmArticles)AppRoutines.GetFormByName("frmArticles", settings);
                    frm.Show();
                    Click(frm, "btnNew_Click");
                    C<Control>(frm, "ptxtId").Text = "A1";
                    C<Control>(frm, "ptxtDescriptionLine1").Text = "Kessel";
                    // The group is typed into the combo; the stored SalesRebatGroup is checked
                    // afterwards.
                    C<Control>(frm, "pcmbSalesRebatGroup").Text = "VR1";
                    Click(frm, "btnCheck_Click");
                    frm.Close();
                });
                Assert.Equal("VR1", Scalar(con, "SELECT SalesRebatGroup FROM tblArticles WHERE ID='A1'"));
                bool found = false;
                int kind = -1;
                // 10 from the group line confirms that the saved group links A1 to list P1 through
                // customer K1.
                Assert.Equal(10.0, new ZenlaVik.Tables.PriceLists(con).Rebat("K1", "A1", ref found, ref kind));
                Assert.False(found, string.Join(" | ", texts));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void SpecificationPosition_SavedWithItsDetailLine_IsReadBack()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.No, () =>
                {
                    // frmMain is constructed but not shown before the specification screen is
                    // opened.
                    new ZenlaVik.frmMain(settings);
                    var frm = AppRoutines.GetFormByName("frmSpecifications", settings);
                    frm.Show();
                    // Each level is armed before the menu item that opens its dialog: book B1,
                    // then group 01, then subgroup 02, then position 3.
                    WhenShown<frmSpecification_Books>(b => { C<Control>(b, "ptxtID").Text = "B1"; C<Control>(b, "ptxtDescriptionLine1").Text = "Heizung"; Click(b, "btnCheck_Click"); });
                    Dialogs.Call(frm, "mnu_SpecificationBooks_New_ItemClick", frm, null);
                    WhenShown<frmSpecification_Groups>(g => { C<Control>(g, "ptxtID").Text = "01"; C<Control>(g, "ptxtDescriptionLine1").Text = "Kessel"; Click(g, "btnCheck_Click"); });
                    Click(frm, "cmnuGroups_New_Click");
                    WhenShown<frmSpecification_SubGroups>(g => { C<Control>(g, "ptxtID").Text = "02"; C<Control>(g, "ptxtDescriptionLine1").Text = "Gas"; Click(g, "btnCheck_Click"); });
                    Click(frm, "cmnuSubGroups_New_Click");
                    // Inside the position dialog, a further dialog for the detail line is armed
                    // before btnNew1_Click. The position is checked only after that line has been
                    // saved.
                    WhenShown<frmSpecification_Positions>(p =>
                    {
                        C<Control>(p, "ptxtID").Text = "3";
                        C<Control>(p, "ptxtDescriptionLine1").Text = "Kessel montieren";
                        WhenShown<frmSpecification_PositionsDetails>(d =>
                        {
                            C<Control>(d, "ptxtDescriptionLine1").Text = "Montage";
                            C<Control>(d, "ptxtQuantity").Text = "2";
                            C<Control>(d, "ptxtMaterialPrice").Text = "10";
                            C<Control>(d, "ptxtPriceUnit").Text = "1";
                            Click(d, "btnCheck_Click");
                        });
                        Click(p, "btnNew1_Click");
                        Click(p, "btnCheck_Click");
                    });
                    Click(frm, "cmnuPositions_New_Click");
                    DataRow pos = ((DataTable)C<DevExpress.XtraGrid.GridControl>(frm, "gridControlPositions").DataSource).Rows[0];
                    // PosNr joins the group, subgroup and position numbers with spaces, so 01, 02
                    // and 3 give "01 02 3".
                    Assert.Equal("01 02 3", pos["PosNr"]);
                    Assert.Equal("Kessel montieren", pos["DescriptionLine1"]);
                    frm.Close();
                });
                Assert.Equal("Montage", Scalar(con, "SELECT DescriptionLine1 FROM tblSpecification_PositionsDetails WHERE IdBook='B1' AND GroupNumber='01' AND SubGroupNumber='02' AND PositionNumber='3' AND Line=1"));
                // Quantity 2 times material price 10 per price unit 1 gives the position's
                // material price of 20.
                Assert.Equal(20.0, Convert.ToDouble(Scalar(con, "SELECT MaterialPrice FROM tblSpecification_Positions WHERE IdBook='B1'")));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void StockTransfer_MovesTheQuantityBetweenStockRooms()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Two stock room constants exist: Nr 1 "Hauptlager" and Nr 2 "Wagen".
                Exec(con, "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('STOCK_0001','STOCK',1,'Hauptlager'), ('STOCK_0002','STOCK',2,'Wagen')");
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, PurchaseMeasure) VALUES ('A1','Kabel','m')");
                // A1 has 10 in room 1 and 5 in room HL. Room 2 has no row yet.
                Exec(con, "INSERT INTO tblArticles_Stock (IdCompany, IdArticle, IdStockRoom, Stock) VALUES (1,'A1','1',10), (1,'A1','HL',5)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var frm = AppRoutines.GetFormByName("frmStockTransfer", settings);
                    frm.Show();
                    C<Control>(frm, "ptxtArticleNr").Text = "A1";
                    // ArticleReadAndDisplay is called directly with Ignore. The grid's first row
                    // names room 1 by its lettering "Hauptlager".
                    Dialogs.Call(frm, "ArticleReadAndDisplay", ZallaFen.ExHandler.enuExHandling.Ignore);
                    Assert.Equal("Hauptlager", ((DataTable)C<DevExpress.XtraGrid.GridControl>(frm, "grdRecords").DataSource).Rows[0]["Stockroom"]);
                    C<Control>(frm, "cmbIdStockRoomFrom").Text = "1";
                    C<Control>(frm, "cmbIdStockRoomTo").Text = "2";
                    C<Control>(frm, "ptxtQuantity").Text = "4";
                    // Moving 4 from room 1 to room 2 leaves 10 - 4 = 6 in room 1. Room 2, which
                    // had no row, ends with 4.
                    Click(frm, "btnCheck_Click");
                    frm.Close();
                });
                Assert.Contains("Lagerumbuchung durchgeführt !", texts);
                Assert.Equal(6.0, Convert.ToDouble(Scalar(con, "SELECT Stock FROM tblArticles_Stock WHERE IdArticle='A1' AND IdStockRoom='1'")));
                Assert.Equal(4.0, Convert.ToDouble(Scalar(con, "SELECT Stock FROM tblArticles_Stock WHERE IdArticle='A1' AND IdStockRoom='2'")));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void InventoryBooking_CountedStockBecomesTheStockWhenMovedFromTheInventoryMenu()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, PurchaseMeasure, IdStockRoom) VALUES ('A1','Kabel','m','1')");
                Exec(con, "INSERT INTO tblArticles_Stock (IdCompany, IdArticle, IdStockRoom, Stock) VALUES (1,'A1','1',10)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // main is kept so that its inventory menu can be called after the booking
                    // screen is closed.
                    var main = new ZenlaVik.frmMain(settings);
                    var frm = AppRoutines.GetFormByName("frmInventoryBooking", settings);
                    frm.Show();
                    C<Control>(frm, "ptxtArticleNr").Text = "A1";
                    Click(frm, "ptxtArticleNr_Leave");
                    // The counted stock 8 goes into InventoryStock first, and the assertion just
                    // after confirms this before the carry-over.
                    C<Control>(frm, "ptxtInventoryStock").Text = "8";
                    Click(frm, "btnCheck_Click");
                    frm.Close();
                    Assert.Equal(8.0, Convert.ToDouble(Scalar(con, "SELECT InventoryStock FROM tblArticles_Stock WHERE IdArticle='A1' AND IdStockRoom='1'")));
                    // The inventory process carries 8 into Stock and resets InventoryStock to 0.
                    Click(main, "mnuInventory_Process_Click");
                });
                Assert.DoesNotContain(texts, t => t.Contains("MinimumStock")); // the clean-up after the carry-over runs
                Assert.Equal(8.0, Convert.ToDouble(Scalar(con, "SELECT Stock FROM tblArticles_Stock WHERE IdArticle='A1' AND IdStockRoom='1'")));
                Assert.Equal(0.0, Convert.ToDouble(Scalar(con, "SELECT InventoryStock FROM tblArticles_Stock WHERE IdArticle='A1' AND IdStockRoom='1'")));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void AssemblyPartAndBulkPrice_AreSavedForTheArticle()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // S1 is the set and T1 the part, with purchase price 2.5 per unit of 1.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, PurchasePrice, PurchasePriceUnit) VALUES ('S1','Set',0,1), ('T1','Teil',2.5,1)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var asm = (frmArticlesAssemblies)AppRoutines.GetFormByName("frmArticlesAssemblies", settings, "true");
                    asm.Show();
                    // ReadAndDisplayRecord loads S1 before editing. The part dialog then adds T1
                    // with quantity 3.
                    asm.ReadAndDisplayRecord("S1", ZallaFen.ExHandler.enuExHandling.Ignore);
                    Click(asm, "btnEdit_Click");
                    WhenShown<frmAssemblies_Article>(d => { C<Control>(d, "ptxtArticleNr").Text = "T1"; C<Control>(d, "ptxtQuantity").Text = "3"; Click(d, "btnOk_Click"); });
                    Click(asm, "btnAddArticle_Click");
                    Click(asm, "btnCheck_Click");
                    asm.Close();

                    var art = (frmArticles)AppRoutines.GetFormByName("frmArticles", settings);
                    art.Show();
                    art.ReadAndDisplayRecord("S1", ZallaFen.ExHandler.enuExHandling.Ignore);
                    // A bulk price from quantity 10 at 1.5 is added for S1 through btnNew2_Click
                    // on the article screen.
                    WhenShown<frmArticles_BulkPrices>(d => { C<Control>(d, "ptxtQuantityFrom").Text = "10"; C<Control>(d, "ptxtPrice").Text = "1.5"; Click(d, "btnCheck_Click"); });
                    Click(art, "btnNew2_Click");
                    art.Close();
                });
                // The assembly line is keyed by the set S1 and the part T1.
                Assert.Equal(3.0, Convert.ToDouble(Scalar(con, "SELECT Quantity FROM tblArticles_Assemblies WHERE IdArticle='S1' AND ArticleId='T1'")));
                Assert.Equal(1.5, Convert.ToDouble(Scalar(con, "SELECT Price FROM tblArticles_BulkPrices WHERE IdArticle='S1' AND QuantityFrom=10")));
                settings.CloseConnection();
            }
        }

        // A new bulk price has no address yet: its dialog opens without "Datensatz nicht gefunden".
        [Fact]
        public void BulkPriceNew_WithoutAddress_ShowsNoRecordNotFound()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('S1','Set')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.No, () =>
                {
                    var art = (frmArticles)AppRoutines.GetFormByName("frmArticles", settings);
                    art.Show();
                    art.ReadAndDisplayRecord("S1", ZallaFen.ExHandler.enuExHandling.Ignore);
                    // The dialog is cancelled at once, because only the messages raised while it
                    // opens matter here.
                    WhenShown<frmArticles_BulkPrices>(d => Click(d, "btnCancel_Click"));
                    Click(art, "btnNew2_Click");
                    art.Close();
                });
                Assert.DoesNotContain(texts, t => t.Contains("nicht gefunden"));
                settings.CloseConnection();
            }
        }

        // The sales price of a quantity comes from the steps saved "für Verkauf" in the Staffelpreise
        // dialog, not from a step saved "für Einkauf" only.
        [Fact]
        public void BulkPrice_ForSales_TakesTheSalesStepNotThePurchaseOnlyStep()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('S1','Set')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var art = (frmArticles)AppRoutines.GetFormByName("frmArticles", settings);
                    art.Show();
                    art.ReadAndDisplayRecord("S1", ZallaFen.ExHandler.enuExHandling.Ignore);
                    // Each step is quantity|price|check box name: 5 at 8 for sale, and 10 at 5 for
                    // purchase only.
                    foreach (string step in new[] { "5|8|pchkForSale", "10|5|pchkForPurchase" })
                    {
                        // v is declared inside the loop, so each lambda keeps its own step. Each
                        // iteration arms its own dialog because WhenShown handles a single form.
                        string[] v = step.Split('|');
                        WhenShown<frmArticles_BulkPrices>(d => { C<Control>(d, "ptxtQuantityFrom").Text = v[0]; C<Control>(d, "ptxtPrice").Text = v[1]; C<ZallaFen.Controls.IO.SDCheckBox>(d, v[2]).Checked = true; Click(d, "btnCheck_Click"); });
                        Click(art, "btnNew2_Click");
                    }
                    art.Close();
                });
                var bulks = new ZenlaVik.Tables.Articles_BulkPrices(settings.Connection) { ArticleId = "S1" };
                // For quantity 10, the lookup with true as its first argument returns 8 from the
                // step at 5. The step at 10 was saved for purchase only.
                Assert.Equal(8.0, bulks.GetBulkPrice(true, 10, "", DateTime.Today));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void ArticleScreen_AssemblyPurchasePrice_TakesThePartsPriceUnit()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // T1 costs 11.25 per price unit of 100, and S1 needs 4 of it.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, PurchasePrice, PurchasePriceUnit) VALUES ('S1','Set',0,1), ('T1','Schraube',11.25,100)");
                Exec(con, "INSERT INTO tblArticles_Assemblies (IdArticle, Line, ArticleId, Quantity) VALUES ('S1',1,'T1',4)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string text = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var art = (frmArticles)AppRoutines.GetFormByName("frmArticles", settings);
                    art.Show();
                    art.ReadAndDisplayRecord("S1", ZallaFen.ExHandler.enuExHandling.Ignore);
                    // The calculated price is 11.25 / 100 × 4 = 0.45 and is taken from the label's
                    // text.
                    text = C<Label>(art, "lblPurchasePriceCalculated").Text;
                    art.Close();
                });
                // CDouble parses the label text, so the check does not depend on how the label
                // formats the number.
                Assert.Equal(0.45, ZallaFen.DataHandler.CDouble(text));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void ArticleInfoCenter_ListsTheSalesMovements()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('A1','Rohr')");
                // One sales movement, with IsPurchase 0, of 3 pieces for A1 dated now.
                Exec(con, "INSERT INTO tblArticles_Movements (IdCompany, IdArticle, DateOfMovement, IsPurchase, Quantity, PriceUnit) VALUES (1,'A1',NOW(),0,3,1)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                int rows = -1;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    // The details screen takes an Articles table object that has already been read
                    // to A1.
                    var clsArticles = new ZenlaVik.Tables.Articles(settings.Connection);
                    clsArticles.Read("A1");
                    var frm = new frmArticlesDetails(settings, clsArticles);
                    frm.Show();
                    rows = ((DataTable)C<DevExpress.XtraGrid.GridControl>(frm, "grdDatas").DataSource).Rows.Count;
                    frm.Close();
                });
                // The texts must hold no MariaDB error about an unknown or ambiguous column, and
                // the grid must list the one movement.
                Assert.DoesNotContain(texts, t => t.Contains("Unknown column") || t.Contains("ambiguous"));
                Assert.Equal(1, rows);
                settings.CloseConnection();
            }
        }

        [Fact]
        public void AssembliesScreen_WithAssemblyFilter_StepsOnlyThroughArticlesWithAssembly()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('A1','a'), ('A2','b'), ('A3','c')");
                // A1 and A3 have parts; A2 appears only as a part.
                Exec(con, "INSERT INTO tblArticles_Assemblies (IdArticle, Line, ArticleId, Quantity) VALUES ('A1',1,'A2',1), ('A3',1,'A2',1)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                string ids = null;
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var asm = (frmArticlesAssemblies)AppRoutines.GetFormByName("frmArticlesAssemblies", settings, "true");
                    asm.Show();
                    asm.ReadAndDisplayRecord("A1", ZallaFen.ExHandler.enuExHandling.Ignore);
                    // Index 1 limits stepping to articles with an assembly. From A1, Next skips A2
                    // and reaches A3, and Previous returns to A1, which gives "A3A1".
                    C<DevExpress.XtraEditors.RadioGroup>(asm, "radioGroupArticleGroup").SelectedIndex = 1;
                    Click(asm, "btnNext_Click");
                    ids = Dialogs.Field<string>(asm, "sAssemblyID");
                    Click(asm, "btnPrevious_Click");
                    ids += Dialogs.Field<string>(asm, "sAssemblyID");
                    asm.Close();
                });
                Assert.Equal("A3A1", ids);
                settings.CloseConnection();
            }
        }

        [Fact]
        public void ArticleScreen_NeedsAnIdToSave_AndASavedArticleForDetails()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var art = AppRoutines.GetFormByName("frmArticles", settings);
                    art.Show();
                    // btnNew2_Click runs before any article exists and again right after New. Both
                    // give the "select or save" message, so the count is 2.
                    Click(art, "btnNew2_Click");
                    Click(art, "btnNew_Click");
                    Click(art, "btnNew2_Click");
                    // Clearing the ID makes Check stop with the required-field message for ID.
                    C<Control>(art, "ptxtId").Text = "";
                    Click(art, "btnCheck_Click");
                    art.Close();
                });
                Assert.Equal(2, texts.Count(t => t == "Bitte zuerst einen Artikel auswählen bzw. speichern!"));
                Assert.Contains(texts, t => t.StartsWith("Pflichtfeld nicht belegt \n Feld 'ID'"));
                // Summing both counts checks that neither a bulk price nor an article was stored.
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblArticles_BulkPrices")) + Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblArticles")));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void MinimumStock_ListsTheArticleBelowItsMinimum_AndDispoOrdersTheGap()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, IsSupplier) VALUES ('L1','Lieferant',1)");
                // A1 has minimum 5 and stock 4; B2 has minimum 1 and stock 10. Only A1 is expected
                // in the list.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, MinimumStock, MustHaveStock, IdSupplier1) VALUES ('A1','Kabel',5,1,'L1'), ('B2','Rohr',1,1,'L1')");
                Exec(con, "INSERT INTO tblArticles_Stock (IdCompany, IdArticle, IdStockRoom, Stock) VALUES (1,'A1','1',4), (1,'B2','1',10)");
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, CompanyName1) VALUES (1,15,1,'Kunde')");
                // The document of type 15 holds 3 of A1, 1 of them delivered, which leaves 2 open.
                Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, IdArticle, Quantity, QuantityDelivered) VALUES (1,15,1,1,'A1',3,1)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable detail = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Dialogs.Call(main, "mnuInventory_MinimumStock_ItemClick", main, null);
                    var frm = Application.OpenForms.OfType<frmArticleDispo>().Single();
                    DataRow row = ((DataTable)C<DevExpress.XtraGrid.GridControl>(frm, "grdRecords").DataSource).Rows.Cast<DataRow>().Single();
                    Assert.Equal("A1", row["ID"]);
                    // DispStock 2 is the stock 4 less the 2 still open. DispMinimumStock -3 is
                    // that 2 less the minimum 5.
                    Assert.Equal(2.0, Convert.ToDouble(row["DispStock"]));
                    Assert.Equal(-3.0, Convert.ToDouble(row["DispMinimumStock"]));
                    // The details dialog opens from Check on the list. Inside it, Purchase opens
                    // the quantity dialog, where 6 is ordered.
                    WhenShown<frmArticleDispo_Details>(d =>
                    {
                        WhenShown<frmArticleDispo_Quantity>(q => { C<Control>(q, "ptxtQuantity").Text = "6"; Click(q, "btnCheck_Click"); });
                        Click(d, "btnPurchase_Click");
                        // The details grid's table is kept after the purchase so that its lines
                        // can be checked after the dialogs close.
                        detail = (DataTable)C<DevExpress.XtraGrid.GridControl>(d, "grdRecords").DataSource;
                    });
                    Click(frm, "btnCheck_Click");
                    // A new search after ordering 6 lists nothing, so the ordered quantity now
                    // covers the gap.
                    Click(frm, "btnSearch_Click");
                    Assert.Empty(((DataTable)C<DevExpress.XtraGrid.GridControl>(frm, "grdRecords").DataSource).Rows);
                    frm.Close();
                }, 90, "frmDocsMerchandise");
                // The ordinal sort puts "+" before "-", which fixes the order of the two lines
                // compared.
                Assert.Equal(new[] { "+ Bestellung", "- Auftrag" }, detail.Rows.Cast<DataRow>().Select(r => (string)r["Description"]).OrderBy(x => x, StringComparer.Ordinal));
                // The purchase creates a document of type 50 for L1, the article's IdSupplier1.
                Assert.Equal("L1", Scalar(con, "SELECT IdAdress FROM tblDocs WHERE IdDocType=50"));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void SetupScreens_SaveArticleGroupsTypesRebatGroupsAndMetalPrices()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Material constant Nr 1 exists for the metal pricing screen.
                Exec(con, "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('MATERIALS_0001','MATERIALS',1,'Kupfer')");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.No, () =>
                {
                    var main = new ZenlaVik.frmMain(settings);
                    Click(main, "mnuDatas_ArticlesGroups_Click");
                    var grp = Application.OpenForms.OfType<frmArticleGroups>().Single();
                    // Group 10 is created through btnNew and subgroup 1010 through btnNew1. The
                    // lists then show one main group with 1010 selected below it.
                    WhenShown<frmArticleGroups_Details>(d => { C<Control>(d, "ptxtID").Text = "10"; C<Control>(d, "ptxtLettering").Text = "Rohre"; Click(d, "btnCheck_Click"); });
                    Click(grp, "btnNew_Click");
                    WhenShown<frmArticleGroups_Details>(d => { C<Control>(d, "ptxtID").Text = "1010"; C<Control>(d, "ptxtLettering").Text = "Kupferrohre"; Click(d, "btnCheck_Click"); });
                    Click(grp, "btnNew1_Click");
                    Assert.Equal(1, C<DevExpress.XtraEditors.ListBoxControl>(grp, "lstItems").ItemCount);
                    Assert.Equal("1010", C<DevExpress.XtraEditors.ListBoxControl>(grp, "listSubItems").SelectedValue);
                    grp.Close();

                    Dialogs.Call(main, "mnuSetup_ArticleTypes_ItemClick", main, null);
                    var types = Application.OpenForms.OfType<frmArticleTypes>().Single();
                    // This screen is driven through its real buttons. The first Check, with an
                    // empty description, gives the "Bezeichnung" message, and the second saves
                    // "Handelsware" as ID 1.
                    C<Button>(types, "btnNew").PerformClick();
                    C<Button>(types, "btnCheck").PerformClick();
                    C<Control>(types, "ptxtDescription").Text = "Handelsware";
                    C<Button>(types, "btnCheck").PerformClick();
                    types.Close();

                    Click(main, "mnuDatas_RebatGroups_Click");
                    var rebat = Application.OpenForms.OfType<frmRebatGroups>().Single();
                    Click(rebat, "btnNew_Click");
                    C<Control>(rebat, "ptxtGroupname").Text = "R1";
                    C<Control>(rebat, "ptxtAmount").Text = "12";
                    Click(rebat, "btnCheck_Click");
                    rebat.Close();

                    Dialogs.Call(main, "mnuSetup_ArticleMetalPricing_ItemClick", main, null);
                    var metal = Application.OpenForms.OfType<frmMetalPricing>().Single();
                    Click(metal, "btnNew_Click");
                    // A price of 8 per 1 is stored as PricePer100 800, that is 8 × 100.
                    C<Control>(metal, "ptxtPriceper1").Text = "8";
                    Click(metal, "btnCheck_Click");
                    metal.Close();
                });
                // The subgroup 1010 stores its parent 10 as its Grouping.
                Assert.Equal("10", Scalar(con, "SELECT Grouping FROM tblArticles_Groups WHERE ID='1010'"));
                Assert.Contains("Bitte eine Bezeichnung eingeben !", texts);
                Assert.Equal("Handelsware", Scalar(con, "SELECT Description FROM tblArticles_Types WHERE ID='1'"));
                Assert.Equal(12.0, Convert.ToDouble(Scalar(con, "SELECT Amount FROM tblRebatGroups WHERE Groupname='R1'")));
                Assert.Equal(800.0, Convert.ToDouble(Scalar(con, "SELECT PricePer100 FROM tblMetalPricing WHERE Materialnumber=1")));
                settings.CloseConnection();
            }
        }

        // The article's VAT list names each code's rate in the own company's country (Austria, setting 10 "Inland").
        [Fact]
        public void ArticleScreen_VatList_NamesTheOwnCountrysRates()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // Rates 1 and 2 of country Nr 40 are set to 20 and 10. Rates 3 and 4 keep 0.
                Exec(con, "UPDATE tblCountries SET VAT1=20, VAT2=10 WHERE Nr=40");
                // Setting 10 "Inland" maps VAT codes 1 and 2 to the country's rates.
                Exec(con, "INSERT INTO tblVAT_Settings (ID, ShortText, VATSetting1, VATSetting2) VALUES ('10', 'Inland', 1, 2)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable vat = null;
                Dialogs.Answer(DialogResult.OK, () =>
                {
                    var art = (frmArticles)AppRoutines.GetFormByName("frmArticles", settings);
                    art.Show();
                    vat = (DataTable)C<ZallaFen.Controls.IO.SDComboBox>(art, "pcmbVAT").DataSource;
                    art.Close();
                });
                // Each description is the code followed by the rate in the form "code - rate %",
                // for codes 1 to 4.
                Assert.Equal("1 - 20 %|2 - 10 %|3 - 0 %|4 - 0 %", string.Join("|", vat.Rows.Cast<DataRow>().Select(r => r["Description"])));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void ArticleScreen_SavesAMeasure_AndTheMatrixShowsTheSoldQuantity()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // "Rolle" is a measure constant that the measure dialog can pick.
                Exec(con, "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('MEASURE_0001','MEASURE',1,'Rolle')");
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1) VALUES ('A1','Kabel')");
                // A document of type 30 dated now with 4 of A1 provides the sold quantity for the
                // matrix.
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate) VALUES (1,30,1,NOW())");
                Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, IdArticle, Quantity) VALUES (1,30,1,1,'A1',4)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                DataTable matrix = null;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () =>
                {
                    new ZenlaVik.frmMain(settings);
                    var art = (frmArticles)AppRoutines.GetFormByName("frmArticles", settings);
                    art.Show();
                    art.ReadAndDisplayRecord("A1", ZallaFen.ExHandler.enuExHandling.Ignore);
                    // Rolle is added with factor 50 through btnNew1_Click.
                    WhenShown<frmArticles_Measures>(m => { C<Control>(m, "pcmbMeasure").Text = "Rolle"; C<Control>(m, "ptxtFactor").Text = "50"; Click(m, "btnCheck_Click"); });
                    Click(art, "btnNew1_Click");
                    WhenShown<frmArticles_Matrix>(m => matrix = (DataTable)C<DevExpress.XtraGrid.GridControl>(m, "grdRecords").DataSource);
                    Dialogs.Call(art, "barItemMatrix_ItemClick", art, null);
                    art.Close();
                });
                Assert.Equal(50.0, Convert.ToDouble(Scalar(con, "SELECT Factor FROM tblArticles_Measures WHERE IdArticle='A1' AND Measure='Rolle'")));
                // The matrix's "Gesamt" row has one column per year, named Year plus the year
                // number. The current year's column holds the 4 sold.
                Assert.Equal(4.0, Convert.ToDouble(matrix.Rows.Cast<DataRow>().Single(r => (string)r["Description"] == "Gesamt")["Year" + DateTime.Now.Year]));
                settings.CloseConnection();
            }
        }

        [Fact]
        public void PurchaseAdministration_TakesTheOrderIntoAGoodsReceipt_ThatRaisesTheRoomsStock()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, IsSupplier) VALUES ('L1','Lieferant GmbH',1)");
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, IdStockRoom) VALUES ('A1','Kabel','1')");
                Exec(con, "INSERT INTO tblArticles_Stock (IdCompany, IdArticle, IdStockRoom, Stock) VALUES (1,'A1','1',10)");
                // An order of type 50 from L1 with one article line: 5 of A1 at 2.5 per price unit
                // 1.
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, DocDate, IdAdress, CompanyName1) VALUES (1,50,1,NOW(),'L1','Lieferant GmbH')");
                Exec(con, "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress, CompanyName1) VALUES (1,50,1,'L1','Lieferant GmbH')");
                Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, PosNr, PosType, IdArticle, DescriptionLine1, Quantity, PriceUnit, PiecePrice) VALUES (1,50,1,1,'1','A','A1','Kabel',5,1,2.5)");
                ZenlaVik.AppSettings settings = Programs.StartMain();
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    var frm = new frmAdministrationPurchase(settings);
                    frm.Show();
                    // The second tab page is selected before the conversion is started.
                    C<DevExpress.XtraTab.XtraTabControl>(frm, "TabControlPurchase").SelectedTabPageIndex = 1;
                    // The conversion dialog is confirmed with its Check button.
                    WhenShown<frmDocs_Convert>(d => Click(d, "btnCheck_Click"));
                    Click(frm, "btnDocConvertTo_Click");
                    // ToList copies the open merchandise screens first, because disposing forms
                    // changes Application.OpenForms while it is being enumerated.
                    foreach (Form f in Application.OpenForms.OfType<frmDocsMerchandise>().ToList()) f.Dispose();
                    frm.Dispose();
                }, 90);
                // Exactly one type 57 document points back to order 1 of type 50.
                Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblDocs WHERE IdDocType=57 AND SourceIdDoc=1 AND SourceIdDocType=50")));
                // The receipt raises room 1 from 10 by 5 to 15.
                Assert.Equal(15.0, Convert.ToDouble(Scalar(con, "SELECT Stock FROM tblArticles_Stock WHERE IdArticle='A1' AND IdStockRoom='1'")));
                // Its movement is a purchase with the position's price and the room.
                Assert.Equal("1 2.5 1 L1", Scalar(con, "SELECT CONCAT_WS(' ', IsPurchase, PiecePrice, IdStockRoom, IdAdress) FROM tblArticles_Movements"));
                settings.CloseConnection();
            }
        }
    }
}
