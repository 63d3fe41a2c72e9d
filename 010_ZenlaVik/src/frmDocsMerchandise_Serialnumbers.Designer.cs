namespace ZenlaVik
{
	partial class frmDocsMerchandise_Serialnumbers
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			mclsAppSettings.SetIniFormValues(this);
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
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			this.grdDatas = new DevExpress.XtraGrid.GridControl();
			this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.chkCreateObjects = new DevExpress.XtraEditors.CheckEdit();
			this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
			((System.ComponentModel.ISupportInitialize)(this.grdDatas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCreateObjects.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// grdDatas
			// 
			this.grdDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grdDatas.Location = new System.Drawing.Point(3, 4);
			this.grdDatas.MainView = this.GridView1;
			this.grdDatas.Name = "grdDatas";
			this.grdDatas.Size = new System.Drawing.Size(438, 217);
			this.grdDatas.TabIndex = 1021;
			this.grdDatas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.GridView1});
			this.grdDatas.DoubleClick += new System.EventHandler(this.grdDatas_DoubleClick);
			// 
			// GridView1
			// 
			this.GridView1.GridControl = this.grdDatas;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
			this.GridView1.OptionsView.ShowBands = false;
			this.GridView1.OptionsView.ShowGroupPanel = false;
			this.GridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridView1_CellValueChanged);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(398, 227);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem1.Text = "Abbrechen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnCancel.SuperTip = superToolTip1;
			this.btnCancel.TabIndex = 1023;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(352, 227);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem2.Text = "Übernehmen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnOk.SuperTip = superToolTip2;
			this.btnOk.TabIndex = 1022;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// chkCreateObjects
			// 
			this.chkCreateObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkCreateObjects.EditValue = true;
			this.chkCreateObjects.Location = new System.Drawing.Point(1, 227);
			this.chkCreateObjects.Name = "chkCreateObjects";
			this.chkCreateObjects.Properties.Appearance.Options.UseFont = true;
			this.chkCreateObjects.Properties.Caption = " Objekte anlegen";
			this.chkCreateObjects.Size = new System.Drawing.Size(166, 19);
			this.chkCreateObjects.TabIndex = 1024;
			// 
			// pictureEdit1
			// 
			this.pictureEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pictureEdit1.Location = new System.Drawing.Point(150, 227);
			this.pictureEdit1.Name = "pictureEdit1";
			this.pictureEdit1.Size = new System.Drawing.Size(36, 40);
			toolTipTitleItem3.Text = "keine Daten vorhanden!";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.pictureEdit1.SuperTip = superToolTip3;
			this.pictureEdit1.TabIndex = 1025;
			// 
			// frmDocsMerchandise_Serialnumbers
			// 
			this.ClientSize = new System.Drawing.Size(444, 274);
			this.Controls.Add(this.pictureEdit1);
			this.Controls.Add(this.chkCreateObjects);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.grdDatas);
			this.Name = "frmDocsMerchandise_Serialnumbers";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Seriennummern";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDocsMerchandise_Serialnumbers_Closing);
			this.Load += new System.EventHandler(this.frmDocsMerchandise_Serialnumbers_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdDatas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCreateObjects.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraGrid.GridControl grdDatas;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.CheckEdit chkCreateObjects;
		private DevExpress.XtraEditors.PictureEdit pictureEdit1;
	}
}
