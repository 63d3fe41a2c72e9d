/*
 * Edits one wage line of a merchandise document in a dialog: the employee, the wage type, the
 * workday, the hourly rate, the minutes and the resulting line price. The caller passes the
 * document and the line's ParamString values. Load fills the two lists, shows the ParamString
 * values on the form and computes the price. Changing the employee or wage type sets a new hourly
 * rate. Leaving the rate field works out the minutes from that rate. On Ok the edited values and
 * fixed price fields go back into PosDatas and OkClicked is set, so the caller reads both after
 * the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZenlaVik.HelpFunctions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZenlaVik
{
	public class frmDocsMerchandise_Loan : DevExpress.XtraEditors.XtraForm
	{
        #region ClassMembers
        /// <summary>
        /// Shared settings object that supplies the stored form values, the ini defaults, the
        /// constants table and exception display.
        /// </summary>
        private AppSettings mclsAppSettings;
        private ZenlaVik.Tables.DocsMerchandise  mclsDocs;
        /// <summary>
        /// Line values read on Load; btnOk_Click replaces this with the returned ParamString, and
        /// the PosDatas property exposes it.
        /// </summary>
        private ParamString mPosDatas;
        /// <summary>
        /// Set to true only in btnOk_Click, so closing by Cancel or the window leaves it false.
        /// </summary>
        private bool mbOkClicked = false;

        #endregion

        private System.Windows.Forms.Label lblKurztext1;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private System.Windows.Forms.Label lblKurztext2;
        private SDTextBox ptxtDescriptionLine1;
        private SDTextBox ptxtDescriptionLine2;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private ZallaFen.Controls.SDDateTimePicker dtWorkday;
		private SDCalcEdit ptxtSalaryMinutes;
		private SDCombiBox pcbiWageTypes;
		private SDCombiBox pcbiEmployees;
		private System.Windows.Forms.Label lblIdEmployee;
		private SDCalcEdit ptxtSalaryPerHour;
		private System.Windows.Forms.Label lblWageType;
		private System.Windows.Forms.Label lblSalaryPerHour;
		private System.Windows.Forms.Label lblWorkday;
		private System.Windows.Forms.Label lblMinutes;
		private System.Windows.Forms.Label lblCurrencySym1_3;
		private SDTextBox txtPosPrice;
		private System.Windows.Forms.Label lblCurrencySym1_4;
		private System.Windows.Forms.Label lblPosPrice;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region ExHandler
		private ExHandler mclsExHandler = new ExHandler();
		#endregion

        #region Constructor
        public frmDocsMerchandise_Loan(AppSettings clsX, ZenlaVik.Tables.DocsMerchandise  clsDocs, ParamString PosDatas)
		{
			mclsAppSettings = clsX;
			// Stored form values are applied before InitializeComponent, and SetupForm runs only
			// after it, once the controls exist.
			mclsAppSettings.SetFormValues(this);
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
			mclsDocs = clsDocs;
			mPosDatas = PosDatas;
		}

        public ParamString PosDatas
        {
            get { return mPosDatas; }
        }

        public bool OkClicked
        {
            get { return mbOkClicked; }
        }
        #endregion

        #region Form routines EDV
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() { 
            return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName); 
        } 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Writes the form values back through the settings object, matching the SetFormValues
			// call in the constructor.
			mclsAppSettings.SetIniFormValues(this);
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Form routines - Private
		/// <summary>
		/// Price = hourly rate × minutes / 60; for example 45 and 30 give 22.5, shown as "22.500"
		/// by the format string.
		/// </summary>
		private void RecalcPos()
		{
			try
			{
				double lforPosPrice = 0;
				double lfSalaryPerHour = DataHandler.CDouble(ptxtSalaryPerHour.Text);
				float lfSalaryMinutes = DataHandler.CFloat(ptxtSalaryMinutes.Text);

				lforPosPrice = lfSalaryPerHour * lfSalaryMinutes/60;
				txtPosPrice.Text = lforPosPrice.ToString("#,###0.000");

			}
			catch (System.Exception excep)
			{
				mclsAppSettings.ExHandler.ShowException(excep);
			}
		}

		/// <summary>
		/// The hourly rate is the cost per hour times the wage-type factor. The cost comes from the
		/// employee record, or from the ini default when no employee is chosen or the record has a
		/// zero cost. For example, a cost of 40 and a factor of 1.25 give 50.00.
		/// </summary>
		private void DisplaySalaryPerHour()
		{
			try
			{
				double lfCostingPerHour = 0;
				double lfSalaryPerHour = 0;
				double lfFactor = 0;

				if (DataHandler.CInt(pcbiEmployees.Text) == 0)
				{
					lfCostingPerHour = mclsAppSettings.IniValues.SalaryCostingPerHour;
				}
				else
				{
					// Employee keys are four characters wide, so an entry of "7" is read as
					// "0007".
					if (mclsDocs.Employees.Read(pcbiEmployees.Text.PadLeft(4, Convert.ToChar("0")), ExHandler.enuExHandling.No))
					{
						lfCostingPerHour  = DataHandler.CDouble(mclsDocs.Employees.FieldValGet("CostingPerHour"));
					}
				}
				if (lfCostingPerHour == 0)
				{
					lfCostingPerHour = mclsAppSettings.IniValues.SalaryCostingPerHour;
				}


                int liIdWageTypes = DataHandler.CInt(pcbiWageTypes.Text);

                if (mclsAppSettings.Constants.Read("WAGETYPE", liIdWageTypes, ExHandler.enuExHandling.No))
                {
                    lfFactor = DataHandler.CDouble(mclsAppSettings.Constants.Details);
                }
                // A wage type that is missing or has zero details falls back to a factor of 1, so
                // the cost per hour passes through unchanged.
                if (lfFactor == 0)
                {
                    lfFactor = 1;
                }
				lfSalaryPerHour = lfCostingPerHour * lfFactor;
				ptxtSalaryPerHour.Text = DataHandler.FormatValue(lfSalaryPerHour, "0.00");
			}
			catch (System.Exception excep)
			{
				mclsAppSettings.ExHandler.ShowException(excep);
			}
		}

		/// <summary>
		/// Reverses the rate formula: minutes = rate × 60 / (factor × cost). For example, a rate of
		/// 50, a factor of 1.25 and a cost of 40 give 60 minutes. The cost and factor are resolved
		/// the same way as in DisplaySalaryPerHour.
		/// </summary>
		private void DisplaySalaryPerMinute()
		{
			try
			{
				double lfCostingPerHour = 0;
				double lfSalaryMinutes = 0;
				double lfFactor = 1;
				double lfSalaryPerHour = 0;


				if (DataHandler.CDouble(ptxtSalaryPerHour.Text) != 0)
				{
					lfSalaryPerHour = DataHandler.CDouble(ptxtSalaryPerHour.Text);
				}

				if (DataHandler.CInt(pcbiEmployees.Text) == 0)
				{
					lfCostingPerHour = mclsAppSettings.IniValues.SalaryCostingPerHour;
				}
				else
				{
					if (mclsDocs.Employees.Read(pcbiEmployees.Text.PadLeft(4, Convert.ToChar("0")), ExHandler.enuExHandling.No))
					{
						lfCostingPerHour  = DataHandler.CDouble(mclsDocs.Employees.FieldValGet("CostingPerHour"));
					}
				}
				if (lfCostingPerHour == 0)
				{
					lfCostingPerHour = mclsAppSettings.IniValues.SalaryCostingPerHour;
				}


                int liIdWageTypes = DataHandler.CInt(pcbiWageTypes.Text);

                if (mclsAppSettings.Constants.Read("WAGETYPE", liIdWageTypes, ExHandler.enuExHandling.No))
                {
                    lfFactor = DataHandler.CDouble(mclsAppSettings.Constants.Details);
                }
                if (lfFactor == 0)
                {
                    lfFactor = 1;
                }

				lfSalaryMinutes = (lfSalaryPerHour * 60) / (lfFactor * lfCostingPerHour);
				ptxtSalaryMinutes.Text = DataHandler.FormatValue(lfSalaryMinutes, "0.00");
			}
			catch (System.Exception excep)
			{
				mclsAppSettings.ExHandler.ShowException(excep);
			}
		}
		#endregion
		#region Window Contructor			
		private void InitializeComponent()
		{
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.lblKurztext1 = new System.Windows.Forms.Label();
            this.lblKurztext2 = new System.Windows.Forms.Label();
            this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDescriptionLine2 = new ZallaFen.Controls.IO.SDTextBox();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.txtPosPrice = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCurrencySym1_4 = new System.Windows.Forms.Label();
            this.lblPosPrice = new System.Windows.Forms.Label();
            this.dtWorkday = new ZallaFen.Controls.SDDateTimePicker();
            this.ptxtSalaryMinutes = new ZallaFen.Controls.IO.SDCalcEdit();
            this.pcbiWageTypes = new ZallaFen.Controls.IO.SDCombiBox();
            this.pcbiEmployees = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblIdEmployee = new System.Windows.Forms.Label();
            this.ptxtSalaryPerHour = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblWageType = new System.Windows.Forms.Label();
            this.lblSalaryPerHour = new System.Windows.Forms.Label();
            this.lblWorkday = new System.Windows.Forms.Label();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.lblCurrencySym1_3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtWorkday.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtWorkday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryMinutes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryPerHour.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(312, 317);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 999;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(266, 317);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnOk.SuperTip = superToolTip2;
            this.btnOk.TabIndex = 998;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblKurztext1
            // 
            this.lblKurztext1.Location = new System.Drawing.Point(7, 25);
            this.lblKurztext1.Name = "lblKurztext1";
            this.lblKurztext1.Size = new System.Drawing.Size(167, 18);
            this.lblKurztext1.TabIndex = 4;
            this.lblKurztext1.Text = "Kurztext1";
            // 
            // lblKurztext2
            // 
            this.lblKurztext2.Location = new System.Drawing.Point(7, 70);
            this.lblKurztext2.Name = "lblKurztext2";
            this.lblKurztext2.Size = new System.Drawing.Size(177, 18);
            this.lblKurztext2.TabIndex = 7;
            this.lblKurztext2.Text = "Kurztext2";
            // 
            // ptxtDescriptionLine1
            // 
            this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
            this.ptxtDescriptionLine1.Location = new System.Drawing.Point(5, 45);
            this.ptxtDescriptionLine1.MaxLength = 40;
            this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
            this.ptxtDescriptionLine1.Properties.MaxLength = 40;
            this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine1.Size = new System.Drawing.Size(342, 20);
            this.ptxtDescriptionLine1.TabIndex = 3;
            this.ptxtDescriptionLine1.TypeCode = ZallaFen.Controls.IO.SDTextBox.TypeCodes.Normal;
            this.ptxtDescriptionLine1.UseParentFont = true;
            // 
            // ptxtDescriptionLine2
            // 
            this.ptxtDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
            this.ptxtDescriptionLine2.Location = new System.Drawing.Point(5, 91);
            this.ptxtDescriptionLine2.MaxLength = 40;
            this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
            this.ptxtDescriptionLine2.Properties.MaxLength = 40;
            this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine2.Size = new System.Drawing.Size(342, 20);
            this.ptxtDescriptionLine2.TabIndex = 5;
            this.ptxtDescriptionLine2.TypeCode = ZallaFen.Controls.IO.SDTextBox.TypeCodes.Normal;
            this.ptxtDescriptionLine2.UseParentFont = true;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl1.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControl1.Controls.Add(this.txtPosPrice);
            this.groupControl1.Controls.Add(this.lblCurrencySym1_4);
            this.groupControl1.Controls.Add(this.lblPosPrice);
            this.groupControl1.Controls.Add(this.dtWorkday);
            this.groupControl1.Controls.Add(this.ptxtSalaryMinutes);
            this.groupControl1.Controls.Add(this.pcbiWageTypes);
            this.groupControl1.Controls.Add(this.pcbiEmployees);
            this.groupControl1.Controls.Add(this.lblIdEmployee);
            this.groupControl1.Controls.Add(this.ptxtSalaryPerHour);
            this.groupControl1.Controls.Add(this.lblWageType);
            this.groupControl1.Controls.Add(this.lblSalaryPerHour);
            this.groupControl1.Controls.Add(this.lblWorkday);
            this.groupControl1.Controls.Add(this.lblMinutes);
            this.groupControl1.Controls.Add(this.lblCurrencySym1_3);
            this.groupControl1.Controls.Add(this.ptxtDescriptionLine1);
            this.groupControl1.Controls.Add(this.lblKurztext1);
            this.groupControl1.Controls.Add(this.lblKurztext2);
            this.groupControl1.Controls.Add(this.ptxtDescriptionLine2);
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(354, 312);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "Daten";
            // 
            // txtPosPrice
            // 
            this.txtPosPrice.DataField = "";
            this.txtPosPrice.Location = new System.Drawing.Point(243, 253);
            this.txtPosPrice.MaxLength = 0;
            this.txtPosPrice.Name = "txtPosPrice";
            this.txtPosPrice.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Red;
            this.txtPosPrice.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPosPrice.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPosPrice.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPosPrice.Properties.NullValuePromptAlwaysVisible = false;
            this.txtPosPrice.Properties.ReadOnly = true;
            this.txtPosPrice.Size = new System.Drawing.Size(67, 20);
            this.txtPosPrice.TabIndex = 1053;
            this.txtPosPrice.TabStop = false;
            this.txtPosPrice.TypeCode = ZallaFen.Controls.IO.SDTextBox.TypeCodes.Normal;
            this.txtPosPrice.UseParentFont = true;
            // 
            // lblCurrencySym1_4
            // 
            this.lblCurrencySym1_4.Location = new System.Drawing.Point(311, 252);
            this.lblCurrencySym1_4.Name = "lblCurrencySym1_4";
            this.lblCurrencySym1_4.Size = new System.Drawing.Size(32, 18);
            this.lblCurrencySym1_4.TabIndex = 1052;
            this.lblCurrencySym1_4.Text = "EUR";
            this.lblCurrencySym1_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPosPrice
            // 
            this.lblPosPrice.Location = new System.Drawing.Point(240, 227);
            this.lblPosPrice.Name = "lblPosPrice";
            this.lblPosPrice.Size = new System.Drawing.Size(101, 18);
            this.lblPosPrice.TabIndex = 1051;
            this.lblPosPrice.Text = "Positionspreis";
            // 
            // dtWorkday
            // 
            this.dtWorkday.DataField = "";
            this.dtWorkday.EditValue = null;
            this.dtWorkday.Location = new System.Drawing.Point(10, 252);
            this.dtWorkday.Modified = true;
            this.dtWorkday.Name = "dtWorkday";
            this.dtWorkday.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtWorkday.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtWorkday.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.dtWorkday.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtWorkday.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            this.dtWorkday.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtWorkday.Properties.Mask.EditMask = "";
            this.dtWorkday.Properties.ShowToday = false;
            this.dtWorkday.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.dtWorkday.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtWorkday.ReadOnly = false;
            this.dtWorkday.Size = new System.Drawing.Size(91, 20);
            this.dtWorkday.TabIndex = 14;
            this.dtWorkday.UseParentFont = true;
            // 
            // ptxtSalaryMinutes
            // 
            this.ptxtSalaryMinutes.DataField = "Minutes";
            this.ptxtSalaryMinutes.Location = new System.Drawing.Point(126, 282);
            this.ptxtSalaryMinutes.MaxLength = 0;
            this.ptxtSalaryMinutes.Name = "ptxtSalaryMinutes";
            this.ptxtSalaryMinutes.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalaryMinutes.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalaryMinutes.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalaryMinutes.Properties.Mask.EditMask = "f0";
            this.ptxtSalaryMinutes.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtSalaryMinutes.Size = new System.Drawing.Size(71, 20);
            this.ptxtSalaryMinutes.TabIndex = 20;
            this.ptxtSalaryMinutes.TypeCode = ZallaFen.Controls.IO.SDTextBox.TypeCodes.Normal;
            this.ptxtSalaryMinutes.UseParentFont = true;
            this.ptxtSalaryMinutes.TextChanged += new System.EventHandler(this.ptxtSalaryMinutes_TextChanged);
            this.ptxtSalaryMinutes.Leave += new System.EventHandler(this.ptxtSalaryMinutes_Leave);
            // 
            // pcbiWageTypes
            // 
            this.pcbiWageTypes.DataField = "IdWageType";
            this.pcbiWageTypes.DataSource = null;
            this.pcbiWageTypes.DisplayMember = "";
            this.pcbiWageTypes.Location = new System.Drawing.Point(10, 199);
            this.pcbiWageTypes.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiWageTypes.Modified = false;
            this.pcbiWageTypes.Name = "pcbiWageTypes";
            this.pcbiWageTypes.ReadOnly = false;
            this.pcbiWageTypes.Size = new System.Drawing.Size(219, 24);
            this.pcbiWageTypes.SizeCombo = ((ushort)(80));
            this.pcbiWageTypes.TabIndex = 12;
            this.pcbiWageTypes.UseParentFont = true;
            this.pcbiWageTypes.ValueMember = "";
            this.pcbiWageTypes.Text_Changed += new System.EventHandler(this.pcbiWageTypes_Text_Changed);
            // 
            // pcbiEmployees
            // 
            this.pcbiEmployees.DataField = "IdEmployee";
            this.pcbiEmployees.DataSource = null;
            this.pcbiEmployees.DisplayMember = "";
            this.pcbiEmployees.Location = new System.Drawing.Point(10, 142);
            this.pcbiEmployees.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiEmployees.Modified = false;
            this.pcbiEmployees.Name = "pcbiEmployees";
            this.pcbiEmployees.ReadOnly = false;
            this.pcbiEmployees.Size = new System.Drawing.Size(219, 24);
            this.pcbiEmployees.SizeCombo = ((ushort)(80));
            this.pcbiEmployees.TabIndex = 10;
            this.pcbiEmployees.UseParentFont = true;
            this.pcbiEmployees.ValueMember = "";
            this.pcbiEmployees.Text_Changed += new System.EventHandler(this.pcbiEmployees_Text_Changed);
            // 
            // lblIdEmployee
            // 
            this.lblIdEmployee.Location = new System.Drawing.Point(12, 120);
            this.lblIdEmployee.Name = "lblIdEmployee";
            this.lblIdEmployee.Size = new System.Drawing.Size(196, 17);
            this.lblIdEmployee.TabIndex = 1045;
            this.lblIdEmployee.Text = "Mitarbeiter";
            this.lblIdEmployee.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtSalaryPerHour
            // 
            this.ptxtSalaryPerHour.DataField = "SalaryPerHour";
            this.ptxtSalaryPerHour.Location = new System.Drawing.Point(126, 252);
            this.ptxtSalaryPerHour.MaxLength = 0;
            this.ptxtSalaryPerHour.Name = "ptxtSalaryPerHour";
            this.ptxtSalaryPerHour.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalaryPerHour.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalaryPerHour.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalaryPerHour.Size = new System.Drawing.Size(71, 20);
            this.ptxtSalaryPerHour.TabIndex = 18;
            this.ptxtSalaryPerHour.TypeCode = ZallaFen.Controls.IO.SDTextBox.TypeCodes.Normal;
            this.ptxtSalaryPerHour.UseParentFont = true;
            this.ptxtSalaryPerHour.TextChanged += new System.EventHandler(this.ptxtSalaryPerHour_TextChanged);
            this.ptxtSalaryPerHour.Leave += new System.EventHandler(this.ptxtSalaryPerHour_Leave);
            // 
            // lblWageType
            // 
            this.lblWageType.Location = new System.Drawing.Point(12, 176);
            this.lblWageType.Name = "lblWageType";
            this.lblWageType.Size = new System.Drawing.Size(217, 18);
            this.lblWageType.TabIndex = 1046;
            this.lblWageType.Text = "Lohnart";
            this.lblWageType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSalaryPerHour
            // 
            this.lblSalaryPerHour.Location = new System.Drawing.Point(126, 227);
            this.lblSalaryPerHour.Name = "lblSalaryPerHour";
            this.lblSalaryPerHour.Size = new System.Drawing.Size(105, 18);
            this.lblSalaryPerHour.TabIndex = 1048;
            this.lblSalaryPerHour.Text = "Lohnkosten/h :";
            this.lblSalaryPerHour.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWorkday
            // 
            this.lblWorkday.Location = new System.Drawing.Point(12, 227);
            this.lblWorkday.Name = "lblWorkday";
            this.lblWorkday.Size = new System.Drawing.Size(95, 18);
            this.lblWorkday.TabIndex = 1047;
            this.lblWorkday.Text = "Arbeitstag";
            this.lblWorkday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMinutes
            // 
            this.lblMinutes.Location = new System.Drawing.Point(203, 284);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Size = new System.Drawing.Size(28, 18);
            this.lblMinutes.TabIndex = 1050;
            this.lblMinutes.Text = "min";
            this.lblMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrencySym1_3
            // 
            this.lblCurrencySym1_3.Location = new System.Drawing.Point(202, 252);
            this.lblCurrencySym1_3.Name = "lblCurrencySym1_3";
            this.lblCurrencySym1_3.Size = new System.Drawing.Size(35, 18);
            this.lblCurrencySym1_3.TabIndex = 1049;
            this.lblCurrencySym1_3.Text = "EUR";
            this.lblCurrencySym1_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmDocsMerchandise_Loan
            // 
            this.ClientSize = new System.Drawing.Size(356, 363);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.KeyPreview = true;
            this.Name = "frmDocsMerchandise_Loan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Lohn";
            this.Load += new System.EventHandler(this.frmDocsMerchandise_Loan_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocsMerchandise_Loan_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtWorkday.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtWorkday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryMinutes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalaryPerHour.Properties)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#region Events
		private void frmDocsMerchandise_Loan_Load(object sender, System.EventArgs e)
		{

			try
			{
				mclsDocs.Employees.FillListControl(pcbiEmployees, "Employee", "");
				mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeWage, pcbiWageTypes);

				ScreenHandler.DisplayParamStringAtForm(this, mPosDatas);

				// The wage-type id is set again from PosDatas after the general display. Its
				// Text_Changed handler recalculates only while the combo has focus, so the loaded
				// rate is normally kept.
				pcbiWageTypes.Text = mPosDatas.GetValue("IdWageType").ToString();


				// An empty Workday falls back to the document date.
				if (string.Compare(mPosDatas.GetValue("Workday").ToString(), "", false) == 0)
				{
					dtWorkday.DateTime = Convert.ToDateTime(mclsDocs.DocDate);
				}
				else
				{
					dtWorkday.DateTime = DataHandler.CDate(mPosDatas.GetValue("Workday").ToString());
				}

				RecalcPos();

				// A document that cannot be updated gets a read-only form with no Ok button.
				// Otherwise the description boxes get the extended context menu.
				if (mclsDocs.IsUpdateable == false)
				{
					ScreenHandler.SetEditMode(this, false);
					btnOk.Visible = false;
				}
				else
				{
					ptxtDescriptionLine1.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
					ptxtDescriptionLine2.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
				}
				mclsAppSettings.TranslateSDCombiBoxColumns(this);
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception excep)
			{
				mclsExHandler.HandleException(excep, ExHandler.enuExHandling.ShowPopup);
			}
		}

		private void frmDocsMerchandise_Loan_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Ctrl+S and Page Down both act as Ok. KeyPreview lets the form see these keys
				// before the focused control does. Any exception here is dropped without a
				// message.
				if (e.KeyCode == System.Windows.Forms.Keys.S & e.Control)
				{
					btnOk.PerformClick();
					e.Handled = true;
				}
				if (e.KeyCode == System.Windows.Forms.Keys.Next)
				{
					btnOk.PerformClick();
					e.Handled = true;
				}
			}
			catch
			{
			}
		}


		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Reads the bound controls back into PosDatas before the fields below are
                // overwritten.
                mPosDatas = ScreenHandler.AcceptParamStringFromForm(this, mPosDatas);
				// The workday is stored as the displayed text in dd.MM.yyyy format, not as a
				// DateTime.
				mPosDatas.SetValue("Workday", dtWorkday.Text);
				// The computed price is used as both the salary sales price and the piece price.
				// The article price is set to zero, and the quantity to 1 with measure "X".
				mPosDatas.SetValue("SalesPriceSalary", DataHandler.CDouble(txtPosPrice.Text));
				mPosDatas.SetValue("SalesPriceArticle", 0);
				mPosDatas.SetValue("PiecePrice", DataHandler.CDouble(txtPosPrice.Text));
				mPosDatas.SetValue("Measure", "X");
                mPosDatas.SetValue("Quantity", 1);

				mbOkClicked = true;
				this.Close();
			}
			catch (Exception excep)
			{
				mclsExHandler.ShowException(excep);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void pcbiEmployees_Text_Changed(object sender, System.EventArgs e)
		{
			// Runs only while the user is working in the combo's text box or list, so text set
			// from code does not replace the hourly rate.
			if (pcbiEmployees.TextBox_Focused == true | pcbiEmployees.ComboBox_Focused == true)
			{
				DisplaySalaryPerHour();
				RecalcPos();
			}
		}

		private void pcbiWageTypes_Text_Changed(object sender, System.EventArgs e)
		{
			if (pcbiWageTypes.TextBox_Focused == true | pcbiWageTypes.ComboBox_Focused == true)
			{
				DisplaySalaryPerHour();
				RecalcPos();
			}
		}
		private void ptxtSalaryPerHour_Leave(object sender, System.EventArgs e)
		{
			// Leave fires after focus has already moved elsewhere, so the field is no longer
			// focused here; the rate the user typed drives the derivation.
			DisplaySalaryPerMinute();
			RecalcPos();
		}
		private void ptxtSalaryMinutes_Leave(object sender, System.EventArgs e)
		{
			if ((sender as Control).Focused == false)
			{
				return ;
			}
			RecalcPos();
		}
		/// <summary>
		/// The focus check limits recalculation to user edits in this field. When code writes the
		/// rate, for example from DisplaySalaryPerHour, RecalcPos is called by that caller instead.
		/// </summary>
		private void ptxtSalaryPerHour_TextChanged(object sender, System.EventArgs e)
		{
			if ((sender as Control).Focused == false)
			{
				return ;
			}
			RecalcPos();
		}
		private void ptxtSalaryMinutes_TextChanged(object sender, System.EventArgs e)
		{
			if ((sender as Control).Focused == false)
			{
				return ;
			}
			RecalcPos();
		}
        #endregion
    }
}
