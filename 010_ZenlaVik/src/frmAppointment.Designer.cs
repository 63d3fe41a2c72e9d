namespace ZenlaVik
{
    partial class frmAppointment
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblSubject;
        private ZallaFen.Controls.IO.SDTextBox ptxtSubject;
        private System.Windows.Forms.Label lblClerkShortcut;
        private ZallaFen.Controls.IO.SDComboBox pcmbClerkShortcuts;
        private System.Windows.Forms.Label lblZipCity;
        private System.Windows.Forms.Label lblCompanyName1;
        private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
        private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
        private ZallaFen.Controls.IO.SDTextBox ptxtForename;
        private System.Windows.Forms.Label lblForename;
        private System.Windows.Forms.RadioButton optEmployee;
        private DevExpress.XtraEditors.SimpleButton btnAddLineAppointment;
        private DevExpress.XtraEditors.SimpleButton btnDeleteLine;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblBegins;
        private System.Windows.Forms.Label lblEnds;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtRemark;
        private DevExpress.XtraGrid.GridControl grdContacts;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private System.Windows.Forms.RadioButton optNewContact;
        private System.Windows.Forms.RadioButton optKnownContact;
        private ZallaFen.Controls.IO.SDComboBox pcmbEmployees;
        private ZallaFen.Controls.IO.SDTextBox ptxtSurname;
        private DevExpress.XtraEditors.GroupControl pnlContact;
        private System.Windows.Forms.Label lblSurname;
        private ZallaFen.Controls.IO.SDComboBox pcmdRemind;
        private System.Windows.Forms.Label lblRemind;
        private ZallaFen.Controls.IO.SDCheckBox pchkExport;
        private ZallaFen.Controls.IO.SDTextBox ptxtReferToIdDoc;
        private System.Windows.Forms.Label lblSourceDocType;
        private ZallaFen.Controls.IO.SDTextBox ptxtReferToIdCompany;
        private DevExpress.XtraEditors.SimpleButton btnSearchDoc;
        private System.Windows.Forms.Label lblRemark;
        private DevExpress.Utils.ToolTipController toolTip1;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.GroupControl groupControlDatas;
        private DevExpress.XtraEditors.GroupControl groupControlDetails;
        private DevExpress.XtraEditors.GroupControl groupControlOthers;
        private System.Windows.Forms.Label label1;
        private ZallaFen.Controls.SDDateTimePicker dtBeginsDate;
        private ZallaFen.Controls.SDDateTimePicker dtEndsDate;
        private System.Windows.Forms.Label lblType;
        private ZallaFen.Controls.IO.SDCheckBox pchkIsApproved;
        private ZallaFen.Controls.IO.SDCheckBox pchkIsProcessed;
        private DevExpress.XtraEditors.GroupControl grpActivity;
        private DevExpress.XtraEditors.SimpleButton btnActivity;
        private DevExpress.XtraEditors.SimpleButton btnSearchActivity;
        private ZallaFen.Controls.IO.SDTextBox ptxtIdAdressHistory;
        private ZallaFen.Controls.IO.SDComboBox pcmbReferToIdDocType;
        private ZallaFen.Controls.IO.SDComboBox pcmbLocations;
        private ZallaFen.Controls.IO.SDComboBox pcmbContacts;
        private ZallaFen.Controls.IO.SDComboBox cmbType;
        private DevExpress.XtraEditors.SimpleButton btnSend;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.TimeEdit pteBeginningTime;
        private DevExpress.XtraEditors.TimeEdit pteEndingTime;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            this.lblSubject = new System.Windows.Forms.Label();
            this.ptxtSubject = new ZallaFen.Controls.IO.SDTextBox();
            this.lblClerkShortcut = new System.Windows.Forms.Label();
            this.pcmbClerkShortcuts = new ZallaFen.Controls.IO.SDComboBox();
            this.pnlContact = new DevExpress.XtraEditors.GroupControl();
            this.pcmbContacts = new ZallaFen.Controls.IO.SDComboBox();
            this.grpActivity = new DevExpress.XtraEditors.GroupControl();
            this.btnActivity = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearchActivity = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtIdAdressHistory = new ZallaFen.Controls.IO.SDTextBox();
            this.pcmbEmployees = new ZallaFen.Controls.IO.SDComboBox();
            this.lblSurname = new System.Windows.Forms.Label();
            this.btnDeleteLine = new DevExpress.XtraEditors.SimpleButton();
            this.grdContacts = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.btnAddLineAppointment = new DevExpress.XtraEditors.SimpleButton();
            this.optEmployee = new System.Windows.Forms.RadioButton();
            this.ptxtSurname = new ZallaFen.Controls.IO.SDTextBox();
            this.lblForename = new System.Windows.Forms.Label();
            this.ptxtForename = new ZallaFen.Controls.IO.SDTextBox();
            this.optNewContact = new System.Windows.Forms.RadioButton();
            this.lblZipCity = new System.Windows.Forms.Label();
            this.lblCompanyName1 = new System.Windows.Forms.Label();
            this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
            this.optKnownContact = new System.Windows.Forms.RadioButton();
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblBegins = new System.Windows.Forms.Label();
            this.lblEnds = new System.Windows.Forms.Label();
            this.ptxtRemark = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.pcmdRemind = new ZallaFen.Controls.IO.SDComboBox();
            this.lblRemind = new System.Windows.Forms.Label();
            this.pchkExport = new ZallaFen.Controls.IO.SDCheckBox();
            this.ptxtReferToIdDoc = new ZallaFen.Controls.IO.SDTextBox();
            this.lblSourceDocType = new System.Windows.Forms.Label();
            this.ptxtReferToIdCompany = new ZallaFen.Controls.IO.SDTextBox();
            this.btnSearchDoc = new DevExpress.XtraEditors.SimpleButton();
            this.lblRemark = new System.Windows.Forms.Label();
            this.toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
            this.groupControlDatas = new DevExpress.XtraEditors.GroupControl();
            this.pcmbReferToIdDocType = new ZallaFen.Controls.IO.SDComboBox();
            this.groupControlDetails = new DevExpress.XtraEditors.GroupControl();
            this.pteBeginningTime = new DevExpress.XtraEditors.TimeEdit();
            this.pteEndingTime = new DevExpress.XtraEditors.TimeEdit();
            this.pcmbLocations = new ZallaFen.Controls.IO.SDComboBox();
            this.dtEndsDate = new ZallaFen.Controls.SDDateTimePicker();
            this.dtBeginsDate = new ZallaFen.Controls.SDDateTimePicker();
            this.groupControlOthers = new DevExpress.XtraEditors.GroupControl();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.cmbType = new ZallaFen.Controls.IO.SDComboBox();
            this.pchkIsProcessed = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkIsApproved = new ZallaFen.Controls.IO.SDCheckBox();
            this.lblType = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbClerkShortcuts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContact)).BeginInit();
            this.pnlContact.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbContacts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpActivity)).BeginInit();
            this.grpActivity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdressHistory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbEmployees.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtForename.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmdRemind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkExport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).BeginInit();
            this.groupControlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbReferToIdDocType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDetails)).BeginInit();
            this.groupControlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pteBeginningTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteEndingTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbLocations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEndsDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEndsDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBeginsDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBeginsDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlOthers)).BeginInit();
            this.groupControlOthers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkIsProcessed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkIsApproved.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(5, 26);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(118, 18);
            this.lblSubject.TabIndex = 2;
            this.lblSubject.Text = "Betreff";
            this.lblSubject.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ptxtSubject
            // 
            this.ptxtSubject.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtSubject.DataField = "Subject";
            this.ptxtSubject.Location = new System.Drawing.Point(8, 48);
            this.ptxtSubject.MaxLength = 0;
            this.ptxtSubject.Name = "ptxtSubject";
            this.ptxtSubject.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSubject.Size = new System.Drawing.Size(243, 20);
            this.ptxtSubject.TabIndex = 0;
            this.ptxtSubject.TypeCode = 0;
            this.ptxtSubject.UseParentFont = true;
            // 
            // lblClerkShortcut
            // 
            this.lblClerkShortcut.Location = new System.Drawing.Point(6, 118);
            this.lblClerkShortcut.Name = "lblClerkShortcut";
            this.lblClerkShortcut.Size = new System.Drawing.Size(87, 17);
            this.lblClerkShortcut.TabIndex = 1003;
            this.lblClerkShortcut.Text = "Wer";
            this.lblClerkShortcut.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pcmbClerkShortcuts
            // 
            this.pcmbClerkShortcuts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pcmbClerkShortcuts.DataField = "IdEmployee";
            this.pcmbClerkShortcuts.DataSource = null;
            this.pcmbClerkShortcuts.DisplayMember = "Employee";
            this.pcmbClerkShortcuts.EditValueAsSelected = false;
            this.pcmbClerkShortcuts.Location = new System.Drawing.Point(8, 139);
            this.pcmbClerkShortcuts.MaxLength = 0;
            this.pcmbClerkShortcuts.Name = "pcmbClerkShortcuts";
            this.pcmbClerkShortcuts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbClerkShortcuts.ReadOnly = false;
            this.pcmbClerkShortcuts.Size = new System.Drawing.Size(243, 20);
            this.pcmbClerkShortcuts.TabIndex = 5;
            this.pcmbClerkShortcuts.TabStop = false;
            this.pcmbClerkShortcuts.TypeCode = 0;
            this.pcmbClerkShortcuts.UseParentFont = true;
            this.pcmbClerkShortcuts.ValueMember = "ID";
            // 
            // pnlContact
            // 
            this.pnlContact.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.pnlContact.AppearanceCaption.Options.UseFont = true;
            this.pnlContact.AppearanceCaption.Options.UseTextOptions = true;
            this.pnlContact.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pnlContact.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlContact.Controls.Add(this.pcmbContacts);
            this.pnlContact.Controls.Add(this.grpActivity);
            this.pnlContact.Controls.Add(this.pcmbEmployees);
            this.pnlContact.Controls.Add(this.lblSurname);
            this.pnlContact.Controls.Add(this.btnDeleteLine);
            this.pnlContact.Controls.Add(this.grdContacts);
            this.pnlContact.Controls.Add(this.btnAddLineAppointment);
            this.pnlContact.Controls.Add(this.optEmployee);
            this.pnlContact.Controls.Add(this.ptxtSurname);
            this.pnlContact.Controls.Add(this.lblForename);
            this.pnlContact.Controls.Add(this.ptxtForename);
            this.pnlContact.Controls.Add(this.optNewContact);
            this.pnlContact.Controls.Add(this.lblZipCity);
            this.pnlContact.Controls.Add(this.lblCompanyName1);
            this.pnlContact.Controls.Add(this.btnSearchAdress);
            this.pnlContact.Controls.Add(this.ptxtIdAdress);
            this.pnlContact.Controls.Add(this.optKnownContact);
            this.pnlContact.Location = new System.Drawing.Point(0, 182);
            this.pnlContact.Name = "pnlContact";
            this.pnlContact.Size = new System.Drawing.Size(552, 311);
            this.pnlContact.TabIndex = 200;
            this.pnlContact.Text = "mit Wem";
            // 
            // pcmbContacts
            // 
            this.pcmbContacts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pcmbContacts.DataField = "";
            this.pcmbContacts.DataSource = null;
            this.pcmbContacts.DisplayMember = "";
            this.pcmbContacts.EditValueAsSelected = false;
            this.pcmbContacts.Location = new System.Drawing.Point(244, 31);
            this.pcmbContacts.MaxLength = 0;
            this.pcmbContacts.Name = "pcmbContacts";
            this.pcmbContacts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbContacts.ReadOnly = false;
            this.pcmbContacts.Size = new System.Drawing.Size(178, 20);
            this.pcmbContacts.TabIndex = 11;
            this.pcmbContacts.TypeCode = 0;
            this.pcmbContacts.UseParentFont = true;
            this.pcmbContacts.ValueMember = "";
            // 
            // grpActivity
            // 
            this.grpActivity.AppearanceCaption.Options.UseFont = true;
            this.grpActivity.Controls.Add(this.btnActivity);
            this.grpActivity.Controls.Add(this.btnSearchActivity);
            this.grpActivity.Controls.Add(this.ptxtIdAdressHistory);
            this.grpActivity.Location = new System.Drawing.Point(428, 30);
            this.grpActivity.Name = "grpActivity";
            this.grpActivity.Size = new System.Drawing.Size(118, 86);
            this.grpActivity.TabIndex = 1032;
            this.grpActivity.Text = "Aktivität";
            // 
            // btnActivity
            // 
            this.btnActivity.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnActivity.Location = new System.Drawing.Point(89, 59);
            this.btnActivity.Name = "btnActivity";
            this.btnActivity.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem1.Text = "Aktivität hinzufügen bzw. anzeigen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnActivity.SuperTip = superToolTip1;
            this.btnActivity.TabIndex = 13;
            this.btnActivity.TabStop = false;
            this.btnActivity.Click += new System.EventHandler(this.btnActivity_Click);
            // 
            // btnSearchActivity
            // 
            this.btnSearchActivity.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSearchActivity.Location = new System.Drawing.Point(63, 59);
            this.btnSearchActivity.Name = "btnSearchActivity";
            this.btnSearchActivity.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem2.Text = "Aktivität suchen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnSearchActivity.SuperTip = superToolTip2;
            this.btnSearchActivity.TabIndex = 12;
            this.btnSearchActivity.TabStop = false;
            this.btnSearchActivity.Text = "...";
            this.btnSearchActivity.Click += new System.EventHandler(this.btnSearchActivity_Click);
            // 
            // ptxtIdAdressHistory
            // 
            this.ptxtIdAdressHistory.DataField = "";
            this.ptxtIdAdressHistory.Location = new System.Drawing.Point(5, 31);
            this.ptxtIdAdressHistory.MaxLength = 0;
            this.ptxtIdAdressHistory.Name = "ptxtIdAdressHistory";
            this.ptxtIdAdressHistory.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdAdressHistory.Properties.ReadOnly = true;
            this.ptxtIdAdressHistory.Size = new System.Drawing.Size(108, 20);
            this.ptxtIdAdressHistory.TabIndex = 11;
            this.ptxtIdAdressHistory.TypeCode = 0;
            this.ptxtIdAdressHistory.UseParentFont = true;
            // 
            // pcmbEmployees
            // 
            this.pcmbEmployees.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pcmbEmployees.DataField = "";
            this.pcmbEmployees.DataSource = null;
            this.pcmbEmployees.DisplayMember = "Employee";
            this.pcmbEmployees.EditValueAsSelected = false;
            this.pcmbEmployees.Location = new System.Drawing.Point(129, 165);
            this.pcmbEmployees.MaxLength = 0;
            this.pcmbEmployees.Name = "pcmbEmployees";
            this.pcmbEmployees.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbEmployees.ReadOnly = false;
            this.pcmbEmployees.Size = new System.Drawing.Size(293, 20);
            this.pcmbEmployees.TabIndex = 15;
            this.pcmbEmployees.TypeCode = 0;
            this.pcmbEmployees.UseParentFont = true;
            this.pcmbEmployees.ValueMember = "ID";
            // 
            // lblSurname
            // 
            this.lblSurname.Location = new System.Drawing.Point(247, 110);
            this.lblSurname.Name = "lblSurname";
            this.lblSurname.Size = new System.Drawing.Size(147, 17);
            this.lblSurname.TabIndex = 1031;
            this.lblSurname.Text = "Nachname :";
            // 
            // btnDeleteLine
            // 
            this.btnDeleteLine.Location = new System.Drawing.Point(12, 264);
            this.btnDeleteLine.Name = "btnDeleteLine";
            this.btnDeleteLine.Size = new System.Drawing.Size(96, 34);
            this.btnDeleteLine.TabIndex = 17;
            this.btnDeleteLine.TabStop = false;
            this.btnDeleteLine.Text = "Zeile löschen";
            this.btnDeleteLine.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // grdContacts
            // 
            this.grdContacts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grdContacts.Location = new System.Drawing.Point(129, 200);
            this.grdContacts.MainView = this.GridView1;
            this.grdContacts.Name = "grdContacts";
            this.grdContacts.Size = new System.Drawing.Size(418, 101);
            this.grdContacts.TabIndex = 18;
            this.grdContacts.TabStop = false;
            this.grdContacts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.GridView1});
            this.grdContacts.DoubleClick += new System.EventHandler(this.grdContacts_DoubleClick);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdContacts;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // btnAddLineAppointment
            // 
            this.btnAddLineAppointment.Location = new System.Drawing.Point(12, 224);
            this.btnAddLineAppointment.Name = "btnAddLineAppointment";
            this.btnAddLineAppointment.Size = new System.Drawing.Size(96, 34);
            this.btnAddLineAppointment.TabIndex = 16;
            this.btnAddLineAppointment.TabStop = false;
            this.btnAddLineAppointment.Text = "Hinzufügen -->";
            this.btnAddLineAppointment.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // optEmployee
            // 
            this.optEmployee.Location = new System.Drawing.Point(9, 164);
            this.optEmployee.Name = "optEmployee";
            this.optEmployee.Size = new System.Drawing.Size(96, 23);
            this.optEmployee.TabIndex = 9;
            this.optEmployee.Text = "Mitarbeiter";
            this.optEmployee.CheckedChanged += new System.EventHandler(this.optContact_CheckedChanged);
            // 
            // ptxtSurname
            // 
            this.ptxtSurname.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtSurname.DataField = "";
            this.ptxtSurname.Location = new System.Drawing.Point(244, 127);
            this.ptxtSurname.MaxLength = 0;
            this.ptxtSurname.Name = "ptxtSurname";
            this.ptxtSurname.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSurname.Size = new System.Drawing.Size(178, 20);
            this.ptxtSurname.TabIndex = 14;
            this.ptxtSurname.TypeCode = 0;
            this.ptxtSurname.UseParentFont = true;
            // 
            // lblForename
            // 
            this.lblForename.Location = new System.Drawing.Point(126, 110);
            this.lblForename.Name = "lblForename";
            this.lblForename.Size = new System.Drawing.Size(115, 17);
            this.lblForename.TabIndex = 1022;
            this.lblForename.Text = "Vorname :";
            // 
            // ptxtForename
            // 
            this.ptxtForename.DataField = "";
            this.ptxtForename.Location = new System.Drawing.Point(129, 127);
            this.ptxtForename.MaxLength = 0;
            this.ptxtForename.Name = "ptxtForename";
            this.ptxtForename.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtForename.Size = new System.Drawing.Size(110, 20);
            this.ptxtForename.TabIndex = 13;
            this.ptxtForename.TypeCode = 0;
            this.ptxtForename.UseParentFont = true;
            // 
            // optNewContact
            // 
            this.optNewContact.Location = new System.Drawing.Point(9, 108);
            this.optNewContact.Name = "optNewContact";
            this.optNewContact.Size = new System.Drawing.Size(96, 22);
            this.optNewContact.TabIndex = 8;
            this.optNewContact.Text = "Neuer Kontakt";
            this.optNewContact.CheckedChanged += new System.EventHandler(this.optContact_CheckedChanged);
            // 
            // lblZipCity
            // 
            this.lblZipCity.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblZipCity.Location = new System.Drawing.Point(129, 80);
            this.lblZipCity.Name = "lblZipCity";
            this.lblZipCity.Size = new System.Drawing.Size(164, 17);
            this.lblZipCity.TabIndex = 1019;
            // 
            // lblCompanyName1
            // 
            this.lblCompanyName1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCompanyName1.Location = new System.Drawing.Point(129, 63);
            this.lblCompanyName1.Name = "lblCompanyName1";
            this.lblCompanyName1.Size = new System.Drawing.Size(164, 17);
            this.lblCompanyName1.TabIndex = 1018;
            // 
            // btnSearchAdress
            // 
            this.btnSearchAdress.Location = new System.Drawing.Point(219, 31);
            this.btnSearchAdress.Name = "btnSearchAdress";
            this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem3.Text = "Kontakt suchen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnSearchAdress.SuperTip = superToolTip3;
            this.btnSearchAdress.TabIndex = 11;
            this.btnSearchAdress.TabStop = false;
            this.btnSearchAdress.Text = "...";
            this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
            // 
            // ptxtIdAdress
            // 
            this.ptxtIdAdress.DataField = "IdAdress";
            this.ptxtIdAdress.Location = new System.Drawing.Point(129, 31);
            this.ptxtIdAdress.MaxLength = 0;
            this.ptxtIdAdress.Name = "ptxtIdAdress";
            this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdAdress.Size = new System.Drawing.Size(87, 20);
            this.ptxtIdAdress.TabIndex = 10;
            this.ptxtIdAdress.TypeCode = 0;
            this.ptxtIdAdress.UseParentFont = true;
            this.ptxtIdAdress.TextChanged += new System.EventHandler(this.ptxtIdAdress_TextChanged);
            this.ptxtIdAdress.Leave += new System.EventHandler(this.ptxtIdAdress_Leave);
            // 
            // optKnownContact
            // 
            this.optKnownContact.Checked = true;
            this.optKnownContact.Location = new System.Drawing.Point(8, 32);
            this.optKnownContact.Name = "optKnownContact";
            this.optKnownContact.Size = new System.Drawing.Size(115, 22);
            this.optKnownContact.TabIndex = 7;
            this.optKnownContact.TabStop = true;
            this.optKnownContact.Text = "Gelisteter Kontakt";
            this.optKnownContact.CheckedChanged += new System.EventHandler(this.optContact_CheckedChanged);
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point(13, 26);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(62, 18);
            this.lblLocation.TabIndex = 1007;
            this.lblLocation.Text = "Ort";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblBegins
            // 
            this.lblBegins.Location = new System.Drawing.Point(13, 74);
            this.lblBegins.Name = "lblBegins";
            this.lblBegins.Size = new System.Drawing.Size(152, 17);
            this.lblBegins.TabIndex = 1009;
            this.lblBegins.Text = "Beginn";
            this.lblBegins.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblEnds
            // 
            this.lblEnds.Location = new System.Drawing.Point(13, 118);
            this.lblEnds.Name = "lblEnds";
            this.lblEnds.Size = new System.Drawing.Size(152, 17);
            this.lblEnds.TabIndex = 1012;
            this.lblEnds.Text = "Ende";
            this.lblEnds.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ptxtRemark
            // 
            this.ptxtRemark.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtRemark.AutoScrollBar = true;
            this.ptxtRemark.DataField = "Remark";
            this.ptxtRemark.Location = new System.Drawing.Point(8, 48);
            this.ptxtRemark.MaxLength = 0;
            this.ptxtRemark.Name = "ptxtRemark";
            this.ptxtRemark.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtRemark.Size = new System.Drawing.Size(182, 197);
            this.ptxtRemark.TabIndex = 21;
            this.ptxtRemark.TypeCode = 0;
            this.ptxtRemark.UseParentFont = true;
            // 
            // pcmdRemind
            // 
            this.pcmdRemind.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.pcmdRemind.DataField = "";
            this.pcmdRemind.DataSource = null;
            this.pcmdRemind.DisplayMember = "";
            this.pcmdRemind.EditValueAsSelected = false;
            this.pcmdRemind.Location = new System.Drawing.Point(8, 268);
            this.pcmdRemind.MaxLength = 0;
            this.pcmdRemind.Name = "pcmdRemind";
            this.pcmdRemind.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmdRemind.ReadOnly = false;
            this.pcmdRemind.Size = new System.Drawing.Size(69, 20);
            this.pcmdRemind.TabIndex = 24;
            this.pcmdRemind.TypeCode = 0;
            this.pcmdRemind.UseParentFont = true;
            this.pcmdRemind.ValueMember = "";
            // 
            // lblRemind
            // 
            this.lblRemind.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblRemind.Location = new System.Drawing.Point(10, 248);
            this.lblRemind.Name = "lblRemind";
            this.lblRemind.Size = new System.Drawing.Size(151, 17);
            this.lblRemind.TabIndex = 1015;
            this.lblRemind.Text = "Erinnerung";
            this.lblRemind.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pchkExport
            // 
            this.pchkExport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.pchkExport.DataField = "Export";
            this.pchkExport.Location = new System.Drawing.Point(11, 395);
            this.pchkExport.Name = "pchkExport";
            this.pchkExport.Properties.Caption = " ";
            this.pchkExport.Size = new System.Drawing.Size(19, 19);
            this.pchkExport.TabIndex = 25;
            this.pchkExport.TabStop = false;
            this.pchkExport.UseParentFont = true;
            // 
            // ptxtReferToIdDoc
            // 
            this.ptxtReferToIdDoc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ptxtReferToIdDoc.DataField = "ReferToIdDoc";
            this.ptxtReferToIdDoc.Location = new System.Drawing.Point(178, 95);
            this.ptxtReferToIdDoc.MaxLength = 0;
            this.ptxtReferToIdDoc.Name = "ptxtReferToIdDoc";
            this.ptxtReferToIdDoc.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtReferToIdDoc.Size = new System.Drawing.Size(73, 20);
            this.ptxtReferToIdDoc.TabIndex = 3;
            this.ptxtReferToIdDoc.TypeCode = 0;
            this.ptxtReferToIdDoc.UseParentFont = true;
            // 
            // lblSourceDocType
            // 
            this.lblSourceDocType.Location = new System.Drawing.Point(5, 71);
            this.lblSourceDocType.Name = "lblSourceDocType";
            this.lblSourceDocType.Size = new System.Drawing.Size(272, 19);
            this.lblSourceDocType.TabIndex = 1016;
            this.lblSourceDocType.Text = "Verweis auf Dokumententyp/Mandant/Nummer";
            this.lblSourceDocType.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ptxtReferToIdCompany
            // 
            this.ptxtReferToIdCompany.DataField = "ReferToIdCompany";
            this.ptxtReferToIdCompany.Location = new System.Drawing.Point(148, 95);
            this.ptxtReferToIdCompany.MaxLength = 0;
            this.ptxtReferToIdCompany.Name = "ptxtReferToIdCompany";
            this.ptxtReferToIdCompany.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtReferToIdCompany.Size = new System.Drawing.Size(24, 20);
            this.ptxtReferToIdCompany.TabIndex = 2;
            this.ptxtReferToIdCompany.TypeCode = 0;
            this.ptxtReferToIdCompany.UseParentFont = true;
            // 
            // btnSearchDoc
            // 
            this.btnSearchDoc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSearchDoc.Location = new System.Drawing.Point(257, 95);
            this.btnSearchDoc.Name = "btnSearchDoc";
            this.btnSearchDoc.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem4.Text = "Dokument suchen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnSearchDoc.SuperTip = superToolTip4;
            this.btnSearchDoc.TabIndex = 4;
            this.btnSearchDoc.TabStop = false;
            this.btnSearchDoc.Text = "...";
            this.btnSearchDoc.Click += new System.EventHandler(this.btnSearchDoc_Click);
            // 
            // lblRemark
            // 
            this.lblRemark.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblRemark.Location = new System.Drawing.Point(10, 28);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(180, 17);
            this.lblRemark.TabIndex = 1017;
            this.lblRemark.Text = "Bemerkung :";
            this.lblRemark.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // groupControlDatas
            // 
            this.groupControlDatas.AppearanceCaption.Options.UseFont = true;
            this.groupControlDatas.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlDatas.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlDatas.Controls.Add(this.pcmbReferToIdDocType);
            this.groupControlDatas.Controls.Add(this.lblSubject);
            this.groupControlDatas.Controls.Add(this.ptxtSubject);
            this.groupControlDatas.Controls.Add(this.lblSourceDocType);
            this.groupControlDatas.Controls.Add(this.btnSearchDoc);
            this.groupControlDatas.Controls.Add(this.ptxtReferToIdCompany);
            this.groupControlDatas.Controls.Add(this.ptxtReferToIdDoc);
            this.groupControlDatas.Controls.Add(this.lblClerkShortcut);
            this.groupControlDatas.Controls.Add(this.pcmbClerkShortcuts);
            this.groupControlDatas.Location = new System.Drawing.Point(0, 0);
            this.groupControlDatas.Name = "groupControlDatas";
            this.groupControlDatas.Size = new System.Drawing.Size(287, 177);
            this.groupControlDatas.TabIndex = 1;
            this.groupControlDatas.Text = "Daten";
            // 
            // pcmbReferToIdDocType
            // 
            this.pcmbReferToIdDocType.DataField = "ReferToIdDocType";
            this.pcmbReferToIdDocType.DataSource = null;
            this.pcmbReferToIdDocType.DisplayMember = "";
            this.pcmbReferToIdDocType.EditValueAsSelected = false;
            this.pcmbReferToIdDocType.Location = new System.Drawing.Point(8, 95);
            this.pcmbReferToIdDocType.MaxLength = 0;
            this.pcmbReferToIdDocType.Name = "pcmbReferToIdDocType";
            this.pcmbReferToIdDocType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbReferToIdDocType.ReadOnly = false;
            this.pcmbReferToIdDocType.Size = new System.Drawing.Size(134, 20);
            this.pcmbReferToIdDocType.TabIndex = 1;
            this.pcmbReferToIdDocType.TypeCode = 0;
            this.pcmbReferToIdDocType.UseParentFont = true;
            this.pcmbReferToIdDocType.ValueMember = "";
            // 
            // groupControlDetails
            // 
            this.groupControlDetails.AppearanceCaption.Options.UseFont = true;
            this.groupControlDetails.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlDetails.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlDetails.Controls.Add(this.pteBeginningTime);
            this.groupControlDetails.Controls.Add(this.pteEndingTime);
            this.groupControlDetails.Controls.Add(this.pcmbLocations);
            this.groupControlDetails.Controls.Add(this.dtEndsDate);
            this.groupControlDetails.Controls.Add(this.dtBeginsDate);
            this.groupControlDetails.Controls.Add(this.lblLocation);
            this.groupControlDetails.Controls.Add(this.lblBegins);
            this.groupControlDetails.Controls.Add(this.lblEnds);
            this.groupControlDetails.Location = new System.Drawing.Point(291, 0);
            this.groupControlDetails.Name = "groupControlDetails";
            this.groupControlDetails.Size = new System.Drawing.Size(261, 177);
            this.groupControlDetails.TabIndex = 100;
            this.groupControlDetails.Text = "Wann und Wo";
            // 
            // pteBeginningTime
            // 
            this.pteBeginningTime.EditValue = new System.DateTime(2021, 8, 9, 0, 0, 0, 0);
            this.pteBeginningTime.Location = new System.Drawing.Point(187, 94);
            this.pteBeginningTime.Name = "pteBeginningTime";
            this.pteBeginningTime.Properties.Appearance.Options.UseFont = true;
            this.pteBeginningTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pteBeginningTime.Properties.DisplayFormat.FormatString = "HH:mm";
            this.pteBeginningTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pteBeginningTime.Properties.EditFormat.FormatString = "HH:mm";
            this.pteBeginningTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pteBeginningTime.Properties.Mask.EditMask = "HH:mm";
            this.pteBeginningTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.pteBeginningTime.Size = new System.Drawing.Size(55, 20);
            this.pteBeginningTime.TabIndex = 1014;
            this.pteBeginningTime.EditValueChanged += new System.EventHandler(this.pteBeginningTime_EditValueChanged);
            // 
            // pteEndingTime
            // 
            this.pteEndingTime.EditValue = new System.DateTime(2021, 8, 9, 0, 0, 0, 0);
            this.pteEndingTime.Location = new System.Drawing.Point(187, 138);
            this.pteEndingTime.Name = "pteEndingTime";
            this.pteEndingTime.Properties.Appearance.Options.UseFont = true;
            this.pteEndingTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pteEndingTime.Properties.DisplayFormat.FormatString = "HH:mm";
            this.pteEndingTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pteEndingTime.Properties.EditFormat.FormatString = "HH:mm";
            this.pteEndingTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pteEndingTime.Properties.Mask.EditMask = "HH:mm";
            this.pteEndingTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.pteEndingTime.Size = new System.Drawing.Size(56, 20);
            this.pteEndingTime.TabIndex = 1018;
            this.pteEndingTime.EditValueChanged += new System.EventHandler(this.pteEndingTime_EditValueChanged);
            // 
            // pcmbLocations
            // 
            this.pcmbLocations.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pcmbLocations.DataField = "Location";
            this.pcmbLocations.DataSource = null;
            this.pcmbLocations.DisplayMember = "";
            this.pcmbLocations.EditValueAsSelected = true;
            this.pcmbLocations.Location = new System.Drawing.Point(10, 48);
            this.pcmbLocations.MaxLength = 0;
            this.pcmbLocations.Name = "pcmbLocations";
            this.pcmbLocations.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbLocations.ReadOnly = false;
            this.pcmbLocations.Size = new System.Drawing.Size(245, 20);
            this.pcmbLocations.TabIndex = 1011;
            this.pcmbLocations.TypeCode = 0;
            this.pcmbLocations.UseParentFont = true;
            this.pcmbLocations.ValueMember = "";
            // 
            // dtEndsDate
            // 
            this.dtEndsDate.DataField = "";
            this.dtEndsDate.EditValue = null;
            this.dtEndsDate.Location = new System.Drawing.Point(10, 138);
            this.dtEndsDate.Modified = true;
            this.dtEndsDate.Name = "dtEndsDate";
            this.dtEndsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtEndsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtEndsDate.Properties.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            this.dtEndsDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtEndsDate.Properties.ShowToday = false;
            this.dtEndsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.dtEndsDate.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.True;
            this.dtEndsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
            this.dtEndsDate.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.dtEndsDate.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
            this.dtEndsDate.ReadOnly = false;
            this.dtEndsDate.Size = new System.Drawing.Size(171, 20);
            this.dtEndsDate.TabIndex = 1016;
            this.dtEndsDate.UseParentFont = true;
            // 
            // dtBeginsDate
            // 
            this.dtBeginsDate.DataField = "";
            this.dtBeginsDate.EditValue = null;
            this.dtBeginsDate.Location = new System.Drawing.Point(10, 94);
            this.dtBeginsDate.Modified = true;
            this.dtBeginsDate.Name = "dtBeginsDate";
            this.dtBeginsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtBeginsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtBeginsDate.Properties.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            this.dtBeginsDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtBeginsDate.Properties.ShowToday = false;
            this.dtBeginsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.dtBeginsDate.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.True;
            this.dtBeginsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, false)});
            this.dtBeginsDate.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.dtBeginsDate.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
            this.dtBeginsDate.ReadOnly = false;
            this.dtBeginsDate.Size = new System.Drawing.Size(171, 20);
            this.dtBeginsDate.TabIndex = 1013;
            this.dtBeginsDate.UseParentFont = true;
            this.dtBeginsDate.EditValueChanged += new System.EventHandler(this.dtBeginsDate_EditValueChanged);
            // 
            // groupControlOthers
            // 
            this.groupControlOthers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupControlOthers.AppearanceCaption.Options.UseFont = true;
            this.groupControlOthers.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlOthers.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlOthers.Controls.Add(this.btnEdit);
            this.groupControlOthers.Controls.Add(this.btnSend);
            this.groupControlOthers.Controls.Add(this.cmbType);
            this.groupControlOthers.Controls.Add(this.pchkIsProcessed);
            this.groupControlOthers.Controls.Add(this.pchkIsApproved);
            this.groupControlOthers.Controls.Add(this.lblType);
            this.groupControlOthers.Controls.Add(this.label1);
            this.groupControlOthers.Controls.Add(this.lblRemark);
            this.groupControlOthers.Controls.Add(this.ptxtRemark);
            this.groupControlOthers.Controls.Add(this.lblRemind);
            this.groupControlOthers.Controls.Add(this.btnCancel);
            this.groupControlOthers.Controls.Add(this.pchkExport);
            this.groupControlOthers.Controls.Add(this.btnCheck);
            this.groupControlOthers.Controls.Add(this.pcmdRemind);
            this.groupControlOthers.Location = new System.Drawing.Point(557, 0);
            this.groupControlOthers.Name = "groupControlOthers";
            this.groupControlOthers.Size = new System.Drawing.Size(198, 493);
            this.groupControlOthers.TabIndex = 300;
            this.groupControlOthers.Text = "Sonstiges";
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnEdit.Location = new System.Drawing.Point(153, 397);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Bearbeiten";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnEdit.SuperTip = superToolTip5;
            this.btnEdit.TabIndex = 1073;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSend
            // 
            this.btnSend.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnSend.Location = new System.Drawing.Point(13, 443);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "als Email senden";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnSend.SuperTip = superToolTip6;
            this.btnSend.TabIndex = 1072;
            this.btnSend.TabStop = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // cmbType
            // 
            this.cmbType.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cmbType.DataField = "AppointmentType";
            this.cmbType.DataSource = null;
            this.cmbType.DisplayMember = "";
            this.cmbType.EditValueAsSelected = false;
            this.cmbType.Location = new System.Drawing.Point(8, 315);
            this.cmbType.MaxLength = 0;
            this.cmbType.Name = "cmbType";
            this.cmbType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbType.ReadOnly = false;
            this.cmbType.Size = new System.Drawing.Size(182, 20);
            this.cmbType.TabIndex = 28;
            this.cmbType.TypeCode = 0;
            this.cmbType.UseParentFont = true;
            this.cmbType.ValueMember = "";
            this.cmbType.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.cmbType_DrawItem);
            // 
            // pchkIsProcessed
            // 
            this.pchkIsProcessed.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.pchkIsProcessed.DataField = "IsProcessed";
            this.pchkIsProcessed.Location = new System.Drawing.Point(11, 369);
            this.pchkIsProcessed.Name = "pchkIsProcessed";
            this.pchkIsProcessed.Properties.Caption = " Erledigt";
            this.pchkIsProcessed.Size = new System.Drawing.Size(119, 19);
            this.pchkIsProcessed.TabIndex = 1022;
            this.pchkIsProcessed.TabStop = false;
            this.pchkIsProcessed.UseParentFont = true;
            // 
            // pchkIsApproved
            // 
            this.pchkIsApproved.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.pchkIsApproved.DataField = "IsApproved";
            this.pchkIsApproved.Location = new System.Drawing.Point(11, 343);
            this.pchkIsApproved.Name = "pchkIsApproved";
            this.pchkIsApproved.Properties.Caption = " Freigabe";
            this.pchkIsApproved.Size = new System.Drawing.Size(119, 19);
            this.pchkIsApproved.TabIndex = 30;
            this.pchkIsApproved.TabStop = false;
            this.pchkIsApproved.UseParentFont = true;
            // 
            // lblType
            // 
            this.lblType.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblType.Location = new System.Drawing.Point(10, 295);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(163, 17);
            this.lblType.TabIndex = 1021;
            this.lblType.Text = "Terminart";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label1.Location = new System.Drawing.Point(33, 393);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 43);
            this.label1.TabIndex = 1020;
            this.label1.Text = "An Outlook / PocketOutlook übergeben";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(153, 443);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Abbrechen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnCancel.SuperTip = superToolTip7;
            this.btnCancel.TabIndex = 1019;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCheck.Location = new System.Drawing.Point(107, 443);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "Übernehmen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnCheck.SuperTip = superToolTip8;
            this.btnCheck.TabIndex = 1018;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // frmAppointment
            // 
            this.ClientSize = new System.Drawing.Size(759, 494);
            this.ControlBox = false;
            this.Controls.Add(this.groupControlOthers);
            this.Controls.Add(this.groupControlDetails);
            this.Controls.Add(this.groupControlDatas);
            this.Controls.Add(this.pnlContact);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAppointment";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Termin";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmAppointment_Closing);
            this.Load += new System.EventHandler(this.frmAppointment_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAppointment_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAppointment_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbClerkShortcuts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContact)).EndInit();
            this.pnlContact.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcmbContacts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpActivity)).EndInit();
            this.grpActivity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdressHistory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbEmployees.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtForename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmdRemind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkExport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).EndInit();
            this.groupControlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcmbReferToIdDocType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDetails)).EndInit();
            this.groupControlDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pteBeginningTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteEndingTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbLocations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEndsDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEndsDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBeginsDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBeginsDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlOthers)).EndInit();
            this.groupControlOthers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkIsProcessed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkIsApproved.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
