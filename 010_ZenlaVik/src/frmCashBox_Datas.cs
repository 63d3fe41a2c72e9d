/*
 * Maintains cash box records in a list-and-detail window: the left list holds the records, and the
 * right panel shows the fields of the selected one. Selecting an item reads it into the single
 * shared CashBox instance, and RecordDisplay pushes its values into pnlDatas. RecordUpdate pulls
 * the values back with AcceptFromControl and saves them. Whether the form is in edit mode is held
 * by CashBox.IsUpdateable together with the control states set by SwitchEditMode, and CancelEdit
 * decides whether edits may be left, which also gates closing. The form also turns the shared RKSV
 * flag on or off for a cash box whose address matches this machine, and colours a status label
 * from a diagnosis.
 */
using System;
using System.Drawing;
using System.IO.Compression;
using System.Windows.Forms;

using ZallaFen;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;
using NORNENIX;


namespace ZenlaVik
{
	/// <summary>
	/// Summary description for frmCashBox_Datas.
	/// </summary>
	public class frmCashBox_Datas : DevExpress.XtraEditors.XtraForm
	{

        /// <summary>
        /// Shared settings object handed in by the caller. It supplies the connection, the
        /// exception handler, the company list, the RKSV flag and the message dialogs that nearly
        /// every method below uses.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// The one record that Read, Edit, Update and Delete act on. IsUpdateable marks edit mode,
        /// and IsNothing marks that no record is loaded.
        /// </summary>
        private CashBox mclsCashBoxes;
        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.Splitter splitter1;
        private SDListBox lstItems;
        private System.Windows.Forms.Panel pnlDatas;
        private System.Windows.Forms.Label lblLettering;
        private System.Windows.Forms.Label lblID;
        private SDTextBox ptxtID;
        private SDTextBox ptxtDescription;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Label label1;
        private SDTextBox ptxtIPAdress;
        private System.Windows.Forms.Label label2;
        private SDTextBox ptxtAESKey;
        private System.Windows.Forms.Label label4;
        private SDTextBox ptxtCardPin;
        private System.Windows.Forms.Label label3;
        private SDComboBox pcmbReaders;
        private DevExpress.XtraEditors.SimpleButton btnActivateRKSV;
        private DevExpress.XtraEditors.SimpleButton btnChangeIP;
        private DevExpress.XtraEditors.SimpleButton btnOptions;
        private System.Windows.Forms.Label label5;
        private SDComboBox cmbCompanies;
        private DevExpress.XtraEditors.SimpleButton btnCopyClipboard;
        private System.Windows.Forms.Label lblActive;
        private DevExpress.XtraEditors.SimpleButton btnCopyClipboard2;
        private DevExpress.XtraEditors.SimpleButton btnChangeComputername;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Used only by InstalledCardReaders to query the card readers.
        /// </summary>
        private NORNENIXCom mclsNORNENIX = new NORNENIXCom();

		#region " Windows Form Designer Generated Code "

        /// <summary>
        /// Settings are applied to the form before its controls are created, and SetupForm runs
        /// afterwards, once they exist. The CashBox is created last, and every handler relies on it
        /// being present before Load fires.
        /// </summary>
        public frmCashBox_Datas(AppSettings clsX)
        {
            //This call is required by the Windows Form Designer.

            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();

            mclsAppSettings.SetupForm(this);

            mclsCashBoxes = new CashBox(mclsAppSettings.Connection);
        }

        /// <summary>
        /// Lays out the list panel, the splitter and the detail panel, and wires every event
        /// handler used below. KeyPreview lets frmCashBox_Datas_KeyDown see keys before the focused
        /// control does.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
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
            this.pnlList = new System.Windows.Forms.Panel();
            this.btnActivateRKSV = new DevExpress.XtraEditors.SimpleButton();
            this.lstItems = new SDListBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlDatas = new System.Windows.Forms.Panel();
            this.btnChangeComputername = new DevExpress.XtraEditors.SimpleButton();
            this.btnCopyClipboard2 = new DevExpress.XtraEditors.SimpleButton();
            this.lblActive = new System.Windows.Forms.Label();
            this.btnCopyClipboard = new DevExpress.XtraEditors.SimpleButton();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbCompanies = new SDComboBox();
            this.btnOptions = new DevExpress.XtraEditors.SimpleButton();
            this.btnChangeIP = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.ptxtCardPin = new SDTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pcmbReaders = new SDComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ptxtAESKey = new SDTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ptxtIPAdress = new SDTextBox();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.lblLettering = new System.Windows.Forms.Label();
            this.lblID = new System.Windows.Forms.Label();
            this.ptxtID = new SDTextBox();
            this.ptxtDescription = new SDTextBox();
            this.pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems)).BeginInit();
            this.pnlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompanies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCardPin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbReaders.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAESKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIPAdress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlList
            // 
            this.pnlList.BackColor = System.Drawing.Color.Transparent;
            this.pnlList.Controls.Add(this.btnActivateRKSV);
            this.pnlList.Controls.Add(this.lstItems);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlList.Location = new System.Drawing.Point(0, 0);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(155, 299);
            this.pnlList.TabIndex = 0;
            // 
            // btnActivateRKSV
            // 
            this.btnActivateRKSV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActivateRKSV.Appearance.Options.UseFont = true;
            this.btnActivateRKSV.Location = new System.Drawing.Point(3, 268);
            this.btnActivateRKSV.Name = "btnActivateRKSV";
            this.btnActivateRKSV.Size = new System.Drawing.Size(146, 26);
            toolTipTitleItem1.Text = "RKSV aktivieren";
            toolTipItem1.LeftIndent = 6;
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnActivateRKSV.SuperTip = superToolTip1;
            this.btnActivateRKSV.TabIndex = 25;
            this.btnActivateRKSV.Text = "RKSV Kassa aktivieren";
            this.btnActivateRKSV.Click += new System.EventHandler(this.btnActivateRKSV_Click);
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
            this.lstItems.Size = new System.Drawing.Size(150, 261);
            this.lstItems.TabIndex = 0;
            this.lstItems.SelectedValueChanged += new System.EventHandler(this.lstItems_SelectedValueChanged);
            this.lstItems.DoubleClick += new System.EventHandler(this.lstItems_DoubleClick);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(155, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 299);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // pnlDatas
            // 
            this.pnlDatas.BackColor = System.Drawing.Color.Transparent;
            this.pnlDatas.Controls.Add(this.btnChangeComputername);
            this.pnlDatas.Controls.Add(this.btnCopyClipboard2);
            this.pnlDatas.Controls.Add(this.lblActive);
            this.pnlDatas.Controls.Add(this.btnCopyClipboard);
            this.pnlDatas.Controls.Add(this.label5);
            this.pnlDatas.Controls.Add(this.cmbCompanies);
            this.pnlDatas.Controls.Add(this.btnOptions);
            this.pnlDatas.Controls.Add(this.btnChangeIP);
            this.pnlDatas.Controls.Add(this.label4);
            this.pnlDatas.Controls.Add(this.ptxtCardPin);
            this.pnlDatas.Controls.Add(this.label3);
            this.pnlDatas.Controls.Add(this.pcmbReaders);
            this.pnlDatas.Controls.Add(this.label2);
            this.pnlDatas.Controls.Add(this.ptxtAESKey);
            this.pnlDatas.Controls.Add(this.label1);
            this.pnlDatas.Controls.Add(this.ptxtIPAdress);
            this.pnlDatas.Controls.Add(this.btnCancel);
            this.pnlDatas.Controls.Add(this.btnCheck);
            this.pnlDatas.Controls.Add(this.btnDelete);
            this.pnlDatas.Controls.Add(this.btnEdit);
            this.pnlDatas.Controls.Add(this.btnNew);
            this.pnlDatas.Controls.Add(this.lblLettering);
            this.pnlDatas.Controls.Add(this.lblID);
            this.pnlDatas.Controls.Add(this.ptxtID);
            this.pnlDatas.Controls.Add(this.ptxtDescription);
            this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatas.Location = new System.Drawing.Point(155, 0);
            this.pnlDatas.Name = "pnlDatas";
            this.pnlDatas.Size = new System.Drawing.Size(370, 299);
            this.pnlDatas.TabIndex = 2;
            // 
            // btnChangeComputername
            // 
            this.btnChangeComputername.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChangeComputername.Appearance.Options.UseFont = true;
            this.btnChangeComputername.Location = new System.Drawing.Point(308, 118);
            this.btnChangeComputername.Name = "btnChangeComputername";
            this.btnChangeComputername.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem2.Text = "Computername wechseln";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnChangeComputername.SuperTip = superToolTip2;
            this.btnChangeComputername.TabIndex = 57;
            this.btnChangeComputername.Click += new System.EventHandler(this.btnChangeComputername_Click);
            // 
            // btnCopyClipboard2
            // 
            this.btnCopyClipboard2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyClipboard2.Appearance.Options.UseFont = true;
            this.btnCopyClipboard2.Location = new System.Drawing.Point(224, 211);
            this.btnCopyClipboard2.Name = "btnCopyClipboard2";
            this.btnCopyClipboard2.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem3.Text = "Seriennummer des Zertifikates in die Zwischenablage kopieren";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnCopyClipboard2.SuperTip = superToolTip3;
            this.btnCopyClipboard2.TabIndex = 56;
            this.btnCopyClipboard2.Click += new System.EventHandler(this.btnCopyClipboard2_Click);
            // 
            // lblActive
            // 
            this.lblActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblActive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActive.Location = new System.Drawing.Point(172, 7);
            this.lblActive.Name = "lblActive";
            this.lblActive.Size = new System.Drawing.Size(183, 18);
            this.lblActive.TabIndex = 55;
            this.lblActive.Text = "nicht aktiv";
            this.lblActive.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblActive.DoubleClick += new System.EventHandler(this.lblActive_DoubleClick);
            // 
            // btnCopyClipboard
            // 
            this.btnCopyClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyClipboard.Appearance.Options.UseFont = true;
            this.btnCopyClipboard.Location = new System.Drawing.Point(335, 164);
            this.btnCopyClipboard.Name = "btnCopyClipboard";
            this.btnCopyClipboard.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem4.Text = "AES Key in die Zwischenablage kopieren";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnCopyClipboard.SuperTip = superToolTip4;
            this.btnCopyClipboard.TabIndex = 54;
            this.btnCopyClipboard.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(114, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 18);
            this.label5.TabIndex = 53;
            this.label5.Text = "Mandant";
            // 
            // cmbCompanies
            // 
            this.cmbCompanies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCompanies.DataField = "IdCompany";
            this.cmbCompanies.DataSource = null;
            this.cmbCompanies.DisplayMember = "";
            this.cmbCompanies.EditValueAsSelected = false;
            this.cmbCompanies.Location = new System.Drawing.Point(112, 28);
            this.cmbCompanies.MaxLength = 0;
            this.cmbCompanies.Name = "cmbCompanies";
            this.cmbCompanies.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCompanies.ReadOnly = false;
            this.cmbCompanies.Size = new System.Drawing.Size(243, 20);
            this.cmbCompanies.TabIndex = 52;
            this.cmbCompanies.TypeCode = 0;
            this.cmbCompanies.UseParentFont = true;
            this.cmbCompanies.ValueMember = "";
            // 
            // btnOptions
            // 
            this.btnOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOptions.Location = new System.Drawing.Point(6, 255);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "RKSV Optionen";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Einstellungen und Exporte";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem2);
            this.btnOptions.SuperTip = superToolTip5;
            this.btnOptions.TabIndex = 27;
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // btnChangeIP
            // 
            this.btnChangeIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChangeIP.Appearance.Options.UseFont = true;
            this.btnChangeIP.Location = new System.Drawing.Point(335, 118);
            this.btnChangeIP.Name = "btnChangeIP";
            this.btnChangeIP.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem6.Text = "IP Adresse wechseln";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnChangeIP.SuperTip = superToolTip6;
            this.btnChangeIP.TabIndex = 26;
            this.btnChangeIP.Click += new System.EventHandler(this.btnChangeIP_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(259, 191);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 17);
            this.label4.TabIndex = 23;
            this.label4.Text = "PIN";
            // 
            // ptxtCardPin
            // 
            this.ptxtCardPin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtCardPin.DataField = "CardPin";
            this.ptxtCardPin.Location = new System.Drawing.Point(259, 211);
            this.ptxtCardPin.MaxLength = 6;
            this.ptxtCardPin.Name = "ptxtCardPin";
            this.ptxtCardPin.Properties.MaxLength = 6;
            this.ptxtCardPin.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCardPin.Size = new System.Drawing.Size(96, 20);
            this.ptxtCardPin.TabIndex = 24;
            this.ptxtCardPin.TypeCode = 0;
            this.ptxtCardPin.UseParentFont = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 191);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 17);
            this.label3.TabIndex = 22;
            this.label3.Text = "Kartenleser";
            // 
            // pcmbReaders
            // 
            this.pcmbReaders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbReaders.DataField = "CardReader";
            this.pcmbReaders.DataSource = null;
            this.pcmbReaders.DisplayMember = "";
            this.pcmbReaders.EditValueAsSelected = false;
            this.pcmbReaders.Location = new System.Drawing.Point(6, 211);
            this.pcmbReaders.MaxLength = 0;
            this.pcmbReaders.Name = "pcmbReaders";
            this.pcmbReaders.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbReaders.ReadOnly = false;
            this.pcmbReaders.Size = new System.Drawing.Size(212, 20);
            this.pcmbReaders.TabIndex = 21;
            this.pcmbReaders.TypeCode = 0;
            this.pcmbReaders.UseParentFont = true;
            this.pcmbReaders.ValueMember = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 145);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(212, 17);
            this.label2.TabIndex = 15;
            this.label2.Text = "AES Key";
            // 
            // ptxtAESKey
            // 
            this.ptxtAESKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtAESKey.DataField = "AESKey";
            this.ptxtAESKey.Location = new System.Drawing.Point(6, 164);
            this.ptxtAESKey.MaxLength = 50;
            this.ptxtAESKey.Name = "ptxtAESKey";
            this.ptxtAESKey.Properties.MaxLength = 50;
            this.ptxtAESKey.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtAESKey.Size = new System.Drawing.Size(322, 20);
            this.ptxtAESKey.TabIndex = 16;
            this.ptxtAESKey.TypeCode = 0;
            this.ptxtAESKey.UseParentFont = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(235, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "IP Adresse / Computername";
            // 
            // ptxtIPAdress
            // 
            this.ptxtIPAdress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtIPAdress.DataField = "IPAdress";
            this.ptxtIPAdress.Location = new System.Drawing.Point(6, 118);
            this.ptxtIPAdress.MaxLength = 50;
            this.ptxtIPAdress.Name = "ptxtIPAdress";
            this.ptxtIPAdress.Properties.MaxLength = 50;
            this.ptxtIPAdress.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIPAdress.Size = new System.Drawing.Size(295, 20);
            this.ptxtIPAdress.TabIndex = 14;
            this.ptxtIPAdress.TypeCode = 0;
            this.ptxtIPAdress.UseParentFont = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(322, 255);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Abbrechen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnCancel.SuperTip = superToolTip7;
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(276, 255);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "Übernehmen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnCheck.SuperTip = superToolTip8;
            this.btnCheck.TabIndex = 11;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(218, 255);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem9.Text = "Löschen";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnDelete.SuperTip = superToolTip9;
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(172, 255);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "Bearbeiten";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnEdit.SuperTip = superToolTip10;
            this.btnEdit.TabIndex = 9;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(126, 255);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem11.Text = "Neu";
            superToolTip11.Items.Add(toolTipTitleItem11);
            this.btnNew.SuperTip = superToolTip11;
            this.btnNew.TabIndex = 8;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // lblLettering
            // 
            this.lblLettering.Location = new System.Drawing.Point(6, 54);
            this.lblLettering.Name = "lblLettering";
            this.lblLettering.Size = new System.Drawing.Size(106, 17);
            this.lblLettering.TabIndex = 4;
            this.lblLettering.Text = "Name";
            // 
            // lblID
            // 
            this.lblID.Location = new System.Drawing.Point(6, 7);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(88, 18);
            this.lblID.TabIndex = 3;
            this.lblID.Text = "ID";
            // 
            // ptxtID
            // 
            this.ptxtID.DataField = "IDCashBox";
            this.ptxtID.Location = new System.Drawing.Point(6, 28);
            this.ptxtID.MaxLength = 15;
            this.ptxtID.Name = "ptxtID";
            this.ptxtID.Properties.MaxLength = 15;
            this.ptxtID.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtID.Size = new System.Drawing.Size(88, 20);
            this.ptxtID.TabIndex = 2;
            this.ptxtID.TypeCode = 0;
            this.ptxtID.UseParentFont = true;
            // 
            // ptxtDescription
            // 
            this.ptxtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescription.DataField = "Description";
            this.ptxtDescription.Location = new System.Drawing.Point(6, 74);
            this.ptxtDescription.MaxLength = 50;
            this.ptxtDescription.Name = "ptxtDescription";
            this.ptxtDescription.Properties.MaxLength = 50;
            this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescription.Size = new System.Drawing.Size(349, 20);
            this.ptxtDescription.TabIndex = 10;
            this.ptxtDescription.TypeCode = 0;
            this.ptxtDescription.UseParentFont = true;
            // 
            // frmCashBox_Datas
            // 
            this.ClientSize = new System.Drawing.Size(525, 299);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlDatas);
            this.Controls.Add(this.pnlList);
            this.KeyPreview = true;
            this.LookAndFeel.SkinName = "The Asphalt World";
            this.MinimumSize = new System.Drawing.Size(541, 306);
            this.Name = "frmCashBox_Datas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCashBox_Datas_Closing);
            this.Load += new System.EventHandler(this.frmCashBox_Datas_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmCashBox_Datas_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCashBox_Datas_KeyDown);
            this.pnlList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstItems)).EndInit();
            this.pnlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompanies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCardPin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbReaders.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAESKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIPAdress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion

        /// <summary>
        /// Window for updating a record 
        /// </summary>

        #region " Variables, Properties "

        private bool IsModified
        {
            get
            {
                // Asks ScreenHandler about the whole form, not just pnlDatas; CancelEdit is the
                // only caller.
                return ScreenHandler.IsModified(this);
            }
        }

        #endregion
        #region " Defaults "

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Supplies a border painter built with the global default font name instead of the
            // skin's default painter.
            return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        #endregion

        #region " Methods "

        /// <summary>
        /// Returns true when the current edit may be left. If the form is not in edit mode it
        /// returns true and changes nothing. If it is and the data is modified, the save dialog
        /// decides: Yes returns the result of RecordUpdate, No returns true, and Cancel or any
        /// other answer returns false.
        /// </summary>
        private bool CancelEdit()
        {
            bool bX = true;

            try
            {
                bX = true;

                if (mclsCashBoxes.IsUpdateable)
                {
                    if (this.IsModified)
                    {
                        switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case DialogResult.Yes:
                                bX = this.RecordUpdate();
                                break;
                            case DialogResult.No:
                                bX = true;
                                break;
                            case DialogResult.Cancel:
                            default:
                                bX = false;
                                break;
                        }
                    }

                    // Edit mode is left only when allowed; on false the edits stay on screen so
                    // the form's Closing event can cancel the close. After a successful Yes,
                    // CancelUpdate still runs on the freshly saved record.
                    if (bX == true)
                    {
                        mclsCashBoxes.CancelUpdate();
                        this.SwitchEditMode(false);
                    }
                }

                return bX;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);

                // Returns whatever bX held when the exception occurred, so a failure inside
                // CancelUpdate after the user chose No still reports true.
                return bX;
            }
        }

        private void ComboCompaniesFill()
        {
            //
            // fill combobox Companies (filtered by corresponding usergroup)

            try
            {
                // The selection that results is written back to the shared IdCompany, which later
                // code such as the start document creation reads.
                mclsAppSettings.Companies.FillListControl(cmbCompanies);

                if (cmbCompanies.SelectedIndex != -1)
                {
                    this.mclsAppSettings.IdCompany = System.Convert.ToInt32(cmbCompanies.SelectedValue);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        protected override void Dispose(bool disposing)
        {
            // Form values are written back through the settings on both the disposing and the
            // non-disposing path, before the components are released.
            mclsAppSettings.SetIniFormValues(this);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Runs in a fixed order: clear the panel, refill the list, silently read whatever item is
        /// now selected, then refresh the activate button. With an empty list the read fails on the
        /// null selection and is swallowed by PrintSilent, leaving the panel cleared.
        /// </summary>
        private void FillListItems()
        {
            try
            {
                this.ClearDisplay();

                mclsCashBoxes.FillListControl(lstItems);

                this.RecordReadAndDisplay(ExHandler.enuExHandling.PrintSilent);

                DisplayButtonStatus();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// The activate button is enabled only when a record is loaded and its IPAdress equals this
        /// machine's IP address or machine name. For example, a stored "KASSE1" on a machine named
        /// KASSE1 enables it. btnActivateRKSV_Click chooses its path from the exact button text set
        /// here.
        /// </summary>
        private void DisplayButtonStatus()
        {
            try
            {
                if (mclsCashBoxes.IsNothing)
                {
                    this.btnActivateRKSV.Enabled = false;
                }
                else if (DataHandler.CString((object)mclsCashBoxes.IPAdress) == RoutinesWin32.IPAddress 
                    || DataHandler.CString((object)(mclsCashBoxes.IPAdress)) == Environment.MachineName)
                {
                    this.btnActivateRKSV.Enabled = true;

                    // Either the global flag or the record's own IsActive switches the text to the
                    // deactivate wording.
                    if (mclsAppSettings.IsRKSVActive == true)
                    {
                        this.btnActivateRKSV.Text = "RKSV Kassa deaktivieren";
                    }
                    else if (DataHandler.CBoolean((object)mclsCashBoxes.IsActive) == true)
                    {
                        this.btnActivateRKSV.Text = "RKSV Kassa deaktivieren";
                    }
                    else
                    {
                        this.btnActivateRKSV.Text = "RKSV Kassa aktivieren";
                    }
                }
                else
                {
                    this.btnActivateRKSV.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        private void RecordAdd()
        {
            string sNewId;

            try
            {
                sNewId = "";

                // The wizard is modal. sNewId is read after it closes and before it is disposed.
                frmCashBox_Wizard f = new frmCashBox_Wizard(this.mclsAppSettings);

                f.ShowDialog();

                sNewId = f.sNewId;

                f.Dispose();

                // The list is refreshed only when the wizard returns a non-empty id, so a
                // cancelled wizard leaves the list and the panel untouched.
                if (sNewId != null && sNewId != "")
                {
                    this.FillListItems();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void RecordDelete()
        {
            try
            {
                if (lstItems.SelectedValue != null)
                {
                    // The check uses the company and id of the record already loaded in
                    // mclsCashBoxes, not the list text, so it depends on the selection having been
                    // read. A true result blocks deletion.
                    if (mclsAppSettings.RKSVProtocoll.ReadDestinctLastRecord(DataHandler.CInt((object)mclsCashBoxes.IdCompany),
                                                                             DataHandler.CInt((object)mclsCashBoxes.IDCashBox),
                                                                            ExHandler.enuExHandling.PrintSilent))
                    {
                        string sMsg = "Es wurden bereits Buchungen auf diese Kassa vorgenommen !" + Environment.NewLine
                            + "Eine Löschung ist nicht mehr zulässig.";

                        if (DataHandler.CBoolean((object)mclsCashBoxes.IsActive) == true)
                        {
                            sMsg = sMsg + Environment.NewLine + "Sie können die Kassa bei Bedarf deaktivieren !";
                        }

                        this.mclsAppSettings.DisplayMessage(sMsg);
                    }
                    else
                    {
                        // Deletion happens only when the protocol reports no record. The list is
                        // then rebuilt, which re-reads whatever item becomes selected.
                        mclsCashBoxes.Delete(true);

                        this.FillListItems();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        private void RecordDisplay()
        {
            try
            {
                // Every field in the panel is filled from the record first. The status label is
                // then reset, so a record that is not active always shows the default text in
                // black.
                mclsCashBoxes.DisplayAtControl(this.pnlDatas);

                lblActive.Text = "nicht aktiv";
                lblActive.ForeColor = Color.Black;

                if (DataHandler.CBoolean((object)mclsCashBoxes.IsActive) == true)
                {
                    string sCheckMessage = "";
                    bool bCheckIt = false;

                    // With no record loaded, the overload without an id is used; otherwise the
                    // diagnosis is run for this cash box's id.
                    if (mclsCashBoxes.IsNothing)
                    {
                        bCheckIt = this.mclsAppSettings.DiagnoseRKSV(ref sCheckMessage);
                    }
                    else
                    {
                        bCheckIt = this.mclsAppSettings.DiagnoseRKSV(mclsCashBoxes.IDCashBox.ToString(), ref sCheckMessage);
                    }

                    // A passing diagnosis shows green, and a failing one shows orange-red. Only
                    // records marked active reach this point.
                    if (bCheckIt == true)
                    {
                        lblActive.Text = "AKTIV";
                        lblActive.ForeColor = Color.Green;
                    }
                    else
                    {
                        lblActive.Text = "ACHTUNG: Problem erkannt";
                        lblActive.ForeColor = Color.OrangeRed;
                    }
                }

                DisplayButtonStatus();

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        private void RecordEdit()
        {
            try
            {
                if (lstItems.SelectedValue != null)
                {
                    // The selected record is read again before Edit, so the edit starts from the
                    // stored values rather than from what is on screen.
                    this.RecordReadAndDisplay(ExHandler.enuExHandling.LogReadOnly);

                    // After Edit, IsUpdateable becomes the switch that Escape, Enter, Cancel and
                    // Closing use to tell edit mode from read mode.
                    mclsCashBoxes.Edit();

                    this.SwitchEditMode(true);

                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Reads by the string of the list's selected value and displays it. iOnEx only controls
        /// how a failure is reported, for example a null selection throwing here. Read itself
        /// always uses LogReadOnly.
        /// </summary>
        private bool RecordReadAndDisplay(ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsCashBoxes.Read(lstItems.SelectedValue.ToString(), ExHandler.enuExHandling.LogReadOnly);

                this.RecordDisplay();

                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        private bool RecordUpdate()
        {
            try
            {
                // Panel values are copied into the record before Update, and the list is then
                // rebuilt, which re-reads and redisplays the saved record.
                mclsCashBoxes.AcceptFromControl(pnlDatas);

                mclsCashBoxes.Update();

                FillListItems();

                SwitchEditMode(false);

                return true;
            }
            catch (Exception ex)
            {
                // On failure edit mode stays on so the user can correct the input. CancelEdit
                // passes this false on, and that keeps the form open.
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }


        private void ClearDisplay()
        {
            try
            {
                ScreenHandler.ControlClear(this.pnlDatas);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        private void FillReaders()
        {
            try
            {
                // The reader list is rebuilt from scratch between BeginUpdate2 and EndUpdate2. A
                // null result from InstalledCardReaders leaves the combo empty.
                pcmbReaders.BeginUpdate2();
                pcmbReaders.Properties.Items.Clear();

                string[] sInstCardReaders = InstalledCardReaders();

                if (sInstCardReaders != null)
                {
                    for (int i = 0; i < sInstCardReaders.Length; i++)
                    {
                        pcmbReaders.Properties.Items.Add(sInstCardReaders[i]);
                    }
                }
                pcmbReaders.EndUpdate2();

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        private string[] InstalledCardReaders()
        {
            string[] sResult = null;

            try
            {
                sResult = mclsNORNENIX.GetCardReaders();
            }
            catch (Exception ex)
            {
                // Failures are passed on in RaiseError mode. If the handler returns without
                // throwing, null comes back and FillReaders treats it as no readers.
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.RaiseError);
            }
            return sResult;
        }

        private void DisplayFormText()
        {
            string sText;

            // The base title is set before the try block, so it is still applied even if reading
            // the flag fails.
            sText = "Registrierkassen";

            try
            {
                if (this.mclsAppSettings.IsRKSVActive == true)
                {
                    sText = sText + " - Status: Aktiv";
                }
                else
                {
                    sText = sText + " - Status: Inaktiv";
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.RaiseError);
            }

            this.Text = sText;
        }


        /// <summary>
        /// With true, the toolbar buttons and the list are disabled, so the selection cannot change
        /// mid-edit, while save and the two address buttons are enabled. With false, the reverse
        /// applies.
        /// </summary>
        private void SwitchEditMode(bool bAllowEdit)
        {
            //
            //  toggle between Readonly-Mode and Edit-Mode
            //

            btnNew.Enabled = !bAllowEdit;
            btnEdit.Enabled = !bAllowEdit;
            btnDelete.Enabled = !bAllowEdit;
            btnCheck.Enabled = bAllowEdit;
            btnChangeIP.Enabled = bAllowEdit;
            btnChangeComputername.Enabled = bAllowEdit;

            lstItems.Enabled = !bAllowEdit;

            // The whole panel is first set read-only, and then only five editors are reopened. The
            // ID and AES key boxes therefore stay read-only even in edit mode.
            ScreenHandler.SetEditMode(this.pnlDatas, false);

            ScreenHandler.SetEditMode(ptxtDescription, bAllowEdit);
            ScreenHandler.SetEditMode(pcmbReaders, bAllowEdit);
            ScreenHandler.SetEditMode(ptxtCardPin, bAllowEdit);
            ScreenHandler.SetEditMode(ptxtIPAdress, bAllowEdit);
            ScreenHandler.SetEditMode(cmbCompanies, bAllowEdit);

            if (bAllowEdit)
            {
                ptxtID.Focus();
            }
            else
            {
                lstItems.Focus();
            }
        }
        #endregion

        #region " Control Events "

        #region " Window-Events "

        private void frmCashBox_Datas_Load(object sender, System.EventArgs e)
        {
            //
            // on form load

            try
            {
                // Companies are filled first so the shared IdCompany is set. Reader items are
                // loaded before FillListItems displays the first record into the panel.
                ComboCompaniesFill();
                this.FillReaders();
                
                this.FillListItems();
                this.DisplayButtonStatus();
                this.DisplayFormText();

                this.SwitchEditMode(false);

                // The form starts in read mode, and the settings hook runs last, once the form is
                // fully populated.
                this.mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void lstItems_SelectedValueChanged(object sender, System.EventArgs e)
        {
            //
            // on current list item changed

            if (lstItems.Focused)
            {
                this.RecordReadAndDisplay(ExHandler.enuExHandling.ShowMessage);
            }
        }

        private void frmCashBox_Datas_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //
            // on form closing

            if (!this.CancelEdit())
            {
                // Closing is refused when CancelEdit returns false, which happens when the user
                // cancelled the save dialog or the save failed.
                e.Cancel = true;
            }
        }

        private void lstItems_DoubleClick(object sender, System.EventArgs e)
        {
            //
            // on double click the record is edited
            //

            RecordEdit();
        }

        private void frmCashBox_Datas_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            //
            // on f1
            //

            AppRoutines.DisplayHelp(this, "reg_kassa.htm");
            // Marked handled so the help request does not bubble on to a parent.
            hlpevent.Handled = true;
        }


        private void frmCashBox_Datas_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //
            // window hotkeys
            //

            try
            {

                // Escape cancels the edit in edit mode and closes the form in read mode. The
                // result of CancelEdit is not checked here.
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;

                    if (this.mclsCashBoxes.IsUpdateable)
                    {
                        this.CancelEdit();
                    }
                    else
                    {
                        this.Close();
                    }
                }

                // Enter saves in edit mode and starts editing the selected record in read mode.
                if (e.KeyCode == Keys.Return)
                {
                    e.Handled = true;

                    if (this.mclsCashBoxes.IsUpdateable)
                    {
                        this.RecordUpdate();
                    }
                    else
                    {
                        this.RecordEdit();
                    }
                }


                if (e.Control == true && e.KeyCode == Keys.F)
                {
                    // The list search starts only when the list itself has focus.
                    if (this.lstItems.Focused)
                    {
                        ScreenHandler.SearchList(this.lstItems, "");
                        e.Handled = true;
                    }
                }

                // Only keys not consumed above are passed on to the shared window hotkey handler.
                if (!e.Handled)
                {
                    AppRoutines.WindowHandler(e, this.mclsAppSettings);
                }
            }
            catch
            {

            }

        }

        #endregion

        #region " Toolbox Events "

        private void btnOptions_Click(object sender, EventArgs e)
        {
            try
            {
                // The options window is shown non-modally and is not disposed here.
                frmCashBox_Options f = new frmCashBox_Options(this.mclsAppSettings);
                f.Show();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion
        #region " Toolbar Events "

        private void btnNew_Click(object sender, System.EventArgs e)
        {
            //
            // on new
            this.RecordAdd();
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            //
            // on edit

            this.RecordEdit();
        }


        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            //
            // on delete

            this.RecordDelete();
        }

        #endregion

        #region " Toolbar Events ( Records )"

        private void btnCopy_Click(object sender, System.EventArgs e)
        {
            //
            // on copy AES key

            try
            {
                // Copies the text shown in the box. An empty box makes Clipboard.SetText throw,
                // and the handler below shows that exception.
                Clipboard.SetText(ptxtAESKey.Text);

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnCopyClipboard2_Click(object sender, EventArgs e)
        {
            //
            // on copy certificate serial number

            try
            {
                // The serial number comes from the loaded record rather than from a control.
                // Nothing is copied when no record is loaded.
                if (!mclsCashBoxes.IsNothing)
                {
                    Clipboard.SetText(mclsCashBoxes.CertificateSerialNumber.CString());
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            this.RecordUpdate();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // 
            // on cancel edit

            if (this.mclsCashBoxes.IsUpdateable)
            {
                // In edit mode a successful cancel passes false, which matches what CancelEdit has
                // already done. A refused cancel passes true and keeps edit mode on.
                this.SwitchEditMode(!this.CancelEdit());
            }
            else
            {
                this.Close();
            }
        }

        #endregion

        #region " Controls "

        private void btnActivateRKSV_Click(object sender, EventArgs e)
        {
            string sMessage;

            try
            {
                sMessage = "";

                // The path is chosen by the exact button text set in DisplayButtonStatus, so
                // changing either string breaks the other.
                if (this.btnActivateRKSV.Text == "RKSV Kassa aktivieren")
                {
                    // Activation stops early with a message when the module is not licensed or
                    // when no record is loaded.
                    if (this.mclsAppSettings.IsRKSVCashBoxModulInstalled == false)
                    {
                        this.mclsAppSettings.DisplayMessage("Keine gültige Lizenz für das Modul RKSV vorhanden !" + 
                            Environment.NewLine + "Bitte kontaktieren Sie Ihren Händler.");
                        return;
                    }

                    if (mclsCashBoxes.IsNothing)
                    {
                        this.mclsAppSettings.DisplayMessage("Keine gültige RKSV Kassa vorhanden !" + 
                            Environment.NewLine + "Bitte kontaktieren Sie Ihren Händler.");
                        return;
                    }

                    sMessage = " Wollen Sie die aktuelle Kassa zur Registrierkassenverordnung für Barverkäufe aktivieren ?";

                    if (mclsAppSettings.DisplayDialog(sMessage) == DialogResult.Yes)
                    {
                        // The shared flag is turned on before CheckRKSV runs. It is turned off
                        // again when CheckRKSV fails or when no start document id is returned.
                        mclsAppSettings.IsRKSVActive = true;

                        string sCashBox = mclsCashBoxes.IDCashBox.ToString();

                        if (this.mclsAppSettings.CheckRKSV() == true)
                        {

                            // The start document is offered only when the protocol has not yet
                            // started. Declining that offer leaves the flag on.
                            if (!this.mclsAppSettings.IsRKSVProtocollStarted(true))
                            {
                                sMessage = "Die Kasse wird nun aktiviert." + Environment.NewLine +
                                    "Wollen Sie den erforderlichen Startbeleg nun generieren und mittels der Handy App des Finanzamt verifizieren lassen ?";

                                if (mclsAppSettings.DisplayDialog(sMessage) == DialogResult.Yes)
                                {
                                    int iIdDoc = mclsAppSettings.GenerateRVKSVStartDoc();

                                    // An id of 0 means no document was generated, so activation is
                                    // undone.
                                    if (iIdDoc != 0)
                                    {
                                        Tables.DocsMerchandise cls = new Tables.DocsMerchandise(mclsAppSettings.Connection,
                                            mclsAppSettings.IdCompany, 45, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

                                        cls.AppPath = AppSettings.AppPath;
                                        // The generated document is read by its id and then
                                        // printed.
                                        cls.Read(iIdDoc.ToString(), ExHandler.enuExHandling.LogReadOnly);

                                        // Prints either to the Windows default printer or with an
                                        // empty printer name, depending on the settings.
                                        if (this.mclsAppSettings.IniValues.DocsPrintUseDefaultPrinter == true)
                                        {
                                            AppRoutines.PrintDocument(cls, false, RoutinesWin32.WindowsDefaultPrinter, mclsAppSettings);
                                        }
                                        else
                                        {
                                            AppRoutines.PrintDocument(cls, false, "", mclsAppSettings);
                                        }


                                    }
                                    else
                                    {
                                        mclsAppSettings.IsRKSVActive = false;
                                    }
                                }

                            }

                        }
                        else
                        {
                            mclsAppSettings.IsRKSVActive = false;

                            // The diagnosis for this cash box's id supplies the text that explains
                            // the failed check.
                            this.mclsAppSettings.DiagnoseRKSV(sCashBox, ref sMessage);
                            this.mclsAppSettings.DisplayMessage(sMessage);
                        }
                    }
                }
                else
                {
                    sMessage = " Wollen Sie die Registrierkassenverordnung für Barverkäufe deaktivieren ?";

                    if (mclsAppSettings.DisplayDialog(sMessage) == DialogResult.Yes)
                    {
                        mclsAppSettings.IsRKSVActive = false;
                    }
                }


                // Runs after either path, so the status label, the window title and the button
                // text reflect the new flag.
                RecordReadAndDisplay(ExHandler.enuExHandling.ShowMessage);

                DisplayFormText();
                DisplayButtonStatus();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnChangeIP_Click(object sender, EventArgs e)
        {
            try
            {
                if (mclsCashBoxes.IsNothing)
                    return;

                // Only enabled in edit mode. The address box is overwritten with this machine's IP
                // address and saved by RecordUpdate, and after that DisplayButtonStatus enables
                // activation on this machine.
                ptxtIPAdress.Text = RoutinesWin32.IPAddress;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void lblActive_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                string sMessage = "Wollen Sie eine Diagnose dieser Kassa machen ?";

                if (mclsAppSettings.DisplayDialog(sMessage) == DialogResult.Yes)
                {
                    sMessage = "";
                    bool bDiagnoseOK = false;

                    if (mclsCashBoxes.IsNothing)
                    {
                        bDiagnoseOK = this.mclsAppSettings.DiagnoseRKSV(ref sMessage);
                    }
                    else
                    {
                        bDiagnoseOK = this.mclsAppSettings.DiagnoseRKSV(mclsCashBoxes.IDCashBox.ToString(), ref sMessage);
                    }

                    // On success the diagnostic text is replaced by a ready message. On failure
                    // the text from DiagnoseRKSV is shown as is.
                    if (bDiagnoseOK)
                    {
                        sMessage = "Die Kassa ist betriebsbereit !";
                    }

                    mclsAppSettings.DisplayMessage(sMessage);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnChangeComputername_Click(object sender, EventArgs e)
        {
            try
            {
                if (mclsCashBoxes.IsNothing)
                    return;

                // Works like btnChangeIP_Click but stores the machine name. DisplayButtonStatus
                // accepts either form of address.
                ptxtIPAdress.Text = Environment.MachineName;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion


        #endregion
    }
}
