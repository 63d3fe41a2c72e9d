namespace ZenlaVik
{
#pragma warning disable 0108
   public partial class frmOrderDetails : DevExpress.XtraEditors.XtraForm {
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
          DevExpress.XtraCharts.SimpleDiagram3D simpleDiagram3D1 = new DevExpress.XtraCharts.SimpleDiagram3D();
          DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
          DevExpress.XtraCharts.Pie3DSeriesLabel pie3DSeriesLabel1 = new DevExpress.XtraCharts.Pie3DSeriesLabel();
          DevExpress.XtraCharts.PiePointOptions piePointOptions1 = new DevExpress.XtraCharts.PiePointOptions();
          DevExpress.XtraCharts.Pie3DSeriesView pie3DSeriesView1 = new DevExpress.XtraCharts.Pie3DSeriesView();
          DevExpress.XtraCharts.Pie3DSeriesLabel pie3DSeriesLabel2 = new DevExpress.XtraCharts.Pie3DSeriesLabel();
          DevExpress.XtraCharts.Pie3DSeriesView pie3DSeriesView2 = new DevExpress.XtraCharts.Pie3DSeriesView();
          DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
          DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
          DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
          DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
          DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
          DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
          DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
          DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
          this.btnOk = new DevExpress.XtraEditors.SimpleButton();
          this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
          this.fraReCalculation = new System.Windows.Forms.GroupBox();
          this.lblPurchaseSalaryIndeed3 = new System.Windows.Forms.Label();
          this.lblPurchaseSalaryDifference2 = new System.Windows.Forms.Label();
          this.lblPurchaseSalaryIndeed4 = new System.Windows.Forms.Label();
          this.label5 = new System.Windows.Forms.Label();
          this.line2 = new System.Windows.Forms.Panel();
          this.lblSalesArticleIndeed2 = new System.Windows.Forms.Label();
          this.lblSalesArticleDifference = new System.Windows.Forms.Label();
          this.lblSalesArticleIndeed = new System.Windows.Forms.Label();
          this.label4 = new System.Windows.Forms.Label();
          this.lblManufacturingIndeed2 = new System.Windows.Forms.Label();
          this.lblHoursIndeed2 = new System.Windows.Forms.Label();
          this.lblAcountCoverIndeed2 = new System.Windows.Forms.Label();
          this.lblTotalAmountIndeed2 = new System.Windows.Forms.Label();
          this.lblPurchaseSalaryIndeed2 = new System.Windows.Forms.Label();
          this.ptxtPurchaseMiscIndeed2 = new ZallaFen.Controls.IO.SDCalcEdit();
          this.lblPurchaseArticleIndeed2 = new System.Windows.Forms.Label();
          this.label7 = new System.Windows.Forms.Label();
          this.lblCalcGroups = new System.Windows.Forms.Label();
          this.pcmbDocsGroups = new ZallaFen.Controls.IO.SDComboBox();
          this.lblSumDifference = new System.Windows.Forms.Label();
          this.lblHoursDifference = new System.Windows.Forms.Label();
          this.lblAcountCoverDifference = new System.Windows.Forms.Label();
          this.lblTotalAmountDifference = new System.Windows.Forms.Label();
          this.lblPurchaseSalaryDifference = new System.Windows.Forms.Label();
          this.lblPurchaseMiscDifference = new System.Windows.Forms.Label();
          this.lblManufacturingDifference = new System.Windows.Forms.Label();
          this.lblPurchaseArticleDifference = new System.Windows.Forms.Label();
          this.lblDifference = new System.Windows.Forms.Label();
          this.lblManufacturingIndeed = new System.Windows.Forms.Label();
          this.lblManufactory = new System.Windows.Forms.Label();
          this.lblHoursIndeed = new System.Windows.Forms.Label();
          this.lblAcountCoverIndeed = new System.Windows.Forms.Label();
          this.lblTotalAmountIndeed = new System.Windows.Forms.Label();
          this.lblPurchaseSalaryIndeed = new System.Windows.Forms.Label();
          this.ptxtPurchaseMiscIndeed = new ZallaFen.Controls.IO.SDCalcEdit();
          this.lblPurchaseArticleIndeed = new System.Windows.Forms.Label();
          this.lblIndeed = new System.Windows.Forms.Label();
          this.sdtxtSum = new ZallaFen.Controls.IO.SDCalcEdit();
          this.GroupSelection = new DevExpress.XtraEditors.RadioGroup();
          this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
          this.lblHours = new System.Windows.Forms.Label();
          this.lblAcountCover = new System.Windows.Forms.Label();
          this.lblTotalAmount = new System.Windows.Forms.Label();
          this.lblSalary = new System.Windows.Forms.Label();
          this.lblMisc = new System.Windows.Forms.Label();
          this.lblArticle = new System.Windows.Forms.Label();
          this.lblSumCaption = new System.Windows.Forms.Label();
          this.toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
          this.btnChangeSum = new DevExpress.XtraEditors.SimpleButton();
          this.btnCouldbe = new DevExpress.XtraEditors.SimpleButton();
          this.btnNullAll = new DevExpress.XtraEditors.SimpleButton();
          this.TabControlDetails = new DevExpress.XtraTab.XtraTabControl();
          this.TabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
          this.TabPageWorkingTimes = new DevExpress.XtraTab.XtraTabPage();
          this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
          this.grdRecords = new DevExpress.XtraGrid.GridControl();
          this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
          this.TabPageLoan = new DevExpress.XtraTab.XtraTabPage();
          this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
          this.grdLoanRecords = new DevExpress.XtraGrid.GridControl();
          this.GridViewLoan = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
          this.TabPageDeliveryNotes = new DevExpress.XtraTab.XtraTabPage();
          this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
          this.grdDeliveryNotes = new DevExpress.XtraGrid.GridControl();
          this.GridViewDeliveryNotes = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
          this.TabPageMaterialDelivered = new DevExpress.XtraTab.XtraTabPage();
          this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
          this.grdMaterial = new DevExpress.XtraGrid.GridControl();
          this.GridViewMaterial = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
          this.TabPageInvoices = new DevExpress.XtraTab.XtraTabPage();
          this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
          this.grdInvoices = new DevExpress.XtraGrid.GridControl();
          this.GridViewInvoices = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
          this.TabPageAdditionalType = new DevExpress.XtraTab.XtraTabPage();
          this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
          this.grdAdditionalDoc = new DevExpress.XtraGrid.GridControl();
          this.GridViewAdditionalDoc = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
          this.TabPageActivities = new DevExpress.XtraTab.XtraTabPage();
          this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
          this.gridControlActivities = new DevExpress.XtraGrid.GridControl();
          this.GridViewActivities = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
          this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
          this.gridBandLoan = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
          this.gridBandDeliveryNotes = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
          this.gridBandMaterial = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
          this.gridBandInvoices = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
          this.gridBandAdditionalDoc = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
          this.txtSum1 = new ZallaFen.Controls.IO.SDTextBox();
          this.txtSum2 = new ZallaFen.Controls.IO.SDTextBox();
          this.lblSum1 = new DevExpress.XtraEditors.LabelControl();
          this.lblSum2 = new DevExpress.XtraEditors.LabelControl();
          this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
          this.txtMessage = new ZallaFen.Controls.IO.SDTextBox();
          this.txtSum3 = new ZallaFen.Controls.IO.SDTextBox();
          this.lblSum3 = new DevExpress.XtraEditors.LabelControl();
          this.gridBandActivities = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
          this.fraReCalculation.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.CalcEdit)this.ptxtPurchaseMiscIndeed2).Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.ComboBoxEdit)this.pcmbDocsGroups).Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.CalcEdit)this.ptxtPurchaseMiscIndeed).Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.CalcEdit)this.sdtxtSum).Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.GroupSelection.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D1)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel1)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView1)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel2)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView2)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.TabControlDetails)).BeginInit();
          this.TabControlDetails.SuspendLayout();
          this.TabPageGeneral.SuspendLayout();
          this.TabPageWorkingTimes.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
          this.panelControl1.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
          this.TabPageLoan.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
          this.panelControl2.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.grdLoanRecords)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.GridViewLoan)).BeginInit();
          this.TabPageDeliveryNotes.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
          this.panelControl3.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.grdDeliveryNotes)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.GridViewDeliveryNotes)).BeginInit();
          this.TabPageMaterialDelivered.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
          this.panelControl4.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.grdMaterial)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.GridViewMaterial)).BeginInit();
          this.TabPageInvoices.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
          this.panelControl5.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.grdInvoices)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.GridViewInvoices)).BeginInit();
          this.TabPageAdditionalType.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
          this.panelControl7.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.grdAdditionalDoc)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.GridViewAdditionalDoc)).BeginInit();
          this.TabPageActivities.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
          this.panelControl6.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.gridControlActivities)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.GridViewActivities)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.txtSum1.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.txtSum2.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.txtMessage.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.txtSum3.Properties)).BeginInit();
          this.SuspendLayout();
          // 
          // btnOk
          // 
          this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.btnOk.Location = new System.Drawing.Point(625, 378);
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
          this.btnCancel.Location = new System.Drawing.Point(671, 378);
          this.btnCancel.Name = "btnCancel";
          this.btnCancel.Size = new System.Drawing.Size(40, 40);
          toolTipTitleItem2.Text = "Abbrechen";
          superToolTip2.Items.Add(toolTipTitleItem2);
          this.btnCancel.SuperTip = superToolTip2;
          this.btnCancel.TabIndex = 999;
          this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
          // 
          // fraReCalculation
          // 
          this.fraReCalculation.Controls.Add(this.lblPurchaseSalaryIndeed3);
          this.fraReCalculation.Controls.Add(this.lblPurchaseSalaryDifference2);
          this.fraReCalculation.Controls.Add(this.lblPurchaseSalaryIndeed4);
          this.fraReCalculation.Controls.Add(this.label5);
          this.fraReCalculation.Controls.Add(this.line2);
          this.fraReCalculation.Controls.Add(this.lblSalesArticleIndeed2);
          this.fraReCalculation.Controls.Add(this.lblSalesArticleDifference);
          this.fraReCalculation.Controls.Add(this.lblSalesArticleIndeed);
          this.fraReCalculation.Controls.Add(this.label4);
          this.fraReCalculation.Controls.Add(this.lblManufacturingIndeed2);
          this.fraReCalculation.Controls.Add(this.lblHoursIndeed2);
          this.fraReCalculation.Controls.Add(this.lblAcountCoverIndeed2);
          this.fraReCalculation.Controls.Add(this.lblTotalAmountIndeed2);
          this.fraReCalculation.Controls.Add(this.lblPurchaseSalaryIndeed2);
          this.fraReCalculation.Controls.Add(this.ptxtPurchaseMiscIndeed2);
          this.fraReCalculation.Controls.Add(this.lblPurchaseArticleIndeed2);
          this.fraReCalculation.Controls.Add(this.label7);
          this.fraReCalculation.Controls.Add(this.lblCalcGroups);
          this.fraReCalculation.Controls.Add(this.pcmbDocsGroups);
          this.fraReCalculation.Controls.Add(this.lblSumDifference);
          this.fraReCalculation.Controls.Add(this.lblHoursDifference);
          this.fraReCalculation.Controls.Add(this.lblAcountCoverDifference);
          this.fraReCalculation.Controls.Add(this.lblTotalAmountDifference);
          this.fraReCalculation.Controls.Add(this.lblPurchaseSalaryDifference);
          this.fraReCalculation.Controls.Add(this.lblPurchaseMiscDifference);
          this.fraReCalculation.Controls.Add(this.lblManufacturingDifference);
          this.fraReCalculation.Controls.Add(this.lblPurchaseArticleDifference);
          this.fraReCalculation.Controls.Add(this.lblDifference);
          this.fraReCalculation.Controls.Add(this.lblManufacturingIndeed);
          this.fraReCalculation.Controls.Add(this.lblManufactory);
          this.fraReCalculation.Controls.Add(this.lblHoursIndeed);
          this.fraReCalculation.Controls.Add(this.lblAcountCoverIndeed);
          this.fraReCalculation.Controls.Add(this.lblTotalAmountIndeed);
          this.fraReCalculation.Controls.Add(this.lblPurchaseSalaryIndeed);
          this.fraReCalculation.Controls.Add(this.ptxtPurchaseMiscIndeed);
          this.fraReCalculation.Controls.Add(this.lblPurchaseArticleIndeed);
          this.fraReCalculation.Controls.Add(this.lblIndeed);
          this.fraReCalculation.Controls.Add(this.sdtxtSum);
          this.fraReCalculation.Controls.Add(this.GroupSelection);
          this.fraReCalculation.Controls.Add(this.chartControl1);
          this.fraReCalculation.Controls.Add(this.lblHours);
          this.fraReCalculation.Controls.Add(this.lblAcountCover);
          this.fraReCalculation.Controls.Add(this.lblTotalAmount);
          this.fraReCalculation.Controls.Add(this.lblSalary);
          this.fraReCalculation.Controls.Add(this.lblMisc);
          this.fraReCalculation.Controls.Add(this.lblArticle);
          this.fraReCalculation.Controls.Add(this.lblSumCaption);
          this.fraReCalculation.Dock = System.Windows.Forms.DockStyle.Fill;
          this.fraReCalculation.Location = new System.Drawing.Point(0, 0);
          this.fraReCalculation.Name = "fraReCalculation";
          this.fraReCalculation.Size = new System.Drawing.Size(708, 334);
          this.fraReCalculation.TabIndex = 1000;
          this.fraReCalculation.TabStop = false;
          // 
          // lblPurchaseSalaryIndeed3
          // 
          this.lblPurchaseSalaryIndeed3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblPurchaseSalaryIndeed3.Location = new System.Drawing.Point(111, 178);
          this.lblPurchaseSalaryIndeed3.Name = "lblPurchaseSalaryIndeed3";
          this.lblPurchaseSalaryIndeed3.Size = new System.Drawing.Size(88, 20);
          this.lblPurchaseSalaryIndeed3.TabIndex = 1034;
          this.lblPurchaseSalaryIndeed3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblPurchaseSalaryDifference2
          // 
          this.lblPurchaseSalaryDifference2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblPurchaseSalaryDifference2.Location = new System.Drawing.Point(304, 178);
          this.lblPurchaseSalaryDifference2.Name = "lblPurchaseSalaryDifference2";
          this.lblPurchaseSalaryDifference2.Size = new System.Drawing.Size(63, 20);
          this.lblPurchaseSalaryDifference2.TabIndex = 1033;
          this.lblPurchaseSalaryDifference2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblPurchaseSalaryIndeed4
          // 
          this.lblPurchaseSalaryIndeed4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblPurchaseSalaryIndeed4.Location = new System.Drawing.Point(206, 178);
          this.lblPurchaseSalaryIndeed4.Name = "lblPurchaseSalaryIndeed4";
          this.lblPurchaseSalaryIndeed4.Size = new System.Drawing.Size(88, 20);
          this.lblPurchaseSalaryIndeed4.TabIndex = 1031;
          this.lblPurchaseSalaryIndeed4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // label5
          // 
          this.label5.Location = new System.Drawing.Point(8, 175);
          this.label5.Name = "label5";
          this.label5.Size = new System.Drawing.Size(89, 26);
          this.label5.TabIndex = 1032;
          this.label5.Text = "Lohnkosten EK";
          this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // line2
          // 
          this.line2.BackColor = System.Drawing.Color.DimGray;
          this.line2.Location = new System.Drawing.Point(110, 227);
          this.line2.Name = "line2";
          this.line2.Size = new System.Drawing.Size(258, 3);
          this.line2.TabIndex = 1030;
          // 
          // lblSalesArticleIndeed2
          // 
          this.lblSalesArticleIndeed2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblSalesArticleIndeed2.Location = new System.Drawing.Point(111, 102);
          this.lblSalesArticleIndeed2.Name = "lblSalesArticleIndeed2";
          this.lblSalesArticleIndeed2.Size = new System.Drawing.Size(88, 20);
          this.lblSalesArticleIndeed2.TabIndex = 1029;
          this.lblSalesArticleIndeed2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblSalesArticleDifference
          // 
          this.lblSalesArticleDifference.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblSalesArticleDifference.Location = new System.Drawing.Point(304, 102);
          this.lblSalesArticleDifference.Name = "lblSalesArticleDifference";
          this.lblSalesArticleDifference.Size = new System.Drawing.Size(63, 20);
          this.lblSalesArticleDifference.TabIndex = 1028;
          this.lblSalesArticleDifference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblSalesArticleIndeed
          // 
          this.lblSalesArticleIndeed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblSalesArticleIndeed.Location = new System.Drawing.Point(206, 102);
          this.lblSalesArticleIndeed.Name = "lblSalesArticleIndeed";
          this.lblSalesArticleIndeed.Size = new System.Drawing.Size(88, 20);
          this.lblSalesArticleIndeed.TabIndex = 1026;
          this.lblSalesArticleIndeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // label4
          // 
          this.label4.Location = new System.Drawing.Point(8, 99);
          this.label4.Name = "label4";
          this.label4.Size = new System.Drawing.Size(97, 26);
          this.label4.TabIndex = 1027;
          this.label4.Text = "Verkauf Material";
          this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // lblManufacturingIndeed2
          // 
          this.lblManufacturingIndeed2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblManufacturingIndeed2.Location = new System.Drawing.Point(111, 127);
          this.lblManufacturingIndeed2.Name = "lblManufacturingIndeed2";
          this.lblManufacturingIndeed2.Size = new System.Drawing.Size(88, 20);
          this.lblManufacturingIndeed2.TabIndex = 1025;
          this.lblManufacturingIndeed2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblHoursIndeed2
          // 
          this.lblHoursIndeed2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblHoursIndeed2.Location = new System.Drawing.Point(111, 297);
          this.lblHoursIndeed2.Name = "lblHoursIndeed2";
          this.lblHoursIndeed2.Size = new System.Drawing.Size(88, 20);
          this.lblHoursIndeed2.TabIndex = 1024;
          this.lblHoursIndeed2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblAcountCoverIndeed2
          // 
          this.lblAcountCoverIndeed2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblAcountCoverIndeed2.Location = new System.Drawing.Point(111, 264);
          this.lblAcountCoverIndeed2.Name = "lblAcountCoverIndeed2";
          this.lblAcountCoverIndeed2.Size = new System.Drawing.Size(88, 25);
          this.lblAcountCoverIndeed2.TabIndex = 1023;
          this.lblAcountCoverIndeed2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblTotalAmountIndeed2
          // 
          this.lblTotalAmountIndeed2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblTotalAmountIndeed2.Location = new System.Drawing.Point(111, 233);
          this.lblTotalAmountIndeed2.Name = "lblTotalAmountIndeed2";
          this.lblTotalAmountIndeed2.Size = new System.Drawing.Size(88, 26);
          this.lblTotalAmountIndeed2.TabIndex = 1022;
          this.lblTotalAmountIndeed2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblPurchaseSalaryIndeed2
          // 
          this.lblPurchaseSalaryIndeed2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblPurchaseSalaryIndeed2.Location = new System.Drawing.Point(111, 202);
          this.lblPurchaseSalaryIndeed2.Name = "lblPurchaseSalaryIndeed2";
          this.lblPurchaseSalaryIndeed2.Size = new System.Drawing.Size(88, 20);
          this.lblPurchaseSalaryIndeed2.TabIndex = 1021;
          this.lblPurchaseSalaryIndeed2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // ptxtPurchaseMiscIndeed2
          // 
          this.ptxtPurchaseMiscIndeed2.DataField = "PurchaseMiscIndeed";
          this.ptxtPurchaseMiscIndeed2.Location = new System.Drawing.Point(111, 152);
          this.ptxtPurchaseMiscIndeed2.MaxLength = 0;
          this.ptxtPurchaseMiscIndeed2.Name = "ptxtPurchaseMiscIndeed2";
          ((DevExpress.XtraEditors.CalcEdit)this.ptxtPurchaseMiscIndeed2).Properties.Appearance.Options.UseTextOptions = true;
          ((DevExpress.XtraEditors.CalcEdit)this.ptxtPurchaseMiscIndeed2).Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          ((DevExpress.XtraEditors.CalcEdit)this.ptxtPurchaseMiscIndeed2).Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
          this.ptxtPurchaseMiscIndeed2.Size = new System.Drawing.Size(88, 20);
          this.ptxtPurchaseMiscIndeed2.TabIndex = 41;
          this.ptxtPurchaseMiscIndeed2.TypeCode = 0;
          this.ptxtPurchaseMiscIndeed2.UseParentFont = true;
          this.ptxtPurchaseMiscIndeed2.TextChanged += new System.EventHandler(this.ptxtPurchaseMiscIndeed2_TextChanged);
          // 
          // lblPurchaseArticleIndeed2
          // 
          this.lblPurchaseArticleIndeed2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblPurchaseArticleIndeed2.Location = new System.Drawing.Point(111, 78);
          this.lblPurchaseArticleIndeed2.Name = "lblPurchaseArticleIndeed2";
          this.lblPurchaseArticleIndeed2.Size = new System.Drawing.Size(88, 20);
          this.lblPurchaseArticleIndeed2.TabIndex = 1020;
          this.lblPurchaseArticleIndeed2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // label7
          // 
          this.label7.Location = new System.Drawing.Point(115, 59);
          this.label7.Name = "label7";
          this.label7.Size = new System.Drawing.Size(82, 18);
          toolTipTitleItem3.Text = "Istkosten aufgrund Dokumentdaten\r\n(Vorkalkulation)";
          superToolTip3.Items.Add(toolTipTitleItem3);
          this.toolTip1.SetSuperTip(this.label7, superToolTip3);
          this.label7.TabIndex = 1019;
          this.label7.Text = "Dokument";
          this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // lblCalcGroups
          // 
          this.lblCalcGroups.Location = new System.Drawing.Point(11, 13);
          this.lblCalcGroups.Name = "lblCalcGroups";
          this.lblCalcGroups.Size = new System.Drawing.Size(96, 18);
          this.lblCalcGroups.TabIndex = 1017;
          this.lblCalcGroups.Text = "Gruppen";
          this.lblCalcGroups.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // pcmbDocsGroups
          // 
          this.pcmbDocsGroups.DataField = "";
          this.pcmbDocsGroups.DataSource = null;
          this.pcmbDocsGroups.DisplayMember = "";
          this.pcmbDocsGroups.EditValueAsSelected = false;
          this.pcmbDocsGroups.Location = new System.Drawing.Point(14, 33);
          this.pcmbDocsGroups.MaxLength = 0;
          this.pcmbDocsGroups.Name = "pcmbDocsGroups";
          ((DevExpress.XtraEditors.ComboBoxEdit)this.pcmbDocsGroups).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                          new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
          this.pcmbDocsGroups.ReadOnly = false;
          this.pcmbDocsGroups.Size = new System.Drawing.Size(133, 20);
          this.pcmbDocsGroups.TabIndex = 1016;
          this.pcmbDocsGroups.TypeCode = 0;
          this.pcmbDocsGroups.UseParentFont = true;
          this.pcmbDocsGroups.ValueMember = "";
          this.pcmbDocsGroups.SelectedIndexChanged += new System.EventHandler(this.pcmbDocsGroups_SelectedIndexChanged);
          // 
          // lblSumDifference
          // 
          this.lblSumDifference.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblSumDifference.Location = new System.Drawing.Point(266, 33);
          this.lblSumDifference.Name = "lblSumDifference";
          this.lblSumDifference.Size = new System.Drawing.Size(63, 20);
          this.lblSumDifference.TabIndex = 1015;
          this.lblSumDifference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblHoursDifference
          // 
          this.lblHoursDifference.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblHoursDifference.Location = new System.Drawing.Point(304, 297);
          this.lblHoursDifference.Name = "lblHoursDifference";
          this.lblHoursDifference.Size = new System.Drawing.Size(63, 20);
          this.lblHoursDifference.TabIndex = 1014;
          this.lblHoursDifference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblAcountCoverDifference
          // 
          this.lblAcountCoverDifference.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblAcountCoverDifference.Location = new System.Drawing.Point(304, 264);
          this.lblAcountCoverDifference.Name = "lblAcountCoverDifference";
          this.lblAcountCoverDifference.Size = new System.Drawing.Size(63, 25);
          this.lblAcountCoverDifference.TabIndex = 1013;
          this.lblAcountCoverDifference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblTotalAmountDifference
          // 
          this.lblTotalAmountDifference.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblTotalAmountDifference.Location = new System.Drawing.Point(304, 233);
          this.lblTotalAmountDifference.Name = "lblTotalAmountDifference";
          this.lblTotalAmountDifference.Size = new System.Drawing.Size(63, 26);
          this.lblTotalAmountDifference.TabIndex = 1012;
          this.lblTotalAmountDifference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblPurchaseSalaryDifference
          // 
          this.lblPurchaseSalaryDifference.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblPurchaseSalaryDifference.Location = new System.Drawing.Point(304, 202);
          this.lblPurchaseSalaryDifference.Name = "lblPurchaseSalaryDifference";
          this.lblPurchaseSalaryDifference.Size = new System.Drawing.Size(63, 20);
          this.lblPurchaseSalaryDifference.TabIndex = 1011;
          this.lblPurchaseSalaryDifference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblPurchaseMiscDifference
          // 
          this.lblPurchaseMiscDifference.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblPurchaseMiscDifference.Location = new System.Drawing.Point(304, 152);
          this.lblPurchaseMiscDifference.Name = "lblPurchaseMiscDifference";
          this.lblPurchaseMiscDifference.Size = new System.Drawing.Size(63, 20);
          this.lblPurchaseMiscDifference.TabIndex = 1010;
          this.lblPurchaseMiscDifference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblManufacturingDifference
          // 
          this.lblManufacturingDifference.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblManufacturingDifference.Location = new System.Drawing.Point(304, 128);
          this.lblManufacturingDifference.Name = "lblManufacturingDifference";
          this.lblManufacturingDifference.Size = new System.Drawing.Size(63, 20);
          this.lblManufacturingDifference.TabIndex = 1009;
          this.lblManufacturingDifference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblPurchaseArticleDifference
          // 
          this.lblPurchaseArticleDifference.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblPurchaseArticleDifference.Location = new System.Drawing.Point(304, 78);
          this.lblPurchaseArticleDifference.Name = "lblPurchaseArticleDifference";
          this.lblPurchaseArticleDifference.Size = new System.Drawing.Size(63, 20);
          this.lblPurchaseArticleDifference.TabIndex = 1008;
          this.lblPurchaseArticleDifference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblDifference
          // 
          this.lblDifference.Location = new System.Drawing.Point(310, 59);
          this.lblDifference.Name = "lblDifference";
          this.lblDifference.Size = new System.Drawing.Size(57, 18);
          this.lblDifference.TabIndex = 1007;
          this.lblDifference.Text = "Differenz";
          this.lblDifference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblManufacturingIndeed
          // 
          this.lblManufacturingIndeed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblManufacturingIndeed.Location = new System.Drawing.Point(206, 127);
          this.lblManufacturingIndeed.Name = "lblManufacturingIndeed";
          this.lblManufacturingIndeed.Size = new System.Drawing.Size(88, 20);
          this.lblManufacturingIndeed.TabIndex = 1004;
          this.lblManufacturingIndeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblManufactory
          // 
          this.lblManufactory.Location = new System.Drawing.Point(8, 124);
          this.lblManufactory.Name = "lblManufactory";
          this.lblManufactory.Size = new System.Drawing.Size(78, 26);
          this.lblManufactory.TabIndex = 1005;
          this.lblManufactory.Text = "Fertigung";
          this.lblManufactory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // lblHoursIndeed
          // 
          this.lblHoursIndeed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblHoursIndeed.Location = new System.Drawing.Point(206, 297);
          this.lblHoursIndeed.Name = "lblHoursIndeed";
          this.lblHoursIndeed.Size = new System.Drawing.Size(88, 20);
          this.lblHoursIndeed.TabIndex = 59;
          this.lblHoursIndeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblAcountCoverIndeed
          // 
          this.lblAcountCoverIndeed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblAcountCoverIndeed.Location = new System.Drawing.Point(206, 264);
          this.lblAcountCoverIndeed.Name = "lblAcountCoverIndeed";
          this.lblAcountCoverIndeed.Size = new System.Drawing.Size(88, 25);
          this.lblAcountCoverIndeed.TabIndex = 55;
          this.lblAcountCoverIndeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblTotalAmountIndeed
          // 
          this.lblTotalAmountIndeed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblTotalAmountIndeed.Location = new System.Drawing.Point(206, 233);
          this.lblTotalAmountIndeed.Name = "lblTotalAmountIndeed";
          this.lblTotalAmountIndeed.Size = new System.Drawing.Size(88, 26);
          this.lblTotalAmountIndeed.TabIndex = 52;
          this.lblTotalAmountIndeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblPurchaseSalaryIndeed
          // 
          this.lblPurchaseSalaryIndeed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblPurchaseSalaryIndeed.Location = new System.Drawing.Point(206, 202);
          this.lblPurchaseSalaryIndeed.Name = "lblPurchaseSalaryIndeed";
          this.lblPurchaseSalaryIndeed.Size = new System.Drawing.Size(88, 20);
          this.lblPurchaseSalaryIndeed.TabIndex = 50;
          this.lblPurchaseSalaryIndeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // ptxtPurchaseMiscIndeed
          // 
          this.ptxtPurchaseMiscIndeed.DataField = "PurchaseMiscIndeed";
          this.ptxtPurchaseMiscIndeed.Location = new System.Drawing.Point(206, 152);
          this.ptxtPurchaseMiscIndeed.MaxLength = 0;
          this.ptxtPurchaseMiscIndeed.Name = "ptxtPurchaseMiscIndeed";
          ((DevExpress.XtraEditors.CalcEdit)this.ptxtPurchaseMiscIndeed).Properties.Appearance.Options.UseTextOptions = true;
          ((DevExpress.XtraEditors.CalcEdit)this.ptxtPurchaseMiscIndeed).Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          ((DevExpress.XtraEditors.CalcEdit)this.ptxtPurchaseMiscIndeed).Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
          this.ptxtPurchaseMiscIndeed.Size = new System.Drawing.Size(88, 20);
          this.ptxtPurchaseMiscIndeed.TabIndex = 42;
          this.ptxtPurchaseMiscIndeed.TypeCode = 0;
          this.ptxtPurchaseMiscIndeed.UseParentFont = true;
          this.ptxtPurchaseMiscIndeed.TextChanged += new System.EventHandler(this.ptxtPurchaseMiscIndeed_TextChanged);
          // 
          // lblPurchaseArticleIndeed
          // 
          this.lblPurchaseArticleIndeed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.lblPurchaseArticleIndeed.Location = new System.Drawing.Point(206, 78);
          this.lblPurchaseArticleIndeed.Name = "lblPurchaseArticleIndeed";
          this.lblPurchaseArticleIndeed.Size = new System.Drawing.Size(88, 20);
          this.lblPurchaseArticleIndeed.TabIndex = 43;
          this.lblPurchaseArticleIndeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
          // 
          // lblIndeed
          // 
          this.lblIndeed.Location = new System.Drawing.Point(213, 59);
          this.lblIndeed.Name = "lblIndeed";
          this.lblIndeed.Size = new System.Drawing.Size(81, 18);
          toolTipTitleItem4.Text = "Istkosten aufgrund Rückmeldungen\r\n(Nachkalkulation)";
          superToolTip4.Items.Add(toolTipTitleItem4);
          this.toolTip1.SetSuperTip(this.lblIndeed, superToolTip4);
          this.lblIndeed.TabIndex = 42;
          this.lblIndeed.Text = "Rückmeldung";
          this.lblIndeed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // sdtxtSum
          // 
          this.sdtxtSum.DataField = "";
          this.sdtxtSum.Location = new System.Drawing.Point(168, 33);
          this.sdtxtSum.MaxLength = 0;
          this.sdtxtSum.Name = "sdtxtSum";
          ((DevExpress.XtraEditors.CalcEdit)this.sdtxtSum).Properties.Appearance.Options.UseTextOptions = true;
          ((DevExpress.XtraEditors.CalcEdit)this.sdtxtSum).Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          ((DevExpress.XtraEditors.CalcEdit)this.sdtxtSum).Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
          this.sdtxtSum.Size = new System.Drawing.Size(92, 20);
          this.sdtxtSum.TabIndex = 70;
          this.sdtxtSum.TypeCode = 0;
          this.sdtxtSum.UseParentFont = true;
          this.sdtxtSum.TextChanged += new System.EventHandler(this.sdtxtSum_TextChanged);
          this.sdtxtSum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sdtxtSum_KeyDown);
          // 
          // GroupSelection
          // 
          this.GroupSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                      | System.Windows.Forms.AnchorStyles.Right)));
          this.GroupSelection.EditValue = 2;
          this.GroupSelection.Location = new System.Drawing.Point(374, 12);
          this.GroupSelection.Name = "GroupSelection";
          this.GroupSelection.Properties.Appearance.Options.UseFont = true;
          this.GroupSelection.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                      new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Dokument"),
                      new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Rückmeldung")});
          this.GroupSelection.Size = new System.Drawing.Size(320, 24);
          toolTipTitleItem5.Text = "* Ist anhand Dokumenteingaben - Vorkalkulation\r\n\r\n* Ist anhand Rückmeldungen - Na" +
              "chkalkulation";
          superToolTip5.Items.Add(toolTipTitleItem5);
          this.GroupSelection.SuperTip = superToolTip5;
          this.GroupSelection.TabIndex = 1001;
          this.GroupSelection.SelectedIndexChanged += new System.EventHandler(this.GroupSelection_SelectedIndexChanged);
          // 
          // chartControl1
          // 
          this.chartControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                      | System.Windows.Forms.AnchorStyles.Left)
                      | System.Windows.Forms.AnchorStyles.Right)));
          this.chartControl1.AppearanceName = "Pastel Kit";
          simpleDiagram3D1.HorizontalScrollPercent = -0.8333333333333327;
          simpleDiagram3D1.PerspectiveAngle = 15;
          simpleDiagram3D1.RotationMatrixSerializable = "0.970785856246948;0.228030860424042;-0.0746879279613495;0;-0.182203784584999;0.49799644947" +
              "052;-0.847822666168213;0;-0.156135186553001;0.836661398410797;0.524996340274811;0;" +
              "0;0;0;1";
          simpleDiagram3D1.RuntimeRotation = true;
          simpleDiagram3D1.RuntimeScrolling = true;
          simpleDiagram3D1.RuntimeZooming = true;
          simpleDiagram3D1.VerticalScrollPercent = -2.9411764705882346;
          this.chartControl1.Diagram = simpleDiagram3D1;
          this.chartControl1.Legend.Antialiasing = true;
          this.chartControl1.Legend.EquallySpacedItems = false;
          this.chartControl1.Legend.MarkerSize = new System.Drawing.Size(12, 16);
          this.chartControl1.Legend.Shadow.Visible = true;
          this.chartControl1.Location = new System.Drawing.Point(374, 35);
          this.chartControl1.Name = "chartControl1";
          pie3DSeriesLabel1.Antialiasing = true;
          pie3DSeriesLabel1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Gradient;
          pie3DSeriesLabel1.LineVisible = false;
          pie3DSeriesLabel1.Visible = false;
          series1.Label = pie3DSeriesLabel1;
          series1.Name = "Series 1";
          piePointOptions1.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
          piePointOptions1.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;
          series1.PointOptions = piePointOptions1;
          series1.View = pie3DSeriesView1;
          this.chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
                      series1};
          pie3DSeriesLabel2.LineVisible = true;
          this.chartControl1.SeriesTemplate.Label = pie3DSeriesLabel2;
          this.chartControl1.SeriesTemplate.View = pie3DSeriesView2;
          this.chartControl1.Size = new System.Drawing.Size(320, 284);
          this.chartControl1.TabIndex = 61;
          // 
          // lblHours
          // 
          this.lblHours.Location = new System.Drawing.Point(8, 293);
          this.lblHours.Name = "lblHours";
          this.lblHours.Size = new System.Drawing.Size(110, 26);
          this.lblHours.TabIndex = 60;
          this.lblHours.Text = "Arbeitszeit/h";
          this.lblHours.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // lblAcountCover
          // 
          this.lblAcountCover.Location = new System.Drawing.Point(8, 263);
          this.lblAcountCover.Name = "lblAcountCover";
          this.lblAcountCover.Size = new System.Drawing.Size(110, 26);
          this.lblAcountCover.TabIndex = 56;
          this.lblAcountCover.Text = "Deckungsbeitrag";
          this.lblAcountCover.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // lblTotalAmount
          // 
          this.lblTotalAmount.Location = new System.Drawing.Point(8, 233);
          this.lblTotalAmount.Name = "lblTotalAmount";
          this.lblTotalAmount.Size = new System.Drawing.Size(89, 26);
          this.lblTotalAmount.TabIndex = 53;
          this.lblTotalAmount.Text = "Gesamt";
          this.lblTotalAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // lblSalary
          // 
          this.lblSalary.Location = new System.Drawing.Point(8, 199);
          this.lblSalary.Name = "lblSalary";
          this.lblSalary.Size = new System.Drawing.Size(89, 26);
          this.lblSalary.TabIndex = 51;
          this.lblSalary.Text = "Lohnkosten VK";
          this.lblSalary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // lblMisc
          // 
          this.lblMisc.Location = new System.Drawing.Point(8, 148);
          this.lblMisc.Name = "lblMisc";
          this.lblMisc.Size = new System.Drawing.Size(89, 26);
          this.lblMisc.TabIndex = 47;
          this.lblMisc.Text = "Sonst. Kosten";
          this.lblMisc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // lblArticle
          // 
          this.lblArticle.Location = new System.Drawing.Point(8, 75);
          this.lblArticle.Name = "lblArticle";
          this.lblArticle.Size = new System.Drawing.Size(97, 26);
          this.lblArticle.TabIndex = 44;
          this.lblArticle.Text = "Einkauf Material";
          this.lblArticle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // lblSumCaption
          // 
          this.lblSumCaption.Location = new System.Drawing.Point(165, 13);
          this.lblSumCaption.Name = "lblSumCaption";
          this.lblSumCaption.Size = new System.Drawing.Size(110, 18);
          this.lblSumCaption.TabIndex = 19;
          this.lblSumCaption.Text = "Auftragswert (netto)";
          this.lblSumCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // btnChangeSum
          // 
          this.btnChangeSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          this.btnChangeSum.Location = new System.Drawing.Point(5, 378);
          this.btnChangeSum.Name = "btnChangeSum";
          this.btnChangeSum.Size = new System.Drawing.Size(40, 40);
          toolTipTitleItem6.Text = "Endpreis";
          superToolTip6.Items.Add(toolTipTitleItem6);
          this.btnChangeSum.SuperTip = superToolTip6;
          this.btnChangeSum.TabIndex = 1001;
          this.btnChangeSum.Click += new System.EventHandler(this.btnChangeSum_Click);
          // 
          // btnCouldbe
          // 
          this.btnCouldbe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          this.btnCouldbe.Location = new System.Drawing.Point(51, 378);
          this.btnCouldbe.Name = "btnCouldbe";
          this.btnCouldbe.Size = new System.Drawing.Size(40, 40);
          toolTipTitleItem7.Text = "Szenarios ...";
          superToolTip7.Items.Add(toolTipTitleItem7);
          this.btnCouldbe.SuperTip = superToolTip7;
          this.btnCouldbe.TabIndex = 1003;
          this.btnCouldbe.Click += new System.EventHandler(this.btnCouldbe_Click);
          // 
          // btnNullAll
          // 
          this.btnNullAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          this.btnNullAll.Location = new System.Drawing.Point(97, 378);
          this.btnNullAll.Name = "btnNullAll";
          this.btnNullAll.Size = new System.Drawing.Size(40, 40);
          toolTipTitleItem8.Text = "Alle Positionen auf 0 setzen";
          superToolTip8.Items.Add(toolTipTitleItem8);
          this.btnNullAll.SuperTip = superToolTip8;
          this.btnNullAll.TabIndex = 1004;
          this.btnNullAll.Click += new System.EventHandler(this.btnNullAll_Click);
          // 
          // TabControlDetails
          // 
          this.TabControlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                      | System.Windows.Forms.AnchorStyles.Left)
                      | System.Windows.Forms.AnchorStyles.Right)));
          this.TabControlDetails.AppearancePage.Header.Options.UseFont = true;
          this.TabControlDetails.Location = new System.Drawing.Point(5, 10);
          this.TabControlDetails.Name = "TabControlDetails";
          this.TabControlDetails.SelectedTabPage = this.TabPageGeneral;
          this.TabControlDetails.Size = new System.Drawing.Size(715, 363);
          this.TabControlDetails.TabIndex = 1005;
          this.TabControlDetails.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                      this.TabPageGeneral,
                      this.TabPageWorkingTimes,
                      this.TabPageLoan,
                      this.TabPageDeliveryNotes,
                      this.TabPageMaterialDelivered,
                      this.TabPageInvoices,
                      this.TabPageAdditionalType,
                      this.TabPageActivities});
          this.TabControlDetails.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabControlDetails_SelectedPageChanged);
          // 
          // TabPageGeneral
          // 
          this.TabPageGeneral.Controls.Add(this.fraReCalculation);
          this.TabPageGeneral.Name = "TabPageGeneral";
          this.TabPageGeneral.Size = new System.Drawing.Size(708, 334);
          this.TabPageGeneral.Text = "Allgemein";
          // 
          // TabPageWorkingTimes
          // 
          this.TabPageWorkingTimes.Controls.Add(this.panelControl1);
          this.TabPageWorkingTimes.Name = "TabPageWorkingTimes";
          this.TabPageWorkingTimes.Size = new System.Drawing.Size(708, 334);
          this.TabPageWorkingTimes.Text = "Arbeitszeiten";
          // 
          // panelControl1
          // 
          this.panelControl1.Controls.Add(this.grdRecords);
          this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.panelControl1.Location = new System.Drawing.Point(0, 0);
          this.panelControl1.Name = "panelControl1";
          this.panelControl1.Size = new System.Drawing.Size(708, 334);
          this.panelControl1.TabIndex = 0;
          // 
          // grdRecords
          // 
          this.grdRecords.Dock = System.Windows.Forms.DockStyle.Fill;
          this.grdRecords.Location = new System.Drawing.Point(2, 2);
          this.grdRecords.MainView = this.GridView1;
          this.grdRecords.Name = "grdRecords";
          this.grdRecords.Size = new System.Drawing.Size(704, 330);
          this.grdRecords.TabIndex = 3;
          this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                      this.GridView1});
          // 
          // GridView1
          // 
          this.GridView1.GridControl = this.grdRecords;
          this.GridView1.Name = "GridView1";
          this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
          this.GridView1.OptionsView.ShowBands = false;
          this.GridView1.OptionsView.ShowGroupPanel = false;
          // 
          // TabPageLoan
          // 
          this.TabPageLoan.Controls.Add(this.panelControl2);
          this.TabPageLoan.Name = "TabPageLoan";
          this.TabPageLoan.Size = new System.Drawing.Size(708, 334);
          this.TabPageLoan.Text = "Lohnpositionen";
          // 
          // panelControl2
          // 
          this.panelControl2.Controls.Add(this.grdLoanRecords);
          this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
          this.panelControl2.Location = new System.Drawing.Point(0, 0);
          this.panelControl2.Name = "panelControl2";
          this.panelControl2.Size = new System.Drawing.Size(708, 334);
          this.panelControl2.TabIndex = 0;
          // 
          // grdLoanRecords
          // 
          this.grdLoanRecords.Dock = System.Windows.Forms.DockStyle.Fill;
          this.grdLoanRecords.Location = new System.Drawing.Point(2, 2);
          this.grdLoanRecords.MainView = this.GridViewLoan;
          this.grdLoanRecords.Name = "grdLoanRecords";
          this.grdLoanRecords.Size = new System.Drawing.Size(704, 330);
          this.grdLoanRecords.TabIndex = 4;
          this.grdLoanRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                      this.GridViewLoan});
          // 
          // GridViewLoan
          // 
          this.GridViewLoan.GridControl = this.grdLoanRecords;
          this.GridViewLoan.Name = "GridViewLoan";
          this.GridViewLoan.OptionsFilter.UseNewCustomFilterDialog = true;
          this.GridViewLoan.OptionsView.ShowBands = false;
          this.GridViewLoan.OptionsView.ShowGroupPanel = false;
          // 
          // TabPageDeliveryNotes
          // 
          this.TabPageDeliveryNotes.Controls.Add(this.panelControl3);
          this.TabPageDeliveryNotes.Name = "TabPageDeliveryNotes";
          this.TabPageDeliveryNotes.Size = new System.Drawing.Size(708, 334);
          this.TabPageDeliveryNotes.Text = "Lieferscheine";
          // 
          // panelControl3
          // 
          this.panelControl3.Controls.Add(this.grdDeliveryNotes);
          this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
          this.panelControl3.Location = new System.Drawing.Point(0, 0);
          this.panelControl3.Name = "panelControl3";
          this.panelControl3.Size = new System.Drawing.Size(708, 334);
          this.panelControl3.TabIndex = 0;
          // 
          // grdDeliveryNotes
          // 
          this.grdDeliveryNotes.Dock = System.Windows.Forms.DockStyle.Fill;
          this.grdDeliveryNotes.Location = new System.Drawing.Point(2, 2);
          this.grdDeliveryNotes.MainView = this.GridViewDeliveryNotes;
          this.grdDeliveryNotes.Name = "grdDeliveryNotes";
          this.grdDeliveryNotes.Size = new System.Drawing.Size(704, 330);
          this.grdDeliveryNotes.TabIndex = 5;
          this.grdDeliveryNotes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                      this.GridViewDeliveryNotes});
          // 
          // GridViewDeliveryNotes
          // 
          this.GridViewDeliveryNotes.GridControl = this.grdDeliveryNotes;
          this.GridViewDeliveryNotes.Name = "GridViewDeliveryNotes";
          this.GridViewDeliveryNotes.OptionsFilter.UseNewCustomFilterDialog = true;
          this.GridViewDeliveryNotes.OptionsView.ShowBands = false;
          this.GridViewDeliveryNotes.OptionsView.ShowGroupPanel = false;
          // 
          // TabPageMaterialDelivered
          // 
          this.TabPageMaterialDelivered.Controls.Add(this.panelControl4);
          this.TabPageMaterialDelivered.Name = "TabPageMaterialDelivered";
          this.TabPageMaterialDelivered.Size = new System.Drawing.Size(708, 334);
          this.TabPageMaterialDelivered.Text = "geliefertes Material";
          // 
          // panelControl4
          // 
          this.panelControl4.Controls.Add(this.grdMaterial);
          this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
          this.panelControl4.Location = new System.Drawing.Point(0, 0);
          this.panelControl4.Name = "panelControl4";
          this.panelControl4.Size = new System.Drawing.Size(708, 334);
          this.panelControl4.TabIndex = 0;
          // 
          // grdMaterial
          // 
          this.grdMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
          this.grdMaterial.Location = new System.Drawing.Point(2, 2);
          this.grdMaterial.MainView = this.GridViewMaterial;
          this.grdMaterial.Name = "grdMaterial";
          this.grdMaterial.Size = new System.Drawing.Size(704, 330);
          this.grdMaterial.TabIndex = 6;
          this.grdMaterial.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                      this.GridViewMaterial});
          // 
          // GridViewMaterial
          // 
          this.GridViewMaterial.GridControl = this.grdMaterial;
          this.GridViewMaterial.Name = "GridViewMaterial";
          this.GridViewMaterial.OptionsFilter.UseNewCustomFilterDialog = true;
          this.GridViewMaterial.OptionsView.ShowBands = false;
          this.GridViewMaterial.OptionsView.ShowGroupPanel = false;
          this.GridViewMaterial.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridViewMaterial_CustomDrawGroupRow);
          this.GridViewMaterial.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridViewMaterial_ShowGridMenu);
          // 
          // TabPageInvoices
          // 
          this.TabPageInvoices.Controls.Add(this.panelControl5);
          this.TabPageInvoices.Name = "TabPageInvoices";
          this.TabPageInvoices.Size = new System.Drawing.Size(708, 334);
          this.TabPageInvoices.Text = "Rechnungen";
          // 
          // panelControl5
          // 
          this.panelControl5.Controls.Add(this.grdInvoices);
          this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
          this.panelControl5.Location = new System.Drawing.Point(0, 0);
          this.panelControl5.Name = "panelControl5";
          this.panelControl5.Size = new System.Drawing.Size(708, 334);
          this.panelControl5.TabIndex = 0;
          // 
          // grdInvoices
          // 
          this.grdInvoices.Dock = System.Windows.Forms.DockStyle.Fill;
          this.grdInvoices.Location = new System.Drawing.Point(2, 2);
          this.grdInvoices.MainView = this.GridViewInvoices;
          this.grdInvoices.Name = "grdInvoices";
          this.grdInvoices.Size = new System.Drawing.Size(704, 330);
          this.grdInvoices.TabIndex = 6;
          this.grdInvoices.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                      this.GridViewInvoices});
          // 
          // GridViewInvoices
          // 
          this.GridViewInvoices.ActiveFilterEnabled = false;
          this.GridViewInvoices.GridControl = this.grdInvoices;
          this.GridViewInvoices.Name = "GridViewInvoices";
          this.GridViewInvoices.OptionsFilter.UseNewCustomFilterDialog = true;
          this.GridViewInvoices.OptionsView.ShowBands = false;
          this.GridViewInvoices.OptionsView.ShowGroupPanel = false;
          // 
          // TabPageAdditionalType
          // 
          this.TabPageAdditionalType.Controls.Add(this.panelControl7);
          this.TabPageAdditionalType.Name = "TabPageAdditionalType";
          this.TabPageAdditionalType.PageVisible = false;
          this.TabPageAdditionalType.Size = new System.Drawing.Size(708, 334);
          this.TabPageAdditionalType.Text = "zusätzlicher Dokumenttyp";
          // 
          // panelControl7
          // 
          this.panelControl7.Controls.Add(this.grdAdditionalDoc);
          this.panelControl7.Dock = System.Windows.Forms.DockStyle.Fill;
          this.panelControl7.Location = new System.Drawing.Point(0, 0);
          this.panelControl7.Name = "panelControl7";
          this.panelControl7.Size = new System.Drawing.Size(708, 334);
          this.panelControl7.TabIndex = 0;
          // 
          // grdAdditionalDoc
          // 
          this.grdAdditionalDoc.Dock = System.Windows.Forms.DockStyle.Fill;
          this.grdAdditionalDoc.Location = new System.Drawing.Point(2, 2);
          this.grdAdditionalDoc.MainView = this.GridViewAdditionalDoc;
          this.grdAdditionalDoc.Name = "grdAdditionalDoc";
          this.grdAdditionalDoc.Size = new System.Drawing.Size(704, 330);
          this.grdAdditionalDoc.TabIndex = 7;
          this.grdAdditionalDoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                      this.GridViewAdditionalDoc});
          // 
          // GridViewAdditionalDoc
          // 
          this.GridViewAdditionalDoc.ActiveFilterEnabled = false;
          this.GridViewAdditionalDoc.GridControl = this.grdAdditionalDoc;
          this.GridViewAdditionalDoc.Name = "GridViewAdditionalDoc";
          this.GridViewAdditionalDoc.OptionsFilter.UseNewCustomFilterDialog = true;
          this.GridViewAdditionalDoc.OptionsView.ShowBands = false;
          this.GridViewAdditionalDoc.OptionsView.ShowGroupPanel = false;
          // 
          // TabPageActivities
          // 
          this.TabPageActivities.Controls.Add(this.panelControl6);
          this.TabPageActivities.Name = "TabPageActivities";
          this.TabPageActivities.Size = new System.Drawing.Size(708, 334);
          this.TabPageActivities.Text = "Termine und Aktivitäten";
          // 
          // panelControl6
          // 
          this.panelControl6.Controls.Add(this.gridControlActivities);
          this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
          this.panelControl6.Location = new System.Drawing.Point(0, 0);
          this.panelControl6.Name = "panelControl6";
          this.panelControl6.Size = new System.Drawing.Size(708, 334);
          this.panelControl6.TabIndex = 0;
          // 
          // gridControlActivities
          // 
          this.gridControlActivities.Dock = System.Windows.Forms.DockStyle.Fill;
          this.gridControlActivities.Location = new System.Drawing.Point(2, 2);
          this.gridControlActivities.MainView = this.GridViewActivities;
          this.gridControlActivities.Name = "gridControlActivities";
          this.gridControlActivities.Size = new System.Drawing.Size(704, 330);
          this.gridControlActivities.TabIndex = 0;
          this.gridControlActivities.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                      this.GridViewActivities});
          this.gridControlActivities.DoubleClick += new System.EventHandler(this.gridControlActivities_DoubleClick);
          // 
          // GridViewActivities
          // 
          this.GridViewActivities.GridControl = this.gridControlActivities;
          this.GridViewActivities.Name = "GridViewActivities";
          this.GridViewActivities.OptionsFilter.UseNewCustomFilterDialog = true;
          this.GridViewActivities.OptionsView.ShowGroupPanel = false;
          // 
          // gridBand1
          // 
          this.gridBand1.Name = "gridBand1";
          // 
          // gridBandLoan
          // 
          this.gridBandLoan.Name = "gridBandLoan";
          // 
          // gridBandDeliveryNotes
          // 
          this.gridBandDeliveryNotes.Name = "gridBandDeliveryNotes";
          // 
          // gridBandMaterial
          // 
          this.gridBandMaterial.Name = "gridBandMaterial";
          // 
          // gridBandInvoices
          // 
          this.gridBandInvoices.Name = "gridBandInvoices";
          // 
          // gridBandAdditionalDoc
          // 
          this.gridBandAdditionalDoc.Name = "gridBandAdditionalDoc";
          // 
          // txtSum1
          // 
          this.txtSum1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.txtSum1.DataField = "";
          this.txtSum1.Location = new System.Drawing.Point(537, 378);
          this.txtSum1.MaxLength = 0;
          this.txtSum1.Name = "txtSum1";
          this.txtSum1.Properties.Appearance.Options.UseTextOptions = true;
          this.txtSum1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          this.txtSum1.Properties.NullValuePromptAlwaysVisible = false;
          this.txtSum1.Properties.ReadOnly = true;
          this.txtSum1.Size = new System.Drawing.Size(81, 20);
          this.txtSum1.TabIndex = 1006;
          this.txtSum1.TypeCode = 0;
          this.txtSum1.UseParentFont = true;
          // 
          // txtSum2
          // 
          this.txtSum2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.txtSum2.DataField = "";
          this.txtSum2.Location = new System.Drawing.Point(537, 400);
          this.txtSum2.MaxLength = 0;
          this.txtSum2.Name = "txtSum2";
          this.txtSum2.Properties.Appearance.Options.UseTextOptions = true;
          this.txtSum2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          this.txtSum2.Properties.NullValuePromptAlwaysVisible = false;
          this.txtSum2.Properties.ReadOnly = true;
          this.txtSum2.Size = new System.Drawing.Size(81, 20);
          this.txtSum2.TabIndex = 1007;
          this.txtSum2.TypeCode = 0;
          this.txtSum2.UseParentFont = true;
          // 
          // lblSum1
          // 
          this.lblSum1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.lblSum1.Appearance.Options.UseFont = true;
          this.lblSum1.Location = new System.Drawing.Point(412, 381);
          this.lblSum1.Name = "lblSum1";
          this.lblSum1.Size = new System.Drawing.Size(36, 13);
          this.lblSum1.TabIndex = 1008;
          this.lblSum1.Text = "lblSum1";
          // 
          // lblSum2
          // 
          this.lblSum2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.lblSum2.Appearance.Options.UseFont = true;
          this.lblSum2.Location = new System.Drawing.Point(412, 403);
          this.lblSum2.Name = "lblSum2";
          this.lblSum2.Size = new System.Drawing.Size(36, 13);
          this.lblSum2.TabIndex = 1009;
          this.lblSum2.Text = "lblSum2";
          // 
          // btnPrint
          // 
          this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
          this.btnPrint.Location = new System.Drawing.Point(166, 378);
          this.btnPrint.Name = "btnPrint";
          this.btnPrint.Size = new System.Drawing.Size(40, 40);
          toolTipTitleItem9.Text = "Drucken";
          superToolTip9.Items.Add(toolTipTitleItem9);
          this.btnPrint.SuperTip = superToolTip9;
          this.btnPrint.TabIndex = 1010;
          this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
          // 
          // txtMessage
          // 
          this.txtMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.txtMessage.DataField = "";
          this.txtMessage.Location = new System.Drawing.Point(216, 400);
          this.txtMessage.MaxLength = 0;
          this.txtMessage.Name = "txtMessage";
          this.txtMessage.Properties.NullValuePromptAlwaysVisible = false;
          this.txtMessage.Properties.ReadOnly = true;
          this.txtMessage.Size = new System.Drawing.Size(174, 20);
          this.txtMessage.TabIndex = 1011;
          this.txtMessage.TypeCode = 0;
          this.txtMessage.UseParentFont = true;
          this.txtMessage.Visible = false;
          // 
          // txtSum3
          // 
          this.txtSum3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.txtSum3.DataField = "";
          this.txtSum3.Location = new System.Drawing.Point(309, 378);
          this.txtSum3.MaxLength = 0;
          this.txtSum3.Name = "txtSum3";
          this.txtSum3.Properties.Appearance.Options.UseTextOptions = true;
          this.txtSum3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          this.txtSum3.Properties.NullValuePromptAlwaysVisible = false;
          this.txtSum3.Properties.ReadOnly = true;
          this.txtSum3.Size = new System.Drawing.Size(81, 20);
          this.txtSum3.TabIndex = 1012;
          this.txtSum3.TypeCode = 0;
          this.txtSum3.UseParentFont = true;
          // 
          // lblSum3
          // 
          this.lblSum3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.lblSum3.Appearance.Options.UseFont = true;
          this.lblSum3.Location = new System.Drawing.Point(216, 381);
          this.lblSum3.Name = "lblSum3";
          this.lblSum3.Size = new System.Drawing.Size(36, 13);
          this.lblSum3.TabIndex = 1013;
          this.lblSum3.Text = "lblSum3";
          // 
          // gridBandActivities
          // 
          this.gridBandActivities.Caption = "Verknüpfte Daten";
          this.gridBandActivities.Name = "gridBandActivities";
          // 
          // frmOrderDetails
          // 
          this.ClientSize = new System.Drawing.Size(722, 424);
          this.Controls.Add(this.txtSum3);
          this.Controls.Add(this.txtMessage);
          this.Controls.Add(this.lblSum3);
          this.Controls.Add(this.btnPrint);
          this.Controls.Add(this.lblSum2);
          this.Controls.Add(this.lblSum1);
          this.Controls.Add(this.txtSum2);
          this.Controls.Add(this.txtSum1);
          this.Controls.Add(this.TabControlDetails);
          this.Controls.Add(this.btnNullAll);
          this.Controls.Add(this.btnCouldbe);
          this.Controls.Add(this.btnChangeSum);
          this.Controls.Add(this.btnCancel);
          this.Controls.Add(this.btnOk);
          this.Name = "frmOrderDetails";
          this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
          this.Text = "Belegskalkulation";
          this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOrderDetails_Closing);
          this.Load += new System.EventHandler(this.frmOrderDetails_Load);
          this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmOrderDetails_HelpRequested);
          this.fraReCalculation.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.CalcEdit)this.ptxtPurchaseMiscIndeed2).Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.ComboBoxEdit)this.pcmbDocsGroups).Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.CalcEdit)this.ptxtPurchaseMiscIndeed).Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.CalcEdit)this.sdtxtSum).Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.GroupSelection.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(simpleDiagram3D1)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel1)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView1)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(pie3DSeriesLabel2)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(pie3DSeriesView2)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.TabControlDetails)).EndInit();
          this.TabControlDetails.ResumeLayout(false);
          this.TabPageGeneral.ResumeLayout(false);
          this.TabPageWorkingTimes.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
          this.panelControl1.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
          this.TabPageLoan.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
          this.panelControl2.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.grdLoanRecords)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.GridViewLoan)).EndInit();
          this.TabPageDeliveryNotes.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
          this.panelControl3.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.grdDeliveryNotes)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.GridViewDeliveryNotes)).EndInit();
          this.TabPageMaterialDelivered.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
          this.panelControl4.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.grdMaterial)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.GridViewMaterial)).EndInit();
          this.TabPageInvoices.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
          this.panelControl5.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.grdInvoices)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.GridViewInvoices)).EndInit();
          this.TabPageAdditionalType.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
          this.panelControl7.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.grdAdditionalDoc)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.GridViewAdditionalDoc)).EndInit();
          this.TabPageActivities.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
          this.panelControl6.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.gridControlActivities)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.GridViewActivities)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.txtSum1.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.txtSum2.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.txtMessage.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.txtSum3.Properties)).EndInit();
          this.ResumeLayout(false);
          this.PerformLayout();

      }
    }
#pragma warning restore 0108
}
