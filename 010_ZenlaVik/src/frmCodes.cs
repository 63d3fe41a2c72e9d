/*
 * Shows which program modules the current licence enables and lets the user install a new licence
 * file. On load the grid columns are built first; ShowModules then fills a temporary table with
 * one row per module. Each row's text comes from the module flags on the shared AppSettings and
 * from any encrypted demo date stored under MODUL_ plus the module name. Installing a licence
 * writes values from the chosen file through WriteCode, copies the file into the licence folder,
 * makes AppSettings re-read the version and then rebuilds the module list. Errors go to the
 * settings' exception handler and are not rethrown.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;


using ZallaFen.Encryption;
using static ZallaFen.ExHandler;
using DevExpress.XtraGrid.Views.BandedGrid;
using ZallaFen;
 

namespace ZenlaVik
{
	/// <summary>
	/// Ansicht Lizenzen
	/// </summary>
	public class frmCodes : DevExpress.XtraEditors.XtraForm
	{

		#region Fields (15) 

		/// <summary>
		/// Shared settings object passed in by the constructor; every handler reads licence flags,
		/// the database connection and the exception handler from it.
		/// </summary>
		private AppSettings mclsAppSettings;
		private System.Windows.Forms.Label lblCodeZenlaVik;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblInfoZenlaVik;
		private DevExpress.XtraEditors.SimpleButton btnLicence;
		private DevExpress.XtraEditors.SimpleButton btnLicenceOrder;
		private DevExpress.XtraGrid.GridControl grdDatas;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
		private DevExpress.XtraEditors.SimpleButton btnUseDemo;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Assembly version text built by ShowModules and shown in label1.
		/// </summary>
		private string msVersion = "";
		/// <summary>
		/// Running row number for AddDataRow. ShowModules resets it to 1 on every rebuild so the
		/// IDs start again at 1.
		/// </summary>
		private int iId = 1;
		/// <summary>
		/// Decrypts the per-module demo dates read from the application table in AddDataRow.
		/// </summary>
		private ZallaFen.Encryption.SDEncryption clsCrypto = new ZallaFen.Encryption.SDEncryption();

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
		/// Konstruktor
		/// </summary>
		public frmCodes(AppSettings clsX)
		{
			// The form settings are applied before InitializeComponent creates the controls, and
			// SetupForm runs only after they exist, so this order has to stay.
			this.mclsAppSettings = clsX;
			
			//
			// Layout unabhängige Einstellungen dieser Form einlesen.
			this.mclsAppSettings.SetFormValues(this);
			
			//
			// Microsoft Designer Support
			//
			InitializeComponent();

            //Configuration laden
            this.mclsAppSettings.SetupForm(this);             
		}

        #endregion Constructors 

        #region Methods (13) 

        // Protected Methods (2) 

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Paints the form border using the application-wide default font name.
            return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

		protected override void Dispose(bool disposing)
		{
			// The designer container is only present when components were added to it, hence the
			// null check.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		// Private Methods (11) 

		private void InitializeComponent()
		{
            this.lblCodeZenlaVik = new System.Windows.Forms.Label();
            this.lblInfoZenlaVik = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnLicence = new DevExpress.XtraEditors.SimpleButton();
            this.btnLicenceOrder = new DevExpress.XtraEditors.SimpleButton();
            this.grdDatas = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.btnUseDemo = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCodeZenlaVik
            // 
            this.lblCodeZenlaVik.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodeZenlaVik.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblCodeZenlaVik.Location = new System.Drawing.Point(8, 5);
            this.lblCodeZenlaVik.Name = "lblCodeZenlaVik";
            this.lblCodeZenlaVik.Size = new System.Drawing.Size(190, 25);
            this.lblCodeZenlaVik.TabIndex = 1;
            this.lblCodeZenlaVik.Text = "Lizenz für";
            this.lblCodeZenlaVik.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInfoZenlaVik
            // 
            this.lblInfoZenlaVik.ForeColor = System.Drawing.Color.Black;
            this.lblInfoZenlaVik.Location = new System.Drawing.Point(8, 29);
            this.lblInfoZenlaVik.Name = "lblInfoZenlaVik";
            this.lblInfoZenlaVik.Size = new System.Drawing.Size(337, 27);
            this.lblInfoZenlaVik.TabIndex = 1000;
            // 
            // lblVersion
            // 
            this.lblVersion.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblVersion.Location = new System.Drawing.Point(179, 5);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(64, 25);
            this.lblVersion.TabIndex = 1016;
            this.lblVersion.Text = "Version:";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.label1.Location = new System.Drawing.Point(236, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 25);
            this.label1.TabIndex = 1017;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnLicence
            // 
            this.btnLicence.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLicence.Appearance.Options.UseFont = true;
            this.btnLicence.Location = new System.Drawing.Point(277, 316);
            this.btnLicence.Name = "btnLicence";
            this.btnLicence.Size = new System.Drawing.Size(100, 26);
            this.btnLicence.TabIndex = 1019;
            this.btnLicence.Text = "Lizenz installieren";
            this.btnLicence.Click += new System.EventHandler(this.btnLicence_Click);
            // 
            // btnLicenceOrder
            // 
            this.btnLicenceOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLicenceOrder.Appearance.Options.UseFont = true;
            this.btnLicenceOrder.Location = new System.Drawing.Point(174, 317);
            this.btnLicenceOrder.Name = "btnLicenceOrder";
            this.btnLicenceOrder.Size = new System.Drawing.Size(97, 25);
            this.btnLicenceOrder.TabIndex = 1020;
            this.btnLicenceOrder.Text = "Lizenz bestellen";
            this.btnLicenceOrder.Click += new System.EventHandler(this.btnLicenceOrder_Click);
            // 
            // grdDatas
            // 
            this.grdDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right);
            this.grdDatas.Location = new System.Drawing.Point(1, 59);
            this.grdDatas.MainView = this.GridView1;
            this.grdDatas.Name = "grdDatas";
            this.grdDatas.Size = new System.Drawing.Size(387, 251);
            this.grdDatas.TabIndex = 1021;
            this.grdDatas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdDatas;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // btnUseDemo
            // 
            this.btnUseDemo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUseDemo.Appearance.Options.UseFont = true;
            this.btnUseDemo.Location = new System.Drawing.Point(12, 317);
            this.btnUseDemo.Name = "btnUseDemo";
            this.btnUseDemo.Size = new System.Drawing.Size(97, 25);
            this.btnUseDemo.TabIndex = 1022;
            this.btnUseDemo.Text = "Demo Version";
            this.btnUseDemo.Click += new System.EventHandler(this.btnUseDemo_Click);
            // 
            // frmCodes
            // 
            this.ClientSize = new System.Drawing.Size(389, 349);
            this.Controls.Add(this.btnUseDemo);
            this.Controls.Add(this.grdDatas);
            this.Controls.Add(this.btnLicenceOrder);
            this.Controls.Add(this.btnLicence);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblInfoZenlaVik);
            this.Controls.Add(this.lblCodeZenlaVik);
            this.Name = "frmCodes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Lizenzen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCodes_Closing);
            this.Load += new System.EventHandler(this.frmCodes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Runs once when the form is shown; the steps must keep this order.
		/// </summary>
		private void frmCodes_Load (Object sender, System.EventArgs e)
		{
			// An exception in any step skips the steps after it, so the grid may stay empty or
			// keep its default menu.
			try
			{
                //Anhängen von AppName
                lblCodeZenlaVik.Text += " " + this.mclsAppSettings.AppName;
				
				// Builds the columns before ShowModules binds data, so the table's ID, Module and
				// Licence columns map onto existing grid columns.
				SetupGrid();

                grdDatas.SetFont(GlobalSettings.WinFormsDefaultFontName, -1f);

				// Fills the info label, the version label and the module grid from the current
				// licence state.
				ShowModules();

				// Attaches the standard grid context menu; the three flags are passed as they are
				// to AppSettings.ContextMenue.
				grdDatas.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true);

				// Makes the grid read-only; the module list is only for display.
				grdDatas.SetEditModeOfDataGrids(false);
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Only closes the form, which still runs frmCodes_Closing and saves the form settings.
		/// </summary>
		private void btnUseDemo_Click(object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}

		}

		/// <summary>
		/// Runs on every close, whichever button caused it, and saves the form's settings for the
		/// application.
		/// </summary>
		private void frmCodes_Closing(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// auf Client speichern
			// Einstellungen der Form anwendungsbezogen speichern.
			mclsAppSettings.SetIniFormValues(this);
		}

		/// <summary>
		/// Imports a licence file chosen by the user, then reloads the licence state and the module
		/// list.
		/// </summary>
		private void btnLicence_Click (Object sender, System.EventArgs e)
		{
			try
			{
				string sLizenzDat = "";
				// File dialog filter: a description, then System.liz as the only file pattern
				// offered.
				string sSuchStr = "SD WIN Lizenz File|System.liz";

				Tables.Application clsTable = new Tables.Application(this.mclsAppSettings.Connection);
                LizenzDatei clsLiz = new LizenzDatei();

				sLizenzDat = Routines.FileOpenDialog(sSuchStr);

				// A cancelled dialog leaves everything unchanged.
				if (string.IsNullOrEmpty(sLizenzDat)) return;
				
				// Compares the last four characters with ".liz" exactly, so the case must match.
				// Other files skip the import, but SetupVersion and ShowModules below still run.
				if (sLizenzDat.Substring(sLizenzDat.Length-4,4) == ".liz")
				{
					// The file's last write time is stored as LIZ_TIME, formatted with the current
					// culture's default date and time pattern.
					DateTime dt = System.IO.File.GetLastWriteTime(sLizenzDat);
					string sDateTimeStr = dt.ToString();

					WriteCode("LIZ_TIME", sDateTimeStr);
                    clsLiz.ReadLine(sLizenzDat, 1);                    
                    string sProduktCode = clsLiz.ReadLine(sLizenzDat, 3);
                    string sNoOfNetworkLicenses = clsLiz.ReadLine(sLizenzDat, 4);
                    
                    #region nurwennsansnichtleer
                    // Empty lines in the file do not overwrite stored values, so a licence without
                    // a product code keeps the previous PROD_CODE.
                    if (!string.IsNullOrEmpty(sProduktCode))
					{
						WriteCode("PROD_CODE", sProduktCode);
					}
					
					if (!string.IsNullOrEmpty(sNoOfNetworkLicenses))
					{
						WriteCode("ANZ_LIZ", sNoOfNetworkLicenses);
					}
                    #endregion nurwennsansnichtleer

                    // Target is System.liz in the configured licence folder; AddSlashToPath makes
                    // sure a separator comes before the file name.
                    string sLicToCopy = Routines.AddSlashToPath(this.mclsAppSettings.IniValues.PathForLicences, true) + "System.liz";

					// Copy failures are reported here and do not stop the import, so SetupVersion
					// still runs with whatever licence file is in place.
					if (!File.Exists(sLicToCopy))
					{
						try
						{
							File.Copy(sLizenzDat, sLicToCopy);
						}
						catch (Exception ex)
						{
							this.mclsAppSettings.ExHandler.ShowException(ex);
						}
					}
					else
					{
						// Check if Files are identical
						if(string.Compare(sLizenzDat, sLicToCopy) != 0)
						{
							try
							{
								File.Delete(sLicToCopy);
								File.Copy(sLizenzDat, sLicToCopy);
							}
							catch (Exception ex)
							{
								this.mclsAppSettings.ExHandler.ShowException(ex);
							}
						}

					}
			
				}
				// Makes AppSettings re-read the licence so the flags used by ShowModules reflect
				// the new file.
				this.mclsAppSettings.SetupVersion();
				
				ShowModules();
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// Bestellung von Lizenzen 
        /// </summary>
		private void btnLicenceOrder_Click (Object sender, System.EventArgs e)
		{
			// Opens the licence order page through the shell's default handler; a failure is only
			// shown to the user.
			try
			{
				System.Diagnostics.Process.Start("http://www.licence-order.example");  
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		#region WriteCode
		/// <summary>
		/// Inserts or updates one key/value row in the application table. If Read finds the key,
		/// the row is edited; if not, a new row is added with that key as ID. Update then saves it.
		/// Errors are shown and swallowed, so the caller goes on with the next value.
		/// </summary>
		private void WriteCode(string sDatafield, string sValue)
		{
			try
			{
                if (mclsAppSettings.ApplicationDB.Read(sDatafield))
				{
                    mclsAppSettings.ApplicationDB.Edit();
                    mclsAppSettings.ApplicationDB.Val = sValue;
				}
				else
				{
                    mclsAppSettings.ApplicationDB.Add();
                    mclsAppSettings.ApplicationDB.ID = sDatafield;
                    mclsAppSettings.ApplicationDB.Val = sValue;				
				}
				
                mclsAppSettings.ApplicationDB.Update();
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		#endregion WriteCode
		
		/// <summary>
		/// Rebuilds all displayed licence information and can be called again after a licence
		/// import.
		/// </summary>
		private void ShowModules()
		{
			try
			{			
				// The demo button is shown only while the program runs as a demo version.
				btnUseDemo.Visible = false;
				
				if (this.mclsAppSettings.IsDemoversion)
				{
                    lblInfoZenlaVik.Text = "Das Programm wird im DEMO-MODUS ausgeführt!";
					btnUseDemo.Visible = true;
				}
			
				// Enterprise text replaces the demo message if both flags are set. BETA is checked
				// after Light, so a customer line containing both shows "Beta Version".
				if (this.mclsAppSettings.IsEnterpriseVersion)
				{
					string sLogoType = "Team Edition";
                    if (this.mclsAppSettings.CustomerLineInLicense.Contains("Light")) sLogoType = "Light Edition";
                    if (this.mclsAppSettings.CustomerLineInLicense.Contains("BETA")) sLogoType = "Beta Version";
					
					// Exactly one licence uses the singular wording, any other count the plural.
					if(this.mclsAppSettings.NoOfNetworkLicenes == 1)
					{
						lblInfoZenlaVik.Text = sLogoType + " mit " + this.mclsAppSettings.NoOfNetworkLicenes.ToString() + " Arbeitsplatzlizenz";
					}
					else
					{
						lblInfoZenlaVik.Text = sLogoType + " mit " + this.mclsAppSettings.NoOfNetworkLicenes.ToString() + " Arbeitsplatzlizenzen";
					}
				}
				
				Version v = Assembly.GetExecutingAssembly().GetName().Version;
				msVersion = v.Major.ToString() + "." + v.Minor.ToString() + "." + v.Build.ToString();
				label1.Text = msVersion;
				// For BETA builds the licence end date is appended, for example "... - 31.12.2024"
				// in a German culture.
				if(mclsAppSettings.IsBETAVersion)
				{
					label1.Text += " BETA";
					lblInfoZenlaVik.Text += " - " + mclsAppSettings.LicenceDuration.ToShortDateString();
				}

				// Column names here must match the field names given to the grid columns in
				// SetupGrid.
				DataTable dt = new DataTable("dtTemp");
				iId = 1;
				dt.Columns.Add("ID", Type.GetType("System.Int32"));
				dt.Columns.Add("Module", Type.GetType("System.String"));
				dt.Columns.Add("Licence", Type.GetType("System.String"));

				// Modules are listed in the order of these calls. Each call uses up one ID even
				// when no row is shown, so the IDs can skip numbers.
				AddDataRow(dt, "Kalkulation", this.mclsAppSettings.IsCalculationModulInstalled);
				AddDataRow(dt, "Datanorm Import", this.mclsAppSettings.IsDatanormImportModulInstalled);
				AddDataRow(dt, "Datanorm Export", this.mclsAppSettings.IsDatanormExportModulInstalled);
				AddDataRow(dt, "GAEB" , this.mclsAppSettings.IsGaebModulInstalled);
				AddDataRow(dt, "Fertigung", this.mclsAppSettings.IsManufacturingModulInstalled);
				AddDataRow(dt, "Objekte", this.mclsAppSettings.IsObjectModulInstalled);
				AddDataRow(dt, "Barverkauf", this.mclsAppSettings.IsCashSaleModulInstalled);
				AddDataRow(dt, "Angebot", this.mclsAppSettings.IsOfferModulInstalled);
				AddDataRow(dt, "Auftrag", this.mclsAppSettings.IsOrderModulInstalled);
				AddDataRow(dt, "Lieferschein", this.mclsAppSettings.IsDeliveryNoteModulInstalled);
				AddDataRow(dt, "Bestellung", this.mclsAppSettings.IsSupplierOrderModulInstalled);
				AddDataRow(dt, "Export MS Office", this.mclsAppSettings.IsExporttoOfficeModulInstalled);
				AddDataRow(dt, "Briefe", this.mclsAppSettings.IsLetterModulInstalled);
				AddDataRow(dt, "Inventur", this.mclsAppSettings.IsInventoryModulInstalled);
				AddDataRow(dt, "Terminplaner", this.mclsAppSettings.IsAppointmentModulInstalled);
				AddDataRow(dt, "Mandanten", this.mclsAppSettings.IsCompaniesModulInstalled);
				AddDataRow(dt, "Serviceauftrag", this.mclsAppSettings.IsServiceOrderModulInstalled);
				AddDataRow(dt, "Lager", this.mclsAppSettings.IsStoreModulInstalled);
				AddDataRow(dt, "Scheduler", this.mclsAppSettings.IsSchedulerModulInstalled);
				AddDataRow(dt, "FIBU Export", this.mclsAppSettings.IsAccountingExportModulInstalled);
				AddDataRow(dt, "eMails", this.mclsAppSettings.IseMailsModulInstalled);
				AddDataRow(dt, "Preislisten", this.mclsAppSettings.IsPriceListModulInstalled);
				AddDataRow(dt, "Preisanfrage", this.mclsAppSettings.IsPriceRequestModulInstalled);
				AddDataRow(dt, "XMLImport", this.mclsAppSettings.IsXMLImportModulInstalled);
				AddDataRow(dt, "XMLExport Angebot", this.mclsAppSettings.IsXMLExportOfferModulInstalled);
				AddDataRow(dt, "XMLExport Auftrag", this.mclsAppSettings.IsXMLExportOrderModulInstalled);
				AddDataRow(dt, "XMLExport Lieferschein", this.mclsAppSettings.IsXMLExportDeliveryNoteModulInstalled);
				AddDataRow(dt, "XMLExport Rechnung", this.mclsAppSettings.IsXMLExportInvoiceModulInstalled);
				AddDataRow(dt, "XMLExport Barverkauf", this.mclsAppSettings.IsXMLExportCashSaleModulInstalled);
				AddDataRow(dt, "XMLExport Kundendienstauftrag", this.mclsAppSettings.IsXMLExportServiceOrderModulInstalled);
				AddDataRow(dt, "XMLExport Gutschrift", this.mclsAppSettings.IsXMLExportCreditNoteModulInstalled);
				AddDataRow(dt, "XMLExport Preisanfrage", this.mclsAppSettings.IsXMLExportPriceRequestModulInstalled);
				AddDataRow(dt, "XMLExport Bestellung", this.mclsAppSettings.IsXMLExportSupplierOrderModulInstalled);
				AddDataRow(dt, "Gutschrift", this.mclsAppSettings.IsCreditAdviceModulInstalled);
				AddDataRow(dt, "PocketPC", this.mclsAppSettings.IsPocketPCModulInstalled);
				AddDataRow(dt, "Stueckliste", this.mclsAppSettings.IsArticleAssembliesModulInstalled);
				AddDataRow(dt, "PDF Export", this.mclsAppSettings.IsPDFExportModulInstalled);
				AddDataRow(dt, "Intrastat",this.mclsAppSettings.IsIntrastatModulInstalled);
				AddDataRow(dt, "Lieferscheinabrechnung", this.mclsAppSettings.IsCollectDeliveryNotesModulInstalled);
				AddDataRow(dt, "Pocket Zeiterfassung", this.mclsAppSettings.IsPocketPCTimeModuleInstalled);
				AddDataRow(dt, "Geräteverleih", this.mclsAppSettings.IsInstrumentsModuleInstalled);
                AddDataRow(dt, "Raumverwaltung", this.mclsAppSettings.IsRoomsModuleInstalled);
                AddDataRow(dt, "Datenanalyse", this.mclsAppSettings.IsCubeModuleInstalled);
                AddDataRow(dt, "Outlook", this.mclsAppSettings.IsOutlookModulInstalled);
                AddDataRow(dt, "Gebinde", this.mclsAppSettings.IsArticlesMeasuresModulInstalled);
                AddDataRow(dt, "Önorm", this.mclsAppSettings.IsOENORMModulInstalled);
                AddDataRow(dt, "Leistungsstamm", this.mclsAppSettings.IsSpecificationModulInstalled);
                AddDataRow(dt, "eRechnung an den Bund", this.mclsAppSettings.IsXmlInvoiceModulInstalled);
                AddDataRow(dt, "Aktivitäten", this.mclsAppSettings.IsActivitiesModulInstalled);
                AddDataRow(dt, "Arbeitszeiten", this.mclsAppSettings.IsWorkingTimesModulInstalled);
                AddDataRow(dt, "Artikel Infocenter", this.mclsAppSettings.IsArticlesInfoCenterModulInstalled);
                AddDataRow(dt, "Adressen Infocenter", this.mclsAppSettings.IsAdressInfoCenterModulInstalled);
                AddDataRow(dt, "Kassa", this.mclsAppSettings.IsCashBoxModulInstalled);
                AddDataRow(dt, "RKSV - Kassa", this.mclsAppSettings.IsRKSVCashBoxModulInstalled);
                AddDataRow(dt, "Dokumentvorlagen", this.mclsAppSettings.IsDocsTemplateModulInstalled);
                AddDataRow(dt, "Verfahrensverzeichnis", this.mclsAppSettings.IsPrivacyModulInstalled);
                AddDataRow(dt, "Staffelpreise", mclsAppSettings.IsBulkPricesInstalled);
                AddDataRow(dt, "EDI Import", mclsAppSettings.IsEDIImportModulInstalled);
                AddDataRow(dt, "EDI Export", mclsAppSettings.IsEDIExportModulInstalled);
                AddDataRow(dt, "UGL Import", mclsAppSettings.IsUGLImportModulInstalled);
                AddDataRow(dt, "UGL Export", mclsAppSettings.IsUGLExportModulInstalled);
                AddDataRow(dt, "IDS Schnittstelle", mclsAppSettings.IsIDSInterfaceInstalled);
                AddDataRow(dt, "Dokumentenmanagement", mclsAppSettings.IsDMSModulInstalled);
                AddDataRow(dt, "CRM", mclsAppSettings.IsCRMModulInstalled);
                AddDataRow(dt, "Grid Erweiterungen", mclsAppSettings.IsGridExtendedModulInstalled);
                AddDataRow(dt, "ZUGFerd XmlRechnung", mclsAppSettings.IsZUGFerdModulInstalled);

                // The grid is hidden while the new table is assigned and shown again afterwards.
                grdDatas.Visible = false;
				grdDatas.DataSource = dt;
				grdDatas.Visible = true;
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Shorthand that treats the module as installed.
		/// </summary>
		private void AddDataRow(DataTable dt, string sModule)
		{
			AddDataRow(dt, sModule, true);
		}


		/// <summary>
		/// Adds one module row, or none if the module has neither a licence nor a demo date. Both
		/// the flag and any decrypted demo date decide the text.
		/// </summary>
		private void AddDataRow(DataTable dt, string sModule, bool boModulInstalled)
		{
			try
			{
				string sModul = "";
				
				string sDemo = "";
				// The key removes spaces from the display name: "Datanorm Import" is looked up as
				// MODUL_DatanormImport.
				sModul = sModule.Replace(" ", "");
				if (mclsAppSettings.ReadTblApplication("MODUL_" + sModul) != "")
				{
					sDemo = clsCrypto.Decrypt(mclsAppSettings.ReadTblApplication("MODUL_" + sModul));
				}

				DataRow dr = dt.NewRow();
				
				dr["ID"] = iId;
				dr["Module"] = sModule;
				
				#region Demotimer
				// A stored demo date takes precedence over the plain licence text.
				if (!string.IsNullOrEmpty(sDemo))
				{
					if (boModulInstalled == false)
					{
						//Test, ob auf dem IPC ein (Installationsdatum + x) geändert wurde: MOD 130905
						if (DataHandler.CDate(sDemo) > DateTime.Now.AddDays(32))
						{
							dr["Licence"] = "Manipulierte Demolizenz";
							dt.Rows.Add(dr);
						}
						else
						{
							dr["Licence"] = "Demolizenz abgelaufen/ungültig (" + sDemo + ")";
							dt.Rows.Add(dr);
						}

					}
					else
					{
						// The module is active with a demo date, so the row shows the date it runs
						// until.
						dr["Licence"] = "Demolizenz bis " + sDemo;
						dt.Rows.Add(dr);
					}
				}
				#endregion Demotimer
				// Sonst nur eingeschaltete Module anzeigen
				else if(boModulInstalled)
				{
					dr["Licence"] = "gültige Lizenz";
					dt.Rows.Add(dr);
				}
				// nächste ID
				iId++;
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Builds the three grid columns in one band and optionally restores the user's saved
		/// layout.
		/// </summary>
		private void SetupGrid() 
		{
			try
			{
				// die CollectionBase bereinigen
				SDGridBand bnd0 = new SDGridBand();
                // Starts from an empty band and an empty column set, so repeated calls do not
                // duplicate columns.
                bnd0.Columns.Clear();
                
                GridView1.Columns.Clear();

				// Definition der Spalten

				BandedGridColumn col0 = AppRoutines.GetDefaultColumn("ID", "ID", false, 70, false);
				// The ID column is centred; its width is 70 and the Module and Licence columns are
				// 200 and 150.
				col0.AppearanceCell.Options.UseTextOptions = true;
				col0.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

                GridView1.AddGridColumn(bnd0, col0);
                GridView1.AddGridColumn(bnd0, AppRoutines.GetDefaultColumn("Module", "Modul", true, 200, false));
                GridView1.AddGridColumn(bnd0, AppRoutines.GetDefaultColumn("Licence", "Lizenz", true, 150, false));

				// Band hinzufügen
				GridView1.Bands.Add(bnd0);
				
				// The layout file is per grid, form and user, for example
				// Layout\grdDatas_frmCodes_7.xml under AppPath for user 7.
				if(mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					string sXmlDataFile = AppSettings.AppPath + "\\Layout\\" + grdDatas.Name + "_" + grdDatas.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId.ToString() + ".xml";
					AppRoutines.RestoreGridLayout(grdDatas, sXmlDataFile, false);
				}

			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        #endregion Methods 

    }
}
