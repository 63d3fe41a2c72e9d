namespace ZenlaVik
{
	partial class frmSpecification_Positions
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Vom Komponenten-Designer generierter Code
		
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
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
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtID = new ZallaFen.Controls.IO.SDTextBox();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.ptxtMeasure = new ZallaFen.Controls.IO.SDTextBox();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtComment = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.lblCurrencySym1_2 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtDB = new ZallaFen.Controls.IO.SDTextBox();
			this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
			this.lblCurrencySym1_1 = new DevExpress.XtraEditors.LabelControl();
			this.lblCurrencySym1_0 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtPiecePriceSales = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtPiecePricePurchase = new ZallaFen.Controls.IO.SDTextBox();
			this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
			this.ptxtSalaryPrice = new ZallaFen.Controls.IO.SDCalcEdit();
			this.ptxtSurchargeSalary = new ZallaFen.Controls.IO.SDCalcEdit();
			this.ptxtSalaryPricePurchase = new ZallaFen.Controls.IO.SDCalcEdit();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtMaterialPrice = new ZallaFen.Controls.IO.SDCalcEdit();
			this.ptxtSurchargeMaterial = new ZallaFen.Controls.IO.SDCalcEdit();
			this.ptxtMaterialPricePurchase = new ZallaFen.Controls.IO.SDCalcEdit();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
			this.ptxtSubGroupNumber = new ZallaFen.Controls.IO.SDTextBox();
			this.lblDescriptionLine2 = new DevExpress.XtraEditors.LabelControl();
			this.lblDescriptionLine1 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtDescriptionLine2 = new ZallaFen.Controls.IO.SDTextBox();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtSumMaterial = new ZallaFen.Controls.IO.SDTextBox();
			this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtSumSalary = new ZallaFen.Controls.IO.SDTextBox();
			this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
			this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
			this.grdPositions = new DevExpress.XtraGrid.GridControl();
			this.GridViewPositions = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.gridBandPositions = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			((System.ComponentModel.ISupportInitialize)(this.ptxtID.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMeasure.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtComment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDB.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePriceSales.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePricePurchase.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryPrice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargeSalary.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryPricePurchase.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMaterialPrice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargeMaterial.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMaterialPricePurchase.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSubGroupNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
			this.xtraTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSumMaterial.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSumSalary.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdPositions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewPositions)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(481, 484);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem6.Text = "Abbrechen";
			superToolTip6.Items.Add(toolTipTitleItem6);
			this.btnCancel.SuperTip = superToolTip6;
			this.btnCancel.TabIndex = 81;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(435, 484);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem5.Text = "Übernehmen";
			superToolTip5.Items.Add(toolTipTitleItem5);
			this.btnCheck.SuperTip = superToolTip5;
			this.btnCheck.TabIndex = 80;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnEdit.Location = new System.Drawing.Point(6, 484);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem4.Text = "Bearbeiten";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnEdit.SuperTip = superToolTip4;
			this.btnEdit.TabIndex = 14;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// ptxtID
			// 
			this.ptxtID.DataField = "PositionNumber";
			this.ptxtID.Location = new System.Drawing.Point(100, 12);
			this.ptxtID.MaxLength = 0;
			this.ptxtID.Name = "ptxtID";
			this.ptxtID.Properties.Appearance.Options.UseFont = true;
			this.ptxtID.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtID.Size = new System.Drawing.Size(97, 21);
			this.ptxtID.TabIndex = 15;
			this.ptxtID.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(11, 16);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(42, 14);
			this.labelControl1.TabIndex = 16;
			this.labelControl1.Text = "Position";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.xtraTabControl1);
			this.panelControl1.Controls.Add(this.btnEdit);
			this.panelControl1.Controls.Add(this.btnCheck);
			this.panelControl1.Controls.Add(this.btnCancel);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(528, 530);
			this.panelControl1.TabIndex = 17;
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
			this.xtraTabControl1.Location = new System.Drawing.Point(6, 6);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
			this.xtraTabControl1.Size = new System.Drawing.Size(515, 469);
			this.xtraTabControl1.TabIndex = 86;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Controls.Add(this.panelControl2);
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(508, 439);
			this.xtraTabPage1.Text = "Allgemein";
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.ptxtMeasure);
			this.panelControl2.Controls.Add(this.labelControl12);
			this.panelControl2.Controls.Add(this.labelControl1);
			this.panelControl2.Controls.Add(this.labelControl7);
			this.panelControl2.Controls.Add(this.ptxtComment);
			this.panelControl2.Controls.Add(this.groupControl1);
			this.panelControl2.Controls.Add(this.labelControl3);
			this.panelControl2.Controls.Add(this.labelControl6);
			this.panelControl2.Controls.Add(this.ptxtDescription);
			this.panelControl2.Controls.Add(this.ptxtID);
			this.panelControl2.Controls.Add(this.ptxtSubGroupNumber);
			this.panelControl2.Controls.Add(this.lblDescriptionLine2);
			this.panelControl2.Controls.Add(this.lblDescriptionLine1);
			this.panelControl2.Controls.Add(this.ptxtDescriptionLine1);
			this.panelControl2.Controls.Add(this.ptxtDescriptionLine2);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl2.Location = new System.Drawing.Point(0, 0);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(508, 439);
			this.panelControl2.TabIndex = 0;
			// 
			// ptxtMeasure
			// 
			this.ptxtMeasure.DataField = "Measure";
			this.ptxtMeasure.Location = new System.Drawing.Point(224, 12);
			this.ptxtMeasure.MaxLength = 0;
			this.ptxtMeasure.Name = "ptxtMeasure";
			this.ptxtMeasure.Properties.Appearance.Options.UseFont = true;
			this.ptxtMeasure.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtMeasure.Size = new System.Drawing.Size(49, 21);
			this.ptxtMeasure.TabIndex = 18;
			this.ptxtMeasure.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			// 
			// labelControl12
			// 
			this.labelControl12.Appearance.Options.UseFont = true;
			this.labelControl12.Location = new System.Drawing.Point(206, 16);
			this.labelControl12.Name = "labelControl12";
			this.labelControl12.Size = new System.Drawing.Size(15, 14);
			this.labelControl12.TabIndex = 86;
			this.labelControl12.Text = "EH";
			// 
			// labelControl7
			// 
			this.labelControl7.Appearance.Options.UseFont = true;
			this.labelControl7.Location = new System.Drawing.Point(8, 333);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(63, 14);
			this.labelControl7.TabIndex = 32;
			this.labelControl7.Text = "Kommentar";
			// 
			// ptxtComment
			// 
			this.ptxtComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtComment.AutoScrollBar = true;
			this.ptxtComment.DataField = "Comment";
			this.ptxtComment.Location = new System.Drawing.Point(7, 352);
			this.ptxtComment.MaxLength = 0;
			this.ptxtComment.Name = "ptxtComment";
			this.ptxtComment.Properties.Appearance.Options.UseFont = true;
			this.ptxtComment.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtComment.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ptxtComment.Size = new System.Drawing.Size(493, 78);
			this.ptxtComment.TabIndex = 52;
			this.ptxtComment.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.groupControl1.AppearanceCaption.Options.UseFont = true;
			this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
			this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupControl1.AppearanceCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.groupControl1.Controls.Add(this.lblCurrencySym1_2);
			this.groupControl1.Controls.Add(this.ptxtDB);
			this.groupControl1.Controls.Add(this.labelControl16);
			this.groupControl1.Controls.Add(this.lblCurrencySym1_1);
			this.groupControl1.Controls.Add(this.lblCurrencySym1_0);
			this.groupControl1.Controls.Add(this.ptxtPiecePriceSales);
			this.groupControl1.Controls.Add(this.ptxtPiecePricePurchase);
			this.groupControl1.Controls.Add(this.labelControl11);
			this.groupControl1.Controls.Add(this.labelControl10);
			this.groupControl1.Controls.Add(this.panelControl4);
			this.groupControl1.Controls.Add(this.ptxtSalaryPrice);
			this.groupControl1.Controls.Add(this.ptxtSurchargeSalary);
			this.groupControl1.Controls.Add(this.ptxtSalaryPricePurchase);
			this.groupControl1.Controls.Add(this.labelControl9);
			this.groupControl1.Controls.Add(this.ptxtMaterialPrice);
			this.groupControl1.Controls.Add(this.ptxtSurchargeMaterial);
			this.groupControl1.Controls.Add(this.ptxtMaterialPricePurchase);
			this.groupControl1.Controls.Add(this.labelControl8);
			this.groupControl1.Controls.Add(this.labelControl5);
			this.groupControl1.Controls.Add(this.labelControl4);
			this.groupControl1.Controls.Add(this.labelControl2);
			this.groupControl1.Location = new System.Drawing.Point(8, 101);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(492, 124);
			this.groupControl1.TabIndex = 82;
			this.groupControl1.Text = "Preise";
			// 
			// lblCurrencySym1_2
			// 
			this.lblCurrencySym1_2.Appearance.Options.UseFont = true;
			this.lblCurrencySym1_2.Location = new System.Drawing.Point(453, 74);
			this.lblCurrencySym1_2.Name = "lblCurrencySym1_2";
			this.lblCurrencySym1_2.Size = new System.Drawing.Size(22, 14);
			this.lblCurrencySym1_2.TabIndex = 105;
			this.lblCurrencySym1_2.Text = "EUR";
			// 
			// ptxtDB
			// 
			this.ptxtDB.DataField = "";
			this.ptxtDB.Location = new System.Drawing.Point(373, 70);
			this.ptxtDB.MaxLength = 0;
			this.ptxtDB.Name = "ptxtDB";
			this.ptxtDB.Properties.Appearance.Options.UseFont = true;
			this.ptxtDB.Properties.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ptxtDB.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Navy;
			this.ptxtDB.Properties.AppearanceReadOnly.Options.UseFont = true;
			this.ptxtDB.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.ptxtDB.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
			this.ptxtDB.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ptxtDB.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDB.Size = new System.Drawing.Size(76, 21);
			this.ptxtDB.TabIndex = 104;
			this.ptxtDB.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			// 
			// labelControl16
			// 
			this.labelControl16.Appearance.Options.UseFont = true;
			this.labelControl16.Location = new System.Drawing.Point(293, 74);
			this.labelControl16.Name = "labelControl16";
			this.labelControl16.Size = new System.Drawing.Size(15, 14);
			toolTipTitleItem3.Text = "Deckungsbeitrag";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.labelControl16.SuperTip = superToolTip3;
			this.labelControl16.TabIndex = 103;
			this.labelControl16.Text = "DB";
			// 
			// lblCurrencySym1_1
			// 
			this.lblCurrencySym1_1.Appearance.Options.UseFont = true;
			this.lblCurrencySym1_1.Location = new System.Drawing.Point(453, 101);
			this.lblCurrencySym1_1.Name = "lblCurrencySym1_1";
			this.lblCurrencySym1_1.Size = new System.Drawing.Size(22, 14);
			this.lblCurrencySym1_1.TabIndex = 102;
			this.lblCurrencySym1_1.Text = "EUR";
			// 
			// lblCurrencySym1_0
			// 
			this.lblCurrencySym1_0.Appearance.Options.UseFont = true;
			this.lblCurrencySym1_0.Location = new System.Drawing.Point(453, 47);
			this.lblCurrencySym1_0.Name = "lblCurrencySym1_0";
			this.lblCurrencySym1_0.Size = new System.Drawing.Size(22, 14);
			this.lblCurrencySym1_0.TabIndex = 101;
			this.lblCurrencySym1_0.Text = "EUR";
			// 
			// ptxtPiecePriceSales
			// 
			this.ptxtPiecePriceSales.DataField = "PiecePriceSales";
			this.ptxtPiecePriceSales.Location = new System.Drawing.Point(373, 97);
			this.ptxtPiecePriceSales.MaxLength = 0;
			this.ptxtPiecePriceSales.Name = "ptxtPiecePriceSales";
			this.ptxtPiecePriceSales.Properties.Appearance.Options.UseFont = true;
			this.ptxtPiecePriceSales.Properties.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ptxtPiecePriceSales.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Navy;
			this.ptxtPiecePriceSales.Properties.AppearanceReadOnly.Options.UseFont = true;
			this.ptxtPiecePriceSales.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.ptxtPiecePriceSales.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
			this.ptxtPiecePriceSales.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ptxtPiecePriceSales.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtPiecePriceSales.Size = new System.Drawing.Size(76, 21);
			this.ptxtPiecePriceSales.TabIndex = 108;
			this.ptxtPiecePriceSales.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			// 
			// ptxtPiecePricePurchase
			// 
			this.ptxtPiecePricePurchase.DataField = "PiecePricePurchase";
			this.ptxtPiecePricePurchase.Location = new System.Drawing.Point(373, 43);
			this.ptxtPiecePricePurchase.MaxLength = 0;
			this.ptxtPiecePricePurchase.Name = "ptxtPiecePricePurchase";
			this.ptxtPiecePricePurchase.Properties.Appearance.Options.UseFont = true;
			this.ptxtPiecePricePurchase.Properties.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ptxtPiecePricePurchase.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Navy;
			this.ptxtPiecePricePurchase.Properties.AppearanceReadOnly.Options.UseFont = true;
			this.ptxtPiecePricePurchase.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.ptxtPiecePricePurchase.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
			this.ptxtPiecePricePurchase.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ptxtPiecePricePurchase.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtPiecePricePurchase.Size = new System.Drawing.Size(76, 21);
			this.ptxtPiecePricePurchase.TabIndex = 99;
			this.ptxtPiecePricePurchase.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			// 
			// labelControl11
			// 
			this.labelControl11.Appearance.Options.UseFont = true;
			this.labelControl11.Location = new System.Drawing.Point(293, 101);
			this.labelControl11.Name = "labelControl11";
			this.labelControl11.Size = new System.Drawing.Size(72, 14);
			this.labelControl11.TabIndex = 98;
			this.labelControl11.Text = "Verkaufspreis";
			// 
			// labelControl10
			// 
			this.labelControl10.Appearance.Options.UseFont = true;
			this.labelControl10.Location = new System.Drawing.Point(293, 47);
			this.labelControl10.Name = "labelControl10";
			this.labelControl10.Size = new System.Drawing.Size(69, 14);
			this.labelControl10.TabIndex = 97;
			this.labelControl10.Text = "Einkaufspreis";
			// 
			// panelControl4
			// 
			this.panelControl4.Location = new System.Drawing.Point(272, 25);
			this.panelControl4.Name = "panelControl4";
			this.panelControl4.Size = new System.Drawing.Size(5, 94);
			this.panelControl4.TabIndex = 96;
			// 
			// ptxtSalaryPrice
			// 
			this.ptxtSalaryPrice.DataField = "SalaryPrice";
			this.ptxtSalaryPrice.Location = new System.Drawing.Point(190, 97);
			this.ptxtSalaryPrice.MaxLength = 0;
			this.ptxtSalaryPrice.Name = "ptxtSalaryPrice";
			this.ptxtSalaryPrice.Properties.Appearance.Options.UseFont = true;
			this.ptxtSalaryPrice.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtSalaryPrice.Size = new System.Drawing.Size(76, 21);
			this.ptxtSalaryPrice.TabIndex = 48;
			this.ptxtSalaryPrice.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			this.ptxtSalaryPrice.EditValueChanged += new System.EventHandler(this.ptxtSalaryPrice_EditValueChanged);
			// 
			// ptxtSurchargeSalary
			// 
			this.ptxtSurchargeSalary.DataField = "SurchargeSalary";
			this.ptxtSurchargeSalary.Location = new System.Drawing.Point(190, 70);
			this.ptxtSurchargeSalary.MaxLength = 0;
			this.ptxtSurchargeSalary.Name = "ptxtSurchargeSalary";
			this.ptxtSurchargeSalary.Properties.Appearance.Options.UseFont = true;
			this.ptxtSurchargeSalary.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtSurchargeSalary.Size = new System.Drawing.Size(76, 21);
			this.ptxtSurchargeSalary.TabIndex = 44;
			this.ptxtSurchargeSalary.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			this.ptxtSurchargeSalary.EditValueChanged += new System.EventHandler(this.ptxtSurchargeSalary_EditValueChanged);
			// 
			// ptxtSalaryPricePurchase
			// 
			this.ptxtSalaryPricePurchase.DataField = "SalaryPricePurchase";
			this.ptxtSalaryPricePurchase.Location = new System.Drawing.Point(190, 43);
			this.ptxtSalaryPricePurchase.MaxLength = 0;
			this.ptxtSalaryPricePurchase.Name = "ptxtSalaryPricePurchase";
			this.ptxtSalaryPricePurchase.Properties.Appearance.Options.UseFont = true;
			this.ptxtSalaryPricePurchase.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtSalaryPricePurchase.Size = new System.Drawing.Size(76, 21);
			this.ptxtSalaryPricePurchase.TabIndex = 40;
			this.ptxtSalaryPricePurchase.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			this.ptxtSalaryPricePurchase.EditValueChanged += new System.EventHandler(this.ptxtSalaryPricePurchase_EditValueChanged);
			// 
			// labelControl9
			// 
			this.labelControl9.Appearance.Options.UseFont = true;
			this.labelControl9.Location = new System.Drawing.Point(212, 26);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(27, 14);
			this.labelControl9.TabIndex = 93;
			this.labelControl9.Text = "Lohn";
			// 
			// ptxtMaterialPrice
			// 
			this.ptxtMaterialPrice.DataField = "MaterialPrice";
			this.ptxtMaterialPrice.Location = new System.Drawing.Point(92, 97);
			this.ptxtMaterialPrice.MaxLength = 0;
			this.ptxtMaterialPrice.Name = "ptxtMaterialPrice";
			this.ptxtMaterialPrice.Properties.Appearance.Options.UseFont = true;
			this.ptxtMaterialPrice.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtMaterialPrice.Size = new System.Drawing.Size(76, 21);
			this.ptxtMaterialPrice.TabIndex = 38;
			this.ptxtMaterialPrice.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			this.ptxtMaterialPrice.EditValueChanged += new System.EventHandler(this.ptxtMaterialPrice_EditValueChanged);
			// 
			// ptxtSurchargeMaterial
			// 
			this.ptxtSurchargeMaterial.DataField = "SurchargeMaterial";
			this.ptxtSurchargeMaterial.Location = new System.Drawing.Point(92, 70);
			this.ptxtSurchargeMaterial.MaxLength = 0;
			this.ptxtSurchargeMaterial.Name = "ptxtSurchargeMaterial";
			this.ptxtSurchargeMaterial.Properties.Appearance.Options.UseFont = true;
			this.ptxtSurchargeMaterial.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtSurchargeMaterial.Size = new System.Drawing.Size(76, 21);
			this.ptxtSurchargeMaterial.TabIndex = 36;
			this.ptxtSurchargeMaterial.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			this.ptxtSurchargeMaterial.EditValueChanged += new System.EventHandler(this.ptxtSurchargeMaterial_EditValueChanged);
			// 
			// ptxtMaterialPricePurchase
			// 
			this.ptxtMaterialPricePurchase.DataField = "MaterialPricePurchase";
			this.ptxtMaterialPricePurchase.Location = new System.Drawing.Point(92, 43);
			this.ptxtMaterialPricePurchase.MaxLength = 0;
			this.ptxtMaterialPricePurchase.Name = "ptxtMaterialPricePurchase";
			this.ptxtMaterialPricePurchase.Properties.Appearance.Options.UseFont = true;
			this.ptxtMaterialPricePurchase.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtMaterialPricePurchase.Size = new System.Drawing.Size(76, 21);
			this.ptxtMaterialPricePurchase.TabIndex = 34;
			this.ptxtMaterialPricePurchase.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			this.ptxtMaterialPricePurchase.EditValueChanged += new System.EventHandler(this.ptxtMaterialPricePurchase_EditValueChanged);
			// 
			// labelControl8
			// 
			this.labelControl8.Appearance.Options.UseFont = true;
			this.labelControl8.Location = new System.Drawing.Point(114, 26);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(41, 14);
			this.labelControl8.TabIndex = 89;
			this.labelControl8.Text = "Material";
			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.Options.UseFont = true;
			this.labelControl5.Location = new System.Drawing.Point(17, 101);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(42, 14);
			this.labelControl5.TabIndex = 88;
			this.labelControl5.Text = "Verkauf";
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseFont = true;
			this.labelControl4.Location = new System.Drawing.Point(17, 74);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(68, 14);
			this.labelControl4.TabIndex = 87;
			this.labelControl4.Text = "Aufschlag %";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseFont = true;
			this.labelControl2.Location = new System.Drawing.Point(17, 47);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(39, 14);
			this.labelControl2.TabIndex = 86;
			this.labelControl2.Text = "Einkauf";
			// 
			// labelControl3
			// 
			this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelControl3.Appearance.Options.UseFont = true;
			this.labelControl3.Location = new System.Drawing.Point(288, 16);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(70, 14);
			this.labelControl3.TabIndex = 85;
			this.labelControl3.Text = "Untergruppe";
			// 
			// labelControl6
			// 
			this.labelControl6.Appearance.Options.UseFont = true;
			this.labelControl6.Location = new System.Drawing.Point(8, 231);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(73, 14);
			this.labelControl6.TabIndex = 30;
			this.labelControl6.Text = "Beschreibung";
			// 
			// ptxtDescription
			// 
			this.ptxtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.ptxtDescription.AutoScrollBar = true;
			this.ptxtDescription.DataField = "Description";
			this.ptxtDescription.Location = new System.Drawing.Point(7, 250);
			this.ptxtDescription.MaxLength = 0;
			this.ptxtDescription.Name = "ptxtDescription";
			this.ptxtDescription.Properties.Appearance.Options.UseFont = true;
			this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ptxtDescription.Size = new System.Drawing.Size(493, 77);
			this.ptxtDescription.TabIndex = 50;
			this.ptxtDescription.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			// 
			// ptxtSubGroupNumber
			// 
			this.ptxtSubGroupNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtSubGroupNumber.DataField = "SubGroupNumber";
			this.ptxtSubGroupNumber.Location = new System.Drawing.Point(364, 13);
			this.ptxtSubGroupNumber.MaxLength = 0;
			this.ptxtSubGroupNumber.Name = "ptxtSubGroupNumber";
			this.ptxtSubGroupNumber.Properties.Appearance.Options.UseFont = true;
			this.ptxtSubGroupNumber.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtSubGroupNumber.Size = new System.Drawing.Size(136, 21);
			this.ptxtSubGroupNumber.TabIndex = 22;
			this.ptxtSubGroupNumber.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			// 
			// lblDescriptionLine2
			// 
			this.lblDescriptionLine2.Appearance.Options.UseFont = true;
			this.lblDescriptionLine2.Location = new System.Drawing.Point(11, 78);
			this.lblDescriptionLine2.Name = "lblDescriptionLine2";
			this.lblDescriptionLine2.Size = new System.Drawing.Size(80, 14);
			this.lblDescriptionLine2.TabIndex = 18;
			this.lblDescriptionLine2.Text = "Bezeichnung 2";
			// 
			// lblDescriptionLine1
			// 
			this.lblDescriptionLine1.Appearance.Options.UseFont = true;
			this.lblDescriptionLine1.Location = new System.Drawing.Point(11, 47);
			this.lblDescriptionLine1.Name = "lblDescriptionLine1";
			this.lblDescriptionLine1.Size = new System.Drawing.Size(80, 14);
			this.lblDescriptionLine1.TabIndex = 17;
			this.lblDescriptionLine1.Text = "Bezeichnung 1";
			// 
			// ptxtDescriptionLine1
			// 
			this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
			this.ptxtDescriptionLine1.Location = new System.Drawing.Point(101, 44);
			this.ptxtDescriptionLine1.MaxLength = 0;
			this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
			this.ptxtDescriptionLine1.Properties.Appearance.Options.UseFont = true;
			this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionLine1.Size = new System.Drawing.Size(399, 21);
			this.ptxtDescriptionLine1.TabIndex = 26;
			this.ptxtDescriptionLine1.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			// 
			// ptxtDescriptionLine2
			// 
			this.ptxtDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
			this.ptxtDescriptionLine2.Location = new System.Drawing.Point(101, 75);
			this.ptxtDescriptionLine2.MaxLength = 0;
			this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
			this.ptxtDescriptionLine2.Properties.Appearance.Options.UseFont = true;
			this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionLine2.Size = new System.Drawing.Size(399, 21);
			this.ptxtDescriptionLine2.TabIndex = 30;
			this.ptxtDescriptionLine2.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Controls.Add(this.panelControl3);
			this.xtraTabPage2.Name = "xtraTabPage2";
			this.xtraTabPage2.Size = new System.Drawing.Size(508, 439);
			this.xtraTabPage2.Text = "Positionen";
			// 
			// panelControl3
			// 
			this.panelControl3.Controls.Add(this.labelControl14);
			this.panelControl3.Controls.Add(this.ptxtSumMaterial);
			this.panelControl3.Controls.Add(this.labelControl13);
			this.panelControl3.Controls.Add(this.ptxtSumSalary);
			this.panelControl3.Controls.Add(this.btnDelete1);
			this.panelControl3.Controls.Add(this.btnEdit1);
			this.panelControl3.Controls.Add(this.btnNew1);
			this.panelControl3.Controls.Add(this.grdPositions);
			this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl3.Location = new System.Drawing.Point(0, 0);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Size = new System.Drawing.Size(508, 439);
			this.panelControl3.TabIndex = 0;
			// 
			// labelControl14
			// 
			this.labelControl14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl14.Appearance.Options.UseFont = true;
			this.labelControl14.Location = new System.Drawing.Point(229, 414);
			this.labelControl14.Name = "labelControl14";
			this.labelControl14.Size = new System.Drawing.Size(41, 14);
			this.labelControl14.TabIndex = 122;
			this.labelControl14.Text = "Material";
			// 
			// ptxtSumMaterial
			// 
			this.ptxtSumMaterial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ptxtSumMaterial.DataField = "";
			this.ptxtSumMaterial.Location = new System.Drawing.Point(278, 411);
			this.ptxtSumMaterial.MaxLength = 0;
			this.ptxtSumMaterial.Name = "ptxtSumMaterial";
			this.ptxtSumMaterial.Properties.Appearance.Options.UseFont = true;
			this.ptxtSumMaterial.Properties.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ptxtSumMaterial.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Navy;
			this.ptxtSumMaterial.Properties.AppearanceReadOnly.Options.UseFont = true;
			this.ptxtSumMaterial.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.ptxtSumMaterial.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
			this.ptxtSumMaterial.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ptxtSumMaterial.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtSumMaterial.Size = new System.Drawing.Size(100, 21);
			this.ptxtSumMaterial.TabIndex = 121;
			this.ptxtSumMaterial.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			// 
			// labelControl13
			// 
			this.labelControl13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl13.Appearance.Options.UseFont = true;
			this.labelControl13.Location = new System.Drawing.Point(81, 414);
			this.labelControl13.Name = "labelControl13";
			this.labelControl13.Size = new System.Drawing.Size(27, 14);
			this.labelControl13.TabIndex = 120;
			this.labelControl13.Text = "Lohn";
			// 
			// ptxtSumSalary
			// 
			this.ptxtSumSalary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ptxtSumSalary.DataField = "";
			this.ptxtSumSalary.Location = new System.Drawing.Point(115, 411);
			this.ptxtSumSalary.MaxLength = 0;
			this.ptxtSumSalary.Name = "ptxtSumSalary";
			this.ptxtSumSalary.Properties.Appearance.ForeColor = System.Drawing.Color.Navy;
			this.ptxtSumSalary.Properties.Appearance.Options.UseFont = true;
			this.ptxtSumSalary.Properties.Appearance.Options.UseForeColor = true;
			this.ptxtSumSalary.Properties.Appearance.Options.UseTextOptions = true;
			this.ptxtSumSalary.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ptxtSumSalary.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtSumSalary.Size = new System.Drawing.Size(100, 21);
			this.ptxtSumSalary.TabIndex = 119;
			this.ptxtSumSalary.TypeCode = ZallaFen.Controls.IO.SDTextBox.enuControlType.NormalText;
			// 
			// btnDelete1
			// 
			this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete1.Location = new System.Drawing.Point(480, 411);
			this.btnDelete1.Name = "btnDelete1";
			this.btnDelete1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem1.Text = "Löschen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnDelete1.SuperTip = superToolTip1;
			this.btnDelete1.TabIndex = 118;
			this.btnDelete1.TabStop = false;
			this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
			// 
			// btnEdit1
			// 
			this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit1.Location = new System.Drawing.Point(452, 411);
			this.btnEdit1.Name = "btnEdit1";
			this.btnEdit1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem7.Text = "Bearbeiten";
			superToolTip7.Items.Add(toolTipTitleItem7);
			this.btnEdit1.SuperTip = superToolTip7;
			this.btnEdit1.TabIndex = 117;
			this.btnEdit1.TabStop = false;
			this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
			// 
			// btnNew1
			// 
			this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew1.Location = new System.Drawing.Point(425, 411);
			this.btnNew1.Name = "btnNew1";
			this.btnNew1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem2.Text = "Neu";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnNew1.SuperTip = superToolTip2;
			this.btnNew1.TabIndex = 116;
			this.btnNew1.TabStop = false;
			this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
			// 
			// grdPositions
			// 
			this.grdPositions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grdPositions.Location = new System.Drawing.Point(6, 6);
			this.grdPositions.MainView = this.GridViewPositions;
			this.grdPositions.Name = "grdPositions";
			this.grdPositions.Size = new System.Drawing.Size(496, 399);
			this.grdPositions.TabIndex = 0;
			this.grdPositions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewPositions});
			this.grdPositions.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
			// 
			// GridViewPositions
			// 
			this.GridViewPositions.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandPositions});
			this.GridViewPositions.GridControl = this.grdPositions;
			this.GridViewPositions.Name = "GridViewPositions";
			this.GridViewPositions.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GridViewPositions.OptionsView.ShowBands = false;
			this.GridViewPositions.OptionsView.ShowGroupPanel = false;
			this.GridViewPositions.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridViewPositions_CustomDrawGroupRow);
			this.GridViewPositions.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridViewPositions_ShowGridMenu);
			// 
			// gridBandPositions
			// 
			this.gridBandPositions.Caption = "Positionen";
			this.gridBandPositions.Name = "gridBandPositions";
			// 
			// frmSpecification_Positions
			// 
			this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
			this.Appearance.Options.UseForeColor = true;
			this.ClientSize = new System.Drawing.Size(528, 530);
			this.Controls.Add(this.panelControl1);
			this.Name = "frmSpecification_Positions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Leistungsposition";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSpecification_Positions_Closing);
			this.Load += new System.EventHandler(this.frmSpecification_Positions_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSpecification_Positions_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.ptxtID.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.panelControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMeasure.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtComment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDB.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePriceSales.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePricePurchase.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryPrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargeSalary.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryPricePurchase.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMaterialPrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargeMaterial.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMaterialPricePurchase.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSubGroupNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
			this.xtraTabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			this.panelControl3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSumMaterial.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSumSalary.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdPositions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewPositions)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private ZallaFen.Controls.IO.SDTextBox ptxtID;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine2;
		private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine1;
		private DevExpress.XtraEditors.LabelControl lblDescriptionLine1;
		private DevExpress.XtraEditors.LabelControl lblDescriptionLine2;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtComment;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescription;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private ZallaFen.Controls.IO.SDTextBox ptxtSubGroupNumber;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtMaterialPricePurchase;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSurchargeMaterial;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSalaryPrice;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSurchargeSalary;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSalaryPricePurchase;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtMaterialPrice;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private ZallaFen.Controls.IO.SDTextBox ptxtPiecePriceSales;
		private ZallaFen.Controls.IO.SDTextBox ptxtPiecePricePurchase;
		private DevExpress.XtraEditors.LabelControl labelControl11;
		private DevExpress.XtraEditors.LabelControl labelControl10;
		private ZallaFen.Controls.IO.SDTextBox ptxtMeasure;
		private DevExpress.XtraEditors.LabelControl labelControl12;
		private DevExpress.XtraEditors.LabelControl lblCurrencySym1_0;
		private DevExpress.XtraEditors.LabelControl lblCurrencySym1_1;
		private DevExpress.XtraGrid.GridControl grdPositions;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewPositions;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandPositions;
		private DevExpress.XtraEditors.SimpleButton btnDelete1;
		private DevExpress.XtraEditors.SimpleButton btnEdit1;
		private DevExpress.XtraEditors.SimpleButton btnNew1;
		private DevExpress.XtraEditors.LabelControl labelControl14;
		private ZallaFen.Controls.IO.SDTextBox ptxtSumMaterial;
		private DevExpress.XtraEditors.LabelControl labelControl13;
		private ZallaFen.Controls.IO.SDTextBox ptxtSumSalary;
		private DevExpress.XtraEditors.LabelControl lblCurrencySym1_2;
		private ZallaFen.Controls.IO.SDTextBox ptxtDB;
		private DevExpress.XtraEditors.LabelControl labelControl16;
	}
}
