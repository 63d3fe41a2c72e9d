/*
 * Fills the order-details grids with documents and data linked to the current order document held
 * in mclsDocs. SearchRecords runs a chain of SQL queries: type-25 documents sourced from the
 * order, their positions grouped by article, type-30 documents reached from the order or from
 * those type-25 documents, appointments and history entries that refer to the order, and
 * optionally documents of a configured extra type. For each document list, a DocsMerchandise
 * instance adds net, total and purchase sums row by row. Later steps read earlier results back
 * from grdDeliveryNotes and grdInvoices, so the steps must stay in this order.
 */
namespace ZenlaVik
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Layout;
    using DevExpress.XtraPrinting;
    using AlneZo;
    using SDHelpers;
    using NORNENIX;
    using ZallaFen;
    using static ZallaFen.DataTypes;
    using ZallaFen.DBConnection;
    using static ZallaFen.ExHandler;
    using ZenlaVik.Tables;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using TXTextControl;

    public partial class frmOrderDetails : XtraForm
    {        
        /// <summary>
        /// Loads a saved layout file for one grid, using a path made from the grid name, its form
        /// name and the user id. For grid "grdInvoices" on form "frmOrderDetails" and user 7, the
        /// path is AppPath\Layout\grdInvoices_frmOrderDetails_7.xml. Any exception is shown through
        /// the ExHandler instead of being passed to the caller.
        /// </summary>
        private void ReloadGridLayout(GridControl grd)
        {
            try
            {
                string strPath;
                strPath = AppSettings.AppPath + @"\Layout\" + grd.Name + "_" + grd.FindForm().Name + "_" + this.mclsAppSettings.UserId.ToString() + ".xml";
                AppRoutines.ReloadGridLayout(grd, this.mclsAppSettings.UserId, strPath);
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
        /// <summary>
        /// Rebuilds every grid on the form from the database for the document in mclsDocs. All
        /// steps share one try block, so the first failing query skips all later grids and the
        /// error is shown by the handler at the end.
        /// </summary>
        private void SearchRecords()
        {
            try
            {
                DataTable dtbResult = new DataTable();

                // Base query reused for several document types. Because of the inner join with
                // tblDocs_Recipients, a document with no recipient row is left out, and a document
                // with several recipients appears once per recipient.
                string strSqlSelect = "SELECT D.IdCompany,D.DocDate,D.IdDoc,D.IdDocType,D.Ordertext,D.CompletelyProcessed,D.Subject,D.DeliveryYear,D.DeliveryWeek,D.Deliverydate,R.IdAdress,A.CompanyName1,R.ZIP,R.City,A.Matchcode,A.CompanyName2,D.PrintoutOk,R.Email,R.LastDateOfShipment,R.EmailFrom FROM tblDocs D INNER JOIN (tblAdress A INNER JOIN  tblDocs_Recipients R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)";
                // These run before any grid here is filled. An exception they let escape ends this
                // method at the shared catch.
                SearchWorkingTimes();
                SearchLoan();

                dtbResult = new DataTable();


                // Selects type-25 documents whose source is the current document, matched on
                // company, id and type.
                string strSql = strSqlSelect + " WHERE D.IdCompany=" + this.mclsDocs.IdCompany + " AND D.IdDocType=" + 25 + " AND D.SourceIdDoc=" + this.mclsDocs.IdDoc + " AND D.SourceIdDocType=" + this.mclsDocs.IdDocType;

                DataSet dst = new DataSet();
                SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSql).Fill(dst);
                dtbResult = dst.Tables[0];
                

                double dblTotalNet = 0;
                double dblTotal = 0;
                double dblSUmPurchase = 0;
                dtbResult.Columns.Add(new DataColumn("Sum", Type.GetType("System.Decimal")));
                dtbResult.Columns.Add(new DataColumn("SumNet", Type.GetType("System.Decimal")));
                dtbResult.Columns.Add(new DataColumn("SumPurchase", Type.GetType("System.Decimal")));

                // One DocsMerchandise instance is reused for every row: IdDoc is set and Read
                // reloads it before the sums are taken.
                DocsMerchandise docs = new DocsMerchandise(this.mclsAppSettings.Connection, DataHandler.CInt(this.mclsDocs.IdCompany), 25, this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

                for (int i = 0; i < dtbResult.Rows.Count; i++)
                {
                    DataRow row = dtbResult.Rows[i];

                    //Mat Cost Get DocMerchandises for the sum
                    docs.IdDoc = Convert.ToInt32(row["IdDoc"]);
                    docs.Read(docs.IdDoc.ToString());
                    // Sums is indexed by position. Sum is Sums[2] plus Sums[0], so Sums[0] = 100
                    // and Sums[2] = 19 give SumNet 100 and Sum 119.
                    double[] Sums = docs.Sums(this.mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);

                    dblTotalNet = Sums[0];
                    row["SumNet"] = DataHandler.FormatValue(dblTotalNet, enuSDTypeCodes.DecimalType_Custom);

                    dblTotal = Sums[2];
                    row["Sum"] = DataHandler.FormatValue((dblTotal + dblTotalNet), enuSDTypeCodes.DecimalType_Custom);

                    // Purchase sum is the article purchase price plus the salary purchase price,
                    // each passed through CDouble first.
                    dblSUmPurchase = ZallaFen.DataHandler.CDouble(docs.PurchasePriceArticle) + ZallaFen.DataHandler.CDouble(docs.PurchasePriceSalary);
                    row["SumPurchase"] = DataHandler.FormatValue(dblSUmPurchase, enuSDTypeCodes.DecimalType_Custom);
                }

                this.grdDeliveryNotes.Visible = false;
                // grdDeliveryNotes.DataSource is read back further down as the list of type-25
                // documents, so this assignment must come before the type-30 search.
                this.grdDeliveryNotes.DataSource = dtbResult;
                this.grdDeliveryNotes.Visible = true;

                //Get the material containing the delivery notes
                dtbResult = new DataTable();
                strSql = "SELECT P.*, D.DocsShowRebatInPiecePrice,";
                // Access needs IIF while the other databases use CASE. Both map
                // CompletelyProcessed to 0 or 1, so any nonzero value, including an Access true of
                // -1, becomes 1.
                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.AccessMDB)
                {
                    strSql = strSql + "IIF(D.CompletelyProcessed=0, 0, 1) AS CCompletelyProcessed";
                }
                else
                {
                    strSql = strSql + "CASE WHEN D.CompletelyProcessed=0 THEN 0 ELSE 1 END AS CCompletelyProcessed";
                }
                // Uses the same type-25 filter as the first query, joined to its positions, and
                // keeps only position types A, M and G.
                strSql = strSql + " FROM tblDocs D INNER JOIN tblDocs_Details P ON (D.IdDoc = P.IdDoc) AND (D.IdDocType = P.IdDocType) AND (D.IdCompany = P.IdCompany)" +
                                  " WHERE D.IdCompany=" + this.mclsDocs.IdCompany + " AND D.IdDocType=" + 25 + " AND D.SourceIdDoc=" + this.mclsDocs.IdDoc + " AND D.SourceIdDocType=" + this.mclsDocs.IdDocType +
                                  " AND P.PosType IN ('A', 'M', 'G')";

                dst = new DataSet();
                SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSql).Fill(dst);
                dtbResult = dst.Tables[0];
                dtbResult.Columns.Add(new DataColumn("LinePrice", Type.GetType("System.Double")));
                dtbResult.Columns.Add(new DataColumn("QCCompletelyProcessed", Type.GetType("System.Double")));

                foreach (DataRow row in dtbResult.Rows)
                {
                    // GetListPrice is called once per position row, and its result goes into the
                    // price calculation along with the row's own price fields.
                    row["LinePrice"] = Routines.CalcPosPrice(
                                        DataHandler.CFloat(row["Quantity"]), 
                                        DataHandler.CDouble(row["PurchasePriceMisc"]),
                                        this.GetListPrice(row["IdArticle"].ToString()),
                                        DataHandler.CDouble(row["SalesPriceMisc"]), 
                                        DataHandler.CUInt(row["PriceUnit"]),
                                        DataHandler.CDouble(row["Surcharge"]), 
                                        DataHandler.CDouble(row["SalaryPerHour"]), 
                                        DataHandler.CDouble(row["Minutes"]), 
                                        DataHandler.CDouble(row["AdditionalCosts"]), 
                                        DataHandler.CFloat(row["PlusMinusPercent"]), 
                                        DataHandler.CFloat(row["PlusMinusPercent2"]), 
                                        DataHandler.CInt(row["CalcNetPlusSurcharge"]),
                                        DataHandler.CBoolean(row["DocsShowRebatInPiecePrice"]));

                    // Holds the position quantity when its document is completely processed,
                    // otherwise 0. Quantity 5 on a processed document gives 5; on an open one it
                    // gives 0.
                    row["QCCompletelyProcessed"] = DataHandler.CDouble(row["CCompletelyProcessed"]) * DataHandler.CDouble(row["Quantity"]);
                    
                    // Blank or space-only article ids are replaced before grouping, so all such
                    // positions fall into one "Diverse" group when their other group keys match.
                    // Only spaces are stripped, so tabs would not count as blank.
                    if (string.IsNullOrEmpty(row["IdArticle"].ToString()) || row["IdArticle"].ToString().Replace(" ", "").Length == 0)
                    {
                        row["IdArticle"] = "Diverse";
                    }

                    if (string.IsNullOrEmpty(row["Measure"].ToString()) || row["Measure"].ToString().Replace(" ", "").Length == 0)
                    {
                        row["Measure"] = "X";
                    }
                }

                // The three arrays pair up by index: each aggregate column takes the expression
                // and type at the same position. Rows are grouped on article id, first description
                // line, measure and price unit.
                string[] strAggColumns = { "TQuantity", "TLinePrice", "TSalesPrice", "TPurchasePrice", "TCompletelyProcessed", "TPosCount" };
                string[] strAggFunctions = { "sum(Quantity)", "sum(LinePrice)", "sum(SalesPriceMisc)", "sum(PurchasePriceMisc)", "sum(QCCompletelyProcessed)", "count(IdArticle)" };
                System.Type[] typeAggColumns = { Type.GetType("System.Double"), Type.GetType("System.Double"), Type.GetType("System.Double"), Type.GetType("System.Double"), Type.GetType("System.Double"), Type.GetType("System.Int32") };
                string[] strGroupByColumns = { "IdArticle", "DescriptionLine1", "Measure", "PriceUnit" };
                DataTable dtbGrouped = SDTableHelper.GroupBy(dtbResult, strAggColumns, strAggFunctions, typeAggColumns, strGroupByColumns);
                
                // These columns do not come from the grouping and are filled for every group in
                // the loop below.
                dtbGrouped.Columns.Add(new DataColumn("PosType", Type.GetType("System.String")));
                dtbGrouped.Columns.Add(new DataColumn("DescriptionLine2", Type.GetType("System.String")));
                dtbGrouped.Columns.Add(new DataColumn("CompletelyProcessed", Type.GetType("System.Boolean")));
                dtbGrouped.Columns.Add(new DataColumn("QCompletelyProcessed", Type.GetType("System.Double")));

                foreach (DataRow row in dtbGrouped.Rows)
                {
                    double dblCompletelyProcessed;
                    if (this.mclsAppSettings.IniValues.DocsCalculationUseTotalQuantity)
                    {
                        dblCompletelyProcessed = DataHandler.CDouble(row["TQuantity"]);
                    }
                    else
                    {
                        dblCompletelyProcessed = DataHandler.CDouble(row["TCompletelyProcessed"]);
                    }

                    row["PosType"] = "A";

                    // Errors are suppressed here. When the article cannot be read,
                    // DescriptionLine2 stays DBNull, which is what happens for the "Diverse" group
                    // if no article has that id.
                    if (this.mclsArticles.Read(row["IdArticle"].ToString(), enuExHandling.None))
                    {
                        row["DescriptionLine2"] = this.mclsArticles.DescriptionLine2.ToString();
                    }

                    // Converts the summed price into the average price per position, scaled by
                    // quantity and price unit. Example: 10 pieces over 3 positions whose prices
                    // add up to 30, with PriceUnit 1, give 10 * (30 / 3) / 1 = 100. With PriceUnit
                    // 0 the double division yields Infinity or NaN instead of throwing.
                    row["TSalesPrice"] = (DataHandler.CDouble(row["TQuantity"]) * (DataHandler.CDouble(row["TSalesPrice"]) / DataHandler.CDouble(row["TPosCount"]))) / DataHandler.CDouble(row["PriceUnit"]);
                    row["TPurchasePrice"] = (DataHandler.CDouble(row["TQuantity"]) * (DataHandler.CDouble(row["TPurchasePrice"]) / DataHandler.CDouble(row["TPosCount"]))) / DataHandler.CDouble(row["PriceUnit"]);

                    // A group counts as completely processed when its total quantity equals its
                    // processed quantity after rounding to two places. Positions of 4 (processed)
                    // and 6 (open) give 10 against 4, which is false.
                    row["CompletelyProcessed"] = DataHandler.CBoolean(Routines.RoundCommercial(DataHandler.CDouble(row["TQuantity"]), 2) == Routines.RoundCommercial(DataHandler.CDouble(row["TCompletelyProcessed"]), 2));
                    row["QCompletelyProcessed"] = DataHandler.CDouble(row["TCompletelyProcessed"]);
                }

                this.grdMaterial.Visible = false;
                this.grdMaterial.DataSource = dtbGrouped;
                this.grdMaterial.Visible = true;

                //Get the invoices of the order
                dtbResult = new DataTable();
                // First set of type-30 documents: those sourced directly from the current
                // document.
                strSql = strSqlSelect + " WHERE D.IdCompany=" + this.mclsDocs.IdCompany + " AND D.IdDocType=" + 30 + " AND D.SourceIdDoc=" + this.mclsDocs.IdDoc + " AND D.SourceIdDocType=" + this.mclsDocs.IdDocType;
                dst = new DataSet();
                SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSql).Fill(dst);
                dtbResult = dst.Tables[0];
                //Get the delivery noted also - for performance issuses get the information in 2 loops
                DataTable Deliveries = (DataTable)this.grdDeliveryNotes.DataSource;
                DataTable dtbAddResults = new DataTable();

                //Get The Delivery recipes through the docs_merchandise table
                foreach (DataRow row in Deliveries.Rows)
                {
                    // Finds type-30 documents whose header names a type-25 document as its source.
                    strSql = strSqlSelect + " WHERE D.IdCompany=" + row["IdCompany"].ToString() + " AND D.IdDocType=" + 30 + " AND D.SourceIdDoc=" + row["IdDoc"].ToString() + " AND D.SourceIdDocType=" + row["IdDocType"].ToString();

                    dst = new DataSet();
                    SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSql).Fill(dst);
                    dtbAddResults = dst.Tables[0];

                    foreach (DataRow dr in dtbAddResults.Rows)
                    {
                        // Rows are compared on company, type and id, so a document found by
                        // several queries is added only once.
                        if (!SDTableHelper.DataTable_RowExists(dtbResult, dr, new string[] { "IdCompany", "IdDocType", "IdDoc" }))
                        {
                            dtbResult.ImportRow(dr);
                        }
                    }
                }
                dtbAddResults.Dispose();
                
                dtbAddResults = new DataTable();

                //Get The Delivery recipes through the Docs_Recipients table
                foreach (DataRow row in Deliveries.Rows)
                {
                    // Finds type-30 documents whose positions, rather than their header, point to
                    // a type-25 document. DISTINCT removes the repeats caused by joining every
                    // position row.
                    strSql = "SELECT DISTINCT D.IdCompany,D.DocDate,D.IdDoc,D.IdDocType,D.Ordertext,D.CompletelyProcessed,D.Subject,D.DeliveryYear,D.DeliveryWeek,D.Deliverydate,R.IdAdress,A.CompanyName1,R.ZIP,R.City,A.Matchcode,A.CompanyName2,D.PrintoutOk,R.Email,R.LastDateOfShipment,R.EmailFrom FROM (tblDocs AS D INNER JOIN tblDocs_Details AS P ON (D.IdDoc = P.IdDoc) AND (D.IdDocType = P.IdDocType) AND (D.IdCompany = P.IdCompany)) INNER JOIN (tblAdress AS A INNER JOIN tblDocs_Recipients AS R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)" +
                                    " WHERE D.IdCompany=" + row["IdCompany"].ToString() + " AND D.IdDocType=" + 30 + " AND P.SourceIdDoc=" + row["IdDoc"].ToString() + " AND P.SourceIdDocType=" + row["IdDocType"].ToString();
                    dst = new DataSet();
                    SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSql).Fill(dst);
                    dtbAddResults = dst.Tables[0];

                    foreach (DataRow dr in dtbAddResults.Rows)
                    {
                        if (!SDTableHelper.DataTable_RowExists(dtbResult, dr, new string[] { "IdCompany", "IdDocType", "IdDoc" }))
                        {
                            dtbResult.ImportRow(dr);
                        }
                    }
                }
                dtbAddResults.Dispose();

                //Get the documents derived from the found ones with the specifications 3010 and 3011
                DataTable dtbComplete = new DataTable();
                // The loop runs over a copy because ImportRow adds to dtbResult, and changing a
                // collection during foreach would throw. Rows imported here are not searched
                // again, so only one further level of derived documents is found.
                foreach (DataRow row in dtbResult.Copy().Rows)
                {
                    strSql = strSqlSelect +
                                  " WHERE D.IdCompany=" + row["IdCompany"].ToString() + " AND D.IdDocType=" + 30 + " AND D.SourceIdDoc=" + row["IdDoc"].ToString() + " AND D.SourceIdDocType=" + row["IdDocType"].ToString() + " AND D.IdDocSpecification IN (" + 3010 + ", " + 3011 + ")";
                    dst = new DataSet();
                    SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSql).Fill(dst);
                    dtbComplete = dst.Tables[0];
                    foreach (DataRow dr in dtbComplete.Rows)
                    {
                        if (!SDTableHelper.DataTable_RowExists(dtbResult, dr, new string[] { "IdCompany", "IdDocType", "IdDoc" }))
                        {
                            dtbResult.ImportRow(dr);
                        }
                    }
                }
                dtbComplete.Dispose();
                // The sum columns are added only after all imports, so every collected row gets
                // them and they are filled by the loop below.
                dtbResult.Columns.Add(new DataColumn("Sum", Type.GetType("System.Decimal")));
                dtbResult.Columns.Add(new DataColumn("SumNet", Type.GetType("System.Decimal")));
                dtbResult.Columns.Add(new DataColumn("SumPurchase", Type.GetType("System.Decimal")));

                docs = new DocsMerchandise(this.mclsAppSettings.Connection, DataHandler.CInt(this.mclsDocs.IdCompany), 30, this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

                // The same sum calculation as for grdDeliveryNotes, now using a DocsMerchandise
                // for type 30.
                for (int i = 0; i < dtbResult.Rows.Count; i++)
                {
                    DataRow row = dtbResult.Rows[i];

                    //Mat Cost Get DocMerchandises for the sum
                    docs.IdDoc = Convert.ToInt32(row["IdDoc"]);
                    docs.Read(docs.IdDoc.ToString());
                    double[] Sums = docs.Sums(this.mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);

                    dblTotalNet = Sums[0];
                    row["SumNet"] = DataHandler.FormatValue(dblTotalNet, enuSDTypeCodes.DecimalType_Custom);

                    dblTotal = Sums[2];
                    row["Sum"] = DataHandler.FormatValue((dblTotal + dblTotalNet), enuSDTypeCodes.DecimalType_Custom);

                    dblSUmPurchase = ZallaFen.DataHandler.CDouble(docs.PurchasePriceArticle) + ZallaFen.DataHandler.CDouble(docs.PurchasePriceSalary);
                    row["SumPurchase"] = DataHandler.FormatValue(dblSUmPurchase, enuSDTypeCodes.DecimalType_Custom);
                }

                this.grdInvoices.Visible = false;
                // The additional-document step for type 35 reads this DataSource back, so it has
                // to be set first.
                this.grdInvoices.DataSource = dtbResult;
                this.grdInvoices.Visible = true;

                //Get & Copy the Activities (Appointments)
                dtbResult = new DataTable();
                // Appointments and history entries are selected with the same column aliases, so
                // history rows can be copied into this table column by column.
                strSql = "Select ID, 'Termin' AS Type, Begins, Ends, Subject, Remark AS Description From tblAppointments Where ReferToIdCompany=" + this.mclsDocs.IdCompany.ToString() + " And ReferToIdDocType=" + this.mclsDocs.IdDocType.ToString() + " And ReferToIdDoc=" + this.mclsDocs.IdDoc.ToString();
                
                dst = new DataSet();
                SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSql).Fill(dst);
                dtbResult = dst.Tables[0];


                strSql = "Select ID, 'Aktivität' AS Type, DateOfReport AS Begins, DateOfReportEnd AS Ends, Subject, Report AS Description From tblAdress_History Where ReferToIdCompany=" + this.mclsDocs.IdCompany.ToString() + " And ReferToIdDocType=" + this.mclsDocs.IdDocType.ToString() + " And ReferToIdDoc=" + this.mclsDocs.IdDoc.ToString();
                DataTable dtbActivities = new DataTable();
                
                dst = new DataSet();
                SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSql).Fill(dst);
                dtbActivities = dst.Tables[0];

                foreach (DataRow dr in dtbActivities.Rows)
                {
                    DataRow row = dtbResult.NewRow();
                    row["ID"] = dr["ID"];
                    row["Type"] = dr["Type"];
                    row["Begins"] = dr["Begins"];
                    row["Ends"] = dr["Ends"];
                    row["Subject"] = dr["Subject"];
                    // History text is converted from RTF to plain text so that it shows as
                    // readable text next to the appointment remarks.
                    row["Description"] = Routines.ConvertRTFToPlainText(dr["Description"].ToString()).Replace("\n",""); //New Line (Enter) might cut the text
                    dtbResult.Rows.Add(row);
                }
                
                // OrderBy returns a new table, which replaces dtbResult, so both sources are
                // merged in ascending start order.
                dtbResult = SDTableHelper.OrderBy(dtbResult, "Begins" + " ASC");

                this.gridControlActivities.Visible = false;
                this.gridControlActivities.DataSource = dtbResult;
                this.gridControlActivities.Visible = true;


                // An ini value of 0 turns off the additional-document grid completely.
                if (this.mclsAppSettings.IniValues.DocsCalculationAdditionalDocType != 0)
                {
                    dtbResult = new DataTable();
                    
                    if (this.mclsAppSettings.IniValues.DocsCalculationAdditionalDocType == 21)
                    {
                        // For type 21 the query also reads the production article and quantity,
                        // and it looks up both description lines of that article with correlated
                        // subqueries.
                        strSql = "SELECT D.IdCompany,D.DocDate,D.IdDoc,D.IdDocType,D.Ordertext,D.CompletelyProcessed,D.Subject,D.DeliveryYear,D.DeliveryWeek,D.Deliverydate,R.IdAdress,A.CompanyName1,R.ZIP,R.City,A.Matchcode,A.CompanyName2,D.PrintoutOk,D.IdArticleProduction, D.QuantityProduction,(Select DescriptionLine1 From tblArticles AS A Where A.ID = D.IdArticleProduction) AS ProductionDescriptionLine1,(Select DescriptionLine2 From tblArticles AS A Where A.ID = D.IdArticleProduction) AS ProductionDescriptionLine2,R.Email,R.LastDateOfShipment,R.EmailFrom FROM tblDocs D INNER JOIN (tblAdress A INNER JOIN  tblDocs_Recipients R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)" +
                                    " WHERE D.IdCompany=" + this.mclsDocs.IdCompany + " AND D.IdDocType=" + this.mclsAppSettings.IniValues.DocsCalculationAdditionalDocType + " AND D.SourceIdDoc=" + this.mclsDocs.IdDoc + " AND D.SourceIdDocType=" + this.mclsDocs.IdDocType;
                    }
                    else
                    {
                        strSql = strSqlSelect + " WHERE D.IdCompany=" + this.mclsDocs.IdCompany + " AND D.IdDocType=" + this.mclsAppSettings.IniValues.DocsCalculationAdditionalDocType + " AND D.SourceIdDoc=" + this.mclsDocs.IdDoc + " AND D.SourceIdDocType=" + this.mclsDocs.IdDocType;
                    }

                    dst = new DataSet();
                    SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSql).Fill(dst);
                    dtbResult = dst.Tables[0];

                    //Also Consider the amended invoices when the first additional doc is already set to invoice
                    if (this.mclsAppSettings.IniValues.DocsCalculationAdditionalDocType == 35)
                    {
                        DataTable dtbRes = (DataTable)this.grdInvoices.DataSource;
                        if (dtbRes != null)
                        {
                            // The result is appended right after "D.SourceIdDoc ", so it has to
                            // supply the comparison operator and the value list itself. An empty
                            // string skips this query.
                            String strIdArray = SDTableHelper.SqlInString(dtbRes, "IdDoc");

                            if (!string.IsNullOrEmpty(strIdArray))
                            {
                                strSql = strSqlSelect + " WHERE D.IdCompany=" + this.mclsDocs.IdCompany + " AND D.IdDocType=" + this.mclsAppSettings.IniValues.DocsCalculationAdditionalDocType + " AND D.SourceIdDoc " + strIdArray + " AND D.SourceIdDocType=" + 30;
                                dst = new DataSet();
                                SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSql).Fill(dst);
                                DataTable dtbInvAmended = dst.Tables[0];
                                if (dtbInvAmended.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dtbInvAmended.Rows.Count; i++)
                                    {
                                        // Rows are added by position from ItemArray. This works
                                        // because both queries are built from strSqlSelect and
                                        // have the same column order. These rows are not checked
                                        // for duplicates.
                                        dtbResult.Rows.Add(dtbInvAmended.Rows[i].ItemArray);
                                    }
                                }
                            }
                        }
                    }

                    dtbResult.Columns.Add(new DataColumn("Sum", Type.GetType("System.Decimal")));
                    dtbResult.Columns.Add(new DataColumn("SumNet", Type.GetType("System.Decimal")));
                    dtbResult.Columns.Add(new DataColumn("SumPurchase", Type.GetType("System.Decimal")));

                    // The document type passed here comes from the ini value, so the sums use the
                    // same type as the rows.
                    docs = new DocsMerchandise(this.mclsAppSettings.Connection, DataHandler.CInt(this.mclsDocs.IdCompany), this.mclsAppSettings.IniValues.DocsCalculationAdditionalDocType, this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

                    for (int i = 0; i < dtbResult.Rows.Count; i++)
                    {
                        DataRow row = dtbResult.Rows[i];

                        //Mat Cost Get DocMerchandises for the sum
                        docs.IdDoc = Convert.ToInt32(row["IdDoc"]);
                        docs.Read(docs.IdDoc.ToString());
                        double[] Sums = docs.Sums(this.mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);

                        dblTotalNet = Sums[0];
                        row["SumNet"] = DataHandler.FormatValue(dblTotalNet, enuSDTypeCodes.DecimalType_Custom);

                        dblTotal = Sums[2];
                        row["Sum"] = DataHandler.FormatValue((dblTotal + dblTotalNet), enuSDTypeCodes.DecimalType_Custom);

                        dblSUmPurchase = ZallaFen.DataHandler.CDouble(docs.PurchasePriceArticle) + ZallaFen.DataHandler.CDouble(docs.PurchasePriceSalary);
                        row["SumPurchase"] = DataHandler.FormatValue(dblSUmPurchase, enuSDTypeCodes.DecimalType_Custom);
                    }

                    this.grdAdditionalDoc.Visible = false;
                    this.grdAdditionalDoc.DataSource = dtbResult;
                    this.grdAdditionalDoc.Visible = true;
                }
            }
            catch (Exception exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// For MySQL the check editor's checked and unchecked values are set to the ulong values 1
        /// and 0, so they match bound values of that type. Editors for other databases keep their
        /// default values.
        /// </summary>
        private void ExtendMySQlCheckEdit(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit)
        {
            if (this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL)
            {
                edit.ValueChecked = 1UL;
                edit.ValueUnchecked = 0UL;
            }
        }
    }

}
