/*
 * Shows one subgroup record passed in by the caller and lets the user view, edit and save it. On
 * Load the record fills the fields and the form opens in edit or view mode depending on mbCanEdit.
 * The check button saves through DetailsUpdate and closes only on success. Every close, including
 * the cancel button, passes the Closing handler, which asks to save pending changes and can keep
 * the form open. The caller reads mbOkClicked afterwards to learn whether a save happened.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ZallaFen;
using ZenlaVik.Tables;

// ReSharper disable once CheckNamespace
namespace ZenlaVik
{
    public class frmSpecification_SubGroups : DevExpress.XtraEditors.XtraForm
    {
        // Public Members
        public bool mbOkClicked = false;
        /// <summary>
        /// Read once in Load to pick the starting mode, so the caller must set it before the form
        /// is shown.
        /// </summary>
        public bool mbCanEdit = false;
        // members
        private AppSettings mclsAppSettings;
        private ZenlaVik.Tables.Specification_SubGroups mclsSubGroups;
        private bool mbEditmode = false;

        // controls
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private ZallaFen.Controls.IO.SDTextBox ptxtID;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine2;
        private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine1;
        private DevExpress.XtraEditors.LabelControl lblDescriptionLine1;
        private DevExpress.XtraEditors.LabelControl lblDescriptionLine2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private ZallaFen.Controls.IO.SDTextBox ptxtVersion;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtComment;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescription;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private ZallaFen.Controls.IO.SDTextBox ptxtGroupNumber;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stored settings are applied before InitializeComponent and the form setup runs after it.
        /// The record is kept here but only used from Load onward.
        /// </summary>
        public frmSpecification_SubGroups(AppSettings clsX, Specification_SubGroups clsSubGroups)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            mclsSubGroups = clsSubGroups;
        }

        private bool mbEditFlag;
        /// <summary>
        /// Controls whether CancelEdit asks to save. It is reset to false at the end of Load and
        /// after each successful save.
        /// </summary>
        private bool IsModified
        {
            get { return mbEditFlag; }
            set { mbEditFlag = value; }
        }

        #region     Designer

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTipCancel = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemCancel = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTipCheck = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemCheck = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTipEdit = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemEdit = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtID = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtGroupNumber = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtComment = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtVersion = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDescriptionLine2 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblDescriptionLine1 = new DevExpress.XtraEditors.LabelControl();
            this.lblDescriptionLine2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtGroupNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtComment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(438, 353);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItemCancel.Text = "Abbrechen";
            superToolTipCancel.Items.Add(toolTipTitleItemCancel);
            this.btnCancel.SuperTip = superToolTipCancel;
            this.btnCancel.TabIndex = 81;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCheck.Location = new System.Drawing.Point(392, 353);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItemCheck.Text = "Übernehmen";
            superToolTipCheck.Items.Add(toolTipTitleItemCheck);
            this.btnCheck.SuperTip = superToolTipCheck;
            this.btnCheck.TabIndex = 80;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnEdit.Location = new System.Drawing.Point(5, 353);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItemEdit.Text = "Bearbeiten";
            superToolTipEdit.Items.Add(toolTipTitleItemEdit);
            this.btnEdit.SuperTip = superToolTipEdit;
            this.btnEdit.TabIndex = 14;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // ptxtID
            // 
            this.ptxtID.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtID.DataField = "SubGroupNumber";
            this.ptxtID.Location = new System.Drawing.Point(105, 17);
            this.ptxtID.MaxLength = 0;
            this.ptxtID.Name = "ptxtID";
            this.ptxtID.Properties.Appearance.Options.UseFont = true;
            this.ptxtID.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtID.Size = new System.Drawing.Size(127, 21);
            this.ptxtID.TabIndex = 15;
            this.ptxtID.TypeCode = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(15, 20);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 14);
            this.labelControl1.TabIndex = 16;
            this.labelControl1.Text = "Untergruppe";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.ptxtGroupNumber);
            this.panelControl1.Controls.Add(this.labelControl7);
            this.panelControl1.Controls.Add(this.ptxtComment);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.ptxtDescription);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.ptxtVersion);
            this.panelControl1.Controls.Add(this.ptxtDescriptionLine2);
            this.panelControl1.Controls.Add(this.ptxtDescriptionLine1);
            this.panelControl1.Controls.Add(this.lblDescriptionLine1);
            this.panelControl1.Controls.Add(this.lblDescriptionLine2);
            this.panelControl1.Controls.Add(this.btnEdit);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.ptxtID);
            this.panelControl1.Controls.Add(this.btnCheck);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(484, 398);
            this.panelControl1.TabIndex = 17;
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(283, 20);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(40, 14);
            this.labelControl3.TabIndex = 83;
            this.labelControl3.Text = "Gruppe";
            // 
            // ptxtGroupNumber
            // 
            this.ptxtGroupNumber.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtGroupNumber.DataField = "GroupNumber";
            this.ptxtGroupNumber.Location = new System.Drawing.Point(328, 17);
            this.ptxtGroupNumber.MaxLength = 0;
            this.ptxtGroupNumber.Name = "ptxtGroupNumber";
            this.ptxtGroupNumber.Properties.Appearance.Options.UseFont = true;
            this.ptxtGroupNumber.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtGroupNumber.Size = new System.Drawing.Size(136, 21);
            this.ptxtGroupNumber.TabIndex = 82;
            this.ptxtGroupNumber.TypeCode = 0;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Location = new System.Drawing.Point(18, 242);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(63, 14);
            this.labelControl7.TabIndex = 32;
            this.labelControl7.Text = "Kommentar";
            // 
            // ptxtComment
            // 
            this.ptxtComment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtComment.AutoScrollBar = true;
            this.ptxtComment.DataField = "Comment";
            this.ptxtComment.Location = new System.Drawing.Point(15, 261);
            this.ptxtComment.MaxLength = 0;
            this.ptxtComment.Name = "ptxtComment";
            this.ptxtComment.Properties.Appearance.Options.UseFont = true;
            this.ptxtComment.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtComment.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtComment.Size = new System.Drawing.Size(451, 71);
            this.ptxtComment.TabIndex = 31;
            this.ptxtComment.TypeCode = 0;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Location = new System.Drawing.Point(16, 138);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(73, 14);
            this.labelControl6.TabIndex = 30;
            this.labelControl6.Text = "Beschreibung";
            // 
            // ptxtDescription
            // 
            this.ptxtDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtDescription.AutoScrollBar = true;
            this.ptxtDescription.DataField = "Description";
            this.ptxtDescription.Location = new System.Drawing.Point(15, 157);
            this.ptxtDescription.MaxLength = 0;
            this.ptxtDescription.Name = "ptxtDescription";
            this.ptxtDescription.Properties.Appearance.Options.UseFont = true;
            this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtDescription.Size = new System.Drawing.Size(449, 77);
            this.ptxtDescription.TabIndex = 29;
            this.ptxtDescription.TypeCode = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(15, 113);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(40, 14);
            this.labelControl2.TabIndex = 22;
            this.labelControl2.Text = "Version";
            // 
            // ptxtVersion
            // 
            this.ptxtVersion.DataField = "Version";
            this.ptxtVersion.Location = new System.Drawing.Point(105, 110);
            this.ptxtVersion.MaxLength = 0;
            this.ptxtVersion.Name = "ptxtVersion";
            this.ptxtVersion.Properties.Appearance.Options.UseFont = true;
            this.ptxtVersion.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtVersion.Size = new System.Drawing.Size(98, 21);
            this.ptxtVersion.TabIndex = 21;
            this.ptxtVersion.TypeCode = 0;
            // 
            // ptxtDescriptionLine2
            // 
            this.ptxtDescriptionLine2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
            this.ptxtDescriptionLine2.Location = new System.Drawing.Point(105, 79);
            this.ptxtDescriptionLine2.MaxLength = 0;
            this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
            this.ptxtDescriptionLine2.Properties.Appearance.Options.UseFont = true;
            this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine2.Size = new System.Drawing.Size(359, 21);
            this.ptxtDescriptionLine2.TabIndex = 20;
            this.ptxtDescriptionLine2.TypeCode = 0;
            // 
            // ptxtDescriptionLine1
            // 
            this.ptxtDescriptionLine1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
            this.ptxtDescriptionLine1.Location = new System.Drawing.Point(105, 48);
            this.ptxtDescriptionLine1.MaxLength = 0;
            this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
            this.ptxtDescriptionLine1.Properties.Appearance.Options.UseFont = true;
            this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine1.Size = new System.Drawing.Size(359, 21);
            this.ptxtDescriptionLine1.TabIndex = 19;
            this.ptxtDescriptionLine1.TypeCode = 0;
            // 
            // lblDescriptionLine1
            // 
            this.lblDescriptionLine1.Appearance.Options.UseFont = true;
            this.lblDescriptionLine1.Location = new System.Drawing.Point(15, 51);
            this.lblDescriptionLine1.Name = "lblDescriptionLine1";
            this.lblDescriptionLine1.Size = new System.Drawing.Size(80, 14);
            this.lblDescriptionLine1.TabIndex = 17;
            this.lblDescriptionLine1.Text = "Bezeichnung 1";
            // 
            // lblDescriptionLine2
            // 
            this.lblDescriptionLine2.Appearance.Options.UseFont = true;
            this.lblDescriptionLine2.Location = new System.Drawing.Point(15, 82);
            this.lblDescriptionLine2.Name = "lblDescriptionLine2";
            this.lblDescriptionLine2.Size = new System.Drawing.Size(80, 14);
            this.lblDescriptionLine2.TabIndex = 18;
            this.lblDescriptionLine2.Text = "Bezeichnung 2";
            // 
            // frmSpecification_SubGroups
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(484, 398);
            this.Controls.Add(this.panelControl1);
            this.Name = "frmSpecification_SubGroups";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Unterleistungsgruppe";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCompany_Closing);
            this.Load += new System.EventHandler(this.frmSpecification_SubGroups_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSpecification_SubGroups_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtGroupNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region     Control Events

       
        // misc controls
        private void frmSpecification_SubGroups_Load(object sender, EventArgs e)
        {

            // The record sets up the form before RecordDisplay copies its values into the fields.
            mclsSubGroups.SetupForm(this);
            RecordDisplay();
            // to make sure...
            ptxtComment.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
            ptxtDescription.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;

            // now select the edit mode
            DetailsSwitchEditMode(mbCanEdit);

            // Cleared last, so the form counts as unmodified once display and the mode switch are
            // done.
            IsModified = false;


        }

        private void frmCompany_Closing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled when CancelEdit returns false, which happens when the user
            // answers neither Yes nor No or when the save fails.
            e.Cancel = !CancelEdit();
        }

        // buttons
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Edit() is called only for an existing record, but the form switches to edit mode
            // either way.
            if (!mclsSubGroups.IsNothing)
            {
                mclsSubGroups.Edit();
            }
            DetailsSwitchEditMode(true);
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            if (DetailsUpdate())
            {
                // On failure DetailsUpdate has already shown the error, so the form just stays
                // open.
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close raises the Closing handler, so pending changes still trigger the save prompt.
            Close();
        }


        private void frmSpecification_SubGroups_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "stamm_stuecklisten_2.htm");
            // Marking the event handled keeps it from being processed any further.
            hlpevent.Handled = true;
        }

#endregion

    protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
    {
        return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
    }

    // default overrides
    protected override void Dispose(bool disposing)
        {
            // persists settings on closing
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region     Handling Functions

        private bool CancelEdit()
        {
            bool bX = true;
            try
            {
                if (IsModified)
                {
                    // Yes returns the result of the save, No discards the changes, and any other
                    // answer returns false so the form stays open.
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                            bX = DetailsUpdate();
                            break;
                        case DialogResult.No:
                            bX = true;
                            break;
                        default:
                            bX = false;
                            break;
                    }
                    if (bX)
                    {
                        // The form leaves edit mode only when the close is going ahead.
                        DetailsSwitchEditMode(false);
                    }
                }
                return bX;
            }
            catch (Exception exx)
            {
                mclsAppSettings.ExHandler.ShowException(exx);
                // If an exception is thrown, bX still holds its current value, which is true
                // unless a case already set it to false, so the close usually proceeds.
                return bX;
            }
        }

        // display routines
        private void RecordDisplay()
        {
            try
            {
                if (!mclsSubGroups.IsNothing)
                {
                    mclsSubGroups.DisplayAtForm(this);
                }
            }
            catch (Exception exx)
            {
                mclsAppSettings.ExHandler.ShowException(exx);
            }
        }

        // update routines
        private bool DetailsUpdate()
        {
            try
            {
                // The ID field is copied into SubGroupNumber only for a new record. This must
                // happen before AcceptFromForm reads the rest of the fields.
                if (mclsSubGroups.EditMode == TableHandler.enuEditModes.New)
                {
                    mclsSubGroups.SubGroupNumber = ptxtID.Text;
                }
                // Input is checked before any value is taken over. An exception here is caught
                // below, and the method then returns false.
                ScreenHandler.CheckInput(this);
                mclsSubGroups.AcceptFromForm(this);
                // PosNr joins three parts with single spaces: IdBook "B1", GroupNumber "02" and
                // SubGroupNumber "05" give "B1 02 05".
                mclsSubGroups.PosNr = mclsSubGroups.IdBook + " " + mclsSubGroups.GroupNumber + " " + mclsSubGroups.SubGroupNumber;
                mclsSubGroups.Update();
                mbOkClicked = true;
                IsModified = false;
                return true;
            }
            catch (Exception exx)
            {
                mclsAppSettings.ExHandler.ShowException(exx);
                return false;
            }
        }

        #endregion
        #region     Edit Mode

        private void DetailsSwitchEditMode(bool bAllowEdit)
        {
            try
            {
                // toggles between edit & view mode
                btnEdit.Enabled = !bAllowEdit;
                // The edit button is enabled only in view mode, and the check button only in edit
                // mode.
                btnCheck.Enabled = bAllowEdit;
                ScreenHandler.SetEditMode(this, bAllowEdit);
                if (bAllowEdit)
                {
                    ptxtID.Focus();
                }
                // This must come after the form-wide switch, which would otherwise unlock the
                // group number field. That field stays read-only in both modes.
                ScreenHandler.SetEditMode(ptxtGroupNumber, false);
                mbEditmode = bAllowEdit;
            }
            catch (Exception exx)
            {
                mclsAppSettings.ExHandler.ShowException(exx);
            }
        }
        #endregion
    }

}
