/*
 * Implements a dialog that creates a part invoice from the source document passed to the
 * constructor. On load it fills the pick lists and proposes descriptions, payment terms, account,
 * tax setting and tax rate taken from the source document. The net and gross boxes convert into
 * each other using the read-only rate in ptxtVAT1, which DisplayVAT or the tax-setting handler
 * keep current. OK writes the new header, a single position carrying the net amount, and the
 * source document's part-invoice counter, all in one transaction. It then returns the new document
 * id through miReturnNewIdDoc.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZallaFen;
using ZenlaVik.Tables;
using ZallaFen.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Skins;
using System.Data;

#endregion

namespace ZenlaVik
{
    /// <summary>
    /// Dialog form; the caller reads miReturnNewIdDoc after it closes to learn which document was
    /// created.
    /// </summary>
    public class frmDocsConvertPartInvoice : DevExpress.XtraEditors.XtraForm
    {
        #region Public Fields

        /// <summary>
        /// Rückgabe-Wert, die neue Id der Teilrechnung.
        /// </summary>
        public int miReturnNewIdDoc;

        /// <summary>
        /// Parameter-Wert, Doc-Type der Summenrechnung.
        /// </summary>
        public int miParamTargetIdDocType = 20; // Summenrechnung

        /// <summary>
        /// Parameter-Wert, Id des Formulars der Summenrechnung.
        /// </summary>
        public int miParamDocSpecificationId = 3010; // classic

        #endregion

        #region Private Fields

        /// <summary>
        /// Nachweisdokument
        /// </summary>
        private DocsMerchandise mclsDocs;

        /// <summary>
        /// Program/User-Settings
        /// </summary>
        private AppSettings mclsAppSettings;

        /// <summary>
        /// Sachkonten
        /// </summary>
        private Accounts mclsAccounts;

        /// <summary>
        /// Empfänger-Datei (Adressen) 
        /// </summary>
        private Adress mclsAdress;

        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine2;
        private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine1;
        private System.Windows.Forms.Label lblKurztext2;
        private System.Windows.Forms.Label lblKurztext1;
        private ZallaFen.Controls.IO.SDTextBox ptxtGrossAmount;
        private System.Windows.Forms.Label lblGrossAmount;
        private ZallaFen.Controls.IO.SDTextBox ptxtNetAmount;
        private System.Windows.Forms.Label lblNetAmount;
        private System.Windows.Forms.Label label7;
        private ZallaFen.Controls.IO.SDTextBox ptxtPaymentDiscount;
        private System.Windows.Forms.Label lblPaymentDiscount;
        private ZallaFen.Controls.IO.SDTextBox ptxtPaymentDiscountDays;
        private System.Windows.Forms.Label lblPaymentDiscountDays;
        private ZallaFen.Controls.IO.SDTextBox ptxtPaymentDays;
        private System.Windows.Forms.Label lblPaymentDays;
        /// <summary>
        /// Read-only and out of the tab order; it is filled only by code and is the rate that every
        /// net/gross conversion parses.
        /// </summary>
        private ZallaFen.Controls.IO.SDTextBox ptxtVAT1;
        private System.Windows.Forms.Label lblVAT1;
        private ZallaFen.Controls.IO.SDCombiBox pcbiAccount;
        private System.Windows.Forms.Label lblAccount;
        private DevExpress.XtraEditors.GroupControl groupControlGeneral;
        private DevExpress.XtraEditors.GroupControl groupControlAccounting;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its text is copied as VATSettings into the new header, and typing in it re-derives the
        /// VAT code and the rate.
        /// </summary>
        private ZallaFen.Controls.IO.SDCombiBox pcmbVATSetting;
        private System.Windows.Forms.Label lblVAT;
        private ZallaFen.Controls.IO.SDComboBox pcmbVAT;
        private ZallaFen.Controls.IO.SDComboBox pcmbTermsOfPayment;

        /// <summary>
        /// Disposed in Dispose together with the controls registered in it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="clsX">AppSettings-Handler</param>
        /// <param name="clsDocs">Stammdaten Nachweis</param>
        public frmDocsConvertPartInvoice(AppSettings clsX, DocsMerchandise clsDocs)
        {
            this.mclsAppSettings = clsX;
            // Called before InitializeComponent, whereas SetupForm below runs afterwards, once the
            // controls exist.
            this.mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            this.mclsAppSettings.SetupForm(this);
            this.mclsDocs = clsDocs;
            // Both table handlers share the application connection, which btnOk_Click also uses
            // for its transaction.
            this.mclsAccounts = new Accounts(this.mclsAppSettings.Connection);
            this.mclsAdress = new Adress(this.mclsAppSettings.Connection);
        }

        /// <summary>
        /// FormPainter für Skins.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Steuersatz des Empfängers anzeigen
        /// </summary>
        private void DisplayVAT()
        {
            try
            {
                // Read expects the address key as a string.
                string strIdAdress = this.mclsDocs.Recipients.IdAdress.ToString(); // Adresse holen       
                this.pcmbVATSetting.Text = ZallaFen.DataHandler.CString(this.mclsDocs.VATSettings);
                // The rate is only refreshed when the recipient address can be read; otherwise
                // ptxtVAT1 keeps its previous text.
                if (this.mclsAdress.Read(strIdAdress, ZallaFen.ExHandler.enuExHandling.DisplayException))
                {
                    float fVAT = 0;
                    int iIdCountry = ZallaFen.DataHandler.CInt(this.mclsDocs.Recipients.IdCountry);
                    // If the country record cannot be read, fVAT stays 0 and the box shows "0.00".
                    if (this.mclsAppSettings.Countries.Read(iIdCountry.ToString(),
                       ZallaFen.ExHandler.enuExHandling.DisplayException))
                    {
                        // The column name is built from the selected VAT code, e.g. selected value
                        // 1 reads the country field "VAT1", so pcmbVAT must already hold a
                        // selection.
                        fVAT = ZallaFen.DataHandler.CFloat(this.mclsAppSettings.Countries.FieldValGet("VAT" + this.pcmbVAT.SelectedValue.ToString()));
                    }
                    this.ptxtVAT1.Text = ZallaFen.DataHandler.FormatValue(fVAT, "0.00");
                }
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Runs on every Dispose call, before the controls are released.
            this.mclsAppSettings.SetIniFormValues(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form Designer generierter Code

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtDescriptionLine2 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblKurztext2 = new System.Windows.Forms.Label();
            this.lblKurztext1 = new System.Windows.Forms.Label();
            this.ptxtGrossAmount = new ZallaFen.Controls.IO.SDTextBox();
            this.lblGrossAmount = new System.Windows.Forms.Label();
            this.ptxtNetAmount = new ZallaFen.Controls.IO.SDTextBox();
            this.lblNetAmount = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.ptxtPaymentDiscount = new ZallaFen.Controls.IO.SDTextBox();
            this.lblPaymentDiscount = new System.Windows.Forms.Label();
            this.ptxtPaymentDiscountDays = new ZallaFen.Controls.IO.SDTextBox();
            this.lblPaymentDiscountDays = new System.Windows.Forms.Label();
            this.ptxtPaymentDays = new ZallaFen.Controls.IO.SDTextBox();
            this.lblPaymentDays = new System.Windows.Forms.Label();
            this.ptxtVAT1 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblVAT1 = new System.Windows.Forms.Label();
            this.pcbiAccount = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.groupControlGeneral = new DevExpress.XtraEditors.GroupControl();
            this.groupControlAccounting = new DevExpress.XtraEditors.GroupControl();
            this.pcmbTermsOfPayment = new ZallaFen.Controls.IO.SDComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblVAT = new System.Windows.Forms.Label();
            this.pcmbVAT = new ZallaFen.Controls.IO.SDComboBox();
            this.pcmbVATSetting = new ZallaFen.Controls.IO.SDCombiBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtGrossAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtNetAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDiscountDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtVAT1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGeneral)).BeginInit();
            this.groupControlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAccounting)).BeginInit();
            this.groupControlAccounting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbTermsOfPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(258, 407);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Übernehmen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnOk.SuperTip = superToolTip1;
            this.btnOk.TabIndex = 997;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(304, 407);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Abbrechen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCancel.SuperTip = superToolTip2;
            this.btnCancel.TabIndex = 999;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ptxtDescriptionLine2
            // 
            this.ptxtDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
            this.ptxtDescriptionLine2.Location = new System.Drawing.Point(6, 95);
            this.ptxtDescriptionLine2.MaxLength = 40;
            this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
            // 
            // 
            // 
            this.ptxtDescriptionLine2.Properties.MaxLength = 40;
            this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine2.Size = new System.Drawing.Size(328, 20);
            this.ptxtDescriptionLine2.TabIndex = 4;
            this.ptxtDescriptionLine2.TypeCode = 0;
            this.ptxtDescriptionLine2.UseParentFont = true;
            // 
            // ptxtDescriptionLine1
            // 
            this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
            this.ptxtDescriptionLine1.Location = new System.Drawing.Point(6, 46);
            this.ptxtDescriptionLine1.MaxLength = 40;
            this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
            // 
            // 
            // 
            this.ptxtDescriptionLine1.Properties.MaxLength = 40;
            this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine1.Size = new System.Drawing.Size(328, 20);
            this.ptxtDescriptionLine1.TabIndex = 2;
            this.ptxtDescriptionLine1.TypeCode = 0;
            this.ptxtDescriptionLine1.UseParentFont = true;
            // 
            // lblKurztext2
            // 
            this.lblKurztext2.Location = new System.Drawing.Point(7, 76);
            this.lblKurztext2.Name = "lblKurztext2";
            this.lblKurztext2.Size = new System.Drawing.Size(84, 17);
            this.lblKurztext2.TabIndex = 11;
            this.lblKurztext2.Text = "Kurztext2";
            // 
            // lblKurztext1
            // 
            this.lblKurztext1.Location = new System.Drawing.Point(7, 26);
            this.lblKurztext1.Name = "lblKurztext1";
            this.lblKurztext1.Size = new System.Drawing.Size(84, 17);
            this.lblKurztext1.TabIndex = 8;
            this.lblKurztext1.Text = "Kurztext1";
            // 
            // ptxtGrossAmount
            // 
            this.ptxtGrossAmount.DataField = "";
            this.ptxtGrossAmount.Location = new System.Drawing.Point(116, 48);
            this.ptxtGrossAmount.MaxLength = 15;
            this.ptxtGrossAmount.Name = "ptxtGrossAmount";
            // 
            // 
            // 
            this.ptxtGrossAmount.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtGrossAmount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtGrossAmount.Properties.MaxLength = 15;
            this.ptxtGrossAmount.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtGrossAmount.Size = new System.Drawing.Size(84, 20);
            this.ptxtGrossAmount.TabIndex = 8;
            this.ptxtGrossAmount.TypeCode = 0;
            this.ptxtGrossAmount.UseParentFont = true;
            this.ptxtGrossAmount.TextChanged += new System.EventHandler(this.ptxtGrossAmount_TextChanged);
            // 
            // lblGrossAmount
            // 
            this.lblGrossAmount.Location = new System.Drawing.Point(116, 29);
            this.lblGrossAmount.Name = "lblGrossAmount";
            this.lblGrossAmount.Size = new System.Drawing.Size(84, 17);
            this.lblGrossAmount.TabIndex = 15;
            this.lblGrossAmount.Text = "Bruttobetrag";
            // 
            // ptxtNetAmount
            // 
            this.ptxtNetAmount.DataField = "";
            this.ptxtNetAmount.Location = new System.Drawing.Point(6, 48);
            this.ptxtNetAmount.MaxLength = 15;
            this.ptxtNetAmount.Name = "ptxtNetAmount";
            // 
            // 
            // 
            this.ptxtNetAmount.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtNetAmount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtNetAmount.Properties.MaxLength = 15;
            this.ptxtNetAmount.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtNetAmount.Size = new System.Drawing.Size(84, 20);
            this.ptxtNetAmount.TabIndex = 6;
            this.ptxtNetAmount.TypeCode = 0;
            this.ptxtNetAmount.UseParentFont = true;
            this.ptxtNetAmount.TextChanged += new System.EventHandler(this.ptxtNetAmount_TextChanged);
            // 
            // lblNetAmount
            // 
            this.lblNetAmount.Location = new System.Drawing.Point(7, 29);
            this.lblNetAmount.Name = "lblNetAmount";
            this.lblNetAmount.Size = new System.Drawing.Size(103, 17);
            this.lblNetAmount.TabIndex = 17;
            this.lblNetAmount.Text = "Nettobetrag";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 120);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(166, 17);
            this.label7.TabIndex = 56;
            this.label7.Text = "Zahlung";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtPaymentDiscount
            // 
            this.ptxtPaymentDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtPaymentDiscount.DataField = "PaymentDiscount";
            this.ptxtPaymentDiscount.Location = new System.Drawing.Point(288, 95);
            this.ptxtPaymentDiscount.MaxLength = 0;
            this.ptxtPaymentDiscount.Name = "ptxtPaymentDiscount";
            // 
            // 
            // 
            this.ptxtPaymentDiscount.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPaymentDiscount.Size = new System.Drawing.Size(46, 20);
            this.ptxtPaymentDiscount.TabIndex = 14;
            this.ptxtPaymentDiscount.TypeCode = 0;
            this.ptxtPaymentDiscount.UseParentFont = true;
            // 
            // lblPaymentDiscount
            // 
            this.lblPaymentDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPaymentDiscount.Location = new System.Drawing.Point(242, 73);
            this.lblPaymentDiscount.Name = "lblPaymentDiscount";
            this.lblPaymentDiscount.Size = new System.Drawing.Size(91, 17);
            this.lblPaymentDiscount.TabIndex = 55;
            this.lblPaymentDiscount.Text = "Skonto-%";
            this.lblPaymentDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ptxtPaymentDiscountDays
            // 
            this.ptxtPaymentDiscountDays.DataField = "PaymentDiscountDays";
            this.ptxtPaymentDiscountDays.Location = new System.Drawing.Point(116, 95);
            this.ptxtPaymentDiscountDays.MaxLength = 0;
            this.ptxtPaymentDiscountDays.Name = "ptxtPaymentDiscountDays";
            // 
            // 
            // 
            this.ptxtPaymentDiscountDays.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPaymentDiscountDays.Size = new System.Drawing.Size(46, 20);
            this.ptxtPaymentDiscountDays.TabIndex = 12;
            this.ptxtPaymentDiscountDays.TypeCode = 0;
            this.ptxtPaymentDiscountDays.UseParentFont = true;
            // 
            // lblPaymentDiscountDays
            // 
            this.lblPaymentDiscountDays.Location = new System.Drawing.Point(117, 73);
            this.lblPaymentDiscountDays.Name = "lblPaymentDiscountDays";
            this.lblPaymentDiscountDays.Size = new System.Drawing.Size(73, 17);
            this.lblPaymentDiscountDays.TabIndex = 54;
            this.lblPaymentDiscountDays.Text = "Skonto-Tg.";
            this.lblPaymentDiscountDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtPaymentDays
            // 
            this.ptxtPaymentDays.DataField = "PaymentDays";
            this.ptxtPaymentDays.Location = new System.Drawing.Point(6, 95);
            this.ptxtPaymentDays.MaxLength = 0;
            this.ptxtPaymentDays.Name = "ptxtPaymentDays";
            // 
            // 
            // 
            this.ptxtPaymentDays.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPaymentDays.Size = new System.Drawing.Size(46, 20);
            this.ptxtPaymentDays.TabIndex = 10;
            this.ptxtPaymentDays.TypeCode = 0;
            this.ptxtPaymentDays.UseParentFont = true;
            // 
            // lblPaymentDays
            // 
            this.lblPaymentDays.Location = new System.Drawing.Point(7, 73);
            this.lblPaymentDays.Name = "lblPaymentDays";
            this.lblPaymentDays.Size = new System.Drawing.Size(83, 17);
            this.lblPaymentDays.TabIndex = 53;
            this.lblPaymentDays.Text = "Netto-Tg.";
            this.lblPaymentDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtVAT1
            // 
            this.ptxtVAT1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtVAT1.DataField = "VAT1";
            this.ptxtVAT1.Location = new System.Drawing.Point(288, 49);
            this.ptxtVAT1.MaxLength = 0;
            this.ptxtVAT1.Name = "ptxtVAT1";
            // 
            // 
            // 
            this.ptxtVAT1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtVAT1.Properties.ReadOnly = true;
            this.ptxtVAT1.Size = new System.Drawing.Size(46, 20);
            this.ptxtVAT1.TabIndex = 20;
            this.ptxtVAT1.TabStop = false;
            this.ptxtVAT1.TypeCode = 0;
            this.ptxtVAT1.UseParentFont = true;
            // 
            // lblVAT1
            // 
            this.lblVAT1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVAT1.Location = new System.Drawing.Point(274, 28);
            this.lblVAT1.Name = "lblVAT1";
            this.lblVAT1.Size = new System.Drawing.Size(59, 18);
            this.lblVAT1.TabIndex = 1002;
            this.lblVAT1.Text = "Mwst-%";
            this.lblVAT1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pcbiAccount
            // 
            this.pcbiAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbiAccount.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiAccount.Appearance.Options.UseBackColor = true;
            this.pcbiAccount.DataField = "IdAccount";
            this.pcbiAccount.DataSource = null;
            this.pcbiAccount.DisplayMember = "";
            this.pcbiAccount.Location = new System.Drawing.Point(5, 185);
            this.pcbiAccount.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiAccount.Modified = false;
            this.pcbiAccount.Name = "pcbiAccount";
            this.pcbiAccount.ReadOnly = false;
            this.pcbiAccount.Size = new System.Drawing.Size(328, 24);
            this.pcbiAccount.SizeCombo = ((ushort)(85));
            this.pcbiAccount.TabIndex = 18;
            this.pcbiAccount.UseParentFont = true;
            this.pcbiAccount.ValueMember = "";
            // 
            // lblAccount
            // 
            this.lblAccount.Location = new System.Drawing.Point(7, 165);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(201, 17);
            this.lblAccount.TabIndex = 1004;
            this.lblAccount.Text = "Konto :";
            this.lblAccount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupControlGeneral
            // 
            this.groupControlGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlGeneral.AppearanceCaption.Options.UseFont = true;
            this.groupControlGeneral.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlGeneral.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlGeneral.Controls.Add(this.ptxtDescriptionLine1);
            this.groupControlGeneral.Controls.Add(this.ptxtDescriptionLine2);
            this.groupControlGeneral.Controls.Add(this.lblKurztext1);
            this.groupControlGeneral.Controls.Add(this.lblKurztext2);
            this.groupControlGeneral.Location = new System.Drawing.Point(6, 6);
            this.groupControlGeneral.Name = "groupControlGeneral";
            this.groupControlGeneral.Size = new System.Drawing.Size(341, 123);
            this.groupControlGeneral.TabIndex = 1005;
            this.groupControlGeneral.Text = "Allgemein";
            // 
            // groupControlAccounting
            // 
            this.groupControlAccounting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlAccounting.AppearanceCaption.Options.UseFont = true;
            this.groupControlAccounting.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlAccounting.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlAccounting.Controls.Add(this.pcmbTermsOfPayment);
            this.groupControlAccounting.Controls.Add(this.lblAccount);
            this.groupControlAccounting.Controls.Add(this.label1);
            this.groupControlAccounting.Controls.Add(this.lblVAT);
            this.groupControlAccounting.Controls.Add(this.pcmbVAT);
            this.groupControlAccounting.Controls.Add(this.pcmbVATSetting);
            this.groupControlAccounting.Controls.Add(this.ptxtNetAmount);
            this.groupControlAccounting.Controls.Add(this.ptxtVAT1);
            this.groupControlAccounting.Controls.Add(this.ptxtPaymentDiscount);
            this.groupControlAccounting.Controls.Add(this.ptxtGrossAmount);
            this.groupControlAccounting.Controls.Add(this.ptxtPaymentDiscountDays);
            this.groupControlAccounting.Controls.Add(this.ptxtPaymentDays);
            this.groupControlAccounting.Controls.Add(this.lblNetAmount);
            this.groupControlAccounting.Controls.Add(this.lblGrossAmount);
            this.groupControlAccounting.Controls.Add(this.lblVAT1);
            this.groupControlAccounting.Controls.Add(this.label7);
            this.groupControlAccounting.Controls.Add(this.lblPaymentDays);
            this.groupControlAccounting.Controls.Add(this.pcbiAccount);
            this.groupControlAccounting.Controls.Add(this.lblPaymentDiscountDays);
            this.groupControlAccounting.Controls.Add(this.lblPaymentDiscount);
            this.groupControlAccounting.Location = new System.Drawing.Point(6, 136);
            this.groupControlAccounting.Name = "groupControlAccounting";
            this.groupControlAccounting.Size = new System.Drawing.Size(341, 265);
            this.groupControlAccounting.TabIndex = 1006;
            this.groupControlAccounting.Text = "Fibu Daten";
            // 
            // pcmbTermsOfPayment
            // 
            this.pcmbTermsOfPayment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbTermsOfPayment.DataField = "TermsOfPayment";
            this.pcmbTermsOfPayment.DataSource = null;
            this.pcmbTermsOfPayment.DisplayMember = "";
            this.pcmbTermsOfPayment.EditValueAsSelected = false;
            this.pcmbTermsOfPayment.Location = new System.Drawing.Point(5, 142);
            this.pcmbTermsOfPayment.MaxLength = 0;
            this.pcmbTermsOfPayment.Name = "pcmbTermsOfPayment";
            this.pcmbTermsOfPayment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbTermsOfPayment.ReadOnly = false;
            this.pcmbTermsOfPayment.Size = new System.Drawing.Size(328, 20);
            this.pcmbTermsOfPayment.TabIndex = 16;
            this.pcmbTermsOfPayment.TypeCode = 0;
            this.pcmbTermsOfPayment.UseParentFont = true;
            this.pcmbTermsOfPayment.ValueMember = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 211);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(183, 17);
            this.label1.TabIndex = 1011;
            this.label1.Text = "Steuerart :";
            // 
            // lblVAT
            // 
            this.lblVAT.Location = new System.Drawing.Point(206, 29);
            this.lblVAT.Name = "lblVAT";
            this.lblVAT.Size = new System.Drawing.Size(44, 17);
            this.lblVAT.TabIndex = 1037;
            this.lblVAT.Text = "MWST";
            // 
            // pcmbVAT
            // 
            this.pcmbVAT.DataField = "IdVAT";
            this.pcmbVAT.DataSource = null;
            this.pcmbVAT.DisplayMember = "";
            this.pcmbVAT.EditValueAsSelected = false;
            this.pcmbVAT.Location = new System.Drawing.Point(206, 48);
            this.pcmbVAT.MaxLength = 0;
            this.pcmbVAT.Name = "pcmbVAT";
            this.pcmbVAT.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbVAT.ReadOnly = false;
            this.pcmbVAT.Size = new System.Drawing.Size(75, 20);
            this.pcmbVAT.TabIndex = 9;
            this.pcmbVAT.TypeCode = 0;
            this.pcmbVAT.UseParentFont = true;
            this.pcmbVAT.ValueMember = "";
            this.pcmbVAT.SelectedValueChanged += new System.EventHandler(this.pcmbVAT_SelectedValueChanged);
            // 
            // pcmbVATSetting
            // 
            this.pcmbVATSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbVATSetting.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcmbVATSetting.Appearance.Options.UseBackColor = true;
            this.pcmbVATSetting.DataField = "VAT1";
            this.pcmbVATSetting.DataSource = null;
            this.pcmbVATSetting.DisplayMember = "";
            this.pcmbVATSetting.Location = new System.Drawing.Point(6, 229);
            this.pcmbVATSetting.Margin = new System.Windows.Forms.Padding(1);
            this.pcmbVATSetting.Modified = false;
            this.pcmbVATSetting.Name = "pcmbVATSetting";
            this.pcmbVATSetting.ReadOnly = false;
            this.pcmbVATSetting.Size = new System.Drawing.Size(327, 24);
            this.pcmbVATSetting.SizeCombo = ((ushort)(85));
            this.pcmbVATSetting.TabIndex = 1012;
            this.pcmbVATSetting.UseParentFont = true;
            this.pcmbVATSetting.ValueMember = "";
            this.pcmbVATSetting.Text_Changed += new System.EventHandler(this.pcmbVATSetting_Text_Changed);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.groupControlGeneral);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Controls.Add(this.groupControlAccounting);
            this.panelControl1.Controls.Add(this.btnOk);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(352, 452);
            this.panelControl1.TabIndex = 1007;
            // 
            // frmDocsConvertPartInvoice
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.ClientSize = new System.Drawing.Size(352, 452);
            this.Controls.Add(this.panelControl1);
            this.KeyPreview = true;
            this.Name = "frmDocsConvertPartInvoice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Teilrechnung ";
            this.Load += new System.EventHandler(this.frmDocsConvertPartInvoice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtGrossAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtNetAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDiscountDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtVAT1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlGeneral)).EndInit();
            this.groupControlGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAccounting)).EndInit();
            this.groupControlAccounting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcmbTermsOfPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Events

        /// <summary>
        /// Laden Fenster.
        /// </summary>
        private void frmDocsConvertPartInvoice_Load(object sender, System.EventArgs e)
        {
            try
            {
                string pclsDocSpecification;
                pclsDocSpecification = this.mclsDocs.DocSpecificationText(this.miParamDocSpecificationId);
                this.Text = pclsDocSpecification + " erstellen";
                // Listen füllen
                this.mclsAppSettings.Constants.FillListControl(this.mclsAppSettings.Constants.TypePaymentTerms, this.pcmbTermsOfPayment);
                (new Accounts(this.mclsAppSettings.Connection)).FillListControl(this.pcbiAccount);
                // The list shows the ShortText column and uses ID as the value.
                ZallaFen.ScreenHandler.ListControlFill(this.pcmbVATSetting, this.mclsAppSettings.CheckVatSettingsTable(false, null), "ShortText", "ID", false, null);
                // Textfelder ausfüllen
                this.ptxtDescriptionLine1.Text = (ZallaFen.DataHandler.CInt(this.mclsDocs.NoOfPartInvoices) + 1).ToString() + ". " + pclsDocSpecification;
                // The null-conditional leaves the order number empty instead of throwing when
                // IdDoc is null.
                this.ptxtDescriptionLine2.Text = "zu unserem Auftrag " + this.mclsDocs.IdDoc?.ToString() + " vom " + this.mclsDocs.FieldValGetF("DocDate");
                this.mclsAppSettings.FillListVAT(this.pcmbVAT);
                // The VAT code proposed for the position is derived from the source document's tax
                // setting.
                string vatSettingsString = ZallaFen.DataHandler.CString(this.mclsAppSettings.GetIdVATfromIDs(3, ZallaFen.DataHandler.CString(this.mclsDocs.VATSettings), null));
                this.pcmbVAT.Text = vatSettingsString;
                // Both amounts start at zero; the user enters one of them and the focus-guarded
                // handlers fill in the other.
                this.ptxtNetAmount.Text = "0";
                this.ptxtGrossAmount.Text = "0";
                this.pcmbTermsOfPayment.Text = ZallaFen.DataHandler.CString(this.mclsDocs.TermsOfPayment);
                this.ptxtPaymentDays.Text = this.mclsDocs.PaymentDays.ToString();
                this.ptxtPaymentDiscount.Text = this.mclsDocs.PaymentDiscount.ToString();
                this.ptxtPaymentDiscountDays.Text = this.mclsDocs.PaymentDiscountDays.ToString();
                this.pcbiAccount.Text = this.mclsDocs.IdAccount.ToString();
                // Must come after pcmbVAT is filled and set, because DisplayVAT reads its selected
                // value to pick the rate column.
                this.DisplayVAT();
                this.mclsAppSettings.TranslateSDCombiBoxColumns(this);
                this.mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Mache Teilrechnung.
        /// </summary>
        private void btnOk_Click(System.Object sender, System.EventArgs e)
        {
            // Declared outside the try so the catch block can roll back whatever has been written.
            IDbTransaction transaction = null;
            try
            {
                // Input is validated before any database work; if validation throws, no
                // transaction exists and nothing is rolled back.
                ZallaFen.ScreenHandler.CheckInput(this);
                // Documents
                var obj = new DocsMerchandise(this.mclsAppSettings.Connection,
                    System.Convert.ToInt32(this.mclsDocs.IdCompany),
                    30,
                    this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                // The transaction is assigned to the document handler before Add, so the header,
                // the position and the counter update share it.
                transaction = this.mclsAppSettings.Connection.BeginTransaction();
                obj.Transaction = transaction;
                obj.Add();
                // Copies every non-key field of the source header, so the new record keeps the
                // source data but gets its own key.
                for (int fields = 0; fields <= this.mclsDocs.FieldArray.Length - 1; fields++)
                {
                    if (!this.mclsDocs.FieldArray[fields].PrimaryKey)
                        obj.FieldValSet(this.mclsDocs.FieldArray[fields].Fieldname, this.mclsDocs.FieldArray[fields].Val);
                }
                // The recipient's non-key fields are written into the new document by field name
                // in the same way.
                for (int fields = 0; fields <= this.mclsDocs.Recipients.FieldArray.Length - 1; fields++)
                {
                    if (!this.mclsDocs.Recipients.FieldArray[fields].PrimaryKey)
                        obj.FieldValSet(this.mclsDocs.Recipients.FieldArray[fields].Fieldname, this.mclsDocs.Recipients.FieldArray[fields].Val);
                }
                // Copied fields are then overwritten: today's date and the payment values entered
                // in the dialog.
                obj.DocDate = DateTime.Today.ToShortDateString();
                obj.PaymentDays = this.ptxtPaymentDays.Text;
                obj.PaymentDiscount = this.ptxtPaymentDiscount.Text;
                obj.PaymentDiscountDays = this.ptxtPaymentDiscountDays.Text;
                obj.TermsOfPayment =this.pcmbTermsOfPayment.Text;
                obj.IdDocSpecification = this.miParamDocSpecificationId;
                obj.SourceIdCompany = this.mclsDocs.IdCompany;
                // The source company, document and type are stored on the header and again on the
                // position to link back to the origin.
                obj.SourceIdDoc = this.mclsDocs.IdDoc;
                obj.SourceIdDocType = this.mclsDocs.IdDocType;
                // Steuerart des Stammsatzes
                obj.IdAccount = this.pcbiAccount.Text;
                obj.VATSettings = this.pcmbVATSetting.Text;
                // Surcharges, rebates, status flags and the part-invoice counter are reset so the
                // new document starts fresh.
                obj.AdditionalRebat = 0;
                obj.CalcNetPlusSurcharge = 0;
                obj.CalcSurchargePercent = 0;
                obj.FreeStatus1 = false;
                obj.FreeStatus2 = false;
                obj.FreeStatus3 = false;
                obj.PrintoutOk = false;
                obj.CompletelyProcessed = false;
                obj.VoucherGenerated = false;
                obj.NoOfPartInvoices = 0;
                // The header is saved before the single position is added.
                obj.Update();
                // Positionen
                obj.Details.Add();
                // One position with quantity 1 and price unit 1, so its value equals the entered
                // net amount.
                obj.Details.Line = 1;
                obj.Details.PosType = "A";
                obj.Details.CalcNetPlusSurcharge = 1;
                obj.Details.DescriptionLine1 = this.ptxtDescriptionLine1.Text;
                obj.Details.DescriptionLine2 = this.ptxtDescriptionLine2.Text;
                obj.Details.Quantity = 1;
                obj.Details.PriceUnit = 1;
                obj.Details.QuantityDelivered = 0;
                obj.Details.SourceIdDoc = this.mclsDocs.IdDoc;
                obj.Details.SourceIdDocType = this.mclsDocs.IdDocType;
                obj.Details.SourceIdCompany = this.mclsDocs.IdCompany;
                obj.Details.PlusMinusPercent = 0;
                obj.Details.PlusMinusPercent2 = 0;
                // Only the net amount is stored; the gross amount shown in the dialog is not
                // written.
                obj.Details.IdVAT = this.pcmbVAT.Text;
                obj.Details.PiecePrice = this.ptxtNetAmount.Text;
                obj.Details.SalesPriceMisc = obj.Details.PiecePrice; // Verkaufspreis wird nicht aus den Details errechnet
                obj.Details.Update();
                // The source document counts its part invoices, so that the next one is numbered on.
                obj.Exec("UPDATE tblDocs SET NoOfPartInvoices=NoOfPartInvoices+1 WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", this.mclsDocs.IdCompany, this.mclsDocs.IdDocType, this.mclsDocs.IdDoc);
                // no products
                transaction.Commit();

                // Read after commit; the dialog then closes itself.
                this.miReturnNewIdDoc = Convert.ToInt32(obj.IdDoc);
                this.Close();
            }
            catch (Exception ex)
            {
                // Rolls back only if the transaction was actually started.
                if (transaction != null)
                    transaction.Rollback();
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Fenster verlassen.
        /// </summary>
        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            // The designer also sets DialogResult.Cancel on this button.
            this.Close();
        }

        /// <summary>
        /// Nettobetrag -> Bruttobetrag neu berechnen.
        /// </summary>
        private void ptxtNetAmount_TextChanged(System.Object sender, System.EventArgs e)
        {
            // Only typing in this box recalculates; when the gross handler writes here, this box
            // is not focused, so the two handlers cannot trigger each other endlessly.
            if (this.ptxtNetAmount.Focused)
            {
                // The gross amount is computed from the net amount and the rate currently shown in
                // ptxtVAT1.
                double amountGross = ZallaFen.Routines.CalcPrice(ZallaFen.DataHandler.CDouble(this.ptxtNetAmount.Text), ZallaFen.DataHandler.CFloat(this.ptxtVAT1.Text));
                this.ptxtGrossAmount.Text = ZallaFen.DataHandler.FormatValue(amountGross, ZallaFen.DataTypes.enuSDTypeCodes.SDDouble1000);
            }
        }

        /// <summary>
        /// Bruttobetrag -> Nettobetrag neu berechnen.
        /// </summary>
        private void ptxtGrossAmount_TextChanged(System.Object sender, System.EventArgs e)
        {
            // Same focus guard as the net handler, in the other direction.
            if (this.ptxtGrossAmount.Focused)
            {
                // The inverse conversion, removing the rate in ptxtVAT1 from the gross amount.
                double amountNet = ZallaFen.Routines.CalcBasePrice(ZallaFen.DataHandler.CDouble(this.ptxtGrossAmount.Text), ZallaFen.DataHandler.CFloat(this.ptxtVAT1.Text));
                this.ptxtNetAmount.Text = ZallaFen.DataHandler.FormatValue(amountNet, ZallaFen.DataTypes.enuSDTypeCodes.SDDouble1000);
            }
        }

        /// <summary>
        /// Steuersatz ändern, Bruttobetrag neu berechnen.
        /// </summary>
        private void pcmbVAT_SelectedValueChanged(System.Object sender, System.EventArgs e)
        {
            // Code that sets pcmbVAT, as in the tax-setting handler, does not trigger this.
            if (this.pcmbVAT.Focused)
            {
                // The rate is refreshed first, then the net amount is recomputed from the gross
                // amount, which stays as entered.
                this.DisplayVAT();
                double amountNet = ZallaFen.Routines.CalcBasePrice(ZallaFen.DataHandler.CDouble(this.ptxtGrossAmount.Text), ZallaFen.DataHandler.CFloat(this.ptxtVAT1.Text));
                this.ptxtNetAmount.Text = ZallaFen.DataHandler.FormatValue(amountNet, ZallaFen.DataTypes.enuSDTypeCodes.SDDouble1000);
            }
        }

        /// <summary>
        /// Steuerart manuell geändert
        /// </summary>
        private void pcmbVATSetting_Text_Changed(System.Object sender, System.EventArgs e)
        {
            // Reacts only while the user is in the text or list part of the combined box.
            if (this.pcmbVATSetting.TextBox_Focused | this.pcmbVATSetting.ComboBox_Focused)
            {
                try
                {
                    // Steuersatz richtigstellen, wenn Combobox verändert worden ist
                    float fVAT = 0;
                    string strVATSetting = this.pcmbVATSetting.Text;
                    // wenn Steuerart ungültig ist wird hier ''
                    this.pcmbVAT.EditValue = this.mclsAppSettings.GetIdVATfromIDs(3, strVATSetting, null);
                    // The rate depends on both the recipient's country and the chosen tax setting.
                    fVAT = this.mclsAppSettings.GetVATfromIDs(3, this.mclsDocs.Recipients.IdCountry.ToString(), strVATSetting);
                    // Formatted with two decimals here, as DisplayVAT uses "0.00". Both texts
                    // are parsed with CFloat below.
                    this.ptxtVAT1.Text = ZallaFen.DataHandler.FormatValue(fVAT, "0.00");
                    // währungsabhängig 'Double1000' ausrechnen
                    double amountNet = ZallaFen.Routines.CalcBasePrice(ZallaFen.DataHandler.CDouble(this.ptxtGrossAmount.Text), ZallaFen.DataHandler.CFloat(this.ptxtVAT1.Text));
                    // As with a VAT change, the gross amount is kept and the net amount is
                    // recalculated.
                    this.ptxtNetAmount.Text = ZallaFen.DataHandler.FormatValue(amountNet, ZallaFen.DataTypes.enuSDTypeCodes.SDDouble1000);
                }
                catch
                {
                }
            }
        }
        #endregion
    }
}
