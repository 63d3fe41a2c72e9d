/*
 * Edits the header data of a calculation document: the customer address, the delivery address,
 * subject, remark, additional rebate, order text, date and clerk. The constructor stores the
 * settings, the document and an optional preset address ID, and Load copies the document into the
 * controls. Typing in the customer ID field clears the address fields and sets mbReRead; leaving
 * the field, searching or pressing OK reads the address again. OK runs RecordUpdate, which checks
 * the input and writes it back into the document. Closing runs CancelEdit, which asks whether to
 * save unless OK already succeeded. The customer search, the delivery search and ShowAdress all
 * read into the one shared address record.
 */
using System;
using System.Windows.Forms;

using ZallaFen;
using static ZallaFen.ExHandler;


namespace ZenlaVik

{
	public class frmCalc_Datas : DevExpress.XtraEditors.XtraForm
	{
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Calculation record. Load displays it and RecordUpdate writes into it; its IsUpdateable
		/// flag decides between the editable and the read-only layout.
		/// </summary>
		Tables.Calculations mclsDocs;
		/// <summary>
		/// Single address record shared by the customer read, the delivery search and ShowAdress,
		/// so it holds whatever the last Read loaded.
		/// </summary>
		Tables.Adress mclsAdress;
		/// <summary>
		/// Set to true only at the end of a successful RecordUpdate, after which CancelEdit closes
		/// without asking; public, so the caller can read it after the dialog ends.
		/// </summary>
		public bool    mbOkClicked;
		/// <summary>
		/// When not empty, Load puts this ID into the customer field and reads that address,
		/// replacing the document's own.
		/// </summary>
		string msDefaultIdAdress = "";
		/// <summary>
		/// True while the customer fields may not match the ID field. AdressClear, TextChanged and
		/// Load (for a document without an address) set it; only a successful AdressReadAndDisplay
		/// clears it.
		/// </summary>
		private bool mbReRead;

		#region Form Objects
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
		private System.Windows.Forms.Label lblIdCountry;
		private ZallaFen.Controls.IO.SDTextBox ptxtCity;
		private ZallaFen.Controls.IO.SDTextBox ptxtZip;
		private System.Windows.Forms.Label lblZipCity;
		private ZallaFen.Controls.IO.SDTextBox ptxtStreet;
		private System.Windows.Forms.Label lblStreet;
		private ZallaFen.Controls.IO.SDTextBox ptxtCompanyName2;
		private ZallaFen.Controls.IO.SDTextBox ptxtCompanyName1;
		private System.Windows.Forms.Label lblCompanyName2;
		private System.Windows.Forms.Label lblCompanyName1;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
		private System.Windows.Forms.Label lblIdAdress;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdDeliveryAdress;
		private System.Windows.Forms.Label lblDeliveryAdress;
		private System.Windows.Forms.Label label3;
		private ZallaFen.Controls.IO.SDTextBox ptxtDeliveryCity;
		private ZallaFen.Controls.IO.SDTextBox ptxtDeliveryZip;
		private System.Windows.Forms.Label label4;
		private ZallaFen.Controls.IO.SDTextBox ptxtDeliveryStreet;
		private System.Windows.Forms.Label label5;
		private ZallaFen.Controls.IO.SDTextBox ptxtDeliveryAdress2;
		private ZallaFen.Controls.IO.SDTextBox ptxtDeliveryAdress1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.SimpleButton btnSearchDeliveryAdress;
		private ZallaFen.Controls.IO.SDCombiBox pcbiIdCountry;
		private ZallaFen.Controls.IO.SDCombiBox pcbiIdDeliveryCountry;
		private ZallaFen.Controls.IO.SDTextBox ptxtSubject;
		private System.Windows.Forms.Label lblSubject;
		private DevExpress.Utils.ToolTipController toolTip1;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtAdditionalRebat;
		private System.Windows.Forms.Label lblAdditionalRebat;
		private System.Windows.Forms.Label label7;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtRemark;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private System.Windows.Forms.Label lblClerkShortcut;
		private ZallaFen.Controls.IO.SDComboBox pcmbClerkShortcuts;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
		private System.Windows.Forms.Label lblDocDate;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraEditors.SimpleButton btnShowAdress;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private System.Windows.Forms.Label label6;
		private ZallaFen.Controls.IO.SDTextBox ptxtOrderText;
		private ZallaFen.Controls.SDDateTimePicker ptxtDocDate;
		private DevExpress.XtraEditors.SimpleButton btnShowAdressAlternate;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Form Events
		/// <summary>
		/// SetFormValues is passed the form before InitializeComponent creates the controls, and
		/// SetupForm after; the address record uses the application's connection.
		/// </summary>
		public frmCalc_Datas(AppSettings clsX, Tables.Calculations clsDocs, string idAdress)
		{
			mclsAppSettings=clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			mclsDocs = clsDocs;
			msDefaultIdAdress = idAdress;

			mclsAdress = new Tables.Adress(mclsAppSettings.Connection);
		}
		#endregion


		#region Windows Extensions
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName); 
        }
		/// <summary>
		/// SetIniFormValues runs on each Dispose call, before the components are released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			mclsAppSettings.SetIniFormValues(this);

            if (disposing && components != null)
            {
                components.Dispose();
            }
			base.Dispose( disposing );
		}
		#endregion



		#region CancelEdit()
		/// <summary>
		/// Returns true when the form may close. If OK already succeeded or the document is
		/// read-only, it returns true without asking. Yes returns the result of RecordUpdate, No
		/// returns true and drops the edits, and any other answer returns false so the form stays
		/// open. If the prompt throws, the value set before the failure is returned.
		/// </summary>
		private bool CancelEdit()
		{
			bool bCancel = true;

			try
			{
				if (!mbOkClicked && mclsDocs.IsUpdateable)
				{
					switch (mclsAppSettings.ExHandler.DlgSaveChanges())
					{
						case System.Windows.Forms.DialogResult.Yes:
						{
							bCancel = RecordUpdate();
							break;
						}
						case System.Windows.Forms.DialogResult.No:
						{
							bCancel = true; 
							break;
						}
						default:
						{
							bCancel = false;
							break;
						}
					}
				}
				return bCancel;
			}
			catch (Exception ex) 
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return bCancel;
			}
		}
		#endregion

		#region RecordUpdate()
		/// <summary>
		/// Any exception, such as a blocked customer or failed input check, is shown and returns
		/// false, leaving mbOkClicked false and the document only partly updated if AcceptFromForm
		/// had already run.
		/// </summary>
		private bool RecordUpdate()
		{
			try
			{
				// A pending re-read uses Show so a failed lookup reports itself; its result is
				// ignored and the steps below still run.
				if (mbReRead)
				{
					AdressReadAndDisplay(enuExHandling.Show);
				}

				// The customer is read again, as the delivery search and ShowAdress reuse the address
				// record. A blocked customer throws here. The catch shows the message and returns
				// false, so nothing is taken over.
				if (mclsAdress.Read(ptxtIdAdress.Text, enuExHandling.ReturnFalse) && DataHandler.CBoolean(mclsAdress.IsObstructed))
                {
                    mclsAppSettings.ExHandler.ThrowException(enuMsgNoPs.ValueIsObstructed, mclsAdress.ID, mclsAdress.Tablename);
                }

				ScreenHandler.CheckInput(this);

				mclsDocs.AcceptFromForm(this);
				// Assigned after AcceptFromForm, so this value replaces whatever AcceptFromForm
				// stored for the rebate.
				mclsDocs.AdditionalRebat = DataHandler.NegateValue(ptxtAdditionalRebat.Text);
				// The clerk combo has an empty DataField, so its value is set here by hand.
				mclsDocs.IdClerk = pcmbClerkShortcuts.SelectedValue;
				
				mbOkClicked = true;

				return true;
			}
			catch (Exception ex) 
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}
		#endregion


		// Anzeige Adresse anzeigen
		#region ShowAdress()
		private void ShowAdress(string sIdAdress)
		{
			try
			{
				// With ReturnFalse an unknown ID opens nothing; a successful read also replaces
				// what the shared record held.
				if (mclsAdress.Read(sIdAdress, enuExHandling.ReturnFalse))
				{
					using(frmAdress frm = new frmAdress(mclsAppSettings))
					{
						frm.mbDefaultIdAdress = sIdAdress;
						frm.ShowInTaskbar = false;
						frm.ShowDialog();
					}
				}
			}
			catch (Exception ex)	{mclsAppSettings.ExHandler.ShowException(ex);}
		}
		#endregion

		#region AdressClear()
        /// <summary>
        /// Empties the customer fields and sets the country to "0", then marks a re-read so the
        /// next Leave or OK reads the address again.
        /// </summary>
        private void AdressClear()
		{
			try
			{
				ptxtCompanyName1.Text = "";
				ptxtCompanyName2.Text = "";
				ptxtStreet.Text =  "";
				ptxtZip.Text =  "";
				ptxtCity.Text =  "";
				pcbiIdCountry.Text =  "0";

				mbReRead = true;
			}
			catch (Exception ex) {mclsAppSettings.ExHandler.ShowException(ex);}
		}
		#endregion

		#region AdressReadAndDisplay()
		/// <summary>
		/// Reads the address named in the ID field, using iOnEx for errors. On failure or exception
		/// it clears the fields and returns false. On success it copies the fields, shows the
		/// record's DisplayMessage if it is not empty, and clears mbReRead.
		/// </summary>
		public bool AdressReadAndDisplay(enuExHandling iOnEx)
		{
			try
			{
				if (!mclsAdress.Read(ptxtIdAdress.Text, iOnEx)) {AdressClear(); return false;}
				ptxtCompanyName1.Text = mclsAdress.CompanyName1.ToString();
				ptxtCompanyName2.Text = mclsAdress.CompanyName2.ToString();
				ptxtStreet.Text =  mclsAdress.Street.ToString();
				ptxtZip.Text =  mclsAdress.Zip.ToString();
				ptxtCity.Text =  mclsAdress.City.ToString();
				pcbiIdCountry.Text =  mclsAdress.IdCountry.ToString();

				if (mclsAdress.DisplayMessage.ToString() != "")
				{
					mclsAppSettings.DisplayMessage(mclsAdress.DisplayMessage.ToString());
				}
				
				mbReRead = false; 

				return true;
			}
			catch (Exception ex) 
			{
				AdressClear();
				mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
				return false;
			}
		}
		#endregion

		#region AdressSetEditMode()
		/// <summary>
		/// For an editable document, the customer detail fields are locked (bEdit is always false),
		/// so they change only through an address read. For a read-only document, Load has already
		/// locked the whole form.
		/// </summary>
		private void AdressSetEditMode()
		{
			if (mclsDocs.IsUpdateable)
			{
				bool bEdit = false;
				ScreenHandler. SetEditMode(ptxtCompanyName1, bEdit);
				ScreenHandler. SetEditMode(ptxtCompanyName2, bEdit);
				ScreenHandler. SetEditMode(ptxtStreet, bEdit);
				ScreenHandler. SetEditMode(ptxtZip, bEdit);
				ScreenHandler. SetEditMode(ptxtCity, bEdit);
				ScreenHandler. SetEditMode(pcbiIdCountry, bEdit);
			}
		}
		#endregion


		#region MyEventHandler
		#region Button Click
		#region ok / cancel
		
		/// <summary>
		/// Closes only after a successful RecordUpdate; because mbOkClicked is then true, the
		/// Closing handler lets the form close without asking.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			if (RecordUpdate()) {this.Close();}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Close raises Closing, where CancelEdit may still offer to save.
			this.Close();
		}
		#endregion

		#region Help
		private void frmCalc_Datas_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "stuecklistenkalkulation.htm");
			hlpevent.Handled = true;	
		}
		#endregion
		
		
		#region Search
		private void btnSearchAdress_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The true argument differs from the false used by the delivery search; the dialog
				// starts with the current ID text as its search value.
				frmAdressSearching frmX = new frmAdressSearching(mclsAppSettings,true);
				frmX.msSearchValue = ptxtIdAdress.Text;
				frmX.ShowDialog(); 
				string sIdAdress = frmX.SelectedID;
				frmX.Dispose();
				 
				// An empty or null SelectedID means nothing was chosen, and the fields stay as
				// they were.
				if (!String.IsNullOrEmpty(sIdAdress))
				{
					ptxtIdAdress.Text = sIdAdress;
					lblIdAdress.Text = "Adresse";
					AdressReadAndDisplay(enuExHandling.Show);
					SelectNextControl (ptxtIdAdress, true, true, true, true);
				}
			}
			catch(Exception ex)
			{mclsAppSettings.ExHandler.ShowException(ex);}
		}
		#endregion
		/// <summary>
		/// Acts only when a re-read is pending and the field is not empty; an ID that cannot be
		/// read opens the search dialog instead of showing an error.
		/// </summary>
		private void ptxtIdAdress_Leave(object sender, System.EventArgs e)
		{
			if (mbReRead && !String.IsNullOrEmpty(ptxtIdAdress.Text))
			{
				if (AdressReadAndDisplay(enuExHandling.ReturnFalse))
				{
					lblIdAdress.Text = "Adresse";
				}
				else
				{
					btnSearchAdress.PerformClick();
				}
			}
		}
		private void ptxtIdAdress_TextChanged(object sender, EventArgs e)
		{
			// The Focused check limits this to typing by the user; text set from code while the
			// field has no focus, as in Load, does not clear the fields.
			if (ptxtIdAdress.Focused)
			{
				AdressClear();
				lblIdAdress.Text = "Suchfeld";
				AdressSetEditMode();
				mbReRead = true;
			}
		}



		#region Lieferadresse
		/// <summary>
		/// Unlike the customer search, this passes no search value and fills the delivery fields
		/// directly instead of through AdressReadAndDisplay, so mbReRead is not touched.
		/// </summary>
		private void btnSearchDeliveryAdress_Click(object sender, EventArgs e)
		{
			try
			{
				string sIdAdress;
				frmAdressSearching frmX = new frmAdressSearching(mclsAppSettings, false); 
				frmX.ShowDialog();
				sIdAdress = frmX.SelectedID;
				frmX.Dispose();
				 
				if (!String.IsNullOrEmpty(sIdAdress))
				{
                    ptxtIdDeliveryAdress.Text = sIdAdress;
                    mclsAdress.Read(sIdAdress, enuExHandling.Show);
					ptxtDeliveryAdress1.Text = mclsAdress.CompanyName1.ToString();
					ptxtDeliveryAdress2.Text = mclsAdress.CompanyName2.ToString();
					ptxtDeliveryStreet.Text =  mclsAdress.Street.ToString();
					ptxtDeliveryZip.Text =  mclsAdress.Zip.ToString();
					ptxtDeliveryCity.Text =  mclsAdress.City.ToString();
					pcbiIdDeliveryCountry.Text =  mclsAdress.IdCountry.ToString();
				}
			}
			catch (Exception ex)	{mclsAppSettings.ExHandler.ShowException(ex);}
		}
		#endregion
		#endregion


		#endregion


		#region InitializeComponent
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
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
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtRemark = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
			this.label7 = new System.Windows.Forms.Label();
			this.ptxtAdditionalRebat = new ZallaFen.Controls.IO.SDCalcEdit();
			this.lblAdditionalRebat = new System.Windows.Forms.Label();
			this.ptxtSubject = new ZallaFen.Controls.IO.SDTextBox();
			this.lblSubject = new System.Windows.Forms.Label();
			this.pcbiIdDeliveryCountry = new ZallaFen.Controls.IO.SDCombiBox();
			this.btnSearchDeliveryAdress = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtIdDeliveryAdress = new ZallaFen.Controls.IO.SDTextBox();
			this.lblDeliveryAdress = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.ptxtDeliveryCity = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtDeliveryZip = new ZallaFen.Controls.IO.SDTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ptxtDeliveryStreet = new ZallaFen.Controls.IO.SDTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.ptxtDeliveryAdress2 = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtDeliveryAdress1 = new ZallaFen.Controls.IO.SDTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pcbiIdCountry = new ZallaFen.Controls.IO.SDCombiBox();
			this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
			this.lblIdCountry = new System.Windows.Forms.Label();
			this.ptxtCity = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtZip = new ZallaFen.Controls.IO.SDTextBox();
			this.lblZipCity = new System.Windows.Forms.Label();
			this.ptxtStreet = new ZallaFen.Controls.IO.SDTextBox();
			this.lblStreet = new System.Windows.Forms.Label();
			this.ptxtCompanyName2 = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtCompanyName1 = new ZallaFen.Controls.IO.SDTextBox();
			this.lblCompanyName2 = new System.Windows.Forms.Label();
			this.lblCompanyName1 = new System.Windows.Forms.Label();
			this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
			this.lblIdAdress = new System.Windows.Forms.Label();
			this.toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.lblClerkShortcut = new System.Windows.Forms.Label();
			this.lblDocDate = new System.Windows.Forms.Label();
			this.pcmbClerkShortcuts = new ZallaFen.Controls.IO.SDComboBox();
			this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
			this.ptxtDocDate = new ZallaFen.Controls.SDDateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.ptxtOrderText = new ZallaFen.Controls.IO.SDTextBox();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.btnShowAdressAlternate = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalRebat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSubject.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdDeliveryAdress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryCity.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryZip.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryStreet.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryAdress2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryAdress1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtCity.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtZip.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtStreet.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pcmbClerkShortcuts.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
			this.panelControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtOrderText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			this.xtraTabPage3.SuspendLayout();
			this.xtraTabPage4.SuspendLayout();
			this.xtraTabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(415, 165);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem1.Text = "Übernehmen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnOk.SuperTip = superToolTip1;
			this.btnOk.TabIndex = 998;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(461, 165);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem2.Text = "Abbrechen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnCancel.SuperTip = superToolTip2;
			this.btnCancel.TabIndex = 999;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// ptxtRemark
			// 
			this.ptxtRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtRemark.AutoScrollBar = true;
			this.ptxtRemark.DataField = "Remark";
			this.ptxtRemark.Location = new System.Drawing.Point(109, 31);
			this.ptxtRemark.MaxLength = 0;
			this.ptxtRemark.Name = "ptxtRemark";
			this.ptxtRemark.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ptxtRemark.Size = new System.Drawing.Size(383, 67);
			this.ptxtRemark.TabIndex = 34;
			this.ptxtRemark.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtRemark.UseParentFont = true;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(5, 31);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(98, 17);
			this.label7.TabIndex = 1014;
			this.label7.Text = "Bemerkung";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtAdditionalRebat
			// 
			this.ptxtAdditionalRebat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ptxtAdditionalRebat.DataField = "AdditionalRebat";
			this.ptxtAdditionalRebat.Location = new System.Drawing.Point(109, 103);
			this.ptxtAdditionalRebat.MaxLength = 0;
			this.ptxtAdditionalRebat.Name = "ptxtAdditionalRebat";
			this.ptxtAdditionalRebat.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtAdditionalRebat.Size = new System.Drawing.Size(48, 20);
			this.ptxtAdditionalRebat.TabIndex = 36;
			this.ptxtAdditionalRebat.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtAdditionalRebat.UseParentFont = true;
			// 
			// lblAdditionalRebat
			// 
			this.lblAdditionalRebat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblAdditionalRebat.Location = new System.Drawing.Point(5, 104);
			this.lblAdditionalRebat.Name = "lblAdditionalRebat";
			this.lblAdditionalRebat.Size = new System.Drawing.Size(86, 17);
			this.lblAdditionalRebat.TabIndex = 1006;
			this.lblAdditionalRebat.Text = "Zusatzrabatt-%";
			this.lblAdditionalRebat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtSubject
			// 
			this.ptxtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtSubject.DataField = "Subject";
			this.ptxtSubject.Location = new System.Drawing.Point(109, 6);
			this.ptxtSubject.MaxLength = 0;
			this.ptxtSubject.Name = "ptxtSubject";
			this.ptxtSubject.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtSubject.Size = new System.Drawing.Size(383, 20);
			this.ptxtSubject.TabIndex = 32;
			this.ptxtSubject.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtSubject.UseParentFont = true;
			// 
			// lblSubject
			// 
			this.lblSubject.Location = new System.Drawing.Point(5, 6);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(98, 17);
			this.lblSubject.TabIndex = 1003;
			this.lblSubject.Text = "Betreff";
			this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pcbiIdDeliveryCountry
			// 
			this.pcbiIdDeliveryCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pcbiIdDeliveryCountry.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcbiIdDeliveryCountry.Appearance.Options.UseBackColor = true;
			this.pcbiIdDeliveryCountry.DataField = "IdDeliveryCountry";
			this.pcbiIdDeliveryCountry.DataSource = null;
			this.pcbiIdDeliveryCountry.DisplayMember = "";
			this.pcbiIdDeliveryCountry.Location = new System.Drawing.Point(328, 77);
			this.pcbiIdDeliveryCountry.Margin = new System.Windows.Forms.Padding(1);
			this.pcbiIdDeliveryCountry.Modified = false;
			this.pcbiIdDeliveryCountry.Name = "pcbiIdDeliveryCountry";
			this.pcbiIdDeliveryCountry.ReadOnly = false;
			this.pcbiIdDeliveryCountry.Size = new System.Drawing.Size(154, 24);
			this.pcbiIdDeliveryCountry.SizeCombo = ((ushort)(85));
			this.pcbiIdDeliveryCountry.TabIndex = 30;
			this.pcbiIdDeliveryCountry.UseParentFont = true;
			this.pcbiIdDeliveryCountry.ValueMember = "";
			// 
			// btnSearchDeliveryAdress
			// 
			this.btnSearchDeliveryAdress.Appearance.Options.UseFont = true;
			this.btnSearchDeliveryAdress.Location = new System.Drawing.Point(187, 30);
			this.btnSearchDeliveryAdress.Name = "btnSearchDeliveryAdress";
			this.btnSearchDeliveryAdress.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem3.Text = "Adresse suchen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnSearchDeliveryAdress.SuperTip = superToolTip3;
			this.btnSearchDeliveryAdress.TabIndex = 18;
			this.btnSearchDeliveryAdress.TabStop = false;
			this.btnSearchDeliveryAdress.Text = "...";
			this.btnSearchDeliveryAdress.Click += new System.EventHandler(this.btnSearchDeliveryAdress_Click);
			// 
			// ptxtIdDeliveryAdress
			// 
			this.ptxtIdDeliveryAdress.DataField = "IdDeliveryAdress";
			this.ptxtIdDeliveryAdress.Location = new System.Drawing.Point(72, 30);
			this.ptxtIdDeliveryAdress.MaxLength = 0;
			this.ptxtIdDeliveryAdress.Name = "ptxtIdDeliveryAdress";
			this.ptxtIdDeliveryAdress.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtIdDeliveryAdress.Size = new System.Drawing.Size(112, 20);
			this.ptxtIdDeliveryAdress.TabIndex = 16;
			this.ptxtIdDeliveryAdress.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtIdDeliveryAdress.UseParentFont = true;
			// 
			// lblDeliveryAdress
			// 
			this.lblDeliveryAdress.Location = new System.Drawing.Point(5, 31);
			this.lblDeliveryAdress.Name = "lblDeliveryAdress";
			this.lblDeliveryAdress.Size = new System.Drawing.Size(51, 17);
			this.lblDeliveryAdress.TabIndex = 35;
			this.lblDeliveryAdress.Text = "Adresse";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(270, 82);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(52, 17);
			this.label3.TabIndex = 33;
			this.label3.Text = "Land";
			// 
			// ptxtDeliveryCity
			// 
			this.ptxtDeliveryCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtDeliveryCity.DataField = "DeliveryCity";
			this.ptxtDeliveryCity.Location = new System.Drawing.Point(383, 53);
			this.ptxtDeliveryCity.MaxLength = 0;
			this.ptxtDeliveryCity.Name = "ptxtDeliveryCity";
			this.ptxtDeliveryCity.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDeliveryCity.Size = new System.Drawing.Size(99, 20);
			this.ptxtDeliveryCity.TabIndex = 28;
			this.ptxtDeliveryCity.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtDeliveryCity.UseParentFont = true;
			// 
			// ptxtDeliveryZip
			// 
			this.ptxtDeliveryZip.DataField = "DeliveryZip";
			this.ptxtDeliveryZip.Location = new System.Drawing.Point(328, 53);
			this.ptxtDeliveryZip.MaxLength = 0;
			this.ptxtDeliveryZip.Name = "ptxtDeliveryZip";
			this.ptxtDeliveryZip.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDeliveryZip.Size = new System.Drawing.Size(53, 20);
			this.ptxtDeliveryZip.TabIndex = 26;
			this.ptxtDeliveryZip.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtDeliveryZip.UseParentFont = true;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(270, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 18);
			this.label4.TabIndex = 30;
			this.label4.Text = "Plz/Ort";
			// 
			// ptxtDeliveryStreet
			// 
			this.ptxtDeliveryStreet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtDeliveryStreet.DataField = "DeliveryStreet";
			this.ptxtDeliveryStreet.Location = new System.Drawing.Point(328, 28);
			this.ptxtDeliveryStreet.MaxLength = 0;
			this.ptxtDeliveryStreet.Name = "ptxtDeliveryStreet";
			this.ptxtDeliveryStreet.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDeliveryStreet.Size = new System.Drawing.Size(154, 20);
			this.ptxtDeliveryStreet.TabIndex = 24;
			this.ptxtDeliveryStreet.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtDeliveryStreet.UseParentFont = true;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(270, 31);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(52, 18);
			this.label5.TabIndex = 28;
			this.label5.Text = "Strasse";
			// 
			// ptxtDeliveryAdress2
			// 
			this.ptxtDeliveryAdress2.DataField = "DeliveryAdress2";
			this.ptxtDeliveryAdress2.Location = new System.Drawing.Point(72, 81);
			this.ptxtDeliveryAdress2.MaxLength = 0;
			this.ptxtDeliveryAdress2.Name = "ptxtDeliveryAdress2";
			this.ptxtDeliveryAdress2.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDeliveryAdress2.Size = new System.Drawing.Size(190, 20);
			this.ptxtDeliveryAdress2.TabIndex = 22;
			this.ptxtDeliveryAdress2.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtDeliveryAdress2.UseParentFont = true;
			// 
			// ptxtDeliveryAdress1
			// 
			this.ptxtDeliveryAdress1.DataField = "DeliveryAdress1";
			this.ptxtDeliveryAdress1.Location = new System.Drawing.Point(72, 55);
			this.ptxtDeliveryAdress1.MaxLength = 0;
			this.ptxtDeliveryAdress1.Name = "ptxtDeliveryAdress1";
			this.ptxtDeliveryAdress1.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDeliveryAdress1.Size = new System.Drawing.Size(190, 20);
			this.ptxtDeliveryAdress1.TabIndex = 20;
			this.ptxtDeliveryAdress1.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtDeliveryAdress1.UseParentFont = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 82);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(51, 17);
			this.label1.TabIndex = 20;
			this.label1.Text = "Name 2";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(5, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(51, 17);
			this.label2.TabIndex = 19;
			this.label2.Text = "Name 1";
			// 
			// pcbiIdCountry
			// 
			this.pcbiIdCountry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pcbiIdCountry.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcbiIdCountry.Appearance.Options.UseBackColor = true;
			this.pcbiIdCountry.DataField = "IdCountry";
			this.pcbiIdCountry.DataSource = null;
			this.pcbiIdCountry.DisplayMember = "";
			this.pcbiIdCountry.Location = new System.Drawing.Point(328, 77);
			this.pcbiIdCountry.Margin = new System.Windows.Forms.Padding(1);
			this.pcbiIdCountry.Modified = false;
			this.pcbiIdCountry.Name = "pcbiIdCountry";
			this.pcbiIdCountry.ReadOnly = false;
			this.pcbiIdCountry.Size = new System.Drawing.Size(154, 23);
			this.pcbiIdCountry.SizeCombo = ((ushort)(85));
			this.pcbiIdCountry.TabIndex = 14;
			this.pcbiIdCountry.UseParentFont = true;
			this.pcbiIdCountry.ValueMember = "";
			// 
			// btnSearchAdress
			// 
			this.btnSearchAdress.Appearance.Options.UseFont = true;
			this.btnSearchAdress.Location = new System.Drawing.Point(187, 30);
			this.btnSearchAdress.Name = "btnSearchAdress";
			this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem4.Text = "Adresse suchen";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnSearchAdress.SuperTip = superToolTip4;
			this.btnSearchAdress.TabIndex = 2;
			this.btnSearchAdress.TabStop = false;
			this.btnSearchAdress.Text = "...";
			this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
			// 
			// lblIdCountry
			// 
			this.lblIdCountry.Location = new System.Drawing.Point(270, 82);
			this.lblIdCountry.Name = "lblIdCountry";
			this.lblIdCountry.Size = new System.Drawing.Size(52, 17);
			this.lblIdCountry.TabIndex = 27;
			this.lblIdCountry.Text = "Land";
			// 
			// ptxtCity
			// 
			this.ptxtCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtCity.DataField = "City";
			this.ptxtCity.Location = new System.Drawing.Point(383, 53);
			this.ptxtCity.MaxLength = 40;
			this.ptxtCity.Name = "ptxtCity";
			this.ptxtCity.Properties.MaxLength = 40;
			this.ptxtCity.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtCity.Size = new System.Drawing.Size(99, 20);
			this.ptxtCity.TabIndex = 12;
			this.ptxtCity.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtCity.UseParentFont = true;
			// 
			// ptxtZip
			// 
			this.ptxtZip.DataField = "Zip";
			this.ptxtZip.Location = new System.Drawing.Point(328, 53);
			this.ptxtZip.MaxLength = 15;
			this.ptxtZip.Name = "ptxtZip";
			this.ptxtZip.Properties.MaxLength = 15;
			this.ptxtZip.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtZip.Size = new System.Drawing.Size(53, 20);
			this.ptxtZip.TabIndex = 10;
			this.ptxtZip.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtZip.UseParentFont = true;
			// 
			// lblZipCity
			// 
			this.lblZipCity.Location = new System.Drawing.Point(270, 56);
			this.lblZipCity.Name = "lblZipCity";
			this.lblZipCity.Size = new System.Drawing.Size(52, 17);
			this.lblZipCity.TabIndex = 24;
			this.lblZipCity.Text = "Plz/Ort";
			// 
			// ptxtStreet
			// 
			this.ptxtStreet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtStreet.DataField = "Street";
			this.ptxtStreet.Location = new System.Drawing.Point(328, 28);
			this.ptxtStreet.MaxLength = 40;
			this.ptxtStreet.Name = "ptxtStreet";
			this.ptxtStreet.Properties.MaxLength = 40;
			this.ptxtStreet.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtStreet.Size = new System.Drawing.Size(154, 20);
			this.ptxtStreet.TabIndex = 8;
			this.ptxtStreet.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtStreet.UseParentFont = true;
			// 
			// lblStreet
			// 
			this.lblStreet.Location = new System.Drawing.Point(270, 31);
			this.lblStreet.Name = "lblStreet";
			this.lblStreet.Size = new System.Drawing.Size(52, 17);
			this.lblStreet.TabIndex = 19;
			this.lblStreet.Text = "Strasse";
			// 
			// ptxtCompanyName2
			// 
			this.ptxtCompanyName2.DataField = "CompanyName2";
			this.ptxtCompanyName2.Location = new System.Drawing.Point(72, 81);
			this.ptxtCompanyName2.MaxLength = 40;
			this.ptxtCompanyName2.Name = "ptxtCompanyName2";
			this.ptxtCompanyName2.Properties.MaxLength = 40;
			this.ptxtCompanyName2.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtCompanyName2.Size = new System.Drawing.Size(190, 20);
			this.ptxtCompanyName2.TabIndex = 6;
			this.ptxtCompanyName2.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtCompanyName2.UseParentFont = true;
			// 
			// ptxtCompanyName1
			// 
			this.ptxtCompanyName1.DataField = "CompanyName1";
			this.ptxtCompanyName1.Location = new System.Drawing.Point(72, 55);
			this.ptxtCompanyName1.MaxLength = 40;
			this.ptxtCompanyName1.Name = "ptxtCompanyName1";
			this.ptxtCompanyName1.Properties.MaxLength = 40;
			this.ptxtCompanyName1.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtCompanyName1.Size = new System.Drawing.Size(190, 20);
			this.ptxtCompanyName1.TabIndex = 4;
			this.ptxtCompanyName1.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtCompanyName1.UseParentFont = true;
			// 
			// lblCompanyName2
			// 
			this.lblCompanyName2.Location = new System.Drawing.Point(5, 82);
			this.lblCompanyName2.Name = "lblCompanyName2";
			this.lblCompanyName2.Size = new System.Drawing.Size(61, 17);
			this.lblCompanyName2.TabIndex = 16;
			this.lblCompanyName2.Text = "Name 2";
			// 
			// lblCompanyName1
			// 
			this.lblCompanyName1.Location = new System.Drawing.Point(5, 56);
			this.lblCompanyName1.Name = "lblCompanyName1";
			this.lblCompanyName1.Size = new System.Drawing.Size(61, 17);
			this.lblCompanyName1.TabIndex = 15;
			this.lblCompanyName1.Text = "Name 1";
			// 
			// ptxtIdAdress
			// 
			this.ptxtIdAdress.DataField = "IdAdress";
			this.ptxtIdAdress.Location = new System.Drawing.Point(72, 30);
			this.ptxtIdAdress.MaxLength = 0;
			this.ptxtIdAdress.Name = "ptxtIdAdress";
			this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtIdAdress.Size = new System.Drawing.Size(112, 20);
			this.ptxtIdAdress.TabIndex = 0;
			this.ptxtIdAdress.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtIdAdress.UseParentFont = true;
			this.ptxtIdAdress.TextChanged += new System.EventHandler(this.ptxtIdAdress_TextChanged);
			this.ptxtIdAdress.Leave += new System.EventHandler(this.ptxtIdAdress_Leave);
			// 
			// lblIdAdress
			// 
			this.lblIdAdress.Location = new System.Drawing.Point(5, 31);
			this.lblIdAdress.Name = "lblIdAdress";
			this.lblIdAdress.Size = new System.Drawing.Size(61, 17);
			this.lblIdAdress.TabIndex = 0;
			this.lblIdAdress.Text = "Adresse";
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.btnShowAdress);
			this.panelControl2.Controls.Add(this.labelControl1);
			this.panelControl2.Controls.Add(this.pcbiIdCountry);
			this.panelControl2.Controls.Add(this.lblIdAdress);
			this.panelControl2.Controls.Add(this.btnSearchAdress);
			this.panelControl2.Controls.Add(this.ptxtIdAdress);
			this.panelControl2.Controls.Add(this.lblIdCountry);
			this.panelControl2.Controls.Add(this.lblCompanyName1);
			this.panelControl2.Controls.Add(this.ptxtCity);
			this.panelControl2.Controls.Add(this.lblCompanyName2);
			this.panelControl2.Controls.Add(this.ptxtZip);
			this.panelControl2.Controls.Add(this.ptxtCompanyName1);
			this.panelControl2.Controls.Add(this.lblZipCity);
			this.panelControl2.Controls.Add(this.ptxtCompanyName2);
			this.panelControl2.Controls.Add(this.ptxtStreet);
			this.panelControl2.Controls.Add(this.lblStreet);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl2.Location = new System.Drawing.Point(0, 0);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(495, 128);
			this.panelControl2.TabIndex = 1;
			// 
			// btnShowAdress
			// 
			this.btnShowAdress.Appearance.Options.UseFont = true;
			this.btnShowAdress.Location = new System.Drawing.Point(211, 30);
			this.btnShowAdress.Name = "btnShowAdress";
			this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem5.Text = "Adresse anzeigen";
			superToolTip5.Items.Add(toolTipTitleItem5);
			this.btnShowAdress.SuperTip = superToolTip5;
			this.btnShowAdress.TabIndex = 1025;
			this.btnShowAdress.TabStop = false;
			this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(8, 5);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(30, 13);
			this.labelControl1.TabIndex = 28;
			this.labelControl1.Text = "Kunde";
			// 
			// panelControl3
			// 
			this.panelControl3.Controls.Add(this.btnShowAdressAlternate);
			this.panelControl3.Controls.Add(this.labelControl2);
			this.panelControl3.Controls.Add(this.pcbiIdDeliveryCountry);
			this.panelControl3.Controls.Add(this.lblDeliveryAdress);
			this.panelControl3.Controls.Add(this.label3);
			this.panelControl3.Controls.Add(this.btnSearchDeliveryAdress);
			this.panelControl3.Controls.Add(this.ptxtDeliveryCity);
			this.panelControl3.Controls.Add(this.label2);
			this.panelControl3.Controls.Add(this.ptxtDeliveryZip);
			this.panelControl3.Controls.Add(this.ptxtIdDeliveryAdress);
			this.panelControl3.Controls.Add(this.label4);
			this.panelControl3.Controls.Add(this.label1);
			this.panelControl3.Controls.Add(this.ptxtDeliveryStreet);
			this.panelControl3.Controls.Add(this.ptxtDeliveryAdress1);
			this.panelControl3.Controls.Add(this.label5);
			this.panelControl3.Controls.Add(this.ptxtDeliveryAdress2);
			this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl3.Location = new System.Drawing.Point(0, 0);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Size = new System.Drawing.Size(495, 128);
			this.panelControl3.TabIndex = 2;
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseFont = true;
			this.labelControl2.Location = new System.Drawing.Point(8, 5);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(69, 13);
			this.labelControl2.TabIndex = 36;
			this.labelControl2.Text = "Lieferanschrift";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.ptxtAdditionalRebat);
			this.panelControl1.Controls.Add(this.ptxtRemark);
			this.panelControl1.Controls.Add(this.lblAdditionalRebat);
			this.panelControl1.Controls.Add(this.lblSubject);
			this.panelControl1.Controls.Add(this.ptxtSubject);
			this.panelControl1.Controls.Add(this.label7);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(495, 128);
			this.panelControl1.TabIndex = 0;
			// 
			// lblClerkShortcut
			// 
			this.lblClerkShortcut.Location = new System.Drawing.Point(8, 64);
			this.lblClerkShortcut.Name = "lblClerkShortcut";
			this.lblClerkShortcut.Size = new System.Drawing.Size(88, 17);
			this.lblClerkShortcut.TabIndex = 1005;
			this.lblClerkShortcut.Text = "von";
			this.lblClerkShortcut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDocDate
			// 
			this.lblDocDate.Location = new System.Drawing.Point(8, 38);
			this.lblDocDate.Name = "lblDocDate";
			this.lblDocDate.Size = new System.Drawing.Size(88, 17);
			this.lblDocDate.TabIndex = 1002;
			this.lblDocDate.Text = "Angelegt am";
			this.lblDocDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pcmbClerkShortcuts
			// 
			this.pcmbClerkShortcuts.DataField = "";
			this.pcmbClerkShortcuts.DataSource = null;
			this.pcmbClerkShortcuts.DisplayMember = "Employee";
			this.pcmbClerkShortcuts.EditValueAsSelected = false;
			this.pcmbClerkShortcuts.Location = new System.Drawing.Point(102, 62);
			this.pcmbClerkShortcuts.MaxLength = 0;
			this.pcmbClerkShortcuts.Name = "pcmbClerkShortcuts";
			this.pcmbClerkShortcuts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pcmbClerkShortcuts.ReadOnly = false;
			this.pcmbClerkShortcuts.Size = new System.Drawing.Size(112, 20);
			this.pcmbClerkShortcuts.TabIndex = 1004;
			this.pcmbClerkShortcuts.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.pcmbClerkShortcuts.UseParentFont = true;
			this.pcmbClerkShortcuts.ValueMember = "";
			// 
			// panelControl4
			// 
			this.panelControl4.Controls.Add(this.ptxtDocDate);
			this.panelControl4.Controls.Add(this.label6);
			this.panelControl4.Controls.Add(this.ptxtOrderText);
			this.panelControl4.Controls.Add(this.lblDocDate);
			this.panelControl4.Controls.Add(this.lblClerkShortcut);
			this.panelControl4.Controls.Add(this.pcmbClerkShortcuts);
			this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl4.Location = new System.Drawing.Point(0, 0);
			this.panelControl4.Name = "panelControl4";
			this.panelControl4.Size = new System.Drawing.Size(495, 128);
			this.panelControl4.TabIndex = 1006;
			// 
			// ptxtDocDate
			// 
			this.ptxtDocDate.DataField = "DocDate";
			this.ptxtDocDate.EditValue = new System.DateTime(((long)(0)));
			this.ptxtDocDate.Location = new System.Drawing.Point(102, 37);
			this.ptxtDocDate.Modified = true;
			this.ptxtDocDate.Name = "ptxtDocDate";
			this.ptxtDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ptxtDocDate.Properties.NullDate = new System.DateTime(((long)(0)));
			this.ptxtDocDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.ptxtDocDate.ReadOnly = false;
			this.ptxtDocDate.Size = new System.Drawing.Size(112, 20);
			this.ptxtDocDate.TabIndex = 1008;
			this.ptxtDocDate.UseParentFont = true;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 12);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 17);
			this.label6.TabIndex = 1007;
			this.label6.Text = "Zusatztext";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtOrderText
			// 
			this.ptxtOrderText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtOrderText.DataField = "Ordertext";
			this.ptxtOrderText.Location = new System.Drawing.Point(102, 11);
			this.ptxtOrderText.MaxLength = 0;
			this.ptxtOrderText.Name = "ptxtOrderText";
			this.ptxtOrderText.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtOrderText.Size = new System.Drawing.Size(332, 20);
			this.ptxtOrderText.TabIndex = 1006;
			this.ptxtOrderText.TypeCode = ZallaFen.TableHandlerDb.enuTypeCode.None;
			this.ptxtOrderText.UseParentFont = true;
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
			this.xtraTabControl1.Location = new System.Drawing.Point(2, 4);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
			this.xtraTabControl1.Size = new System.Drawing.Size(502, 157);
			this.xtraTabControl1.TabIndex = 10;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage2});
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Controls.Add(this.panelControl2);
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(495, 128);
			this.xtraTabPage1.Text = "Allgemein";
			// 
			// xtraTabPage3
			// 
			this.xtraTabPage3.Controls.Add(this.panelControl3);
			this.xtraTabPage3.Name = "xtraTabPage3";
			this.xtraTabPage3.Size = new System.Drawing.Size(495, 128);
			this.xtraTabPage3.Text = "Lieferanschrift";
			// 
			// xtraTabPage4
			// 
			this.xtraTabPage4.Controls.Add(this.panelControl1);
			this.xtraTabPage4.Name = "xtraTabPage4";
			this.xtraTabPage4.Size = new System.Drawing.Size(495, 128);
			this.xtraTabPage4.Text = "Zusatz";
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Controls.Add(this.panelControl4);
			this.xtraTabPage2.Name = "xtraTabPage2";
			this.xtraTabPage2.Size = new System.Drawing.Size(495, 128);
			this.xtraTabPage2.Text = "Intern";
			// 
			// btnShowAdressAlternate
			// 
			this.btnShowAdressAlternate.Appearance.Options.UseFont = true;
			this.btnShowAdressAlternate.Location = new System.Drawing.Point(211, 30);
			this.btnShowAdressAlternate.Name = "btnShowAdressAlternate";
			this.btnShowAdressAlternate.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem6.Text = "Adresse anzeigen";
			superToolTip6.Items.Add(toolTipTitleItem6);
			this.btnShowAdressAlternate.SuperTip = superToolTip6;
			this.btnShowAdressAlternate.TabIndex = 1026;
			this.btnShowAdressAlternate.TabStop = false;
			this.btnShowAdressAlternate.Click += new System.EventHandler(this.btnShowAdressAlternate_Click);
			// 
			// frmCalc_Datas
			// 
			this.Appearance.ForeColor = System.Drawing.Color.Black;
			this.Appearance.Options.UseForeColor = true;
			this.ClientSize = new System.Drawing.Size(504, 210);
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(520, 230);
			this.Name = "frmCalc_Datas";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Kopfdaten";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCalc_Datas_Closing);
			this.Load += new System.EventHandler(this.frmCalc_Datas_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmCalc_Datas_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCalc_Datas_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtAdditionalRebat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSubject.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdDeliveryAdress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryCity.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryZip.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryStreet.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryAdress2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDeliveryAdress1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtCity.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtZip.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtStreet.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.panelControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			this.panelControl3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pcmbClerkShortcuts.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			this.panelControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDocDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtOrderText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			this.xtraTabPage3.ResumeLayout(false);
			this.xtraTabPage4.ResumeLayout(false);
			this.xtraTabPage2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmCalc_Datas_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is cancelled whenever CancelEdit returns false.
			e.Cancel = !CancelEdit();
		}

		private void frmCalc_Datas_Load(object sender, EventArgs e)
		{
			try
			{
				// Document type 3 hides the additional rebate; type 5 and all other types change
				// nothing here.
				switch((int)mclsDocs.IdDocType)
				{
					case 3:
					{
						lblAdditionalRebat.Visible = false;
						ptxtAdditionalRebat.Visible = false;
						break;
					}
					case 5:
					{
						break;
					}
				}

				// Both country lists are filled before DisplayAtForm places the document's values
				// in the form.
				mclsAdress.Countries.FillListControl(pcbiIdCountry);
				mclsAdress.Countries.FillListControl(pcbiIdDeliveryCountry);

				lblCompanyName1.Text = mclsAppSettings.IniValues.AdressCompanyName1;
				lblCompanyName2.Text = mclsAppSettings.IniValues.AdressCompanyName2;

				ptxtDocDate.Enabled = mclsAppSettings.IsManufacturingModulInstalled;

				if (mclsDocs.IsUpdateable)
				{
					// A document without an address starts with the ID field in search mode, so
					// leaving it or pressing OK triggers a read.
					if (DataHandler.CString(mclsDocs.IdAdress) == "") 
					{
						lblIdAdress.Text = "Suchfeld";
						mbReRead = true;
					}
					toolTip1.SetToolTip(ptxtIdAdress, mclsAppSettings.ToolTipSearchWithStrgF);
					mclsDocs.SetupForm(this);
				}
				else
				{
					// Read-only: every control is locked, OK is hidden and both search buttons are
					// disabled.
					ScreenHandler. SetEditMode(this, false);
					btnOk.Visible        = false;
					btnSearchAdress.Enabled = false;
					btnSearchDeliveryAdress.Enabled = false;
				}
				mclsDocs.DisplayAtForm(this);

				mclsAppSettings.TranslateSDCombiBoxColumns(this);

				ptxtRemark.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				ptxtSubject.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				ptxtOrderText.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;

				// This runs after DisplayAtForm, so a preset ID replaces the document's address
				// and reads it without showing an error.
				if (msDefaultIdAdress.Length > 0)
				{
					ptxtIdAdress.Text = msDefaultIdAdress;
					AdressReadAndDisplay(enuExHandling.ReturnFalse);
				}
				AdressSetEditMode();

				// With more than one network licence, or in the demo version, the clerk list is
				// filled and positioned on the document's clerk. Otherwise the combo shows the
				// admin shortcut and stays locked.
				if (mclsAppSettings.NoOfNetworkLicenes > 1 || mclsAppSettings.IsDemoversion)
				{
					mclsDocs.Employees.FillListControl(pcmbClerkShortcuts,
						"Shortcut",
						mclsAppSettings.IniValues.Admin_Shortcut);
					ScreenHandler.ComboLocate(pcmbClerkShortcuts, DataHandler.Zero2Space(mclsDocs.IdClerk));
					ScreenHandler.SetEditMode(pcmbClerkShortcuts, mclsDocs.IsUpdateable);
				}
				else
				{
					pcmbClerkShortcuts.Text = mclsAppSettings.IniValues.Admin_Shortcut;
					ScreenHandler.SetEditMode(pcmbClerkShortcuts, false);
				}

				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch(Exception ex) {mclsAppSettings.ExHandler.ShowException(ex);}
		}
		#region Doppelte Tastenfeldreaktionen
		/// <summary>
		/// KeyPreview is set, so the form sees each key before the focused control does.
		/// </summary>
		private void frmCalc_Datas_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Taststrgeingaben in Editboxen ermöglichen
			if (this.ActiveControl != null)
			{
				// The match is by type name: it looks for the inner mask box whose parent is an
				// SDCalcEdit. Tab, Enter and Escape are sent on to the calc edit and handling
				// stops there.
				if (this.ActiveControl.GetType().Name == "TextBoxMaskBox" && this.ActiveControl.Parent.GetType().Name == "SDCalcEdit")
				{
					ZallaFen.Controls.IO.SDCalcEdit pCtrl = this.ActiveControl.Parent as ZallaFen.Controls.IO.SDCalcEdit;

					switch (e.KeyCode)
					{
						case Keys.Tab:
						case Keys.Enter:
						case Keys.Escape:
							e.Handled = true;
							pCtrl.SendKey(e);
							break;
					}
					if (e.Handled) {return;}
				}
			}

			// Ctrl+F opens the customer search from any control; Enter does the same, but only
			// while the customer ID field has focus.
			if (e.KeyCode == Keys.F && e.Control)
			{
				btnSearchAdress.PerformClick();
				e.Handled = true;
				return;
			}
			
			if (this.ptxtIdAdress.Focused && e.KeyCode == Keys.Return)
			{
				btnSearchAdress.PerformClick();
				e.Handled = true;
				return;
			}
		}
		#endregion


		#region Doubleclicks
		private void btnShowAdress_Click(object sender, EventArgs e)
		{
			// Shows the customer address named in the ID field.
			ShowAdress(ptxtIdAdress.Text);
		}
		#endregion

		private void btnShowAdressAlternate_Click(object sender, EventArgs e)
		{
			// Same dialog, for the address named in the delivery ID field.
			ShowAdress(ptxtIdDeliveryAdress.Text);
		}
	}
}
