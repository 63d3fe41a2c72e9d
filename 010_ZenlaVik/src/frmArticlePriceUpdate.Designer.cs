namespace ZenlaVik
{
    partial class frmArticlePriceUpdate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            this.mclsAppSettings.SetIniFormValues(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlSelection = new System.Windows.Forms.Panel();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.pcmbArticleSupplier = new ZallaFen.Controls.IO.SDComboBox();
            this.radioGroupANDOR = new DevExpress.XtraEditors.RadioGroup();
            this.cmbPurchaseRebatGroup = new ZallaFen.Controls.IO.SDCheckedComboBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cmbSalesRebatGroup = new ZallaFen.Controls.IO.SDCheckedComboBox();
            this.chkSelectSelected = new DevExpress.XtraEditors.CheckEdit();
            this.chkSelectAll = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
            this.radioGroupArticleGroup = new DevExpress.XtraEditors.RadioGroup();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.radioGroupPriceUpdate = new DevExpress.XtraEditors.RadioGroup();
            this.btnStartProcess = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.radioGroupSalesPriceKind = new DevExpress.XtraEditors.RadioGroup();
            this.pnlSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.ComboBoxEdit)this.pcmbArticleSupplier).Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupANDOR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.CheckedComboBoxEdit)this.cmbPurchaseRebatGroup).Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.CheckedComboBoxEdit)this.cmbSalesRebatGroup).Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelectSelected.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelectAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupArticleGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupPriceUpdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSalesPriceKind.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSelection
            // 
            this.pnlSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSelection.Controls.Add(this.labelControl4);
            this.pnlSelection.Controls.Add(this.pcmbArticleSupplier);
            this.pnlSelection.Controls.Add(this.radioGroupANDOR);
            this.pnlSelection.Controls.Add(this.cmbPurchaseRebatGroup);
            this.pnlSelection.Controls.Add(this.labelControl3);
            this.pnlSelection.Controls.Add(this.cmbSalesRebatGroup);
            this.pnlSelection.Controls.Add(this.chkSelectSelected);
            this.pnlSelection.Controls.Add(this.chkSelectAll);
            this.pnlSelection.Controls.Add(this.labelControl2);
            this.pnlSelection.Controls.Add(this.labelControl1);
            this.pnlSelection.Controls.Add(this.txtSuchfeld);
            this.pnlSelection.Controls.Add(this.radioGroupArticleGroup);
            this.pnlSelection.Controls.Add(this.btnSearch);
            this.pnlSelection.Location = new System.Drawing.Point(0, 274);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size(779, 70);
            this.pnlSelection.TabIndex = 0;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(137, 24);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(43, 13);
            this.labelControl4.TabIndex = 236;
            this.labelControl4.Text = "Lieferant";
            // 
            // pcmbArticleSupplier
            // 
            this.pcmbArticleSupplier.DataField = "";
            this.pcmbArticleSupplier.DataSource = null;
            this.pcmbArticleSupplier.DisplayMember = "";
            this.pcmbArticleSupplier.EditValueAsSelected = false;
            this.pcmbArticleSupplier.Location = new System.Drawing.Point(137, 43);
            this.pcmbArticleSupplier.MaxLength = 0;
            this.pcmbArticleSupplier.Name = "pcmbArticleSupplier";
            ((DevExpress.XtraEditors.ComboBoxEdit)this.pcmbArticleSupplier).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbArticleSupplier.ReadOnly = false;
            this.pcmbArticleSupplier.Size = new System.Drawing.Size(134, 20);
            this.pcmbArticleSupplier.TabIndex = 235;
            this.pcmbArticleSupplier.TypeCode = 0;
            this.pcmbArticleSupplier.UseParentFont = true;
            this.pcmbArticleSupplier.ValueMember = "";
            // 
            // radioGroupANDOR
            // 
            this.radioGroupANDOR.EditValue = 0;
            this.radioGroupANDOR.Location = new System.Drawing.Point(407, 14);
            this.radioGroupANDOR.Name = "radioGroupANDOR";
            this.radioGroupANDOR.Properties.Appearance.Options.UseFont = true;
            this.radioGroupANDOR.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  UND"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  ODER")});
            this.radioGroupANDOR.Size = new System.Drawing.Size(70, 49);
            this.radioGroupANDOR.TabIndex = 234;
            this.radioGroupANDOR.TabStop = false;
            // 
            // cmbPurchaseRebatGroup
            // 
            this.cmbPurchaseRebatGroup.DataBaseType = ZallaFen.DataHandler.SupportedDatabases.Access;
            this.cmbPurchaseRebatGroup.DataField = "";
            this.cmbPurchaseRebatGroup.DataSource = null;
            this.cmbPurchaseRebatGroup.DisplayMember = "";
            this.cmbPurchaseRebatGroup.FormatString = "";
            this.cmbPurchaseRebatGroup.Location = new System.Drawing.Point(279, 43);
            this.cmbPurchaseRebatGroup.Name = "cmbPurchaseRebatGroup";
            ((DevExpress.XtraEditors.CheckedComboBoxEdit)this.cmbPurchaseRebatGroup).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.CheckedComboBoxEdit)this.cmbPurchaseRebatGroup).Properties.ValueMember = "Nr";
            this.cmbPurchaseRebatGroup.ReadOnly = false;
            this.cmbPurchaseRebatGroup.Size = new System.Drawing.Size(122, 20);
            this.cmbPurchaseRebatGroup.TabIndex = 233;
            this.cmbPurchaseRebatGroup.TypeCode = 0;
            this.cmbPurchaseRebatGroup.UseParentFont = true;
            this.cmbPurchaseRebatGroup.ValueMember = "Nr";
            this.cmbPurchaseRebatGroup.ValuePraefix = "";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(483, 24);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(82, 13);
            this.labelControl3.TabIndex = 232;
            this.labelControl3.Text = "VK Rabattgruppe";
            // 
            // cmbSalesRebatGroup
            // 
            this.cmbSalesRebatGroup.DataBaseType = ZallaFen.DataHandler.SupportedDatabases.Access;
            this.cmbSalesRebatGroup.DataField = "";
            this.cmbSalesRebatGroup.DataSource = null;
            this.cmbSalesRebatGroup.DisplayMember = "";
            this.cmbSalesRebatGroup.FormatString = "";
            this.cmbSalesRebatGroup.Location = new System.Drawing.Point(483, 43);
            this.cmbSalesRebatGroup.Name = "cmbSalesRebatGroup";
            ((DevExpress.XtraEditors.CheckedComboBoxEdit)this.cmbSalesRebatGroup).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.CheckedComboBoxEdit)this.cmbSalesRebatGroup).Properties.ValueMember = "Nr";
            this.cmbSalesRebatGroup.ReadOnly = false;
            this.cmbSalesRebatGroup.Size = new System.Drawing.Size(110, 20);
            this.cmbSalesRebatGroup.TabIndex = 231;
            this.cmbSalesRebatGroup.TypeCode = 0;
            this.cmbSalesRebatGroup.UseParentFont = true;
            this.cmbSalesRebatGroup.ValueMember = "Nr";
            this.cmbSalesRebatGroup.ValuePraefix = "";
            // 
            // chkSelectSelected
            // 
            this.chkSelectSelected.EditValue = true;
            this.chkSelectSelected.Location = new System.Drawing.Point(135, 3);
            this.chkSelectSelected.Name = "chkSelectSelected";
            this.chkSelectSelected.Properties.Appearance.Options.UseFont = true;
            this.chkSelectSelected.Properties.Caption = "selektierte markieren";
            this.chkSelectSelected.Size = new System.Drawing.Size(150, 19);
            this.chkSelectSelected.TabIndex = 95;
            this.chkSelectSelected.CheckedChanged += new System.EventHandler(this.chkSelectSelected_CheckedChanged);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.EditValue = true;
            this.chkSelectAll.Location = new System.Drawing.Point(6, 3);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Properties.Appearance.Options.UseFont = true;
            this.chkSelectAll.Properties.Caption = "alle markieren";
            this.chkSelectAll.Size = new System.Drawing.Size(97, 19);
            this.chkSelectAll.TabIndex = 94;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(279, 24);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(82, 13);
            this.labelControl2.TabIndex = 93;
            this.labelControl2.Text = "EK Rabattgruppe";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(11, 24);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 13);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "Suchbegriff";
            // 
            // txtSuchfeld
            // 
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point(8, 43);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(120, 20);
            this.txtSuchfeld.TabIndex = 1;
            this.txtSuchfeld.TypeCode = 0;
            this.txtSuchfeld.UseParentFont = true;
            this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // radioGroupArticleGroup
            // 
            this.radioGroupArticleGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupArticleGroup.EditValue = 0;
            this.radioGroupArticleGroup.Location = new System.Drawing.Point(599, 5);
            this.radioGroupArticleGroup.Name = "radioGroupArticleGroup";
            this.radioGroupArticleGroup.Properties.Appearance.Options.UseFont = true;
            this.radioGroupArticleGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  mit Stückliste"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  ohne Stückliste")});
            this.radioGroupArticleGroup.Size = new System.Drawing.Size(122, 58);
            this.radioGroupArticleGroup.TabIndex = 4;
            this.radioGroupArticleGroup.TabStop = false;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(727, 8);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(45, 55);
            toolTipTitleItem1.Text = "Suchen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnSearch.SuperTip = superToolTip1;
            this.btnSearch.TabIndex = 3;
            this.btnSearch.TabStop = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(0, 0);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(779, 271);
            this.grdRecords.TabIndex = 2;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            this.grdRecords.Enter += new System.EventHandler(this.grdRecords_Enter);
            this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdRecords_KeyDown);
            this.grdRecords.Leave += new System.EventHandler(this.grdRecords_Leave);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsSelection.MultiSelect = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridView1_FocusedRowChanged);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Artikel";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // radioGroupPriceUpdate
            // 
            this.radioGroupPriceUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupPriceUpdate.EditValue = 0;
            this.radioGroupPriceUpdate.Location = new System.Drawing.Point(4, 348);
            this.radioGroupPriceUpdate.Name = "radioGroupPriceUpdate";
            this.radioGroupPriceUpdate.Properties.Appearance.Options.UseFont = true;
            this.radioGroupPriceUpdate.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, " EK Preis"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, " VK Preis"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, " EK und VK Preis")});
            this.radioGroupPriceUpdate.Size = new System.Drawing.Size(668, 27);
            this.radioGroupPriceUpdate.TabIndex = 3;
            // 
            // btnStartProcess
            // 
            this.btnStartProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStartProcess.Location = new System.Drawing.Point(678, 348);
            this.btnStartProcess.Name = "btnStartProcess";
            this.btnStartProcess.Size = new System.Drawing.Size(94, 27);
            this.btnStartProcess.TabIndex = 4;
            this.btnStartProcess.Text = "update starten";
            this.btnStartProcess.Click += new System.EventHandler(this.btnStartProcess_Click);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarControl1.Location = new System.Drawing.Point(0, 406);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(779, 10);
            this.progressBarControl1.TabIndex = 94;
            // 
            // radioGroupSalesPriceKind
            // 
            this.radioGroupSalesPriceKind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupSalesPriceKind.EditValue = 0;
            this.radioGroupSalesPriceKind.Location = new System.Drawing.Point(4, 379);
            this.radioGroupSalesPriceKind.Name = "radioGroupSalesPriceKind";
            this.radioGroupSalesPriceKind.Properties.Appearance.Options.UseFont = true;
            this.radioGroupSalesPriceKind.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, " VK Preis = Listenpreis"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, " VK Preis = EK Preis"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, " VK Preis berechnen")});
            this.radioGroupSalesPriceKind.Size = new System.Drawing.Size(768, 24);
            this.radioGroupSalesPriceKind.TabIndex = 95;
            // 
            // frmArticlePriceUpdate
            // 
            this.AcceptButton = this.btnSearch;
            this.ClientSize = new System.Drawing.Size(779, 416);
            this.Controls.Add(this.radioGroupSalesPriceKind);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.btnStartProcess);
            this.Controls.Add(this.radioGroupPriceUpdate);
            this.Controls.Add(this.grdRecords);
            this.Controls.Add(this.pnlSelection);
            this.KeyPreview = true;
            this.Name = "frmArticlePriceUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Artikel Preisupdate";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmArticlePriceUpdate_Closing);
            this.Load += new System.EventHandler(this.frmArticlePriceUpdate_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmArticlePriceUpdate_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmArticlePriceUpdate_KeyDown);
            this.pnlSelection.ResumeLayout(false);
            this.pnlSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.ComboBoxEdit)this.pcmbArticleSupplier).Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupANDOR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.CheckedComboBoxEdit)this.cmbPurchaseRebatGroup).Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.CheckedComboBoxEdit)this.cmbSalesRebatGroup).Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelectSelected.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelectAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupArticleGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupPriceUpdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSalesPriceKind.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.Panel pnlSelection;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private DevExpress.XtraEditors.RadioGroup radioGroupArticleGroup;
        private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.RadioGroup radioGroupPriceUpdate;
        private DevExpress.XtraEditors.SimpleButton btnStartProcess;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.CheckEdit chkSelectAll;
        private DevExpress.XtraEditors.CheckEdit chkSelectSelected;
        private DevExpress.XtraEditors.RadioGroup radioGroupSalesPriceKind;
        private ZallaFen.Controls.IO.SDCheckedComboBox cmbSalesRebatGroup;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private ZallaFen.Controls.IO.SDCheckedComboBox cmbPurchaseRebatGroup;
        private DevExpress.XtraEditors.RadioGroup radioGroupANDOR;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private ZallaFen.Controls.IO.SDComboBox pcmbArticleSupplier;
    }
}
