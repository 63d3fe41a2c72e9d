/*
 * Shows a cost calculation on three tabs and recomputes it live. Material cost and labour hours by
 * department, each with an overhead percentage, give the production cost. Special costs,
 * administration, distribution and profit then give a preliminary offer price. The third tab adds
 * sales costs, discount, commission, rebate and a surcharge to reach the final price. Each
 * instance works against one of three data sources, chosen by the constructor overload, and load,
 * save and parts of the recomputation branch on which source field is set. Load fills the editors
 * from that source and sets the base purchase sum, then DisplaySums writes every derived label;
 * numeric editors later trigger DisplaySums through Control_TextChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZallaFen;

using ZenlaVik.Tables;

namespace ZenlaVik
	{
	/// <summary>
	/// Zusammenfassung für frmCalc_Sum.
	/// </summary>
	public class frmCalc_Sum : DevExpress.XtraEditors.XtraForm
		// #### Version 5.2.2 #### davor: System.Windows.Forms.Form
		{
		#region "ClassDeclarations"
		/// <summary>
		/// Settings object that prepares the form before and after its controls exist, stores form
		/// values on dispose and reports, through its ExHandler, every exception caught in this
		/// form.
		/// </summary>
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Calculation source, set only by the first constructor; every three-way branch tests it
		/// first, so it takes precedence.
		/// </summary>
		private ZenlaVik.Tables.Calculations mclsDocs;
        /// <summary>
        /// Article source, set only by the third constructor and tested second in each branch.
        /// </summary>
        private ZenlaVik.Tables.Articles mclsArticles; // #### Version 6.2.2 ####
        /// <summary>
        /// Assembly header source, set only by the second constructor; the final else branches use
        /// it without a null test, so it must be set whenever the other two sources are null.
        /// </summary>
        private ZenlaVik.Tables.DocsMerchandise_Details_AssembliesHeader mclsDocsAssemblies;
        /// <summary>
        /// Becomes true only in RecordUpdate, after AcceptFromForm succeeded; Cancel, a failed save
        /// or closing the window leaves it false, so a caller can read it after the form closes.
        /// </summary>
        public bool mbOkClicked = false;
        /// <summary>
        /// Localizer that the first two constructors install as the active DevExpress editor
        /// localizer.
        /// </summary>
        private SDLocalizer clsMBox = new SDLocalizer();

        private DevExpress.Utils.ToolTipController toolTip1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private System.Windows.Forms.Label lblDepartment4;
        private System.Windows.Forms.Panel line3;
        private System.Windows.Forms.Label lblManufacturingCosting2;
        private System.Windows.Forms.Label lblManufacturingExpensePc;
        private System.Windows.Forms.Label lblManufacturingCosting;
        private System.Windows.Forms.Label lblDepartment3;
        private System.Windows.Forms.Label lblDepartment2;
        private System.Windows.Forms.Label lblDepartment1;
        private System.Windows.Forms.Label lblCurrencySym1_13;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDepartment4CostingPerHour;
        private System.Windows.Forms.Label lblHours_6;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDepartment4Hours;
        private ZallaFen.Controls.IO.SDTextBox ptxtDepartment4Text;
        private System.Windows.Forms.Label lbllblManufacturingCosting2Text;
        private System.Windows.Forms.Label lblPercent_3;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtManufacturingExpensePc;
        private System.Windows.Forms.Label lblManufacturingExpensePcText;
        private System.Windows.Forms.Label lblManufacturingCostingText;
        private System.Windows.Forms.Label lblCurrencySym1_4;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDepartment3CostingPerHour;
        private System.Windows.Forms.Label lblHours_3;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDepartment3Hours;
        private ZallaFen.Controls.IO.SDTextBox ptxtDepartment3Text;
        private System.Windows.Forms.Label lblCurrencySym1_3;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDepartment2CostingPerHour;
        private System.Windows.Forms.Label lblHours_2;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDepartment2Hours;
        private ZallaFen.Controls.IO.SDTextBox ptxtDepartment2Text;
        private System.Windows.Forms.Label lblCurrencySym1_2;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDepartment1CostingPerHour;
        private System.Windows.Forms.Label lblHours_1;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDepartment1Hours;
        private ZallaFen.Controls.IO.SDTextBox ptxtDepartment1Text;
        private System.Windows.Forms.Label lblPurchaseMaterial2;
        private System.Windows.Forms.Panel line2;
        private System.Windows.Forms.Label lblOverheadExpensePc;
        private System.Windows.Forms.Panel line1;
        private System.Windows.Forms.Label lblPurchaseMaterial;
        private System.Windows.Forms.Label lblAdditionalMaterialPc;
        private System.Windows.Forms.Label lblAdditionalMaterial;
        /// <summary>
        /// Base purchase sum, written once in Load and read back as text at the start of the
        /// material chain in DisplaySums.
        /// </summary>
        private System.Windows.Forms.Label lblSum;
        private System.Windows.Forms.Label lbllblPurchaseMaterial2Text;
        private System.Windows.Forms.Label lblPercent_2;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtOverheadExpensePc;
        private System.Windows.Forms.Label lblOverheadExpensePcText;
        private System.Windows.Forms.Label lblPurchaseMaterialText;
        private System.Windows.Forms.Label lblPercent_1;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtAdditionalMaterialPc;
        private System.Windows.Forms.Label lblAdditionalMaterialPcText;
        private System.Windows.Forms.Label lblCurrencySym1_0;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtAdditionalMaterial;
        private System.Windows.Forms.Label lblAdditionalMaterialText;
        private System.Windows.Forms.Label lblSumText;
        private System.Windows.Forms.Panel line5;
        private System.Windows.Forms.Label lblSalesPriceA;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblProfitPc;
        private System.Windows.Forms.Label lblMyCost;
        private System.Windows.Forms.Label lblDistributionPc;
        private System.Windows.Forms.Label lblAdministrationPc;
        private System.Windows.Forms.Panel line4;
        private System.Windows.Forms.Label lblTotalCosting2;
        private System.Windows.Forms.Label lblExtraExpense4;
        private System.Windows.Forms.Label lblExtraExpense3;
        private System.Windows.Forms.Label lblExtraExpense2;
        private System.Windows.Forms.Label lblExtraExpense1;
        private System.Windows.Forms.Label lblTotalCosting;
        private System.Windows.Forms.Label lblSalesPriceAText;
        private System.Windows.Forms.Label lblPercent_6;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtProfitPc;
        private System.Windows.Forms.Label lblProfitPcText;
        private System.Windows.Forms.Label lblMyCostText;
        private System.Windows.Forms.Label lblPercent_5;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDistributionPc;
        private System.Windows.Forms.Label lblDistributionPcText;
        private System.Windows.Forms.Label lblPercent_4;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtAdministrationPc;
        private System.Windows.Forms.Label lblAdministrationPcText;
        private System.Windows.Forms.Label lblTotalCostingText2;
        private System.Windows.Forms.Label lblCurrencySym1_8;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtExtraExpense4;
        private ZallaFen.Controls.IO.SDTextBox ptxtExtraExpense4Text;
        private System.Windows.Forms.Label lblCurrencySym1_7;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtExtraExpense3Hours;
        private System.Windows.Forms.Label label3;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtExtraExpense3CostingPerHour;
        private ZallaFen.Controls.IO.SDTextBox ptxtExtraExpense3Text;
        private System.Windows.Forms.Label lblCurrencySym1_6;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtExtraExpense2Hours;
        private System.Windows.Forms.Label lblHours_5;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtExtraExpense2CostingPerHour;
        private ZallaFen.Controls.IO.SDTextBox ptxtExtraExpense2Text;
        private System.Windows.Forms.Label lblCurrencySym1_5;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtExtraExpense1Hours;
        private System.Windows.Forms.Label lblHours_4;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtExtraExpense1CostingPerHour;
        private ZallaFen.Controls.IO.SDTextBox ptxtExtraExpense1Text;
        private System.Windows.Forms.Label lblExtraExpense;
        private System.Windows.Forms.Label lblTotalCostingText;
        /// <summary>
        /// Final result of the calculation: the offer price plus the surcharge from the data
        /// source.
        /// </summary>
        private System.Windows.Forms.Label lblSalesPriceInclSurcharge;
        private System.Windows.Forms.Panel line9;
        private System.Windows.Forms.Label lblSurcharge;
        /// <summary>
        /// Third-tab copy of the preliminary offer price; the sales-cost chain in DisplaySums
        /// starts from this label.
        /// </summary>
        private System.Windows.Forms.Label lblSalesPriceA2;
        private System.Windows.Forms.Panel line8;
        private System.Windows.Forms.Label lblSalesPrice;
        private System.Windows.Forms.Label lblRebatPc;
        private System.Windows.Forms.Panel line7;
        private System.Windows.Forms.Label lblSuggestedPrice;
        private System.Windows.Forms.Label lblDiscountPc;
        private System.Windows.Forms.Label lblCommissionPc;
        private System.Windows.Forms.Panel line6;
        private System.Windows.Forms.Label lblSalesPriceB;
        private System.Windows.Forms.Label lblAdditionalExpense4;
        private System.Windows.Forms.Label lblAdditionalExpense3;
        private System.Windows.Forms.Label lblAdditionalExpense2;
        private System.Windows.Forms.Label lblAdditionalExpense1;
        private System.Windows.Forms.Label lblSurchargeText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblSalesPriceText;
        private System.Windows.Forms.Label lblPercent_11;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtRebatPc;
        private System.Windows.Forms.Label lblRebatPcText;
        private System.Windows.Forms.Label lblSuggestedPriceText;
        private System.Windows.Forms.Label lblPercent_10;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDiscountPc;
        private System.Windows.Forms.Label lblDiscountPcText;
        private System.Windows.Forms.Label lblPercent_9;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtCommissionPc;
        private System.Windows.Forms.Label lblCommissionPcText;
        private System.Windows.Forms.Label lbllblSalesPriceBText;
        private ZallaFen.Controls.IO.SDTextBox ptxtAdditionalExpense4Text;
        private System.Windows.Forms.Label lblPercent_8;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtAdditionalExpense4Pc;
        private ZallaFen.Controls.IO.SDTextBox ptxtAdditionalExpense3Text;
        private System.Windows.Forms.Label lblCurrencySym1_12;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtAdditionalExpense3;
        private ZallaFen.Controls.IO.SDTextBox ptxtAdditionalExpense2Text;
        private System.Windows.Forms.Label lblCurrencySym1_11;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtAdditionalExpense2;
        private ZallaFen.Controls.IO.SDTextBox ptxtAdditionalExpense1Text;
        private System.Windows.Forms.Label lblAdditionalExpense;
        private System.Windows.Forms.Label lblCurrencySym1_10;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtAdditionalExpense1;
        /// <summary>
        /// Load hides this button when the data source is not updateable, which leaves Cancel as
        /// the only way out.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        /// <summary>
        /// Designer container holding the tooltip controller; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
 

		/// <summary>
		/// Binds the form to a calculation record. SetFormValues runs before InitializeComponent
		/// and SetupForm after it, so only the second call can reach the controls.
		/// </summary>
		public frmCalc_Sum(AppSettings clsX, ZenlaVik.Tables.Calculations clsDocs)
		{
            mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues( this);
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			mclsAppSettings.SetupForm( this);
			// Formularpositionsdaten: Das Ende

			// Geschäft/Tabelle erzeugen
			mclsDocs = clsDocs;
 
            // Localizer.Active is a static DevExpress property, so this assignment changes the
            // localizer for all DevExpress editors in the process, not only for this form.
            DevExpress.XtraEditors.Controls.Localizer.Active = clsMBox;
        }

        /// <summary>
        /// Same sequence as the first overload, but binds an assembly header, which then takes the
        /// else path in Load, RecordUpdate and DisplaySums.
        /// </summary>
        public frmCalc_Sum(AppSettings clsX, ZenlaVik.Tables.DocsMerchandise_Details_AssembliesHeader clsDocsAssemblies)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            // Formularpositionsdaten: Das Ende

            // Geschäft/Tabelle erzeugen
            mclsDocsAssemblies = clsDocsAssemblies;

            DevExpress.XtraEditors.Controls.Localizer.Active = clsMBox;
        }

        /// <summary>
        /// Binds an article record; unlike the other two overloads this one leaves the DevExpress
        /// localizer unchanged.
        /// </summary>
        public frmCalc_Sum(AppSettings clsX, ZenlaVik.Tables.Articles clsArticles)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            // Formularpositionsdaten: Das Ende

            // Geschäft/Tabelle erzeugen
            mclsArticles = clsArticles;
        }

        #region "Events"
        /// <summary>
        /// Draws the border and caption with XtraFormPainter, using the global default WinForms
        /// font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

        #endregion

        #region "Shared Functions"
        protected override void Dispose(bool disposing)
            {
            // Runs before anything is released and whether or not disposing is true, so the form
            // and its controls still exist when the settings object receives them.
            mclsAppSettings.SetIniFormValues( this);
            if (disposing)
                {
                    // components holds the designer-created tooltip controller and may be null if
                    // InitializeComponent never ran.
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            // The base class disposes the child controls, so it is called last.
            base.Dispose(disposing);
            }
		#endregion
 
		#region "Windows Form-Designer generierter Code"
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor verändert werden.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
            this.lblDepartment4 = new System.Windows.Forms.Label();
            this.line3 = new System.Windows.Forms.Panel();
            this.lblManufacturingCosting2 = new System.Windows.Forms.Label();
            this.lblManufacturingExpensePc = new System.Windows.Forms.Label();
            this.lblManufacturingCosting = new System.Windows.Forms.Label();
            this.lblDepartment3 = new System.Windows.Forms.Label();
            this.lblDepartment2 = new System.Windows.Forms.Label();
            this.lblDepartment1 = new System.Windows.Forms.Label();
            this.lblCurrencySym1_13 = new System.Windows.Forms.Label();
            this.ptxtDepartment4CostingPerHour = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblHours_6 = new System.Windows.Forms.Label();
            this.ptxtDepartment4Hours = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtDepartment4Text = new ZallaFen.Controls.IO.SDTextBox();
            this.lbllblManufacturingCosting2Text = new System.Windows.Forms.Label();
            this.lblPercent_3 = new System.Windows.Forms.Label();
            this.ptxtManufacturingExpensePc = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblManufacturingExpensePcText = new System.Windows.Forms.Label();
            this.lblManufacturingCostingText = new System.Windows.Forms.Label();
            this.lblCurrencySym1_4 = new System.Windows.Forms.Label();
            this.ptxtDepartment3CostingPerHour = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblHours_3 = new System.Windows.Forms.Label();
            this.ptxtDepartment3Hours = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtDepartment3Text = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCurrencySym1_3 = new System.Windows.Forms.Label();
            this.ptxtDepartment2CostingPerHour = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblHours_2 = new System.Windows.Forms.Label();
            this.ptxtDepartment2Hours = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtDepartment2Text = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCurrencySym1_2 = new System.Windows.Forms.Label();
            this.ptxtDepartment1CostingPerHour = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblHours_1 = new System.Windows.Forms.Label();
            this.ptxtDepartment1Hours = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtDepartment1Text = new ZallaFen.Controls.IO.SDTextBox();
            this.lblPurchaseMaterial2 = new System.Windows.Forms.Label();
            this.line2 = new System.Windows.Forms.Panel();
            this.lblOverheadExpensePc = new System.Windows.Forms.Label();
            this.line1 = new System.Windows.Forms.Panel();
            this.lblPurchaseMaterial = new System.Windows.Forms.Label();
            this.lblAdditionalMaterialPc = new System.Windows.Forms.Label();
            this.lblAdditionalMaterial = new System.Windows.Forms.Label();
            this.lblSum = new System.Windows.Forms.Label();
            this.lbllblPurchaseMaterial2Text = new System.Windows.Forms.Label();
            this.lblPercent_2 = new System.Windows.Forms.Label();
            this.ptxtOverheadExpensePc = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblOverheadExpensePcText = new System.Windows.Forms.Label();
            this.lblPurchaseMaterialText = new System.Windows.Forms.Label();
            this.lblPercent_1 = new System.Windows.Forms.Label();
            this.ptxtAdditionalMaterialPc = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblAdditionalMaterialPcText = new System.Windows.Forms.Label();
            this.lblCurrencySym1_0 = new System.Windows.Forms.Label();
            this.ptxtAdditionalMaterial = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblAdditionalMaterialText = new System.Windows.Forms.Label();
            this.lblSumText = new System.Windows.Forms.Label();
            this.line5 = new System.Windows.Forms.Panel();
            this.lblSalesPriceA = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblProfitPc = new System.Windows.Forms.Label();
            this.lblMyCost = new System.Windows.Forms.Label();
            this.lblDistributionPc = new System.Windows.Forms.Label();
            this.lblAdministrationPc = new System.Windows.Forms.Label();
            this.line4 = new System.Windows.Forms.Panel();
            this.lblTotalCosting2 = new System.Windows.Forms.Label();
            this.lblExtraExpense4 = new System.Windows.Forms.Label();
            this.lblExtraExpense3 = new System.Windows.Forms.Label();
            this.lblExtraExpense2 = new System.Windows.Forms.Label();
            this.lblExtraExpense1 = new System.Windows.Forms.Label();
            this.lblTotalCosting = new System.Windows.Forms.Label();
            this.lblSalesPriceAText = new System.Windows.Forms.Label();
            this.lblPercent_6 = new System.Windows.Forms.Label();
            this.ptxtProfitPc = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblProfitPcText = new System.Windows.Forms.Label();
            this.lblMyCostText = new System.Windows.Forms.Label();
            this.lblPercent_5 = new System.Windows.Forms.Label();
            this.ptxtDistributionPc = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblDistributionPcText = new System.Windows.Forms.Label();
            this.lblPercent_4 = new System.Windows.Forms.Label();
            this.ptxtAdministrationPc = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblAdministrationPcText = new System.Windows.Forms.Label();
            this.lblTotalCostingText2 = new System.Windows.Forms.Label();
            this.lblCurrencySym1_8 = new System.Windows.Forms.Label();
            this.ptxtExtraExpense4 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtExtraExpense4Text = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCurrencySym1_7 = new System.Windows.Forms.Label();
            this.ptxtExtraExpense3Hours = new ZallaFen.Controls.IO.SDCalcEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.ptxtExtraExpense3CostingPerHour = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtExtraExpense3Text = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCurrencySym1_6 = new System.Windows.Forms.Label();
            this.ptxtExtraExpense2Hours = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblHours_5 = new System.Windows.Forms.Label();
            this.ptxtExtraExpense2CostingPerHour = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtExtraExpense2Text = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCurrencySym1_5 = new System.Windows.Forms.Label();
            this.ptxtExtraExpense1Hours = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblHours_4 = new System.Windows.Forms.Label();
            this.ptxtExtraExpense1CostingPerHour = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtExtraExpense1Text = new ZallaFen.Controls.IO.SDTextBox();
            this.lblExtraExpense = new System.Windows.Forms.Label();
            this.lblTotalCostingText = new System.Windows.Forms.Label();
            this.lblSalesPriceInclSurcharge = new System.Windows.Forms.Label();
            this.line9 = new System.Windows.Forms.Panel();
            this.lblSurcharge = new System.Windows.Forms.Label();
            this.lblSalesPriceA2 = new System.Windows.Forms.Label();
            this.line8 = new System.Windows.Forms.Panel();
            this.lblSalesPrice = new System.Windows.Forms.Label();
            this.lblRebatPc = new System.Windows.Forms.Label();
            this.line7 = new System.Windows.Forms.Panel();
            this.lblSuggestedPrice = new System.Windows.Forms.Label();
            this.lblDiscountPc = new System.Windows.Forms.Label();
            this.lblCommissionPc = new System.Windows.Forms.Label();
            this.line6 = new System.Windows.Forms.Panel();
            this.lblSalesPriceB = new System.Windows.Forms.Label();
            this.lblAdditionalExpense4 = new System.Windows.Forms.Label();
            this.lblAdditionalExpense3 = new System.Windows.Forms.Label();
            this.lblAdditionalExpense2 = new System.Windows.Forms.Label();
            this.lblAdditionalExpense1 = new System.Windows.Forms.Label();
            this.lblSurchargeText = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSalesPriceText = new System.Windows.Forms.Label();
            this.lblPercent_11 = new System.Windows.Forms.Label();
            this.ptxtRebatPc = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblRebatPcText = new System.Windows.Forms.Label();
            this.lblSuggestedPriceText = new System.Windows.Forms.Label();
            this.lblPercent_10 = new System.Windows.Forms.Label();
            this.ptxtDiscountPc = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblDiscountPcText = new System.Windows.Forms.Label();
            this.lblPercent_9 = new System.Windows.Forms.Label();
            this.ptxtCommissionPc = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblCommissionPcText = new System.Windows.Forms.Label();
            this.lbllblSalesPriceBText = new System.Windows.Forms.Label();
            this.ptxtAdditionalExpense4Text = new ZallaFen.Controls.IO.SDTextBox();
            this.lblPercent_8 = new System.Windows.Forms.Label();
            this.ptxtAdditionalExpense4Pc = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtAdditionalExpense3Text = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCurrencySym1_12 = new System.Windows.Forms.Label();
            this.ptxtAdditionalExpense3 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtAdditionalExpense2Text = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCurrencySym1_11 = new System.Windows.Forms.Label();
            this.ptxtAdditionalExpense2 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtAdditionalExpense1Text = new ZallaFen.Controls.IO.SDTextBox();
            this.lblAdditionalExpense = new System.Windows.Forms.Label();
            this.lblCurrencySym1_10 = new System.Windows.Forms.Label();
            this.ptxtAdditionalExpense1 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment4CostingPerHour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment4Hours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment4Text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtManufacturingExpensePc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment3CostingPerHour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment3Hours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment3Text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment2CostingPerHour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment2Hours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment2Text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment1CostingPerHour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment1Hours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment1Text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtOverheadExpensePc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalMaterialPc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalMaterial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtProfitPc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDistributionPc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdministrationPc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense4Text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense3Hours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense3CostingPerHour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense3Text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense2Hours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense2CostingPerHour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense2Text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense1Hours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense1CostingPerHour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense1Text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRebatPc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDiscountPc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCommissionPc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense4Text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense4Pc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense3Text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense2Text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense1Text.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDepartment4
            // 
            this.lblDepartment4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDepartment4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDepartment4.Location = new System.Drawing.Point(433, 266);
            this.lblDepartment4.Name = "lblDepartment4";
            this.lblDepartment4.Size = new System.Drawing.Size(110, 17);
            this.lblDepartment4.TabIndex = 1091;
            this.lblDepartment4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // line3
            // 
            this.line3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.line3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.line3.Location = new System.Drawing.Point(433, 323);
            this.line3.Name = "line3";
            this.line3.Size = new System.Drawing.Size(110, 1);
            this.line3.TabIndex = 1090;
            // 
            // lblManufacturingCosting2
            // 
            this.lblManufacturingCosting2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblManufacturingCosting2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblManufacturingCosting2.Location = new System.Drawing.Point(433, 357);
            this.lblManufacturingCosting2.Name = "lblManufacturingCosting2";
            this.lblManufacturingCosting2.Size = new System.Drawing.Size(110, 18);
            this.lblManufacturingCosting2.TabIndex = 1089;
            this.lblManufacturingCosting2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblManufacturingExpensePc
            // 
            this.lblManufacturingExpensePc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblManufacturingExpensePc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblManufacturingExpensePc.Location = new System.Drawing.Point(433, 332);
            this.lblManufacturingExpensePc.Name = "lblManufacturingExpensePc";
            this.lblManufacturingExpensePc.Size = new System.Drawing.Size(110, 17);
            this.lblManufacturingExpensePc.TabIndex = 1088;
            this.lblManufacturingExpensePc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblManufacturingCosting
            // 
            this.lblManufacturingCosting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblManufacturingCosting.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblManufacturingCosting.Location = new System.Drawing.Point(433, 297);
            this.lblManufacturingCosting.Name = "lblManufacturingCosting";
            this.lblManufacturingCosting.Size = new System.Drawing.Size(110, 17);
            this.lblManufacturingCosting.TabIndex = 1087;
            this.lblManufacturingCosting.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDepartment3
            // 
            this.lblDepartment3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDepartment3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDepartment3.Location = new System.Drawing.Point(433, 240);
            this.lblDepartment3.Name = "lblDepartment3";
            this.lblDepartment3.Size = new System.Drawing.Size(110, 17);
            this.lblDepartment3.TabIndex = 1086;
            this.lblDepartment3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDepartment2
            // 
            this.lblDepartment2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDepartment2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDepartment2.Location = new System.Drawing.Point(433, 214);
            this.lblDepartment2.Name = "lblDepartment2";
            this.lblDepartment2.Size = new System.Drawing.Size(110, 17);
            this.lblDepartment2.TabIndex = 1085;
            this.lblDepartment2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDepartment1
            // 
            this.lblDepartment1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDepartment1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDepartment1.Location = new System.Drawing.Point(433, 188);
            this.lblDepartment1.Name = "lblDepartment1";
            this.lblDepartment1.Size = new System.Drawing.Size(110, 17);
            this.lblDepartment1.TabIndex = 1084;
            this.lblDepartment1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCurrencySym1_13
            // 
            this.lblCurrencySym1_13.Location = new System.Drawing.Point(393, 263);
            this.lblCurrencySym1_13.Name = "lblCurrencySym1_13";
            this.lblCurrencySym1_13.Size = new System.Drawing.Size(40, 17);
            this.lblCurrencySym1_13.TabIndex = 1083;
            this.lblCurrencySym1_13.Text = "EUR";
            this.lblCurrencySym1_13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtDepartment4CostingPerHour
            // 
            this.ptxtDepartment4CostingPerHour.DataField = "Department4CostingPerHour";
            this.ptxtDepartment4CostingPerHour.Location = new System.Drawing.Point(331, 263);
            this.ptxtDepartment4CostingPerHour.MaxLength = 0;
            this.ptxtDepartment4CostingPerHour.Name = "ptxtDepartment4CostingPerHour";
            this.ptxtDepartment4CostingPerHour.Properties.Appearance.Options.UseFont = true;
            this.ptxtDepartment4CostingPerHour.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDepartment4CostingPerHour.Size = new System.Drawing.Size(56, 21);
            this.ptxtDepartment4CostingPerHour.TabIndex = 1070;
            this.ptxtDepartment4CostingPerHour.TypeCode = 0;
            this.ptxtDepartment4CostingPerHour.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblHours_6
            // 
            this.lblHours_6.Location = new System.Drawing.Point(302, 263);
            this.lblHours_6.Name = "lblHours_6";
            this.lblHours_6.Size = new System.Drawing.Size(32, 17);
            this.lblHours_6.TabIndex = 1082;
            this.lblHours_6.Text = "X";
            this.lblHours_6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtDepartment4Hours
            // 
            this.ptxtDepartment4Hours.DataField = "Department4Hours";
            this.ptxtDepartment4Hours.Location = new System.Drawing.Point(257, 263);
            this.ptxtDepartment4Hours.MaxLength = 0;
            this.ptxtDepartment4Hours.Name = "ptxtDepartment4Hours";
            this.ptxtDepartment4Hours.Properties.Appearance.Options.UseFont = true;
            this.ptxtDepartment4Hours.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDepartment4Hours.Size = new System.Drawing.Size(34, 21);
            this.ptxtDepartment4Hours.TabIndex = 1069;
            this.ptxtDepartment4Hours.TypeCode = 0;
            this.ptxtDepartment4Hours.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // ptxtDepartment4Text
            // 
            this.ptxtDepartment4Text.DataField = "Department4Text";
            this.ptxtDepartment4Text.Location = new System.Drawing.Point(6, 263);
            this.ptxtDepartment4Text.MaxLength = 20;
            this.ptxtDepartment4Text.Name = "ptxtDepartment4Text";
            this.ptxtDepartment4Text.Properties.Appearance.Options.UseFont = true;
            this.ptxtDepartment4Text.Properties.MaxLength = 20;
            this.ptxtDepartment4Text.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDepartment4Text.Size = new System.Drawing.Size(184, 21);
            this.ptxtDepartment4Text.TabIndex = 1068;
            this.ptxtDepartment4Text.TypeCode = 0;
            // 
            // lbllblManufacturingCosting2Text
            // 
            this.lbllblManufacturingCosting2Text.Location = new System.Drawing.Point(6, 357);
            this.lbllblManufacturingCosting2Text.Name = "lbllblManufacturingCosting2Text";
            this.lbllblManufacturingCosting2Text.Size = new System.Drawing.Size(234, 17);
            this.lbllblManufacturingCosting2Text.TabIndex = 1081;
            this.lbllblManufacturingCosting2Text.Text = "Fertigungskosten";
            this.lbllblManufacturingCosting2Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPercent_3
            // 
            this.lblPercent_3.Location = new System.Drawing.Point(297, 332);
            this.lblPercent_3.Name = "lblPercent_3";
            this.lblPercent_3.Size = new System.Drawing.Size(40, 17);
            this.lblPercent_3.TabIndex = 1080;
            this.lblPercent_3.Text = "%";
            this.lblPercent_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtManufacturingExpensePc
            // 
            this.ptxtManufacturingExpensePc.DataField = "ManufacturingExpensePc";
            this.ptxtManufacturingExpensePc.Location = new System.Drawing.Point(257, 331);
            this.ptxtManufacturingExpensePc.MaxLength = 0;
            this.ptxtManufacturingExpensePc.Name = "ptxtManufacturingExpensePc";
            this.ptxtManufacturingExpensePc.Properties.Appearance.Options.UseFont = true;
            this.ptxtManufacturingExpensePc.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtManufacturingExpensePc.Size = new System.Drawing.Size(34, 21);
            this.ptxtManufacturingExpensePc.TabIndex = 1071;
            this.ptxtManufacturingExpensePc.TypeCode = 0;
            this.ptxtManufacturingExpensePc.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblManufacturingExpensePcText
            // 
            this.lblManufacturingExpensePcText.Location = new System.Drawing.Point(6, 332);
            this.lblManufacturingExpensePcText.Name = "lblManufacturingExpensePcText";
            this.lblManufacturingExpensePcText.Size = new System.Drawing.Size(234, 17);
            this.lblManufacturingExpensePcText.TabIndex = 1079;
            this.lblManufacturingExpensePcText.Text = "Zuschlag für Fertigungsgemeinkosten";
            this.lblManufacturingExpensePcText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblManufacturingCostingText
            // 
            this.lblManufacturingCostingText.Location = new System.Drawing.Point(6, 297);
            this.lblManufacturingCostingText.Name = "lblManufacturingCostingText";
            this.lblManufacturingCostingText.Size = new System.Drawing.Size(234, 17);
            this.lblManufacturingCostingText.TabIndex = 1078;
            this.lblManufacturingCostingText.Text = "Vorläufige Fertigungskosten";
            this.lblManufacturingCostingText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrencySym1_4
            // 
            this.lblCurrencySym1_4.Location = new System.Drawing.Point(393, 237);
            this.lblCurrencySym1_4.Name = "lblCurrencySym1_4";
            this.lblCurrencySym1_4.Size = new System.Drawing.Size(40, 17);
            this.lblCurrencySym1_4.TabIndex = 1077;
            this.lblCurrencySym1_4.Text = "EUR";
            this.lblCurrencySym1_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtDepartment3CostingPerHour
            // 
            this.ptxtDepartment3CostingPerHour.DataField = "Department3CostingPerHour";
            this.ptxtDepartment3CostingPerHour.Location = new System.Drawing.Point(331, 237);
            this.ptxtDepartment3CostingPerHour.MaxLength = 0;
            this.ptxtDepartment3CostingPerHour.Name = "ptxtDepartment3CostingPerHour";
            this.ptxtDepartment3CostingPerHour.Properties.Appearance.Options.UseFont = true;
            this.ptxtDepartment3CostingPerHour.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDepartment3CostingPerHour.Size = new System.Drawing.Size(56, 21);
            this.ptxtDepartment3CostingPerHour.TabIndex = 1067;
            this.ptxtDepartment3CostingPerHour.TypeCode = 0;
            this.ptxtDepartment3CostingPerHour.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblHours_3
            // 
            this.lblHours_3.Location = new System.Drawing.Point(302, 237);
            this.lblHours_3.Name = "lblHours_3";
            this.lblHours_3.Size = new System.Drawing.Size(32, 17);
            this.lblHours_3.TabIndex = 1076;
            this.lblHours_3.Text = "X";
            this.lblHours_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtDepartment3Hours
            // 
            this.ptxtDepartment3Hours.DataField = "Department3Hours";
            this.ptxtDepartment3Hours.Location = new System.Drawing.Point(257, 237);
            this.ptxtDepartment3Hours.MaxLength = 0;
            this.ptxtDepartment3Hours.Name = "ptxtDepartment3Hours";
            this.ptxtDepartment3Hours.Properties.Appearance.Options.UseFont = true;
            this.ptxtDepartment3Hours.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDepartment3Hours.Size = new System.Drawing.Size(34, 21);
            this.ptxtDepartment3Hours.TabIndex = 1066;
            this.ptxtDepartment3Hours.TypeCode = 0;
            this.ptxtDepartment3Hours.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // ptxtDepartment3Text
            // 
            this.ptxtDepartment3Text.DataField = "Department3Text";
            this.ptxtDepartment3Text.Location = new System.Drawing.Point(6, 237);
            this.ptxtDepartment3Text.MaxLength = 20;
            this.ptxtDepartment3Text.Name = "ptxtDepartment3Text";
            this.ptxtDepartment3Text.Properties.Appearance.Options.UseFont = true;
            this.ptxtDepartment3Text.Properties.MaxLength = 20;
            this.ptxtDepartment3Text.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDepartment3Text.Size = new System.Drawing.Size(184, 21);
            this.ptxtDepartment3Text.TabIndex = 1065;
            this.ptxtDepartment3Text.TypeCode = 0;
            // 
            // lblCurrencySym1_3
            // 
            this.lblCurrencySym1_3.Location = new System.Drawing.Point(393, 211);
            this.lblCurrencySym1_3.Name = "lblCurrencySym1_3";
            this.lblCurrencySym1_3.Size = new System.Drawing.Size(40, 17);
            this.lblCurrencySym1_3.TabIndex = 1075;
            this.lblCurrencySym1_3.Text = "EUR";
            this.lblCurrencySym1_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtDepartment2CostingPerHour
            // 
            this.ptxtDepartment2CostingPerHour.DataField = "Department2CostingPerHour";
            this.ptxtDepartment2CostingPerHour.Location = new System.Drawing.Point(331, 211);
            this.ptxtDepartment2CostingPerHour.MaxLength = 0;
            this.ptxtDepartment2CostingPerHour.Name = "ptxtDepartment2CostingPerHour";
            this.ptxtDepartment2CostingPerHour.Properties.Appearance.Options.UseFont = true;
            this.ptxtDepartment2CostingPerHour.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDepartment2CostingPerHour.Size = new System.Drawing.Size(56, 21);
            this.ptxtDepartment2CostingPerHour.TabIndex = 1064;
            this.ptxtDepartment2CostingPerHour.TypeCode = 0;
            this.ptxtDepartment2CostingPerHour.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblHours_2
            // 
            this.lblHours_2.Location = new System.Drawing.Point(302, 211);
            this.lblHours_2.Name = "lblHours_2";
            this.lblHours_2.Size = new System.Drawing.Size(32, 17);
            this.lblHours_2.TabIndex = 1074;
            this.lblHours_2.Text = "X";
            this.lblHours_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtDepartment2Hours
            // 
            this.ptxtDepartment2Hours.DataField = "Department2Hours";
            this.ptxtDepartment2Hours.Location = new System.Drawing.Point(257, 211);
            this.ptxtDepartment2Hours.MaxLength = 0;
            this.ptxtDepartment2Hours.Name = "ptxtDepartment2Hours";
            this.ptxtDepartment2Hours.Properties.Appearance.Options.UseFont = true;
            this.ptxtDepartment2Hours.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDepartment2Hours.Size = new System.Drawing.Size(34, 21);
            this.ptxtDepartment2Hours.TabIndex = 1063;
            this.ptxtDepartment2Hours.TypeCode = 0;
            this.ptxtDepartment2Hours.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // ptxtDepartment2Text
            // 
            this.ptxtDepartment2Text.DataField = "Department2Text";
            this.ptxtDepartment2Text.Location = new System.Drawing.Point(6, 211);
            this.ptxtDepartment2Text.MaxLength = 20;
            this.ptxtDepartment2Text.Name = "ptxtDepartment2Text";
            this.ptxtDepartment2Text.Properties.Appearance.Options.UseFont = true;
            this.ptxtDepartment2Text.Properties.MaxLength = 20;
            this.ptxtDepartment2Text.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDepartment2Text.Size = new System.Drawing.Size(184, 21);
            this.ptxtDepartment2Text.TabIndex = 1062;
            this.ptxtDepartment2Text.TypeCode = 0;
            // 
            // lblCurrencySym1_2
            // 
            this.lblCurrencySym1_2.Location = new System.Drawing.Point(393, 185);
            this.lblCurrencySym1_2.Name = "lblCurrencySym1_2";
            this.lblCurrencySym1_2.Size = new System.Drawing.Size(40, 17);
            this.lblCurrencySym1_2.TabIndex = 1073;
            this.lblCurrencySym1_2.Text = "EUR";
            this.lblCurrencySym1_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtDepartment1CostingPerHour
            // 
            this.ptxtDepartment1CostingPerHour.DataField = "Department1CostingPerHour";
            this.ptxtDepartment1CostingPerHour.Location = new System.Drawing.Point(331, 185);
            this.ptxtDepartment1CostingPerHour.MaxLength = 0;
            this.ptxtDepartment1CostingPerHour.Name = "ptxtDepartment1CostingPerHour";
            this.ptxtDepartment1CostingPerHour.Properties.Appearance.Options.UseFont = true;
            this.ptxtDepartment1CostingPerHour.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDepartment1CostingPerHour.Size = new System.Drawing.Size(56, 21);
            this.ptxtDepartment1CostingPerHour.TabIndex = 1061;
            this.ptxtDepartment1CostingPerHour.TypeCode = 0;
            this.ptxtDepartment1CostingPerHour.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblHours_1
            // 
            this.lblHours_1.Location = new System.Drawing.Point(302, 185);
            this.lblHours_1.Name = "lblHours_1";
            this.lblHours_1.Size = new System.Drawing.Size(32, 17);
            this.lblHours_1.TabIndex = 1072;
            this.lblHours_1.Text = "X";
            this.lblHours_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtDepartment1Hours
            // 
            this.ptxtDepartment1Hours.DataField = "Department1Hours";
            this.ptxtDepartment1Hours.Location = new System.Drawing.Point(257, 185);
            this.ptxtDepartment1Hours.MaxLength = 0;
            this.ptxtDepartment1Hours.Name = "ptxtDepartment1Hours";
            this.ptxtDepartment1Hours.Properties.Appearance.Options.UseFont = true;
            this.ptxtDepartment1Hours.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDepartment1Hours.Size = new System.Drawing.Size(34, 21);
            this.ptxtDepartment1Hours.TabIndex = 1060;
            this.ptxtDepartment1Hours.TypeCode = 0;
            this.ptxtDepartment1Hours.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // ptxtDepartment1Text
            // 
            this.ptxtDepartment1Text.DataField = "Department1Text";
            this.ptxtDepartment1Text.Location = new System.Drawing.Point(6, 185);
            this.ptxtDepartment1Text.MaxLength = 20;
            this.ptxtDepartment1Text.Name = "ptxtDepartment1Text";
            this.ptxtDepartment1Text.Properties.Appearance.Options.UseFont = true;
            this.ptxtDepartment1Text.Properties.MaxLength = 20;
            this.ptxtDepartment1Text.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDepartment1Text.Size = new System.Drawing.Size(184, 21);
            this.ptxtDepartment1Text.TabIndex = 1059;
            this.ptxtDepartment1Text.TypeCode = 0;
            // 
            // lblPurchaseMaterial2
            // 
            this.lblPurchaseMaterial2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPurchaseMaterial2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPurchaseMaterial2.Location = new System.Drawing.Point(433, 165);
            this.lblPurchaseMaterial2.Name = "lblPurchaseMaterial2";
            this.lblPurchaseMaterial2.Size = new System.Drawing.Size(110, 17);
            this.lblPurchaseMaterial2.TabIndex = 1045;
            this.lblPurchaseMaterial2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // line2
            // 
            this.line2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.line2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.line2.Location = new System.Drawing.Point(433, 156);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(110, 1);
            this.line2.TabIndex = 1044;
            // 
            // lblOverheadExpensePc
            // 
            this.lblOverheadExpensePc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOverheadExpensePc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblOverheadExpensePc.Location = new System.Drawing.Point(433, 130);
            this.lblOverheadExpensePc.Name = "lblOverheadExpensePc";
            this.lblOverheadExpensePc.Size = new System.Drawing.Size(110, 17);
            this.lblOverheadExpensePc.TabIndex = 1043;
            this.lblOverheadExpensePc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // line1
            // 
            this.line1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.line1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.line1.Location = new System.Drawing.Point(433, 96);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(110, 1);
            this.line1.TabIndex = 1042;
            // 
            // lblPurchaseMaterial
            // 
            this.lblPurchaseMaterial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPurchaseMaterial.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPurchaseMaterial.Location = new System.Drawing.Point(433, 104);
            this.lblPurchaseMaterial.Name = "lblPurchaseMaterial";
            this.lblPurchaseMaterial.Size = new System.Drawing.Size(110, 18);
            this.lblPurchaseMaterial.TabIndex = 1041;
            this.lblPurchaseMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAdditionalMaterialPc
            // 
            this.lblAdditionalMaterialPc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAdditionalMaterialPc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdditionalMaterialPc.Location = new System.Drawing.Point(433, 70);
            this.lblAdditionalMaterialPc.Name = "lblAdditionalMaterialPc";
            this.lblAdditionalMaterialPc.Size = new System.Drawing.Size(110, 17);
            this.lblAdditionalMaterialPc.TabIndex = 1040;
            this.lblAdditionalMaterialPc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAdditionalMaterial
            // 
            this.lblAdditionalMaterial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAdditionalMaterial.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdditionalMaterial.Location = new System.Drawing.Point(433, 44);
            this.lblAdditionalMaterial.Name = "lblAdditionalMaterial";
            this.lblAdditionalMaterial.Size = new System.Drawing.Size(110, 17);
            this.lblAdditionalMaterial.TabIndex = 1039;
            this.lblAdditionalMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSum
            // 
            this.lblSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSum.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSum.Location = new System.Drawing.Point(433, 10);
            this.lblSum.Name = "lblSum";
            this.lblSum.Size = new System.Drawing.Size(110, 17);
            this.lblSum.TabIndex = 1038;
            this.lblSum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbllblPurchaseMaterial2Text
            // 
            this.lbllblPurchaseMaterial2Text.Location = new System.Drawing.Point(3, 165);
            this.lbllblPurchaseMaterial2Text.Name = "lbllblPurchaseMaterial2Text";
            this.lbllblPurchaseMaterial2Text.Size = new System.Drawing.Size(234, 17);
            this.lbllblPurchaseMaterial2Text.TabIndex = 1037;
            this.lbllblPurchaseMaterial2Text.Text = "Materialkosten";
            this.lbllblPurchaseMaterial2Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPercent_2
            // 
            this.lblPercent_2.Location = new System.Drawing.Point(299, 130);
            this.lblPercent_2.Name = "lblPercent_2";
            this.lblPercent_2.Size = new System.Drawing.Size(40, 17);
            this.lblPercent_2.TabIndex = 1036;
            this.lblPercent_2.Text = "%";
            this.lblPercent_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtOverheadExpensePc
            // 
            this.ptxtOverheadExpensePc.DataField = "OverheadExpensePc";
            this.ptxtOverheadExpensePc.Location = new System.Drawing.Point(257, 129);
            this.ptxtOverheadExpensePc.MaxLength = 0;
            this.ptxtOverheadExpensePc.Name = "ptxtOverheadExpensePc";
            this.ptxtOverheadExpensePc.Properties.Appearance.Options.UseFont = true;
            this.ptxtOverheadExpensePc.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtOverheadExpensePc.Size = new System.Drawing.Size(34, 21);
            this.ptxtOverheadExpensePc.TabIndex = 1028;
            this.ptxtOverheadExpensePc.TypeCode = 0;
            this.ptxtOverheadExpensePc.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblOverheadExpensePcText
            // 
            this.lblOverheadExpensePcText.Location = new System.Drawing.Point(3, 130);
            this.lblOverheadExpensePcText.Name = "lblOverheadExpensePcText";
            this.lblOverheadExpensePcText.Size = new System.Drawing.Size(234, 17);
            this.lblOverheadExpensePcText.TabIndex = 1035;
            this.lblOverheadExpensePcText.Text = "Zuschlag für Materialgemeinkosten";
            this.lblOverheadExpensePcText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPurchaseMaterialText
            // 
            this.lblPurchaseMaterialText.Location = new System.Drawing.Point(3, 104);
            this.lblPurchaseMaterialText.Name = "lblPurchaseMaterialText";
            this.lblPurchaseMaterialText.Size = new System.Drawing.Size(234, 17);
            this.lblPurchaseMaterialText.TabIndex = 1034;
            this.lblPurchaseMaterialText.Text = "Materialeinsatz";
            this.lblPurchaseMaterialText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPercent_1
            // 
            this.lblPercent_1.Location = new System.Drawing.Point(297, 70);
            this.lblPercent_1.Name = "lblPercent_1";
            this.lblPercent_1.Size = new System.Drawing.Size(40, 17);
            this.lblPercent_1.TabIndex = 1033;
            this.lblPercent_1.Text = "%";
            this.lblPercent_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtAdditionalMaterialPc
            // 
            this.ptxtAdditionalMaterialPc.DataField = "AdditionalMaterialPc";
            this.ptxtAdditionalMaterialPc.Location = new System.Drawing.Point(257, 69);
            this.ptxtAdditionalMaterialPc.MaxLength = 0;
            this.ptxtAdditionalMaterialPc.Name = "ptxtAdditionalMaterialPc";
            this.ptxtAdditionalMaterialPc.Properties.Appearance.Options.UseFont = true;
            this.ptxtAdditionalMaterialPc.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtAdditionalMaterialPc.Size = new System.Drawing.Size(34, 21);
            this.ptxtAdditionalMaterialPc.TabIndex = 1027;
            this.ptxtAdditionalMaterialPc.TypeCode = 0;
            this.ptxtAdditionalMaterialPc.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblAdditionalMaterialPcText
            // 
            this.lblAdditionalMaterialPcText.Location = new System.Drawing.Point(3, 70);
            this.lblAdditionalMaterialPcText.Name = "lblAdditionalMaterialPcText";
            this.lblAdditionalMaterialPcText.Size = new System.Drawing.Size(187, 17);
            this.lblAdditionalMaterialPcText.TabIndex = 1032;
            this.lblAdditionalMaterialPcText.Text = "+/- Aufschlag/Abschlag Prozent";
            this.lblAdditionalMaterialPcText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrencySym1_0
            // 
            this.lblCurrencySym1_0.Location = new System.Drawing.Point(393, 49);
            this.lblCurrencySym1_0.Name = "lblCurrencySym1_0";
            this.lblCurrencySym1_0.Size = new System.Drawing.Size(40, 18);
            this.lblCurrencySym1_0.TabIndex = 1031;
            this.lblCurrencySym1_0.Text = "EUR";
            this.lblCurrencySym1_0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtAdditionalMaterial
            // 
            this.ptxtAdditionalMaterial.DataField = "AdditionalMaterial";
            this.ptxtAdditionalMaterial.Location = new System.Drawing.Point(331, 47);
            this.ptxtAdditionalMaterial.MaxLength = 0;
            this.ptxtAdditionalMaterial.Name = "ptxtAdditionalMaterial";
            this.ptxtAdditionalMaterial.Properties.Appearance.Options.UseFont = true;
            this.ptxtAdditionalMaterial.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtAdditionalMaterial.Size = new System.Drawing.Size(56, 21);
            this.ptxtAdditionalMaterial.TabIndex = 1026;
            this.ptxtAdditionalMaterial.TypeCode = 0;
            this.ptxtAdditionalMaterial.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblAdditionalMaterialText
            // 
            this.lblAdditionalMaterialText.Location = new System.Drawing.Point(3, 44);
            this.lblAdditionalMaterialText.Name = "lblAdditionalMaterialText";
            this.lblAdditionalMaterialText.Size = new System.Drawing.Size(187, 17);
            this.lblAdditionalMaterialText.TabIndex = 1030;
            this.lblAdditionalMaterialText.Text = "+/- Pauschale";
            this.lblAdditionalMaterialText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSumText
            // 
            this.lblSumText.Location = new System.Drawing.Point(3, 10);
            this.lblSumText.Name = "lblSumText";
            this.lblSumText.Size = new System.Drawing.Size(234, 17);
            this.lblSumText.TabIndex = 1029;
            this.lblSumText.Text = "Materialkosten";
            this.lblSumText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // line5
            // 
            this.line5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.line5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.line5.Location = new System.Drawing.Point(433, 332);
            this.line5.Name = "line5";
            this.line5.Size = new System.Drawing.Size(110, 1);
            this.line5.TabIndex = 1141;
            // 
            // lblSalesPriceA
            // 
            this.lblSalesPriceA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSalesPriceA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSalesPriceA.Location = new System.Drawing.Point(433, 341);
            this.lblSalesPriceA.Name = "lblSalesPriceA";
            this.lblSalesPriceA.Size = new System.Drawing.Size(110, 17);
            this.lblSalesPriceA.TabIndex = 1140;
            this.lblSalesPriceA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(433, 267);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(110, 1);
            this.panel1.TabIndex = 1139;
            // 
            // lblProfitPc
            // 
            this.lblProfitPc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProfitPc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblProfitPc.Location = new System.Drawing.Point(433, 307);
            this.lblProfitPc.Name = "lblProfitPc";
            this.lblProfitPc.Size = new System.Drawing.Size(110, 17);
            this.lblProfitPc.TabIndex = 1138;
            this.lblProfitPc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMyCost
            // 
            this.lblMyCost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMyCost.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMyCost.Location = new System.Drawing.Point(433, 276);
            this.lblMyCost.Name = "lblMyCost";
            this.lblMyCost.Size = new System.Drawing.Size(110, 17);
            this.lblMyCost.TabIndex = 1137;
            this.lblMyCost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDistributionPc
            // 
            this.lblDistributionPc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDistributionPc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDistributionPc.Location = new System.Drawing.Point(433, 241);
            this.lblDistributionPc.Name = "lblDistributionPc";
            this.lblDistributionPc.Size = new System.Drawing.Size(110, 17);
            this.lblDistributionPc.TabIndex = 1136;
            this.lblDistributionPc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAdministrationPc
            // 
            this.lblAdministrationPc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAdministrationPc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdministrationPc.Location = new System.Drawing.Point(433, 212);
            this.lblAdministrationPc.Name = "lblAdministrationPc";
            this.lblAdministrationPc.Size = new System.Drawing.Size(110, 17);
            this.lblAdministrationPc.TabIndex = 1135;
            this.lblAdministrationPc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // line4
            // 
            this.line4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.line4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.line4.Location = new System.Drawing.Point(433, 172);
            this.line4.Name = "line4";
            this.line4.Size = new System.Drawing.Size(110, 1);
            this.line4.TabIndex = 1134;
            // 
            // lblTotalCosting2
            // 
            this.lblTotalCosting2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalCosting2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalCosting2.Location = new System.Drawing.Point(433, 181);
            this.lblTotalCosting2.Name = "lblTotalCosting2";
            this.lblTotalCosting2.Size = new System.Drawing.Size(110, 17);
            this.lblTotalCosting2.TabIndex = 1133;
            this.lblTotalCosting2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExtraExpense4
            // 
            this.lblExtraExpense4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExtraExpense4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblExtraExpense4.Location = new System.Drawing.Point(433, 146);
            this.lblExtraExpense4.Name = "lblExtraExpense4";
            this.lblExtraExpense4.Size = new System.Drawing.Size(110, 18);
            this.lblExtraExpense4.TabIndex = 1132;
            this.lblExtraExpense4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExtraExpense3
            // 
            this.lblExtraExpense3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExtraExpense3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblExtraExpense3.Location = new System.Drawing.Point(433, 121);
            this.lblExtraExpense3.Name = "lblExtraExpense3";
            this.lblExtraExpense3.Size = new System.Drawing.Size(110, 17);
            this.lblExtraExpense3.TabIndex = 1131;
            this.lblExtraExpense3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExtraExpense2
            // 
            this.lblExtraExpense2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExtraExpense2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblExtraExpense2.Location = new System.Drawing.Point(433, 95);
            this.lblExtraExpense2.Name = "lblExtraExpense2";
            this.lblExtraExpense2.Size = new System.Drawing.Size(110, 17);
            this.lblExtraExpense2.TabIndex = 1130;
            this.lblExtraExpense2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExtraExpense1
            // 
            this.lblExtraExpense1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExtraExpense1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblExtraExpense1.Location = new System.Drawing.Point(433, 69);
            this.lblExtraExpense1.Name = "lblExtraExpense1";
            this.lblExtraExpense1.Size = new System.Drawing.Size(110, 17);
            this.lblExtraExpense1.TabIndex = 1129;
            this.lblExtraExpense1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalCosting
            // 
            this.lblTotalCosting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalCosting.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTotalCosting.Location = new System.Drawing.Point(433, 9);
            this.lblTotalCosting.Name = "lblTotalCosting";
            this.lblTotalCosting.Size = new System.Drawing.Size(110, 17);
            this.lblTotalCosting.TabIndex = 1128;
            this.lblTotalCosting.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSalesPriceAText
            // 
            this.lblSalesPriceAText.Location = new System.Drawing.Point(3, 342);
            this.lblSalesPriceAText.Name = "lblSalesPriceAText";
            this.lblSalesPriceAText.Size = new System.Drawing.Size(149, 17);
            this.lblSalesPriceAText.TabIndex = 1123;
            this.lblSalesPriceAText.Text = "Vorläufiger Angebotspreis";
            this.lblSalesPriceAText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPercent_6
            // 
            this.lblPercent_6.Location = new System.Drawing.Point(299, 307);
            this.lblPercent_6.Name = "lblPercent_6";
            this.lblPercent_6.Size = new System.Drawing.Size(40, 17);
            this.lblPercent_6.TabIndex = 1122;
            this.lblPercent_6.Text = "%";
            this.lblPercent_6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtProfitPc
            // 
            this.ptxtProfitPc.DataField = "ProfitPc";
            this.ptxtProfitPc.Location = new System.Drawing.Point(257, 307);
            this.ptxtProfitPc.MaxLength = 0;
            this.ptxtProfitPc.Name = "ptxtProfitPc";
            this.ptxtProfitPc.Properties.Appearance.Options.UseFont = true;
            this.ptxtProfitPc.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtProfitPc.Size = new System.Drawing.Size(34, 21);
            this.ptxtProfitPc.TabIndex = 1119;
            this.ptxtProfitPc.TypeCode = 0;
            this.ptxtProfitPc.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblProfitPcText
            // 
            this.lblProfitPcText.Location = new System.Drawing.Point(3, 308);
            this.lblProfitPcText.Name = "lblProfitPcText";
            this.lblProfitPcText.Size = new System.Drawing.Size(128, 17);
            this.lblProfitPcText.TabIndex = 1121;
            this.lblProfitPcText.Text = "Gewinn";
            this.lblProfitPcText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMyCostText
            // 
            this.lblMyCostText.Location = new System.Drawing.Point(3, 276);
            this.lblMyCostText.Name = "lblMyCostText";
            this.lblMyCostText.Size = new System.Drawing.Size(128, 17);
            this.lblMyCostText.TabIndex = 1118;
            this.lblMyCostText.Text = "Selbstkosten";
            this.lblMyCostText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPercent_5
            // 
            this.lblPercent_5.Location = new System.Drawing.Point(299, 240);
            this.lblPercent_5.Name = "lblPercent_5";
            this.lblPercent_5.Size = new System.Drawing.Size(40, 17);
            this.lblPercent_5.TabIndex = 1117;
            this.lblPercent_5.Text = "%";
            this.lblPercent_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtDistributionPc
            // 
            this.ptxtDistributionPc.DataField = "DistributionPc";
            this.ptxtDistributionPc.Location = new System.Drawing.Point(257, 240);
            this.ptxtDistributionPc.MaxLength = 0;
            this.ptxtDistributionPc.Name = "ptxtDistributionPc";
            this.ptxtDistributionPc.Properties.Appearance.Options.UseFont = true;
            this.ptxtDistributionPc.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDistributionPc.Size = new System.Drawing.Size(34, 21);
            this.ptxtDistributionPc.TabIndex = 1103;
            this.ptxtDistributionPc.TypeCode = 0;
            this.ptxtDistributionPc.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblDistributionPcText
            // 
            this.lblDistributionPcText.Location = new System.Drawing.Point(3, 241);
            this.lblDistributionPcText.Name = "lblDistributionPcText";
            this.lblDistributionPcText.Size = new System.Drawing.Size(128, 17);
            this.lblDistributionPcText.TabIndex = 1116;
            this.lblDistributionPcText.Text = "Zuschlag für Vertrieb";
            this.lblDistributionPcText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPercent_4
            // 
            this.lblPercent_4.Location = new System.Drawing.Point(299, 211);
            this.lblPercent_4.Name = "lblPercent_4";
            this.lblPercent_4.Size = new System.Drawing.Size(40, 17);
            this.lblPercent_4.TabIndex = 1115;
            this.lblPercent_4.Text = "%";
            this.lblPercent_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtAdministrationPc
            // 
            this.ptxtAdministrationPc.DataField = "AdministrationPc";
            this.ptxtAdministrationPc.Location = new System.Drawing.Point(257, 211);
            this.ptxtAdministrationPc.MaxLength = 0;
            this.ptxtAdministrationPc.Name = "ptxtAdministrationPc";
            this.ptxtAdministrationPc.Properties.Appearance.Options.UseFont = true;
            this.ptxtAdministrationPc.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtAdministrationPc.Size = new System.Drawing.Size(34, 21);
            this.ptxtAdministrationPc.TabIndex = 1102;
            this.ptxtAdministrationPc.TypeCode = 0;
            this.ptxtAdministrationPc.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblAdministrationPcText
            // 
            this.lblAdministrationPcText.Location = new System.Drawing.Point(3, 212);
            this.lblAdministrationPcText.Name = "lblAdministrationPcText";
            this.lblAdministrationPcText.Size = new System.Drawing.Size(128, 17);
            this.lblAdministrationPcText.TabIndex = 1114;
            this.lblAdministrationPcText.Text = "Zuschlag für Verwaltung";
            this.lblAdministrationPcText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalCostingText2
            // 
            this.lblTotalCostingText2.Location = new System.Drawing.Point(3, 181);
            this.lblTotalCostingText2.Name = "lblTotalCostingText2";
            this.lblTotalCostingText2.Size = new System.Drawing.Size(128, 17);
            this.lblTotalCostingText2.TabIndex = 1113;
            this.lblTotalCostingText2.Text = "Herstellkosten";
            this.lblTotalCostingText2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrencySym1_8
            // 
            this.lblCurrencySym1_8.Location = new System.Drawing.Point(395, 146);
            this.lblCurrencySym1_8.Name = "lblCurrencySym1_8";
            this.lblCurrencySym1_8.Size = new System.Drawing.Size(40, 18);
            this.lblCurrencySym1_8.TabIndex = 1112;
            this.lblCurrencySym1_8.Text = "EUR";
            this.lblCurrencySym1_8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtExtraExpense4
            // 
            this.ptxtExtraExpense4.DataField = "ExtraExpense4";
            this.ptxtExtraExpense4.Location = new System.Drawing.Point(331, 146);
            this.ptxtExtraExpense4.MaxLength = 0;
            this.ptxtExtraExpense4.Name = "ptxtExtraExpense4";
            this.ptxtExtraExpense4.Properties.Appearance.Options.UseFont = true;
            this.ptxtExtraExpense4.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtExtraExpense4.Size = new System.Drawing.Size(56, 21);
            this.ptxtExtraExpense4.TabIndex = 1101;
            this.ptxtExtraExpense4.TypeCode = 0;
            this.ptxtExtraExpense4.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // ptxtExtraExpense4Text
            // 
            this.ptxtExtraExpense4Text.DataField = "ExtraExpense4Text";
            this.ptxtExtraExpense4Text.Location = new System.Drawing.Point(3, 146);
            this.ptxtExtraExpense4Text.MaxLength = 20;
            this.ptxtExtraExpense4Text.Name = "ptxtExtraExpense4Text";
            this.ptxtExtraExpense4Text.Properties.Appearance.Options.UseFont = true;
            this.ptxtExtraExpense4Text.Properties.MaxLength = 20;
            this.ptxtExtraExpense4Text.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtExtraExpense4Text.Size = new System.Drawing.Size(184, 21);
            this.ptxtExtraExpense4Text.TabIndex = 1100;
            this.ptxtExtraExpense4Text.TypeCode = 0;
            // 
            // lblCurrencySym1_7
            // 
            this.lblCurrencySym1_7.Location = new System.Drawing.Point(395, 121);
            this.lblCurrencySym1_7.Name = "lblCurrencySym1_7";
            this.lblCurrencySym1_7.Size = new System.Drawing.Size(40, 17);
            this.lblCurrencySym1_7.TabIndex = 1111;
            this.lblCurrencySym1_7.Text = "EUR";
            this.lblCurrencySym1_7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtExtraExpense3Hours
            // 
            this.ptxtExtraExpense3Hours.DataField = "ExtraExpense3CostingPerHour";
            this.ptxtExtraExpense3Hours.Location = new System.Drawing.Point(331, 121);
            this.ptxtExtraExpense3Hours.MaxLength = 0;
            this.ptxtExtraExpense3Hours.Name = "ptxtExtraExpense3Hours";
            this.ptxtExtraExpense3Hours.Properties.Appearance.Options.UseFont = true;
            this.ptxtExtraExpense3Hours.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtExtraExpense3Hours.Size = new System.Drawing.Size(56, 21);
            this.ptxtExtraExpense3Hours.TabIndex = 1099;
            this.ptxtExtraExpense3Hours.TypeCode = 0;
            this.ptxtExtraExpense3Hours.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(299, 121);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 17);
            this.label3.TabIndex = 1110;
            this.label3.Text = "X";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtExtraExpense3CostingPerHour
            // 
            this.ptxtExtraExpense3CostingPerHour.DataField = "ExtraExpense3Hours";
            this.ptxtExtraExpense3CostingPerHour.Location = new System.Drawing.Point(257, 121);
            this.ptxtExtraExpense3CostingPerHour.MaxLength = 0;
            this.ptxtExtraExpense3CostingPerHour.Name = "ptxtExtraExpense3CostingPerHour";
            this.ptxtExtraExpense3CostingPerHour.Properties.Appearance.Options.UseFont = true;
            this.ptxtExtraExpense3CostingPerHour.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtExtraExpense3CostingPerHour.Size = new System.Drawing.Size(34, 21);
            this.ptxtExtraExpense3CostingPerHour.TabIndex = 1098;
            this.ptxtExtraExpense3CostingPerHour.TypeCode = 0;
            this.ptxtExtraExpense3CostingPerHour.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // ptxtExtraExpense3Text
            // 
            this.ptxtExtraExpense3Text.DataField = "ExtraExpense3Text";
            this.ptxtExtraExpense3Text.Location = new System.Drawing.Point(3, 121);
            this.ptxtExtraExpense3Text.MaxLength = 20;
            this.ptxtExtraExpense3Text.Name = "ptxtExtraExpense3Text";
            this.ptxtExtraExpense3Text.Properties.Appearance.Options.UseFont = true;
            this.ptxtExtraExpense3Text.Properties.MaxLength = 20;
            this.ptxtExtraExpense3Text.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtExtraExpense3Text.Size = new System.Drawing.Size(184, 21);
            this.ptxtExtraExpense3Text.TabIndex = 1097;
            this.ptxtExtraExpense3Text.TypeCode = 0;
            // 
            // lblCurrencySym1_6
            // 
            this.lblCurrencySym1_6.Location = new System.Drawing.Point(395, 95);
            this.lblCurrencySym1_6.Name = "lblCurrencySym1_6";
            this.lblCurrencySym1_6.Size = new System.Drawing.Size(40, 17);
            this.lblCurrencySym1_6.TabIndex = 1109;
            this.lblCurrencySym1_6.Text = "EUR";
            this.lblCurrencySym1_6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtExtraExpense2Hours
            // 
            this.ptxtExtraExpense2Hours.DataField = "ExtraExpense2CostingPerHour";
            this.ptxtExtraExpense2Hours.Location = new System.Drawing.Point(331, 95);
            this.ptxtExtraExpense2Hours.MaxLength = 0;
            this.ptxtExtraExpense2Hours.Name = "ptxtExtraExpense2Hours";
            this.ptxtExtraExpense2Hours.Properties.Appearance.Options.UseFont = true;
            this.ptxtExtraExpense2Hours.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtExtraExpense2Hours.Size = new System.Drawing.Size(56, 21);
            this.ptxtExtraExpense2Hours.TabIndex = 1096;
            this.ptxtExtraExpense2Hours.TypeCode = 0;
            this.ptxtExtraExpense2Hours.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblHours_5
            // 
            this.lblHours_5.Location = new System.Drawing.Point(299, 95);
            this.lblHours_5.Name = "lblHours_5";
            this.lblHours_5.Size = new System.Drawing.Size(32, 17);
            this.lblHours_5.TabIndex = 1108;
            this.lblHours_5.Text = "X";
            this.lblHours_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtExtraExpense2CostingPerHour
            // 
            this.ptxtExtraExpense2CostingPerHour.DataField = "ExtraExpense2Hours";
            this.ptxtExtraExpense2CostingPerHour.Location = new System.Drawing.Point(257, 95);
            this.ptxtExtraExpense2CostingPerHour.MaxLength = 0;
            this.ptxtExtraExpense2CostingPerHour.Name = "ptxtExtraExpense2CostingPerHour";
            this.ptxtExtraExpense2CostingPerHour.Properties.Appearance.Options.UseFont = true;
            this.ptxtExtraExpense2CostingPerHour.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtExtraExpense2CostingPerHour.Size = new System.Drawing.Size(34, 21);
            this.ptxtExtraExpense2CostingPerHour.TabIndex = 1095;
            this.ptxtExtraExpense2CostingPerHour.TypeCode = 0;
            this.ptxtExtraExpense2CostingPerHour.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // ptxtExtraExpense2Text
            // 
            this.ptxtExtraExpense2Text.DataField = "ExtraExpense2Text";
            this.ptxtExtraExpense2Text.Location = new System.Drawing.Point(3, 95);
            this.ptxtExtraExpense2Text.MaxLength = 20;
            this.ptxtExtraExpense2Text.Name = "ptxtExtraExpense2Text";
            this.ptxtExtraExpense2Text.Properties.Appearance.Options.UseFont = true;
            this.ptxtExtraExpense2Text.Properties.MaxLength = 20;
            this.ptxtExtraExpense2Text.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtExtraExpense2Text.Size = new System.Drawing.Size(184, 21);
            this.ptxtExtraExpense2Text.TabIndex = 1094;
            this.ptxtExtraExpense2Text.TypeCode = 0;
            // 
            // lblCurrencySym1_5
            // 
            this.lblCurrencySym1_5.Location = new System.Drawing.Point(395, 69);
            this.lblCurrencySym1_5.Name = "lblCurrencySym1_5";
            this.lblCurrencySym1_5.Size = new System.Drawing.Size(40, 17);
            this.lblCurrencySym1_5.TabIndex = 1107;
            this.lblCurrencySym1_5.Text = "EUR";
            this.lblCurrencySym1_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtExtraExpense1Hours
            // 
            this.ptxtExtraExpense1Hours.DataField = "ExtraExpense1CostingPerHour";
            this.ptxtExtraExpense1Hours.Location = new System.Drawing.Point(331, 69);
            this.ptxtExtraExpense1Hours.MaxLength = 0;
            this.ptxtExtraExpense1Hours.Name = "ptxtExtraExpense1Hours";
            this.ptxtExtraExpense1Hours.Properties.Appearance.Options.UseFont = true;
            this.ptxtExtraExpense1Hours.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtExtraExpense1Hours.Size = new System.Drawing.Size(56, 21);
            this.ptxtExtraExpense1Hours.TabIndex = 1093;
            this.ptxtExtraExpense1Hours.TypeCode = 0;
            this.ptxtExtraExpense1Hours.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblHours_4
            // 
            this.lblHours_4.Location = new System.Drawing.Point(299, 69);
            this.lblHours_4.Name = "lblHours_4";
            this.lblHours_4.Size = new System.Drawing.Size(32, 17);
            this.lblHours_4.TabIndex = 1106;
            this.lblHours_4.Text = "X";
            this.lblHours_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtExtraExpense1CostingPerHour
            // 
            this.ptxtExtraExpense1CostingPerHour.DataField = "ExtraExpense1Hours";
            this.ptxtExtraExpense1CostingPerHour.Location = new System.Drawing.Point(257, 69);
            this.ptxtExtraExpense1CostingPerHour.MaxLength = 0;
            this.ptxtExtraExpense1CostingPerHour.Name = "ptxtExtraExpense1CostingPerHour";
            this.ptxtExtraExpense1CostingPerHour.Properties.Appearance.Options.UseFont = true;
            this.ptxtExtraExpense1CostingPerHour.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtExtraExpense1CostingPerHour.Size = new System.Drawing.Size(34, 21);
            this.ptxtExtraExpense1CostingPerHour.TabIndex = 1092;
            this.ptxtExtraExpense1CostingPerHour.TypeCode = 0;
            this.ptxtExtraExpense1CostingPerHour.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // ptxtExtraExpense1Text
            // 
            this.ptxtExtraExpense1Text.DataField = "ExtraExpense1Text";
            this.ptxtExtraExpense1Text.Location = new System.Drawing.Point(3, 69);
            this.ptxtExtraExpense1Text.MaxLength = 20;
            this.ptxtExtraExpense1Text.Name = "ptxtExtraExpense1Text";
            this.ptxtExtraExpense1Text.Properties.Appearance.Options.UseFont = true;
            this.ptxtExtraExpense1Text.Properties.MaxLength = 20;
            this.ptxtExtraExpense1Text.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtExtraExpense1Text.Size = new System.Drawing.Size(184, 21);
            this.ptxtExtraExpense1Text.TabIndex = 1091;
            this.ptxtExtraExpense1Text.TypeCode = 0;
            // 
            // lblExtraExpense
            // 
            this.lblExtraExpense.Location = new System.Drawing.Point(3, 43);
            this.lblExtraExpense.Name = "lblExtraExpense";
            this.lblExtraExpense.Size = new System.Drawing.Size(128, 17);
            this.lblExtraExpense.TabIndex = 1105;
            this.lblExtraExpense.Text = "Sondereinzelkosten";
            this.lblExtraExpense.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalCostingText
            // 
            this.lblTotalCostingText.Location = new System.Drawing.Point(3, 9);
            this.lblTotalCostingText.Name = "lblTotalCostingText";
            this.lblTotalCostingText.Size = new System.Drawing.Size(328, 17);
            this.lblTotalCostingText.TabIndex = 1104;
            this.lblTotalCostingText.Text = "Vorläufige Herstellkosten (Material + Fertigung)";
            this.lblTotalCostingText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSalesPriceInclSurcharge
            // 
            this.lblSalesPriceInclSurcharge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSalesPriceInclSurcharge.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSalesPriceInclSurcharge.Location = new System.Drawing.Point(433, 380);
            this.lblSalesPriceInclSurcharge.Name = "lblSalesPriceInclSurcharge";
            this.lblSalesPriceInclSurcharge.Size = new System.Drawing.Size(110, 17);
            this.lblSalesPriceInclSurcharge.TabIndex = 1167;
            this.lblSalesPriceInclSurcharge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // line9
            // 
            this.line9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.line9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.line9.Location = new System.Drawing.Point(433, 371);
            this.line9.Name = "line9";
            this.line9.Size = new System.Drawing.Size(110, 2);
            this.line9.TabIndex = 1166;
            // 
            // lblSurcharge
            // 
            this.lblSurcharge.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSurcharge.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSurcharge.Location = new System.Drawing.Point(433, 346);
            this.lblSurcharge.Name = "lblSurcharge";
            this.lblSurcharge.Size = new System.Drawing.Size(110, 17);
            this.lblSurcharge.TabIndex = 1165;
            this.lblSurcharge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSalesPriceA2
            // 
            this.lblSalesPriceA2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSalesPriceA2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSalesPriceA2.Location = new System.Drawing.Point(433, 10);
            this.lblSalesPriceA2.Name = "lblSalesPriceA2";
            this.lblSalesPriceA2.Size = new System.Drawing.Size(110, 17);
            this.lblSalesPriceA2.TabIndex = 1164;
            this.lblSalesPriceA2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // line8
            // 
            this.line8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.line8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.line8.Location = new System.Drawing.Point(433, 311);
            this.line8.Name = "line8";
            this.line8.Size = new System.Drawing.Size(110, 1);
            this.line8.TabIndex = 1163;
            // 
            // lblSalesPrice
            // 
            this.lblSalesPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSalesPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSalesPrice.Location = new System.Drawing.Point(433, 320);
            this.lblSalesPrice.Name = "lblSalesPrice";
            this.lblSalesPrice.Size = new System.Drawing.Size(110, 17);
            this.lblSalesPrice.TabIndex = 1162;
            this.lblSalesPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRebatPc
            // 
            this.lblRebatPc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRebatPc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRebatPc.Location = new System.Drawing.Point(433, 285);
            this.lblRebatPc.Name = "lblRebatPc";
            this.lblRebatPc.Size = new System.Drawing.Size(110, 18);
            this.lblRebatPc.TabIndex = 1161;
            this.lblRebatPc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // line7
            // 
            this.line7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.line7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.line7.Location = new System.Drawing.Point(433, 243);
            this.line7.Name = "line7";
            this.line7.Size = new System.Drawing.Size(110, 1);
            this.line7.TabIndex = 1160;
            // 
            // lblSuggestedPrice
            // 
            this.lblSuggestedPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSuggestedPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSuggestedPrice.Location = new System.Drawing.Point(433, 251);
            this.lblSuggestedPrice.Name = "lblSuggestedPrice";
            this.lblSuggestedPrice.Size = new System.Drawing.Size(110, 18);
            this.lblSuggestedPrice.TabIndex = 1159;
            this.lblSuggestedPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDiscountPc
            // 
            this.lblDiscountPc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDiscountPc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDiscountPc.Location = new System.Drawing.Point(433, 191);
            this.lblDiscountPc.Name = "lblDiscountPc";
            this.lblDiscountPc.Size = new System.Drawing.Size(110, 17);
            this.lblDiscountPc.TabIndex = 1158;
            this.lblDiscountPc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCommissionPc
            // 
            this.lblCommissionPc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCommissionPc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCommissionPc.Location = new System.Drawing.Point(433, 217);
            this.lblCommissionPc.Name = "lblCommissionPc";
            this.lblCommissionPc.Size = new System.Drawing.Size(110, 17);
            this.lblCommissionPc.TabIndex = 1157;
            this.lblCommissionPc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // line6
            // 
            this.line6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.line6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.line6.Location = new System.Drawing.Point(433, 157);
            this.line6.Name = "line6";
            this.line6.Size = new System.Drawing.Size(110, 1);
            this.line6.TabIndex = 1156;
            // 
            // lblSalesPriceB
            // 
            this.lblSalesPriceB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSalesPriceB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSalesPriceB.Location = new System.Drawing.Point(433, 165);
            this.lblSalesPriceB.Name = "lblSalesPriceB";
            this.lblSalesPriceB.Size = new System.Drawing.Size(110, 18);
            this.lblSalesPriceB.TabIndex = 1155;
            this.lblSalesPriceB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAdditionalExpense4
            // 
            this.lblAdditionalExpense4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAdditionalExpense4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdditionalExpense4.Location = new System.Drawing.Point(433, 131);
            this.lblAdditionalExpense4.Name = "lblAdditionalExpense4";
            this.lblAdditionalExpense4.Size = new System.Drawing.Size(110, 17);
            this.lblAdditionalExpense4.TabIndex = 1154;
            this.lblAdditionalExpense4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAdditionalExpense3
            // 
            this.lblAdditionalExpense3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAdditionalExpense3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdditionalExpense3.Location = new System.Drawing.Point(433, 105);
            this.lblAdditionalExpense3.Name = "lblAdditionalExpense3";
            this.lblAdditionalExpense3.Size = new System.Drawing.Size(110, 17);
            this.lblAdditionalExpense3.TabIndex = 1153;
            this.lblAdditionalExpense3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAdditionalExpense2
            // 
            this.lblAdditionalExpense2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAdditionalExpense2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdditionalExpense2.Location = new System.Drawing.Point(433, 79);
            this.lblAdditionalExpense2.Name = "lblAdditionalExpense2";
            this.lblAdditionalExpense2.Size = new System.Drawing.Size(110, 17);
            this.lblAdditionalExpense2.TabIndex = 1152;
            this.lblAdditionalExpense2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAdditionalExpense1
            // 
            this.lblAdditionalExpense1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAdditionalExpense1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAdditionalExpense1.Location = new System.Drawing.Point(433, 53);
            this.lblAdditionalExpense1.Name = "lblAdditionalExpense1";
            this.lblAdditionalExpense1.Size = new System.Drawing.Size(110, 18);
            this.lblAdditionalExpense1.TabIndex = 1151;
            this.lblAdditionalExpense1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSurchargeText
            // 
            this.lblSurchargeText.Location = new System.Drawing.Point(3, 346);
            this.lblSurchargeText.Name = "lblSurchargeText";
            this.lblSurchargeText.Size = new System.Drawing.Size(184, 17);
            this.lblSurchargeText.TabIndex = 1150;
            this.lblSurchargeText.Text = "+ Mehrkosten";
            this.lblSurchargeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 17);
            this.label2.TabIndex = 1149;
            this.label2.Text = "Vorläufiger Angebotspreis";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSalesPriceText
            // 
            this.lblSalesPriceText.Location = new System.Drawing.Point(3, 320);
            this.lblSalesPriceText.Name = "lblSalesPriceText";
            this.lblSalesPriceText.Size = new System.Drawing.Size(184, 17);
            this.lblSalesPriceText.TabIndex = 1148;
            this.lblSalesPriceText.Text = "Angebotspreis";
            this.lblSalesPriceText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPercent_11
            // 
            this.lblPercent_11.Location = new System.Drawing.Point(377, 285);
            this.lblPercent_11.Name = "lblPercent_11";
            this.lblPercent_11.Size = new System.Drawing.Size(40, 18);
            this.lblPercent_11.TabIndex = 1147;
            this.lblPercent_11.Text = "% i.H.";
            this.lblPercent_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtRebatPc
            // 
            this.ptxtRebatPc.DataField = "AdditionalRebat";
            this.ptxtRebatPc.Location = new System.Drawing.Point(315, 283);
            this.ptxtRebatPc.MaxLength = 0;
            this.ptxtRebatPc.Name = "ptxtRebatPc";
            this.ptxtRebatPc.Properties.Appearance.Options.UseFont = true;
            this.ptxtRebatPc.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtRebatPc.Size = new System.Drawing.Size(56, 21);
            this.ptxtRebatPc.TabIndex = 1134;
            this.ptxtRebatPc.TypeCode = 0;
            this.ptxtRebatPc.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblRebatPcText
            // 
            this.lblRebatPcText.Location = new System.Drawing.Point(3, 285);
            this.lblRebatPcText.Name = "lblRebatPcText";
            this.lblRebatPcText.Size = new System.Drawing.Size(184, 17);
            this.lblRebatPcText.TabIndex = 1146;
            this.lblRebatPcText.Text = "Rabatt";
            this.lblRebatPcText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSuggestedPriceText
            // 
            this.lblSuggestedPriceText.Location = new System.Drawing.Point(3, 259);
            this.lblSuggestedPriceText.Name = "lblSuggestedPriceText";
            this.lblSuggestedPriceText.Size = new System.Drawing.Size(184, 17);
            this.lblSuggestedPriceText.TabIndex = 1145;
            this.lblSuggestedPriceText.Text = "Zielverkaufspreis";
            this.lblSuggestedPriceText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPercent_10
            // 
            this.lblPercent_10.Location = new System.Drawing.Point(377, 225);
            this.lblPercent_10.Name = "lblPercent_10";
            this.lblPercent_10.Size = new System.Drawing.Size(40, 17);
            this.lblPercent_10.TabIndex = 1144;
            this.lblPercent_10.Text = "% i.H.";
            this.lblPercent_10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtDiscountPc
            // 
            this.ptxtDiscountPc.DataField = "DiscountPc";
            this.ptxtDiscountPc.Location = new System.Drawing.Point(315, 199);
            this.ptxtDiscountPc.MaxLength = 0;
            this.ptxtDiscountPc.Name = "ptxtDiscountPc";
            this.ptxtDiscountPc.Properties.Appearance.Options.UseFont = true;
            this.ptxtDiscountPc.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDiscountPc.Size = new System.Drawing.Size(56, 21);
            this.ptxtDiscountPc.TabIndex = 1132;
            this.ptxtDiscountPc.TypeCode = 0;
            this.ptxtDiscountPc.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblDiscountPcText
            // 
            this.lblDiscountPcText.Location = new System.Drawing.Point(3, 225);
            this.lblDiscountPcText.Name = "lblDiscountPcText";
            this.lblDiscountPcText.Size = new System.Drawing.Size(184, 17);
            this.lblDiscountPcText.TabIndex = 1143;
            this.lblDiscountPcText.Text = "Provision";
            this.lblDiscountPcText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPercent_9
            // 
            this.lblPercent_9.Location = new System.Drawing.Point(377, 199);
            this.lblPercent_9.Name = "lblPercent_9";
            this.lblPercent_9.Size = new System.Drawing.Size(40, 17);
            this.lblPercent_9.TabIndex = 1142;
            this.lblPercent_9.Text = "% i.H.";
            this.lblPercent_9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtCommissionPc
            // 
            this.ptxtCommissionPc.DataField = "CommissionPc";
            this.ptxtCommissionPc.Location = new System.Drawing.Point(315, 225);
            this.ptxtCommissionPc.MaxLength = 0;
            this.ptxtCommissionPc.Name = "ptxtCommissionPc";
            this.ptxtCommissionPc.Properties.Appearance.Options.UseFont = true;
            this.ptxtCommissionPc.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtCommissionPc.Size = new System.Drawing.Size(56, 21);
            this.ptxtCommissionPc.TabIndex = 1133;
            this.ptxtCommissionPc.TypeCode = 0;
            this.ptxtCommissionPc.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // lblCommissionPcText
            // 
            this.lblCommissionPcText.Location = new System.Drawing.Point(3, 199);
            this.lblCommissionPcText.Name = "lblCommissionPcText";
            this.lblCommissionPcText.Size = new System.Drawing.Size(184, 17);
            this.lblCommissionPcText.TabIndex = 1141;
            this.lblCommissionPcText.Text = "Skonto";
            this.lblCommissionPcText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbllblSalesPriceBText
            // 
            this.lbllblSalesPriceBText.Location = new System.Drawing.Point(3, 173);
            this.lbllblSalesPriceBText.Name = "lbllblSalesPriceBText";
            this.lbllblSalesPriceBText.Size = new System.Drawing.Size(184, 17);
            this.lbllblSalesPriceBText.TabIndex = 1140;
            this.lbllblSalesPriceBText.Text = "Vorläufiger Angebotspreis II";
            this.lbllblSalesPriceBText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtAdditionalExpense4Text
            // 
            this.ptxtAdditionalExpense4Text.DataField = "AdditionalExpense4Text";
            this.ptxtAdditionalExpense4Text.Location = new System.Drawing.Point(3, 130);
            this.ptxtAdditionalExpense4Text.MaxLength = 20;
            this.ptxtAdditionalExpense4Text.Name = "ptxtAdditionalExpense4Text";
            this.ptxtAdditionalExpense4Text.Properties.Appearance.Options.UseFont = true;
            this.ptxtAdditionalExpense4Text.Properties.MaxLength = 20;
            this.ptxtAdditionalExpense4Text.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtAdditionalExpense4Text.Size = new System.Drawing.Size(184, 21);
            this.ptxtAdditionalExpense4Text.TabIndex = 1130;
            this.ptxtAdditionalExpense4Text.TypeCode = 0;
            // 
            // lblPercent_8
            // 
            this.lblPercent_8.Location = new System.Drawing.Point(377, 130);
            this.lblPercent_8.Name = "lblPercent_8";
            this.lblPercent_8.Size = new System.Drawing.Size(40, 17);
            this.lblPercent_8.TabIndex = 1139;
            this.lblPercent_8.Text = "%";
            this.lblPercent_8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtAdditionalExpense4Pc
            // 
            this.ptxtAdditionalExpense4Pc.DataField = "AdditionalExpense4Pc";
            this.ptxtAdditionalExpense4Pc.Location = new System.Drawing.Point(315, 130);
            this.ptxtAdditionalExpense4Pc.MaxLength = 0;
            this.ptxtAdditionalExpense4Pc.Name = "ptxtAdditionalExpense4Pc";
            this.ptxtAdditionalExpense4Pc.Properties.Appearance.Options.UseFont = true;
            this.ptxtAdditionalExpense4Pc.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtAdditionalExpense4Pc.Size = new System.Drawing.Size(56, 21);
            this.ptxtAdditionalExpense4Pc.TabIndex = 1131;
            this.ptxtAdditionalExpense4Pc.TypeCode = 0;
            this.ptxtAdditionalExpense4Pc.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // ptxtAdditionalExpense3Text
            // 
            this.ptxtAdditionalExpense3Text.DataField = "AdditionalExpense3Text";
            this.ptxtAdditionalExpense3Text.Location = new System.Drawing.Point(3, 104);
            this.ptxtAdditionalExpense3Text.MaxLength = 20;
            this.ptxtAdditionalExpense3Text.Name = "ptxtAdditionalExpense3Text";
            this.ptxtAdditionalExpense3Text.Properties.Appearance.Options.UseFont = true;
            this.ptxtAdditionalExpense3Text.Properties.MaxLength = 20;
            this.ptxtAdditionalExpense3Text.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtAdditionalExpense3Text.Size = new System.Drawing.Size(184, 21);
            this.ptxtAdditionalExpense3Text.TabIndex = 1128;
            this.ptxtAdditionalExpense3Text.TypeCode = 0;
            // 
            // lblCurrencySym1_12
            // 
            this.lblCurrencySym1_12.Location = new System.Drawing.Point(377, 104);
            this.lblCurrencySym1_12.Name = "lblCurrencySym1_12";
            this.lblCurrencySym1_12.Size = new System.Drawing.Size(40, 18);
            this.lblCurrencySym1_12.TabIndex = 1138;
            this.lblCurrencySym1_12.Text = "EUR";
            this.lblCurrencySym1_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtAdditionalExpense3
            // 
            this.ptxtAdditionalExpense3.DataField = "AdditionalExpense3";
            this.ptxtAdditionalExpense3.Location = new System.Drawing.Point(315, 104);
            this.ptxtAdditionalExpense3.MaxLength = 0;
            this.ptxtAdditionalExpense3.Name = "ptxtAdditionalExpense3";
            this.ptxtAdditionalExpense3.Properties.Appearance.Options.UseFont = true;
            this.ptxtAdditionalExpense3.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtAdditionalExpense3.Size = new System.Drawing.Size(56, 21);
            this.ptxtAdditionalExpense3.TabIndex = 1129;
            this.ptxtAdditionalExpense3.TypeCode = 0;
            this.ptxtAdditionalExpense3.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // ptxtAdditionalExpense2Text
            // 
            this.ptxtAdditionalExpense2Text.DataField = "AdditionalExpense2Text";
            this.ptxtAdditionalExpense2Text.Location = new System.Drawing.Point(3, 79);
            this.ptxtAdditionalExpense2Text.MaxLength = 20;
            this.ptxtAdditionalExpense2Text.Name = "ptxtAdditionalExpense2Text";
            this.ptxtAdditionalExpense2Text.Properties.Appearance.Options.UseFont = true;
            this.ptxtAdditionalExpense2Text.Properties.MaxLength = 20;
            this.ptxtAdditionalExpense2Text.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtAdditionalExpense2Text.Size = new System.Drawing.Size(184, 21);
            this.ptxtAdditionalExpense2Text.TabIndex = 1126;
            this.ptxtAdditionalExpense2Text.TypeCode = 0;
            // 
            // lblCurrencySym1_11
            // 
            this.lblCurrencySym1_11.Location = new System.Drawing.Point(377, 79);
            this.lblCurrencySym1_11.Name = "lblCurrencySym1_11";
            this.lblCurrencySym1_11.Size = new System.Drawing.Size(40, 17);
            this.lblCurrencySym1_11.TabIndex = 1137;
            this.lblCurrencySym1_11.Text = "EUR";
            this.lblCurrencySym1_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtAdditionalExpense2
            // 
            this.ptxtAdditionalExpense2.DataField = "AdditionalExpense2";
            this.ptxtAdditionalExpense2.Location = new System.Drawing.Point(315, 79);
            this.ptxtAdditionalExpense2.MaxLength = 0;
            this.ptxtAdditionalExpense2.Name = "ptxtAdditionalExpense2";
            this.ptxtAdditionalExpense2.Properties.Appearance.Options.UseFont = true;
            this.ptxtAdditionalExpense2.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtAdditionalExpense2.Size = new System.Drawing.Size(56, 21);
            this.ptxtAdditionalExpense2.TabIndex = 1127;
            this.ptxtAdditionalExpense2.TypeCode = 0;
            this.ptxtAdditionalExpense2.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // ptxtAdditionalExpense1Text
            // 
            this.ptxtAdditionalExpense1Text.DataField = "AdditionalExpense1Text";
            this.ptxtAdditionalExpense1Text.Location = new System.Drawing.Point(3, 53);
            this.ptxtAdditionalExpense1Text.MaxLength = 20;
            this.ptxtAdditionalExpense1Text.Name = "ptxtAdditionalExpense1Text";
            this.ptxtAdditionalExpense1Text.Properties.Appearance.Options.UseFont = true;
            this.ptxtAdditionalExpense1Text.Properties.MaxLength = 20;
            this.ptxtAdditionalExpense1Text.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtAdditionalExpense1Text.Size = new System.Drawing.Size(184, 21);
            this.ptxtAdditionalExpense1Text.TabIndex = 1124;
            this.ptxtAdditionalExpense1Text.TypeCode = 0;
            // 
            // lblAdditionalExpense
            // 
            this.lblAdditionalExpense.Location = new System.Drawing.Point(3, 35);
            this.lblAdditionalExpense.Name = "lblAdditionalExpense";
            this.lblAdditionalExpense.Size = new System.Drawing.Size(184, 17);
            this.lblAdditionalExpense.TabIndex = 1136;
            this.lblAdditionalExpense.Text = "Sonderkosten Vertrieb";
            this.lblAdditionalExpense.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrencySym1_10
            // 
            this.lblCurrencySym1_10.Location = new System.Drawing.Point(377, 53);
            this.lblCurrencySym1_10.Name = "lblCurrencySym1_10";
            this.lblCurrencySym1_10.Size = new System.Drawing.Size(40, 17);
            this.lblCurrencySym1_10.TabIndex = 1135;
            this.lblCurrencySym1_10.Text = "EUR";
            this.lblCurrencySym1_10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtAdditionalExpense1
            // 
            this.ptxtAdditionalExpense1.DataField = "AdditionalExpense1";
            this.ptxtAdditionalExpense1.Location = new System.Drawing.Point(315, 53);
            this.ptxtAdditionalExpense1.MaxLength = 0;
            this.ptxtAdditionalExpense1.Name = "ptxtAdditionalExpense1";
            this.ptxtAdditionalExpense1.Properties.Appearance.Options.UseFont = true;
            this.ptxtAdditionalExpense1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtAdditionalExpense1.Size = new System.Drawing.Size(56, 21);
            this.ptxtAdditionalExpense1.TabIndex = 1125;
            this.ptxtAdditionalExpense1.TypeCode = 0;
            this.ptxtAdditionalExpense1.TextChanged += new System.EventHandler(this.Control_TextChanged);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl1.Location = new System.Drawing.Point(4, 4);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(557, 435);
            this.xtraTabControl1.TabIndex = 1000;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.lblDepartment4);
            this.xtraTabPage1.Controls.Add(this.line3);
            this.xtraTabPage1.Controls.Add(this.lblManufacturingCosting2);
            this.xtraTabPage1.Controls.Add(this.lblManufacturingExpensePc);
            this.xtraTabPage1.Controls.Add(this.lblManufacturingCosting);
            this.xtraTabPage1.Controls.Add(this.lblDepartment3);
            this.xtraTabPage1.Controls.Add(this.lblDepartment2);
            this.xtraTabPage1.Controls.Add(this.lblDepartment1);
            this.xtraTabPage1.Controls.Add(this.lblCurrencySym1_13);
            this.xtraTabPage1.Controls.Add(this.ptxtDepartment4CostingPerHour);
            this.xtraTabPage1.Controls.Add(this.lblHours_6);
            this.xtraTabPage1.Controls.Add(this.ptxtDepartment4Hours);
            this.xtraTabPage1.Controls.Add(this.ptxtDepartment4Text);
            this.xtraTabPage1.Controls.Add(this.lbllblManufacturingCosting2Text);
            this.xtraTabPage1.Controls.Add(this.lblPercent_3);
            this.xtraTabPage1.Controls.Add(this.ptxtManufacturingExpensePc);
            this.xtraTabPage1.Controls.Add(this.lblManufacturingExpensePcText);
            this.xtraTabPage1.Controls.Add(this.lblManufacturingCostingText);
            this.xtraTabPage1.Controls.Add(this.lblCurrencySym1_4);
            this.xtraTabPage1.Controls.Add(this.ptxtDepartment3CostingPerHour);
            this.xtraTabPage1.Controls.Add(this.lblHours_3);
            this.xtraTabPage1.Controls.Add(this.ptxtDepartment3Hours);
            this.xtraTabPage1.Controls.Add(this.ptxtDepartment3Text);
            this.xtraTabPage1.Controls.Add(this.lblCurrencySym1_3);
            this.xtraTabPage1.Controls.Add(this.ptxtDepartment2CostingPerHour);
            this.xtraTabPage1.Controls.Add(this.lblHours_2);
            this.xtraTabPage1.Controls.Add(this.ptxtDepartment2Hours);
            this.xtraTabPage1.Controls.Add(this.ptxtDepartment2Text);
            this.xtraTabPage1.Controls.Add(this.lblCurrencySym1_2);
            this.xtraTabPage1.Controls.Add(this.ptxtDepartment1CostingPerHour);
            this.xtraTabPage1.Controls.Add(this.lblHours_1);
            this.xtraTabPage1.Controls.Add(this.ptxtDepartment1Hours);
            this.xtraTabPage1.Controls.Add(this.ptxtDepartment1Text);
            this.xtraTabPage1.Controls.Add(this.lblPurchaseMaterial2);
            this.xtraTabPage1.Controls.Add(this.line2);
            this.xtraTabPage1.Controls.Add(this.lblOverheadExpensePc);
            this.xtraTabPage1.Controls.Add(this.line1);
            this.xtraTabPage1.Controls.Add(this.lblPurchaseMaterial);
            this.xtraTabPage1.Controls.Add(this.lblAdditionalMaterialPc);
            this.xtraTabPage1.Controls.Add(this.lblAdditionalMaterial);
            this.xtraTabPage1.Controls.Add(this.lblSum);
            this.xtraTabPage1.Controls.Add(this.lbllblPurchaseMaterial2Text);
            this.xtraTabPage1.Controls.Add(this.lblPercent_2);
            this.xtraTabPage1.Controls.Add(this.ptxtOverheadExpensePc);
            this.xtraTabPage1.Controls.Add(this.lblOverheadExpensePcText);
            this.xtraTabPage1.Controls.Add(this.lblPurchaseMaterialText);
            this.xtraTabPage1.Controls.Add(this.lblPercent_1);
            this.xtraTabPage1.Controls.Add(this.ptxtAdditionalMaterialPc);
            this.xtraTabPage1.Controls.Add(this.lblAdditionalMaterialPcText);
            this.xtraTabPage1.Controls.Add(this.lblCurrencySym1_0);
            this.xtraTabPage1.Controls.Add(this.ptxtAdditionalMaterial);
            this.xtraTabPage1.Controls.Add(this.lblAdditionalMaterialText);
            this.xtraTabPage1.Controls.Add(this.lblSumText);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(553, 409);
            this.xtraTabPage1.Text = "Fertigungskosten";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.line5);
            this.xtraTabPage2.Controls.Add(this.lblSalesPriceA);
            this.xtraTabPage2.Controls.Add(this.panel1);
            this.xtraTabPage2.Controls.Add(this.lblProfitPc);
            this.xtraTabPage2.Controls.Add(this.lblMyCost);
            this.xtraTabPage2.Controls.Add(this.lblDistributionPc);
            this.xtraTabPage2.Controls.Add(this.lblAdministrationPc);
            this.xtraTabPage2.Controls.Add(this.line4);
            this.xtraTabPage2.Controls.Add(this.lblTotalCosting2);
            this.xtraTabPage2.Controls.Add(this.lblExtraExpense4);
            this.xtraTabPage2.Controls.Add(this.lblExtraExpense3);
            this.xtraTabPage2.Controls.Add(this.lblExtraExpense2);
            this.xtraTabPage2.Controls.Add(this.lblExtraExpense1);
            this.xtraTabPage2.Controls.Add(this.lblTotalCosting);
            this.xtraTabPage2.Controls.Add(this.lblSalesPriceAText);
            this.xtraTabPage2.Controls.Add(this.lblPercent_6);
            this.xtraTabPage2.Controls.Add(this.ptxtProfitPc);
            this.xtraTabPage2.Controls.Add(this.lblProfitPcText);
            this.xtraTabPage2.Controls.Add(this.lblMyCostText);
            this.xtraTabPage2.Controls.Add(this.lblPercent_5);
            this.xtraTabPage2.Controls.Add(this.ptxtDistributionPc);
            this.xtraTabPage2.Controls.Add(this.lblDistributionPcText);
            this.xtraTabPage2.Controls.Add(this.lblPercent_4);
            this.xtraTabPage2.Controls.Add(this.ptxtAdministrationPc);
            this.xtraTabPage2.Controls.Add(this.lblAdministrationPcText);
            this.xtraTabPage2.Controls.Add(this.lblTotalCostingText2);
            this.xtraTabPage2.Controls.Add(this.lblCurrencySym1_8);
            this.xtraTabPage2.Controls.Add(this.ptxtExtraExpense4);
            this.xtraTabPage2.Controls.Add(this.ptxtExtraExpense4Text);
            this.xtraTabPage2.Controls.Add(this.lblCurrencySym1_7);
            this.xtraTabPage2.Controls.Add(this.ptxtExtraExpense3Hours);
            this.xtraTabPage2.Controls.Add(this.label3);
            this.xtraTabPage2.Controls.Add(this.ptxtExtraExpense3CostingPerHour);
            this.xtraTabPage2.Controls.Add(this.ptxtExtraExpense3Text);
            this.xtraTabPage2.Controls.Add(this.lblCurrencySym1_6);
            this.xtraTabPage2.Controls.Add(this.ptxtExtraExpense2Hours);
            this.xtraTabPage2.Controls.Add(this.lblHours_5);
            this.xtraTabPage2.Controls.Add(this.ptxtExtraExpense2CostingPerHour);
            this.xtraTabPage2.Controls.Add(this.ptxtExtraExpense2Text);
            this.xtraTabPage2.Controls.Add(this.lblCurrencySym1_5);
            this.xtraTabPage2.Controls.Add(this.ptxtExtraExpense1Hours);
            this.xtraTabPage2.Controls.Add(this.lblHours_4);
            this.xtraTabPage2.Controls.Add(this.ptxtExtraExpense1CostingPerHour);
            this.xtraTabPage2.Controls.Add(this.ptxtExtraExpense1Text);
            this.xtraTabPage2.Controls.Add(this.lblExtraExpense);
            this.xtraTabPage2.Controls.Add(this.lblTotalCostingText);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(553, 409);
            this.xtraTabPage2.Text = "Herstellkosten";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.lblSalesPriceInclSurcharge);
            this.xtraTabPage3.Controls.Add(this.line9);
            this.xtraTabPage3.Controls.Add(this.lblSurcharge);
            this.xtraTabPage3.Controls.Add(this.lblSalesPriceA2);
            this.xtraTabPage3.Controls.Add(this.line8);
            this.xtraTabPage3.Controls.Add(this.lblSalesPrice);
            this.xtraTabPage3.Controls.Add(this.lblRebatPc);
            this.xtraTabPage3.Controls.Add(this.line7);
            this.xtraTabPage3.Controls.Add(this.lblSuggestedPrice);
            this.xtraTabPage3.Controls.Add(this.lblDiscountPc);
            this.xtraTabPage3.Controls.Add(this.lblCommissionPc);
            this.xtraTabPage3.Controls.Add(this.line6);
            this.xtraTabPage3.Controls.Add(this.lblSalesPriceB);
            this.xtraTabPage3.Controls.Add(this.lblAdditionalExpense4);
            this.xtraTabPage3.Controls.Add(this.lblAdditionalExpense3);
            this.xtraTabPage3.Controls.Add(this.lblAdditionalExpense2);
            this.xtraTabPage3.Controls.Add(this.lblAdditionalExpense1);
            this.xtraTabPage3.Controls.Add(this.lblSurchargeText);
            this.xtraTabPage3.Controls.Add(this.label2);
            this.xtraTabPage3.Controls.Add(this.lblSalesPriceText);
            this.xtraTabPage3.Controls.Add(this.lblPercent_11);
            this.xtraTabPage3.Controls.Add(this.ptxtRebatPc);
            this.xtraTabPage3.Controls.Add(this.lblRebatPcText);
            this.xtraTabPage3.Controls.Add(this.lblSuggestedPriceText);
            this.xtraTabPage3.Controls.Add(this.lblPercent_10);
            this.xtraTabPage3.Controls.Add(this.ptxtDiscountPc);
            this.xtraTabPage3.Controls.Add(this.lblDiscountPcText);
            this.xtraTabPage3.Controls.Add(this.lblPercent_9);
            this.xtraTabPage3.Controls.Add(this.ptxtCommissionPc);
            this.xtraTabPage3.Controls.Add(this.lblCommissionPcText);
            this.xtraTabPage3.Controls.Add(this.lbllblSalesPriceBText);
            this.xtraTabPage3.Controls.Add(this.ptxtAdditionalExpense4Text);
            this.xtraTabPage3.Controls.Add(this.lblPercent_8);
            this.xtraTabPage3.Controls.Add(this.ptxtAdditionalExpense4Pc);
            this.xtraTabPage3.Controls.Add(this.ptxtAdditionalExpense3Text);
            this.xtraTabPage3.Controls.Add(this.lblCurrencySym1_12);
            this.xtraTabPage3.Controls.Add(this.ptxtAdditionalExpense3);
            this.xtraTabPage3.Controls.Add(this.ptxtAdditionalExpense2Text);
            this.xtraTabPage3.Controls.Add(this.lblCurrencySym1_11);
            this.xtraTabPage3.Controls.Add(this.ptxtAdditionalExpense2);
            this.xtraTabPage3.Controls.Add(this.ptxtAdditionalExpense1Text);
            this.xtraTabPage3.Controls.Add(this.lblAdditionalExpense);
            this.xtraTabPage3.Controls.Add(this.lblCurrencySym1_10);
            this.xtraTabPage3.Controls.Add(this.ptxtAdditionalExpense1);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(553, 409);
            this.xtraTabPage3.Text = "Sonderkosten";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(469, 443);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Übernehmen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnOk.SuperTip = superToolTip1;
            this.btnOk.TabIndex = 1001;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(515, 443);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Abbrechen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCancel.SuperTip = superToolTip2;
            this.btnCancel.TabIndex = 1002;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmCalc_Sum
            // 
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(564, 487);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.btnOk);
            this.KeyPreview = true;
            this.Name = "frmCalc_Sum";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Kalkulation";
            this.Load += new System.EventHandler(this.frmCalc_Sum_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmCalc_Sum_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment4CostingPerHour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment4Hours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment4Text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtManufacturingExpensePc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment3CostingPerHour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment3Hours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment3Text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment2CostingPerHour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment2Hours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment2Text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment1CostingPerHour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment1Hours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDepartment1Text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtOverheadExpensePc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalMaterialPc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalMaterial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtProfitPc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDistributionPc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdministrationPc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense4Text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense3Hours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense3CostingPerHour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense3Text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense2Hours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense2CostingPerHour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense2Text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense1Hours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense1CostingPerHour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtExtraExpense1Text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRebatPc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDiscountPc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCommissionPc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense4Text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense4Pc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense3Text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense2Text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense1Text.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalExpense1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion
 
		#region "Event Sinks"
		/// <summary>
		/// The form closes only when RecordUpdate succeeds; on failure the error has already been
		/// shown and the form stays open, so the user can correct the input.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if (RecordUpdate())
			{
				this.Close();
			}
		}
 
		/// <summary>
		/// btnCancel also has DialogResult.Cancel set; closing here never touches the data source,
		/// and mbOkClicked stays false.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
			{
			this.Close();
			}


        #endregion
		#region "Special Functions"
		/// <summary>
		/// Validates the input and copies the form values into whichever data source is bound.
		/// Returns true on success and false after showing any exception.
		/// </summary>
		private bool RecordUpdate()
		{
			try
			{
			    // Validation comes first, so if CheckInput throws, no source receives values and
			    // the catch below reports the error.
			    ZallaFen.ScreenHandler.CheckInput(this);
			    // Geschäft besteht schon: Accept-Methode aufrufen
                if (mclsDocs != null)
                {
                    // The same null-check order as in Load and DisplaySums picks the source:
                    // calculation, then article, then assembly header.
                    mclsDocs.AcceptFromForm(this);
                }
                else if(mclsArticles != null)  // #### Version 6.2.2 ####
                {
                    mclsArticles.AcceptFromForm(this);
                }
                else 
                {
                    // Reached when neither of the other sources is set, which holds only for an
                    // instance built with the assembly header constructor.
                    mclsDocsAssemblies.AcceptFromForm(this);
                }
              
                // Form Closing
                mbOkClicked = true;
				// Only this path lets btnOk_Click close the form.
				return true;
			}
			catch (Exception excError)
			{
				// Every failure, whether from validation, the source or a null source, ends up
				// here; the flag stays false and the form stays open.
				mclsAppSettings.ExHandler.ShowException(excError);
				return false;
			}
		}
 
 		/// <summary>
 		/// Recomputes all derived labels from top to bottom. Each result is written with format
 		/// #,##0.00, and later steps read it back from the label text through DataHandler.CDouble,
 		/// so every step uses the two-decimal value shown on screen. The blocks are in dependency
 		/// order; moving one above the labels it reads would compute from stale text.
 		/// </summary>
 		private void DisplaySums()
		{
			try
			{
                // The flat material amount is only echoed into the result column so that the sum
                // below can read it back from a label.
                lblAdditionalMaterial.Text = DataHandler.CDouble(ptxtAdditionalMaterial.Text).ToString("#,##0.00");
                // The percentage adjustment applies to the base sum only, not to the flat amount
                // entered beside it.
                double dblWert = Routines.CalcDiscountSupplement(DataHandler.CDouble(lblSum.Text), DataHandler.CFloat(ptxtAdditionalMaterialPc.Text));
                lblAdditionalMaterialPc.Text = dblWert.ToString("#,##0.00");
                // Material input is the base sum plus the flat amount plus the percentage amount;
                // for example, 1000.00 + 50.00 + 20.00 gives 1070.00.
                dblWert = DataHandler.CDouble(lblSum.Text) + DataHandler.CDouble(ptxtAdditionalMaterial.Text) + DataHandler.CDouble(lblAdditionalMaterialPc.Text);
                lblPurchaseMaterial.Text = dblWert.ToString("#,##0.00");

                // The material overhead percentage applies to the adjusted material input, and the
                // amount is then added to give the material costs.
                dblWert = Routines.CalcDiscountSupplement(DataHandler.CDouble(lblPurchaseMaterial.Text), DataHandler.CFloat(ptxtOverheadExpensePc.Text));
                lblOverheadExpensePc.Text = dblWert.ToString("#,##0.00");
                dblWert = DataHandler.CDouble(lblPurchaseMaterial.Text) + DataHandler.CDouble(lblOverheadExpensePc.Text);
                lblPurchaseMaterial2.Text = dblWert.ToString("#,##0.00");

                // Each department line is hours times hourly rate, read with CFloat; for example,
                // 2.5 hours at 40 gives 100.00, and an empty pair gives the product of whatever
                // CFloat returns for empty text.
                dblWert = DataHandler.CFloat(ptxtDepartment1Hours.Text) * DataHandler.CFloat(ptxtDepartment1CostingPerHour.Text);
                lblDepartment1.Text = dblWert.ToString("#,##0.00");
                dblWert = DataHandler.CFloat(ptxtDepartment2Hours.Text) * DataHandler.CFloat(ptxtDepartment2CostingPerHour.Text);
                lblDepartment2.Text = dblWert.ToString("#,##0.00");
                dblWert = DataHandler.CFloat(ptxtDepartment3Hours.Text) * DataHandler.CFloat(ptxtDepartment3CostingPerHour.Text);
                lblDepartment3.Text = dblWert.ToString("#,##0.00");
                dblWert = DataHandler.CFloat(ptxtDepartment4Hours.Text) * DataHandler.CFloat(ptxtDepartment4CostingPerHour.Text);
                lblDepartment4.Text = dblWert.ToString("#,##0.00");

                // The manufacturing base is the sum of the four department labels, read back as
                // their rounded text.
                dblWert = DataHandler.CDouble(lblDepartment1.Text) + DataHandler.CDouble(lblDepartment2.Text) + DataHandler.CDouble(lblDepartment3.Text) + DataHandler.CDouble(lblDepartment4.Text);
                lblManufacturingCosting.Text = dblWert.ToString("#,##0.00");

                // The manufacturing overhead percentage applies to that sum, and the amount is
                // added to give the manufacturing costs.
                dblWert = Routines.CalcDiscountSupplement(DataHandler.CDouble(lblManufacturingCosting.Text), DataHandler.CFloat(ptxtManufacturingExpensePc.Text));
                lblManufacturingExpensePc.Text = dblWert.ToString("#,##0.00");
                dblWert = DataHandler.CDouble(lblManufacturingCosting.Text) + DataHandler.CDouble(lblManufacturingExpensePc.Text);
                lblManufacturingCosting2.Text = dblWert.ToString("#,##0.00");

                // Preliminary production cost is material costs plus manufacturing costs; it opens
                // the second tab.
                dblWert = DataHandler.CDouble(lblPurchaseMaterial2.Text) + DataHandler.CDouble(lblManufacturingCosting2.Text);
                lblTotalCosting.Text = dblWert.ToString("#,##0.00");

                // Extra expenses one to three are products of two editors like the department
                // lines; the fourth is a flat amount echoed as it is.
                dblWert = DataHandler.CFloat(ptxtExtraExpense1Hours.Text) * DataHandler.CFloat(ptxtExtraExpense1CostingPerHour.Text);
                lblExtraExpense1.Text = dblWert.ToString("#,##0.00");
                dblWert = DataHandler.CFloat(ptxtExtraExpense2Hours.Text) * DataHandler.CFloat(ptxtExtraExpense2CostingPerHour.Text);
                lblExtraExpense2.Text = dblWert.ToString("#,##0.00");
                dblWert = DataHandler.CFloat(ptxtExtraExpense3Hours.Text) * DataHandler.CFloat(ptxtExtraExpense3CostingPerHour.Text);
                lblExtraExpense3.Text = dblWert.ToString("#,##0.00");
                lblExtraExpense4.Text = DataHandler.CDouble(ptxtExtraExpense4.Text).ToString("#,##0.00");

                // Production cost is the preliminary production cost plus all four extra expense
                // labels.
                dblWert = DataHandler.CDouble(lblTotalCosting.Text)  + DataHandler.CDouble(lblExtraExpense1.Text) + DataHandler.CDouble(lblExtraExpense2.Text) + DataHandler.CDouble(lblExtraExpense3.Text) + DataHandler.CDouble(lblExtraExpense4.Text);
                lblTotalCosting2.Text = dblWert.ToString("#,##0.00");

                // Administration and distribution are both computed on the production cost, so
                // neither percentage includes the other.
                dblWert = Routines.CalcDiscountSupplement(DataHandler.CDouble(lblTotalCosting2.Text), DataHandler.CFloat(ptxtAdministrationPc.Text));
                lblAdministrationPc.Text = dblWert.ToString("#,##0.00");
                dblWert = Routines.CalcDiscountSupplement(DataHandler.CDouble(lblTotalCosting2.Text), DataHandler.CFloat(ptxtDistributionPc.Text));
                lblDistributionPc.Text = dblWert.ToString("#,##0.00");
                dblWert = DataHandler.CDouble(lblTotalCosting2.Text) + DataHandler.CDouble(lblAdministrationPc.Text) + DataHandler.CDouble(lblDistributionPc.Text);
                // Own cost is production cost plus both overhead amounts; profit is then applied
                // to own cost.
                lblMyCost.Text = dblWert.ToString("#,##0.00");
                dblWert = Routines.CalcDiscountSupplement(DataHandler.CDouble(lblMyCost.Text), DataHandler.CFloat(ptxtProfitPc.Text));
                lblProfitPc.Text = dblWert.ToString("#,##0.00");
                dblWert = DataHandler.CDouble(lblMyCost.Text) + DataHandler.CDouble(lblProfitPc.Text);
                lblSalesPriceA.Text = dblWert.ToString("#,##0.00");
                if(mclsDocs != null) {  // #### Version 6.2.2 ####
                    mclsDocs.SumPurchase(true);
                }
                else if (mclsArticles != null)
                {
                    mclsArticles.PurchasePriceIncludingAssemblies(true);
                }
                else
                {
                    DataHandler.CDouble(mclsDocsAssemblies.PurchasePrice);
                }
                // Nothing in the branch above assigns dblWert, so it still holds the preliminary
                // offer price, which is copied here onto the third tab.
                lblSalesPriceA2.Text = dblWert.ToString("#,##0.00");

                // Sales costs one to three are flat amounts; the fourth is a percentage of the
                // copied offer price.
                lblAdditionalExpense1.Text = DataHandler.CDouble(ptxtAdditionalExpense1.Text).ToString("#,##0.00");
                lblAdditionalExpense2.Text = DataHandler.CDouble(ptxtAdditionalExpense2.Text).ToString("#,##0.00");
                lblAdditionalExpense3.Text = DataHandler.CDouble(ptxtAdditionalExpense3.Text).ToString("#,##0.00");
                dblWert = Routines.CalcDiscountSupplement(DataHandler.CDouble(lblSalesPriceA2.Text), DataHandler.CFloat(ptxtAdditionalExpense4Pc.Text));
                lblAdditionalExpense4.Text = dblWert.ToString("#,##0.00");
                dblWert = DataHandler.CDouble(lblSalesPriceA2.Text) + DataHandler.CDouble(lblAdditionalExpense1.Text) + DataHandler.CDouble(lblAdditionalExpense2.Text) + DataHandler.CDouble(lblAdditionalExpense3.Text) + DataHandler.CDouble(lblAdditionalExpense4.Text);
                lblSalesPriceB.Text = dblWert.ToString("#,##0.00");

                // The discount is computed on the gross price: pc × B / (100 − pc). With B = 90.00
                // and pc = 10 this gives 10 × 90 / 90 = 10.00, so the suggested price becomes
                // 100.00, and 10 % of that is again 10.00.
                dblWert = DataHandler.CDouble(ptxtDiscountPc.Text) * (DataHandler.CDouble(lblSalesPriceB.Text) / (100 - DataHandler.CDouble(ptxtDiscountPc.Text)));
                lblDiscountPc.Text = dblWert.ToString("#,##0.00");
                // Commission uses the same formula on the same lblSalesPriceB, not on the price
                // that already includes the discount.
                dblWert = DataHandler.CDouble(ptxtCommissionPc.Text) * (DataHandler.CDouble(lblSalesPriceB.Text) / (100 - DataHandler.CDouble(ptxtCommissionPc.Text)));
                lblCommissionPc.Text = dblWert.ToString("#,##0.00");
                // The suggested price is the preliminary offer price II plus both amounts computed
                // on the gross price.
                dblWert = DataHandler.CDouble(lblSalesPriceB.Text) + DataHandler.CDouble(lblDiscountPc.Text) + DataHandler.CDouble(lblCommissionPc.Text);
                lblSuggestedPrice.Text = dblWert.ToString("#,##0.00");

                // The rebate applies the same gross-price formula to the suggested price.
                dblWert = DataHandler.CDouble(ptxtRebatPc.Text) * (DataHandler.CDouble(lblSuggestedPrice.Text) / (100 - DataHandler.CDouble(ptxtRebatPc.Text)));
                lblRebatPc.Text = dblWert.ToString("#,##0.00");
                dblWert = DataHandler.CDouble(lblSuggestedPrice.Text) + DataHandler.CDouble(lblRebatPc.Text);
                lblSalesPrice.Text = dblWert.ToString("#,##0.00");

                // The surcharge comes from the bound source rather than from an editor, so typing
                // in the form does not change it.
                if (mclsDocs != null)
                {
                    lblSurcharge.Text = ZallaFen.DataHandler.CDouble(mclsDocs.SumSurcharge).ToString("#,##0.00");
                }
                else if (mclsArticles != null)
                {
                    lblSurcharge.Text = ZallaFen.DataHandler.CDouble(mclsArticles.SurchargeIncludingAssemblies).ToString("#,##0.00");
                }
                else
                {
                    lblSurcharge.Text = mclsDocsAssemblies.Surcharge.ToString();
                }
                // Final figure: sales price plus surcharge.
                dblWert = DataHandler.CDouble(lblSalesPrice.Text) + DataHandler.CDouble(lblSurcharge.Text);
                lblSalesPriceInclSurcharge.Text = dblWert.ToString("#,##0.00");
            }
            catch (Exception excError)
			{
				// An exception stops the chain where it happens; labels below that step keep their
				// previous text.
				mclsAppSettings.ExHandler.ShowException(excError);
			}
        }
        #endregion

        /// <summary>
        /// Fills the editors from the bound source, sets the edit mode, sets the base sum and
        /// computes all labels once.
        /// </summary>
        private void frmCalc_Sum_Load(object sender, System.EventArgs e)
        {
            // ***************************************************************;
            // *********** Form_Load;
            // *********** Initialisierungen beim Laden des Formulars: ***********;
            // * 1. Allgemeine Form-Setup,;
            // * 2. Datenbindung der Textboxen;
            // * 3. Anzeigen des Datensatzes;
            // ***************************************************************;
            try
            {
                // Stays 0 unless a branch below assigns it, so lblSum then shows 0.00.
                double dblWert = 0;
                if (mclsDocs != null)
                {
                    // If the record is not updateable, the whole form becomes read-only and OK is
                    // hidden; otherwise the source prepares the form for editing.
                    if (mclsDocs.IsUpdateable)
                    {
                        mclsDocs.SetupForm(this);
                    }
                    else
                    {
                        ScreenHandler.SetEditMode(this, false);
                        btnOk.Visible = false;
                    }
                    // DisplayAtForm sets editor text while those editors do not have focus, so
                    // Control_TextChanged does not recompute; DisplaySums is therefore called
                    // explicitly further down.
                    mclsDocs.DisplayAtForm(this);
                    dblWert =  mclsDocs.SumPurchase(true);
                }
                else if (mclsArticles != null)
                {
                    if (mclsArticles.IsUpdateable)
                    {
                        mclsArticles.SetupForm(this);
                    }
                    else
                    {
                        ScreenHandler.SetEditMode(this, false);
                        btnOk.Visible = false;
                    }
                    mclsArticles.DisplayAtForm(this);
                    // For articles the base sum is taken only when HasAssembly is true; otherwise
                    // it stays 0.
                    if (ZallaFen.DataHandler.CBoolean(mclsArticles.HasAssembly))
                    {
                        dblWert = mclsArticles.PurchasePriceIncludingAssemblies(true);
                    }
                }
                else
                {
                    if (mclsDocsAssemblies.IsUpdateable)
                    {
                        mclsDocsAssemblies.SetupForm(this);
                    }
                    else
                    {
                        ScreenHandler.SetEditMode(this, false);
                        btnOk.Visible = false;
                    }
                    mclsDocsAssemblies.DisplayAtForm(this);
                    dblWert = mclsDocsAssemblies.PurchasePriceIncludingAssemblies(true);
                }
                // lblSum must be set before DisplaySums, because the material chain starts by
                // reading it.
                lblSum.Text = dblWert.ToString("#,##0.00");
                DisplaySums();
                // Runs after all labels are filled, passing true along with the form.
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception excError)
            {
                mclsAppSettings.ExHandler.ShowException(excError);
            }
        }

        /// <summary>
        /// F1 opens the calculation help page; setting Handled stops the request from being passed
        /// on to parent handlers.
        /// </summary>
        private void frmCalc_Sum_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "kalkulation2.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Shared TextChanged handler for every numeric editor on the three tabs; the text boxes
        /// for the cost descriptions are not wired to it.
        /// </summary>
        private void Control_TextChanged(object sender, System.EventArgs e)
        {
            // Recomputes only for changes made in the editor that has focus, so text set by code,
            // such as DisplayAtForm during Load, does not start DisplaySums once per field.
            if ((sender as Control).Focused)
            {
                DisplaySums();
            }
        }
    }
}
