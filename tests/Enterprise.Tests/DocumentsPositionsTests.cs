using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;
using ZenlaVik;

namespace Enterprise.Tests
{
    // Document positions: titles, articles, text lines and title sums added through the document screen's
    // insert menu, each answered in its own position editor (frmDocsMerchandise_Title/_TitleSum/_Details).
    [Collection("Database")]
    public class DocumentsPositionsTests
    {
        // Address 4711 with the VAT setting 10 that maps the articles' codes 1 and 2 to the VAT codes 1 (20 %) and 2 (10 %);
        // articles A1 (code 1, 80.00 + 25 % = 100.00) and A2 (code 2, 20.00 + 25 % = 25.00).
        static void SeedData(MySqlConnection con)
        {
            new MySqlCommand("INSERT INTO tblVAT_Settings (ID, ShortText, VAT, VATSetting1, VATSetting2) VALUES ('1', '20%', 20, 0, 0), ('2', '10%', 10, 0, 0), ('10', 'Inland', 0, 1, 2);" +
                "UPDATE tblCountries SET VAT1=20, VAT2=10 WHERE Nr=40;" +
                "INSERT INTO tblAdress (ID, Matchcode, CompanyName1, Street, Zip, City, IdCountry, IdVAT) VALUES ('4711', 'HUBER', 'Huber GmbH', 'Hauptstraße 1', '1010', 'Wien', '40', '10');" +
                "INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, SalesMeasure, SalesPriceUnit, PurchasePrice, SalesPriceCalculated, SalesPriceFixed) VALUES ('A1', 'Pumpe', 1, 'Stk', 1, 80, 100, 100), ('A2', 'Ventil', 2, 'Stk', 1, 20, 25, 25);", con).ExecuteNonQuery();
        }

        // The document screen's own forms answered (DocumentsScreenTests.WithModal), message boxes with Yes.
        static System.Collections.Generic.List<string> WithModal(Action<Form> answer, Action action)
        {
            return DocumentsScreenTests.WithModal<Form>(f => { if (f.Name.StartsWith("frmDocsMerchandise_")) answer(f); }, action);
        }

        static void Set(Form frm, string control, object value)
        {
            Control c = Dialogs.Field<Control>(frm, control);
            if (c is DevExpress.XtraEditors.RadioGroup) ((DevExpress.XtraEditors.RadioGroup)c).SelectedIndex = (int)value;
            else c.Text = Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture);
        }

        // A menu handler of the screen, its editor answered: the fields set, then OK.
        static System.Collections.Generic.List<string> Insert(frmDocsMerchandise frm, string handler, params (string, object)[] fields)
        {
            return WithModal(d =>
            {
                foreach (var f in fields)
                {
                    Set(d, f.Item1, f.Item2);
                    if (f.Item1 == "ptxtArticleNr") Dialogs.Call(d, "ptxtArticleNr_Leave", d, EventArgs.Empty);
                }
                Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty);
            }, () => Dialogs.Call(frm, handler, frm, EventArgs.Empty));
        }

        static object Scalar(MySqlConnection con, string sql) => DocumentsScreenTests.Scalar(con, sql);

        // A new purchase order (50) of 4711; a position typed into the document's position row and Enter pressed in its article number.
        static frmDocsMerchandise NewPurchaseOrder(AppSettings settings)
        {
            frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 50);
            WithModal(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () => frm.RecordAdd("4711"));
            return frm;
        }

        static string[] TypePosition(frmDocsMerchandise frm, string article, string quantity)
        {
            Control nr = Dialogs.Field<Control>(frm, "txtArticleNr");
            nr.Text = article;
            Dialogs.Field<Control>(frm, "txtQuantity").Text = quantity;
            Dialogs.Call(frm, "Alternate_KeyDown", nr, new KeyEventArgs(Keys.Enter));
            return Dialogs.Field<DataTable>(frm, "mdtblPos").Rows.Cast<DataRow>().Select(r => r["PosType"] + ":" + r["IdArticle"] + ":" + r["DescriptionLine1"] + ":" + ZallaFen.DataHandler.CDouble(r["LinePrice"])).ToArray();
        }

        // The empty order's position row: the type picked from the Positionstyp list, the typed article becomes a position.
        [Fact]
        public void PurchaseOrder_ArticleTypedIntoEmptyPositionRow_BecomesPosition()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewPurchaseOrder(settings);
                var type = Dialogs.Field<ZallaFen.Controls.IO.SDComboBox>(frm, "cmbPostype");
                type.SelectedIndex = type.FindString("A");
                Assert.Equal("A", type.Text);
                Assert.Equal(new[] { "A:A2:Ventil:20" }, TypePosition(frm, "A2", "1"));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // 100 m typed into the order's position row, the supplier 4711 selling at 220,00 per 100 m (the article's own price 2,50 per m): 220,00.
        [Fact]
        public void PurchaseOrder_ArticleTypedIntoPositionRow_TakesTheSuppliersPrice()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                new MySqlCommand("INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, PurchaseMeasure, PurchasePriceUnit, PurchasePrice) VALUES ('K1', 'Kabel', 1, 'm', 1, 2.5);" +
                    "INSERT INTO tblArticles_Supplier (IdArticle, IdCompany, IdAdress, PurchaseMeasure, PurchasePriceUnit, PurchasePrice) VALUES ('K1', '1', '4711', 'm', 100, 220)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewPurchaseOrder(settings);
                Assert.Equal(new[] { "A:K1:Kabel:220" }, TypePosition(frm, "K1", "100"));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A position's quantity typed over in the position row, then Enter: its purchase price (80.00) stays.
        [Fact]
        public void PurchaseOrder_QuantityTypedOverWithEnter_KeepsThePurchasePrice()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewPurchaseOrder(settings);
                Insert(frm, "mnuInsert_AddLine_Article_Click", ("ptxtArticleNr", "A1"));
                Assert.Equal(new[] { "A:A1:Pumpe:160" }, TypePosition(frm, "A1", "2"));
                Assert.Equal(80.0, ZallaFen.DataHandler.CDouble(Dialogs.Field<DataTable>(frm, "mdtblPos").Rows[0]["PurchasePriceMisc"]));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Another article number and quantity typed over a position, then Enter: the article is read and the line priced (2 x 80.00).
        [Fact]
        public void PurchaseOrder_ArticleTypedOverPositionWithEnter_IsReadAndPriced()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewPurchaseOrder(settings);
                Insert(frm, "mnuInsert_AddLine_Article_Click", ("ptxtArticleNr", "A2"));
                Assert.Equal(new[] { "A:A1:Pumpe:160" }, TypePosition(frm, "A1", "2"));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A1 typed into the offer's position row (Tab), then 2 typed into Menge and Dokument > Speichern: the position is stored with quantity 2.
        [Fact]
        public void Offer_QuantityTypedIntoPositionRow_IsSaved()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 10);
                WithModal(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () => frm.RecordAdd("4711"));
                Dialogs.Field<Control>(frm, "txtArticleNr").Text = "A1";
                Dialogs.Call(frm, "txtArticleNr_Leave", frm, EventArgs.Empty);
                Dialogs.Field<Control>(frm, "txtQuantity").Text = "2";
                Dialogs.Call(frm, "mnuDoc_Save_Click", frm, EventArgs.Empty);
                Assert.Equal(2.0, ZallaFen.DataHandler.CDouble(Scalar(con, "SELECT Quantity FROM tblDocs_Details WHERE IdDocType=10 AND IdArticle='A1'")));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A person types only into an open field of the position row.
        static void Type(frmDocsMerchandise frm, string control, string text)
        {
            Control c = Dialogs.Field<Control>(frm, control);
            Assert.True(c.Enabled, control + " is disabled");
            c.Text = text;
        }

        // Invoice 1 with A2 x 3 saved, then Dokument > Neu in the same window: the second invoice's position row takes A1 x 2.
        [Fact]
        public void Invoice_SecondNewDocumentInTheWindow_TakesTypedArticle()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 30);
                foreach (var (article, quantity) in new[] { ("A2", "3"), ("A1", "2") })
                {
                    WithModal(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () => frm.RecordAdd("4711"));
                    Type(frm, "txtArticleNr", article);
                    Dialogs.Call(frm, "txtArticleNr_Leave", frm, EventArgs.Empty);
                    Type(frm, "txtQuantity", quantity);
                    Dialogs.Call(frm, "mnuDoc_Save_Click", frm, EventArgs.Empty);
                }
                Assert.Equal(2.0, ZallaFen.DataHandler.CDouble(Scalar(con, "SELECT Quantity FROM tblDocs_Details WHERE IdDocType=30 AND IdDoc=2 AND IdArticle='A1'")));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Address 4711 set to "alternativer Verkaufspreis 1": A4 (VK 12,50, alternative price 1 10,00) typed into an invoice's position row costs 10,00.
        [Fact]
        public void Invoice_AddressWithAlternateSalesPrice_TakesTheArticlesAlternatePrice()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                new MySqlCommand("UPDATE tblAdress SET UseAlternateSalesPrice=1 WHERE ID='4711';" +
                    "INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, SalesMeasure, SalesPriceUnit, PurchasePrice, SalesPriceFixed, SalesPriceAlternate1) VALUES ('A4', 'Hahn', 1, 'Stk', 1, 8, 12.5, 10)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 30);
                WithModal(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () => frm.RecordAdd("4711"));
                Dialogs.Field<Control>(frm, "txtArticleNr").Text = "A4";
                Dialogs.Call(frm, "txtArticleNr_Leave", frm, EventArgs.Empty);
                Assert.Equal(10.0, ZallaFen.DataHandler.CDouble(Dialogs.Field<DataTable>(frm, "mdtblPos").Rows[0]["PiecePrice"]));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A1 typed into the position row, Menge 2, then Einfügen > Zeile > Artikel and Speichern: the first position keeps quantity 2.
        [Fact]
        public void Offer_QuantityTypedThenLineInserted_IsSaved()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 10);
                WithModal(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () => frm.RecordAdd("4711"));
                Dialogs.Field<Control>(frm, "txtArticleNr").Text = "A1";
                Dialogs.Call(frm, "txtArticleNr_Leave", frm, EventArgs.Empty);
                Dialogs.Field<Control>(frm, "txtQuantity").Text = "2";
                WithModal(d => d.Close(), () => Dialogs.Call(frm, "mnuInsert_AddLine_Article_Click", frm, EventArgs.Empty));
                Dialogs.Call(frm, "mnuDoc_Save_Click", frm, EventArgs.Empty);
                Assert.Equal(2.0, ZallaFen.DataHandler.CDouble(Scalar(con, "SELECT Quantity FROM tblDocs_Details WHERE IdDocType=10 AND IdArticle='A1'")));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Einfügen > Kopieren aus Beleg opened from an order: the type box holds the order's type, so the list shows the orders only, with their sums (2 x 100.00).
        [Fact]
        public void Order_CopyFromDoc_ListsTheOrdersWithTheirSums()
        {
            using (var con = Programs.FreshDatabase())
            {
                DocumentsExtrasTests.SeedData(con);
                AppSettings settings = Programs.StartMain();
                DocumentsExtrasTests.NewDoc(settings, 10, "4711", "A2").Dispose();
                frmDocsMerchandise order = DocumentsExtrasTests.NewDoc(settings, 15, "4711", "A1");
                string[] rows = null;
                DocumentsScreenTests.WithModal<frmDocs_GetPositions>(g =>
                {
                    rows = Dialogs.Field<DataTable>(g, "mdtblRecords").Rows.Cast<DataRow>().Select(r => r["IdDocType"] + ":" + ZallaFen.DataHandler.CDouble(r["SumNet"])).ToArray();
                    g.Close();
                }, () => Dialogs.Call(order, "mnuInsert_CopyFromDoc_ItemClick", order, null));
                Assert.Equal(new[] { "15:200" }, rows);
                order.Dispose();
                settings.CloseConnection();
            }
        }

        // The stock room picked in the position editor's Details tab is the position's room (the schema's column name).
        [Fact]
        public void PurchaseOrder_PositionsStockRoom_IsKept()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewPurchaseOrder(settings);
                Insert(frm, "mnuInsert_AddLine_Article_Click", ("ptxtArticleNr", "A2"), ("cmbIdStockRoom", "1"));
                Assert.Equal("1", Dialogs.Field<DataTable>(frm, "mdtblPos").Rows[0]["IdStockRoom"].ToString());
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A title sum of the main title (Hauptgruppe, Indent 0) holds all its titles' positions, one of a title (Gruppe) its own.
        [Fact]
        public void TitleSum_OfMainTitleOrTitle()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 10);
                WithModal(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () => frm.RecordAdd("4711"));
                Insert(frm, "mnuInsert_AddLine_MainTitle_ItemClick", ("ptxtDescriptionLine1", "Anlage"));
                foreach (string a in new[] { "A1", "A2" })
                {
                    Insert(frm, "mnuInsert_AddLine_Title_Click", ("ptxtDescriptionLine1", a));
                    Insert(frm, "mnuInsert_AddLine_Article_Click", ("ptxtArticleNr", a));
                }
                Insert(frm, "mnuInsert_AddLine_TitleSum_Click", ("grpTitleType", 1));
                Insert(frm, "mnuInsert_AddLine_TitleSum_Click");
                var rows = Dialogs.Field<DataTable>(frm, "mdtblPos").Rows.Cast<DataRow>();
                Assert.Equal(new[] { "H:1:0", "T:1.1:0", "A:1.1.1:100", "T:1.2:0", "A:1.2.1:25", "S::25", "S::125" }, rows.Select(r => r["PosType"] + ":" + r["PosNr"] + ":" + ZallaFen.DataHandler.CDouble(r["LinePrice"])));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // Offer with a title, two articles under it (the first 10 % off), a text line and the title's sum; 5 % total rebate.
        [Fact]
        public void Offer_WithTitleArticlesTextAndTitleSum_SumsAndSaves()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 10);
                WithModal(d => { Set(d, "ptxtAdditionalRebat", 5); Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty); }, () => frm.RecordAdd("4711"));
                Assert.Empty(Insert(frm, "mnuInsert_AddLine_Title_Click", ("ptxtDescriptionLine1", "Pumpen")));
                Assert.Empty(Insert(frm, "mnuInsert_AddLine_Article_Click", ("ptxtArticleNr", "A1"), ("pcalcQuantity", 2), ("ptxtPlusMinusPercent", 10)));
                Assert.Empty(Insert(frm, "mnuInsert_AddLine_Article_Click", ("ptxtArticleNr", "A2"), ("pcalcQuantity", 4)));
                Assert.Empty(Insert(frm, "mnuInsert_AddText_ItemClick", ("ptxtDescriptionLine1", "Lieferung frei Haus")));
                Assert.Empty(Insert(frm, "mnuInsert_AddLine_TitleSum_Click", ("ptxtDescriptionLine1", "Summe Pumpen")));
                Assert.True(frm.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException));
                // Read back: the title sum holds its title's positions (2 x 100.00 - 10 % and 4 x 25.00), the text line nothing.
                Assert.True(frm.ReadAndDisplayRecord(1, ZallaFen.DataHandler.CString(frm.DocsMerchandise.IdDoc)));
                var rows = Dialogs.Field<DataTable>(frm, "mdtblPos").Rows.Cast<DataRow>();
                Assert.Equal(new[] { "T:1:0", "A:1.1:180", "A:1.2:100", "V::0", "S::280" }, rows.Select(r => r["PosType"] + ":" + r["PosNr"] + ":" + ZallaFen.DataHandler.CDouble(r["LinePrice"])));
                // The document's 5 % total rebate (stored as -5) lowers net and VAT: 280 x 0.95, (36 + 10) x 0.95.
                Assert.Equal(-5.0, ZallaFen.DataHandler.CDouble(frm.DocsMerchandise.AdditionalRebat));
                Assert.Equal(new[] { 266.0, 309.7, 43.7 }, frm.DocsMerchandise.Sums(2));
                Assert.Equal("266.00", Dialogs.Field<Control>(frm, "lblSum").Text.Replace(",", ""));
                Dialogs.Call(frm, "btnShowNetPrice_Click", frm, EventArgs.Empty);
                Assert.Equal("Brutto: 309.70", Dialogs.Field<Control>(frm, "lblTotalSum").Text.Replace(",", ""));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // An article stored without its price units, picked in the position dialog: the price unit is 1 and the price
        // "N + A" (purchase price plus the document's surcharge) 10.00 + 25 % = 12.50, without a message.
        [Fact]
        public void Article_WithoutPriceUnit_PriceUnitOneAndNetPlusSurchargePrice()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                new MySqlCommand("INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, SalesMeasure, PurchasePrice, SalesPriceFixed) VALUES ('A3', 'Rohr', 1, 'm', 10, 15)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 10);
                WithModal(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () => frm.RecordAdd("4711"));
                frm.DocsMerchandise.CalcNetPlusSurcharge = 0;
                frm.DocsMerchandise.CalcSurchargePercent = 25;
                string unit = null, price = null;
                var messages = WithModal(d =>
                {
                    Set(d, "ptxtArticleNr", "A3");
                    Dialogs.Call(d, "ptxtArticleNr_Leave", d, EventArgs.Empty);
                    unit = Dialogs.Field<Control>(d, "ptxtPriceUnit").Text;
                    price = Dialogs.Field<Control>(d, "txtPosPrice").Text;
                    Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty);
                }, () => Dialogs.Call(frm, "mnuInsert_AddLine_Article_Click", frm, EventArgs.Empty));
                Assert.Empty(messages);
                Assert.Equal("1", unit);
                Assert.Equal(12.5, ZallaFen.DataHandler.CDouble(price));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A new invoice takes the ini's calculation kind (shipped: "empfohlener VK Preis"): an article with EK 800 and VK 1.250 is priced 1.250,00.
        [Fact]
        public void NewInvoice_TakesTheIniCalculationKind_PricedAtSalesPrice()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                new MySqlCommand("INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, SalesMeasure, SalesPriceUnit, PurchasePrice, SalesPriceFixed) VALUES ('A3', 'Kessel', 1, 'Stk', 1, 800, 1250)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = DocumentsScreenTests.OpenDocs(settings, 30);
                WithModal(d => Dialogs.Call(d, "btnOk_Click", d, EventArgs.Empty), () => frm.RecordAdd("4711"));
                Insert(frm, "mnuInsert_AddLine_Article_Click", ("ptxtArticleNr", "A3"));
                Assert.Equal(1250.0, ZallaFen.DataHandler.CDouble(Dialogs.Field<DataTable>(frm, "mdtblPos").Rows[0]["LinePrice"]));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A new purchase order carries no surcharge whatever the ini's calculation kind: the article with EK 800 and VK 1.250 is ordered at 800,00.
        [Fact]
        public void NewPurchaseOrder_CarriesNoSurcharge_PricedAtPurchasePrice()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                new MySqlCommand("INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, PurchaseMeasure, PurchasePriceUnit, PurchasePrice, SalesPriceFixed) VALUES ('A3', 'Kessel', 1, 'Stk', 1, 800, 1250)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewPurchaseOrder(settings);
                Insert(frm, "mnuInsert_AddLine_Article_Click", ("ptxtArticleNr", "A3"));
                Assert.Equal(800.0, ZallaFen.DataHandler.CDouble(Dialogs.Field<DataTable>(frm, "mdtblPos").Rows[0]["LinePrice"]));
                frm.Dispose();
                settings.CloseConnection();
            }
        }

        // A purchase order of 100 m of a cable bought at 220,00 per 100 m, through the position dialog: the position costs 220,00.
        [Fact]
        public void PurchaseOrder_PricePerHundred_PositionAtItsPrice()
        {
            using (var con = Programs.FreshDatabase())
            {
                SeedData(con);
                new MySqlCommand("INSERT INTO tblArticles (ID, DescriptionLine1, IdVAT, PurchaseMeasure, PurchasePriceUnit, PurchasePrice) VALUES ('K1', 'Kabel', 1, 'm', 100, 220)", con).ExecuteNonQuery();
                AppSettings settings = Programs.StartMain();
                frmDocsMerchandise frm = NewPurchaseOrder(settings);
                Insert(frm, "mnuInsert_AddLine_Article_Click", ("ptxtArticleNr", "K1"), ("pcalcQuantity", 100));
                Assert.Equal(220.0, ZallaFen.DataHandler.CDouble(Dialogs.Field<DataTable>(frm, "mdtblPos").Rows[0]["LinePrice"]));
                frm.Dispose();
                settings.CloseConnection();
            }
        }
    }
}
