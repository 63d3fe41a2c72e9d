/*
 * Imports the rows of one Excel sheet into the table object held in mclsTarget, and picks the
 * handling from that object's runtime type name. StartProcessExcel checks the mappings and the
 * optional start id, and asks for confirmation unless test is set. It loads the whole sheet into a
 * DataTable before any row is handled. For each row it applies the mappings in mdtCombinations,
 * EvaluateFormula and optional truncation, then passes the filled table object and the test flag
 * to a matching Insert method. Counters, the progress bar and mbIsRunning are form state, and a
 * summary box ends every call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ZenlaVik
{
    #region frmExchangeAll2

    public partial class frmExchangeAll2 : DevExpress.XtraEditors.XtraForm
    {
        #region StartProcessExcel

        /// <summary>
        /// Runs one import pass. When test is true, the confirmation dialog is skipped and test is
        /// handed to every Insert call, so those methods decide what a test run writes. Nothing is
        /// returned: the user sees progress through lblInfo and the progress bar during the loop,
        /// and gets the counts in the message box from the finally block.
        /// </summary>
        private void StartProcessExcel(bool test)
        {
            // All work, including the early return after the dialog, sits inside this try so the
            // finally block runs on every exit path. Any exception raised while reading the sheet
            // or handling a row ends the whole run at that row. Rows already passed to an Insert
            // method before that point are not undone here.
            try
            {
                // Check for combinations
                if (lstCombinations.ItemCount == 0)
                {
                    // Without any mapping there is nothing to copy out of a row. If this call
                    // raises an exception, the catch block shows it and the finally block still
                    // shows the summary. If it returns normally, the method carries on with the
                    // remaining checks.
                    this.mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.NoColumnsDefined);
                }

                // Check for start id
                if (pchkIdAuto.Checked)
                {
                    // The start id is only looked at when automatic ids are enabled. With that
                    // option off, the text box is ignored and miNextId keeps whatever value it
                    // already had.
                    ZallaFen.DataHandler.CheckValue(txtStartId.Text, ZallaFen.DataTypes.enuSDTypeCodes.Long, 1, "", ZallaFen.ExHandler.enuExHandling.Stop);
                    // Convert.ToInt32 throws for text that is not a whole number or lies outside
                    // the Int32 range, for example 3000000000, even when the Long check above let
                    // it through. The exception goes to the catch block and no row is read. This
                    // method does not read miNextId again after storing it.
                    miNextId = Convert.ToInt32(txtStartId.Text);
                }

                // The && short-circuits, so a test run never shows the dialog. Any answer other
                // than Yes returns before mbIsRunning is set and before the counters are reset.
                // The finally block still runs, so the summary shows the counters as they stood
                // before this call.
                if ((!test) && (this.mclsAppSettings.ExHandler.DlgStartProcess() != DialogResult.Yes))
                {
                    return;
                }

                // Set before anything is read, so the finally block can tell a run that got this
                // far from one that stopped at the checks or the dialog. Only a false value there
                // adds the cancel note to the summary.
                mbIsRunning = true;

                // There is one variable per supported table type. Each starts as null and is
                // filled from mclsTarget the first time a row reaches its case, then reused for
                // every later row. All rows of a run therefore write through the same table
                // object, and its EditMode and sub-tables carry over from one row to the next.
                ZenlaVik.Tables.Adress mclsAdress = null;
                ZenlaVik.Tables.Articles mclsArticle = null;
                ZenlaVik.Tables.Employees mclsEmployee = null;
                ZenlaVik.Tables.Appointments mclsAppointment = null;
                ZenlaVik.Tables.RebatGroups mclsRebatGroup = null;
                ZenlaVik.Tables.Accounts mclsAccount = null;
                ZenlaVik.Tables.Articles_Groups mclsArticleGroup = null;
                ZenlaVik.Tables.Articles_Types mclsArticleType = null;
                ZenlaVik.Tables.Articles_Assemblies mclsAssembly = null;
                ZenlaVik.Tables.PriceLists mclsPriceList = null;
                ZenlaVik.Tables.Adress_Contacts mclsContact = null;
                ZenlaVik.Tables.Objects mclsObject = null;
                ZenlaVik.Tables.LogBook_Driver mclsLogBook = null;
                ZenlaVik.Tables.Employees_WorkingTimes mclsWorkings = null;
                ZenlaVik.Tables.Vouchers mclsVoucher = null;
                System.Data.DataTable dtExcel = new System.Data.DataTable();
                ZallaFen.SDExcel mclsExcel = new ZallaFen.SDExcel();
                string strTempLine = "";
                string strSplitChar = ";";

                // Counters
                miRecordsRead = 0;
                // Both counters start at zero for a run that gets this far. miRecordsRead rises
                // once per sheet row in the loop below. miRecordsProcessed is not increased
                // anywhere in this method after this reset.
                miRecordsProcessed = 0;

                // Configure progress bar
                progressBar1.Position = 0;
                progressBar1.Properties.Step = 1;
                progressBar1.Properties.PercentView = true;
                // The bar runs from 0 to miRows in steps of 1, one step per row read. miRows is a
                // form field that is not set in this method.
                progressBar1.Properties.Maximum = miRows;
                progressBar1.Properties.Minimum = 0;

                // Read excel and write to datatable
                mclsExcel.ExcelPath = this.TextfileId;
                // The path comes from TextfileId, and the sheet and version come from the form's
                // ExcelSheet and ExcelVersion properties. All three must be set before Query is
                // called.
                mclsExcel.ExcelSheet = this.ExcelSheet;
                mclsExcel.VersionExcel = this.ExcelVersion;

                // HDR is given the string "Yes" or "No" from FirstLineContainsFieldnames before
                // the query runs, so SDExcel knows whether the sheet's first line holds field
                // names or is data.
                if (this.FirstLineContainsFieldnames)
                {
                    mclsExcel.HDR = "Yes";
                }
                else
                {
                    mclsExcel.HDR = "No";
                }

                // The whole sheet is loaded into memory in one call, and the connection is closed
                // right after. From here on, the row loop works only on dtExcel, and no Excel
                // connection is open while rows are written to the tables.
                dtExcel = mclsExcel.Query(ZallaFen.ExHandler.enuExHandling.None);
                mclsExcel.CloseConnection();

                // Rows are handled one at a time in sheet order. An empty sheet skips the loop and
                // goes straight to the summary, showing zero rows read.
                for (int intRow = 0; intRow < dtExcel.Rows.Count; intRow++)
                {
                    // strTempLine is rebuilt for each row only so the row can be shown in lblInfo.
                    // The values written to the tables come from arrInfo below.
                    strTempLine = "";
                    for (int j = 0; j < dtExcel.Columns.Count; j++)
                    {
                        // Every cell, the last one included, is followed by ';'. For example, the
                        // cells "A", empty, "7" give "A;;7;". An empty database cell (DBNull)
                        // turns into an empty string through ToString, so it shows as nothing
                        // between two separators.
                        strTempLine = strTempLine + dtExcel.Rows[intRow].ItemArray.GetValue(j).ToString() + ";";
                    }

                    // The label serves as a live preview of the row that is about to be written.
                    lblInfo.Text = strTempLine;
                    // DoEvents lets the form repaint the label and the progress bar and handle
                    // pending input while this loop runs on the UI thread. Any user events queued
                    // during the import are processed here, once per row.
                    System.Windows.Forms.Application.DoEvents();

                    // The row is counted before it is handled. A row that later throws, or whose
                    // table type matches no case, still counts as read.
                    miRecordsRead++;
                    // Update progress bar
                    this.progressBar1.PerformStep();
                    // Update makes the bar repaint at once after PerformStep has moved it one
                    // step.
                    this.progressBar1.Update();

                    // Each cell is taken as one element, so a row with n columns gives n + 1
                    // elements and the last one is always empty, matching the joined text with its
                    // trailing ';'. A mapping's SourceIndex refers to these positions. For example,
                    // the cells "A", "B" give {"A", "B", ""}, so SourceIndex 1 reads "B". A cell
                    // value that itself contains ';' stays in one element.
                    string[] arrInfo = new string[dtExcel.Columns.Count + 1];
                    for (int k = 0; k < dtExcel.Columns.Count; k++) { arrInfo[k] = dtExcel.Rows[intRow].ItemArray.GetValue(k).ToString(); }
                    arrInfo[dtExcel.Columns.Count] = "";
                    
                    // The case is chosen by comparing the short class name of the runtime object,
                    // as an exact, case-sensitive string. A type whose name matches none of the
                    // cases writes nothing and calls no Insert method, and the loop goes on to the
                    // next row.
                    switch (this.mclsTarget.GetType().Name)
                    {
                        case "Adress":
                            // Write data into adress table
                            if (mclsAdress == null) { mclsAdress = mclsTarget as ZenlaVik.Tables.Adress; }

                            // Add is set as the default before the ID scan. If no mapping targets
                            // ID, or grpImportType has an index other than 0 or 1, nothing in the
                            // scan touches the record. This value then survives, and the fallback
                            // below calls Add.
                            mclsAdress.EditMode = ZallaFen.TableHandler.enuEditModes.Add;

                            // first look for id
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intIdSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                // _val2 is read from arrInfo for every mapping before the target
                                // name is checked. A SourceIndex that is negative or larger than
                                // the column count throws IndexOutOfRangeException here and ends
                                // the run. An index equal to the column count reads the trailing
                                // empty element.
                                string _val2 = arrInfo[intIdSourceIndex];

                                // Only the first mapping whose target name is exactly "ID" is
                                // used. The lookup uses the raw cell value, because
                                // EvaluateFormula runs only in the second pass. A formula on the
                                // ID mapping therefore does not change which record is read.
                                if (strTargetColumnName == "ID")
                                {
                                    // grpImportType picks the mode. Index 0 reads the record with
                                    // the cell value, edits it when Read returns true and adds a
                                    // new record otherwise. Index 1 calls Add without any lookup.
                                    // For example, an ID cell "1042" in mode 0 leads to Edit only
                                    // when Read finds a record for "1042".
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0: // insert/update

                                            // Read is given the None handling mode, and its false
                                            // result is what leads to Add in this branch.
                                            if (mclsAdress.Read(_val2, ZallaFen.ExHandler.enuExHandling.None))
                                            {
                                                mclsAdress.Edit();
                                            }
                                            else
                                            {
                                                mclsAdress.Add();
                                            }
                                            break;

                                        case 1: // Add
                                            mclsAdress.Add();
                                            break;
                                    }
                                    // This break leaves the foreach over the mappings, not the
                                    // switch on the table type, so the fallback and the field pass
                                    // below still run.
                                    break;
                                }
                            }
                            // fallback
                            if (mclsAdress.EditMode == ZallaFen.TableHandler.enuEditModes.Add)
                            {
                                // The check looks only at EditMode. With no ID mapping it is still
                                // the Add set above, so a new record is started here. How Add or
                                // Edit from the lookup changes EditMode is decided by the table
                                // class.
                                mclsAdress.Add();
                            }

                            // This second pass goes over the same mappings in table order and
                            // writes every mapped value. The ID mapping is included and goes
                            // through the same formula and truncation steps as the others.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intAdressSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strAdressTargetColumnName = dr["TargetColumnName"].ToString();
                                string strAdressTargetColumnValue = arrInfo[intAdressSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strAdressTargetColumnValue) != strAdressTargetColumnValue &&
                                    EvaluateFormula(dr, strAdressTargetColumnValue) != "")
                                {
                                    // The formula result replaces the cell value only when it
                                    // differs from it and is not empty. For example, a raw "5"
                                    // with a result of "5.00" becomes "5.00", while an empty
                                    // result keeps "5". EvaluateFormula is called up to three
                                    // times with the same arguments for this step.
                                    strAdressTargetColumnValue = EvaluateFormula(dr, strAdressTargetColumnValue);
                                }

                                // Surname and Forename are written to the Contacts sub-table, not
                                // to the address itself. Contacts.Add is called for each such
                                // mapping unless Contacts is already in Edit mode.
                                if ((strAdressTargetColumnName == "Surname") || (strAdressTargetColumnName == "Forename"))
                                {
                                    if (mclsAdress.Contacts.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                                    {
                                        mclsAdress.Contacts.Add();
                                    }
                                    // Truncation happens only when the checkbox is set and the
                                    // target field is VarChar. The length limit comes from the
                                    // Contacts field definition, not from the address table.
                                    if (this.pchkTruncateStrings.Checked &&
                                        mclsAdress.Contacts.FieldDataType(strAdressTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        strAdressTargetColumnValue = ZallaFen.StringUtilities.Truncate(strAdressTargetColumnValue, mclsAdress.Contacts.FieldMaxLength(strAdressTargetColumnName));
                                    }
                                    mclsAdress.Contacts.FieldValSet(strAdressTargetColumnName, strAdressTargetColumnValue);
                                }
                                else if (strAdressTargetColumnName == "IdCategory")
                                {
                                    // An IdCategory mapping sets no address field. Instead it adds
                                    // a Relations row that links this address's "class" field to
                                    // the ID column of the constants table. The target id is built
                                    // by GenerateID from the "ADRCLASS" key and the cell value
                                    // converted with CInt. Formula results apply here, but
                                    // truncation does not.
                                    mclsAdress.Relations.Add();
                                    mclsAdress.Relations.SourceTable = mclsAdress.Tablename;
                                    mclsAdress.Relations.SourceField = "class";
                                    mclsAdress.Relations.TargetId = mclsAdress.Constants.GenerateID("ADRCLASS", ZallaFen.DataHandler.CInt(strAdressTargetColumnValue));
                                    mclsAdress.Relations.TargetTable = mclsAdress.Constants.Tablename;
                                    mclsAdress.Relations.TargetField = "ID";
                                }
                                else
                                {
                                    // Every other target name goes to the address table itself and
                                    // is truncated to that table's field length when requested.
                                    // FieldValSet receives the value as a string whatever the
                                    // field type.
                                    if (this.pchkTruncateStrings.Checked &&
                                        mclsAdress.FieldDataType(strAdressTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        strAdressTargetColumnValue = ZallaFen.StringUtilities.Truncate(strAdressTargetColumnValue, mclsAdress.FieldMaxLength(strAdressTargetColumnName));
                                    }
                                    mclsAdress.FieldValSet(strAdressTargetColumnName, strAdressTargetColumnValue);
                                }
                            }
                            // Import address
                            this.InsertAdress(mclsAdress, test);
                            // At this point InsertAdress has received the filled record and the
                            // test flag. mclsAdress stays assigned and is reused when the next row
                            // reaches this case.
                            break;

                        case "Articles":
                            // Write data into article table
                            if (mclsArticle == null) { mclsArticle = mclsTarget as ZenlaVik.Tables.Articles; }

                            // Articles use the same ID scan as addresses: Add as the default, then
                            // Read with Edit or Add depending on grpImportType, then the Add
                            // fallback when EditMode is still Add.
                            mclsArticle.EditMode = ZallaFen.TableHandler.enuEditModes.Add;

                            // first look for id
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intIdSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string _val2 = arrInfo[intIdSourceIndex];

                                // The exact, case-sensitive name "ID" is required. A mapping to
                                // "Id" or "id" is treated as an ordinary field and never triggers
                                // the lookup.
                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0: // insert/update

                                            if (mclsArticle.Read(_val2, ZallaFen.ExHandler.enuExHandling.None))
                                            {
                                                mclsArticle.Edit();
                                            }
                                            else
                                            {
                                                mclsArticle.Add();
                                            }
                                            break;

                                        case 1: // Add
                                            mclsArticle.Add();
                                            break;
                                    }
                                    break;
                                }
                            }
                            // fallback
                            if (mclsArticle.EditMode == ZallaFen.TableHandler.enuEditModes.Add)
                            {
                                mclsArticle.Add();
                            }

                            // Articles have no sub-tables in this method. Every mapped value goes
                            // to the article record itself after the formula step and optional
                            // truncation.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intArticleSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strArticleTargetColumnName = dr["TargetColumnName"].ToString();
                                string strArticleTargetColumnValue = arrInfo[intArticleSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strArticleTargetColumnValue) != strArticleTargetColumnValue &&
                                    EvaluateFormula(dr, strArticleTargetColumnValue) != "")
                                {
                                    strArticleTargetColumnValue = EvaluateFormula(dr, strArticleTargetColumnValue);
                                }

                                // FieldDataType and FieldMaxLength are asked for each mapping, so
                                // the limit always matches the article field the value is written
                                // to.
                                if (this.pchkTruncateStrings.Checked &&
                                    mclsArticle.FieldDataType(strArticleTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                {
                                    strArticleTargetColumnValue = ZallaFen.StringUtilities.Truncate(strArticleTargetColumnValue, mclsArticle.FieldMaxLength(strArticleTargetColumnName));
                                }
                                mclsArticle.FieldValSet(strArticleTargetColumnName, strArticleTargetColumnValue);
                            }
                            // Import articles
                            this.InsertArticle(mclsArticle, test);
                            // The record and the test flag have been passed to InsertArticle.
                            // mclsArticle keeps its state for the next row.
                            break;

                        case "Employees":
                            // Write data into employee's table
                            if (mclsEmployee == null) { mclsEmployee = mclsTarget as ZenlaVik.Tables.Employees; }

                            // Employees follow the same two-pass pattern: an ID-based choice
                            // between Edit and Add first, then every mapped value written to the
                            // employee record.
                            mclsEmployee.EditMode = ZallaFen.TableHandler.enuEditModes.Add;
                            
                            // first look for id
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intIdSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string _val2 = arrInfo[intIdSourceIndex];

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0: // insert/update

                                            // In mode 0, an employee found by Read is edited in
                                            // place, so mapped fields overwrite its stored values.
                                            // Fields with no mapping are left as Read loaded them.
                                            if (mclsEmployee.Read(_val2, ZallaFen.ExHandler.enuExHandling.None))
                                            {
                                                mclsEmployee.Edit();
                                            }
                                            else
                                            {
                                                mclsEmployee.Add();
                                            }
                                            break;

                                        case 1: // Add
                                            mclsEmployee.Add();
                                            break;
                                    }
                                    break;
                                }
                            }
                            // fallback
                            if (mclsEmployee.EditMode == ZallaFen.TableHandler.enuEditModes.Add)
                            {
                                mclsEmployee.Add();
                            }

                            // No target name gets special treatment for employees. Each mapping
                            // writes one field of the same name.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intEmpSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strEmpTargetColumnName = dr["TargetColumnName"].ToString();
                                string strEmpTargetColumnValue = arrInfo[intEmpSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strEmpTargetColumnValue) != strEmpTargetColumnValue &&
                                    EvaluateFormula(dr, strEmpTargetColumnValue) != "")
                                {
                                    strEmpTargetColumnValue = EvaluateFormula(dr, strEmpTargetColumnValue);
                                }

                                if (this.pchkTruncateStrings.Checked &&
                                    mclsEmployee.FieldDataType(strEmpTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                {
                                    strEmpTargetColumnValue = ZallaFen.StringUtilities.Truncate(strEmpTargetColumnValue, mclsEmployee.FieldMaxLength(strEmpTargetColumnName));
                                }
                                mclsEmployee.FieldValSet(strEmpTargetColumnName, strEmpTargetColumnValue);
                            }
                            // Import employees
                            this.InsertEmployee(mclsEmployee, test);
                            // InsertEmployee has received the record and the test flag before this
                            // break ends the employee case for the row.
                            break;

                        case "Appointments":
                            // Write data into appointment table
                            if (mclsAppointment == null) { mclsAppointment = mclsTarget as ZenlaVik.Tables.Appointments; }

                            // Appointments start in Add mode, and the ID lookup below may switch
                            // them to Edit.
                            mclsAppointment.EditMode = ZallaFen.TableHandler.enuEditModes.Add;

                            // first look for id
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intIdSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string _val2 = arrInfo[intIdSourceIndex];

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0: // insert/update

                                            // With import type 0, a row whose ID cell matches an
                                            // existing appointment edits it. Otherwise a new
                                            // appointment is started, so running the same sheet
                                            // again in mode 0 edits rather than adds the rows
                                            // whose IDs it finds.
                                            if (mclsAppointment.Read(_val2, ZallaFen.ExHandler.enuExHandling.None))
                                            {
                                                mclsAppointment.Edit();
                                            }
                                            else
                                            {
                                                mclsAppointment.Add();
                                            }
                                            break;

                                        case 1: // Add
                                            mclsAppointment.Add();
                                            break;
                                    }
                                    break;
                                }
                            }
                            // fallback
                            if (mclsAppointment.EditMode == ZallaFen.TableHandler.enuEditModes.Add)
                            {
                                mclsAppointment.Add();
                            }

                            // Each mapping is written to the appointment after the formula step.
                            // Values that are not strings in the table are still handed over as
                            // text.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intAppointmentSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strAppointmentTargetColumnName = dr["TargetColumnName"].ToString();
                                string strAppointmentTargetColumnValue = arrInfo[intAppointmentSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strAppointmentTargetColumnValue) != strAppointmentTargetColumnValue &&
                                    EvaluateFormula(dr, strAppointmentTargetColumnValue) != "")
                                {
                                    strAppointmentTargetColumnValue = EvaluateFormula(dr, strAppointmentTargetColumnValue);
                                }

                                if (this.pchkTruncateStrings.Checked &&
                                    mclsAppointment.FieldDataType(strAppointmentTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                {
                                    strAppointmentTargetColumnValue = ZallaFen.StringUtilities.Truncate(strAppointmentTargetColumnValue, mclsAppointment.FieldMaxLength(strAppointmentTargetColumnName));
                                }
                                mclsAppointment.FieldValSet(strAppointmentTargetColumnName, strAppointmentTargetColumnValue);
                            }
                            // Import appointments
                            this.InsertAppointment(mclsAppointment, test);
                            // InsertAppointment has received the record. The shared appointment
                            // object is kept for later rows of this run.
                            break;

                        case "RebatGroups":
                            // Write data into rebat groups table
                            if (mclsRebatGroup == null) { mclsRebatGroup = mclsTarget as ZenlaVik.Tables.RebatGroups; }

                            // RebatGroups use the ID scan. Without any ID mapping, every row ends
                            // in the Add fallback.
                            mclsRebatGroup.EditMode = ZallaFen.TableHandler.enuEditModes.Add;

                            // first look for id
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intIdSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string _val2 = arrInfo[intIdSourceIndex];

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0: // insert/update

                                            // A false result from Read, such as for an ID cell
                                            // that is empty because its cell was empty, leads to
                                            // Add in mode 0.
                                            if (mclsRebatGroup.Read(_val2, ZallaFen.ExHandler.enuExHandling.None))
                                            {
                                                mclsRebatGroup.Edit();
                                            }
                                            else
                                            {
                                                mclsRebatGroup.Add();
                                            }
                                            break;

                                        case 1: // Add
                                            mclsRebatGroup.Add();
                                            break;
                                    }
                                    break;
                                }
                            }
                            // fallback
                            if (mclsRebatGroup.EditMode == ZallaFen.TableHandler.enuEditModes.Add)
                            {
                                mclsRebatGroup.Add();
                            }

                            // Every mapping writes to the rebat group record itself. Truncation
                            // uses that table's own field lengths.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intRebatGroupSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strRebatGroupTargetColumnName = dr["TargetColumnName"].ToString();
                                string strRebatGroupTargetColumnValue = arrInfo[intRebatGroupSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strRebatGroupTargetColumnValue) != strRebatGroupTargetColumnValue &&
                                    EvaluateFormula(dr, strRebatGroupTargetColumnValue) != "")
                                {
                                    strRebatGroupTargetColumnValue = EvaluateFormula(dr, strRebatGroupTargetColumnValue);
                                }

                                if (this.pchkTruncateStrings.Checked &&
                                    mclsRebatGroup.FieldDataType(strRebatGroupTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                {
                                    strRebatGroupTargetColumnValue = ZallaFen.StringUtilities.Truncate(strRebatGroupTargetColumnValue, mclsRebatGroup.FieldMaxLength(strRebatGroupTargetColumnName));
                                }
                                mclsRebatGroup.FieldValSet(strRebatGroupTargetColumnName, strRebatGroupTargetColumnValue);
                            }
                            // Import RebatGroups
                            this.InsertRebatGroup(mclsRebatGroup, test);
                            // The record and the test flag have been passed to InsertRebatGroup.
                            break;

                        case "Articles_Groups":
                            // Write data into article_group table
                            if (mclsArticleGroup == null) { mclsArticleGroup = mclsTarget as ZenlaVik.Tables.Articles_Groups; }

                            // Article groups use the same ID-driven choice between Edit and Add
                            // before any field is written.
                            mclsArticleGroup.EditMode = ZallaFen.TableHandler.enuEditModes.Add;

                            // first look for id
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intIdSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string _val2 = arrInfo[intIdSourceIndex];

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0: // insert/update

                                            if (mclsArticleGroup.Read(_val2, ZallaFen.ExHandler.enuExHandling.None))
                                            {
                                                mclsArticleGroup.Edit();
                                            }
                                            else
                                            {
                                                mclsArticleGroup.Add();
                                            }
                                            break;

                                        case 1: // Add
                                            mclsArticleGroup.Add();
                                            break;
                                    }
                                    break;
                                }
                            }
                            // fallback
                            if (mclsArticleGroup.EditMode == ZallaFen.TableHandler.enuEditModes.Add)
                            {
                                mclsArticleGroup.Add();
                            }

                            // A formula result that is empty never replaces the raw cell, so an
                            // empty result cannot blank out an article group field.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intArticleGroupSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strArticleGroupTargetColumnName = dr["TargetColumnName"].ToString();
                                string strArticleGroupTargetColumnValue = arrInfo[intArticleGroupSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strArticleGroupTargetColumnValue) != strArticleGroupTargetColumnValue &&
                                    EvaluateFormula(dr, strArticleGroupTargetColumnValue) != "")
                                {
                                    strArticleGroupTargetColumnValue = EvaluateFormula(dr, strArticleGroupTargetColumnValue);
                                }

                                if (this.pchkTruncateStrings.Checked &&
                                    mclsArticleGroup.FieldDataType(strArticleGroupTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                {
                                    strArticleGroupTargetColumnValue = ZallaFen.StringUtilities.Truncate(strArticleGroupTargetColumnValue, mclsArticleGroup.FieldMaxLength(strArticleGroupTargetColumnName));
                                }
                                mclsArticleGroup.FieldValSet(strArticleGroupTargetColumnName, strArticleGroupTargetColumnValue);
                            }
                            // Import ArticleGroups
                            this.InsertArticleGroup(mclsArticleGroup, test);
                            // InsertArticleGroup has received the filled record. mclsArticleGroup
                            // stays assigned for the next row.
                            break;

                        case "Accounts":
                            // Write data into accounts table
                            if (mclsAccount == null) { mclsAccount = mclsTarget as ZenlaVik.Tables.Accounts; }

                            // Accounts start in Add mode before the ID scan. With type 1, Add is
                            // called even when an account with that ID can be read.
                            mclsAccount.EditMode = ZallaFen.TableHandler.enuEditModes.Add;

                            // first look for id
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intIdSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string _val2 = arrInfo[intIdSourceIndex];

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0: // insert/update

                                            if (mclsAccount.Read(_val2, ZallaFen.ExHandler.enuExHandling.None))
                                            {
                                                mclsAccount.Edit();
                                            }
                                            else
                                            {
                                                mclsAccount.Add();
                                            }
                                            break;

                                        case 1: // Add
                                            mclsAccount.Add();
                                            break;
                                    }
                                    break;
                                }
                            }
                            // fallback
                            if (mclsAccount.EditMode == ZallaFen.TableHandler.enuEditModes.Add)
                            {
                                mclsAccount.Add();
                            }

                            // All mapped values, ID included, are written to the account after the
                            // formula step and optional truncation.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intAccountSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strAccountTargetColumnName = dr["TargetColumnName"].ToString();
                                string strAccountTargetColumnValue = arrInfo[intAccountSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strAccountTargetColumnValue) != strAccountTargetColumnValue &&
                                    EvaluateFormula(dr, strAccountTargetColumnValue) != "")
                                {
                                    strAccountTargetColumnValue = EvaluateFormula(dr, strAccountTargetColumnValue);
                                }

                                if (this.pchkTruncateStrings.Checked &&
                                    mclsAccount.FieldDataType(strAccountTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                {
                                    strAccountTargetColumnValue = ZallaFen.StringUtilities.Truncate(strAccountTargetColumnValue, mclsAccount.FieldMaxLength(strAccountTargetColumnName));
                                }
                                mclsAccount.FieldValSet(strAccountTargetColumnName, strAccountTargetColumnValue);
                            }
                            // Import Accounts
                            this.InsertAccounts(mclsAccount, test);
                            // InsertAccounts has received the record and the test flag.
                            break;

                        case "Articles_Types":
                            // Write data into article_type table
                            if (mclsArticleType == null) { mclsArticleType = mclsTarget as ZenlaVik.Tables.Articles_Types; }

                            // Article types use the same ID lookup and fallback as the other
                            // ID-driven cases.
                            mclsArticleType.EditMode = ZallaFen.TableHandler.enuEditModes.Add;

                            // first look for id
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intIdSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string _val2 = arrInfo[intIdSourceIndex];

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0: // insert/update

                                            if (mclsArticleType.Read(_val2, ZallaFen.ExHandler.enuExHandling.None))
                                            {
                                                mclsArticleType.Edit();
                                            }
                                            else
                                            {
                                                mclsArticleType.Add();
                                            }
                                            break;

                                        case 1: // Add
                                            mclsArticleType.Add();
                                            break;
                                    }
                                    break;
                                }
                            }
                            // fallback
                            if (mclsArticleType.EditMode == ZallaFen.TableHandler.enuEditModes.Add)
                            {
                                mclsArticleType.Add();
                            }

                            // Each mapping writes one field of the article type. The truncation
                            // limit is looked up under the same target name.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intArticleTypeSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strArticleTypeTargetColumnName = dr["TargetColumnName"].ToString();
                                string strArticleTypeTargetColumnValue = arrInfo[intArticleTypeSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strArticleTypeTargetColumnValue) != strArticleTypeTargetColumnValue &&
                                    EvaluateFormula(dr, strArticleTypeTargetColumnValue) != "")
                                {
                                    strArticleTypeTargetColumnValue = EvaluateFormula(dr, strArticleTypeTargetColumnValue);
                                }

                                if (this.pchkTruncateStrings.Checked &&
                                    mclsArticleType.FieldDataType(strArticleTypeTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                {
                                    strArticleTypeTargetColumnValue = ZallaFen.StringUtilities.Truncate(strArticleTypeTargetColumnValue, mclsArticleType.FieldMaxLength(strArticleTypeTargetColumnName));
                                }
                                mclsArticleType.FieldValSet(strArticleTypeTargetColumnName, strArticleTypeTargetColumnValue);
                            }
                            // Import ArticleTypes
                            this.InsertArticleType(mclsArticleType, test);
                            // The record has gone to InsertArticleType together with the test
                            // flag.
                            break;

                        case "Articles_Assemblies":
                            // Write data into article_assembly table
                            if (mclsAssembly == null) { mclsAssembly = mclsTarget as ZenlaVik.Tables.Articles_Assemblies; }

                            // Assemblies have no ID scan and ignore grpImportType. Add is called
                            // unless EditMode is already Edit. Because mclsAssembly is kept across
                            // rows, the mode left after the previous row decides whether a new
                            // record is started.
                            if (mclsAssembly.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                            {
                                mclsAssembly.Add();
                            }

                            // Every mapping, ID included, is written to the assembly record under
                            // the same formula and truncation rules as elsewhere.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intArticleTypeSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strArticleTypeTargetColumnName = dr["TargetColumnName"].ToString();
                                string strArticleTypeTargetColumnValue = arrInfo[intArticleTypeSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strArticleTypeTargetColumnValue) != strArticleTypeTargetColumnValue &&
                                    EvaluateFormula(dr, strArticleTypeTargetColumnValue) != "")
                                {
                                    strArticleTypeTargetColumnValue = EvaluateFormula(dr, strArticleTypeTargetColumnValue);
                                }

                                if (this.pchkTruncateStrings.Checked &&
                                    mclsAssembly.FieldDataType(strArticleTypeTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                {
                                    strArticleTypeTargetColumnValue = ZallaFen.StringUtilities.Truncate(strArticleTypeTargetColumnValue, mclsAssembly.FieldMaxLength(strArticleTypeTargetColumnName));
                                }
                                mclsAssembly.FieldValSet(strArticleTypeTargetColumnName, strArticleTypeTargetColumnValue);
                            }
                            // Import ArticleAssemblies
                            this.InsertAssembly(mclsAssembly, test);
                            // InsertAssembly has received the record and the test flag.
                            break;

                        case "LogBook_Driver":
                            // Write data into logbook_driver table
                            if (mclsLogBook == null) { mclsLogBook = mclsTarget as ZenlaVik.Tables.LogBook_Driver; }

                            // Log book rows follow the assembly pattern: no ID lookup, and Add
                            // only when EditMode is not Edit at the start of the row.
                            if (mclsLogBook.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                            {
                                mclsLogBook.Add();
                            }

                            // All mapped values go straight to the log book record, with no
                            // sub-table and no renamed fields.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intXSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strXTargetColumnName = dr["TargetColumnName"].ToString();
                                string strXTargetColumnValue = arrInfo[intXSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strXTargetColumnValue) != strXTargetColumnValue &&
                                    EvaluateFormula(dr, strXTargetColumnValue) != "")
                                {
                                    strXTargetColumnValue = EvaluateFormula(dr, strXTargetColumnValue);
                                }

                                if (this.pchkTruncateStrings.Checked &&
                                    mclsLogBook.FieldDataType(strXTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                {
                                    strXTargetColumnValue = ZallaFen.StringUtilities.Truncate(strXTargetColumnValue, mclsLogBook.FieldMaxLength(strXTargetColumnName));
                                }
                                mclsLogBook.FieldValSet(strXTargetColumnName, strXTargetColumnValue);
                            }
                            // Import LogBook
                            this.InsertLogBook(mclsLogBook, test);
                            // InsertLogBook has received the record. The same log book object is
                            // reused for the next row.
                            break;

                        case "Vouchers":
                            // Write data into voucher table
                            if (mclsVoucher == null) { mclsVoucher = mclsTarget as ZenlaVik.Tables.Vouchers; }

                            // Vouchers are not looked up by ID. An Edit mode carried over from the
                            // previous row means no Add is called for this row.
                            if (mclsVoucher.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                            {
                                mclsVoucher.Add();
                            }

                            // Each voucher mapping writes one field after the formula step, and
                            // truncation applies only to VarChar fields when the checkbox is set.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intXSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strXTargetColumnName = dr["TargetColumnName"].ToString();
                                string strXTargetColumnValue = arrInfo[intXSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strXTargetColumnValue) != strXTargetColumnValue &&
                                    EvaluateFormula(dr, strXTargetColumnValue) != "")
                                {
                                    strXTargetColumnValue = EvaluateFormula(dr, strXTargetColumnValue);
                                }

                                if (this.pchkTruncateStrings.Checked &&
                                    mclsVoucher.FieldDataType(strXTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                {
                                    strXTargetColumnValue = ZallaFen.StringUtilities.Truncate(strXTargetColumnValue, mclsVoucher.FieldMaxLength(strXTargetColumnName));
                                }
                                mclsVoucher.FieldValSet(strXTargetColumnName, strXTargetColumnValue);
                            }
                            // Import Vouchers
                            this.InsertVoucher(mclsVoucher, test);
                            // The record and the test flag have been passed to InsertVoucher.
                            break;

                        case "Employees_WorkingTimes":
                            // Write data into workings table
                            if (mclsWorkings == null) { mclsWorkings = mclsTarget as ZenlaVik.Tables.Employees_WorkingTimes; }

                            // Working times also skip the ID scan. Add depends only on the
                            // EditMode the shared object holds when the row starts.
                            if (mclsWorkings.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                            {
                                mclsWorkings.Add();
                            }

                            // Every mapping writes its value, after the formula step and optional
                            // truncation, to the working-time record.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intXSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strXTargetColumnName = dr["TargetColumnName"].ToString();
                                string strXTargetColumnValue = arrInfo[intXSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strXTargetColumnValue) != strXTargetColumnValue &&
                                    EvaluateFormula(dr, strXTargetColumnValue) != "")
                                {
                                    strXTargetColumnValue = EvaluateFormula(dr, strXTargetColumnValue);
                                }

                                if (this.pchkTruncateStrings.Checked &&
                                    mclsWorkings.FieldDataType(strXTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                {
                                    strXTargetColumnValue = ZallaFen.StringUtilities.Truncate(strXTargetColumnValue, mclsWorkings.FieldMaxLength(strXTargetColumnName));
                                }
                                mclsWorkings.FieldValSet(strXTargetColumnName, strXTargetColumnValue);
                            }
                            // Import WorkingTimes
                            this.InsertWorkingTimes(mclsWorkings, test);
                            // InsertWorkingTimes has received the filled record.
                            break;

                        case "PriceLists":
                            // Write data into pricelist table
                            if (mclsPriceList == null) { mclsPriceList = mclsTarget as ZenlaVik.Tables.PriceLists; }

                            // Price lists start in Add mode before the ID scan. The scan decides
                            // between editing an existing price list and adding one.
                            mclsPriceList.EditMode = ZallaFen.TableHandler.enuEditModes.Add;

                            // first look for id
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intIdSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string _val2 = arrInfo[intIdSourceIndex];

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0: // insert/update

                                            if (mclsPriceList.Read(_val2, ZallaFen.ExHandler.enuExHandling.None))
                                            {
                                                mclsPriceList.Edit();
                                            }
                                            else
                                            {
                                                mclsPriceList.Add();
                                            }
                                            break;

                                        case 1: // Add
                                            mclsPriceList.Add();
                                            break;
                                    }
                                    break;
                                }
                            }
                            // fallback
                            if (mclsPriceList.EditMode == ZallaFen.TableHandler.enuEditModes.Add)
                            {
                                mclsPriceList.Add();
                            }

                            // Price list values are split between the header record and its
                            // Details sub-table by target name.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intPricelistSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strPricelistTargetColumnName = dr["TargetColumnName"].ToString();
                                string strPricelistTargetColumnValue = arrInfo[intPricelistSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strPricelistTargetColumnValue) != strPricelistTargetColumnValue &&
                                    EvaluateFormula(dr, strPricelistTargetColumnValue) != "")
                                {
                                    strPricelistTargetColumnValue = EvaluateFormula(dr, strPricelistTargetColumnValue);
                                }

                                // Only the exact names "ID" and "Description" go to the price list
                                // header. Every other target name goes to Details, so a price list
                                // with several detail mappings fills one Details record per row.
                                if ((strPricelistTargetColumnName != "ID") && (strPricelistTargetColumnName != "Description"))
                                {
                                    // put all other columns into details
                                    if (mclsPriceList.Details.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                                    {
                                        // Details.Add is called for each detail mapping unless
                                        // Details is already in Edit mode.
                                        mclsPriceList.Details.Add();
                                    }
                                    // The length limit for detail fields comes from the Details
                                    // table, not the header.
                                    if (this.pchkTruncateStrings.Checked &&
                                        mclsPriceList.Details.FieldDataType(strPricelistTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        strPricelistTargetColumnValue = ZallaFen.StringUtilities.Truncate(strPricelistTargetColumnValue, mclsPriceList.Details.FieldMaxLength(strPricelistTargetColumnName));
                                    }
                                    mclsPriceList.Details.FieldValSet(strPricelistTargetColumnName, strPricelistTargetColumnValue);
                                }
                                else
                                {
                                    // The header fields ID and Description are truncated to the
                                    // price list table's own lengths when requested.
                                    if (this.pchkTruncateStrings.Checked &&
                                    mclsPriceList.FieldDataType(strPricelistTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        strPricelistTargetColumnValue = ZallaFen.StringUtilities.Truncate(strPricelistTargetColumnValue, mclsPriceList.FieldMaxLength(strPricelistTargetColumnName));
                                    }
                                    mclsPriceList.FieldValSet(strPricelistTargetColumnName, strPricelistTargetColumnValue);
                                }                                
                            }
                            // Import PriceLists
                            this.InsertPricelist(mclsPriceList, test);
                            // The header with its Details has been passed to InsertPricelist
                            // together with the test flag.
                            break;

                        case "Adress_Contacts":
                            // Write data into contacts table
                            if (mclsContact == null) { mclsContact = mclsTarget as ZenlaVik.Tables.Adress_Contacts; }

                            // Contacts imported on their own take no ID lookup. Add is called
                            // unless the shared contact object is already in Edit mode.
                            if (mclsContact.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                            {
                                mclsContact.Add();
                            }

                            // Each mapping writes to the contact record directly. Surname and
                            // Forename need no special routing here, unlike in the address case.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intContactSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strContactTargetColumnName = dr["TargetColumnName"].ToString();
                                string strContactTargetColumnValue = arrInfo[intContactSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strContactTargetColumnValue) != strContactTargetColumnValue &&
                                    EvaluateFormula(dr, strContactTargetColumnValue) != "")
                                {
                                    strContactTargetColumnValue = EvaluateFormula(dr, strContactTargetColumnValue);
                                }

                                if (this.pchkTruncateStrings.Checked &&
                                    mclsContact.FieldDataType(strContactTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                {
                                    strContactTargetColumnValue = ZallaFen.StringUtilities.Truncate(strContactTargetColumnValue, mclsContact.FieldMaxLength(strContactTargetColumnName));
                                }
                                mclsContact.FieldValSet(strContactTargetColumnName, strContactTargetColumnValue);
                            }
                            // Import Contacts
                            this.InsertContact(mclsContact, test);
                            // The record has gone to InsertContact. mclsContact is kept for the
                            // next row.
                            break;

                        case "Objects":
                            // Write data into object table
                            if (mclsObject == null) { mclsObject = mclsTarget as ZenlaVik.Tables.Objects; }

                            // Objects start in Add mode and use the same ID scan, with
                            // grpImportType choosing between lookup and plain Add.
                            mclsObject.EditMode = ZallaFen.TableHandler.enuEditModes.Add;

                            // first look for id
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intIdSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string _val2 = arrInfo[intIdSourceIndex];

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0: // insert/update

                                            if (mclsObject.Read(_val2, ZallaFen.ExHandler.enuExHandling.None))
                                            {
                                                mclsObject.Edit();
                                            }
                                            else
                                            {
                                                mclsObject.Add();
                                            }
                                            break;

                                        case 1: // Add
                                            mclsObject.Add();
                                            break;
                                    }
                                    break;
                                }
                            }
                            // fallback
                            if (mclsObject.EditMode == ZallaFen.TableHandler.enuEditModes.Add)
                            {
                                mclsObject.Add();
                            }

                            // Names in this list are header fields of the object. The list is
                            // rebuilt each time a row reaches this case. Any mapped name not in
                            // it, compared case-sensitively, is written to Details.
                            List<string> lstMasterFields = new List<string>();
                            lstMasterFields.AddRange(new string[] {
                                "IdDoc",
                                "IdAdress",
                                "ObjectName",
                                "ObjectNumber",
                                "ObjectFreeTextField1",
                                "ObjectFreeTextField2",
                                "ObjectFreeTextField3",
                                "LocationIdCountry",
                                "ObjectFreeTextField4",
                                "ObjectFreeTextField5",
                                "LocationIdAdress",
                                "LocationAdress1",
                                "LocationAdress2",
                                "LocationStreet",
                                "LocationZip",
                                "LocationCity",
                                "ObjectIdObjectType"
                            });

                            // Each mapping is routed either to the object header or to Details,
                            // and some header names are renamed first.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int intObjectSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strObjectTargetColumnName = dr["TargetColumnName"].ToString();
                                string strObjectTargetColumnValue = arrInfo[intObjectSourceIndex];

                                // evaluate given formulas
                                if (EvaluateFormula(dr, strObjectTargetColumnValue) != strObjectTargetColumnValue &&
                                    EvaluateFormula(dr, strObjectTargetColumnValue) != "")
                                {
                                    strObjectTargetColumnValue = EvaluateFormula(dr, strObjectTargetColumnValue);
                                }

                                // A target name outside the header list, such as any column of the
                                // detail table, goes to Details. Details.Add runs unless Details
                                // is in Edit mode, and truncation uses the Details field lengths.
                                if (!lstMasterFields.Contains(strObjectTargetColumnName))
                                {
                                    if (mclsObject.Details.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                                    {
                                        mclsObject.Details.Add();
                                    }
                                    if (this.pchkTruncateStrings.Checked &&
                                        mclsObject.Details.FieldDataType(strObjectTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        strObjectTargetColumnValue = ZallaFen.StringUtilities.Truncate(strObjectTargetColumnValue, mclsObject.Details.FieldMaxLength(strObjectTargetColumnName));
                                    }
                                    mclsObject.Details.FieldValSet(strObjectTargetColumnName, strObjectTargetColumnValue);
                                }
                                else
                                {
                                    // for freetextfields remove "Object" from the field name
                                    if (!strObjectTargetColumnName.Contains("FreeTextField"))
                                    {
                                        // ObjectIdObjectType is stored under IdObjectType and
                                        // skips the truncation check. Other listed names without
                                        // "FreeTextField", such as IdAdress or LocationZip, keep
                                        // their names.
                                        if (strObjectTargetColumnName == "ObjectIdObjectType")
                                        {
                                            mclsObject.FieldValSet("IdObjectType", strObjectTargetColumnValue);
                                        }
                                        else
                                        {
                                            // Truncation for the header uses the object table's
                                            // length for the unchanged name.
                                            if (this.pchkTruncateStrings.Checked &&
                                                mclsObject.FieldDataType(strObjectTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                            {
                                                strObjectTargetColumnValue = ZallaFen.StringUtilities.Truncate(strObjectTargetColumnValue, mclsObject.FieldMaxLength(strObjectTargetColumnName));
                                            }
                                            mclsObject.FieldValSet(strObjectTargetColumnName, strObjectTargetColumnValue);
                                        }
                                    }
                                    else
                                    {
                                        // Replace removes every occurrence of "Object", so
                                        // "ObjectFreeTextField3" becomes "FreeTextField3". The
                                        // type check and length limit are then looked up under the
                                        // shortened name.
                                        string key = strObjectTargetColumnName.Replace("Object", "");
                                        if (this.pchkTruncateStrings.Checked &&
                                            mclsObject.FieldDataType(key) == ZallaFen.DataTypes.enuSDTypeCodes.VarChar)
                                        {
                                            strObjectTargetColumnValue = ZallaFen.StringUtilities.Truncate(strObjectTargetColumnValue, mclsObject.FieldMaxLength(key));
                                        }
                                        mclsObject.FieldValSet(key, strObjectTargetColumnValue);
                                    }
                                }
                            }
                            // Import Objects
                            this.InsertObject(mclsObject, test);
                            // The object and its Details have been passed to InsertObject with the
                            // test flag before this case ends.
                            break;
                    }   // end of switch

                    progressBar1.Position = miRows;
                } // end of for

                // Reaching here means every row was handled without an exception. The finally
                // block still runs before the method returns.
                return;
            }
            catch (Exception ex)
            {
                // The exception is shown and the remaining rows are skipped. Returning from the
                // catch block still runs the finally block, so the summary box follows the error
                // message.
                mclsAppSettings.ExHandler.ShowException(ex);
                return;
            }
            finally
            {
                // Clears the row preview that the loop kept updating.
                lblInfo.Text = "";
                // The summary puts the read count and the processed count on separate lines. These
                // labels are fixed text, and only the cancel note below goes through Translate.
                string strMsg = "Gelesen      : " + miRecordsRead.ToString() +
                    "\nVerarbeitet : " + miRecordsProcessed.ToString();

                // mbIsRunning is false here when this call returned before setting it, for example
                // after a declined dialog or a failed check, or when its value changed during the
                // run. In that case the translated cancel note is added after a blank line.
                if (!mbIsRunning)
                {
                    strMsg += "\n\n" + this.mclsAppSettings.Translate("Verarbeitung wurde abgebrochen !");
                }

                // Reset before the message box, so the flag already reads false while the summary
                // is open and is false when the next call starts.
                mbIsRunning = false;

                // The box is modal with a single OK button, so the method ends only after the user
                // closes it.
                ZallaFen.SDMessageBox.Show(strMsg, mclsAppSettings.AppDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        } 
        #endregion
    }

    #endregion
}
