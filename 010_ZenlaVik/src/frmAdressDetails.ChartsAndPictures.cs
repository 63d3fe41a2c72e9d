/*
 * Provides the address form's picture handling, the chart window, tree node selection, the mapping
 * from the view selector to a document type, and cancelling a contact edit. Pictures are file
 * attachment records linked to the contact by its table name, the source field "Picture" and the
 * contact's IdAuto. PictureSave writes the chosen file and description into the current attachment
 * record. DisplayPicture loads the current record into the picture box and labels and always ends
 * by refreshing the position label. The first/last moves locate a record first and then display
 * it, so mclsContacts and mclsFileAttachments are the shared state every picture method reads.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Drawing;
using ZallaFen.Controls.IO;
using ZallaFen;
using DevExpress.XtraCharts;
using static ZallaFen.Routines;
using ZallaFen.Controls;

namespace ZenlaVik
{
    public partial class frmAdressDetails : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Searches only the collection in tvwDetails.Nodes and selects the first node whose Tag,
        /// converted to a string, equals the given tag; a null or empty tag, or no match, leaves
        /// the selection unchanged.
        /// </summary>
        public void TreeviewSelectNode(string sSelectNodeTag)
        {
            if (!string.IsNullOrEmpty(sSelectNodeTag))
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode objNode in tvwDetails.Nodes)
                {
                    if (Convert.ToString(objNode.Tag) == sSelectNodeTag)
                    {
                        tvwDetails.SelectedNode = objNode;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the constants table "ADDHISTTYPE"; any exception goes to the handler and null is
        /// returned, so callers must check for null.
        /// </summary>
        System.Data.DataTable GetHistoryTable()
        {
            try
            {
                return mclsAppSettings.Constants.GetDataTable("ADDHISTTYPE");
            }

            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex);
                return null;
            }
        }

        private void DisplayCharts()
        {
            try
            {
                // The chart window opens only when the view selector's value is 18; for any other
                // value this method does nothing.
                if (ZallaFen.DataHandler.CInt(cmbSelection.SelectedValue) == 18)
                {
                    DataTable dtTemp = new DataTable("dtTemp");
                    DataTable dt = new DataTable("dtNew");

                    dtTemp = grdSales.DataSource as DataTable;

                    // Clone copies only the schema, and the loop then imports each row, so the
                    // chart form gets its own table rather than the grid's bound table.
                    dt = dtTemp.Clone();

                    for (var i = 0; i < dtTemp.Rows.Count; i++)
                        dt.ImportRow(dtTemp.Rows[i]);

                    // Setting Owner keeps the chart window tied to this form, which owns it in
                    // Windows Forms terms.
                    frmChartsAll frm2 = new frmChartsAll(mclsAppSettings, dt) { Owner = this };


                    frm2.Text = frm2.Text ?? "";

                    frm2.Show();
                }
            }


 catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Returns the contact's IdAuto as a string, saving a new contact first so that it has one;
        /// returns "0" if the save fails, and after an exception returns whatever value it held at
        /// that point.
        /// </summary>
        private string GetCurrentIdAuto()
        {
            string sIdAuto = "0";

            try
            {
                sIdAuto = ZallaFen.DataHandler.CString(mclsContacts.IdAuto);
                if (sIdAuto == "" || sIdAuto == "0")
                {
                    if (DetailsUpdate() == false)
                        return "0";

                    sIdAuto = ZallaFen.DataHandler.CString(mclsContacts.IdAuto);
                    if (sIdAuto == "" || sIdAuto == "0")
                    {
                        // If the save still gave no id, the row with the highest id is read back
                        // and put into edit mode, and its id is returned.
                        sIdAuto = ZallaFen.DataHandler.CString(mclsContacts.MaxId);
                        mclsContacts.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.NoMessage);
                        mclsContacts.Edit();
                    }

                }

            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);

            }

            return sIdAuto;

        }

        /// <summary>
        /// Returns false with no contact, with an empty path label or with no image loaded; a
        /// contact still in AddNew mode is saved first so the attachment has an owner id.
        /// </summary>
        private bool PictureSave(string sIdAuto)
        {
            try
            {
                if (mclsContacts.IsNothing)
                {
                    return false;
                }

                if (string.Compare(lblPicturePath.Text, "", false) == 0 || psPictureBox1.Image == null)
                {
                    return false;
                }

                // Update if contact has been changed
                if (mclsContacts.EditMode == ZallaFen.TableHandler.enuEditModes.AddNew)
                {
                    if (DetailsUpdate() == false)
                    {
                        return false;
                    }
                }

                // The mode is captured before Edit() so that, after Update, the method can still
                // tell whether a brand-new attachment was saved.
                var originalMode = mclsFileAttachments.EditMode;
                var objFileInfo = new FileInfo(lblPicturePath.Text);


                // An existing record that is not yet in edit mode is switched into it; a record
                // already in AddNew mode is left alone.
                if (originalMode == ZallaFen.TableHandler.enuEditModes.None && !mclsFileAttachments.IsNothing)
                {
                    mclsFileAttachments.Edit();
                }

                if (sIdAuto == "0" || string.IsNullOrEmpty(sIdAuto))
                {
                    sIdAuto = GetCurrentIdAuto();
                }
                mclsFileAttachments.SourceTable = mclsContacts.Tablename;
                mclsFileAttachments.SourceField = "Picture";
                mclsFileAttachments.SourceId = sIdAuto;

                // Without the app-directory setting, the file's original folder and name are
                // stored; otherwise the file is copied into a "Contacts" folder under "<id>_pics",
                // for example "42_pics" for contact 42.
                if (mclsAppSettings.IniValues.Program_StoreFilesInAppDirectory == false)
                {
                    mclsFileAttachments.FilePath = objFileInfo.DirectoryName;
                    mclsFileAttachments.FileName = objFileInfo.Name;
                }
                else
                {
                    var Info = mclsAppSettings.CreateDocFolderAndCopyFile("Contacts", sIdAuto + "_pics", objFileInfo.FullName);
                    // Don't update the filepath or filename in the db if could not copy over
                    if (Info != null)
                    {
                        mclsFileAttachments.FilePath = Info.DirectoryName;
                        mclsFileAttachments.FileName = Info.Name;
                    }
                    
                }

                mclsFileAttachments.Details = ptxtPictureDescription.Text;

                mclsFileAttachments.Update();

                // The unsaved-picture flag is cleared only after Update has not thrown.
                mbHasUnsavedPicture = false;

                // After a new picture is saved, the view jumps to the last picture for this
                // contact, which also refreshes the display and the position label.
                if (originalMode == ZallaFen.TableHandler.enuEditModes.AddNew)
                {
                    MoveToLastPicture();
                }

                return true;
            }

            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        private void DisplayPicture()
        {
            try
            {
                
                // Every control is cleared first, so a missing record or missing file leaves the
                // picture area empty.
                psPictureBox1.Image = null;
                lblPicturePath.Text = "";
                ptxtPictureDescription.Text = "";
                if (mclsFileAttachments.IsNothing)
                {
                    return;
                }

                // Write new picture into control
                ptxtPictureDescription.Text = ZallaFen.DataHandler.CString(mclsFileAttachments.Details);

                // The path is FilePath, with a trailing slash added, followed by FileName.
                lblPicturePath.Text = ZallaFen.Routines.AddSlashToPath(mclsFileAttachments.FilePath.ToString(), true) + mclsFileAttachments.FileName.ToString();

                // If that file is missing, the path is rebuilt from FilePath and
                // AlternateFilePath.
                if (!File.Exists(lblPicturePath.Text))
                {
                    // Check for the alternative file name
                    lblPicturePath.Text = ZallaFen.Routines.AddSlashToPath(mclsFileAttachments.FilePath.ToString(), true) + mclsFileAttachments.AlternateFilePath;

                    // A path without a colon (no drive letter) is treated as relative and prefixed
                    // with AppPath; for example "Docs\a.jpg" becomes AppPath + "Docs\a.jpg".
                    if (!File.Exists(lblPicturePath.Text) && lblPicturePath.Text.IndexOf(":") < 0) // D:\ könnte anders sein
                    {
                        lblPicturePath.Text = AppSettings.AppPath + lblPicturePath.Text;
                    }
                }

                var objFileInfo = new FileInfo(lblPicturePath.Text);
                // The label keeps the last path tried even when no file exists there; the image is
                // loaded only when the file is found.
                if (!objFileInfo.Exists)
                {
                    return;
                }

                psPictureBox1.Image = ZallaFen.Routines.LoadImageFromFile(lblPicturePath.Text);
            }


 catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            finally
            {
                // Runs in finally, so the position label is updated even after an early return or
                // an error.
                DisplayPictureIndex();
            }
        }

        /// <summary>
        /// Shows the picture position as "n von m", where m is the number of attachment rows for
        /// this contact with SourceField 'Picture'.
        /// </summary>
        private void DisplayPictureIndex()
        {
            long lngBaseIndex = 0;
            int i = 0;

            try
            {
                
                string query = "SELECT COUNT(*) FROM " + mclsFileAttachments.Tablename + " WHERE SourceTable='" + mclsContacts.Tablename + "' AND SourceField='Picture' AND SourceId='" + mclsContacts.IdAuto.ToString() + "'";
                var selectCommand = mclsAppSettings.Connection.CreateCommand();
                selectCommand.CommandText = query;

                i = DataHandler.CInt(selectCommand.ExecuteScalar());

                // A new, unsaved attachment counts as one past the existing ones; for example,
                // with 3 stored pictures it shows "4 von 3".
                if (mclsFileAttachments.EditMode == ZallaFen.TableHandler.enuEditModes.AddNew)
                {
                    lngBaseIndex = i + 1;
                }
                else if (!mclsFileAttachments.IsNothing)
                {
                    // Otherwise the position is the count of this contact's pictures with IdAuto
                    // up to the current one; with ids 4, 7 and 9 and the current id 7 this gives
                    // "2 von 3".
                    query += " AND IdAuto <= " + mclsFileAttachments.IdAuto?.ToString();
                    selectCommand.CommandText = query;
                    lngBaseIndex = DataHandler.CInt(selectCommand.ExecuteScalar());
                }
                
                selectCommand.Cancel();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }

            // The label is written even after an error, using whatever values were reached; with
            // no attachment record the position stays 0.
            lblPictureIndex.Text = lngBaseIndex.ToString() + " von " + i.ToString();
            
        }

        private void MoveToFirstPicture()
        {
            try
            {
                if (mclsContacts.IsNothing)
                {
                    return;
                }

                // The picture-tab refresh flag is cleared before moving to the first picture;
                // MoveToLastPicture does not touch it.
                mbRefreshPictureTab = false;

                mclsFileAttachments.Locate(0, mclsContacts.Tablename, "Picture", mclsContacts.IdAuto.ToString(), ZallaFen.TableHandler.enuMoveDirections.First);
                DisplayPicture();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void MoveToLastPicture()
        {
            try
            {
               

                if (mclsContacts.IsNothing)
                {
                    return;
                }

                // Locating uses NoMessage and the empty catch below, so any failure here is
                // silent.
                mclsFileAttachments.Locate(0, mclsContacts.Tablename, "Picture", mclsContacts.IdAuto.ToString(), ZallaFen.TableHandler.enuMoveDirections.Last, ZallaFen.ExHandler.enuExHandling.NoMessage);
                DisplayPicture();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps the view selector's value to a document type code; for example, 16 gives 57 and 26
        /// gives 999. Values not listed give 0.
        /// </summary>
        private int CSelectedIndex2DocType()
        {
            var iSelindex = 0;
            try
            {
                // Dann Tags
                if (DataHandler.CInt(cmbSelection.SelectedValue) == 2)
                {
                    iSelindex = 5;
                }

                // Dann Kommunikation
                if (DataHandler.CInt(cmbSelection.SelectedValue) == 4)
                {
                    iSelindex = 10;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 5)
                {
                    iSelindex = 15;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 8)
                {
                    iSelindex = 25;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 9)
                {
                    iSelindex = 30;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 11)
                {
                    iSelindex = 35;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 12)
                {
                    iSelindex = 90;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 13)
                {
                    iSelindex = 95;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 14)
                {
                    iSelindex = 96;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 15)
                {
                    iSelindex = 50;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 16)
                {
                    iSelindex = 57;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 17)
                {
                    iSelindex = 59;
                }

                // Dann zunächst der Stammsatz inkl. Bank
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 3)
                {
                    iSelindex = 3;
                }
                // Dann Kontaktdaten
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 6)
                {
                    iSelindex = 21;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 21)
                {
                    iSelindex = 70;
                }
                // Dann Konsorten
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 7)
                {
                    iSelindex = 20;
                }
                // Dann Artikel
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 10)
                {
                    iSelindex = 45;
                }
                // Dann Picture
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 26)
                {
                    iSelindex = 999;
                }
                // Dann Personalien
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 27)
                {
                    iSelindex = 85;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 28)
                {
                    iSelindex = 86;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == 29)
                {
                    iSelindex = 87;
                }
            }
            catch
            {
            }

            return iSelindex;
        }

        /// <summary>
        /// Makes the detail frame fill pnlDetails to the right of the splitter with a 2-pixel gap;
        /// with a splitter width of 5 and a panel width of 800, Left is 7 and Width is 793.
        /// </summary>
        private void DetailframeMaximize()
        {
            if (mfraDetails != null)
            {
                mfraDetails.Visible = true;
                mfraDetails.Left = splitter1.Width + 2;
                mfraDetails.Top = 0;
                mfraDetails.Width = pnlDetails.Width - (splitter1.Width + 2);
                mfraDetails.Height = pnlDetails.Height;
                mfraDetails.Refresh();
            }
        }

        /// <summary>
        /// Returns whether leaving the current record may proceed: true at once unless the selector
        /// value is 0, and false when the user cancels the save dialog.
        /// </summary>
        private bool CancelEdit()
        {
            var blnReturnValue = true;

            try
            {
                if (DataHandler.CInt(cmbSelection.SelectedValue) != 0)
                {
                    return true;
                }

                // The dialog appears only for an updatable contact with changes; Yes returns the
                // result of DetailsUpdate, No discards the changes, and any other answer stops the
                // cancel.
                if (mclsContacts.IsUpdateable && IsModified)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                            {
                                blnReturnValue = DetailsUpdate();
                                break;
                            }

                        case DialogResult.No:
                            {
                                blnReturnValue = true;
                                break;
                            }

                        default:
                            {
                                blnReturnValue = false;
                                break;
                            }
                    }
                }
                else
                {
                    blnReturnValue = true;
                }

                if (blnReturnValue)
                {
                    DetailsSwitchEditMode(false);
                    // EditMode is read before CancelUpdate runs; an unsaved new contact is marked
                    // as nothing and the tree selection and details are cleared.
                    if (mclsContacts.EditMode == ZallaFen.TableHandler.enuEditModes.AddNew)
                    {
                        mclsContacts.IsNothing = true;
                        tvwDetails.SelectedNode = null;
                        DetailsDisplay(null);
                    }
                    mclsContacts.CancelUpdate();
                }
            }

            catch (Exception ex)
            {
                // After an exception, the method returns the value held at that point, which is
                // true unless a later step had already set it to false.
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return blnReturnValue;
        }

    }
}
