/*
 * A WinForms dialog that overwrites one employee's permission rows with a copy of another
 * employee's rows. On load the combo box is filled with employees and editing is enabled. Any
 * selection change sets the modified flag. The check button runs DetailsUpdate, which asks the
 * user to confirm, reads the chosen employee, deletes the target's permissions and adds each
 * source row back under the target's ID with a newly computed check value. The form closes only
 * when that copy succeeds, while the cancel button closes it at once.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using AlneZo;
using SDImages;
using ZallaFen;
using ZallaFen.Controls.IO;

using ZenlaVik.Tables;

namespace ZenlaVik
{
    public class frmPermissions_Copy : XtraForm
    {
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Target employee passed in by the caller; its permissions are the ones deleted and
        /// rewritten, while the combo box only chooses the source.
        /// </summary>
        private ZenlaVik.Tables.Employees mclsEmployee;

        private bool mbEditmode = false;
        /// <summary>
        /// Backs IsModified: set by any combo selection change, cleared on load and after a
        /// successful copy.
        /// </summary>
        private bool mbEditFlag = false;

        private LabelControl lblCompany;
        private SimpleButton btnCancel;
        private SimpleButton btnCheck;
        private SDComboBox cmbEmployees;

        #region constructor

        public frmPermissions_Copy(AppSettings clsX, ZenlaVik.Tables.Employees clsEmployee)
        {
            mclsAppSettings = clsX;

            mclsAppSettings.SetFormValues(this);

            InitializeComponent();

            mclsAppSettings.SetupForm(this);

            mclsEmployee = clsEmployee;

            this.Icon = GraphicsHelper.GetIconFromImage(ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, "0035", true));
        }

        #endregion // constructor

        bool IsModified
        {
            get { return mbEditFlag; }
            set { mbEditFlag = value; }
        }

        #region VisualElements

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            this.lblCompany = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.cmbEmployees = new ZallaFen.Controls.IO.SDComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEmployees.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCompany
            // 
            this.lblCompany.Appearance.Options.UseFont = true;
            this.lblCompany.Location = new System.Drawing.Point(12, 12);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(89, 14);
            this.lblCompany.TabIndex = 8;
            this.lblCompany.Text = "von Benutzer ...";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(235, 61);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Abbrechen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnCancel.SuperTip = superToolTip7;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(189, 61);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "Übernehmen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnCheck.SuperTip = superToolTip8;
            this.btnCheck.TabIndex = 12;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // cmbEmployees
            // 
            this.cmbEmployees.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbEmployees.DataField = "";
            this.cmbEmployees.DataSource = null;
            this.cmbEmployees.DisplayMember = "";
            this.cmbEmployees.EditValueAsSelected = false;
            this.cmbEmployees.Location = new System.Drawing.Point(12, 33);
            this.cmbEmployees.MaxLength = 0;
            this.cmbEmployees.Name = "cmbEmployees";
            this.cmbEmployees.Properties.Appearance.Options.UseFont = true;
            this.cmbEmployees.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.cmbEmployees.ReadOnly = false;
            this.cmbEmployees.Size = new System.Drawing.Size(224, 21);
            this.cmbEmployees.TabIndex = 14;
            this.cmbEmployees.TypeCode = 0;
            this.cmbEmployees.ValueMember = "";
            this.cmbEmployees.SelectedIndexChanged += new System.EventHandler(this.cmbCompanies_SelectedIndexChanged);
            // 
            // frmPermissions_Copy
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(281, 106);
            this.Controls.Add(this.cmbEmployees);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.lblCompany);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmPermissions_Copy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Berechtigungen kopieren";
            this.Load += new System.EventHandler(this.frmCompany_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbEmployees.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // save form values
            mclsAppSettings.SetIniFormValues(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion // VisualElements

        #region main functions

        /// <summary>
        /// Returns true when nothing was modified, when the user answers No, or when the user
        /// answers Yes and the copy succeeds. Cancel yields false, and edit mode is switched off
        /// only on a true result.
        /// </summary>
        private bool CancelEdit()
        {
            bool bXX = true;

            try
            {
                if (IsModified)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                            bXX = DetailsUpdate();
                            break;
                        case DialogResult.No:
                            bXX = true;
                            break;
                        default: // DialogResult.Cancel or any error
                            bXX = false;
                            break;
                    }
                    if (bXX)
                        DetailsSwitchEditMode(false);
                }

                return bXX;
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
                // After an exception the value decided so far is returned, which is the initial
                // true if the dialog itself threw.
                return bXX;
            }
        }

        /// <summary>
        /// Returns false when nothing is selected, the source employee cannot be read, the user
        /// declines the confirmation, or any step throws.
        /// </summary>
        private bool DetailsUpdate()
        {
            try
            {
                bool bXX = false;

                // SelectedValue is null while no entry is selected, so the copy needs an actual
                // choice.
                if (cmbEmployees.SelectedValue != null)
                {
                    string cCopy = cmbEmployees.SelectedValue.ToString();
                    ZenlaVik.Tables.Employees clsEmployees = new ZenlaVik.Tables.Employees(mclsAppSettings.Connection);

                    if (clsEmployees.Read(cCopy))
                    {
                        if (SDMessageBox.Show("Wollen Sie die Berechtigungen von " + clsEmployees.Forename.ToString() + " " + clsEmployees.Surname.ToString() + " kopieren ?", "Berechtigung kopieren", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                            var dtSource = clsEmployees.Permissions.Query(clsEmployees.ID.ToString());

                            // All of the target's rows are removed before the loop, so the target
                            // ends up with exactly the source's permissions. If an exception
                            // occurs partway through, the target keeps only the rows added before
                            // it.
                            mclsEmployee.Permissions.DeleteX(mclsEmployee.ID.ToString());

                            foreach (DataRow dr in dtSource.Rows)
                            {
                                mclsEmployee.Permissions.Add();
                                mclsEmployee.Permissions.IdEmployee = mclsEmployee.ID;
                                // Category and permission ID are taken from the source row, and
                                // the owner becomes the target employee.
                                mclsEmployee.Permissions.Category = dr["Category"];
                                mclsEmployee.Permissions.ID = dr["ID"].ToString();
                                // The check value is built from the target ID, category and
                                // permission ID joined as strings, plus 15. Because it includes
                                // the owner's ID, it is recomputed for each row rather than
                                // copied.
                                mclsEmployee.Permissions.Check = Routines.Crossfoot(DataHandler.CString(mclsEmployee.ID) + DataHandler.CString(dr["Category"]) + DataHandler.CString(dr["ID"])) + 15;
                                mclsEmployee.Permissions.Update();
                            }

                            IsModified = false;
                            bXX = true;
                        }
                    }
                }

                return bXX;
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
                return false;
            }
        }

        private void DetailsSwitchEditMode(bool bAllowEdit)
        {
            try
            {
                // The combo box and the check button are always enabled or disabled together.
                cmbEmployees.Enabled = bAllowEdit;
                btnCheck.Enabled = bAllowEdit;
                mbEditmode = bAllowEdit;
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        #endregion // main functions

        #region events

        private void frmCompany_Load(object sender, System.EventArgs e)
        {
            // The modified flag is cleared after filling, so any SelectedIndexChanged raised while
            // filling does not count as a user edit.
            mclsAppSettings.Employees.FillListControl(cmbEmployees);

            // allow editing
            DetailsSwitchEditMode(true);
            IsModified = false;
        }

        // check details
        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            // The form stays open if the copy returns false, for example after the user declines
            // the confirmation.
            if (DetailsUpdate())
            {
                Close();
            }
        }
        // cancel form
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without the save prompt even when a selection was made.
            Close();
        }

        #endregion // events

        private void cmbCompanies_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every change marks the form modified, including clearing the value with the Delete
            // button.
            IsModified = true;
        }
    }
}
