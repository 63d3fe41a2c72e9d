namespace ZenlaVik
{
    partial class frmXMLFreeDataSheet
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraGrid.GridControl grdDatas;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridView1;
        private ZallaFen.Controls.IO.SDTextBox txtFileName;
        private DevExpress.XtraEditors.LabelControl lblFile;
        private DevExpress.XtraEditors.SimpleButton btnCheckFile;
        private DevExpress.XtraEditors.SimpleButton btnOpenFile;
        private DevExpress.XtraEditors.SimpleButton btnSearchFile;
        private DevExpress.XtraEditors.GroupControl grpNewRow;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private ZallaFen.Controls.IO.SDTextBox txtDescription;
        private DevExpress.XtraEditors.SimpleButton btnAddLine;
        private ZallaFen.Controls.IO.SDTextBox txtId;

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
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.grdDatas = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.txtFileName = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFile = new DevExpress.XtraEditors.LabelControl();
            this.btnCheckFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearchFile = new DevExpress.XtraEditors.SimpleButton();
            this.grpNewRow = new DevExpress.XtraEditors.GroupControl();
            this.txtId = new ZallaFen.Controls.IO.SDTextBox();
            this.btnAddLine = new DevExpress.XtraEditors.SimpleButton();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.txtDescription = new ZallaFen.Controls.IO.SDTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpNewRow)).BeginInit();
            this.grpNewRow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(448, 286);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(402, 286);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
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
            this.grdDatas.Size = new System.Drawing.Size(470, 200);
            this.grdDatas.TabIndex = 14;
            this.grdDatas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.grdDatas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdDatas_KeyDown);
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
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileName.DataField = "";
            this.txtFileName.Location = new System.Drawing.Point(102, 296);
            this.txtFileName.MaxLength = 0;
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Properties.NullValuePromptAlwaysVisible = false;
            this.txtFileName.Size = new System.Drawing.Size(201, 20);
            this.txtFileName.TabIndex = 15;
            this.txtFileName.TypeCode = 0;
            this.txtFileName.UseParentFont = true;
            // 
            // lblFile
            // 
            this.lblFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFile.Appearance.Options.UseFont = true;
            this.lblFile.Location = new System.Drawing.Point(25, 299);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(51, 13);
            this.lblFile.TabIndex = 16;
            this.lblFile.Text = "Dateiname";
            // 
            // btnCheckFile
            // 
            this.btnCheckFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckFile.Location = new System.Drawing.Point(362, 295);
            this.btnCheckFile.Name = "btnCheckFile";
            this.btnCheckFile.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem3.Text = "Datei prüfen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnCheckFile.SuperTip = superToolTip3;
            this.btnCheckFile.TabIndex = 27;
            this.btnCheckFile.Click += new System.EventHandler(this.btnCheckFile_Click);
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenFile.Location = new System.Drawing.Point(336, 295);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem4.Text = "Datei öffnen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnOpenFile.SuperTip = superToolTip4;
            this.btnOpenFile.TabIndex = 26;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // btnSearchFile
            // 
            this.btnSearchFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchFile.Location = new System.Drawing.Point(309, 295);
            this.btnSearchFile.Name = "btnSearchFile";
            this.btnSearchFile.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem5.Text = "Datei suchen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnSearchFile.SuperTip = superToolTip5;
            this.btnSearchFile.TabIndex = 28;
            this.btnSearchFile.Text = "...";
            this.btnSearchFile.Click += new System.EventHandler(this.btnSearchFile_Click);
            // 
            // grpNewRow
            // 
            this.grpNewRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpNewRow.AppearanceCaption.Options.UseTextOptions = true;
            this.grpNewRow.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpNewRow.Controls.Add(this.txtId);
            this.grpNewRow.Controls.Add(this.btnAddLine);
            this.grpNewRow.Controls.Add(this.lblDescription);
            this.grpNewRow.Controls.Add(this.txtDescription);
            this.grpNewRow.Location = new System.Drawing.Point(12, 221);
            this.grpNewRow.Name = "grpNewRow";
            this.grpNewRow.Size = new System.Drawing.Size(470, 57);
            this.grpNewRow.TabIndex = 29;
            this.grpNewRow.Text = "Zeile anfügen";
            // 
            // txtId
            // 
            this.txtId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtId.DataField = "";
            this.txtId.Location = new System.Drawing.Point(90, 29);
            this.txtId.MaxLength = 0;
            this.txtId.Name = "txtId";
            this.txtId.Properties.NullValuePromptAlwaysVisible = false;
            this.txtId.Size = new System.Drawing.Size(46, 20);
            this.txtId.TabIndex = 12;
            this.txtId.TypeCode = 0;
            this.txtId.UseParentFont = true;
            // 
            // btnAddLine
            // 
            this.btnAddLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddLine.Location = new System.Drawing.Point(331, 28);
            this.btnAddLine.Name = "btnAddLine";
            this.btnAddLine.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem6.Text = "Zeile anfügen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnAddLine.SuperTip = superToolTip6;
            this.btnAddLine.TabIndex = 28;
            this.btnAddLine.Click += new System.EventHandler(this.btnAddLine_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDescription.Appearance.Options.UseFont = true;
            this.lblDescription.Location = new System.Drawing.Point(13, 32);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(22, 13);
            this.lblDescription.TabIndex = 17;
            this.lblDescription.Text = "Text";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.DataField = "";
            this.txtDescription.Location = new System.Drawing.Point(139, 29);
            this.txtDescription.MaxLength = 0;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.NullValuePromptAlwaysVisible = false;
            this.txtDescription.Size = new System.Drawing.Size(176, 20);
            this.txtDescription.TabIndex = 16;
            this.txtDescription.TypeCode = 0;
            this.txtDescription.UseParentFont = true;
            // 
            // frmXMLFreeDataSheet
            // 
            this.ClientSize = new System.Drawing.Size(494, 331);
            this.Controls.Add(this.grpNewRow);
            this.Controls.Add(this.btnSearchFile);
            this.Controls.Add(this.btnCheckFile);
            this.Controls.Add(this.btnOpenFile);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.grdDatas);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmXMLFreeDataSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Datenblatt erstellen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmXMLDataSheet_Closing);
            this.Load += new System.EventHandler(this.frmXMLDataSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFileName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpNewRow)).EndInit();
            this.grpNewRow.ResumeLayout(false);
            this.grpNewRow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
