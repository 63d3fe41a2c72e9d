/*
 * Shows and recalculates a cost and price calculation for one merchandise document in a DevExpress
 * form. ReadAndDisplayRecord loads the document's Calculation record, calls RecordAdd when Read2
 * returns false, and lets the record fill the form's controls. DisplayAmounts derives material,
 * labour and external costs from the cost input fields and writes a net cost total. DisplayPrices
 * reads that total back from its text box, works out three parallel price variants with their
 * margin values, and then calls DisplayChart to plot them. Every intermediate result passes
 * through a control's Text property, so each stage must run after the stage that fills its inputs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Utils;
using DevExpress.Data;
using ZallaFen;
using ZallaFen.Base;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;

namespace ZenlaVik {
	public partial class frmOrderDetailsCouldbe : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Supplies form setup in the constructor and the ExHandler used for every exception
		/// message and for the save-changes dialog in CancelEdit.
		/// </summary>
		private AppSettings mclsAppSettings;
        /// <summary>
        /// Source of the Calculation record that ReadAndDisplayRecord reads and RecordDisplay
        /// writes onto this form.
        /// </summary>
        private ZenlaVik.Tables.DocsMerchandise mclsDocs;

		private DataTable mdtblPos;

		// public vars
		public bool mbOkClicked;

		// private vars
		private bool mbModified;
		private bool mbfrmLoaded;

		/// <summary>
		/// Designer-created controls follow. The calculation methods below use the SD text boxes
		/// and calc edits as both input and output, reading them with DataHandler.CDouble and
		/// writing them with the "#,##0.00" format.
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.PanelControl fraReCalculation;
		private System.Windows.Forms.Label lblSumCaption;
		/// <summary>
		/// Base sum for the three price variants, read by both DisplayPrices and DisplayChart as
		/// the amount that each overall percentage is applied to.
		/// </summary>
		private SDTextBox sdtxtSum;
		private DevExpress.Utils.ToolTipController toolTip1;
		/// <summary>
		/// Purchase price of material: the first input of DisplayAmounts, added to the surcharge
		/// net to give the material price.
		/// </summary>
		private ZallaFen.Controls.IO.SDTextBox sdMaterialPurchase;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private ZallaFen.Controls.IO.SDTextBox sdSurchargeText;
		private ZallaFen.Controls.IO.SDCalcEdit sdSurchargePrice;
		private System.Windows.Forms.Label lblCurrencySym1_0;
		private ZallaFen.Controls.IO.SDTextBox sdSurchargePriceNet;
		private ZallaFen.Controls.IO.SDTextBox sdSurchargeNet;
		private System.Windows.Forms.Label label7;
		private ZallaFen.Controls.IO.SDCalcEdit sdSurchargePercent;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private ZallaFen.Controls.IO.SDTextBox sdPriceMaterial;
		private ZallaFen.Controls.IO.SDCalcEdit sdHoursQuantity;
		private ZallaFen.Controls.IO.SDTextBox sdHoursSum;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private ZallaFen.Controls.IO.SDCalcEdit sdHoursPrice;
		private ZallaFen.Controls.IO.SDTextBox sdHoursSurchargeSum;
		private System.Windows.Forms.Label label12;
		private ZallaFen.Controls.IO.SDCalcEdit sdHoursSurcharge;
		private ZallaFen.Controls.IO.SDTextBox sdHoursText;
		private System.Windows.Forms.Label label11;
		private ZallaFen.Controls.IO.SDTextBox sdLoanNet;
		private ZallaFen.Controls.IO.SDCalcEdit sdCostingperHour;
		private System.Windows.Forms.Label label14;
		private ZallaFen.Controls.IO.SDTextBox sdHoursComplete;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label lblCurrencySym1_1;
		private ZallaFen.Controls.IO.SDCalcEdit sdCostPurchaseExternal;
		private System.Windows.Forms.Label label15;
		private ZallaFen.Controls.IO.SDTextBox sdExternalSum;
		private System.Windows.Forms.Label lblCurrencySym1_2;
		private ZallaFen.Controls.IO.SDCalcEdit sdExternalSurcharge;
		private ZallaFen.Controls.IO.SDTextBox sdExternalText;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label18;
		private ZallaFen.Controls.IO.SDTextBox sdExternalNet;
		private ZallaFen.Controls.IO.SDTextBox sdCostNetSum;
		private System.Windows.Forms.Label label19;
		private DevExpress.XtraEditors.PanelControl frameDetailDatas;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label25;
		/// <summary>
		/// Sale prices for variants 1 to 3. DisplayChart reads them as the comparison values in
		/// chartControl2 and subtracts the matching new net sums from them.
		/// </summary>
		private ZallaFen.Controls.IO.SDTextBox sdPriceSale1;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label26;
		private ZallaFen.Controls.IO.SDTextBox sdPriceSale2;
		private System.Windows.Forms.Label label27;
		private ZallaFen.Controls.IO.SDTextBox sdPriceSale3;
		/// <summary>
		/// Percentage inputs for the three variants. Each column (suffix 1, 2 or 3) is computed
		/// independently in DisplayPrices and plotted as point "1", "2" or "3" in the charts.
		/// </summary>
		private ZallaFen.Controls.IO.SDCalcEdit sdSurchargeOverall3;
		private ZallaFen.Controls.IO.SDCalcEdit sdSurchargeOverall2;
		private ZallaFen.Controls.IO.SDCalcEdit sdSurchargeOverall1;
		private ZallaFen.Controls.IO.SDCalcEdit sdMaterialOverall3;
		private ZallaFen.Controls.IO.SDCalcEdit sdMaterialOverall2;
		private ZallaFen.Controls.IO.SDCalcEdit sdMaterialOverall1;
		private ZallaFen.Controls.IO.SDCalcEdit sdDiscountOverall3;
		private ZallaFen.Controls.IO.SDCalcEdit sdDiscountOverall2;
		private ZallaFen.Controls.IO.SDCalcEdit sdDiscountOverall1;
		private ZallaFen.Controls.IO.SDTextBox sdSumNetNew3;
		private ZallaFen.Controls.IO.SDTextBox sdSumNetNew2;
		private ZallaFen.Controls.IO.SDTextBox sdSumNetNew1;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private ZallaFen.Controls.IO.SDTextBox sdSumBase3;
		private System.Windows.Forms.Label label30;
		private ZallaFen.Controls.IO.SDTextBox sdSumBase2;
		private System.Windows.Forms.Label label31;
		private ZallaFen.Controls.IO.SDTextBox sdSumBase1;
		private ZallaFen.Controls.IO.SDTextBox sdCostsVariable3;
		private ZallaFen.Controls.IO.SDTextBox sdCostsVariable2;
		private ZallaFen.Controls.IO.SDTextBox sdCostsVariable1;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label33;
		private ZallaFen.Controls.IO.SDTextBox sdDBSum3;
		private ZallaFen.Controls.IO.SDTextBox sdDBSum2;
		private ZallaFen.Controls.IO.SDTextBox sdDBSum1;
		private System.Windows.Forms.Label label36;
		private ZallaFen.Controls.IO.SDTextBox sdHoursCalc3;
		private ZallaFen.Controls.IO.SDTextBox sdHoursCalc2;
		private ZallaFen.Controls.IO.SDTextBox sdHoursCalc1;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label39;
		private ZallaFen.Controls.IO.SDTextBox sdDBperHour3;
		private ZallaFen.Controls.IO.SDTextBox sdDBperHour2;
		private ZallaFen.Controls.IO.SDTextBox sdDBperHour1;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label40;
		private ZallaFen.Controls.IO.SDTextBox sdDBPercent3;
		private ZallaFen.Controls.IO.SDTextBox sdDBPercent2;
		private ZallaFen.Controls.IO.SDTextBox sdDBPercent1;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		private DevExpress.XtraEditors.GroupControl groupControl4;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		/// <summary>
		/// Four charts refilled by DisplayChart. It indexes their series by position, so
		/// chartControl1 needs at least four series, chartControl2 three, chartControl3 two and
		/// chartControl4 one, or the indexer throws inside the try block.
		/// </summary>
		private DevExpress.XtraCharts.ChartControl chartControl1;
		private DevExpress.XtraCharts.ChartControl chartControl2;
		private DevExpress.XtraCharts.ChartControl chartControl3;
		private DevExpress.XtraCharts.ChartControl chartControl4;
        System.ComponentModel.IContainer components;

		#region CONSTRUCTOR
		/// <summary>
		/// Takes the shared settings object and the document whose calculation this form shows and
		/// edits.
		/// </summary>
		public frmOrderDetailsCouldbe(
			AppSettings clsX,
            ZenlaVik.Tables.DocsMerchandise clsDocs
		) {
			// The settings must be stored first, because the next three calls all go through this
			// field.
			this.mclsAppSettings = clsX;

			// Do NOT CHANGE THIS ORDER !!!
			this.mclsAppSettings.SetFormValues(this);
			this.InitializeComponent();
			// SetupForm runs once InitializeComponent has created the controls.
			this.mclsAppSettings.SetupForm(this);

			// mclsDocs is assigned only after setup, so it is still null while SetFormValues and
			// SetupForm run.
			this.mclsDocs = clsDocs;
		}
		#endregion CONSTRUCTOR

		#region Overrides
		/// <summary>
		/// Replaces the DevExpress border painter with the application's own painter, using the
		/// global default font name so the title bar matches the rest of the program.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() {
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}
		#endregion

		/// <summary>
		/// Returns true when the form may close, false when closing should be stopped. The dialog
		/// appears only if OK was not clicked and mbModified is set; in every other case the result
		/// stays true.
		/// </summary>
		private bool CancelEdit() {
			bool bRetValue = true;

			try	{
				// Check whether the user has been switched on
				// an entry.
				if (this.mbOkClicked == false && mbModified == true) {
					// The user has switched to an entry and cancel editing,
					// check whether the user has made changes that should be saved.
					switch (this.mclsAppSettings.ExHandler.DlgSaveChanges())	{
						// user wants to save changes
						case System.Windows.Forms.DialogResult.Yes:
							// If saving fails, editing is not cancelled.
							if (this.RecordUpdate() == true) {
								// Yes: changes are saved through RecordUpdate, and closing
								// continues only if the save reports success.
								bRetValue = true;
							} else {
								bRetValue = false;
							}
							break;

						// user do NOT want to save changes
						case System.Windows.Forms.DialogResult.No:
							// No: the changes are discarded and closing goes ahead.
							bRetValue = true;
							break;

						// user want to cancel everything
						default:
							// Any other dialog result, such as Cancel, keeps the form open.
							bRetValue = false;
							break;
					}
				}
			} catch (System.Exception exc) {
				// After an exception the method returns whatever bRetValue held at that point. If
				// RecordUpdate throws, that is still the initial true, so the close goes ahead.
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}

			return bRetValue;
		}

		/// <summary>
		/// Does the necessary database operations to!
		/// display a record.
		/// </summary>
		/// <returns>Returns true if success, otherwise false. </returns>
		public bool ReadAndDisplayRecord(ExHandler.enuExHandling OnEx) {
			// Read2 always uses Show handling for its own errors, whatever OnEx says. OnEx applies
			// only to exceptions that reach the catch below.
			try {
	            if (!this.mclsDocs.Calculation.Read2(ExHandler.enuExHandling.Show)) {
	                // When no record could be read, RecordAdd runs before the display, so
	                // RecordDisplay then works on whatever state RecordAdd leaves in Calculation.
	                this.RecordAdd();
	            }
	            // The bool returned by RecordDisplay is ignored, so a true result here means only
	            // that no exception escaped.
	            RecordDisplay();
				return true;
			} catch (System.Exception exc) {
				this.mclsAppSettings.ExHandler.HandleException(exc, OnEx);
				return false;
			}
		}

		/// <summary>
		/// Display the values to the appropriate table fields.
		/// </summary>
		private bool RecordDisplay() {
			// Returns false without touching the controls when Calculation has no record, and also
			// when an exception is shown.
			try {
				// 0. Ist ein gültiger Record in der DB?
	            if (this.mclsDocs.Calculation.IsNothing)
					return false;

	            // The record itself writes its values into this form's controls, so the fields
	            // must exist and keep the names that DisplayAtForm expects.
	            this.mclsDocs.Calculation.DisplayAtForm(this);

				return true;
			} catch (System.Exception exc) {
				this.mclsAppSettings.ExHandler.ShowException(exc);
				return false;
			}
		}

		/// <summary>
		/// Anzeigen der Beträge im linken Bereich
		/// bzw. einiger Datenfelder
		/// </summary>
		private void DisplayAmounts() {
			// Every stage here reads and writes control text. A value written in one step and read
			// back in a later one has already been rounded to two decimals by the "#,##0.00"
			// format.
			try	{
				double dlbSurchargeNet = 0;
				double dlbMaterialPriceSum = 0;
				double dlbHoursSum = 0;
				double dlbHoursSourchargeSum = 0;
				double dlbExternalNet = 0;
				double dlbExternalSum = 0;
				double dlbLoanNet = 0;
				double dlbMaterialPurchase = 0;
				double dlbSum = 0;

				// Worked example for the whole method: purchase 100, surcharge price 50, surcharge
				// percent 10, hours 2 at 30, hours surcharge 5, costing per hour 40, external 200
				// plus 20.
				dlbMaterialPurchase = DataHandler.CDouble(this.sdMaterialPurchase.Text);
				// The surcharge price is copied into the net field and then read back from that
				// field, so the next step uses the formatted text as CDouble parses it.
				this.sdSurchargePriceNet.Text = DataHandler.CDouble(this.sdSurchargePrice.Text).ToString("#,##0.00");
				// Percentage part of the surcharge: 10 * 50 / 100 = 5.
				dlbSurchargeNet = ((DataHandler.CDouble(this.sdSurchargePercent.Text) * DataHandler.CDouble(this.sdSurchargePriceNet.Text)) / 100);
				// The base price is added back, giving 5 + 50 = 55 as the surcharge net.
				dlbSurchargeNet = dlbSurchargeNet + DataHandler.CDouble(this.sdSurchargePriceNet.Text);
				this.sdSurchargeNet.Text = dlbSurchargeNet.ToString("#,##0.00");
				// Material price is the purchase price plus the surcharge net: 100 + 55 = 155.
				dlbMaterialPriceSum = dlbMaterialPurchase + dlbSurchargeNet;
				this.sdPriceMaterial.Text = dlbMaterialPriceSum.ToString("#,##0.00");

				// Hours total is quantity times price: 2 * 30 = 60.
				dlbHoursSum = DataHandler.CDouble(this.sdHoursQuantity.Text) * DataHandler.CDouble(this.sdHoursPrice.Text);
				this.sdHoursSum.Text = dlbHoursSum.ToString("#,##0.00");
				// The hours surcharge is added as an absolute amount, not as a percentage: 5 + 60
				// = 65. The same 65 goes into sdHoursSurchargeSum and sdHoursComplete.
				dlbHoursSourchargeSum = DataHandler.CDouble(this.sdHoursSurcharge.Text) + dlbHoursSum;
				this.sdHoursSurchargeSum.Text = dlbHoursSourchargeSum.ToString("#,##0.00");
				this.sdHoursComplete.Text = dlbHoursSourchargeSum.ToString("#,##0.00");
				// Labour cost multiplies the surcharged hours total by the costing rate: 65 * 40 =
				// 2600.
				dlbLoanNet = dlbHoursSourchargeSum * DataHandler.CDouble(this.sdCostingperHour.Text);
				this.sdLoanNet.Text = dlbLoanNet.ToString("#,##0.00");

				// External cost is purchase plus surcharge, both absolute: 200 + 20 = 220. Both
				// sdExternalSum and sdExternalNet show this same value.
				dlbExternalSum = DataHandler.CDouble(this.sdCostPurchaseExternal.Text) + DataHandler.CDouble(this.sdExternalSurcharge.Text);
				this.sdExternalSum.Text = dlbExternalSum.ToString("#,##0.00");
				this.sdExternalNet.Text = dlbExternalSum.ToString("#,##0.00");

				// Net cost total is material plus labour plus external: 155 + 2600 + 220 = 2975.
				// DisplayPrices reads this back from sdCostNetSum.
				dlbSum = dlbMaterialPriceSum + dlbLoanNet + dlbExternalSum;

				this.sdCostNetSum.Text = dlbSum.ToString("#,##0.00");
			} catch (System.Exception exc) {
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Computes three price variants side by side. Its inputs come from sdCostNetSum and
		/// sdHoursSurchargeSum as DisplayAmounts last wrote them, so it shows stale costs unless
		/// DisplayAmounts ran first.
		/// </summary>
		private void DisplayPrices() {
			try	{
				double dlbCostNetSum = 0;
				double dlbHoursSourchargeSum = 0;
				double dlbSum = 0;
				double dlbSurchargeOverallPar1 = 0;
				double dlbSurchargeOverallPar2 = 0;
				double dlbSurchargeOverallPar3 = 0;
				double dlbMaterialOverallPar1 = 0;
				double dlbMaterialOverallPar2 = 0;
				double dlbMaterialOverallPar3 = 0;
				double dlbDiscountOverallPar1 = 0;
				double dlbDiscountOverallPar2 = 0;
				double dlbDiscountOverallPar3 = 0;
				double dlbSUM1 = 0;
				double dlbSUM2 = 0;
				double dlbSUM3 = 0;
				double dlbDataBasePF1 = 0;
				double dlbDataBasePF2 = 0;
				double dlbDataBasePF3 = 0;
				double dlbDataBaseSum1 = 0;
				double dlbDataBaseSum2 = 0;
				double dlbDataBaseSum3 = 0;
				double dlbDataBasePerHour1 = 0;
				double dlbDataBasePerHour2 = 0;
				double dlbDataBasePerHour3 = 0;
				double dlbDataBasePercent1 = 0;
				double dlbDataBasePercent2 = 0;
				double dlbDataBasePercent3 = 0;

				// Base sum shared by all three variants. Each overall percentage below is taken of
				// this same amount, not of a running total.
				dlbSum = DataHandler.CDouble(this.sdtxtSum.Text);
				dlbCostNetSum = DataHandler.CDouble(this.sdCostNetSum.Text);
				dlbHoursSourchargeSum = DataHandler.CDouble(this.sdHoursSurchargeSum.Text);

				// Each adjustment is the base sum times its percentage divided by 100, passed
				// through DataHandler.NegateValue before it is added.
				dlbSurchargeOverallPar1 = DataHandler.NegateValue(dlbSum * DataHandler.CDouble(this.sdSurchargeOverall1.Text) / 100);
				dlbSurchargeOverallPar2 = DataHandler.NegateValue(dlbSum * DataHandler.CDouble(this.sdSurchargeOverall2.Text) / 100);
				dlbSurchargeOverallPar3 = DataHandler.NegateValue(dlbSum * DataHandler.CDouble(this.sdSurchargeOverall3.Text) / 100);
				dlbMaterialOverallPar1 = DataHandler.NegateValue(dlbSum * DataHandler.CDouble(this.sdMaterialOverall1.Text) / 100);
				dlbMaterialOverallPar2 = DataHandler.NegateValue(dlbSum * DataHandler.CDouble(this.sdMaterialOverall2.Text) / 100);
				dlbMaterialOverallPar3 = DataHandler.NegateValue(dlbSum * DataHandler.CDouble(this.sdMaterialOverall3.Text) / 100);
				dlbDiscountOverallPar1 = DataHandler.NegateValue(dlbSum * DataHandler.CDouble(this.sdDiscountOverall1.Text) / 100);
				dlbDiscountOverallPar2 = DataHandler.NegateValue(dlbSum * DataHandler.CDouble(this.sdDiscountOverall2.Text) / 100);
				dlbDiscountOverallPar3 = DataHandler.NegateValue(dlbSum * DataHandler.CDouble(this.sdDiscountOverall3.Text) / 100);

				// New net sum of a variant is the base sum plus its three adjustment terms.
				dlbSUM1 = dlbSum + dlbSurchargeOverallPar1 + dlbMaterialOverallPar1 + dlbDiscountOverallPar1;
				dlbSUM2 = dlbSum + dlbSurchargeOverallPar2 + dlbMaterialOverallPar2 + dlbDiscountOverallPar2;
				dlbSUM3 = dlbSum + dlbSurchargeOverallPar3 + dlbMaterialOverallPar3 + dlbDiscountOverallPar3;

				this.sdSumNetNew1.Text = dlbSUM1.ToString("#,##0.00");
				this.sdSumNetNew2.Text = dlbSUM2.ToString("#,##0.00");
				this.sdSumNetNew3.Text = dlbSUM3.ToString("#,##0.00");

				// The same new net sum also fills the base field of each column, which
				// chartControl3 plots as the sale price.
				this.sdSumBase1.Text = dlbSUM1.ToString("#,##0.00");
				this.sdSumBase2.Text = dlbSUM2.ToString("#,##0.00");
				this.sdSumBase3.Text = dlbSUM3.ToString("#,##0.00");

				// All three columns show the same variable costs, namely the net cost total from
				// DisplayAmounts.
				this.sdCostsVariable1.Text = dlbCostNetSum.ToString("#,##0.00");
				this.sdCostsVariable2.Text = dlbCostNetSum.ToString("#,##0.00");
				this.sdCostsVariable3.Text = dlbCostNetSum.ToString("#,##0.00");

				// The DB amount is the new net sum minus costs; with a new net sum of 3500 and
				// costs of 2975, DB = 525.
				dlbDataBaseSum1 = dlbSUM1 - dlbCostNetSum;
				dlbDataBaseSum2 = dlbSUM2 - dlbCostNetSum;
				dlbDataBaseSum3 = dlbSUM3 - dlbCostNetSum;
				this.sdDBSum1.Text = dlbDataBaseSum1.ToString("#,##0.00");
				this.sdDBSum2.Text = dlbDataBaseSum2.ToString("#,##0.00");
				this.sdDBSum3.Text = dlbDataBaseSum3.ToString("#,##0.00");

				this.sdHoursCalc1.Text = dlbHoursSourchargeSum.ToString("#,##0.00");
				this.sdHoursCalc2.Text = dlbHoursSourchargeSum.ToString("#,##0.00");
				this.sdHoursCalc3.Text = dlbHoursSourchargeSum.ToString("#,##0.00");

				// Per-hour value divides DB by the surcharged hours: 525 / 65 ≈ 8.08.
				dlbDataBasePerHour1 = dlbDataBaseSum1 / dlbHoursSourchargeSum;
				dlbDataBasePerHour2 = dlbDataBaseSum2 / dlbHoursSourchargeSum;
				dlbDataBasePerHour3 = dlbDataBaseSum3 / dlbHoursSourchargeSum;

				// Percentage value is 100 divided by the sum per hour, times the DB per hour: 100
				// / (3500 / 65) * 8.077 ≈ 15.00, the same as 100 * 525 / 3500.
				dlbDataBasePF1 = 100 / (dlbSUM1 / dlbHoursSourchargeSum) * dlbDataBasePerHour1;
				dlbDataBasePF2 = 100 / (dlbSUM2 / dlbHoursSourchargeSum) * dlbDataBasePerHour2;
				dlbDataBasePF3 = 100 / (dlbSUM3 / dlbHoursSourchargeSum) * dlbDataBasePerHour3;

				// With zero surcharged hours, the divisions above give Infinity or NaN in double
				// arithmetic rather than throwing. That is why this branch writes fixed texts
				// for the per-hour margin and computes the percentage directly from DB and SUM.
				if (dlbHoursSourchargeSum == 0) {
					// Fehlermeldung verhindern
					this.sdDBperHour1.Text = "?";
					this.sdDBperHour2.Text = "?";
					this.sdDBperHour3.Text = "?";

                    // The same percentage computed without the hours: 100 * 525 / 3500 = 15.00.
                    // Here only the new net sum is the divisor.
                    this.sdDBPercent1.Text = (100 * dlbDataBaseSum1 / dlbSUM1).ToString("#,##0.00");
                    this.sdDBPercent2.Text = (100 * dlbDataBaseSum2 / dlbSUM2).ToString("#,##0.00");
                    this.sdDBPercent3.Text = (100 * dlbDataBaseSum3 / dlbSUM3).ToString("#,##0.00");
				} else {
					// Normal
					this.sdDBperHour1.Text = dlbDataBasePerHour1.ToString("#,##0.00");
					this.sdDBperHour2.Text = dlbDataBasePerHour2.ToString("#,##0.00");
					this.sdDBperHour3.Text = dlbDataBasePerHour3.ToString("#,##0.00");
					this.sdDBPercent1.Text = dlbDataBasePF1.ToString("#,##0.00");
					this.sdDBPercent2.Text = dlbDataBasePF2.ToString("#,##0.00");
					this.sdDBPercent3.Text = dlbDataBasePF3.ToString("#,##0.00");
				}
				// The charts are rebuilt from the text boxes just filled, so this call has to stay
				// at the end of the method.
				this.DisplayChart();
			} catch (System.Exception exc) {
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void DisplayTooltips() {
		}

		/// <summary>
		/// Rebuilds all four charts from values already shown in the text boxes, except for the
		/// chartControl1 adjustment bars, which it recomputes from the base sum and the percentage
		/// fields.
		/// </summary>
		private void DisplayChart() {
			try	{
                double dlbSum = DataHandler.CDouble(this.sdtxtSum.Text);
				double dbl = 0;

				// The charts stay hidden while their series are cleared and refilled. If an
				// exception occurs part way through, the catch shows it and the charts remain
				// hidden, because the Visible = true lines are never reached.
				this.chartControl1.Visible = false;
				this.chartControl2.Visible = false;
				this.chartControl3.Visible = false;
				this.chartControl4.Visible = false;

				// Legend texts are set again on every rebuild, so they overwrite whatever the
				// designer assigned.
				this.chartControl1.Series[0].LegendText = "Verkaufspreis";
				this.chartControl1.Series[1].LegendText = "Skonto";
				this.chartControl1.Series[2].LegendText = "Nachlass Material";
				this.chartControl1.Series[3].LegendText = "Nachlass Gesamt";
				this.chartControl2.Series[2].LegendText = "Differenz";
				this.chartControl2.Series[0].LegendText = "VK vorher";
				this.chartControl2.Series[1].LegendText = "VK nachher";
				this.chartControl3.Series[0].LegendText = "VK Preis";
				this.chartControl3.Series[1].LegendText = "DB gesamt";
				this.chartControl4.Series[0].LegendText = "DB pro Stunde";

				// Old points are removed first; without this, each recalculation would add three
				// more points to every series.
				for (int n = 0; n < this.chartControl1.Series.Count; n++) {
					this.chartControl1.Series[n].Points.Clear();
				}

				for (int n = 0; n < this.chartControl2.Series.Count; n++) {
					this.chartControl2.Series[n].Points.Clear();
				}

				for (int n = 0; n < this.chartControl3.Series.Count; n++) {
					this.chartControl3.Series[n].Points.Clear();
				}

				// Only the first series of chartControl4 is cleared and filled.
				this.chartControl4.Series[0].Points.Clear();

				// Series 0 of chartControl1 takes the new net sums; the arguments "1" to "3" line
				// the variants up with the text box columns.
				DevExpress.XtraCharts.SeriesPoint b1 = new DevExpress.XtraCharts.SeriesPoint("1", DataHandler.CDouble(this.sdSumNetNew1.Text));
				this.chartControl1.Series[0].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("2", DataHandler.CDouble(this.sdSumNetNew2.Text));
				this.chartControl1.Series[0].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("3", DataHandler.CDouble(this.sdSumNetNew3.Text));
				this.chartControl1.Series[0].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				// Series 1 is filled from the discount percentages: base sum times percent / 100,
				// plotted as computed without NegateValue. With a base of 3500 and 2 percent, the
				// bar is 70.
				dbl = dlbSum * DataHandler.CDouble(this.sdDiscountOverall1.Text) / 100;
				b1 = new DevExpress.XtraCharts.SeriesPoint("1", dbl);
				this.chartControl1.Series[1].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				dbl = dlbSum * DataHandler.CDouble(this.sdDiscountOverall2.Text) / 100;
				b1 = new DevExpress.XtraCharts.SeriesPoint("2", dbl);
				this.chartControl1.Series[1].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				dbl = dlbSum * DataHandler.CDouble(this.sdDiscountOverall3.Text) / 100;
				b1 = new DevExpress.XtraCharts.SeriesPoint("3", dbl);
				this.chartControl1.Series[1].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				// Series 2 is filled from the material percentages, computed the same way.
				dbl = dlbSum * DataHandler.CDouble(this.sdMaterialOverall1.Text) / 100;
				b1 = new DevExpress.XtraCharts.SeriesPoint("1", dbl);
				this.chartControl1.Series[2].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				dbl = dlbSum * DataHandler.CDouble(this.sdMaterialOverall2.Text) / 100;
				b1 = new DevExpress.XtraCharts.SeriesPoint("2", dbl);
				this.chartControl1.Series[2].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				dbl = dlbSum * DataHandler.CDouble(this.sdMaterialOverall3.Text) / 100;
				b1 = new DevExpress.XtraCharts.SeriesPoint("3", dbl);
				this.chartControl1.Series[2].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				// Series 3 is filled from the surcharge percentages, computed the same way.
				dbl = dlbSum * DataHandler.CDouble(this.sdSurchargeOverall1.Text) / 100;
				b1 = new DevExpress.XtraCharts.SeriesPoint("1", dbl);
				this.chartControl1.Series[3].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				dbl = dlbSum * DataHandler.CDouble(this.sdSurchargeOverall2.Text) / 100;
				b1 = new DevExpress.XtraCharts.SeriesPoint("2", dbl);
				this.chartControl1.Series[3].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				dbl = dlbSum * DataHandler.CDouble(this.sdSurchargeOverall3.Text) / 100;
				b1 = new DevExpress.XtraCharts.SeriesPoint("3", dbl);
				this.chartControl1.Series[3].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				// In chartControl2, series 1 holds the new net sums and series 0 the sale prices
				// from sdPriceSale1 to 3.
				b1 = new DevExpress.XtraCharts.SeriesPoint("1", DataHandler.CDouble(this.sdSumNetNew1.Text));
				this.chartControl2.Series[1].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("2", DataHandler.CDouble(this.sdSumNetNew2.Text));
				this.chartControl2.Series[1].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("3", DataHandler.CDouble(this.sdSumNetNew3.Text));
				this.chartControl2.Series[1].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("1", DataHandler.CDouble(this.sdPriceSale1.Text));
				this.chartControl2.Series[0].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("2", DataHandler.CDouble(this.sdPriceSale2.Text));
				this.chartControl2.Series[0].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("3", DataHandler.CDouble(this.sdPriceSale3.Text));
				this.chartControl2.Series[0].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				// Series 2 is sale price minus new net sum; a sale price of 3600 against a new net
				// sum of 3500 plots 100.
				b1 = new DevExpress.XtraCharts.SeriesPoint("1", DataHandler.CDouble(this.sdPriceSale1.Text) - DataHandler.CDouble(this.sdSumNetNew1.Text));
				this.chartControl2.Series[2].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("2", DataHandler.CDouble(this.sdPriceSale2.Text) - DataHandler.CDouble(this.sdSumNetNew2.Text));
				this.chartControl2.Series[2].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("3", DataHandler.CDouble(this.sdPriceSale3.Text) - DataHandler.CDouble(this.sdSumNetNew3.Text));
				this.chartControl2.Series[2].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				// chartControl3 sets each variant's base sum against its DB amount.
				b1 = new DevExpress.XtraCharts.SeriesPoint("1", DataHandler.CDouble(this.sdSumBase1.Text));
				this.chartControl3.Series[0].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("2", DataHandler.CDouble(this.sdSumBase2.Text));
				this.chartControl3.Series[0].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("3", DataHandler.CDouble(this.sdSumBase3.Text));
				this.chartControl3.Series[0].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("1", DataHandler.CDouble(this.sdDBSum1.Text));
				this.chartControl3.Series[1].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("2", DataHandler.CDouble(this.sdDBSum2.Text));
				this.chartControl3.Series[1].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("3", DataHandler.CDouble(this.sdDBSum3.Text));
				this.chartControl3.Series[1].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				// chartControl4 reads the per-hour text back. When the hours were zero, that text
				// is "?", so the plotted value is whatever CDouble returns for it.
				b1 = new DevExpress.XtraCharts.SeriesPoint("1", DataHandler.CDouble(this.sdDBperHour1.Text));
				this.chartControl4.Series[0].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("2", DataHandler.CDouble(this.sdDBperHour2.Text));
				this.chartControl4.Series[0].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				b1 = new DevExpress.XtraCharts.SeriesPoint("3", DataHandler.CDouble(this.sdDBperHour3.Text));
				this.chartControl4.Series[0].Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] { b1 });

				// The charts are shown again only after all series have been refilled.
				this.chartControl1.Visible = true;
				this.chartControl2.Visible = true;
				this.chartControl3.Visible = true;
				this.chartControl4.Visible = true;
			} catch (System.Exception exc) {
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
	}
}
