#pragma warning disable
namespace ZenlaVik
{
    partial class frmEMails
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SDTextControl1 = new ZallaFen.Controls.IO.SDTextControl();
            this.mnuAttachment = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAttachment_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAttachment_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAttachment_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAttachment_Explorer = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlDatas = new System.Windows.Forms.Panel();
            this.ptxtBCC = new ZallaFen.Controls.IO.SDTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pcmbRecipient = new ZallaFen.Controls.IO.SDComboBox();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.mnuDoc = new DevExpress.XtraBars.BarSubItem();
            this.mnuDoc_New = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Search = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Edit = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Response = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Forward = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Copy = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Delete = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Send = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_SendCircular = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_PageSetup = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Preview = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Print = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Save = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Export = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Close = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit = new DevExpress.XtraBars.BarSubItem();
            this.mnuEdit_DocDatas = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_PosDatas = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_Appointment = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_Activity = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_Cut = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_Copy = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_Paste = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_DataFieldDelete = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_DeleteLine = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_Headers = new DevExpress.XtraBars.BarCheckItem();
            this.mnuEdit_Footers = new DevExpress.XtraBars.BarCheckItem();
            this.mnuView = new DevExpress.XtraBars.BarSubItem();
            this.mnuView_Normal = new DevExpress.XtraBars.BarCheckItem();
            this.mnuView_PageLayout = new DevExpress.XtraBars.BarCheckItem();
            this.mnuView_Html = new DevExpress.XtraBars.BarCheckItem();
            this.mnuInsert = new DevExpress.XtraBars.BarSubItem();
            this.mnuInsert_ImageAsCharacter = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuInsert_DataField = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuInsert_DetailTable = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuInsert_Attachment = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuFormat = new DevExpress.XtraBars.BarSubItem();
            this.mnuFormat_Character = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuFormat_HTML = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Insert = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Insert_Table = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Insert_ColToTheLeft = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_insert_ColToTheRight = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Insert_RowAbove = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Insert_RowBelow = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Delete = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Delete_Table = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Delete_Column = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Delete_Rows = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Split = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Split_Above = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Split_Below = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Select = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Select_Table = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Select_Row = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Select_Cell = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Properties = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuOptions = new DevExpress.XtraBars.BarSubItem();
            this.mnuOptions_Processed = new DevExpress.XtraBars.BarCheckItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.mnuEdit_CompletelyProcessed = new DevExpress.XtraBars.BarLargeButtonItem();
            this.ptxtCC = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCC = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblFromText = new System.Windows.Forms.Label();
            this.lblSubject = new System.Windows.Forms.Label();
            this.ptxtSubject = new ZallaFen.Controls.IO.SDTextBox();
            this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
            this.lblIdAdress = new System.Windows.Forms.Label();
            this.lvwAttachments = new System.Windows.Forms.ListView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.txtControlID = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.mnuAttachment.SuspendLayout();
            this.pnlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtBCC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbRecipient.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtControlID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // SDTextControl1
            // 
            this.SDTextControl1.AdvancedErrorMessages = false;
            this.SDTextControl1.AllowUndo = true;
            this.SDTextControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SDTextControl1.AppPath = null;
            this.SDTextControl1.DetailTableEditable = false;
            this.SDTextControl1.DetailTableId = 1000;
            this.SDTextControl1.FieldsPath = "Templates\\Fields\\";
            this.SDTextControl1.FormattingPrinter = "Standard";
            this.SDTextControl1.FormType = "";
            this.SDTextControl1.HasButtonBar = true;
            this.SDTextControl1.HasHorizontalRulerBar = false;
            this.SDTextControl1.HasStatusBar = true;
            this.SDTextControl1.HasVerticalRulerBar = false;
            this.SDTextControl1.HtmlRowTemplateRaw = "";
            this.SDTextControl1.HtmlTableTemplate = "";
            this.SDTextControl1.IsModified = false;
            this.SDTextControl1.Location = new System.Drawing.Point(0, 150);
            this.SDTextControl1.Name = "SDTextControl1";
            this.SDTextControl1.PosDatas = null;
            this.SDTextControl1.RowAllowPageBreak = true;
            this.SDTextControl1.Size = new System.Drawing.Size(651, 345);
            this.SDTextControl1.SpellChecker = null;
            this.SDTextControl1.TabIndex = 6;
            this.SDTextControl1.TemplatesName = null;
            this.SDTextControl1.TemplatesPath = "Templates\\";
            this.SDTextControl1.UsedPrinter = null;
            // 
            // mnuAttachment
            // 
            this.mnuAttachment.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAttachment_Add,
            this.mnuAttachment_Save,
            this.mnuAttachment_Remove,
            this.mnuAttachment_Explorer});
            this.mnuAttachment.Name = "mnuAttachment";
            this.mnuAttachment.Size = new System.Drawing.Size(176, 92);
            // 
            // mnuAttachment_Add
            // 
            this.mnuAttachment_Add.Name = "mnuAttachment_Add";
            this.mnuAttachment_Add.Size = new System.Drawing.Size(175, 22);
            this.mnuAttachment_Add.Text = "Hinzufügen";
            this.mnuAttachment_Add.Click += new System.EventHandler(this.mnuAttachment_Add_Click);
            // 
            // mnuAttachment_Save
            // 
            this.mnuAttachment_Save.Name = "mnuAttachment_Save";
            this.mnuAttachment_Save.Size = new System.Drawing.Size(175, 22);
            this.mnuAttachment_Save.Text = "Speichern";
            this.mnuAttachment_Save.Click += new System.EventHandler(this.mnuAttachment_Save_Click);
            // 
            // mnuAttachment_Remove
            // 
            this.mnuAttachment_Remove.Name = "mnuAttachment_Remove";
            this.mnuAttachment_Remove.Size = new System.Drawing.Size(175, 22);
            this.mnuAttachment_Remove.Text = "Entfernen";
            this.mnuAttachment_Remove.Click += new System.EventHandler(this.mnuAttachment_Remove_Click);
            // 
            // mnuAttachment_Explorer
            // 
            this.mnuAttachment_Explorer.Name = "mnuAttachment_Explorer";
            this.mnuAttachment_Explorer.Size = new System.Drawing.Size(175, 22);
            this.mnuAttachment_Explorer.Text = "Dateipfad anzeigen";
            this.mnuAttachment_Explorer.Click += new System.EventHandler(this.mnuAttachment_Explorer_Click);
            // 
            // pnlDatas
            // 
            this.pnlDatas.Controls.Add(this.ptxtBCC);
            this.pnlDatas.Controls.Add(this.label1);
            this.pnlDatas.Controls.Add(this.pcmbRecipient);
            this.pnlDatas.Controls.Add(this.ptxtCC);
            this.pnlDatas.Controls.Add(this.lblCC);
            this.pnlDatas.Controls.Add(this.lblFrom);
            this.pnlDatas.Controls.Add(this.lblFromText);
            this.pnlDatas.Controls.Add(this.lblSubject);
            this.pnlDatas.Controls.Add(this.ptxtSubject);
            this.pnlDatas.Controls.Add(this.btnSearchAdress);
            this.pnlDatas.Controls.Add(this.ptxtIdAdress);
            this.pnlDatas.Controls.Add(this.lblIdAdress);
            this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatas.Location = new System.Drawing.Point(0, 24);
            this.pnlDatas.Name = "pnlDatas";
            this.pnlDatas.Size = new System.Drawing.Size(651, 120);
            this.pnlDatas.TabIndex = 800;
            // 
            // ptxtBCC
            // 
            this.ptxtBCC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtBCC.DataField = "";
            this.ptxtBCC.Location = new System.Drawing.Point(104, 51);
            this.ptxtBCC.MaxLength = 0;
            this.ptxtBCC.Name = "ptxtBCC";
            this.ptxtBCC.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtBCC.Size = new System.Drawing.Size(539, 20);
            this.ptxtBCC.TabIndex = 19;
            this.ptxtBCC.TypeCode = 0;
            this.ptxtBCC.UseParentFont = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 20);
            this.label1.TabIndex = 20;
            this.label1.Text = "Kopie an / BCC";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pcmbRecipient
            // 
            this.pcmbRecipient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbRecipient.DataField = "pcmbRecipient";
            this.pcmbRecipient.DataSource = null;
            this.pcmbRecipient.DisplayMember = "";
            this.pcmbRecipient.EditValueAsSelected = false;
            this.pcmbRecipient.Location = new System.Drawing.Point(240, 5);
            this.pcmbRecipient.MaxLength = 0;
            this.pcmbRecipient.MenuManager = this.barManager1;
            this.pcmbRecipient.Name = "pcmbRecipient";
            this.pcmbRecipient.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbRecipient.ReadOnly = false;
            this.pcmbRecipient.Size = new System.Drawing.Size(403, 20);
            this.pcmbRecipient.TabIndex = 3;
            this.pcmbRecipient.TypeCode = 0;
            this.pcmbRecipient.UseParentFont = true;
            this.pcmbRecipient.ValueMember = "";
            this.pcmbRecipient.SelectedValueChanged += new System.EventHandler(this.pcmbRecipient_SelectedValueChanged);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuDoc,
            this.mnuDoc_New,
            this.mnuDoc_Search,
            this.mnuDoc_Edit,
            this.mnuDoc_Response,
            this.mnuDoc_Copy,
            this.mnuDoc_Delete,
            this.mnuDoc_Send,
            this.mnuDoc_SendCircular,
            this.mnuDoc_PageSetup,
            this.mnuDoc_Preview,
            this.mnuDoc_Print,
            this.mnuDoc_Save,
            this.mnuDoc_Export,
            this.mnuDoc_Close,
            this.mnuView,
            this.mnuView_Normal,
            this.mnuView_PageLayout,
            this.mnuView_Html,
            this.mnuEdit,
            this.mnuEdit_DocDatas,
            this.mnuEdit_PosDatas,
            this.mnuEdit_Appointment,
            this.mnuEdit_Cut,
            this.mnuEdit_Copy,
            this.mnuEdit_Paste,
            this.mnuEdit_DataFieldDelete,
            this.mnuEdit_DeleteLine,
            this.mnuEdit_Headers,
            this.mnuEdit_Footers,
            this.mnuInsert,
            this.mnuInsert_ImageAsCharacter,
            this.mnuInsert_DataField,
            this.mnuInsert_DetailTable,
            this.mnuInsert_Attachment,
            this.mnuFormat,
            this.mnuFormat_Character,
            this.mnuFormat_HTML,
            this.mnuTable,
            this.mnuTable_Insert,
            this.mnuTable_Delete,
            this.mnuTable_Split,
            this.mnuTable_Select,
            this.mnuTable_Properties,
            this.mnuTable_Insert_Table,
            this.mnuTable_Insert_ColToTheLeft,
            this.mnuTable_insert_ColToTheRight,
            this.mnuTable_Insert_RowAbove,
            this.mnuTable_Insert_RowBelow,
            this.mnuTable_Delete_Table,
            this.mnuTable_Delete_Column,
            this.mnuTable_Delete_Rows,
            this.mnuTable_Split_Above,
            this.mnuTable_Split_Below,
            this.mnuTable_Select_Table,
            this.mnuTable_Select_Row,
            this.mnuTable_Select_Cell,
            this.mnuOptions,
            this.mnuEdit_CompletelyProcessed,
            this.mnuOptions_Processed,
            this.mnuEdit_Activity,
            this.mnuDoc_Forward});
            this.barManager1.MaxItemId = 81;
            // 
            // bar1
            // 
            this.bar1.Appearance.Options.UseFont = true;
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Main";
            // 
            // mnuDoc
            // 
            this.mnuDoc.Caption = "eMail";
            this.mnuDoc.Id = 0;
            this.mnuDoc.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_New),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Search),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Edit),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Response),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Forward),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Copy),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Delete),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Send, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_SendCircular),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_PageSetup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Preview),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Print),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Save, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Export),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Close, true)});
            this.mnuDoc.Name = "mnuDoc";
            // 
            // mnuDoc_New
            // 
            this.mnuDoc_New.Appearance.Options.UseFont = true;
            this.mnuDoc_New.Caption = "Neu";
            this.mnuDoc_New.Id = 1;
            this.mnuDoc_New.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control));
            this.mnuDoc_New.Name = "mnuDoc_New";
            this.mnuDoc_New.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_New_Click);
            // 
            // mnuDoc_Search
            // 
            this.mnuDoc_Search.Appearance.Options.UseFont = true;
            this.mnuDoc_Search.Caption = "Suchen";
            this.mnuDoc_Search.Id = 2;
            this.mnuDoc_Search.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control));
            this.mnuDoc_Search.Name = "mnuDoc_Search";
            this.mnuDoc_Search.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Search_Click);
            // 
            // mnuDoc_Edit
            // 
            this.mnuDoc_Edit.Appearance.Options.UseFont = true;
            this.mnuDoc_Edit.Caption = "Bearbeiten";
            this.mnuDoc_Edit.Id = 3;
            this.mnuDoc_Edit.Name = "mnuDoc_Edit";
            this.mnuDoc_Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Edit_Click);
            // 
            // mnuDoc_Response
            // 
            this.mnuDoc_Response.Appearance.Options.UseFont = true;
            this.mnuDoc_Response.Caption = "Antworten";
            this.mnuDoc_Response.Id = 4;
            this.mnuDoc_Response.Name = "mnuDoc_Response";
            this.mnuDoc_Response.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Response_Click);
            // 
            // mnuDoc_Forward
            // 
            this.mnuDoc_Forward.Appearance.Options.UseFont = true;
            this.mnuDoc_Forward.Caption = "Weiterleiten";
            this.mnuDoc_Forward.Id = 80;
            this.mnuDoc_Forward.Name = "mnuDoc_Forward";
            this.mnuDoc_Forward.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Forward_ItemClick);
            // 
            // mnuDoc_Copy
            // 
            this.mnuDoc_Copy.Appearance.Options.UseFont = true;
            this.mnuDoc_Copy.Caption = "Kopieren";
            this.mnuDoc_Copy.Id = 5;
            this.mnuDoc_Copy.Name = "mnuDoc_Copy";
            this.mnuDoc_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Copy_Click);
            // 
            // mnuDoc_Delete
            // 
            this.mnuDoc_Delete.Appearance.Options.UseFont = true;
            this.mnuDoc_Delete.Caption = "Löschen";
            this.mnuDoc_Delete.Id = 6;
            this.mnuDoc_Delete.Name = "mnuDoc_Delete";
            this.mnuDoc_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Delete_Click);
            // 
            // mnuDoc_Send
            // 
            this.mnuDoc_Send.Appearance.Options.UseFont = true;
            this.mnuDoc_Send.Caption = "Senden";
            this.mnuDoc_Send.Id = 7;
            this.mnuDoc_Send.Name = "mnuDoc_Send";
            this.mnuDoc_Send.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Send_Click);
            // 
            // mnuDoc_SendCircular
            // 
            this.mnuDoc_SendCircular.Appearance.Options.UseFont = true;
            this.mnuDoc_SendCircular.Caption = "Senden (an mehrere Adressen)";
            this.mnuDoc_SendCircular.Id = 8;
            this.mnuDoc_SendCircular.Name = "mnuDoc_SendCircular";
            this.mnuDoc_SendCircular.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_SendCircular_Click);
            // 
            // mnuDoc_PageSetup
            // 
            this.mnuDoc_PageSetup.Appearance.Options.UseFont = true;
            this.mnuDoc_PageSetup.Caption = "Seite einrichten";
            this.mnuDoc_PageSetup.Id = 9;
            this.mnuDoc_PageSetup.Name = "mnuDoc_PageSetup";
            this.mnuDoc_PageSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_PageSetup_Click);
            // 
            // mnuDoc_Preview
            // 
            this.mnuDoc_Preview.Appearance.Options.UseFont = true;
            this.mnuDoc_Preview.Caption = "Seitenvorschau";
            this.mnuDoc_Preview.Id = 10;
            this.mnuDoc_Preview.Name = "mnuDoc_Preview";
            this.mnuDoc_Preview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Preview_Click);
            // 
            // mnuDoc_Print
            // 
            this.mnuDoc_Print.Appearance.Options.UseFont = true;
            this.mnuDoc_Print.Caption = "Drucken";
            this.mnuDoc_Print.Id = 11;
            this.mnuDoc_Print.Name = "mnuDoc_Print";
            this.mnuDoc_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Print_Click);
            // 
            // mnuDoc_Save
            // 
            this.mnuDoc_Save.Appearance.Options.UseFont = true;
            this.mnuDoc_Save.Caption = "Speichern";
            this.mnuDoc_Save.Id = 12;
            this.mnuDoc_Save.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control));
            this.mnuDoc_Save.Name = "mnuDoc_Save";
            this.mnuDoc_Save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Save_Click);
            // 
            // mnuDoc_Export
            // 
            this.mnuDoc_Export.Appearance.Options.UseFont = true;
            this.mnuDoc_Export.Caption = "Exportieren";
            this.mnuDoc_Export.Id = 13;
            this.mnuDoc_Export.Name = "mnuDoc_Export";
            this.mnuDoc_Export.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Export_Click);
            // 
            // mnuDoc_Close
            // 
            this.mnuDoc_Close.Appearance.Options.UseFont = true;
            this.mnuDoc_Close.Caption = "Schliessen";
            this.mnuDoc_Close.Id = 14;
            this.mnuDoc_Close.Name = "mnuDoc_Close";
            this.mnuDoc_Close.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Close_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Caption = "Bearbeiten";
            this.mnuEdit.Id = 19;
            this.mnuEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuEdit_DocDatas, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_PosDatas),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Appointment),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Activity),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Cut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Copy),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Paste),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DataFieldDelete, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuEdit_DeleteLine, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Headers, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Footers)});
            this.mnuEdit.Name = "mnuEdit";
            // 
            // mnuEdit_DocDatas
            // 
            this.mnuEdit_DocDatas.Appearance.Options.UseFont = true;
            this.mnuEdit_DocDatas.Caption = "Kopfdaten";
            this.mnuEdit_DocDatas.Id = 20;
            this.mnuEdit_DocDatas.Name = "mnuEdit_DocDatas";
            // 
            // mnuEdit_PosDatas
            // 
            this.mnuEdit_PosDatas.Appearance.Options.UseFont = true;
            this.mnuEdit_PosDatas.Caption = "Position";
            this.mnuEdit_PosDatas.Id = 21;
            this.mnuEdit_PosDatas.Name = "mnuEdit_PosDatas";
            // 
            // mnuEdit_Appointment
            // 
            this.mnuEdit_Appointment.Appearance.Options.UseFont = true;
            this.mnuEdit_Appointment.Caption = "Termin";
            this.mnuEdit_Appointment.Id = 22;
            this.mnuEdit_Appointment.Name = "mnuEdit_Appointment";
            this.mnuEdit_Appointment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Appointment_Click);
            // 
            // mnuEdit_Activity
            // 
            this.mnuEdit_Activity.Appearance.Options.UseFont = true;
            this.mnuEdit_Activity.Caption = "Aktivität";
            this.mnuEdit_Activity.Id = 79;
            this.mnuEdit_Activity.Name = "mnuEdit_Activity";
            this.mnuEdit_Activity.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Activity_ItemClick);
            // 
            // mnuEdit_Cut
            // 
            this.mnuEdit_Cut.Appearance.Options.UseFont = true;
            this.mnuEdit_Cut.Caption = "Ausschneiden";
            this.mnuEdit_Cut.Id = 23;
            this.mnuEdit_Cut.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control));
            this.mnuEdit_Cut.Name = "mnuEdit_Cut";
            this.mnuEdit_Cut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Cut_Click);
            // 
            // mnuEdit_Copy
            // 
            this.mnuEdit_Copy.Appearance.Options.UseFont = true;
            this.mnuEdit_Copy.Caption = "Kopieren";
            this.mnuEdit_Copy.Id = 24;
            this.mnuEdit_Copy.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control));
            this.mnuEdit_Copy.Name = "mnuEdit_Copy";
            this.mnuEdit_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Copy_Click);
            // 
            // mnuEdit_Paste
            // 
            this.mnuEdit_Paste.Appearance.Options.UseFont = true;
            this.mnuEdit_Paste.Caption = "Einfügen";
            this.mnuEdit_Paste.Id = 25;
            this.mnuEdit_Paste.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control));
            this.mnuEdit_Paste.Name = "mnuEdit_Paste";
            this.mnuEdit_Paste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Paste_Click);
            // 
            // mnuEdit_DataFieldDelete
            // 
            this.mnuEdit_DataFieldDelete.Appearance.Options.UseFont = true;
            this.mnuEdit_DataFieldDelete.Caption = "Datenfeld entfernen";
            this.mnuEdit_DataFieldDelete.Id = 26;
            this.mnuEdit_DataFieldDelete.Name = "mnuEdit_DataFieldDelete";
            this.mnuEdit_DataFieldDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DataFieldDelete_Click);
            // 
            // mnuEdit_DeleteLine
            // 
            this.mnuEdit_DeleteLine.Appearance.Options.UseFont = true;
            this.mnuEdit_DeleteLine.Caption = "Position löschen";
            this.mnuEdit_DeleteLine.Id = 27;
            this.mnuEdit_DeleteLine.Name = "mnuEdit_DeleteLine";
            // 
            // mnuEdit_Headers
            // 
            this.mnuEdit_Headers.Appearance.Options.UseFont = true;
            this.mnuEdit_Headers.Caption = "Kopfzeile";
            this.mnuEdit_Headers.Id = 28;
            this.mnuEdit_Headers.Name = "mnuEdit_Headers";
            this.mnuEdit_Headers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Headers_Click);
            // 
            // mnuEdit_Footers
            // 
            this.mnuEdit_Footers.Appearance.Options.UseFont = true;
            this.mnuEdit_Footers.Caption = "Fusszeile";
            this.mnuEdit_Footers.Id = 29;
            this.mnuEdit_Footers.Name = "mnuEdit_Footers";
            this.mnuEdit_Footers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Footers_Click);
            // 
            // mnuView
            // 
            this.mnuView.Appearance.Options.UseFont = true;
            this.mnuView.Caption = "Ansicht";
            this.mnuView.Id = 15;
            this.mnuView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Normal),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuView_PageLayout, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_Html)});
            this.mnuView.Name = "mnuView";
            // 
            // mnuView_Normal
            // 
            this.mnuView_Normal.Appearance.Options.UseFont = true;
            this.mnuView_Normal.Caption = "Normal";
            this.mnuView_Normal.Id = 16;
            this.mnuView_Normal.Name = "mnuView_Normal";
            this.mnuView_Normal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Normal_ItemClick);
            // 
            // mnuView_PageLayout
            // 
            this.mnuView_PageLayout.Appearance.Options.UseFont = true;
            this.mnuView_PageLayout.Caption = "Seitenlayout";
            this.mnuView_PageLayout.Id = 17;
            this.mnuView_PageLayout.Name = "mnuView_PageLayout";
            // 
            // mnuView_Html
            // 
            this.mnuView_Html.Appearance.Options.UseFont = true;
            this.mnuView_Html.Caption = "HTML Ansicht";
            this.mnuView_Html.Checked = true;
            this.mnuView_Html.Id = 18;
            this.mnuView_Html.Name = "mnuView_Html";
            this.mnuView_Html.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_Html_Click);
            // 
            // mnuInsert
            // 
            this.mnuInsert.Appearance.Options.UseFont = true;
            this.mnuInsert.Caption = "Einfügen";
            this.mnuInsert.Id = 30;
            this.mnuInsert.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_ImageAsCharacter),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_DataField, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuInsert_DetailTable, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_Attachment, true)});
            this.mnuInsert.Name = "mnuInsert";
            this.mnuInsert.Popup += new System.EventHandler(this.mnuInsert_Popup);
            // 
            // mnuInsert_ImageAsCharacter
            // 
            this.mnuInsert_ImageAsCharacter.Appearance.Options.UseFont = true;
            this.mnuInsert_ImageAsCharacter.Caption = "Grafik";
            this.mnuInsert_ImageAsCharacter.Id = 31;
            this.mnuInsert_ImageAsCharacter.Name = "mnuInsert_ImageAsCharacter";
            this.mnuInsert_ImageAsCharacter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_ImageAsCharacter_ItemClick);
            // 
            // mnuInsert_DataField
            // 
            this.mnuInsert_DataField.Appearance.Options.UseFont = true;
            this.mnuInsert_DataField.Caption = "Datenfeld";
            this.mnuInsert_DataField.Id = 32;
            this.mnuInsert_DataField.Name = "mnuInsert_DataField";
            this.mnuInsert_DataField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_DataField_Click);
            // 
            // mnuInsert_DetailTable
            // 
            this.mnuInsert_DetailTable.Appearance.Options.UseFont = true;
            this.mnuInsert_DetailTable.Caption = "Detailtabelle";
            this.mnuInsert_DetailTable.Id = 33;
            this.mnuInsert_DetailTable.Name = "mnuInsert_DetailTable";
            // 
            // mnuInsert_Attachment
            // 
            this.mnuInsert_Attachment.Appearance.Options.UseFont = true;
            this.mnuInsert_Attachment.Caption = "Dateianhang";
            this.mnuInsert_Attachment.Id = 34;
            this.mnuInsert_Attachment.Name = "mnuInsert_Attachment";
            this.mnuInsert_Attachment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_Attachment_Click);
            // 
            // mnuFormat
            // 
            this.mnuFormat.Appearance.Options.UseFont = true;
            this.mnuFormat.Caption = "Format";
            this.mnuFormat.Id = 35;
            this.mnuFormat.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat_Character),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat_HTML)});
            this.mnuFormat.Name = "mnuFormat";
            this.mnuFormat.Popup += new System.EventHandler(this.mnuFormat_Popup);
            // 
            // mnuFormat_Character
            // 
            this.mnuFormat_Character.Appearance.Options.UseFont = true;
            this.mnuFormat_Character.Caption = "Zeichen";
            this.mnuFormat_Character.Id = 36;
            this.mnuFormat_Character.Name = "mnuFormat_Character";
            this.mnuFormat_Character.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_Character_Click);
            // 
            // mnuFormat_HTML
            // 
            this.mnuFormat_HTML.Appearance.Options.UseFont = true;
            this.mnuFormat_HTML.Caption = "HTML";
            this.mnuFormat_HTML.Id = 37;
            this.mnuFormat_HTML.Name = "mnuFormat_HTML";
            this.mnuFormat_HTML.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // mnuTable
            // 
            this.mnuTable.Appearance.Options.UseFont = true;
            this.mnuTable.Caption = "Tabelle";
            this.mnuTable.Id = 38;
            this.mnuTable.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Properties)});
            this.mnuTable.Name = "mnuTable";
            // 
            // mnuTable_Insert
            // 
            this.mnuTable_Insert.Appearance.Options.UseFont = true;
            this.mnuTable_Insert.Caption = "Einfügen";
            this.mnuTable_Insert.Id = 60;
            this.mnuTable_Insert.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_Table),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_ColToTheLeft, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_insert_ColToTheRight),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_RowAbove, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_RowBelow)});
            this.mnuTable_Insert.Name = "mnuTable_Insert";
            // 
            // mnuTable_Insert_Table
            // 
            this.mnuTable_Insert_Table.Appearance.Options.UseFont = true;
            this.mnuTable_Insert_Table.Caption = "Tabelle";
            this.mnuTable_Insert_Table.Id = 64;
            this.mnuTable_Insert_Table.Name = "mnuTable_Insert_Table";
            this.mnuTable_Insert_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_Table_Click);
            // 
            // mnuTable_Insert_ColToTheLeft
            // 
            this.mnuTable_Insert_ColToTheLeft.Appearance.Options.UseFont = true;
            this.mnuTable_Insert_ColToTheLeft.Caption = "Spalte links";
            this.mnuTable_Insert_ColToTheLeft.Id = 65;
            this.mnuTable_Insert_ColToTheLeft.Name = "mnuTable_Insert_ColToTheLeft";
            this.mnuTable_Insert_ColToTheLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_ColToTheLeft_Click);
            // 
            // mnuTable_insert_ColToTheRight
            // 
            this.mnuTable_insert_ColToTheRight.Appearance.Options.UseFont = true;
            this.mnuTable_insert_ColToTheRight.Caption = "Spalte rechts";
            this.mnuTable_insert_ColToTheRight.Id = 66;
            this.mnuTable_insert_ColToTheRight.Name = "mnuTable_insert_ColToTheRight";
            this.mnuTable_insert_ColToTheRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_insert_ColToTheRight_Click);
            // 
            // mnuTable_Insert_RowAbove
            // 
            this.mnuTable_Insert_RowAbove.Appearance.Options.UseFont = true;
            this.mnuTable_Insert_RowAbove.Caption = "Zeile oben";
            this.mnuTable_Insert_RowAbove.Id = 67;
            this.mnuTable_Insert_RowAbove.Name = "mnuTable_Insert_RowAbove";
            this.mnuTable_Insert_RowAbove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_RowAbove_Click);
            // 
            // mnuTable_Insert_RowBelow
            // 
            this.mnuTable_Insert_RowBelow.Appearance.Options.UseFont = true;
            this.mnuTable_Insert_RowBelow.Caption = "Zeile unten";
            this.mnuTable_Insert_RowBelow.Id = 68;
            this.mnuTable_Insert_RowBelow.Name = "mnuTable_Insert_RowBelow";
            this.mnuTable_Insert_RowBelow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_RowBelow_Click);
            // 
            // mnuTable_Delete
            // 
            this.mnuTable_Delete.Appearance.Options.UseFont = true;
            this.mnuTable_Delete.Caption = "Löschen";
            this.mnuTable_Delete.Id = 61;
            this.mnuTable_Delete.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Table),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Column),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Rows)});
            this.mnuTable_Delete.Name = "mnuTable_Delete";
            // 
            // mnuTable_Delete_Table
            // 
            this.mnuTable_Delete_Table.Appearance.Options.UseFont = true;
            this.mnuTable_Delete_Table.Caption = "Tabelle";
            this.mnuTable_Delete_Table.Id = 69;
            this.mnuTable_Delete_Table.Name = "mnuTable_Delete_Table";
            this.mnuTable_Delete_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Table_Click);
            // 
            // mnuTable_Delete_Column
            // 
            this.mnuTable_Delete_Column.Appearance.Options.UseFont = true;
            this.mnuTable_Delete_Column.Caption = "Spalte";
            this.mnuTable_Delete_Column.Id = 70;
            this.mnuTable_Delete_Column.Name = "mnuTable_Delete_Column";
            this.mnuTable_Delete_Column.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Column_Click);
            // 
            // mnuTable_Delete_Rows
            // 
            this.mnuTable_Delete_Rows.Appearance.Options.UseFont = true;
            this.mnuTable_Delete_Rows.Caption = "Zeile";
            this.mnuTable_Delete_Rows.Id = 71;
            this.mnuTable_Delete_Rows.Name = "mnuTable_Delete_Rows";
            this.mnuTable_Delete_Rows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Rows_Click);
            // 
            // mnuTable_Split
            // 
            this.mnuTable_Split.Appearance.Options.UseFont = true;
            this.mnuTable_Split.Caption = "Trennen";
            this.mnuTable_Split.Id = 62;
            this.mnuTable_Split.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split_Above),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split_Below)});
            this.mnuTable_Split.Name = "mnuTable_Split";
            // 
            // mnuTable_Split_Above
            // 
            this.mnuTable_Split_Above.Appearance.Options.UseFont = true;
            this.mnuTable_Split_Above.Caption = "Oberhalb";
            this.mnuTable_Split_Above.Id = 72;
            this.mnuTable_Split_Above.Name = "mnuTable_Split_Above";
            this.mnuTable_Split_Above.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Split_Above_Click);
            // 
            // mnuTable_Split_Below
            // 
            this.mnuTable_Split_Below.Appearance.Options.UseFont = true;
            this.mnuTable_Split_Below.Caption = "Unterhalb";
            this.mnuTable_Split_Below.Id = 73;
            this.mnuTable_Split_Below.Name = "mnuTable_Split_Below";
            this.mnuTable_Split_Below.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Split_Below_Click);
            // 
            // mnuTable_Select
            // 
            this.mnuTable_Select.Appearance.Options.UseFont = true;
            this.mnuTable_Select.Caption = "Auswählen";
            this.mnuTable_Select.Id = 63;
            this.mnuTable_Select.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Table),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Row),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Cell)});
            this.mnuTable_Select.Name = "mnuTable_Select";
            // 
            // mnuTable_Select_Table
            // 
            this.mnuTable_Select_Table.Appearance.Options.UseFont = true;
            this.mnuTable_Select_Table.Caption = "Tabelle";
            this.mnuTable_Select_Table.Id = 74;
            this.mnuTable_Select_Table.Name = "mnuTable_Select_Table";
            this.mnuTable_Select_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Table_Click);
            // 
            // mnuTable_Select_Row
            // 
            this.mnuTable_Select_Row.Appearance.Options.UseFont = true;
            this.mnuTable_Select_Row.Caption = "Zeile";
            this.mnuTable_Select_Row.Id = 75;
            this.mnuTable_Select_Row.Name = "mnuTable_Select_Row";
            this.mnuTable_Select_Row.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Row_Click);
            // 
            // mnuTable_Select_Cell
            // 
            this.mnuTable_Select_Cell.Appearance.Options.UseFont = true;
            this.mnuTable_Select_Cell.Caption = "Zelle";
            this.mnuTable_Select_Cell.Id = 76;
            this.mnuTable_Select_Cell.Name = "mnuTable_Select_Cell";
            this.mnuTable_Select_Cell.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Cell_Click);
            // 
            // mnuTable_Properties
            // 
            this.mnuTable_Properties.Appearance.Options.UseFont = true;
            this.mnuTable_Properties.Caption = "Eigenschaften";
            this.mnuTable_Properties.Id = 85;
            this.mnuTable_Properties.Name = "mnuTable_Properties";
            this.mnuTable_Properties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Properties_Click);
            // 
            // mnuOptions
            // 
            this.mnuOptions.Appearance.Options.UseFont = true;
            this.mnuOptions.Caption = "Einstellungen";
            this.mnuOptions.Id = 39;
            this.mnuOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOptions_Processed)});
            this.mnuOptions.Name = "mnuOptions";
            // 
            // mnuOptions_Processed
            // 
            this.mnuOptions_Processed.Appearance.Options.UseFont = true;
            this.mnuOptions_Processed.Caption = "erledigt";
            this.mnuOptions_Processed.Id = 78;
            this.mnuOptions_Processed.Name = "mnuOptions_Processed";
            this.mnuOptions_Processed.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOptions_Processed_CheckedChanged);
            // 
            // mnuEdit_CompletelyProcessed
            // 
            this.mnuEdit_CompletelyProcessed.Appearance.Options.UseFont = true;
            this.mnuEdit_CompletelyProcessed.Caption = "als erledigt kennzeichnen";
            this.mnuEdit_CompletelyProcessed.Id = 77;
            this.mnuEdit_CompletelyProcessed.Name = "mnuEdit_CompletelyProcessed";
            // 
            // ptxtCC
            // 
            this.ptxtCC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtCC.DataField = "";
            this.ptxtCC.Location = new System.Drawing.Point(104, 28);
            this.ptxtCC.MaxLength = 0;
            this.ptxtCC.Name = "ptxtCC";
            this.ptxtCC.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCC.Size = new System.Drawing.Size(539, 20);
            this.ptxtCC.TabIndex = 4;
            this.ptxtCC.TypeCode = 0;
            this.ptxtCC.UseParentFont = true;
            // 
            // lblCC
            // 
            this.lblCC.Location = new System.Drawing.Point(8, 27);
            this.lblCC.Name = "lblCC";
            this.lblCC.Size = new System.Drawing.Size(96, 20);
            this.lblCC.TabIndex = 18;
            this.lblCC.Text = "Kopie an / CC";
            this.lblCC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFrom
            // 
            this.lblFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFrom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFrom.Location = new System.Drawing.Point(104, 97);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(539, 18);
            this.lblFrom.TabIndex = 5;
            // 
            // lblFromText
            // 
            this.lblFromText.Location = new System.Drawing.Point(8, 97);
            this.lblFromText.Name = "lblFromText";
            this.lblFromText.Size = new System.Drawing.Size(96, 18);
            this.lblFromText.TabIndex = 16;
            this.lblFromText.Text = "Absender";
            this.lblFromText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(8, 73);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(96, 20);
            this.lblSubject.TabIndex = 15;
            this.lblSubject.Text = "Betreff";
            this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtSubject
            // 
            this.ptxtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSubject.DataField = "";
            this.ptxtSubject.Location = new System.Drawing.Point(104, 74);
            this.ptxtSubject.MaxLength = 0;
            this.ptxtSubject.Name = "ptxtSubject";
            this.ptxtSubject.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSubject.Size = new System.Drawing.Size(539, 20);
            this.ptxtSubject.TabIndex = 5;
            this.ptxtSubject.TypeCode = 0;
            this.ptxtSubject.UseParentFont = true;
            // 
            // btnSearchAdress
            // 
            this.btnSearchAdress.Location = new System.Drawing.Point(210, 5);
            this.btnSearchAdress.Name = "btnSearchAdress";
            this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem1.Text = "Adresse suchen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnSearchAdress.SuperTip = superToolTip1;
            this.btnSearchAdress.TabIndex = 2;
            this.btnSearchAdress.TabStop = false;
            this.btnSearchAdress.Text = "...";
            this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
            // 
            // ptxtIdAdress
            // 
            this.ptxtIdAdress.DataField = "IdAdress";
            this.ptxtIdAdress.Location = new System.Drawing.Point(104, 5);
            this.ptxtIdAdress.MaxLength = 0;
            this.ptxtIdAdress.Name = "ptxtIdAdress";
            this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdAdress.Size = new System.Drawing.Size(104, 20);
            this.ptxtIdAdress.TabIndex = 1;
            this.ptxtIdAdress.TypeCode = 0;
            this.ptxtIdAdress.UseParentFont = true;
            this.ptxtIdAdress.TextChanged += new System.EventHandler(this.ptxtIdAdress_TextChanged);
            this.ptxtIdAdress.Leave += new System.EventHandler(this.ptxtIdAdress_Leave);
            // 
            // lblIdAdress
            // 
            this.lblIdAdress.Location = new System.Drawing.Point(8, 5);
            this.lblIdAdress.Name = "lblIdAdress";
            this.lblIdAdress.Size = new System.Drawing.Size(96, 20);
            this.lblIdAdress.TabIndex = 10;
            this.lblIdAdress.Text = "Empfänger";
            this.lblIdAdress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lvwAttachments
            // 
            this.lvwAttachments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwAttachments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvwAttachments.ContextMenuStrip = this.mnuAttachment;
            this.lvwAttachments.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwAttachments.HideSelection = false;
            this.lvwAttachments.Location = new System.Drawing.Point(0, 495);
            this.lvwAttachments.MultiSelect = false;
            this.lvwAttachments.Name = "lvwAttachments";
            this.lvwAttachments.Size = new System.Drawing.Size(651, 55);
            this.lvwAttachments.TabIndex = 7;
            this.lvwAttachments.TabStop = false;
            this.lvwAttachments.UseCompatibleStateImageBehavior = false;
            this.lvwAttachments.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvwAttachments_MouseDoubleClick);
            // 
            // btnSend
            // 
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSend.Location = new System.Drawing.Point(334, 561);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Senden/Empfangen";
            superToolTip3.Items.Add(toolTipTitleItem2);
            this.btnSend.SuperTip = superToolTip3;
            this.btnSend.TabIndex = 856;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Location = new System.Drawing.Point(380, 561);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Löschen";
            superToolTip5.Items.Add(toolTipTitleItem4);
            this.btnDelete.SuperTip = superToolTip5;
            this.btnDelete.TabIndex = 855;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // txtControlID
            // 
            this.txtControlID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtControlID.DataField = "";
            this.txtControlID.Location = new System.Drawing.Point(83, 558);
            this.txtControlID.MaxLength = 0;
            this.txtControlID.Name = "txtControlID";
            this.txtControlID.Properties.NullValuePromptAlwaysVisible = false;
            this.txtControlID.Size = new System.Drawing.Size(11, 20);
            this.txtControlID.TabIndex = 854;
            this.txtControlID.TypeCode = 0;
            this.txtControlID.UseParentFont = true;
            this.txtControlID.Visible = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 561);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 13);
            this.labelControl1.TabIndex = 853;
            this.labelControl1.Text = "Suchbegriff";
            // 
            // txtSuchfeld
            // 
            this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point(9, 579);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(90, 20);
            this.txtSuchfeld.TabIndex = 1;
            this.txtSuchfeld.TypeCode = 0;
            this.txtSuchfeld.UseParentFont = true;
            this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(559, 561);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Übernehmen";
            superToolTip7.Items.Add(toolTipTitleItem6);
            this.btnCheck.SuperTip = superToolTip7;
            this.btnCheck.TabIndex = 852;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.Location = new System.Drawing.Point(196, 561);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "nächster Datensatz";
            superToolTip9.Items.Add(toolTipTitleItem8);
            this.btnNext.SuperTip = superToolTip9;
            this.btnNext.TabIndex = 851;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrevious.Location = new System.Drawing.Point(104, 561);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "vorheriger Datensatz";
            superToolTip11.Items.Add(toolTipTitleItem10);
            this.btnPrevious.SuperTip = superToolTip11;
            this.btnPrevious.TabIndex = 850;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew.Location = new System.Drawing.Point(242, 561);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem12.Text = "Neu";
            superToolTip13.Items.Add(toolTipTitleItem12);
            this.btnNew.SuperTip = superToolTip13;
            this.btnNew.TabIndex = 849;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSearch.Location = new System.Drawing.Point(150, 561);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem14.Text = "Suchen";
            superToolTip15.Items.Add(toolTipTitleItem14);
            this.btnSearch.SuperTip = superToolTip15;
            this.btnSearch.TabIndex = 845;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(288, 561);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem16.Text = "Bearbeiten";
            superToolTip17.Items.Add(toolTipTitleItem16);
            this.btnEdit.SuperTip = superToolTip17;
            this.btnEdit.TabIndex = 848;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(605, 561);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem18.Text = "Abbrechen";
            superToolTip19.Items.Add(toolTipTitleItem18);
            this.btnCancel.SuperTip = superToolTip19;
            this.btnCancel.TabIndex = 846;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmEMails
            // 
            this.ClientSize = new System.Drawing.Size(651, 607);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.txtControlID);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSuchfeld);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lvwAttachments);
            this.Controls.Add(this.pnlDatas);
            this.Controls.Add(this.SDTextControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "frmEMails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmEMails_Closing);
            this.Load += new System.EventHandler(this.frmEMails_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmEMails_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEMails_KeyDown);
            this.mnuAttachment.ResumeLayout(false);
            this.pnlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtBCC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbRecipient.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtControlID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
