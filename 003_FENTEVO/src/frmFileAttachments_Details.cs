/*
 * Shows and edits the details of one file attachment record: the recognized text, five keyword
 * fields, state, version and read-only facts about the file. The caller passes in the settings and
 * a FileAttachments record. The constructor attaches both to the form, Load copies the record and
 * file-system data into the controls, and RecordUpdate copies them back and saves. Edit mode is
 * switched by SwitchEditMode together with the record's own EditMode, and CancelEdit decides
 * whether the close, cancel and Escape paths may leave it. Keyword fields two to five offer
 * context-menu word lists filtered by the text of the field before them, and each list is rebuilt
 * once that earlier field has been changed by the user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen;

namespace FENTEVO
{
    public class frmFileAttachments_Details : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Field n's flag is set when the user edits keyword field n while it has focus. The menu
        /// handler for field n+1 reads the flag, clears that menu's cached word submenu and resets
        /// the flag, so the next list is filtered by the new text.
        /// </summary>
        private bool mbFreeText1Changed = false;
        private bool mbFreeText2Changed = false;
        private bool mbFreeText3Changed = false;
        private bool mbFreeText4Changed = false;
        private bool mbFreeText5Changed = false;
        private DMSAppSettings mclsAppSettings;

        private ZenlaVik.Tables.FileAttachments mclsFiles;
        private ZenlaVik.Tables.Constants mclsConstants;

        private System.Windows.Forms.Panel pnlDatas;
        private System.Windows.Forms.Label lblFreeLettering1;
        private System.Windows.Forms.Label lblID;
        private ZallaFen.Controls.IO.SDTextBox ptxtfreeLettering1;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDetails;
        private DevExpress.XtraEditors.GroupControl groupControlWords;
        private System.Windows.Forms.Label lblFreeLettering5;
        private ZallaFen.Controls.IO.SDTextBox ptxtfreeLettering5;
        private System.Windows.Forms.Label lblFreeLettering4;
        private ZallaFen.Controls.IO.SDTextBox ptxtfreeLettering4;
        private System.Windows.Forms.Label lblFreeLettering3;
        private ZallaFen.Controls.IO.SDTextBox ptxtfreeLettering3;
        private System.Windows.Forms.Label lblFreeLettering2;
        private ZallaFen.Controls.IO.SDTextBox ptxtfreeLettering2;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.GroupControl groupControlOthers;
        private System.Windows.Forms.Label label2;
        private ZallaFen.Controls.IO.SDTextBox ptxtEditTime;
        private System.Windows.Forms.Label label1;
        private ZallaFen.Controls.IO.SDTextBox ptxtFileTime;
        private DevExpress.XtraEditors.GroupControl groupControlAdditional;
        private System.Windows.Forms.Label label3;
        private ZallaFen.Controls.IO.SDTextBox ptxtDateCreated;
        private System.Windows.Forms.Label label4;
        private ZallaFen.Controls.IO.SDTextBox ptxtUserCreated;
        private System.Windows.Forms.Label label5;
        private ZallaFen.Controls.IO.SDTextBox ptxtVersion;
        private ZallaFen.Controls.IO.SDCombiBox pcbiIdState;
        private LabelControl lblIdAttentionTo;
        private System.Windows.Forms.Label label6;
        private ZallaFen.Controls.IO.SDTextBox ptxtFileSize;
        private SimpleButton btnGetText;
        /// <summary>
        /// Public result flag, set to true only after RecordUpdate has saved successfully, so the
        /// code that opened the dialog can tell whether anything was written.
        /// </summary>
        public bool mbOkClicked = false;

        public frmFileAttachments_Details(DMSAppSettings clsAppSettings, ZenlaVik.Tables.FileAttachments clsFiles)
        {
            mclsAppSettings = clsAppSettings;
            // SetFormValues runs before InitializeComponent, while no child controls exist yet.
            // SetupForm runs afterwards and so sees the full control tree.
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            mclsFiles = clsFiles;
            mclsFiles.SetupForm(this);
            // The constants table shares the settings' connection and is used only in Load to fill
            // the state combo box.
            mclsConstants = new ZenlaVik.Tables.Constants(mclsAppSettings.Connection);
        }

        #region " Properties "

        private bool IsModified
        {
            get
            {
                return ZallaFen.ScreenHandler.IsModified(this);
            }
        }
        #endregion
        #region " Private Functions "

        /// <summary>
        /// Returns true when the form may leave edit mode, and false when the user chose to keep
        /// editing or the save failed. A record that is not updateable returns true and nothing
        /// else happens. If there are unsaved changes, Yes saves through RecordUpdate, No discards
        /// them, and any other answer returns false. Only on true are CancelUpdate and
        /// SwitchEditMode(false) called, and that also happens after a successful Yes save. If an
        /// exception is thrown, the value reached so far is returned.
        /// </summary>
        private bool CancelEdit()
        {
            bool CancelEdit_Err = true;
            try
            {
                if (mclsFiles.IsUpdateable)
                {
                    if (IsModified)
                    {
                        switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case DialogResult.Yes:
                                CancelEdit_Err = RecordUpdate();
                                break;
                            case DialogResult.No:
                                CancelEdit_Err = true;
                                break;
                            default:
                                CancelEdit_Err = false;
                                break;
                        }
                    }
                    if (CancelEdit_Err)
                    {
                        mclsFiles.CancelUpdate();
                        SwitchEditMode(false);
                    }
                }
                return CancelEdit_Err;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return CancelEdit_Err;
            }
        }

        /// <summary>
        /// Replaces the recognized text by running SDTextAnalyzer on the attachment file. If the
        /// box already holds text, the user must confirm first, and answering No leaves it
        /// unchanged. The path is FilePath joined with FileName. When that file is missing,
        /// AlternateFilePath under the same folder is tried. An analyzer result of "" never
        /// overwrites the box. If neither file exists, only a message is shown.
        /// </summary>
        private void GetText()
        {
            try
            {
                if (!string.IsNullOrEmpty(ptxtDetails.Text))
                {
                    string sMessage = "Wollen Sie den bestehenden Text überschreiben und eine neue Texterkennung durchführen ?";
                    if (mclsAppSettings.DisplayDialog(sMessage) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                var clsTextAnalyzer = default(ZallaFen.SDTextAnalyzer);
                string sFile = ZallaFen.Routines.AddSlashToPath(mclsFiles.FilePath.ToString(), true) + mclsFiles.FileName;
                if (System.IO.File.Exists(sFile))
                {
                    clsTextAnalyzer = new ZallaFen.SDTextAnalyzer(sFile, true, false);
                    if (clsTextAnalyzer.TextFromFile != "")
                    {
                        ptxtDetails.Text = clsTextAnalyzer.TextFromFile;
                    }
                }
                else
                {
                    sFile = ZallaFen.Routines.AddSlashToPath(mclsFiles.FilePath.ToString(), true) + mclsFiles.AlternateFilePath;
                    if (System.IO.File.Exists(sFile))
                    {
                        clsTextAnalyzer = new ZallaFen.SDTextAnalyzer(sFile, true, false);
                        if (clsTextAnalyzer.TextFromFile != "")
                        {
                            ptxtDetails.Text = clsTextAnalyzer.TextFromFile;
                        }
                    }
                    else
                    {
                        mclsAppSettings.DisplayMessage("Datei wurde nicht gefunden !" + System.Environment.NewLine + "Vermutlich wurde Sie gelöscht.");
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Writes the form's values through SetIniFormValues with the ini handler, screen file
        /// handler and user shortcut before anything is disposed. This step runs on every Dispose
        /// call, whatever the value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ZallaFen.ScreenHandler.SetIniFormValues(this, mclsAppSettings.IniFileHandler, mclsAppSettings.ScreenFileHandler, mclsAppSettings.UserShortcut);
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
        /// Pushes the record's values into the controls inside pnlDatas.
        /// </summary>
        private void RecordDisplay()
        {
            try
            {
                mclsFiles.DisplayAtControl(pnlDatas);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Copies the control values into the record, then overwrites Details with a combined
        /// string. For ContentId 42 and the text "abc", Details becomes "ContentId=42|OCRText=abc".
        /// After Update succeeds, edit mode ends and mbOkClicked is set. Any exception is shown and
        /// false is returned, which leaves edit mode on, so callers such as CancelEdit and
        /// btnCheck_Click keep the form open.
        /// </summary>
        private bool RecordUpdate()
        {
            try
            {
                mclsFiles.AcceptFromControl(pnlDatas);
                mclsFiles.Details = "ContentId=" + mclsFiles.ContentId + "|OCRText=" + ptxtDetails.Text;
                mclsFiles.Update();
                SwitchEditMode(false);
                mbOkClicked = true;
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Removes the word submenu, meaning any submenu whose Tag is an SDTextBox, so that
        /// ExtendContextMenu no longer finds it and builds it anew with the current filter.
        /// </summary>
        private void ClearContextMenue(DevExpress.Utils.Menu.DXPopupMenu menu)
        {

            for (int i = 0; i <= menu.Items.Count - 1; i++)
            {
                if (menu.Items[i].Tag != null)
                {
                    if (menu.Items[i].Tag.GetType().Name == "SDTextBox")
                    {
                        if (menu.Items[i] is DevExpress.Utils.Menu.DXSubMenuItem)
                        {
                            menu.Items.BeginUpdate();
                            menu.Items.Remove(menu.Items[i]);
                            menu.Items.EndUpdate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds or fills the word submenu of a keyword field's context menu. An item counts as this
        /// submenu when its Tag's type name is SDTextBox. Work is done only when no such item
        /// exists or the found submenu is empty, so a filled submenu is reused as it is. Each new
        /// entry carries sender in its Tag, so tsiXEntry_Click knows which text box to write to.
        /// </summary>
        private void ExtendContextMenu(DevExpress.Utils.Menu.DXPopupMenu menu, object sender, int hierarchieLevel, string sPreviousCaption)
        {
            DevExpress.Utils.Menu.DXSubMenuItem subMenuItemWords = null;
            bool ItemExists = false;
            bool ItemEmpty = false;
            for (int i = 0; i <= menu.Items.Count - 1; i++)
            {
                if (menu.Items[i].Tag != null)
                {
                    if (menu.Items[i].Tag.GetType().Name == "SDTextBox")
                    {
                        ItemExists = true;
                        if (menu.Items[i] is DevExpress.Utils.Menu.DXSubMenuItem)
                        {
                            subMenuItemWords = (DevExpress.Utils.Menu.DXSubMenuItem)menu.Items[i];
                            if (subMenuItemWords.Items.Count == 0)
                            {
                                ItemEmpty = true;
                            }
                        }
                    }
                }
            }
            // Uses non-short-circuit OR. The result is the same as with ||, because both sides are
            // plain booleans.
            if (ItemExists == false | ItemEmpty == true)
            {
                menu.Items.BeginUpdate();
                DevExpress.Utils.Menu.DXMenuItem tsmi = null;
                List<string> sItems;
                // A new submenu is first filtered by the previous field's text. If that yields
                // nothing usable (no entries, one empty entry, or two empty entries), the list for
                // the level is fetched again with an empty filter.
                if (!ItemExists)
                {
                    sItems = mclsFiles.GetHierarchyLevel(hierarchieLevel, sPreviousCaption);
                    bool EmptyPreviousEntry = false;
                    if (sItems.Count == 0)
                    {
                        EmptyPreviousEntry = true;
                    }
                    else if (sItems.Count == 1)
                    {
                        if (string.IsNullOrEmpty(sItems[0]))
                        {
                            EmptyPreviousEntry = true;
                        }
                    }
                    else if (sItems.Count == 2 && string.IsNullOrEmpty(sItems[0]) && string.IsNullOrEmpty(sItems[1]))
                    {
                        EmptyPreviousEntry = true;
                    }
                    if (EmptyPreviousEntry)
                    {
                        sItems = mclsFiles.GetHierarchyLevel(hierarchieLevel, "");
                    }
                }
                else
                {
                    // When the submenu already existed but was empty, the filter is skipped and
                    // the unfiltered list for the level is used.
                    sItems = mclsFiles.GetHierarchyLevel(hierarchieLevel, "");
                }

                if ((subMenuItemWords == null))
                {
                    subMenuItemWords = new DevExpress.Utils.Menu.DXSubMenuItem("bestehende Einträge");
                    subMenuItemWords.Tag = sender;
                    subMenuItemWords.BeginGroup = true;
                }
                // Lists longer than 20 entries are split into one sub-group per letter of abc,
                // using a lowercase comparison. For example, "Äpfel" lowercases to "äpfel" and
                // lands in the " Ä " group. An entry whose first character is not in abc matches
                // no group and is not added. Empty groups are skipped.
                if (sItems.Count > 20)
                {
                    DevExpress.Utils.Menu.DXMenuItem tsmi2 = null;
                    DevExpress.Utils.Menu.DXSubMenuItem tsmi2Group = null;
                    string abc = "aäbcdefghijklmnoöpqrstuüvwxyz";
                    for (int j = 0; j <= abc.Length - 1; j++)
                    {
                        char c = abc[j];
                        List<string> grp = sItems.FindAll(item => item.ToLower().StartsWith(c.ToString()));
                        if (grp.Count > 0)
                        {
                            tsmi2Group = new DevExpress.Utils.Menu.DXSubMenuItem(" " + c.ToString().ToUpper() + " ");
                            tsmi2Group.Tag = sender;
                            subMenuItemWords.Items.Add( tsmi2Group);
                            for (int i = 0; i <= grp.Count - 1; i++)
                            {
                                if (!string.IsNullOrEmpty(grp[i]))
                                {
                                    tsmi2 = new DevExpress.Utils.Menu.DXMenuItem(grp[i]);
                                    tsmi2.Tag = sender;
                                    tsmi2.Click += tsiXEntry_Click;
                                    tsmi2Group.Items.Add(tsmi2);
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i <= sItems.Count - 1; i++)
                    {
                        if (!string.IsNullOrEmpty(sItems[i]))
                        {
                            tsmi = new DevExpress.Utils.Menu.DXMenuItem(sItems[i]);
                            tsmi.Tag = sender;
                            tsmi.Click += tsiXEntry_Click;
                            subMenuItemWords.Items.Add(tsmi);
                        }
                    }
                }
                // Only a newly created submenu is attached. A reused empty one is already part of
                // the menu, and adding it again would duplicate it.
                if (!ItemExists)
                {
                    menu.Items.Add(subMenuItemWords);
                }
                menu.Items.EndUpdate();
            }
        }

        /// <summary>
        /// Enables or disables the save and text-recognition buttons, the text box and the two
        /// editable groups. The additional-information group is always set to false, whatever the
        /// argument.
        /// </summary>
        private void SwitchEditMode(bool bAllowEdit)
        {
            btnCheck.Enabled = bAllowEdit;
            btnGetText.Enabled = bAllowEdit;
        ZallaFen.ScreenHandler.SetEditMode(ptxtDetails, bAllowEdit);
            ZallaFen.ScreenHandler.SetEditMode(groupControlWords, bAllowEdit);
            ZallaFen.ScreenHandler.SetEditMode(groupControlOthers, bAllowEdit);

            ZallaFen.ScreenHandler.SetEditMode(groupControlAdditional, false);
        }
        #endregion

        #region " WinForm-Behandlung "

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Controls whose DataField is empty (file times, size and creator) are filled in code by
        /// the Load handler. ptxtDetails is bound to OCRText but is also set explicitly from the
        /// record in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlDatas = new System.Windows.Forms.Panel();
            this.btnGetText = new DevExpress.XtraEditors.SimpleButton();
            this.groupControlAdditional = new DevExpress.XtraEditors.GroupControl();
            this.label6 = new System.Windows.Forms.Label();
            this.ptxtFileSize = new ZallaFen.Controls.IO.SDTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ptxtEditTime = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDateCreated = new ZallaFen.Controls.IO.SDTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ptxtFileTime = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtUserCreated = new ZallaFen.Controls.IO.SDTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupControlOthers = new DevExpress.XtraEditors.GroupControl();
            this.pcbiIdState = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblIdAttentionTo = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new System.Windows.Forms.Label();
            this.ptxtVersion = new ZallaFen.Controls.IO.SDTextBox();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.groupControlWords = new DevExpress.XtraEditors.GroupControl();
            this.lblFreeLettering5 = new System.Windows.Forms.Label();
            this.ptxtfreeLettering5 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFreeLettering4 = new System.Windows.Forms.Label();
            this.ptxtfreeLettering4 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFreeLettering3 = new System.Windows.Forms.Label();
            this.ptxtfreeLettering3 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFreeLettering2 = new System.Windows.Forms.Label();
            this.ptxtfreeLettering2 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFreeLettering1 = new System.Windows.Forms.Label();
            this.ptxtfreeLettering1 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDetails = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.lblID = new System.Windows.Forms.Label();
            this.pnlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.groupControlAdditional).BeginInit();
            this.groupControlAdditional.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ptxtFileSize.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtEditTime.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtDateCreated.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtFileTime.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtUserCreated.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.groupControlOthers).BeginInit();
            this.groupControlOthers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ptxtVersion.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.groupControlWords).BeginInit();
            this.groupControlWords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ptxtfreeLettering5.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtfreeLettering4.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtfreeLettering3.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtfreeLettering2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtfreeLettering1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtDetails.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDatas
            // 
            this.pnlDatas.BackColor = System.Drawing.Color.Transparent;
            this.pnlDatas.Controls.Add(this.btnGetText);
            this.pnlDatas.Controls.Add(this.groupControlAdditional);
            this.pnlDatas.Controls.Add(this.groupControlOthers);
            this.pnlDatas.Controls.Add(this.btnEdit);
            this.pnlDatas.Controls.Add(this.groupControlWords);
            this.pnlDatas.Controls.Add(this.ptxtDetails);
            this.pnlDatas.Controls.Add(this.btnCancel);
            this.pnlDatas.Controls.Add(this.btnCheck);
            this.pnlDatas.Controls.Add(this.lblID);
            this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatas.Location = new System.Drawing.Point(0, 0);
            this.pnlDatas.Name = "pnlDatas";
            this.pnlDatas.Size = new System.Drawing.Size(505, 470);
            this.pnlDatas.TabIndex = 2;
            // 
            // btnGetText
            // 
            this.btnGetText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetText.Appearance.Options.UseFont = true;
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnGetText.SuperTip = superToolTip3;
            this.btnGetText.Location = new System.Drawing.Point(184, 5);
            this.btnGetText.Name = "btnGetText";
            this.btnGetText.Size = new System.Drawing.Size(98, 21);
            this.btnGetText.TabIndex = 19;
            this.btnGetText.Text = "Texterkennung";
            this.btnGetText.Click += new System.EventHandler(this.btnGetText_Click);
            toolTipTitleItem3.Text = "Text per OCR einlesen";
            // 
            // groupControlAdditional
            // 
            this.groupControlAdditional.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlAdditional.AppearanceCaption.Options.UseFont = true;
            this.groupControlAdditional.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlAdditional.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlAdditional.Controls.Add(this.ptxtFileSize);
            this.groupControlAdditional.Controls.Add(this.ptxtEditTime);
            this.groupControlAdditional.Controls.Add(this.ptxtDateCreated);
            this.groupControlAdditional.Controls.Add(this.ptxtFileTime);
            this.groupControlAdditional.Controls.Add(this.ptxtUserCreated);
            this.groupControlAdditional.Controls.Add(this.label6);
            this.groupControlAdditional.Controls.Add(this.label2);
            this.groupControlAdditional.Controls.Add(this.label3);
            this.groupControlAdditional.Controls.Add(this.label1);
            this.groupControlAdditional.Controls.Add(this.label4);
            this.groupControlAdditional.Location = new System.Drawing.Point(288, 175);
            this.groupControlAdditional.Name = "groupControlAdditional";
            this.groupControlAdditional.Size = new System.Drawing.Size(209, 245);
            this.groupControlAdditional.TabIndex = 18;
            this.groupControlAdditional.Text = "zusätzliche Informationen";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 112);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(141, 21);
            this.label6.TabIndex = 19;
            this.label6.Text = "Dateigröße:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ptxtFileSize
            // 
            this.ptxtFileSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtFileSize.DataField = "";
            this.ptxtFileSize.Location = new System.Drawing.Point(5, 133);
            this.ptxtFileSize.MaxLength = 50;
            this.ptxtFileSize.Name = "ptxtFileSize";
            this.ptxtFileSize.Properties.MaxLength = 50;
            this.ptxtFileSize.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtFileSize.Size = new System.Drawing.Size(166, 20);
            this.ptxtFileSize.TabIndex = 20;
            this.ptxtFileSize.TypeCode = ZallaFen.Controls.IO.enuTypeCode.String;
            this.ptxtFileSize.UseParentFont = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(5, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(141, 21);
            this.label2.TabIndex = 13;
            this.label2.Text = "letzte Änderung am:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 196);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(141, 21);
            this.label3.TabIndex = 17;
            this.label3.Text = "im DMS angelegt von:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ptxtEditTime
            // 
            this.ptxtEditTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtEditTime.DataField = "";
            this.ptxtEditTime.Location = new System.Drawing.Point(5, 91);
            this.ptxtEditTime.MaxLength = 50;
            this.ptxtEditTime.Name = "ptxtEditTime";
            this.ptxtEditTime.Properties.MaxLength = 50;
            this.ptxtEditTime.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtEditTime.Size = new System.Drawing.Size(166, 20);
            this.ptxtEditTime.TabIndex = 14;
            this.ptxtEditTime.TypeCode = ZallaFen.Controls.IO.enuTypeCode.String;
            this.ptxtEditTime.UseParentFont = true;
            // 
            // ptxtDateCreated
            // 
            this.ptxtDateCreated.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDateCreated.DataField = "DateCreated";
            this.ptxtDateCreated.Location = new System.Drawing.Point(5, 175);
            this.ptxtDateCreated.MaxLength = 50;
            this.ptxtDateCreated.Name = "ptxtDateCreated";
            this.ptxtDateCreated.Properties.MaxLength = 50;
            this.ptxtDateCreated.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDateCreated.Size = new System.Drawing.Size(166, 20);
            this.ptxtDateCreated.TabIndex = 18;
            this.ptxtDateCreated.TypeCode = ZallaFen.Controls.IO.enuTypeCode.String;
            this.ptxtDateCreated.UseParentFont = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 21);
            this.label1.TabIndex = 11;
            this.label1.Text = "erstellt am:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ptxtFileTime
            // 
            this.ptxtFileTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtFileTime.DataField = "";
            this.ptxtFileTime.Location = new System.Drawing.Point(5, 49);
            this.ptxtFileTime.MaxLength = 50;
            this.ptxtFileTime.Name = "ptxtFileTime";
            this.ptxtFileTime.Properties.MaxLength = 50;
            this.ptxtFileTime.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtFileTime.Size = new System.Drawing.Size(166, 20);
            this.ptxtFileTime.TabIndex = 12;
            this.ptxtFileTime.TypeCode = ZallaFen.Controls.IO.enuTypeCode.String;
            this.ptxtFileTime.UseParentFont = true;
            // 
            // ptxtUserCreated
            // 
            this.ptxtUserCreated.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtUserCreated.DataField = "";
            this.ptxtUserCreated.Location = new System.Drawing.Point(5, 217);
            this.ptxtUserCreated.MaxLength = 50;
            this.ptxtUserCreated.Name = "ptxtUserCreated";
            this.ptxtUserCreated.Properties.MaxLength = 50;
            this.ptxtUserCreated.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtUserCreated.Size = new System.Drawing.Size(166, 20);
            this.ptxtUserCreated.TabIndex = 16;
            this.ptxtUserCreated.TypeCode = ZallaFen.Controls.IO.enuTypeCode.String;
            this.ptxtUserCreated.UseParentFont = true;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(5, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(141, 21);
            this.label4.TabIndex = 15;
            this.label4.Text = "im DMS angelegt am:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // groupControlOthers
            // 
            this.groupControlOthers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlOthers.AppearanceCaption.Options.UseFont = true;
            this.groupControlOthers.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlOthers.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlOthers.Controls.Add(this.pcbiIdState);
            this.groupControlOthers.Controls.Add(this.ptxtVersion);
            this.groupControlOthers.Controls.Add(this.lblIdAttentionTo);
            this.groupControlOthers.Controls.Add(this.label5);
            this.groupControlOthers.Location = new System.Drawing.Point(288, 29);
            this.groupControlOthers.Name = "groupControlOthers";
            this.groupControlOthers.Size = new System.Drawing.Size(209, 140);
            this.groupControlOthers.TabIndex = 17;
            this.groupControlOthers.Text = "Status und Version";
            // 
            // pcbiIdState
            // 
            this.pcbiIdState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbiIdState.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiIdState.Appearance.Options.UseBackColor = true;
            this.pcbiIdState.DataField = "IdState";
            this.pcbiIdState.DataSource = null;
            this.pcbiIdState.DisplayMember = "";
            this.pcbiIdState.Location = new System.Drawing.Point(5, 107);
            this.pcbiIdState.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiIdState.Modified = false;
            this.pcbiIdState.Name = "pcbiIdState";
            this.pcbiIdState.ReadOnly = false;
            this.pcbiIdState.Size = new System.Drawing.Size(166, 24);
            this.pcbiIdState.SizeCombo = ((ushort)(80));
            this.pcbiIdState.TabIndex = 37;
            this.pcbiIdState.UseParentFont = true;
            this.pcbiIdState.ValueMember = "";
            this.pcbiIdState.Text_Changed += new System.EventHandler(this.pcbiIdState_Text_Changed);
            // 
            // lblIdAttentionTo
            // 
            this.lblIdAttentionTo.Appearance.Options.UseFont = true;
            this.lblIdAttentionTo.Location = new System.Drawing.Point(8, 91);
            this.lblIdAttentionTo.Name = "lblIdAttentionTo";
            this.lblIdAttentionTo.Size = new System.Drawing.Size(31, 13);
            this.lblIdAttentionTo.TabIndex = 38;
            this.lblIdAttentionTo.Text = "Status";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(5, 37);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(141, 14);
            this.label5.TabIndex = 13;
            this.label5.Text = "Version";
            // 
            // ptxtVersion
            // 
            this.ptxtVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtVersion.DataField = "Version";
            this.ptxtVersion.Location = new System.Drawing.Point(5, 54);
            this.ptxtVersion.MaxLength = 25;
            this.ptxtVersion.Name = "ptxtVersion";
            this.ptxtVersion.Properties.MaxLength = 25;
            this.ptxtVersion.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtVersion.Size = new System.Drawing.Size(166, 20);
            this.ptxtVersion.TabIndex = 14;
            this.ptxtVersion.TypeCode = ZallaFen.Controls.IO.enuTypeCode.String;
            this.ptxtVersion.UseParentFont = true;
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnEdit.SuperTip = superToolTip1;
            this.btnEdit.Location = new System.Drawing.Point(9, 426);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            this.btnEdit.TabIndex = 16;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            toolTipTitleItem1.Text = "Bearbeiten";
            // 
            // groupControlWords
            // 
            this.groupControlWords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlWords.AppearanceCaption.Options.UseFont = true;
            this.groupControlWords.Controls.Add(this.ptxtfreeLettering5);
            this.groupControlWords.Controls.Add(this.ptxtfreeLettering4);
            this.groupControlWords.Controls.Add(this.ptxtfreeLettering3);
            this.groupControlWords.Controls.Add(this.ptxtfreeLettering2);
            this.groupControlWords.Controls.Add(this.ptxtfreeLettering1);
            this.groupControlWords.Controls.Add(this.lblFreeLettering5);
            this.groupControlWords.Controls.Add(this.lblFreeLettering4);
            this.groupControlWords.Controls.Add(this.lblFreeLettering3);
            this.groupControlWords.Controls.Add(this.lblFreeLettering2);
            this.groupControlWords.Controls.Add(this.lblFreeLettering1);
            this.groupControlWords.Location = new System.Drawing.Point(9, 175);
            this.groupControlWords.Name = "groupControlWords";
            this.groupControlWords.Size = new System.Drawing.Size(273, 245);
            this.groupControlWords.TabIndex = 15;
            this.groupControlWords.Text = "Beschlagwortung";
            // 
            // lblFreeLettering5
            // 
            this.lblFreeLettering5.Location = new System.Drawing.Point(5, 196);
            this.lblFreeLettering5.Name = "lblFreeLettering5";
            this.lblFreeLettering5.Size = new System.Drawing.Size(141, 19);
            this.lblFreeLettering5.TabIndex = 17;
            this.lblFreeLettering5.Text = "freieKategorie 5";
            this.lblFreeLettering5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ptxtfreeLettering5
            // 
            this.ptxtfreeLettering5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtfreeLettering5.DataField = "FreeField5";
            this.ptxtfreeLettering5.Location = new System.Drawing.Point(5, 217);
            this.ptxtfreeLettering5.MaxLength = 50;
            this.ptxtfreeLettering5.Name = "ptxtfreeLettering5";
            this.ptxtfreeLettering5.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtfreeLettering5.Size = new System.Drawing.Size(263, 20);
            this.ptxtfreeLettering5.TabIndex = 18;
            this.ptxtfreeLettering5.TypeCode = ZallaFen.Controls.IO.enuTypeCode.String;
            this.ptxtfreeLettering5.UseParentFont = true;
            this.ptxtfreeLettering5.EditValueChanged += new System.EventHandler(this.ptxtfreeLettering5_EditValueChanged);
            // 
            // lblFreeLettering4
            // 
            this.lblFreeLettering4.Location = new System.Drawing.Point(5, 154);
            this.lblFreeLettering4.Name = "lblFreeLettering4";
            this.lblFreeLettering4.Size = new System.Drawing.Size(141, 19);
            this.lblFreeLettering4.TabIndex = 15;
            this.lblFreeLettering4.Text = "freieKategorie 4";
            this.lblFreeLettering4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ptxtfreeLettering4
            // 
            this.ptxtfreeLettering4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtfreeLettering4.DataField = "FreeField4";
            this.ptxtfreeLettering4.Location = new System.Drawing.Point(5, 175);
            this.ptxtfreeLettering4.MaxLength = 50;
            this.ptxtfreeLettering4.Name = "ptxtfreeLettering4";
            this.ptxtfreeLettering4.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtfreeLettering4.Size = new System.Drawing.Size(263, 20);
            this.ptxtfreeLettering4.TabIndex = 16;
            this.ptxtfreeLettering4.TypeCode = ZallaFen.Controls.IO.enuTypeCode.String;
            this.ptxtfreeLettering4.UseParentFont = true;
            this.ptxtfreeLettering4.EditValueChanged += new System.EventHandler(this.ptxtfreeLettering4_EditValueChanged);
            // 
            // lblFreeLettering3
            // 
            this.lblFreeLettering3.Location = new System.Drawing.Point(5, 112);
            this.lblFreeLettering3.Name = "lblFreeLettering3";
            this.lblFreeLettering3.Size = new System.Drawing.Size(141, 19);
            this.lblFreeLettering3.TabIndex = 13;
            this.lblFreeLettering3.Text = "freieKategorie 3";
            this.lblFreeLettering3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ptxtfreeLettering3
            // 
            this.ptxtfreeLettering3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtfreeLettering3.DataField = "FreeField3";
            this.ptxtfreeLettering3.Location = new System.Drawing.Point(5, 133);
            this.ptxtfreeLettering3.MaxLength = 50;
            this.ptxtfreeLettering3.Name = "ptxtfreeLettering3";
            this.ptxtfreeLettering3.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtfreeLettering3.Size = new System.Drawing.Size(263, 20);
            this.ptxtfreeLettering3.TabIndex = 14;
            this.ptxtfreeLettering3.TypeCode = ZallaFen.Controls.IO.enuTypeCode.String;
            this.ptxtfreeLettering3.UseParentFont = true;
            this.ptxtfreeLettering3.EditValueChanged += new System.EventHandler(this.ptxtfreeLettering3_EditValueChanged);
            // 
            // lblFreeLettering2
            // 
            this.lblFreeLettering2.Location = new System.Drawing.Point(5, 70);
            this.lblFreeLettering2.Name = "lblFreeLettering2";
            this.lblFreeLettering2.Size = new System.Drawing.Size(141, 19);
            this.lblFreeLettering2.TabIndex = 11;
            this.lblFreeLettering2.Text = "freieKategorie 2";
            this.lblFreeLettering2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ptxtfreeLettering2
            // 
            this.ptxtfreeLettering2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtfreeLettering2.DataField = "FreeField2";
            this.ptxtfreeLettering2.Location = new System.Drawing.Point(5, 91);
            this.ptxtfreeLettering2.MaxLength = 50;
            this.ptxtfreeLettering2.Name = "ptxtfreeLettering2";
            this.ptxtfreeLettering2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtfreeLettering2.Size = new System.Drawing.Size(263, 20);
            this.ptxtfreeLettering2.TabIndex = 12;
            this.ptxtfreeLettering2.TypeCode = ZallaFen.Controls.IO.enuTypeCode.String;
            this.ptxtfreeLettering2.UseParentFont = true;
            this.ptxtfreeLettering2.EditValueChanged += new System.EventHandler(this.ptxtfreeLettering2_EditValueChanged);
            // 
            // lblFreeLettering1
            // 
            this.lblFreeLettering1.Location = new System.Drawing.Point(5, 28);
            this.lblFreeLettering1.Name = "lblFreeLettering1";
            this.lblFreeLettering1.Size = new System.Drawing.Size(141, 19);
            this.lblFreeLettering1.TabIndex = 4;
            this.lblFreeLettering1.Text = "freieKategorie 1";
            this.lblFreeLettering1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ptxtfreeLettering1
            // 
            this.ptxtfreeLettering1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtfreeLettering1.DataField = "FreeField1";
            this.ptxtfreeLettering1.Location = new System.Drawing.Point(5, 49);
            this.ptxtfreeLettering1.Name = "ptxtfreeLettering1";
            this.ptxtfreeLettering1.Properties.MaxLength = 50;
            this.ptxtfreeLettering1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtfreeLettering1.Size = new System.Drawing.Size(263, 20);
            this.ptxtfreeLettering1.TabIndex = 10;
            this.ptxtfreeLettering1.TypeCode = ZallaFen.Controls.IO.enuTypeCode.String;
            this.ptxtfreeLettering1.UseParentFont = true;
            this.ptxtfreeLettering1.EditValueChanged += new System.EventHandler(this.ptxtfreeLettering1_EditValueChanged);
            // 
            // ptxtDetails
            // 
            this.ptxtDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDetails.AutoScrollBar = false;
            this.ptxtDetails.DataField = "OCRText";
            this.ptxtDetails.Location = new System.Drawing.Point(9, 29);
            this.ptxtDetails.MaxLength = 0;
            this.ptxtDetails.Name = "ptxtDetails";
            this.ptxtDetails.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDetails.Size = new System.Drawing.Size(273, 140);
            this.ptxtDetails.TabIndex = 14;
            this.ptxtDetails.TypeCode = ZallaFen.Controls.IO.enuTypeCode.String;
            this.ptxtDetails.UseParentFont = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnCancel.SuperTip = superToolTip4;
            this.btnCancel.Location = new System.Drawing.Point(457, 426);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            toolTipTitleItem4.Text = "Abbrechen";
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.Location = new System.Drawing.Point(411, 426);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            this.btnCheck.TabIndex = 11;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            toolTipTitleItem2.Text = "Übernehmen";
            // 
            // lblID
            // 
            this.lblID.Location = new System.Drawing.Point(10, 9);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(106, 14);
            this.lblID.TabIndex = 3;
            this.lblID.Text = "erkannter Text:";
            // 
            // frmFileAttachments_Details
            // 
            this.ClientSize = new System.Drawing.Size(505, 470);
            this.Controls.Add(this.pnlDatas);
            this.KeyPreview = true;
            this.LookAndFeel.SkinName = "The Asphalt World";
            this.MinimumSize = new System.Drawing.Size(521, 500);
            this.Name = "frmFileAttachments_Details";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Dateianhang";
            this.Load += new System.EventHandler(this.frmFileAttachments_Details_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmFileAttachments_Details_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFileAttachments_Details_KeyDown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmFileAttachments_Details_Closing);
            this.pnlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.groupControlAdditional).EndInit();
            this.groupControlAdditional.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.ptxtFileSize.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtEditTime.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtDateCreated.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtFileTime.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtUserCreated.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.groupControlOthers).EndInit();
            this.groupControlOthers.ResumeLayout(false);
            this.groupControlOthers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.ptxtVersion.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.groupControlWords).EndInit();
            this.groupControlWords.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.ptxtfreeLettering5.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtfreeLettering4.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtfreeLettering3.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtfreeLettering2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtfreeLettering1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.ptxtDetails.Properties).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The order matters. The state combo box is filled and translated before DisplayAtForm, so
        /// the record's IdState can be shown in it. The edit mode is set from the record's EditMode
        /// after the values are displayed. The menu handlers are attached last. Any exception is
        /// shown, and the controls that were not yet reached keep their designer defaults.
        /// </summary>
        private void frmFileAttachments_Details_Load(object sender, System.EventArgs e)
        {
            try
            {
                mclsConstants.FillListControl("DMSSTATE", pcbiIdState, "", false);
                ZallaFen.ScreenHandler.TranslateSDCombiBox(pcbiIdState, mclsAppSettings.Dictionary);

                ZenlaVik.Tables.Employees clsEmployee = new ZenlaVik.Tables.Employees(mclsAppSettings.Connection);

                mclsFiles.DisplayAtForm(this);
                ptxtDetails.Text = mclsFiles.OCRText;
                // The creator is stored as an employee key. The box shows the employee's name only
                // when Read finds that employee, and otherwise stays empty.
                if (clsEmployee.Read(mclsFiles.UserCreated.ToString()))
                {
                    ptxtUserCreated.Text = clsEmployee.SurnameForename;
                }
                if (mclsFiles.EditMode == ZallaFen.TableHandler.enuEditModes.emNone)
                {
                    SwitchEditMode(false);
                }
                else
                {
                    SwitchEditMode(true);
                }

                // The category labels come from ini keys, with fixed defaults when a key is not
                // set, so the captions in the designer are always replaced.
                lblFreeLettering1.Text = ZallaFen.DataHandler.CString(mclsAppSettings.IniFileHandler.GetValue("DMS_FreeCategory1", "freies Kategorie 1"));
                lblFreeLettering2.Text = ZallaFen.DataHandler.CString(mclsAppSettings.IniFileHandler.GetValue("DMS_FreeCategory2", "freies Kategorie 2"));
                lblFreeLettering3.Text = ZallaFen.DataHandler.CString(mclsAppSettings.IniFileHandler.GetValue("DMS_FreeCategory3", "freies Kategorie 3"));
                lblFreeLettering4.Text = ZallaFen.DataHandler.CString(mclsAppSettings.IniFileHandler.GetValue("DMS_FreeCategory4", "freies Kategorie 4"));
                lblFreeLettering5.Text = ZallaFen.DataHandler.CString(mclsAppSettings.IniFileHandler.GetValue("DMS_FreeCategory5", "freies Kategorie 5"));
                ptxtfreeLettering1.Properties.BeforeShowMenu += freeLettering1_BeforeShowMenu;
                ptxtfreeLettering2.Properties.BeforeShowMenu += freeLettering2_BeforeShowMenu;
                ptxtfreeLettering3.Properties.BeforeShowMenu += freeLettering3_BeforeShowMenu;
                ptxtfreeLettering4.Properties.BeforeShowMenu += freeLettering4_BeforeShowMenu;
                ptxtfreeLettering5.Properties.BeforeShowMenu += freeLettering5_BeforeShowMenu;

                // Same lookup as GetText: FileName first, then AlternateFilePath. Here no
                // existence check is made after the fallback.
                string sFile = ZallaFen.Routines.AddSlashToPath(mclsFiles.FilePath.ToString(), true) + mclsFiles.FileName;
                if (!System.IO.File.Exists(sFile))
                {
                    sFile = ZallaFen.Routines.AddSlashToPath(mclsFiles.FilePath.ToString(), true) + mclsFiles.AlternateFilePath;
                }
                // If neither file exists, reading Length throws FileNotFoundException. The catch
                // shows it and the size box stays empty, while the two time boxes have already
                // been filled.
                System.IO.FileInfo clsFileInfo = new System.IO.FileInfo(sFile);
                ptxtFileTime.Text = clsFileInfo.CreationTime.ToString("G");
                ptxtEditTime.Text = clsFileInfo.LastWriteTime.ToString("G");
                string fileSize = "";
                // Sizes are integer-divided by 1024 or 1048576 and then formatted with "#,###".
                // For example, 3,500,000 bytes gives 3 Mb and 2,048 bytes gives 2 Kb. Exactly
                // 1,048,576 bytes is not above the first limit and becomes 1,024 Kb, and exactly
                // 1,024 bytes shows as "1024 bytes".
                if (clsFileInfo.Length > 1048576L)
                {
                    fileSize = ZallaFen.DataHandler.FormatValue(clsFileInfo.Length / 1048576L, "#,###") + " Mb";
                }
                else if (clsFileInfo.Length > 1024L)
                {
                    fileSize = ZallaFen.DataHandler.FormatValue(clsFileInfo.Length / 1024L, "#,###") + " Kb";
                }
                else
                {
                    fileSize = Convert.ToString(clsFileInfo.Length) + " bytes";
                }
                ptxtFileSize.Text = fileSize;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnGetText_Click(object sender, System.EventArgs e)
        {
            GetText();
        }

        /// <summary>
        /// The first field's list is never filtered and never cleared, because no field comes
        /// before it.
        /// </summary>
        private void freeLettering1_BeforeShowMenu(object sender, DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e)
        {
            ExtendContextMenu(e.Menu, sender, 1, "");
        }
        /// <summary>
        /// Level 2 is filtered by field 1. If field 1 was edited since the last time this menu
        /// opened, the cached submenu is dropped first so the new filter takes effect.
        /// </summary>
        private void freeLettering2_BeforeShowMenu(object sender, DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e)
        {
            if (mbFreeText1Changed)
            {
                ClearContextMenue(e.Menu);
                mbFreeText1Changed = false;
            }
            ExtendContextMenu(e.Menu, sender, 2, ptxtfreeLettering1.Text);
        }
        private void freeLettering3_BeforeShowMenu(object sender, DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e)
        {
            if (mbFreeText2Changed)
            {
                ClearContextMenue(e.Menu);
                mbFreeText2Changed = false;
            }
            ExtendContextMenu(e.Menu, sender, 3, ptxtfreeLettering2.Text);
        }
        private void freeLettering4_BeforeShowMenu(object sender, DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e)
        {
            if (mbFreeText3Changed)
            {
                ClearContextMenue(e.Menu);
                mbFreeText3Changed = false;
            }
            ExtendContextMenu(e.Menu, sender, 4, ptxtfreeLettering3.Text);
        }
        private void freeLettering5_BeforeShowMenu(object sender, DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e)
        {
            if (mbFreeText4Changed)
            {
                ClearContextMenue(e.Menu);
                mbFreeText4Changed = false;
            }
            ExtendContextMenu(e.Menu, sender, 5, ptxtfreeLettering4.Text);
        }

        /// <summary>
        /// Writes the clicked entry into the text box stored in the item's Tag. An empty box takes
        /// the caption as it is, and otherwise the caption is appended after ", ". For example,
        /// "Alpha" followed by a click on "Beta" gives "Alpha, Beta".
        /// </summary>
        private void tsiXEntry_Click(object sender, System.EventArgs e)
        {
            DevExpress.Utils.Menu.DXMenuItem tsmi = sender as DevExpress.Utils.Menu.DXMenuItem;
            ZallaFen.Controls.IO.SDTextBox tbox = (ZallaFen.Controls.IO.SDTextBox)tsmi.Tag;
            if (string.IsNullOrEmpty(tbox.Text))
            {
                tbox.Text = tsmi.Caption;
            }
            else
            {
                tbox.Text = tbox.Text + ", " + tsmi.Caption;
            }
        }
        /// <summary>
        /// The flag is set only while the box has focus, so values set in code, such as those
        /// DisplayAtForm loads, do not mark the field as changed.
        /// </summary>
        private void ptxtfreeLettering1_EditValueChanged(object sender, System.EventArgs e)
        {
            if (ptxtfreeLettering1.Focused)
            {
                mbFreeText1Changed = true;
            }
        }
        private void ptxtfreeLettering2_EditValueChanged(object sender, System.EventArgs e)
        {
            if (ptxtfreeLettering2.Focused)
            {
                mbFreeText2Changed = true;
            }
        }
        private void ptxtfreeLettering3_EditValueChanged(object sender, System.EventArgs e)
        {
            if (ptxtfreeLettering3.Focused)
            {
                mbFreeText3Changed = true;
            }
        }
        private void ptxtfreeLettering4_EditValueChanged(object sender, System.EventArgs e)
        {
            if (ptxtfreeLettering4.Focused)
            {
                mbFreeText4Changed = true;
            }
        }
        private void ptxtfreeLettering5_EditValueChanged(object sender, System.EventArgs e)
        {
            if (ptxtfreeLettering5.Focused)
            {
                mbFreeText5Changed = true;
            }
        }

        /// <summary>
        /// Closing is refused whenever CancelEdit returns false. This covers every path that closes
        /// the form, including btnCheck_Click after a save.
        /// </summary>
        private void frmFileAttachments_Details_Closing(object sender, CancelEventArgs e)
        {
            if (!CancelEdit())
            {
                e.Cancel = true;
            }
        }

        private void frmFileAttachments_Details_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "DMS_Dateidetails.htm");
            hlpevent.Handled = true;
        }

        private void frmFileAttachments_Details_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape on an updateable record only calls CancelEdit and ignores its result, so
                // the form stays open. Otherwise the form closes.
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    if (mclsFiles.IsUpdateable)
                    {
                        CancelEdit();
                    }
                    else
                    {
                        this.Close();
                    }
                }
                // Enter inside the recognized-text box is left alone so it can insert line breaks
                // there. Elsewhere it saves an updateable record but does not close the form.
                if (e.KeyCode == Keys.Return && !ptxtDetails.Focused && !ptxtDetails.EditorContainsFocus)
                {
                    e.Handled = true;
                    if (mclsFiles.IsUpdateable)
                    {
                        RecordUpdate();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes only after a successful save. A failed save leaves the form open in edit mode.
        /// </summary>
        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            if (RecordUpdate())
            {
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (mclsFiles.IsUpdateable)
            {
                // If CancelEdit refuses, edit mode is switched back on and the form stays
                // open.
                bool bLeave = CancelEdit();
                SwitchEditMode(!bLeave);
                if (!bLeave)
                {
                    return;
                }
            }
            this.Close();
        }

        /// <summary>
        /// The controls are unlocked first. Edit() is called on the record only when it is not
        /// already in an edit mode, so pressing the button twice does not start editing again.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            SwitchEditMode(true);
            if (mclsFiles.EditMode == ZallaFen.TableHandler.enuEditModes.emNone)
            {
                mclsFiles.Edit();
            }
        }

        private void pcbiIdState_Text_Changed(object sender, System.EventArgs e)
        {
            // Reacts only to a change the user makes in the combo box or its lookup editor. When
            // the state text converts to 0 and the record has a non-empty LockID,
            // DMSFunctions.FreeExternalFile is called for this record.
            if (pcbiIdState.Focused || pcbiIdState.LookUpEdit.ContainsFocus)
            {
                if (ZallaFen.DataHandler.CInt(pcbiIdState.Text) == 0 && ZallaFen.DataHandler.CString(mclsFiles.LockID) != "")
                {
                    DMSFunctions.FreeExternalFile(mclsAppSettings, mclsFiles, true);
                }
            }
        }
        #endregion
    }
}
