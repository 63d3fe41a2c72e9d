/*
 * Builds the printed complaint report and runs the load, search, delete and save steps of the
 * complaint form. Print opens a report editor with the "complaint" template and fills its header
 * and single-value fields from the complaint, its address, its article and constant lookups. It
 * then fills the detail tables 1000 to 6000 through FillArrayLists, AddFieldsNameExtension and
 * PrintRecords, and removes the detail field rows. The record routines move data between
 * mclsComplaint and the form controls, and delete and update run inside a connection transaction
 * that is rolled back when an exception reaches their catch. The context menu routines point the
 * grid layout menu items at handlers that find the grid from the menu's source control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors.Repository;
using ZallaFen.Controls.IO;


namespace ZenlaVik
{
    /// <summary>
    /// Maske: Stammdaten pflegen - Reklammationen
    /// </summary>
    public partial class frmComplaint : DevExpress.XtraEditors.XtraForm 
    {
        /// <summary>
        /// Prints the loaded complaint straight away when bPreview is false, or leaves the filled
        /// editor open as a preview when it is true. It does nothing when no record is loaded.
        /// Exceptions are shown and the editor is disposed.
        /// </summary>
        private void Print(bool bPreview)
        {
            frmReportsEditor frmEditor = null;
            // Records that the wait form may be open, so the code after the catch only closes it
            // in that case.
            bool bSplash = false;
            // Keeps the editor's own window state so the preview can restore it after the editor
            // was minimized and hidden while it was filled.
            FormWindowState sState = FormWindowState.Normal;
            try
            {
                if (mclsComplaint.IsNothing)
                {
                    return;
                }

                bSplash = true;
                frmEditor = new frmReportsEditor(mclsAppSettings, "complaint", "?");
                // An editor that is already disposed right after construction cannot be filled, so
                // the method stops. This return skips the cursor and wait form code after the
                // catch.
                if (frmEditor.IsDisposed)
                {
                    return;
                }

                // The editor is shown minimized and then made invisible, so it exists as an open
                // form while the template is loaded and filled, without the user seeing it.
                sState = frmEditor.WindowState;
                frmEditor.Text = this.Text;
                frmEditor.WindowState = FormWindowState.Minimized;
                frmEditor.Show();
                frmEditor.Visible = false;
                frmEditor.TemplateLoad();

                // switch mouse cursor and show waitform
                ZallaFen.WaitForm.ShowWaitForm(mclsAppSettings.OpticalStyle, "Drucke Reklamation", "bitte warten ...", frmEditor.Handle);
                Cursor.Current = Cursors.WaitCursor;

                // All field filling goes through the server control. The visible text control gets
                // the result only at AcceptFromServerControl further down.
                TXTextControl.ServerTextControl objServerControl = frmEditor.SDTextControl.ServerControl;

                // Null when the template has no header, and then the loop below writes the fields
                // into the main text only.
                TXTextControl.HeaderFooter objHeader = objServerControl.HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.Header);
                // Taken once, so the header and the main text show the same timestamp.
                DateTime datTmp = DateTime.Now;
                // Starts from the complaint's own parameter string and adds CostsTotal to it. The
                // lookup results below are added to the same object before it is applied to the
                // document in one step.
                ZallaFen.ParamString TokenReplacer = new ZallaFen.ParamString(mclsComplaint.ParamString.String);
                TokenReplacer.SetValue("CostsTotal", mclsComplaint.CostsTotal);
                // The body runs at most twice. Case 1, a header exists and activates: fields 99
                // and 110 are set in the header, the header is deactivated and cleared, and the
                // second pass sets them in the main text and breaks. Case 2, there is no header or
                // Activate fails: the fields are set once in the main text and the loop breaks.
                while (true)
                {
                    if (objHeader != null)
                    {
                        if (!objHeader.Activate())
                        {
                            objHeader = null;
                        }
                    }
                    // Field 99 gets the timestamp and field 110 the editor's template name.
                    frmEditor.SDTextControl.FieldTextSetF(objServerControl, 99, datTmp);
                    frmEditor.SDTextControl.FieldTextSet(objServerControl, 110, frmEditor.TemplateName);
                    if (objHeader != null)
                    {
                        objHeader.Deactivate();
                        objHeader = null;
                    }
                    else
                    {
                        break;
                    }
                }

                // Address, article, state and type tokens are reset to empty first. A failed or skipped
                // lookup then prints a blank instead of a stale token value.
                TokenReplacer.SetValue("CompanyName1", "");
                TokenReplacer.SetValue("CompanyName2", "");
                TokenReplacer.SetValue("Zip", "");
                TokenReplacer.SetValue("City", "");
                TokenReplacer.SetValue("DescriptionLine1", "");
                TokenReplacer.SetValue("DescriptionLine2", "");

                TokenReplacer.SetValue("ComplaintState", "");
                TokenReplacer.SetValue("ComplaintType", "");

                // look up adress
                if (mclsComplaint.IdAdress.ToString() != "")
                {
                    if (mclsAdress.Read(mclsComplaint.IdAdress.ToString(), ZallaFen.ExHandler.enuExHandling.Exception))
                    {
                        TokenReplacer.SetValue("CompanyName1", mclsAdress.CompanyName1);
                        TokenReplacer.SetValue("CompanyName2", mclsAdress.CompanyName2);
                        TokenReplacer.SetValue("Zip", mclsAdress.Zip);
                        TokenReplacer.SetValue("City", mclsAdress.City);
                    }
                }

                // look up article
                if (mclsComplaint.IdArticle.ToString() != "")
                {
                    if (mclsArticles.Read(mclsComplaint.IdArticle.ToString(), ZallaFen.ExHandler.enuExHandling.Exception))
                    {
                        TokenReplacer.SetValue("DescriptionLine1", mclsArticles.DescriptionLine1);
                        TokenReplacer.SetValue("DescriptionLine2", mclsArticles.DescriptionLine2);
                    }
                }

                // look up complaint state
                if (mclsAppSettings.Constants.Read("COMPSTATE", ZallaFen.DataHandler.CInt(mclsComplaint.IdComplaintState), ZallaFen.ExHandler.enuExHandling.Ignore))
                {
                    TokenReplacer.SetValue("ComplaintState", mclsAppSettings.Constants.Lettering);
                }

                // look up complaint type
                if (mclsAppSettings.Constants.Read("COMPTYPE", ZallaFen.DataHandler.CInt(mclsComplaint.IdComplaintType), ZallaFen.ExHandler.enuExHandling.Ignore))
                {
                    TokenReplacer.SetValue("ComplaintType", mclsAppSettings.Constants.Lettering);
                }

                // look up complaint result
                if (mclsAppSettings.Constants.Read("COMPRESULT", ZallaFen.DataHandler.CInt(mclsComplaint.IdComplaintResult), ZallaFen.ExHandler.enuExHandling.Ignore))
                {
                    TokenReplacer.SetValue("ComplaintResult", mclsAppSettings.Constants.Lettering);
                }


                // set fieldvalues from template customizing
                SDTextControlFunctions.FieldTextSet(objServerControl, AppRoutines.CParamString2TxParamString(TokenReplacer));

                // data for the subtables
                DataTable dtTeam = mclsComplaint.Team.Query(ZallaFen.DataHandler.CInt(mclsComplaint.IdComplaint), "", true, ZallaFen.ExHandler.enuExHandling.Exception);
                DataTable dtAction = mclsComplaint.Actions.Query(ZallaFen.DataHandler.CInt(mclsComplaint.IdComplaint), ZallaFen.ExHandler.enuExHandling.Exception);
                DataTable dtFileAttachments = mclsComplaint.FileAttachments.Query( mclsComplaint.Tablename, "", mclsComplaint.IdComplaint.ToString(), ZallaFen.ExHandler.enuExHandling.Exception);

                // get data fields with document tag
                Dictionary <string, TxControlDataField> ArrDataFields = null;
                // Built once from the template before any detail rows are added, so the recorded
                // table, row and column positions match the unfilled layout. The same map is
                // passed to every PrintRecords call.
                FillArrayLists(frmEditor.SDTextControl, ref ArrDataFields);



                // actions immediate
                DataTable dtTemp = ZallaFen.SDTableHelper.Select(dtAction, "IdActionType=1");
                if (dtTemp.Rows.Count > 0)
                {
                    // Column names get the section suffix so the record tokens match the document
                    // field names of that table. For example, a column X becomes XActionImmediate.
                    AddFieldsNameExtension(dtTemp, "ActionImmediate");
                    PrintRecords(dtTemp, 2000, frmEditor.SDTextControl, objServerControl, ArrDataFields);
                    // Turns off page breaks for the rows of the table after it has been filled.
                    SDTextControlFunctions.TableRowsSetPageBreak(objServerControl, 2000, false);
                }

                // actions planed
                dtTemp = ZallaFen.SDTableHelper.Select(dtAction, "IdActionType=2");
                if (dtTemp.Rows.Count > 0)
                {
                    AddFieldsNameExtension(dtTemp, "ActionPlaned");
                    PrintRecords(dtTemp, 3000, frmEditor.SDTextControl, objServerControl, ArrDataFields);
                    SDTextControlFunctions.TableRowsSetPageBreak(objServerControl, 3000, false);
                }

                // actions introduced
                dtTemp = ZallaFen.SDTableHelper.Select(dtAction, "IdActionType=3");
                if (dtTemp.Rows.Count > 0)
                {
                    AddFieldsNameExtension(dtTemp, "ActionIntroduced");
                    PrintRecords(dtTemp, 4000, frmEditor.SDTextControl, objServerControl, ArrDataFields);
                    SDTextControlFunctions.TableRowsSetPageBreak(objServerControl, 4000, false);
                }

                // actions prevention
                dtTemp = ZallaFen.SDTableHelper.Select(dtAction, "IdActionType=4");
                if (dtTemp.Rows.Count > 0)
                {
                    AddFieldsNameExtension(dtTemp, "ActionPrevention");
                    PrintRecords(dtTemp, 5000, frmEditor.SDTextControl, objServerControl, ArrDataFields);
                    SDTextControlFunctions.TableRowsSetPageBreak(objServerControl, 5000, false);
                }

                // teams
                if (dtTeam.Rows.Count > 0)
                {
                    AddFieldsNameExtension(dtTeam, "Team");
                    PrintRecords(dtTeam, 1000, frmEditor.SDTextControl, objServerControl, ArrDataFields);
                    SDTextControlFunctions.TableRowsSetPageBreak(objServerControl, 1000, false);
                }

                // attachments
                if (dtFileAttachments.Rows.Count > 0)
                {
                    PrintRecords(dtFileAttachments, 6000, frmEditor.SDTextControl, objServerControl, ArrDataFields);
                    SDTextControlFunctions.TableRowsSetPageBreak(objServerControl, 6000, false);
                }


                // remove detail fields
                SDTextControlFunctions.DetailTableFieldRowDelete(objServerControl, 1000, SDTextControl.enuExHandling.NoHandling);
                SDTextControlFunctions.DetailTableFieldRowDelete(objServerControl, 2000, SDTextControl.enuExHandling.NoHandling);
                SDTextControlFunctions.DetailTableFieldRowDelete(objServerControl, 3000, SDTextControl.enuExHandling.NoHandling);
                SDTextControlFunctions.DetailTableFieldRowDelete(objServerControl, 4000, SDTextControl.enuExHandling.NoHandling);
                SDTextControlFunctions.DetailTableFieldRowDelete(objServerControl, 5000, SDTextControl.enuExHandling.NoHandling);
                SDTextControlFunctions.DetailTableFieldRowDelete(objServerControl, 6000, SDTextControl.enuExHandling.NoHandling);

                // Moves the filled content from the server control into the editor's text control
                // and marks the editor unmodified.
                frmEditor.SDTextControl.AcceptFromServerControl();
                frmEditor.IsModified = false;


                // In print mode the editor is disposed right after printing. In preview mode it is
                // shown with the cursor at the start and its original window state.
                if (!bPreview)
                {
                    frmEditor.DocumentPrint(false);
                    frmEditor.Dispose();
                }
                else
                {
                    frmEditor.SDTextControl.CursorHome();
                    frmEditor.Visible = true;
                    frmEditor.WindowState = sState;
                }

            }
            catch (Exception Exc)
            {
                mclsAppSettings.ExHandler.ShowException(Exc);
                // The editor is disposed and cleared, so the bring-to-front step below is skipped
                // after a failure.
                if (frmEditor != null)
                {
                    frmEditor.Dispose();
                    frmEditor = null;
                }
            }
            // restore mouse cursor and hide waitform
            Cursor.Current = Cursors.Default;
            // This code is outside the try, so it runs after success and after a handled
            // exception, but not after the early returns above. Only a preview leaves an editor to
            // bring to the front.
            if (bSplash)
            {
                ZallaFen.WaitForm.CloseForm();
                if (bPreview &&  !(frmEditor == null))
                {
                    ZallaFen.ScreenHandler.BringOpenFormToFront(frmEditor);
                }
            }
        }


        /// <summary>
        /// get a textfield by its id - go through textfields and application fields (header/footer)
        /// </summary>
        /// <param name="textcontrol"></param>
        /// <param name="iID"></param>
        /// <returns></returns>
        private TXTextControl.TextField GetTextField(ZallaFen.Controls.IO.SDTextControl textcontrol, int iID)
        {
            // Looks in the normal text fields first and then in the application fields, such as
            // header and footer fields. Returns null when neither collection has the id.
            TXTextControl.TextField tf = null;

            tf = textcontrol.TextControl.TextFields.GetItem(iID);
            if (tf == null)
            {
                tf = textcontrol.TextControl.ApplicationFields.GetItem(iID);
            }
            return tf;
        }

        /// <summary>
        /// generate a list with datafields wich will later be used to identify the table + row + column where the detail datas has to be placed
        /// </summary>
        private void FillArrayLists(ZallaFen.Controls.IO.SDTextControl textcontrol, ref Dictionary<string, ZallaFen.Controls.IO.TxControlDataField> ArrDataFields)
        {
            // Builds a new map, keyed by data field name, of every data field with an ID of 1000
            // or more whose text field exists. Each entry stores the field's page, 0-based row and
            // column, and text line. The table is chosen from the ID range: 1000–1999 gives table
            // 1000, 2000–2999 gives 2000, and so on, and 6000 or more gives 6000. Example: ID 2345
            // is looked up in table 2000.
            TXTextControl.Table tab = null;
            TXTextControl.TableCell cell = null;
            TXTextControl.TextField field = null;

            // The map passed in by ref is always replaced, so whatever it held before is
            // discarded.
            ArrDataFields = new Dictionary<string, ZallaFen.Controls.IO.TxControlDataField>();
            foreach (KeyValuePair<string, TxControlDataField> kvp in textcontrol.DataFields)
            {
                tab = null;
                cell = null;
                ZallaFen.Controls.IO.TxControlDataField objDataField = kvp.Value;
                // Fields below 1000 are not detail fields and are left out of the map.
                if (objDataField.ID >= 1000)
                {
                    // get associated textfield
                    field = GetTextField(textcontrol, objDataField.ID);

                    // search for textfield (this will only work if placed within a table)
                    if (field != null)
                    {
                        // bring textfield into focus, so we can get the table and the cell
                        field.ScrollTo();

                        if (objDataField.ID < 2000)
                        {
                            tab = textcontrol.TextControl.Tables.GetItem(1000);
                        }
                        else if (objDataField.ID < 3000)
                        {
                            tab = textcontrol.TextControl.Tables.GetItem(2000);
                        }
                        else if (objDataField.ID < 4000)
                        {
                            tab = textcontrol.TextControl.Tables.GetItem(3000);
                        }
                        else if (objDataField.ID < 5000)
                        {
                            tab = textcontrol.TextControl.Tables.GetItem(4000);
                        }
                        else if (objDataField.ID < 6000)
                        {
                            tab = textcontrol.TextControl.Tables.GetItem(5000);
                        }
                        else
                        {
                            tab = textcontrol.TextControl.Tables.GetItem(6000);
                        }


                        // get cell in wich the field is embedded (one field ist expected, no more, no less)
                        if (tab != null)
                        {
                            // GetItem without arguments takes the cell at the current input
                            // position, which ScrollTo has just moved onto the field.
                            cell = tab.Cells.GetItem();
                        }

                        // A field that is not inside its table is still added, with -1 in every
                        // position value.
                        if (cell == null)
                        {
                            objDataField.Row = -1;
                            objDataField.TextRow = -1;
                            objDataField.Col = -1;
                            objDataField.Page = -1;
                        }
                        else
                        {
                            // get row, column and page
                            objDataField.Page = textcontrol.TextControl.InputPosition.Page;
                            // Cell numbers start at 1 and are stored 0-based. Example: a field in
                            // row 2, column 3 gets Row 1 and Col 2.
                            objDataField.Col = cell.Column - 1;
                            objDataField.Row = cell.Row - 1;
                            objDataField.TextRow = textcontrol.TextControl.Lines.GetItem(field.Start).Number;
                        }

                        // save to fields array
                        ArrDataFields.Add(objDataField.Name, objDataField);
                    }
                }
            }
        }


        /// <summary>
        /// add recordname + extension to all fieldnames
        /// </summary>
        /// <param name="dtRecords"></param>
        /// <param name="sExtension"></param>
        private void AddFieldsNameExtension(DataTable dtRecords, string sExtension)
        {
            // Renames the columns of the table passed in, in place. Calling it twice on the same
            // table appends the suffix twice.
            foreach (DataColumn dc in dtRecords.Columns)
            {
                dc.ColumnName = dc.ColumnName + sExtension;
            }
        }



        /// <summary>
        /// print detail datas for a specific detail table - replace the recorset source fields with tagged document fields
        /// </summary>
        /// <param name="dtRecords"></param>
        /// <param name="TableId"></param>
        /// <returns></returns>
        private void PrintRecords(DataTable dtRecords, int TableId, ZallaFen.Controls.IO.SDTextControl ctlX, TXTextControl.ServerTextControl servercontrol, Dictionary <string, TxControlDataField> arrDataFields)
        {
            // Appends one row per record to detail table TableId and fills each row from that
            // record's fields. Does nothing if the template has no such table. Any exception goes
            // up to Print's catch.
            try
            {
                int i = 0;
                int iRecordCount = dtRecords.Rows.Count;
                Dictionary<int, List<TxControlDataField>> colOfHorzPageBreaks = null;
                // Starts as a copy of the data field map. DetailTableGetInfos may change or
                // replace it by ref without touching the caller's map.
                Dictionary<string, TxControlDataField> arrHeaderFields = new Dictionary<string, TxControlDataField>(arrDataFields);
                IList arrRecords = new ArrayList();

                if (SDTextControlFunctions.DetailTableExists( servercontrol, TableId))
                {
                    // create array with header fields & page breaks
                    SDTextControlFunctions.DetailTableGetInfos(servercontrol, TableId, true, ref arrHeaderFields, arrDataFields, ref colOfHorzPageBreaks);

                    // get detail table
                    TXTextControl.Table tab = SDTextControlFunctions.DetailTable(servercontrol, TableId, ZallaFen.Controls.IO.SDTextControl.enuExHandling.Ignore);
                    if (tab != null)
                    {
                        TXTextControl.TableCell cellX = tab.Cells.GetItem(1, 1);

                        // create one additional data row for each record
                        if (!tab.Rows.Add(TXTextControl.TableAddPosition.Bottom, iRecordCount))
                        {
                            // if BatchMode GetCurrentSelection may return a wrong selection - this will make .Rows.Add() to fail
                            // so use this as as workaround
                            SDTextControlFunctions.GetCurrentSelection(servercontrol).Length = 0;

                            if (!tab.Rows.Add(TXTextControl.TableAddPosition.Bottom, iRecordCount))
                            {
                                throw new Exception("Fataler Fehler - Neue Zeile konnte nicht eingefügt werden !");
                            }
                        }

                        for (int iRecord = 0; iRecord < iRecordCount; iRecord++)
                        {
                            // use a ParamString object - here we can change the values if we need to
                            ZallaFen.ParamString TokenReplacer = ZallaFen.ParamString.FromDataRow(dtRecords.Rows[iRecord]);

                            // save new datarow reference - string representation of the datarow to the ArrayList
                            arrRecords.Add(TokenReplacer.String);

                            // "record object" = string with fieldname-fieldvalue pairs is the default format for .dll's datatable interface
                            SDTextControlFunctions.DetailRowSet(servercontrol, iRecord, AppRoutines.CParamString2TxParamString(TokenReplacer), TableId, arrHeaderFields, arrRecords, ctlX.lstSkipFields, true, colOfHorzPageBreaks, false);

                            i = i + 1;
                        }
                    }
                }

            }
            catch (Exception Exc)
            {
                // do not catch the exception here!
                throw Exc;
            }
        }

        #region recback converted

        #region database

        /// <summary>
        /// Drops pending edits, marks the form as having no record, clears the controls and leaves
        /// edit mode. Exceptions are swallowed, so a failing step silently skips the steps after
        /// it.
        /// </summary>
        private void FormClear()
        {
            try
            {
                mclsComplaint.CancelUpdate();
                mclsComplaint.IsNothing = true;
                ZallaFen.ScreenHandler.ControlClear(this);
                this.SwitchEditMode(false);
            }
            catch
            {
            }
        }

        private bool ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            // Reloads the current complaint by its own id, converted to a string.
            return ReadAndDisplayRecord(ZallaFen.DataHandler.CString(mclsComplaint.IdComplaint), iOnEx);
        }

        /// <summary>
        /// Returns true once the record is read and displayed. A read failure is passed to the
        /// exception handler in mode iOnEx and returns false. RecordDisplay catches and shows its
        /// own errors, so display problems still return true here.
        /// </summary>
        public bool ReadAndDisplayRecord(string id, ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                this.InitializeForm();

                mclsComplaint.Read(id, ZallaFen.ExHandler.enuExHandling.Exception);
                this.RecordDisplay();
                mclsComplaint.IsNothing = false;
                return true;
            }
            catch (Exception Exc)
            {
                mclsAppSettings.ExHandler.HandleException(Exc, iOnEx);
                return false;
            }
        }

        private void RecordSearch()
        {
            try
            {
                // Opens the search dialog modally, starting with the text of the search box.
                frmComplaintSearching frmSearching = new frmComplaintSearching(mclsAppSettings, true);
                frmSearching.msDefaultValue = txtSuchfeld.Text;
                frmSearching.ShowDialog();

                string sSelectedID = frmSearching.SelectedID;
                frmSearching.Dispose();

                // When the search returns no id, the current record stays. If CancelEdit returns
                // false, it also stays and pending edits are kept.
                if (string.Compare(sSelectedID, "", false) != 0)
                {
                    if (!this.CancelEdit())
                    {
                        return;
                    }
                    this.ReadAndDisplayRecord(sSelectedID, ZallaFen.ExHandler.enuExHandling.Exception);
                }
            }
            catch (Exception Exc)
            {
                mclsAppSettings.ExHandler.ShowException(Exc);
            }
        }

        private void SearchVisibility()
        {
            try
            {
                // The search box and its label are hidden while the record can be updated and
                // shown otherwise.
                if (mclsComplaint.IsUpdateable)
                {
                    this.txtSuchfeld.Visible = false;
                    this.labelControl1.Visible = false;
                }
                else
                {
                    this.txtSuchfeld.Visible = true;
                    this.labelControl1.Visible = true;
                }
            }
            catch
            {
            }
        }

        private void RecordDelete()
        {
            IDbTransaction tra = null;
            try
            {
                // When no record is loaded, the current id is reloaded first, so the delete and
                // the question below use fresh data.
                if (mclsComplaint.IsNothing)
                {
                    ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling.Exception);
                }

                if (!this.ChangesUpdated())
                {
                    return;
                }

                if (mclsAppSettings.ExHandler.DlgQuestion(ZallaFen.ExHandler.enuMsgNoPs.DeleteQuestion, mclsComplaint.IdComplaint.ToString(), "", false) != DialogResult.Yes)
                {
                    return;
                }

                // The transaction is attached to the complaint object so that Delete runs inside
                // it.
                tra = mclsAppSettings.Connection.BeginTransaction();
                mclsComplaint.Transaction = tra;

                mclsComplaint.Delete(false);

                tra.Commit();
                // Cleared after the commit so that the catch never rolls back a committed
                // transaction.
                tra = null;

                FormClear();
            }
            catch (Exception Exc)
            {
                if (tra != null)
                {
                    tra.Rollback();
                }
                mclsAppSettings.ExHandler.ShowException(Exc);
            }
            finally
            {
                // Runs on every path, including the early returns, so later operations do not use
                // a finished transaction.
                mclsComplaint.Transaction = null;
            }
        }

        private bool RecordUpdate()
        {
            // Read before saving. "0" marks a new complaint, which changes the re-read at the end.
            string sIdComplaint = ptxtIdComplaint.Text;
            IDbTransaction tra = null;
            if (mclsAppSettings.IniValues.Program_UseSpellChecking)
            {
                AppRoutines.DoSpellChecking(this.TabControlReport, mclsAppSettings.SDSpellChecker);
            }
            // Address and article are required. Without them the link tab is shown, the address
            // field gets focus and nothing is saved.
            if (string.IsNullOrEmpty(ptxtIdAdress.Text) || string.IsNullOrEmpty(ptxtIdArticle.Text))
            {
                TabControlFailure.SelectedTabPage = TabPageLink;
                ptxtIdAdress.Focus();
                mclsAppSettings.DisplayMessage("Bitte zuerst alle Stammdaten ausfüllen !");
                return false;
            }

            // Restored in the catch so that a failed save leaves the form in the edit mode it had.
            Tables.Complaint.enuEditModes TempEditMode = mclsComplaint.EditMode;
            try
            {
                // Input checks and the copy from the form happen before the transaction starts. If
                // they throw, there is nothing to roll back.
                ZallaFen.ScreenHandler.CheckInput(this);

                mclsComplaint.AcceptFromForm(this);
                mclsComplaint.ReferToIdDocType = ReferToIdDocType;

                tra = mclsAppSettings.Connection.BeginTransaction();
                mclsComplaint.Transaction = tra;
                mclsComplaint.Update();


                // When the complaint id converts to 0, MaxId is used as the parent id for the
                // child rows below.
                int iIdComplaint = ZallaFen.DataHandler.CInt( mclsComplaint.IdComplaint);
                if (iIdComplaint == 0)
                {
                    iIdComplaint = mclsComplaint.MaxId;
                }
                
                // Team and action rows are replaced as a whole: the stored rows are deleted, then
                // every grid row that is not marked Deleted is inserted again.
                mclsComplaint.Team.DeleteAll(ZallaFen.DataHandler.CInt(mclsComplaint.IdComplaint));
                mclsComplaint.Actions.DeleteAll(ZallaFen.DataHandler.CInt(mclsComplaint.IdComplaint));


                // Rows in Deleted state are skipped, so rows removed in the grid are not written
                // back.
                DataTable dt = (DataTable)grdTeam.DataSource;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i].RowState != DataRowState.Deleted)
                    {
                        mclsComplaint.Team.Add();
                        mclsComplaint.Team.dataRow = dt.Rows[i];
                        mclsComplaint.Team.IdComplaint = iIdComplaint;
                        mclsComplaint.Team.Update();
                    }
                }

                dt = (DataTable)grdActionImmediate.DataSource;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i].RowState != DataRowState.Deleted)
                    {
                        mclsComplaint.Actions.Add();
                        mclsComplaint.Actions.dataRow = dt.Rows[i];
                        // The grids map to action types: immediate 1, planned 2, introduced 3,
                        // prevention 4. These match the filters in Print.
                        mclsComplaint.Actions.IdActionType = 1;
                        mclsComplaint.Actions.IdComplaint = iIdComplaint;
                        mclsComplaint.Actions.Update();
                    }
                }

                dt = (DataTable)grdActionIntroduced.DataSource;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i].RowState != DataRowState.Deleted)
                    {
                        mclsComplaint.Actions.Add();
                        mclsComplaint.Actions.dataRow = dt.Rows[i];
                        mclsComplaint.Actions.IdActionType = 3;
                        mclsComplaint.Actions.IdComplaint = iIdComplaint;
                        mclsComplaint.Actions.Update();
                    }
                }

                dt = (DataTable)grdActionPlaned.DataSource;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i].RowState != DataRowState.Deleted)
                    {
                        mclsComplaint.Actions.Add();
                        mclsComplaint.Actions.dataRow = dt.Rows[i];
                        mclsComplaint.Actions.IdActionType = 2;
                        mclsComplaint.Actions.IdComplaint = iIdComplaint;
                        mclsComplaint.Actions.Update();
                    }
                }

                dt = (DataTable)grdActionPrevention.DataSource;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i].RowState != DataRowState.Deleted)
                    {
                        mclsComplaint.Actions.Add();
                        mclsComplaint.Actions.dataRow = dt.Rows[i];
                        mclsComplaint.Actions.IdActionType = 4;
                        mclsComplaint.Actions.IdComplaint = iIdComplaint;
                        mclsComplaint.Actions.Update();
                    }
                }

                // Committed only after the complaint and all child rows are written, so a failure
                // anywhere rolls them all back together.
                tra.Commit();
                tra = null;
                
                mclsComplaint.CancelUpdate();

                // save unsaved image
                if (mbHasUnsavedPicture)
                {
                    PictureSave();
                }

                // Re-reads the record when insert or update triggers exist or the record is new.
                // For a new record the id box gets MaxId first, so the re-read loads the inserted
                // complaint.
                if (mclsComplaint.HasInsertTrigger || mclsComplaint.HasUpdateTrigger || sIdComplaint == "0")
                {
                    if (sIdComplaint == "0")
                    {
                        ptxtIdComplaint.Text = ZallaFen.DataHandler.CString(mclsComplaint.MaxId);
                    }
                    ReadAndDisplayRecord(ptxtIdComplaint.Text, ZallaFen.ExHandler.enuExHandling.Exception);
                }

                this.SwitchEditMode(false);
                mclsComplaint.EditMode = Tables.Complaint.enuEditModes.OFF;
                return true;
            }
            catch (Exception Exc)
            {
                if (tra != null)
                {
                    tra.Rollback();
                }
                mclsComplaint.EditMode = TempEditMode;
                this.mclsAppSettings.ExHandler.ShowException(Exc);
                return false;
            }
        }

        #endregion

        #region form

        private void DisplayTotalCosts()
        {
            // Total = external + internal, each converted with CDouble. Example: 120.5 and 30 give
            // 150.5.
            this.ptxtCostsTotal.EditValue = ZallaFen.DataHandler.CDouble(this.ptxtCostsExternal.EditValue) + ZallaFen.DataHandler.CDouble(this.ptxtCostsInternal.EditValue);
        }

        /// <summary>
        /// Copies the complaint to the form and refreshes the address, article, grids and chart.
        /// Pictures are reloaded right away only when the image tab is active; otherwise the tab is
        /// flagged for refresh. Returns true even after a shown exception.
        /// </summary>
        private bool RecordDisplay()
        {
            try
            {
                this.txtSuchfeld.Focus();
                mclsComplaint.DisplayAtForm(this);

                this.DisplayTotalCosts();
                ReferToIdDocType = ZallaFen.DataHandler.CInt(mclsComplaint.ReferToIdDocType);
                ReadAndDisplayAdress();
                ReadAndDisplayArticle();
                FillGridExternal(mclsComplaint.IdComplaint.ToString());
                FillGridTeam(mclsComplaint.IdComplaint.ToString());
                FillGridActions(mclsComplaint.IdComplaint.ToString());
                DisplayChart();
                mbRefreshPictureTab = true;
                if (this.TabControlFailure.SelectedTabPage == TabPageImages)
                {
                    MoveToFirstPicture();
                }

                mclsComplaint.IsNothing = false;
                return true;
            }
            catch (Exception Exc)
            {
                mclsAppSettings.ExHandler.ShowException(Exc);
                return true;
            }
            finally
            {
                // Runs on every path, so the search box ends up with focus even after a failure.
                this.txtSuchfeld.Focus();
                
            }
        }

        /// <summary>
        /// Points the layout items of the five grids at this form's handlers. When the DMS module
        /// is installed, it also inserts the attachment items at positions 0 to 4 of the attachment
        /// grid's menu. Each call adds these items and handlers again.
        /// </summary>
        private void CorrectContextMenue()
        {

            CorrectGridContextMenu(grdActionImmediate);
            CorrectGridContextMenu(grdActionIntroduced);
            CorrectGridContextMenu(grdActionPlaned);
            CorrectGridContextMenu(grdActionPrevention);
            CorrectGridContextMenu(grdTeam);

            try
            {
                // Context Menue for attachments
                if (mclsAppSettings.IsDMSModulInstalled)
                {
                    ContextMenuStrip strip = this.grdExternalDocuments.ContextMenuStrip;
                    // Hooked before the items are added so the attachment menu can adjust its
                    // entries each time it opens.
                    strip.Opening += new CancelEventHandler(strip_Attachments_Opening);



                    // Menuetitem Refresh
                    ToolStripMenuItem mnu_Refresh = new ToolStripMenuItem();
                    mnu_Refresh.Name = "mnu_Refresh";
                    mnu_Refresh.Text = "Ansicht aktualisieren";
                    mnu_Refresh.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 46);
                    mnu_Refresh.Click += new EventHandler(mnu_Attachments_Refresh_Click);
                    strip.Items.Insert(0, mnu_Refresh);

                    // Separator
                    ToolStripSeparator Seperator1 = new ToolStripSeparator();
                    Seperator1.Name = "Seperator1";
                    strip.Items.Insert(1, Seperator1);

                    // Menuetitem Attachment details 
                    ToolStripMenuItem mnu_ShowAttachment_Details = new ToolStripMenuItem();
                    mnu_ShowAttachment_Details.Name = "mnu_ShowAttachment_Details";
                    mnu_ShowAttachment_Details.Text = "DMS - Dateianhang";
                    mnu_ShowAttachment_Details.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 128);
                    mnu_ShowAttachment_Details.Click += new EventHandler(mnu_ShowAttachment_Details_Click);
                    strip.Items.Insert(2, mnu_ShowAttachment_Details);

                    // Menuetitem Free Attachment 
                    ToolStripMenuItem mnu_FreeAttachment = new ToolStripMenuItem();
                    mnu_FreeAttachment.Name = "mnu_FreeAttachment";
                    mnu_FreeAttachment.Text = "Datei freigeben";
                    mnu_FreeAttachment.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 36);
                    mnu_FreeAttachment.Click += new EventHandler(mnu_FreeAttachment_Click);
                    strip.Items.Insert(3, mnu_FreeAttachment);

                    // Separator
                    ToolStripSeparator Seperator2 = new ToolStripSeparator();
                    Seperator2.Name = "Seperator2";
                    strip.Items.Insert(4, Seperator2);
                }
            }
            catch (Exception Exc)
            {
                mclsAppSettings.ExHandler.ShowException(Exc);
            }
        }

        /// <summary>
        /// Swaps the app-settings click handler for this form's handler on SaveLayout, DeleteLayout
        /// and RestoreLayout. If an item is missing, the string indexer returns null and the
        /// resulting exception is shown.
        /// </summary>
        private void CorrectGridContextMenu(DevExpress.XtraGrid.GridControl grd)
        {
            try
            {
                ContextMenuStrip strip = grd.ContextMenuStrip;
                // Removing a handler that is not attached has no effect, so the swap can run even
                // when the default handler was never attached.
                strip.Items["SaveLayout"].Click -= new EventHandler(mclsAppSettings.ToolStripMenuItem_Click);
                strip.Items["SaveLayout"].Click += new EventHandler(saveLayoutItem_Click);

                strip.Items["DeleteLayout"].Click -= new EventHandler(mclsAppSettings.ToolStripMenuItem_Click);
                strip.Items["DeleteLayout"].Click += new EventHandler(deleteLayoutItem_Click);

                strip.Items["RestoreLayout"].Click -= new EventHandler(mclsAppSettings.ToolStripMenuItem_Click);
                strip.Items["RestoreLayout"].Click += new EventHandler(restoreLayoutItem_Click);
            }
            catch (Exception Exc)
            {
                mclsAppSettings.ExHandler.ShowException(Exc);
            }
        }

        private void saveLayoutItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The item's Owner is its context menu, and SourceControl is the grid that opened
                // it, so this one handler serves all five grids.
                DevExpress.XtraGrid.GridControl grd = (DevExpress.XtraGrid.GridControl)(((ContextMenuStrip)(sender as ToolStripMenuItem).Owner)).SourceControl;
                SaveGridLayout(grd);
            }
            catch (Exception Exc)
            {
                mclsAppSettings.ExHandler.ShowException(Exc);
            }
        }

        private void restoreLayoutItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same lookup as saveLayoutItem_Click: the grid is taken from the opening menu's
                // SourceControl.
                DevExpress.XtraGrid.GridControl grd = (DevExpress.XtraGrid.GridControl)(((ContextMenuStrip)(sender as ToolStripMenuItem).Owner)).SourceControl;
                ReloadGridLayout(grd);
            }
            catch (Exception Exc)
            {
                mclsAppSettings.ExHandler.ShowException(Exc);
            }
        }

        private void deleteLayoutItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same lookup as saveLayoutItem_Click. If the source control is not a GridControl,
                // the cast throws and the exception is shown.
                DevExpress.XtraGrid.GridControl grd = (DevExpress.XtraGrid.GridControl)(((ContextMenuStrip)(sender as ToolStripMenuItem).Owner)).SourceControl;
                DeleteGridLayout(grd);
            }
            catch (Exception Exc)
            {
                mclsAppSettings.ExHandler.ShowException(Exc);
            }
        }

        #endregion

        #endregion
    }
}
