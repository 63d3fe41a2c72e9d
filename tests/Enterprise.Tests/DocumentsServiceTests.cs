/*
 * Drives the service order's head screen and the position editors of the document screen against a
 * freshly seeded database, one scenario per test. Each test builds a document screen, opens a
 * modal editor by calling the same handler a button or menu would, and fills and confirms that
 * editor inside DocumentsScreenTests.WithModal, which also collects the message box texts shown.
 * After the document is saved, the tests read the stored rows back with direct SQL or through a
 * freshly read document. Each test disposes the screen and closes the settings connection before
 * its database connection is disposed.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;
using ZenlaVik;

namespace Enterprise.Tests
{
    // The service order's head screen (frmDocsMerchandise_Service, doc type 20) and the special position editors that the
    // document screen opens (loan, specification, assembly parts, serial numbers), driven through their own handlers.
    [Collection("Database")]
    public class DocumentsServiceTests
    {
        /// <summary>
        /// Passed to RecordUpdate and Read so that a failed save or read raises an exception and
        /// fails the test, rather than being handled inside the screen.
        /// </summary>
        const ZallaFen.ExHandler.enuExHandling Throw = ZallaFen.ExHandler.enuExHandling.ThrowException;

        // Address 4711, VAT code 1 (20 %), articles A1 (100.00, purchase 60.00) and A2 (25.50, purchase 15.00).
        static void SeedData(MySqlConnection con)
        {
            // All three inserts go in one command, separated by semicolons. Both articles carry
            // VAT code 1, so every priced line in the tests has the same VAT rate.
            Exec(con, "INSERT INTO tblVAT_Settings (ID, ShortText, VAT) VALUES ('1', '20%', 20);" +
                "INSERT INTO tblAdress (ID, Matchcode, CompanyName1, Street, Zip, City, IdCountry) VALUES ('4711', 'HUBER', 'Huber GmbH', 'Hauptstraße 1', '1010', 'Wien', '40');" +
                "INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, SalesMeasure, SalesPriceFixed, PurchasePrice, PurchasePriceUnit) VALUES ('A1', 'Pumpe', 1, 'Stk', 100, 60, 1), ('A2', 'Ventil', 1, 'Stk', 25.5, 15, 1);");
        }

        /// <summary>
        /// Runs a statement or a semicolon-separated batch that returns no rows; the tests use it
        /// for seeding and for the one article update.
        /// </summary>
        static void Exec(MySqlConnection con, string sql) { new MySqlCommand(sql, con).ExecuteNonQuery(); }

        /// <summary>
        /// Goes through the shared helper in DocumentsScreenTests so that every test class reads
        /// single values the same way.
        /// </summary>
        static object Scalar(MySqlConnection con, string sql) => DocumentsScreenTests.Scalar(con, sql);

        // A new doc of the type for address 4711, its head confirmed in the head screen the type has.
        static frmDocsMerchandise NewDoc<THead>(AppSettings settings, int idDocType, Action<THead> head = null) where THead : Form
        {
            // The Tag names the doc type in the form "IdDocType=n", and it is set before
            // InitializeDatas runs.
            var frm = new frmDocsMerchandise(settings, idDocType) { Tag = "IdDocType=" + idDocType };
            // InitializeDatas has to run before RecordAdd, because RecordAdd is what opens the
            // head screen for the new doc.
            frm.InitializeDatas();
            // RecordAdd("4711") opens the head screen modally, and WithModal runs the lambda on it
            // while it is shown. The optional head callback fills fields first, then OK confirms
            // the head, so the returned screen holds an unsaved new doc.
            DocumentsScreenTests.WithModal<THead>(d => { head?.Invoke(d); Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty); }, () => frm.RecordAdd("4711"));
            return frm;
        }

        [Fact]
        public void ServiceOrder_HeadScreen_SavesTheServiceDataWithTheOrder()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // A fixed term date, so the stored DeliveryDate and TermDate can be compared
                // exactly with the value entered.
                var term = new DateTime(2026, 12, 20);
                frmDocsMerchandise frm = NewDoc<frmDocsMerchandise_Service>(settings, 20, d =>
                {
                    Dialogs.Call(d, "AdressReadAndDisplay"); // Enter in the preset address field reads the address
                    Dialogs.Field<Control>(d, "ptxtDescription").Text = "Pumpe undicht";
                    Dialogs.Field<ZallaFen.Controls.SDDateTimePicker>(d, "pdatTermDate").EditValue = term;
                    Dialogs.Field<Control>(d, "ptxtIdObject").Text = "7";
                });
                // Saves the doc; with no number in the tblDocs table for type 20 yet, the queries
                // below expect it as IdDoc 1.
                Assert.True(frm.RecordUpdate(Throw));
                Assert.Equal("Huber GmbH", Scalar(con, "SELECT CompanyName1 FROM tblDocs WHERE IdDocType=20 AND IdDoc=1"));
                // The term fills the empty delivery date; read back, the order holds its service data.
                Assert.Equal(term, Convert.ToDateTime(Scalar(con, "SELECT DeliveryDate FROM tblDocs WHERE IdDocType=20 AND IdDoc=1")));
                // A separate document object reads the order straight from the database, so the
                // assertions check what was stored and not what the open screen still holds.
                var doc = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, 1, 20, false);
                Assert.True(doc.Read(1, 20, "1", Throw));
                Assert.Equal("Pumpe undicht", doc.ServiceOrder.Description);
                Assert.Equal(term, Convert.ToDateTime(doc.ServiceOrder.TermDate));
                // The stored IdObject is read back as 7, the text typed into ptxtIdObject.
                Assert.Equal(7, Convert.ToInt32(doc.ServiceOrder.IdObject));
                // The screen's "Anlage" shows them again.
                string shown = null;
                // The menu handler reopens the head screen of the stored order. The description is
                // read from it, and Cancel closes it without changing the order.
                DocumentsScreenTests.WithModal<frmDocsMerchandise_Service>(d =>
                {
                    shown = Dialogs.Field<Control>(d, "ptxtDescription").Text;
                    Dialogs.Call(d, "btnCancel_Click", d, EventArgs.Empty);
                }, () => Dialogs.Call(frm, "cmnuEdit_Object_Click", frm, EventArgs.Empty));
                Assert.Equal("Pumpe undicht", shown);
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A stored order's "Anlage" edited again: the part (Teilobjekt, IdLine) chosen later is stored with the order.
        [Fact]
        public void ServiceOrder_HeadScreen_StoresAPartChosenLater()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                Exec(con, "INSERT INTO tblObjects (IdCompany, IdDocType, IdDoc, IdAdress, ObjectNumber, ObjectName) VALUES (1, 70, 1, '4711', 'OBJ-1', 'Heizung');" +
                    "INSERT INTO tblObjects_Details (IdCompany, IdDocType, IdDoc, Line, Description) VALUES (1, 70, 1, 1, 'Brenner'), (1, 70, 1, 2, 'Kessel')");
                AppSettings settings = Programs.StartMain();
                // The new order gets object 1 but no part, so IdLine is set only by the later
                // edit.
                frmDocsMerchandise frm = NewDoc<frmDocsMerchandise_Service>(settings, 20, d => Dialogs.Field<Control>(d, "ptxtIdObject").Text = "1");
                Assert.True(frm.RecordUpdate(Throw));
                var texts = DocumentsScreenTests.WithModal<frmDocsMerchandise_Service>(d =>
                {
                    DocumentsScreenTests.WithModal<frmObjectsDetailsSearching>(s =>
                    {
                        Dialogs.Field<Control>(s, "txtSuchfeld").Text = "Kessel";
                        Dialogs.Call(s, "btnSearch_Click", s, EventArgs.Empty);
                        Dialogs.Call(s, "btnCheck_Click", s, EventArgs.Empty);
                    }, () => Dialogs.Call(d, "btnSearchObjectDetails_Click", d, EventArgs.Empty));
                    Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty);
                }, () => Dialogs.Call(frm, "cmnuEdit_Object_Click", frm, EventArgs.Empty));
                // No message box at all means OK took the edited head without any complaint.
                Assert.Empty(texts);
                Assert.True(frm.RecordUpdate(Throw));
                Assert.Equal("1:2", Scalar(con, "SELECT CONCAT(IdObject, ':', IdLine) FROM tblDocs_Service WHERE IdDocType=20 AND IdDoc=1"));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A stored order's head opened again shows its term time as the time field takes it (08:00) and OK takes it without a box.
        [Fact]
        public void ServiceOrder_HeadScreen_ShowsTheStoredTermTimeAndTakesOk()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // The term time is typed as "08:00" on the new order, so reopening must give back
                // the same text and not a reformatted time.
                frmDocsMerchandise frm = NewDoc<frmDocsMerchandise_Service>(settings, 20, d => Dialogs.Field<Control>(d, "ptxtTermTime").Text = "08:00");
                Assert.True(frm.RecordUpdate(Throw));
                string shown = null;
                var texts = DocumentsScreenTests.WithModal<frmDocsMerchandise_Service>(d =>
                {
                    shown = Dialogs.Field<Control>(d, "ptxtTermTime").Text;
                    Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty);
                }, () => Dialogs.Call(frm, "cmnuEdit_Object_Click", frm, EventArgs.Empty));
                Assert.Equal("08:00", shown);
                // An empty list shows that OK accepted the unchanged time without any message box.
                Assert.Empty(texts);
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A time the head's Uhrzeit can't hold (25:99) is refused with the invalid-time message, not "No error description available".
        [Fact]
        public void ServiceOrder_HeadScreen_InvalidTermTimeNamesTheTime()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc<frmDocsMerchandise_Service>(settings, 20, d => Dialogs.Field<Control>(d, "ptxtTermTime").Text = "08:00");
                var texts = DocumentsScreenTests.WithModal<frmDocsMerchandise_Service>(d =>
                {
                    // "25:99" has both an hour and a minute out of range.
                    Dialogs.Field<Control>(d, "ptxtTermTime").Text = "25:99";
                    Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty);
                    // The refused OK leaves the head screen open, so it is closed here to let the
                    // call that opened it return.
                    d.Close();
                }, () => Dialogs.Call(frm, "cmnuEdit_Object_Click", frm, EventArgs.Empty));
                // The refusal message has to name the time as invalid.
                Assert.Contains(texts, t => t.Contains("keine gültige Uhrzeit"));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // The "Anlage" tab's part search finds the customer's object (its query joins tblAdress and tblObjects).
        [Fact]
        public void ServiceOrder_HeadScreen_ObjectPartSearchFindsTheObject()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                Exec(con, "INSERT INTO tblObjects (IdCompany, IdDocType, IdDoc, IdAdress, ObjectNumber, ObjectName) VALUES (1, 70, 1, '4711', 'OBJ-1', 'Heizung');" +
                    "INSERT INTO tblObjects_Details (IdCompany, IdDocType, IdDoc, Line, Description) VALUES (1, 70, 1, 1, 'Brenner')");
                AppSettings settings = Programs.StartMain();
                // The screen is built by hand instead of through NewDoc, because the head screen
                // must stay open for the search and then be cancelled, with no head confirmed.
                var frm = new frmDocsMerchandise(settings, 20) { Tag = "IdDocType=20" };
                frm.InitializeDatas();
                string obj = null;
                var texts = DocumentsScreenTests.WithModal<frmDocsMerchandise_Service>(d =>
                {
                    DocumentsScreenTests.WithModal<frmObjectsDetailsSearching>(s =>
                    {
                        // "Heizung" is the object's name, not a part's description, so the hit has
                        // to come through the object side of the search.
                        Dialogs.Field<Control>(s, "txtSuchfeld").Text = "Heizung";
                        Dialogs.Call(s, "btnSearch_Click", s, EventArgs.Empty);
                        Dialogs.Call(s, "btnCheck_Click", s, EventArgs.Empty);
                    }, () => Dialogs.Call(d, "btnSearchObjectDetails_Click", d, EventArgs.Empty));
                    obj = Dialogs.Field<Control>(d, "ptxtIdObject").Text;
                    Dialogs.Call(d, "btnCancel_Click", d, EventArgs.Empty);
                }, () => frm.RecordAdd("4711"));
                // A message containing "ambiguous" would mean the search query failed in the
                // database instead of returning the object.
                Assert.DoesNotContain(texts, t => t.Contains("ambiguous"));
                // Picking the hit writes the object's id, 1, into the head's object field.
                Assert.Equal("1", obj);
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // The head screen's own check of the address: an unknown and a blocked one are refused.
        [Fact]
        public void ServiceOrder_HeadScreen_RefusesUnknownOrBlockedAddress()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // Address 4712 exists but has IsObstructed set to 1. Address 0815 is never
                // inserted, so it is unknown.
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, IsObstructed) VALUES ('4712', 'Gesperrt KG', 1)");
                AppSettings settings = Programs.StartMain();
                var refused = new System.Collections.Generic.List<bool>();
                var frm = new frmDocsMerchandise(settings, 20) { Tag = "IdDocType=20" };
                frm.InitializeDatas();
                var texts = DocumentsScreenTests.WithModal<frmDocsMerchandise_Service>(d =>
                {
                    // The unknown id is tried first, then the blocked one, on the same open head
                    // screen.
                    foreach (string id in new[] { "0815", "4712" })
                    {
                        Dialogs.Field<Control>(d, "ptxtIdAdress").Text = id;
                        // The head's own RecordUpdate is called directly instead of OK, so a
                        // refusal comes back as false and the screen stays open for the next id.
                        refused.Add(!(bool)Dialogs.Call(d, "RecordUpdate"));
                    }
                    Dialogs.Call(d, "btnCancel_Click", d, EventArgs.Empty);
                }, () => frm.RecordAdd(""));
                // Both entries are true, so both saves were refused.
                Assert.Equal(new[] { true, true }, refused);
                Assert.Contains(texts, t => t.StartsWith("Datensatz nicht gefunden"));
                Assert.Contains(texts, t => t.StartsWith("Datensatz gesperrt"));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A wage ("loan") position: employee 0001 at 40.00 an hour, wage type 2 with factor 1.5 gives 60.00 an hour; 90 minutes are 90.00.
        [Fact]
        public void LoanPosition_PricesTheMinutesAtTheEmployeesWageRate()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // The wage type's factor is stored as the text '1.5' in Details, and the hourly
                // rate is 40 times that factor.
                Exec(con, "INSERT INTO tblEmployees (ID, Shortcut, Surname, CostingPerHour) VALUES ('0001', 'MB', 'Berger', 40);" +
                    "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering, Details) VALUES ('WAGETYPE2', 'WAGETYPE', 2, 'Überstunden', '1.5')");
                AppSettings settings = Programs.StartMain();
                // The loan editor is opened on a doc of type 10, whose head is confirmed in
                // frmDocsMerchandise_Datas.
                frmDocsMerchandise frm = NewDoc<frmDocsMerchandise_Datas>(settings, 10);
                string rate = "";
                DocumentsScreenTests.WithModal<frmDocsMerchandise_Loan>(l =>
                {
                    Dialogs.Field<Control>(l, "pcbiEmployees").Text = "0001";
                    Dialogs.Field<Control>(l, "pcbiWageTypes").Text = "2";
                    Dialogs.Call(l, "DisplaySalaryPerHour"); // as a changed employee or wage type does
                    rate = Dialogs.Field<Control>(l, "ptxtSalaryPerHour").Text;
                    Dialogs.Field<Control>(l, "ptxtSalaryMinutes").Text = "90";
                    Dialogs.Call(l, "RecalcPos"); // as changed minutes do
                    Dialogs.Call(l, "btnOk_Click", l, EventArgs.Empty);
                }, () => Dialogs.Call(frm, "cmnuAdd_Loan_Click", frm, EventArgs.Empty));
                // The rate is 40.00 × 1.5 = 60.00, shown with two decimals.
                Assert.Equal("60.00", rate);
                Assert.True(frm.RecordUpdate(Throw));
                // Ninety minutes are 1.5 hours, and 1.5 × 60.00 = 90.00, which appears in the
                // first two sums; the third sum is 0.
                Assert.Equal(new[] { 90.0, 90.0, 0.0 }, frm.DocsMerchandise.Sums(2));
                // Single fails unless the query for "L" finds exactly one position, the one the
                // loan editor added.
                var pos = ZallaFen.ParamString.FromDataRow(frm.DocsMerchandise.Details.Query("", "L").Rows.Cast<DataRow>().Single());
                // The position is stored as quantity 1 at a piece price of 90.00, with all of it
                // counted as wage (SalesPriceSalary).
                Assert.Equal(new[] { 1.0, 90.0, 90.0 }, new[] { "Quantity", "PiecePrice", "SalesPriceSalary" }.Select(f => Convert.ToDouble(pos.GetValue(f))));
                Assert.Equal("0001", pos.GetValue("IdEmployee").ToString());
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Booking in a purchase order's serial numbers: the form refuses fewer numbers than the quantity, then stores them with the order.
        [Fact]
        public void SerialNumbers_OfAPurchasePosition_AreStoredWithTheOrder()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // Only A1 is marked as needing serial numbers, so booking out asks for a number
                // for each piece of A1.
                Exec(con, "UPDATE tblArticles SET IsSerialnumberable=1 WHERE ID='A1'");
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc<frmDocsMerchandise_Datas>(settings, 50);
                // Adds article A1 with quantity 2.0 and type "A". The serial number form therefore
                // expects two numbers.
                Dialogs.Call(frm, "AddArticle", 0, "A1", 2.0, "A");
                // The order is saved first, so its position has the Line in tblDocs_Details that
                // the serial numbers are stored under.
                Assert.True(frm.RecordUpdate(Throw));
                var texts = DocumentsScreenTests.WithModal<frmDocsMerchandise_Serialnumbers>(f =>
                {
                    // This first OK is made with no numbers filled in, so it is refused with the
                    // count mismatch message and the form stays open.
                    Dialogs.Call(f, "btnOk_Click", f, EventArgs.Empty);
                    DataTable rows = Dialogs.Field<DataTable>(f, "dtDatas");
                    // The numbers are written straight into the form's data table, one row per
                    // piece.
                    rows.Rows[0]["Serialnumber"] = "SN-1";
                    rows.Rows[1]["Serialnumber"] = "SN-2";
                    Dialogs.Call(f, "btnOk_Click", f, EventArgs.Empty);
                }, () => Dialogs.Call(frm, "mnuDoc_BookOut_Click", frm, EventArgs.Empty));
                // Single shows that only the first OK raised a message. The message compares
                // quantity 2 with 0 correctly filled numbers.
                Assert.Equal("Die Anzahl der Mengen im " + frm.DocsMerchandise.DocText() + " (2) stimmen nicht mit den korrekt ausgefüllten Seriennummern (0) überein!", texts.Single());
                string line = Scalar(con, "SELECT Line FROM tblDocs_Details WHERE IdDocType=50").ToString();
                // The stored numbers come back joined with ", " in row order.
                Assert.Equal("SN-1, SN-2", frm.DocsMerchandise.GetSerialnumbersAsString(line));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A specification position: the catalogue position 01.01.001 (sales 150.00) with its wage (60 minutes at 50.00) and
        // material (2 x 10.00) lines, which the position copies and sums; the position's price enters the doc's sums.
        [Fact]
        public void SpecificationPosition_CopiesTheCatalogueLinesAndPricesThePosition()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                Exec(con, "INSERT INTO tblSpecification_Positions (IdBook, GroupNumber, SubGroupNumber, PositionNumber, PosNr, DescriptionLine1, Measure, Quantity, PiecePricePurchase, PiecePriceSales, CalculatedSurcharge)" +
                    " VALUES ('1', '01', '01', '001', '01.01.001', 'Rohrleitung verlegen', 'm', 1, 100, 150, 50);" +
                    "INSERT INTO tblSpecification_PositionsDetails (IdBook, GroupNumber, SubGroupNumber, PositionNumber, Line, Minutes, SalaryPrice, IdArticle, Quantity, MaterialPrice, PriceUnit)" +
                    " VALUES ('1', '01', '01', '001', 1, 60, 50, NULL, 0, 0, 1), ('1', '01', '01', '001', 2, 0, 0, 'A1', 2, 10, 1)");
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc<frmDocsMerchandise_Datas>(settings, 10);
                var texts = DocumentsScreenTests.WithModal<frmDocsMerchandise_Specifications>(f =>
                {
                    Dialogs.Field<Control>(f, "ptxtArticleNr").Text = "01.01.001";
                    // The Leave handler is called directly, as leaving the number field would, to
                    // load the catalogue position and its lines into the editor.
                    Dialogs.Call(f, "ptxtArticleNr_Leave", f, EventArgs.Empty);
                    Dialogs.Call(f, "btnOk_Click", f, EventArgs.Empty);
                }, () => Dialogs.Call(frm, "cmnuAdd_Specification_Click", frm, EventArgs.Empty));
                Assert.Empty(texts);
                Assert.True(frm.RecordUpdate(Throw));
                var pos = ZallaFen.ParamString.FromDataRow(frm.DocsMerchandise.Details.Query("", "X").Rows.Cast<DataRow>().Single());
                Assert.Equal("Rohrleitung verlegen", pos.GetValue("DescriptionLine1").ToString());
                // The piece price stays at the catalogue's 150.00, not the sum of its lines. The
                // lines give a wage part of 1 h × 50.00 = 50.00 and a material part of 2 × 10.00 =
                // 20.00.
                Assert.Equal(new[] { 1.0, 150.0, 50.0, 20.0 }, new[] { "Quantity", "PiecePrice", "SalesPriceSalary", "SalesPriceArticle" }.Select(f => Convert.ToDouble(pos.GetValue(f))));
                // Both catalogue lines are copied to tblDocs_Details_Specifications under the
                // position's SpecificationGuid, in line order.
                Assert.Equal("1,2", Scalar(con, "SELECT GROUP_CONCAT(Line ORDER BY Line) FROM tblDocs_Details_Specifications WHERE SpecificationGuid='" + pos.GetValue("SpecificationGuid") + "'"));
                Assert.Equal(150.0, frm.DocsMerchandise.Sums(2)[0]);
                // Commas are removed from the label text so that a thousands separator cannot
                // change the compared text.
                Assert.Equal("150.00", Dialogs.Field<Control>(frm, "lblSum").Text.Replace(",", ""));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // The assembly parts of an article position (button "Stückliste" of the position): a new version takes the article's
        // parts (2 x A1, 4 x A2) with their purchase and sales sums (180.00, 302.00), is stored with the position and prices it.
        [Fact]
        public void AssemblyParts_OfAPosition_AreStoredAndPriceThePosition()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // P1 is inserted without any prices of its own, so every price it gets comes from
                // its parts.
                Exec(con, "INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, SalesMeasure, PurchasePriceUnit) VALUES ('P1', 'Pumpenset', 1, 'Stk', 1);" +
                    "INSERT INTO tblArticles_Assemblies (IdArticle, Line, PosType, ArticleId, Pieces, Quantity) VALUES ('P1', 1, 'A', 'A1', 1, 2), ('P1', 2, 'A', 'A2', 1, 4)");
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc<frmDocsMerchandise_Datas>(settings, 10);
                Dialogs.Call(frm, "AddArticle", 0, "P1", 1.0, "A");
                string[] sums = null;
                string purchase = null;
                // Two different modal forms appear, the position editor and the assembly editor it
                // opens, so the handler works out which one it has from its type. DialogResult.No
                // answers the question box that follows.
                var texts = DocumentsScreenTests.WithModal<Form>(f =>
                {
                    if (f is frmDocsMerchandise_Details d)
                    {
                        // The parts button opens the assembly editor as a nested modal. That
                        // editor is handled by the other branch before this call returns.
                        Dialogs.Call(d, "btnAssembly_Click", d, EventArgs.Empty);
                        // The purchase field is read after the assembly editor has closed, so it
                        // shows the price taken from the parts.
                        purchase = Dialogs.Field<Control>(d, "ptxtPurchasePriceMisc1").Text.Replace(",", "");
                        Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty);
                    }
                    else if (f is frmDocsMerchandise_Assemblies a)
                    {
                        // The parts are summed from the seeded article prices. Purchase is 2 ×
                        // 60.00 + 4 × 15.00 = 180.00, and sales is 2 × 100.00 + 4 × 25.50 =
                        // 302.00.
                        sums = new[] { "txtPurchaseSum", "txtSalesSum" }.Select(c => Convert.ToDouble(Dialogs.Field<Control>(a, c).Text).ToString("0.00")).ToArray();
                        Dialogs.Call(a, "btnCheck_Click", a, EventArgs.Empty);
                    }
                }, () => Dialogs.Call(frm, "PosEdit", 0), DialogResult.No); // No: the position takes the on-screen sums
                Assert.Contains(texts, t => t.StartsWith("Wollen Sie die Position mit den Werten der Stückliste updaten ?"));
                Assert.Equal(new[] { "180.00", "302.00" }, sums);
                Assert.Equal("180.00", purchase);
                Assert.True(frm.RecordUpdate(Throw));
                // The position stores the number of the assembly version it uses. The query for
                // the copied parts is restricted to that version.
                object version = Scalar(con, "SELECT AssemblyVersion FROM tblDocs_Details WHERE IdDocType=10 AND IdArticle='P1'");
                // The parts are stored with the position in line order, keeping their quantities
                // of 2 and 4.
                Assert.Equal("A1x2,A2x4", Scalar(con, "SELECT GROUP_CONCAT(CONCAT(ArticleId, 'x', Quantity) ORDER BY Line) FROM tblDocs_Details_Assemblies WHERE IdArticle='P1' AND AssemblyVersion=" + version));
                frm.Dispose();
                settings.CloseConnection();
            }
        }
    }
}
