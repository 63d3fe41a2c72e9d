/*
 * A Windows form for browsing and editing VAT-setting records one at a time. Each record has an
 * ID, a short text, a long text and five VAT choices picked from combo boxes. The record itself,
 * its edit mode and its persistence all live in mclsAppSettings.VATSettings; the form keeps only
 * the current record ID in sVATSettingsID and one extra modified flag. Buttons and keys route into
 * the Record* methods, which first settle pending changes through CancelEdit or ChangesUpdated,
 * then call VATSettings and redraw through RecordDisplay. SwitchEditMode flips between browse
 * state and edit state, and closing the form runs CancelEdit, which can stop the close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace ZenlaVik
{
    /// <summary>
    /// Zusammenfassung für frmVATSettings.
    /// </summary>
    public class frmVATSettings : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shared application object that supplies the VATSettings table handler, the exception
        /// handler, translations and form setup used throughout this form.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// ID of the record last displayed or saved, as text; it is empty while a new record is
        /// being appended. It anchors MoveNext/MovePrevious and is the ID RecordAdd tries to reuse.
        /// </summary>
        private string sVATSettingsID = "";
        /// <summary>
        /// Extra modified flag written through IsModified; it is ORed with the screen handler's own
        /// change detection.
        /// </summary>
        private bool mbEditFlag = false;
        #region private SimpleButtons
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnPrevious;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCopy;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        #endregion private SimpleButtons
        private Label lblId;
        private ZallaFen.Controls.IO.SDTextBox ptxtId;
        /// <summary>
        /// Panel holding every data control; SwitchEditMode makes its contents editable or
        /// read-only as a whole.
        /// </summary>
        private Panel pnlDatas;
        private Label label1;
        private ZallaFen.Controls.IO.SDTextBox ptxtShortText;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescription;
        private Label lblDescriptionLine1;
        /// <summary>
        /// The five VAT combo boxes are filled with the same list in the Load handler and bound to
        /// the VATSetting1..5 fields.
        /// </summary>
        private ZallaFen.Controls.IO.SDComboBox pcmbVAT5;
        private Label lblVat5;
        private ZallaFen.Controls.IO.SDComboBox pcmbVAT4;
        private Label lblVat4;
        private ZallaFen.Controls.IO.SDComboBox pcmbVAT3;
        private Label lblVat3;
        private ZallaFen.Controls.IO.SDComboBox pcmbVAT2;
        private Label lblVat2;
        private ZallaFen.Controls.IO.SDComboBox pcmbVAT1;
        private Label lblVAT1;
        private ImageList imageList1;

        /// <summary>
        /// SetFormValues runs before the controls exist and SetupForm after InitializeComponent, so
        /// SetupForm receives a form whose controls are already created.
        /// </summary>
        public frmVATSettings(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();

            mclsAppSettings.SetupForm(this);
        }

        /// <summary>
        /// True if either the flag or the screen handler reports a change. The setter only writes
        /// the flag, so assigning false cannot hide a change the screen handler still detects.
        /// </summary>
        private bool IsModified
        {
            get { return mbEditFlag || ZallaFen.ScreenHandler.IsModified(this); }
            set { mbEditFlag = value; }
        }

        /// <summary>
        /// Replaces the default XtraForm border painter with the ZallaFen painter, passing the
        /// global default font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Starts a new record: pending edits are settled first, a new row is added, an ID is
        /// chosen, and the form enters edit mode with the modified flag reset.
        /// </summary>
        private void RecordAdd()
        {
            try
            {
                // CancelEdit returns false when the user cancels the save prompt or a save fails;
                // the add is then abandoned and the current record stays as it was.
                if (CancelEdit() == false)
                {
                    return;
                }
                SwitchEditMode(false);

                mclsAppSettings.VATSettings.Add();
                // The last shown ID is reused only if it passes CheckId and no record with it
                // exists. For example, if record "12" is shown, it exists, so NextFreeId(9999)
                // supplies the ID instead.
                if (mclsAppSettings.VATSettings.CheckId(sVATSettingsID, ZallaFen.ExHandler.enuExHandling.Raise) && (!mclsAppSettings.VATSettings.Exists(sVATSettingsID, ZallaFen.ExHandler.enuExHandling.Raise)))
                {
                    mclsAppSettings.VATSettings.ID = sVATSettingsID;
                }
                else
                {
                    mclsAppSettings.VATSettings.ID = mclsAppSettings.VATSettings.NextFreeId(9999);
                }
                RecordDisplay();

                SwitchEditMode(true);
                // Resetting the flag after display means values written by RecordDisplay do not
                // count as user changes.
                IsModified = false;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Form values are written back here, before base disposal, while the form and its
            // controls still exist.
            mclsAppSettings.SetIniFormValues(this);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns true when the current state may be left. If the record is not updateable, it
        /// returns true and does nothing else. Yes saves and returns the save result, No discards,
        /// and any other answer returns false so editing continues.
        /// </summary>
        private bool CancelEdit()
        {
            bool bCancel = true;
            try
            {
                if (mclsAppSettings.VATSettings.IsUpdateable)
                {
                    if (IsModified)
                    {
                        switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case DialogResult.Yes:
                                bCancel = RecordUpdate();
                                break;
                            case DialogResult.No:
                                bCancel = true;
                                break;
                            default:
                                bCancel = false;
                                break;
                        }
                    }
                    if (bCancel)
                    {
                        // An unsaved appended record is cleared from the screen so its
                        // half-entered values are not left showing in browse mode.
                        if (mclsAppSettings.VATSettings.EditMode == ZallaFen.TableHandler.enuEditModes.Append)
                        {
                            FormClear();
                        }
                        mclsAppSettings.VATSettings.CancelUpdate();
                        SwitchEditMode(false);
                    }
                }
                return bCancel;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                // On an exception it returns whatever bCancel held at that point: true unless the
                // prompt was cancelled or the save failed.
                return bCancel;
            }
        }

        /// <summary>
        /// Returns true when nothing needs saving: there is no record, it is not updateable, or it
        /// is in Edit mode and unmodified. An Append record always triggers the prompt, even when
        /// untouched. Only a Yes answer followed by a successful save returns true.
        /// </summary>
        private bool ChangesUpdated()
        {
            try
            {
                if (mclsAppSettings.VATSettings.IsNothing || (!mclsAppSettings.VATSettings.IsUpdateable))
                {
                    return true;
                }
                if ((!mclsAppSettings.VATSettings.IsModified) && (mclsAppSettings.VATSettings.EditMode == ZallaFen.TableHandler.enuEditModes.Edit))
                {
                    return true;
                }
                if (mclsAppSettings.ExHandler.DlgFirstSaveChanges() == DialogResult.Yes)
                {
                    return RecordUpdate();
                }
                else { return false; }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return false;
            }
        }

        /// <summary>
        /// Drops any pending update, marks that no record is loaded, blanks all controls and
        /// returns to browse mode; any exception is swallowed.
        /// </summary>
        private void FormClear()
        {
            try
            {
                mclsAppSettings.VATSettings.CancelUpdate();
                mclsAppSettings.VATSettings.IsNothing = true;
                ZallaFen.ScreenHandler.ControlClear(this);
                FormDisplayTitle();
                SwitchEditMode(false);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Builds the title from the translated text. With a loaded record whose ID is 7 in Edit
        /// mode, the result is the translated text plus " [7]". In Append mode the brackets stay
        /// empty, and with no record there are no brackets at all.
        /// </summary>
        private void FormDisplayTitle()
        {
            string sTitel = mclsAppSettings.Translate("Steuerart");
            if (mclsAppSettings.VATSettings.IsNothing == false)
            {
                sTitel += " [";
                if (mclsAppSettings.VATSettings.EditMode != ZallaFen.TableHandler.enuEditModes.Append)
                {
                    sTitel += mclsAppSettings.VATSettings.ID.ToString();
                }
                sTitel += "]";
            }
            this.Text = sTitel;
        }

        /// <summary>
        /// If no record is loaded, the record for sVATSettingsID is reloaded first, with errors
        /// discarded. Pending changes must then be resolved. The screen is cleared only when
        /// Delete(true) reports success.
        /// </summary>
        private void RecordDelete()
        {
            try
            {
                if (mclsAppSettings.VATSettings.IsNothing)
                {
                    ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling.Discard);
                }
                if (ChangesUpdated() == false)
                {
                    return;
                }

                if (mclsAppSettings.VATSettings.Delete(true))
                {
                    FormClear();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Uses the same reload and pending-change steps as RecordDelete, then opens the current
        /// record for editing and resets the flag so only later screen changes count.
        /// </summary>
        private void RecordEdit()
        {
            try
            {
                if (mclsAppSettings.VATSettings.IsNothing)
                {
                    ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling.Discard);
                }
                if (ChangesUpdated() == false)
                {
                    return;
                }
                SwitchEditMode(false);

                mclsAppSettings.VATSettings.Edit();

                SwitchEditMode(true);
                IsModified = false;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Asks for a target ID, copies the current record to it and then shows the copy. The form
        /// stays in browse mode afterwards; when the dialog is not confirmed, nothing further
        /// happens.
        /// </summary>
        private void RecordCopy()
        {
            try
            {
                if (mclsAppSettings.VATSettings.IsNothing)
                {
                    ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling.Discard);
                }
                if (ChangesUpdated() == false)
                {
                    return;
                }
                SwitchEditMode(false);

                ZallaFen.InputBoxResult e = AppSettings.DialogCopyRecord();
                if (e.OK)
                {
                    mclsAppSettings.VATSettings.Copy(e.Text);
                    ReadAndDisplayRecord(e.Text, ZallaFen.ExHandler.enuExHandling.Discard);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Read is always called with Discard. iOnEx decides only how an exception that reaches
        /// this catch is handled, and such a case returns false. RecordDisplay's own result is not
        /// checked.
        /// </summary>
        private bool ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsAppSettings.VATSettings.Read(sVATSettingsID, ZallaFen.ExHandler.enuExHandling.Discard);
                RecordDisplay();
                mclsAppSettings.VATSettings.IsNothing = false;
                return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Same as the other overload but reads the given ID. RecordDisplay then sets
        /// sVATSettingsID from the record that was read, so navigation continues from the copy.
        /// </summary>
        private bool ReadAndDisplayRecord(string id, ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsAppSettings.VATSettings.Read(id, ZallaFen.ExHandler.enuExHandling.Discard);
                RecordDisplay();
                mclsAppSettings.VATSettings.IsNothing = false;
                return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Syncs sVATSettingsID with the record, then sets the title, fills the controls and writes
        /// the ID box. The ID box is written after DisplayAtForm, so in Append mode it shows the
        /// proposed ID even though sVATSettingsID is empty.
        /// </summary>
        private bool RecordDisplay()
        {
            try
            {
                ptxtId.Focus();
                if (mclsAppSettings.VATSettings.EditMode == ZallaFen.TableHandler.enuEditModes.Append)
                {
                    sVATSettingsID = "";
                }
                else
                {
                    sVATSettingsID = mclsAppSettings.VATSettings.ID.ToString();
                }
                FormDisplayTitle();

                mclsAppSettings.VATSettings.DisplayAtForm(this);
                ptxtId.Text = mclsAppSettings.VATSettings.ID.ToString();
                mclsAppSettings.VATSettings.IsNothing = false;
                return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return false;
            }
        }

        /// <summary>
        /// In edit state only Check and Cancel are enabled among the buttons it sets; in browse
        /// state Check is disabled and the navigation, New, Edit and Delete buttons are enabled.
        /// Cancel is always on because it either cancels or closes. btnCopy is not touched here.
        /// </summary>
        private void SwitchEditMode(bool bAllowEdit)
        {
            try
            {
                btnCancel.Enabled = true;
                btnCheck.Enabled = bAllowEdit;
                btnEdit.Enabled = !bAllowEdit;
                btnNew.Enabled = !bAllowEdit;
                btnNext.Enabled = !bAllowEdit;
                btnPrevious.Enabled = !bAllowEdit;
                btnDelete.Enabled = !bAllowEdit;

                ZallaFen.ScreenHandler.SetEditMode(this.pnlDatas, bAllowEdit);

                if (bAllowEdit)
                {
                    ptxtId.Focus();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// In Append mode the ID is taken from the text box, so a proposed ID can be overwritten
        /// before saving; in other modes the box is not read back. If CheckInput or the save
        /// throws, the record stays in edit state and the method returns false.
        /// </summary>
        private bool RecordUpdate()
        {
            try
            {
                if (mclsAppSettings.VATSettings.EditMode == ZallaFen.TableHandler.enuEditModes.Append)
                {
                    mclsAppSettings.VATSettings.ID = ptxtId.Text;
                }
                ZallaFen.ScreenHandler.CheckInput(this);

                mclsAppSettings.VATSettings.AcceptFromForm(this);
                mclsAppSettings.VATSettings.Update();

                // The title is built before CancelUpdate, while the edit mode still reflects the
                // saved record.
                FormDisplayTitle();
                sVATSettingsID = mclsAppSettings.VATSettings.ID.ToString();
                mclsAppSettings.VATSettings.CancelUpdate();

                SwitchEditMode(false);
                return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return false;
            }
        }

        /// <summary>
        /// The handler first sets up the table handler, then fills the five combo lists, and the
        /// form starts in browse state with no record loaded.
        /// </summary>
        private void frmVATSettings_Load(object sender, System.EventArgs e)
        {
            try
            {
                mclsAppSettings.VATSettings.SetupForm(this);
                mclsAppSettings.FillListVAT(pcmbVAT1);
                mclsAppSettings.FillListVAT(pcmbVAT2);
                mclsAppSettings.FillListVAT(pcmbVAT3);
                mclsAppSettings.FillListVAT(pcmbVAT4);
                mclsAppSettings.FillListVAT(pcmbVAT5);

                SwitchEditMode(false);
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void frmVATSettings_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is vetoed whenever CancelEdit returns false; the table check runs only after
            // the close is accepted.
            e.Cancel = !CancelEdit();
            if( !e.Cancel)
                mclsAppSettings.CheckVatSettingsTable(true, null);
        }

        private void frmVATSettings_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "Stammdaten_Steuerarten.htm");
            // Marking the event handled stops help processing from going any further after the
            // form's own help page is shown.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// KeyPreview is set, so this handler sees keys before the focused control does; any
        /// exception here is swallowed.
        /// </summary>
        private void frmVATSettings_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if(e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    if (mclsAppSettings.VATSettings.IsUpdateable)
                    {
                        CancelEdit();
                    }
                    else
                    {
                        Close();
                    }
                }
                // Return saves, except in the multi-line description, where it must remain a line
                // break.
                if (e.KeyCode == Keys.Return && ptxtDescription.Focused == false)
                {
                    e.Handled = true;
                    if (mclsAppSettings.VATSettings.IsUpdateable)
                    {
                        RecordUpdate();
                    }
                }

                if ((e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Up))
                {
                    // Arrow navigation happens only outside editing, so in edit mode the arrows
                    // still move the caret within fields.
                    if (mclsAppSettings.VATSettings.EditMode == ZallaFen.TableHandler.enuEditModes.NoEdit)
                    {
                        e.Handled = true;
                        if (mclsAppSettings.VATSettings.MovePrevious(sVATSettingsID, ZallaFen.ExHandler.enuExHandling.MsgRestoreBack))
                        {
                            RecordDisplay();
                        }
                    }
                }

                if ((e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Down))
                {
                    if (mclsAppSettings.VATSettings.EditMode == ZallaFen.TableHandler.enuEditModes.NoEdit)
                    {
                        e.Handled = true;
                        if (mclsAppSettings.VATSettings.MoveNext(sVATSettingsID, ZallaFen.ExHandler.enuExHandling.MsgRestoreBack))
                        {
                            RecordDisplay();
                        }
                    }
                }

                // Every key, handled or not, is also passed to the shared window key handling.
                AppRoutines.WindowHandler(e, mclsAppSettings);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves to the record after sVATSettingsID and redraws only when the move succeeds; the
        /// button is disabled while editing.
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            if (mclsAppSettings.VATSettings.MoveNext(sVATSettingsID, ZallaFen.ExHandler.enuExHandling.MsgRestoreBack))
            {
                RecordDisplay();
            }
        }

        private void btnPrevious_Click(object sender, System.EventArgs e)
        {
            if (mclsAppSettings.VATSettings.MovePrevious(sVATSettingsID, ZallaFen.ExHandler.enuExHandling.MsgRestoreBack))
            {
                RecordDisplay();
            }
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            RecordDelete();
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            RecordEdit();
        }

        private void btnNew_Click(object sender, System.EventArgs e)
        {
            RecordAdd();
        }

        /// <summary>
        /// Mirrors Escape: it cancels while a record is updateable and closes the form otherwise.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (mclsAppSettings.VATSettings.IsUpdateable)
            {
                CancelEdit();
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// The save result is ignored here; on failure the form simply stays in edit state.
        /// </summary>
        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            RecordUpdate();
        }

        private void btnCopy_Click(object sender, System.EventArgs e)
        {
            RecordCopy();
        }

        #region Auto-generiert
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf mit dem Code-Editor nicht geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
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
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.lblId = new System.Windows.Forms.Label();
            this.ptxtId = new ZallaFen.Controls.IO.SDTextBox();
            this.pnlDatas = new System.Windows.Forms.Panel();
            this.pcmbVAT5 = new ZallaFen.Controls.IO.SDComboBox();
            this.lblVat5 = new System.Windows.Forms.Label();
            this.pcmbVAT4 = new ZallaFen.Controls.IO.SDComboBox();
            this.lblVat4 = new System.Windows.Forms.Label();
            this.pcmbVAT3 = new ZallaFen.Controls.IO.SDComboBox();
            this.lblVat3 = new System.Windows.Forms.Label();
            this.pcmbVAT2 = new ZallaFen.Controls.IO.SDComboBox();
            this.lblVat2 = new System.Windows.Forms.Label();
            this.pcmbVAT1 = new ZallaFen.Controls.IO.SDComboBox();
            this.lblVAT1 = new System.Windows.Forms.Label();
            this.ptxtDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.lblDescriptionLine1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ptxtShortText = new ZallaFen.Controls.IO.SDTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).BeginInit();
            this.pnlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtShortText.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(283, 204);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Löschen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnDelete.SuperTip = superToolTip1;
            this.btnDelete.TabIndex = 867;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(363, 203);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 864;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.Location = new System.Drawing.Point(81, 203);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "nächster Datensatz";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnNext.SuperTip = superToolTip3;
            this.btnNext.TabIndex = 863;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrevious.Location = new System.Drawing.Point(36, 203);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "vorheriger Datensatz";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnPrevious.SuperTip = superToolTip4;
            this.btnPrevious.TabIndex = 862;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(146, 204);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Neu";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnNew.SuperTip = superToolTip5;
            this.btnNew.TabIndex = 861;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(192, 204);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Bearbeiten";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnEdit.SuperTip = superToolTip6;
            this.btnEdit.TabIndex = 860;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(409, 203);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Abbrechen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnCancel.SuperTip = superToolTip7;
            this.btnCancel.TabIndex = 858;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopy.Location = new System.Drawing.Point(237, 204);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "Kopieren";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnCopy.SuperTip = superToolTip8;
            this.btnCopy.TabIndex = 868;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // lblId
            // 
            this.lblId.Location = new System.Drawing.Point(11, 9);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(61, 17);
            this.lblId.TabIndex = 27;
            this.lblId.Text = "ID";
            // 
            // ptxtId
            // 
            this.ptxtId.DataField = "ID";
            this.ptxtId.Location = new System.Drawing.Point(10, 29);
            this.ptxtId.MaxLength = 15;
            this.ptxtId.Name = "ptxtId";
            this.ptxtId.Properties.MaxLength = 15;
            this.ptxtId.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtId.Size = new System.Drawing.Size(127, 20);
            this.ptxtId.TabIndex = 2;
            this.ptxtId.TypeCode = 0;
            this.ptxtId.UseParentFont = true;
            // 
            // pnlDatas
            // 
            this.pnlDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDatas.Controls.Add(this.pcmbVAT5);
            this.pnlDatas.Controls.Add(this.lblVat5);
            this.pnlDatas.Controls.Add(this.pcmbVAT4);
            this.pnlDatas.Controls.Add(this.lblVat4);
            this.pnlDatas.Controls.Add(this.pcmbVAT3);
            this.pnlDatas.Controls.Add(this.lblVat3);
            this.pnlDatas.Controls.Add(this.pcmbVAT2);
            this.pnlDatas.Controls.Add(this.lblVat2);
            this.pnlDatas.Controls.Add(this.pcmbVAT1);
            this.pnlDatas.Controls.Add(this.lblVAT1);
            this.pnlDatas.Controls.Add(this.ptxtDescription);
            this.pnlDatas.Controls.Add(this.lblDescriptionLine1);
            this.pnlDatas.Controls.Add(this.label1);
            this.pnlDatas.Controls.Add(this.ptxtShortText);
            this.pnlDatas.Controls.Add(this.lblId);
            this.pnlDatas.Controls.Add(this.ptxtId);
            this.pnlDatas.Location = new System.Drawing.Point(4, 2);
            this.pnlDatas.Name = "pnlDatas";
            this.pnlDatas.Size = new System.Drawing.Size(453, 195);
            this.pnlDatas.TabIndex = 869;
            // 
            // pcmbVAT5
            // 
            this.pcmbVAT5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbVAT5.DataField = "VATSetting5";
            this.pcmbVAT5.DataSource = null;
            this.pcmbVAT5.DisplayMember = "";
            this.pcmbVAT5.EditValueAsSelected = false;
            this.pcmbVAT5.Location = new System.Drawing.Point(396, 135);
            this.pcmbVAT5.MaxLength = 15;
            this.pcmbVAT5.Name = "pcmbVAT5";
            this.pcmbVAT5.Properties.MaxLength = 15;
            this.pcmbVAT5.ReadOnly = false;
            this.pcmbVAT5.Size = new System.Drawing.Size(47, 20);
            this.pcmbVAT5.TabIndex = 40;
            this.pcmbVAT5.TypeCode = 0;
            this.pcmbVAT5.UseParentFont = true;
            this.pcmbVAT5.ValueMember = "";
            // 
            // lblVat5
            // 
            this.lblVat5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVat5.Location = new System.Drawing.Point(308, 138);
            this.lblVat5.Name = "lblVat5";
            this.lblVat5.Size = new System.Drawing.Size(88, 18);
            this.lblVat5.TabIndex = 41;
            this.lblVat5.Text = "MWST Satz 5";
            // 
            // pcmbVAT4
            // 
            this.pcmbVAT4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbVAT4.DataField = "VATSetting4";
            this.pcmbVAT4.DataSource = null;
            this.pcmbVAT4.DisplayMember = "";
            this.pcmbVAT4.EditValueAsSelected = false;
            this.pcmbVAT4.Location = new System.Drawing.Point(246, 160);
            this.pcmbVAT4.MaxLength = 15;
            this.pcmbVAT4.Name = "pcmbVAT4";
            this.pcmbVAT4.Properties.MaxLength = 15;
            this.pcmbVAT4.ReadOnly = false;
            this.pcmbVAT4.Size = new System.Drawing.Size(47, 20);
            this.pcmbVAT4.TabIndex = 38;
            this.pcmbVAT4.TypeCode = 0;
            this.pcmbVAT4.UseParentFont = true;
            this.pcmbVAT4.ValueMember = "";
            // 
            // lblVat4
            // 
            this.lblVat4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVat4.Location = new System.Drawing.Point(158, 163);
            this.lblVat4.Name = "lblVat4";
            this.lblVat4.Size = new System.Drawing.Size(88, 18);
            this.lblVat4.TabIndex = 39;
            this.lblVat4.Text = "MWST Satz 4";
            // 
            // pcmbVAT3
            // 
            this.pcmbVAT3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbVAT3.DataField = "VATSetting3";
            this.pcmbVAT3.DataSource = null;
            this.pcmbVAT3.DisplayMember = "";
            this.pcmbVAT3.EditValueAsSelected = false;
            this.pcmbVAT3.Location = new System.Drawing.Point(246, 135);
            this.pcmbVAT3.MaxLength = 15;
            this.pcmbVAT3.Name = "pcmbVAT3";
            this.pcmbVAT3.Properties.MaxLength = 15;
            this.pcmbVAT3.ReadOnly = false;
            this.pcmbVAT3.Size = new System.Drawing.Size(47, 20);
            this.pcmbVAT3.TabIndex = 36;
            this.pcmbVAT3.TypeCode = 0;
            this.pcmbVAT3.UseParentFont = true;
            this.pcmbVAT3.ValueMember = "";
            // 
            // lblVat3
            // 
            this.lblVat3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVat3.Location = new System.Drawing.Point(158, 138);
            this.lblVat3.Name = "lblVat3";
            this.lblVat3.Size = new System.Drawing.Size(88, 18);
            this.lblVat3.TabIndex = 37;
            this.lblVat3.Text = "MWST Satz 3";
            // 
            // pcmbVAT2
            // 
            this.pcmbVAT2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbVAT2.DataField = "VATSetting2";
            this.pcmbVAT2.DataSource = null;
            this.pcmbVAT2.DisplayMember = "";
            this.pcmbVAT2.EditValueAsSelected = false;
            this.pcmbVAT2.Location = new System.Drawing.Point(99, 160);
            this.pcmbVAT2.MaxLength = 15;
            this.pcmbVAT2.Name = "pcmbVAT2";
            this.pcmbVAT2.Properties.MaxLength = 15;
            this.pcmbVAT2.ReadOnly = false;
            this.pcmbVAT2.Size = new System.Drawing.Size(47, 20);
            this.pcmbVAT2.TabIndex = 34;
            this.pcmbVAT2.TypeCode = 0;
            this.pcmbVAT2.UseParentFont = true;
            this.pcmbVAT2.ValueMember = "";
            // 
            // lblVat2
            // 
            this.lblVat2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVat2.Location = new System.Drawing.Point(11, 163);
            this.lblVat2.Name = "lblVat2";
            this.lblVat2.Size = new System.Drawing.Size(88, 18);
            this.lblVat2.TabIndex = 35;
            this.lblVat2.Text = "MWST Satz 2";
            // 
            // pcmbVAT1
            // 
            this.pcmbVAT1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbVAT1.DataField = "VATSetting1";
            this.pcmbVAT1.DataSource = null;
            this.pcmbVAT1.DisplayMember = "";
            this.pcmbVAT1.EditValueAsSelected = false;
            this.pcmbVAT1.Location = new System.Drawing.Point(99, 135);
            this.pcmbVAT1.MaxLength = 15;
            this.pcmbVAT1.Name = "pcmbVAT1";
            this.pcmbVAT1.Properties.MaxLength = 15;
            this.pcmbVAT1.ReadOnly = false;
            this.pcmbVAT1.Size = new System.Drawing.Size(47, 20);
            this.pcmbVAT1.TabIndex = 32;
            this.pcmbVAT1.TypeCode = 0;
            this.pcmbVAT1.UseParentFont = true;
            this.pcmbVAT1.ValueMember = "";
            // 
            // lblVAT1
            // 
            this.lblVAT1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVAT1.Location = new System.Drawing.Point(11, 138);
            this.lblVAT1.Name = "lblVAT1";
            this.lblVAT1.Size = new System.Drawing.Size(88, 18);
            this.lblVAT1.TabIndex = 33;
            this.lblVAT1.Text = "MWST Satz 1";
            // 
            // ptxtDescription
            // 
            this.ptxtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescription.AutoScrollBar = true;
            this.ptxtDescription.DataField = "Description";
            this.ptxtDescription.Location = new System.Drawing.Point(10, 73);
            this.ptxtDescription.MaxLength = 0;
            this.ptxtDescription.Name = "ptxtDescription";
            this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtDescription.Size = new System.Drawing.Size(435, 50);
            this.ptxtDescription.TabIndex = 31;
            this.ptxtDescription.TypeCode = 0;
            this.ptxtDescription.UseParentFont = true;
            // 
            // lblDescriptionLine1
            // 
            this.lblDescriptionLine1.BackColor = System.Drawing.Color.Transparent;
            this.lblDescriptionLine1.Location = new System.Drawing.Point(11, 52);
            this.lblDescriptionLine1.Name = "lblDescriptionLine1";
            this.lblDescriptionLine1.Size = new System.Drawing.Size(106, 18);
            this.lblDescriptionLine1.TabIndex = 30;
            this.lblDescriptionLine1.Text = "Langtext";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(158, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 17);
            this.label1.TabIndex = 29;
            this.label1.Text = "Kurzbezeichnung";
            // 
            // ptxtShortText
            // 
            this.ptxtShortText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtShortText.DataField = "ShortText";
            this.ptxtShortText.Location = new System.Drawing.Point(157, 29);
            this.ptxtShortText.MaxLength = 40;
            this.ptxtShortText.Name = "ptxtShortText";
            this.ptxtShortText.Properties.MaxLength = 40;
            this.ptxtShortText.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtShortText.Size = new System.Drawing.Size(288, 20);
            this.ptxtShortText.TabIndex = 28;
            this.ptxtShortText.TypeCode = 0;
            this.ptxtShortText.UseParentFont = true;
            // 
            // frmVATSettings
            // 
            this.ClientSize = new System.Drawing.Size(461, 249);
            this.Controls.Add(this.pnlDatas);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.Name = "frmVATSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Steuerarten";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmVATSettings_Closing);
            this.Load += new System.EventHandler(this.frmVATSettings_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmVATSettings_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmVATSettings_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).EndInit();
            this.pnlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtShortText.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
