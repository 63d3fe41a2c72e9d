using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenlaVik
{
    /// <summary>
    /// Form to edit the specification groups.
    /// </summary>
    public class frmSpecification_Groups :
#if DevX9
 DevExpress.XtraEditors.XtraForm // DevX9
#else
 DevExpress.XtraEditors.XtraForm
#endif
    {
        private AppSettings mclsAppSettings;

        // Data
        private ZenlaVik.Tables.Specification_Groups mclsGroups;

        private bool mbEditmode;

        private bool mbEditFlag;
        public bool mbOkClicked;

        public bool mbCanEdit;

        // Controls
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
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Creates a new instance of the frmSpecification_Groups class.
        /// </summary>
        /// <param name="clsX">Handle to the application settings</param>
        /// <param name="clsGroups">Specification groups object</param>
        public frmSpecification_Groups(
            AppSettings clsX,
            ZenlaVik.Tables.Specification_Groups clsGroups)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();

            mclsAppSettings.SetupForm(this);

            // Datenbehandlung
            mclsGroups = clsGroups;
        }

        /// <summary>
        /// Check if someone had changed a field value after load.
        /// </summary>
        private bool IsModified
        {
            get
            {
                return mbEditFlag;
            }

            set
            {
                mbEditFlag = value;
            }
        }

        /// <summary>
        /// Marks the form as modified when a field changes in edit mode.
        /// </summary>
        private void Field_TextChanged(object sender, EventArgs e)
        {
            if (mbEditmode)
            {
                IsModified = true;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out the controls of the form.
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
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtID = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.ptxtComment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // btnCancel
            //
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(438, 353);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 81;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnCheck
            //
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(392, 353);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 80;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            //
            // btnEdit
            //
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(5, 353);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Bearbeiten";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnEdit.SuperTip = superToolTip3;
            this.btnEdit.TabIndex = 14;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            //
            // ptxtID
            //
            this.ptxtID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtID.DataField = "GroupNumber";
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
            this.labelControl1.Size = new System.Drawing.Size(40, 14);
            this.labelControl1.TabIndex = 16;
            this.labelControl1.Text = "Gruppe";
            //
            // panelControl1
            //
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
            this.ptxtComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtComment.AutoScrollBar = true;
            this.ptxtComment.DataField = "Comment";
            this.ptxtComment.Location = new System.Drawing.Point(17, 261);
            this.ptxtComment.MaxLength = 0;
            this.ptxtComment.Name = "ptxtComment";
            this.ptxtComment.Properties.Appearance.Options.UseFont = true;
            this.ptxtComment.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtComment.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtComment.Size = new System.Drawing.Size(449, 71);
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
            this.ptxtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
            this.ptxtDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
            this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
            // frmSpecification_Groups
            //
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(484, 398);
            this.Controls.Add(this.panelControl1);
            this.Name = "frmSpecification_Groups";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Leistungsgruppe";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSpecification_Groups_Closing);
            this.Load += new System.EventHandler(this.frmSpecification_Groups_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSpecification_Groups_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Initialize the form.
        /// </summary>
        private void frmSpecification_Groups_Load(object sender, System.EventArgs e)
        {
            // Formularinitialisierung
            mclsGroups.SetupForm(this);

            // Datensatzanzeige
            RecordDisplay();

            // Initiates a textbox to use right clicks to dislpay the standard menu
#if DevX9 // DevX9
            ptxtComment.Properties.BeforeShowMenu +=
                mclsAppSettings.ExtendDefaultDevExpressPopup;
            ptxtDescription.Properties.BeforeShowMenu +=
                mclsAppSettings.ExtendDefaultDevExpressPopup;
#else
            ptxtComment.Properties.BeforeShowMenu +=
                mclsAppSettings.ExtendDefaultDevExpressPopup;
            ptxtDescription.Properties.BeforeShowMenu +=
                mclsAppSettings.ExtendDefaultDevExpressPopup;
#endif

            // Änderungen an den Feldern verfolgen
            ptxtID.TextChanged += Field_TextChanged;
            ptxtDescriptionLine1.TextChanged += Field_TextChanged;
            ptxtDescriptionLine2.TextChanged += Field_TextChanged;
            ptxtVersion.TextChanged += Field_TextChanged;
            ptxtDescription.TextChanged += Field_TextChanged;
            ptxtComment.TextChanged += Field_TextChanged;

            // Editiermodusanzeige
            DetailsSwitchEditMode(this.mbCanEdit);

            if (this.mbCanEdit == true)
            {
                ptxtID.Focus();
            }

            IsModified = false;
        }

        /// <summary>
        /// Let the user edit.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            if (!mclsGroups.IsNothing)
            {
                mclsGroups.Edit();
            }

            DetailsSwitchEditMode(true);
            ptxtID.Focus();
        }

        /// <summary>
        /// Accepts the changes.
        /// </summary>
        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            if (DetailsUpdate())
                Close();
        }

        /// <summary>
        /// Cancels the changes.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #region Handle HelpRequested

        /// <summary>
        /// Handles the HelpRequested event to show the help for this screen
        /// </summary>
        private void frmSpecification_Groups_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "stamm_stuecklisten_2.htm");
            hlpevent.Handled = true;
        }

        #endregion

        #region Edit

        /// <summary>
        /// Checks if someone had changed and saves if neccesary.
        /// </summary>
        private void frmSpecification_Groups_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = !CancelEdit();
        }

        #endregion

        #region Form Class Necessities

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Handles the disposing event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Cancels the current action.
        /// </summary>
        /// <returns>Successful if true</returns>
        private bool CancelEdit()
        {
            bool bCancelEdit = true;

            try
            {
                // Irgendwelche Änderungen vorgenommen?
                if (IsModified == true)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                            bCancelEdit = DetailsUpdate();
                            break;

                        case DialogResult.No:
                            bCancelEdit = true;
                            break;

                        default:
                            bCancelEdit = false;
                            break;
                    }

                    // Editiermodus verlassen oder nicht?
                    if (bCancelEdit == true)
                    {
                        DetailsSwitchEditMode(false);
                    }
                }

                return bCancelEdit;
            }

            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return bCancelEdit;
            }
        }

        /// <summary>
        /// Displays the details of the current page.
        /// </summary>
        private void RecordDisplay()
        {
            try
            {
                if (!mclsGroups.IsNothing)
                {
                    mclsGroups.DisplayAtForm(this);
                }
            }

            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Updates the details.
        /// </summary>
        /// <returns>Successful if true</returns>
        private bool DetailsUpdate()
        {
            try
            {
                if (mclsGroups.EditMode == ZallaFen.TableHandler.enuEditModes.New)
                {
                    mclsGroups.GroupNumber = ptxtID.Text;
                }

                ZallaFen.ScreenHandler.CheckInput(this);
                mclsGroups.AcceptFromForm(this);

                mclsGroups.PosNr = mclsGroups.IdBook.ToString() + " " + mclsGroups.GroupNumber.ToString();

                mclsGroups.Update();

                mbOkClicked = true;

                this.IsModified = false;

                return true;
            }

            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return false;
            }
        }

        /// <summary>
        /// Switches the mode between the edit mode and display mode.
        /// </summary>
        /// <param name="bAllowEdit">If true it will switch to edit mode; if
        /// false it will switch to display mode</param>
        private void DetailsSwitchEditMode(bool bAllowEdit)
        {
            try
            {
                btnEdit.Enabled = !bAllowEdit;
                btnCheck.Enabled = bAllowEdit;

                ZallaFen.ScreenHandler.SetEditMode(this, bAllowEdit);

                if (bAllowEdit == true)
                {
                    ptxtID.Focus();
                }

                // store the edit mode
                this.mbEditmode = bAllowEdit;
            }

            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        #endregion
    }
}
