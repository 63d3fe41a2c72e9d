/*
 * Handles three jobs of the object details form: opening an attached external file from the
 * focused grid row, saving what the selected tree node stands for, and storing form settings on
 * disposal. DisplayExternalFile loads the attachment record by the row's IdAuto and passes it to
 * AppRoutines.EditExternalFile. DetailsUpdate parses the node's Tag as a ParamString and switches
 * on NodeType. It copies the details frame's controls into either the Details record or its
 * History record, stamps extra fields, writes the record and rebuilds the tree from the same node.
 * Both methods show exceptions through the shared ExHandler and do not rethrow them.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;


using ZallaFen;

using ZenlaVik.Tables;

using ZallaFen.Controls.IO;

namespace ZenlaVik
{
    public partial class frmObjectsDetails : XtraForm
    {

        #region Files

        /// <summary>
        /// bEdit is passed unchanged to AppRoutines.EditExternalFile, so the same path serves both
        /// viewing and editing.
        /// </summary>
        private void DisplayExternalFile(bool bEdit)
        {
            try
            {
                // When CurrentRowExternal is -1 the method does nothing.
                if (CurrentRowExternal != -1)
                {
                    var clsFileAttachments = new FileAttachments(mclsAppSettings.Connection);
                    // The focused row's IdAuto cell is the key for reading the attachment record.
                    clsFileAttachments.Read(GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString(), ZallaFen.ExHandler.enuExHandling.AllNotOK);

                    AppRoutines.EditExternalFile(mclsAppSettings, clsFileAttachments, mclsAppSettings.IsDMSModulInstalled, bEdit);

                    // The grid is refilled from the Details ParamString only when the DMS module
                    // is installed; otherwise it is left as it was.
                    if ((mclsAppSettings.IsDMSModulInstalled))
                    {
                        FillGrid(mclsObject.Details.ParamString);

                    }


                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and swallowed, so the caller gets no exception.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        /// <summary>
        /// Returns true only when a node of type 0 or 1 was saved without an exception. It returns
        /// false when no node is selected, for any other NodeType, for a record that is not
        /// updateable, or after a caught exception.
        /// </summary>
        private bool DetailsUpdate()
        {

            bool functionReturnValue = false;
            try
            {

                DevExpress.XtraTreeList.Nodes.TreeListNode oSelectedNode;
                ZallaFen.ParamString prmNode;

                oSelectedNode = tvwDetails.SelectedNode;

                if (oSelectedNode == null)
                {
                    return false;
                }


                // A null Tag makes ToString throw, and the catch below turns that into a shown
                // error and a false result.
                prmNode = new ZallaFen.ParamString(oSelectedNode.Tag.ToString());

                // A missing NodeType defaults to -1, which matches no case, so the method returns
                // false.
                var NodeType = Convert.ToInt32(prmNode.GetValue("NodeType", -1));
                var IdCompany = Convert.ToInt32(prmNode.GetValue("IdCompany", 0));
                var IdDocType = Convert.ToInt32(prmNode.GetValue("IdDocType", 0));
                var IdDoc = Convert.ToInt32(prmNode.GetValue("IdDoc", 0));
                var Line = Convert.ToInt32(prmNode.GetValue("Line", 0));


                switch (NodeType)
                {
                    case 0:
                        // MAIN

                        if (!mclsObject.Details.IsUpdateable)
                        {
                            // functionReturnValue is still false here.
                            return functionReturnValue;
                        }
                        ZallaFen.ScreenHandler.CheckInput(mfraDetails);



                        if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                        {
                            AppRoutines.DoSpellChecking(ptxtDescription, mclsAppSettings.SDSpellChecker);
                        }


                        // This runs after the spell check, so whatever the check leaves in
                        // ptxtDescription is what gets copied into the record.
                        mclsObject.Details.AcceptFromControl(mfraDetails);

                        // Holds one Y/N flag per maintenance checkbox, with checkbox n at index
                        // n-1. If only 01 and 12 are checked, the result is "YNNNNNNNNNNY".
                        var clsBuilder = new StringBuilder("NNNNNNNNNNNN");
                        if (pchkMaintenance01.Checked)
                        {
                            clsBuilder[0] = Convert.ToChar("Y");
                        }
                        if (pchkMaintenance02.Checked)
                        {
                            clsBuilder[1] = Convert.ToChar("Y");
                        }
                        if (pchkMaintenance03.Checked)
                        {
                            clsBuilder[2] = Convert.ToChar("Y");
                        }
                        if (pchkMaintenance04.Checked)
                        {
                            clsBuilder[3] = Convert.ToChar("Y");
                        }
                        if (pchkMaintenance05.Checked)
                        {
                            clsBuilder[4] = Convert.ToChar("Y");
                        }
                        if (pchkMaintenance06.Checked)
                        {
                            clsBuilder[5] = Convert.ToChar("Y");
                        }
                        if (pchkMaintenance07.Checked)
                        {
                            clsBuilder[6] = Convert.ToChar("Y");
                        }
                        if (pchkMaintenance08.Checked)
                        {
                            clsBuilder[7] = Convert.ToChar("Y");
                        }
                        if (pchkMaintenance09.Checked)
                        {
                            clsBuilder[8] = Convert.ToChar("Y");
                        }
                        if (pchkMaintenance10.Checked)
                        {
                            clsBuilder[9] = Convert.ToChar("Y");
                        }
                        if (pchkMaintenance11.Checked)
                        {
                            clsBuilder[10] = Convert.ToChar("Y");
                        }
                        if (pchkMaintenance12.Checked)
                        {
                            clsBuilder[11] = Convert.ToChar("Y");
                        }

                        mclsObject.Details.MonthsOfMaintenance = clsBuilder.ToString();



                        if (mclsObject.Details.EditMode == ZallaFen.TableHandler.enuEditModes.emNew)
                        {
                            mclsObject.Details.Line = mclsObject.Details.LastLine + 1;
                        }

                        // Administrators are stamped as "ADMIN" rather than with their own
                        // shortcut.
                        if (mclsAppSettings.UserIsAdmin)
                        {
                            mclsObject.Details.LastUser = "ADMIN";
                        }
                        else
                        {
                            mclsObject.Details.LastUser = mclsAppSettings.UserShortcut;
                        }

                        // The date is stored as text in the current culture's short date format.
                        mclsObject.Details.LastUpdated = DateTime.Now.ToShortDateString();

                        mclsObject.Details.Update();
                        // CancelUpdate is called only after Update has returned; the History
                        // branch makes no such call.
                        mclsObject.Details.CancelUpdate();

                        SetTabIndex(true);

                        // The record is flagged as empty before FillTreeview rebuilds the tree
                        // starting from the node that was selected.
                        mclsObject.Details.IsNothing = true;
                        FillTreeview(oSelectedNode);

                        // Edit mode ends only after a successful save; an exception skips this,
                        // and the form stays in edit mode.
                        DetailsSwitchEditMode(false);

                        functionReturnValue = true;

                        break;
                    case 1:
                        if (!mclsObject.Details.History.IsUpdateable)
                        {
                            return functionReturnValue;
                        }

                        ZallaFen.ScreenHandler.CheckInput(mfraDetails);

                        if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                        {
                            AppRoutines.DoSpellChecking(ptxtReport, mclsAppSettings.SDSpellChecker);
                        }

                        mclsObject.Details.History.AcceptFromControl(mfraDetails);

                        mclsObject.Details.History.DateOfReport = dtDateOfReport.Text;

                        // Begins and Ends take the date part from dtDateOfReport and append the
                        // trimmed time text, so a combo text of " 08:30 " yields the date, a space
                        // and "08:30".
                        mclsObject.Details.History.Begins = ZallaFen.DataHandler.CDate(dtDateOfReport.Text).ToShortDateString() + " " + pcmbBeginsTime.Text.Trim();
                        mclsObject.Details.History.Ends = ZallaFen.DataHandler.CDate(dtDateOfReport.Text).ToShortDateString() + " " + pcmbEndsTime.Text.Trim();


                        mclsObject.Details.History.Update();

                        // The History branch passes false here, while the main branch passes true.
                        SetTabIndex(false);

                        mclsObject.Details.History.IsNothing = true;
                        FillTreeview(oSelectedNode);

                        DetailsSwitchEditMode(false);

                        functionReturnValue = true;

                        break;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return functionReturnValue;

        }


        protected override void Dispose(bool disposing)
        {
            // Form settings are saved before any components are released or the base class
            // disposes.
            mclsAppSettings.SetIniFormValues(this);

            // components can be null when the form holds no designer components, and this check
            // avoids calling Dispose on null.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
