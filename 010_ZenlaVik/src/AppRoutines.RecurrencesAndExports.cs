/*
 * Builds lookup data and runs UI helpers for one partial AppRoutines class. GetRecurrenceTable
 * queries open documents that carry recurrence info and keeps those with open recurrences inside a
 * date window. The grid helpers, GeoCoordinates builders, stock dialog and detail-tree tables each
 * stand alone; they share only the AppSettings passed in. The export methods prompt for a file
 * name and write an address-like record as a vCard file or a JPEG QR code. Most methods catch
 * their own exceptions, and each one handles them differently.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml.Schema;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using CalvoLia;
using ZallaFen;
using ZallaFen.DBConnection;
using ZenlaVik.Tables;

namespace ZenlaVik;

public partial class AppRoutines
{
    /// <summary>
    /// Returns one row per open document whose open recurrences fall in the window, with the count,
    /// first/last planned date and first/last IdAuto added; returns null when any exception occurs
    /// after it is passed to ExHandler.HandleException with iOnEx.
    /// </summary>
    public static DataTable GetRecurrenceTable(List<int> IdDocTypes, DateTime From, DateTime To, bool bUseOldDates, AppSettings clsAppSettings, ExHandler.enuExHandling iOnEx)
    {
        var dtReturn = new DataTable("Records");
        try
        {
            // Both bounds go through StartOfDay/EndOfDay before any comparison, and every later
            // comparison against them is strict.
            From = DateTimeUtilities.StartOfDay(From);
            To = DateTimeUtilities.EndOfDay(To);
            // Only documents not yet completely processed, with a non-empty RecurrenceInfo, of the
            // current company, and of one of the listed document types, are read, each joined with
            // its recipient address row.
            string strSQL = "Select '1' AS Status, D.IdCompany, D.IdDocType, D.IdDoc, D.RecurrenceInfo, D.LastRecurrenceDate, R.IdAdress, R.CompanyName1, R.CompanyName2, R.ZIP, R.City, R.Street, 0 AS RecurrenceCount, D.Subject, D.Ordertext, D.DocDate From tblDocs AS D INNER JOIN tblDocs_Recipients AS R ON D.IdCompany = R.IdCompany AND D.IdDocType = R.IdDocType AND D.IdDoc = R.IdDoc Where CompletelyProcessed=" + DataHandler.CSqlBool(false, clsAppSettings.DatabaseType) + " And " + SQLSearchHelper.ISNULLCondition("RecurrenceInfo", false, clsAppSettings.DatabaseType);
            strSQL += " <> '' AND D.IdDocType IN (";
            // Joins the type ids with commas, e.g. [3, 7, 9] gives "IN (3,7,9"; the closing
            // parenthesis is added next. An empty list leaves the IN list empty and makes
            // IdDocTypes[0] below throw, so the method ends in the catch and returns null.
            for (int x = 0; x < IdDocTypes.Count; x++)
            {
                strSQL += IdDocTypes[x];
                if (x < IdDocTypes.Count - 1)
                {
                    strSQL += ",";
                }
            }
            strSQL += ") AND D.IdCompany=" + clsAppSettings.IdCompany;
            var ds = new DataSet();
            SDDBConnection.GetAdapter(clsAppSettings.Connection, strSQL).Fill(ds);
            // Works on a copy so the DataSet can be disposed right away; the four extra columns
            // are added before cloning so dtReturn has the same schema and ImportRow keeps every
            // value set below.
            DataTable dtX = ds.Tables[0].Copy();
            ds.Dispose();
            dtX.Columns.Add("FirstDate", typeof(DateTime));
            dtX.Columns.Add("LastDate", typeof(DateTime));
            dtX.Columns.Add("FirstIdAuto", typeof(int));
            dtX.Columns.Add("LastIdAuto", typeof(int));
            dtReturn = dtX.Clone();
            ProgressForm? frmP = null;
            int iCountRows = dtX.Rows.Count;
            int iRow = 0;
            // One DocsMerchandise instance is reused for every row; Read is given each row's own
            // IdDocType, so the first list entry only seeds the constructor.
            var clsDocsMerchandise = new DocsMerchandise(clsAppSettings.Connection, clsAppSettings.IdCompany, IdDocTypes[0], clsAppSettings.IniValues.Docs_CalculateDistinctSums);
            foreach (DataRow dr in dtX.Rows)
            {
                // The progress form is created on the first row only, and only when there are more
                // than 5 rows; with 5 or fewer, frmP stays null and every progress call below is
                // skipped.
                if (iRow == 0 & iCountRows > 5)
                {
                    frmP = new ProgressForm("Verarbeite Daten...", "", iCountRows, 9f);
                    frmP.Show();
                }
                RecurrenceHelper.GetRecurrenceValues(DataHandler.CString(dr["RecurrenceInfo"]));
                string sIdDoc = DataHandler.CString(dr["IdDoc"]);
                clsDocsMerchandise.Read(sIdDoc, DataHandler.CString(dr["IdDocType"]), DataHandler.CString(clsAppSettings.IdCompany), ExHandler.enuExHandling.Ignore);
                // Rows whose document has no open recurrences are skipped and never reach
                // dtReturn.
                if (clsDocsMerchandise.Recurrences.CountOpen() > 0)
                {
                    bool bFound = false;
                    int iCount = 0;
                    var dtmFirstDate = DateTime.MinValue;
                    var dtmLastDate = DateTime.MinValue;
                    int iFirstIdAuto = 0;
                    int iLastIdAuto = 0;
                    DataTable dtR = clsDocsMerchandise.Recurrences.Query(true, ExHandler.enuExHandling.Ignore);
                    for (int y = 0; y < dtR.Rows.Count; y++)
                    {
                        // With bUseOldDates every planned date before To counts, however old.
                        // Otherwise the date must lie strictly between From and To, so a date
                        // exactly on From, or exactly on To, is left out.
                        if (bUseOldDates)
                        {
                            if (DataHandler.CDate(dtR.Rows[y]["PlanedDate"]).CompareTo(To) < 0)
                            {
                                // The first matching row sets FirstDate/FirstIdAuto once; every
                                // later match overwrites LastDate/LastIdAuto, so with matches on
                                // the 3rd, 10th and 17th, First is the 3rd, Last the 17th and the
                                // count is 3.
                                if (dtmFirstDate == DateTime.MinValue)
                                {
                                    dtmFirstDate = DataHandler.CDate(dtR.Rows[y]["PlanedDate"]);
                                    iFirstIdAuto = DataHandler.CInt(dtR.Rows[y]["IdAuto"]);
                                }
                                dtmLastDate = DataHandler.CDate(dtR.Rows[y]["PlanedDate"]);
                                iLastIdAuto = DataHandler.CInt(dtR.Rows[y]["IdAuto"]);
                                iCount += 1;
                                bFound = true;
                            }
                        }
                        else if (DataHandler.CDate(dtR.Rows[y]["PlanedDate"]).CompareTo(To) < 0)
                        {
                            if (DataHandler.CDate(dtR.Rows[y]["PlanedDate"]).CompareTo(From) > 0)
                            {
                                if (dtmFirstDate == DateTime.MinValue)
                                {
                                    dtmFirstDate = DataHandler.CDate(dtR.Rows[y]["PlanedDate"]);
                                    iFirstIdAuto = DataHandler.CInt(dtR.Rows[y]["IdAuto"]);
                                }
                                dtmLastDate = DataHandler.CDate(dtR.Rows[y]["PlanedDate"]);
                                iLastIdAuto = DataHandler.CInt(dtR.Rows[y]["IdAuto"]);
                                iCount += 1;
                                bFound = true;
                            }
                        }
                        // Scanning stops at the first row dated after To; later rows are not
                        // looked at. A row dated exactly To neither counts nor stops the loop.
                        if (DataHandler.CDate(dtR.Rows[y]["PlanedDate"]).CompareTo(To) > 0)
                        {
                            break;
                        }
                    }

                    // A document with open recurrences, none of them in the window, is not added
                    // to the result.
                    if (bFound)
                    {
                        dr["RecurrenceCount"] = iCount;
                        dr["FirstDate"] = dtmFirstDate;
                        dr["LastDate"] = dtmLastDate;
                        dr["FirstIdAuto"] = iFirstIdAuto;
                        dr["LastIdAuto"] = iLastIdAuto;
                        dtReturn.ImportRow(dr);
                    }
                }

                iRow += 1;
                if (!(frmP is null))
                {
                    // Advances the progress bar once per processed row, including rows that were
                    // skipped.
                    frmP.StepAndStatus("Zeile " + (iRow + 1) + " von " + iCountRows);
                }
            }

            if (!(frmP is null))
            {
                frmP.CloseAndDispose();
            }
        }

        catch (Exception ex)
        {
            clsAppSettings.ExHandler.HandleException(ex, iOnEx);
            return null;
        }

        return dtReturn;
    }

    /// <summary>
    /// Builds an ORDER BY fragment from the grid's sort columns, e.g. Name ascending then DocDate
    /// descending gives "Name ASC, DocDate DESC". It returns "" when nothing is sorted or the view
    /// type is not one of the listed names. Any exception is swallowed, and whatever text was built
    /// up to that point is returned.
    /// </summary>
    public static string GetOrderByFromGrid(DevExpress.XtraGrid.GridControl ctlX)
    {
        string sOrderBy = "";
        try
        {
            DevExpress.XtraGrid.Columns.GridColumnSortInfoCollection SortInfo = null;
            // The view is chosen by its runtime type name, not by inheritance, so a subclass with
            // another name finds no case and SortInfo stays null. SDAdvBandedGridView is cast as
            // AdvBandedGridView.
            switch (ctlX.MainView.GetType().Name ?? "")
            {
                case "AdvBandedGridView":
                case "SDAdvBandedGridView":
                    {
                        SortInfo = ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView) ctlX.MainView)
                            .SortInfo;
                        break;
                    }
                case "BandedGridView":
                    {
                        SortInfo = ((DevExpress.XtraGrid.Views.BandedGrid.BandedGridView) ctlX.MainView).SortInfo;
                        break;
                    }
                case "GridView":
                    {
                        SortInfo = ((DevExpress.XtraGrid.Views.Grid.GridView) ctlX.MainView).SortInfo;
                        break;
                    }
            }

            if (!(SortInfo is null))
            {
                for (int iCol = 0; iCol < SortInfo.Count; iCol++)
                {
                    // Columns in SortInfo whose order is None are skipped, and the comma is
                    // written only before the second and later entries.
                    if (SortInfo[iCol].SortOrder != DevExpress.Data.ColumnSortOrder.None)
                    {
                        if (!string.IsNullOrEmpty(sOrderBy))
                        {
                            sOrderBy += ", ";
                        }

                        sOrderBy += SortInfo[iCol].Column.FieldName;
                        if (SortInfo[iCol].SortOrder == DevExpress.Data.ColumnSortOrder.Ascending)
                        {
                            sOrderBy += " ASC";
                        }
                        else
                        {
                            sOrderBy += " DESC";
                        }
                    }
                }
            }
        }

        catch
        {
        }

        return sOrderBy;
    }

    /// <summary>
    /// Clears the selection in the grid's main view. It handles the same three view type names as
    /// GetOrderByFromGrid; other views are left untouched, and errors are swallowed.
    /// </summary>
    public static void UnselectAllRows(DevExpress.XtraGrid.GridControl ctlX)
    {
        try
        {
            switch (ctlX.MainView.GetType().Name ?? "")
            {
                case "AdvBandedGridView":
                case "SDAdvBandedGridView":
                    {
                        // The as-cast yields null if the named type is not actually of this class;
                        // the resulting NullReferenceException is caught by the empty catch below.
                        var view = ctlX.MainView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
                        // Each visible row handle from 0 to RowCount-1 is unselected one by one,
                        // and then ClearSelection is called on the whole view.
                        for (int handle = 0; handle < view.RowCount; handle++)
                            view.UnselectRow(handle);
                        view.ClearSelection();
                        break;
                    }
                case "BandedGridView":
                    {
                        var view = ctlX.MainView as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;
                        for (int handle = 0; handle < view.RowCount; handle++)
                            view.UnselectRow(handle);
                        view.ClearSelection();
                        break;
                    }
                case "GridView":
                    {
                        var view = ctlX.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                        for (int handle = 0; handle < view.RowCount; handle++)
                            view.UnselectRow(handle);
                        view.ClearSelection();
                        break;
                    }
            }
        }

        catch
        {
        }
    }

    /// <summary>
    /// Keeps only the time of day by fixing the date part, e.g. Text "08:30" becomes "01.01.1900
    /// 08:30:00" before DataHandler.CDate parses it; this expects Text in hours:minutes form.
    /// </summary>
    public static DateTime GetTimeFromTimeEdit(TimeEdit edit)
    {
        return DataHandler.CDate("01.01.1900 " + edit.Text + ":00");
    }

    public static void StartNavigation(string from, string to)
    {
        // Hands the URL built from the two locations to Process.Start.
        Process.Start(GoogleMaps.GetGoogleUrl(from, to));
    }

    /// <summary>
    /// Returns coordinates for each distinct address in the table, with the current company's
    /// address put both first and last. For example, three distinct readable addresses give five
    /// entries: company, the three addresses, company copy.
    /// </summary>
    public static List<GeoCoordinates> GenerateGeoList(DataTable dtAdresses, AppSettings clsAppSettings)
    {
        var lstGeoCoordinates = new List<GeoCoordinates>();
        var lstDone = new List<string>();
        var clsCities = new Tables.Cities(clsAppSettings.ConnectionSDWINdb);
        var clsAdress = new Tables.Adress(clsAppSettings.Connection);
        // Tables that have no IdAdress column are read through their ID column.
        string idColumn = "IdAdress";
        if (!dtAdresses.Columns.Contains(idColumn))
        {
            idColumn = "ID";
        }

        for (int i = 0, loopTo = dtAdresses.Rows.Count - 1; i <= loopTo; i++)
        {
            // An address is added only if its id text is not yet in lstDone and the address record
            // can be read; unreadable ids are silently skipped.
            if (!lstDone.Contains(dtAdresses.Rows[i][idColumn].ToString()) && clsAdress.Read(dtAdresses.Rows[i][idColumn].ToString(), ExHandler.enuExHandling.Suppress))
            {
                lstGeoCoordinates.Add(GetCoordinatesFromAdress(clsAdress, clsCities));
                lstDone.Add(clsAdress.ID.ToString());
            }
        }

        // The company entries are added only if both the company record and its address can be
        // read; otherwise the list holds just the table's addresses.
        if (clsAppSettings.Companies.Read(clsAppSettings.IdCompany.ToString(), ExHandler.enuExHandling.Suppress) && clsAppSettings.Companies.Adress.Read(clsAppSettings.Companies.IdAdress.ToString(), ExHandler.enuExHandling.Suppress))
        {
            var geo = GetCoordinatesFromAdress(clsAppSettings.Companies.Adress, clsCities);
            if (geo is object)
            {
                lstGeoCoordinates.Insert(0, geo);
                // Appends a copy rather than the same object, so later changes to one end of the
                // list do not affect the other.
                lstGeoCoordinates.Add(geo.Copy());
            }
        }

        return lstGeoCoordinates;
    }

    /// <summary>
    /// Loads the address by id and resolves its coordinates; returns null when the address cannot
    /// be read.
    /// </summary>
    public static GeoCoordinates GetCoordinatesFromAdress(string sIdAdress, AppSettings clsAppSettings)
    {
        GeoCoordinates? oReturn = null;
        var adress = new Tables.Adress(clsAppSettings.Connection);
        if (adress.Read(sIdAdress, ExHandler.enuExHandling.Suppress))
        {
            var cities = new Tables.Cities(clsAppSettings.ConnectionSDWINdb);
            oReturn = GetCoordinatesFromAdress(adress, cities);
        }

        return oReturn;
    }

    /// <summary>
    /// Returns null when the address object holds no record. Otherwise it fills zip, city, street
    /// and a tooltip made of both company names with line breaks turned into spaces, e.g. "Smith
    /// &amp; Co" + " " + "Branch North".
    /// </summary>
    public static GeoCoordinates GetCoordinatesFromAdress(Tables.Adress clsAdress, Tables.Cities clsCities)
    {
        GeoCoordinates? oReturn = null;
        if (!clsAdress.IsNothing)
        {
            oReturn = new GeoCoordinates();
            oReturn.Zip = clsAdress.Zip.ToString();
            oReturn.City = clsAdress.City.ToString();
            oReturn.Street = clsAdress.Street.ToString();
            oReturn.Tooltip = clsAdress.CompanyName1.ToString().Replace(Environment.NewLine, " ") + " " + clsAdress.CompanyName2.ToString().Replace(Environment.NewLine, " ");
            // Only the stored longitude is tested: any non-zero longitude makes the stored
            // latitude and longitude win, even if the latitude is 0.
            if (DataHandler.CDouble(clsAdress.Longitude) != 0d)
            {
                oReturn.Longitude = DataHandler.CDouble(clsAdress.Longitude);
                oReturn.Latitude = DataHandler.CDouble(clsAdress.Latitude);
            }
            else if (clsAdress.Countries.Read(clsAdress.IdCountry.ToString(), ExHandler.enuExHandling.Suppress) && clsCities.Read(DataHandler.CString(clsAdress.Countries.Shortcut), clsAdress.Zip.ToString(), ExHandler.enuExHandling.Suppress))
            {
                oReturn.Longitude = DataHandler.CDouble(clsCities.Longitude);
                oReturn.Latitude = DataHandler.CDouble(clsCities.Latitude);
            }
        }

        return oReturn;
    }

    public static void AddDemo2FormText(Form frmX)
    {
        // Appends the marker every time it is called, so calling it twice adds it twice.
        frmX.Text += " (DEMO)";
    }

    /// <summary>
    /// Reads the article by id and shows its stock only when Read returns true.
    /// </summary>
    public static void ShowArticleStock(AppSettings mclsAppSettings, string sIdArticle, IntPtr Handle)
    {
        var articles = new Articles(mclsAppSettings.Connection);
        if (articles.Read(sIdArticle, ExHandler.enuExHandling.Throw))
        {
            ShowArticleStock(mclsAppSettings, articles, Handle);
        }
    }

    /// <summary>
    /// Shows the article's stock per stock room in a selection dialog. The dialog is not shown when
    /// no stock rows exist. Exceptions are passed to ShowException and not rethrown.
    /// </summary>
    public static void ShowArticleStock(AppSettings mclsAppSettings, Articles mclsArticles, IntPtr Handle)
    {
        try
        {
            string sIdCompany = "";
            string sFields = "IdStockRoom, Stockroom, Stock";
            // In per-company mode the query is limited to the current company. With
            // Program_StockUseAllCompanies the company filter stays empty and the company id and
            // name columns are selected as well.
            if (mclsAppSettings.IniValues.Program_StockUseAllCompanies == false)
            {
                sIdCompany = mclsAppSettings.IdCompany.ToString();
            }
            else
            {
                sFields = "IdCompany, CompanyName," + sFields;
            }

            DataTable dtX = SDTableHelper.Select(mclsArticles.Stock.Query(mclsArticles.ID.ToString(), sIdCompany, ExHandler.enuExHandling.Ignore), "", "", sFields);
            if (dtX.Rows.Count > 0)
            {
                // Reorders the columns for display: Stockroom goes to position 1 in the
                // single-company layout; in the all-companies layout CompanyName goes to 1 and
                // Stockroom to 3.
                if (mclsAppSettings.IniValues.Program_StockUseAllCompanies == false)
                {
                    dtX.Columns["Stockroom"].SetOrdinal(1);
                }
                else
                {
                    dtX.Columns["CompanyName"].SetOrdinal(1);
                    dtX.Columns["Stockroom"].SetOrdinal(3);
                }

                frmSelectResult.ShowSelectDialog(dtX, Handle);
            }
        }

        catch (Exception ex)
        {
            mclsAppSettings.ExHandler.ShowException(ex);
        }
    }

    /// <summary>
    /// Closes the first form before bringing the second to the front.
    /// </summary>
    public static void CloseAndOpenForm(XtraForm frm2Close, XtraForm frm2Open)
    {
        frm2Close.Close();
        ScreenHandler.BringOpenFormToFront(frm2Open);
    }

    /// <summary>
    /// Same as the two-argument overload with allDetails false, so module-dependent rows appear
    /// only if their module is installed.
    /// </summary>
    public static DataTable AdressDetailTreeTable(AppSettings mclsAppSettings)
    {
        return AdressDetailTreeTable(mclsAppSettings, false);
    }

    /// <summary>
    /// Builds the ID/Description list of address detail categories, each description passed through
    /// Translate. The supplier, template and complaint groups are added when their module is
    /// installed or allDetails is true.
    /// </summary>
    public static DataTable AdressDetailTreeTable(AppSettings mclsAppSettings, bool allDetails)
    {
        var dtX = new DataTable("DataTypes");
        dtX.Columns.Add(new DataColumn("ID", Type.GetType("System.Int32")));
        dtX.Columns.Add(new DataColumn("Description", Type.GetType("System.String")));
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeContacts, mclsAppSettings.Translate("Ansprechpartner") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeMovements, mclsAppSettings.Translate("Warenbewegungen") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeCalculations, mclsAppSettings.Translate("Montagestücklisten") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypePartListsManufacturing, mclsAppSettings.Translate("Fertigungsstücklisten") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeOffers, mclsAppSettings.Translate("Angebote") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeOrders, mclsAppSettings.Translate("Aufträge") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeOrdersManufacturing, mclsAppSettings.Translate("Fertigungsaufträge") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeOrdersService, mclsAppSettings.Translate("Kundendienstaufträge") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeDeliveryNotes, mclsAppSettings.Translate("Lieferscheine") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeInvoices, mclsAppSettings.Translate("Rechnungen") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeCashSales, mclsAppSettings.Translate("Barverkäufe") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeCreditAdvices, mclsAppSettings.Translate("Gutschriften") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeLetters, mclsAppSettings.Translate("Briefe") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeEmailsOut, mclsAppSettings.Translate("Mailausgang") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeEmailsIn, mclsAppSettings.Translate("Maileingang") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeUsedArticlesInDocs, mclsAppSettings.Translate("verwendete Artikel") });
        if (mclsAppSettings.IsSupplierOrderModulInstalled | allDetails)
        {
            dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeSupplierOrders, mclsAppSettings.Translate("Bestellungen") });
            dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeSupplierDeliveryNotes, mclsAppSettings.Translate("EK-Lieferschein") });
            dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeSupplierInvoice, mclsAppSettings.Translate("EK-Rechnung") });
        }

        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeSales, mclsAppSettings.Translate("Umsatz") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeAppointments, mclsAppSettings.Translate("Termine") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeLinks, mclsAppSettings.Translate("Externe Dokumente") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeObjects, mclsAppSettings.Translate("Objekte") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeWorkingTimes, mclsAppSettings.Translate("Arbeitszeiten") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeInstruments, mclsAppSettings.Translate("Geräteverwaltung") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeRooms, mclsAppSettings.Translate("Raumverwaltung") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeHistory, mclsAppSettings.Translate("Aktivitäten") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeAllDocs, mclsAppSettings.Translate("Alle internen Dokumente") });
        if (mclsAppSettings.IsDocsTemplateModulInstalled | allDetails)
        {
            dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeTemplateOrder, mclsAppSettings.Translate("Vorlage Auftrag") });
            dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeTemplateOrderService, mclsAppSettings.Translate("Vorlage Kundendienstauftrag") });
            dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeTemplateInvoice, mclsAppSettings.Translate("Vorlage Rechnung") });
        }

        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypePrivacyRelation, mclsAppSettings.Translate("Verfahrensverzeichnis") });
        dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeVouchers, mclsAppSettings.Translate("Buchungen") });
        if (mclsAppSettings.IsComplaintModulInstalled | allDetails)
        {
            dtX.Rows.Add(new object[] { AdressDetailTreeType.cTrvTypeComplaint, mclsAppSettings.Translate("Reklamationen") });
        }

        // Setting the primary key makes rows findable by ID; ADO.NET throws here if two category
        // constants share the same value.
        dtX.PrimaryKey = new DataColumn[] { dtX.Columns["ID"] };
        return dtX;
    }

    public static DataTable ArticleDetailTreeTable(AppSettings mclsAppSettings)
    {
        return ArticleDetailTreeTable(mclsAppSettings, false);
    }

    /// <summary>
    /// Builds the ID/Description list of article detail categories. Unlike the address version, the
    /// supplier and complaint rows here depend only on the installed-module flags.
    /// </summary>
    public static DataTable ArticleDetailTreeTable(AppSettings mclsAppSettings, bool allDetails)
    {
        var dtX = new DataTable("DataTypes");
        dtX.Columns.Add(new DataColumn("ID", Type.GetType("System.Int32")));
        dtX.Columns.Add(new DataColumn("Description", Type.GetType("System.String")));
        dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeMovements, mclsAppSettings.Translate("Warenbewegungen") });
        dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeAllocations, mclsAppSettings.Translate("Reservierungen") });
        if (mclsAppSettings.IsSupplierOrderModulInstalled)
        {
            dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeSupplierOrders, mclsAppSettings.Translate("Bestellungen") });
            dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeSupplierDeliveryNotes, mclsAppSettings.Translate("EK Lieferschein") });
            dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeSupplierInvoice, mclsAppSettings.Translate("EK Rechnungen") });
        }

        dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeOrders, mclsAppSettings.Translate("Aufträge") });
        dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeOrderService, mclsAppSettings.Translate("Kundendienstaufträge") });
        dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeInvoice, mclsAppSettings.Translate("Rechnungen") });
        dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeCashSales, mclsAppSettings.Translate("Barverkäufe") });
        dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeDeliveryNotes, mclsAppSettings.Translate("Lieferschein") });
        dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeLinks, mclsAppSettings.Translate("Externe Dokumente") });
        dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeUsedFromAdressInDocs, mclsAppSettings.Translate("bei Adressen verwendet") });
        dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeSales, mclsAppSettings.Translate("Umsatz") });
        dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeSalesQuantity, mclsAppSettings.Translate("Mengen") });
        dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeSerialnumbers, mclsAppSettings.Translate("Seriennummern") });
        if (mclsAppSettings.IsComplaintModulInstalled)
        {
            dtX.Rows.Add(new object[] { ArticleDetailTreeType.cTrvTypeComplaint, mclsAppSettings.Translate("Reklamationen") });
        }

        dtX.PrimaryKey = new DataColumn[] { dtX.Columns["ID"] };
        return dtX;
    }

    /// <summary>
    /// Asks for a .vcf file name and writes the record as a vCard; records with IsNothing set are
    /// ignored, and a cancelled dialog writes nothing.
    /// </summary>
    public static void Export2VCard(TableHandlerDb mclsTableObject)
    {
        try
        {
            if (!mclsTableObject.IsNothing)
            {
                using var sDialog = new SaveFileDialog();
                string tableName = mclsTableObject.GetType().Name;
                sDialog.Title = "vcf Datei generieren";
                sDialog.Filter = "Adressdatei (*.vcf)|*.vcf";
                sDialog.AddExtension = true;
                // The suggested name depends on the runtime table class: Adress uses both company
                // names, while Adress_Contacts and Employees use first and last name. Any other
                // table gets no suggested name.
                switch (tableName ?? "")
                {
                    case "Adress":
                        {
                            sDialog.FileName = mclsTableObject.FieldValGet("CompanyName1") + " " + mclsTableObject.FieldValGet("CompanyName2") + ".vcf";
                            break;
                        }
                    case "Adress_Contacts":
                    case "Employees":
                        {
                            sDialog.FileName = mclsTableObject.FieldValGet("Forename") + " " + mclsTableObject.FieldValGet("Surname") + ".vcf";
                            break;
                        }
                }

                if (sDialog.ShowDialog() == DialogResult.OK)
                {
                    var vcard = GetVCardFromTableObject(mclsTableObject);
                    vcard.GenerateVCard(sDialog.FileName, FileMode.Create);
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Same dialog flow as Export2VCard, but the vCard text becomes a QR code bitmap saved as JPEG.
    /// </summary>
    public static void Export2QRCode(TableHandlerDb mclsTableObject)
    {
        try
        {
            if (!mclsTableObject.IsNothing)
            {
                using var sDialog = new SaveFileDialog();
                string tableName = mclsTableObject.GetType().Name;
                sDialog.Title = "QR Code Datei generieren";
                sDialog.Filter = "Bilddatei (*.jpg)|*.jpg";
                sDialog.AddExtension = true;
                switch (tableName ?? "")
                {
                    case "Adress":
                        {
                            sDialog.FileName = mclsTableObject.FieldValGet("CompanyName1") + " " + mclsTableObject.FieldValGet("CompanyName2") + ".jpg";
                            break;
                        }
                    case "Adress_Contacts":
                    case "Employees":
                        {
                            sDialog.FileName = mclsTableObject.FieldValGet("Forename") + " " + mclsTableObject.FieldValGet("Surname") + ".jpg";
                            break;
                        }
                }

                if (sDialog.ShowDialog() == DialogResult.OK)
                {
                    var sVCard = GetVCardFromTableObject(mclsTableObject);
                    var clsNORNENIXCom = new NORNENIX.NORNENIXCom();
                    System.Drawing.Bitmap? qrcode = null;
                    // QrCodeFromString fills qrcode through the ref parameter; if it returns
                    // false, nothing is saved and the user gets no message.
                    if (clsNORNENIXCom.QrCodeFromString(sVCard.ToString(), 10, ref qrcode))
                    {
                        qrcode.Save(sDialog.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }
}
