namespace ZenlaVik
{
    partial class frmCashBox_Documents
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTipDelete = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemDelete = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTipNew = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemNew = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTipCancel = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemCancel = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTipCheck = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemCheck = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlSetup = new System.Windows.Forms.Panel();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.grdPositions = new DevExpress.XtraGrid.GridControl();
            this.GridViewPositions = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBandPositions = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridViewRecords = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBandRecords = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.splitContainerControlGrids = new DevExpress.XtraEditors.SplitContainerControl();
            this.pnlSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlGrids)).BeginInit();
            this.splitContainerControlGrids.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSetup
            // 
            this.pnlSetup.Controls.Add(this.btnDelete);
            this.pnlSetup.Controls.Add(this.btnNew);
            this.pnlSetup.Controls.Add(this.btnCancel);
            this.pnlSetup.Controls.Add(this.btnCheck);
            this.pnlSetup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSetup.Location = new System.Drawing.Point(0, 328);
            this.pnlSetup.Name = "pnlSetup";
            this.pnlSetup.Size = new System.Drawing.Size(573, 61);
            this.pnlSetup.TabIndex = 4;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(197, 16);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItemDelete.Text = "Aktuellen Barverkauf löschen";
            superToolTipDelete.Items.Add(toolTipTitleItemDelete);
            this.btnDelete.SuperTip = superToolTipDelete;
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(266, 16);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItemNew.Text = "Neuer Barverkauf";
            superToolTipNew.Items.Add(toolTipTitleItemNew);
            this.btnNew.SuperTip = superToolTipNew;
            this.btnNew.TabIndex = 7;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(526, 16);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItemCancel.Text = "Abbrechen";
            superToolTipCancel.Items.Add(toolTipTitleItemCancel);
            this.btnCancel.SuperTip = superToolTipCancel;
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(480, 16);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItemCheck.Text = "Übernehmen";
            superToolTipCheck.Items.Add(toolTipTitleItemCheck);
            this.btnCheck.SuperTip = superToolTipCheck;
            this.btnCheck.TabIndex = 5;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // grdPositions
            // 
            this.grdPositions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdPositions.Location = new System.Drawing.Point(0, 0);
            this.grdPositions.MainView = this.GridViewPositions;
            this.grdPositions.Name = "grdPositions";
            this.grdPositions.Size = new System.Drawing.Size(573, 156);
            this.grdPositions.TabIndex = 0;
            this.grdPositions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewPositions});
            // 
            // GridViewPositions
            // 
            this.GridViewPositions.GridControl = this.grdPositions;
            this.GridViewPositions.Name = "GridViewPositions";
            this.GridViewPositions.OptionsView.ShowGroupPanel = false;
            // 
            // gridBandPositions
            // 
            this.gridBandPositions.Name = "gridBandPositions";
            // 
            // grdRecords
            // 
            this.grdRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRecords.Location = new System.Drawing.Point(0, 0);
            this.grdRecords.MainView = this.GridViewRecords;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(573, 158);
            this.grdRecords.TabIndex = 25;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewRecords});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            this.grdRecords.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdRecords_MouseDown);
            this.grdRecords.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdRecords_MouseUp);
            // 
            // GridViewRecords
            // 
            this.GridViewRecords.GridControl = this.grdRecords;
            this.GridViewRecords.Name = "GridViewRecords";
            this.GridViewRecords.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewRecords.OptionsView.ShowBands = false;
            this.GridViewRecords.OptionsView.ShowGroupPanel = false;
            this.GridViewRecords.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridViewRecords_FocusedRowChanged);
            // 
            // gridBandRecords
            // 
            this.gridBandRecords.Name = "gridBandRecords";
            // 
            // splitContainerControlGrids
            // 
            this.splitContainerControlGrids.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControlGrids.Horizontal = false;
            this.splitContainerControlGrids.Location = new System.Drawing.Point(0, 2);
            this.splitContainerControlGrids.Name = "splitContainerControlGrids";
            this.splitContainerControlGrids.Panel1.Controls.Add(this.grdRecords);
            this.splitContainerControlGrids.Panel1.Text = "Panel1";
            this.splitContainerControlGrids.Panel2.Controls.Add(this.grdPositions);
            this.splitContainerControlGrids.Panel2.Text = "Panel2";
            this.splitContainerControlGrids.Size = new System.Drawing.Size(573, 320);
            this.splitContainerControlGrids.SplitterPosition = 158;
            this.splitContainerControlGrids.TabIndex = 26;
            this.splitContainerControlGrids.Text = "splitContainerControl1";
            // 
            // frmCashBox_Documents
            // 
            this.ClientSize = new System.Drawing.Size(573, 389);
            this.Controls.Add(this.splitContainerControlGrids);
            this.Controls.Add(this.pnlSetup);
            this.KeyPreview = true;
            this.Name = "frmCashBox_Documents";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "offene Belege";
            this.Load += new System.EventHandler(this.frmCashBox_Documents_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCashBox_Documents_KeyDown);
            this.pnlSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlGrids)).EndInit();
            this.splitContainerControlGrids.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlSetup;
        private DevExpress.XtraGrid.GridControl grdPositions;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewPositions;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewRecords;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControlGrids;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandPositions;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
    }
}
