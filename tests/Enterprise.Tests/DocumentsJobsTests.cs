using System;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;
using ZenlaVik;

namespace Enterprise.Tests
{
    // Document jobs beside the document screen (issue 15): collecting delivery notes into an invoice.
    [Collection("Database")]
    public class DocumentsJobsTests
    {
        // Address 4711, articles A1 and A2 (as in DocumentsScreenTests).
        static void SeedData(MySqlConnection con)
        {
            new MySqlCommand("INSERT INTO tblVAT_Settings (ID, ShortText, VAT, Percentage) VALUES ('1', '20%', 20, 20);" +
                "INSERT INTO tblAdress (ID, Matchcode, CompanyName1, IdCountry) VALUES ('4711', 'HUBER', 'Huber GmbH', '40');" +
                "INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, SalesMeasure, SalesPriceFixed) VALUES ('A1', 'Pumpe', 1, 'Stk', 100), ('A2', 'Ventil', 1, 'Stk', 25.5);", con).ExecuteNonQuery();
        }

        // A document of the type for address 4711 with one article position, made through the document screen.
        static void NewDoc(AppSettings settings, int idDocType, string idArticle)
        {
            var frm = new frmDocsMerchandise(settings, idDocType) { Tag = "IdDocType=" + idDocType };
            frm.InitializeDatas();
            Dialogs.Answer(DialogResult.Yes, () =>
            {
                frm.RecordAdd("4711");
                Dialogs.Call(frm, "AddArticle", 0, idArticle, 2.0, "A");
                Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
            }, 60, "frmDocsMerchandise_Datas");
            frm.Dispose();
        }

        static object Scalar(MySqlConnection con, string sql)
        {
            return new MySqlCommand(sql, con).ExecuteScalar();
        }

        [Fact]
        public void CollectPositions_TwoDeliveryNotes_BecomeOneInvoice()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                NewDoc(settings, 25, "A1");
                NewDoc(settings, 25, "A2");
                settings.ImageList16 = new ImageList(); // as frmMain sets it
                // As the sales administration opens it: the address suggested, then "start" (answered Yes).
                var frm = new frmDocs_CollectPositions(settings) { mbDefaultIdAdress = "4711" };
                var texts = Dialogs.Answer(DialogResult.Yes, () =>
                {
                    Dialogs.Call(frm, "frmDocs_GetPositions_Load", frm, EventArgs.Empty);
                    Dialogs.Call(frm, "btnCheck_Click", frm, EventArgs.Empty);
                });
                Assert.Equal("Vorgang starten \n Den gewünschten Vorgang starten?", string.Join("|", texts));
                Assert.Equal("A1,A2", Scalar(con, "SELECT GROUP_CONCAT(IdArticle ORDER BY Line) FROM tblDocs_Details WHERE IdArticle<>'' AND IdDocType=30 AND IdDoc=" + frm.mbGeneratedIdDoc));
                frm.Dispose();
                settings.CloseConnection();
            }
        }
    }
}
