/*
 * Provides the editing actions for a privacy relation record and its four kinds of child entries:
 * data categories, recipient addresses, documentation entries (the movements grid) and linked
 * external files. The add actions first save a still-unsaved parent with RecordUpdate and reopen
 * it with RecordEdit. They then append a child row to the table object held by
 * mclsPrivacyRelation, link it through sRelationID, show a modal dialog and refill the matching
 * grid only when the dialog reports OK. The edit, copy and delete actions read the child by the
 * IdAuto of the focused grid row, act on it, then refill the grid. CancelEdit and ChangesUpdated
 * decide whether the user may leave edit mode, and every method reports exceptions through
 * ExHandler.ShowException instead of throwing.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenlaVik
{
    public partial class frmPrivacy_Relations : XtraForm
    {
        /// <summary>
        /// Removes the focused attachment row from the database and then, if the user agrees, also
        /// removes the file it points to; nothing happens without a loaded relation and a focused
        /// row (CurrentRowExternal of -1).
        /// </summary>
        private void DeleteExternalFile()
        {
            try
            {
                if (!mclsPrivacyRelation.IsNothing && CurrentRowExternal != -1)
                {
                    string sIdAuto;
                    ZenlaVik.Tables.FileAttachments objRecord = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);
                    sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    objRecord.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.ShowError);
                    // The full path is built before Delete so it can still be used once the
                    // attachment row is gone; AddSlashToPath with true makes sure a separator sits
                    // between folder and file name.
                    string sFilename = ZallaFen.Routines.AddSlashToPath(objRecord.FilePath.ToString(), true) + objRecord.FileName.ToString();
                    if (objRecord.Delete(true))
                    {
                        // The grid is refilled right after the database delete, so the row
                        // disappears even if the user keeps the file on disk.
                        FillGrid(mclsPrivacyRelation.IdAuto.ToString());
                        // The prompt, which asks whether the file should also be deleted from the
                        // file system, only appears when the file still exists.
                        if (System.IO.File.Exists(sFilename))
                        {
                            if (mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == DialogResult.Yes)
                            {
                                System.IO.File.Delete(sFilename);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Appends a data category to the current relation. A relation whose IdAuto is empty or "0"
        /// has not been saved yet, so it is stored first; if that save fails the add is abandoned.
        /// </summary>
        private void AddDataType()
        {
            try
            {
                if (!mclsPrivacyRelation.IsNothing)
                {
                    // is it a new record?
                    if (string.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsPrivacyRelation.IdAuto)) || ZallaFen.DataHandler.CString(mclsPrivacyRelation.IdAuto) == "0")
                    {
                        if (!RecordUpdate())
                        {
                            return;
                        }
                        // RecordEdit puts the just-saved parent back into edit mode so the user
                        // can keep working on it after the child is added.
                        RecordEdit();
                    }

                    ZenlaVik.Tables.Privacy_DataTypes objRecord = mclsPrivacyRelation.DataTypesRecords;

                    // create a new record
                    objRecord.Add();
                    // The child is tied to the parent through sRelationID, not through the IdAuto
                    // checked above.
                    objRecord.IdAutoPrivacy = sRelationID;

                    // let the user edit it
                    bool bEdited = false;
                    using (var dlg = new frmPrivacy_DataTypes(mclsAppSettings, objRecord))
                    {
                        dlg.ShowDialog();
                        // mbOkClicked is read inside the using block because the dialog is
                        // disposed when the block ends; a cancelled dialog leaves the grid as it
                        // was.
                        bEdited = dlg.mbOkClicked;
                    }
                    if (bEdited)
                    {
                        FillGridDataTypes(sRelationID);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Appends a recipient address to the current relation, following the same
        /// save-parent-first, add, dialog and refresh sequence as AddDataType.
        /// </summary>
        private void AddAdress()
        {
            try
            {
                if (!mclsPrivacyRelation.IsNothing)
                {
                    // is it a new record?
                    if (string.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsPrivacyRelation.IdAuto)) || ZallaFen.DataHandler.CString(mclsPrivacyRelation.IdAuto) == "0")
                    {
                        if (!RecordUpdate())
                        {
                            return;
                        }
                        RecordEdit();
                    }

                    ZenlaVik.Tables.Privacy_Recipients objRecord = mclsPrivacyRelation.Recipients;

                    // create a new record
                    objRecord.Add();
                    objRecord.IdAutoPrivacy = sRelationID;

                    // let the user edit it
                    bool bEdited = false;
                    using (var dlg = new frmPrivacy_Recipients(mclsAppSettings, objRecord))
                    {
                        dlg.ShowDialog();
                        bEdited = dlg.mbOkClicked;
                    }
                    if (bEdited)
                    {
                        FillGridAdresses(sRelationID);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Appends a documentation entry to the current relation, with the same save-parent-first
        /// sequence as the other add actions.
        /// </summary>
        private void AddMovement()
        {
            try
            {
                if (!mclsPrivacyRelation.IsNothing)
                {
                    // is it a new record?
                    if (string.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsPrivacyRelation.IdAuto)) || ZallaFen.DataHandler.CString(mclsPrivacyRelation.IdAuto) == "0")
                    {
                        if (!RecordUpdate())
                        {
                            return;
                        }
                        RecordEdit();
                    }

                    ZenlaVik.Tables.Privacy_Documentation objRecord = mclsPrivacyRelation.Documentation;

                    // create a new record
                    objRecord.Add();
                    objRecord.IdAutoPrivacy = sRelationID;
                    // The new entry defaults to today's date, with no time part.
                    objRecord.WorkingDate = System.DateTime.Today;

                    // Admins may pick any employee in the dialog; for every other user the entry
                    // is preset to their own user id.
                    if (!mclsAppSettings.UserIsAdmin)
                    {
                        objRecord.IdEmployee = mclsAppSettings.UserId;
                    }

                    // let the user edit it
                    bool bEdited = false;
                    using (var dlg = new frmPrivacy_Documentation(mclsAppSettings, objRecord))
                    {
                        dlg.ShowDialog();
                        bEdited = dlg.mbOkClicked;
                    }
                    if (bEdited)
                    {
                        FillGridMovements(sRelationID);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the focused data category in its dialog. Edit is only called on the child while
        /// the parent itself is in an edit mode; otherwise the dialog receives the record without
        /// Edit having been called.
        /// </summary>
        private void EditDataType()
        {
            try
            {
                if (CurrentRowDataTypes != -1 && !mclsPrivacyRelation.IsNothing)
                {
                    string sIdAuto;
                    sIdAuto = GridViewDataTypes.GetFocusedRowCellValue("IdAuto").ToString();

                    if (mclsPrivacyRelation.DataTypesRecords.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.ShowError))
                    {
                        if (mclsPrivacyRelation.EditMode != ZallaFen.TableHandler.enuEditModes.None)
                        {
                            mclsPrivacyRelation.DataTypesRecords.Edit();
                        }

                        // let the user edit it
                        bool bEdited = false;
                        using (var dlg = new frmPrivacy_DataTypes(mclsAppSettings, mclsPrivacyRelation.DataTypesRecords))
                        {
                            dlg.ShowDialog();
                            bEdited = dlg.mbOkClicked;
                        }
                        if (bEdited)
                        {
                            FillGridDataTypes(sRelationID);
                            // After the refill, SearchRow looks up the edited IdAuto in column 0
                            // of the grid and SelectRow moves the focus back to it, so the user
                            // stays on the row just changed.
                            ZallaFen.SDGridHelper.SelectRow(grdDataTypes, ZallaFen.SDGridHelper.SearchRow(grdDataTypes, 0, ZallaFen.DataHandler.CInt(sIdAuto)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the focused recipient address in its dialog, with the same edit-mode rule and
        /// re-selection as EditDataType.
        /// </summary>
        private void EditAdress()
        {
            try
            {
                if (CurrentRowAdress != -1 && !mclsPrivacyRelation.IsNothing)
                {
                    string sIdAuto;
                    sIdAuto = GridViewAdresses.GetFocusedRowCellValue("IdAuto").ToString();

                    if (mclsPrivacyRelation.Recipients.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.ShowError))
                    {
                        if (mclsPrivacyRelation.EditMode != ZallaFen.TableHandler.enuEditModes.None)
                        {
                            mclsPrivacyRelation.Recipients.Edit();
                        }

                        // let the user edit it
                        bool bEdited = false;
                        using (var dlg = new frmPrivacy_Recipients(mclsAppSettings, mclsPrivacyRelation.Recipients))
                        {
                            dlg.ShowDialog();
                            bEdited = dlg.mbOkClicked;
                        }
                        if (bEdited)
                        {
                            FillGridAdresses(sRelationID);
                            ZallaFen.SDGridHelper.SelectRow(grdAdresses, ZallaFen.SDGridHelper.SearchRow(grdAdresses, 0, ZallaFen.DataHandler.CInt(sIdAuto)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Duplicates the focused data category, together with its links to constants, as a new
        /// saved record, then opens the copy for editing.
        /// </summary>
        private void CopyDataType()
        {
            try
            {
                if (CurrentRowDataTypes != -1 && !mclsPrivacyRelation.IsNothing)
                {
                    string sIdAuto;
                    sIdAuto = GridViewDataTypes.GetFocusedRowCellValue("IdAuto").ToString();

                    if (mclsPrivacyRelation.DataTypesRecords.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.ShowError))
                    {
                        if (mclsPrivacyRelation.EditMode != ZallaFen.TableHandler.enuEditModes.None)
                        {
                            mclsPrivacyRelation.DataTypesRecords.Edit();
                        }
                        // The user confirms the copy by name; the prompt shows the Fieldname of
                        // the source category.
                        if (mclsAppSettings.DisplayDialog("Wollen Sie die aktuelle Datenkategorie [" + mclsPrivacyRelation.DataTypesRecords.Fieldname.ToString() + "] kopieren ?") == DialogResult.Yes)
                        {
                            var objRecordNew = new ZenlaVik.Tables.Privacy_DataTypes(mclsAppSettings.Connection);

                            objRecordNew.Add();
                            // The new record takes the source record's dataRow before its first
                            // Update, so the copy starts with the source's values.
                            objRecordNew.dataRow = mclsPrivacyRelation.DataTypesRecords.dataRow;

                            objRecordNew.Update();
                            // MaxId gives the id of the row just inserted; from here on sIdAuto
                            // refers to the copy and no longer to the source.
                            sIdAuto = objRecordNew.MaxId.ToString();

                            // copy all relations
                            System.Data.DataTable objTable = mclsPrivacyRelation.DataTypesRecords.Relations.Query("tblPrivacy_DataTypes", "class", mclsPrivacyRelation.DataTypesRecords.IdAuto.ToString(), "tblConstants", "IdAuto", "", ZallaFen.ExHandler.enuExHandling.ShowError);
                            for (int cnt = 0; cnt < objTable.Rows.Count; cnt++)
                            {
                                objRecordNew.Relations.Add();
                                objRecordNew.Relations.dataRow = objTable.Rows[cnt];
                                objRecordNew.Relations.SourceId = sIdAuto;
                                objRecordNew.Relations.Update();
                            }

                            // let the user edit it
                            bool bEdited = false;

                            // The copy is re-read by its new id and put into edit mode so the
                            // dialog edits the saved copy. The copy and its relations are already
                            // stored at this point, so cancelling the dialog keeps them and only
                            // skips the grid refresh.
                            objRecordNew.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.ShowError);
                            objRecordNew.Edit();

                            using (var dlg = new frmPrivacy_DataTypes(mclsAppSettings, objRecordNew))
                            {
                                dlg.ShowDialog();
                                bEdited = dlg.mbOkClicked;
                            }
                            if (bEdited)
                            {
                                FillGridDataTypes(sRelationID);
                                ZallaFen.SDGridHelper.SelectRow(grdDataTypes, ZallaFen.SDGridHelper.SearchRow(grdDataTypes, 0, ZallaFen.DataHandler.CInt(sIdAuto)));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Deletes the focused data category; the grid is refilled only when both the read and the
        /// delete succeed.
        /// </summary>
        private void DeleteDataType()
        {
            try
            {
                if (!mclsPrivacyRelation.IsNothing && CurrentRowDataTypes != -1)
                {
                    string sIdAuto;
                    sIdAuto = GridViewDataTypes.GetFocusedRowCellValue("IdAuto").ToString();

                    // The && makes Delete depend on a successful Read, so a failed read can never
                    // delete whichever record was loaded before.
                    if (mclsPrivacyRelation.DataTypesRecords.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.ShowError) &&
                        mclsPrivacyRelation.DataTypesRecords.Delete(true))
                    {
                        FillGridDataTypes(sRelationID);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Deletes the focused recipient address with the same read-then-delete rule as
        /// DeleteDataType.
        /// </summary>
        private void DeleteAdress()
        {
            try
            {
                if (!mclsPrivacyRelation.IsNothing && CurrentRowAdress != -1)
                {
                    string sIdAuto;
                    sIdAuto = GridViewAdresses.GetFocusedRowCellValue("IdAuto").ToString();

                    if (mclsPrivacyRelation.Recipients.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.ShowError) &&
                        mclsPrivacyRelation.Recipients.Delete(true))
                    {
                        FillGridAdresses(sRelationID);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the focused documentation entry in its dialog, with the same edit-mode rule and
        /// re-selection as EditDataType.
        /// </summary>
        private void EditMovement()
        {
            try
            {
                if (CurrentRowDocumentation != -1 && !mclsPrivacyRelation.IsNothing)
                {
                    string sIdAuto;
                    sIdAuto = GridViewMovements.GetFocusedRowCellValue("IdAuto").ToString();

                    if (mclsPrivacyRelation.Documentation.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.ShowError))
                    {
                        if (mclsPrivacyRelation.EditMode != ZallaFen.TableHandler.enuEditModes.None)
                        {
                            mclsPrivacyRelation.Documentation.Edit();
                        }

                        // let the user edit it
                        bool bEdited = false;
                        using (var dlg = new frmPrivacy_Documentation(mclsAppSettings, mclsPrivacyRelation.Documentation))
                        {
                            dlg.ShowDialog();
                            bEdited = dlg.mbOkClicked;
                        }
                        if (bEdited)
                        {
                            FillGridMovements(sRelationID);
                            ZallaFen.SDGridHelper.SelectRow(grdMovements, ZallaFen.SDGridHelper.SearchRow(grdMovements, 0, ZallaFen.DataHandler.CInt(sIdAuto)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Deletes the focused documentation entry with the same read-then-delete rule as
        /// DeleteDataType.
        /// </summary>
        private void DeleteMovement()
        {
            try
            {
                if (!mclsPrivacyRelation.IsNothing && CurrentRowDocumentation != -1)
                {
                    string sIdAuto;
                    sIdAuto = GridViewMovements.GetFocusedRowCellValue("IdAuto").ToString();

                    if (mclsPrivacyRelation.Documentation.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.ShowError) &&
                        mclsPrivacyRelation.Documentation.Delete(true))
                    {
                        FillGridMovements(sRelationID);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Lets the user pick one or more files and links each one to the current relation as an
        /// attachment. The relation is saved first if it is still new, because the links need its
        /// IdAuto.
        /// </summary>
        private void LinkExternalFiles()
        {
            try
            {
                if (!mclsPrivacyRelation.IsNothing)
                {
                    // is it a new record?
                    if (string.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsPrivacyRelation.IdAuto)) || ZallaFen.DataHandler.CString(mclsPrivacyRelation.IdAuto) == "0")
                    {
                        if (!RecordUpdate())
                        {
                            return;
                        }
                        RecordEdit();
                    }

                    // add file to record
                    openFileDialog1.Title = "Externe Datei";
                    openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
                    openFileDialog1.CheckFileExists = true;
                    openFileDialog1.Multiselect = true;
                    // Clearing FileName stops the previous selection from being offered again when
                    // the dialog opens.
                    openFileDialog1.FileName = "";

                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
                        {
                            // Each selected file is linked through the relation's table name, the
                            // key field "IdAuto", the relation's id and the category
                            // "PrivacyRelation".
                            AppRoutines.LinkExternalFile(mclsAppSettings, mclsFileAttachments, openFileDialog1.FileNames[i],
                             mclsPrivacyRelation.Tablename, "IdAuto", mclsPrivacyRelation.IdAuto.ToString(), "PrivacyRelation");
                        }

                        FillGrid(mclsPrivacyRelation.IdAuto.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Links scanned documents to the current relation. The licence check for the document
        /// management module runs before a new relation is saved, so a refused licence leaves an
        /// unsaved record unsaved.
        /// </summary>
        private void LinkFromScanner()
        {
            try
            {
                if (mclsPrivacyRelation.IsNothing)
                {
                    return;
                }

                if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
                {
                    return;
                }

                // is it a new record?
                if (string.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsPrivacyRelation.IdAuto)) || ZallaFen.DataHandler.CString(mclsPrivacyRelation.IdAuto) == "0")
                {
                    if (!RecordUpdate())
                    {
                        return;
                    }
                    RecordEdit();
                }

                // get scanned files
                List<SDScanner.ScanFile> lstScanFiles;
                // GetScanFiles is passed the application's OpticalStyle. When it returns an empty
                // list nothing is linked and the grid is not refilled.
                lstScanFiles = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);

                if (lstScanFiles.Count > 0)
                {
                    // add scanned files to record
                    for (int i = 0; i < lstScanFiles.Count; i++)
                    {
                        AppRoutines.LinkExternalFile(mclsAppSettings, mclsFileAttachments, lstScanFiles[i], mclsPrivacyRelation.Tablename, "IdAuto", mclsPrivacyRelation.IdAuto.ToString(), "PrivacyRelation");
                    }

                    FillGrid(mclsPrivacyRelation.IdAuto.ToString());
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Loads the attachment rows of one relation into the external documents grid.
        /// </summary>
        private void FillGrid(string sIdAuto)
        {
            try
            {
                System.Data.DataSet objDataSet = new System.Data.DataSet();
                string sSql = ZenlaVik.Tables.FileAttachments.GetSqlSelect(false, mclsAppSettings.mDatabaseType);
                if (sIdAuto == "")
                {
                    // An empty id appends a condition that is never true, so the query returns an
                    // empty table with the full column set and the grid keeps its columns.
                    sSql += " WHERE 1=2";
                }
                else
                {
                    // The id is placed inside quotes with every single quote doubled, so an id
                    // such as 12'3 is sent as '12''3' and cannot end the string literal early.
                    sSql = sSql + " WHERE SourceTable='tblPrivacy_Relations' AND SourceField='IdAuto' AND SourceId='" + sIdAuto.Replace("'", "''") + "'";
                }

                ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql).Fill(objDataSet);
                // The grid is hidden while its DataSource is swapped and shown again afterwards;
                // the other fill methods use the same pattern.
                grdExternalDocuments.Visible = false;
                grdExternalDocuments.DataSource = objDataSet.Tables[0];
                grdExternalDocuments.Visible = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Binds the recipient addresses of the given relation id to the address grid; query errors
        /// are ignored here rather than shown.
        /// </summary>
        private void FillGridAdresses(string sIdAuto)
        {
            try
            {
                System.Data.DataTable objTable = mclsPrivacyRelation.Recipients.Query(ZallaFen.DataHandler.CInt(sIdAuto), ZallaFen.ExHandler.enuExHandling.Ignore);

                grdAdresses.Visible = false;
                grdAdresses.DataSource = objTable;
                grdAdresses.Visible = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Binds the data categories, including their resolved recipient columns, to the data type
        /// grid. If GetTableDataTypes returns null, null is bound.
        /// </summary>
        private void FillGridDataTypes(string sIdAuto)
        {
            try
            {
                System.Data.DataTable objTable = GetTableDataTypes(sIdAuto);

                grdDataTypes.Visible = false;
                grdDataTypes.DataSource = objTable;
                grdDataTypes.Visible = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Queries the data categories of a relation and adds two text columns to each row. For
        /// every category, its "class" relations to tblConstants are looked up and joined with ",
        /// ". DataRecipients collects each constant's Lettering and IDDataRecipients collects its
        /// Nr.
        /// </summary>
        private System.Data.DataTable GetTableDataTypes(string sIdAuto)
        {
            System.Data.DataTable objTable = null;
            try
            {
                if (sIdAuto == "")
                {
                    // With no relation id, the query runs with id 0 and no sort order.
                    objTable = mclsPrivacyRelation.DataTypesRecords.Query(0, "", ZallaFen.ExHandler.enuExHandling.Ignore);
                }
                else
                {
                    // The sort order is taken from the grid's current column sorting, so a refill
                    // keeps the order the user chose.
                    objTable = mclsPrivacyRelation.DataTypesRecords.Query(ZallaFen.DataHandler.CInt(sIdAuto), AppRoutines.GetOrderByFromGrid(grdDataTypes),
                        ZallaFen.ExHandler.enuExHandling.Ignore);
                }

                // If the query threw, objTable is still null here and null is returned. An
                // exception during the column loop instead returns the table only partly filled.
                if (objTable != null)
                {
                    System.Data.DataColumn objColumn;
                    objColumn = new System.Data.DataColumn("DataRecipients", System.Type.GetType("System.String"));
                    objTable.Columns.Add(objColumn);
                    objColumn = new System.Data.DataColumn("IDDataRecipients", System.Type.GetType("System.String"));
                    objTable.Columns.Add(objColumn);

                    foreach (System.Data.DataRow objRow in objTable.Rows)
                    {
                        string sResultString = "";
                        string sresultId = "";
                        string sIdAutoClass = ZallaFen.DataHandler.CString(objRow["IdAuto"]);
                        System.Data.DataTable objTableClass;

                        objTableClass = mclsPrivacyRelation.DataTypesRecords.Relations.Query(mclsPrivacyRelation.DataTypesRecords.Tablename, "class", sIdAutoClass, "tblConstants", "IdAuto", "", ZallaFen.ExHandler.enuExHandling.Ignore);

                        for (int i = 0; i < objTableClass.Rows.Count; i++)
                        {
                            // The separator is added before the lookup, so unresolved entries are
                            // separated as well. Example: relations to constants A (Nr 1) and B
                            // (Nr 2) give "A, B" and "1, 2".
                            if (!string.IsNullOrEmpty(sResultString))
                            {
                                sResultString += ", ";
                            }

                            if (!string.IsNullOrEmpty(sresultId))
                            {
                                sresultId += ", ";
                            }

                            if (mclsPrivacyRelation.DataTypesRecords.Constants.Read(objTableClass.Rows[i]["TargetId"].ToString(), ZallaFen.ExHandler.enuExHandling.Ignore))
                            {
                                sResultString += mclsPrivacyRelation.DataTypesRecords.Constants.Lettering.ToString();
                                sresultId += mclsPrivacyRelation.DataTypesRecords.Constants.Nr.ToString();
                            }
                            else
                            {
                                // If the constant cannot be read, the raw TargetId goes into both
                                // columns, so a missing constant shows as its id instead of
                                // vanishing from the list.
                                sResultString += objTableClass.Rows[i]["TargetId"].ToString();
                                sresultId += objTableClass.Rows[i]["TargetId"].ToString();
                            }
                        }
                        objRow["DataRecipients"] = sResultString;
                        objRow["IDDataRecipients"] = sresultId;
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return objTable;
        }

        /// <summary>
        /// Binds the documentation entries of a relation to the movements grid. An empty id is
        /// first changed to "0" before it is converted to an integer.
        /// </summary>
        private void FillGridMovements(string sIdAuto)
        {
            try
            {
                if (sIdAuto == "")
                {
                    sIdAuto = "0";
                }
                System.Data.DataTable objTable = mclsPrivacyRelation.Documentation.Query(ZallaFen.DataHandler.CInt(sIdAuto), ZallaFen.ExHandler.enuExHandling.ShowError);
                if (mclsAppSettings.ConnectionType == ZallaFen.DBConnection.SDDBConnection.DBConnectionType.MySql)
                {
                    // On MySQL connections the table goes through Transform_MySqlTable before
                    // binding; other connection types bind the query result unchanged.
                    objTable = ZallaFen.SDTableHelper.Transform_MySqlTable(objTable);
                }

                grdMovements.Visible = false;
                grdMovements.DataSource = objTable;
                grdMovements.Visible = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Ends edit mode for the relation and returns false only when the user chooses to stay in
        /// edit mode or the save fails.
        /// </summary>
        private bool CancelEdit()
        {
            bool bResult = true;
            try
            {
                if (mclsPrivacyRelation.IsUpdateable)
                {
                    // This uses the form's own IsModified, not mclsPrivacyRelation.IsModified.
                    // With unsaved changes, Yes saves and No discards; any other answer, such as
                    // Cancel, returns false and keeps editing.
                    if (IsModified)
                    {
                        DialogResult dlgResult = mclsAppSettings.ExHandler.DlgSaveChanges();
                        if (dlgResult == DialogResult.Yes)
                        {
                            bResult = RecordUpdate();
                        }
                        else if (dlgResult == DialogResult.No)
                        {
                            bResult = true;
                        }
                        else
                        {
                            bResult = false;
                        }
                    }
                    if (bResult)
                    {
                        // A record that was being appended has no stored version to fall back to,
                        // so the form fields are cleared before CancelUpdate.
                        if (mclsPrivacyRelation.EditMode == ZallaFen.TableHandler.enuEditModes.Appending)
                        {
                            FormClear();
                        }
                        mclsPrivacyRelation.CancelUpdate();
                        SwitchEditMode(false);
                    }
                }
                // When the relation is not updateable, nothing is asked and true is returned.
                return bResult;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                // On an exception the value reached so far is returned, so an error after the user
                // chose No still lets the caller continue.
                return bResult;
            }
        }

        /// <summary>
        /// Tells the caller whether it may go on: true when there is nothing to save or the save
        /// succeeded, false when the user declines to save or an error occurs.
        /// </summary>
        private bool ChangesUpdated()
        {
            try
            {
                // no update process
                if (mclsPrivacyRelation.IsNothing || !mclsPrivacyRelation.IsUpdateable)
                {
                    return true;
                }

                // nothing to save?
                if (!mclsPrivacyRelation.IsModified && mclsPrivacyRelation.EditMode == ZallaFen.TableHandler.enuEditModes.Updating)
                {
                    return true;
                }

                // first save the changes
                if (mclsAppSettings.ExHandler.DlgFirstSaveChanges() == DialogResult.Yes)
                {
                    // Only Yes saves; any other answer returns false, so the caller does not
                    // proceed until the changes are stored.
                    return RecordUpdate();
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }
    }
}
