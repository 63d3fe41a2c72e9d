/*
 * Collects the settings for an accounting export and passes them to frmExportFibu2, which it
 * opens. The settings are the output format, which voucher kinds to include, the company, a year
 * and month range, and how creditor and debtor records are output. Before handing off, it can
 * check the period for documents with faulty bookings, let the user pick some, and regenerate
 * their bookings after a second confirmation. Checkbox and radio choices are restored from the
 * registry on Load and written back on FormClosing. The Start button, the check button and the
 * Enter key all run the same StartProcess.
 */
namespace ZenlaVik {
	/// <summary>
	/// Field-Summary für frmExportFibu1.
	/// </summary>
	public class frmExportFibu1 : DevExpress.XtraEditors.XtraForm {
		private System.Windows.Forms.GroupBox fraPeriodOfTime;
		private System.Windows.Forms.Label lblYear;
		private System.Windows.Forms.GroupBox fraFormat;
		private System.Windows.Forms.GroupBox fraSelectVouchers;
		private DevExpress.XtraEditors.CheckEdit chkVouchersClient;
		private DevExpress.XtraEditors.CheckEdit chkVouchersSuppliers;
		private System.Windows.Forms.Label lblIdCompany;
		private System.Windows.Forms.Label lblMonth;
		private ZallaFen.Controls.IO.SDTextBox ptxtMonthFrom;
		private ZallaFen.Controls.IO.SDTextBox ptxtMonthTo;
		private System.Windows.Forms.Label lblTo;
		private ZallaFen.Controls.IO.SDTextBox ptxtYear;
		private System.Windows.Forms.GroupBox fraClients;
		private DevExpress.XtraEditors.CheckEdit chkRepeat;
		private System.Windows.Forms.GroupBox fraSuppliers;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.RadioGroup radioGroupKreditoren;
		private DevExpress.XtraEditors.RadioGroup radioGroupDebitoren;
		private DevExpress.XtraEditors.SimpleButton btnFibuOptions;
		private DevExpress.XtraEditors.SimpleButton btnStart;
		private ZallaFen.Controls.IO.SDComboBox cmbFormat;
		private DevExpress.XtraEditors.CheckEdit chkCheckVouchers;
		private DevExpress.XtraEditors.CheckEdit chkVouchersSuppliersAdvice;
		private DevExpress.XtraEditors.CheckEdit chkVouchersClientAdvice;
		private ZallaFen.Controls.IO.SDComboBox cmbCompanies;
		private DevExpress.XtraEditors.CheckEdit chkVouchersSuppliersOpen;
		private DevExpress.XtraEditors.CheckEdit chkUseDebit;
		private DevExpress.XtraEditors.CheckEdit chkCashSales;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private ZenlaVik.Tables.Vouchers mclsVouchers;
		private AppSettings mclsAppSettings;

		/// <summary>
		/// SetFormValues is called before InitializeComponent, while the controls do not exist yet;
		/// SetupForm is called after they are created.
		/// </summary>
		public frmExportFibu1(AppSettings clsX) {
			this.mclsAppSettings = clsX;
			this.mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			this.mclsAppSettings.SetupForm(this);
			//
			//ComboBox
			//
            cmbFormat.Properties.Items.Add("Textdatei");
			// Selects within the items added just above, using the default format index from the
			// ini values; StartProcess later passes this same index to frmExportFibu2 as Target.
			cmbFormat.SelectedIndex = this.mclsAppSettings.IniValues.ExpFibu_DefaultFormat;

			this.mclsVouchers = new ZenlaVik.Tables.Vouchers(this.mclsAppSettings.Connection);
			// Load runs ReStoreValuesRegistry later, so this initial selection is replaced by any
			// stored value.
			this.radioGroupKreditoren.SelectedIndex = 0;
		}

		/// <summary>
		/// Supplies a custom border painter that uses the global default WinForms font name.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() {
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Runs before the disposing check, so SetIniFormValues is called for both values of
			// disposing.
			this.mclsAppSettings.SetIniFormValues(this);
			if( disposing ) {
                if (components != null) {
				    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

		/// <summary>
		/// Validates the input first, then optionally repairs bookings, then configures and shows
		/// the export form; any exception is shown and stops the process before the export form
		/// opens.
		/// </summary>
		private void StartProcess() {
			try {
				ZallaFen.ScreenHandler.CheckInput(this);
				if (this.chkCheckVouchers.Checked) {
					// Each checked voucher box adds its fixed codes; supplier invoices add two.
					// With the five default-checked boxes the list becomes 30, 45, 50, 55, 35, 59.
					// The "only unpaid" and debit options add nothing here.
					System.Collections.Generic.List<int> idSearch = new System.Collections.Generic.List<int>();
					if (this.chkVouchersClient.Checked) {
						idSearch.Add(30);
					}

					if (this.chkCashSales.Checked) {
						idSearch.Add(45);
					}

					if (this.chkVouchersSuppliers.Checked) {
						idSearch.Add(50);
						idSearch.Add(55);
					}
					if (this.chkVouchersClientAdvice.Checked) {
						idSearch.Add(35);
					}
					if (this.chkVouchersSuppliersAdvice.Checked) {
						idSearch.Add(59);
					}
					// The period runs from the 1st of MonthFrom to the last day of MonthTo, both
					// in Year; for example, months 3 to 5 cover from the 1st of month 3 through
					// the end of month 5.
					System.Data.DataTable dtStep1 = ZenlaVik.AppRoutines.DocsWithWrongVoucher(new System.DateTime(ZallaFen.DataHandler.CInt(this.ptxtYear.Text), ZallaFen.DataHandler.CInt(this.ptxtMonthFrom.Text), 1), ZallaFen.DateTimeUtilities.LastDayOfMonth(new System.DateTime(ZallaFen.DataHandler.CInt(this.ptxtYear.Text), ZallaFen.DataHandler.CInt(this.ptxtMonthTo.Text), 1)), idSearch, this.mclsAppSettings, ZallaFen.ExHandler.enuExHandling.Exception);

					if (dtStep1.Rows.Count > 0) {
                        string sMessage = "Fehlerhafte Buchungen ermittelt !" + System.Environment.NewLine + "Wollen Sie für diese Dokumente neue Buchungen erzeugen ?";

						// The selection dialog is placed 20 pixels inside this form's bounds on
						// every side.
						if (ZallaFen.frmSelectResult.ShowSelectDialog(dtStep1, this.Top + 20, this.Left + 20, this.Height - 40, this.Width - 40, sMessage, this.Handle) == System.Windows.Forms.DialogResult.OK) {
							// If the user declines either dialog, nothing is regenerated and the
							// export continues with the existing bookings.
							if (this.mclsAppSettings.DisplayDialog("Wollen Sie wirklich die bestehenden Buchungen löschen und neue Buchungen erstellen ?") == System.Windows.Forms.DialogResult.Yes) {
								// Only a failed regeneration stops the export; a successful one
								// falls through to open frmExportFibu2.
								if (! ZenlaVik.AppRoutines.GenerateVouchers(dtStep1, this.mclsAppSettings, ZallaFen.ExHandler.enuExHandling.Exception)) {
									return;
								}
							}
						}
					}
				}

				// Opened modelessly with Show, so this form stays open next to the export form.
				var f = new ZenlaVik.frmExportFibu2(this.mclsAppSettings);
				f.VouchersClients = this.chkVouchersClient.Checked;
				f.CashSaleClients = this.chkCashSales.Checked;
				f.VouchersSuppliers = this.chkVouchersSuppliers.Checked;
				f.VouchersSuppliersOpen = this.chkVouchersSuppliersOpen.Checked;
				f.VouchersClientsAdvice = this.chkVouchersClientAdvice.Checked;
				f.VouchersSuppliersAdvice = this.chkVouchersSuppliersAdvice.Checked;
				f.VouchersUseDebit = this.chkUseDebit.Checked;
				f.IdCompany = System.Convert.ToInt32(this.cmbCompanies.SelectedValue);
				// Convert.ToInt32 throws FormatException on non-numeric text; the catch below
				// shows it and the export form is not shown.
				f.MonthFrom = System.Convert.ToInt32(this.ptxtMonthFrom.Text);
				f.MonthTo = System.Convert.ToInt32(this.ptxtMonthTo.Text);
				f.Year = System.Convert.ToInt32(this.ptxtYear.Text);
				f.Repeat = this.chkRepeat.Checked;

				// The radio index maps in reverse: 0 ("only changes") gives 2, 1 ("all") gives 1,
				// 2 ("none") gives 0. With no selection (-1), Clients keeps whatever value
				// frmExportFibu2 starts with.
				if (this.radioGroupKreditoren.SelectedIndex == 0) {
					f.Clients = 2;
				}
				
				if (this.radioGroupKreditoren.SelectedIndex == 1) {
					f.Clients = 1;
				}
				
				if (this.radioGroupKreditoren.SelectedIndex == 2) {
					f.Clients = 0;
				}
				
				// The debtor group uses the same reversed mapping for Suppliers.
				if (this.radioGroupDebitoren.SelectedIndex == 0) {
					f.Suppliers = 2;
				}
				
				if (this.radioGroupDebitoren.SelectedIndex == 1) {
					f.Suppliers = 1;
				}
				
				if (this.radioGroupDebitoren.SelectedIndex == 2) {
					f.Suppliers = 0;
				}
				
				f.Target = this.cmbFormat.SelectedIndex;
				f.Show();
			} catch (System.Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Opens the export setup form modelessly; errors are shown, not rethrown.
		/// </summary>
		private void DisplaySetup() {
			try {
				var f = new ZenlaVik.frmExportFibu_Setup(this.mclsAppSettings);
				f.Show();
			} catch (System.Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Each key is "FIBUExport_" plus the control's Name, so renaming a control drops its
		/// stored value. Booleans are stored as bool.ToString text and radio indexes as integer
		/// text.
		/// </summary>
		private void StoreValuesRegistry() {
			try {
				ZallaFen.RoutinesWin32.Registry.StoreValueInRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.chkCashSales.Name, this.chkCashSales.Checked.ToString());
				ZallaFen.RoutinesWin32.Registry.StoreValueInRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.chkVouchersClient.Name, this.chkVouchersClient.Checked.ToString());
				ZallaFen.RoutinesWin32.Registry.StoreValueInRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.chkVouchersClientAdvice.Name, this.chkVouchersClientAdvice.Checked.ToString());
				ZallaFen.RoutinesWin32.Registry.StoreValueInRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.chkVouchersSuppliers.Name, this.chkVouchersSuppliers.Checked.ToString());
				ZallaFen.RoutinesWin32.Registry.StoreValueInRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.chkVouchersSuppliersAdvice.Name, this.chkVouchersSuppliersAdvice.Checked.ToString());
				ZallaFen.RoutinesWin32.Registry.StoreValueInRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.chkVouchersSuppliersOpen.Name, this.chkVouchersSuppliersOpen.Checked.ToString());
				ZallaFen.RoutinesWin32.Registry.StoreValueInRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.chkUseDebit.Name, this.chkUseDebit.Checked.ToString());
				ZallaFen.RoutinesWin32.Registry.StoreValueInRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.radioGroupDebitoren.Name, this.radioGroupDebitoren.SelectedIndex.ToString());
				ZallaFen.RoutinesWin32.Registry.StoreValueInRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.radioGroupKreditoren.Name, this.radioGroupKreditoren.SelectedIndex.ToString());
			} catch (System.Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Reads the same keys that StoreValuesRegistry writes and converts them back with CBoolean
		/// and CInt.
		/// </summary>
		private void ReStoreValuesRegistry() {
			try {
				this.chkCashSales.Checked = ZallaFen.DataHandler.CBoolean(ZallaFen.RoutinesWin32.Registry.GetValueFromRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.chkCashSales.Name));
				this.chkVouchersClient.Checked = ZallaFen.DataHandler.CBoolean(ZallaFen.RoutinesWin32.Registry.GetValueFromRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.chkVouchersClient.Name));
				this.chkVouchersClientAdvice.Checked = ZallaFen.DataHandler.CBoolean(ZallaFen.RoutinesWin32.Registry.GetValueFromRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.chkVouchersClientAdvice.Name));
				this.chkVouchersSuppliers.Checked = ZallaFen.DataHandler.CBoolean(ZallaFen.RoutinesWin32.Registry.GetValueFromRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.chkVouchersSuppliers.Name));
				this.chkVouchersSuppliersAdvice.Checked = ZallaFen.DataHandler.CBoolean(ZallaFen.RoutinesWin32.Registry.GetValueFromRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.chkVouchersSuppliersAdvice.Name));
				this.chkVouchersSuppliersOpen.Checked = ZallaFen.DataHandler.CBoolean(ZallaFen.RoutinesWin32.Registry.GetValueFromRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.chkVouchersSuppliersOpen.Name));
				this.chkUseDebit.Checked = ZallaFen.DataHandler.CBoolean(ZallaFen.RoutinesWin32.Registry.GetValueFromRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.chkUseDebit.Name));
				this.radioGroupDebitoren.SelectedIndex = ZallaFen.DataHandler.CInt(ZallaFen.RoutinesWin32.Registry.GetValueFromRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.radioGroupDebitoren.Name));
				this.radioGroupKreditoren.SelectedIndex = ZallaFen.DataHandler.CInt(ZallaFen.RoutinesWin32.Registry.GetValueFromRegistry(ZenlaVik.AppSettings.RegistryPath, "FIBUExport_" + this.radioGroupKreditoren.Name));
			} catch (System.Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		#region Vom Windows Form Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designersunterstützung. Der Inhalt der Methode .
		/// kann nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            this.fraPeriodOfTime = new System.Windows.Forms.GroupBox();
            this.ptxtYear = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtMonthTo = new ZallaFen.Controls.IO.SDTextBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.ptxtMonthFrom = new ZallaFen.Controls.IO.SDTextBox();
            this.lblMonth = new System.Windows.Forms.Label();
            this.lblYear = new System.Windows.Forms.Label();
            this.fraClients = new System.Windows.Forms.GroupBox();
            this.radioGroupKreditoren = new DevExpress.XtraEditors.RadioGroup();
            this.chkRepeat = new DevExpress.XtraEditors.CheckEdit();
            this.fraFormat = new System.Windows.Forms.GroupBox();
            this.cmbFormat = new ZallaFen.Controls.IO.SDComboBox();
            this.fraSelectVouchers = new System.Windows.Forms.GroupBox();
            this.chkVouchersClientAdvice = new DevExpress.XtraEditors.CheckEdit();
            this.chkCashSales = new DevExpress.XtraEditors.CheckEdit();
            this.chkUseDebit = new DevExpress.XtraEditors.CheckEdit();
            this.chkVouchersSuppliersOpen = new DevExpress.XtraEditors.CheckEdit();
            this.cmbCompanies = new ZallaFen.Controls.IO.SDComboBox();
            this.chkVouchersSuppliersAdvice = new DevExpress.XtraEditors.CheckEdit();
            this.chkVouchersSuppliers = new DevExpress.XtraEditors.CheckEdit();
            this.chkVouchersClient = new DevExpress.XtraEditors.CheckEdit();
            this.lblIdCompany = new System.Windows.Forms.Label();
            this.fraSuppliers = new System.Windows.Forms.GroupBox();
            this.radioGroupDebitoren = new DevExpress.XtraEditors.RadioGroup();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnFibuOptions = new DevExpress.XtraEditors.SimpleButton();
            this.btnStart = new DevExpress.XtraEditors.SimpleButton();
            this.chkCheckVouchers = new DevExpress.XtraEditors.CheckEdit();
            this.fraPeriodOfTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMonthTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMonthFrom.Properties)).BeginInit();
            this.fraClients.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupKreditoren.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRepeat.Properties)).BeginInit();
            this.fraFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFormat.Properties)).BeginInit();
            this.fraSelectVouchers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkVouchersClientAdvice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCashSales.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseDebit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVouchersSuppliersOpen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompanies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVouchersSuppliersAdvice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVouchersSuppliers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVouchersClient.Properties)).BeginInit();
            this.fraSuppliers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDebitoren.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCheckVouchers.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // fraPeriodOfTime
            // 
            this.fraPeriodOfTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fraPeriodOfTime.Controls.Add(this.ptxtYear);
            this.fraPeriodOfTime.Controls.Add(this.ptxtMonthTo);
            this.fraPeriodOfTime.Controls.Add(this.lblTo);
            this.fraPeriodOfTime.Controls.Add(this.ptxtMonthFrom);
            this.fraPeriodOfTime.Controls.Add(this.lblMonth);
            this.fraPeriodOfTime.Controls.Add(this.lblYear);
            this.fraPeriodOfTime.Location = new System.Drawing.Point(3, 313);
            this.fraPeriodOfTime.Name = "fraPeriodOfTime";
            this.fraPeriodOfTime.Size = new System.Drawing.Size(431, 55);
            this.fraPeriodOfTime.TabIndex = 0;
            this.fraPeriodOfTime.TabStop = false;
            this.fraPeriodOfTime.Text = "Zeitraum";
            // 
            // ptxtYear
            // 
            this.ptxtYear.DataField = "";
            this.ptxtYear.Location = new System.Drawing.Point(61, 24);
            this.ptxtYear.MaxLength = 0;
            this.ptxtYear.Name = "ptxtYear";
            this.ptxtYear.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtYear.Size = new System.Drawing.Size(64, 26);
            this.ptxtYear.TabIndex = 11;
            this.ptxtYear.TypeCode = 0;
            this.ptxtYear.UseParentFont = true;
            // 
            // ptxtMonthTo
            // 
            this.ptxtMonthTo.DataField = "";
            this.ptxtMonthTo.Location = new System.Drawing.Point(312, 24);
            this.ptxtMonthTo.MaxLength = 0;
            this.ptxtMonthTo.Name = "ptxtMonthTo";
            this.ptxtMonthTo.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtMonthTo.Size = new System.Drawing.Size(40, 26);
            this.ptxtMonthTo.TabIndex = 10;
            this.ptxtMonthTo.TypeCode = 0;
            this.ptxtMonthTo.UseParentFont = true;
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(271, 25);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(35, 17);
            this.lblTo.TabIndex = 9;
            this.lblTo.Text = "bis";
            this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ptxtMonthFrom
            // 
            this.ptxtMonthFrom.DataField = "";
            this.ptxtMonthFrom.Location = new System.Drawing.Point(221, 24);
            this.ptxtMonthFrom.MaxLength = 0;
            this.ptxtMonthFrom.Name = "ptxtMonthFrom";
            this.ptxtMonthFrom.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtMonthFrom.Size = new System.Drawing.Size(40, 26);
            this.ptxtMonthFrom.TabIndex = 8;
            this.ptxtMonthFrom.TypeCode = 0;
            this.ptxtMonthFrom.UseParentFont = true;
            // 
            // lblMonth
            // 
            this.lblMonth.Location = new System.Drawing.Point(154, 27);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(64, 17);
            this.lblMonth.TabIndex = 7;
            this.lblMonth.Text = "Monat";
            // 
            // lblYear
            // 
            this.lblYear.Location = new System.Drawing.Point(9, 27);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(46, 17);
            this.lblYear.TabIndex = 5;
            this.lblYear.Text = "Jahr";
            // 
            // fraClients
            // 
            this.fraClients.Controls.Add(this.radioGroupKreditoren);
            this.fraClients.Location = new System.Drawing.Point(3, 203);
            this.fraClients.Name = "fraClients";
            this.fraClients.Size = new System.Drawing.Size(200, 104);
            this.fraClients.TabIndex = 1;
            this.fraClients.TabStop = false;
            this.fraClients.Text = "Kreditoren";
            // 
            // radioGroupKreditoren
            // 
            this.radioGroupKreditoren.EditValue = 0;
            this.radioGroupKreditoren.Location = new System.Drawing.Point(8, 20);
            this.radioGroupKreditoren.Name = "radioGroupKreditoren";
            this.radioGroupKreditoren.Properties.Appearance.Options.UseFont = true;
            this.radioGroupKreditoren.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Nur Änderungen ausgeben"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Alle ausgeben"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Keine ausgeben")});
            this.radioGroupKreditoren.Size = new System.Drawing.Size(179, 73);
            this.radioGroupKreditoren.TabIndex = 9;
            // 
            // chkRepeat
            // 
            this.chkRepeat.Location = new System.Drawing.Point(207, 377);
            this.chkRepeat.Name = "chkRepeat";
            this.chkRepeat.Properties.Appearance.Options.UseFont = true;
            this.chkRepeat.Properties.Caption = "  Ausgabewiederholung";
            this.chkRepeat.Size = new System.Drawing.Size(189, 24);
            this.chkRepeat.TabIndex = 2;
            // 
            // fraFormat
            // 
            this.fraFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fraFormat.Controls.Add(this.cmbFormat);
            this.fraFormat.Location = new System.Drawing.Point(3, 5);
            this.fraFormat.Name = "fraFormat";
            this.fraFormat.Size = new System.Drawing.Size(431, 52);
            this.fraFormat.TabIndex = 4;
            this.fraFormat.TabStop = false;
            this.fraFormat.Text = "Ausgabeformat";
            // 
            // cmbFormat
            // 
            this.cmbFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFormat.DataField = "";
            this.cmbFormat.DataSource = null;
            this.cmbFormat.DisplayMember = "";
            this.cmbFormat.EditValueAsSelected = false;
            this.cmbFormat.Location = new System.Drawing.Point(9, 20);
            this.cmbFormat.MaxLength = 0;
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFormat.ReadOnly = false;
            this.cmbFormat.Size = new System.Drawing.Size(412, 26);
            this.cmbFormat.TabIndex = 0;
            this.cmbFormat.TypeCode = 0;
            this.cmbFormat.UseParentFont = true;
            this.cmbFormat.ValueMember = "";
            // 
            // fraSelectVouchers
            // 
            this.fraSelectVouchers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fraSelectVouchers.Controls.Add(this.chkVouchersClientAdvice);
            this.fraSelectVouchers.Controls.Add(this.chkCashSales);
            this.fraSelectVouchers.Controls.Add(this.chkUseDebit);
            this.fraSelectVouchers.Controls.Add(this.chkVouchersSuppliersOpen);
            this.fraSelectVouchers.Controls.Add(this.cmbCompanies);
            this.fraSelectVouchers.Controls.Add(this.chkVouchersSuppliersAdvice);
            this.fraSelectVouchers.Controls.Add(this.chkVouchersSuppliers);
            this.fraSelectVouchers.Controls.Add(this.chkVouchersClient);
            this.fraSelectVouchers.Controls.Add(this.lblIdCompany);
            this.fraSelectVouchers.Location = new System.Drawing.Point(3, 57);
            this.fraSelectVouchers.Name = "fraSelectVouchers";
            this.fraSelectVouchers.Size = new System.Drawing.Size(431, 140);
            this.fraSelectVouchers.TabIndex = 5;
            this.fraSelectVouchers.TabStop = false;
            this.fraSelectVouchers.Text = "Auswahl Belege";
            // 
            // chkVouchersClientAdvice
            // 
            this.chkVouchersClientAdvice.EditValue = true;
            this.chkVouchersClientAdvice.Location = new System.Drawing.Point(245, 26);
            this.chkVouchersClientAdvice.Name = "chkVouchersClientAdvice";
            this.chkVouchersClientAdvice.Properties.Appearance.Options.UseFont = true;
            this.chkVouchersClientAdvice.Properties.Caption = "  Gutschriften";
            this.chkVouchersClientAdvice.Size = new System.Drawing.Size(158, 24);
            this.chkVouchersClientAdvice.TabIndex = 4;
            // 
            // chkCashSales
            // 
            this.chkCashSales.EditValue = true;
            this.chkCashSales.Location = new System.Drawing.Point(120, 26);
            this.chkCashSales.Name = "chkCashSales";
            this.chkCashSales.Properties.Appearance.Options.UseFont = true;
            this.chkCashSales.Properties.Caption = "  Barverkauf";
            this.chkCashSales.Size = new System.Drawing.Size(119, 24);
            this.chkCashSales.TabIndex = 19;
            // 
            // chkUseDebit
            // 
            this.chkUseDebit.EditValue = true;
            this.chkUseDebit.Location = new System.Drawing.Point(245, 76);
            this.chkUseDebit.Name = "chkUseDebit";
            this.chkUseDebit.Properties.Appearance.Options.UseFont = true;
            this.chkUseDebit.Properties.Caption = "  Abbucher verwenden";
            toolTipTitleItem2.Text = "Buchungen von Adressen mit Abbuchungsaufträgen werden verwendet";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.chkUseDebit.SuperTip = superToolTip2;
            this.chkUseDebit.Size = new System.Drawing.Size(168, 24);
            this.chkUseDebit.TabIndex = 18;
            // 
            // chkVouchersSuppliersOpen
            // 
            this.chkVouchersSuppliersOpen.Location = new System.Drawing.Point(36, 76);
            this.chkVouchersSuppliersOpen.Name = "chkVouchersSuppliersOpen";
            this.chkVouchersSuppliersOpen.Properties.Appearance.Options.UseFont = true;
            this.chkVouchersSuppliersOpen.Properties.Caption = "  nur nicht bezahlte";
            this.chkVouchersSuppliersOpen.Size = new System.Drawing.Size(179, 24);
            this.chkVouchersSuppliersOpen.TabIndex = 17;
            // 
            // cmbCompanies
            // 
            this.cmbCompanies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCompanies.DataField = "";
            this.cmbCompanies.DataSource = null;
            this.cmbCompanies.DisplayMember = "";
            this.cmbCompanies.EditValueAsSelected = false;
            this.cmbCompanies.Location = new System.Drawing.Point(99, 105);
            this.cmbCompanies.MaxLength = 0;
            this.cmbCompanies.Name = "cmbCompanies";
            this.cmbCompanies.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCompanies.ReadOnly = false;
            this.cmbCompanies.Size = new System.Drawing.Size(314, 26);
            this.cmbCompanies.TabIndex = 16;
            this.cmbCompanies.TypeCode = 0;
            this.cmbCompanies.UseParentFont = true;
            this.cmbCompanies.ValueMember = "";
            // 
            // chkVouchersSuppliersAdvice
            // 
            this.chkVouchersSuppliersAdvice.EditValue = true;
            this.chkVouchersSuppliersAdvice.Location = new System.Drawing.Point(245, 52);
            this.chkVouchersSuppliersAdvice.Name = "chkVouchersSuppliersAdvice";
            this.chkVouchersSuppliersAdvice.Properties.Appearance.Options.UseFont = true;
            this.chkVouchersSuppliersAdvice.Properties.Caption = "  Eingangsgutschriften";
            this.chkVouchersSuppliersAdvice.Size = new System.Drawing.Size(176, 24);
            this.chkVouchersSuppliersAdvice.TabIndex = 5;
            // 
            // chkVouchersSuppliers
            // 
            this.chkVouchersSuppliers.EditValue = true;
            this.chkVouchersSuppliers.Location = new System.Drawing.Point(8, 52);
            this.chkVouchersSuppliers.Name = "chkVouchersSuppliers";
            this.chkVouchersSuppliers.Properties.Appearance.Options.UseFont = true;
            this.chkVouchersSuppliers.Properties.Caption = "  Eingangsrechnungen";
            this.chkVouchersSuppliers.Size = new System.Drawing.Size(179, 24);
            this.chkVouchersSuppliers.TabIndex = 1;
            // 
            // chkVouchersClient
            // 
            this.chkVouchersClient.EditValue = true;
            this.chkVouchersClient.Location = new System.Drawing.Point(8, 26);
            this.chkVouchersClient.Name = "chkVouchersClient";
            this.chkVouchersClient.Properties.Appearance.Options.UseFont = true;
            this.chkVouchersClient.Properties.Caption = "  Rechnungen";
            this.chkVouchersClient.Size = new System.Drawing.Size(117, 24);
            this.chkVouchersClient.TabIndex = 0;
            // 
            // lblIdCompany
            // 
            this.lblIdCompany.Location = new System.Drawing.Point(9, 108);
            this.lblIdCompany.Name = "lblIdCompany";
            this.lblIdCompany.Size = new System.Drawing.Size(64, 16);
            this.lblIdCompany.TabIndex = 3;
            this.lblIdCompany.Text = "Mandant";
            // 
            // fraSuppliers
            // 
            this.fraSuppliers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fraSuppliers.Controls.Add(this.radioGroupDebitoren);
            this.fraSuppliers.Location = new System.Drawing.Point(209, 203);
            this.fraSuppliers.Name = "fraSuppliers";
            this.fraSuppliers.Size = new System.Drawing.Size(225, 104);
            this.fraSuppliers.TabIndex = 6;
            this.fraSuppliers.TabStop = false;
            this.fraSuppliers.Text = "Debitoren";
            // 
            // radioGroupDebitoren
            // 
            this.radioGroupDebitoren.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupDebitoren.EditValue = 0;
            this.radioGroupDebitoren.Location = new System.Drawing.Point(6, 20);
            this.radioGroupDebitoren.Name = "radioGroupDebitoren";
            this.radioGroupDebitoren.Properties.Appearance.Options.UseFont = true;
            this.radioGroupDebitoren.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Nur Änderungen ausgeben"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Alle ausgeben"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Keine ausgeben")});
            this.radioGroupDebitoren.Size = new System.Drawing.Size(209, 73);
            this.radioGroupDebitoren.TabIndex = 9;
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(334, 421);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Übernehmen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnCheck.SuperTip = superToolTip3;
            this.btnCheck.TabIndex = 7;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(394, 421);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Abbrechen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnCancel.SuperTip = superToolTip4;
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnFibuOptions
            // 
            this.btnFibuOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnFibuOptions.Appearance.Options.UseFont = true;
            this.btnFibuOptions.Location = new System.Drawing.Point(11, 436);
            this.btnFibuOptions.Name = "btnFibuOptions";
            this.btnFibuOptions.Size = new System.Drawing.Size(95, 22);
            this.btnFibuOptions.TabIndex = 9;
            this.btnFibuOptions.Text = "Einstellungen";
            this.btnFibuOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStart.Appearance.Options.UseFont = true;
            this.btnStart.Location = new System.Drawing.Point(126, 436);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(103, 22);
            this.btnStart.TabIndex = 10;
            this.btnStart.Text = "Ausgabe starten";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // chkCheckVouchers
            // 
            this.chkCheckVouchers.EditValue = true;
            this.chkCheckVouchers.Location = new System.Drawing.Point(9, 377);
            this.chkCheckVouchers.Name = "chkCheckVouchers";
            this.chkCheckVouchers.Properties.Appearance.Options.UseFont = true;
            this.chkCheckVouchers.Properties.Caption = "  Buchungen zuerst prüfen";
            toolTipTitleItem5.Text = "alle Buchungen des Zeitraums zuerst prüfen,\r\nnicht erfasste Buchungen nachholen.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.chkCheckVouchers.SuperTip = superToolTip5;
            this.chkCheckVouchers.Size = new System.Drawing.Size(209, 24);
            this.chkCheckVouchers.TabIndex = 86;
            // 
            // frmExportFibu1
            // 
            this.ClientSize = new System.Drawing.Size(448, 471);
            this.Controls.Add(this.chkRepeat);
            this.Controls.Add(this.chkCheckVouchers);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnFibuOptions);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.fraSuppliers);
            this.Controls.Add(this.fraSelectVouchers);
            this.Controls.Add(this.fraFormat);
            this.Controls.Add(this.fraClients);
            this.Controls.Add(this.fraPeriodOfTime);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(407, 485);
            this.Name = "frmExportFibu1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Export Fibu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmExportFibu1_FormClosing);
            this.Load += new System.EventHandler(this.frmExportFibu1_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmExportFibu1_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExportFibu1_KeyDown);
            this.fraPeriodOfTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMonthTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMonthFrom.Properties)).EndInit();
            this.fraClients.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupKreditoren.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRepeat.Properties)).EndInit();
            this.fraFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbFormat.Properties)).EndInit();
            this.fraSelectVouchers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkVouchersClientAdvice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCashSales.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseDebit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVouchersSuppliersOpen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompanies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVouchersSuppliersAdvice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVouchersSuppliers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVouchersClient.Properties)).EndInit();
            this.fraSuppliers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDebitoren.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCheckVouchers.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Events

		/// <summary>
		/// If DemoLicenceHandler returns false, Close is requested. Otherwise the period defaults
		/// to the current month of the current year, with MonthFrom equal to MonthTo.
		/// </summary>
		private void frmExportFibu1_Load(object sender, System.EventArgs e) {
			try {
				if (! this.mclsAppSettings.DemoLicenceHandler("FIBUExport")) {
					this.Close();
				}
				this.ptxtYear.Text = System.Convert.ToString(System.DateTime.Now.Year);
				this.ptxtMonthFrom.Text = System.Convert.ToString(System.DateTime.Now.Month);
				this.ptxtMonthTo.Text = this.ptxtMonthFrom.Text;

				// The company list is filled before the current company is located in it, because
				// ComboLocate needs the entries to exist.
				this.mclsAppSettings.Companies.FillListControl(this.cmbCompanies);
				ZallaFen.ScreenHandler.ComboLocate(this.cmbCompanies, this.mclsAppSettings.IdCompany);
				// Runs after the defaults are set, so stored choices override the designer's
				// checkbox and radio defaults.
				this.ReStoreValuesRegistry();
				this.mclsAppSettings.IndivAfterOpen(this, true);
			} catch (System.Exception ex) {
				// Uses HandleException here, while the other handlers in this form use
				// ShowException.
				this.mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Exception);
			}
		}

		private void frmExportFibu1_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent) {
			// Marks the event handled so the help request is not passed on to other handlers.
			ZenlaVik.AppRoutines.DisplayHelp(this, "export_fibu.htm");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// The designer sets KeyPreview, so the form receives these keys before the focused
		/// control. Escape closes the form and Enter starts the process. Any exception is
		/// swallowed.
		/// </summary>
		private void frmExportFibu1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			try {
				if (e.KeyCode == System.Windows.Forms.Keys.Escape) {
					e.Handled = true;
					this.Close();
					return;
				}
				if (e.KeyCode == System.Windows.Forms.Keys.Enter) {
					this.StartProcess();
				}
			} catch {
			}
		}

		/// <summary>
		/// Fires for every way of closing, including Cancel, Escape and the close box, so the
		/// current choices are always saved.
		/// </summary>
		private void frmExportFibu1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
			this.StoreValuesRegistry();
		}

		/// <summary>
		/// StartProcess catches its own exceptions, so this outer handler only sees errors thrown
		/// outside that try block.
		/// </summary>
		private void btnCheck_Click(object sender, System.EventArgs e) {
			try {
				this.StartProcess();
			} catch (System.Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			try {
				this.Close();
			} catch (System.Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Options button handler; DisplaySetup handles its own errors.
		/// </summary>
		private void btnOptions_Click(object sender, System.EventArgs e) {
			this.DisplaySetup();
		}

		/// <summary>
		/// Same action as btnCheck and the Enter key.
		/// </summary>
		private void btnStart_Click(object sender, System.EventArgs e) {
			this.StartProcess();
		}
		#endregion
	}
}
