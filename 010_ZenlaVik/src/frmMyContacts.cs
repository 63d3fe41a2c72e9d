/*
 * Shows and edits one contact record together with the address it belongs to and an optional link
 * to another contact. Init creates the contact and address table objects and fills the lookup
 * lists. Callers then use RecordAdd, RecordEdit or RecordReadAndDisplay, which all pass through
 * RecordDisplay and SwitchEditMode. The address ID field and the contacts combo drive re-reads:
 * typing an ID sets mbReRead, so leaving the field reloads the address and refills the combo, and
 * picking a listed contact shows that contact's data. Saving goes through RecordUpdate, and every
 * close runs CancelEdit, which can save, discard or veto the close.
 */
using ZallaFen;
using ZenlaVik.Tables;
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using static ZallaFen.ExHandler;
using static ZenlaVik.AppRoutines;
namespace ZenlaVik
{
  public partial class frmMyContacts : DevExpress.XtraEditors.XtraForm
  {
    /// <summary>
    /// Settings passed to Init; they supply the connection, the lookup lists, the ini values and
    /// the exception handler used in every catch.
    /// </summary>
    AppSettings mclsAppSettings;
    /// <summary>
    /// Address table object, read whenever an address ID is resolved and shown in fraAdress.
    /// </summary>
    Tables.Adress mclsAdress;
    /// <summary>
    /// The contact record being edited; its EditMode and IsUpdateable decide what the buttons and
    /// frames allow.
    /// </summary>
    Adress_Contacts mclsContacts;
    /// <summary>
    /// Set when the address ID may no longer match the shown address, so that leaving the ID field
    /// re-reads it. RecordDisplay and AdressReadAndDisplay clear it after a successful read.
    /// </summary>
    bool mbReRead;
    /// <summary>
    /// Extra modified flag ORed into IsModified; the IsModified setter writes only this flag and
    /// leaves the controls' own flags alone.
    /// </summary>
    bool mbEditFlag;
    /// <summary>
    /// Becomes true after a successful RecordUpdate, so the caller can tell whether a save
    /// happened.
    /// </summary>
    public bool mbRecordUpdated;
    /// <summary>
    /// IdAuto of the last saved contact, or NextIdAuto - 1 when that is zero.
    /// </summary>
    public int miIdReturn;
    /// <summary>
    /// Set only by the two-argument constructor. RecordAdd copies it into new records, so with the
    /// one-argument constructor new records get null here.
    /// </summary>
    string msDefaultIdEmployee;

    #region "Designer"
    private System.Windows.Forms.GroupBox fraContact;
    private System.Windows.Forms.Label label1;
    private ZallaFen.Controls.IO.SDComboBox pcmbContacts;
    private System.Windows.Forms.Label lblBirthday;
    private ZallaFen.Controls.IO.SDTextBox ptxtEMailPrivat;
    private System.Windows.Forms.Label lblEMailPrivat;
    private ZallaFen.Controls.IO.SDTextBox ptxtlEMailBusiness;
    private System.Windows.Forms.Label lblEMailBusiness;
    private ZallaFen.Controls.IO.SDTextBox ptxtCellPhonePrivat;
    private ZallaFen.Controls.IO.SDTextBox ptxtCellPhoneBusiness;
    private System.Windows.Forms.Label lblCellPhoneBusiness;
    private ZallaFen.Controls.IO.SDTextBox ptxtFaxPrivat;
    private System.Windows.Forms.Label lblFaxPrivat;
    private ZallaFen.Controls.IO.SDTextBox ptxtFaxBusiness;
    private System.Windows.Forms.Label lblFaxBusiness;
    private ZallaFen.Controls.IO.SDTextBox ptxtPhonePrivat;
    private System.Windows.Forms.Label lblPhonePrivat;
    private ZallaFen.Controls.IO.SDTextBox ptxtPhoneBusiness;
    private System.Windows.Forms.Label lblPhoneBusiness;
    private ZallaFen.Controls.IO.SDTextBox ptxtRole;
    private System.Windows.Forms.Label lblRole;
    private System.Windows.Forms.Label lblIdDepartment;
    private ZallaFen.Controls.IO.SDCombiBox pcbiIdDepartment;
    private System.Windows.Forms.Label lblIdSalutation;
    private ZallaFen.Controls.IO.SDCombiBox pcbiIdSalutation;
    private System.Windows.Forms.Label lblIdAttentionTo;
    private ZallaFen.Controls.IO.SDCombiBox pcbiIdAttentionTo;
    private ZallaFen.Controls.IO.SDTextBox ptxtTitle;
    private System.Windows.Forms.Label lblTitle;
    private ZallaFen.Controls.IO.SDTextBox ptxtSurname;
    private System.Windows.Forms.Label lblLastname;
    private ZallaFen.Controls.IO.SDTextBox ptxtForename;
    private System.Windows.Forms.Label lblFirstName;
    private ZallaFen.Controls.IO.SDCheckBox pchkExport;
    private System.Windows.Forms.Label lblCellPhonePrivat;
    private ZallaFen.Controls.IO.SDTextBox ptxtStreetPrivat;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label3;
    private ZallaFen.Controls.IO.SDTextBox ptxtCityPrivat;
    private ZallaFen.Controls.IO.SDTextBox ptxtZipPrivat;
    private System.Windows.Forms.Label label5;
    private ZallaFen.Controls.IO.SDCombiBox pcbiIdCountryPrivat;
    private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtNotice;
    private DevExpress.Utils.ToolTipController toolTip1;
    private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
    private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
    private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
    private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
    private DevExpress.XtraEditors.SimpleButton btnNew;
    private DevExpress.XtraEditors.SimpleButton btnEdit;
    private DevExpress.XtraEditors.SimpleButton btnDelete;
    private DevExpress.XtraEditors.SimpleButton btnCheck;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label lblCompanyName2;
    private ZallaFen.Controls.IO.SDCombiBox pcbiIdCountry;
    private ZallaFen.Controls.IO.SDTextBox ptxtCompanyName1;
    private ZallaFen.Controls.IO.SDTextBox ptxtCompanyName2;
    private System.Windows.Forms.Label lblStreet;
    private ZallaFen.Controls.IO.SDTextBox ptxtStreet;
    private System.Windows.Forms.Label lblZipCity;
    private ZallaFen.Controls.IO.SDTextBox ptxtZip;
    private ZallaFen.Controls.IO.SDTextBox ptxtCity;
    private System.Windows.Forms.Label lblIdCountry;
    private System.Windows.Forms.Label lblIdAdress;
    private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
    private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
    private System.Windows.Forms.GroupBox fraAdress;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.PanelControl panelControl2;
    private DevExpress.XtraEditors.PanelControl panelControl3;
    private ZallaFen.Controls.SDDateTimePicker pdatBirthday;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// The contacts combo has an empty DataField, and its selection reaches the record only when
    /// RecordUpdate copies SelectedValue into IdContact. KeyDown from both the form (KeyPreview on)
    /// and this combo goes to frmMyContacts_KeyDown.
    /// </summary>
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
      DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
      this.fraContact = new System.Windows.Forms.GroupBox();
      this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
      this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.ptxtTitle = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtForename = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtFaxBusiness = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtSurname = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtPhoneBusiness = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtRole = new ZallaFen.Controls.IO.SDTextBox();
      this.pcbiIdDepartment = new ZallaFen.Controls.IO.SDCombiBox();
      this.pcbiIdSalutation = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblTitle = new System.Windows.Forms.Label();
      this.lblPhoneBusiness = new System.Windows.Forms.Label();
      this.pcbiIdAttentionTo = new ZallaFen.Controls.IO.SDCombiBox();
      this.lblIdAttentionTo = new System.Windows.Forms.Label();
      this.ptxtCellPhoneBusiness = new ZallaFen.Controls.IO.SDTextBox();
      this.lblFirstName = new System.Windows.Forms.Label();
      this.lblCellPhoneBusiness = new System.Windows.Forms.Label();
      this.lblEMailBusiness = new System.Windows.Forms.Label();
      this.lblFaxBusiness = new System.Windows.Forms.Label();
      this.lblIdSalutation = new System.Windows.Forms.Label();
      this.lblLastname = new System.Windows.Forms.Label();
      this.ptxtlEMailBusiness = new ZallaFen.Controls.IO.SDTextBox();
      this.lblRole = new System.Windows.Forms.Label();
      this.lblIdDepartment = new System.Windows.Forms.Label();
      this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
      this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
      this.pdatBirthday = new ZallaFen.Controls.SDDateTimePicker();
      this.ptxtPhonePrivat = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtStreetPrivat = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtCityPrivat = new ZallaFen.Controls.IO.SDTextBox();
      this.pcbiIdCountryPrivat = new ZallaFen.Controls.IO.SDCombiBox();
      this.ptxtFaxPrivat = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtZipPrivat = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtCellPhonePrivat = new ZallaFen.Controls.IO.SDTextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.lblCellPhonePrivat = new System.Windows.Forms.Label();
      this.lblPhonePrivat = new System.Windows.Forms.Label();
      this.lblBirthday = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.lblFaxPrivat = new System.Windows.Forms.Label();
      this.ptxtEMailPrivat = new ZallaFen.Controls.IO.SDTextBox();
      this.lblEMailPrivat = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
      this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
      this.ptxtNotice = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
      this.label1 = new System.Windows.Forms.Label();
      this.pcmbContacts = new ZallaFen.Controls.IO.SDComboBox();
      this.pchkExport = new ZallaFen.Controls.IO.SDCheckBox();
      this.toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
      this.label2 = new System.Windows.Forms.Label();
      this.lblCompanyName2 = new System.Windows.Forms.Label();
      this.pcbiIdCountry = new ZallaFen.Controls.IO.SDCombiBox();
      this.ptxtCompanyName1 = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtCompanyName2 = new ZallaFen.Controls.IO.SDTextBox();
      this.lblStreet = new System.Windows.Forms.Label();
      this.ptxtStreet = new ZallaFen.Controls.IO.SDTextBox();
      this.lblZipCity = new System.Windows.Forms.Label();
      this.ptxtZip = new ZallaFen.Controls.IO.SDTextBox();
      this.ptxtCity = new ZallaFen.Controls.IO.SDTextBox();
      this.lblIdCountry = new System.Windows.Forms.Label();
      this.lblIdAdress = new System.Windows.Forms.Label();
      this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
      this.fraAdress = new System.Windows.Forms.GroupBox();
      this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
      this.btnNew = new DevExpress.XtraEditors.SimpleButton();
      this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
      this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
      this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.fraContact.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
      this.xtraTabControl1.SuspendLayout();
      this.xtraTabPage1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtTitle.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtForename.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtFaxBusiness.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSurname.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtPhoneBusiness.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtRole.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCellPhoneBusiness.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtlEMailBusiness.Properties)).BeginInit();
      this.xtraTabPage2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
      this.panelControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pdatBirthday.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pdatBirthday.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtPhonePrivat.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtStreetPrivat.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCityPrivat.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtFaxPrivat.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtZipPrivat.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCellPhonePrivat.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtEMailPrivat.Properties)).BeginInit();
      this.xtraTabPage3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
      this.panelControl3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtNotice.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbContacts.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pchkExport.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtStreet.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtZip.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCity.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
      this.fraAdress.SuspendLayout();
      this.SuspendLayout();
      // 
      // fraContact
      // 
      this.fraContact.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.fraContact.Controls.Add(this.xtraTabControl1);
      this.fraContact.Controls.Add(this.label1);
      this.fraContact.Controls.Add(this.pcmbContacts);
      this.fraContact.Location = new System.Drawing.Point(0, 129);
      this.fraContact.Name = "fraContact";
      this.fraContact.Size = new System.Drawing.Size(563, 258);
      this.fraContact.TabIndex = 1034;
      this.fraContact.TabStop = false;
      // 
      // xtraTabControl1
      // 
      this.xtraTabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
      this.xtraTabControl1.Location = new System.Drawing.Point(6, 41);
      this.xtraTabControl1.Name = "xtraTabControl1";
      this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
      this.xtraTabControl1.Size = new System.Drawing.Size(552, 212);
      this.xtraTabControl1.TabIndex = 1035;
      this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.xtraTabPage1, this.xtraTabPage2, this.xtraTabPage3 });
      // 
      // xtraTabPage1
      // 
      this.xtraTabPage1.Controls.Add(this.panelControl1);
      this.xtraTabPage1.Name = "xtraTabPage1";
      this.xtraTabPage1.Size = new System.Drawing.Size(545, 183);
      this.xtraTabPage1.Text = "Geschäftlich";
      // 
      // panelControl1
      // 
      this.panelControl1.Controls.Add(this.ptxtTitle);
      this.panelControl1.Controls.Add(this.ptxtForename);
      this.panelControl1.Controls.Add(this.ptxtFaxBusiness);
      this.panelControl1.Controls.Add(this.ptxtSurname);
      this.panelControl1.Controls.Add(this.ptxtPhoneBusiness);
      this.panelControl1.Controls.Add(this.ptxtRole);
      this.panelControl1.Controls.Add(this.pcbiIdDepartment);
      this.panelControl1.Controls.Add(this.pcbiIdSalutation);
      this.panelControl1.Controls.Add(this.lblTitle);
      this.panelControl1.Controls.Add(this.lblPhoneBusiness);
      this.panelControl1.Controls.Add(this.pcbiIdAttentionTo);
      this.panelControl1.Controls.Add(this.lblIdAttentionTo);
      this.panelControl1.Controls.Add(this.ptxtCellPhoneBusiness);
      this.panelControl1.Controls.Add(this.lblFirstName);
      this.panelControl1.Controls.Add(this.lblCellPhoneBusiness);
      this.panelControl1.Controls.Add(this.lblEMailBusiness);
      this.panelControl1.Controls.Add(this.lblFaxBusiness);
      this.panelControl1.Controls.Add(this.lblIdSalutation);
      this.panelControl1.Controls.Add(this.lblLastname);
      this.panelControl1.Controls.Add(this.ptxtlEMailBusiness);
      this.panelControl1.Controls.Add(this.lblRole);
      this.panelControl1.Controls.Add(this.lblIdDepartment);
      this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl1.Location = new System.Drawing.Point(0, 0);
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new System.Drawing.Size(545, 183);
      this.panelControl1.TabIndex = 1064;
      // 
      // ptxtTitle
      // 
      this.ptxtTitle.DataField = "Title";
      this.ptxtTitle.Location = new System.Drawing.Point(104, 10);
      this.ptxtTitle.MaxLength = 0;
      this.ptxtTitle.Name = "ptxtTitle";
      this.ptxtTitle.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtTitle.Size = new System.Drawing.Size(132, 20);
      this.ptxtTitle.TabIndex = 18;
      this.ptxtTitle.TypeCode = 0;
      this.ptxtTitle.UseParentFont = true;
      // 
      // ptxtForename
      // 
      this.ptxtForename.DataField = "Forename";
      this.ptxtForename.Location = new System.Drawing.Point(104, 36);
      this.ptxtForename.MaxLength = 0;
      this.ptxtForename.Name = "ptxtForename";
      this.ptxtForename.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtForename.Size = new System.Drawing.Size(132, 20);
      this.ptxtForename.TabIndex = 20;
      this.ptxtForename.TypeCode = 0;
      this.ptxtForename.UseParentFont = true;
      // 
      // ptxtFaxBusiness
      // 
      this.ptxtFaxBusiness.DataField = "FaxBusiness";
      this.ptxtFaxBusiness.Location = new System.Drawing.Point(104, 145);
      this.ptxtFaxBusiness.MaxLength = 0;
      this.ptxtFaxBusiness.Name = "ptxtFaxBusiness";
      this.ptxtFaxBusiness.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtFaxBusiness.Size = new System.Drawing.Size(132, 20);
      this.ptxtFaxBusiness.TabIndex = 34;
      this.ptxtFaxBusiness.TypeCode = 0;
      this.ptxtFaxBusiness.UseParentFont = true;
      // 
      // ptxtSurname
      // 
      this.ptxtSurname.DataField = "Surname";
      this.ptxtSurname.Location = new System.Drawing.Point(104, 62);
      this.ptxtSurname.MaxLength = 0;
      this.ptxtSurname.Name = "ptxtSurname";
      this.ptxtSurname.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtSurname.Size = new System.Drawing.Size(132, 20);
      this.ptxtSurname.TabIndex = 22;
      this.ptxtSurname.TypeCode = 0;
      this.ptxtSurname.UseParentFont = true;
      // 
      // ptxtPhoneBusiness
      // 
      this.ptxtPhoneBusiness.DataField = "PhoneBusiness";
      this.ptxtPhoneBusiness.Location = new System.Drawing.Point(104, 120);
      this.ptxtPhoneBusiness.MaxLength = 0;
      this.ptxtPhoneBusiness.Name = "ptxtPhoneBusiness";
      this.ptxtPhoneBusiness.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtPhoneBusiness.Size = new System.Drawing.Size(132, 20);
      this.ptxtPhoneBusiness.TabIndex = 32;
      this.ptxtPhoneBusiness.TypeCode = 0;
      this.ptxtPhoneBusiness.UseParentFont = true;
      // 
      // ptxtRole
      // 
      this.ptxtRole.DataField = "Role";
      this.ptxtRole.Location = new System.Drawing.Point(104, 94);
      this.ptxtRole.MaxLength = 0;
      this.ptxtRole.Name = "ptxtRole";
      this.ptxtRole.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtRole.Size = new System.Drawing.Size(132, 20);
      this.ptxtRole.TabIndex = 30;
      this.ptxtRole.TypeCode = 0;
      this.ptxtRole.UseParentFont = true;
      // 
      // pcbiIdDepartment
      // 
      this.pcbiIdDepartment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.pcbiIdDepartment.DataField = "IdDepartment";
      this.pcbiIdDepartment.DataSource = null;
      this.pcbiIdDepartment.DisplayMember = "";
      this.pcbiIdDepartment.Location = new System.Drawing.Point(310, 61);
      this.pcbiIdDepartment.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdDepartment.Modified = false;
      this.pcbiIdDepartment.Name = "pcbiIdDepartment";
      this.pcbiIdDepartment.ReadOnly = false;
      this.pcbiIdDepartment.Size = new System.Drawing.Size(224, 24);
      this.pcbiIdDepartment.SizeCombo = 80;
      this.pcbiIdDepartment.TabIndex = 28;
      this.pcbiIdDepartment.UseParentFont = true;
      this.pcbiIdDepartment.ValueMember = "";
      // 
      // pcbiIdSalutation
      // 
      this.pcbiIdSalutation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.pcbiIdSalutation.DataField = "IdSalutation";
      this.pcbiIdSalutation.DataSource = null;
      this.pcbiIdSalutation.DisplayMember = "";
      this.pcbiIdSalutation.Location = new System.Drawing.Point(310, 34);
      this.pcbiIdSalutation.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdSalutation.Modified = false;
      this.pcbiIdSalutation.Name = "pcbiIdSalutation";
      this.pcbiIdSalutation.ReadOnly = false;
      this.pcbiIdSalutation.Size = new System.Drawing.Size(224, 24);
      this.pcbiIdSalutation.SizeCombo = 80;
      this.pcbiIdSalutation.TabIndex = 26;
      this.pcbiIdSalutation.UseParentFont = true;
      this.pcbiIdSalutation.ValueMember = "";
      // 
      // lblTitle
      // 
      this.lblTitle.Location = new System.Drawing.Point(8, 13);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(104, 17);
      this.lblTitle.TabIndex = 1053;
      this.lblTitle.Text = "Titel";
      // 
      // lblPhoneBusiness
      // 
      this.lblPhoneBusiness.Location = new System.Drawing.Point(8, 120);
      this.lblPhoneBusiness.Name = "lblPhoneBusiness";
      this.lblPhoneBusiness.Size = new System.Drawing.Size(104, 17);
      this.lblPhoneBusiness.TabIndex = 1058;
      this.lblPhoneBusiness.Text = "Tel. (geschäftl.)";
      // 
      // pcbiIdAttentionTo
      // 
      this.pcbiIdAttentionTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.pcbiIdAttentionTo.DataField = "IdAttentionTo";
      this.pcbiIdAttentionTo.DataSource = null;
      this.pcbiIdAttentionTo.DisplayMember = "";
      this.pcbiIdAttentionTo.Location = new System.Drawing.Point(310, 7);
      this.pcbiIdAttentionTo.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdAttentionTo.Modified = false;
      this.pcbiIdAttentionTo.Name = "pcbiIdAttentionTo";
      this.pcbiIdAttentionTo.ReadOnly = false;
      this.pcbiIdAttentionTo.Size = new System.Drawing.Size(224, 24);
      this.pcbiIdAttentionTo.SizeCombo = 80;
      this.pcbiIdAttentionTo.TabIndex = 24;
      this.pcbiIdAttentionTo.UseParentFont = true;
      this.pcbiIdAttentionTo.ValueMember = "";
      // 
      // lblIdAttentionTo
      // 
      this.lblIdAttentionTo.Location = new System.Drawing.Point(249, 13);
      this.lblIdAttentionTo.Name = "lblIdAttentionTo";
      this.lblIdAttentionTo.Size = new System.Drawing.Size(58, 17);
      this.lblIdAttentionTo.TabIndex = 1054;
      this.lblIdAttentionTo.Text = "z.H.";
      // 
      // ptxtCellPhoneBusiness
      // 
      this.ptxtCellPhoneBusiness.DataField = "CellPhoneBusiness";
      this.ptxtCellPhoneBusiness.Location = new System.Drawing.Point(355, 120);
      this.ptxtCellPhoneBusiness.MaxLength = 0;
      this.ptxtCellPhoneBusiness.Name = "ptxtCellPhoneBusiness";
      this.ptxtCellPhoneBusiness.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtCellPhoneBusiness.Size = new System.Drawing.Size(139, 20);
      this.ptxtCellPhoneBusiness.TabIndex = 36;
      this.ptxtCellPhoneBusiness.TypeCode = 0;
      this.ptxtCellPhoneBusiness.UseParentFont = true;
      // 
      // lblFirstName
      // 
      this.lblFirstName.Location = new System.Drawing.Point(8, 39);
      this.lblFirstName.Name = "lblFirstName";
      this.lblFirstName.Size = new System.Drawing.Size(80, 17);
      this.lblFirstName.TabIndex = 1035;
      this.lblFirstName.Text = "Vorname";
      // 
      // lblCellPhoneBusiness
      // 
      this.lblCellPhoneBusiness.Location = new System.Drawing.Point(251, 120);
      this.lblCellPhoneBusiness.Name = "lblCellPhoneBusiness";
      this.lblCellPhoneBusiness.Size = new System.Drawing.Size(104, 17);
      this.lblCellPhoneBusiness.TabIndex = 1062;
      this.lblCellPhoneBusiness.Text = "Handy (geschäftl.)";
      // 
      // lblEMailBusiness
      // 
      this.lblEMailBusiness.Location = new System.Drawing.Point(251, 145);
      this.lblEMailBusiness.Name = "lblEMailBusiness";
      this.lblEMailBusiness.Size = new System.Drawing.Size(104, 17);
      this.lblEMailBusiness.TabIndex = 1063;
      this.lblEMailBusiness.Text = "eMail (geschäftl.)";
      // 
      // lblFaxBusiness
      // 
      this.lblFaxBusiness.Location = new System.Drawing.Point(8, 145);
      this.lblFaxBusiness.Name = "lblFaxBusiness";
      this.lblFaxBusiness.Size = new System.Drawing.Size(104, 17);
      this.lblFaxBusiness.TabIndex = 1060;
      this.lblFaxBusiness.Text = "Fax (geschäftl.)";
      // 
      // lblIdSalutation
      // 
      this.lblIdSalutation.Location = new System.Drawing.Point(249, 38);
      this.lblIdSalutation.Name = "lblIdSalutation";
      this.lblIdSalutation.Size = new System.Drawing.Size(58, 18);
      this.lblIdSalutation.TabIndex = 1055;
      this.lblIdSalutation.Text = "Anrede";
      // 
      // lblLastname
      // 
      this.lblLastname.Location = new System.Drawing.Point(8, 65);
      this.lblLastname.Name = "lblLastname";
      this.lblLastname.Size = new System.Drawing.Size(104, 17);
      this.lblLastname.TabIndex = 1052;
      this.lblLastname.Text = "Nachname";
      // 
      // ptxtlEMailBusiness
      // 
      this.ptxtlEMailBusiness.DataField = "EmailBusiness";
      this.ptxtlEMailBusiness.Location = new System.Drawing.Point(355, 145);
      this.ptxtlEMailBusiness.MaxLength = 0;
      this.ptxtlEMailBusiness.Name = "ptxtlEMailBusiness";
      this.ptxtlEMailBusiness.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtlEMailBusiness.Size = new System.Drawing.Size(139, 20);
      this.ptxtlEMailBusiness.TabIndex = 38;
      this.ptxtlEMailBusiness.TypeCode = 0;
      this.ptxtlEMailBusiness.UseParentFont = true;
      // 
      // lblRole
      // 
      this.lblRole.Location = new System.Drawing.Point(8, 94);
      this.lblRole.Name = "lblRole";
      this.lblRole.Size = new System.Drawing.Size(104, 17);
      this.lblRole.TabIndex = 1057;
      this.lblRole.Text = "Funktion";
      // 
      // lblIdDepartment
      // 
      this.lblIdDepartment.Location = new System.Drawing.Point(249, 65);
      this.lblIdDepartment.Name = "lblIdDepartment";
      this.lblIdDepartment.Size = new System.Drawing.Size(58, 18);
      this.lblIdDepartment.TabIndex = 1056;
      this.lblIdDepartment.Text = "Abteilung";
      // 
      // xtraTabPage2
      // 
      this.xtraTabPage2.Controls.Add(this.panelControl2);
      this.xtraTabPage2.Name = "xtraTabPage2";
      this.xtraTabPage2.Size = new System.Drawing.Size(545, 233);
      this.xtraTabPage2.Text = "Privat";
      // 
      // panelControl2
      // 
      this.panelControl2.Controls.Add(this.pdatBirthday);
      this.panelControl2.Controls.Add(this.ptxtPhonePrivat);
      this.panelControl2.Controls.Add(this.ptxtStreetPrivat);
      this.panelControl2.Controls.Add(this.ptxtCityPrivat);
      this.panelControl2.Controls.Add(this.pcbiIdCountryPrivat);
      this.panelControl2.Controls.Add(this.ptxtFaxPrivat);
      this.panelControl2.Controls.Add(this.ptxtZipPrivat);
      this.panelControl2.Controls.Add(this.ptxtCellPhonePrivat);
      this.panelControl2.Controls.Add(this.label4);
      this.panelControl2.Controls.Add(this.lblCellPhonePrivat);
      this.panelControl2.Controls.Add(this.lblPhonePrivat);
      this.panelControl2.Controls.Add(this.lblBirthday);
      this.panelControl2.Controls.Add(this.label3);
      this.panelControl2.Controls.Add(this.lblFaxPrivat);
      this.panelControl2.Controls.Add(this.ptxtEMailPrivat);
      this.panelControl2.Controls.Add(this.lblEMailPrivat);
      this.panelControl2.Controls.Add(this.label5);
      this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl2.Location = new System.Drawing.Point(0, 0);
      this.panelControl2.Name = "panelControl2";
      this.panelControl2.Size = new System.Drawing.Size(545, 233);
      this.panelControl2.TabIndex = 1075;
      // 
      // pdatBirthday
      // 
      this.pdatBirthday.DataField = "Birthday";
      this.pdatBirthday.EditValue = new System.DateTime(0L);
      this.pdatBirthday.Location = new System.Drawing.Point(85, 139);
      this.pdatBirthday.Modified = true;
      this.pdatBirthday.Name = "pdatBirthday";
      this.pdatBirthday.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.pdatBirthday.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      this.pdatBirthday.Properties.Mask.EditMask = "";
      this.pdatBirthday.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.pdatBirthday.Properties.NullDate = new System.DateTime(0L);
      this.pdatBirthday.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
      this.pdatBirthday.ReadOnly = false;
      this.pdatBirthday.Size = new System.Drawing.Size(101, 20);
      this.pdatBirthday.TabIndex = 1076;
      this.pdatBirthday.UseParentFont = true;
      // 
      // ptxtPhonePrivat
      // 
      this.ptxtPhonePrivat.DataField = "PhonePrivat";
      this.ptxtPhonePrivat.Location = new System.Drawing.Point(85, 89);
      this.ptxtPhonePrivat.MaxLength = 0;
      this.ptxtPhonePrivat.Name = "ptxtPhonePrivat";
      this.ptxtPhonePrivat.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtPhonePrivat.Size = new System.Drawing.Size(134, 20);
      this.ptxtPhonePrivat.TabIndex = 48;
      this.ptxtPhonePrivat.TypeCode = 0;
      this.ptxtPhonePrivat.UseParentFont = true;
      // 
      // ptxtStreetPrivat
      // 
      this.ptxtStreetPrivat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.ptxtStreetPrivat.DataField = "StreetPrivat";
      this.ptxtStreetPrivat.Location = new System.Drawing.Point(85, 12);
      this.ptxtStreetPrivat.MaxLength = 0;
      this.ptxtStreetPrivat.Name = "ptxtStreetPrivat";
      this.ptxtStreetPrivat.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtStreetPrivat.Size = new System.Drawing.Size(264, 20);
      this.ptxtStreetPrivat.TabIndex = 40;
      this.ptxtStreetPrivat.TypeCode = 0;
      this.ptxtStreetPrivat.UseParentFont = true;
      // 
      // ptxtCityPrivat
      // 
      this.ptxtCityPrivat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.ptxtCityPrivat.DataField = "CityPrivat";
      this.ptxtCityPrivat.Location = new System.Drawing.Point(149, 37);
      this.ptxtCityPrivat.MaxLength = 0;
      this.ptxtCityPrivat.Name = "ptxtCityPrivat";
      this.ptxtCityPrivat.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtCityPrivat.Size = new System.Drawing.Size(200, 20);
      this.ptxtCityPrivat.TabIndex = 44;
      this.ptxtCityPrivat.TypeCode = 0;
      this.ptxtCityPrivat.UseParentFont = true;
      // 
      // pcbiIdCountryPrivat
      // 
      this.pcbiIdCountryPrivat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.pcbiIdCountryPrivat.DataField = "IdCountryPrivat";
      this.pcbiIdCountryPrivat.DataSource = null;
      this.pcbiIdCountryPrivat.DisplayMember = "";
      this.pcbiIdCountryPrivat.Location = new System.Drawing.Point(84, 60);
      this.pcbiIdCountryPrivat.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdCountryPrivat.Modified = false;
      this.pcbiIdCountryPrivat.Name = "pcbiIdCountryPrivat";
      this.pcbiIdCountryPrivat.ReadOnly = false;
      this.pcbiIdCountryPrivat.Size = new System.Drawing.Size(266, 24);
      this.pcbiIdCountryPrivat.SizeCombo = 80;
      this.pcbiIdCountryPrivat.TabIndex = 46;
      this.pcbiIdCountryPrivat.UseParentFont = true;
      this.pcbiIdCountryPrivat.ValueMember = "";
      // 
      // ptxtFaxPrivat
      // 
      this.ptxtFaxPrivat.DataField = "FaxPrivat";
      this.ptxtFaxPrivat.Location = new System.Drawing.Point(85, 114);
      this.ptxtFaxPrivat.MaxLength = 0;
      this.ptxtFaxPrivat.Name = "ptxtFaxPrivat";
      this.ptxtFaxPrivat.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtFaxPrivat.Size = new System.Drawing.Size(134, 20);
      this.ptxtFaxPrivat.TabIndex = 50;
      this.ptxtFaxPrivat.TypeCode = 0;
      this.ptxtFaxPrivat.UseParentFont = true;
      // 
      // ptxtZipPrivat
      // 
      this.ptxtZipPrivat.DataField = "ZipPrivat";
      this.ptxtZipPrivat.Location = new System.Drawing.Point(85, 37);
      this.ptxtZipPrivat.MaxLength = 0;
      this.ptxtZipPrivat.Name = "ptxtZipPrivat";
      this.ptxtZipPrivat.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtZipPrivat.Size = new System.Drawing.Size(62, 20);
      this.ptxtZipPrivat.TabIndex = 42;
      this.ptxtZipPrivat.TypeCode = 0;
      this.ptxtZipPrivat.UseParentFont = true;
      // 
      // ptxtCellPhonePrivat
      // 
      this.ptxtCellPhonePrivat.DataField = "CellPhonePrivat";
      this.ptxtCellPhonePrivat.Location = new System.Drawing.Point(325, 90);
      this.ptxtCellPhonePrivat.MaxLength = 0;
      this.ptxtCellPhonePrivat.Name = "ptxtCellPhonePrivat";
      this.ptxtCellPhonePrivat.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtCellPhonePrivat.Size = new System.Drawing.Size(134, 20);
      this.ptxtCellPhonePrivat.TabIndex = 52;
      this.ptxtCellPhonePrivat.TypeCode = 0;
      this.ptxtCellPhonePrivat.UseParentFont = true;
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(7, 12);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(104, 17);
      this.label4.TabIndex = 1069;
      this.label4.Text = "Strasse";
      // 
      // lblCellPhonePrivat
      // 
      this.lblCellPhonePrivat.Location = new System.Drawing.Point(241, 93);
      this.lblCellPhonePrivat.Name = "lblCellPhonePrivat";
      this.lblCellPhonePrivat.Size = new System.Drawing.Size(104, 17);
      this.lblCellPhonePrivat.TabIndex = 1066;
      this.lblCellPhonePrivat.Text = "Handy (privat)";
      // 
      // lblPhonePrivat
      // 
      this.lblPhonePrivat.Location = new System.Drawing.Point(7, 91);
      this.lblPhonePrivat.Name = "lblPhonePrivat";
      this.lblPhonePrivat.Size = new System.Drawing.Size(104, 18);
      this.lblPhonePrivat.TabIndex = 1059;
      this.lblPhonePrivat.Text = "Tel. (privat)";
      // 
      // lblBirthday
      // 
      this.lblBirthday.Location = new System.Drawing.Point(7, 142);
      this.lblBirthday.Name = "lblBirthday";
      this.lblBirthday.Size = new System.Drawing.Size(104, 17);
      this.lblBirthday.TabIndex = 1065;
      this.lblBirthday.Text = "Geburtstag";
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(7, 59);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(104, 17);
      this.label3.TabIndex = 1074;
      this.label3.Text = "Land";
      // 
      // lblFaxPrivat
      // 
      this.lblFaxPrivat.Location = new System.Drawing.Point(7, 116);
      this.lblFaxPrivat.Name = "lblFaxPrivat";
      this.lblFaxPrivat.Size = new System.Drawing.Size(104, 18);
      this.lblFaxPrivat.TabIndex = 1061;
      this.lblFaxPrivat.Text = "Fax (privat)";
      // 
      // ptxtEMailPrivat
      // 
      this.ptxtEMailPrivat.DataField = "EmailPrivat";
      this.ptxtEMailPrivat.Location = new System.Drawing.Point(325, 115);
      this.ptxtEMailPrivat.MaxLength = 0;
      this.ptxtEMailPrivat.Name = "ptxtEMailPrivat";
      this.ptxtEMailPrivat.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtEMailPrivat.Size = new System.Drawing.Size(134, 20);
      this.ptxtEMailPrivat.TabIndex = 54;
      this.ptxtEMailPrivat.TypeCode = 0;
      this.ptxtEMailPrivat.UseParentFont = true;
      // 
      // lblEMailPrivat
      // 
      this.lblEMailPrivat.Location = new System.Drawing.Point(241, 118);
      this.lblEMailPrivat.Name = "lblEMailPrivat";
      this.lblEMailPrivat.Size = new System.Drawing.Size(104, 17);
      this.lblEMailPrivat.TabIndex = 1064;
      this.lblEMailPrivat.Text = "eMail (privat)";
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(7, 37);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(104, 17);
      this.label5.TabIndex = 1073;
      this.label5.Text = "Plz/Ort";
      // 
      // xtraTabPage3
      // 
      this.xtraTabPage3.Controls.Add(this.panelControl3);
      this.xtraTabPage3.Name = "xtraTabPage3";
      this.xtraTabPage3.Size = new System.Drawing.Size(545, 233);
      this.xtraTabPage3.Text = "Notizen";
      // 
      // panelControl3
      // 
      this.panelControl3.Controls.Add(this.ptxtNotice);
      this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelControl3.Location = new System.Drawing.Point(0, 0);
      this.panelControl3.Name = "panelControl3";
      this.panelControl3.Size = new System.Drawing.Size(545, 233);
      this.panelControl3.TabIndex = 40;
      // 
      // ptxtNotice
      // 
      this.ptxtNotice.AutoScrollBar = false;
      this.ptxtNotice.DataField = "Notice";
      this.ptxtNotice.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ptxtNotice.Location = new System.Drawing.Point(2, 2);
      this.ptxtNotice.MaxLength = 0;
      this.ptxtNotice.Name = "ptxtNotice";
      this.ptxtNotice.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtNotice.Size = new System.Drawing.Size(541, 229);
      this.ptxtNotice.TabIndex = 39;
      this.ptxtNotice.TypeCode = 0;
      this.ptxtNotice.UseParentFont = true;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 18);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(184, 17);
      this.label1.TabIndex = 1034;
      this.label1.Text = "Verweis auf Ansprechpartner";
      // 
      // pcmbContacts
      // 
      this.pcmbContacts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.pcmbContacts.DataField = "";
      this.pcmbContacts.DataSource = null;
      this.pcmbContacts.DisplayMember = "";
      this.pcmbContacts.EditValueAsSelected = false;
      this.pcmbContacts.Location = new System.Drawing.Point(216, 15);
      this.pcmbContacts.MaxLength = 0;
      this.pcmbContacts.Name = "pcmbContacts";
      this.pcmbContacts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      this.pcmbContacts.ReadOnly = false;
      this.pcmbContacts.Size = new System.Drawing.Size(216, 20);
      this.pcmbContacts.TabIndex = 16;
      this.pcmbContacts.TypeCode = 0;
      this.pcmbContacts.UseParentFont = true;
      this.pcmbContacts.ValueMember = "";
      this.pcmbContacts.SelectedValueChanged += new System.EventHandler(this.pcmbContacts_SelectedValueChanged);
      this.pcmbContacts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMyContacts_KeyDown);
      // 
      // pchkExport
      // 
      this.pchkExport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.pchkExport.DataField = "Export";
      this.pchkExport.Location = new System.Drawing.Point(4, 395);
      this.pchkExport.Name = "pchkExport";
      this.pchkExport.Properties.Caption = "  An Outlook / PocketOutlook übergeben";
      this.pchkExport.Size = new System.Drawing.Size(270, 19);
      this.pchkExport.TabIndex = 50;
      this.pchkExport.UseParentFont = true;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(8, 47);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(104, 17);
      this.label2.TabIndex = 35;
      this.label2.Text = "Name 1";
      // 
      // lblCompanyName2
      // 
      this.lblCompanyName2.Location = new System.Drawing.Point(8, 72);
      this.lblCompanyName2.Name = "lblCompanyName2";
      this.lblCompanyName2.Size = new System.Drawing.Size(104, 17);
      this.lblCompanyName2.TabIndex = 36;
      this.lblCompanyName2.Text = "Name 2";
      // 
      // pcbiIdCountry
      // 
      this.pcbiIdCountry.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.pcbiIdCountry.DataField = "IdCountry";
      this.pcbiIdCountry.DataSource = null;
      this.pcbiIdCountry.DisplayMember = "";
      this.pcbiIdCountry.Location = new System.Drawing.Point(339, 69);
      this.pcbiIdCountry.Margin = new System.Windows.Forms.Padding(1);
      this.pcbiIdCountry.Modified = false;
      this.pcbiIdCountry.Name = "pcbiIdCountry";
      this.pcbiIdCountry.ReadOnly = false;
      this.pcbiIdCountry.Size = new System.Drawing.Size(208, 24);
      this.pcbiIdCountry.SizeCombo = 80;
      this.pcbiIdCountry.TabIndex = 14;
      this.pcbiIdCountry.UseParentFont = true;
      this.pcbiIdCountry.ValueMember = "";
      // 
      // ptxtCompanyName1
      // 
      this.ptxtCompanyName1.DataField = "CompanyName1";
      this.ptxtCompanyName1.Location = new System.Drawing.Point(69, 44);
      this.ptxtCompanyName1.MaxLength = 0;
      this.ptxtCompanyName1.Name = "ptxtCompanyName1";
      this.ptxtCompanyName1.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtCompanyName1.Size = new System.Drawing.Size(184, 20);
      this.ptxtCompanyName1.TabIndex = 4;
      this.ptxtCompanyName1.TypeCode = 0;
      this.ptxtCompanyName1.UseParentFont = true;
      // 
      // ptxtCompanyName2
      // 
      this.ptxtCompanyName2.DataField = "CompanyName2";
      this.ptxtCompanyName2.Location = new System.Drawing.Point(69, 69);
      this.ptxtCompanyName2.MaxLength = 0;
      this.ptxtCompanyName2.Name = "ptxtCompanyName2";
      this.ptxtCompanyName2.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtCompanyName2.Size = new System.Drawing.Size(184, 20);
      this.ptxtCompanyName2.TabIndex = 6;
      this.ptxtCompanyName2.TypeCode = 0;
      this.ptxtCompanyName2.UseParentFont = true;
      // 
      // lblStreet
      // 
      this.lblStreet.Location = new System.Drawing.Point(8, 96);
      this.lblStreet.Name = "lblStreet";
      this.lblStreet.Size = new System.Drawing.Size(104, 18);
      this.lblStreet.TabIndex = 37;
      this.lblStreet.Text = "Strasse";
      // 
      // ptxtStreet
      // 
      this.ptxtStreet.DataField = "Street";
      this.ptxtStreet.Location = new System.Drawing.Point(69, 94);
      this.ptxtStreet.MaxLength = 0;
      this.ptxtStreet.Name = "ptxtStreet";
      this.ptxtStreet.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtStreet.Size = new System.Drawing.Size(184, 20);
      this.ptxtStreet.TabIndex = 8;
      this.ptxtStreet.TypeCode = 0;
      this.ptxtStreet.UseParentFont = true;
      // 
      // lblZipCity
      // 
      this.lblZipCity.Location = new System.Drawing.Point(269, 47);
      this.lblZipCity.Name = "lblZipCity";
      this.lblZipCity.Size = new System.Drawing.Size(64, 17);
      this.lblZipCity.TabIndex = 38;
      this.lblZipCity.Text = "Plz/Ort";
      // 
      // ptxtZip
      // 
      this.ptxtZip.DataField = "Zip";
      this.ptxtZip.Location = new System.Drawing.Point(339, 44);
      this.ptxtZip.MaxLength = 0;
      this.ptxtZip.Name = "ptxtZip";
      this.ptxtZip.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtZip.Size = new System.Drawing.Size(50, 20);
      this.ptxtZip.TabIndex = 10;
      this.ptxtZip.TypeCode = 0;
      this.ptxtZip.UseParentFont = true;
      // 
      // ptxtCity
      // 
      this.ptxtCity.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.ptxtCity.DataField = "City";
      this.ptxtCity.Location = new System.Drawing.Point(391, 44);
      this.ptxtCity.MaxLength = 0;
      this.ptxtCity.Name = "ptxtCity";
      this.ptxtCity.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtCity.Size = new System.Drawing.Size(156, 20);
      this.ptxtCity.TabIndex = 12;
      this.ptxtCity.TypeCode = 0;
      this.ptxtCity.UseParentFont = true;
      // 
      // lblIdCountry
      // 
      this.lblIdCountry.Location = new System.Drawing.Point(269, 72);
      this.lblIdCountry.Name = "lblIdCountry";
      this.lblIdCountry.Size = new System.Drawing.Size(64, 17);
      this.lblIdCountry.TabIndex = 40;
      this.lblIdCountry.Text = "Land";
      // 
      // lblIdAdress
      // 
      this.lblIdAdress.Location = new System.Drawing.Point(8, 17);
      this.lblIdAdress.Name = "lblIdAdress";
      this.lblIdAdress.Size = new System.Drawing.Size(130, 17);
      this.lblIdAdress.TabIndex = 1020;
      this.lblIdAdress.Text = "Verweis auf ID Adresse";
      // 
      // ptxtIdAdress
      // 
      this.ptxtIdAdress.DataField = "IdAdress";
      this.ptxtIdAdress.Location = new System.Drawing.Point(147, 17);
      this.ptxtIdAdress.MaxLength = 0;
      this.ptxtIdAdress.Name = "ptxtIdAdress";
      this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
      this.ptxtIdAdress.Size = new System.Drawing.Size(80, 20);
      this.ptxtIdAdress.TabIndex = 0;
      this.ptxtIdAdress.TypeCode = 0;
      this.ptxtIdAdress.UseParentFont = true;
      this.ptxtIdAdress.TextChanged += new System.EventHandler(this.ptxtIdAdress_TextChanged);
      this.ptxtIdAdress.Leave += new System.EventHandler(this.ptxtIdAdress_Leave);
      // 
      // fraAdress
      // 
      this.fraAdress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.fraAdress.Controls.Add(this.btnSearchAdress);
      this.fraAdress.Controls.Add(this.ptxtIdAdress);
      this.fraAdress.Controls.Add(this.lblIdAdress);
      this.fraAdress.Controls.Add(this.lblIdCountry);
      this.fraAdress.Controls.Add(this.ptxtCity);
      this.fraAdress.Controls.Add(this.ptxtZip);
      this.fraAdress.Controls.Add(this.lblZipCity);
      this.fraAdress.Controls.Add(this.ptxtStreet);
      this.fraAdress.Controls.Add(this.lblStreet);
      this.fraAdress.Controls.Add(this.ptxtCompanyName2);
      this.fraAdress.Controls.Add(this.ptxtCompanyName1);
      this.fraAdress.Controls.Add(this.pcbiIdCountry);
      this.fraAdress.Controls.Add(this.lblCompanyName2);
      this.fraAdress.Controls.Add(this.label2);
      this.fraAdress.Location = new System.Drawing.Point(0, 3);
      this.fraAdress.Name = "fraAdress";
      this.fraAdress.Size = new System.Drawing.Size(563, 123);
      this.fraAdress.TabIndex = 1033;
      this.fraAdress.TabStop = false;
      // 
      // btnSearchAdress
      // 
      this.btnSearchAdress.Appearance.Options.UseFont = true;
      this.btnSearchAdress.Location = new System.Drawing.Point(233, 17);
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
      // btnNew
      // 
      this.btnNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnNew.Location = new System.Drawing.Point(323, 398);
      this.btnNew.Name = "btnNew";
      this.btnNew.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem2.Text = "Neu";
      superToolTip2.Items.Add(toolTipTitleItem2);
      this.btnNew.SuperTip = superToolTip2;
      this.btnNew.TabIndex = 1021;
      this.btnNew.Visible = false;
      this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
      // 
      // btnEdit
      // 
      this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnEdit.Location = new System.Drawing.Point(369, 398);
      this.btnEdit.Name = "btnEdit";
      this.btnEdit.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem3.Text = "Bearbeiten";
      superToolTip3.Items.Add(toolTipTitleItem3);
      this.btnEdit.SuperTip = superToolTip3;
      this.btnEdit.TabIndex = 1022;
      this.btnEdit.Visible = false;
      this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
      // 
      // btnDelete
      // 
      this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnDelete.Location = new System.Drawing.Point(415, 398);
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem4.Text = "Löschen";
      superToolTip4.Items.Add(toolTipTitleItem4);
      this.btnDelete.SuperTip = superToolTip4;
      this.btnDelete.TabIndex = 1035;
      this.btnDelete.Visible = false;
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // btnCheck
      // 
      this.btnCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnCheck.Location = new System.Drawing.Point(470, 398);
      this.btnCheck.Name = "btnCheck";
      this.btnCheck.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem5.Text = "Übernehmen";
      superToolTip5.Items.Add(toolTipTitleItem5);
      this.btnCheck.SuperTip = superToolTip5;
      this.btnCheck.TabIndex = 1036;
      this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnCancel.Location = new System.Drawing.Point(516, 398);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem6.Text = "Abbrechen";
      superToolTip6.Items.Add(toolTipTitleItem6);
      this.btnCancel.SuperTip = superToolTip6;
      this.btnCancel.TabIndex = 1037;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // frmMyContacts
      // 
      this.ClientSize = new System.Drawing.Size(563, 445);
      this.ControlBox = false;
      this.Controls.Add(this.fraAdress);
      this.Controls.Add(this.fraContact);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.pchkExport);
      this.Controls.Add(this.btnCheck);
      this.Controls.Add(this.btnNew);
      this.Controls.Add(this.btnDelete);
      this.Controls.Add(this.btnEdit);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmMyContacts";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Kontakt";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMyContacts_Closing);
      this.Load += new System.EventHandler(this.frmMyContacts_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMyContacts_HelpRequested);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMyContacts_KeyDown);
      this.fraContact.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
      this.xtraTabControl1.ResumeLayout(false);
      this.xtraTabPage1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ptxtTitle.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtForename.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtFaxBusiness.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtSurname.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtPhoneBusiness.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtRole.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCellPhoneBusiness.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtlEMailBusiness.Properties)).EndInit();
      this.xtraTabPage2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
      this.panelControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pdatBirthday.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pdatBirthday.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtPhonePrivat.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtStreetPrivat.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCityPrivat.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtFaxPrivat.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtZipPrivat.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCellPhonePrivat.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtEMailPrivat.Properties)).EndInit();
      this.xtraTabPage3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
      this.panelControl3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ptxtNotice.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcmbContacts.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pchkExport.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtStreet.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtZip.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtCity.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
      this.fraAdress.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    public frmMyContacts(AppSettings clsAppSettings)
    {
      Init(clsAppSettings);
    }
    public frmMyContacts(AppSettings clsAppSettings, string idEmployee)
    {
      msDefaultIdEmployee = idEmployee;
      Init(clsAppSettings);
    }
    private void Init(AppSettings clsAppSettings)
    {
      this.mclsAppSettings = clsAppSettings;
      // SetFormValues runs before the controls exist and SetupForm after InitializeComponent
      // creates them, so any setup that touches controls must come after InitializeComponent.
      clsAppSettings.SetFormValues(this);
      InitializeComponent();
      clsAppSettings.SetupForm(this);
      mclsAdress = new Adress(clsAppSettings.Connection);
      mclsContacts = new Adress_Contacts(clsAppSettings.Connection);
      // The three constant lists and both country combos are filled before
      // TranslateSDCombiBoxColumns processes the combo columns.
      clsAppSettings.Constants.FillListControl(clsAppSettings.Constants.TypeAttentionTo, pcbiIdAttentionTo);
      clsAppSettings.Constants.FillListControl(clsAppSettings.Constants.TypeSalutation, pcbiIdSalutation);
      clsAppSettings.Constants.FillListControl(clsAppSettings.Constants.TypeDepartment, pcbiIdDepartment);
      clsAppSettings.Countries.FillListControl(pcbiIdCountry);
      clsAppSettings.Countries.FillListControl(pcbiIdCountryPrivat);
      clsAppSettings.TranslateSDCombiBoxColumns(this);
    }
    bool IsModified
    {
      get
      {
        // True when any control reports a change or the edit flag is set. Setting false clears
        // only mbEditFlag, so control-level flags stay until ClearModifiedFlag.
        return ScreenHandler.IsModified(this) || mbEditFlag;
      }
      set
      {
        mbEditFlag = value;
      }
    }
    RedemptionHelper RedHelper
    {
      get
      {
        // Created on first access and reused for every later synchronization.
        if (m_helper == null)
        {
          m_helper = new RedemptionHelper();
        }
        return m_helper;
      }
      set
      {
        m_helper = value;
      }
    }
    bool IsListedAdress
    {
      get
      {
        // An empty ID, or one containing 99999 anywhere, counts as not listed. RecordAdd and
        // RecordUpdate write 99999 as the placeholder, and an unlisted address makes fraAdress
        // editable.
        if (ptxtIdAdress.Text == "" || ptxtIdAdress.Text.IndexOf("99999") != -1)
        {
          return false;
        }
        else
        {
          return true;
        }
      }
    }
    bool IsListedContact
    {
      get
      {
        // No selected value, or one that converts to an empty string, counts as no listed contact.
        if (DataHandler.CString(pcmbContacts.SelectedValue) == "")
        {
          return false;
        }
        else
        {
          return true;
        }
      }
    }
    protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
    {
      return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
    }
    public bool RecordAdd()
    {
      bool functionReturnValue = false;
      try
      {
        // A new record gets the default employee, the placeholder address 99999 and export
        // switched on.
        mclsContacts.Add();
        mclsContacts.IdEmployee = msDefaultIdEmployee;
        mclsContacts.IdAdress = "99999";
        mclsContacts.Export = true;
        RecordDisplay();
        // Set after RecordDisplay, which clears it, so leaving the address ID field reloads
        // whatever address the user types.
        mbReRead = true;
        SwitchEditMode(true);
        functionReturnValue = true;
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
      }
      return functionReturnValue;
    }
    public bool RecordDelete()
    {
      bool functionReturnValue = false;
      try
      {
        // Deletes only a loaded record that is not in add or edit mode. The form is cleared only
        // if Delete reports success.
        if (!mclsContacts.IsNothing && mclsContacts.EditMode == TableHandler.enuEditModes.enuModeNone && mclsContacts.Delete(true))
        {
          FormClear();
          functionReturnValue = true;
        }
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
      }
      return functionReturnValue;
    }
    private void RecordDisplay()
    {
      try
      {
        // The combo is cleared and refilled with the contacts of this record's address, with
        // "-Neuer Kontakt-" as the placeholder, before DisplayAtForm sets the values.
        pcmbContacts.Properties.Items.Clear();
        mclsContacts.FillListControlForeAndSurename(mclsContacts.IdAdress.ToString(), pcmbContacts, "-Neuer Kontakt-");
        mclsContacts.DisplayAtForm(this);
        // When the record links to another contact, that contact is read and displayed over the
        // form, so its fields overwrite the ones just shown.
        if (DataHandler.Zero2Space(mclsContacts.IdContact) != "")
        {
          Tables.Adress_Contacts clsContacts = new Tables.Adress_Contacts(mclsAppSettings.Connection);
          if (clsContacts.Read(mclsContacts.IdContact.ToString(), ExHandler.enuExHandling.Ignore))
          {
            clsContacts.DisplayAtForm(this);
            // Export is taken from this record rather than the linked one. It is marked unmodified
            // so it does not count as a user change.
            pchkExport.Checked = DataHandler.CBoolean(mclsContacts.Export);
            pchkExport.IsModified = false;
            //load adress
            if (clsContacts.UseCompanyAdress.CBoolean() && mclsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Ignore))
            {
              // Reached only when the linked contact uses the company address and the ID now in
              // the field reads successfully.
              mclsAdress.DisplayAtControl(fraAdress);
            }
            // Selects the linked contact's entry in the combo by its IdAuto.
            ScreenHandler.ComboLocate(pcmbContacts, clsContacts.FieldValGet("IdAuto"));
          }
        }
        else if (IsListedAdress && mclsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Ignore))
        {
          mclsAdress.DisplayAtControl(fraAdress);
        }
        // Edit modes are recomputed here because the listed or unlisted state depends on the
        // values just displayed.
        AdressSetEditMode();
        ContactsSetEditMode();
        mbReRead = false;
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
      }
    }
    public bool RecordEdit()
    {
      bool functionReturnValue = false;
      try
      {
        if (!mclsContacts.IsNothing)
        {
          mclsContacts.Edit();
          SwitchEditMode(true);
          functionReturnValue = true;
        }
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
        functionReturnValue = false;
      }
      return functionReturnValue;
    }
    public bool RecordReadAndDisplay(string id, ExHandler.enuExHandling iOnEx)
    {
      try
      {
        // Any exception from the read or the display lands in the catch, where iOnEx decides how
        // it is reported, and the method returns false.
        mclsContacts.Read(id, ExHandler.enuExHandling.Exit);
        RecordDisplay();
        return true;
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
        return false;
      }
    }
    public bool RecordUpdate()
    {
      // Captured before any change so the catch can restore it and the sync condition below can
      // tell an add from an edit.
      TableHandler.enuEditModes enuEditMode = mclsContacts.EditMode;
      try
      {
        //contact
        ScreenHandler.CheckInput(this);
        mclsContacts.AcceptFromForm(this);
        // An empty address ID is stored as the 99999 placeholder, so the address read that follows
        // always gets an ID.
        if (mclsContacts.IdAdress.ToString() == "")
        {
          mclsContacts.IdAdress = "99999";
        }
        mclsAdress.Read(mclsContacts.IdAdress.ToString(), ExHandler.enuExHandling.Exit);
        // The link to another contact comes from the combo selection, not from a bound control.
        mclsContacts.IdContact = DataHandler.Zero2Space(pcmbContacts.SelectedValue);
        mclsContacts.Update();
        miIdReturn = DataHandler.CInt(mclsContacts.IdAuto);
        // Synchronizes after an add when the auto-sync setting is on, or after an edit of a
        // contact that already has a non-empty IdOutlook.
        if ((enuEditMode == TableHandler.enuEditModes.enuModeAdd && mclsAppSettings.IniValues.AdressAutoOutlookSync) || (string.Compare(mclsContacts.IdOutlook.ToString(), "", false) != 0 && enuEditMode == TableHandler.enuEditModes.enuModeEdit))
        {
          SynchronizeContact(RedHelper, mclsContacts, false, mclsAppSettings.IniValues.AdressDefaultOutlookSyncAccount, mclsAppSettings.IniValues.AdressDefaultOutlookSyncFolder);
        }
        // When IdAuto is still zero after Update, the ID is derived from the counter; for example,
        // NextIdAuto 42 gives 41.
        if (miIdReturn == 0)
        {
          miIdReturn = mclsContacts.NextIdAuto - 1;
        }
        mbRecordUpdated = true;
        // Clears only mbEditFlag; the controls' modified flags are not reset here.
        IsModified = false;
        mclsContacts.CancelUpdate();
        return true;
      }
      catch (Exception ex)
      {
        // On failure the original edit mode is put back, so the user can correct the input and
        // save again.
        mclsContacts.EditMode = enuEditMode;
        mclsAppSettings.ExHandler.ShowException(ex);
        return false;
      }
    }
    public void SwitchEditMode(bool bAllowEdit)
    {
      // The accept button is enabled only while editing, and New and Edit only while not editing.
      btnCheck.Enabled = bAllowEdit;
      btnNew.Enabled = bAllowEdit == false;
      btnEdit.Enabled = bAllowEdit == false;
      ScreenHandler.SetEditMode(this, bAllowEdit);
      if (bAllowEdit)
      {
        // These run after the form-wide SetEditMode so that the narrower rules for the address and
        // contact frames override it, and then focus moves to the address ID.
        AdressSetEditMode();
        ContactsSetEditMode();
        ptxtIdAdress.Focus();
      }
    }
    private void PanelAdressClear()
    {
      // Clears only the first company name and requests a re-read on the next leave of the ID
      // field.
      ptxtCompanyName1.Text = "";
      mbReRead = true;
    }
    private void PanelContactClear()
    {
      ptxtForename.Text = "";
      ptxtSurname.Text = "";
    }
    public bool AdressReadAndDisplay(ExHandler.enuExHandling iOnEx)
    {
      try
      {
        mclsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Exit);
        // The address frame is filled only for addresses that are not miscellaneous, but the
        // contacts combo is refilled for the ID in every case.
        if (mclsAdress.IsMiscellaneousAdress(mclsAdress.ID.ToString()) == false)
        {
          mclsAdress.DisplayAtControl(fraAdress);
        }
        mclsAdress.Contacts.FillListControlForeAndSurename(mclsAdress.ID.ToString(), pcmbContacts, "-Neuer Kontakt-");
        mbReRead = false;
        return true;
      }
      catch (Exception ex)
      {
        // On failure mbReRead stays true through PanelAdressClear, so the next leave of the field
        // tries again.
        PanelAdressClear();
        mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
        return false;
      }
    }
    public bool CancelEdit()
    {
      bool functionReturnValue = true;
      try
      {
        // When the record is not updateable, nothing is asked and true is returned, which lets the
        // form close.
        if (mclsContacts.IsUpdateable)
        {
          if ((IsModified))
          {
            // Yes saves and returns the save result, so a failed save keeps the form open. No
            // discards the changes, and any other answer cancels.
            switch (mclsAppSettings.ExHandler.DlgSaveChanges())
            {
              //Ja
              case DialogResult.Yes:
                functionReturnValue = RecordUpdate();
                break;
              //Nein
              case DialogResult.No:
                functionReturnValue = true;
                break;
              //Abbrechen
              default:
                functionReturnValue = false;
                break;
            }

          }

          if ((functionReturnValue))
          {
            mclsContacts.CancelUpdate();
            SwitchEditMode(false);
          }

        }
        return functionReturnValue;
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
        return functionReturnValue;
      }
    }
    protected override void Dispose(bool disposing)
    {
      // Fensterposition und Größe speichern
      mclsAppSettings.SetIniFormValues(this);
      // Vorsicht: Aus dem Designer-Code nicht löschen !!
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void AdressSetEditMode()
    {
      // Applies only while the record is updateable. fraAdress is editable only for unlisted
      // addresses, while the ID field always stays editable so another address can be entered.
      if (mclsContacts.IsUpdateable)
      {
        //if we have not a normal (= listed-) adress (e.g. with constant IdAdress)
        bool bEdiiFlag = !IsListedAdress;
        ScreenHandler.SetEditMode(fraAdress, bEdiiFlag);
        ScreenHandler.SetEditMode(ptxtIdAdress, true);
      }
    }
    private void ContactsSetEditMode()
    {
      // Follows the same pattern: the contact frame is editable only when no listed contact is
      // selected, and the combo always stays editable.
      if (mclsContacts.IsUpdateable)
      {
        //if we have not a normal (= listed-) contact
        bool bEdiiFlag = !IsListedContact;
        ScreenHandler.SetEditMode(fraContact, bEdiiFlag);
        ScreenHandler.SetEditMode(pcmbContacts, true);
      }
    }

    public void FormClear()
    {
      // Ends the update, marks the record as empty and clears every control on the form.
      mclsContacts.CancelUpdate();
      mclsContacts.IsNothing = true;
      ScreenHandler.ControlClear(this);
    }
    #region "EVENTS"
    //*******************************************************
    // EVENTS

    //---------------------------------------------------
    private void frmMyContacts_Load(object sender, System.EventArgs e)
    {
      try
      {
        toolTip1.SetToolTip(ptxtIdAdress, mclsAppSettings.ToolTipSearchWithStrgF);
        ptxtNotice.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
        // Resets the modified state after construction has filled the controls, so only later user
        // changes count.
        ScreenHandler.ClearModifiedFlag(this);
        mbEditFlag = false;
        mclsAppSettings.IndivAfterOpen(this, true);
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
      }
    }
    private void frmMyContacts_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      try
      {
        // Escape closes the form, which runs frmMyContacts_Closing and therefore CancelEdit.
        if ((e.KeyCode == Keys.Escape))
        {
          e.Handled = true;
          this.Close();
        }
        // Enter saves and closes, except in the notes field, where Enter is left to the editor.
        if ((e.KeyCode == Keys.Return && !ptxtNotice.Focused))
        {
          e.Handled = true;
          if (RecordUpdate())
          {
            this.Close();
          }

        }
        // This evaluates as (Ctrl+F) or F2, because && binds tighter than ||.
        if ((e.KeyCode == Keys.F && e.Control || e.KeyCode == Keys.F2))
        {
          btnSearchAdress.PerformClick();
        }
      }
      catch 
      {
        //Ignore
      }
    }
    private void frmMyContacts_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
      DisplayHelp(this,"Kontakte.htm");
      // Marked handled so the default help handling does not also run.
      hlpevent.Handled = true;
    }
    private void btnSearchAdress_Click(object sender, System.EventArgs e)
    {
      try
      {
        using (var frmSearch = new frmAdressSearching(mclsAppSettings, false))
        {
          frmSearch.ShowDialog();
          string selectedId = frmSearch.SelectedID;
          // An empty SelectedID, such as after the dialog closes without a choice, leaves the
          // field unchanged.
          if (!(string.IsNullOrEmpty(selectedId)))
          {
            ptxtIdAdress.Text = selectedId;
            AdressReadAndDisplay(ExHandler.enuExHandling.Exit);
          }
        }
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
      }
    }
    
      private void ptxtIdAdress_TextChanged(object sender, System.EventArgs e)
      {
        // Reacts only while the field has focus, so text set by code from elsewhere does not mark
        // a re-read.
        if ((ptxtIdAdress.Focused))
        {
          AdressSetEditMode();
          mbReRead = true;
        }
      }
      private void ptxtIdAdress_Leave(object sender, System.EventArgs e)
      {
        if ((mbReRead))
          AdressReadAndDisplay(ExHandler.enuExHandling.Show);
      }

    private void pcmbContacts_SelectedValueChanged(object sender, EventArgs e)
    {
      try
      {
        // Only acts while the combo has focus; any exception in this handler is swallowed.
        if (pcmbContacts.Focused)
        {
          ContactsSetEditMode();
          if (IsListedContact)
          {
            Adress_Contacts clsContact = new Adress_Contacts(mclsAppSettings.Connection);
            if (clsContact.Read(pcmbContacts.SelectedValue.ToString(), ExHandler.enuExHandling.Ignore))
            {
              clsContact.DisplayAtControl(fraContact);
            }
          }
        }
      }
      catch
      {
      }
    }
    private void btnNew_Click(object sender, EventArgs e)
    {
      RecordAdd();
    }
    private void btnEdit_Click(object sender, EventArgs e)
    {
      RecordEdit();
    }
    private void btnDelete_Click(object sender, EventArgs e)
    {
      RecordDelete();
    }
    private void btnCheck_Click(object sender, EventArgs e)
    {
      // The form closes only when the save succeeds and otherwise stays open with the input.
      if (RecordUpdate())
      {
        this.Close();
      }
    }
    private void btnCancel_Click(object sender, EventArgs e)
    {
      // Close goes through frmMyContacts_Closing, so unsaved changes still trigger the prompt.
      this.Close();
    }
    private void frmMyContacts_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // A false result from CancelEdit, when Cancel is chosen or the save fails, keeps the form
      // open.
      e.Cancel = !CancelEdit();
    }
    //---------------------------------------------------
    #endregion
  }
}
