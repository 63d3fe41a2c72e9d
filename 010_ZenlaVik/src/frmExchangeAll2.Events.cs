/*
 * Runs the event side of a field-mapping import dialog. On load it fills the source list from
 * SourceFields and picks a SELECT by the runtime type name of mclsTarget. It reads that query's
 * schema to fill the target list and builds mdtCombinations as the data source of the combination
 * list. The user pairs a source with a target through btnAdd, drops pairs through btnRemove and
 * double-clicks a pair to pass its row to HandleFormula. Test, Check and Return dispatch on the
 * file extension of TextfileId to the text, Excel, Access or Outlook import, with true for a test
 * run and false for the real one. Add and remove depend on mdtCombinations, which only the load
 * handler creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using ZallaFen;
using ZallaFen.DataContainer;
using ZallaFen.Controls.Dialogs;

namespace ZenlaVik
{
    public partial class frmExchangeAll2 : DevExpress.XtraEditors.XtraForm
    {
        #region Form

        /// <summary>
        /// Builds both field lists and the empty combination table, then calls LoadInterface once
        /// all three lists are bound.
        /// </summary>
        private void frmExchangeAll2_Load(object sender, System.EventArgs e)
        {
            try
            {
                // When mdtOutlookRecords is null, the Adress, Employees, Appointments and
                // Adress_Contacts queries gain an IdOutlook column, so it can be chosen as a
                // target. For Appointments this gives "SELECT ID, IdEmployee, Subject, Location,
                // IdOutlook, Begins, ...". When mdtOutlookRecords is not null, the column is left
                // out.
                String appendix = "" ;
                if (mdtOutlookRecords == null)
                    appendix = "IdOutlook, ";

                //Quellfelder
                foreach (String sourceField in SourceFields)
                    lstSourceFields.Items.Add(sourceField);

                //Ersten Eintrag anwählen, wenn vorhanden
                if (lstSourceFields.Items.Count > 0)
                    lstSourceFields.SelectedIndex = 0;

                // Disabled with index 1 is the default, the choice that
                // grpImportType_SelectedIndexChanged pairs with a checked pchkIdAuto. Only cases
                // that set their own values change it; LogBook_Driver, Employees_WorkingTimes,
                // Articles_Assemblies and Adress_Contacts keep it.
                grpImportType.Enabled = false;
                grpImportType.SelectedIndex = 1;

                //Zielfelder
                string vSqlSelect = "";
                // The case is chosen by the plain class name of mclsTarget's runtime type. A name
                // that matches no case leaves vSqlSelect empty when it is passed to
                // DataTableSchema.
                switch (mclsTarget.GetType().Name)
                {
                    case "Adress":

                        // The literal "'' AS IdCategory" puts an IdCategory entry in the schema,
                        // so it shows as a target field even though no tblAdress column is read
                        // for it.
                        vSqlSelect = "SELECT ID, CompanyName1, CompanyName2, Street, Zip, City, IdAccounting, PaymentDays, PaymentDiscountDays, PaymentDiscount, IdTermsOfPayment, UseAlternateSalesPrice, IdRepresentative," + appendix + " Phone, Phone2, Fax, CellPhone, Email, IdCountry, YourIdForUs, Notice, Homepage, Matchcode, TaxID, IsClient, IsSupplier, Salutation, Title, IdAccount, IBAN, BIC, SWIFT, AccountingNumber, BankNumber, BankName, IdVAT, Appelation, DisplayMessage, DatanormPraefix, FreeTextField1, FreeTextField2, FreeTextField3, FreeTextField4, FreeTextField5, '' AS IdCategory  FROM tblAdress";
                        grpImportType.Enabled = true;
                        grpImportType.SelectedIndex = 0;
                        break;

                    case "Articles":

                        // The Grouping column goes through DataHandler.EscapeSqlField with the
                        // configured database type, so its quoting in the query depends on that
                        // database.
                        vSqlSelect = "SELECT ID, DescriptionLine1, DescriptionLine2, DescriptionDetails, Matchcode, ArticleType, PurchaseMeasure, PurchasePriceUnit, PurchasePackingUnit, ListPrice, PurchaseRebat, PurchaseRebat2, PurchaseRebat3, PurchasePrice, SalesMeasure, SalesPriceUnit, SalesPackingUnit, SalesPriceFixed, NetWeightKg, GrossWeightKg, MaterialWeightKg, SurfaceQm, IdSupplier1, IdVAT, PurchaseRebatGroup, SalesRebatGroup, LengthMM, WidthMM, HeightMM, EAN, EAN2, " + DataHandler.EscapeSqlField("Grouping",mclsAppSettings.mDatabaseType) + ", GroupingSub, IdSalesAccount, IdPurchaseAccount, FreeTextField1, FreeTextField2, FreeTextField3, FreeTextField4, FreeTextField5, Volume, MinutesForInstallation,  RemarkSale, RemarkPurchase, SalesPriceAlternate1, SalesPriceAlternate2, SalesPriceAlternate3,  SalesPriceAlternate4, SalesPriceMulti1, AdditionalSalesCosts, SalesFreight, LastUser, LastUpdated,  MerchandiseArticle, MinimumOrderAmount, MinimumStock, IsObstructed FROM tblArticles";
                        grpImportType.Enabled = true;
                        grpImportType.SelectedIndex = 0;
                        break;

                    case "Vouchers":

                        // Vouchers use IdAuto as their first column instead of ID.
                        vSqlSelect = "SELECT IdAuto,DateOfVoucher,IdCompany,IdDocType,IdDoc,IdAdress,Remark,ReferToIdCompany,ReferToIdDocType,ReferToIdDoc,IdAccountVAT1,IdAccountVAT2,PaymentDays,PaymentDiscountDays,PaymentDiscount,DateForPayment,DateOfPayment,AmountOfPayment,VAT1,GrossAmount,NetAmount,LedgerSheet,NoOfOverdueNotices,DateOfOverdueNotice1,DateOfOverdueNotice2,DateOfOverdueNotice3,LedgerPrinted,ExportedToAccounting,IdCashBook,TypeOfBooking,IdClerk FROM tblVouchers";
                        grpImportType.Enabled = true;
                        grpImportType.SelectedIndex = 0;
                        break;

                    case "Employees":

                        vSqlSelect = "SELECT ID, Shortcut, Forename, Surname, Street, ZIP, City, PhoneBusiness, PhonePrivate," + appendix + " CellPhoneBusiness, CellPhonePrivat, eMailBusiness, eMailPrivat, Notice, CostingPerHour FROM tblEmployees";
                        grpImportType.Enabled = true;
                        grpImportType.SelectedIndex = 0;
                        break;

                    case "Appointments":

                        vSqlSelect = "SELECT ID, IdEmployee, Subject, Location, " + appendix + "Begins, Ends, Remark, Remind FROM tblAppointments";
                        grpImportType.Enabled = true;
                        grpImportType.SelectedIndex = 0;
                        break;

                    case "RebatGroups":

                        vSqlSelect = "SELECT ID, Type, Groupname, Amount, Description FROM tblRebatGroups";
                        grpImportType.Enabled = true;
                        grpImportType.SelectedIndex = 0;
                        break;

                    case "Articles_Groups":

                        vSqlSelect = "SELECT ID, Lettering, " + DataHandler.EscapeSqlField("Grouping",mclsAppSettings.mDatabaseType) + ", IdPurchaseAccount, IdSalesAccount, IsForCashBox FROM tblArticles_Groups";
                        grpImportType.Enabled = true;
                        grpImportType.SelectedIndex = 0;
                        break;

                    case "Articles_Types":

                        vSqlSelect = "SELECT ID, Description FROM tblArticles_Types";
                        grpImportType.Enabled = true;
                        grpImportType.SelectedIndex = 0;
                        break;

                    case "Accounts":

                        vSqlSelect = "SELECT ID, Lettering, VAT, IsCashAccount, VATCode FROM tblAccounts";
                        grpImportType.Enabled = true;
                        grpImportType.SelectedIndex = 0;
                        break;

                    case "LogBook_Driver":

                        // LogBook_Driver selects no ID column and leaves the import type group
                        // disabled at index 1.
                        vSqlSelect = "SELECT DateOfBooking, StartValue, EndValue, Distance, IdEmployee,IdType,Remark,ReferToIdCompany,ReferToIdDocType,ReferToIdDoc,IdCompany,IdCar,PartPrivate,SumBusiness FROM tblLogBook_Driver";
                        break;

                    case "Employees_WorkingTimes":

                        vSqlSelect = "SELECT IdEmployee, Workday, BeginningTime, EndingTime, DurationInHours,ReferToIdCompany,ReferToIdDocType,ReferToIdDoc,IdWageType,WorkingDescription,IdKindOfWork,CostingPerHour, PausesInHours,IdCompany, IdAdress  FROM tblEmployees_WorkingTimes";
                        break;

                    case "Articles_Assemblies":

                        vSqlSelect = "SELECT IdArticle, Line, Indent, ArticleId, PosType, Quantity FROM tblArticles_Assemblies";
                        break;

                    case "PriceLists":

                        // The join makes price list header fields and detail line fields appear
                        // together as one flat set of targets.
                        vSqlSelect = "SELECT tblPriceLists.ID, tblPriceLists.Description, tblPriceLists_Details.Line, tblPriceLists_Details.IdSalesRebatGroup, " +
                                                           " tblPriceLists_Details.IdArticle, tblPriceLists_Details.KindOfRebat, tblPriceLists_Details.Amount " +
                                                           "FROM tblPriceLists INNER JOIN tblPriceLists_Details ON tblPriceLists.ID = tblPriceLists_Details.IdPriceList";
                        grpImportType.Enabled = true;
                        grpImportType.SelectedIndex = 0;
                        break;

                    case "Adress_Contacts":

                        vSqlSelect = "SELECT IdAdress, CompanyName1, CompanyName2, Street, Zip, City, Title, Forename, Surname, Role, " + appendix + "PhoneBusiness, PhonePrivat, FaxBusiness, FaxPrivat, CellPhoneBusiness, CellPhonePrivat, eMailBusiness, eMailPrivat, Birthday, StreetPrivat, ZipPrivat, CityPrivat, Notice FROM tblAdress_Contacts";
                        break;

                    case "Objects":

                        // Objects and details are joined on IdDoc, IdDocType and IdCompany. The
                        // object-side free text fields and IdObjectType get an Object prefix, so
                        // IdObjectType from both tables shows up as two distinct target columns.
                        vSqlSelect = "SELECT tblObjects.IdDoc, tblObjects.IdAdress, tblObjects.ObjectName, tblObjects.ObjectNumber, tblObjects.LocationIdAdress, tblObjects.LocationAdress1, tblObjects.LocationAdress2, tblObjects.LocationStreet, tblObjects.LocationZip," +
                                                             "tblObjects.LocationCity, tblObjects.LocationIdCountry, tblObjects.FreeTextField1 AS ObjectFreeTextField1, tblObjects.FreeTextField2 " +
                                                             " AS ObjectFreeTextField2, tblObjects.FreeTextField3 AS ObjectFreeTextField3, tblObjects.FreeTextField4 AS ObjectFreeTextField4," +
                                                             "tblObjects.FreeTextField5 AS  ObjectFreeTextField5, tblObjects.IdObjectType AS ObjectIdObjectType, 	tblObjects_Details.Description, tblObjects_Details.DateOfPuttingIntoOperation, " +
                                                             "tblObjects_Details.GuaranteeUntil,tblObjects_Details.Remark, tblObjects_Details.SerialNumber,tblObjects_Details.IdProducer, " +
                                                             "tblObjects_Details.Producer, tblObjects_Details.IdSupplier, tblObjects_Details.Supplier, tblObjects_Details.Type, tblObjects_Details.LastMaintenance, " +
                                                             "tblObjects_Details.NextMaintenance, tblObjects_Details.MaintenanceSum, tblObjects_Details.MaintenanceRemark, tblObjects_Details.IdObjectType, tblObjects_Details.IdObjectMainGroup, " +
                                                             "tblObjects_Details.IdObjectSubGroup,tblObjects_Details.TextField1,tblObjects_Details.TextField2,tblObjects_Details.TextField3, " +
                                                             "tblObjects_Details.TextField4,tblObjects_Details.TextField5,tblObjects_Details.TextField6,tblObjects_Details.TextField7, " +
                                                             "tblObjects_Details.SingleField1,tblObjects_Details.SingleField2,tblObjects_Details.SingleField3,tblObjects_Details.SingleField4, " +
                                                             "tblObjects_Details.SingleField5 FROM tblObjects INNER JOIN " +
                                                             "tblObjects_Details ON (tblObjects.IdDoc = tblObjects_Details.IdDoc) AND " +
                                                             " (tblObjects.IdDocType = tblObjects_Details.IdDocType) AND (tblObjects.IdCompany = tblObjects_Details.IdCompany)";
                        grpImportType.Enabled = true;
                        grpImportType.SelectedIndex = 0;
                        break;
                }
                
                // Each row of the schema table describes one column of the query; Caption,
                // ColumnName and ColumnType of these rows are used by the list and by
                // btnAdd_Click.
                DataTable vdt = AppRoutines.DataTableSchema(mclsAppSettings.Connection, vSqlSelect);
                
                // The display and value members are set before DataSource. The loop writes into
                // the column named by DisplayMember, so each caption is replaced by its
                // translation before binding.
                lstTargetFields.DisplayMember = "Caption";
                lstTargetFields.ValueMember = "ColumnName";
                foreach (DataRow rw in vdt.Rows)
                    rw[lstTargetFields.DisplayMember] = mclsAppSettings.AddTranslation(rw["Caption"].ToString());
                
                lstTargetFields.DataSource = vdt;
                // No target starts out selected; btnAdd_Click does nothing until one is picked.
                lstTargetFields.SelectedIndex = -1;
                
                //Datentabelle für die Kombinationsliste
                mdtCombinations = new DataTable();
               
                // mdtCombinations holds one row per mapping. SourceIndex and TargetIndex are
                // positions in the two lists, and TargetColumnType is copied from the schema.
                // btnAdd_Click leaves Formula and FormulaType unset.
                DataColumn dc = new DataColumn();
                dc.DataType = Type.GetType("System.Int32");
                dc.ColumnName = "SourceIndex";
                mdtCombinations.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "SourceColumnName";
                mdtCombinations.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = Type.GetType("System.Int32");
                dc.ColumnName = "TargetIndex";
                mdtCombinations.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "TargetColumnName";
                mdtCombinations.Columns.Add(dc);
                
                dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "TargetColumnType";
                mdtCombinations.Columns.Add(dc);
               
                dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "Formula";
                mdtCombinations.Columns.Add(dc);
                
                dc = new DataColumn();
                dc.DataType = Type.GetType("System.Int32");
                dc.ColumnName = "FormulaType";
                mdtCombinations.Columns.Add(dc);
                
                dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "Caption";
                mdtCombinations.Columns.Add(dc);
               
                // The combination list shows each row's Caption and uses SourceIndex as its value.
                lstCombinations.DisplayMember = "Caption";
                lstCombinations.ValueMember = "SourceIndex";
                lstCombinations.DataSource = mdtCombinations;
                
                LoadInterface();
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                // Load errors are handled in Display mode; the form stays open with whatever was
                // filled before the exception.
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Display);
            }
        }

        /// <summary>
        /// With the form's own key handling, Escape cancels and Return starts the import for real,
        /// as btnCheck_Click does. Ctrl+F searches whichever of the three lists has focus. Import
        /// exceptions are shown; other exceptions here are swallowed silently.
        /// </summary>
        private void frmExchangeAll2_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape is tested first and returns at once, so it never falls through to Return
                // or Ctrl+F.
                if (e.KeyCode == Keys.Escape)
                {
                    CancelProcess();
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.Return)
                {
                    // Return chooses the text, Excel, Access or Outlook variant as btnCheck_Click
                    // does, which also shows the import's exceptions.
                    btnCheck_Click(sender, e);
                    e.Handled = true;
                    return;
                }

                // Only one control can have focus, so at most one of the three searches runs; with
                // focus elsewhere, Ctrl+F is left unhandled.
                if (e.Control && e.KeyCode ==  Keys.F)
                {
                    if (lstSourceFields.Focused)
                    {
                        // SearchList is started with an empty string for whichever list is
                        // focused.
                        ScreenHandler.SearchList(lstSourceFields, "");
                        e.Handled = true;
                    }

                    if (lstTargetFields.Focused)
                    {
                        ScreenHandler.SearchList(lstTargetFields, "");
                        e.Handled = true;
                    }

                    if (lstCombinations.Focused)
                    {
                        ScreenHandler.SearchList(lstCombinations, "");
                        e.Handled = true;
                    }
                }
            }
            catch { }
        }
      
        /// <summary>
        /// Opens the help page at its field-mapping anchor and marks the request handled, so the
        /// default help handling does not run as well.
        /// </summary>
        private void frmExchangeAll2_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "Schnittstelle_Universal.htm#Felder");
            hlpevent.Handled = true;
        }
       

        #endregion

        #region Controls

        /// <summary>
        /// Shows a hint in lblInfo for the list item under the mouse. It acts only when the
        /// sender's runtime type name is SDListBox; any other sender leaves lblInfo unchanged.
        /// </summary>
        private void DisplaySelectedItem(object sender, MouseEventArgs e)
        {
            try
            {
                String vCaption = "";
                if (sender.GetType().Name == "SDListBox")
                {
                    DevExpress.XtraEditors.ListBoxControl ctl = sender as DevExpress.XtraEditors.ListBoxControl;
                    Point point = new Point(e.X, e.Y);
                    // IndexFromPoint returns a negative index when the point is over no item, and
                    // then lblInfo is not touched.
                    var index = ctl.IndexFromPoint(point);

                    if (index >= 0)
                    {
                        vCaption = ctl.GetItemText(index);

                        // For RebatGroups this caption is replaced entirely; the other hints below
                        // are appended after "...". For example, "Begins (Beginn)" becomes "Begins
                        // (Beginn)... Format: 'Datum'_'Uhrzeit'".
                        if (mclsTarget.GetType().Name == "RebatGroups" && vCaption == "Type (Art)")
                            vCaption = "Type (Art)... Textfeld mit Länge 1; für EK: P, für VK: S";

                        if (mclsTarget.GetType().Name == "Appointments")
                        {
                            if (vCaption == "Begins (Beginn)")
                                vCaption = vCaption + "... Format: 'Datum'_'Uhrzeit'";

                            if (vCaption == "Ends (Ende)")
                                vCaption = vCaption + "... Format: 'Datum'_'Uhrzeit'";

                            if (vCaption == "Remind (Erinnerung)")
                                vCaption = vCaption + "... Format: 'Datum'_'Uhrzeit'";
                        }

                        if (mclsTarget.GetType().Name == "Articles_Assemblies")
                        {
                            if (vCaption == "PosType (Positionsart)")
                                vCaption = vCaption + "... Textfeld mit Länge 1; für Artikel: A, für Titel: T (für Gliederung)";

                            if (vCaption == "IdArticle (Artikel-Nr.)")
                                vCaption = vCaption + "... Artikel, zu welchem die Stückliste gehört";

                            if (vCaption == "ArticleId (Artikel-Nr.)")
                                vCaption = vCaption + "... Position Artikel-Nr.";
                        }

                        if (mclsTarget.GetType().Name == "PriceLists")
                        {
                            // The PriceLists hints match by substring of the translated caption
                            // rather than by whole caption.
                            if (vCaption.IndexOf("Art des Rabattes") > 0 )
                                vCaption = vCaption + "... Zahlfeld (Integer); 0 = Rabattsatz, 1 = Nettopreis";

                            if (vCaption.IndexOf("SalesRebatGroup") > 0)
                                vCaption = vCaption + "... ID der Verkaufsrabattgruppe";
                        }

                        lblInfo.Text = vCaption;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while building the hint just clears the label.
                lblInfo.Text = "";
            }
        }

        /// <summary>
        /// Only forwards the mouse position to DisplaySelectedItem; the hint stays until the mouse
        /// leaves the list.
        /// </summary>
        private void lstTargetFields_MouseHover(object sender, MouseEventArgs e)
        {
            DisplaySelectedItem(sender, e);
        }

        private void lstTargetFields_MouseLeave(object sender, System.EventArgs e)
        {
            lblInfo.Text = "";
        }

        /// <summary>
        /// Maps the selected source field to the selected target field. Each source field keeps at
        /// most one mapping, but nothing stops several sources from mapping to one target.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lstSourceFields.SelectedIndex == -1 || lstTargetFields.SelectedIndex == -1)
                    return;

                Int32 vSourceIndex = lstSourceFields.SelectedIndex;
                Int32 vTargetIndex = lstTargetFields.SelectedIndex;

                // Earlier rows for the same source index are removed first, so a new target
                // replaces the old one. The i-- keeps the next row from being skipped after
                // RemoveAt. For SourceIndex values [2, 2, 5] and source 2, both rows at position 0
                // are removed and 5 is kept.
                for (int i = 0; i < mdtCombinations.Rows.Count; i++)
                {
                    if (Convert.ToInt32(mdtCombinations.Rows[i]["SourceIndex"]) == vSourceIndex)
                    {
                        mdtCombinations.Rows.RemoveAt(i);
                        i--;
                    }
                }

                DataRow rw = mdtCombinations.NewRow();
                rw["SourceIndex"] = vSourceIndex;
                rw["TargetIndex"] = vTargetIndex;
                // The target's column name comes from SelectedValue, which is ColumnName through
                // ValueMember. The caption reads like "Name -> CompanyName1", pairing the source
                // text with the raw column name rather than the translated caption.
                rw["TargetColumnName"] = lstTargetFields.SelectedValue.ToString();

                rw["Caption"] = lstSourceFields.SelectedItem.ToString() + " -> " + lstTargetFields.SelectedValue.ToString();
                rw["SourceColumnName"] = lstSourceFields.SelectedItem.ToString();
                // The column type is read from the schema row at the list's selected index, which
                // assumes the list shows the rows in table order.
                rw["TargetColumnType"] = ((DataTable)lstTargetFields.DataSource).Rows[lstTargetFields.SelectedIndex]["ColumnType"].ToString();

                // Rows.Add appends, so the last list item is the new mapping and gets selected.
                mdtCombinations.Rows.Add(rw);

                //Letzten Eintrag auswählen
                lstCombinations.SelectedIndex = lstCombinations.Items.Count - 1;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Removes the selected mapping by position, assuming the list position matches the row
        /// position in mdtCombinations.
        /// </summary>
        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lstCombinations.SelectedIndex == -1)
                    return;

                mdtCombinations.Rows.RemoveAt(lstCombinations.SelectedIndex);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Changing the source clears both other selections, so the next Add needs a fresh target
        /// pick and never reuses the previous one.
        /// </summary>
        private void lstSourceFields_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                lstTargetFields.SelectedIndex = -1;
                lstCombinations.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
       
        /// <summary>
        /// Test run: the same dispatch as btnCheck_Click with true. An extension that matches none
        /// of the cases does nothing.
        /// </summary>
        private void btnTest_Click(object sender, System.EventArgs e)
        {
            try
            {
                switch (Routines.FileExtension(TextfileId))
                {
                    case "txt":
                    case "csv":
                        StartProcess(true);
                        break;
                    case "xls":
                    case "xlsx":
                        StartProcessExcel(true);
                        break;
                    case "mdb":
                    case "accdb":
                        StartProcessAccess(true);
                        break;
                    case "pst":
                        StartProcessOutlook(true);
                        break;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// The start ID box can only be edited while pchkIdAuto is checked.
        /// </summary>
        private void pchkIdAuto_CheckStateChanged(object sender, System.EventArgs e)
        {
            txtStartId.Enabled = pchkIdAuto.Checked;
        }
        
        /// <summary>
        /// Real import with false. Return in frmExchangeAll2_KeyDown calls this handler too, so
        /// both paths share one dispatch.
        /// </summary>
        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            try
            {
                switch (Routines.FileExtension(TextfileId))
                {
                    case "txt":
                    case "csv":
                        StartProcess(false);
                        break;
                    case "xls":
                    case "xlsx":
                        StartProcessExcel(false);
                        break;
                    case "mdb":
                    case "accdb":
                        StartProcessAccess(false);
                        break;
                    case "pst":
                        StartProcessOutlook(false);
                        break;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Escape in frmExchangeAll2_KeyDown calls CancelProcess directly; this button adds display
        /// of any exception.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                CancelProcess();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        
        /// <summary>
        /// Index 0 unchecks pchkIdAuto, which in turn disables txtStartId. Index 1 checks it and
        /// moves focus to the start ID. Other indices change nothing.
        /// </summary>
        private void grpImportType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                switch (grpImportType.SelectedIndex)
                {
                    case 0:
                        pchkIdAuto.Checked = false;
                        break;
                    case 1:
                        pchkIdAuto.Checked = true;
                        txtStartId.Focus();
                        break;
                }
                
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        
        private void btnSaveInterface_Click(object sender, System.EventArgs e)
        {
            SaveInterface();
        }

        /// <summary>
        /// Double-clicking a mapping passes its underlying DataRow to HandleFormula. Items that are
        /// not DataRowView, and clicks outside any item, are ignored.
        /// </summary>
        private void lstCombinations_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (sender.GetType().Name == "SDListBox")
            {
                DevExpress.XtraEditors.ListBoxControl ctl = sender as DevExpress.XtraEditors.ListBoxControl;
                Point point = new Point(e.X, e.Y);
                var index = ctl.IndexFromPoint(point);

                if ((index >= 0) && (ctl.GetItem(index) is DataRowView))
                {
                    // The row is the live row in mdtCombinations, not a copy, so changes
                    // HandleFormula makes to it show in the mapping table.
                    DataRow row = ((DataRowView)ctl.GetItem(index)).Row;

                    HandleFormula(row);
                }
            }
        }
        #endregion
    }
}
