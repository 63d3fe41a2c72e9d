/*
 * Shows one article's stock and disposition rows in a form whose fields are put into non-edit
 * mode, and lets the user open related documents or create new ones for that article. On load the
 * combo lists are filled, the grid columns and context menu are built, and RecordDisplay reads the
 * article, fills the header fields and the stock tooltip, then calls RecordDatasDisplay to bind
 * the disposition rows to the grid. Every reread goes through the single shared Articles object,
 * keyed by the article ID given at construction. Both order-creating methods follow the same path:
 * a quantity dialog, a document head and detail lines written inside one transaction, a commit, a
 * modal viewer for the new document, and a grid reload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using ZallaFen.Select;
using ZallaFen;
using static ZallaFen.ExHandler;
using ZenlaVik.Tables;
using static ZallaFen.DataHandler;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ZenlaVik
{
	/// <summary>
	/// Form for a single article; callers must set mbCanOpenDocs before the form loads, because
	/// Load and RecordSelected read it.
	/// </summary>
	public class frmArticleDispo_Details : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// When false, Load hides the production and purchase buttons and double-clicking a row
		/// opens nothing. Load reads it only once, so setting it after the form is shown does not
		/// change the buttons.
		/// </summary>
		public bool					mbCanOpenDocs;

		public string msIdAdress = "";
		/// <summary>
		/// Article key received by the constructor. RecordDisplay and RecordDatasDisplay always
		/// read by this value, so they show this article even after btnShowArticle_Click has read
		/// another record into mclsArticles.
		/// </summary>
		private string sIdArticle = "";

		private AppSettings					mclsAppSettings;
		/// <summary>
		/// Shared record object. RecordDisplay, RecordDatasDisplay and btnShowArticle_Click all
		/// read into it, and the order methods take the article ID, descriptions and prices from
		/// whatever it last read. CreateProductionOrder briefly attaches its transaction to it.
		/// </summary>
		private Articles					mclsArticles;

		private DevExpress.XtraEditors.PanelControl panelDatas;
		private ZallaFen.Controls.IO.SDTextBox ptxtId;
		private ZallaFen.Controls.IO.SDTextBox ptxtMatchcode;
		private DevExpress.XtraEditors.LabelControl lblMatchcode;
		private DevExpress.XtraEditors.LabelControl lblId;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescriptionLine1;
		private DevExpress.XtraEditors.LabelControl lblDescriptionLine1;
		private ZallaFen.Controls.IO.SDTextBox ptxtMinimumStock;
		private DevExpress.XtraEditors.LabelControl label1;
		private ZallaFen.Controls.IO.SDTextBox ptxtStock;
		private DevExpress.XtraEditors.LabelControl lblStock;
		private ZallaFen.Controls.IO.SDCombiBox pcmbGrouping;
		private ZallaFen.Controls.IO.SDCombiBox pcmbArticleType;
		private ZallaFen.Controls.IO.SDCombiBox pcmbGroupingSub;
		private DevExpress.XtraEditors.LabelControl lblGroupingSub;
		private DevExpress.XtraEditors.LabelControl lblArticleType;
		private DevExpress.XtraEditors.LabelControl lblGrouping;
		private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine2;
		private DevExpress.XtraEditors.LabelControl lblDescriptionLine2;
		private DevExpress.XtraGrid.GridControl grdRecords;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
		private DevExpress.XtraEditors.SimpleButton btnProduction;
		private DevExpress.XtraEditors.SimpleButton btnPurchase;
		private DevExpress.XtraEditors.SimpleButton btnViewRefresh;
		private ContextMenuStrip cmnuDetails;
		private DevExpress.XtraEditors.SimpleButton btnShowArticle;
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// SetFormValues runs before InitializeComponent and SetupForm after it. The article is not
		/// read here; the first read happens in Load through RecordDisplay.
		/// </summary>
		public frmArticleDispo_Details(AppSettings clsAppSettings, string sID)
		{
			mclsAppSettings = clsAppSettings;
			mclsAppSettings.SetFormValues(this);
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		
			mclsAppSettings.SetupForm(this);

			sIdArticle = sID;
			mclsArticles = new Articles(clsAppSettings.Connection);

		}

		private bool IsModified
		{
			get{return ScreenHandler.IsModified(this);}
		}


        /// <summary>
        /// Supplies the form border painter, built with the shared default font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

		/// <summary>
		/// Inserts a document-preview entry and a separator at the top of cmnuDetails. It must run
		/// after Load has assigned cmnuDetails, because InitializeComponent never creates that
		/// menu. Any exception here is swallowed and the menu stays as it was.
		/// </summary>
		private void ExtendContextMenue()
		{
			try
			{
				//Erweitert ein Kontextmenü um benötigte Funktionalität
				//Belegvorschau-Zeile
				ContextMenuStrip ctxMnu = this.cmnuDetails;

				//Kontextmenueintrag zum Anzeigen des Belegs einfuegen
				ToolStripMenuItem mnuShowDoc = new ToolStripMenuItem();
				mnuShowDoc.Name = "mnu_ShowDoc";
				mnuShowDoc.Text = "Dokument anzeigen";
				mnuShowDoc.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 76);
				mnuShowDoc.Click += new System.EventHandler(this.mnu_ShowDoc_Click);
				// Index 0 places the entry above the standard grid items, and the separator at
				// index 1 divides it from them.
				ctxMnu.Items.Insert(0, mnuShowDoc);

				//Seperator einfuegen
				ToolStripSeparator Seperator1 = new ToolStripSeparator();
				Seperator1.Name = "Seperator1";
				ctxMnu.Items.Insert(1, Seperator1);
			}
			catch(System.Exception)
			{
			}
		}

		/// <summary>
		/// Returns true on every path, including after an exception has been shown, so the closing
		/// handler never cancels.
		/// </summary>
		private bool CancelEdit()
		{
			bool boRetVal = true;

			try
			{
				return boRetVal;
			}
			catch(System.Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return boRetVal;
			}
		}

		/// <summary>
		/// Stores the form's settings through SetIniFormValues before anything is released. This
		/// happens on both the disposing path and the non-disposing path.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			this.mclsAppSettings.SetIniFormValues(this);

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Procedures …berschrieben
		/// <summary>
		/// Fills the header from the article record and builds the stock tooltip. It calls
		/// RecordDatasDisplay at the end, so one call refreshes both the header and the grid.
		/// Errors are shown and not rethrown, so a failed read leaves the controls as they were.
		/// </summary>
		private void RecordDisplay()
		{
			try
			{
				#region Hauptdatensatz anzeigen
				mclsArticles.Read(sIdArticle, enuExHandling.DisplayError);
				// DisplayAtForm fills the controls by their DataField names, such as ID,
				// Matchcode, DescriptionLine1 and Grouping.
				mclsArticles.DisplayAtForm(this);

				// The unit suffix is the sales measure, falling back to the purchase measure when
				// that is empty. For example, sales "" and purchase "kg" gives the suffix "kg".
				string sMeasure = CString(mclsArticles.SalesMeasure);
				if (sMeasure == "") sMeasure = CString(mclsArticles.PurchaseMeasure);

				// Only hides the button and never shows it again; Load may already have hidden it
				// when mbCanOpenDocs is false.
				if (!this.mclsArticles.HasAssembly.CBoolean()) this.btnProduction.Visible = false;

				// An empty filter means stock from all companies. Otherwise only rows of the
				// current company ID count, and the same rule is used in RecordDatasDisplay.
				string sFilter = "";
				if (this.mclsAppSettings.IniValues.Program_StockUseAllCompanies == false)
					sFilter = this.mclsAppSettings.IdCompany.ToString();

				// Stays 0 for non-stock articles and when the query returns null, so the stock box
				// then shows zero followed by the unit.
				double dblStockAll = 0;
				if(CBoolean(mclsArticles.MustHaveStock))
				{
					SuperToolTip sTTStockRooms = new SuperToolTip();
					SuperTipHelper.SetTitleItem(sTTStockRooms, "Lagerstände");

					DataTable dtbl = mclsArticles.Stock.Query(this.mclsArticles.ID.ToString(), sFilter, enuExHandling.SuppressNotFound);
					if(dtbl != null)
					{
						double dblSum = 0;
						string tmpStockRooms = "";
						// Adds one tooltip line per stock room, "IdStockRoom StockRoom: Stock",
						// and sums the stock. Rows (1, Main, 5) and (2, Outer, -2) give two lines
						// and a total of 3.
						for(int i = 0; i < dtbl.Rows.Count; i++)
						{
							if (!string.IsNullOrEmpty(tmpStockRooms)) tmpStockRooms += Environment.NewLine;
							tmpStockRooms += CString(dtbl.Rows[i]["IdStockRoom"]) + " " + CString(dtbl.Rows[i]["StockRoom"]) + ": " +
								FormatValue(dtbl.Rows[i]["Stock"], DataTypes.enuSDTypeCodes.DataTypeDouble);
							dblSum += CDouble(dtbl.Rows[i]["Stock"]);
						}
						dblStockAll = dblSum;
						SuperTipHelper.SetContentItem(sTTStockRooms, tmpStockRooms);
						// The total footer is added only when the sum is non-zero, so rooms
						// cancelling each other out (5 and -5) show no footer.
						if (dblStockAll != 0) SuperTipHelper.SetFooterItem(sTTStockRooms, "Gesamtlagerstand: " + FormatValue(dblStockAll, DataTypes.enuSDTypeCodes.DataTypeDouble));

						// Replaces the tooltip that the designer set on ptxtStock with the
						// per-room breakdown.
						this.ptxtStock.SuperTip = sTTStockRooms;
					}
				}
				else
				{
					// For non-stock articles, retitles the tooltip that is already on the control
					// instead of building a new one.
					SuperTipHelper.SetTitleItem(this.ptxtStock.SuperTip, "nicht lagerfähiger Artikel");
				}

				// Both boxes use the "0.00" format followed by the unit chosen above. The stock
				// box shows the summed room stock, not a value stored on the article.
				this.ptxtStock.Text = FormatValue(dblStockAll, "0.00") + " " + sMeasure;
				this.ptxtMinimumStock.Text = FormatValue(mclsArticles.MinimumStock, "0.00") + " " + sMeasure;
				//Focus auf Control setzen
				this.ActiveControl = this.ptxtId;
				#endregion Hauptdatensatz anzeigen

				#region Subdatensatz anzeigen
				
				// Runs after the header so the grid is loaded last. RecordDatasDisplay rereads the
				// article itself.
				RecordDatasDisplay();
				#endregion Subdatensatz anzeigen
			}
			catch(System.Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Reloads only the grid. The refresh button and both order methods call it on its own,
		/// which is why it rereads the article rather than relying on RecordDisplay.
		/// </summary>
		private void RecordDatasDisplay()
		{
			try
			{
				#region Subdatensatz anzeigen
				mclsArticles.Read(sIdArticle, enuExHandling.DisplayError);

				string sFilter = "";
				if (this.mclsAppSettings.IniValues.Program_StockUseAllCompanies == false)
					sFilter = this.mclsAppSettings.IdCompany.ToString();

				// The columns built in SetupGrid bind to this table by field name, for example
				// IdDoc, DispStock and DispMinimumStock.
				DataTable dtblRecords = mclsArticles.DispoDetailTable(this.sIdArticle, sFilter);
			
				// The new source is swapped in between BeginUpdate and EndUpdate with the grid
				// hidden. The grid then repaints once, after the new rows are in place.
				grdRecords.BeginUpdate();
				grdRecords.Visible = false;
				grdRecords.DataSource = dtblRecords;
				grdRecords.Visible = true;
				grdRecords.EndUpdate();
				#endregion Subdatensatz anzeigen
			}
			catch(System.Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}	
		}

		/// <summary>
		/// Rebuilds all grid columns from scratch. Each column gets its field name and caption
		/// through AppRoutines.GetDefaultColumn and is placed in gridBand1.
		/// </summary>
		private void SetupGrid()
		{
			//Den Aufbau des Grids für die Artikelauflistung
			try
			{
				// Clearing first means a repeated call does not duplicate the columns.
				gridBand1.Columns.Clear();
				this.GridView1.Columns.Clear();

				DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col;

				col = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 60, false);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, col);

				col = AppRoutines.GetDefaultColumn("IdDocType", "Dokumenttyp", false, 60, false);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, col);

				col = AppRoutines.GetDefaultColumn("DocText", "Dokumentart", false, 60, false);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, col);

				col = AppRoutines.GetDefaultColumn("UsedDate", "Termin", true, 75, false);
				// Dates are shown through the custom formatter "MySqlDate" when the database is
				// MySQL, and as dd.MM.yyyy otherwise.
				if (this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL)
				{
					col.DisplayFormat.Format = new SDCustomFormatter();
					col.DisplayFormat.FormatString = "MySqlDate";
					col.DisplayFormat.FormatType = FormatType.Custom;
				}
				else
				{
					col.DisplayFormat.FormatString = "dd.MM.yyyy";
					col.DisplayFormat.FormatType = FormatType.DateTime;
				}
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, col);

				col = AppRoutines.GetDefaultColumn("IdDoc", "Belegnummer", true, 60, false);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, col);

				col = AppRoutines.GetDefaultColumn("PosNr", "Position", true, 40, false);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, col);

				col = AppRoutines.GetDefaultColumn("Line", "Zeile", false, 60, false);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, col);

				col = AppRoutines.GetDefaultColumn("Description", "Vorgang", true, 100, false);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, col);

				col = AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", false, 100, false);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, col);

				col = AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", false, 100, false);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, col);

				// This caption comes from the ini settings, not from a fixed text.
				col = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 100, false);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, col);

				col = AppRoutines.GetDefaultColumn("Quantity", "Menge", true, 60, false);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, col);

				col = AppRoutines.GetDefaultColumn("DispMinimumStock", "Mindestbestand Unt.", false, 60, false);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, col);
				// Colours the whole row medium violet red when DispMinimumStock is below 0. The
				// tag is a name for the rule, unique per column.
				StyleFormatCondition sfc = new StyleFormatCondition();
				sfc.Tag = "frmArticleDispo_Details_DispMinimumStock";
				sfc.Appearance.ForeColor = Color.MediumVioletRed;
				sfc.Appearance.Options.UseForeColor = true;
				sfc.ApplyToRow = true;
				sfc.Column = col;
				sfc.Condition = FormatConditionEnum.Less;
				sfc.Value1 = 0;
				this.GridView1.FormatConditions.Add(sfc);

				col = AppRoutines.GetDefaultColumn("DispStock", "disp. Lagerstand", true, 60, false);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, col);
				// Second rule: the whole row turns red when DispStock is below 0.
				sfc = new StyleFormatCondition();
				sfc.Tag = "frmArticleDispo_Details_DispStock";
				sfc.Appearance.ForeColor = Color.Red;
				sfc.Appearance.Options.UseForeColor = true;
				sfc.ApplyToRow = true;
				sfc.Column = col;
				sfc.Condition = FormatConditionEnum.Less;
				sfc.Value1 = 0;
				this.GridView1.FormatConditions.Add(sfc);

				// The band is added to the view only after it holds all the columns.
				GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBand1 });

				// Runs after the defaults are built, so a saved layout overrides them. For user 7
				// the file is AppPath\Layout\grdRecords_frmArticleDispo_Details_7.xml.
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					string sLayoutPath = AppSettings.AppPath + @"\Layout\" + this.grdRecords.Name + "_" + this.grdRecords.FindForm().Name.ToString() + "_" + this.mclsAppSettings.UserId + ".xml";
					AppRoutines.RestoreGridLayout(grdRecords, sLayoutPath, false);
				}
			}
			catch(System.Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Opens the document behind the focused row in a modal document form. This needs
		/// mbCanOpenDocs, a data row rather than a group row, a bound source and a non-empty IdDoc.
		/// The row's IdDocType, IdCompany and IdDoc select the document.
		/// </summary>
		private void RecordSelected()
		{
			try
			{
				if (this.mbCanOpenDocs)
				{
					if (!GridView1.IsGroupRow(GridView1.FocusedRowHandle) && grdRecords.DataSource != null && string.Compare(GridView1.GetFocusedRowCellValue("IdDoc").ToString(), "", false) != 0)
					{
						string sIdDoc = GridView1.GetFocusedRowCellValue("IdDoc").ToString();
						string sIdCompany = GridView1.GetFocusedRowCellValue("IdCompany").ToString();
						string sIdDocType = GridView1.GetFocusedRowCellValue("IdDocType").ToString();
						// The using block disposes the document form once its dialog closes. The
						// grid is not reloaded afterwards.
						using (frmDocsMerchandise frmDocs = new frmDocsMerchandise(this.mclsAppSettings, ZallaFen.DataHandler.CInt(sIdDocType)))
						{
							frmDocs.DefaultIdDoc = sIdDoc;
							frmDocs.DefaultIdCompany = ZallaFen.DataHandler.CInt(sIdCompany);
							frmDocs.ShowDialog();
						}
					}
				}
			}
			catch(System.Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Creates a new document with one line for this article. It shows the quantity dialog,
		/// writes the head and the line in one transaction, commits, opens the new document, and
		/// then reloads the grid. If the dialog is cancelled, nothing is written.
		/// </summary>
		private void CreatePurchaseOrder()
		{
			IDbTransaction transTemp = null;
			try
			{
				// The article's IdSupplier1 is the starting address. The dialog may change it, and
				// its result is read back below.
				string sIdAdress = mclsArticles.IdSupplier1.ToString();
				string sNewDocDetailId = "";
				bool bDialogRunOK = false;
				DateTime dtmDeliveryDate = System.DateTime.MinValue;
				double dblQuantity = 1;

				// The same document type number, 50, is passed to the dialog, to DocsMerchandise
				// and to the viewer; they must stay in step.
				frmArticleDispo_Quantity frmPoQ = new frmArticleDispo_Quantity(this.mclsAppSettings, this.mclsArticles.ID.ToString(), 50);
				frmPoQ.sIdAdress = sIdAdress;
				frmPoQ.ShowDialog();
				bDialogRunOK = frmPoQ.mbOkClicked;
				dtmDeliveryDate = frmPoQ.mdSelectedDate;
				sIdAdress = frmPoQ.sIdAdress;
				dblQuantity = frmPoQ.dblQuantity;
				// All dialog results are copied before Dispose. Cancel returns here, before any
				// transaction is opened.
				frmPoQ.Dispose();
				if (!bDialogRunOK) return;


				// Every write from here up to the commit uses transTemp. An exception rolls them
				// all back in the catch, so no head is left without its line and no half-made
				// placeholder address remains.
				transTemp = this.mclsAppSettings.Connection.BeginTransaction();

				//der Artikel in der Bestellung ist nicht beim Kunden angelegt
				//Daher wird der Platzhalter-Adresse benutzt
				Adress clsClientTmp = new Adress(this.mclsAppSettings.Connection, transTemp);
				// The placeholder address "99999" is created only when no address was chosen and
				// that record does not exist yet. SuppressNotFound makes a missing record return
				// false instead of showing an error. Its defaults come from the ini settings.
				if (sIdAdress == "" && !clsClientTmp.Read("99999", enuExHandling.SuppressNotFound))
				{
					clsClientTmp.Add("99999");
					clsClientTmp.CompanyName1 = "Diverse Kunden + Lieferanten";
					clsClientTmp.Matchcode = "Diverse";
					clsClientTmp.IdCountry = this.mclsAppSettings.IniValues.Adress_DefaultCountry;
					clsClientTmp.IdAccount = this.mclsAppSettings.IniValues.Adress_DefaultAccount;
					clsClientTmp.IsClient = true;
					clsClientTmp.IsSupplier = true;
					clsClientTmp.PaymentDiscount = this.mclsAppSettings.IniValues.Adress_DefaultPaymentDiscount;
					clsClientTmp.PaymentDiscountDays = this.mclsAppSettings.IniValues.Adress_DefaultPaymentDiscountDays;
					clsClientTmp.PaymentDays = this.mclsAppSettings.IniValues.Adress_DefaultPaymentDays;
					clsClientTmp.IdTermsOfPayment = this.mclsAppSettings.IniValues.Adress_DefaultPaymentTerms;
					clsClientTmp.IdTermsOfPaymentInvoice = this.mclsAppSettings.IniValues.Adress_DefaultPaymentTermsInvoice;
					clsClientTmp.IdVAT = this.mclsAppSettings.GetVATSettingFromCountry(CString(clsClientTmp.IdCountry), transTemp);
					clsClientTmp.Update();
				}

				// Takes the connection, the transaction, the current company, the document type
				// and the distinct-sums setting; Add then starts a new head.
				DocsMerchandise clsDocsMerchTmp = new DocsMerchandise(this.mclsAppSettings.Connection, transTemp, this.mclsAppSettings.IdCompany, 50, this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

				clsDocsMerchTmp.Add();
				clsDocsMerchTmp.IdClerk = this.mclsAppSettings.UserId;
				clsDocsMerchTmp.DocDate = DateTime.Now;
				// An empty address falls back to the placeholder ID.
				if (sIdAdress == "")
				{
					clsDocsMerchTmp.IdAdress = "99999";
				}
				else
				{
					clsDocsMerchTmp.IdAdress = sIdAdress;
				}

				//Sicherstellen dass alle Adressinformationen übernommen wurden
				clsClientTmp.Read(clsDocsMerchTmp.IdAdress.ToString(), enuExHandling.DisplayError);
				// The chosen address was read just above. Its ID and address fields are copied
				// onto the head, so IdAdress and IdDeliveryAdress both hold the stored record's
				// ID.
				clsDocsMerchTmp.IdAdress = clsClientTmp.ID.ToString();
				clsDocsMerchTmp.IdDeliveryAdress = clsClientTmp.ID.ToString();
				clsDocsMerchTmp.CompanyName1 = clsClientTmp.CompanyName1.ToString();
				clsDocsMerchTmp.CompanyName2 = clsClientTmp.CompanyName2.ToString();
				clsDocsMerchTmp.City = clsClientTmp.City.ToString();
				clsDocsMerchTmp.Street = clsClientTmp.Street.ToString();
				clsDocsMerchTmp.Zip = clsClientTmp.Zip.ToString();
				clsDocsMerchTmp.IdCountry = clsClientTmp.IdCountry;

				//Freie Textfelder übernehmen
				clsDocsMerchTmp.FieldValSet("FreeTextField1",clsClientTmp.FieldValGet("FreeTextField1"));
				clsDocsMerchTmp.FieldValSet("FreeTextField2",clsClientTmp.FieldValGet("FreeTextField2"));
				clsDocsMerchTmp.FieldValSet("FreeTextField3",clsClientTmp.FieldValGet("FreeTextField3"));
				clsDocsMerchTmp.FieldValSet("FreeTextField4",clsClientTmp.FieldValGet("FreeTextField4"));
				clsDocsMerchTmp.FieldValSet("FreeTextField5",clsClientTmp.FieldValGet("FreeTextField5"));

				// Order date equals the document date, and the delivery date comes from the
				// dialog. Delivery week, year and the surcharge values start at 0.
				clsDocsMerchTmp.IdCompany = this.mclsAppSettings.IdCompany;
				clsDocsMerchTmp.DateOfOrder = clsDocsMerchTmp.DocDate;
				clsDocsMerchTmp.DeliveryDate = dtmDeliveryDate;
				clsDocsMerchTmp.DeliveryWeek = 0;
				clsDocsMerchTmp.DeliveryYear = 0;
				clsDocsMerchTmp.CalcNetPlusSurcharge = 0;
				clsDocsMerchTmp.CalcSurchargePercent = 0;
				clsDocsMerchTmp.DocsShowRebatInPiecePrice = this.mclsAppSettings.IniValues.DocsShowRebatInPiecePrice;
				//Setzen der mitgegebenen ZahlungsKontenNr
				clsDocsMerchTmp.IdAccount = this.mclsAppSettings.IniValues.DocsDefaultAccount;
				// MWST-Settings auf der Kreditor-Adresse ausleiten
				clsDocsMerchTmp.VATSettings = this.mclsAppSettings.GetVATSettingFromAdress(clsDocsMerchTmp.IdAdress.ToString(), transTemp);
				// The head is saved before the detail line so that IdDoc exists. The new ID is
				// captured right after.
				clsDocsMerchTmp.Update();

				sNewDocDetailId = clsDocsMerchTmp.IdDoc.ToString();

				// Writes a single line, position "1." of type "A", with the dialog quantity. Its
				// prices, unit and weight come from the article's purchase fields, and the piece
				// price equals the purchase price.
				clsDocsMerchTmp.Details.Add();
				clsDocsMerchTmp.Details.PosNr = "1.";
				clsDocsMerchTmp.Details.PosType = "A"; 
				clsDocsMerchTmp.Details.CalcNetPlusSurcharge = clsDocsMerchTmp.CalcNetPlusSurcharge;
				clsDocsMerchTmp.Details.IdArticle = this.mclsArticles.ID;
				clsDocsMerchTmp.Details.DescriptionLine1 = this.mclsArticles.DescriptionLine1;
				clsDocsMerchTmp.Details.DescriptionLine2 = this.mclsArticles.DescriptionLine2;
				clsDocsMerchTmp.Details.DescriptionDetails = this.mclsArticles.DescriptionDetails;
				clsDocsMerchTmp.Details.Quantity = dblQuantity;

				//Preisfindung auf den Artikel
				clsDocsMerchTmp.Details.PurchasePriceMisc = this.mclsArticles.PurchasePrice;
				clsDocsMerchTmp.Details.PriceUnit = this.mclsArticles.PurchasePriceUnit;
				clsDocsMerchTmp.Details.PurchaseRebatMisc = this.mclsArticles.PurchaseRebat;
				clsDocsMerchTmp.Details.PiecePrice = this.mclsArticles.PurchasePrice;
				clsDocsMerchTmp.Details.MaterialWeightKg = this.mclsArticles.MaterialWeightKg;
				//Einkaufsmengeneinheit
				clsDocsMerchTmp.Details.Measure = this.mclsArticles.PurchaseMeasure;

				clsDocsMerchTmp.Details.FieldValSet("IdKindOfBusiness", this.mclsArticles.FieldValGet("IdKindOfBusiness"));
				clsDocsMerchTmp.Details.FieldValSet("IdKindOfTransport", this.mclsArticles.FieldValGet("IdKindOfTransport"));
				clsDocsMerchTmp.Details.FieldValSet("IdStatisticExport", this.mclsArticles.FieldValGet("IdStatisticExport"));
				clsDocsMerchTmp.Details.FieldValSet("IdStatisticImport", this.mclsArticles.FieldValGet("IdStatisticImport"));

				//MWST-Settings aus dem Beleg ausleiten
				string sVATSettings = clsDocsMerchTmp.VATSettings.ToString();
				// The article is reread inside the transaction, and its IdVAT is mapped through
				// the head's VAT settings. When the mapping returns empty, the line keeps the
				// IdVAT it already had.
				clsDocsMerchTmp.Details.Articles.Transaction = transTemp;
				if (clsDocsMerchTmp.Details.Articles.Read(clsDocsMerchTmp.Details.IdArticle.ToString()))
				{
					string sIdVatNew = CString(this.mclsAppSettings.GetIdVATfromIDs(CInt(clsDocsMerchTmp.Details.Articles.IdVAT), sVATSettings, transTemp));
					if (!string.IsNullOrEmpty(sIdVatNew) )
					{
						clsDocsMerchTmp.Details.IdVAT = sIdVatNew;
					}
				}
				clsDocsMerchTmp.Details.Update();

				// Committing before the viewer opens and clearing transTemp means the catch never
				// rolls back a committed transaction if the viewer or the reload throws.
				transTemp.Commit();
				transTemp = null;

				// Opens the new document by its ID in the current company, then reloads the grid
				// so the new row appears.
				using (frmDocsMerchandise frmDocs = new frmDocsMerchandise(this.mclsAppSettings, 50))
				{
					//Beleg anzeigen
					frmDocs.DefaultIdDoc = sNewDocDetailId;
					frmDocs.DefaultIdCompany = this.mclsAppSettings.IdCompany;
					frmDocs.ShowDialog();
				}
				RecordDatasDisplay();
			}
			catch (System.Exception exc)
			{
				// Rolls back only when the transaction is still open, that is, when the failure
				// happened before the commit.
				if (transTemp != null)
				{
					transTemp.Rollback();
					transTemp = null;
				}
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Builds a document whose lines are the article's assembly list, one line per component.
		/// The same order of steps applies as in CreatePurchaseOrder: quantity dialog, transaction,
		/// commit, viewer, reload.
		/// </summary>
		private void CreateProductionOrder()
		{
			IDbTransaction transTemp = null;
			try
			{
				string sIdAdress = "";
				// The address is the current company's own address record. When that is missing or
				// empty, it becomes the placeholder "99999".
				if (this.mclsAppSettings.Companies.Read(this.mclsAppSettings.IdCompany.ToString()) && !string.IsNullOrEmpty(this.mclsAppSettings.Companies.IdAdress.ToString()))
					sIdAdress = this.mclsAppSettings.Companies.IdAdress.ToString();
				if (string.IsNullOrEmpty(sIdAdress)) sIdAdress = "99999";

				string sNewDocDetailId = "";
				bool bDialogRunOK = false;
				DateTime dtmDeliveryDate = System.DateTime.MinValue;
				double dblQuantity = 1;

				// Type 21 is used here, for the dialog, the document and the viewer alike. Only
				// the date and quantity are read back; the address picked above is kept.
				frmArticleDispo_Quantity frmPoQ = new frmArticleDispo_Quantity(this.mclsAppSettings, this.mclsArticles.ID.ToString(), 21);
				frmPoQ.sIdAdress = sIdAdress;
				frmPoQ.ShowDialog();
				bDialogRunOK = frmPoQ.mbOkClicked;
				dtmDeliveryDate = frmPoQ.mdSelectedDate;
				dblQuantity = frmPoQ.dblQuantity;
				frmPoQ.Dispose();
				if (!bDialogRunOK) return;

				transTemp = this.mclsAppSettings.Connection.BeginTransaction();

				DocsMerchandise clsDocsCustomerTmp = new DocsMerchandise(this.mclsAppSettings.Connection, transTemp, this.mclsAppSettings.IdCompany, 21, this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
				clsDocsCustomerTmp.Add();

				clsDocsCustomerTmp.IdClerk = this.mclsAppSettings.UserId;
				clsDocsCustomerTmp.DocDate = System.DateTime.Now;
				if (sIdAdress == "")
				{
					clsDocsCustomerTmp.IdAdress = "99999";
				}
				else
				{
					clsDocsCustomerTmp.IdAdress = sIdAdress;
				}

				//der Artikel in der Bestellung ist nicht beim Kunden angelegt
				//Daher wird der Platzhalter-Adresse benutzt
				Adress clsClientTmp = new Adress(this.mclsAppSettings.Connection, transTemp);
				// Unlike the purchase path, this makes sure the placeholder exists on every run,
				// whichever address is used.
				if (! clsClientTmp.Read("99999", enuExHandling.SuppressNotFound) )
				{
					clsClientTmp.Add("99999");
					clsClientTmp.CompanyName1 = "Diverse Kunden + Lieferanten";
					clsClientTmp.Matchcode = "Diverse";
					clsClientTmp.IdCountry = this.mclsAppSettings.IniValues.Adress_DefaultCountry;
					clsClientTmp.IdAccount = this.mclsAppSettings.IniValues.Adress_DefaultAccount;
					clsClientTmp.IsClient = true;
					clsClientTmp.IsSupplier = true;
					clsClientTmp.PaymentDiscount = this.mclsAppSettings.IniValues.Adress_DefaultPaymentDiscount;
					clsClientTmp.PaymentDiscountDays = this.mclsAppSettings.IniValues.Adress_DefaultPaymentDiscountDays;
					clsClientTmp.PaymentDays = this.mclsAppSettings.IniValues.Adress_DefaultPaymentDays;
					clsClientTmp.IdTermsOfPayment = this.mclsAppSettings.IniValues.Adress_DefaultPaymentTerms;
					clsClientTmp.IdTermsOfPaymentInvoice = this.mclsAppSettings.IniValues.Adress_DefaultPaymentTermsInvoice;
					clsClientTmp.IdVAT = this.mclsAppSettings.GetVATSettingFromCountry(CString(clsClientTmp.IdCountry),null);
					clsClientTmp.Update();
				}

				//Sicherstellen dass alle Adressinformationen übernommen wurden
				clsClientTmp.Read(clsDocsCustomerTmp.IdAdress.ToString(), enuExHandling.DisplayError);
				// The read above loads the chosen address, and its ID and address fields are
				// copied onto the head.
				clsDocsCustomerTmp.IdAdress = clsClientTmp.ID.ToString();
				clsDocsCustomerTmp.IdDeliveryAdress = clsClientTmp.ID.ToString();
				clsDocsCustomerTmp.CompanyName1 = clsClientTmp.CompanyName1.ToString();
				clsDocsCustomerTmp.CompanyName2 = clsClientTmp.CompanyName2.ToString();
				clsDocsCustomerTmp.City = clsClientTmp.City.ToString();
				clsDocsCustomerTmp.Street = clsClientTmp.Street.ToString();
				clsDocsCustomerTmp.Zip = clsClientTmp.Zip.ToString();

				//Freie Textfelder übernehmen
				clsDocsCustomerTmp.FieldValSet("FreeTextField1",clsClientTmp.FieldValGet("FreeTextField1"));
				clsDocsCustomerTmp.FieldValSet("FreeTextField2",clsClientTmp.FieldValGet("FreeTextField2"));
				clsDocsCustomerTmp.FieldValSet("FreeTextField3",clsClientTmp.FieldValGet("FreeTextField3"));
				clsDocsCustomerTmp.FieldValSet("FreeTextField4",clsClientTmp.FieldValGet("FreeTextField4"));
				clsDocsCustomerTmp.FieldValSet("FreeTextField5",clsClientTmp.FieldValGet("FreeTextField5"));

				clsDocsCustomerTmp.IdCompany = this.mclsAppSettings.IdCompany;
				clsDocsCustomerTmp.DateOfOrder = clsDocsCustomerTmp.DocDate;
				clsDocsCustomerTmp.DeliveryDate = dtmDeliveryDate;
				clsDocsCustomerTmp.CalcNetPlusSurcharge = 0;
				clsDocsCustomerTmp.CalcSurchargePercent = 0;
				// The head stores the article ID and the dialog quantity in the fields
				// IdArticleProduction and QuantityProduction. Each line's quantities are taken as
				// stored in the assembly rows.
				clsDocsCustomerTmp.FieldValSet("IdArticleProduction", this.mclsArticles.ID);
				clsDocsCustomerTmp.FieldValSet("QuantityProduction", dblQuantity);
				clsDocsCustomerTmp.DocsShowRebatInPiecePrice = this.mclsAppSettings.IniValues.DocsShowRebatInPiecePrice;
				//Setzen der mitgegebenen ZahlungsKontenNr
				clsDocsCustomerTmp.IdAccount = this.mclsAppSettings.IniValues.DocsDefaultAccount;
				// MWST-Settings auf der Debitor-Adresse ausleiten
				clsDocsCustomerTmp.VATSettings = this.mclsAppSettings.GetVATSettingFromAdress(clsDocsCustomerTmp.IdAdress.ToString(), transTemp);
						
				clsDocsCustomerTmp.Update();

				sNewDocDetailId = clsDocsCustomerTmp.IdDoc.ToString();
				//An dieser Stelle wird die Stückliste in die Bestell-Positionen eingefügt
				this.mclsArticles.Transaction = transTemp;
				// The assembly query runs in the transaction attached to mclsArticles just before
				// it. The transaction is detached right after, and again in the catch, so
				// mclsArticles is not left bound to a finished transaction.
				DataTable dtblRecords = this.mclsArticles.Assembly.Query("", enuExHandling.SuppressAll);
				this.mclsArticles.Transaction = null;
				// A separate Articles object reads the components so that mclsArticles keeps the
				// displayed article.
				Articles clsArticlesTmp = new Articles(this.mclsAppSettings.Connection, transTemp);
				int iCntr = 1;
				foreach (DataRow dtrArticle in dtblRecords.Rows)
				{
					clsArticlesTmp.Read(dtrArticle["ArticleId"].ToString(), enuExHandling.DisplayError);
					clsDocsCustomerTmp.Details.Add();
					clsDocsCustomerTmp.Details.PosNr = iCntr.ToString() + ".";
					clsDocsCustomerTmp.Details.Line = iCntr;
					clsDocsCustomerTmp.Details.PosType = "A"; 
					clsDocsCustomerTmp.Details.CalcNetPlusSurcharge = clsDocsCustomerTmp.CalcNetPlusSurcharge;
					clsDocsCustomerTmp.Details.IdArticle = clsArticlesTmp.ID;
					clsDocsCustomerTmp.Details.DescriptionLine1 = clsArticlesTmp.DescriptionLine1;
					clsDocsCustomerTmp.Details.DescriptionLine2 = clsArticlesTmp.DescriptionLine2;
					clsDocsCustomerTmp.Details.DescriptionDetails = clsArticlesTmp.DescriptionDetails;
					clsDocsCustomerTmp.Details.Quantity = CDouble(dtrArticle["Quantity"]);
					clsDocsCustomerTmp.Details.Pieces = CDouble(dtrArticle["Pieces"]);
					clsDocsCustomerTmp.Details.PurchasePriceMisc = clsArticlesTmp.PurchasePrice;
					clsDocsCustomerTmp.Details.PriceUnit = clsArticlesTmp.PurchasePriceUnit;
					// Purchase price, price unit and rebate come from the component's purchase
					// fields, but the piece price is its SalesPriceFixed.
					clsDocsCustomerTmp.Details.PiecePrice = clsArticlesTmp.SalesPriceFixed;
					clsDocsCustomerTmp.Details.PurchaseRebatMisc = clsArticlesTmp.PurchaseRebat;
					clsDocsCustomerTmp.Details.MaterialWeightKg = clsArticlesTmp.MaterialWeightKg;
					//Einkaufsmengeneinheit
					clsDocsCustomerTmp.Details.Measure = clsArticlesTmp.PurchaseMeasure;

					clsDocsCustomerTmp.Details.FieldValSet("IdKindOfBusiness", clsArticlesTmp.FieldValGet("IdKindOfBusiness"));
					clsDocsCustomerTmp.Details.FieldValSet("IdKindOfTransport", clsArticlesTmp.FieldValGet("IdKindOfTransport"));
					clsDocsCustomerTmp.Details.FieldValSet("IdStatisticExport", clsArticlesTmp.FieldValGet("IdStatisticExport"));
					clsDocsCustomerTmp.Details.FieldValSet("IdStatisticImport", clsArticlesTmp.FieldValGet("IdStatisticImport"));
					// Each line keeps the stock room stored on its component article.
					clsDocsCustomerTmp.Details.FieldValSet("IdStockRoom", clsArticlesTmp.IdStockRoom);

					//MWST-Settings aus dem Beleg ausleiten
					string sVATSettings = clsDocsCustomerTmp.VATSettings.ToString();
					clsDocsCustomerTmp.Details.Articles.Transaction = transTemp;
					if (clsDocsCustomerTmp.Details.Articles.Read(clsDocsCustomerTmp.Details.IdArticle.ToString()))
					{
						// Maps the component's IdVAT through the head's VAT settings. An empty
						// result leaves the line's IdVAT unchanged.
						string sIdVatNew = CString(this.mclsAppSettings.GetIdVATfromIDs(CInt(clsDocsCustomerTmp.Details.Articles.IdVAT), sVATSettings, transTemp));	
						if (!string.IsNullOrEmpty(sIdVatNew) )
						{
							clsDocsCustomerTmp.Details.IdVAT = sIdVatNew;
						}
					}
					clsDocsCustomerTmp.Details.Update();

					iCntr++;
				}

				// The commit comes after the loop, so a failure on any component rolls back the
				// head and every line already written.
				transTemp.Commit();
				transTemp = null;

				using (frmDocsMerchandise frmDocs = new frmDocsMerchandise(this.mclsAppSettings, 21))
				{
					//Beleg anzeigen
					frmDocs.DefaultIdDoc = sNewDocDetailId;
					frmDocs.DefaultIdCompany = this.mclsAppSettings.IdCompany;
					frmDocs.ShowDialog();
				}

				RecordDatasDisplay();
			}
			catch (System.Exception exc)
			{
				// Detaches the transaction from mclsArticles in case the failure happened between
				// attaching and detaching it above.
				this.mclsArticles.Transaction = null;
				if (transTemp != null)
				{
					transTemp.Rollback();
					transTemp = null;
				}
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		#endregion Procedures …berschrieben

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. cmnuDetails is not created here; Load assigns it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			this.panelDatas = new DevExpress.XtraEditors.PanelControl();
			this.pcmbGrouping = new ZallaFen.Controls.IO.SDCombiBox();
			this.btnViewRefresh = new DevExpress.XtraEditors.SimpleButton();
			this.btnProduction = new DevExpress.XtraEditors.SimpleButton();
			this.btnPurchase = new DevExpress.XtraEditors.SimpleButton();
			this.grdRecords = new DevExpress.XtraGrid.GridControl();
			this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.ptxtDescriptionLine2 = new ZallaFen.Controls.IO.SDTextBox();
			this.lblDescriptionLine2 = new DevExpress.XtraEditors.LabelControl();
			this.pcmbArticleType = new ZallaFen.Controls.IO.SDCombiBox();
			this.pcmbGroupingSub = new ZallaFen.Controls.IO.SDCombiBox();
			this.lblGroupingSub = new DevExpress.XtraEditors.LabelControl();
			this.lblArticleType = new DevExpress.XtraEditors.LabelControl();
			this.lblGrouping = new DevExpress.XtraEditors.LabelControl();
			this.ptxtMinimumStock = new ZallaFen.Controls.IO.SDTextBox();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtStock = new ZallaFen.Controls.IO.SDTextBox();
			this.lblStock = new DevExpress.XtraEditors.LabelControl();
			this.ptxtId = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtMatchcode = new ZallaFen.Controls.IO.SDTextBox();
			this.lblMatchcode = new DevExpress.XtraEditors.LabelControl();
			this.lblId = new DevExpress.XtraEditors.LabelControl();
			this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
			this.lblDescriptionLine1 = new DevExpress.XtraEditors.LabelControl();
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.btnShowArticle = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.panelDatas)).BeginInit();
			this.panelDatas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMinimumStock.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtStock.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMatchcode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelDatas
			// 
			this.panelDatas.Controls.Add(this.btnShowArticle);
			this.panelDatas.Controls.Add(this.pcmbGrouping);
			this.panelDatas.Controls.Add(this.btnViewRefresh);
			this.panelDatas.Controls.Add(this.btnProduction);
			this.panelDatas.Controls.Add(this.btnPurchase);
			this.panelDatas.Controls.Add(this.grdRecords);
			this.panelDatas.Controls.Add(this.ptxtDescriptionLine2);
			this.panelDatas.Controls.Add(this.lblDescriptionLine2);
			this.panelDatas.Controls.Add(this.pcmbArticleType);
			this.panelDatas.Controls.Add(this.pcmbGroupingSub);
			this.panelDatas.Controls.Add(this.lblGroupingSub);
			this.panelDatas.Controls.Add(this.lblArticleType);
			this.panelDatas.Controls.Add(this.lblGrouping);
			this.panelDatas.Controls.Add(this.ptxtMinimumStock);
			this.panelDatas.Controls.Add(this.label1);
			this.panelDatas.Controls.Add(this.ptxtStock);
			this.panelDatas.Controls.Add(this.lblStock);
			this.panelDatas.Controls.Add(this.ptxtId);
			this.panelDatas.Controls.Add(this.ptxtMatchcode);
			this.panelDatas.Controls.Add(this.lblMatchcode);
			this.panelDatas.Controls.Add(this.lblId);
			this.panelDatas.Controls.Add(this.ptxtDescriptionLine1);
			this.panelDatas.Controls.Add(this.lblDescriptionLine1);
			this.panelDatas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDatas.Location = new System.Drawing.Point(0, 0);
			this.panelDatas.Name = "panelDatas";
			this.panelDatas.Size = new System.Drawing.Size(569, 364);
			this.panelDatas.TabIndex = 1;
			// 
			// pcmbGrouping
			// 
			this.pcmbGrouping.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pcmbGrouping.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcmbGrouping.Appearance.Options.UseBackColor = true;
			this.pcmbGrouping.DataField = "Grouping";
			this.pcmbGrouping.DataSource = null;
			this.pcmbGrouping.DisplayMember = "";
			this.pcmbGrouping.Location = new System.Drawing.Point(238, 112);
			this.pcmbGrouping.Margin = new System.Windows.Forms.Padding(1);
			this.pcmbGrouping.Modified = false;
			this.pcmbGrouping.Name = "pcmbGrouping";
			this.pcmbGrouping.ReadOnly = false;
			this.pcmbGrouping.Size = new System.Drawing.Size(282, 24);
			this.pcmbGrouping.SizeCombo = ((ushort)(85));
			this.pcmbGrouping.TabIndex = 16;
			this.pcmbGrouping.UseParentFont = true;
			this.pcmbGrouping.ValueMember = "";
			// 
			// btnViewRefresh
			// 
			this.btnViewRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnViewRefresh.Location = new System.Drawing.Point(463, 67);
			this.btnViewRefresh.Name = "btnViewRefresh";
			this.btnViewRefresh.Size = new System.Drawing.Size(97, 22);
			toolTipTitleItem1.Text = "Aktualisiert die aktuelle Ansicht";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnViewRefresh.SuperTip = superToolTip1;
			this.btnViewRefresh.TabIndex = 14;
			this.btnViewRefresh.Text = "Ansicht aktual.";
			this.btnViewRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnProduction
			// 
			this.btnProduction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnProduction.Location = new System.Drawing.Point(463, 38);
			this.btnProduction.Name = "btnProduction";
			this.btnProduction.Size = new System.Drawing.Size(97, 22);
			toolTipTitleItem2.Text = "Erstellt einen Fertigungsauftrag über diesen Artikel";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnProduction.SuperTip = superToolTip2;
			this.btnProduction.TabIndex = 9;
			this.btnProduction.Text = "Artikel fertigen";
			this.btnProduction.Click += new System.EventHandler(this.btnProduction_Click);
			// 
			// btnPurchase
			// 
			this.btnPurchase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPurchase.Location = new System.Drawing.Point(463, 9);
			this.btnPurchase.Name = "btnPurchase";
			this.btnPurchase.Size = new System.Drawing.Size(97, 22);
			toolTipTitleItem3.Text = "Erstellt eine Bestellung mit dem im Artikel zugeordneten Standardlieferant";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnPurchase.SuperTip = superToolTip3;
			this.btnPurchase.TabIndex = 1;
			this.btnPurchase.Text = "Artikel bestellen";
			this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
			// 
			// grdRecords
			// 
			this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.grdRecords.Location = new System.Drawing.Point(6, 186);
			this.grdRecords.MainView = this.GridView1;
			this.grdRecords.Name = "grdRecords";
			this.grdRecords.Size = new System.Drawing.Size(557, 172);
			this.grdRecords.TabIndex = 21;
			this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
			this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
			// 
			// GridView1
			// 
			this.GridView1.GridControl = this.grdRecords;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
			this.GridView1.OptionsView.ShowBands = false;
			this.GridView1.OptionsView.ShowGroupPanel = false;
			this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
			this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
			// 
			// ptxtDescriptionLine2
			// 
			this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
			this.ptxtDescriptionLine2.Location = new System.Drawing.Point(12, 159);
			this.ptxtDescriptionLine2.MaxLength = 0;
			this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
			this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionLine2.Size = new System.Drawing.Size(221, 20);
			this.ptxtDescriptionLine2.TabIndex = 19;
			this.ptxtDescriptionLine2.TypeCode = 0;
			this.ptxtDescriptionLine2.UseParentFont = true;
			// 
			// lblDescriptionLine2
			// 
			this.lblDescriptionLine2.Location = new System.Drawing.Point(14, 140);
			this.lblDescriptionLine2.Name = "lblDescriptionLine2";
			this.lblDescriptionLine2.Size = new System.Drawing.Size(50, 13);
			this.lblDescriptionLine2.TabIndex = 17;
			this.lblDescriptionLine2.Text = "Kurztext 2";
			// 
			// pcmbArticleType
			// 
			this.pcmbArticleType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pcmbArticleType.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcmbArticleType.Appearance.Options.UseBackColor = true;
			this.pcmbArticleType.DataField = "ArticleType";
			this.pcmbArticleType.DataSource = null;
			this.pcmbArticleType.DisplayMember = "";
			this.pcmbArticleType.Location = new System.Drawing.Point(238, 70);
			this.pcmbArticleType.Margin = new System.Windows.Forms.Padding(1);
			this.pcmbArticleType.Modified = false;
			this.pcmbArticleType.Name = "pcmbArticleType";
			this.pcmbArticleType.ReadOnly = false;
			this.pcmbArticleType.Size = new System.Drawing.Size(217, 24);
			this.pcmbArticleType.SizeCombo = ((ushort)(85));
			this.pcmbArticleType.TabIndex = 12;
			this.pcmbArticleType.UseParentFont = true;
			this.pcmbArticleType.ValueMember = "";
			// 
			// pcmbGroupingSub
			// 
			this.pcmbGroupingSub.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pcmbGroupingSub.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcmbGroupingSub.Appearance.Options.UseBackColor = true;
			this.pcmbGroupingSub.DataField = "GroupingSub";
			this.pcmbGroupingSub.DataSource = null;
			this.pcmbGroupingSub.DisplayMember = "";
			this.pcmbGroupingSub.Location = new System.Drawing.Point(237, 158);
			this.pcmbGroupingSub.Margin = new System.Windows.Forms.Padding(1);
			this.pcmbGroupingSub.Modified = false;
			this.pcmbGroupingSub.Name = "pcmbGroupingSub";
			this.pcmbGroupingSub.ReadOnly = false;
			this.pcmbGroupingSub.Size = new System.Drawing.Size(282, 24);
			this.pcmbGroupingSub.SizeCombo = ((ushort)(85));
			this.pcmbGroupingSub.TabIndex = 20;
			this.pcmbGroupingSub.UseParentFont = true;
			this.pcmbGroupingSub.ValueMember = "";
			// 
			// lblGroupingSub
			// 
			this.lblGroupingSub.Location = new System.Drawing.Point(240, 140);
			this.lblGroupingSub.Name = "lblGroupingSub";
			this.lblGroupingSub.Size = new System.Drawing.Size(91, 13);
			this.lblGroupingSub.TabIndex = 18;
			this.lblGroupingSub.Text = "Unterwarengruppe";
			// 
			// lblArticleType
			// 
			this.lblArticleType.Location = new System.Drawing.Point(240, 53);
			this.lblArticleType.Name = "lblArticleType";
			this.lblArticleType.Size = new System.Drawing.Size(44, 13);
			this.lblArticleType.TabIndex = 11;
			this.lblArticleType.Text = "Artikelart";
			// 
			// lblGrouping
			// 
			this.lblGrouping.Location = new System.Drawing.Point(240, 95);
			this.lblGrouping.Name = "lblGrouping";
			this.lblGrouping.Size = new System.Drawing.Size(66, 13);
			this.lblGrouping.TabIndex = 15;
			this.lblGrouping.Text = "Warengruppe";
			// 
			// ptxtMinimumStock
			// 
			this.ptxtMinimumStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtMinimumStock.DataField = "";
			this.ptxtMinimumStock.Location = new System.Drawing.Point(366, 27);
			this.ptxtMinimumStock.MaxLength = 0;
			this.ptxtMinimumStock.Name = "ptxtMinimumStock";
			this.ptxtMinimumStock.Properties.Appearance.Options.UseTextOptions = true;
			this.ptxtMinimumStock.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ptxtMinimumStock.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtMinimumStock.Size = new System.Drawing.Size(89, 20);
			this.ptxtMinimumStock.TabIndex = 8;
			this.ptxtMinimumStock.TypeCode = 0;
			this.ptxtMinimumStock.UseParentFont = true;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.label1.Appearance.Options.UseBackColor = true;
			this.label1.Location = new System.Drawing.Point(379, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(76, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Mindestbestand";
			// 
			// ptxtStock
			// 
			this.ptxtStock.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtStock.DataField = "";
			this.ptxtStock.Location = new System.Drawing.Point(238, 27);
			this.ptxtStock.MaxLength = 0;
			this.ptxtStock.Name = "ptxtStock";
			this.ptxtStock.Properties.Appearance.Options.UseTextOptions = true;
			this.ptxtStock.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ptxtStock.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtStock.Size = new System.Drawing.Size(122, 20);
			toolTipTitleItem4.Text = "Lagerstand";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.ptxtStock.SuperTip = superToolTip4;
			this.ptxtStock.TabIndex = 7;
			this.ptxtStock.TypeCode = 0;
			this.ptxtStock.UseParentFont = true;
			// 
			// lblStock
			// 
			this.lblStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblStock.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblStock.Appearance.Options.UseBackColor = true;
			this.lblStock.Location = new System.Drawing.Point(256, 8);
			this.lblStock.Name = "lblStock";
			this.lblStock.Size = new System.Drawing.Size(54, 13);
			this.lblStock.TabIndex = 3;
			this.lblStock.Text = "Lagerstand";
			// 
			// ptxtId
			// 
			this.ptxtId.DataField = "ID";
			this.ptxtId.Location = new System.Drawing.Point(11, 27);
			this.ptxtId.MaxLength = 15;
			this.ptxtId.Name = "ptxtId";
			this.ptxtId.Properties.MaxLength = 15;
			this.ptxtId.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtId.Size = new System.Drawing.Size(114, 20);
			this.ptxtId.TabIndex = 5;
			this.ptxtId.TypeCode = 0;
			this.ptxtId.UseParentFont = true;
			// 
			// ptxtMatchcode
			// 
			this.ptxtMatchcode.DataField = "Matchcode";
			this.ptxtMatchcode.Location = new System.Drawing.Point(131, 27);
			this.ptxtMatchcode.MaxLength = 0;
			this.ptxtMatchcode.Name = "ptxtMatchcode";
			this.ptxtMatchcode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.ptxtMatchcode.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtMatchcode.Size = new System.Drawing.Size(102, 20);
			this.ptxtMatchcode.TabIndex = 6;
			this.ptxtMatchcode.TypeCode = 0;
			this.ptxtMatchcode.UseParentFont = true;
			// 
			// lblMatchcode
			// 
			this.lblMatchcode.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblMatchcode.Appearance.Options.UseBackColor = true;
			this.lblMatchcode.Location = new System.Drawing.Point(131, 8);
			this.lblMatchcode.Name = "lblMatchcode";
			this.lblMatchcode.Size = new System.Drawing.Size(55, 13);
			this.lblMatchcode.TabIndex = 2;
			this.lblMatchcode.Text = "Suchbegriff";
			// 
			// lblId
			// 
			this.lblId.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblId.Appearance.Options.UseBackColor = true;
			this.lblId.Location = new System.Drawing.Point(14, 8);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(11, 13);
			this.lblId.TabIndex = 0;
			this.lblId.Text = "ID";
			// 
			// ptxtDescriptionLine1
			// 
			this.ptxtDescriptionLine1.AutoScrollBar = true;
			this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
			this.ptxtDescriptionLine1.Location = new System.Drawing.Point(12, 71);
			this.ptxtDescriptionLine1.MaxLength = 0;
			this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
			this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescriptionLine1.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ptxtDescriptionLine1.Size = new System.Drawing.Size(221, 62);
			this.ptxtDescriptionLine1.TabIndex = 13;
			this.ptxtDescriptionLine1.TypeCode = 0;
			this.ptxtDescriptionLine1.UseParentFont = true;
			// 
			// lblDescriptionLine1
			// 
			this.lblDescriptionLine1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblDescriptionLine1.Appearance.Options.UseBackColor = true;
			this.lblDescriptionLine1.Location = new System.Drawing.Point(14, 53);
			this.lblDescriptionLine1.Name = "lblDescriptionLine1";
			this.lblDescriptionLine1.Size = new System.Drawing.Size(50, 13);
			this.lblDescriptionLine1.TabIndex = 10;
			this.lblDescriptionLine1.Text = "Kurztext 1";
			// 
			// gridBand1
			// 
			this.gridBand1.Caption = "Dispo Detail";
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.OptionsBand.ShowCaption = false;
			this.gridBand1.Width = 548;
			// 
			// btnShowArticle
			// 
			this.btnShowArticle.Location = new System.Drawing.Point(105, 5);
			this.btnShowArticle.Name = "btnShowArticle";
			this.btnShowArticle.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem5.Text = "Artikel anzeigen";
			superToolTip5.Items.Add(toolTipTitleItem5);
			this.btnShowArticle.SuperTip = superToolTip5;
			this.btnShowArticle.TabIndex = 22;
			this.btnShowArticle.TabStop = false;
			this.btnShowArticle.Click += new System.EventHandler(this.btnShowArticle_Click);
			// 
			// frmArticleDispo_Details
			// 
			this.ClientSize = new System.Drawing.Size(569, 364);
			this.Controls.Add(this.panelDatas);
			this.KeyPreview = true;
			this.LookAndFeel.SkinName = "The Asphalt World";
			this.Name = "frmArticleDispo_Details";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Dispo Detail";
			this.Load += new System.EventHandler(this.frmArticleDispo_Details_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmArticleDispo_Details_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmArticleDispo_Details_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.panelDatas)).EndInit();
			this.panelDatas.ResumeLayout(false);
			this.panelDatas.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMinimumStock.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtStock.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtMatchcode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Ereignisse
		#region Form-Events

		/// <summary>
		/// The order matters here. The combo lists are filled before RecordDisplay puts the
		/// article's values into them, and the grid columns exist before rows are bound. The menu
		/// is created before ExtendContextMenue adds to it. Edit mode is switched off after
		/// display, and IndivAfterOpen runs last.
		/// </summary>
		private void frmArticleDispo_Details_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.mclsArticles.Groups.FillListControlOnlyMain(this.pcmbGrouping, "", "Lettering");
				this.mclsArticles.Groups.FillListControlOnlySub(this.pcmbGroupingSub, "", "Lettering");
				this.mclsArticles.Types.FillListControl(this.pcmbArticleType, "", "Description");
				this.mclsAppSettings.TranslateSDCombiBoxColumns(this);
				this.SetupGrid();

				// Buttons that create documents are hidden when documents may not be opened.
				if (!this.mbCanOpenDocs)
				{
					this.btnProduction.Visible = false;
					this.btnPurchase.Visible = false;
				}

				// Replaces any previous menu with the standard grid menu; the menu entries added
				// by ExtendContextMenue go on top of it.
				this.cmnuDetails = this.mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
				this.ExtendContextMenue();

				this.RecordDisplay();
				// Puts the panel's controls into non-edit mode after they are filled. Copying text
				// stays possible when the ini setting allows it.
				ScreenHandler.SetEditMode(panelDatas, false, this.mclsAppSettings.IniValues.AllowCopyInDisabledMode);
				this.ptxtId.Focus();

				this.mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch(System.Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		#endregion Form-Events
		#region Control-Events

		/// <summary>
		/// Uses the first selected row, not the focused one, and does nothing when no row is
		/// selected. It reads the document with that row's company and type, then passes it to
		/// AppRoutines.PrintDocument.
		/// </summary>
		private void mnu_ShowDoc_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.GridView1.SelectedRowsCount > 0)
				{
					System.Int32[] RowHandles = this.GridView1.GetSelectedRows();
					int iDocType = ZallaFen.DataHandler.CInt(this.GridView1.GetRowCellValue(RowHandles[0], "IdDocType"));
					string sIdDoc = ZallaFen.DataHandler.CString(this.GridView1.GetRowCellValue(RowHandles[0], "IdDoc"));
					string sIdCompany = ZallaFen.DataHandler.CString(this.GridView1.GetRowCellValue(RowHandles[0], "IdCompany"));
					DocsMerchandise clsDocs = new DocsMerchandise(this.mclsAppSettings.Connection, ZallaFen.DataHandler.CInt(sIdCompany), iDocType, this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums)
					{
						AppPath = AppSettings.AppPath,
					};
					clsDocs.Read(sIdDoc, enuExHandling.DisplayError);
					AppRoutines.PrintDocument(clsDocs, true, "", mclsAppSettings);
				}
			}
			catch (System.Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Reads the ID shown in ptxtId into the shared mclsArticles. With SuppressAll an unknown
		/// ID does nothing; otherwise the article form opens modally at that ID.
		/// </summary>
		private void btnShowArticle_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.mclsArticles.Read(ptxtId.Text, enuExHandling.SuppressAll))
				{
					using (frmArticles frmArticles = new frmArticles(this.mclsAppSettings))
					{
						frmArticles.mbDefaultIdArticle = ptxtId.Text;
						frmArticles.ShowInTaskbar = false;
						frmArticles.ShowDialog();
					}
				}
			}
			catch(System.Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		#endregion Control-Events
		#region Allgemeine-Events

		/// <summary>
		/// CancelEdit always returns true, so this never cancels closing.
		/// </summary>
		private void frmArticleDispo_Details_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (! CancelEdit())
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Opens the stock disposition help topic and marks the request handled so that no default
		/// help appears.
		/// </summary>
		private void frmArticleDispo_Details_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, @"Lager_Dispo_Lagerbestand.htm");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// KeyPreview lets the form see every key first. Escape closes the form and Enter is
		/// swallowed. Every key, Escape included, is still passed to WindowHandler, and exceptions
		/// here are ignored.
		/// </summary>
		private void frmArticleDispo_Details_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				//zum Schließen der Form mit der Escape-Taste
				if (e.KeyCode == Keys.Escape)
				{
					e.Handled = true;
					this.Close();
				}
				if (e.KeyCode == Keys.Enter)
				{
					e.Handled = true;
				}
				AppRoutines.WindowHandler(e, this.mclsAppSettings);
			}
			catch
			{ }
		}

		#endregion Allgemeine-Events

		#region Grid-Events

		/// <summary>
		/// Group rows read "Caption: value (Anzahl = n)", and the column's ToString is used when
		/// its caption is empty. A group with value 7 and three rows under the caption Position
		/// shows "Position: 7 (Anzahl = 3)".
		/// </summary>
		private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
		{
			GridView View = sender as GridView;
			GridGroupRowInfo info = e.Info as GridGroupRowInfo;
			string sColumnCaption = info.Column.Caption;
			if (string.IsNullOrEmpty(info.Column.Caption)) sColumnCaption = info.Column.ToString();
			info.GroupText = sColumnCaption + ": " + 
				CString(info.EditValue) + " (Anzahl = " + View.GetChildRowCount(e.RowHandle) + ")";
		}

		private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
		{
			try
			{
				// Only the row and user areas show the custom menu; other areas keep the grid's
				// own menus. SetMenuSource runs first so that the menu's actions target
				// grdRecords.
				if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User)
				{
					this.mclsAppSettings.SetMenuSource(this.grdRecords);
					this.cmnuDetails.Show(this.grdRecords, e.HitInfo.HitPoint);
				}
			}
			catch (System.Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Double-clicking opens the focused row's document through RecordSelected.
		/// </summary>
		private void grdRecords_DoubleClick(object sender, System.EventArgs e)
		{
			this.RecordSelected();
		}

		#endregion Grid-Events

		#region Button-Events

		/// <summary>
		/// The purchase button creates a new type 50 document for this article through
		/// CreatePurchaseOrder.
		/// </summary>
		private void btnPurchase_Click(object sender, System.EventArgs e)
		{
			CreatePurchaseOrder();
		}

		/// <summary>
		/// The production button creates a new type 21 document from the article's assembly list
		/// through CreateProductionOrder.
		/// </summary>
		private void btnProduction_Click(object sender, System.EventArgs e)
		{
			CreateProductionOrder();
		}

		/// <summary>
		/// Refresh reloads only the grid; the header and the stock tooltip stay unchanged.
		/// </summary>
		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			RecordDatasDisplay();
		}

		#endregion Button-Events

		#endregion Ereignisse
	}
}
