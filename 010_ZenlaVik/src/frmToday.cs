/*
 * Builds a "today" overview form with DevExpress controls: banded grids for sales figures and feed
 * entries, combo boxes gated by permissions (appointments, activities, documents, invoices,
 * birthdays), a currency converter, a weather panel, and an area that shows either a chart or a
 * ranking grid. DisplayDatas is the main refresh path: it fills each list and then calls
 * DisplayChartOrGrid. DisplayChartOrGrid either builds SQL from the chart combo's text and binds
 * the result to gridMain, or draws the sales chart. The grid setup routines create the columns
 * before ReloadGridLayout applies a saved per-user XML layout, because repository editors are
 * matched back to columns by name. Most routines report errors with ShowException on
 * mclsAppSettings.ExHandler; the converter and browser routines use HandleException with the
 * ThrowException mode instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Data.SqlClient;
using System.Collections;
using Microsoft.Win32;

using ZenlaVik;
using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.DBConnection;
using ZenlaVik.Tables;
using System.Net.Mail;

using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Utils;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;

namespace ZenlaVik
{
    public partial class frmToday : DevExpress.XtraEditors.XtraForm
    {

        #region "Routines from frm"

        /// <summary>
        /// Rebuilds gridMain's columns from scratch. Clearing the band and the view first means a
        /// second call replaces the ID, Name and Umsatz columns instead of duplicating them. Each
        /// column is added to both the view and gridBandMain so the view knows it and the band
        /// places it.
        /// </summary>
        private void SetupGridMain()
        {
            try
            {

                // The footer must be on for the three summary items below to be displayed.
                gridViewMain.OptionsView.ShowFooter = true;
                gridBandMain.Columns.Clear();
                gridViewMain.Columns.Clear();

                BandedGridColumn gCol;

                gCol = AppRoutines.GetDefaultColumn("ID", "ID", true, 170);
                gCol.AppearanceCell.Options.UseTextOptions = true;
                gCol.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;

                gridViewMain.Columns.Add(gCol);
                gridBandMain.Columns.Add(gCol);

                // Counts the rows through the ID column; with 12 rows the footer reads "Anzahl:
                // 12".
                GridColumnSummaryItem ggcsi = new GridColumnSummaryItem(gCol);
                ggcsi.SummaryType = DevExpress.Data.SummaryItemType.Count;
                ggcsi.FieldName = "ID";
                ggcsi.DisplayFormat = "Anzahl: {0}";
                gCol.SummaryItem.Assign(ggcsi);

                gCol = AppRoutines.GetDefaultColumn("FullName", "Name", true, 250);

                gridViewMain.Columns.Add(gCol);
                gridBandMain.Columns.Add(gCol);

                // This format string has no placeholder, so the count itself is never printed; the
                // cell only shows the caption "Gesamt:" beside the revenue sum.
                GridColumnSummaryItem ggcsi2 = new GridColumnSummaryItem(gCol);
                ggcsi2.SummaryType = DevExpress.Data.SummaryItemType.Count;
                ggcsi2.FieldName = "FullName";
                ggcsi2.DisplayFormat = "Gesamt:";
                gCol.SummaryItem.Assign(ggcsi2);

                gCol = AppRoutines.GetDefaultColumn("SumNet", "Umsatz", true, 150);
                gCol.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                gCol.AppearanceCell.Options.UseTextOptions = true;

                // "c2" formats the value as currency with two decimals in the current culture, the
                // same format as the footer sum below.
                gCol.DisplayFormat.FormatType = FormatType.Numeric;
                gCol.DisplayFormat.FormatString = "c2";

                gridViewMain.Columns.Add(gCol);
                gridBandMain.Columns.Add(gCol);

                // Adds up SumNet over the grid's rows and shows the total in the footer with the
                // same currency format.
                GridColumnSummaryItem gcsi2 = new GridColumnSummaryItem(gCol);
                gcsi2.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                gcsi2.FieldName = "SumNet";
                gcsi2.DisplayFormat = "{0:c2}";
                gCol.SummaryItem.Assign(gcsi2);


                // The band is attached to the view only after all three columns are in it.
                gridViewMain.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBandMain });

                // The saved layout is restored last so it applies to the columns just created;
                // restoring earlier would find no columns to match.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically == true)
                {
                    ReloadGridLayout(this.gridMain);
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the feeds grid the same way as the main grid: clear, create the Title,
        /// Category, Description and Link columns, add each to both view and band, then optionally
        /// restore the saved layout.
        /// </summary>
        private void SetupGridFeeds()
        {
            try
            {

                gridBandFeeds.Columns.Clear();
                GridViewFeeds.Columns.Clear();

                BandedGridColumn gCol;

                gCol = AppRoutines.GetDefaultColumn("Title", "Titel", true, 250);

                // NoWrap keeps long titles on one line, so only the Description memo decides how
                // tall a row grows.
                gCol.AppearanceCell.TextOptions.WordWrap = WordWrap.NoWrap;
                gCol.AppearanceCell.Options.UseTextOptions = true;

                GridViewFeeds.Columns.Add(gCol);
                gridBandFeeds.Columns.Add(gCol);

                gCol = AppRoutines.GetDefaultColumn("Category", "Kategorie", true, 70);

                GridViewFeeds.Columns.Add(gCol);
                gridBandFeeds.Columns.Add(gCol);

                gCol = AppRoutines.GetDefaultColumn("Description", "Beschreibung", true, 400);

                // The editor is named "rep_Description" because ReloadGridLayout splits repository
                // item names at the underscore to get the field name "Description" and reattach
                // the editor after a layout restore.
                RepositoryItemMemoEdit memoEdit = grdFeeds.RepositoryItems.Add("MemoEdit") as RepositoryItemMemoEdit;
                memoEdit.Name = "rep_Description";
                gCol.ColumnEdit = memoEdit;

                gCol.AppearanceCell.TextOptions.WordWrap = WordWrap.NoWrap;
                gCol.AppearanceCell.Options.UseTextOptions = true;

                GridViewFeeds.Columns.Add(gCol);
                gridBandFeeds.Columns.Add(gCol);

                gCol = AppRoutines.GetDefaultColumn("Link", "Link", true, 0);
                
                GridViewFeeds.Columns.Add(gCol);
                gridBandFeeds.Columns.Add(gCol);

                GridViewFeeds.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBandFeeds });

                // RowAutoHeight lets each row grow to fit the memo editor's content in the
                // Description column.
                GridViewFeeds.OptionsView.RowAutoHeight = true;

                // Same restore step as in SetupGridMain, applied to grdFeeds after its columns
                // exist.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically == true)
                {
                    ReloadGridLayout(this.grdFeeds);
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Restores a saved layout file for a grid, then rebinds its repository editors to columns
        /// by the field name stored in each editor's name. Failures end in the catch below, which
        /// shows a message telling the user the table layout must be recreated.
        /// </summary>
        private void ReloadGridLayout(DevExpress.XtraGrid.GridControl grd)
        {
            try
            {
                bool bIsRepSet = false;
                BandedGridColumn gridColumn;

                // items collects the field part of each repository item name, in collection order.
                // Names must have the form "rep_<FieldName>": "rep_Description" yields
                // "Description", while a name without an underscore makes index [1] throw.
                ArrayList items = new ArrayList();

                if (grd.RepositoryItems.Count > 0)
                {
                    bIsRepSet = true;
                    for (int i = 0; i < grd.RepositoryItems.Count; i++)
                    {
                        items.Add(grd.RepositoryItems[i].Name.Split('_')[1]);
                    }
                }

                // The file name combines the grid name, the owning form's name and the user id, so
                // grdFeeds on frmToday uses Layout\grdFeeds_frmToday_<UserId>.xml under the
                // application path. If no such file exists, nothing is restored and no editors are
                // touched.
                string sLayoutPath = Routines.AddSlashToPath(AppSettings.AppPath, true) + "Layout\\" + grd.Name + "_" + grd.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";

                if (System.IO.File.Exists(sLayoutPath) == true)
                {
                    AppRoutines.RestoreGridLayout(grd, sLayoutPath, false);

                    // After the restore, each repository editor is bound again to the column whose
                    // field name was saved in items.
                    if (bIsRepSet == true)
                    {

                        // Each pass takes the item at index 0, removes it and adds it back at the
                        // end. As items are re-added, pass i therefore sees the i-th original item
                        // and pairs it with the field name in items[i].
                        for (int i = 0; i < grd.RepositoryItems.Count; i++)
                        {
                            // The runtime type name of the front item picks the case; only rich
                            // text, check and memo editors are handled.
                            string sItemTypeName = grd.RepositoryItems[0].GetType().Name;
                            switch (sItemTypeName)
                            {
                                case "RepositoryItemRichTextEdit":
                                    RepositoryItemRichTextEdit repRTE = (DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(repRTE);
                                    // The column is looked up by the saved field name; the cast
                                    // assumes the grid's default view is a BandedGridView.
                                    gridColumn = ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).Columns[items[i].ToString()];
                                    if (gridColumn == null)
                                        continue;
                                    repRTE.Name = "rep_" + items[i].ToString();
                                    // ExportMode.Value exports the cell's value instead of its
                                    // display text, and Rtf makes the editor treat cell content as
                                    // RTF.
                                    repRTE.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
                                    repRTE.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Rtf;
                                    gridColumn.ColumnEdit = repRTE;
                                    grd.RepositoryItems.Add(repRTE);
                                    break;
                                case "RepositoryItemCheckEdit":
                                    // Same steps as the rich text case, without the document
                                    // format setting.
                                    RepositoryItemCheckEdit repChEd = (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(repChEd);
                                    gridColumn = ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).Columns[items[i].ToString()];
                                    if (gridColumn == null)
                                        continue;
                                    repChEd.Name = "rep_" + items[i].ToString();
                                    repChEd.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
                                    gridColumn.ColumnEdit = repChEd;
                                    grd.RepositoryItems.Add(repChEd);
                                    break;
                                case "RepositoryItemMemoEdit":
                                    // Memo editors, such as rep_Description from SetupGridFeeds,
                                    // are rebound the same way.
                                    DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repMemoEdit = (DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(repMemoEdit);
                                    gridColumn = ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)grd.DefaultView).Columns[items[i].ToString()];
                                    if (gridColumn == null)
                                        continue;
                                    repMemoEdit.Name = "rep_" + items[i].ToString();
                                    repMemoEdit.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
                                    gridColumn.ColumnEdit = repMemoEdit;
                                    grd.RepositoryItems.Add(repMemoEdit);
                                    break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The original message is appended to a note that the table layout must be rebuilt
                // because columns were added.
                Exception NewException = new Exception("Durch die Erweiterung an Spalten muss das Tabellenlayout neu erstellt werden!" + Environment.NewLine + ex.Message , ex.InnerException);
                mclsAppSettings.ExHandler.ShowException(NewException);
            }
        }

        /// <summary>
        /// Converts an amount between the two currency boxes. Each combo's selected item carries a
        /// rate in its Value. The source amount is divided by its own rate and multiplied by the
        /// other rate, so 100 with a left rate of 2 and a right rate of 3 gives 100 / 2 * 3 = 150.
        /// bLeftToRight chooses which box is read and which is overwritten.
        /// </summary>
        private void CalcCurrencies(bool bLeftToRight)
        {
            try
            {
                SDComboBoxItem itmLeft = (SDComboBoxItem)cmbCur1.SelectedValue;
                SDComboBoxItem itmRight = (SDComboBoxItem)cmbCur2.SelectedValue;

                // If either combo has no selected item, neither box changes.
                if (itmLeft != null && itmRight != null)
                {
                    double dData = 0;

                    if (bLeftToRight == true)
                    {
                        dData = DataHandler.CDouble(ptxtCur1.Text) / DataHandler.CDouble(itmLeft.Value) * DataHandler.CDouble(itmRight.Value);
                        // The result is written with FormatPrice and 3 as its second argument; the
                        // reverse branch does the same for the left box.
                        ptxtCur2.Text = DataHandler.FormatPrice(dData, 3);
                    }
                    else
                    {
                        dData = DataHandler.CDouble(ptxtCur2.Text) / DataHandler.CDouble(itmRight.Value) * DataHandler.CDouble(itmLeft.Value);
                        ptxtCur1.Text = DataHandler.FormatPrice(dData, 3);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the display routines, errors here go to HandleException with the
                // ThrowException mode rather than ShowException.
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ThrowException);
            }

        }

        /// <summary>
        /// Sets the WebBrowser emulation only when IsBrowserEmulationSet returns false, so repeated
        /// calls leave an existing setting alone.
        /// </summary>
        private void SetBrowserCompatibility()
        {
            try
            {
               if(WBEmulator.IsBrowserEmulationSet() == false)
               {
                   WBEmulator.SetBrowserEmulationVersion();
               }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ThrowException);
            }
        }

        /// <summary>
        /// Opens an appointment in its own form. If RecordReadAndDisplay returns false (it is asked
        /// to show a message box on failure), the form is closed without being shown.
        /// </summary>
        private void DisplayAppointment(string sId)
        {
            try
            {
                frmAppointment frmForm = new frmAppointment(mclsAppSettings);

                if(frmForm.RecordReadAndDisplay(sId, ZallaFen.ExHandler.enuExHandling.ShowMsgBox) == false)
                {
                    frmForm.Close();
                    return;
                }

                // RecordEdit runs before Show so the form opens already in edit mode.
                frmForm.RecordEdit();

                frmForm.Show();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the voucher list with its start date set to the earliest DateOfVoucher in the
        /// invoices combo's table.
        /// </summary>
        private void DisplayOpenVouchers(string sId)
        {
            try
            {
                // The combo's table first goes through Transform_MySqlTable; Compute with an empty
                // filter takes the minimum over all rows, and CDate converts the result.
                DateTime dFirst = DataHandler.CDate(SDTableHelper.Transform_MySqlTable((DataTable)cmbInvoices.DataSource).Compute("MIN(DateOfVoucher)", ""));
                frmVouchers frmForm = new frmVouchers(mclsAppSettings);
                // The list is opened as a non-cash-book view with payment type 2 preselected.
                frmForm.mbIsCashBook = false;
                frmForm.mdStartdate = dFirst;
                frmForm.miSelectedPaymentType = 2;
                frmForm.Show();
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        
        /// <summary>
        /// Loads the forecast for the location typed in ptxtLocation and fills the
        /// current-conditions area and three day panels. Both split containers stay hidden while
        /// loading: splitContainerControl1 appears after the second day is filled,
        /// splitContainerControl2 after the third.
        /// </summary>
        private void LoadWeatherDatas()
        {
            try
            {

                progressBarControl1.Visible = true;
                progressBarControl1.EditValue = 0;

                // The bar runs from 0 to 6. Five PerformStep calls move it to 5, and after the
                // using block it is set straight to 6 and then hidden.
                progressBarControl1.Properties.Step = 1;
                progressBarControl1.Properties.Maximum = 6;
                progressBarControl1.Properties.Minimum = 0;

                splitContainerControl2.Visible = false;
                splitContainerControl1.Visible = false;
                lblLocation.Visible = false;

                // DoEvents lets the form repaint between steps, because all of this runs on the UI
                // thread.
                Application.DoEvents();

                string sLocationToUse = ptxtLocation.Text;

                // The using block disposes the weather object even when an exception leaves the
                // block early.
                using (OpenWeatherMap weather = new OpenWeatherMap(sLocationToUse))
                {
                    OpenWeatherMap.ForeCast frItem = null;

                    progressBarControl1.PerformStep();

                    Application.DoEvents();

                    // When ForeCasts is null nothing is filled: the panels and location label stay
                    // hidden, and the bar jumps to its maximum and disappears.
                    if (weather.ForeCasts != null)
                    {

                        if (string.IsNullOrEmpty(weather.CurrentLocation) == false)
                        {
                            lblLocation.Text = weather.CurrentLocation;
                            lblLocation.Visible = true;
                        }

                        // The first forecast entry feeds the current-conditions area. Temperatures
                        // use the format "0", so 21.6 is shown as 22.
                        frItem = weather.ForeCasts[0];

                        lblConditions.Text = string.Format("Derzeitige Bedingungen: {0}", frItem.Condition + Environment.NewLine + "Temperatur zwischen " + frItem.TemperatureLow.ToString("0") + " und " + frItem.TemperatureHigh.ToString("0") + " Grad °C");
                        lblWind.Text = frItem.Wind + Environment.NewLine + frItem.WindSpeed;
                        this.lblHumidity.Text = frItem.Humidity;

                        pictureEditCurrent.Image = RoutinesWin32.GetImageFromURL(frItem.IconPath);

                        progressBarControl1.PerformStep();

                        Application.DoEvents();

                        // For each of the next three days, GetFirstItemAfter12 is called with that
                        // date (tomorrow, the day after, three days ahead); the entry's
                        // TemperatureHigh is shown as the day's average temperature.
                        frItem = weather.GetFirstItemAfter12(DateTime.Today.AddDays(1));
                        lblTempHigh.Text = "Die morgige Durchschnittstemperatur beträgt: " + frItem.TemperatureHigh.ToString("0") + " Grad °C";
                        lblTempLow.Text = frItem.Humidity.ToString();
                        lblConditionRestOfDay.Text = "Bedingungen: " + frItem.Condition;

                        pictureEditRestOfDay.Image = RoutinesWin32.GetImageFromURL(frItem.IconPath);

                        progressBarControl1.PerformStep();

                        splitContainerControl1.Visible = true;

                        Application.DoEvents();

                        frItem = weather.GetFirstItemAfter12(DateTime.Today.AddDays(2));
                        this.lblTempHighTomorrow.Text = "Die Durchschnittstemperatur übermorgen beträgt: " + frItem.TemperatureHigh.ToString("0") + " Grad °C";
                        this.lblTempMinTomorrow.Text = frItem.Humidity.ToString();
                        this.lblConditionsTomorrow.Text = "Bedingungen: " + frItem.Condition;

                        this.pictureEditTomorrow.Image = RoutinesWin32.GetImageFromURL(frItem.IconPath);

                        progressBarControl1.PerformStep();

                        Application.DoEvents();

                        frItem = weather.GetFirstItemAfter12(DateTime.Today.AddDays(3));
                        this.lblTempHighTomorrow2.Text = "Die Durchschnittstemperatur beträgt: " + frItem.TemperatureHigh.ToString("0") + " Grad °C";
                        this.lblTempMinTomorrow2.Text = frItem.Humidity.ToString();
                        this.lblConditionsTomorrow2.Text = "Bedingungen: " + frItem.Condition;

                        this.pictureEditTomorrow2.Image = RoutinesWin32.GetImageFromURL(frItem.IconPath);

                        progressBarControl1.PerformStep();

                        splitContainerControl2.Visible = true;

                        Application.DoEvents();

                    }
                }

                // The bar is forced to its maximum whether or not forecasts were found, then
                // hidden.
                progressBarControl1.EditValue = progressBarControl1.Properties.Maximum;

                Application.DoEvents();

                progressBarControl1.Visible = false;

                Application.DoEvents();

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);

            }
        }

        /// <summary>
        /// Reads the address history record by id. Only when Read returns true is the record put
        /// into edit mode and passed to frmAdressHistory, which is shown without blocking.
        /// </summary>
        void DisplayActivity(string sId)
        {
            try
            {

                Tables.Adress_History adrRec = new Tables.Adress_History(mclsAppSettings.Connection);
                if (adrRec.Read(sId, ExHandler.enuExHandling.ShowMsgBox) == true)
                {

                    adrRec.Edit();

                    frmAdressHistory frm = new frmAdressHistory(mclsAppSettings, adrRec);

                    frm.Show();
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Sets the title to the long date plus the week number padded to two digits, for example
        /// "(KW 07)".
        /// </summary>
        void DisplayFormText()
        {
            this.Text = System.DateTime.Now.ToLongDateString() + " (KW " + DateTimeUtilities.Week(System.DateTime.Now).ToString("00") + ")";
        }

        /// <summary>
        /// Refreshes every list on the form behind a wait cursor. Each optional section checks a
        /// permission, shows or hides its label and combo to match, and queries data only when the
        /// permission is granted.
        /// </summary>
        private void DisplayDatas()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DisplayFormText();

                // The first appointment combo covers only today; the second runs from today to two
                // days from now.
                FillComboAppointments(this.cmbAppointmentsToday, System.DateTime.Today, System.DateTime.Today);

                FillComboAppointments(this.cmbAppointmentsThisWeek, System.DateTime.Today, System.DateTime.Now.AddDays(2));

                FillComboActivities(this.cmbActivitiesToday, System.DateTime.Now);

                Boolean bConfirmed = mclsAppSettings.UserHasPermission("SHOW", "Show_TodayScreen_Orders");
                lblOrders.Visible = bConfirmed;
                cmbOrders.Visible = bConfirmed;

                if (bConfirmed == true)
                {
                    FillComboDocs(this.cmbOrders, 15);
                }
            

                bConfirmed = mclsAppSettings.UserHasPermission("SHOW", "Show_TodayScreen_ServiceOrders");
                lblServiceOrders.Visible = bConfirmed;
                cmbServiceOrders.Visible = bConfirmed;

                if (bConfirmed == true)
                {
                    FillComboDocs(this.cmbServiceOrders, 20);
                }

                bConfirmed = mclsAppSettings.UserHasPermission("SHOW", "Show_TodayScreen_ManufacturingOrders");
                lblManufacturingOrders.Visible = bConfirmed;
                cmbManufacturingOrders.Visible = bConfirmed;

                // When the ini flag is off, the manufacturing combo is reused: its label is
                // changed to "Offene Angebote :" and document type 10 is loaded instead of 21,
                // still gated by the manufacturing permission.
                if (mclsAppSettings.IniValues.FormToday_ShowManufactoryOrders == true)
                {
                    if (bConfirmed == true)
                    {
                        FillComboDocs(this.cmbManufacturingOrders, 21);
                    }
                }
                else
                {
                    lblManufacturingOrders.Text = "Offene Angebote :";

                    if (bConfirmed == true)
                    {
                        FillComboDocs(this.cmbManufacturingOrders, 10);
                    }
                }

                bConfirmed = mclsAppSettings.UserHasPermission("SHOW", "Show_TodayScreen_SupplierOrders");
                lblSupplierOrders.Visible = bConfirmed;
                cmbSupplierOrders.Visible = bConfirmed;

                if (bConfirmed == true)
                {
                    FillComboDocs(this.cmbSupplierOrders, 50);
                }

                bConfirmed = mclsAppSettings.UserHasPermission("SHOW", "Show_TodayScreen_Invoices");
                lblInvoices.Visible = bConfirmed;
                cmbInvoices.Visible = bConfirmed;

                if (bConfirmed == true)
                {
                    FillComboInvoices();
                }

                bConfirmed = mclsAppSettings.UserHasPermission("APPOINTMENTS", "Appointments_Can_Approve");
                lblNotApprovedAppointments.Visible = bConfirmed;
                cmbNotApprovedAppointments.Visible = bConfirmed;

                if (bConfirmed == true)
                {
                    FillComboNotApprovedAppointments(this.cmbNotApprovedAppointments);
                }

                // Birthdays and the chart area are filled without any permission check.
                FillComboBirthdays();

                DisplayChartOrGrid();

                return;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                // The finally block resets the cursor both after the early return and after an
                // exception.
                Cursor.Current = Cursors.Default;

            }

        }

        /// <summary>
        /// Shows either gridMain or chartMain in the same area, depending on the text of cmbCharts.
        /// Both are hidden first, so at most one of them is visible afterwards.
        /// </summary>
        private void DisplayChartOrGrid()
        {
            try
            {
                string sSql = "";
                DateTime dCurDate = DateTime.Today;
                int iCurYear = dCurDate.Year;

                chartMain.Visible = false;
                gridMain.Visible = false;
                
                // Ten ranking captions each map to a SQL builder, for the current year or, for the
                // "Vorjahr" captions, iCurYear - 1. The customer, clerk and representative
                // builders also receive Docs_CalculateDistinctSums; the article and article-group
                // builders do not.
                switch (cmbCharts.SelectedText)
                {
                    case ("Hitliste Kunden lfd. Jahr (anhand Rechnungen, Gutschriften und Barverkäufe)"):
                        sSql = Tables.DocsMerchandise.GetSqlSumsByAdressAndYear(iCurYear, mclsAppSettings.mDatabaseType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        break;
                    case ("Hitliste Artikel lfd. Jahr (anhand Rechnungen, Gutschriften und Barverkäufe)"):
                        sSql = Tables.DocsMerchandise.GetSqlSumsByArticleAndYear(iCurYear, mclsAppSettings.mDatabaseType);
                        break;
                    case ("Hitliste Warengruppen lfd. Jahr (anhand Rechnungen, Gutschriften und Barverkäufe)"):
                        sSql = Tables.DocsMerchandise.GetSqlSumsByArticleGroupAndYear(iCurYear, mclsAppSettings.mDatabaseType);
                        break;
                    case ("Hitliste Mitarbeiter lfd. Jahr (anhand Rechnungen, Gutschriften und Barverkäufe)"):
                        sSql = Tables.DocsMerchandise.GetSqlSumsByClerkAndYear(iCurYear, mclsAppSettings.mDatabaseType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        break; 
                    case ("Hitliste Vertreter lfd. Jahr (anhand Rechnungen, Gutschriften und Barverkäufe)"):
                        sSql = Tables.DocsMerchandise.GetSqlSumsByRepresentativeAndYear(iCurYear, mclsAppSettings.mDatabaseType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        break;
                    case ("Hitliste Kunden Vorjahr (anhand Rechnungen, Gutschriften und Barverkäufe)"):
                        sSql = Tables.DocsMerchandise.GetSqlSumsByAdressAndYear(iCurYear - 1, mclsAppSettings.mDatabaseType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        break;
                    case ("Hitliste Artikel Vorjahr (anhand Rechnungen, Gutschriften und Barverkäufe)"):
                        sSql = Tables.DocsMerchandise.GetSqlSumsByArticleAndYear(iCurYear - 1, mclsAppSettings.mDatabaseType);
                        break;
                    case ("Hitliste Warengruppen Vorjahr (anhand Rechnungen, Gutschriften und Barverkäufe)"):
                        sSql = Tables.DocsMerchandise.GetSqlSumsByArticleGroupAndYear(iCurYear - 1, mclsAppSettings.mDatabaseType);
                        break;
                    case ("Hitliste Mitarbeiter Vorjahr (anhand Rechnungen, Gutschriften und Barverkäufe)"):
                        sSql = Tables.DocsMerchandise.GetSqlSumsByClerkAndYear(iCurYear - 1, mclsAppSettings.mDatabaseType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        break;
                    case ("Hitliste Vertreter Vorjahr (anhand Rechnungen, Gutschriften und Barverkäufe)"):
                        sSql = Tables.DocsMerchandise.GetSqlSumsByRepresentativeAndYear(iCurYear - 1, mclsAppSettings.mDatabaseType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        break;
                    // Empty text leaves both the chart and the grid hidden.
                    case(""):
                        break;
                    // Any text other than the ten captions draws the sales chart, docked to fill
                    // the area.
                    default:
                        Cursor.Current = Cursors.WaitCursor;

                        chartMain.Dock = DockStyle.Fill;

                        FillSalesChart();

                        Cursor.Current = Cursors.Default;
                        chartMain.Visible = true;
                        break;
                }

                // Only the ranking cases set sSql, so the grid is loaded only for them.
                if (!string.IsNullOrEmpty(sSql))
                {
                    Cursor.Current = Cursors.WaitCursor;

                    gridMain.Dock = DockStyle.Fill;

                    IDataAdapter da = SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql );
                    DataSet ds = new DataSet("Umsatz");
                    da.Fill(ds);
                    // If the first Fill produced no table, it is tried once more; if there is
                    // still none, Tables[0] throws and the catch shows the error.
                    if (ds.Tables.Count == 0){da.Fill(ds);    }
                    // The table is copied before the DataSet is disposed, so the grid binds to a
                    // table that does not belong to that DataSet.
                    DataTable dt = ds.Tables[0].Copy();
                    ds.Dispose();
                    gridMain.DataSource = dt;

                    Cursor.Current = Cursors.Default;
                    gridMain.Visible = true;
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }


        #endregion



    }
}
