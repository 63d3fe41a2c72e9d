namespace ZenlaVik
{
    partial class frmXMLDataSheet
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTipCancel = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemCancel = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTipCheck = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemCheck = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTipCheckFile = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemCheckFile = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTipOpenFile = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemOpenFile = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTipSearchFile = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItemSearchFile = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.grdDatas = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.txtFileName = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFile = new DevExpress.XtraEditors.LabelControl();
            this.btnCheckFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearchFile = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(462, 224);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItemCancel.Text = "Abbrechen";
            superToolTipCancel.Items.Add(toolTipTitleItemCancel);
            this.btnCancel.SuperTip = superToolTipCancel;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(416, 224);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItemCheck.Text = "Übernehmen";
            superToolTipCheck.Items.Add(toolTipTitleItemCheck);
            this.btnCheck.SuperTip = superToolTipCheck;
            this.btnCheck.TabIndex = 12;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // grdDatas
            // 
            this.grdDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDatas.Location = new System.Drawing.Point(12, 12);
            this.grdDatas.MainView = this.gridView1;
            this.grdDatas.Name = "grdDatas";
            this.grdDatas.Size = new System.Drawing.Size(484, 206);
            this.grdDatas.TabIndex = 14;
            this.grdDatas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.ActiveFilterEnabled = false;
            this.gridView1.GridControl = this.grdDatas;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsFilter.AllowMRUFilterList = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsView.ShowBands = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileName.DataField = "";
            this.txtFileName.Location = new System.Drawing.Point(102, 228);
            this.txtFileName.MaxLength = 0;
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Properties.Appearance.Options.UseFont = true;
            this.txtFileName.Properties.NullValuePromptAlwaysVisible = false;
            this.txtFileName.Size = new System.Drawing.Size(215, 21);
            this.txtFileName.TabIndex = 15;
            this.txtFileName.TypeCode = 0;
            // 
            // lblFile
            // 
            this.lblFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFile.Appearance.Options.UseFont = true;
            this.lblFile.Location = new System.Drawing.Point(25, 231);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(58, 14);
            this.lblFile.TabIndex = 16;
            this.lblFile.Text = "Dateiname";
            // 
            // btnCheckFile
            // 
            this.btnCheckFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckFile.Location = new System.Drawing.Point(376, 227);
            this.btnCheckFile.Name = "btnCheckFile";
            this.btnCheckFile.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItemCheckFile.Text = "Datei prüfen";
            superToolTipCheckFile.Items.Add(toolTipTitleItemCheckFile);
            this.btnCheckFile.SuperTip = superToolTipCheckFile;
            this.btnCheckFile.TabIndex = 27;
            this.btnCheckFile.Click += new System.EventHandler(this.btnCheckFile_Click);
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenFile.Location = new System.Drawing.Point(350, 227);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItemOpenFile.Text = "Datei öffnen";
            superToolTipOpenFile.Items.Add(toolTipTitleItemOpenFile);
            this.btnOpenFile.SuperTip = superToolTipOpenFile;
            this.btnOpenFile.TabIndex = 26;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // btnSearchFile
            // 
            this.btnSearchFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchFile.Location = new System.Drawing.Point(323, 227);
            this.btnSearchFile.Name = "btnSearchFile";
            this.btnSearchFile.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItemSearchFile.Text = "Datei suchen";
            superToolTipSearchFile.Items.Add(toolTipTitleItemSearchFile);
            this.btnSearchFile.SuperTip = superToolTipSearchFile;
            this.btnSearchFile.TabIndex = 28;
            this.btnSearchFile.Text = "...";
            this.btnSearchFile.Click += new System.EventHandler(this.btnSearchFile_Click);
            // 
            // frmXMLDataSheet
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(508, 269);
            this.Controls.Add(this.btnSearchFile);
            this.Controls.Add(this.btnCheckFile);
            this.Controls.Add(this.btnOpenFile);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.grdDatas);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.Name = "frmXMLDataSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Datenblatt erstellen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmXMLDataSheet_Closing);
            this.Load += new System.EventHandler(this.frmXMLDataSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraGrid.GridControl grdDatas;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridView1;
        private ZallaFen.Controls.IO.SDTextBox txtFileName;
        private DevExpress.XtraEditors.LabelControl lblFile;
        private DevExpress.XtraEditors.SimpleButton btnCheckFile;
        private DevExpress.XtraEditors.SimpleButton btnOpenFile;
        private DevExpress.XtraEditors.SimpleButton btnSearchFile;
    }
}
