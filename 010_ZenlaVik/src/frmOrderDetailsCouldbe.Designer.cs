using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace ZenlaVik
{
	/// <summary>
	/// This class shows data of SDOrder. The Material-Header is always displayed.
	/// This form contains to tabpages - dataentry and evaluation.
	/// To the dataentry of the values for special calulation like surcharge, list loan cost, material purchase cost 
	/// and so on, the price sales from this order will be (re)calculated. To the evaluation the correct chart will be selected.
	/// </summary>
	public partial class frmOrderDetailsCouldbe : XtraForm
	{
		/// <summary>
		/// Builds both tabs: data entry recalculates on TextChanged, scenario discounts recalculate
		/// on Leave. Cancel closes via DialogResult; OK relies on its Click handler.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.XtraCharts.XYDiagram3D xyDiagram3D1 = new DevExpress.XtraCharts.XYDiagram3D();
			DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.Bar3DSeriesLabel bar3DSeriesLabel1 = new DevExpress.XtraCharts.Bar3DSeriesLabel();
			DevExpress.XtraCharts.SideBySideBar3DSeriesView sideBySideBar3DSeriesView1 = new DevExpress.XtraCharts.SideBySideBar3DSeriesView();
			DevExpress.XtraCharts.Bar3DSeriesLabel bar3DSeriesLabel2 = new DevExpress.XtraCharts.Bar3DSeriesLabel();
			DevExpress.XtraCharts.SideBySideBar3DSeriesView sideBySideBar3DSeriesView2 = new DevExpress.XtraCharts.SideBySideBar3DSeriesView();
			DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
			DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel1 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
			DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel2 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
			DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel3 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
			DevExpress.XtraCharts.XYDiagram3D xyDiagram3D2 = new DevExpress.XtraCharts.XYDiagram3D();
			DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.Bar3DSeriesLabel bar3DSeriesLabel3 = new DevExpress.XtraCharts.Bar3DSeriesLabel();
			DevExpress.XtraCharts.ManhattanBarSeriesView manhattanBarSeriesView1 = new DevExpress.XtraCharts.ManhattanBarSeriesView();
			DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.Bar3DSeriesLabel bar3DSeriesLabel4 = new DevExpress.XtraCharts.Bar3DSeriesLabel();
			DevExpress.XtraCharts.ManhattanBarSeriesView manhattanBarSeriesView2 = new DevExpress.XtraCharts.ManhattanBarSeriesView();
			DevExpress.XtraCharts.Series series6 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.Bar3DSeriesLabel bar3DSeriesLabel5 = new DevExpress.XtraCharts.Bar3DSeriesLabel();
			DevExpress.XtraCharts.ManhattanBarSeriesView manhattanBarSeriesView3 = new DevExpress.XtraCharts.ManhattanBarSeriesView();
			DevExpress.XtraCharts.Bar3DSeriesLabel bar3DSeriesLabel6 = new DevExpress.XtraCharts.Bar3DSeriesLabel();
			DevExpress.XtraCharts.ManhattanBarSeriesView manhattanBarSeriesView4 = new DevExpress.XtraCharts.ManhattanBarSeriesView();
			DevExpress.XtraCharts.XYDiagram3D xyDiagram3D3 = new DevExpress.XtraCharts.XYDiagram3D();
			DevExpress.XtraCharts.Series series7 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.StackedBar3DSeriesLabel stackedBar3DSeriesLabel1 = new DevExpress.XtraCharts.StackedBar3DSeriesLabel();
			DevExpress.XtraCharts.StackedBar3DSeriesView stackedBar3DSeriesView1 = new DevExpress.XtraCharts.StackedBar3DSeriesView();
			DevExpress.XtraCharts.Series series8 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.StackedBar3DSeriesLabel stackedBar3DSeriesLabel2 = new DevExpress.XtraCharts.StackedBar3DSeriesLabel();
			DevExpress.XtraCharts.StackedBar3DSeriesView stackedBar3DSeriesView2 = new DevExpress.XtraCharts.StackedBar3DSeriesView();
			DevExpress.XtraCharts.Series series9 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.StackedBar3DSeriesLabel stackedBar3DSeriesLabel3 = new DevExpress.XtraCharts.StackedBar3DSeriesLabel();
			DevExpress.XtraCharts.StackedBar3DSeriesView stackedBar3DSeriesView3 = new DevExpress.XtraCharts.StackedBar3DSeriesView();
			DevExpress.XtraCharts.Series series10 = new DevExpress.XtraCharts.Series();
			DevExpress.XtraCharts.StackedBar3DSeriesLabel stackedBar3DSeriesLabel4 = new DevExpress.XtraCharts.StackedBar3DSeriesLabel();
			DevExpress.XtraCharts.StackedBar3DSeriesView stackedBar3DSeriesView4 = new DevExpress.XtraCharts.StackedBar3DSeriesView();
			DevExpress.XtraCharts.StackedBar3DSeriesLabel stackedBar3DSeriesLabel5 = new DevExpress.XtraCharts.StackedBar3DSeriesLabel();
			DevExpress.XtraCharts.StackedBar3DSeriesView stackedBar3DSeriesView5 = new DevExpress.XtraCharts.StackedBar3DSeriesView();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.fraReCalculation = new DevExpress.XtraEditors.PanelControl();
			this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
			this.label19 = new System.Windows.Forms.Label();
			this.lblSumCaption = new System.Windows.Forms.Label();
			this.sdtxtSum = new ZallaFen.Controls.IO.SDTextBox();
			this.sdCostNetSum = new ZallaFen.Controls.IO.SDTextBox();
			this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
			this.sdExternalNet = new ZallaFen.Controls.IO.SDTextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.sdExternalText = new ZallaFen.Controls.IO.SDTextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.sdCostPurchaseExternal = new ZallaFen.Controls.IO.SDCalcEdit();
			this.sdExternalSum = new ZallaFen.Controls.IO.SDTextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.lblCurrencySym1_2 = new System.Windows.Forms.Label();
			this.sdExternalSurcharge = new ZallaFen.Controls.IO.SDCalcEdit();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.sdHoursText = new ZallaFen.Controls.IO.SDTextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.sdHoursComplete = new ZallaFen.Controls.IO.SDTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.sdHoursSum = new ZallaFen.Controls.IO.SDTextBox();
			this.sdCostingperHour = new ZallaFen.Controls.IO.SDCalcEdit();
			this.sdHoursQuantity = new ZallaFen.Controls.IO.SDCalcEdit();
			this.sdLoanNet = new ZallaFen.Controls.IO.SDTextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.lblCurrencySym1_1 = new System.Windows.Forms.Label();
			this.sdHoursPrice = new ZallaFen.Controls.IO.SDCalcEdit();
			this.label11 = new System.Windows.Forms.Label();
			this.sdHoursSurcharge = new ZallaFen.Controls.IO.SDCalcEdit();
			this.label12 = new System.Windows.Forms.Label();
			this.sdHoursSurchargeSum = new ZallaFen.Controls.IO.SDTextBox();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.sdSurchargeText = new ZallaFen.Controls.IO.SDTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.sdPriceMaterial = new ZallaFen.Controls.IO.SDTextBox();
			this.sdMaterialPurchase = new ZallaFen.Controls.IO.SDTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.sdSurchargePrice = new ZallaFen.Controls.IO.SDCalcEdit();
			this.lblCurrencySym1_0 = new System.Windows.Forms.Label();
			this.sdSurchargePriceNet = new ZallaFen.Controls.IO.SDTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.sdSurchargePercent = new ZallaFen.Controls.IO.SDCalcEdit();
			this.label7 = new System.Windows.Forms.Label();
			this.sdSurchargeNet = new ZallaFen.Controls.IO.SDTextBox();
			this.frameDetailDatas = new DevExpress.XtraEditors.PanelControl();
			this.chartControl4 = new DevExpress.XtraCharts.ChartControl();
			this.chartControl3 = new DevExpress.XtraCharts.ChartControl();
			this.chartControl2 = new DevExpress.XtraCharts.ChartControl();
			this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
			this.label40 = new System.Windows.Forms.Label();
			this.sdDBPercent3 = new ZallaFen.Controls.IO.SDTextBox();
			this.sdDBPercent2 = new ZallaFen.Controls.IO.SDTextBox();
			this.sdDBPercent1 = new ZallaFen.Controls.IO.SDTextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.sdDBperHour3 = new ZallaFen.Controls.IO.SDTextBox();
			this.sdDBperHour2 = new ZallaFen.Controls.IO.SDTextBox();
			this.sdDBperHour1 = new ZallaFen.Controls.IO.SDTextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.sdHoursCalc3 = new ZallaFen.Controls.IO.SDTextBox();
			this.sdHoursCalc2 = new ZallaFen.Controls.IO.SDTextBox();
			this.sdHoursCalc1 = new ZallaFen.Controls.IO.SDTextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.sdDBSum3 = new ZallaFen.Controls.IO.SDTextBox();
			this.sdDBSum2 = new ZallaFen.Controls.IO.SDTextBox();
			this.sdDBSum1 = new ZallaFen.Controls.IO.SDTextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.sdCostsVariable3 = new ZallaFen.Controls.IO.SDTextBox();
			this.sdCostsVariable2 = new ZallaFen.Controls.IO.SDTextBox();
			this.sdCostsVariable1 = new ZallaFen.Controls.IO.SDTextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.sdSumBase3 = new ZallaFen.Controls.IO.SDTextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.sdSumBase2 = new ZallaFen.Controls.IO.SDTextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.sdSumBase1 = new ZallaFen.Controls.IO.SDTextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.sdSumNetNew3 = new ZallaFen.Controls.IO.SDTextBox();
			this.sdSumNetNew2 = new ZallaFen.Controls.IO.SDTextBox();
			this.sdSumNetNew1 = new ZallaFen.Controls.IO.SDTextBox();
			this.sdDiscountOverall3 = new ZallaFen.Controls.IO.SDCalcEdit();
			this.sdDiscountOverall2 = new ZallaFen.Controls.IO.SDCalcEdit();
			this.sdDiscountOverall1 = new ZallaFen.Controls.IO.SDCalcEdit();
			this.sdMaterialOverall3 = new ZallaFen.Controls.IO.SDCalcEdit();
			this.sdMaterialOverall2 = new ZallaFen.Controls.IO.SDCalcEdit();
			this.sdMaterialOverall1 = new ZallaFen.Controls.IO.SDCalcEdit();
			this.sdSurchargeOverall3 = new ZallaFen.Controls.IO.SDCalcEdit();
			this.sdSurchargeOverall2 = new ZallaFen.Controls.IO.SDCalcEdit();
			this.sdSurchargeOverall1 = new ZallaFen.Controls.IO.SDCalcEdit();
			this.label27 = new System.Windows.Forms.Label();
			this.sdPriceSale3 = new ZallaFen.Controls.IO.SDTextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.sdPriceSale2 = new ZallaFen.Controls.IO.SDTextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.sdPriceSale1 = new ZallaFen.Controls.IO.SDTextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.toolTip1 = new DevExpress.Utils.ToolTipController();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			((System.ComponentModel.ISupportInitialize)(this.fraReCalculation)).BeginInit();
			this.fraReCalculation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
			this.groupControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sdtxtSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdCostNetSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
			this.groupControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sdExternalNet.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdExternalText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdCostPurchaseExternal.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdExternalSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdExternalSurcharge.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursComplete.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdCostingperHour.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursQuantity.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdLoanNet.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursPrice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursSurcharge.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursSurchargeSum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargeText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdPriceMaterial.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdMaterialPurchase.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargePrice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargePriceNet.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargePercent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargeNet.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.frameDetailDatas)).BeginInit();
			this.frameDetailDatas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chartControl4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xyDiagram3D1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBar3DSeriesView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBar3DSeriesView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartControl3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartControl2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xyDiagram3D2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(manhattanBarSeriesView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(manhattanBarSeriesView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(manhattanBarSeriesView3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(manhattanBarSeriesView4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xyDiagram3D3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesView3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesView4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesLabel5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesView5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBPercent3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBPercent2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBPercent1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBperHour3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBperHour2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBperHour1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursCalc3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursCalc2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursCalc1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBSum3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBSum2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBSum1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdCostsVariable3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdCostsVariable2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdCostsVariable1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSumBase3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSumBase2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSumBase1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSumNetNew3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSumNetNew2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSumNetNew1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDiscountOverall3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDiscountOverall2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDiscountOverall1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdMaterialOverall3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdMaterialOverall2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdMaterialOverall1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargeOverall3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargeOverall2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargeOverall1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdPriceSale3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdPriceSale2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdPriceSale1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			this.xtraTabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnOk.Location = new System.Drawing.Point(474, 551);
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
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(520, 551);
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
			this.fraReCalculation.Controls.Add(this.groupControl4);
			this.fraReCalculation.Controls.Add(this.groupControl3);
			this.fraReCalculation.Controls.Add(this.groupControl2);
			this.fraReCalculation.Controls.Add(this.groupControl1);
			this.fraReCalculation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fraReCalculation.Location = new System.Drawing.Point(0, 0);
			this.fraReCalculation.Name = "fraReCalculation";
			this.fraReCalculation.Size = new System.Drawing.Size(554, 511);
			this.fraReCalculation.TabIndex = 1000;
			// 
			// groupControl4
			// 
			this.groupControl4.AppearanceCaption.Options.UseFont = true;
			this.groupControl4.AppearanceCaption.Options.UseTextOptions = true;
			this.groupControl4.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupControl4.Controls.Add(this.label19);
			this.groupControl4.Controls.Add(this.lblSumCaption);
			this.groupControl4.Controls.Add(this.sdtxtSum);
			this.groupControl4.Controls.Add(this.sdCostNetSum);
			this.groupControl4.Location = new System.Drawing.Point(3, 408);
			this.groupControl4.Name = "groupControl4";
			this.groupControl4.Size = new System.Drawing.Size(545, 95);
			this.groupControl4.TabIndex = 134;
			this.groupControl4.Text = "Gesamtwerte";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(10, 36);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(231, 15);
			this.label19.TabIndex = 127;
			this.label19.Text = "Gesamtkosten netto variabel";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSumCaption
			// 
			this.lblSumCaption.Location = new System.Drawing.Point(10, 62);
			this.lblSumCaption.Name = "lblSumCaption";
			this.lblSumCaption.Size = new System.Drawing.Size(144, 15);
			this.lblSumCaption.TabIndex = 19;
			this.lblSumCaption.Text = "Auftragswert (netto)";
			this.lblSumCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdtxtSum
			// 
			this.sdtxtSum.DataField = "";
			this.sdtxtSum.Location = new System.Drawing.Point(451, 60);
			this.sdtxtSum.MaxLength = 0;
			this.sdtxtSum.Name = "sdtxtSum";
			this.sdtxtSum.Properties.Appearance.Options.UseFont = true;
			this.sdtxtSum.Properties.Appearance.Options.UseTextOptions = true;
			this.sdtxtSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdtxtSum.Properties.NullValuePromptAlwaysVisible = false;
			this.sdtxtSum.Properties.ReadOnly = true;
			this.sdtxtSum.Size = new System.Drawing.Size(67, 21);
			this.sdtxtSum.TabIndex = 70;
			this.sdtxtSum.TabStop = false;
			this.sdtxtSum.TypeCode = 0;
			// 
			// sdCostNetSum
			// 
			this.sdCostNetSum.DataField = "";
			this.sdCostNetSum.Location = new System.Drawing.Point(451, 34);
			this.sdCostNetSum.MaxLength = 0;
			this.sdCostNetSum.Name = "sdCostNetSum";
			this.sdCostNetSum.Properties.Appearance.Options.UseFont = true;
			this.sdCostNetSum.Properties.Appearance.Options.UseTextOptions = true;
			this.sdCostNetSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdCostNetSum.Properties.NullValuePromptAlwaysVisible = false;
			this.sdCostNetSum.Properties.ReadOnly = true;
			this.sdCostNetSum.Size = new System.Drawing.Size(67, 21);
			this.sdCostNetSum.TabIndex = 128;
			this.sdCostNetSum.TabStop = false;
			this.sdCostNetSum.TypeCode = 0;
			// 
			// groupControl3
			// 
			this.groupControl3.AppearanceCaption.Options.UseFont = true;
			this.groupControl3.AppearanceCaption.Options.UseTextOptions = true;
			this.groupControl3.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupControl3.Controls.Add(this.sdExternalNet);
			this.groupControl3.Controls.Add(this.label18);
			this.groupControl3.Controls.Add(this.sdExternalText);
			this.groupControl3.Controls.Add(this.label15);
			this.groupControl3.Controls.Add(this.sdCostPurchaseExternal);
			this.groupControl3.Controls.Add(this.sdExternalSum);
			this.groupControl3.Controls.Add(this.label16);
			this.groupControl3.Controls.Add(this.lblCurrencySym1_2);
			this.groupControl3.Controls.Add(this.sdExternalSurcharge);
			this.groupControl3.Location = new System.Drawing.Point(3, 284);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Size = new System.Drawing.Size(545, 118);
			this.groupControl3.TabIndex = 133;
			this.groupControl3.Text = "Fremdkosten";
			// 
			// sdExternalNet
			// 
			this.sdExternalNet.DataField = "";
			this.sdExternalNet.Location = new System.Drawing.Point(451, 83);
			this.sdExternalNet.MaxLength = 0;
			this.sdExternalNet.Name = "sdExternalNet";
			this.sdExternalNet.Properties.Appearance.Options.UseFont = true;
			this.sdExternalNet.Properties.Appearance.Options.UseTextOptions = true;
			this.sdExternalNet.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdExternalNet.Properties.NullValuePromptAlwaysVisible = false;
			this.sdExternalNet.Properties.ReadOnly = true;
			this.sdExternalNet.Size = new System.Drawing.Size(67, 21);
			this.sdExternalNet.TabIndex = 126;
			this.sdExternalNet.TabStop = false;
			this.sdExternalNet.TypeCode = 0;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(10, 85);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(144, 15);
			this.label18.TabIndex = 125;
			this.label18.Text = "Fremdkosten Netto";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdExternalText
			// 
			this.sdExternalText.DataField = "ExternalText";
			this.sdExternalText.Location = new System.Drawing.Point(115, 57);
			this.sdExternalText.MaxLength = 0;
			this.sdExternalText.Name = "sdExternalText";
			this.sdExternalText.Properties.Appearance.Options.UseFont = true;
			this.sdExternalText.Properties.NullValuePromptAlwaysVisible = false;
			this.sdExternalText.Size = new System.Drawing.Size(225, 21);
			this.sdExternalText.TabIndex = 121;
			this.sdExternalText.TypeCode = 0;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(10, 34);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(120, 15);
			this.label15.TabIndex = 118;
			this.label15.Text = "Fremdkosten Einkauf";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdCostPurchaseExternal
			// 
			this.sdCostPurchaseExternal.DataField = "ExternalPurchaseCosts";
			this.sdCostPurchaseExternal.Location = new System.Drawing.Point(451, 32);
			this.sdCostPurchaseExternal.MaxLength = 0;
			this.sdCostPurchaseExternal.Name = "sdCostPurchaseExternal";
			this.sdCostPurchaseExternal.Properties.Appearance.Options.UseFont = true;
			this.sdCostPurchaseExternal.Properties.Appearance.Options.UseTextOptions = true;
			this.sdCostPurchaseExternal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdCostPurchaseExternal.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdCostPurchaseExternal.Size = new System.Drawing.Size(67, 21);
			this.sdCostPurchaseExternal.TabIndex = 119;
			this.sdCostPurchaseExternal.TypeCode = 0;
			this.sdCostPurchaseExternal.TextChanged += new System.EventHandler(this.sdCostPurchaseExternal_TextChanged);
			// 
			// sdExternalSum
			// 
			this.sdExternalSum.DataField = "";
			this.sdExternalSum.Location = new System.Drawing.Point(451, 57);
			this.sdExternalSum.MaxLength = 0;
			this.sdExternalSum.Name = "sdExternalSum";
			this.sdExternalSum.Properties.Appearance.Options.UseFont = true;
			this.sdExternalSum.Properties.Appearance.Options.UseTextOptions = true;
			this.sdExternalSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdExternalSum.Properties.NullValuePromptAlwaysVisible = false;
			this.sdExternalSum.Properties.ReadOnly = true;
			this.sdExternalSum.Size = new System.Drawing.Size(67, 21);
			this.sdExternalSum.TabIndex = 124;
			this.sdExternalSum.TabStop = false;
			this.sdExternalSum.TypeCode = 0;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(10, 59);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(120, 15);
			this.label16.TabIndex = 120;
			this.label16.Text = "Zu- oder Abschlag";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCurrencySym1_2
			// 
			this.lblCurrencySym1_2.Location = new System.Drawing.Point(413, 58);
			this.lblCurrencySym1_2.Name = "lblCurrencySym1_2";
			this.lblCurrencySym1_2.Size = new System.Drawing.Size(30, 17);
			this.lblCurrencySym1_2.TabIndex = 123;
			this.lblCurrencySym1_2.Text = "EUR";
			this.lblCurrencySym1_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdExternalSurcharge
			// 
			this.sdExternalSurcharge.DataField = "ExternalSurcharge";
			this.sdExternalSurcharge.Location = new System.Drawing.Point(346, 57);
			this.sdExternalSurcharge.MaxLength = 0;
			this.sdExternalSurcharge.Name = "sdExternalSurcharge";
			this.sdExternalSurcharge.Properties.Appearance.Options.UseFont = true;
			this.sdExternalSurcharge.Properties.Appearance.Options.UseTextOptions = true;
			this.sdExternalSurcharge.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdExternalSurcharge.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdExternalSurcharge.Size = new System.Drawing.Size(61, 21);
			this.sdExternalSurcharge.TabIndex = 122;
			this.sdExternalSurcharge.TypeCode = 0;
			this.sdExternalSurcharge.TextChanged += new System.EventHandler(this.sdExternalSurcharge_TextChanged);
			// 
			// groupControl2
			// 
			this.groupControl2.AppearanceCaption.Options.UseFont = true;
			this.groupControl2.AppearanceCaption.Options.UseTextOptions = true;
			this.groupControl2.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupControl2.Controls.Add(this.sdHoursText);
			this.groupControl2.Controls.Add(this.label13);
			this.groupControl2.Controls.Add(this.sdHoursComplete);
			this.groupControl2.Controls.Add(this.label9);
			this.groupControl2.Controls.Add(this.label14);
			this.groupControl2.Controls.Add(this.sdHoursSum);
			this.groupControl2.Controls.Add(this.sdCostingperHour);
			this.groupControl2.Controls.Add(this.sdHoursQuantity);
			this.groupControl2.Controls.Add(this.sdLoanNet);
			this.groupControl2.Controls.Add(this.label10);
			this.groupControl2.Controls.Add(this.lblCurrencySym1_1);
			this.groupControl2.Controls.Add(this.sdHoursPrice);
			this.groupControl2.Controls.Add(this.label11);
			this.groupControl2.Controls.Add(this.sdHoursSurcharge);
			this.groupControl2.Controls.Add(this.label12);
			this.groupControl2.Controls.Add(this.sdHoursSurchargeSum);
			this.groupControl2.Location = new System.Drawing.Point(3, 155);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(545, 123);
			this.groupControl2.TabIndex = 132;
			this.groupControl2.Text = "Lohn";
			// 
			// sdHoursText
			// 
			this.sdHoursText.DataField = "HoursText";
			this.sdHoursText.Location = new System.Drawing.Point(115, 63);
			this.sdHoursText.MaxLength = 0;
			this.sdHoursText.Name = "sdHoursText";
			this.sdHoursText.Properties.Appearance.Options.UseFont = true;
			this.sdHoursText.Properties.NullValuePromptAlwaysVisible = false;
			this.sdHoursText.Size = new System.Drawing.Size(225, 21);
			this.sdHoursText.TabIndex = 108;
			this.sdHoursText.TypeCode = 0;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(10, 91);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(144, 15);
			this.label13.TabIndex = 112;
			this.label13.Text = "Lohnkosten Netto";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdHoursComplete
			// 
			this.sdHoursComplete.DataField = "";
			this.sdHoursComplete.Location = new System.Drawing.Point(213, 89);
			this.sdHoursComplete.MaxLength = 0;
			this.sdHoursComplete.Name = "sdHoursComplete";
			this.sdHoursComplete.Properties.Appearance.Options.UseFont = true;
			this.sdHoursComplete.Properties.Appearance.Options.UseTextOptions = true;
			this.sdHoursComplete.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdHoursComplete.Properties.NullValuePromptAlwaysVisible = false;
			this.sdHoursComplete.Properties.ReadOnly = true;
			this.sdHoursComplete.Size = new System.Drawing.Size(61, 21);
			this.sdHoursComplete.TabIndex = 113;
			this.sdHoursComplete.TabStop = false;
			this.sdHoursComplete.TypeCode = 0;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(10, 40);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(120, 15);
			this.label9.TabIndex = 102;
			this.label9.Text = "kalkulierte Stunden";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(280, 90);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(65, 17);
			this.label14.TabIndex = 114;
			this.label14.Text = " * BML";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdHoursSum
			// 
			this.sdHoursSum.DataField = "";
			this.sdHoursSum.Location = new System.Drawing.Point(451, 38);
			this.sdHoursSum.MaxLength = 0;
			this.sdHoursSum.Name = "sdHoursSum";
			this.sdHoursSum.Properties.Appearance.Options.UseFont = true;
			this.sdHoursSum.Properties.Appearance.Options.UseTextOptions = true;
			this.sdHoursSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdHoursSum.Properties.NullValuePromptAlwaysVisible = false;
			this.sdHoursSum.Properties.ReadOnly = true;
			this.sdHoursSum.Size = new System.Drawing.Size(67, 21);
			this.sdHoursSum.TabIndex = 103;
			this.sdHoursSum.TabStop = false;
			this.sdHoursSum.TypeCode = 0;
			// 
			// sdCostingperHour
			// 
			this.sdCostingperHour.DataField = "CostingPerHour";
			this.sdCostingperHour.Location = new System.Drawing.Point(346, 89);
			this.sdCostingperHour.MaxLength = 0;
			this.sdCostingperHour.Name = "sdCostingperHour";
			this.sdCostingperHour.Properties.Appearance.Options.UseFont = true;
			this.sdCostingperHour.Properties.Appearance.Options.UseTextOptions = true;
			this.sdCostingperHour.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdCostingperHour.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdCostingperHour.Size = new System.Drawing.Size(61, 21);
			this.sdCostingperHour.TabIndex = 115;
			this.sdCostingperHour.TypeCode = 0;
			this.sdCostingperHour.TextChanged += new System.EventHandler(this.sdCostingperHour_TextChanged);
			// 
			// sdHoursQuantity
			// 
			this.sdHoursQuantity.DataField = "HoursQuantity";
			this.sdHoursQuantity.Location = new System.Drawing.Point(213, 38);
			this.sdHoursQuantity.MaxLength = 0;
			this.sdHoursQuantity.Name = "sdHoursQuantity";
			this.sdHoursQuantity.Properties.Appearance.Options.UseFont = true;
			this.sdHoursQuantity.Properties.Appearance.Options.UseTextOptions = true;
			this.sdHoursQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdHoursQuantity.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdHoursQuantity.Size = new System.Drawing.Size(61, 21);
			this.sdHoursQuantity.TabIndex = 104;
			this.sdHoursQuantity.TypeCode = 0;
			this.sdHoursQuantity.TextChanged += new System.EventHandler(this.sdHoursQuantity_TextChanged);
			// 
			// sdLoanNet
			// 
			this.sdLoanNet.DataField = "";
			this.sdLoanNet.Location = new System.Drawing.Point(451, 89);
			this.sdLoanNet.MaxLength = 0;
			this.sdLoanNet.Name = "sdLoanNet";
			this.sdLoanNet.Properties.Appearance.Options.UseFont = true;
			this.sdLoanNet.Properties.Appearance.Options.UseTextOptions = true;
			this.sdLoanNet.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdLoanNet.Properties.NullValuePromptAlwaysVisible = false;
			this.sdLoanNet.Properties.ReadOnly = true;
			this.sdLoanNet.Size = new System.Drawing.Size(67, 21);
			this.sdLoanNet.TabIndex = 116;
			this.sdLoanNet.TabStop = false;
			this.sdLoanNet.TypeCode = 0;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(280, 39);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(65, 17);
			this.label10.TabIndex = 105;
			this.label10.Text = " * Faktor";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCurrencySym1_1
			// 
			this.lblCurrencySym1_1.Location = new System.Drawing.Point(412, 90);
			this.lblCurrencySym1_1.Name = "lblCurrencySym1_1";
			this.lblCurrencySym1_1.Size = new System.Drawing.Size(30, 17);
			this.lblCurrencySym1_1.TabIndex = 117;
			this.lblCurrencySym1_1.Text = "EUR";
			this.lblCurrencySym1_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdHoursPrice
			// 
			this.sdHoursPrice.DataField = "HoursPrice";
			this.sdHoursPrice.Location = new System.Drawing.Point(346, 38);
			this.sdHoursPrice.MaxLength = 0;
			this.sdHoursPrice.Name = "sdHoursPrice";
			this.sdHoursPrice.Properties.Appearance.Options.UseFont = true;
			this.sdHoursPrice.Properties.Appearance.Options.UseTextOptions = true;
			this.sdHoursPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdHoursPrice.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdHoursPrice.Size = new System.Drawing.Size(61, 21);
			this.sdHoursPrice.TabIndex = 106;
			this.sdHoursPrice.TypeCode = 0;
			this.sdHoursPrice.TextChanged += new System.EventHandler(this.sdHoursPrice_TextChanged);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(10, 65);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(120, 15);
			this.label11.TabIndex = 107;
			this.label11.Text = "Zu- oder Abschlag";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdHoursSurcharge
			// 
			this.sdHoursSurcharge.DataField = "HoursSurcharge";
			this.sdHoursSurcharge.Location = new System.Drawing.Point(346, 63);
			this.sdHoursSurcharge.MaxLength = 0;
			this.sdHoursSurcharge.Name = "sdHoursSurcharge";
			this.sdHoursSurcharge.Properties.Appearance.Options.UseFont = true;
			this.sdHoursSurcharge.Properties.Appearance.Options.UseTextOptions = true;
			this.sdHoursSurcharge.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdHoursSurcharge.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdHoursSurcharge.Size = new System.Drawing.Size(61, 21);
			this.sdHoursSurcharge.TabIndex = 109;
			this.sdHoursSurcharge.TypeCode = 0;
			this.sdHoursSurcharge.TextChanged += new System.EventHandler(this.sdHoursSurcharge_TextChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(409, 65);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(27, 17);
			this.label12.TabIndex = 110;
			this.label12.Text = "Std";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// sdHoursSurchargeSum
			// 
			this.sdHoursSurchargeSum.DataField = "";
			this.sdHoursSurchargeSum.Location = new System.Drawing.Point(451, 63);
			this.sdHoursSurchargeSum.MaxLength = 0;
			this.sdHoursSurchargeSum.Name = "sdHoursSurchargeSum";
			this.sdHoursSurchargeSum.Properties.Appearance.Options.UseFont = true;
			this.sdHoursSurchargeSum.Properties.Appearance.Options.UseTextOptions = true;
			this.sdHoursSurchargeSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdHoursSurchargeSum.Properties.NullValuePromptAlwaysVisible = false;
			this.sdHoursSurchargeSum.Properties.ReadOnly = true;
			this.sdHoursSurchargeSum.Size = new System.Drawing.Size(67, 21);
			this.sdHoursSurchargeSum.TabIndex = 111;
			this.sdHoursSurchargeSum.TabStop = false;
			this.sdHoursSurchargeSum.TypeCode = 0;
			// 
			// groupControl1
			// 
			this.groupControl1.AppearanceCaption.Options.UseFont = true;
			this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
			this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupControl1.Controls.Add(this.sdSurchargeText);
			this.groupControl1.Controls.Add(this.label8);
			this.groupControl1.Controls.Add(this.label4);
			this.groupControl1.Controls.Add(this.sdPriceMaterial);
			this.groupControl1.Controls.Add(this.sdMaterialPurchase);
			this.groupControl1.Controls.Add(this.label5);
			this.groupControl1.Controls.Add(this.sdSurchargePrice);
			this.groupControl1.Controls.Add(this.lblCurrencySym1_0);
			this.groupControl1.Controls.Add(this.sdSurchargePriceNet);
			this.groupControl1.Controls.Add(this.label6);
			this.groupControl1.Controls.Add(this.sdSurchargePercent);
			this.groupControl1.Controls.Add(this.label7);
			this.groupControl1.Controls.Add(this.sdSurchargeNet);
			this.groupControl1.Location = new System.Drawing.Point(3, 6);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(545, 143);
			this.groupControl1.TabIndex = 131;
			this.groupControl1.Text = "Material";
			// 
			// sdSurchargeText
			// 
			this.sdSurchargeText.DataField = "SurchargeText";
			this.sdSurchargeText.Location = new System.Drawing.Point(120, 59);
			this.sdSurchargeText.MaxLength = 0;
			this.sdSurchargeText.Name = "sdSurchargeText";
			this.sdSurchargeText.Properties.Appearance.Options.UseFont = true;
			this.sdSurchargeText.Properties.NullValuePromptAlwaysVisible = false;
			this.sdSurchargeText.Size = new System.Drawing.Size(225, 21);
			this.sdSurchargeText.TabIndex = 81;
			this.sdSurchargeText.TypeCode = 0;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(10, 112);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(144, 15);
			this.label8.TabIndex = 101;
			this.label8.Text = "Materialkosten Netto";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(10, 36);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(170, 15);
			this.label4.TabIndex = 78;
			this.label4.Text = "Materialkosten Einkauf";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdPriceMaterial
			// 
			this.sdPriceMaterial.DataField = "";
			this.sdPriceMaterial.Location = new System.Drawing.Point(451, 110);
			this.sdPriceMaterial.MaxLength = 0;
			this.sdPriceMaterial.Name = "sdPriceMaterial";
			this.sdPriceMaterial.Properties.Appearance.Options.UseFont = true;
			this.sdPriceMaterial.Properties.Appearance.Options.UseTextOptions = true;
			this.sdPriceMaterial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdPriceMaterial.Properties.NullValuePromptAlwaysVisible = false;
			this.sdPriceMaterial.Properties.ReadOnly = true;
			this.sdPriceMaterial.Size = new System.Drawing.Size(67, 21);
			this.sdPriceMaterial.TabIndex = 100;
			this.sdPriceMaterial.TabStop = false;
			this.sdPriceMaterial.TypeCode = 0;
			// 
			// sdMaterialPurchase
			// 
			this.sdMaterialPurchase.DataField = "";
			this.sdMaterialPurchase.Location = new System.Drawing.Point(451, 34);
			this.sdMaterialPurchase.MaxLength = 0;
			this.sdMaterialPurchase.Name = "sdMaterialPurchase";
			this.sdMaterialPurchase.Properties.Appearance.Options.UseFont = true;
			this.sdMaterialPurchase.Properties.Appearance.Options.UseTextOptions = true;
			this.sdMaterialPurchase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdMaterialPurchase.Properties.NullValuePromptAlwaysVisible = false;
			this.sdMaterialPurchase.Properties.ReadOnly = true;
			this.sdMaterialPurchase.Size = new System.Drawing.Size(67, 21);
			this.sdMaterialPurchase.TabIndex = 79;
			this.sdMaterialPurchase.TabStop = false;
			this.sdMaterialPurchase.TypeCode = 0;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(10, 61);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(120, 15);
			this.label5.TabIndex = 80;
			this.label5.Text = "Zu- oder Abschlag";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdSurchargePrice
			// 
			this.sdSurchargePrice.DataField = "SurchargePrice";
			this.sdSurchargePrice.Location = new System.Drawing.Point(351, 59);
			this.sdSurchargePrice.MaxLength = 0;
			this.sdSurchargePrice.Name = "sdSurchargePrice";
			this.sdSurchargePrice.Properties.Appearance.Options.UseFont = true;
			this.sdSurchargePrice.Properties.Appearance.Options.UseTextOptions = true;
			this.sdSurchargePrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdSurchargePrice.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdSurchargePrice.Size = new System.Drawing.Size(61, 21);
			this.sdSurchargePrice.TabIndex = 82;
			this.sdSurchargePrice.TypeCode = 0;
			this.sdSurchargePrice.TextChanged += new System.EventHandler(this.sdSurchargePrice_TextChanged);
			// 
			// lblCurrencySym1_0
			// 
			this.lblCurrencySym1_0.Location = new System.Drawing.Point(414, 60);
			this.lblCurrencySym1_0.Name = "lblCurrencySym1_0";
			this.lblCurrencySym1_0.Size = new System.Drawing.Size(30, 17);
			this.lblCurrencySym1_0.TabIndex = 94;
			this.lblCurrencySym1_0.Text = "EUR";
			this.lblCurrencySym1_0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdSurchargePriceNet
			// 
			this.sdSurchargePriceNet.DataField = "";
			this.sdSurchargePriceNet.Location = new System.Drawing.Point(451, 59);
			this.sdSurchargePriceNet.MaxLength = 0;
			this.sdSurchargePriceNet.Name = "sdSurchargePriceNet";
			this.sdSurchargePriceNet.Properties.Appearance.Options.UseFont = true;
			this.sdSurchargePriceNet.Properties.Appearance.Options.UseTextOptions = true;
			this.sdSurchargePriceNet.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdSurchargePriceNet.Properties.NullValuePromptAlwaysVisible = false;
			this.sdSurchargePriceNet.Properties.ReadOnly = true;
			this.sdSurchargePriceNet.Size = new System.Drawing.Size(67, 21);
			this.sdSurchargePriceNet.TabIndex = 95;
			this.sdSurchargePriceNet.TabStop = false;
			this.sdSurchargePriceNet.TypeCode = 0;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(10, 85);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 15);
			this.label6.TabIndex = 96;
			this.label6.Text = "möglicher Rabatt";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdSurchargePercent
			// 
			this.sdSurchargePercent.DataField = "SurchargePercent";
			this.sdSurchargePercent.Location = new System.Drawing.Point(351, 84);
			this.sdSurchargePercent.MaxLength = 0;
			this.sdSurchargePercent.Name = "sdSurchargePercent";
			this.sdSurchargePercent.Properties.Appearance.Options.UseFont = true;
			this.sdSurchargePercent.Properties.Appearance.Options.UseTextOptions = true;
			this.sdSurchargePercent.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdSurchargePercent.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdSurchargePercent.Size = new System.Drawing.Size(61, 21);
			this.sdSurchargePercent.TabIndex = 97;
			this.sdSurchargePercent.TypeCode = 0;
			this.sdSurchargePercent.TextChanged += new System.EventHandler(this.sdSurchargePercent_TextChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(418, 85);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(14, 17);
			this.label7.TabIndex = 98;
			this.label7.Text = "%";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdSurchargeNet
			// 
			this.sdSurchargeNet.DataField = "";
			this.sdSurchargeNet.Location = new System.Drawing.Point(451, 84);
			this.sdSurchargeNet.MaxLength = 0;
			this.sdSurchargeNet.Name = "sdSurchargeNet";
			this.sdSurchargeNet.Properties.Appearance.Options.UseFont = true;
			this.sdSurchargeNet.Properties.Appearance.Options.UseTextOptions = true;
			this.sdSurchargeNet.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdSurchargeNet.Properties.NullValuePromptAlwaysVisible = false;
			this.sdSurchargeNet.Properties.ReadOnly = true;
			this.sdSurchargeNet.Size = new System.Drawing.Size(67, 21);
			this.sdSurchargeNet.TabIndex = 99;
			this.sdSurchargeNet.TabStop = false;
			this.sdSurchargeNet.TypeCode = 0;
			// 
			// frameDetailDatas
			// 
			this.frameDetailDatas.Controls.Add(this.chartControl4);
			this.frameDetailDatas.Controls.Add(this.chartControl3);
			this.frameDetailDatas.Controls.Add(this.chartControl2);
			this.frameDetailDatas.Controls.Add(this.chartControl1);
			this.frameDetailDatas.Controls.Add(this.label40);
			this.frameDetailDatas.Controls.Add(this.sdDBPercent3);
			this.frameDetailDatas.Controls.Add(this.sdDBPercent2);
			this.frameDetailDatas.Controls.Add(this.sdDBPercent1);
			this.frameDetailDatas.Controls.Add(this.label39);
			this.frameDetailDatas.Controls.Add(this.sdDBperHour3);
			this.frameDetailDatas.Controls.Add(this.sdDBperHour2);
			this.frameDetailDatas.Controls.Add(this.sdDBperHour1);
			this.frameDetailDatas.Controls.Add(this.label38);
			this.frameDetailDatas.Controls.Add(this.sdHoursCalc3);
			this.frameDetailDatas.Controls.Add(this.sdHoursCalc2);
			this.frameDetailDatas.Controls.Add(this.sdHoursCalc1);
			this.frameDetailDatas.Controls.Add(this.label37);
			this.frameDetailDatas.Controls.Add(this.label36);
			this.frameDetailDatas.Controls.Add(this.sdDBSum3);
			this.frameDetailDatas.Controls.Add(this.sdDBSum2);
			this.frameDetailDatas.Controls.Add(this.sdDBSum1);
			this.frameDetailDatas.Controls.Add(this.label35);
			this.frameDetailDatas.Controls.Add(this.label34);
			this.frameDetailDatas.Controls.Add(this.label33);
			this.frameDetailDatas.Controls.Add(this.sdCostsVariable3);
			this.frameDetailDatas.Controls.Add(this.sdCostsVariable2);
			this.frameDetailDatas.Controls.Add(this.sdCostsVariable1);
			this.frameDetailDatas.Controls.Add(this.label32);
			this.frameDetailDatas.Controls.Add(this.label29);
			this.frameDetailDatas.Controls.Add(this.sdSumBase3);
			this.frameDetailDatas.Controls.Add(this.label30);
			this.frameDetailDatas.Controls.Add(this.sdSumBase2);
			this.frameDetailDatas.Controls.Add(this.label31);
			this.frameDetailDatas.Controls.Add(this.sdSumBase1);
			this.frameDetailDatas.Controls.Add(this.label28);
			this.frameDetailDatas.Controls.Add(this.sdSumNetNew3);
			this.frameDetailDatas.Controls.Add(this.sdSumNetNew2);
			this.frameDetailDatas.Controls.Add(this.sdSumNetNew1);
			this.frameDetailDatas.Controls.Add(this.sdDiscountOverall3);
			this.frameDetailDatas.Controls.Add(this.sdDiscountOverall2);
			this.frameDetailDatas.Controls.Add(this.sdDiscountOverall1);
			this.frameDetailDatas.Controls.Add(this.sdMaterialOverall3);
			this.frameDetailDatas.Controls.Add(this.sdMaterialOverall2);
			this.frameDetailDatas.Controls.Add(this.sdMaterialOverall1);
			this.frameDetailDatas.Controls.Add(this.sdSurchargeOverall3);
			this.frameDetailDatas.Controls.Add(this.sdSurchargeOverall2);
			this.frameDetailDatas.Controls.Add(this.sdSurchargeOverall1);
			this.frameDetailDatas.Controls.Add(this.label27);
			this.frameDetailDatas.Controls.Add(this.sdPriceSale3);
			this.frameDetailDatas.Controls.Add(this.label26);
			this.frameDetailDatas.Controls.Add(this.sdPriceSale2);
			this.frameDetailDatas.Controls.Add(this.label25);
			this.frameDetailDatas.Controls.Add(this.sdPriceSale1);
			this.frameDetailDatas.Controls.Add(this.label24);
			this.frameDetailDatas.Controls.Add(this.label23);
			this.frameDetailDatas.Controls.Add(this.label22);
			this.frameDetailDatas.Controls.Add(this.label21);
			this.frameDetailDatas.Controls.Add(this.label20);
			this.frameDetailDatas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frameDetailDatas.Location = new System.Drawing.Point(2, 2);
			this.frameDetailDatas.Name = "frameDetailDatas";
			this.frameDetailDatas.Size = new System.Drawing.Size(550, 507);
			this.frameDetailDatas.TabIndex = 130;
			// 
			// chartControl4
			// 
			this.chartControl4.AppearanceName = "Northern Lights";
			xyDiagram3D1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
			xyDiagram3D1.AxisX.Range.SideMarginsEnabled = true;
			xyDiagram3D1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
			xyDiagram3D1.AxisY.Range.SideMarginsEnabled = true;
			xyDiagram3D1.PerspectiveAngle = 15;
			xyDiagram3D1.RotationMatrixSerializable = "0.969289422035217;0.0295562129467726;-0.244145646691322;0;0.00115177081897855;0.992196619510651;0.124687701463699;0;0.24592562019825;-0.121139474213123;0.96169102191925;0;0;0;0;1";
			xyDiagram3D1.RuntimeRotation = true;
			xyDiagram3D1.RuntimeScrolling = true;
			xyDiagram3D1.RuntimeZooming = true;
			this.chartControl4.Diagram = xyDiagram3D1;
			this.chartControl4.Location = new System.Drawing.Point(296, 368);
			this.chartControl4.Name = "chartControl4";
			bar3DSeriesLabel1.LineVisible = true;
			bar3DSeriesLabel1.Visible = false;
			series1.Label = bar3DSeriesLabel1;
			series1.Name = "Series 1";
			series1.View = sideBySideBar3DSeriesView1;
			this.chartControl4.SeriesSerializable = new DevExpress.XtraCharts.Series[] { series1 };
			bar3DSeriesLabel2.LineVisible = true;
			bar3DSeriesLabel2.Visible = true;
			this.chartControl4.SeriesTemplate.Label = bar3DSeriesLabel2;
			this.chartControl4.SeriesTemplate.View = sideBySideBar3DSeriesView2;
			this.chartControl4.Size = new System.Drawing.Size(242, 110);
			this.chartControl4.TabIndex = 186;
			// 
			// chartControl3
			// 
			this.chartControl3.AppearanceName = "The Trees";
			xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
			xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
			xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
			xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
			xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
			xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
			xyDiagram1.EnableScrolling = true;
			xyDiagram1.EnableZooming = true;
			this.chartControl3.Diagram = xyDiagram1;
			this.chartControl3.Location = new System.Drawing.Point(23, 368);
			this.chartControl3.Name = "chartControl3";
			this.chartControl3.PaletteName = "Median";
			sideBySideBarSeriesLabel1.LineVisible = true;
			sideBySideBarSeriesLabel1.Visible = false;
			series2.Label = sideBySideBarSeriesLabel1;
			series2.Name = "Series 1";
			sideBySideBarSeriesLabel2.LineVisible = true;
			sideBySideBarSeriesLabel2.Visible = false;
			series3.Label = sideBySideBarSeriesLabel2;
			series3.Name = "Series 2";
			this.chartControl3.SeriesSerializable = new DevExpress.XtraCharts.Series[] { series2, series3 };
			sideBySideBarSeriesLabel3.LineVisible = true;
			this.chartControl3.SeriesTemplate.Label = sideBySideBarSeriesLabel3;
			this.chartControl3.Size = new System.Drawing.Size(242, 110);
			this.chartControl3.TabIndex = 185;
			// 
			// chartControl2
			// 
			this.chartControl2.AppearanceName = "In A Fog";
			xyDiagram3D2.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
			xyDiagram3D2.AxisX.Range.SideMarginsEnabled = true;
			xyDiagram3D2.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
			xyDiagram3D2.AxisY.Range.SideMarginsEnabled = true;
			xyDiagram3D2.PerspectiveAngle = 15;
			xyDiagram3D2.RotationMatrixSerializable = "0.766044443118978;-0.219846310392954;0.604022773555054;0;0;0.939692620785908;0.342020143325669;0;-0.642787609686539;-0.262002630229385;0.719846310392954;0;0;0;0;1";
			xyDiagram3D2.RuntimeRotation = true;
			xyDiagram3D2.RuntimeScrolling = true;
			xyDiagram3D2.RuntimeZooming = true;
			this.chartControl2.Diagram = xyDiagram3D2;
			this.chartControl2.Location = new System.Drawing.Point(296, 131);
			this.chartControl2.Name = "chartControl2";
			bar3DSeriesLabel3.LineVisible = true;
			bar3DSeriesLabel3.Visible = false;
			series4.Label = bar3DSeriesLabel3;
			series4.Name = "Series 1";
			series4.View = manhattanBarSeriesView1;
			bar3DSeriesLabel4.LineVisible = true;
			bar3DSeriesLabel4.Visible = false;
			series5.Label = bar3DSeriesLabel4;
			series5.Name = "Series 2";
			series5.View = manhattanBarSeriesView2;
			bar3DSeriesLabel5.LineVisible = true;
			bar3DSeriesLabel5.Visible = false;
			series6.Label = bar3DSeriesLabel5;
			series6.Name = "Series 3";
			series6.View = manhattanBarSeriesView3;
			this.chartControl2.SeriesSerializable = new DevExpress.XtraCharts.Series[] { series4, series5, series6 };
			bar3DSeriesLabel6.LineVisible = true;
			bar3DSeriesLabel6.Visible = true;
			this.chartControl2.SeriesTemplate.Label = bar3DSeriesLabel6;
			this.chartControl2.SeriesTemplate.View = manhattanBarSeriesView4;
			this.chartControl2.Size = new System.Drawing.Size(242, 110);
			this.chartControl2.TabIndex = 184;
			// 
			// chartControl1
			// 
			this.chartControl1.AppearanceName = "Gray";
			xyDiagram3D3.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
			xyDiagram3D3.AxisX.Range.SideMarginsEnabled = true;
			xyDiagram3D3.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
			xyDiagram3D3.AxisY.Range.SideMarginsEnabled = true;
			xyDiagram3D3.PerspectiveAngle = 15;
			xyDiagram3D3.RotationMatrixSerializable = "0.883995234966278;0.0803842023015022;-0.460536241531372;0;0.00342977116815746;0.983965814113617;0.178329512476921;0;0.467487007379532;-0.159221842885017;0.869545102119446;0;0;0;0;1";
			xyDiagram3D3.RuntimeRotation = true;
			xyDiagram3D3.RuntimeScrolling = true;
			xyDiagram3D3.RuntimeZooming = true;
			this.chartControl1.Diagram = xyDiagram3D3;
			this.chartControl1.Location = new System.Drawing.Point(23, 131);
			this.chartControl1.Name = "chartControl1";
			this.chartControl1.PaletteName = "Solstice";
			stackedBar3DSeriesLabel1.Visible = false;
			series7.Label = stackedBar3DSeriesLabel1;
			series7.Name = "Series 1";
			series7.View = stackedBar3DSeriesView1;
			stackedBar3DSeriesLabel2.Visible = false;
			series8.Label = stackedBar3DSeriesLabel2;
			series8.Name = "Series 2";
			series8.View = stackedBar3DSeriesView2;
			stackedBar3DSeriesLabel3.Visible = false;
			series9.Label = stackedBar3DSeriesLabel3;
			series9.Name = "Series 3";
			series9.View = stackedBar3DSeriesView3;
			stackedBar3DSeriesLabel4.Visible = false;
			series10.Label = stackedBar3DSeriesLabel4;
			series10.Name = "Series 4";
			series10.View = stackedBar3DSeriesView4;
			this.chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[] { series7, series8, series9, series10 };
			stackedBar3DSeriesLabel5.Visible = true;
			this.chartControl1.SeriesTemplate.Label = stackedBar3DSeriesLabel5;
			this.chartControl1.SeriesTemplate.View = stackedBar3DSeriesView5;
			this.chartControl1.Size = new System.Drawing.Size(242, 110);
			this.chartControl1.TabIndex = 183;
			// 
			// label40
			// 
			this.label40.Location = new System.Drawing.Point(475, 251);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(55, 15);
			this.label40.TabIndex = 182;
			this.label40.Text = "DB in %";
			this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdDBPercent3
			// 
			this.sdDBPercent3.DataField = "";
			this.sdDBPercent3.Location = new System.Drawing.Point(465, 325);
			this.sdDBPercent3.MaxLength = 0;
			this.sdDBPercent3.Name = "sdDBPercent3";
			this.sdDBPercent3.Properties.Appearance.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.sdDBPercent3.Properties.Appearance.Options.UseFont = true;
			this.sdDBPercent3.Properties.Appearance.Options.UseForeColor = true;
			this.sdDBPercent3.Properties.Appearance.Options.UseTextOptions = true;
			this.sdDBPercent3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdDBPercent3.Properties.NullValuePromptAlwaysVisible = false;
			this.sdDBPercent3.Properties.ReadOnly = true;
			this.sdDBPercent3.Size = new System.Drawing.Size(70, 21);
			this.sdDBPercent3.TabIndex = 181;
			this.sdDBPercent3.TabStop = false;
			this.sdDBPercent3.TypeCode = 0;
			// 
			// sdDBPercent2
			// 
			this.sdDBPercent2.DataField = "";
			this.sdDBPercent2.Location = new System.Drawing.Point(465, 298);
			this.sdDBPercent2.MaxLength = 0;
			this.sdDBPercent2.Name = "sdDBPercent2";
			this.sdDBPercent2.Properties.Appearance.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.sdDBPercent2.Properties.Appearance.Options.UseFont = true;
			this.sdDBPercent2.Properties.Appearance.Options.UseForeColor = true;
			this.sdDBPercent2.Properties.Appearance.Options.UseTextOptions = true;
			this.sdDBPercent2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdDBPercent2.Properties.NullValuePromptAlwaysVisible = false;
			this.sdDBPercent2.Properties.ReadOnly = true;
			this.sdDBPercent2.Size = new System.Drawing.Size(70, 21);
			this.sdDBPercent2.TabIndex = 180;
			this.sdDBPercent2.TabStop = false;
			this.sdDBPercent2.TypeCode = 0;
			// 
			// sdDBPercent1
			// 
			this.sdDBPercent1.DataField = "";
			this.sdDBPercent1.Location = new System.Drawing.Point(465, 271);
			this.sdDBPercent1.MaxLength = 0;
			this.sdDBPercent1.Name = "sdDBPercent1";
			this.sdDBPercent1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.sdDBPercent1.Properties.Appearance.Options.UseFont = true;
			this.sdDBPercent1.Properties.Appearance.Options.UseForeColor = true;
			this.sdDBPercent1.Properties.Appearance.Options.UseTextOptions = true;
			this.sdDBPercent1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdDBPercent1.Properties.NullValuePromptAlwaysVisible = false;
			this.sdDBPercent1.Properties.ReadOnly = true;
			this.sdDBPercent1.Size = new System.Drawing.Size(70, 21);
			this.sdDBPercent1.TabIndex = 179;
			this.sdDBPercent1.TabStop = false;
			this.sdDBPercent1.TypeCode = 0;
			// 
			// label39
			// 
			this.label39.Location = new System.Drawing.Point(387, 251);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(77, 15);
			this.label39.TabIndex = 178;
			this.label39.Text = "DB / Stunde";
			this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdDBperHour3
			// 
			this.sdDBperHour3.DataField = "";
			this.sdDBperHour3.Location = new System.Drawing.Point(385, 325);
			this.sdDBperHour3.MaxLength = 0;
			this.sdDBperHour3.Name = "sdDBperHour3";
			this.sdDBperHour3.Properties.Appearance.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.sdDBperHour3.Properties.Appearance.Options.UseFont = true;
			this.sdDBperHour3.Properties.Appearance.Options.UseForeColor = true;
			this.sdDBperHour3.Properties.Appearance.Options.UseTextOptions = true;
			this.sdDBperHour3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdDBperHour3.Properties.NullValuePromptAlwaysVisible = false;
			this.sdDBperHour3.Properties.ReadOnly = true;
			this.sdDBperHour3.Size = new System.Drawing.Size(61, 21);
			this.sdDBperHour3.TabIndex = 177;
			this.sdDBperHour3.TabStop = false;
			this.sdDBperHour3.TypeCode = 0;
			// 
			// sdDBperHour2
			// 
			this.sdDBperHour2.DataField = "";
			this.sdDBperHour2.Location = new System.Drawing.Point(385, 298);
			this.sdDBperHour2.MaxLength = 0;
			this.sdDBperHour2.Name = "sdDBperHour2";
			this.sdDBperHour2.Properties.Appearance.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.sdDBperHour2.Properties.Appearance.Options.UseFont = true;
			this.sdDBperHour2.Properties.Appearance.Options.UseForeColor = true;
			this.sdDBperHour2.Properties.Appearance.Options.UseTextOptions = true;
			this.sdDBperHour2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdDBperHour2.Properties.NullValuePromptAlwaysVisible = false;
			this.sdDBperHour2.Properties.ReadOnly = true;
			this.sdDBperHour2.Size = new System.Drawing.Size(61, 21);
			this.sdDBperHour2.TabIndex = 176;
			this.sdDBperHour2.TabStop = false;
			this.sdDBperHour2.TypeCode = 0;
			// 
			// sdDBperHour1
			// 
			this.sdDBperHour1.DataField = "";
			this.sdDBperHour1.Location = new System.Drawing.Point(385, 271);
			this.sdDBperHour1.MaxLength = 0;
			this.sdDBperHour1.Name = "sdDBperHour1";
			this.sdDBperHour1.Properties.Appearance.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.sdDBperHour1.Properties.Appearance.Options.UseFont = true;
			this.sdDBperHour1.Properties.Appearance.Options.UseForeColor = true;
			this.sdDBperHour1.Properties.Appearance.Options.UseTextOptions = true;
			this.sdDBperHour1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdDBperHour1.Properties.NullValuePromptAlwaysVisible = false;
			this.sdDBperHour1.Properties.ReadOnly = true;
			this.sdDBperHour1.Size = new System.Drawing.Size(61, 21);
			this.sdDBperHour1.TabIndex = 175;
			this.sdDBperHour1.TabStop = false;
			this.sdDBperHour1.TypeCode = 0;
			// 
			// label38
			// 
			this.label38.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label38.Location = new System.Drawing.Point(370, 251);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(10, 15);
			this.label38.TabIndex = 174;
			this.label38.Text = "=";
			this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdHoursCalc3
			// 
			this.sdHoursCalc3.DataField = "";
			this.sdHoursCalc3.Location = new System.Drawing.Point(311, 325);
			this.sdHoursCalc3.MaxLength = 0;
			this.sdHoursCalc3.Name = "sdHoursCalc3";
			this.sdHoursCalc3.Properties.Appearance.Options.UseFont = true;
			this.sdHoursCalc3.Properties.Appearance.Options.UseTextOptions = true;
			this.sdHoursCalc3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdHoursCalc3.Properties.NullValuePromptAlwaysVisible = false;
			this.sdHoursCalc3.Properties.ReadOnly = true;
			this.sdHoursCalc3.Size = new System.Drawing.Size(55, 21);
			this.sdHoursCalc3.TabIndex = 173;
			this.sdHoursCalc3.TabStop = false;
			this.sdHoursCalc3.TypeCode = 0;
			// 
			// sdHoursCalc2
			// 
			this.sdHoursCalc2.DataField = "";
			this.sdHoursCalc2.Location = new System.Drawing.Point(311, 298);
			this.sdHoursCalc2.MaxLength = 0;
			this.sdHoursCalc2.Name = "sdHoursCalc2";
			this.sdHoursCalc2.Properties.Appearance.Options.UseFont = true;
			this.sdHoursCalc2.Properties.Appearance.Options.UseTextOptions = true;
			this.sdHoursCalc2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdHoursCalc2.Properties.NullValuePromptAlwaysVisible = false;
			this.sdHoursCalc2.Properties.ReadOnly = true;
			this.sdHoursCalc2.Size = new System.Drawing.Size(55, 21);
			this.sdHoursCalc2.TabIndex = 172;
			this.sdHoursCalc2.TabStop = false;
			this.sdHoursCalc2.TypeCode = 0;
			// 
			// sdHoursCalc1
			// 
			this.sdHoursCalc1.DataField = "";
			this.sdHoursCalc1.Location = new System.Drawing.Point(311, 271);
			this.sdHoursCalc1.MaxLength = 0;
			this.sdHoursCalc1.Name = "sdHoursCalc1";
			this.sdHoursCalc1.Properties.Appearance.Options.UseFont = true;
			this.sdHoursCalc1.Properties.Appearance.Options.UseTextOptions = true;
			this.sdHoursCalc1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdHoursCalc1.Properties.NullValuePromptAlwaysVisible = false;
			this.sdHoursCalc1.Properties.ReadOnly = true;
			this.sdHoursCalc1.Size = new System.Drawing.Size(55, 21);
			this.sdHoursCalc1.TabIndex = 171;
			this.sdHoursCalc1.TabStop = false;
			this.sdHoursCalc1.TypeCode = 0;
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(317, 251);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(61, 15);
			this.label37.TabIndex = 170;
			this.label37.Text = "Kalk. Std.";
			this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label36
			// 
			this.label36.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label36.Location = new System.Drawing.Point(302, 251);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(10, 15);
			this.label36.TabIndex = 169;
			this.label36.Text = "/";
			this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdDBSum3
			// 
			this.sdDBSum3.DataField = "";
			this.sdDBSum3.Location = new System.Drawing.Point(210, 325);
			this.sdDBSum3.MaxLength = 0;
			this.sdDBSum3.Name = "sdDBSum3";
			this.sdDBSum3.Properties.Appearance.Options.UseFont = true;
			this.sdDBSum3.Properties.Appearance.Options.UseTextOptions = true;
			this.sdDBSum3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdDBSum3.Properties.NullValuePromptAlwaysVisible = false;
			this.sdDBSum3.Properties.ReadOnly = true;
			this.sdDBSum3.Size = new System.Drawing.Size(82, 21);
			this.sdDBSum3.TabIndex = 168;
			this.sdDBSum3.TabStop = false;
			this.sdDBSum3.TypeCode = 0;
			// 
			// sdDBSum2
			// 
			this.sdDBSum2.DataField = "";
			this.sdDBSum2.Location = new System.Drawing.Point(210, 298);
			this.sdDBSum2.MaxLength = 0;
			this.sdDBSum2.Name = "sdDBSum2";
			this.sdDBSum2.Properties.Appearance.Options.UseFont = true;
			this.sdDBSum2.Properties.Appearance.Options.UseTextOptions = true;
			this.sdDBSum2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdDBSum2.Properties.NullValuePromptAlwaysVisible = false;
			this.sdDBSum2.Properties.ReadOnly = true;
			this.sdDBSum2.Size = new System.Drawing.Size(82, 21);
			this.sdDBSum2.TabIndex = 167;
			this.sdDBSum2.TabStop = false;
			this.sdDBSum2.TypeCode = 0;
			// 
			// sdDBSum1
			// 
			this.sdDBSum1.DataField = "";
			this.sdDBSum1.Location = new System.Drawing.Point(210, 271);
			this.sdDBSum1.MaxLength = 0;
			this.sdDBSum1.Name = "sdDBSum1";
			this.sdDBSum1.Properties.Appearance.Options.UseFont = true;
			this.sdDBSum1.Properties.Appearance.Options.UseTextOptions = true;
			this.sdDBSum1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdDBSum1.Properties.NullValuePromptAlwaysVisible = false;
			this.sdDBSum1.Properties.ReadOnly = true;
			this.sdDBSum1.Size = new System.Drawing.Size(82, 21);
			this.sdDBSum1.TabIndex = 166;
			this.sdDBSum1.TabStop = false;
			this.sdDBSum1.TypeCode = 0;
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(207, 251);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(102, 15);
			this.label35.TabIndex = 165;
			this.label35.Text = "Deckungsbeitrag";
			this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label34
			// 
			this.label34.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label34.Location = new System.Drawing.Point(197, 251);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(10, 15);
			this.label34.TabIndex = 164;
			this.label34.Text = "=";
			this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(109, 251);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(93, 15);
			this.label33.TabIndex = 163;
			this.label33.Text = "Variable Kosten";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdCostsVariable3
			// 
			this.sdCostsVariable3.DataField = "";
			this.sdCostsVariable3.Location = new System.Drawing.Point(109, 325);
			this.sdCostsVariable3.MaxLength = 0;
			this.sdCostsVariable3.Name = "sdCostsVariable3";
			this.sdCostsVariable3.Properties.Appearance.Options.UseFont = true;
			this.sdCostsVariable3.Properties.Appearance.Options.UseTextOptions = true;
			this.sdCostsVariable3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdCostsVariable3.Properties.NullValuePromptAlwaysVisible = false;
			this.sdCostsVariable3.Properties.ReadOnly = true;
			this.sdCostsVariable3.Size = new System.Drawing.Size(82, 21);
			this.sdCostsVariable3.TabIndex = 162;
			this.sdCostsVariable3.TabStop = false;
			this.sdCostsVariable3.TypeCode = 0;
			// 
			// sdCostsVariable2
			// 
			this.sdCostsVariable2.DataField = "";
			this.sdCostsVariable2.Location = new System.Drawing.Point(109, 298);
			this.sdCostsVariable2.MaxLength = 0;
			this.sdCostsVariable2.Name = "sdCostsVariable2";
			this.sdCostsVariable2.Properties.Appearance.Options.UseFont = true;
			this.sdCostsVariable2.Properties.Appearance.Options.UseTextOptions = true;
			this.sdCostsVariable2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdCostsVariable2.Properties.NullValuePromptAlwaysVisible = false;
			this.sdCostsVariable2.Properties.ReadOnly = true;
			this.sdCostsVariable2.Size = new System.Drawing.Size(82, 21);
			this.sdCostsVariable2.TabIndex = 161;
			this.sdCostsVariable2.TabStop = false;
			this.sdCostsVariable2.TypeCode = 0;
			// 
			// sdCostsVariable1
			// 
			this.sdCostsVariable1.DataField = "";
			this.sdCostsVariable1.Location = new System.Drawing.Point(109, 271);
			this.sdCostsVariable1.MaxLength = 0;
			this.sdCostsVariable1.Name = "sdCostsVariable1";
			this.sdCostsVariable1.Properties.Appearance.Options.UseFont = true;
			this.sdCostsVariable1.Properties.Appearance.Options.UseTextOptions = true;
			this.sdCostsVariable1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdCostsVariable1.Properties.NullValuePromptAlwaysVisible = false;
			this.sdCostsVariable1.Properties.ReadOnly = true;
			this.sdCostsVariable1.Size = new System.Drawing.Size(82, 21);
			this.sdCostsVariable1.TabIndex = 160;
			this.sdCostsVariable1.TabStop = false;
			this.sdCostsVariable1.TypeCode = 0;
			// 
			// label32
			// 
			this.label32.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.label32.Location = new System.Drawing.Point(97, 251);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(10, 15);
			this.label32.TabIndex = 159;
			this.label32.Text = "-";
			this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(7, 327);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(12, 17);
			this.label29.TabIndex = 158;
			this.label29.Text = "3";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// sdSumBase3
			// 
			this.sdSumBase3.DataField = "";
			this.sdSumBase3.Location = new System.Drawing.Point(23, 325);
			this.sdSumBase3.MaxLength = 0;
			this.sdSumBase3.Name = "sdSumBase3";
			this.sdSumBase3.Properties.Appearance.Options.UseFont = true;
			this.sdSumBase3.Properties.Appearance.Options.UseTextOptions = true;
			this.sdSumBase3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdSumBase3.Properties.NullValuePromptAlwaysVisible = false;
			this.sdSumBase3.Properties.ReadOnly = true;
			this.sdSumBase3.Size = new System.Drawing.Size(67, 21);
			this.sdSumBase3.TabIndex = 157;
			this.sdSumBase3.TabStop = false;
			this.sdSumBase3.TypeCode = 0;
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(7, 300);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(12, 17);
			this.label30.TabIndex = 156;
			this.label30.Text = "2";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// sdSumBase2
			// 
			this.sdSumBase2.DataField = "";
			this.sdSumBase2.Location = new System.Drawing.Point(23, 298);
			this.sdSumBase2.MaxLength = 0;
			this.sdSumBase2.Name = "sdSumBase2";
			this.sdSumBase2.Properties.Appearance.Options.UseFont = true;
			this.sdSumBase2.Properties.Appearance.Options.UseTextOptions = true;
			this.sdSumBase2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdSumBase2.Properties.NullValuePromptAlwaysVisible = false;
			this.sdSumBase2.Properties.ReadOnly = true;
			this.sdSumBase2.Size = new System.Drawing.Size(67, 21);
			this.sdSumBase2.TabIndex = 155;
			this.sdSumBase2.TabStop = false;
			this.sdSumBase2.TypeCode = 0;
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(7, 272);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(12, 17);
			this.label31.TabIndex = 154;
			this.label31.Text = "1";
			this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// sdSumBase1
			// 
			this.sdSumBase1.DataField = "";
			this.sdSumBase1.Location = new System.Drawing.Point(23, 271);
			this.sdSumBase1.MaxLength = 0;
			this.sdSumBase1.Name = "sdSumBase1";
			this.sdSumBase1.Properties.Appearance.Options.UseFont = true;
			this.sdSumBase1.Properties.Appearance.Options.UseTextOptions = true;
			this.sdSumBase1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdSumBase1.Properties.NullValuePromptAlwaysVisible = false;
			this.sdSumBase1.Properties.ReadOnly = true;
			this.sdSumBase1.Size = new System.Drawing.Size(67, 21);
			this.sdSumBase1.TabIndex = 153;
			this.sdSumBase1.TabStop = false;
			this.sdSumBase1.TypeCode = 0;
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(20, 251);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(88, 15);
			this.label28.TabIndex = 152;
			this.label28.Text = "Verkaufspreis";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdSumNetNew3
			// 
			this.sdSumNetNew3.DataField = "";
			this.sdSumNetNew3.Location = new System.Drawing.Point(438, 93);
			this.sdSumNetNew3.MaxLength = 0;
			this.sdSumNetNew3.Name = "sdSumNetNew3";
			this.sdSumNetNew3.Properties.Appearance.Options.UseFont = true;
			this.sdSumNetNew3.Properties.Appearance.Options.UseTextOptions = true;
			this.sdSumNetNew3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdSumNetNew3.Properties.NullValuePromptAlwaysVisible = false;
			this.sdSumNetNew3.Properties.ReadOnly = true;
			this.sdSumNetNew3.Size = new System.Drawing.Size(100, 21);
			this.sdSumNetNew3.TabIndex = 151;
			this.sdSumNetNew3.TabStop = false;
			this.sdSumNetNew3.TypeCode = 0;
			// 
			// sdSumNetNew2
			// 
			this.sdSumNetNew2.DataField = "";
			this.sdSumNetNew2.Location = new System.Drawing.Point(438, 66);
			this.sdSumNetNew2.MaxLength = 0;
			this.sdSumNetNew2.Name = "sdSumNetNew2";
			this.sdSumNetNew2.Properties.Appearance.Options.UseFont = true;
			this.sdSumNetNew2.Properties.Appearance.Options.UseTextOptions = true;
			this.sdSumNetNew2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdSumNetNew2.Properties.NullValuePromptAlwaysVisible = false;
			this.sdSumNetNew2.Properties.ReadOnly = true;
			this.sdSumNetNew2.Size = new System.Drawing.Size(100, 21);
			this.sdSumNetNew2.TabIndex = 150;
			this.sdSumNetNew2.TabStop = false;
			this.sdSumNetNew2.TypeCode = 0;
			// 
			// sdSumNetNew1
			// 
			this.sdSumNetNew1.DataField = "";
			this.sdSumNetNew1.Location = new System.Drawing.Point(438, 39);
			this.sdSumNetNew1.MaxLength = 0;
			this.sdSumNetNew1.Name = "sdSumNetNew1";
			this.sdSumNetNew1.Properties.Appearance.Options.UseFont = true;
			this.sdSumNetNew1.Properties.Appearance.Options.UseTextOptions = true;
			this.sdSumNetNew1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdSumNetNew1.Properties.NullValuePromptAlwaysVisible = false;
			this.sdSumNetNew1.Properties.ReadOnly = true;
			this.sdSumNetNew1.Size = new System.Drawing.Size(100, 21);
			this.sdSumNetNew1.TabIndex = 149;
			this.sdSumNetNew1.TabStop = false;
			this.sdSumNetNew1.TypeCode = 0;
			// 
			// sdDiscountOverall3
			// 
			this.sdDiscountOverall3.DataField = "DiscountOverall3";
			this.sdDiscountOverall3.Location = new System.Drawing.Point(326, 93);
			this.sdDiscountOverall3.MaxLength = 0;
			this.sdDiscountOverall3.Name = "sdDiscountOverall3";
			this.sdDiscountOverall3.Properties.Appearance.Options.UseFont = true;
			this.sdDiscountOverall3.Properties.Appearance.Options.UseTextOptions = true;
			this.sdDiscountOverall3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdDiscountOverall3.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdDiscountOverall3.Size = new System.Drawing.Size(100, 21);
			this.sdDiscountOverall3.TabIndex = 148;
			this.sdDiscountOverall3.TypeCode = 0;
			this.sdDiscountOverall3.Leave += new System.EventHandler(this.sdDiscountOverall3_Leave);
			// 
			// sdDiscountOverall2
			// 
			this.sdDiscountOverall2.DataField = "DiscountOverall2";
			this.sdDiscountOverall2.Location = new System.Drawing.Point(326, 66);
			this.sdDiscountOverall2.MaxLength = 0;
			this.sdDiscountOverall2.Name = "sdDiscountOverall2";
			this.sdDiscountOverall2.Properties.Appearance.Options.UseFont = true;
			this.sdDiscountOverall2.Properties.Appearance.Options.UseTextOptions = true;
			this.sdDiscountOverall2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdDiscountOverall2.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdDiscountOverall2.Size = new System.Drawing.Size(100, 21);
			this.sdDiscountOverall2.TabIndex = 147;
			this.sdDiscountOverall2.TypeCode = 0;
			this.sdDiscountOverall2.Leave += new System.EventHandler(this.sdDiscountOverall2_Leave);
			// 
			// sdDiscountOverall1
			// 
			this.sdDiscountOverall1.DataField = "DiscountOverall1";
			this.sdDiscountOverall1.Location = new System.Drawing.Point(326, 39);
			this.sdDiscountOverall1.MaxLength = 0;
			this.sdDiscountOverall1.Name = "sdDiscountOverall1";
			this.sdDiscountOverall1.Properties.Appearance.Options.UseFont = true;
			this.sdDiscountOverall1.Properties.Appearance.Options.UseTextOptions = true;
			this.sdDiscountOverall1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdDiscountOverall1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdDiscountOverall1.Size = new System.Drawing.Size(100, 21);
			this.sdDiscountOverall1.TabIndex = 146;
			this.sdDiscountOverall1.TypeCode = 0;
			this.sdDiscountOverall1.Leave += new System.EventHandler(this.sdDiscountOverall1_Leave);
			// 
			// sdMaterialOverall3
			// 
			this.sdMaterialOverall3.DataField = "MaterialOverall3";
			this.sdMaterialOverall3.Location = new System.Drawing.Point(214, 93);
			this.sdMaterialOverall3.MaxLength = 0;
			this.sdMaterialOverall3.Name = "sdMaterialOverall3";
			this.sdMaterialOverall3.Properties.Appearance.Options.UseFont = true;
			this.sdMaterialOverall3.Properties.Appearance.Options.UseTextOptions = true;
			this.sdMaterialOverall3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdMaterialOverall3.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdMaterialOverall3.Size = new System.Drawing.Size(100, 21);
			this.sdMaterialOverall3.TabIndex = 145;
			this.sdMaterialOverall3.TypeCode = 0;
			this.sdMaterialOverall3.Leave += new System.EventHandler(this.sdMaterialOverall3_Leave);
			// 
			// sdMaterialOverall2
			// 
			this.sdMaterialOverall2.DataField = "MaterialOverall2";
			this.sdMaterialOverall2.Location = new System.Drawing.Point(214, 66);
			this.sdMaterialOverall2.MaxLength = 0;
			this.sdMaterialOverall2.Name = "sdMaterialOverall2";
			this.sdMaterialOverall2.Properties.Appearance.Options.UseFont = true;
			this.sdMaterialOverall2.Properties.Appearance.Options.UseTextOptions = true;
			this.sdMaterialOverall2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdMaterialOverall2.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdMaterialOverall2.Size = new System.Drawing.Size(100, 21);
			this.sdMaterialOverall2.TabIndex = 144;
			this.sdMaterialOverall2.TypeCode = 0;
			this.sdMaterialOverall2.Leave += new System.EventHandler(this.sdMaterialOverall2_Leave);
			// 
			// sdMaterialOverall1
			// 
			this.sdMaterialOverall1.DataField = "MaterialOverall1";
			this.sdMaterialOverall1.Location = new System.Drawing.Point(214, 39);
			this.sdMaterialOverall1.MaxLength = 0;
			this.sdMaterialOverall1.Name = "sdMaterialOverall1";
			this.sdMaterialOverall1.Properties.Appearance.Options.UseFont = true;
			this.sdMaterialOverall1.Properties.Appearance.Options.UseTextOptions = true;
			this.sdMaterialOverall1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdMaterialOverall1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdMaterialOverall1.Size = new System.Drawing.Size(100, 21);
			this.sdMaterialOverall1.TabIndex = 143;
			this.sdMaterialOverall1.TypeCode = 0;
			this.sdMaterialOverall1.Leave += new System.EventHandler(this.sdMaterialOverall1_Leave);
			// 
			// sdSurchargeOverall3
			// 
			this.sdSurchargeOverall3.DataField = "SurchargeOverall3";
			this.sdSurchargeOverall3.Location = new System.Drawing.Point(102, 93);
			this.sdSurchargeOverall3.MaxLength = 0;
			this.sdSurchargeOverall3.Name = "sdSurchargeOverall3";
			this.sdSurchargeOverall3.Properties.Appearance.Options.UseFont = true;
			this.sdSurchargeOverall3.Properties.Appearance.Options.UseTextOptions = true;
			this.sdSurchargeOverall3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdSurchargeOverall3.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdSurchargeOverall3.Size = new System.Drawing.Size(100, 21);
			this.sdSurchargeOverall3.TabIndex = 142;
			this.sdSurchargeOverall3.TypeCode = 0;
			this.sdSurchargeOverall3.Leave += new System.EventHandler(this.sdSurchargeOverall3_Leave);
			// 
			// sdSurchargeOverall2
			// 
			this.sdSurchargeOverall2.DataField = "SurchargeOverall2";
			this.sdSurchargeOverall2.Location = new System.Drawing.Point(102, 66);
			this.sdSurchargeOverall2.MaxLength = 0;
			this.sdSurchargeOverall2.Name = "sdSurchargeOverall2";
			this.sdSurchargeOverall2.Properties.Appearance.Options.UseFont = true;
			this.sdSurchargeOverall2.Properties.Appearance.Options.UseTextOptions = true;
			this.sdSurchargeOverall2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdSurchargeOverall2.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdSurchargeOverall2.Size = new System.Drawing.Size(100, 21);
			this.sdSurchargeOverall2.TabIndex = 141;
			this.sdSurchargeOverall2.TypeCode = 0;
			this.sdSurchargeOverall2.Leave += new System.EventHandler(this.sdSurchargeOverall2_Leave);
			// 
			// sdSurchargeOverall1
			// 
			this.sdSurchargeOverall1.DataField = "SurchargeOverall1";
			this.sdSurchargeOverall1.Location = new System.Drawing.Point(102, 39);
			this.sdSurchargeOverall1.MaxLength = 0;
			this.sdSurchargeOverall1.Name = "sdSurchargeOverall1";
			this.sdSurchargeOverall1.Properties.Appearance.Options.UseFont = true;
			this.sdSurchargeOverall1.Properties.Appearance.Options.UseTextOptions = true;
			this.sdSurchargeOverall1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdSurchargeOverall1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.sdSurchargeOverall1.Size = new System.Drawing.Size(100, 21);
			this.sdSurchargeOverall1.TabIndex = 140;
			this.sdSurchargeOverall1.TypeCode = 0;
			this.sdSurchargeOverall1.Leave += new System.EventHandler(this.sdSurchargeOverall1_Leave);
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(7, 94);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(12, 17);
			this.label27.TabIndex = 139;
			this.label27.Text = "3";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// sdPriceSale3
			// 
			this.sdPriceSale3.DataField = "";
			this.sdPriceSale3.Location = new System.Drawing.Point(23, 93);
			this.sdPriceSale3.MaxLength = 0;
			this.sdPriceSale3.Name = "sdPriceSale3";
			this.sdPriceSale3.Properties.Appearance.Options.UseFont = true;
			this.sdPriceSale3.Properties.Appearance.Options.UseTextOptions = true;
			this.sdPriceSale3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdPriceSale3.Properties.NullValuePromptAlwaysVisible = false;
			this.sdPriceSale3.Properties.ReadOnly = true;
			this.sdPriceSale3.Size = new System.Drawing.Size(67, 21);
			this.sdPriceSale3.TabIndex = 138;
			this.sdPriceSale3.TabStop = false;
			this.sdPriceSale3.TypeCode = 0;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(7, 67);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(12, 17);
			this.label26.TabIndex = 137;
			this.label26.Text = "2";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// sdPriceSale2
			// 
			this.sdPriceSale2.DataField = "";
			this.sdPriceSale2.Location = new System.Drawing.Point(23, 66);
			this.sdPriceSale2.MaxLength = 0;
			this.sdPriceSale2.Name = "sdPriceSale2";
			this.sdPriceSale2.Properties.Appearance.Options.UseFont = true;
			this.sdPriceSale2.Properties.Appearance.Options.UseTextOptions = true;
			this.sdPriceSale2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdPriceSale2.Properties.NullValuePromptAlwaysVisible = false;
			this.sdPriceSale2.Properties.ReadOnly = true;
			this.sdPriceSale2.Size = new System.Drawing.Size(67, 21);
			this.sdPriceSale2.TabIndex = 136;
			this.sdPriceSale2.TabStop = false;
			this.sdPriceSale2.TypeCode = 0;
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(7, 40);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(12, 17);
			this.label25.TabIndex = 135;
			this.label25.Text = "1";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// sdPriceSale1
			// 
			this.sdPriceSale1.DataField = "";
			this.sdPriceSale1.Location = new System.Drawing.Point(23, 39);
			this.sdPriceSale1.MaxLength = 0;
			this.sdPriceSale1.Name = "sdPriceSale1";
			this.sdPriceSale1.Properties.Appearance.Options.UseFont = true;
			this.sdPriceSale1.Properties.Appearance.Options.UseTextOptions = true;
			this.sdPriceSale1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sdPriceSale1.Properties.NullValuePromptAlwaysVisible = false;
			this.sdPriceSale1.Properties.ReadOnly = true;
			this.sdPriceSale1.Size = new System.Drawing.Size(67, 21);
			this.sdPriceSale1.TabIndex = 134;
			this.sdPriceSale1.TabStop = false;
			this.sdPriceSale1.TypeCode = 0;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(454, 17);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(81, 15);
			this.label24.TabIndex = 133;
			this.label24.Text = "Verkaufspreis";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(335, 17);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(91, 15);
			this.label23.TabIndex = 132;
			this.label23.Text = "% Skonto";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(213, 17);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(117, 15);
			this.label22.TabIndex = 131;
			this.label22.Text = "% Nachlass Material";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(101, 17);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(117, 15);
			this.label21.TabIndex = 130;
			this.label21.Text = "% Nachlass v. Ges.";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(20, 17);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(83, 15);
			this.label20.TabIndex = 129;
			this.label20.Text = "Verkaufspreis";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.frameDetailDatas);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(554, 511);
			this.panelControl1.TabIndex = 0;
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
			this.xtraTabControl1.Location = new System.Drawing.Point(3, 6);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
			this.xtraTabControl1.Size = new System.Drawing.Size(561, 541);
			this.xtraTabControl1.TabIndex = 1001;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.xtraTabPage1, this.xtraTabPage2 });
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Controls.Add(this.fraReCalculation);
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(554, 511);
			this.xtraTabPage1.Text = "Dateneingabe";
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Controls.Add(this.panelControl1);
			this.xtraTabPage2.Name = "xtraTabPage2";
			this.xtraTabPage2.Size = new System.Drawing.Size(554, 511);
			this.xtraTabPage2.Text = "Auswertungen";
			// 
			// frmOrderDetailsCouldbe
			// 
			this.ClientSize = new System.Drawing.Size(566, 597);
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOrderDetailsCouldbe";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Szenarios ...";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOrderDetailsCouldbe_Closing);
			this.Load += new System.EventHandler(this.frmOrderDetailsCouldbe_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmOrderDetailsCouldbe_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.fraReCalculation)).EndInit();
			this.fraReCalculation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
			this.groupControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sdtxtSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdCostNetSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
			this.groupControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sdExternalNet.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdExternalText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdCostPurchaseExternal.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdExternalSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdExternalSurcharge.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sdHoursText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursComplete.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdCostingperHour.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursQuantity.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdLoanNet.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursPrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursSurcharge.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursSurchargeSum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargeText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdPriceMaterial.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdMaterialPurchase.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargePrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargePriceNet.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargePercent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargeNet.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.frameDetailDatas)).EndInit();
			this.frameDetailDatas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(xyDiagram3D1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBar3DSeriesView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBar3DSeriesView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartControl4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartControl3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(xyDiagram3D2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(manhattanBarSeriesView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(manhattanBarSeriesView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(manhattanBarSeriesView3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(bar3DSeriesLabel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(manhattanBarSeriesView4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartControl2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(xyDiagram3D3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesView3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesView4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesLabel5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(stackedBar3DSeriesView5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBPercent3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBPercent2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBPercent1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBperHour3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBperHour2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBperHour1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursCalc3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursCalc2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdHoursCalc1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBSum3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBSum2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDBSum1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdCostsVariable3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdCostsVariable2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdCostsVariable1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSumBase3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSumBase2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSumBase1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSumNetNew3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSumNetNew2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSumNetNew1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDiscountOverall3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDiscountOverall2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdDiscountOverall1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdMaterialOverall3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdMaterialOverall2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdMaterialOverall1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargeOverall3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargeOverall2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdSurchargeOverall1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdPriceSale3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdPriceSale2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdPriceSale1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			this.xtraTabPage2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
