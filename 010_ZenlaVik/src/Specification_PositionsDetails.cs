/*
 * A DevExpress dialog that shows and edits one specification position, backed by a
 * `Specification_PositionsDetails` record (`mbIsForBooks` true) or a
 * `DocsMerchandise_Details_Specifications` record (false); the constructor used decides which. On
 * load it fills the unit combo, copies the record onto the controls with `DisplayAtForm`,
 * refreshes the material and salary sums, and picks read-only or edit mode from the record's
 * `EditMode`. Typing an article number (Enter, leaving the box, or the search dialog) reads the
 * article and fills descriptions, prices, minutes and quantity. Changes to quantity, minutes,
 * prices or surcharges recompute material sum, salary sum, position price and piece price.
 * Accepting writes the controls back through `AcceptFromForm` and `Update`, and closing asks to
 * save when `IsModified` is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using ZallaFen;
using ZenlaVik.Tables;
using System.ComponentModel;

namespace ZenlaVik
{
        #region Public class frmSpecification_PositionsDetails : DevExpress.XtraEditors.XtraForm

        /// <summary>
        /// Edit dialog for a single position line; callers check `mbOkClicked` after it closes to
        /// learn whether the data was saved.
        /// </summary>
        public class frmSpecification_PositionsDetails : DevExpress.XtraEditors.XtraForm
        {

		#region Fields for Windows Systemvariable

		private AppSettings mclsAppSettings;
            	/// <summary>
            	/// Backing record when constructed with a `Specification_PositionsDetails`; stays
            	/// null in the other mode.
            	/// </summary>
            	private Specification_PositionsDetails mclsDetails;
            	/// <summary>
            	/// Backing record when constructed with a `DocsMerchandise_Details_Specifications`;
            	/// stays null in the other mode.
            	/// </summary>
            	private DocsMerchandise_Details_Specifications mclsPosDetails;
		private Articles mclsArticles;

		/// <summary>
		/// Selects the backing record in every method that reads or writes data: true uses
		/// `mclsDetails`, false uses `mclsPosDetails`.
		/// </summary>
		public bool mbIsForBooks = true;
            	private bool mbEditmode = false;
		private bool mbEditFlag = false;
	        /// <summary>
	        /// Article ID found in the record when it was displayed; `ReadAndDisplayArticle` skips
	        /// refilling the fields while the article box still holds this ID.
	        /// </summary>
	        private string sIdArticle = "";
		/// <summary>
		/// Set from the article's `PurchasePriceUnit` and used to divide the loan-article salary
		/// price; `SetSums` uses its own local of the same name, read from the price-unit box.
		/// </summary>
		private double dblPriceUnit = 1;
		/// <summary>
		/// True when the current article is a loan article; it steers which price and focus
		/// defaults are used after an article is loaded.
		/// </summary>
		private bool mbIsLoanArticle = false;

		/// <summary>
		/// Set only after a successful save through the accept button, so the caller can tell
		/// accept from cancel.
		/// </summary>
		public bool mbOkClicked = false;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private ZallaFen.Controls.IO.SDTextBox ptxtPosNr;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescriptionLine1;
		private ZallaFen.Controls.IO.SDTextBox ptxtArticleNr;
		private DevExpress.XtraEditors.SimpleButton btnSearchArticle;
		private System.Windows.Forms.Label lblKurztext1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblArtikelNr;
		private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine2;
		private System.Windows.Forms.Label lblKurztext2;
		private ZallaFen.Controls.IO.SDComboBox pcmbMeasure;
		private System.Windows.Forms.Label lblMeasure;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtQuantity;
		private System.Windows.Forms.Label lblMenge;
		private DevExpress.XtraEditors.LabelControl lblSpecPosition;
		private ZallaFen.Controls.IO.SDTextBox ptxtPositionNumber;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private ZallaFen.Controls.IO.SDTextBox ptxtPiecePrice;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtMaterialPrice;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private ZallaFen.Controls.IO.SDTextBox ptxtPosPrice;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSurchargeMaterial;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSurchargeSalary;
		private DevExpress.XtraEditors.LabelControl labelControl7;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSalaryPrice;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private ZallaFen.Controls.IO.SDTextBox ptxtSumSalary;
		private DevExpress.XtraEditors.LabelControl labelControl9;
		private ZallaFen.Controls.IO.SDTextBox ptxtSumMaterial;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtMinutes;
		private System.Windows.Forms.Label label2;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtPriceUnit;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Windows Form Designer generated code

		public  frmSpecification_PositionsDetails(AppSettings clsX, Specification_PositionsDetails clsDetails)
		{
			///
			/// Required for Windows Form Designer support
			///
			mclsAppSettings = clsX;			
			// Form values are applied before the controls exist; the other constructor never calls
			// `SetFormValues`.
			mclsAppSettings.SetFormValues(this);
			
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			mclsDetails = clsDetails;
			mclsArticles = new Articles(mclsAppSettings.Connection);
            
			mbIsForBooks = true;
		}
		
		/// <summary>
		/// Mode for document positions; there is no separate position number here, so its label and
		/// box are hidden.
		/// </summary>
		public frmSpecification_PositionsDetails(AppSettings clsAppSettings, DocsMerchandise_Details_Specifications clsDetails)
		{
			///
			/// Required for Windows Form Designer support
			///
			InitializeComponent();
			
			mclsAppSettings = clsAppSettings;
			mclsPosDetails = clsDetails;
			mclsArticles = new Articles(mclsAppSettings.Connection);
            
			mclsAppSettings.SetupForm(this);
			
			mbIsForBooks = false;
			lblSpecPosition.Visible = false;
			ptxtPositionNumber.Visible = false;
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.label2 = new System.Windows.Forms.Label();
			this.ptxtPriceUnit = new ZallaFen.Controls.IO.SDCalcEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtSumSalary = new ZallaFen.Controls.IO.SDTextBox();
			this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtSumMaterial = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtMinutes = new ZallaFen.Controls.IO.SDCalcEdit();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtSurchargeSalary = new ZallaFen.Controls.IO.SDCalcEdit();
			this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtSalaryPrice = new ZallaFen.Controls.IO.SDCalcEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtPosPrice = new ZallaFen.Controls.IO.SDTextBox();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtSurchargeMaterial = new ZallaFen.Controls.IO.SDCalcEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtMaterialPrice = new ZallaFen.Controls.IO.SDCalcEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtPiecePrice = new ZallaFen.Controls.IO.SDTextBox();
			this.lblSpecPosition = new DevExpress.XtraEditors.LabelControl();
			this.ptxtPositionNumber = new ZallaFen.Controls.IO.SDTextBox();
			this.pcmbMeasure = new ZallaFen.Controls.IO.SDComboBox();
			this.lblMeasure = new System.Windows.Forms.Label();
			this.ptxtQuantity = new ZallaFen.Controls.IO.SDCalcEdit();
			this.lblMenge = new System.Windows.Forms.Label();
			this.ptxtDescriptionLine2 = new ZallaFen.Controls.IO.SDTextBox();
			this.lblKurztext2 = new System.Windows.Forms.Label();
			this.lblKurztext1 = new System.Windows.Forms.Label();
			this.ptxtPosNr = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
			this.ptxtArticleNr = new ZallaFen.Controls.IO.SDTextBox();
			this.btnSearchArticle = new DevExpress.XtraEditors.SimpleButton();
			this.label1 = new System.Windows.Forms.Label();
			this.lblArtikelNr = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPriceUnit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSumSalary.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSumMaterial.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMinutes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargeSalary.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryPrice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPosPrice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargeMaterial.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMaterialPrice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePrice.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPositionNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbMeasure.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPosNr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.Location = new System.Drawing.Point(354, 321);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem1.Text = "Abbrechen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnCancel.SuperTip = superToolTip1;
			this.btnCancel.TabIndex = 72;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCheck.Location = new System.Drawing.Point(308, 321);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem2.Text = "Übernehmen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnCheck.SuperTip = superToolTip2;
			this.btnCheck.TabIndex = 70;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnEdit.Location = new System.Drawing.Point(15, 321);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem3.Text = "Bearbeiten";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnEdit.SuperTip = superToolTip3;
			this.btnEdit.TabIndex = 14;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.label2);
			this.panelControl1.Controls.Add(this.ptxtPriceUnit);
			this.panelControl1.Controls.Add(this.label3);
			this.panelControl1.Controls.Add(this.labelControl8);
			this.panelControl1.Controls.Add(this.ptxtSumSalary);
			this.panelControl1.Controls.Add(this.labelControl9);
			this.panelControl1.Controls.Add(this.ptxtSumMaterial);
			this.panelControl1.Controls.Add(this.ptxtMinutes);
			this.panelControl1.Controls.Add(this.labelControl6);
			this.panelControl1.Controls.Add(this.ptxtSurchargeSalary);
			this.panelControl1.Controls.Add(this.labelControl7);
			this.panelControl1.Controls.Add(this.ptxtSalaryPrice);
			this.panelControl1.Controls.Add(this.labelControl5);
			this.panelControl1.Controls.Add(this.ptxtPosPrice);
			this.panelControl1.Controls.Add(this.labelControl4);
			this.panelControl1.Controls.Add(this.ptxtSurchargeMaterial);
			this.panelControl1.Controls.Add(this.labelControl2);
			this.panelControl1.Controls.Add(this.ptxtMaterialPrice);
			this.panelControl1.Controls.Add(this.labelControl1);
			this.panelControl1.Controls.Add(this.ptxtPiecePrice);
			this.panelControl1.Controls.Add(this.lblSpecPosition);
			this.panelControl1.Controls.Add(this.ptxtPositionNumber);
			this.panelControl1.Controls.Add(this.pcmbMeasure);
			this.panelControl1.Controls.Add(this.lblMeasure);
			this.panelControl1.Controls.Add(this.ptxtQuantity);
			this.panelControl1.Controls.Add(this.lblMenge);
			this.panelControl1.Controls.Add(this.ptxtDescriptionLine2);
			this.panelControl1.Controls.Add(this.lblKurztext2);
			this.panelControl1.Controls.Add(this.lblKurztext1);
			this.panelControl1.Controls.Add(this.ptxtPosNr);
			this.panelControl1.Controls.Add(this.ptxtDescriptionLine1);
			this.panelControl1.Controls.Add(this.ptxtArticleNr);
			this.panelControl1.Controls.Add(this.btnSearchArticle);
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Controls.Add(this.lblArtikelNr);
			this.panelControl1.Controls.Add(this.btnEdit);
			this.panelControl1.Controls.Add(this.btnCancel);
			this.panelControl1.Controls.Add(this.btnCheck);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(406, 373);
			this.panelControl1.TabIndex = 15;
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label2.Location = new System.Drawing.Point(192, 183);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(51, 15);
			this.label2.TabIndex = 942;
			this.label2.Text = "Minuten";
			// 
			// ptxtPriceUnit
			// 
			this.ptxtPriceUnit.DataField = "PriceUnit";
			this.ptxtPriceUnit.Location = new System.Drawing.Point(143, 200);
			this.ptxtPriceUnit.MaxLength = 0;
			this.ptxtPriceUnit.Name = "ptxtPriceUnit";
			this.ptxtPriceUnit.Properties.Appearance.Options.UseFont = true;
			this.ptxtPriceUnit.Properties.Appearance.Options.UseTextOptions = true;
			this.ptxtPriceUnit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ptxtPriceUnit.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtPriceUnit.Properties.Mask.EditMask = "f0";
			this.ptxtPriceUnit.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.ptxtPriceUnit.Size = new System.Drawing.Size(42, 21);
			this.ptxtPriceUnit.TabIndex = 44;
			this.ptxtPriceUnit.TypeCode = 0;
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label3.Location = new System.Drawing.Point(144, 183);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(47, 15);
			this.label3.TabIndex = 948;
			this.label3.Text = "Preis EH";
			// 
			// labelControl8
			// 
			this.labelControl8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.labelControl8.Appearance.Options.UseFont = true;
			this.labelControl8.Location = new System.Drawing.Point(272, 269);
			this.labelControl8.Name = "labelControl8";
			this.labelControl8.Size = new System.Drawing.Size(72, 14);
			this.labelControl8.TabIndex = 946;
			this.labelControl8.Text = "Summe Lohn";
			// 
			// ptxtSumSalary
			// 
			this.ptxtSumSalary.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtSumSalary.DataField = "";
			this.ptxtSumSalary.Location = new System.Drawing.Point(268, 286);
			this.ptxtSumSalary.MaxLength = 0;
			this.ptxtSumSalary.Name = "ptxtSumSalary";
			this.ptxtSumSalary.Properties.Appearance.Options.UseFont = true;
			this.ptxtSumSalary.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Navy;
			this.ptxtSumSalary.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.ptxtSumSalary.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtSumSalary.Size = new System.Drawing.Size(86, 21);
			this.ptxtSumSalary.TabIndex = 945;
			this.ptxtSumSalary.TabStop = false;
			this.ptxtSumSalary.TypeCode = 0;
			// 
			// labelControl9
			// 
			this.labelControl9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.labelControl9.Appearance.Options.UseFont = true;
			this.labelControl9.Location = new System.Drawing.Point(272, 226);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(86, 14);
			this.labelControl9.TabIndex = 944;
			this.labelControl9.Text = "Summe Material";
			// 
			// ptxtSumMaterial
			// 
			this.ptxtSumMaterial.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtSumMaterial.DataField = "";
			this.ptxtSumMaterial.Location = new System.Drawing.Point(268, 243);
			this.ptxtSumMaterial.MaxLength = 0;
			this.ptxtSumMaterial.Name = "ptxtSumMaterial";
			this.ptxtSumMaterial.Properties.Appearance.Options.UseFont = true;
			this.ptxtSumMaterial.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Navy;
			this.ptxtSumMaterial.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.ptxtSumMaterial.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtSumMaterial.Size = new System.Drawing.Size(86, 21);
			this.ptxtSumMaterial.TabIndex = 943;
			this.ptxtSumMaterial.TabStop = false;
			this.ptxtSumMaterial.TypeCode = 0;
			// 
			// ptxtMinutes
			// 
			this.ptxtMinutes.DataField = "Minutes";
			this.ptxtMinutes.Location = new System.Drawing.Point(191, 200);
			this.ptxtMinutes.MaxLength = 0;
			this.ptxtMinutes.Name = "ptxtMinutes";
			this.ptxtMinutes.Properties.Appearance.Options.UseFont = true;
			this.ptxtMinutes.Properties.Appearance.Options.UseTextOptions = true;
			this.ptxtMinutes.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ptxtMinutes.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtMinutes.Size = new System.Drawing.Size(42, 21);
			this.ptxtMinutes.TabIndex = 46;
			this.ptxtMinutes.TypeCode = 0;
			this.ptxtMinutes.EditValueChanged += new System.EventHandler(this.ptxtMinutes_EditValueChanged);
			// 
			// labelControl6
			// 
			this.labelControl6.Appearance.Options.UseFont = true;
			this.labelControl6.Location = new System.Drawing.Point(143, 269);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(68, 14);
			this.labelControl6.TabIndex = 940;
			this.labelControl6.Text = "Aufschlag %";
			// 
			// ptxtSurchargeSalary
			// 
			this.ptxtSurchargeSalary.DataField = "SurchargeSalary";
			this.ptxtSurchargeSalary.Location = new System.Drawing.Point(139, 286);
			this.ptxtSurchargeSalary.MaxLength = 0;
			this.ptxtSurchargeSalary.Name = "ptxtSurchargeSalary";
			this.ptxtSurchargeSalary.Properties.Appearance.Options.UseFont = true;
			this.ptxtSurchargeSalary.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtSurchargeSalary.Size = new System.Drawing.Size(86, 21);
			this.ptxtSurchargeSalary.TabIndex = 64;
			this.ptxtSurchargeSalary.TypeCode = 0;
			this.ptxtSurchargeSalary.EditValueChanged += new System.EventHandler(this.ptxtSurchargeSalary_EditValueChanged);
			// 
			// labelControl7
			// 
			this.labelControl7.Appearance.Options.UseFont = true;
			this.labelControl7.Location = new System.Drawing.Point(15, 269);
			this.labelControl7.Name = "labelControl7";
			this.labelControl7.Size = new System.Drawing.Size(52, 14);
			this.labelControl7.TabIndex = 938;
			this.labelControl7.Text = "Lohnpreis";
			// 
			// ptxtSalaryPrice
			// 
			this.ptxtSalaryPrice.DataField = "SalaryPrice";
			this.ptxtSalaryPrice.Location = new System.Drawing.Point(11, 286);
			this.ptxtSalaryPrice.MaxLength = 0;
			this.ptxtSalaryPrice.Name = "ptxtSalaryPrice";
			this.ptxtSalaryPrice.Properties.Appearance.Options.UseFont = true;
			this.ptxtSalaryPrice.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtSalaryPrice.Size = new System.Drawing.Size(86, 21);
			this.ptxtSalaryPrice.TabIndex = 60;
			this.ptxtSalaryPrice.TypeCode = 0;
			this.ptxtSalaryPrice.EditValueChanged += new System.EventHandler(this.ptxtSalaryPrice_EditValueChanged);
			// 
			// labelControl5
			// 
			this.labelControl5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.labelControl5.Appearance.Options.UseFont = true;
			this.labelControl5.Location = new System.Drawing.Point(329, 183);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(72, 14);
			this.labelControl5.TabIndex = 936;
			this.labelControl5.Text = "Positionspreis";
			// 
			// ptxtPosPrice
			// 
			this.ptxtPosPrice.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtPosPrice.DataField = "PosPrice";
			this.ptxtPosPrice.Location = new System.Drawing.Point(323, 200);
			this.ptxtPosPrice.MaxLength = 0;
			this.ptxtPosPrice.Name = "ptxtPosPrice";
			this.ptxtPosPrice.Properties.Appearance.Options.UseFont = true;
			this.ptxtPosPrice.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Navy;
			this.ptxtPosPrice.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.ptxtPosPrice.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtPosPrice.Size = new System.Drawing.Size(71, 21);
			this.ptxtPosPrice.TabIndex = 935;
			this.ptxtPosPrice.TabStop = false;
			this.ptxtPosPrice.TypeCode = 0;
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseFont = true;
			this.labelControl4.Location = new System.Drawing.Point(143, 226);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(68, 14);
			this.labelControl4.TabIndex = 934;
			this.labelControl4.Text = "Aufschlag %";
			// 
			// ptxtSurchargeMaterial
			// 
			this.ptxtSurchargeMaterial.DataField = "SurchargeMaterial";
			this.ptxtSurchargeMaterial.Location = new System.Drawing.Point(139, 243);
			this.ptxtSurchargeMaterial.MaxLength = 0;
			this.ptxtSurchargeMaterial.Name = "ptxtSurchargeMaterial";
			this.ptxtSurchargeMaterial.Properties.Appearance.Options.UseFont = true;
			this.ptxtSurchargeMaterial.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtSurchargeMaterial.Size = new System.Drawing.Size(86, 21);
			this.ptxtSurchargeMaterial.TabIndex = 54;
			this.ptxtSurchargeMaterial.TypeCode = 0;
			this.ptxtSurchargeMaterial.EditValueChanged += new System.EventHandler(this.ptxtSurchargeMaterial_EditValueChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseFont = true;
			this.labelControl2.Location = new System.Drawing.Point(15, 226);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(66, 14);
			this.labelControl2.TabIndex = 932;
			this.labelControl2.Text = "Materialpreis";
			// 
			// ptxtMaterialPrice
			// 
			this.ptxtMaterialPrice.DataField = "MaterialPrice";
			this.ptxtMaterialPrice.Location = new System.Drawing.Point(11, 243);
			this.ptxtMaterialPrice.MaxLength = 0;
			this.ptxtMaterialPrice.Name = "ptxtMaterialPrice";
			this.ptxtMaterialPrice.Properties.Appearance.Options.UseFont = true;
			this.ptxtMaterialPrice.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtMaterialPrice.Size = new System.Drawing.Size(86, 21);
			this.ptxtMaterialPrice.TabIndex = 50;
			this.ptxtMaterialPrice.TypeCode = 0;
			this.ptxtMaterialPrice.EditValueChanged += new System.EventHandler(this.ptxtMaterialPrice_EditValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(250, 183);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(55, 14);
			this.labelControl1.TabIndex = 930;
			this.labelControl1.Text = "Einzelpreis";
			// 
			// ptxtPiecePrice
			// 
			this.ptxtPiecePrice.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtPiecePrice.DataField = "PiecePrice";
			this.ptxtPiecePrice.Location = new System.Drawing.Point(246, 200);
			this.ptxtPiecePrice.MaxLength = 0;
			this.ptxtPiecePrice.Name = "ptxtPiecePrice";
			this.ptxtPiecePrice.Properties.Appearance.Options.UseFont = true;
			this.ptxtPiecePrice.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Navy;
			this.ptxtPiecePrice.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.ptxtPiecePrice.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtPiecePrice.Size = new System.Drawing.Size(71, 21);
			this.ptxtPiecePrice.TabIndex = 929;
			this.ptxtPiecePrice.TabStop = false;
			this.ptxtPiecePrice.TypeCode = 0;
			// 
			// lblSpecPosition
			// 
			this.lblSpecPosition.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblSpecPosition.Appearance.Options.UseFont = true;
			this.lblSpecPosition.Location = new System.Drawing.Point(308, 19);
			this.lblSpecPosition.Name = "lblSpecPosition";
			this.lblSpecPosition.Size = new System.Drawing.Size(93, 14);
			this.lblSpecPosition.TabIndex = 928;
			this.lblSpecPosition.Text = "Leistungsposition";
			// 
			// ptxtPositionNumber
			// 
			this.ptxtPositionNumber.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtPositionNumber.DataField = "";
			this.ptxtPositionNumber.Location = new System.Drawing.Point(308, 37);
			this.ptxtPositionNumber.MaxLength = 0;
			this.ptxtPositionNumber.Name = "ptxtPositionNumber";
			this.ptxtPositionNumber.Properties.Appearance.Options.UseFont = true;
			this.ptxtPositionNumber.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtPositionNumber.Size = new System.Drawing.Size(86, 21);
			this.ptxtPositionNumber.TabIndex = 927;
			this.ptxtPositionNumber.TabStop = false;
			this.ptxtPositionNumber.TypeCode = 0;
			// 
			// pcmbMeasure
			// 
			this.pcmbMeasure.DataField = "Measure";
			this.pcmbMeasure.DataSource = null;
			this.pcmbMeasure.DisplayMember = "";
			this.pcmbMeasure.EditValueAsSelected = true;
			this.pcmbMeasure.Location = new System.Drawing.Point(88, 200);
			this.pcmbMeasure.MaxLength = 0;
			this.pcmbMeasure.Name = "pcmbMeasure";
			this.pcmbMeasure.Properties.Appearance.Options.UseFont = true;
			this.pcmbMeasure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pcmbMeasure.ReadOnly = false;
			this.pcmbMeasure.Size = new System.Drawing.Size(50, 21);
			this.pcmbMeasure.TabIndex = 42;
			this.pcmbMeasure.TypeCode = 0;
			this.pcmbMeasure.ValueMember = "";
			// 
			// lblMeasure
			// 
			this.lblMeasure.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblMeasure.Location = new System.Drawing.Point(90, 183);
			this.lblMeasure.Name = "lblMeasure";
			this.lblMeasure.Size = new System.Drawing.Size(48, 15);
			this.lblMeasure.TabIndex = 926;
			this.lblMeasure.Text = "Einheit";
			// 
			// ptxtQuantity
			// 
			this.ptxtQuantity.DataField = "Quantity";
			this.ptxtQuantity.Location = new System.Drawing.Point(11, 200);
			this.ptxtQuantity.MaxLength = 0;
			this.ptxtQuantity.Name = "ptxtQuantity";
			this.ptxtQuantity.Properties.Appearance.Options.UseFont = true;
			this.ptxtQuantity.Properties.Appearance.Options.UseTextOptions = true;
			this.ptxtQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ptxtQuantity.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtQuantity.Size = new System.Drawing.Size(67, 21);
			this.ptxtQuantity.TabIndex = 40;
			this.ptxtQuantity.TypeCode = 0;
			this.ptxtQuantity.EditValueChanged += new System.EventHandler(this.ptxtQuantity_EditValueChanged);
			// 
			// lblMenge
			// 
			this.lblMenge.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblMenge.Location = new System.Drawing.Point(12, 183);
			this.lblMenge.Name = "lblMenge";
			this.lblMenge.Size = new System.Drawing.Size(63, 15);
			this.lblMenge.TabIndex = 925;
			this.lblMenge.Text = "Menge";
			// 
			// ptxtDescriptionLine2
			// 
			this.ptxtDescriptionLine2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
			this.ptxtDescriptionLine2.Location = new System.Drawing.Point(11, 157);
			this.ptxtDescriptionLine2.MaxLength = 40;
			this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
			this.ptxtDescriptionLine2.Properties.Appearance.Options.UseFont = true;
			this.ptxtDescriptionLine2.Properties.MaxLength = 40;
			this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionLine2.Size = new System.Drawing.Size(384, 21);
			this.ptxtDescriptionLine2.TabIndex = 30;
			this.ptxtDescriptionLine2.TypeCode = 0;
			// 
			// lblKurztext2
			// 
			this.lblKurztext2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblKurztext2.Location = new System.Drawing.Point(12, 140);
			this.lblKurztext2.Name = "lblKurztext2";
			this.lblKurztext2.Size = new System.Drawing.Size(69, 18);
			this.lblKurztext2.TabIndex = 909;
			this.lblKurztext2.Text = "Kurztext2";
			// 
			// lblKurztext1
			// 
			this.lblKurztext1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblKurztext1.Location = new System.Drawing.Point(12, 63);
			this.lblKurztext1.Name = "lblKurztext1";
			this.lblKurztext1.Size = new System.Drawing.Size(69, 18);
			this.lblKurztext1.TabIndex = 905;
			this.lblKurztext1.Text = "Kurztext1";
			// 
			// ptxtPosNr
			// 
			this.ptxtPosNr.DataField = "Line";
			this.ptxtPosNr.Location = new System.Drawing.Point(11, 37);
			this.ptxtPosNr.MaxLength = 18;
			this.ptxtPosNr.Name = "ptxtPosNr";
			this.ptxtPosNr.Properties.Appearance.Options.UseFont = true;
			this.ptxtPosNr.Properties.MaxLength = 18;
			this.ptxtPosNr.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtPosNr.Size = new System.Drawing.Size(64, 21);
			this.ptxtPosNr.TabIndex = 902;
			this.ptxtPosNr.TabStop = false;
			this.ptxtPosNr.TypeCode = 0;
			// 
			// ptxtDescriptionLine1
			// 
			this.ptxtDescriptionLine1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtDescriptionLine1.AutoScrollBar = true;
			this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
			this.ptxtDescriptionLine1.Location = new System.Drawing.Point(11, 81);
			this.ptxtDescriptionLine1.MaxLength = 250;
			this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
			this.ptxtDescriptionLine1.Properties.Appearance.Options.UseFont = true;
			this.ptxtDescriptionLine1.Properties.MaxLength = 250;
			this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionLine1.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ptxtDescriptionLine1.Size = new System.Drawing.Size(384, 52);
			this.ptxtDescriptionLine1.TabIndex = 20;
			this.ptxtDescriptionLine1.TypeCode = 0;
			// 
			// ptxtArticleNr
			// 
			this.ptxtArticleNr.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtArticleNr.DataField = "IdArticle";
			this.ptxtArticleNr.Location = new System.Drawing.Point(95, 37);
			this.ptxtArticleNr.MaxLength = 15;
			this.ptxtArticleNr.Name = "ptxtArticleNr";
			this.ptxtArticleNr.Properties.Appearance.Options.UseFont = true;
			this.ptxtArticleNr.Properties.MaxLength = 15;
			this.ptxtArticleNr.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtArticleNr.Size = new System.Drawing.Size(162, 21);
			this.ptxtArticleNr.TabIndex = 10;
			this.ptxtArticleNr.TypeCode = 0;
			this.ptxtArticleNr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ptxtArticleNr_KeyDown);
			this.ptxtArticleNr.Leave += new System.EventHandler(this.ptxtArticleNr_Leave);
			// 
			// btnSearchArticle
			// 
			this.btnSearchArticle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnSearchArticle.Appearance.Options.UseFont = true;
			this.btnSearchArticle.Location = new System.Drawing.Point(263, 37);
			this.btnSearchArticle.Name = "btnSearchArticle";
			this.btnSearchArticle.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem4.Text = "Artikel suchen";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnSearchArticle.SuperTip = superToolTip4;
			this.btnSearchArticle.TabIndex = 907;
			this.btnSearchArticle.TabStop = false;
			this.btnSearchArticle.Text = "...";
			this.btnSearchArticle.Click += new System.EventHandler(this.btnSearchArticle_Click);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label1.Location = new System.Drawing.Point(12, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 18);
			this.label1.TabIndex = 904;
			this.label1.Text = "Zeile";
			// 
			// lblArtikelNr
			// 
			this.lblArtikelNr.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblArtikelNr.Location = new System.Drawing.Point(101, 19);
			this.lblArtikelNr.Name = "lblArtikelNr";
			this.lblArtikelNr.Size = new System.Drawing.Size(58, 19);
			this.lblArtikelNr.TabIndex = 906;
			this.lblArtikelNr.Text = "Artikel-Nr.";
			// 
			// frmSpecification_PositionsDetails
			// 
			this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
			this.Appearance.Options.UseForeColor = true;
			this.ClientSize = new System.Drawing.Size(406, 373);
			this.Controls.Add(this.panelControl1);
			this.Name = "frmSpecification_PositionsDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Position";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSpecification_Details_Closing);
			this.Load += new System.EventHandler(this.frmSpecification_Details_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSpecification_PositionsDetails_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPriceUnit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSumSalary.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSumMaterial.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMinutes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargeSalary.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryPrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPosPrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSurchargeMaterial.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMaterialPrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePrice.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPositionNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbMeasure.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPosNr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		
		#endregion
		
		#region Dispose

		protected override void Dispose(bool disposing) 
		{
			// Runs before the `disposing` check, so form values are handed to the settings on
			// every `Dispose` call.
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

		#endregion

		#region IsModified

		/// <summary>
		/// Dirty flag tested by `CancelEdit` when the form closes; displaying and saving reset it
		/// to false.
		/// </summary>
		private bool IsModified
		{
			get {return mbEditFlag;}
			set {mbEditFlag = value;}
		}

		#endregion

		#region Events
		/// <summary>
		/// Order matters: the combo is filled before `RecordDisplay` so the stored unit can show,
		/// and `SetSums(false)` only refreshes the two sum boxes, leaving the stored position and
		/// piece price as loaded.
		/// </summary>
		private void frmSpecification_Details_Load(object sender, System.EventArgs e)
		{
            			try
            			{
		                        // Combo befüllen
                			mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeMeasures, pcmbMeasure);

                			// The article box length follows the `ID` column of the articles table
                			// rather than the designer value of 15.
                			int iMaxLength = mclsArticles.FieldMaxLength("ID");
                			ptxtArticleNr.MaxLength = iMaxLength;
					ptxtArticleNr.Properties.MaxLength = iMaxLength;
				
                			RecordDisplay();
                			SetSums(false);
				
                			if (mbIsForBooks == true)
                			{
                    				if (mclsDetails.EditMode != ZallaFen.TableHandler.enuEditModes.NoEdit)
                        				DetailsSwitchEditMode(true);
						else
                        				DetailsSwitchEditMode(false);
				}
				else
				{
                    				if (mclsPosDetails.EditMode != ZallaFen.TableHandler.enuEditModes.NoEdit)
                        				DetailsSwitchEditMode(true);
						else
                        				DetailsSwitchEditMode(false);
				}
				
                			// Loading must not count as a user change, so the flag is cleared
                			// last.
                			IsModified = false;
            			}
            			catch (Exception exc)
            			{
				mclsAppSettings.ExHandler.ShowException(exc);
            			}
		}

		/// <summary>
		/// The `Focused` check limits recalculation to edits the user makes in this box; values
		/// written by code while focus is elsewhere do not trigger it.
		/// </summary>
		private void ptxtQuantity_EditValueChanged(object sender, System.EventArgs e)
		{
            			if (((Control)sender).Focused == false) return;
			SetSums();
        }

        private void ptxtMinutes_EditValueChanged(object sender, EventArgs e)
        {
				if (((Control)sender).Focused == false) return;
			SetSums();
		}
		
        	private void ptxtMaterialPrice_EditValueChanged(object sender, System.EventArgs e)
        	{
            			if (((Control)sender).Focused == false) return;
			SetSums();
		}

        	private void ptxtSalaryPrice_EditValueChanged(object sender, System.EventArgs e)
        	{
            			if (((Control)sender).Focused == false) return;
			SetSums();
		}
		
        	private void ptxtSurchargeMaterial_EditValueChanged(object sender, System.EventArgs e)
        	{
            			if (((Control)sender).Focused == false) return;
			SetSums();
		}

        	private void ptxtSurchargeSalary_EditValueChanged(object sender, System.EventArgs e)
        	{
            			if (((Control)sender).Focused == false) return;
			SetSums();
		}
     
        	private void ptxtArticleNr_Leave(object sender, System.EventArgs e)
        	{
            			if (((Control)sender).Focused == false) return;
            
				// An unknown or unreadable number opens the search dialog, prefilled with the
				// typed text.
				if (ReadAndDisplayArticle(ExHandler.enuExHandling.None) == false)
					ArticleSearch();
		}
		
		private void frmSpecification_PositionsDetails_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// F1 opens the help page for this dialog and marks the request handled so it does not
			// bubble to the parent.
			AppRoutines.DisplayHelp(this,"stamm_stuecklisten_2.htm");
			hlpevent.Handled = true;
		}
     
        	private void ptxtArticleNr_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            			if (((Control)sender).Focused == false) return;
			// Enter behaves like leaving the box: read the article, fall back to the search dialog
			// on failure.
			if (e.KeyCode == Keys.Enter)
			{
				if (ReadAndDisplayArticle(ExHandler.enuExHandling.None) == false)
					ArticleSearch();
			}
        	}

        	/// <summary>
        	/// The backing record is put into edit state before the controls are unlocked.
        	/// </summary>
        	private void btnEdit_Click(object sender, System.EventArgs e)
        	{
            			if (mbIsForBooks == true)
                			mclsDetails.Edit();
            			else
                			mclsPosDetails.Edit();

			DetailsSwitchEditMode(true);
			ptxtArticleNr.Focus();
        	}

        	private void btnCheck_Click(object sender, System.EventArgs e)
        	{
            			// The dialog stays open if saving fails; on success `DetailsUpdate` has
            			// cleared `IsModified`, so the closing prompt is skipped.
            			if (DetailsUpdate() == false) return;
			
			mbOkClicked = true;
			Close();
        	}
		
	   	private void btnCancel_Click(object sender, System.EventArgs e)
        	{
			// Closing still passes through the `Closing` handler, which may ask to save unsaved
			// changes.
			Close();
        	}
		
		private void cmbCompanies_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			IsModified = true;
        	}

        	private void btnSearchArticle_Click(object sender, System.EventArgs e)
        	{
			ArticleSearch();
		}
     
        	private void frmSpecification_Details_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        	{
                        // Closing is cancelled when `CancelEdit` returns false, that is when the
                        // user picks Cancel in the save prompt or the save fails.
                        e.Cancel = !(CancelEdit());
		}
		#endregion

		#region Protected Methods

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
            			// Draws the form border with the application-wide default font.
            			return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}
		#endregion

		#region Private Methods

		#region SetSums

		/// <summary>
		/// Full recalculation, including position and piece price; used after every user edit and
		/// article load.
		/// </summary>
		private void SetSums()
		{
			SetSums(true);
		}

		/// <summary>
		/// With `bAll` false only the material and salary sums are written. Example: quantity 4,
		/// price unit 1, material price 10 with 20 % gives 12 per unit and a material sum of 48; 30
		/// minutes at salary price 40 with 10 % gives 44 per hour and a salary sum of 22; position
		/// price 70, piece price 17.5.
		/// </summary>
		private void SetSums(bool bAll)
		{
			try
			{
                			double dblQuantity = DataHandler.CDouble(ptxtQuantity.Text);
                			double dblMinutes = DataHandler.CDouble(ptxtMinutes.Text);
                			// This local reads the price-unit box and hides the field of the same
                			// name.
                			double dblPriceUnit = DataHandler.CDouble(ptxtPriceUnit.Text);

                			double dblSurchargeMaterial = DataHandler.CDouble(ptxtSurchargeMaterial.Text);
                			double dblSurchargeSalary = DataHandler.CDouble(ptxtSurchargeSalary.Text);

                			double dblPriceSalary = DataHandler.CDouble(ptxtSalaryPrice.Text);
                			double dblPriceMaterial = DataHandler.CDouble(ptxtMaterialPrice.Text);

                			double dblPriceMaterial2 = dblPriceMaterial + (dblPriceMaterial * (dblSurchargeMaterial/100));
                			double dblPriceSalary2 = dblPriceSalary + (dblPriceSalary * (dblSurchargeSalary/100));

                			double dblSumMaterial = (dblQuantity * dblPriceMaterial2) / dblPriceUnit;
                			double dblSumSalary = 0;

                			// Minutes become hours times the marked-up salary price, independent
                			// of quantity; for example 90 minutes at 40 gives 60.
                			dblSumSalary = ((dblMinutes/60) * dblPriceSalary2);	


                			ptxtSumMaterial.Text = DataHandler.FormatPrice(dblSumMaterial, 3);
                			ptxtSumSalary.Text = DataHandler.FormatPrice(dblSumSalary, 3);
			
                			if (bAll == true)
                			{
                    				ptxtPosPrice.Text = DataHandler.FormatPrice(dblSumMaterial + dblSumSalary, 3);
                    				// A zero quantity writes a fixed "0,00" instead of dividing by
                    				// zero.
                    				if (dblQuantity == 0)
                        				ptxtPiecePrice.Text = "0,00";
                    				else
                        				ptxtPiecePrice.Text = DataHandler.FormatPrice((dblSumMaterial + dblSumSalary) / dblQuantity, 3);
                			}

			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		#endregion

		#region ArticleSearch

		/// <summary>
		/// Opens the article search modally, prefilled with the current text; an empty `SelectedID`
		/// means nothing was picked and the form is left unchanged.
		/// </summary>
		private void ArticleSearch()
		{
			try
			{
				string sID;
                			double dblPPrice = 0;
                			frmArticlesSearching clsFrmSearch = new frmArticlesSearching(mclsAppSettings, true);

				clsFrmSearch.msDefaultValue = ptxtArticleNr.Text;
                			clsFrmSearch.ShowDialog();
				
				sID = clsFrmSearch.SelectedID;
                			dblPPrice = clsFrmSearch.SelectedPurchasePrice;
				clsFrmSearch.Dispose();
				
				if (sID != "")
                			{
                    				ptxtArticleNr.Text = sID;
				        lblArtikelNr.Text = "Artikel-Nr.";
                    				// The return value is ignored; with `AllExceptions` a failure
                    				// is reported by the exception handler.
                    				ReadAndDisplayArticle(ExHandler.enuExHandling.AllExceptions);
                    				// A nonzero purchase price from the search overrides the
                    				// material price, but only for non-loan articles, whose time
                    				// is priced through the salary price instead.
                    				if (dblPPrice != 0 && mbIsLoanArticle == false) 
		                                        	ptxtMaterialPrice.Text = dblPPrice.ToString();
		                                SetSums();
						
					// Focus moves to the next useful input: minutes for loan articles, quantity
					// otherwise, or first to an editable description box when the setting is off.
					if (mclsAppSettings.IniValues.AlwaysFocusQuantityAfterArticleLoad == true)
                    				{
							if (mbIsLoanArticle == true) 
								ptxtMinutes.Focus();
							else
                        					ptxtQuantity.Focus();
                    				}
				    	else
					{
                        				if (ScreenHandler.IsEditable(ptxtDescriptionLine1) == true)
							ptxtDescriptionLine1.Focus();
						else if (ScreenHandler.IsEditable(ptxtDescriptionLine2) == true)
                        				ptxtDescriptionLine2.Focus();
						else if (mbIsLoanArticle == true) 
							ptxtMinutes.Focus();
						else
							ptxtQuantity.Focus();
					}
                			}
			}
			catch (Exception exc)
			{	
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		#endregion

		#region ReadAndDisplayArticle

		/// <summary>
		/// Returns true whenever the article is found, even if no field is refilled because the ID
		/// matches `sIdArticle`; exceptions are handled as `iOnEx` says and give false.
		/// </summary>
		private bool ReadAndDisplayArticle(ExHandler.enuExHandling iOnEx)
		{
            			bool bSuccess = false;
			
			try
			{
                			// The read always uses `AllExceptions`; `iOnEx` only governs
                			// exceptions caught below.
                			if (mclsArticles.Read(ptxtArticleNr.Text, ExHandler.enuExHandling.AllExceptions) == true)
                			{
                    				// Prevents a display-time article from overwriting the
                    				// position's stored prices and texts when the user leaves the
                    				// box unchanged; `sIdArticle` is set only in `RecordDisplay`.
                    				if (ptxtArticleNr.Text != sIdArticle)
						{
                        					dblPriceUnit = DataHandler.CDouble(mclsArticles.PurchasePriceUnit);
                            					ptxtPriceUnit.Text = dblPriceUnit.ToString();

                        					ptxtDescriptionLine1.Text = mclsArticles.DescriptionLine1.ToString();
                        					ptxtDescriptionLine2.Text = mclsArticles.DescriptionLine2.ToString();

		                                        // Loan articles are priced by time: salary price
		                                        // from the fixed sales price, else the purchase
		                                        // price, else the hourly purchase rate from
		                                        // settings, each divided by the price unit; for
		                                        // example 0, then 120, with price unit 2 gives 60.
		                                        bool bIsLoan = mclsArticles.IsLoanArticle.CBoolean();
		                                        if (bIsLoan == true)
		                                        {
								mbIsLoanArticle = true;

								// Lohnpreis
								double dblPrice = DataHandler.CDouble(mclsArticles.SalesPriceFixed);
								if (dblPrice == 0) dblPrice = DataHandler.CDouble(mclsArticles.PurchasePrice);
								if (dblPrice == 0) dblPrice = DataHandler.CDouble(mclsAppSettings.IniValues.SalaryCostingPerHourPurchase);
                        					
									ptxtSalaryPrice.Text = DataHandler.FormatValue(dblPrice / dblPriceUnit, DataTypes.enuSDTypeCodes.Curr
);

								// Upper-cased so the hour-unit check below matches any case.
								string sMeasure = mclsArticles.SalesMeasure.ToString().ToUpper();
								
								// Materialpreis
								ptxtMaterialPrice.Text = DataHandler.FormatValue("0", DataTypes.enuSDTypeCodes.Curr
);
                            						ptxtQuantity.Text = "1";
								
								// Lohnminuten
								if (DataHandler.CDouble(mclsArticles.MinutesForInstallation) != 0)
								{
									ptxtMinutes.Text = DataHandler.FormatValue(mclsArticles.MinutesForInstallation, DataTypes.enuSDTypeCodes.Curr
);
								}
								else
								{
		                                        	        // Without installation minutes, an hour-based unit
		                                        	        // defaults to 60 minutes and any other unit to 1.
		                                        	        if (sMeasure == "H" || sMeasure == "STD" || sMeasure == "STD.")
                		                                        	ptxtMinutes.Text = "60";
									else
                            							ptxtMinutes.Text = "1";
							     	}
							}
							else
							{
								// Ordinary articles take their purchase price as material price
								// and the hourly rate from settings as salary price.
								mbIsLoanArticle = false;
								
								// Materialpreis
								ptxtMaterialPrice.Text = DataHandler.FormatValue(DataHandler.CDouble(mclsArticles.PurchasePrice), DataTypes.enuSDTypeCodes.Curr
);
                            						ptxtQuantity.Text = "1";
								
								// Lohnpreis
								ptxtSalaryPrice.Text = DataHandler.FormatValue(mclsAppSettings.IniValues.SalaryCostingPerHour, DataTypes.enuSDTypeCodes.Curr
);

								// Lohnminuten
								ptxtMinutes.Text = DataHandler.CInt(mclsArticles.MinutesForInstallation).ToString();
							}
					    		
					    		// Both branches reset the material surcharge to the settings
					    		// default; the salary surcharge keeps its current value.
					    		ptxtSurchargeMaterial.Text = mclsAppSettings.IniValues.DocsDefaultSurchargePercent.ToString();
							// The selection is cleared before the article's sales unit is written
							// as text.
							pcmbMeasure.SelectedIndex = -1;
							
							pcmbMeasure.Text = mclsArticles.SalesMeasure.ToString();
							
							// All totals are recomputed from the newly filled values.
							SetSums();
						}
						
                        				bSuccess = true; 
                			}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
			}
			
			return bSuccess;
		}

		#endregion

		#region Methods on TableFields
	
		#region CancelEdit

		/// <summary>
		/// Returns true when nothing is modified. Yes in the save prompt saves and returns the save
		/// result, No discards, any other answer returns false to keep the form open; after an
		/// exception the value so far is returned.
		/// </summary>
		private bool CancelEdit()
		{
            			bool bSuccess = true;
			try
			{
                			if (IsModified == true)
                			{
                    				switch(mclsAppSettings.ExHandler.DlgSaveChanges())
                    				{
                        				case DialogResult.Yes :	bSuccess = DetailsUpdate();
							break;
                        				case DialogResult.No :	bSuccess = true;
							break;
                        				default :	bSuccess = false;
							break;	
						}
                    				if (bSuccess == true)
                    				{
                        				DetailsSwitchEditMode(false);
                    				}
				}

				return bSuccess;
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
				return bSuccess;
			}	
		}
		#endregion

		#region RecordDisplay

		/// <summary>
		/// In books mode, after copying the record onto the form, the article is read quietly to
		/// remember its loan flag and ID; document mode sets neither, so `sIdArticle` stays empty
		/// there.
		/// </summary>
		private bool RecordDisplay()
		{
			try
			{
            			if (mbIsForBooks == true)
            			{
                			mclsDetails.DisplayAtForm(this);
                			if (mclsArticles.Read(ptxtArticleNr.Text, ExHandler.enuExHandling.None) == true)
                			{
                    				mbIsLoanArticle = mclsArticles.IsLoanArticle.CBoolean();
                    				sIdArticle = ptxtArticleNr.Text;
                			}
                			// Shows the record's `PosNr` in the box that is visible only in books
                			// mode.
                			ptxtPositionNumber.Text = mclsDetails.PosNr;
            			}
				else
					mclsPosDetails.DisplayAtForm(this);

				IsModified = false;
				return true;
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
				return false;
			}	
		}
		#endregion

		#region DetailsUpdate

		/// <summary>
		/// Copies the controls into the backing record and saves it; any exception is shown and
		/// gives false, which keeps the dialog open.
		/// </summary>
		private bool DetailsUpdate()
		{
			try
			{
            			if (mbIsForBooks == true)
            			{
                			mclsDetails.AcceptFromForm(this);

                			// An empty position number falls back to the line number before
                			// saving.
                			if (mclsDetails.PositionNumber.ToString() == "") 
                    				mclsDetails.PositionNumber = mclsDetails.Line;
                			mclsDetails.Update();
            			}
				else
            			{
					mclsPosDetails.AcceptFromForm(this);
                			mclsPosDetails.Update();
				}
				
				IsModified = false;
				return true;
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
				return false;
			}
		}
		#endregion

		#endregion

		#region microEnhancements

		/// <summary>
		/// The form-wide switch runs first and the identifier and computed boxes are then forced
		/// read-only; the reverse order would make them editable again.
		/// </summary>
		private void DetailsSwitchEditMode(bool bAllowEdit)
		{
			try
			{
				// Edit and accept buttons are always in opposite states, so only one of them is
				// usable at a time.
				btnEdit.Enabled = !bAllowEdit;
				btnCheck.Enabled = bAllowEdit;
                			btnSearchArticle.Enabled = bAllowEdit;

				ScreenHandler.SetEditMode(this, bAllowEdit);
				ScreenHandler.SetEditMode(ptxtPosNr, false);
                			ScreenHandler.SetEditMode(ptxtPiecePrice, false);
                			ScreenHandler.SetEditMode(ptxtPosPrice, false);
                			ScreenHandler.SetEditMode(ptxtPositionNumber, false);
                			ScreenHandler.SetEditMode(ptxtSumSalary, false);
                			ScreenHandler.SetEditMode(ptxtSumMaterial, false);

				mbEditmode = bAllowEdit;
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		#endregion
		#endregion
    }
	#endregion
}
