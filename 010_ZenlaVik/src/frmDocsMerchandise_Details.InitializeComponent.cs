/*
 * Lays out a five-tab item dialog, binding editors to data fields and wiring their handlers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZenlaVik
{
    public partial class frmDocsMerchandise_Details : DevExpress.XtraEditors.XtraForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Every BeginInit and SuspendLayout here is matched by EndInit and ResumeLayout at the
        /// end.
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
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.lblArtikelNr = new System.Windows.Forms.Label();
            this.lblKurztext1 = new System.Windows.Forms.Label();
            this.lblKurztext2 = new System.Windows.Forms.Label();
            this.ptxtArticleNr = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.btnSearchArticle = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtPosNr = new ZallaFen.Controls.IO.SDTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
            this.lblVatValue = new System.Windows.Forms.Label();
            this.ptxtSurcharge = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtPurchasePriceMisc1 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtPiecePrice = new ZallaFen.Controls.IO.SDTextBox();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.ptxtPlusMinusPercent2 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtDescriptionLine2 = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.pcmbSurcharges = new ZallaFen.Controls.IO.SDComboBox();
            this.pcmbMeasure = new ZallaFen.Controls.IO.SDComboBox();
            this.grpCalculationType = new DevExpress.XtraEditors.RadioGroup();
            this.txtPosPriceSecond = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCurrencySym2_2 = new System.Windows.Forms.Label();
            this.lblCurrencySym2_1 = new System.Windows.Forms.Label();
            this.txtPosPriceSecondInclVat = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCurrencySym1_12 = new System.Windows.Forms.Label();
            this.txtPosPriceInclVat = new ZallaFen.Controls.IO.SDTextBox();
            this.lblMwst = new System.Windows.Forms.Label();
            this.txtLoanSum = new ZallaFen.Controls.IO.SDTextBox();
            this.txtLoanMinutes = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblLoanMinutes = new System.Windows.Forms.Label();
            this.lblAdditionalCosts = new System.Windows.Forms.Label();
            this.ptxtAdditionalCosts = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtPlusMinusPercent = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblPlusMinusPercent = new System.Windows.Forms.Label();
            this.lblSurchargeText = new System.Windows.Forms.Label();
            this.lblSurcharge = new System.Windows.Forms.Label();
            this.ptxtSurchargePercent = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblSurchargeValue = new System.Windows.Forms.Label();
            this.lblCurrencySym1_2 = new System.Windows.Forms.Label();
            this.lblCurrencySym1_11 = new System.Windows.Forms.Label();
            this.ptxtSalesPriceMisc1 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblSalesPriceMisc1 = new System.Windows.Forms.Label();
            this.ptxtPurchaseRebatMisc1 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblCurrencySym1_8 = new System.Windows.Forms.Label();
            this.ptxtListPrice1 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblListPrice1 = new System.Windows.Forms.Label();
            this.lblPurchasePrice1 = new System.Windows.Forms.Label();
            this.lblPurchaseRebat = new System.Windows.Forms.Label();
            this.btnShowArticle = new DevExpress.XtraEditors.SimpleButton();
            this.txtPosPrice = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCurrencySym1_4 = new System.Windows.Forms.Label();
            this.lblPosPrice = new System.Windows.Forms.Label();
            this.lblMeasure = new System.Windows.Forms.Label();
            this.ptxtPriceUnit = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblPriceUnit = new System.Windows.Forms.Label();
            this.pcalcQuantity = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblPreis = new System.Windows.Forms.Label();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.lblCurrencySym1_0 = new System.Windows.Forms.Label();
            this.lblRemainder = new System.Windows.Forms.Label();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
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
            this.ptxtDescriptionDetails = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.dtDeviantDeliveryDate = new ZallaFen.Controls.SDDateTimePicker();
            this.lblDeviantDeliveryDate = new System.Windows.Forms.Label();
            this.grpMeasures = new DevExpress.XtraEditors.GroupControl();
            this.ptxtHeightMM = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblSizeMMUnit = new System.Windows.Forms.Label();
            this.lblSurfaceUnit = new System.Windows.Forms.Label();
            this.ptxtWidthMM = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtLengthMM = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblSizeMM = new System.Windows.Forms.Label();
            this.grpRest = new DevExpress.XtraEditors.GroupControl();
            this.lblStock = new System.Windows.Forms.Label();
            this.lblIdStockRoom = new System.Windows.Forms.Label();
            this.cmbIdStockRoom = new ZallaFen.Controls.IO.SDCombiBox();
            this.grpMaterialWeight = new DevExpress.XtraEditors.GroupControl();
            this.pcmbMaterials = new ZallaFen.Controls.IO.SDComboBox();
            this.txtGrossWeightKg = new ZallaFen.Controls.IO.SDCalcEdit();
            this.txtNetWeightKg = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblMaterialUnit = new System.Windows.Forms.Label();
            this.ptxtMaterialWeightKg = new ZallaFen.Controls.IO.SDCalcEdit();
            this.grpAccounting = new DevExpress.XtraEditors.GroupControl();
            this.pcbiIdAccount = new ZallaFen.Controls.IO.SDCombiBox();
            this.pcmbVAT = new ZallaFen.Controls.IO.SDComboBox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.lblVAT = new System.Windows.Forms.Label();
            this.grpInternal = new DevExpress.XtraEditors.GroupControl();
            this.btnShowDoc = new DevExpress.XtraEditors.SimpleButton();
            this.pcmbSourceDocTypes = new ZallaFen.Controls.IO.SDComboBox();
            this.lblSourceDocType = new System.Windows.Forms.Label();
            this.ptxtSourceIdCompany = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtSourceToIdDoc = new ZallaFen.Controls.IO.SDTextBox();
            this.btnSearchDoc = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAdditionalFunctions = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuAdditionalFunctions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barItemDispo = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemMatrix = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemStock = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemDeeplink = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemPriceUpdate = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemLastUses = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barManagerAdditionalFunctions = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblCurrencySym1_7 = new System.Windows.Forms.Label();
            this.lblLoanSum = new System.Windows.Forms.Label();
            this.txtLoanSum1 = new ZallaFen.Controls.IO.SDTextBox();
            this.dtWorkday = new DevExpress.XtraEditors.DateEdit();
            this.ptxtSalaryMinutes = new ZallaFen.Controls.IO.SDCalcEdit();
            this.pcbiWageTypes = new ZallaFen.Controls.IO.SDCombiBox();
            this.pcbiEmployees = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblIdEmployee = new System.Windows.Forms.Label();
            this.ptxtSalaryPerHour = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblWageType = new System.Windows.Forms.Label();
            this.lblSalaryPerHour = new System.Windows.Forms.Label();
            this.lblWorkday = new System.Windows.Forms.Label();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.lblCurrencySym1_3 = new System.Windows.Forms.Label();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.chkNotForIntrastat = new ZallaFen.Controls.IO.SDCheckBox();
            this.lblKindOfTransport = new System.Windows.Forms.Label();
            this.cmbKindOfTransport = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblStatExport = new System.Windows.Forms.Label();
            this.cmbStatisticExport = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblStatImport = new System.Windows.Forms.Label();
            this.cmbStatisticImport = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblKindOfBusiness = new System.Windows.Forms.Label();
            this.cmbKindOfBusiness = new ZallaFen.Controls.IO.SDCombiBox();
            this.btnAssembly = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.TabPageStart = new DevExpress.XtraTab.XtraTabPage();
            this.TabPageDescriptionDetails = new DevExpress.XtraTab.XtraTabPage();
            this.TabPageDetails = new DevExpress.XtraTab.XtraTabPage();
            this.TabPageLoan = new DevExpress.XtraTab.XtraTabPage();
            this.TabPageIntrastat = new DevExpress.XtraTab.XtraTabPage();
            this.btnFinishCashSale = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPosNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurcharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePriceMisc1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPlusMinusPercent2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbSurcharges.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbMeasure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCalculationType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPriceSecond.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPriceSecondInclVat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPriceInclVat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoanSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoanMinutes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalCosts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPlusMinusPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargePercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceMisc1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchaseRebatMisc1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtListPrice1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcalcQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFreeFields)).BeginInit();
            this.grpFreeFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtDeviantDeliveryDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDeviantDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMeasures)).BeginInit();
            this.grpMeasures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtHeightMM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtWidthMM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLengthMM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRest)).BeginInit();
            this.grpRest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMaterialWeight)).BeginInit();
            this.grpMaterialWeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbMaterials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGrossWeightKg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNetWeightKg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMaterialWeightKg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAccounting)).BeginInit();
            this.grpAccounting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpInternal)).BeginInit();
            this.grpInternal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbSourceDocTypes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSourceIdCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSourceToIdDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoanSum1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtWorkday.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtWorkday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryMinutes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryPerHour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkNotForIntrastat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.TabPageStart.SuspendLayout();
            this.TabPageDescriptionDetails.SuspendLayout();
            this.TabPageDetails.SuspendLayout();
            this.TabPageLoan.SuspendLayout();
            this.TabPageIntrastat.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(365, 426);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(319, 426);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnOk.SuperTip = superToolTip2;
            this.btnOk.TabIndex = 4;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblArtikelNr
            // 
            this.lblArtikelNr.Location = new System.Drawing.Point(108, 19);
            this.lblArtikelNr.Name = "lblArtikelNr";
            this.lblArtikelNr.Size = new System.Drawing.Size(83, 19);
            this.lblArtikelNr.TabIndex = 4;
            this.lblArtikelNr.Text = "Artikel-Nr.";
            // 
            // lblKurztext1
            // 
            this.lblKurztext1.Location = new System.Drawing.Point(19, 62);
            this.lblKurztext1.Name = "lblKurztext1";
            this.lblKurztext1.Size = new System.Drawing.Size(172, 18);
            this.lblKurztext1.TabIndex = 13;
            this.lblKurztext1.Text = "Kurztext1";
            // 
            // lblKurztext2
            // 
            this.lblKurztext2.Location = new System.Drawing.Point(19, 139);
            this.lblKurztext2.Name = "lblKurztext2";
            this.lblKurztext2.Size = new System.Drawing.Size(244, 18);
            this.lblKurztext2.TabIndex = 19;
            this.lblKurztext2.Text = "Kurztext2";
            // 
            // ptxtArticleNr
            // 
            this.ptxtArticleNr.DataField = "IdArticle";
            this.ptxtArticleNr.Location = new System.Drawing.Point(102, 37);
            this.ptxtArticleNr.MaxLength = 15;
            this.ptxtArticleNr.Name = "ptxtArticleNr";
            this.ptxtArticleNr.Properties.MaxLength = 15;
            this.ptxtArticleNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtArticleNr.Size = new System.Drawing.Size(89, 20);
            this.ptxtArticleNr.TabIndex = 8;
            this.ptxtArticleNr.TypeCode = 0;
            this.ptxtArticleNr.UseParentFont = true;
            this.ptxtArticleNr.TextChanged += new System.EventHandler(this.ptxtArticleNr_TextChanged);
            this.ptxtArticleNr.Leave += new System.EventHandler(this.ptxtArticleNr_Leave);
            // 
            // ptxtDescriptionLine1
            // 
            this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine1.AutoScrollBar = true;
            this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
            this.ptxtDescriptionLine1.Location = new System.Drawing.Point(19, 82);
            this.ptxtDescriptionLine1.MaxLength = 250;
            this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
            this.ptxtDescriptionLine1.Properties.MaxLength = 250;
            this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine1.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtDescriptionLine1.Size = new System.Drawing.Size(244, 52);
            this.ptxtDescriptionLine1.TabIndex = 14;
            this.ptxtDescriptionLine1.TypeCode = 0;
            this.ptxtDescriptionLine1.UseParentFont = true;
            // 
            // btnSearchArticle
            // 
            this.btnSearchArticle.Location = new System.Drawing.Point(197, 37);
            this.btnSearchArticle.Name = "btnSearchArticle";
            this.btnSearchArticle.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem3.Text = "Artikel suchen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnSearchArticle.SuperTip = superToolTip3;
            this.btnSearchArticle.TabIndex = 9;
            this.btnSearchArticle.TabStop = false;
            this.btnSearchArticle.Text = "...";
            this.btnSearchArticle.Click += new System.EventHandler(this.btnSearchArticle_Click);
            // 
            // ptxtPosNr
            // 
            this.ptxtPosNr.DataField = "PosNr";
            this.ptxtPosNr.Location = new System.Drawing.Point(18, 37);
            this.ptxtPosNr.MaxLength = 18;
            this.ptxtPosNr.Name = "ptxtPosNr";
            this.ptxtPosNr.Properties.MaxLength = 18;
            this.ptxtPosNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPosNr.Size = new System.Drawing.Size(64, 20);
            this.ptxtPosNr.TabIndex = 7;
            this.ptxtPosNr.TypeCode = 0;
            this.ptxtPosNr.UseParentFont = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(19, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 18);
            this.label1.TabIndex = 3;
            this.label1.Text = "Pos.-Nr.";
            // 
            // lblVatValue
            // 
            this.lblVatValue.BackColor = System.Drawing.Color.Transparent;
            this.lblVatValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVatValue.Location = new System.Drawing.Point(223, 8);
            this.lblVatValue.Name = "lblVatValue";
            this.lblVatValue.Size = new System.Drawing.Size(44, 17);
            toolTipTitleItem4.Text = "Mehrwertsteuersatz Inland";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.toolTip1.SetSuperTip(this.lblVatValue, superToolTip4);
            this.lblVatValue.TabIndex = 1;
            // 
            // ptxtSurcharge
            // 
            this.ptxtSurcharge.DataField = "Surcharge";
            this.ptxtSurcharge.Location = new System.Drawing.Point(179, 302);
            this.ptxtSurcharge.MaxLength = 0;
            this.ptxtSurcharge.Name = "ptxtSurcharge";
            this.ptxtSurcharge.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSurcharge.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSurcharge.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSurcharge.Size = new System.Drawing.Size(67, 20);
            this.ptxtSurcharge.TabIndex = 45;
            this.ptxtSurcharge.TypeCode = 0;
            this.ptxtSurcharge.UseParentFont = true;
            this.ptxtSurcharge.TextChanged += new System.EventHandler(this.ptxtSurcharge_TextChanged);
            // 
            // ptxtPurchasePriceMisc1
            // 
            this.ptxtPurchasePriceMisc1.DataField = "PurchasePriceMisc";
            this.ptxtPurchasePriceMisc1.Location = new System.Drawing.Point(179, 256);
            this.ptxtPurchasePriceMisc1.MaxLength = 0;
            this.ptxtPurchasePriceMisc1.Name = "ptxtPurchasePriceMisc1";
            this.ptxtPurchasePriceMisc1.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPurchasePriceMisc1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPurchasePriceMisc1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPurchasePriceMisc1.Size = new System.Drawing.Size(67, 20);
            toolTipTitleItem5.Text = "Einkaufspreis";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.ptxtPurchasePriceMisc1.SuperTip = superToolTip5;
            this.ptxtPurchasePriceMisc1.TabIndex = 36;
            this.ptxtPurchasePriceMisc1.TypeCode = 0;
            this.ptxtPurchasePriceMisc1.UseParentFont = true;
            this.ptxtPurchasePriceMisc1.TextChanged += new System.EventHandler(this.ptxtPurchasePriceMisc1_TextChanged);
            // 
            // ptxtPiecePrice
            // 
            this.ptxtPiecePrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtPiecePrice.DataField = "PiecePrice";
            this.ptxtPiecePrice.Location = new System.Drawing.Point(276, 210);
            this.ptxtPiecePrice.MaxLength = 0;
            this.ptxtPiecePrice.Name = "ptxtPiecePrice";
            this.ptxtPiecePrice.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPiecePrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPiecePrice.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPiecePrice.Properties.ReadOnly = true;
            this.ptxtPiecePrice.Size = new System.Drawing.Size(63, 20);
            this.ptxtPiecePrice.TabIndex = 28;
            this.ptxtPiecePrice.TabStop = false;
            this.ptxtPiecePrice.TypeCode = 0;
            this.ptxtPiecePrice.UseParentFont = true;
            this.ptxtPiecePrice.TextChanged += new System.EventHandler(this.ptxtPiecePrice_TextChanged);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.ptxtPlusMinusPercent2);
            this.panelControl2.Controls.Add(this.ptxtDescriptionLine2);
            this.panelControl2.Controls.Add(this.pcmbSurcharges);
            this.panelControl2.Controls.Add(this.pcmbMeasure);
            this.panelControl2.Controls.Add(this.grpCalculationType);
            this.panelControl2.Controls.Add(this.txtPosPriceSecond);
            this.panelControl2.Controls.Add(this.lblCurrencySym2_2);
            this.panelControl2.Controls.Add(this.lblCurrencySym2_1);
            this.panelControl2.Controls.Add(this.txtPosPriceSecondInclVat);
            this.panelControl2.Controls.Add(this.lblCurrencySym1_12);
            this.panelControl2.Controls.Add(this.txtPosPriceInclVat);
            this.panelControl2.Controls.Add(this.lblVatValue);
            this.panelControl2.Controls.Add(this.lblMwst);
            this.panelControl2.Controls.Add(this.txtLoanSum);
            this.panelControl2.Controls.Add(this.txtLoanMinutes);
            this.panelControl2.Controls.Add(this.lblLoanMinutes);
            this.panelControl2.Controls.Add(this.lblAdditionalCosts);
            this.panelControl2.Controls.Add(this.ptxtAdditionalCosts);
            this.panelControl2.Controls.Add(this.ptxtPlusMinusPercent);
            this.panelControl2.Controls.Add(this.lblPlusMinusPercent);
            this.panelControl2.Controls.Add(this.lblSurchargeText);
            this.panelControl2.Controls.Add(this.lblSurcharge);
            this.panelControl2.Controls.Add(this.ptxtSurchargePercent);
            this.panelControl2.Controls.Add(this.lblSurchargeValue);
            this.panelControl2.Controls.Add(this.ptxtSurcharge);
            this.panelControl2.Controls.Add(this.lblCurrencySym1_2);
            this.panelControl2.Controls.Add(this.lblCurrencySym1_11);
            this.panelControl2.Controls.Add(this.ptxtSalesPriceMisc1);
            this.panelControl2.Controls.Add(this.lblSalesPriceMisc1);
            this.panelControl2.Controls.Add(this.ptxtPurchaseRebatMisc1);
            this.panelControl2.Controls.Add(this.lblCurrencySym1_8);
            this.panelControl2.Controls.Add(this.ptxtListPrice1);
            this.panelControl2.Controls.Add(this.lblListPrice1);
            this.panelControl2.Controls.Add(this.ptxtPurchasePriceMisc1);
            this.panelControl2.Controls.Add(this.lblPurchasePrice1);
            this.panelControl2.Controls.Add(this.lblPurchaseRebat);
            this.panelControl2.Controls.Add(this.btnShowArticle);
            this.panelControl2.Controls.Add(this.txtPosPrice);
            this.panelControl2.Controls.Add(this.lblCurrencySym1_4);
            this.panelControl2.Controls.Add(this.lblPosPrice);
            this.panelControl2.Controls.Add(this.ptxtPosNr);
            this.panelControl2.Controls.Add(this.ptxtDescriptionLine1);
            this.panelControl2.Controls.Add(this.ptxtArticleNr);
            this.panelControl2.Controls.Add(this.lblKurztext2);
            this.panelControl2.Controls.Add(this.btnSearchArticle);
            this.panelControl2.Controls.Add(this.lblKurztext1);
            this.panelControl2.Controls.Add(this.lblMeasure);
            this.panelControl2.Controls.Add(this.label1);
            this.panelControl2.Controls.Add(this.lblArtikelNr);
            this.panelControl2.Controls.Add(this.ptxtPriceUnit);
            this.panelControl2.Controls.Add(this.lblPriceUnit);
            this.panelControl2.Controls.Add(this.ptxtPiecePrice);
            this.panelControl2.Controls.Add(this.pcalcQuantity);
            this.panelControl2.Controls.Add(this.lblPreis);
            this.panelControl2.Controls.Add(this.lblQuantity);
            this.panelControl2.Controls.Add(this.lblCurrencySym1_0);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(405, 387);
            this.panelControl2.TabIndex = 0;
            // 
            // ptxtPlusMinusPercent2
            // 
            this.ptxtPlusMinusPercent2.DataField = "PlusMinusPercent2";
            this.ptxtPlusMinusPercent2.Location = new System.Drawing.Point(321, 350);
            this.ptxtPlusMinusPercent2.MaxLength = 0;
            this.ptxtPlusMinusPercent2.Name = "ptxtPlusMinusPercent2";
            this.ptxtPlusMinusPercent2.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPlusMinusPercent2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPlusMinusPercent2.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPlusMinusPercent2.Size = new System.Drawing.Size(41, 20);
            this.ptxtPlusMinusPercent2.TabIndex = 55;
            this.ptxtPlusMinusPercent2.TypeCode = 0;
            this.ptxtPlusMinusPercent2.UseParentFont = true;
            this.ptxtPlusMinusPercent2.TextChanged += new System.EventHandler(this.ptxtPlusMinusPercent2_TextChanged);
            // 
            // ptxtDescriptionLine2
            // 
            this.ptxtDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine2.AutoScrollBar = true;
            this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
            this.ptxtDescriptionLine2.Location = new System.Drawing.Point(19, 160);
            this.ptxtDescriptionLine2.MaxLength = 0;
            this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
            this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine2.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtDescriptionLine2.Size = new System.Drawing.Size(320, 20);
            this.ptxtDescriptionLine2.TabIndex = 20;
            this.ptxtDescriptionLine2.TypeCode = 0;
            this.ptxtDescriptionLine2.UseParentFont = true;
            // 
            // pcmbSurcharges
            // 
            this.pcmbSurcharges.DataField = "IdSurcharge";
            this.pcmbSurcharges.DataSource = null;
            this.pcmbSurcharges.DisplayMember = "";
            this.pcmbSurcharges.EditValueAsSelected = false;
            this.pcmbSurcharges.Location = new System.Drawing.Point(18, 350);
            this.pcmbSurcharges.MaxLength = 0;
            this.pcmbSurcharges.Name = "pcmbSurcharges";
            this.pcmbSurcharges.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbSurcharges.ReadOnly = false;
            this.pcmbSurcharges.Size = new System.Drawing.Size(148, 20);
            this.pcmbSurcharges.TabIndex = 52;
            this.pcmbSurcharges.TypeCode = 0;
            this.pcmbSurcharges.UseParentFont = true;
            this.pcmbSurcharges.ValueMember = "";
            this.pcmbSurcharges.SelectedIndexChanged += new System.EventHandler(this.pcmbSurcharges_SelectedIndexChanged);
            // 
            // pcmbMeasure
            // 
            this.pcmbMeasure.DataField = "Measure";
            this.pcmbMeasure.DataSource = null;
            this.pcmbMeasure.DisplayMember = "";
            this.pcmbMeasure.EditValueAsSelected = true;
            this.pcmbMeasure.Location = new System.Drawing.Point(106, 210);
            this.pcmbMeasure.MaxLength = 0;
            this.pcmbMeasure.Name = "pcmbMeasure";
            this.pcmbMeasure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbMeasure.ReadOnly = false;
            this.pcmbMeasure.Size = new System.Drawing.Size(50, 20);
            this.pcmbMeasure.TabIndex = 26;
            this.pcmbMeasure.TypeCode = 0;
            this.pcmbMeasure.UseParentFont = true;
            this.pcmbMeasure.ValueMember = "";
            this.pcmbMeasure.SelectedIndexChanged += new System.EventHandler(this.pcmbMeasure_SelectedIndexChanged);
            this.pcmbMeasure.TextChanged += new System.EventHandler(this.pcmbMeasure_TextChanged);
            // 
            // grpCalculationType
            // 
            this.grpCalculationType.Location = new System.Drawing.Point(18, 284);
            this.grpCalculationType.Name = "grpCalculationType";
            this.grpCalculationType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpCalculationType.Properties.Appearance.Options.UseFont = true;
            this.grpCalculationType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "VK"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "N + A")});
            this.grpCalculationType.Size = new System.Drawing.Size(70, 44);
            toolTipTitleItem6.Text = "* Nach Liste empfohlener VK-Preis\r\n* Netto + Aufschlag\r\n";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.grpCalculationType.SuperTip = superToolTip6;
            this.grpCalculationType.TabIndex = 43;
            this.grpCalculationType.SelectedIndexChanged += new System.EventHandler(this.grpCalculationType_SelectedIndexChanged);
            // 
            // txtPosPriceSecond
            // 
            this.txtPosPriceSecond.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPosPriceSecond.DataField = "";
            this.txtPosPriceSecond.Location = new System.Drawing.Point(276, 83);
            this.txtPosPriceSecond.MaxLength = 0;
            this.txtPosPriceSecond.Name = "txtPosPriceSecond";
            this.txtPosPriceSecond.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Red;
            this.txtPosPriceSecond.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPosPriceSecond.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPosPriceSecond.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPosPriceSecond.Properties.NullValuePromptAlwaysVisible = false;
            this.txtPosPriceSecond.Properties.ReadOnly = true;
            this.txtPosPriceSecond.Size = new System.Drawing.Size(63, 20);
            this.txtPosPriceSecond.TabIndex = 15;
            this.txtPosPriceSecond.TabStop = false;
            this.txtPosPriceSecond.TypeCode = 0;
            this.txtPosPriceSecond.UseParentFont = true;
            // 
            // lblCurrencySym2_2
            // 
            this.lblCurrencySym2_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym2_2.Location = new System.Drawing.Point(343, 84);
            this.lblCurrencySym2_2.Name = "lblCurrencySym2_2";
            this.lblCurrencySym2_2.Size = new System.Drawing.Size(39, 18);
            this.lblCurrencySym2_2.TabIndex = 16;
            this.lblCurrencySym2_2.Text = "CHF";
            this.lblCurrencySym2_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrencySym2_1
            // 
            this.lblCurrencySym2_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym2_1.Location = new System.Drawing.Point(343, 107);
            this.lblCurrencySym2_1.Name = "lblCurrencySym2_1";
            this.lblCurrencySym2_1.Size = new System.Drawing.Size(39, 18);
            this.lblCurrencySym2_1.TabIndex = 18;
            this.lblCurrencySym2_1.Text = "CHF";
            this.lblCurrencySym2_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPosPriceSecondInclVat
            // 
            this.txtPosPriceSecondInclVat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPosPriceSecondInclVat.DataField = "";
            this.txtPosPriceSecondInclVat.Location = new System.Drawing.Point(276, 106);
            this.txtPosPriceSecondInclVat.MaxLength = 0;
            this.txtPosPriceSecondInclVat.Name = "txtPosPriceSecondInclVat";
            this.txtPosPriceSecondInclVat.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Blue;
            this.txtPosPriceSecondInclVat.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPosPriceSecondInclVat.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPosPriceSecondInclVat.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPosPriceSecondInclVat.Properties.NullValuePromptAlwaysVisible = false;
            this.txtPosPriceSecondInclVat.Properties.ReadOnly = true;
            this.txtPosPriceSecondInclVat.Size = new System.Drawing.Size(63, 20);
            this.txtPosPriceSecondInclVat.TabIndex = 17;
            this.txtPosPriceSecondInclVat.TabStop = false;
            this.txtPosPriceSecondInclVat.TypeCode = 0;
            this.txtPosPriceSecondInclVat.UseParentFont = true;
            // 
            // lblCurrencySym1_12
            // 
            this.lblCurrencySym1_12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym1_12.Location = new System.Drawing.Point(343, 52);
            this.lblCurrencySym1_12.Name = "lblCurrencySym1_12";
            this.lblCurrencySym1_12.Size = new System.Drawing.Size(39, 18);
            this.lblCurrencySym1_12.TabIndex = 12;
            this.lblCurrencySym1_12.Text = "EUR";
            this.lblCurrencySym1_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPosPriceInclVat
            // 
            this.txtPosPriceInclVat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPosPriceInclVat.DataField = "";
            this.txtPosPriceInclVat.Location = new System.Drawing.Point(276, 52);
            this.txtPosPriceInclVat.MaxLength = 0;
            this.txtPosPriceInclVat.Name = "txtPosPriceInclVat";
            this.txtPosPriceInclVat.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Blue;
            this.txtPosPriceInclVat.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPosPriceInclVat.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPosPriceInclVat.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPosPriceInclVat.Properties.NullValuePromptAlwaysVisible = false;
            this.txtPosPriceInclVat.Properties.ReadOnly = true;
            this.txtPosPriceInclVat.Size = new System.Drawing.Size(63, 20);
            this.txtPosPriceInclVat.TabIndex = 11;
            this.txtPosPriceInclVat.TabStop = false;
            this.txtPosPriceInclVat.TypeCode = 0;
            this.txtPosPriceInclVat.UseParentFont = true;
            // 
            // lblMwst
            // 
            this.lblMwst.Location = new System.Drawing.Point(176, 8);
            this.lblMwst.Name = "lblMwst";
            this.lblMwst.Size = new System.Drawing.Size(46, 16);
            this.lblMwst.TabIndex = 0;
            this.lblMwst.Text = "Mwst:";
            // 
            // txtLoanSum
            // 
            this.txtLoanSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLoanSum.DataField = "";
            this.txtLoanSum.Location = new System.Drawing.Point(320, 302);
            this.txtLoanSum.MaxLength = 0;
            this.txtLoanSum.Name = "txtLoanSum";
            this.txtLoanSum.Properties.Appearance.Options.UseTextOptions = true;
            this.txtLoanSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLoanSum.Properties.NullValuePromptAlwaysVisible = false;
            this.txtLoanSum.Size = new System.Drawing.Size(17, 20);
            this.txtLoanSum.TabIndex = 48;
            this.txtLoanSum.TypeCode = 0;
            this.txtLoanSum.UseParentFont = true;
            this.txtLoanSum.Visible = false;
            // 
            // txtLoanMinutes
            // 
            this.txtLoanMinutes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLoanMinutes.DataField = "";
            this.txtLoanMinutes.Location = new System.Drawing.Point(277, 302);
            this.txtLoanMinutes.MaxLength = 0;
            this.txtLoanMinutes.Name = "txtLoanMinutes";
            this.txtLoanMinutes.Properties.Appearance.Options.UseTextOptions = true;
            this.txtLoanMinutes.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtLoanMinutes.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtLoanMinutes.Properties.Mask.EditMask = "f0";
            this.txtLoanMinutes.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtLoanMinutes.Size = new System.Drawing.Size(42, 20);
            this.txtLoanMinutes.TabIndex = 47;
            this.txtLoanMinutes.TypeCode = 0;
            this.txtLoanMinutes.UseParentFont = true;
            this.txtLoanMinutes.TextChanged += new System.EventHandler(this.txtLoanMinutes_TextChanged);
            // 
            // lblLoanMinutes
            // 
            this.lblLoanMinutes.Location = new System.Drawing.Point(275, 283);
            this.lblLoanMinutes.Name = "lblLoanMinutes";
            this.lblLoanMinutes.Size = new System.Drawing.Size(87, 18);
            this.lblLoanMinutes.TabIndex = 41;
            this.lblLoanMinutes.Text = "Lohnmin";
            this.lblLoanMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAdditionalCosts
            // 
            this.lblAdditionalCosts.Location = new System.Drawing.Point(179, 328);
            this.lblAdditionalCosts.Name = "lblAdditionalCosts";
            this.lblAdditionalCosts.Size = new System.Drawing.Size(90, 18);
            this.lblAdditionalCosts.TabIndex = 49;
            this.lblAdditionalCosts.Text = "Ges. Mehrkst";
            this.lblAdditionalCosts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtAdditionalCosts
            // 
            this.ptxtAdditionalCosts.DataField = "AdditionalCosts";
            this.ptxtAdditionalCosts.Location = new System.Drawing.Point(179, 350);
            this.ptxtAdditionalCosts.MaxLength = 0;
            this.ptxtAdditionalCosts.Name = "ptxtAdditionalCosts";
            this.ptxtAdditionalCosts.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtAdditionalCosts.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtAdditionalCosts.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtAdditionalCosts.Size = new System.Drawing.Size(67, 20);
            this.ptxtAdditionalCosts.TabIndex = 53;
            this.ptxtAdditionalCosts.TypeCode = 0;
            this.ptxtAdditionalCosts.UseParentFont = true;
            this.ptxtAdditionalCosts.TextChanged += new System.EventHandler(this.ptxtAdditionalCosts_TextChanged);
            // 
            // ptxtPlusMinusPercent
            // 
            this.ptxtPlusMinusPercent.DataField = "PlusMinusPercent";
            this.ptxtPlusMinusPercent.Location = new System.Drawing.Point(275, 350);
            this.ptxtPlusMinusPercent.MaxLength = 0;
            this.ptxtPlusMinusPercent.Name = "ptxtPlusMinusPercent";
            this.ptxtPlusMinusPercent.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPlusMinusPercent.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPlusMinusPercent.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPlusMinusPercent.Size = new System.Drawing.Size(41, 20);
            this.ptxtPlusMinusPercent.TabIndex = 54;
            this.ptxtPlusMinusPercent.TypeCode = 0;
            this.ptxtPlusMinusPercent.UseParentFont = true;
            this.ptxtPlusMinusPercent.TextChanged += new System.EventHandler(this.ptxtPlusMinusPercent_TextChanged);
            // 
            // lblPlusMinusPercent
            // 
            this.lblPlusMinusPercent.Location = new System.Drawing.Point(275, 331);
            this.lblPlusMinusPercent.Name = "lblPlusMinusPercent";
            this.lblPlusMinusPercent.Size = new System.Drawing.Size(87, 18);
            this.lblPlusMinusPercent.TabIndex = 51;
            this.lblPlusMinusPercent.Text = "Rabatt-%";
            // 
            // lblSurchargeText
            // 
            this.lblSurchargeText.Location = new System.Drawing.Point(19, 331);
            this.lblSurchargeText.Name = "lblSurchargeText";
            this.lblSurchargeText.Size = new System.Drawing.Size(108, 18);
            this.lblSurchargeText.TabIndex = 50;
            this.lblSurchargeText.Text = "+ Mehrkosten";
            // 
            // lblSurcharge
            // 
            this.lblSurcharge.Location = new System.Drawing.Point(98, 283);
            this.lblSurcharge.Name = "lblSurcharge";
            this.lblSurcharge.Size = new System.Drawing.Size(75, 18);
            this.lblSurcharge.TabIndex = 42;
            this.lblSurcharge.Text = "Aufschlag-%";
            // 
            // ptxtSurchargePercent
            // 
            this.ptxtSurchargePercent.DataField = "SurchargePercent";
            this.ptxtSurchargePercent.Location = new System.Drawing.Point(106, 302);
            this.ptxtSurchargePercent.MaxLength = 0;
            this.ptxtSurchargePercent.Name = "ptxtSurchargePercent";
            this.ptxtSurchargePercent.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSurchargePercent.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSurchargePercent.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSurchargePercent.Size = new System.Drawing.Size(50, 20);
            this.ptxtSurchargePercent.TabIndex = 44;
            this.ptxtSurchargePercent.TypeCode = 0;
            this.ptxtSurchargePercent.UseParentFont = true;
            this.ptxtSurchargePercent.TextChanged += new System.EventHandler(this.sdTxtSurchargePercent_TextChanged);
            // 
            // lblSurchargeValue
            // 
            this.lblSurchargeValue.Location = new System.Drawing.Point(179, 283);
            this.lblSurchargeValue.Name = "lblSurchargeValue";
            this.lblSurchargeValue.Size = new System.Drawing.Size(95, 18);
            this.lblSurchargeValue.TabIndex = 40;
            this.lblSurchargeValue.Text = "Aufschlag";
            this.lblSurchargeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrencySym1_2
            // 
            this.lblCurrencySym1_2.Location = new System.Drawing.Point(248, 301);
            this.lblCurrencySym1_2.Name = "lblCurrencySym1_2";
            this.lblCurrencySym1_2.Size = new System.Drawing.Size(27, 18);
            this.lblCurrencySym1_2.TabIndex = 46;
            this.lblCurrencySym1_2.Text = "EUR";
            this.lblCurrencySym1_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrencySym1_11
            // 
            this.lblCurrencySym1_11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym1_11.Location = new System.Drawing.Point(342, 257);
            this.lblCurrencySym1_11.Name = "lblCurrencySym1_11";
            this.lblCurrencySym1_11.Size = new System.Drawing.Size(37, 18);
            this.lblCurrencySym1_11.TabIndex = 39;
            this.lblCurrencySym1_11.Text = "EUR";
            this.lblCurrencySym1_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtSalesPriceMisc1
            // 
            this.ptxtSalesPriceMisc1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSalesPriceMisc1.DataField = "SalesPriceMisc";
            this.ptxtSalesPriceMisc1.Location = new System.Drawing.Point(277, 256);
            this.ptxtSalesPriceMisc1.MaxLength = 0;
            this.ptxtSalesPriceMisc1.Name = "ptxtSalesPriceMisc1";
            this.ptxtSalesPriceMisc1.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalesPriceMisc1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalesPriceMisc1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalesPriceMisc1.Size = new System.Drawing.Size(63, 20);
            this.ptxtSalesPriceMisc1.TabIndex = 38;
            this.ptxtSalesPriceMisc1.TypeCode = 0;
            this.ptxtSalesPriceMisc1.UseParentFont = true;
            this.ptxtSalesPriceMisc1.TextChanged += new System.EventHandler(this.ptxtSalesPriceMisc1_TextChanged);
            // 
            // lblSalesPriceMisc1
            // 
            this.lblSalesPriceMisc1.Location = new System.Drawing.Point(275, 236);
            this.lblSalesPriceMisc1.Name = "lblSalesPriceMisc1";
            this.lblSalesPriceMisc1.Size = new System.Drawing.Size(107, 18);
            this.lblSalesPriceMisc1.TabIndex = 33;
            this.lblSalesPriceMisc1.Text = "Verkaufspreis";
            this.lblSalesPriceMisc1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtPurchaseRebatMisc1
            // 
            this.ptxtPurchaseRebatMisc1.DataField = "PurchaseRebatMisc";
            this.ptxtPurchaseRebatMisc1.Location = new System.Drawing.Point(106, 256);
            this.ptxtPurchaseRebatMisc1.MaxLength = 0;
            this.ptxtPurchaseRebatMisc1.Name = "ptxtPurchaseRebatMisc1";
            this.ptxtPurchaseRebatMisc1.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPurchaseRebatMisc1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPurchaseRebatMisc1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPurchaseRebatMisc1.Size = new System.Drawing.Size(50, 20);
            this.ptxtPurchaseRebatMisc1.TabIndex = 35;
            this.ptxtPurchaseRebatMisc1.TypeCode = 0;
            this.ptxtPurchaseRebatMisc1.UseParentFont = true;
            this.ptxtPurchaseRebatMisc1.TextChanged += new System.EventHandler(this.ptxtPurchaseRebatMisc1_TextChanged);
            // 
            // lblCurrencySym1_8
            // 
            this.lblCurrencySym1_8.Location = new System.Drawing.Point(248, 256);
            this.lblCurrencySym1_8.Name = "lblCurrencySym1_8";
            this.lblCurrencySym1_8.Size = new System.Drawing.Size(29, 18);
            this.lblCurrencySym1_8.TabIndex = 37;
            this.lblCurrencySym1_8.Text = "EUR";
            this.lblCurrencySym1_8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtListPrice1
            // 
            this.ptxtListPrice1.DataField = "";
            this.ptxtListPrice1.Location = new System.Drawing.Point(18, 256);
            this.ptxtListPrice1.MaxLength = 0;
            this.ptxtListPrice1.Name = "ptxtListPrice1";
            this.ptxtListPrice1.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtListPrice1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtListPrice1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtListPrice1.Properties.ReadOnly = true;
            this.ptxtListPrice1.Size = new System.Drawing.Size(70, 20);
            this.ptxtListPrice1.TabIndex = 34;
            this.ptxtListPrice1.TabStop = false;
            this.ptxtListPrice1.TypeCode = 0;
            this.ptxtListPrice1.UseParentFont = true;
            // 
            // lblListPrice1
            // 
            this.lblListPrice1.Location = new System.Drawing.Point(19, 236);
            this.lblListPrice1.Name = "lblListPrice1";
            this.lblListPrice1.Size = new System.Drawing.Size(82, 18);
            this.lblListPrice1.TabIndex = 30;
            this.lblListPrice1.Text = "Listenpreis";
            this.lblListPrice1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPurchasePrice1
            // 
            this.lblPurchasePrice1.Location = new System.Drawing.Point(179, 236);
            this.lblPurchasePrice1.Name = "lblPurchasePrice1";
            this.lblPurchasePrice1.Size = new System.Drawing.Size(95, 18);
            this.lblPurchasePrice1.TabIndex = 32;
            this.lblPurchasePrice1.Text = "Einkaufspreis";
            this.lblPurchasePrice1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPurchaseRebat
            // 
            this.lblPurchaseRebat.Location = new System.Drawing.Point(106, 236);
            this.lblPurchaseRebat.Name = "lblPurchaseRebat";
            this.lblPurchaseRebat.Size = new System.Drawing.Size(67, 18);
            this.lblPurchaseRebat.TabIndex = 31;
            this.lblPurchaseRebat.Text = "Rabatt EK";
            this.lblPurchaseRebat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnShowArticle
            // 
            this.btnShowArticle.Location = new System.Drawing.Point(223, 37);
            this.btnShowArticle.Name = "btnShowArticle";
            this.btnShowArticle.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem7.Text = "Artikel anzeigen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnShowArticle.SuperTip = superToolTip7;
            this.btnShowArticle.TabIndex = 10;
            this.btnShowArticle.TabStop = false;
            this.btnShowArticle.Click += new System.EventHandler(this.btnShowArticle_Click);
            // 
            // txtPosPrice
            // 
            this.txtPosPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPosPrice.DataField = "";
            this.txtPosPrice.Location = new System.Drawing.Point(276, 29);
            this.txtPosPrice.MaxLength = 0;
            this.txtPosPrice.Name = "txtPosPrice";
            this.txtPosPrice.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Red;
            this.txtPosPrice.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPosPrice.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPosPrice.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPosPrice.Properties.NullValuePromptAlwaysVisible = false;
            this.txtPosPrice.Properties.ReadOnly = true;
            this.txtPosPrice.Size = new System.Drawing.Size(63, 20);
            this.txtPosPrice.TabIndex = 5;
            this.txtPosPrice.TabStop = false;
            this.txtPosPrice.TypeCode = 0;
            this.txtPosPrice.UseParentFont = true;
            // 
            // lblCurrencySym1_4
            // 
            this.lblCurrencySym1_4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym1_4.Location = new System.Drawing.Point(343, 29);
            this.lblCurrencySym1_4.Name = "lblCurrencySym1_4";
            this.lblCurrencySym1_4.Size = new System.Drawing.Size(39, 18);
            this.lblCurrencySym1_4.TabIndex = 6;
            this.lblCurrencySym1_4.Text = "EUR";
            this.lblCurrencySym1_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPosPrice
            // 
            this.lblPosPrice.Location = new System.Drawing.Point(275, 9);
            this.lblPosPrice.Name = "lblPosPrice";
            this.lblPosPrice.Size = new System.Drawing.Size(96, 15);
            this.lblPosPrice.TabIndex = 2;
            this.lblPosPrice.Text = "Positionspreis";
            // 
            // lblMeasure
            // 
            this.lblMeasure.Location = new System.Drawing.Point(108, 190);
            this.lblMeasure.Name = "lblMeasure";
            this.lblMeasure.Size = new System.Drawing.Size(64, 18);
            this.lblMeasure.TabIndex = 22;
            this.lblMeasure.Text = "Einheit";
            // 
            // ptxtPriceUnit
            // 
            this.ptxtPriceUnit.DataField = "PriceUnit";
            this.ptxtPriceUnit.Location = new System.Drawing.Point(177, 210);
            this.ptxtPriceUnit.MaxLength = 0;
            this.ptxtPriceUnit.Name = "ptxtPriceUnit";
            this.ptxtPriceUnit.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPriceUnit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPriceUnit.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPriceUnit.Properties.Mask.EditMask = "f0";
            this.ptxtPriceUnit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtPriceUnit.Size = new System.Drawing.Size(67, 20);
            this.ptxtPriceUnit.TabIndex = 27;
            this.ptxtPriceUnit.TypeCode = 0;
            this.ptxtPriceUnit.UseParentFont = true;
            this.ptxtPriceUnit.TextChanged += new System.EventHandler(this.ptxtPriceUnit_TextChanged);
            // 
            // lblPriceUnit
            // 
            this.lblPriceUnit.Location = new System.Drawing.Point(179, 190);
            this.lblPriceUnit.Name = "lblPriceUnit";
            this.lblPriceUnit.Size = new System.Drawing.Size(90, 18);
            this.lblPriceUnit.TabIndex = 23;
            this.lblPriceUnit.Text = "Preiseinheit";
            // 
            // pcalcQuantity
            // 
            this.pcalcQuantity.DataField = "Quantity";
            this.pcalcQuantity.Location = new System.Drawing.Point(18, 210);
            this.pcalcQuantity.MaxLength = 0;
            this.pcalcQuantity.Name = "pcalcQuantity";
            this.pcalcQuantity.Properties.Appearance.Options.UseTextOptions = true;
            this.pcalcQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.pcalcQuantity.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.pcalcQuantity.Size = new System.Drawing.Size(67, 20);
            this.pcalcQuantity.TabIndex = 25;
            this.pcalcQuantity.TypeCode = 0;
            this.pcalcQuantity.UseParentFont = true;
            this.pcalcQuantity.TextChanged += new System.EventHandler(this.pcalcQuantity_TextChanged);
            // 
            // lblPreis
            // 
            this.lblPreis.Location = new System.Drawing.Point(275, 190);
            this.lblPreis.Name = "lblPreis";
            this.lblPreis.Size = new System.Drawing.Size(96, 18);
            this.lblPreis.TabIndex = 24;
            this.lblPreis.Text = "Einzelpreis";
            // 
            // lblQuantity
            // 
            this.lblQuantity.Location = new System.Drawing.Point(19, 190);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(77, 18);
            this.lblQuantity.TabIndex = 21;
            this.lblQuantity.Text = "Menge";
            // 
            // lblCurrencySym1_0
            // 
            this.lblCurrencySym1_0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym1_0.Location = new System.Drawing.Point(342, 211);
            this.lblCurrencySym1_0.Name = "lblCurrencySym1_0";
            this.lblCurrencySym1_0.Size = new System.Drawing.Size(40, 18);
            this.lblCurrencySym1_0.TabIndex = 29;
            this.lblCurrencySym1_0.Text = "EUR";
            this.lblCurrencySym1_0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRemainder
            // 
            this.lblRemainder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRemainder.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblRemainder.Location = new System.Drawing.Point(7, 104);
            this.lblRemainder.Name = "lblRemainder";
            this.lblRemainder.Size = new System.Drawing.Size(170, 18);
            this.lblRemainder.TabIndex = 3;
            this.lblRemainder.Text = "Offene Menge";
            this.lblRemainder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.grpFreeFields);
            this.panelControl5.Controls.Add(this.ptxtDescriptionDetails);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl5.Location = new System.Drawing.Point(0, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(405, 387);
            this.panelControl5.TabIndex = 0;
            // 
            // grpFreeFields
            // 
            this.grpFreeFields.AppearanceCaption.Options.UseFont = true;
            this.grpFreeFields.Controls.Add(this.lblFreeTextField5);
            this.grpFreeFields.Controls.Add(this.sdFreeField5);
            this.grpFreeFields.Controls.Add(this.lblFreeTextField4);
            this.grpFreeFields.Controls.Add(this.sdFreeField4);
            this.grpFreeFields.Controls.Add(this.lblFreeTextField3);
            this.grpFreeFields.Controls.Add(this.sdFreeField3);
            this.grpFreeFields.Controls.Add(this.lblFreeTextField2);
            this.grpFreeFields.Controls.Add(this.sdFreeField2);
            this.grpFreeFields.Controls.Add(this.lblFreeTextField1);
            this.grpFreeFields.Controls.Add(this.sdFreeField1);
            this.grpFreeFields.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpFreeFields.Location = new System.Drawing.Point(2, 233);
            this.grpFreeFields.Name = "grpFreeFields";
            this.grpFreeFields.Size = new System.Drawing.Size(401, 152);
            this.grpFreeFields.TabIndex = 1;
            this.grpFreeFields.Text = "Freie Felder";
            // 
            // lblFreeTextField5
            // 
            this.lblFreeTextField5.Location = new System.Drawing.Point(14, 125);
            this.lblFreeTextField5.Name = "lblFreeTextField5";
            this.lblFreeTextField5.Size = new System.Drawing.Size(126, 18);
            this.lblFreeTextField5.TabIndex = 8;
            this.lblFreeTextField5.Text = "Freies Feld 5";
            this.lblFreeTextField5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField5
            // 
            this.sdFreeField5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.sdFreeField5.DataField = "FreeTextField5";
            this.sdFreeField5.Location = new System.Drawing.Point(146, 126);
            this.sdFreeField5.MaxLength = 0;
            this.sdFreeField5.Name = "sdFreeField5";
            this.sdFreeField5.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField5.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField5.Size = new System.Drawing.Size(235, 20);
            this.sdFreeField5.TabIndex = 9;
            this.sdFreeField5.TypeCode = 0;
            this.sdFreeField5.UseParentFont = true;
            // 
            // lblFreeTextField4
            // 
            this.lblFreeTextField4.Location = new System.Drawing.Point(14, 100);
            this.lblFreeTextField4.Name = "lblFreeTextField4";
            this.lblFreeTextField4.Size = new System.Drawing.Size(126, 18);
            this.lblFreeTextField4.TabIndex = 6;
            this.lblFreeTextField4.Text = "Freies Feld 4";
            this.lblFreeTextField4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField4
            // 
            this.sdFreeField4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.sdFreeField4.DataField = "FreeTextField4";
            this.sdFreeField4.Location = new System.Drawing.Point(146, 101);
            this.sdFreeField4.MaxLength = 0;
            this.sdFreeField4.Name = "sdFreeField4";
            this.sdFreeField4.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField4.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField4.Size = new System.Drawing.Size(235, 20);
            this.sdFreeField4.TabIndex = 7;
            this.sdFreeField4.TypeCode = 0;
            this.sdFreeField4.UseParentFont = true;
            // 
            // lblFreeTextField3
            // 
            this.lblFreeTextField3.Location = new System.Drawing.Point(14, 75);
            this.lblFreeTextField3.Name = "lblFreeTextField3";
            this.lblFreeTextField3.Size = new System.Drawing.Size(126, 18);
            this.lblFreeTextField3.TabIndex = 4;
            this.lblFreeTextField3.Text = "Freies Feld 3";
            this.lblFreeTextField3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField3
            // 
            this.sdFreeField3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.sdFreeField3.DataField = "FreeTextField3";
            this.sdFreeField3.Location = new System.Drawing.Point(146, 76);
            this.sdFreeField3.MaxLength = 0;
            this.sdFreeField3.Name = "sdFreeField3";
            this.sdFreeField3.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField3.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField3.Size = new System.Drawing.Size(235, 20);
            this.sdFreeField3.TabIndex = 5;
            this.sdFreeField3.TypeCode = 0;
            this.sdFreeField3.UseParentFont = true;
            // 
            // lblFreeTextField2
            // 
            this.lblFreeTextField2.Location = new System.Drawing.Point(14, 50);
            this.lblFreeTextField2.Name = "lblFreeTextField2";
            this.lblFreeTextField2.Size = new System.Drawing.Size(126, 18);
            this.lblFreeTextField2.TabIndex = 2;
            this.lblFreeTextField2.Text = "Freies Feld 2";
            this.lblFreeTextField2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField2
            // 
            this.sdFreeField2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.sdFreeField2.DataField = "FreeTextField2";
            this.sdFreeField2.Location = new System.Drawing.Point(146, 51);
            this.sdFreeField2.MaxLength = 0;
            this.sdFreeField2.Name = "sdFreeField2";
            this.sdFreeField2.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField2.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField2.Size = new System.Drawing.Size(235, 20);
            this.sdFreeField2.TabIndex = 3;
            this.sdFreeField2.TypeCode = 0;
            this.sdFreeField2.UseParentFont = true;
            // 
            // lblFreeTextField1
            // 
            this.lblFreeTextField1.Location = new System.Drawing.Point(14, 25);
            this.lblFreeTextField1.Name = "lblFreeTextField1";
            this.lblFreeTextField1.Size = new System.Drawing.Size(126, 18);
            this.lblFreeTextField1.TabIndex = 0;
            this.lblFreeTextField1.Text = "Freies Feld 1";
            this.lblFreeTextField1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField1
            // 
            this.sdFreeField1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.sdFreeField1.DataField = "FreeTextField1";
            this.sdFreeField1.Location = new System.Drawing.Point(146, 26);
            this.sdFreeField1.MaxLength = 0;
            this.sdFreeField1.Name = "sdFreeField1";
            this.sdFreeField1.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField1.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField1.Size = new System.Drawing.Size(235, 20);
            this.sdFreeField1.TabIndex = 1;
            this.sdFreeField1.TypeCode = 0;
            this.sdFreeField1.UseParentFont = true;
            // 
            // ptxtDescriptionDetails
            // 
            this.ptxtDescriptionDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionDetails.AutoScrollBar = true;
            this.ptxtDescriptionDetails.DataField = "DescriptionDetails";
            this.ptxtDescriptionDetails.Location = new System.Drawing.Point(6, 6);
            this.ptxtDescriptionDetails.MaxLength = 0;
            this.ptxtDescriptionDetails.Name = "ptxtDescriptionDetails";
            this.ptxtDescriptionDetails.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionDetails.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtDescriptionDetails.Size = new System.Drawing.Size(392, 217);
            this.ptxtDescriptionDetails.TabIndex = 0;
            this.ptxtDescriptionDetails.TypeCode = 0;
            this.ptxtDescriptionDetails.UseParentFont = true;
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.dtDeviantDeliveryDate);
            this.panelControl4.Controls.Add(this.lblDeviantDeliveryDate);
            this.panelControl4.Controls.Add(this.grpMeasures);
            this.panelControl4.Controls.Add(this.grpRest);
            this.panelControl4.Controls.Add(this.grpMaterialWeight);
            this.panelControl4.Controls.Add(this.grpAccounting);
            this.panelControl4.Controls.Add(this.grpInternal);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(405, 387);
            this.panelControl4.TabIndex = 0;
            // 
            // dtDeviantDeliveryDate
            // 
            this.dtDeviantDeliveryDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dtDeviantDeliveryDate.DataField = "DeviantDeliveryDate";
            this.dtDeviantDeliveryDate.EditValue = null;
            this.dtDeviantDeliveryDate.Location = new System.Drawing.Point(204, 354);
            this.dtDeviantDeliveryDate.Modified = true;
            this.dtDeviantDeliveryDate.Name = "dtDeviantDeliveryDate";
            this.dtDeviantDeliveryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtDeviantDeliveryDate.Properties.NullDate = new System.DateTime(2001, 1, 1, 0, 0, 0, 0);
            this.dtDeviantDeliveryDate.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
            this.dtDeviantDeliveryDate.ReadOnly = false;
            this.dtDeviantDeliveryDate.Size = new System.Drawing.Size(112, 20);
            this.dtDeviantDeliveryDate.TabIndex = 6;
            this.dtDeviantDeliveryDate.UseParentFont = true;
            // 
            // lblDeviantDeliveryDate
            // 
            this.lblDeviantDeliveryDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDeviantDeliveryDate.Location = new System.Drawing.Point(18, 354);
            this.lblDeviantDeliveryDate.Name = "lblDeviantDeliveryDate";
            this.lblDeviantDeliveryDate.Size = new System.Drawing.Size(180, 18);
            this.lblDeviantDeliveryDate.TabIndex = 5;
            this.lblDeviantDeliveryDate.Text = "abweichender Liefertermin";
            this.lblDeviantDeliveryDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpMeasures
            // 
            this.grpMeasures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpMeasures.AppearanceCaption.Options.UseFont = true;
            this.grpMeasures.AppearanceCaption.Options.UseTextOptions = true;
            this.grpMeasures.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpMeasures.Controls.Add(this.ptxtHeightMM);
            this.grpMeasures.Controls.Add(this.lblSizeMMUnit);
            this.grpMeasures.Controls.Add(this.lblSurfaceUnit);
            this.grpMeasures.Controls.Add(this.ptxtWidthMM);
            this.grpMeasures.Controls.Add(this.ptxtLengthMM);
            this.grpMeasures.Controls.Add(this.lblSizeMM);
            this.grpMeasures.Location = new System.Drawing.Point(10, 264);
            this.grpMeasures.Name = "grpMeasures";
            this.grpMeasures.Size = new System.Drawing.Size(385, 76);
            this.grpMeasures.TabIndex = 4;
            this.grpMeasures.Text = "Abmessungen";
            // 
            // ptxtHeightMM
            // 
            this.ptxtHeightMM.DataField = "HeightMM";
            this.ptxtHeightMM.Location = new System.Drawing.Point(273, 47);
            this.ptxtHeightMM.MaxLength = 0;
            this.ptxtHeightMM.Name = "ptxtHeightMM";
            this.ptxtHeightMM.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtHeightMM.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtHeightMM.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtHeightMM.Properties.Mask.EditMask = "f0";
            this.ptxtHeightMM.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtHeightMM.Size = new System.Drawing.Size(77, 20);
            this.ptxtHeightMM.TabIndex = 5;
            this.ptxtHeightMM.TypeCode = 0;
            this.ptxtHeightMM.UseParentFont = true;
            this.ptxtHeightMM.EditValueChanged += new System.EventHandler(this.ptxtHeightMM_EditValueChanged);
            // 
            // lblSizeMMUnit
            // 
            this.lblSizeMMUnit.Location = new System.Drawing.Point(276, 27);
            this.lblSizeMMUnit.Name = "lblSizeMMUnit";
            this.lblSizeMMUnit.Size = new System.Drawing.Size(100, 17);
            this.lblSizeMMUnit.TabIndex = 2;
            this.lblSizeMMUnit.Text = "Höhe [mm]";
            this.lblSizeMMUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSurfaceUnit
            // 
            this.lblSurfaceUnit.Location = new System.Drawing.Point(144, 27);
            this.lblSurfaceUnit.Name = "lblSurfaceUnit";
            this.lblSurfaceUnit.Size = new System.Drawing.Size(110, 17);
            this.lblSurfaceUnit.TabIndex = 1;
            this.lblSurfaceUnit.Text = "Breite [mm]";
            this.lblSurfaceUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtWidthMM
            // 
            this.ptxtWidthMM.DataField = "WidthMM";
            this.ptxtWidthMM.Location = new System.Drawing.Point(142, 47);
            this.ptxtWidthMM.MaxLength = 0;
            this.ptxtWidthMM.Name = "ptxtWidthMM";
            this.ptxtWidthMM.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtWidthMM.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtWidthMM.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtWidthMM.Properties.Mask.EditMask = "f0";
            this.ptxtWidthMM.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtWidthMM.Size = new System.Drawing.Size(77, 20);
            this.ptxtWidthMM.TabIndex = 4;
            this.ptxtWidthMM.TypeCode = 0;
            this.ptxtWidthMM.UseParentFont = true;
            this.ptxtWidthMM.EditValueChanged += new System.EventHandler(this.ptxtWidthMM_EditValueChanged);
            // 
            // ptxtLengthMM
            // 
            this.ptxtLengthMM.DataField = "LengthMM";
            this.ptxtLengthMM.Location = new System.Drawing.Point(11, 47);
            this.ptxtLengthMM.MaxLength = 0;
            this.ptxtLengthMM.Name = "ptxtLengthMM";
            this.ptxtLengthMM.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtLengthMM.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtLengthMM.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtLengthMM.Properties.Mask.EditMask = "f0";
            this.ptxtLengthMM.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtLengthMM.Size = new System.Drawing.Size(77, 20);
            this.ptxtLengthMM.TabIndex = 3;
            this.ptxtLengthMM.TypeCode = 0;
            this.ptxtLengthMM.UseParentFont = true;
            this.ptxtLengthMM.TextChanged += new System.EventHandler(this.ptxtLengthMM_TextChanged);
            // 
            // lblSizeMM
            // 
            this.lblSizeMM.Location = new System.Drawing.Point(14, 26);
            this.lblSizeMM.Name = "lblSizeMM";
            this.lblSizeMM.Size = new System.Drawing.Size(110, 18);
            this.lblSizeMM.TabIndex = 0;
            this.lblSizeMM.Text = "Länge [mm]";
            this.lblSizeMM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpRest
            // 
            this.grpRest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpRest.AppearanceCaption.Options.UseFont = true;
            this.grpRest.AppearanceCaption.Options.UseTextOptions = true;
            this.grpRest.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpRest.Controls.Add(this.lblStock);
            this.grpRest.Controls.Add(this.lblIdStockRoom);
            this.grpRest.Controls.Add(this.cmbIdStockRoom);
            this.grpRest.Controls.Add(this.lblRemainder);
            this.grpRest.Location = new System.Drawing.Point(211, 7);
            this.grpRest.Name = "grpRest";
            this.grpRest.Size = new System.Drawing.Size(184, 128);
            this.grpRest.TabIndex = 1;
            this.grpRest.Text = "Lager/Offen";
            // 
            // lblStock
            // 
            this.lblStock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStock.ForeColor = System.Drawing.Color.Black;
            this.lblStock.Location = new System.Drawing.Point(10, 78);
            this.lblStock.Name = "lblStock";
            this.lblStock.Size = new System.Drawing.Size(167, 18);
            this.lblStock.TabIndex = 2;
            this.lblStock.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIdStockRoom
            // 
            this.lblIdStockRoom.Location = new System.Drawing.Point(15, 26);
            this.lblIdStockRoom.Name = "lblIdStockRoom";
            this.lblIdStockRoom.Size = new System.Drawing.Size(144, 16);
            this.lblIdStockRoom.TabIndex = 0;
            this.lblIdStockRoom.Text = "Lager";
            this.lblIdStockRoom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbIdStockRoom
            // 
            this.cmbIdStockRoom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbIdStockRoom.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbIdStockRoom.Appearance.Options.UseBackColor = true;
            this.cmbIdStockRoom.DataField = "IdStockRoom";
            this.cmbIdStockRoom.DataSource = null;
            this.cmbIdStockRoom.DisplayMember = "";
            this.cmbIdStockRoom.Location = new System.Drawing.Point(10, 45);
            this.cmbIdStockRoom.Margin = new System.Windows.Forms.Padding(1);
            this.cmbIdStockRoom.Modified = false;
            this.cmbIdStockRoom.Name = "cmbIdStockRoom";
            this.cmbIdStockRoom.ReadOnly = false;
            this.cmbIdStockRoom.Size = new System.Drawing.Size(167, 24);
            this.cmbIdStockRoom.SizeCombo = ((ushort)(80));
            this.cmbIdStockRoom.TabIndex = 1;
            this.cmbIdStockRoom.UseParentFont = true;
            this.cmbIdStockRoom.ValueMember = "";
            // 
            // grpMaterialWeight
            // 
            this.grpMaterialWeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpMaterialWeight.AppearanceCaption.Options.UseFont = true;
            this.grpMaterialWeight.AppearanceCaption.Options.UseTextOptions = true;
            this.grpMaterialWeight.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpMaterialWeight.Controls.Add(this.pcmbMaterials);
            this.grpMaterialWeight.Controls.Add(this.txtGrossWeightKg);
            this.grpMaterialWeight.Controls.Add(this.txtNetWeightKg);
            this.grpMaterialWeight.Controls.Add(this.lblMaterialUnit);
            this.grpMaterialWeight.Controls.Add(this.ptxtMaterialWeightKg);
            this.grpMaterialWeight.Location = new System.Drawing.Point(211, 138);
            this.grpMaterialWeight.Name = "grpMaterialWeight";
            this.grpMaterialWeight.Size = new System.Drawing.Size(184, 122);
            this.grpMaterialWeight.TabIndex = 3;
            this.grpMaterialWeight.Text = "Gewichtsanteil";
            // 
            // pcmbMaterials
            // 
            this.pcmbMaterials.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbMaterials.DataField = "IdMaterial";
            this.pcmbMaterials.DataSource = null;
            this.pcmbMaterials.DisplayMember = "";
            this.pcmbMaterials.EditValueAsSelected = false;
            this.pcmbMaterials.Location = new System.Drawing.Point(11, 30);
            this.pcmbMaterials.MaxLength = 0;
            this.pcmbMaterials.Name = "pcmbMaterials";
            this.pcmbMaterials.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbMaterials.ReadOnly = false;
            this.pcmbMaterials.Size = new System.Drawing.Size(164, 20);
            this.pcmbMaterials.TabIndex = 0;
            this.pcmbMaterials.TypeCode = 0;
            this.pcmbMaterials.UseParentFont = true;
            this.pcmbMaterials.ValueMember = "";
            this.pcmbMaterials.SelectedIndexChanged += new System.EventHandler(this.pcmbMaterials_SelectedIndexChanged);
            // 
            // txtGrossWeightKg
            // 
            this.txtGrossWeightKg.DataField = "";
            this.txtGrossWeightKg.Location = new System.Drawing.Point(95, 97);
            this.txtGrossWeightKg.MaxLength = 0;
            this.txtGrossWeightKg.Name = "txtGrossWeightKg";
            this.txtGrossWeightKg.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtGrossWeightKg.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.txtGrossWeightKg.Properties.AppearanceDisabled.Options.UseFont = true;
            this.txtGrossWeightKg.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtGrossWeightKg.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtGrossWeightKg.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtGrossWeightKg.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtGrossWeightKg.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtGrossWeightKg.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtGrossWeightKg.Properties.ReadOnly = true;
            this.txtGrossWeightKg.Size = new System.Drawing.Size(64, 20);
            toolTipTitleItem8.Text = "Bruttogewicht in kg / Stück";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.txtGrossWeightKg.SuperTip = superToolTip8;
            this.txtGrossWeightKg.TabIndex = 4;
            this.txtGrossWeightKg.ToolTip = "Bruttogewicht in kg / Stück";
            this.txtGrossWeightKg.TypeCode = 0;
            this.txtGrossWeightKg.UseParentFont = true;
            // 
            // txtNetWeightKg
            // 
            this.txtNetWeightKg.DataField = "";
            this.txtNetWeightKg.Location = new System.Drawing.Point(11, 97);
            this.txtNetWeightKg.MaxLength = 0;
            this.txtNetWeightKg.Name = "txtNetWeightKg";
            this.txtNetWeightKg.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtNetWeightKg.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.txtNetWeightKg.Properties.AppearanceDisabled.Options.UseFont = true;
            this.txtNetWeightKg.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtNetWeightKg.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtNetWeightKg.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtNetWeightKg.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtNetWeightKg.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNetWeightKg.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtNetWeightKg.Properties.ReadOnly = true;
            this.txtNetWeightKg.Size = new System.Drawing.Size(64, 20);
            toolTipTitleItem9.Text = "Nettogewicht in kg / Stück";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.txtNetWeightKg.SuperTip = superToolTip9;
            this.txtNetWeightKg.TabIndex = 3;
            this.txtNetWeightKg.ToolTip = "Nettogewicht in kg / Stück";
            this.txtNetWeightKg.TypeCode = 0;
            this.txtNetWeightKg.UseParentFont = true;
            // 
            // lblMaterialUnit
            // 
            this.lblMaterialUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMaterialUnit.Location = new System.Drawing.Point(17, 53);
            this.lblMaterialUnit.Name = "lblMaterialUnit";
            this.lblMaterialUnit.Size = new System.Drawing.Size(160, 17);
            this.lblMaterialUnit.TabIndex = 1;
            this.lblMaterialUnit.Text = "[kg pro 1 Stck]";
            this.lblMaterialUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ptxtMaterialWeightKg
            // 
            this.ptxtMaterialWeightKg.DataField = "MaterialWeightKg";
            this.ptxtMaterialWeightKg.Location = new System.Drawing.Point(11, 73);
            this.ptxtMaterialWeightKg.MaxLength = 0;
            this.ptxtMaterialWeightKg.Name = "ptxtMaterialWeightKg";
            this.ptxtMaterialWeightKg.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtMaterialWeightKg.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtMaterialWeightKg.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtMaterialWeightKg.Size = new System.Drawing.Size(64, 20);
            this.ptxtMaterialWeightKg.TabIndex = 2;
            this.ptxtMaterialWeightKg.TypeCode = 0;
            this.ptxtMaterialWeightKg.UseParentFont = true;
            this.ptxtMaterialWeightKg.EditValueChanged += new System.EventHandler(this.ptxtMaterialWeightKg_EditValueChanged);
            // 
            // grpAccounting
            // 
            this.grpAccounting.AppearanceCaption.Options.UseFont = true;
            this.grpAccounting.AppearanceCaption.Options.UseTextOptions = true;
            this.grpAccounting.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpAccounting.Controls.Add(this.pcbiIdAccount);
            this.grpAccounting.Controls.Add(this.pcmbVAT);
            this.grpAccounting.Controls.Add(this.lblAccount);
            this.grpAccounting.Controls.Add(this.lblVAT);
            this.grpAccounting.Location = new System.Drawing.Point(6, 137);
            this.grpAccounting.Name = "grpAccounting";
            this.grpAccounting.Size = new System.Drawing.Size(195, 122);
            this.grpAccounting.TabIndex = 2;
            this.grpAccounting.Text = "FIBU Details";
            // 
            // pcbiIdAccount
            // 
            this.pcbiIdAccount.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiIdAccount.Appearance.Options.UseBackColor = true;
            this.pcbiIdAccount.DataField = "IdAccount";
            this.pcbiIdAccount.DataSource = null;
            this.pcbiIdAccount.DisplayMember = "";
            this.pcbiIdAccount.Location = new System.Drawing.Point(16, 46);
            this.pcbiIdAccount.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiIdAccount.Modified = false;
            this.pcbiIdAccount.Name = "pcbiIdAccount";
            this.pcbiIdAccount.ReadOnly = false;
            this.pcbiIdAccount.Size = new System.Drawing.Size(166, 24);
            this.pcbiIdAccount.SizeCombo = ((ushort)(80));
            this.pcbiIdAccount.TabIndex = 1;
            this.pcbiIdAccount.UseParentFont = true;
            this.pcbiIdAccount.ValueMember = "";
            this.pcbiIdAccount.Text_Changed += new System.EventHandler(this.pcbiIdAccount_Text_Changed);
            // 
            // pcmbVAT
            // 
            this.pcmbVAT.DataField = "IdVAT";
            this.pcmbVAT.DataSource = null;
            this.pcmbVAT.DisplayMember = "";
            this.pcmbVAT.EditValueAsSelected = false;
            this.pcmbVAT.Location = new System.Drawing.Point(17, 96);
            this.pcmbVAT.MaxLength = 0;
            this.pcmbVAT.Name = "pcmbVAT";
            this.pcmbVAT.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbVAT.ReadOnly = false;
            this.pcmbVAT.Size = new System.Drawing.Size(167, 20);
            this.pcmbVAT.TabIndex = 3;
            this.pcmbVAT.TypeCode = 0;
            this.pcmbVAT.UseParentFont = true;
            this.pcmbVAT.ValueMember = "";
            this.pcmbVAT.SelectedValueChanged += new System.EventHandler(this.pcmbVAT_SelectedValueChanged);
            // 
            // lblAccount
            // 
            this.lblAccount.Location = new System.Drawing.Point(18, 29);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(57, 18);
            this.lblAccount.TabIndex = 0;
            this.lblAccount.Text = "Konto";
            // 
            // lblVAT
            // 
            this.lblVAT.Location = new System.Drawing.Point(16, 78);
            this.lblVAT.Name = "lblVAT";
            this.lblVAT.Size = new System.Drawing.Size(59, 17);
            this.lblVAT.TabIndex = 2;
            this.lblVAT.Text = "MWST";
            // 
            // grpInternal
            // 
            this.grpInternal.AppearanceCaption.Options.UseFont = true;
            this.grpInternal.AppearanceCaption.Options.UseTextOptions = true;
            this.grpInternal.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpInternal.Controls.Add(this.btnShowDoc);
            this.grpInternal.Controls.Add(this.pcmbSourceDocTypes);
            this.grpInternal.Controls.Add(this.lblSourceDocType);
            this.grpInternal.Controls.Add(this.ptxtSourceIdCompany);
            this.grpInternal.Controls.Add(this.ptxtSourceToIdDoc);
            this.grpInternal.Controls.Add(this.btnSearchDoc);
            this.grpInternal.Controls.Add(this.label2);
            this.grpInternal.Location = new System.Drawing.Point(6, 6);
            this.grpInternal.Name = "grpInternal";
            this.grpInternal.Size = new System.Drawing.Size(195, 127);
            this.grpInternal.TabIndex = 0;
            this.grpInternal.Text = "Interne Verweise";
            // 
            // btnShowDoc
            // 
            this.btnShowDoc.Location = new System.Drawing.Point(164, 98);
            this.btnShowDoc.Name = "btnShowDoc";
            this.btnShowDoc.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem10.Text = "Dokument anzeigen";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnShowDoc.SuperTip = superToolTip10;
            this.btnShowDoc.TabIndex = 6;
            this.btnShowDoc.TabStop = false;
            this.btnShowDoc.Click += new System.EventHandler(this.btnShowDoc_Click);
            // 
            // pcmbSourceDocTypes
            // 
            this.pcmbSourceDocTypes.DataField = "SourceIdDocType";
            this.pcmbSourceDocTypes.DataSource = null;
            this.pcmbSourceDocTypes.DisplayMember = "";
            this.pcmbSourceDocTypes.EditValueAsSelected = false;
            this.pcmbSourceDocTypes.Location = new System.Drawing.Point(10, 46);
            this.pcmbSourceDocTypes.MaxLength = 0;
            this.pcmbSourceDocTypes.Name = "pcmbSourceDocTypes";
            this.pcmbSourceDocTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbSourceDocTypes.ReadOnly = false;
            this.pcmbSourceDocTypes.Size = new System.Drawing.Size(174, 20);
            this.pcmbSourceDocTypes.TabIndex = 1;
            this.pcmbSourceDocTypes.TypeCode = 0;
            this.pcmbSourceDocTypes.UseParentFont = true;
            this.pcmbSourceDocTypes.ValueMember = "";
            // 
            // lblSourceDocType
            // 
            this.lblSourceDocType.Location = new System.Drawing.Point(10, 26);
            this.lblSourceDocType.Name = "lblSourceDocType";
            this.lblSourceDocType.Size = new System.Drawing.Size(172, 16);
            this.lblSourceDocType.TabIndex = 0;
            this.lblSourceDocType.Text = "Verweis Dokumententyp";
            this.lblSourceDocType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtSourceIdCompany
            // 
            this.ptxtSourceIdCompany.DataField = "SourceIdCompany";
            this.ptxtSourceIdCompany.Location = new System.Drawing.Point(10, 98);
            this.ptxtSourceIdCompany.MaxLength = 0;
            this.ptxtSourceIdCompany.Name = "ptxtSourceIdCompany";
            this.ptxtSourceIdCompany.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSourceIdCompany.Size = new System.Drawing.Size(32, 20);
            this.ptxtSourceIdCompany.TabIndex = 3;
            this.ptxtSourceIdCompany.TypeCode = 0;
            this.ptxtSourceIdCompany.UseParentFont = true;
            // 
            // ptxtSourceToIdDoc
            // 
            this.ptxtSourceToIdDoc.DataField = "SourceIdDoc";
            this.ptxtSourceToIdDoc.Location = new System.Drawing.Point(44, 98);
            this.ptxtSourceToIdDoc.MaxLength = 0;
            this.ptxtSourceToIdDoc.Name = "ptxtSourceToIdDoc";
            this.ptxtSourceToIdDoc.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSourceToIdDoc.Size = new System.Drawing.Size(84, 20);
            this.ptxtSourceToIdDoc.TabIndex = 4;
            this.ptxtSourceToIdDoc.TypeCode = 0;
            this.ptxtSourceToIdDoc.UseParentFont = true;
            // 
            // btnSearchDoc
            // 
            this.btnSearchDoc.Location = new System.Drawing.Point(136, 98);
            this.btnSearchDoc.Name = "btnSearchDoc";
            this.btnSearchDoc.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem11.Text = "Dokument suchen";
            superToolTip11.Items.Add(toolTipTitleItem11);
            this.btnSearchDoc.SuperTip = superToolTip11;
            this.btnSearchDoc.TabIndex = 5;
            this.btnSearchDoc.TabStop = false;
            this.btnSearchDoc.Text = "...";
            this.btnSearchDoc.Click += new System.EventHandler(this.btnSearchDoc_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Verweis Mandant/Nummer";
            // 
            // btnAdditionalFunctions
            // 
            this.btnAdditionalFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdditionalFunctions.Appearance.Options.UseTextOptions = true;
            this.btnAdditionalFunctions.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.btnAdditionalFunctions.DropDownControl = this.popupMenuAdditionalFunctions;
            this.btnAdditionalFunctions.Location = new System.Drawing.Point(70, 426);
            this.btnAdditionalFunctions.Name = "btnAdditionalFunctions";
            this.btnAdditionalFunctions.Size = new System.Drawing.Size(60, 40);
            toolTipTitleItem12.Text = "Zusätzliche Funktionen";
            superToolTip12.Items.Add(toolTipTitleItem12);
            this.btnAdditionalFunctions.SuperTip = superToolTip12;
            this.btnAdditionalFunctions.TabIndex = 2;
            this.btnAdditionalFunctions.Click += new System.EventHandler(this.btnAdditionalFunctions_Click);
            // 
            // popupMenuAdditionalFunctions
            // 
            this.popupMenuAdditionalFunctions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDispo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMatrix),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemStock),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDeeplink, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPriceUpdate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemLastUses, true)});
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
            this.barItemStock.Id = 9;
            this.barItemStock.Name = "barItemStock";
            this.barItemStock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStock_ItemClick);
            // 
            // barItemDeeplink
            // 
            this.barItemDeeplink.Caption = "Artikel Deeplink (IDS)";
            this.barItemDeeplink.Id = 4;
            this.barItemDeeplink.Name = "barItemDeeplink";
            toolTipTitleItem13.Text = "Artikel Deeplink";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "nur bei Datanorm Artikeln und IDS Schnittstelle verfügbar";
            superToolTip13.Items.Add(toolTipTitleItem13);
            superToolTip13.Items.Add(toolTipItem1);
            this.barItemDeeplink.SuperTip = superToolTip13;
            this.barItemDeeplink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDeeplink_ItemClick);
            // 
            // barItemPriceUpdate
            // 
            this.barItemPriceUpdate.Caption = "Artikel Preisupdate";
            this.barItemPriceUpdate.Id = 8;
            this.barItemPriceUpdate.Name = "barItemPriceUpdate";
            this.barItemPriceUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPriceUpdate_ItemClick);
            // 
            // barItemLastUses
            // 
            this.barItemLastUses.Caption = "letzte Vorgänge";
            this.barItemLastUses.Id = 10;
            this.barItemLastUses.Name = "barItemLastUses";
            this.barItemLastUses.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemLastUses_ItemClick);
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
            this.barItemPriceUpdate,
            this.barItemStock,
            this.barItemLastUses});
            this.barManagerAdditionalFunctions.MaxItemId = 11;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lblCurrencySym1_7);
            this.panelControl1.Controls.Add(this.lblLoanSum);
            this.panelControl1.Controls.Add(this.txtLoanSum1);
            this.panelControl1.Controls.Add(this.dtWorkday);
            this.panelControl1.Controls.Add(this.ptxtSalaryMinutes);
            this.panelControl1.Controls.Add(this.pcbiWageTypes);
            this.panelControl1.Controls.Add(this.pcbiEmployees);
            this.panelControl1.Controls.Add(this.lblIdEmployee);
            this.panelControl1.Controls.Add(this.ptxtSalaryPerHour);
            this.panelControl1.Controls.Add(this.lblWageType);
            this.panelControl1.Controls.Add(this.lblSalaryPerHour);
            this.panelControl1.Controls.Add(this.lblWorkday);
            this.panelControl1.Controls.Add(this.lblMinutes);
            this.panelControl1.Controls.Add(this.lblCurrencySym1_3);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(405, 387);
            this.panelControl1.TabIndex = 0;
            // 
            // lblCurrencySym1_7
            // 
            this.lblCurrencySym1_7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym1_7.Location = new System.Drawing.Point(256, 254);
            this.lblCurrencySym1_7.Name = "lblCurrencySym1_7";
            this.lblCurrencySym1_7.Size = new System.Drawing.Size(38, 18);
            this.lblCurrencySym1_7.TabIndex = 13;
            this.lblCurrencySym1_7.Text = "EUR";
            this.lblCurrencySym1_7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLoanSum
            // 
            this.lblLoanSum.Location = new System.Drawing.Point(170, 225);
            this.lblLoanSum.Name = "lblLoanSum";
            this.lblLoanSum.Size = new System.Drawing.Size(163, 20);
            this.lblLoanSum.TabIndex = 11;
            this.lblLoanSum.Text = "Lohnkosten gesamt";
            this.lblLoanSum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLoanSum1
            // 
            this.txtLoanSum1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLoanSum1.DataField = "";
            this.txtLoanSum1.Enabled = false;
            this.txtLoanSum1.Location = new System.Drawing.Point(171, 254);
            this.txtLoanSum1.MaxLength = 0;
            this.txtLoanSum1.Name = "txtLoanSum1";
            this.txtLoanSum1.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtLoanSum1.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.txtLoanSum1.Properties.AppearanceDisabled.Options.UseFont = true;
            this.txtLoanSum1.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtLoanSum1.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtLoanSum1.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtLoanSum1.Properties.NullValuePromptAlwaysVisible = false;
            this.txtLoanSum1.Size = new System.Drawing.Size(74, 20);
            this.txtLoanSum1.TabIndex = 12;
            this.txtLoanSum1.TypeCode = 0;
            this.txtLoanSum1.UseParentFont = true;
            // 
            // dtWorkday
            // 
            this.dtWorkday.EditValue = null;
            this.dtWorkday.Location = new System.Drawing.Point(21, 154);
            this.dtWorkday.Name = "dtWorkday";
            this.dtWorkday.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtWorkday.Properties.Appearance.Options.UseFont = true;
            this.dtWorkday.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtWorkday.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtWorkday.Size = new System.Drawing.Size(123, 20);
            this.dtWorkday.TabIndex = 6;
            // 
            // ptxtSalaryMinutes
            // 
            this.ptxtSalaryMinutes.DataField = "Minutes";
            this.ptxtSalaryMinutes.Location = new System.Drawing.Point(170, 188);
            this.ptxtSalaryMinutes.MaxLength = 0;
            this.ptxtSalaryMinutes.Name = "ptxtSalaryMinutes";
            this.ptxtSalaryMinutes.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalaryMinutes.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalaryMinutes.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalaryMinutes.Size = new System.Drawing.Size(71, 20);
            this.ptxtSalaryMinutes.TabIndex = 9;
            this.ptxtSalaryMinutes.TypeCode = 0;
            this.ptxtSalaryMinutes.UseParentFont = true;
            this.ptxtSalaryMinutes.Leave += new System.EventHandler(this.ptxtSalaryMinutes_Leave);
            // 
            // pcbiWageTypes
            // 
            this.pcbiWageTypes.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiWageTypes.Appearance.Options.UseBackColor = true;
            this.pcbiWageTypes.DataField = "IdWageType";
            this.pcbiWageTypes.DataSource = null;
            this.pcbiWageTypes.DisplayMember = "";
            this.pcbiWageTypes.Location = new System.Drawing.Point(21, 99);
            this.pcbiWageTypes.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiWageTypes.Modified = false;
            this.pcbiWageTypes.Name = "pcbiWageTypes";
            this.pcbiWageTypes.ReadOnly = false;
            this.pcbiWageTypes.Size = new System.Drawing.Size(219, 24);
            this.pcbiWageTypes.SizeCombo = ((ushort)(80));
            this.pcbiWageTypes.TabIndex = 3;
            this.pcbiWageTypes.UseParentFont = true;
            this.pcbiWageTypes.ValueMember = "";
            this.pcbiWageTypes.Text_Changed += new System.EventHandler(this.pcbiWageTypes_Text_Changed);
            // 
            // pcbiEmployees
            // 
            this.pcbiEmployees.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiEmployees.Appearance.Options.UseBackColor = true;
            this.pcbiEmployees.DataField = "IdEmployee";
            this.pcbiEmployees.DataSource = null;
            this.pcbiEmployees.DisplayMember = "";
            this.pcbiEmployees.Location = new System.Drawing.Point(21, 42);
            this.pcbiEmployees.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiEmployees.Modified = false;
            this.pcbiEmployees.Name = "pcbiEmployees";
            this.pcbiEmployees.ReadOnly = false;
            this.pcbiEmployees.Size = new System.Drawing.Size(219, 24);
            this.pcbiEmployees.SizeCombo = ((ushort)(80));
            this.pcbiEmployees.TabIndex = 1;
            this.pcbiEmployees.UseParentFont = true;
            this.pcbiEmployees.ValueMember = "";
            this.pcbiEmployees.Text_Changed += new System.EventHandler(this.pcbiEmployees_Text_Changed);
            // 
            // lblIdEmployee
            // 
            this.lblIdEmployee.Location = new System.Drawing.Point(23, 22);
            this.lblIdEmployee.Name = "lblIdEmployee";
            this.lblIdEmployee.Size = new System.Drawing.Size(129, 17);
            this.lblIdEmployee.TabIndex = 0;
            this.lblIdEmployee.Text = "Mitarbeiter";
            this.lblIdEmployee.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtSalaryPerHour
            // 
            this.ptxtSalaryPerHour.DataField = "SalaryPerHour";
            this.ptxtSalaryPerHour.Location = new System.Drawing.Point(170, 158);
            this.ptxtSalaryPerHour.MaxLength = 0;
            this.ptxtSalaryPerHour.Name = "ptxtSalaryPerHour";
            this.ptxtSalaryPerHour.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalaryPerHour.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalaryPerHour.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalaryPerHour.Size = new System.Drawing.Size(71, 20);
            this.ptxtSalaryPerHour.TabIndex = 7;
            this.ptxtSalaryPerHour.TypeCode = 0;
            this.ptxtSalaryPerHour.UseParentFont = true;
            this.ptxtSalaryPerHour.Leave += new System.EventHandler(this.ptxtSalaryPerHour_Leave);
            // 
            // lblWageType
            // 
            this.lblWageType.Location = new System.Drawing.Point(23, 78);
            this.lblWageType.Name = "lblWageType";
            this.lblWageType.Size = new System.Drawing.Size(170, 18);
            this.lblWageType.TabIndex = 2;
            this.lblWageType.Text = "Lohnart";
            this.lblWageType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSalaryPerHour
            // 
            this.lblSalaryPerHour.Location = new System.Drawing.Point(170, 129);
            this.lblSalaryPerHour.Name = "lblSalaryPerHour";
            this.lblSalaryPerHour.Size = new System.Drawing.Size(96, 26);
            this.lblSalaryPerHour.TabIndex = 5;
            this.lblSalaryPerHour.Text = "Lohnkosten/h :";
            this.lblSalaryPerHour.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWorkday
            // 
            this.lblWorkday.Location = new System.Drawing.Point(23, 129);
            this.lblWorkday.Name = "lblWorkday";
            this.lblWorkday.Size = new System.Drawing.Size(121, 18);
            this.lblWorkday.TabIndex = 4;
            this.lblWorkday.Text = "Arbeitstag";
            this.lblWorkday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinutes
            // 
            this.lblMinutes.Location = new System.Drawing.Point(247, 190);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(39, 18);
            this.lblMinutes.TabIndex = 10;
            this.lblMinutes.Text = "min";
            this.lblMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrencySym1_3
            // 
            this.lblCurrencySym1_3.Location = new System.Drawing.Point(246, 158);
            this.lblCurrencySym1_3.Name = "lblCurrencySym1_3";
            this.lblCurrencySym1_3.Size = new System.Drawing.Size(38, 18);
            this.lblCurrencySym1_3.TabIndex = 8;
            this.lblCurrencySym1_3.Text = "EUR";
            this.lblCurrencySym1_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelControl6
            // 
            this.panelControl6.Controls.Add(this.chkNotForIntrastat);
            this.panelControl6.Controls.Add(this.lblKindOfTransport);
            this.panelControl6.Controls.Add(this.cmbKindOfTransport);
            this.panelControl6.Controls.Add(this.lblStatExport);
            this.panelControl6.Controls.Add(this.cmbStatisticExport);
            this.panelControl6.Controls.Add(this.lblStatImport);
            this.panelControl6.Controls.Add(this.cmbStatisticImport);
            this.panelControl6.Controls.Add(this.lblKindOfBusiness);
            this.panelControl6.Controls.Add(this.cmbKindOfBusiness);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(0, 0);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(405, 387);
            this.panelControl6.TabIndex = 0;
            // 
            // chkNotForIntrastat
            // 
            this.chkNotForIntrastat.DataField = "NotForIntrastat";
            this.chkNotForIntrastat.Location = new System.Drawing.Point(34, 280);
            this.chkNotForIntrastat.Name = "chkNotForIntrastat";
            this.chkNotForIntrastat.Properties.Caption = "  in der Intrastat Meldung nicht verwenden";
            this.chkNotForIntrastat.Size = new System.Drawing.Size(261, 19);
            this.chkNotForIntrastat.TabIndex = 8;
            this.chkNotForIntrastat.UseParentFont = true;
            // 
            // lblKindOfTransport
            // 
            this.lblKindOfTransport.Location = new System.Drawing.Point(28, 204);
            this.lblKindOfTransport.Name = "lblKindOfTransport";
            this.lblKindOfTransport.Size = new System.Drawing.Size(177, 18);
            this.lblKindOfTransport.TabIndex = 6;
            this.lblKindOfTransport.Text = "Verkehrszweig";
            // 
            // cmbKindOfTransport
            // 
            this.cmbKindOfTransport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbKindOfTransport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbKindOfTransport.Appearance.Options.UseBackColor = true;
            this.cmbKindOfTransport.DataField = "IdKindOfTransport";
            this.cmbKindOfTransport.DataSource = null;
            this.cmbKindOfTransport.DisplayMember = "";
            this.cmbKindOfTransport.Location = new System.Drawing.Point(37, 231);
            this.cmbKindOfTransport.Margin = new System.Windows.Forms.Padding(1);
            this.cmbKindOfTransport.Modified = false;
            this.cmbKindOfTransport.Name = "cmbKindOfTransport";
            this.cmbKindOfTransport.ReadOnly = false;
            this.cmbKindOfTransport.Size = new System.Drawing.Size(325, 24);
            this.cmbKindOfTransport.SizeCombo = ((ushort)(80));
            this.cmbKindOfTransport.TabIndex = 7;
            this.cmbKindOfTransport.UseParentFont = true;
            this.cmbKindOfTransport.ValueMember = "";
            // 
            // lblStatExport
            // 
            this.lblStatExport.Location = new System.Drawing.Point(28, 144);
            this.lblStatExport.Name = "lblStatExport";
            this.lblStatExport.Size = new System.Drawing.Size(222, 18);
            this.lblStatExport.TabIndex = 4;
            this.lblStatExport.Text = "Statistisches Verfahren - Export";
            // 
            // cmbStatisticExport
            // 
            this.cmbStatisticExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbStatisticExport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbStatisticExport.Appearance.Options.UseBackColor = true;
            this.cmbStatisticExport.DataField = "IdStatisticExport";
            this.cmbStatisticExport.DataSource = null;
            this.cmbStatisticExport.DisplayMember = "";
            this.cmbStatisticExport.Location = new System.Drawing.Point(37, 171);
            this.cmbStatisticExport.Margin = new System.Windows.Forms.Padding(1);
            this.cmbStatisticExport.Modified = false;
            this.cmbStatisticExport.Name = "cmbStatisticExport";
            this.cmbStatisticExport.ReadOnly = false;
            this.cmbStatisticExport.Size = new System.Drawing.Size(325, 24);
            this.cmbStatisticExport.SizeCombo = ((ushort)(80));
            this.cmbStatisticExport.TabIndex = 5;
            this.cmbStatisticExport.UseParentFont = true;
            this.cmbStatisticExport.ValueMember = "";
            // 
            // lblStatImport
            // 
            this.lblStatImport.Location = new System.Drawing.Point(28, 82);
            this.lblStatImport.Name = "lblStatImport";
            this.lblStatImport.Size = new System.Drawing.Size(222, 18);
            this.lblStatImport.TabIndex = 2;
            this.lblStatImport.Text = "Statistisches Verfahren - Import";
            // 
            // cmbStatisticImport
            // 
            this.cmbStatisticImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbStatisticImport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbStatisticImport.Appearance.Options.UseBackColor = true;
            this.cmbStatisticImport.DataField = "IdStatisticImport";
            this.cmbStatisticImport.DataSource = null;
            this.cmbStatisticImport.DisplayMember = "";
            this.cmbStatisticImport.Location = new System.Drawing.Point(37, 109);
            this.cmbStatisticImport.Margin = new System.Windows.Forms.Padding(1);
            this.cmbStatisticImport.Modified = false;
            this.cmbStatisticImport.Name = "cmbStatisticImport";
            this.cmbStatisticImport.ReadOnly = false;
            this.cmbStatisticImport.Size = new System.Drawing.Size(325, 24);
            this.cmbStatisticImport.SizeCombo = ((ushort)(80));
            this.cmbStatisticImport.TabIndex = 3;
            this.cmbStatisticImport.UseParentFont = true;
            this.cmbStatisticImport.ValueMember = "";
            // 
            // lblKindOfBusiness
            // 
            this.lblKindOfBusiness.Location = new System.Drawing.Point(28, 22);
            this.lblKindOfBusiness.Name = "lblKindOfBusiness";
            this.lblKindOfBusiness.Size = new System.Drawing.Size(114, 18);
            this.lblKindOfBusiness.TabIndex = 0;
            this.lblKindOfBusiness.Text = "Art des Geschäftes";
            // 
            // cmbKindOfBusiness
            // 
            this.cmbKindOfBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbKindOfBusiness.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbKindOfBusiness.Appearance.Options.UseBackColor = true;
            this.cmbKindOfBusiness.DataField = "IdKindOfBusiness";
            this.cmbKindOfBusiness.DataSource = null;
            this.cmbKindOfBusiness.DisplayMember = "";
            this.cmbKindOfBusiness.Location = new System.Drawing.Point(37, 49);
            this.cmbKindOfBusiness.Margin = new System.Windows.Forms.Padding(1);
            this.cmbKindOfBusiness.Modified = false;
            this.cmbKindOfBusiness.Name = "cmbKindOfBusiness";
            this.cmbKindOfBusiness.ReadOnly = false;
            this.cmbKindOfBusiness.Size = new System.Drawing.Size(325, 24);
            this.cmbKindOfBusiness.SizeCombo = ((ushort)(80));
            this.cmbKindOfBusiness.TabIndex = 1;
            this.cmbKindOfBusiness.UseParentFont = true;
            this.cmbKindOfBusiness.ValueMember = "";
            // 
            // btnAssembly
            // 
            this.btnAssembly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAssembly.Location = new System.Drawing.Point(12, 426);
            this.btnAssembly.Name = "btnAssembly";
            this.btnAssembly.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem14.Text = "Stückliste anzeigen / bearbeiten";
            superToolTip14.Items.Add(toolTipTitleItem14);
            this.btnAssembly.SuperTip = superToolTip14;
            this.btnAssembly.TabIndex = 1;
            this.btnAssembly.TabStop = false;
            this.btnAssembly.Click += new System.EventHandler(this.btnAssembly_Click);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl1.Location = new System.Drawing.Point(1, 4);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.TabPageStart;
            this.xtraTabControl1.Size = new System.Drawing.Size(412, 416);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabPageStart,
            this.TabPageDescriptionDetails,
            this.TabPageDetails,
            this.TabPageLoan,
            this.TabPageIntrastat});
            this.xtraTabControl1.TabStop = false;
            // 
            // TabPageStart
            // 
            this.TabPageStart.Controls.Add(this.panelControl2);
            this.TabPageStart.Name = "TabPageStart";
            this.TabPageStart.Size = new System.Drawing.Size(405, 387);
            this.TabPageStart.Text = "Position";
            // 
            // TabPageDescriptionDetails
            // 
            this.TabPageDescriptionDetails.Controls.Add(this.panelControl5);
            this.TabPageDescriptionDetails.Name = "TabPageDescriptionDetails";
            this.TabPageDescriptionDetails.Size = new System.Drawing.Size(405, 387);
            this.TabPageDescriptionDetails.Text = "Langtext";
            // 
            // TabPageDetails
            // 
            this.TabPageDetails.Controls.Add(this.panelControl4);
            this.TabPageDetails.Name = "TabPageDetails";
            this.TabPageDetails.Size = new System.Drawing.Size(405, 387);
            this.TabPageDetails.Text = "Details";
            // 
            // TabPageLoan
            // 
            this.TabPageLoan.Controls.Add(this.panelControl1);
            this.TabPageLoan.Name = "TabPageLoan";
            this.TabPageLoan.Size = new System.Drawing.Size(405, 387);
            this.TabPageLoan.Text = "Lohnkosten";
            // 
            // TabPageIntrastat
            // 
            this.TabPageIntrastat.Controls.Add(this.panelControl6);
            this.TabPageIntrastat.Name = "TabPageIntrastat";
            this.TabPageIntrastat.Size = new System.Drawing.Size(405, 387);
            this.TabPageIntrastat.Text = "Intrastat";
            // 
            // btnFinishCashSale
            // 
            this.btnFinishCashSale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinishCashSale.Location = new System.Drawing.Point(240, 426);
            this.btnFinishCashSale.Name = "btnFinishCashSale";
            this.btnFinishCashSale.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem15.Text = "Übernehmen und Barverkauf abschließen";
            superToolTip15.Items.Add(toolTipTitleItem15);
            this.btnFinishCashSale.SuperTip = superToolTip15;
            this.btnFinishCashSale.TabIndex = 3;
            this.btnFinishCashSale.Click += new System.EventHandler(this.btnFinishCashSale_Click);
            // 
            // frmDocsMerchandise_Details
            // 
            this.ClientSize = new System.Drawing.Size(415, 471);
            this.Controls.Add(this.btnAdditionalFunctions);
            this.Controls.Add(this.btnFinishCashSale);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnAssembly);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "frmDocsMerchandise_Details";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Artikel";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDocsMerchandise_Details_Closing);
            this.Load += new System.EventHandler(this.frmDocsMerchandise_Details_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocsMerchandise_Details_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPosNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurcharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePriceMisc1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPlusMinusPercent2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbSurcharges.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbMeasure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCalculationType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPriceSecond.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPriceSecondInclVat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPriceInclVat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoanSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLoanMinutes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalCosts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPlusMinusPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargePercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceMisc1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchaseRebatMisc1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtListPrice1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcalcQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpFreeFields)).EndInit();
            this.grpFreeFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtDeviantDeliveryDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDeviantDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMeasures)).EndInit();
            this.grpMeasures.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtHeightMM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtWidthMM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLengthMM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRest)).EndInit();
            this.grpRest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpMaterialWeight)).EndInit();
            this.grpMaterialWeight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcmbMaterials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGrossWeightKg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNetWeightKg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMaterialWeightKg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAccounting)).EndInit();
            this.grpAccounting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpInternal)).EndInit();
            this.grpInternal.ResumeLayout(false);
            this.grpInternal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbSourceDocTypes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSourceIdCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSourceToIdDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtLoanSum1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtWorkday.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtWorkday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryMinutes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryPerHour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkNotForIntrastat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.TabPageStart.ResumeLayout(false);
            this.TabPageDescriptionDetails.ResumeLayout(false);
            this.TabPageDetails.ResumeLayout(false);
            this.TabPageLoan.ResumeLayout(false);
            this.TabPageIntrastat.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
