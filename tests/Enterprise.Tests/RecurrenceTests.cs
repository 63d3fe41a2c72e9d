using System;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // Issue 15: recurring documents (template doc types 85/86/87).
    [Collection("Database")]
    public class RecurrenceTests
    {
        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        [Fact]
        public void TemplateInvoice_MonthlyRecurrence_IsProcessedIntoInvoice()
        {
            using (var con = Programs.FreshDatabase())
            {
                ZenlaVik.AppSettings settings = Programs.StartMain();
                int company = ZallaFen.DataHandler.CInt(settings.IdCompany);
                DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                string info = new CalvoLia.MonthlyRecurrenceSettings(first, 3).GetValues(1, 1).GetSeriesInfo();
                new MySqlCommand("INSERT INTO tblDocs (IdCompany,IdDocType,IdDoc,DocDate,IdAdress,RecurrenceInfo) VALUES (@c,87,1,@d,'1000',@i);"
                    + "INSERT INTO tblDocs_Recipients (IdCompany,IdDocType,IdDoc,IdAdress,CompanyName1) VALUES (@c,87,1,'1000','Kunde')", con)
                { Parameters = { new MySqlParameter("@c", company), new MySqlParameter("@d", first), new MySqlParameter("@i", info) } }.ExecuteNonQuery();
                for (int m = 0; m < 3; m++)
                    new MySqlCommand("INSERT INTO tblDocs_Recurrences (IdCompany,IdDocType,IdDoc,PlanedDate) VALUES (@c,87,1,@d)", con)
                    { Parameters = { new MySqlParameter("@c", company), new MySqlParameter("@d", first.AddMonths(m)) } }.ExecuteNonQuery();

                Dialogs.Answer(DialogResult.Yes, () =>
                {
                    Assert.True(settings.DemoLicenceHandler("Dokumentvorlagen"));
                    var form = new ZenlaVik.frmDocs_TemplateProcess(settings);
                    form.Show();
                    object combo = form.GetType().GetField("cmbDocType", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    combo.GetType().GetProperty("SelectedValue").SetValue(combo, 87);
                    Call(form, "SearchRecords");
                    var records = (System.Data.DataTable)form.GetType().GetField("mdtblRecords", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Assert.Single(records.Rows);
                    Call(form, "btnCheck_Click", form, EventArgs.Empty);
                    form.Dispose();
                    // The recurrence dialog as the document screen opens it: 3 planned dates, 1 generated.
                    var doc = new ZenlaVik.Tables.DocsMerchandise(settings.Connection, settings.IdCompany, 87, settings.IniValues.Docs_CalculateDistinctSums);
                    doc.Read("1", ZallaFen.ExHandler.enuExHandling.StandardExHandling);
                    var dialog = new ZenlaVik.frmDocsMerchandise_Recurrences(settings, doc);
                    dialog.Show();
                    Func<string, string> text = name => ((Control)dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text;
                    Assert.Equal(new[] { "3", "1", "2" }, new[] { text("ptxtEntriesCount"), text("ptxtEntriesDoneCount"), text("ptxtEntriesOpenCount") });
                    dialog.Close();
                });
                Assert.Equal(1L, new MySqlCommand("SELECT COUNT(*) FROM tblDocs WHERE IdDocType=30", con).ExecuteScalar());
                settings.CloseConnection();
            }
        }
    }
}
