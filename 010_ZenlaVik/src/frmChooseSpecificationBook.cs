/*
 * Lets the user pick a specification book, then a group within that book, then a subgroup within
 * that group, with each choice refilling the combo below it. The caller may preset msBookID,
 * msGroupId and msSubGroupId before showing the form. Load uses them to preselect the combos and
 * then clears them. Confirming writes the three selected values back into those fields for the
 * caller to read after the form closes. Every close passes through CancelEdit, which asks about
 * saving only while the modified flag is set.
 */
using SDHelpers;
using ZallaFen;
using ZallaFen.Controls.IO;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    /// <summary>
    /// Dient zur auswahl eines Leistungsbuches
    /// </summary>
    public class frmChooseSpecificationBook : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// BookId auswahl
        /// </summary>
        public string msBookID = "";
        /// <summary>
        /// Leistungsgruppen ID
        /// </summary>
        public string msGroupId = "";
        /// <summary>
        /// Leistungsuntergruppen ID
        /// </summary>
        public string msSubGroupId = "";
        private DevExpress.XtraEditors.LabelControl lblCompany;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private SDComboBox cmbBook;
        private SDComboBox cmbGroup;
        private LabelControl labelControl1;
        private SDComboBox cmbSubGroup;
        private LabelControl labelControl2;

        private AppSettings mclsAppSettings;
        private bool mbEditmode;
        private bool mbEditFlag;
        private Specification_Books mclsBooks;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Instanziiert
        /// </summary>
        /// <param name="clsX">Programm Verwaltungsklasse</param>
        public frmChooseSpecificationBook(AppSettings clsX)
        {
            this.mclsAppSettings = clsX;
            // Form values from the settings object are applied before the controls exist, and
            // SetupForm runs only after InitializeComponent has created them.
            this.mclsAppSettings.SetFormValues(this);
            this.InitializeComponent();
            this.mclsAppSettings.SetupForm(this);

            // The single book object is shared state: FillComboGroups reads a book into it, and
            // FillComboSubGroups then works through its Groups.
            this.mclsBooks = new Specification_Books(this.mclsAppSettings.Connection);
        }
        /// <summary>
        /// Read by CancelEdit to decide whether to show the save prompt; Load and DetailsUpdate
        /// reset it to false.
        /// </summary>
        private bool IsModified
        {
            get { return this.mbEditFlag; }
            set { this.mbEditFlag = value; }
        }
        /// <summary>
        /// Erstellt die Steuerelemente
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.lblCompany = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.cmbBook = new SDComboBox();
            this.cmbGroup = new SDComboBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmbSubGroup = new SDComboBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSubGroup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCompany
            // 
            this.lblCompany.Appearance.Options.UseFont = true;
            this.lblCompany.Location = new System.Drawing.Point(12, 12);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(78, 14);
            this.lblCompany.TabIndex = 8;
            this.lblCompany.Text = "Leistungsbuch";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(211, 154);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(165, 154);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 12;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // cmbBook
            // 
            this.cmbBook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbBook.DataField = "";
            this.cmbBook.DataSource = null;
            this.cmbBook.DisplayMember = "";
            this.cmbBook.EditValueAsSelected = false;
            this.cmbBook.Location = new System.Drawing.Point(12, 31);
            this.cmbBook.MaxLength = 0;
            this.cmbBook.Name = "cmbBook";
            this.cmbBook.Properties.Appearance.Options.UseFont = true;
            this.cmbBook.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbBook.ReadOnly = false;
            this.cmbBook.Size = new System.Drawing.Size(239, 21);
            this.cmbBook.TabIndex = 15;
            this.cmbBook.TypeCode = 0;
            this.cmbBook.ValueMember = "";
            this.cmbBook.SelectedIndexChanged += new System.EventHandler(this.cmbCompanies_SelectedIndexChanged);
            // 
            // cmbGroup
            // 
            this.cmbGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbGroup.DataField = "";
            this.cmbGroup.DataSource = null;
            this.cmbGroup.DisplayMember = "";
            this.cmbGroup.EditValueAsSelected = false;
            this.cmbGroup.Location = new System.Drawing.Point(12, 76);
            this.cmbGroup.MaxLength = 0;
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Properties.Appearance.Options.UseFont = true;
            this.cmbGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbGroup.ReadOnly = false;
            this.cmbGroup.Size = new System.Drawing.Size(239, 21);
            this.cmbGroup.TabIndex = 17;
            this.cmbGroup.TypeCode = 0;
            this.cmbGroup.ValueMember = "";
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 57);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(90, 14);
            this.labelControl1.TabIndex = 16;
            this.labelControl1.Text = "Leistungsgruppe";
            // 
            // cmbSubGroup
            // 
            this.cmbSubGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSubGroup.DataField = "";
            this.cmbSubGroup.DataSource = null;
            this.cmbSubGroup.DisplayMember = "";
            this.cmbSubGroup.EditValueAsSelected = false;
            this.cmbSubGroup.Location = new System.Drawing.Point(12, 121);
            this.cmbSubGroup.MaxLength = 0;
            this.cmbSubGroup.Name = "cmbSubGroup";
            this.cmbSubGroup.Properties.Appearance.Options.UseFont = true;
            this.cmbSubGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSubGroup.ReadOnly = false;
            this.cmbSubGroup.Size = new System.Drawing.Size(239, 21);
            this.cmbSubGroup.TabIndex = 19;
            this.cmbSubGroup.TypeCode = 0;
            this.cmbSubGroup.ValueMember = "";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(12, 102);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(120, 14);
            this.labelControl2.TabIndex = 18;
            this.labelControl2.Text = "Leistungsuntergruppe";
            // 
            // frmChooseSpecificationBook
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(257, 199);
            this.Controls.Add(this.cmbSubGroup);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.cmbGroup);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.cmbBook);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.lblCompany);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmChooseSpecificationBook";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Leistungsbuch wählen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCompany_Closing);
            this.Load += new System.EventHandler(this.frmCompany_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSubGroup.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Form-Events

        private void frmCompany_Load(object sender, System.EventArgs e)
        {
            this.ComboBooksFill();

            // Preselection is nested: a group is located only when a book id was given, and a
            // subgroup only when a group id was given too. Each level fills the next combo before
            // that combo is searched.
            if (!string.IsNullOrEmpty(msBookID))
            {
                ScreenHandler.ComboLocate(cmbBook, msBookID);
                this.FillComboGroups(msBookID);
                if (!string.IsNullOrEmpty(msGroupId))
                {
                    ScreenHandler.ComboLocate(cmbGroup, msGroupId);
                    this.FillComboSubGroups(msBookID, msGroupId);
                    if (!string.IsNullOrEmpty(msSubGroupId))
                    {
                        ScreenHandler.ComboLocate(cmbSubGroup, msSubGroupId);
                    }
                }
            }

            // The fields are cleared here, so after a cancelled dialog the caller sees empty
            // strings; only a confirmed DetailsUpdate fills them again.
            msBookID = "";
            msGroupId = "";
            msSubGroupId = "";
            this.DetailsSwitchEditMode(true);
            this.IsModified = false;
        }

        private void frmCompany_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is stopped when CancelEdit returns false, that is when the save dialog was
            // dismissed or saving failed.
            e.Cancel = !this.CancelEdit();
        }

        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            // The form closes only when all three combos have a value. DetailsUpdate clears the
            // modified flag first, so the Closing handler shows no prompt.
            if (this.DetailsUpdate())
                this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void cmbCompanies_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Selection changes made while the combo lacks focus, such as ComboLocate during Load,
            // return here without refilling the dependent combo.
            if (!((System.Windows.Forms.Control)sender).Focused)
                return;

            if(cmbBook.SelectedValue != null)
                this.FillComboGroups(cmbBook.SelectedValue.ToString());
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!((System.Windows.Forms.Control)sender).Focused)
                return;

            // Both ids are needed because subgroups are looked up by book and group together.
            if (cmbBook.SelectedValue != null && cmbGroup.SelectedValue != null)
                this.FillComboSubGroups(cmbBook.SelectedValue.ToString(), cmbGroup.SelectedValue.ToString());
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Draws the form border with the application's painter and its default WinForms font
            // name.
            return (DevExpress.Skins.XtraForm.FormPainter)new ZallaFen.XtraFormPainter((System.Windows.Forms.Control)this, (DevExpress.Skins.ISkinProvider)this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        #endregion

        #region Allgemeine Hilefs-Methoden
        private bool CancelEdit()
        {
            bool bRc = true;
            try
            {
                if (this.IsModified)
                {
                    // Yes saves through DetailsUpdate, No discards the changes, and any other
                    // answer keeps the form open.
                    switch (this.mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                            bRc = this.DetailsUpdate();
                            break;
                        case DialogResult.No:
                            bRc = true;
                            break;
                        default:
                            bRc = false;
                            break;
                    }
                    // Editing is switched off only when the close goes ahead, which disables the
                    // book combo and the confirm button.
                    if (bRc)
                        this.DetailsSwitchEditMode(false);
                }
                return bRc;
            }
            catch (System.Exception Exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(Exc);
                // bRc keeps whatever value it had when the exception was thrown, true unless a
                // dialog branch had already changed it.
                return bRc;
            }
        }

        private bool DetailsUpdate()
        {
            try
            {
                // Values are written in order, book then group then subgroup. If the book and
                // group are chosen but the subgroup is empty, msBookID and msGroupId are already
                // set when false is returned.
                if (cmbBook.SelectedValue != null)
                    msBookID = cmbBook.SelectedValue.ToString();
                else
                    return false;
                if (cmbGroup.SelectedValue != null)
                    msGroupId = cmbGroup.SelectedValue.ToString();
                else
                    return false;
                if (cmbSubGroup.SelectedValue != null)
                    msSubGroupId = cmbSubGroup.SelectedValue.ToString();
                else
                    return false;

                this.IsModified = false;
                return true;
            }
            catch (System.Exception Exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(Exc);
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Form values go back to the settings object before the components are released.
            this.mclsAppSettings.SetIniFormValues(this);

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region ZenlaVikTableHandler/Display
        private void ComboBooksFill()
        {
            try
            {
                mclsBooks.FillListControl(this.cmbBook);
            }
            catch (System.Exception Exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(Exc);
            }
        }

        private void FillComboGroups(string sBookId)
        {
            try
            {
                // Nothing changes when the id is empty or the read fails, so the group combo keeps
                // its earlier list. Errors are not shown because NoMessage is passed.
                if(!string.IsNullOrEmpty(sBookId) && mclsBooks.Read(sBookId, ZallaFen.ExHandler.enuExHandling.NoMessage))
                {
                    mclsBooks.Groups.FillListControl(this.cmbGroup);
                    cmbGroup.Text = "";

                    // The old subgroup list belonged to the previous group, so it is dropped until
                    // a group is chosen again.
                    cmbSubGroup.DataSource = null;
                    cmbSubGroup.Text = "";
                }
                
            }
            catch (System.Exception Exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(Exc);
            }
        }

        private void FillComboSubGroups(string sBookId, string sGroupId)
        {
            try
            {
                if (!string.IsNullOrEmpty(sBookId) && !string.IsNullOrEmpty(sGroupId) && mclsBooks.Groups.Read(sBookId, sGroupId, ZallaFen.ExHandler.enuExHandling.NoMessage))
                {

                    // The list is filled for the given book and group pair, and the text is then
                    // cleared so no entry looks selected.
                    mclsBooks.Groups.SubGroups.FillListControl(this.cmbSubGroup, sBookId, sGroupId);
                    this.cmbSubGroup.Text = "";
                }

            }
            catch (System.Exception Exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(Exc);
            }
        }

        private void DetailsSwitchEditMode(bool bAllowEdit)
        {
            try
            {
                // Only the book combo and the confirm button are toggled; the group and subgroup
                // combos stay enabled.
                this.cmbBook.Enabled = bAllowEdit;
                this.btnCheck.Enabled = bAllowEdit;
                this.mbEditmode = bAllowEdit;
            }
            catch (System.Exception Exc)
            {
                this.mclsAppSettings.ExHandler.ShowException(Exc);
            }
        }

        #endregion
    }
}
