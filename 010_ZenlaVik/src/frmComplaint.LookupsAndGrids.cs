/*
 * Handles the complaint form's lookups, its edit mode and its detail grids. Search dialogs write a
 * chosen article or address ID into its text box and then call the matching ReadAndDisplay method.
 * That method reads the record through mclsArticles or mclsAdress and fills the read-only name
 * boxes, or clears them when the read fails. SwitchEditMode turns buttons, tabs and grids on or
 * off together, and the Setup/Fill grid methods build columns and bind the team, action and
 * attachment grids for one complaint ID. Every method catches its own exceptions and shows them
 * through mclsAppSettings.ExHandler instead of passing them on to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

using SDHelpers;

using ZallaFen;
using ZallaFen.DBConnection;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;

namespace ZenlaVik {
    #region frmComplaint
    public partial class frmComplaint : DevExpress.XtraEditors.XtraForm {
        #region Private Functions

        /// <summary>
        /// Returns true when nothing needs saving: no record is loaded, the record is not
        /// updateable, or it is unmodified with edit mode off. Otherwise it asks the user; only Yes
        /// goes on to DetailsUpdate, and any other answer or an exception returns false.
        /// </summary>
        private bool ChangesUpdated() {
            try {
                DialogResult dlgResult;

                if (mclsComplaint.IsNothing || !mclsComplaint.IsUpdateable) {
                    return true;
                }
                // Both tests must hold, so a record still in edit mode prompts the user even when
                // nothing was changed.
                if (mclsComplaint.IsModified == false && mclsComplaint.EditMode == ZallaFen.TableHandler.enuEditModes.lsEditOff) {
                    return true;
                }

                dlgResult = mclsAppSettings.ExHandler.DlgFirstSaveChanges();
                switch (dlgResult) {
                    case DialogResult.Yes:
                        // DetailsUpdate only clears the IsModified flag, so a Yes answer yields
                        // true unless that step throws.
                        return DetailsUpdate();

                    default:
                        return false;
                }
            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Does nothing while no complaint is loaded. The modal search opens pre-filled with the
        /// current article ID text, and an empty or null SelectedID, such as after cancelling,
        /// leaves the box and the description unchanged.
        /// </summary>
        private void SearchArticle() {
           
            try {
                if (mclsComplaint.IsNothing == false) {
                    string sID;
                    frmArticlesSearching frmSearch = new frmArticlesSearching(mclsAppSettings, true) {
                        msDefaultValue = ptxtIdArticle.Text,
                    };
                    frmSearch.ShowDialog();
                    sID = frmSearch.SelectedID;
                    // SelectedID is read into sID before the dialog is disposed.
                    frmSearch.Dispose();

                    if (!string.IsNullOrEmpty(sID)) {
                        ptxtIdArticle.Text = sID;
                        ReadAndDisplayArticle();
                    }
                }
            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void ShowArticle() {
            frmArticles frmArticle;

            try {
                // Reading first means the article form opens only for an ID that exists; a failed
                // read is reported as a message and no form is shown.
                if (mclsArticles.Read(ptxtIdArticle.Text, ZallaFen.ExHandler.enuExHandling.DisplayMessage) == true) {
                    frmArticle = new frmArticles(mclsAppSettings) {
                        mbDefaultIdArticle = ptxtIdArticle.Text,
                        ShowInTaskbar = false
                    };

                    frmArticle.ShowDialog();
                }
            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Same pattern as SearchArticle, except that the search is seeded through msSearchValue
        /// and a selection refreshes the address name boxes.
        /// </summary>
        private void SearchAdress() {
            try {
                if (mclsComplaint.IsNothing == false) {
                    string sID;
                    frmAdressSearching frmSearch = new frmAdressSearching(mclsAppSettings, true) {
                        msSearchValue = ptxtIdAdress.Text,
                    };
                    frmSearch.ShowDialog();
                    sID = frmSearch.SelectedID;
                    frmSearch.Dispose();

                    if (!string.IsNullOrEmpty(sID)) {
                        ptxtIdAdress.Text = sID;
                        ReadAndDisplayAdress();
                    }
                }
            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void ShowAdress() {
            frmAdress frmAdress;

            try {
                // Opens the address form only when the ID in ptxtIdAdress reads successfully;
                // otherwise the read shows its own message.
                if (mclsAdress.Read(ptxtIdAdress.Text, ZallaFen.ExHandler.enuExHandling.DisplayMessage) == true) {
                    frmAdress = new frmAdress(mclsAppSettings) {
                        mbDefaultIdAdress = ptxtIdAdress.Text,
                        ShowInTaskbar = false
                    };

                    frmAdress.ShowDialog();
                }
            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Returns the complaint ID as text and saves a new record first if needed. For an ID of ""
        /// or "0", RecordUpdate runs; if it fails, "0" comes back. If the ID is still empty after
        /// saving, MaxId is taken as the saved record, read again and put back into edit mode. On
        /// an exception, whatever sID held at that point, initially "0", is returned.
        /// </summary>
        private string GetCurrentIdComplaint() {
            string sID = "0";

            try {
                sID = DataHandler.CString(mclsComplaint.IdComplaint);

                if (sID == "" || sID == "0") {
                    if (RecordUpdate() == false) {
                        return "0";
                    }

                    sID = DataHandler.CString(mclsComplaint.IdComplaint);

                    if (sID == "" || sID == "0") {
                        sID = DataHandler.CString(mclsComplaint.MaxId);
                        // Reloading the MaxId record and calling Edit keeps the form editing the
                        // row that was just stored.
                        mclsComplaint.Read(sID, ZallaFen.ExHandler.enuExHandling.ConfirmError);
                        mclsComplaint.Edit();
                    }
                }
            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return sID;
        }

        private bool DetailsUpdate() {
            try {
                // No database write happens here: the method only resets the form's modified flag
                // and reports success.
                IsModified = false;

                return true;
            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        private void ReadAndDisplayAdress() {
            try {
                // A failed read clears both name boxes, so names from a previously shown address
                // do not remain next to a new ID.
                if (mclsAdress.Read(ptxtIdAdress.Text, ZallaFen.ExHandler.enuExHandling.DisplayMessage)) {
                    ptxtAdressName1.Text = mclsAdress.CompanyName1.ToString();
                    ptxtAdressName2.Text = mclsAdress.CompanyName2.ToString();
                }
                else {
                    ptxtAdressName1.Text = "";
                    ptxtAdressName2.Text = "";
                }
            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void ReadAndDisplayArticle() {
            try {
                // Same as the address lookup: the first description line is shown for a found
                // article and blanked otherwise.
                if (mclsArticles.Read(ptxtIdArticle.Text, ZallaFen.ExHandler.enuExHandling.DisplayMessage)) {
                    ptxtArticleDescriptionLine1.Text = mclsArticles.DescriptionLine1.ToString();
                } else {
                    ptxtArticleDescriptionLine1.Text = "";
                }
            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void ReadAndDisplayDoc(string sSelectedID) {
            try {
                // An empty ID is ignored and leaves the reference box, mclsDocs and the address
                // untouched.
                if (sSelectedID != "") {
                    ptxtReferToIdDoc.Text = sSelectedID;
                    // mclsDocs is replaced by a new document handler built for the company ID
                    // parsed from ptxtReferToIdCompany and the current ReferToIdDocType. The
                    // distinct-sums setting from the ini values is passed along.
                    mclsDocs = new DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(ptxtReferToIdCompany.Text), ReferToIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

                    // When the document exists, its recipient's address ID replaces the
                    // complaint's address and the address names are refreshed.
                    if (mclsDocs.Read(sSelectedID, ZallaFen.ExHandler.enuExHandling.ConfirmError)) {
                        ptxtIdAdress.Text = mclsDocs.Recipient.IdAdress.ToString();
                        ReadAndDisplayAdress();
                    }
                }
            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// With bAllowEdit true, the check button, the second button row, both tab controls and the
        /// five detail grids become editable, and navigation and record buttons are disabled. False
        /// reverses this, and Cancel stays enabled in both modes.
        /// </summary>
        public void SwitchEditMode(bool bAllowEdit) {
            try {
                btnCancel.Enabled = true;
                btnCheck.Enabled = bAllowEdit;
                btnEdit.Enabled = !bAllowEdit;
                btnCopy.Enabled = !bAllowEdit;
                btnNew.Enabled = !bAllowEdit;
                btnPrint.Enabled = !bAllowEdit;
                btnNext.Enabled = !bAllowEdit;
                btnPrevious.Enabled = !bAllowEdit;
                btnSearch.Enabled = !bAllowEdit;
                btnDelete.Enabled = !bAllowEdit;

                btnDelete1.Enabled = bAllowEdit;
                btnScanner.Enabled = bAllowEdit;
                btnNew1.Enabled = bAllowEdit;
                btnEdit1.Enabled = bAllowEdit;

                ScreenHandler.SetEditMode(TabControlFailure, bAllowEdit, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                ScreenHandler.SetEditMode(TabControlReport, bAllowEdit, mclsAppSettings.IniValues.AllowCopyInDisabledMode);

                // The complaint ID and the cost total stay read-only in both modes, whatever
                // bAllowEdit is.
                ScreenHandler.SetEditMode(ptxtIdComplaint, false, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
                ScreenHandler.SetEditMode(ptxtCostsTotal, false, mclsAppSettings.IniValues.AllowCopyInDisabledMode);

                SDGridHelper.SetEditModeOfDataGrids(grdTeam, bAllowEdit);
                SDGridHelper.SetEditModeOfDataGrids(grdActionImmediate, bAllowEdit);
                SDGridHelper.SetEditModeOfDataGrids(grdActionIntroduced, bAllowEdit);
                SDGridHelper.SetEditModeOfDataGrids(grdActionPlaned, bAllowEdit);
                SDGridHelper.SetEditModeOfDataGrids(grdActionPrevention, bAllowEdit);

                // A new-item row at the bottom lets users add team members and actions only while
                // editing; None hides it in view mode.
                if(bAllowEdit) {
                    gridViewTeam.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
                    gridViewActionImmediate.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
                    gridViewActionIntroduced.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
                    gridViewActionPlaned.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
                    gridViewActionPrevention.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
                } else {
                    gridViewTeam.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
                    gridViewActionImmediate.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
                    gridViewActionIntroduced.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
                    gridViewActionPlaned.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
                    gridViewActionPrevention.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
                }

                SearchVisibility();

                if (bAllowEdit) {
                    // Entering edit mode resets IsModified, so ChangesUpdated only prompts for
                    // changes made after this point.
                    IsModified = false;
                    ptxtComplaintNumber.Focus();
                }
                else {
                    // In view mode, focus moves to the search field.
                    txtSuchfeld.Focus();
                }

                // Edit and Check are set again after SearchVisibility and the focus change, and
                // mbEditmode is recorded last.
                btnEdit.Enabled = !bAllowEdit;
                btnCheck.Enabled = bAllowEdit;
                mbEditmode = bAllowEdit;
            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// An empty complaint ID becomes "0" before CInt, and the team rows for that complaint are
        /// queried with "IdAuto" passed along. The grid is hidden while its data source is replaced
        /// and shown again afterwards.
        /// </summary>
        private void FillGridTeam(string sIdComplaint) {
            try {
                if (sIdComplaint == "") {
                    sIdComplaint = "0";
                }

                grdTeam.Visible = false;
                grdTeam.DataSource = mclsComplaint.Team.Query(DataHandler.CInt(sIdComplaint), "IdAuto", ZallaFen.ExHandler.enuExHandling.ConfirmError);
                grdTeam.Visible = true;

            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Loads all actions of the complaint with one query and splits them by IdActionType. Type
        /// 1 goes to the immediate grid, 2 to planned, 3 to introduced and 4 to prevention. Rows
        /// with any other type appear in no grid.
        /// </summary>
        private void FillGridActions(string sIdComplaint) {
            try {
                if (sIdComplaint == "") {
                    sIdComplaint = "0";
                }

                DataTable dt = mclsComplaint.Actions.Query(DataHandler.CInt(sIdComplaint), ZallaFen.ExHandler.enuExHandling.ConfirmError);

                // On MySQL connections, the table passes through Transform_MySqlTable before it is
                // filtered.
                if(mclsAppSettings.ConnectionType == ZallaFen.DBConnection.SDDBConnection.DBConnectionType.MySql)
                {
                    dt = SDTableHelper.Transform_MySqlTable(dt);
                }

                grdActionImmediate.Visible = false;
                grdActionImmediate.DataSource = SDTableHelper.Select(dt, "IdActionType=1");
                grdActionImmediate.Visible = true;
                // CheckColumnDBType runs on each grid's CompletelyProcessed column after that grid
                // has been rebound.
                AppRoutines.CheckColumnDBType(this.grdActionImmediate , "CompletelyProcessed");

                grdActionIntroduced.Visible = false;
                grdActionIntroduced.DataSource = SDTableHelper.Select(dt, "IdActionType=3");
                grdActionIntroduced.Visible = true;
                AppRoutines.CheckColumnDBType(this.grdActionIntroduced, "CompletelyProcessed");

                grdActionPlaned.Visible = false;
                grdActionPlaned.DataSource = SDTableHelper.Select(dt, "IdActionType=2");
                grdActionPlaned.Visible = true;
                AppRoutines.CheckColumnDBType(this.grdActionPlaned, "CompletelyProcessed");

                grdActionPrevention.Visible = false;
                grdActionPrevention.DataSource = SDTableHelper.Select(dt, "IdActionType=4");
                grdActionPrevention.Visible = true;
                AppRoutines.CheckColumnDBType(this.grdActionPrevention, "CompletelyProcessed");
            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Loads the file attachments linked to this complaint, matched by the complaint table
        /// name, the fixed field 'IdComplaint' and the ID as text, into the external documents
        /// grid.
        /// </summary>
        private void FillGridExternal(string sIdComplaint) {
            try {
                if (sIdComplaint == "") {
                    sIdComplaint = "0";
                }

                DataSet ds = new DataSet();
                // Single quotes are doubled before the ID is put into the SQL literal, so 12'3
                // becomes 12''3. A null ID passes the empty check and stays null, which
                // concatenates as empty text.
                string sSafeId = sIdComplaint == null ? null : sIdComplaint.Replace("'", "''");
                string sSQLSelect = FileAttachments.GetSqlSelect(false,mclsAppSettings.mDatabaseType) + " WHERE SourceTable='" + mclsComplaint.Tablename + "' AND SourceField='IdComplaint' AND SourceId='" + sSafeId + "'";
                SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSQLSelect).Fill(ds);

                grdExternalDocuments.Visible = false;
                // The grid binds to the first table the adapter filled.
                grdExternalDocuments.DataSource = ds.Tables[0];
                grdExternalDocuments.Visible = true;

            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the attachment grid's columns from scratch: ID, path and file name. When the
        /// DMS module is installed, it also adds a hidden IdState column, a status text column and
        /// a RowCellStyle handler. The layout saved for the user is restored last when automatic
        /// reloading is enabled.
        /// </summary>
        private void SetupGridExternal() {
            BandedGridColumn colIdState;
            StyleFormatCondition ruleAttachment;
            StyleFormatCondition ruleLockedAttachment;

            try {
                gridBandExternal.Columns.Clear();
                GridViewExternal.Columns.Clear();

                ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160, false));

                if (mclsAppSettings.IsDMSModulInstalled) {
                    colIdState = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30, false);
                    ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, colIdState);

                    // Rows with IdState 1 get the DMS edit colour and rows with IdState 2 the DMS
                    // locked colour. Both rules test the hidden IdState column, which is why it is
                    // added even though users do not see it.
                    ruleAttachment = ZallaFen.SDGridHelper.GetStyleFormatCondition(Color.Empty, FENTEVO.DMSFunctions.DMSEditColor);
                    ruleAttachment.Column = colIdState;
                    ruleAttachment.Condition = FormatConditionEnum.Equal;
                    ruleAttachment.Value1 = 1;
                    GridViewExternal.FormatConditions.Add(ruleAttachment);

                    ruleLockedAttachment = ZallaFen.SDGridHelper.GetStyleFormatCondition(Color.Empty, FENTEVO.DMSFunctions.DMSLockedColor);
                    ruleLockedAttachment.Column = colIdState;
                    ruleLockedAttachment.Condition = FormatConditionEnum.Equal;
                    ruleLockedAttachment.Value1 = 2;
                    GridViewExternal.FormatConditions.Add(ruleLockedAttachment);

                    ZallaFen.SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70, false));

                    GridViewExternal.RowCellStyle += GridViewExternal_RowCellStyle;
                }

                GridViewExternal.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand [] { gridBandExternal });

                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically) {
                    // The layout file is per grid, form and user: for user 5 it is
                    // AppPath\Layout\grdExternalDocuments_<form name>_5.xml.
                    string sLayoutXMLFile = AppSettings.AppPath + "\\Layout\\" + grdExternalDocuments.Name + "_" + this.Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(this.grdExternalDocuments, sLayoutXMLFile);
                }
            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the team grid: hidden IdAuto and IdComplaint columns, an employee lookup column
        /// and a Role column, then wires InitNewRow and reloads the saved layout if enabled.
        /// </summary>
        private void SetupGridTeam() {
       
            try {
                gridBandTeam.Columns.Clear();
                gridViewTeam.Columns.Clear();

                ZallaFen.SDGridHelper.AddGridColumn(gridViewTeam, gridBandTeam, AppRoutines.GetDefaultColumn("IdAuto", "ID", false, 30));
                ZallaFen.SDGridHelper.AddGridColumn(gridViewTeam, gridBandTeam, AppRoutines.GetDefaultColumn("IdComplaint", "Reklamation ID", false, 30));

                var colIdEmployee = AppRoutines.GetDefaultColumn("IdEmployee", "Mitarbeiter", true, 180);
                // The lookup stores the ID value and displays the Employee text from mdtEmployees,
                // using the table that field references at this moment. NullText "" shows a blank
                // cell for rows with no employee.
                RepositoryItemLookUpEdit rep_IdEmployee = new RepositoryItemLookUpEdit() {
                    Name = "rep_IdEmployee",
                    DataSource = mdtEmployees,
                    DisplayMember = "Employee", ValueMember = "ID", NullText = ""
                };
                // QueryPopUp goes to combX_QueryPopUp, which runs each time the employee list is
                // about to open.
                rep_IdEmployee.QueryPopUp += combX_QueryPopUp;
                colIdEmployee.ColumnEdit = rep_IdEmployee;

                ZallaFen.SDGridHelper.AddGridColumn(gridViewTeam, gridBandTeam, colIdEmployee);

                ZallaFen.SDGridHelper.AddGridColumn(gridViewTeam, gridBandTeam, AppRoutines.GetDefaultColumn("Role", "Rolle", true, 180));

                gridViewTeam.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand [] { gridBandTeam });

                gridViewTeam.InitNewRow += gridViewTeam_InitNewRow;

                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically) {
                    ReloadGridLayout(this.grdTeam);
                }
            }
            catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion
    }
    #endregion
}
