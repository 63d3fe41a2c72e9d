/*
 * Handles the employee form's record work and UI events: loading, searching, stepping through,
 * saving and deleting employees, plus their file attachments and pictures. Saving checks the
 * input, collects the form values into mclsAppSettings.Employees, then writes the employee and,
 * when the privacy module is installed, its privacy permissions before committing one transaction,
 * which is rolled back if an exception reaches the catch. The Load handler fills the lists, builds
 * the attachment grid and its context menu, then displays the employee held in sEmployeeID.
 * Search, next and previous change that ID and show the record again. Attachment actions use the
 * IdAuto of the grid's focused row, while the picture buttons step through pictures with the
 * form-wide mclsFileAttachments, which the context menu handlers also read into.
 */
using DevExpress.Utils;
using DevExpress.XtraLayout;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZallaFen;

namespace ZenlaVik
{
	public partial class frmEmployees : DevExpress.XtraEditors.XtraForm
	{
		// Suchen
		private void RecordSearch()
		{
			// Opens the search dialog modally and reads SelectedID before disposing it. An empty
			// or null ID means nothing was picked, and the current record stays as it is.
			try
			{
                frmEmployeesSearching DlgSearch = new frmEmployeesSearching(mclsAppSettings, true);
                DlgSearch.ShowDialog();
                string sSelectedID = DlgSearch.SelectedID;
                DlgSearch.Dispose();

                if (! string.IsNullOrEmpty(sSelectedID))
                {
                    sEmployeeID = sSelectedID;
                    this.ReadAndDisplayRecord(ExHandler.enuExHandling.Informing);
                }
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Validation and the collecting of form values run before the transaction starts, so a
		/// failed check throws while transaction is still null and no rollback is attempted.
		/// Returns true on success, and false after any exception has been shown to the user.
		/// </summary>
		private bool RecordUpdate()
		{
            System.Data.IDbTransaction transaction = null;

			try
			{
				// In new mode the ID typed into ptxtId is taken over first, so the zero check
				// below tests the value just entered.
				if (mclsAppSettings.Employees.EditMode == TableHandler.enuEditModes.emNew)
				{
					mclsAppSettings.Employees.ID = ptxtId.Text;
				}

                // Daten gegen die Vorgaben prüfen
                // ===============================
				ScreenHandler.CheckInput(this);
				// An ID whose text is "0" is rejected by throwing, which goes to the catch block
				// and makes the method return false.
				if (mclsAppSettings.Employees.ID.ToString() == "0")
				{
					throw (new Exception("Die ID darf nicht 0 sein !"));
				}

				// Forename and surname get an extra check on top of CheckInput: each is passed to
				// DataHandler.IsBetween with 1 as the lower value, its type code and its data
				// field name.
				DataHandler.IsBetween(this.ptxtForename.Text, DataHandler.CInt2SDType(ptxtForename.TypeCode), 1, "", ExHandler.enuExHandling.Informing, this.ptxtForename.DataField);
				DataHandler.IsBetween(this.ptxtSurname.Text, DataHandler.CInt2SDType(ptxtSurname.TypeCode), 1, "", ExHandler.enuExHandling.Informing, this.ptxtSurname.DataField);

                // Spell checking runs before AcceptFromForm, so any correction made in ptxtNotice
                // is part of the collected data.
                if (mclsAppSettings.IniValues.Program_UseSpellChecking == true)
                {
                    AppRoutines.DoSpellChecking(this.ptxtNotice, mclsAppSettings.SDSpellChecker);
                }

                mclsAppSettings.Employees.AcceptFromForm(this); // alle Daten sammeln
                
                // The transaction is handed to the Employees table before its Update runs. The
                // commit comes only after the privacy rows below have been written.
                transaction = mclsAppSettings.Connection.BeginTransaction();
                mclsAppSettings.Employees.Transaction = transaction;

               // Daten, die zusätzlich behandelt werden müssen
                // ============================================
                mclsAppSettings.Employees.Password = DataHandler.EncryptString(ptxtPassword.Text);
                // Like the encrypted password set just above, the city is assigned after
                // AcceptFromForm, so it replaces the collected value. It takes the combo box's
                // text.
                mclsAppSettings.Employees.City = pcmbCity.Text;

				mclsAppSettings.Employees.Update();

                // Datenschutz
                if (mclsAppSettings.IsPrivacyModulInstalled)
                {
                    // Privacy permissions are replaced, not merged. Every row for this employee
                    // with contact type ctMitarbeiter is deleted, then the rows are rebuilt from
                    // the list.
                    mclsAppSettings.Employees.Privacy_Permission.Delete(mclsAppSettings.Employees.ID.ToString(), Tables.Privacy_Permissions.enuTypeOfContact.ctMitarbeiter);

                    ZallaFen.Controls.IO.SDCheckedListBoxItem item;
                    for (int i = 0; i < lvwPrivacyPermission.Items.Count; i++)
                    {
                        item = lvwPrivacyPermission.Items[i] as ZallaFen.Controls.IO.SDCheckedListBoxItem;
                        // A row is written when the item has a non-empty Tag or is checked.
                        // Example: a checked item without Tag is saved with IsChecked true and an
                        // empty Description. An unchecked item whose Tag holds text is saved with
                        // IsChecked false and that text. An unchecked item without Tag gets no row
                        // and stays deleted.
                        if (DataHandler.CString(item.Tag) != "" || lvwPrivacyPermission.Items[i].CheckState == CheckState.Checked)
                        {
                            mclsAppSettings.Employees.Privacy_Permission.Add();
                            mclsAppSettings.Employees.Privacy_Permission.IdEmployee = mclsAppSettings.Employees.ID.ToString();
                            mclsAppSettings.Employees.Privacy_Permission.TypeOfContact = (int)Tables.Privacy_Permissions.enuTypeOfContact.ctMitarbeiter;
                            mclsAppSettings.Employees.Privacy_Permission.PrivacyId = lvwPrivacyPermission.Items[i].Value.ToString();
                            mclsAppSettings.Employees.Privacy_Permission.Description = DataHandler.CString(item.Tag);
                            mclsAppSettings.Employees.Privacy_Permission.IsChecked = (lvwPrivacyPermission.Items[i].CheckState == CheckState.Checked);
                            mclsAppSettings.Employees.Privacy_Permission.Update();
                        }
                    }
                }

                // Everything after this commit runs outside the transaction.
                transaction.Commit();                

                // Format des Formulares zurücksetzen
                FormDisplayTitle();

                // The saved ID is copied into sEmployeeID before CancelUpdate, so the re-read
                // below and later navigation start from the employee just saved.
                sEmployeeID = mclsAppSettings.Employees.ID.ToString();
				mclsAppSettings.Employees.CancelUpdate();

                // A picture chosen with cmdAddPicture is only stored after the employee record has
                // been committed.
                if (mbHasUnsavedPicture == true)
                {
                    PictureSave();
                }

                // With an insert or update trigger, the database may have changed stored values,
                // so the record is read back and shown again.
                if (mclsAppSettings.Employees.HasInsertTrigger || mclsAppSettings.Employees.HasUpdateTrigger)
                {
                    ReadAndDisplayRecord(ExHandler.enuExHandling.Informing);
                }

				// Leaving edit mode and rechecking the login happen only on success. The catch
				// path leaves the form's edit mode unchanged.
				SwitchEditMode(false);
                CheckLogin(true);

                return true;
			}
			catch (Exception ex)
			{
                if (transaction != null)
                {
                    transaction.Rollback();
                }
				mclsAppSettings.ExHandler.ShowException(ex);
                return false;
			}
		}

		private void DisplayExternalFileDetails()
		{
			try
			{
				// With CurrentRowExternal at -1 nothing is done. Otherwise the focused row's
				// IdAuto picks the attachment to show.
				if (CurrentRowExternal != - 1)
				{
                    // A separate FileAttachments object is used here, so the form-wide
                    // mclsFileAttachments used by the picture buttons is not moved.
                    ZenlaVik.Tables.FileAttachments tblFileAttachments = new Tables.FileAttachments(mclsAppSettings.Connection);
                    string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

                    tblFileAttachments.Read(sIdAuto, ExHandler.enuExHandling.Informing);

                    bool bOKClicked = false;
					FENTEVO.frmFileAttachments_Details FrmDetail = new FENTEVO.frmFileAttachments_Details(AppRoutines.GetDMSSettings(mclsAppSettings), tblFileAttachments);
					FrmDetail.ShowDialog();
					// mbOkClicked is read before Dispose. The grid is refilled with the employee's
					// ParamString only when the dialog was confirmed.
					bOKClicked = FrmDetail.mbOkClicked;
					FrmDetail.Dispose();

                    if (bOKClicked == true)
					{
                        FillGrid(mclsAppSettings.Employees.ParamString);
					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// Adds DMS entries to the attachment grid's context menu, and only when the DMS module is
        /// installed. It reads grdExternalDocuments.ContextMenuStrip, so Load assigns that strip
        /// first.
        /// </summary>
        private void CorrectContextMenue()
        {
            try
            {
                ContextMenuStrip strip = grdExternalDocuments.ContextMenuStrip;

                if (mclsAppSettings.IsDMSModulInstalled == true)
                {
                    // The Opening handler decides, on each opening, whether the "Datei freigeben"
                    // entry is visible.
                    strip.Opening += new CancelEventHandler(strip_Opening);

                    ToolStripMenuItem mnu = new ToolStripMenuItem();
                    mnu.Name = "mnu_ShowAttachment_Details";
                    mnu.Text = "DMS - Dateianhang";
                    mnu.Font = strip.Font;
                    mnu.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 128);
                    mnu.Click += new EventHandler(mnu_ShowAttachment_Details_Click);
                    // Inserting at positions 0, 1 and 2 puts the two new entries and their
                    // separator ahead of the standard items already in the strip.
                    strip.Items.Insert(0, mnu);

                    mnu = new ToolStripMenuItem();
                    mnu.Name = "mnu_FreeAttachment";
                    mnu.Text = "Datei freigeben";
                    mnu.Font = strip.Font;
                    mnu.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 36);
                    mnu.Click += new EventHandler(mnu_FreeAttachment_Click);
                    strip.Items.Insert(1, mnu);

                    ToolStripSeparator line = new ToolStripSeparator();
                    line.Name = "Seperator2";
                    strip.Items.Insert(2, line);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the attachment grid's columns each time it is called. Clearing the band and
        /// view columns first keeps a repeat call from adding the same columns twice. The base
        /// columns are IdAuto, FilePath and FileName.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                gridBandExternal.Columns.Clear();
                GridViewExternal.Columns.Clear();

                ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("IdAuto",   "ID", true, 40, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160, false));

                // With DMS, IdState is added with false as the third argument, where every other
                // column passes true. StateDescription follows it.
                if (mclsAppSettings.IsDMSModulInstalled == true)
                {
                    // ErfassungsStatus
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30, false);
                    ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, this.gridBandExternal, col);

                    // Two format conditions colour rows by IdState: 1 gets DMSEditColor and 2 gets
                    // DMSLockedColor. Any other value keeps the default look.
                    DevExpress.XtraGrid.StyleFormatCondition conditionEdit = SDGridHelper.GetStyleFormatCondition(Color.Empty, FENTEVO.DMSFunctions.DMSEditColor);
                    conditionEdit.Column = col;
                    conditionEdit.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                    conditionEdit.Value1 = 1;
                    GridViewExternal.FormatConditions.Add(conditionEdit);

                    DevExpress.XtraGrid.StyleFormatCondition conditionLocked = SDGridHelper.GetStyleFormatCondition(Color.Empty, FENTEVO.DMSFunctions.DMSLockedColor);
                    conditionLocked.Column = col;
                    conditionLocked.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                    conditionLocked.Value1 = 2;
                    GridViewExternal.FormatConditions.Add(conditionLocked);

                    ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70, false));

                    // The RowCellStyle handler applies the same two colours again to rows that are
                    // selected or focused.
                    GridViewExternal.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(GridViewExternal_RowCellStyle);
                }

                // The band is attached to the view only after its columns have been added.
                GridViewExternal.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[]
                {
                    this.gridBandExternal
                });
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        // Load
        private void frmEmployees_Load(object sender, System.EventArgs e)
		{
			try
			{
                // SetupForm runs first. The department and country list controls are then filled
                // before TranslateSDCombiBoxColumns handles the form's combo box columns.
                mclsAppSettings.Employees.SetupForm(this);

                mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeDepartment, pcbiIdDepartment);
                mclsAppSettings.Countries.FillListControl(pcbiIdCountry);

                mclsAppSettings.TranslateSDCombiBoxColumns(this);
                ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)ptxtNotice.Properties).BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);

                // The form is put into non-edit mode and the grid is built before any record is
                // read and displayed.
                this.SwitchEditMode(false);
				this.SetupGrid();

                // The grid's context menu is assigned here because CorrectContextMenue, called
                // below, adds its DMS entries to this same strip.
                this.grdExternalDocuments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard");
                SDGridHelper.SetFont(grdExternalDocuments, GlobalSettings.WinFormsDefaultFontName, -1f);
                
                this.lvwPrivacyPermission.ContextMenuStrip = mclsAppSettings.ContextMenue("SDCheckedListBoxStandard");

                this.CorrectContextMenue();

                barManagerAdditionalFunctions.Images = this.mclsAppSettings.ImageList16;
                // Icons are looked up in ImageList16 by key. VCard import reuses the export item's
                // icon index.
                barItemQRCodeExport.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, "0132", true);
                barItemVCardExport.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, "0131", true);
                barItemVCardImport.ImageIndex = barItemVCardExport.ImageIndex;

                mclsAppSettings.TranslateSDCombiBoxColumns(this);

                // Kennwort nur bei PC-Eingabe mit Sternchen darstellen
                if (RoutinesWin32.IsTouchEnabled() == false)
                {
                    // Both the login password and the POP3 password follow the same touch rule.
                    ptxtPassword.Properties.PasswordChar = '*';
                    ptxtPOP3Password.Properties.PasswordChar = '*';
                }

                // The privacy tab is hidden without the privacy module, matching RecordUpdate,
                // which writes permissions only when the module is installed.
                TabPagePrivacy.PageVisible = mclsAppSettings.IsPrivacyModulInstalled;

                // An ID of "0" opens the form without loading a record. Any other value is read
                // and displayed.
                if (sEmployeeID != "0")
				{
					this.ReadAndDisplayRecord(sEmployeeID, ExHandler.enuExHandling.Informing);
				}
                // IndivAfterOpen runs last, after the record has been displayed.
                mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		// Buttons
		private void grdExternalDocuments_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click calls DisplayExternalFile with false, while btnEdit1 passes true.
			this.DisplayExternalFile(false);
		}

        // Bilder-Tab
        // ============
        private void cmdPreviousPicture_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The picture buttons do nothing while no employee is loaded.
                if (mclsAppSettings.Employees.IsNothing) { return; }

                // With no current picture, or only a new unsaved one, navigation starts at the
                // employee's last picture (IdAuto 0 with mdMoveLast). Otherwise it steps back from
                // the current IdAuto. Pictures are found by table name, the key "Picture" and the
                // employee ID.
                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == TableHandler.enuEditModes.emNew)
                {
                    mclsFileAttachments.Locate(0, mclsAppSettings.Employees.Tablename, "Picture", mclsAppSettings.Employees.ID.ToString(), ZenlaVik.Tables.FileAttachments.enuMoveDirections.mdMoveLast, ExHandler.enuExHandling.Informing);
                }
                else
                {
                    mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto), mclsAppSettings.Employees.Tablename, "Picture", mclsAppSettings.Employees.ID.ToString(), ZenlaVik.Tables.FileAttachments.enuMoveDirections.mdMovePrevious, ExHandler.enuExHandling.Informing);
                }
                DisplayPicture();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnNew1_Click(object sender, System.EventArgs e)
        {
            // Linking new external files is handed to LinkExternalFiles, and scanning to
            // LinkFromScanner.
            LinkExternalFiles();
        }

        private void btnEdit1_Click(object sender, System.EventArgs e)
        {
            DisplayExternalFile(true);
        }

        private void btnDelete1_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (mclsAppSettings.Employees.IsNothing) { return; }
                if (CurrentRowExternal != -1)
                {
                    ZenlaVik.Tables.FileAttachments tblFileAttachments = new Tables.FileAttachments(mclsAppSettings.Connection);
                    // The focused row's IdAuto is read into a separate FileAttachments object, so
                    // the picture state in mclsFileAttachments is left alone.
                    string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

                    tblFileAttachments.Read(sIdAuto, ExHandler.enuExHandling.Informing);

                    // The full file path is built from the record before Delete, so it is still
                    // known afterwards.
                    string sExistPath = Routines.AddSlashToPath(tblFileAttachments.FilePath.ToString(), true) + tblFileAttachments.FileName.ToString();

                    
                    // Removing the file from disk is offered only when the attachment record was
                    // deleted, the grid was refilled and the file still exists. The user must also
                    // answer Yes.
                    if (tblFileAttachments.Delete(true) == true)
                    {
                        FillGrid(mclsAppSettings.Employees.ParamString);

                        if (System.IO.File.Exists(sExistPath) == true)
                        {
                            if (mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == DialogResult.Yes)
                            {
                                System.IO.File.Delete(sExistPath);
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

        private void btnCheckIban_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty account number shows no message. Errors here go to
                // HandleInternalException rather than ShowException.
                if (String.IsNullOrEmpty(ptxtAccountingNumber.Text) == false)
                {
                    if (ZallaFen.IBAN.IsIBAN(ptxtAccountingNumber.Text) == true)
                    {
                        mclsAppSettings.DisplayMessage("IBAN Nummer ist korrekt!");
                    }
                    else
                    {
                        mclsAppSettings.DisplayMessage("Ungültiger IBAN!" + System.Environment.NewLine + "Bitte überprüfen sie die Eingabe.");
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void ptxtShortcut_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A change to the shortcut rechecks the login, but only while an employee is
                // loaded.
                if (mclsAppSettings.Employees.IsNothing) { return; }

                CheckLogin(true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void btnScanner_Click(object sender, EventArgs e)
        {
            LinkFromScanner();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Weiter
            if (mclsAppSettings.Employees.MoveNext(sEmployeeID, ExHandler.enuExHandling.Warning) == true)
            {
                // MoveNext searches from sEmployeeID with Warning handling. On success the record
                // is shown; otherwise focus moves to the search box.
                this.RecordDisplay();
                return;
            }
            txtSuchfeld.Focus();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Suchen
            RecordSearch();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Zurück
            if (mclsAppSettings.Employees.MovePrevious(sEmployeeID, ExHandler.enuExHandling.Warning) == true)
            {
                // Same pattern as btnNext_Click, moving backwards from sEmployeeID.
                this.RecordDisplay();
                return;
            }
            txtSuchfeld.Focus();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Löschen
            this.RecordDelete();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Ändern
            RecordEdit();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Hinzufügen
            RecordAdd();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The cancel button ends an edit when the record is updateable, and otherwise closes
            // the form.
            if (mclsAppSettings.Employees.IsUpdateable == true)
            {
                this.CancelEdit();
                return;
            }
            Close();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            this.RecordUpdate();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            RecordCopy();
        }

        private void cmdAddPicture_Click(object sender, System.EventArgs e)
        {
            try
            {
                openFileDialog1.Title = "Bild hinzufügen";
                openFileDialog1.Filter = "Grafikdateien (*.gif;*.bmp;*.jpg)|*.gif;*.bmp;*.jpg";
                openFileDialog1.AddExtension = true;
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.FileName = "";
                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string sFile = openFileDialog1.FileName;
                // The chosen image is shown at once but not yet stored. The description is cleared
                // and the path label shows the file.
                this.psPictureBox1.Image = System.Drawing.Image.FromFile(sFile);
                ptxtPictureDescription.Text = "";
                lblPicturePath.Text = sFile;

                // Add puts mclsFileAttachments into new mode, which the navigation and remove
                // handlers treat as having no saved picture. mbHasUnsavedPicture lets RecordUpdate
                // call PictureSave after the next successful save.
                mclsFileAttachments.Add();
                DisplayPictureIndex();
               
                mbHasUnsavedPicture = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Informing);
            }
        }
        private void cmdRemovePicture_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (mclsAppSettings.Employees.IsNothing) { return; }
                // Removing is skipped when there is no picture or only a new unsaved one.
                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == TableHandler.enuEditModes.emNew) { return; }
                // The confirmation shows the picture path, and answering No stops here.
                if (mclsAppSettings.ExHandler.DlgQuestion(ExHandler.enuMsgNoPs.ewdDeleteImagePath, lblPicturePath.Text, "", false) == DialogResult.No)
                {
                    return;
                }
                mclsFileAttachments.Delete(false);
                // After deleting, Locate moves on from the deleted IdAuto to the next picture with
                // Ignore handling, so finding none shows no message.
                mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto), mclsAppSettings.Employees.Tablename, "Picture", mclsAppSettings.Employees.ID.ToString(), ZenlaVik.Tables.FileAttachments.enuMoveDirections.mdMoveNext, ExHandler.enuExHandling.Ignore);
                DisplayPicture();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Informing);
            }
        }

        private void cmdSavePicture_Click(object sender, System.EventArgs e)
        {
            PictureSave();
        }

        private void chkFitToPicture_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkFitToPicture.Checked == true)
            {
                psPictureBox1.ImageSizeMode = PictureBoxSizeMode.StretchImage;
            }
            else
            {
                psPictureBox1.ImageSizeMode = PictureBoxSizeMode.Normal;
            }
        }

        private void cmdNextPicture_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (mclsAppSettings.Employees.IsNothing) { return; }

                // Mirror of the previous button: with no saved picture, navigation starts at the
                // first picture (mdMoveFirst); otherwise it steps forward from the current IdAuto.
                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == TableHandler.enuEditModes.emNew)
                {
                    mclsFileAttachments.Locate(0, mclsAppSettings.Employees.Tablename, "Picture", mclsAppSettings.Employees.ID.ToString(), ZenlaVik.Tables.FileAttachments.enuMoveDirections.mdMoveFirst, ExHandler.enuExHandling.Informing);
                }
                else
                {
                    mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto), mclsAppSettings.Employees.Tablename, "Picture", mclsAppSettings.Employees.ID.ToString(), ZenlaVik.Tables.FileAttachments.enuMoveDirections.mdMoveNext, ExHandler.enuExHandling.Informing);
                }
                DisplayPicture();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // CancelEdit runs on every key press in the search box. When it returns false, the
                // key is left unhandled and no search opens.
                if (this.CancelEdit() == false)
                {
                    return;
                }

                // Enter (character 13) opens the search dialog prefilled with the typed text. The
                // key is marked handled whether or not an employee was picked.
                if (e.KeyChar == 13)
                {
                    frmEmployeesSearching DlgSearch = new frmEmployeesSearching(mclsAppSettings, true);
                    DlgSearch.msDefaultValue = this.txtSuchfeld.Text;
                    DlgSearch.ShowDialog();
                    string sSelectedID = DlgSearch.SelectedID;
                    DlgSearch.Dispose();

                    if (!string.IsNullOrEmpty(sSelectedID))
                    {
                        sEmployeeID = sSelectedID;
                        this.ReadAndDisplayRecord(ExHandler.enuExHandling.Informing);
                    }
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        // Strip
        private void mnu_ShowAttachment_Details_Click(object sender, System.EventArgs e)
        {
            DisplayExternalFileDetails();
        }

        private void mnu_FreeAttachment_Click(object sender, System.EventArgs e)
        {
            // Reads the focused row's attachment into the form-wide mclsFileAttachments, the
            // object the picture buttons step through. It then releases the file through
            // DMSFunctions and refills the grid.
            if (CurrentRowExternal != -1)
            {
                string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                mclsFileAttachments.Read(sIdAuto, ExHandler.enuExHandling.Informing);

                FENTEVO.DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings), mclsFileAttachments, mclsAppSettings.IsDMSModulInstalled);
                FillGrid(mclsAppSettings.Employees.ParamString);
            }
        }

        // DateiListe
        private void GridViewExternal_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // Only rows backed by a DataRow whose table has an IdState column are coloured, and
            // only while they are selected or focused. Values other than 1 and 2 leave the
            // appearance unchanged.
            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView View = sender as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
            if (View.GetDataRow(e.RowHandle) != null)
            {
                System.Data.DataRow row = View.GetDataRow(e.RowHandle);

                if (row.Table.Columns.Contains("IdState"))
                {
                    switch (ZallaFen.DataHandler.CInt(row["IdState"]))
                    {
                        case 1:
                            if (View.IsRowSelected(e.RowHandle) || View.FocusedRowHandle == e.RowHandle)
                            {
                                e.Appearance.BackColor = FENTEVO.DMSFunctions.DMSEditColor;
                            }
                            break;
                        case 2:
                            if (View.IsRowSelected(e.RowHandle) || View.FocusedRowHandle == e.RowHandle)
                            {
                                e.Appearance.BackColor = FENTEVO.DMSFunctions.DMSLockedColor;
                            }
                            break;
                    }
                }
            }
        }

        private void barItemVCardImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The bar items hand over to the import, vCard export and QR-code export routines.
            this.ImportEmployee();
        }

        private void barItemVCardExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ExportEmployee();
        }

        private void barItemQRCodeExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ExportEmployeeQRCode();
        }

        private void strip_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                ContextMenuStrip strip = (ContextMenuStrip)sender;
                // The free entry exists only when CorrectContextMenue added it, which happens only
                // with the DMS module.
                if (strip.Items.ContainsKey("mnu_FreeAttachment") == true)
                {
                    // Hidden by default, so with no focused row it stays hidden. It is shown only
                    // when the focused attachment, read into mclsFileAttachments, has a non-empty
                    // LockID.
                    strip.Items["mnu_FreeAttachment"].Visible = false;

                    if (CurrentRowExternal != - 1)
                    {
                        string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
						mclsFileAttachments.Read(sIdAuto, ExHandler.enuExHandling.Informing);

                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsFileAttachments.LockID)))
                        {
                            strip.Items["mnu_FreeAttachment"].Visible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        // Menü
        private void mnuRecord_New_Click(object sender, EventArgs e)
        {
            this.RecordAdd();
        }

        private void mnuRecord_Search_Click(object sender, EventArgs e)
        {
            RecordSearch();
        }

        private void mnuRecord_Save_Click(object sender, EventArgs e)
        {
            RecordUpdate();
        }

        private void mnuRecord_Show_Click(object sender, EventArgs e)
        {
            // Unlike the search paths, which use Informing, this re-read reports problems with
            // Warning handling.
            this.ReadAndDisplayRecord(ExHandler.enuExHandling.Warning);
        }

        private void mnuRecord_Edit_Click(object sender, EventArgs e)
        {
            RecordEdit();
        }

        private void mnuRecord_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void mnuRecord_Delete_Click(object sender, EventArgs e)
        {
            RecordDelete();
        }

        private void frmEmployees_Closing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled when CancelEdit returns false, so the form stays open with the
            // edit still active.
            e.Cancel = !this.CancelEdit();
        }

        // Hilfe
        private void frmEmployees_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "mitarbeiter.htm");
            // Marking the request handled keeps it from going on to parent controls after the
            // employee help topic is opened.
            hlpevent.Handled = true;
        }
    }
}
