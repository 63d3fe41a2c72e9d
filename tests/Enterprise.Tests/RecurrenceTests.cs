/*
 * Integration tests for recurring documents, driven through the program's own forms against a
 * fresh database. The first test goes end to end. It defines a monthly series on a type 87
 * template while the template is saved, then checks the planned dates in tblDocs_Recurrences. It
 * then runs the template processing screen and checks that one document of type 30 was made and
 * that the dialog counts match. The second test drives the recurrence dialog alone and checks that
 * an end date survives a later pattern change. Private members are reached by reflection, so
 * renaming a control or handler breaks these tests at run time.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // Recurring documents (template doc types 85/86/87).
    [Collection("Database")]
    public class RecurrenceTests
    {
        /// <summary>
        /// Finds a non-public instance method by name and invokes it. If no such method exists,
        /// GetMethod returns null and the call fails with a NullReferenceException. An exception
        /// thrown inside the method arrives wrapped in a TargetInvocationException.
        /// </summary>
        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        [Fact]
        public void TemplateInvoice_MonthlyRecurrence_IsProcessedIntoInvoice()
        {
            // The address 4711 must exist before the template is saved, because RecordAdd below
            // takes it as the document's address.
            using (var con = Programs.FreshDatabase())
            {
                new MySqlCommand("INSERT INTO tblAdress (ID, Matchcode, CompanyName1) VALUES ('4711', 'HUBER', 'Huber GmbH')", con).ExecuteNonQuery();
                ZenlaVik.AppSettings settings = Programs.StartMain();
                // The series starts on the 1st of the current month. Its first date is therefore
                // already due, and the processing step below has exactly one date to turn into a
                // document.
                DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                // The template invoice as the main window opens it; its head data dialog defines the series
                // (monthly on the 1st, three times) in the recurrence dialog, and saving plans its dates.
                DocumentsScreenTests.WithModal<Form>(f =>
                {
                    // WithModal hands over each modal form that the save path opens, so the
                    // recurrence dialog and the head data dialog are told apart by type.
                    if (f is CalvoLia.RecurrenceForm)
                    {
                        // Index 2 is the monthly pattern that the series uses. The second test
                        // uses index 1 together with a weekday box for its weekly series.
                        Dialogs.Field<DevExpress.XtraEditors.RadioGroup>(f, "radioGroupTyps").SelectedIndex = 2;
                        Dialogs.Field<DevExpress.XtraEditors.DateEdit>(f, "dateEditStart").DateTime = first;
                        foreach (var (name, value) in new[] { ("txtOccurentCount", "3"), ("txtWeeklyDay", "1"), ("txtWeeklyMonth", "1") })
                            Dialogs.Field<Control>(f, name).Text = value;
                        Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(f, "chkMonthlyDay").Checked = true;
                        // btnCheck_Click accepts the dialog with the values set above: three
                        // occurrences, day 1.
                        Dialogs.Call(f, "btnCheck_Click", f, EventArgs.Empty);
                    }
                    else if (f is ZenlaVik.frmDocsMerchandise_Datas)
                    {
                        // The user's path: the template's head data dialog offers its "Vorlage Definition" button on "Sonstiges".
                        Dialogs.Field<DevExpress.XtraTab.XtraTabControl>(f, "xtraTabControl1").SelectedTabPage = Dialogs.Field<DevExpress.XtraTab.XtraTabPage>(f, "TabPageOthers");
                        // If the button is hidden on "Sonstiges", the test fails here rather than
                        // at the click.
                        Assert.True(Dialogs.Field<Control>(f, "btnTemplateDefinition").Visible);
                        Dialogs.Call(f, "btnTemplateDefinition_Click", f, EventArgs.Empty);
                        // OK is pressed only after the series is defined, so saving the head data
                        // also saves the planned dates.
                        Dialogs.Call(f, "btnOk_Click", f, EventArgs.Empty);
                    }
                }, () =>
                {
                    var docs = DocumentsScreenTests.OpenDocs(settings, 87);
                    docs.RecordAdd("4711");
                    // The save must return true; with ThrowException a failing save also stops the
                    // test.
                    Assert.True(docs.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                    docs.Dispose();
                });
                // MySQL returns COUNT(*) as a 64-bit value, so the expected value is written as 3L
                // for Assert.Equal to match it. The count is three dates, each on day 1.
                Assert.Equal(3L, new MySqlCommand("SELECT COUNT(*) FROM tblDocs_Recurrences WHERE IdDocType=87 AND IdDoc=1 AND DAY(PlanedDate)=1", con).ExecuteScalar());

                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    // The demo licence check for "Dokumentvorlagen" must pass before the
                    // processing screen is opened.
                    Assert.True(settings.DemoLicenceHandler("Dokumentvorlagen"));
                    var form = new ZenlaVik.frmDocs_TemplateProcess(settings);
                    form.Show();
                    object combo = form.GetType().GetField("cmbDocType", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    // The screen's doc type combo is private, so the value 87 is set through
                    // reflection before searching.
                    combo.GetType().GetProperty("SelectedValue").SetValue(combo, 87);
                    Call(form, "SearchRecords");
                    var records = (System.Data.DataTable)form.GetType().GetField("mdtblRecords", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    // Only the one saved template is due, so the search must yield exactly one
                    // row.
                    Assert.Single(records.Rows);
                    Call(form, "btnCheck_Click", form, EventArgs.Empty);
                    form.Dispose();
                    // The recurrence dialog as the document screen opens it: 3 planned dates, 1 generated.
                    var doc = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, settings.IdCompany, 87, settings.IniValues.Docs_CalculateDistinctSums);
                    doc.Read("1", ZallaFen.ExHandler.enuExHandling.StandardExHandling);
                    var dialog = new ZenlaVik.frmDocsMerchandise_Recurrences(settings, doc);
                    dialog.Show();
                    Func<string, string> text = name => ((Control)dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text;
                    // 3 planned dates, of which 1 has been processed, leave 3 − 1 = 2 open.
                    Assert.Equal(new[] { "3", "1", "2" }, new[] { text("ptxtEntriesCount"), text("ptxtEntriesDoneCount"), text("ptxtEntriesOpenCount") });
                    dialog.Close();
                });
                // One invoice made, and the template remembers its last recurrence.
                Assert.Equal("1|1", new MySqlCommand("SELECT CONCAT((SELECT COUNT(*) FROM tblDocs WHERE IdDocType=30), '|', (SELECT COUNT(*) FROM tblDocs WHERE IdDocType=87 AND LastRecurrenceDate IS NOT NULL))", con).ExecuteScalar());
                // The program's own connection is closed before the using block disposes the test
                // connection.
                settings.CloseConnection();
            }
        }

        // A series that ends on a date: the end date the user picked stays when the pattern is
        // switched afterwards, and the weekly series is built up to it.
        [Fact]
        public void Recurrence_PickedEndDateStaysWhenThePatternChanges()
        {
            DateTime end = new DateTime(2024, 1, 31);
            CalvoLia.RecurrenceInfo info = null;
            Dialogs.Answer(DialogResult.OK, () =>
            {
                using (var f = new CalvoLia.RecurrenceForm(""))
                {
                    f.Show();
                    // 2024-01-01 is a Monday, so the first Monday of the series is the start date
                    // itself.
                    Dialogs.Field<DevExpress.XtraEditors.DateEdit>(f, "dateEditStart").DateTime = new DateTime(2024, 1, 1);
                    Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(f, "checkEditEndsOn").Checked = true;
                    Dialogs.Field<DevExpress.XtraEditors.DateEdit>(f, "dateEditEndsOn").DateTime = end;
                    // The pattern switches to weekly only after the end date is set. This is the
                    // order whose effect on the end date the test checks.
                    Dialogs.Field<DevExpress.XtraEditors.RadioGroup>(f, "radioGroupTyps").SelectedIndex = 1;
                    Dialogs.Field<DevExpress.XtraEditors.CheckEdit>(f, "chkMonday").Checked = true;
                    Dialogs.Call(f, "btnCheck_Click", f, EventArgs.Empty);
                    info = f.RecurrenceInfo;
                }
            });
            Assert.Equal(end, info.EndDate);
            // The Mondays from the 1st to the 31st fall on the 1st, 8th, 15th, 22nd and 29th,
            // which gives 5 values.
            Assert.Equal(5, CalvoLia.RecurrenceHelper.GetRecurrenceValues(info.SeriesInfo).Values.Count);
        }
    }
}
