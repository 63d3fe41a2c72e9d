/*
 * Handles the employee form's keyboard shortcuts, keeps the zip field and the city combo in step
 * through a Cities lookup for the selected country, and shows, counts and saves the employee's
 * pictures, which are file attachment rows linked by source table, the field name "Picture" and
 * the employee ID. The zip and city handlers react only to user input, checked through Focused, so
 * that filling the controls from code does not trigger lookups. The picture methods share the
 * mclsFileAttachments cursor: locating or saving moves it, and DisplayPicture then shows that
 * record and refreshes the position label.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.ADO.NETHelpers;
using ZallaFen.ComponentModel;
using ZallaFen.AddingExistingControls;
using ZallaFen.UndoText;
using ZallaFen.TXConnector;
using ZallaFen.BDT;
using ZallaFen.GlobalConstants;
using ZallaFen.Arrays;
using ZallaFen.AppGlobals;
using ZallaFen.GUI;
using ZallaFen.GUI.PassWordHandling;
using ZallaFen.RKSV;
using ZallaFen.GUID;
using ZallaFen.Reports;
using ZallaFen.XMLHandler;
using ZallaFen.Series;
using ZallaFen.Traffic;
using ZallaFen.Mail;
using ZallaFen.Phone;
using ZallaFen.Recurrence.Gui;
using ZallaFen.GetList;
using ZallaFen.XMLCalls;
using SDZugFerd.Invoice;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpellChecker;
using ZallaFen.TXTextControl.ExtendedPrinting;
using TXTextControl.Windows.Forms;
using ZenlaVik.Tables;
using ZenlaVik.ClassReports;
using ZenlaVik;
using ZenlaVik.BulkEdit;
using ZenlaVik.Filters;
using ZenlaVik.Invoices;
using ZenlaVik.Controls;
using ZenlaVik.GaebHandler;
using ZenlaVik.Addressbooks;
using ZenlaVik.Staff;
using ZenlaVik.Items;
using ZenlaVik.Accounting;
using ZenlaVik.Checks;
using ZenlaVik.Internal;
using ZenlaVik.Deliveries;
using ZenlaVik.Orders;
using ZenlaVik.Fibu;
using ZenlaVik.Calls;
using ZenlaVik.Offers;
using ZenlaVik.ControlInterfaces;
using ZenlaVik.Vehicles;
using ZenlaVik.Backup;
using ZenlaVik.Assemblies;
using ZenlaVik.Shifts;
using SDGlobalSettings;
using SDGlobalSettings.AppConstants;
using SDGlobalConstants.TableConstants;
using SDGlobalConstants.SubSystems;
using SDGlobalConstants.CodeConstants;
using TXTextControl;

namespace ZenlaVik
{
    public partial class frmEmployees : DevExpress.XtraEditors.XtraForm
    {
        private void frmEmployees_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // A calculator editor's text part has focus. While its popup is open, Tab, Enter
                // and Escape go to the popup instead of the form's own shortcuts, and the early
                // return keeps Escape from also cancelling or closing the form.
                if (this.ActiveControl != null && this.ActiveControl.GetType().Name == "TextBoxMaskBox" && this.ActiveControl.Parent.GetType().Name == "SDCalcEdit")
                {
                    ZallaFen.Controls.IO.SDCalcEdit clsSDCalcEdit = this.ActiveControl.Parent as ZallaFen.Controls.IO.SDCalcEdit;
                    if (clsSDCalcEdit.IsPopupOpen)
                    {
                        switch (e.KeyCode)
                        {
                            case Keys.Tab:
                            case Keys.Enter:
                            case Keys.Escape:
                                e.Handled = true;
                                clsSDCalcEdit.SendKey(e);
                                break;
                        }
                    }
                    if (e.Handled) return;
                }
                // Escape discards pending changes when the table can be updated and otherwise
                // closes the form.
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    if (mclsAppSettings.Employees.IsUpdateable) CancelEdit();
                    else this.Close();
                }
                // The notice box is excluded so Enter can still break lines there instead of
                // saving the record.
                if (e.KeyCode == Keys.Enter && !ptxtNotice.Focused)
                {
                    e.Handled = true;
                    if (mclsAppSettings.Employees.IsUpdateable) RecordUpdate();
                }
                // Ctrl+T dials the number of whichever phone field has focus.
                if (e.KeyCode == Keys.T && e.Control)
                {
                    if (ptxtPhoneBusiness.Focused) { e.Handled = true; MakeCall(ptxtPhoneBusiness.Text); }
                    if (ptxtPhonePrivate.Focused) { e.Handled = true; MakeCall(ptxtPhonePrivate.Text); }
                    if (ptxtCellPhoneBusiness.Focused) { e.Handled = true; MakeCall(ptxtCellPhoneBusiness.Text); }
                    if (ptxtCellPhonePrivat.Focused) { e.Handled = true; MakeCall(ptxtCellPhonePrivat.Text); }
                }
                // Record navigation is allowed only while nothing is being edited, so unsaved
                // changes are not lost by moving away; the form is redrawn only when the move
                // succeeded.
                if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
                {
                    if (mclsAppSettings.Employees.EditMode == TableHandler.enuEditModes.None)
                    {
                        e.Handled = true;
                        if (mclsAppSettings.Employees.MovePrevious((object)sEmployeeID)) RecordDisplay();
                    }
                }
                if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
                {
                    if (mclsAppSettings.Employees.EditMode == TableHandler.enuEditModes.None)
                    {
                        e.Handled = true;
                        if (mclsAppSettings.Employees.MoveNext((object)sEmployeeID)) RecordDisplay();
                    }
                }
                if (e.KeyCode == Keys.S && e.Control)
                {
                    btnCheck.PerformClick();
                    e.Handled = true;
                }
                // Keys.Next is the Page Down key, which runs the same check as Ctrl+S.
                if (e.KeyCode == Keys.Next)
                {
                    btnCheck.PerformClick();
                    e.Handled = true;
                }
                if ((e.KeyCode == Keys.D && e.Control) || (e.KeyCode == Keys.L && e.Control))
                {
                    btnDelete.PerformClick();
                    e.Handled = true;
                }
                if (e.KeyCode == Keys.F && e.Control)
                {
                    e.Handled = true;
                    RecordSearch();
                }
                // Any key none of the shortcuts above handled is passed on to the shared window
                // key handling. Errors in this handler are swallowed silently.
                if (!e.Handled) AppRoutines.WindowHandler(e, mclsAppSettings);
            }
            catch { }
        }

        private void pcmbCity_DropDown(object sender, EventArgs e)
        {
            try
            {
                // The city list is loaded lazily on the first user drop-down and reloaded only
                // after ptxtZip_TextChanged has cleared it.
                if (!((Control)sender).Focused) return;
                if (pcmbCity.DataSource == null) FillComboCities();
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void pcmbCity_Enter(object sender, EventArgs e)
        {
            try
            {
                this.Focus();
                // With a city chosen, SetZip makes the zip agree with it.
                if (pcmbCity.SelectedValue != null) SetZip();
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void pcmbCity_Leave(object sender, EventArgs e)
        {
            try
            {
                SetZip();
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void pcmbCity_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!((Control)sender).Focused) return;
                if (pcmbCity.SelectedValue != null)
                {
                    // The combo's value member holds the zip, so picking a city writes its zip
                    // into the zip box.
                    ptxtZip.Text = ZallaFen.DataHandler.CString(pcmbCity.SelectedValue);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void ptxtZip_Leave(object sender, EventArgs e)
        {
            try
            {
                // Only with an empty city does leaving the zip fill the list for that zip and
                // select the matching entry; a city that is already entered is left as it is.
                if (pcmbCity.Text != "") return;
                FillComboCities();
                ZallaFen.ScreenHandler.ComboLocate(pcmbCity, ptxtZip.Text);
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void ptxtZip_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!((Control)sender).Focused) return;
                // Typing a new zip makes the loaded city list and the chosen city stale, so both
                // are cleared; the next drop-down or leaving the zip field loads them again.
                pcmbCity.DataSource = null;
                pcmbCity.Text = "";
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void SetZip()
        {
            try
            {
                // The Cities table object is created on first use and then kept for the lifetime
                // of the form.
                if (mclsCities == null)
                {
                    mclsCities = new ZenlaVik.Tables.Cities(this.mclsAppSettings.ConnectionSDWINdb);
                }

                // The shared country record is read again only when it is empty or belongs to
                // another country than the one in the form, which saves a lookup on repeated
                // calls.
                if (mclsAppSettings.Countries.IsNothing || DataHandler.CInt(mclsAppSettings.Countries.Nr) != DataHandler.CInt(pcbiIdCountry.Text))
                {
                    mclsAppSettings.Countries.Read(DataHandler.CString(pcbiIdCountry.Text), ZallaFen.ExHandler.enuExHandling.NoException);
                }
                if (mclsAppSettings.Countries.IsNothing) return;

                string sShortcut = DataHandler.CString(mclsAppSettings.Countries.Shortcut);
                if (string.IsNullOrEmpty(sShortcut)) return;
                string sZip = ptxtZip.Text;
                if (!string.IsNullOrEmpty(sZip))
                {
                    // When the entered zip exists for this country and its city equals the combo
                    // text, the pair is already consistent and is kept. For example, a zip whose
                    // stored city matches the combo text returns here unchanged.
                    if (mclsCities.Read(sShortcut, sZip, ZallaFen.ExHandler.enuExHandling.NoException) && DataHandler.CString(mclsCities.City) == pcmbCity.Text)
                    {
                        return;
                    }
                }
                // Otherwise the zip is taken from the city name. If no city of that name is found,
                // the zip stays as typed. Errors are swallowed.
                if (mclsCities.ReadCity(sShortcut, pcmbCity.Text, ZallaFen.ExHandler.enuExHandling.NoException))
                {
                    ptxtZip.Text = mclsCities.Zip.ToString();
                }
            }
            catch { }
        }

        private void FillComboCities()
        {
            try
            {
                // A non-empty zip must be an integer from 0 to 99999. Text such as "12a" or
                // "123456" loads nothing and leaves the list as it was.
                if (ptxtZip.Text != "" && !DataHandler.CheckValue(ptxtZip.Text, ZallaFen.DataTypes.enuSDTypeCodes.Int, 0, 99999, ZallaFen.ExHandler.enuExHandling.NoException))
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                if (this.mclsCities == null) mclsCities = new ZenlaVik.Tables.Cities(this.mclsAppSettings.ConnectionSDWINdb);

                if (mclsAppSettings.Countries.IsNothing || DataHandler.CInt(mclsAppSettings.Countries.Nr) != DataHandler.CInt(pcbiIdCountry.Text))
                {
                    mclsAppSettings.Countries.Read(DataHandler.CString(pcbiIdCountry.Text), ZallaFen.ExHandler.enuExHandling.NoException);
                }
                // The early returns still pass through the finally block, so the wait cursor is
                // always reset.
                if (mclsAppSettings.Countries.IsNothing) return;
                string sShortcut = DataHandler.CString(mclsAppSettings.Countries.Shortcut);

                if (sShortcut == "") return;
                // Rows of an existing list are cleared before the list is filled again.
                if (pcmbCity.DataSource != null)
                {
                    (pcmbCity.DataSource as System.Data.DataTable).Rows.Clear();
                }
                // The zip with a trailing % is passed as the filter, so zip "10" gives "10%", and
                // an empty zip passes only "%".
                this.mclsCities.FillListControl(pcmbCity, sShortcut, ptxtZip.Text + "%");
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void DisplayPicture()
        {
            try
            {
                // The controls are cleared first so that a missing record or missing file does not
                // leave the previous employee's picture showing.
                psPictureBox1.Image = null;
                lblPicturePath.Text = "";
                ptxtPictureDescription.Text = "";
                if (mclsFileAttachments.IsNothing) return;

                ptxtPictureDescription.Text = DataHandler.CString(mclsFileAttachments.Details);
                lblPicturePath.Text = ZallaFen.Routines.AddSlashToPath(mclsFileAttachments.FilePath.ToString(), true) + mclsFileAttachments.FileName.ToString();

                FileInfo clsFileInfo = new FileInfo(lblPicturePath.Text);
                // A stored path whose file no longer exists still shows its path and description,
                // but no image.
                if (!clsFileInfo.Exists) return;
                psPictureBox1.Image = ZallaFen.Routines.LoadImageFromFile(lblPicturePath.Text);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                // The position label is refreshed in every case, including after an error.
                DisplayPictureIndex();
            }
        }

        private void DisplayPictureIndex()
        {
            int iIndex = 0;
            int iCountRecords = 0;
            try
            {
                // Counts every picture attached to the current employee. The same command is
                // reused below with one extra condition.
                string sStatement = "SELECT COUNT(*) FROM " + mclsFileAttachments.Tablename + " WHERE SourceTable=@SourceTable AND SourceField='Picture' AND SourceId=@SourceId";
                System.Data.IDbCommand clsCmd = mclsAppSettings.Connection.CreateCommand();
                clsCmd.CommandText = sStatement;
                AddCommandParameter(clsCmd, "@SourceTable", mclsAppSettings.Employees.Tablename);
                AddCommandParameter(clsCmd, "@SourceId", mclsAppSettings.Employees.ID.ToString());
                iCountRecords = DataHandler.CInt(clsCmd.ExecuteScalar());
                // A new, unsaved attachment is shown as one past the last stored picture. With 3
                // stored pictures the label reads "4 von 3".
                if (mclsFileAttachments.EditMode == TableHandler.enuEditModes.New)
                {
                    iIndex = iCountRecords + 1;
                }
                else if (!mclsFileAttachments.IsNothing)
                {
                    // Counting the rows whose IdAuto is at most the current one gives a 1-based
                    // position in IdAuto order. With 3 pictures and the current one holding the
                    // second-lowest IdAuto, the label reads "2 von 3". With no current record the
                    // index stays 0.
                    sStatement = sStatement + " AND IdAuto <= @IdAuto";
                    clsCmd.CommandText = sStatement;
                    AddCommandParameter(clsCmd, "@IdAuto", mclsFileAttachments.IdAuto);
                    iIndex = DataHandler.CInt(clsCmd.ExecuteScalar());
                }
                clsCmd.Cancel();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            // This runs even after an exception, showing whatever values were reached, starting
            // from 0 for both.
            lblPictureIndex.Text = iIndex.ToString() + " von " + iCountRecords.ToString();
        }

        private static void AddCommandParameter(System.Data.IDbCommand clsCmd, string sName, object oValue)
        {
            System.Data.IDbDataParameter clsParameter = clsCmd.CreateParameter();
            clsParameter.ParameterName = sName;
            // A null value is stored as DBNull.Value so that the provider sends SQL NULL.
            clsParameter.Value = oValue ?? DBNull.Value;
            clsCmd.Parameters.Add(clsParameter);
        }

        private void MoveToLastPicture()
        {
            try
            {
                if (mclsAppSettings.Employees.IsNothing) return;
                // Moves the attachment cursor to the employee's last picture. Errors here are
                // swallowed without a message.
                this.mclsFileAttachments.Locate(0, mclsAppSettings.Employees.Tablename, "Picture", mclsAppSettings.Employees.ID.ToString(), TableHandler.enuMoveDirections.Last, ZallaFen.ExHandler.enuExHandling.CancelAction);
                DisplayPicture();
            }
            catch { }
        }

        private void MoveToFirstPicture()
        {
            try
            {
                if (mclsAppSettings.Employees.IsNothing) return;
                // Moves to the employee's first picture, with errors shown to the user.
                this.mclsFileAttachments.Locate(0, mclsAppSettings.Employees.Tablename, "Picture", mclsAppSettings.Employees.ID.ToString(), TableHandler.enuMoveDirections.First, ZallaFen.ExHandler.enuExHandling.NoException);
                DisplayPicture();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private bool PictureSave()
        {
            try
            {
                if (mclsAppSettings.Employees.IsNothing) return false;

                // Saving needs an employee, a chosen path and a loaded image, and returns false
                // without any of them.
                if (lblPicturePath.Text == "" || psPictureBox1.Image == null) return false;
                if (mclsAppSettings.Employees.EditMode == TableHandler.enuEditModes.New)
                {
                    // A new employee is saved first so that it has the ID the attachment links to;
                    // if that save fails, the picture is not saved.
                    if (!ChangesUpdated()) return false;
                }
                // The edit mode is captured before the update, which resets it, so that afterwards
                // a newly added picture can still be recognised.
                TableHandler.enuEditModes eEditMode = mclsFileAttachments.EditMode;
                if (eEditMode == TableHandler.enuEditModes.None)
                {
                    if (!mclsFileAttachments.IsNothing)
                    {
                        mclsFileAttachments.Edit();
                    }
                }
                FileInfo clsPictureFileInfo = new FileInfo(lblPicturePath.Text);
                mclsFileAttachments.SourceTable = mclsAppSettings.Employees.Tablename;
                mclsFileAttachments.SourceField = "Picture";
                mclsFileAttachments.SourceId = mclsAppSettings.Employees.ID;
                // Either the original file location is stored, or the file is copied into the
                // program's document folder under "Employees" and a subfolder named after the
                // employee ID with "_pics" added. If the copy returns null, FilePath and FileName
                // keep their previous values.
                if (!this.mclsAppSettings.IniValues.Program_StoreFilesInAppDirectory)
                {
                    mclsFileAttachments.FilePath = clsPictureFileInfo.DirectoryName;
                    mclsFileAttachments.FileName = clsPictureFileInfo.Name;
                }
                else
                {
                    FileInfo clspictureFileInfo = this.mclsAppSettings.CreateDocFolderAndCopyFile("Employees", mclsAppSettings.Employees.ID.ToString() + "_pics", clsPictureFileInfo.FullName);
                    if (clspictureFileInfo != null)
                    {
                        mclsFileAttachments.FilePath = clspictureFileInfo.DirectoryName;
                        mclsFileAttachments.FileName = clspictureFileInfo.Name;
                    }
                }
                mclsFileAttachments.Details = ptxtPictureDescription.Text;
                mclsFileAttachments.Update();
                mbHasUnsavedPicture = false;
                // After a new picture is added, the cursor moves to the last picture, which is
                // then displayed with its position.
                if (eEditMode == TableHandler.enuEditModes.New)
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

        private void TabControlMain_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            try
            {
                // Opening the pictures tab always starts at the employee's first picture. Errors
                // are swallowed.
                if (this.xtraTabControl1.SelectedTabPage == TabPagePictures)
                {
                    MoveToFirstPicture();
                }
            }
            catch { }
        }
    }
}
