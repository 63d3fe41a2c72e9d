/*
 * Imports a delimited text file line by line into the table object held in mclsTarget, using the
 * rows of mdtCombinations to map each source field position (SourceIndex) to a target column name
 * (TargetColumnName). For each line, the code splits it and picks a branch by the runtime class
 * name of the target. Most branches first decide between editing an existing row and adding a new
 * one, then write every mapped value, optionally rewritten by EvaluateFormula and truncated for
 * VarChar columns. Each branch then passes the object and the test flag to a per-class Insert
 * method. Addresses, price lists and objects also route some columns to a Contacts, Relations or
 * Details subtable. Progress is shown in lblInfo and progressBar1, and the finally block closes
 * the file and shows the read and processed counts, adding a cancellation note when mbIsRunning is
 * false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    public partial class frmExchangeAll2 : XtraForm
    {
        /// <summary>
        /// Runs the whole import on the UI thread. With test true, the confirmation dialog is
        /// skipped and the flag is passed on to every Insert method; with test false the user must
        /// answer Yes before the file is opened. An exception anywhere inside the try ends the run
        /// at the current line and is shown by the catch, and the finally block reports the counts
        /// in every case, including a declined or refused start.
        /// </summary>
        private void StartProcess(bool test)
        {
            // Declared outside the try so that the finally block can reach it. It stays null if
            // anything fails or returns before the file is opened, which is why the close in the
            // finally block is guarded.
            System.IO.StreamReader sr = null;

            try
            {
                // An empty mapping list means no field could be copied, so the run is refused
                // through the exception handler before the file is opened, the counters are reset
                // or mbIsRunning is set.
                if (lstCombinations.ItemCount == 0)
                {
                    mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.DataTransferNone);
                }

                // With automatic IDs checked, the start value is validated and parsed into
                // miNextId before any line is read. Convert.ToInt32 raises a FormatException for
                // text such as "abc" and an OverflowException for a value beyond the Int32 range.
                // Either one lands in the catch, so the import never starts. The text "100" gives
                // miNextId 100.
                if (pchkIdAuto.Checked)
                {
                    DataHandler.CheckValue(txtStartId.Text,
                                           DataTypes.enuSDTypeCodes.Int,
                                           1,
                                           "",
                                           ExHandler.enuExHandling.Stop);
                    miNextId = Convert.ToInt32(txtStartId.Text);
                }

                // Only a real run asks for confirmation. Declining returns from inside the try, so
                // the finally block still runs. It shows the counts left from an earlier run,
                // because the reset below has not happened yet. Since the finally block clears
                // mbIsRunning at the end of every run, the summary then carries the cancellation
                // note.
                if (!test)
                {
                    if (mclsAppSettings.ExHandler.DlgStartProcess() != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // Set only after the checks and the confirmation. The finally block reads this
                // flag to decide on the cancellation note and then clears it, so reaching this
                // line is what separates a run that started reading from one that was declined or
                // failed before the file was opened.
                mbIsRunning = true;

                // One typed reference for each supported target class. Each one starts null and is
                // assigned by casting mclsTarget on the first line that reaches its case; later
                // lines reuse the same reference. The same table object is therefore refilled and
                // handed to the Insert method once per line.
                Adress clsAdress = null;
                Articles clsArticle = null;
                Employees clsEmployee = null;
                Appointments clsAppointment = null;
                RebatGroups clsRebatGroup = null;
                Accounts clsAccounts = null;
                Articles_Groups clsArticleGroup = null;
                Articles_Types clsArticleTypes = null;
                Articles_Assemblies clsArticleAssemblies = null;
                PriceLists clsPriceList = null;
                Adress_Contacts clsContact = null;
                Objects clsObject = null;
                LogBook_Driver clsLogBook = null;
                Employees_WorkingTimes clsWorkingTimes = null;
                Vouchers clsVoucher = null;

                // Opens the file named by TextfileId with the system default encoding as the
                // fallback; this StreamReader constructor still honours a byte order mark at the
                // start of the file. The file is opened only after the checks above, so a refused
                // or declined run never opens it.
                sr = new System.IO.StreamReader(TextfileId, System.Text.Encoding.Default);

                // The counters are reset here, after the dialog, which is why a declined run
                // reports the previous values. miRecordsRead rises once per data line in the loop.
                // This method resets miRecordsProcessed but never increments it.
                miRecordsRead = 0;
                miRecordsProcessed = 0;

                // The bar runs from 0 to miRows, and PerformStep in the loop moves it one unit per
                // line read. PercentView displays the position as a percentage of that range
                // rather than as a raw count.
                progressBar1.Position = 0;
                progressBar1.Properties.Step = 1;
                progressBar1.Properties.PercentView = true;
                progressBar1.Properties.Maximum = miRows;
                progressBar1.Properties.Minimum = 0;

                string sData;
                // When the file starts with a header row, that row is read and discarded, so
                // SourceIndex values refer to data columns only. If the file is empty, this read
                // returns null and the loop below never runs, which leaves both counts at 0.
                if (FirstLineContainsFieldnames)
                {
                    sData = sr.ReadLine(); // first line contains field names
                }

                // ReadLine returns null at end of file, which ends the loop. A blank line comes
                // back as an empty string: it is counted, splits into a single empty field, and
                // then any mapping with a SourceIndex above 0 raises IndexOutOfRangeException,
                // which stops the import.
                while ((sData = sr.ReadLine()) != null)
                {
                    // The raw line is shown in lblInfo. DoEvents lets the form repaint and handle
                    // pending messages between lines, because the whole loop runs on the UI thread
                    // and the form would otherwise not update until the import ends.
                    lblInfo.Text = sData;
                    Application.DoEvents();

                    // The line is counted as read before any processing. A line that raises an
                    // exception is therefore included in the "Gelesen" (read) count shown by the
                    // finally block.
                    miRecordsRead++;
                    progressBar1.PerformStep();
                    progressBar1.Update();

                    string[] vData;
                    if (Delimiter[0].ToString() == "\t")
                    {
                        sData = sData.Replace("\r\n", "\t");
                    }
                    // Splitting keeps empty fields, so column positions stay fixed: with ';' as
                    // the delimiter, "a;;c" gives three fields with an empty second one.
                    // SourceIndex values in the mapping refer to these positions. An index past
                    // the end of a short line raises IndexOutOfRangeException, which ends the
                    // whole import in the catch.
                    vData = sData.Split(Delimiter);

                    // Dispatches on the runtime class name of mclsTarget, not on its declared
                    // type. A class name that no case lists falls into default: the line is still
                    // read and counted, but nothing is written.
                    switch (mclsTarget.GetType().Name)
                    {
                        case "Adress":
                            if (clsAdress == null) clsAdress = (Adress)mclsTarget;
                            // EditMode is cleared on every line. This lets the check after the ID
                            // pass tell whether Read, Edit or Add ran for this line, instead of
                            // seeing the mode left over from the previous line.
                            clsAdress.EditMode = TableHandler.enuEditModes.None;

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                // SourceIndex selects the split field for this mapping row.
                                // Convert.ToInt32 raises an exception if the mapping holds DBNull
                                // or non-numeric text, and that exception ends the import.
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (sTargetColumnName == "ID")
                                {
                                    // Import type 0 is update-or-insert: Read looks the value up
                                    // as an ID, a row that is found is opened with Edit, and a
                                    // missing one gets Add. Import type 1 always adds, without any
                                    // lookup. For example, in type 0 a line with ID "1005" that
                                    // already exists is edited, while "9999", if absent, is added.
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0:
                                            if (clsAdress.Read(sValue, ExHandler.enuExHandling.Ignore))
                                            {
                                                clsAdress.Edit();
                                            }
                                            else
                                            {
                                                clsAdress.Add();
                                            }
                                            break;
                                        case 1:
                                            clsAdress.Add();
                                            break;
                                    }
                                    // Leaves the foreach, so only the first mapping to ID decides
                                    // between Edit and Add. If a second mapping also targets ID,
                                    // it plays no part in this pass.
                                    break;
                                }
                            }

                            // Covers lines that reached no Read, Edit or Add above, either because
                            // no column maps to ID or because the import type is neither 0 nor 1.
                            // Each such line becomes a new address.
                            if (clsAdress.EditMode == TableHandler.enuEditModes.None)
                            {
                                clsAdress.Add();
                            }

                            // The second pass writes every mapped column, including ID. The value
                            // that chose Edit or Add is therefore also set on the row itself,
                            // after any formula and truncation.
                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                // A formula result replaces the raw value only when it differs
                                // from it and is not empty. With raw "12", a result of "12.00" is
                                // taken, while a result of "" or "12" keeps "12". An empty formula
                                // result therefore cannot blank out a field.
                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }

                                // Surname and Forename do not belong to the address table itself.
                                // They are written to the Contacts subtable, and a new contact row
                                // is started unless the contacts are already being added.
                                if (sTargetColumnName == "Surname" ||
                                    sTargetColumnName == "Forename")
                                {
                                    // Checking for Add mode means that whichever of Surname and
                                    // Forename comes first opens the contact row. The other one
                                    // then fills that same row instead of starting a second
                                    // contact.
                                    if (clsAdress.Contacts.EditMode != TableHandler.enuEditModes.Add)
                                    {
                                        clsAdress.Contacts.Add();
                                    }

                                    // Truncation for these two columns uses the Contacts table's
                                    // type and length, because the value is stored there and not
                                    // in the address table.
                                    if (pchkTruncateStrings.Checked)
                                    {
                                        if (clsAdress.Contacts.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                        {
                                            sValue = StringUtilities.Truncate(sValue, clsAdress.Contacts.FieldMaxLength(sTargetColumnName));
                                        }
                                    }
                                    clsAdress.Contacts.FieldValSet(sTargetColumnName, sValue);
                                }
                                else if (sTargetColumnName == "IdCategory") // Adressengruppe
                                {
                                    // Each IdCategory mapping adds one Relations row. That row
                                    // links this address table's "class" field to the Constants
                                    // row whose ID GenerateID builds from the key "ADRCLASS" and
                                    // the value converted by DataHandler.CInt. The value is
                                    // neither truncated nor written to the address row itself.
                                    clsAdress.Relations.Add();
                                    clsAdress.Relations.SourceTable = clsAdress.Tablename;
                                    clsAdress.Relations.SourceField = "class";
                                    clsAdress.Relations.TargetId = clsAdress.Constants.GenerateID("ADRCLASS", DataHandler.CInt(sValue));
                                    clsAdress.Relations.TargetTable = clsAdress.Constants.Tablename;
                                    clsAdress.Relations.TargetField = "ID";
                                }
                                else
                                {
                                    // Only VarChar columns are truncated, and only when the option
                                    // is checked. Values of other types reach FieldValSet
                                    // unchanged, as the text taken from the line or from the
                                    // formula.
                                    if (pchkTruncateStrings.Checked)
                                    {
                                        if (clsAdress.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                        {
                                            sValue = StringUtilities.Truncate(sValue, clsAdress.FieldMaxLength(sTargetColumnName));
                                        }
                                    }
                                    clsAdress.FieldValSet(sTargetColumnName, sValue);
                                }
                            }
                            // Passes the address, with any contact and relation rows added above,
                            // together with the test flag, to InsertAdress.
                            InsertAdress(clsAdress, test);
                            break;

                        case "Articles":
                            if (clsArticle == null) clsArticle = (Articles)mclsTarget;
                            // Articles use the same two passes as addresses but have no subtables:
                            // the mode is cleared, the ID pass chooses Edit or Add, and the second
                            // pass writes every mapped column to the article row.
                            clsArticle.EditMode = TableHandler.enuEditModes.None;

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (sTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0:
                                            // Read is called with Ignore handling, and a false
                                            // result takes the else branch, so an ID not found in
                                            // update-or-insert mode becomes a new article.
                                            if (clsArticle.Read(sValue, ExHandler.enuExHandling.Ignore))
                                            {
                                                clsArticle.Edit();
                                            }
                                            else
                                            {
                                                clsArticle.Add();
                                            }
                                            break;
                                        case 1:
                                            clsArticle.Add();
                                            break;
                                    }
                                    break;
                                }
                            }

                            // Without an ID mapping, or with an import type other than 0 or 1,
                            // each line becomes a new article.
                            if (clsArticle.EditMode == TableHandler.enuEditModes.None)
                            {
                                clsArticle.Add();
                            }

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                // The same formula rule applies to every column here: a non-empty
                                // result that differs from the raw text wins, and anything else
                                // keeps the raw field.
                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }

                                if (pchkTruncateStrings.Checked)
                                {
                                    // FieldDataType and FieldMaxLength are looked up by the mapped
                                    // column name on the article table itself, because every
                                    // article column maps straight to that table.
                                    if (clsArticle.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        sValue = StringUtilities.Truncate(sValue, clsArticle.FieldMaxLength(sTargetColumnName));
                                    }
                                }
                                clsArticle.FieldValSet(sTargetColumnName, sValue);
                            }
                            // Hands the article and the test flag to InsertArticle once per line,
                            // so each data line produces one call.
                            InsertArticle(clsArticle, test);
                            break;

                        case "Employees":
                            if (clsEmployee == null) clsEmployee = (Employees)mclsTarget;
                            // Employees follow the same scheme: the mode is cleared, the ID pass
                            // opens an existing row or adds one, and the second pass fills all
                            // mapped columns.
                            clsEmployee.EditMode = TableHandler.enuEditModes.None;

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                // Every mapping row, not only the ID one, indexes into vData here.
                                // A line shorter than the highest SourceIndex therefore fails in
                                // this first pass, before anything has been written for it.
                                string sValue = vData[iIndex];

                                if (sTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0:
                                            // A found ID opens the employee for Edit; otherwise
                                            // Add. Import type 1 skips the lookup and always adds.
                                            if (clsEmployee.Read(sValue, ExHandler.enuExHandling.Ignore))
                                            {
                                                clsEmployee.Edit();
                                            }
                                            else
                                            {
                                                clsEmployee.Add();
                                            }
                                            break;
                                        case 1:
                                            clsEmployee.Add();
                                            break;
                                    }
                                    break;
                                }
                            }

                            // Catches the case with no ID mapping, so a line without an ID is
                            // still stored as a new employee and not dropped.
                            if (clsEmployee.EditMode == TableHandler.enuEditModes.None)
                            {
                                clsEmployee.Add();
                            }

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                // EvaluateFormula receives the mapping row and the raw field. Its
                                // result is used only when it is non-empty and differs from the
                                // raw value.
                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }

                                if (pchkTruncateStrings.Checked)
                                {
                                    // VarChar columns are cut to the employee table's
                                    // FieldMaxLength when the option is checked.
                                    if (clsEmployee.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        sValue = StringUtilities.Truncate(sValue, clsEmployee.FieldMaxLength(sTargetColumnName));
                                    }
                                }
                                clsEmployee.FieldValSet(sTargetColumnName, sValue);
                            }
                            // Passes the filled employee and the test flag to InsertEmployee.
                            InsertEmployee(clsEmployee, test);
                            break;

                        case "Appointments":
                            if (clsAppointment == null) clsAppointment = (Appointments)mclsTarget;
                            // Appointments repeat the same pattern. Resetting EditMode here is
                            // what makes the None check after the ID pass meaningful for each
                            // line.
                            clsAppointment.EditMode = TableHandler.enuEditModes.None;

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (sTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0:
                                            // In update-or-insert mode the ID text is looked up as
                                            // it stands, after no formula or truncation, because
                                            // this pass reads the raw field before the second pass
                                            // rewrites it.
                                            if (clsAppointment.Read(sValue, ExHandler.enuExHandling.Ignore))
                                            {
                                                clsAppointment.Edit();
                                            }
                                            else
                                            {
                                                clsAppointment.Add();
                                            }
                                            break;
                                        case 1:
                                            // Import type 1 adds even when the ID already exists,
                                            // so what happens to a duplicate ID is left to the
                                            // table object and InsertAppointment.
                                            clsAppointment.Add();
                                            break;
                                    }
                                    break;
                                }
                            }

                            // Without an ID mapping, each line becomes a new appointment.
                            if (clsAppointment.EditMode == TableHandler.enuEditModes.None)
                            {
                                clsAppointment.Add();
                            }

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                // A formula result of "" is ignored, and the raw field is written
                                // instead.
                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }

                                if (pchkTruncateStrings.Checked)
                                {
                                    // Truncation applies only to VarChar columns of the
                                    // appointment table.
                                    if (clsAppointment.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        sValue = StringUtilities.Truncate(sValue, clsAppointment.FieldMaxLength(sTargetColumnName));
                                    }
                                }
                                clsAppointment.FieldValSet(sTargetColumnName, sValue);
                            }
                            // Passes the appointment and the test flag to InsertAppointment.
                            InsertAppointment(clsAppointment, test);
                            break;

                        case "RebatGroups":
                            if (clsRebatGroup == null) clsRebatGroup = (RebatGroups)mclsTarget;
                            // Rebate groups use the same mode reset, ID pass and fill pass as the
                            // cases above.
                            clsRebatGroup.EditMode = TableHandler.enuEditModes.None;

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (sTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0:
                                            // A found ID opens the rebate group for Edit; an
                                            // unknown one leads to Add.
                                            if (clsRebatGroup.Read(sValue, ExHandler.enuExHandling.Ignore))
                                            {
                                                clsRebatGroup.Edit();
                                            }
                                            else
                                            {
                                                clsRebatGroup.Add();
                                            }
                                            break;
                                        case 1:
                                            clsRebatGroup.Add();
                                            break;
                                    }
                                    break;
                                }
                            }

                            // Lines without an ID mapping always add a new rebate group.
                            if (clsRebatGroup.EditMode == TableHandler.enuEditModes.None)
                            {
                                clsRebatGroup.Add();
                            }

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                // The formula rule matches the other cases: the raw value is
                                // replaced only by a different, non-empty result.
                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }

                                if (pchkTruncateStrings.Checked)
                                {
                                    if (clsRebatGroup.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        sValue = StringUtilities.Truncate(sValue, clsRebatGroup.FieldMaxLength(sTargetColumnName));
                                    }
                                }
                                clsRebatGroup.FieldValSet(sTargetColumnName, sValue);
                            }
                            // Passes the rebate group and the test flag to InsertRebatGroup.
                            InsertRebatGroup(clsRebatGroup, test);
                            break;

                        case "Articles_Groups":
                            if (clsArticleGroup == null) clsArticleGroup = (Articles_Groups)mclsTarget;
                            // Article groups follow the same pattern: clear the mode, choose Edit
                            // or Add from the ID, then write every mapped column.
                            clsArticleGroup.EditMode = TableHandler.enuEditModes.None;

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (sTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0:
                                            // In update-or-insert mode an existing article group
                                            // is edited; otherwise one is added.
                                            if (clsArticleGroup.Read(sValue, ExHandler.enuExHandling.Ignore))
                                            {
                                                clsArticleGroup.Edit();
                                            }
                                            else
                                            {
                                                clsArticleGroup.Add();
                                            }
                                            break;
                                        case 1:
                                            clsArticleGroup.Add();
                                            break;
                                    }
                                    break;
                                }
                            }

                            // A new article group is added when the ID pass opened nothing.
                            if (clsArticleGroup.EditMode == TableHandler.enuEditModes.None)
                            {
                                clsArticleGroup.Add();
                            }

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }

                                // VarChar columns are cut to the article group table's field
                                // length when the option is checked.
                                if (pchkTruncateStrings.Checked)
                                {
                                    if (clsArticleGroup.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        sValue = StringUtilities.Truncate(sValue, clsArticleGroup.FieldMaxLength(sTargetColumnName));
                                    }
                                }
                                clsArticleGroup.FieldValSet(sTargetColumnName, sValue);
                            }
                            // Passes the article group and the test flag to InsertArticleGroup.
                            InsertArticleGroup(clsArticleGroup, test);
                            break;

                        case "Accounts":
                            if (clsAccounts == null) clsAccounts = (Accounts)mclsTarget;
                            // Accounts use the same two passes, and EditMode is cleared so that
                            // the ID pass alone decides the mode for this line.
                            clsAccounts.EditMode = TableHandler.enuEditModes.None;

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (sTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0:
                                            // An account found by its ID text is edited; a missing
                                            // one is added.
                                            if (clsAccounts.Read(sValue, ExHandler.enuExHandling.Ignore))
                                            {
                                                clsAccounts.Edit();
                                            }
                                            else
                                            {
                                                clsAccounts.Add();
                                            }
                                            break;
                                        case 1:
                                            clsAccounts.Add();
                                            break;
                                    }
                                    break;
                                }
                            }

                            // Without an ID mapping, each line adds a new account.
                            if (clsAccounts.EditMode == TableHandler.enuEditModes.None)
                            {
                                clsAccounts.Add();
                            }

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                // Formula results replace the raw field only when they are
                                // non-empty and differ from it.
                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }

                                if (pchkTruncateStrings.Checked)
                                {
                                    if (clsAccounts.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        sValue = StringUtilities.Truncate(sValue, clsAccounts.FieldMaxLength(sTargetColumnName));
                                    }
                                }
                                clsAccounts.FieldValSet(sTargetColumnName, sValue);
                            }
                            // Passes the account and the test flag to InsertAccounts.
                            InsertAccounts(clsAccounts, test);
                            break;

                        case "Articles_Types":
                            if (clsArticleTypes == null) clsArticleTypes = (Articles_Types)mclsTarget;
                            // Article types follow the same mode reset, ID pass and fill pass.
                            clsArticleTypes.EditMode = TableHandler.enuEditModes.None;

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (sTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0:
                                            // In update-or-insert mode an existing article type is
                                            // edited; otherwise one is added.
                                            if (clsArticleTypes.Read(sValue, ExHandler.enuExHandling.Ignore))
                                            {
                                                clsArticleTypes.Edit();
                                            }
                                            else
                                            {
                                                clsArticleTypes.Add();
                                            }
                                            break;
                                        case 1:
                                            clsArticleTypes.Add();
                                            break;
                                    }
                                    break;
                                }
                            }

                            // A line without an ID mapping becomes a new article type.
                            if (clsArticleTypes.EditMode == TableHandler.enuEditModes.None)
                            {
                                clsArticleTypes.Add();
                            }

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }

                                if (pchkTruncateStrings.Checked)
                                {
                                    if (clsArticleTypes.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        sValue = StringUtilities.Truncate(sValue, clsArticleTypes.FieldMaxLength(sTargetColumnName));
                                    }
                                }
                                clsArticleTypes.FieldValSet(sTargetColumnName, sValue);
                            }
                            // Passes the article type and the test flag to InsertArticleType.
                            InsertArticleType(clsArticleTypes, test);
                            break;

                        // Assemblies, LogBook_Driver, Vouchers, Employees_WorkingTimes and
                        // Adress_Contacts have no ID pass and do not reset EditMode. A new row is
                        // added unless one is already being added; after the Insert method's
                        // Update the object is in EditModeUpdate, so each line adds its own row.
                        case "Articles_Assemblies":
                            if (clsArticleAssemblies == null) clsArticleAssemblies = (Articles_Assemblies)mclsTarget;

                            if (clsArticleAssemblies.EditMode != TableHandler.enuEditModes.Add)
                            {
                                clsArticleAssemblies.Add();
                            }

                            // There is no ID lookup here, so a line carrying an existing ID in its
                            // mapped columns is still written into the newly added row rather than
                            // editing the stored one.
                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }

                                if (pchkTruncateStrings.Checked)
                                {
                                    if (clsArticleAssemblies.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        sValue = StringUtilities.Truncate(sValue, clsArticleAssemblies.FieldMaxLength(sTargetColumnName));
                                    }
                                }
                                clsArticleAssemblies.FieldValSet(sTargetColumnName, sValue);
                            }
                            // Passes the assembly row and the test flag to InsertAssembly.
                            InsertAssembly(clsArticleAssemblies, test);
                            break;

                        case "LogBook_Driver":
                            if (clsLogBook == null) clsLogBook = (LogBook_Driver)mclsTarget;

                            // A line opens a new log book row unless the object is still in Add
                            // mode, and every mapped column is then written to that one row.
                            if (clsLogBook.EditMode != TableHandler.enuEditModes.Add)
                            {
                                clsLogBook.Add();
                            }

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();
                                string sValue = vData[iIndex];
                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }

                                if (pchkTruncateStrings.Checked)
                                {
                                    if (clsLogBook.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        sValue = StringUtilities.Truncate(sValue, clsLogBook.FieldMaxLength(sTargetColumnName));
                                    }
                                }
                                clsLogBook.FieldValSet(sTargetColumnName, sValue);
                            }
                            // Passes the log book row and the test flag to InsertLogBook.
                            InsertLogBook(clsLogBook, test);
                            break;

                        case "Vouchers":
                            if (clsVoucher == null) clsVoucher = (Vouchers)mclsTarget;

                            // Vouchers have no ID pass either; each line fills the row that is
                            // currently being added.
                            if (clsVoucher.EditMode != TableHandler.enuEditModes.Add)
                            {
                                clsVoucher.Add();
                            }

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();
                                string sValue = vData[iIndex];
                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }

                                if (pchkTruncateStrings.Checked)
                                {
                                    if (clsVoucher.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        sValue = StringUtilities.Truncate(sValue, clsVoucher.FieldMaxLength(sTargetColumnName));
                                    }
                                }
                                clsVoucher.FieldValSet(sTargetColumnName, sValue);
                            }
                            // Passes the voucher and the test flag to InsertVoucher.
                            InsertVoucher(clsVoucher, test);
                            break;

                        case "Employees_WorkingTimes":
                            if (clsWorkingTimes == null) clsWorkingTimes = (Employees_WorkingTimes)mclsTarget;

                            // Working times, like the cases above without an ID pass, are always
                            // written as added rows and are never looked up for editing.
                            if (clsWorkingTimes.EditMode != TableHandler.enuEditModes.Add)
                            {
                                clsWorkingTimes.Add();
                            }

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }

                                if (pchkTruncateStrings.Checked)
                                {
                                    if (clsWorkingTimes.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        sValue = StringUtilities.Truncate(sValue, clsWorkingTimes.FieldMaxLength(sTargetColumnName));
                                    }
                                }
                                clsWorkingTimes.FieldValSet(sTargetColumnName, sValue);
                            }
                            // Passes the working time row and the test flag to InsertWorkingTimes.
                            InsertWorkingTimes(clsWorkingTimes, test);
                            break;

                        case "PriceLists":
                            if (clsPriceList == null) clsPriceList = (PriceLists)mclsTarget;
                            // Price lists clear the mode and run the ID pass like the main tables.
                            // Their second pass, however, splits the columns between the header
                            // row and a Details row.
                            clsPriceList.EditMode = TableHandler.enuEditModes.None;

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (sTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0:
                                            // An existing price list found by its ID is opened for
                                            // Edit, so detail rows from this line are added
                                            // beneath it; otherwise a new price list is added.
                                            if (clsPriceList.Read(sValue, ExHandler.enuExHandling.Ignore))
                                            {
                                                clsPriceList.Edit();
                                            }
                                            else
                                            {
                                                clsPriceList.Add();
                                            }
                                            break;
                                        case 1:
                                            clsPriceList.Add();
                                            break;
                                    }
                                    break;
                                }
                            }

                            // Without an ID mapping, each line starts a new price list header.
                            if (clsPriceList.EditMode == TableHandler.enuEditModes.None)
                            {
                                clsPriceList.Add();
                            }

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }

                                // Any column other than ID or Description starts a new detail row
                                // unless the details are already being added, and its truncation
                                // uses the detail table's field definition.
                                if (sTargetColumnName != "ID" &&
                                    sTargetColumnName != "Description")
                                {
                                    // For a mapping of ID, Description and, for example, Price,
                                    // the ID and Description go to the price list itself, while
                                    // Price opens one detail row that any further detail columns
                                    // on the same line then fill.
                                    if (clsPriceList.Details.EditMode != TableHandler.enuEditModes.Add)
                                    {
                                        clsPriceList.Details.Add();
                                    }

                                    if (pchkTruncateStrings.Checked)
                                    {
                                        if (clsPriceList.Details.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                        {
                                            sValue = StringUtilities.Truncate(sValue, clsPriceList.Details.FieldMaxLength(sTargetColumnName));
                                        }
                                    }
                                    clsPriceList.Details.FieldValSet(sTargetColumnName, sValue);
                                }
                                else
                                {
                                    // Only ID and Description reach this branch, and they are
                                    // checked against the price list table's own field
                                    // definitions.
                                    if (pchkTruncateStrings.Checked)
                                    {
                                        if (clsPriceList.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                        {
                                            sValue = StringUtilities.Truncate(sValue, clsPriceList.FieldMaxLength(sTargetColumnName));
                                        }
                                    }
                                    clsPriceList.FieldValSet(sTargetColumnName, sValue);
                                }
                            }
                            // Passes the price list, with its detail row, and the test flag to
                            // InsertPricelist.
                            InsertPricelist(clsPriceList, test);
                            break;

                        case "Adress_Contacts":
                            if (clsContact == null) clsContact = (Adress_Contacts)mclsTarget;

                            // Contacts imported on their own are always added; each line fills a
                            // fresh row unless the object is still in Add mode.
                            if (clsContact.EditMode != TableHandler.enuEditModes.Add)
                            {
                                clsContact.Add();
                            }

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();
                                string sValue = vData[iIndex];

                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }

                                if (pchkTruncateStrings.Checked)
                                {
                                    // Length and type come from the contacts table, because this
                                    // case writes every column there directly.
                                    if (clsContact.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                    {
                                        sValue = StringUtilities.Truncate(sValue, clsContact.FieldMaxLength(sTargetColumnName));
                                    }
                                }
                                clsContact.FieldValSet(sTargetColumnName, sValue);
                            }
                            // Passes the contact and the test flag to InsertContact.
                            InsertContact(clsContact, test);
                            break;

                        case "Objects":
                            if (clsObject == null) clsObject = (Objects)mclsTarget;
                            // Objects clear the mode and run the ID pass like the main tables.
                            // Their second pass then splits the columns between the object row and
                            // a Details row.
                            clsObject.EditMode = TableHandler.enuEditModes.None;

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (sTargetColumnName == "ID")
                                {
                                    switch (grpImportType.SelectedIndex)
                                    {
                                        case 0:
                                            // An object found by its ID text is opened for Edit;
                                            // otherwise it is added.
                                            if (clsObject.Read(sValue, ExHandler.enuExHandling.Ignore))
                                            {
                                                clsObject.Edit();
                                            }
                                            else
                                            {
                                                clsObject.Add();
                                            }
                                            break;
                                        case 1:
                                            clsObject.Add();
                                            break;
                                    }
                                    break;
                                }
                            }

                            // Without an ID mapping, each line adds a new object.
                            if (clsObject.EditMode == TableHandler.enuEditModes.None)
                            {
                                clsObject.Add();
                            }

                            // These mapping names are the columns that belong to the object row
                            // itself. Any name not in the list, including ID, is written to the
                            // Details row in the second pass.
                            List<string> ma = new List<string>();
                            ma.AddRange(new string[] {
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

                            foreach (DataRow drRow in mdtCombinations.Rows)
                            {
                                int iIndex = Convert.ToInt32(drRow["SourceIndex"]);
                                string sTargetColumnName = drRow["TargetColumnName"].ToString();

                                string sValue = vData[iIndex];

                                if (EvaluateFormula(drRow, sValue) != sValue
                                    && EvaluateFormula(drRow, sValue) != "")
                                {
                                    sValue = EvaluateFormula(drRow, sValue);
                                }
                                // Columns outside the list start a detail row unless the details
                                // are already being added, and they are checked against the
                                // detail table's field types.
                                if (!ma.Contains(sTargetColumnName))
                                {
                                    if (clsObject.Details.EditMode != TableHandler.enuEditModes.Add)
                                    {
                                        clsObject.Details.Add();
                                    }

                                    if (pchkTruncateStrings.Checked)
                                    {
                                        if (clsObject.Details.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                        {
                                            sValue = StringUtilities.Truncate(sValue, clsObject.Details.FieldMaxLength(sTargetColumnName));
                                        }
                                    }
                                    clsObject.Details.FieldValSet(sTargetColumnName, sValue);
                                }
                                else
                                {
                                    // Listed names without FreeTextField go to the object row,
                                    // either under the same name or, for ObjectIdObjectType, under
                                    // IdObjectType.
                                    if (!sTargetColumnName.Contains("FreeTextField"))
                                    {
                                        if (sTargetColumnName == "ObjectIdObjectType")
                                        {
                                            // ObjectIdObjectType is stored as IdObjectType and
                                            // skips truncation, so its value is set exactly as it
                                            // came from the line or from the formula.
                                            clsObject.FieldValSet("IdObjectType", sValue);
                                        }
                                        else
                                        {
                                            if (pchkTruncateStrings.Checked)
                                            {
                                                if (clsObject.FieldDataType(sTargetColumnName) == DataTypes.enuSDTypeCodes.VarChar)
                                                {
                                                    sValue = StringUtilities.Truncate(sValue, clsObject.FieldMaxLength(sTargetColumnName));
                                                }
                                            }
                                            clsObject.FieldValSet(sTargetColumnName, sValue);
                                        }
                                    }
                                    else // FreeTextField enthalten im Feldnamen
                                    {
                                        // Removes every occurrence of "Object" from the mapping
                                        // name to get the object row's column:
                                        // "ObjectFreeTextField3" becomes "FreeTextField3".
                                        // Truncation and FieldValSet then use that shortened name.
                                        string sFieldTarget = sTargetColumnName.Replace("Object", "");

                                        if (pchkTruncateStrings.Checked)
                                        {
                                            if (clsObject.FieldDataType(sFieldTarget) == DataTypes.enuSDTypeCodes.VarChar)
                                            {
                                                sValue = StringUtilities.Truncate(sValue, clsObject.FieldMaxLength(sFieldTarget));
                                            }
                                        }
                                        clsObject.FieldValSet(sFieldTarget, sValue);
                                    }
                                }
                            }
                            // Passes the object, with any detail row, and the test flag to
                            // InsertObject.
                            InsertObject(clsObject, test);
                            break;
                        // A target class with no case falls through here: the line has been read
                        // and counted, but nothing is stored.
                        default:
                            break;
                    }
                    progressBar1.Position = miRows;
                }
            }
            catch (Exception oEx)
            {
                // Shows any exception raised while checking, opening or importing, and returns.
                // The finally block still runs afterwards, so the counts up to the failing line
                // are reported.
                mclsAppSettings.ExHandler.ShowException(oEx);
                return;
            }
            finally
            {
                // The reader is closed whether the loop finished, failed or never started; it is
                // null when the run ended before the file was opened.
                if (sr != null)
                    sr.Close();

                // Clears the last line shown during the import.
                lblInfo.Text = "";

                // The summary gives the lines read and miRecordsProcessed ("Gelesen" means read,
                // "Verarbeitet" means processed) as they stand when the run ends.
                string str = "Gelesen      : " + miRecordsRead.ToString() + "\n" +
                             "Verarbeitet : " + miRecordsProcessed.ToString();
                // mbIsRunning is false here only when the run ended before the flag was set: a
                // refused start, a declined dialog or an invalid start ID. In those cases the
                // translated cancellation note is appended.
                if (!mbIsRunning) { str = str + "\n\n" + mclsAppSettings.Translate("Verarbeitung wurde abgebrochen !"); }

                // Cleared before the message box so that the next run starts from false, which the
                // cancellation check above depends on.
                mbIsRunning = false;
                // The summary box is shown at the end of every call, including declined and failed
                // runs.
                SDMessageBox.Show(str,
                                  mclsAppSettings.AppDisplayName,
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Information);
            }
        }
    }
}
