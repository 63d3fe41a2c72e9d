/*
 * Finds documents whose booked vouchers do not match their net amounts, regenerates vouchers for
 * chosen documents, and opens the application's help file; it also holds small lookup helpers and
 * constant and enum definitions. DocsWithWrongVoucher loads the documents of the chosen types and
 * dates from the database, then adds three computed columns per row using Tables.DocsMerchandise
 * and Tables.Vouchers. GenerateVouchers uses the same DocsMerchandise reader to rebuild vouchers
 * row by row. Both show a ProgressForm only for more than five rows. DisplayHelp depends on
 * GetHelpFileLocation to pick the .chm file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Security.Principal;
using System.Text.RegularExpressions;

using DevExpress.XtraEditors.Repository;

using SDHelpers;
using ZallaFen;
using DBConnection = ZallaFen.DBConnection;
using SDEnums;

using NorneNix;
using SDDataHandler;

using FENTEVO;
using Bks;

namespace ZenlaVik
{
    public partial class AppRoutines
    {
        /// <summary>
        /// Integer ids of the order, invoice and purchase invoice document types; the list is
        /// static and mutable, so any change made through it holds for the whole process.
        /// </summary>
        public static System.Collections.Generic.List<int> ExportableDocuments = 
            new System.Collections.Generic.List<int>(new int[] {(int)DocumentType.Order, (int)DocumentType.Invoice, (int)DocumentType.PurchaseInvoice});

        /// <summary>
        /// return table with documents with incorrect vouchers
        /// Columns: IdCompany, IdDocType, DocText, IdDoc, Subject, DocDate, CompanyName1, CompanyName2, VouchersAmount, DocsAmount, VouchersCount
        /// </summary>
        public static DataTable DocsWithWrongVoucher(DateTime FromDate, DateTime ToDate, List<int> DocTypes,  AppSettings clsAppSettings, ExHandler.enuExHandling OnEx)
        {
            // Stays null if an exception is caught, so callers must check for null before using
            // the result.
            DataTable tbl = null;
    
            try
            {
                // Documenttypes
                string strDocTypes = "";
                // Builds a comma-separated id list for the SQL IN clause, skipping DocUnknown; for
                // a list holding DocUnknown and two other ids 3 and 8 the result is "3, 8".
                for (int i = 0; i < DocTypes.Count; i++)
                {
                    if (DocTypes[i] != (int)DocumentType.DocUnknown) // unknown
                    {
                        if (!String.IsNullOrEmpty(strDocTypes))
                            strDocTypes += ", ";
                        strDocTypes += DocTypes[i].ToString();
                    }
                }
                // An empty list, or one holding only DocUnknown, becomes "0" so the IN clause
                // stays valid SQL instead of "IN ()".
                if (String.IsNullOrEmpty(strDocTypes))
                    strDocTypes = "0";

                // Joins types, documents and recipients on IdDoc, IdDocType and IdCompany; BETWEEN
                // includes both boundary dates, and the date literals are formatted for the
                // configured database type.
                string strSql = "SELECT D.IdCompany, D.IdDocType, T.DocText, D.IdDoc, D.Subject, D.DocDate, R.CompanyName1, R.CompanyName2 " +
                                "FROM (tblDocs_Types AS T INNER JOIN tblDocs AS D ON T.ID = D.IdDocType) INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany) " +
                                "WHERE D.IdDocType IN (" + strDocTypes + ") " +
                                "AND (D.DocDate BETWEEN " + DataHandler.CSqlDateTime(FromDate, clsAppSettings.mDatabaseType) + " AND " + DataHandler.CSqlDateTime(ToDate, clsAppSettings.mDatabaseType) + ")";

                DataSet dSt = new DataSet();
                System.Data.IDataAdapter adapter = DBConnection.SDDBConnection.GetAdapter(clsAppSettings.Connection, strSql);
                double dblDoc = 0, dblVoucher = 0;
                adapter.Fill(dSt);
                // Copy gives a table of its own with the same schema and rows, which then gets the
                // computed columns.
                tbl = dSt.Tables[0].Copy();

                // FillColumns
                DataColumn col;
                // The three added columns stay DBNull in every row until the loop below fills
                // them.
                col = new System.Data.DataColumn();
                col.DataType = System.Type.GetType("System.Double");
                col.ColumnName = "VouchersAmount";
                tbl.Columns.Add(col);
                col = new System.Data.DataColumn();
                col.DataType = System.Type.GetType("System.Double");
                col.ColumnName = "DocsAmount";
                tbl.Columns.Add(col);
                col = new System.Data.DataColumn();
                col.DataType = System.Type.GetType("System.Int32");
                col.ColumnName = "VouchersCount";
                tbl.Columns.Add(col);

                // sum up vouchers and merchandise
                Tables.DocsMerchandise tblDocsMerch = new ZenlaVik.Tables.DocsMerchandise(clsAppSettings.Connection, clsAppSettings.IniValues.Docs_CalculateDistinctSums);
                Tables.Vouchers tblVoucher = new ZenlaVik.Tables.Vouchers(clsAppSettings.Connection);
                int iCnt = 0;
                int iRowsCnt = tbl.Rows.Count;
                ProgressForm frmProgress = null;

                for (int r = 0; r < iRowsCnt; r++)
                {
                    // The progress form is created on the first pass only, and only when there are
                    // more than five rows; with five or fewer rows frmProgress stays null and no
                    // progress is shown.
                    if ((iCnt == 0) && (iRowsCnt > 5))
                    {
                        frmProgress = new ProgressForm("Ermittle fehlerhafte Buchungen...", "", iRowsCnt, 9);
                        frmProgress.Show();
                    }

                    // Read loads the document's merchandise by id, type and company passed as
                    // strings; when it returns false, only VouchersCount is set to 0 and both
                    // amounts stay DBNull.
                    if (tblDocsMerch.Read(DataHandler.CString(tbl.Rows[r]["IdDoc"]), DataHandler.CString(tbl.Rows[r]["IdDocType"]), DataHandler.CString(tbl.Rows[r]["IdCompany"]), OnEx))
                    {
                        // Doc amount
                        dblDoc = tblDocsMerch.SumNet();
                        // Voucher amount
                        dblVoucher = Routines.RoundCommercial( tblVoucher.GetSumFromDoc(DataHandler.CInt(tbl.Rows[r]["IdCompany"]), DataHandler.CInt(tbl.Rows[r]["IdDocType"]), DataHandler.CString(tbl.Rows[r]["IdDoc"]), true));

                        //VouchersCount
                        tbl.Rows[r]["DocsAmount"] = dblDoc;
                        tbl.Rows[r]["VouchersAmount"] = dblVoucher;
                        tbl.Rows[r]["VouchersCount"] = tblDocsMerch.VouchersCount();

                        // A small nonzero difference between the document and voucher amounts,
                        // where the expression on their difference is at most 0.02, is treated as
                        // rounding: VouchersAmount is overwritten with the document amount so the
                        // final filter drops the row.
                        if ((dblDoc != dblVoucher) && (DataHandler.NegateValue(dblDoc - dblVoucher)*(-1) <= 0.02))
                        {
                            // difference to small -> leave out
                            tbl.Rows[r]["DocsAmount"] = dblDoc;
                            tbl.Rows[r]["VouchersAmount"] = dblDoc;
                        }
                    }
                    else
                    {
                        tbl.Rows[r]["VouchersCount"] = 0;
                    }

                    iCnt++;
                    if (frmProgress != null) frmProgress.StepAndStatus("Zeile " + iCnt.ToString() + " von " + iRowsCnt.ToString());
                }

                if (frmProgress != null)
                    frmProgress.CloseAndDispose();

                // Keeps rows whose amounts differ or that have no vouchers; rows whose Read failed
                // are kept through VouchersCount = 0 even though their amounts are DBNull.
                tbl = SDTableHelper.Select(tbl, "DocsAmount <> VouchersAmount OR VouchersCount = 0");
            }
            catch (Exception ex)
            {
                // The exception is passed to the handler with the caller's OnEx mode and the
                // method returns null rather than a partial table.
                clsAppSettings.ExHandler.HandleException(ex, OnEx);
                return null;
            }

            return tbl;
        }

        /// <summary>
        /// Generate Vouchers
        /// </summary>
        /// 
        /// RecordAssignments: Columns: IdCompany, IdDocType, IdDoc
        public static bool GenerateVouchers(DataTable dtRecords, AppSettings clsAppSettings, ExHandler.enuExHandling OnEx)
        {
            // Becomes true only when every row was processed without an exception; rows whose Read
            // returns false are skipped without any notice.
            bool boolResult = false;
            try
            {
                Tables.DocsMerchandise docsMerch = new ZenlaVik.Tables.DocsMerchandise(clsAppSettings.Connection, clsAppSettings.IniValues.Docs_CalculateDistinctSums);
                int iCnt = 0;
                int iRowsCnt = dtRecords.Rows.Count;
                ProgressForm frmProgress = null;
                for (int r = 0; r < iRowsCnt; r++)
                {
                    if ((iCnt == 0) && (iRowsCnt > 5))
                    {
                        frmProgress = new ProgressForm("Erstelle Buchungen...", "", iRowsCnt, 9);
                        frmProgress.Show();
                    }

                    // Each row of dtRecords must have IdDoc, IdDocType and IdCompany columns; a
                    // missing column throws and ends the whole run through the catch block.
                    if (docsMerch.Read(DataHandler.CString(dtRecords.Rows[r]["IdDoc"]), DataHandler.CString(dtRecords.Rows[r]["IdDocType"]), DataHandler.CString(dtRecords.Rows[r]["IdCompany"]), OnEx))
                    {
                        // UpdateStatus with "VoucherGenerated" and false runs before
                        // GenerateVoucher for each document, and the split option comes from the
                        // ini settings.
                        docsMerch.UpdateStatus("VoucherGenerated", false);
                        docsMerch.GenerateVoucher(clsAppSettings.IniValues.DocsGenerateVouchersSplit);
                    }

                    iCnt++;
                    if (frmProgress != null) frmProgress.StepAndStatus("Zeile " + iCnt.ToString() + " von " + iRowsCnt.ToString());
                }

                if (frmProgress != null)
                    frmProgress.CloseAndDispose();
                
                boolResult = true;
            }
            catch (Exception ex)
            {
                clsAppSettings.ExHandler.HandleException(ex, OnEx);
                return false;
            }
            return boolResult; 
        }

        /// <summary>
        /// returns an array with lines and columns starting with an offset
        /// </summary>
        public static int[,] GetValueArrayFromLines(string sText)
        {

            // Splits on Environment.NewLine used as a regex pattern; on Windows that is "\r\n",
            // which holds no regex metacharacters, so lines ending in a bare "\n" are not split.
            string[] saryLines = Regex.Split(sText, Environment.NewLine);
            // Column 0 holds the start offset of each line in a text where the lines are joined by
            // one space, and column 1 holds the line's length.
            int[,] intAryReturn = new int[saryLines.Length, 2];

            string text = "";
            for (int i = 0; i < saryLines.Length; i++)
            {
                // The offset is the length built so far, which equals the sum of earlier line
                // lengths plus one per earlier line; "ab\r\ncde" gives rows {0,2} and {3,3}, an
                // empty string gives one row {0,0}, and a trailing newline adds a final empty row.
                intAryReturn.SetValue(text.Length, i, 0);
                text = text + saryLines[i] + " ";  
                intAryReturn.SetValue(saryLines[i].Length, i, 1);

            }

            return intAryReturn;
        }


        public static string RemoveSpecialCharsFromPhoneNumber(String original)
        {
            try
            {
                // Removes spaces, slashes, hyphens and asterisks only, so "0 12/34-5*6" becomes
                // "0123456" and other characters such as "+" or brackets stay.
                String returnValue = original.Replace(" ", "").Replace("/", "").Replace("-", "").Replace("*", "");

                return returnValue;
            }
            catch
            {
                // Replace on a null string throws, so a null input is returned as null through
                // this branch.
                return original;
            }
        }
      
        /// <summary>
        /// Returns if a field is containing in an object array
        /// Datacolumn, object[]...
        /// </summary>
        public static bool ArrayContainsField(object[] array, string field)
        {
            // Compares the field name with each element; the loop does not stop at the first
            // match, but the result is the same.
            bool blnContains = false;

            // A DataColumn[] passed as object[] through array covariance keeps its runtime type
            // name "DataColumn[]", which selects the column name comparison below.
            string strType = array.GetType().Name;

            for (int i = 0; i < array.Length; i++)
            {
                if (strType == "DataColumn[]")
                {
                    // Column names are compared case-sensitively, because the ignoreCase argument
                    // is false.
                    if (string.Compare(((DataColumn)array[i]).ColumnName, field, false) == 0)
                    {

                        blnContains = true;
                    }
                }
                else if (array[i].ToString() == field)
                {
                    blnContains = true;
                
                }
            }

            return blnContains;
        }

        /// <summary>
        /// returns the number of visible BarLinkContainerItems
        /// </summary>
        public static int XtraBar_VisibleItemLinks(DevExpress.XtraBars.BarSubItem item)
        {
            int intReturn = 0;
            try
            {
                // The item is cast to BarLinkContainerItem; only links whose item visibility is
                // Always are counted, so links shown only in customizing mode or never are left
                // out.
                foreach (DevExpress.XtraBars.LinkPersistInfo link in ((DevExpress.XtraBars.BarLinkContainerItem)item).LinksPersistInfo)
                {
                    if (link.Item.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                    {
                        intReturn++;
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the message is shown and the count reached so far is returned.
                SDMessageBox.Show(ex.Message.ToString(), Application.ProductName);
            }
            return intReturn;
        }

        /// <summary>
        /// returns DMSSettings from AppSettings
        /// </summary>
        public static DMSAppSettings GetDMSSettings(AppSettings clsAppSettings)
        {
            // The three static properties set next belong to the DMSAppSettings class as a whole,
            // so every instance sees them, while the remaining values are assigned to this
            // instance only.
            DMSAppSettings clsDMSSettings = new DMSAppSettings();

            DMSAppSettings.AppPath = AppSettings.AppPath;
            DMSAppSettings.RegistryPath = AppSettings.RegistryPath;
            DMSAppSettings.HighDPISettings = AppSettings.HighDPISettings;

            clsDMSSettings.AppIconSmall = clsAppSettings.AppIconSmall;
            clsDMSSettings.Connection = clsAppSettings.Connection;
            clsDMSSettings.ImageList16 = clsAppSettings.ImageList16;
            clsDMSSettings.ImageList32 = clsAppSettings.ImageList32;
            clsDMSSettings.IniFileHandler = clsAppSettings.IniFileHandler;
            clsDMSSettings.ScreenFileHandler = clsAppSettings.ScreenFileHandler;
            clsDMSSettings.UserFullName = clsAppSettings.UserFullName;
            clsDMSSettings.UserIsAdmin = clsAppSettings.UserIsAdmin;
            clsDMSSettings.UserShortcut = clsAppSettings.UserShortcut;
            clsDMSSettings.UserId = clsAppSettings.UserId;
            clsDMSSettings.Dictionary = clsAppSettings.Dictionary;
            clsDMSSettings.GridExtendedModulInstalled = clsAppSettings.IsGridExtendedModulInstalled;

            return clsDMSSettings;
        }

        /// <summary>
        /// An empty url opens the help index; a null url passes the empty string check and then
        /// throws at Contains, and the catch block shows that error in a message box.
        /// </summary>
        public static void DisplayHelp(Form frmX,string url)
        {
            try
            {
                string strFileLocation = GetHelpFileLocation();

                if (string.Compare(url, "", false) != 0)
                {
                    // Without a "#", the whole url is passed as the third argument to
                    // Help.ShowHelp.
                    if (!url.Contains("#"))
                    {
                        Help.ShowHelp(frmX, strFileLocation, url);
                    }
                    else
                    {
                        // With an anchor, the topic is opened first without the "#" part, then
                        // after a 300 ms pause the full url with its anchor is opened, so the page
                        // is open before the anchor within it is requested.
                        Help.ShowHelp(frmX, strFileLocation, HelpNavigator.Topic, url.Split(new char[]{'#'})[0]);
                        System.Threading.Thread.Sleep(300);
                        Help.ShowHelp(frmX, strFileLocation, HelpNavigator.Topic, url);
                    }
                }
                else
                    Help.ShowHelp(frmX, strFileLocation, HelpNavigator.Index);
            }
            catch (Exception ex)
	        {

                SDMessageBox.Show(ex.Message.ToString(), Application.ProductName);
            }
        }

        /// <summary>
        /// set valuechecked and valueunchecked for checkedit - special database
        /// </summary>
        public static void ExtendCheckEdit(RepositoryItemCheckEdit edit, AppSettings clsAppSettings)
        {
            // Only the PERVASIVE database type gets UInt64 values 1 and 0 for checked and
            // unchecked, so the editor's values have that type; for other databases the editor is
            // left unchanged.
            if (clsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.PERVASIVE)
            {
                edit.ValueChecked = (System.UInt64)(1);
                edit.ValueUnchecked = (System.UInt64)(0);
            }
        }

        public static string GetHelpFileLocation()
        {
            // The default is AppPath plus the product name plus ".chm"; that file is not checked
            // for existence.
            string productName = Application.ProductName;
            string strFileLocation = AppSettings.AppPath + productName + ".chm";

            try
            {
                string strAppPath = Routines.AddSlashToPath(Application.StartupPath, true);
                string strDebugFilePath = strAppPath + productName + ".chm";

                // A .chm file in the startup folder takes the place of the default only when that
                // path differs from the default and the file exists there; on an exception the
                // default path is returned after a message box.
                if (strFileLocation != strDebugFilePath)
                {
                    if (File.Exists(strDebugFilePath))
                    {
                        strFileLocation = strDebugFilePath;
                    }
                }
            }
            catch (Exception ex)
	        {
                SDMessageBox.Show(ex.Message.ToString(), Application.ProductName);
            }
            return strFileLocation;
        }

        /// <summary>
        /// String identifiers, one per template kind; because they are const, their values are
        /// compiled into every assembly that references them, so changing one requires rebuilding
        /// those assemblies.
        /// </summary>
        public class TemplateTypes
        {
            public const string Calc = "calc";
            public const string Inventory = "inventory";
            public const string WorkTimes = "work_times";
            public const string Adress = "adress";
            public const string AdressSingle = "adress_single";
            public const string Article = "article";
            public const string Instruments = "instruments";
            public const string DocPrinting = "doc_printing";
            public const string Analysis = "analysis";
            public const string DetailAnalysis = "detail_analysis";
            public const string SuppliedMaterial = "sup_material";
            public const string Materiallist = "matlist";
            public const string AnalysisLoan = "analysis_loan";
            public const string Sales = "sales";
            public const string Appointment = "appointment"; 
            public const string SalesArticles = "sales_articles";
            public const string Objects = "objects";
            public const string Rooms = "rooms";
            public const string RoomsBooking = "rooms_booking";
            public const string DriverLog = "driver_log";
            public const string InstrumentBooking = "inst_booking";
            public const string BookingSheetInstrument  = "rental_instrument";
            public const string BookingSheetObject = "rental_object";
            public const string PrivacyReport = "priv_doc";
            public const string PrivacyDataTypes = "priv_type";
            public const string PrivacyRequest = "priv_req";
            public const string Complaint = "complaint";
            public const string ComplaintAnalysis = "complaint_analysis";
        }

        /// <summary>
        /// The values start at 0 and rise by one, so each member's value is its position; inserting
        /// a member in the middle shifts the values of all later members.
        /// </summary>
        public enum AdressDetailTreeType
        {
            cTrvTypeContacts = 0,
            cTrvTypeMovements,
            cTrvTypeCalculations,
            cTrvTypePartListsManufacturing,
            cTrvTypeOffers,
            cTrvTypeOrders,
            cTrvTypeOrdersManufacturing,
            cTrvTypeOrdersService,
            cTrvTypeDeliveryNotes,
            cTrvTypeInvoices,
            cTrvTypeCashSales,
            cTrvTypeCreditAdvices,
            cTrvTypeLetters ,
            cTrvTypeEmailsOut,
            cTrvTypeEmailsIn,
            cTrvTypeSupplierOrders,
            cTrvTypeSupplierDeliveryNotes,
            cTrvTypeSupplierInvoice,
            cTrvTypeSales,
            cTrvTypeAppointments,
            cTrvTypeLinks,
            cTrvTypeObjects,
            cTrvTypeWorkingTimes,
            cTrvTypeInstruments,
            cTrvTypeRooms,
            cTrvTypeHistory,
            cTrvTypeAllDocs,
            cTrvTypeTemplateOrder,
            cTrvTypeTemplateOrderService,
            cTrvTypeTemplateInvoice,
            cTrvTypePrivacyRelation,
            cTrvTypeVouchers,
            cTrvTypeComplaint,
            cTrvTypeUsedArticlesInDocs
        };

        /// <summary>
        /// Numbered implicitly from 0 like the enum above, so the order of members fixes their
        /// values.
        /// </summary>
        public enum ArticleDetailTreeType
        {
            cTrvTypeMovements = 0,
            cTrvTypeAllocations,
            cTrvTypeSupplierOrders,
            cTrvTypeSupplierDeliveryNotes,
            cTrvTypeSupplierInvoice,
            cTrvTypeOrders,
            cTrvTypeOrderService,
            cTrvTypeInvoice,
            cTrvTypeCashSales,
            cTrvTypeDeliveryNotes,
            cTrvTypeLinks,
            cTrvTypeSales,
            cTrvTypeSalesQuantity,
            cTrvTypeSerialnumbers,
            cTrvTypeComplaint,
            cTrvTypeUsedFromAdressInDocs
        };

        /// <summary>
        /// The values are explicit, from 1 to 9, and there is no member for 0, so
        /// default(RessourceTemplateType) is not a named value.
        /// </summary>
        public enum RessourceTemplateType
        { 
            TypeInstruments = 1,
            TypeWorkingTimes = 2,
            TypeRooms = 3,
            TypeUnknownTable = 4,
            TypeAssociatedDocDatas = 5,
            TypeVouchers = 6,
            TypeCashBook = 7,
            TypeArticlesSales = 8,
            TypeAppointments = 9
        }

        /// <summary>
        /// One-letter codes for position kinds; each code is distinct, and a code must stay one
        /// letter wherever values are compared with these constants.
        /// </summary>
        public class PosTypes
        {
            public const string Article = "A";
            public const string MainGroup = "H";
            public const string Group = "T";
            public const string Loan = "M";
            public const string Specification = "R";
            public const string Alternative = "L";
            public const string Sum = "S";
            public const string CreditAdvice = "G";
            public const string Text = "V";
        }
    }
}
