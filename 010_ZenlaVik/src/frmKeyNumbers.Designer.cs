using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Skins;
using AlneZo;
using SDHelpers;
using SDControls;
using ZenlaVik.Tables;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraCharts;
using DevExpress.Charts.Native;
using FENTEVO;
using TorriZa;

namespace ZenlaVik
{
    partial class frmKeyNumbers
    {
        private DevExpress.XtraEditors.PanelControl panelControl9;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel4;
        private Label lblInvoiceSumYearValue;
        private Label lblInvoiceSumYear;
        private DevExpress.XtraGrid.GridControl gridMain;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridViewMain;
        private Panel panel1;
        private Label lblOpenVouchersValue;
        private Panel pnlOpenDeliveryNotes;
        private Label lblOpenDeliveryNotesValue;
        private Label lblOpenDeliveryNotes;
        private Panel pnlOpenOrders;
        private Label lblOpenOrdersValue;
        private Label lblOpenOrders;
        private Panel panel3;
        private Label lblInvoiceSumMonthValue;
        private Label lblInvoiceSumMonth;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandMain;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem cmnuReloadData;
        private Label lblOpenVouchers;
        private ChartControl chartInvoicesMonth;
        private ChartControl chartInvoicesYear;

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        #region Windows Form-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            var diagram2 = new XYDiagram();
            var series2 = new Series();
            var pointSeriesLabel3 = new PointSeriesLabel();
            var lineSeriesView3 = new LineSeriesView();
            var series3 = new Series();
            var pointSeriesLabel6 = new PointSeriesLabel();
            var lineSeriesView6 = new LineSeriesView();
            var pointSeriesLabel1 = new PointSeriesLabel();
            var lineSeriesView1 = new LineSeriesView();
            var chartTitle2 = new ChartTitle();
            var diagram1 = new XYDiagram();
            var series1 = new Series();
            var sideBySideBarSeriesLabel1 = new SideBySideBarSeriesLabel();
            var pointOptions1 = new PointOptions();
            var series4 = new Series();
            var sideBySideBarSeriesLabel2 = new SideBySideBarSeriesLabel();
            var pointOptions2 = new PointOptions();
            var pointSeriesLabel2 = new PointSeriesLabel();
            var lineSeriesView2 = new LineSeriesView();
            var chartTitle1 = new ChartTitle();
            panelControl9 = new DevExpress.XtraEditors.PanelControl();
            tableLayoutPanel1 = new TableLayoutPanel();
            gridMain = new DevExpress.XtraGrid.GridControl();
            contextMenuStrip1 = new ContextMenuStrip();
            cmnuReloadData = new ToolStripMenuItem();
            gridViewMain = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            panel1 = new Panel();
            lblOpenVouchersValue = new Label();
            lblOpenVouchers = new Label();
            panel4 = new Panel();
            lblInvoiceSumYearValue = new Label();
            chartInvoicesYear = new ChartControl();
            lblInvoiceSumYear = new Label();
            pnlOpenDeliveryNotes = new Panel();
            lblOpenDeliveryNotesValue = new Label();
            lblOpenDeliveryNotes = new Label();
            pnlOpenOrders = new Panel();
            lblOpenOrdersValue = new Label();
            lblOpenOrders = new Label();
            panel3 = new Panel();
            lblInvoiceSumMonthValue = new Label();
            chartInvoicesMonth = new ChartControl();
            lblInvoiceSumMonth = new Label();
            gridBandMain = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            ((System.ComponentModel.ISupportInitialize)(panelControl9)).BeginInit();
            panelControl9.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridMain)).BeginInit();
            contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridViewMain)).BeginInit();
            panel1.SuspendLayout();
            panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chartInvoicesYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(diagram2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            pnlOpenDeliveryNotes.SuspendLayout();
            pnlOpenOrders.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chartInvoicesMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(diagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            SuspendLayout();
            // 
            // panelControl9
            // 
            panelControl9.Controls.Add(tableLayoutPanel1);
            panelControl9.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl9.Location = new System.Drawing.Point(0, 0);
            panelControl9.Name = "panelControl9";
            panelControl9.Size = new System.Drawing.Size(598, 488);
            panelControl9.TabIndex = 43;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(gridMain, 1, 2);
            tableLayoutPanel1.Controls.Add(panel1, 0, 2);
            tableLayoutPanel1.Controls.Add(panel4, 1, 1);
            tableLayoutPanel1.Controls.Add(pnlOpenDeliveryNotes, 1, 0);
            tableLayoutPanel1.Controls.Add(pnlOpenOrders, 0, 0);
            tableLayoutPanel1.Controls.Add(panel3, 0, 1);
            tableLayoutPanel1.Location = new System.Drawing.Point(11, 7);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel1.Size = new System.Drawing.Size(576, 477);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // gridMain
            // 
            gridMain.ContextMenuStrip = contextMenuStrip1;
            gridMain.Dock = System.Windows.Forms.DockStyle.Fill;
            gridMain.Location = new System.Drawing.Point(291, 360);
            gridMain.MainView = gridViewMain;
            gridMain.Name = "gridMain";
            gridMain.Size = new System.Drawing.Size(282, 114);
            gridMain.TabIndex = 45;
            gridMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gridViewMain});
            gridMain.DoubleClick += gridMain_DoubleClick;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            cmnuReloadData});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(161, 26);
            // 
            // cmnuReloadData
            // 
            cmnuReloadData.Name = "cmnuReloadData";
            cmnuReloadData.Size = new System.Drawing.Size(160, 22);
            cmnuReloadData.Text = "Daten neu laden";
            cmnuReloadData.Click += cmnuReloadData_Click;
            // 
            // gridViewMain
            // 
            gridViewMain.GridControl = gridMain;
            gridViewMain.MinBandPanelRowCount = 2;
            gridViewMain.Name = "gridViewMain";
            gridViewMain.OptionsFilter.UseNewCustomFilterDialog = true;
            gridViewMain.OptionsMenu.ShowGroupSummaryEditorItem = true;
            gridViewMain.OptionsView.ShowBands = false;
            gridViewMain.OptionsView.ShowGroupPanel = false;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            panel1.Controls.Add(lblOpenVouchersValue);
            panel1.Controls.Add(lblOpenVouchers);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(3, 360);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(282, 114);
            panel1.TabIndex = 44;
            // 
            // lblOpenVouchersValue
            // 
            lblOpenVouchersValue.BackColor = System.Drawing.Color.Transparent;
            lblOpenVouchersValue.ContextMenuStrip = contextMenuStrip1;
            lblOpenVouchersValue.Cursor = System.Windows.Forms.Cursors.Hand;
            lblOpenVouchersValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblOpenVouchersValue.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblOpenVouchersValue.ForeColor = System.Drawing.Color.White;
            lblOpenVouchersValue.Location = new System.Drawing.Point(0, 34);
            lblOpenVouchersValue.Name = "lblOpenVouchersValue";
            lblOpenVouchersValue.Size = new System.Drawing.Size(282, 80);
            lblOpenVouchersValue.TabIndex = 8;
            lblOpenVouchersValue.Text = "0 €";
            lblOpenVouchersValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblOpenVouchersValue.Click += lblOpenVouchersValue_Click;
            // 
            // lblOpenVouchers
            // 
            lblOpenVouchers.BackColor = System.Drawing.Color.Transparent;
            lblOpenVouchers.ContextMenuStrip = contextMenuStrip1;
            lblOpenVouchers.Dock = System.Windows.Forms.DockStyle.Top;
            lblOpenVouchers.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblOpenVouchers.ForeColor = System.Drawing.Color.White;
            lblOpenVouchers.Location = new System.Drawing.Point(0, 0);
            lblOpenVouchers.Name = "lblOpenVouchers";
            lblOpenVouchers.Size = new System.Drawing.Size(282, 34);
            lblOpenVouchers.TabIndex = 7;
            lblOpenVouchers.Text = "offene Zahlungen";
            lblOpenVouchers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel4
            // 
            panel4.BackColor = System.Drawing.Color.Plum;
            panel4.Controls.Add(lblInvoiceSumYearValue);
            panel4.Controls.Add(chartInvoicesYear);
            panel4.Controls.Add(lblInvoiceSumYear);
            panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            panel4.Location = new System.Drawing.Point(291, 122);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(282, 232);
            panel4.TabIndex = 3;
            // 
            // lblInvoiceSumYearValue
            // 
            lblInvoiceSumYearValue.BackColor = System.Drawing.Color.Transparent;
            lblInvoiceSumYearValue.ContextMenuStrip = contextMenuStrip1;
            lblInvoiceSumYearValue.Cursor = System.Windows.Forms.Cursors.Hand;
            lblInvoiceSumYearValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblInvoiceSumYearValue.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblInvoiceSumYearValue.ForeColor = System.Drawing.Color.White;
            lblInvoiceSumYearValue.Location = new System.Drawing.Point(0, 34);
            lblInvoiceSumYearValue.Name = "lblInvoiceSumYearValue";
            lblInvoiceSumYearValue.Size = new System.Drawing.Size(282, 79);
            lblInvoiceSumYearValue.TabIndex = 3;
            lblInvoiceSumYearValue.Text = "0 €";
            lblInvoiceSumYearValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chartInvoicesYear
            // 
            chartInvoicesYear.AppearanceName = "Light";
            chartInvoicesYear.ContextMenuStrip = contextMenuStrip1;
            diagram2.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            diagram2.AxisX.Range.SideMarginsEnabled = true;
            diagram2.AxisX.VisibleInPanesSerializable = "-1";
            diagram2.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            diagram2.AxisY.Range.SideMarginsEnabled = true;
            diagram2.AxisY.Visible = false;
            diagram2.AxisY.VisibleInPanesSerializable = "-1";
            chartInvoicesYear.Diagram = diagram2;
            chartInvoicesYear.Dock = System.Windows.Forms.DockStyle.Bottom;
            chartInvoicesYear.Legend.Visible = false;
            chartInvoicesYear.Location = new System.Drawing.Point(0, 113);
            chartInvoicesYear.Name = "chartInvoicesYear";
            chartInvoicesYear.PaletteName = "Office";
            chartInvoicesYear.RuntimeSelection = true;
            pointSeriesLabel3.LineVisible = true;
            pointSeriesLabel3.Visible = false;
            series2.Label = pointSeriesLabel3;
            series2.Name = "Series 1";
            series2.View = lineSeriesView3;
            pointSeriesLabel6.LineVisible = true;
            pointSeriesLabel6.Visible = false;
            series3.Label = pointSeriesLabel6;
            series3.Name = "Series 2";
            series3.View = lineSeriesView6;
            chartInvoicesYear.SeriesSerializable = new Series[] {
            series2,
            series3};
            pointSeriesLabel1.LineVisible = true;
            chartInvoicesYear.SeriesTemplate.Label = pointSeriesLabel1;
            chartInvoicesYear.SeriesTemplate.View = lineSeriesView1;
            chartInvoicesYear.Size = new System.Drawing.Size(282, 119);
            chartInvoicesYear.TabIndex = 34;
            chartTitle2.Text = "";
            chartInvoicesYear.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle2});
            // 
            // lblInvoiceSumYear
            // 
            lblInvoiceSumYear.BackColor = System.Drawing.Color.Transparent;
            lblInvoiceSumYear.ContextMenuStrip = contextMenuStrip1;
            lblInvoiceSumYear.Dock = System.Windows.Forms.DockStyle.Top;
            lblInvoiceSumYear.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblInvoiceSumYear.ForeColor = System.Drawing.Color.White;
            lblInvoiceSumYear.Location = new System.Drawing.Point(0, 0);
            lblInvoiceSumYear.Name = "lblInvoiceSumYear";
            lblInvoiceSumYear.Size = new System.Drawing.Size(282, 34);
            lblInvoiceSumYear.TabIndex = 2;
            lblInvoiceSumYear.Text = "verrechnet Jahr";
            lblInvoiceSumYear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlOpenDeliveryNotes
            // 
            pnlOpenDeliveryNotes.BackColor = System.Drawing.Color.CornflowerBlue;
            pnlOpenDeliveryNotes.Controls.Add(lblOpenDeliveryNotesValue);
            pnlOpenDeliveryNotes.Controls.Add(lblOpenDeliveryNotes);
            pnlOpenDeliveryNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlOpenDeliveryNotes.Location = new System.Drawing.Point(291, 3);
            pnlOpenDeliveryNotes.Name = "pnlOpenDeliveryNotes";
            pnlOpenDeliveryNotes.Size = new System.Drawing.Size(282, 113);
            pnlOpenDeliveryNotes.TabIndex = 1;
            // 
            // lblOpenDeliveryNotesValue
            // 
            lblOpenDeliveryNotesValue.BackColor = System.Drawing.Color.Transparent;
            lblOpenDeliveryNotesValue.ContextMenuStrip = contextMenuStrip1;
            lblOpenDeliveryNotesValue.Cursor = System.Windows.Forms.Cursors.Hand;
            lblOpenDeliveryNotesValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblOpenDeliveryNotesValue.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblOpenDeliveryNotesValue.ForeColor = System.Drawing.Color.White;
            lblOpenDeliveryNotesValue.Location = new System.Drawing.Point(0, 34);
            lblOpenDeliveryNotesValue.Name = "lblOpenDeliveryNotesValue";
            lblOpenDeliveryNotesValue.Size = new System.Drawing.Size(282, 79);
            lblOpenDeliveryNotesValue.TabIndex = 3;
            lblOpenDeliveryNotesValue.Text = "0 €";
            lblOpenDeliveryNotesValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOpenDeliveryNotes
            // 
            lblOpenDeliveryNotes.BackColor = System.Drawing.Color.Transparent;
            lblOpenDeliveryNotes.ContextMenuStrip = contextMenuStrip1;
            lblOpenDeliveryNotes.Dock = System.Windows.Forms.DockStyle.Top;
            lblOpenDeliveryNotes.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblOpenDeliveryNotes.ForeColor = System.Drawing.Color.White;
            lblOpenDeliveryNotes.Location = new System.Drawing.Point(0, 0);
            lblOpenDeliveryNotes.Name = "lblOpenDeliveryNotes";
            lblOpenDeliveryNotes.Size = new System.Drawing.Size(282, 34);
            lblOpenDeliveryNotes.TabIndex = 2;
            lblOpenDeliveryNotes.Text = "offene Lieferscheine";
            lblOpenDeliveryNotes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlOpenOrders
            // 
            pnlOpenOrders.BackColor = System.Drawing.Color.CornflowerBlue;
            pnlOpenOrders.Controls.Add(lblOpenOrdersValue);
            pnlOpenOrders.Controls.Add(lblOpenOrders);
            pnlOpenOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlOpenOrders.Location = new System.Drawing.Point(3, 3);
            pnlOpenOrders.Name = "pnlOpenOrders";
            pnlOpenOrders.Size = new System.Drawing.Size(282, 113);
            pnlOpenOrders.TabIndex = 0;
            // 
            // lblOpenOrdersValue
            // 
            lblOpenOrdersValue.BackColor = System.Drawing.Color.Transparent;
            lblOpenOrdersValue.ContextMenuStrip = contextMenuStrip1;
            lblOpenOrdersValue.Cursor = System.Windows.Forms.Cursors.Hand;
            lblOpenOrdersValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblOpenOrdersValue.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblOpenOrdersValue.ForeColor = System.Drawing.Color.White;
            lblOpenOrdersValue.Location = new System.Drawing.Point(0, 34);
            lblOpenOrdersValue.Name = "lblOpenOrdersValue";
            lblOpenOrdersValue.Size = new System.Drawing.Size(282, 79);
            lblOpenOrdersValue.TabIndex = 1;
            lblOpenOrdersValue.Text = "0 €";
            lblOpenOrdersValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOpenOrders
            // 
            lblOpenOrders.BackColor = System.Drawing.Color.Transparent;
            lblOpenOrders.ContextMenuStrip = contextMenuStrip1;
            lblOpenOrders.Dock = System.Windows.Forms.DockStyle.Top;
            lblOpenOrders.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblOpenOrders.ForeColor = System.Drawing.Color.White;
            lblOpenOrders.Location = new System.Drawing.Point(0, 0);
            lblOpenOrders.Name = "lblOpenOrders";
            lblOpenOrders.Size = new System.Drawing.Size(282, 34);
            lblOpenOrders.TabIndex = 0;
            lblOpenOrders.Text = "offene Aufträge";
            lblOpenOrders.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.Color.Plum;
            panel3.Controls.Add(lblInvoiceSumMonthValue);
            panel3.Controls.Add(chartInvoicesMonth);
            panel3.Controls.Add(lblInvoiceSumMonth);
            panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(3, 122);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(282, 232);
            panel3.TabIndex = 2;
            // 
            // lblInvoiceSumMonthValue
            // 
            lblInvoiceSumMonthValue.BackColor = System.Drawing.Color.Transparent;
            lblInvoiceSumMonthValue.ContextMenuStrip = contextMenuStrip1;
            lblInvoiceSumMonthValue.Cursor = System.Windows.Forms.Cursors.Hand;
            lblInvoiceSumMonthValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblInvoiceSumMonthValue.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblInvoiceSumMonthValue.ForeColor = System.Drawing.Color.White;
            lblInvoiceSumMonthValue.Location = new System.Drawing.Point(0, 34);
            lblInvoiceSumMonthValue.Name = "lblInvoiceSumMonthValue";
            lblInvoiceSumMonthValue.Size = new System.Drawing.Size(282, 79);
            lblInvoiceSumMonthValue.TabIndex = 2;
            lblInvoiceSumMonthValue.Text = "0 €";
            lblInvoiceSumMonthValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chartInvoicesMonth
            // 
            chartInvoicesMonth.AppearanceName = "Light";
            chartInvoicesMonth.ContextMenuStrip = contextMenuStrip1;
            diagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            diagram1.AxisX.Range.SideMarginsEnabled = true;
            diagram1.AxisX.VisibleInPanesSerializable = "-1";
            diagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            diagram1.AxisY.Range.SideMarginsEnabled = true;
            diagram1.AxisY.Visible = false;
            diagram1.AxisY.VisibleInPanesSerializable = "-1";
            chartInvoicesMonth.Diagram = diagram1;
            chartInvoicesMonth.Dock = System.Windows.Forms.DockStyle.Bottom;
            chartInvoicesMonth.Legend.Visible = false;
            chartInvoicesMonth.Location = new System.Drawing.Point(0, 113);
            chartInvoicesMonth.Name = "chartInvoicesMonth";
            chartInvoicesMonth.PaletteName = "Office";
            chartInvoicesMonth.RuntimeSelection = true;
            sideBySideBarSeriesLabel1.LineVisible = true;
            series1.Label = sideBySideBarSeriesLabel1;
            series1.Name = "Series 1";
            pointOptions1.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Currency;
            pointOptions1.ValueNumericOptions.Precision = 0;
            series1.PointOptions = pointOptions1;
            sideBySideBarSeriesLabel2.LineVisible = true;
            series4.Label = sideBySideBarSeriesLabel2;
            series4.Name = "Series 2";
            pointOptions2.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Currency;
            pointOptions2.ValueNumericOptions.Precision = 0;
            series4.PointOptions = pointOptions2;
            chartInvoicesMonth.SeriesSerializable = new Series[] {
            series1,
            series4};
            pointSeriesLabel2.LineVisible = true;
            chartInvoicesMonth.SeriesTemplate.Label = pointSeriesLabel2;
            chartInvoicesMonth.SeriesTemplate.View = lineSeriesView2;
            chartInvoicesMonth.Size = new System.Drawing.Size(282, 119);
            chartInvoicesMonth.TabIndex = 34;
            chartTitle1.Text = "";
            chartInvoicesMonth.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            // 
            // lblInvoiceSumMonth
            // 
            lblInvoiceSumMonth.BackColor = System.Drawing.Color.Transparent;
            lblInvoiceSumMonth.ContextMenuStrip = contextMenuStrip1;
            lblInvoiceSumMonth.Dock = System.Windows.Forms.DockStyle.Top;
            lblInvoiceSumMonth.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblInvoiceSumMonth.ForeColor = System.Drawing.Color.White;
            lblInvoiceSumMonth.Location = new System.Drawing.Point(0, 0);
            lblInvoiceSumMonth.Name = "lblInvoiceSumMonth";
            lblInvoiceSumMonth.Size = new System.Drawing.Size(282, 34);
            lblInvoiceSumMonth.TabIndex = 1;
            lblInvoiceSumMonth.Text = "verrechnet Monat";
            lblInvoiceSumMonth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gridBandMain
            // 
            gridBandMain.Caption = "Umsatz";
            gridBandMain.Name = "gridBandMain";
            gridBandMain.OptionsBand.ShowCaption = false;
            gridBandMain.Width = 80;
            // 
            // frmKeyNumbers
            // 
            ClientSize = new System.Drawing.Size(598, 488);
            Controls.Add(panelControl9);
            KeyPreview = true;
            Name = "frmKeyNumbers";
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Tag = "LoadDevExSpellChecker=False";
            Text = "Kennzahlen";
            Closing += frmKeyNumbers_Closing;
            Load += frmKeyNumbers_Load;
            KeyDown += frmKeyNumbers_KeyDown;
            ((System.ComponentModel.ISupportInitialize)(panelControl9)).EndInit();
            panelControl9.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridMain)).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridViewMain)).EndInit();
            panel1.ResumeLayout(false);
            panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(diagram2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chartInvoicesYear)).EndInit();
            pnlOpenDeliveryNotes.ResumeLayout(false);
            pnlOpenOrders.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(diagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chartInvoicesMonth)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
