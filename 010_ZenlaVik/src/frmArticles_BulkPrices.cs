/*
 * A dialog for editing one bulk price of an article. It receives the price record from its caller
 * and fills the form from it on Load. When the user confirms, AcceptFromForm copies the controls
 * back into the record and Update writes it. Every close goes through CancelEdit, which can keep
 * the form open when a save fails or the user aborts. A second price field is converted to and
 * from the main price with the configured currency divisor. An address can be picked through a
 * search dialog or opened for viewing, and its company name is shown next to the ID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using ZallaFen;
using ZenlaVik.Tables;
using DevExpress.Utils;

namespace ZenlaVik {
	public class frmArticles_BulkPrices : DevExpress.XtraEditors.XtraForm {
		#region  Deklarationen 
		AppSettings			mclsAppSettings;
		private bool		mbEditmode = false;			// Flag Edit-Modus
		private bool		mbEditFlag = false;			// Flag: Änderung vorhanden

		/// <summary>
		/// Supplies the caption text, the connection for address lookups and the IsUpdateable gate
		/// for address searching.
		/// </summary>
		private Articles				mclsArticles = null;
		/// <summary>
		/// The record being edited, owned by the caller. Load displays it and DetailsUpdate writes
		/// the controls back into it.
		/// </summary>
		private Articles_BulkPrices		mclsArticles_BulkPrices = null;

		private SimpleButton btnCancel;
		private SimpleButton btnCheck;
		private System.Windows.Forms.Label lblCaption;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtQuantityFrom;
		private System.Windows.Forms.Label lblQuantityFrom;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtQuantityTo;
		private System.Windows.Forms.Label label1;
		private ZallaFen.Controls.IO.SDCheckBox pchkForSale;
		private ZallaFen.Controls.IO.SDCheckBox pchkForPurchase;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtPrice;
		private System.Windows.Forms.Label lblPrice;
		private System.Windows.Forms.Label lblCompanyName1;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
		private SimpleButton btnSearchAdress;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblCurrencySym1_0;
		/// <summary>
		/// Its DataField is set empty, unlike the other inputs. Its value comes only from
		/// DisplayPriceSecond and from what the user types into it.
		/// </summary>
		private ZallaFen.Controls.IO.SDCalcEdit ptxtPriceSecond;
		private System.Windows.Forms.Label lblCurrencySym2_4;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescription;
		private System.Windows.Forms.Label lblDescriptionLine1;
		private ZallaFen.Controls.SDDateTimePicker pdatFromDate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private ZallaFen.Controls.SDDateTimePicker pdatToDate;
        private SimpleButton btnShowAdress;
		private System.ComponentModel.IContainer components;


		/// <summary>
		/// SetFormValues runs before the controls exist and SetupForm runs after
		/// InitializeComponent. Dispose later calls SetIniFormValues on the same settings object.
		/// </summary>
		public frmArticles_BulkPrices(AppSettings clsAppSettings, Articles clsArticles, Articles_BulkPrices clsBulks) {  
			// AppSettings
			mclsAppSettings = clsAppSettings;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			//
			// Übertragen in die internen Klassen
			//
			mclsArticles			= clsArticles;
			mclsArticles_BulkPrices	= clsBulks;
		}
		#endregion
        #region Properties
        private bool IsModified {
            get { return mbEditFlag; }
            set { mbEditFlag = value; }
        }
        #endregion

        #region  Vom Windows-Formular-Designer generierter Code

		private void InitializeComponent() {
           this.components = new System.ComponentModel.Container();
           SuperToolTip superToolTip1 = new SuperToolTip();
           ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
           SuperToolTip superToolTip2 = new SuperToolTip();
           ToolTipTitleItem toolTipTitleItem2 = new ToolTipTitleItem();
           SuperToolTip superToolTip3 = new SuperToolTip();
           ToolTipTitleItem toolTipTitleItem3 = new ToolTipTitleItem();
           SuperToolTip superToolTip4 = new SuperToolTip();
           ToolTipTitleItem toolTipTitleItem4 = new ToolTipTitleItem();
           SuperToolTip superToolTip5 = new SuperToolTip();
           ToolTipTitleItem toolTipTitleItem5 = new ToolTipTitleItem();
           SuperToolTip superToolTip6 = new SuperToolTip();
           ToolTipTitleItem toolTipTitleItem6 = new ToolTipTitleItem();
           SuperToolTip superToolTip7 = new SuperToolTip();
           ToolTipTitleItem toolTipTitleItem7 = new ToolTipTitleItem();
           SuperToolTip superToolTip8 = new SuperToolTip();
           ToolTipTitleItem toolTipTitleItem8 = new ToolTipTitleItem();
           SuperToolTip superToolTip9 = new SuperToolTip();
           ToolTipTitleItem toolTipTitleItem9 = new ToolTipTitleItem();
           this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
           this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
           this.lblCaption = new System.Windows.Forms.Label();
           this.ptxtQuantityFrom = new ZallaFen.Controls.IO.SDCalcEdit();
           this.lblQuantityFrom = new System.Windows.Forms.Label();
           this.ptxtQuantityTo = new ZallaFen.Controls.IO.SDCalcEdit();
           this.label1 = new System.Windows.Forms.Label();
           this.pchkForSale = new ZallaFen.Controls.IO.SDCheckBox();
           this.pchkForPurchase = new ZallaFen.Controls.IO.SDCheckBox();
           this.ptxtPrice = new ZallaFen.Controls.IO.SDCalcEdit();
           this.lblPrice = new System.Windows.Forms.Label();
           this.lblCompanyName1 = new System.Windows.Forms.Label();
           this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
           this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
           this.label2 = new System.Windows.Forms.Label();
           this.lblCurrencySym1_0 = new System.Windows.Forms.Label();
           this.ptxtPriceSecond = new ZallaFen.Controls.IO.SDCalcEdit();
           this.lblCurrencySym2_4 = new System.Windows.Forms.Label();
           this.ptxtDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
           this.lblDescriptionLine1 = new System.Windows.Forms.Label();
           this.pdatFromDate = new ZallaFen.Controls.SDDateTimePicker();
           this.label3 = new System.Windows.Forms.Label();
           this.label4 = new System.Windows.Forms.Label();
           this.pdatToDate = new ZallaFen.Controls.SDDateTimePicker();
           this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
           ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantityFrom.Properties)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantityTo.Properties)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.pchkForSale.Properties)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.pchkForPurchase.Properties)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.ptxtPrice.Properties)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceSecond.Properties)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.pdatFromDate.Properties.VistaTimeProperties)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.pdatFromDate.Properties)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.pdatToDate.Properties.VistaTimeProperties)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.pdatToDate.Properties)).BeginInit();
           this.SuspendLayout();
           // 
           // btnCancel
           // 
           this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
           this.btnCancel.Location = new System.Drawing.Point(297, 312);
           this.btnCancel.Name = "btnCancel";
           this.btnCancel.Size = new System.Drawing.Size(40, 40);
           toolTipTitleItem1.Text = "Abbrechen";
           superToolTip1.Items.Add(toolTipTitleItem1);
           this.btnCancel.SuperTip = superToolTip1;
           this.btnCancel.TabIndex = 113;
           this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
           // 
           // btnCheck
           // 
           this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
           this.btnCheck.Location = new System.Drawing.Point(251, 312);
           this.btnCheck.Name = "btnCheck";
           this.btnCheck.Size = new System.Drawing.Size(40, 40);
           toolTipTitleItem2.Text = "Übernehmen";
           superToolTip2.Items.Add(toolTipTitleItem2);
           this.btnCheck.SuperTip = superToolTip2;
           this.btnCheck.TabIndex = 112;
           this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
           // 
           // lblCaption
           // 
           this.lblCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
           this.lblCaption.ForeColor = System.Drawing.Color.Black;
           this.lblCaption.Location = new System.Drawing.Point(7, 7);
           this.lblCaption.Name = "lblCaption";
           this.lblCaption.Size = new System.Drawing.Size(330, 18);
           this.lblCaption.TabIndex = 90;
           this.lblCaption.Text = "Artikel: ";
           // 
           // ptxtQuantityFrom
           // 
           this.ptxtQuantityFrom.DataField = "QuantityFrom";
           this.ptxtQuantityFrom.Location = new System.Drawing.Point(12, 59);
           this.ptxtQuantityFrom.MaxLength = 15;
           this.ptxtQuantityFrom.Name = "ptxtQuantityFrom";
           this.ptxtQuantityFrom.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
           this.ptxtQuantityFrom.Properties.MaxLength = 15;
           this.ptxtQuantityFrom.Size = new System.Drawing.Size(80, 20);
           this.ptxtQuantityFrom.TabIndex = 10;
           this.ptxtQuantityFrom.TypeCode = ZallaFen.Controls.EditTypes.Numeric;
           this.ptxtQuantityFrom.UseParentFont = true;
           // 
           // lblQuantityFrom
           // 
           this.lblQuantityFrom.ForeColor = System.Drawing.Color.Black;
           this.lblQuantityFrom.Location = new System.Drawing.Point(12, 37);
           this.lblQuantityFrom.Name = "lblQuantityFrom";
           this.lblQuantityFrom.Size = new System.Drawing.Size(80, 20);
           this.lblQuantityFrom.TabIndex = 92;
           this.lblQuantityFrom.Text = "Menge von:";
           // 
           // ptxtQuantityTo
           // 
           this.ptxtQuantityTo.DataField = "QuantityTo";
           this.ptxtQuantityTo.Location = new System.Drawing.Point(98, 59);
           this.ptxtQuantityTo.MaxLength = 15;
           this.ptxtQuantityTo.Name = "ptxtQuantityTo";
           this.ptxtQuantityTo.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
           this.ptxtQuantityTo.Properties.MaxLength = 15;
           this.ptxtQuantityTo.Size = new System.Drawing.Size(80, 20);
           this.ptxtQuantityTo.TabIndex = 20;
           this.ptxtQuantityTo.TypeCode = ZallaFen.Controls.EditTypes.Numeric;
           this.ptxtQuantityTo.UseParentFont = true;
           this.ptxtQuantityTo.Leave += new System.EventHandler(this.ptxtQuantityTo_Leave);
           // 
           // label1
           // 
           this.label1.ForeColor = System.Drawing.Color.Black;
           this.label1.Location = new System.Drawing.Point(98, 37);
           this.label1.Name = "label1";
           this.label1.Size = new System.Drawing.Size(80, 20);
           this.label1.TabIndex = 94;
           this.label1.Text = "Menge bis:";
           // 
           // pchkForSale
           // 
           this.pchkForSale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
           this.pchkForSale.DataField = "UseForSale";
           this.pchkForSale.Location = new System.Drawing.Point(199, 150);
           this.pchkForSale.Name = "pchkForSale";
           this.pchkForSale.Properties.Caption = "  für Verkauf";
           this.pchkForSale.Size = new System.Drawing.Size(126, 19);
           toolTipTitleItem3.Text = "soll dieser Preis im Verkauf verwendet werden";
           superToolTip3.Items.Add(toolTipTitleItem3);
           this.pchkForSale.SuperTip = superToolTip3;
           this.pchkForSale.TabIndex = 90;
           this.pchkForSale.UseParentFont = true;
           // 
           // pchkForPurchase
           // 
           this.pchkForPurchase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
           this.pchkForPurchase.DataField = "UseForPurchase";
           this.pchkForPurchase.Location = new System.Drawing.Point(199, 128);
           this.pchkForPurchase.Name = "pchkForPurchase";
           this.pchkForPurchase.Properties.Caption = "  für Einkauf ";
           this.pchkForPurchase.Size = new System.Drawing.Size(126, 19);
           toolTipTitleItem4.Text = "soll dieser Preis im Einkauf verwendet werden";
           superToolTip4.Items.Add(toolTipTitleItem4);
           this.pchkForPurchase.SuperTip = superToolTip4;
           this.pchkForPurchase.TabIndex = 80;
           this.pchkForPurchase.UseParentFont = true;
           // 
           // ptxtPrice
           // 
           this.ptxtPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
           this.ptxtPrice.DataField = "Price";
           this.ptxtPrice.Location = new System.Drawing.Point(201, 59);
           this.ptxtPrice.MaxLength = 15;
           this.ptxtPrice.Name = "ptxtPrice";
           this.ptxtPrice.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
           this.ptxtPrice.Properties.MaxLength = 15;
           this.ptxtPrice.Size = new System.Drawing.Size(102, 20);
           this.ptxtPrice.TabIndex = 30;
           this.ptxtPrice.TypeCode = ZallaFen.Controls.EditTypes.Numeric;
           this.ptxtPrice.UseParentFont = true;
           this.ptxtPrice.EditValueChanged += new System.EventHandler(this.ptxtPrice_EditValueChanged);
           // 
           // lblPrice
           // 
           this.lblPrice.ForeColor = System.Drawing.Color.Black;
           this.lblPrice.Location = new System.Drawing.Point(201, 37);
           this.lblPrice.Name = "lblPrice";
           this.lblPrice.Size = new System.Drawing.Size(80, 20);
           this.lblPrice.TabIndex = 125;
           this.lblPrice.Text = "Preis";
           // 
           // lblCompanyName1
           // 
           this.lblCompanyName1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
           this.lblCompanyName1.BackColor = System.Drawing.Color.Transparent;
           this.lblCompanyName1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
           this.lblCompanyName1.ForeColor = System.Drawing.Color.Black;
           this.lblCompanyName1.Location = new System.Drawing.Point(155, 187);
           this.lblCompanyName1.Name = "lblCompanyName1";
           this.lblCompanyName1.Size = new System.Drawing.Size(173, 19);
           this.lblCompanyName1.TabIndex = 1026;
           // 
           // ptxtIdAdress
           // 
           this.ptxtIdAdress.DataField = "IdAdress";
           this.ptxtIdAdress.Location = new System.Drawing.Point(12, 186);
           this.ptxtIdAdress.MaxLength = 0;
           this.ptxtIdAdress.Name = "ptxtIdAdress";
           this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
           this.ptxtIdAdress.Size = new System.Drawing.Size(80, 20);
           toolTipTitleItem5.Text = "Wenn eine Adresse zugeordnet ist, dann gelten diese Preise nur für diese Adresse.\r" +
               "\n\r\nWenn keine Adresse zugeordnet ist, dann gilt der Preis für Einkauf und/oder V" +
               "erkauf.";
           superToolTip5.Items.Add(toolTipTitleItem5);
           this.ptxtIdAdress.SuperTip = superToolTip5;
           this.ptxtIdAdress.TabIndex = 50;
           this.ptxtIdAdress.TypeCode = ZallaFen.Controls.EditTypes.Textbox;
           this.ptxtIdAdress.UseParentFont = true;
           // 
           // btnSearchAdress
           // 
           this.btnSearchAdress.Appearance.Options.UseFont = true;
           this.btnSearchAdress.Location = new System.Drawing.Point(99, 187);
           this.btnSearchAdress.Name = "btnSearchAdress";
           this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
           toolTipTitleItem6.Text = "Adresse suchen";
           superToolTip6.Items.Add(toolTipTitleItem6);
           this.btnSearchAdress.SuperTip = superToolTip6;
           this.btnSearchAdress.TabIndex = 1024;
           this.btnSearchAdress.TabStop = false;
           this.btnSearchAdress.Text = "...";
           this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
           // 
           // label2
           // 
           this.label2.ForeColor = System.Drawing.Color.Black;
           this.label2.Location = new System.Drawing.Point(12, 163);
           this.label2.Name = "label2";
           this.label2.Size = new System.Drawing.Size(80, 20);
           this.label2.TabIndex = 1027;
           this.label2.Text = "Adresse:";
           // 
           // lblCurrencySym1_0
           // 
           this.lblCurrencySym1_0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
           this.lblCurrencySym1_0.ForeColor = System.Drawing.Color.Black;
           this.lblCurrencySym1_0.Location = new System.Drawing.Point(309, 60);
           this.lblCurrencySym1_0.Name = "lblCurrencySym1_0";
           this.lblCurrencySym1_0.Size = new System.Drawing.Size(29, 17);
           this.lblCurrencySym1_0.TabIndex = 1028;
           this.lblCurrencySym1_0.Text = "EUR";
           this.lblCurrencySym1_0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
           // 
           // ptxtPriceSecond
           // 
           this.ptxtPriceSecond.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
           this.ptxtPriceSecond.DataField = "";
           this.ptxtPriceSecond.Location = new System.Drawing.Point(201, 85);
           this.ptxtPriceSecond.MaxLength = 15;
           this.ptxtPriceSecond.Name = "ptxtPriceSecond";
           this.ptxtPriceSecond.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
           this.ptxtPriceSecond.Properties.MaxLength = 15;
           this.ptxtPriceSecond.Size = new System.Drawing.Size(102, 20);
           this.ptxtPriceSecond.TabIndex = 40;
           this.ptxtPriceSecond.TypeCode = ZallaFen.Controls.EditTypes.Numeric;
           this.ptxtPriceSecond.UseParentFont = true;
           this.ptxtPriceSecond.TextChanged += new System.EventHandler(this.ptxtPriceSecond_TextChanged);
           // 
           // lblCurrencySym2_4
           // 
           this.lblCurrencySym2_4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
           this.lblCurrencySym2_4.ForeColor = System.Drawing.Color.Black;
           this.lblCurrencySym2_4.Location = new System.Drawing.Point(309, 86);
           this.lblCurrencySym2_4.Name = "lblCurrencySym2_4";
           this.lblCurrencySym2_4.Size = new System.Drawing.Size(32, 17);
           this.lblCurrencySym2_4.TabIndex = 1030;
           this.lblCurrencySym2_4.Text = "CHF";
           this.lblCurrencySym2_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
           // 
           // ptxtDescription
           // 
           this.ptxtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
           this.ptxtDescription.AutoScrollBar = true;
           this.ptxtDescription.DataField = "Description";
           this.ptxtDescription.Location = new System.Drawing.Point(73, 212);
           this.ptxtDescription.MaxLength = 0;
           this.ptxtDescription.Name = "ptxtDescription";
           this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
           this.ptxtDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
           this.ptxtDescription.Size = new System.Drawing.Size(255, 89);
           this.ptxtDescription.TabIndex = 60;
           this.ptxtDescription.TypeCode = ZallaFen.Controls.EditTypes.Textbox;
           this.ptxtDescription.UseParentFont = true;
           // 
           // lblDescriptionLine1
           // 
           this.lblDescriptionLine1.BackColor = System.Drawing.Color.Transparent;
           this.lblDescriptionLine1.ForeColor = System.Drawing.Color.Black;
           this.lblDescriptionLine1.Location = new System.Drawing.Point(12, 214);
           this.lblDescriptionLine1.Name = "lblDescriptionLine1";
           this.lblDescriptionLine1.Size = new System.Drawing.Size(55, 18);
           this.lblDescriptionLine1.TabIndex = 1031;
           this.lblDescriptionLine1.Text = "Hinweis:";
           // 
           // pdatFromDate
           // 
           this.pdatFromDate.DataField = "FromDate";
           this.pdatFromDate.EditValue = new System.DateTime(((long)(0)));
           this.pdatFromDate.Location = new System.Drawing.Point(12, 128);
           this.pdatFromDate.Modified = true;
           this.pdatFromDate.Name = "pdatFromDate";
           this.pdatFromDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
           this.pdatFromDate.Properties.NullDate = new System.DateTime(((long)(0)));
           this.pdatFromDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
           this.pdatFromDate.ReadOnly = false;
           this.pdatFromDate.Size = new System.Drawing.Size(80, 20);
           toolTipTitleItem7.Text = "Datum von muss nur bei zeitlich begrenzten Staffelpreisen eingetragen werden.";
           superToolTip7.Items.Add(toolTipTitleItem7);
           this.pdatFromDate.SuperTip = superToolTip7;
           this.pdatFromDate.TabIndex = 42;
           this.pdatFromDate.UseParentFont = true;
           // 
           // label3
           // 
           this.label3.ForeColor = System.Drawing.Color.Black;
           this.label3.Location = new System.Drawing.Point(12, 105);
           this.label3.Name = "label3";
           this.label3.Size = new System.Drawing.Size(80, 20);
           this.label3.TabIndex = 1033;
           this.label3.Text = "Datum von:";
           // 
           // label4
           // 
           this.label4.ForeColor = System.Drawing.Color.Black;
           this.label4.Location = new System.Drawing.Point(98, 105);
           this.label4.Name = "label4";
           this.label4.Size = new System.Drawing.Size(80, 20);
           this.label4.TabIndex = 1035;
           this.label4.Text = "Datum bis:";
           // 
           // pdatToDate
           // 
           this.pdatToDate.DataField = "ToDate";
           this.pdatToDate.EditValue = new System.DateTime(((long)(0)));
           this.pdatToDate.Location = new System.Drawing.Point(98, 128);
           this.pdatToDate.Modified = true;
           this.pdatToDate.Name = "pdatToDate";
           this.pdatToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
           this.pdatToDate.Properties.NullDate = new System.DateTime(((long)(0)));
           this.pdatToDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
           this.pdatToDate.ReadOnly = false;
           this.pdatToDate.Size = new System.Drawing.Size(80, 20);
           toolTipTitleItem8.Text = "Datum bis muss nur bei zeitlich begrenzten Staffelpreisen eingetragen werden.";
           superToolTip8.Items.Add(toolTipTitleItem8);
           this.pdatToDate.SuperTip = superToolTip8;
           this.pdatToDate.TabIndex = 44;
           this.pdatToDate.UseParentFont = true;
           // 
           // btnShowAdress
           // 
           this.btnShowAdress.Appearance.Options.UseFont = true;
           this.btnShowAdress.Location = new System.Drawing.Point(125, 187);
           this.btnShowAdress.Name = "btnShowAdress";
           this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
           toolTipTitleItem9.Text = "Adresse anzeigen";
           superToolTip9.Items.Add(toolTipTitleItem9);
           this.btnShowAdress.SuperTip = superToolTip9;
           this.btnShowAdress.TabIndex = 1044;
           this.btnShowAdress.TabStop = false;
           this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
           // 
           // frmArticles_BulkPrices
           // 
           this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
           this.Appearance.Options.UseFont = true;
           this.Appearance.Options.UseForeColor = true;
           this.ClientSize = new System.Drawing.Size(343, 357);
           this.Controls.Add(this.btnShowAdress);
           this.Controls.Add(this.label4);
           this.Controls.Add(this.pdatToDate);
           this.Controls.Add(this.label3);
           this.Controls.Add(this.pdatFromDate);
           this.Controls.Add(this.ptxtDescription);
           this.Controls.Add(this.lblDescriptionLine1);
           this.Controls.Add(this.lblCurrencySym2_4);
           this.Controls.Add(this.ptxtPriceSecond);
           this.Controls.Add(this.lblCurrencySym1_0);
           this.Controls.Add(this.label2);
           this.Controls.Add(this.lblCompanyName1);
           this.Controls.Add(this.ptxtIdAdress);
           this.Controls.Add(this.btnSearchAdress);
           this.Controls.Add(this.ptxtPrice);
           this.Controls.Add(this.lblPrice);
           this.Controls.Add(this.pchkForSale);
           this.Controls.Add(this.pchkForPurchase);
           this.Controls.Add(this.ptxtQuantityTo);
           this.Controls.Add(this.label1);
           this.Controls.Add(this.ptxtQuantityFrom);
           this.Controls.Add(this.lblQuantityFrom);
           this.Controls.Add(this.lblCaption);
           this.Controls.Add(this.btnCancel);
           this.Controls.Add(this.btnCheck);
           this.Name = "frmArticles_BulkPrices";
           this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
           this.Tag = "";
           this.Text = "Staffelpreise";
           this.Closing += new System.ComponentModel.CancelEventHandler(this.frmArticles_BulkPrices_Closing);
           this.Load += new System.EventHandler(this.frmArticles_BulkPrices_Load);
           ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantityFrom.Properties)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantityTo.Properties)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.pchkForSale.Properties)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.pchkForPurchase.Properties)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.ptxtPrice.Properties)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceSecond.Properties)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.pdatFromDate.Properties.VistaTimeProperties)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.pdatFromDate.Properties)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.pdatToDate.Properties.VistaTimeProperties)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.pdatToDate.Properties)).EndInit();
           this.ResumeLayout(false);

		}
		#endregion

        #region Form-Serviceroutinen

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() {
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// SetIniFormValues runs first, whatever the value of disposing, while the controls still
        /// exist.
        /// </summary>
        protected override void Dispose( bool disposing ) {
			mclsAppSettings.SetIniFormValues(this);
			if( disposing ) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		// Ggfs. Änderungen verwerfen, bzw. in DB schreiben.
		// Ergibt TRUE, wenn alles in Ordnung oder keine Änderungen gemacht wurden.
        private bool CancelEdit() {
			bool bRc = true;
            try {
                if (IsModified == false) return true;
                switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        bRc = DetailsUpdate();
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        bRc = true;
                        break;
                    default:
                        bRc = false;
                        break;
                }
                // Edit mode is switched off only after a successful save or a discard.
                if (bRc == false) return bRc;
                // So, wir kommen aus dem EditModus raus.
                DetailsSwitchEditMode(false);
            }
            catch (Exception e) { mclsAppSettings.ExHandler.ShowException(e); }
			return bRc;
		}

		// Anzeigewerte in TABLE-Objekt übertragen und in DB schreiben.
        private bool DetailsUpdate() {
			try
            {
                mclsArticles_BulkPrices.AcceptFromForm(this);
                mclsArticles_BulkPrices.Update();
                IsModified = false;
                return true;
            }
            catch (Exception e) { mclsAppSettings.ExHandler.ShowException(e); }
            return false;
        }

		// Edit-Modus ein- bzw. Ausschalten
		private void DetailsSwitchEditMode(bool bAllowEdit) {
			try
            {
                btnCheck.Enabled = bAllowEdit;
                mbEditmode = bAllowEdit;
            }
            catch (Exception e) { mclsAppSettings.ExHandler.ShowException(e); }
        }

		// Read Customer from DB
        public bool AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling iOnEx) {
            try {
                Adress clsAdress = new Adress(mclsArticles.Connection);
                clsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Throw);
                lblCompanyName1.Text = clsAdress.CompanyName1.ToString();
                return true;
            }
            catch (Exception e) { mclsAppSettings.ExHandler.HandleException(e, iOnEx); }
            return false;
        }

		/// <summary>
		/// Shows 0.00 when the record IsNothing. The reverse handler passes the reciprocal of the
		/// divisor, so a divisor of 2 is used here as 2 and there as 0.5.
		/// </summary>
		private void DisplayPriceSecond() {
            try {
                double dPrice = 0;
                if (mclsArticles_BulkPrices.IsNothing == false) {
                    dPrice = Routines.ConvertCurrency(DataHandler.CDouble(ptxtPrice.Text), DataHandler.CFloat(mclsAppSettings.IniValues.CurrencyDivisor));
                }
                ptxtPriceSecond.Text = DataHandler.FormatValue(dPrice, "0.00");
            }
            catch (Exception e) { mclsAppSettings.ExHandler.ShowException(e); }
        }

        // Daten zu aktueller Adresse anzeigen
        private void ShowAdress() {
            Adress clsAdress = null;

            try {
                // Reads through the settings connection, not the article's. A failed read returns
                // before the address form is opened.
                clsAdress = new Adress(mclsAppSettings.Connection);
                if (clsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Display) == false) return;
                frmAdress winAdress = new frmAdress(mclsAppSettings);
                winAdress.mbDefaultIdAdress = ptxtIdAdress.Text;
                winAdress.ShowInTaskbar = false;
                winAdress.ShowDialog();
            }
            catch (Exception e) { mclsAppSettings.ExHandler.ShowException(e); }
            finally {
                clsAdress = null;
            }
        }

        #endregion
        #region Form-Ereignisroutinen
        /// <summary>
        /// DisplayPriceSecond must follow DisplayAtForm, because it reads the price that
        /// DisplayAtForm has just put into ptxtPrice. IsModified is reset last, after every display
        /// step.
        /// </summary>
        private void frmArticles_BulkPrices_Load(object sender, System.EventArgs e) {
            try {
                mclsArticles_BulkPrices.SetupForm(this);
                mclsArticles_BulkPrices.DisplayAtForm(this);

                bool bSecond = mclsAppSettings.IniValues.CurrencyShowSecond;
                ptxtPriceSecond.Visible = bSecond;
                lblCurrencySym2_4.Visible = bSecond;
                DisplayPriceSecond();

                AdressReadAndDisplay(ExHandler.enuExHandling.IgnoreNoRecord);

                lblCaption.Text = mclsArticles.ID.ToString() + " - " + mclsArticles.DescriptionLine1.ToString();
                IsModified = false;
            }
            catch (Exception ex) { mclsAppSettings.ExHandler.ShowException(ex); }
        }

        private void frmArticles_BulkPrices_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // btnCheck_Click also ends here after DetailsUpdate has cleared IsModified, so
            // CancelEdit returns true without asking again.
            e.Cancel = !CancelEdit();
        }

        // OK Button
        private void btnCheck_Click(object sender, System.EventArgs e) {
            if (DetailsUpdate()) Close();
        }

        // Ggf. Eingaben verwerfen
        private void btnCancel_Click(object sender, System.EventArgs e) {
            // Whether changes are kept or discarded is decided in the Closing handler through
            // CancelEdit.
            Close();
        }

        // Adressen suchen/anzeigen
        private void btnSearchAdress_Click(object sender, System.EventArgs e) {
            string sAnswer;
            frmAdressSearching winAdr = null;

            try {
                // The search is skipped entirely when the article is not updateable.
                if (mclsArticles.IsUpdateable == false) return;
                winAdr = new frmAdressSearching(mclsAppSettings, true);
                winAdr.msSearchValue = ptxtIdAdress.Text;
                winAdr.ShowDialog();
                sAnswer = winAdr.SelectedID;
                winAdr.Dispose();
                // An empty SelectedID means nothing was chosen, so the current ID stays unchanged.
                if (sAnswer != "") {
                    ptxtIdAdress.Text = sAnswer;
                    AdressReadAndDisplay(ExHandler.enuExHandling.Throw);
                }
            }
            catch (Exception ex) { mclsAppSettings.ExHandler.ShowException(ex); }
        }

        private void ptxtPriceSecond_TextChanged(object sender, EventArgs e) {
            try {
                // The handler reacts only while the user is typing in this field. Assignments made
                // by DisplayPriceSecond therefore do not convert back into ptxtPrice and set off
                // the other handler in turn.
                if ((sender as Control).Focused == false) return;
                double dPrice = 0;
                if (mclsArticles_BulkPrices.IsNothing == false) {
                    dPrice = Routines.ConvertCurrency(DataHandler.CDouble(ptxtPriceSecond.Text), 1f / DataHandler.CFloat(mclsAppSettings.IniValues.CurrencyDivisor));
                }
                ptxtPrice.Text = DataHandler.FormatValue(dPrice, "0.00");
            }
            catch { }
        }

        private void ptxtPrice_EditValueChanged(object sender, EventArgs e) {
            try {
                // The same focus check stops this handler when the text in ptxtPrice is written
                // from ptxtPriceSecond_TextChanged.
                if ((sender as Control).Focused == false) return;
                DisplayPriceSecond();
            }
            catch { }
        }

        private void ptxtQuantityTo_Leave(object sender, EventArgs e) {
            try {
                if ((sender as Control).Focused == false) return;
                double dFrom = DataHandler.CDouble(ptxtQuantityFrom.Text);
                double dTo = DataHandler.CDouble(ptxtQuantityTo.Text);
                // The check only warns and does not block. From 100 and To 50 shows the message,
                // while equal values pass.
                if (dTo < dFrom) mclsAppSettings.DisplayMessage("Die bis Menge muss größer als die von Menge sein !");
            }
            catch { }
        }

        private void btnShowAdress_Click(object sender, EventArgs e) {
            ShowAdress();
        }
        #endregion
    }
}
