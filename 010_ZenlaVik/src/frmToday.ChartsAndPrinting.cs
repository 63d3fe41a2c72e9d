/*
 * Fills a dashboard sales chart with monthly points, loads the complaint actions grid, and passes
 * appointment and activity printing to shared routines. The chart method reads the chart selector
 * index to decide which document totals to sum. It then queries each month of the previous and the
 * current year through address and voucher objects, and writes the rounded amounts into the
 * chart's two series. The complaint method builds an SQL filter from the admin flag and the
 * open-only radio choice, fills a table, adapts it for MySQL, binds it to the grid and puts the
 * row count in the tab title. Both fill methods report any exception through the application's
 * exception handler instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraCharts;
using DevExpress.XtraTab;
using DevExpress.XtraScheduler.Localization;
using DevExpress.XtraScheduler.Printing;
using DevExpress.XtraPrinting;
using ZallaFen;
using ZallaFen.DBConnection;
using ZallaFen.AppSettings;
using ZallaFen.MailerCE;
using ZenlaVik;
using ZenlaVik.Tables;
using ZallaFen.FTP;

namespace ZenlaVik
{
    public partial class frmToday : DevExpress.XtraEditors.XtraForm {
        #region Fields
        
        #endregion
		
		#region Constructor
		#endregion
        
        #region Events

        #endregion

        #region Methods
        #region UI

        #region Charts
        /// <summary>
        /// Rebuilds both chart series for the entry chosen in cmbCharts. Series 0 normally gets the
        /// previous year's monthly totals and series 1 the current year's. For entries 9 and 10,
        /// series 0 gets Delivery totals and series 1 rent totals instead. Index 0, or any index
        /// above 10, only sets the default legends and clears the points, which leaves the chart
        /// empty. Each point is one month, rounded to two decimals.
        /// </summary>
        private void FillSalesChart()
        {
            try
            {
                Adress oAdress = new Adress(mclsAppSettings.Connection);
                // The voucher object is queried only by entry 8; every other entry uses the
                // address object.
                Vouchers oVouchers = new Vouchers(mclsAppSettings.Connection);
                SeriesPoint oSeriesPoint;

                System.DateTime dtStart;
                System.DateTime dtEnd;

                int iYear = System.DateTime.Today.Year;
                // iYearCurr holds the previous year despite its name. The first switch in the loop
                // queries this year, and the second switch queries iYear.
                int iYearCurr = iYear - 1;

                string sMonth = "";

                // This first switch only sets the legend texts. Cases 1 to 8 fall through to
                // default and share the previous-year/current-year legends.
                switch (cmbCharts.SelectedIndex)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8: //umsatz anhand offener posten
                    default:
                            chartMain.Series[0].LegendText = "Monatsumsatz (Vorjahr)";
                            chartMain.Series[1].LegendText = "Monatsumsatz (lfd. Jahr)";
                            break;
                    // Entries 9 and 10 compare two document kinds instead of two years, so the
                    // legends name EK and VK.
                    case 9:
                    case 10: //umsatz EK/VK
                            chartMain.Series[0].LegendText = "Monatsumsatz (EK)";
                            chartMain.Series[1].LegendText = "Monatsumsatz (VK)";
                            break;
                }

                // The loop below only appends points, so they must be cleared first; otherwise
                // calling this method again would double every month.
                chartMain.Series[0].Points.Clear();
                chartMain.Series[1].Points.Clear();

                // Both series use a numerical value scale, so the rounded doubles are plotted as
                // numbers.
                chartMain.Series[0].ValueScaleType = ScaleType.Numerical;
                chartMain.Series[1].ValueScaleType = ScaleType.Numerical;

                // Runs once per calendar month. Each case adds at most one point per series per
                // month, so every filled series ends with twelve points in month order.
                for (int iMonth = 1; iMonth <= 12; iMonth++)
                {
                    // The category label is either the short month name or the bare month number,
                    // depending on the StatisticLegend ini setting. Both series use the same
                    // label, so their points line up per month.
                    if (mclsAppSettings.IniValues.StatisticLegend)
                    {
                        sMonth = DateTimeUtilities.ShortMonthname(iMonth);
                    }
                    else
                    {
                        sMonth = iMonth.ToString();
                    }
                    
                    dtStart = new System.DateTime(iYearCurr, iMonth, 1);
                    // The range covers the whole month, from the first day to the last day given
                    // by DateTime.DaysInMonth, passed through EndOfDay. For month 2 of a leap year
                    // the end day is 29.
                    dtEnd = DateTimeUtilities.EndOfDay(new System.DateTime(iYearCurr, iMonth, DateTime.DaysInMonth(iYearCurr, iMonth)));

                    // Previous-year pass. Every case except 10 writes its value into series 0.
                    switch (cmbCharts.SelectedIndex)
                    {
                        case 1: //confirmed orders
                            {
                                // Case 1 reads totals from movements rather than documents and
                                // passes no company id.
                                oSeriesPoint = new SeriesPoint(sMonth, System.Math.Round(DataHandler.CDouble(oAdress.SalesFromMovements(null, dtStart, dtEnd, false)), 2));
                                chartMain.Series[0].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            }
                            break;
                        case 2: //confirmed rents
                            {
                                // Rent revenue is the sum of two document types, RentConfirmation
                                // and RentConfirmationRevenue, each converted with CDouble before
                                // they are added.
                                oSeriesPoint = new SeriesPoint(
                                    sMonth,
                                    System.Math.Round(
                                    DataHandler.CDouble(
                                        oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), 
                                                              dtStart, dtEnd, (int)DocumentType.RentConfirmation,
                                                              false)) +
                                    DataHandler.CDouble(
                                        oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), 
                                                              dtStart, dtEnd, (int)DocumentType.RentConfirmationRevenue,
                                                              false)), 2));
                                chartMain.Series[0].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            }
                            break;
                        case 3: //orders
                            {
                                oSeriesPoint = new SeriesPoint(
                                    sMonth,
                                    System.Math.Round(DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), dtStart, dtEnd, (int)DocumentType.Order, false)), 2));
                                chartMain.Series[0].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            }
                            break;
                        case 4: //confirmed services
                            {
                                oSeriesPoint = new SeriesPoint(
                                    sMonth,
                                    System.Math.Round(DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), 
                                                                              dtStart, dtEnd, (int)DocumentType.ServiceConfirmation,
                                                                              false)), 2));
                                chartMain.Series[0].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            }
                            break;
                        case 5: //confirmed deliveries
                            {
                                // The delivery-note-sales total goes through PositiveValue and is
                                // cast back to double before rounding.
                                oSeriesPoint = new SeriesPoint(
                                    sMonth,
                                    System.Math.Round((double)DataHandler.PositiveValue(DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), dtStart, dtEnd, (int)DocumentType.DeliveryNoteSales, false))), 2));
                                chartMain.Series[0].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            }
                            break;
                        case 6: //confirmed draws
                            {
                                oSeriesPoint = new SeriesPoint(
                                    sMonth,
                                    System.Math.Round(DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), 
                                                                              dtStart, dtEnd, (int)DocumentType.DrawConfirmation,
                                                                              false)), 2));
                                chartMain.Series[0].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            }
                            break;
                        case 7: // Umsatz nach Abzug von Rückgabelieferscheinen
                            // Case 7 adds the service-confirmation and draw-confirmation totals.
                            // The delivery-note-sales total enters the same sum through
                            // NegateValue, and the result is rounded to two decimals.
                            oSeriesPoint = new SeriesPoint(
                                sMonth,
                                System.Math.Round(
                                DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), dtStart, dtEnd, (int)DocumentType.ServiceConfirmation, false)) +
                                DataHandler.NegateValue(DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), dtStart, dtEnd, (int)DocumentType.DeliveryNoteSales, false))) +
                                DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), dtStart, dtEnd, (int)DocumentType.DrawConfirmation, false)), 2));
                            chartMain.Series[0].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            break;
                        case 8:
                            // Case 8 is the only case that reads payments from the voucher object
                            // instead of document totals.
                            oSeriesPoint = new SeriesPoint(
                                sMonth,
                                System.Math.Round(DataHandler.CDouble(oVouchers.SalesFromPayments(dtStart, dtEnd, false)), 2));
                            chartMain.Series[0].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            break;
                        // For entry 10, the previous year's figures are used. Rent totals go to
                        // series 1 (VK legend) and Delivery totals to series 0 (EK legend). The
                        // current-year switch below adds nothing for entry 10.
                        case 10: //umsatz EK/VK
                            {
                                oSeriesPoint = new SeriesPoint(
                                    sMonth,
                                    System.Math.Round(
                                    DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), 
                                                                              dtStart, dtEnd, (int)DocumentType.RentConfirmation,
                                                                              false)) +
                                    DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), 
                                                                              dtStart, dtEnd, (int)DocumentType.RentConfirmationRevenue,
                                                                              false)), 2));
                                // Series 1 receives the rent sum here, unlike the other
                                // previous-year cases, which write to series 0.
                                chartMain.Series[1].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                                
                                oSeriesPoint = new SeriesPoint(
                                    sMonth,
                                    System.Math.Round(DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), 
                                                                             dtStart, dtEnd, (int)DocumentType.Delivery,
                                                                             false)), 2));
                                chartMain.Series[0].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            }
                            break;
                    }

                    //current year
                    dtStart = new System.DateTime(iYear, iMonth, 1);
                    // Same whole-month range, moved to the current year for the second pass.
                    dtEnd = DateTimeUtilities.EndOfDay(new System.DateTime(iYear, iMonth, DateTime.DaysInMonth(iYear, iMonth)));

                    // Current-year pass. Cases 1 to 8 repeat the calculations above but write into
                    // series 1, so each month shows the two years side by side.
                    switch (cmbCharts.SelectedIndex)
                    {
                        case 1: //confirmed orders
                            {
                                oSeriesPoint = new SeriesPoint(sMonth, System.Math.Round(DataHandler.CDouble(oAdress.SalesFromMovements(null, dtStart, dtEnd, false)), 2));
                                chartMain.Series[1].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            }
                            break;
                        case 2: //confirmed rents
                            {
                                oSeriesPoint = new SeriesPoint(
                                    sMonth,
                                    System.Math.Round(
                                    DataHandler.CDouble(
                                        oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), 
                                                              dtStart, dtEnd, (int)DocumentType.RentConfirmation,
                                                              false)) +
                                    DataHandler.CDouble(
                                        oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), 
                                                              dtStart, dtEnd, (int)DocumentType.RentConfirmationRevenue,
                                                              false)), 2));
                                chartMain.Series[1].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            }
                            break;
                        case 3: //orders
                            {
                                oSeriesPoint = new SeriesPoint(
                                    sMonth,
                                    System.Math.Round(DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), dtStart, dtEnd, (int)DocumentType.Order, false)), 2));
                                chartMain.Series[1].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            }
                            break;
                        case 4: //confirmed services
                            {
                                oSeriesPoint = new SeriesPoint(
                                    sMonth,
                                    System.Math.Round(DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), 
                                                                              dtStart, dtEnd, (int)DocumentType.ServiceConfirmation,
                                                                              false)), 2));
                                chartMain.Series[1].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            }
                            break;
                        case 5: //confirmed deliveries
                            {
                                oSeriesPoint = new SeriesPoint(
                                    sMonth,
                                    System.Math.Round((double)DataHandler.PositiveValue(DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), dtStart, dtEnd, (int)DocumentType.DeliveryNoteSales, false))), 2));
                                chartMain.Series[1].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            }
                            break;
                        case 6: //confirmed draws
                            {
                                oSeriesPoint = new SeriesPoint(
                                    sMonth,
                                    System.Math.Round(DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), 
                                                                              dtStart, dtEnd, (int)DocumentType.DrawConfirmation,
                                                                              false)), 2));
                                chartMain.Series[1].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            }
                            break;
                        case 7:
                            oSeriesPoint = new SeriesPoint(
                                sMonth,
                                System.Math.Round(
                                DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), dtStart, dtEnd, (int)DocumentType.ServiceConfirmation, false)) +
                                DataHandler.NegateValue(DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), dtStart, dtEnd, (int)DocumentType.DeliveryNoteSales, false))) +
                                DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), dtStart, dtEnd, (int)DocumentType.DrawConfirmation, false)), 2));
                            chartMain.Series[1].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            break;
                        case 8:
                            oSeriesPoint = new SeriesPoint(
                                sMonth,
                                System.Math.Round(DataHandler.CDouble(oVouchers.SalesFromPayments(dtStart, dtEnd, false)), 2));
                            chartMain.Series[1].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            break;
                        // Entry 9 is the current-year counterpart of entry 10. It computes the
                        // same two totals with the same series assignment, but for this year's
                        // months.
                        case 9:
                            {
                                oSeriesPoint = new SeriesPoint(
                                    sMonth,
                                    System.Math.Round(
                                    DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), 
                                                                              dtStart, dtEnd, (int)DocumentType.RentConfirmation,
                                                                              false)) +
                                    DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), 
                                                                              dtStart, dtEnd, (int)DocumentType.RentConfirmationRevenue,
                                                                              false)), 2));
                                chartMain.Series[1].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                                
                                oSeriesPoint = new SeriesPoint(
                                    sMonth,
                                    System.Math.Round(DataHandler.CDouble(oAdress.SalesFromDocs(null, mclsAppSettings.IdCompany.ToString(), 
                                                                             dtStart, dtEnd, (int)DocumentType.Delivery,
                                                                             false)), 2));
                                chartMain.Series[0].Points.AddRange(new SeriesPoint[] { oSeriesPoint });
                            }
                            break;
                        // Entry 10 was already filled in the previous-year pass, so it adds
                        // nothing here.
                        case 10:
                            break;
                    }
                    
                    // Sets the Y axis to fixed-point labels without decimals, while the plotted
                    // values stay rounded to two decimals. This runs inside the loop, once per
                    // month, with the same settings each time.
                    XYDiagram3D diagram = chartMain.Diagram as XYDiagram3D;

                    diagram.AxisY.NumericOptions.Format = NumericFormat.FixedPoint;
                    diagram.AxisY.NumericOptions.Precision = 0;
                }
            }
            catch (Exception ex)
            {
                // A failure part-way through the months is shown to the user. Any points added
                // before the failure stay in the chart.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region Complaints

        /// <summary>
        /// Loads complaint actions into grdOpenActions. The list is limited to the current user's
        /// actions unless the user is an administrator, and optionally to actions that are still
        /// open. Afterwards the tab caption shows the number of loaded rows.
        /// </summary>
        private void FillGridOpenActions()
        {
            try
            {
                // The base query comes from the Complaint_Action helper for the configured
                // database type. The WHERE clause built below is appended to it as plain text.
                string sSql = Tables.Complaint_Action.ExtendedQuery(mclsAppSettings.mDatabaseType);

                string sSqlWhere = "";

                if (!mclsAppSettings.UserIsAdmin)
                {
                    // Concatenating the user id with an empty string turns a null id into an empty
                    // string. Each single quote is doubled so the value stays inside the SQL
                    // string literal.
                    sSqlWhere = " WHERE CA.IdEmployee='" + (mclsAppSettings.UserId + "").Replace("'", "''") + "'";
                }

                

                // Radio value 1 means open actions only. Any other value, including whatever CInt
                // returns for an empty selection, adds no status filter.
                if (DataHandler.CInt(radioGroupKind.EditValue) == 1)
                {
                    //nur offene anzeigen
                    if (string.IsNullOrEmpty(sSqlWhere))
                    {
                        // The connector depends on whether the user filter already started a WHERE
                        // clause. The two conditions are joined with AND only when both apply.
                        sSqlWhere = " WHERE ";
                    }
                    else
                    {
                        sSqlWhere += " AND ";
                    }

                    // An action counts as open when it has no end date, or when
                    // CompletelyProcessed equals 0, with NULL treated as 0.
                    sSqlWhere += " (CA.EndDate IS NULL OR " + DataHandler.IsNullCondition("CA.CompletelyProcessed", "0", mclsAppSettings.mDatabaseType) + "=0)";
                }


                DataSet objDataSet = new DataSet("Records");

                // The adapter runs the combined base query and filter on the application's shared
                // connection.
                IDataAdapter objAdapter = SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql + sSqlWhere);
                objAdapter.Fill(objDataSet);

                // If the first fill produced no table, the fill is tried once more. If that also
                // yields none, Tables[0] throws, and the exception handler shows the error.
                if (objDataSet.Tables.Count == 0)
                {
                    objAdapter.Fill(objDataSet);
                }

                // The table is copied before the DataSet is disposed, so the grid is bound to a
                // table outside the disposed set.
                DataTable dtComplaints = objDataSet.Tables[0].Copy();
                objDataSet.Dispose();

                //mysql
                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql)
                {
                    // MySQL results pass through Transform_MySqlTable before binding; results from
                    // other database types are bound as returned.
                    dtComplaints = SDTableHelper.Transform_MySqlTable(dtComplaints);
                }

                grdOpenActions.DataSource = dtComplaints;

                // CheckAttachmentDBType receives the grid after its data source is set. The tab
                // caption then shows the row count, for example "Reklamationen (3)" for three
                // rows.
                AppRoutines.CheckAttachmentDBType(grdOpenActions);

                //tabtitle
                TabPageComplaint.Text = "Reklamationen (" + dtComplaints.Rows.Count.ToString() + ")";

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region Appointments
        /// <summary>
        /// Prints the given appointment table through the shared AppRoutines.PrintAppointments,
        /// always passing true as the third argument.
        /// </summary>
        private void PrintAppointments(DataTable dtRecords)
        {
            AppRoutines.PrintAppointments(mclsAppSettings, dtRecords, true);   
        }

        /// <summary>
        /// Prints whatever table is bound to cmbAppointmentsToday. A DataSource of another type
        /// throws InvalidCastException; a null DataSource casts to null and is passed on.
        /// </summary>
        private void PrintAppointments()
        {
            DataTable dtRecords = (DataTable)cmbAppointmentsToday.DataSource;

            PrintAppointments(dtRecords);
        }
        #endregion

        #region Activities
        /// <summary>
        /// Prints the activities bound to cmbActivitiesToday through AppRoutines.PrintActivities,
        /// passing bPreview unchanged and returning that routine's result. The DataSource cast
        /// needs a DataTable, just as the appointment printing does.
        /// </summary>
        private bool PrintRecords(bool bPreview)
        {
            return AppRoutines.PrintActivities(mclsAppSettings, (DataTable)cmbActivitiesToday.DataSource, bPreview);
        }
        #endregion
        #endregion
        #endregion
    }
}
