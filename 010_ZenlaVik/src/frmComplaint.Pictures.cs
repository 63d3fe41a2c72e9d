/*
 * Lets the complaint form browse, show, save and delete picture attachments, which are
 * FileAttachments rows keyed by the complaint's table name, the field "Picture" and the complaint
 * id. The navigation handlers and the MoveTo helpers position FileAttachments with Locate and then
 * call DisplayPicture. DisplayPicture fills the picture box, path label and description, and on
 * every exit refreshes the "n von m" label through DisplayPictureIndex. PictureSave writes the
 * label's path and the description into the current or a new attachment row, and can first copy
 * the file into an application document folder. Each entry point except DisplayPicture and
 * DisplayPictureIndex returns early while mclsArticles.IsNothing.
 */
namespace ZenlaVik
{
    #region Using directives

    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;

    using System.Windows.Forms;

    using DevExpress.XtraBars;

    using Tables;
    using ZallaFen;
    using ZallaFen.Controls;
    using ZallaFen.Controls.IO;

    #endregion // Using directives

    /// <summary>
    /// Class frmComplaint
    /// </summary>
    public partial class frmComplaint : DevExpress.XtraEditors.XtraForm
    {
        #region Attachments/Pictures

        /// <summary>
        /// Steps to the next picture of this complaint, or starts again from the first one when
        /// there is no current row or a new row is being entered.
        /// </summary>
        private void cmdNextPicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.mclsArticles.IsNothing)
                    return;

                // With no current row, or a new unsaved row, there is no IdAuto to step from, so
                // the search starts at 0 going forward.
                if (this.mclsComplaint.FileAttachments.IsNothing ||
                    this.mclsComplaint.FileAttachments.EditMode == TableHandler.enuEditModes.enuNew)
                {
                    this.mclsComplaint.FileAttachments.Locate(0, this.mclsComplaint.Tablename, "Picture",
                                                              this.mclsComplaint.IdComplaint.ToString(),
                                                              TableHandler.enuMoveDirections.enuForward,
                                                              ExHandler.enuExHandling.Ignore);
                }
                else
                {
                    this.mclsComplaint.FileAttachments.Locate(
                        Convert.ToInt32(this.mclsComplaint.FileAttachments.IdAuto),
                        this.mclsComplaint.Tablename, "Picture", this.mclsComplaint.IdComplaint.ToString(),
                        TableHandler.enuMoveDirections.enuNext, ExHandler.enuExHandling.Ignore);
                }

                // Called even if Locate found nothing; DisplayPicture then leaves the controls
                // empty.
                DisplayPicture();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Mirrors cmdNextPicture_Click: from no row or a new row it jumps to the last picture,
        /// otherwise it steps back from the current IdAuto.
        /// </summary>
        private void cmdPreviousPicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.mclsArticles.IsNothing)
                    return;

                if (this.mclsComplaint.FileAttachments.IsNothing ||
                    this.mclsComplaint.FileAttachments.EditMode == ZallaFen.TableHandler.enuEditModes.enuNew)
                {
                    this.mclsComplaint.FileAttachments.Locate(0, this.mclsComplaint.Tablename, "Picture",
                                                              this.mclsComplaint.IdComplaint.ToString(),
                                                              TableHandler.enuMoveDirections.enuLast,
                                                              ExHandler.enuExHandling.Ignore);
                }
                else
                {
                    this.mclsComplaint.FileAttachments.Locate(
                        Convert.ToInt32(this.mclsComplaint.FileAttachments.IdAuto),
                        this.mclsComplaint.Tablename, "Picture", this.mclsComplaint.IdComplaint.ToString(),
                        TableHandler.enuMoveDirections.enuPrevious, ExHandler.enuExHandling.Ignore);
                }

                DisplayPicture();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Deletes the shown attachment after the user confirms, then steps forward and redraws.
        /// </summary>
        private void cmdRemovePicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.mclsArticles.IsNothing)
                    return;

                // Nothing stored to delete: either no current row or a row still being created.
                if (this.mclsComplaint.FileAttachments.IsNothing ||
                    this.mclsComplaint.FileAttachments.EditMode == TableHandler.enuEditModes.enuNew)
                    return;

                // The question shows the current path from lblPicturePath so the user can see
                // which file is meant.
                if (
                    mclsAppSettings.ExHandler.DlgQuestion(ExHandler.enuMsgNoPs.PictureDelete, lblPicturePath.Text, "", false) ==
                    DialogResult.No)
                    return;

                this.mclsComplaint.FileAttachments.Delete(false);
                // Steps forward from the IdAuto that FileAttachments holds after Delete, passing
                // Suppress where the navigation buttons pass Ignore.
                this.mclsComplaint.FileAttachments.Locate(
                    Convert.ToInt32(this.mclsComplaint.FileAttachments.IdAuto), this.mclsComplaint.Tablename,
                    "Picture", this.mclsComplaint.IdComplaint.ToString(), TableHandler.enuMoveDirections.enuNext,
                    ExHandler.enuExHandling.Suppress);

                DisplayPicture();
            }
            catch (Exception ex)
            {
                // Errors here go through HandleException with Ignore instead of the ShowException
                // call that the other handlers use.
                this.mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Ignore);
            }
        }

        /// <summary>
        /// Returns true only after the attachment row was updated. It returns false when there is
        /// no path or image, when a new record could not be stored first, or after an exception,
        /// which is shown.
        /// </summary>
        private bool PictureSave()
        {
            FileInfo fileInfo;
            TableHandler.enuEditModes enuEditMode;

            try
            {
                if (this.mclsArticles.IsNothing)
                    return false;

                if (String.Compare(this.lblPicturePath.Text,"",false)==0 || 
                    psPictureBox1.Image == null)
                    return false;

                // A new record has to be stored through ChangesUpdated before pictures can
                // reference it; if that fails, nothing is saved.
                if (this.mclsArticles.EditMode == TableHandler.enuEditModes.enuNew && !ChangesUpdated())
                    return false;

                // Captured before Edit runs, so the check at the end still knows whether this was
                // a new row.
                enuEditMode = mclsComplaint.FileAttachments.EditMode;
                fileInfo = new FileInfo(this.lblPicturePath.Text);
                // A row loaded in Get mode is switched to editing before its fields are assigned;
                // a new row needs no switch.
                if (enuEditMode == TableHandler.enuEditModes.enuGet &&
                    !mclsComplaint.FileAttachments.IsNothing)
                    mclsComplaint.FileAttachments.Edit();

                // These three values tie the row to this complaint, and Locate and
                // DisplayPictureIndex search with the same three.
                this.mclsComplaint.FileAttachments.SourceTable = this.mclsComplaint.Tablename;
                this.mclsComplaint.FileAttachments.SourceField = "Picture";
                this.mclsComplaint.FileAttachments.SourceId = this.mclsComplaint.IdComplaint;

                // The row stores either where the file already is, or where the copy lands in a
                // folder under "Complaint" named after the id; complaint 42 gives "42_pics".
                if (!mclsAppSettings.IniValues.Program_StoreFilesInAppDirectory)
                {
                    this.mclsComplaint.FileAttachments.FilePath = fileInfo.DirectoryName;
                    this.mclsComplaint.FileAttachments.FileName = fileInfo.Name;
                }
                else
                {
                    var fi = mclsAppSettings.CreateDocFolderAndCopyFile("Complaint", mclsComplaint.IdComplaint.ToString() + "_pics", fileInfo.FullName);

                    // If no copy is returned, FilePath and FileName keep their earlier values and
                    // the row is still updated.
                    if (fi != null)
                    {
                        this.mclsComplaint.FileAttachments.FilePath = fi.DirectoryName;
                        this.mclsComplaint.FileAttachments.FileName = fi.Name;
                    }
                }

                this.mclsComplaint.FileAttachments.Details = this.ptxtPictureDescription.Text;
                this.mclsComplaint.FileAttachments.Update();
                this.mbHasUnsavedPicture = false;

                // Only after inserting a new row does the view jump to the last picture, which
                // leaves the new-row state.
                if (enuEditMode == TableHandler.enuEditModes.enuNew)
                    MoveToLastPicture();
                return true;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Clears the controls first, so a missing row or file leaves an empty display instead of
        /// the previous picture.
        /// </summary>
        private void DisplayPicture()
        {
            try
            {
                this.psPictureBox1.Image = null;
                this.lblPicturePath.Text = "";
                this.ptxtPictureDescription.Text = "";

                if (this.mclsComplaint.FileAttachments.IsNothing)
                    return;

                this.ptxtPictureDescription.Text = DataHandler.CString(this.mclsComplaint.FileAttachments.Details);
                this.lblPicturePath.Text = Routines.AddSlashToPath(this.mclsComplaint.FileAttachments.FilePath.ToString(), true) + this.mclsComplaint.FileAttachments.FileName.ToString();

                // A path that is not found and has no drive colon is treated as relative to
                // AppSettings.AppPath. For example, "Docs\a.jpg" gets the application path put in
                // front.
                if (!File.Exists(this.lblPicturePath.Text) && this.lblPicturePath.Text.IndexOf(":") < 0)
                    this.lblPicturePath.Text = AppSettings.AppPath + this.lblPicturePath.Text;

                // If the file still cannot be found, the box stays empty but the path and
                // description remain visible.
                if (!(new FileInfo(lblPicturePath.Text).Exists))
                    return;

                this.psPictureBox1.Image = Routines.LoadImageFromFile(this.lblPicturePath.Text);
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                // Placed in finally so the index label is refreshed on every exit, including the
                // early return and after an error.
                DisplayPictureIndex();
            }
        }

        /// <summary>
        /// Counts this complaint's pictures and takes the current position as the number of them
        /// whose IdAuto is not above the current one. With IdAuto 5, 9 and 14 and current 9, that
        /// gives "2 von 3". While a new row is entered the position is count plus one, "4 von 3".
        /// </summary>
        private void DisplayPictureIndex()
        {
            Int32 lngIndex = 0;
            Int32 lngCount = 0;

            try
            {
                string sSql = "SELECT COUNT(*) FROM " + this.mclsComplaint.FileAttachments.Tablename +
                              " WHERE SourceTable='" + this.mclsComplaint.Tablename + "' AND SourceField='Picture' AND SourceId='" +
                              this.mclsComplaint.IdComplaint.ToString() + "'";

                IDbCommand cmdDb = mclsAppSettings.Connection.CreateCommand();
                cmdDb.CommandText = sSql;
                lngCount = DataHandler.CInt(cmdDb.ExecuteScalar());

                // A new row is not in the table yet, so it is shown one past the end.
                if (this.mclsComplaint.FileAttachments.EditMode == TableHandler.enuEditModes.enuNew)
                    lngIndex = lngCount + 1;
                else if (!this.mclsComplaint.FileAttachments.IsNothing)
                {
                    // Reuses the count query with an upper bound on IdAuto to rank the current
                    // row.
                    sSql = sSql + " AND IdAuto <= " + this.mclsComplaint.FileAttachments.IdAuto;
                    cmdDb.CommandText = sSql;
                    lngIndex = DataHandler.CInt(cmdDb.ExecuteScalar());
                }

                cmdDb.Cancel();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }

            // Runs even after an exception, showing whatever values were reached, which are 0 by
            // default.
            this.lblPictureIndex.Text = lngIndex.ToString() + " von " + lngCount.ToString();
        }

        /// <summary>
        /// Positions on the first picture of the complaint, shows it, and clears
        /// mbRefreshPictureTab.
        /// </summary>
        private void MoveToFirstPicture()
        {
            try
            {
                if (this.mclsArticles.IsNothing)
                    return;
                mbRefreshPictureTab = false;

                this.mclsComplaint.FileAttachments.Locate(0, this.mclsComplaint.Tablename, "Picture", this.mclsComplaint.IdComplaint.ToString(), TableHandler.enuMoveDirections.enuForward, ExHandler.enuExHandling.Suppress);
                DisplayPicture();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Positions on the last picture and shows it; any exception is swallowed without a
        /// message.
        /// </summary>
        private void MoveToLastPicture()
        {
            try
            {
                if (this.mclsArticles.IsNothing)
                    return;

                this.mclsComplaint.FileAttachments.Locate(0, this.mclsComplaint.Tablename, "Picture", this.mclsComplaint.IdComplaint.ToString(), TableHandler.enuMoveDirections.enuLast, ExHandler.enuExHandling.Ignore);
                DisplayPicture();
            }
            catch (Exception)
            {
            }
        }
        #endregion // Attachments/Pictures
    }
}
