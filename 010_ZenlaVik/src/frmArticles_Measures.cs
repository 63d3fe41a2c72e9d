/*
 * Edits one measure record of an article: a measure unit chosen from a combo box and a factor,
 * with a sentence built from both shown beside them. On Load the combo is filled and the record is
 * shown, and from then on every edit refreshes the sentence and marks the form as modified. The
 * check button saves through the record's AcceptFromForm and Update and closes only if saving
 * worked. Every close, including the cancel button, passes through the Closing handler, which asks
 * to save unsaved changes and can keep the form open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen;

namespace ZenlaVik
{
    public class frmArticles_Measures : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Used for form setup, for showing every caught exception, for the save prompt and for
        /// storing form values when the form is disposed.
        /// </summary>
        AppSettings mclsAppSettings;





        /// <summary>
        /// Only written by DetailsSwitchEditMode and never read in this form.
        /// </summary>
        bool mbEditmode;
        bool mbEditFlag;

        Tables.Articles mclsArticles;
        Tables.Articles_Measures mclsArticles_Measures;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private System.Windows.Forms.Label lblMeasures;
        private System.Windows.Forms.Label lblPurchaseMeasure;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtFactor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblResult;
        private ZallaFen.Controls.IO.SDComboBox pcmbMeasure;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// SetFormValues runs before InitializeComponent and SetupForm after it, so the settings
        /// act on the form both before and after its controls exist.
        /// </summary>
        public frmArticles_Measures(AppSettings clsAppSettings, Tables.Articles clsArticles, Tables.Articles_Measures clsMeasures)
        {
            mclsAppSettings = clsAppSettings;
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();

            mclsAppSettings.SetupForm(this);

            mclsArticles = clsArticles;
            mclsArticles_Measures = clsMeasures;
        }

        bool IsModified
        {
            get { return mbEditFlag; }
            set
            {
                mbEditFlag = value;


            }
        }

        #region "Initialiser overrides"


        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.lblMeasures = new System.Windows.Forms.Label();
            this.lblPurchaseMeasure = new System.Windows.Forms.Label();
            this.ptxtFactor = new ZallaFen.Controls.IO.SDCalcEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            this.pcmbMeasure = new ZallaFen.Controls.IO.SDComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtFactor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbMeasure.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(338, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            this.btnCancel.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.btnCancel.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Abbrechen" });
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCheck.Location = new System.Drawing.Point(292, 100);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            this.btnCheck.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.btnCheck.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Übernehmen" });
            this.btnCheck.TabIndex = 12;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // lblMeasures
            // 
            this.lblMeasures.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblMeasures.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMeasures.Location = new System.Drawing.Point(12, 9);
            this.lblMeasures.Name = "lblMeasures";
            this.lblMeasures.Size = new System.Drawing.Size(366, 18);
            this.lblMeasures.TabIndex = 922;
            this.lblMeasures.Text = "Lagereinheit";
            this.lblMeasures.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblPurchaseMeasure
            // 
            this.lblPurchaseMeasure.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPurchaseMeasure.Location = new System.Drawing.Point(12, 43);
            this.lblPurchaseMeasure.Name = "lblPurchaseMeasure";
            this.lblPurchaseMeasure.Size = new System.Drawing.Size(96, 17);
            this.lblPurchaseMeasure.TabIndex = 923;
            this.lblPurchaseMeasure.Text = "Mengeneinheit";
            // 
            // ptxtFactor
            // 
            this.ptxtFactor.DataField = "Factor";
            this.ptxtFactor.Location = new System.Drawing.Point(115, 63);
            this.ptxtFactor.MaxLength = 0;
            this.ptxtFactor.Name = "ptxtFactor";
            this.ptxtFactor.Properties.Appearance.Options.UseFont = true;
            this.ptxtFactor.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtFactor.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtFactor.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.F11);
            this.ptxtFactor.Size = new System.Drawing.Size(80, 21);
            this.ptxtFactor.TabIndex = 925;
            this.ptxtFactor.TypeCode = 0;
            this.ptxtFactor.TextChanged += new System.EventHandler(this.ptxtFactor_TextChanged);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(114, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 17);
            this.label1.TabIndex = 926;
            this.label1.Text = "Faktor";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(201, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 17);
            this.label2.TabIndex = 927;
            this.label2.Text = "=";
            // 
            // lblResult
            // 
            this.lblResult.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblResult.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblResult.Location = new System.Drawing.Point(221, 66);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(157, 17);
            this.lblResult.TabIndex = 928;
            // 
            // pcmbMeasure
            // 
            this.pcmbMeasure.DataField = "Measure";
            this.pcmbMeasure.DataSource = null;
            this.pcmbMeasure.DisplayMember = "";
            this.pcmbMeasure.EditValueAsSelected = true;
            this.pcmbMeasure.Location = new System.Drawing.Point(12, 63);
            this.pcmbMeasure.MaxLength = 0;
            this.pcmbMeasure.Name = "pcmbMeasure";
            this.pcmbMeasure.Properties.Appearance.Options.UseFont = true;
            this.pcmbMeasure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbMeasure.ReadOnly = false;
            this.pcmbMeasure.Size = new System.Drawing.Size(80, 21);
            this.pcmbMeasure.TabIndex = 924;
            this.pcmbMeasure.TypeCode = 0;
            this.pcmbMeasure.ValueMember = "";
            this.pcmbMeasure.SelectedIndexChanged += new System.EventHandler(this.pcmbMeasure_SelectedIndexChanged);
            // 
            // frmArticles_Measures
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(384, 145);
            this.Controls.Add(this.pcmbMeasure);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ptxtFactor);
            this.Controls.Add(this.lblPurchaseMeasure);
            this.Controls.Add(this.lblMeasures);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmArticles_Measures";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Lagereinheiten";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmArticles_Measures_Closing);
            this.Load += new System.EventHandler(this.frmArticles_Measures_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtFactor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbMeasure.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }
        /// <summary>
        /// Form values go back to the settings before the controls are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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

        #endregion

        #region "Private functions"

        /// <summary>
        /// Returns whether closing may go on: true when nothing changed, the save result on Yes (a
        /// failed save keeps the form open), true on No so changes are discarded, and false for any
        /// other answer.
        /// </summary>
        bool CancelEdit()
        {
            bool bAbort = true;
            try
            {
                if (IsModified)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                            bAbort = DetailsUpdate();
                            break;
                        case DialogResult.No:
                            bAbort = true;
                            break;
                        default:
                            bAbort = false;
                            break;
                    }
                    // Edit mode is switched off only when the form will close, which also disables
                    // the check button.
                    if (bAbort)
                    {
                        DetailsSwitchEditMode(false);
                    }

                }
                return bAbort;
            }
            catch (System.Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return bAbort;
            }
        }


        /// <summary>
        /// With purchase measure "Karton", factor text "12" and measure "Stk", the label reads "1
        /// Karton ist 12 Stk".
        /// </summary>
        void ShowResult()
        {
            try
            {
                string strResult = "1 " + mclsArticles.PurchaseMeasure + " ist " + ptxtFactor.Text + " " + pcmbMeasure.Text;
                lblResult.Text = strResult;
            }
            catch (System.Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                lblResult.Text = "";
            }
        }

        /// <summary>
        /// AcceptFromForm copies the control values into the record before Update writes it, and
        /// the modified flag is cleared only after both succeed. On an exception the flag stays
        /// set, so closing still prompts.
        /// </summary>
        bool DetailsUpdate()
        {
            try
            {

                mclsArticles_Measures.AcceptFromForm(this);
                mclsArticles_Measures.Update();
                IsModified = false;
                return true;
            }
            catch (System.Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return false;
            }
        }


        void DetailsSwitchEditMode(bool bAllowEdit)
        {
            try
            {
                btnCheck.Enabled = bAllowEdit;
                mbEditmode = bAllowEdit;


            }
            catch (System.Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }


        #endregion

        #region "Event handlers"

        private void frmArticles_Measures_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.lblMeasures.Text = "Lagereinheit für Artikel " + mclsArticles.ID + " für 1 " + mclsArticles.PurchaseMeasure;
                // The combo is filled before the record is displayed, so the stored measure can be
                // shown in it.
                mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeMeasures, this.pcmbMeasure);


                mclsArticles_Measures.SetupForm(this);
                mclsArticles_Measures.DisplayAtForm(this);

                this.ptxtFactor.Text = mclsArticles_Measures.Factor.ToString();

                // Setting the factor text and displaying the record can fire the change handlers,
                // which set the flag, so it is reset here once loading is done.
                IsModified = false;

            }
            catch (System.Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }



        }


        private void btnCheck_Click(object sender, System.EventArgs e)
        {

            // After a successful save the flag is false, so the Close call below passes through
            // CancelEdit without a prompt.
            if (DetailsUpdate())
            {
                this.Close();
            }



        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();

        }

        /// <summary>
        /// This handler is attached in InitializeComponent, so the combo box's selection
        /// refreshes lblResult.
        /// </summary>
        private void pcmbMeasure_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ShowResult();
            IsModified = true;
        }

        /// <summary>
        /// Every change to the factor text, including the one made during Load, rebuilds the
        /// sentence and marks the form as modified.
        /// </summary>
        private void ptxtFactor_TextChanged(object sender, System.EventArgs e)
        {
            ShowResult();
            IsModified = true;
        }

        private void frmArticles_Measures_Closing(object sender, CancelEventArgs e)
        {
            // The close is cancelled whenever CancelEdit returns false, for example when saving
            // fails or the prompt is dismissed.
            e.Cancel = !CancelEdit();
        }
        #endregion
    }

}
