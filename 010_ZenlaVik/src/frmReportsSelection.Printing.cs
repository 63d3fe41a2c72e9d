/*
 * Runs the selected template over the rows of the form's SQL query, either as a report in an
 * editor that is printed or previewed, or as an export, a label run or a cube view over the
 * DataTable. Template type "doc_printing" is handed to PrintDocs before anything else happens.
 * Otherwise the steps run in a fixed order: print type settings, editor and template, header
 * fields, query, an optional row cut or replacement, then a switch on the lowercase template type
 * for every row. Report runs also add each row's values to local totals, which go into fixed
 * template field IDs once the loop ends. The form flag mbIsRunning blocks a second concurrent run
 * and is checked after each row, and clearing it ends the run through the exception path. At the
 * end the editor is printed and disposed or shown, or dt is handed to export, labels or the cube.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSpellChecker;
using DevExpress.Utils;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraSpellChecker.Parser;
using ZallaFen.Controls.IO;
using TXTextControl;
using static ZallaFen.Controls.SDSelect;
using ZallaFen.DBConnection;
using ZallaFen;
using ZallaFen.WinControlHelpers;
using ZenlaVik.Tables;
using static ZallaFen.DataTypes;
using Parser = ZallaFen.Controls.IO.SqlParser;

namespace ZenlaVik
{
    public partial class frmReportsSelection : DevExpress.XtraEditors.XtraForm
    {


        #region Functions

        /// <summary>
        /// Builds one run of the selected template. bExport, bLabels and bCube work on the
        /// DataTable: computed values are written into new columns and the table is handed on at
        /// the end. Otherwise every row's values go into a ParamString, which fills the detail
        /// table of a report editor, and the report is printed or, with bPreview, shown.
        /// </summary>
        private void Print(bool bPreview, bool bExport, bool bLabels, bool bCube)
        {
            // The editor is declared outside the try block so the catch can dispose it when a
            // later step fails. It stays null for export and cube runs, which never create one, so
            // the catch checks it before disposing.
            frmReportsEditor frmRep = null;
            // Normal is only a default. It is replaced by the editor's own window state right
            // before the editor is minimized, and only the preview branch reads it back, so runs
            // without an editor never use it.
            FormWindowState formState = FormWindowState.Normal;
            // Control check, if we are already running; before the try, so that the finally of
            // this second call leaves the running flag of the first alone
            if (this.mbIsRunning)
                return;

            // From here on one handler covers everything. Any exception, including the one raised
            // on abort, is shown through the app's exception handler. The finally block resets the
            // cursor and the running flag on every path that entered this block.
            try
            {
                // If type is a template type label, print it
                if (this.msTemplateType == "doc_printing")
                {
                    // Document printing has its own path, which sets and checks the running flag
                    // itself.
                    this.PrintDocs(bExport);
                    // Returning from inside the try block still runs the finally block, so the
                    // cursor is reset and the running flag cleared once PrintDocs has returned.
                    return;
                }

                // Some vars
                DocsMerchandise clsSum = null;
                // Created only for the "adress" template type further down. The "sales" case
                // assigns a fresh instance to this same variable for each of its rows.
                ZenlaVik.Tables.Adress clsAdr = null;
                // Created only for "priv_type", whose case reads data type relations and constants
                // through it.
                Privacy_Relations clsPriv = null;
                // Taken from the loaded template whenever an editor exists, so it stays null for
                // export and cube runs. Inside the loop it is read only on the report branch,
                // where it decides which VAT slot sums and cost values are computed at all.
                Dictionary<string, ZallaFen.Controls.IO.TxControlDataField> UsedDetailFields = null;
                // Passed by reference to every DetailRowInsert call, so the detail table code can
                // keep paragraph state across all rows of one run.
                IList SelectedParagraphs = null;

                // Use the template of the detail table
                bool blnUseTemplateInDetailtable = this.mclsAppSettings.IniValues.DocsFormatting_UseTemplateInDetailtable;

                // Template name
                string strTemplateName = lstTemplates.SelectedItem.ToString();
                // The print type row is looked up by the selected ID. drPrintTypes[0] is read
                // next, so the selected print type has to exist in the combo's table.
                DataRow[] drPrintTypes = ((DataTable)this.pcmbPrintType.DataSource).Select("ID=" + this.pcmbPrintType.SelectedValue?.ToString(), "");

                // Read settings
                bool blnFastPrint = ZallaFen.DataHandler.CBoolean(drPrintTypes[0]["FastPrint"]);
                // RecordPreview comes from the same print type row as FastPrint. When set, it cuts
                // the query result down to five rows after the data is read.
                bool blnRecordPreview = ZallaFen.DataHandler.CBoolean(drPrintTypes[0]["RecordPreview"]);

                // The row and table templates are filled only in fast print mode, from the detail
                // table of the template that was just loaded. In every other mode they stay empty
                // strings.
                string strHtmlRowTemplate = "";
                string strHtmlTableTemplate = "";
                // Receives the complete HTML table after the loop, built from the table template
                // and all collected row lines.
                string strHtmlTable = "";
                // One HTML line per data row is appended during the loop, in the order of dt, and
                // the whole block replaces the detail table in one step afterwards.
                StringBuilder stbHtmlRows = new System.Text.StringBuilder();
                // Stays null unless fast print reads the widths. The rebuilt table gets these
                // widths so it keeps the column layout of the template table it replaces.
                List<int> ColumnsWidths = null;

                // Initialize report object, if a report is printed
                if (!bExport && !bCube)
                {
                    // Some vars
                    if (!bLabels)
                        frmRep = new frmReportsEditor(mclsAppSettings, this.msTemplateType, strTemplateName);
                    else
                        frmRep = new frmReportsEditor(mclsAppSettings, "label", "Default");

                    // Set title
                    frmRep.Text = this.Text;

                    // Hide form because of weird behavior if attach readONly is set
                    formState = frmRep.WindowState;
                    // The editor stays minimized while it loads. formState keeps the original
                    // state so the preview can restore it near the end.
                    frmRep.WindowState = FormWindowState.Minimized;
                    // Loading is set before Show and TemplateLoad and is cleared only at the very
                    // end of the report path, after printing or showing. Everything in between
                    // therefore runs while the editor reports itself as loading.
                    frmRep.Loading = true;
                    // The editor is shown while still minimized, because its template and server
                    // control are needed from here on. Its window state changes back only for a
                    // preview.
                    frmRep.Show();

                    // Load template
                    frmRep.TemplateLoad();

                    // Clear selected paragraphs
                    SelectedParagraphs = new ArrayList();

                    // This has to come after TemplateLoad, because the used fields are those of
                    // the template now in the control.
                    UsedDetailFields = frmRep.SDTextControl.UsedDetailFields;

                    // Fast print collects HTML rows in stbHtmlRows and swaps the whole detail
                    // table after the loop, instead of inserting each row into the control. It
                    // needs the detail table to exist, and the row and table templates and column
                    // widths must be read now, before that table is replaced.
                    if (blnFastPrint && frmRep.SDTextControl.DetailTableExists(frmRep.SDTextControl.DetailTableId))
                    {
                        // The row template is the HTML of one detail row.
                        // DetailTableFillHtmlRowTemplate fills it with each data row's values
                        // inside the loop.
                        strHtmlRowTemplate = frmRep.SDTextControl.HtmlRowTemplate;
                        // The table template wraps the collected rows after the loop, in
                        // DetailTableGetHtmlTable.
                        strHtmlTableTemplate = frmRep.SDTextControl.HtmlTableTemplate;
                        // The widths are read from the existing detail table by its ID, while that
                        // table still exists; it is removed after the loop.
                        ColumnsWidths = SDTextControlFunctions.DetailTableGetColumnsWidths(frmRep.SDTextControl, frmRep.SDTextControl.DetailTableId);
                    }
                }

                // Show wait cursor
                Cursor.Current = Cursors.WaitCursor;
                // tx is assigned only in report mode. In label, export and cube runs it stays
                // null, and the check before header field 105 depends on that.
                TXTextControl.ServerTextControl tx = null;
                // Used only by the article movements path of the sales cases, where it holds the
                // SUM query text built for each period.
                string strSqlQuery = "";

                // Read sql query for report
                string strQuery = this.GetSqlQuery();

                // Some vars
                Parser.SqlParser psr = new Parser.SqlParser();
                // The start time is taken right after parsing and goes into header field 100, so
                // it shows when data retrieval began.
                DateTime dtmStart;
                // The parser splits the form's query into clauses. Its where and order by parts
                // are printed in header fields 101 and 102 and reused for the extended query of
                // the "analysis" type.
                psr.Parse(strQuery);
                dtmStart = DateTime.Now;

                // Fill the header fields of the report
                if (!bExport && !bLabels && !bCube)
                {
                    // The server control is the document that all field and table writes of this
                    // run go to. The visible editor receives them only through
                    // AcceptFromServerControl near the end.
                    tx = frmRep.SDTextControl.ServerControl;
                    // Field 100 is given the DateTime value itself through the F variant, while
                    // fields 101 and 102 get the parsed clause strings as text.
                    frmRep.SDTextControl.FieldTextSetF(tx, 100, dtmStart);
                    // The where clause exactly as the parser returned it, so the report shows the
                    // filter that selected its rows.
                    frmRep.SDTextControl.FieldTextSet(tx, 101, psr.WhereClause);
                    frmRep.SDTextControl.FieldTextSet(tx, 102, psr.OrderByClause);
                    // Field 103 is written only while the price formula combo is shown. Otherwise
                    // that template field keeps whatever text the template holds.
                    if (this.cmbPriceFormulas.Visible)
                    {
                        frmRep.SDTextControl.FieldTextSet(tx, 103, this.cmbPriceFormulas.Text);
                    }

                    // Sales comparisons print both periods in fields 112 and 113. A range is
                    // written as "From-To", and a single value only when TextTo is empty.
                    if (this.msTemplateType.ToLower() == "sales" || this.msTemplateType.ToLower() == "sales_articles")
                    {
                        // Example: DisplayText "A", a non-empty TextTo and DisplayTextTo "B" give
                        // "A-B". The test is made on TextTo, while the appended part is
                        // DisplayTextTo.
                        string strPeriodText = this.psel1.DisplayText;
                        if (!string.IsNullOrEmpty(this.psel1.TextTo))
                        {
                            strPeriodText = strPeriodText + "-" + this.psel1.DisplayTextTo;
                        }
                        // Field 112 receives the first period and field 113 the second. Both texts
                        // are built by the same rule.
                        frmRep.SDTextControl.FieldTextSet(tx, 112, strPeriodText);

                        // The second selector goes through the same rule. With no second period
                        // chosen, its display text may be empty, and field 113 then gets that
                        // empty text.
                        strPeriodText = this.psel2.DisplayText;
                        if (!string.IsNullOrEmpty(this.psel2.TextTo))
                        {
                            strPeriodText = strPeriodText + "-" + this.psel2.DisplayTextTo;
                        }
                        frmRep.SDTextControl.FieldTextSet(tx, 113, strPeriodText);
                    }
                }

                // Get data
                IDbCommand cmd = null;
                // The adapter runs the complete form query on the app's connection. The timeout
                // value 120 is set for the connection's database type before the fill.
                IDataAdapter adapter = SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strQuery);
                SDDBConnection.SetAdapterTimeout(adapter, 120, SDDBConnection.GetConnectionType(this.mclsAppSettings.Connection));
                DataSet ds = new DataSet();
                // Fill creates the result table inside ds. Only its first table is used from here
                // on.
                adapter.Fill(ds);
                // The table is copied before the DataSet is disposed, so dt stays usable on its
                // own.
                DataTable dt = ds.Tables[0].Copy();
                // Disposing the DataSet after the copy leaves dt as the only holder of the query
                // rows.
                ds.Dispose();

                // Show only 5 records if a record preview should be
                // displayed
                if (blnRecordPreview)
                {
                    // A record preview keeps only the first five rows. Every later step, including
                    // progress and totals, sees just those rows.
                    dt = SDTableHelper.SelectTop(dt, 5);
                }

                // Doc analysis?
                if (this.msTemplateType.ToLower() == "detail_analysis" || this.msTemplateType.ToLower() == "analysis")
                {
                    // clsSum is created only for the two document analysis types. The
                    // "detail_analysis" and "analysis" cases depend on it not being null.
                    clsSum = new DocsMerchandise(this.mclsAppSettings.Connection, this.mclsAppSettings.IdCompany, 0, this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    // Document sums use the app's default decimal places, so the Sums results in
                    // both analysis cases follow that setting.
                    clsSum.DocSumsDigits = this.mclsAppSettings.IniValues.DocsDefaultDecimalPlaces;
                }

                // If doc analysis, add additional columns
                if (this.msTemplateType.ToLower() == "analysis")
                {
                    // Get extended query
                    string strWhere;
                    // dsTmp receives the extended query result on the document type path, and
                    // dtTmp the result of TryGetExtendedQuery on the other path.
                    DataSet dsTmp;
                    DataTable dtTmp;

                    // The extended query reuses the where and order by clauses parsed from the
                    // main query, so it keeps the user's filter.
                    strWhere = psr.WhereClause;

                    // With a document type chosen, dt is replaced by the extended query result.
                    // Because this happens after the record preview cut, the new table holds every
                    // row this query returns.
                    if (cmbDocTypes.SelectedValue.ToString() != "")
                    {
                        // The name "tblSums" only names the set; the result is read as Tables[0]
                        // below.
                        dsTmp = new DataSet("tblSums");
                        // The adapter variable is reused for the extended query that the document
                        // class builds from the parsed clauses and the distinct sums setting.
                        adapter = SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, clsSum.GetDocsExtendedQuery(strWhere, psr.OrderByClause, false, this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums));
                        // First fill of the extended query.
                        adapter.Fill(dsTmp);
                        // With MySQL an empty first fill is tried once more before Tables[0] is
                        // read.
                        if (this.mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql ||
                            this.mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySqlConnector)
                        {
                            // The second fill runs only when the first produced no table at all.
                            if (dsTmp.Tables.Count == 0)
                            {
                                adapter.Fill(dsTmp);
                            }
                        }
                        // The copy makes dt independent of dsTmp, which is not used again.
                        dt = dsTmp.Tables[0].Copy();
                    }
                    else
                    {
                        // The spaced " < > " in the parsed where clause is joined to " <> " before
                        // it is used in the extended query. If no table comes back, the original
                        // dt is kept.
                        dtTmp = this.TryGetExtendedQuery(clsSum, strWhere.Replace(" < > ", " <> "), psr.OrderByClause);
                        // A null result keeps the rows of the main query in dt.
                        if (dtTmp != null)
                        {
                            dt = dtTmp;
                        }
                    }
                }


                // Classes
                if (this.msTemplateType.ToLower() == "adress")
                {
                    // clsAdr is set up only for addresses here. The "sales" case creates its own
                    // instance, and the "adress" case reads from this one.
                    clsAdr = new ZenlaVik.Tables.Adress(this.mclsAppSettings.Connection);
                }
                else if (this.msTemplateType.ToLower() == "priv_type")
                {
                    // clsPriv is the only source of the recipients lookup in the "priv_type" case.
                    clsPriv = new Privacy_Relations(this.mclsAppSettings.Connection);
                }


                // Some vars
                int i = 0;
                // The row count is taken after any preview cut or analysis replacement, so it
                // matches the rows the loop will visit. It sets the progress bar maximum and
                // header field 105.
                int iRecordCount = dt.Rows.Count;

                // Temporary values
                float sngPercent = 0f;
                // The percent temporaries are shared by all cases and overwritten before each use,
                // so no value is carried from one row into the next.
                float sngPercentInclVat = 0f;
                float sngPercentMargin = 0f;
                // dblDiffAmount is reused for each cover amount in the "analysis" case and again
                // for its totals after the loop.
                double dblDiffAmount = 0d;

                // Rooms sums
                float sngTotalSquareMeters = 0f;
                // Room totals are gathered only in report mode. They go to fields 200 to 203 after
                // the loop, with the row count in field 205.
                double dblTotalWallSquareMeters = 0d;
                double dblTotalSetupMinutes = 0d;

                // Inventory sums
                float sngTotalInventoryRating = 0f;
                // Inventory totals are added only in report mode, from the five values computed
                // for each row, and go to fields 200 to 204.
                double dblTotalRatingPurchasePrice = 0d;
                double dblTotalRatingSalesPrice = 0d;
                double dblTotalStockRatingPurchasePrice = 0d;
                // The two stock totals are based on the Stock column, while the rating totals
                // above are based on InventoryStock.
                double dblTotalStockRatingSalesPrice = 0d;

                // Article sums
                double dblTotalVolume = 0d;

                // Doc details sums
                double dblTotalLinePrice = 0d;
                // Sum of the second currency line prices. It also supplies RunningSum2 before each
                // line is added.
                double dblTotalLinePrice2 = 0d;
                double dblTotalPriceVat = 0d;
                double dblTotalLinePriceInclVat = 0d;
                // Quantity total of the detail lines; lines of type 35 enter it negated.
                double dblTotalQuantity = 0d;
                double dblTotalLinePricePurchase = 0d;
                // Margin total, summed per line as line price minus purchase value.
                double dblTotalLineMargin = 0d;

                // Sales sums
                double dblTotalTurnover1 = 0d;
                // Sales totals: the suffix 1 is the first selector's period and 2 the second
                // selector's period.
                double dblTotalTurnover2 = 0d;
                double dblTotalVatSum1 = 0d;
                double dblTotalVatSum2 = 0d;
                double dblTotalInclVat1 = 0d;
                double dblTotalInclVat2 = 0d;
                double dblTotalPurchase1 = 0d;
                // Purchase totals stay 0 for rows taken from payments or from article movements,
                // since neither path fills a purchase sum.
                double dblTotalPurchase2 = 0d;
                double dblTotalMargin1 = 0d;
                // Margin totals are the sums of the per-row margins, each being turnover minus
                // purchase of that period.
                double dblTotalMargin2 = 0d;

                // Analysis sums
                float sngTotalSumPos = 0f;
                // VAT total of all documents, written to field 211.
                double dblTotalSumVat = 0d;
                double dblTotalSumInclVat = 0d;
                // Sum of each document's SumPosInclVat_FinalTTB value, written to field 221.
                double dblTotalSumTTB = 0d;
                // Both arrays hold one total per VAT slot, and slot n matches VatArray[n]. Five
                // entries cover the five slots that get fields.
                double[] adblTotalVatSums = new double[5];
                double[] adblTotalNetSums = new double[5];
                // Remaining net sums of all documents, written to field 210.
                double dblTotalRemaining = 0d;
                // Article and salary sales and purchase totals. They feed fields 230 to 240
                // together with their covers and supplement percents.
                double dblTotalSalesArticle = 0d;
                double dblTotalPurchaseArticle = 0d;
                double dblTotalSalesSalary = 0d;
                double dblTotalPurchaseSalary = 0d;
                // Hour totals are floats, like the per-document hour values they are built from.
                float sngTotalHoursExpected = 0f;
                float sngTotalHoursIndeed = 0f;
                // Expected and actual purchase totals for articles, salaries and misc costs. After
                // the loop they give fields 250 to 273 with their differences and percents.
                double dblTotalPurchaseArticleExpected = 0d;
                double dblTotalPurchaseArticleIndeed = 0d;
                double dblTotalPurchaseSalaryExpected = 0d;
                double dblTotalPurchaseSalaryIndeed = 0d;
                double dblTotalPurchaseMiscExpected = 0d;
                // The misc actual total is summed, although per document only the misc difference
                // is passed to the template.
                double dblTotalPurchaseMiscIndeed = 0d;

                // Distinct VAT rates in the order first seen across all documents. A rate's index
                // is its slot number, and only slots 0 to 4 get columns, fields and totals.
                List<float> VatArray = new List<float>();

                // strValue is reused by several cases: the recipients list in "priv_type", the
                // detail line ID and later the country in "detail_analysis", and the country in
                // "analysis".
                string strValue = "";
                // strValue2 holds the recipient numbers, used only in "priv_type".
                string strValue2 = "";
                // strValue3 holds the data type ID, used only in "priv_type".
                string strValue3 = "";

                // Init progressbar
                this.progressBar1.Position = 0;
                // One step per processed row, so the bar reaches Maximum after the last row.
                this.progressBar1.Properties.Step = 1;
                // The bar shows its position as a percentage of iRecordCount.
                this.progressBar1.Properties.PercentView = true;
                this.progressBar1.Properties.Minimum = 0;
                // With zero rows Maximum is 0 and the loop body never runs, so a report gets only
                // its header fields and zero totals.
                this.progressBar1.Properties.Maximum = iRecordCount;
                // Header field 105 receives the row count only in report mode, where tx was
                // assigned.
                if ((tx != null))
                {
                    frmRep.SDTextControl.FieldTextSetF(tx, 105, iRecordCount);
                }

                // Enable abort
                this.mbIsRunning = true;

                // Loop selected records
                foreach (DataRow row in dt.Rows)
                {
                    // Get a paramstring
                    ParamString ParStr = ZallaFen.ParamString.FromDataRow(row);

                    // Select the template type
                    switch (this.msTemplateType.ToLower())
                    {
                        #region Adresses

                        // Address rows: in person mode the linked company's address may replace
                        // the person's. Empty business phone, fax, mobile and email values are
                        // then filled from the private ones.
                        case "adress":

                            // Take company adress if selcted
                            if (this.pchkDoPersons.Checked)
                            {
                                // In person mode, a person linked to an address without
                                // UseCompanyAdress gets the company fields from the C_ columns.
                                if (!Convert.IsDBNull(row["IdAdress"]))
                                {
                                    // When the person's UseCompanyAdress flag reads false, the
                                    // company columns are copied over the person's own values.
                                    if (!ZallaFen.DataHandler.CBoolean(row["UseCompanyAdress"]))
                                    {
                                        // Export, label and cube runs change the row itself.
                                        // Report runs change only ParStr, which was built from the
                                        // row before this point, so changes made on one side never
                                        // reach the other.
                                        if (bExport || bLabels || bCube)
                                        {
                                            // The C_ columns hold the linked company's values as
                                            // the query returned them.
                                            row["CompanyName1"] =
                                                ZallaFen.DataHandler.CString(row["C_CompanyName1"]);
                                            row["CompanyName2"] =
                                                ZallaFen.DataHandler.CString(row["C_CompanyName2"]);
                                            row["Street"] = ZallaFen.DataHandler.CString(row["C_Street"]);
                                            row["Zip"] = ZallaFen.DataHandler.CString(row["C_Zip"]);
                                            row["City"] = ZallaFen.DataHandler.CString(row["C_City"]);
                                        }
                                        else
                                        {
                                            // In report mode the row keeps the person's values,
                                            // and only the ParamString sent to the template
                                            // changes.
                                            ParStr.SetValue("CompanyName1",
                                                ZallaFen.DataHandler.CString(row["C_CompanyName1"]));
                                            ParStr.SetValue("CompanyName2",
                                                ZallaFen.DataHandler.CString(row["C_CompanyName2"]));
                                            ParStr.SetValue("Street", ZallaFen.DataHandler.CString(row["C_Street"]));
                                            ParStr.SetValue("Zip", ZallaFen.DataHandler.CString(row["C_Zip"]));
                                            ParStr.SetValue("City", ZallaFen.DataHandler.CString(row["C_City"]));
                                        }
                                    }
                                }

                                // Replace attention and salutation variables
                                if (bExport || bLabels || bCube)
                                {
                                    // The formula columns must be built before C_AttentionTo and
                                    // C_Salutation are overwritten below. They take the
                                    // placeholder text with empty contact values, while the
                                    // overwritten columns take the person's title and names.
                                    row["C_AttentionToFormula"] =
                                        Tables.Constants.ReplaceVarsContact(
                                            ZallaFen.DataHandler.CString(row["C_AttentionTo"]), "", "", "");
                                    // Built the same way as the attention line: the formula column
                                    // keeps the salutation text with empty contact values.
                                    row["C_SalutationFormula"] = Tables.Constants.ReplaceVarsContact(
                                        ZallaFen.DataHandler.CString(row["C_Salutation"]), "", "", "");

                                    // Title, forename and surname come from the same row, so each
                                    // person gets their own attention line.
                                    row["C_AttentionTo"] = Tables.Constants.ReplaceVarsContact(
                                        ZallaFen.DataHandler.CString(row["C_AttentionTo"]),
                                        ZallaFen.DataHandler.CString(row["C_Title"]),
                                        ZallaFen.DataHandler.CString(row["Forename"]),
                                        ZallaFen.DataHandler.CString(row["Surname"]));
                                    // The salutation is filled in the same way as the attention
                                    // line just above.
                                    row["C_Salutation"] = Tables.Constants.ReplaceVarsContact(
                                        ZallaFen.DataHandler.CString(row["C_Salutation"]),
                                        ZallaFen.DataHandler.CString(row["C_Title"]),
                                        ZallaFen.DataHandler.CString(row["Forename"]),
                                        ZallaFen.DataHandler.CString(row["Surname"]));
                                }
                            }

                            // Clean comlumns
                            if (bExport || bLabels || bCube)
                            {
                                // The export grid separator is stripped from free text so a value
                                // cannot add an extra split in the exported line.
                                row["DisplayMessage"] =
                                    ZallaFen.DataHandler.CString(row["DisplayMessage"])
                                                .Replace(this.mclsAppSettings.IniValues.ExportGridSeperator, "");
                            }

                            // Replace telephone private with telephone business
                            if (ZallaFen.DataHandler.CString(row["PhoneBusiness"]) == "")
                            {
                                // The private phone is used only when the business phone is empty;
                                // a business phone that is set is kept.
                                if (bExport || bLabels || bCube)
                                {
                                    // In export mode the business phone column itself is
                                    // overwritten.
                                    row["PhoneBusiness"] = ZallaFen.DataHandler.CString(row["Phone"]);
                                }
                                else
                                {
                                    ParStr.SetValue("PhoneBusiness",
                                        ZallaFen.DataHandler.CString(row["Phone"]));
                                }
                            }
                            // Replace fax private with fax business
                            if (ZallaFen.DataHandler.CString(row["FaxBusiness"]) == "")
                            {
                                // The same rule for fax: the private value is used only when the
                                // business value is empty.
                                if (bExport || bLabels || bCube)
                                {
                                    row["FaxBusiness"] = ZallaFen.DataHandler.CString(row["Fax"]);
                                }
                                else
                                {
                                    ParStr.SetValue("FaxBusiness",
                                        ZallaFen.DataHandler.CString(row["Fax"]));
                                }
                            }
                            // Replace cell phone private with cell phone business
                            if (ZallaFen.DataHandler.CString(row["CellPhoneBusiness"]) == "")
                            {
                                // The same rule for the mobile number.
                                if (bExport || bLabels || bCube)
                                {
                                    row["CellPhoneBusiness"] =
                                        ZallaFen.DataHandler.CString(row["CellPhone"]);
                                }
                                else
                                {
                                    ParStr.SetValue("CellPhoneBusiness",
                                        ZallaFen.DataHandler.CString(row["CellPhone"]));
                                }
                            }
                            // Replace email line1 with email line2
                            if (ZallaFen.DataHandler.CString(row["eMailBusiness"]) == "")
                            {
                                // The same rule for email. The export branch also removes the grid
                                // separator from the copied address.
                                if (bExport || bLabels || bCube)
                                {
                                    row["eMailBusiness"] =
                                        ZallaFen.DataHandler.CString(row["Email"])
                                                    .Replace(this.mclsAppSettings.IniValues.ExportGridSeperator, "");
                                }
                                else
                                {
                                    // In report mode the email is passed without removing the
                                    // separator.
                                    ParStr.SetValue("eMailBusiness",
                                        ZallaFen.DataHandler.CString(row["Email"]));
                                }
                            }
                            // The private email column is cleaned on every export, label or cube
                            // row, whether or not an address was copied above.
                            if (bExport || bLabels || bCube)
                            {
                                row["eMailPrivat"] =
                                    ZallaFen.DataHandler.CString(row["eMailPrivat"])
                                                .Replace(this.mclsAppSettings.IniValues.ExportGridSeperator, "");
                            }

                            // Get notice line
                            if (clsAdr.Read(ZallaFen.DataHandler.CString(row["ID"])))
                            {
                                // Notices come from the address record read by the row's ID. When
                                // that read fails, the row's own notice values are left as they
                                // are.
                                if (bExport || bLabels || bCube)
                                {
                                    // Both notice columns have the grid separator removed, like
                                    // the other free text columns.
                                    row["Notice"] =
                                        ZallaFen.DataHandler.CString(clsAdr.Notice)
                                                    .Replace(this.mclsAppSettings.IniValues.ExportGridSeperator, "");
                                    row["NoticeInternal"] =
                                        ZallaFen.DataHandler.CString(clsAdr.NoticeInternal)
                                                    .Replace(this.mclsAppSettings.IniValues.ExportGridSeperator, "");
                                }
                                else
                                {
                                    // The report receives the notices without removing the
                                    // separator.
                                    ParStr.SetValue("Notice", ZallaFen.DataHandler.CString(clsAdr.Notice));
                                    ParStr.SetValue("NoticeInternal",
                                        ZallaFen.DataHandler.CString(clsAdr.NoticeInternal));
                                }
                            }

                            if (bExport || bLabels || bCube)
                            {
                                // AddColumn is called for every row, before the cell is assigned.
                                // The column has to be there before the first row writes to it.
                                this.AddColumn(ref dt, "ZipCity", "String");
                                // In export mode ZipCity is built from the row's Zip and City,
                                // after any company values were copied in above.
                                row["ZipCity"] = ZallaFen.DataHandler.CString(row["Zip"]) + " " +
                                                    ZallaFen.DataHandler.CString(row["City"]);
                            }
                            else
                            {
                                // For "Zip" "City" the result is "Zip City", with a single space
                                // even when one part is empty.
                                ParStr.SetValue("ZipCity", ParStr.GetValue("Zip").ToString() + " " + ParStr.GetValue("City").ToString());
                            }

                            // Address rows add nothing to any total.
                            break;

                        #endregion

                        #region Data Recipents

                        // Data type rows: each row lists the data recipients linked to its data
                        // type, once by lettering and once by number.
                        case "priv_type":

                            // The two columns are added before the data type test, so rows without
                            // a data type keep these cells unset.
                            if (bExport || bLabels || bCube)
                            {
                                // Letterings of the recipients, separated by commas.
                                this.AddColumn(ref dt, "DataRecipients", "String");
                                // Numbers of the recipients, in the same order as the letterings.
                                this.AddColumn(ref dt, "IDDataRecipients", "String");
                            }

                            // strValue collects the lettering and strValue2 the numbers of all
                            // data recipients linked to the row's data type. Both are reset for
                            // each row.
                            strValue = "";
                            strValue2 = "";
                            // An empty data type ID skips the lookup, and neither the row nor
                            // ParStr gets recipient values.
                            strValue3 = ZallaFen.DataHandler.CString(row["IdAutoDataType"]);
                            if (string.IsNullOrEmpty(strValue3) == false)
                            {
                                // The relation query returns one row per linked constant, and each
                                // row's TargetId is read below.
                                DataTable dTmp = clsPriv.DataTypesRecords.Relations.Query(clsPriv.DataTypesRecords.Tablename, "class", strValue3, "tblConstants", "IdAuto", "");
                                // Entries are added in the order the relation query returns them.
                                for (int iL = 0; iL < dTmp.Rows.Count; iL++)
                                {
                                    // A comma is put in front of every entry except the first, for
                                    // example "A, B, C".
                                    if (string.IsNullOrEmpty(strValue) == false)
                                    {
                                        strValue += ", ";
                                    }

                                    if (string.IsNullOrEmpty(strValue2) == false)
                                    {
                                        strValue2 += ", ";
                                    }

                                    // If the constant cannot be read, the raw TargetId goes into
                                    // both lists, so the entry count always matches the relation
                                    // count.
                                    if (clsPriv.DataTypesRecords.Constants.Read(dTmp.Rows[iL]["TargetId"].ToString()))
                                    {
                                        // The constant's lettering goes into the first list and
                                        // its number into the second.
                                        strValue += clsPriv.DataTypesRecords.Constants.Lettering.ToString();
                                        strValue2 += clsPriv.DataTypesRecords.Constants.Nr.ToString();
                                    }
                                    else
                                    {
                                        // When the constant cannot be read, both lists show the
                                        // raw ID, so a reader can still see which entry it was.
                                        strValue += dTmp.Rows[iL]["TargetId"].ToString();
                                        strValue2 += dTmp.Rows[iL]["TargetId"].ToString();
                                    }
                                }

                                if (bExport || bLabels || bCube)
                                {
                                    // Both lists are written even when the relation query returned
                                    // no rows; they are then empty strings.
                                    row["DataRecipients"] = strValue;
                                    row["IDDataRecipients"] = strValue2;
                                }
                                else
                                {
                                    // The report receives the same two lists as the export
                                    // columns.
                                    ParStr.SetValue("DataRecipients", strValue);
                                    ParStr.SetValue("IDDataRecipients", strValue2);
                                }
                            }

                            // Data type rows add nothing to any total.
                            break;

                        #endregion

                        #region Rooms

                        // Room rows get no new values. In report mode they only add to the area
                        // and setup time totals.
                        case "rooms":
                            if (!bExport && !bLabels && !bCube)
                            {
                                // The square meters total is a float, while the wall area and
                                // setup minutes totals are doubles filled from float values.
                                sngTotalSquareMeters = sngTotalSquareMeters + ZallaFen.DataHandler.CFloat(row["SquareMeters"]);
                                dblTotalWallSquareMeters = dblTotalWallSquareMeters + ZallaFen.DataHandler.CFloat(row["WallSquareMeters"]);
                                dblTotalSetupMinutes = dblTotalSetupMinutes +
                                                    ZallaFen.DataHandler.CFloat(row["SetupTimeInMinutes"]);
                            }
                            // In export, label and cube runs, room rows pass through unchanged.
                            break;

                        #endregion

                        #region Articles

                        // Article rows: purchase and sales prices are computed from list price,
                        // rebates and the chosen price formula, and they replace the stored prices
                        // in the output.
                        case "article":

                            // The single rebate passed to the purchase price calculation.
                            float rebat;

                            // A purchase rebate of 0 counts as unset, and the second rebate is
                            // used instead.
                            if (ZallaFen.DataHandler.CFloat(row["PurchaseRebat"]) == 0)
                                rebat = ZallaFen.DataHandler.CFloat(row["PurchaseRebat2"]);
                            else
                                rebat = ZallaFen.DataHandler.CFloat(row["PurchaseRebat"]);

                            // ArticleCalcPurchasePrice combines list price, rebate and stored
                            // purchase price into the purchase price that is output.
                            double dblArticlePurchasePrice = ZallaFen.Routines.ArticleCalcPurchasePrice(
                                                            ZallaFen.DataHandler.CDouble(row["ListPrice"]),
                                                            rebat,
                                                            ZallaFen.DataHandler.CDouble(row["PurchasePrice"]));

                            // In export mode the PurchasePrice column of the row is overwritten
                            // with the calculated value.
                            if (bExport || bLabels || bCube)
                            {
                                this.AddColumn(ref dt, "PurchasePrice", "Double");
                                row["PurchasePrice"] = dblArticlePurchasePrice;
                            }
                            else
                            {
                                // Formatted with group separators and two decimals in the current
                                // culture, for example 1234.5 as "1,234.50" under an English
                                // culture.
                                ParStr.SetValue("PurchasePrice", dblArticlePurchasePrice.ToString("#,##0.00"));
                            }

                            // The sales price is based on the calculated purchase price, the fixed
                            // sales price, the formula chosen in cmbPriceFormulas as an integer,
                            // the article's two multipliers and the app's two default multipliers.
                            double dblArticleSalesPrice = ZallaFen.Routines.ArticleCalcSalesPrice(
                                                            ZallaFen.DataHandler.CDouble(row["ListPrice"]),
                                                            dblArticlePurchasePrice,
                                                            ZallaFen.DataHandler.CDouble(row["SalesPriceFixed"]),
                                                            ZallaFen.DataHandler.CInt(cmbPriceFormulas.SelectedValue),
                                                            ZallaFen.DataHandler.CFloat(row["SalesPriceMulti1"]),
                                                            ZallaFen.DataHandler.CFloat(row["SalesPriceMulti2"]),
                                                            mclsAppSettings.IniValues.DefaultMulti1,
                                                            mclsAppSettings.IniValues.DefaultMulti2);

                            // The VAT is looked up by the article's VAT ID through the app
                            // settings, and the calculation takes the sales price as a decimal.
                            double dblArticleSalesPriceInclVat = AppRoutines.CalcPriceInclVat(ZallaFen.DataHandler.CDecimal(dblArticleSalesPrice),
                                                            ZallaFen.DataHandler.CInt(row["IdVAT"]),
                                                            this.mclsAppSettings);

                            // In export mode SalesPrice is overwritten, and SalesPriceNet receives
                            // the price including VAT.
                            if (bExport || bLabels || bCube)
                            {
                                this.AddColumn(ref dt, "SalesPrice", "Double");
                                row["SalesPrice"] = dblArticleSalesPrice;
                                this.AddColumn(ref dt, "SalesPriceNet", "Double");
                                row["SalesPriceNet"] = dblArticleSalesPriceInclVat;
                            }
                            else
                            {
                                // In the report, the sales price is formatted text, while
                                // SalesPriceNet is passed as a number.
                                ParStr.SetValue("SalesPrice", dblArticleSalesPrice.ToString("#,##0.00"));
                                // SalesPriceNet gets the price including VAT from
                                // CalcPriceInclVat.
                                ParStr.SetValue("SalesPriceNet", dblArticleSalesPriceInclVat);

                                // The volume total is collected only in report mode and written to
                                // field 200 after the loop.
                                dblTotalVolume = dblTotalVolume + ZallaFen.DataHandler.CDouble(row["Volume"]);
                            }
                            // Article totals are the volume and, after the loop, the number of
                            // rows.
                            break;

                        #endregion

                        #region Inventory

                        // Inventory rows: stock values are scaled by price units and prices into
                        // ratings for purchase and sales.
                        case "inventory":
                            // Ratings scale stock to the price unit. For example, with stock 10,
                            // price unit 100 and purchase price 50, the result is 10 / 100 * 50 =
                            // 5. A price unit of 0 gives infinity or NaN in double division, not
                            // an exception.
                            float sngLineInventoryRating = ZallaFen.DataHandler.CFloat(row["InventoryStock"]) * ZallaFen.DataHandler.CFloat(row["InventoryRating"]);

                            // The same pattern appears four times: a stock column divided by a
                            // price unit and multiplied by the price, for InventoryStock and Stock
                            // against purchase and sales.
                            double dblLineRatingPurchasePrice = ZallaFen.DataHandler.CDouble(row["InventoryStock"]) / ZallaFen.DataHandler.CDouble(row["PurchasePriceUnit"])
                                                    * ZallaFen.DataHandler.CDouble(row["PurchasePrice"]);

                            double dblLineRatingSalesPrice = ZallaFen.DataHandler.CDouble(row["InventoryStock"]) / ZallaFen.DataHandler.CDouble(row["SalesPriceUnit"])
                                                    * ZallaFen.DataHandler.CDouble(row["SalesPrice"]);

                            double dblStockRatingPurchasePrice = ZallaFen.DataHandler.CDouble(row["Stock"]) / ZallaFen.DataHandler.CDouble(row["PurchasePriceUnit"])
                                                    * ZallaFen.DataHandler.CDouble(row["PurchasePrice"]);

                            double dblStockRatingSalesPrice = ZallaFen.DataHandler.CDouble(row["Stock"]) / ZallaFen.DataHandler.CDouble(row["SalesPriceUnit"])
                                                    * ZallaFen.DataHandler.CDouble(row["SalesPrice"]);

                            // Export adds seven double columns per row with the corrected prices
                            // and the four ratings, plus the line inventory rating.
                            if (bExport || bLabels || bCube)
                            {
                                this.AddColumn(ref dt, "CorrectedPurchasePrice", "Double");
                                // The corrected price is the price divided by its price unit, for
                                // example 50 over a price unit of 100 gives 0.5.
                                row["CorrectedPurchasePrice"] =
                                    ZallaFen.DataHandler.CDouble(row["PurchasePrice"]) / ZallaFen.DataHandler.CDouble(row["PurchasePriceUnit"]);
                                this.AddColumn(ref dt, "CorrectedSalesPrice", "Double");
                                row["CorrectedSalesPrice"] =
                                    ZallaFen.DataHandler.CDouble(row["SalesPrice"]) / ZallaFen.DataHandler.CDouble(row["SalesPriceUnit"]);
                                this.AddColumn(ref dt, "LineInventoryRating", "Double");
                                row["LineInventoryRating"] = ZallaFen.DataHandler.CDouble(sngLineInventoryRating);
                                this.AddColumn(ref dt, "LineRatingPurchasePrice", "Double");
                                row["LineRatingPurchasePrice"] = ZallaFen.DataHandler.CDouble(dblLineRatingPurchasePrice);
                                this.AddColumn(ref dt, "LineRatingSalesPrice", "Double");
                                row["LineRatingSalesPrice"] = ZallaFen.DataHandler.CDouble(dblLineRatingSalesPrice);

                                this.AddColumn(ref dt, "StockRatingPurchasePrice", "Double");
                                row["StockRatingPurchasePrice"] = ZallaFen.DataHandler.CDouble(dblStockRatingPurchasePrice);
                                this.AddColumn(ref dt, "StockRatingSalesPrice", "Double");
                                row["StockRatingSalesPrice"] = ZallaFen.DataHandler.CDouble(dblStockRatingSalesPrice);

                            }
                            else
                            {
                                // The report values are text with two decimals, while export
                                // columns keep full double precision.
                                ParStr.SetValue("CorrectedPurchasePrice", (ZallaFen.DataHandler.CDouble(row["PurchasePrice"]) / ZallaFen.DataHandler.CDouble(row["PurchasePriceUnit"])).ToString("0.00"));
                                // "0.00" gives two decimals without group separators in the
                                // current culture, for example 0.5 as "0.50".
                                ParStr.SetValue("CorrectedSalesPrice", (ZallaFen.DataHandler.CDouble(row["SalesPrice"]) / ZallaFen.DataHandler.CDouble(row["SalesPriceUnit"])).ToString("0.00"));
                                ParStr.SetValue("LineInventoryRating", sngLineInventoryRating.ToString("0.00"));
                                ParStr.SetValue("LineRatingPurchasePrice", dblLineRatingPurchasePrice.ToString("0.00"));
                                ParStr.SetValue("LineRatingSalesPrice", dblLineRatingSalesPrice.ToString("0.00"));

                                ParStr.SetValue("StockRatingPurchasePrice", dblStockRatingPurchasePrice.ToString("0.00"));
                                ParStr.SetValue("StockRatingSalesPrice", dblStockRatingSalesPrice.ToString("0.00"));

                                // The totals are summed from the unrounded values, not from the
                                // two-decimal text passed to the report.
                                sngTotalInventoryRating = sngTotalInventoryRating + sngLineInventoryRating;
                                dblTotalRatingPurchasePrice += dblLineRatingPurchasePrice;
                                dblTotalRatingSalesPrice += dblLineRatingSalesPrice;
                                dblTotalStockRatingPurchasePrice += dblStockRatingPurchasePrice;
                                dblTotalStockRatingSalesPrice += dblStockRatingSalesPrice;
                            }
                            // Export, label and cube runs collect no inventory totals.
                            break;

                        #endregion

                        #region DocAnalysis

                        // Detail analysis rows: each row names one document line through IdDoc and
                        // Line, and both the document and the line are loaded before any values
                        // are set.
                        case "detail_analysis":
                            // Call base query for doc details
                            clsSum.IdDocType = row["IdDocType"];
                            // The row's document type and company are set on clsSum before the
                            // document is read.
                            clsSum.IdCompany = row["IdCompany"];
                            // The boolean result of Read is not checked here.
                            clsSum.Read(row["IdDoc"].ToString(), ZallaFen.ExHandler.enuExHandling.NoHandling);

                            // The detail line ID is saved before ParStr is replaced and strValue
                            // is reused for the country. It is read again to load the line
                            // details.
                            strValue = row["Line"].ToString();
                            // From here on, ParStr is the document's ParamString, so in report
                            // mode the row's own values are no longer passed. The "analysis" case
                            // differs here, as it copies row columns back in.
                            ParStr = clsSum.ParamString;

                            if (bExport || bLabels || bCube)
                            {
                                // AddDocColumns adds columns for the document's fields to dt, so
                                // the loop below can find them by name.
                                this.AddDocColumns(ref dt, clsSum);
                                // Document fields with a column of the same name overwrite the
                                // row's values. An empty value is skipped for MySqlDateTime
                                // columns, so the existing date stays.
                                for (int j = 0; j <= ParStr.Fieldnames.Count - 1; j++)
                                {
                                    // Fieldnames holds the document's field names, and each one is
                                    // looked up as a column by name.
                                    string strField = ParStr.Fieldnames[j].ToString();
                                    // IndexOf returns -1 for a name without a column, and such
                                    // fields are skipped.
                                    int iPos = row.Table.Columns.IndexOf(strField);
                                    if (iPos >= 0)
                                    {
                                        // The column's .NET type is mapped to the app's type code,
                                        // which CVal then uses to convert the document value.
                                        ZallaFen.DataTypes.enuSDTypeCodes iusType =
                                             ZallaFen.DataHandler.CSystem2SDType(row.Table.Columns[iPos].DataType);
                                        if (row.Table.Columns[iPos].DataType == typeof(MySql.Data.Types.MySqlDateTime))
                                        {
                                            if (ParStr.GetValue(strField, "").ToString() != "")
                                            {
                                                row[iPos] = ZallaFen.DataHandler.CMySqlDateTime(ParStr.GetValue(strField, ""));
                                            }
                                        }
                                        else
                                        {
                                            // Columns of any other type receive the converted
                                            // value, even when the document value is empty.
                                            row[iPos] =
                                                 ZallaFen.DataHandler.CVal(ParStr.GetValue(strField, ""), iusType);
                                        }
                                    }
                                }
                            }


                            // Execute some additional stuff if export selected
                            if (bExport || bLabels || bCube)
                            {
                                // Both combined columns put one space between their two parts.
                                this.AddColumn(ref dt, "Zip+City", "String");
                                row["Zip+City"] = clsSum.Zip + " " + clsSum.City;

                                this.AddColumn(ref dt, "DeliveryZip+DeliveryCity", "String");
                                row["DeliveryZip+DeliveryCity"] = clsSum.DeliveryZip + " " + clsSum.DeliveryCity;

                                // The recipient address is read by the document's address ID. Its
                                // three columns are added only when that read succeeds.
                                if (clsSum.Recipient.Adress.Read(clsSum.IdAdress.ToString()))
                                {
                                    this.AddColumn(ref dt, "IdAccounting", "String");
                                    row["IdAccounting"] = clsSum.Recipient.Adress.IdAccounting.ToString();
                                    this.AddColumn(ref dt, "TaxID", "String");
                                    row["TaxID"] = clsSum.Recipient.Adress.TaxID.ToString();
                                    this.AddColumn(ref dt, "Country", "String");
                                    row["Country"] = clsSum.Recipient.Adress.Country.ToString();
                                }
                            }
                            else
                            {

                                // The report receives the same combined texts as the export
                                // columns.
                                ParStr.SetValue("Zip+City", clsSum.Zip + " " + clsSum.City);
                                ParStr.SetValue("DeliveryZip+DeliveryCity",
                                    clsSum.DeliveryZip + " " + clsSum.DeliveryCity);

                                // As in export, accounting ID, tax ID and country are set only
                                // when the recipient address can be read.
                                if (clsSum.Recipient.Adress.Read(clsSum.IdAdress.ToString()))
                                {
                                    ParStr.SetValue("IdAccounting", clsSum.Recipient.Adress.IdAccounting.ToString());
                                    ParStr.SetValue("TaxID", clsSum.Recipient.Adress.TaxID.ToString());
                                    ParStr.SetValue("Country", clsSum.Recipient.Adress.Country.ToString());
                                }
                            }


                            // Read doc details
                            clsSum.Details.Read(strValue, ZallaFen.ExHandler.enuExHandling.NoHandling);

                            // Add our additional fields to our datatable and
                            // to our paramstring
                            if (bExport || bLabels || bCube)
                            {
                                // The line values are written as text. For the Double columns, the
                                // DataTable converts that text when it is assigned.
                                this.AddColumn(ref dt, "PosNr", "String");
                                row["PosNr"] = clsSum.Details.PosNr.ToString();
                                this.AddColumn(ref dt, "IdArticle", "String");
                                row["IdArticle"] = clsSum.Details.IdArticle.ToString();
                                this.AddColumn(ref dt, "DescriptionLine1", "String");
                                row["DescriptionLine1"] = clsSum.Details.DescriptionLine1.ToString();
                                this.AddColumn(ref dt, "DescriptionLine2", "String");
                                row["DescriptionLine2"] = clsSum.Details.DescriptionLine2.ToString();
                                this.AddColumn(ref dt, "Quantity", "Double");

                                // Quantity is written as the line holds it. For type 35 only
                                // PiecePrice is negated among these export columns, while the
                                // report branch below also negates Quantity and PurchasePriceMisc.
                                row["Quantity"] = clsSum.Details.Quantity.ToString();

                                this.AddColumn(ref dt, "Measure", "String");
                                row["Measure"] = clsSum.Details.Measure.ToString();
                                // Added before the type test, so both branches of the test write
                                // into an existing column.
                                this.AddColumn(ref dt, "PiecePrice", "Double");

                                // Type 35 is the document type summed for "nach Gutschriften"
                                // below. Its prices, quantities, purchase values and sums are
                                // negated throughout, so credit notes reduce the totals.
                                if (ZallaFen.DataHandler.CInt(clsSum.IdDocType) == 35)
                                    row["PiecePrice"] = ZallaFen.DataHandler.NegateValue(clsSum.Details.PiecePrice).ToString();
                                else
                                    row["PiecePrice"] = clsSum.Details.PiecePrice.ToString();

                                this.AddColumn(ref dt, "PlusMinusPercent", "Double");
                                row["PlusMinusPercent"] = clsSum.Details.PlusMinusPercent.ToString();
                                this.AddColumn(ref dt, "PlusMinusPercent2", "Double");
                                row["PlusMinusPercent2"] = clsSum.Details.PlusMinusPercent2.ToString();
                                this.AddColumn(ref dt, "PriceUnit", "String");
                                row["PriceUnit"] = clsSum.Details.PriceUnit.ToString();
                                this.AddColumn(ref dt, "DescriptionDetails", "String");
                                row["DescriptionDetails"] = clsSum.Details.DescriptionDetails.ToString();
                                this.AddColumn(ref dt, "PurchasePriceMisc", "Double");
                                row["PurchasePriceMisc"] = clsSum.Details.PurchasePriceMisc.ToString();

                                // Article data is added only when the line's article can be read.
                                // Lines without a readable article get none of these columns
                                // filled.
                                if (clsSum.Details.Articles.Read(ZallaFen.DataHandler.CString(clsSum.Details.IdArticle)))
                                {
                                    this.AddColumn(ref dt, "Grouping", "String");
                                    row["Grouping"] = ZallaFen.DataHandler.CString(clsSum.Details.Articles.Grouping);

                                    this.AddColumn(ref dt, "GroupingSub", "String");
                                    row["GroupingSub"] = ZallaFen.DataHandler.CString(clsSum.Details.Articles.GroupingSub);

                                    // Groups.Read is called twice with different keys, so
                                    // Lettering holds the main group's text only until the second
                                    // read.
                                    if (clsSum.Details.Articles.Groups.Read(
                                        ZallaFen.DataHandler.CString(clsSum.Details.Articles.Grouping)))
                                    {
                                        this.AddColumn(ref dt, "GroupingDescription", "String");
                                        row["GroupingDescription"] =
                                            ZallaFen.DataHandler.CString(clsSum.Details.Articles.Groups.Lettering);
                                    }

                                    if (
                                        clsSum.Details.Articles.Groups.Read(
                                            ZallaFen.DataHandler.CString(clsSum.Details.Articles.GroupingSub)))
                                    {
                                        // The sub group lettering is read by the second
                                        // Groups.Read call.
                                        this.AddColumn(ref dt, "GroupingSubDescription", "String");
                                        row["GroupingSubDescription"] =
                                            ZallaFen.DataHandler.CString(clsSum.Details.Articles.Groups.Lettering);
                                    }

                                    this.AddColumn(ref dt, "IdSupplier", "String");
                                    // The article's first supplier ID is stored even when the
                                    // supplier's name cannot be read.
                                    row["IdSupplier"] =
                                        ZallaFen.DataHandler.CString(clsSum.Details.Articles.IdSupplier1);
                                    // The supplier's name comes from clsSum.Recipients.Adress, a
                                    // member separate from clsSum.Recipient.Adress, which is used
                                    // for the document address.
                                    if (
                                        clsSum.Recipients.Adress.Read(
                                            ZallaFen.DataHandler.CString(clsSum.Details.Articles.IdSupplier1)))
                                    {
                                        this.AddColumn(ref dt, "SupplierName", "String");
                                        row["SupplierName"] =
                                            ZallaFen.DataHandler.CString(clsSum.Recipients.Adress.CompanyName1);
                                    }
                                }
                            }
                            else
                            {
                                // The report branch passes the line values as they are, without
                                // ToString.
                                ParStr.SetValue("PosNr", clsSum.Details.PosNr);
                                ParStr.SetValue("IdArticle", clsSum.Details.IdArticle);
                                ParStr.SetValue("DescriptionLine1", clsSum.Details.DescriptionLine1);
                                ParStr.SetValue("DescriptionLine2", clsSum.Details.DescriptionLine2);
                                ParStr.SetValue("Measure", clsSum.Details.Measure);
                                // For type 35 the report negates piece price, quantity and misc
                                // purchase price.
                                if (ZallaFen.DataHandler.CInt(clsSum.IdDocType) == 35)
                                {
                                    ParStr.SetValue("PiecePrice",
                                        ZallaFen.DataHandler.NegateValue(clsSum.Details.PiecePrice));
                                    ParStr.SetValue("Quantity", ZallaFen.DataHandler.NegateValue(clsSum.Details.Quantity));
                                    ParStr.SetValue("PurchasePriceMisc", ZallaFen.DataHandler.NegateValue(clsSum.Details.PurchasePriceMisc));
                                }
                                else
                                {
                                    ParStr.SetValue("PiecePrice", clsSum.Details.PiecePrice);
                                    ParStr.SetValue("Quantity", clsSum.Details.Quantity);
                                    ParStr.SetValue("PurchasePriceMisc", clsSum.Details.PurchasePriceMisc);
                                }
                                ParStr.SetValue("PlusMinusPercent", clsSum.Details.PlusMinusPercent);
                                ParStr.SetValue("PlusMinusPercent2", clsSum.Details.PlusMinusPercent2);
                                ParStr.SetValue("PriceUnit", clsSum.Details.PriceUnit);
                                ParStr.SetValue("DescriptionDetails", clsSum.Details.DescriptionDetails);

                                // Article values follow the same rule as in export: they are set
                                // only when the article can be read.
                                if (
                                    clsSum.Details.Articles.Read(
                                        ZallaFen.DataHandler.CString(clsSum.Details.IdArticle)))
                                {
                                    ParStr.SetValue("Grouping", clsSum.Details.Articles.Grouping);
                                    ParStr.SetValue("GroupingSub", clsSum.Details.Articles.GroupingSub);
                                    if (
                                        clsSum.Details.Articles.Groups.Read(
                                            ZallaFen.DataHandler.CString(clsSum.Details.Articles.Grouping)))
                                    {
                                        ParStr.SetValue("GroupingDescription", clsSum.Details.Articles.Groups.Lettering);
                                    }

                                    if (
                                        clsSum.Details.Articles.Groups.Read(
                                            ZallaFen.DataHandler.CString(clsSum.Details.Articles.GroupingSub)))
                                    {
                                        ParStr.SetValue("GroupingSubDescription",
                                            clsSum.Details.Articles.Groups.Lettering);
                                    }

                                    // The supplier ID is passed even when the supplier's name
                                    // cannot be read.
                                    ParStr.SetValue("IdSupplier", clsSum.Details.Articles.IdSupplier1);
                                    if (
                                        clsSum.Recipients.Adress.Read(
                                            ZallaFen.DataHandler.CString(clsSum.Details.Articles.IdSupplier1)))
                                    {
                                        ParStr.SetValue("SupplierName", clsSum.Recipients.Adress.CompanyName1);
                                    }
                                }
                            }

                            // Quantity is converted to float before the line price is calculated.
                            // Fractional quantities are limited to float precision.
                            float sngLineQuantity = ZallaFen.DataHandler.CFloat(clsSum.Details.Quantity);

                            // dblPiecePrice is the basis of both the piece VAT and the piece price
                            // including VAT.
                            double dblPiecePrice;
                            if (ZallaFen.DataHandler.CInt(clsSum.IdDocType) == 35)
                                dblPiecePrice = ZallaFen.DataHandler.CDouble(ZallaFen.DataHandler.NegateValue(clsSum.Details.PiecePrice));
                            else
                                dblPiecePrice = ZallaFen.DataHandler.CDouble(clsSum.Details.PiecePrice);

                            // The first surcharge percentage, as a float.
                            float sngPlusMinusPercent = ZallaFen.DataHandler.CFloat(clsSum.Details.PlusMinusPercent);
                            // PriceUnit is read as an int and cast to uint for CalcLinePrice.
                            uint uiPriceUnit = (uint)ZallaFen.DataHandler.CInt(clsSum.Details.PriceUnit);

                            double dblLinePrice;
                            if (ZallaFen.DataHandler.CInt(clsSum.IdDocType) == 35)
                            {
                                dblLinePrice = ZallaFen.DataHandler.NegateValue(
                                    ZallaFen.Routines.CalcLinePrice(
                                        sngLineQuantity,
                                        dblPiecePrice,
                                        sngPlusMinusPercent,
                                        ZallaFen.DataHandler.CFloat(clsSum.Details.PlusMinusPercent2),
                                        uiPriceUnit));
                            }
                            else
                            {
                                // CalcLinePrice receives quantity, piece price, both surcharge
                                // percentages and the price unit.
                                dblLinePrice = ZallaFen.Routines.CalcLinePrice(
                                    sngLineQuantity,
                                    dblPiecePrice,
                                    sngPlusMinusPercent,
                                    ZallaFen.DataHandler.CFloat(clsSum.Details.PlusMinusPercent2),
                                    uiPriceUnit);
                            }


                            // VAT country rule: the recipient's country by default. With a
                            // delivery address, the delivery country is used, unless the company's
                            // country equals the document country; then it falls back to the
                            // recipient's country.
                            strValue = clsSum.Recipients.IdCountry.ToString();
                            // A delivery address, detected by its ToString being non-empty,
                            // switches the VAT country to the delivery country.
                            if (!string.IsNullOrEmpty(clsSum.IdDeliveryAdress.ToString()))
                            {
                                // Check not for internal but external clients!
                                strValue = clsSum.IdDeliveryCountry.ToString();
                                // The company is read by the document's company ID. If that read
                                // fails, the delivery country stays.
                                if (clsSum.Companies.Read(clsSum.IdCompany.ToString()) == true)
                                {
                                    if (ZallaFen.DataHandler.CInt(clsSum.Companies.IdCountry) == ZallaFen.DataHandler.CInt(clsSum.IdCountry))
                                    {
                                        strValue = clsSum.Recipients.IdCountry.ToString();
                                    }
                                }

                            }
                            // The VAT percent depends on the line's VAT ID, the chosen country ID
                            // as text and the document's VAT setting.
                            double dblVatPercent = this.mclsAppSettings.GetVATfromIDs(
                                ZallaFen.DataHandler.CInt(clsSum.Details.IdVAT), strValue, clsSum.VATSettings.ToString());

                            // For example, a line price of 200 at 19 percent gives 200 * 19 / 100
                            // = 38 VAT, and 238 including VAT.
                            double dblLineVat = dblLinePrice * dblVatPercent / 100d;
                            // The same percent applied to a single piece.
                            double dblPieceVat = dblPiecePrice * dblVatPercent / 100d;

                            // The purchase value is the unit purchase price times quantity. It has
                            // no price unit or rebate, unlike the sales line price.
                            double dblLinePricePurchase = ZallaFen.DataHandler.CDouble(clsSum.Details.PurchasePriceMisc) * ZallaFen.DataHandler.CDouble(sngLineQuantity);

                            // For type 35 the purchase value is negated like the prices.
                            if (ZallaFen.DataHandler.CInt(clsSum.IdDocType) == 35)
                            {
                                dblLinePricePurchase = ZallaFen.DataHandler.NegateValue(dblLinePricePurchase);
                            }

                            // Document sums are read separately in each branch below; each line of
                            // a document gets the same values.
                            double[] adblDocSums;
                            if (bExport || bLabels || bCube)
                            {
                                this.AddColumn(ref dt, "LinePrice", "Double");
                                // The line price columns hold full doubles without rounding.
                                row["LinePrice"] = dblLinePrice;
                                this.AddColumn(ref dt, "LinePriceInclVAT", "Double");
                                row["LinePriceInclVAT"] = dblLinePrice + dblLineVat;
                                this.AddColumn(ref dt, "PriceVAT", "Double");
                                row["PriceVAT"] = dblLineVat;
                                this.AddColumn(ref dt, "PosVAT", "Double");
                                // PosVAT holds the line's VAT percent, not an amount.
                                row["PosVAT"] = dblVatPercent;
                                this.AddColumn(ref dt, "PiecePriceInclVAT", "Double");
                                // Piece price plus its VAT, for example 10 at 19 percent gives
                                // 11.9.
                                row["PiecePriceInclVAT"] = dblPiecePrice + dblPieceVat;
                                this.AddColumn(ref dt, "LinePricePurchase", "Double");
                                row["LinePricePurchase"] = dblLinePricePurchase;
                                this.AddColumn(ref dt, "Margin", "Double");
                                // Margin is line price minus purchase value, for example 200 and
                                // 150 give 50.
                                row["Margin"] = dblLinePrice - dblLinePricePurchase;
                                this.AddColumn(ref dt, "VATSetting", "Int32");
                                // The VAT setting is stored as an int.
                                row["VATSetting"] = ZallaFen.DataHandler.CInt(clsSum.VATSettings);
                                // Sums returns an array of which indexes 0, 1 and 2 are read here,
                                // so every line of one document gets the same document sums.
                                adblDocSums = clsSum.Sums(this.mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);
                                this.AddColumn(ref dt, "DocSumExclVat", "Double");
                                row["DocSumExclVat"] = ZallaFen.DataHandler.CDouble(adblDocSums[0]);
                                this.AddColumn(ref dt, "DocSumRemainingExclVat", "Double");
                                // SumNetRemaining is read from clsSum after Sums has been called.
                                row["DocSumRemainingExclVat"] = ZallaFen.DataHandler.CDouble(clsSum.SumNetRemaining);
                                this.AddColumn(ref dt, "DocSumVAT", "Double");
                                row["DocSumVAT"] = ZallaFen.DataHandler.CDouble(adblDocSums[2]);
                                this.AddColumn(ref dt, "DocSumInclVat", "Double");
                                // Index 1 goes into DocSumInclVat and index 2 into DocSumVAT.
                                row["DocSumInclVat"] = ZallaFen.DataHandler.CDouble(adblDocSums[1]);
                            }
                            else
                            {
                                // The report gets numbers, and CurrencySym1 gives the template the
                                // first currency symbol.
                                ParStr.SetValue("LinePrice", dblLinePrice);
                                ParStr.SetValue("PiecePriceInclVAT", dblPiecePrice + dblPieceVat);
                                ParStr.SetValue("LinePriceInclVAT", dblLinePrice + dblLineVat);
                                ParStr.SetValue("PriceVAT", dblLineVat);
                                ParStr.SetValue("PosVAT", dblVatPercent);
                                ParStr.SetValue("VATSetting", clsSum.VATSettings);
                                ParStr.SetValue("CurrencySym1", mclsAppSettings.IniValues.CurrencySymbol1);

                                // RunningSum is set before this line is added to the total, so it
                                // holds the sum of the earlier lines. With lines 10 and 20, the
                                // values are 0 and 10.
                                ParStr.SetValue("RunningSum", dblTotalLinePrice);

                                // Purchase value and margin, as in the export columns.
                                ParStr.SetValue("LinePricePurchase", dblLinePricePurchase);
                                ParStr.SetValue("Margin", dblLinePrice - dblLinePricePurchase);
                                // A document currency rate of 0 counts as unset, and the
                                // configured default divisor is used.
                                float Divisor = ZallaFen.DataHandler.CFloat(clsSum.CurrencyRate);
                                // A rate whose float value is exactly 0 counts as unset.
                                if (Divisor == 0)
                                    Divisor = ZallaFen.DataHandler.CFloat(mclsAppSettings.IniValues.CurrencyDivisor);

                                // The second currency line price is derived from the line price
                                // and the divisor by ConvertCurrency.
                                double dblLinePrice2 = ZallaFen.Routines.ConvertCurrency(dblLinePrice, Divisor);

                                // LinePrice2 and CurrencySym2 carry the line in the second
                                // currency.
                                ParStr.SetValue("LinePrice2", dblLinePrice2);
                                ParStr.SetValue("CurrencySym2", mclsAppSettings.IniValues.CurrencySymbol2);

                                // Same rule as RunningSum: the second-currency sum of the earlier
                                // lines only.
                                ParStr.SetValue("RunningSum2", dblTotalLinePrice2);

                                // These totals are added only in report mode and feed fields 200
                                // to 214 after the loop.
                                dblTotalLinePrice += dblLinePrice;
                                dblTotalPriceVat += dblLineVat;
                                dblTotalLinePriceInclVat += dblLinePrice + dblLineVat;
                                dblTotalLinePricePurchase += dblLinePricePurchase;
                                dblTotalLineMargin += dblLinePrice - dblLinePricePurchase;

                                // The quantity total is negated for credit notes, while the line's
                                // own Quantity value was already negated above.
                                if (ZallaFen.DataHandler.CInt(clsSum.IdDocType) == 35)
                                {
                                    // The quantity total takes the negation of the line's own
                                    // quantity, so a credit note line of 5 lowers the total by 5.
                                    dblTotalQuantity += ZallaFen.DataHandler.CDouble(ZallaFen.DataHandler.NegateValue(sngLineQuantity));
                                }
                                else
                                {
                                    dblTotalQuantity += ZallaFen.DataHandler.CDouble(sngLineQuantity);
                                }
                                // The second currency total is added last, after RunningSum2 was
                                // set from its previous value.
                                dblTotalLinePrice2 += dblLinePrice2;

                                // Sums index 0 is the net sum, 1 the sum including VAT and 2 the
                                // VAT.
                                adblDocSums = clsSum.Sums(this.mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);

                                // Document sums for type 35 are negated like the line values.
                                if (ZallaFen.DataHandler.CInt(clsSum.IdDocType) == 35)
                                {
                                    ParStr.SetValue("SumExclVat", ZallaFen.DataHandler.NegateValue(adblDocSums[0]));
                                    ParStr.SetValue("SumRemainingExclVat", ZallaFen.DataHandler.NegateValue(clsSum.SumNetRemaining));
                                    ParStr.SetValue("VatAmount", ZallaFen.DataHandler.NegateValue(adblDocSums[2]));
                                    ParStr.SetValue("SumInclInclVat", ZallaFen.DataHandler.NegateValue(adblDocSums[1]));
                                }
                                else
                                {
                                    // Every line of one document carries the same document sums.
                                    ParStr.SetValue("SumExclVat", adblDocSums[0]);
                                    ParStr.SetValue("SumRemainingExclVat", clsSum.SumNetRemaining);
                                    ParStr.SetValue("VatAmount", adblDocSums[2]);
                                    ParStr.SetValue("SumInclInclVat", adblDocSums[1]);
                                }
                            }
                            // Detail totals are written to fields 200 to 214 after the loop.
                            break;

                        #endregion

                        #region DocSaldo

                        // Analysis rows: each row names one document by IdDoc, and its sums, VAT
                        // slots and costs are computed per document.
                        case "analysis":
                            // Call base query for document list
                            clsSum.IdDocType = row["IdDocType"];
                            clsSum.IdCompany = row["IdCompany"];
                            clsSum.Read(row["IdDoc"].ToString(), ZallaFen.ExHandler.enuExHandling.NoHandling);
                            // ParStr is replaced by the document's ParamString; for the report,
                            // the row's columns are copied back in below.
                            ParStr = clsSum.ParamString;

                            if (bExport || bLabels || bCube)
                            {
                                // The same column merge as in "detail_analysis".
                                this.AddDocColumns(ref dt, clsSum);
                                for (int j = 0; j <= ParStr.Fieldnames.Count - 1; j++)
                                {
                                    string strField = ParStr.Fieldnames[j].ToString();
                                    int iPos = row.Table.Columns.IndexOf(strField);
                                    if (iPos >= 0)
                                    {
                                        ZallaFen.DataTypes.enuSDTypeCodes iusType =
                                            ZallaFen.DataHandler.CSystem2SDType(row.Table.Columns[iPos].DataType);
                                        if (row.Table.Columns[iPos].DataType == typeof(MySql.Data.Types.MySqlDateTime))
                                        {
                                            if (ParStr.GetValue(strField, "").ToString() != "")
                                            {
                                                row[iPos] = ZallaFen.DataHandler.CMySqlDateTime(ParStr.GetValue(strField, ""));
                                            }
                                        }
                                        else
                                        {
                                            row[iPos] = ZallaFen.DataHandler.CVal(ParStr.GetValue(strField, ""), iusType);
                                        }
                                    }
                                }
                            }

                            // Fixed German label texts for the report's comparison columns.
                            // Templates show them as they are.
                            if (!bExport && !bLabels && !bCube)
                            {
                                // Default values
                                ParStr.SetValue("Text_Expected", "Soll:");
                                ParStr.SetValue("Text_Indeed", "Ist :");
                                ParStr.SetValue("Text_DiffAmount", "Abw.Betr.");
                                ParStr.SetValue("Text_DiffPercent", "Abw.Proz.");
                                ParStr.SetValue("Text_Salary", "Verkauf:");
                                ParStr.SetValue("Text_Purchase", "Einkauf:");
                                ParStr.SetValue("Text_AccountCover", "Db. (Betrag):");
                                ParStr.SetValue("Text_Supplement", "Aufschl.(%):");

                                // Fill some info into the paramstring
                                for (int j = 0; j < row.Table.Columns.Count; j++)
                                {
                                    // Only columns the document's ParamString lacks are copied, so
                                    // document values win over row values with the same name.
                                    if (!ParStr.Fieldnames.Contains(row.Table.Columns[j].ColumnName))
                                    {
                                        // The row cell is passed as an object, so the template
                                        // receives the value as the query returned it.
                                        ParStr.SetValue(row.Table.Columns[j].ColumnName, row[row.Table.Columns[j].ColumnName]);
                                    }
                                }
                            }

                            if (bExport || bLabels || bCube)
                            {
                                this.AddColumn(ref dt, "Zip+City", "String");
                                // Combined zip and city as in the detail case.
                                row["Zip+City"] = clsSum.Zip + " " + clsSum.City;
                                this.AddColumn(ref dt, "DeliveryZip+DeliveryCity", "String");
                                row["DeliveryZip+DeliveryCity"] = clsSum.DeliveryZip + " " + clsSum.DeliveryCity;
                                // The address columns are added only when the recipient address
                                // can be read.
                                if (clsSum.Recipient.Adress.Read(clsSum.IdAdress.ToString()))
                                {
                                    this.AddColumn(ref dt, "IdAccounting", "String");
                                    row["IdAccounting"] = clsSum.Recipient.Adress.IdAccounting.ToString();
                                    this.AddColumn(ref dt, "TaxID", "String");
                                    row["TaxID"] = clsSum.Recipient.Adress.TaxID.ToString();
                                    this.AddColumn(ref dt, "Country", "String");
                                    row["Country"] = clsSum.Recipient.Adress.Country.ToString();
                                }
                            }
                            else
                            {
                                // The report receives the same combined texts.
                                ParStr.SetValue("Zip+City", clsSum.Zip + " " + clsSum.City);
                                ParStr.SetValue("DeliveryZip+DeliveryCity", clsSum.DeliveryZip + " " + clsSum.DeliveryCity);
                                if (clsSum.Recipient.Adress.Read(clsSum.IdAdress.ToString()))
                                {
                                    ParStr.SetValue("IdAccounting", clsSum.Recipient.Adress.IdAccounting.ToString());
                                    ParStr.SetValue("TaxID", clsSum.Recipient.Adress.TaxID.ToString());
                                    ParStr.SetValue("Country", clsSum.Recipient.Adress.Country.ToString());
                                }
                            }

                            // The app's VAT settings object is read by the document's VAT1 value.
                            // strTax stays empty when no record is found.
                            ZenlaVik.Tables.VAT_Settings clsSumTaxSettings = mclsAppSettings.VATSettings;
                            string strTax = "";
                            if (clsSumTaxSettings.Read(ParStr.GetValue("VAT1").ToString()))
                            {
                                // ShortText is the short label of the VAT setting.
                                strTax = clsSumTaxSettings.ShortText.ToString();
                            }

                            double dblSumPos;
                            double dblSumVat;
                            double dblSumInclVat;
                            double dblDocVatPercent;
                            double dblSumInclVatTTB;
                            // Sums index 0 is the net sum and 2 the VAT.
                            double[] adblVatSums = clsSum.Sums(this.mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);
                            // For type 35 both the net sum and the VAT are negated.
                            if (ZallaFen.DataHandler.CInt(clsSum.IdDocType) == 35)
                            {
                                dblSumPos = ZallaFen.DataHandler.CDouble(
                                        ZallaFen.DataHandler.NegateValue(adblVatSums[0]));
                                dblSumVat = ZallaFen.DataHandler.CDouble(ZallaFen.DataHandler.NegateValue(adblVatSums[2]));
                            }
                            else
                            {
                                dblSumPos = adblVatSums[0];
                                dblSumVat = adblVatSums[2];
                            }
                            // The net total is kept as a float, and later cover and supplement
                            // totals use it, so large totals lose precision.
                            sngTotalSumPos += (float)dblSumPos;
                            dblTotalSumVat += dblSumVat;
                            // Including VAT is net plus VAT.
                            dblSumInclVat = dblSumPos + dblSumVat;
                            // The VAT percent is derived from the sums. For example, net 100 and
                            // VAT 19 give (119 / 100 - 1) * 100 = 19. A net sum of 0 gives NaN or
                            // infinity.
                            dblDocVatPercent = ZallaFen.DataHandler.CDouble(((dblSumInclVat / dblSumPos) - 1) * 100);
                            // Taken from the document's ParamString, and not negated for type 35.
                            dblSumInclVatTTB = ZallaFen.DataHandler.CDouble(ParStr.GetValue("SumPosInclVat_FinalTTB"));
                            dblTotalSumInclVat += dblSumInclVat;
                            // Summed into the TTB total for field 221.
                            dblTotalSumTTB += dblSumInclVatTTB;

                            if (bExport || bLabels || bCube)
                            {
                                this.AddColumn(ref dt, "VATText", "String");
                                // VATText is the short label read above.
                                row["VATText"] = strTax;
                                this.AddColumn(ref dt, "ExclVat", "Double");
                                row["ExclVat"] = dblSumPos;
                                this.AddColumn(ref dt, "VatAmount", "Double");
                                row["VatAmount"] = dblSumVat;
                                this.AddColumn(ref dt, "InclVat", "Double");
                                row["InclVat"] = dblSumInclVat;
                                this.AddColumn(ref dt, "VatPercent", "Double");
                                // VatPercent is the percent derived from the sums, not a looked-up
                                // rate.
                                row["VatPercent"] = dblDocVatPercent;
                                this.AddColumn(ref dt, "InclVatTTB", "Double");
                                row["InclVatTTB"] = dblSumInclVatTTB;
                            }
                            else
                            {
                                // The report receives the same values as the export columns.
                                ParStr.SetValue("VATText", strTax);
                                ParStr.SetValue("ExclVat", dblSumPos);
                                ParStr.SetValue("VatAmount", dblSumVat);
                                ParStr.SetValue("InclVat", dblSumInclVat);
                                ParStr.SetValue("VatPercent", dblDocVatPercent);
                                ParStr.SetValue("InclVatTTB", dblSumInclVatTTB);
                            }
                            // Get delivery country
                            strValue = clsSum.Recipients.IdCountry.ToString();
                            // The same country rule as in "detail_analysis".
                            if (!string.IsNullOrEmpty(clsSum.IdDeliveryAdress.ToString()))
                            {
                                strValue = clsSum.IdDeliveryCountry.ToString();
                                if (clsSum.Companies.Read(clsSum.IdCompany.ToString()) == true)
                                {
                                    if (ZallaFen.DataHandler.CInt(clsSum.Companies.IdCountry) ==
                                        ZallaFen.DataHandler.CInt(clsSum.IdCountry))
                                    {
                                        strValue = clsSum.Recipients.IdCountry.ToString();
                                    }
                                }
                            }

                            // Sums per VAT rate
                            int[] aiIdVATs = (int[])clsSum.IdVATs;

                            // Each VAT ID of the document is mapped to a rate. The rate's
                            // first-seen position across all documents picks its slot number 1 to
                            // 5.
                            for (int iA = 0; iA <= aiIdVATs.Length - 1; iA++)
                            {
                                // The rate is a float, and VatArray compares rates with ==, so two
                                // VAT IDs that give the same rate share one slot.
                                float sngVatRate = this.mclsAppSettings.GetVATfromIDs(aiIdVATs[iA], strValue, ParStr.GetValue("VAT1").ToString());
                                // Both values are reset for each VAT ID of the document.
                                int iCountEntries = 0;
                                double dblVatAmount = 0;

                                // A new rate is appended, so earlier rates keep their slots for
                                // every later document.
                                if (!VatArray.Contains(sngVatRate))
                                {
                                    VatArray.Add(sngVatRate);
                                }

                                // Rates are unique in VatArray, so this finds the one index of the
                                // current rate.
                                for (int iE = 0; iE < VatArray.Count; iE++)
                                {
                                    if (VatArray[iE] == sngVatRate)
                                    {
                                        // Example: rates 19 and 7 are seen in the first document;
                                        // a later document with 7 finds it at index 1, which is
                                        // slot 2.
                                        iCountEntries = iE;
                                    }
                                }

                                // Only the first five VAT rates are passed
                                if (iCountEntries <= 4)
                                {
                                    // strNo runs from "1" to "5" and names the columns and fields,
                                    // one more than the index.
                                    string strNo = (iCountEntries + 1).ToString();
                                    // This repeats the lookup above, so dblVatAmount holds the
                                    // rate itself, written as VATPercentN.
                                    dblVatAmount = this.mclsAppSettings.GetVATfromIDs(aiIdVATs[iA], strValue, ParStr.GetValue("VAT1").ToString());
                                    if (bExport || bLabels || bCube)
                                    {
                                        // VATPercentN, VATSumN and VATNetSumN are added only for
                                        // slots in use, and a sixth or later rate adds no columns.
                                        this.AddColumn(ref dt, "VATPercent" + strNo, "Double");
                                        row["VATPercent" + strNo] = dblVatAmount;
                                        this.AddColumn(ref dt, "VATSum" + strNo, "Double");
                                        // CalcVATSum is called with 0 and the VAT ID, and negated
                                        // for type 35.
                                        row["VATSum" + strNo] = ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                            ? clsSum.CalcVATSum(0, aiIdVATs[iA])
                                            : ZallaFen.DataHandler.NegateValue(clsSum.CalcVATSum(0, aiIdVATs[iA]));

                                        this.AddColumn(ref dt, "VATNetSum" + strNo, "Double");
                                        // CalcNetSum is called the same way and negated under the
                                        // same rule.
                                        row["VATNetSum" + strNo] = ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                            ? clsSum.CalcNetSum(0, aiIdVATs[iA])
                                            : ZallaFen.DataHandler.NegateValue(clsSum.CalcNetSum(0, aiIdVATs[iA]));
                                    }
                                    else
                                    {
                                        // The rate is passed for every slot in use, while the two
                                        // sums are computed only when the template uses them.
                                        ParStr.SetValue("VATPercent" + strNo, dblVatAmount);
                                        // Total VAT
                                        if (UsedDetailFields.ContainsKey("VATSum" + strNo))
                                        {
                                            ParStr.SetValue("VATSum" + strNo, ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                                ? clsSum.CalcVATSum(0, aiIdVATs[iA])
                                                : ZallaFen.DataHandler.NegateValue(clsSum.CalcVATSum(0, aiIdVATs[iA])));
                                        }

                                        if (UsedDetailFields.ContainsKey("VATNetSum" + strNo))
                                        {
                                            ParStr.SetValue("VATNetSum" + strNo, ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                                ? clsSum.CalcNetSum(0, aiIdVATs[iA])
                                                : ZallaFen.DataHandler.NegateValue(clsSum.CalcNetSum(0, aiIdVATs[iA])));
                                        }

                                        // Total amounts
                                        adblTotalVatSums[iCountEntries] += ZallaFen.DataHandler.CDouble(ParStr.GetValue("VATSum" + strNo));
                                        // Slot totals are read back from ParStr under the slot's
                                        // names and added at the slot's index.
                                        adblTotalNetSums[iCountEntries] += ZallaFen.DataHandler.CDouble(ParStr.GetValue("VATNetSum" + strNo));
                                    }
                                }
                            }

                            // For normal documents SumNetRemaining is converted with CDouble; for
                            // type 35 it is negated.
                            double dblRemaining =
                                    ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                        ? clsSum.SumNetRemaining.CDouble()
                                        : ZallaFen.DataHandler.NegateValue(clsSum.SumNetRemaining);
                            // Set on ParStr in every mode, though only the report reads it.
                            ParStr.SetValue("RemainingExclVat", dblRemaining);
                            // Summed in every mode, but written to field 210 only in report mode.
                            dblTotalRemaining += dblRemaining;

                            if (bExport || bLabels || bCube)
                            {
                                this.AddColumn(ref dt, "RemainingExclVat", "Double");
                                // Export column holding the remaining net sum.
                                row["RemainingExclVat"] = dblRemaining;
                            }
                            else
                            {
                                // Calculate costs only if the template uses them
                                if (UsedDetailFields.ContainsKey("CostIndeed") ||
                                    UsedDetailFields.ContainsKey("AccountCover") ||
                                    UsedDetailFields.ContainsKey("HoursIndeed") ||
                                    UsedDetailFields.ContainsKey("AccountCoverIndeed") ||
                                    UsedDetailFields.ContainsKey("PurchasePriceArticle"))
                                {
                                    // Articles sums
                                    double dblSalesPriceArticle =
                                        ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                            ? clsSum.SalesPriceArticle.CDouble() -
                                            clsSum.CalcSalesPriceSalaryAssemblies(false)
                                            : ZallaFen.DataHandler.NegateValue(clsSum.SalesPriceArticle.CDouble() -
                                            clsSum.CalcSalesPriceSalaryAssemblies(false));

                                    // The article sales value excludes the salary assembly part:
                                    // SalesPriceArticle minus
                                    // CalcSalesPriceSalaryAssemblies(false).
                                    ParStr.SetValue("SalesPriceArticle", dblSalesPriceArticle);
                                    double dblPurchasePriceArticle = ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                                            ? clsSum.PurchasePriceArticle.CDouble()
                                                            : ZallaFen.DataHandler.NegateValue(
                                                                clsSum.PurchasePriceArticle);

                                    ParStr.SetValue("PurchasePriceArticle", dblPurchasePriceArticle);
                                    // Article cover is sales minus purchase, for example 150 and
                                    // 100 give 50.
                                    dblDiffAmount = dblSalesPriceArticle - dblPurchasePriceArticle;
                                    ParStr.SetValue("AccountCoverArticle", dblDiffAmount);
                                    if (dblPurchasePriceArticle == 0)
                                    {
                                        sngPercent = 0;
                                    }
                                    else
                                    {
                                        // Supplement is the markup on purchase. Sales 150 on
                                        // purchase 100 gives 150 * 100 / 100 - 100 = 50 percent. A
                                        // purchase of 0 gives 0, not an error.
                                        sngPercent = (float)dblSalesPriceArticle * 100f / (float)dblPurchasePriceArticle - 100f;
                                    }
                                    // The supplement is passed as a float.
                                    ParStr.SetValue("SupplementArticlePercent", sngPercent);
                                    // Article totals feed fields 230, 231, 235 and 238.
                                    dblTotalSalesArticle += dblSalesPriceArticle;
                                    dblTotalPurchaseArticle += dblPurchasePriceArticle;

                                    // Salaries sums
                                    double dblSalesPriceSalary = ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                                            ? clsSum.SalesPriceSalary.CDouble()
                                                            : ZallaFen.DataHandler.NegateValue(clsSum.SalesPriceSalary);

                                    // Salary sales and purchase follow the same negation rule as
                                    // the article values.
                                    ParStr.SetValue("SalesPriceSalary", dblSalesPriceSalary);
                                    double dblPurchasePriceSalary = ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                                            ? clsSum.PurchasePriceSalary.CDouble()
                                                            : ZallaFen.DataHandler.NegateValue(clsSum.PurchasePriceSalary);
                                    ParStr.SetValue("PurchasePriceSalary", dblPurchasePriceSalary);
                                    // Salary cover is sales minus purchase.
                                    dblDiffAmount = dblSalesPriceSalary - dblPurchasePriceSalary;
                                    ParStr.SetValue("AccountCoverSalary", dblDiffAmount);
                                    if (dblPurchasePriceSalary == 0)
                                    {
                                        sngPercent = 0;
                                    }
                                    else
                                    {
                                        // The supplement for salaries uses the same formula as for
                                        // articles.
                                        sngPercent = (float)dblSalesPriceSalary * 100f / (float)dblPurchasePriceSalary - 100f;
                                    }
                                    ParStr.SetValue("SupplementSalaryPercent", sngPercent);
                                    // Salary totals feed fields 232, 233, 236 and 239.
                                    dblTotalSalesSalary += dblSalesPriceSalary;
                                    dblTotalPurchaseSalary += dblPurchasePriceSalary;

                                    // Get complete purchase price
                                    double dblPurchasePriceAll = dblPurchasePriceArticle + dblPurchasePriceSalary;
                                    // Purchase is article plus salary purchase, for example 100
                                    // and 40 give 140.
                                    ParStr.SetValue("PurchasePrice", dblPurchasePriceAll);
                                    // Cover is the document's net sum minus article and salary
                                    // purchase. Misc costs are left out here.
                                    dblDiffAmount = dblSumPos - dblPurchasePriceAll;
                                    ParStr.SetValue("AccountCover", dblDiffAmount);
                                    if (dblPurchasePriceAll == 0)
                                    {
                                        sngPercent = 0;
                                    }
                                    else
                                    {
                                        // Example: net 1000 over purchase 800 gives 125 - 100 = 25
                                        // percent.
                                        sngPercent = (float)dblSumPos * 100f / (float)dblPurchasePriceAll - 100f;
                                    }
                                    ParStr.SetValue("SupplementPercent", sngPercent);

                                    // Hours
                                    float sngHoursExpected =
                                        ZallaFen.DataHandler.CFloat(clsSum.FieldValGet("HoursExpected"));
                                    // Expected hours come from a document field, actual hours from
                                    // a property.
                                    float sngHoursIndeed = clsSum.HoursIndeed.CFloat();
                                    ParStr.SetValue("HoursIndeed", sngHoursIndeed);
                                    // The difference is expected minus actual, so it is positive
                                    // when fewer hours were used.
                                    ParStr.SetValue("DiffHoursAmount", sngHoursExpected - sngHoursIndeed);
                                    if (sngHoursExpected == 0)
                                    {
                                        sngPercent = 0;
                                    }
                                    else
                                    {
                                        // Deviation from the expected value, positive when under.
                                        // Expected 10 hours and actual 8 give 100 - 80 = 20
                                        // percent. Expected 0 gives 0.
                                        sngPercent = 100f - sngHoursIndeed * 100f / sngHoursExpected;
                                    }
                                    ParStr.SetValue("DiffHoursPercent", sngPercent);
                                    sngTotalHoursExpected += sngHoursExpected;
                                    sngTotalHoursIndeed += sngHoursIndeed;

                                    // Purchase Article
                                    double dblPurchaseArticleExpected =
                                        ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                            ? ZallaFen.DataHandler.CDouble(clsSum.FieldValGet("PurchaseArticleExpected"))
                                            : ZallaFen.DataHandler.NegateValue(clsSum.FieldValGet("PurchaseArticleExpected"));

                                    double dblPurchaseArticleIndeed =
                                        ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                            ? clsSum.PurchasePriceArticleIndeed.CDouble()
                                            : ZallaFen.DataHandler.NegateValue(
                                                clsSum.PurchasePriceArticleIndeed);

                                    // The expected article purchase is not passed itself; only the
                                    // actual value and the difference are.
                                    ParStr.SetValue("PurchaseArticleIndeed", dblPurchaseArticleIndeed);
                                    ParStr.SetValue("DiffPurchaseArticleAmount", dblPurchaseArticleExpected - dblPurchaseArticleIndeed);
                                    if (dblPurchaseArticleExpected == 0)
                                    {
                                        sngPercent = 0;
                                    }
                                    else
                                    {
                                        // The same deviation rule as for hours, for example
                                        // expected 200 and actual 150 give 100 - 75 = 25.
                                        sngPercent = 100f - (float)dblPurchaseArticleIndeed * 100f / (float)dblPurchaseArticleExpected;
                                    }
                                    ParStr.SetValue("DiffPurchaseArticlePercent", sngPercent);
                                    dblTotalPurchaseArticleExpected += dblPurchaseArticleExpected;
                                    dblTotalPurchaseArticleIndeed += dblPurchaseArticleIndeed;

                                    // Purchase Salary
                                    double dblPurchaseSalaryExpected =
                                        ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                            ? ZallaFen.DataHandler.CDouble(clsSum.FieldValGet("PurchaseSalaryExpected"))
                                            : ZallaFen.DataHandler.NegateValue(clsSum.FieldValGet("PurchaseSalaryExpected"));

                                    double dblPurchaseSalaryIndeed =
                                        ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                            ? clsSum.PurchasePriceSalaryIndeed.CDouble()
                                            : ZallaFen.DataHandler.NegateValue(clsSum.PurchasePriceSalaryIndeed);

                                    // For salaries too, only the actual purchase and the
                                    // difference are passed.
                                    ParStr.SetValue("PurchaseSalaryIndeed", dblPurchaseSalaryIndeed);
                                    ParStr.SetValue("DiffPurchaseSalaryAmount", dblPurchaseSalaryExpected - dblPurchaseSalaryIndeed);
                                    if (dblPurchaseSalaryExpected == 0)
                                    {
                                        sngPercent = 0;
                                    }
                                    else
                                    {
                                        sngPercent = 100f - (float)dblPurchaseSalaryIndeed * 100f / (float)dblPurchaseSalaryExpected;
                                    }
                                    ParStr.SetValue("DiffPurchaseSalaryPercent", sngPercent);
                                    // Salary purchase totals feed fields 254, 255, 266 and 267.
                                    dblTotalPurchaseSalaryExpected += dblPurchaseSalaryExpected;
                                    dblTotalPurchaseSalaryIndeed += dblPurchaseSalaryIndeed;

                                    // Purchase Misc
                                    double dblPurchaseMiscExpected =
                                        ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                            ? ZallaFen.DataHandler.CDouble(clsSum.FieldValGet("PurchaseMiscExpected"))
                                            : ZallaFen.DataHandler.NegateValue(clsSum.FieldValGet("PurchaseMiscExpected"));

                                    // Both expected and actual misc costs come from document
                                    // fields.
                                    double dblPurchaseMiscIndeed =
                                        ZallaFen.DataHandler.CInt(clsSum.IdDocType) != 35
                                            ? ZallaFen.DataHandler.CDouble(clsSum.FieldValGet("PurchaseMiscIndeed"))
                                            : ZallaFen.DataHandler.NegateValue(clsSum.FieldValGet("PurchaseMiscIndeed"));

                                    // Misc costs have only a difference field. The actual value
                                    // itself is not passed.
                                    ParStr.SetValue("DiffPurchaseMiscAmount", dblPurchaseMiscExpected - dblPurchaseMiscIndeed);
                                    if (dblPurchaseMiscExpected == 0)
                                    {
                                        sngPercent = 0;
                                    }
                                    else
                                    {
                                        sngPercent = 100f - (float)dblPurchaseMiscIndeed * 100f / (float)dblPurchaseMiscExpected;
                                    }
                                    ParStr.SetValue("DiffPurchaseMiscPercent", sngPercent);
                                    // Misc totals feed fields 256, 257, 268 and 269.
                                    dblTotalPurchaseMiscExpected += dblPurchaseMiscExpected;
                                    dblTotalPurchaseMiscIndeed += dblPurchaseMiscIndeed;

                                    // Complete purchase price
                                    double dblCostExpected = dblPurchaseArticleExpected + dblPurchaseSalaryExpected + dblPurchaseMiscExpected;
                                    // Costs are article, salary and misc purchase added together,
                                    // for example 200 + 100 + 50 = 350 expected.
                                    ParStr.SetValue("CostExpected", dblCostExpected);
                                    double dblCostIndeed = dblPurchaseArticleIndeed + dblPurchaseSalaryIndeed + dblPurchaseMiscIndeed;
                                    ParStr.SetValue("CostIndeed", dblCostIndeed);
                                    // The cost difference is expected minus actual.
                                    ParStr.SetValue("DiffCostAmount", dblCostExpected - dblCostIndeed);
                                    if (dblCostExpected == 0)
                                    {
                                        sngPercent = 0;
                                    }
                                    else
                                    {
                                        // The same deviation percent as for the single cost parts.
                                        sngPercent = 100f - (float)dblCostIndeed * 100f / (float)dblCostExpected;
                                    }
                                    ParStr.SetValue("DiffCostPercent", sngPercent);

                                    // Coverage contribution
                                    double dblAccountCoverExpected = dblSumPos - dblCostExpected;
                                    // Expected cover is the net sum minus expected costs, and
                                    // actual cover is the net sum minus actual costs.
                                    ParStr.SetValue("AccountCoverExpected", dblAccountCoverExpected);
                                    double dblAccountCoverIndeed = dblSumPos - dblCostIndeed;
                                    ParStr.SetValue("AccountCoverIndeed", dblAccountCoverIndeed);
                                    // The cover difference is actual minus expected, the reverse
                                    // of the cost differences, so a better cover is positive.
                                    ParStr.SetValue("DiffAccountCoverAmount", dblAccountCoverIndeed - dblAccountCoverExpected);
                                    if (dblAccountCoverExpected == 0)
                                    {
                                        sngPercent = 0;
                                    }
                                    else
                                    {
                                        // The sign is flipped so a higher actual cover gives a
                                        // positive percent. Expected 100 and actual 120 give -(100
                                        // - 120) = 20.
                                        sngPercent = (100f - (float)dblAccountCoverIndeed * 100f / (float)dblAccountCoverExpected) * -1f;
                                    }
                                    ParStr.SetValue("DiffAccountCoverPercent", sngPercent);
                                }
                            }
                            // Analysis totals are written to fields 200 to 298 after the loop.
                            break;

                        #endregion

                        #region Sales

                        // Sales comparisons: each row is one address or one article, and its
                        // turnover, VAT, quantity, purchase and margin are summed for up to two
                        // periods.
                        case "sales":
                        case "sales_articles":
                            // clsArt is used only by "sales_articles".
                            ZenlaVik.Tables.Articles clsArt = null;
                            string strKeyField;
                            // "sales" groups by address and "sales_articles" by article. The key
                            // field names the row column used as the filter.
                            bool blnSales = this.msTemplateType.ToLower() == "sales";
                            // The formula is taken from the combo's text, not from its value.
                            string strPriceFormula = this.cmbPriceFormulas.Text;
                            if (blnSales)
                            {
                                strKeyField = "IdAdress";
                                // A new address object is created for each row.
                                clsAdr = new ZenlaVik.Tables.Adress(this.mclsAppSettings.Connection);
                            }
                            else
                            {
                                strKeyField = "IdArticle";
                                // A new article object is created for each row.
                                clsArt = new ZenlaVik.Tables.Articles(this.mclsAppSettings.Connection);
                            }

                            // Sums per period: turnover, VAT, quantity, purchase, margin
                            double[,] adblPeriodSums = new double[2, 5];

                            // Both filters go to SumsFromDocs, while payments receive only the
                            // clerk filter.
                            string strRepresentativeWhere = "";
                            string strClerkWhere = "";
                            // The fourth selector filters by representative or clerk, depending on
                            // its field. Any other field leaves both filters empty.
                            if (this.psel4.SelectedItem != null)
                            {
                                if (this.psel4.SelectedItem.Fieldname == "IdRepresentative")
                                {
                                    // The selector's SqlWhere text is passed on unchanged.
                                    strRepresentativeWhere = this.psel4.SqlWhere;
                                }
                                if (this.psel4.SelectedItem.Fieldname == "IdClerk")
                                {
                                    strClerkWhere = this.psel4.SqlWhere;
                                }
                            }

                            // The price formula text chooses between document sums and article
                            // movements. The texts must match the combo's items exactly, including
                            // umlauts.
                            if (strPriceFormula != "nach Artikelbewegungen")
                            {
                                // Document types to be summed up
                                int iDocType1 = 0;
                                // The second and third types stay 0 unless a combined formula sets
                                // them.
                                int iDocType2 = 0;
                                int iDocType3 = 0;
                                // Doc type 30 = "Rechnungen", 15 = "Aufträge", 10 = "Angebote", 35
                                // = "Gutschriften", 45 = "Barverkäufe", going by the formula
                                // texts. An unmatched text leaves 0.
                                switch (strPriceFormula)
                                {
                                    case "nach Rechnungen":
                                        // Formulas for a single document type set only iDocType1.
                                        iDocType1 = 30;
                                        break;
                                    case "nach Aufträgen":
                                        iDocType1 = 15;
                                        break;
                                    case "nach Angeboten":
                                        iDocType1 = 10;
                                        break;
                                    case "nach Gutschriften":
                                        iDocType1 = 35;
                                        break;
                                    case "nach Barverkäufen":
                                        iDocType1 = 45;
                                        break;
                                    case "nach Barverkäufen und Gutschriften (Bar)":
                                        // Here the second type is used together with the first in
                                        // the two-type call below.
                                        iDocType1 = 45;
                                        iDocType2 = 35;
                                        break;
                                    case "nach Rechnungen und Gutschriften":
                                        // The second type is subtracted from the base sums below.
                                        iDocType1 = 30;
                                        iDocType2 = 35;
                                        break;
                                    case "nach Rechnungen und Barverkäufen":
                                        iDocType1 = 30;
                                        // The second type is added to the base sums below.
                                        iDocType2 = 45;
                                        break;
                                    case "nach Rechnungen, Gutschriften und Barverkäufen":
                                        // The second type is subtracted and the third added.
                                        iDocType1 = 30;
                                        iDocType2 = 35;
                                        iDocType3 = 45;
                                        break;
                                }

                                // The key value comes from the column named by strKeyField.
                                string strId = row[strKeyField].ToString();
                                string strIdCompany = row["IdCompany"].ToString();

                                // Period 0 uses the first selector and period 1 the second; both
                                // arrays start at zero.
                                for (int iPeriod = 0; iPeriod < 2; iPeriod++)
                                {
                                    // The second period is only calculated if it is selected
                                    if (iPeriod == 1 && this.psel2.SqlWhere == "")
                                        break;

                                    // The date texts come from the selector of this period, while
                                    // the comparator is always the first selector's.
                                    string strFrom = iPeriod == 0 ? this.psel1.Text : this.psel2.Text;
                                    string strTo = iPeriod == 0 ? this.psel1.TextTo : this.psel2.TextTo;
                                    DateTime dtmFrom;
                                    DateTime dtmTo;
                                    DateTime dtmPaymentsTo;
                                    // Set to false only in the default branch.
                                    bool blnValidComparator = true;

                                    // The first selector's comparator sets the date logic for both
                                    // periods.
                                    switch (this.psel1.SelectedComparator)
                                    {
                                        case ZallaFen.Controls.SDSelect.enuComparators.Equal:
                                            // "Equal" treats the single value as both start and
                                            // end.
                                            dtmFrom = ZallaFen.DataHandler.CDate(strFrom);
                                            // With "Equal", the one text X gives both dtmFrom and
                                            // dtmTo, and payments run until the end of that day.
                                            dtmTo = ZallaFen.DataHandler.CDate(strFrom);
                                            dtmPaymentsTo = ZallaFen.DateTimeUtilities.EndOfDay(ZallaFen.DataHandler.CDateOnly(strFrom));
                                            break;
                                        case ZallaFen.Controls.SDSelect.enuComparators.Between:
                                            dtmFrom = ZallaFen.DataHandler.CDate(strFrom);
                                            // Between uses both texts, and payments run to the end
                                            // of the To day.
                                            dtmTo = ZallaFen.DataHandler.CDate(strTo);
                                            dtmPaymentsTo = ZallaFen.DateTimeUtilities.EndOfDay(ZallaFen.DataHandler.CDateOnly(strTo));
                                            break;
                                        case ZallaFen.Controls.SDSelect.enuComparators.Greater:
                                        case ZallaFen.Controls.SDSelect.enuComparators.GreaterOrEqual:
                                            dtmFrom = ZallaFen.DataHandler.CDate(strFrom);
                                            // Greater runs from the given date up to today.
                                            dtmTo = DateTime.Today;
                                            dtmPaymentsTo = DateTime.Today;
                                            break;
                                        case ZallaFen.Controls.SDSelect.enuComparators.Less:
                                        case ZallaFen.Controls.SDSelect.enuComparators.LessOrEqual:
                                            // "Less" counts the ten years before the given date.
                                            dtmFrom = ZallaFen.DataHandler.CDate(strFrom).AddYears(-10);
                                            dtmTo = ZallaFen.DataHandler.CDate(strFrom);
                                            // Payments end at the date itself, without extending
                                            // to the end of the day.
                                            dtmPaymentsTo = ZallaFen.DataHandler.CDate(strFrom);
                                            break;
                                        default:
                                            // MinValue placeholders keep the variables assigned;
                                            // the period loop ends right after.
                                            dtmFrom = DateTime.MinValue;
                                            dtmTo = DateTime.MinValue;
                                            dtmPaymentsTo = DateTime.MinValue;
                                            blnValidComparator = false;
                                            break;
                                    }

                                    // An unsupported comparator ends the period loop, so this
                                    // period and any later one keep zero sums.
                                    if (!blnValidComparator)
                                        break;

                                    // Base sums
                                    double[] adblSums;
                                    bool blnPayments = false;
                                    if (blnSales)
                                    {
                                        // The payments text is tested only for "sales". For
                                        // "sales_articles" that text leads to SumsFromDocs with
                                        // iDocType1 still 0.
                                        if (strPriceFormula == "nach Zahlungseingängen")
                                        {
                                            // Payments give turnover and VAT only, and their upper
                                            // limit is extended to the end of the day.
                                            adblSums = clsAdr.SumsFromPayments(strId, strIdCompany, strClerkWhere, dtmFrom, dtmPaymentsTo, false);
                                            // blnPayments stops purchase and margin from being set
                                            // below.
                                            blnPayments = true;
                                        }
                                        else
                                        {
                                            // SumsFromDocs receives the key, company, date range,
                                            // first document type, false and both filters.
                                            adblSums = clsAdr.SumsFromDocs(strId, strIdCompany, dtmFrom, dtmTo, iDocType1, false, strRepresentativeWhere, strClerkWhere);
                                        }
                                    }
                                    else
                                    {
                                        // Article sums receive the same arguments.
                                        adblSums = clsArt.SumsFromDocs(strId, strIdCompany, dtmFrom, dtmTo, iDocType1, false, strRepresentativeWhere, strClerkWhere);
                                    }

                                    // Sum index 0 is turnover, 1 VAT, 2 quantity, 3 purchase, and
                                    // 4 the margin, derived as 0 minus 3. For example, turnover
                                    // 1000 and purchase 600 give a margin of 400.
                                    for (int iSum = 0; iSum < 5; iSum++)
                                    {
                                        // Quantities only for articles, payments only have turnover and VAT
                                        if (blnSales && (iSum == 2 || (blnPayments && iSum > 1)))
                                            continue;
                                        // The margin is computed from the unrounded turnover and
                                        // purchase, and then rounded like the other values.
                                        adblPeriodSums[iPeriod, iSum] = this.RoundValue(iSum == 4 ? adblSums[0] - adblSums[3] : adblSums[iSum]);
                                    }

                                    // Additional document types
                                    double[] adblSubtract = null;
                                    // adblSubtract and adblAdd are set only by the combined
                                    // formulas; for all others both stay null and nothing changes
                                    // below.
                                    double[] adblAdd = null;
                                    switch (strPriceFormula)
                                    {
                                        case "nach Rechnungen und Gutschriften":
                                            // Credit notes for the same key and period.
                                            adblSubtract = blnSales
                                                ? clsAdr.SumsFromDocs(strId, strIdCompany, dtmFrom, dtmTo, iDocType2, false, strRepresentativeWhere, strClerkWhere)
                                                : clsArt.SumsFromDocs(strId, strIdCompany, dtmFrom, dtmTo, iDocType2, false, strRepresentativeWhere, strClerkWhere);
                                            break;
                                        case "nach Barverkäufen und Gutschriften (Bar)":
                                            // The cash credit note sum is limited by both types,
                                            // credit notes tied to cash sales. This uses the
                                            // overload with two document types.
                                            adblSubtract = blnSales
                                                ? clsAdr.SumsFromDocs(strId, strIdCompany, dtmFrom, dtmTo, iDocType2, iDocType1, false, strRepresentativeWhere, strClerkWhere)
                                                : clsArt.SumsFromDocs(strId, strIdCompany, dtmFrom, dtmTo, iDocType2, iDocType1, false, strRepresentativeWhere, strClerkWhere);
                                            break;
                                        case "nach Rechnungen und Barverkäufen":
                                            // Cash sales for the same key and period.
                                            adblAdd = blnSales
                                                ? clsAdr.SumsFromDocs(strId, strIdCompany, dtmFrom, dtmTo, iDocType2, false, strRepresentativeWhere, strClerkWhere)
                                                : clsArt.SumsFromDocs(strId, strIdCompany, dtmFrom, dtmTo, iDocType2, false, strRepresentativeWhere, strClerkWhere);
                                            break;
                                        case "nach Rechnungen, Gutschriften und Barverkäufen":
                                            // Credit notes to subtract and cash sales to add.
                                            adblSubtract = blnSales
                                                ? clsAdr.SumsFromDocs(strId, strIdCompany, dtmFrom, dtmTo, iDocType2, false, strRepresentativeWhere, strClerkWhere)
                                                : clsArt.SumsFromDocs(strId, strIdCompany, dtmFrom, dtmTo, iDocType2, false, strRepresentativeWhere, strClerkWhere);
                                            adblAdd = blnSales
                                                ? clsAdr.SumsFromDocs(strId, strIdCompany, dtmFrom, dtmTo, iDocType3, false, strRepresentativeWhere, strClerkWhere)
                                                : clsArt.SumsFromDocs(strId, strIdCompany, dtmFrom, dtmTo, iDocType3, false, strRepresentativeWhere, strClerkWhere);
                                            break;
                                    }

                                    // Quantity for sales by address is skipped in this loop too.
                                    for (int iSum = 0; iSum < 5; iSum++)
                                    {
                                        // Quantities are only summed up for articles
                                        if (blnSales && iSum == 2)
                                            continue;
                                        // Example: invoices 1000 and credit notes 200 give a
                                        // turnover of 1000 - 200 = 800.
                                        if (adblSubtract != null)
                                        {
                                            // Credit notes are subtracted from the base sums, each
                                            // value rounded first, like the base values.
                                            adblPeriodSums[iPeriod, iSum] += ZallaFen.DataHandler.NegateValue(
                                                this.RoundValue(iSum == 4 ? adblSubtract[0] - adblSubtract[3] : adblSubtract[iSum]));
                                        }
                                        if (adblAdd != null)
                                        {
                                            // Added values are rounded like the base values.
                                            adblPeriodSums[iPeriod, iSum] += this.RoundValue(iSum == 4 ? adblAdd[0] - adblAdd[3] : adblAdd[iSum]);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Sums from the article movements
                                string strLineSum = "";
                                if (this.mclsAppSettings.IniValues.DocsShowRebatInPiecePrice)
                                {
                                    // With rebates inside the piece price, a line is quantity
                                    // times piece price over price unit, for example 4 * 25 / 1 =
                                    // 100.
                                    strLineSum = "Quantity * PiecePrice / PriceUnit";
                                }
                                else
                                {
                                    // Without rebates in the piece price, both surcharge
                                    // percentages are applied and the piece price is rounded to
                                    // four places before the quantity and price unit are used.
                                    strLineSum = "Quantity * Round(((PiecePrice * (100 + PlusMinusPercent)/100) * (100 + PlusMinusPercent2)/100),4) / PriceUnit";
                                }

                                // The key value is passed as a parameter, while the period and
                                // fourth selector conditions are added as SQL text from the
                                // selectors.
                                strSqlQuery = "SELECT SUM(" + strLineSum + ") AS TurnoverPeriod1, SUM(Quantity) AS QuantityPeriod1 FROM tblArticles_Movements WHERE IsPurchase=" +
                                    ZallaFen.DataHandler.CSqlBool(false, this.mclsAppSettings.mDatabaseType)?.ToString() +
                                    " AND " + strKeyField + "=@KeyValue";
                                // The first period uses psel1's SQL condition.
                                if (this.psel1.SqlWhere != "")
                                {
                                    strSqlQuery = strSqlQuery + " AND " + this.psel1.SqlWhere;
                                }
                                // The fourth selector's condition is added to both periods.
                                if (this.psel4.SqlWhere != "")
                                {
                                    strSqlQuery = strSqlQuery + " AND " + this.psel4.SqlWhere;
                                }

                                // A new command is created on the app connection for each row.
                                cmd = this.mclsAppSettings.Connection.CreateCommand();
                                cmd.CommandText = strSqlQuery;
                                IDbDataParameter parKeyValue = cmd.CreateParameter();
                                parKeyValue.ParameterName = "@KeyValue";
                                // The key value is passed as text.
                                parKeyValue.Value = ZallaFen.DataHandler.CString(row[strKeyField]);
                                cmd.Parameters.Add(parKeyValue);

                                // SingleResult is requested because the query returns one row of
                                // sums.
                                IDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleResult);
                                if (rdr.Read())
                                {
                                    // Turnover and quantity for period 1 are read from the named
                                    // result columns.
                                    adblPeriodSums[0, 0] = ZallaFen.DataHandler.CDouble(rdr["TurnoverPeriod1"]);
                                    // Movements carry no VAT, purchase or margin, so those sums
                                    // stay 0 on this path.
                                    adblPeriodSums[0, 1] = 0d;
                                    adblPeriodSums[0, 2] = ZallaFen.DataHandler.CDouble(rdr["QuantityPeriod1"]);
                                }
                                // The reader is closed before the command is reused.
                                rdr.Close();

                                // The second period is queried only when a second selection
                                // exists.
                                if (this.psel2.SqlWhere != "")
                                {
                                    strSqlQuery = "SELECT SUM(" + strLineSum + ") AS TurnoverPeriod2, SUM(Quantity) AS QuantityPeriod2 FROM tblArticles_Movements WHERE IsPurchase=" +
                                        ZallaFen.DataHandler.CSqlBool(false, this.mclsAppSettings.mDatabaseType)?.ToString() +
                                        " AND " + strKeyField + "=@KeyValue AND " + this.psel2.SqlWhere;
                                    if (this.psel4.SqlWhere != "")
                                    {
                                        strSqlQuery = strSqlQuery + " AND " + this.psel4.SqlWhere;
                                    }

                                    // The same command and @KeyValue parameter are reused, and
                                    // only the SQL text changes for the second period.
                                    cmd.CommandText = strSqlQuery;
                                    // The reader for period 2, on the same command.
                                    rdr = cmd.ExecuteReader(CommandBehavior.SingleResult);
                                    if (rdr.Read())
                                    {
                                        adblPeriodSums[1, 0] = ZallaFen.DataHandler.CDouble(rdr["TurnoverPeriod2"]);
                                        adblPeriodSums[1, 1] = 0d;
                                        adblPeriodSums[1, 2] = ZallaFen.DataHandler.CDouble(rdr["QuantityPeriod2"]);
                                    }
                                    // Closed again after reading.
                                    rdr.Close();
                                }
                            }

                            // Indexes 0 to 4 are turnover, VAT, quantity, purchase and margin for
                            // each period.
                            double dblTurnover1 = adblPeriodSums[0, 0];
                            double dblVatSum1 = adblPeriodSums[0, 1];
                            double dblQuantity1 = adblPeriodSums[0, 2];
                            double dblPurchase1 = adblPeriodSums[0, 3];
                            double dblMargin1 = adblPeriodSums[0, 4];
                            double dblTurnover2 = adblPeriodSums[1, 0];
                            double dblVatSum2 = adblPeriodSums[1, 1];
                            double dblQuantity2 = adblPeriodSums[1, 2];
                            double dblPurchase2 = adblPeriodSums[1, 3];
                            double dblMargin2 = adblPeriodSums[1, 4];

                            // Export columns for both periods.
                            if (bExport || bLabels || bCube)
                            {
                                this.AddColumn(ref dt, "TurnoverPeriod1", "Double");
                                row["TurnoverPeriod1"] = dblTurnover1;
                                this.AddColumn(ref dt, "TurnoverPeriod2", "Double");
                                row["TurnoverPeriod2"] = dblTurnover2;
                                this.AddColumn(ref dt, "QuantityPeriod1", "Double");
                                row["QuantityPeriod1"] = dblQuantity1;
                                this.AddColumn(ref dt, "QuantityPeriod2", "Double");
                                row["QuantityPeriod2"] = dblQuantity2;
                                this.AddColumn(ref dt, "VatSumPeriod1", "Double");
                                row["VatSumPeriod1"] = dblVatSum1;
                                this.AddColumn(ref dt, "VatSumPeriod2", "Double");
                                row["VatSumPeriod2"] = dblVatSum2;
                                this.AddColumn(ref dt, "TurnoverInclVatPeriod1", "Double");
                                // Including VAT is turnover plus VAT for each period.
                                row["TurnoverInclVatPeriod1"] = dblTurnover1 + dblVatSum1;
                                this.AddColumn(ref dt, "TurnoverInclVatPeriod2", "Double");
                                row["TurnoverInclVatPeriod2"] = dblTurnover2 + dblVatSum2;
                                this.AddColumn(ref dt, "TurnoverPurchasePeriod1", "Double");
                                row["TurnoverPurchasePeriod1"] = dblPurchase1;
                                this.AddColumn(ref dt, "TurnoverPurchasePeriod2", "Double");
                                row["TurnoverPurchasePeriod2"] = dblPurchase2;
                                this.AddColumn(ref dt, "TurnoverMarginPeriod1", "Double");
                                row["TurnoverMarginPeriod1"] = dblMargin1;
                                this.AddColumn(ref dt, "TurnoverMarginPeriod2", "Double");
                                row["TurnoverMarginPeriod2"] = dblMargin2;
                            }
                            else
                            {
                                // The report gets these values as text in the default format of
                                // the current culture.
                                ParStr.SetValue("TurnoverPeriod1", dblTurnover1.ToString());
                                ParStr.SetValue("QuantityPeriod1", dblQuantity1.ToString());
                                ParStr.SetValue("VatSumPeriod1", dblVatSum1.ToString());
                                ParStr.SetValue("TurnoverInclVatPeriod1", (dblTurnover1 + dblVatSum1).ToString());
                                ParStr.SetValue("TurnoverPurchasePeriod1", dblPurchase1.ToString());
                                ParStr.SetValue("TurnoverMarginPeriod1", dblMargin1.ToString());
                                ParStr.SetValue("TurnoverPeriod2", dblTurnover2.ToString());
                                ParStr.SetValue("QuantityPeriod2", dblQuantity2.ToString());
                                ParStr.SetValue("VatSumPeriod2", dblVatSum2.ToString());
                                ParStr.SetValue("TurnoverInclVatPeriod2", (dblTurnover2 + dblVatSum2).ToString());
                                ParStr.SetValue("TurnoverPurchasePeriod2", dblPurchase2.ToString());
                                ParStr.SetValue("TurnoverMarginPeriod2", dblMargin2.ToString());
                            }

                            // Adress or article data
                            if (blnSales)
                            {
                                // The address is read by the IdAdress in ParStr, which holds the
                                // row's value.
                                if (clsAdr.Read(ParStr.GetValue("IdAdress").ToString()))
                                {
                                    if (bExport || bLabels || bCube)
                                    {
                                        // These columns overwrite row columns of the same name
                                        // when such columns exist.
                                        this.AddColumn(ref dt, "CompanyName1", "String");
                                        row["CompanyName1"] = clsAdr.CompanyName1.ToString();
                                        this.AddColumn(ref dt, "CompanyName2", "String");
                                        row["CompanyName2"] = clsAdr.CompanyName2.ToString();
                                        this.AddColumn(ref dt, "Street", "String");
                                        row["Street"] = clsAdr.Street.ToString();
                                        this.AddColumn(ref dt, "Zip", "String");
                                        row["Zip"] = clsAdr.Zip.ToString();
                                        this.AddColumn(ref dt, "City", "String");
                                        row["City"] = clsAdr.City.ToString();
                                    }
                                    else
                                    {
                                        ParStr.SetValue("CompanyName1", clsAdr.CompanyName1.ToString());
                                        ParStr.SetValue("CompanyName2", clsAdr.CompanyName2.ToString());
                                        ParStr.SetValue("Street", clsAdr.Street.ToString());
                                        ParStr.SetValue("Zip", clsAdr.Zip.ToString());
                                        ParStr.SetValue("City", clsAdr.City.ToString());
                                        // ContactPhone is passed only to the report.
                                        ParStr.SetValue("ContactPhone", clsAdr.Phone.ToString());
                                    }
                                }
                            }
                            else if (clsArt.Read(ParStr.GetValue("IdArticle").ToString()))
                            {
                                // Article columns.
                                if (bExport || bLabels || bCube)
                                {
                                    this.AddColumn(ref dt, "DescriptionLine1", "String");
                                    row["DescriptionLine1"] = clsArt.DescriptionLine1.ToString();
                                    this.AddColumn(ref dt, "DescriptionLine2", "String");
                                    row["DescriptionLine2"] = clsArt.DescriptionLine2.ToString();
                                    this.AddColumn(ref dt, "Matchcode", "String");
                                    row["Matchcode"] = clsArt.Matchcode.ToString();
                                    this.AddColumn(ref dt, "PurchaseMeasure", "String");
                                    row["PurchaseMeasure"] = clsArt.PurchaseMeasure.ToString();
                                    this.AddColumn(ref dt, "SalesMeasure", "String");
                                    row["SalesMeasure"] = clsArt.SalesMeasure.ToString();
                                    this.AddColumn(ref dt, "PurchasePrice", "Double");
                                    row["PurchasePrice"] = ZallaFen.DataHandler.CDouble(clsArt.PurchasePrice);
                                    this.AddColumn(ref dt, "SalesPriceFixed", "Double");
                                    row["SalesPriceFixed"] = ZallaFen.DataHandler.CDouble(clsArt.SalesPriceFixed);
                                }
                                else
                                {
                                    ParStr.SetValue("DescriptionLine1", clsArt.DescriptionLine1.ToString());
                                    ParStr.SetValue("DescriptionLine2", clsArt.DescriptionLine2.ToString());
                                    // DescriptionDetails is passed only to the report.
                                    ParStr.SetValue("DescriptionDetails", clsArt.DescriptionDetails.ToString());
                                    ParStr.SetValue("Matchcode", clsArt.Matchcode.ToString());
                                    ParStr.SetValue("PurchaseMeasure", clsArt.PurchaseMeasure.ToString());
                                    ParStr.SetValue("SalesMeasure", clsArt.SalesMeasure.ToString());
                                    // SalesMeasure2 gets the same value as SalesMeasure.
                                    ParStr.SetValue("SalesMeasure2", clsArt.SalesMeasure.ToString());
                                    ParStr.SetValue("PurchasePrice", clsArt.PurchasePrice);
                                    ParStr.SetValue("SalesPriceFixed", clsArt.SalesPriceFixed);
                                }
                            }

                            // Differences
                            if (bExport || bLabels || bCube)
                            {
                                // Differences are period 2 minus period 1 for turnover, turnover
                                // including VAT and margin.
                                this.AddColumn(ref dt, "TurnoverDiffAmount", "Double");
                                // Differences are period 2 minus period 1, so growth is positive.
                                row["TurnoverDiffAmount"] = dblTurnover2 - dblTurnover1;
                                this.AddColumn(ref dt, "TurnoverInclVatDiffAmount", "Double");
                                // Difference of turnover including VAT.
                                row["TurnoverInclVatDiffAmount"] = dblVatSum2 + dblTurnover2 - (dblVatSum1 + dblTurnover1);
                                this.AddColumn(ref dt, "TurnoverMarginDiffAmount", "Double");
                                row["TurnoverMarginDiffAmount"] = dblMargin2 - dblMargin1;
                            }
                            else
                            {
                                // The report gets the same differences as numbers.
                                ParStr.SetValue("TurnoverDiffAmount", dblTurnover2 - dblTurnover1);
                                ParStr.SetValue("TurnoverInclVatDiffAmount", dblVatSum2 + dblTurnover2 - (dblVatSum1 + dblTurnover1));
                                ParStr.SetValue("TurnoverMarginDiffAmount", dblMargin2 - dblMargin1);
                            }

                            // A base turnover of 0 gives 0 percent.
                            if (dblTurnover1 == 0)
                            {
                                sngPercent = 0;
                            }
                            else
                            {
                                // For example, turnover 100 then 120 gives 100 - 120 = -20, which
                                // is negated below to +20 percent. A base of 0 gives 0.
                                sngPercent = 100f - (float)dblTurnover2 * 100f / (float)dblTurnover1;
                            }

                            if (dblVatSum1 + dblTurnover1 == 0)
                            {
                                sngPercentInclVat = 0;
                            }
                            else
                            {
                                // The including VAT percent has the same form.
                                sngPercentInclVat = 100f - (float)(dblVatSum2 + dblTurnover2) * 100f / (float)(dblVatSum1 + dblTurnover1);
                            }

                            if (dblMargin1 == 0)
                            {
                                sngPercentMargin = 0;
                            }
                            else
                            {
                                // The margin percent has the same form.
                                sngPercentMargin = 100f - (float)dblMargin2 * 100f / (float)dblMargin1;
                            }

                            if (bExport || bLabels || bCube)
                            {
                                this.AddColumn(ref dt, "TurnoverDiffPercent", "Double");
                                // The negated percents are converted to double.
                                row["TurnoverDiffPercent"] = ZallaFen.DataHandler.CDouble(sngPercent * -1f);
                                this.AddColumn(ref dt, "TurnoverInclVatDiffPercent", "Double");
                                row["TurnoverInclVatDiffPercent"] = ZallaFen.DataHandler.CDouble(sngPercentInclVat * -1f);
                                this.AddColumn(ref dt, "TurnoverMarginDiffPercent", "Double");
                                row["TurnoverMarginDiffPercent"] = ZallaFen.DataHandler.CDouble(sngPercentMargin * -1f);
                            }
                            else
                            {
                                // The report gets the negated percents as floats.
                                ParStr.SetValue("TurnoverDiffPercent", sngPercent * -1f);
                                ParStr.SetValue("TurnoverInclVatDiffPercent", sngPercentInclVat * -1f);
                                ParStr.SetValue("TurnoverMarginDiffPercent", sngPercentMargin * -1f);

                                // Period totals are added only in report mode.
                                dblTotalTurnover1 += dblTurnover1;
                                dblTotalTurnover2 += dblTurnover2;
                                dblTotalVatSum1 += dblVatSum1;
                                dblTotalVatSum2 += dblVatSum2;
                                dblTotalInclVat1 += dblTurnover1 + dblVatSum1;
                                dblTotalInclVat2 += dblTurnover2 + dblVatSum2;
                                dblTotalPurchase1 += dblPurchase1;
                                dblTotalPurchase2 += dblPurchase2;
                                dblTotalMargin1 += dblMargin1;
                                dblTotalMargin2 += dblMargin2;
                            }
                            // Sales totals are written to fields 200 to 230 after the loop.
                            break;

                        #endregion

                        #region Item

                        // Object rows: maintenance month flags become "X" values in fields
                        // Maintenance01 to Maintenance12.
                        case "objects":
                            // Run trough our 12 fields

                            string strMainti = ZallaFen.DataHandler.CString(row["MonthsOfMaintenance"]);

                            // An empty string skips all twelve months.
                            if (strMainti != "")
                            {
                                // MonthsOfMaintenance is read as one flag per month. A "Y" at
                                // position n marks MaintenanceNN with "X". The string needs at
                                // least 12 characters, or Substring throws.
                                for (int iM = 1; iM <= 12; iM++)
                                {
                                    if ((strMainti.Substring(iM - 1, 1) == "Y") && (!bExport && !bLabels))
                                    {
                                        // Example: a string whose third character is "Y" sets
                                        // Maintenance03 to "X"; other months stay unset.
                                        ParStr.SetValue(("Maintenance" + iM.ToString("00")), "X");
                                    }
                                }
                            }

                            // Object rows add nothing to any total.
                            break;

                        #endregion

                        // Other template types pass the row values unchanged.
                        default:
                            // No value passing
                            break;
                    }


                    // If export, fill datatable, else fill textcontrol datafields
                    if (!bExport && !bLabels && !bCube)
                    {
                        // Add row to table
                        if (blnFastPrint)
                        {
                            // Fast print only collects HTML rows here. The detail table is rebuilt
                            // once after the loop.
                            stbHtmlRows.AppendLine(SDTextControlFunctions.DetailTableFillHtmlRowTemplate(strHtmlRowTemplate,
                                                AppRoutines.CParamString2TxParamString(ParStr), UsedDetailFields));
                        }
                        else
                        {
                            // Row i is inserted straight into the detail table of the server
                            // control.
                            SDTextControlFunctions.DetailRowInsert(tx, i, AppRoutines.CParamString2TxParamString(ParStr),
                                                ZallaFen.Controls.IO.SDTextControl.enuExHandling.NoException, frmRep.SDTextControl.DetailTableId,
                                                UsedDetailFields, ref SelectedParagraphs, null, blnUseTemplateInDetailtable, false,
                                                frmRep.SDTextControl.PosDataFieldColumns);
                        }
                    }

                    // Next counter, update progressbar
                    i++;
                    // PerformStep moves the bar by one.
                    this.progressBar1.PerformStep();
                    // Update repaints the bar right away.
                    this.progressBar1.Update();
                    // DoEvents lets the abort click and the progress bar be handled during the
                    // loop.
                    Application.DoEvents();

                    // Check for abort
                    if (this.mbIsRunning == false)
                    {
                        // After an abort, the remaining rows are skipped through the exception
                        // path, and the editor is disposed in the catch block.
                        this.mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.I_300);
                    }
                }

                // Report mode only: the fast print swap, the totals, accepting the server control,
                // and printing or showing.
                if (!bExport && !bLabels && !bCube)
                {
                    if (blnFastPrint)
                    {
                        // Get detail table
                        ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Generiere Bericht", "Lade Daten, bitte warten ...", this.Handle);
                        // The table object is first the old detail table and later the newly
                        // loaded one.
                        TXTextControl.Table table;

                        // The old detail table is found by the editor's detail table ID.
                        table = SDTextControlFunctions.DetailTable(tx, frmRep.SDTextControl.DetailTableId, ZallaFen.Controls.IO.SDTextControl.enuExHandling.NoException);
                        // Selecting the table marks the range the HTML is loaded into.
                        table.Select();

                        // Get cursor position behind table with a new table
                        TXTextControl.Selection sel;
                        // The selection is taken while the old table is selected, so the new HTML
                        // table loads in its place.
                        sel = SDTextControlFunctions.GetCurrentSelection(tx);

                        // Remove the old table
                        tx.Tables.Remove(1000);

                        // Export html to server control
                        strHtmlTable = SDTextControlFunctions.DetailTableGetHtmlTable(strHtmlTableTemplate, stbHtmlRows);
                        // Load settings for the HTML import.
                        TXTextControl.LoadSettings objLoadSettings = new TXTextControl.LoadSettings();
                        objLoadSettings.AddParagraph = false;
                        // AddParagraph is off so loading the HTML does not add an extra empty
                        // paragraph.
                        sel.Load(strHtmlTable, TXTextControl.StringStreamType.HTMLFormat, objLoadSettings);

                        // The new table is found at the selection. If none is found, the ID and
                        // widths are not set.
                        table = SDTextControlFunctions.DetailTable(tx, sel, ZallaFen.Controls.IO.SDTextControl.enuExHandling.Default);
                        if (!(table == null))
                        {
                            // The new table gets ID 1000 again, the ID removed above, and takes
                            // the widths of the template's columns.
                            table.ID = 1000;
                            // Applies the widths that were read before the old table was removed.
                            SDTextControlFunctions.DetailTableSetColumnWidths(table, ColumnsWidths);
                        }

                        // Closes the wait form shown before the swap.
                        ZallaFen.WaitForm.CloseForm();
                    }

                    // Fill compare fields
                    switch (this.msTemplateType.ToLower())
                    {
                        // Totals go into fixed field IDs of the template, from 200 upward for each
                        // template type.
                        case "inventory":
                            // Inventory totals, fields 200 to 204.
                            frmRep.SDTextControl.FieldTextSetF(tx, 200, sngTotalInventoryRating);
                            frmRep.SDTextControl.FieldTextSetF(tx, 201, dblTotalRatingPurchasePrice);
                            frmRep.SDTextControl.FieldTextSetF(tx, 202, dblTotalRatingSalesPrice);
                            frmRep.SDTextControl.FieldTextSetF(tx, 203, dblTotalStockRatingPurchasePrice);
                            frmRep.SDTextControl.FieldTextSetF(tx, 204, dblTotalStockRatingSalesPrice);
                            break;
                        case "article":
                            // Article total volume.
                            frmRep.SDTextControl.FieldTextSetF(tx, 200, dblTotalVolume);
                            // i is the number of rows processed, which is the record count.
                            frmRep.SDTextControl.FieldTextSetF(tx, 201, i);
                            break;
                        case "rooms":
                            // Room totals, with setup minutes as well as hours.
                            frmRep.SDTextControl.FieldTextSetF(tx, 200, sngTotalSquareMeters);
                            frmRep.SDTextControl.FieldTextSetF(tx, 201, dblTotalWallSquareMeters);
                            frmRep.SDTextControl.FieldTextSetF(tx, 202, dblTotalSetupMinutes);
                            // Setup minutes are also given in hours, for example 90 minutes = 1.5.
                            frmRep.SDTextControl.FieldTextSetF(tx, 203, dblTotalSetupMinutes / 60d);
                            // Field 205 gets the room row count.
                            frmRep.SDTextControl.FieldTextSetF(tx, 205, i);
                            break;
                        case "analysis":
                            // Analysis totals start with the float net total in field 200.
                            frmRep.SDTextControl.FieldTextSetF(tx, 200, sngTotalSumPos);
                            frmRep.SDTextControl.FieldTextSetF(tx, 211, dblTotalSumVat);
                            frmRep.SDTextControl.FieldTextSetF(tx, 220, dblTotalSumInclVat);
                            frmRep.SDTextControl.FieldTextSetF(tx, 221, dblTotalSumTTB);
                            // The five VAT slots map to field IDs that are not consecutive. Slots
                            // 4 and 5 use 297/296/298 and 276/278/277.
                            frmRep.SDTextControl.FieldTextSetF(tx, 290, adblTotalVatSums[0]);
                            frmRep.SDTextControl.FieldTextSetF(tx, 291, adblTotalVatSums[1]);
                            frmRep.SDTextControl.FieldTextSetF(tx, 292, adblTotalVatSums[2]);
                            frmRep.SDTextControl.FieldTextSetF(tx, 297, adblTotalVatSums[3]);
                            frmRep.SDTextControl.FieldTextSetF(tx, 276, adblTotalVatSums[4]);
                            frmRep.SDTextControl.FieldTextSetF(tx, 280, adblTotalNetSums[0]);
                            frmRep.SDTextControl.FieldTextSetF(tx, 281, adblTotalNetSums[1]);
                            frmRep.SDTextControl.FieldTextSetF(tx, 282, adblTotalNetSums[2]);
                            frmRep.SDTextControl.FieldTextSetF(tx, 296, adblTotalNetSums[3]);
                            frmRep.SDTextControl.FieldTextSetF(tx, 278, adblTotalNetSums[4]);

                            // The number of distinct rates decides which rate fields get a value.
                            int iVats = VatArray.Count;
                            // Unused VAT slots print 0.
                            if (iVats > 0)
                            {
                                // Field 293 shows the first rate.
                                frmRep.SDTextControl.FieldTextSetF(tx, 293, VatArray[0]);
                            }
                            else
                            {
                                frmRep.SDTextControl.FieldTextSetF(tx, 293, 0);
                            }
                            if (iVats > 1)
                            {
                                frmRep.SDTextControl.FieldTextSetF(tx, 294, VatArray[1]);
                            }
                            else
                            {
                                frmRep.SDTextControl.FieldTextSetF(tx, 294, 0);
                            }
                            if (iVats > 2)
                            {
                                frmRep.SDTextControl.FieldTextSetF(tx, 295, VatArray[2]);
                            }
                            else
                            {
                                frmRep.SDTextControl.FieldTextSetF(tx, 295, 0);
                            }
                            if (iVats > 3)
                            {
                                frmRep.SDTextControl.FieldTextSetF(tx, 298, VatArray[3]);
                            }
                            else
                            {
                                frmRep.SDTextControl.FieldTextSetF(tx, 298, 0);
                            }
                            if (iVats > 4)
                            {
                                frmRep.SDTextControl.FieldTextSetF(tx, 277, VatArray[4]);
                            }
                            else
                            {
                                frmRep.SDTextControl.FieldTextSetF(tx, 277, 0);
                            }

                            // Total remaining net sum.
                            frmRep.SDTextControl.FieldTextSetF(tx, 210, dblTotalRemaining);

                            // Articles
                            frmRep.SDTextControl.FieldTextSetF(tx, 230, dblTotalSalesArticle);
                            // Article totals.
                            frmRep.SDTextControl.FieldTextSetF(tx, 231, dblTotalPurchaseArticle);
                            dblDiffAmount = dblTotalSalesArticle - dblTotalPurchaseArticle;
                            frmRep.SDTextControl.FieldTextSetF(tx, 235, dblDiffAmount);
                            if (dblTotalPurchaseArticle == 0)
                            {
                                sngPercent = 0;
                            }
                            else
                            {
                                // Example: two documents with 150 on 100 and 50 on 100 give totals
                                // of 200 on 200 and 0 percent, while the per-document values are
                                // 50 and -50.
                                sngPercent = (float)dblTotalSalesArticle * 100f / (float)dblTotalPurchaseArticle - 100f;
                            }
                            frmRep.SDTextControl.FieldTextSetF(tx, 238, sngPercent);

                            // Salaries
                            frmRep.SDTextControl.FieldTextSetF(tx, 232, dblTotalSalesSalary);
                            frmRep.SDTextControl.FieldTextSetF(tx, 233, dblTotalPurchaseSalary);
                            dblDiffAmount = dblTotalSalesSalary - dblTotalPurchaseSalary;
                            frmRep.SDTextControl.FieldTextSetF(tx, 236, dblDiffAmount);
                            if (dblTotalPurchaseSalary == 0)
                            {
                                sngPercent = 0;
                            }
                            else
                            {
                                sngPercent = (float)dblTotalSalesSalary * 100f / (float)dblTotalPurchaseSalary - 100f;
                            }
                            frmRep.SDTextControl.FieldTextSetF(tx, 239, sngPercent);

                            // Complete purchase price
                            double dblPurchaseTotal = dblTotalPurchaseArticle + dblTotalPurchaseSalary;
                            // Article plus salary purchase.
                            frmRep.SDTextControl.FieldTextSetF(tx, 234, dblPurchaseTotal);
                            // The float net total is combined with double purchase totals, so
                            // cover and supplement use the lower float precision.
                            dblDiffAmount = sngTotalSumPos - dblPurchaseTotal;
                            // Total cover.
                            frmRep.SDTextControl.FieldTextSetF(tx, 237, dblDiffAmount);
                            if (dblPurchaseTotal == 0)
                            {
                                sngPercent = 0;
                            }
                            else
                            {
                                sngPercent = sngTotalSumPos * 100f / (float)dblPurchaseTotal - 100f;
                            }
                            frmRep.SDTextControl.FieldTextSetF(tx, 240, sngPercent);

                            // Purchase article
                            frmRep.SDTextControl.FieldTextSetF(tx, 250, dblTotalPurchaseArticleExpected);
                            // Expected and actual article purchase totals.
                            frmRep.SDTextControl.FieldTextSetF(tx, 251, dblTotalPurchaseArticleIndeed);
                            dblDiffAmount = dblTotalPurchaseArticleExpected - dblTotalPurchaseArticleIndeed;
                            frmRep.SDTextControl.FieldTextSetF(tx, 262, dblDiffAmount);
                            if (dblTotalPurchaseArticleExpected == 0)
                            {
                                sngPercent = 0;
                            }
                            else
                            {
                                sngPercent = 100f - (float)dblTotalPurchaseArticleIndeed * 100f / (float)dblTotalPurchaseArticleExpected;
                            }
                            frmRep.SDTextControl.FieldTextSetF(tx, 263, sngPercent);

                            // Hours
                            frmRep.SDTextControl.FieldTextSetF(tx, 252, sngTotalHoursExpected);
                            frmRep.SDTextControl.FieldTextSetF(tx, 253, sngTotalHoursIndeed);
                            float sngHoursDiff = sngTotalHoursExpected - sngTotalHoursIndeed;
                            // Hours difference, expected minus actual.
                            frmRep.SDTextControl.FieldTextSetF(tx, 264, sngHoursDiff);
                            if (sngTotalHoursExpected == 0)
                            {
                                sngPercent = 0;
                            }
                            else
                            {
                                sngPercent = 100f - sngTotalHoursIndeed * 100f / sngTotalHoursExpected;
                            }
                            frmRep.SDTextControl.FieldTextSetF(tx, 265, sngPercent);

                            // Purchase salary
                            frmRep.SDTextControl.FieldTextSetF(tx, 254, dblTotalPurchaseSalaryExpected);
                            frmRep.SDTextControl.FieldTextSetF(tx, 255, dblTotalPurchaseSalaryIndeed);
                            dblDiffAmount = dblTotalPurchaseSalaryExpected - dblTotalPurchaseSalaryIndeed;
                            frmRep.SDTextControl.FieldTextSetF(tx, 266, dblDiffAmount);
                            if (dblTotalPurchaseSalaryExpected == 0)
                            {
                                sngPercent = 0;
                            }
                            else
                            {
                                sngPercent = 100f - (float)dblTotalPurchaseSalaryIndeed * 100f / (float)dblTotalPurchaseSalaryExpected;
                            }
                            frmRep.SDTextControl.FieldTextSetF(tx, 267, sngPercent);

                            // Purchase misc
                            frmRep.SDTextControl.FieldTextSetF(tx, 256, dblTotalPurchaseMiscExpected);
                            frmRep.SDTextControl.FieldTextSetF(tx, 257, dblTotalPurchaseMiscIndeed);
                            dblDiffAmount = dblTotalPurchaseMiscExpected - dblTotalPurchaseMiscIndeed;
                            frmRep.SDTextControl.FieldTextSetF(tx, 268, dblDiffAmount);
                            if (dblTotalPurchaseMiscExpected == 0)
                            {
                                sngPercent = 0;
                            }
                            else
                            {
                                sngPercent = 100f - (float)dblTotalPurchaseMiscIndeed * 100f / (float)dblTotalPurchaseMiscExpected;
                            }
                            frmRep.SDTextControl.FieldTextSetF(tx, 269, sngPercent);

                            // Costs
                            double dblExpectedTotal = dblTotalPurchaseArticleExpected + dblTotalPurchaseSalaryExpected + dblTotalPurchaseMiscExpected;
                            // Expected total costs.
                            frmRep.SDTextControl.FieldTextSetF(tx, 258, dblExpectedTotal);
                            double dblIndeedTotal = dblTotalPurchaseArticleIndeed + dblTotalPurchaseSalaryIndeed + dblTotalPurchaseMiscIndeed;
                            frmRep.SDTextControl.FieldTextSetF(tx, 259, dblIndeedTotal);
                            dblDiffAmount = dblExpectedTotal - dblIndeedTotal;
                            frmRep.SDTextControl.FieldTextSetF(tx, 270, dblDiffAmount);
                            if (dblExpectedTotal == 0)
                            {
                                sngPercent = 0;
                            }
                            else
                            {
                                sngPercent = 100f - (float)dblIndeedTotal * 100f / (float)dblExpectedTotal;
                            }
                            frmRep.SDTextControl.FieldTextSetF(tx, 271, sngPercent);

                            // Coverage contribution
                            double dblCoverExpected = sngTotalSumPos - dblExpectedTotal;
                            // Expected cover is the float net total minus expected costs.
                            frmRep.SDTextControl.FieldTextSetF(tx, 260, dblCoverExpected);
                            double dblCoverIndeed = sngTotalSumPos - dblIndeedTotal;
                            frmRep.SDTextControl.FieldTextSetF(tx, 261, dblCoverIndeed);
                            dblDiffAmount = dblCoverIndeed - dblCoverExpected;
                            frmRep.SDTextControl.FieldTextSetF(tx, 272, dblDiffAmount);
                            if (dblCoverExpected == 0)
                            {
                                sngPercent = 0;
                            }
                            else
                            {
                                // The sign is flipped, as for each row.
                                sngPercent = (100f - (float)dblCoverIndeed * 100f / (float)dblCoverExpected) * -1f;
                            }
                            frmRep.SDTextControl.FieldTextSetF(tx, 273, sngPercent);
                            break;
                        case "sales":
                        case "sales_articles":
                            // Sales totals.
                            frmRep.SDTextControl.FieldTextSetF(tx, 200, dblTotalTurnover1);
                            frmRep.SDTextControl.FieldTextSetF(tx, 202, dblTotalTurnover2);
                            // Field 204 holds the turnover difference, period 2 minus period 1.
                            frmRep.SDTextControl.FieldTextSetF(tx, 204, dblTotalTurnover2 - dblTotalTurnover1);
                            frmRep.SDTextControl.FieldTextSetF(tx, 208, dblTotalVatSum1);
                            frmRep.SDTextControl.FieldTextSetF(tx, 210, dblTotalVatSum2);
                            frmRep.SDTextControl.FieldTextSetF(tx, 212, dblTotalInclVat1);
                            frmRep.SDTextControl.FieldTextSetF(tx, 214, dblTotalInclVat2);
                            frmRep.SDTextControl.FieldTextSetF(tx, 216, dblTotalInclVat2 - dblTotalInclVat1);
                            frmRep.SDTextControl.FieldTextSetF(tx, 220, dblTotalPurchase1);
                            frmRep.SDTextControl.FieldTextSetF(tx, 222, dblTotalPurchase2);
                            frmRep.SDTextControl.FieldTextSetF(tx, 224, dblTotalMargin1);
                            frmRep.SDTextControl.FieldTextSetF(tx, 226, dblTotalMargin2);
                            frmRep.SDTextControl.FieldTextSetF(tx, 228, dblTotalMargin2 - dblTotalMargin1);

                            // Percent sales 1
                            if (dblTotalTurnover1 == 0)
                            {
                                sngPercent = 0;
                            }
                            else
                            {
                                // Example: totals of 1000 and 1100 give 100 - 110 = -10, which is
                                // negated to 10 for field 206.
                                sngPercent = 100f - (float)dblTotalTurnover2 * 100f / (float)dblTotalTurnover1;
                            }

                            // Percent margin 1
                            if (dblTotalMargin1 == 0)
                            {
                                sngPercentMargin = 0;
                            }
                            else
                            {
                                sngPercentMargin = 100f - (float)dblTotalMargin2 * 100f / (float)dblTotalMargin1;
                            }

                            // As for each row, the percent is negated so growth from period 1 to
                            // period 2 shows as positive.
                            frmRep.SDTextControl.FieldTextSetF(tx, 206, (sngPercent * -1f));
                            frmRep.SDTextControl.FieldTextSetF(tx, 230, (sngPercentMargin * -1f));

                            // now for the turnover incl. VAT
                            if (dblTotalInclVat1 == 0)
                            {
                                sngPercent = 0;
                            }
                            else
                            {
                                sngPercent = 100f - (float)dblTotalInclVat2 * 100f / (float)dblTotalInclVat1;
                            }

                            // Field 218 shows the percent of turnover including VAT.
                            frmRep.SDTextControl.FieldTextSetF(tx, 218, (sngPercent * -1f));
                            break;
                        case "detail_analysis":
                            // Detail totals.
                            frmRep.SDTextControl.FieldTextSetF(tx, 200, dblTotalLinePrice);
                            frmRep.SDTextControl.FieldTextSetF(tx, 202, dblTotalLinePrice2);
                            frmRep.SDTextControl.FieldTextSetF(tx, 204, dblTotalPriceVat);
                            frmRep.SDTextControl.FieldTextSetF(tx, 206, dblTotalLinePriceInclVat);
                            frmRep.SDTextControl.FieldTextSetF(tx, 208, dblTotalQuantity);
                            frmRep.SDTextControl.FieldTextSetF(tx, 212, dblTotalLinePricePurchase);
                            frmRep.SDTextControl.FieldTextSetF(tx, 214, dblTotalLineMargin);
                            break;
                    }

                    // Field and table changes on the server control are copied into the visible
                    // editor only now, after all filling is done.
                    frmRep.SDTextControl.AcceptFromServerControl();
                    // The cursor is reset before printing.
                    Cursor.Current = Cursors.Default;
                    // Filling the report does not count as a user edit.
                    frmRep.IsModified = false;

                    // Finally print the template
                    this.progressBar1.Position = this.progressBar1.Properties.Maximum;

                    // Print or preview, chosen by bPreview.
                    if (!(bPreview))
                    {
                        // Direct print disposes the editor. A preview keeps it open, restored to
                        // its original window state.
                        frmRep.DocumentPrint(false);
                        // Disposed after printing.
                        frmRep.Dispose();
                    }
                    else
                    {
                        // show
                        frmRep.WindowState = formState;
                        // The preview is made visible.
                        frmRep.Visible = true;
                        // TopMost keeps the preview above other windows.
                        frmRep.TopMost = true;

                        // set cp0
                        frmRep.SDTextControl.CursorHome();
                    }

                    // Loading is cleared only after printing or showing is finished.
                    frmRep.Loading = false;
                }
                else
                {
                    // If export, create document
                    if (bExport)
                    {
                        // Export receives dt with all columns added in the loop.
                        this.ExportData(dt);
                    }

                    // Labels
                    if (bLabels)
                    {
                        // The label editor created earlier is passed on. For labels, the rows are
                        // in dt rather than in a report.
                        this.PrintLabels(frmRep, dt);
                    }


                    if (bCube)
                    {
                        // The cube receives dt with the added columns.
                        this.ShowDataInCube(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the query, the row loop and printing all end here.
                this.mclsAppSettings.ExHandler.ShowException(ex);
                // An editor still open after an error is disposed so no half-filled report
                // remains.
                if ((frmRep != null))
                    frmRep.Dispose();
            }
            finally
            {
                // The cursor is reset here too.
                Cursor.Current = Cursors.Default;
                // Resetting the flag lets a new run start after success, error or abort.
                this.mbIsRunning = false;
            }
        }

        #endregion

    }
}
