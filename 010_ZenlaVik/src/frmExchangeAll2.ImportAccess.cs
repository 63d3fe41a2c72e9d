/*
 * Imports every row of one Access table into the record type held in mclsTarget, following the
 * source-to-target column mappings in mdtCombinations. StartProcessAccess validates the mappings
 * and the optional start number, asks for confirmation unless testing, loads the whole table, and
 * dispatches each row by mclsTarget's runtime class name. Keyed types look up a record by its
 * mapped key and edit or add it according to grpImportType; the other types add unless still in
 * Edit mode. Each mapped value may be replaced by a formula result and truncated before it is set,
 * and the record then goes to a type-specific Insert method. Form fields carry the run's state,
 * and the finally block always ends with a summary.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList.Columns;
using CalvoLia;
using DevExpress.XtraEditors;
using ZenlaVik;

#endregion

namespace ZenlaVik
{
    public partial class frmExchangeAll2 : XtraForm
    {
        #region Methods

        /// <summary>
        /// Runs one import pass over every row of the source table into the record type held in
        /// mclsTarget. When test is true, the start dialog is skipped and the flag is passed to
        /// each Insert method. Any exception ends the whole pass, and the summary in the finally
        /// block is still shown.
        /// </summary>
        private void StartProcessAccess(bool test)
        {
            // Nothing here touches the source data until the checks and the confirmation have
            // passed; the first read of the Access table happens at Query further down.
            try
            {
                #region Check Data
                // An empty combination list stops the run before anything is read. ThrowException
                // leads into the catch, and the summary is still shown.
                if (lstCombinations.ItemCount == 0)
                    mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.NoRecords);

                // With automatic IDs, the start value must pass an integer check with a minimum of
                // 1 before miNextId is seeded from it.
                if (pchkIdAuto.Checked)
                {
                    // The start number is validated as text before any conversion, so
                    // Convert.ToInt32 below only sees input that got past CheckValue. These checks
                    // run ahead of the confirmation dialog, so bad input is reported without first
                    // asking the user to start.
                    ZallaFen.DataHandler.CheckValue(txtStartId.Text, ZallaFen.DataTypes.enuSDTypeCodes.Int, 1, "", ZallaFen.ExHandler.enuExHandling.Throw);
                    // For input "1000", miNextId becomes 1000. This method only seeds miNextId and
                    // never reads it back. When pchkIdAuto is unchecked, miNextId keeps whatever
                    // value it had before.
                    miNextId = Convert.ToInt32(txtStartId.Text);
                }
                #endregion
                #region Start Process ?
                // Test runs skip the confirmation. In a real run, any answer other than Yes
                // returns, and the finally block still shows the summary.
                if (!test && mclsAppSettings.ExHandler.DlgStartProcess() != DialogResult.Yes)
                    return;
                #endregion
                // The finally block reports the run as cancelled when this flag is false. Returns
                // and throws that happen before this line leave the flag at whatever value it had
                // before the run.
                mbIsRunning = true;

                #region Declarations
                // One typed reference per supported target class, all starting null. Only the one
                // whose case matches mclsTarget is ever assigned, and the cast yields the same
                // object as mclsTarget, so changes made through it are changes to mclsTarget
                // itself.
                ZenlaVik.Tables.Adress clsAdress = null;
                ZenlaVik.Tables.Articles clsArticles = null;
                ZenlaVik.Tables.Employees clsEmployees = null;
                ZenlaVik.Tables.Appointments clsAppointments = null;
                ZenlaVik.Tables.RebatGroups clsRebatGroups = null;
                ZenlaVik.Tables.Accounts clsAccounts = null;
                ZenlaVik.Tables.Articles_Groups clsArticles_Groups = null;
                ZenlaVik.Tables.Articles_Types clsArticles_Types = null;
                ZenlaVik.Tables.Articles_Assemblies clsArticles_Assemblies = null;
                // clsPricelist and clsContact hold the PriceLists and Adress_Contacts targets;
                // their variable names differ from the class names the switch compares.
                ZenlaVik.Tables.PriceLists clsPricelist = null;
                ZenlaVik.Tables.Adress_Contacts clsContact = null;
                ZenlaVik.Tables.Objects clsObject = null;
                ZenlaVik.Tables.LogBook_Driver clsLogBook_Driver = null;
                ZenlaVik.Tables.Employees_WorkingTimes clsWorkingTimes = null;
                ZenlaVik.Tables.Vouchers clsVouchers = null;

                DataTable dt = new DataTable();
                // A new SDAccess object is created for every run, so no path, table or connection
                // state from an earlier run is carried over.
                ZallaFen.SDAccess SDAccess = new ZallaFen.SDAccess();

                // Both counters restart at zero for every run; the summary in the finally block
                // reports them.
                miRecordsRead = 0;
                miRecordsProcessed = 0;

                #endregion
                // Position 0 with Step 1 makes every PerformStep in the loop move the bar by one
                // unit.
                progressBar1.Position = 0;
                progressBar1.Properties.Step = 1;
                // PercentView shows the position as a percentage of the range set just below
                // rather than as a raw count.
                progressBar1.Properties.PercentView = true;
                // The bar's maximum comes from miRows, not from the number of rows returned by the
                // query.
                progressBar1.Properties.Maximum = miRows;
                // With Minimum 0 and a miRows of 200, the bar reads 50 percent after 100 steps.
                progressBar1.Properties.Minimum = 0;
                // TextfileId and ExcelSheet are used as the database path and the table to read.
                SDAccess.AccessPath = TextfileId;
                SDAccess.AccessTable = ExcelSheet;
                // This replaces the empty DataTable created above.
                dt = SDAccess.Query();
                // The connection is closed straight after the query; the loop works only on the
                // rows already loaded into dt.
                SDAccess.CloseConnection();
                // Rows are processed one at a time in the order Query returned them. When the
                // table is empty the loop never runs, and the summary reports 0 read and 0
                // processed.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // DoEvents pumps the message queue so the form stays responsive and can
                    // repaint the progress bar during the loop. This also means UI handlers can
                    // run between rows.
                    Application.DoEvents();
                    // The counter rises before the row is mapped, so a row whose mapping throws is
                    // still included in the read total of the summary.
                    miRecordsRead += 1;
                    // PerformStep adds Step, which is 1, to the bar's Position.
                    progressBar1.PerformStep();

                    // Update forces the bar to repaint at once instead of waiting for the next
                    // paint message.
                    progressBar1.Update();
                    // Dispatch is by the runtime class name of mclsTarget. A target type not
                    // listed here falls to default: the row counts as read but nothing is written.
                    switch (mclsTarget.GetType().Name)
                    {
                        // The switch compares Type.Name, the class name without its namespace, so
                        // a class derived from one of these types has its own name and lands in
                        // default. If mclsTarget is null, GetType throws before any case is
                        // chosen, and the catch ends the run.
                        case "Adress":
                            // The target is cast once and the typed reference is reused for every
                            // later row of this pass.
                            if (clsAdress == null)
                                clsAdress = (ZenlaVik.Tables.Adress)mclsTarget;

                            // Resetting EditMode to None on every row is what lets the check after
                            // the ID scan detect that no Read/Edit/Add happened for this row.
                            // Without it, the mode left over from the previous row would suppress
                            // the fallback Add.
                            clsAdress.EditMode = ZallaFen.TableHandler.enuEditModes.None;
                            #region Check for Edit/Add 
                            // Only the first mapping whose target is "ID" decides between edit and
                            // add; the break below stops the scan there. The source value of that
                            // column is the key passed to Read.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                // SourceIndex is a column ordinal into the source row. An index
                                // outside the row's columns throws, and that throw ends the whole
                                // import through the catch below.
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                // DBNull in a source cell turns into an empty string through
                                // ToString, so empty cells reach the target field as "".
                                string strValue = dt.Rows[i][iSourceIndex].ToString();

                                // The key test is an exact, case-sensitive comparison, so a target
                                // named "Id" or "id" takes no part in the edit-or-add decision.
                                if (strTargetColumnName == "ID")
                                {
                                    // SelectedIndex is read again for every row. Because DoEvents
                                    // lets UI handlers run between rows, a change to the radio
                                    // group during the loop applies to the rows that follow.
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        #region Update and Add
                                        // Index 0 means update-or-add: an existing record with
                                        // this key is edited, otherwise a new one is added.
                                        case 0:
                                            // The key passed to Read is the raw cell text.
                                            // Formulas are applied only in the Set Values pass, so
                                            // a formula on the "ID" mapping never changes which
                                            // record is looked up. For a key cell "1007", a found
                                            // record is edited and a missing one is added.
                                            if (clsAdress.Read(strValue))
                                            {
                                                // Edit puts the object into Edit mode, so the
                                                // fallback check after the scan sees a mode other
                                                // than None and adds nothing extra.
                                                clsAdress.Edit();
                                            }
                                            else
                                            {
                                                // The key that was not found is not written here. It
                                                // reaches the new record only through the Set Values
                                                // pass, which writes the "ID" mapping like any other
                                                // column.
                                                clsAdress.Add();
                                            }
                                            // This break only leaves the switch; the break after
                                            // the switch is what leaves the foreach.
                                            break;
                                        #endregion
                                        #region Add Only (new Records)
                                        // Index 1 always adds, even when a record with this key
                                        // already exists.
                                        case 1:
                                            // Read is not called in this mode, so no existing
                                            // record is loaded or consulted before Add.
                                            clsAdress.Add();
                                            break;
                                        #endregion
                                    }
                                    break;
                                }
                            }
                            // Reached in None mode when no mapping targets "ID", or when the
                            // import type index is neither 0 nor 1. In both cases the row becomes
                            // a new record.
                            if (clsAdress.EditMode == ZallaFen.TableHandler.enuEditModes.None)
                            {
                                clsAdress.Add();
                            }
                            #endregion
                            #region Set Values
                            // The second pass visits the same mappings in table order. If two
                            // mappings name the same target column, both are written, and the
                            // later one is written last.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                // The cell is read again here rather than taken from the first
                                // pass, and the formula check below starts from this raw text.
                                string strValue = dt.Rows[i][iSourceIndex].ToString();
                                // EvaluateFormula can run up to three times per field. Its result
                                // is used only when it is non-empty and differs from the raw
                                // value. An empty formula result keeps the raw value: raw "12"
                                // with result "" stays "12", and raw "12" with result "0012"
                                // becomes "0012".
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);

                                // Name columns are written to the address's contact subrecord, not
                                // to the address itself. A contact is added only when the contact
                                // is not in Edit mode, so Surname and Forename from the same row
                                // land on the same contact once it is in Edit.
                                if (strTargetColumnName == "Surname" || strTargetColumnName == "Forename")
                                {
                                    #region Contacts
                                    if (clsAdress.Contacts.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                                        clsAdress.Contacts.Add();

                                    // Truncation applies only when the option is checked and the
                                    // target field is a string type. The limit is the contact
                                    // field's own maximum length, not the address field's.
                                    if (pchkTruncateStrings.Checked && clsAdress.Contacts.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                        strValue = ZallaFen.StringUtilities.Truncate(strValue, clsAdress.Contacts.FieldMaxLength(strTargetColumnName));

                                    // Setting the value on clsAdress.Contacts keeps it reachable
                                    // from clsAdress, which is the object passed to InsertAdress.
                                    clsAdress.Contacts.FieldValSet(strTargetColumnName, strValue);
                                    #endregion
                                }
                                else if (strTargetColumnName == "IdCategory")
                                {
                                    #region Zuordnung Kategorie
                                    // Each "IdCategory" mapping adds one relation row that links
                                    // the address's "class" field to a constant record. The
                                    // relation's target ID is generated from the "ADRCLASS" group
                                    // and the category value converted with CInt.
                                    clsAdress.Relations.Add();
                                    // The Add above starts the relation row, and these assignments
                                    // fill it in, so they must come after it. The category value
                                    // itself is never written to a field of the address.
                                    clsAdress.Relations.SourceTable = clsAdress.Tablename;
                                    clsAdress.Relations.SourceField = "class";
                                    clsAdress.Relations.TargetId = clsAdress.Constants.GenerateID("ADRCLASS", ZallaFen.DataHandler.CInt(strValue));
                                    clsAdress.Relations.TargetTable = clsAdress.Constants.Tablename;
                                    clsAdress.Relations.TargetField = "ID";
                                    #endregion
                                }
                                else
                                {
                                    // Truncation uses the target field's maximum length, so the
                                    // field type and length must be known to the table object for
                                    // every mapped name.
                                    if (pchkTruncateStrings.Checked && clsAdress.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                        strValue = ZallaFen.StringUtilities.Truncate(strValue, clsAdress.FieldMaxLength(strTargetColumnName));

                                    // Every other name, "ID" included, is written to the address
                                    // record itself under the name it has in the mapping.
                                    clsAdress.FieldValSet(strTargetColumnName, strValue);
                                }

                            }
                            // Shows the values of the current record while it is being imported.
                            // The label is cleared in the finally block.
                            lblInfo.Text = clsAdress.ParamString.StringWithoutFieldNames;
                            #endregion

                            // The assembled record and the test flag are handed over; the write
                            // itself happens in the Insert method.
                            InsertAdress(clsAdress, test);
                            // Leaves the type switch; the next row starts again with DoEvents and
                            // the counters.
                            break;
                        // Articles, Employees, Appointments, RebatGroups, Articles_Groups,
                        // Accounts and Articles_Types all repeat the address steps without the
                        // contact and category cases: they reset EditMode, decide between edit and
                        // add from the "ID" mapping, then write every mapping to the record
                        // itself.
                        case "Articles":
                            if (clsArticles == null)
                                clsArticles = (ZenlaVik.Tables.Articles)mclsTarget;

                            clsArticles.EditMode = ZallaFen.TableHandler.enuEditModes.None;
                            #region Check for Edit/Add 
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        #region Update and Add
                                        case 0:
                                            // As with addresses, the lookup key is the unformatted
                                            // cell text, not the value after EvaluateFormula.
                                            if (clsArticles.Read(strValue))
                                            {
                                                clsArticles.Edit();
                                            }
                                            else
                                            {
                                                clsArticles.Add();
                                            }
                                            break;
                                        #endregion
                                        #region Add Only (new Records)
                                        case 1:
                                            clsArticles.Add();
                                            break;
                                        #endregion
                                    }
                                    break;
                                }
                            }
                            if (clsArticles.EditMode == ZallaFen.TableHandler.enuEditModes.None)
                            {
                                clsArticles.Add();
                            }
                            #endregion
                            #region Set Values
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();

                                // The formula is evaluated before truncation, so any length limit
                                // applies to the formula result. A result "ART-0042" for raw "42"
                                // is set as is, or is first passed to Truncate with the field
                                // maximum when the option is checked.
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);

                                // Truncation applies only to string fields and only when the
                                // option is checked; other types are passed through unchanged.
                                if (pchkTruncateStrings.Checked && clsArticles.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                    strValue = ZallaFen.StringUtilities.Truncate(strValue, clsArticles.FieldMaxLength(strTargetColumnName));

                                clsArticles.FieldValSet(strTargetColumnName, strValue);
                            }
                            // Only the current article is shown; DoEvents at the start of the next
                            // row gives the label a chance to repaint.
                            lblInfo.Text = clsArticles.ParamString.StringWithoutFieldNames;
                            #endregion

                            // Within this method, test only skips the confirmation and is
                            // forwarded here, so reading, mapping and formulas run the same way in
                            // test and real passes.
                            InsertArticle(clsArticles, test);
                            break;
                        case "Employees":
                            if (clsEmployees == null)
                                clsEmployees = (ZenlaVik.Tables.Employees)mclsTarget;

                            // The same mclsTarget object is reused for every row, so this reset is
                            // the only thing that clears one row's edit state before the next
                            // row's Read or Add.
                            clsEmployees.EditMode = ZallaFen.TableHandler.enuEditModes.None;
                            #region Check for Edit/Add 
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        #region Update and Add
                                        case 0:
                                            // A blank key cell, including a DBNull turned into "",
                                            // is still passed to Read as the key.
                                            if (clsEmployees.Read(strValue))
                                            {
                                                clsEmployees.Edit();
                                            }
                                            else
                                            {
                                                clsEmployees.Add();
                                            }
                                            break;
                                        #endregion
                                        #region Add Only (new Records)
                                        case 1:
                                            clsEmployees.Add();
                                            break;
                                        #endregion
                                    }
                                    break;
                                }
                            }
                            if (clsEmployees.EditMode == ZallaFen.TableHandler.enuEditModes.None)
                            {
                                clsEmployees.Add();
                            }
                            #endregion
                            #region Set Values
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();
                                // These comparisons are ordinal and case-sensitive: a formula that
                                // only changes case, "abc" to "ABC", counts as different, and its
                                // result replaces the raw value.
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);

                                if (pchkTruncateStrings.Checked && clsEmployees.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                    strValue = ZallaFen.StringUtilities.Truncate(strValue, clsEmployees.FieldMaxLength(strTargetColumnName));

                                clsEmployees.FieldValSet(strTargetColumnName, strValue);
                            }
                            lblInfo.Text = clsEmployees.ParamString.StringWithoutFieldNames;
                            #endregion

                            // Called once per source row, so an import of 300 rows makes 300
                            // calls, each with the same object in the state this row left it in.
                            InsertEmployee(clsEmployees, test);
                            break;
                        case "Appointments":
                            if (clsAppointments == null)
                                clsAppointments = (ZenlaVik.Tables.Appointments)mclsTarget;

                            clsAppointments.EditMode = ZallaFen.TableHandler.enuEditModes.None;
                            #region Check for Edit/Add
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        #region Update and Add
                                        case 0:
                                            // The lookup uses only the "ID" mapping; no other
                                            // mapped field of the appointment helps to find an
                                            // existing record.
                                            if (clsAppointments.Read(strValue))
                                            {
                                                clsAppointments.Edit();
                                            }
                                            else
                                            {
                                                clsAppointments.Add();
                                            }
                                            break;
                                        #endregion
                                        #region Add Only (new Records)
                                        case 1:
                                            clsAppointments.Add();
                                            break;
                                        #endregion
                                    }
                                    break;
                                }
                            }
                            if (clsAppointments.EditMode == ZallaFen.TableHandler.enuEditModes.None)
                            {
                                clsAppointments.Add();
                            }
                            #endregion
                            #region Set Values
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);

                                // The && short-circuits: with the checkbox off, neither
                                // FieldDataType nor FieldMaxLength is called, so an unknown field
                                // name cannot fail at this check.
                                if (pchkTruncateStrings.Checked && clsAppointments.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                    strValue = ZallaFen.StringUtilities.Truncate(strValue, clsAppointments.FieldMaxLength(strTargetColumnName));

                                clsAppointments.FieldValSet(strTargetColumnName, strValue);
                            }
                            lblInfo.Text = clsAppointments.ParamString.StringWithoutFieldNames;
                            #endregion

                            // The appointment is handed over in whichever mode the check pass left
                            // it, Edit or Add.
                            InsertAppointment(clsAppointments, test);
                            break;
                        case "RebatGroups":
                            if (clsRebatGroups == null)
                                clsRebatGroups = (ZenlaVik.Tables.RebatGroups)mclsTarget;

                            clsRebatGroups.EditMode = ZallaFen.TableHandler.enuEditModes.None;
                            #region Check for Edit/Add
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        #region Update and Add
                                        case 0:
                                            // In update mode Read runs once per row, so a table of
                                            // 500 rows means 500 lookups, each made before that
                                            // row's values are set.
                                            if (clsRebatGroups.Read(strValue))
                                            {
                                                clsRebatGroups.Edit();
                                            }
                                            else
                                            {
                                                clsRebatGroups.Add();
                                            }
                                            break;
                                        #endregion
                                        #region Add Only (new Records)
                                        case 1:
                                            clsRebatGroups.Add();
                                            break;
                                        #endregion
                                    }
                                    break;
                                }
                            }
                            if (clsRebatGroups.EditMode == ZallaFen.TableHandler.enuEditModes.None)
                            {
                                clsRebatGroups.Add();
                            }
                            #endregion
                            #region Set Values
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);

                                // For a string field with a maximum of 5, a 7-character value such
                                // as "ABCDEFG" is passed to Truncate with 5; non-string fields
                                // keep their full text.
                                if (pchkTruncateStrings.Checked && clsRebatGroups.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                    strValue = ZallaFen.StringUtilities.Truncate(strValue, clsRebatGroups.FieldMaxLength(strTargetColumnName));

                                clsRebatGroups.FieldValSet(strTargetColumnName, strValue);
                            }
                            lblInfo.Text = clsRebatGroups.ParamString.StringWithoutFieldNames;
                            #endregion

                            // InsertRebatGroup receives the group with every mapped field set;
                            // values that were truncated arrive already shortened.
                            InsertRebatGroup(clsRebatGroups, test);
                            break;
                        case "Articles_Groups":
                            if (clsArticles_Groups == null)
                                clsArticles_Groups = (ZenlaVik.Tables.Articles_Groups)mclsTarget;

                            clsArticles_Groups.EditMode = ZallaFen.TableHandler.enuEditModes.None;
                            #region Check for Edit/Add 
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        #region Update and Add
                                        case 0:
                                            if (clsArticles_Groups.Read(strValue))
                                            {
                                                clsArticles_Groups.Edit();
                                            }
                                            else
                                            {
                                                clsArticles_Groups.Add();
                                            }
                                            break;
                                        #endregion
                                        #region Add Only (new Records)
                                        case 1:
                                            clsArticles_Groups.Add();
                                            break;
                                        #endregion
                                    }
                                    break;
                                }
                            }
                            if (clsArticles_Groups.EditMode == ZallaFen.TableHandler.enuEditModes.None)
                            {
                                clsArticles_Groups.Add();
                            }
                            #endregion
                            #region Set Values
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);

                                if (pchkTruncateStrings.Checked && clsArticles_Groups.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                    strValue = ZallaFen.StringUtilities.Truncate(strValue, clsArticles_Groups.FieldMaxLength(strTargetColumnName));

                                clsArticles_Groups.FieldValSet(strTargetColumnName, strValue);
                            }
                            lblInfo.Text = clsArticles_Groups.ParamString.StringWithoutFieldNames;
                            #endregion

                            // The same clsArticles_Groups object serves all rows; apart from
                            // EditMode, nothing in this branch clears it between rows.
                            InsertArticleGroup(clsArticles_Groups, test);
                            break;
                        case "Accounts":
                            if (clsAccounts == null)
                                clsAccounts = (ZenlaVik.Tables.Accounts)mclsTarget;

                            clsAccounts.EditMode = ZallaFen.TableHandler.enuEditModes.None;
                            #region Check for Edit/Add
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                // SourceIndex is a position in the source row, such as 2 for the
                                // third column, not a column name, so reordering the Access
                                // table's columns changes which value is read.
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        #region Update and Add
                                        case 0:
                                            if (clsAccounts.Read(strValue))
                                            {
                                                clsAccounts.Edit();
                                            }
                                            else
                                            {
                                                clsAccounts.Add();
                                            }
                                            break;
                                        #endregion
                                        #region Add Only (new Records)
                                        case 1:
                                            clsAccounts.Add();
                                            break;
                                        #endregion
                                    }
                                    break;
                                }
                            }
                            if (clsAccounts.EditMode == ZallaFen.TableHandler.enuEditModes.None)
                            {
                                clsAccounts.Add();
                            }
                            #endregion
                            #region Set Values
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                // A DBNull in the SourceIndex column makes Convert.ToInt32 throw,
                                // which ends the whole run through the catch.
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);

                                if (pchkTruncateStrings.Checked && clsAccounts.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                    strValue = ZallaFen.StringUtilities.Truncate(strValue, clsAccounts.FieldMaxLength(strTargetColumnName));

                                clsAccounts.FieldValSet(strTargetColumnName, strValue);
                            }
                            lblInfo.Text = clsAccounts.ParamString.StringWithoutFieldNames;
                            #endregion

                            InsertAccounts(clsAccounts, test);
                            break;
                        case "Articles_Types":
                            if (clsArticles_Types == null)
                                clsArticles_Types = (ZenlaVik.Tables.Articles_Types)mclsTarget;

                            clsArticles_Types.EditMode = ZallaFen.TableHandler.enuEditModes.None;
                            #region Check for Edit/Add
                            // The check pass reads the cell of every mapping until it meets "ID"
                            // and writes nothing, yet a bad SourceIndex met here still throws
                            // before any value is set.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        #region Update and Add
                                        case 0:
                                            if (clsArticles_Types.Read(strValue))
                                            {
                                                clsArticles_Types.Edit();
                                            }
                                            else
                                            {
                                                clsArticles_Types.Add();
                                            }
                                            break;
                                        #endregion
                                        #region Add Only (new Records)
                                        case 1:
                                            clsArticles_Types.Add();
                                            break;
                                        #endregion
                                    }
                                    break;
                                }
                            }
                            if (clsArticles_Types.EditMode == ZallaFen.TableHandler.enuEditModes.None)
                            {
                                clsArticles_Types.Add();
                            }
                            #endregion
                            #region Set Values
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);

                                if (pchkTruncateStrings.Checked && clsArticles_Types.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                    strValue = ZallaFen.StringUtilities.Truncate(strValue, clsArticles_Types.FieldMaxLength(strTargetColumnName));

                                clsArticles_Types.FieldValSet(strTargetColumnName, strValue);
                            }
                            lblInfo.Text = clsArticles_Types.ParamString.StringWithoutFieldNames;
                            #endregion

                            InsertArticleType(clsArticles_Types, test);
                            break;
                        case "Articles_Assemblies":
                            if (clsArticles_Assemblies == null)
                                clsArticles_Assemblies = (ZenlaVik.Tables.Articles_Assemblies)mclsTarget;

                            #region Set Values
                            // Unlike the keyed types, assemblies are never looked up by ID and
                            // their EditMode is not reset per row. A new record is added unless
                            // the object is still in Edit mode, and that mode carries over from
                            // the previous row.
                            if (clsArticles_Assemblies.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                            {
                                clsArticles_Assemblies.Add();
                            }
                            // There is no header or detail split here: every mapping, whatever its
                            // name, goes to the assembly record.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);

                                if (pchkTruncateStrings.Checked && clsArticles_Assemblies.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                    strValue = ZallaFen.StringUtilities.Truncate(strValue, clsArticles_Assemblies.FieldMaxLength(strTargetColumnName));

                                clsArticles_Assemblies.FieldValSet(strTargetColumnName, strValue);
                            }
                            lblInfo.Text = clsArticles_Assemblies.ParamString.StringWithoutFieldNames;
                            #endregion

                            InsertAssembly(clsArticles_Assemblies, test);
                            break;
                        case "LogBook_Driver":
                            if (clsLogBook_Driver == null)
                                clsLogBook_Driver = (ZenlaVik.Tables.LogBook_Driver)mclsTarget;

                            // Same rule as assemblies: there is no ID lookup, and a row is added
                            // unless the object is still in Edit mode from earlier use.
                            if (clsLogBook_Driver.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                            {
                                clsLogBook_Driver.Add();
                            }
                            #region Set Values
                            // Every mapping goes to the logbook record itself, with no key check
                            // and no subrecord.
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);

                                if (pchkTruncateStrings.Checked && clsLogBook_Driver.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                    strValue = ZallaFen.StringUtilities.Truncate(strValue, clsLogBook_Driver.FieldMaxLength(strTargetColumnName));

                                clsLogBook_Driver.FieldValSet(strTargetColumnName, strValue);
                            }
                            #endregion

                            // This branch, like Vouchers and Employees_WorkingTimes, never sets
                            // lblInfo, so during such a pass the label keeps whatever text it had
                            // before.
                            InsertLogBook(clsLogBook_Driver, test);
                            break;
                        case "Vouchers":
                            if (clsVouchers == null)
                                clsVouchers = (ZenlaVik.Tables.Vouchers)mclsTarget;

                            // Vouchers follow the unkeyed rule: add unless already in Edit mode,
                            // with no lookup by ID.
                            if (clsVouchers.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                            {
                                clsVouchers.Add();
                            }
                            #region Set Values
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);

                                if (pchkTruncateStrings.Checked && clsVouchers.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                    strValue = ZallaFen.StringUtilities.Truncate(strValue, clsVouchers.FieldMaxLength(strTargetColumnName));

                                clsVouchers.FieldValSet(strTargetColumnName, strValue);
                            }
                            #endregion

                            // No label update here either; the voucher goes to InsertVoucher as
                            // soon as all mappings are set.
                            InsertVoucher(clsVouchers, test);
                            break;
                        case "Employees_WorkingTimes":
                            if (clsWorkingTimes == null)
                                clsWorkingTimes = (ZenlaVik.Tables.Employees_WorkingTimes)mclsTarget;

                            // Working times follow the unkeyed rule: add unless already in Edit
                            // mode, with no lookup by ID.
                            if (clsWorkingTimes.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                            {
                                clsWorkingTimes.Add();
                            }
                            #region Set Values
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);

                                if (pchkTruncateStrings.Checked && clsWorkingTimes.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                    strValue = ZallaFen.StringUtilities.Truncate(strValue, clsWorkingTimes.FieldMaxLength(strTargetColumnName));

                                clsWorkingTimes.FieldValSet(strTargetColumnName, strValue);
                            }
                            #endregion

                            // Working times are handed over straight after their fields are set,
                            // with no label update in between.
                            InsertWorkingTimes(clsWorkingTimes, test);
                            break;
                        case "PriceLists":
                            if (clsPricelist == null)
                                clsPricelist = (ZenlaVik.Tables.PriceLists)mclsTarget;

                            clsPricelist.EditMode = ZallaFen.TableHandler.enuEditModes.None;
                            #region Check for Edit/Add
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();

                                if (strTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        #region Update and Add
                                        case 0:
                                            // Price lists use the same "ID" key as articles; the
                                            // "Description" mapping plays no part in the lookup.
                                            if (clsPricelist.Read(strValue))
                                            {
                                                clsPricelist.Edit();
                                            }
                                            else
                                            {
                                                clsPricelist.Add();
                                            }
                                            break;
                                        #endregion
                                        #region Add Only (new Records)
                                        case 1:
                                            clsPricelist.Add();
                                            break;
                                        #endregion
                                    }
                                    break;
                                }
                            }
                            if (clsPricelist.EditMode == ZallaFen.TableHandler.enuEditModes.None)
                            {
                                clsPricelist.Add();
                            }
                            #endregion
                            #region Set Values
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);

                                // For price lists only "ID" and "Description" belong to the header
                                // record. Every other mapped column is written to the Details
                                // subrecord.
                                if (strTargetColumnName != "ID" && strTargetColumnName != "Description")
                                {
                                    // A detail row is added only when Details is not in Edit mode,
                                    // so several detail columns of one source row can share one
                                    // detail record.
                                    if (clsPricelist.Details.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                                        clsPricelist.Details.Add();

                                    if (pchkTruncateStrings.Checked && clsPricelist.Details.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                        strValue = ZallaFen.StringUtilities.Truncate(strValue, clsPricelist.Details.FieldMaxLength(strTargetColumnName));

                                    // Detail values are truncated against the detail table's field
                                    // lengths, not the header's.
                                    clsPricelist.Details.FieldValSet(strTargetColumnName, strValue);
                                }
                                else
                                {
                                    if (pchkTruncateStrings.Checked && clsPricelist.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                        strValue = ZallaFen.StringUtilities.Truncate(strValue, clsPricelist.FieldMaxLength(strTargetColumnName));

                                    // With mappings ID, Description, Price and Unit, only ID and
                                    // Description are written here; Price and Unit went to Details
                                    // above.
                                    clsPricelist.FieldValSet(strTargetColumnName, strValue);
                                }
                            }
                            lblInfo.Text = clsPricelist.ParamString.StringWithoutFieldNames;
                            #endregion

                            // The price list goes over with its header values and whatever Details
                            // now holds.
                            InsertPricelist(clsPricelist, test);
                            break;
                        case "Adress_Contacts":
                            if (clsContact == null)
                                clsContact = (ZenlaVik.Tables.Adress_Contacts)mclsTarget;

                            // Contacts imported directly follow the unkeyed rule: add unless
                            // already in Edit mode.
                            if (clsContact.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                            {
                                clsContact.Add();
                            }
                            #region Set Values
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);

                                if (pchkTruncateStrings.Checked && clsContact.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                    strValue = ZallaFen.StringUtilities.Truncate(strValue, clsContact.FieldMaxLength(strTargetColumnName));

                                // Every mapping is set on the contact directly; unlike the address
                                // import, Surname and Forename need no redirection here.
                                clsContact.FieldValSet(strTargetColumnName, strValue);
                            }
                            lblInfo.Text = clsContact.ParamString.StringWithoutFieldNames;
                            #endregion

                            // The contact is passed on its own; no address object takes part in
                            // this branch.
                            InsertContact(clsContact, test);

                            break;
                        case "Objects":
                            if (clsObject == null)
                                clsObject = (ZenlaVik.Tables.Objects)mclsTarget;

                            clsObject.EditMode = ZallaFen.TableHandler.enuEditModes.None;
                            #region Check for Edit/Add 
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();

                                // Objects are keyed by "IdDoc" rather than "ID". This column
                                // drives the update-or-add decision below.
                                if (strTargetColumnName == "IdDoc")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        #region Update and Add
                                        case 0:
                                            // The key passed to Read is the raw "IdDoc" cell. A
                                            // mapping to "ID" plays no part in the lookup and,
                                            // since it is not on the list below, is written to
                                            // Details.
                                            if (clsObject.Read(strValue))
                                            {
                                                clsObject.Edit();
                                            }
                                            else
                                            {
                                                clsObject.Add();
                                            }
                                            break;
                                        #endregion
                                        #region Add Only (new Records)
                                        case 1:
                                            clsObject.Add();
                                            break;
                                        #endregion
                                    }
                                    break;
                                }
                            }
                            if (clsObject.EditMode == ZallaFen.TableHandler.enuEditModes.None)
                            {
                                clsObject.Add();
                            }
                            #endregion
                            // Columns named here are written to the object header; all other
                            // mapped columns go to the object's Details subrecord. The list is
                            // rebuilt for every row.
                            List<string> exclusionsList = new List<string>();
                            // Contains compares exactly and with case, so a mapping to
                            // "objectname" is not matched by this list and is written to Details.
                            exclusionsList.AddRange(new string[] { "IdDoc", "IdAdress", "ObjectName", "ObjectNumber", "ObjectFreeTextField1", "ObjectFreeTextField2", "ObjectFreeTextField3",
                                                                   "LocationIdCountry", "ObjectFreeTextField4", "ObjectFreeTextField5", "LocationIdAdress",
                                                                   "LocationAdress1", "LocationAdress2", "LocationStreet", "LocationZip", "LocationCity", "ObjectIdObjectType"});
                            #region Set Values
                            foreach (DataRow dr in mdtCombinations.Rows)
                            {
                                int iSourceIndex = Convert.ToInt32(dr["SourceIndex"]);
                                string strTargetColumnName = dr["TargetColumnName"].ToString();
                                string strValue = dt.Rows[i][iSourceIndex].ToString();
                                if (EvaluateFormula(dr, strValue) != strValue && EvaluateFormula(dr, strValue) != "")
                                    strValue = EvaluateFormula(dr, strValue);
                                // Example: mappings IdDoc, ObjectName and Serial send IdDoc and
                                // ObjectName to the object header and Serial to Details.
                                if (!exclusionsList.Contains(strTargetColumnName))
                                {
                                    // A detail row is added only when Details is not in Edit mode,
                                    // matching the rule used for price list details.
                                    if (clsObject.Details.EditMode != ZallaFen.TableHandler.enuEditModes.Edit)
                                        clsObject.Details.Add();

                                    if (pchkTruncateStrings.Checked && clsObject.Details.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                        strValue = ZallaFen.StringUtilities.Truncate(strValue, clsObject.Details.FieldMaxLength(strTargetColumnName));

                                    clsObject.Details.FieldValSet(strTargetColumnName, strValue);
                                }
                                else
                                {
                                    // Excluded columns split three ways: free text fields are
                                    // renamed, the object type is remapped, and the rest are
                                    // written under their own name.
                                    if (!strTargetColumnName.Contains("FreeTextField"))
                                    {
                                        // The source-side name "ObjectIdObjectType" maps to the
                                        // header field "IdObjectType". This value is written
                                        // without the truncation check.
                                        if (strTargetColumnName == "ObjectIdObjectType")
                                        {
                                            clsObject.FieldValSet("IdObjectType", strValue);
                                        }
                                        else
                                        {
                                            if (pchkTruncateStrings.Checked && clsObject.FieldDataType(strTargetColumnName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                                strValue = ZallaFen.StringUtilities.Truncate(strValue, clsObject.FieldMaxLength(strTargetColumnName));

                                            // Names such as "IdDoc", "IdAdress" and "LocationCity"
                                            // are written to the header unchanged, with truncation
                                            // checked against the header field.
                                            clsObject.FieldValSet(strTargetColumnName, strValue);
                                        }
                                    }
                                    else
                                    {
                                        // Free text fields drop the "Object" prefix to match the
                                        // header field name, for example "ObjectFreeTextField3"
                                        // becomes "FreeTextField3". Replace removes every
                                        // occurrence of "Object" in the name, not just the leading
                                        // one.
                                        string strFieldDataName = strTargetColumnName.Replace("Object", "");
                                        // Truncation looks up the renamed field, so the type and
                                        // maximum length come from "FreeTextField3", not from the
                                        // mapping's own name.
                                        if (pchkTruncateStrings.Checked && clsObject.FieldDataType(strFieldDataName) == ZallaFen.DataTypes.enuSDTypeCodes.Str)
                                            strValue = ZallaFen.StringUtilities.Truncate(strValue, clsObject.FieldMaxLength(strFieldDataName));

                                        clsObject.FieldValSet(strFieldDataName, strValue);
                                    }
                                }
                            }
                            lblInfo.Text = clsObject.ParamString.StringWithoutFieldNames;
                            #endregion

                            // The object goes over with its header and Details values and the test
                            // flag.
                            InsertObject(clsObject, test);
                            break;

                        default:
                            break;
                    }
                    // Runs once per processed row, after the step above.
                    progressBar1.Position = miRows;
                }

                // Normal end of the pass. The finally block still runs after this return, and
                // mbIsRunning is still true, so the summary has no cancel line.
                return;
            }
            catch (System.Exception ex)
            {
                // Exceptions are shown to the user and not rethrown, so callers cannot see that
                // the import stopped early.
                mclsAppSettings.ExHandler.ShowException(ex);
                // After the error box the finally block shows the summary too, so the user sees
                // the counts reached up to the failing row.
                return;
            }
            finally
            {
                // The per-record text is cleared on every exit, including runs that stopped before
                // the first row.
                lblInfo.Text = "";
                // miRecordsRead counts every row the loop reached, including rows whose target
                // type matched no case. This method only resets miRecordsProcessed and never
                // increments it.
                string strInfo = string.Concat("Gelesen      : ", miRecordsRead.ToString(), "\nVerarbeitet : ", miRecordsProcessed.ToString());
                // Declining the confirmation returns before mbIsRunning is set and before the
                // counters are reset, so when the flag was false the summary shows the previous
                // run's counts plus the cancel line. A run that throws after the flag was set gets
                // no cancel line.
                if (!mbIsRunning)
                    strInfo += "\n\n" + mclsAppSettings.Translate("Verarbeitung wurde abgebrochen !");
                // Cleared before the message box, so the form no longer reports a running import
                // while the summary is open.
                mbIsRunning = false;
                // Only the cancel text goes through Translate; the "Gelesen" and "Verarbeitet"
                // labels are shown as written. The box waits for OK before the method returns.
                ZallaFen.SDMessageBox.Show(strInfo, mclsAppSettings.AppDisplayName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
    }
}
