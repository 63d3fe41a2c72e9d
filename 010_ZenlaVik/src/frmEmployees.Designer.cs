using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;

namespace ZenlaVik
{
    // Stammdaten - Mitarbeiter
    public partial class frmEmployees : DevExpress.XtraEditors.XtraForm
    {
        #region ------------ Component-Designer Bereich ------------

        // [ Component-Designer Bereich ]

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlDatas = new System.Windows.Forms.Panel();
            this.pcmbCity = new ZallaFen.Controls.IO.SDComboBox();
            this.ptxtId = new ZallaFen.Controls.IO.SDTextBox();
            this.pcbiIdCountry = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblId = new System.Windows.Forms.Label();
            this.lblIdCountry = new System.Windows.Forms.Label();
            this.ptxtSurname = new ZallaFen.Controls.IO.SDTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSurname = new System.Windows.Forms.Label();
            this.ptxtForename = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtStreet = new ZallaFen.Controls.IO.SDTextBox();
            this.lblForename = new System.Windows.Forms.Label();
            this.ptxtZip = new ZallaFen.Controls.IO.SDTextBox();
            this.lblZipCity = new System.Windows.Forms.Label();
            this.lblStreeet = new System.Windows.Forms.Label();
            this.ptxtShortcut = new ZallaFen.Controls.IO.SDTextBox();
            this.lblShortcut = new System.Windows.Forms.Label();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.TabPageDatas = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.groupControlCommunication = new DevExpress.XtraEditors.GroupControl();
            this.pchkInActive = new ZallaFen.Controls.IO.SDCheckBox();
            this.lblMustFill = new DevExpress.XtraEditors.LabelControl();
            this.ptxtPhonePrivate = new ZallaFen.Controls.IO.SDTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ptxtSender = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxteMailPrivat = new ZallaFen.Controls.IO.SDTextBox();
            this.lblPhoneBusiness = new System.Windows.Forms.Label();
            this.ptxteMailBusiness = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtPhoneBusiness = new ZallaFen.Controls.IO.SDTextBox();
            this.lbleMailPrivat = new System.Windows.Forms.Label();
            this.lblPhonePrivate = new System.Windows.Forms.Label();
            this.ptxtCellPhonePrivat = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCellPhonePrivat = new System.Windows.Forms.Label();
            this.lbleMailBusiness = new System.Windows.Forms.Label();
            this.ptxtCellPhoneBusiness = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCellPhoneBusiness = new System.Windows.Forms.Label();
            this.groupControlPersonal = new DevExpress.XtraEditors.GroupControl();
            this.TabPageNotices = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ptxtNotice = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.TabPageEmail = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.pchkShowPrivacyRequest = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkShowToday = new ZallaFen.Controls.IO.SDCheckBox();
            this.ptxtPassword = new ZallaFen.Controls.IO.SDTextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.groupControlEmail = new DevExpress.XtraEditors.GroupControl();
            this.lblPOP3ServerLogin = new System.Windows.Forms.Label();
            this.ptxtPOP3ServerLogin = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtPOP3Password = new ZallaFen.Controls.IO.SDTextBox();
            this.lblPOP3Password = new System.Windows.Forms.Label();
            this.TabPageEntry = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.groupOthers = new DevExpress.XtraEditors.GroupControl();
            this.pdatBirthday = new ZallaFen.Controls.SDDateTimePicker();
            this.ptxtSocialInsuranceNumber = new ZallaFen.Controls.IO.SDTextBox();
            this.lblSocialInsuranceNumber = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupControlBank = new DevExpress.XtraEditors.GroupControl();
            this.ptxtBankname = new ZallaFen.Controls.IO.SDTextBox();
            this.btnCheckIban = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtAccountingNumber = new ZallaFen.Controls.IO.SDTextBox();
            this.lablAccountingNumber = new System.Windows.Forms.Label();
            this.ptxtBanknumber = new ZallaFen.Controls.IO.SDTextBox();
            this.lblBanknumber = new System.Windows.Forms.Label();
            this.lblBankname = new System.Windows.Forms.Label();
            this.groupControlInternal = new DevExpress.XtraEditors.GroupControl();
            this.pdatDateOfDischarge = new ZallaFen.Controls.SDDateTimePicker();
            this.pdatDateOfEntrance = new ZallaFen.Controls.SDDateTimePicker();
            this.pcbiIdDepartment = new ZallaFen.Controls.IO.SDCombiBox();
            this.ptxtCostingPerHour = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblCostingPerHour = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ptxtLocation = new ZallaFen.Controls.IO.SDTextBox();
            this.lblDateOfEntrance = new System.Windows.Forms.Label();
            this.lblDateOfDischarge = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TabPagePictures = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.psPictureBox1 = new ZallaFen.Controls.SDPictureBox();
            this.lblPicturePath = new System.Windows.Forms.Label();
            this.chkFitToPicture = new DevExpress.XtraEditors.CheckEdit();
            this.cmdPreviousPicture = new DevExpress.XtraEditors.SimpleButton();
            this.lblPictureIndex = new System.Windows.Forms.Label();
            this.lblPictureDescription = new System.Windows.Forms.Label();
            this.cmdRemovePicture = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtPictureDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.cmdAddPicture = new DevExpress.XtraEditors.SimpleButton();
            this.cmdSavePicture = new DevExpress.XtraEditors.SimpleButton();
            this.cmdNextPicture = new DevExpress.XtraEditors.SimpleButton();
            this.TabPageExternalDocuments = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.btnScanner = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
            this.grdExternalDocuments = new DevExpress.XtraGrid.GridControl();
            this.GridViewExternal = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.TabPagePrivacy = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.grpPrivacyPermission = new DevExpress.XtraEditors.GroupControl();
            this.lvwPrivacyPermission = new ZallaFen.Controls.IO.SDCheckedListBoxControl();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gridBandExternal = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.popupMenuAdditionalFunctions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barItemImport = new DevExpress.XtraBars.BarSubItem();
            this.barItemVCardImport = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemExport = new DevExpress.XtraBars.BarSubItem();
            this.barItemVCardExport = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemQRCodeExport = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barManagerAdditionalFunctions = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnInfo = new DevExpress.XtraEditors.DropDownButton();
            this.pnlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtForename.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtStreet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtZip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtShortcut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.TabPageDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCommunication)).BeginInit();
            this.groupControlCommunication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pchkInActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPhonePrivate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxteMailPrivat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxteMailBusiness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPhoneBusiness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCellPhonePrivat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCellPhoneBusiness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPersonal)).BeginInit();
            this.groupControlPersonal.SuspendLayout();
            this.TabPageNotices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtNotice.Properties)).BeginInit();
            this.TabPageEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pchkShowPrivacyRequest.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkShowToday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlEmail)).BeginInit();
            this.groupControlEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPOP3ServerLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPOP3Password.Properties)).BeginInit();
            this.TabPageEntry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupOthers)).BeginInit();
            this.groupOthers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdatBirthday.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatBirthday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSocialInsuranceNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlBank)).BeginInit();
            this.groupControlBank.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtBankname.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAccountingNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtBanknumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInternal)).BeginInit();
            this.groupControlInternal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfDischarge.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfDischarge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfEntrance.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfEntrance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCostingPerHour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLocation.Properties)).BeginInit();
            this.TabPagePictures.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFitToPicture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPictureDescription.Properties)).BeginInit();
            this.TabPageExternalDocuments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).BeginInit();
            this.TabPagePrivacy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpPrivacyPermission)).BeginInit();
            this.grpPrivacyPermission.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvwPrivacyPermission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDatas
            // 
            this.pnlDatas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pnlDatas.Controls.Add(this.pcmbCity);
            this.pnlDatas.Controls.Add(this.ptxtId);
            this.pnlDatas.Controls.Add(this.pcbiIdCountry);
            this.pnlDatas.Controls.Add(this.lblId);
            this.pnlDatas.Controls.Add(this.lblIdCountry);
            this.pnlDatas.Controls.Add(this.ptxtSurname);
            this.pnlDatas.Controls.Add(this.label3);
            this.pnlDatas.Controls.Add(this.lblSurname);
            this.pnlDatas.Controls.Add(this.ptxtForename);
            this.pnlDatas.Controls.Add(this.ptxtStreet);
            this.pnlDatas.Controls.Add(this.lblForename);
            this.pnlDatas.Controls.Add(this.ptxtZip);
            this.pnlDatas.Controls.Add(this.lblZipCity);
            this.pnlDatas.Controls.Add(this.lblStreeet);
            this.pnlDatas.Location = new System.Drawing.Point(7, 26);
            this.pnlDatas.Name = "pnlDatas";
            this.pnlDatas.Size = new System.Drawing.Size(286, 285);
            this.pnlDatas.TabIndex = 800;
            // 
            // pcmbCity
            // 
            this.pcmbCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbCity.DataField = "City";
            this.pcmbCity.DataSource = null;
            this.pcmbCity.DisplayMember = "";
            this.pcmbCity.EditValueAsSelected = false;
            this.pcmbCity.Location = new System.Drawing.Point(61, 204);
            this.pcmbCity.MaxLength = 0;
            this.pcmbCity.Name = "pcmbCity";
            this.pcmbCity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbCity.ReadOnly = false;
            this.pcmbCity.Size = new System.Drawing.Size(215, 20);
            this.pcmbCity.TabIndex = 11;
            this.pcmbCity.TypeCode = ((sbyte)(0));
            this.pcmbCity.UseParentFont = true;
            this.pcmbCity.ValueMember = "";
            this.pcmbCity.SelectedValueChanged += new System.EventHandler(this.pcmbCity_SelectedValueChanged);
            this.pcmbCity.Popup += new System.EventHandler(this.pcmbCity_DropDown);
            this.pcmbCity.Enter += new System.EventHandler(this.pcmbCity_Enter);
            this.pcmbCity.Leave += new System.EventHandler(this.pcmbCity_Leave);
            // 
            // ptxtId
            // 
            this.ptxtId.DataField = "";
            this.ptxtId.Location = new System.Drawing.Point(4, 26);
            this.ptxtId.MaxLength = 15;
            this.ptxtId.Name = "ptxtId";
            this.ptxtId.Properties.MaxLength = 15;
            this.ptxtId.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtId.Size = new System.Drawing.Size(90, 20);
            this.ptxtId.TabIndex = 2;
            this.ptxtId.TypeCode = ((sbyte)(0));
            this.ptxtId.UseParentFont = true;
            // 
            // pcbiIdCountry
            // 
            this.pcbiIdCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbiIdCountry.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiIdCountry.Appearance.Options.UseBackColor = true;
            this.pcbiIdCountry.DataField = "IdCountry";
            this.pcbiIdCountry.DataSource = null;
            this.pcbiIdCountry.DisplayMember = "";
            this.pcbiIdCountry.Location = new System.Drawing.Point(4, 248);
            this.pcbiIdCountry.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiIdCountry.Modified = false;
            this.pcbiIdCountry.Name = "pcbiIdCountry";
            this.pcbiIdCountry.ReadOnly = false;
            this.pcbiIdCountry.Size = new System.Drawing.Size(272, 24);
            this.pcbiIdCountry.SizeCombo = ((ushort)(80));
            this.pcbiIdCountry.TabIndex = 14;
            this.pcbiIdCountry.UseParentFont = true;
            this.pcbiIdCountry.ValueMember = "";
            // 
            // lblId
            // 
            this.lblId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblId.Location = new System.Drawing.Point(5, 8);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(104, 16);
            this.lblId.TabIndex = 27;
            this.lblId.Text = "ID";
            // 
            // lblIdCountry
            // 
            this.lblIdCountry.Location = new System.Drawing.Point(5, 229);
            this.lblIdCountry.Name = "lblIdCountry";
            this.lblIdCountry.Size = new System.Drawing.Size(147, 16);
            this.lblIdCountry.TabIndex = 23;
            this.lblIdCountry.Text = "Land";
            // 
            // ptxtSurname
            // 
            this.ptxtSurname.DataField = "Surname";
            this.ptxtSurname.Location = new System.Drawing.Point(4, 114);
            this.ptxtSurname.MaxLength = 0;
            this.ptxtSurname.Name = "ptxtSurname";
            this.ptxtSurname.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSurname.Size = new System.Drawing.Size(180, 20);
            this.ptxtSurname.TabIndex = 6;
            this.ptxtSurname.TypeCode = ((sbyte)(0));
            this.ptxtSurname.UseParentFont = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(63, 185);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 16);
            this.label3.TabIndex = 123;
            this.label3.Text = "Ort";
            // 
            // lblSurname
            // 
            this.lblSurname.Location = new System.Drawing.Point(5, 94);
            this.lblSurname.Name = "lblSurname";
            this.lblSurname.Size = new System.Drawing.Size(104, 16);
            this.lblSurname.TabIndex = 12;
            this.lblSurname.Text = "Nachname";
            // 
            // ptxtForename
            // 
            this.ptxtForename.DataField = "Forename";
            this.ptxtForename.Location = new System.Drawing.Point(4, 69);
            this.ptxtForename.MaxLength = 0;
            this.ptxtForename.Name = "ptxtForename";
            this.ptxtForename.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtForename.Size = new System.Drawing.Size(180, 20);
            this.ptxtForename.TabIndex = 4;
            this.ptxtForename.TypeCode = ((sbyte)(0));
            this.ptxtForename.UseParentFont = true;
            // 
            // ptxtStreet
            // 
            this.ptxtStreet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtStreet.DataField = "Street";
            this.ptxtStreet.Location = new System.Drawing.Point(4, 160);
            this.ptxtStreet.MaxLength = 0;
            this.ptxtStreet.Name = "ptxtStreet";
            this.ptxtStreet.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtStreet.Size = new System.Drawing.Size(272, 20);
            this.ptxtStreet.TabIndex = 8;
            this.ptxtStreet.TypeCode = ((sbyte)(0));
            this.ptxtStreet.UseParentFont = true;
            // 
            // lblForename
            // 
            this.lblForename.Location = new System.Drawing.Point(5, 50);
            this.lblForename.Name = "lblForename";
            this.lblForename.Size = new System.Drawing.Size(104, 16);
            this.lblForename.TabIndex = 122;
            this.lblForename.Text = "Vorname";
            // 
            // ptxtZip
            // 
            this.ptxtZip.DataField = "Zip";
            this.ptxtZip.Location = new System.Drawing.Point(4, 204);
            this.ptxtZip.MaxLength = 0;
            this.ptxtZip.Name = "ptxtZip";
            this.ptxtZip.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtZip.Size = new System.Drawing.Size(51, 20);
            this.ptxtZip.TabIndex = 10;
            this.ptxtZip.TypeCode = ((sbyte)(0));
            this.ptxtZip.UseParentFont = true;
            this.ptxtZip.TextChanged += new System.EventHandler(this.ptxtZip_TextChanged);
            this.ptxtZip.Leave += new System.EventHandler(this.ptxtZip_Leave);
            // 
            // lblZipCity
            // 
            this.lblZipCity.Location = new System.Drawing.Point(5, 185);
            this.lblZipCity.Name = "lblZipCity";
            this.lblZipCity.Size = new System.Drawing.Size(50, 16);
            this.lblZipCity.TabIndex = 22;
            this.lblZipCity.Text = "Plz";
            // 
            // lblStreeet
            // 
            this.lblStreeet.Location = new System.Drawing.Point(5, 141);
            this.lblStreeet.Name = "lblStreeet";
            this.lblStreeet.Size = new System.Drawing.Size(187, 16);
            this.lblStreeet.TabIndex = 25;
            this.lblStreeet.Text = "Strasse";
            // 
            // ptxtShortcut
            // 
            this.ptxtShortcut.DataField = "Shortcut";
            this.ptxtShortcut.Location = new System.Drawing.Point(7, 48);
            this.ptxtShortcut.MaxLength = 0;
            this.ptxtShortcut.Name = "ptxtShortcut";
            this.ptxtShortcut.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ptxtShortcut.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtShortcut.Size = new System.Drawing.Size(153, 20);
            this.ptxtShortcut.TabIndex = 3;
            this.ptxtShortcut.TypeCode = ((sbyte)(0));
            this.ptxtShortcut.UseParentFont = true;
            this.ptxtShortcut.EditValueChanged += new System.EventHandler(this.ptxtShortcut_EditValueChanged);
            // 
            // lblShortcut
            // 
            this.lblShortcut.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShortcut.Location = new System.Drawing.Point(7, 28);
            this.lblShortcut.Name = "lblShortcut";
            this.lblShortcut.Size = new System.Drawing.Size(194, 17);
            this.lblShortcut.TabIndex = 14;
            this.lblShortcut.Text = "Kürzel/Login (*)";
            this.lblShortcut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.xtraTabControl1.Size = new System.Drawing.Size(618, 359);
            this.xtraTabControl1.TabIndex = 2;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabPageDatas,
            this.TabPageNotices,
            this.TabPageEmail,
            this.TabPageEntry,
            this.TabPagePictures,
            this.TabPageExternalDocuments,
            this.TabPagePrivacy});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabControlMain_SelectedPageChanged);
            // 
            // TabPageDatas
            // 
            this.TabPageDatas.Controls.Add(this.panelControl2);
            this.TabPageDatas.Name = "TabPageDatas";
            this.TabPageDatas.Size = new System.Drawing.Size(611, 330);
            this.TabPageDatas.Text = "Stammdaten";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.groupControlCommunication);
            this.panelControl2.Controls.Add(this.groupControlPersonal);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(611, 330);
            this.panelControl2.TabIndex = 80;
            // 
            // groupControlCommunication
            // 
            this.groupControlCommunication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlCommunication.AppearanceCaption.Options.UseFont = true;
            this.groupControlCommunication.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlCommunication.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlCommunication.Controls.Add(this.pchkInActive);
            this.groupControlCommunication.Controls.Add(this.lblMustFill);
            this.groupControlCommunication.Controls.Add(this.ptxtPhonePrivate);
            this.groupControlCommunication.Controls.Add(this.label1);
            this.groupControlCommunication.Controls.Add(this.ptxtSender);
            this.groupControlCommunication.Controls.Add(this.ptxteMailPrivat);
            this.groupControlCommunication.Controls.Add(this.lblPhoneBusiness);
            this.groupControlCommunication.Controls.Add(this.ptxteMailBusiness);
            this.groupControlCommunication.Controls.Add(this.ptxtPhoneBusiness);
            this.groupControlCommunication.Controls.Add(this.lbleMailPrivat);
            this.groupControlCommunication.Controls.Add(this.lblPhonePrivate);
            this.groupControlCommunication.Controls.Add(this.ptxtCellPhonePrivat);
            this.groupControlCommunication.Controls.Add(this.lblCellPhonePrivat);
            this.groupControlCommunication.Controls.Add(this.lbleMailBusiness);
            this.groupControlCommunication.Controls.Add(this.ptxtCellPhoneBusiness);
            this.groupControlCommunication.Controls.Add(this.lblCellPhoneBusiness);
            this.groupControlCommunication.Location = new System.Drawing.Point(311, 2);
            this.groupControlCommunication.Name = "groupControlCommunication";
            this.groupControlCommunication.Size = new System.Drawing.Size(297, 321);
            this.groupControlCommunication.TabIndex = 80;
            this.groupControlCommunication.Text = "Kommunikation";
            // 
            // pchkInActive
            // 
            this.pchkInActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pchkInActive.DataField = "InActive";
            this.pchkInActive.Location = new System.Drawing.Point(202, 295);
            this.pchkInActive.Name = "pchkInActive";
            this.pchkInActive.Properties.Caption = "  Inaktiv";
            this.pchkInActive.Size = new System.Drawing.Size(82, 19);
            this.pchkInActive.TabIndex = 76;
            this.pchkInActive.UseParentFont = true;
            // 
            // lblMustFill
            // 
            this.lblMustFill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMustFill.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblMustFill.Appearance.Options.UseFont = true;
            this.lblMustFill.Appearance.Options.UseForeColor = true;
            this.lblMustFill.Location = new System.Drawing.Point(11, 300);
            this.lblMustFill.Name = "lblMustFill";
            this.lblMustFill.Size = new System.Drawing.Size(74, 13);
            this.lblMustFill.TabIndex = 803;
            this.lblMustFill.Text = "(*) Pflichtfelder";
            // 
            // ptxtPhonePrivate
            // 
            this.ptxtPhonePrivate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtPhonePrivate.DataField = "PhonePrivate";
            this.ptxtPhonePrivate.Location = new System.Drawing.Point(151, 94);
            this.ptxtPhonePrivate.MaxLength = 0;
            this.ptxtPhonePrivate.Name = "ptxtPhonePrivate";
            this.ptxtPhonePrivate.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPhonePrivate.Size = new System.Drawing.Size(133, 20);
            this.ptxtPhonePrivate.TabIndex = 65;
            this.ptxtPhonePrivate.TypeCode = ((sbyte)(0));
            this.ptxtPhonePrivate.UseParentFont = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 16);
            this.label1.TabIndex = 78;
            this.label1.Text = "Absender";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtSender
            // 
            this.ptxtSender.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSender.DataField = "Sender";
            this.ptxtSender.Location = new System.Drawing.Point(7, 51);
            this.ptxtSender.MaxLength = 0;
            this.ptxtSender.Name = "ptxtSender";
            this.ptxtSender.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSender.Size = new System.Drawing.Size(277, 20);
            this.ptxtSender.TabIndex = 60;
            this.ptxtSender.TypeCode = ((sbyte)(0));
            this.ptxtSender.UseParentFont = true;
            // 
            // ptxteMailPrivat
            // 
            this.ptxteMailPrivat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxteMailPrivat.DataField = "eMailPrivat";
            this.ptxteMailPrivat.Location = new System.Drawing.Point(151, 185);
            this.ptxteMailPrivat.MaxLength = 0;
            this.ptxteMailPrivat.Name = "ptxteMailPrivat";
            this.ptxteMailPrivat.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxteMailPrivat.Size = new System.Drawing.Size(133, 20);
            this.ptxteMailPrivat.TabIndex = 72;
            this.ptxteMailPrivat.TypeCode = ((sbyte)(0));
            this.ptxteMailPrivat.UseParentFont = true;
            // 
            // lblPhoneBusiness
            // 
            this.lblPhoneBusiness.Location = new System.Drawing.Point(7, 74);
            this.lblPhoneBusiness.Name = "lblPhoneBusiness";
            this.lblPhoneBusiness.Size = new System.Drawing.Size(104, 16);
            this.lblPhoneBusiness.TabIndex = 76;
            this.lblPhoneBusiness.Text = "Telefon geschäftlich";
            this.lblPhoneBusiness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxteMailBusiness
            // 
            this.ptxteMailBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxteMailBusiness.DataField = "eMailBusiness";
            this.ptxteMailBusiness.Location = new System.Drawing.Point(7, 185);
            this.ptxteMailBusiness.MaxLength = 0;
            this.ptxteMailBusiness.Name = "ptxteMailBusiness";
            this.ptxteMailBusiness.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxteMailBusiness.Size = new System.Drawing.Size(133, 20);
            this.ptxteMailBusiness.TabIndex = 71;
            this.ptxteMailBusiness.TypeCode = ((sbyte)(0));
            this.ptxteMailBusiness.UseParentFont = true;
            // 
            // ptxtPhoneBusiness
            // 
            this.ptxtPhoneBusiness.DataField = "PhoneBusiness";
            this.ptxtPhoneBusiness.Location = new System.Drawing.Point(7, 94);
            this.ptxtPhoneBusiness.MaxLength = 0;
            this.ptxtPhoneBusiness.Name = "ptxtPhoneBusiness";
            this.ptxtPhoneBusiness.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPhoneBusiness.Size = new System.Drawing.Size(133, 20);
            this.ptxtPhoneBusiness.TabIndex = 63;
            this.ptxtPhoneBusiness.TypeCode = ((sbyte)(0));
            this.ptxtPhoneBusiness.UseParentFont = true;
            // 
            // lbleMailPrivat
            // 
            this.lbleMailPrivat.Location = new System.Drawing.Point(149, 166);
            this.lbleMailPrivat.Name = "lbleMailPrivat";
            this.lbleMailPrivat.Size = new System.Drawing.Size(104, 16);
            this.lbleMailPrivat.TabIndex = 76;
            this.lbleMailPrivat.Text = "eMail privat";
            this.lbleMailPrivat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPhonePrivate
            // 
            this.lblPhonePrivate.Location = new System.Drawing.Point(148, 74);
            this.lblPhonePrivate.Name = "lblPhonePrivate";
            this.lblPhonePrivate.Size = new System.Drawing.Size(104, 16);
            this.lblPhonePrivate.TabIndex = 77;
            this.lblPhonePrivate.Text = "Telefon privat";
            this.lblPhonePrivate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtCellPhonePrivat
            // 
            this.ptxtCellPhonePrivat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtCellPhonePrivat.DataField = "CellPhonePrivat";
            this.ptxtCellPhonePrivat.Location = new System.Drawing.Point(151, 139);
            this.ptxtCellPhonePrivat.MaxLength = 0;
            this.ptxtCellPhonePrivat.Name = "ptxtCellPhonePrivat";
            this.ptxtCellPhonePrivat.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCellPhonePrivat.Size = new System.Drawing.Size(133, 20);
            this.ptxtCellPhonePrivat.TabIndex = 70;
            this.ptxtCellPhonePrivat.TypeCode = ((sbyte)(0));
            this.ptxtCellPhonePrivat.UseParentFont = true;
            // 
            // lblCellPhonePrivat
            // 
            this.lblCellPhonePrivat.Location = new System.Drawing.Point(149, 120);
            this.lblCellPhonePrivat.Name = "lblCellPhonePrivat";
            this.lblCellPhonePrivat.Size = new System.Drawing.Size(104, 16);
            this.lblCellPhonePrivat.TabIndex = 74;
            this.lblCellPhonePrivat.Text = "Handy privat";
            this.lblCellPhonePrivat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbleMailBusiness
            // 
            this.lbleMailBusiness.Location = new System.Drawing.Point(8, 166);
            this.lbleMailBusiness.Name = "lbleMailBusiness";
            this.lbleMailBusiness.Size = new System.Drawing.Size(104, 16);
            this.lbleMailBusiness.TabIndex = 75;
            this.lbleMailBusiness.Text = "eMail geschäftlich";
            this.lbleMailBusiness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtCellPhoneBusiness
            // 
            this.ptxtCellPhoneBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtCellPhoneBusiness.DataField = "CellPhoneBusiness";
            this.ptxtCellPhoneBusiness.Location = new System.Drawing.Point(7, 139);
            this.ptxtCellPhoneBusiness.MaxLength = 0;
            this.ptxtCellPhoneBusiness.Name = "ptxtCellPhoneBusiness";
            this.ptxtCellPhoneBusiness.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCellPhoneBusiness.Size = new System.Drawing.Size(133, 20);
            this.ptxtCellPhoneBusiness.TabIndex = 69;
            this.ptxtCellPhoneBusiness.TypeCode = ((sbyte)(0));
            this.ptxtCellPhoneBusiness.UseParentFont = true;
            // 
            // lblCellPhoneBusiness
            // 
            this.lblCellPhoneBusiness.Location = new System.Drawing.Point(7, 120);
            this.lblCellPhoneBusiness.Name = "lblCellPhoneBusiness";
            this.lblCellPhoneBusiness.Size = new System.Drawing.Size(104, 16);
            this.lblCellPhoneBusiness.TabIndex = 73;
            this.lblCellPhoneBusiness.Text = "Handy geschäftlich";
            this.lblCellPhoneBusiness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.groupControlPersonal.Location = new System.Drawing.Point(5, 2);
            this.groupControlPersonal.Name = "groupControlPersonal";
            this.groupControlPersonal.Size = new System.Drawing.Size(300, 321);
            this.groupControlPersonal.TabIndex = 79;
            this.groupControlPersonal.Text = "Anschrift";
            // 
            // TabPageNotices
            // 
            this.TabPageNotices.Controls.Add(this.panelControl1);
            this.TabPageNotices.Name = "TabPageNotices";
            this.TabPageNotices.Size = new System.Drawing.Size(611, 330);
            this.TabPageNotices.Text = "Notizen";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.ptxtNotice);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(611, 330);
            this.panelControl1.TabIndex = 0;
            // 
            // ptxtNotice
            // 
            this.ptxtNotice.AutoScrollBar = true;
            this.ptxtNotice.DataField = "Notice";
            this.ptxtNotice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ptxtNotice.Location = new System.Drawing.Point(2, 2);
            this.ptxtNotice.MaxLength = 0;
            this.ptxtNotice.Name = "ptxtNotice";
            this.ptxtNotice.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtNotice.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtNotice.Size = new System.Drawing.Size(607, 326);
            this.ptxtNotice.TabIndex = 100;
            this.ptxtNotice.TypeCode = ((sbyte)(0));
            this.ptxtNotice.UseParentFont = true;
            // 
            // TabPageEmail
            // 
            this.TabPageEmail.Controls.Add(this.panelControl3);
            this.TabPageEmail.Name = "TabPageEmail";
            this.TabPageEmail.Size = new System.Drawing.Size(611, 330);
            this.TabPageEmail.Text = "Login/Email";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.groupControl1);
            this.panelControl3.Controls.Add(this.groupControlEmail);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(611, 330);
            this.panelControl3.TabIndex = 1037;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl1.Controls.Add(this.pchkShowPrivacyRequest);
            this.groupControl1.Controls.Add(this.pchkShowToday);
            this.groupControl1.Controls.Add(this.lblShortcut);
            this.groupControl1.Controls.Add(this.ptxtShortcut);
            this.groupControl1.Controls.Add(this.ptxtPassword);
            this.groupControl1.Controls.Add(this.lblPassword);
            this.groupControl1.Location = new System.Drawing.Point(7, 7);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(294, 316);
            this.groupControl1.TabIndex = 1038;
            this.groupControl1.Text = "Programm Login";
            // 
            // pchkShowPrivacyRequest
            // 
            this.pchkShowPrivacyRequest.DataField = "ShowPrivacyRequest";
            this.pchkShowPrivacyRequest.Location = new System.Drawing.Point(8, 156);
            this.pchkShowPrivacyRequest.Name = "pchkShowPrivacyRequest";
            this.pchkShowPrivacyRequest.Properties.Caption = " offene Auskunftsanfragen anzeigen";
            this.pchkShowPrivacyRequest.Size = new System.Drawing.Size(227, 19);
            this.pchkShowPrivacyRequest.TabIndex = 1036;
            this.pchkShowPrivacyRequest.UseParentFont = true;
            // 
            // pchkShowToday
            // 
            this.pchkShowToday.DataField = "ShowToday";
            this.pchkShowToday.Location = new System.Drawing.Point(8, 131);
            this.pchkShowToday.Name = "pchkShowToday";
            this.pchkShowToday.Properties.Caption = " Heute Fenster anzeigen";
            this.pchkShowToday.Size = new System.Drawing.Size(160, 19);
            this.pchkShowToday.TabIndex = 1035;
            this.pchkShowToday.UseParentFont = true;
            // 
            // ptxtPassword
            // 
            this.ptxtPassword.DataField = "Password";
            this.ptxtPassword.Location = new System.Drawing.Point(7, 98);
            this.ptxtPassword.MaxLength = 0;
            this.ptxtPassword.Name = "ptxtPassword";
            this.ptxtPassword.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPassword.Size = new System.Drawing.Size(153, 20);
            this.ptxtPassword.TabIndex = 1031;
            this.ptxtPassword.TypeCode = ((sbyte)(0));
            this.ptxtPassword.UseParentFont = true;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(7, 75);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(153, 20);
            this.lblPassword.TabIndex = 1034;
            this.lblPassword.Text = "Kennwort";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupControlEmail
            // 
            this.groupControlEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlEmail.AppearanceCaption.Options.UseFont = true;
            this.groupControlEmail.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlEmail.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlEmail.Controls.Add(this.lblPOP3ServerLogin);
            this.groupControlEmail.Controls.Add(this.ptxtPOP3ServerLogin);
            this.groupControlEmail.Controls.Add(this.ptxtPOP3Password);
            this.groupControlEmail.Controls.Add(this.lblPOP3Password);
            this.groupControlEmail.Location = new System.Drawing.Point(307, 7);
            this.groupControlEmail.Name = "groupControlEmail";
            this.groupControlEmail.Size = new System.Drawing.Size(297, 316);
            this.groupControlEmail.TabIndex = 1037;
            this.groupControlEmail.Text = "Email";
            // 
            // lblPOP3ServerLogin
            // 
            this.lblPOP3ServerLogin.Location = new System.Drawing.Point(7, 27);
            this.lblPOP3ServerLogin.Name = "lblPOP3ServerLogin";
            this.lblPOP3ServerLogin.Size = new System.Drawing.Size(269, 18);
            this.lblPOP3ServerLogin.TabIndex = 1035;
            this.lblPOP3ServerLogin.Text = "Loginname POP3 Server / Emailadresse";
            this.lblPOP3ServerLogin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtPOP3ServerLogin
            // 
            this.ptxtPOP3ServerLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtPOP3ServerLogin.DataField = "POP3ServerLogin";
            this.ptxtPOP3ServerLogin.Location = new System.Drawing.Point(10, 49);
            this.ptxtPOP3ServerLogin.MaxLength = 0;
            this.ptxtPOP3ServerLogin.Name = "ptxtPOP3ServerLogin";
            this.ptxtPOP3ServerLogin.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPOP3ServerLogin.Size = new System.Drawing.Size(153, 20);
            superToolTip1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipItem1.Text = "<b>Interner MailClient:</b> Loginname POP3 Server\r\n<b>WebmailClient:</b> Email" +
                "adresse";
            superToolTip1.Items.Add(toolTipItem1);
            this.ptxtPOP3ServerLogin.SuperTip = superToolTip1;
            this.ptxtPOP3ServerLogin.TabIndex = 1032;
            this.ptxtPOP3ServerLogin.TypeCode = ((sbyte)(0));
            this.ptxtPOP3ServerLogin.UseParentFont = true;
            // 
            // ptxtPOP3Password
            // 
            this.ptxtPOP3Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtPOP3Password.DataField = "POP3Password";
            this.ptxtPOP3Password.Location = new System.Drawing.Point(10, 99);
            this.ptxtPOP3Password.MaxLength = 0;
            this.ptxtPOP3Password.Name = "ptxtPOP3Password";
            this.ptxtPOP3Password.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPOP3Password.Size = new System.Drawing.Size(153, 20);
            superToolTip2.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipItem2.Text = "<b>Interner MailClient:</b>  POP3 Kennwort \r\n<b>WebmailClient:</b> Kennwort ";
            superToolTip2.Items.Add(toolTipItem2);
            this.ptxtPOP3Password.SuperTip = superToolTip2;
            this.ptxtPOP3Password.TabIndex = 1033;
            this.ptxtPOP3Password.TypeCode = ((sbyte)(0));
            this.ptxtPOP3Password.UseParentFont = true;
            // 
            // lblPOP3Password
            // 
            this.lblPOP3Password.Location = new System.Drawing.Point(7, 75);
            this.lblPOP3Password.Name = "lblPOP3Password";
            this.lblPOP3Password.Size = new System.Drawing.Size(269, 20);
            this.lblPOP3Password.TabIndex = 1036;
            this.lblPOP3Password.Text = "Kennwort POP3 Server / Kennwort";
            this.lblPOP3Password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TabPageEntry
            // 
            this.TabPageEntry.Controls.Add(this.panelControl4);
            this.TabPageEntry.Name = "TabPageEntry";
            this.TabPageEntry.Size = new System.Drawing.Size(611, 330);
            this.TabPageEntry.Text = "Wichtige Daten";
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.groupOthers);
            this.panelControl4.Controls.Add(this.groupControlBank);
            this.panelControl4.Controls.Add(this.groupControlInternal);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(611, 330);
            this.panelControl4.TabIndex = 1038;
            // 
            // groupOthers
            // 
            this.groupOthers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupOthers.AppearanceCaption.Options.UseFont = true;
            this.groupOthers.AppearanceCaption.Options.UseTextOptions = true;
            this.groupOthers.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupOthers.Controls.Add(this.pdatBirthday);
            this.groupOthers.Controls.Add(this.ptxtSocialInsuranceNumber);
            this.groupOthers.Controls.Add(this.lblSocialInsuranceNumber);
            this.groupOthers.Controls.Add(this.label6);
            this.groupOthers.Location = new System.Drawing.Point(448, 5);
            this.groupOthers.Name = "groupOthers";
            this.groupOthers.Size = new System.Drawing.Size(157, 320);
            this.groupOthers.TabIndex = 1037;
            this.groupOthers.Text = "Sonstiges";
            // 
            // pdatBirthday
            // 
            this.pdatBirthday.DataField = "Birthday";
            this.pdatBirthday.EditValue = new System.DateTime(((long)(0)));
            this.pdatBirthday.Location = new System.Drawing.Point(9, 50);
            this.pdatBirthday.Modified = true;
            this.pdatBirthday.Name = "pdatBirthday";
            this.pdatBirthday.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pdatBirthday.Properties.NullDate = new System.DateTime(((long)(0)));
            this.pdatBirthday.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pdatBirthday.ReadOnly = false;
            this.pdatBirthday.Size = new System.Drawing.Size(129, 20);
            this.pdatBirthday.TabIndex = 1037;
            this.pdatBirthday.UseParentFont = true;
            // 
            // ptxtSocialInsuranceNumber
            // 
            this.ptxtSocialInsuranceNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSocialInsuranceNumber.DataField = "SocialInsuranceNumber";
            this.ptxtSocialInsuranceNumber.Location = new System.Drawing.Point(9, 100);
            this.ptxtSocialInsuranceNumber.MaxLength = 0;
            this.ptxtSocialInsuranceNumber.Name = "ptxtSocialInsuranceNumber";
            this.ptxtSocialInsuranceNumber.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSocialInsuranceNumber.Size = new System.Drawing.Size(129, 20);
            this.ptxtSocialInsuranceNumber.TabIndex = 1034;
            this.ptxtSocialInsuranceNumber.TypeCode = ((sbyte)(0));
            this.ptxtSocialInsuranceNumber.UseParentFont = true;
            // 
            // lblSocialInsuranceNumber
            // 
            this.lblSocialInsuranceNumber.Location = new System.Drawing.Point(9, 79);
            this.lblSocialInsuranceNumber.Name = "lblSocialInsuranceNumber";
            this.lblSocialInsuranceNumber.Size = new System.Drawing.Size(143, 17);
            this.lblSocialInsuranceNumber.TabIndex = 1035;
            this.lblSocialInsuranceNumber.Text = "Sozialversicherungsnr.";
            this.lblSocialInsuranceNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(9, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(129, 26);
            this.label6.TabIndex = 1029;
            this.label6.Text = "Geburtsdatum";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupControlBank
            // 
            this.groupControlBank.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlBank.AppearanceCaption.Options.UseFont = true;
            this.groupControlBank.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlBank.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlBank.Controls.Add(this.ptxtBankname);
            this.groupControlBank.Controls.Add(this.btnCheckIban);
            this.groupControlBank.Controls.Add(this.ptxtAccountingNumber);
            this.groupControlBank.Controls.Add(this.lablAccountingNumber);
            this.groupControlBank.Controls.Add(this.ptxtBanknumber);
            this.groupControlBank.Controls.Add(this.lblBanknumber);
            this.groupControlBank.Controls.Add(this.lblBankname);
            this.groupControlBank.Location = new System.Drawing.Point(247, 5);
            this.groupControlBank.Name = "groupControlBank";
            this.groupControlBank.Size = new System.Drawing.Size(195, 320);
            this.groupControlBank.TabIndex = 1036;
            this.groupControlBank.Text = "Bankdaten";
            // 
            // ptxtBankname
            // 
            this.ptxtBankname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtBankname.DataField = "BankName";
            this.ptxtBankname.Location = new System.Drawing.Point(7, 51);
            this.ptxtBankname.MaxLength = 0;
            this.ptxtBankname.Name = "ptxtBankname";
            this.ptxtBankname.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtBankname.Size = new System.Drawing.Size(183, 20);
            this.ptxtBankname.TabIndex = 10;
            this.ptxtBankname.TypeCode = ((sbyte)(0));
            this.ptxtBankname.UseParentFont = true;
            // 
            // btnCheckIban
            // 
            this.btnCheckIban.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckIban.Location = new System.Drawing.Point(171, 150);
            this.btnCheckIban.Name = "btnCheckIban";
            this.btnCheckIban.Size = new System.Drawing.Size(19, 19);
            toolTipTitleItem1.Text = "IBAN Nummer prüfen";
            superToolTip3.Items.Add(toolTipTitleItem1);
            this.btnCheckIban.SuperTip = superToolTip3;
            this.btnCheckIban.TabIndex = 1034;
            this.btnCheckIban.Text = "P";
            this.btnCheckIban.Click += new System.EventHandler(this.btnCheckIban_Click);
            // 
            // ptxtAccountingNumber
            // 
            this.ptxtAccountingNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtAccountingNumber.DataField = "AccountingNumber";
            this.ptxtAccountingNumber.Location = new System.Drawing.Point(7, 149);
            this.ptxtAccountingNumber.MaxLength = 0;
            this.ptxtAccountingNumber.Name = "ptxtAccountingNumber";
            this.ptxtAccountingNumber.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtAccountingNumber.Size = new System.Drawing.Size(158, 20);
            this.ptxtAccountingNumber.TabIndex = 1032;
            this.ptxtAccountingNumber.TypeCode = ((sbyte)(0));
            this.ptxtAccountingNumber.UseParentFont = true;
            // 
            // lablAccountingNumber
            // 
            this.lablAccountingNumber.Location = new System.Drawing.Point(7, 128);
            this.lablAccountingNumber.Name = "lablAccountingNumber";
            this.lablAccountingNumber.Size = new System.Drawing.Size(129, 17);
            this.lablAccountingNumber.TabIndex = 1033;
            this.lablAccountingNumber.Text = "IBAN";
            this.lablAccountingNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtBanknumber
            // 
            this.ptxtBanknumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtBanknumber.DataField = "BankNumber";
            this.ptxtBanknumber.Location = new System.Drawing.Point(7, 100);
            this.ptxtBanknumber.MaxLength = 0;
            this.ptxtBanknumber.Name = "ptxtBanknumber";
            this.ptxtBanknumber.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtBanknumber.Size = new System.Drawing.Size(158, 20);
            this.ptxtBanknumber.TabIndex = 1030;
            this.ptxtBanknumber.TypeCode = ((sbyte)(0));
            this.ptxtBanknumber.UseParentFont = true;
            // 
            // lblBanknumber
            // 
            this.lblBanknumber.Location = new System.Drawing.Point(7, 74);
            this.lblBanknumber.Name = "lblBanknumber";
            this.lblBanknumber.Size = new System.Drawing.Size(129, 26);
            this.lblBanknumber.TabIndex = 1031;
            this.lblBanknumber.Text = "BLZ";
            this.lblBanknumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBankname
            // 
            this.lblBankname.Location = new System.Drawing.Point(7, 25);
            this.lblBankname.Name = "lblBankname";
            this.lblBankname.Size = new System.Drawing.Size(129, 26);
            this.lblBankname.TabIndex = 1029;
            this.lblBankname.Text = "Bankname";
            this.lblBankname.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupControlInternal
            // 
            this.groupControlInternal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlInternal.AppearanceCaption.Options.UseFont = true;
            this.groupControlInternal.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlInternal.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlInternal.Controls.Add(this.pdatDateOfDischarge);
            this.groupControlInternal.Controls.Add(this.pdatDateOfEntrance);
            this.groupControlInternal.Controls.Add(this.pcbiIdDepartment);
            this.groupControlInternal.Controls.Add(this.ptxtCostingPerHour);
            this.groupControlInternal.Controls.Add(this.lblCostingPerHour);
            this.groupControlInternal.Controls.Add(this.label5);
            this.groupControlInternal.Controls.Add(this.ptxtLocation);
            this.groupControlInternal.Controls.Add(this.lblDateOfEntrance);
            this.groupControlInternal.Controls.Add(this.lblDateOfDischarge);
            this.groupControlInternal.Controls.Add(this.label2);
            this.groupControlInternal.Location = new System.Drawing.Point(5, 5);
            this.groupControlInternal.Name = "groupControlInternal";
            this.groupControlInternal.Size = new System.Drawing.Size(236, 320);
            this.groupControlInternal.TabIndex = 1035;
            this.groupControlInternal.Text = "Intern";
            // 
            // pdatDateOfDischarge
            // 
            this.pdatDateOfDischarge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pdatDateOfDischarge.DataField = "DateOfDischarge";
            this.pdatDateOfDischarge.EditValue = new System.DateTime(((long)(0)));
            this.pdatDateOfDischarge.Location = new System.Drawing.Point(7, 195);
            this.pdatDateOfDischarge.Modified = true;
            this.pdatDateOfDischarge.Name = "pdatDateOfDischarge";
            this.pdatDateOfDischarge.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pdatDateOfDischarge.Properties.NullDate = new System.DateTime(((long)(0)));
            this.pdatDateOfDischarge.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pdatDateOfDischarge.ReadOnly = false;
            this.pdatDateOfDischarge.Size = new System.Drawing.Size(201, 20);
            this.pdatDateOfDischarge.TabIndex = 19;
            this.pdatDateOfDischarge.UseParentFont = true;
            // 
            // pdatDateOfEntrance
            // 
            this.pdatDateOfEntrance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pdatDateOfEntrance.DataField = "DateOfEntrance";
            this.pdatDateOfEntrance.EditValue = new System.DateTime(((long)(0)));
            this.pdatDateOfEntrance.Location = new System.Drawing.Point(7, 149);
            this.pdatDateOfEntrance.Modified = true;
            this.pdatDateOfEntrance.Name = "pdatDateOfEntrance";
            this.pdatDateOfEntrance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pdatDateOfEntrance.Properties.NullDate = new System.DateTime(((long)(0)));
            this.pdatDateOfEntrance.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.pdatDateOfEntrance.ReadOnly = false;
            this.pdatDateOfEntrance.Size = new System.Drawing.Size(201, 20);
            this.pdatDateOfEntrance.TabIndex = 17;
            this.pdatDateOfEntrance.UseParentFont = true;
            // 
            // pcbiIdDepartment
            // 
            this.pcbiIdDepartment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbiIdDepartment.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiIdDepartment.Appearance.Options.UseBackColor = true;
            this.pcbiIdDepartment.DataField = "IdDepartment";
            this.pcbiIdDepartment.DataSource = null;
            this.pcbiIdDepartment.DisplayMember = "";
            this.pcbiIdDepartment.Location = new System.Drawing.Point(7, 98);
            this.pcbiIdDepartment.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiIdDepartment.Modified = false;
            this.pcbiIdDepartment.Name = "pcbiIdDepartment";
            this.pcbiIdDepartment.ReadOnly = false;
            this.pcbiIdDepartment.Size = new System.Drawing.Size(201, 24);
            this.pcbiIdDepartment.SizeCombo = ((ushort)(80));
            this.pcbiIdDepartment.TabIndex = 15;
            this.pcbiIdDepartment.UseParentFont = true;
            this.pcbiIdDepartment.ValueMember = "";
            // 
            // ptxtCostingPerHour
            // 
            this.ptxtCostingPerHour.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtCostingPerHour.DataField = "CostingPerHour";
            this.ptxtCostingPerHour.Location = new System.Drawing.Point(7, 244);
            this.ptxtCostingPerHour.MaxLength = 0;
            this.ptxtCostingPerHour.Name = "ptxtCostingPerHour";
            this.ptxtCostingPerHour.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtCostingPerHour.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtCostingPerHour.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtCostingPerHour.Size = new System.Drawing.Size(140, 20);
            this.ptxtCostingPerHour.TabIndex = 21;
            this.ptxtCostingPerHour.TypeCode = ((sbyte)(0));
            this.ptxtCostingPerHour.UseParentFont = true;
            // 
            // lblCostingPerHour
            // 
            this.lblCostingPerHour.Location = new System.Drawing.Point(7, 220);
            this.lblCostingPerHour.Name = "lblCostingPerHour";
            this.lblCostingPerHour.Size = new System.Drawing.Size(129, 20);
            this.lblCostingPerHour.TabIndex = 1030;
            this.lblCostingPerHour.Text = "Lohnkosten/h";
            this.lblCostingPerHour.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(7, 76);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 18);
            this.label5.TabIndex = 1034;
            this.label5.Text = "Abteilung";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtLocation
            // 
            this.ptxtLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtLocation.DataField = "Location";
            this.ptxtLocation.Location = new System.Drawing.Point(7, 51);
            this.ptxtLocation.MaxLength = 0;
            this.ptxtLocation.Name = "ptxtLocation";
            this.ptxtLocation.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtLocation.Size = new System.Drawing.Size(201, 20);
            this.ptxtLocation.TabIndex = 10;
            this.ptxtLocation.TypeCode = ((sbyte)(0));
            this.ptxtLocation.UseParentFont = true;
            // 
            // lblDateOfEntrance
            // 
            this.lblDateOfEntrance.Location = new System.Drawing.Point(7, 128);
            this.lblDateOfEntrance.Name = "lblDateOfEntrance";
            this.lblDateOfEntrance.Size = new System.Drawing.Size(129, 17);
            this.lblDateOfEntrance.TabIndex = 59;
            this.lblDateOfEntrance.Text = "Eintrittsdatum";
            this.lblDateOfEntrance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDateOfDischarge
            // 
            this.lblDateOfDischarge.Location = new System.Drawing.Point(7, 174);
            this.lblDateOfDischarge.Name = "lblDateOfDischarge";
            this.lblDateOfDischarge.Size = new System.Drawing.Size(129, 17);
            this.lblDateOfDischarge.TabIndex = 60;
            this.lblDateOfDischarge.Text = "Austrittsdatum";
            this.lblDateOfDischarge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 17);
            this.label2.TabIndex = 1032;
            this.label2.Text = "Funktion";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TabPagePictures
            // 
            this.TabPagePictures.Controls.Add(this.panelControl5);
            this.TabPagePictures.Name = "TabPagePictures";
            this.TabPagePictures.Size = new System.Drawing.Size(611, 330);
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
            this.panelControl5.Size = new System.Drawing.Size(611, 330);
            this.panelControl5.TabIndex = 922;
            // 
            // psPictureBox1
            // 
            this.psPictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.psPictureBox1.BackColor = System.Drawing.Color.White;
            this.psPictureBox1.Image = null;
            this.psPictureBox1.ImageSizeMode = 1;
            this.psPictureBox1.Location = new System.Drawing.Point(18, 13);
            this.psPictureBox1.Name = "psPictureBox1";
            this.psPictureBox1.Size = new System.Drawing.Size(304, 270);
            this.psPictureBox1.TabIndex = 910;
            this.psPictureBox1.Transparent = false;
            // 
            // lblPicturePath
            // 
            this.lblPicturePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPicturePath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPicturePath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPicturePath.Location = new System.Drawing.Point(18, 289);
            this.lblPicturePath.Name = "lblPicturePath";
            this.lblPicturePath.Size = new System.Drawing.Size(304, 16);
            this.lblPicturePath.TabIndex = 914;
            // 
            // chkFitToPicture
            // 
            this.chkFitToPicture.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkFitToPicture.EditValue = true;
            this.chkFitToPicture.Location = new System.Drawing.Point(18, 306);
            this.chkFitToPicture.Name = "chkFitToPicture";
            this.chkFitToPicture.Properties.Appearance.Options.UseFont = true;
            this.chkFitToPicture.Properties.Caption = "  Größe an Bildrahmen anpassen";
            this.chkFitToPicture.Size = new System.Drawing.Size(304, 19);
            this.chkFitToPicture.TabIndex = 920;
            this.chkFitToPicture.TabStop = false;
            this.chkFitToPicture.CheckedChanged += new System.EventHandler(this.chkFitToPicture_CheckedChanged);
            // 
            // cmdPreviousPicture
            // 
            this.cmdPreviousPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPreviousPicture.Appearance.Options.UseFont = true;
            this.cmdPreviousPicture.Location = new System.Drawing.Point(382, 16);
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
            this.lblPictureIndex.Location = new System.Drawing.Point(412, 16);
            this.lblPictureIndex.Name = "lblPictureIndex";
            this.lblPictureIndex.Size = new System.Drawing.Size(114, 25);
            this.lblPictureIndex.TabIndex = 915;
            this.lblPictureIndex.Text = "Bild 0 von 0";
            this.lblPictureIndex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPictureDescription
            // 
            this.lblPictureDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPictureDescription.Location = new System.Drawing.Point(385, 55);
            this.lblPictureDescription.Name = "lblPictureDescription";
            this.lblPictureDescription.Size = new System.Drawing.Size(171, 17);
            this.lblPictureDescription.TabIndex = 916;
            this.lblPictureDescription.Text = "Bildbeschreibung :";
            // 
            // cmdRemovePicture
            // 
            this.cmdRemovePicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRemovePicture.Appearance.Options.UseFont = true;
            this.cmdRemovePicture.Location = new System.Drawing.Point(382, 292);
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
            this.ptxtPictureDescription.Location = new System.Drawing.Point(382, 75);
            this.ptxtPictureDescription.MaxLength = 0;
            this.ptxtPictureDescription.Name = "ptxtPictureDescription";
            this.ptxtPictureDescription.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPictureDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtPictureDescription.Size = new System.Drawing.Size(174, 149);
            this.ptxtPictureDescription.TabIndex = 917;
            this.ptxtPictureDescription.TypeCode = ((sbyte)(0));
            this.ptxtPictureDescription.UseParentFont = true;
            // 
            // cmdAddPicture
            // 
            this.cmdAddPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddPicture.Appearance.Options.UseFont = true;
            this.cmdAddPicture.Location = new System.Drawing.Point(382, 230);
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
            this.cmdSavePicture.Location = new System.Drawing.Point(382, 261);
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
            this.cmdNextPicture.Location = new System.Drawing.Point(532, 16);
            this.cmdNextPicture.Name = "cmdNextPicture";
            this.cmdNextPicture.Size = new System.Drawing.Size(24, 25);
            this.cmdNextPicture.TabIndex = 919;
            this.cmdNextPicture.TabStop = false;
            this.cmdNextPicture.Text = ">";
            this.cmdNextPicture.Click += new System.EventHandler(this.cmdNextPicture_Click);
            // 
            // TabPageExternalDocuments
            // 
            this.TabPageExternalDocuments.Controls.Add(this.panelControl6);
            this.TabPageExternalDocuments.Name = "TabPageExternalDocuments";
            this.TabPageExternalDocuments.Size = new System.Drawing.Size(611, 330);
            this.TabPageExternalDocuments.Text = "Ext. Dokumente";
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
            this.panelControl6.Size = new System.Drawing.Size(611, 330);
            this.panelControl6.TabIndex = 0;
            // 
            // btnScanner
            // 
            this.btnScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScanner.Location = new System.Drawing.Point(521, 303);
            this.btnScanner.Name = "btnScanner";
            this.btnScanner.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem2.Text = "Neue Datei von Scanner";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "wahlweise mit Texterkennung (OCR)";
            superToolTip4.Items.Add(toolTipTitleItem2);
            superToolTip4.Items.Add(toolTipItem3);
            this.btnScanner.SuperTip = superToolTip4;
            this.btnScanner.TabIndex = 116;
            this.btnScanner.TabStop = false;
            this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
            // 
            // btnDelete1
            // 
            this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete1.Location = new System.Drawing.Point(577, 303);
            this.btnDelete1.Name = "btnDelete1";
            this.btnDelete1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem3.Text = "Löschen";
            superToolTip5.Items.Add(toolTipTitleItem3);
            this.btnDelete1.SuperTip = superToolTip5;
            this.btnDelete1.TabIndex = 115;
            this.btnDelete1.TabStop = false;
            this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
            // 
            // btnEdit1
            // 
            this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit1.Location = new System.Drawing.Point(549, 303);
            this.btnEdit1.Name = "btnEdit1";
            this.btnEdit1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem4.Text = "Bearbeiten";
            superToolTip6.Items.Add(toolTipTitleItem4);
            this.btnEdit1.SuperTip = superToolTip6;
            this.btnEdit1.TabIndex = 114;
            this.btnEdit1.TabStop = false;
            this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
            // 
            // btnNew1
            // 
            this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew1.Location = new System.Drawing.Point(493, 303);
            this.btnNew1.Name = "btnNew1";
            this.btnNew1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem5.Text = "Neu";
            superToolTip7.Items.Add(toolTipTitleItem5);
            this.btnNew1.SuperTip = superToolTip7;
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
            this.grdExternalDocuments.Size = new System.Drawing.Size(596, 292);
            this.grdExternalDocuments.TabIndex = 11;
            this.grdExternalDocuments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewExternal});
            this.grdExternalDocuments.DoubleClick += new System.EventHandler(this.grdExternalDocuments_DoubleClick);
            // 
            // GridViewExternal
            // 
            this.GridViewExternal.GridControl = this.grdExternalDocuments;
            this.GridViewExternal.Name = "GridViewExternal";
            this.GridViewExternal.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewExternal.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridViewExternal.OptionsView.ShowBands = false;
            this.GridViewExternal.OptionsView.ShowGroupPanel = false;
            // 
            // TabPagePrivacy
            // 
            this.TabPagePrivacy.Controls.Add(this.panelControl7);
            this.TabPagePrivacy.Name = "TabPagePrivacy";
            this.TabPagePrivacy.Size = new System.Drawing.Size(611, 330);
            this.TabPagePrivacy.Text = "Datenschutz";
            // 
            // panelControl7
            // 
            this.panelControl7.Controls.Add(this.grpPrivacyPermission);
            this.panelControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl7.Location = new System.Drawing.Point(0, 0);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(611, 330);
            this.panelControl7.TabIndex = 2;
            // 
            // grpPrivacyPermission
            // 
            this.grpPrivacyPermission.AppearanceCaption.Options.UseFont = true;
            this.grpPrivacyPermission.AppearanceCaption.Options.UseTextOptions = true;
            this.grpPrivacyPermission.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpPrivacyPermission.Controls.Add(this.lvwPrivacyPermission);
            this.grpPrivacyPermission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPrivacyPermission.Location = new System.Drawing.Point(2, 2);
            this.grpPrivacyPermission.Name = "grpPrivacyPermission";
            this.grpPrivacyPermission.Size = new System.Drawing.Size(607, 326);
            this.grpPrivacyPermission.TabIndex = 1077;
            this.grpPrivacyPermission.Text = "Einverständnis";
            // 
            // lvwPrivacyPermission
            // 
            this.lvwPrivacyPermission.CheckOnClick = true;
            this.lvwPrivacyPermission.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwPrivacyPermission.HotTrackItems = true;
            this.lvwPrivacyPermission.Location = new System.Drawing.Point(2, 22);
            this.lvwPrivacyPermission.Name = "lvwPrivacyPermission";
            this.lvwPrivacyPermission.Size = new System.Drawing.Size(603, 302);
            this.lvwPrivacyPermission.TabIndex = 0;
            this.lvwPrivacyPermission.UseParentFont = true;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(404, 366);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Löschen";
            superToolTip8.Items.Add(toolTipTitleItem6);
            this.btnDelete.SuperTip = superToolTip8;
            this.btnDelete.TabIndex = 867;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(9, 371);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 13);
            this.labelControl1.TabIndex = 865;
            this.labelControl1.Text = "Suchbegriff";
            // 
            // txtSuchfeld
            // 
            this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point(6, 387);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(90, 20);
            this.txtSuchfeld.TabIndex = 1;
            this.txtSuchfeld.TypeCode = ((sbyte)(0));
            this.txtSuchfeld.UseParentFont = true;
            this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(525, 366);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Übernehmen";
            superToolTip9.Items.Add(toolTipTitleItem7);
            this.btnCheck.SuperTip = superToolTip9;
            this.btnCheck.TabIndex = 864;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.Location = new System.Drawing.Point(204, 366);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "nächster Datensatz";
            superToolTip10.Items.Add(toolTipTitleItem8);
            this.btnNext.SuperTip = superToolTip10;
            this.btnNext.TabIndex = 863;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrevious.Location = new System.Drawing.Point(112, 366);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem9.Text = "vorheriger Datensatz";
            superToolTip11.Items.Add(toolTipTitleItem9);
            this.btnPrevious.SuperTip = superToolTip11;
            this.btnPrevious.TabIndex = 862;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Location = new System.Drawing.Point(267, 366);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "Neu";
            superToolTip12.Items.Add(toolTipTitleItem10);
            this.btnNew.SuperTip = superToolTip12;
            this.btnNew.TabIndex = 861;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSearch.Location = new System.Drawing.Point(158, 366);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem11.Text = "Suchen";
            superToolTip13.Items.Add(toolTipTitleItem11);
            this.btnSearch.SuperTip = superToolTip13;
            this.btnSearch.TabIndex = 857;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(313, 366);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem12.Text = "Bearbeiten";
            superToolTip14.Items.Add(toolTipTitleItem12);
            this.btnEdit.SuperTip = superToolTip14;
            this.btnEdit.TabIndex = 860;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(571, 366);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem13.Text = "Abbrechen";
            superToolTip15.Items.Add(toolTipTitleItem13);
            this.btnCancel.SuperTip = superToolTip15;
            this.btnCancel.TabIndex = 858;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopy.Location = new System.Drawing.Point(358, 366);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem14.Text = "Kopieren";
            superToolTip16.Items.Add(toolTipTitleItem14);
            this.btnCopy.SuperTip = superToolTip16;
            this.btnCopy.TabIndex = 868;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.gridBandExternal.Name = "gridBandExternal";
            // 
            // popupMenuAdditionalFunctions
            // 
            this.popupMenuAdditionalFunctions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemImport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemExport)});
            this.popupMenuAdditionalFunctions.Manager = this.barManagerAdditionalFunctions;
            this.popupMenuAdditionalFunctions.Name = "popupMenuAdditionalFunctions";
            // 
            // barItemImport
            // 
            this.barItemImport.Caption = "Import";
            this.barItemImport.Id = 8;
            this.barItemImport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemVCardImport)});
            this.barItemImport.Name = "barItemImport";
            // 
            // barItemVCardImport
            // 
            this.barItemVCardImport.Caption = "VCard Import";
            this.barItemVCardImport.Id = 14;
            this.barItemVCardImport.Name = "barItemVCardImport";
            this.barItemVCardImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemVCardImport_ItemClick);
            // 
            // barItemExport
            // 
            this.barItemExport.Caption = "Export";
            this.barItemExport.Id = 9;
            this.barItemExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemVCardExport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemQRCodeExport)});
            this.barItemExport.Name = "barItemExport";
            // 
            // barItemVCardExport
            // 
            this.barItemVCardExport.Caption = "VCard Export";
            this.barItemVCardExport.Id = 13;
            this.barItemVCardExport.Name = "barItemVCardExport";
            this.barItemVCardExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemVCardExport_ItemClick);
            // 
            // barItemQRCodeExport
            // 
            this.barItemQRCodeExport.Caption = "QR Code Export";
            this.barItemQRCodeExport.Id = 15;
            this.barItemQRCodeExport.Name = "barItemQRCodeExport";
            this.barItemQRCodeExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemQRCodeExport_ItemClick);
            // 
            // barManagerAdditionalFunctions
            // 
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlTop);
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlBottom);
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlLeft);
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlRight);
            this.barManagerAdditionalFunctions.Form = this;
            this.barManagerAdditionalFunctions.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemImport,
            this.barItemExport,
            this.barItemVCardExport,
            this.barItemVCardImport,
            this.barItemQRCodeExport});
            this.barManagerAdditionalFunctions.MaxItemId = 16;
            // 
            // btnInfo
            // 
            this.btnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInfo.DropDownControl = this.popupMenuAdditionalFunctions;
            this.btnInfo.Location = new System.Drawing.Point(450, 366);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(60, 40);
            this.btnInfo.TabIndex = 873;
            // 
            // frmEmployees
            // 
            this.ClientSize = new System.Drawing.Size(618, 412);
            this.Controls.Add(this.btnInfo);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSuchfeld);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "frmEmployees";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Mitarbeiter";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmEmployees_Closing);
            this.Load += new System.EventHandler(this.frmEmployees_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmEmployees_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEmployees_KeyDown);
            this.pnlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcmbCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtForename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtZip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtShortcut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.TabPageDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCommunication)).EndInit();
            this.groupControlCommunication.ResumeLayout(false);
            this.groupControlCommunication.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pchkInActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPhonePrivate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxteMailPrivat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxteMailBusiness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPhoneBusiness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCellPhonePrivat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCellPhoneBusiness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlPersonal)).EndInit();
            this.groupControlPersonal.ResumeLayout(false);
            this.TabPageNotices.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtNotice.Properties)).EndInit();
            this.TabPageEmail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pchkShowPrivacyRequest.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkShowToday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlEmail)).EndInit();
            this.groupControlEmail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPOP3ServerLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPOP3Password.Properties)).EndInit();
            this.TabPageEntry.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupOthers)).EndInit();
            this.groupOthers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pdatBirthday.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatBirthday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSocialInsuranceNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlBank)).EndInit();
            this.groupControlBank.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtBankname.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAccountingNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtBanknumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInternal)).EndInit();
            this.groupControlInternal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfDischarge.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfDischarge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfEntrance.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdatDateOfEntrance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCostingPerHour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLocation.Properties)).EndInit();
            this.TabPagePictures.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkFitToPicture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPictureDescription.Properties)).EndInit();
            this.TabPageExternalDocuments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).EndInit();
            this.TabPagePrivacy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpPrivacyPermission)).EndInit();
            this.grpPrivacyPermission.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvwPrivacyPermission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
