/*
 * Edits one calculation position row (position number, article, two description lines, details,
 * quantity and measure) in a dialog. Load copies the row into the controls, or shows them
 * read-only when the calculation cannot be updated. Typing an article number sets a pending
 * re-read. Leaving the field or pressing OK then reads the article and refills the measure, and
 * also the descriptions unless the article is miscellaneous. OK writes the controls back into the
 * row and sets OkClicked, which the caller reads along with PosDatas after the form closes.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using ZallaFen.Controls.IO;
using ZallaFen;
using static ZallaFen.DataTypes;
using System;
using System.Data;
using System.Windows.Forms;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    public class frmCalc_Title : XtraForm
    {
        private AppSettings mclsAppSettings;
        private ExHandler mclsExHandler = new ExHandler();
        private Calculations mclsDocs;
        private Articles mclsArticles;
        private DataRow mdrPos;
        /// <summary>
        /// Only a successful btnOk_Click sets this; Cancel or closing the window leaves it false.
        /// </summary>
        private bool mbOkClicked = false;
        /// <summary>
        /// True while the article number has changed but has not yet been read; only a successful
        /// ReadAndDisplayArticle clears it.
        /// </summary>
        private bool mbReRead;
        private Label lblArtikelNr;
        private Label lblKurztext1;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;
        private Label lblKurztext2;
        private SDTextBox ptxtArticleNr;
        private SDTextBox ptxtDescriptionLine1;
        private SDTextBox ptxtDescriptionLine2;
        private SimpleButton btnSearchArticle;
        private SDTextBox ptxtPosNr;
        private Label lblPosNr;
        private SDCalcEdit ptxtQuantity;
        private Label lblQuantity;
        private SDMultiLineTextBox ptxtDescriptionDetails;
        private Label lblDescriptionDetails;
        private DevExpress.Utils.ToolTipController toolTip1;
        private System.ComponentModel.IContainer components;
        private SDComboBox pcmbMeasure;

        /// <summary>
        /// The row is kept as given and only replaced when OK accepts the form; the Articles reader
        /// uses the shared application connection.
        /// </summary>
        public frmCalc_Title(AppSettings clsX, Calculations clsDocs, DataRow dr)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            mclsDocs = clsDocs;
            mdrPos = dr;
            mclsArticles = new Articles(mclsAppSettings.Connection);
        }

        /// <summary>
        /// Returns the constructor's row until OK succeeds, then the row returned by
        /// AcceptDataRowFromForm.
        /// </summary>
        public DataRow PosDatas
        {
            get
            {
                return mdrPos;
            }
        }

        public bool OkClicked
        {
            get
            {
                return mbOkClicked;
            }
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Does nothing for a calculation that cannot be updated, so the read-only state set in
        /// Load stays. Miscellaneous articles unlock both description lines and the measure. Other
        /// articles follow the ini settings for the lines and keep the measure locked.
        /// </summary>
        private void ArticleSetEditMode()
        {
            if (mclsDocs.IsUpdateable)
            {
                if (mclsArticles.IsMiscellaneousArticle(ptxtArticleNr.Text))
                {
                    ScreenHandler.SetEditMode(ptxtDescriptionLine1, true);
                    ScreenHandler.SetEditMode(ptxtDescriptionLine2, true);
                    ScreenHandler.SetEditMode(pcmbMeasure, true);
                }
                else
                {
                    ScreenHandler.SetEditMode(ptxtDescriptionLine1, mclsAppSettings.IniValues.DescriptionLine1Editable);
                    ScreenHandler.SetEditMode(ptxtDescriptionLine2, mclsAppSettings.IniValues.DescriptionLine2Editable);
                    ScreenHandler.SetEditMode(pcmbMeasure, false);
                }
            }
        }

        /// <summary>
        /// Read is told to throw, so any lookup failure lands in the catch, where the caller's
        /// iOnEx decides how it is reported. On failure it returns false and mbReRead stays set, so
        /// the next Leave or OK tries again.
        /// </summary>
        private bool ReadAndDisplayArticle(ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsArticles.Read(ptxtArticleNr.Text, ExHandler.enuExHandling.Throw);
                // A miscellaneous article keeps whatever descriptions the user typed; only the
                // measure is taken over.
                if (!mclsArticles.IsMiscellaneousArticle(ptxtArticleNr.Text))
                {
                    ptxtDescriptionLine1.Text = mclsArticles.DescriptionLine1.ToString();
                    ptxtDescriptionLine2.Text = mclsArticles.DescriptionLine2.ToString();
                    ptxtDescriptionDetails.Text = mclsArticles.DescriptionDetails.ToString();
                }
                pcmbMeasure.SelectedIndex = -1;
                pcmbMeasure.Text = mclsArticles.PurchaseMeasure.ToString();
                mbReRead = false;
                ArticleSetEditMode();
                return true;
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Stores the form values before disposal, the counterpart of SetFormValues in the
            // constructor.
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.lblArtikelNr = new System.Windows.Forms.Label();
            this.lblKurztext1 = new System.Windows.Forms.Label();
            this.lblKurztext2 = new System.Windows.Forms.Label();
            this.ptxtArticleNr = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDescriptionLine2 = new ZallaFen.Controls.IO.SDTextBox();
            this.btnSearchArticle = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtPosNr = new ZallaFen.Controls.IO.SDTextBox();
            this.lblPosNr = new System.Windows.Forms.Label();
            this.ptxtQuantity = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.ptxtDescriptionDetails = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.lblDescriptionDetails = new System.Windows.Forms.Label();
            this.toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
            this.pcmbMeasure = new ZallaFen.Controls.IO.SDComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPosNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbMeasure.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(249, 266);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 999;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(203, 266);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnOk.SuperTip = superToolTip2;
            this.btnOk.TabIndex = 998;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblArtikelNr
            // 
            this.lblArtikelNr.Location = new System.Drawing.Point(97, 11);
            this.lblArtikelNr.Name = "lblArtikelNr";
            this.lblArtikelNr.Size = new System.Drawing.Size(92, 17);
            this.lblArtikelNr.TabIndex = 2;
            this.lblArtikelNr.Text = "Artikel -Nr.";
            // 
            // lblKurztext1
            // 
            this.lblKurztext1.Location = new System.Drawing.Point(8, 55);
            this.lblKurztext1.Name = "lblKurztext1";
            this.lblKurztext1.Size = new System.Drawing.Size(145, 18);
            this.lblKurztext1.TabIndex = 4;
            this.lblKurztext1.Text = "Kurztext 1";
            // 
            // lblKurztext2
            // 
            this.lblKurztext2.Location = new System.Drawing.Point(8, 101);
            this.lblKurztext2.Name = "lblKurztext2";
            this.lblKurztext2.Size = new System.Drawing.Size(189, 17);
            this.lblKurztext2.TabIndex = 7;
            this.lblKurztext2.Text = "Kurztext 2";
            // 
            // ptxtArticleNr
            // 
            this.ptxtArticleNr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtArticleNr.DataField = "IdArticle";
            this.ptxtArticleNr.Location = new System.Drawing.Point(100, 29);
            this.ptxtArticleNr.MaxLength = 15;
            this.ptxtArticleNr.Name = "ptxtArticleNr";
            this.ptxtArticleNr.Properties.MaxLength = 15;
            this.ptxtArticleNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtArticleNr.Size = new System.Drawing.Size(89, 20);
            this.ptxtArticleNr.TabIndex = 1;
            this.ptxtArticleNr.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.Text;
            this.ptxtArticleNr.UseParentFont = true;
            this.ptxtArticleNr.TextChanged += new System.EventHandler(this.ptxtArticleNr_TextChanged);
            this.ptxtArticleNr.Leave += new System.EventHandler(this.ptxtArticleNr_Leave);
            // 
            // ptxtDescriptionLine1
            // 
            this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
            this.ptxtDescriptionLine1.Location = new System.Drawing.Point(8, 75);
            this.ptxtDescriptionLine1.MaxLength = 40;
            this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
            this.ptxtDescriptionLine1.Properties.MaxLength = 40;
            this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine1.Size = new System.Drawing.Size(281, 20);
            this.ptxtDescriptionLine1.TabIndex = 2;
            this.ptxtDescriptionLine1.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.Text;
            this.ptxtDescriptionLine1.UseParentFont = true;
            // 
            // ptxtDescriptionLine2
            // 
            this.ptxtDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
            this.ptxtDescriptionLine2.Location = new System.Drawing.Point(8, 120);
            this.ptxtDescriptionLine2.MaxLength = 40;
            this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
            this.ptxtDescriptionLine2.Properties.MaxLength = 40;
            this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine2.Size = new System.Drawing.Size(281, 20);
            this.ptxtDescriptionLine2.TabIndex = 3;
            this.ptxtDescriptionLine2.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.Text;
            this.ptxtDescriptionLine2.UseParentFont = true;
            // 
            // btnSearchArticle
            // 
            this.btnSearchArticle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchArticle.Location = new System.Drawing.Point(195, 29);
            this.btnSearchArticle.Name = "btnSearchArticle";
            this.btnSearchArticle.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem3.Text = "Artikel suchen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnSearchArticle.SuperTip = superToolTip3;
            this.btnSearchArticle.TabIndex = 900;
            this.btnSearchArticle.TabStop = false;
            this.btnSearchArticle.Click += new System.EventHandler(this.btnSearchArticle_Click);
            // 
            // ptxtPosNr
            // 
            this.ptxtPosNr.DataField = "PosNr";
            this.ptxtPosNr.Location = new System.Drawing.Point(8, 29);
            this.ptxtPosNr.MaxLength = 15;
            this.ptxtPosNr.Name = "ptxtPosNr";
            this.ptxtPosNr.Properties.MaxLength = 15;
            this.ptxtPosNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPosNr.Size = new System.Drawing.Size(80, 20);
            this.ptxtPosNr.TabIndex = 0;
            this.ptxtPosNr.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.Text;
            this.ptxtPosNr.UseParentFont = true;
            // 
            // lblPosNr
            // 
            this.lblPosNr.Location = new System.Drawing.Point(8, 7);
            this.lblPosNr.Name = "lblPosNr";
            this.lblPosNr.Size = new System.Drawing.Size(83, 20);
            this.lblPosNr.TabIndex = 10;
            this.lblPosNr.Text = "Position";
            this.lblPosNr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtQuantity
            // 
            this.ptxtQuantity.DataField = "Quantity";
            this.ptxtQuantity.Location = new System.Drawing.Point(8, 163);
            this.ptxtQuantity.MaxLength = 0;
            this.ptxtQuantity.Name = "ptxtQuantity";
            this.ptxtQuantity.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtQuantity.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtQuantity.Size = new System.Drawing.Size(80, 20);
            this.ptxtQuantity.TabIndex = 4;
            this.ptxtQuantity.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.Text;
            this.ptxtQuantity.UseParentFont = true;
            // 
            // lblQuantity
            // 
            this.lblQuantity.Location = new System.Drawing.Point(8, 141);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(168, 20);
            this.lblQuantity.TabIndex = 11;
            this.lblQuantity.Text = "Menge";
            this.lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtDescriptionDetails
            // 
            this.ptxtDescriptionDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionDetails.AutoScrollBar = true;
            this.ptxtDescriptionDetails.DataField = "DescriptionDetails";
            this.ptxtDescriptionDetails.Location = new System.Drawing.Point(8, 210);
            this.ptxtDescriptionDetails.MaxLength = 0;
            this.ptxtDescriptionDetails.Name = "ptxtDescriptionDetails";
            this.ptxtDescriptionDetails.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionDetails.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtDescriptionDetails.Size = new System.Drawing.Size(281, 50);
            this.ptxtDescriptionDetails.TabIndex = 6;
            this.ptxtDescriptionDetails.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.Text;
            this.ptxtDescriptionDetails.UseParentFont = true;
            // 
            // lblDescriptionDetails
            // 
            this.lblDescriptionDetails.Location = new System.Drawing.Point(8, 187);
            this.lblDescriptionDetails.Name = "lblDescriptionDetails";
            this.lblDescriptionDetails.Size = new System.Drawing.Size(181, 19);
            this.lblDescriptionDetails.TabIndex = 22;
            this.lblDescriptionDetails.Text = "Langtext";
            this.lblDescriptionDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pcmbMeasure
            // 
            this.pcmbMeasure.DataField = "Measure";
            this.pcmbMeasure.DataSource = null;
            this.pcmbMeasure.DisplayMember = "";
            this.pcmbMeasure.EditValueAsSelected = false;
            this.pcmbMeasure.Location = new System.Drawing.Point(94, 163);
            this.pcmbMeasure.MaxLength = 0;
            this.pcmbMeasure.Name = "pcmbMeasure";
            this.pcmbMeasure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbMeasure.ReadOnly = false;
            this.pcmbMeasure.Size = new System.Drawing.Size(82, 20);
            this.pcmbMeasure.TabIndex = 5;
            this.pcmbMeasure.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.Text;
            this.pcmbMeasure.UseParentFont = true;
            this.pcmbMeasure.ValueMember = "";
            // 
            // frmCalc_Title
            // 
            this.ClientSize = new System.Drawing.Size(295, 312);
            this.Controls.Add(this.ptxtDescriptionDetails);
            this.Controls.Add(this.pcmbMeasure);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblDescriptionDetails);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblKurztext1);
            this.Controls.Add(this.lblKurztext2);
            this.Controls.Add(this.ptxtArticleNr);
            this.Controls.Add(this.ptxtDescriptionLine1);
            this.Controls.Add(this.ptxtDescriptionLine2);
            this.Controls.Add(this.btnSearchArticle);
            this.Controls.Add(this.ptxtPosNr);
            this.Controls.Add(this.lblPosNr);
            this.Controls.Add(this.ptxtQuantity);
            this.Controls.Add(this.lblQuantity);
            this.Controls.Add(this.lblArtikelNr);
            this.KeyPreview = true;
            this.Name = "frmCalc_Title";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmCalc_Title_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCalc_Title_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPosNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbMeasure.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private void frmCalc_Title_Load(object sender, EventArgs e)
        {
            try
            {
                if (mclsDocs.IsUpdateable)
                {
                    // The quantity is switched to integer input only in edit mode; the designer
                    // leaves it as text.
                    ptxtQuantity.TypeCode = DataHandler.CSDType2Int(enuSDTypeCodes.Integer);
                    mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeMeasures, pcmbMeasure);
                    pcmbMeasure.SelectedIndex = -1;                    
                    // Fills each control from the row column named by its DataField, after the
                    // measure list exists so the stored measure can show.
                    ScreenHandler.DisplayDataRowAtForm(this, mdrPos);
                    ScreenHandler.SetEditMode(ptxtPosNr, DataHandler.CBoolean(mclsDocs.IndividualLineNumbers));
                    // An empty article number defaults to "999999" and flags a re-read, so leaving
                    // the field or pressing OK loads that article.
                    if (string.IsNullOrEmpty(ptxtArticleNr.Text))
                    {
                        ptxtArticleNr.Text = "999999";
                        mbReRead = true;
                    }
                    toolTip1.SetToolTip(ptxtArticleNr, mclsAppSettings.ToolTipSearchWithStrgF);

                    ptxtDescriptionDetails.Properties.BeforeShowMenu
                        += mclsAppSettings.ExtendDefaultDevExpressPopup;

                    // Runs after the row is displayed so the edit modes match the loaded article
                    // number.
                    ArticleSetEditMode();
                }
                else
                {
                    ScreenHandler.DisplayDataRowAtForm(this, mdrPos);
                    // Locks every control and hides OK and search, leaving Cancel as the only way
                    // out, with OkClicked false.
                    ScreenHandler.SetEditMode(this, false);
                    btnOk.Visible = false;
                    btnSearchArticle.Visible = false;
                }
                mclsAppSettings.IndivAfterOpen(this);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // If validation throws, nothing is read or accepted, the exception is shown and
                // the form stays open.
                ScreenHandler.CheckInput(this);
                if (mbReRead)
                {
                    // A pending article change is read before accepting, so the row gets the
                    // article's measure and descriptions rather than stale ones.
                    ReadAndDisplayArticle(ExHandler.enuExHandling.Throw);
                }
                mdrPos = ScreenHandler.AcceptDataRowFromForm(this, mdrPos);
                mbOkClicked = true;
                this.Close();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ptxtArticleNr_Leave(object sender, EventArgs e)
        {
            if (mbReRead)
            {
                // Show mode reports a failed lookup without stopping focus from moving on.
                ReadAndDisplayArticle(ExHandler.enuExHandling.Show);
            }
        }

        private void btnSearchArticle_Click(object sender, EventArgs e)
        {
            string lsArticle;
            frmArticlesSearching frmX;

            try
            {
                // The search form gets the current number as its default, and a flag telling
                // whether the field was non-empty.
                frmX = new frmArticlesSearching(mclsAppSettings, ptxtArticleNr.Text != "")
                {
                    msDefaultValue = ptxtArticleNr.Text
                };
                frmX.ShowDialog();
                // SelectedID is read before Dispose; if it is empty or null, nothing on this form
                // changes.
                lsArticle = frmX.SelectedID;
                frmX.Dispose();
                if (!string.IsNullOrEmpty(lsArticle))
                {
                    ptxtArticleNr.Text = lsArticle;
                    // Reading straight away also clears any re-read flag that TextChanged set when
                    // the field still had focus, for example after Ctrl+F.
                    ReadAndDisplayArticle(ExHandler.enuExHandling.Throw);
                    // Focus moves to the first field the user can still edit after the article's
                    // edit modes were applied.
                    if (ScreenHandler.IsEditable(ptxtDescriptionLine1))
                    {
                        ptxtDescriptionLine1.Focus();
                    }
                    else if (ScreenHandler.IsEditable(ptxtDescriptionLine2))
                    {
                        ptxtDescriptionLine2.Focus();
                    }
                    else
                    {
                        ptxtQuantity.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void ptxtArticleNr_TextChanged(object sender, EventArgs e)
        {
            // Only changes typed while the field has focus count, so text set by
            // DisplayDataRowAtForm or the search does not flag a re-read.
            if (ptxtArticleNr.Focused)
            {
                ArticleSetEditMode();
                mbReRead = true;
            }
        }

        /// <summary>
        /// Receives keys from child controls because KeyPreview is set on the form.
        /// </summary>
        private void frmCalc_Title_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            SDCalcEdit calcEditAffected;

            // The focused control is the inner mask box of an SDCalcEdit, matched by type name, so
            // these keys go to the calculator instead of the form.
            if ((ActiveControl != null) && (ActiveControl.GetType().Name == "TextBoxMaskBox") && 
                (ActiveControl.Parent.GetType().Name == "SDCalcEdit"))
            {
                calcEditAffected = ActiveControl.Parent as SDCalcEdit;

                switch (e.KeyCode)
                {
                    case Keys.Tab:
                    case Keys.Enter:
                    case Keys.Escape:
                        // Is currently editing the underlying SDCalcEdit
                        // Send the key to it and mark the keypress as handled
                        e.Handled = true;
                        calcEditAffected.SendKey(e);
                        break;
                }
                if (e.Handled)
                {
                    return;
                }
            }

            // Because && binds tighter than ||, this matches Ctrl+F, or F2 with or without
            // modifiers.
            if ((e.KeyCode == Keys.F) && e.Control || (e.KeyCode == Keys.F2))
            {
                btnSearchArticle.PerformClick();
            }
        }

    }
}
