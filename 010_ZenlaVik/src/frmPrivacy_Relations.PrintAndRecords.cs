/*
 * Prints a privacy relation record into a report template and runs the record lifecycle around it:
 * read and display, edit, copy, copy to another company, delete, save, search and address lookup.
 * Most commands share one pattern: load the record through ReadAndDisplayRecord when
 * mclsPrivacyRelation.IsNothing is set, stop unless ChangesUpdated allows it, then act on the
 * shared mclsPrivacyRelation object. sRelationID holds the id of the displayed record;
 * RecordDisplay rewrites it, and the grid fillers and ReadAndDisplayRecord read it. Print fills
 * single fields through a ParamString and four template detail tables (ids 1000 to 4000) through
 * PrintRecords. SwitchEditMode flips the buttons between view mode and edit mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;
using TXTextControl;
using DataHandler = ZallaFen.DataHandler;
using ExHandling = ZallaFen.ExHandler.enuExHandling;

namespace ZenlaVik;

public partial class frmPrivacy_Relations : XtraForm
{
    /// <summary>
    /// Fills a fresh report editor with the current record and its related tables. When bPreview is
    /// false the document is printed and the editor disposed; when it is true the editor is shown
    /// and stays open for the user.
    /// </summary>
    private void Print(bool bPreview)
    {
        // Declared outside the try so the catch block can dispose a half-built editor.
        frmReportsEditor frmSDReportsEditorAdressPrint = null;
        // Holds the editor's own window state so the preview can restore it after the form was
        // minimized and hidden while being filled.
        var iPreviewWindowState = System.Windows.Forms.FormWindowState.Normal;
        try
        {
            // Without a loaded record there is nothing to print, and no editor is created.
            if (mclsPrivacyRelation.IsNothing) return;
            frmSDReportsEditorAdressPrint = new frmReportsEditor(mclsAppSettings, "priv_doc", "?");
            // The constructor can leave the editor already disposed; printing then stops silently.
            if (frmSDReportsEditorAdressPrint.IsDisposed) return;
            iPreviewWindowState = frmSDReportsEditorAdressPrint.WindowState;
            frmSDReportsEditorAdressPrint.Text = Text;
            frmSDReportsEditorAdressPrint.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            //Allow this form to be visible on top of it
            frmSDReportsEditorAdressPrint.Show();
            // Show is called first so the window exists, then it is hidden while the template is
            // loaded and filled.
            frmSDReportsEditorAdressPrint.Visible = false;
            //Load document template
            frmSDReportsEditorAdressPrint.TemplateLoad();

            // The wait cursor is reset in the finally block, so it clears on both success and
            // error.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            //Print Documents
            //----------------------------
            var serverTextControl1 = frmSDReportsEditorAdressPrint.SDTextControl.ServerControl;

            // Null when the template has no header; the loop below then makes a single pass.
            var headerFooter1 = serverTextControl1.HeadersAndFooters.GetItem(HeaderFooterType.Header);

            var dDateNow = default(DateTime);
            dDateNow = DateTime.Now;

            // Built from the record's serialized parameter string; lookup values below are added
            // to it before it is pushed into the document in one call.
            var sParamString = new ParamString(mclsPrivacyRelation.ParamString.String);

            var bHeaderActivated = false;
            // Writes fields 99 and 110 first inside the header, then in the body. With a header
            // present: pass 1 activates it and sets both fields there, then deactivates it and
            // sets it to null; pass 2 finds it null and sets the fields in the body, which ends
            // the loop. With no header, or when Activate fails, only the body pass runs.
            while (!bHeaderActivated)
            {
                if (headerFooter1 != null && !headerFooter1.Activate()) headerFooter1 = null;

                // Field 99 gets the timestamp taken once above, so header and body show the same
                // value.
                frmSDReportsEditorAdressPrint.SDTextControl.FieldTextSetF(serverTextControl1, 99, dDateNow);
                frmSDReportsEditorAdressPrint.SDTextControl.FieldTextSet(serverTextControl1, 110,
                    frmSDReportsEditorAdressPrint.TemplateName);

                if (headerFooter1 != null)
                {
                    headerFooter1.Deactivate();
                    headerFooter1 = null;
                }
                else
                {
                    bHeaderActivated = true;
                }
            }

            // These keys are blanked first. If a lookup below fails or is skipped, the field
            // prints empty and no value left from the record's parameter string shows through.
            sParamString.SetValue("CompanyName1", "");
            sParamString.SetValue("CompanyName2", "");
            sParamString.SetValue("Zip", "");
            sParamString.SetValue("City", "");
            sParamString.SetValue("IdContactDescription", "");
            sParamString.SetValue("IdContact2Description", "");
            sParamString.SetValue("Employee", "");
            sParamString.SetValue("Employee2", "");

            // Address and contact lookups run only when the record carries an address id.
            if (mclsPrivacyRelation.IdAdress.ToString() != "")
            {
                // Unlike the contact and employee reads, which use Resume, this read uses
                // ExHandling.Throw, so a failing address read ends the whole print in the catch
                // block.
                if (mclsAdress.Read(mclsPrivacyRelation.IdAdress.ToString(), ExHandling.Throw))
                {
                    sParamString.SetValue("CompanyName1", mclsAdress.CompanyName1);
                    sParamString.SetValue("CompanyName2", mclsAdress.CompanyName2);
                    sParamString.SetValue("Zip", mclsAdress.Zip);
                    sParamString.SetValue("City", mclsAdress.City);
                }

                // Both contacts are read through the same mclsAdress.Contacts object, so each
                // description is taken right after its own read, before the next read overwrites
                // the fields.
                if (mclsAdress.Contacts.Read(mclsPrivacyRelation.IdContact.ToString(), ExHandling.Resume))
                    sParamString.SetValue("IdContactDescription",
                        mclsAdress.Contacts.Surname + ", " + mclsAdress.Contacts.Forename);

                if (mclsAdress.Contacts.Read(mclsPrivacyRelation.IdContact2.ToString(), ExHandling.Resume))
                    sParamString.SetValue("IdContact2Description",
                        mclsAdress.Contacts.Surname + ", " + mclsAdress.Contacts.Forename);
            }

            // The contract type is looked up among the PRIVCONTRACT constants by its integer
            // value; when it is not found the description is set empty.
            if (mclsAppSettings.Constants.Read("PRIVCONTRACT",
                    DataHandler.CInt(mclsPrivacyRelation.TypeOfContract), ExHandling.Resume))
                sParamString.SetValue("TypeOfContractDescription", mclsAppSettings.Constants.Lettering);
            else
                sParamString.SetValue("TypeOfContractDescription", "");

            if (mclsAppSettings.Employees.Read(mclsPrivacyRelation.IdEmployee.ToString(), ExHandling.Resume))
                sParamString.SetValue("Employee",
                    mclsAppSettings.Employees.Surname + ", " + mclsAppSettings.Employees.Forename);

            if (mclsAppSettings.Employees.Read(mclsPrivacyRelation.IdEmployee2.ToString(), ExHandling.Resume))
                sParamString.SetValue("Employee2",
                    mclsAppSettings.Employees.Surname + ", " + mclsAppSettings.Employees.Forename);

            // The boolean flags print as their translated text form, not as raw True/False.
            sParamString.SetValue("HasSensibleDatas",
                mclsAppSettings.Translate(mclsPrivacyRelation.HasSensibleDatas.ToString()));
            sParamString.SetValue("IsTransmittedOutsideEU",
                mclsAppSettings.Translate(mclsPrivacyRelation.IsTransmittedOutsideEU.ToString()));

            SDTextControlFunctions.FieldTextSet(serverTextControl1,
                AppRoutines.CParamString2TxParamString(sParamString));

            // Four result sets feed the four template tables: data types into 1000, file
            // attachments into 2000, documentation into 3000 and recipients into 4000.
            DataTable dt1 = GetTableDataTypes(sRelationID);

            var dt2 = mclsFileAttachments.Query("tblPrivacy_Relations", "IdAuto",
                sRelationID, ExHandling.Throw);

            var dt3 = mclsPrivacyRelation.Documentation.Query(DataHandler.CInt(sRelationID), ExHandling.Throw);

            var dt4 = mclsPrivacyRelation.Recipients.Query(DataHandler.CInt(sRelationID), ExHandling.Throw);

            IList arrPosDatasAttachments = new ArrayList();
            IList arrPosDatasMovements = new ArrayList();
            IList arrPosDatasRecipients = new ArrayList();

            Dictionary<string, TxControlDataField> dicFieldsAttachments = null;

            Dictionary<string, TxControlDataField> dicFieldsMovements = null;

            Dictionary<string, TxControlDataField> dicFieldsRecipients = null;

            Dictionary<int, List<TxControlDataField>> dicFieldInfos2 = null;

            Dictionary<int, List<TxControlDataField>> dicFieldInfos3 = null;

            Dictionary<int, List<TxControlDataField>> dicFieldInfos4 = null;

            // Table 1000 takes the simpler insert path in PrintRecords because it is passed no
            // field definitions; this list exists only to satisfy the ref parameter.
            IList arrPosDatasDummy = new ArrayList();

            // Table 1000 is filled before the field files for the other tables are loaded; it
            // needs no field definitions.
            if (dt1.Rows.Count > 0)
            {
                PrintRecords(dt1, 1000, frmSDReportsEditorAdressPrint.SDTextControl,
                    serverTextControl1, null, ref arrPosDatasDummy, null);

                SDTextControlFunctions.TableRowsSetPageBreak(serverTextControl1, 1000, false);
            }

            // For tables 2000, 3000 and 4000: load the field definitions from the named field
            // file, read the column layout of the template table, then clear its field row. These
            // steps run even when a table has no records, which leaves no template row behind.
            SDTextControlFunctions.FieldFileLoad("files", AppSettings.FieldsPath, ref dicFieldsAttachments);
            SDTextControlFunctions.DetailTableGetInfos(serverTextControl1, 2000, ref dicFieldsAttachments, ref dicFieldInfos2);
            SDTextControlFunctions.DetailTableFieldRowClear(serverTextControl1, 2000);

            SDTextControlFunctions.FieldFileLoad("priv_mov", AppSettings.FieldsPath, ref dicFieldsMovements);
            SDTextControlFunctions.DetailTableGetInfos(serverTextControl1, 3000, ref dicFieldsMovements, ref dicFieldInfos3);
            SDTextControlFunctions.DetailTableFieldRowClear(serverTextControl1, 3000);

            SDTextControlFunctions.FieldFileLoad("priv_rec", AppSettings.FieldsPath, ref dicFieldsRecipients);
            SDTextControlFunctions.DetailTableGetInfos(serverTextControl1, 4000, ref dicFieldsRecipients, ref dicFieldInfos4);
            SDTextControlFunctions.DetailTableFieldRowClear(serverTextControl1, 4000);

            // Rows are inserted only when the query returned any; page breaks inside table rows
            // are then turned off for that table.
            if (dt2.Rows.Count > 0)
            {
                PrintRecords(dt2, 2000, frmSDReportsEditorAdressPrint.SDTextControl,
                    serverTextControl1, dicFieldsAttachments, ref arrPosDatasAttachments, dicFieldInfos2);

                SDTextControlFunctions.TableRowsSetPageBreak(serverTextControl1, 2000, false);
            }

            if (dt3.Rows.Count > 0)
            {
                PrintRecords(dt3, 3000, frmSDReportsEditorAdressPrint.SDTextControl,
                    serverTextControl1, dicFieldsMovements, ref arrPosDatasMovements, dicFieldInfos3);

                SDTextControlFunctions.TableRowsSetPageBreak(serverTextControl1, 3000, false);
            }

            if (dt4.Rows.Count > 0)
            {
                PrintRecords(dt4, 4000, frmSDReportsEditorAdressPrint.SDTextControl,
                    serverTextControl1, dicFieldsRecipients, ref arrPosDatasRecipients, dicFieldInfos4);

                SDTextControlFunctions.TableRowsSetPageBreak(serverTextControl1,
                    4000, false);
            }

            //Make sure that the SDTextControl source is sync with the TextControl.Server which
            //could have been changed with tables etc.
            frmSDReportsEditorAdressPrint.SDTextControl.AcceptFromServerControl();
            // The generated content has just been accepted into the editor, so it is marked
            // unmodified.
            frmSDReportsEditorAdressPrint.IsModified = false;
            // Printing disposes the editor right away; the preview keeps it alive and the preview
            // window takes ownership of it.
            if (!bPreview)
            {
                frmSDReportsEditorAdressPrint.DocumentPrint(false);
                //If another preview will be shown, the report editor will be disposed on
                //close of the preview
                frmSDReportsEditorAdressPrint.Dispose();
            }
            else
            {
                // The preview opens at the start of the document, made visible again and restored
                // to the window state saved before it was minimized.
                frmSDReportsEditorAdressPrint.SDTextControl.CursorHome();
                frmSDReportsEditorAdressPrint.Visible = true;
                frmSDReportsEditorAdressPrint.WindowState = iPreviewWindowState;
            }
        }
        catch (Exception exc)
        {
            // The error is shown, and any editor already created is disposed so no hidden window
            // is left behind.
            mclsAppSettings.ExHandler.ShowException(exc);
            frmSDReportsEditorAdressPrint?.Dispose();
        }
        finally
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// Appends one detail row per DataRow to template table TableId. If the template has no such
    /// table, nothing is inserted. When DataFields or arrPosDatas is null, the editor's own
    /// DetailRowInsert is used. Otherwise the static variant gets the field definitions, the
    /// position list (by ref) and the per-column field lists collected by DetailTableGetInfos.
    /// </summary>
    private void PrintRecords(DataTable dtRecords, int TableId, SDTextControl ctlX, ServerTextControl servercontrol,
        Dictionary<string, TxControlDataField> DataFields, ref IList arrPosDatas,
        Dictionary<int, List<TxControlDataField>> lstFieldsInColumns)
    {
        try
        {
            var iProgressRecord = 0;
            var iRecords = dtRecords.Rows.Count;

            ProgressForm? oProgressForm = null;

            if (SDTextControlFunctions.DetailTableExists(servercontrol, TableId))
                for (var i = 0; i < iRecords; i++)
                {
                    // True only on the first iteration, so at most one progress form is created,
                    // and only for more than five records. For 6 records it shows and steps
                    // through "Zeile 1 von 6" to "Zeile 6 von 6".
                    if (iProgressRecord == 0 && iRecords > 5)
                    {
                        oProgressForm = new ProgressForm("Drucke Daten...", "", iRecords, 9f);
                        oProgressForm.Show();
                    }

                    // Each row becomes a parameter string built from that row, converted to the
                    // text control's format for the insert.
                    var sParamString = ParamString.FromDataRow(dtRecords.Rows[i]);

                    if (DataFields == null || arrPosDatas == null)
                        ctlX.DetailRowInsert(servercontrol, i, AppRoutines.CParamString2TxParamString(sParamString),
                            false, SDTextControl.enuExHandling.ThrowLater);
                    else
                        SDTextControlFunctions.DetailRowInsert(servercontrol, i,
                            AppRoutines.CParamString2TxParamString(sParamString), SDTextControl.enuExHandling.ThrowLater,
                            TableId, DataFields, ref arrPosDatas, null, false, true,
                            lstFieldsInColumns);

                    iProgressRecord++;
                    oProgressForm?.StepAndStatus("Zeile " + iProgressRecord + " von " + iRecords);
                }

            // Null when five or fewer records were printed or the table was missing, so nothing is
            // closed then.
            oProgressForm?.CloseAndDispose();
        }
        catch (Exception exc)
        {
            throw exc;
        }
    }

    /// <summary>
    /// Drops any pending edit, marks the form as having no record, clears all controls and reloads
    /// the four grids for id "0", then shows the plain title in view mode. Exceptions are
    /// swallowed.
    /// </summary>
    private void FormClear()
    {
        try
        {
            mclsPrivacyRelation.CancelUpdate();

            mclsPrivacyRelation.IsNothing = true;

            ScreenHandler.ControlClear(this);

            FillGrid("0");
            FillGridDataTypes("0");
            FillGridMovements("0");
            FillGridAdresses("0");

            FormDisplayTitle();
            SwitchEditMode(false);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Builds the caption from the translated base text. With a loaded record it appends brackets
    /// that hold DescriptionLine1. A new record gets empty brackets, e.g. "Verfahrensverzeichnis
    /// []".
    /// </summary>
    private void FormDisplayTitle()
    {
        var sText = mclsAppSettings.Translate("Verfahrensverzeichnis");

        if (!mclsPrivacyRelation.IsNothing)
        {
            sText = sText + " [";
            if (mclsPrivacyRelation.EditMode != TableHandler.enuEditModes.NewRecord)
                sText = sText + mclsPrivacyRelation.DescriptionLine1;

            sText = sText + "]";
        }

        Text = sText;
    }

    /// <summary>
    /// Deletes the current record after ChangesUpdated allows it; the form is cleared only when
    /// DeleteX reports that the record was deleted.
    /// </summary>
    private void RecordDelete()
    {
        try
        {
            if (mclsPrivacyRelation.IsNothing)
                ReadAndDisplayRecord(ExHandling.Throw);
            if (!ChangesUpdated()) return;
            var bDeleted = mclsPrivacyRelation.DeleteX(true);

            if (bDeleted) FormClear();
        }
        catch (Exception exc)
        {
            mclsAppSettings.ExHandler.ShowException(exc);
        }
    }

    /// <summary>
    /// Edit mode is switched off, the record is put into edit state, then edit mode is switched on.
    /// IsModified is reset last, so the form starts this edit with no pending changes.
    /// </summary>
    private void RecordEdit()
    {
        try
        {
            if (mclsPrivacyRelation.IsNothing)
                ReadAndDisplayRecord(ExHandling.Throw);
            if (!ChangesUpdated()) return;
            SwitchEditMode(false);
            mclsPrivacyRelation.Edit();
            SwitchEditMode(true);
            IsModified = false;
        }
        catch (Exception exc)
        {
            mclsAppSettings.ExHandler.ShowException(exc);
        }
    }

    /// <summary>
    /// After confirmation, Copy returns the new record's id. It becomes sRelationID, so the copy,
    /// not the source, is displayed afterwards.
    /// </summary>
    private void RecordCopy()
    {
        try
        {
            if (mclsPrivacyRelation.IsNothing)
                ReadAndDisplayRecord(ExHandling.Throw);
            if (!ChangesUpdated()) return;

            SwitchEditMode(false);

            var sMessage = "Wollen Sie das aktuelle Verfahren [" +
                           mclsPrivacyRelation.DescriptionLine1 + "] kopieren ?";
            var iDialogResult = mclsAppSettings.DisplayDialog(sMessage);
            if (iDialogResult == System.Windows.Forms.DialogResult.Yes)
            {
                var iNewId = mclsPrivacyRelation.Copy();
                sRelationID = iNewId.ToString();
                ReadAndDisplayRecord(ExHandling.Throw);
            }
        }
        catch (Exception exc)
        {
            mclsAppSettings.ExHandler.ShowException(exc);
        }
    }

    /// <summary>
    /// Copies the current record into another company chosen from a list of companies, with the
    /// current company as the default. The copy is read back, given the chosen IdCompany and saved.
    /// sRelationID is never changed here, so the closing ReadAndDisplayRecord shows the source
    /// record again, not the copy.
    /// </summary>
    private void RecordCopyToCompany()
    {
        try
        {
            if (mclsPrivacyRelation.IsNothing)
                ReadAndDisplayRecord(ExHandling.Throw);
            if (!ChangesUpdated()) return;

            SwitchEditMode(false);

            var dtCompanies = mclsAppSettings.Companies.DataTable();

            var inpResult = frmInputBox.Show("Wählen Sie einen Mandanten aus:", "Verfahren kopieren",
                mclsAppSettings.IdCompany.ToString(), inputBox_Validating, dtCompanies, "Nr", "Lettering");

            if (!inpResult.OK) return;

            // The typed or chosen value is used as a number in the filter; when no company has
            // that Nr, the user is told and nothing is copied.
            var rowSelected = dtCompanies.Select("Nr=" + inpResult.Text);
            if (rowSelected.Length == 0)
            {
                mclsAppSettings.DisplayMessage("Kein gültiger Mandant gewählt !");
                return;
            }

            var sMessage = "Wollen Sie das aktuelle Verfahren [" +
                           mclsPrivacyRelation.DescriptionLine1 + "] auf Mandant: " +
                           DataHandler.CString(rowSelected[0]["Lettering"]) + " kopieren ?";
            var iDialogResult = mclsAppSettings.DisplayDialog(sMessage);
            if (iDialogResult == System.Windows.Forms.DialogResult.Yes)
            {
                var iNewId = mclsPrivacyRelation.Copy();
                mclsPrivacyRelation.Read(iNewId.ToString(), ExHandling.Throw);
                mclsPrivacyRelation.Edit();
                mclsPrivacyRelation.IdCompany = inpResult.Text;
                mclsPrivacyRelation.Update();

                // Set after Update so the shared object no longer counts as being edited.
                mclsPrivacyRelation.EditMode = TableHandler.enuEditModes.None;

                mclsAppSettings.DisplayMessage("Das Verfahren wurde erfolgreich auf Mandant: " +
                                               DataHandler.CString(rowSelected[0]["Lettering"]) + " kopiert.");

                // The shared object still holds the copy's values; its company is set back to the
                // current one before the source record is read again.
                mclsPrivacyRelation.IdCompany = mclsAppSettings.IdCompany;

                ReadAndDisplayRecord(ExHandling.Throw);
            }
        }
        catch (Exception exc)
        {
            mclsAppSettings.ExHandler.ShowException(exc);
        }
    }

    /// <summary>
    /// Rejects an empty or whitespace-only choice and keeps the input box open with a message.
    /// </summary>
    private static void inputBox_Validating(object sender, InputBoxValidatingArgs e)
    {
        if (e.Text.Trim().Length == 0)
        {
            e.Cancel = true;
            e.Message = "Bitte Mandant auswählen!";
        }
    }

    /// <summary>
    /// Reads the record named by sRelationID and shows it. The inner read always throws on failure,
    /// so every error reaches the catch, where iOnEx decides how it is reported; the method then
    /// returns false.
    /// </summary>
    private bool ReadAndDisplayRecord(ExHandling iOnEx)
    {
        try
        {
            mclsPrivacyRelation.Read(sRelationID, ExHandling.Throw);
            RecordDisplay();
            mclsPrivacyRelation.IsNothing = false;
            return true;
        }
        catch (Exception exc)
        {
            mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
            return false;
        }
    }

    /// <summary>
    /// Same as the overload above, but for an explicit id. sRelationID is not set here;
    /// RecordDisplay later takes it from the record's IdAuto.
    /// </summary>
    private bool ReadAndDisplayRecord(string id, ExHandling iOnEx)
    {
        try
        {
            mclsPrivacyRelation.Read(id, ExHandling.Throw);
            RecordDisplay();
            mclsPrivacyRelation.IsNothing = false;
            return true;
        }
        catch (Exception exc)
        {
            mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
            return false;
        }
    }

    /// <summary>
    /// Pushes the loaded record into the form. For a new record sRelationID becomes "", otherwise
    /// IdAuto, and the four grids are filled with that value. Then the title, the address block and
    /// the record fields are shown.
    /// </summary>
    private bool RecordDisplay()
    {
        try
        {
            if (mclsPrivacyRelation.EditMode == TableHandler.enuEditModes.NewRecord)
                sRelationID = "";
            else
                sRelationID = mclsPrivacyRelation.IdAuto.ToString();

            FormDisplayTitle();

            ptxtIdAdress.Text = DataHandler.CString(mclsPrivacyRelation.IdAdress);
            // Resume is passed, so a missing or failing address only clears the address fields and
            // does not stop the display.
            AdressReadAndDisplay(ExHandling.Resume);

            mclsPrivacyRelation.DisplayAtForm(this);

            FillGrid(sRelationID);
            FillGridDataTypes(sRelationID);
            FillGridMovements(sRelationID);
            FillGridAdresses(sRelationID);

            // Drops any attachment selection left over from the previously shown record.
            mclsFileAttachments.IsNothing = true;

            mclsPrivacyRelation.IsNothing = false;

            return true;
        }
        catch (Exception exc)
        {
            mclsAppSettings.ExHandler.ShowException(exc);
            return false;
        }
    }

    /// <summary>
    /// In edit mode (true) only the save button and the sub-grid and address-search buttons are
    /// enabled. In view mode (false) the navigation and command buttons are enabled instead. Cancel
    /// stays enabled in both modes.
    /// </summary>
    private void SwitchEditMode(bool bAllowEdit)
    {
        try
        {
            btnCancel.Enabled = true;

            btnCheck.Enabled = bAllowEdit;
            btnEdit.Enabled = !bAllowEdit;
            btnNew.Enabled = !bAllowEdit;
            btnCopy.Enabled = !bAllowEdit;
            btnPrint.Enabled = !bAllowEdit;
            btnNext.Enabled = !bAllowEdit;
            btnPrevious.Enabled = !bAllowEdit;
            btnDelete.Enabled = !bAllowEdit;
            btnSearch.Enabled = !bAllowEdit;

            //Adress
            btnSearchAdress.Enabled = bAllowEdit;

            //Attachments
            btnDelete1.Enabled = bAllowEdit;
            btnNew1.Enabled = bAllowEdit;
            btnScanner.Enabled = bAllowEdit;
            btnEdit1.Enabled = bAllowEdit;

            //Data types
            btnDelete2.Enabled = bAllowEdit;
            btnNew2.Enabled = bAllowEdit;
            btnCopy2.Enabled = bAllowEdit;
            btnEdit2.Enabled = bAllowEdit;

            //Movements
            btnDelete3.Enabled = bAllowEdit;
            btnNew3.Enabled = bAllowEdit;
            btnEdit3.Enabled = bAllowEdit;

            //Recipients
            btnDelete4.Enabled = bAllowEdit;
            btnNew4.Enabled = bAllowEdit;
            btnEdit4.Enabled = bAllowEdit;

            ScreenHandler.SetEditMode(pnlDatas, bAllowEdit,
                mclsAppSettings.IniValues.AllowCopyInDisabledMode);

            ScreenHandler.SetEditMode(xtraTabControl1, bAllowEdit,
                mclsAppSettings.IniValues.AllowCopyInDisabledMode);

            // The address description fields stay read-only in both modes because
            // AdressReadAndDisplay fills them from the address lookup.
            ScreenHandler.SetEditMode(ptxtAdressDescriptionLine1, false,
                mclsAppSettings.IniValues.AllowCopyInDisabledMode);
            ScreenHandler.SetEditMode(ptxtAdressDescriptionLine2, false,
                mclsAppSettings.IniValues.AllowCopyInDisabledMode);

            if (bAllowEdit) ptxtId.Focus();
        }
        catch (Exception exc)
        {
            mclsAppSettings.ExHandler.ShowException(exc);
        }
    }

    /// <summary>
    /// Saves the form into the record inside a database transaction. On success it stores the
    /// resulting id in sRelationID, leaves edit mode and sets mbRecordUpdated. On failure it rolls
    /// back, restores the edit mode held before the save and returns false.
    /// </summary>
    private bool RecordUpdate()
    {
        IDbTransaction? transaction = null;
        var ioldEditMode = mclsPrivacyRelation.EditMode;
        try
        {
            // Only a new record takes its ID from the input field; an existing record keeps its
            // ID.
            if (mclsPrivacyRelation.EditMode == TableHandler.enuEditModes.NewRecord)
                mclsPrivacyRelation.ID = ptxtId.Text;

            if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                AppRoutines.DoSpellChecking(ptxtDeleteNotice, mclsAppSettings.SDSpellChecker);

            // Runs before AcceptFromForm, so form input is checked before any value reaches the
            // record object.
            ScreenHandler.CheckInput(this);

            mclsPrivacyRelation.AcceptFromForm(this);

            // Stored as a short date string in the current culture's format, not as a DateTime.
            mclsPrivacyRelation.LastUpdated = DateTime.Now.ToShortDateString();
            // Admin users are recorded as "ADMIN" instead of a user shortcut.
            if (mclsAppSettings.UserIsAdmin)
                mclsPrivacyRelation.LastUser = "ADMIN";
            else
                mclsPrivacyRelation.LastUser = mclsAppSettings.UserShortcut;

            transaction = mclsAppSettings.Connection.BeginTransaction();
            mclsPrivacyRelation.Transaction = transaction;
            mclsPrivacyRelation.Update();
            transaction.Commit();

            FormDisplayTitle();

            sRelationID = mclsPrivacyRelation.IdAuto.ToString();
            // When IdAuto still reads 0 after the save, the highest id is used as the saved
            // record's id.
            if (sRelationID == "0")
                sRelationID = mclsPrivacyRelation.MaxId.ToString();

            // Ends the record's edit state after the commit, so the saved values are what stays
            // displayed.
            mclsPrivacyRelation.CancelUpdate();

            SwitchEditMode(false);

            mbRecordUpdated = true;
            return true;
        }
        catch (Exception exc)
        {
            transaction?.Rollback();
            // Restores the mode captured before the save, so the user can correct input and save
            // again.
            mclsPrivacyRelation.EditMode = ioldEditMode;

            mclsAppSettings.ExHandler.ShowException(exc);
            return false;
        }
    }

    /// <summary>
    /// Opens the address form modally only when the address can be read; the using block disposes
    /// it after the dialog closes.
    /// </summary>
    private void ShowAdress(string sIdAdress)
    {
        try
        {
            if (mclsAdress.Read(sIdAdress, ExHandling.Resume))
                using (var ZenlaVikShowAdress = new frmAdress(mclsAppSettings))
                {
                    ZenlaVikShowAdress.mbDefaultIdAdress = sIdAdress;
                    ZenlaVikShowAdress.ShowInTaskbar = false;
                    ZenlaVikShowAdress.ShowDialog();
                }
        }
        catch (Exception exc)
        {
            mclsAppSettings.ExHandler.ShowException(exc);
        }
    }

    /// <summary>
    /// Reads the address whose id is in ptxtIdAdress, shows both company names and fills both
    /// contact combo boxes with that address's contacts. On any failure the address fields are
    /// cleared first, then the error is handled per iOnEx and false is returned.
    /// </summary>
    public bool AdressReadAndDisplay(ExHandling iOnEx)
    {
        try
        {
            var sIdAdress = ptxtIdAdress.Text;
            mclsAdress.Read(sIdAdress, ExHandling.Throw);

            ptxtAdressDescriptionLine1.Text = mclsAdress.CompanyName1.ToString();
            ptxtAdressDescriptionLine2.Text = mclsAdress.CompanyName2.ToString();


            mclsAdress.Contacts.FillListControlForeAndSurename(mclsAdress.ID.ToString(), pcbiIdContact, "");
            mclsAppSettings.TranslateSDCombiBox(pcbiIdContact);
            mclsAdress.Contacts.FillListControlForeAndSurename(mclsAdress.ID.ToString(),
                pcbiIdContact2, "");
            mclsAppSettings.TranslateSDCombiBox(pcbiIdContact2);

            return true;
        }
        catch (Exception exc)
        {
            AdressClear();
            mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
            return false;
        }
    }

    /// <summary>
    /// Empties the address names and unbinds both contact lists, so no contacts of a previous
    /// address stay selectable.
    /// </summary>
    private void AdressClear()
    {
        try
        {
            ptxtAdressDescriptionLine1.Text = "";
            ptxtAdressDescriptionLine2.Text = "";

            pcbiIdContact.DataSource = null;
            pcbiIdContact2.DataSource = null;
        }
        catch (Exception exc)
        {
            mclsAppSettings.ExHandler.ShowException(exc);
        }
    }

    /// <summary>
    /// Acts only when a row is focused in the external file grid. It reads that attachment through
    /// a separate FileAttachments instance on the same connection and shows its details dialog. The
    /// grid is reloaded only when the dialog was confirmed.
    /// </summary>
    private void DisplayExternalFileDetails()
    {
        try
        {
            if (CurrentRowExternal != -1)
            {
                var fileAttachment = new FileAttachments(mclsAppSettings.Connection);
                var sExternalFileID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

                fileAttachment.Read(sExternalFileID, ExHandling.Throw);

                bool bDataChanged = false;

                var f = new FENTEVO.frmFileAttachments_Details(AppRoutines.GetDMSSettings(mclsAppSettings), fileAttachment);
                f.ShowDialog();
                bDataChanged = f.mbOkClicked;
                f.Dispose();
                if (bDataChanged) FillGrid(mclsPrivacyRelation.IdAuto.ToString());
            }
        }
        catch (Exception exc)
        {
            mclsAppSettings.ExHandler.ShowException(exc);
        }
    }

    /// <summary>
    /// With the DMS module installed, it adds two menu items and a separator at positions 0 to 2,
    /// above the menu's existing items, and attaches strip_Opening to the menu's Opening event.
    /// </summary>
    private void CorrectContextMenue()
    {
        try
        {
            var contextMenuStrip1 = cmnAttachments;

            if (mclsAppSettings.IsDMSModulInstalled)
            {
                contextMenuStrip1.Opening += strip_Opening;

                //DMS
                var sep2 = new System.Windows.Forms.ToolStripMenuItem();
                sep2.Name = "mnu_ShowAttachment_Details";
                sep2.Text = "DMS - Dateianhang";
                sep2.Font = contextMenuStrip1.Font;
                sep2.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 128);
                sep2.Click += mnu_ShowAttachment_Details_Click;
                contextMenuStrip1.Items.Insert(0, sep2);

                //DMS
                sep2 = new System.Windows.Forms.ToolStripMenuItem();
                sep2.Name = "mnu_FreeAttachment";
                sep2.Text = "Datei freigeben";
                sep2.Font = contextMenuStrip1.Font;
                sep2.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 36);
                sep2.Click += mnu_FreeAttachment_Click;
                contextMenuStrip1.Items.Insert(1, sep2);

                //DMS
                var seperator2 = new System.Windows.Forms.ToolStripSeparator();
                seperator2.Name = "Seperator2";
                contextMenuStrip1.Items.Insert(2, seperator2);
            }
        }
        catch (Exception exc)
        {
            mclsAppSettings.ExHandler.ShowException(exc);
        }
    }

    /// <summary>
    /// Opens the search dialog modally; a null or empty selection leaves the current record
    /// unchanged.
    /// </summary>
    private void RecordSearch()
    {
        try
        {
            var ZenlaVikSpecialSearching =
                new frmPrivacy_Relations_Searching(mclsAppSettings, true);
            ZenlaVikSpecialSearching.ShowDialog();
            var sSelectedID = ZenlaVikSpecialSearching.SelectedID;
            ZenlaVikSpecialSearching.Dispose();
            if (!string.IsNullOrEmpty(sSelectedID))
            {
                sRelationID = sSelectedID;
                ReadAndDisplayRecord(ExHandling.Throw);
            }
        }
        catch (Exception exc)
        {
            mclsAppSettings.ExHandler.ShowException(exc);
        }
    }

    #region Disposer

    /// <summary>
    /// Stores the form's settings through SetIniFormValues first, for both values of disposing,
    /// then releases the components and the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        mclsAppSettings.SetIniFormValues(this);
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion
}
