namespace ZenlaVik
{
    partial class frmIDS_Settings
    {
        private System.ComponentModel.IContainer components = null;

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
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlList = new System.Windows.Forms.Panel();
            this.lstItems = new ZallaFen.Controls.IO.SDListBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlDatas = new System.Windows.Forms.Panel();
            this.btnSHKConnect = new DevExpress.XtraEditors.SimpleButton();
            this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtAdressName1 = new System.Windows.Forms.Label();
            this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
            this.lblAdress = new System.Windows.Forms.Label();
            this.groupUser = new DevExpress.XtraEditors.GroupControl();
            this.label5 = new System.Windows.Forms.Label();
            this.ptxtCustomerId = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtUserName = new ZallaFen.Controls.IO.SDTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ptxtPassword = new ZallaFen.Controls.IO.SDTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pcmbVersion = new ZallaFen.Controls.IO.SDComboBox();
            this.sdTextBox1 = new ZallaFen.Controls.IO.SDTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.sdTextBox2 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblPathUpload = new System.Windows.Forms.Label();
            this.ptxtIDSUrl = new ZallaFen.Controls.IO.SDTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ptxtUrlWebshop = new ZallaFen.Controls.IO.SDTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ptxtIDShop = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtLettering = new ZallaFen.Controls.IO.SDTextBox();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.lblLettering = new System.Windows.Forms.Label();
            this.lblID = new System.Windows.Forms.Label();
            this.pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems)).BeginInit();
            this.pnlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupUser)).BeginInit();
            this.groupUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCustomerId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdTextBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdTextBox2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIDSUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtUrlWebshop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIDShop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLettering.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlList
            // 
            this.pnlList.BackColor = System.Drawing.Color.Transparent;
            this.pnlList.Controls.Add(this.lstItems);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlList.Location = new System.Drawing.Point(0, 0);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(149, 466);
            this.pnlList.TabIndex = 0;
            // 
            // lstItems
            // 
            this.lstItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstItems.Appearance.Options.UseFont = true;
            this.lstItems.AutoItemSize = false;
            this.lstItems.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.lstItems.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.lstItems.IncrementalSearch = true;
            this.lstItems.Location = new System.Drawing.Point(2, 3);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(144, 457);
            this.lstItems.TabIndex = 0;
            this.lstItems.SelectedValueChanged += new System.EventHandler(this.lstItems_SelectedValueChanged);
            this.lstItems.DoubleClick += new System.EventHandler(this.lstItems_DoubleClick);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(149, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 466);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // pnlDatas
            // 
            this.pnlDatas.BackColor = System.Drawing.Color.Transparent;
            this.pnlDatas.Controls.Add(this.btnSHKConnect);
            this.pnlDatas.Controls.Add(this.btnShowAdress);
            this.pnlDatas.Controls.Add(this.ptxtAdressName1);
            this.pnlDatas.Controls.Add(this.btnSearchAdress);
            this.pnlDatas.Controls.Add(this.ptxtIdAdress);
            this.pnlDatas.Controls.Add(this.lblAdress);
            this.pnlDatas.Controls.Add(this.groupUser);
            this.pnlDatas.Controls.Add(this.label4);
            this.pnlDatas.Controls.Add(this.pcmbVersion);
            this.pnlDatas.Controls.Add(this.sdTextBox1);
            this.pnlDatas.Controls.Add(this.label3);
            this.pnlDatas.Controls.Add(this.sdTextBox2);
            this.pnlDatas.Controls.Add(this.lblPathUpload);
            this.pnlDatas.Controls.Add(this.ptxtIDSUrl);
            this.pnlDatas.Controls.Add(this.label2);
            this.pnlDatas.Controls.Add(this.ptxtUrlWebshop);
            this.pnlDatas.Controls.Add(this.label1);
            this.pnlDatas.Controls.Add(this.ptxtIDShop);
            this.pnlDatas.Controls.Add(this.ptxtLettering);
            this.pnlDatas.Controls.Add(this.btnCancel);
            this.pnlDatas.Controls.Add(this.btnCheck);
            this.pnlDatas.Controls.Add(this.btnDelete);
            this.pnlDatas.Controls.Add(this.btnEdit);
            this.pnlDatas.Controls.Add(this.btnNew);
            this.pnlDatas.Controls.Add(this.lblLettering);
            this.pnlDatas.Controls.Add(this.lblID);
            this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatas.Location = new System.Drawing.Point(152, 0);
            this.pnlDatas.Name = "pnlDatas";
            this.pnlDatas.Size = new System.Drawing.Size(426, 466);
            this.pnlDatas.TabIndex = 2;
            // 
            // btnSHKConnect
            // 
            this.btnSHKConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSHKConnect.Location = new System.Drawing.Point(85, 422);
            this.btnSHKConnect.Name = "btnSHKConnect";
            this.btnSHKConnect.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Anlage mittels SHK Connect";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnSHKConnect.SuperTip = superToolTip1;
            this.btnSHKConnect.TabIndex = 201;
            this.btnSHKConnect.Click += new System.EventHandler(this.btnSHKConnect_Click);
            // 
            // btnShowAdress
            // 
            this.btnShowAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowAdress.Location = new System.Drawing.Point(393, 158);
            this.btnShowAdress.Name = "btnShowAdress";
            this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem2.Text = "Adresse anzeigen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnShowAdress.SuperTip = superToolTip2;
            this.btnShowAdress.TabIndex = 180;
            this.btnShowAdress.TabStop = false;
            this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
            // 
            // ptxtAdressName1
            // 
            this.ptxtAdressName1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtAdressName1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ptxtAdressName1.Location = new System.Drawing.Point(257, 183);
            this.ptxtAdressName1.Name = "ptxtAdressName1";
            this.ptxtAdressName1.Size = new System.Drawing.Size(157, 20);
            this.ptxtAdressName1.TabIndex = 190;
            // 
            // btnSearchAdress
            // 
            this.btnSearchAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchAdress.Location = new System.Drawing.Point(367, 158);
            this.btnSearchAdress.Name = "btnSearchAdress";
            this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem3.Text = "Adresse suchen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnSearchAdress.SuperTip = superToolTip3;
            this.btnSearchAdress.TabIndex = 170;
            this.btnSearchAdress.Text = "...";
            this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
            // 
            // ptxtIdAdress
            // 
            this.ptxtIdAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtIdAdress.DataField = "IdAdress";
            this.ptxtIdAdress.Location = new System.Drawing.Point(257, 157);
            this.ptxtIdAdress.MaxLength = 0;
            this.ptxtIdAdress.Name = "ptxtIdAdress";
            this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdAdress.Size = new System.Drawing.Size(104, 20);
            this.ptxtIdAdress.TabIndex = 169;
            this.ptxtIdAdress.TypeCode = 0;
            this.ptxtIdAdress.UseParentFont = true;
            // 
            // lblAdress
            // 
            this.lblAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAdress.Location = new System.Drawing.Point(258, 139);
            this.lblAdress.Name = "lblAdress";
            this.lblAdress.Size = new System.Drawing.Size(114, 15);
            this.lblAdress.TabIndex = 150;
            this.lblAdress.Text = "Adresse";
            this.lblAdress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupUser
            // 
            this.groupUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupUser.AppearanceCaption.Options.UseFont = true;
            this.groupUser.AppearanceCaption.Options.UseTextOptions = true;
            this.groupUser.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupUser.Controls.Add(this.label5);
            this.groupUser.Controls.Add(this.ptxtCustomerId);
            this.groupUser.Controls.Add(this.ptxtUserName);
            this.groupUser.Controls.Add(this.label7);
            this.groupUser.Controls.Add(this.label6);
            this.groupUser.Controls.Add(this.ptxtPassword);
            this.groupUser.Location = new System.Drawing.Point(6, 227);
            this.groupUser.Name = "groupUser";
            this.groupUser.Size = new System.Drawing.Size(408, 189);
            this.groupUser.TabIndex = 200;
            this.groupUser.Text = "Benutzer";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(15, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(117, 16);
            this.label5.TabIndex = 210;
            this.label5.Text = "Username";
            // 
            // ptxtCustomerId
            // 
            this.ptxtCustomerId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtCustomerId.DataField = "CustomerId";
            this.ptxtCustomerId.Location = new System.Drawing.Point(15, 158);
            this.ptxtCustomerId.MaxLength = 50;
            this.ptxtCustomerId.Name = "ptxtCustomerId";
            this.ptxtCustomerId.Properties.MaxLength = 50;
            this.ptxtCustomerId.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCustomerId.Size = new System.Drawing.Size(303, 20);
            toolTipTitleItem4.Text = "Feld: CustomerId";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.ptxtCustomerId.SuperTip = superToolTip4;
            this.ptxtCustomerId.TabIndex = 290;
            this.ptxtCustomerId.TypeCode = 0;
            this.ptxtCustomerId.UseParentFont = true;
            // 
            // ptxtUserName
            // 
            this.ptxtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtUserName.DataField = "UserName";
            this.ptxtUserName.Location = new System.Drawing.Point(15, 54);
            this.ptxtUserName.MaxLength = 50;
            this.ptxtUserName.Name = "ptxtUserName";
            this.ptxtUserName.Properties.MaxLength = 50;
            this.ptxtUserName.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtUserName.Size = new System.Drawing.Size(303, 20);
            toolTipTitleItem5.Text = "Benutzername";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.ptxtUserName.SuperTip = superToolTip5;
            this.ptxtUserName.TabIndex = 220;
            this.ptxtUserName.TypeCode = 0;
            this.ptxtUserName.UseParentFont = true;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(15, 137);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(117, 16);
            this.label7.TabIndex = 280;
            this.label7.Text = "Kunden ID";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(15, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(117, 16);
            this.label6.TabIndex = 250;
            this.label6.Text = "Passwort";
            // 
            // ptxtPassword
            // 
            this.ptxtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtPassword.DataField = "Password";
            this.ptxtPassword.Location = new System.Drawing.Point(15, 106);
            this.ptxtPassword.MaxLength = 50;
            this.ptxtPassword.Name = "ptxtPassword";
            this.ptxtPassword.Properties.MaxLength = 50;
            this.ptxtPassword.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPassword.Size = new System.Drawing.Size(303, 20);
            this.ptxtPassword.TabIndex = 270;
            this.ptxtPassword.TypeCode = 0;
            this.ptxtPassword.UseParentFont = true;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(331, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 16);
            this.label4.TabIndex = 50;
            this.label4.Text = "Version";
            // 
            // pcmbVersion
            // 
            this.pcmbVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbVersion.DataField = "Version";
            this.pcmbVersion.DataSource = null;
            this.pcmbVersion.DisplayMember = "";
            this.pcmbVersion.EditValueAsSelected = false;
            this.pcmbVersion.Location = new System.Drawing.Point(330, 25);
            this.pcmbVersion.MaxLength = 0;
            this.pcmbVersion.Name = "pcmbVersion";
            this.pcmbVersion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbVersion.ReadOnly = false;
            this.pcmbVersion.Size = new System.Drawing.Size(84, 20);
            this.pcmbVersion.TabIndex = 60;
            this.pcmbVersion.TypeCode = 0;
            this.pcmbVersion.UseParentFont = true;
            this.pcmbVersion.ValueMember = "";
            // 
            // sdTextBox1
            // 
            this.sdTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sdTextBox1.DataField = "PathDownload";
            this.sdTextBox1.Location = new System.Drawing.Point(6, 201);
            this.sdTextBox1.MaxLength = 50;
            this.sdTextBox1.Name = "sdTextBox1";
            this.sdTextBox1.Properties.MaxLength = 50;
            this.sdTextBox1.Properties.NullValuePromptAlwaysVisible = false;
            this.sdTextBox1.Size = new System.Drawing.Size(245, 20);
            toolTipTitleItem6.Text = "Pfad für den Download vom Großhändler";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "meist ein FTP Zugang";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem1);
            this.sdTextBox1.SuperTip = superToolTip6;
            this.sdTextBox1.TabIndex = 140;
            this.sdTextBox1.TypeCode = 0;
            this.sdTextBox1.UseParentFont = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 183);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(182, 15);
            this.label3.TabIndex = 130;
            this.label3.Text = "Download Pfad";
            // 
            // sdTextBox2
            // 
            this.sdTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sdTextBox2.DataField = "PathUpload";
            this.sdTextBox2.Location = new System.Drawing.Point(6, 157);
            this.sdTextBox2.MaxLength = 50;
            this.sdTextBox2.Name = "sdTextBox2";
            this.sdTextBox2.Properties.MaxLength = 50;
            this.sdTextBox2.Properties.NullValuePromptAlwaysVisible = false;
            this.sdTextBox2.Size = new System.Drawing.Size(245, 20);
            toolTipTitleItem7.Text = "Pfad für den Upload zum Großhändler";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "meist ein FTP Zugang";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem2);
            this.sdTextBox2.SuperTip = superToolTip7;
            this.sdTextBox2.TabIndex = 120;
            this.sdTextBox2.TypeCode = 0;
            this.sdTextBox2.UseParentFont = true;
            // 
            // lblPathUpload
            // 
            this.lblPathUpload.Location = new System.Drawing.Point(6, 139);
            this.lblPathUpload.Name = "lblPathUpload";
            this.lblPathUpload.Size = new System.Drawing.Size(140, 15);
            this.lblPathUpload.TabIndex = 110;
            this.lblPathUpload.Text = "Upload Pfad";
            // 
            // ptxtIDSUrl
            // 
            this.ptxtIDSUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtIDSUrl.DataField = "IDSShopUrl";
            this.ptxtIDSUrl.Location = new System.Drawing.Point(6, 113);
            this.ptxtIDSUrl.MaxLength = 250;
            this.ptxtIDSUrl.Name = "ptxtIDSUrl";
            this.ptxtIDSUrl.Properties.MaxLength = 250;
            this.ptxtIDSUrl.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIDSUrl.Size = new System.Drawing.Size(408, 20);
            toolTipTitleItem8.Text = "Pfad zum IDS Portal";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "z.B. https://www.wholesaler.example/aus/idspunchout/idsrequest/";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem3);
            this.ptxtIDSUrl.SuperTip = superToolTip8;
            this.ptxtIDSUrl.TabIndex = 100;
            this.ptxtIDSUrl.TypeCode = 0;
            this.ptxtIDSUrl.UseParentFont = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(182, 15);
            this.label2.TabIndex = 80;
            this.label2.Text = "IDS URL";
            // 
            // ptxtUrlWebshop
            // 
            this.ptxtUrlWebshop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtUrlWebshop.DataField = "WebShopUrl";
            this.ptxtUrlWebshop.Location = new System.Drawing.Point(6, 69);
            this.ptxtUrlWebshop.MaxLength = 250;
            this.ptxtUrlWebshop.Name = "ptxtUrlWebshop";
            this.ptxtUrlWebshop.Properties.MaxLength = 250;
            this.ptxtUrlWebshop.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtUrlWebshop.Size = new System.Drawing.Size(408, 20);
            toolTipTitleItem9.Text = "Pfad zum eigentlichen Webshop";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "z.B. https://www.wholesaler.example/aus/";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem4);
            this.ptxtUrlWebshop.SuperTip = superToolTip9;
            this.ptxtUrlWebshop.TabIndex = 80;
            this.ptxtUrlWebshop.TypeCode = 0;
            this.ptxtUrlWebshop.UseParentFont = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(164, 16);
            this.label1.TabIndex = 70;
            this.label1.Text = "URL Webshop";
            // 
            // ptxtIDShop
            // 
            this.ptxtIDShop.DataField = "IdShop";
            this.ptxtIDShop.Location = new System.Drawing.Point(6, 25);
            this.ptxtIDShop.MaxLength = 15;
            this.ptxtIDShop.Name = "ptxtIDShop";
            this.ptxtIDShop.Properties.MaxLength = 15;
            this.ptxtIDShop.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIDShop.Size = new System.Drawing.Size(95, 20);
            this.ptxtIDShop.TabIndex = 20;
            this.ptxtIDShop.TypeCode = 0;
            this.ptxtIDShop.UseParentFont = true;
            // 
            // ptxtLettering
            // 
            this.ptxtLettering.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtLettering.DataField = "Description";
            this.ptxtLettering.Location = new System.Drawing.Point(107, 25);
            this.ptxtLettering.MaxLength = 50;
            this.ptxtLettering.Name = "ptxtLettering";
            this.ptxtLettering.Properties.MaxLength = 50;
            this.ptxtLettering.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtLettering.Size = new System.Drawing.Size(217, 20);
            this.ptxtLettering.TabIndex = 40;
            this.ptxtLettering.TypeCode = 0;
            this.ptxtLettering.UseParentFont = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(378, 422);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "Abbrechen";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnCancel.SuperTip = superToolTip10;
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(332, 422);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem11.Text = "Übernehmen";
            superToolTip11.Items.Add(toolTipTitleItem11);
            this.btnCheck.SuperTip = superToolTip11;
            this.btnCheck.TabIndex = 11;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(274, 422);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem12.Text = "Löschen";
            superToolTip12.Items.Add(toolTipTitleItem12);
            this.btnDelete.SuperTip = superToolTip12;
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(228, 422);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem13.Text = "Bearbeiten";
            superToolTip13.Items.Add(toolTipTitleItem13);
            this.btnEdit.SuperTip = superToolTip13;
            this.btnEdit.TabIndex = 9;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(182, 422);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem14.Text = "Neu";
            superToolTip14.Items.Add(toolTipTitleItem14);
            this.btnNew.SuperTip = superToolTip14;
            this.btnNew.TabIndex = 8;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // lblLettering
            // 
            this.lblLettering.Location = new System.Drawing.Point(108, 6);
            this.lblLettering.Name = "lblLettering";
            this.lblLettering.Size = new System.Drawing.Size(160, 16);
            this.lblLettering.TabIndex = 30;
            this.lblLettering.Text = "Bezeichnung";
            // 
            // lblID
            // 
            this.lblID.Location = new System.Drawing.Point(6, 6);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(106, 16);
            this.lblID.TabIndex = 10;
            this.lblID.Text = "ID";
            // 
            // frmIDS_Settings
            // 
            this.ClientSize = new System.Drawing.Size(578, 466);
            this.Controls.Add(this.pnlDatas);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlList);
            this.KeyPreview = true;
            this.LookAndFeel.SkinName = "The Asphalt World";
            this.MinimumSize = new System.Drawing.Size(594, 505);
            this.Name = "frmIDS_Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "IDS Einstellungen";
            this.Load += new System.EventHandler(this.frmIDS_Settings_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmIDS_Settings_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmIDS_Settings_KeyDown);
            this.pnlList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstItems)).EndInit();
            this.pnlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupUser)).EndInit();
            this.groupUser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCustomerId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdTextBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdTextBox2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIDSUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtUrlWebshop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIDShop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLettering.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.Splitter splitter1;
        private ZallaFen.Controls.IO.SDListBox lstItems;
        private System.Windows.Forms.Panel pnlDatas;
        private System.Windows.Forms.Label lblLettering;
        private System.Windows.Forms.Label lblID;
        private ZallaFen.Controls.IO.SDTextBox ptxtIDShop;
        private ZallaFen.Controls.IO.SDTextBox ptxtLettering;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private ZallaFen.Controls.IO.SDTextBox ptxtUrlWebshop;
        private System.Windows.Forms.Label label1;
        private ZallaFen.Controls.IO.SDTextBox ptxtIDSUrl;
        private System.Windows.Forms.Label label2;
        private ZallaFen.Controls.IO.SDTextBox sdTextBox1;
        private System.Windows.Forms.Label label3;
        private ZallaFen.Controls.IO.SDTextBox sdTextBox2;
        private System.Windows.Forms.Label lblPathUpload;
        private System.Windows.Forms.Label label4;
        private ZallaFen.Controls.IO.SDComboBox pcmbVersion;
        private ZallaFen.Controls.IO.SDTextBox ptxtCustomerId;
        private System.Windows.Forms.Label label7;
        private ZallaFen.Controls.IO.SDTextBox ptxtPassword;
        private System.Windows.Forms.Label label6;
        private ZallaFen.Controls.IO.SDTextBox ptxtUserName;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.GroupControl groupUser;
        private DevExpress.XtraEditors.SimpleButton btnShowAdress;
        private System.Windows.Forms.Label ptxtAdressName1;
        private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
        private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
        private System.Windows.Forms.Label lblAdress;
        private DevExpress.XtraEditors.SimpleButton btnSHKConnect;
    }
}
