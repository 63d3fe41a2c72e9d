/*
 * Builds and maintains the four complaint-action grids (immediate, planned, introduced,
 * prevention) and handles the external-file and picture attachments of a complaint.
 * SetupGridAction clears one grid's band and view, adds the same set of columns through AddColumn,
 * and registers the column editors with the grid control. Only after that can ReloadGridLayout
 * read those editors back from the control. Layout files are stored per grid, per form and per
 * user, at the path built by GetGridPath. The attachment methods read the focused row's IdAuto or
 * the current complaint id, call AppRoutines to open, link or edit files, and then refresh the
 * external grid through FillGridExternal.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using ZallaFen.Controls;
using SDImages;
using SDControls;
using ZallaFen;
using FENTEVO;
using FENTEVO.Tables;

namespace ZenlaVik
{
    public partial class frmComplaint : DevExpress.XtraEditors.XtraForm
    {
        #region Grid Actions

        #region Select Servies Grid Layout

        /// <summary>
        /// Rebuilds the columns of the grid that matches aType. Every action type gets the same
        /// column set: three ID columns, position, description, an employee lookup, three date
        /// columns and a done checkbox. The band and the view are cleared first, so the grid can be
        /// built from scratch. The repository items are registered only after all columns are
        /// added, and the saved layout is reloaded only after that, because ReloadGridLayout
        /// rebuilds editors from the items it finds on the grid control. An enum value not listed
        /// falls to default: nothing is cleared, AddColumn adds nothing, and no editors or handlers
        /// are attached.
        /// </summary>
        private void SetupGridAction(ZenlaVik.Tables.Complaint_Action.ComplaintActionType aType)
        {
            try
            {
                switch (aType)
                {
                    case ZenlaVik.Tables.Complaint_Action.ComplaintActionType.Immediate:
                        gridBandActionImmediate.Columns.Clear();
                        gridViewActionImmediate.Columns.Clear();
                        break;

                    case ZenlaVik.Tables.Complaint_Action.ComplaintActionType.Planed:
                        gridBandActionPlaned.Columns.Clear();
                        gridViewActionPlaned.Columns.Clear();
                        break;

                    case ZenlaVik.Tables.Complaint_Action.ComplaintActionType.Introduced:
                        gridBandActionIntroduced.Columns.Clear();
                        gridViewActionIntroduced.Columns.Clear();
                        break;

                    case ZenlaVik.Tables.Complaint_Action.ComplaintActionType.Prevention:
                        gridBandActionPrevention.Columns.Clear();
                        gridViewActionPrevention.Columns.Clear();
                        break;

                    default:
                        break;
                }

                // These first three columns pass false where the visible columns further down pass
                // true. They hold the row key, the parent complaint key and the action type, which
                // gridViewAction_InitNewRow can fill for new rows.
                AddColumn(AppRoutines.GetDefaultColumn("IdAuto", "ID", false, 40, false), aType);
                AddColumn(AppRoutines.GetDefaultColumn("IdComplaint", "Reklamation ID", false, 40, false), aType);
                AddColumn(AppRoutines.GetDefaultColumn("IdActionType", "Maßnahme Type", false, 40, false), aType);
                AddColumn(AppRoutines.GetDefaultColumn("PosNr", "Position", true, 60, false), aType);
                AddColumn(AppRoutines.GetDefaultColumn("Description", "Massnahme", true, 250, false), aType);

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colX;

                colX = AppRoutines.GetDefaultColumn("IdEmployee", "Mitarbeiter", true, 180, false);
                // The lookup stores the employee "ID" in the cell and shows the "Employee" text
                // from mdtEmployees. NullText "" makes an unassigned row show an empty cell
                // instead of a placeholder.
                DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit combX = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                // The name must keep the "rep_<FieldName>" form, because ReloadGridLayout splits
                // it at '_' and uses the second part to find the column again. For example,
                // "rep_IdEmployee" becomes "IdEmployee".
                combX.Name = "rep_IdEmployee";
                combX.DataSource = mdtEmployees;
                combX.DisplayMember = "Employee";
                combX.ValueMember = "ID";
                combX.NullText = "";
                combX.QueryPopUp += new CancelEventHandler(combX_QueryPopUp);
                colX.ColumnEdit = combX;
                AddColumn(colX, aType);

                colX = AppRoutines.GetDefaultColumn("StartDate", "Beginn", true, 80, false);
                DevExpress.XtraEditors.Repository.RepositoryItemDateEdit datX = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
                datX.Name = "rep_StartDate";
                // All three date columns share the same day.month.year format and mask, so entry
                // and display look the same in every date cell.
                AssigneDateEditDefaultValues(datX);
                colX.ColumnEdit = datX;
                AddColumn(colX, aType);

                colX = AppRoutines.GetDefaultColumn("EndDate", "bis wann", true, 80, false);
                DevExpress.XtraEditors.Repository.RepositoryItemDateEdit datX2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
                datX2.Name = "rep_EndDate";
                AssigneDateEditDefaultValues(datX2);
                colX.ColumnEdit = datX2;
                AddColumn(colX, aType);

                colX = AppRoutines.GetDefaultColumn("ImplementedDate", "erledigt am", true, 80, false);
                DevExpress.XtraEditors.Repository.RepositoryItemDateEdit datX3 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
                datX3.Name = "rep_ImplementedDate";
                AssigneDateEditDefaultValues(datX3);
                colX.ColumnEdit = datX3;
                AddColumn(colX, aType);

                // This column is built by SDGridHelper, not by AppRoutines.GetDefaultColumn, and
                // its width is overridden below.
                colX = SDGridHelper.GetBandedGridColumn("CompletelyProcessed", "Erledigt", 20);
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit labX = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                labX.Name = "rep_CompletelyProcessed";
                // Checked and unchecked states are shown as two images from the 16-pixel image
                // list instead of a standard check box. AllowGrayed false limits the cell to two
                // states, so a null value gets no third look.
                labX.PictureChecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, (int)ImageList16.CheckOK);
                labX.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, (int)ImageList16.CheckCancel);
                labX.AllowGrayed = false;
                labX.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style14;
                colX.ColumnEdit = labX;
                // The column is sized to the icon plus a 2-pixel margin. With 16-pixel images, the
                // column is 18 pixels wide.
                colX.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                AddColumn(colX, aType);

                switch (aType)
                {
                    case ZenlaVik.Tables.Complaint_Action.ComplaintActionType.Immediate:

                        // The editors must belong to this grid control's RepositoryItems.
                        // ReloadGridLayout iterates this collection, so the order in which they
                        // are added here is the order in which their names are read there.
                        grdActionImmediate.RepositoryItems.Add(combX);
                        grdActionImmediate.RepositoryItems.Add(datX);
                        grdActionImmediate.RepositoryItems.Add(datX2);
                        grdActionImmediate.RepositoryItems.Add(datX3);
                        grdActionImmediate.RepositoryItems.Add(labX);

                        // The band is attached to the view only after it holds its columns. Each
                        // call adds the band again and subscribes InitNewRow again, so this setup
                        // is meant to run once per action type.
                        this.gridViewActionImmediate.Bands.AddRange(new SDGridBand[] { this.gridBandActionImmediate });
                        // The saved layout is applied only when the ini setting asks for it.
                        // Otherwise the column widths and visibility set above stay in effect.
                        if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                        {
                            ReloadGridLayout(grdActionImmediate);
                        }

                        this.gridViewActionImmediate.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(gridViewAction_InitNewRow);
                        break;

                    case ZenlaVik.Tables.Complaint_Action.ComplaintActionType.Planed:

                        grdActionPlaned.RepositoryItems.Add(combX);
                        grdActionPlaned.RepositoryItems.Add(datX);
                        grdActionPlaned.RepositoryItems.Add(datX2);
                        grdActionPlaned.RepositoryItems.Add(datX3);
                        grdActionPlaned.RepositoryItems.Add(labX);

                        this.gridViewActionPlaned.Bands.AddRange(new SDGridBand[] { this.gridBandActionPlaned });
                        if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                        {
                            ReloadGridLayout(grdActionPlaned);
                        }

                        this.gridViewActionPlaned.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(gridViewAction_InitNewRow);
                        break;

                    case ZenlaVik.Tables.Complaint_Action.ComplaintActionType.Introduced:

                        grdActionIntroduced.RepositoryItems.Add(combX);
                        grdActionIntroduced.RepositoryItems.Add(datX);
                        grdActionIntroduced.RepositoryItems.Add(datX2);
                        grdActionIntroduced.RepositoryItems.Add(datX3);
                        grdActionIntroduced.RepositoryItems.Add(labX);

                        this.gridViewActionIntroduced.Bands.AddRange(new SDGridBand[] { this.gridBandActionIntroduced });
                        if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                        {
                            ReloadGridLayout(grdActionIntroduced);
                        }

                        this.gridViewActionIntroduced.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(gridViewAction_InitNewRow);
                        break;

                    case ZenlaVik.Tables.Complaint_Action.ComplaintActionType.Prevention:

                        grdActionPrevention.RepositoryItems.Add(combX);
                        grdActionPrevention.RepositoryItems.Add(datX);
                        grdActionPrevention.RepositoryItems.Add(datX2);
                        grdActionPrevention.RepositoryItems.Add(datX3);
                        grdActionPrevention.RepositoryItems.Add(labX);

                        this.gridViewActionPrevention.Bands.AddRange(new SDGridBand[] { this.gridBandActionPrevention });
                        if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                        {
                            ReloadGridLayout(grdActionPrevention);
                        }

                        this.gridViewActionPrevention.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(gridViewAction_InitNewRow);
                        break;

                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Sends a column to both the band and the view of the grid that matches aType. A banded
        /// column has to be in both to be shown under its band and to be known to the view for
        /// lookups by field name. Unknown types are ignored.
        /// </summary>
        private void AddColumn(DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colX, ZenlaVik.Tables.Complaint_Action.ComplaintActionType aType)
        {
            switch (aType)
            {
                case ZenlaVik.Tables.Complaint_Action.ComplaintActionType.Immediate:

                    gridBandActionImmediate.Columns.Add(colX);
                    gridViewActionImmediate.Columns.Add(colX);
                    break;

                case ZenlaVik.Tables.Complaint_Action.ComplaintActionType.Planed:

                    gridBandActionPlaned.Columns.Add(colX);
                    gridViewActionPlaned.Columns.Add(colX);
                    break;

                case ZenlaVik.Tables.Complaint_Action.ComplaintActionType.Introduced:

                    gridBandActionIntroduced.Columns.Add(colX);
                    gridViewActionIntroduced.Columns.Add(colX);
                    break;

                case ZenlaVik.Tables.Complaint_Action.ComplaintActionType.Prevention:

                    gridBandActionPrevention.Columns.Add(colX);
                    gridViewActionPrevention.Columns.Add(colX);
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region Access Grid Layout

        /// <summary>
        /// Builds the layout file name from the grid name, the form name and the user id, so each
        /// user keeps separate layouts per grid and form. For example, grid grdActionPlaned on
        /// frmComplaint for user 12 gives AppPath + "\Layout\grdActionPlaned_frmComplaint_12.xml".
        /// </summary>
        private string GetGridPath(DevExpress.XtraGrid.GridControl grd)
        {
            return AppSettings.AppPath + "\\Layout\\" + grd.Name + "_" + this.Name.ToString() + "_" + mclsAppSettings.UserId.ToString() + ".xml";
        }

        /// <summary>
        /// Does nothing when no saved layout exists, so it can be called whether or not a layout
        /// was ever saved.
        /// </summary>
        private void DeleteGridLayout(DevExpress.XtraGrid.GridControl grd)
        {
            string sFile = GetGridPath(grd);
            if (System.IO.File.Exists(sFile))
                System.IO.File.Delete(sFile);
        }

        /// <summary>
        /// Uses the same path as ReloadGridLayout, so a layout saved here is the one restored on
        /// the next reload.
        /// </summary>
        private void SaveGridLayout(DevExpress.XtraGrid.GridControl grd)
        {
            string sFile = GetGridPath(grd);
            AppRoutines.SaveGridLayout(grd, sFile);
        }

        /// <summary>
        /// Restores the saved layout, then rebuilds the column editors that the restore may have
        /// detached. Editor names are recorded before the restore, because the rebuild finds each
        /// column by the field name held in the editor name. When no layout file exists, nothing
        /// changes. Any failure is reported with a message saying the table layout must be
        /// recreated, and it is not rethrown, so the form keeps running with whatever layout was
        /// applied.
        /// </summary>
        private void ReloadGridLayout(DevExpress.XtraGrid.GridControl grd)
        {
            string sFile = "";
            try
            {
                bool bHasRepoItems = false;
                ArrayList colList = new ArrayList();

                // Collects field names in registration order. For example, "rep_StartDate" gives
                // "StartDate". A name with no '_' would make index 1 throw, which ends up in the
                // catch below.
                if (grd.RepositoryItems.Count > 0)
                {
                    bHasRepoItems = true;
                    for (int i = 0; i < grd.RepositoryItems.Count; i++)
                    {
                        colList.Add(grd.RepositoryItems[i].Name.Split('_')[1]);
                    }
                }

                sFile = GetGridPath(grd);
                if (System.IO.File.Exists(sFile))
                {
                    // The false argument is passed through to AppRoutines.RestoreGridLayout
                    // unchanged.
                    AppRoutines.RestoreGridLayout(grd, sFile, false);

                    if (bHasRepoItems)
                    {
                        // Each pass looks at the item at index 0, removes it and appends a rebuilt
                        // editor at the end. This walks the original items front to back, with
                        // colList[i] naming the column of the item now at the front. The item type
                        // decides which kind of editor is rebuilt.
                        for (int i = 0; i < grd.RepositoryItems.Count; i++)
                        {
                            string sName = grd.RepositoryItems[0].GetType().Name;

                            switch (sName)
                            {
                                case "RepositoryItemTextEdit":

                                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit xTextBox = (DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(xTextBox);

                                    // The column is looked up by field name on the banded view. If
                                    // a layout no longer contains that column, the editor is
                                    // dropped and nothing replaces it.
                                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colEdit = ((AdvBandedGridView)grd.DefaultView).Columns[colList[i].ToString()];
                                    if (colEdit != null)
                                    {
                                        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edit = grd.RepositoryItems.Add("TextEdit") as DevExpress.XtraEditors.Repository.RepositoryItemTextEdit;
                                        edit.Name = "rep_" + colList[i].ToString();
                                        // ExportMode.Value makes exports write the underlying cell
                                        // value rather than the displayed text.
                                        edit.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
                                        colEdit.ColumnEdit = edit;
                                        grd.RepositoryItems.Add(edit);
                                    }
                                    break;

                                case "RepositoryItemDateEdit":

                                    DevExpress.XtraEditors.Repository.RepositoryItemDateEdit datEdit = (DevExpress.XtraEditors.Repository.RepositoryItemDateEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(datEdit);

                                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colEdit2 = ((AdvBandedGridView)grd.DefaultView).Columns[colList[i].ToString()];
                                    if (colEdit2 != null)
                                    {
                                        DevExpress.XtraEditors.Repository.RepositoryItemDateEdit edit = grd.RepositoryItems.Add("DateEdit") as DevExpress.XtraEditors.Repository.RepositoryItemDateEdit;
                                        edit.Name = "rep_" + colList[i].ToString();
                                        edit.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
                                        // Rebuilt date editors get the same format and mask as in
                                        // SetupGridAction, so a reload does not change how dates
                                        // are shown.
                                        AssigneDateEditDefaultValues(edit);
                                        colEdit2.ColumnEdit = edit;
                                        grd.RepositoryItems.Add(edit);
                                    }
                                    break;

                                case "RepositoryItemLookUpEdit":

                                    DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit cmbEdit = (DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(cmbEdit);

                                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colEdit3 = ((AdvBandedGridView)grd.DefaultView).Columns[colList[i].ToString()];
                                    if (colEdit3 != null)
                                    {
                                        DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit edit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                                        edit.Name = "rep_" + colList[i].ToString();
                                        edit.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
                                        colEdit3.ColumnEdit = edit;

                                        // The lookup's data binding is restored by name. Only
                                        // rep_IdEmployee gets mdtEmployees, Employee/ID and the
                                        // popup handler again. Any other lookup comes back with no
                                        // data source.
                                        switch (edit.Name)
                                        {
                                            case "rep_IdEmployee":

                                                edit.Name = "rep_IdEmployee";
                                                edit.DataSource = mdtEmployees;
                                                edit.DisplayMember = "Employee";
                                                edit.ValueMember = "ID";
                                                edit.NullText = "";
                                                edit.QueryPopUp += new CancelEventHandler(combX_QueryPopUp);
                                                break;

                                            default:
                                                break;
                                        }
                                        grd.RepositoryItems.Add(edit);
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The German text tells the user that added columns require the table layout to be
                // recreated. The caught message is appended after a line break.
                System.Exception exNew = new System.Exception("Durch die Erweiterung an Spalten muss das Tabellenlayout neu erstellt werden!" + Environment.NewLine + ex.Message, ex.InnerException);
                mclsAppSettings.ExHandler.ShowException(exNew);
            }
        }

        /// <summary>
        /// Gives a date editor a fixed two-digit day, two-digit month and four-digit year format
        /// with dots, for display, editing and the input mask. BeginUpdate and EndUpdate group the
        /// property changes into one update. Vista display and time editing are switched off, so
        /// the editor shows only the date part and no time.
        /// </summary>
        private void AssigneDateEditDefaultValues(DevExpress.XtraEditors.Repository.RepositoryItemDateEdit datX)
        {
            string sFormat = "dd.MM.yyyy";

            datX.BeginUpdate();
            datX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            datX.DisplayFormat.FormatString = sFormat;

            datX.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            datX.EditFormat.FormatString = sFormat;
            datX.EditMask = sFormat;
            // The mask uses the current thread culture for parsing, while the format string itself
            // stays fixed regardless of culture.
            datX.Mask.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            datX.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            datX.Mask.EditMask = sFormat;
            datX.Mask.UseMaskAsDisplayFormat = true;

            datX.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            datX.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
            datX.EndUpdate();
        }

        #endregion

        #endregion

        #region Grid External

        /// <summary>
        /// Opens the attachment in the focused external row, for viewing or for editing depending
        /// on bEdit. The row's IdAuto is read into mclsComplaint.FileAttachments first, because
        /// EditExternalFile works on that loaded record. A value of -1 in CurrentRowExternal means
        /// no row is focused, and then nothing happens.
        /// </summary>
        private void DisplayExternalFile(bool bEdit)
        {
            try
            {
                if (CurrentRowExternal != -1)
                {
                    string sId = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    mclsComplaint.FileAttachments.Read(sId);
                    AppRoutines.EditExternalFile(mclsAppSettings, mclsComplaint.FileAttachments, mclsAppSettings.IsDMSModulInstalled, bEdit);

                    // The grid is reloaded only when the DMS module is installed. In that setup,
                    // editing can change the stored attachment data that the grid shows.
                    if (mclsAppSettings.IsDMSModulInstalled)
                        FillGridExternal(mclsComplaint.IdComplaint.ToString());
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Shows the details dialog for the focused attachment. The OK flag is read before Dispose,
        /// and the grid is refreshed only when the user confirmed, so a cancelled dialog leaves the
        /// grid as it was.
        /// </summary>
        private void DisplayExternalFileDetails()
        {
            try
            {
                if (CurrentRowExternal != -1)
                {
                    string sId = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    mclsComplaint.FileAttachments.Read(sId);

                    bool bOK = false;
                    frmFileAttachments_Details frmDetails = new frmFileAttachments_Details(AppRoutines.GetDMSSettings(mclsAppSettings), mclsComplaint.FileAttachments);
                    frmDetails.ShowDialog();
                    bOK = frmDetails.mbOkClicked;
                    frmDetails.Dispose();

                    if (bOK)
                        FillGridExternal(mclsComplaint.IdComplaint.ToString());
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Lets the user pick one or more files and links each one to the current complaint under
        /// the "IdComplaint" key. An id of "0" skips the whole step. One FileAttachments instance
        /// on the app connection is reused for every file, and the grid is reloaded once after the
        /// last file. An exception stops the remaining files and skips the refresh.
        /// </summary>
        private void LinkExternalFiles()
        {
            try
            {
                string sId = GetCurrentIdComplaint();
                if (sId != "0")
                {
                    openFileDialog1.Title = "Externe Datei";
                    openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
                    openFileDialog1.CheckFileExists = true;
                    openFileDialog1.Multiselect = true;
                    // The file name is cleared so the dialog does not preselect the file from the
                    // last use of the shared openFileDialog1.
                    openFileDialog1.FileName = "";

                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        ZenlaVik.Tables.FileAttachments clsFileAttach = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);
                        for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
                        {
                            AppRoutines.LinkExternalFile(mclsAppSettings, clsFileAttach, openFileDialog1.FileNames[i], mclsComplaint.Tablename, "IdComplaint", sId, "Complaint");
                        }
                        FillGridExternal(sId);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Same linking as LinkExternalFiles, but the files come from the scanner. The license
        /// check for document management runs first and returns early when it fails. An empty scan
        /// list links nothing and leaves the grid as it is.
        /// </summary>
        private void LinkFromScanner()
        {
            try
            {
                if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
                    return;

                string sId = GetCurrentIdComplaint();
                if (sId != "0")
                {
                    List<SDScanner.ScanFile> files = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);

                    if (files.Count > 0)
                    {
                        ZenlaVik.Tables.FileAttachments clsFileAttach = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);
                        for (int i = 0; i < files.Count; i++)
                        {
                            AppRoutines.LinkExternalFile(mclsAppSettings, clsFileAttach, files[i], mclsComplaint.Tablename, "IdComplaint", sId, "Complaint");
                        }
                        FillGridExternal(sId);
                    }
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region Event: Picture

        /// <summary>
        /// Loads a picture file into the preview, clears the description, shows the path, adds a
        /// new attachment record and marks the picture as unsaved. Nothing is stored here;
        /// PictureSave, through cmdSavePicture, does that later. When mclsArticles has no data, the
        /// handler returns before any dialog is shown.
        /// </summary>
        private void cmdAddPicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (mclsArticles.IsNothing)
                    return;

                openFileDialog1.Title = "Bild hinzufügen";
                openFileDialog1.Filter = "Grafikdateien (*.gif;*.bmp;*.jpg)|*.gif;*.bmp;*.jpg";
                // The dialog accepts only gif, bmp and jpg files. AddExtension appends an
                // extension when the user types a name without one.
                openFileDialog1.AddExtension = true;
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.FileName = "";

                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                    return;

                // The path returned by CheckPath_FileAttachment, not the picked name, is the one
                // loaded, shown and later saved. This keeps the preview and the label in sync.
                string sPath = mclsAppSettings.CheckPath_FileAttachment(openFileDialog1.FileName);
                // Image.FromFile keeps the file open for as long as the image is alive, so the
                // picked file stays locked while it is shown.
                psPictureBox1.Image = Image.FromFile(sPath);
                ptxtPictureDescription.Text = "";
                lblPicturePath.Text = sPath;
                mclsComplaint.FileAttachments.Add();
                DisplayPictureIndex();

                // This flag tells the rest of the form that a new picture has not been written
                // yet.
                mbHasUnsavedPicture = true;
            }
            catch (Exception ex)
            {
                // Errors here go through HandleException with the All mode, not through
                // ShowException like the grid methods.
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.All);
            }
        }

        /// <summary>
        /// Switches the preview's size mode between 1 when checked and 0 when unchecked.
        /// </summary>
        private void chkFitToPicture_CheckedChanged(object sender, EventArgs e)
        {

            if (chkFitToPicture.Checked == true)
            {
                psPictureBox1.ImageSizeMode = 1;
            }
            else
            {
                psPictureBox1.ImageSizeMode = 0;
            }
        }

        private void cmdSavePicture_Click(object sender, EventArgs e)
        {
            PictureSave();
        }

        #endregion
    }
}
