namespace ZenlaVik
{
	partial class frmCalc_Convert
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			this.pnlSetup = new System.Windows.Forms.Panel();
			this.chkBuildSums = new DevExpress.XtraEditors.CheckEdit();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.lnkSelectTitles = new System.Windows.Forms.LinkLabel();
			this.chkDescriptionDetails = new DevExpress.XtraEditors.CheckEdit();
			this.grdRecords = new DevExpress.XtraGrid.GridControl();
			this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.pnlSetup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkBuildSums.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDescriptionDetails.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlSetup
			// 
			this.pnlSetup.Controls.Add(this.chkBuildSums);
			this.pnlSetup.Controls.Add(this.btnCancel);
			this.pnlSetup.Controls.Add(this.lnkSelectAll);
			this.pnlSetup.Controls.Add(this.btnCheck);
			this.pnlSetup.Controls.Add(this.lnkSelectTitles);
			this.pnlSetup.Controls.Add(this.chkDescriptionDetails);
			this.pnlSetup.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlSetup.Location = new System.Drawing.Point(0, 211);
			this.pnlSetup.Name = "pnlSetup";
			this.pnlSetup.Size = new System.Drawing.Size(450, 50);
			this.pnlSetup.TabIndex = 4;
			// 
			// chkBuildSums
			// 
			this.chkBuildSums.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkBuildSums.Location = new System.Drawing.Point(150, 4);
			this.chkBuildSums.Name = "chkBuildSums";
			this.chkBuildSums.Properties.Appearance.Options.UseFont = true;
			this.chkBuildSums.Properties.Caption = "  Gruppensummen bilden";
			this.chkBuildSums.Size = new System.Drawing.Size(190, 19);
			this.chkBuildSums.TabIndex = 7;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(405, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem1.Text = "Abbrechen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnCancel.SuperTip = superToolTip1;
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lnkSelectAll
			// 
			this.lnkSelectAll.Location = new System.Drawing.Point(8, 6);
			this.lnkSelectAll.Name = "lnkSelectAll";
			this.lnkSelectAll.Size = new System.Drawing.Size(139, 17);
			this.lnkSelectAll.TabIndex = 2;
			this.lnkSelectAll.TabStop = true;
			this.lnkSelectAll.Text = "Alle Zeilen auswählen";
			this.lnkSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectAll_LinkClicked);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(359, 3);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem2.Text = "Übernehmen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnCheck.SuperTip = superToolTip2;
			this.btnCheck.TabIndex = 5;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// lnkSelectTitles
			// 
			this.lnkSelectTitles.Location = new System.Drawing.Point(8, 27);
			this.lnkSelectTitles.Name = "lnkSelectTitles";
			this.lnkSelectTitles.Size = new System.Drawing.Size(139, 18);
			this.lnkSelectTitles.TabIndex = 3;
			this.lnkSelectTitles.TabStop = true;
			this.lnkSelectTitles.Text = "Nur Titel auswählen";
			this.lnkSelectTitles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectTitles_LinkClicked);
			// 
			// chkDescriptionDetails
			// 
			this.chkDescriptionDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkDescriptionDetails.EditValue = true;
			this.chkDescriptionDetails.Location = new System.Drawing.Point(150, 26);
			this.chkDescriptionDetails.Name = "chkDescriptionDetails";
			this.chkDescriptionDetails.Properties.Appearance.Options.UseFont = true;
			this.chkDescriptionDetails.Properties.Caption = "  Langtexte mitübernehmen";
			this.chkDescriptionDetails.Size = new System.Drawing.Size(190, 19);
			this.chkDescriptionDetails.TabIndex = 1;
			// 
			// grdRecords
			// 
			this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grdRecords.Location = new System.Drawing.Point(0, 1);
			this.grdRecords.MainView = this.GridView1;
			this.grdRecords.Name = "grdRecords";
			this.grdRecords.Size = new System.Drawing.Size(450, 207);
			this.grdRecords.TabIndex = 0;
			this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.GridView1});
			this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
			this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCalc_Convert_KeyDown);
			// 
			// GridView1
			// 
			this.GridView1.GridControl = this.grdRecords;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GridView1.OptionsView.ShowGroupPanel = false;
			// 
			// frmCalc_Convert
			// 
			this.ClientSize = new System.Drawing.Size(450, 261);
			this.Controls.Add(this.grdRecords);
			this.Controls.Add(this.pnlSetup);
			this.KeyPreview = true;
			this.Name = "frmCalc_Convert";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmCalc_Convert_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCalc_Convert_KeyDown);
			this.pnlSetup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkBuildSums.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDescriptionDetails.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel pnlSetup;
		private DevExpress.XtraEditors.CheckEdit chkDescriptionDetails;
		private System.Windows.Forms.LinkLabel lnkSelectAll;
		private System.Windows.Forms.LinkLabel lnkSelectTitles;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraGrid.GridControl grdRecords;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
		private DevExpress.XtraEditors.CheckEdit chkBuildSums;
	}
}
