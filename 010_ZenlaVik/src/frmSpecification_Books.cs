/*
 * A DevExpress dialog that shows one Specification_Books record and lets the user edit and save
 * it. On Load, the table object sets up and fills the fields, and every editor's change event is
 * wired to a dirty flag. The form starts editable only if mbCanEdit was set before it is shown.
 * Saving runs through DetailsUpdate, which validates the screen, copies the fields back into the
 * table object and writes it. Every close passes through CancelEdit, which can ask whether to save
 * pending changes and can keep the form open. After the dialog closes, callers read mbOkClicked
 * and msNewID.
 */
namespace ZenlaVik
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using ZallaFen;
    using ZallaFen.Controls.IO;

    public class frmSpecification_Books : XtraForm
    {
        private AppSettings mclsAppSettings;
        private ZenlaVik.Tables.Specification_Books mclsBooks;
        private bool mbEditmode;
        private bool mbEditFlag;
        /// <summary>
        /// Set to true only after DetailsUpdate succeeds; it is never reset to false here.
        /// </summary>
        public bool mbOkClicked;
        /// <summary>
        /// Must be set before the form loads, because Load uses it to choose the starting edit
        /// mode.
        /// </summary>
        public bool mbCanEdit;
        private SimpleButton btnCancel;
        private SimpleButton btnCheck;
        private SimpleButton btnEdit;
        private SDTextBox ptxtID;
        private LabelControl labelControl1;
        private PanelControl panelControl1;
        private SDTextBox ptxtDescriptionLine2;
        private SDTextBox ptxtDescriptionLine1;
        private LabelControl lblDescriptionLine1;
        private LabelControl lblDescriptionLine2;
        private LabelControl labelControl4;
        private SDTextBox ptxtVersionDate;
        private LabelControl labelControl3;
        private SDTextBox ptxtSpecificationID;
        private LabelControl labelControl2;
        private SDTextBox ptxtVersion;
        private LabelControl labelControl5;
        private SDTextBox ptxtIdentifier;
        private LabelControl labelControl7;
        private SDMultiLineTextBox ptxtComment;
        private LabelControl labelControl6;
        private SDMultiLineTextBox ptxtDescription;
        private IContainer components = null;
        /// <summary>
        /// Filled only when a record is saved in Insert mode; otherwise it stays empty.
        /// </summary>
        public string msNewID = "";

        /// <summary>
        /// SetFormValues runs before InitializeComponent and SetupForm after it; mclsBooks is not
        /// used until Load, so assigning it last is enough.
        /// </summary>
        public frmSpecification_Books(AppSettings clsX, ZenlaVik.Tables.Specification_Books clsBooks)
        {
            this.mclsAppSettings = clsX;
            this.mclsAppSettings.SetFormValues(this);
            this.InitializeComponent();
            this.mclsAppSettings.SetupForm(this);
            this.mclsBooks = clsBooks;
        }

        /// <summary>
        /// Dirty flag: Field_EditValueChanged sets it, while the end of Load and a successful
        /// DetailsUpdate clear it.
        /// </summary>
        private bool IsModified
        {
            get { return this.mbEditFlag; }
            set { this.mbEditFlag = value; }
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ToolTipTitleItem titleItem = new ToolTipTitleItem();
            SuperToolTip superTip = new SuperToolTip();
            ToolTipTitleItem titleItem2 = new ToolTipTitleItem();
            SuperToolTip tip2 = new SuperToolTip();
            ToolTipTitleItem titleItem3 = new ToolTipTitleItem();
            SuperToolTip tip3 = new SuperToolTip();
            this.btnCancel = new SimpleButton();
            this.btnCheck = new SimpleButton();
            this.btnEdit = new SimpleButton();
            this.ptxtID = new SDTextBox();
            this.labelControl1 = new LabelControl();
            this.panelControl1 = new PanelControl();
            this.labelControl7 = new LabelControl();
            this.ptxtComment = new SDMultiLineTextBox(this.components);
            this.labelControl6 = new LabelControl();
            this.ptxtDescription = new SDMultiLineTextBox(this.components);
            this.labelControl5 = new LabelControl();
            this.ptxtIdentifier = new SDTextBox();
            this.labelControl4 = new LabelControl();
            this.ptxtVersionDate = new SDTextBox();
            this.labelControl3 = new LabelControl();
            this.ptxtSpecificationID = new SDTextBox();
            this.labelControl2 = new LabelControl();
            this.ptxtVersion = new SDTextBox();
            this.ptxtDescriptionLine2 = new SDTextBox();
            this.ptxtDescriptionLine1 = new SDTextBox();
            this.lblDescriptionLine1 = new LabelControl();
            this.lblDescriptionLine2 = new LabelControl();
            this.ptxtID.Properties.BeginInit();
            ((ISupportInitialize) this.panelControl1).BeginInit();
            this.panelControl1.SuspendLayout();
            this.ptxtComment.Properties.BeginInit();
            this.ptxtDescription.Properties.BeginInit();
            this.ptxtIdentifier.Properties.BeginInit();
            this.ptxtVersionDate.Properties.BeginInit();
            this.ptxtSpecificationID.Properties.BeginInit();
            this.ptxtVersion.Properties.BeginInit();
            this.ptxtDescriptionLine2.Properties.BeginInit();
            this.ptxtDescriptionLine1.Properties.BeginInit();
            base.SuspendLayout();
            this.btnCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.btnCancel.Location = new Point(0x1b6, 0x191);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(40, 40);
            titleItem.Text = "Abbrechen";
            superTip.Items.Add(titleItem);
            this.btnCancel.SuperTip = superTip;
            this.btnCancel.TabIndex = 0x51;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnCheck.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.btnCheck.Location = new Point(0x188, 0x191);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new Size(40, 40);
            titleItem2.Text = "Übernehmen";
            tip2.Items.Add(titleItem2);
            this.btnCheck.SuperTip = tip2;
            this.btnCheck.TabIndex = 80;
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            this.btnEdit.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            this.btnEdit.Location = new Point(5, 0x191);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(40, 40);
            titleItem3.Text = "Bearbeiten";
            tip3.Items.Add(titleItem3);
            this.btnEdit.SuperTip = tip3;
            this.btnEdit.TabIndex = 14;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.ptxtID.DataField = "ID";
            this.ptxtID.Location = new Point(0x69, 0x11);
            this.ptxtID.MaxLength = 0;
            this.ptxtID.Name = "ptxtID";
            this.ptxtID.Properties.Appearance.Options.UseFont = true;
            this.ptxtID.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtID.Size = new Size(0x7f, 0x15);
            this.ptxtID.TabIndex = 15;
            this.ptxtID.TypeCode = SDCommonTools.enuVarType.Int16;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new Point(15, 20);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(12, 14);
            this.labelControl1.TabIndex = 0x10;
            this.labelControl1.Text = "ID";
            this.panelControl1.Controls.Add(this.labelControl7);
            this.panelControl1.Controls.Add(this.ptxtComment);
            this.panelControl1.Controls.Add(this.labelControl6);
            this.panelControl1.Controls.Add(this.ptxtDescription);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.ptxtIdentifier);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.ptxtVersionDate);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.ptxtSpecificationID);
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
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Location = new Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(0x1e4, 0x1be);
            this.panelControl1.TabIndex = 0x11;
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Location = new Point(0x12, 0x111);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new Size(0x3f, 14);
            this.labelControl7.TabIndex = 0x20;
            this.labelControl7.Text = "Kommentar";
            this.ptxtComment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ptxtComment.AutoScrollBar = true;
            this.ptxtComment.DataField = "Comment";
            this.ptxtComment.Location = new Point(0x11, 0x124);
            this.ptxtComment.MaxLength = 0;
            this.ptxtComment.Name = "ptxtComment";
            this.ptxtComment.Properties.Appearance.Options.UseFont = true;
            this.ptxtComment.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtComment.Properties.ScrollBars = ScrollBars.None;
            this.ptxtComment.Size = new Size(0x1bf, 0x5f);
            this.ptxtComment.TabIndex = 0x1f;
            this.ptxtComment.TypeCode = SDCommonTools.enuVarType.Int16;
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Location = new Point(0x10, 0xa9);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(0x49, 14);
            this.labelControl6.TabIndex = 0x1e;
            this.labelControl6.Text = "Beschreibung";
            this.ptxtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ptxtDescription.AutoScrollBar = true;
            this.ptxtDescription.DataField = "Description";
            this.ptxtDescription.Location = new Point(15, 0xbc);
            this.ptxtDescription.MaxLength = 0;
            this.ptxtDescription.Name = "ptxtDescription";
            this.ptxtDescription.Properties.Appearance.Options.UseFont = true;
            this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescription.Properties.ScrollBars = ScrollBars.None;
            this.ptxtDescription.Size = new Size(0x1c1, 0x4d);
            this.ptxtDescription.TabIndex = 0x1d;
            this.ptxtDescription.TypeCode = SDCommonTools.enuVarType.Int16;
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new Point(0xe7, 0x8b);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Size(0x47, 14);
            this.labelControl5.TabIndex = 0x1c;
            this.labelControl5.Text = "Identifikation";
            this.ptxtIdentifier.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ptxtIdentifier.DataField = "Identifier";
            this.ptxtIdentifier.Location = new Point(0x142, 0x88);
            this.ptxtIdentifier.MaxLength = 0;
            this.ptxtIdentifier.Name = "ptxtIdentifier";
            this.ptxtIdentifier.Properties.Appearance.Options.UseFont = true;
            this.ptxtIdentifier.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdentifier.Size = new Size(0x8e, 0x15);
            this.ptxtIdentifier.TabIndex = 0x1b;
            this.ptxtIdentifier.TypeCode = SDCommonTools.enuVarType.Int16;
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new Point(15, 0x8b);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(80, 14);
            this.labelControl4.TabIndex = 0x1a;
            this.labelControl4.Text = "Versionsdatum";
            this.ptxtVersionDate.DataField = "VersionDate";
            this.ptxtVersionDate.Location = new Point(0x69, 0x88);
            this.ptxtVersionDate.MaxLength = 0;
            this.ptxtVersionDate.Name = "ptxtVersionDate";
            this.ptxtVersionDate.Properties.Appearance.Options.UseFont = true;
            this.ptxtVersionDate.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtVersionDate.Size = new Size(0x62, 0x15);
            this.ptxtVersionDate.TabIndex = 0x19;
            this.ptxtVersionDate.TypeCode = SDCommonTools.enuVarType.Int16;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new Point(0xe7, 0x71);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(0x43, 14);
            this.labelControl3.TabIndex = 0x18;
            this.labelControl3.Text = "Spezifikation";
            this.ptxtSpecificationID.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ptxtSpecificationID.DataField = "SpecificationID";
            this.ptxtSpecificationID.Location = new Point(0x142, 110);
            this.ptxtSpecificationID.MaxLength = 0;
            this.ptxtSpecificationID.Name = "ptxtSpecificationID";
            this.ptxtSpecificationID.Properties.Appearance.Options.UseFont = true;
            this.ptxtSpecificationID.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSpecificationID.Size = new Size(0x8e, 0x15);
            this.ptxtSpecificationID.TabIndex = 0x17;
            this.ptxtSpecificationID.TypeCode = SDCommonTools.enuVarType.Int16;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new Point(15, 0x71);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(40, 14);
            this.labelControl2.TabIndex = 0x16;
            this.labelControl2.Text = "Version";
            this.ptxtVersion.DataField = "Version";
            this.ptxtVersion.Location = new Point(0x69, 110);
            this.ptxtVersion.MaxLength = 0;
            this.ptxtVersion.Name = "ptxtVersion";
            this.ptxtVersion.Properties.Appearance.Options.UseFont = true;
            this.ptxtVersion.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtVersion.Size = new Size(0x62, 0x15);
            this.ptxtVersion.TabIndex = 0x15;
            this.ptxtVersion.TypeCode = SDCommonTools.enuVarType.Int16;
            this.ptxtDescriptionLine2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
            this.ptxtDescriptionLine2.Location = new Point(0x69, 0x4f);
            this.ptxtDescriptionLine2.MaxLength = 0;
            this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
            this.ptxtDescriptionLine2.Properties.Appearance.Options.UseFont = true;
            this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine2.Size = new Size(0x167, 0x15);
            this.ptxtDescriptionLine2.TabIndex = 20;
            this.ptxtDescriptionLine2.TypeCode = SDCommonTools.enuVarType.Int16;
            this.ptxtDescriptionLine1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
            this.ptxtDescriptionLine1.Location = new Point(0x69, 0x30);
            this.ptxtDescriptionLine1.MaxLength = 0;
            this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
            this.ptxtDescriptionLine1.Properties.Appearance.Options.UseFont = true;
            this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine1.Size = new Size(0x167, 0x15);
            this.ptxtDescriptionLine1.TabIndex = 0x13;
            this.ptxtDescriptionLine1.TypeCode = SDCommonTools.enuVarType.Int16;
            this.lblDescriptionLine1.Appearance.Options.UseFont = true;
            this.lblDescriptionLine1.Location = new Point(15, 0x33);
            this.lblDescriptionLine1.Name = "lblDescriptionLine1";
            this.lblDescriptionLine1.Size = new Size(80, 14);
            this.lblDescriptionLine1.TabIndex = 0x11;
            this.lblDescriptionLine1.Text = "Bezeichnung 1";
            this.lblDescriptionLine2.Appearance.Options.UseFont = true;
            this.lblDescriptionLine2.Location = new Point(15, 0x52);
            this.lblDescriptionLine2.Name = "lblDescriptionLine2";
            this.lblDescriptionLine2.Size = new Size(80, 14);
            this.lblDescriptionLine2.TabIndex = 0x12;
            this.lblDescriptionLine2.Text = "Bezeichnung 2";
            base.Appearance.ForeColor = SystemColors.Control;
            base.Appearance.Options.UseForeColor = true;
            base.ClientSize = new Size(0x1e4, 0x1be);
            base.Controls.Add(this.panelControl1);
            base.Name = "frmSpecification_Books";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Leistungsbuch";
            this.Closing += new CancelEventHandler(this.frmSpecification_Book_Closing);
            base.Load += new EventHandler(this.frmSpecification_Book_Load);
            base.HelpRequested += new HelpEventHandler(this.frmSpecification_Books_HelpRequested);
            this.ptxtID.Properties.EndInit();
            ((ISupportInitialize) this.panelControl1).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ptxtComment.Properties.EndInit();
            this.ptxtDescription.Properties.EndInit();
            this.ptxtIdentifier.Properties.EndInit();
            this.ptxtVersionDate.Properties.EndInit();
            this.ptxtSpecificationID.Properties.EndInit();
            this.ptxtVersion.Properties.EndInit();
            this.ptxtDescriptionLine2.Properties.EndInit();
            this.ptxtDescriptionLine1.Properties.EndInit();
            base.ResumeLayout(false);
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, base.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        protected override void Dispose(bool disposing)
        {
            // Paired with the SetFormValues call in the constructor, and runs before the
            // components are disposed.
            this.mclsAppSettings.SetIniFormValues(this);
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns true when the form may close or leave edit mode. With no changes it returns true
        /// without a prompt. Yes returns the save result, No discards the changes, and any other
        /// answer returns false. If an exception occurs, flag keeps whatever value it had reached.
        /// </summary>
        private bool CancelEdit()
        {
            bool flag = true;
            try
            {
                if (this.IsModified)
                {
                    switch (this.mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                            flag = this.DetailsUpdate();
                            break;

                        case DialogResult.No:
                            flag = true;
                            break;

                        default:
                            flag = false;
                            break;
                    }
                    if (flag)
                    {
                        this.DetailsSwitchEditMode(false);
                    }
                }
                return flag;
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
                return flag;
            }
        }

        private void RecordDisplay()
        {
            try
            {
                // With no record loaded, the fields are left as the designer set them.
                if (!this.mclsBooks.IsNothing)
                {
                    this.mclsBooks.DisplayAtForm(this);
                }
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
            }
        }

        private bool DetailsUpdate()
        {
            try
            {
                // The ID is taken from the screen only for new records; an existing record keeps
                // its ID.
                if (this.mclsBooks.EditMode == ZallaFen.TableHandler.enuEditModes.Insert)
                {
                    this.mclsBooks.ID = this.ptxtID.Text;
                    this.msNewID = this.ptxtID.Text;
                }
                // An exception from validation, AcceptFromForm or Update is shown and the method
                // returns false. IsModified then stays true, so closing will prompt again.
                ScreenHandler.CheckInput(this);
                this.mclsBooks.AcceptFromForm(this);
                this.mclsBooks.Update();
                this.mbOkClicked = true;
                this.IsModified = false;
                return true;
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
                return false;
            }
        }

        private void DetailsSwitchEditMode(bool bAllowEdit)
        {
            try
            {
                // The Edit and Check buttons are always enabled opposite to each other.
                this.btnEdit.Enabled = !bAllowEdit;
                this.btnCheck.Enabled = bAllowEdit;
                ScreenHandler.SetEditMode(this, bAllowEdit);
                if (bAllowEdit)
                {
                    this.ptxtID.Focus();
                }
                this.mbEditmode = bAllowEdit;
            }
            catch (Exception exception)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception);
            }
        }

        private void frmSpecification_Book_Load(object sender, EventArgs e)
        {
            this.mclsBooks.SetupForm(this);
            this.RecordDisplay();
            this.ptxtComment.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);
            this.ptxtDescription.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);
            this.ptxtID.EditValueChanged += new EventHandler(this.Field_EditValueChanged);
            this.ptxtDescriptionLine1.EditValueChanged += new EventHandler(this.Field_EditValueChanged);
            this.ptxtDescriptionLine2.EditValueChanged += new EventHandler(this.Field_EditValueChanged);
            this.ptxtVersion.EditValueChanged += new EventHandler(this.Field_EditValueChanged);
            this.ptxtSpecificationID.EditValueChanged += new EventHandler(this.Field_EditValueChanged);
            this.ptxtVersionDate.EditValueChanged += new EventHandler(this.Field_EditValueChanged);
            this.ptxtIdentifier.EditValueChanged += new EventHandler(this.Field_EditValueChanged);
            this.ptxtDescription.EditValueChanged += new EventHandler(this.Field_EditValueChanged);
            this.ptxtComment.EditValueChanged += new EventHandler(this.Field_EditValueChanged);
            // The change handlers are attached after RecordDisplay, so filling the fields does not
            // mark the form dirty. Resetting IsModified afterwards also discards any change events
            // raised while switching the mode.
            this.DetailsSwitchEditMode(this.mbCanEdit);
            if (this.mbCanEdit)
            {
                this.ptxtID.Focus();
            }
            this.IsModified = false;
        }

        private void Field_EditValueChanged(object sender, EventArgs e)
        {
            this.IsModified = true;
        }

        private void frmSpecification_Book_Closing(object sender, CancelEventArgs e)
        {
            // Returning false from CancelEdit vetoes the close.
            e.Cancel = !this.CancelEdit();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // The table object is put into edit mode before the fields are unlocked.
            if (!this.mclsBooks.IsNothing)
            {
                this.mclsBooks.Edit();
            }
            this.DetailsSwitchEditMode(true);
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            // The form closes only after a successful save. Because DetailsUpdate cleared
            // IsModified, the Closing handler then closes without prompting.
            if (this.DetailsUpdate())
            {
                base.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This close still goes through the Closing handler, which prompts if there are
            // unsaved edits.
            base.Close();
        }

        private void frmSpecification_Books_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "Stamm_Leistungen.htm");
            // Marking the event handled stops it from being passed further up to parent controls.
            hlpevent.Handled = true;
        }
    }
}
