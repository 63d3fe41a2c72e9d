namespace ZenlaVik
{
    partial class frmPivotGrid
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            this.mclsAppSettings.SetIniFormValues(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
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
            DevExpress.XtraCharts.PointSeriesLabel mclsPointLabel = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView mclsLineView = new DevExpress.XtraCharts.LineSeriesView();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.grpOptions = new DevExpress.XtraEditors.GroupControl();
            this.btnCalculatedColumns = new DevExpress.XtraEditors.SimpleButton();
            this.btnFormatConditions = new DevExpress.XtraEditors.SimpleButton();
            this.btnPivotPreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnPivotFilter = new DevExpress.XtraEditors.SimpleButton();
            this.btnFieldList = new DevExpress.XtraEditors.SimpleButton();
            this.btnExportPivotGrid = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportLayout = new DevExpress.XtraEditors.SimpleButton();
            this.btnExportLayout = new DevExpress.XtraEditors.SimpleButton();
            this.grpChart = new DevExpress.XtraEditors.GroupControl();
            this.ceShowAxisStaggered = new DevExpress.XtraEditors.CheckEdit();
            this.checkRoundValues = new DevExpress.XtraEditors.CheckEdit();
            this.ceShowRowGrandTotals = new DevExpress.XtraEditors.CheckEdit();
            this.ceShowColumnGrandTotals = new DevExpress.XtraEditors.CheckEdit();
            this.ceShowRowTotals = new DevExpress.XtraEditors.CheckEdit();
            this.ceShowColumnTotals = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.ceChartDataVertical = new DevExpress.XtraEditors.CheckEdit();
            this.ceSelectionOnly = new DevExpress.XtraEditors.CheckEdit();
            this.comboChartType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkShowPointLabels = new DevExpress.XtraEditors.CheckEdit();
            this.grpPivotOptions = new DevExpress.XtraEditors.GroupControl();
            this.checkShowMiddle = new DevExpress.XtraEditors.CheckEdit();
            this.ceShowRowGrandTotalsPivot = new DevExpress.XtraEditors.CheckEdit();
            this.ceShowColumnGrandTotalsPivot = new DevExpress.XtraEditors.CheckEdit();
            this.ceShowColumnTotalsPivot = new DevExpress.XtraEditors.CheckEdit();
            this.ceShowRowTotalsPivot = new DevExpress.XtraEditors.CheckEdit();
            this.paddingPanel = new DevExpress.XtraEditors.PanelControl();
            this.pivotGridControl1 = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpOptions)).BeginInit();
            this.grpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpChart)).BeginInit();
            this.grpChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowAxisStaggered.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRoundValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowRowGrandTotals.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowColumnGrandTotals.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowRowTotals.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowColumnTotals.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceChartDataVertical.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSelectionOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChartType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowPointLabels.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPivotOptions)).BeginInit();
            this.grpPivotOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowMiddle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowRowGrandTotalsPivot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowColumnGrandTotalsPivot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowColumnTotalsPivot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowRowTotalsPivot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paddingPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mclsPointLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mclsLineView)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.grpOptions);
            this.panelControl1.Controls.Add(this.grpChart);
            this.panelControl1.Controls.Add(this.grpPivotOptions);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(850, 172);
            this.panelControl1.TabIndex = 0;
            // 
            // grpOptions
            // 
            this.grpOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpOptions.AppearanceCaption.Options.UseFont = true;
            this.grpOptions.AppearanceCaption.Options.UseTextOptions = true;
            this.grpOptions.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpOptions.Controls.Add(this.btnCalculatedColumns);
            this.grpOptions.Controls.Add(this.btnFormatConditions);
            this.grpOptions.Controls.Add(this.btnPivotPreview);
            this.grpOptions.Controls.Add(this.btnPivotFilter);
            this.grpOptions.Controls.Add(this.btnFieldList);
            this.grpOptions.Controls.Add(this.btnExportPivotGrid);
            this.grpOptions.Controls.Add(this.btnImportLayout);
            this.grpOptions.Controls.Add(this.btnExportLayout);
            this.grpOptions.Location = new System.Drawing.Point(661, 5);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(184, 162);
            this.grpOptions.TabIndex = 2;
            this.grpOptions.Text = "Optionen";
            // 
            // btnCalculatedColumns
            // 
            this.btnCalculatedColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCalculatedColumns.Appearance.Options.UseFont = true;
            this.btnCalculatedColumns.Location = new System.Drawing.Point(96, 86);
            this.btnCalculatedColumns.Name = "btnCalculatedColumns";
            this.btnCalculatedColumns.Size = new System.Drawing.Size(81, 23);
            toolTipTitleItem1.Text = "Berechnete Felder";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCalculatedColumns.SuperTip = superToolTip1;
            this.btnCalculatedColumns.TabIndex = 7;
            this.btnCalculatedColumns.Text = "ber. Felder";
            this.btnCalculatedColumns.Click += new System.EventHandler(this.btnCalculatedColumns_Click);
            // 
            // btnFormatConditions
            // 
            this.btnFormatConditions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFormatConditions.Appearance.Options.UseFont = true;
            this.btnFormatConditions.Location = new System.Drawing.Point(8, 86);
            this.btnFormatConditions.Name = "btnFormatConditions";
            this.btnFormatConditions.Size = new System.Drawing.Size(81, 23);
            toolTipTitleItem2.Text = "Bedingte Formatierungen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnFormatConditions.SuperTip = superToolTip2;
            this.btnFormatConditions.TabIndex = 4;
            this.btnFormatConditions.Text = "Formatierung";
            this.btnFormatConditions.Click += new System.EventHandler(this.btnFormatConditions_Click);
            // 
            // btnPivotPreview
            // 
            this.btnPivotPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPivotPreview.Appearance.Options.UseFont = true;
            this.btnPivotPreview.Location = new System.Drawing.Point(8, 131);
            this.btnPivotPreview.Name = "btnPivotPreview";
            this.btnPivotPreview.Size = new System.Drawing.Size(81, 23);
            toolTipTitleItem3.Text = "Vorschau";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnPivotPreview.SuperTip = superToolTip3;
            this.btnPivotPreview.TabIndex = 5;
            this.btnPivotPreview.Text = "Vorschau";
            this.btnPivotPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPivotFilter
            // 
            this.btnPivotFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPivotFilter.Appearance.Options.UseFont = true;
            this.btnPivotFilter.Location = new System.Drawing.Point(8, 57);
            this.btnPivotFilter.Name = "btnPivotFilter";
            this.btnPivotFilter.Size = new System.Drawing.Size(81, 23);
            toolTipTitleItem4.Text = "Filtern der Abfrage oder Tabelle nach den verwendeten Datenfeldern";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnPivotFilter.SuperTip = superToolTip4;
            this.btnPivotFilter.TabIndex = 2;
            this.btnPivotFilter.Text = "Filter";
            this.btnPivotFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // btnFieldList
            // 
            this.btnFieldList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFieldList.Appearance.Options.UseFont = true;
            this.btnFieldList.Location = new System.Drawing.Point(8, 28);
            this.btnFieldList.Name = "btnFieldList";
            this.btnFieldList.Size = new System.Drawing.Size(81, 23);
            toolTipTitleItem5.Text = "Liste der verfügbaren Felder der Abfrage oder Tabelle";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnFieldList.SuperTip = superToolTip5;
            this.btnFieldList.TabIndex = 0;
            this.btnFieldList.Text = "Feldliste";
            this.btnFieldList.Click += new System.EventHandler(this.btnFieldList_Click);
            // 
            // btnExportPivotGrid
            // 
            this.btnExportPivotGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportPivotGrid.Appearance.Options.UseFont = true;
            this.btnExportPivotGrid.Location = new System.Drawing.Point(96, 131);
            this.btnExportPivotGrid.Name = "btnExportPivotGrid";
            this.btnExportPivotGrid.Size = new System.Drawing.Size(81, 23);
            this.btnExportPivotGrid.TabIndex = 6;
            this.btnExportPivotGrid.Text = "exportieren";
            this.btnExportPivotGrid.Click += new System.EventHandler(this.btnExportPivotGrid_Click);
            // 
            // btnImportLayout
            // 
            this.btnImportLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportLayout.Appearance.Options.UseFont = true;
            this.btnImportLayout.Location = new System.Drawing.Point(96, 57);
            this.btnImportLayout.Name = "btnImportLayout";
            this.btnImportLayout.Size = new System.Drawing.Size(81, 23);
            toolTipTitleItem6.Text = "Layout importieren";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnImportLayout.SuperTip = superToolTip6;
            this.btnImportLayout.TabIndex = 3;
            this.btnImportLayout.Text = "Layout imp.";
            this.btnImportLayout.Click += new System.EventHandler(this.btnImportLayout_Click);
            // 
            // btnExportLayout
            // 
            this.btnExportLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportLayout.Appearance.Options.UseFont = true;
            this.btnExportLayout.Location = new System.Drawing.Point(96, 28);
            this.btnExportLayout.Name = "btnExportLayout";
            this.btnExportLayout.Size = new System.Drawing.Size(81, 23);
            toolTipTitleItem7.Text = "Layout exportieren";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnExportLayout.SuperTip = superToolTip7;
            this.btnExportLayout.TabIndex = 1;
            this.btnExportLayout.Text = "Layout exp.";
            this.btnExportLayout.Click += new System.EventHandler(this.btnExportLayout_Click);
            // 
            // grpChart
            // 
            this.grpChart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpChart.AppearanceCaption.Options.UseFont = true;
            this.grpChart.AppearanceCaption.Options.UseTextOptions = true;
            this.grpChart.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpChart.Controls.Add(this.ceShowAxisStaggered);
            this.grpChart.Controls.Add(this.checkRoundValues);
            this.grpChart.Controls.Add(this.ceShowRowGrandTotals);
            this.grpChart.Controls.Add(this.ceShowColumnGrandTotals);
            this.grpChart.Controls.Add(this.ceShowRowTotals);
            this.grpChart.Controls.Add(this.ceShowColumnTotals);
            this.grpChart.Controls.Add(this.labelControl2);
            this.grpChart.Controls.Add(this.ceChartDataVertical);
            this.grpChart.Controls.Add(this.ceSelectionOnly);
            this.grpChart.Controls.Add(this.comboChartType);
            this.grpChart.Controls.Add(this.checkShowPointLabels);
            this.grpChart.Location = new System.Drawing.Point(5, 74);
            this.grpChart.Name = "grpChart";
            this.grpChart.Size = new System.Drawing.Size(650, 93);
            this.grpChart.TabIndex = 1;
            this.grpChart.Text = "Chart Optionen";
            // 
            // ceShowAxisStaggered
            // 
            this.ceShowAxisStaggered.Location = new System.Drawing.Point(532, 26);
            this.ceShowAxisStaggered.Name = "ceShowAxisStaggered";
            this.ceShowAxisStaggered.Properties.Appearance.Options.UseFont = true;
            this.ceShowAxisStaggered.Properties.Caption = "X - Achse 2 zeilig";
            this.ceShowAxisStaggered.Size = new System.Drawing.Size(118, 19);
            toolTipTitleItem8.Text = "Beschriftung der X-Achse 2 zeilig";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.ceShowAxisStaggered.SuperTip = superToolTip8;
            this.ceShowAxisStaggered.TabIndex = 7;
            this.ceShowAxisStaggered.CheckedChanged += new System.EventHandler(this.ceShowAxisStaggered_CheckedChanged);
            // 
            // checkRoundValues
            // 
            this.checkRoundValues.Location = new System.Drawing.Point(417, 26);
            this.checkRoundValues.Name = "checkRoundValues";
            this.checkRoundValues.Properties.Appearance.Options.UseFont = true;
            this.checkRoundValues.Properties.Caption = "Werte runden";
            this.checkRoundValues.Size = new System.Drawing.Size(109, 19);
            this.checkRoundValues.TabIndex = 3;
            this.checkRoundValues.CheckedChanged += new System.EventHandler(this.checkRoundValues_CheckedChanged);
            // 
            // ceShowRowGrandTotals
            // 
            this.ceShowRowGrandTotals.EditValue = true;
            this.ceShowRowGrandTotals.Location = new System.Drawing.Point(385, 69);
            this.ceShowRowGrandTotals.Name = "ceShowRowGrandTotals";
            this.ceShowRowGrandTotals.Properties.Appearance.Options.UseFont = true;
            this.ceShowRowGrandTotals.Properties.Caption = "Zeilen Gesamtsumme anzeigen";
            this.ceShowRowGrandTotals.Size = new System.Drawing.Size(226, 19);
            this.ceShowRowGrandTotals.TabIndex = 10;
            this.ceShowRowGrandTotals.CheckedChanged += new System.EventHandler(this.ceShowRowGrandTotals_CheckedChanged);
            // 
            // ceShowColumnGrandTotals
            // 
            this.ceShowColumnGrandTotals.Location = new System.Drawing.Point(385, 50);
            this.ceShowColumnGrandTotals.Name = "ceShowColumnGrandTotals";
            this.ceShowColumnGrandTotals.Properties.Appearance.Options.UseFont = true;
            this.ceShowColumnGrandTotals.Properties.Caption = "Spalten Gesamtsumme anzeigen";
            this.ceShowColumnGrandTotals.Size = new System.Drawing.Size(226, 19);
            this.ceShowColumnGrandTotals.TabIndex = 6;
            this.ceShowColumnGrandTotals.CheckedChanged += new System.EventHandler(this.ceShowColumnGrandTotals_CheckedChanged);
            // 
            // ceShowRowTotals
            // 
            this.ceShowRowTotals.EditValue = true;
            this.ceShowRowTotals.Location = new System.Drawing.Point(199, 69);
            this.ceShowRowTotals.Name = "ceShowRowTotals";
            this.ceShowRowTotals.Properties.Appearance.Options.UseFont = true;
            this.ceShowRowTotals.Properties.Caption = "Zeilen Summe anzeigen";
            this.ceShowRowTotals.Size = new System.Drawing.Size(180, 19);
            this.ceShowRowTotals.TabIndex = 9;
            this.ceShowRowTotals.CheckedChanged += new System.EventHandler(this.ceShowRowTotals_CheckedChanged);
            // 
            // ceShowColumnTotals
            // 
            this.ceShowColumnTotals.EditValue = true;
            this.ceShowColumnTotals.Location = new System.Drawing.Point(199, 50);
            this.ceShowColumnTotals.Name = "ceShowColumnTotals";
            this.ceShowColumnTotals.Properties.Appearance.Options.UseFont = true;
            this.ceShowColumnTotals.Properties.Caption = "Spalten Summe anzeigen";
            this.ceShowColumnTotals.Size = new System.Drawing.Size(180, 19);
            this.ceShowColumnTotals.TabIndex = 5;
            this.ceShowColumnTotals.CheckedChanged += new System.EventHandler(this.ceShowColumnTotals_CheckedChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(14, 28);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(55, 14);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Chart typ:";
            // 
            // ceChartDataVertical
            // 
            this.ceChartDataVertical.Location = new System.Drawing.Point(13, 69);
            this.ceChartDataVertical.Name = "ceChartDataVertical";
            this.ceChartDataVertical.Properties.Appearance.Options.UseFont = true;
            this.ceChartDataVertical.Properties.Caption = "Serie aus Spalten generieren";
            this.ceChartDataVertical.Size = new System.Drawing.Size(180, 19);
            this.ceChartDataVertical.TabIndex = 8;
            this.ceChartDataVertical.CheckedChanged += new System.EventHandler(this.ceChartDataVertical_CheckedChanged);
            // 
            // ceSelectionOnly
            // 
            this.ceSelectionOnly.Location = new System.Drawing.Point(13, 50);
            this.ceSelectionOnly.Name = "ceSelectionOnly";
            this.ceSelectionOnly.Properties.Appearance.Options.UseFont = true;
            this.ceSelectionOnly.Properties.Caption = "Chart nur Selektion";
            this.ceSelectionOnly.Size = new System.Drawing.Size(180, 19);
            this.ceSelectionOnly.TabIndex = 4;
            this.ceSelectionOnly.CheckedChanged += new System.EventHandler(this.ceSelectionOnly_CheckedChanged);
            // 
            // comboChartType
            // 
            this.comboChartType.EditValue = "Line";
            this.comboChartType.Location = new System.Drawing.Point(86, 24);
            this.comboChartType.Name = "comboChartType";
            this.comboChartType.Properties.Appearance.Options.UseFont = true;
            this.comboChartType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboChartType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboChartType.Size = new System.Drawing.Size(178, 21);
            this.comboChartType.TabIndex = 1;
            this.comboChartType.SelectedIndexChanged += new System.EventHandler(this.comboChartType_SelectedIndexChanged);
            // 
            // checkShowPointLabels
            // 
            this.checkShowPointLabels.Location = new System.Drawing.Point(285, 26);
            this.checkShowPointLabels.Name = "checkShowPointLabels";
            this.checkShowPointLabels.Properties.Appearance.Options.UseFont = true;
            this.checkShowPointLabels.Properties.Caption = "Werte anzeigen";
            this.checkShowPointLabels.Size = new System.Drawing.Size(126, 19);
            this.checkShowPointLabels.TabIndex = 2;
            this.checkShowPointLabels.CheckedChanged += new System.EventHandler(this.checkShowPointLabels_CheckedChanged);
            // 
            // grpPivotOptions
            // 
            this.grpPivotOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpPivotOptions.AppearanceCaption.Options.UseFont = true;
            this.grpPivotOptions.AppearanceCaption.Options.UseTextOptions = true;
            this.grpPivotOptions.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpPivotOptions.Controls.Add(this.checkShowMiddle);
            this.grpPivotOptions.Controls.Add(this.ceShowRowGrandTotalsPivot);
            this.grpPivotOptions.Controls.Add(this.ceShowColumnGrandTotalsPivot);
            this.grpPivotOptions.Controls.Add(this.ceShowColumnTotalsPivot);
            this.grpPivotOptions.Controls.Add(this.ceShowRowTotalsPivot);
            this.grpPivotOptions.Location = new System.Drawing.Point(5, 5);
            this.grpPivotOptions.Name = "grpPivotOptions";
            this.grpPivotOptions.Size = new System.Drawing.Size(650, 65);
            this.grpPivotOptions.TabIndex = 0;
            this.grpPivotOptions.Text = "Pivot Optionen";
            // 
            // checkShowMiddle
            // 
            this.checkShowMiddle.Location = new System.Drawing.Point(427, 23);
            this.checkShowMiddle.Name = "checkShowMiddle";
            this.checkShowMiddle.Properties.Appearance.Options.UseFont = true;
            this.checkShowMiddle.Properties.Caption = "Mittelwert Spalte anzeigen";
            this.checkShowMiddle.Size = new System.Drawing.Size(184, 19);
            this.checkShowMiddle.TabIndex = 2;
            this.checkShowMiddle.CheckedChanged += new System.EventHandler(this.checkShowMiddle_CheckedChanged);
            // 
            // ceShowRowGrandTotalsPivot
            // 
            this.ceShowRowGrandTotalsPivot.EditValue = true;
            this.ceShowRowGrandTotalsPivot.Location = new System.Drawing.Point(199, 42);
            this.ceShowRowGrandTotalsPivot.Name = "ceShowRowGrandTotalsPivot";
            this.ceShowRowGrandTotalsPivot.Properties.Appearance.Options.UseFont = true;
            this.ceShowRowGrandTotalsPivot.Properties.Caption = "Zeilen Gesamtsumme anzeigen";
            this.ceShowRowGrandTotalsPivot.Size = new System.Drawing.Size(212, 19);
            this.ceShowRowGrandTotalsPivot.TabIndex = 4;
            this.ceShowRowGrandTotalsPivot.CheckedChanged += new System.EventHandler(this.ceShowRowGrandTotalsPivot_CheckedChanged);
            // 
            // ceShowColumnGrandTotalsPivot
            // 
            this.ceShowColumnGrandTotalsPivot.Location = new System.Drawing.Point(199, 23);
            this.ceShowColumnGrandTotalsPivot.Name = "ceShowColumnGrandTotalsPivot";
            this.ceShowColumnGrandTotalsPivot.Properties.Appearance.Options.UseFont = true;
            this.ceShowColumnGrandTotalsPivot.Properties.Caption = "Spalten Gesamtsumme anzeigen";
            this.ceShowColumnGrandTotalsPivot.Size = new System.Drawing.Size(212, 19);
            this.ceShowColumnGrandTotalsPivot.TabIndex = 1;
            this.ceShowColumnGrandTotalsPivot.CheckedChanged += new System.EventHandler(this.ceShowColumnGrandTotalsPivot_CheckedChanged);
            // 
            // ceShowColumnTotalsPivot
            // 
            this.ceShowColumnTotalsPivot.EditValue = true;
            this.ceShowColumnTotalsPivot.Location = new System.Drawing.Point(13, 23);
            this.ceShowColumnTotalsPivot.Name = "ceShowColumnTotalsPivot";
            this.ceShowColumnTotalsPivot.Properties.Appearance.Options.UseFont = true;
            this.ceShowColumnTotalsPivot.Properties.Caption = "Spalten Summe anzeigen";
            this.ceShowColumnTotalsPivot.Size = new System.Drawing.Size(180, 19);
            this.ceShowColumnTotalsPivot.TabIndex = 0;
            this.ceShowColumnTotalsPivot.CheckedChanged += new System.EventHandler(this.ceShowColumnTotalsPivot_CheckedChanged);
            // 
            // ceShowRowTotalsPivot
            // 
            this.ceShowRowTotalsPivot.EditValue = true;
            this.ceShowRowTotalsPivot.Location = new System.Drawing.Point(13, 42);
            this.ceShowRowTotalsPivot.Name = "ceShowRowTotalsPivot";
            this.ceShowRowTotalsPivot.Properties.Appearance.Options.UseFont = true;
            this.ceShowRowTotalsPivot.Properties.Caption = "Zeilen Summe anzeigen";
            this.ceShowRowTotalsPivot.Size = new System.Drawing.Size(180, 19);
            this.ceShowRowTotalsPivot.TabIndex = 3;
            this.ceShowRowTotalsPivot.CheckedChanged += new System.EventHandler(this.ceShowRowTotalsPivot_CheckedChanged);
            // 
            // paddingPanel
            // 
            this.paddingPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.paddingPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.paddingPanel.Location = new System.Drawing.Point(0, 172);
            this.paddingPanel.Name = "paddingPanel";
            this.paddingPanel.Size = new System.Drawing.Size(850, 5);
            this.paddingPanel.TabIndex = 1;
            // 
            // pivotGridControl1
            // 
            this.pivotGridControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pivotGridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pivotGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pivotGridControl1.Location = new System.Drawing.Point(0, 0);
            this.pivotGridControl1.Name = "pivotGridControl1";
            this.pivotGridControl1.OptionsChartDataSource.ChartDataVertical = false;
            this.pivotGridControl1.OptionsChartDataSource.ShowColumnGrandTotals = false;
            this.pivotGridControl1.OptionsView.ShowFilterHeaders = false;
            this.pivotGridControl1.Size = new System.Drawing.Size(850, 170);
            this.pivotGridControl1.TabIndex = 0;
            this.pivotGridControl1.BeginRefresh += new System.EventHandler(this.pivotGridControl1_BeginRefresh);
            this.pivotGridControl1.EndRefresh += new System.EventHandler(this.pivotGridControl1_EndRefresh);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 177);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.pivotGridControl1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.chartControl1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(850, 376);
            this.splitContainerControl1.SplitterPosition = 170;
            this.splitContainerControl1.TabIndex = 2;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // chartControl1
            // 
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl1.Location = new System.Drawing.Point(0, 0);
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.RuntimeHitTesting = false;
            this.chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[0];

            mclsPointLabel.LineVisible = true;
            mclsPointLabel.Visible = false;
            this.chartControl1.SeriesTemplate.Label = mclsPointLabel;
            this.chartControl1.SeriesTemplate.View = mclsLineView;
            this.chartControl1.Size = new System.Drawing.Size(850, 200);
            this.chartControl1.TabIndex = 0;
            // 
            // frmPivotGrid
            // 
            this.ClientSize = new System.Drawing.Size(850, 553);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.paddingPanel);
            this.Controls.Add(this.panelControl1);
            this.Name = "frmPivotGrid";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Ressourcen";
            this.Load += new System.EventHandler(this.frmPivotGrid_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPivotGrid_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpOptions)).EndInit();
            this.grpOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpChart)).EndInit();
            this.grpChart.ResumeLayout(false);
            this.grpChart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowAxisStaggered.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRoundValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowRowGrandTotals.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowColumnGrandTotals.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowRowTotals.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowColumnTotals.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceChartDataVertical.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSelectionOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChartType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowPointLabels.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPivotOptions)).EndInit();
            this.grpPivotOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkShowMiddle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowRowGrandTotalsPivot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowColumnGrandTotalsPivot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowColumnTotalsPivot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowRowTotalsPivot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paddingPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(mclsPointLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mclsLineView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        
        
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit ceShowRowGrandTotals;
        private DevExpress.XtraEditors.CheckEdit ceShowColumnGrandTotals;
        private DevExpress.XtraEditors.CheckEdit ceShowRowTotals;
        private DevExpress.XtraEditors.CheckEdit ceSelectionOnly;
        private DevExpress.XtraEditors.CheckEdit ceShowColumnTotals;
        private DevExpress.XtraEditors.CheckEdit ceChartDataVertical;
        private DevExpress.XtraEditors.CheckEdit checkShowPointLabels;
        private DevExpress.XtraEditors.ComboBoxEdit comboChartType;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl paddingPanel;
        private DevExpress.XtraPivotGrid.PivotGridControl pivotGridControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraCharts.ChartControl chartControl1;
        private DevExpress.XtraEditors.CheckEdit ceShowRowGrandTotalsPivot;
        private DevExpress.XtraEditors.CheckEdit ceShowColumnGrandTotalsPivot;
        private DevExpress.XtraEditors.CheckEdit ceShowRowTotalsPivot;
        private DevExpress.XtraEditors.CheckEdit ceShowColumnTotalsPivot;
        private DevExpress.XtraEditors.SimpleButton btnExportPivotGrid;
        private DevExpress.XtraEditors.GroupControl grpPivotOptions;
        private DevExpress.XtraEditors.GroupControl grpChart;
        private DevExpress.XtraEditors.SimpleButton btnImportLayout;
        private DevExpress.XtraEditors.SimpleButton btnExportLayout;
        private DevExpress.XtraEditors.GroupControl grpOptions;
        private DevExpress.XtraEditors.SimpleButton btnFieldList;
        private DevExpress.XtraEditors.SimpleButton btnPivotFilter;
        private DevExpress.XtraEditors.SimpleButton btnPivotPreview;
        private DevExpress.XtraEditors.CheckEdit checkShowMiddle;
        private DevExpress.XtraEditors.CheckEdit checkRoundValues;
        private DevExpress.XtraEditors.CheckEdit ceShowAxisStaggered;
        private DevExpress.XtraEditors.SimpleButton btnFormatConditions;
        private DevExpress.XtraEditors.SimpleButton btnCalculatedColumns;
    }
}
