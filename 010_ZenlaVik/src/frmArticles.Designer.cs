namespace ZenlaVik
{
  partial class frmArticles
  {
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
      this.pnlDatas = new DevExpress.XtraEditors.PanelControl();
      this.ptxtId = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtMatchcode = new ZallaFen.Controls.IO.SDTextBox();
      this.lblMatchcode = new System.Windows.Forms.Label();
      this.lblId = new System.Windows.Forms.Label();
      this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
      this.lblDescriptionLine1 = new System.Windows.Forms.Label();
      this.btnInfo = new DevExpress.XtraEditors.DropDownButton();
      this.popupMenuAdditionalFunctions = new DevExpress.XtraBars.PopupMenu(this.components);
      this.barItemDispo = new DevExpress.XtraBars.BarLargeButtonItem();
      this.barItemMatrix = new DevExpress.XtraBars.BarLargeButtonItem();
      this.barItemStock = new DevExpress.XtraBars.BarLargeButtonItem();
      this.barItemDeeplink = new DevExpress.XtraBars.BarLargeButtonItem();
      this.barItemSuppliers = new DevExpress.XtraBars.BarLargeButtonItem();
      this.barManagerAdditionalFunctions = new DevExpress.XtraBars.BarManager(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.ptxtStockAll = new System.Windows.Forms.Label();
      this.ptxtMeasureVK = new System.Windows.Forms.Label();
      this.ptxtPricesVK = new System.Windows.Forms.Label();
      this.ptxtavailableStock = new System.Windows.Forms.Label();
      this.ptxtPricesEK = new System.Windows.Forms.Label();
      this.lblavailableStock = new System.Windows.Forms.Label();
      this.lblPrices = new System.Windows.Forms.Label();
      this.ptxtMeasureEK = new System.Windows.Forms.Label();
      this.lblShortDescription = new System.Windows.Forms.Label();
      this.lblCompanyName1 = new System.Windows.Forms.Label();
      this.lblIdSupplier1 = new System.Windows.Forms.Label();
      this.ptxtIdSupplier1 = new ZallaFen.Controls.IO.SDTextBox();
      this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
      this.lblDescriptionLine2 = new System.Windows.Forms.Label();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
      this.lblSalesPriceMulti2 = new System.Windows.Forms.Label();
      this.lblVatValue = new System.Windows.Forms.Label();
      this.lblVatValue1 = new System.Windows.Forms.Label();
      this.pcmbGrouping = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblCategory = new System.Windows.Forms.Label();
      this.pcmbIdCategory = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblGrouping = new System.Windows.Forms.Label();
      this.pcmbSalesMeasure = new ZallaFen.Controls.IO.SDComboBox();
      this.ptxtPurchasePriceUnit = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblPurchasePriceUnit = new System.Windows.Forms.Label();
      this.lblPurchaseMeasure = new System.Windows.Forms.Label();
      this.ptxtSalesPriceUnit = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblSalesPriceUnit = new System.Windows.Forms.Label();
      this.lblSalesMeasure = new System.Windows.Forms.Label();
      this.pcmbPurchaseMeasure = new ZallaFen.Controls.IO.SDComboBox();
      this.lblPurchasePrice = new System.Windows.Forms.Label();
      this.lblSalesPriceCalculated = new System.Windows.Forms.Label();
      this.lblCurrencySym1_3 = new System.Windows.Forms.Label();
      this.lblSalesPriceCalculatedText = new System.Windows.Forms.Label();
      this.line1 = new System.Windows.Forms.Panel();
      this.lblSalesPriceInclSurcharge = new System.Windows.Forms.Label();
      this.lblSalesSurcharge = new System.Windows.Forms.Label();
      this.lblPlus2 = new System.Windows.Forms.Label();
      this.pcmbSalesSurcharges = new ZallaFen.Controls.IO.SDComboBox();
      this.lblSalesRebatGroup = new System.Windows.Forms.Label();
      this.pcmbSalesRebatGroup = new ZallaFen.Controls.IO.SDComboBox();
      this.ptxtSalesPriceMulti2 = new ZallaFen.Controls.IO.SDCalcEdit();
      this.ptxtSalesPriceMulti1 = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblSalesPriceMulti1 = new System.Windows.Forms.Label();
      this.lblPurchaseSurcharge = new System.Windows.Forms.Label();
      this.lblPlus1 = new System.Windows.Forms.Label();
      this.lblPurchaseRebatGroup = new System.Windows.Forms.Label();
      this.lblCurrencySym1_2 = new System.Windows.Forms.Label();
      this.ptxtSalesPriceFixed = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblSalesPriceFixed = new System.Windows.Forms.Label();
      this.lblCurrencySym1_1 = new System.Windows.Forms.Label();
      this.ptxtPurchasePrice = new ZallaFen.Controls.IO.SDCalcEdit();
      this.label1 = new System.Windows.Forms.Label();
      this.ptxtPurchaseRebat = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblPurchaseRebatText = new System.Windows.Forms.Label();
      this.lblCurrencySym1_0 = new System.Windows.Forms.Label();
      this.ptxtListPrice = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblListPrice = new System.Windows.Forms.Label();
      this.ptxtMaterialWeight = new ZallaFen.Controls.IO.SDCalcEdit();
      this.ptxtEAN = new ZallaFen.Controls.IO.SDTextBox();
      this.lblEAN = new System.Windows.Forms.Label();
      this.lblSizeMMUnit = new System.Windows.Forms.Label();
      this.ptxtHeightMM = new ZallaFen.Controls.IO.SDCalcEdit();
      this.ptxtWidthMM = new ZallaFen.Controls.IO.SDCalcEdit();
      this.ptxtLengthMM = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblSizeMM = new System.Windows.Forms.Label();
      this.lblGrossWeightKgUnit = new System.Windows.Forms.Label();
      this.ptxtGrossWeightKg = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblGrossWeightKg = new System.Windows.Forms.Label();
      this.lblSurfaceUnit = new System.Windows.Forms.Label();
      this.ptxtSurfaceQm = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblSurfaceQm = new System.Windows.Forms.Label();
      this.lblIdCountryOfOrigin = new System.Windows.Forms.Label();
      this.pcbiIdCountryOfOrigin = new ZallaFen.Controls.IO.SDCombiBox();
      this.ptxtCustomsTariffNumber = new ZallaFen.Controls.IO.SDTextBox();
      this.lblCustomsTariffNumber = new System.Windows.Forms.Label();
      this.lblNetWeightKgUnit = new System.Windows.Forms.Label();
      this.ptxtNetWeightKg = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblNetWeightKg = new System.Windows.Forms.Label();
      this.ptxtMinutesForInstallation = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblMinutesForInstallation = new System.Windows.Forms.Label();
      this.lblMaterialUnit = new System.Windows.Forms.Label();
      this.pcmbMaterials = new ZallaFen.Controls.IO.SDComboBox();
      this.lblMaterialWeight = new System.Windows.Forms.Label();
      this.lblStock = new System.Windows.Forms.Label();
      this.lblOrderedStock = new System.Windows.Forms.Label();
      this.lblOrderedStockX = new System.Windows.Forms.Label();
      this.lblAllocatedStock = new System.Windows.Forms.Label();
      this.lblAllocatedStockX = new System.Windows.Forms.Label();
      this.lblStockX = new System.Windows.Forms.Label();
      this.ptxtDescriptionDetails = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
      this.lblPicturePath = new System.Windows.Forms.Label();
      this.psPictureBox1 = new ZallaFen.Controls.SDPictureBox();
      this.lblPictureDescription = new System.Windows.Forms.Label();
      this.ptxtPictureDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
      this.lblPictureIndex = new System.Windows.Forms.Label();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.cmdNextPicture = new DevExpress.XtraEditors.SimpleButton();
      this.chkFitToPicture = new DevExpress.XtraEditors.CheckEdit();
      this.cmdPreviousPicture = new DevExpress.XtraEditors.SimpleButton();
      this.cmdRemovePicture = new DevExpress.XtraEditors.SimpleButton();
      this.cmdAddPicture = new DevExpress.XtraEditors.SimpleButton();
      this.cmdSavePicture = new DevExpress.XtraEditors.SimpleButton();
      this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
      this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
      this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
      this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
      this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
      this.grdMeasures = new DevExpress.XtraGrid.GridControl();
      this.gridView2 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
      this.lblMeasuresFactors = new System.Windows.Forms.Label();
      this.lblMeasures = new System.Windows.Forms.Label();
      this.ptxtMinimumOrderAmount = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblMinimumOrderAmount = new System.Windows.Forms.Label();
      this.pchkMustHaveStock = new ZallaFen.Controls.IO.SDCheckBox();
      this.txtMinimumStock = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblMinimumStock = new System.Windows.Forms.Label();
      this.cmbIdStockRoom = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblIdStockRoom = new System.Windows.Forms.Label();
      this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
      this.grpFreeFields = new DevExpress.XtraEditors.GroupControl();
      this.lblFreeTextField5 = new System.Windows.Forms.Label();
      this.sdFreeField5 = new ZallaFen.Controls.IO.SDTextBox();
      this.lblFreeTextField4 = new System.Windows.Forms.Label();
      this.sdFreeField4 = new ZallaFen.Controls.IO.SDTextBox();
      this.lblFreeTextField3 = new System.Windows.Forms.Label();
      this.sdFreeField3 = new ZallaFen.Controls.IO.SDTextBox();
      this.lblFreeTextField2 = new System.Windows.Forms.Label();
      this.sdFreeField2 = new ZallaFen.Controls.IO.SDTextBox();
      this.lblFreeTextField1 = new System.Windows.Forms.Label();
      this.sdFreeField1 = new ZallaFen.Controls.IO.SDTextBox();
      this.groupAccounts = new DevExpress.XtraEditors.GroupControl();
      this.pcmbVAT = new ZallaFen.Controls.IO.SDComboBox();
      this.lblVAT = new System.Windows.Forms.Label();
      this.pcbiIdSalesAccount = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblSalesAccount = new System.Windows.Forms.Label();
      this.pcbiIdPurchaseAccount = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblPurchaseAccount = new System.Windows.Forms.Label();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.label13 = new System.Windows.Forms.Label();
      this.ptxtVolume = new ZallaFen.Controls.IO.SDCalcEdit();
      this.groupWeight = new DevExpress.XtraEditors.GroupControl();
      this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
      this.groupControlSuppliersPurchase = new DevExpress.XtraEditors.GroupControl();
      this.lblSupplierName2 = new System.Windows.Forms.Label();
      this.lblSupplierName1 = new System.Windows.Forms.Label();
      this.lblSupplierID2 = new System.Windows.Forms.Label();
      this.groupPurchasePrice = new DevExpress.XtraEditors.GroupControl();
      this.pcmbPurchaseSurcharges = new ZallaFen.Controls.IO.SDComboBox();
      this.pcmbPurchaseRebatGroup = new ZallaFen.Controls.IO.SDComboBox();
      this.ptxtListPriceSecond = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblCurrencySym2_4 = new System.Windows.Forms.Label();
      this.lblCurrencySym2_1 = new System.Windows.Forms.Label();
      this.ptxtPurchasePriceSecond = new ZallaFen.Controls.IO.SDCalcEdit();
      this.ptxtPurchaseRebat3 = new ZallaFen.Controls.IO.SDCalcEdit();
      this.label12 = new System.Windows.Forms.Label();
      this.ptxtPurchaseRebat2 = new ZallaFen.Controls.IO.SDCalcEdit();
      this.label11 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.lblPurchasePriceCalculated = new System.Windows.Forms.Label();
      this.lblCurrencySym1_29 = new System.Windows.Forms.Label();
      this.lblCurrencySym1_21 = new System.Windows.Forms.Label();
      this.ptxtPurchaseFreight = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblPurchaseFreight = new System.Windows.Forms.Label();
      this.lblCurrencySym1_20 = new System.Windows.Forms.Label();
      this.ptxtAdditionalPurchaseCosts = new ZallaFen.Controls.IO.SDCalcEdit();
      this.label5 = new System.Windows.Forms.Label();
      this.lblCurrencySym1_14 = new System.Windows.Forms.Label();
      this.lblPurchaseRebat = new System.Windows.Forms.Label();
      this.line2 = new System.Windows.Forms.Panel();
      this.lblCurrencySym1_13 = new System.Windows.Forms.Label();
      this.groupPurchaseMeasures = new DevExpress.XtraEditors.GroupControl();
      this.ptxtPurchaseRemark = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
      this.label6 = new System.Windows.Forms.Label();
      this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
      this.groupControlOthers = new DevExpress.XtraEditors.GroupControl();
      this.chkIsAlreadyUsed = new ZallaFen.Controls.IO.SDCheckBox();
      this.ptxtEAN2 = new ZallaFen.Controls.IO.SDTextBox();
      this.label16 = new System.Windows.Forms.Label();
      this.pchkIsSerialnumerable = new ZallaFen.Controls.IO.SDCheckBox();
      this.chkIsObstructed = new ZallaFen.Controls.IO.SDCheckBox();
      this.pchkMerchandiseArticle = new ZallaFen.Controls.IO.SDCheckBox();
      this.groupControlInfo = new DevExpress.XtraEditors.GroupControl();
      this.lblStockAll = new System.Windows.Forms.Label();
      this.lblOnStock = new System.Windows.Forms.Label();
      this.pnlChanges = new DevExpress.XtraEditors.PanelControl();
      this.ptxtLastUpdated = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtLastUser = new ZallaFen.Controls.IO.SDTextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.groupControlGeneral = new DevExpress.XtraEditors.GroupControl();
      this.ptxtDescriptionLine2 = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
      this.pcmbArticleType = new ZallaFen.Controls.IO.SDCombiBox();
      this.pcmbGroupingSub = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblGroupingSub = new System.Windows.Forms.Label();
      this.lblArticleType = new System.Windows.Forms.Label();
      this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
      this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
      this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
      this.label19 = new System.Windows.Forms.Label();
      this.ptxtSalesPriceAlternate4 = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblCurrencySym1_34 = new System.Windows.Forms.Label();
      this.label17 = new System.Windows.Forms.Label();
      this.ptxtSalesPriceAlternate3 = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblCurrencySym1_33 = new System.Windows.Forms.Label();
      this.label15 = new System.Windows.Forms.Label();
      this.ptxtSalesPriceAlternate2 = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblCurrencySym1_32 = new System.Windows.Forms.Label();
      this.label14 = new System.Windows.Forms.Label();
      this.ptxtSalesPriceAlternate1 = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblCurrencySym1_31 = new System.Windows.Forms.Label();
      this.groupSalesPrice = new DevExpress.XtraEditors.GroupControl();
      this.lblSalesPriceSecondLabel = new System.Windows.Forms.Label();
      this.ptxtSalesPriceSecond = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblCurrencySym2_2 = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.ptxtSalesPriceInclVat = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblCurrencySym1_35 = new System.Windows.Forms.Label();
      this.lblCurrencySym1_25 = new System.Windows.Forms.Label();
      this.ptxtSalesFreight = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblSalesFreight = new System.Windows.Forms.Label();
      this.lblCurrencySym1_22 = new System.Windows.Forms.Label();
      this.ptxtAdditionalSalesCosts = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblAdditionalSalesCosts = new System.Windows.Forms.Label();
      this.lblCurrencySym1_16 = new System.Windows.Forms.Label();
      this.lblSalesPriceFromRebat = new System.Windows.Forms.Label();
      this.lblCurrencySym1_6 = new System.Windows.Forms.Label();
      this.lblSalesPriceSurcharges = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.lblCurrencySym1_11 = new System.Windows.Forms.Label();
      this.lblCurrencySym1_10 = new System.Windows.Forms.Label();
      this.groupSalesMeasures = new DevExpress.XtraEditors.GroupControl();
      this.ptxtSalesRemark = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
      this.label7 = new System.Windows.Forms.Label();
      this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
      this.btnEditAssembly = new DevExpress.XtraEditors.SimpleButton();
      this.grdAssembly = new DevExpress.XtraGrid.GridControl();
      this.gridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
      this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
      this.groupControlIntrastat = new DevExpress.XtraEditors.GroupControl();
      this.chkNotForIntrastat = new ZallaFen.Controls.IO.SDCheckBox();
      this.lblCountryOfOrigin = new System.Windows.Forms.Label();
      this.cmbIdCountryOfOrigin1 = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblKindOfTransport = new System.Windows.Forms.Label();
      this.cmbKindOfTransport = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblStatisticalValue = new System.Windows.Forms.Label();
      this.ptxtStatisticalValue = new ZallaFen.Controls.IO.SDCalcEdit();
      this.lblStatExport = new System.Windows.Forms.Label();
      this.cmbStatisticExport = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblStatImport = new System.Windows.Forms.Label();
      this.cmbStatisticImport = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblKindOfBusiness = new System.Windows.Forms.Label();
      this.cmbKindOfBusiness = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblKN8 = new System.Windows.Forms.Label();
      this.ptxtKN8 = new ZallaFen.Controls.IO.SDTextBox();
      this.xtraTabControlMain = new DevExpress.XtraTab.XtraTabControl();
      this.xtraTabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
      this.xtraTabPagePurchase = new DevExpress.XtraTab.XtraTabPage();
      this.xtraTabPageSales = new DevExpress.XtraTab.XtraTabPage();
      this.xtraTabPageBulkPrices = new DevExpress.XtraTab.XtraTabPage();
      this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
      this.btnCopy2 = new DevExpress.XtraEditors.SimpleButton();
      this.btnDelete2 = new DevExpress.XtraEditors.SimpleButton();
      this.btnEdit2 = new DevExpress.XtraEditors.SimpleButton();
      this.btnNew2 = new DevExpress.XtraEditors.SimpleButton();
      this.grdBulkPrices = new DevExpress.XtraGrid.GridControl();
      this.gridView3 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
      this.xtraTabPageDetails = new DevExpress.XtraTab.XtraTabPage();
      this.xtraTabPageStock = new DevExpress.XtraTab.XtraTabPage();
      this.xtraTabPageText = new DevExpress.XtraTab.XtraTabPage();
      this.xtraTabPagePictures = new DevExpress.XtraTab.XtraTabPage();
      this.xtraTabPageAssemblies = new DevExpress.XtraTab.XtraTabPage();
      this.TabPageIntrastat = new DevExpress.XtraTab.XtraTabPage();
      this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
      this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
      this.btnNext = new DevExpress.XtraEditors.SimpleButton();
      this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
      this.btnNew = new DevExpress.XtraEditors.SimpleButton();
      this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
      this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
      this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
      this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
      this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
      ((System.ComponentModel.ISupportInitialize)(this.pnlDatas)).BeginInit();
      this.pnlDatas.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtMatchcode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtIdSupplier1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbSalesMeasure.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePriceUnit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceUnit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbPurchaseMeasure.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbSalesSurcharges.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbSalesRebatGroup.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceMulti2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceMulti1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceFixed.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePrice.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchaseRebat.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtListPrice.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtMaterialWeight.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtEAN.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtHeightMM.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtWidthMM.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtLengthMM.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtGrossWeightKg.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSurfaceQm.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCustomsTariffNumber.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtNetWeightKg.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtMinutesForInstallation.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbMaterials.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtPictureDescription.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkFitToPicture.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
      this.panelControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
      this.panelControl3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdMeasures)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtMinimumOrderAmount.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pchkMustHaveStock.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtMinimumStock.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
      this.panelControl4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grpFreeFields)).BeginInit();
      this.grpFreeFields.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField5.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField4.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField3.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupAccounts)).BeginInit();
      this.groupAccounts.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtVolume.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupWeight)).BeginInit();
      this.groupWeight.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
      this.panelControl5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupControlSuppliersPurchase)).BeginInit();
      this.groupControlSuppliersPurchase.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupPurchasePrice)).BeginInit();
      this.groupPurchasePrice.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbPurchaseSurcharges.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbPurchaseRebatGroup.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtListPriceSecond.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePriceSecond.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchaseRebat3.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchaseRebat2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchaseFreight.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalPurchaseCosts.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupPurchaseMeasures)).BeginInit();
      this.groupPurchaseMeasures.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchaseRemark.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
      this.panelControl6.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupControlOthers)).BeginInit();
      this.groupControlOthers.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsAlreadyUsed.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtEAN2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pchkIsSerialnumerable.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkIsObstructed.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pchkMerchandiseArticle.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControlInfo)).BeginInit();
      this.groupControlInfo.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlChanges)).BeginInit();
      this.pnlChanges.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtLastUpdated.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtLastUser.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControlGeneral)).BeginInit();
      this.groupControlGeneral.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
      this.panelControl7.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
      this.groupControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceAlternate4.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceAlternate3.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceAlternate2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceAlternate1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupSalesPrice)).BeginInit();
      this.groupSalesPrice.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceSecond.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceInclVat.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesFreight.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalSalesCosts.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupSalesMeasures)).BeginInit();
      this.groupSalesMeasures.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesRemark.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
      this.panelControl8.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdAssembly)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).BeginInit();
      this.panelControl9.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupControlIntrastat)).BeginInit();
      this.groupControlIntrastat.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkNotForIntrastat.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtStatisticalValue.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtKN8.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlMain)).BeginInit();
      this.xtraTabControlMain.SuspendLayout();
      this.xtraTabPageGeneral.SuspendLayout();
      this.xtraTabPagePurchase.SuspendLayout();
      this.xtraTabPageSales.SuspendLayout();
      this.xtraTabPageBulkPrices.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).BeginInit();
      this.panelControl10.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdBulkPrices)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
      this.xtraTabPageDetails.SuspendLayout();
      this.xtraTabPageStock.SuspendLayout();
      this.xtraTabPageText.SuspendLayout();
      this.xtraTabPagePictures.SuspendLayout();
      this.xtraTabPageAssemblies.SuspendLayout();
      this.TabPageIntrastat.SuspendLayout();
      this.SuspendLayout();
      //
      // pnlDatas
      //
      this.pnlDatas.Appearance.BackColor = System.Drawing.SystemColors.ButtonHighlight;
      this.pnlDatas.Appearance.Options.UseBackColor = true;
      this.pnlDatas.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
      this.pnlDatas.Controls.Add(this.ptxtId);
      this.pnlDatas.Controls.Add(this.ptxtMatchcode);
      this.pnlDatas.Controls.Add(this.ptxtDescriptionLine1);
      this.pnlDatas.Controls.Add(this.lblMatchcode);
      this.pnlDatas.Controls.Add(this.lblId);
      this.pnlDatas.Controls.Add(this.lblDescriptionLine1);
      this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlDatas.Location = new System.Drawing.Point(2, 22);
      this.pnlDatas.Name = "pnlDatas";
      this.pnlDatas.Size = new System.Drawing.Size(292, 162);
      this.pnlDatas.TabIndex = 0;
      //
      // ptxtId
      //
      this.ptxtId.DataField = "";
      this.ptxtId.Location = new System.Drawing.Point(7, 23);
      this.ptxtId.MaxLength = 15;
      this.ptxtId.Name = "ptxtId";
      this.ptxtId.Properties.MaxLength = 15;
      this.ptxtId.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtId.Size = new System.Drawing.Size(114, 20);
      this.ptxtId.TabIndex = 1;
      this.ptxtId.TypeCode = 0;
      this.ptxtId.UseParentFont = true;
      //
      // ptxtMatchcode
      //
      this.ptxtMatchcode.DataField = "Matchcode";
      this.ptxtMatchcode.Location = new System.Drawing.Point(7, 65);
      this.ptxtMatchcode.MaxLength = 0;
      this.ptxtMatchcode.Name = "ptxtMatchcode";
      this.ptxtMatchcode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.ptxtMatchcode.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtMatchcode.Size = new System.Drawing.Size(114, 20);
      this.ptxtMatchcode.TabIndex = 3;
      this.ptxtMatchcode.TypeCode = 0;
      this.ptxtMatchcode.UseParentFont = true;
      //
      // lblMatchcode
      //
      this.lblMatchcode.BackColor = System.Drawing.Color.Transparent;
      this.lblMatchcode.Location = new System.Drawing.Point(8, 49);
      this.lblMatchcode.Name = "lblMatchcode";
      this.lblMatchcode.Size = new System.Drawing.Size(155, 17);
      this.lblMatchcode.TabIndex = 2;
      this.lblMatchcode.Text = "Suchbegriff";
      //
      // lblId
      //
      this.lblId.BackColor = System.Drawing.Color.Transparent;
      this.lblId.Location = new System.Drawing.Point(8, 5);
      this.lblId.Name = "lblId";
      this.lblId.Size = new System.Drawing.Size(111, 18);
      this.lblId.TabIndex = 0;
      this.lblId.Text = "ID";
      this.lblId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // ptxtDescriptionLine1
      //
      this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.ptxtDescriptionLine1.AutoScrollBar = true;
      this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
      this.ptxtDescriptionLine1.Location = new System.Drawing.Point(7, 106);
      this.ptxtDescriptionLine1.MaxLength = 0;
      this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
      this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtDescriptionLine1.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.ptxtDescriptionLine1.Size = new System.Drawing.Size(276, 50);
      this.ptxtDescriptionLine1.TabIndex = 5;
      this.ptxtDescriptionLine1.TypeCode = 0;
      this.ptxtDescriptionLine1.UseParentFont = true;
      //
      // lblDescriptionLine1
      //
      this.lblDescriptionLine1.BackColor = System.Drawing.Color.Transparent;
      this.lblDescriptionLine1.Location = new System.Drawing.Point(8, 89);
      this.lblDescriptionLine1.Name = "lblDescriptionLine1";
      this.lblDescriptionLine1.Size = new System.Drawing.Size(155, 18);
      this.lblDescriptionLine1.TabIndex = 4;
      this.lblDescriptionLine1.Text = "Kurztext 1";
      //
      // btnInfo
      //
      this.btnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnInfo.DropDownControl = this.popupMenuAdditionalFunctions;
      this.btnInfo.Location = new System.Drawing.Point(449, 462);
      this.btnInfo.Name = "btnInfo";
      this.btnInfo.Size = new System.Drawing.Size(60, 40);
      toolTipTitleItem1.Text = "Info Center";
      superToolTip1.Items.Add(toolTipTitleItem1);
      this.btnInfo.SuperTip = superToolTip1;
      this.btnInfo.TabIndex = 10;
      this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
      //
      // popupMenuAdditionalFunctions
      //
      this.popupMenuAdditionalFunctions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDispo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMatrix),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemStock),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDeeplink, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSuppliers, true)});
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
      this.barItemStock.Id = 6;
      this.barItemStock.Name = "barItemStock";
      this.barItemStock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStock_ItemClick);
      //
      // barItemDeeplink
      //
      this.barItemDeeplink.Caption = "Artikel Deeplink (IDS)";
      this.barItemDeeplink.Id = 4;
      this.barItemDeeplink.Name = "barItemDeeplink";
      toolTipTitleItem2.Text = "Artikel Deeplink";
      toolTipItem1.LeftIndent = 6;
      toolTipItem1.Text = "nur bei Datanorm Artikeln und IDS Schnittstelle verfügbar";
      superToolTip2.Items.Add(toolTipTitleItem2);
      superToolTip2.Items.Add(toolTipItem1);
      this.barItemDeeplink.SuperTip = superToolTip2;
      this.barItemDeeplink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDeeplink_ItemClick);
      //
      // barItemSuppliers
      //
      this.barItemSuppliers.Caption = "Lieferanten";
      this.barItemSuppliers.Id = 5;
      this.barItemSuppliers.Name = "barItemSuppliers";
      this.barItemSuppliers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSuppliers_ItemClick);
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
            this.barItemSuppliers,
            this.barItemStock});
      this.barManagerAdditionalFunctions.MaxItemId = 7;
      //
      // ptxtStockAll
      //
      this.ptxtStockAll.BackColor = System.Drawing.Color.Transparent;
      this.ptxtStockAll.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.ptxtStockAll.Location = new System.Drawing.Point(142, 158);
      this.ptxtStockAll.Name = "ptxtStockAll";
      this.ptxtStockAll.Size = new System.Drawing.Size(84, 18);
      toolTipTitleItem3.Text = "Lagerbestand gesamt";
      superToolTip3.Items.Add(toolTipTitleItem3);
      this.toolTip1.SetSuperTip(this.ptxtStockAll, superToolTip3);
      this.ptxtStockAll.TabIndex = 13;
      //
      // ptxtMeasureVK
      //
      this.ptxtMeasureVK.BackColor = System.Drawing.Color.Transparent;
      this.ptxtMeasureVK.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.ptxtMeasureVK.Location = new System.Drawing.Point(64, 81);
      this.ptxtMeasureVK.Name = "ptxtMeasureVK";
      this.ptxtMeasureVK.Size = new System.Drawing.Size(50, 18);
      toolTipTitleItem4.Text = "Einheit Verkauf";
      superToolTip4.Items.Add(toolTipTitleItem4);
      this.toolTip1.SetSuperTip(this.ptxtMeasureVK, superToolTip4);
      this.ptxtMeasureVK.TabIndex = 6;
      //
      // ptxtPricesVK
      //
      this.ptxtPricesVK.BackColor = System.Drawing.Color.Transparent;
      this.ptxtPricesVK.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.ptxtPricesVK.Location = new System.Drawing.Point(64, 42);
      this.ptxtPricesVK.Name = "ptxtPricesVK";
      this.ptxtPricesVK.Size = new System.Drawing.Size(50, 18);
      toolTipTitleItem5.Text = "Preis Verkauf";
      superToolTip5.Items.Add(toolTipTitleItem5);
      this.toolTip1.SetSuperTip(this.ptxtPricesVK, superToolTip5);
      this.ptxtPricesVK.TabIndex = 2;
      //
      // ptxtavailableStock
      //
      this.ptxtavailableStock.BackColor = System.Drawing.Color.Transparent;
      this.ptxtavailableStock.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.ptxtavailableStock.Location = new System.Drawing.Point(56, 158);
      this.ptxtavailableStock.Name = "ptxtavailableStock";
      this.ptxtavailableStock.Size = new System.Drawing.Size(79, 18);
      toolTipTitleItem6.Text = "verfügbarer Lagerbestand";
      superToolTip6.Items.Add(toolTipTitleItem6);
      this.toolTip1.SetSuperTip(this.ptxtavailableStock, superToolTip6);
      this.ptxtavailableStock.TabIndex = 11;
      //
      // ptxtPricesEK
      //
      this.ptxtPricesEK.BackColor = System.Drawing.Color.Transparent;
      this.ptxtPricesEK.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.ptxtPricesEK.Location = new System.Drawing.Point(8, 42);
      this.ptxtPricesEK.Name = "ptxtPricesEK";
      this.ptxtPricesEK.Size = new System.Drawing.Size(50, 18);
      toolTipTitleItem7.Text = "Preis Einkauf";
      superToolTip7.Items.Add(toolTipTitleItem7);
      this.toolTip1.SetSuperTip(this.ptxtPricesEK, superToolTip7);
      this.ptxtPricesEK.TabIndex = 1;
      //
      // lblavailableStock
      //
      this.lblavailableStock.BackColor = System.Drawing.Color.Transparent;
      this.lblavailableStock.Location = new System.Drawing.Point(55, 138);
      this.lblavailableStock.Name = "lblavailableStock";
      this.lblavailableStock.Size = new System.Drawing.Size(72, 16);
      this.lblavailableStock.TabIndex = 9;
      this.lblavailableStock.Text = "verfügbar";
      //
      // lblPrices
      //
      this.lblPrices.BackColor = System.Drawing.Color.Transparent;
      this.lblPrices.Location = new System.Drawing.Point(5, 24);
      this.lblPrices.Name = "lblPrices";
      this.lblPrices.Size = new System.Drawing.Size(45, 15);
      this.lblPrices.TabIndex = 0;
      this.lblPrices.Text = "Preise";
      //
      // ptxtMeasureEK
      //
      this.ptxtMeasureEK.BackColor = System.Drawing.Color.Transparent;
      this.ptxtMeasureEK.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.ptxtMeasureEK.Location = new System.Drawing.Point(8, 81);
      this.ptxtMeasureEK.Name = "ptxtMeasureEK";
      this.ptxtMeasureEK.Size = new System.Drawing.Size(50, 18);
      toolTipTitleItem8.Text = "Einheit Einkauf ";
      superToolTip8.Items.Add(toolTipTitleItem8);
      this.toolTip1.SetSuperTip(this.ptxtMeasureEK, superToolTip8);
      this.ptxtMeasureEK.TabIndex = 5;
      //
      // lblShortDescription
      //
      this.lblShortDescription.BackColor = System.Drawing.Color.Transparent;
      this.lblShortDescription.Location = new System.Drawing.Point(5, 63);
      this.lblShortDescription.Name = "lblShortDescription";
      this.lblShortDescription.Size = new System.Drawing.Size(81, 15);
      this.lblShortDescription.TabIndex = 3;
      this.lblShortDescription.Text = "Einheiten";
      //
      // lblCompanyName1
      //
      this.lblCompanyName1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblCompanyName1.BackColor = System.Drawing.Color.Transparent;
      this.lblCompanyName1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblCompanyName1.Location = new System.Drawing.Point(8, 118);
      this.lblCompanyName1.Name = "lblCompanyName1";
      this.lblCompanyName1.Size = new System.Drawing.Size(171, 18);
      this.lblCompanyName1.TabIndex = 8;
      //
      // lblIdSupplier1
      //
      this.lblIdSupplier1.BackColor = System.Drawing.Color.Transparent;
      this.lblIdSupplier1.Location = new System.Drawing.Point(7, 101);
      this.lblIdSupplier1.Name = "lblIdSupplier1";
      this.lblIdSupplier1.Size = new System.Drawing.Size(68, 15);
      this.lblIdSupplier1.TabIndex = 7;
      this.lblIdSupplier1.Text = "Lieferant";
      //
      // ptxtIdSupplier1
      //
      this.ptxtIdSupplier1.DataField = "IdSupplier1";
      this.ptxtIdSupplier1.Location = new System.Drawing.Point(18, 49);
      this.ptxtIdSupplier1.MaxLength = 0;
      this.ptxtIdSupplier1.Name = "ptxtIdSupplier1";
      this.ptxtIdSupplier1.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtIdSupplier1.Size = new System.Drawing.Size(80, 20);
      this.ptxtIdSupplier1.TabIndex = 1;
      this.ptxtIdSupplier1.TypeCode = 0;
      this.ptxtIdSupplier1.UseParentFont = true;
      this.ptxtIdSupplier1.EditValueChanged += new System.EventHandler(this.ptxtIdSupplier1_EditValueChanged);
      this.ptxtIdSupplier1.Leave += new System.EventHandler(this.ptxtIdSupplier1_Leave);
      //
      // btnSearchAdress
      //
      this.btnSearchAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSearchAdress.Location = new System.Drawing.Point(107, 51);
      this.btnSearchAdress.Name = "btnSearchAdress";
      this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
      toolTipTitleItem9.Text = "Lieferant suchen";
      superToolTip9.Items.Add(toolTipTitleItem9);
      this.btnSearchAdress.SuperTip = superToolTip9;
      this.btnSearchAdress.TabIndex = 2;
      this.btnSearchAdress.TabStop = false;
      this.btnSearchAdress.Text = "...";
      this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
      //
      // lblDescriptionLine2
      //
      this.lblDescriptionLine2.Location = new System.Drawing.Point(12, 188);
      this.lblDescriptionLine2.Name = "lblDescriptionLine2";
      this.lblDescriptionLine2.Size = new System.Drawing.Size(170, 18);
      this.lblDescriptionLine2.TabIndex = 1;
      this.lblDescriptionLine2.Text = "Kurztext 2";
      //
      // lblSalesPriceMulti2
      //
      this.lblSalesPriceMulti2.Location = new System.Drawing.Point(231, 39);
      this.lblSalesPriceMulti2.Name = "lblSalesPriceMulti2";
      this.lblSalesPriceMulti2.Size = new System.Drawing.Size(14, 17);
      toolTipTitleItem10.Text = "Multiplikator 2";
      superToolTip10.Items.Add(toolTipTitleItem10);
      this.toolTip1.SetSuperTip(this.lblSalesPriceMulti2, superToolTip10);
      this.lblSalesPriceMulti2.TabIndex = 1;
      this.lblSalesPriceMulti2.Text = "Multi-2";
      this.lblSalesPriceMulti2.Visible = false;
      //
      // lblVatValue
      //
      this.lblVatValue.BackColor = System.Drawing.Color.Transparent;
      this.lblVatValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblVatValue.Location = new System.Drawing.Point(109, 135);
      this.lblVatValue.Name = "lblVatValue";
      this.lblVatValue.Size = new System.Drawing.Size(53, 19);
      toolTipTitleItem11.Text = "Mehrwertsteuersatz Inland";
      superToolTip11.Items.Add(toolTipTitleItem11);
      this.toolTip1.SetSuperTip(this.lblVatValue, superToolTip11);
      this.lblVatValue.TabIndex = 6;
      //
      // lblVatValue1
      //
      this.lblVatValue1.BackColor = System.Drawing.Color.Transparent;
      this.lblVatValue1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblVatValue1.Location = new System.Drawing.Point(122, 346);
      this.lblVatValue1.Name = "lblVatValue1";
      this.lblVatValue1.Size = new System.Drawing.Size(50, 19);
      toolTipTitleItem12.Text = "Mehrwertsteuersatz Inland";
      superToolTip12.Items.Add(toolTipTitleItem12);
      this.toolTip1.SetSuperTip(this.lblVatValue1, superToolTip12);
      this.lblVatValue1.TabIndex = 28;
      //
      // pcmbGrouping
      //
      this.pcmbGrouping.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pcmbGrouping.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pcmbGrouping.Appearance.Options.UseBackColor = true;
      this.pcmbGrouping.DataField = "Grouping";
      this.pcmbGrouping.DataSource = null;
      this.pcmbGrouping.DisplayMember = "";
      this.pcmbGrouping.Location = new System.Drawing.Point(12, 288);
      this.pcmbGrouping.Margin = new System.Windows.Forms.Padding(1);
      this.pcmbGrouping.Modified = false;
      this.pcmbGrouping.Name = "pcmbGrouping";
      this.pcmbGrouping.ReadOnly = false;
      this.pcmbGrouping.Size = new System.Drawing.Size(273, 22);
      this.pcmbGrouping.SizeCombo = ((ushort)(85));
      this.pcmbGrouping.TabIndex = 6;
      this.pcmbGrouping.UseParentFont = true;
      this.pcmbGrouping.ValueMember = "";
      this.pcmbGrouping.Text_Changed += new System.EventHandler(this.pcmbGrouping_Text_Changed);
      //
      // lblCategory
      //
      this.lblCategory.Location = new System.Drawing.Point(12, 355);
      this.lblCategory.Name = "lblCategory";
      this.lblCategory.Size = new System.Drawing.Size(153, 18);
      this.lblCategory.TabIndex = 9;
      this.lblCategory.Text = "Kategorie";
      //
      // pcmbIdCategory
      //
      this.pcmbIdCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pcmbIdCategory.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pcmbIdCategory.Appearance.Options.UseBackColor = true;
      this.pcmbIdCategory.DataField = "IdCategory";
      this.pcmbIdCategory.DataSource = null;
      this.pcmbIdCategory.DisplayMember = "";
      this.pcmbIdCategory.Location = new System.Drawing.Point(12, 372);
      this.pcmbIdCategory.Margin = new System.Windows.Forms.Padding(1);
      this.pcmbIdCategory.Modified = false;
      this.pcmbIdCategory.Name = "pcmbIdCategory";
      this.pcmbIdCategory.ReadOnly = false;
      this.pcmbIdCategory.Size = new System.Drawing.Size(273, 22);
      this.pcmbIdCategory.SizeCombo = ((ushort)(85));
      this.pcmbIdCategory.TabIndex = 10;
      this.pcmbIdCategory.UseParentFont = true;
      this.pcmbIdCategory.ValueMember = "";
      this.InitializeComponentPart2();
      this.InitializeComponentPart3();
      this.InitializeComponentPart4();
      this.InitializeComponentPart5();
    }
  }
}
