/*
 * A dialog for editing one supplier entry of an article, held as a ParamString of field values.
 * The caller passes the values in, and Load shows them in data-bound controls. Confirming writes
 * the controls back into PosDatas and sets OkClicked. A typed supplier number is looked up in the
 * address table to fill read-only info labels; if it is unknown, the address search opens. An
 * article search copies measure, price and price unit from the chosen article. Edits set a
 * modified flag, and closing without confirming then asks whether to save; choosing Yes there also
 * writes PosDatas back but leaves OkClicked false.
 */
using DevExpress.XtraEditors;
using ZallaFen;
using ZallaFen.Controls.IO;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenlaVik
{
    /// <summary>
    /// Input mask for editing the supplier data of an article.
    /// </summary>
    public class frmArticlesSupplierDetails : XtraForm
    {
        /// <summary>
        /// Article table object. The constructor sets its Suppliers keys, and both
        /// ArticleReadAndDisplay and the rebate-group lookup read through it.
        /// </summary>
        private ZenlaVik.Tables.Articles mclsArticles;
        /// <summary>
        /// Address table object used to check supplier numbers and fill the supplier info labels.
        /// </summary>
        private ZenlaVik.Tables.Adress mclsAdress;
        private AppSettings mclsAppSettings;
        private ParamString mPosDatas;
        /// <summary>
        /// Set only by confirming, either with the check button or with Return outside the supplier
        /// box. It also suppresses the save prompt in CancelEdit.
        /// </summary>
        private bool mbOkClicked;
        /// <summary>
        /// Set by user edits and cleared at the end of Load, so values written while the form fills
        /// do not count as changes.
        /// </summary>
        private bool mbModified;
        private SimpleButton btnCheck;
        private SimpleButton btnCancel;
        private Label lblSupplierID;
        private SDTextBox ptxtIdSupplier;
        private SimpleButton btnSearchAdress;
        private Label lblArticleNumber;
        private SDTextBox ptxtArticleNumber;
        private SDCalcEdit ptxtPriceUnit;
        private Label lblPriceUnit;
        private Label lblPurchaseMeasure;
        private SDCalcEdit ptxtPurchasePrice;
        private Label lblPurchasePrice;
        private Label lblRabattGroup;
        private SDCalcEdit ptxtRebat;
        private Label lblRebat;
        private Label lblCompanyName1;
        private Label lblCompanyName2;
        private GroupControl groupControlDescription;
        private LabelControl labelMinus;
        private Label lblCity;
        private Label lblZip;
        private Label lblCountry;
        private Label lblCurrencySym1_0;
        private SDComboBox pcmbPurchaseRebatGroup;
        private SDComboBox pcmbPurchaseMeasure;
        private SimpleButton btnSearchArticle;
        private SimpleButton btnShowAdressAlternate;
        /// <summary>
        /// required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Creates the Dialog form.
        /// </summary>
        /// <param name="clsX">Application main class</param>
        public frmArticlesSupplierDetails(AppSettings clsX, ParamString psPosDatas)
        {
            try
            {
                // Settings are stored first because SetFormValues runs before InitializeComponent
                // and SetupForm after it. The table objects below also need the settings
                // connection.
                mclsAppSettings = clsX;
                mclsAppSettings.SetFormValues(this);
                InitializeComponent();
                mclsAppSettings.SetupForm(this);
                this.PosDatas = psPosDatas;
                mclsArticles = new ZenlaVik.Tables.Articles(mclsAppSettings.Connection);
                mclsAdress = new ZenlaVik.Tables.Adress(mclsAppSettings.Connection);
                // The article key comes from the "IdArticle" entry of the values passed in, so it
                // must be set before those values are replaced.
                mclsArticles.Suppliers.IdArticle = PosDatas.GetValue("IdArticle");
                mclsArticles.Suppliers.IdCompany = mclsAppSettings.IdCompany;
            }
            catch (Exception Exc)
            {
                // Construction failures use Throw mode, unlike the event handlers, which show
                // errors.
                mclsAppSettings.ExHandler.HandleException(Exc, ExHandler.enuExHandling.Throw);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Form values are handed back to the settings before the designer components are
            // disposed.
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The field values going in and out of the dialog. They are replaced on confirm or on Yes
        /// in the save prompt; otherwise they stay as passed in.
        /// </summary>
        public ParamString PosDatas
        {
            get
            {
                return mPosDatas;
            }

            set
            {
                mPosDatas = value;
            }
        }

        public bool OkClicked
        {
            get
            {
                return mbOkClicked;
            }
        }

        #region VC_GEN

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblSupplierID = new System.Windows.Forms.Label();
            this.ptxtIdSupplier = new ZallaFen.Controls.IO.SDTextBox();
            this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
            this.lblArticleNumber = new System.Windows.Forms.Label();
            this.ptxtArticleNumber = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtPriceUnit = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblPriceUnit = new System.Windows.Forms.Label();
            this.lblPurchaseMeasure = new System.Windows.Forms.Label();
            this.ptxtPurchasePrice = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblPurchasePrice = new System.Windows.Forms.Label();
            this.lblRabattGroup = new System.Windows.Forms.Label();
            this.ptxtRebat = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblRebat = new System.Windows.Forms.Label();
            this.lblCompanyName1 = new System.Windows.Forms.Label();
            this.lblCompanyName2 = new System.Windows.Forms.Label();
            this.groupControlDescription = new DevExpress.XtraEditors.GroupControl();
            this.lblCountry = new System.Windows.Forms.Label();
            this.labelMinus = new DevExpress.XtraEditors.LabelControl();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblZip = new System.Windows.Forms.Label();
            this.lblCurrencySym1_0 = new System.Windows.Forms.Label();
            this.pcmbPurchaseRebatGroup = new ZallaFen.Controls.IO.SDComboBox();
            this.pcmbPurchaseMeasure = new ZallaFen.Controls.IO.SDComboBox();
            this.btnSearchArticle = new DevExpress.XtraEditors.SimpleButton();
            this.btnShowAdressAlternate = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdSupplier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRebat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDescription)).BeginInit();
            this.groupControlDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbPurchaseRebatGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbPurchaseMeasure.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(308, 165);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Übernehmen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnCheck.SuperTip = superToolTip7;
            this.btnCheck.TabIndex = 900;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(354, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "Abbrechen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnCancel.SuperTip = superToolTip8;
            this.btnCancel.TabIndex = 901;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblSupplierID
            // 
            this.lblSupplierID.BackColor = System.Drawing.Color.Transparent;
            this.lblSupplierID.Location = new System.Drawing.Point(3, 7);
            this.lblSupplierID.Name = "lblSupplierID";
            this.lblSupplierID.Size = new System.Drawing.Size(132, 16);
            this.lblSupplierID.TabIndex = 1023;
            this.lblSupplierID.Text = "Lieferant Nr.";
            // 
            // ptxtIdSupplier
            // 
            this.ptxtIdSupplier.DataField = "IdAdress";
            this.ptxtIdSupplier.Location = new System.Drawing.Point(6, 28);
            this.ptxtIdSupplier.MaxLength = 0;
            this.ptxtIdSupplier.Name = "ptxtIdSupplier";
            this.ptxtIdSupplier.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdSupplier.Size = new System.Drawing.Size(90, 20);
            this.ptxtIdSupplier.TabIndex = 1;
            this.ptxtIdSupplier.TypeCode = ZallaFen.DBTypeCode.Text;
            this.ptxtIdSupplier.UseParentFont = true;
            this.ptxtIdSupplier.TextChanged += new System.EventHandler(this.ptxtIdSupplier_TextChanged);
            this.ptxtIdSupplier.Leave += new System.EventHandler(this.ptxtIdSupplier_Leave);
            // 
            // btnSearchAdress
            // 
            this.btnSearchAdress.Location = new System.Drawing.Point(102, 28);
            this.btnSearchAdress.Name = "btnSearchAdress";
            this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem9.Text = "Lieferant suchen";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnSearchAdress.SuperTip = superToolTip9;
            this.btnSearchAdress.TabIndex = 1022;
            this.btnSearchAdress.TabStop = false;
            this.btnSearchAdress.Text = "...";
            this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
            // 
            // lblArticleNumber
            // 
            this.lblArticleNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblArticleNumber.Location = new System.Drawing.Point(3, 56);
            this.lblArticleNumber.Name = "lblArticleNumber";
            this.lblArticleNumber.Size = new System.Drawing.Size(101, 15);
            this.lblArticleNumber.TabIndex = 1025;
            this.lblArticleNumber.Text = "Artikel Nr.";
            // 
            // ptxtArticleNumber
            // 
            this.ptxtArticleNumber.DataField = "SupplierArticleNr";
            this.ptxtArticleNumber.Location = new System.Drawing.Point(6, 75);
            this.ptxtArticleNumber.MaxLength = 0;
            this.ptxtArticleNumber.Name = "ptxtArticleNumber";
            this.ptxtArticleNumber.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtArticleNumber.Size = new System.Drawing.Size(90, 20);
            this.ptxtArticleNumber.TabIndex = 2;
            this.ptxtArticleNumber.TypeCode = ZallaFen.DBTypeCode.Text;
            this.ptxtArticleNumber.UseParentFont = true;
            this.ptxtArticleNumber.TextChanged += new System.EventHandler(this.ptxtArticleNumber_TextChanged);
            // 
            // ptxtPriceUnit
            // 
            this.ptxtPriceUnit.DataField = "PurchasePriceUnit";
            this.ptxtPriceUnit.Location = new System.Drawing.Point(135, 125);
            this.ptxtPriceUnit.MaxLength = 0;
            this.ptxtPriceUnit.Name = "ptxtPriceUnit";
            this.ptxtPriceUnit.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPriceUnit.Properties.Mask.EditMask = "f0";
            this.ptxtPriceUnit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtPriceUnit.Size = new System.Drawing.Size(73, 20);
            this.ptxtPriceUnit.TabIndex = 5;
            this.ptxtPriceUnit.TypeCode = ZallaFen.DBTypeCode.Text;
            this.ptxtPriceUnit.UseParentFont = true;
            this.ptxtPriceUnit.TextChanged += new System.EventHandler(this.ptxtPriceUnit_TextChanged);
            // 
            // lblPriceUnit
            // 
            this.lblPriceUnit.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceUnit.Location = new System.Drawing.Point(132, 106);
            this.lblPriceUnit.Name = "lblPriceUnit";
            this.lblPriceUnit.Size = new System.Drawing.Size(85, 15);
            this.lblPriceUnit.TabIndex = 1027;
            this.lblPriceUnit.Text = "Preiseinheit";
            // 
            // lblPurchaseMeasure
            // 
            this.lblPurchaseMeasure.Location = new System.Drawing.Point(132, 56);
            this.lblPurchaseMeasure.Name = "lblPurchaseMeasure";
            this.lblPurchaseMeasure.Size = new System.Drawing.Size(60, 18);
            this.lblPurchaseMeasure.TabIndex = 1029;
            this.lblPurchaseMeasure.Text = "Einheit";
            // 
            // ptxtPurchasePrice
            // 
            this.ptxtPurchasePrice.DataField = "PurchasePrice";
            this.ptxtPurchasePrice.Location = new System.Drawing.Point(6, 125);
            this.ptxtPurchasePrice.MaxLength = 0;
            this.ptxtPurchasePrice.Name = "ptxtPurchasePrice";
            this.ptxtPurchasePrice.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPurchasePrice.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtPurchasePrice.Size = new System.Drawing.Size(90, 20);
            this.ptxtPurchasePrice.TabIndex = 4;
            this.ptxtPurchasePrice.TypeCode = ZallaFen.DBTypeCode.Text;
            this.ptxtPurchasePrice.UseParentFont = true;
            this.ptxtPurchasePrice.TextChanged += new System.EventHandler(this.ptxtPurchasePrice_TextChanged);
            // 
            // lblPurchasePrice
            // 
            this.lblPurchasePrice.BackColor = System.Drawing.Color.Transparent;
            this.lblPurchasePrice.Location = new System.Drawing.Point(3, 106);
            this.lblPurchasePrice.Name = "lblPurchasePrice";
            this.lblPurchasePrice.Size = new System.Drawing.Size(101, 15);
            this.lblPurchasePrice.TabIndex = 1031;
            this.lblPurchasePrice.Text = "Preis";
            // 
            // lblRabattGroup
            // 
            this.lblRabattGroup.BackColor = System.Drawing.Color.Transparent;
            this.lblRabattGroup.Location = new System.Drawing.Point(226, 106);
            this.lblRabattGroup.Name = "lblRabattGroup";
            this.lblRabattGroup.Size = new System.Drawing.Size(88, 15);
            this.lblRabattGroup.TabIndex = 1033;
            this.lblRabattGroup.Text = "Rabattgruppe";
            // 
            // ptxtRebat
            // 
            this.ptxtRebat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtRebat.DataField = "PurchaseRebat";
            this.ptxtRebat.Location = new System.Drawing.Point(318, 125);
            this.ptxtRebat.MaxLength = 0;
            this.ptxtRebat.Name = "ptxtRebat";
            this.ptxtRebat.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtRebat.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtRebat.Size = new System.Drawing.Size(76, 20);
            this.ptxtRebat.TabIndex = 7;
            this.ptxtRebat.TypeCode = ZallaFen.DBTypeCode.Text;
            this.ptxtRebat.UseParentFont = true;
            this.ptxtRebat.TextChanged += new System.EventHandler(this.ptxtRebat_TextChanged);
            // 
            // lblRebat
            // 
            this.lblRebat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRebat.BackColor = System.Drawing.Color.Transparent;
            this.lblRebat.Location = new System.Drawing.Point(315, 106);
            this.lblRebat.Name = "lblRebat";
            this.lblRebat.Size = new System.Drawing.Size(81, 15);
            this.lblRebat.TabIndex = 1035;
            this.lblRebat.Text = "Rabattsatz %";
            // 
            // lblCompanyName1
            // 
            this.lblCompanyName1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCompanyName1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblCompanyName1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompanyName1.Location = new System.Drawing.Point(5, 26);
            this.lblCompanyName1.Name = "lblCompanyName1";
            this.lblCompanyName1.Size = new System.Drawing.Size(165, 17);
            this.lblCompanyName1.TabIndex = 1036;
            // 
            // lblCompanyName2
            // 
            this.lblCompanyName2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCompanyName2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblCompanyName2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompanyName2.Location = new System.Drawing.Point(5, 43);
            this.lblCompanyName2.Name = "lblCompanyName2";
            this.lblCompanyName2.Size = new System.Drawing.Size(165, 17);
            this.lblCompanyName2.TabIndex = 1037;
            // 
            // groupControlDescription
            // 
            this.groupControlDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlDescription.AppearanceCaption.Options.UseFont = true;
            this.groupControlDescription.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlDescription.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlDescription.Controls.Add(this.lblCountry);
            this.groupControlDescription.Controls.Add(this.labelMinus);
            this.groupControlDescription.Controls.Add(this.lblCity);
            this.groupControlDescription.Controls.Add(this.lblZip);
            this.groupControlDescription.Controls.Add(this.lblCompanyName1);
            this.groupControlDescription.Controls.Add(this.lblCompanyName2);
            this.groupControlDescription.Location = new System.Drawing.Point(226, 2);
            this.groupControlDescription.Name = "groupControlDescription";
            this.groupControlDescription.Size = new System.Drawing.Size(175, 99);
            this.groupControlDescription.TabIndex = 1038;
            this.groupControlDescription.Text = "Lieferanteninfo";
            // 
            // lblCountry
            // 
            this.lblCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCountry.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblCountry.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCountry.Location = new System.Drawing.Point(5, 77);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(165, 17);
            this.lblCountry.TabIndex = 1041;
            // 
            // labelMinus
            // 
            this.labelMinus.Location = new System.Drawing.Point(66, 61);
            this.labelMinus.Name = "labelMinus";
            this.labelMinus.Size = new System.Drawing.Size(4, 13);
            this.labelMinus.TabIndex = 1040;
            this.labelMinus.Text = "-";
            // 
            // lblCity
            // 
            this.lblCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCity.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblCity.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCity.Location = new System.Drawing.Point(74, 60);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(96, 17);
            this.lblCity.TabIndex = 1039;
            // 
            // lblZip
            // 
            this.lblZip.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblZip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblZip.Location = new System.Drawing.Point(5, 60);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(57, 17);
            this.lblZip.TabIndex = 1038;
            // 
            // lblCurrencySym1_0
            // 
            this.lblCurrencySym1_0.Location = new System.Drawing.Point(98, 127);
            this.lblCurrencySym1_0.Name = "lblCurrencySym1_0";
            this.lblCurrencySym1_0.Size = new System.Drawing.Size(33, 17);
            this.lblCurrencySym1_0.TabIndex = 1039;
            this.lblCurrencySym1_0.Text = "EUR";
            this.lblCurrencySym1_0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pcmbPurchaseRebatGroup
            // 
            this.pcmbPurchaseRebatGroup.DataField = "PurchaseRebatGroup";
            this.pcmbPurchaseRebatGroup.DataSource = null;
            this.pcmbPurchaseRebatGroup.DisplayMember = "";
            this.pcmbPurchaseRebatGroup.EditValueAsSelected = false;
            this.pcmbPurchaseRebatGroup.Location = new System.Drawing.Point(226, 125);
            this.pcmbPurchaseRebatGroup.MaxLength = 0;
            this.pcmbPurchaseRebatGroup.Name = "pcmbPurchaseRebatGroup";
            this.pcmbPurchaseRebatGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbPurchaseRebatGroup.ReadOnly = false;
            this.pcmbPurchaseRebatGroup.Size = new System.Drawing.Size(83, 20);
            this.pcmbPurchaseRebatGroup.TabIndex = 1040;
            this.pcmbPurchaseRebatGroup.TypeCode = ZallaFen.DBTypeCode.Text;
            this.pcmbPurchaseRebatGroup.UseParentFont = true;
            this.pcmbPurchaseRebatGroup.ValueMember = "";
            this.pcmbPurchaseRebatGroup.SelectedIndexChanged += new System.EventHandler(this.pcmbPurchaseRebatGroup_SelectedIndexChanged);
            // 
            // pcmbPurchaseMeasure
            // 
            this.pcmbPurchaseMeasure.DataField = "PurchaseMeasure";
            this.pcmbPurchaseMeasure.DataSource = null;
            this.pcmbPurchaseMeasure.DisplayMember = "";
            this.pcmbPurchaseMeasure.EditValueAsSelected = true;
            this.pcmbPurchaseMeasure.Location = new System.Drawing.Point(135, 75);
            this.pcmbPurchaseMeasure.MaxLength = 0;
            this.pcmbPurchaseMeasure.Name = "pcmbPurchaseMeasure";
            this.pcmbPurchaseMeasure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbPurchaseMeasure.ReadOnly = false;
            this.pcmbPurchaseMeasure.Size = new System.Drawing.Size(73, 20);
            this.pcmbPurchaseMeasure.TabIndex = 3;
            this.pcmbPurchaseMeasure.TypeCode = ZallaFen.DBTypeCode.Text;
            this.pcmbPurchaseMeasure.UseParentFont = true;
            this.pcmbPurchaseMeasure.ValueMember = "";
            this.pcmbPurchaseMeasure.SelectedIndexChanged += new System.EventHandler(this.pcmbPurchaseMeasure_SelectedIndexChanged);
            // 
            // btnSearchArticle
            // 
            this.btnSearchArticle.Location = new System.Drawing.Point(102, 75);
            this.btnSearchArticle.Name = "btnSearchArticle";
            this.btnSearchArticle.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem10.Text = "Artikel suchen";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnSearchArticle.SuperTip = superToolTip10;
            this.btnSearchArticle.TabIndex = 1041;
            this.btnSearchArticle.TabStop = false;
            this.btnSearchArticle.Text = "...";
            this.btnSearchArticle.Click += new System.EventHandler(this.btnSearchArticle_Click);
            // 
            // btnShowAdressAlternate
            // 
            this.btnShowAdressAlternate.Location = new System.Drawing.Point(128, 28);
            this.btnShowAdressAlternate.Name = "btnShowAdressAlternate";
            this.btnShowAdressAlternate.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem5.Text = "Adresse anzeigen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnShowAdressAlternate.SuperTip = superToolTip5;
            this.btnShowAdressAlternate.TabIndex = 1042;
            this.btnShowAdressAlternate.TabStop = false;
            this.btnShowAdressAlternate.Click += new System.EventHandler(this.btnShowAdressAlternate_Click);
            // 
            // frmArticlesSupplierDetails
            // 
            this.ClientSize = new System.Drawing.Size(407, 211);
            this.Controls.Add(this.btnShowAdressAlternate);
            this.Controls.Add(this.btnSearchArticle);
            this.Controls.Add(this.pcmbPurchaseMeasure);
            this.Controls.Add(this.pcmbPurchaseRebatGroup);
            this.Controls.Add(this.lblPurchasePrice);
            this.Controls.Add(this.lblCurrencySym1_0);
            this.Controls.Add(this.ptxtIdSupplier);
            this.Controls.Add(this.groupControlDescription);
            this.Controls.Add(this.ptxtRebat);
            this.Controls.Add(this.lblRebat);
            this.Controls.Add(this.lblRabattGroup);
            this.Controls.Add(this.ptxtPurchasePrice);
            this.Controls.Add(this.lblPurchaseMeasure);
            this.Controls.Add(this.ptxtPriceUnit);
            this.Controls.Add(this.lblPriceUnit);
            this.Controls.Add(this.ptxtArticleNumber);
            this.Controls.Add(this.lblArticleNumber);
            this.Controls.Add(this.lblSupplierID);
            this.Controls.Add(this.btnSearchAdress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "frmArticlesSupplierDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Lieferant";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmArticlesSupplierDetails_Closing);
            this.Load += new System.EventHandler(this.frmArticlesSupplierDetails_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmArticlesSupplierDetails_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmArticlesSupplierDetails_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdSupplier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRebat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDescription)).EndInit();
            this.groupControlDescription.ResumeLayout(false);
            this.groupControlDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbPurchaseRebatGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbPurchaseMeasure.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region helper methods
        private void frmArticlesSupplierDetails_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Both lists are filled before DisplayParamStringAtForm, so the stored measure and
                // rebate group values have matching entries to select.
                mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeMeasures, pcmbPurchaseMeasure);
                mclsArticles.RebatGroups.FillListControl(mclsArticles.RebatGroups.TypePurchase, pcmbPurchaseRebatGroup, "");
                ScreenHandler.DisplayParamStringAtForm(this, PosDatas);
                
                // Show mode lets read errors appear to the user. An empty supplier number just
                // clears the info labels.
                AdressReadAndDisplay(ExHandler.enuExHandling.Show);

                // bei neu den Suchen-Text anzeigen
                if (string.Compare(ptxtIdSupplier.Text, "", false) == 0)
                {
                    // With no supplier yet, the label shows the search-field caption, signalling
                    // that the box accepts search text.
                    lblSupplierID.Text = "Suchfeld";
                }

                mclsAppSettings.IndivAfterOpen(this, true);
                // Reset here because the change handlers fired while the lists and values were
                // being filled.
                mbModified = false;
            }
            catch (Exception Exc)
            {
                mclsAppSettings.ExHandler.HandleException(Exc, ExHandler.enuExHandling.Show);
            }
        }

        private void frmArticlesSupplierDetails_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            hlpevent.Handled = true;
        }

        /// <summary>
        /// KeyPreview is on, so this sees keys before the focused control does.
        /// </summary>
        private void frmArticlesSupplierDetails_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (ActiveControl != null)
                {
                    // When focus is in the inner mask box of a calc edit, matched by type name,
                    // Tab, Return and Escape go to that editor instead. This way they neither
                    // close nor confirm the form.
                    if (ActiveControl.GetType().Name == "TextBoxMaskBox" && ActiveControl.Parent.GetType().Name == "SDCalcEdit")
                    {
                        SDCalcEdit SDTx = ActiveControl.Parent as SDCalcEdit;
                        switch (e.KeyCode)
                        {
                            case Keys.Tab:
                            case Keys.Return:
                            case Keys.Escape:
                                e.Handled = true;
                                SDTx.SendKey(e);
                                break;
                        }
                        // Returns only when one of those three keys was forwarded; other keys fall
                        // through to the form handling below.
                        if (e.Handled == true) return;
                    }
                }

                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    // Close goes through the Closing handler, so unsaved edits still trigger the
                    // save prompt.
                    Close();
                    return;
                }
                
                if (e.KeyCode == Keys.Return)
                {
                    // In the supplier box, Return validates the number as leaving the box does,
                    // rather than confirming the dialog.
                    if (!ptxtIdSupplier.Focused)
                    {
                        // Same confirm path as the check button: controls are written back before
                        // OkClicked is set and the form closes.
                        PosDatas = ScreenHandler.AcceptParamStringFromForm(this, PosDatas);
                        mbOkClicked = true;
                        Close();
                    }
                    else
                    {
                        IdSupplier_Leave();
                    }
                    return;
                }
            }
            catch
            {
                // catch exception only
            }
        }

        private void frmArticlesSupplierDetails_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The close is cancelled whenever CancelEdit returns false, which happens when the
            // user picks neither Yes nor No in the save prompt.
            e.Cancel = !CancelEdit();
        }
        #endregion

        #region ID/Searches
        // all methods that associated to ID/Searching are assigned here

        private void ptxtIdSupplier_TextChanged(object sender, System.EventArgs e)
        {
            // Only typing by the user counts. Text set by Load, the search or the code does not
            // mark the form modified or change the label.
            if (ptxtIdSupplier.Focused)
            {
                lblSupplierID.Text = "Suchfeld";
                mbModified = true;
            }
        }

        /// <summary>
        /// An empty box does nothing. A known number restores the normal caption. An unknown number
        /// is read with dlgNo, so no error dialog appears, and the search dialog opens with the
        /// typed text as its search value.
        /// </summary>
        private void IdSupplier_Leave()
        {
            if (string.Compare(ptxtIdSupplier.Text, "", false) != 0)
            {
                if (AdressReadAndDisplay(ExHandler.enuExHandling.dlgNo))
                {
                    lblSupplierID.Text = "Lieferant Nr.";
                }
                else
                {
                    btnSearchAdress.PerformClick();
                }
            }
        }

        /// <summary>
        /// The address form opens only when the current number reads successfully; otherwise the
        /// click does nothing visible.
        /// </summary>
        private void btnShowAdressAlternate_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (mclsAdress.Read(ptxtIdSupplier.Text, ExHandler.enuExHandling.dlgNo))
                {
                    // show in form mode
                    frmAdress frsClients = new frmAdress(mclsAppSettings);
                    frsClients.mbDefaultIdAdress = ptxtIdSupplier.Text;
                    frsClients.ShowInTaskbar = false;
                    frsClients.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void ptxtIdSupplier_Leave(object sender, System.EventArgs e)
        {
            IdSupplier_Leave();
        }
        #endregion
        
        #region save, cancel, delete

        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            try
            {
                // PosDatas and OkClicked are set before Close, so CancelEdit sees the confirm and
                // skips the save prompt.
                this.PosDatas = ScreenHandler.AcceptParamStringFromForm(this, this.PosDatas);
                mbOkClicked = true;
                Close();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Closing runs the save prompt through the Closing handler if the form has
                // unconfirmed changes.
                Close();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
        
        private void btnSearchAdress_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The search is given "IsSupplier" as a default parameter and the current box text
                // as its starting value.
                frmAdressSearching frsAdressSearching = new frmAdressSearching(mclsAppSettings, true);
                string strIdAdress;

                frsAdressSearching.msParamDefaultItem2 = "IsSupplier";
                frsAdressSearching.msSearchValue = ptxtIdSupplier.Text;
                frsAdressSearching.ShowDialog();
                // The selection is read before the search form is disposed.
                strIdAdress = frsAdressSearching.SelectedID;
                frsAdressSearching.Dispose();
                if (strIdAdress != "")
                {
                    ptxtIdSupplier.Text = strIdAdress;
                    AdressReadAndDisplay(ExHandler.enuExHandling.Show);
                    lblSupplierID.Text = "Lieferant Nr.";
                    mbModified = true;
                }
                else
                {
                    // An empty selection, for example after closing the search without choosing,
                    // clears the supplier box.
                    ptxtIdSupplier.Text = "";
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
        #endregion

        #region managment and edit
        private void ptxtPriceUnit_TextChanged(Object sender, System.EventArgs e)
        {
            mbModified = true;
        }

        private void pcmbPurchaseMeasure_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            mbModified = true;
        }

        private void pcmbPurchaseRebatGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only a selection made by the user acts. Values set while loading leave the rebate
            // rate unchanged.
            if (pcmbPurchaseRebatGroup.Focused == false) return;
            
            // The rate stays 0 when no group is selected or the group is not found, so the rate
            // box then shows "0.00".
            float fRebatAmount = 0;
            if (String.Compare(pcmbPurchaseRebatGroup.SelectedValue.ToString(), "", false) != 0)
            {
                if (mclsArticles.RebatGroups.Read(mclsArticles.RebatGroups.TypePurchase, pcmbPurchaseRebatGroup.SelectedValue.ToString(), ExHandler.enuExHandling.dlgNo))
                {
                    fRebatAmount = DataHandler.CFloat(mclsArticles.RebatGroups.Amount);
                }
            }
            // A found group's Amount is written with two decimals; for example, 5 becomes "5.00".
            // This also fires the rebate TextChanged handler.
            ptxtRebat.Text = DataHandler.FormatValue(fRebatAmount, "0.00");
            mbModified = true;
        }

        private void ptxtArticleNumber_TextChanged(Object sender, System.EventArgs e)
        {
            mbModified = true;
        }

        private void ptxtPurchasePrice_TextChanged(Object sender, System.EventArgs e)
        {
            mbModified = true;
        }

        private void ptxtRebat_TextChanged(Object sender, System.EventArgs e)
        {
            mbModified = true;
        }

        private void btnSearchArticle_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same pattern as the address search: the current article number is passed as the
                // default value, and an empty result clears the box.
                frmArticlesSearching frsArticlesSearching = new frmArticlesSearching(mclsAppSettings, true);
                string strArticleNumber;

                frsArticlesSearching.msParamDefaultItem2 = "IsSupplier";
                frsArticlesSearching.msDefaultValue = ptxtArticleNumber.Text;
                frsArticlesSearching.ShowDialog();
                strArticleNumber = frsArticlesSearching.SelectedID;
                frsArticlesSearching.Dispose();
                if (!String.IsNullOrEmpty(strArticleNumber))
                {
                    ptxtArticleNumber.Text = strArticleNumber;
                    // A chosen article replaces the measure, price and price unit shown in the
                    // form.
                    ArticleReadAndDisplay(ExHandler.enuExHandling.Show);
                    mbModified = true;
                }
                else
                {
                    ptxtArticleNumber.Text = "";
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
        #endregion

        #region SkinColorBorder
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Draws the form border with a custom painter using the default WinForms font name
            // from the global settings.
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }
        #endregion

        /// <summary>
        /// Handler for UI Confirmation (ex.: cancel if should)
        /// </summary>
        private bool CancelEdit()
        {
            // A true return lets the form close. The prompt appears only for modified, unconfirmed
            // edits; otherwise closing is always allowed.
            bool bReturn = true;
            try
            {
                if (mbModified && !mbOkClicked)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                            // Yes saves the current controls into PosDatas and closes. No closes
                            // and keeps PosDatas as passed in. Any other answer keeps the form
                            // open.
                            this.PosDatas = ScreenHandler.AcceptParamStringFromForm(this, this.PosDatas);
                            bReturn = true;
                            break;
                        case DialogResult.No:
                            bReturn = true;
                            break;
                        default:
                            bReturn = false;
                            break;
                    }
                }
                return bReturn;
            }
            catch (Exception Exc)
            {
                // If the prompt itself fails, the error is shown and the still-true result lets
                // the form close.
                mclsAppSettings.ExHandler.ShowException(Exc);
                return bReturn;
            }
        }

        /// <summary>
        /// Reads the supplier address and shows it in the info labels
        /// </summary>
        public bool AdressReadAndDisplay(ExHandler.enuExHandling iOnEx)
        {
            try
            {
                // Returns true for an empty number, after clearing the labels, and for a found
                // address. It returns false when the number is unknown or the read throws.
                if (String.Compare(ptxtIdSupplier.Text, "", false) != 0)
                {
                    // This read reports its own errors as iOnEx says; an unknown number clears
                    // the info labels and returns false.
                    if (!mclsAdress.Read(ptxtIdSupplier.Text, iOnEx))
                    {
                        lblCompanyName1.Text = "";
                        lblCompanyName2.Text = "";
                        lblZip.Text = "";
                        lblCity.Text = "";
                        lblCountry.Text = "";
                        return false;
                    }
                    // The info labels are display only; they are not bound to data fields and
                    // never reach PosDatas.
                    lblCompanyName1.Text = mclsAdress.CompanyName1.ToString();
                    lblCompanyName2.Text = mclsAdress.CompanyName2.ToString();
                    lblZip.Text = mclsAdress.Zip.ToString();
                    lblCity.Text = mclsAdress.City.ToString();
                    lblCountry.Text = mclsAdress.Country.CString();
                }
                else
                {
                    lblCompanyName1.Text = "";
                    lblCompanyName2.Text = "";
                    lblZip.Text = "";
                    lblCity.Text = "";
                    lblCountry.Text = "";
                }
                return true;
            }
            catch (Exception Exc)
            {
                mclsAppSettings.ExHandler.HandleException(Exc, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Reads the article and shows its purchase data
        /// </summary>
        public bool ArticleReadAndDisplay(ExHandler.enuExHandling iOnEx)
        {
            try
            {
                // An empty article number returns true without changing any control.
                if (String.Compare(ptxtArticleNumber.Text, "", false) != 0)
                {
                    // The read always uses Show mode, whatever iOnEx asks for. iOnEx only governs
                    // exceptions caught below.
                    mclsArticles.Read(ptxtArticleNumber.Text, ExHandler.enuExHandling.Show);
                    // The purchase measure is selected in the list by value, and the price and
                    // price unit boxes get the article's values as text.
                    ScreenHandler.ComboLocate(pcmbPurchaseMeasure, mclsArticles.PurchaseMeasure);
                    ptxtPurchasePrice.Text = mclsArticles.PurchasePrice.ToString();
                    ptxtPriceUnit.Text = mclsArticles.PurchasePriceUnit.ToString();
                }
                return true;
            }
            catch (Exception Exc)
            {
                mclsAppSettings.ExHandler.HandleException(Exc, iOnEx);
                return false;
            }
        }
    }
}
