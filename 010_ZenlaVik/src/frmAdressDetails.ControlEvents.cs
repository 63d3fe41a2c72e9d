/*
 * Wires the address info center form's control events to the display, edit, picture and printing
 * routines that live elsewhere in this partial class. The selected value of cmbSelection is the
 * main switch: it picks which tree the form builds, which grid layout file is used, and whether
 * attachment, scanner and record-printing actions apply. The handlers share edit state with those
 * routines through fields such as mbEditmode, mbIsRunning, mbIgnoreAfterSelect and
 * mbHasUnsavedPicture. Picture handlers step mclsFileAttachments through the current contact's
 * picture records, keyed by mclsContacts. Most handlers pass exceptions to the application's
 * exception handler; a few drop them silently.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;

using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraScheduler;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Controls;
using ZenlaVik.Tables;
using ZallaFen;
using DevExpress.XtraWizard;
using ZallaFen.TableHandlers;
using ZenlaVik.frmWizards.Wizards;
using ZallaFen.RedemptionHelpers;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraNavBar;
using System.IO;
using FENTEVO;
using ZenlaVik.Helpers;

namespace ZenlaVik
{
    public partial class frmAdressDetails : DevExpress.XtraEditors.XtraForm
    {
        #region Control Events


        /// <summary>
        /// Sets up the form once it loads: caption, licence check, combo and tree configuration,
        /// context menus, bar icons and per-user customisation. Any exception in any of these steps
        /// goes to ShowException, so the form still opens with whatever setup had finished.
        /// </summary>
        private void frmAdressDetails_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The caption is built from the loaded address, so mclsAdress must already be set
                // when the form loads.
                this.Text = "Info Center: " + mclsAdress.CompanyName1;

                // When the licence handler returns false, Close is requested. The statements after
                // this block still run during this handler.
                if (!mclsAppSettings.DemoLicenceHandler("Adressen Infocenter"))
                {
                    Close();
                }

                // The selection combo gets its items here, before it is translated and before
                // ComboLocate below picks the start entry.
                SetupComboSelection();

                mclsAppSettings.TranslateSDCombiBoxColumns(this);

                // Default columns are generated before the start view is located, because locating
                // the combo entry fires cmbSelection_SelectedIndexChanged, which fills the tree.
                tvwDetails.HighlightSelectedNode = true;
                tvwDetails.GenerateDefaultColumns();

                cmbSelection.Focus();

                // Selecting SelectedComboValue loads the start view through the
                // SelectedIndexChanged handler. Focus moves to the tree only if that load produced
                // nodes; otherwise it stays on the combo.
                ScreenHandler.ComboLocate(cmbSelection, SelectedComboValue); //Startansicht laden.

                if (tvwDetails.Nodes.Count > 0)
                {
                    tvwDetails.Focus();
                }

                // The four lookup combos are given the same SizeCombo value of 85.
                pcbiIdAttentionTo.SizeCombo = 85;
                pcbiIdCountry.SizeCombo = 85;
                pcbiIdDepartment.SizeCombo = 85;
                pcbiIdSalutation.SizeCombo = 85;

                // The privacy tab is shown only when the privacy module is installed.
                TabPagePrivacy.PageVisible = mclsAppSettings.IsPrivacyModulInstalled;

                //Firmennamen 1/ 2 aus ini Datei holen
                lblCompanyName1.Text = mclsAppSettings.IniValues.AdressCompanyName1;
                lblCompanyName2.Text = mclsAppSettings.IniValues.AdressCompanyName2;

                //für Zeilenumbrüche im Memofeld 
                ptxtNotice.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;

                // Each grid or list gets its own menu from the shared factory. The boolean flags
                // differ per control, so grdDatas and grdSales receive differently configured
                // menus.
                grdDatas.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
                grdSales.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true);
                lvwPrivacyPermission.ContextMenuStrip = mclsAppSettings.ContextMenue("SDCheckedListBoxStandard");
                // Localizer.Active is a static DevExpress setting, so this localizer applies to
                // every DevExpress editor in the process, not just this form.
                DevExpress.XtraEditors.Controls.Localizer.Active = new SDLocalizer();

                // Runs after the menus are assigned so that it works on the menus just created.
                CorrectContextMenue();

                // The image list is attached to the bar manager before any ImageIndex is set,
                // because those indices refer to this list.
                barManagerAdditionalFunctions.Images = mclsAppSettings.ImageList16;
                barItemAnalyse.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 14);
                barItemPrint.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 45);
                barItemCharts.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 29);
                barItemQRCodeExport.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, "0132", true);
                barItemVCardExport.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, "0131", true);
                // The vCard import item shares the export item's icon.
                barItemImportVCard.ImageIndex = barItemVCardExport.ImageIndex;

                // Per-user customisation runs last, after all defaults above are in place.
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #region TreeNode

        /// <summary>
        /// Runs as a tree context menu opens. It first hides the attachment items, then shows them
        /// again only in the right case. The separator and the details item reappear only when the
        /// selection value is 20, a node is selected, and that node's NodeType equals
        /// cNodeTypeLinksAll. The release item also needs a focused grid row whose attachment
        /// record has a non-empty LockID.
        /// </summary>
        private void strip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                TreeListNode currentNode = tvwDetails.SelectedNode;

                ParamString parameter = new ParamString("");

                ContextMenuStrip menu = (ContextMenuStrip)sender;

                // The check matters because the same handler can serve menus that lack the
                // attachment items; indexing a missing key would return null.
                if (menu.Items.ContainsKey("mnu_ShowAttachment_Details"))
                {
                    menu.Items["Seperator2"].Visible = false;
                    menu.Items["mnu_ShowAttachment_Details"].Visible = false;
                    menu.Items["mnu_FreeAttachment"].Visible = false;
                }

                if (DataHandler.CInt(cmbSelection.SelectedValue) == 20 && currentNode != null)
                {
                    // The node's Tag is read as a parameter string, and its NodeType entry decides
                    // which items appear. A node without a Tag throws here, and ShowException
                    // handles it.
                    parameter.String = currentNode.Tag.ToString();

                    if (Convert.ToInt32(parameter.GetValue("NodeType")) == cNodeTypeLinksAll)
                    {
                        if (menu.Items.ContainsKey("mnu_ShowAttachment_Details"))
                        {
                            menu.Items["Seperator2"].Visible = true;
                            menu.Items["mnu_ShowAttachment_Details"].Visible = true;

                            // The attachment record is read fresh from the database on each
                            // opening, so the release item reflects the lock state at that moment.
                            if (this.CurrentRowIndex != -1)
                            {
                                string idAuto = GridView1.GetFocusedRowCellValue("IdAuto").ToString();
                                Tables.FileAttachments clsFileAttachments = new Tables.FileAttachments(mclsAppSettings.Connection);
                                clsFileAttachments.Read(idAuto, ExHandler.enuExHandling.DlgError);

                                if (!string.IsNullOrEmpty(DataHandler.CString(clsFileAttachments.LockID)))
                                {
                                    menu.Items["mnu_FreeAttachment"].Visible = true;
                                }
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

        #endregion

        #region ContextMenu

        /// <summary>
        /// Passing null to DetailsDisplay reloads the details for the current tree selection. The
        /// refresh, release and cancel paths all use this same call.
        /// </summary>
        private void mnu_Refresh_Click(object sender, EventArgs e)
        {
            DetailsDisplay(null);
        }

        private void mnu_ShowAttachment_Details_Click(object sender, EventArgs e)
        {
            DisplayExternalFileDetails();
        }

        /// <summary>
        /// Reads the focused row's attachment by IdAuto and hands it, with the DMS settings and the
        /// module-installed flag, to FreeExternalFile. It then redraws the details so the row's
        /// state colour updates. With no focused row, nothing happens.
        /// </summary>
        private void mnu_FreeAttachment_Click(object sender, EventArgs e)
        {
            if (this.CurrentRowIndex != -1)
            {
                string idAuto = GridView1.GetFocusedRowCellValue("IdAuto").ToString();
                Tables.FileAttachments clsFileAttachments = new Tables.FileAttachments(mclsAppSettings.Connection);
                clsFileAttachments.Read(idAuto, ExHandler.enuExHandling.DlgError);

                DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings), clsFileAttachments,mclsAppSettings.IsDMSModulInstalled);

                DetailsDisplay(null);
            }
        }

        #region Gridview

        /// <summary>
        /// Saves the grdDatas layout to a file per grid, selection value, form and user. For
        /// example, with AppPath C:\App, selection 3 and user 7, the path is
        /// C:\App\Layout\grdDatas_3_frmAdressDetails_7.xml. Each selection view therefore keeps its
        /// own layout.
        /// </summary>
        private void saveLayoutItem_Click(object sender, EventArgs e)
        {
            try
            {
                String layout = AppSettings.AppPath + @"\Layout\" + this.grdDatas.Name + "_" + DataHandler.CInt(this.cmbSelection.SelectedValue).ToString() + "_" + this.grdDatas.FindForm().Name.ToString() +"_"+mclsAppSettings.UserId + ".xml";
                AppRoutines.SaveGridLayout(this.grdDatas, layout);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void restoreLayoutItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds the path the same way as the save handler, so a restore finds the file
                // that was saved for the current selection and user.
                String layout = AppSettings.AppPath + @"\Layout\" + this.grdDatas.Name + "_" + DataHandler.CInt(this.cmbSelection.SelectedValue).ToString() + "_" + this.grdDatas.FindForm().Name.ToString() +"_"+mclsAppSettings.UserId + ".xml";
                AppRoutines.ReloadGridLayout(this.grdDatas, "", layout);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void deleteLayoutItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same path as save and restore. If no file exists there, nothing is
                // deleted and no error is raised.
                String layout = AppSettings.AppPath + @"\Layout\" + this.grdDatas.Name + "_" + DataHandler.CInt(this.cmbSelection.SelectedValue).ToString() + "_" + this.grdDatas.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";

                if (File.Exists(layout))
                    File.Delete(layout);

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #endregion

        #region gridSales
        /// <summary>
        /// Custom-draws the value cells of the sales grid as bars, leaving the Monthname column to
        /// normal drawing. Only row handles 0 to 11 are drawn this way, so at most twelve rows are
        /// custom-drawn. Any further row, and group rows with negative handles, draw normally.
        /// e.Handled takes DrawBar's return value, so a false result falls back to default
        /// painting.
        /// </summary>
        private void GridViewSales_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName != "Monthname" && e.RowHandle < 12)
            {
                e.Handled = DrawBar(e.Bounds, e.RowHandle, e.Column, DataHandler.CDouble(e.CellValue), e.Graphics, e.Appearance.Font);
            }
        }

        #endregion      

        #region Form

        /// <summary>
        /// Handles form-level shortcuts; KeyPreview must be on for these to see keys meant for
        /// child controls. Ctrl+T dials the number in whichever phone field has focus. Escape
        /// cancels editing or closes the form. Ctrl+F searches the tree or filters the grid. F10
        /// goes to the window handler. Any exception is swallowed.
        /// </summary>
        private void frmAdressDetails_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.T && e.Control)
                {
                    // Only one control can hold focus, so at most one of these four blocks dials.
                    if (ptxtPhoneBusiness.Focused)
                    {
                        e.Handled = true;
                        MakeCall(ptxtPhoneBusiness.Text);
                    }

                    if (ptxtCellPhoneBusiness.Focused)
                    {
                        e.Handled = true;
                        MakeCall(ptxtCellPhoneBusiness.Text);
                    }

                    if (ptxtPhonePrivat.Focused)
                    {
                        e.Handled = true;
                        MakeCall(ptxtPhonePrivat.Text);
                    }

                    if (ptxtCellPhonePrivat.Focused)
                    {
                        e.Handled = true;
                        MakeCall(ptxtCellPhonePrivat.Text);
                    }
                }

                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;

                    // CancelEdit returns whether the cancel succeeded. Edit mode is switched off
                    // only then; otherwise the form stays in edit mode. The Cancel button follows
                    // the same rule.
                    if (mbEditmode)
                    {
                        DetailsSwitchEditMode(!CancelEdit());
                    }
                    else
                    {
                        Close();
                    }
                }
                
                #region F-Suche

                if (e.Control && e.KeyCode == Keys.F)
                {
                    // The tree takes priority over the grid. If the tree lacks focus and grdDatas
                    // is hidden, Ctrl+F is left unhandled.
                    if (tvwDetails.Focused)
                    {
                        ScreenHandler.SearchList(tvwDetails, "");
                        e.Handled = true;
                    }
                    else if (grdDatas.Visible == true)
                    {
                        SDGridHelper.FilterSearch(grdDatas);
                        e.Handled = true;
                    }

                }

                #endregion

                #region Schnellstart

                // Checking !e.Handled keeps F10 from being passed on once an earlier branch has
                // taken the key.
                if (e.KeyCode == Keys.F10 && !e.Handled)
                {
                    AppRoutines.WindowHandler(e, mclsAppSettings);
                }

                #endregion
            }
            catch
            {
            }
        }

        private void frmAdressDetails_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "infocenteradressen.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Keeps the detail frame maximised whenever the detail panel changes size.
        /// </summary>
        private void pnlDetails_Resize(object sender, System.EventArgs e)
        {
            DetailframeMaximize();
        }

        private void pchkUseCompanyAdress_Click(object sender, System.EventArgs e)
        {
            try
            {
                //Adressbearbeitungsfelder für Kunden öffnen
                if (!(sender as Control).Focused)
                {
                    return;
                }

                AdressSetEditMode(true);
            }
            catch
            {
            }
        }

        #endregion

        #region cmbSelection
        /// <summary>
        /// Rebuilds the tree for the newly chosen view before reloading the details, so
        /// DetailsDisplay works against the new tree. It then returns focus to the tree. Exceptions
        /// are dropped.
        /// </summary>
        private void cmbSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                DisplayTreeview(); 
                DetailsDisplay(null);

                tvwDetails.Focus();


            }
            catch
            {
            }
        }
        #endregion
        #endregion
        #region GridView Events

        /// <summary>
        /// Colours only the rows that are selected or focused, by their IdState. State 1 uses the
        /// DMS edit colour and state 2 the locked colour. Other states, and rows that are neither
        /// selected nor focused, keep the default appearance.
        /// </summary>
        private void GridViewExternal_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            AdvBandedGridView view = sender as AdvBandedGridView;
            if (view.GetDataRow(e.RowHandle) != null)
            {
                DataRow dr = view.GetDataRow(e.RowHandle);

                // The column check lets this view serve data sources that have no IdState column
                // without throwing.
                if (dr.Table.Columns.Contains("IdState"))
                {
                    switch (DataHandler.CInt(dr["IdState"]))
                    {
                        case 1:
                            if (view.IsRowSelected(e.RowHandle) || view.FocusedRowHandle == e.RowHandle)
                            {
                                e.Appearance.BackColor = DMSFunctions.DMSEditColor;
                            }
                            break;
                        case 2:
                            if (view.IsRowSelected(e.RowHandle) || view.FocusedRowHandle == e.RowHandle)
                            {
                                e.Appearance.BackColor = DMSFunctions.DMSLockedColor;
                            }
                            break;
                    }
                }
            }
        }

        #endregion


        #region Splitter
        /// <summary>
        /// Places the detail panel right of the splitter, overlapping it by 2 pixels, and sizes it
        /// to the form width minus the splitter's right edge minus 8. For example, a splitter at
        /// Left 200 with Width 4 gives panel Left 202; with a form Width of 1000 the panel Width is
        /// 1000 - (204 + 8) = 788.
        /// </summary>
        private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            try
            {
                pnlDetails.Left = splitter1.Left + splitter1.Width - 2;
                pnlDetails.Width = Width - (splitter1.Right + 8);
            }
            catch
            {
            }
        }
        #endregion
        #region Details
        /// <summary>
        /// Closing is cancelled whenever CancelEdit reports that pending edits could not be
        /// dropped.
        /// </summary>
        private void frmAdressDetails_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !CancelEdit();
        }

        private void frmAdressDetails_Resize(object sender, System.EventArgs e)
        {
            tvwDetails.Focus();
        }

        private void grdDatas_DoubleClick(object sender, System.EventArgs e)
        {
            DetailsEdit(false, false, false);
        }

        /// <summary>
        /// Double-clicking the tree opens the editor only when the selection value is 0; in other
        /// views it does nothing.
        /// </summary>
        private void tvwDetails_DoubleClick(object sender, EventArgs e)
        {
            if (DataHandler.CInt(cmbSelection.SelectedValue) == 0)
            {
                DetailsEdit(false);
            }
        }

        private void tvwDetails_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
        }

        /// <summary>
        /// While mbIgnoreAfterSelect is set, focus changes do not trigger a details reload, which
        /// lets other code move the tree focus without redrawing.
        /// </summary>
        private void tvwDetails_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            if (!mbIgnoreAfterSelect)
            {
                DetailsDisplay(null);
            }
        }

        private void btnNew_Click(object sender, System.EventArgs e)
        {
            DetailsEdit(true);
        }

        /// <summary>
        /// The scanner path applies only when the selection value is 20.
        /// </summary>
        private void btnScanner_Click(object sender, System.EventArgs e)
        {
            if (DataHandler.CInt(cmbSelection.SelectedValue) == 20)
            {
                DetailsEdit(true, true, false);
            }
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            DetailsEdit(false, false, true);
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            DetailsDelete();
        }

        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            DetailsUpdate();
        }


        /// <summary>
        /// While mbIsRunning is set, the first press only clears that flag and returns, without
        /// cancelling edits or closing. A later press then follows the Escape rules.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (mbIsRunning)
            {
                mbIsRunning = false;
                return;
            }

            if (mbEditmode)
            {
                DetailsSwitchEditMode(!CancelEdit());
            }
            else
            {
                Close();

            }
        }

        /// <summary>
        /// Opens the recurrence dialog for the focused document row. The document type comes from
        /// the current selection, and IdDoc and IdCompany come from the row. The document is read
        /// with the distinct-sums setting from the ini values. The dialog opens modally and is
        /// disposed afterwards. If no recurrences exist, a message is shown instead.
        /// </summary>
        private void btnRecurrenceDetails_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.CurrentRowIndex != -1)
                {
                    int docType = CSelectedIndex2DocType();
                    string idDoc = GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                    string idCompany = GridView1.GetFocusedRowCellValue("IdCompany").ToString();

                    ZenlaVik.Tables.DocsMerchandise objdoc = new DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(idCompany), docType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    objdoc.Read(idDoc, ExHandler.enuExHandling.DlgError);

                    if (objdoc.Recurrences.Count() > 0)
                    {
                        frmDocsMerchandise_Recurrences frmRecurrence = new frmDocsMerchandise_Recurrences(mclsAppSettings, objdoc); 
                        frmRecurrence.ShowDialog();
                        frmRecurrence.Dispose();
                    }
                    else
                    {
                        mclsAppSettings.DisplayMessage("Es wurden noch keine Termine geplant !");
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        #endregion

        #region Tab_CentralData

        /// <summary>
        /// Runs only when a contact is loaded, it can be updated, and the box is now checked. A
        /// contact in Update mode is saved first. If automatic Outlook sync is off, a successful
        /// save is followed by DetailsEdit(false) and an explicit sync; if it is on, this handler
        /// does nothing more after saving. In any other edit mode the contact syncs directly.
        /// Exceptions go to HandleInternalException instead of a dialog.
        /// </summary>
        private void pchkIsOutlookSynchron_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Boolean synced = false;

                if (!mclsContacts.IsNothing && mclsContacts.IsUpdateable && pchkIsOutlookSynchron.Checked)
                {
                    if (mclsContacts.EditMode == TableHandler.enuEditModes.Update)
                    {
                        synced = DetailsUpdate();

                        if (!mclsAppSettings.IniValues.AdressAutoOutlookSync)
                        {
                            if (synced)
                            {
                                DetailsEdit(false);
                                synced = this.SynchronizeContact(this.RedHelper, mclsContacts, true, false, mclsAppSettings.IniValues.AdressDefaultOutlookSyncAccount, mclsAppSettings.IniValues.AdressDefaultOutlookSyncFolder);

                                if (synced)
                                {
                                    // The box is set to checked again after a successful sync.
                                    // Since it was already checked, this does not raise the event
                                    // a second time.
                                    pchkIsOutlookSynchron.Checked = true;

                                }
                            }
                        }
                    }
                    else
                    {
                        synced = this.SynchronizeContact(this.RedHelper, mclsContacts, true, false, mclsAppSettings.IniValues.AdressDefaultOutlookSyncAccount, mclsAppSettings.IniValues.AdressDefaultOutlookSyncFolder);
                        if (synced)
                        {
                            pchkIsOutlookSynchron.Checked = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        #endregion

        #region Tab_Pictures

        /// <summary>
        /// Lets the user pick an image file, which becomes a new, still unsaved picture record for
        /// the loaded contact. The path returned by CheckPath_FileAttachment, not the raw dialog
        /// path, is shown and stored. Cancelling the dialog leaves everything unchanged.
        /// </summary>
        private void cmdAddPicture_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (mclsContacts.IsNothing)
                {
                    return;
                }

                openFileDialog1.Title = "Bild hinzufügen";
                openFileDialog1.Filter = "Grafikdateien (*.gif;*.bmp;*.jpg)|*.gif;*.bmp;*.jpg";

                openFileDialog1.AddExtension = true;
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.FileName = "";

                if (openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                string path = mclsAppSettings.CheckPath_FileAttachment(openFileDialog1.FileName);

                // Image.FromFile keeps the file open for as long as the image exists.
                psPictureBox1.Image = Image.FromFile(path);

                ptxtPictureDescription.Text = "";
                lblPicturePath.Text = path;

                // Add starts a new attachment record. mbHasUnsavedPicture then marks that
                // PictureSave still has to store it.
                mclsFileAttachments.Add();

                DisplayPictureIndex();

                mbHasUnsavedPicture = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.DlgError);
            }
        }

        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            try
            {
                ScreenHandler.SelectFirstControl(xtraTabControl1);
                // The first picture is loaded only when the images tab opens and
                // mbRefreshPictureTab is set, so tab switches do not reload pictures needlessly.
                if (xtraTabControl1.SelectedTabPage == TabPageImages && this.mbRefreshPictureTab)
                {
                    MoveToFirstPicture();
                }
            }
            catch
            {
            }
        }

        private void cmdSavePicture_Click(object sender, System.EventArgs e)
        {
            PictureSave(null);
        }

        /// <summary>
        /// Deletes the current picture after the user confirms with its path shown, then moves to
        /// the next picture of the same contact. Nothing is deleted when no contact or picture is
        /// loaded, or when the attachment is in Update mode.
        /// </summary>
        private void cmdRemovePicture_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (mclsContacts.IsNothing)
                {
                    return;
                }
                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == TableHandler.enuEditModes.Update)
                {
                    return;
                }
                if (mclsAppSettings.ExHandler.DlgQuestion(ZallaFen.ExHandler.enuMsgNoPs.NoPsMsg_00_003, lblPicturePath.Text, "", false) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }

                mclsFileAttachments.Delete(false);
                // The deleted record's IdAuto is the starting point, so DownNext lands on the
                // picture that followed it. The search is limited to Picture records of this
                // contact's table and id.
                mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto), mclsContacts.Tablename, "Picture", mclsContacts.IdAuto.ToString(), TableHandler.enuMoveDirections.DownNext);

                DisplayPicture();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.DlgError);
            }
        }

        private void chkFitToPicture_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFitToPicture.Checked)
            {
                // Normal shows the image unscaled from the top-left corner, and any part larger
                // than the box is clipped.
                psPictureBox1.ImageSizeMode = PictureBoxSizeMode.StretchImage;
            }
            else
            {
                psPictureBox1.ImageSizeMode = PictureBoxSizeMode.Normal;
            }
        }

        private void cmdPreviousPicture_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (mclsContacts.IsNothing)
                {
                    return;
                }

                // With no current picture, or while the attachment is in Update mode, browsing
                // starts from id 0 and jumps to the last picture. Otherwise it steps back from the
                // current IdAuto. The next-picture handler mirrors this with First and DownNext.
                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == TableHandler.enuEditModes.Update)
                {
                    mclsFileAttachments.Locate(0, mclsContacts.Tablename, "Picture", mclsContacts.IdAuto.ToString(), TableHandler.enuMoveDirections.Last, ExHandler.enuExHandling.DlgError);
                }
                else
                {
                    mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto), mclsContacts.Tablename, "Picture", mclsContacts.IdAuto.ToString(), TableHandler.enuMoveDirections.UpPrevious, ExHandler.enuExHandling.DlgError);
                }
                DisplayPicture();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void cmdNextPicture_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (mclsContacts.IsNothing)
                {
                    return;
                }

                if (mclsFileAttachments.IsNothing || mclsFileAttachments.EditMode == TableHandler.enuEditModes.Update)
                {
                    mclsFileAttachments.Locate(0, mclsContacts.Tablename, "Picture", mclsContacts.IdAuto.ToString(), TableHandler.enuMoveDirections.First, ExHandler.enuExHandling.DlgError);
                }
                else
                {
                    mclsFileAttachments.Locate(Convert.ToInt32(mclsFileAttachments.IdAuto), mclsContacts.Tablename, "Picture", mclsContacts.IdAuto.ToString(), TableHandler.enuMoveDirections.DownNext, ExHandler.enuExHandling.DlgError);
                }
                DisplayPicture();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion
        #region BarItems

        private void barItemPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // When the selection value is 25, the records themselves are printed; all other views
            // print the analysis.
            if (DataHandler.CInt(this.cmbSelection.SelectedValue) == 25)
            {
                this.PrintRecords(true);
            }
            else
            {
                this.PrintAnalysis();

            }
        }

        private void barItemAnalyse_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.PrintAnalysis();
        }

        private void barItemCharts_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.DisplayCharts();
        }

        private void barItemImportVCard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ImportAdressDetail();
        }

        private void barItemVCardExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ExportAdressDetail();
        }

        private void barItemQRCodeExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ExportAdressDetailQRCode();
        }
        #endregion
    }

}
