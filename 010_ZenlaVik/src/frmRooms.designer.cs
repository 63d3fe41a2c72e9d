using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;

namespace ZenlaVik
{
	partial class frmRooms : XtraForm
	{				
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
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
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.pnlDatas = new System.Windows.Forms.Panel();
			this.lblAdress2 = new System.Windows.Forms.Label();
			this.lblAdress1 = new System.Windows.Forms.Label();
			this.lblSupplierID2 = new System.Windows.Forms.Label();
			this.ptxtIdAdress = new SDTextBox();
			this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtDescriptionLine2 = new SDMultiLineTextBox(this.components);
			this.ptxtId = new ZallaFen.Controls.IO.SDTextBox();
			this.lblId = new System.Windows.Forms.Label();
			this.lblDescriptionLine2 = new System.Windows.Forms.Label();
			this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDTextBox();
			this.lblDescriptionLine1 = new System.Windows.Forms.Label();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.TabPageDatas = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.groupControlCommunication = new DevExpress.XtraEditors.GroupControl();
			this.ptxtSetupTime = new SDCalcEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.ptxtWallSquareMeters = new SDCalcEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.ptxtSquareMeters = new SDCalcEdit();
			this.lblSquareMeters = new System.Windows.Forms.Label();
			this.pcbiRoomTypes = new SDCombiBox();
			this.label5 = new System.Windows.Forms.Label();
			this.groupControlPersonal = new DevExpress.XtraEditors.GroupControl();
			this.TabPageNotices = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.ptxtDescriptionDetails = new SDMultiLineTextBox(this.components);
			this.TabPagePictures = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
			this.psPictureBox1 = new ZallaFen.Controls.SDPictureBox();
			this.lblPicturePath = new System.Windows.Forms.Label();
			this.chkFitToPicture = new DevExpress.XtraEditors.CheckEdit();
			this.cmdPreviousPicture = new DevExpress.XtraEditors.SimpleButton();
			this.lblPictureIndex = new System.Windows.Forms.Label();
			this.lblPictureDescription = new System.Windows.Forms.Label();
			this.cmdRemovePicture = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtPictureDescription = new SDMultiLineTextBox(this.components);
			this.cmdAddPicture = new DevExpress.XtraEditors.SimpleButton();
			this.cmdSavePicture = new DevExpress.XtraEditors.SimpleButton();
			this.cmdNextPicture = new DevExpress.XtraEditors.SimpleButton();
			this.TabPageExternal = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
			this.btnScanner = new DevExpress.XtraEditors.SimpleButton();
			this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
			this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
			this.grdExternalDocuments = new DevExpress.XtraGrid.GridControl();
			this.GridViewExternal = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.TabPageFreeFields = new DevExpress.XtraTab.XtraTabPage();
			this.pnlFreeFields = new DevExpress.XtraEditors.PanelControl();
			this.grpInfo = new DevExpress.XtraEditors.GroupControl();
			this.txtFreeStatus = new SDTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtTotalTimeFromMovementsInHours = new ZallaFen.Controls.IO.SDTextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtBookingsFromMovementsCount = new ZallaFen.Controls.IO.SDTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.pnlChanges = new DevExpress.XtraEditors.PanelControl();
			this.ptxtLastUpdated = new SDTextBox();
			this.ptxtLastUser = new SDTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblFreeTextField5 = new System.Windows.Forms.Label();
			this.sdFreeField5 = new ZallaFen.Controls.IO.SDTextBox();
			this.lblFreeTextField4 = new System.Windows.Forms.Label();
			this.sdFreeField4 = new ZallaFen.Controls.IO.SDTextBox();
			this.lblFreeTextField3 = new System.Windows.Forms.Label();
			this.sdFreeField3 = new ZallaFen.Controls.IO.SDTextBox();
			this.lblFreeTextField2 = new System.Windows.Forms.Label();
			this.sdFreeField2 = new ZallaFen.Controls.IO.SDTextBox();
			this.lblFreeTextField1 = new System.Windows.Forms.Label();
			this.sdFreeField1 = new ZallaFen.Controls.IO.SDTextBox();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.btnNext = new DevExpress.XtraEditors.SimpleButton();
			this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
			this.btnNew = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.gridBandExternal = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.pnlDatas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.TabPageDatas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControlCommunication)).BeginInit();
			this.groupControlCommunication.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSetupTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtWallSquareMeters.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSquareMeters.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlPersonal)).BeginInit();
			this.groupControlPersonal.SuspendLayout();
			this.TabPageNotices.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).BeginInit();
			this.TabPagePictures.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
			this.panelControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkFitToPicture.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPictureDescription.Properties)).BeginInit();
			this.TabPageExternal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
			this.panelControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).BeginInit();
			this.TabPageFreeFields.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlFreeFields)).BeginInit();
			this.pnlFreeFields.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpInfo)).BeginInit();
			this.grpInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFreeStatus.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTotalTimeFromMovementsInHours.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBookingsFromMovementsCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlChanges)).BeginInit();
			this.pnlChanges.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtLastUpdated.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtLastUser.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField5.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlDatas
			// 
			this.pnlDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlDatas.Controls.Add(this.lblAdress2);
			this.pnlDatas.Controls.Add(this.lblAdress1);
			this.pnlDatas.Controls.Add(this.lblSupplierID2);
			this.pnlDatas.Controls.Add(this.ptxtIdAdress);
			this.pnlDatas.Controls.Add(this.btnSearchAdress);
			this.pnlDatas.Controls.Add(this.ptxtDescriptionLine2);
			this.pnlDatas.Controls.Add(this.ptxtId);
			this.pnlDatas.Controls.Add(this.lblId);
			this.pnlDatas.Controls.Add(this.lblDescriptionLine2);
			this.pnlDatas.Controls.Add(this.ptxtDescriptionLine1);
			this.pnlDatas.Controls.Add(this.lblDescriptionLine1);
			this.pnlDatas.Location = new System.Drawing.Point(7, 26);
			this.pnlDatas.Name = "pnlDatas";
			this.pnlDatas.Size = new System.Drawing.Size(346, 244);
			this.pnlDatas.TabIndex = 800;
			// 
			// lblAdress2
			// 
			this.lblAdress2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblAdress2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAdress2.Location = new System.Drawing.Point(71, 222);
			this.lblAdress2.Name = "lblAdress2";
			this.lblAdress2.Size = new System.Drawing.Size(244, 18);
			this.lblAdress2.TabIndex = 1032;
			// 
			// lblAdress1
			// 
			this.lblAdress1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblAdress1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAdress1.Location = new System.Drawing.Point(71, 202);
			this.lblAdress1.Name = "lblAdress1";
			this.lblAdress1.Size = new System.Drawing.Size(244, 18);
			this.lblAdress1.TabIndex = 1031;
			// 
			// lblSupplierID2
			// 
			this.lblSupplierID2.BackColor = System.Drawing.Color.Transparent;
			this.lblSupplierID2.Location = new System.Drawing.Point(5, 182);
			this.lblSupplierID2.Name = "lblSupplierID2";
			this.lblSupplierID2.Size = new System.Drawing.Size(60, 14);
			this.lblSupplierID2.TabIndex = 1030;
			this.lblSupplierID2.Text = "Standort";
			// 
			// ptxtIdAdress
			// 
			this.ptxtIdAdress.DataField = "IdAdress";
			this.ptxtIdAdress.Location = new System.Drawing.Point(71, 179);
			this.ptxtIdAdress.MaxLength = 0;
			this.ptxtIdAdress.Name = "ptxtIdAdress";
			// 
			// 
			// 
			this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtIdAdress.Size = new System.Drawing.Size(80, 20);
			this.ptxtIdAdress.TabIndex = 1029;
			this.ptxtIdAdress.TypeCode = 0;
			this.ptxtIdAdress.UseParentFont = true;
			// 
			// btnSearchAdress
			// 
			this.btnSearchAdress.Appearance.Options.UseFont = true;
			this.btnSearchAdress.Location = new System.Drawing.Point(157, 179);
			this.btnSearchAdress.Name = "btnSearchAdress";
			this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem1.Text = "Lieferant suchen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnSearchAdress.SuperTip = superToolTip1;
			this.btnSearchAdress.TabIndex = 1028;
			this.btnSearchAdress.TabStop = false;
			this.btnSearchAdress.Text = "...";
			this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
			// 
			// ptxtDescriptionLine2
			// 
			this.ptxtDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtDescriptionLine2.AutoScrollBar = true;
			this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
			this.ptxtDescriptionLine2.Location = new System.Drawing.Point(4, 113);
			this.ptxtDescriptionLine2.MaxLength = 0;
			this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
			// 
			// 
			// 
			this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionLine2.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ptxtDescriptionLine2.Size = new System.Drawing.Size(312, 59);
			this.ptxtDescriptionLine2.TabIndex = 6;
			this.ptxtDescriptionLine2.TypeCode = 0;
			this.ptxtDescriptionLine2.UseParentFont = true;
			// 
			// ptxtId
			// 
			this.ptxtId.DataField = "";
			this.ptxtId.Location = new System.Drawing.Point(4, 22);
			this.ptxtId.MaxLength = 15;
			this.ptxtId.Name = "ptxtId";
			// 
			// 
			// 
			this.ptxtId.Properties.MaxLength = 15;
			this.ptxtId.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtId.Size = new System.Drawing.Size(90, 20);
			this.ptxtId.TabIndex = 2;
			this.ptxtId.TypeCode = 0;
			this.ptxtId.UseParentFont = true;
			// 
			// lblId
			// 
			this.lblId.Location = new System.Drawing.Point(5, 6);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(30, 17);
			this.lblId.TabIndex = 27;
			this.lblId.Text = "ID";
			// 
			// lblDescriptionLine2
			// 
			this.lblDescriptionLine2.Location = new System.Drawing.Point(5, 94);
			this.lblDescriptionLine2.Name = "lblDescriptionLine2";
			this.lblDescriptionLine2.Size = new System.Drawing.Size(104, 18);
			this.lblDescriptionLine2.TabIndex = 12;
			this.lblDescriptionLine2.Text = "Kurztext 2";
			// 
			// ptxtDescriptionLine1
			// 
			this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
			this.ptxtDescriptionLine1.Location = new System.Drawing.Point(4, 68);
			this.ptxtDescriptionLine1.MaxLength = 0;
			this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
			// 
			// 
			// 
			this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionLine1.Size = new System.Drawing.Size(312, 20);
			this.ptxtDescriptionLine1.TabIndex = 4;
			this.ptxtDescriptionLine1.TypeCode = 0;
			this.ptxtDescriptionLine1.UseParentFont = true;
			// 
			// lblDescriptionLine1
			// 
			this.lblDescriptionLine1.Location = new System.Drawing.Point(5, 49);
			this.lblDescriptionLine1.Name = "lblDescriptionLine1";
			this.lblDescriptionLine1.Size = new System.Drawing.Size(104, 16);
			this.lblDescriptionLine1.TabIndex = 122;
			this.lblDescriptionLine1.Text = "Kurztext 1";
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
			this.xtraTabControl1.Location = new System.Drawing.Point(0, 3);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.TabPageDatas;
			this.xtraTabControl1.Size = new System.Drawing.Size(592, 329);
			this.xtraTabControl1.TabIndex = 2;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabPageDatas,
            this.TabPageNotices,
            this.TabPagePictures,
            this.TabPageExternal,
            this.TabPageFreeFields});
			this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabControlMain_SelectedPageChanged);
			// 
			// TabPageDatas
			// 
			this.TabPageDatas.Controls.Add(this.panelControl2);
			this.TabPageDatas.Name = "TabPageDatas";
			this.TabPageDatas.Size = new System.Drawing.Size(585, 300);
			this.TabPageDatas.Text = "Stammdaten";
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.groupControlCommunication);
			this.panelControl2.Controls.Add(this.groupControlPersonal);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl2.Location = new System.Drawing.Point(0, 0);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(585, 300);
			this.panelControl2.TabIndex = 80;
			// 
			// groupControlCommunication
			// 
			this.groupControlCommunication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControlCommunication.AppearanceCaption.Options.UseFont = true;
			this.groupControlCommunication.AppearanceCaption.Options.UseTextOptions = true;
			this.groupControlCommunication.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupControlCommunication.Controls.Add(this.ptxtSetupTime);
			this.groupControlCommunication.Controls.Add(this.label3);
			this.groupControlCommunication.Controls.Add(this.ptxtWallSquareMeters);
			this.groupControlCommunication.Controls.Add(this.label1);
			this.groupControlCommunication.Controls.Add(this.ptxtSquareMeters);
			this.groupControlCommunication.Controls.Add(this.lblSquareMeters);
			this.groupControlCommunication.Controls.Add(this.pcbiRoomTypes);
			this.groupControlCommunication.Controls.Add(this.label5);
			this.groupControlCommunication.Location = new System.Drawing.Point(379, 10);
			this.groupControlCommunication.Name = "groupControlCommunication";
			this.groupControlCommunication.Size = new System.Drawing.Size(191, 275);
			this.groupControlCommunication.TabIndex = 80;
			this.groupControlCommunication.Text = "Spezifikationen";
			// 
			// ptxtSetupTime
			// 
			this.ptxtSetupTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtSetupTime.DataField = "SetupTimeInMinutes";
			this.ptxtSetupTime.Location = new System.Drawing.Point(19, 196);
			this.ptxtSetupTime.MaxLength = 0;
			this.ptxtSetupTime.Name = "ptxtSetupTime";
			// 
			// 
			// 
			this.ptxtSetupTime.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtSetupTime.Size = new System.Drawing.Size(86, 20);
			this.ptxtSetupTime.TabIndex = 131;
			this.ptxtSetupTime.TypeCode = 0;
			this.ptxtSetupTime.UseParentFont = true;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(18, 178);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(143, 16);
			this.label3.TabIndex = 132;
			this.label3.Text = "Rüstzeit in Minuten";
			// 
			// ptxtWallSquareMeters
			// 
			this.ptxtWallSquareMeters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtWallSquareMeters.DataField = "WallSquareMeters";
			this.ptxtWallSquareMeters.Location = new System.Drawing.Point(19, 152);
			this.ptxtWallSquareMeters.MaxLength = 0;
			this.ptxtWallSquareMeters.Name = "ptxtWallSquareMeters";
			// 
			// 
			// 
			this.ptxtWallSquareMeters.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtWallSquareMeters.Size = new System.Drawing.Size(86, 20);
			this.ptxtWallSquareMeters.TabIndex = 129;
			this.ptxtWallSquareMeters.TypeCode = 0;
			this.ptxtWallSquareMeters.UseParentFont = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(18, 134);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(143, 16);
			this.label1.TabIndex = 130;
			this.label1.Text = "Wandfläche in m²";
			// 
			// ptxtSquareMeters
			// 
			this.ptxtSquareMeters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtSquareMeters.DataField = "SquareMeters";
			this.ptxtSquareMeters.Location = new System.Drawing.Point(19, 108);
			this.ptxtSquareMeters.MaxLength = 0;
			this.ptxtSquareMeters.Name = "ptxtSquareMeters";
			// 
			// 
			// 
			this.ptxtSquareMeters.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtSquareMeters.Size = new System.Drawing.Size(86, 20);
			this.ptxtSquareMeters.TabIndex = 127;
			this.ptxtSquareMeters.TypeCode = 0;
			this.ptxtSquareMeters.UseParentFont = true;
			// 
			// lblSquareMeters
			// 
			this.lblSquareMeters.Location = new System.Drawing.Point(18, 89);
			this.lblSquareMeters.Name = "lblSquareMeters";
			this.lblSquareMeters.Size = new System.Drawing.Size(143, 16);
			this.lblSquareMeters.TabIndex = 128;
			this.lblSquareMeters.Text = "Raumfläche in m²";
			// 
			// pcbiRoomTypes
			// 
			this.pcbiRoomTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pcbiRoomTypes.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcbiRoomTypes.Appearance.Options.UseBackColor = true;
			this.pcbiRoomTypes.DataField = "IdRoomType";
			this.pcbiRoomTypes.DataSource = null;
			this.pcbiRoomTypes.DisplayMember = "";
			this.pcbiRoomTypes.Location = new System.Drawing.Point(19, 45);
			this.pcbiRoomTypes.Margin = new System.Windows.Forms.Padding(1);
			this.pcbiRoomTypes.Modified = false;
			this.pcbiRoomTypes.Name = "pcbiRoomTypes";
			this.pcbiRoomTypes.ReadOnly = false;
			this.pcbiRoomTypes.Size = new System.Drawing.Size(154, 24);
			this.pcbiRoomTypes.SizeCombo = ((ushort)(80));
			this.pcbiRoomTypes.TabIndex = 100;
			this.pcbiRoomTypes.UseParentFont = true;
			this.pcbiRoomTypes.ValueMember = "";
			this.pcbiRoomTypes.Text_Changed += new System.EventHandler(this.pcbiInstrumentTypes_Text_Changed);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(18, 27);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(75, 17);
			this.label5.TabIndex = 126;
			this.label5.Text = "Raumart";
			// 
			// groupControlPersonal
			// 
			this.groupControlPersonal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControlPersonal.AppearanceCaption.Options.UseFont = true;
			this.groupControlPersonal.AppearanceCaption.Options.UseTextOptions = true;
			this.groupControlPersonal.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupControlPersonal.Controls.Add(this.pnlDatas);
			this.groupControlPersonal.Location = new System.Drawing.Point(13, 10);
			this.groupControlPersonal.Name = "groupControlPersonal";
			this.groupControlPersonal.Size = new System.Drawing.Size(360, 275);
			this.groupControlPersonal.TabIndex = 79;
			this.groupControlPersonal.Text = "Allgemeines";
			// 
			// TabPageNotices
			// 
			this.TabPageNotices.Controls.Add(this.panelControl1);
			this.TabPageNotices.Name = "TabPageNotices";
			this.TabPageNotices.Size = new System.Drawing.Size(498, 300);
			this.TabPageNotices.Text = "Notizen";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.ptxtDescriptionDetails);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(498, 300);
			this.panelControl1.TabIndex = 0;
			// 
			// ptxtDescriptionDetails
			// 
			this.ptxtDescriptionDetails.AutoScrollBar = true;
			this.ptxtDescriptionDetails.DataField = "DescriptionDetails";
			this.ptxtDescriptionDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ptxtDescriptionDetails.Location = new System.Drawing.Point(2, 2);
			this.ptxtDescriptionDetails.MaxLength = 0;
			this.ptxtDescriptionDetails.Name = "ptxtDescriptionDetails";
			// 
			// 
			// 
			this.ptxtDescriptionDetails.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionDetails.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ptxtDescriptionDetails.Size = new System.Drawing.Size(494, 296);
			this.ptxtDescriptionDetails.TabIndex = 100;
			this.ptxtDescriptionDetails.TypeCode = 0;
			this.ptxtDescriptionDetails.UseParentFont = true;
			// 
			// TabPagePictures
			// 
			this.TabPagePictures.Controls.Add(this.panelControl5);
			this.TabPagePictures.Name = "TabPagePictures";
			this.TabPagePictures.Size = new System.Drawing.Size(498, 300);
			this.TabPagePictures.Text = "Bilder";
			// 
			// panelControl5
			// 
			this.panelControl5.Controls.Add(this.psPictureBox1);
			this.panelControl5.Controls.Add(this.lblPicturePath);
			this.panelControl5.Controls.Add(this.chkFitToPicture);
			this.panelControl5.Controls.Add(this.cmdPreviousPicture);
			this.panelControl5.Controls.Add(this.lblPictureIndex);
			this.panelControl5.Controls.Add(this.lblPictureDescription);
			this.panelControl5.Controls.Add(this.cmdRemovePicture);
			this.panelControl5.Controls.Add(this.ptxtPictureDescription);
			this.panelControl5.Controls.Add(this.cmdAddPicture);
			this.panelControl5.Controls.Add(this.cmdSavePicture);
			this.panelControl5.Controls.Add(this.cmdNextPicture);
			this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl5.Location = new System.Drawing.Point(0, 0);
			this.panelControl5.Name = "panelControl5";
			this.panelControl5.Size = new System.Drawing.Size(498, 300);
			this.panelControl5.TabIndex = 922;
			// 
			// psPictureBox1
			// 
			this.psPictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.psPictureBox1.BackColor = System.Drawing.Color.White;
			this.psPictureBox1.Image = null;
			this.psPictureBox1.ImageSizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.psPictureBox1.Location = new System.Drawing.Point(26, 21);
			this.psPictureBox1.Name = "psPictureBox1";
			this.psPictureBox1.Size = new System.Drawing.Size(231, 224);
			this.psPictureBox1.TabIndex = 910;
			this.psPictureBox1.Transparent = false;
			// 
			// lblPicturePath
			// 
			this.lblPicturePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblPicturePath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPicturePath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblPicturePath.Location = new System.Drawing.Point(26, 251);
			this.lblPicturePath.Name = "lblPicturePath";
			this.lblPicturePath.Size = new System.Drawing.Size(231, 16);
			this.lblPicturePath.TabIndex = 914;
			// 
			// chkFitToPicture
			// 
			this.chkFitToPicture.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.chkFitToPicture.EditValue = true;
			this.chkFitToPicture.Location = new System.Drawing.Point(26, 268);
			this.chkFitToPicture.Name = "chkFitToPicture";
			this.chkFitToPicture.Properties.Appearance.Options.UseFont = true;
			this.chkFitToPicture.Properties.Caption = "  Größe an Bildrahmen anpassen";
			this.chkFitToPicture.Size = new System.Drawing.Size(262, 19);
			this.chkFitToPicture.TabIndex = 920;
			this.chkFitToPicture.TabStop = false;
			this.chkFitToPicture.CheckedChanged += new System.EventHandler(this.chkFitToPicture_CheckedChanged);
			// 
			// cmdPreviousPicture
			// 
			this.cmdPreviousPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdPreviousPicture.Appearance.Options.UseFont = true;
			this.cmdPreviousPicture.Location = new System.Drawing.Point(303, 24);
			this.cmdPreviousPicture.Name = "cmdPreviousPicture";
			this.cmdPreviousPicture.Size = new System.Drawing.Size(24, 25);
			this.cmdPreviousPicture.TabIndex = 918;
			this.cmdPreviousPicture.TabStop = false;
			this.cmdPreviousPicture.Text = "<";
			this.cmdPreviousPicture.Click += new System.EventHandler(this.cmdPreviousPicture_Click);
			// 
			// lblPictureIndex
			// 
			this.lblPictureIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblPictureIndex.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPictureIndex.Location = new System.Drawing.Point(333, 24);
			this.lblPictureIndex.Name = "lblPictureIndex";
			this.lblPictureIndex.Size = new System.Drawing.Size(114, 25);
			this.lblPictureIndex.TabIndex = 915;
			this.lblPictureIndex.Text = "Bild 0 von 0";
			this.lblPictureIndex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblPictureDescription
			// 
			this.lblPictureDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblPictureDescription.Location = new System.Drawing.Point(306, 63);
			this.lblPictureDescription.Name = "lblPictureDescription";
			this.lblPictureDescription.Size = new System.Drawing.Size(171, 17);
			this.lblPictureDescription.TabIndex = 916;
			this.lblPictureDescription.Text = "Bildbeschreibung :";
			// 
			// cmdRemovePicture
			// 
			this.cmdRemovePicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdRemovePicture.Appearance.Options.UseFont = true;
			this.cmdRemovePicture.Location = new System.Drawing.Point(303, 254);
			this.cmdRemovePicture.Name = "cmdRemovePicture";
			this.cmdRemovePicture.Size = new System.Drawing.Size(174, 25);
			this.cmdRemovePicture.TabIndex = 911;
			this.cmdRemovePicture.TabStop = false;
			this.cmdRemovePicture.Text = "Bild entfernen";
			this.cmdRemovePicture.Click += new System.EventHandler(this.cmdRemovePicture_Click);
			// 
			// ptxtPictureDescription
			// 
			this.ptxtPictureDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtPictureDescription.AutoScrollBar = true;
			this.ptxtPictureDescription.DataField = "";
			this.ptxtPictureDescription.Location = new System.Drawing.Point(303, 83);
			this.ptxtPictureDescription.MaxLength = 0;
			this.ptxtPictureDescription.Name = "ptxtPictureDescription";
			// 
			// 
			// 
			this.ptxtPictureDescription.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtPictureDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ptxtPictureDescription.Size = new System.Drawing.Size(174, 103);
			this.ptxtPictureDescription.TabIndex = 917;
			this.ptxtPictureDescription.TypeCode = 0;
			this.ptxtPictureDescription.UseParentFont = true;
			// 
			// cmdAddPicture
			// 
			this.cmdAddPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdAddPicture.Appearance.Options.UseFont = true;
			this.cmdAddPicture.Location = new System.Drawing.Point(303, 192);
			this.cmdAddPicture.Name = "cmdAddPicture";
			this.cmdAddPicture.Size = new System.Drawing.Size(174, 25);
			this.cmdAddPicture.TabIndex = 912;
			this.cmdAddPicture.Text = "Bild hinzufügen";
			this.cmdAddPicture.Click += new System.EventHandler(this.cmdAddPicture_Click);
			// 
			// cmdSavePicture
			// 
			this.cmdSavePicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSavePicture.Appearance.Options.UseFont = true;
			this.cmdSavePicture.Location = new System.Drawing.Point(303, 223);
			this.cmdSavePicture.Name = "cmdSavePicture";
			this.cmdSavePicture.Size = new System.Drawing.Size(174, 25);
			this.cmdSavePicture.TabIndex = 913;
			this.cmdSavePicture.Text = "Bild Speichern";
			this.cmdSavePicture.Click += new System.EventHandler(this.cmdSavePicture_Click);
			// 
			// cmdNextPicture
			// 
			this.cmdNextPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdNextPicture.Appearance.Options.UseFont = true;
			this.cmdNextPicture.Location = new System.Drawing.Point(453, 24);
			this.cmdNextPicture.Name = "cmdNextPicture";
			this.cmdNextPicture.Size = new System.Drawing.Size(24, 25);
			this.cmdNextPicture.TabIndex = 919;
			this.cmdNextPicture.TabStop = false;
			this.cmdNextPicture.Text = ">";
			this.cmdNextPicture.Click += new System.EventHandler(this.cmdNextPicture_Click);
			// 
			// TabPageExternal
			// 
			this.TabPageExternal.Controls.Add(this.panelControl6);
			this.TabPageExternal.Name = "TabPageExternal";
			this.TabPageExternal.Size = new System.Drawing.Size(498, 300);
			this.TabPageExternal.Text = "Ext. Dokumente";
			// 
			// panelControl6
			// 
			this.panelControl6.Controls.Add(this.btnScanner);
			this.panelControl6.Controls.Add(this.btnDelete1);
			this.panelControl6.Controls.Add(this.btnEdit1);
			this.panelControl6.Controls.Add(this.btnNew1);
			this.panelControl6.Controls.Add(this.grdExternalDocuments);
			this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl6.Location = new System.Drawing.Point(0, 0);
			this.panelControl6.Name = "panelControl6";
			this.panelControl6.Size = new System.Drawing.Size(498, 300);
			this.panelControl6.TabIndex = 2;
			// 
			// btnScanner
			// 
			this.btnScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnScanner.Location = new System.Drawing.Point(408, 273);
			this.btnScanner.Name = "btnScanner";
			this.btnScanner.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem2.Text = "Neue Datei von Scanner";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "wahlweise mit Texterkennung (OCR)";
			superToolTip2.Items.Add(toolTipTitleItem2);
			superToolTip2.Items.Add(toolTipItem1);
			this.btnScanner.SuperTip = superToolTip2;
			this.btnScanner.TabIndex = 116;
			this.btnScanner.TabStop = false;
			this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
			// 
			// btnDelete1
			// 
			this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete1.Location = new System.Drawing.Point(464, 273);
			this.btnDelete1.Name = "btnDelete1";
			this.btnDelete1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem3.Text = "Löschen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnDelete1.SuperTip = superToolTip3;
			this.btnDelete1.TabIndex = 115;
			this.btnDelete1.TabStop = false;
			this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
			// 
			// btnEdit1
			// 
			this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit1.Location = new System.Drawing.Point(436, 273);
			this.btnEdit1.Name = "btnEdit1";
			this.btnEdit1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem4.Text = "Bearbeiten";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnEdit1.SuperTip = superToolTip4;
			this.btnEdit1.TabIndex = 114;
			this.btnEdit1.TabStop = false;
			this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
			// 
			// btnNew1
			// 
			this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew1.Location = new System.Drawing.Point(380, 273);
			this.btnNew1.Name = "btnNew1";
			this.btnNew1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem5.Text = "Neu";
			superToolTip5.Items.Add(toolTipTitleItem5);
			this.btnNew1.SuperTip = superToolTip5;
			this.btnNew1.TabIndex = 113;
			this.btnNew1.TabStop = false;
			this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
			// 
			// grdExternalDocuments
			// 
			this.grdExternalDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grdExternalDocuments.Location = new System.Drawing.Point(7, 7);
			this.grdExternalDocuments.MainView = this.GridViewExternal;
			this.grdExternalDocuments.Name = "grdExternalDocuments";
			this.grdExternalDocuments.Size = new System.Drawing.Size(483, 262);
			this.grdExternalDocuments.TabIndex = 11;
			this.grdExternalDocuments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewExternal});
			this.grdExternalDocuments.DoubleClick += new System.EventHandler(this.grdExternalDocuments_DoubleClick);
			// 
			// GridViewExternal
			// 
			this.GridViewExternal.ActiveFilterEnabled = false;
			this.GridViewExternal.GridControl = this.grdExternalDocuments;
			this.GridViewExternal.Name = "GridViewExternal";
			this.GridViewExternal.OptionsFilter.AllowColumnMRUFilterList = false;
			this.GridViewExternal.OptionsFilter.AllowFilterEditor = false;
			this.GridViewExternal.OptionsFilter.AllowMRUFilterList = false;
			this.GridViewExternal.OptionsMenu.EnableColumnMenu = false;
			this.GridViewExternal.OptionsMenu.EnableGroupPanelMenu = false;
			this.GridViewExternal.OptionsView.ShowBands = false;
			this.GridViewExternal.OptionsView.ShowGroupPanel = false;
			// 
			// TabPageFreeFields
			// 
			this.TabPageFreeFields.Controls.Add(this.pnlFreeFields);
			this.TabPageFreeFields.Name = "TabPageFreeFields";
			this.TabPageFreeFields.Size = new System.Drawing.Size(585, 300);
			this.TabPageFreeFields.Text = "freie Felder";
			// 
			// pnlFreeFields
			// 
			this.pnlFreeFields.Controls.Add(this.grpInfo);
			this.pnlFreeFields.Controls.Add(this.pnlChanges);
			this.pnlFreeFields.Controls.Add(this.lblFreeTextField5);
			this.pnlFreeFields.Controls.Add(this.sdFreeField5);
			this.pnlFreeFields.Controls.Add(this.lblFreeTextField4);
			this.pnlFreeFields.Controls.Add(this.sdFreeField4);
			this.pnlFreeFields.Controls.Add(this.lblFreeTextField3);
			this.pnlFreeFields.Controls.Add(this.sdFreeField3);
			this.pnlFreeFields.Controls.Add(this.lblFreeTextField2);
			this.pnlFreeFields.Controls.Add(this.sdFreeField2);
			this.pnlFreeFields.Controls.Add(this.lblFreeTextField1);
			this.pnlFreeFields.Controls.Add(this.sdFreeField1);
			this.pnlFreeFields.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFreeFields.Location = new System.Drawing.Point(0, 0);
			this.pnlFreeFields.Name = "pnlFreeFields";
			this.pnlFreeFields.Size = new System.Drawing.Size(585, 300);
			this.pnlFreeFields.TabIndex = 0;
			// 
			// grpInfo
			// 
			this.grpInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.grpInfo.AppearanceCaption.Options.UseFont = true;
			this.grpInfo.AppearanceCaption.Options.UseTextOptions = true;
			this.grpInfo.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.grpInfo.Controls.Add(this.txtFreeStatus);
			this.grpInfo.Controls.Add(this.label4);
			this.grpInfo.Controls.Add(this.txtTotalTimeFromMovementsInHours);
			this.grpInfo.Controls.Add(this.label13);
			this.grpInfo.Controls.Add(this.txtBookingsFromMovementsCount);
			this.grpInfo.Controls.Add(this.label7);
			this.grpInfo.Location = new System.Drawing.Point(412, 83);
			this.grpInfo.Name = "grpInfo";
			this.grpInfo.Size = new System.Drawing.Size(161, 176);
			this.grpInfo.TabIndex = 1082;
			this.grpInfo.Text = "Informationen";
			// 
			// txtFreeStatus
			// 
			this.txtFreeStatus.DataField = "";
			this.txtFreeStatus.Location = new System.Drawing.Point(10, 135);
			this.txtFreeStatus.MaxLength = 0;
			this.txtFreeStatus.Name = "txtFreeStatus";
			// 
			// 
			// 
			this.txtFreeStatus.Properties.Appearance.Options.UseTextOptions = true;
			this.txtFreeStatus.Properties.Appearance.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)(DevExpress.Utils.HorzAlignment.Center);
			this.txtFreeStatus.Properties.Appearance.TextOptions.VAlignment = (DevExpress.Utils.VertAlignment)(DevExpress.Utils.VertAlignment.Center);
			this.txtFreeStatus.Properties.NullValuePromptAlwaysVisible = false;
			this.txtFreeStatus.Properties.ReadOnly = true;
			this.txtFreeStatus.Size = new System.Drawing.Size(131, 20);
			this.txtFreeStatus.TabIndex = 156;
			this.txtFreeStatus.TypeCode = 0;
			this.txtFreeStatus.UseParentFont = true;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(7, 117);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(117, 17);
			this.label4.TabIndex = 155;
			this.label4.Text = "derzeit";
			// 
			// txtTotalTimeFromMovementsInHours
			// 
			this.txtTotalTimeFromMovementsInHours.DataField = "";
			this.txtTotalTimeFromMovementsInHours.Location = new System.Drawing.Point(10, 92);
			this.txtTotalTimeFromMovementsInHours.MaxLength = 0;
			this.txtTotalTimeFromMovementsInHours.Name = "txtTotalTimeFromMovementsInHours";
			// 
			// 
			// 
			this.txtTotalTimeFromMovementsInHours.Properties.NullValuePromptAlwaysVisible = false;
			this.txtTotalTimeFromMovementsInHours.Properties.ReadOnly = true;
			this.txtTotalTimeFromMovementsInHours.Size = new System.Drawing.Size(131, 20);
			this.txtTotalTimeFromMovementsInHours.TabIndex = 152;
			this.txtTotalTimeFromMovementsInHours.TypeCode = 0;
			this.txtTotalTimeFromMovementsInHours.UseParentFont = true;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(6, 74);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(150, 17);
			this.label13.TabIndex = 151;
			this.label13.Text = "Gesamtstunden gebucht";
			// 
			// txtBookingsFromMovementsCount
			// 
			this.txtBookingsFromMovementsCount.DataField = "";
			this.txtBookingsFromMovementsCount.Location = new System.Drawing.Point(10, 47);
			this.txtBookingsFromMovementsCount.MaxLength = 0;
			this.txtBookingsFromMovementsCount.Name = "txtBookingsFromMovementsCount";
			// 
			// 
			// 
			this.txtBookingsFromMovementsCount.Properties.NullValuePromptAlwaysVisible = false;
			this.txtBookingsFromMovementsCount.Properties.ReadOnly = true;
			this.txtBookingsFromMovementsCount.Size = new System.Drawing.Size(131, 20);
			this.txtBookingsFromMovementsCount.TabIndex = 150;
			this.txtBookingsFromMovementsCount.TypeCode = 0;
			this.txtBookingsFromMovementsCount.UseParentFont = true;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(7, 28);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(135, 17);
			this.label7.TabIndex = 149;
			this.label7.Text = "Anzahl Buchungen";
			// 
			// pnlChanges
			// 
			this.pnlChanges.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.pnlChanges.Controls.Add(this.ptxtLastUpdated);
			this.pnlChanges.Controls.Add(this.ptxtLastUser);
			this.pnlChanges.Controls.Add(this.label2);
			this.pnlChanges.Location = new System.Drawing.Point(412, 18);
			this.pnlChanges.Name = "pnlChanges";
			this.pnlChanges.Size = new System.Drawing.Size(161, 59);
			this.pnlChanges.TabIndex = 1081;
			// 
			// ptxtLastUpdated
			// 
			this.ptxtLastUpdated.DataField = "LastUpdated";
			this.ptxtLastUpdated.Location = new System.Drawing.Point(65, 29);
			this.ptxtLastUpdated.MaxLength = 0;
			this.ptxtLastUpdated.Name = "ptxtLastUpdated";
			// 
			// 
			// 
			this.ptxtLastUpdated.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.ptxtLastUpdated.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtLastUpdated.Properties.ReadOnly = true;
			this.ptxtLastUpdated.Size = new System.Drawing.Size(76, 20);
			this.ptxtLastUpdated.TabIndex = 1024;
			this.ptxtLastUpdated.TypeCode = 0;
			this.ptxtLastUpdated.UseParentFont = true;
			// 
			// ptxtLastUser
			// 
			this.ptxtLastUser.DataField = "LastUser";
			this.ptxtLastUser.Location = new System.Drawing.Point(8, 29);
			this.ptxtLastUser.MaxLength = 0;
			this.ptxtLastUser.Name = "ptxtLastUser";
			// 
			// 
			// 
			this.ptxtLastUser.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.ptxtLastUser.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtLastUser.Properties.ReadOnly = true;
			this.ptxtLastUser.Size = new System.Drawing.Size(51, 20);
			this.ptxtLastUser.TabIndex = 71;
			this.ptxtLastUser.TypeCode = 0;
			this.ptxtLastUser.UseParentFont = true;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(5, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 17);
			this.label2.TabIndex = 1023;
			this.label2.Text = "Letzte Änderung";
			// 
			// lblFreeTextField5
			// 
			this.lblFreeTextField5.Location = new System.Drawing.Point(10, 131);
			this.lblFreeTextField5.Name = "lblFreeTextField5";
			this.lblFreeTextField5.Size = new System.Drawing.Size(153, 18);
			this.lblFreeTextField5.TabIndex = 1080;
			this.lblFreeTextField5.Text = "Freies Feld 5";
			this.lblFreeTextField5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdFreeField5
			// 
			this.sdFreeField5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.sdFreeField5.DataField = "FreeTextField5";
			this.sdFreeField5.Location = new System.Drawing.Point(169, 131);
			this.sdFreeField5.MaxLength = 0;
			this.sdFreeField5.Name = "sdFreeField5";
			// 
			// 
			// 
			this.sdFreeField5.Properties.Appearance.Options.UseTextOptions = true;
			this.sdFreeField5.Properties.Appearance.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)(DevExpress.Utils.HorzAlignment.Far);
			this.sdFreeField5.Properties.NullValuePromptAlwaysVisible = false;
			this.sdFreeField5.Size = new System.Drawing.Size(211, 20);
			this.sdFreeField5.TabIndex = 1079;
			this.sdFreeField5.TypeCode = 0;
			this.sdFreeField5.UseParentFont = true;
			// 
			// lblFreeTextField4
			// 
			this.lblFreeTextField4.Location = new System.Drawing.Point(10, 103);
			this.lblFreeTextField4.Name = "lblFreeTextField4";
			this.lblFreeTextField4.Size = new System.Drawing.Size(153, 18);
			this.lblFreeTextField4.TabIndex = 1078;
			this.lblFreeTextField4.Text = "Freies Feld 4";
			this.lblFreeTextField4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdFreeField4
			// 
			this.sdFreeField4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.sdFreeField4.DataField = "FreeTextField4";
			this.sdFreeField4.Location = new System.Drawing.Point(169, 103);
			this.sdFreeField4.MaxLength = 0;
			this.sdFreeField4.Name = "sdFreeField4";
			// 
			// 
			// 
			this.sdFreeField4.Properties.Appearance.Options.UseTextOptions = true;
			this.sdFreeField4.Properties.Appearance.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)(DevExpress.Utils.HorzAlignment.Far);
			this.sdFreeField4.Properties.NullValuePromptAlwaysVisible = false;
			this.sdFreeField4.Size = new System.Drawing.Size(211, 20);
			this.sdFreeField4.TabIndex = 1077;
			this.sdFreeField4.TypeCode = 0;
			this.sdFreeField4.UseParentFont = true;
			// 
			// lblFreeTextField3
			// 
			this.lblFreeTextField3.Location = new System.Drawing.Point(10, 75);
			this.lblFreeTextField3.Name = "lblFreeTextField3";
			this.lblFreeTextField3.Size = new System.Drawing.Size(153, 18);
			this.lblFreeTextField3.TabIndex = 1076;
			this.lblFreeTextField3.Text = "Freies Feld 3";
			this.lblFreeTextField3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdFreeField3
			// 
			this.sdFreeField3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.sdFreeField3.DataField = "FreeTextField3";
			this.sdFreeField3.Location = new System.Drawing.Point(169, 75);
			this.sdFreeField3.MaxLength = 0;
			this.sdFreeField3.Name = "sdFreeField3";
			// 
			// 
			// 
			this.sdFreeField3.Properties.Appearance.Options.UseTextOptions = true;
			this.sdFreeField3.Properties.Appearance.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)(DevExpress.Utils.HorzAlignment.Far);
			this.sdFreeField3.Properties.NullValuePromptAlwaysVisible = false;
			this.sdFreeField3.Size = new System.Drawing.Size(211, 20);
			this.sdFreeField3.TabIndex = 1075;
			this.sdFreeField3.TypeCode = 0;
			this.sdFreeField3.UseParentFont = true;
			// 
			// lblFreeTextField2
			// 
			this.lblFreeTextField2.Location = new System.Drawing.Point(10, 47);
			this.lblFreeTextField2.Name = "lblFreeTextField2";
			this.lblFreeTextField2.Size = new System.Drawing.Size(153, 18);
			this.lblFreeTextField2.TabIndex = 1074;
			this.lblFreeTextField2.Text = "Freies Feld 2";
			this.lblFreeTextField2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdFreeField2
			// 
			this.sdFreeField2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.sdFreeField2.DataField = "FreeTextField2";
			this.sdFreeField2.Location = new System.Drawing.Point(169, 47);
			this.sdFreeField2.MaxLength = 0;
			this.sdFreeField2.Name = "sdFreeField2";
			// 
			// 
			// 
			this.sdFreeField2.Properties.Appearance.Options.UseTextOptions = true;
			this.sdFreeField2.Properties.Appearance.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)(DevExpress.Utils.HorzAlignment.Far);
			this.sdFreeField2.Properties.NullValuePromptAlwaysVisible = false;
			this.sdFreeField2.Size = new System.Drawing.Size(211, 20);
			this.sdFreeField2.TabIndex = 1073;
			this.sdFreeField2.TypeCode = 0;
			this.sdFreeField2.UseParentFont = true;
			// 
			// lblFreeTextField1
			// 
			this.lblFreeTextField1.Location = new System.Drawing.Point(10, 19);
			this.lblFreeTextField1.Name = "lblFreeTextField1";
			this.lblFreeTextField1.Size = new System.Drawing.Size(153, 18);
			this.lblFreeTextField1.TabIndex = 1072;
			this.lblFreeTextField1.Text = "Freies Feld 1";
			this.lblFreeTextField1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sdFreeField1
			// 
			this.sdFreeField1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.sdFreeField1.DataField = "FreeTextField1";
			this.sdFreeField1.Location = new System.Drawing.Point(169, 19);
			this.sdFreeField1.MaxLength = 0;
			this.sdFreeField1.Name = "sdFreeField1";
			// 
			// 
			// 
			this.sdFreeField1.Properties.Appearance.Options.UseTextOptions = true;
			this.sdFreeField1.Properties.Appearance.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)(DevExpress.Utils.HorzAlignment.Far);
			this.sdFreeField1.Properties.NullValuePromptAlwaysVisible = false;
			this.sdFreeField1.Size = new System.Drawing.Size(211, 20);
			this.sdFreeField1.TabIndex = 1071;
			this.sdFreeField1.TypeCode = 0;
			this.sdFreeField1.UseParentFont = true;
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.Location = new System.Drawing.Point(414, 337);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem6.Text = "Löschen";
			superToolTip6.Items.Add(toolTipTitleItem6);
			this.btnDelete.SuperTip = superToolTip6;
			this.btnDelete.TabIndex = 867;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(494, 337);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem7.Text = "Übernehmen";
			superToolTip7.Items.Add(toolTipTitleItem7);
			this.btnCheck.SuperTip = superToolTip7;
			this.btnCheck.TabIndex = 864;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnNext.Location = new System.Drawing.Point(109, 337);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem8.Text = "nächster Datensatz";
			superToolTip8.Items.Add(toolTipTitleItem8);
			this.btnNext.SuperTip = superToolTip8;
			this.btnNext.TabIndex = 863;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPrevious.Location = new System.Drawing.Point(11, 337);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem9.Text = "vorheriger Datensatz";
			superToolTip9.Items.Add(toolTipTitleItem9);
			this.btnPrevious.SuperTip = superToolTip9;
			this.btnPrevious.TabIndex = 862;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew.Location = new System.Drawing.Point(277, 337);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem10.Text = "Neu";
			superToolTip10.Items.Add(toolTipTitleItem10);
			this.btnNew.SuperTip = superToolTip10;
			this.btnNew.TabIndex = 861;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit.Location = new System.Drawing.Point(323, 337);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem11.Text = "Bearbeiten";
			superToolTip11.Items.Add(toolTipTitleItem11);
			this.btnEdit.SuperTip = superToolTip11;
			this.btnEdit.TabIndex = 860;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(540, 337);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem12.Text = "Abbrechen";
			superToolTip12.Items.Add(toolTipTitleItem12);
			this.btnCancel.SuperTip = superToolTip12;
			this.btnCancel.TabIndex = 858;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnCopy
			// 
			this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCopy.Location = new System.Drawing.Point(368, 337);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(40, 40);
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
			toolTipTitleItem13.Text = "Kopieren";
			DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
			superToolTip13.Items.Add(toolTipTitleItem13);
			this.btnCopy.SuperTip = superToolTip13;
			this.btnCopy.TabIndex = 868;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSearch.Location = new System.Drawing.Point(60, 337);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(40, 40);
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
			toolTipTitleItem14.Text = "Suchen";
			DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
			superToolTip14.Items.Add(toolTipTitleItem14);
			this.btnSearch.SuperTip = superToolTip14;
			this.btnSearch.TabIndex = 2021;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// gridBandExternal
			// 
			this.gridBandExternal.Name = "gridBandExternal";
			// 
			// frmRooms
			// 
			this.ClientSize = new System.Drawing.Size(592, 382);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnCheck);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.xtraTabControl1);
			this.KeyPreview = true;
			this.Name = "frmRooms";
            this.Text = "Räume";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRooms_Closing);
            this.Load += new System.EventHandler(this.frmRooms_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmRooms_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRooms_KeyDown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmRooms_KeyUp);
			this.pnlDatas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.TabPageDatas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControlCommunication)).EndInit();
			this.groupControlCommunication.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtSetupTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtWallSquareMeters.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSquareMeters.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlPersonal)).EndInit();
			this.groupControlPersonal.ResumeLayout(false);
			this.TabPageNotices.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).EndInit();
			this.TabPagePictures.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
			this.panelControl5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkFitToPicture.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPictureDescription.Properties)).EndInit();
			this.TabPageExternal.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
			this.panelControl6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).EndInit();
			this.TabPageFreeFields.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlFreeFields)).EndInit();
			this.pnlFreeFields.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpInfo)).EndInit();
			this.grpInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtFreeStatus.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTotalTimeFromMovementsInHours.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBookingsFromMovementsCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlChanges)).EndInit();
			this.pnlChanges.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtLastUpdated.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtLastUser.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdFreeField1.Properties)).EndInit();
			this.ResumeLayout(false);

        }

		#region Control Declarations

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlDatas;
		private SDMultiLineTextBox ptxtDescriptionLine2;
		private System.Windows.Forms.Label lblDescriptionLine2;
		private SDTextBox ptxtDescriptionLine1;
		private System.Windows.Forms.Label lblDescriptionLine1;
		private SDTextBox ptxtId;
		private System.Windows.Forms.Label lblId;	
		private ImageList imageList1;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage TabPageDatas;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.GroupControl groupControlPersonal;
		private DevExpress.XtraTab.XtraTabPage TabPageNotices;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private SDTextBox txtFreeStatus;
		private System.Windows.Forms.Label label4;
		private SDMultiLineTextBox ptxtDescriptionDetails;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnNext;
		private DevExpress.XtraEditors.SimpleButton btnPrevious;
		private DevExpress.XtraEditors.SimpleButton btnNew;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnCopy;
		private DevExpress.XtraTab.XtraTabPage TabPagePictures;
		private SDPictureBox psPictureBox1;
		private System.Windows.Forms.Label lblPicturePath;
		private DevExpress.XtraEditors.SimpleButton cmdRemovePicture;
		private DevExpress.XtraEditors.SimpleButton cmdAddPicture;
		private DevExpress.XtraEditors.SimpleButton cmdSavePicture;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private DevExpress.XtraEditors.SimpleButton cmdNextPicture;
		private DevExpress.XtraEditors.SimpleButton cmdPreviousPicture;
		private System.Windows.Forms.Label lblPictureIndex;
		private System.Windows.Forms.Label lblPictureDescription;
		private SDMultiLineTextBox ptxtPictureDescription;
		private DevExpress.XtraEditors.CheckEdit chkFitToPicture;
		private DevExpress.XtraEditors.GroupControl groupControlCommunication;
		private DevExpress.XtraEditors.PanelControl panelControl5;
		private System.Windows.Forms.Label label5;
		private SDCombiBox pcbiRoomTypes;
		private DevExpress.XtraEditors.SimpleButton btnSearch;
		private DevExpress.XtraTab.XtraTabPage TabPageFreeFields;
		private DevExpress.XtraEditors.PanelControl pnlFreeFields;
		private DevExpress.XtraEditors.PanelControl pnlChanges;
		private SDTextBox ptxtLastUpdated;
		private SDTextBox ptxtLastUser;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblFreeTextField5;
		private SDTextBox sdFreeField5;
		private System.Windows.Forms.Label lblFreeTextField4;
		private SDTextBox sdFreeField4;
		private System.Windows.Forms.Label lblFreeTextField3;
		private SDTextBox sdFreeField3;
		private System.Windows.Forms.Label lblFreeTextField2;
		private SDTextBox sdFreeField2;
		private System.Windows.Forms.Label lblFreeTextField1;
		private SDTextBox sdFreeField1;
		private System.Windows.Forms.Label lblSupplierID2;
		private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
		private System.Windows.Forms.Label lblAdress1;
		private SDCalcEdit ptxtSquareMeters;
		private System.Windows.Forms.Label lblSquareMeters;
		private SDCalcEdit ptxtWallSquareMeters;
		private System.Windows.Forms.Label label1;
		private SDCalcEdit ptxtSetupTime;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblAdress2;
        private SDTextBox ptxtIdAdress;
        private GroupControl grpInfo;
        private SDTextBox txtTotalTimeFromMovementsInHours;
        private System.Windows.Forms.Label label13;
        private SDTextBox txtBookingsFromMovementsCount;
        private System.Windows.Forms.Label label7;
		private DevExpress.XtraTab.XtraTabPage TabPageExternal;
		private DevExpress.XtraEditors.PanelControl panelControl6;
		private DevExpress.XtraEditors.SimpleButton btnDelete1;
		private DevExpress.XtraEditors.SimpleButton btnEdit1;
		private DevExpress.XtraEditors.SimpleButton btnNew1;
		private DevExpress.XtraGrid.GridControl grdExternalDocuments;
		private AdvBandedGridView GridViewExternal;
		private SDGridBand gridBandExternal;
		private SimpleButton btnScanner;
		#endregion
	}
}
