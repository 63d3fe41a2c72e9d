/*
 * Edits a single title or group-sum position held in a ParamString: the description text and a
 * choice between "Hauptgruppe" and "Gruppe". The form loads the ParamString into its controls on
 * Load. The OK button writes the values back and closes the form. The caller then reads OkClicked
 * and PosDatas to decide whether to take the edited values. If the document is not updateable, the
 * form opens read-only and the OK button is hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using DevExpress.Utils;
using System.Windows.Forms;

using DevExpress;
using DevExpress.Utils.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Helpers;
using DevExpress.XtraNavBar;

namespace ZenlaVik
{
    public class frmDocsMerchandise_TitleSum : DevExpress.XtraEditors.XtraForm
    {
        #region Attribute
        AppSettings mclsAppSettings;
        ZenlaVik.Tables.DocsMerchandise mclsDocs;
        /// <summary>
        /// Holds the position values, and after OK the copy rebuilt from the form.
        /// </summary>
        ZallaFen.ParamString mPosDatas;
        /// <summary>
        /// Set only by a successful OK, so Cancel, closing the window or an exception leaves it
        /// false.
        /// </summary>
        bool mbOkClicked;
        System.Windows.Forms.Label lblKurztext1;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.GroupControl groupControlDatas;
        private DevExpress.XtraEditors.RadioGroup grpTitleType;
        private ZallaFen.ExHandler mclsExHandler = new ZallaFen.ExHandler();
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescriptionLine1;

        #endregion Attribute
        #region Constructor
        public frmDocsMerchandise_TitleSum(AppSettings clsX, ZenlaVik.Tables.DocsMerchandise clsDocs, ZallaFen.ParamString PosDatas)
        {
            mclsAppSettings = clsX;
            // Runs before InitializeComponent while SetupForm runs after it, so the settings calls
            // are split around control creation.
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();

            mclsAppSettings.SetupForm(this);

            mclsDocs = clsDocs;
            mPosDatas = PosDatas;
        }
        #endregion Constructor
        #region Properties
        public ZallaFen.ParamString PosDatas
        {
            get { return mPosDatas; }
        }
        /// <summary>
        /// Callers must check this before using PosDatas, because PosDatas is readable even after a
        /// cancel.
        /// </summary>
        public bool OkClicked
        {
            get { return mbOkClicked; }
        }
        #endregion Properties
        #region Methods
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel,
				 ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }
        protected override void Dispose(bool disposing)
        {
            // Saves the form settings before the components are disposed.
            mclsAppSettings.SetIniFormValues(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion Methods
        #region Designer
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.lblKurztext1 = new System.Windows.Forms.Label();
            this.groupControlDatas = new DevExpress.XtraEditors.GroupControl();
            this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.grpTitleType = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).BeginInit();
            this.groupControlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTitleType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(222, 168);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(176, 168);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnOk.SuperTip = superToolTip2;
            this.btnOk.TabIndex = 2;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblKurztext1
            // 
            this.lblKurztext1.Location = new System.Drawing.Point(7, 30);
            this.lblKurztext1.Name = "lblKurztext1";
            this.lblKurztext1.Size = new System.Drawing.Size(238, 16);
            this.lblKurztext1.TabIndex = 4;
            this.lblKurztext1.Text = "Bezeichnung";
            // 
            // groupControlDatas
            // 
            this.groupControlDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlDatas.AppearanceCaption.Options.UseFont = true;
            this.groupControlDatas.Controls.Add(this.ptxtDescriptionLine1);
            this.groupControlDatas.Controls.Add(this.grpTitleType);
            this.groupControlDatas.Controls.Add(this.lblKurztext1);
            this.groupControlDatas.Location = new System.Drawing.Point(0, 0);
            this.groupControlDatas.Name = "groupControlDatas";
            this.groupControlDatas.Size = new System.Drawing.Size(266, 165);
            this.groupControlDatas.TabIndex = 0;
            this.groupControlDatas.Text = "Daten";
            // 
            // ptxtDescriptionLine1
            // 
            this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine1.AutoScrollBar = true;
            this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
            this.ptxtDescriptionLine1.Location = new System.Drawing.Point(7, 51);
            this.ptxtDescriptionLine1.MaxLength = 0;
            this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
            this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine1.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtDescriptionLine1.Size = new System.Drawing.Size(252, 69);
            this.ptxtDescriptionLine1.TabIndex = 1;
            this.ptxtDescriptionLine1.TypeCode = 0;
            this.ptxtDescriptionLine1.UseParentFont = true;
            // 
            // grpTitleType
            // 
            this.grpTitleType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpTitleType.EditValue = 1;
            this.grpTitleType.Location = new System.Drawing.Point(7, 131);
            this.grpTitleType.Name = "grpTitleType";
            this.grpTitleType.Properties.Appearance.Options.UseFont = true;
            this.grpTitleType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, " Hauptgruppe"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Gruppe")});
            this.grpTitleType.Size = new System.Drawing.Size(252, 25);
            this.grpTitleType.TabIndex = 5;
            // 
            // frmDocsMerchandise_TitleSum
            // 
            this.ClientSize = new System.Drawing.Size(269, 213);
            this.Controls.Add(this.groupControlDatas);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.KeyPreview = true;
            this.Name = "frmDocsMerchandise_TitleSum";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Gruppensumme";
            this.Load += new System.EventHandler(this.frmDocsMerchandise_TitleSum_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocsMerchandise_TitleSum_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).EndInit();
            this.groupControlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTitleType.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Designer
        #region Events
        private void frmDocsMerchandise_TitleSum_Load(object sender, System.EventArgs e)
        {
            try
            {
                ZallaFen.ScreenHandler.DisplayParamStringAtForm(this, mPosDatas);
                // The stored "Indent" is used as the radio index, not the item value, so "1"
                // selects "Gruppe" and "0" selects "Hauptgruppe".
                grpTitleType.SelectedIndex = ZallaFen.DataHandler.CInt(mPosDatas.GetValue("Indent"));

                // For a document that cannot be updated, the fields are locked and OK is hidden,
                // so the dialog can only be cancelled.
                if (!mclsDocs.IsUpdateable)
                {
                    ZallaFen.ScreenHandler.SetEditMode(this, false);
                    btnOk.Visible = false;
                }

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                //Nachricht bei Abbruch der Methode
                mclsExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.NoHandling);
            }
        }



        /// <summary>
        /// KeyPreview is set, so these shortcuts reach the form even while the text box has focus;
        /// any exception is swallowed.
        /// </summary>
        private void frmDocsMerchandise_TitleSum_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.S && e.Control)
                {
                    btnOk.PerformClick();
                    e.Handled = true;
                }

                // Keys.Next is Page Down, which saves like Ctrl+S.
                if (e.KeyCode == Keys.Next)
                {
                    btnOk.PerformClick();
                    e.Handled = true;
                }
            }
            catch (Exception)
            { }
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Reads the fields back into the ParamString first, then overwrites "Indent" with
                // the radio index, mirroring the load.
                mPosDatas = ZallaFen.ScreenHandler.AcceptParamStringFromForm(this, mPosDatas);
                mPosDatas.SetValue("Indent", grpTitleType.SelectedIndex);


                //***** Abmeldung *****
                mbOkClicked = true;
                // On an exception, the flag stays unset and the form stays open after the error is
                // shown.
                Close();
            }
            catch (Exception ex)
            {
                //Nachricht bei Abbruch der Methode
                mclsExHandler.ShowException(ex);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without touching mPosDatas or the OK flag.
            Close();
        }

        #endregion Events
    }
}
