/*
 * Drives the document archive and the e-invoice writer end to end against a freshly created
 * database. Each test seeds rows, calls the product's classes, answers any message boxes through
 * Dialogs.Answer, and then checks the stored rows, the files on disk or the written XML. The
 * archive tests follow one sequence. LinkExternalFile copies a file into the archive and adds its
 * attachment row. Locate makes that row current, and EditExternalFile locks it and makes a working
 * copy named after the lock id. A later call frees the lock and copies the edited file back. The
 * invoice tests read a document through DocsMerchandise and hand it to SDXMLInvoice, whose output
 * is checked as text or through namespace-free XPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Enterprise.Tests
{
    // 003 FENTEVO (archive, check out with a lock, check in) and 004 SDXMLInvoice (ebInterface)
    // through the product's classes on the fresh MariaDB schema.
    [Collection("Database")]
    public class DocumentsTests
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

        [Fact]
        public void Fentevo_ArchivesChecksOutAndChecksInAFile()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                string appPath = Programs.AppPath();
                // AppPath is static and shared by every DMSAppSettings, so it is set before the
                // settings object is built and before any archive call resolves a path.
                FENTEVO.DMSAppSettings.AppPath = appPath;
                var ini = new ZallaFen.IniFileHandler();
                // The ini path is joined by plain concatenation, so this relies on AppPath()
                // ending with a directory separator. The setting changed next lives in the handler
                // that the settings object is given.
                ini.Read(appPath + "ZenlaVik.ini");
                ini.SetValue("Program_StoreFilesInAppDirectory", true);
                // A non-admin user U1: the lock written at check-out must carry this user id.
                var settings = new FENTEVO.DMSAppSettings { Connection = con, IniFileHandler = ini, UserIsAdmin = false, UserId = "U1", UserFullName = "Tester" };
                string source = Path.Combine(appPath, "offer.txt");
                File.WriteAllText(source, "version 1");

                var files = new ZenlaVik.Tables.FileAttachments(con);
                // Key columns and their values are pipe-separated lists matched by position:
                // IdDoc=7, IdDocType=30, IdCompany=1. The returned path is the archived copy,
                // which must differ from the source yet hold its text.
                string archived = FENTEVO.DMSFunctions.LinkExternalFile(settings, files, source, "tblDocs", "IdDoc|IdDocType|IdCompany", "7|30|1", "Docs");
                Assert.NotEqual(source, archived);
                Assert.Equal("version 1", File.ReadAllText(archived));
                // Exactly one attachment row must exist for that key, and it stores the source's
                // bare file name, not its full path.
                var rows = files.Query("tblDocs", "IdDoc|IdDocType|IdCompany", "7|30|1");
                Assert.Equal(1, rows.Rows.Count);
                Assert.Equal("offer.txt", rows.Rows[0]["FileName"].ToString());

                // Check out: the lock is written and a working copy made (the viewer start may fail here).
                Assert.True(files.Locate(Convert.ToInt32(rows.Rows[0]["IdAuto"]), "tblDocs", "IdDoc|IdDocType|IdCompany", "7|30|1", ZenlaVik.Tables.FileAttachments.enuMoveDirections.MoveTo));
                // EditExternalFile gets no row id and works on the row Locate has just made
                // current, so the Locate with MoveTo must come first. OK answers whatever message
                // the check-out shows.
                Dialogs.Answer(DialogResult.OK, () => FENTEVO.DMSFunctions.EditExternalFile(settings, files), 30);
                var locked = files.Query("tblDocs", "", "7|30|1").Rows[0];
                // After check-out the row carries a non-empty lock id, the user id and IdState 1.
                // IdState goes back to 0 once the lock is freed.
                string guid = locked["LockID"].ToString();
                Assert.NotEqual("", guid);
                Assert.Equal("U1", locked["LockedUser"].ToString());
                Assert.Equal(1, Convert.ToInt32(locked["IdState"]));
                // The working copy's name ends in the lock id and keeps the .txt extension, so a
                // recursive search below AppPath must find exactly one such file.
                string[] copies = Directory.GetFiles(appPath, "*" + guid + ".txt", SearchOption.AllDirectories);
                Assert.Single(copies);
                // Any read-only attribute on the copy is cleared so that File.WriteAllText does
                // not throw while the test plays the user's edit.
                File.SetAttributes(copies[0], FileAttributes.Normal);
                File.WriteAllText(copies[0], "version 2");

                // Check in: Yes takes the edited copy over and frees the lock.
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () => FENTEVO.DMSFunctions.FreeExternalFile(settings, files, false), 30);
                // texts gathers every message box text shown during the call, so this proves the
                // lock question was asked and then answered Yes.
                Assert.Contains(texts, t => t.Contains("Sperre nun aufheben"));
                var freed = files.Query("tblDocs", "", "7|30|1").Rows[0];
                Assert.Equal("", freed["LockID"].ToString());
                Assert.Equal(0, Convert.ToInt32(freed["IdState"]));
                // Check-in copies the edited copy over the archived file and deletes the working
                // copy.
                Assert.Equal("version 2", File.ReadAllText(archived));
                Assert.False(File.Exists(copies[0]));
            }
        }

        // "Bearbeiten" on a file that the user has checked out: Yes takes the edited copy over and frees the lock.
        [Fact]
        public void Fentevo_EditAgainTakesTheEditedCopyOver()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                string appPath = Programs.AppPath();
                FENTEVO.DMSAppSettings.AppPath = appPath;
                var ini = new ZallaFen.IniFileHandler();
                ini.Read(appPath + "ZenlaVik.ini");
                ini.SetValue("Program_StoreFilesInAppDirectory", true);
                var settings = new FENTEVO.DMSAppSettings { Connection = con, IniFileHandler = ini, UserIsAdmin = false, UserId = "U1", UserFullName = "Tester" };
                string source = Path.Combine(appPath, "offer.txt");
                File.WriteAllText(source, "version 1");
                var files = new ZenlaVik.Tables.FileAttachments(con);
                string archived = FENTEVO.DMSFunctions.LinkExternalFile(settings, files, source, "tblDocs", "IdDoc|IdDocType|IdCompany", "7|30|1", "Docs");
                var rows = files.Query("tblDocs", "IdDoc|IdDocType|IdCompany", "7|30|1");
                Assert.True(files.Locate(Convert.ToInt32(rows.Rows[0]["IdAuto"]), "tblDocs", "IdDoc|IdDocType|IdCompany", "7|30|1", ZenlaVik.Tables.FileAttachments.enuMoveDirections.MoveTo));
                Dialogs.Answer(DialogResult.OK, () => FENTEVO.DMSFunctions.EditExternalFile(settings, files), 30);
                string guid = files.Query("tblDocs", "", "7|30|1").Rows[0]["LockID"].ToString();
                string[] copies = Directory.GetFiles(appPath, "*" + guid + ".txt", SearchOption.AllDirectories);
                Assert.Single(copies);
                File.SetAttributes(copies[0], FileAttributes.Normal);
                File.WriteAllText(copies[0], "version 2");

                // A second EditExternalFile on a row the same user already holds asks the same
                // question as FreeExternalFile. Answering Yes ends the same way: the lock id is
                // cleared, the archive holds version 2 and the copy is gone.
                List<string> texts = Dialogs.Answer(DialogResult.Yes, () => FENTEVO.DMSFunctions.EditExternalFile(settings, files), 30);
                Assert.Contains(texts, t => t.Contains("Sperre nun aufheben"));
                Assert.Equal("", files.Query("tblDocs", "", "7|30|1").Rows[0]["LockID"].ToString());
                Assert.Equal("version 2", File.ReadAllText(archived));
                Assert.False(File.Exists(copies[0]));
            }
        }

        [Fact]
        public void SDXMLInvoice_WritesEbInterfaceInvoice()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                // The biller is company 1's address F1, with tax id and IBAN, and the customer is
                // K100. Both are in country 40.
                Exec(con, "UPDATE tblCompanies SET IdAdress=@p0 WHERE ID='1'", "F1");
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, Street, Zip, City, IdCountry, TaxID, IBAN) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)", "F1", "Biller GmbH", "Hauptstr. 1", "1010", "Wien", "40", "ATU11111111", "AT611904300234573201");
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, Street, Zip, City, IdCountry, TaxID) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6)", "K100", "Kunde Huber KG", "Ring 5", "8010", "Graz", "40", "ATU22222222");
                Exec(con, "INSERT INTO tblVAT_Settings (ID, ShortText, VAT) VALUES (@p0,@p1,@p2)", "1", "20%", 20);
                // The document key is company 1, type 30, number 4711, and @p0 supplies both
                // DocDate and DeliveryDate. The recipient row repeats the same key.
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, IdDocSpecification, DocDate, DeliveryDate, IdAdress, CompanyName1, PaymentDays) VALUES (1,30,4711,0,@p0,@p0,'K100','Kunde Huber KG',14)", new DateTime(2024, 3, 1));
                Exec(con, "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress, IdCountry, CompanyName1) VALUES (1,30,4711,'K100','40','Kunde Huber KG')");
                // Line amounts are quantity times piece price: 3 x 12.5 = 37.50 and 2 x 40 =
                // 80.00, the two figures looked for in the XML.
                Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, PosNr, PosType, IdArticle, DescriptionLine1, Quantity, Measure, PiecePrice, IdVAT) VALUES (1,30,4711,1,'1.','A','A1','Schrauben',3,'Stk',12.5,1)");
                Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, PosNr, PosType, IdArticle, DescriptionLine1, Quantity, Measure, PiecePrice, IdVAT) VALUES (1,30,4711,2,'2.','A','A2','Montage',2,'h',40,1)");

                // Company 1 and document type 30 given here must match the seeded rows for
                // Read("4711") to find the document.
                var docs = new ZenlaVik.Tables.DocsMerchandise(con, null, 1, 30, false);
                Assert.True(docs.Read("4711"));
                // A fresh GUID-named file in the temp directory keeps runs from reading each
                // other's output.
                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
                bool ok = false;
                // CreateDocument runs inside Dialogs.Answer so any message box it shows is
                // answered OK. On failure, the collected message texts become the assertion's
                // message.
                List<string> texts = Dialogs.Answer(DialogResult.OK, () => ok = new ZallaFen.SDXMLInvoice(path, docs).CreateDocument(), 30);
                Assert.True(ok, string.Join(" | ", texts));
                string xml = File.ReadAllText(path);
                Assert.Contains("http://www.ebinterface.at/schema/6p0/", xml);
                Assert.Contains("<InvoiceNumber>4711</InvoiceNumber>", xml);
                Assert.Contains("Kunde Huber KG", xml);
                Assert.Contains("Schrauben", xml);
                Assert.Contains("37.50", xml);
                Assert.Contains("80.00", xml);
            }
        }

        // A rebate shown in the piece price: the stored price 80.00 is after 20 percent off, so the
        // line's unit price before the rebate is 100.00; a tax-free (0 percent) class's taxable
        // amount in the tax summary is its net, not NaN.
        [Fact]
        public void SDXMLInvoice_UnitPriceBeforeRebateAndTaxFreeClass()
        {
            using (MySqlConnection con = Programs.FreshDatabase())
            {
                Exec(con, "UPDATE tblCompanies SET IdAdress=@p0 WHERE ID='1'", "F1");
                // VAT classes 1 and 2 are 20 and 0 percent, and country 40 gets the same two
                // rates, so the second line falls into a zero-rate class.
                Exec(con, "UPDATE tblCountries SET VAT1=20, VAT2=0 WHERE ID='40'");
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, Street, Zip, City, IdCountry, TaxID, IBAN) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)", "F1", "Biller GmbH", "Hauptstr. 1", "1010", "Wien", "40", "ATU11111111", "AT611904300234573201");
                Exec(con, "INSERT INTO tblAdress (ID, CompanyName1, Street, Zip, City, IdCountry, TaxID) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6)", "K100", "Kunde Huber KG", "Ring 5", "8010", "Graz", "40", "ATU22222222");
                Exec(con, "INSERT INTO tblVAT_Settings (ID, ShortText, VAT) VALUES ('1','20%',20), ('2','0%',0)");
                // DocsShowRebatInPiecePrice=1 marks the stored piece prices as already including
                // each line's PlusMinusPercent.
                Exec(con, "INSERT INTO tblDocs (IdCompany, IdDocType, IdDoc, IdDocSpecification, DocDate, DeliveryDate, IdAdress, CompanyName1, PaymentDays, DocsShowRebatInPiecePrice) VALUES (1,30,4712,0,@p0,@p0,'K100','Kunde Huber KG',14,1)", new DateTime(2024, 3, 1));
                Exec(con, "INSERT INTO tblDocs_Recipients (IdCompany, IdDocType, IdDoc, IdAdress, IdCountry, CompanyName1) VALUES (1,30,4712,'K100','40','Kunde Huber KG')");
                // First line: 2 pieces at a stored 80 with -20 percent, so the unit price before
                // the rebate is 80 / (1 - 0.20) = 100.00 and the line amount is 2 x 80 = 160.00.
                // Second line: 1 piece at 50 in the 0 percent class, whose taxable amount must
                // come out as 50.00.
                Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, PosNr, PosType, IdArticle, DescriptionLine1, Quantity, Measure, PiecePrice, PlusMinusPercent, IdVAT) VALUES (1,30,4712,1,'1.','A','A1','Schrauben',2,'Stk',80,-20,1)");
                Exec(con, "INSERT INTO tblDocs_Details (IdCompany, IdDocType, IdDoc, Line, PosNr, PosType, IdArticle, DescriptionLine1, Quantity, Measure, PiecePrice, IdVAT) VALUES (1,30,4712,2,'2.','A','A2','Export',1,'Stk',50,2)");

                var docs = new ZenlaVik.Tables.DocsMerchandise(con, null, 1, 30, false);
                Assert.True(docs.Read("4712"));
                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
                bool ok = false;
                List<string> texts = Dialogs.Answer(DialogResult.OK, () => ok = new ZallaFen.SDXMLInvoice(path, docs).CreateDocument(), 30);
                Assert.True(ok, string.Join(" | ", texts));
                // The output is parsed and queried with local-name() so that each XPath step
                // matches whatever namespace the elements carry.
                var xml = new System.Xml.XmlDocument();
                xml.Load(path);
                Assert.Equal("100.00", xml.SelectSingleNode("//*[local-name()='ListLineItem'][1]/*[local-name()='UnitPrice']").InnerText);
                Assert.Equal("160.00", xml.SelectSingleNode("//*[local-name()='ListLineItem'][1]/*[local-name()='LineItemAmount']").InnerText);
                // Selects the TaxableAmount of the TaxItem whose TaxPercent reads exactly 0.00.
                var taxFree = xml.SelectSingleNode("//*[local-name()='Tax']/*[local-name()='TaxItem'][*[local-name()='TaxPercent']='0.00']/*[local-name()='TaxableAmount']");
                Assert.Equal("50.00", taxFree.InnerText);
                // The whole file is searched, so no other amount may carry NaN either.
                Assert.DoesNotContain("NaN", File.ReadAllText(path));
            }
        }
    }
}
