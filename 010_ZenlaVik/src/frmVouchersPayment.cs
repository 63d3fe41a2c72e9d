/*
 * Edits the payment booking of one voucher record that is handed to the constructor. Load copies
 * the stored payment fields into the editors, sets dblBaseCalculationValue and either prefills the
 * full gross amount or works out the deduction percentages from the stored amounts. Retention,
 * general deduction and discount are chained: retention is taken from the base, general from the
 * base less retention, and discount from the base less both. The payment is the gross amount less
 * all three. OK writes the values back, may clear the booking or duplicate the record for a
 * remaining amount, and sets the two public flags for the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZenlaVik
{
    /// <summary>
    /// Ein Windowsform zur Verwaltung eines einzelnen Zahlungsbuchung einer Forderung
    /// </summary>
    public class frmVouchersPayment : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set true once OK has written the voucher through Update, either by booking or by
        /// clearing the payment. It is public so the code that opens the form can read it.
        /// </summary>
        public bool mbRecordUpdated;
        /// <summary>
        /// Set true only when OK also stored a duplicate record for the remaining amount.
        /// </summary>
        public bool mbVoucherGenerated;
        /// <summary>
        /// Voucher record whose current values Load reads and OK writes back; it is assigned in the
        /// constructor, so it exists before Load runs.
        /// </summary>
        private ZenlaVik.Tables.Vouchers mclsVouchers;
        #region private members
        //Die Instanz zur Klasse AppSettings
		private ZenlaVik.AppSettings mclsAppSettings;
        /// <summary>
        /// Base for every percentage deduction. Load sets it to the voucher's GrossAmount or to the
        /// document's SumPosInclVat; it stays 0 until Load runs.
        /// </summary>
        private double dblBaseCalculationValue;
        #endregion
        #region Windows-Designer-Komponenten
        private System.Windows.Forms.Label lblLedgerSheet;
        private ZallaFen.Controls.IO.SDTextBox ptxtLedgerSheet;
        private System.Windows.Forms.Label lblDateOfPaymentment;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtAmountOfPayment;
        private System.Windows.Forms.Label lblAmountOfPayment;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private ZallaFen.Controls.SDDateTimePicker pteDateOfPayment;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDeductionRetention;
        private System.Windows.Forms.Label lblRentention;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtGrossAmount;
        private System.Windows.Forms.Label lblGrossAmount;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDeductionDiscount;
        private System.Windows.Forms.Label lblDiscount;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDeductionGeneral;
        private System.Windows.Forms.Label lblGeneral;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtPaymentRemark;
        private System.Windows.Forms.Label lblRemark;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDeductionRetentionPercent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDeductionGeneralPercent;
        private System.Windows.Forms.Label label3;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDeductionDiscountPercent;
        /// <summary>
        /// Hidden by the designer. Load shows it read-only, holding the base, only when the
        /// document sum setting is on and the document could be read.
        /// </summary>
        private ZallaFen.Controls.IO.SDCalcEdit ptxtDeductionBase;
        private System.Windows.Forms.Label lblDeductionBase;
        /// <summary>
        /// Hidden like ptxtDeductionBase, and shown under the same condition with
        /// SumPayment_PartInvoice_tmp.
        /// </summary>
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPayments;
        private System.Windows.Forms.Label lblPayments;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

		/// <summary>
		/// Konstruktor
		/// </summary>
		public frmVouchersPayment(AppSettings clsX, ZenlaVik.Tables.Vouchers clsVoucher)
		{
			mclsAppSettings = clsX;
            // SetFormValues is called before InitializeComponent, while SetupForm below runs once
            // the controls exist.
            mclsAppSettings.SetFormValues(this);

			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			mclsAppSettings.SetupForm(this);
            // The voucher is only read in Load, so it must be set before the form is shown.
            mclsVouchers = clsVoucher;
		}

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Draws the form border through ZallaFen.XtraFormPainter with the global default font
            // name.
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
		/// Bereinigen der verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Runs on every Dispose call, before the components are released, whatever the value
			// of disposing.
			mclsAppSettings.SetIniFormValues(this);

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Works only from the editors, so amounts the user typed count as they stand. Each
        /// deduction passes through NegateValue before it is added to the gross amount, and the sum
        /// is rounded to 2 places. If NegateValue negates, gross 1000 with 50, 19 and 18.62 gives
        /// 912.38.
        /// </summary>
        private void RecalcAmountOfPayment()
        {
            double dblGrossAmount = ZallaFen.DataHandler.CDouble(ptxtGrossAmount.EditValue);
            double dblDeductionRetention = ZallaFen.DataHandler.NegateValue(ZallaFen.DataHandler.CDouble(ptxtDeductionRetention.EditValue));
            double dblDeductionGeneral = ZallaFen.DataHandler.NegateValue(ZallaFen.DataHandler.CDouble(ptxtDeductionGeneral.EditValue));
            double dblDeductionDiscount = ZallaFen.DataHandler.NegateValue(ZallaFen.DataHandler.CDouble(ptxtDeductionDiscount.EditValue));

            ptxtAmountOfPayment.EditValue = Math.Round(dblGrossAmount + dblDeductionRetention + dblDeductionGeneral + dblDeductionDiscount, 2);
        }

        /// <summary>
        /// Passes false, so the deduction amounts are refreshed from their percentages but the
        /// payment amount is left as it is.
        /// </summary>
        private void RecalcAll()
        {
            RecalcAll(false);
        }

        /// <summary>
        /// Acts only when PaymentDiscountDays is above 0; otherwise the discount editors keep their
        /// values. The deadline is the voucher date plus those days. For a voucher dated the 1st
        /// with 10 days, a payment on the 11th still gets PaymentDiscount and one on the 12th gets
        /// 0.
        /// </summary>
        private void SetPaymentDiscount()
        {
            if (ZallaFen.DataHandler.CInt(mclsVouchers.PaymentDiscountDays) > 0)
            {
                DateTime dteDocumentDate = Convert.ToDateTime(mclsVouchers.DateOfVoucher);
                DateTime dteDocumentDateMaxSkonto = dteDocumentDate.AddDays(ZallaFen.DataHandler.CDouble(mclsVouchers.PaymentDiscountDays));

                // Only the date part of the picked value is compared, so any payment time on the
                // deadline day still qualifies.
                if (pteDateOfPayment.DateTime.Date <= dteDocumentDateMaxSkonto)
                {
                    ptxtDeductionDiscountPercent.EditValue = mclsVouchers.PaymentDiscount;   //Zahlungskonditionen übernehmen
                    // The percent must be set first, because CalculatedDeductionDiscountValue
                    // reads it from the editor.
                    ptxtDeductionDiscount.EditValue = CalculatedDeductionDiscountValue();
                    RecalcAmountOfPayment();
                }
                else
                {
                    ptxtDeductionDiscountPercent.EditValue = 0;   //Kein Skonto
                    ptxtDeductionDiscount.EditValue = 0;
                    RecalcAmountOfPayment();
                }
            }
            
        }

		/// <summary>
		/// Runs in a fixed order: retention, then general, then discount, because each later amount
		/// reads the earlier ones from their editors. A deduction whose percent is 0 keeps its
		/// typed amount. The payment is recalculated only when bSetAmountOfPayment is true.
		/// </summary>
		private void RecalcAll(bool bSetAmountOfPayment)
		{
			if (ZallaFen.DataHandler.CDouble(ptxtDeductionRetentionPercent.EditValue) != 0)
			{
				ptxtDeductionRetention.EditValue = CalculatedDeductionRetentionValue();
			}
			if (ZallaFen.DataHandler.CDouble(ptxtDeductionGeneralPercent.EditValue) != 0)
			{
				ptxtDeductionGeneral.EditValue = CalculatedDeductionGeneralValue();
			}
            if (ZallaFen.DataHandler.CDouble(ptxtDeductionDiscountPercent.EditValue) != 0)
            {
                ptxtDeductionDiscount.EditValue = CalculatedDeductionDiscountValue();
            }
            if (bSetAmountOfPayment)
            {
                RecalcAmountOfPayment();
            }
		}

		/// <summary>
		/// Retention is base × percent / 100, rounded to 2 places; base 1000 at 5 % gives 50.00. On
		/// an exception it is shown and 0 is returned.
		/// </summary>
		private double CalculatedDeductionRetentionValue()
		{
			double dblDeductionRetention = 0;
			try
			{
				double dblDeductionRetentionPercent = ZallaFen.DataHandler.CDouble(ptxtDeductionRetentionPercent.EditValue);
				dblDeductionRetention = Math.Round((dblBaseCalculationValue * dblDeductionRetentionPercent / 100), 2);
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}

			return dblDeductionRetention;
		}

		/// <summary>
		/// Applies the percent to the base plus NegateValue of the current retention amount. With
		/// base 1000, retention 50 and 2 %, that gives 19.00 if NegateValue negates. On an
		/// exception it is shown and 0 is returned.
		/// </summary>
		private double CalculatedDeductionGeneralValue()
		{
			double dblResult = 0;
			try
			{
				double dblDeductionGeneralPercent = ZallaFen.DataHandler.CDouble(ptxtDeductionGeneralPercent.EditValue);
				double dblDeductionRetention = ZallaFen.DataHandler.NegateValue(ptxtDeductionRetention.EditValue);

				dblResult = Math.Round(((dblBaseCalculationValue + dblDeductionRetention) * dblDeductionGeneralPercent / 100), 2);
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}

			return dblResult;
		}
        /// <summary>
        /// Applies the percent to the base after retention and general; continuing the example, 2 %
        /// of 931 gives 18.62. On an exception it is shown and 0 is returned.
        /// </summary>
        private double CalculatedDeductionDiscountValue()
        {
            double dblResult = 0;
            try
            {
                double dblDeductionDiscountPercent = ZallaFen.DataHandler.CDouble(ptxtDeductionDiscountPercent.EditValue);
                double dblDeductionRetention = ZallaFen.DataHandler.NegateValue(ptxtDeductionRetention.EditValue);
                double dblDeductionGeneral = ZallaFen.DataHandler.NegateValue(ptxtDeductionGeneral.EditValue);

                dblResult = Math.Round(((dblBaseCalculationValue + dblDeductionRetention + dblDeductionGeneral) * dblDeductionDiscountPercent / 100), 2);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return dblResult;
        }

#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.lblLedgerSheet = new System.Windows.Forms.Label();
            this.ptxtLedgerSheet = new ZallaFen.Controls.IO.SDTextBox();
            this.lblDateOfPaymentment = new System.Windows.Forms.Label();
            this.ptxtAmountOfPayment = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblAmountOfPayment = new System.Windows.Forms.Label();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.pteDateOfPayment = new ZallaFen.Controls.SDDateTimePicker();
            this.ptxtDeductionRetention = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblRentention = new System.Windows.Forms.Label();
            this.ptxtGrossAmount = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblGrossAmount = new System.Windows.Forms.Label();
            this.ptxtDeductionDiscount = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.ptxtDeductionGeneral = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblGeneral = new System.Windows.Forms.Label();
            this.ptxtPaymentRemark = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.lblRemark = new System.Windows.Forms.Label();
            this.ptxtDeductionRetentionPercent = new ZallaFen.Controls.IO.SDCalcEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ptxtDeductionGeneralPercent = new ZallaFen.Controls.IO.SDCalcEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.ptxtDeductionDiscountPercent = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtDeductionBase = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblDeductionBase = new System.Windows.Forms.Label();
            this.ptxtPayments = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblPayments = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLedgerSheet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAmountOfPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDateOfPayment.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDateOfPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeductionRetention.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtGrossAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeductionDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeductionGeneral.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeductionRetentionPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeductionGeneralPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeductionDiscountPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeductionBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPayments.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLedgerSheet
            // 
            this.lblLedgerSheet.Location = new System.Drawing.Point(7, 8);
            this.lblLedgerSheet.Name = "lblLedgerSheet";
            this.lblLedgerSheet.Size = new System.Drawing.Size(154, 17);
            this.lblLedgerSheet.TabIndex = 0;
            this.lblLedgerSheet.Text = "Kontoauszug";
            // 
            // ptxtLedgerSheet
            // 
            this.ptxtLedgerSheet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtLedgerSheet.DataField = "LedgerSheet";
            this.ptxtLedgerSheet.Location = new System.Drawing.Point(169, 8);
            this.ptxtLedgerSheet.MaxLength = 0;
            this.ptxtLedgerSheet.Name = "ptxtLedgerSheet";
            this.ptxtLedgerSheet.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtLedgerSheet.Size = new System.Drawing.Size(288, 20);
            this.ptxtLedgerSheet.TabIndex = 1;
            this.ptxtLedgerSheet.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.SDSStringDynLen;
            this.ptxtLedgerSheet.UseParentFont = true;
            // 
            // lblDateOfPaymentment
            // 
            this.lblDateOfPaymentment.Location = new System.Drawing.Point(7, 32);
            this.lblDateOfPaymentment.Name = "lblDateOfPaymentment";
            this.lblDateOfPaymentment.Size = new System.Drawing.Size(154, 18);
            this.lblDateOfPaymentment.TabIndex = 2;
            this.lblDateOfPaymentment.Text = "Wertstellung";
            // 
            // ptxtAmountOfPayment
            // 
            this.ptxtAmountOfPayment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtAmountOfPayment.DataField = "AmountOfPayment";
            this.ptxtAmountOfPayment.Location = new System.Drawing.Point(169, 227);
            this.ptxtAmountOfPayment.MaxLength = 0;
            this.ptxtAmountOfPayment.Name = "ptxtAmountOfPayment";
            this.ptxtAmountOfPayment.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtAmountOfPayment.Size = new System.Drawing.Size(288, 20);
            this.ptxtAmountOfPayment.TabIndex = 13;
            this.ptxtAmountOfPayment.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.SDSStringDynLen;
            this.ptxtAmountOfPayment.UseParentFont = true;
            // 
            // lblAmountOfPayment
            // 
            this.lblAmountOfPayment.Location = new System.Drawing.Point(7, 230);
            this.lblAmountOfPayment.Name = "lblAmountOfPayment";
            this.lblAmountOfPayment.Size = new System.Drawing.Size(151, 23);
            this.lblAmountOfPayment.TabIndex = 4;
            this.lblAmountOfPayment.Text = "Zahlungsbetrag";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(421, 378);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(375, 378);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnOk.SuperTip = superToolTip2;
            this.btnOk.TabIndex = 26;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pteDateOfPayment
            // 
            this.pteDateOfPayment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pteDateOfPayment.DataField = "DateOfPayment";
            this.pteDateOfPayment.EditValue = null;
            this.pteDateOfPayment.Location = new System.Drawing.Point(169, 32);
            this.pteDateOfPayment.Modified = true;
            this.pteDateOfPayment.Name = "pteDateOfPayment";
            this.pteDateOfPayment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pteDateOfPayment.Properties.ShowToday = false;
            this.pteDateOfPayment.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.pteDateOfPayment.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
            this.pteDateOfPayment.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
            this.pteDateOfPayment.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.pteDateOfPayment.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
            this.pteDateOfPayment.ReadOnly = false;
            this.pteDateOfPayment.Size = new System.Drawing.Size(288, 20);
            this.pteDateOfPayment.TabIndex = 3;
            this.pteDateOfPayment.UseParentFont = true;
            this.pteDateOfPayment.EditValueChanged += new System.EventHandler(this.pteDateOfPayment_EditValueChanged);
            // 
            // ptxtDeductionRetention
            // 
            this.ptxtDeductionRetention.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDeductionRetention.DataField = "DeductionRetention";
            this.ptxtDeductionRetention.Location = new System.Drawing.Point(245, 146);
            this.ptxtDeductionRetention.MaxLength = 0;
            this.ptxtDeductionRetention.Name = "ptxtDeductionRetention";
            this.ptxtDeductionRetention.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDeductionRetention.Size = new System.Drawing.Size(212, 20);
            this.ptxtDeductionRetention.TabIndex = 7;
            this.ptxtDeductionRetention.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.SDSStringDynLen;
            this.ptxtDeductionRetention.UseParentFont = true;
            this.ptxtDeductionRetention.EditValueChanged += new System.EventHandler(this.ptxtDeductionRetention_EditValueChanged);
            // 
            // lblRentention
            // 
            this.lblRentention.Location = new System.Drawing.Point(7, 149);
            this.lblRentention.Name = "lblRentention";
            this.lblRentention.Size = new System.Drawing.Size(151, 18);
            this.lblRentention.TabIndex = 8;
            this.lblRentention.Text = "abzügl. Rücklass";
            // 
            // ptxtGrossAmount
            // 
            this.ptxtGrossAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtGrossAmount.DataField = "GrossAmount";
            this.ptxtGrossAmount.Location = new System.Drawing.Point(169, 64);
            this.ptxtGrossAmount.MaxLength = 0;
            this.ptxtGrossAmount.Name = "ptxtGrossAmount";
            this.ptxtGrossAmount.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtGrossAmount.Size = new System.Drawing.Size(288, 20);
            this.ptxtGrossAmount.TabIndex = 5;
            this.ptxtGrossAmount.TabStop = false;
            this.ptxtGrossAmount.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.SDSStringDynLen;
            this.ptxtGrossAmount.UseParentFont = true;
            // 
            // lblGrossAmount
            // 
            this.lblGrossAmount.Location = new System.Drawing.Point(7, 67);
            this.lblGrossAmount.Name = "lblGrossAmount";
            this.lblGrossAmount.Size = new System.Drawing.Size(154, 18);
            this.lblGrossAmount.TabIndex = 10;
            this.lblGrossAmount.Text = "Rechnungsbetrag";
            // 
            // ptxtDeductionDiscount
            // 
            this.ptxtDeductionDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDeductionDiscount.DataField = "DeductionDiscount";
            this.ptxtDeductionDiscount.Location = new System.Drawing.Point(245, 200);
            this.ptxtDeductionDiscount.MaxLength = 0;
            this.ptxtDeductionDiscount.Name = "ptxtDeductionDiscount";
            this.ptxtDeductionDiscount.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDeductionDiscount.Size = new System.Drawing.Size(212, 20);
            this.ptxtDeductionDiscount.TabIndex = 11;
            this.ptxtDeductionDiscount.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.SDSStringDynLen;
            this.ptxtDeductionDiscount.UseParentFont = true;
            this.ptxtDeductionDiscount.EditValueChanged += new System.EventHandler(this.ptxtDeductionDiscount_EditValueChanged);
            // 
            // lblDiscount
            // 
            this.lblDiscount.Location = new System.Drawing.Point(7, 203);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(151, 18);
            this.lblDiscount.TabIndex = 12;
            this.lblDiscount.Text = "abzügl. Skonto";
            // 
            // ptxtDeductionGeneral
            // 
            this.ptxtDeductionGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDeductionGeneral.DataField = "DeductionGeneral";
            this.ptxtDeductionGeneral.Location = new System.Drawing.Point(245, 173);
            this.ptxtDeductionGeneral.MaxLength = 0;
            this.ptxtDeductionGeneral.Name = "ptxtDeductionGeneral";
            this.ptxtDeductionGeneral.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDeductionGeneral.Size = new System.Drawing.Size(212, 20);
            this.ptxtDeductionGeneral.TabIndex = 9;
            this.ptxtDeductionGeneral.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.SDSStringDynLen;
            this.ptxtDeductionGeneral.UseParentFont = true;
            this.ptxtDeductionGeneral.EditValueChanged += new System.EventHandler(this.ptxtDeductionGeneral_EditValueChanged);
            // 
            // lblGeneral
            // 
            this.lblGeneral.Location = new System.Drawing.Point(7, 176);
            this.lblGeneral.Name = "lblGeneral";
            this.lblGeneral.Size = new System.Drawing.Size(151, 18);
            this.lblGeneral.TabIndex = 14;
            this.lblGeneral.Text = "abzügl. Allgemein";
            // 
            // ptxtPaymentRemark
            // 
            this.ptxtPaymentRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtPaymentRemark.AutoScrollBar = true;
            this.ptxtPaymentRemark.DataField = "PaymentRemark";
            this.ptxtPaymentRemark.Location = new System.Drawing.Point(7, 286);
            this.ptxtPaymentRemark.MaxLength = 0;
            this.ptxtPaymentRemark.Name = "ptxtPaymentRemark";
            this.ptxtPaymentRemark.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPaymentRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtPaymentRemark.Size = new System.Drawing.Size(450, 79);
            this.ptxtPaymentRemark.TabIndex = 16;
            this.ptxtPaymentRemark.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.SDSStringDynLen;
            this.ptxtPaymentRemark.UseParentFont = true;
            // 
            // lblRemark
            // 
            this.lblRemark.Location = new System.Drawing.Point(7, 259);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(162, 24);
            this.lblRemark.TabIndex = 15;
            this.lblRemark.Text = "Bemerkung";
            this.lblRemark.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtDeductionRetentionPercent
            // 
            this.ptxtDeductionRetentionPercent.DataField = "";
            this.ptxtDeductionRetentionPercent.Location = new System.Drawing.Point(169, 146);
            this.ptxtDeductionRetentionPercent.MaxLength = 0;
            this.ptxtDeductionRetentionPercent.Name = "ptxtDeductionRetentionPercent";
            this.ptxtDeductionRetentionPercent.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDeductionRetentionPercent.Size = new System.Drawing.Size(40, 20);
            this.ptxtDeductionRetentionPercent.TabIndex = 6;
            this.ptxtDeductionRetentionPercent.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.SDSStringDynLen;
            this.ptxtDeductionRetentionPercent.UseParentFont = true;
            this.ptxtDeductionRetentionPercent.EditValueChanged += new System.EventHandler(this.ptxtDeductionRetentionPercent_EditValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(216, 149);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 18);
            this.label1.TabIndex = 29;
            this.label1.Text = "%";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(216, 176);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 18);
            this.label2.TabIndex = 31;
            this.label2.Text = "%";
            // 
            // ptxtDeductionGeneralPercent
            // 
            this.ptxtDeductionGeneralPercent.DataField = "DeductionRetention";
            this.ptxtDeductionGeneralPercent.Location = new System.Drawing.Point(169, 173);
            this.ptxtDeductionGeneralPercent.MaxLength = 0;
            this.ptxtDeductionGeneralPercent.Name = "ptxtDeductionGeneralPercent";
            this.ptxtDeductionGeneralPercent.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDeductionGeneralPercent.Size = new System.Drawing.Size(40, 20);
            this.ptxtDeductionGeneralPercent.TabIndex = 8;
            this.ptxtDeductionGeneralPercent.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.SDSStringDynLen;
            this.ptxtDeductionGeneralPercent.UseParentFont = true;
            this.ptxtDeductionGeneralPercent.EditValueChanged += new System.EventHandler(this.ptxtDeductionGeneralPercent_EditValueChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(216, 203);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 18);
            this.label3.TabIndex = 33;
            this.label3.Text = "%";
            // 
            // ptxtDeductionDiscountPercent
            // 
            this.ptxtDeductionDiscountPercent.DataField = "DeductionRetention";
            this.ptxtDeductionDiscountPercent.Location = new System.Drawing.Point(169, 200);
            this.ptxtDeductionDiscountPercent.MaxLength = 0;
            this.ptxtDeductionDiscountPercent.Name = "ptxtDeductionDiscountPercent";
            this.ptxtDeductionDiscountPercent.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDeductionDiscountPercent.Size = new System.Drawing.Size(40, 20);
            this.ptxtDeductionDiscountPercent.TabIndex = 10;
            this.ptxtDeductionDiscountPercent.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.SDSStringDynLen;
            this.ptxtDeductionDiscountPercent.UseParentFont = true;
            this.ptxtDeductionDiscountPercent.EditValueChanged += new System.EventHandler(this.ptxtDeductionDiscountPercent_EditValueChanged);
            // 
            // ptxtDeductionBase
            // 
            this.ptxtDeductionBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDeductionBase.DataField = "";
            this.ptxtDeductionBase.Location = new System.Drawing.Point(169, 89);
            this.ptxtDeductionBase.MaxLength = 0;
            this.ptxtDeductionBase.Name = "ptxtDeductionBase";
            this.ptxtDeductionBase.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtDeductionBase.Size = new System.Drawing.Size(288, 20);
            this.ptxtDeductionBase.TabIndex = 34;
            this.ptxtDeductionBase.TabStop = false;
            this.ptxtDeductionBase.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.SDSStringDynLen;
            this.ptxtDeductionBase.UseParentFont = true;
            this.ptxtDeductionBase.Visible = false;
            // 
            // lblDeductionBase
            // 
            this.lblDeductionBase.Location = new System.Drawing.Point(7, 92);
            this.lblDeductionBase.Name = "lblDeductionBase";
            this.lblDeductionBase.Size = new System.Drawing.Size(154, 18);
            this.lblDeductionBase.TabIndex = 35;
            this.lblDeductionBase.Text = "Basis Abzug";
            this.lblDeductionBase.Visible = false;
            // 
            // ptxtPayments
            // 
            this.ptxtPayments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtPayments.DataField = "";
            this.ptxtPayments.Location = new System.Drawing.Point(169, 114);
            this.ptxtPayments.MaxLength = 0;
            this.ptxtPayments.Name = "ptxtPayments";
            this.ptxtPayments.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPayments.Size = new System.Drawing.Size(288, 20);
            this.ptxtPayments.TabIndex = 36;
            this.ptxtPayments.TabStop = false;
            this.ptxtPayments.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.SDSStringDynLen;
            this.ptxtPayments.UseParentFont = true;
            this.ptxtPayments.Visible = false;
            // 
            // lblPayments
            // 
            this.lblPayments.Location = new System.Drawing.Point(7, 117);
            this.lblPayments.Name = "lblPayments";
            this.lblPayments.Size = new System.Drawing.Size(154, 19);
            this.lblPayments.TabIndex = 37;
            this.lblPayments.Text = "getätigte Zahlungen";
            this.lblPayments.Visible = false;
            // 
            // frmVouchersPayment
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(468, 423);
            this.Controls.Add(this.lblPayments);
            this.Controls.Add(this.lblDeductionBase);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ptxtPaymentRemark);
            this.Controls.Add(this.lblRemark);
            this.Controls.Add(this.ptxtDeductionGeneral);
            this.Controls.Add(this.lblGeneral);
            this.Controls.Add(this.ptxtDeductionDiscount);
            this.Controls.Add(this.lblDiscount);
            this.Controls.Add(this.lblGrossAmount);
            this.Controls.Add(this.ptxtDeductionRetention);
            this.Controls.Add(this.lblRentention);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblAmountOfPayment);
            this.Controls.Add(this.lblDateOfPaymentment);
            this.Controls.Add(this.lblLedgerSheet);
            this.Controls.Add(this.ptxtPayments);
            this.Controls.Add(this.ptxtDeductionBase);
            this.Controls.Add(this.ptxtDeductionDiscountPercent);
            this.Controls.Add(this.ptxtDeductionGeneralPercent);
            this.Controls.Add(this.ptxtDeductionRetentionPercent);
            this.Controls.Add(this.ptxtGrossAmount);
            this.Controls.Add(this.pteDateOfPayment);
            this.Controls.Add(this.ptxtAmountOfPayment);
            this.Controls.Add(this.ptxtLedgerSheet);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(325, 365);
            this.Name = "frmVouchersPayment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Zahlung buchen";
            this.Load += new System.EventHandler(this.frmVouchersPayment_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmVouchersPayment_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtLedgerSheet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAmountOfPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDateOfPayment.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDateOfPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeductionRetention.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtGrossAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeductionDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeductionGeneral.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeductionRetentionPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeductionGeneralPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeductionDiscountPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDeductionBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPayments.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion


        #region private Funktionen
        /// <summary>
        /// Has two paths. It clears an existing booking when the date is emptied; otherwise it
        /// validates, asks about any remainder, books the payment and may create a remainder
        /// record. The form closes only after a successful save.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // An empty date on a voucher that already has a payment date means the booking is
                // to be cancelled. On Yes every payment field is reset and saved. On any other
                // answer nothing changes and the form stays open, because both branches return.
                if (pteDateOfPayment.Text == "" && !Convert.IsDBNull(mclsVouchers.DateOfPayment))
                {
                    if (mclsAppSettings.Question("QstCancelPayment") == DialogResult.Yes)
                    {
                        // Edit is called before the fields are assigned; the booking path below
                        // assigns without it.
                        mclsVouchers.Edit();
                        mclsVouchers.DateOfPayment = System.TypeCode.DBNull;
                        mclsVouchers.AmountOfPayment = 0;
                        mclsVouchers.DeductionDiscount = 0;
                        mclsVouchers.DeductionGeneral = 0;
                        mclsVouchers.DeductionRetention = 0;
                        mclsVouchers.LedgerSheet = "";
                        mclsVouchers.PaymentRemark = "";
                        mclsVouchers.Update();
                        mbRecordUpdated = true;
                        this.Close();
                    }
                    return;
                }

                // Validates the date text as a date, passing DateOfVoucher, and the amount text as
                // currency, both with CancelProcedure handling.
                ZallaFen.DataHandler.CheckValue(pteDateOfPayment.Text, ZallaFen.DataTypes.enuSDTypeCodes.SDSDate, mclsVouchers.DateOfVoucher, "", ZallaFen.ExHandler.enuExHandling.CancelProcedure);
                ZallaFen.DataHandler.CheckValue(ptxtAmountOfPayment.Text, ZallaFen.DataTypes.enuSDTypeCodes.SDSCurrency, "", "", ZallaFen.ExHandler.enuExHandling.CancelProcedure);
                DateTime dteDocumentDate = Convert.ToDateTime(mclsVouchers.DateOfVoucher);
                // The same deadline as in SetPaymentDiscount. With 0 or empty days it equals the
                // voucher date.
                DateTime dteDocumentDateMaxSkonto = dteDocumentDate.AddDays(ZallaFen.DataHandler.CDouble(mclsVouchers.PaymentDiscountDays));

                double dblGrossAmount;
                // This is the amount the payment is measured against. After the deadline it is the
                // full gross. Within the deadline it is the gross minus the current discount
                // amount when the document sum setting is on, or CalcNetPrice of the gross with
                // PaymentDiscount otherwise.
                if (pteDateOfPayment.DateTime.Date > dteDocumentDateMaxSkonto)
                {
                    dblGrossAmount = ZallaFen.DataHandler.CDouble(mclsVouchers.GrossAmount);
                }
                else
                {
                    if (mclsAppSettings.IniValues.Dunning_UseDocSumNoPartsForCalc)
                    {
                        dblGrossAmount = ZallaFen.DataHandler.CDouble(mclsVouchers.GrossAmount) - CalculatedDeductionDiscountValue();
                    }
                    else
                    {
                        dblGrossAmount = ZallaFen.Routines.CalcNetPrice(ZallaFen.DataHandler.CDouble(mclsVouchers.GrossAmount), ZallaFen.DataHandler.CFloat(mclsVouchers.PaymentDiscount));
                    }
                }

                // A late payment of 900 against a gross of 1000 leaves 100.00. An overpayment
                // gives a negative value, so no question is asked.
                double dblNextPayment = ZallaFen.Routines.RoundCommercial(dblGrossAmount - ZallaFen.DataHandler.CDouble(ptxtAmountOfPayment.Text), 2);

                bool bCreateCredit = false;
                if (ZallaFen.Routines.RoundCommercial(dblNextPayment, 2) > 0)
                {
                    // Cancel aborts without saving, Yes marks a remainder record to be created,
                    // and any other answer books without one.
                    DialogResult res = mclsAppSettings.Question("QstGenerateVoucher", dblNextPayment.ToString("0.00"), "", true);
                    if (res != DialogResult.Cancel)
                    {
                        if (res == DialogResult.Yes)
                            bCreateCredit = true;
                    }
                    else
                        return;
                }

                DialogResult dlg;
                // The question text depends on IsActiveDebt. Only No aborts, so other answers
                // continue to the save.
                if (mclsVouchers.IsActiveDebt)
                    dlg = mclsAppSettings.Question("QstBookingInPayment", false);
                else
                    dlg = mclsAppSettings.Question("QstBookingOutPayment", false);
                if (dlg == DialogResult.No)
                {
                    return;
                }
                mclsVouchers.DateOfPayment = ZallaFen.DateTimeUtilities.AddTimeToDate(ZallaFen.DataHandler.CDate(pteDateOfPayment.Text));
                // Without an IdAdress the typed amount is stored as it is. Otherwise
                // GetNextFreePaymentAmount gets the address and the typed amount and supplies the
                // stored value.
                if(string.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsVouchers.IdAdress)) == true)
                    mclsVouchers.AmountOfPayment = ptxtAmountOfPayment.EditValue;
                else
                    mclsVouchers.AmountOfPayment = mclsVouchers.GetNextFreePaymentAmount(ZallaFen.DataHandler.CString(mclsVouchers.IdAdress), ZallaFen.DataHandler.CDouble(ptxtAmountOfPayment.EditValue));
                mclsVouchers.LedgerSheet = ptxtLedgerSheet.Text;
                // NegateValue is applied on saving just as Load applies it on reading, so stored
                // deductions and shown deductions keep opposite forms.
                mclsVouchers.DeductionDiscount = ZallaFen.DataHandler.NegateValue(ptxtDeductionDiscount.EditValue);
                mclsVouchers.DeductionGeneral = ZallaFen.DataHandler.NegateValue(ptxtDeductionGeneral.EditValue);
                mclsVouchers.DeductionRetention = ZallaFen.DataHandler.NegateValue(ptxtDeductionRetention.EditValue);
                mclsVouchers.PaymentRemark = ptxtPaymentRemark.Text;
                mclsVouchers.Update();
                mbRecordUpdated = true;

                // Only for document types 30, 35 or 59, and only when IdDoc passes an integer
                // check, the matching tblDocs row is marked CompletelyProcessed. It runs on the
                // application connection after the voucher's own Update.
                if ((int)mclsVouchers.IdDocType == 30 ||
                    (int)mclsVouchers.IdDocType == 35 ||
                    (int)mclsVouchers.IdDocType == 59)
                {
                    if (ZallaFen.DataHandler.CheckValue(mclsVouchers.IdDoc, ZallaFen.DataTypes.enuSDTypeCodes.SDSInteger, 1, "", 0))
                    {
                        IDbCommand cmdSQL = mclsAppSettings.Connection.CreateCommand();
                        // The row is matched on doc type, company and doc id. CSqlBool renders
                        // true for the voucher's database type.
                        cmdSQL.CommandText = "UPDATE tblDocs SET CompletelyProcessed=" + ZallaFen.DataHandler.CSqlBool(true, mclsVouchers.mDatabaseType) + " WHERE " +
                        "IdDoctype=" + ZallaFen.DataHandler.CInt(mclsVouchers.IdDocType) + " " +
                        "AND IdCompany=" + ZallaFen.DataHandler.CInt(mclsVouchers.IdCompany) + " " +
                        "AND IdDoc=" + ZallaFen.DataHandler.CInt(mclsVouchers.IdDoc);
                        cmdSQL.ExecuteNonQuery();
                    }
                }

                // Duplicate is followed by new amounts: the gross becomes the remainder, the net
                // is derived from it with VAT1, and the remark becomes "Restbetrag". All payment
                // fields, including PaymentDiscount, are cleared before Update.
                if (bCreateCredit)
                {
                    mclsVouchers.Duplicate();
                    mclsVouchers.GrossAmount = dblNextPayment;
                    mclsVouchers.NetAmount = ZallaFen.Routines.CalcBasePrice(dblNextPayment, Convert.ToSingle(mclsVouchers.VAT1));
                    mclsVouchers.FieldValSet("Remark", "Restbetrag");

                    mclsVouchers.DateOfPayment = System.TypeCode.DBNull;
                    mclsVouchers.AmountOfPayment = 0;
                    mclsVouchers.DeductionDiscount = 0;
                    mclsVouchers.DeductionGeneral = 0;
                    mclsVouchers.DeductionRetention = 0;
                    mclsVouchers.PaymentDiscount = 0;
                    mclsVouchers.LedgerSheet = "";
                    mclsVouchers.PaymentRemark = "";
                    mclsVouchers.Update();
                    mbVoucherGenerated = true;
                }

                // Reached only when every step succeeded. An exception is shown instead and the
                // form stays open.
                this.Close();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void frmVouchersPayment_Load(object sender, System.EventArgs e)
        {
            try
            {
                ptxtLedgerSheet.Text = mclsVouchers.LedgerSheet.ToString();
                ptxtPaymentRemark.Text = mclsVouchers.PaymentRemark.ToString();
                pteDateOfPayment.DateTime = ZallaFen.DataHandler.CDate(mclsVouchers.DateOfPayment);
                // The gross is formatted as currency and converted back, so the editor holds the
                // currency-rounded value; it is then set read-only.
                ptxtGrossAmount.EditValue = ZallaFen.DataHandler.CDouble(ZallaFen.DataHandler.FormatValue(mclsVouchers.GrossAmount, ZallaFen.DataTypes.enuSDTypeCodes.SDSCurrency));
                ZallaFen.ScreenHandler.SetEditMode(ptxtGrossAmount, false);

                // Stored deductions pass through NegateValue for display; OK reverses this when
                // saving.
                ptxtDeductionDiscount.EditValue = ZallaFen.DataHandler.NegateValue(ZallaFen.DataHandler.CDouble(ZallaFen.DataHandler.FormatValue(mclsVouchers.DeductionDiscount, ZallaFen.DataTypes.enuSDTypeCodes.SDSCurrency)));
                ptxtDeductionGeneral.EditValue = ZallaFen.DataHandler.NegateValue(ZallaFen.DataHandler.CDouble(ZallaFen.DataHandler.FormatValue(mclsVouchers.DeductionGeneral, ZallaFen.DataTypes.enuSDTypeCodes.SDSCurrency)));
                ptxtDeductionRetention.EditValue = ZallaFen.DataHandler.NegateValue(ZallaFen.DataHandler.CDouble(ZallaFen.DataHandler.FormatValue(mclsVouchers.DeductionRetention, ZallaFen.DataTypes.enuSDTypeCodes.SDSCurrency)));
                ZallaFen.ScreenHandler.SetCurrencyDisplayFormat(ptxtGrossAmount);
                ZallaFen.ScreenHandler.SetCurrencyDisplayFormat(ptxtAmountOfPayment);
                ZallaFen.ScreenHandler.SetCurrencyDisplayFormat(ptxtDeductionDiscount);
                ZallaFen.ScreenHandler.SetCurrencyDisplayFormat(ptxtDeductionRetention);
                ZallaFen.ScreenHandler.SetCurrencyDisplayFormat(ptxtDeductionGeneral);

                // The gross is the default base, and it stays the base when the setting is off or
                // the document cannot be read.
                dblBaseCalculationValue = ZallaFen.DataHandler.CDouble(mclsVouchers.GrossAmount);
                if (mclsAppSettings.IniValues.Dunning_UseDocSumNoPartsForCalc)
                {
                    // The document is looked up by the voucher's company, doc type and IdDoc. If
                    // Read succeeds, SumPosInclVat replaces the base and the hidden base and
                    // payments editors are shown read-only.
                    var clsDoc = new ZenlaVik.Tables.DocsMerchandise(mclsVouchers.Connection, ZallaFen.DataHandler.CInt(mclsVouchers.IdCompany), ZallaFen.DataHandler.CInt(mclsVouchers.IdDocType), mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    if (clsDoc.Read(ZallaFen.DataHandler.CString(mclsVouchers.IdDoc)))
                    {
                        var clsParam = clsDoc.GetSumCalculation();
                        dblBaseCalculationValue = ZallaFen.DataHandler.CDouble(clsParam.GetValue("SumPosInclVat"));
                        ptxtDeductionBase.EditValue = dblBaseCalculationValue;
                        lblDeductionBase.Visible = true;
                        ptxtDeductionBase.Visible = true;
                        ZallaFen.ScreenHandler.SetEditMode(ptxtDeductionBase, false);
                        ZallaFen.ScreenHandler.SetCurrencyDisplayFormat(ptxtDeductionBase);

                        lblPayments.Visible = true;
                        ptxtPayments.Visible = true;
                        ptxtPayments.EditValue = ZallaFen.DataHandler.CDouble(clsParam.GetValue("SumPayment_PartInvoice_tmp"));
                        ZallaFen.ScreenHandler.SetEditMode(ptxtPayments, false);
                        ZallaFen.ScreenHandler.SetCurrencyDisplayFormat(ptxtPayments);
                    }
                }

                // No stored payment means a new booking. The payment is prefilled with the gross,
                // and the discount rule is applied for the current date.
                if (ZallaFen.DataHandler.CDouble(mclsVouchers.AmountOfPayment) == 0)
                {
                    ptxtAmountOfPayment.EditValue = ZallaFen.DataHandler.CDouble(ZallaFen.DataHandler.FormatValue(mclsVouchers.GrossAmount, ZallaFen.DataTypes.enuSDTypeCodes.SDSCurrency));
                    SetPaymentDiscount();
                }
                else
                {
                    // The deductions are stored negative; the percentages are taken from their amounts.
                    double dblDeductionRetention = Math.Abs(ZallaFen.DataHandler.CDouble(mclsVouchers.DeductionRetention));
                    double dblDeductionGeneral = Math.Abs(ZallaFen.DataHandler.CDouble(mclsVouchers.DeductionGeneral));
                    double dblDeductionDiscount = Math.Abs(ZallaFen.DataHandler.CDouble(mclsVouchers.DeductionDiscount));
                    double dblAmountOfPaymennt = ZallaFen.DataHandler.CDouble(mclsVouchers.AmountOfPayment);
                    // These are the inverse of the Calculated… methods, dividing by the same
                    // chained bases. Base 1000 with stored retention 50 gives 5 %, and general 19
                    // over 950 gives 2 %.
                    double dblPercentDeductionRetention = dblDeductionRetention * 100 / dblBaseCalculationValue;
                    double dblPercentDeductionGeneral = dblDeductionGeneral * 100 / (dblBaseCalculationValue + ZallaFen.DataHandler.NegateValue(dblDeductionRetention));
                    double dblPercentDeductionDiscount = dblDeductionDiscount * 100 / (dblBaseCalculationValue + ZallaFen.DataHandler.NegateValue(dblDeductionRetention) + ZallaFen.DataHandler.NegateValue(dblDeductionGeneral));

                    // These are set by code while the editors are not focused, so their change
                    // handlers return without recalculating.
                    ptxtDeductionRetentionPercent.EditValue = dblPercentDeductionRetention;
                    ptxtDeductionGeneralPercent.EditValue = dblPercentDeductionGeneral;
                    ptxtDeductionDiscountPercent.EditValue = dblPercentDeductionDiscount;

                    // A stored payment is shown as saved and is not recomputed from the
                    // deductions.
                    ptxtAmountOfPayment.EditValue = ZallaFen.DataHandler.CDouble(ZallaFen.DataHandler.FormatValue(mclsVouchers.AmountOfPayment, ZallaFen.DataTypes.enuSDTypeCodes.SDSCurrency));
                }

                // Runs last, after every editor has its value.
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Ctrl+S, Page Down (Keys.Next) and Enter all run the OK handler. Because KeyPreview is
        /// set, the form sees these keys before the focused editor, and Handled stops them there.
        /// </summary>
        private void frmVouchersPayment_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.S && e.Control)
            {
                btnOk.PerformClick();
                e.Handled = true;
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Next || e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                btnOk.PerformClick();
                e.Handled = true;
            }
        }


        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without writing, so both flags keep their values.
            this.Close();
        }


		/// <summary>
		/// fängt wert geänderal von Abzug Rückbehalt ab
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ptxtDeductionRetention_EditValueChanged(object sender, System.EventArgs e)
		{
			// The focus check limits this to user edits, so values set by the recalculation do not
			// re-enter it. A typed amount sets its percent to 0, which makes RecalcAll keep it
			// while it refreshes the later deductions and the payment.
			if (!(sender as Control).Focused)
				return;

            ptxtDeductionRetentionPercent.EditValue = 0;
			RecalcAll(true);
		}

		/// <summary>
		/// fängt wert geänderal von Abzug Skonto
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ptxtDeductionDiscount_EditValueChanged(object sender, System.EventArgs e)
		{
            if (!(sender as Control).Focused)
                return;

            ptxtDeductionDiscountPercent.EditValue = 0;
            RecalcAll(true);
		}

		/// <summary>
		/// fängt wert geänderal von Abzug Allgemein
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ptxtDeductionGeneral_EditValueChanged(object sender, System.EventArgs e)
		{
			if (!(sender as Control).Focused)
				return;

            ptxtDeductionGeneralPercent.EditValue = 0;
			RecalcAll(true);
		}

		/// <summary>
		/// fängt wert geänderal von Abzug Rückbehalt Prozent ab
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ptxtDeductionRetentionPercent_EditValueChanged(object sender, System.EventArgs e)
		{
			if (!(sender as Control).Focused)
				return;

			// The amount comes from the new percent, and RecalcAll then refreshes the dependent
			// general and discount amounts and the payment.
			ptxtDeductionRetention.EditValue = CalculatedDeductionRetentionValue();

			RecalcAll(true);
		}

		/// <summary>
		/// fängt wert geänderal von Abzug Allgemein Prozent ab
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ptxtDeductionGeneralPercent_EditValueChanged(object sender, System.EventArgs e)
		{
            if (!(sender as Control).Focused)
                return;

			// The discount depends on the general amount, so RecalcAll must follow the new value.
			ptxtDeductionGeneral.EditValue = CalculatedDeductionGeneralValue();

			RecalcAll(true);
		}

		/// <summary>
		/// fängt wert geänderal von Abzug Skonto Prozent ab
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void ptxtDeductionDiscountPercent_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!(sender as Control).Focused)
                return;

            // Discount is last in the chain, so only the payment changes after it.
            ptxtDeductionDiscount.EditValue = CalculatedDeductionDiscountValue();

            RecalcAll(true);
        }

        private void pteDateOfPayment_EditValueChanged(object sender, System.EventArgs e)
        {
            ZallaFen.Controls.SDDateTimePicker ctlSDDateTimePicker = (ZallaFen.Controls.SDDateTimePicker)sender;
            // The handler also proceeds when focus is inside part of the editor, not only on the
            // control itself. Changes made by Load return here.
            if (ctlSDDateTimePicker.Focused == false && ctlSDDateTimePicker.EditorContainsFocus == false)
                return;

            // A date change can move the payment across the discount deadline, so the discount and
            // the payment are set again.
            SetPaymentDiscount();

        }
        #endregion


    }

}
