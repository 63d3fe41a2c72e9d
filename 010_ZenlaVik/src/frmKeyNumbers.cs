/*
 * Shows sales key figures: open orders, open delivery notes, invoiced totals for the current month
 * and year with charts against the previous year, a revenue grid per address, and open payments.
 * The data is either handed in through TablesList before Load or fetched by LoadDataAsync, which
 * gives InitKeyNumbers to a modal WaitForm and then calls FillKeyNumbers. InitKeyNumbers fills
 * lstKeyNumberTables in a fixed index order (0 open orders, 1 open delivery notes, 2 invoices this
 * month, 3 invoices this year, 4 month chart, 5 year chart, 6 unpaid vouchers). FillKeyNumbers and
 * ShowVouchers read the tables by those indices, so the order must be kept. OpenAIString turns the
 * filled label texts into one German sentence.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using AlneZo;
using SDHelpers;
using FENTEVO;
using ZallaFen;
using DBConnection = ZallaFen.DBConnection;
using ZenlaVik.Tables;
using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.XtraCharts;
using TorriZa;

namespace ZenlaVik
{
    /// <summary>
    /// Summary description for frmKeyNumbers.
    /// </summary>
    public partial class frmKeyNumbers : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared application settings. They supply the connection, database type, ini values and
        /// the exception handler that every method here reports to.
        /// </summary>
        private AppSettings mclsAppSettings;
        private bool mbEditmode;
        /// <summary>
        /// Backing field for IsModified. Load resets it to false, and nothing else in this form
        /// sets it.
        /// </summary>
        private bool mbEditFlag;
        /// <summary>
        /// Key number tables indexed as described above. Indices 0 to 5 always exist after a
        /// successful load, and index 6 is present only when the voucher query returned a table.
        /// </summary>
        private List<DataTable> lstKeyNumberTables;
        /// <summary>
        /// Document helper, created again on every InitKeyNumbers call. It builds the extended
        /// document query with the ini option Docs_CalculateDistinctSums.
        /// </summary>
        private DocsMerchandise mclsDocs;

        /// <summary>
        /// Form values are applied before InitializeComponent creates the controls, and SetupForm
        /// is called once the controls exist. Dispose writes the values back through
        /// SetIniFormValues.
        /// </summary>
        public frmKeyNumbers(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
        }

        private bool IsModified
        {
            get
            {
                return mbEditFlag;
            }
            set
            {
                mbEditFlag = value;
            }
        }

        /// <summary>
        /// Lets a caller supply tables in advance, which makes Load skip the database query. A
        /// supplied list must follow the same index layout. Indices 0 to 5 are read
        /// unconditionally, while index 6 is optional.
        /// </summary>
        public List<DataTable> TablesList
        {
            get
            {
                return lstKeyNumberTables;
            }
            set
            {
                lstKeyNumberTables = value;
            }
        }

        /// <summary>
        /// Built only from the current label texts. Before FillKeyNumbers has run, it reports the
        /// design-time "0 €" values and captions without counts.
        /// </summary>
        public string OpenAIString
        {
            get
            {
                var strContent = "Die aktuellen Kennzahlen lauten: ";

                strContent += lblOpenOrders.Text + " mit " + lblOpenOrdersValue.Text + ", ";
                strContent += lblOpenDeliveryNotes.Text + " mit " + lblOpenDeliveryNotesValue.Text + ". ";
                strContent += "Im aktuellen Monat verrechnet wurden " + lblInvoiceSumMonthValue.Text + " und im aktuellen Jahr " + lblInvoiceSumYearValue.Text + ". ";
                strContent += lblOpenVouchers.Text + " sind " + lblOpenVouchersValue.Text;

                return strContent;
            }
        }

        /// <summary>
        /// With no tables supplied, the data is queried. Otherwise the labels, charts and grid are
        /// filled straight from the given list.
        /// </summary>
        private void frmKeyNumbers_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (lstKeyNumberTables == null)
                {
                    LoadDataAsync();
                }
                else
                {
                    FillKeyNumbers();
                }
                IsModified = false;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void frmKeyNumbers_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void gridMain_DoubleClick(object sender, EventArgs e)
        {
            ShowAdress();
        }

        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form even while a child
        /// control has focus. Escape closes the form, F9 reloads like the context menu, and every
        /// other key goes to AppRoutines.WindowHandler.
        /// </summary>
        private void frmKeyNumbers_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Escape:
                    Close();
                    break;
                case Keys.F9:
                    LoadDataAsync();
                    break;
                default:
                    AppRoutines.WindowHandler(e, mclsAppSettings);
                    break;
            }
        }

        private void lblOpenVouchersValue_Click(object sender, EventArgs e)
        {
            ShowVouchers();
        }

        private void cmnuReloadData_Click(object sender, EventArgs e)
        {
            LoadDataAsync();
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Opens the voucher form only when table 6 exists and has at least one row. The start date
        /// is the earliest DateOfVoucher among the unpaid vouchers, so the list starts at the
        /// oldest open item.
        /// </summary>
        private void ShowVouchers()
        {
            try
            {
                if (lstKeyNumberTables.Count > 6)
                {
                    if (lstKeyNumberTables[6].Rows.Count > 0)
                    {
                        var vouchersForm = new frmVouchers(mclsAppSettings)
                        {
                            mbIsCashBook = false,
                            mdStartdate = DataHandler.CDate(SDTableHelper.Transform_MySqlTable(lstKeyNumberTables[6]).Compute("MIN(DateOfVoucher)", "")),
                            miSelectedPaymentType = 2
                        };

                        vouchersForm.Show();
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }

        }

        /// <summary>
        /// Opens the address form for the focused grid row. Nothing happens on a group row, when no
        /// data source is bound, or when the row's IdAdress is empty or null.
        /// </summary>
        private void ShowAdress()
        {
            try
            {
                var IdAdress = "";

                if (!gridViewMain.IsGroupRow(gridViewMain.FocusedRowHandle))
                {
                    if (gridMain.DataSource != null)
                    {
                        if (Convert.ToString(gridViewMain.GetFocusedRowCellValue("IdAdress")) != "")
                        {
                            IdAdress = DataHandler.CString(gridViewMain.GetFocusedRowCellValue("IdAdress"));
                        }
                    }
                }

                if (!string.IsNullOrEmpty(IdAdress))
                {
                    var clsForm = new frmAdress(mclsAppSettings)
                    {
                        mbDefaultIdAdress = IdAdress
                    };

                    clsForm.Show();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// The window title shows a loading text until FillKeyNumbers resets it. ShowDialog blocks
        /// until the WaitForm closes, so FillKeyNumbers then reads the tables that InitKeyNumbers
        /// built. If loading failed and the list is still null, the title keeps the loading text.
        /// </summary>
        private void LoadDataAsync()
        {
            Text = "lade Kennzahlen ...";

            using (var _WaitForm = new WaitForm(InitKeyNumbers, "Lade Kennzahlen ...", LookAndFeel.ActiveSkinName))
            {
                _WaitForm.ShowDialog(this);
            }

            FillKeyNumbers();
        }

        /// <summary>
        /// One query loads all documents from January 1 of last year to December 31 of this year.
        /// For example, if the current year is Y, it covers Y-1-01-01 through Y-12-31. Every subset
        /// below is then cut from that one table, and the open vouchers are queried separately.
        /// </summary>
        private void InitKeyNumbers()
        {
            try
            {
                mclsDocs = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

                var dstTemp = new DataSet();
                var dtmFrom = new DateTime(DateTime.Now.Year - 1, 1, 1);
                var dtmTo = new DateTime(DateTime.Now.Year, 12, 31);

                var qry = "Select VWBase.*,";

                // SumNet is negated for document type 35, so summing SumNet subtracts those
                // documents. MSSQL gets IIF, and every other database type gets the equivalent
                // CASE expression.
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MSSQL)
                {
                    qry += "IIF(IdDocType = 35, SumPos_Final * -1, SumPos_Final) AS SumNet ";
                }
                else
                {
                    qry += "CASE WHEN IdDocType = 35 THEN SumPos_Final * -1 ELSE SumPos_Final END AS SumNet ";
                }

                qry += " FROM (" + mclsDocs.GetDocsExtendedQuery("D.IdDocType IN (15, 20, 25, 30, 35, 45) AND D.DocDate BETWEEN " + DataHandler.CSqlDate(dtmFrom, mclsAppSettings.DatabaseType) + " AND " + DataHandler.CSqlDate(dtmTo, mclsAppSettings.DatabaseType), "", false, mclsAppSettings.IniValues.Docs_CalculateDistinctSums) + ") AS VWBase";

                var adapter = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, qry);
                // Sets a timeout of 900 on the adapter, because the extended document query over
                // two years can take a long time.
                DBConnection.SDDBConnection.SetAdapterTimeout(adapter, 900);
                adapter.Fill(dstTemp);
                // With no result table, the list is left unchanged and a message is shown instead
                // of building partial indices.
                if (dstTemp.Tables.Count > 0)
                {
                    lstKeyNumberTables = new List<DataTable>();
                    // The later filters run through SDTableHelper.Select against this converted
                    // table. Their dates are always formatted for MySQL, whatever database type
                    // was queried.
                    var tblData = SDTableHelper.Transform_MySqlTable(dstTemp.Tables[0]);

                    var tblOpenOrders = new DataTable("OpenOrders");
                    // Index 0 holds document types 15 and 20 that are not completely processed.
                    tblOpenOrders = SDTableHelper.Select(tblData, "IdDocType IN (15, 20) AND CompletelyProcessed = False");
                    lstKeyNumberTables.Add(tblOpenOrders);//0
                    var tblOpenDeliveryNotes = new DataTable("OpenDeliveryNotes");
                    // Index 1 holds type 25 documents that are not completely processed.
                    tblOpenDeliveryNotes = SDTableHelper.Select(tblData, "IdDocType = 25 AND CompletelyProcessed = False");
                    lstKeyNumberTables.Add(tblOpenDeliveryNotes);//1
                    var tblInvoicesMonth = new DataTable("InvoicesMonth");
                    // Index 2 holds types 30, 35 and 45 from the first to the last day of the
                    // current month. Type 35 is kept so FillKeyNumbers can subtract it.
                    tblInvoicesMonth = SDTableHelper.Select(tblData, "IdDocType IN (30, 35, 45) " +
                                                                    "AND DocDate >= " + DataHandler.CSqlDate(DateTimeUtilities.FirstDayOfMonth(System.DateTime.Now), DataHandler.SupportedDatabases.MySQL) + " " +
                                                                    "AND DocDate <= " + DataHandler.CSqlDate(DateTimeUtilities.LastDayOfMonth(System.DateTime.Now), DataHandler.SupportedDatabases.MySQL));
                    lstKeyNumberTables.Add(tblInvoicesMonth);//2
                    var tblInvoicesYear = new DataTable("InvoicesYear");
                    // Index 3 holds the year to date, from January 1 to the last day of the
                    // current month, with the same three types.
                    tblInvoicesYear = SDTableHelper.Select(tblData, "IdDocType IN (30, 35, 45) " +
                                                                  "AND DocDate >= " + DataHandler.CSqlDate(new DateTime(System.DateTime.Now.Year, 1, 1), DataHandler.SupportedDatabases.MySQL) + " " +
                                                                  "AND DocDate <= " + DataHandler.CSqlDate(DateTimeUtilities.LastDayOfMonth(System.DateTime.Now), DataHandler.SupportedDatabases.MySQL));
                    lstKeyNumberTables.Add(tblInvoicesYear);//3
                    var tblInvoicesMonthChart = new DataTable("InvoicesMonthChart");
                    // Index 4 holds only types 30 and 45, for the current month in both years. For
                    // example, in March of year Y it holds March Y-1 and March Y, which become the
                    // two bars of the month chart.
                    tblInvoicesMonthChart = SDTableHelper.Select(tblData, "IdDocType IN (30, 45) AND " +
                                                                         "((DocDate >= " + DataHandler.CSqlDate(DateTimeUtilities.FirstDayOfMonth(System.DateTime.Now.AddYears(-1)), DataHandler.SupportedDatabases.MySQL) + " " +
                                                                          "AND DocDate <= " + DataHandler.CSqlDate(DateTimeUtilities.LastDayOfMonth(System.DateTime.Now.AddYears(-1)), DataHandler.SupportedDatabases.MySQL) + ") OR " +
                                                                          "(DocDate >= " + DataHandler.CSqlDate(DateTimeUtilities.FirstDayOfMonth(System.DateTime.Now), DataHandler.SupportedDatabases.MySQL) + " " +
                                                                           "AND DocDate <= " + DataHandler.CSqlDate(DateTimeUtilities.LastDayOfMonth(System.DateTime.Now), DataHandler.SupportedDatabases.MySQL) + "))");
                    lstKeyNumberTables.Add(tblInvoicesMonthChart);//4
                    var tblInvoicesYearChart = new DataTable("InvoicesYearChart");
                    // Index 5 runs from January through the current month in both last year and
                    // this year, so the year chart compares equal spans.
                    tblInvoicesYearChart = SDTableHelper.Select(tblData, "IdDocType IN (30, 45) AND " +
                                                                        "((DocDate >= " + DataHandler.CSqlDate(new DateTime(System.DateTime.Now.Year - 1, 1, 1), DataHandler.SupportedDatabases.MySQL) + " " +
                                                                         "AND DocDate <= " + DataHandler.CSqlDate(DateTimeUtilities.LastDayOfMonth(System.DateTime.Now.AddYears(-1)), DataHandler.SupportedDatabases.MySQL) + ") OR " +
                                                                         "(DocDate >= " + DataHandler.CSqlDate(new DateTime(System.DateTime.Now.Year, 1, 1), DataHandler.SupportedDatabases.MySQL) + " " +
                                                                          "AND DocDate <= " + DataHandler.CSqlDate(DateTimeUtilities.LastDayOfMonth(System.DateTime.Now), DataHandler.SupportedDatabases.MySQL) + "))");
                    lstKeyNumberTables.Add(tblInvoicesYearChart);//5

                    dstTemp = new DataSet();
                    // Index 6 holds unpaid vouchers of the invoice types. It is added only when
                    // the adapter returns a table.
                    var adp2 = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, "Select * From tblVouchers Where DateOfPayment IS NULL AND IdDocType IN (30, 35, 45)");
                    DBConnection.SDDBConnection.SetAdapterTimeout(adp2, 900);
                    adp2.Fill(dstTemp);
                    if (dstTemp.Tables.Count > 0)
                    {
                        lstKeyNumberTables.Add(dstTemp.Tables[0]);//6
                    }
                }
                else
                {
                    mclsAppSettings.DisplayMessage("Fehler beim Laden der Kennzahlen, bitte versuchen Sie es erneut.");
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Fills every label, both charts and the grid from lstKeyNumberTables, and does nothing
        /// when the list is null. Indices 0 to 5 must exist, otherwise the exception goes to the
        /// handler.
        /// </summary>
        private void FillKeyNumbers()
        {
            try
            {
                if (lstKeyNumberTables != null)
                {
                    lblOpenOrders.Text = "offene Aufträge (" + lstKeyNumberTables[0].Rows.Count.ToString() + ")";
                    // Compute over an empty table returns DBNull, which the format string turns
                    // into empty text rather than a zero amount.
                    lblOpenOrdersValue.Text = string.Format("{0:C}", lstKeyNumberTables[0].Compute("SUM(SumPos_Final)", ""));

                    lblOpenDeliveryNotes.Text = "offene Lieferscheine (" + lstKeyNumberTables[1].Rows.Count.ToString() + ")";
                    lblOpenDeliveryNotesValue.Text = string.Format("{0:C}", lstKeyNumberTables[1].Compute("SUM(SumPos_Final)", ""));

                    lblInvoiceSumMonth.Text = "verrechnet Monat (" + lstKeyNumberTables[2].Rows.Count.ToString() + ")";
                    // The net invoiced amount is the sum of types 30 and 45 minus type 35. For
                    // example, 1000 invoiced and 200 of type 35 gives 800.
                    lblInvoiceSumMonthValue.Text = string.Format("{0:C}", DataHandler.CDouble(lstKeyNumberTables[2].Compute("SUM(SumPos_Final)", "IdDocType IN (30, 45)")) - DataHandler.CDouble(lstKeyNumberTables[2].Compute("SUM(SumPos_Final)", "IdDocType IN (35)")));

                    lblInvoiceSumYear.Text = "verrechnet Jahr (" + lstKeyNumberTables[3].Rows.Count.ToString() + ")";
                    lblInvoiceSumYearValue.Text = string.Format("{0:C}", DataHandler.CDouble(lstKeyNumberTables[3].Compute("SUM(SumPos_Final)", "IdDocType IN (30, 45)")) - DataHandler.CDouble(lstKeyNumberTables[3].Compute("SUM(SumPos_Final)", "IdDocType IN (35)")));

                    // Points are cleared first so that a reload does not add a second set of bars.
                    chartInvoicesMonth.Series[0].Points.Clear();
                    chartInvoicesMonth.Series[1].Points.Clear();

                    var intCurrentYear = DateTime.Now.Year;
                    // Each series gets exactly one point, whose argument is the year as text:
                    // series 0 for last year and series 1 for the current year, with values
                    // rounded to whole units.
                    chartInvoicesMonth.Series[0].Points.Add(new SeriesPoint((intCurrentYear - 1).ToString(), Math.Round(DataHandler.CDouble(lstKeyNumberTables[4].Compute("SUM(SumPos_Final)", "DocDate_Year=" + (intCurrentYear - 1).ToString())), 0)));
                    chartInvoicesMonth.Series[1].Points.Add(new SeriesPoint(intCurrentYear.ToString(), Math.Round(DataHandler.CDouble(lstKeyNumberTables[4].Compute("SUM(SumPos_Final)", "DocDate_Year=" + intCurrentYear.ToString())), 0)));

                    var strColumn = new string[] { "TSumPos_Final" };
                    var strExpression = new string[] { "sum(SumPos_Final)" };
                    var typCalc = new Type[] { typeof(decimal) };
                    var strGroupby = new string[] { "DocDate_Year", "DocDate_Month" };

                    chartInvoicesYear.Series[0].Points.Clear();
                    chartInvoicesYear.Series[1].Points.Clear();

                    // Sums SumPos_Final by year and month. Rows from the current year go to series
                    // 1 and all others to series 0, with the month number as the X argument.
                    var tblInvoicesYearChart = SDTableHelper.GroupBy(lstKeyNumberTables[5], strColumn, strExpression, typCalc, strGroupby);
                    for (var i = 0; i < tblInvoicesYearChart.Rows.Count; i++)
                    {
                        chartInvoicesYear.Series[(DataHandler.CInt(tblInvoicesYearChart.Rows[i]["DocDate_Year"]) == intCurrentYear) ? 1 : 0].Points.Add(new SeriesPoint(DataHandler.CInt(tblInvoicesYearChart.Rows[i]["DocDate_Month"]), Math.Round(DataHandler.CDouble(tblInvoicesYearChart.Rows[i]["TSumPos_Final"]), 0)));
                    }

                    // The grid sums SumNet per address over index 3, so type 35 documents lower a
                    // customer's revenue. typCalc stays decimal.
                    strColumn = new string[] { "TSumNet" };
                    strExpression = new string[] { "sum(SumNet)" };
                    strGroupby = new string[] { "IdAdress", "CompanyName1" };

                    // SetupGridMain must run before the data is bound and sorted. Otherwise the
                    // TSumNet column it creates would be missing when the sort order is set.
                    SetupGridMain();
                    gridMain.DataSource = SDTableHelper.GroupBy(lstKeyNumberTables[3], strColumn, strExpression, typCalc, strGroupby);
                    gridViewMain.Columns["TSumNet"].SortOrder = ColumnSortOrder.Descending;

                    // Open payments are shown only when table 6 exists. The value is the
                    // GrossAmount of types 30 and 45 minus type 35.
                    if (lstKeyNumberTables.Count > 6)
                    {
                        lblOpenVouchers.Text = "Offene Zahlungen (" + lstKeyNumberTables[6].Rows.Count.ToString() + ")";
                        lblOpenVouchersValue.Text = string.Format("{0:C}", DataHandler.CDouble(lstKeyNumberTables[6].Compute("SUM(GrossAmount)", "IdDocType IN (30, 45)")) - DataHandler.CDouble(lstKeyNumberTables[6].Compute("SUM(GrossAmount)", "IdDocType IN (35)")));
                    }

                    Text = "Kennzahlen";
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Rebuilds the banded grid from nothing on each fill, so repeated reloads do not duplicate
        /// columns or bands. It adds an ID column, a name column with a count footer and a revenue
        /// column in currency format with a sum footer.
        /// </summary>
        private void SetupGridMain()
        {
            try
            {
                gridViewMain.Bands.Clear();
                gridViewMain.OptionsView.ShowFooter = true;
                gridViewMain.OptionsView.ColumnAutoWidth = true;
                gridBandMain.Columns.Clear();
                gridViewMain.Columns.Clear();

                var objColumn = AppRoutines.GetDefaultColumn("IdAdress", "ID", false, 30, false);
                objColumn.AppearanceCell.Options.UseTextOptions = true;
                objColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

                SDGridHelper.AddGridColumn(gridViewMain, gridBandMain, objColumn);

                objColumn = AppRoutines.GetDefaultColumn("CompanyName1", "Name", "GridColumnFullName", true, 120, true);
                SDGridHelper.AddGridColumn(gridViewMain, gridBandMain, objColumn);
                var objSummaryItem = new DevExpress.XtraGrid.GridColumnSummaryItem(objColumn);
                objSummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
                objSummaryItem.FieldName = "CompanyName1";
                objSummaryItem.DisplayFormat = "Gesamt ({0}) :";
                objColumn.SummaryItem.Assign(objSummaryItem);

                objColumn = AppRoutines.GetDefaultColumn("TSumNet", "Umsatz", "GridColumnSumNet", true, 120, false);
                objColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                objColumn.AppearanceCell.Options.UseTextOptions = true;
                objColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                objColumn.DisplayFormat.FormatString = "c2";
                SDGridHelper.AddGridColumn(gridViewMain, gridBandMain, objColumn);
                objSummaryItem = new DevExpress.XtraGrid.GridColumnSummaryItem(objColumn);
                objSummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                objSummaryItem.FieldName = "TSumNet";
                objSummaryItem.DisplayFormat = "{0:c2}";
                objColumn.SummaryItem.Assign(objSummaryItem);
                gridViewMain.Bands.AddRange(new GridBand[] { gridBandMain });
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
        /// <summary>
        /// Saves the form settings through the app settings before the designer components are
        /// released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
