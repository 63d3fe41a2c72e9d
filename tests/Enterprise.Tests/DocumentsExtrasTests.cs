/*
 * Drives the side dialogs of the merchandise document screen frmDocsMerchandise against a fresh
 * database. SeedData adds VAT codes, two addresses and two articles, and NewDoc saves a document
 * of a given type with 2 pieces of each article. The tests then call a private menu or button
 * handler that shows a dialog modally. DocumentsScreenTests.WithModal acts on the modal form of
 * the given type while that handler runs, and Dialogs.Answer answers the program's questions and
 * returns their texts. Results are read from the tables through Scalar and from dialog fields by
 * name. In a fresh database the first document of each type gets IdDoc 1, which the SQL checks and
 * the seeded references rely on.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;
using ZenlaVik;

namespace Enterprise.Tests
{
    // The document screen's side windows: options, additional addresses, positions from another
    // document, associated data, the resource wizard, the info window and the payment dialog.
    [Collection("Database")]
    public class DocumentsExtrasTests
    {
        // Address 4711 (and 4712), VAT code 1 (20 %: the customer's VAT setting 10 maps it to the country's rate VAT1), articles A1 (100.00)
        // and A2 (25.50), as in DocumentsScreenTests.
        internal static void SeedData(MySqlConnection con)
        {
            // All statements run in one MySqlCommand. Both addresses belong to country 40 and VAT
            // setting 10, and both articles to VAT code 1, so every position here carries 20 %: A1
            // twice gives 200 net and 240 gross, the amount the payment tests use.
            new MySqlCommand("INSERT INTO tblVAT_Settings (ID, ShortText, VAT, VATSetting1) VALUES ('1', '20%', 20, 0), ('10', 'Inland', 0, 1);" +
                "UPDATE tblCountries SET VAT1=20 WHERE Nr=40;" +
                "INSERT INTO tblAdress (ID, Matchcode, CompanyName1, IdCountry, IdVAT) VALUES ('4711', 'HUBER', 'Huber GmbH', '40', '10'), ('4712', 'MAIER', 'Maier KG', '40', '10');" +
                "INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, SalesMeasure, SalesPriceFixed) VALUES ('A1', 'Pumpe', 1, 'Stk', 100), ('A2', 'Ventil', 1, 'Stk', 25.5);", con).ExecuteNonQuery();
        }

        // A saved document of the type for the address with article positions, through the document screen.
        internal static frmDocsMerchandise NewDoc(AppSettings settings, int idDocType, string idAdress, params string[] articles)
        {
            // The screen of the type is opened first; RecordAdd then shows the head data dialog
            // modally, and WithModal confirms it with OK straight away.
            frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, idDocType);
            DocumentsScreenTests.WithModal<frmDocsMerchandise_Datas>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () =>
            {
                frm.RecordAdd(idAdress);
                // Each article goes in as position i with quantity 2 and type A, so every document
                // made here holds 2 pieces per article; the stock tests rely on the -2 and +2 this
                // gives.
                for (int i = 0; i < articles.Length; i++) Dialogs.Call(frm, "AddArticle", i, articles[i], 2.0, "A");
                // The save must succeed; the form is returned still open and the caller disposes
                // it.
                Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
            });
            return frm;
        }

        /// <summary>
        /// Shorthand for DocumentsScreenTests.Scalar, which the asserts use to read single values
        /// from the tables.
        /// </summary>
        static object Scalar(MySqlConnection con, string sql) => DocumentsScreenTests.Scalar(con, sql);

        // Head data, "Zahlungsbedingung" with the program's variable {Nettotage}: the clear text beside it shows the days.
        [Fact]
        public void HeadData_PaymentTerms_ClearTextHasTheDaysFilledIn()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 10);
                string clear = null;
                DocumentsScreenTests.WithModal<frmDocsMerchandise_Datas>(d =>
                {
                    // Days and terms are both set before the clear text is read, so the clear text
                    // is the dialog's own result of putting 30 in place of {Nettotage}.
                    Dialogs.Field<Control>(d, "ptxtPaymentDays").Text = "30";
                    Dialogs.Field<Control>(d, "pcmbTermsOfPayment").Text = "Zahlbar innerhalb {Nettotage} Tagen ohne Abzug";
                    // Read before OK, while the dialog is still open.
                    clear = Dialogs.Field<Control>(d, "txtTermsofPaymentClearText").Text;
                    Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty);
                }, () =>
                {
                    // RecordAdd is what shows the head data dialog, so the first lambda runs
                    // during this call.
                    frm.RecordAdd("4711");
                    Dialogs.Call(frm, "AddArticle", 0, "A1", 2.0, "A");
                    Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                });
                Assert.Equal("Zahlbar innerhalb 30 Tagen ohne Abzug", clear);
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // "Optionen": Edit, tick "printed" and free status 1, OK: saved with the document and shown again.
        [Fact]
        public void Options_TickedFlags_AreSavedWithTheDocument()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc(settings, 10, "4711", "A1");
                var texts = DocumentsScreenTests.WithModal<frmDocsMerchandise_Options>(o =>
                {
                    // Edit comes first so the check boxes can be changed, and btnCheck_Click then
                    // stores them with the document.
                    Dialogs.Call(o, "btnEdit_Click", o, EventArgs.Empty);
                    Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(o, "pchkPrintoutOk").Checked = true;
                    Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(o, "pchkFreeStatus1").Checked = true;
                    Dialogs.Call(o, "btnCheck_Click", o, EventArgs.Empty);
                }, () => Dialogs.Call(frm, "mnuOptions_DocOptions_ItemClick", frm, null));
                // No message may come up while the options are saved.
                Assert.Empty(texts);
                // The comparison yields 1 only when both flags are set on the document NewDoc
                // saved.
                Assert.Equal(1, Convert.ToInt32(Scalar(con, "SELECT PrintoutOk=1 AND FreeStatus1=1 FROM tblDocs WHERE IdDocType=10 AND IdDoc=1")));
                frm.Dispose();
                frm = DocumentsScreenTests.OpenDocs(settings, 10);
                Assert.True(frm.ReadAndDisplayRecord(1, "1"));
                // A new options dialog on the re-read document, never shown, takes its check boxes
                // from frm.DocsMerchandise, so both ticks must have come back from the table.
                using (var again = new frmDocsMerchandise_Options(settings, frm.DocsMerchandise))
                    Assert.True(new[] { "pchkPrintoutOk", "pchkFreeStatus1" }.All(c => Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(again, c).Checked));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // "Optionen": Edit, tick "Gruppenzusammenst.", OK: the flag is saved with the document.
        [Fact]
        public void Options_TickedGroups_AreSavedWithTheDocument()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc(settings, 10, "4711", "A1");
                DocumentsScreenTests.WithModal<frmDocsMerchandise_Options>(o =>
                {
                    Dialogs.Call(o, "btnEdit_Click", o, EventArgs.Empty);
                    Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(o, "pchkDocsUseGroups").Checked = true;
                    Dialogs.Call(o, "btnCheck_Click", o, EventArgs.Empty);
                }, () => Dialogs.Call(frm, "mnuOptions_DocOptions_ItemClick", frm, null));
                // DocsUseGroups reads 1 once the tick has been saved with the offer.
                Assert.Equal(1, Convert.ToInt32(Scalar(con, "SELECT DocsUseGroups FROM tblDocs WHERE IdDocType=10 AND IdDoc=1")));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Head data closed with the save question answered Yes while the save fails (the address is blocked): the
        // dialog stays open with what was typed, and OK once the address is free saves it.
        [Fact]
        public void HeadData_ClosedWhileItsSaveFails_StaysOpen()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 10);
                bool open = false;
                DocumentsScreenTests.WithModal<frmDocsMerchandise_Datas>(d =>
                {
                    Dialogs.Field<Control>(d, "ptxtSubject").Text = "Pumpentausch";
                    // Blocking the address between typing and closing is what makes the save fail
                    // after the save question is answered Yes.
                    new MySqlCommand("UPDATE tblAdress SET IsObstructed=1 WHERE ID='4711'", con).ExecuteNonQuery();
                    Dialogs.Call(d, "btnCancel_Click", d, EventArgs.Empty);
                    // Visible shows whether the dialog stayed open after the failed save.
                    open = d.Visible;
                    new MySqlCommand("UPDATE tblAdress SET IsObstructed=0 WHERE ID='4711'", con).ExecuteNonQuery();
                    // With the address free again, OK saves what was typed into the document.
                    if (open) Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty);
                }, () => frm.RecordAdd("4711"));
                Assert.True(open);
                // CString turns the Subject value into a string for the comparison.
                Assert.Equal("Pumpentausch", ZallaFen.DataHandler.CString(frm.DocsMerchandise.Subject));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Options for a user without the right DOCS/Document_Options_Edit: the program's message, and the dialog closes.
        [Fact]
        public void Options_WithoutPermission_AreRefused()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // No rights are inserted for MM, so the option's permission check has nothing to
                // grant that user.
                new MySqlCommand("INSERT INTO tblEmployees (ID, Shortcut, Forename, Surname) VALUES ('MM', 'MM', 'Max', 'Maier')", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc(settings, 10, "4711", "A1");
                // The document was saved as the starting user; logging in as MM with an empty
                // password then switches the user whose rights the options menu checks.
                using (var login = new frmWelcome(settings)) Assert.True(login.CheckLogin("MM", ""));
                bool shown = false;
                // shown stays false unless an options dialog actually appears.
                var texts = DocumentsScreenTests.WithModal<frmDocsMerchandise_Options>(o => shown = true, () => Dialogs.Call(frm, "mnuOptions_DocOptions_ItemClick", frm, null));
                // Joining with | makes the assert demand exactly this one message.
                Assert.Equal("Keine Berechtigung zum Ausführen dieser Option !", string.Join("|", texts));
                Assert.False(shown);
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Rechnung booked through "Optionen" OK, then Dokument > Kopieren: the copy starts unbooked, and its OK books its own stock.
        [Fact]
        public void Copy_OfBookedInvoice_BooksItsOwnStock()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc(settings, 30, "4711", "A1");
                // Two rounds: the first books the invoice through the options OK, and the second
                // copies it first and then confirms the copy's options. The lambda reads the
                // captured loop variable while WithModal runs, so it sees 0 and then 1.
                for (int i = 0; i < 2; i++)
                    DocumentsScreenTests.WithModal<frmDocsMerchandise_Options>(o =>
                    {
                        Dialogs.Call(o, "btnEdit_Click", o, EventArgs.Empty);
                        Dialogs.Call(o, "btnCheck_Click", o, EventArgs.Empty);
                    }, () =>
                    {
                        if (i == 1) Dialogs.Call(frm, "mnuDoc_Copy_Click", frm, EventArgs.Empty);
                        Dialogs.Call(frm, "mnuOptions_DocOptions_ItemClick", frm, null);
                    });
                // One stock movement per invoice, IdDoc 1 for the original and 2 for the copy; "1"
                // alone would mean the copy never booked, and "1,1,2" would mean the original
                // booked twice.
                Assert.Equal("1,2", Scalar(con, "SELECT GROUP_CONCAT(IdDoc ORDER BY IdDoc) FROM tblArticles_Movements WHERE IdDocType=30").ToString());
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Head data (of the offer in edit), "Zusätzliche Adressen": delivery address 4712 linked with a remark, listed there, then
        // its remark edited: both saved with the offer.
        [Fact]
        public void AdditionalAdress_LinkedAndEditedInHeadData_IsSavedAndListed()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc(settings, 10, "4711", "A1");
                // The head data dialog is built on the saved offer without being shown; setting
                // frmMain links it to the document screen.
                var datas = new frmDocsMerchandise_Datas(settings, frm.DocsMerchandise, "4711") { frmMain = frm };
                System.Data.DataTable list = null;
                // The same handler serves both additional address dialogs: the new one, whose id
                // is empty, gets 4712, and the edited one keeps its id. Each pass appends
                // Lieferadresse, so after new and edit the description reads
                // LieferadresseLieferadresse.
                var texts = DocumentsScreenTests.WithModal<frmDocsMerchandise_AdditionalAdress>(a =>
                {
                    if (Dialogs.Field<Control>(a, "ptxtIdAdress").Text == "") Dialogs.Field<Control>(a, "ptxtIdAdress").Text = "4712";
                    Dialogs.Field<Control>(a, "ptxtDescription").Text += "Lieferadresse";
                    Dialogs.Call(a, "btnOk_Click", a, EventArgs.Empty);
                }, () =>
                {
                    // The offer is put into edit mode before the head data's buttons are used.
                    frm.RecordEdit();
                    Dialogs.Call(datas, "btnNew2_Click", datas, EventArgs.Empty);
                    // The grid's table is taken right after the new link, when it holds the one
                    // row for 4712.
                    list = (System.Data.DataTable)Dialogs.Field<DevExpress.XtraGrid.GridControl>(datas, "grdAdditionalAdresses").DataSource;
                    // Row 0 is focused so btnEdit2_Click edits the link just made.
                    Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(datas, "GridViewAdditionalAdresses").FocusedRowHandle = 0;
                    Dialogs.Call(datas, "btnEdit2_Click", datas, EventArgs.Empty);
                });
                // No message may come up through new and edit.
                Assert.Empty(texts);
                Assert.Equal("4712", list.Rows.Cast<System.Data.DataRow>().Single()["IdAdress"]);
                // Address and description as saved for company 1, type 10, IdDoc 1.
                Assert.Equal("4712 LieferadresseLieferadresse", Scalar(con, "SELECT CONCAT(IdAdress, ' ', Description) FROM tblDocs_AdditionalAdress WHERE IdCompany=1 AND IdDocType=10 AND IdDoc=1"));
                datas.Dispose();
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // "Positionen aus Dokument": the offer's positions A1, A2 found by its customer's name, taken into an order with A1, at their prices.
        [Fact]
        public void GetPositions_FromAnOffer_ArriveInTheOrder()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // The offer for 4711 with A1 and A2 is saved and its screen closed; the order for
                // 4712 holds only A1.
                NewDoc(settings, 10, "4711", "A1", "A2").Dispose();
                frmDocsMerchandise order = NewDoc(settings, 15, "4712", "A1");
                var texts = DocumentsScreenTests.WithModal<frmDocs_GetPositions>(g =>
                {
                    Dialogs.Field<DevExpress.XtraEditors.ComboBoxEdit>(g, "cmbDocType").SelectedItem = "Angebot";
                    // Huber is the name of address 4711, so the search finds that offer; btnCheck
                    // can take positions only after the search has run.
                    Dialogs.Field<Control>(g, "txtSearchValue").Text = "Huber";
                    Dialogs.Call(g, "btnSearch_Click", g, EventArgs.Empty);
                    Dialogs.Call(g, "btnCheck_Click", g, EventArgs.Empty);
                }, () => Dialogs.Call(order, "mnuInsert_CopyFromDoc_ItemClick", order, null));
                // The start question is the only message.
                Assert.Equal("Vorgang starten \n Den gewünschten Vorgang starten?", string.Join("|", texts));
                // Sorted by line: the order's own A1 comes first, then the offer's A1 and A2
                // appended after it.
                Assert.Equal("A1,A1,A2", Scalar(con, "SELECT GROUP_CONCAT(IdArticle ORDER BY Line) FROM tblDocs_Details WHERE IdDocType=15 AND IdDoc=1"));
                // The copies keep their sales price (the copy recalculates the price from it).
                Assert.Equal("100,100,25.5", Scalar(con, "SELECT GROUP_CONCAT(0+PiecePrice ORDER BY Line) FROM tblDocs_Details WHERE IdDocType=15 AND IdDoc=1"));
                // The screen's details in memory hold the three positions too, not just the table.
                Assert.Equal(3, order.DocsMerchandise.Details.Count2());
                order.Dispose();
                settings.CloseConnection();
            }
        }

        // Positions from a document with "only titles" ticked, where the offer has none: the program's "nothing selected" error, nothing copied.
        [Fact]
        public void GetPositions_NothingSelected_IsReported()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // This offer holds only the article A1 and no title, so selecting titles selects
                // nothing.
                NewDoc(settings, 10, "4711", "A1").Dispose();
                frmDocsMerchandise order = NewDoc(settings, 15, "4712", "A2");
                var texts = DocumentsScreenTests.WithModal<frmDocs_GetPositions>(g =>
                {
                    Dialogs.Field<DevExpress.XtraEditors.ComboBoxEdit>(g, "cmbDocType").SelectedItem = "Angebot";
                    Dialogs.Call(g, "btnSearch_Click", g, EventArgs.Empty);
                    // The link handler is called with null arguments.
                    Dialogs.Call(g, "lnkSelectTitles_LinkClicked", g, null);
                    Dialogs.Call(g, "btnCheck_Click", g, EventArgs.Empty);
                    // The dialog stays open after the error, so it is closed here to let the menu
                    // call return.
                    g.Close();
                }, () => Dialogs.Call(order, "mnuInsert_CopyFromDoc_ItemClick", order, null));
                // Two messages come up, and the second is the error.
                Assert.Equal(2, texts.Count);
                Assert.StartsWith("Kein Datensatz ausgewählt", texts[1]);
                // The order still holds only its own A2.
                Assert.Equal("A2", Scalar(con, "SELECT GROUP_CONCAT(IdArticle) FROM tblDocs_Details WHERE IdDocType=15"));
                order.Dispose();
                settings.CloseConnection();
            }
        }

        // "Verknüpfte Daten": the room booking and the appointment that refer to the offer are listed; the appointment deleted
        // there (confirmed) leaves the list and the table.
        [Fact]
        public void AssociatedDatas_ListTheOffersBookingAndAppointment_AndDeleteOne()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // A room booking and an appointment that refer to company 1, type 10, IdDoc 1,
                // which is the offer NewDoc saves next.
                new MySqlCommand("INSERT INTO tblRooms (ID, DescriptionLine1) VALUES ('R1', 'Saal');" +
                    "INSERT INTO tblRooms_Booking (IdRoom, ReferToIdCompany, ReferToIdDocType, ReferToIdDoc, DateOfBookingStart, DateOfBookingEnd) VALUES ('R1', 1, 10, 1, '2026-03-02 08:00', '2026-03-02 12:00');" +
                    "INSERT INTO tblAppointments (ID, Subject, ReferToIdCompany, ReferToIdDocType, ReferToIdDoc, Begins, Ends) VALUES ('T1', 'Aufmaß', 1, 10, 1, '2026-03-03 09:00', '2026-03-03 10:30')", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc(settings, 10, "4711", "A1");
                System.Data.DataTable rows = null, after = null;
                var texts = DocumentsScreenTests.WithModal<frmDocs_AssociatedDatas>(a =>
                {
                    var grid = Dialogs.Field<DevExpress.XtraGrid.GridControl>(a, "grdRecords");
                    // A copy is kept because the grid's data changes with the delete.
                    rows = ((System.Data.DataTable)grid.DataSource).Copy();
                    Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(a, "GridView1").FocusedRowHandle = 1; // rooms first, then appointments
                    Dialogs.Call(a, "btnDelete_Click", a, EventArgs.Empty);
                    after = (System.Data.DataTable)grid.DataSource;
                    a.Close();
                }, () => Dialogs.Call(frm, "mnuEdit_AssociatedDatas_ItemClick", frm, null));
                // Type, description and hours per row, room first: 08:00 to 12:00 makes 4 hours,
                // and 09:00 to 10:30 makes 1.5.
                Assert.Equal(new[] { "Raum: Saal, vom 02.03.2026 08:00 Uhr bis 02.03.2026 12:00 Uhr: 4", "Termin: Aufmaß von 09:00:00 bis 10:30:00 Uhr: 1.5" },
                    rows.Rows.Cast<System.Data.DataRow>().Select(r => r["Type"] + ": " + r["Description"] + ": " + r["Stunden"]));
                // The delete question is the only message.
                Assert.Single(texts);
                // Only the room row is left in the grid.
                Assert.Equal("Raum", after.Rows.Cast<System.Data.DataRow>().Single()["Type"]);
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblAppointments")));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // "Verknüpfte Daten": an object's booking for the offer is deleted there (confirmed) like a device's.
        [Fact]
        public void AssociatedDatas_DeleteAnObjectBooking()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // An object named Halle and a device movement flagged IsObject that books it for
                // the offer of company 1, type 10, IdDoc 1.
                new MySqlCommand("INSERT INTO tblObjects (IdCompany, IdDocType, IdDoc, ObjectName) VALUES (1, 70, 5, 'Halle');" +
                    "INSERT INTO tblInstruments_Movements (IdCompany, IdDocType, IdDoc, IsObject, ReferToIdCompany, ReferToIdDocType, ReferToIdDoc, DateOfBookingStart, DateOfBookingEnd) VALUES (1, 70, 5, 1, 1, 10, 1, '2026-03-02 08:00', '2026-03-02 12:00')", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc(settings, 10, "4711", "A1");
                string type = null;
                var texts = DocumentsScreenTests.WithModal<frmDocs_AssociatedDatas>(a =>
                {
                    // The object booking is the only row, so row 0 is focused.
                    Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(a, "GridView1").FocusedRowHandle = 0;
                    type = Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(a, "GridView1").GetFocusedRowCellValue("Type").ToString();
                    Dialogs.Call(a, "btnDelete_Click", a, EventArgs.Empty);
                    a.Close();
                }, () => Dialogs.Call(frm, "mnuEdit_AssociatedDatas_ItemClick", frm, null));
                Assert.Equal("Objekt", type);
                Assert.Single(texts);
                // The delete removes the movement row from the table.
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblInstruments_Movements")));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // "Dokumenten-Wizard" for the offer's day: the employee ADMIN (mornings, as an appointment) and the free room R1 ticked,
        // through to the end: the working time, the appointment and R1's booking refer to the offer.
        [Fact]
        public void Wizard_PlansTheTickedEmployeeAndRoomForTheOffer()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // Room R1 has no booking, so the wizard can plan it.
                new MySqlCommand("INSERT INTO tblRooms (ID, DescriptionLine1) VALUES ('R1', 'Saal')", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc(settings, 10, "4711", "A1");
                var texts = DocumentsScreenTests.WithModal<frmDocs_Wizard>(w =>
                {
                    var wizard = Dialogs.Field<DevExpress.XtraWizard.WizardControl>(w, "wizardControl1");
                    // Step 1 moves the wizard one page on before the choices are set.
                    Dialogs.Call(wizard, "Step", 1);
                    Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(w, "chkInstruments").Checked = false;
                    Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(w, "chkRooms").Checked = true;
                    Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(w, "chkAsAppointment").Checked = true;
                    // Today is the day the planning starts.
                    Dialogs.Field<DevExpress.XtraEditors.DateEdit>(w, "dateEditFrom").EditValue = DateTime.Today;
                    // Each grid sits on its own page: step on, focus its first row (ADMIN, then
                    // R1) and tick that row through the check handler.
                    foreach (string grid in new[] { "GridViewEmployees", "GridViewRooms" })
                    {
                        Dialogs.Call(wizard, "Step", 1);
                        Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(w, grid).FocusedRowHandle = 0;
                        Dialogs.Call(w, "checkEditGrid_CheckStateChanged", w, EventArgs.Empty);
                    }
                    for (int i = 0; i < 3; i++) Dialogs.Call(wizard, "Step", 1); // summary, completion page, finish
                    w.Close();
                }, () => Dialogs.Call(frm, "mnuEdit_DocsWizard_ItemClick", frm, null));
                Assert.Empty(texts);
                // R1's booking refers to company 1, type 10, IdDoc 1.
                Assert.Equal("R1 1 10 1", Scalar(con, "SELECT CONCAT(IdRoom, ' ', ReferToIdCompany, ' ', ReferToIdDocType, ' ', ReferToIdDoc) FROM tblRooms_Booking"));
                // ADMIN's working time refers to the offer and rounds to 4 hours.
                Assert.Equal("ADMIN 10 1 4", Scalar(con, "SELECT CONCAT(IdEmployee, ' ', ReferToIdDocType, ' ', ReferToIdDoc, ' ', ROUND(DurationInHours)) FROM tblEmployees_WorkingTimes"));
                // Planned as an appointment, the morning starts at 8:00 on the chosen day.
                Assert.Equal(DateTime.Today.AddHours(8), Scalar(con, "SELECT Begins FROM tblAppointments WHERE ReferToIdDocType=10 AND ReferToIdDoc=1"));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // "Info Fenster": the window inside the document screen lists the document's fields and values.
        [Fact]
        public void InfoWindow_ListsTheDocumentsFields()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc(settings, 10, "4711", "A1");
                // The check item is ticked before its click handler runs, and the handler then
                // opens the info window inside the screen.
                Dialogs.Field<DevExpress.XtraBars.BarCheckItem>(frm, "mnuOptions_InfoWin").Checked = true;
                Dialogs.Call(frm, "mnuOptions_InfoWin_Click", frm, null);
                // Single requires exactly one frmDocsInfos among the screen's controls.
                var info = frm.Controls.OfType<frmDocsInfos>().Single();
                var fields = (System.Data.DataTable)info.DataGridInfos.DataSource;
                // Feld holds the field names and Wert their values; CompanyName1 comes from
                // address 4711.
                Assert.Equal("Huber GmbH", fields.Select("Feld='CompanyName1'").Single()["Wert"]);
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Payment dialog, split mode (as the cash box closes a sale): 100.00 cash and 140.00 by card for the invoice's
        // 240.00; the invoice's vouchers take the two payments.
        [Fact]
        public void Payment_SplitIntoCashAndCard_IsBookedOnTheInvoicesVouchers()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // An invoice of type 30 for 4711 with A1 twice: 240.00 including 20 % VAT.
                frmDocsMerchandise invoice = NewDoc(settings, 30, "4711", "A1");
                // The dialog is built with 240.0 and never shown.
                var pay = new frmDocsPayment(settings, 240.0);
                var texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // The invoice's voucher is generated first, so GenerateSplitVouchers has the
                    // invoice's vouchers to book the parts on.
                    Dialogs.Call(invoice, "mnuDoc_GenerateVoucher_ItemClick", invoice, null);
                    // Load is called by hand because the dialog is never shown.
                    Dialogs.Call(pay, "frmDocsPayment_Load", pay, EventArgs.Empty);
                    // Payment type 0 with 100 and type 2 with 140 add up to 240, leaving nothing
                    // open.
                    foreach (var line in new[] { Tuple.Create(0, 100.0), Tuple.Create(2, 140.0) })
                    {
                        Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(pay, "pcmbPaymentType").SelectedValue = line.Item1;
                        Dialogs.Field<DevExpress.XtraEditors.CalcEdit>(pay, "ptxtPaymentPartAmount").EditValue = line.Item2;
                        Dialogs.Call(pay, "btnAdd_Click", pay, EventArgs.Empty);
                    }
                    // btnCheck1 confirms the split and fills lstPayments, which the next call
                    // books.
                    Dialogs.Call(pay, "btnCheck1_Click", pay, EventArgs.Empty);
                    AppRoutines.GenerateSplitVouchers(invoice.DocsMerchandise, pay.lstPayments, settings);
                });
                Assert.Empty(texts);
                // One voucher row per part in insert order, each written as type: rounded amount.
                Assert.Equal("0: 100,2: 140", Scalar(con, "SELECT GROUP_CONCAT(TypeOfBooking, ': ', ROUND(AmountOfPayment) ORDER BY IdAuto) FROM tblVouchers WHERE IdDocType=30"));
                pay.Dispose();
                invoice.Dispose();
                settings.CloseConnection();
            }
        }

        // The dialog's own checks: a split line without an amount, and confirming with 240.00 still open (answered No: stays open).
        [Fact]
        public void Payment_EmptyLine_AndOpenRest_AreReported()
        {
            using (var con = Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                var pay = new frmDocsPayment(settings, 240.0);
                var texts = Dialogs.Answer(DialogResult.No, () =>
                {
                    Dialogs.Call(pay, "frmDocsPayment_Load", pay, EventArgs.Empty);
                    // An amount of 0 counts as no data, so btnAdd_Click reports it.
                    Dialogs.Field<DevExpress.XtraEditors.CalcEdit>(pay, "ptxtPaymentPartAmount").EditValue = 0.0;
                    Dialogs.Call(pay, "btnAdd_Click", pay, EventArgs.Empty);
                    // Nothing has been added, so all 240 is still open; the question is answered
                    // No and ProcessAlternate returns false.
                    Assert.False((bool)Dialogs.Call(pay, "ProcessAlternate"));
                });
                Assert.Equal(new[] { "Bitte Daten eingeben !", "Es wurde noch nicht der komplette Betrag gebucht !" + Environment.NewLine + "Wollen Sie trotzdem fortfahren ?" }, texts);
                // lstPayments stays null because the split was never confirmed.
                Assert.Null(pay.lstPayments);
                pay.Dispose();
                settings.CloseConnection();
            }
        }
        // Single mode: 250.00 tendered by card for 240.00 books 240.00 with 10.00 change.
        [Fact]
        public void Payment_SingleOverpaid_BooksTheTotalAndGivesChange()
        {
            // Only the fresh database is needed; its connection is disposed at the end without
            // being used by name.
            using (Programs.FreshDatabase())
            {
                AppSettings settings = Programs.StartMain();
                var pay = new frmDocsPayment(settings, 240.0);
                var texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    Dialogs.Call(pay, "frmDocsPayment_Load", pay, EventArgs.Empty);
                    // EditValue 2 picks the card in single mode.
                    Dialogs.Field<DevExpress.XtraEditors.RadioGroup>(pay, "radioGroupPayment").EditValue = 2;
                    Dialogs.Field<Control>(pay, "ptxtPaymentAmount").Text = "250";
                    Dialogs.Call(pay, "btnCheck_Click", pay, EventArgs.Empty);
                });
                Assert.Empty(texts);
                // 250 tendered for 240 books 240 and gives 250 - 240 = 10 as change; the boxed
                // values must also match in type, an int and two doubles.
                Assert.Equal(new object[] { 2, 240.0, 10.0 }, new object[] { pay.miSelectedPayment, pay.mdblPaymentAmount, pay.mdblRestAmount });
                pay.Dispose();
                settings.CloseConnection();
            }
        }

        // The cash book's closings (Vouchers, "Kassaabschlüsse") in the info window: only the latest may be deleted.
        [Fact]
        public void CashBookClosings_OnlyTheLatestIsDeleted()
        {
            using (var con = Programs.FreshDatabase())
            {
                // Two closings for company 1, IdAuto 1 and 2, the second one the later.
                new MySqlCommand("INSERT INTO tblVouchersCashBook (IdCompany, DateOfCashBook, ValueSystem) VALUES (1, '2026-01-31', 100), (1, '2026-02-28', 250)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                var vouchers = new frmVouchers(settings);
                var texts = DocumentsScreenTests.WithModal<frmDocsInfos>(f =>
                {
                    var view = Dialogs.Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "GridView1");
                    view.FocusedRowHandle = 1; // newest first: the January closing
                    // Deleting the older closing is refused with the first message.
                    Dialogs.Call(f, "itemDeleteCashBook_Click", f, EventArgs.Empty);
                    view.FocusedRowHandle = 0;
                    // Row 0, the newest, is deleted once its question is answered.
                    Dialogs.Call(f, "itemDeleteCashBook_Click", f, EventArgs.Empty);
                }, () => Dialogs.Call(vouchers, "btnOldCashBooks_Click", vouchers, EventArgs.Empty));
                Assert.Equal("Sie können nur den jeweils letzten Abschluß löschen!", texts[0]);
                // The date in the expected question comes from DateTime's ToString in the current
                // culture, the same formatting the program's text is compared with.
                Assert.Equal("Wollen Sie den Abschluß vom " + new DateTime(2026, 2, 28) + " wirklich löschen ?", texts[1]);
                // Only IdAuto 1, the older closing, remains.
                Assert.Equal("1", Convert.ToString(Scalar(con, "SELECT GROUP_CONCAT(IdAuto) FROM tblVouchersCashBook")));
                vouchers.Dispose();
                settings.CloseConnection();
            }
        }

        // Fertigung > Fertigmeldung opens the document screen of type 23 (frmMain): titled by its type, saved in its
        // number range, printed with its template.
        [Fact]
        public void ReadyMessage_OfTheMenusType_IsTitledAndSaved()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc(settings, 23, "4711", "A1");
                // The title starts with the type's name and the first number of its range.
                Assert.StartsWith("Fertigmeldung 01-000001", frm.Text);
                Assert.Equal("man_mes", frm.DocsMerchandise.TemplateType);
                // A1 was saved as one detail of type 23, IdDoc 1.
                Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblDocs_Details WHERE IdDocType=23 AND IdDoc=1")));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Auftrag, Dokument > Exportieren > EDI Export: the EDI export screen opens with the order as its source and writes it as an EDI order confirmation (231).
        [Fact]
        public void ExportEDI_OpensTheEdiExportOfTheDocument()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                // Company 1 gets address 4712, a different one from the customer 4711.
                new MySqlCommand("UPDATE tblCompanies SET IdAdress='4712' WHERE ID=1", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc(settings, 15, "4711", "A1");
                string file = AppSettings.AppPath + "order.edi";
                var texts = DocumentsScreenTests.WithModal<frmExchangeEDI>(f =>
                {
                    Dialogs.Field<Control>(f, "ptxtExportFileId").Text = file;
                    // StartExport is called directly rather than through the dialog's button.
                    Dialogs.Call(f, "StartExport");
                    f.Close();
                }, () => Dialogs.Call(frm, "mnuDoc_ExportEDI_ItemClick", frm, null), DialogResult.OK);
                Assert.Contains("Datei wurde erfolgreich generiert !", texts);
                // The file is read in the system's default encoding and split at the apostrophe,
                // which ends each EDIFACT segment.
                string[] segments = System.IO.File.ReadAllText(file, System.Text.Encoding.Default).Split('\'');
                // The BGM segment carries code 231 and document number 1.
                Assert.Contains("BGM+231+1", segments);
                // Line item 1 names the article A1.
                Assert.Contains(segments, x => x.StartsWith("LIN+1+1+A1"));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Dokument > Exportieren > Dokument (XML): the document through its template as XML (the text control's XMLFormat).
        [Fact]
        public void ExportXML_WritesTheDocumentAsXml()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // Templates come from the Templates folder beside the test binaries; the trailing
                // slash matters because FieldsPath is built by appending to it.
                AppSettings.TemplatesPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates") + "/";
                AppSettings.FieldsPath = AppSettings.TemplatesPath + "Fields/";
                frmDocsMerchandise frm = NewDoc(settings, 10, "4711", "A1");
                string file = AppSettings.AppPath + "offer.xml";
                // ExportDocument writes the offer through the Standard template into the file and
                // must return true with no message.
                var texts = Dialogs.Answer(DialogResult.OK, () => Assert.True(AppRoutines.ExportDocument(frm.DocsMerchandise, "Standard", file, settings)));
                Assert.Empty(texts);
                // The file must load as XML and hold a p element containing Pumpe, A1's
                // description.
                Assert.Contains(System.Xml.Linq.XDocument.Load(file).Descendants("p"), p => p.Value.Contains("Pumpe"));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A position's rebate of 10 % shows negative in the position row; changing its quantity to 2 previews 180, not 220.
        [Fact]
        public void PositionRow_StoredRebate_PreviewsTheDiscountedPrice()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc(settings, 10, "4711", "A1");
                // Edit mode lets the position fields be changed.
                frm.RecordEdit();
                // The quantity changes after the rebate is set: 2 x 100 = 200, less 10 % gives
                // 180; 220 would mean the -10 had been added.
                Dialogs.Field<Control>(frm, "txtRebat").Text = "-10";
                Dialogs.Field<Control>(frm, "txtQuantity").Text = "2";
                // Formatting 180 with the same pattern in the current culture keeps the comparison
                // independent of the decimal and group separators.
                Assert.Equal(180.0.ToString("#,##0.00"), Dialogs.Field<Control>(frm, "txtPosPrice").Text);
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Gutschrift with A1 (2 pieces), "Als erledigt kennzeichnen" (serial number dialog OK): the goods come back into stock.
        [Fact]
        public void CreditNote_MarkedDone_BooksItsStockBackIn()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                // A credit note, type 35, with A1 twice.
                frmDocsMerchandise frm = NewDoc(settings, 35, "4711", "A1");
                DocumentsScreenTests.WithModal<frmDocsMerchandise_Serialnumbers>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty),
                    () => Dialogs.Call(frm, "mnuDoc_BookOut_Click", frm, EventArgs.Empty));
                // The two pieces booked back in raise the stock to 2.
                Assert.Equal(2.0, Convert.ToDouble(Scalar(con, "SELECT Stock FROM tblArticles WHERE ID='A1'")));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Rechnung with A1 (2 pieces) marked done (stock -2), Übernehmen > Gutschrift, the credit note marked done: its
        // goods come back into stock once (the invoice's booked flag is not the credit note's).
        [Fact]
        public void CreditNote_ConvertedFromAnInvoice_BooksItsStockBackIn()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise invoice = NewDoc(settings, 30, "4711", "A1");
                DocumentsScreenTests.WithModal<frmDocsMerchandise_Serialnumbers>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty),
                    () => Dialogs.Call(invoice, "mnuDoc_BookOut_Click", invoice, EventArgs.Empty));
                // The invoice marked done has taken the two pieces out.
                Assert.Equal(-2.0, Convert.ToDouble(Scalar(con, "SELECT Stock FROM tblArticles WHERE ID='A1'")));
                // No answers the conversion's questions, and frmDocs_Convert is confirmed as it
                // stands.
                Dialogs.Answer(DialogResult.No, () => DocumentsScreenTests.WithModal<frmDocs_Convert>(c => Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty), () => Assert.True(invoice.RecordConvertTo(35))));
                invoice.Dispose();
                frmDocsMerchandise credit = DocumentsScreenTests.OpenDocs(settings, 35);
                // The newest credit note is the one just converted from the invoice.
                Assert.True(credit.ReadAndDisplayRecord(1, Scalar(con, "SELECT MAX(IdDoc) FROM tblDocs WHERE IdDocType=35").ToString()));
                DocumentsScreenTests.WithModal<frmDocsMerchandise_Serialnumbers>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty),
                    () => Dialogs.Call(credit, "mnuDoc_BookOut_Click", credit, EventArgs.Empty));
                // -2 + 2 = 0 means the credit note booked its pieces back once; 2 would mean
                // twice, and -2 not at all.
                Assert.Equal(0.0, Convert.ToDouble(Scalar(con, "SELECT Stock FROM tblArticles WHERE ID='A1'")));
                credit.Dispose();
                settings.CloseConnection();
            }
        }

        // Lieferschein with A1 (2 pieces), Lieferscheinabrechnung (the note books -2 and is done), the invoice marked done:
        // the stock stays -2 (the delivery note booked it).
        [Fact]
        public void CollectedInvoice_MarkedDone_BooksNoStockAgain()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                NewDoc(settings, 25, "4711", "A1").Dispose();
                // The collecting dialog is built for address 4711 and never shown.
                var collect = new frmDocs_CollectPositions(settings) { mbDefaultIdAdress = "4711" };
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // Load is called by hand because the dialog is never shown.
                    Dialogs.Call(collect, "frmDocs_GetPositions_Load", collect, EventArgs.Empty);
                    // Yes answers its questions; btnCheck makes the invoice and keeps its number
                    // in mbGeneratedIdDoc.
                    Dialogs.Call(collect, "btnCheck_Click", collect, EventArgs.Empty);
                });
                frmDocsMerchandise invoice = DocumentsScreenTests.OpenDocs(settings, 30);
                Assert.True(invoice.ReadAndDisplayRecord(1, collect.mbGeneratedIdDoc.ToString()));
                DocumentsScreenTests.WithModal<frmDocsMerchandise_Serialnumbers>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty),
                    () => Dialogs.Call(invoice, "mnuDoc_BookOut_Click", invoice, EventArgs.Empty));
                // -2 is the delivery note's own booking; -4 would mean the invoice booked the
                // pieces again.
                Assert.Equal(-2.0, Convert.ToDouble(Scalar(con, "SELECT Stock FROM tblArticles WHERE ID='A1'")));
                invoice.Dispose();
                collect.Dispose();
                settings.CloseConnection();
            }
        }

        // Lieferschein with A1 (2 pieces at 100, 1 already delivered), Lieferscheinabrechnung summed per article: the
        // invoice line bills the open piece at the piece price 100.
        [Fact]
        public void CollectedInvoice_SummedPerArticle_KeepsThePiecePrice()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                NewDoc(settings, 25, "4711", "A1").Dispose();
                // One of the two pieces counts as delivered, which leaves one to bill.
                new MySqlCommand("UPDATE tblDocs_Details SET QuantityDelivered = 1 WHERE IdDocType = 25", con).ExecuteNonQuery();
                var collect = new frmDocs_CollectPositions(settings) { mbDefaultIdAdress = "4711" };
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    Dialogs.Call(collect, "frmDocs_GetPositions_Load", collect, EventArgs.Empty);
                    Dialogs.Field<DevExpress.XtraEditors.RadioGroup>(collect, "radioGroupKind").SelectedIndex = 2;
                    Dialogs.Call(collect, "btnCheck_Click", collect, EventArgs.Empty);
                });
                // One piece at 100, both rounded.
                Assert.Equal("1 100", Scalar(con, "SELECT CONCAT(ROUND(Quantity), ' ', ROUND(PiecePrice)) FROM tblDocs_Details WHERE IdDocType = 30 AND PosType = 'A'"));
                collect.Dispose();
                settings.CloseConnection();
            }
        }

        // An invoice marked done (A1 -2) paid in cash in its open item (Barzahlung) becomes a cash sale as frmVouchersDatas
        // converts it (ConvertTo 45, booking out): the goods are not booked a second time.
        [Fact]
        public void BookedInvoice_ConvertedToCashSale_BooksNoStockAgain()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise invoice = NewDoc(settings, 30, "4711", "A1");
                DocumentsScreenTests.WithModal<frmDocsMerchandise_Serialnumbers>(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty),
                    () => Dialogs.Call(invoice, "mnuDoc_BookOut_Click", invoice, EventArgs.Empty));
                // The stock after the invoice was marked done, which the conversion must leave as
                // it is.
                double booked = Convert.ToDouble(Scalar(con, "SELECT Stock FROM tblArticles WHERE ID='A1'"));
                // The invoice is loaded into a DocsMerchandise of company 1 and type 30, outside
                // the screen.
                var doc = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, 1, 30, false);
                doc.Read("1", ZallaFen.ExHandler.enuExHandling.Throw);
                // ConvertTo 45 with booking out must give a positive result.
                Assert.True(doc.ConvertTo(45, true, true, false) > 0);
                Assert.Equal(booked, Convert.ToDouble(Scalar(con, "SELECT Stock FROM tblArticles WHERE ID='A1'")));
                invoice.Dispose();
                settings.CloseConnection();
            }
        }

        // Auftrag with A1 (2 pieces), Übernehmen > Rechnung twice with 1 piece each (each makes its delivery note first):
        // the second delivery note books its piece too.
        [Fact]
        public void OrderInvoicedInTwoParts_BooksBothDeliveries()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise order = NewDoc(settings, 15, "4711", "A1");
                // Two conversions into invoices, each for one of the two pieces.
                for (int i = 0; i < 2; i++)
                    Dialogs.Answer(DialogResult.No, () => DocumentsScreenTests.WithModal<frmDocs_Convert>(c =>
                    {
                        // The first record's Delivery is set to 1, the part billed this time.
                        Dialogs.Field<System.Data.DataTable>(c, "mdtblRecords").Rows[0]["Delivery"] = 1.0;
                        Dialogs.Call(c, "btnCheck_Click", c, EventArgs.Empty);
                    }, () => order.RecordConvertTo(30)));
                // -2 means each partial delivery note booked its piece; -1 would mean the second
                // did not.
                Assert.Equal(-2.0, Convert.ToDouble(Scalar(con, "SELECT Stock FROM tblArticles WHERE ID='A1'")));
                order.Dispose();
                settings.CloseConnection();
            }
        }

        // Rechnung with its voucher (Dokument > Buchung erstellen), then Dokument > Löschen (confirmed): its voucher and recipient row go too.
        [Fact]
        public void Delete_OfInvoice_RemovesItsVoucherAndRecipient()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewDoc(settings, 30, "4711", "A1");
                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    Dialogs.Call(frm, "mnuDoc_GenerateVoucher_ItemClick", frm, null);
                    // The voucher exists before the delete.
                    Assert.Equal(1L, Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tblVouchers WHERE IdDocType=30")));
                    // The delete's question is answered Yes.
                    Dialogs.Call(frm, "mnuDoc_Delete_Click", frm, EventArgs.Empty);
                });
                // The three counts add up to 0: no voucher, recipient or document remains.
                Assert.Equal(0L, Convert.ToInt64(Scalar(con, "SELECT (SELECT COUNT(*) FROM tblVouchers) + (SELECT COUNT(*) FROM tblDocs_Recipients) + (SELECT COUNT(*) FROM tblDocs)")));
                frm.Dispose();
                settings.CloseConnection();
            }
        }
    }
}
