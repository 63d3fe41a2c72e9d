/*
 * Runs a vehicle master-data window that shows one car record at a time and lets the user browse,
 * add, edit, copy, delete and print cars, attach pictures and link external documents. Buttons and
 * key presses route into the Record* methods, which first settle pending changes through
 * ChangesUpdated or CancelEdit, then call the Cars table object, then redraw via RecordDisplay and
 * lock or unlock controls via SwitchEditMode. RecordDisplay is the hub: it sets sCarID, binds the
 * record to the controls, resets the picture state and refills the document grid. Pictures and
 * external documents are both FileAttachments rows tied to the car ID, told apart by SourceField
 * 'Picture' versus 'ID'. The pictures tab loads lazily through mbRefreshPictureTab, and a picture
 * added in the UI stays pending through mbHasUnsavedPicture until PictureSave writes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using ZallaFen;
using ZallaFen.Controls.IO;
using FENTEVO;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    public class frmCars : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared settings object passed in by the caller; it supplies the database connection,
        /// user id, exception handler, ini options and translation, and Dispose uses it to store
        /// the window settings.
        /// </summary>
        private AppSettings mclsAppSettings;

        /// <summary>
        /// Explicit modified flag that IsModified ORs with the controls' own modified state; the
        /// shown code only ever sets it to false, right after edit mode is entered.
        /// </summary>
        private bool mbEditFlag = false;
        /// <summary>
        /// Set by RecordDisplay for each newly shown car and cleared by MoveToFirstPicture, so
        /// switching to the pictures tab reads that car's pictures once instead of on every tab
        /// change.
        /// </summary>
        private bool mbRefreshPictureTab = false;
        /// <summary>
        /// Raised when a picture has been chosen but not yet written; RecordUpdate checks it after
        /// saving the car and calls PictureSave, which clears it again.
        /// </summary>
        private bool mbHasUnsavedPicture = false;
        /// <summary>
        /// ID of the car on screen, or empty while a new car is being added; navigation uses it as
        /// the start point, RecordAdd tries to reuse it, and the one-argument ReadAndDisplayRecord
        /// rereads it.
        /// </summary>
        private string sCarID = "";

        /// <summary>
        /// Set by the caller before the form loads; when not empty, Load displays the car with this
        /// ID at once.
        /// </summary>
        public string mbDefaultIdCar = "";

        /// <summary>
        /// Table object for the current car; its EditMode, IsNothing and IsUpdateable values drive
        /// almost every decision in the form.
        /// </summary>
        private Cars mclsCars;
        /// <summary>
        /// Attachment object used only for the pictures tab; external documents work on fresh
        /// FileAttachments instances instead, so the two never share position.
        /// </summary>
        private FileAttachments mclsFileAttachments;

        #region " Form Variables "

        /// <summary>
        /// True when either the explicit flag is set or ScreenHandler reports edited controls on
        /// this form; the setter touches only the explicit flag, so assigning false does not clear
        /// the controls' state.
        /// </summary>
        private bool IsModified
        {
            get
            {
                return (mbEditFlag || ScreenHandler.IsModified(this));
            }
            set
            {
                mbEditFlag = value;
            }
        }

        /// <summary>
        /// Gives callers read access to the table object behind the form, for example to read the
        /// shown car after the dialog closes.
        /// </summary>
        public ZenlaVik.Tables.Cars Car
        {
            get
            {
                return mclsCars;
            }
        }

        /// <summary>
        /// Index of the first selected row in the external documents grid, or -1 when nothing is
        /// selected or the lookup fails; callers use -1 as the "no document chosen" guard.
        /// </summary>
        private int CurrentRowExternal
        {
            get
            {
                int iCurrentRow = -1;
                try
                {
                    int[] iSelectedRowIndex = SDGridHelper.SelectedRowIndex(this.grdExternalDocuments);
                    // If the helper returns an empty array, indexing element 0 throws and the
                    // catch turns that into -1.
                    iCurrentRow = iSelectedRowIndex[0];
                }
                catch
                {
                    return -1;
                }
                return iCurrentRow;
            }
            set
            {
                // Setting the property forwards the index straight to the grid helper without any
                // range check.
                SDGridHelper.SetSelectedRowIndex(this.grdExternalDocuments, value);
            }
        }

        #endregion

        #region " Form Init "

        /// <summary>
        /// Stores the settings, restores the saved window values, builds the controls, applies the
        /// common form setup and then creates both table objects on the shared connection.
        /// </summary>
        public frmCars(AppSettings clsX)
        {
            // Settings merken
            this.mclsAppSettings = clsX;
            // Called before InitializeComponent, so these form values are applied while the
            // designer controls do not exist yet.
            this.mclsAppSettings.SetFormValues(this);

            //Windows Form-Designer
            InitializeComponent();

            // Runs after InitializeComponent because it works on the finished set of controls.
            this.mclsAppSettings.SetupForm(this);

            this.mclsCars = new Cars(this.mclsAppSettings.Connection);
            // Only the Cars object gets the user id; the FileAttachments objects are created
            // without one.
            this.mclsCars.UserId = this.mclsAppSettings.UserId;
            this.mclsFileAttachments = new FileAttachments(this.mclsAppSettings.Connection);
        }

        /// <summary>
        /// Replaces the default border painter with one built from this form's look-and-feel and
        /// the global default font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        #endregion

        #region " Form Handling "

        /// <summary>
        /// Starts a new car: settles pending edits, puts the table object into add mode, proposes
        /// an ID, shows the empty record and unlocks the controls.
        /// </summary>
        private void RecordAdd()
        {
            try
            {
                //Änderungen speichern
                if (!CancelEdit()) return;

                SwitchEditMode(false);
                mclsCars.Add();

                // The displayed ID is reused only when it passes CheckId and no car with it
                // exists; because FormClear leaves sCarID alone, deleting car "17" and then
                // pressing New proposes "17" again, while on an existing car "17" the next free ID
                // is taken.
                if (mclsCars.CheckId(sCarID, ExHandler.enuExHandling.Silence) && !mclsCars.Exists(sCarID, ExHandler.enuExHandling.Silence))
                {
                    mclsCars.ID = sCarID;
                }
                else
                {
                    // NextFreeId is called with 9999 as its argument; the result becomes the
                    // proposed ID that the user can still overwrite in the ID box.
                    mclsCars.ID = mclsCars.NextFreeId(9999);
                }

                // With EditMode already edAdd, RecordDisplay sets sCarID to empty and writes the
                // proposed ID into ptxtId.
                RecordDisplay();
                SwitchEditMode(true);
                // Clears the explicit flag after display so that filling the controls is not
                // treated as a user change.
                this.IsModified = false;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Ends any open edit and returns whether the caller may go on; true means continue, false
        /// means the user chose to stay in the dialog or the save failed.
        /// </summary>
        private bool CancelEdit()
        {
            bool bCancel = true;
            try
            {
                // When the record is not updateable there is nothing to cancel, and the method
                // returns true without touching the form.
                if (mclsCars.IsUpdateable)
                {
                    if (this.IsModified)
                    {
                        // Yes saves and lets the save's success decide, No discards, and any other
                        // answer such as Cancel keeps the user in edit mode by returning false.
                        switch (this.mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case DialogResult.Yes:
                                bCancel = this.RecordUpdate();
                                break;
                            case DialogResult.No:
                                bCancel = true;
                                break;
                            default:
                                bCancel = false;
                                break;
                        }
                    }

                    // Runs both when nothing was modified and when the user agreed to save or
                    // discard.
                    if (bCancel)
                    {
                        // Only a record being added is wiped from the screen; an existing record
                        // stays displayed after its edit is cancelled.
                        if (mclsCars.EditMode == Tables.Cars.enuEditModes.edAdd)
                        {
                            FormClear();
                        }
                        mclsCars.CancelUpdate();
                        SwitchEditMode(false);
                    }
                }
                return bCancel;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
                // If the dialog or save throws, the value set so far is returned, which is still
                // true unless the Cancel branch was reached.
                return bCancel;
            }
        }

        /// <summary>
        /// Returns true when there is nothing pending, otherwise asks whether to save first and
        /// returns the save result; Delete, Edit, Copy and PictureSave call it before acting.
        /// </summary>
        private bool ChangesUpdated()
        {
            try
            {
                // No record, or a record that is not in an editable state, counts as already
                // saved.
                if (mclsCars.IsNothing) return true;
                if (!mclsCars.IsUpdateable) return true;
                // This test reads the table object's IsModified rather than the form's, and it
                // only applies to edEdit; a record in edAdd always leads to the prompt, even with
                // no changes.
                if (!mclsCars.IsModified && mclsCars.EditMode == Tables.Cars.enuEditModes.edEdit) return true;

                // Any answer other than Yes returns false, so the calling action is dropped.
                if (this.mclsAppSettings.ExHandler.DlgFirstSaveChanges() == DialogResult.Yes)
                {
                    return this.RecordUpdate();
                }
                return false;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Shows the attachment that mclsFileAttachments currently points at: it clears the picture
        /// controls, fills the description and full path, and loads the image only when the file
        /// exists.
        /// </summary>
        private void DisplayPicture()
        {
            try
            {
                // Clearing first means an empty attachment, a missing file or an exception leaves
                // blank controls rather than the previous car's picture.
                this.psPictureBox1.Image = null;
                this.lblPicturePath.Text = "";
                this.ptxtPictureDescription.Text = "";

                // The early return still runs the finally block, so the index label is refreshed
                // even with no picture.
                if (mclsFileAttachments.IsNothing) return;

                this.ptxtPictureDescription.Text = DataHandler.CString(mclsFileAttachments.Details);
                // The full path label also acts as the source of the current path for PictureSave
                // and for the confirmation text in cmdRemovePicture_Click.
                this.lblPicturePath.Text = ZallaFen.Routines.AddSlashToPath(mclsFileAttachments.FilePath.ToString(), true) + mclsFileAttachments.FileName.ToString();
                FileInfo flInfo = new FileInfo(this.lblPicturePath.Text);
                // A missing file leaves the path and description visible but no image.
                if (!flInfo.Exists) return;

                this.psPictureBox1.Image = ZallaFen.Routines.LoadImageFromFile(this.lblPicturePath.Text);
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                // Placed in finally so the position label matches the attachment state on every
                // exit path.
                DisplayPictureIndex();
            }
        }

        /// <summary>
        /// Writes "position von count" for the current car's pictures; the position is 1-based by
        /// IdAuto order, for example pictures with IdAuto 5, 9 and 12 and current 9 give "2 von 3".
        /// </summary>
        private void DisplayPictureIndex()
        {
            int iIndex = 0, iCount = 0;
            try
            {
                System.Data.IDbCommand cmdCount = this.mclsAppSettings.Connection.CreateCommand();
                // Counts all picture rows for this car; single quotes in the car ID are doubled so
                // the value stays inside its SQL string literal.
                string sqlQuery = "SELECT COUNT(*) FROM " + mclsFileAttachments.Tablename + " WHERE SourceTable='" + mclsCars.Tablename + "' AND SourceField='Picture' AND SourceId='" + mclsCars.ID.ToString().Replace("'", "''") + "'";
                cmdCount.CommandText = sqlQuery;
                iCount = DataHandler.CInt(cmdCount.ExecuteScalar());
                if (mclsFileAttachments.EditMode == FileAttachments.enuEditModes.edAdd)
                {
                    // A picture being added is not stored yet, so it is counted as one past the
                    // end, for example "4 von 3".
                    iIndex = iCount + 1;
                }
                else
                {
                    if (!mclsFileAttachments.IsNothing)
                    {
                        // Extends the same WHERE clause so the second count only includes rows up
                        // to the current IdAuto, which gives the position; with no attachment
                        // loaded the index stays 0.
                        sqlQuery += " AND IdAuto <= " + mclsFileAttachments.IdAuto;
                        cmdCount.CommandText = sqlQuery;
                        iIndex = DataHandler.CInt(cmdCount.ExecuteScalar());
                    }
                }
                cmdCount.Cancel();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
            // Outside the try block so the label is still written, with 0 for any value not
            // reached, when a query throws.
            this.lblPictureIndex.Text = iIndex.ToString() + " von " + iCount.ToString();
        }

        /// <summary>
        /// Moves the picture view to the last picture of the current car; PictureSave uses it after
        /// inserting a new picture.
        /// </summary>
        private void MoveToLastPicture()
        {
            try
            {
                if (mclsCars.IsNothing) return;

                // Position 0 with mvLast asks for the last picture row for this car, and Ask is
                // passed as the exception handling mode.
                mclsFileAttachments.Locate(0, mclsCars.Tablename, "Picture", mclsCars.ID.ToString(), Cars.enuMoveDirections.mvLast, ExHandler.enuExHandling.Ask);
                DisplayPicture();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Loads the first picture of the current car and marks the tab as refreshed, so later tab
        /// switches do not reload it.
        /// </summary>
        private void MoveToFirstPicture()
        {
            try
            {
                if (mclsCars.IsNothing) return;

                // The flag is cleared before locating, so even a failing Locate does not cause a
                // retry on the next tab change.
                mbRefreshPictureTab = false;
                // Silence is passed here where the explicit next and previous buttons pass Ask.
                mclsFileAttachments.Locate(0, mclsCars.Tablename, "Picture", mclsCars.ID.ToString(), Cars.enuMoveDirections.mvFirst, ExHandler.enuExHandling.Silence);
                DisplayPicture();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Writes the shown picture as an attachment of the current car and returns true on
        /// success; it needs a loaded car, a path and an image.
        /// </summary>
        private bool PictureSave()
        {
            try
            {
                if (mclsCars.IsNothing) return false;
                // An empty path label or empty picture box means there is nothing to save.
                if (this.lblPicturePath.Text == "" || psPictureBox1.Image == null) return false;
                // A car that is still being added must be stored first, because the attachment
                // refers to its ID; if the user declines or the save fails, no picture is written.
                if ((this.mclsCars.EditMode == Tables.Cars.enuEditModes.edAdd) && !this.ChangesUpdated()) return false;

                // The old mode is kept to decide afterwards whether a new row was inserted.
                FileAttachments.enuEditModes iFileAttachmentsOldEditMode = mclsFileAttachments.EditMode;
                if (iFileAttachmentsOldEditMode == FileAttachments.enuEditModes.edNone)
                {
                    // A loaded attachment in no edit mode is switched to edit so that a changed
                    // description can be written; a pending add stays in add mode.
                    if (!mclsFileAttachments.IsNothing) mclsFileAttachments.Edit();
                }

                FileInfo flInfo = new FileInfo(this.lblPicturePath.Text);
                mclsFileAttachments.SourceTable = this.mclsCars.Tablename;
                mclsFileAttachments.SourceField = "Picture";
                // Source table, the field 'Picture' and the car ID are what DisplayPictureIndex
                // and Locate filter on.
                mclsFileAttachments.SourceId = mclsCars.ID;

                // When this ini option is off, the attachment points at the file where the user
                // picked it.
                if (!mclsAppSettings.IniValues.Program_StoreFilesInAppDirectory)
                {
                    mclsFileAttachments.FilePath = flInfo.DirectoryName;
                    mclsFileAttachments.FileName = flInfo.Name;
                }
                else
                {
                    // Otherwise the file is copied into a document folder named from "Cars" and
                    // "<ID>_pics", for example "17_pics" for car 17, and the copy's location is
                    // stored; if the copy returns null, no path or name is set in this step.
                    FileInfo flFile = mclsAppSettings.CreateDocFolderAndCopyFile("Cars", mclsCars.ID + "_pics", flInfo.FullName);
                    if (flFile != null)
                    {
                        mclsFileAttachments.FilePath = flFile.DirectoryName;
                        mclsFileAttachments.FileName = flFile.Name;
                    }
                }


                mclsFileAttachments.Details = this.ptxtPictureDescription.Text;
                mclsFileAttachments.Update();

                this.mbHasUnsavedPicture = false;

                // After an insert the view jumps to the last picture so the index label shows the
                // new row.
                if (iFileAttachmentsOldEditMode == FileAttachments.enuEditModes.edAdd) MoveToLastPicture();

                return true;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Resets the form to show no car: ends the table object's update, marks it empty, clears
        /// every control, resets the title and locks the controls.
        /// </summary>
        private void FormClear()
        {
            try
            {
                mclsCars.CancelUpdate();
                // IsNothing is set by hand here; most other methods check it before reading or
                // writing the car.
                mclsCars.IsNothing = true;
                ScreenHandler.ControlClear(this);
                FormDisplayTitle();
                SwitchEditMode(false);
            }
            catch
            { }
        }

        /// <summary>
        /// Builds the window title from the translated word for vehicle and, for a stored record,
        /// its first name field in brackets, for example "Fahrzeug [Van 3]".
        /// </summary>
        private void FormDisplayTitle()
        {
            string sTitle;
            sTitle = this.mclsAppSettings.Translate("Fahrzeug");
            if (!mclsCars.IsNothing)
            {
                sTitle += " [";
                // During an add the name is left out, so the title reads "Fahrzeug []".
                if (mclsCars.EditMode != Tables.Cars.enuEditModes.edAdd) sTitle += mclsCars.CarName1.ToString();
                sTitle += "]";
            }

            this.Text = sTitle;
        }

        /// <summary>
        /// Deletes the current car after settling pending changes and clears the form when the
        /// delete reports success.
        /// </summary>
        private void RecordDelete()
        {
            try
            {
                // When no record is loaded, the car in sCarID is read and shown first so there is
                // something to delete.
                if (mclsCars.IsNothing) this.ReadAndDisplayRecord(ExHandler.enuExHandling.Ask);
                if (!ChangesUpdated()) return;

                if (this.mclsCars.Delete(true)) this.FormClear();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Puts the current car into edit mode; the controls are locked first and unlocked only
        /// after Edit has run.
        /// </summary>
        private void RecordEdit()
        {
            try
            {
                // As in RecordDelete, a missing record is reread from sCarID first.
                if (mclsCars.IsNothing) this.ReadAndDisplayRecord(ExHandler.enuExHandling.Ask);
                if (!ChangesUpdated()) return;
                SwitchEditMode(false);
                mclsCars.Edit();
                SwitchEditMode(true);
                this.IsModified = false;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Asks for a new ID, copies the current car to it and then shows the copy.
        /// </summary>
        private void RecordCopy()
        {
            try
            {
                if (mclsCars.IsNothing) this.ReadAndDisplayRecord(ExHandler.enuExHandling.Ask);

                if (!ChangesUpdated()) return;

                // The form is locked before the ID dialog; if the user cancels it, the form stays
                // locked in view mode.
                SwitchEditMode(false);

                ZallaFen.InputBoxResult Result = AppSettings.DialogCopyRecord();
                if (Result.OK)
                {
                    this.mclsCars.Copy(Result.Text);
                    // Reading by the entered ID makes the copy, not the source car, the displayed
                    // record.
                    this.ReadAndDisplayRecord(Result.Text, ExHandler.enuExHandling.Ask);
                    
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rereads the car held in sCarID and shows it; returns false on failure.
        /// </summary>
        private bool ReadAndDisplayRecord(ExHandler.enuExHandling iOnEx)
        {
            try
            {
                // Read always uses Ask; iOnEx only governs how exceptions that reach this method's
                // catch are handled.
                mclsCars.Read(this.sCarID, ExHandler.enuExHandling.Ask);
                RecordDisplay();

                mclsCars.IsNothing = false;

                return true;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Same as the other overload but reads the given ID; Load and RecordCopy use it to display
        /// a car other than the current one.
        /// </summary>
        private bool ReadAndDisplayRecord(string id, ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsCars.Read(id, ExHandler.enuExHandling.Ask);
                RecordDisplay();

                mclsCars.IsNothing = false;

                return true;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Pushes the table object's current record into the form: ID, title, bound fields,
        /// kilometre totals, picture state and document grid.
        /// </summary>
        private bool RecordDisplay()
        {
            try
            {
                ptxtId.Focus();
                // sCarID is emptied during an add so navigation and rereads never use an ID that
                // is not stored yet.
                if (this.mclsCars.EditMode == Tables.Cars.enuEditModes.edAdd)
                {
                    this.sCarID = "";
                }
                else
                {
                    this.sCarID = this.mclsCars.ID.ToString();
                }

                FormDisplayTitle();

                // Fills the controls bound by DataField; ptxtId has an empty DataField, so the ID
                // is written by hand on the next line.
                mclsCars.DisplayAtForm(this);
                ptxtId.Text = this.mclsCars.ID.ToString();
                // Totals are formatted with the current culture, so 12345.5 shows as "12.345,50"
                // under German settings or "12,345.50" under English settings.
                txtKMFromMovements.Text = this.mclsCars.KMFromMovements(mclsCars.ID.ToString()).ToString("#,##0.00");
                txtMaxKMFromMovements.Text = this.mclsCars.MaxKMFromMovements(mclsCars.ID.ToString()).ToString("#,##0.00");

                // Drops the previous car's picture position and arms the lazy reload; pictures
                // load now only if their tab is open, otherwise on the next switch to it.
                mclsFileAttachments.IsNothing = true;
                mbRefreshPictureTab = true;
                if (xtraTabControl1.SelectedTabPage == TabPagePictures)
                    MoveToFirstPicture();

                // The parameter string carries the car ID that FillGrid filters on.
                FillGrid(mclsCars.ParamString);

                mclsCars.IsNothing = false;

                return true;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Opens the external document in the focused grid row, for viewing or editing as bEdit
        /// says, and refreshes the grid afterwards only when the DMS flag is set.
        /// </summary>
        private void DisplayExternalFile(bool bEdit)
        {
            try
            {
                if (this.CurrentRowExternal != -1)
                {
                    FileAttachments FA = new FileAttachments(this.mclsAppSettings.Connection);
                    // The row is taken from the focused row's IdAuto; the CurrentRowExternal check
                    // only guards that a row is selected at all.
                    string szID = this.GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    FA.Read(szID, ExHandler.enuExHandling.Ask);

                    AppRoutines.EditExternalFile(this.mclsAppSettings, FA, this.mclsAppSettings.IsDMSModulInstalled, bEdit);
                    if (this.mclsAppSettings.IsDMSModulInstalled)
                    {
                        FillGrid(this.mclsCars.ParamString);
                    }
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Lets the user pick one or more files and links each one to the current car, then reloads
        /// the grid.
        /// </summary>
        private void LinkExternalFiles()
        {
            try
            {
                if (!this.mclsCars.IsNothing)
                {
                    this.openFileDialog1.Title = "Externe Datei";
                    this.openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
                    this.openFileDialog1.CheckFileExists = true;
                    // Multiselect allows several files in one pass; one FileAttachments object is
                    // reused for all of them.
                    this.openFileDialog1.Multiselect = true;
                    this.openFileDialog1.FileName = "";
                    if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        FileAttachments FA = new FileAttachments(this.mclsAppSettings.Connection);
                        for (int i = 0; i < this.openFileDialog1.FileNames.Length; i++)
                        {
                            // Linked with SourceField "ID", which is the value FillGrid filters
                            // on, so these files appear in the documents grid and not among the
                            // pictures.
                            AppRoutines.LinkExternalFile(this.mclsAppSettings, FA, this.openFileDialog1.FileNames[i], this.mclsCars.Tablename, "ID", this.mclsCars.ID.ToString(), "Cars");
                        }
                        FillGrid(mclsCars.ParamString);
                    }
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Gets scanned files and links each to the current car like LinkExternalFiles; nothing
        /// happens without a loaded car or when the licence check returns false.
        /// </summary>
        private void LinkFromScanner()
        {
            try
            {
                if (this.mclsCars.IsNothing) return;
                if (!this.mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement")) return;

                List<SDScanner.ScanFile> mclsFiles = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);
                if (mclsFiles.Count > 0)
                {

                    FileAttachments FA = new FileAttachments(this.mclsAppSettings.Connection);
                    for (int i = 0; i < mclsFiles.Count; i++)
                    {
                        AppRoutines.LinkExternalFile(this.mclsAppSettings, FA, mclsFiles[i], this.mclsCars.Tablename, "ID", this.mclsCars.ID.ToString(), "Cars");
                    }
                    FillGrid(mclsCars.ParamString);
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Loads the external documents of the car named in the parameter string into the grid.
        /// </summary>
        private void FillGrid(ZallaFen.ParamString ps)
        {
            try
            {
                // With no car ID the method returns at once and the grid keeps whatever rows it
                // showed before.
                if (ps.GetValue("ID").ToString() == "") return;

                DataSet dstFiles = new DataSet();
                // The WHERE clause is appended to the library's select text, starting with a tab
                // character, and the ID's single quotes are doubled.
                string szSqlString = FileAttachments.GetSqlSelect(false, this.mclsAppSettings.mDatabaseType)
                    + "\tWHERE SourceTable='tblCars' AND SourceField='ID' AND SourceId='" + ps.GetValue("ID").ToString().Replace("'", "''") + "'";

                ZallaFen.DBConnection.SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, szSqlString).Fill(dstFiles);

                // The grid is hidden while the new table is bound and shown again afterwards.
                this.grdExternalDocuments.Visible = false;
                this.grdExternalDocuments.DataSource = dstFiles.Tables[0];
                this.grdExternalDocuments.Visible = true;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the DMS detail dialog for the focused document and reloads the grid only when the
        /// user left it with OK.
        /// </summary>
        private void DisplayExternalFileDetails()
        {
            try
            {
                if (this.CurrentRowExternal != -1)
                {
                    FileAttachments FA = new FileAttachments(this.mclsAppSettings.Connection);
                    string szID = this.GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    FA.Read(szID, ExHandler.enuExHandling.Ask);

                    bool bOk = false;
                    FENTEVO.frmFileAttachments_Details dlg =
                        new FENTEVO.frmFileAttachments_Details(AppRoutines.GetDMSSettings(this.mclsAppSettings), FA);
                    // The OK flag is read before Dispose, since the dialog object is not used
                    // after that.
                    dlg.ShowDialog(); bOk = dlg.mbOkClicked; dlg.Dispose();

                    if (bOk)
                    {
                        FillGrid(this.mclsCars.ParamString);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// When the DMS module is installed, adds a details item, an unlock item and a separator at
        /// the top of the grid's context menu, and hooks the menu's Opening event.
        /// </summary>
        private void CorrectContextMenue()
        {
            try
            {
                System.Windows.Forms.ContextMenuStrip strip = this.grdExternalDocuments.ContextMenuStrip;

                if (this.mclsAppSettings.IsDMSModulInstalled)
                {
                    // The Opening handler shows the unlock item only for locked documents; each
                    // call to this method adds another handler and another set of items, and Load
                    // calls it once after assigning the menu.
                    strip.Opening += new System.ComponentModel.CancelEventHandler(strip_Opening);

                    System.Windows.Forms.ToolStripMenuItem mnu = new System.Windows.Forms.ToolStripMenuItem();
                    mnu.Name = "mnu_ShowAttachment_Details";
                    mnu.Text = "DMS - Dateianhang";
                    mnu.Font = strip.Font;
                    mnu.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 128);
                    mnu.Click += new EventHandler(mnu_ShowAttachment_Details_Click);

                    // Inserting at 0, then 1, then 2 keeps details first, unlock second and the
                    // separator third, ahead of the standard entries.
                    strip.Items.Insert(0, mnu);

                    mnu = new System.Windows.Forms.ToolStripMenuItem();
                    mnu.Name = "mnu_FreeAttachment";
                    mnu.Text = "Datei freigeben";
                    mnu.Font = strip.Font;
                    mnu.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 36);
                    mnu.Click += new EventHandler(mnu_FreeAttachment_Click);

                    strip.Items.Insert(1, mnu);

                    System.Windows.Forms.ToolStripSeparator sep = new System.Windows.Forms.ToolStripSeparator();
                    sep.Name = "Seperator2";

                    strip.Items.Insert(2, sep);
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the documents grid columns: ID, path and file name always, plus a state column
        /// with colour rules and a state text when the DMS module is installed.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                // Both the band and the view are cleared first so repeated calls do not add
                // duplicate columns.
                this.gridBandExternal.Columns.Clear();
                this.GridViewExternal.Columns.Clear();

                SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40));
                SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240));
                SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160));

                if (this.mclsAppSettings.IsDMSModulInstalled)
                {
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn clmState = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30);
                    SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, clmState);
                    DevExpress.XtraGrid.StyleFormatCondition _styleCheckOut = SDGridHelper.GetStyleFormatCondition(System.Drawing.Color.Empty, DMSFunctions.DMSEditColor);

                    _styleCheckOut.Column = clmState;
                    // State 1 gets the edit colour, and the next rule gives state 2 the locked
                    // colour; the values match the cases in GridViewExternal_RowCellStyle.
                    _styleCheckOut.Condition = FormatConditionEnum.Equal;
                    _styleCheckOut.Value1 = 1;
                    this.GridViewExternal.FormatConditions.Add(_styleCheckOut);

                    StyleFormatCondition _styleLockedOut = SDGridHelper.GetStyleFormatCondition(System.Drawing.Color.Empty, DMSFunctions.DMSLockedColor);
                    _styleLockedOut.Column = clmState;
                    _styleLockedOut.Condition = FormatConditionEnum.Equal;
                    _styleLockedOut.Value1 = 2;
                    this.GridViewExternal.FormatConditions.Add(_styleLockedOut);

                    SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70));

                    // The cell style handler recolours selected or focused rows itself, covering
                    // rows the format conditions are not relied on to colour.
                    this.GridViewExternal.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.GridViewExternal_RowCellStyle);
                }

                // The band is added to the view after all its columns exist.
                this.GridViewExternal.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBandExternal });
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Switches the form between view mode (false) and edit mode (true): record navigation and
        /// actions are usable only in view mode; save, picture and document buttons only in edit
        /// mode.
        /// </summary>
        private void SwitchEditMode(bool bAllowEdit)
        {
            try
            {
                // Cancel stays enabled in both modes because it either cancels the edit or closes
                // the form.
                this.btnCancel.Enabled = true;
                this.btnCheck.Enabled = bAllowEdit;
                this.btnEdit.Enabled = !(bAllowEdit);
                this.btnNew.Enabled = !(bAllowEdit);
                this.btnNext.Enabled = !(bAllowEdit);
                this.btnPrevious.Enabled = !(bAllowEdit);
                this.btnDelete.Enabled = !(bAllowEdit);
                this.btnCopy.Enabled = !(bAllowEdit);
                this.cmdAddPicture.Enabled = bAllowEdit;
                this.cmdRemovePicture.Enabled = bAllowEdit;
                this.cmdSavePicture.Enabled = bAllowEdit;
                this.btnDelete1.Enabled = bAllowEdit;
                this.btnNew1.Enabled = bAllowEdit;
                this.btnScanner.Enabled = bAllowEdit;
                this.btnEdit1.Enabled = bAllowEdit;
                // Data controls on the panel and in the tabs follow the same mode; the ini option
                // decides whether text can still be copied from locked controls.
                ScreenHandler.SetEditMode(this.pnlDatas, bAllowEdit, this.mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                ScreenHandler.SetEditMode(this.xtraTabControl1, bAllowEdit, this.mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                if (bAllowEdit)
                {
                    ptxtId.Focus();
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void RecordSearch()
        { }

        /// <summary>
        /// Saves the current car from the form and returns true on success; on any exception the
        /// error is shown, false is returned and the form stays in edit mode.
        /// </summary>
        private bool RecordUpdate()
        {
            try
            {
                // For a new car the ID is taken from the ID box, so a user-changed proposal is
                // what gets stored.
                if (mclsCars.EditMode == Tables.Cars.enuEditModes.edAdd) mclsCars.ID = this.ptxtId.Text;
                if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                {
                    AppRoutines.DoSpellChecking(this.ptxtRemark, this.mclsAppSettings.SDSpellChecker);
                }
                
                // Input checks run before AcceptFromForm, so values are only copied into the
                // record after passing them.
                ScreenHandler.CheckInput(this);
                mclsCars.AcceptFromForm(this);
                mclsCars.Update();
                // A pending picture is saved only after the car row is written, so its SourceId
                // points at a stored car.
                if (mbHasUnsavedPicture) PictureSave();

                FormDisplayTitle();
                // Set before the trigger reread below, which reads by sCarID, and used by later
                // navigation.
                this.sCarID = mclsCars.ID.ToString();
                mclsCars.CancelUpdate();

                // Nach Update, die Werte aus der DB holen, falls evtl. Spalten mit Default-Werten versehen sind bzw.
                // Triggerroutinen arbeiten
                if (mclsCars.HasInsertTrigger || mclsCars.HasUpdateTrigger)
                {
                    // Rereads the stored row when insert or update triggers exist, so values
                    // filled in by the database appear on screen.
                    this.ReadAndDisplayRecord(ExHandler.enuExHandling.Ask);
                }

                SwitchEditMode(false);
                return true;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        #endregion

        #region " Windows Form Designer generated code "

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Stores the window settings before the components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Fenster-Einstellungen merken
            this.mclsAppSettings.SetIniFormValues(this);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private ZallaFen.Controls.IO.SDTextBox ptxtCarName2;
        private System.Windows.Forms.Label lblSurname;
        private ZallaFen.Controls.IO.SDTextBox ptxtCarName1;
        private System.Windows.Forms.Label lblForename;
        private ZallaFen.Controls.IO.SDTextBox ptxtModel;
        private System.Windows.Forms.Label lblStreeet;
        private ZallaFen.Controls.IO.SDTextBox ptxtId;
        private System.Windows.Forms.Label lblId;
        private System.Windows.Forms.Panel pnlDatas;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtRemark;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage TabPageDatas;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraTab.XtraTabPage TabPageNotices;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnPrevious;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCopy;
        private DevExpress.XtraTab.XtraTabPage TabPagePictures;
        private ZallaFen.Controls.SDPictureBox psPictureBox1;
        private System.Windows.Forms.Label lblPictureDescription;
        private System.Windows.Forms.Label lblPicturePath;
        private DevExpress.XtraEditors.SimpleButton cmdRemovePicture;
        private DevExpress.XtraEditors.SimpleButton cmdAddPicture;
        private DevExpress.XtraEditors.SimpleButton cmdSavePicture;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.SimpleButton cmdNextPicture;
        private DevExpress.XtraEditors.SimpleButton cmdPreviousPicture;
        private System.Windows.Forms.Label lblPictureIndex;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtPictureDescription;
        private DevExpress.XtraEditors.CheckEdit chkFitToPicture;
        private DevExpress.XtraEditors.GroupControl groupControlPersonal;
        private DevExpress.XtraEditors.GroupControl groupControlCommunication;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private System.Windows.Forms.Label label5;
        private ZallaFen.Controls.IO.SDCombiBox pcbiCarTypes;
        private System.Windows.Forms.Label label2;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtHP;
        private System.Windows.Forms.Label label3;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtYearOfManufactury;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblCurrencySym1_0;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPurchasePrice;
        private System.Windows.Forms.Label label6;
        private ZallaFen.Controls.SDDateTimePicker pdatDateOfPurchase;
        private DevExpress.XtraTab.XtraTabPage TabPageOthers;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.GroupControl grpOtherCosts;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblCurrencySym1_2;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtInsuranceCosts;
        private DevExpress.XtraEditors.GroupControl grpWeight;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label1;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtWeight;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtGrossVehicleWeight;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPayLoad;
        private System.Windows.Forms.Label label9;
        private ZallaFen.Controls.IO.SDCalcEdit txtPersonsAllowed;
        private DevExpress.XtraEditors.GroupControl grpInfo;
        private System.Windows.Forms.Label label7;
        private ZallaFen.Controls.IO.SDTextBox txtKMFromMovements;
        private ZallaFen.Controls.IO.SDTextBox txtMaxKMFromMovements;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblCurrencySym1_1;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtReinstatementValue;
        private ZallaFen.Controls.IO.SDCheckBox pchkIsPreTaxDeduction;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageExternal;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraGrid.GridControl grdExternalDocuments;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewExternal;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandExternal;
        private DevExpress.XtraEditors.SimpleButton btnScanner;
        private DevExpress.XtraEditors.SimpleButton btnDelete1;
        private DevExpress.XtraEditors.SimpleButton btnEdit1;
        private DevExpress.XtraEditors.SimpleButton btnNew1;

        /// <summary>
        /// Builds the controls; fields with a DataField are bound by the table object, while
        /// ptxtId, both read-only kilometre boxes and the picture description have none and are
        /// filled in code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlDatas = new System.Windows.Forms.Panel();
            this.pdatDateOfPurchase = new ZallaFen.Controls.SDDateTimePicker();
            this.lblCurrencySym1_1 = new System.Windows.Forms.Label();
            this.ptxtReinstatementValue = new ZallaFen.Controls.IO.SDCalcEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.lblCurrencySym1_0 = new System.Windows.Forms.Label();
            this.ptxtPurchasePrice = new ZallaFen.Controls.IO.SDCalcEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ptxtCarName2 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtId = new ZallaFen.Controls.IO.SDTextBox();
            this.lblId = new System.Windows.Forms.Label();
            this.lblSurname = new System.Windows.Forms.Label();
            this.ptxtCarName1 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblForename = new System.Windows.Forms.Label();
            this.ptxtModel = new ZallaFen.Controls.IO.SDTextBox();
            this.lblStreeet = new System.Windows.Forms.Label();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.TabPageDatas = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.groupControlCommunication = new DevExpress.XtraEditors.GroupControl();
            this.pchkIsPreTaxDeduction = new ZallaFen.Controls.IO.SDCheckBox();
            this.txtPersonsAllowed = new ZallaFen.Controls.IO.SDCalcEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.pcbiCarTypes = new ZallaFen.Controls.IO.SDCombiBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ptxtYearOfManufactury = new ZallaFen.Controls.IO.SDCalcEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ptxtHP = new ZallaFen.Controls.IO.SDCalcEdit();
            this.groupControlPersonal = new DevExpress.XtraEditors.GroupControl();
            this.TabPageNotices = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ptxtRemark = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.TabPagePictures = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.psPictureBox1 = new ZallaFen.Controls.SDPictureBox();
            this.lblPicturePath = new System.Windows.Forms.Label();
            this.chkFitToPicture = new DevExpress.XtraEditors.CheckEdit();
            this.cmdPreviousPicture = new DevExpress.XtraEditors.SimpleButton();
            this.lblPictureIndex = new System.Windows.Forms.Label();
            this.lblPictureDescription = new System.Windows.Forms.Label();
            this.cmdRemovePicture = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtPictureDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.cmdAddPicture = new DevExpress.XtraEditors.SimpleButton();
            this.cmdSavePicture = new DevExpress.XtraEditors.SimpleButton();
            this.cmdNextPicture = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPageExternal = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.btnScanner = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
            this.grdExternalDocuments = new DevExpress.XtraGrid.GridControl();
            this.GridViewExternal = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.TabPageOthers = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.grpInfo = new DevExpress.XtraEditors.GroupControl();
            this.txtMaxKMFromMovements = new ZallaFen.Controls.IO.SDTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtKMFromMovements = new ZallaFen.Controls.IO.SDTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.grpOtherCosts = new DevExpress.XtraEditors.GroupControl();
            this.lblCurrencySym1_2 = new System.Windows.Forms.Label();
            this.ptxtInsuranceCosts = new ZallaFen.Controls.IO.SDCalcEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.grpWeight = new DevExpress.XtraEditors.GroupControl();
            this.ptxtPayLoad = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtGrossVehicleWeight = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtWeight = new ZallaFen.Controls.IO.SDCalcEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.gridBandExternal = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.pnlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfPurchase.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfPurchase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtReinstatementValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCarName2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCarName1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtModel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.TabPageDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCommunication)).BeginInit();
            this.groupControlCommunication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pchkIsPreTaxDeduction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonsAllowed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtYearOfManufactury.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtHP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPersonal)).BeginInit();
            this.groupControlPersonal.SuspendLayout();
            this.TabPageNotices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).BeginInit();
            this.TabPagePictures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFitToPicture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPictureDescription.Properties)).BeginInit();
            this.xtraTabPageExternal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).BeginInit();
            this.TabPageOthers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpInfo)).BeginInit();
            this.grpInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxKMFromMovements.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKMFromMovements.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpOtherCosts)).BeginInit();
            this.grpOtherCosts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtInsuranceCosts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpWeight)).BeginInit();
            this.grpWeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPayLoad.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtGrossVehicleWeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtWeight.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDatas
            // 
            this.pnlDatas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlDatas.Controls.Add(this.pdatDateOfPurchase);
            this.pnlDatas.Controls.Add(this.lblCurrencySym1_1);
            this.pnlDatas.Controls.Add(this.ptxtReinstatementValue);
            this.pnlDatas.Controls.Add(this.label8);
            this.pnlDatas.Controls.Add(this.lblCurrencySym1_0);
            this.pnlDatas.Controls.Add(this.ptxtPurchasePrice);
            this.pnlDatas.Controls.Add(this.label6);
            this.pnlDatas.Controls.Add(this.label4);
            this.pnlDatas.Controls.Add(this.ptxtCarName2);
            this.pnlDatas.Controls.Add(this.ptxtId);
            this.pnlDatas.Controls.Add(this.lblId);
            this.pnlDatas.Controls.Add(this.lblSurname);
            this.pnlDatas.Controls.Add(this.ptxtCarName1);
            this.pnlDatas.Controls.Add(this.lblForename);
            this.pnlDatas.Location = new System.Drawing.Point(9, 25);
            this.pnlDatas.Name = "pnlDatas";
            this.pnlDatas.Size = new System.Drawing.Size(266, 258);
            this.pnlDatas.TabIndex = 800;
            // 
            // pdatDateOfPurchase
            // 
            this.pdatDateOfPurchase.DataField = "DateOfPurchase";
            this.pdatDateOfPurchase.EditValue = new System.DateTime(((long)(0)));
            this.pdatDateOfPurchase.Location = new System.Drawing.Point(5, 170);
            this.pdatDateOfPurchase.Modified = true;
            this.pdatDateOfPurchase.Name = "pdatDateOfPurchase";
            this.pdatDateOfPurchase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pdatDateOfPurchase.Properties.NullDate = new System.DateTime(((long)(0)));
            this.pdatDateOfPurchase.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pdatDateOfPurchase.ReadOnly = false;
            this.pdatDateOfPurchase.Size = new System.Drawing.Size(90, 20);
            this.pdatDateOfPurchase.TabIndex = 8;
            this.pdatDateOfPurchase.UseParentFont = true;
            // 
            // lblCurrencySym1_1
            // 
            this.lblCurrencySym1_1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblCurrencySym1_1.Location = new System.Drawing.Point(208, 219);
            this.lblCurrencySym1_1.Name = "lblCurrencySym1_1";
            this.lblCurrencySym1_1.Size = new System.Drawing.Size(45, 17);
            this.lblCurrencySym1_1.TabIndex = 130;
            this.lblCurrencySym1_1.Text = "EUR";
            this.lblCurrencySym1_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtReinstatementValue
            // 
            this.ptxtReinstatementValue.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtReinstatementValue.DataField = "ReinstatementValue";
            this.ptxtReinstatementValue.Location = new System.Drawing.Point(114, 218);
            this.ptxtReinstatementValue.MaxLength = 0;
            this.ptxtReinstatementValue.Name = "ptxtReinstatementValue";
            this.ptxtReinstatementValue.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtReinstatementValue.Size = new System.Drawing.Size(90, 20);
            this.ptxtReinstatementValue.TabIndex = 128;
            this.ptxtReinstatementValue.TypeCode = 0;
            this.ptxtReinstatementValue.UseParentFont = true;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label8.Location = new System.Drawing.Point(115, 198);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(110, 17);
            this.label8.TabIndex = 129;
            this.label8.Text = "Neupreis";
            // 
            // lblCurrencySym1_0
            // 
            this.lblCurrencySym1_0.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblCurrencySym1_0.Location = new System.Drawing.Point(208, 171);
            this.lblCurrencySym1_0.Name = "lblCurrencySym1_0";
            this.lblCurrencySym1_0.Size = new System.Drawing.Size(45, 17);
            this.lblCurrencySym1_0.TabIndex = 127;
            this.lblCurrencySym1_0.Text = "EUR";
            this.lblCurrencySym1_0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtPurchasePrice
            // 
            this.ptxtPurchasePrice.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtPurchasePrice.DataField = "PurchasePrice";
            this.ptxtPurchasePrice.Location = new System.Drawing.Point(114, 170);
            this.ptxtPurchasePrice.MaxLength = 0;
            this.ptxtPurchasePrice.Name = "ptxtPurchasePrice";
            this.ptxtPurchasePrice.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPurchasePrice.Size = new System.Drawing.Size(90, 20);
            this.ptxtPurchasePrice.TabIndex = 10;
            this.ptxtPurchasePrice.TypeCode = 0;
            this.ptxtPurchasePrice.UseParentFont = true;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label6.Location = new System.Drawing.Point(115, 150);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 17);
            this.label6.TabIndex = 126;
            this.label6.Text = "Kaufpreis";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(7, 150);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(102, 17);
            this.label4.TabIndex = 124;
            this.label4.Text = "Kaufdatum";
            // 
            // ptxtCarName2
            // 
            this.ptxtCarName2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtCarName2.DataField = "CarName2";
            this.ptxtCarName2.Location = new System.Drawing.Point(5, 123);
            this.ptxtCarName2.MaxLength = 0;
            this.ptxtCarName2.Name = "ptxtCarName2";
            this.ptxtCarName2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCarName2.Size = new System.Drawing.Size(232, 20);
            this.ptxtCarName2.TabIndex = 6;
            this.ptxtCarName2.TypeCode = 0;
            this.ptxtCarName2.UseParentFont = true;
            // 
            // ptxtId
            // 
            this.ptxtId.DataField = "";
            this.ptxtId.Location = new System.Drawing.Point(5, 28);
            this.ptxtId.MaxLength = 15;
            this.ptxtId.Name = "ptxtId";
            this.ptxtId.Properties.MaxLength = 15;
            this.ptxtId.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtId.Size = new System.Drawing.Size(90, 20);
            this.ptxtId.TabIndex = 2;
            this.ptxtId.TypeCode = 0;
            this.ptxtId.UseParentFont = true;
            // 
            // lblId
            // 
            this.lblId.Location = new System.Drawing.Point(6, 10);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(30, 17);
            this.lblId.TabIndex = 27;
            this.lblId.Text = "ID";
            // 
            // lblSurname
            // 
            this.lblSurname.Location = new System.Drawing.Point(7, 105);
            this.lblSurname.Name = "lblSurname";
            this.lblSurname.Size = new System.Drawing.Size(129, 18);
            this.lblSurname.TabIndex = 12;
            this.lblSurname.Text = "Name2";
            // 
            // ptxtCarName1
            // 
            this.ptxtCarName1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtCarName1.DataField = "CarName1";
            this.ptxtCarName1.Location = new System.Drawing.Point(5, 77);
            this.ptxtCarName1.MaxLength = 0;
            this.ptxtCarName1.Name = "ptxtCarName1";
            this.ptxtCarName1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCarName1.Size = new System.Drawing.Size(232, 20);
            this.ptxtCarName1.TabIndex = 4;
            this.ptxtCarName1.TypeCode = 0;
            this.ptxtCarName1.UseParentFont = true;
            // 
            // lblForename
            // 
            this.lblForename.Location = new System.Drawing.Point(7, 57);
            this.lblForename.Name = "lblForename";
            this.lblForename.Size = new System.Drawing.Size(129, 17);
            this.lblForename.TabIndex = 122;
            this.lblForename.Text = "Name1";
            // 
            // ptxtModel
            // 
            this.ptxtModel.DataField = "Model";
            this.ptxtModel.Location = new System.Drawing.Point(11, 101);
            this.ptxtModel.MaxLength = 0;
            this.ptxtModel.Name = "ptxtModel";
            this.ptxtModel.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtModel.Size = new System.Drawing.Size(135, 20);
            this.ptxtModel.TabIndex = 110;
            this.ptxtModel.TypeCode = 0;
            this.ptxtModel.UseParentFont = true;
            // 
            // lblStreeet
            // 
            this.lblStreeet.Location = new System.Drawing.Point(18, 81);
            this.lblStreeet.Name = "lblStreeet";
            this.lblStreeet.Size = new System.Drawing.Size(93, 17);
            this.lblStreeet.TabIndex = 25;
            this.lblStreeet.Text = "Model";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 3);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.TabPageDatas;
            this.xtraTabControl1.Size = new System.Drawing.Size(504, 330);
            this.xtraTabControl1.TabIndex = 2;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabPageDatas,
            this.TabPageNotices,
            this.TabPagePictures,
            this.xtraTabPageExternal,
            this.TabPageOthers});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabControlMain_SelectedPageChanged);
            // 
            // TabPageDatas
            // 
            this.TabPageDatas.Controls.Add(this.panelControl2);
            this.TabPageDatas.Name = "TabPageDatas";
            this.TabPageDatas.Size = new System.Drawing.Size(497, 301);
            this.TabPageDatas.Text = "Stammdaten";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.groupControlCommunication);
            this.panelControl2.Controls.Add(this.groupControlPersonal);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(497, 301);
            this.panelControl2.TabIndex = 80;
            // 
            // groupControlCommunication
            // 
            this.groupControlCommunication.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.groupControlCommunication.AppearanceCaption.Options.UseFont = true;
            this.groupControlCommunication.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlCommunication.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlCommunication.Controls.Add(this.pchkIsPreTaxDeduction);
            this.groupControlCommunication.Controls.Add(this.txtPersonsAllowed);
            this.groupControlCommunication.Controls.Add(this.label9);
            this.groupControlCommunication.Controls.Add(this.pcbiCarTypes);
            this.groupControlCommunication.Controls.Add(this.label5);
            this.groupControlCommunication.Controls.Add(this.ptxtYearOfManufactury);
            this.groupControlCommunication.Controls.Add(this.label3);
            this.groupControlCommunication.Controls.Add(this.label2);
            this.groupControlCommunication.Controls.Add(this.ptxtHP);
            this.groupControlCommunication.Controls.Add(this.lblStreeet);
            this.groupControlCommunication.Controls.Add(this.ptxtModel);
            this.groupControlCommunication.Location = new System.Drawing.Point(297, 4);
            this.groupControlCommunication.Name = "groupControlCommunication";
            this.groupControlCommunication.Size = new System.Drawing.Size(191, 288);
            this.groupControlCommunication.TabIndex = 80;
            this.groupControlCommunication.Text = "Spezifikationen";
            // 
            // pchkIsPreTaxDeduction
            // 
            this.pchkIsPreTaxDeduction.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.pchkIsPreTaxDeduction.DataField = "PreTaxDeduction";
            this.pchkIsPreTaxDeduction.Location = new System.Drawing.Point(9, 260);
            this.pchkIsPreTaxDeduction.Name = "pchkIsPreTaxDeduction";
            this.pchkIsPreTaxDeduction.Properties.Caption = "  Vorsteuerabzugsb.";
            this.pchkIsPreTaxDeduction.Size = new System.Drawing.Size(170, 19);
            this.pchkIsPreTaxDeduction.TabIndex = 227;
            this.pchkIsPreTaxDeduction.UseParentFont = true;
            // 
            // txtPersonsAllowed
            // 
            this.txtPersonsAllowed.DataField = "PersonsAllowed";
            this.txtPersonsAllowed.Location = new System.Drawing.Point(11, 199);
            this.txtPersonsAllowed.MaxLength = 0;
            this.txtPersonsAllowed.Name = "txtPersonsAllowed";
            this.txtPersonsAllowed.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtPersonsAllowed.Properties.Mask.EditMask = "f0";
            this.txtPersonsAllowed.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPersonsAllowed.Size = new System.Drawing.Size(82, 20);
            this.txtPersonsAllowed.TabIndex = 132;
            this.txtPersonsAllowed.TypeCode = 0;
            this.txtPersonsAllowed.UseParentFont = true;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(18, 181);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(145, 17);
            this.label9.TabIndex = 131;
            this.label9.Text = "Anzahl Personen";
            // 
            // pcbiCarTypes
            // 
            this.pcbiCarTypes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pcbiCarTypes.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiCarTypes.Appearance.Options.UseBackColor = true;
            this.pcbiCarTypes.DataField = "CarType";
            this.pcbiCarTypes.DataSource = null;
            this.pcbiCarTypes.DisplayMember = "";
            this.pcbiCarTypes.Location = new System.Drawing.Point(13, 46);
            this.pcbiCarTypes.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiCarTypes.Modified = false;
            this.pcbiCarTypes.Name = "pcbiCarTypes";
            this.pcbiCarTypes.ReadOnly = false;
            this.pcbiCarTypes.Size = new System.Drawing.Size(166, 24);
            this.pcbiCarTypes.SizeCombo = ((ushort)(80));
            this.pcbiCarTypes.TabIndex = 100;
            this.pcbiCarTypes.UseParentFont = true;
            this.pcbiCarTypes.ValueMember = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(18, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 17);
            this.label5.TabIndex = 126;
            this.label5.Text = "Fahrzeugart";
            // 
            // ptxtYearOfManufactury
            // 
            this.ptxtYearOfManufactury.DataField = "YearOfManufactury";
            this.ptxtYearOfManufactury.Location = new System.Drawing.Point(11, 148);
            this.ptxtYearOfManufactury.MaxLength = 0;
            this.ptxtYearOfManufactury.Name = "ptxtYearOfManufactury";
            this.ptxtYearOfManufactury.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtYearOfManufactury.Properties.Mask.EditMask = "\\d{0,4}";
            this.ptxtYearOfManufactury.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.ptxtYearOfManufactury.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtYearOfManufactury.Size = new System.Drawing.Size(82, 20);
            this.ptxtYearOfManufactury.TabIndex = 125;
            this.ptxtYearOfManufactury.TypeCode = 0;
            this.ptxtYearOfManufactury.UseParentFont = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(18, 129);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 17);
            this.label3.TabIndex = 32;
            this.label3.Text = "Baujahr";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(125, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 17);
            this.label2.TabIndex = 30;
            this.label2.Text = "PS";
            // 
            // ptxtHP
            // 
            this.ptxtHP.DataField = "HP";
            this.ptxtHP.Location = new System.Drawing.Point(119, 148);
            this.ptxtHP.MaxLength = 0;
            this.ptxtHP.Name = "ptxtHP";
            this.ptxtHP.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtHP.Properties.Mask.EditMask = "f0";
            this.ptxtHP.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtHP.Size = new System.Drawing.Size(60, 20);
            this.ptxtHP.TabIndex = 130;
            this.ptxtHP.TypeCode = 0;
            this.ptxtHP.UseParentFont = true;
            // 
            // groupControlPersonal
            // 
            this.groupControlPersonal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupControlPersonal.AppearanceCaption.Options.UseFont = true;
            this.groupControlPersonal.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlPersonal.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlPersonal.Controls.Add(this.pnlDatas);
            this.groupControlPersonal.Location = new System.Drawing.Point(7, 4);
            this.groupControlPersonal.Name = "groupControlPersonal";
            this.groupControlPersonal.Size = new System.Drawing.Size(284, 288);
            this.groupControlPersonal.TabIndex = 79;
            this.groupControlPersonal.Text = "Allgemeines";
            // 
            // TabPageNotices
            // 
            this.TabPageNotices.Controls.Add(this.panelControl1);
            this.TabPageNotices.Name = "TabPageNotices";
            this.TabPageNotices.Size = new System.Drawing.Size(497, 301);
            this.TabPageNotices.Text = "Notizen";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.ptxtRemark);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(497, 301);
            this.panelControl1.TabIndex = 0;
            // 
            // ptxtRemark
            // 
            this.ptxtRemark.AutoScrollBar = true;
            this.ptxtRemark.DataField = "Remark";
            this.ptxtRemark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ptxtRemark.Location = new System.Drawing.Point(2, 2);
            this.ptxtRemark.MaxLength = 0;
            this.ptxtRemark.Name = "ptxtRemark";
            this.ptxtRemark.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtRemark.Size = new System.Drawing.Size(493, 297);
            this.ptxtRemark.TabIndex = 100;
            this.ptxtRemark.TypeCode = 0;
            this.ptxtRemark.UseParentFont = true;
            // 
            // TabPagePictures
            // 
            this.TabPagePictures.Controls.Add(this.panelControl5);
            this.TabPagePictures.Name = "TabPagePictures";
            this.TabPagePictures.Size = new System.Drawing.Size(497, 301);
            this.TabPagePictures.Text = "Bilder";
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.psPictureBox1);
            this.panelControl5.Controls.Add(this.lblPicturePath);
            this.panelControl5.Controls.Add(this.chkFitToPicture);
            this.panelControl5.Controls.Add(this.cmdPreviousPicture);
            this.panelControl5.Controls.Add(this.lblPictureIndex);
            this.panelControl5.Controls.Add(this.lblPictureDescription);
            this.panelControl5.Controls.Add(this.cmdRemovePicture);
            this.panelControl5.Controls.Add(this.ptxtPictureDescription);
            this.panelControl5.Controls.Add(this.cmdAddPicture);
            this.panelControl5.Controls.Add(this.cmdSavePicture);
            this.panelControl5.Controls.Add(this.cmdNextPicture);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl5.Location = new System.Drawing.Point(0, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(497, 301);
            this.panelControl5.TabIndex = 922;
            // 
            // psPictureBox1
            // 
            this.psPictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.psPictureBox1.BackColor = System.Drawing.Color.White;
            this.psPictureBox1.Image = null;
            this.psPictureBox1.ImageSizeMode = (int)System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.psPictureBox1.Location = new System.Drawing.Point(20, 15);
            this.psPictureBox1.Name = "psPictureBox1";
            this.psPictureBox1.Size = new System.Drawing.Size(242, 237);
            this.psPictureBox1.TabIndex = 910;
            this.psPictureBox1.Transparent = false;
            // 
            // lblPicturePath
            // 
            this.lblPicturePath.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblPicturePath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPicturePath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPicturePath.Location = new System.Drawing.Point(20, 258);
            this.lblPicturePath.Name = "lblPicturePath";
            this.lblPicturePath.Size = new System.Drawing.Size(242, 16);
            this.lblPicturePath.TabIndex = 914;
            // 
            // chkFitToPicture
            // 
            this.chkFitToPicture.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chkFitToPicture.EditValue = true;
            this.chkFitToPicture.Location = new System.Drawing.Point(20, 275);
            this.chkFitToPicture.Name = "chkFitToPicture";
            this.chkFitToPicture.Properties.Appearance.Options.UseFont = true;
            this.chkFitToPicture.Properties.Caption = "  Größe an Bildrahmen anpassen";
            this.chkFitToPicture.Size = new System.Drawing.Size(273, 19);
            this.chkFitToPicture.TabIndex = 920;
            this.chkFitToPicture.TabStop = false;
            this.chkFitToPicture.CheckedChanged += new System.EventHandler(this.chkFitToPicture_CheckedChanged);
            // 
            // cmdPreviousPicture
            // 
            this.cmdPreviousPicture.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdPreviousPicture.Appearance.Options.UseFont = true;
            this.cmdPreviousPicture.Location = new System.Drawing.Point(308, 18);
            this.cmdPreviousPicture.Name = "cmdPreviousPicture";
            this.cmdPreviousPicture.Size = new System.Drawing.Size(24, 25);
            this.cmdPreviousPicture.TabIndex = 918;
            this.cmdPreviousPicture.TabStop = false;
            this.cmdPreviousPicture.Text = "<";
            this.cmdPreviousPicture.Click += new System.EventHandler(this.cmdPreviousPicture_Click);
            // 
            // lblPictureIndex
            // 
            this.lblPictureIndex.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblPictureIndex.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPictureIndex.Location = new System.Drawing.Point(338, 18);
            this.lblPictureIndex.Name = "lblPictureIndex";
            this.lblPictureIndex.Size = new System.Drawing.Size(114, 25);
            this.lblPictureIndex.TabIndex = 915;
            this.lblPictureIndex.Text = "Bild 0 von 0";
            this.lblPictureIndex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPictureDescription
            // 
            this.lblPictureDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblPictureDescription.Location = new System.Drawing.Point(311, 57);
            this.lblPictureDescription.Name = "lblPictureDescription";
            this.lblPictureDescription.Size = new System.Drawing.Size(171, 17);
            this.lblPictureDescription.TabIndex = 916;
            this.lblPictureDescription.Text = "Bildbeschreibung :";
            // 
            // cmdRemovePicture
            // 
            this.cmdRemovePicture.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdRemovePicture.Appearance.Options.UseFont = true;
            this.cmdRemovePicture.Location = new System.Drawing.Point(308, 261);
            this.cmdRemovePicture.Name = "cmdRemovePicture";
            this.cmdRemovePicture.Size = new System.Drawing.Size(174, 25);
            this.cmdRemovePicture.TabIndex = 911;
            this.cmdRemovePicture.TabStop = false;
            this.cmdRemovePicture.Text = "Bild entfernen";
            this.cmdRemovePicture.Click += new System.EventHandler(this.cmdRemovePicture_Click);
            // 
            // ptxtPictureDescription
            // 
            this.ptxtPictureDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtPictureDescription.AutoScrollBar = false;
            this.ptxtPictureDescription.DataField = "";
            this.ptxtPictureDescription.Location = new System.Drawing.Point(308, 77);
            this.ptxtPictureDescription.MaxLength = 0;
            this.ptxtPictureDescription.Name = "ptxtPictureDescription";
            this.ptxtPictureDescription.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPictureDescription.Size = new System.Drawing.Size(174, 116);
            this.ptxtPictureDescription.TabIndex = 917;
            this.ptxtPictureDescription.TypeCode = 0;
            this.ptxtPictureDescription.UseParentFont = true;
            // 
            // cmdAddPicture
            // 
            this.cmdAddPicture.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdAddPicture.Appearance.Options.UseFont = true;
            this.cmdAddPicture.Location = new System.Drawing.Point(308, 199);
            this.cmdAddPicture.Name = "cmdAddPicture";
            this.cmdAddPicture.Size = new System.Drawing.Size(174, 25);
            this.cmdAddPicture.TabIndex = 912;
            this.cmdAddPicture.Text = "Bild hinzufügen";
            this.cmdAddPicture.Click += new System.EventHandler(this.cmdAddPicture_Click);
            // 
            // cmdSavePicture
            // 
            this.cmdSavePicture.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdSavePicture.Appearance.Options.UseFont = true;
            this.cmdSavePicture.Location = new System.Drawing.Point(308, 230);
            this.cmdSavePicture.Name = "cmdSavePicture";
            this.cmdSavePicture.Size = new System.Drawing.Size(174, 25);
            this.cmdSavePicture.TabIndex = 913;
            this.cmdSavePicture.Text = "Bild Speichern";
            this.cmdSavePicture.Click += new System.EventHandler(this.cmdSavePicture_Click);
            // 
            // cmdNextPicture
            // 
            this.cmdNextPicture.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdNextPicture.Appearance.Options.UseFont = true;
            this.cmdNextPicture.Location = new System.Drawing.Point(458, 18);
            this.cmdNextPicture.Name = "cmdNextPicture";
            this.cmdNextPicture.Size = new System.Drawing.Size(24, 25);
            this.cmdNextPicture.TabIndex = 919;
            this.cmdNextPicture.TabStop = false;
            this.cmdNextPicture.Text = ">";
            this.cmdNextPicture.Click += new System.EventHandler(this.cmdNextPicture_Click);
            // 
            // xtraTabPageExternal
            // 
            this.xtraTabPageExternal.Controls.Add(this.panelControl4);
            this.xtraTabPageExternal.Name = "xtraTabPageExternal";
            this.xtraTabPageExternal.Size = new System.Drawing.Size(497, 301);
            this.xtraTabPageExternal.Text = "ext. Dokumente";
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.btnScanner);
            this.panelControl4.Controls.Add(this.btnDelete1);
            this.panelControl4.Controls.Add(this.btnEdit1);
            this.panelControl4.Controls.Add(this.btnNew1);
            this.panelControl4.Controls.Add(this.grdExternalDocuments);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(497, 301);
            this.panelControl4.TabIndex = 0;
            // 
            // btnScanner
            // 
            this.btnScanner.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnScanner.Location = new System.Drawing.Point(412, 272);
            this.btnScanner.Name = "btnScanner";
            this.btnScanner.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem1.Text = "Neue Datei von Scanner";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "wahlweise mit Texterkennung (OCR)";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnScanner.SuperTip = superToolTip1;
            this.btnScanner.TabIndex = 120;
            this.btnScanner.TabStop = false;
            this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
            // 
            // btnDelete1
            // 
            this.btnDelete1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDelete1.Location = new System.Drawing.Point(468, 272);
            this.btnDelete1.Name = "btnDelete1";
            this.btnDelete1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem2.Text = "Löschen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnDelete1.SuperTip = superToolTip2;
            this.btnDelete1.TabIndex = 119;
            this.btnDelete1.TabStop = false;
            this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
            // 
            // btnEdit1
            // 
            this.btnEdit1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnEdit1.Location = new System.Drawing.Point(440, 272);
            this.btnEdit1.Name = "btnEdit1";
            this.btnEdit1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem3.Text = "Bearbeiten";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnEdit1.SuperTip = superToolTip3;
            this.btnEdit1.TabIndex = 118;
            this.btnEdit1.TabStop = false;
            this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
            // 
            // btnNew1
            // 
            this.btnNew1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnNew1.Location = new System.Drawing.Point(384, 272);
            this.btnNew1.Name = "btnNew1";
            this.btnNew1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem4.Text = "Neu";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnNew1.SuperTip = superToolTip4;
            this.btnNew1.TabIndex = 117;
            this.btnNew1.TabStop = false;
            this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
            // 
            // grdExternalDocuments
            // 
            this.grdExternalDocuments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grdExternalDocuments.Location = new System.Drawing.Point(5, 5);
            this.grdExternalDocuments.MainView = this.GridViewExternal;
            this.grdExternalDocuments.Name = "grdExternalDocuments";
            this.grdExternalDocuments.Size = new System.Drawing.Size(487, 261);
            this.grdExternalDocuments.TabIndex = 12;
            this.grdExternalDocuments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewExternal});
            this.grdExternalDocuments.DoubleClick += new System.EventHandler(this.grdExternalDocuments_DoubleClick);
            // 
            // GridViewExternal
            // 
            this.GridViewExternal.GridControl = this.grdExternalDocuments;
            this.GridViewExternal.Name = "GridViewExternal";
            this.GridViewExternal.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewExternal.OptionsView.ShowBands = false;
            this.GridViewExternal.OptionsView.ShowGroupPanel = false;
            // 
            // TabPageOthers
            // 
            this.TabPageOthers.Controls.Add(this.panelControl3);
            this.TabPageOthers.Name = "TabPageOthers";
            this.TabPageOthers.Size = new System.Drawing.Size(497, 301);
            this.TabPageOthers.Text = "Sonstige Daten";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.grpInfo);
            this.panelControl3.Controls.Add(this.grpOtherCosts);
            this.panelControl3.Controls.Add(this.grpWeight);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(497, 301);
            this.panelControl3.TabIndex = 0;
            // 
            // grpInfo
            // 
            this.grpInfo.AppearanceCaption.Options.UseFont = true;
            this.grpInfo.AppearanceCaption.Options.UseTextOptions = true;
            this.grpInfo.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpInfo.Controls.Add(this.txtMaxKMFromMovements);
            this.grpInfo.Controls.Add(this.label13);
            this.grpInfo.Controls.Add(this.txtKMFromMovements);
            this.grpInfo.Controls.Add(this.label7);
            this.grpInfo.Location = new System.Drawing.Point(313, 6);
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.Size = new System.Drawing.Size(147, 176);
            this.grpInfo.TabIndex = 149;
            this.grpInfo.Text = "Informationen";
            // 
            // txtMaxKMFromMovements
            // 
            this.txtMaxKMFromMovements.DataField = "";
            this.txtMaxKMFromMovements.Location = new System.Drawing.Point(9, 87);
            this.txtMaxKMFromMovements.MaxLength = 0;
            this.txtMaxKMFromMovements.Name = "txtMaxKMFromMovements";
            this.txtMaxKMFromMovements.Properties.NullValuePromptAlwaysVisible = false;
            this.txtMaxKMFromMovements.Properties.ReadOnly = true;
            this.txtMaxKMFromMovements.Size = new System.Drawing.Size(99, 20);
            this.txtMaxKMFromMovements.TabIndex = 152;
            this.txtMaxKMFromMovements.TypeCode = 0;
            this.txtMaxKMFromMovements.UseParentFont = true;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(6, 70);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(135, 17);
            this.label13.TabIndex = 151;
            this.label13.Text = "km Stand laut System";
            // 
            // txtKMFromMovements
            // 
            this.txtKMFromMovements.DataField = "";
            this.txtKMFromMovements.Location = new System.Drawing.Point(10, 45);
            this.txtKMFromMovements.MaxLength = 0;
            this.txtKMFromMovements.Name = "txtKMFromMovements";
            this.txtKMFromMovements.Properties.NullValuePromptAlwaysVisible = false;
            this.txtKMFromMovements.Properties.ReadOnly = true;
            this.txtKMFromMovements.Size = new System.Drawing.Size(99, 20);
            this.txtKMFromMovements.TabIndex = 150;
            this.txtKMFromMovements.TypeCode = 0;
            this.txtKMFromMovements.UseParentFont = true;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(135, 17);
            this.label7.TabIndex = 149;
            this.label7.Text = "gefahrene km laut System";
            // 
            // grpOtherCosts
            // 
            this.grpOtherCosts.AppearanceCaption.Options.UseFont = true;
            this.grpOtherCosts.AppearanceCaption.Options.UseTextOptions = true;
            this.grpOtherCosts.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpOtherCosts.Controls.Add(this.lblCurrencySym1_2);
            this.grpOtherCosts.Controls.Add(this.ptxtInsuranceCosts);
            this.grpOtherCosts.Controls.Add(this.label11);
            this.grpOtherCosts.Location = new System.Drawing.Point(160, 5);
            this.grpOtherCosts.Name = "grpOtherCosts";
            this.grpOtherCosts.Size = new System.Drawing.Size(147, 177);
            this.grpOtherCosts.TabIndex = 1;
            this.grpOtherCosts.Text = "sonstige Kosten";
            // 
            // lblCurrencySym1_2
            // 
            this.lblCurrencySym1_2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblCurrencySym1_2.Location = new System.Drawing.Point(105, 47);
            this.lblCurrencySym1_2.Name = "lblCurrencySym1_2";
            this.lblCurrencySym1_2.Size = new System.Drawing.Size(29, 17);
            this.lblCurrencySym1_2.TabIndex = 148;
            this.lblCurrencySym1_2.Text = "EUR";
            this.lblCurrencySym1_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtInsuranceCosts
            // 
            this.ptxtInsuranceCosts.DataField = "InsuranceCosts";
            this.ptxtInsuranceCosts.Location = new System.Drawing.Point(12, 45);
            this.ptxtInsuranceCosts.MaxLength = 0;
            this.ptxtInsuranceCosts.Name = "ptxtInsuranceCosts";
            this.ptxtInsuranceCosts.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtInsuranceCosts.Size = new System.Drawing.Size(88, 20);
            this.ptxtInsuranceCosts.TabIndex = 147;
            this.ptxtInsuranceCosts.TypeCode = 0;
            this.ptxtInsuranceCosts.UseParentFont = true;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(12, 29);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(88, 17);
            this.label11.TabIndex = 146;
            this.label11.Text = "Versicherung";
            // 
            // grpWeight
            // 
            this.grpWeight.AppearanceCaption.Options.UseFont = true;
            this.grpWeight.AppearanceCaption.Options.UseTextOptions = true;
            this.grpWeight.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpWeight.Controls.Add(this.ptxtPayLoad);
            this.grpWeight.Controls.Add(this.ptxtGrossVehicleWeight);
            this.grpWeight.Controls.Add(this.ptxtWeight);
            this.grpWeight.Controls.Add(this.label12);
            this.grpWeight.Controls.Add(this.label10);
            this.grpWeight.Controls.Add(this.label1);
            this.grpWeight.Location = new System.Drawing.Point(5, 5);
            this.grpWeight.Name = "grpWeight";
            this.grpWeight.Size = new System.Drawing.Size(149, 177);
            this.grpWeight.TabIndex = 0;
            this.grpWeight.Text = "Gewichtsdaten in kg";
            // 
            // ptxtPayLoad
            // 
            this.ptxtPayLoad.DataField = "PayLoad";
            this.ptxtPayLoad.Location = new System.Drawing.Point(14, 93);
            this.ptxtPayLoad.MaxLength = 0;
            this.ptxtPayLoad.Name = "ptxtPayLoad";
            this.ptxtPayLoad.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPayLoad.Size = new System.Drawing.Size(112, 20);
            this.ptxtPayLoad.TabIndex = 142;
            this.ptxtPayLoad.TypeCode = 0;
            this.ptxtPayLoad.UseParentFont = true;
            // 
            // ptxtGrossVehicleWeight
            // 
            this.ptxtGrossVehicleWeight.DataField = "GrossVehicleWeight";
            this.ptxtGrossVehicleWeight.Location = new System.Drawing.Point(14, 143);
            this.ptxtGrossVehicleWeight.MaxLength = 0;
            this.ptxtGrossVehicleWeight.Name = "ptxtGrossVehicleWeight";
            this.ptxtGrossVehicleWeight.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtGrossVehicleWeight.Size = new System.Drawing.Size(112, 20);
            this.ptxtGrossVehicleWeight.TabIndex = 145;
            this.ptxtGrossVehicleWeight.TypeCode = 0;
            this.ptxtGrossVehicleWeight.UseParentFont = true;
            // 
            // ptxtWeight
            // 
            this.ptxtWeight.DataField = "Weight";
            this.ptxtWeight.Location = new System.Drawing.Point(14, 45);
            this.ptxtWeight.MaxLength = 0;
            this.ptxtWeight.Name = "ptxtWeight";
            this.ptxtWeight.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtWeight.Size = new System.Drawing.Size(112, 20);
            this.ptxtWeight.TabIndex = 139;
            this.ptxtWeight.TypeCode = 0;
            this.ptxtWeight.UseParentFont = true;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(14, 125);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(130, 19);
            this.label12.TabIndex = 143;
            this.label12.Text = "zug. Gesamtgewicht";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(14, 77);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(112, 17);
            this.label10.TabIndex = 140;
            this.label10.Text = "Nutzlast";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(14, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 17);
            this.label1.TabIndex = 137;
            this.label1.Text = "Gewicht";
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDelete.Location = new System.Drawing.Point(275, 338);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Löschen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnDelete.SuperTip = superToolTip5;
            this.btnDelete.TabIndex = 867;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCheck.Location = new System.Drawing.Point(406, 337);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Übernehmen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnCheck.SuperTip = superToolTip6;
            this.btnCheck.TabIndex = 864;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnNext.Location = new System.Drawing.Point(54, 337);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "nächster Datensatz";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnNext.SuperTip = superToolTip7;
            this.btnNext.TabIndex = 863;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnPrevious.Location = new System.Drawing.Point(9, 337);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "vorheriger Datensatz";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnPrevious.SuperTip = superToolTip8;
            this.btnPrevious.TabIndex = 862;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnNew.Location = new System.Drawing.Point(138, 338);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem9.Text = "Neu";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnNew.SuperTip = superToolTip9;
            this.btnNew.TabIndex = 861;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnEdit.Location = new System.Drawing.Point(184, 338);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "Bearbeiten";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnEdit.SuperTip = superToolTip10;
            this.btnEdit.TabIndex = 860;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(452, 337);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem11.Text = "Abbrechen";
            superToolTip11.Items.Add(toolTipTitleItem11);
            this.btnCancel.SuperTip = superToolTip11;
            this.btnCancel.TabIndex = 858;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCopy.Location = new System.Drawing.Point(229, 338);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem12.Text = "Kopieren";
            superToolTip12.Items.Add(toolTipTitleItem12);
            this.btnCopy.SuperTip = superToolTip12;
            this.btnCopy.TabIndex = 868;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrint.Location = new System.Drawing.Point(342, 337);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem13.Text = "Liste drucken";
            superToolTip13.Items.Add(toolTipTitleItem13);
            this.btnPrint.SuperTip = superToolTip13;
            this.btnPrint.TabIndex = 869;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // gridBandExternal
            // 
            this.gridBandExternal.Name = "gridBandExternal";
            // 
            // frmCars
            // 
            this.ClientSize = new System.Drawing.Size(504, 383);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.xtraTabControl1);
            this.KeyPreview = true;
            this.Name = "frmCars";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Fahrzeuge";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCars_Closing);
            this.Load += new System.EventHandler(this.frmCars_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmCars_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCars_KeyDown);
            this.pnlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfPurchase.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfPurchase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtReinstatementValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCarName2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCarName1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtModel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.TabPageDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCommunication)).EndInit();
            this.groupControlCommunication.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pchkIsPreTaxDeduction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonsAllowed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtYearOfManufactury.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtHP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPersonal)).EndInit();
            this.groupControlPersonal.ResumeLayout(false);
            this.TabPageNotices.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).EndInit();
            this.TabPagePictures.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkFitToPicture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPictureDescription.Properties)).EndInit();
            this.xtraTabPageExternal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).EndInit();
            this.TabPageOthers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpInfo)).EndInit();
            this.grpInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxKMFromMovements.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKMFromMovements.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpOtherCosts)).EndInit();
            this.grpOtherCosts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtInsuranceCosts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpWeight)).EndInit();
            this.grpWeight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPayLoad.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtGrossVehicleWeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtWeight.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region "Form-Events"

        /// <summary>
        /// Finishes setup once the form exists: table-driven setup, car type list, translation,
        /// grid columns and context menu, optional start car, document grid and the individual
        /// after-open hook, in that order.
        /// </summary>
        private void frmCars_Load(object sender, EventArgs e)
        {
            try
            {
                mclsCars.SetupForm(this);

                // Fills the car type combo from the constants before any record is displayed, so a
                // shown car's type can be matched.
                this.mclsAppSettings.Constants.FillListControl(this.mclsAppSettings.Constants.TypeCarClassification, pcbiCarTypes, "");
                this.mclsAppSettings.TranslateSDCombiBoxColumns(this);


                this.ptxtRemark.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);

                // The form opens in view mode.
                SwitchEditMode(false);
                SetupGrid();
                // The context menu is assigned before CorrectContextMenue, which reads it from the
                // grid.
                this.grdExternalDocuments.ContextMenuStrip = this.mclsAppSettings.ContextMenue("GridStandard");
                SDGridHelper.SetFont(grdExternalDocuments, GlobalSettings.WinFormsDefaultFontName, -1);
                CorrectContextMenue();

                if (mbDefaultIdCar != "")
                {
                    ReadAndDisplayRecord(mbDefaultIdCar, ExHandler.enuExHandling.Ask);
                }
                // FillGrid returns at once when the parameter string holds no car ID, for example
                // when no start car was given.
                FillGrid(mclsCars.ParamString);

                this.mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Context menu entry that opens the DMS details of the focused document.
        /// </summary>
        private void mnu_ShowAttachment_Details_Click(object sender, EventArgs e)
        {
            this.DisplayExternalFileDetails();
        }

        /// <summary>
        /// Context menu entry that frees the lock on the focused document and then reloads the grid
        /// to show its new state.
        /// </summary>
        private void mnu_FreeAttachment_Click(object sender, EventArgs e)
        {
            if (this.CurrentRowExternal != -1)
            {
                string szIdAuto = this.GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                FileAttachments FA = new FileAttachments(this.mclsAppSettings.Connection);
                FA.Read(szIdAuto, ExHandler.enuExHandling.Ask);
                FENTEVO.DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(this.mclsAppSettings), FA, this.mclsAppSettings.IsDMSModulInstalled);

                this.FillGrid(this.mclsCars.ParamString);
            }
        }

        /// <summary>
        /// Closing is cancelled when CancelEdit returns false, that is when the user picks Cancel
        /// in the save prompt or a requested save fails.
        /// </summary>
        private void frmCars_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !(this.CancelEdit());
        }

        /// <summary>
        /// F1 opens the vehicle help topic and marks the request handled so no other help is shown.
        /// </summary>
        private void frmCars_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "Stammdaten_Fahrzeuge.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Before the context menu opens, hides the unlock item and shows it again only when the
        /// focused document's attachment has a non-empty LockID.
        /// </summary>
        private void strip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                System.Windows.Forms.ContextMenuStrip strip = (System.Windows.Forms.ContextMenuStrip)sender;
                if (strip.Items.ContainsKey("mnu_FreeAttachment"))
                {
                    strip.Items["mnu_FreeAttachment"].Visible = false;
                    if (this.CurrentRowExternal != -1)
                    {
                        string szIdAuto = this.GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                        FileAttachments FA = new FileAttachments(this.mclsAppSettings.Connection);
                        // The attachment is read from the database each time the menu opens, so
                        // the lock state shown is current.
                        FA.Read(szIdAuto, ExHandler.enuExHandling.Ask);
                        if (!string.IsNullOrEmpty(DataHandler.CString(FA.LockID)))
                        {
                            strip.Items["mnu_FreeAttachment"].Visible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region "Input-Events"

        /// <summary>
        /// Handles form-wide keys, which reach the form first because KeyPreview is set; keys not
        /// handled here are passed on to the common window handler.
        /// </summary>
        private void frmCars_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Detects focus in the inner mask box of an SDCalcEdit by type name; while its
                // calculator popup is open, Tab, Enter and Escape go to the popup and the form
                // ignores them.
                if (this.ActiveControl != null && this.ActiveControl.GetType().Name.Equals("TextBoxMaskBox")
                    && this.ActiveControl.Parent.GetType().Name.Equals("SDCalcEdit"))
                {
                    ZallaFen.Controls.IO.SDCalcEdit ctlEntry = this.ActiveControl.Parent as SDCalcEdit;
                    if (ctlEntry.IsPopupOpen)
                    {
                        switch (e.KeyCode)
                        {
                            case Keys.Tab:
                            case Keys.Enter:
                            case Keys.Escape:
                                e.Handled = true;
                                ctlEntry.SendKey(e);
                                break;
                        }
                    }
                    if (e.Handled) return;
                }

                // Escape cancels an open edit, or closes the form when nothing is being edited.
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    if (mclsCars.IsUpdateable)
                    {
                        CancelEdit();
                    }
                    else
                    {
                        this.Close();
                    }
                }

                // Enter saves an editable record, except in the notes field where it must insert a
                // line break.
                if (e.KeyCode == Keys.Enter && !this.ptxtRemark.Focused)
                {
                    e.Handled = true;
                    if (mclsCars.IsUpdateable) RecordUpdate();
                }

                // Ctrl+D and Ctrl+L both act as the delete button, and Ctrl+S acts as the save
                // button.
                if ((e.KeyCode == Keys.D && e.Control) || (e.KeyCode == Keys.L && e.Control))
                {
                    btnDelete.PerformClick();
                    e.Handled = true;
                }
                if (e.KeyCode == Keys.S && e.Control)
                {
                    btnCheck.PerformClick();
                    e.Handled = true;
                }
                // Keys.Next is the Page Down key, which also triggers the save button.
                if (e.KeyCode == Keys.Next)
                {
                    btnCheck.PerformClick();
                    e.Handled = true;
                }
                if (e.KeyCode == Keys.F && e.Control)
                {
                    e.Handled = true;
                    RecordSearch();
                }
                // Arrow keys page through cars only in view mode; while editing they stay with the
                // focused control.
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
                {
                    if (mclsCars.EditMode == Tables.Cars.enuEditModes.edNone)
                    {
                        e.Handled = true;

                        // Navigation starts from sCarID, and the screen is redrawn only when the
                        // move reports success.
                        if (mclsCars.MovePrevious(this.sCarID, ExHandler.enuExHandling.Exception)) RecordDisplay();
                    }
                }

                if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
                {
                    if (mclsCars.EditMode == Tables.Cars.enuEditModes.edNone)
                    {
                        e.Handled = true;

                        if (mclsCars.MoveNext(this.sCarID, ExHandler.enuExHandling.Exception)) RecordDisplay();
                    }
                }
                
                // Unhandled keys, for example window shortcuts, go to the shared handler.
                if (!e.Handled)
                {
                    AppRoutines.WindowHandler(e, mclsAppSettings);
                }
            }
            catch { }
        }

        /// <summary>
        /// Colours the selected or focused row by document state: 1 uses the edit colour and 2 the
        /// locked colour; other rows and states keep their default look.
        /// </summary>
        private void GridViewExternal_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView grdView = sender as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
            if (grdView.GetDataRow(e.RowHandle) != null)
            {
                System.Data.DataRow rowState = grdView.GetDataRow(e.RowHandle);
                // The IdState column exists only when SetupGrid added the DMS columns, so without
                // the module this handler changes nothing.
                if (rowState.Table.Columns.Contains("IdState"))
                {
                    switch (DataHandler.CInt(rowState["IdState"]))
                    {
                        case 1: // Checked out
                            if (grdView.IsRowSelected(e.RowHandle) || grdView.FocusedRowHandle == e.RowHandle)
                            {
                                e.Appearance.BackColor = DMSFunctions.DMSEditColor;
                            }
                            break;
                        case 2: // Locked
                            if (grdView.IsRowSelected(e.RowHandle) || grdView.FocusedRowHandle == e.RowHandle)
                            {
                                e.Appearance.BackColor = DMSFunctions.DMSLockedColor;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// On switching to the pictures tab, loads the first picture only if the displayed car has
        /// not had its pictures loaded yet.
        /// </summary>
        private void TabControlMain_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            try
            {
                if (xtraTabControl1.SelectedTabPage == TabPagePictures && mbRefreshPictureTab)
                    MoveToFirstPicture();
            }
            catch { }
        }


        #endregion

        #region "Keystroke Events"

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Moves to the next car after sCarID and redraws on success.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (mclsCars.MoveNext(this.sCarID, ExHandler.enuExHandling.Exception)) RecordDisplay();
        }

        /// <summary>
        /// Moves to the car before sCarID and redraws on success.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (mclsCars.MovePrevious(this.sCarID, ExHandler.enuExHandling.Exception)) RecordDisplay();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RecordDelete();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            RecordEdit();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            RecordAdd();
        }

        /// <summary>
        /// Cancels the current edit when there is one; otherwise the button closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (mclsCars.IsUpdateable)
            {
                CancelEdit();
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Saves the car; the button is enabled only in edit mode.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            RecordUpdate();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            RecordCopy();
        }

        /// <summary>
        /// Loads a chosen image into the picture box and starts a new picture attachment without
        /// writing it; it is stored later by the save picture button or by RecordUpdate.
        /// </summary>
        private void cmdAddPicture_Click(object sender, EventArgs e)
        {
            try
            {
                this.openFileDialog1.Title = "Bild hinzufügen";
                this.openFileDialog1.Filter = "Grafikdateien (*.gif;*.bmp;*.jpg)|*.gif;*.bmp;*.jpg";
                this.openFileDialog1.AddExtension = true;
                this.openFileDialog1.CheckFileExists = true;
                this.openFileDialog1.FileName = "";
                if (this.openFileDialog1.ShowDialog() != DialogResult.OK) return;
                // The returned path, not the dialog's raw file name, is what the picture box and
                // path label use.
                string szFile = mclsAppSettings.CheckPath_FileAttachment(openFileDialog1.FileName);
                psPictureBox1.Image = Image.FromFile(szFile);
                ptxtPictureDescription.Text = "";
                lblPicturePath.Text = szFile;

                // Puts the attachment into add mode so the index label shows one past the count
                // and PictureSave takes the insert branch.
                mclsFileAttachments.Add();
                DisplayPictureIndex();
                mbHasUnsavedPicture = true;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Ask);
            }
        }

        /// <summary>
        /// Deletes the shown picture after confirmation and moves to a neighbouring picture;
        /// nothing happens without a car, without a stored picture or while a new picture is
        /// pending.
        /// </summary>
        private void cmdRemovePicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (mclsCars.IsNothing) return;
                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == FileAttachments.enuEditModes.edAdd) return;
                if (mclsAppSettings.ExHandler.DlgQuestion(ZallaFen.ExHandler.enuMsgNoPs.minnn_PictOfEmp_Delete, this.lblPicturePath.Text, "", false) == DialogResult.No) return;
                mclsFileAttachments.Delete(false);

                // Locate starts from the deleted row's IdAuto with the same-or-next direction,
                // with messages silenced.
                mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto), mclsCars.Tablename, "Picture", mclsCars.ID.ToString(), Cars.enuMoveDirections.mvSameOrNext, ExHandler.enuExHandling.Silence);

                DisplayPicture();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Ask);
            }
        }

        private void cmdSavePicture_Click(object sender, EventArgs e)
        {
            PictureSave();
        }

        /// <summary>
        /// Checked stretches the image to the box; unchecked shows it at its own size.
        /// </summary>
        private void chkFitToPicture_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFitToPicture.Checked)
            {
                psPictureBox1.ImageSizeMode = (int)System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            }
            else
            {
                psPictureBox1.ImageSizeMode = (int)System.Windows.Forms.PictureBoxSizeMode.Normal;
            }
        }

        /// <summary>
        /// Steps to the next picture of the car; without a stored current picture, including a
        /// pending add, it starts at the first one.
        /// </summary>
        private void cmdNextPicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (mclsCars.IsNothing) return;
                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == FileAttachments.enuEditModes.edAdd)
                {
                    mclsFileAttachments.Locate(0, mclsCars.Tablename, "Picture", mclsCars.ID.ToString(), Cars.enuMoveDirections.mvFirst, ExHandler.enuExHandling.Ask);
                }
                else
                {
                    // Searches from the current IdAuto in the same-or-next direction, with Ask as
                    // the exception handling.
                    mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto), mclsCars.Tablename, "Picture", mclsCars.ID.ToString(), Cars.enuMoveDirections.mvSameOrNext, ExHandler.enuExHandling.Ask);
                }

                DisplayPicture();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Steps to the previous picture, or to the last one when no stored picture is current.
        /// </summary>
        private void cmdPreviousPicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (mclsCars.IsNothing) return;
                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == FileAttachments.enuEditModes.edAdd)
                {
                    mclsFileAttachments.Locate(0, mclsCars.Tablename, "Picture", mclsCars.ID.ToString(), Cars.enuMoveDirections.mvLast, ExHandler.enuExHandling.Ask);
                }
                else
                {
                    // Searches from the current IdAuto in the same-or-previous direction,
                    // mirroring the next button.
                    mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto), mclsCars.Tablename, "Picture", mclsCars.ID.ToString(), Cars.enuMoveDirections.mvSameOrPrevious, ExHandler.enuExHandling.Ask);
                }

                DisplayPicture();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Prints a list of all cars; the subquery resolves each CarType number to its text from
        /// the constants grouped as 'CARTYPE' and returns it as CarType2.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            string szSql = "SELECT ID, CarName1, CarName2, CarType, Model, Weight, HP, YearOfManufactury, DateOfPurchase,"
                        + " PurchasePrice, PayLoad, GrossVehicleWeight, PersonsAllowed, ReinstatementValue, InsuranceCosts, PreTaxDeduction,"
                        + "(SELECT Lettering FROM tblConstants WHERE (Grouping = 'CARTYPE') AND (Nr = tblCars.CarType)) AS CarType2"
                        + " FROM tblCars";

            AppRoutines.PrintList(this.mclsAppSettings, szSql, "cars", "Fahrzeuge", true);
        }


        /// <summary>
        /// Document tab new button: link files from disk.
        /// </summary>
        private void btnNew1_Click(object sender, EventArgs e)
        {
            LinkExternalFiles();
        }

        /// <summary>
        /// Document tab scanner button: link scanned files.
        /// </summary>
        private void btnScanner_Click(object sender, EventArgs e)
        {
            LinkFromScanner();
        }

        /// <summary>
        /// Document tab edit button: open the focused document for editing.
        /// </summary>
        private void btnEdit1_Click(object sender, EventArgs e)
        {
            this.DisplayExternalFile(true);
        }

        /// <summary>
        /// Removes the focused document link from the car and, if its file still exists, offers to
        /// delete the file from disk as well.
        /// </summary>
        private void btnDelete1_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.mclsCars.IsNothing)
                {
                    if (CurrentRowExternal != -1)
                    {
                        FileAttachments FA = new FileAttachments(this.mclsAppSettings.Connection);
                        string szID = this.GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                        FA.Read(szID, ExHandler.enuExHandling.Ask);

                        // The full file path is built from the attachment before Delete and is
                        // used only once the delete has succeeded.
                        string szFile = ZallaFen.Routines.AddSlashToPath(FA.FilePath.ToString(), true)
                            + FA.FileName.ToString();
                        if (FA.Delete(true))
                        {
                            FillGrid(this.mclsCars.ParamString);
                            if (File.Exists(szFile))
                            {
                                // The file on disk is removed only after the user answers Yes.
                                if (this.mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == DialogResult.Yes)
                                {
                                    File.Delete(szFile);
                                }
                            }
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Double-clicking a document opens it in view mode, with the edit flag false.
        /// </summary>
        private void grdExternalDocuments_DoubleClick(object sender, EventArgs e)
        {
            this.DisplayExternalFile(false);
        }

        #endregion

    }
}
