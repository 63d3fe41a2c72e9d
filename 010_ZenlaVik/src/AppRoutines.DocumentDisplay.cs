/*
 * Renders a merchandise document into a TX Text Control template by filling its merge fields from
 * the document, its recipient address and related records. One ParamString is built from the
 * document and settings, extended with address, delivery-address and production-article keys, and
 * merged into the named fields in a single pass. Branches by document type then write numbered
 * fields directly. Service orders also query their work history and insert one detail-table row
 * per entry, delivery notes take object data from their source service order, and cash sales add
 * cash-box data and an article-details page. Barcodes and the RKSV image come last, and the result
 * is then handed to the visible control.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using ZenlaVik.Tables;
using ZallaFen;
using DevExpress.XtraGrid.Columns;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;
using TXTextControl;
using TXTextControl.DocumentServer.CharDocument;
using System.Xml.Serialization;
using DevExpress.XtraPdfViewer;
using ZallaFen.SDOAI;
using static ZallaFen.ExHandler;
using System.Linq.Expressions;
using ZenlaVik.Tables.Helpers;
using ZallaFen.DBConnection;
using ZallaFen.HelpersExtended;
using System.Collections;
using DevExpress.XtraBars;
using ZallaFen.SDOENorm;
using ZenlaVik.Controls;
using ZallaFen.Controls.Helpers;
using ZallaFen.Controls.WebViewV2;
using ZallaFen.MainController;
using ZenlaVik.Tables.Orders;
using ZenlaVik.Tables.Deliverys;
using ZenlaVik.Tables.Ordergroups;
using ZenlaVik.Tables.ProductionSchedules;
using ZenlaVik.Tables.ServiceOrders;
using ZenlaVik.Tables.SaleBills;
using ZenlaVik.Tables.GeneralFunctions;
using ZenlaVik.Tables.ObjectGroups;
using ZenlaVik.Tables.OrdersRec;
using ZenlaVik.Tables.DocsMerchandises;
using ZenlaVik.Controls.Dialogs;
using System.Numerics;
using ZenlaVik.Controls.Ordergroups;
using ZallaFen.SDQRCodes;
using ZenlaVik.Tables.Warning;
using ZallaFen.Controls.SDCustomForms;
using ZallaFen.Controls.SDReports;
using ZallaFen.Controls.Timers;
using ZenlaVik.Controls.DocsMerchandises;
using ZallaFen.Controls.SDForms;
using ZenlaVik.Controls.Orders;
using DevExpress.XtraTreeList.Nodes;
using ZenlaVik.Controls.Controlling;
using ZallaFen.SDMgmtTask;
using ZenlaVik.Forms.DBInstaller;
using ZallaFen.DBInstaller;
using DevExpress.XtraCharts;
using ZallaFen.Controls.IO.SqlParser.DbParams;
using ZallaFen.Controls.GridControls;
using ZenlaVik.Controls.Controlling.Accounting;
using SDCE.Controls.SearchControl.Forms;
using ZenlaVik.Controls.Assets;
using ZenlaVik.Tables.Assets;
using ZallaFen.Controls.FileDragDrop;
using ZenlaVik.Forms.Plugins;
using Npgsql.Schema;
using System.Security.Policy;
using System.Web.UI.Design;
using ZallaFen.Select;
using ZallaFen.DBConnection.DBUpgrade;
using SDCE.HelpWindow;
using ZallaFen.Controls.IO.SqlParser;
using SDNET.Dialogs;
using DevExpress.XtraBars.Docking;
using BarcodeLib;
using ZenlaVik.Controls.Accounting;
using DevExpress.XtraPivotGrid;

namespace ZenlaVik
{
    public partial class AppRoutines
    {
        /// <summary>
        /// Fills the merge fields of ctlX's server-side document for mclsDocs, which must already
        /// be read; bShowCopy only matters for the cash-sale copy marker. A null ctlX returns at
        /// once, and because that return sits inside the try with no finally, the closing Visible =
        /// true is never reached for it.
        /// </summary>
        public static void DatasDisplay(SDTextControl ctlX, DocsMerchandise mclsDocs, bool bShowCopy, AppSettings mclsAppSettings)
        {
            // The control stays hidden while fields, tables and pages are rewritten. It is shown
            // again at the end, also after an exception, because the catch below swallows it.
            if (ctlX != null)
                ctlX.Visible = false;
            try
            {
                if (ctlX == null)
                    return;

                // All edits go to the ServerTextControl behind ctlX, and the visible control only
                // receives them through AcceptFromServerControl at the end.
                TXTextControl.ServerTextControl txCtl = ctlX.ServerControl;
                // These accumulators start empty, so fields 331 to 347 are written as blanks when
                // a service order has no work history; only the history loop overwrites them.
                string sReport = "";
                string sSecurity1 = "";
                string sSecurity2 = "";
                string sSecurity3 = "";
                string sSecurity4 = "";
                string sSecurity5 = "";
                string sIsObjectOK = "";
                string sErrorCode1 = "";
                string sErrorCode2 = "";
                string sAdressTitleCompanyName1and2 = "";
                string sAdressTitleCompanyName1 = "";

                // Shared by both detail tables: DetailTableGetInfos fills it for table 3000, and
                // it is reset to null before table 4000 is read so that styles are not carried
                // across.
                Dictionary<int, List<TxControlDataField>> dictFieldStyles = null;

                // The same flag is applied to the rows of table 1000 below and passed to every
                // inserted history row.
                bool bAllowPageBreak = DataHandler.CBoolean(mclsDocs.PositionAllowPageBreak);

                // psMerger collects the document-level keys; the SetValue calls below add or
                // overwrite keys before the single bulk merge.
                ParamString psMerger = GetExtendedParamString(mclsDocs, mclsAppSettings);

                // Currency symbols come from the ini values, not from the document.
                psMerger.SetValue("CurrencySym1", mclsAppSettings.IniValues.CurrencySymbol1);
                psMerger.SetValue("CurrencySym2", mclsAppSettings.IniValues.CurrencySymbol2);

                string sCompanyName1 = DataHandler.CString(mclsDocs.CompanyName1);

                // Applies the page-break setting to the rows of table 1000 before any field is
                // merged.
                SDTextControlFunctions.TableRowsSetPageBreak(txCtl, 1000, bAllowPageBreak);

                // The copy marker needs all three conditions: the caller asked for a copy, the
                // document is a cash sale, and it was already printed. Example: IdDoc 1234 becomes
                // "1234 - KOPIE".
                if (bShowCopy
                    && DataHandler.CInt(mclsDocs.IdDocType) == (int)AppSettings.enuDocType.CashSale
                    && mclsDocs.PrintoutOk.CBoolean())
                {
                    psMerger.SetValue("IdDoc", mclsDocs.IdDoc.ToString() + " - KOPIE");
                }

                // Only invoices that are not derived from a cash sale get DocDate overwritten as a
                // short date string; every other document keeps the DocDate value from
                // GetExtendedParamString.
                if (DataHandler.CInt(mclsDocs.IdDocType) == (int)AppSettings.enuDocType.Invoice && DataHandler.CInt(mclsDocs.SourceIdDocType) != (int)AppSettings.enuDocType.CashSale)
                    psMerger.SetValue("DocDate", DataHandler.CDate(mclsDocs.DocDate).ToShortDateString());
                AddUserAndEditDateToParamString(ref psMerger, mclsDocs, mclsAppSettings);

                // Loads the recipient address into the shared Recipient.Adress object, and every
                // address key in this block is taken from it when the read succeeds.
                if (mclsDocs.Recipient.Adress.Read(mclsDocs.IdAdress.ToString())) //Kundendaten
                {
                    psMerger.SetValue("AdressPhone", mclsDocs.Recipient.Adress.Phone);
                    psMerger.SetValue("AdressPhone2", mclsDocs.Recipient.Adress.Phone2);
                    psMerger.SetValue("AdressFax", mclsDocs.Recipient.Adress.Fax);
                    psMerger.SetValue("AdressCellPhone", mclsDocs.Recipient.Adress.CellPhone);
                    psMerger.SetValue("AdressEmail", mclsDocs.Recipient.Adress.Email);
                    psMerger.SetValue("TaxID", mclsDocs.Recipient.Adress.TaxID);
                    psMerger.SetValue("YourIdForUs", mclsDocs.Recipient.Adress.YourIdForUs);
                    psMerger.SetValue("Notice", mclsDocs.Recipient.Adress.Notice);
                    psMerger.SetValue("NoticeInternal", mclsDocs.Recipient.Adress.NoticeInternal);
                    psMerger.SetValue("IBAN", mclsDocs.Recipient.Adress.IBAN);
                    psMerger.SetValue("SWIFT", mclsDocs.Recipient.Adress.SWIFT);
                    psMerger.SetValue("BIC", mclsDocs.Recipient.Adress.BIC);
                    psMerger.SetValue("AccountingNumber", mclsDocs.Recipient.Adress.AccountingNumber);
                    psMerger.SetValue("BankNumber", mclsDocs.Recipient.Adress.BankNumber);
                    psMerger.SetValue("BankName", mclsDocs.Recipient.Adress.BankName);
                    // UseDebit is read as a raw field value and selects one of two configured
                    // texts.
                    if (DataHandler.CBoolean(mclsDocs.Recipient.Adress.FieldValGet("UseDebit")))
                    {
                        psMerger.SetValue("AdressUseDebitText", mclsAppSettings.IniValues.DocsAdressUseDebitTrue);
                    }
                    else
                    {
                        psMerger.SetValue("AdressUseDebitText", mclsAppSettings.IniValues.DocsAdressUseDebitFalse);
                    }

                    // The title is trimmed and gets one trailing space only if something remains,
                    // so a blank title adds nothing. Example: title "Dr" and CompanyName1 "Acme"
                    // give AdressTitle "Dr " and AdressTitleCompanyName1 "Dr Acme"; with
                    // CompanyName2 "Vienna" the 1and2 value is "Dr Acme", a new line and "Vienna".
                    sAdressTitleCompanyName1 = DataHandler.CString(mclsDocs.Recipient.Adress.Title).Trim();
                    if (!string.IsNullOrEmpty(sAdressTitleCompanyName1))
                    {
                        sAdressTitleCompanyName1 += " ";
                    }
                    psMerger.SetValue("AdressTitle", sAdressTitleCompanyName1);

                    sAdressTitleCompanyName1 += sCompanyName1;
                    psMerger.SetValue("AdressTitleCompanyName1", sAdressTitleCompanyName1);
                    sAdressTitleCompanyName1and2 = sAdressTitleCompanyName1;
                    if (!string.IsNullOrEmpty(DataHandler.CString(mclsDocs.CompanyName2).Trim()))
                    {
                        sAdressTitleCompanyName1and2 += System.Environment.NewLine + DataHandler.CString(mclsDocs.CompanyName2);
                    }
                    psMerger.SetValue("AdressTitleCompanyName1and2", sAdressTitleCompanyName1and2);

                    // Follows the same rule as the title: trimmed, with a trailing space only when
                    // text remains.
                    string sAppelation = DataHandler.CString(mclsDocs.Recipient.Adress.Appelation).Trim();
                    if (!string.IsNullOrEmpty(sAppelation))
                    {
                        sAppelation += " ";
                    }
                    psMerger.SetValue("Appelation", sAppelation);
                    psMerger.SetValue("IdAccounting", mclsDocs.Recipient.Adress.IdAccounting);
                }
                else
                {
                    // When the recipient address cannot be read, the address keys are appended to
                    // the raw string with empty values, so the merge still finds each of them.
                    psMerger.String = psMerger.String + "|AdressPhone=|AdressPhone2=|AdressFax=|AdressCellPhone=|AdressEmail=" +
                        "|AdressTitle=|TaxID=|YourIdForUs=|Notice=|NoticeInternal|IBAN=|SWIFT=|BIC=|AccountingNumber=|BankNumber=|BankName=|Appelation=|IdAccounting=" +
                        "|AdressUseDebitText=|AdressTitleCompanyName1=|AdressTitleCompanyName1and2=";
                }

                // When no DeliveryAdress1 is stored, this falls back to the recipient's combined
                // title and company lines. That fallback is empty if the recipient address was not
                // found.
                string sAdressTitleCompanyName1andSDeliveryAdress1 = "";
                if (!string.IsNullOrEmpty(DataHandler.CString(mclsDocs.DeliveryAdress1)))
                {
                    string sDeliveryTitle = "";
                    // This read replaces the record held in Recipient.Adress with the delivery
                    // address, which is why the non-service branch below reads IdAdress again
                    // before using address data. If the read fails, the title stays empty and only
                    // the stored delivery lines are used.
                    if (mclsDocs.Recipient.Adress.Read(mclsDocs.IdDeliveryAdress.ToString()))
                    {
                        sDeliveryTitle = DataHandler.CString(mclsDocs.Recipient.Adress.Title).Trim();
                    }
                    if (!string.IsNullOrEmpty(sDeliveryTitle))
                    {
                        sDeliveryTitle += " ";
                    }
                    sAdressTitleCompanyName1andSDeliveryAdress1 = sDeliveryTitle + DataHandler.CString(mclsDocs.DeliveryAdress1);
                    if (!string.IsNullOrEmpty(DataHandler.CString(mclsDocs.DeliveryAdress2).Trim()))
                    {
                        sAdressTitleCompanyName1andSDeliveryAdress1 += System.Environment.NewLine + DataHandler.CString(mclsDocs.DeliveryAdress2);
                    }
                }
                else
                {
                    sAdressTitleCompanyName1andSDeliveryAdress1 = sAdressTitleCompanyName1and2;
                }
                psMerger.SetValue("DeliveryAdressTitleCompanyName1and2", sAdressTitleCompanyName1andSDeliveryAdress1);

                // Production orders expose the produced article. Its data is read from the article
                // named by IdArticleProduction, while QuantityProduction comes from the document
                // itself.
                if ((int)mclsDocs.IdDocType == (int)AppSettings.enuDocType.ProductionOrder)
                {
                    if (mclsDocs.Articles.Read(mclsDocs.FieldValGet("IdArticleProduction").ToString()))
                    {
                        psMerger.SetValue("IdArticleProduction", mclsDocs.Articles.ID);
                        psMerger.SetValue("DescriptionLine1Production", mclsDocs.Articles.DescriptionLine1);
                        psMerger.SetValue("DescriptionLine2Production", mclsDocs.Articles.DescriptionLine2);
                        psMerger.SetValue("QuantityProduction", mclsDocs.FieldValGet("QuantityProduction"));
                        psMerger.SetValue("MeasureProduction", mclsDocs.Articles.SalesMeasure);
                        psMerger.SetValue("DescriptionDetailsProduction", mclsDocs.Articles.DescriptionDetails);
                        psMerger.SetValue("FreeTextField1Production", mclsDocs.Articles.FreeTextField1);
                        psMerger.SetValue("FreeTextField2Production", mclsDocs.Articles.FreeTextField2);
                        psMerger.SetValue("FreeTextField3Production", mclsDocs.Articles.FreeTextField3);
                        psMerger.SetValue("FreeTextField4Production", mclsDocs.Articles.FreeTextField4);
                        psMerger.SetValue("FreeTextField5Production", mclsDocs.Articles.FreeTextField5);
                    }
                    else
                    {
                        // Without a readable article, the production keys are appended empty so
                        // the merge still finds each of them.
                        psMerger.String = psMerger.String + "|IdArticleProduction=|DescriptionLine1Production=|DescriptionLine2Production=";
                        psMerger.String = psMerger.String + "|QuantityProduction=|MeasureProduction=";
                        psMerger.String = psMerger.String + "|DescriptionDetailsProduction=";
                        psMerger.String = psMerger.String + "|FreeTextField1Production=|FreeTextField2Production=|FreeTextField3Production=|FreeTextField4Production=|FreeTextField5Production=";
                    }
                }

                // bObjects is set only for delivery notes whose source is a service order or
                // internal service that has an object assigned. It selects the object block in the
                // non-service branch.
                bool bObjects = false;
                if ((int)mclsDocs.IdDocType == (int)AppSettings.enuDocType.DeliveryNote)
                {
                    if (DataHandler.CInt(mclsDocs.SourceIdDocType) == (int)AppSettings.enuDocType.ServiceOrder
                        || DataHandler.CInt(mclsDocs.SourceIdDocType) == (int)AppSettings.enuDocType.InternalService)
                    {
                        if (mclsDocs.HasDocumentAssignedObject(DataHandler.CInt(mclsDocs.SourceIdCompany), DataHandler.CInt(mclsDocs.SourceIdDocType), DataHandler.CInt(mclsDocs.SourceIdDoc)))
                        {
                            bObjects = true;
                        }
                    }
                }

                // Bulk merge of every key collected so far; the numbered field writes below run
                // afterwards.
                SDTextControlFunctions.FieldTextSet(txCtl, CParamString2TxParamString(psMerger));
                // psDocMerger keeps a reference to the document-level ParamString because psMerger
                // is reassigned to per-row history values below. DisplayBarcodes at the end needs
                // the document keys.
                ParamString psDocMerger = psMerger;

                // The same field numbers carry different values per branch. Here 125 and 232
                // receive KindOfService and Accounting, while other document types put the tax ID
                // and the delivery time into them.
                if ((int)mclsDocs.IdDocType == (int)AppSettings.enuDocType.ServiceOrder
                    || (int)mclsDocs.IdDocType == (int)AppSettings.enuDocType.InternalService)
                {
                    SDTextControlFunctions.FieldTextSet(txCtl, 127, mclsDocs.AttentionTo);
                    SDTextControlFunctions.FieldTextSet(txCtl, 133, mclsDocs.ServiceOrder.FieldValGet("Description"));
                    SDTextControlFunctions.FieldTextSet(txCtl, 125, mclsDocs.ServiceOrder.KindOfService);
                    SDTextControlFunctions.FieldTextSet(txCtl, 232, mclsDocs.ServiceOrder.Accounting);
                    SDTextControlFunctions.FieldTextSet(txCtl, 233, mclsDocs.ServiceOrder.FieldValGet("IdAccounting"));

                    SDTextControlFunctions.FieldTextSet(txCtl, 128, mclsDocs.Recipients.ContactPhone);
                    SDTextControlFunctions.FieldTextSet(txCtl, 154, mclsDocs.ServiceOrder.IdEmployee);
                    SDTextControlFunctions.FieldTextSet(txCtl, 155, mclsDocs.ServiceOrder.EmployeeSurAndForename);

                    // The object, its details and its history are read as a chain, and each
                    // failing read blanks a range of numbered fields instead.
                    if (mclsDocs.ServiceOrder.Objects.Read(DataHandler.CString(mclsDocs.ServiceOrder.IdObject)))
                    {
                        SDTextControlFunctions.FieldTextSet(txCtl, 303, mclsDocs.ServiceOrder.Objects.ObjectName);
                        SDTextControlFunctions.FieldTextSet(txCtl, 301, mclsDocs.ServiceOrder.Objects.ObjectNumber);
                        SDTextControlFunctions.FieldTextSet(txCtl, "OFreeTextField1", mclsDocs.ServiceOrder.Objects.FreeTextField1);

                        SDTextControlFunctions.FieldTextSet(txCtl, "OFreeTextField2", mclsDocs.ServiceOrder.Objects.FreeTextField2);
                        SDTextControlFunctions.FieldTextSet(txCtl, "OFreeTextField3", mclsDocs.ServiceOrder.Objects.FreeTextField3);
                        SDTextControlFunctions.FieldTextSet(txCtl, "OFreeTextField4", mclsDocs.ServiceOrder.Objects.FreeTextField4);
                        SDTextControlFunctions.FieldTextSet(txCtl, "OFreeTextField5", mclsDocs.ServiceOrder.Objects.FreeTextField5);
                        // Object details are read by the service order's IdLine. FillObjectDetails
                        // writes their fields before the type and group letterings are set.
                        if (mclsDocs.ServiceOrder.Objects.Details.Read(mclsDocs.ServiceOrder.IdLine.ToString()))
                        {
                            FillObjectDetails(txCtl, mclsDocs.ServiceOrder.Objects.Details, mclsAppSettings);
                            // Field 360 gets the object-type lettering from the OBJECTTYPE
                            // constants, 363 gets the raw main-group id, and 362 gets that group's
                            // lettering when the group is found.
                            if (mclsDocs.ServiceOrder.Objects.Constants.Read("OBJECTTYPE", DataHandler.CInt(mclsDocs.ServiceOrder.Objects.Details.IdObjectType)))
                            {
                                SDTextControlFunctions.FieldTextSet(txCtl, 360, mclsDocs.ServiceOrder.Objects.Constants.Lettering);
                            }

                            SDTextControlFunctions.FieldTextSet(txCtl, 363, mclsDocs.ServiceOrder.Objects.Details.IdObjectMainGroup);
                            if (mclsDocs.ServiceOrder.Objects.Groups.Read(DataHandler.CString(mclsDocs.ServiceOrder.Objects.Details.IdObjectMainGroup)))
                            {
                                SDTextControlFunctions.FieldTextSet(txCtl, 362, mclsDocs.ServiceOrder.Objects.Groups.Lettering);
                            }

                            //Letzte Arbeitszeiten

                            int iLastWorkTimesCounter = 0;
                            // The query runs only when the details report history entries.
                            if (mclsDocs.ServiceOrder.Objects.Details.History.Count() > 0)
                            {
                                DataTable dtHistory = new DataTable();
                                // Selects the history rows of this object detail line, matched by
                                // the detail record's company, doc type, doc and line.
                                // IdDocService restricts them to this service document, and each
                                // key is converted to int before being concatenated.
                                string strSQLCmd = "SELECT * FROM " + mclsDocs.ServiceOrder.Objects.Details.History.Tablename +
                                    " WHERE IdCompany=" + DataHandler.CInt(mclsDocs.ServiceOrder.Objects.Details.FieldValGet("IdCompany")).ToString() +
                                    " AND IdDocType=" + DataHandler.CInt(mclsDocs.ServiceOrder.Objects.Details.FieldValGet("IdDocType")).ToString() +
                                    " AND IdDoc=" + DataHandler.CInt(mclsDocs.ServiceOrder.Objects.Details.FieldValGet("IdDoc")).ToString() +
                                    " AND Line=" + DataHandler.CInt(mclsDocs.ServiceOrder.Objects.Details.Line).ToString() +
                                    " AND IdDocService=" + DataHandler.CInt(mclsDocs.IdDoc).ToString();

                                // Ascending date order matters because the loop below keeps the
                                // last non-empty value of each column, so the newest report that
                                // filled a column wins.
                                strSQLCmd += " ORDER BY DateOfReport ASC";


                                DataSet oDataset = new DataSet();
                                ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQLCmd).Fill(oDataset);
                                // The table is copied so that it stays usable after the DataSet is
                                // disposed.
                                dtHistory = oDataset.Tables[0].Copy();
                                oDataset.Dispose();

                                // The first pass only collects summary values. Example: Report
                                // values "A", "", "C" in date order leave sReport at "C", because
                                // an empty value never clears an earlier one. IsObjectOk is
                                // translated through the settings before it is kept.
                                foreach (DataRow drX in dtHistory.Rows)
                                {
                                    // psMerger is reused as a row reader here; the document-level
                                    // keys survive only through psDocMerger.
                                    psMerger = ParamString.FromDataRow(drX);

                                    if (psMerger.GetValue("Report").ToString() != "")
                                        sReport = psMerger.GetValue("Report").ToString();

                                    if (psMerger.GetValue("Security1").ToString() != "")
                                        sSecurity1 = psMerger.GetValue("Security1").ToString();

                                    if (psMerger.GetValue("Security2").ToString() != "")
                                        sSecurity2 = psMerger.GetValue("Security2").ToString();

                                    if (psMerger.GetValue("Security3").ToString() != "")
                                        sSecurity3 = psMerger.GetValue("Security3").ToString();

                                    if (psMerger.GetValue("Security4").ToString() != "")
                                        sSecurity4 = psMerger.GetValue("Security4").ToString();

                                    if (psMerger.GetValue("Security5").ToString() != "")
                                        sSecurity5 = psMerger.GetValue("Security5").ToString();

                                    if (psMerger.GetValue("IsObjectOk").ToString() != "")
                                        sIsObjectOK = mclsAppSettings.Translate(psMerger.GetValue("IsObjectOk").ToString());

                                    if (psMerger.GetValue("ErrorCode1").ToString() != "")
                                        sErrorCode1 = psMerger.GetValue("ErrorCode1").ToString();

                                    if (psMerger.GetValue("ErrorCode2").ToString() != "")
                                        sErrorCode2 = psMerger.GetValue("ErrorCode2").ToString();
                                }

                                // Collects the merged fields across all DetailRowInsert calls for
                                // this table.
                                IList lstMergedFields = new ArrayList();

                                Dictionary<string, TxControlDataField> dataFieldsReport = null;
                                if (dtHistory != null && dtHistory.Rows.Count > 0)
                                {
                                    //formatiere Felder
                                    if (dataFieldsReport == null)
                                    {
                                        // Field definitions for the history rows come from the
                                        // srv_report field file.
                                        ctlX.FieldFileLoad("srv_report", ref dataFieldsReport);
                                    }

                                    // Rows are inserted only when the template contains table
                                    // 3000; the summary fields below are filled either way.
                                    if (SDTextControlFunctions.DetailTableExists(txCtl, 3000))
                                    {
                                        SDTextControlFunctions.DetailTableGetInfos(txCtl, 3000, true, ref dataFieldsReport, ref dictFieldStyles);
                                        iLastWorkTimesCounter = 0;
                                        // The second pass turns each history row into its own
                                        // ParamString, adds an employee name and formatted times,
                                        // and writes it into table 3000 at index
                                        // iLastWorkTimesCounter.
                                        foreach (DataRow drX in dtHistory.Rows)
                                        {
                                            psMerger = ParamString.FromDataRow(drX);

                                            // EmployeeFullName is the forename, a space and the
                                            // surname of IdEmployee1. If that employee is not
                                            // found, the key is not set for that row.
                                            if (mclsDocs.ServiceOrder.Employees.Read(psMerger.GetValue("IdEmployee1").ToString()))
                                            { 
                                                psMerger.SetValue("EmployeeFullName", mclsDocs.ServiceOrder.Employees.Forename.ToString() + " " + mclsDocs.ServiceOrder.Employees.Surname.ToString());
                                            }

                                            // Begins and Ends are reduced to hours and minutes,
                                            // for example 08:30.
                                            psMerger.SetValue("Begins", DataHandler.CDate(psMerger.GetValue("Begins")).ToString("HH:mm"));
                                            psMerger.SetValue("Ends", DataHandler.CDate(psMerger.GetValue("Ends")).ToString("HH:mm"));

                                            // A row is inserted when no row exists at the current
                                            // index or the table holds at most counter + 1 rows.
                                            // Example: a table holding only its field row has 1
                                            // row, so at counter 0 the check 1 <= 1 inserts.
                                            if (!SDTextControlFunctions.DetailRowExists(txCtl, iLastWorkTimesCounter, 3000, SDTextControl.enuExHandling.None)
                                                || SDTextControlFunctions.DetailRowsCount(txCtl, 3000) <= iLastWorkTimesCounter + 1)
                                            {
                                                SDTextControlFunctions.DetailRowInsert(txCtl,
                                                    iLastWorkTimesCounter,
                                                    CParamString2TxParamString(psMerger),
                                                    SDTextControl.enuExHandling.Full,
                                                    3000,
                                                    dataFieldsReport,
                                                    ref lstMergedFields,
                                                    ctlX.lstSkipFields,
                                                    true,
                                                    bAllowPageBreak,
                                                    dictFieldStyles
                                                    );
                                            }

                                            iLastWorkTimesCounter++;
                                        }
                                    }
                                }
                            }

                            // Removes the field row of table 3000 once the history block has run,
                            // whether or not any rows were inserted.
                            if (SDTextControlFunctions.DetailTableExists(txCtl, 3000))
                            {
                                SDTextControlFunctions.DetailTableFieldRowDelete(txCtl, 3000, SDTextControl.enuExHandling.None);
                            }

                            // The summary fields get the accumulated values, or blanks when there
                            // was no history.
                            SDTextControlFunctions.FieldTextSet(txCtl, 331, sReport);
                            SDTextControlFunctions.FieldTextSet(txCtl, 338, sSecurity1);
                            SDTextControlFunctions.FieldTextSet(txCtl, 339, sSecurity2);
                            SDTextControlFunctions.FieldTextSet(txCtl, 340, sSecurity3);
                            SDTextControlFunctions.FieldTextSet(txCtl, 341, sSecurity4);
                            SDTextControlFunctions.FieldTextSet(txCtl, 342, sSecurity5);
                            SDTextControlFunctions.FieldTextSet(txCtl, 345, sIsObjectOK);
                            SDTextControlFunctions.FieldTextSet(txCtl, 346, sErrorCode1);
                            SDTextControlFunctions.FieldTextSet(txCtl, 347, sErrorCode2);
                        }
                        else
                        {
                            // Without readable object details, fields 304 to 354 (51 fields) are
                            // blanked, since the upper bound is exclusive.
                            for (int iFieldCounter = 304; iFieldCounter < 355; iFieldCounter++)
                            {
                                SDTextControlFunctions.FieldTextSet(txCtl, iFieldCounter, "");
                            }
                        }
                    }
                    else
                    {
                        // Without a readable object, the wider range 300 to 354 (55 fields) is
                        // blanked, which also covers the object number and name fields.
                        for (int iFieldCounter = 300; iFieldCounter < 355; iFieldCounter++)
                        {
                            SDTextControlFunctions.FieldTextSet(txCtl, iFieldCounter, "");
                        }
                    }

                    // Clears the field row of table 3000 when the table is still present; this
                    // runs for every service document, including those where the object or history
                    // block was skipped.
                    if (SDTextControlFunctions.DetailTableExists(txCtl, 3000))
                    {
                        SDTextControlFunctions.DetailTableFieldRowClear(txCtl, 3000);
                    }
                }
                else
                {
                    // Reads the recipient again because Recipient.Adress may hold the delivery
                    // address loaded above.
                    if (mclsDocs.Recipient.Adress.Read(mclsDocs.IdAdress.ToString()))
                    {
                        SDTextControlFunctions.FieldTextSet(txCtl, 125, mclsDocs.Recipient.Adress.TaxID);
                        SDTextControlFunctions.FieldTextSet(txCtl, 126, mclsDocs.Recipient.Adress.YourIdForUs);
                        SDTextControlFunctions.FieldTextSet(txCtl, 160, mclsDocs.Recipient.Adress.Notice);
                        SDTextControlFunctions.FieldTextSet(txCtl, 161, mclsDocs.Recipient.Adress.NoticeInternal);
                    }
                    else
                    {
                        // A question mark fills each of the four fields when the recipient address
                        // cannot be read.
                        SDTextControlFunctions.FieldTextSet(txCtl, 125, "?");
                        SDTextControlFunctions.FieldTextSet(txCtl, 126, "?");
                        SDTextControlFunctions.FieldTextSet(txCtl, 160, "?");
                        SDTextControlFunctions.FieldTextSet(txCtl, 161, "?");
                    }

                    //Lieferzeit wird in Tagen angegeben
                    if ((int)mclsDocs.IdDocType == (int)AppSettings.enuDocType.Quotation)
                    {
                        // Quotations carry the delivery time in days, written through
                        // FieldTextSetF with the control's field definitions and conversions.
                        // Every other document gets the delivery date in field 232.
                        SDTextControlFunctions.FieldTextSetF(txCtl, ctlX.DataFields, ctlX.DataFieldsConversion, 232, mclsDocs.DeliveryTimeInDays);
                    }
                    else
                    {
                        SDTextControlFunctions.FieldTextSet(txCtl, 232, mclsDocs.DateOfDelivery);
                    }

                    // Field 138 names the source document type, or is set empty for documents
                    // without a source.
                    if (DataHandler.CInt(mclsDocs.SourceIdDocType) == (int)AppSettings.enuDocType.None)
                    {
                        SDTextControlFunctions.FieldTextSet(txCtl, 138, "");
                    }
                    else
                    {
                        SDTextControlFunctions.FieldTextSet(txCtl, 138, mclsDocs.DocText(DataHandler.CInt(mclsDocs.SourceIdDocType)));
                    }

                    // For delivery notes created from a service order with an object, the source
                    // document's object data fills the same fields that a service order would use.
                    if (bObjects)
                    {
                        // Reads the source document with SourceIdCompany and SourceIdDocType on
                        // the same connection and transaction, and passes UseDistinctSums on.
                        DocsMerchandise srDocs = new DocsMerchandise(mclsDocs.Connection, mclsDocs.Transaction, DataHandler.CInt(mclsDocs.SourceIdCompany), DataHandler.CInt(mclsDocs.SourceIdDocType), mclsDocs.UseDistinctSums.CBoolean());
                        if (srDocs.Read(mclsDocs.SourceIdDoc.ToString()))
                        {
                            if (srDocs.ServiceOrder.Objects.Read(srDocs.ServiceOrder.IdObject.ToString()))
                            {
                                SDTextControlFunctions.FieldTextSet(txCtl, 303, srDocs.ServiceOrder.Objects.ObjectName);
                                SDTextControlFunctions.FieldTextSet(txCtl, 301, srDocs.ServiceOrder.Objects.ObjectNumber);
                                SDTextControlFunctions.FieldTextSet(txCtl, "OFreeTextField1", srDocs.ServiceOrder.Objects.FreeTextField1);
                                SDTextControlFunctions.FieldTextSet(txCtl, "OFreeTextField2", srDocs.ServiceOrder.Objects.FreeTextField2);
                                SDTextControlFunctions.FieldTextSet(txCtl, "OFreeTextField3", srDocs.ServiceOrder.Objects.FreeTextField3);
                                SDTextControlFunctions.FieldTextSet(txCtl, "OFreeTextField4", srDocs.ServiceOrder.Objects.FreeTextField4);
                                SDTextControlFunctions.FieldTextSet(txCtl, "OFreeTextField5", srDocs.ServiceOrder.Objects.FreeTextField5);
                                if (srDocs.ServiceOrder.Objects.Details.Read(srDocs.ServiceOrder.IdLine.ToString()))
                                {
                                    FillObjectDetails(txCtl, srDocs.ServiceOrder.Objects.Details, mclsAppSettings);
                                    if (srDocs.ServiceOrder.Objects.Constants.Read("OBJECTTYPE", DataHandler.CInt(srDocs.ServiceOrder.Objects.Details.IdObjectType)))
                                    {
                                        SDTextControlFunctions.FieldTextSet(txCtl, 360, srDocs.ServiceOrder.Objects.Constants.Lettering);
                                    }

                                    SDTextControlFunctions.FieldTextSet(txCtl, 363, srDocs.ServiceOrder.Objects.Details.IdObjectMainGroup);
                                    if (srDocs.ServiceOrder.Objects.Groups.Read(DataHandler.CString(srDocs.ServiceOrder.Objects.Details.IdObjectMainGroup)))
                                    {
                                        SDTextControlFunctions.FieldTextSet(txCtl, 362, srDocs.ServiceOrder.Objects.Groups.Lettering);
                                    }
                                }
                                else
                                {
                                    // Missing details here blank only fields 304 to 325, which is
                                    // 22 fields and narrower than in the service branch.
                                    for (int counter = 304; counter < 326; counter++)
                                    {
                                        SDTextControlFunctions.FieldTextSet(txCtl, counter, "");
                                    }
                                }
                            }
                        }
                    }
                }

                // For cash sales, cash-box data is written only when RKSV is active and a cash-box
                // id is present. If the id string is empty, neither field is written; if the id is
                // not found, both fields are blanked.
                if (DataHandler.CInt(mclsDocs.IdDocType) == (int)AppSettings.enuDocType.CashSale)
                {//Bonkassenseriennummer holen
                    if (mclsAppSettings.IsRKSVActive)
                    {
                        var strCashBoxID = mclsDocs.IdCashBox.ToString();
                        if (!string.IsNullOrEmpty(strCashBoxID))
                        {
                            // Uses the document's connection and transaction.
                            CashBox scb = new CashBox(mclsDocs.Connection, mclsDocs.Transaction);
                            if (scb.Read(strCashBoxID))
                            {
                                SDTextControlFunctions.FieldTextSet(txCtl, 280, scb.IDCashBox);
                                SDTextControlFunctions.FieldTextSet(txCtl, 281, scb.Description);
                            }
                            else
                            {
                                SDTextControlFunctions.FieldTextSet(txCtl, 280, "");
                                SDTextControlFunctions.FieldTextSet(txCtl, 281, "");
                            }
                        }
                    }

                    //Bonkassenartikel Details
                    if(DataHandler.CBoolean(mclsDocs.DocsUseArticleDetails))
                    { //noch nicht geladen
                        // Checking for table 4000 keeps a repeated call from appending the details
                        // page twice, because once the template is loaded this block is skipped.
                        if (!SDTextControlFunctions.DetailTableExists(txCtl, 4000))
                        {
                            // Moves to column 0 of the last line, adds a line feed, steps onto the
                            // new line and inserts a form feed, so the loaded details template
                            // follows it at the end of the document.
                            SDTextControlFunctions.CursorEnd(txCtl);
                            var oldPosition = txCtl.InputPosition.Page;
                            var oldpagePos = txCtl.InputPosition.Line;
                            var newPosition = new TXTextControl.InputPosition(oldPosition, oldpagePos, 0);
                            txCtl.InputPosition = newPosition;
                            SDTextControlFunctions.InsertLineFeed(txCtl);
                            txCtl.InputPosition = new TXTextControl.InputPosition(oldPosition, oldpagePos + 1, 0);
                            SDTextControlFunctions.InsertFormFeed(txCtl);
                            string fileName = "inv_details";
                            // The template is loaded from the templates path as
                            // "Default.inv_details" into the current selection, and its field
                            // definitions come from the field file of the same name.
                            var strFileName = AppSettings.TemplatesPath + "Default." + fileName;
                            Dictionary<string, TxControlDataField> dataFieldsDetails = null;
                            dictFieldStyles = null;
                            txCtl.Selection.Load(strFileName, TXTextControl.StreamType.InternalFormat);
                            ctlX.FieldFileLoad(fileName, ref dataFieldsDetails);

                            // After the table layout is read, the field row is cleared and field
                            // 4001 is set to "#", and then ArticleDetailsUpdate fills the rows.
                            SDTextControlFunctions.DetailTableGetInfos(txCtl, 4000, true, ref dataFieldsDetails, ref dictFieldStyles);
                            SDTextControlFunctions.DetailTableFieldRowClear(txCtl, 4000);

                            SDTextControlFunctions.FieldTextSet(txCtl, 4001, "#");
                            ArticleDetailsUpdate(txCtl, mclsDocs, dataFieldsDetails, dictFieldStyles, mclsAppSettings);
                        }
                    }
                }

                // Barcodes use psDocMerger, which holds the document-level keys, not the last
                // history row left in psMerger.
                DisplayBarcodes(txCtl, psDocMerger);
                // Draws the RKSV image, scaled by the configured cash-sale size ratio.
                RefreshRKSVImage(txCtl, mclsDocs, mclsAppSettings.IniValues.CashSale_RKSVSizeRatio);

                // Hands the finished server document to ctlX only after every field, table and
                // image has been set.
                ctlX.AcceptFromServerControl();
            }

            catch (Exception ex)
            {
                // Exceptions are shown here and not rethrown, so the caller gets no failure signal
                // and the control is still made visible.
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            ctlX.Visible = true;
        }
    }
}
