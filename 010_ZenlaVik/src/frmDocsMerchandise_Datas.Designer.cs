using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using SDHelpers;
using ZallaFen.Controls.IO;
using SDGlobalSettings;

namespace ZenlaVik {
	public partial class frmDocsMerchandise_Datas : DevExpress.XtraEditors.XtraForm {
		
		private void InitializeComponent() {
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
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.TabPageRecipient = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ptxtStreet = new ZallaFen.Controls.IO.SDTextBox();
            this.grpProductionDetails = new DevExpress.XtraEditors.GroupControl();
            this.ptxtMeasure = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtQuantity = new ZallaFen.Controls.IO.SDTextBox();
            this.lblMenge = new System.Windows.Forms.Label();
            this.ptxtArticleNr = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblArtikelNr = new System.Windows.Forms.Label();
            this.btnSearchArticle = new DevExpress.XtraEditors.SimpleButton();
            this.btnShowArticle = new DevExpress.XtraEditors.SimpleButton();
            this.pcmbAttentionTo = new ZallaFen.Controls.IO.SDComboBox();
            this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
            this.pcbiIdCountry = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblIdCountry = new System.Windows.Forms.Label();
            this.ptxtCity = new ZallaFen.Controls.IO.SDTextBox();
            this.lblIdAdress = new System.Windows.Forms.Label();
            this.ptxtZip = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtSalutation = new ZallaFen.Controls.IO.SDTextBox();
            this.lblZipCity = new System.Windows.Forms.Label();
            this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
            this.lblSalutation = new System.Windows.Forms.Label();
            this.lblStreet = new System.Windows.Forms.Label();
            this.lblCompanyName1 = new System.Windows.Forms.Label();
            this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
            this.lblCompanyName2 = new System.Windows.Forms.Label();
            this.ptxtCompanyName1 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtCompanyName2 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblAttentionTo = new System.Windows.Forms.Label();
            this.TabPageDeliveryAdress = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.ptxtDeliveryStreet = new ZallaFen.Controls.IO.SDTextBox();
            this.btnShowAlternateAdress = new DevExpress.XtraEditors.SimpleButton();
            this.pcbiIdDeliveryCountry = new ZallaFen.Controls.IO.SDCombiBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSearchDeliveryAdress = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtDeliveryCity = new ZallaFen.Controls.IO.SDTextBox();
            this.lblDeliveryAdress = new System.Windows.Forms.Label();
            this.ptxtDeliveryZip = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtIdDeliveryAdress = new ZallaFen.Controls.IO.SDTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ptxtDeliveryAdress1 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDeliveryAdress2 = new ZallaFen.Controls.IO.SDTextBox();
            this.TabPageDatas = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.txtTermsofPaymentClearText = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.fraDateOfDelivery = new System.Windows.Forms.GroupBox();
            this.pdatDeliveryDate = new ZallaFen.Controls.SDDateTimePicker();
            this.lblDeliveryDate = new System.Windows.Forms.Label();
            this.ptxtDeliveryWeek = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDeliveryYear = new ZallaFen.Controls.IO.SDTextBox();
            this.lblDeliveryWeek = new System.Windows.Forms.Label();
            this.fraOffer = new System.Windows.Forms.GroupBox();
            this.ptxtDeliveryTimeInDays = new ZallaFen.Controls.IO.SDTextBox();
            this.lblWeeks = new System.Windows.Forms.Label();
            this.pcmbTermsOfPayment = new ZallaFen.Controls.IO.SDComboBox();
            this.pcmbTermsOfDelivery = new ZallaFen.Controls.IO.SDComboBox();
            this.grpConditions = new DevExpress.XtraEditors.GroupControl();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.pdatPaymentDiscountDate = new ZallaFen.Controls.SDDateTimePicker();
            this.pdatPaymentDate = new ZallaFen.Controls.SDDateTimePicker();
            this.ptxtPaymentDays = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblPaymentDays = new System.Windows.Forms.Label();
            this.lblPaymentDiscountDays = new System.Windows.Forms.Label();
            this.lblPaymentDiscount = new System.Windows.Forms.Label();
            this.ptxtPaymentDiscountDays = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtPaymentDiscount = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblAdditionalRebat = new System.Windows.Forms.Label();
            this.ptxtAdditionalRebat = new ZallaFen.Controls.IO.SDCalcEdit();
            this.pdatDateOfOrder = new ZallaFen.Controls.SDDateTimePicker();
            this.fraInvoice = new System.Windows.Forms.GroupBox();
            this.pdatWorkDate = new ZallaFen.Controls.SDDateTimePicker();
            this.lblOrdertext = new System.Windows.Forms.Label();
            this.ptxtOrdertext = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtSubject = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.lblDateOfOrder = new System.Windows.Forms.Label();
            this.lblSubject = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblIdDeliveryTerms = new System.Windows.Forms.Label();
            this.TabPageInternal = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.btnShowDoc = new DevExpress.XtraEditors.SimpleButton();
            this.pcmbSourceDocType = new ZallaFen.Controls.IO.SDComboBox();
            this.pcmbDocSpecification = new ZallaFen.Controls.IO.SDComboBox();
            this.lblFreeSpecification = new System.Windows.Forms.Label();
            this.cmbFreeDocSpecification = new ZallaFen.Controls.IO.SDCombiBox();
            this.btnSearchDoc = new DevExpress.XtraEditors.SimpleButton();
            this.grpTollsAndTaxes = new DevExpress.XtraEditors.GroupControl();
            this.txtToll = new ZallaFen.Controls.IO.SDCalcEdit();
            this.txtStreetTaxes = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblStreetTaxes = new System.Windows.Forms.Label();
            this.lblToll = new System.Windows.Forms.Label();
            this.grpAccountingDatas = new DevExpress.XtraEditors.GroupControl();
            this.pcmbVATSetting = new ZallaFen.Controls.IO.SDCombiBox();
            this.pcbiAccount = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.lblVAT1 = new System.Windows.Forms.Label();
            this.pcbiIdRepresentative = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblDocSpecification = new System.Windows.Forms.Label();
            this.lblDocDate = new System.Windows.Forms.Label();
            this.lblIdRepresentative = new System.Windows.Forms.Label();
            this.ptxtSourceIdDoc1 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDocDate = new ZallaFen.Controls.SDDateTimePicker();
            this.lblClerkShortcut = new System.Windows.Forms.Label();
            this.lblSourceDocType = new System.Windows.Forms.Label();
            this.pcmbClerkShortcuts = new ZallaFen.Controls.IO.SDComboBox();
            this.TabPageCalculation = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtPaymentBonus = new ZallaFen.Controls.IO.SDCalcEdit();
            this.sdTrackBar1 = new ZallaFen.Controls.IO.SDTrackBar();
            this.lblIdPriceList = new DevExpress.XtraEditors.LabelControl();
            this.pcbiIdPriceList = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblCurrencyRate = new DevExpress.XtraEditors.LabelControl();
            this.pCalcCurrencyRate = new ZallaFen.Controls.IO.SDCalcEdit();
            this.pchkDocsShowRebatInPiecePrice = new ZallaFen.Controls.IO.SDCheckBox();
            this.lblSurchargePercent = new DevExpress.XtraEditors.LabelControl();
            this.ptxtSurchargePercent = new ZallaFen.Controls.IO.SDCalcEdit();
            this.grpCalculation = new DevExpress.XtraEditors.GroupControl();
            this.chkNetPricePlusSurcharge = new ZallaFen.Controls.IO.SDCheckBox();
            this.chkSalesPrice = new ZallaFen.Controls.IO.SDCheckBox();
            this.TabPageOthers = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.memSeriesInfo = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.btnTemplateDefinition = new DevExpress.XtraEditors.SimpleButton();
            this.pchkPositionAllowPageBreak = new ZallaFen.Controls.IO.SDCheckBox();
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
            this.TabPageTexts = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.ptxtStartText = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.lblEndText = new System.Windows.Forms.Label();
            this.ptxtEndText = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.TabPageExternalDocuments = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.btnScanner = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
            this.grdExternalDocuments = new DevExpress.XtraGrid.GridControl();
            this.GridViewExternal = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.TabPageAdditionalAdresses = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
            this.btnDelete2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew2 = new DevExpress.XtraEditors.SimpleButton();
            this.grdAdditionalAdresses = new DevExpress.XtraGrid.GridControl();
            this.GridViewAdditionalAdresses = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
            this.gridBandExternal = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gridBandAdditionalAdresses = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.TabPageRecipient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtStreet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProductionDetails)).BeginInit();
            this.grpProductionDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMeasure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbAttentionTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtZip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalutation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName2.Properties)).BeginInit();
            this.TabPageDeliveryAdress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryStreet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryZip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdDeliveryAdress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryAdress1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryAdress2.Properties)).BeginInit();
            this.TabPageDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTermsofPaymentClearText.Properties)).BeginInit();
            this.fraDateOfDelivery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDeliveryDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryWeek.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryYear.Properties)).BeginInit();
            this.fraOffer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryTimeInDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbTermsOfPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbTermsOfDelivery.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpConditions)).BeginInit();
            this.grpConditions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdatPaymentDiscountDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatPaymentDiscountDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatPaymentDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatPaymentDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDiscountDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalRebat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfOrder.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfOrder.Properties)).BeginInit();
            this.fraInvoice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdatWorkDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatWorkDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtOrdertext.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSubject.Properties)).BeginInit();
            this.TabPageInternal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbSourceDocType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbDocSpecification.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTollsAndTaxes)).BeginInit();
            this.grpTollsAndTaxes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtToll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreetTaxes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAccountingDatas)).BeginInit();
            this.grpAccountingDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSourceIdDoc1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbClerkShortcuts.Properties)).BeginInit();
            this.TabPageCalculation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentBonus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pCalcCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkDocsShowRebatInPiecePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargePercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCalculation)).BeginInit();
            this.grpCalculation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkNetPricePlusSurcharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSalesPrice.Properties)).BeginInit();
            this.TabPageOthers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memSeriesInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkPositionAllowPageBreak.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFreeFields)).BeginInit();
            this.grpFreeFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField1.Properties)).BeginInit();
            this.TabPageTexts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtStartText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEndText.Properties)).BeginInit();
            this.TabPageExternalDocuments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).BeginInit();
            this.TabPageAdditionalAdresses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).BeginInit();
            this.panelControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAdditionalAdresses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewAdditionalAdresses)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(566, 293);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Übernehmen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnOk.SuperTip = superToolTip1;
            this.btnOk.TabIndex = 998;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(612, 293);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Abbrechen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCancel.SuperTip = superToolTip2;
            this.btnCancel.TabIndex = 999;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 2);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.TabPageRecipient;
            this.xtraTabControl1.Size = new System.Drawing.Size(661, 287);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabPageRecipient,
            this.TabPageDeliveryAdress,
            this.TabPageDatas,
            this.TabPageInternal,
            this.TabPageCalculation,
            this.TabPageOthers,
            this.TabPageTexts,
            this.TabPageExternalDocuments,
            this.TabPageAdditionalAdresses});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // TabPageRecipient
            // 
            this.TabPageRecipient.Controls.Add(this.panelControl1);
            this.TabPageRecipient.Name = "TabPageRecipient";
            this.TabPageRecipient.Size = new System.Drawing.Size(654, 258);
            this.TabPageRecipient.Text = "Empfänger";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.ptxtStreet);
            this.panelControl1.Controls.Add(this.grpProductionDetails);
            this.panelControl1.Controls.Add(this.pcmbAttentionTo);
            this.panelControl1.Controls.Add(this.btnShowAdress);
            this.panelControl1.Controls.Add(this.pcbiIdCountry);
            this.panelControl1.Controls.Add(this.lblIdCountry);
            this.panelControl1.Controls.Add(this.ptxtCity);
            this.panelControl1.Controls.Add(this.lblIdAdress);
            this.panelControl1.Controls.Add(this.ptxtZip);
            this.panelControl1.Controls.Add(this.ptxtSalutation);
            this.panelControl1.Controls.Add(this.lblZipCity);
            this.panelControl1.Controls.Add(this.ptxtIdAdress);
            this.panelControl1.Controls.Add(this.lblSalutation);
            this.panelControl1.Controls.Add(this.lblStreet);
            this.panelControl1.Controls.Add(this.lblCompanyName1);
            this.panelControl1.Controls.Add(this.btnSearchAdress);
            this.panelControl1.Controls.Add(this.lblCompanyName2);
            this.panelControl1.Controls.Add(this.ptxtCompanyName1);
            this.panelControl1.Controls.Add(this.ptxtCompanyName2);
            this.panelControl1.Controls.Add(this.lblAttentionTo);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(654, 258);
            this.panelControl1.TabIndex = 3;
            // 
            // ptxtStreet
            // 
            this.ptxtStreet.DataField = "Street";
            this.ptxtStreet.Location = new System.Drawing.Point(292, 33);
            this.ptxtStreet.MaxLength = 40;
            this.ptxtStreet.Name = "ptxtStreet";
            this.ptxtStreet.Properties.MaxLength = 40;
            this.ptxtStreet.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtStreet.Size = new System.Drawing.Size(248, 20);
            this.ptxtStreet.TabIndex = 10;
            this.ptxtStreet.TypeCode = 0;
            this.ptxtStreet.UseParentFont = true;
            // 
            // grpProductionDetails
            // 
            this.grpProductionDetails.AppearanceCaption.Options.UseFont = true;
            this.grpProductionDetails.AppearanceCaption.Options.UseTextOptions = true;
            this.grpProductionDetails.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpProductionDetails.Controls.Add(this.ptxtMeasure);
            this.grpProductionDetails.Controls.Add(this.ptxtQuantity);
            this.grpProductionDetails.Controls.Add(this.lblMenge);
            this.grpProductionDetails.Controls.Add(this.ptxtArticleNr);
            this.grpProductionDetails.Controls.Add(this.ptxtDescriptionLine1);
            this.grpProductionDetails.Controls.Add(this.lblArtikelNr);
            this.grpProductionDetails.Controls.Add(this.btnSearchArticle);
            this.grpProductionDetails.Controls.Add(this.btnShowArticle);
            this.grpProductionDetails.Location = new System.Drawing.Point(292, 150);
            this.grpProductionDetails.Name = "grpProductionDetails";
            this.grpProductionDetails.Size = new System.Drawing.Size(258, 101);
            this.grpProductionDetails.TabIndex = 1030;
            this.grpProductionDetails.Text = "Produktionsdetails";
            // 
            // ptxtMeasure
            // 
            this.ptxtMeasure.DataField = "";
            this.ptxtMeasure.Location = new System.Drawing.Point(220, 46);
            this.ptxtMeasure.MaxLength = 5;
            this.ptxtMeasure.Name = "ptxtMeasure";
            this.ptxtMeasure.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtMeasure.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtMeasure.Properties.MaxLength = 5;
            this.ptxtMeasure.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtMeasure.Size = new System.Drawing.Size(33, 20);
            this.ptxtMeasure.TabIndex = 1032;
            this.ptxtMeasure.TypeCode = 0;
            this.ptxtMeasure.UseParentFont = true;
            // 
            // ptxtQuantity
            // 
            this.ptxtQuantity.DataField = "QuantityProduction";
            this.ptxtQuantity.Location = new System.Drawing.Point(155, 46);
            this.ptxtQuantity.MaxLength = 0;
            this.ptxtQuantity.Name = "ptxtQuantity";
            this.ptxtQuantity.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtQuantity.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtQuantity.Size = new System.Drawing.Size(59, 20);
            this.ptxtQuantity.TabIndex = 1030;
            this.ptxtQuantity.TypeCode = 0;
            this.ptxtQuantity.UseParentFont = true;
            // 
            // lblMenge
            // 
            this.lblMenge.Location = new System.Drawing.Point(155, 30);
            this.lblMenge.Name = "lblMenge";
            this.lblMenge.Size = new System.Drawing.Size(59, 15);
            this.lblMenge.TabIndex = 1031;
            this.lblMenge.Text = "Menge";
            // 
            // ptxtArticleNr
            // 
            this.ptxtArticleNr.DataField = "IdArticleProduction";
            this.ptxtArticleNr.Location = new System.Drawing.Point(6, 46);
            this.ptxtArticleNr.MaxLength = 15;
            this.ptxtArticleNr.Name = "ptxtArticleNr";
            this.ptxtArticleNr.Properties.MaxLength = 15;
            this.ptxtArticleNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtArticleNr.Size = new System.Drawing.Size(89, 20);
            this.ptxtArticleNr.TabIndex = 1025;
            this.ptxtArticleNr.TypeCode = 0;
            this.ptxtArticleNr.UseParentFont = true;
            this.ptxtArticleNr.Leave += new System.EventHandler(this.ptxtArticleNr_Leave);
            // 
            // ptxtDescriptionLine1
            // 
            this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine1.DataField = "";
            this.ptxtDescriptionLine1.Location = new System.Drawing.Point(6, 73);
            this.ptxtDescriptionLine1.MaxLength = 250;
            this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
            this.ptxtDescriptionLine1.Properties.MaxLength = 250;
            this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine1.Size = new System.Drawing.Size(247, 20);
            this.ptxtDescriptionLine1.TabIndex = 1029;
            this.ptxtDescriptionLine1.TypeCode = 0;
            this.ptxtDescriptionLine1.UseParentFont = true;
            // 
            // lblArtikelNr
            // 
            this.lblArtikelNr.Location = new System.Drawing.Point(6, 30);
            this.lblArtikelNr.Name = "lblArtikelNr";
            this.lblArtikelNr.Size = new System.Drawing.Size(58, 19);
            this.lblArtikelNr.TabIndex = 1026;
            this.lblArtikelNr.Text = "Artikel-Nr.";
            // 
            // btnSearchArticle
            // 
            this.btnSearchArticle.Location = new System.Drawing.Point(100, 46);
            this.btnSearchArticle.Name = "btnSearchArticle";
            this.btnSearchArticle.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem3.Text = "Artikel suchen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnSearchArticle.SuperTip = superToolTip3;
            this.btnSearchArticle.TabIndex = 1027;
            this.btnSearchArticle.TabStop = false;
            this.btnSearchArticle.Text = "...";
            this.btnSearchArticle.Click += new System.EventHandler(this.btnSearchArticle_Click);
            // 
            // btnShowArticle
            // 
            this.btnShowArticle.Location = new System.Drawing.Point(125, 46);
            this.btnShowArticle.Name = "btnShowArticle";
            this.btnShowArticle.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem4.Text = "Artikel anzeigen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnShowArticle.SuperTip = superToolTip4;
            this.btnShowArticle.TabIndex = 1028;
            this.btnShowArticle.TabStop = false;
            this.btnShowArticle.Click += new System.EventHandler(this.btnShowArticle_Click);
            // 
            // pcmbAttentionTo
            // 
            this.pcmbAttentionTo.DataField = "AttentionTo";
            this.pcmbAttentionTo.DataSource = null;
            this.pcmbAttentionTo.DisplayMember = "";
            this.pcmbAttentionTo.EditValueAsSelected = false;
            this.pcmbAttentionTo.Location = new System.Drawing.Point(13, 165);
            this.pcmbAttentionTo.MaxLength = 0;
            this.pcmbAttentionTo.Name = "pcmbAttentionTo";
            this.pcmbAttentionTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbAttentionTo.ReadOnly = false;
            this.pcmbAttentionTo.Size = new System.Drawing.Size(248, 20);
            this.pcmbAttentionTo.TabIndex = 1024;
            this.pcmbAttentionTo.TypeCode = 0;
            this.pcmbAttentionTo.UseParentFont = true;
            this.pcmbAttentionTo.ValueMember = "";
            this.pcmbAttentionTo.SelectedValueChanged += new System.EventHandler(this.pcmbAttentionTo_SelectedValueChanged);
            // 
            // btnShowAdress
            // 
            this.btnShowAdress.Location = new System.Drawing.Point(158, 33);
            this.btnShowAdress.Name = "btnShowAdress";
            this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem5.Text = "Adresse anzeigen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnShowAdress.SuperTip = superToolTip5;
            this.btnShowAdress.TabIndex = 1023;
            this.btnShowAdress.TabStop = false;
            this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
            // 
            // pcbiIdCountry
            // 
            this.pcbiIdCountry.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiIdCountry.Appearance.Options.UseBackColor = true;
            this.pcbiIdCountry.DataField = "IdCountry";
            this.pcbiIdCountry.DataSource = null;
            this.pcbiIdCountry.DisplayMember = "";
            this.pcbiIdCountry.Location = new System.Drawing.Point(292, 119);
            this.pcbiIdCountry.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.pcbiIdCountry.Modified = false;
            this.pcbiIdCountry.Name = "pcbiIdCountry";
            this.pcbiIdCountry.ReadOnly = false;
            this.pcbiIdCountry.Size = new System.Drawing.Size(248, 24);
            this.pcbiIdCountry.SizeCombo = ((ushort)(80));
            this.pcbiIdCountry.TabIndex = 16;
            this.pcbiIdCountry.UseParentFont = true;
            this.pcbiIdCountry.ValueMember = "";
            // 
            // lblIdCountry
            // 
            this.lblIdCountry.Location = new System.Drawing.Point(292, 101);
            this.lblIdCountry.Name = "lblIdCountry";
            this.lblIdCountry.Size = new System.Drawing.Size(145, 17);
            this.lblIdCountry.TabIndex = 27;
            this.lblIdCountry.Text = "Land";
            // 
            // ptxtCity
            // 
            this.ptxtCity.DataField = "City";
            this.ptxtCity.Location = new System.Drawing.Point(364, 76);
            this.ptxtCity.MaxLength = 40;
            this.ptxtCity.Name = "ptxtCity";
            this.ptxtCity.Properties.MaxLength = 40;
            this.ptxtCity.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCity.Size = new System.Drawing.Size(176, 20);
            this.ptxtCity.TabIndex = 14;
            this.ptxtCity.TypeCode = 0;
            this.ptxtCity.UseParentFont = true;
            // 
            // lblIdAdress
            // 
            this.lblIdAdress.Location = new System.Drawing.Point(13, 15);
            this.lblIdAdress.Name = "lblIdAdress";
            this.lblIdAdress.Size = new System.Drawing.Size(176, 17);
            this.lblIdAdress.TabIndex = 0;
            this.lblIdAdress.Text = "Adresse";
            // 
            // ptxtZip
            // 
            this.ptxtZip.DataField = "Zip";
            this.ptxtZip.Location = new System.Drawing.Point(292, 76);
            this.ptxtZip.MaxLength = 15;
            this.ptxtZip.Name = "ptxtZip";
            this.ptxtZip.Properties.MaxLength = 15;
            this.ptxtZip.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtZip.Size = new System.Drawing.Size(66, 20);
            this.ptxtZip.TabIndex = 12;
            this.ptxtZip.TypeCode = 0;
            this.ptxtZip.UseParentFont = true;
            // 
            // ptxtSalutation
            // 
            this.ptxtSalutation.DataField = "Salutation";
            this.ptxtSalutation.Location = new System.Drawing.Point(13, 209);
            this.ptxtSalutation.MaxLength = 80;
            this.ptxtSalutation.Name = "ptxtSalutation";
            this.ptxtSalutation.Properties.MaxLength = 80;
            this.ptxtSalutation.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSalutation.Size = new System.Drawing.Size(248, 20);
            this.ptxtSalutation.TabIndex = 20;
            this.ptxtSalutation.TypeCode = 0;
            this.ptxtSalutation.UseParentFont = true;
            // 
            // lblZipCity
            // 
            this.lblZipCity.Location = new System.Drawing.Point(292, 56);
            this.lblZipCity.Name = "lblZipCity";
            this.lblZipCity.Size = new System.Drawing.Size(160, 17);
            this.lblZipCity.TabIndex = 24;
            this.lblZipCity.Text = "Plz/Ort";
            // 
            // ptxtIdAdress
            // 
            this.ptxtIdAdress.DataField = "IdAdress";
            this.ptxtIdAdress.Location = new System.Drawing.Point(13, 33);
            this.ptxtIdAdress.MaxLength = 0;
            this.ptxtIdAdress.Name = "ptxtIdAdress";
            this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdAdress.Size = new System.Drawing.Size(112, 20);
            this.ptxtIdAdress.TabIndex = 5;
            this.ptxtIdAdress.TypeCode = 0;
            this.ptxtIdAdress.UseParentFont = true;
            this.ptxtIdAdress.TextChanged += new System.EventHandler(this.ptxtIdAdress_TextChanged);
            this.ptxtIdAdress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ptxtIdAdress_KeyPress);
            this.ptxtIdAdress.Leave += new System.EventHandler(this.ptxtIdAdress_Leave);
            // 
            // lblSalutation
            // 
            this.lblSalutation.Location = new System.Drawing.Point(13, 189);
            this.lblSalutation.Name = "lblSalutation";
            this.lblSalutation.Size = new System.Drawing.Size(155, 17);
            this.lblSalutation.TabIndex = 29;
            this.lblSalutation.Text = "Anrede";
            // 
            // lblStreet
            // 
            this.lblStreet.Location = new System.Drawing.Point(292, 15);
            this.lblStreet.Name = "lblStreet";
            this.lblStreet.Size = new System.Drawing.Size(172, 17);
            this.lblStreet.TabIndex = 19;
            this.lblStreet.Text = "Strasse";
            // 
            // lblCompanyName1
            // 
            this.lblCompanyName1.Location = new System.Drawing.Point(13, 56);
            this.lblCompanyName1.Name = "lblCompanyName1";
            this.lblCompanyName1.Size = new System.Drawing.Size(139, 17);
            this.lblCompanyName1.TabIndex = 15;
            this.lblCompanyName1.Text = "Name 1";
            // 
            // btnSearchAdress
            // 
            this.btnSearchAdress.Location = new System.Drawing.Point(132, 33);
            this.btnSearchAdress.Name = "btnSearchAdress";
            this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem6.Text = "Adresse suchen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnSearchAdress.SuperTip = superToolTip6;
            this.btnSearchAdress.TabIndex = 4;
            this.btnSearchAdress.TabStop = false;
            this.btnSearchAdress.Text = "...";
            this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
            // 
            // lblCompanyName2
            // 
            this.lblCompanyName2.Location = new System.Drawing.Point(13, 101);
            this.lblCompanyName2.Name = "lblCompanyName2";
            this.lblCompanyName2.Size = new System.Drawing.Size(139, 17);
            this.lblCompanyName2.TabIndex = 16;
            this.lblCompanyName2.Text = "Name 2";
            // 
            // ptxtCompanyName1
            // 
            this.ptxtCompanyName1.DataField = "CompanyName1";
            this.ptxtCompanyName1.Location = new System.Drawing.Point(13, 76);
            this.ptxtCompanyName1.MaxLength = 40;
            this.ptxtCompanyName1.Name = "ptxtCompanyName1";
            this.ptxtCompanyName1.Properties.MaxLength = 40;
            this.ptxtCompanyName1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCompanyName1.Size = new System.Drawing.Size(248, 20);
            this.ptxtCompanyName1.TabIndex = 6;
            this.ptxtCompanyName1.TypeCode = 0;
            this.ptxtCompanyName1.UseParentFont = true;
            // 
            // ptxtCompanyName2
            // 
            this.ptxtCompanyName2.DataField = "CompanyName2";
            this.ptxtCompanyName2.Location = new System.Drawing.Point(13, 121);
            this.ptxtCompanyName2.MaxLength = 40;
            this.ptxtCompanyName2.Name = "ptxtCompanyName2";
            this.ptxtCompanyName2.Properties.MaxLength = 40;
            this.ptxtCompanyName2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCompanyName2.Size = new System.Drawing.Size(248, 20);
            this.ptxtCompanyName2.TabIndex = 8;
            this.ptxtCompanyName2.TypeCode = 0;
            this.ptxtCompanyName2.UseParentFont = true;
            // 
            // lblAttentionTo
            // 
            this.lblAttentionTo.Location = new System.Drawing.Point(13, 144);
            this.lblAttentionTo.Name = "lblAttentionTo";
            this.lblAttentionTo.Size = new System.Drawing.Size(155, 18);
            this.lblAttentionTo.TabIndex = 21;
            this.lblAttentionTo.Text = "z.Hd.";
            // 
            // TabPageDeliveryAdress
            // 
            this.TabPageDeliveryAdress.Controls.Add(this.panelControl3);
            this.TabPageDeliveryAdress.Name = "TabPageDeliveryAdress";
            this.TabPageDeliveryAdress.Size = new System.Drawing.Size(654, 258);
            this.TabPageDeliveryAdress.Text = "Lieferanschrift";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.ptxtDeliveryStreet);
            this.panelControl3.Controls.Add(this.btnShowAlternateAdress);
            this.panelControl3.Controls.Add(this.pcbiIdDeliveryCountry);
            this.panelControl3.Controls.Add(this.label3);
            this.panelControl3.Controls.Add(this.btnSearchDeliveryAdress);
            this.panelControl3.Controls.Add(this.ptxtDeliveryCity);
            this.panelControl3.Controls.Add(this.lblDeliveryAdress);
            this.panelControl3.Controls.Add(this.ptxtDeliveryZip);
            this.panelControl3.Controls.Add(this.ptxtIdDeliveryAdress);
            this.panelControl3.Controls.Add(this.label4);
            this.panelControl3.Controls.Add(this.label2);
            this.panelControl3.Controls.Add(this.label1);
            this.panelControl3.Controls.Add(this.label5);
            this.panelControl3.Controls.Add(this.ptxtDeliveryAdress1);
            this.panelControl3.Controls.Add(this.ptxtDeliveryAdress2);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(654, 258);
            this.panelControl3.TabIndex = 6;
            // 
            // ptxtDeliveryStreet
            // 
            this.ptxtDeliveryStreet.DataField = "DeliveryStreet";
            this.ptxtDeliveryStreet.Location = new System.Drawing.Point(292, 33);
            this.ptxtDeliveryStreet.MaxLength = 0;
            this.ptxtDeliveryStreet.Name = "ptxtDeliveryStreet";
            this.ptxtDeliveryStreet.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDeliveryStreet.Size = new System.Drawing.Size(248, 20);
            this.ptxtDeliveryStreet.TabIndex = 30;
            this.ptxtDeliveryStreet.TypeCode = 0;
            this.ptxtDeliveryStreet.UseParentFont = true;
            // 
            // btnShowAlternateAdress
            // 
            this.btnShowAlternateAdress.Location = new System.Drawing.Point(157, 33);
            this.btnShowAlternateAdress.Name = "btnShowAlternateAdress";
            this.btnShowAlternateAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem7.Text = "Adresse anzeigen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnShowAlternateAdress.SuperTip = superToolTip7;
            this.btnShowAlternateAdress.TabIndex = 1027;
            this.btnShowAlternateAdress.TabStop = false;
            this.btnShowAlternateAdress.Click += new System.EventHandler(this.btnShowAlternateAdress_Click);
            // 
            // pcbiIdDeliveryCountry
            // 
            this.pcbiIdDeliveryCountry.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiIdDeliveryCountry.Appearance.Options.UseBackColor = true;
            this.pcbiIdDeliveryCountry.DataField = "IdDeliveryCountry";
            this.pcbiIdDeliveryCountry.DataSource = null;
            this.pcbiIdDeliveryCountry.DisplayMember = "";
            this.pcbiIdDeliveryCountry.Location = new System.Drawing.Point(292, 118);
            this.pcbiIdDeliveryCountry.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.pcbiIdDeliveryCountry.Modified = false;
            this.pcbiIdDeliveryCountry.Name = "pcbiIdDeliveryCountry";
            this.pcbiIdDeliveryCountry.ReadOnly = false;
            this.pcbiIdDeliveryCountry.Size = new System.Drawing.Size(248, 24);
            this.pcbiIdDeliveryCountry.SizeCombo = ((ushort)(80));
            this.pcbiIdDeliveryCountry.TabIndex = 36;
            this.pcbiIdDeliveryCountry.UseParentFont = true;
            this.pcbiIdDeliveryCountry.ValueMember = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(295, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 17);
            this.label3.TabIndex = 33;
            this.label3.Text = "Land";
            // 
            // btnSearchDeliveryAdress
            // 
            this.btnSearchDeliveryAdress.Location = new System.Drawing.Point(131, 33);
            this.btnSearchDeliveryAdress.Name = "btnSearchDeliveryAdress";
            this.btnSearchDeliveryAdress.Size = new System.Drawing.Size(20, 20);
            this.btnSearchDeliveryAdress.TabIndex = 24;
            this.btnSearchDeliveryAdress.TabStop = false;
            this.btnSearchDeliveryAdress.Text = "...";
            this.btnSearchDeliveryAdress.Click += new System.EventHandler(this.btnSearchDeliveryAdress_Click);
            // 
            // ptxtDeliveryCity
            // 
            this.ptxtDeliveryCity.DataField = "DeliveryCity";
            this.ptxtDeliveryCity.Location = new System.Drawing.Point(364, 76);
            this.ptxtDeliveryCity.MaxLength = 0;
            this.ptxtDeliveryCity.Name = "ptxtDeliveryCity";
            this.ptxtDeliveryCity.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDeliveryCity.Size = new System.Drawing.Size(176, 20);
            this.ptxtDeliveryCity.TabIndex = 34;
            this.ptxtDeliveryCity.TypeCode = 0;
            this.ptxtDeliveryCity.UseParentFont = true;
            // 
            // lblDeliveryAdress
            // 
            this.lblDeliveryAdress.Location = new System.Drawing.Point(13, 15);
            this.lblDeliveryAdress.Name = "lblDeliveryAdress";
            this.lblDeliveryAdress.Size = new System.Drawing.Size(57, 17);
            this.lblDeliveryAdress.TabIndex = 35;
            this.lblDeliveryAdress.Text = "Adresse";
            // 
            // ptxtDeliveryZip
            // 
            this.ptxtDeliveryZip.DataField = "DeliveryZip";
            this.ptxtDeliveryZip.Location = new System.Drawing.Point(292, 76);
            this.ptxtDeliveryZip.MaxLength = 0;
            this.ptxtDeliveryZip.Name = "ptxtDeliveryZip";
            this.ptxtDeliveryZip.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDeliveryZip.Size = new System.Drawing.Size(66, 20);
            this.ptxtDeliveryZip.TabIndex = 32;
            this.ptxtDeliveryZip.TypeCode = 0;
            this.ptxtDeliveryZip.UseParentFont = true;
            // 
            // ptxtIdDeliveryAdress
            // 
            this.ptxtIdDeliveryAdress.DataField = "IdDeliveryAdress";
            this.ptxtIdDeliveryAdress.Location = new System.Drawing.Point(13, 33);
            this.ptxtIdDeliveryAdress.MaxLength = 0;
            this.ptxtIdDeliveryAdress.Name = "ptxtIdDeliveryAdress";
            this.ptxtIdDeliveryAdress.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdDeliveryAdress.Size = new System.Drawing.Size(112, 20);
            this.ptxtIdDeliveryAdress.TabIndex = 22;
            this.ptxtIdDeliveryAdress.TypeCode = 0;
            this.ptxtIdDeliveryAdress.UseParentFont = true;
            this.ptxtIdDeliveryAdress.TextChanged += new System.EventHandler(this.ptxtIdDeliveryAdress_TextChanged);
            this.ptxtIdDeliveryAdress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ptxtIdDeliveryAdress_KeyPress);
            this.ptxtIdDeliveryAdress.Leave += new System.EventHandler(this.ptxtIdDeliveryAdress_Leave);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(295, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(166, 17);
            this.label4.TabIndex = 30;
            this.label4.Text = "Plz/Ort";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(13, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(164, 17);
            this.label2.TabIndex = 19;
            this.label2.Text = "Name 1";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 101);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(215, 17);
            this.label1.TabIndex = 20;
            this.label1.Text = "Name 2";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(295, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(222, 18);
            this.label5.TabIndex = 28;
            this.label5.Text = "Strasse";
            // 
            // ptxtDeliveryAdress1
            // 
            this.ptxtDeliveryAdress1.DataField = "DeliveryAdress1";
            this.ptxtDeliveryAdress1.Location = new System.Drawing.Point(13, 76);
            this.ptxtDeliveryAdress1.MaxLength = 0;
            this.ptxtDeliveryAdress1.Name = "ptxtDeliveryAdress1";
            this.ptxtDeliveryAdress1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDeliveryAdress1.Size = new System.Drawing.Size(248, 20);
            this.ptxtDeliveryAdress1.TabIndex = 26;
            this.ptxtDeliveryAdress1.TypeCode = 0;
            this.ptxtDeliveryAdress1.UseParentFont = true;
            // 
            // ptxtDeliveryAdress2
            // 
            this.ptxtDeliveryAdress2.DataField = "DeliveryAdress2";
            this.ptxtDeliveryAdress2.Location = new System.Drawing.Point(13, 121);
            this.ptxtDeliveryAdress2.MaxLength = 0;
            this.ptxtDeliveryAdress2.Name = "ptxtDeliveryAdress2";
            this.ptxtDeliveryAdress2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDeliveryAdress2.Size = new System.Drawing.Size(248, 20);
            this.ptxtDeliveryAdress2.TabIndex = 28;
            this.ptxtDeliveryAdress2.TypeCode = 0;
            this.ptxtDeliveryAdress2.UseParentFont = true;
            // 
            // TabPageDatas
            // 
            this.TabPageDatas.Controls.Add(this.panelControl2);
            this.TabPageDatas.Name = "TabPageDatas";
            this.TabPageDatas.Size = new System.Drawing.Size(654, 258);
            this.TabPageDatas.Text = "Bestelldaten";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.txtTermsofPaymentClearText);
            this.panelControl2.Controls.Add(this.fraDateOfDelivery);
            this.panelControl2.Controls.Add(this.fraOffer);
            this.panelControl2.Controls.Add(this.pcmbTermsOfPayment);
            this.panelControl2.Controls.Add(this.pcmbTermsOfDelivery);
            this.panelControl2.Controls.Add(this.grpConditions);
            this.panelControl2.Controls.Add(this.pdatDateOfOrder);
            this.panelControl2.Controls.Add(this.fraInvoice);
            this.panelControl2.Controls.Add(this.lblOrdertext);
            this.panelControl2.Controls.Add(this.ptxtOrdertext);
            this.panelControl2.Controls.Add(this.ptxtSubject);
            this.panelControl2.Controls.Add(this.lblDateOfOrder);
            this.panelControl2.Controls.Add(this.lblSubject);
            this.panelControl2.Controls.Add(this.label7);
            this.panelControl2.Controls.Add(this.lblIdDeliveryTerms);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(654, 258);
            this.panelControl2.TabIndex = 5;
            // 
            // txtTermsofPaymentClearText
            // 
            this.txtTermsofPaymentClearText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTermsofPaymentClearText.AutoScrollBar = false;
            this.txtTermsofPaymentClearText.DataField = "";
            this.txtTermsofPaymentClearText.Location = new System.Drawing.Point(9, 229);
            this.txtTermsofPaymentClearText.MaxLength = 0;
            this.txtTermsofPaymentClearText.Name = "txtTermsofPaymentClearText";
            this.txtTermsofPaymentClearText.Properties.NullValuePromptAlwaysVisible = false;
            this.txtTermsofPaymentClearText.Properties.ReadOnly = true;
            this.txtTermsofPaymentClearText.Size = new System.Drawing.Size(639, 27);
            this.txtTermsofPaymentClearText.TabIndex = 1023;
            this.txtTermsofPaymentClearText.TypeCode = 0;
            this.txtTermsofPaymentClearText.UseParentFont = true;
            // 
            // fraDateOfDelivery
            // 
            this.fraDateOfDelivery.Controls.Add(this.pdatDeliveryDate);
            this.fraDateOfDelivery.Controls.Add(this.lblDeliveryDate);
            this.fraDateOfDelivery.Controls.Add(this.ptxtDeliveryWeek);
            this.fraDateOfDelivery.Controls.Add(this.ptxtDeliveryYear);
            this.fraDateOfDelivery.Controls.Add(this.lblDeliveryWeek);
            this.fraDateOfDelivery.Location = new System.Drawing.Point(420, 89);
            this.fraDateOfDelivery.Name = "fraDateOfDelivery";
            this.fraDateOfDelivery.Size = new System.Drawing.Size(168, 71);
            this.fraDateOfDelivery.TabIndex = 1005;
            this.fraDateOfDelivery.TabStop = false;
            this.fraDateOfDelivery.Text = "Liefertermin";
            // 
            // pdatDeliveryDate
            // 
            this.pdatDeliveryDate.DataField = "DeliveryDate";
            this.pdatDeliveryDate.EditValue = new System.DateTime(((long)(0)));
            this.pdatDeliveryDate.Location = new System.Drawing.Point(80, 43);
            this.pdatDeliveryDate.Modified = true;
            this.pdatDeliveryDate.Name = "pdatDeliveryDate";
            this.pdatDeliveryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pdatDeliveryDate.Properties.NullDate = new System.DateTime(((long)(0)));
            this.pdatDeliveryDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pdatDeliveryDate.ReadOnly = false;
            this.pdatDeliveryDate.Size = new System.Drawing.Size(80, 20);
            this.pdatDeliveryDate.TabIndex = 49;
            this.pdatDeliveryDate.UseParentFont = true;
            this.pdatDeliveryDate.EditValueChanged += new System.EventHandler(this.pdatDeliveryDate_EditValueChanged);
            this.pdatDeliveryDate.TextChanged += new System.EventHandler(this.ptxtDeliveryDate_TextChanged);
            // 
            // lblDeliveryDate
            // 
            this.lblDeliveryDate.Location = new System.Drawing.Point(8, 43);
            this.lblDeliveryDate.Name = "lblDeliveryDate";
            this.lblDeliveryDate.Size = new System.Drawing.Size(72, 17);
            this.lblDeliveryDate.TabIndex = 3;
            this.lblDeliveryDate.Text = "oder Datum";
            // 
            // ptxtDeliveryWeek
            // 
            this.ptxtDeliveryWeek.DataField = "DeliveryWeek";
            this.ptxtDeliveryWeek.Location = new System.Drawing.Point(128, 17);
            this.ptxtDeliveryWeek.MaxLength = 0;
            this.ptxtDeliveryWeek.Name = "ptxtDeliveryWeek";
            this.ptxtDeliveryWeek.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDeliveryWeek.Size = new System.Drawing.Size(32, 20);
            this.ptxtDeliveryWeek.TabIndex = 48;
            this.ptxtDeliveryWeek.TypeCode = 0;
            this.ptxtDeliveryWeek.UseParentFont = true;
            this.ptxtDeliveryWeek.TextChanged += new System.EventHandler(this.ptxtDeliveryYear_TextChanged);
            // 
            // ptxtDeliveryYear
            // 
            this.ptxtDeliveryYear.DataField = "DeliveryYear";
            this.ptxtDeliveryYear.Location = new System.Drawing.Point(80, 17);
            this.ptxtDeliveryYear.MaxLength = 0;
            this.ptxtDeliveryYear.Name = "ptxtDeliveryYear";
            this.ptxtDeliveryYear.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDeliveryYear.Size = new System.Drawing.Size(48, 20);
            this.ptxtDeliveryYear.TabIndex = 47;
            this.ptxtDeliveryYear.TypeCode = 0;
            this.ptxtDeliveryYear.UseParentFont = true;
            this.ptxtDeliveryYear.TextChanged += new System.EventHandler(this.ptxtDeliveryYear_TextChanged);
            // 
            // lblDeliveryWeek
            // 
            this.lblDeliveryWeek.Location = new System.Drawing.Point(8, 17);
            this.lblDeliveryWeek.Name = "lblDeliveryWeek";
            this.lblDeliveryWeek.Size = new System.Drawing.Size(72, 17);
            this.lblDeliveryWeek.TabIndex = 0;
            this.lblDeliveryWeek.Text = "Jahr/KW";
            // 
            // fraOffer
            // 
            this.fraOffer.Controls.Add(this.ptxtDeliveryTimeInDays);
            this.fraOffer.Controls.Add(this.lblWeeks);
            this.fraOffer.Location = new System.Drawing.Point(420, 175);
            this.fraOffer.Name = "fraOffer";
            this.fraOffer.Size = new System.Drawing.Size(168, 49);
            this.fraOffer.TabIndex = 1004;
            this.fraOffer.TabStop = false;
            this.fraOffer.Text = "Lieferzeit";
            this.fraOffer.Visible = false;
            // 
            // ptxtDeliveryTimeInDays
            // 
            this.ptxtDeliveryTimeInDays.DataField = "DeliveryTimeInDays";
            this.ptxtDeliveryTimeInDays.Location = new System.Drawing.Point(104, 17);
            this.ptxtDeliveryTimeInDays.MaxLength = 0;
            this.ptxtDeliveryTimeInDays.Name = "ptxtDeliveryTimeInDays";
            this.ptxtDeliveryTimeInDays.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDeliveryTimeInDays.Size = new System.Drawing.Size(56, 20);
            this.ptxtDeliveryTimeInDays.TabIndex = 46;
            this.ptxtDeliveryTimeInDays.TypeCode = 0;
            this.ptxtDeliveryTimeInDays.UseParentFont = true;
            // 
            // lblWeeks
            // 
            this.lblWeeks.Location = new System.Drawing.Point(8, 17);
            this.lblWeeks.Name = "lblWeeks";
            this.lblWeeks.Size = new System.Drawing.Size(56, 17);
            this.lblWeeks.TabIndex = 0;
            this.lblWeeks.Text = "Tage";
            // 
            // pcmbTermsOfPayment
            // 
            this.pcmbTermsOfPayment.DataField = "TermsOfPayment";
            this.pcmbTermsOfPayment.DataSource = null;
            this.pcmbTermsOfPayment.DisplayMember = "";
            this.pcmbTermsOfPayment.EditValueAsSelected = true;
            this.pcmbTermsOfPayment.Location = new System.Drawing.Point(9, 118);
            this.pcmbTermsOfPayment.MaxLength = 0;
            this.pcmbTermsOfPayment.Name = "pcmbTermsOfPayment";
            this.pcmbTermsOfPayment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbTermsOfPayment.ReadOnly = false;
            this.pcmbTermsOfPayment.Size = new System.Drawing.Size(194, 20);
            this.pcmbTermsOfPayment.TabIndex = 50;
            this.pcmbTermsOfPayment.TypeCode = 0;
            this.pcmbTermsOfPayment.UseParentFont = true;
            this.pcmbTermsOfPayment.ValueMember = "";
            this.pcmbTermsOfPayment.TextChanged += new System.EventHandler(this.pcmbTermsOfPayment_TextChanged);
            // 
            // pcmbTermsOfDelivery
            // 
            this.pcmbTermsOfDelivery.DataField = "TermsOfDelivery";
            this.pcmbTermsOfDelivery.DataSource = null;
            this.pcmbTermsOfDelivery.DisplayMember = "";
            this.pcmbTermsOfDelivery.EditValueAsSelected = true;
            this.pcmbTermsOfDelivery.Location = new System.Drawing.Point(9, 75);
            this.pcmbTermsOfDelivery.MaxLength = 0;
            this.pcmbTermsOfDelivery.Name = "pcmbTermsOfDelivery";
            this.pcmbTermsOfDelivery.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbTermsOfDelivery.ReadOnly = false;
            this.pcmbTermsOfDelivery.Size = new System.Drawing.Size(194, 20);
            this.pcmbTermsOfDelivery.TabIndex = 41;
            this.pcmbTermsOfDelivery.TypeCode = 0;
            this.pcmbTermsOfDelivery.UseParentFont = true;
            this.pcmbTermsOfDelivery.ValueMember = "";
            // 
            // grpConditions
            // 
            this.grpConditions.AppearanceCaption.Options.UseFont = true;
            this.grpConditions.AppearanceCaption.Options.UseTextOptions = true;
            this.grpConditions.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpConditions.Controls.Add(this.label9);
            this.grpConditions.Controls.Add(this.label8);
            this.grpConditions.Controls.Add(this.pdatPaymentDiscountDate);
            this.grpConditions.Controls.Add(this.pdatPaymentDate);
            this.grpConditions.Controls.Add(this.ptxtPaymentDays);
            this.grpConditions.Controls.Add(this.lblPaymentDays);
            this.grpConditions.Controls.Add(this.lblPaymentDiscountDays);
            this.grpConditions.Controls.Add(this.lblPaymentDiscount);
            this.grpConditions.Controls.Add(this.ptxtPaymentDiscountDays);
            this.grpConditions.Controls.Add(this.ptxtPaymentDiscount);
            this.grpConditions.Controls.Add(this.lblAdditionalRebat);
            this.grpConditions.Controls.Add(this.ptxtAdditionalRebat);
            this.grpConditions.Location = new System.Drawing.Point(209, 65);
            this.grpConditions.Name = "grpConditions";
            this.grpConditions.Size = new System.Drawing.Size(203, 159);
            this.grpConditions.TabIndex = 410;
            this.grpConditions.Text = "Zahlungskonditionen";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(106, 114);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 17);
            this.label9.TabIndex = 1011;
            this.label9.Text = "Skonto-Ziel";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 114);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 17);
            this.label8.TabIndex = 1010;
            this.label8.Text = "Netto-Ziel";
            // 
            // pdatPaymentDiscountDate
            // 
            this.pdatPaymentDiscountDate.DataField = "";
            this.pdatPaymentDiscountDate.EditValue = new System.DateTime(((long)(0)));
            this.pdatPaymentDiscountDate.Location = new System.Drawing.Point(107, 132);
            this.pdatPaymentDiscountDate.Modified = true;
            this.pdatPaymentDiscountDate.Name = "pdatPaymentDiscountDate";
            this.pdatPaymentDiscountDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pdatPaymentDiscountDate.Properties.Mask.EditMask = "";
            this.pdatPaymentDiscountDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.pdatPaymentDiscountDate.Properties.NullDate = new System.DateTime(((long)(0)));
            this.pdatPaymentDiscountDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pdatPaymentDiscountDate.ReadOnly = false;
            this.pdatPaymentDiscountDate.Size = new System.Drawing.Size(89, 20);
            this.pdatPaymentDiscountDate.TabIndex = 431;
            this.pdatPaymentDiscountDate.UseParentFont = true;
            this.pdatPaymentDiscountDate.EditValueChanged += new System.EventHandler(this.pdatPaymentDiscountDate_EditValueChanged);
            // 
            // pdatPaymentDate
            // 
            this.pdatPaymentDate.DataField = "";
            this.pdatPaymentDate.EditValue = new System.DateTime(((long)(0)));
            this.pdatPaymentDate.Location = new System.Drawing.Point(8, 132);
            this.pdatPaymentDate.Modified = true;
            this.pdatPaymentDate.Name = "pdatPaymentDate";
            this.pdatPaymentDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pdatPaymentDate.Properties.Mask.EditMask = "";
            this.pdatPaymentDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.pdatPaymentDate.Properties.NullDate = new System.DateTime(((long)(0)));
            this.pdatPaymentDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pdatPaymentDate.ReadOnly = false;
            this.pdatPaymentDate.Size = new System.Drawing.Size(89, 20);
            this.pdatPaymentDate.TabIndex = 429;
            this.pdatPaymentDate.UseParentFont = true;
            this.pdatPaymentDate.EditValueChanged += new System.EventHandler(this.pdatPaymentDate_EditValueChanged);
            // 
            // ptxtPaymentDays
            // 
            this.ptxtPaymentDays.DataField = "PaymentDays";
            this.ptxtPaymentDays.Location = new System.Drawing.Point(8, 47);
            this.ptxtPaymentDays.MaxLength = 0;
            this.ptxtPaymentDays.Name = "ptxtPaymentDays";
            this.ptxtPaymentDays.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPaymentDays.Properties.Mask.EditMask = "f0";
            this.ptxtPaymentDays.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtPaymentDays.Size = new System.Drawing.Size(50, 20);
            this.ptxtPaymentDays.TabIndex = 421;
            this.ptxtPaymentDays.TypeCode = 0;
            this.ptxtPaymentDays.UseParentFont = true;
            this.ptxtPaymentDays.TextChanged += new System.EventHandler(this.ptxtPaymentDays_TextChanged);
            // 
            // lblPaymentDays
            // 
            this.lblPaymentDays.Location = new System.Drawing.Point(5, 29);
            this.lblPaymentDays.Name = "lblPaymentDays";
            this.lblPaymentDays.Size = new System.Drawing.Size(66, 17);
            this.lblPaymentDays.TabIndex = 23;
            this.lblPaymentDays.Text = "Netto-Tg.";
            // 
            // lblPaymentDiscountDays
            // 
            this.lblPaymentDiscountDays.Location = new System.Drawing.Point(5, 71);
            this.lblPaymentDiscountDays.Name = "lblPaymentDiscountDays";
            this.lblPaymentDiscountDays.Size = new System.Drawing.Size(75, 17);
            this.lblPaymentDiscountDays.TabIndex = 25;
            this.lblPaymentDiscountDays.Text = "Skonto-Tg.";
            // 
            // lblPaymentDiscount
            // 
            this.lblPaymentDiscount.Location = new System.Drawing.Point(104, 71);
            this.lblPaymentDiscount.Name = "lblPaymentDiscount";
            this.lblPaymentDiscount.Size = new System.Drawing.Size(68, 17);
            this.lblPaymentDiscount.TabIndex = 27;
            this.lblPaymentDiscount.Text = "Skonto-%";
            // 
            // ptxtPaymentDiscountDays
            // 
            this.ptxtPaymentDiscountDays.DataField = "PaymentDiscountDays";
            this.ptxtPaymentDiscountDays.Location = new System.Drawing.Point(8, 89);
            this.ptxtPaymentDiscountDays.MaxLength = 0;
            this.ptxtPaymentDiscountDays.Name = "ptxtPaymentDiscountDays";
            this.ptxtPaymentDiscountDays.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPaymentDiscountDays.Properties.Mask.EditMask = "f0";
            this.ptxtPaymentDiscountDays.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtPaymentDiscountDays.Size = new System.Drawing.Size(50, 20);
            this.ptxtPaymentDiscountDays.TabIndex = 425;
            this.ptxtPaymentDiscountDays.TypeCode = 0;
            this.ptxtPaymentDiscountDays.UseParentFont = true;
            this.ptxtPaymentDiscountDays.TextChanged += new System.EventHandler(this.ptxtPaymentDiscountDays_TextChanged);
            // 
            // ptxtPaymentDiscount
            // 
            this.ptxtPaymentDiscount.DataField = "PaymentDiscount";
            this.ptxtPaymentDiscount.Location = new System.Drawing.Point(107, 89);
            this.ptxtPaymentDiscount.MaxLength = 0;
            this.ptxtPaymentDiscount.Name = "ptxtPaymentDiscount";
            this.ptxtPaymentDiscount.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPaymentDiscount.Size = new System.Drawing.Size(50, 20);
            this.ptxtPaymentDiscount.TabIndex = 427;
            this.ptxtPaymentDiscount.TypeCode = 0;
            this.ptxtPaymentDiscount.UseParentFont = true;
            this.ptxtPaymentDiscount.TextChanged += new System.EventHandler(this.ptxtPaymentDiscount_TextChanged);
            // 
            // lblAdditionalRebat
            // 
            this.lblAdditionalRebat.Location = new System.Drawing.Point(104, 29);
            this.lblAdditionalRebat.Name = "lblAdditionalRebat";
            this.lblAdditionalRebat.Size = new System.Drawing.Size(75, 17);
            this.lblAdditionalRebat.TabIndex = 37;
            this.lblAdditionalRebat.Text = "Rabatt-%";
            // 
            // ptxtAdditionalRebat
            // 
            this.ptxtAdditionalRebat.DataField = "AdditionalRebat";
            this.ptxtAdditionalRebat.Location = new System.Drawing.Point(107, 47);
            this.ptxtAdditionalRebat.MaxLength = 0;
            this.ptxtAdditionalRebat.Name = "ptxtAdditionalRebat";
            this.ptxtAdditionalRebat.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtAdditionalRebat.Size = new System.Drawing.Size(50, 20);
            this.ptxtAdditionalRebat.TabIndex = 423;
            this.ptxtAdditionalRebat.TypeCode = 0;
            this.ptxtAdditionalRebat.UseParentFont = true;
            // 
            // pdatDateOfOrder
            // 
            this.pdatDateOfOrder.DataField = "DateOfOrder";
            this.pdatDateOfOrder.EditValue = new System.DateTime(((long)(0)));
            this.pdatDateOfOrder.Location = new System.Drawing.Point(340, 32);
            this.pdatDateOfOrder.Modified = true;
            this.pdatDateOfOrder.Name = "pdatDateOfOrder";
            this.pdatDateOfOrder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pdatDateOfOrder.Properties.NullDate = new System.DateTime(((long)(0)));
            this.pdatDateOfOrder.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pdatDateOfOrder.ReadOnly = false;
            this.pdatDateOfOrder.Size = new System.Drawing.Size(101, 20);
            this.pdatDateOfOrder.TabIndex = 40;
            this.pdatDateOfOrder.UseParentFont = true;
            // 
            // fraInvoice
            // 
            this.fraInvoice.Controls.Add(this.pdatWorkDate);
            this.fraInvoice.Location = new System.Drawing.Point(500, 12);
            this.fraInvoice.Name = "fraInvoice";
            this.fraInvoice.Size = new System.Drawing.Size(128, 51);
            this.fraInvoice.TabIndex = 1006;
            this.fraInvoice.TabStop = false;
            this.fraInvoice.Text = "Leistungsdatum";
            // 
            // pdatWorkDate
            // 
            this.pdatWorkDate.DataField = "DeliveryDate";
            this.pdatWorkDate.EditValue = new System.DateTime(((long)(0)));
            this.pdatWorkDate.Location = new System.Drawing.Point(8, 19);
            this.pdatWorkDate.Modified = true;
            this.pdatWorkDate.Name = "pdatWorkDate";
            this.pdatWorkDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pdatWorkDate.Properties.NullDate = new System.DateTime(((long)(0)));
            this.pdatWorkDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pdatWorkDate.ReadOnly = false;
            this.pdatWorkDate.Size = new System.Drawing.Size(112, 20);
            this.pdatWorkDate.TabIndex = 41;
            this.pdatWorkDate.UseParentFont = true;
            this.pdatWorkDate.EditValueChanged += new System.EventHandler(this.pdatWorkDate_EditValueChanged);
            // 
            // lblOrdertext
            // 
            this.lblOrdertext.Location = new System.Drawing.Point(9, 12);
            this.lblOrdertext.Name = "lblOrdertext";
            this.lblOrdertext.Size = new System.Drawing.Size(104, 17);
            this.lblOrdertext.TabIndex = 19;
            this.lblOrdertext.Text = "Bestelldaten";
            // 
            // ptxtOrdertext
            // 
            this.ptxtOrdertext.DataField = "Ordertext";
            this.ptxtOrdertext.Location = new System.Drawing.Point(9, 32);
            this.ptxtOrdertext.MaxLength = 0;
            this.ptxtOrdertext.Name = "ptxtOrdertext";
            this.ptxtOrdertext.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtOrdertext.Size = new System.Drawing.Size(299, 20);
            this.ptxtOrdertext.TabIndex = 38;
            this.ptxtOrdertext.TypeCode = 0;
            this.ptxtOrdertext.UseParentFont = true;
            // 
            // ptxtSubject
            // 
            this.ptxtSubject.AutoScrollBar = true;
            this.ptxtSubject.DataField = "Subject";
            this.ptxtSubject.Location = new System.Drawing.Point(9, 163);
            this.ptxtSubject.MaxLength = 0;
            this.ptxtSubject.Name = "ptxtSubject";
            this.ptxtSubject.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSubject.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtSubject.Size = new System.Drawing.Size(194, 61);
            this.ptxtSubject.TabIndex = 51;
            this.ptxtSubject.TypeCode = 0;
            this.ptxtSubject.UseParentFont = true;
            // 
            // lblDateOfOrder
            // 
            this.lblDateOfOrder.Location = new System.Drawing.Point(340, 12);
            this.lblDateOfOrder.Name = "lblDateOfOrder";
            this.lblDateOfOrder.Size = new System.Drawing.Size(88, 17);
            this.lblDateOfOrder.TabIndex = 21;
            this.lblDateOfOrder.Text = "Bestelldatum";
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(9, 143);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(155, 17);
            this.lblSubject.TabIndex = 1003;
            this.lblSubject.Text = "Betreff";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(9, 99);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(155, 17);
            this.label7.TabIndex = 40;
            this.label7.Text = "Zahlung";
            // 
            // lblIdDeliveryTerms
            // 
            this.lblIdDeliveryTerms.Location = new System.Drawing.Point(9, 55);
            this.lblIdDeliveryTerms.Name = "lblIdDeliveryTerms";
            this.lblIdDeliveryTerms.Size = new System.Drawing.Size(194, 17);
            this.lblIdDeliveryTerms.TabIndex = 36;
            this.lblIdDeliveryTerms.Text = "Lieferbedingungen";
            // 
            // TabPageInternal
            // 
            this.TabPageInternal.Controls.Add(this.panelControl4);
            this.TabPageInternal.Name = "TabPageInternal";
            this.TabPageInternal.Size = new System.Drawing.Size(654, 258);
            this.TabPageInternal.Text = "Intern";
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.btnShowDoc);
            this.panelControl4.Controls.Add(this.pcmbSourceDocType);
            this.panelControl4.Controls.Add(this.pcmbDocSpecification);
            this.panelControl4.Controls.Add(this.lblFreeSpecification);
            this.panelControl4.Controls.Add(this.cmbFreeDocSpecification);
            this.panelControl4.Controls.Add(this.btnSearchDoc);
            this.panelControl4.Controls.Add(this.grpTollsAndTaxes);
            this.panelControl4.Controls.Add(this.grpAccountingDatas);
            this.panelControl4.Controls.Add(this.pcbiIdRepresentative);
            this.panelControl4.Controls.Add(this.lblDocSpecification);
            this.panelControl4.Controls.Add(this.lblDocDate);
            this.panelControl4.Controls.Add(this.lblIdRepresentative);
            this.panelControl4.Controls.Add(this.ptxtSourceIdDoc1);
            this.panelControl4.Controls.Add(this.ptxtDocDate);
            this.panelControl4.Controls.Add(this.lblClerkShortcut);
            this.panelControl4.Controls.Add(this.lblSourceDocType);
            this.panelControl4.Controls.Add(this.pcmbClerkShortcuts);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(654, 258);
            this.panelControl4.TabIndex = 0;
            // 
            // btnShowDoc
            // 
            this.btnShowDoc.Location = new System.Drawing.Point(303, 72);
            this.btnShowDoc.Name = "btnShowDoc";
            this.btnShowDoc.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem8.Text = "Dokument anzeigen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnShowDoc.SuperTip = superToolTip8;
            this.btnShowDoc.TabIndex = 1053;
            this.btnShowDoc.TabStop = false;
            this.btnShowDoc.Click += new System.EventHandler(this.btnShowDoc_Click);
            // 
            // pcmbSourceDocType
            // 
            this.pcmbSourceDocType.DataField = "SourceIdDocType";
            this.pcmbSourceDocType.DataSource = null;
            this.pcmbSourceDocType.DisplayMember = "";
            this.pcmbSourceDocType.EditValueAsSelected = false;
            this.pcmbSourceDocType.Location = new System.Drawing.Point(17, 71);
            this.pcmbSourceDocType.MaxLength = 0;
            this.pcmbSourceDocType.Name = "pcmbSourceDocType";
            this.pcmbSourceDocType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbSourceDocType.ReadOnly = false;
            this.pcmbSourceDocType.Size = new System.Drawing.Size(176, 20);
            this.pcmbSourceDocType.TabIndex = 403;
            this.pcmbSourceDocType.TypeCode = 0;
            this.pcmbSourceDocType.UseParentFont = true;
            this.pcmbSourceDocType.ValueMember = "";
            // 
            // pcmbDocSpecification
            // 
            this.pcmbDocSpecification.DataField = "IdDocSpecification";
            this.pcmbDocSpecification.DataSource = null;
            this.pcmbDocSpecification.DisplayMember = "";
            this.pcmbDocSpecification.EditValueAsSelected = false;
            this.pcmbDocSpecification.Location = new System.Drawing.Point(17, 25);
            this.pcmbDocSpecification.MaxLength = 0;
            this.pcmbDocSpecification.Name = "pcmbDocSpecification";
            this.pcmbDocSpecification.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbDocSpecification.ReadOnly = false;
            this.pcmbDocSpecification.Size = new System.Drawing.Size(280, 20);
            this.pcmbDocSpecification.TabIndex = 401;
            this.pcmbDocSpecification.TypeCode = 0;
            this.pcmbDocSpecification.UseParentFont = true;
            this.pcmbDocSpecification.ValueMember = "";
            this.pcmbDocSpecification.SelectedIndexChanged += new System.EventHandler(this.pcmbDocSpecification_SelectedIndexChanged);
            // 
            // lblFreeSpecification
            // 
            this.lblFreeSpecification.Location = new System.Drawing.Point(375, 101);
            this.lblFreeSpecification.Name = "lblFreeSpecification";
            this.lblFreeSpecification.Size = new System.Drawing.Size(192, 17);
            this.lblFreeSpecification.TabIndex = 1020;
            this.lblFreeSpecification.Text = "freie Spezifizierung";
            // 
            // cmbFreeDocSpecification
            // 
            this.cmbFreeDocSpecification.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbFreeDocSpecification.Appearance.Options.UseBackColor = true;
            this.cmbFreeDocSpecification.DataField = "IdFreeDocSpecification";
            this.cmbFreeDocSpecification.DataSource = null;
            this.cmbFreeDocSpecification.DisplayMember = "";
            this.cmbFreeDocSpecification.Location = new System.Drawing.Point(376, 120);
            this.cmbFreeDocSpecification.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.cmbFreeDocSpecification.Modified = false;
            this.cmbFreeDocSpecification.Name = "cmbFreeDocSpecification";
            this.cmbFreeDocSpecification.ReadOnly = false;
            this.cmbFreeDocSpecification.Size = new System.Drawing.Size(191, 24);
            this.cmbFreeDocSpecification.SizeCombo = ((ushort)(80));
            this.cmbFreeDocSpecification.TabIndex = 1021;
            this.cmbFreeDocSpecification.UseParentFont = true;
            this.cmbFreeDocSpecification.ValueMember = "";
            // 
            // btnSearchDoc
            // 
            this.btnSearchDoc.Location = new System.Drawing.Point(277, 72);
            this.btnSearchDoc.Name = "btnSearchDoc";
            this.btnSearchDoc.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem9.Text = "Dokument suchen";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnSearchDoc.SuperTip = superToolTip9;
            this.btnSearchDoc.TabIndex = 1018;
            this.btnSearchDoc.TabStop = false;
            this.btnSearchDoc.Text = "...";
            this.btnSearchDoc.Click += new System.EventHandler(this.btnSearchDoc_Click);
            // 
            // grpTollsAndTaxes
            // 
            this.grpTollsAndTaxes.AppearanceCaption.Options.UseFont = true;
            this.grpTollsAndTaxes.Controls.Add(this.txtToll);
            this.grpTollsAndTaxes.Controls.Add(this.txtStreetTaxes);
            this.grpTollsAndTaxes.Controls.Add(this.lblStreetTaxes);
            this.grpTollsAndTaxes.Controls.Add(this.lblToll);
            this.grpTollsAndTaxes.Location = new System.Drawing.Point(376, 154);
            this.grpTollsAndTaxes.Name = "grpTollsAndTaxes";
            this.grpTollsAndTaxes.Size = new System.Drawing.Size(213, 92);
            this.grpTollsAndTaxes.TabIndex = 1017;
            this.grpTollsAndTaxes.Text = "Maut und Strassensteuer";
            this.grpTollsAndTaxes.Visible = false;
            // 
            // txtToll
            // 
            this.txtToll.DataField = "Toll";
            this.txtToll.Location = new System.Drawing.Point(111, 27);
            this.txtToll.MaxLength = 0;
            this.txtToll.Name = "txtToll";
            this.txtToll.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtToll.Size = new System.Drawing.Size(86, 20);
            this.txtToll.TabIndex = 453;
            this.txtToll.TypeCode = 0;
            this.txtToll.UseParentFont = true;
            // 
            // txtStreetTaxes
            // 
            this.txtStreetTaxes.DataField = "StreetTaxes";
            this.txtStreetTaxes.Location = new System.Drawing.Point(111, 58);
            this.txtStreetTaxes.MaxLength = 0;
            this.txtStreetTaxes.Name = "txtStreetTaxes";
            this.txtStreetTaxes.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.txtStreetTaxes.Size = new System.Drawing.Size(86, 20);
            this.txtStreetTaxes.TabIndex = 1006;
            this.txtStreetTaxes.TypeCode = 0;
            this.txtStreetTaxes.UseParentFont = true;
            // 
            // lblStreetTaxes
            // 
            this.lblStreetTaxes.Location = new System.Drawing.Point(14, 61);
            this.lblStreetTaxes.Name = "lblStreetTaxes";
            this.lblStreetTaxes.Size = new System.Drawing.Size(100, 17);
            this.lblStreetTaxes.TabIndex = 1007;
            this.lblStreetTaxes.Text = "Strassensteuer";
            // 
            // lblToll
            // 
            this.lblToll.Location = new System.Drawing.Point(14, 30);
            this.lblToll.Name = "lblToll";
            this.lblToll.Size = new System.Drawing.Size(78, 17);
            this.lblToll.TabIndex = 1005;
            this.lblToll.Text = "Maut";
            // 
            // grpAccountingDatas
            // 
            this.grpAccountingDatas.AppearanceCaption.Options.UseFont = true;
            this.grpAccountingDatas.AppearanceCaption.Options.UseTextOptions = true;
            this.grpAccountingDatas.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpAccountingDatas.Controls.Add(this.pcmbVATSetting);
            this.grpAccountingDatas.Controls.Add(this.pcbiAccount);
            this.grpAccountingDatas.Controls.Add(this.lblAccount);
            this.grpAccountingDatas.Controls.Add(this.lblVAT1);
            this.grpAccountingDatas.Location = new System.Drawing.Point(14, 154);
            this.grpAccountingDatas.Name = "grpAccountingDatas";
            this.grpAccountingDatas.Size = new System.Drawing.Size(283, 92);
            this.grpAccountingDatas.TabIndex = 450;
            this.grpAccountingDatas.Text = "FIBU Daten";
            // 
            // pcmbVATSetting
            // 
            this.pcmbVATSetting.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcmbVATSetting.Appearance.Options.UseBackColor = true;
            this.pcmbVATSetting.DataField = "VAT1";
            this.pcmbVATSetting.DataSource = null;
            this.pcmbVATSetting.DisplayMember = "";
            this.pcmbVATSetting.Location = new System.Drawing.Point(84, 27);
            this.pcmbVATSetting.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.pcmbVATSetting.Modified = false;
            this.pcmbVATSetting.Name = "pcmbVATSetting";
            this.pcmbVATSetting.ReadOnly = false;
            this.pcmbVATSetting.Size = new System.Drawing.Size(181, 24);
            this.pcmbVATSetting.SizeCombo = ((ushort)(80));
            this.pcmbVATSetting.TabIndex = 452;
            this.pcmbVATSetting.UseParentFont = true;
            this.pcmbVATSetting.ValueMember = "";
            this.pcmbVATSetting.Text_Changed += new System.EventHandler(this.pcmbVATSetting_Text_Changed);
            // 
            // pcbiAccount
            // 
            this.pcbiAccount.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiAccount.Appearance.Options.UseBackColor = true;
            this.pcbiAccount.DataField = "IdAccount";
            this.pcbiAccount.DataSource = null;
            this.pcbiAccount.DisplayMember = "";
            this.pcbiAccount.Location = new System.Drawing.Point(84, 57);
            this.pcbiAccount.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.pcbiAccount.Modified = false;
            this.pcbiAccount.Name = "pcbiAccount";
            this.pcbiAccount.ReadOnly = false;
            this.pcbiAccount.Size = new System.Drawing.Size(181, 24);
            this.pcbiAccount.SizeCombo = ((ushort)(80));
            this.pcbiAccount.TabIndex = 451;
            this.pcbiAccount.UseParentFont = true;
            this.pcbiAccount.ValueMember = "";
            // 
            // lblAccount
            // 
            this.lblAccount.Location = new System.Drawing.Point(12, 62);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(68, 15);
            this.lblAccount.TabIndex = 1013;
            this.lblAccount.Text = "Konto :";
            // 
            // lblVAT1
            // 
            this.lblVAT1.Location = new System.Drawing.Point(12, 30);
            this.lblVAT1.Name = "lblVAT1";
            this.lblVAT1.Size = new System.Drawing.Size(77, 15);
            this.lblVAT1.TabIndex = 1010;
            this.lblVAT1.Text = "Steuerart :";
            // 
            // pcbiIdRepresentative
            // 
            this.pcbiIdRepresentative.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiIdRepresentative.Appearance.Options.UseBackColor = true;
            this.pcbiIdRepresentative.DataField = "IdRepresentative";
            this.pcbiIdRepresentative.DataSource = null;
            this.pcbiIdRepresentative.DisplayMember = "";
            this.pcbiIdRepresentative.Location = new System.Drawing.Point(17, 120);
            this.pcbiIdRepresentative.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.pcbiIdRepresentative.Modified = false;
            this.pcbiIdRepresentative.Name = "pcbiIdRepresentative";
            this.pcbiIdRepresentative.ReadOnly = false;
            this.pcbiIdRepresentative.Size = new System.Drawing.Size(280, 24);
            this.pcbiIdRepresentative.SizeCombo = ((ushort)(80));
            this.pcbiIdRepresentative.TabIndex = 407;
            this.pcbiIdRepresentative.UseParentFont = true;
            this.pcbiIdRepresentative.ValueMember = "";
            // 
            // lblDocSpecification
            // 
            this.lblDocSpecification.Location = new System.Drawing.Point(17, 7);
            this.lblDocSpecification.Name = "lblDocSpecification";
            this.lblDocSpecification.Size = new System.Drawing.Size(280, 17);
            this.lblDocSpecification.TabIndex = 1002;
            this.lblDocSpecification.Text = "Spezifizierung";
            // 
            // lblDocDate
            // 
            this.lblDocDate.Location = new System.Drawing.Point(373, 52);
            this.lblDocDate.Name = "lblDocDate";
            this.lblDocDate.Size = new System.Drawing.Size(147, 17);
            this.lblDocDate.TabIndex = 1004;
            this.lblDocDate.Text = "Belegdatum";
            // 
            // lblIdRepresentative
            // 
            this.lblIdRepresentative.Location = new System.Drawing.Point(17, 102);
            this.lblIdRepresentative.Name = "lblIdRepresentative";
            this.lblIdRepresentative.Size = new System.Drawing.Size(280, 20);
            this.lblIdRepresentative.TabIndex = 1016;
            this.lblIdRepresentative.Text = "Vertreter :";
            // 
            // ptxtSourceIdDoc1
            // 
            this.ptxtSourceIdDoc1.DataField = "SourceIdDoc";
            this.ptxtSourceIdDoc1.Location = new System.Drawing.Point(199, 71);
            this.ptxtSourceIdDoc1.MaxLength = 0;
            this.ptxtSourceIdDoc1.Name = "ptxtSourceIdDoc1";
            this.ptxtSourceIdDoc1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSourceIdDoc1.Size = new System.Drawing.Size(72, 20);
            this.ptxtSourceIdDoc1.TabIndex = 405;
            this.ptxtSourceIdDoc1.TypeCode = 0;
            this.ptxtSourceIdDoc1.UseParentFont = true;
            // 
            // ptxtDocDate
            // 
            this.ptxtDocDate.DataField = "DocDate";
            this.ptxtDocDate.EditValue = new System.DateTime(((long)(0)));
            this.ptxtDocDate.Location = new System.Drawing.Point(376, 72);
            this.ptxtDocDate.Modified = true;
            this.ptxtDocDate.Name = "ptxtDocDate";
            this.ptxtDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ptxtDocDate.Properties.NullDate = new System.DateTime(((long)(0)));
            this.ptxtDocDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ptxtDocDate.ReadOnly = false;
            this.ptxtDocDate.Size = new System.Drawing.Size(105, 20);
            this.ptxtDocDate.TabIndex = 462;
            this.ptxtDocDate.UseParentFont = true;
            this.ptxtDocDate.EditValueChanged += new System.EventHandler(this.ptxtDocDate_EditValueChanged);
            // 
            // lblClerkShortcut
            // 
            this.lblClerkShortcut.Location = new System.Drawing.Point(376, 7);
            this.lblClerkShortcut.Name = "lblClerkShortcut";
            this.lblClerkShortcut.Size = new System.Drawing.Size(144, 17);
            this.lblClerkShortcut.TabIndex = 1014;
            this.lblClerkShortcut.Text = "Unser Zeichen";
            // 
            // lblSourceDocType
            // 
            this.lblSourceDocType.Location = new System.Drawing.Point(17, 53);
            this.lblSourceDocType.Name = "lblSourceDocType";
            this.lblSourceDocType.Size = new System.Drawing.Size(280, 18);
            this.lblSourceDocType.TabIndex = 1003;
            this.lblSourceDocType.Text = "Quellbeleg :";
            // 
            // pcmbClerkShortcuts
            // 
            this.pcmbClerkShortcuts.DataField = "";
            this.pcmbClerkShortcuts.DataSource = null;
            this.pcmbClerkShortcuts.DisplayMember = "Employee";
            this.pcmbClerkShortcuts.EditValueAsSelected = false;
            this.pcmbClerkShortcuts.Location = new System.Drawing.Point(376, 25);
            this.pcmbClerkShortcuts.MaxLength = 0;
            this.pcmbClerkShortcuts.Name = "pcmbClerkShortcuts";
            this.pcmbClerkShortcuts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbClerkShortcuts.ReadOnly = false;
            this.pcmbClerkShortcuts.Size = new System.Drawing.Size(144, 20);
            this.pcmbClerkShortcuts.TabIndex = 461;
            this.pcmbClerkShortcuts.TypeCode = 0;
            this.pcmbClerkShortcuts.UseParentFont = true;
            this.pcmbClerkShortcuts.ValueMember = "";
            // 
            // TabPageCalculation
            // 
            this.TabPageCalculation.Controls.Add(this.panelControl5);
            this.TabPageCalculation.Name = "TabPageCalculation";
            this.TabPageCalculation.Size = new System.Drawing.Size(654, 258);
            this.TabPageCalculation.Text = "Kalkulation";
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.labelControl1);
            this.panelControl5.Controls.Add(this.ptxtPaymentBonus);
            this.panelControl5.Controls.Add(this.sdTrackBar1);
            this.panelControl5.Controls.Add(this.lblIdPriceList);
            this.panelControl5.Controls.Add(this.pcbiIdPriceList);
            this.panelControl5.Controls.Add(this.lblCurrencyRate);
            this.panelControl5.Controls.Add(this.pCalcCurrencyRate);
            this.panelControl5.Controls.Add(this.pchkDocsShowRebatInPiecePrice);
            this.panelControl5.Controls.Add(this.lblSurchargePercent);
            this.panelControl5.Controls.Add(this.ptxtSurchargePercent);
            this.panelControl5.Controls.Add(this.grpCalculation);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl5.Location = new System.Drawing.Point(0, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(654, 258);
            this.panelControl5.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(23, 159);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(61, 13);
            this.labelControl1.TabIndex = 1025;
            this.labelControl1.Text = "Bonusbetrag";
            // 
            // ptxtPaymentBonus
            // 
            this.ptxtPaymentBonus.DataField = "PaymentBonus";
            this.ptxtPaymentBonus.Location = new System.Drawing.Point(148, 156);
            this.ptxtPaymentBonus.MaxLength = 0;
            this.ptxtPaymentBonus.Name = "ptxtPaymentBonus";
            this.ptxtPaymentBonus.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPaymentBonus.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPaymentBonus.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPaymentBonus.Size = new System.Drawing.Size(56, 20);
            toolTipTitleItem10.Text = "Abzugsbetrag (steuerfrei) nach dem Bruttobetrag";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "z.B. Reparaturbonus";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem1);
            this.ptxtPaymentBonus.SuperTip = superToolTip10;
            this.ptxtPaymentBonus.TabIndex = 1024;
            this.ptxtPaymentBonus.TypeCode = 0;
            this.ptxtPaymentBonus.UseParentFont = true;
            // 
            // sdTrackBar1
            // 
            this.sdTrackBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sdTrackBar1.DataField = "Probability";
            this.sdTrackBar1.EditValue = null;
            this.sdTrackBar1.IsModified = false;
            this.sdTrackBar1.LabelText = "Auftragswahrscheinlichkeit";
            this.sdTrackBar1.Location = new System.Drawing.Point(286, 79);
            this.sdTrackBar1.Name = "sdTrackBar1";
            this.sdTrackBar1.Size = new System.Drawing.Size(237, 48);
            this.sdTrackBar1.TabIndex = 1023;
            this.sdTrackBar1.TrackBarMax = 100;
            this.sdTrackBar1.TrackBarMin = 0;
            this.sdTrackBar1.UseParentFont = true;
            this.sdTrackBar1.UsePercentage = true;
            this.sdTrackBar1.Visible = false;
            // 
            // lblIdPriceList
            // 
            this.lblIdPriceList.Appearance.Options.UseFont = true;
            this.lblIdPriceList.Location = new System.Drawing.Point(290, 30);
            this.lblIdPriceList.Name = "lblIdPriceList";
            this.lblIdPriceList.Size = new System.Drawing.Size(42, 13);
            this.lblIdPriceList.TabIndex = 1022;
            this.lblIdPriceList.Text = "Preisliste";
            // 
            // pcbiIdPriceList
            // 
            this.pcbiIdPriceList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbiIdPriceList.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiIdPriceList.Appearance.Options.UseBackColor = true;
            this.pcbiIdPriceList.DataField = "IdPriceList";
            this.pcbiIdPriceList.DataSource = null;
            this.pcbiIdPriceList.DisplayMember = "";
            this.pcbiIdPriceList.Location = new System.Drawing.Point(286, 47);
            this.pcbiIdPriceList.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.pcbiIdPriceList.Modified = false;
            this.pcbiIdPriceList.Name = "pcbiIdPriceList";
            this.pcbiIdPriceList.ReadOnly = false;
            this.pcbiIdPriceList.Size = new System.Drawing.Size(237, 24);
            this.pcbiIdPriceList.SizeCombo = ((ushort)(80));
            this.pcbiIdPriceList.TabIndex = 1021;
            this.pcbiIdPriceList.UseParentFont = true;
            this.pcbiIdPriceList.ValueMember = "";
            // 
            // lblCurrencyRate
            // 
            this.lblCurrencyRate.Appearance.Options.UseFont = true;
            this.lblCurrencyRate.Location = new System.Drawing.Point(23, 129);
            this.lblCurrencyRate.Name = "lblCurrencyRate";
            this.lblCurrencyRate.Size = new System.Drawing.Size(92, 13);
            this.lblCurrencyRate.TabIndex = 222;
            this.lblCurrencyRate.Text = "Kurs Zweitwährung";
            // 
            // pCalcCurrencyRate
            // 
            this.pCalcCurrencyRate.DataField = "CurrencyRate";
            this.pCalcCurrencyRate.Location = new System.Drawing.Point(148, 126);
            this.pCalcCurrencyRate.MaxLength = 0;
            this.pCalcCurrencyRate.Name = "pCalcCurrencyRate";
            this.pCalcCurrencyRate.Properties.Appearance.Options.UseTextOptions = true;
            this.pCalcCurrencyRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.pCalcCurrencyRate.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.pCalcCurrencyRate.Size = new System.Drawing.Size(56, 20);
            this.pCalcCurrencyRate.TabIndex = 221;
            this.pCalcCurrencyRate.TypeCode = 0;
            this.pCalcCurrencyRate.UseParentFont = true;
            // 
            // pchkDocsShowRebatInPiecePrice
            // 
            this.pchkDocsShowRebatInPiecePrice.DataField = "DocsShowRebatInPiecePrice";
            this.pchkDocsShowRebatInPiecePrice.Location = new System.Drawing.Point(14, 206);
            this.pchkDocsShowRebatInPiecePrice.Name = "pchkDocsShowRebatInPiecePrice";
            this.pchkDocsShowRebatInPiecePrice.Properties.Caption = " Rabatt im Einzelpreis ausweisen";
            this.pchkDocsShowRebatInPiecePrice.Size = new System.Drawing.Size(220, 19);
            this.pchkDocsShowRebatInPiecePrice.TabIndex = 220;
            this.pchkDocsShowRebatInPiecePrice.UseParentFont = true;
            // 
            // lblSurchargePercent
            // 
            this.lblSurchargePercent.Appearance.Options.UseFont = true;
            this.lblSurchargePercent.Location = new System.Drawing.Point(23, 100);
            this.lblSurchargePercent.Name = "lblSurchargePercent";
            this.lblSurchargePercent.Size = new System.Drawing.Size(61, 13);
            this.lblSurchargePercent.TabIndex = 219;
            this.lblSurchargePercent.Text = "Aufschlag %";
            // 
            // ptxtSurchargePercent
            // 
            this.ptxtSurchargePercent.DataField = "CalcSurchargePercent";
            this.ptxtSurchargePercent.Location = new System.Drawing.Point(148, 97);
            this.ptxtSurchargePercent.MaxLength = 0;
            this.ptxtSurchargePercent.Name = "ptxtSurchargePercent";
            this.ptxtSurchargePercent.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSurchargePercent.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSurchargePercent.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSurchargePercent.Size = new System.Drawing.Size(56, 20);
            this.ptxtSurchargePercent.TabIndex = 218;
            this.ptxtSurchargePercent.TypeCode = 0;
            this.ptxtSurchargePercent.UseParentFont = true;
            // 
            // grpCalculation
            // 
            this.grpCalculation.AppearanceCaption.Options.UseFont = true;
            this.grpCalculation.AppearanceCaption.Options.UseTextOptions = true;
            this.grpCalculation.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpCalculation.Controls.Add(this.chkNetPricePlusSurcharge);
            this.grpCalculation.Controls.Add(this.chkSalesPrice);
            this.grpCalculation.Location = new System.Drawing.Point(9, 5);
            this.grpCalculation.Name = "grpCalculation";
            this.grpCalculation.Size = new System.Drawing.Size(248, 69);
            this.grpCalculation.TabIndex = 124;
            this.grpCalculation.Text = "Berechnung";
            // 
            // chkNetPricePlusSurcharge
            // 
            this.chkNetPricePlusSurcharge.DataField = "";
            this.chkNetPricePlusSurcharge.Location = new System.Drawing.Point(5, 45);
            this.chkNetPricePlusSurcharge.Name = "chkNetPricePlusSurcharge";
            this.chkNetPricePlusSurcharge.Properties.Caption = "  Netto + Aufschlag";
            this.chkNetPricePlusSurcharge.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.chkNetPricePlusSurcharge.Size = new System.Drawing.Size(190, 19);
            this.chkNetPricePlusSurcharge.TabIndex = 125;
            this.chkNetPricePlusSurcharge.UseParentFont = true;
            this.chkNetPricePlusSurcharge.CheckedChanged += new System.EventHandler(this.chkNetPricePlusSurcharge_CheckedChanged);
            // 
            // chkSalesPrice
            // 
            this.chkSalesPrice.DataField = "";
            this.chkSalesPrice.Location = new System.Drawing.Point(5, 23);
            this.chkSalesPrice.Name = "chkSalesPrice";
            this.chkSalesPrice.Properties.Caption = "  nach Liste empfohlener VK Preis";
            this.chkSalesPrice.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.chkSalesPrice.Size = new System.Drawing.Size(220, 19);
            this.chkSalesPrice.TabIndex = 124;
            this.chkSalesPrice.UseParentFont = true;
            this.chkSalesPrice.CheckedChanged += new System.EventHandler(this.chkSalesPrice_CheckedChanged);
            // 
            // TabPageOthers
            // 
            this.TabPageOthers.Controls.Add(this.panelControl6);
            this.TabPageOthers.Name = "TabPageOthers";
            this.TabPageOthers.Size = new System.Drawing.Size(654, 258);
            this.TabPageOthers.Text = "Sonstiges";
            // 
            // panelControl6
            // 
            this.panelControl6.Controls.Add(this.memSeriesInfo);
            this.panelControl6.Controls.Add(this.btnTemplateDefinition);
            this.panelControl6.Controls.Add(this.pchkPositionAllowPageBreak);
            this.panelControl6.Controls.Add(this.grpFreeFields);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(0, 0);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(654, 258);
            this.panelControl6.TabIndex = 0;
            // 
            // memSeriesInfo
            // 
            this.memSeriesInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.memSeriesInfo.AutoScrollBar = false;
            this.memSeriesInfo.DataField = "";
            this.memSeriesInfo.Location = new System.Drawing.Point(491, 206);
            this.memSeriesInfo.MaxLength = 0;
            this.memSeriesInfo.Name = "memSeriesInfo";
            this.memSeriesInfo.Properties.NullValuePromptAlwaysVisible = false;
            this.memSeriesInfo.Properties.ReadOnly = true;
            this.memSeriesInfo.Size = new System.Drawing.Size(138, 46);
            this.memSeriesInfo.TabIndex = 1061;
            this.memSeriesInfo.TypeCode = 0;
            this.memSeriesInfo.UseParentFont = true;
            // 
            // btnTemplateDefinition
            // 
            this.btnTemplateDefinition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTemplateDefinition.Appearance.Options.UseFont = true;
            this.btnTemplateDefinition.Location = new System.Drawing.Point(491, 180);
            this.btnTemplateDefinition.Name = "btnTemplateDefinition";
            this.btnTemplateDefinition.Size = new System.Drawing.Size(138, 20);
            toolTipTitleItem11.Text = "Vorlage Definition";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "In diesem Bereich können Sie die Zeiträume für die automatische Vorlage definiere" +
                "n";
            superToolTip11.Items.Add(toolTipTitleItem11);
            superToolTip11.Items.Add(toolTipItem2);
            this.btnTemplateDefinition.SuperTip = superToolTip11;
            this.btnTemplateDefinition.TabIndex = 1022;
            this.btnTemplateDefinition.TabStop = false;
            this.btnTemplateDefinition.Text = "Vorlagendefinition";
            this.btnTemplateDefinition.Click += new System.EventHandler(this.btnTemplateDefinition_Click);
            // 
            // pchkPositionAllowPageBreak
            // 
            this.pchkPositionAllowPageBreak.DataField = "PositionAllowPageBreak";
            this.pchkPositionAllowPageBreak.Location = new System.Drawing.Point(13, 185);
            this.pchkPositionAllowPageBreak.Name = "pchkPositionAllowPageBreak";
            this.pchkPositionAllowPageBreak.Properties.Caption = " Seitenumbruch innerhalb der Position erlauben";
            this.pchkPositionAllowPageBreak.Size = new System.Drawing.Size(312, 19);
            this.pchkPositionAllowPageBreak.TabIndex = 1060;
            this.pchkPositionAllowPageBreak.UseParentFont = true;
            // 
            // grpFreeFields
            // 
            this.grpFreeFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.grpFreeFields.Location = new System.Drawing.Point(5, 5);
            this.grpFreeFields.Name = "grpFreeFields";
            this.grpFreeFields.Size = new System.Drawing.Size(643, 163);
            this.grpFreeFields.TabIndex = 221;
            this.grpFreeFields.Text = "Freie Felder";
            // 
            // lblFreeTextField5
            // 
            this.lblFreeTextField5.Location = new System.Drawing.Point(7, 131);
            this.lblFreeTextField5.Name = "lblFreeTextField5";
            this.lblFreeTextField5.Size = new System.Drawing.Size(152, 18);
            this.lblFreeTextField5.TabIndex = 1059;
            this.lblFreeTextField5.Text = "Freies Feld 5";
            this.lblFreeTextField5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField5
            // 
            this.sdFreeField5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sdFreeField5.DataField = "FreeTextField5";
            this.sdFreeField5.Location = new System.Drawing.Point(165, 132);
            this.sdFreeField5.MaxLength = 0;
            this.sdFreeField5.Name = "sdFreeField5";
            this.sdFreeField5.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField5.Size = new System.Drawing.Size(459, 20);
            this.sdFreeField5.TabIndex = 1058;
            this.sdFreeField5.TypeCode = 0;
            this.sdFreeField5.UseParentFont = true;
            // 
            // lblFreeTextField4
            // 
            this.lblFreeTextField4.Location = new System.Drawing.Point(7, 106);
            this.lblFreeTextField4.Name = "lblFreeTextField4";
            this.lblFreeTextField4.Size = new System.Drawing.Size(152, 18);
            this.lblFreeTextField4.TabIndex = 1057;
            this.lblFreeTextField4.Text = "Freies Feld 4";
            this.lblFreeTextField4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField4
            // 
            this.sdFreeField4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sdFreeField4.DataField = "FreeTextField4";
            this.sdFreeField4.Location = new System.Drawing.Point(165, 107);
            this.sdFreeField4.MaxLength = 0;
            this.sdFreeField4.Name = "sdFreeField4";
            this.sdFreeField4.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField4.Size = new System.Drawing.Size(459, 20);
            this.sdFreeField4.TabIndex = 1056;
            this.sdFreeField4.TypeCode = 0;
            this.sdFreeField4.UseParentFont = true;
            // 
            // lblFreeTextField3
            // 
            this.lblFreeTextField3.Location = new System.Drawing.Point(7, 81);
            this.lblFreeTextField3.Name = "lblFreeTextField3";
            this.lblFreeTextField3.Size = new System.Drawing.Size(152, 18);
            this.lblFreeTextField3.TabIndex = 1055;
            this.lblFreeTextField3.Text = "Freies Feld 3";
            this.lblFreeTextField3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField3
            // 
            this.sdFreeField3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sdFreeField3.DataField = "FreeTextField3";
            this.sdFreeField3.Location = new System.Drawing.Point(165, 82);
            this.sdFreeField3.MaxLength = 0;
            this.sdFreeField3.Name = "sdFreeField3";
            this.sdFreeField3.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField3.Size = new System.Drawing.Size(459, 20);
            this.sdFreeField3.TabIndex = 1054;
            this.sdFreeField3.TypeCode = 0;
            this.sdFreeField3.UseParentFont = true;
            // 
            // lblFreeTextField2
            // 
            this.lblFreeTextField2.Location = new System.Drawing.Point(7, 56);
            this.lblFreeTextField2.Name = "lblFreeTextField2";
            this.lblFreeTextField2.Size = new System.Drawing.Size(152, 18);
            this.lblFreeTextField2.TabIndex = 1053;
            this.lblFreeTextField2.Text = "Freies Feld 2";
            this.lblFreeTextField2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField2
            // 
            this.sdFreeField2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sdFreeField2.DataField = "FreeTextField2";
            this.sdFreeField2.Location = new System.Drawing.Point(165, 57);
            this.sdFreeField2.MaxLength = 0;
            this.sdFreeField2.Name = "sdFreeField2";
            this.sdFreeField2.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField2.Size = new System.Drawing.Size(459, 20);
            this.sdFreeField2.TabIndex = 1052;
            this.sdFreeField2.TypeCode = 0;
            this.sdFreeField2.UseParentFont = true;
            // 
            // lblFreeTextField1
            // 
            this.lblFreeTextField1.Location = new System.Drawing.Point(7, 31);
            this.lblFreeTextField1.Name = "lblFreeTextField1";
            this.lblFreeTextField1.Size = new System.Drawing.Size(152, 18);
            this.lblFreeTextField1.TabIndex = 1051;
            this.lblFreeTextField1.Text = "Freies Feld 1";
            this.lblFreeTextField1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField1
            // 
            this.sdFreeField1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sdFreeField1.DataField = "FreeTextField1";
            this.sdFreeField1.Location = new System.Drawing.Point(165, 32);
            this.sdFreeField1.MaxLength = 0;
            this.sdFreeField1.Name = "sdFreeField1";
            this.sdFreeField1.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField1.Size = new System.Drawing.Size(459, 20);
            this.sdFreeField1.TabIndex = 1050;
            this.sdFreeField1.TypeCode = 0;
            this.sdFreeField1.UseParentFont = true;
            // 
            // TabPageTexts
            // 
            this.TabPageTexts.Controls.Add(this.panelControl8);
            this.TabPageTexts.Name = "TabPageTexts";
            this.TabPageTexts.Size = new System.Drawing.Size(654, 258);
            this.TabPageTexts.Text = "Texte";
            // 
            // panelControl8
            // 
            this.panelControl8.Controls.Add(this.splitContainerControl1);
            this.panelControl8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl8.Location = new System.Drawing.Point(0, 0);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(654, 258);
            this.panelControl8.TabIndex = 0;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(5, 5);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.ptxtStartText);
            this.splitContainerControl1.Panel1.Controls.Add(this.label6);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.lblEndText);
            this.splitContainerControl1.Panel2.Controls.Add(this.ptxtEndText);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(643, 248);
            this.splitContainerControl1.SplitterPosition = 125;
            this.splitContainerControl1.TabIndex = 1058;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // ptxtStartText
            // 
            this.ptxtStartText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtStartText.AutoScrollBar = true;
            this.ptxtStartText.DataField = "StartText";
            this.ptxtStartText.Location = new System.Drawing.Point(3, 32);
            this.ptxtStartText.MaxLength = 0;
            this.ptxtStartText.Name = "ptxtStartText";
            this.ptxtStartText.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtStartText.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtStartText.Size = new System.Drawing.Size(637, 90);
            this.ptxtStartText.TabIndex = 1052;
            this.ptxtStartText.TypeCode = 0;
            this.ptxtStartText.UseParentFont = true;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(4, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 18);
            this.label6.TabIndex = 1057;
            this.label6.Text = "Vorlauftext";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblEndText
            // 
            this.lblEndText.Location = new System.Drawing.Point(4, 4);
            this.lblEndText.Name = "lblEndText";
            this.lblEndText.Size = new System.Drawing.Size(86, 18);
            this.lblEndText.TabIndex = 1055;
            this.lblEndText.Text = "Schlußtext";
            this.lblEndText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtEndText
            // 
            this.ptxtEndText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtEndText.AutoScrollBar = true;
            this.ptxtEndText.DataField = "EndText";
            this.ptxtEndText.Location = new System.Drawing.Point(3, 25);
            this.ptxtEndText.MaxLength = 0;
            this.ptxtEndText.Name = "ptxtEndText";
            this.ptxtEndText.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtEndText.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtEndText.Size = new System.Drawing.Size(637, 88);
            this.ptxtEndText.TabIndex = 1054;
            this.ptxtEndText.TypeCode = 0;
            this.ptxtEndText.UseParentFont = true;
            // 
            // TabPageExternalDocuments
            // 
            this.TabPageExternalDocuments.Controls.Add(this.panelControl7);
            this.TabPageExternalDocuments.Name = "TabPageExternalDocuments";
            this.TabPageExternalDocuments.Size = new System.Drawing.Size(654, 258);
            this.TabPageExternalDocuments.Text = "ext. Dokumente";
            // 
            // panelControl7
            // 
            this.panelControl7.Controls.Add(this.btnScanner);
            this.panelControl7.Controls.Add(this.btnDelete1);
            this.panelControl7.Controls.Add(this.btnEdit1);
            this.panelControl7.Controls.Add(this.btnNew1);
            this.panelControl7.Controls.Add(this.grdExternalDocuments);
            this.panelControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl7.Location = new System.Drawing.Point(0, 0);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(654, 258);
            this.panelControl7.TabIndex = 1;
            // 
            // btnScanner
            // 
            this.btnScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScanner.Location = new System.Drawing.Point(564, 231);
            this.btnScanner.Name = "btnScanner";
            this.btnScanner.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem12.Text = "Neue Datei von Scanner";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "wahlweise mit Texterkennung (OCR)";
            superToolTip12.Items.Add(toolTipTitleItem12);
            superToolTip12.Items.Add(toolTipItem3);
            this.btnScanner.SuperTip = superToolTip12;
            this.btnScanner.TabIndex = 116;
            this.btnScanner.TabStop = false;
            this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
            // 
            // btnDelete1
            // 
            this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete1.Location = new System.Drawing.Point(620, 231);
            this.btnDelete1.Name = "btnDelete1";
            this.btnDelete1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem13.Text = "Löschen";
            superToolTip13.Items.Add(toolTipTitleItem13);
            this.btnDelete1.SuperTip = superToolTip13;
            this.btnDelete1.TabIndex = 115;
            this.btnDelete1.TabStop = false;
            this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
            // 
            // btnEdit1
            // 
            this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit1.Location = new System.Drawing.Point(592, 231);
            this.btnEdit1.Name = "btnEdit1";
            this.btnEdit1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem14.Text = "Bearbeiten";
            superToolTip14.Items.Add(toolTipTitleItem14);
            this.btnEdit1.SuperTip = superToolTip14;
            this.btnEdit1.TabIndex = 114;
            this.btnEdit1.TabStop = false;
            this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
            // 
            // btnNew1
            // 
            this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew1.Location = new System.Drawing.Point(536, 231);
            this.btnNew1.Name = "btnNew1";
            this.btnNew1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem15.Text = "Neu";
            superToolTip15.Items.Add(toolTipTitleItem15);
            this.btnNew1.SuperTip = superToolTip15;
            this.btnNew1.TabIndex = 113;
            this.btnNew1.TabStop = false;
            this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
            // 
            // grdExternalDocuments
            // 
            this.grdExternalDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdExternalDocuments.Location = new System.Drawing.Point(7, 7);
            this.grdExternalDocuments.MainView = this.GridViewExternal;
            this.grdExternalDocuments.Name = "grdExternalDocuments";
            this.grdExternalDocuments.Size = new System.Drawing.Size(639, 220);
            this.grdExternalDocuments.TabIndex = 11;
            this.grdExternalDocuments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewExternal});
            this.grdExternalDocuments.DoubleClick += new System.EventHandler(this.grdExternalDocuments_DoubleClick);
            // 
            // GridViewExternal
            // 
            this.GridViewExternal.GridControl = this.grdExternalDocuments;
            this.GridViewExternal.Name = "GridViewExternal";
            this.GridViewExternal.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewExternal.OptionsView.ShowBands = false;
            this.GridViewExternal.OptionsView.ShowGroupPanel = false;
            // 
            // TabPageAdditionalAdresses
            // 
            this.TabPageAdditionalAdresses.Controls.Add(this.panelControl9);
            this.TabPageAdditionalAdresses.Name = "TabPageAdditionalAdresses";
            this.TabPageAdditionalAdresses.Size = new System.Drawing.Size(654, 258);
            this.TabPageAdditionalAdresses.Text = "zusätzl. Adressen";
            // 
            // panelControl9
            // 
            this.panelControl9.Controls.Add(this.btnDelete2);
            this.panelControl9.Controls.Add(this.btnEdit2);
            this.panelControl9.Controls.Add(this.btnNew2);
            this.panelControl9.Controls.Add(this.grdAdditionalAdresses);
            this.panelControl9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl9.Location = new System.Drawing.Point(0, 0);
            this.panelControl9.Name = "panelControl9";
            this.panelControl9.Size = new System.Drawing.Size(654, 258);
            this.panelControl9.TabIndex = 1;
            // 
            // btnDelete2
            // 
            this.btnDelete2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete2.Location = new System.Drawing.Point(620, 231);
            this.btnDelete2.Name = "btnDelete2";
            this.btnDelete2.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem16.Text = "Löschen";
            superToolTip16.Items.Add(toolTipTitleItem16);
            this.btnDelete2.SuperTip = superToolTip16;
            this.btnDelete2.TabIndex = 1037;
            this.btnDelete2.TabStop = false;
            this.btnDelete2.Click += new System.EventHandler(this.btnDelete2_Click);
            // 
            // btnEdit2
            // 
            this.btnEdit2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit2.Location = new System.Drawing.Point(592, 231);
            this.btnEdit2.Name = "btnEdit2";
            this.btnEdit2.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem17.Text = "Bearbeiten";
            superToolTip17.Items.Add(toolTipTitleItem17);
            this.btnEdit2.SuperTip = superToolTip17;
            this.btnEdit2.TabIndex = 1036;
            this.btnEdit2.TabStop = false;
            this.btnEdit2.Click += new System.EventHandler(this.btnEdit2_Click);
            // 
            // btnNew2
            // 
            this.btnNew2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew2.Location = new System.Drawing.Point(565, 231);
            this.btnNew2.Name = "btnNew2";
            this.btnNew2.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem18.Text = "Neu";
            superToolTip18.Items.Add(toolTipTitleItem18);
            this.btnNew2.SuperTip = superToolTip18;
            this.btnNew2.TabIndex = 1035;
            this.btnNew2.TabStop = false;
            this.btnNew2.Click += new System.EventHandler(this.btnNew2_Click);
            // 
            // grdAdditionalAdresses
            // 
            this.grdAdditionalAdresses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdAdditionalAdresses.Location = new System.Drawing.Point(7, 7);
            this.grdAdditionalAdresses.MainView = this.GridViewAdditionalAdresses;
            this.grdAdditionalAdresses.Name = "grdAdditionalAdresses";
            this.grdAdditionalAdresses.Size = new System.Drawing.Size(639, 220);
            this.grdAdditionalAdresses.TabIndex = 1033;
            this.grdAdditionalAdresses.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewAdditionalAdresses});
            this.grdAdditionalAdresses.DoubleClick += new System.EventHandler(this.grdAdditionalAdresses_DoubleClick);
            // 
            // GridViewAdditionalAdresses
            // 
            this.GridViewAdditionalAdresses.GridControl = this.grdAdditionalAdresses;
            this.GridViewAdditionalAdresses.Name = "GridViewAdditionalAdresses";
            this.GridViewAdditionalAdresses.OptionsView.ShowBands = false;
            this.GridViewAdditionalAdresses.OptionsView.ShowGroupPanel = false;
            // 
            // gridBandExternal
            // 
            this.gridBandExternal.Name = "gridBandExternal";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // gridBandAdditionalAdresses
            // 
            this.gridBandAdditionalAdresses.Name = "gridBandAdditionalAdresses";
            // 
            // frmDocsMerchandise_Datas
            // 
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(662, 338);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.KeyPreview = true;
            this.Name = "frmDocsMerchandise_Datas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Kopfdaten";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDocsMerchandise_Datas_Closing);
            this.Load += new System.EventHandler(this.frmDocsMerchandise_Datas_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDocsMerchandise_Datas_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocsMerchandise_Datas_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.TabPageRecipient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProductionDetails)).EndInit();
            this.grpProductionDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMeasure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbAttentionTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtZip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalutation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName2.Properties)).EndInit();
            this.TabPageDeliveryAdress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryZip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdDeliveryAdress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryAdress1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryAdress2.Properties)).EndInit();
            this.TabPageDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTermsofPaymentClearText.Properties)).EndInit();
            this.fraDateOfDelivery.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pdatDeliveryDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryWeek.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryYear.Properties)).EndInit();
            this.fraOffer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryTimeInDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbTermsOfPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbTermsOfDelivery.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpConditions)).EndInit();
            this.grpConditions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pdatPaymentDiscountDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatPaymentDiscountDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatPaymentDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatPaymentDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDiscountDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalRebat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfOrder.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfOrder.Properties)).EndInit();
            this.fraInvoice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pdatWorkDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatWorkDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtOrdertext.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSubject.Properties)).EndInit();
            this.TabPageInternal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcmbSourceDocType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbDocSpecification.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTollsAndTaxes)).EndInit();
            this.grpTollsAndTaxes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtToll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreetTaxes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAccountingDatas)).EndInit();
            this.grpAccountingDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSourceIdDoc1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbClerkShortcuts.Properties)).EndInit();
            this.TabPageCalculation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentBonus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pCalcCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkDocsShowRebatInPiecePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargePercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCalculation)).EndInit();
            this.grpCalculation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkNetPricePlusSurcharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSalesPrice.Properties)).EndInit();
            this.TabPageOthers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memSeriesInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkPositionAllowPageBreak.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFreeFields)).EndInit();
            this.grpFreeFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField1.Properties)).EndInit();
            this.TabPageTexts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtStartText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEndText.Properties)).EndInit();
            this.TabPageExternalDocuments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).EndInit();
            this.TabPageAdditionalAdresses.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
            this.panelControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdAdditionalAdresses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewAdditionalAdresses)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
