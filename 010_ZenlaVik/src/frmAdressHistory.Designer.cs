namespace ZenlaVik
{
	partial class frmAdressHistory
	{
		private ZallaFen.Controls.IO.SDCombiBox pcbiHistoryTypes;
		private System.Windows.Forms.Label lblWageType;
		private DevExpress.XtraEditors.SimpleButton btnShowAdress;
		private System.Windows.Forms.Label ptxtAdressName2;
		private System.Windows.Forms.Label ptxtAdressName1;
		private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
		private System.Windows.Forms.Label lblAdress;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
		private DevExpress.XtraEditors.ComboBoxEdit cmbEndsTime;
		private DevExpress.XtraEditors.ComboBoxEdit cmbBeginsTime;
		private ZallaFen.Controls.SDDateTimePicker pteDatEnd;
		private System.Windows.Forms.Label label1;
		private ZallaFen.Controls.SDDateTimePicker pteDatBegin;
		private System.Windows.Forms.Label lblDateBegin;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private System.Windows.Forms.Label label2;
		private ZallaFen.Controls.IO.SDTextBox ptxtSubject;
		private ZallaFen.Controls.IO.SDTextControl sdTextControl1;
		private ZallaFen.Controls.IO.SDCombiBox pcbiEmployees1;
		private System.Windows.Forms.Label lblIdEmployee;
		private ZallaFen.Controls.IO.SDCombiBox pcbiEmployees2;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdAppointment;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.SimpleButton btnAppointment;
		private System.Windows.Forms.Label lblSourceDocType;
		private DevExpress.XtraEditors.SimpleButton btnSearchDoc;
		private ZallaFen.Controls.IO.SDTextBox ptxtReferToIdCompany;
		private ZallaFen.Controls.IO.SDTextBox ptxtReferToIdDoc;
		private DevExpress.XtraEditors.GroupControl groupControlReferTo;
		private ZallaFen.Controls.IO.SDTextBox ptxtSubjectAppointment;
		private ZallaFen.Controls.IO.SDCheckBox pchkIsCompletelyProcessed;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage TabPageGeneral;
		private DevExpress.XtraTab.XtraTabPage TabPageAttachments;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.SimpleButton btnDelete1;
		private DevExpress.XtraEditors.SimpleButton btnEdit1;
		private DevExpress.XtraEditors.SimpleButton btnNew1;
		private DevExpress.XtraGrid.GridControl grdExternalDocuments;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandExternal;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewExternal;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private ZallaFen.Controls.IO.SDCombiBox pcmbAdressContact;
		private ZallaFen.Controls.IO.SDComboBox pcmbReferToIdDocType;
		private DevExpress.XtraEditors.SimpleButton btnSend;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.SimpleButton btnOutlookTask;
		private DevExpress.XtraEditors.SimpleButton btnPrint;
		private System.Windows.Forms.ContextMenuStrip contextMenuAddLinkedAppointment;
		private System.Windows.Forms.ToolStripMenuItem cmnAddLinkedAppointment;
		private DevExpress.XtraEditors.SimpleButton btnScanner;
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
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
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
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
			this.pcbiHistoryTypes = new ZallaFen.Controls.IO.SDCombiBox();
			this.lblWageType = new System.Windows.Forms.Label();
			this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtAdressName2 = new System.Windows.Forms.Label();
			this.ptxtAdressName1 = new System.Windows.Forms.Label();
			this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
			this.lblAdress = new System.Windows.Forms.Label();
			this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
			this.cmbEndsTime = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cmbBeginsTime = new DevExpress.XtraEditors.ComboBoxEdit();
			this.pteDatEnd = new ZallaFen.Controls.SDDateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.pteDatBegin = new ZallaFen.Controls.SDDateTimePicker();
			this.lblDateBegin = new System.Windows.Forms.Label();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.label2 = new System.Windows.Forms.Label();
			this.ptxtSubject = new ZallaFen.Controls.IO.SDTextBox();
			this.sdTextControl1 = new ZallaFen.Controls.IO.SDTextControl();
			this.pcbiEmployees1 = new ZallaFen.Controls.IO.SDCombiBox();
			this.lblIdEmployee = new System.Windows.Forms.Label();
			this.pcbiEmployees2 = new ZallaFen.Controls.IO.SDCombiBox();
			this.ptxtIdAppointment = new ZallaFen.Controls.IO.SDTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnAppointment = new DevExpress.XtraEditors.SimpleButton();
			this.lblSourceDocType = new System.Windows.Forms.Label();
			this.btnSearchDoc = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtReferToIdCompany = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtReferToIdDoc = new ZallaFen.Controls.IO.SDTextBox();
			this.groupControlReferTo = new DevExpress.XtraEditors.GroupControl();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.pcmbReferToIdDocType = new ZallaFen.Controls.IO.SDComboBox();
			this.ptxtSubjectAppointment = new ZallaFen.Controls.IO.SDTextBox();
			this.pchkIsCompletelyProcessed = new ZallaFen.Controls.IO.SDCheckBox();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.TabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.pcmbAdressContact = new ZallaFen.Controls.IO.SDCombiBox();
			this.label3 = new System.Windows.Forms.Label();
			this.TabPageAttachments = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.btnScanner = new DevExpress.XtraEditors.SimpleButton();
			this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
			this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
			this.grdExternalDocuments = new DevExpress.XtraGrid.GridControl();
			this.GridViewExternal = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.gridBandExternal = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.btnSend = new DevExpress.XtraEditors.SimpleButton();
			this.btnOutlookTask = new DevExpress.XtraEditors.SimpleButton();
			this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
			this.contextMenuAddLinkedAppointment = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmnAddLinkedAppointment = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbEndsTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBeginsTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pteDatEnd.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pteDatEnd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pteDatBegin.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pteDatBegin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSubject.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAppointment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdCompany.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdDoc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlReferTo)).BeginInit();
			this.groupControlReferTo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pcmbReferToIdDocType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSubjectAppointment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pchkIsCompletelyProcessed.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.TabPageGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.TabPageAttachments.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).BeginInit();
			this.contextMenuAddLinkedAppointment.SuspendLayout();
			this.SuspendLayout();
			// 
			// pcbiHistoryTypes
			// 
			this.pcbiHistoryTypes.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcbiHistoryTypes.Appearance.Options.UseBackColor = true;
			this.pcbiHistoryTypes.DataField = "IdHistoryType";
			this.pcbiHistoryTypes.DataSource = null;
			this.pcbiHistoryTypes.DisplayMember = "";
			this.pcbiHistoryTypes.Location = new System.Drawing.Point(18, 30);
			this.pcbiHistoryTypes.Margin = new System.Windows.Forms.Padding(1);
			this.pcbiHistoryTypes.Modified = false;
			this.pcbiHistoryTypes.Name = "pcbiHistoryTypes";
			this.pcbiHistoryTypes.ReadOnly = false;
			this.pcbiHistoryTypes.Size = new System.Drawing.Size(159, 24);
			this.pcbiHistoryTypes.SizeCombo = ((ushort)(80));
			this.pcbiHistoryTypes.TabIndex = 10;
			this.pcbiHistoryTypes.UseParentFont = true;
			this.pcbiHistoryTypes.ValueMember = "";
			// 
			// lblWageType
			// 
			this.lblWageType.Location = new System.Drawing.Point(18, 13);
			this.lblWageType.Name = "lblWageType";
			this.lblWageType.Size = new System.Drawing.Size(159, 14);
			this.lblWageType.TabIndex = 1024;
			this.lblWageType.Text = "Aktivitätstyp";
			this.lblWageType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnShowAdress
			// 
			this.btnShowAdress.Location = new System.Drawing.Point(341, 84);
			this.btnShowAdress.Name = "btnShowAdress";
			this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem1.Text = "Adresse anzeigen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnShowAdress.SuperTip = superToolTip1;
			this.btnShowAdress.TabIndex = 90;
			this.btnShowAdress.TabStop = false;
			this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
			// 
			// ptxtAdressName2
			// 
			this.ptxtAdressName2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ptxtAdressName2.Location = new System.Drawing.Point(206, 136);
			this.ptxtAdressName2.Name = "ptxtAdressName2";
			this.ptxtAdressName2.Size = new System.Drawing.Size(178, 20);
			this.ptxtAdressName2.TabIndex = 1044;
			// 
			// ptxtAdressName1
			// 
			this.ptxtAdressName1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ptxtAdressName1.Location = new System.Drawing.Point(206, 110);
			this.ptxtAdressName1.Name = "ptxtAdressName1";
			this.ptxtAdressName1.Size = new System.Drawing.Size(178, 20);
			this.ptxtAdressName1.TabIndex = 1043;
			// 
			// btnSearchAdress
			// 
			this.btnSearchAdress.Location = new System.Drawing.Point(315, 84);
			this.btnSearchAdress.Name = "btnSearchAdress";
			this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem2.Text = "Adresse suchen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnSearchAdress.SuperTip = superToolTip2;
			this.btnSearchAdress.TabIndex = 80;
			this.btnSearchAdress.Text = "...";
			this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
			// 
			// lblAdress
			// 
			this.lblAdress.Location = new System.Drawing.Point(207, 67);
			this.lblAdress.Name = "lblAdress";
			this.lblAdress.Size = new System.Drawing.Size(100, 14);
			this.lblAdress.TabIndex = 1041;
			this.lblAdress.Text = "Adresse";
			this.lblAdress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtIdAdress
			// 
			this.ptxtIdAdress.DataField = "IdAdress";
			this.ptxtIdAdress.Location = new System.Drawing.Point(206, 84);
			this.ptxtIdAdress.MaxLength = 0;
			this.ptxtIdAdress.Name = "ptxtIdAdress";
			this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtIdAdress.Size = new System.Drawing.Size(101, 20);
			this.ptxtIdAdress.TabIndex = 70;
			this.ptxtIdAdress.TypeCode = 0;
			this.ptxtIdAdress.UseParentFont = true;
			this.ptxtIdAdress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ptxtIdAdress_KeyDown);
			// 
			// cmbEndsTime
			// 
			this.cmbEndsTime.Location = new System.Drawing.Point(127, 134);
			this.cmbEndsTime.Name = "cmbEndsTime";
			this.cmbEndsTime.Properties.Appearance.Options.UseFont = true;
			this.cmbEndsTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbEndsTime.Size = new System.Drawing.Size(69, 20);
			this.cmbEndsTime.TabIndex = 60;
			// 
			// cmbBeginsTime
			// 
			this.cmbBeginsTime.Location = new System.Drawing.Point(127, 84);
			this.cmbBeginsTime.Name = "cmbBeginsTime";
			this.cmbBeginsTime.Properties.Appearance.Options.UseFont = true;
			this.cmbBeginsTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbBeginsTime.Size = new System.Drawing.Size(69, 20);
			this.cmbBeginsTime.TabIndex = 40;
			// 
			// pteDatEnd
			// 
			this.pteDatEnd.DataField = "";
			this.pteDatEnd.EditValue = null;
			this.pteDatEnd.Location = new System.Drawing.Point(18, 134);
			this.pteDatEnd.Modified = true;
			this.pteDatEnd.Name = "pteDatEnd";
			this.pteDatEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pteDatEnd.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
			this.pteDatEnd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.pteDatEnd.Properties.EditFormat.FormatString = "dd.MM.yyyy";
			this.pteDatEnd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.pteDatEnd.Properties.Mask.EditMask = "dd.MM.yyyy";
			this.pteDatEnd.Properties.ShowToday = false;
			this.pteDatEnd.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
			this.pteDatEnd.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
			this.pteDatEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
			this.pteDatEnd.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this.pteDatEnd.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
			this.pteDatEnd.ReadOnly = false;
			this.pteDatEnd.Size = new System.Drawing.Size(105, 20);
			this.pteDatEnd.TabIndex = 50;
			this.pteDatEnd.UseParentFont = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(19, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(159, 17);
			this.label1.TabIndex = 1051;
			this.label1.Text = "Ende";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pteDatBegin
			// 
			this.pteDatBegin.DataField = "";
			this.pteDatBegin.EditValue = null;
			this.pteDatBegin.Location = new System.Drawing.Point(18, 84);
			this.pteDatBegin.Modified = true;
			this.pteDatBegin.Name = "pteDatBegin";
			this.pteDatBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pteDatBegin.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
			this.pteDatBegin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.pteDatBegin.Properties.EditFormat.FormatString = "dd.MM.yyyy";
			this.pteDatBegin.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.pteDatBegin.Properties.Mask.EditMask = "dd.MM.yyyy";
			this.pteDatBegin.Properties.ShowToday = false;
			this.pteDatBegin.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
			this.pteDatBegin.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
			this.pteDatBegin.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, false)});
			this.pteDatBegin.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this.pteDatBegin.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
			this.pteDatBegin.ReadOnly = false;
			this.pteDatBegin.Size = new System.Drawing.Size(104, 20);
			this.pteDatBegin.TabIndex = 30;
			this.pteDatBegin.UseParentFont = true;
			this.pteDatBegin.EditValueChanged += new System.EventHandler(this.pteDatBegin_EditValueChanged);
			// 
			// lblDateBegin
			// 
			this.lblDateBegin.Location = new System.Drawing.Point(19, 62);
			this.lblDateBegin.Name = "lblDateBegin";
			this.lblDateBegin.Size = new System.Drawing.Size(159, 17);
			this.lblDateBegin.TabIndex = 1046;
			this.lblDateBegin.Text = "Beginn";
			this.lblDateBegin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(580, 515);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem3.Text = "Abbrechen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnCancel.SuperTip = superToolTip3;
			this.btnCancel.TabIndex = 1053;
			this.btnCancel.TabStop = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(534, 515);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem4.Text = "Übernehmen";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnOk.SuperTip = superToolTip4;
			this.btnOk.TabIndex = 1052;
			this.btnOk.TabStop = false;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(207, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(135, 14);
			this.label2.TabIndex = 1054;
			this.label2.Text = "Betreff";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtSubject
			// 
			this.ptxtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtSubject.DataField = "Subject";
			this.ptxtSubject.Location = new System.Drawing.Point(207, 31);
			this.ptxtSubject.MaxLength = 0;
			this.ptxtSubject.Name = "ptxtSubject";
			this.ptxtSubject.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtSubject.Size = new System.Drawing.Size(393, 20);
			this.ptxtSubject.TabIndex = 20;
			this.ptxtSubject.TypeCode = 0;
			this.ptxtSubject.UseParentFont = true;
			// 
			// sdTextControl1
			// 
			this.sdTextControl1.AdvancedErrorMessages = true;
			this.sdTextControl1.AllowUndo = true;
			this.sdTextControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.sdTextControl1.AppPath = null;
			this.sdTextControl1.AutoScroll = true;
			this.sdTextControl1.DetailTableEditable = false;
			this.sdTextControl1.DetailTableId = 1000;
			this.sdTextControl1.FieldsPath = "Templates\\Fields\\";
			this.sdTextControl1.FormattingPrinter = "Standard";
			this.sdTextControl1.FormType = "";
			this.sdTextControl1.HasButtonBar = true;
			this.sdTextControl1.HasHorizontalRulerBar = true;
			this.sdTextControl1.HasStatusBar = true;
			this.sdTextControl1.HasVerticalRulerBar = false;
			this.sdTextControl1.HtmlRowTemplateRaw = "";
			this.sdTextControl1.HtmlTableTemplate = "";
			this.sdTextControl1.IsModified = false;
			this.sdTextControl1.Location = new System.Drawing.Point(19, 255);
			this.sdTextControl1.Name = "sdTextControl1";
			this.sdTextControl1.PosDatas = null;
			this.sdTextControl1.RowAllowPageBreak = true;
			this.sdTextControl1.Size = new System.Drawing.Size(581, 205);
			this.sdTextControl1.SpellChecker = null;
			this.sdTextControl1.TabIndex = 1055;
			this.sdTextControl1.TemplatesName = null;
			this.sdTextControl1.TemplatesPath = "Templates\\";
			this.sdTextControl1.UsedPrinter = null;
			// 
			// pcbiEmployees1
			// 
			this.pcbiEmployees1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcbiEmployees1.Appearance.Options.UseBackColor = true;
			this.pcbiEmployees1.DataField = "IdEmployee1";
			this.pcbiEmployees1.DataSource = null;
			this.pcbiEmployees1.DisplayMember = "";
			this.pcbiEmployees1.Location = new System.Drawing.Point(18, 190);
			this.pcbiEmployees1.Margin = new System.Windows.Forms.Padding(1);
			this.pcbiEmployees1.Modified = false;
			this.pcbiEmployees1.Name = "pcbiEmployees1";
			this.pcbiEmployees1.ReadOnly = false;
			this.pcbiEmployees1.Size = new System.Drawing.Size(178, 24);
			this.pcbiEmployees1.SizeCombo = ((ushort)(80));
			this.pcbiEmployees1.TabIndex = 1056;
			this.pcbiEmployees1.UseParentFont = true;
			this.pcbiEmployees1.ValueMember = "";
			// 
			// lblIdEmployee
			// 
			this.lblIdEmployee.Location = new System.Drawing.Point(18, 167);
			this.lblIdEmployee.Name = "lblIdEmployee";
			this.lblIdEmployee.Size = new System.Drawing.Size(178, 17);
			this.lblIdEmployee.TabIndex = 1057;
			this.lblIdEmployee.Text = "Mitarbeiter 1 / Mitarbeiter 2";
			this.lblIdEmployee.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pcbiEmployees2
			// 
			this.pcbiEmployees2.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcbiEmployees2.Appearance.Options.UseBackColor = true;
			this.pcbiEmployees2.DataField = "IdEmployee2";
			this.pcbiEmployees2.DataSource = null;
			this.pcbiEmployees2.DisplayMember = "";
			this.pcbiEmployees2.Location = new System.Drawing.Point(18, 221);
			this.pcbiEmployees2.Margin = new System.Windows.Forms.Padding(1);
			this.pcbiEmployees2.Modified = false;
			this.pcbiEmployees2.Name = "pcbiEmployees2";
			this.pcbiEmployees2.ReadOnly = false;
			this.pcbiEmployees2.Size = new System.Drawing.Size(178, 24);
			this.pcbiEmployees2.SizeCombo = ((ushort)(80));
			this.pcbiEmployees2.TabIndex = 1058;
			this.pcbiEmployees2.UseParentFont = true;
			this.pcbiEmployees2.ValueMember = "";
			// 
			// ptxtIdAppointment
			// 
			this.ptxtIdAppointment.DataField = "IdAppointment";
			this.ptxtIdAppointment.Location = new System.Drawing.Point(5, 43);
			this.ptxtIdAppointment.MaxLength = 0;
			this.ptxtIdAppointment.Name = "ptxtIdAppointment";
			this.ptxtIdAppointment.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtIdAppointment.Size = new System.Drawing.Size(10, 20);
			this.ptxtIdAppointment.TabIndex = 1060;
			this.ptxtIdAppointment.TypeCode = 0;
			this.ptxtIdAppointment.UseParentFont = true;
			this.ptxtIdAppointment.Visible = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(15, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 14);
			this.label4.TabIndex = 1061;
			this.label4.Text = "Termin";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnAppointment
			// 
			this.btnAppointment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAppointment.Location = new System.Drawing.Point(182, 45);
			this.btnAppointment.Name = "btnAppointment";
			this.btnAppointment.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem5.Text = "Termin suchen";
			superToolTip5.Items.Add(toolTipTitleItem5);
			this.btnAppointment.SuperTip = superToolTip5;
			this.btnAppointment.TabIndex = 1062;
			this.btnAppointment.Text = "...";
			this.btnAppointment.Click += new System.EventHandler(this.btnAppointment_Click);
			this.btnAppointment.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAppointment_MouseUp);
			// 
			// lblSourceDocType
			// 
			this.lblSourceDocType.Location = new System.Drawing.Point(15, 70);
			this.lblSourceDocType.Name = "lblSourceDocType";
			this.lblSourceDocType.Size = new System.Drawing.Size(189, 34);
			this.lblSourceDocType.TabIndex = 1067;
			this.lblSourceDocType.Text = "Verweis auf Dokumententyp/Mandant/ Nummer";
			this.lblSourceDocType.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnSearchDoc
			// 
			this.btnSearchDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearchDoc.Location = new System.Drawing.Point(159, 138);
			this.btnSearchDoc.Name = "btnSearchDoc";
			this.btnSearchDoc.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem6.Text = "Dokument suchen";
			superToolTip6.Items.Add(toolTipTitleItem6);
			this.btnSearchDoc.SuperTip = superToolTip6;
			this.btnSearchDoc.TabIndex = 1066;
			this.btnSearchDoc.TabStop = false;
			this.btnSearchDoc.Text = "...";
			this.btnSearchDoc.Click += new System.EventHandler(this.btnSearchDoc_Click);
			// 
			// ptxtReferToIdCompany
			// 
			this.ptxtReferToIdCompany.DataField = "ReferToIdCompany";
			this.ptxtReferToIdCompany.Location = new System.Drawing.Point(16, 137);
			this.ptxtReferToIdCompany.MaxLength = 0;
			this.ptxtReferToIdCompany.Name = "ptxtReferToIdCompany";
			this.ptxtReferToIdCompany.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtReferToIdCompany.Size = new System.Drawing.Size(24, 20);
			this.ptxtReferToIdCompany.TabIndex = 1064;
			this.ptxtReferToIdCompany.TypeCode = 0;
			this.ptxtReferToIdCompany.UseParentFont = true;
			// 
			// ptxtReferToIdDoc
			// 
			this.ptxtReferToIdDoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtReferToIdDoc.DataField = "ReferToIdDoc";
			this.ptxtReferToIdDoc.Location = new System.Drawing.Point(46, 137);
			this.ptxtReferToIdDoc.MaxLength = 0;
			this.ptxtReferToIdDoc.Name = "ptxtReferToIdDoc";
			this.ptxtReferToIdDoc.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtReferToIdDoc.Size = new System.Drawing.Size(107, 20);
			this.ptxtReferToIdDoc.TabIndex = 1065;
			this.ptxtReferToIdDoc.TypeCode = 0;
			this.ptxtReferToIdDoc.UseParentFont = true;
			// 
			// groupControlReferTo
			// 
			this.groupControlReferTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.groupControlReferTo.AppearanceCaption.Options.UseFont = true;
			this.groupControlReferTo.AppearanceCaption.Options.UseTextOptions = true;
			this.groupControlReferTo.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupControlReferTo.AppearanceCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.groupControlReferTo.Controls.Add(this.btnEdit);
			this.groupControlReferTo.Controls.Add(this.pcmbReferToIdDocType);
			this.groupControlReferTo.Controls.Add(this.ptxtSubjectAppointment);
			this.groupControlReferTo.Controls.Add(this.label4);
			this.groupControlReferTo.Controls.Add(this.btnSearchDoc);
			this.groupControlReferTo.Controls.Add(this.ptxtReferToIdCompany);
			this.groupControlReferTo.Controls.Add(this.ptxtReferToIdDoc);
			this.groupControlReferTo.Controls.Add(this.lblSourceDocType);
			this.groupControlReferTo.Controls.Add(this.ptxtIdAppointment);
			this.groupControlReferTo.Controls.Add(this.btnAppointment);
			this.groupControlReferTo.Location = new System.Drawing.Point(391, 58);
			this.groupControlReferTo.Name = "groupControlReferTo";
			this.groupControlReferTo.Size = new System.Drawing.Size(209, 189);
			this.groupControlReferTo.TabIndex = 1068;
			this.groupControlReferTo.Text = "Verweis";
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit.Location = new System.Drawing.Point(182, 138);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem7.Text = "Dokument anzeigen";
			superToolTip7.Items.Add(toolTipTitleItem7);
			this.btnEdit.SuperTip = superToolTip7;
			this.btnEdit.TabIndex = 1069;
			this.btnEdit.TabStop = false;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// pcmbReferToIdDocType
			// 
			this.pcmbReferToIdDocType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pcmbReferToIdDocType.DataField = "ReferToIdDocType";
			this.pcmbReferToIdDocType.DataSource = null;
			this.pcmbReferToIdDocType.DisplayMember = "";
			this.pcmbReferToIdDocType.EditValueAsSelected = false;
			this.pcmbReferToIdDocType.Location = new System.Drawing.Point(16, 107);
			this.pcmbReferToIdDocType.MaxLength = 0;
			this.pcmbReferToIdDocType.Name = "pcmbReferToIdDocType";
			this.pcmbReferToIdDocType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pcmbReferToIdDocType.ReadOnly = false;
			this.pcmbReferToIdDocType.Size = new System.Drawing.Size(186, 20);
			this.pcmbReferToIdDocType.TabIndex = 1063;
			this.pcmbReferToIdDocType.TypeCode = 0;
			this.pcmbReferToIdDocType.UseParentFont = true;
			this.pcmbReferToIdDocType.ValueMember = "";
			// 
			// ptxtSubjectAppointment
			// 
			this.ptxtSubjectAppointment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtSubjectAppointment.DataField = "";
			this.ptxtSubjectAppointment.Location = new System.Drawing.Point(16, 44);
			this.ptxtSubjectAppointment.MaxLength = 0;
			this.ptxtSubjectAppointment.Name = "ptxtSubjectAppointment";
			this.ptxtSubjectAppointment.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtSubjectAppointment.Properties.ReadOnly = true;
			this.ptxtSubjectAppointment.Size = new System.Drawing.Size(160, 20);
			this.ptxtSubjectAppointment.TabIndex = 1068;
			this.ptxtSubjectAppointment.TypeCode = 0;
			this.ptxtSubjectAppointment.UseParentFont = true;
			this.ptxtSubjectAppointment.DoubleClick += new System.EventHandler(this.ptxtSubjectAppointment_DoubleClick);
			// 
			// pchkIsCompletelyProcessed
			// 
			this.pchkIsCompletelyProcessed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pchkIsCompletelyProcessed.DataField = "IsCompletelyProcessed";
			this.pchkIsCompletelyProcessed.Location = new System.Drawing.Point(14, 527);
			this.pchkIsCompletelyProcessed.Name = "pchkIsCompletelyProcessed";
			this.pchkIsCompletelyProcessed.Properties.Caption = "  komplett erledigt";
			this.pchkIsCompletelyProcessed.Size = new System.Drawing.Size(204, 19);
			this.pchkIsCompletelyProcessed.TabIndex = 1069;
			this.pchkIsCompletelyProcessed.UseParentFont = true;
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
			this.xtraTabControl1.Location = new System.Drawing.Point(3, 4);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.TabPageGeneral;
			this.xtraTabControl1.Size = new System.Drawing.Size(631, 503);
			this.xtraTabControl1.TabIndex = 1070;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.TabPageGeneral,
			this.TabPageAttachments});
			// 
			// TabPageGeneral
			// 
			this.TabPageGeneral.Controls.Add(this.panelControl1);
			this.TabPageGeneral.Name = "TabPageGeneral";
			this.TabPageGeneral.Size = new System.Drawing.Size(624, 474);
			this.TabPageGeneral.Text = "Allgemein";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.pcmbAdressContact);
			this.panelControl1.Controls.Add(this.label3);
			this.panelControl1.Controls.Add(this.lblWageType);
			this.panelControl1.Controls.Add(this.pcbiHistoryTypes);
			this.panelControl1.Controls.Add(this.sdTextControl1);
			this.panelControl1.Controls.Add(this.groupControlReferTo);
			this.panelControl1.Controls.Add(this.lblDateBegin);
			this.panelControl1.Controls.Add(this.pcbiEmployees2);
			this.panelControl1.Controls.Add(this.pteDatBegin);
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Controls.Add(this.pcbiEmployees1);
			this.panelControl1.Controls.Add(this.ptxtSubject);
			this.panelControl1.Controls.Add(this.pteDatEnd);
			this.panelControl1.Controls.Add(this.label2);
			this.panelControl1.Controls.Add(this.lblIdEmployee);
			this.panelControl1.Controls.Add(this.cmbBeginsTime);
			this.panelControl1.Controls.Add(this.btnShowAdress);
			this.panelControl1.Controls.Add(this.cmbEndsTime);
			this.panelControl1.Controls.Add(this.ptxtAdressName2);
			this.panelControl1.Controls.Add(this.ptxtIdAdress);
			this.panelControl1.Controls.Add(this.ptxtAdressName1);
			this.panelControl1.Controls.Add(this.lblAdress);
			this.panelControl1.Controls.Add(this.btnSearchAdress);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(624, 474);
			this.panelControl1.TabIndex = 0;
			// 
			// pcmbAdressContact
			// 
			this.pcmbAdressContact.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcmbAdressContact.Appearance.Options.UseBackColor = true;
			this.pcmbAdressContact.DataField = "IdAdressContact";
			this.pcmbAdressContact.DataSource = null;
			this.pcmbAdressContact.DisplayMember = "";
			this.pcmbAdressContact.Location = new System.Drawing.Point(206, 190);
			this.pcmbAdressContact.Margin = new System.Windows.Forms.Padding(1);
			this.pcmbAdressContact.Modified = false;
			this.pcmbAdressContact.Name = "pcmbAdressContact";
			this.pcmbAdressContact.ReadOnly = false;
			this.pcmbAdressContact.Size = new System.Drawing.Size(178, 24);
			this.pcmbAdressContact.SizeCombo = ((ushort)(80));
			this.pcmbAdressContact.TabIndex = 1070;
			this.pcmbAdressContact.UseParentFont = true;
			this.pcmbAdressContact.ValueMember = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(207, 167);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(178, 17);
			this.label3.TabIndex = 1069;
			this.label3.Tag = "";
			this.label3.Text = "Ansprechpartner";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TabPageAttachments
			// 
			this.TabPageAttachments.Controls.Add(this.panelControl2);
			this.TabPageAttachments.Name = "TabPageAttachments";
			this.TabPageAttachments.Size = new System.Drawing.Size(624, 474);
			this.TabPageAttachments.Text = "Anhänge";
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.btnScanner);
			this.panelControl2.Controls.Add(this.btnDelete1);
			this.panelControl2.Controls.Add(this.btnEdit1);
			this.panelControl2.Controls.Add(this.btnNew1);
			this.panelControl2.Controls.Add(this.grdExternalDocuments);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl2.Location = new System.Drawing.Point(0, 0);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(624, 474);
			this.panelControl2.TabIndex = 0;
			// 
			// btnScanner
			// 
			this.btnScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnScanner.Location = new System.Drawing.Point(533, 443);
			this.btnScanner.Name = "btnScanner";
			this.btnScanner.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem8.Text = "Neue Datei von Scanner";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "wahlweise mit Texterkennung (OCR)";
			superToolTip8.Items.Add(toolTipTitleItem8);
			superToolTip8.Items.Add(toolTipItem1);
			this.btnScanner.SuperTip = superToolTip8;
			this.btnScanner.TabIndex = 118;
			this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
			// 
			// btnDelete1
			// 
			this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete1.Location = new System.Drawing.Point(589, 443);
			this.btnDelete1.Name = "btnDelete1";
			this.btnDelete1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem9.Text = "Löschen";
			superToolTip9.Items.Add(toolTipTitleItem9);
			this.btnDelete1.SuperTip = superToolTip9;
			this.btnDelete1.TabIndex = 120;
			this.btnDelete1.TabStop = false;
			this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
			// 
			// btnEdit1
			// 
			this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit1.Location = new System.Drawing.Point(561, 443);
			this.btnEdit1.Name = "btnEdit1";
			this.btnEdit1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem10.Text = "Bearbeiten";
			superToolTip10.Items.Add(toolTipTitleItem10);
			this.btnEdit1.SuperTip = superToolTip10;
			this.btnEdit1.TabIndex = 119;
			this.btnEdit1.TabStop = false;
			this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
			// 
			// btnNew1
			// 
			this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew1.Location = new System.Drawing.Point(505, 443);
			this.btnNew1.Name = "btnNew1";
			this.btnNew1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem11.Text = "Neu";
			superToolTip11.Items.Add(toolTipTitleItem11);
			this.btnNew1.SuperTip = superToolTip11;
			this.btnNew1.TabIndex = 117;
			this.btnNew1.TabStop = false;
			this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
			// 
			// grdExternalDocuments
			// 
			this.grdExternalDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.grdExternalDocuments.Location = new System.Drawing.Point(8, 6);
			this.grdExternalDocuments.MainView = this.GridViewExternal;
			this.grdExternalDocuments.Name = "grdExternalDocuments";
			this.grdExternalDocuments.Size = new System.Drawing.Size(610, 431);
			this.grdExternalDocuments.TabIndex = 116;
			this.grdExternalDocuments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.GridViewExternal});
			this.grdExternalDocuments.DoubleClick += new System.EventHandler(this.grdExternalDocuments_DoubleClick);
			// 
			// GridViewExternal
			// 
			this.GridViewExternal.Appearance.Row.Options.UseFont = true;
			this.GridViewExternal.GridControl = this.grdExternalDocuments;
			this.GridViewExternal.Name = "GridViewExternal";
			this.GridViewExternal.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GridViewExternal.OptionsView.ShowBands = false;
			this.GridViewExternal.OptionsView.ShowGroupPanel = false;
			// 
			// gridBandExternal
			// 
			this.gridBandExternal.Name = "gridBandExternal";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// btnSend
			// 
			this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSend.Location = new System.Drawing.Point(372, 515);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem12.Text = "als Email senden";
			superToolTip12.Items.Add(toolTipTitleItem12);
			this.btnSend.SuperTip = superToolTip12;
			this.btnSend.TabIndex = 1071;
			this.btnSend.TabStop = false;
			this.btnSend.Click += new System.EventHandler(this.btnEmail_Click);
			// 
			// btnOutlookTask
			// 
			this.btnOutlookTask.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOutlookTask.Location = new System.Drawing.Point(323, 515);
			this.btnOutlookTask.Name = "btnOutlookTask";
			this.btnOutlookTask.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem13.Text = "im Outlook als Aufgabe anlegen";
			superToolTip13.Items.Add(toolTipTitleItem13);
			this.btnOutlookTask.SuperTip = superToolTip13;
			this.btnOutlookTask.TabIndex = 1072;
			this.btnOutlookTask.TabStop = false;
			this.btnOutlookTask.Click += new System.EventHandler(this.btnOutlookTask_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.Location = new System.Drawing.Point(421, 515);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem14.Text = "Datensatz drucken";
			superToolTip14.Items.Add(toolTipTitleItem14);
			this.btnPrint.SuperTip = superToolTip14;
			this.btnPrint.TabIndex = 1073;
			this.btnPrint.TabStop = false;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// contextMenuAddLinkedAppointment
			// 
			this.contextMenuAddLinkedAppointment.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.cmnAddLinkedAppointment});
			this.contextMenuAddLinkedAppointment.Name = "contextMenuAddLinkedAppointment";
			this.contextMenuAddLinkedAppointment.Size = new System.Drawing.Size(144, 26);
			// 
			// cmnAddLinkedAppointment
			// 
			this.cmnAddLinkedAppointment.Name = "cmnAddLinkedAppointment";
			this.cmnAddLinkedAppointment.Size = new System.Drawing.Size(143, 22);
			this.cmnAddLinkedAppointment.Text = "neuer Termin";
			this.cmnAddLinkedAppointment.Click += new System.EventHandler(this.cmnAddLinkedAppointment_Click);
			// 
			// frmAdressHistory
			// 
			this.ClientSize = new System.Drawing.Size(638, 561);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnOutlookTask);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.pchkIsCompletelyProcessed);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Name = "frmAdressHistory";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Aktivitäten";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAdressHistory_FormClosing);
			this.Load += new System.EventHandler(this.frmAdressHistory_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAdressHistory_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAdressHistory_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbEndsTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbBeginsTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pteDatEnd.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pteDatEnd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pteDatBegin.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pteDatBegin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSubject.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAppointment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdCompany.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdDoc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlReferTo)).EndInit();
			this.groupControlReferTo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pcmbReferToIdDocType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSubjectAppointment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pchkIsCompletelyProcessed.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.TabPageGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.TabPageAttachments.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).EndInit();
			this.contextMenuAddLinkedAppointment.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
