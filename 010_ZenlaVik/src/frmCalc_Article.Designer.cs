namespace ZenlaVik
{
    partial class frmCalc_Article
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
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
            this.lblMenge = new System.Windows.Forms.Label();
            this.toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
            this.ptxtPieces = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblPieces = new System.Windows.Forms.Label();
            this.lblPreis = new System.Windows.Forms.Label();
            this.ptxtPiecePrice = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblMultiArticle = new System.Windows.Forms.Label();
            this.ptxtMultiArticle = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblPriceUnit = new System.Windows.Forms.Label();
            this.ptxtPriceUnit = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblSalesPriceArticle = new System.Windows.Forms.Label();
            this.ptxtSalesPriceArticle = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblTotalPriceArticleX = new System.Windows.Forms.Label();
            this.lblTotalPriceArticle = new System.Windows.Forms.Label();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.ptxtMinutes = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblMultiSalary = new System.Windows.Forms.Label();
            this.ptxtMultiSalary = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblSalary = new System.Windows.Forms.Label();
            this.ptxtSalaryPerHour = new ZallaFen.Controls.IO.SDCalcEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.ptxtSalesPriceSalary = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblTotalPriceSalaryX = new System.Windows.Forms.Label();
            this.lblTotalPriceSalary = new System.Windows.Forms.Label();
            this.lblPurchasePriceMisc = new System.Windows.Forms.Label();
            this.ptxtPurchasePriceMisc = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblMultiMisc = new System.Windows.Forms.Label();
            this.lblTotalPriceMisc = new System.Windows.Forms.Label();
            this.ptxtMultiMisc = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblTotalPriceMiscX = new System.Windows.Forms.Label();
            this.lblSalesPriceMisc = new System.Windows.Forms.Label();
            this.ptxtSalesPriceMisc = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblTotalPrice = new System.Windows.Forms.Label();
            this.lblTotalPriceX = new System.Windows.Forms.Label();
            this.lblCurrencySym1_2 = new System.Windows.Forms.Label();
            this.lblSurcharge = new System.Windows.Forms.Label();
            this.lblSurfaceUnit = new System.Windows.Forms.Label();
            this.ptxtSurfaceQm = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblMaterialUnit = new System.Windows.Forms.Label();
            this.ptxtMaterialWeightKg = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblSurchargeText = new System.Windows.Forms.Label();
            this.lblSurfaceQm = new System.Windows.Forms.Label();
            this.lblMaterialWeight = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ptxtDescriptionDetails = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.ptxtPriceUnit2 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.ptxtPiecePrice2 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdditionalFunctions = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuAdditionalFunctions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barItemDispo = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemMatrix = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemStock = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemDeeplink = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barManagerAdditionalFunctions = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pcmbMeasure = new ZallaFen.Controls.IO.SDComboBox();
            this.btnCalcQuantity = new DevExpress.XtraEditors.SimpleButton();
            this.label5 = new System.Windows.Forms.Label();
            this.ptxtFormula = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.pcmbSurcharges = new ZallaFen.Controls.IO.SDComboBox();
            this.pcmbMaterials = new ZallaFen.Controls.IO.SDComboBox();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage7 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.pchkMerchandiseArticle = new ZallaFen.Controls.IO.SDCheckBox();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage8 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPosNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPieces.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMultiArticle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceArticle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMinutes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMultiSalary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryPerHour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceSalary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePriceMisc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMultiMisc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceMisc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurfaceQm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMaterialWeightKg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceUnit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePrice2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbMeasure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtFormula.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbSurcharges.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbMaterials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            this.xtraTabPage6.SuspendLayout();
            this.xtraTabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pchkMerchandiseArticle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage8.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(353, 246);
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
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(307, 246);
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
            this.lblArtikelNr.Location = new System.Drawing.Point(87, 12);
            this.lblArtikelNr.Name = "lblArtikelNr";
            this.lblArtikelNr.Size = new System.Drawing.Size(109, 17);
            this.lblArtikelNr.TabIndex = 2;
            this.lblArtikelNr.Text = "Artikel-Nr.";
            // 
            // lblKurztext1
            // 
            this.lblKurztext1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblKurztext1.Location = new System.Drawing.Point(10, 60);
            this.lblKurztext1.Name = "lblKurztext1";
            this.lblKurztext1.Size = new System.Drawing.Size(123, 16);
            this.lblKurztext1.TabIndex = 4;
            this.lblKurztext1.Text = "Kurztext1";
            // 
            // lblKurztext2
            // 
            this.lblKurztext2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblKurztext2.Location = new System.Drawing.Point(10, 106);
            this.lblKurztext2.Name = "lblKurztext2";
            this.lblKurztext2.Size = new System.Drawing.Size(123, 16);
            this.lblKurztext2.TabIndex = 7;
            this.lblKurztext2.Text = "Kurztext2";
            // 
            // ptxtArticleNr
            // 
            this.ptxtArticleNr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtArticleNr.DataField = "IdArticle";
            this.ptxtArticleNr.Location = new System.Drawing.Point(88, 32);
            this.ptxtArticleNr.MaxLength = 15;
            this.ptxtArticleNr.Name = "ptxtArticleNr";
            this.ptxtArticleNr.Properties.MaxLength = 15;
            this.ptxtArticleNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtArticleNr.Size = new System.Drawing.Size(93, 20);
            this.ptxtArticleNr.TabIndex = 1;
            this.ptxtArticleNr.TypeCode = 0;
            this.ptxtArticleNr.UseParentFont = true;
            this.ptxtArticleNr.TextChanged += new System.EventHandler(this.ptxtArticleNr_TextChanged);
            this.ptxtArticleNr.Leave += new System.EventHandler(this.ptxtArticleNr_Leave);
            // 
            // ptxtDescriptionLine1
            // 
            this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
            this.ptxtDescriptionLine1.Location = new System.Drawing.Point(13, 80);
            this.ptxtDescriptionLine1.MaxLength = 40;
            this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
            this.ptxtDescriptionLine1.Properties.MaxLength = 40;
            this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine1.Size = new System.Drawing.Size(349, 20);
            this.ptxtDescriptionLine1.TabIndex = 2;
            this.ptxtDescriptionLine1.TypeCode = 0;
            this.ptxtDescriptionLine1.UseParentFont = true;
            // 
            // ptxtDescriptionLine2
            // 
            this.ptxtDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
            this.ptxtDescriptionLine2.Location = new System.Drawing.Point(13, 125);
            this.ptxtDescriptionLine2.MaxLength = 40;
            this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
            this.ptxtDescriptionLine2.Properties.MaxLength = 40;
            this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine2.Size = new System.Drawing.Size(349, 20);
            this.ptxtDescriptionLine2.TabIndex = 3;
            this.ptxtDescriptionLine2.TypeCode = 0;
            this.ptxtDescriptionLine2.UseParentFont = true;
            // 
            // btnSearchArticle
            // 
            this.btnSearchArticle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchArticle.Location = new System.Drawing.Point(187, 32);
            this.btnSearchArticle.Name = "btnSearchArticle";
            this.btnSearchArticle.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem3.Text = "Artikel suchen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnSearchArticle.SuperTip = superToolTip3;
            this.btnSearchArticle.TabIndex = 900;
            this.btnSearchArticle.TabStop = false;
            this.btnSearchArticle.Text = "...";
            this.btnSearchArticle.Click += new System.EventHandler(this.btnSearchArticle_Click);
            // 
            // ptxtPosNr
            // 
            this.ptxtPosNr.DataField = "PosNr";
            this.ptxtPosNr.Location = new System.Drawing.Point(13, 32);
            this.ptxtPosNr.MaxLength = 15;
            this.ptxtPosNr.Name = "ptxtPosNr";
            this.ptxtPosNr.Properties.MaxLength = 15;
            this.ptxtPosNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPosNr.Size = new System.Drawing.Size(65, 20);
            this.ptxtPosNr.TabIndex = 0;
            this.ptxtPosNr.TypeCode = 0;
            this.ptxtPosNr.UseParentFont = true;
            // 
            // lblPosNr
            // 
            this.lblPosNr.Location = new System.Drawing.Point(10, 12);
            this.lblPosNr.Name = "lblPosNr";
            this.lblPosNr.Size = new System.Drawing.Size(71, 17);
            this.lblPosNr.TabIndex = 10;
            this.lblPosNr.Text = "Pos.-Nr.";
            // 
            // ptxtQuantity
            // 
            this.ptxtQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtQuantity.DataField = "Quantity";
            this.ptxtQuantity.Location = new System.Drawing.Point(92, 170);
            this.ptxtQuantity.MaxLength = 0;
            this.ptxtQuantity.Name = "ptxtQuantity";
            this.ptxtQuantity.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtQuantity.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtQuantity.Size = new System.Drawing.Size(56, 20);
            this.ptxtQuantity.TabIndex = 5;
            this.ptxtQuantity.TypeCode = 0;
            this.ptxtQuantity.UseParentFont = true;
            this.ptxtQuantity.TextChanged += new System.EventHandler(this.ptxtQuantity_TextChanged);
            // 
            // lblMenge
            // 
            this.lblMenge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMenge.Location = new System.Drawing.Point(14, 147);
            this.lblMenge.Name = "lblMenge";
            this.lblMenge.Size = new System.Drawing.Size(65, 20);
            this.lblMenge.TabIndex = 11;
            this.lblMenge.Text = "Menge";
            this.lblMenge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtPieces
            // 
            this.ptxtPieces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtPieces.DataField = "Pieces";
            this.ptxtPieces.Location = new System.Drawing.Point(13, 170);
            this.ptxtPieces.MaxLength = 0;
            this.ptxtPieces.Name = "ptxtPieces";
            this.ptxtPieces.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPieces.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPieces.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPieces.Size = new System.Drawing.Size(56, 20);
            this.ptxtPieces.TabIndex = 4;
            this.ptxtPieces.TypeCode = 0;
            this.ptxtPieces.UseParentFont = true;
            this.ptxtPieces.TextChanged += new System.EventHandler(this.ptxtQuantity_TextChanged);
            // 
            // lblPieces
            // 
            this.lblPieces.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPieces.Location = new System.Drawing.Point(75, 165);
            this.lblPieces.Name = "lblPieces";
            this.lblPieces.Size = new System.Drawing.Size(16, 26);
            this.lblPieces.TabIndex = 902;
            this.lblPieces.Text = "x";
            this.lblPieces.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPreis
            // 
            this.lblPreis.Location = new System.Drawing.Point(5, 6);
            this.lblPreis.Name = "lblPreis";
            this.lblPreis.Size = new System.Drawing.Size(122, 20);
            this.lblPreis.TabIndex = 23;
            this.lblPreis.Text = "Einkaufspreis (Material)";
            this.lblPreis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtPiecePrice
            // 
            this.ptxtPiecePrice.DataField = "PiecePrice";
            this.ptxtPiecePrice.Location = new System.Drawing.Point(8, 29);
            this.ptxtPiecePrice.MaxLength = 0;
            this.ptxtPiecePrice.Name = "ptxtPiecePrice";
            this.ptxtPiecePrice.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPiecePrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPiecePrice.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPiecePrice.Size = new System.Drawing.Size(70, 20);
            this.ptxtPiecePrice.TabIndex = 26;
            this.ptxtPiecePrice.TypeCode = 0;
            this.ptxtPiecePrice.UseParentFont = true;
            this.ptxtPiecePrice.TextChanged += new System.EventHandler(this.ptxtPiecePrice_TextChanged);
            // 
            // lblMultiArticle
            // 
            this.lblMultiArticle.Location = new System.Drawing.Point(6, 63);
            this.lblMultiArticle.Name = "lblMultiArticle";
            this.lblMultiArticle.Size = new System.Drawing.Size(122, 22);
            this.lblMultiArticle.TabIndex = 24;
            this.lblMultiArticle.Text = "Multi (Material)";
            this.lblMultiArticle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtMultiArticle
            // 
            this.ptxtMultiArticle.DataField = "";
            this.ptxtMultiArticle.Location = new System.Drawing.Point(9, 89);
            this.ptxtMultiArticle.MaxLength = 0;
            this.ptxtMultiArticle.Name = "ptxtMultiArticle";
            this.ptxtMultiArticle.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtMultiArticle.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtMultiArticle.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtMultiArticle.Size = new System.Drawing.Size(70, 20);
            this.ptxtMultiArticle.TabIndex = 28;
            this.ptxtMultiArticle.TypeCode = 0;
            this.ptxtMultiArticle.UseParentFont = true;
            this.ptxtMultiArticle.TextChanged += new System.EventHandler(this.ptxtMultiArticle_TextChanged);
            // 
            // lblPriceUnit
            // 
            this.lblPriceUnit.Location = new System.Drawing.Point(135, 6);
            this.lblPriceUnit.Name = "lblPriceUnit";
            this.lblPriceUnit.Size = new System.Drawing.Size(105, 20);
            this.lblPriceUnit.TabIndex = 25;
            this.lblPriceUnit.Text = "Preis pro";
            this.lblPriceUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtPriceUnit
            // 
            this.ptxtPriceUnit.DataField = "PriceUnit";
            this.ptxtPriceUnit.Location = new System.Drawing.Point(138, 29);
            this.ptxtPriceUnit.MaxLength = 0;
            this.ptxtPriceUnit.Name = "ptxtPriceUnit";
            this.ptxtPriceUnit.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPriceUnit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPriceUnit.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPriceUnit.Properties.Mask.EditMask = "f0";
            this.ptxtPriceUnit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtPriceUnit.Size = new System.Drawing.Size(70, 20);
            this.ptxtPriceUnit.TabIndex = 27;
            this.ptxtPriceUnit.TypeCode = 0;
            this.ptxtPriceUnit.UseParentFont = true;
            this.ptxtPriceUnit.TextChanged += new System.EventHandler(this.ptxtPriceUnit_TextChanged);
            // 
            // lblSalesPriceArticle
            // 
            this.lblSalesPriceArticle.Location = new System.Drawing.Point(135, 63);
            this.lblSalesPriceArticle.Name = "lblSalesPriceArticle";
            this.lblSalesPriceArticle.Size = new System.Drawing.Size(132, 22);
            this.lblSalesPriceArticle.TabIndex = 30;
            this.lblSalesPriceArticle.Text = "Verkaufspreis (Material)";
            this.lblSalesPriceArticle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtSalesPriceArticle
            // 
            this.ptxtSalesPriceArticle.DataField = "SalesPriceArticle";
            this.ptxtSalesPriceArticle.Location = new System.Drawing.Point(138, 89);
            this.ptxtSalesPriceArticle.MaxLength = 0;
            this.ptxtSalesPriceArticle.Name = "ptxtSalesPriceArticle";
            this.ptxtSalesPriceArticle.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalesPriceArticle.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalesPriceArticle.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalesPriceArticle.Size = new System.Drawing.Size(70, 20);
            this.ptxtSalesPriceArticle.TabIndex = 29;
            this.ptxtSalesPriceArticle.TypeCode = 0;
            this.ptxtSalesPriceArticle.UseParentFont = true;
            this.ptxtSalesPriceArticle.TextChanged += new System.EventHandler(this.ptxtSalesPriceArticle_TextChanged);
            // 
            // lblTotalPriceArticleX
            // 
            this.lblTotalPriceArticleX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalPriceArticleX.Location = new System.Drawing.Point(275, 27);
            this.lblTotalPriceArticleX.Name = "lblTotalPriceArticleX";
            this.lblTotalPriceArticleX.Size = new System.Drawing.Size(88, 36);
            this.lblTotalPriceArticleX.TabIndex = 31;
            this.lblTotalPriceArticleX.Text = "Gesamtpreis (Material)";
            this.lblTotalPriceArticleX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalPriceArticle
            // 
            this.lblTotalPriceArticle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalPriceArticle.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalPriceArticle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalPriceArticle.Location = new System.Drawing.Point(279, 81);
            this.lblTotalPriceArticle.Name = "lblTotalPriceArticle";
            this.lblTotalPriceArticle.Size = new System.Drawing.Size(93, 26);
            this.lblTotalPriceArticle.TabIndex = 32;
            this.lblTotalPriceArticle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMinutes
            // 
            this.lblMinutes.Location = new System.Drawing.Point(5, 6);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(112, 19);
            this.lblMinutes.TabIndex = 37;
            this.lblMinutes.Text = "Zeit  (Min.)";
            this.lblMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtMinutes
            // 
            this.ptxtMinutes.DataField = "Minutes";
            this.ptxtMinutes.Location = new System.Drawing.Point(8, 29);
            this.ptxtMinutes.MaxLength = 0;
            this.ptxtMinutes.Name = "ptxtMinutes";
            this.ptxtMinutes.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtMinutes.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtMinutes.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtMinutes.Size = new System.Drawing.Size(70, 20);
            this.ptxtMinutes.TabIndex = 33;
            this.ptxtMinutes.TypeCode = 0;
            this.ptxtMinutes.UseParentFont = true;
            this.ptxtMinutes.TextChanged += new System.EventHandler(this.ptxtMinutes_TextChanged);
            // 
            // lblMultiSalary
            // 
            this.lblMultiSalary.Location = new System.Drawing.Point(6, 63);
            this.lblMultiSalary.Name = "lblMultiSalary";
            this.lblMultiSalary.Size = new System.Drawing.Size(112, 19);
            this.lblMultiSalary.TabIndex = 38;
            this.lblMultiSalary.Text = "Multi (Lohn)";
            this.lblMultiSalary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtMultiSalary
            // 
            this.ptxtMultiSalary.DataField = "";
            this.ptxtMultiSalary.Location = new System.Drawing.Point(9, 89);
            this.ptxtMultiSalary.MaxLength = 0;
            this.ptxtMultiSalary.Name = "ptxtMultiSalary";
            this.ptxtMultiSalary.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtMultiSalary.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtMultiSalary.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtMultiSalary.Size = new System.Drawing.Size(70, 20);
            this.ptxtMultiSalary.TabIndex = 35;
            this.ptxtMultiSalary.TypeCode = 0;
            this.ptxtMultiSalary.UseParentFont = true;
            this.ptxtMultiSalary.TextChanged += new System.EventHandler(this.ptxtMultiSalary_TextChanged);
            // 
            // lblSalary
            // 
            this.lblSalary.Location = new System.Drawing.Point(135, 6);
            this.lblSalary.Name = "lblSalary";
            this.lblSalary.Size = new System.Drawing.Size(128, 19);
            this.lblSalary.TabIndex = 39;
            this.lblSalary.Text = "Lohnkosten/h";
            this.lblSalary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtSalaryPerHour
            // 
            this.ptxtSalaryPerHour.DataField = "SalaryPerHour";
            this.ptxtSalaryPerHour.Location = new System.Drawing.Point(138, 29);
            this.ptxtSalaryPerHour.MaxLength = 0;
            this.ptxtSalaryPerHour.Name = "ptxtSalaryPerHour";
            this.ptxtSalaryPerHour.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalaryPerHour.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalaryPerHour.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalaryPerHour.Size = new System.Drawing.Size(70, 20);
            this.ptxtSalaryPerHour.TabIndex = 34;
            this.ptxtSalaryPerHour.TypeCode = 0;
            this.ptxtSalaryPerHour.UseParentFont = true;
            this.ptxtSalaryPerHour.TextChanged += new System.EventHandler(this.ptxtSalaryPerHour_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(135, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 19);
            this.label3.TabIndex = 40;
            this.label3.Text = "Verkaufspreis (Lohn)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtSalesPriceSalary
            // 
            this.ptxtSalesPriceSalary.DataField = "SalesPriceSalary";
            this.ptxtSalesPriceSalary.Location = new System.Drawing.Point(138, 89);
            this.ptxtSalesPriceSalary.MaxLength = 0;
            this.ptxtSalesPriceSalary.Name = "ptxtSalesPriceSalary";
            this.ptxtSalesPriceSalary.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalesPriceSalary.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalesPriceSalary.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalesPriceSalary.Size = new System.Drawing.Size(70, 20);
            this.ptxtSalesPriceSalary.TabIndex = 36;
            this.ptxtSalesPriceSalary.TypeCode = 0;
            this.ptxtSalesPriceSalary.UseParentFont = true;
            this.ptxtSalesPriceSalary.TextChanged += new System.EventHandler(this.ptxtSalesPriceSalary_TextChanged);
            // 
            // lblTotalPriceSalaryX
            // 
            this.lblTotalPriceSalaryX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalPriceSalaryX.Location = new System.Drawing.Point(275, 27);
            this.lblTotalPriceSalaryX.Name = "lblTotalPriceSalaryX";
            this.lblTotalPriceSalaryX.Size = new System.Drawing.Size(93, 42);
            this.lblTotalPriceSalaryX.TabIndex = 41;
            this.lblTotalPriceSalaryX.Text = "Gesamtpreis (Montage)";
            this.lblTotalPriceSalaryX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalPriceSalary
            // 
            this.lblTotalPriceSalary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalPriceSalary.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalPriceSalary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalPriceSalary.Location = new System.Drawing.Point(279, 81);
            this.lblTotalPriceSalary.Name = "lblTotalPriceSalary";
            this.lblTotalPriceSalary.Size = new System.Drawing.Size(93, 26);
            this.lblTotalPriceSalary.TabIndex = 42;
            this.lblTotalPriceSalary.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPurchasePriceMisc
            // 
            this.lblPurchasePriceMisc.Location = new System.Drawing.Point(5, 6);
            this.lblPurchasePriceMisc.Name = "lblPurchasePriceMisc";
            this.lblPurchasePriceMisc.Size = new System.Drawing.Size(203, 19);
            this.lblPurchasePriceMisc.TabIndex = 46;
            this.lblPurchasePriceMisc.Text = "Einkaufspreis (Sonstiges)";
            this.lblPurchasePriceMisc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtPurchasePriceMisc
            // 
            this.ptxtPurchasePriceMisc.DataField = "PurchasePriceMisc";
            this.ptxtPurchasePriceMisc.Location = new System.Drawing.Point(8, 29);
            this.ptxtPurchasePriceMisc.MaxLength = 0;
            this.ptxtPurchasePriceMisc.Name = "ptxtPurchasePriceMisc";
            this.ptxtPurchasePriceMisc.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPurchasePriceMisc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPurchasePriceMisc.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPurchasePriceMisc.Size = new System.Drawing.Size(70, 20);
            this.ptxtPurchasePriceMisc.TabIndex = 43;
            this.ptxtPurchasePriceMisc.TypeCode = 0;
            this.ptxtPurchasePriceMisc.UseParentFont = true;
            this.ptxtPurchasePriceMisc.TextChanged += new System.EventHandler(this.ptxtPurchasePriceMisc_TextChanged);
            // 
            // lblMultiMisc
            // 
            this.lblMultiMisc.Location = new System.Drawing.Point(6, 63);
            this.lblMultiMisc.Name = "lblMultiMisc";
            this.lblMultiMisc.Size = new System.Drawing.Size(127, 19);
            this.lblMultiMisc.TabIndex = 47;
            this.lblMultiMisc.Text = "Multi (Sonstiges)";
            this.lblMultiMisc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalPriceMisc
            // 
            this.lblTotalPriceMisc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalPriceMisc.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalPriceMisc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalPriceMisc.Location = new System.Drawing.Point(279, 81);
            this.lblTotalPriceMisc.Name = "lblTotalPriceMisc";
            this.lblTotalPriceMisc.Size = new System.Drawing.Size(93, 26);
            this.lblTotalPriceMisc.TabIndex = 50;
            this.lblTotalPriceMisc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ptxtMultiMisc
            // 
            this.ptxtMultiMisc.DataField = "";
            this.ptxtMultiMisc.Location = new System.Drawing.Point(9, 89);
            this.ptxtMultiMisc.MaxLength = 0;
            this.ptxtMultiMisc.Name = "ptxtMultiMisc";
            this.ptxtMultiMisc.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtMultiMisc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtMultiMisc.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtMultiMisc.Size = new System.Drawing.Size(70, 20);
            this.ptxtMultiMisc.TabIndex = 44;
            this.ptxtMultiMisc.TypeCode = 0;
            this.ptxtMultiMisc.UseParentFont = true;
            this.ptxtMultiMisc.TextChanged += new System.EventHandler(this.ptxtMultiMisc_TextChanged);
            // 
            // lblTotalPriceMiscX
            // 
            this.lblTotalPriceMiscX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalPriceMiscX.Location = new System.Drawing.Point(275, 27);
            this.lblTotalPriceMiscX.Name = "lblTotalPriceMiscX";
            this.lblTotalPriceMiscX.Size = new System.Drawing.Size(90, 41);
            this.lblTotalPriceMiscX.TabIndex = 49;
            this.lblTotalPriceMiscX.Text = "Gesamtpreis (Material)";
            this.lblTotalPriceMiscX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSalesPriceMisc
            // 
            this.lblSalesPriceMisc.Location = new System.Drawing.Point(135, 63);
            this.lblSalesPriceMisc.Name = "lblSalesPriceMisc";
            this.lblSalesPriceMisc.Size = new System.Drawing.Size(136, 26);
            this.lblSalesPriceMisc.TabIndex = 48;
            this.lblSalesPriceMisc.Text = "Verkaufspreis (Sonstiges)";
            this.lblSalesPriceMisc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtSalesPriceMisc
            // 
            this.ptxtSalesPriceMisc.DataField = "SalesPriceMisc";
            this.ptxtSalesPriceMisc.Location = new System.Drawing.Point(138, 89);
            this.ptxtSalesPriceMisc.MaxLength = 0;
            this.ptxtSalesPriceMisc.Name = "ptxtSalesPriceMisc";
            this.ptxtSalesPriceMisc.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalesPriceMisc.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalesPriceMisc.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalesPriceMisc.Size = new System.Drawing.Size(70, 20);
            this.ptxtSalesPriceMisc.TabIndex = 45;
            this.ptxtSalesPriceMisc.TypeCode = 0;
            this.ptxtSalesPriceMisc.UseParentFont = true;
            this.ptxtSalesPriceMisc.TextChanged += new System.EventHandler(this.ptxtSalesPriceMisc_TextChanged);
            // 
            // lblTotalPrice
            // 
            this.lblTotalPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalPrice.Location = new System.Drawing.Point(248, 13);
            this.lblTotalPrice.Name = "lblTotalPrice";
            this.lblTotalPrice.Size = new System.Drawing.Size(135, 26);
            this.lblTotalPrice.TabIndex = 52;
            this.lblTotalPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalPriceX
            // 
            this.lblTotalPriceX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalPriceX.Location = new System.Drawing.Point(78, 13);
            this.lblTotalPriceX.Name = "lblTotalPriceX";
            this.lblTotalPriceX.Size = new System.Drawing.Size(164, 26);
            this.lblTotalPriceX.TabIndex = 51;
            this.lblTotalPriceX.Text = "Gesamtpreis (Position)";
            this.lblTotalPriceX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCurrencySym1_2
            // 
            this.lblCurrencySym1_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym1_2.Location = new System.Drawing.Point(335, 144);
            this.lblCurrencySym1_2.Name = "lblCurrencySym1_2";
            this.lblCurrencySym1_2.Size = new System.Drawing.Size(33, 17);
            this.lblCurrencySym1_2.TabIndex = 918;
            this.lblCurrencySym1_2.Text = "EUR";
            this.lblCurrencySym1_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSurcharge
            // 
            this.lblSurcharge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSurcharge.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSurcharge.Location = new System.Drawing.Point(266, 143);
            this.lblSurcharge.Name = "lblSurcharge";
            this.lblSurcharge.Size = new System.Drawing.Size(63, 20);
            this.lblSurcharge.TabIndex = 917;
            this.lblSurcharge.Text = "0";
            this.lblSurcharge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSurfaceUnit
            // 
            this.lblSurfaceUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSurfaceUnit.Location = new System.Drawing.Point(108, 93);
            this.lblSurfaceUnit.Name = "lblSurfaceUnit";
            this.lblSurfaceUnit.Size = new System.Drawing.Size(40, 17);
            this.lblSurfaceUnit.TabIndex = 914;
            this.lblSurfaceUnit.Text = "[Qm]";
            this.lblSurfaceUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtSurfaceQm
            // 
            this.ptxtSurfaceQm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSurfaceQm.DataField = "SurfaceQm";
            this.ptxtSurfaceQm.Location = new System.Drawing.Point(10, 92);
            this.ptxtSurfaceQm.MaxLength = 0;
            this.ptxtSurfaceQm.Name = "ptxtSurfaceQm";
            this.ptxtSurfaceQm.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSurfaceQm.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSurfaceQm.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSurfaceQm.Size = new System.Drawing.Size(90, 20);
            this.ptxtSurfaceQm.TabIndex = 910;
            this.ptxtSurfaceQm.TypeCode = 0;
            this.ptxtSurfaceQm.UseParentFont = true;
            // 
            // lblMaterialUnit
            // 
            this.lblMaterialUnit.Location = new System.Drawing.Point(159, 38);
            this.lblMaterialUnit.Name = "lblMaterialUnit";
            this.lblMaterialUnit.Size = new System.Drawing.Size(101, 17);
            this.lblMaterialUnit.TabIndex = 912;
            this.lblMaterialUnit.Text = "[kg pro 1 Stck]";
            this.lblMaterialUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ptxtMaterialWeightKg
            // 
            this.ptxtMaterialWeightKg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtMaterialWeightKg.DataField = "MaterialWeightKg";
            this.ptxtMaterialWeightKg.Location = new System.Drawing.Point(266, 37);
            this.ptxtMaterialWeightKg.MaxLength = 0;
            this.ptxtMaterialWeightKg.Name = "ptxtMaterialWeightKg";
            this.ptxtMaterialWeightKg.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtMaterialWeightKg.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtMaterialWeightKg.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtMaterialWeightKg.Size = new System.Drawing.Size(63, 20);
            this.ptxtMaterialWeightKg.TabIndex = 909;
            this.ptxtMaterialWeightKg.TypeCode = 0;
            this.ptxtMaterialWeightKg.UseParentFont = true;
            this.ptxtMaterialWeightKg.TextChanged += new System.EventHandler(this.RecalcSurcharge);
            // 
            // lblSurchargeText
            // 
            this.lblSurchargeText.Location = new System.Drawing.Point(9, 120);
            this.lblSurchargeText.Name = "lblSurchargeText";
            this.lblSurchargeText.Size = new System.Drawing.Size(84, 17);
            this.lblSurchargeText.TabIndex = 916;
            this.lblSurchargeText.Text = "Mehrkosten";
            // 
            // lblSurfaceQm
            // 
            this.lblSurfaceQm.Location = new System.Drawing.Point(9, 68);
            this.lblSurfaceQm.Name = "lblSurfaceQm";
            this.lblSurfaceQm.Size = new System.Drawing.Size(84, 17);
            this.lblSurfaceQm.TabIndex = 913;
            this.lblSurfaceQm.Text = "Oberfläche";
            this.lblSurfaceQm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMaterialWeight
            // 
            this.lblMaterialWeight.Location = new System.Drawing.Point(9, 13);
            this.lblMaterialWeight.Name = "lblMaterialWeight";
            this.lblMaterialWeight.Size = new System.Drawing.Size(84, 17);
            this.lblMaterialWeight.TabIndex = 911;
            this.lblMaterialWeight.Text = "Gewichtsanteil";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.ptxtDescriptionDetails);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(392, 210);
            this.panelControl1.TabIndex = 26;
            // 
            // ptxtDescriptionDetails
            // 
            this.ptxtDescriptionDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionDetails.AutoScrollBar = true;
            this.ptxtDescriptionDetails.DataField = "DescriptionDetails";
            this.ptxtDescriptionDetails.Location = new System.Drawing.Point(9, 9);
            this.ptxtDescriptionDetails.MaxLength = 0;
            this.ptxtDescriptionDetails.Name = "ptxtDescriptionDetails";
            this.ptxtDescriptionDetails.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionDetails.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtDescriptionDetails.Size = new System.Drawing.Size(374, 192);
            this.ptxtDescriptionDetails.TabIndex = 25;
            this.ptxtDescriptionDetails.TypeCode = 0;
            this.ptxtDescriptionDetails.UseParentFont = true;
            // 
            // ptxtPriceUnit2
            // 
            this.ptxtPriceUnit2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtPriceUnit2.DataField = "PriceUnit";
            this.ptxtPriceUnit2.Location = new System.Drawing.Point(12, 94);
            this.ptxtPriceUnit2.MaxLength = 0;
            this.ptxtPriceUnit2.Name = "ptxtPriceUnit2";
            this.ptxtPriceUnit2.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPriceUnit2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPriceUnit2.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPriceUnit2.Properties.Mask.EditMask = "f0";
            this.ptxtPriceUnit2.Size = new System.Drawing.Size(94, 20);
            this.ptxtPriceUnit2.TabIndex = 29;
            this.ptxtPriceUnit2.TypeCode = 0;
            this.ptxtPriceUnit2.UseParentFont = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 19);
            this.label1.TabIndex = 27;
            this.label1.Text = "Preis pro";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtPiecePrice2
            // 
            this.ptxtPiecePrice2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtPiecePrice2.DataField = "PiecePrice";
            this.ptxtPiecePrice2.Location = new System.Drawing.Point(12, 43);
            this.ptxtPiecePrice2.MaxLength = 0;
            this.ptxtPiecePrice2.Name = "ptxtPiecePrice2";
            this.ptxtPiecePrice2.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPiecePrice2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPiecePrice2.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPiecePrice2.Size = new System.Drawing.Size(94, 20);
            this.ptxtPiecePrice2.TabIndex = 28;
            this.ptxtPiecePrice2.TypeCode = 0;
            this.ptxtPiecePrice2.UseParentFont = true;
            this.ptxtPiecePrice2.TextChanged += new System.EventHandler(this.ptxtPiecePrice_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(127, 20);
            this.label2.TabIndex = 26;
            this.label2.Text = "Einkaufspreis";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnAdditionalFunctions);
            this.panelControl2.Controls.Add(this.pcmbMeasure);
            this.panelControl2.Controls.Add(this.btnCalcQuantity);
            this.panelControl2.Controls.Add(this.label5);
            this.panelControl2.Controls.Add(this.ptxtFormula);
            this.panelControl2.Controls.Add(this.ptxtDescriptionLine2);
            this.panelControl2.Controls.Add(this.label4);
            this.panelControl2.Controls.Add(this.lblPosNr);
            this.panelControl2.Controls.Add(this.ptxtPosNr);
            this.panelControl2.Controls.Add(this.lblArtikelNr);
            this.panelControl2.Controls.Add(this.lblPieces);
            this.panelControl2.Controls.Add(this.ptxtArticleNr);
            this.panelControl2.Controls.Add(this.ptxtPieces);
            this.panelControl2.Controls.Add(this.ptxtQuantity);
            this.panelControl2.Controls.Add(this.btnSearchArticle);
            this.panelControl2.Controls.Add(this.lblKurztext1);
            this.panelControl2.Controls.Add(this.lblMenge);
            this.panelControl2.Controls.Add(this.ptxtDescriptionLine1);
            this.panelControl2.Controls.Add(this.lblKurztext2);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(392, 210);
            this.panelControl2.TabIndex = 0;
            // 
            // btnAdditionalFunctions
            // 
            this.btnAdditionalFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdditionalFunctions.DropDownControl = this.popupMenuAdditionalFunctions;
            this.btnAdditionalFunctions.Location = new System.Drawing.Point(302, 171);
            this.btnAdditionalFunctions.Name = "btnAdditionalFunctions";
            this.btnAdditionalFunctions.Size = new System.Drawing.Size(60, 20);
            toolTipTitleItem4.Text = "Zusätzliche Funktionen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnAdditionalFunctions.SuperTip = superToolTip4;
            this.btnAdditionalFunctions.TabIndex = 907;
            this.btnAdditionalFunctions.Click += new System.EventHandler(this.btnAdditionalFunctions_Click);
            // 
            // popupMenuAdditionalFunctions
            // 
            this.popupMenuAdditionalFunctions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDispo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMatrix),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemStock),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDeeplink, true)});
            this.popupMenuAdditionalFunctions.Manager = this.barManagerAdditionalFunctions;
            this.popupMenuAdditionalFunctions.Name = "popupMenuAdditionalFunctions";
            // 
            // barItemDispo
            // 
            this.barItemDispo.Caption = "Lager - Dispo";
            this.barItemDispo.Id = 2;
            this.barItemDispo.Name = "barItemDispo";
            this.barItemDispo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDispo_ItemClick);
            // 
            // barItemMatrix
            // 
            this.barItemMatrix.Caption = "Verbrauchsmatrix";
            this.barItemMatrix.Id = 3;
            this.barItemMatrix.Name = "barItemMatrix";
            this.barItemMatrix.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemMatrix_ItemClick);
            // 
            // barItemStock
            // 
            this.barItemStock.Caption = "Lagerstände";
            this.barItemStock.Id = 5;
            this.barItemStock.Name = "barItemStock";
            this.barItemStock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStock_ItemClick);
            // 
            // barItemDeeplink
            // 
            this.barItemDeeplink.Caption = "Artikel Deeplink (IDS)";
            this.barItemDeeplink.Id = 4;
            this.barItemDeeplink.Name = "barItemDeeplink";
            toolTipTitleItem5.Text = "Artikel Deeplink";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "nur bei Datanorm Artikeln und IDS Schnittstelle verfügbar";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem1);
            this.barItemDeeplink.SuperTip = superToolTip5;
            this.barItemDeeplink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDeeplink_ItemClick);
            // 
            // barManagerAdditionalFunctions
            // 
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlTop);
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlBottom);
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlLeft);
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlRight);
            this.barManagerAdditionalFunctions.Form = this;
            this.barManagerAdditionalFunctions.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemDispo,
            this.barItemMatrix,
            this.barItemDeeplink,
            this.barItemStock});
            this.barManagerAdditionalFunctions.MaxItemId = 6;
            // 
            // pcmbMeasure
            // 
            this.pcmbMeasure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pcmbMeasure.DataField = "Measure";
            this.pcmbMeasure.DataSource = null;
            this.pcmbMeasure.DisplayMember = "";
            this.pcmbMeasure.EditValueAsSelected = true;
            this.pcmbMeasure.Location = new System.Drawing.Point(187, 170);
            this.pcmbMeasure.MaxLength = 0;
            this.pcmbMeasure.Name = "pcmbMeasure";
            this.pcmbMeasure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbMeasure.ReadOnly = false;
            this.pcmbMeasure.Size = new System.Drawing.Size(82, 20);
            this.pcmbMeasure.TabIndex = 6;
            this.pcmbMeasure.TypeCode = 0;
            this.pcmbMeasure.UseParentFont = true;
            this.pcmbMeasure.ValueMember = "";
            this.pcmbMeasure.SelectedValueChanged += new System.EventHandler(this.pcmbMeasure_SelectedValueChanged);
            // 
            // btnCalcQuantity
            // 
            this.btnCalcQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCalcQuantity.Location = new System.Drawing.Point(290, 5);
            this.btnCalcQuantity.Name = "btnCalcQuantity";
            this.btnCalcQuantity.Size = new System.Drawing.Size(71, 23);
            toolTipTitleItem6.Text = "Mengenberechnung starten und Menge setzen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnCalcQuantity.SuperTip = superToolTip6;
            this.btnCalcQuantity.TabIndex = 906;
            this.btnCalcQuantity.TabStop = false;
            this.btnCalcQuantity.Text = "berechnen";
            this.btnCalcQuantity.Click += new System.EventHandler(this.btnCalcQuantity_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(223, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 17);
            this.label5.TabIndex = 905;
            this.label5.Text = "Aufmass";
            // 
            // ptxtFormula
            // 
            this.ptxtFormula.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtFormula.AutoScrollBar = true;
            this.ptxtFormula.DataField = "Formula";
            this.ptxtFormula.Location = new System.Drawing.Point(226, 32);
            this.ptxtFormula.MaxLength = 0;
            this.ptxtFormula.Name = "ptxtFormula";
            this.ptxtFormula.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtFormula.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtFormula.Size = new System.Drawing.Size(136, 41);
            this.ptxtFormula.TabIndex = 904;
            this.ptxtFormula.TypeCode = 0;
            this.ptxtFormula.UseParentFont = true;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.Location = new System.Drawing.Point(94, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 20);
            this.label4.TabIndex = 903;
            this.label4.Text = "Anzahl";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.pcmbSurcharges);
            this.panelControl3.Controls.Add(this.pcmbMaterials);
            this.panelControl3.Controls.Add(this.lblMaterialWeight);
            this.panelControl3.Controls.Add(this.lblCurrencySym1_2);
            this.panelControl3.Controls.Add(this.lblSurcharge);
            this.panelControl3.Controls.Add(this.lblMaterialUnit);
            this.panelControl3.Controls.Add(this.lblSurfaceUnit);
            this.panelControl3.Controls.Add(this.ptxtMaterialWeightKg);
            this.panelControl3.Controls.Add(this.ptxtSurfaceQm);
            this.panelControl3.Controls.Add(this.lblSurfaceQm);
            this.panelControl3.Controls.Add(this.lblSurchargeText);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(392, 210);
            this.panelControl3.TabIndex = 919;
            // 
            // pcmbSurcharges
            // 
            this.pcmbSurcharges.DataField = "IdSurcharge";
            this.pcmbSurcharges.DataSource = null;
            this.pcmbSurcharges.DisplayMember = "";
            this.pcmbSurcharges.EditValueAsSelected = false;
            this.pcmbSurcharges.Location = new System.Drawing.Point(10, 144);
            this.pcmbSurcharges.MaxLength = 0;
            this.pcmbSurcharges.Name = "pcmbSurcharges";
            this.pcmbSurcharges.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbSurcharges.ReadOnly = false;
            this.pcmbSurcharges.Size = new System.Drawing.Size(172, 20);
            this.pcmbSurcharges.TabIndex = 915;
            this.pcmbSurcharges.TypeCode = 0;
            this.pcmbSurcharges.UseParentFont = true;
            this.pcmbSurcharges.ValueMember = "";
            // 
            // pcmbMaterials
            // 
            this.pcmbMaterials.DataField = "IdMaterial";
            this.pcmbMaterials.DataSource = null;
            this.pcmbMaterials.DisplayMember = "";
            this.pcmbMaterials.EditValueAsSelected = false;
            this.pcmbMaterials.Location = new System.Drawing.Point(10, 37);
            this.pcmbMaterials.MaxLength = 0;
            this.pcmbMaterials.Name = "pcmbMaterials";
            this.pcmbMaterials.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbMaterials.ReadOnly = false;
            this.pcmbMaterials.Size = new System.Drawing.Size(143, 20);
            this.pcmbMaterials.TabIndex = 908;
            this.pcmbMaterials.TypeCode = 0;
            this.pcmbMaterials.UseParentFont = true;
            this.pcmbMaterials.ValueMember = "";
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.lblPreis);
            this.panelControl4.Controls.Add(this.lblTotalPriceArticle);
            this.panelControl4.Controls.Add(this.lblTotalPriceArticleX);
            this.panelControl4.Controls.Add(this.lblMultiArticle);
            this.panelControl4.Controls.Add(this.ptxtPiecePrice);
            this.panelControl4.Controls.Add(this.ptxtMultiArticle);
            this.panelControl4.Controls.Add(this.lblPriceUnit);
            this.panelControl4.Controls.Add(this.ptxtSalesPriceArticle);
            this.panelControl4.Controls.Add(this.ptxtPriceUnit);
            this.panelControl4.Controls.Add(this.lblSalesPriceArticle);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(381, 119);
            this.panelControl4.TabIndex = 33;
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.lblMinutes);
            this.panelControl5.Controls.Add(this.ptxtMinutes);
            this.panelControl5.Controls.Add(this.lblMultiSalary);
            this.panelControl5.Controls.Add(this.lblTotalPriceSalary);
            this.panelControl5.Controls.Add(this.lblTotalPriceSalaryX);
            this.panelControl5.Controls.Add(this.ptxtMultiSalary);
            this.panelControl5.Controls.Add(this.lblSalary);
            this.panelControl5.Controls.Add(this.ptxtSalesPriceSalary);
            this.panelControl5.Controls.Add(this.ptxtSalaryPerHour);
            this.panelControl5.Controls.Add(this.label3);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl5.Location = new System.Drawing.Point(0, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(381, 119);
            this.panelControl5.TabIndex = 43;
            // 
            // panelControl6
            // 
            this.panelControl6.Controls.Add(this.lblTotalPriceMisc);
            this.panelControl6.Controls.Add(this.lblTotalPriceMiscX);
            this.panelControl6.Controls.Add(this.ptxtPurchasePriceMisc);
            this.panelControl6.Controls.Add(this.lblMultiMisc);
            this.panelControl6.Controls.Add(this.lblPurchasePriceMisc);
            this.panelControl6.Controls.Add(this.ptxtSalesPriceMisc);
            this.panelControl6.Controls.Add(this.ptxtMultiMisc);
            this.panelControl6.Controls.Add(this.lblSalesPriceMisc);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(0, 0);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(381, 119);
            this.panelControl6.TabIndex = 0;
            // 
            // panelControl7
            // 
            this.panelControl7.Controls.Add(this.lblTotalPrice);
            this.panelControl7.Controls.Add(this.xtraTabControl2);
            this.panelControl7.Controls.Add(this.lblTotalPriceX);
            this.panelControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl7.Location = new System.Drawing.Point(0, 0);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(392, 210);
            this.panelControl7.TabIndex = 54;
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.xtraTabControl2.Location = new System.Drawing.Point(2, 60);
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage5;
            this.xtraTabControl2.Size = new System.Drawing.Size(388, 148);
            this.xtraTabControl2.TabIndex = 53;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage5,
            this.xtraTabPage6,
            this.xtraTabPage7});
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.panelControl4);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(381, 119);
            this.xtraTabPage5.Text = "Material";
            // 
            // xtraTabPage6
            // 
            this.xtraTabPage6.Controls.Add(this.panelControl5);
            this.xtraTabPage6.Name = "xtraTabPage6";
            this.xtraTabPage6.Size = new System.Drawing.Size(381, 119);
            this.xtraTabPage6.Text = "Montage";
            // 
            // xtraTabPage7
            // 
            this.xtraTabPage7.Controls.Add(this.panelControl6);
            this.xtraTabPage7.Name = "xtraTabPage7";
            this.xtraTabPage7.Size = new System.Drawing.Size(381, 119);
            this.xtraTabPage7.Text = "Sonstiges";
            // 
            // panelControl8
            // 
            this.panelControl8.Controls.Add(this.pchkMerchandiseArticle);
            this.panelControl8.Controls.Add(this.ptxtPriceUnit2);
            this.panelControl8.Controls.Add(this.label2);
            this.panelControl8.Controls.Add(this.label1);
            this.panelControl8.Controls.Add(this.ptxtPiecePrice2);
            this.panelControl8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl8.Location = new System.Drawing.Point(0, 0);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(392, 210);
            this.panelControl8.TabIndex = 31;
            // 
            // pchkMerchandiseArticle
            // 
            this.pchkMerchandiseArticle.DataField = "MerchandiseArticle";
            this.pchkMerchandiseArticle.Location = new System.Drawing.Point(242, 17);
            this.pchkMerchandiseArticle.Name = "pchkMerchandiseArticle";
            this.pchkMerchandiseArticle.Properties.Caption = "  Handelsartikel ";
            this.pchkMerchandiseArticle.Size = new System.Drawing.Size(139, 19);
            this.pchkMerchandiseArticle.TabIndex = 30;
            this.pchkMerchandiseArticle.UseParentFont = true;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 3);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage8;
            this.xtraTabControl1.Size = new System.Drawing.Size(399, 239);
            this.xtraTabControl1.TabIndex = 903;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage8,
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4});
            // 
            // xtraTabPage8
            // 
            this.xtraTabPage8.Controls.Add(this.panelControl2);
            this.xtraTabPage8.Name = "xtraTabPage8";
            this.xtraTabPage8.Size = new System.Drawing.Size(392, 210);
            this.xtraTabPage8.Text = "Allgemein";
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.panelControl7);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(392, 210);
            this.xtraTabPage1.Text = "Preis";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.panelControl3);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(392, 210);
            this.xtraTabPage2.Text = "Details";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.panelControl1);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(392, 210);
            this.xtraTabPage3.Text = "Langtext";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.panelControl8);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(392, 210);
            this.xtraTabPage4.Text = "Preiswartung";
            // 
            // frmCalc_Article
            // 
            this.ClientSize = new System.Drawing.Size(399, 291);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(415, 330);
            this.Name = "frmCalc_Article";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Artikel";
            this.Load += new System.EventHandler(this.frmCalc_Article_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCalc_Article_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPosNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPieces.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMultiArticle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceArticle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMinutes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMultiSalary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryPerHour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceSalary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePriceMisc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMultiMisc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceMisc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurfaceQm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMaterialWeightKg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceUnit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePrice2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbMeasure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtFormula.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcmbSurcharges.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbMaterials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage5.ResumeLayout(false);
            this.xtraTabPage6.ResumeLayout(false);
            this.xtraTabPage7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pchkMerchandiseArticle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage8.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblArtikelNr;
        private System.Windows.Forms.Label lblKurztext1;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Label lblKurztext2;
        private ZallaFen.Controls.IO.SDTextBox ptxtArticleNr;
        private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine1;
        private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine2;
        private DevExpress.XtraEditors.SimpleButton btnSearchArticle;
        private ZallaFen.Controls.IO.SDTextBox ptxtPosNr;
        private System.Windows.Forms.Label lblPosNr;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtQuantity;
        private System.Windows.Forms.Label lblMenge;
        private DevExpress.Utils.ToolTipController toolTip1;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPieces;
        private System.Windows.Forms.Label lblPieces;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private System.Windows.Forms.Label lblTotalPrice;
        private System.Windows.Forms.Label lblTotalPriceX;
        private System.Windows.Forms.Label lblTotalPriceMisc;
        private System.Windows.Forms.Label lblTotalPriceMiscX;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtSalesPriceMisc;
        private System.Windows.Forms.Label lblSalesPriceMisc;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtMultiMisc;
        private System.Windows.Forms.Label lblMultiMisc;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPurchasePriceMisc;
        private System.Windows.Forms.Label lblPurchasePriceMisc;
        private System.Windows.Forms.Label lblTotalPriceSalary;
        private System.Windows.Forms.Label lblTotalPriceSalaryX;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtSalesPriceSalary;
        private System.Windows.Forms.Label label3;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtSalaryPerHour;
        private System.Windows.Forms.Label lblSalary;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtMultiSalary;
        private System.Windows.Forms.Label lblMultiSalary;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtMinutes;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.Label lblTotalPriceArticle;
        private System.Windows.Forms.Label lblTotalPriceArticleX;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtSalesPriceArticle;
        private System.Windows.Forms.Label lblSalesPriceArticle;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPriceUnit;
        private System.Windows.Forms.Label lblPriceUnit;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtMultiArticle;
        private System.Windows.Forms.Label lblMultiArticle;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPiecePrice;
        private System.Windows.Forms.Label lblPreis;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label lblCurrencySym1_2;
        private System.Windows.Forms.Label lblSurcharge;
        private System.Windows.Forms.Label lblSurfaceUnit;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtSurfaceQm;
        private System.Windows.Forms.Label lblMaterialUnit;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtMaterialWeightKg;
        private System.Windows.Forms.Label lblSurchargeText;
        private System.Windows.Forms.Label lblSurfaceQm;
        private System.Windows.Forms.Label lblMaterialWeight;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescriptionDetails;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private ZallaFen.Controls.IO.SDCheckBox pchkMerchandiseArticle;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPriceUnit2;
        private System.Windows.Forms.Label label1;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPiecePrice2;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage7;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage8;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.SimpleButton btnCalcQuantity;
        private System.Windows.Forms.Label label5;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtFormula;
        private ZallaFen.Controls.IO.SDComboBox pcmbMeasure;
        private ZallaFen.Controls.IO.SDComboBox pcmbSurcharges;
        private ZallaFen.Controls.IO.SDComboBox pcmbMaterials;
        private DevExpress.XtraEditors.DropDownButton btnAdditionalFunctions;
        private DevExpress.XtraBars.PopupMenu popupMenuAdditionalFunctions;
        private DevExpress.XtraBars.BarLargeButtonItem barItemDispo;
        private DevExpress.XtraBars.BarLargeButtonItem barItemDeeplink;
        private DevExpress.XtraBars.BarLargeButtonItem barItemMatrix;
        private DevExpress.XtraBars.BarManager barManagerAdditionalFunctions;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barItemStock;
    }
}
