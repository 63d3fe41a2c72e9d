/*
 * Handles edit mode, saving and file linking for the address-details form. DetailsSwitchEditMode
 * swaps the form between browsing and editing. It turns navigation controls and editing controls
 * on or off as opposites, then hands the address fields to AdressSetEditMode. DetailsUpdate picks
 * a branch from the selection combo. For a contact it saves the record, its category relations and
 * its privacy permissions in one transaction, then saves any pending picture, may synchronize,
 * leaves edit mode and reselects the tree node. The two link methods attach chosen or scanned
 * files to the current address by its ID and then refresh the details view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;
using SDScanner;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

namespace ZenlaVik
{
    public partial class frmAdressDetails : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Address fields are editable only when bIsEditable is true and the company-address
        /// checkbox is not Checked. An Indeterminate checkbox counts as not checked, so the fields
        /// become editable.
        /// </summary>
        private void AdressSetEditMode(bool bIsEditable)
        {
            if (bIsEditable)
            {
                if (pchkUseCompanyAdress.CheckState == CheckState.Checked)
                {
                    ScreenHandler.SetEditMode(ptxtCompanyName1, false);
                    ScreenHandler.SetEditMode(ptxtCompanyName2, false);
                    ScreenHandler.SetEditMode(ptxtStreet, false);
                    ScreenHandler.SetEditMode(ptxtZip, false);
                    ScreenHandler.SetEditMode(ptxtCity, false);
                    ScreenHandler.SetEditMode(pcbiIdCountry, false);
                }
                else
                {
                    ScreenHandler.SetEditMode(ptxtCompanyName1, true);
                    ScreenHandler.SetEditMode(ptxtCompanyName2, true);
                    ScreenHandler.SetEditMode(ptxtStreet, true);
                    ScreenHandler.SetEditMode(ptxtZip, true);
                    ScreenHandler.SetEditMode(ptxtCity, true);
                    ScreenHandler.SetEditMode(pcbiIdCountry, true);
                }
            }
            else
            {
                ScreenHandler.SetEditMode(ptxtCompanyName1, false);
                ScreenHandler.SetEditMode(ptxtCompanyName2, false);
                ScreenHandler.SetEditMode(ptxtStreet, false);
                ScreenHandler.SetEditMode(ptxtZip, false);
                ScreenHandler.SetEditMode(ptxtCity, false);
                ScreenHandler.SetEditMode(pcbiIdCountry, false);
            }
        }

        private void DetailsSwitchEditMode(bool bAllowEdit)
        {
            try
            {
                // Acts only when the selection combo is on Contact. For any other selection it
                // returns without changing controls or mbEditmode.
                if (DataHandler.CInt(cmbSelection.SelectedValue) != (int)Adress_Selection.enuSelection.Contact)
                    return;

                // Navigation controls (selection, new, edit, delete and the tree) are enabled
                // exactly when editing is off. Check and the picture buttons are enabled exactly
                // when editing is on.
                cmbSelection.Enabled = !bAllowEdit;
                btnNew.Enabled = !bAllowEdit;
                btnEdit.Enabled = !bAllowEdit;
                btnDelete.Enabled = !bAllowEdit;
                btnCheck.Enabled = bAllowEdit;
                cmdAddPicture.Enabled = bAllowEdit;
                cmdRemovePicture.Enabled = bAllowEdit;
                cmdSavePicture.Enabled = bAllowEdit;
                tvwDetails.Enabled = !bAllowEdit;
                // The whole frame is set first and AdressSetEditMode runs after it. That order
                // lets the company-address checkbox override the frame's blanket setting for the
                // address fields.
                ScreenHandler.SetEditMode(mfraDetails, bAllowEdit, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                AdressSetEditMode(bAllowEdit);

                // With no nodes in the tree, the address fields are forced read-only even when
                // bAllowEdit is true. This overrides what AdressSetEditMode just set.
                if (tvwDetails.Nodes.Count == 0)
                {
                    ScreenHandler.SetEditMode(ptxtCompanyName1, false, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                    ScreenHandler.SetEditMode(ptxtCompanyName2, false, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                    ScreenHandler.SetEditMode(ptxtStreet, false, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                    ScreenHandler.SetEditMode(ptxtZip, false, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                    ScreenHandler.SetEditMode(ptxtCity, false, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                    ScreenHandler.SetEditMode(pcbiIdCountry, false, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                }

                ScreenHandler.SetEditModeCheckedListBox(lvwCategoriesContacts, bAllowEdit);
                ScreenHandler.SetEditModeCheckedListBox(lvwPrivacyPermission, bAllowEdit);

                // The flag is set only after every control change has succeeded. If an exception
                // is thrown earlier, mbEditmode keeps its previous value.
                mbEditmode = bAllowEdit;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Returns true only when the contact branch completes. The appointment branch, and a
        /// contact that is not updateable, leave success false.
        /// </summary>
        private bool DetailsUpdate()
        {
            IDbTransaction dbTrans = null;
            TableHandler.enuEditModes eEditModeBackup = default(TableHandler.enuEditModes);
            bool success = false;

            try
            {
                TreeListNode NodeSelected = tvwDetails.SelectedNode;
                // The selected node's tag is read before DisplayTreeview rebuilds the tree, so the
                // node can be found again afterwards. With no selection it becomes an empty
                // ParamString.
                ParamString SelectedNodeTag = new ParamString(NodeSelected == null ? "" : NodeSelected.Tag.ToString());
                switch (DataHandler.CInt(cmbSelection.SelectedValue))
                {
                    case (int)Adress_Selection.enuSelection.Contact:
                        if (mclsContacts.IsUpdateable)
                        {
                            eEditModeBackup = mclsContacts.EditMode;
                            bool IsAdd = false;
                            // The transaction begins before the form values are copied into
                            // mclsContacts. All writes up to the Commit share it.
                            dbTrans = mclsAppSettings.Connection.BeginTransaction();
                            mclsContacts.AcceptFromControl(fraContacts);
                            mclsContacts.Transaction = dbTrans;

                            // IsAdd is taken from the edit mode as it stands before Update. It
                            // later decides how SourceId is found and how the node is reselected.
                            if (mclsContacts.EditMode == TableHandler.enuEditModes.Add)
                            {
                                IsAdd = true;
                            }

                            mclsContacts.Update();

                            mclsAdress.Transaction = dbTrans;
                            string SourceId = mclsContacts.IdAuto.ToString();

                            // For a new contact, SourceId is taken from MaxId instead of IdAuto.
                            // Every relation, permission and the picture below is keyed on this
                            // value.
                            if (IsAdd) SourceId = mclsContacts.MaxId.ToString();

                            // Relationen löschen
                            mclsAdress.Relations.DeleteX(mclsContacts.Tablename, "class", SourceId);
                            // Relationen schreiben
                            for (int i = 0; i < lvwCategoriesContacts.Items.Count; i++)
                            {
                                if (lvwCategoriesContacts.Items[i].CheckState == CheckState.Checked)
                                {
                                    mclsAdress.Relations.Add();
                                    mclsAdress.Relations.SourceTable = mclsContacts.Tablename;
                                    mclsAdress.Relations.SourceField = "class";
                                    mclsAdress.Relations.SourceId = SourceId;
                                    mclsAdress.Relations.TargetTable = mclsAppSettings.Constants.Tablename;
                                    mclsAdress.Relations.TargetField = "IdAuto";
                                    mclsAdress.Relations.TargetId = lvwCategoriesContacts.Items[i].Value.ToString();
                                    mclsAdress.Relations.Update();
                                }
                            }

                            if (mclsAppSettings.IsPrivacyModulInstalled)
                            {
                                // Permissions are also deleted and rewritten. An item is written
                                // when it is checked or when its Tag holds a description. So an
                                // unchecked item with a note is kept, stored with IsChecked false.
                                mclsAdress.Privacy_Permission.Delete(SourceId, Privacy_Permissions.enuTypeOfContact.Person);
                                SDCheckedListBoxItem sd = null;
                                for (int ix = 0; ix < lvwPrivacyPermission.Items.Count; ix++)
                                {
                                    sd = lvwPrivacyPermission.Items[ix] as SDCheckedListBoxItem;
                                    if (DataHandler.CString(sd.Tag) != "" || lvwPrivacyPermission.Items[ix].CheckState == CheckState.Checked)
                                    {
                                        mclsAdress.Privacy_Permission.Add();
                                        mclsAdress.Privacy_Permission.IdContact = SourceId;
                                        mclsAdress.Privacy_Permission.TypeOfContact = (int)Privacy_Permissions.enuTypeOfContact.Person;
                                        mclsAdress.Privacy_Permission.PrivacyId = lvwPrivacyPermission.Items[ix].Value.ToString();
                                        mclsAdress.Privacy_Permission.Description = DataHandler.CString(sd.Tag);
                                        mclsAdress.Privacy_Permission.IsChecked = (lvwPrivacyPermission.Items[ix].CheckState == CheckState.Checked);
                                        mclsAdress.Privacy_Permission.Update();
                                    }
                                }
                            }

                            // The photo and the Outlook sync run after Commit, so a failure there
                            // leaves the saved contact in place, and the catch block skips the
                            // rollback of the committed transaction.
                            dbTrans.Commit();
                            dbTrans = null;
                            mclsContacts.CancelUpdate();

                            // The picture is saved only when mbHasUnsavedPicture is set. It is
                            // stored under the same SourceId as the relations.
                            if (mbHasUnsavedPicture)
                            {
                                PictureSave(SourceId);
                            }

                            // Synchronization runs for a newly added contact when
                            // AdressAutoOutlookSync is on. It also runs for an edited contact
                            // whose IdOutlook is not empty. The pre-save mode in eEditModeBackup
                            // decides which case applies.
                            if ((eEditModeBackup == TableHandler.enuEditModes.Add && mclsAppSettings.IniValues.AdressAutoOutlookSync) 
                                || ((mclsContacts.IdOutlook.ToString() != "") && eEditModeBackup == TableHandler.enuEditModes.Edit))
                            {
                                AppRoutines.SynchronizeContact(RedHelper, mclsContacts, false,
                                                               mclsAppSettings.IniValues.AdressDefaultOutlookSyncAccount,
                                                               mclsAppSettings.IniValues.AdressDefaultOutlookSyncFolder);
                            }

                            // Edit mode is switched off before the tree is rebuilt. The
                            // reselection below then works on the fresh nodes.
                            DetailsSwitchEditMode(false);
                            DisplayTreeview();
                            
                            if (string.IsNullOrEmpty(SelectedNodeTag.String))
                            {
                                // With nothing selected before the save, the last node of the
                                // rebuilt tree is selected.
                                tvwDetails.SelectedNode = tvwDetails.Nodes[tvwDetails.Nodes.Count - 1];
                            }
                            else
                            {
                                if (IsAdd)
                                {
                                    // After an add, the saved tag's ID entry is replaced with the
                                    // new SourceId, so the new contact is the one reselected. The
                                    // details are redisplayed explicitly unless
                                    // mbIgnoreAfterSelect is set.
                                    ParamString PS = new ParamString(SelectedNodeTag.String);
                                    PS.SetValue("ID", SourceId);
                                    TreeviewSelectNode(PS.String);

                                    if (!mbIgnoreAfterSelect) DetailsDisplay(null);
                                }
                                else
                                {
                                    TreeviewSelectNode(SelectedNodeTag.String);
                                    if (!mbIgnoreAfterSelect) DetailsDisplay(null);
                                }
                            }
                            tvwDetails.Focus();

                            success = true;
                        }
                        break;
                    case (int)Adress_Selection.enuSelection.Appointment:
                        // Saving and leaving edit mode are delegated to the appointment form. The
                        // tree is refreshed only when RecordUpdate reports success.
                        if (mfrmAppointment.RecordUpdate())
                        {
                            mfrmAppointment.SwitchEditMode(false);
                            DetailsSwitchEditMode(false);
                            DisplayTreeview();
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                // dbTrans is non-null only before the Commit, so only an uncommitted save is
                // rolled back. The edit mode is restored so the record stays in its pre-save mode.
                if (dbTrans != null) dbTrans.Rollback();
                mclsContacts.EditMode = eEditModeBackup;
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return success;
        }

        protected override void Dispose(bool disposing)
        {
            // Form settings are written through SetIniFormValues on every Dispose call, whatever
            // the value of disposing. This happens before the components are released.
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void LinkExternalFiles()
        {
            try
            {
                openFileDialog1.Title = "Externe Datei";
                openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.Multiselect = true;

                // If the dialog is cancelled, nothing happens. Each chosen file is linked to the
                // address's table and ID, and the display is refreshed once after all files are
                // linked. If an exception occurs partway, the files already linked stay linked.
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
                    {
                        AppRoutines.LinkExternalFile(mclsAppSettings, mclsFileAttachments, openFileDialog1.FileNames[i], mclsAdress.Tablename, "ID", mclsAdress.ID.ToString(), "Adresses");
                    }
                    DetailsDisplay(null);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void LinkFromScanner()
        {
            try
            {
                // If DemoLicenceHandler returns false, the method returns without scanning. When
                // the scan yields no files, nothing is linked and the display is not refreshed.
                if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement")) return;
                List<ScanFile> sf = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);

                if (sf.Count > 0)
                {
                    for (int i = 0; i < sf.Count; i++)
                    {
                        AppRoutines.LinkExternalFile(mclsAppSettings, mclsFileAttachments, sf[i], mclsAdress.Tablename, "ID", mclsAdress.ID.ToString(), "Adresses");
                    }
                    DetailsDisplay(null);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

    }

}
