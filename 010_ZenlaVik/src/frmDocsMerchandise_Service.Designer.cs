using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZenlaVik
{
  /// <summary>
  /// Zusammenfassung für frmDocsMerchandise_Service.
  /// </summary>
  public partial class frmDocsMerchandise_Service : DevExpress.XtraEditors.XtraForm
  {
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();

      this.btnOk = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
      this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
      this.btnShowAlternateAdress = new DevExpress.XtraEditors.SimpleButton();
      this.pcbiIdDeliveryCountry = new ZallaFen.Controls.IO.SDCombiBox();
      this.ptxtContactPhone = new ZallaFen.Controls.IO.SDTextBox();
      this.lblContactPhone = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.ptxtDeliveryCity = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtDeliveryZip = new ZallaFen.Controls.IO.SDTextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.ptxtDeliveryStreet = new ZallaFen.Controls.IO.SDTextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.pcmbAttentionTo = new ZallaFen.Controls.IO.SDComboBox();
      this.lblAttentionTo = new System.Windows.Forms.Label();
      this.btnSearchDeliveryAdress = new DevExpress.XtraEditors.SimpleButton();
      this.ptxtIdDeliveryAdress = new ZallaFen.Controls.IO.SDTextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.ptxtDeliveryAdress2 = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtDeliveryAdress1 = new ZallaFen.Controls.IO.SDTextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
      this.pdatTermDate = new ZallaFen.Controls.SDDateTimePicker();
      this.pdatDateOfOrder = new ZallaFen.Controls.SDDateTimePicker();
      this.pcmbIdEmployee = new ZallaFen.Controls.IO.SDComboBox();
      this.lblIdEmployee = new System.Windows.Forms.Label();
      this.ptxtTermTime = new ZallaFen.Controls.IO.SDTextBox();
      this.lblTermTime = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.lblDateOfOrder = new System.Windows.Forms.Label();
      this.lblDescription = new System.Windows.Forms.Label();
      this.ptxtDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
      this.pcbiIdAccounting = new ZallaFen.Controls.IO.SDCombiBox();
      this.pcbiIdKindOfService = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblIdAcounting = new System.Windows.Forms.Label();
      this.lblIdKindOfService = new System.Windows.Forms.Label();
      this.ptxtOrdertext = new ZallaFen.Controls.IO.SDTextBox();
      this.lblOrdertext = new System.Windows.Forms.Label();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
      this.pcbiIdCountry = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblIdCountry = new System.Windows.Forms.Label();
      this.ptxtCity = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtZip = new ZallaFen.Controls.IO.SDTextBox();
      this.lblZipCity = new System.Windows.Forms.Label();
      this.ptxtStreet = new ZallaFen.Controls.IO.SDTextBox();
      this.lblStreet = new System.Windows.Forms.Label();
      this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
      this.ptxtCompanyName2 = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtCompanyName1 = new ZallaFen.Controls.IO.SDTextBox();
      this.lblCompanyName2 = new System.Windows.Forms.Label();
      this.lblCompanyName1 = new System.Windows.Forms.Label();
      this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
      this.lblIdAdress = new System.Windows.Forms.Label();
      this.lblClerkShortcut = new System.Windows.Forms.Label();
      this.pcmbClerkShortcuts = new ZallaFen.Controls.IO.SDComboBox();
      this.lblDocDate = new System.Windows.Forms.Label();
      this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
      this.ptxtDocDate = new ZallaFen.Controls.SDDateTimePicker();
      this.ptxtSubject = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
      this.lblSubject = new System.Windows.Forms.Label();
      this.grpAccountingDatas = new DevExpress.XtraEditors.GroupControl();
      this.pcmbVATSetting = new ZallaFen.Controls.IO.SDCombiBox();
      this.pcbiAccount = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblAccount = new System.Windows.Forms.Label();
      this.lblVAT1 = new System.Windows.Forms.Label();
      this.grpConditions = new DevExpress.XtraEditors.GroupControl();
      this.label10 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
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
      this.label7 = new System.Windows.Forms.Label();
      this.pcmbTermsOfPayment = new ZallaFen.Controls.IO.SDComboBox();
      this.txtTermsofPaymentClearText = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
      this.memSeriesInfo = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
      this.btnTemplateDefinition = new DevExpress.XtraEditors.SimpleButton();
      this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
      this.lblIdPriceList = new DevExpress.XtraEditors.LabelControl();
      this.pcbiIdPriceList = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblCurrencyRate = new DevExpress.XtraEditors.LabelControl();
      this.pCalcCurrencyRate = new ZallaFen.Controls.IO.SDCalcEdit();
      this.pchkMerchandiseArticle = new ZallaFen.Controls.IO.SDCheckBox();
      this.lblSurchargePercent = new DevExpress.XtraEditors.LabelControl();
      this.ptxtSurchargePercent = new ZallaFen.Controls.IO.SDCalcEdit();
      this.grpCalculation = new DevExpress.XtraEditors.GroupControl();
      this.chkNetPricePlusSurcharge = new ZallaFen.Controls.IO.SDCheckBox();
      this.chkSalesPrice = new ZallaFen.Controls.IO.SDCheckBox();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.btnNewObject = new DevExpress.XtraEditors.SimpleButton();
      this.btnShowObject = new DevExpress.XtraEditors.SimpleButton();
      this.txtObjectInfo2 = new ZallaFen.Controls.IO.SDTextBox();
      this.txtObjectInfo1 = new ZallaFen.Controls.IO.SDTextBox();
      this.btnSearchObjectDetails = new DevExpress.XtraEditors.SimpleButton();
      this.lblObjectDetail = new System.Windows.Forms.Label();
      this.ptxtLine = new ZallaFen.Controls.IO.SDTextBox();
      this.lblIdObject = new System.Windows.Forms.Label();
      this.btnSearchObject = new DevExpress.XtraEditors.SimpleButton();
      this.ptxtIdObject = new ZallaFen.Controls.IO.SDTextBox();
      this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
      this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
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
      this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
      this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
      this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
      this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
      this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
      this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
      this.TabPageCalculation = new DevExpress.XtraTab.XtraTabPage();
      this.TabPageOthers = new DevExpress.XtraTab.XtraTabPage();
      this.TabPageTexts = new DevExpress.XtraTab.XtraTabPage();
      this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
      this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
      this.ptxtStartText = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
      this.label9 = new System.Windows.Forms.Label();
      this.lblEndText = new System.Windows.Forms.Label();
      this.ptxtEndText = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
      this.TabPageExternal = new DevExpress.XtraTab.XtraTabPage();
      this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
      this.btnScanner = new DevExpress.XtraEditors.SimpleButton();
      this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
      this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
      this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
      this.grdExternalDocuments = new DevExpress.XtraGrid.GridControl();
      this.GridViewExternal = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
      this.TabPageAdditionalAdresses = new DevExpress.XtraTab.XtraTabPage();
      this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
      this.btnDelete2 = new DevExpress.XtraEditors.SimpleButton();
      this.btnEdit2 = new DevExpress.XtraEditors.SimpleButton();
      this.btnNew2 = new DevExpress.XtraEditors.SimpleButton();
      this.grdAdditionalAdresses = new DevExpress.XtraGrid.GridControl();
      this.GridViewAdditionalAdresses = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
      this.gridBandExternal = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.gridBandAdditionalAdresses = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
      this.panelControl3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtContactPhone.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryCity.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryZip.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryStreet.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbAttentionTo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtIdDeliveryAdress.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryAdress2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryAdress1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
      this.panelControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pdatTermDate.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pdatTermDate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfOrder.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfOrder.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbIdEmployee.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtTermTime.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtOrdertext.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCity.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtZip.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtStreet.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbClerkShortcuts.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
      this.panelControl4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSubject.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpAccountingDatas)).BeginInit();
      this.grpAccountingDatas.SuspendLayout();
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
      ((System.ComponentModel.ISupportInitialize)(this.pcmbTermsOfPayment.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtTermsofPaymentClearText.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.memSeriesInfo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
      this.panelControl5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pCalcCurrencyRate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pchkMerchandiseArticle.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargePercent.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpCalculation)).BeginInit();
      this.grpCalculation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkNetPricePlusSurcharge.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSalesPrice.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtObjectInfo2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtObjectInfo1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtLine.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtIdObject.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
      this.panelControl6.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
      this.panelControl7.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pchkPositionAllowPageBreak.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpFreeFields)).BeginInit();
      this.grpFreeFields.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField5.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField4.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField3.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
      this.xtraTabControl1.SuspendLayout();
      this.xtraTabPage1.SuspendLayout();
      this.xtraTabPage3.SuspendLayout();
      this.xtraTabPage4.SuspendLayout();
      this.xtraTabPage2.SuspendLayout();
      this.xtraTabPage5.SuspendLayout();
      this.TabPageCalculation.SuspendLayout();
      this.TabPageOthers.SuspendLayout();
      this.TabPageTexts.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
      this.panelControl8.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
      this.splitContainerControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtStartText.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtEndText.Properties)).BeginInit();
      this.TabPageExternal.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).BeginInit();
      this.panelControl9.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).BeginInit();
      this.TabPageAdditionalAdresses.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).BeginInit();
      this.panelControl10.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdAdditionalAdresses)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.GridViewAdditionalAdresses)).BeginInit();
      this.SuspendLayout();
      //
      // btnOk
      //
      this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOk.Location = new System.Drawing.Point(609, 276);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(40, 40);
      this.btnOk.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnOk.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Übernehmen" });
      this.btnOk.TabIndex = 998;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      //
      // btnCancel
      //
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(655, 276);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(40, 40);
      this.btnCancel.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnCancel.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Abbrechen" });
      this.btnCancel.TabIndex = 999;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      //
      // panelControl3
      //
      this.panelControl3.Controls.Add(this.btnShowAlternateAdress);
      this.panelControl3.Controls.Add(this.pcbiIdDeliveryCountry);
      this.panelControl3.Controls.Add(this.ptxtContactPhone);
      this.panelControl3.Controls.Add(this.lblContactPhone);
      this.panelControl3.Controls.Add(this.label3);
      this.panelControl3.Controls.Add(this.ptxtDeliveryCity);
      this.panelControl3.Controls.Add(this.ptxtDeliveryZip);
      this.panelControl3.Controls.Add(this.label4);
      this.panelControl3.Controls.Add(this.ptxtDeliveryStreet);
      this.panelControl3.Controls.Add(this.label5);
      this.panelControl3.Controls.Add(this.pcmbAttentionTo);
      this.panelControl3.Controls.Add(this.lblAttentionTo);
      this.panelControl3.Controls.Add(this.btnSearchDeliveryAdress);
      this.panelControl3.Controls.Add(this.ptxtIdDeliveryAdress);
      this.panelControl3.Controls.Add(this.label6);
      this.panelControl3.Controls.Add(this.ptxtDeliveryAdress2);
      this.panelControl3.Controls.Add(this.ptxtDeliveryAdress1);
      this.panelControl3.Controls.Add(this.label1);
      this.panelControl3.Controls.Add(this.label2);
      this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl3.Location = new System.Drawing.Point(0, 0);
      this.panelControl3.Name = "panelControl3";
      this.panelControl3.Size = new System.Drawing.Size(696, 244);
      this.panelControl3.TabIndex = 2;
      //
      // btnShowAlternateAdress
      //
      this.btnShowAlternateAdress.Location = new System.Drawing.Point(156, 29);
      this.btnShowAlternateAdress.Name = "btnShowAlternateAdress";
      this.btnShowAlternateAdress.Size = new System.Drawing.Size(20, 20);
      this.btnShowAlternateAdress.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnShowAlternateAdress.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Adresse anzeigen" });
      this.btnShowAlternateAdress.TabIndex = 1028;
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
      this.pcbiIdDeliveryCountry.Location = new System.Drawing.Point(252, 119);
      this.pcbiIdDeliveryCountry.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdDeliveryCountry.Modified = false;
      this.pcbiIdDeliveryCountry.Name = "pcbiIdDeliveryCountry";
      this.pcbiIdDeliveryCountry.ReadOnly = false;
      this.pcbiIdDeliveryCountry.Size = new System.Drawing.Size(234, 24);
      this.pcbiIdDeliveryCountry.SizeCombo = ((ushort)(80));
      this.pcbiIdDeliveryCountry.TabIndex = 53;
      this.pcbiIdDeliveryCountry.UseParentFont = true;
      this.pcbiIdDeliveryCountry.ValueMember = "";
      //
      // ptxtContactPhone
      //
      this.ptxtContactPhone.DataField = "ContactPhone";
      this.ptxtContactPhone.Location = new System.Drawing.Point(252, 167);
      this.ptxtContactPhone.MaxLength = 30;
      this.ptxtContactPhone.Name = "ptxtContactPhone";
      this.ptxtContactPhone.Properties.MaxLength = 30;
      this.ptxtContactPhone.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtContactPhone.Size = new System.Drawing.Size(234, 20);
      this.ptxtContactPhone.TabIndex = 55;
      this.ptxtContactPhone.TypeCode = 0;
      this.ptxtContactPhone.UseParentFont = true;
      //
      // lblContactPhone
      //
      this.lblContactPhone.Location = new System.Drawing.Point(254, 147);
      this.lblContactPhone.Name = "lblContactPhone";
      this.lblContactPhone.Size = new System.Drawing.Size(98, 17);
      this.lblContactPhone.TabIndex = 56;
      this.lblContactPhone.Text = "Telefon";
      this.lblContactPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // label3
      //
      this.label3.Location = new System.Drawing.Point(254, 101);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(130, 17);
      this.label3.TabIndex = 54;
      this.label3.Text = "Land";
      //
      // ptxtDeliveryCity
      //
      this.ptxtDeliveryCity.DataField = "DeliveryCity";
      this.ptxtDeliveryCity.Location = new System.Drawing.Point(304, 75);
      this.ptxtDeliveryCity.MaxLength = 0;
      this.ptxtDeliveryCity.Name = "ptxtDeliveryCity";
      this.ptxtDeliveryCity.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtDeliveryCity.Size = new System.Drawing.Size(182, 20);
      this.ptxtDeliveryCity.TabIndex = 52;
      this.ptxtDeliveryCity.TypeCode = 0;
      this.ptxtDeliveryCity.UseParentFont = true;
      //
      // ptxtDeliveryZip
      //
      this.ptxtDeliveryZip.DataField = "DeliveryZip";
      this.ptxtDeliveryZip.Location = new System.Drawing.Point(252, 75);
      this.ptxtDeliveryZip.MaxLength = 0;
      this.ptxtDeliveryZip.Name = "ptxtDeliveryZip";
      this.ptxtDeliveryZip.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtDeliveryZip.Size = new System.Drawing.Size(51, 20);
      this.ptxtDeliveryZip.TabIndex = 49;
      this.ptxtDeliveryZip.TypeCode = 0;
      this.ptxtDeliveryZip.UseParentFont = true;
      //
      // label4
      //
      this.label4.Location = new System.Drawing.Point(254, 58);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(130, 17);
      this.label4.TabIndex = 51;
      this.label4.Text = "Plz/Ort";
      //
      // ptxtDeliveryStreet
      //
      this.ptxtDeliveryStreet.DataField = "DeliveryStreet";
      this.ptxtDeliveryStreet.Location = new System.Drawing.Point(252, 29);
      this.ptxtDeliveryStreet.MaxLength = 0;
      this.ptxtDeliveryStreet.Name = "ptxtDeliveryStreet";
      this.ptxtDeliveryStreet.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtDeliveryStreet.Size = new System.Drawing.Size(234, 20);
      this.ptxtDeliveryStreet.TabIndex = 48;
      this.ptxtDeliveryStreet.TypeCode = 0;
      this.ptxtDeliveryStreet.UseParentFont = true;
      //
      // label5
      //
      this.label5.Location = new System.Drawing.Point(254, 12);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(92, 17);
      this.label5.TabIndex = 50;
      this.label5.Text = "Strasse";
      //
      // pcmbAttentionTo
      //
      this.pcmbAttentionTo.DataField = "AttentionTo";
      this.pcmbAttentionTo.DataSource = null;
      this.pcmbAttentionTo.DisplayMember = "";
      this.pcmbAttentionTo.EditValueAsSelected = false;
      this.pcmbAttentionTo.Location = new System.Drawing.Point(12, 167);
      this.pcmbAttentionTo.MaxLength = 60;
      this.pcmbAttentionTo.Name = "pcmbAttentionTo";
      this.pcmbAttentionTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.pcmbAttentionTo.Properties.MaxLength = 60;
      this.pcmbAttentionTo.ReadOnly = false;
      this.pcmbAttentionTo.Size = new System.Drawing.Size(205, 20);
      this.pcmbAttentionTo.TabIndex = 45;
      this.pcmbAttentionTo.TypeCode = 0;
      this.pcmbAttentionTo.UseParentFont = true;
      this.pcmbAttentionTo.ValueMember = "";
      this.pcmbAttentionTo.SelectedIndexChanged += new System.EventHandler(this.pcmbAttentionTo_SelectedIndexChanged);
      //
      // lblAttentionTo
      //
      this.lblAttentionTo.Location = new System.Drawing.Point(9, 147);
      this.lblAttentionTo.Name = "lblAttentionTo";
      this.lblAttentionTo.Size = new System.Drawing.Size(126, 17);
      this.lblAttentionTo.TabIndex = 47;
      this.lblAttentionTo.Text = "Ansprechpartner";
      //
      // btnSearchDeliveryAdress
      //
      this.btnSearchDeliveryAdress.Location = new System.Drawing.Point(130, 29);
      this.btnSearchDeliveryAdress.Name = "btnSearchDeliveryAdress";
      this.btnSearchDeliveryAdress.Size = new System.Drawing.Size(20, 20);
      this.btnSearchDeliveryAdress.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnSearchDeliveryAdress.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Adresse suchen" });
      this.btnSearchDeliveryAdress.TabIndex = 42;
      this.btnSearchDeliveryAdress.TabStop = false;
      this.btnSearchDeliveryAdress.Text = "...";
      this.btnSearchDeliveryAdress.Click += new System.EventHandler(this.btnSearchDeliveryAdress_Click);
      //
      // ptxtIdDeliveryAdress
      //
      this.ptxtIdDeliveryAdress.DataField = "IdDeliveryAdress";
      this.ptxtIdDeliveryAdress.Location = new System.Drawing.Point(12, 29);
      this.ptxtIdDeliveryAdress.MaxLength = 0;
      this.ptxtIdDeliveryAdress.Name = "ptxtIdDeliveryAdress";
      this.ptxtIdDeliveryAdress.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtIdDeliveryAdress.Size = new System.Drawing.Size(112, 20);
      this.ptxtIdDeliveryAdress.TabIndex = 39;
      this.ptxtIdDeliveryAdress.TypeCode = 0;
      this.ptxtIdDeliveryAdress.UseParentFont = true;
      this.ptxtIdDeliveryAdress.TextChanged += new System.EventHandler(this.ptxtIdDeliveryAdress_TextChanged);
      this.ptxtIdDeliveryAdress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ptxtIdDeliveryAdress_KeyPress);
      this.ptxtIdDeliveryAdress.Leave += new System.EventHandler(this.ptxtIdDeliveryAdress_Leave);
      //
      // label6
      //
      this.label6.Location = new System.Drawing.Point(9, 12);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(130, 17);
      this.label6.TabIndex = 46;
      this.label6.Text = "Adresse";
      //
      // ptxtDeliveryAdress2
      //
      this.ptxtDeliveryAdress2.DataField = "DeliveryAdress2";
      this.ptxtDeliveryAdress2.Location = new System.Drawing.Point(12, 121);
      this.ptxtDeliveryAdress2.MaxLength = 0;
      this.ptxtDeliveryAdress2.Name = "ptxtDeliveryAdress2";
      this.ptxtDeliveryAdress2.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtDeliveryAdress2.Size = new System.Drawing.Size(205, 20);
      this.ptxtDeliveryAdress2.TabIndex = 44;
      this.ptxtDeliveryAdress2.TypeCode = 0;
      this.ptxtDeliveryAdress2.UseParentFont = true;
      //
      // ptxtDeliveryAdress1
      //
      this.ptxtDeliveryAdress1.DataField = "DeliveryAdress1";
      this.ptxtDeliveryAdress1.Location = new System.Drawing.Point(12, 75);
      this.ptxtDeliveryAdress1.MaxLength = 0;
      this.ptxtDeliveryAdress1.Name = "ptxtDeliveryAdress1";
      this.ptxtDeliveryAdress1.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtDeliveryAdress1.Size = new System.Drawing.Size(205, 20);
      this.ptxtDeliveryAdress1.TabIndex = 43;
      this.ptxtDeliveryAdress1.TypeCode = 0;
      this.ptxtDeliveryAdress1.UseParentFont = true;
      //
      // label1
      //
      this.label1.Location = new System.Drawing.Point(9, 101);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(130, 17);
      this.label1.TabIndex = 41;
      this.label1.Text = "Name 2";
      //
      // label2
      //
      this.label2.Location = new System.Drawing.Point(9, 58);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(130, 17);
      this.label2.TabIndex = 40;
      this.label2.Text = "Name 1";
      //
      // panelControl2
      //
      this.panelControl2.Controls.Add(this.pdatTermDate);
      this.panelControl2.Controls.Add(this.pdatDateOfOrder);
      this.panelControl2.Controls.Add(this.pcmbIdEmployee);
      this.panelControl2.Controls.Add(this.lblIdEmployee);
      this.panelControl2.Controls.Add(this.ptxtTermTime);
      this.panelControl2.Controls.Add(this.lblTermTime);
      this.panelControl2.Controls.Add(this.label8);
      this.panelControl2.Controls.Add(this.lblDateOfOrder);
      this.panelControl2.Controls.Add(this.lblDescription);
      this.panelControl2.Controls.Add(this.ptxtDescription);
      this.panelControl2.Controls.Add(this.pcbiIdAccounting);
      this.panelControl2.Controls.Add(this.pcbiIdKindOfService);
      this.panelControl2.Controls.Add(this.lblIdAcounting);
      this.panelControl2.Controls.Add(this.lblIdKindOfService);
      this.panelControl2.Controls.Add(this.ptxtOrdertext);
      this.panelControl2.Controls.Add(this.lblOrdertext);
      this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl2.Location = new System.Drawing.Point(0, 0);
      this.panelControl2.Name = "panelControl2";
      this.panelControl2.Size = new System.Drawing.Size(696, 244);
      this.panelControl2.TabIndex = 1;
      // 
      // pdatTermDate
      // 
      this.pdatTermDate.DataField = "TermDate";
      this.pdatTermDate.EditValue = new System.DateTime(((long)(0)));
      this.pdatTermDate.Location = new System.Drawing.Point(279, 75);
      this.pdatTermDate.Modified = true;
      this.pdatTermDate.Name = "pdatTermDate";
      this.pdatTermDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.pdatTermDate.Properties.NullDate = new System.DateTime(((long)(0)));
      this.pdatTermDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
      this.pdatTermDate.ReadOnly = false;
      this.pdatTermDate.Size = new System.Drawing.Size(101, 20);
      this.pdatTermDate.TabIndex = 60;
      this.pdatTermDate.UseParentFont = true;
      // 
      // pdatDateOfOrder
      // 
      this.pdatDateOfOrder.DataField = "DateOfOrder";
      this.pdatDateOfOrder.EditValue = new System.DateTime(((long)(0)));
      this.pdatDateOfOrder.Location = new System.Drawing.Point(279, 30);
      this.pdatDateOfOrder.Modified = true;
      this.pdatDateOfOrder.Name = "pdatDateOfOrder";
      this.pdatDateOfOrder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.pdatDateOfOrder.Properties.NullDate = new System.DateTime(((long)(0)));
      this.pdatDateOfOrder.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
      this.pdatDateOfOrder.ReadOnly = false;
      this.pdatDateOfOrder.Size = new System.Drawing.Size(101, 20);
      this.pdatDateOfOrder.TabIndex = 1016;
      this.pdatDateOfOrder.UseParentFont = true;
      // 
      // pcmbIdEmployee
      // 
      this.pcmbIdEmployee.DataField = "IdEmployee";
      this.pcmbIdEmployee.DataSource = null;
      this.pcmbIdEmployee.DisplayMember = "";
      this.pcmbIdEmployee.EditValueAsSelected = false;
      this.pcmbIdEmployee.Location = new System.Drawing.Point(279, 126);
      this.pcmbIdEmployee.MaxLength = 0;
      this.pcmbIdEmployee.Name = "pcmbIdEmployee";
      this.pcmbIdEmployee.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.pcmbIdEmployee.ReadOnly = false;
      this.pcmbIdEmployee.Size = new System.Drawing.Size(180, 20);
      this.pcmbIdEmployee.TabIndex = 64;
      this.pcmbIdEmployee.TypeCode = 0;
      this.pcmbIdEmployee.UseParentFont = true;
      this.pcmbIdEmployee.ValueMember = "";
      // 
      // lblIdEmployee
      // 
      this.lblIdEmployee.Location = new System.Drawing.Point(282, 104);
      this.lblIdEmployee.Name = "lblIdEmployee";
      this.lblIdEmployee.Size = new System.Drawing.Size(146, 17);
      this.lblIdEmployee.TabIndex = 1015;
      this.lblIdEmployee.Text = "Monteur";
      this.lblIdEmployee.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // ptxtTermTime
      // 
      this.ptxtTermTime.DataField = "TermTime";
      this.ptxtTermTime.Location = new System.Drawing.Point(395, 75);
      this.ptxtTermTime.MaxLength = 0;
      this.ptxtTermTime.Name = "ptxtTermTime";
      this.ptxtTermTime.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtTermTime.Size = new System.Drawing.Size(64, 20);
      this.ptxtTermTime.TabIndex = 62;
      this.ptxtTermTime.TypeCode = 0;
      this.ptxtTermTime.UseParentFont = true;
      // 
      // lblTermTime
      // 
      this.lblTermTime.Location = new System.Drawing.Point(392, 54);
      this.lblTermTime.Name = "lblTermTime";
      this.lblTermTime.Size = new System.Drawing.Size(127, 17);
      this.lblTermTime.TabIndex = 1013;
      this.lblTermTime.Text = "Uhrzeit";
      this.lblTermTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(276, 53);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(104, 17);
      this.label8.TabIndex = 1011;
      this.label8.Text = "Montagedatum";
      this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblDateOfOrder
      // 
      this.lblDateOfOrder.Location = new System.Drawing.Point(276, 10);
      this.lblDateOfOrder.Name = "lblDateOfOrder";
      this.lblDateOfOrder.Size = new System.Drawing.Size(200, 17);
      this.lblDateOfOrder.TabIndex = 1008;
      this.lblDateOfOrder.Text = "Bestelldatum";
      this.lblDateOfOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblDescription
      // 
      this.lblDescription.Location = new System.Drawing.Point(9, 155);
      this.lblDescription.Name = "lblDescription";
      this.lblDescription.Size = new System.Drawing.Size(193, 17);
      this.lblDescription.TabIndex = 57;
      this.lblDescription.Text = "Arbeitsanweisung";
      this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ptxtDescription
      // 
      this.ptxtDescription.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
      this.ptxtDescription.AutoScrollBar = true;
      this.ptxtDescription.DataField = "Description";
      this.ptxtDescription.Location = new System.Drawing.Point(7, 177);
      this.ptxtDescription.MaxLength = 0;
      this.ptxtDescription.Name = "ptxtDescription";
      this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.ptxtDescription.Size = new System.Drawing.Size(591, 54);
      this.ptxtDescription.TabIndex = 70;
      this.ptxtDescription.TypeCode = 0;
      this.ptxtDescription.UseParentFont = true;
      this.ptxtDescription.Enter += new System.EventHandler(this.ptxtDescription_Enter);
      this.ptxtDescription.Leave += new System.EventHandler(this.ptxtDescription_Leave);
      // 
      // pcbiIdAccounting
      // 
      this.pcbiIdAccounting.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pcbiIdAccounting.Appearance.Options.UseBackColor = true;
      this.pcbiIdAccounting.DataField = "IdAccounting";
      this.pcbiIdAccounting.DataSource = null;
      this.pcbiIdAccounting.DisplayMember = "";
      this.pcbiIdAccounting.Location = new System.Drawing.Point(5, 126);
      this.pcbiIdAccounting.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdAccounting.Modified = false;
      this.pcbiIdAccounting.Name = "pcbiIdAccounting";
      this.pcbiIdAccounting.ReadOnly = false;
      this.pcbiIdAccounting.Size = new System.Drawing.Size(234, 24);
      this.pcbiIdAccounting.SizeCombo = ((ushort)(80));
      this.pcbiIdAccounting.TabIndex = 56;
      this.pcbiIdAccounting.UseParentFont = true;
      this.pcbiIdAccounting.ValueMember = "";
      // 
      // pcbiIdKindOfService
      // 
      this.pcbiIdKindOfService.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pcbiIdKindOfService.Appearance.Options.UseBackColor = true;
      this.pcbiIdKindOfService.DataField = "IdKindOfService";
      this.pcbiIdKindOfService.DataSource = null;
      this.pcbiIdKindOfService.DisplayMember = "";
      this.pcbiIdKindOfService.Location = new System.Drawing.Point(5, 75);
      this.pcbiIdKindOfService.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdKindOfService.Modified = false;
      this.pcbiIdKindOfService.Name = "pcbiIdKindOfService";
      this.pcbiIdKindOfService.ReadOnly = false;
      this.pcbiIdKindOfService.Size = new System.Drawing.Size(234, 24);
      this.pcbiIdKindOfService.SizeCombo = ((ushort)(80));
      this.pcbiIdKindOfService.TabIndex = 55;
      this.pcbiIdKindOfService.UseParentFont = true;
      this.pcbiIdKindOfService.ValueMember = "";
      // 
      // lblIdAcounting
      // 
      this.lblIdAcounting.Location = new System.Drawing.Point(5, 104);
      this.lblIdAcounting.Name = "lblIdAcounting";
      this.lblIdAcounting.Size = new System.Drawing.Size(96, 17);
      this.lblIdAcounting.TabIndex = 54;
      this.lblIdAcounting.Text = "Berechnung";
      this.lblIdAcounting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblIdKindOfService
      // 
      this.lblIdKindOfService.Location = new System.Drawing.Point(5, 56);
      this.lblIdKindOfService.Name = "lblIdKindOfService";
      this.lblIdKindOfService.Size = new System.Drawing.Size(175, 17);
      this.lblIdKindOfService.TabIndex = 52;
      this.lblIdKindOfService.Text = "Auftragsart";
      // 
      // ptxtOrdertext
      // 
      this.ptxtOrdertext.DataField = "Ordertext";
      this.ptxtOrdertext.Location = new System.Drawing.Point(5, 30);
      this.ptxtOrdertext.MaxLength = 0;
      this.ptxtOrdertext.Name = "ptxtOrdertext";
      this.ptxtOrdertext.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtOrdertext.Size = new System.Drawing.Size(234, 20);
      this.ptxtOrdertext.TabIndex = 53;
      this.ptxtOrdertext.TypeCode = 0;
      this.ptxtOrdertext.UseParentFont = true;
      // 
      // lblOrdertext
      // 
      this.lblOrdertext.Location = new System.Drawing.Point(5, 10);
      this.lblOrdertext.Name = "lblOrdertext";
      this.lblOrdertext.Size = new System.Drawing.Size(104, 17);
      this.lblOrdertext.TabIndex = 51;
      this.lblOrdertext.Text = "Bestelldaten";
      this.lblOrdertext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelControl1
      //
      this.panelControl1.Controls.Add(this.btnShowAdress);
      this.panelControl1.Controls.Add(this.pcbiIdCountry);
      this.panelControl1.Controls.Add(this.lblIdCountry);
      this.panelControl1.Controls.Add(this.ptxtCity);
      this.panelControl1.Controls.Add(this.ptxtZip);
      this.panelControl1.Controls.Add(this.lblZipCity);
      this.panelControl1.Controls.Add(this.ptxtStreet);
      this.panelControl1.Controls.Add(this.lblStreet);
      this.panelControl1.Controls.Add(this.btnSearchAdress);
      this.panelControl1.Controls.Add(this.ptxtCompanyName2);
      this.panelControl1.Controls.Add(this.ptxtCompanyName1);
      this.panelControl1.Controls.Add(this.lblCompanyName2);
      this.panelControl1.Controls.Add(this.lblCompanyName1);
      this.panelControl1.Controls.Add(this.ptxtIdAdress);
      this.panelControl1.Controls.Add(this.lblIdAdress);
      this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl1.Location = new System.Drawing.Point(0, 0);
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new System.Drawing.Size(696, 244);
      this.panelControl1.TabIndex = 0;
      //
      // btnShowAdress
      //
      this.btnShowAdress.Location = new System.Drawing.Point(156, 31);
      this.btnShowAdress.Name = "btnShowAdress";
      this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
      this.btnShowAdress.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnShowAdress.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Adresse anzeigen" });
      this.btnShowAdress.TabIndex = 1024;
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
      this.pcbiIdCountry.Location = new System.Drawing.Point(285, 124);
      this.pcbiIdCountry.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdCountry.Modified = false;
      this.pcbiIdCountry.Name = "pcbiIdCountry";
      this.pcbiIdCountry.ReadOnly = false;
      this.pcbiIdCountry.Size = new System.Drawing.Size(234, 24);
      this.pcbiIdCountry.SizeCombo = ((ushort)(80));
      this.pcbiIdCountry.TabIndex = 31;
      this.pcbiIdCountry.UseParentFont = true;
      this.pcbiIdCountry.ValueMember = "";
      //
      // lblIdCountry
      //
      this.lblIdCountry.Location = new System.Drawing.Point(287, 105);
      this.lblIdCountry.Name = "lblIdCountry";
      this.lblIdCountry.Size = new System.Drawing.Size(154, 17);
      this.lblIdCountry.TabIndex = 34;
      this.lblIdCountry.Text = "Land";
      //
      // ptxtCity
      //
      this.ptxtCity.DataField = "City";
      this.ptxtCity.Location = new System.Drawing.Point(337, 79);
      this.ptxtCity.MaxLength = 0;
      this.ptxtCity.Name = "ptxtCity";
      this.ptxtCity.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtCity.Size = new System.Drawing.Size(182, 20);
      this.ptxtCity.TabIndex = 30;
      this.ptxtCity.TypeCode = 0;
      this.ptxtCity.UseParentFont = true;
      //
      // ptxtZip
      //
      this.ptxtZip.DataField = "Zip";
      this.ptxtZip.Location = new System.Drawing.Point(285, 79);
      this.ptxtZip.MaxLength = 0;
      this.ptxtZip.Name = "ptxtZip";
      this.ptxtZip.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtZip.Size = new System.Drawing.Size(51, 20);
      this.ptxtZip.TabIndex = 29;
      this.ptxtZip.TypeCode = 0;
      this.ptxtZip.UseParentFont = true;
      //
      // lblZipCity
      //
      this.lblZipCity.Location = new System.Drawing.Point(287, 59);
      this.lblZipCity.Name = "lblZipCity";
      this.lblZipCity.Size = new System.Drawing.Size(147, 17);
      this.lblZipCity.TabIndex = 33;
      this.lblZipCity.Text = "Plz/Ort";
      //
      // ptxtStreet
      //
      this.ptxtStreet.DataField = "Street";
      this.ptxtStreet.Location = new System.Drawing.Point(285, 31);
      this.ptxtStreet.MaxLength = 0;
      this.ptxtStreet.Name = "ptxtStreet";
      this.ptxtStreet.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtStreet.Size = new System.Drawing.Size(234, 20);
      this.ptxtStreet.TabIndex = 28;
      this.ptxtStreet.TypeCode = 0;
      this.ptxtStreet.UseParentFont = true;
      //
      // lblStreet
      //
      this.lblStreet.Location = new System.Drawing.Point(288, 13);
      this.lblStreet.Name = "lblStreet";
      this.lblStreet.Size = new System.Drawing.Size(169, 17);
      this.lblStreet.TabIndex = 32;
      this.lblStreet.Text = "Strasse";
      //
      // btnSearchAdress
      //
      this.btnSearchAdress.Location = new System.Drawing.Point(130, 31);
      this.btnSearchAdress.Name = "btnSearchAdress";
      this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
      this.btnSearchAdress.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnSearchAdress.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Adresse suchen" });
      this.btnSearchAdress.TabIndex = 19;
      this.btnSearchAdress.TabStop = false;
      this.btnSearchAdress.Text = "...";
      this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
      //
      // ptxtCompanyName2
      //
      this.ptxtCompanyName2.DataField = "CompanyName2";
      this.ptxtCompanyName2.Location = new System.Drawing.Point(12, 125);
      this.ptxtCompanyName2.MaxLength = 0;
      this.ptxtCompanyName2.Name = "ptxtCompanyName2";
      this.ptxtCompanyName2.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtCompanyName2.Size = new System.Drawing.Size(242, 20);
      this.ptxtCompanyName2.TabIndex = 21;
      this.ptxtCompanyName2.TypeCode = 0;
      this.ptxtCompanyName2.UseParentFont = true;
      //
      // ptxtCompanyName1
      //
      this.ptxtCompanyName1.DataField = "CompanyName1";
      this.ptxtCompanyName1.Location = new System.Drawing.Point(12, 79);
      this.ptxtCompanyName1.MaxLength = 0;
      this.ptxtCompanyName1.Name = "ptxtCompanyName1";
      this.ptxtCompanyName1.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtCompanyName1.Size = new System.Drawing.Size(242, 20);
      this.ptxtCompanyName1.TabIndex = 20;
      this.ptxtCompanyName1.TypeCode = 0;
      this.ptxtCompanyName1.UseParentFont = true;
      //
      // lblCompanyName2
      //
      this.lblCompanyName2.Location = new System.Drawing.Point(9, 105);
      this.lblCompanyName2.Name = "lblCompanyName2";
      this.lblCompanyName2.Size = new System.Drawing.Size(152, 17);
      this.lblCompanyName2.TabIndex = 23;
      this.lblCompanyName2.Text = "Name 2";
      //
      // lblCompanyName1
      //
      this.lblCompanyName1.Location = new System.Drawing.Point(9, 59);
      this.lblCompanyName1.Name = "lblCompanyName1";
      this.lblCompanyName1.Size = new System.Drawing.Size(199, 17);
      this.lblCompanyName1.TabIndex = 22;
      this.lblCompanyName1.Text = "Name 1";
      //
      // ptxtIdAdress
      //
      this.ptxtIdAdress.DataField = "IdAdress";
      this.ptxtIdAdress.Location = new System.Drawing.Point(12, 31);
      this.ptxtIdAdress.MaxLength = 0;
      this.ptxtIdAdress.Name = "ptxtIdAdress";
      this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtIdAdress.Size = new System.Drawing.Size(112, 20);
      this.ptxtIdAdress.TabIndex = 18;
      this.ptxtIdAdress.TypeCode = 0;
      this.ptxtIdAdress.UseParentFont = true;
      this.ptxtIdAdress.TextChanged += new System.EventHandler(this.ptxtIdAdress_TextChanged);
      this.ptxtIdAdress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ptxtIdAdress_KeyPress);
      this.ptxtIdAdress.Leave += new System.EventHandler(this.ptxtIdAdress_Leave);
      //
      // lblIdAdress
      //
      this.lblIdAdress.Location = new System.Drawing.Point(9, 11);
      this.lblIdAdress.Name = "lblIdAdress";
      this.lblIdAdress.Size = new System.Drawing.Size(167, 17);
      this.lblIdAdress.TabIndex = 17;
      this.lblIdAdress.Text = "Adresse";
      //
      // lblClerkShortcut
      //
      this.lblClerkShortcut.Location = new System.Drawing.Point(269, 114);
      this.lblClerkShortcut.Name = "lblClerkShortcut";
      this.lblClerkShortcut.Size = new System.Drawing.Size(84, 17);
      this.lblClerkShortcut.TabIndex = 1019;
      this.lblClerkShortcut.Text = "Unser Zeichen";
      //
      // pcmbClerkShortcuts
      //
      this.pcmbClerkShortcuts.DataField = "IdClerk";
      this.pcmbClerkShortcuts.DataSource = null;
      this.pcmbClerkShortcuts.DisplayMember = "";
      this.pcmbClerkShortcuts.EditValueAsSelected = false;
      this.pcmbClerkShortcuts.Location = new System.Drawing.Point(265, 134);
      this.pcmbClerkShortcuts.MaxLength = 0;
      this.pcmbClerkShortcuts.Name = "pcmbClerkShortcuts";
      this.pcmbClerkShortcuts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.pcmbClerkShortcuts.ReadOnly = false;
      this.pcmbClerkShortcuts.Size = new System.Drawing.Size(156, 20);
      this.pcmbClerkShortcuts.TabIndex = 1014;
      this.pcmbClerkShortcuts.TypeCode = 0;
      this.pcmbClerkShortcuts.UseParentFont = true;
      this.pcmbClerkShortcuts.ValueMember = "";
      //
      // lblDocDate
      //
      this.lblDocDate.Location = new System.Drawing.Point(427, 107);
      this.lblDocDate.Name = "lblDocDate";
      this.lblDocDate.Size = new System.Drawing.Size(84, 26);
      this.lblDocDate.TabIndex = 1006;
      this.lblDocDate.Text = "Belegdatum";
      this.lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // panelControl4
      //
      this.panelControl4.Controls.Add(this.ptxtDocDate);
      this.panelControl4.Controls.Add(this.ptxtSubject);
      this.panelControl4.Controls.Add(this.lblSubject);
      this.panelControl4.Controls.Add(this.grpAccountingDatas);
      this.panelControl4.Controls.Add(this.grpConditions);
      this.panelControl4.Controls.Add(this.pcmbClerkShortcuts);
      this.panelControl4.Controls.Add(this.lblClerkShortcut);
      this.panelControl4.Controls.Add(this.lblDocDate);
      this.panelControl4.Controls.Add(this.txtTermsofPaymentClearText);
      this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl4.Location = new System.Drawing.Point(0, 0);
      this.panelControl4.Name = "panelControl4";
      this.panelControl4.Size = new System.Drawing.Size(696, 244);
      this.panelControl4.TabIndex = 1020;
      // 
      // ptxtDocDate
      // 
      this.ptxtDocDate.DataField = "DocDate";
      this.ptxtDocDate.EditValue = new System.DateTime(((long)(0)));
      this.ptxtDocDate.Location = new System.Drawing.Point(427, 134);
      this.ptxtDocDate.Modified = true;
      this.ptxtDocDate.Name = "ptxtDocDate";
      this.ptxtDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.ptxtDocDate.Properties.NullDate = new System.DateTime(((long)(0)));
      this.ptxtDocDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
      this.ptxtDocDate.ReadOnly = false;
      this.ptxtDocDate.Size = new System.Drawing.Size(112, 20);
      this.ptxtDocDate.TabIndex = 1063;
      this.ptxtDocDate.UseParentFont = true;
      // 
      // ptxtSubject
      // 
      this.ptxtSubject.AutoScrollBar = true;
      this.ptxtSubject.DataField = "Subject";
      this.ptxtSubject.Location = new System.Drawing.Point(347, 162);
      this.ptxtSubject.MaxLength = 0;
      this.ptxtSubject.Name = "ptxtSubject";
      this.ptxtSubject.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtSubject.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.ptxtSubject.Size = new System.Drawing.Size(344, 48);
      this.ptxtSubject.TabIndex = 1022;
      this.ptxtSubject.TypeCode = 0;
      this.ptxtSubject.UseParentFont = true;
      this.ptxtSubject.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      // 
      // lblSubject
      // 
      this.lblSubject.Location = new System.Drawing.Point(269, 163);
      this.lblSubject.Name = "lblSubject";
      this.lblSubject.Size = new System.Drawing.Size(84, 17);
      this.lblSubject.TabIndex = 1023;
      this.lblSubject.Text = "Betreff";
      // 
      // grpAccountingDatas
      // 
      this.grpAccountingDatas.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      this.grpAccountingDatas.AppearanceCaption.Options.UseFont = true;
      this.grpAccountingDatas.AppearanceCaption.Options.UseTextOptions = true;
      this.grpAccountingDatas.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.grpAccountingDatas.Controls.Add(this.pcmbVATSetting);
      this.grpAccountingDatas.Controls.Add(this.pcbiAccount);
      this.grpAccountingDatas.Controls.Add(this.lblAccount);
      this.grpAccountingDatas.Controls.Add(this.lblVAT1);
      this.grpAccountingDatas.Location = new System.Drawing.Point(257, 5);
      this.grpAccountingDatas.Name = "grpAccountingDatas";
      this.grpAccountingDatas.Size = new System.Drawing.Size(434, 99);
      this.grpAccountingDatas.TabIndex = 1021;
      this.grpAccountingDatas.Text = "FIBU Daten";
      // 
      // pcmbVATSetting
      // 
      this.pcmbVATSetting.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      this.pcmbVATSetting.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pcmbVATSetting.Appearance.Options.UseBackColor = true;
      this.pcmbVATSetting.DataField = "VAT1";
      this.pcmbVATSetting.DataSource = null;
      this.pcmbVATSetting.DisplayMember = "";
      this.pcmbVATSetting.Location = new System.Drawing.Point(72, 28);
      this.pcmbVATSetting.Margin = new System.Windows.Forms.Padding(1);
      this.pcmbVATSetting.Modified = false;
      this.pcmbVATSetting.Name = "pcmbVATSetting";
      this.pcmbVATSetting.ReadOnly = false;
      this.pcmbVATSetting.Size = new System.Drawing.Size(354, 24);
      this.pcmbVATSetting.SizeCombo = ((ushort)(85));
      this.pcmbVATSetting.TabIndex = 1015;
      this.pcmbVATSetting.UseParentFont = true;
      this.pcmbVATSetting.ValueMember = "";
      this.pcmbVATSetting.Text_Changed += new System.EventHandler(this.pcmbVATSetting_Text_Changed);
      // 
      // pcbiAccount
      // 
      this.pcbiAccount.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      this.pcbiAccount.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pcbiAccount.Appearance.Options.UseBackColor = true;
      this.pcbiAccount.DataField = "IdAccount";
      this.pcbiAccount.DataSource = null;
      this.pcbiAccount.DisplayMember = "";
      this.pcbiAccount.Location = new System.Drawing.Point(72, 59);
      this.pcbiAccount.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiAccount.Modified = false;
      this.pcbiAccount.Name = "pcbiAccount";
      this.pcbiAccount.ReadOnly = false;
      this.pcbiAccount.Size = new System.Drawing.Size(354, 24);
      this.pcbiAccount.SizeCombo = ((ushort)(85));
      this.pcbiAccount.TabIndex = 1014;
      this.pcbiAccount.UseParentFont = true;
      this.pcbiAccount.ValueMember = "";
      // 
      // lblAccount
      // 
      this.lblAccount.Location = new System.Drawing.Point(5, 62);
      this.lblAccount.Name = "lblAccount";
      this.lblAccount.Size = new System.Drawing.Size(68, 15);
      this.lblAccount.TabIndex = 1017;
      this.lblAccount.Text = "Konto :";
      // 
      // lblVAT1
      // 
      this.lblVAT1.Location = new System.Drawing.Point(5, 31);
      this.lblVAT1.Name = "lblVAT1";
      this.lblVAT1.Size = new System.Drawing.Size(68, 15);
      this.lblVAT1.TabIndex = 1016;
      this.lblVAT1.Text = "Steuerart :";
      // 
      // grpConditions
      // 
      this.grpConditions.AppearanceCaption.Options.UseFont = true;
      this.grpConditions.AppearanceCaption.Options.UseTextOptions = true;
      this.grpConditions.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.grpConditions.Controls.Add(this.pdatPaymentDiscountDate);
      this.grpConditions.Controls.Add(this.pdatPaymentDate);
      this.grpConditions.Controls.Add(this.ptxtPaymentDays);
      this.grpConditions.Controls.Add(this.ptxtPaymentDiscountDays);
      this.grpConditions.Controls.Add(this.ptxtPaymentDiscount);
      this.grpConditions.Controls.Add(this.ptxtAdditionalRebat);
      this.grpConditions.Controls.Add(this.label10);
      this.grpConditions.Controls.Add(this.label11);
      this.grpConditions.Controls.Add(this.lblPaymentDays);
      this.grpConditions.Controls.Add(this.lblPaymentDiscountDays);
      this.grpConditions.Controls.Add(this.lblPaymentDiscount);
      this.grpConditions.Controls.Add(this.lblAdditionalRebat);
      this.grpConditions.Controls.Add(this.label7);
      this.grpConditions.Controls.Add(this.pcmbTermsOfPayment);
      this.grpConditions.Location = new System.Drawing.Point(9, 5);
      this.grpConditions.Name = "grpConditions";
      this.grpConditions.Size = new System.Drawing.Size(238, 206);
      this.grpConditions.TabIndex = 1020;
      this.grpConditions.Text = "Zahlungskonditionen";
      // 
      // label10
      // 
      this.label10.Location = new System.Drawing.Point(111, 158);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(92, 17);
      this.label10.TabIndex = 1034;
      this.label10.Text = "Skonto-Ziel";
      // 
      // label11
      // 
      this.label11.Location = new System.Drawing.Point(10, 158);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(85, 17);
      this.label11.TabIndex = 1033;
      this.label11.Text = "Netto-Ziel";
      // 
      // pdatPaymentDiscountDate
      // 
      this.pdatPaymentDiscountDate.DataField = "";
      this.pdatPaymentDiscountDate.EditValue = new System.DateTime(((long)(0)));
      this.pdatPaymentDiscountDate.Location = new System.Drawing.Point(112, 176);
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
      this.pdatPaymentDiscountDate.TabIndex = 1032;
      this.pdatPaymentDiscountDate.UseParentFont = true;
      this.pdatPaymentDiscountDate.EditValueChanged += new System.EventHandler(this.pdatPaymentDiscountDate_EditValueChanged);
      // 
      // pdatPaymentDate
      // 
      this.pdatPaymentDate.DataField = "";
      this.pdatPaymentDate.EditValue = new System.DateTime(((long)(0)));
      this.pdatPaymentDate.Location = new System.Drawing.Point(13, 176);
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
      this.pdatPaymentDate.TabIndex = 1031;
      this.pdatPaymentDate.UseParentFont = true;
      this.pdatPaymentDate.EditValueChanged += new System.EventHandler(this.pdatPaymentDate_EditValueChanged);
      // 
      // ptxtPaymentDays
      // 
      this.ptxtPaymentDays.DataField = "PaymentDays";
      this.ptxtPaymentDays.Location = new System.Drawing.Point(13, 91);
      this.ptxtPaymentDays.MaxLength = 0;
      this.ptxtPaymentDays.Name = "ptxtPaymentDays";
      this.ptxtPaymentDays.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.ptxtPaymentDays.Properties.Mask.EditMask = "f0";
      this.ptxtPaymentDays.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.ptxtPaymentDays.Size = new System.Drawing.Size(50, 20);
      this.ptxtPaymentDays.TabIndex = 1027;
      this.ptxtPaymentDays.TypeCode = 0;
      this.ptxtPaymentDays.UseParentFont = true;
      this.ptxtPaymentDays.TextChanged += new System.EventHandler(this.ptxtPaymentDays_TextChanged);
      // 
      // lblPaymentDays
      // 
      this.lblPaymentDays.Location = new System.Drawing.Point(10, 73);
      this.lblPaymentDays.Name = "lblPaymentDays";
      this.lblPaymentDays.Size = new System.Drawing.Size(85, 17);
      this.lblPaymentDays.TabIndex = 1023;
      this.lblPaymentDays.Text = "Netto-Tg.";
      // 
      // lblPaymentDiscountDays
      // 
      this.lblPaymentDiscountDays.Location = new System.Drawing.Point(10, 115);
      this.lblPaymentDiscountDays.Name = "lblPaymentDiscountDays";
      this.lblPaymentDiscountDays.Size = new System.Drawing.Size(94, 17);
      this.lblPaymentDiscountDays.TabIndex = 1024;
      this.lblPaymentDiscountDays.Text = "Skonto-Tg.";
      // 
      // lblPaymentDiscount
      // 
      this.lblPaymentDiscount.Location = new System.Drawing.Point(109, 115);
      this.lblPaymentDiscount.Name = "lblPaymentDiscount";
      this.lblPaymentDiscount.Size = new System.Drawing.Size(87, 17);
      this.lblPaymentDiscount.TabIndex = 1025;
      this.lblPaymentDiscount.Text = "Skonto-%";
      // 
      // ptxtPaymentDiscountDays
      // 
      this.ptxtPaymentDiscountDays.DataField = "PaymentDiscountDays";
      this.ptxtPaymentDiscountDays.Location = new System.Drawing.Point(13, 133);
      this.ptxtPaymentDiscountDays.MaxLength = 0;
      this.ptxtPaymentDiscountDays.Name = "ptxtPaymentDiscountDays";
      this.ptxtPaymentDiscountDays.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.ptxtPaymentDiscountDays.Properties.Mask.EditMask = "f0";
      this.ptxtPaymentDiscountDays.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.ptxtPaymentDiscountDays.Size = new System.Drawing.Size(50, 20);
      this.ptxtPaymentDiscountDays.TabIndex = 1029;
      this.ptxtPaymentDiscountDays.TypeCode = 0;
      this.ptxtPaymentDiscountDays.UseParentFont = true;
      this.ptxtPaymentDiscountDays.TextChanged += new System.EventHandler(this.ptxtPaymentDiscountDays_TextChanged);
      // 
      // ptxtPaymentDiscount
      // 
      this.ptxtPaymentDiscount.DataField = "PaymentDiscount";
      this.ptxtPaymentDiscount.Location = new System.Drawing.Point(112, 133);
      this.ptxtPaymentDiscount.MaxLength = 0;
      this.ptxtPaymentDiscount.Name = "ptxtPaymentDiscount";
      this.ptxtPaymentDiscount.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.ptxtPaymentDiscount.Size = new System.Drawing.Size(50, 20);
      this.ptxtPaymentDiscount.TabIndex = 1030;
      this.ptxtPaymentDiscount.TypeCode = 0;
      this.ptxtPaymentDiscount.UseParentFont = true;
      this.ptxtPaymentDiscount.TextChanged += new System.EventHandler(this.ptxtPaymentDiscount_TextChanged);
      // 
      // lblAdditionalRebat
      // 
      this.lblAdditionalRebat.Location = new System.Drawing.Point(109, 73);
      this.lblAdditionalRebat.Name = "lblAdditionalRebat";
      this.lblAdditionalRebat.Size = new System.Drawing.Size(94, 17);
      this.lblAdditionalRebat.TabIndex = 1026;
      this.lblAdditionalRebat.Text = "Rabatt-%";
      // 
      // ptxtAdditionalRebat
      // 
      this.ptxtAdditionalRebat.DataField = "AdditionalRebat";
      this.ptxtAdditionalRebat.Location = new System.Drawing.Point(112, 91);
      this.ptxtAdditionalRebat.MaxLength = 0;
      this.ptxtAdditionalRebat.Name = "ptxtAdditionalRebat";
      this.ptxtAdditionalRebat.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.ptxtAdditionalRebat.Size = new System.Drawing.Size(50, 20);
      this.ptxtAdditionalRebat.TabIndex = 1028;
      this.ptxtAdditionalRebat.TypeCode = 0;
      this.ptxtAdditionalRebat.UseParentFont = true;
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(10, 27);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(116, 17);
      this.label7.TabIndex = 1019;
      this.label7.Text = "Zahlung";
      // 
      // pcmbTermsOfPayment
      // 
      this.pcmbTermsOfPayment.DataField = "TermsOfPayment";
      this.pcmbTermsOfPayment.DataSource = null;
      this.pcmbTermsOfPayment.DisplayMember = "";
      this.pcmbTermsOfPayment.EditValueAsSelected = false;
      this.pcmbTermsOfPayment.Location = new System.Drawing.Point(13, 47);
      this.pcmbTermsOfPayment.MaxLength = 0;
      this.pcmbTermsOfPayment.Name = "pcmbTermsOfPayment";
      this.pcmbTermsOfPayment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.pcmbTermsOfPayment.ReadOnly = false;
      this.pcmbTermsOfPayment.Size = new System.Drawing.Size(210, 20);
      this.pcmbTermsOfPayment.TabIndex = 1020;
      this.pcmbTermsOfPayment.TypeCode = 0;
      this.pcmbTermsOfPayment.UseParentFont = true;
      this.pcmbTermsOfPayment.ValueMember = "";
      this.pcmbTermsOfPayment.TextChanged += new System.EventHandler(this.pcmbTermsOfPayment_TextChanged);
      // 
      // txtTermsofPaymentClearText
      // 
      this.txtTermsofPaymentClearText.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
      this.txtTermsofPaymentClearText.AutoScrollBar = false;
      this.txtTermsofPaymentClearText.DataField = "";
      this.txtTermsofPaymentClearText.Location = new System.Drawing.Point(10, 217);
      this.txtTermsofPaymentClearText.MaxLength = 0;
      this.txtTermsofPaymentClearText.Name = "txtTermsofPaymentClearText";
      this.txtTermsofPaymentClearText.Properties.NullValuePromptAlwaysVisible = false;
      this.txtTermsofPaymentClearText.Properties.ReadOnly = true;
      this.txtTermsofPaymentClearText.Size = new System.Drawing.Size(681, 22);
      this.txtTermsofPaymentClearText.TabIndex = 1022;
      this.txtTermsofPaymentClearText.TypeCode = 0;
      this.txtTermsofPaymentClearText.UseParentFont = true;
      // 
      // memSeriesInfo
      // 
      this.memSeriesInfo.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
      this.memSeriesInfo.AutoScrollBar = false;
      this.memSeriesInfo.DataField = "";
      this.memSeriesInfo.Location = new System.Drawing.Point(522, 198);
      this.memSeriesInfo.MaxLength = 0;
      this.memSeriesInfo.Name = "memSeriesInfo";
      this.memSeriesInfo.Properties.NullValuePromptAlwaysVisible = false;
      this.memSeriesInfo.Properties.ReadOnly = true;
      this.memSeriesInfo.Size = new System.Drawing.Size(149, 43);
      this.memSeriesInfo.TabIndex = 1062;
      this.memSeriesInfo.TypeCode = 0;
      this.memSeriesInfo.UseParentFont = true;
      // 
      // btnTemplateDefinition
      // 
      this.btnTemplateDefinition.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
      this.btnTemplateDefinition.Appearance.Options.UseFont = true;
      this.btnTemplateDefinition.Location = new System.Drawing.Point(522, 174);
      this.btnTemplateDefinition.Name = "btnTemplateDefinition";
      this.btnTemplateDefinition.Size = new System.Drawing.Size(149, 20);
      this.btnTemplateDefinition.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnTemplateDefinition.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Vorlage Definition" });
      this.btnTemplateDefinition.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { LeftIndent = 6, Text = "In diesem Bereich können Sie die Zeiträume für die automatische Vorlage definieren" });
      this.btnTemplateDefinition.TabIndex = 1024;
      this.btnTemplateDefinition.TabStop = false;
      this.btnTemplateDefinition.Text = "Vorlagendefinition";
      this.btnTemplateDefinition.Click += new System.EventHandler(this.btnTemplateDefinition_Click);
      // 
      // panelControl5
      // 
      this.panelControl5.Controls.Add(this.lblIdPriceList);
      this.panelControl5.Controls.Add(this.pcbiIdPriceList);
      this.panelControl5.Controls.Add(this.lblCurrencyRate);
      this.panelControl5.Controls.Add(this.pCalcCurrencyRate);
      this.panelControl5.Controls.Add(this.pchkMerchandiseArticle);
      this.panelControl5.Controls.Add(this.lblSurchargePercent);
      this.panelControl5.Controls.Add(this.ptxtSurchargePercent);
      this.panelControl5.Controls.Add(this.grpCalculation);
      this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl5.Location = new System.Drawing.Point(0, 0);
      this.panelControl5.Name = "panelControl5";
      this.panelControl5.Size = new System.Drawing.Size(696, 244);
      this.panelControl5.TabIndex = 0;
      // 
      // lblIdPriceList
      // 
      this.lblIdPriceList.Appearance.Options.UseFont = true;
      this.lblIdPriceList.Location = new System.Drawing.Point(266, 32);
      this.lblIdPriceList.Name = "lblIdPriceList";
      this.lblIdPriceList.Size = new System.Drawing.Size(42, 13);
      this.lblIdPriceList.TabIndex = 1024;
      this.lblIdPriceList.Text = "Preisliste";
      // 
      // pcbiIdPriceList
      // 
      this.pcbiIdPriceList.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      this.pcbiIdPriceList.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.pcbiIdPriceList.Appearance.Options.UseBackColor = true;
      this.pcbiIdPriceList.DataField = "IdPriceList";
      this.pcbiIdPriceList.DataSource = null;
      this.pcbiIdPriceList.DisplayMember = "";
      this.pcbiIdPriceList.Location = new System.Drawing.Point(262, 49);
      this.pcbiIdPriceList.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdPriceList.Modified = false;
      this.pcbiIdPriceList.Name = "pcbiIdPriceList";
      this.pcbiIdPriceList.ReadOnly = false;
      this.pcbiIdPriceList.Size = new System.Drawing.Size(335, 24);
      this.pcbiIdPriceList.SizeCombo = ((ushort)(80));
      this.pcbiIdPriceList.TabIndex = 1023;
      this.pcbiIdPriceList.UseParentFont = true;
      this.pcbiIdPriceList.ValueMember = "";
      // 
      // lblCurrencyRate
      // 
      this.lblCurrencyRate.Appearance.Options.UseFont = true;
      this.lblCurrencyRate.Location = new System.Drawing.Point(20, 132);
      this.lblCurrencyRate.Name = "lblCurrencyRate";
      this.lblCurrencyRate.Size = new System.Drawing.Size(92, 13);
      this.lblCurrencyRate.TabIndex = 225;
      this.lblCurrencyRate.Text = "Kurs Zweitwährung";
      // 
      // pCalcCurrencyRate
      // 
      this.pCalcCurrencyRate.DataField = "CurrencyRate";
      this.pCalcCurrencyRate.Location = new System.Drawing.Point(188, 129);
      this.pCalcCurrencyRate.MaxLength = 0;
      this.pCalcCurrencyRate.Name = "pCalcCurrencyRate";
      this.pCalcCurrencyRate.Properties.Appearance.Options.UseTextOptions = true;
      this.pCalcCurrencyRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.pCalcCurrencyRate.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.pCalcCurrencyRate.Size = new System.Drawing.Size(56, 20);
      this.pCalcCurrencyRate.TabIndex = 224;
      this.pCalcCurrencyRate.TypeCode = 0;
      this.pCalcCurrencyRate.UseParentFont = true;
      // 
      // pchkMerchandiseArticle
      // 
      this.pchkMerchandiseArticle.DataField = "DocsShowRebatInPiecePrice";
      this.pchkMerchandiseArticle.Location = new System.Drawing.Point(15, 170);
      this.pchkMerchandiseArticle.Name = "pchkMerchandiseArticle";
      this.pchkMerchandiseArticle.Properties.Caption = " Rabatt im Einzelpreis ausweisen";
      this.pchkMerchandiseArticle.Size = new System.Drawing.Size(229, 19);
      this.pchkMerchandiseArticle.TabIndex = 223;
      this.pchkMerchandiseArticle.UseParentFont = true;
      // 
      // lblSurchargePercent
      // 
      this.lblSurchargePercent.Appearance.Options.UseFont = true;
      this.lblSurchargePercent.Location = new System.Drawing.Point(20, 102);
      this.lblSurchargePercent.Name = "lblSurchargePercent";
      this.lblSurchargePercent.Size = new System.Drawing.Size(61, 13);
      this.lblSurchargePercent.TabIndex = 222;
      this.lblSurchargePercent.Text = "Aufschlag %";
      // 
      // ptxtSurchargePercent
      // 
      this.ptxtSurchargePercent.DataField = "CalcSurchargePercent";
      this.ptxtSurchargePercent.Location = new System.Drawing.Point(188, 99);
      this.ptxtSurchargePercent.MaxLength = 0;
      this.ptxtSurchargePercent.Name = "ptxtSurchargePercent";
      this.ptxtSurchargePercent.Properties.Appearance.Options.UseTextOptions = true;
      this.ptxtSurchargePercent.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.ptxtSurchargePercent.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      this.ptxtSurchargePercent.Size = new System.Drawing.Size(56, 20);
      this.ptxtSurchargePercent.TabIndex = 221;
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
      this.grpCalculation.Location = new System.Drawing.Point(10, 7);
      this.grpCalculation.Name = "grpCalculation";
      this.grpCalculation.Size = new System.Drawing.Size(234, 68);
      this.grpCalculation.TabIndex = 220;
      this.grpCalculation.Text = "Berechnung";
      // 
      // chkNetPricePlusSurcharge
      // 
      this.chkNetPricePlusSurcharge.DataField = "";
      this.chkNetPricePlusSurcharge.Location = new System.Drawing.Point(5, 45);
      this.chkNetPricePlusSurcharge.Name = "chkNetPricePlusSurcharge";
      this.chkNetPricePlusSurcharge.Properties.Caption = "  Netto + Aufschlag";
      this.chkNetPricePlusSurcharge.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.chkNetPricePlusSurcharge.Size = new System.Drawing.Size(224, 19);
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
      this.chkSalesPrice.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.chkSalesPrice.Size = new System.Drawing.Size(224, 19);
      this.chkSalesPrice.TabIndex = 124;
      this.chkSalesPrice.UseParentFont = true;
      this.chkSalesPrice.CheckedChanged += new System.EventHandler(this.chkSalesPrice_CheckedChanged);
      // 
      // groupControl1
      // 
      this.groupControl1.AppearanceCaption.Options.UseFont = true;
      this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
      this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.groupControl1.Controls.Add(this.btnNewObject);
      this.groupControl1.Controls.Add(this.btnShowObject);
      this.groupControl1.Controls.Add(this.txtObjectInfo2);
      this.groupControl1.Controls.Add(this.txtObjectInfo1);
      this.groupControl1.Controls.Add(this.btnSearchObjectDetails);
      this.groupControl1.Controls.Add(this.lblObjectDetail);
      this.groupControl1.Controls.Add(this.ptxtLine);
      this.groupControl1.Controls.Add(this.lblIdObject);
      this.groupControl1.Controls.Add(this.btnSearchObject);
      this.groupControl1.Controls.Add(this.ptxtIdObject);
      this.groupControl1.Location = new System.Drawing.Point(5, 5);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(277, 144);
      this.groupControl1.TabIndex = 1023;
      this.groupControl1.Text = "Objekt\\Anlage";
      // 
      // btnNewObject
      // 
      this.btnNewObject.Location = new System.Drawing.Point(209, 49);
      this.btnNewObject.Name = "btnNewObject";
      this.btnNewObject.Size = new System.Drawing.Size(20, 20);
      this.btnNewObject.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnNewObject.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Neues Objekt anlegen" });
      this.btnNewObject.TabIndex = 1025;
      this.btnNewObject.TabStop = false;
      this.btnNewObject.Click += new System.EventHandler(this.btnNewObject_Click);
      // 
      // btnShowObject
      // 
      this.btnShowObject.Location = new System.Drawing.Point(239, 49);
      this.btnShowObject.Name = "btnShowObject";
      this.btnShowObject.Size = new System.Drawing.Size(20, 20);
      this.btnShowObject.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnShowObject.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Objekt anzeigen" });
      this.btnShowObject.TabIndex = 1024;
      this.btnShowObject.TabStop = false;
      this.btnShowObject.Click += new System.EventHandler(this.btnShowObject_Click);
      // 
      // txtObjectInfo2
      // 
      this.txtObjectInfo2.DataField = "";
      this.txtObjectInfo2.Location = new System.Drawing.Point(16, 110);
      this.txtObjectInfo2.MaxLength = 0;
      this.txtObjectInfo2.Name = "txtObjectInfo2";
      this.txtObjectInfo2.Properties.NullValuePromptAlwaysVisible = false;
      this.txtObjectInfo2.Properties.ReadOnly = true;
      this.txtObjectInfo2.Size = new System.Drawing.Size(243, 20);
      this.txtObjectInfo2.TabIndex = 1023;
      this.txtObjectInfo2.TypeCode = 0;
      this.txtObjectInfo2.UseParentFont = true;
      // 
      // txtObjectInfo1
      // 
      this.txtObjectInfo1.DataField = "";
      this.txtObjectInfo1.Location = new System.Drawing.Point(16, 81);
      this.txtObjectInfo1.MaxLength = 0;
      this.txtObjectInfo1.Name = "txtObjectInfo1";
      this.txtObjectInfo1.Properties.NullValuePromptAlwaysVisible = false;
      this.txtObjectInfo1.Properties.ReadOnly = true;
      this.txtObjectInfo1.Size = new System.Drawing.Size(243, 20);
      this.txtObjectInfo1.TabIndex = 1022;
      this.txtObjectInfo1.TypeCode = 0;
      this.txtObjectInfo1.UseParentFont = true;
      // 
      // btnSearchObjectDetails
      // 
      this.btnSearchObjectDetails.Location = new System.Drawing.Point(183, 49);
      this.btnSearchObjectDetails.Name = "btnSearchObjectDetails";
      this.btnSearchObjectDetails.Size = new System.Drawing.Size(20, 20);
      this.btnSearchObjectDetails.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnSearchObjectDetails.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Teilobjekt suchen" });
      this.btnSearchObjectDetails.TabIndex = 1021;
      this.btnSearchObjectDetails.TabStop = false;
      this.btnSearchObjectDetails.Text = "...";
      this.btnSearchObjectDetails.Click += new System.EventHandler(this.btnSearchObjectDetails_Click);
      // 
      // lblObjectDetail
      // 
      this.lblObjectDetail.Location = new System.Drawing.Point(107, 27);
      this.lblObjectDetail.Name = "lblObjectDetail";
      this.lblObjectDetail.Size = new System.Drawing.Size(138, 19);
      this.lblObjectDetail.TabIndex = 1020;
      this.lblObjectDetail.Text = "Teilobjekt";
      this.lblObjectDetail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ptxtLine
      // 
      this.ptxtLine.DataField = "IdLine";
      this.ptxtLine.Location = new System.Drawing.Point(106, 49);
      this.ptxtLine.MaxLength = 0;
      this.ptxtLine.Name = "ptxtLine";
      this.ptxtLine.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtLine.Size = new System.Drawing.Size(71, 20);
      this.ptxtLine.TabIndex = 1019;
      this.ptxtLine.TypeCode = 0;
      this.ptxtLine.UseParentFont = true;
      // 
      // lblIdObject
      // 
      this.lblIdObject.Location = new System.Drawing.Point(13, 27);
      this.lblIdObject.Name = "lblIdObject";
      this.lblIdObject.Size = new System.Drawing.Size(81, 19);
      this.lblIdObject.TabIndex = 1016;
      this.lblIdObject.Text = "Objekt";
      this.lblIdObject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnSearchObject
      // 
      this.btnSearchObject.Location = new System.Drawing.Point(79, 49);
      this.btnSearchObject.Name = "btnSearchObject";
      this.btnSearchObject.Size = new System.Drawing.Size(20, 20);
      this.btnSearchObject.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnSearchObject.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Objekt suchen" });
      this.btnSearchObject.TabIndex = 1018;
      this.btnSearchObject.TabStop = false;
      this.btnSearchObject.Text = "...";
      this.btnSearchObject.Visible = false;
      this.btnSearchObject.Click += new System.EventHandler(this.btnSearchObject_Click);
      // 
      // ptxtIdObject
      // 
      this.ptxtIdObject.DataField = "IdObject";
      this.ptxtIdObject.Location = new System.Drawing.Point(16, 49);
      this.ptxtIdObject.MaxLength = 0;
      this.ptxtIdObject.Name = "ptxtIdObject";
      this.ptxtIdObject.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtIdObject.Size = new System.Drawing.Size(57, 20);
      this.ptxtIdObject.TabIndex = 68;
      this.ptxtIdObject.TypeCode = 0;
      this.ptxtIdObject.UseParentFont = true;
      //
      // panelControl6
      //
      this.panelControl6.Controls.Add(this.groupControl1);
      this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl6.Location = new System.Drawing.Point(0, 0);
      this.panelControl6.Name = "panelControl6";
      this.panelControl6.Size = new System.Drawing.Size(696, 244);
      this.panelControl6.TabIndex = 1024;
      // 
      // panelControl7
      // 
      this.panelControl7.Controls.Add(this.pchkPositionAllowPageBreak);
      this.panelControl7.Controls.Add(this.memSeriesInfo);
      this.panelControl7.Controls.Add(this.grpFreeFields);
      this.panelControl7.Controls.Add(this.btnTemplateDefinition);
      this.panelControl7.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl7.Location = new System.Drawing.Point(0, 0);
      this.panelControl7.Name = "panelControl7";
      this.panelControl7.Size = new System.Drawing.Size(696, 244);
      this.panelControl7.TabIndex = 0;
      // 
      // pchkPositionAllowPageBreak
      // 
      this.pchkPositionAllowPageBreak.DataField = "PositionAllowPageBreak";
      this.pchkPositionAllowPageBreak.Location = new System.Drawing.Point(17, 184);
      this.pchkPositionAllowPageBreak.Name = "pchkPositionAllowPageBreak";
      this.pchkPositionAllowPageBreak.Properties.Caption = " Seitenumbruch innerhalb der Position erlauben";
      this.pchkPositionAllowPageBreak.Size = new System.Drawing.Size(328, 19);
      this.pchkPositionAllowPageBreak.TabIndex = 1061;
      this.pchkPositionAllowPageBreak.UseParentFont = true;
      // 
      // grpFreeFields
      // 
      this.grpFreeFields.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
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
      this.grpFreeFields.Location = new System.Drawing.Point(9, 5);
      this.grpFreeFields.Name = "grpFreeFields";
      this.grpFreeFields.Size = new System.Drawing.Size(682, 163);
      this.grpFreeFields.TabIndex = 222;
      this.grpFreeFields.Text = "Freie Felder";
      // 
      // lblFreeTextField5
      // 
      this.lblFreeTextField5.Location = new System.Drawing.Point(7, 131);
      this.lblFreeTextField5.Name = "lblFreeTextField5";
      this.lblFreeTextField5.Size = new System.Drawing.Size(158, 18);
      this.lblFreeTextField5.TabIndex = 1059;
      this.lblFreeTextField5.Text = "Freies Feld 5";
      this.lblFreeTextField5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // sdFreeField5
      // 
      this.sdFreeField5.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      this.sdFreeField5.DataField = "FreeTextField5";
      this.sdFreeField5.Location = new System.Drawing.Point(171, 132);
      this.sdFreeField5.MaxLength = 0;
      this.sdFreeField5.Name = "sdFreeField5";
      this.sdFreeField5.Properties.NullValuePromptAlwaysVisible = false;
      this.sdFreeField5.Size = new System.Drawing.Size(494, 20);
      this.sdFreeField5.TabIndex = 1058;
      this.sdFreeField5.TypeCode = 0;
      this.sdFreeField5.UseParentFont = true;
      // 
      // lblFreeTextField4
      // 
      this.lblFreeTextField4.Location = new System.Drawing.Point(7, 106);
      this.lblFreeTextField4.Name = "lblFreeTextField4";
      this.lblFreeTextField4.Size = new System.Drawing.Size(158, 18);
      this.lblFreeTextField4.TabIndex = 1057;
      this.lblFreeTextField4.Text = "Freies Feld 4";
      this.lblFreeTextField4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // sdFreeField4
      // 
      this.sdFreeField4.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      this.sdFreeField4.DataField = "FreeTextField4";
      this.sdFreeField4.Location = new System.Drawing.Point(171, 107);
      this.sdFreeField4.MaxLength = 0;
      this.sdFreeField4.Name = "sdFreeField4";
      this.sdFreeField4.Properties.NullValuePromptAlwaysVisible = false;
      this.sdFreeField4.Size = new System.Drawing.Size(494, 20);
      this.sdFreeField4.TabIndex = 1056;
      this.sdFreeField4.TypeCode = 0;
      this.sdFreeField4.UseParentFont = true;
      // 
      // lblFreeTextField3
      // 
      this.lblFreeTextField3.Location = new System.Drawing.Point(7, 81);
      this.lblFreeTextField3.Name = "lblFreeTextField3";
      this.lblFreeTextField3.Size = new System.Drawing.Size(158, 18);
      this.lblFreeTextField3.TabIndex = 1055;
      this.lblFreeTextField3.Text = "Freies Feld 3";
      this.lblFreeTextField3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // sdFreeField3
      // 
      this.sdFreeField3.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      this.sdFreeField3.DataField = "FreeTextField3";
      this.sdFreeField3.Location = new System.Drawing.Point(171, 82);
      this.sdFreeField3.MaxLength = 0;
      this.sdFreeField3.Name = "sdFreeField3";
      this.sdFreeField3.Properties.NullValuePromptAlwaysVisible = false;
      this.sdFreeField3.Size = new System.Drawing.Size(494, 20);
      this.sdFreeField3.TabIndex = 1054;
      this.sdFreeField3.TypeCode = 0;
      this.sdFreeField3.UseParentFont = true;
      // 
      // lblFreeTextField2
      // 
      this.lblFreeTextField2.Location = new System.Drawing.Point(7, 56);
      this.lblFreeTextField2.Name = "lblFreeTextField2";
      this.lblFreeTextField2.Size = new System.Drawing.Size(158, 18);
      this.lblFreeTextField2.TabIndex = 1053;
      this.lblFreeTextField2.Text = "Freies Feld 2";
      this.lblFreeTextField2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // sdFreeField2
      // 
      this.sdFreeField2.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      this.sdFreeField2.DataField = "FreeTextField2";
      this.sdFreeField2.Location = new System.Drawing.Point(171, 57);
      this.sdFreeField2.MaxLength = 0;
      this.sdFreeField2.Name = "sdFreeField2";
      this.sdFreeField2.Properties.NullValuePromptAlwaysVisible = false;
      this.sdFreeField2.Size = new System.Drawing.Size(494, 20);
      this.sdFreeField2.TabIndex = 1052;
      this.sdFreeField2.TypeCode = 0;
      this.sdFreeField2.UseParentFont = true;
      // 
      // lblFreeTextField1
      // 
      this.lblFreeTextField1.Location = new System.Drawing.Point(7, 31);
      this.lblFreeTextField1.Name = "lblFreeTextField1";
      this.lblFreeTextField1.Size = new System.Drawing.Size(158, 18);
      this.lblFreeTextField1.TabIndex = 1051;
      this.lblFreeTextField1.Text = "Freies Feld 1";
      this.lblFreeTextField1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // sdFreeField1
      // 
      this.sdFreeField1.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
      this.sdFreeField1.DataField = "FreeTextField1";
      this.sdFreeField1.Location = new System.Drawing.Point(171, 32);
      this.sdFreeField1.MaxLength = 0;
      this.sdFreeField1.Name = "sdFreeField1";
      this.sdFreeField1.Properties.NullValuePromptAlwaysVisible = false;
      this.sdFreeField1.Size = new System.Drawing.Size(494, 20);
      this.sdFreeField1.TabIndex = 1050;
      this.sdFreeField1.TypeCode = 0;
      this.sdFreeField1.UseParentFont = true;
      // 
      // xtraTabControl1
      // 
      this.xtraTabControl1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
      this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
      this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
      this.xtraTabControl1.Name = "xtraTabControl1";
      this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
      this.xtraTabControl1.Size = new System.Drawing.Size(703, 273);
      this.xtraTabControl1.TabIndex = 0;
      this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                this.xtraTabPage1,
                this.xtraTabPage3,
                this.xtraTabPage4,
                this.xtraTabPage2,
                this.xtraTabPage5,
                this.TabPageCalculation,
                this.TabPageOthers,
                this.TabPageTexts,
                this.TabPageExternal,
                this.TabPageAdditionalAdresses});
      this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
      // 
      // xtraTabPage1
      // 
      this.xtraTabPage1.Controls.Add(this.panelControl1);
      this.xtraTabPage1.Name = "xtraTabPage1";
      this.xtraTabPage1.Size = new System.Drawing.Size(696, 244);
      this.xtraTabPage1.Text = "Rechnungsanschrift";
      // 
      // xtraTabPage3
      // 
      this.xtraTabPage3.Controls.Add(this.panelControl3);
      this.xtraTabPage3.Name = "xtraTabPage3";
      this.xtraTabPage3.Size = new System.Drawing.Size(696, 244);
      this.xtraTabPage3.Text = "Lieferanschrift";
      // 
      // xtraTabPage4
      // 
      this.xtraTabPage4.Controls.Add(this.panelControl2);
      this.xtraTabPage4.Name = "xtraTabPage4";
      this.xtraTabPage4.Size = new System.Drawing.Size(696, 244);
      this.xtraTabPage4.Text = "Bestelldaten";
      // 
      // xtraTabPage2
      //
      this.xtraTabPage2.Controls.Add(this.panelControl6);
      this.xtraTabPage2.Name = "xtraTabPage2";
      this.xtraTabPage2.Size = new System.Drawing.Size(696, 244);
      this.xtraTabPage2.Text = "Anlage";
      // 
      // xtraTabPage5
      // 
      this.xtraTabPage5.Controls.Add(this.panelControl4);
      this.xtraTabPage5.Name = "xtraTabPage5";
      this.xtraTabPage5.Size = new System.Drawing.Size(696, 244);
      this.xtraTabPage5.Text = "Intern";
      // 
      // TabPageCalculation
      // 
      this.TabPageCalculation.Controls.Add(this.panelControl5);
      this.TabPageCalculation.Name = "TabPageCalculation";
      this.TabPageCalculation.Size = new System.Drawing.Size(696, 244);
      this.TabPageCalculation.Text = "Kalkulation";
      // 
      // TabPageOthers
      // 
      this.TabPageOthers.Controls.Add(this.panelControl7);
      this.TabPageOthers.Name = "TabPageOthers";
      this.TabPageOthers.Size = new System.Drawing.Size(696, 244);
      this.TabPageOthers.Text = "Sonstiges";
      // 
      // TabPageTexts
      // 
      this.TabPageTexts.Controls.Add(this.panelControl8);
      this.TabPageTexts.Name = "TabPageTexts";
      this.TabPageTexts.Size = new System.Drawing.Size(696, 244);
      this.TabPageTexts.Text = "Texte";
      // 
      // panelControl8
      // 
      this.panelControl8.Controls.Add(this.splitContainerControl1);
      this.panelControl8.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl8.Location = new System.Drawing.Point(0, 0);
      this.panelControl8.Name = "panelControl8";
      this.panelControl8.Size = new System.Drawing.Size(696, 244);
      this.panelControl8.TabIndex = 1;
      // 
      // splitContainerControl1
      // 
      this.splitContainerControl1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
      this.splitContainerControl1.Horizontal = false;
      this.splitContainerControl1.Location = new System.Drawing.Point(5, 5);
      this.splitContainerControl1.Name = "splitContainerControl1";
      // 
      // splitContainerControl1.Panel1
      // 
      this.splitContainerControl1.Panel1.Controls.Add(this.ptxtStartText);
      this.splitContainerControl1.Panel1.Controls.Add(this.label9);
      this.splitContainerControl1.Panel1.Text = "Panel1";
      // 
      // splitContainerControl1.Panel2
      // 
      this.splitContainerControl1.Panel2.Controls.Add(this.lblEndText);
      this.splitContainerControl1.Panel2.Controls.Add(this.ptxtEndText);
      this.splitContainerControl1.Panel2.Text = "Panel2";
      this.splitContainerControl1.Size = new System.Drawing.Size(686, 234);
      this.splitContainerControl1.SplitterPosition = 125;
      this.splitContainerControl1.TabIndex = 1059;
      this.splitContainerControl1.Text = "splitContainerControl1";
      // 
      // ptxtStartText
      // 
      this.ptxtStartText.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
      this.ptxtStartText.AutoScrollBar = true;
      this.ptxtStartText.DataField = "StartText";
      this.ptxtStartText.Location = new System.Drawing.Point(3, 32);
      this.ptxtStartText.MaxLength = 0;
      this.ptxtStartText.Name = "ptxtStartText";
      this.ptxtStartText.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtStartText.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.ptxtStartText.Size = new System.Drawing.Size(680, 90);
      this.ptxtStartText.TabIndex = 1052;
      this.ptxtStartText.TypeCode = 0;
      this.ptxtStartText.UseParentFont = true;
      // 
      // label9
      // 
      this.label9.Location = new System.Drawing.Point(4, 8);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(86, 18);
      this.label9.TabIndex = 1057;
      this.label9.Text = "Vorlauftext";
      this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
      this.ptxtEndText.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
      this.ptxtEndText.AutoScrollBar = true;
      this.ptxtEndText.DataField = "EndText";
      this.ptxtEndText.Location = new System.Drawing.Point(3, 25);
      this.ptxtEndText.MaxLength = 0;
      this.ptxtEndText.Name = "ptxtEndText";
      this.ptxtEndText.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtEndText.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.ptxtEndText.Size = new System.Drawing.Size(680, 74);
      this.ptxtEndText.TabIndex = 1054;
      this.ptxtEndText.TypeCode = 0;
      this.ptxtEndText.UseParentFont = true;
      // 
      // TabPageExternal
      // 
      this.TabPageExternal.Controls.Add(this.panelControl9);
      this.TabPageExternal.Name = "TabPageExternal";
      this.TabPageExternal.Size = new System.Drawing.Size(696, 244);
      this.TabPageExternal.Text = "ext. Dokumente";
      // 
      // panelControl9
      // 
      this.panelControl9.Controls.Add(this.btnScanner);
      this.panelControl9.Controls.Add(this.btnDelete1);
      this.panelControl9.Controls.Add(this.btnEdit1);
      this.panelControl9.Controls.Add(this.btnNew1);
      this.panelControl9.Controls.Add(this.grdExternalDocuments);
      this.panelControl9.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl9.Location = new System.Drawing.Point(0, 0);
      this.panelControl9.Name = "panelControl9";
      this.panelControl9.Size = new System.Drawing.Size(696, 244);
      this.panelControl9.TabIndex = 2;
      // 
      // btnScanner
      // 
      this.btnScanner.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
      this.btnScanner.Location = new System.Drawing.Point(606, 217);
      this.btnScanner.Name = "btnScanner";
      this.btnScanner.Size = new System.Drawing.Size(22, 22);
      this.btnScanner.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnScanner.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Neue Datei von Scanner" });
      this.btnScanner.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { LeftIndent = 6, Text = "wahlweise mit Texterkennung (OCR)" });
      this.btnScanner.TabIndex = 116;
      this.btnScanner.TabStop = false;
      this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
      // 
      // btnDelete1
      // 
      this.btnDelete1.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
      this.btnDelete1.Location = new System.Drawing.Point(662, 217);
      this.btnDelete1.Name = "btnDelete1";
      this.btnDelete1.Size = new System.Drawing.Size(22, 22);
      this.btnDelete1.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnDelete1.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Löschen" });
      this.btnDelete1.TabIndex = 115;
      this.btnDelete1.TabStop = false;
      this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
      // 
      // btnEdit1
      // 
      this.btnEdit1.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
      this.btnEdit1.Location = new System.Drawing.Point(634, 217);
      this.btnEdit1.Name = "btnEdit1";
      this.btnEdit1.Size = new System.Drawing.Size(22, 22);
      this.btnEdit1.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnEdit1.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Bearbeiten" });
      this.btnEdit1.TabIndex = 114;
      this.btnEdit1.TabStop = false;
      this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
      // 
      // btnNew1
      // 
      this.btnNew1.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
      this.btnNew1.Location = new System.Drawing.Point(578, 217);
      this.btnNew1.Name = "btnNew1";
      this.btnNew1.Size = new System.Drawing.Size(22, 22);
      this.btnNew1.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnNew1.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Neu" });
      this.btnNew1.TabIndex = 113;
      this.btnNew1.TabStop = false;
      this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
      // 
      // grdExternalDocuments
      // 
      this.grdExternalDocuments.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
      this.grdExternalDocuments.Location = new System.Drawing.Point(7, 7);
      this.grdExternalDocuments.MainView = this.GridViewExternal;
      this.grdExternalDocuments.Name = "grdExternalDocuments";
      this.grdExternalDocuments.Size = new System.Drawing.Size(681, 206);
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
      this.TabPageAdditionalAdresses.Controls.Add(this.panelControl10);
      this.TabPageAdditionalAdresses.Name = "TabPageAdditionalAdresses";
      this.TabPageAdditionalAdresses.Size = new System.Drawing.Size(696, 244);
      this.TabPageAdditionalAdresses.Text = "zusätzl. Adressen";
      // 
      // panelControl10
      // 
      this.panelControl10.Controls.Add(this.btnDelete2);
      this.panelControl10.Controls.Add(this.btnEdit2);
      this.panelControl10.Controls.Add(this.btnNew2);
      this.panelControl10.Controls.Add(this.grdAdditionalAdresses);
      this.panelControl10.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl10.Location = new System.Drawing.Point(0, 0);
      this.panelControl10.Name = "panelControl10";
      this.panelControl10.Size = new System.Drawing.Size(696, 244);
      this.panelControl10.TabIndex = 2;
      // 
      // btnDelete2
      // 
      this.btnDelete2.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
      this.btnDelete2.Location = new System.Drawing.Point(662, 217);
      this.btnDelete2.Name = "btnDelete2";
      this.btnDelete2.Size = new System.Drawing.Size(22, 22);
      this.btnDelete2.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnDelete2.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Löschen" });
      this.btnDelete2.TabIndex = 1036;
      this.btnDelete2.TabStop = false;
      this.btnDelete2.Click += new System.EventHandler(this.btnDelete2_Click);
      // 
      // btnEdit2
      // 
      this.btnEdit2.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
      this.btnEdit2.Location = new System.Drawing.Point(634, 217);
      this.btnEdit2.Name = "btnEdit2";
      this.btnEdit2.Size = new System.Drawing.Size(22, 22);
      this.btnEdit2.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnEdit2.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Bearbeiten" });
      this.btnEdit2.TabIndex = 1035;
      this.btnEdit2.TabStop = false;
      this.btnEdit2.Click += new System.EventHandler(this.btnEdit2_Click);
      // 
      // btnNew2
      // 
      this.btnNew2.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
      this.btnNew2.Location = new System.Drawing.Point(607, 217);
      this.btnNew2.Name = "btnNew2";
      this.btnNew2.Size = new System.Drawing.Size(22, 22);
      this.btnNew2.SuperTip = new DevExpress.Utils.SuperToolTip();
      this.btnNew2.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Neu" });
      this.btnNew2.TabIndex = 1034;
      this.btnNew2.TabStop = false;
      this.btnNew2.Click += new System.EventHandler(this.btnNew2_Click);
      // 
      // grdAdditionalAdresses
      // 
      this.grdAdditionalAdresses.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
      this.grdAdditionalAdresses.Location = new System.Drawing.Point(7, 7);
      this.grdAdditionalAdresses.MainView = this.GridViewAdditionalAdresses;
      this.grdAdditionalAdresses.Name = "grdAdditionalAdresses";
      this.grdAdditionalAdresses.Size = new System.Drawing.Size(681, 206);
      this.grdAdditionalAdresses.TabIndex = 1033;
      this.grdAdditionalAdresses.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.GridViewAdditionalAdresses});
      this.grdAdditionalAdresses.DoubleClick += new System.EventHandler(this.grdAdditionalAdresses_DoubleClick);
      // 
      // GridViewAdditionalAdresses
      // 
      this.GridViewAdditionalAdresses.ActiveFilterEnabled = false;
      this.GridViewAdditionalAdresses.GridControl = this.grdAdditionalAdresses;
      this.GridViewAdditionalAdresses.Name = "GridViewAdditionalAdresses";
      this.GridViewAdditionalAdresses.OptionsFilter.AllowColumnMRUFilterList = false;
      this.GridViewAdditionalAdresses.OptionsFilter.AllowFilterEditor = false;
      this.GridViewAdditionalAdresses.OptionsFilter.AllowMRUFilterList = false;
      this.GridViewAdditionalAdresses.OptionsMenu.EnableColumnMenu = false;
      this.GridViewAdditionalAdresses.OptionsMenu.EnableGroupPanelMenu = false;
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
      // frmDocsMerchandise_Service
      //
      this.ClientSize = new System.Drawing.Size(700, 322);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.xtraTabControl1);
      this.KeyPreview = true;
      this.Name = "frmDocsMerchandise_Service";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Kopfdaten";
      this.Load += new System.EventHandler(this.frmDocsMerchandise_Service_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDocsMerchandise_Service_HelpRequested);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocsMerchandise_Service_KeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
      this.panelControl3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ptxtContactPhone.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryCity.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryZip.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryStreet.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbAttentionTo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtIdDeliveryAdress.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryAdress2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryAdress1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
      this.panelControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pdatTermDate.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pdatTermDate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfOrder.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfOrder.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbIdEmployee.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtTermTime.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtOrdertext.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCity.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtZip.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtStreet.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbClerkShortcuts.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
      this.panelControl4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSubject.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpAccountingDatas)).EndInit();
      this.grpAccountingDatas.ResumeLayout(false);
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
      ((System.ComponentModel.ISupportInitialize)(this.pcmbTermsOfPayment.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtTermsofPaymentClearText.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.memSeriesInfo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
      this.panelControl5.ResumeLayout(false);
      this.panelControl5.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pCalcCurrencyRate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pchkMerchandiseArticle.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargePercent.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpCalculation)).EndInit();
      this.grpCalculation.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkNetPricePlusSurcharge.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSalesPrice.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtObjectInfo2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtObjectInfo1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtLine.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtIdObject.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
      this.panelControl6.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
      this.panelControl7.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pchkPositionAllowPageBreak.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpFreeFields)).EndInit();
      this.grpFreeFields.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField5.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField4.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField3.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sdFreeField1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
      this.xtraTabControl1.ResumeLayout(false);
      this.xtraTabPage1.ResumeLayout(false);
      this.xtraTabPage3.ResumeLayout(false);
      this.xtraTabPage4.ResumeLayout(false);
      this.xtraTabPage2.ResumeLayout(false);
      this.xtraTabPage5.ResumeLayout(false);
      this.TabPageCalculation.ResumeLayout(false);
      this.TabPageOthers.ResumeLayout(false);
      this.TabPageTexts.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
      this.panelControl8.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
      this.splitContainerControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ptxtStartText.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtEndText.Properties)).EndInit();
      this.TabPageExternal.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
      this.panelControl9.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).EndInit();
      this.TabPageAdditionalAdresses.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).EndInit();
      this.panelControl10.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grdAdditionalAdresses)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.GridViewAdditionalAdresses)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
