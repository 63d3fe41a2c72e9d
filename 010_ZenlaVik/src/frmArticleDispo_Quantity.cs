/*
 * Dialog that collects a quantity, a date and, for document type 50, a supplier for one article,
 * and hands them back to the caller through public fields. The constructor stores the article id
 * and document type. The Load handler reads the article and presets the controls from it and from
 * any values the caller put in the public fields beforehand. The check button runs DetailsUpdate,
 * which copies the inputs back, resolves the address id and sets mbOkClicked, then closes the
 * form; the cancel button just closes it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using ZallaFen;


using ZallaFen.DBConnection;
using ZenlaVik.Tables;
using DevExpress.XtraSplashScreen;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils;

namespace ZenlaVik
{
	/// <summary>
	/// Summary description for frmArticleDispo_Quantity.
	/// </summary>
	public class frmArticleDispo_Quantity : DevExpress.XtraEditors.XtraForm
	{
		#region Private Properties
		private AppSettings mclsAppSettings;
		private ZenlaVik.Tables.Articles mclsArticles;
		private string sArticleId;
		private int iIdDocType;
		private DevExpress.XtraEditors.LabelControl lblSupplier;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private ZallaFen.Controls.IO.SDComboBox cmbSuppliers;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtQuantity;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private ZallaFen.Controls.IO.SDTextBox txtMeasure;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private ZallaFen.Controls.SDDateTimePicker pteDatWorkday;
		#endregion

		#region puplic Properties
		/// <summary>
		/// MinValue means no date was preset, and Load then shows today's date; after a confirmed
		/// close it holds the picked date.
		/// </summary>
		public System.DateTime mdSelectedDate = System.DateTime.MinValue;
		/// <summary>
		/// Load reads this as a preset, where 0 pulls in the minimum order amount for type 50;
		/// confirming overwrites it from the quantity box.
		/// </summary>
		public double dblQuantity;
		/// <summary>
		/// Address id returned to the caller: the chosen supplier for type 50, otherwise the
		/// company address or the fixed id 99999.
		/// </summary>
		public string sIdAdress;
		/// <summary>
		/// Only DetailsUpdate sets this to true, so callers can tell a confirmed close from a
		/// cancel.
		/// </summary>
		public bool mbOkClicked;
		#endregion

		#region constructor
		public frmArticleDispo_Quantity(AppSettings clsAppSettings, string sIdArticle, int IdDocType)
		{
			mclsAppSettings = clsAppSettings;
			// SetFormValues runs before InitializeComponent and SetupForm after it, so only
			// SetupForm sees the designer controls.
			mclsAppSettings.SetFormValues(this);
			
			InitializeComponent();

			mclsAppSettings.SetupForm(this);

			sArticleId = sIdArticle;
			iIdDocType = IdDocType;
			// The article itself is read later, in the Load handler, through this table object.
			mclsArticles = new ZenlaVik.Tables.Articles(mclsAppSettings.Connection);
		}
		#endregion

		#region Form Painter Settings
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}
		#endregion

		#region methods

		/// <summary>
		/// Every path returns true, so the Closing handler never blocks a close.
		/// </summary>
		private bool CancelEdit()
		{
			bool f	= true;
         
			try
			{
                                         
				return f;
			}
			catch (System.Exception excep)
			{
				mclsAppSettings.ExHandler.ShowException(excep);
				return f;
			}
		}
		
		private void FillComboSupplier()
		{
			try
			{
				// Only addresses flagged as suppliers, sorted by company name; the boolean literal
				// is formatted for the configured database type.
				string sSql		= "SELECT ID, CompanyName1 FROM tblAdress " 
					+"WHERE IsSupplier=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType) + " "
					+"ORDER BY CompanyName1";

				System.Data.IDataAdapter daSuppliers =  SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql);
				using (System.Data.DataSet Dataset = new System.Data.DataSet("dSupplier"))
				{
					daSuppliers.Fill(Dataset);
					// Shows CompanyName1 and keeps ID as the item value, which DetailsUpdate later
					// reads through SelectedValue.
					ScreenHandler.ListControlFill(this.cmbSuppliers, Dataset.Tables[0], "CompanyName1", "ID", false, "");
				}

			}
			catch{}
		}


		/// <summary>
		/// Copies the inputs into the public fields and returns true on success. Any exception is
		/// shown and leaves the result false, so btnCheck_Click keeps the form open.
		/// </summary>
		private bool DetailsUpdate()
		{
			bool bRC = false;

			try
			{
				//----- Daten im DataSet aktualisieren

				this.mdSelectedDate = this.pteDatWorkday.DateTime;
				this.dblQuantity = DataHandler.CDouble(this.ptxtQuantity.Text);
				if (this.iIdDocType == 50)
				{
					// auswahl zeigt adress ids, deshalb value vom combo übernehmen

					this.sIdAdress = this.cmbSuppliers.SelectedValue.ToString();
				}
				else
				{
					// nehmen IdAdress von Firmensettings

					if(mclsAppSettings.Companies.Read(mclsAppSettings.IdCompany.ToString()) && !string.IsNullOrEmpty(mclsAppSettings.Companies.IdAdress.ToString()))
						sIdAdress = mclsAppSettings.Companies.IdAdress.ToString();
					
					// wenn keine Adresse in Firmensettings, dann default adresse 99999 einsetzen

					if(string.IsNullOrEmpty(sIdAdress))
					{
						// Reached when neither the company settings nor the caller supplied an
						// address. Address 99999 is read and, if it does not exist, created with
						// the defaults from IniValues.
						Tables.Adress mclsAdress = new ZenlaVik.Tables.Adress(mclsAppSettings.Connection);
						if(!mclsAdress.Read("99999"))
						{
							// default anlegen
							mclsAdress.Add("99999");
							mclsAdress.CompanyName1			=	"Diverse Kunden + Lieferanten";
							mclsAdress.Matchcode			=	"Diverse";
							
							mclsAdress.IdCountry			=	mclsAppSettings.IniValues.Adress_DefaultCountry;
							
							mclsAdress.IdAccount			=	mclsAppSettings.IniValues.Adress_DefaultAccount;
							mclsAdress.IsClient				=	true;
							mclsAdress.IsSupplier			=	true;
							mclsAdress.PaymentDiscount		=	mclsAppSettings.IniValues.Adress_DefaultPaymentDiscount;
							mclsAdress.PaymentDiscountDays	=	mclsAppSettings.IniValues.Adress_DefaultPaymentDiscountDays;
							mclsAdress.PaymentDays			=	mclsAppSettings.IniValues.Adress_DefaultPaymentDays;
							mclsAdress.IdTermsOfPayment		=	mclsAppSettings.IniValues.Adress_DefaultPaymentTerms;
							mclsAdress.IdTermsOfPaymentInvoice =	mclsAppSettings.IniValues.Adress_DefaultPaymentTermsInvoice;
							
							// Depends on IdCountry being set above, so it has to come after that
							// assignment.
							mclsAdress.IdVAT				=	mclsAppSettings.GetVATSettingFromCountry(DataHandler.CString(mclsAdress.IdCountry));
							// Stores the new address before its id is handed back.
							mclsAdress.Update();
						}

						// jetzt in jedem fall override auf adresse 99999, aufgrund stock out document
							sIdAdress = "99999";
					}
				}

				mbOkClicked = true;
				bRC = true;


			}
			catch(System.Exception excep)
			{
				mclsAppSettings.ExHandler.ShowException(excep);
			}

			return bRC;
		}
		
		#endregion

		#region Form Control

		protected override void Dispose( bool disposing )
		{
			// Saves the form's values through the settings before the controls are disposed.
			mclsAppSettings.SetIniFormValues(this);
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Designervariable
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor bearbeitet werden.
		/// </summary>
		private void InitializeComponent()
		{
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.lblSupplier = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.cmbSuppliers = new ZallaFen.Controls.IO.SDComboBox();
            this.ptxtQuantity = new ZallaFen.Controls.IO.SDCalcEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtMeasure = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pteDatWorkday = new ZallaFen.Controls.SDDateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSuppliers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeasure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDatWorkday.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDatWorkday.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSupplier
            // 
            this.lblSupplier.Appearance.Options.UseFont = true;
            this.lblSupplier.Location = new System.Drawing.Point(12, 12);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Size = new System.Drawing.Size(48, 14);
            this.lblSupplier.TabIndex = 8;
            this.lblSupplier.Text = "Lieferant";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(239, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(193, 115);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 12;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // cmbSuppliers
            // 
            this.cmbSuppliers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSuppliers.DataField = "";
            this.cmbSuppliers.DataSource = null;
            this.cmbSuppliers.DisplayMember = "";
            this.cmbSuppliers.EditValueAsSelected = false;
            this.cmbSuppliers.Location = new System.Drawing.Point(12, 31);
            this.cmbSuppliers.MaxLength = 0;
            this.cmbSuppliers.Name = "cmbSuppliers";
            this.cmbSuppliers.Properties.Appearance.Options.UseFont = true;
            this.cmbSuppliers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSuppliers.ReadOnly = false;
            this.cmbSuppliers.Size = new System.Drawing.Size(267, 21);
            this.cmbSuppliers.TabIndex = 15;
            this.cmbSuppliers.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.cString;
            this.cmbSuppliers.ValueMember = "";
            // 
            // ptxtQuantity
            // 
            this.ptxtQuantity.DataField = "";
            this.ptxtQuantity.Location = new System.Drawing.Point(12, 76);
            this.ptxtQuantity.MaxLength = 0;
            this.ptxtQuantity.Name = "ptxtQuantity";
            this.ptxtQuantity.Properties.Appearance.Options.UseFont = true;
            this.ptxtQuantity.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtQuantity.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtQuantity.Size = new System.Drawing.Size(89, 21);
            this.ptxtQuantity.TabIndex = 20;
            this.ptxtQuantity.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.cString;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 57);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(37, 14);
            this.labelControl1.TabIndex = 80;
            this.labelControl1.Text = "Menge";
            // 
            // txtMeasure
            // 
            this.txtMeasure.DataField = "";
            this.txtMeasure.Location = new System.Drawing.Point(107, 76);
            this.txtMeasure.MaxLength = 0;
            this.txtMeasure.Name = "txtMeasure";
            this.txtMeasure.Properties.Appearance.Options.UseFont = true;
            this.txtMeasure.Properties.Appearance.Options.UseTextOptions = true;
            this.txtMeasure.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtMeasure.Properties.NullValuePromptAlwaysVisible = false;
            this.txtMeasure.Size = new System.Drawing.Size(44, 21);
            this.txtMeasure.TabIndex = 81;
            this.txtMeasure.TabStop = false;
            this.txtMeasure.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.cString;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(165, 57);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(38, 14);
            this.labelControl2.TabIndex = 82;
            this.labelControl2.Text = "Termin";
            // 
            // pteDatWorkday
            // 
            this.pteDatWorkday.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pteDatWorkday.DataField = "";
            this.pteDatWorkday.EditValue = null;
            this.pteDatWorkday.Location = new System.Drawing.Point(157, 76);
            this.pteDatWorkday.Modified = true;
            this.pteDatWorkday.Name = "pteDatWorkday";
            this.pteDatWorkday.Properties.Appearance.Options.UseFont = true;
            this.pteDatWorkday.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pteDatWorkday.Properties.ShowToday = false;
            this.pteDatWorkday.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.pteDatWorkday.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
            this.pteDatWorkday.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
            this.pteDatWorkday.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.pteDatWorkday.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
            this.pteDatWorkday.ReadOnly = false;
            this.pteDatWorkday.Size = new System.Drawing.Size(122, 21);
            this.pteDatWorkday.TabIndex = 30;
            // 
            // frmArticleDispo_Quantity
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(285, 160);
            this.Controls.Add(this.pteDatWorkday);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtMeasure);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.ptxtQuantity);
            this.Controls.Add(this.cmbSuppliers);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.lblSupplier);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmArticleDispo_Quantity";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Dispo Detail Daten";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmArticleDispo_Quantity_Closing);
            this.Load += new System.EventHandler(this.frmArticleDispo_Quantity_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbSuppliers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeasure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDatWorkday.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDatWorkday.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#endregion

		#region Events

		private void frmArticleDispo_Quantity_Load(object sender, System.EventArgs e)
		{
			try
			{
				// If the article cannot be read, the form closes at once and mbOkClicked stays
				// unset.
				if(!this.mclsArticles.Read(this.sArticleId, ExHandler.enuExHandling.ShowMessage))
				{
					this.Close();
					return;
				}
				//--- combobox suppliers nur bei Einkauf und Bestandsausgang benötigt
				if(this.iIdDocType == 50)
				{
					this.FillComboSupplier();
					// Preselects the article's first supplier when it has one.
					if(this.mclsArticles.IdSupplier1.ToString() != "")
						ScreenHandler.ComboLocate(this.cmbSuppliers, this.mclsArticles.IdSupplier1.ToString());

					//--- mindestmenge übernehmen 
					if(dblQuantity == 0.0)
						dblQuantity = DataHandler.CDouble(mclsArticles.FieldValGet("MinimumOrderAmount"));
				}
				else
				{
					this.cmbSuppliers.Visible = false;
					this.lblSupplier.Visible = false;
				}

				//--- einkaufs/verkaufsmenge einlesen
				this.txtMeasure.Text = this.mclsArticles.PurchaseMeasure.ToString();
				this.ptxtQuantity.Text = DataHandler.FormatValue(this.dblQuantity, DataTypes.enuSDTypeCodes.cDouble3Dec);
				// Type 21 replaces the purchase measure with the sales measure when the article
				// has one; all other types keep the purchase measure.
				if(this.iIdDocType == 21 && this.mclsArticles.SalesMeasure.ToString() != "")
					this.txtMeasure.Text = this.mclsArticles.SalesMeasure.ToString();

				// The measure box is display only; whether its text can still be copied follows
				// the AllowCopyInDisabledMode setting.
				ScreenHandler.SetEditMode(this.txtMeasure, false, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
				

				if (this.mdSelectedDate!=DateTime.MinValue)
					this.pteDatWorkday.DateTime = this.mdSelectedDate;
				else
					this.pteDatWorkday.DateTime = DateTime.Today;


                // Focus starts in the quantity box.
                this.ActiveControl = this.ptxtQuantity;

			}
			catch (Exception excep)
			{
				mclsAppSettings.ExHandler.ShowException(excep);
			}
		}

		private void frmArticleDispo_Quantity_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !this.CancelEdit();
		}
		
		/// <summary>
		/// Closes only after DetailsUpdate succeeds; on failure the dialog stays open for
		/// correction.
		/// </summary>
		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			if(this.DetailsUpdate())
				this.Close();
		}
		
		/// <summary>
		/// Closes without DetailsUpdate, so mbOkClicked and the returned fields keep their previous
		/// values.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        #endregion

        
	}
}
