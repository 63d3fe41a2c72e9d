/*
 * Static helpers that fill a TX Text Control server document and set up DevExpress grid columns
 * for merchandise documents. ArticleDetailsUpdate groups a document's detail lines by article,
 * description and VAT id. It then passes each grouped row to CDataRow2ParamStringArticleDetail,
 * which builds a ParamString of "A"-prefixed values with prices, currency conversion and VAT. The
 * result is written row by row into detail table 4000. The other helpers fill object fields, build
 * a document's merge values, create banded grid columns, find an article picture, spread split
 * payments over vouchers and describe a recurrence's next date. No state is kept between calls;
 * settings and data objects are passed in each time.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.Utils;

using ZallaFen;
using ZenlaVik.Tables;
using TXTextControl;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;
using ZallaFen.Forms;
using System.IO;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace ZenlaVik
{
    public partial class AppRoutines
    {

        public static void ArticleDetailsUpdate(ServerTextControl ctlX, 
                                                DocsMerchandise clsDocs, 
                                                Dictionary<string, TxControlDataField> marrArticleDetailsDataFields,
                                                Dictionary<int, List<TxControlDataField>> lstFieldsInColumns,
                                                AppSettings mclsAppSettings)
        {
            try
            {
                // Nothing is done, not even clearing rows, unless the document has detail table
                // 4000.
                if (ctlX.DetailTableExists(4000))
                {
                    // Copy() gives a separate table, so the added expression column does not
                    // change the table that Query returned.
                    DataTable dtFill = clsDocs.Details.Query().Copy();
                    // An expression column holding each line's total, so that the grouping can sum
                    // line totals rather than only piece prices.
                    dtFill.Columns.Add("QuantityPrice", typeof(decimal), "Quantity * PiecePrice");
                    // The first three arrays line up by index: output column name, aggregate and
                    // type. For example, TCount is count(IdArticle) typed as int. The output
                    // column keeps the name Quantity, so each grouped row's summed quantity later
                    // becomes AQuantity.
                    string[] sColumns = { "Quantity", "TPiecePrice", "TCount", "TLinePrice" };
                    string[] sColStatements = { "sum(Quantity)", "sum(PiecePrice)", "count(IdArticle)", "sum(QuantityPrice)" };
                    Type[] types = { typeof(decimal), typeof(decimal), typeof(int), typeof(decimal) };
                    // The same article appears in separate grouped rows when its DescriptionLine1
                    // or IdVAT differs.
                    string[] sGroupBy = { "IdArticle", "DescriptionLine1", "IdVAT" };

                    /* Gesamtmenge und Count je Artikel */
                    DataTable dtGroups = SDTableHelper.GroupBy(dtFill, sColumns, sColStatements, types, sGroupBy);

                    IList markFieldList = new ArrayList();
                    // Rows are cleared before the grouping result is checked, so an empty or null
                    // result leaves the table with no filled rows. markFieldList is filled here
                    // and then handed to every row set or insert below.
                    ctlX.DetailTableRowsClear(4000, ref markFieldList);

                    if (dtGroups != null && dtGroups.Rows.Count > 0)
                    {
                        /* Text Detail Fields holen, nur Detailzeilen */
                        if (marrArticleDetailsDataFields == null)
                        {
                            // The field map is loaded from file only when the caller passes none.
                            // The column layout is then rebuilt from the document, with the loaded
                            // map serving as both source and target.
                            SDTextControlFunctions.FieldFileLoad("inv_details", AppSettings.FieldsPath, ref marrArticleDetailsDataFields);
                            // Resetting to null makes DetailTableGetInfos build the column field
                            // lists afresh for the newly loaded map.
                            lstFieldsInColumns = null;
                            SDTextControlFunctions.DetailTableGetInfos(ctlX, 4000, true, ref marrArticleDetailsDataFields, marrArticleDetailsDataFields, ref lstFieldsInColumns);
                        }

                        // The table is checked again after the field info calls, before any row
                        // index is used.
                        if (ctlX.DetailTableExists(4000))
                        {
                            // i is the target row index and follows the order of the grouped rows.
                            int i = 0;
                            ParamString ps;
                            /* Alle Datarows durchlaufen, Fillen */
                            foreach (DataRow drDetail in dtGroups.Rows)
                            {
                                ps = AppRoutines.CDataRow2ParamStringArticleDetail(drDetail, clsDocs, mclsAppSettings);

                                // An existing row is overwritten only when it exists and at least
                                // one more row follows it. Otherwise a new row is inserted at
                                // index i. For example, with two rows present, row 0 is set and
                                // row 1 gets an insert before it.
                                if (ctlX.DetailRowExists(i, 4000, SDTextControl.enuExHandling.Hide) && ctlX.DetailRowsCount(4000) > i + 1)
                                {
                                    ctlX.DetailRowSet(i, AppRoutines.CParamString2TxParamString(ps), 4000, marrArticleDetailsDataFields, markFieldList, null, true, lstFieldsInColumns, false);
                                }
                                else
                                {
                                    ctlX.DetailRowInsert(i, AppRoutines.CParamString2TxParamString(ps), SDTextControl.enuExHandling.Show, 4000, marrArticleDetailsDataFields, ref markFieldList, null, true, false, lstFieldsInColumns);
                                }
                                i++;
                            }

                            
                        }
                    }

                    if (ctlX.DetailTableExists(4000))
                    {
                        // Once the rows are written, field 4001 is set to empty text whenever the
                        // table still exists, even when no groups were found.
                        ctlX.FieldTextSet(4001, "");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown, not rethrown, so a failure partway can leave some rows
                // cleared or filled.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Builds the merge values for one grouped detail row. Each column is copied under its name
        /// with an "A" prefix. Derived prices are added next, and article master data, currency and
        /// VAT values are added only when the article can be read.
        /// </summary>
        public static ParamString CDataRow2ParamStringArticleDetail(DataRow dr, DocsMerchandise clsDocs, AppSettings mclsAppSettings)
        {
            // Column values are stored as "A" plus the column name, so Quantity becomes AQuantity
            // and IdArticle becomes AIdArticle.
            ParamString psReturn = new ParamString("");
            /* Fillen */
            /* Tablename setzen, da sonst die Spaltennamen wechseln */
            for (int x = 0; x < dr.Table.Columns.Count; x++)
            {
                psReturn.SetValue("A" + dr.Table.Columns[x].ColumnName, dr[x]);
            }

            // Per-piece price is the quantity-weighted average over the grouped lines: sum of
            // quantity times PiecePrice divided by the summed quantity. Quantity in the group is a
            // sum, so the line price below is total quantity times this average. Without that sum
            // or with a total quantity of 0, the plain average over the line count is used;
            // count(IdArticle) is at least 1 for any grouped row.
            double dGroupQuantity = DataHandler.CDouble(dr["Quantity"]);
            // Example: Quantity 5 and TLinePrice 50 give APiecePrice 10. Without TLinePrice,
            // TPiecePrice 30 and TCount 3 also give 10.
            if (dr.Table.Columns.Contains("TLinePrice") && dGroupQuantity != 0)
                psReturn.SetValue("APiecePrice", DataHandler.CDouble(dr["TLinePrice"]) / dGroupQuantity);
            else
                psReturn.SetValue("APiecePrice", DataHandler.CDouble(dr["TPiecePrice"]) / DataHandler.CDouble(dr["TCount"]));

            /* Article Details fillen */
            if (clsDocs.Details.Articles.Read(psReturn.GetValue("AIdArticle").ToString(), ZallaFen.ExHandler.enuExHandling.Ignore))
            {
                // If the article read fails, only the copied columns and APiecePrice are returned,
                // with none of the keys set below.
                psReturn.SetValue("AMeasure", clsDocs.Details.Articles.SalesMeasure.ToString());
                psReturn.SetValue("ADescriptionLine2", clsDocs.Details.Articles.DescriptionLine2.ToString());
                psReturn.SetValue("ADPriceUnit", clsDocs.Details.Articles.SalesPriceUnit.ToString());
                psReturn.SetValue("ADescriptionDetails", clsDocs.Details.Articles.DescriptionDetails.ToString());
                psReturn.SetValue("ALengthMM", clsDocs.Details.Articles.LengthMM);
                psReturn.SetValue("AWidthMM", clsDocs.Details.Articles.WidthMM);
                psReturn.SetValue("AHeightMM", clsDocs.Details.Articles.HeightMM);
                psReturn.SetValue("AEAN", clsDocs.Details.Articles.EAN);
                psReturn.SetValue("AFreeTextField1", clsDocs.Details.Articles.FreeTextField1);
                psReturn.SetValue("AFreeTextField2", clsDocs.Details.Articles.FreeTextField2);
                psReturn.SetValue("AFreeTextField3", clsDocs.Details.Articles.FreeTextField3);
                psReturn.SetValue("AFreeTextField4", clsDocs.Details.Articles.FreeTextField4);
                psReturn.SetValue("AFreeTextField5", clsDocs.Details.Articles.FreeTextField5);

                /* nachträgliche Umsetzungen */
                psReturn.SetValue("ACurrencySym2", mclsAppSettings.IniValues.CurrencySymbol2);

                double dPosVatInPercent = 0;

                // The piece price is read back from the ParamString, so the line price below uses
                // the averaged value. With the weighted path this is close to TLinePrice.
                double dPiecePrice = DataHandler.CDouble(psReturn.GetValue("APiecePrice"));
                double dPosPrice = DataHandler.CDouble(psReturn.GetValue("AQuantity")) * dPiecePrice;
                psReturn.SetValue("ALinePrice", dPosPrice);
                // A document currency rate of 0 falls back to the configured divisor, so the
                // conversion always receives a rate from one of the two sources.
                float fCurrencyRate = DataHandler.CFloat(clsDocs.CurrencyRate);
                if (fCurrencyRate == 0)
                {
                    fCurrencyRate = DataHandler.CFloat(mclsAppSettings.IniValues.CurrencyDivisor);
                }
                // The line and piece prices are converted separately, each rounded to the
                // configured decimal places. The converted line price therefore need not equal the
                // converted piece price times the quantity.
                double dPosPrice2 = Routines.ConvertCurrency(dPosPrice, fCurrencyRate, mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);
                psReturn.SetValue("ALinePrice2", dPosPrice2);
                psReturn.SetValue("APiecePrice2", Routines.ConvertCurrency(dPiecePrice, fCurrencyRate, mclsAppSettings.IniValues.DocsDefaultDecimalPlaces));

                // The VAT percentage comes from the row's VAT id together with the document's
                // country and VAT setting. An unreadable value ends up as 0 through CDouble.
                dPosVatInPercent = DataHandler.CDouble(mclsAppSettings.GetVATfromIDs(DataHandler.CInt(psReturn.GetValue("AIdVAT")), clsDocs.IdCountry.ToString(), clsDocs.VATSettings.ToString()));
                // VAT amount is price times (1 + percent/100) minus price. For example, 100 at 19
                // percent gives 19, so ALinePriceInclVat is 119.
                double dPosVatAmount = dPosPrice * (1 + (dPosVatInPercent / 100)) - dPosPrice;
                psReturn.SetValue("APosVatAmount", dPosVatAmount);
                psReturn.SetValue("AVatPercent", dPosVatInPercent);
                psReturn.SetValue("ALinePriceInclVat", dPosVatAmount + dPosPrice);
                // The same formula is applied per piece. The variable is reused, so APosVatAmount
                // stays the line amount set above.
                dPosVatAmount = dPiecePrice * (1 + (dPosVatInPercent / 100)) - dPiecePrice;
                psReturn.SetValue("APiecePriceInclVat", dPosVatAmount + dPiecePrice);
            }

            return psReturn;
        }

        /// <summary>
        /// Writes an object's details into fixed text fields of the document by numeric field id.
        /// Each id must match a field in the template for the value to appear.
        /// </summary>
        public static void FillObjectDetails(ServerTextControl ctlX, Objects_Details clsObjectDetails, AppSettings mclsAppSettings)
        {
            try
            {
                ctlX.FieldTextSet(332, clsObjectDetails.Description);
                ctlX.FieldTextSet(302, clsObjectDetails.Line);
                ctlX.FieldTextSet(304, clsObjectDetails.Producer);
                ctlX.FieldTextSet(305, clsObjectDetails.Supplier);
                // Dates are formatted through DataHandler.FDate, not written raw.
                ctlX.FieldTextSet(306, DataHandler.FDate(clsObjectDetails.GuaranteeUntil));
                ctlX.FieldTextSet(307, clsObjectDetails.SerialNumber);
                ctlX.FieldTextSet(308, clsObjectDetails.Type);
                ctlX.FieldTextSet(309, DataHandler.FDate(clsObjectDetails.DateOfPuttingIntoOperation));
                ctlX.FieldTextSet(329, DataHandler.FDate(clsObjectDetails.LastMaintenance));
                ctlX.FieldTextSet(330, DataHandler.FDate(clsObjectDetails.NextMaintenance));

                // Free text and single fields are read by column name through FieldValGet, not
                // through typed properties.
                ctlX.FieldTextSet(312, clsObjectDetails.FieldValGet("TextField1"));
                ctlX.FieldTextSet(313, clsObjectDetails.FieldValGet("TextField2"));
                ctlX.FieldTextSet(314, clsObjectDetails.FieldValGet("TextField3"));
                ctlX.FieldTextSet(315, clsObjectDetails.FieldValGet("TextField4"));
                ctlX.FieldTextSet(316, clsObjectDetails.FieldValGet("TextField5"));
                ctlX.FieldTextSet(317, clsObjectDetails.FieldValGet("SingleField1"));
                ctlX.FieldTextSet(318, clsObjectDetails.FieldValGet("SingleField2"));
                ctlX.FieldTextSet(319, clsObjectDetails.FieldValGet("SingleField3"));
                ctlX.FieldTextSet(328, clsObjectDetails.FieldValGet("SingleField4"));
                ctlX.FieldTextSet(321, clsObjectDetails.FieldValGet("SingleField5"));

                ctlX.FieldTextSet(322, clsObjectDetails.MaintenanceRemark);
                ctlX.FieldTextSet(323, clsObjectDetails.Remark);

                ctlX.FieldTextSet(324, clsObjectDetails.FieldValGet("TextField6"));
                ctlX.FieldTextSet(325, clsObjectDetails.FieldValGet("TextField7"));

                // Formatted with thousands separators and two decimals. 1234.5 becomes 1,234.50,
                // with separators taken from the current culture.
                ctlX.FieldTextSet(327, DataHandler.CDouble(clsObjectDetails.MaintenanceSum).ToString("#,##0.00"));
                ctlX.FieldTextSet(361, clsObjectDetails.IdObjectType);

            }
            catch (Exception e)
            {
                // Any failure is shown. Fields already written keep their new text.
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Builds the value set used for document merging. It starts from the document's
        /// ParamString without free fields and adds composed address, barcode, text and delivery
        /// values. When an error occurs, it returns what was built so far.
        /// </summary>
        public static ParamString GetExtendedParamString(DocsMerchandise mclsDocs, AppSettings mclsAppSettings)
        {
            ParamString pReturn = new ParamString("");
            try
            {
                // The empty ParamString created above is replaced here. It is what gets returned
                // only if this getter itself throws.
                pReturn = mclsDocs.ParamStringNoFreeFields;
                DataTable dtVAT = mclsAppSettings.CheckVatSettingsTable(false);

                // The null-conditional calls make a missing zip or city add nothing, so only the
                // joining space remains, such as " Berlin".
                pReturn.SetValue("Zip+City", mclsDocs.Zip?.ToString() + " " + mclsDocs.City?.ToString());
                pReturn.SetValue("Country", mclsDocs.FieldValGet("Country"));
                pReturn.SetValue("ISOCountry", mclsDocs.FieldValGet("ISOCountry"));
                string sDocSpecificationText = mclsDocs.DocSpecificationText();
                pReturn.SetValue("DocSpecificationText", sDocSpecificationText);
                pReturn.SetValue("DocSpecificationTextWithID", sDocSpecificationText + " " + mclsDocs.IdDoc.ToString());
                pReturn.SetValue("BarcodeIdDoc", mclsDocs.IdDoc.ToString());
                // Company, document type and document id joined with hyphens. For example, 1, 2
                // and 345 give "1-2-345".
                pReturn.SetValue("BarcodeComplete", mclsDocs.IdCompany.ToString() + "-" + mclsDocs.IdDocType.ToString() + "-" + mclsDocs.IdDoc.ToString());

                pReturn.SetValue("FreeDocTextField1", mclsDocs.Recipient.ParamString.GetValue("FreeTextField1"));
                pReturn.SetValue("FreeDocTextField2", mclsDocs.Recipient.ParamString.GetValue("FreeTextField2"));
                pReturn.SetValue("FreeDocTextField3", mclsDocs.Recipient.ParamString.GetValue("FreeTextField3"));
                pReturn.SetValue("FreeDocTextField4", mclsDocs.Recipient.ParamString.GetValue("FreeTextField4"));
                pReturn.SetValue("FreeDocTextField5", mclsDocs.Recipient.ParamString.GetValue("FreeTextField5"));

                // The free document specification text is set only when that constant can be read.
                // Otherwise the key is left as the base ParamString has it.
                if (mclsDocs.Constants.Read(mclsDocs.Constants.TypeFreeDocsSpecification, DataHandler.CInt(mclsDocs.IdFreeDocSpecification), ZallaFen.ExHandler.enuExHandling.Ignore))
                {
                    pReturn.SetValue("FreeDocSpecificationText", mclsDocs.Constants.Lettering);
                }

                // Country is cleared only when the ini option is off and the recipient country's
                // VAT setting is "10".
                if (!mclsAppSettings.IniValues.DocsShowCountryDescriptionForHome &&
                    mclsAppSettings.GetVATSettingFromCountry(mclsDocs.Recipients.IdCountry.ToString()) == "10")
                {
                    pReturn.SetValue("Country", "");
                }
                // The VAT description is looked up in the VAT settings table with a filter
                // expression on ID equal to the document's VAT setting.
                pReturn.SetValue("VATText", DataHandler.CString(SDTableHelper.GetSingleValueFromTable(dtVAT, "Description", "ID=" + mclsDocs.VATSettings.ToString())));

                // A source document id of "0" is shown as empty text.
                if (pReturn.GetValue("SourceIdDoc").ToString() == "0")
                {
                    pReturn.SetValue("SourceIdDoc", "");
                }
                if (mclsAppSettings.Constants.Read("REPRES", DataHandler.CInt(mclsDocs.IdRepresentative), ZallaFen.ExHandler.enuExHandling.Ignore))
                {
                    pReturn.SetValue("RepresentativeName", mclsAppSettings.Constants.Lettering);
                }

                // Without a separate delivery address, the delivery values are copied from the
                // main address. Otherwise only the combined zip and city and the delivery country
                // are composed, and the other delivery keys stay as the base ParamString has them.
                if (!mclsDocs.HasDifferentlyDeliveryAdress.CBoolean())
                {
                    pReturn.SetValue("DeliveryAdress1", mclsDocs.CompanyName1);
                    pReturn.SetValue("DeliveryAdress2", mclsDocs.CompanyName2);
                    pReturn.SetValue("DeliveryStreet", mclsDocs.Street);
                    pReturn.SetValue("DeliveryZip+DeliveryCity", mclsDocs.Zip?.ToString() + " " + mclsDocs.City?.ToString());
                    pReturn.SetValue("DeliveryCountry", mclsDocs.FieldValGet("Country"));
                }
                else
                {
                    pReturn.SetValue("DeliveryZip+DeliveryCity", mclsDocs.DeliveryZip?.ToString() + " " + mclsDocs.DeliveryCity?.ToString());
                    pReturn.SetValue("DeliveryCountry", mclsDocs.FieldValGet("DeliveryCountry"));
                }
            }
            catch (Exception e)
            {
                // Errors are only logged, not shown, and the partly filled ParamString is still
                // returned.
                mclsAppSettings.ExHandler.HandleException(e, ZallaFen.ExHandler.enuExHandling.Log);
            }
            return pReturn;
        }

        /// <summary>
        /// The overloads below end in SDGridHelper.GetBandedGridColumn. When no column name is
        /// passed, it is "GridColumn" plus the field name, so "Price" gives "GridColumnPrice".
        /// </summary>
        public static BandedGridColumn GetDefaultColumn(String FieldName, Int32 Width)
        {
            // The caption is the field name and the column is visible. The call passes through the
            // chain to the overload with AllowGroup true and AdvancedFilter false.
            return GetDefaultColumn(FieldName, FieldName, true, Width);
        }

        public static BandedGridColumn GetDefaultColumn(String FieldName, String Caption, Boolean Visible, Int32 Width)
        {
            return GetDefaultColumn(FieldName, Caption, "GridColumn" + FieldName, Visible, Width);
        }

        public static BandedGridColumn GetDefaultColumn(String FieldName, String Caption, Boolean Visible, Int32 Width, Boolean AdvancedFilter)
        {
            return GetDefaultColumn(FieldName, Caption, "GridColumn" + FieldName, Visible, Width, AdvancedFilter);
        }

        public static BandedGridColumn GetDefaultColumn(String FieldName, String Caption, Boolean Visible, Int32 Width, Boolean AdvancedFilter, Boolean AllowGroup)
        {
            return GetDefaultColumn(FieldName, Caption, "GridColumn" + FieldName, Visible, Width, AdvancedFilter, AllowGroup);
        }

        /// <summary>
        /// The second and third flags passed on are both the inverse of AllowEdit. AllowEdit true
        /// gives true, false, false, and AllowEdit false gives false, true, true.
        /// </summary>
        public static BandedGridColumn GetDefaultColumn(String FieldName, String Caption, 
                                                                Boolean Visible, Boolean AllowEdit, Int32 Width, Boolean AdvancedFilter)
        {
            return ZallaFen.SDGridHelper.GetBandedGridColumn(FieldName, Caption,  "GridColumn" + FieldName,
                                                        AllowEdit, !AllowEdit, AllowEdit ? false : true, true, Visible, Width, "", AdvancedFilter);
        }

        /// <summary>
        /// Passes AdvancedFilter false. The literal is a bool, so the call resolves to the
        /// AdvancedFilter overload, not the VisibleIndex one.
        /// </summary>
        public static BandedGridColumn GetDefaultColumn(String FieldName, String Caption, String ColumnName, Boolean Visible, Int32 Width)
        {
            return GetDefaultColumn(FieldName, Caption, ColumnName, Visible, Width, false);
        }

        /// <summary>
        /// This overload differs from the AdvancedFilter one only by an Int32 last parameter. An
        /// int argument selects a visible index, while a bool selects advanced filtering.
        /// </summary>
        public static BandedGridColumn GetDefaultColumn(String FieldName, String Caption, String ColumnName, Boolean Visible, Int32 Width, Int32 VisibleIndex)
        {
            return ZallaFen.SDGridHelper.GetBandedGridColumn(FieldName, Caption, ColumnName, false, true, true, true, Visible, Width, "", false, VisibleIndex);
        }

        public static BandedGridColumn GetDefaultColumn(String FieldName, String Caption, Boolean Visible, Int32 Width, Int32 VisibleIndex)
        {
            return ZallaFen.SDGridHelper.GetBandedGridColumn(FieldName, Caption, "GridColumn" + FieldName, false, true, true, true, Visible, Width, "", false, VisibleIndex);
        }

        public static BandedGridColumn GetDefaultColumn(String FieldName, String Caption, String ColumnName, Boolean Visible, Int32 Width, Boolean AdvancedFilter)
        {
            return GetDefaultColumn(FieldName, Caption, ColumnName, Visible, Width, AdvancedFilter, true);
        }

        public static BandedGridColumn GetDefaultColumn(String FieldName, String Caption, String ColumnName, Boolean Visible,
                                                        Boolean AllowEdit, Int32 Width, Boolean AdvancedFilter)
        {
            return ZallaFen.SDGridHelper.GetBandedGridColumn(FieldName, Caption, ColumnName, AllowEdit, !AllowEdit, AllowEdit ? false : true,
                                                        true, Visible, Width, "", AdvancedFilter);
        }

        /// <summary>
        /// Here AllowGroup fills the third flag that the other overloads set to true or derive from
        /// AllowEdit.
        /// </summary>
        public static BandedGridColumn GetDefaultColumn(String FieldName, String Caption, String ColumnName, Boolean Visible, Int32 Width, Boolean AdvancedFilter, Boolean AllowGroup)
        {
            return ZallaFen.SDGridHelper.GetBandedGridColumn(FieldName, Caption, ColumnName, false, true, AllowGroup , true, Visible, Width, "", AdvancedFilter);
        }

        /// <summary>
        /// Returns a picture file path for an article, or "" when the article cannot be read or has
        /// no picture attachment.
        /// </summary>
        public static string GetFirstImageFromArticle(string sIdArticle, AppSettings mclsAppSettings)
        {
            string sFilePath = "";
            Articles clsArticle = new Articles(mclsAppSettings.Connection);
            if (clsArticle.Read(sIdArticle, ZallaFen.ExHandler.enuExHandling.Ignore))
            {
                FileAttachments clsFiles = new FileAttachments(mclsAppSettings.Connection);
                // Searches attachments of the article's table, kind "Picture" and the article's
                // ID, using the Last move direction.
                clsFiles.Locate(0, clsArticle.Tablename, "Picture", clsArticle.ID.ToString(), TableHandler.enuMoveDirections.Last, ZallaFen.ExHandler.enuExHandling.Ignore);
                if (!clsFiles.IsNothing)
                {
                    sFilePath = Routines.AddSlashToPath(clsFiles.FilePath.ToString(), true) + clsFiles.FileName.ToString();
                    // If the file name does not exist in the stored folder, the alternate path is
                    // appended to the same folder instead.
                    if (!File.Exists(sFilePath))
                    {
                        sFilePath = Routines.AddSlashToPath(clsFiles.FilePath.ToString(), true) + clsFiles.AlternateFilePath;
                    }
                }
                // A path that still does not exist and has no ':' is treated as relative. It is
                // prefixed with the application path only when the file exists there. Otherwise
                // the non-existing path is returned as it is.
                if (!string.IsNullOrEmpty(sFilePath) && !File.Exists(sFilePath) && sFilePath.IndexOf(":") < 0 && File.Exists(AppSettings.AppPath + sFilePath))
                    sFilePath = AppSettings.AppPath + sFilePath;
            }
            return sFilePath;
        }
        
        /// <summary>
        /// Spreads split payments over the document's vouchers within the document's connection and
        /// transaction. It returns true when the list is processed without an exception, and false
        /// for a null list or any caught error.
        /// </summary>
        public static bool GenerateSplitVouchers(DocsMerchandise clsDocs, List<ParamString> lstSplitValues, AppSettings clsSettings)
        {
            bool bReturn = false;
            try
            {
                if (lstSplitValues != null)
                {
                   
                    DataTable dtVouchers = clsDocs.VouchersTable();
                    Vouchers clsVouchers = new Vouchers(clsDocs.Connection, clsDocs.Transaction);
                    // When there are at least as many vouchers as splits, every voucher is
                    // updated. For example, with three vouchers and two splits, the third voucher
                    // gets amount 0 and booking type 3.
                    if (dtVouchers.Rows.Count >= lstSplitValues.Count)
                    {
                        for (int e = 0; e < dtVouchers.Rows.Count; e++)
                        {
                            clsVouchers.Read(dtVouchers.Rows[e]["IdAuto"].ToString());
                            clsVouchers.Edit();
                            if (e <= lstSplitValues.Count - 1)
                            {
                                // Split entries are read by the keys PaymentAmount, Payment and
                                // IdPayment. The remark is "Splittbuchung", a new line, then the
                                // payment name and amount.
                                clsVouchers.AmountOfPayment = lstSplitValues[e].GetValue("PaymentAmount");
                                clsVouchers.Remark = "Splittbuchung" + Environment.NewLine + lstSplitValues[e].GetValue("Payment")?.ToString() + ": " + lstSplitValues[e].GetValue("PaymentAmount")?.ToString();
                                clsVouchers.TypeOfBooking = lstSplitValues[e].GetValue("IdPayment");
                            }
                            else
                            {
                                clsVouchers.AmountOfPayment = 0;
                                clsVouchers.TypeOfBooking = 3;
                            }

                            clsVouchers.Update();
                        }
                    }
                    else
                    {
                        // With fewer vouchers than splits, the existing vouchers take the first
                        // splits in order and each further split adds a voucher.
                        for (int e = 0; e < lstSplitValues.Count; e++)
                        {
                            if (e <= dtVouchers.Rows.Count - 1)
                            {
                                clsVouchers.Read(dtVouchers.Rows[e]["IdAuto"].ToString());
                                clsVouchers.Edit();
                            }
                            else
                            {
                                clsVouchers.Add();
                                // A new voucher takes the first voucher row as its dataRow. Its
                                // net and gross amounts are then zeroed and it gets the company's
                                // next cash book id.
                                clsVouchers.dataRow = dtVouchers.Rows[0];
                                clsVouchers.NetAmount = 0;
                                clsVouchers.GrossAmount = 0;
                                clsVouchers.IdCashBook = clsVouchers.NextIdCashBook(DataHandler.CString(clsVouchers.IdCompany));
                            }                            
                            clsVouchers.AmountOfPayment = lstSplitValues[e].GetValue("PaymentAmount");
                            clsVouchers.Remark = "Splittbuchung" + Environment.NewLine + lstSplitValues[e].GetValue("Payment")?.ToString() + ": " + lstSplitValues[e].GetValue("PaymentAmount")?.ToString();
                            clsVouchers.TypeOfBooking = lstSplitValues[e].GetValue("IdPayment");
                            clsVouchers.Update();
                        }
                    }
                    
                bReturn = true;
                    
                    
                }
            }
            catch (Exception e )
            {
                clsSettings.ExHandler.ShowException(e);
            }
            return bReturn;
        }

        /// <summary>
        /// Returns display text about the next recurrence date. It gives a fixed message when no
        /// recurrence is defined or the template is completely processed, and "" when any step
        /// throws.
        /// </summary>
        public static string GetNextRecurrenceDate(string sRecurrenceInfo, bool bCompletelyProcessed, string sLastDate)
        {
            string sNext = "";
            try
            {
                if (string.IsNullOrEmpty(sRecurrenceInfo))
                {
                    sNext = "Vorlagenzeitraum nicht definiert !";
                }
                else if (bCompletelyProcessed)
                {
                    sNext = "Vorlage ist bereits erledigt, keine weiteren Termine !";
                }
                else
                {
                    DateTime dtNext;
                    if (string.IsNullOrEmpty(sLastDate))
                    {
                        // With no last date, the first value of the recurrence is used, but never
                        // a date before now.
                        dtNext = CalvoLia.RecurrenceHelper.GetRecurrenceValues(sRecurrenceInfo).Values[0];
                        if (dtNext.CompareTo(DateTime.Now) < 0)
                            dtNext = DateTime.Now;
                    }
                    else
                    {
                        // With a last date, the next date is worked out from it. A last date that
                        // cannot be parsed throws and makes the result "".
                        dtNext = CalvoLia.RecurrenceHelper.GetNextDate(DataHandler.CDate(sLastDate), sRecurrenceInfo);
                    }
                    // The date is formatted with the current culture's short date pattern.
                    sNext = "Der nächste Termin ist am: " + dtNext.ToShortDateString();
                }
            }
            catch
            {
                sNext = "";
            }
            return sNext;
        }

        /// <summary>
        /// Wraps the single document type in a list and delegates to the overload that takes a list
        /// of types.
        /// </summary>
        public static DataTable GetRecurrenceTable(int IdDocType, DateTime From, DateTime To, bool bUseOldDates, AppSettings clsAppSettings, ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            return GetRecurrenceTable(new List<int>() { IdDocType }, From, To, bUseOldDates, clsAppSettings, iOnEx);
        }

    }
}
