/*
 * Runs one EDI exchange per window: either it imports an EDI file into a merchandise document, or
 * it exports an existing document to an EDI file, as chosen by the bImport flag given to the
 * constructor. On import, a Reader parses the picked file and the sender is matched to an address.
 * CheckImport then validates the inputs, and StartImport writes the header, the positions and a
 * file attachment inside one database transaction. On export, CheckExport loads the source
 * document through Docs, GetExportDocument maps it into an EdiDocument, and StartExport passes
 * that to a Writer. The fields miIdDocType, mclsDocs, mclsAdress, clsReader and ediExportDoc carry
 * state between the button handlers and these steps.
 */
using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik {

	public class frmExchangeEDI : DevExpress.XtraEditors.XtraForm {

		/// <summary>
		/// Used only by the Load handler's catch; every other step reports through
		/// mclsAppSettings.ExHandler.
		/// </summary>
		ExHandler mclsExHandler = new ExHandler();
		AppSettings mclsAppSettings;
		private System.Windows.Forms.Panel pnlDatas;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private System.Windows.Forms.Panel pnlImport;
		private ZallaFen.Controls.IO.SDTextBox ptxtImportFileId;
		private DevExpress.XtraEditors.SimpleButton btnSearchImportFile;
		private System.Windows.Forms.Label lblFileId;
		private DevExpress.XtraEditors.SimpleButton btnShowDoc;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlExport;
		private DevExpress.XtraEditors.SimpleButton btnShowDoc1;
		private DevExpress.XtraEditors.SimpleButton btnSearchDoc;
		private ZallaFen.Controls.IO.SDTextBox ptxtExportFileId;
		private ZallaFen.Controls.IO.SDComboBox cmbDocTypes;
		private ZallaFen.Controls.IO.SDTextBox ptxtSourceIdDoc;
		private System.Windows.Forms.Label lblExportContent;
		private DevExpress.XtraEditors.SimpleButton btnSearchExportFile;
		private System.Windows.Forms.Label lblExportFileId;
		private System.Windows.Forms.Label lblPriceFormula;
		/// <summary>
		/// Parsed import file; it is created when a file is picked and reused by CheckImport,
		/// StartImport and btnShowDoc_Click while it exists.
		/// </summary>
		private ZallaFen.EdiFileHandler.Reader clsReader;
		private ZallaFen.EdiFileHandler.Writer clsWriter;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private ZallaFen.Controls.IO.SDComboBox pcmbExportAs;
		private System.Windows.Forms.Label label1;
		private ZallaFen.Controls.IO.SDComboBox pcmbImportAs;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Document type shared by both modes: set by the constructor, by CheckImport and by the
		/// two combo change handlers, and read by the Docs property to pick or rebuild its table
		/// object.
		/// </summary>
		private int miIdDocType;
		private int miIdDoc;
		/// <summary>
		/// Import is the default; InitForm overwrites it with the constructor argument, and Load,
		/// ResizeControls and StartProcess branch on it.
		/// </summary>
		private bool mbImport = true;
		/// <summary>
		/// Stays null until FillCurrencies runs from the currency button; GetExportDocument needs
		/// it for any currency other than EUR.
		/// </summary>
		private System.Data.DataTable dtCurrencies = null;
		protected System.Windows.Forms.ErrorProvider errorProviderText;
		private DevExpress.XtraEditors.SimpleButton btnShowAdress;
		private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
		private System.Windows.Forms.Label label3;
		private ZallaFen.Controls.IO.SDTextBox ptxtCompanyName1;
		/// <summary>
		/// Lazily created through Docs on export; on import it is replaced by CheckImport,
		/// StartImport and btnSearchDoc2_Click.
		/// </summary>
		private Tables.DocsMerchandise mclsDocs;
		private Tables.Adress mclsAdress;
		private DevExpress.XtraEditors.SimpleButton btnShowDoc2;
		private DevExpress.XtraEditors.SimpleButton btnSearchDoc2;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdDoc;
		private System.Windows.Forms.Label lblImportTargetDoc;
		private DevExpress.XtraEditors.SimpleButton btnShowDoc3;
		/// <summary>
		/// Id of the document written by the last committed import; it is used for the follow-up
		/// question and for opening the editor.
		/// </summary>
		private int miReturnNewIdDoc;
		private DevExpress.XtraEditors.SimpleButton btnLoadCurrency;
		private ZallaFen.Controls.IO.SDComboBox pcmbCurrency;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Export document kept between a preview edit in btnShowDoc3_Click and StartExport, so
		/// edits made in the property dialog are the ones written; StartExport clears it after
		/// writing.
		/// </summary>
		private ZallaFen.EdiFileHandler.EdiDocument ediExportDoc;

		public frmExchangeEDI(AppSettings clsX, bool bImport) {
			InitForm(clsX, bImport);
		}
		/// <summary>
		/// Stores the preselected type and document id before InitForm runs, because the Load
		/// handler reads both to preselect the combo and fill the id box.
		/// </summary>
		public frmExchangeEDI(AppSettings clsX, bool bImport, int idDocType, int idDoc) {
			this.miIdDoc = idDoc;
			this.miIdDocType = idDocType;
			InitForm(clsX, bImport);
		}
		/// <summary>
		/// The order matters: saved form values are applied before the controls exist, and
		/// SetupForm runs after InitializeComponent so that it sees the finished controls.
		/// </summary>
		private void InitForm(AppSettings clsX, bool bImport) {
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			this.Icon = AlneZo.GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, "0122", true));
			// The address table object is built once per form; the EDI matching, the contact
			// lookup and the export sender all reuse it.
			if(mclsAdress == null) {this.mclsAdress = new Tables.Adress(mclsAppSettings.Connection); }
			this.mbImport = bImport;
		}

		#region ...Properties...
		private bool IsModified {
			get {return ScreenHandler.IsModified(this);}
		}

		/// <summary>
		/// Returns null while no document type is known (miIdDocType is 0). Otherwise it builds the
		/// table object on first use and rebuilds it whenever miIdDocType no longer matches the
		/// object's own type. For example, switching the source type combo from 15 to 50 makes the
		/// next access create a fresh type-50 object.
		/// </summary>
		Tables.DocsMerchandise Docs {
			get {
				if(mclsDocs == null && this.miIdDocType != 0) {
					mclsDocs = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, miIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);}
				if(mclsDocs != null && this.miIdDocType != mclsDocs.miIdDocType ) {
					mclsDocs = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, miIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);}
				return mclsDocs;
			}
		}
		#endregion ...

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// Form values are saved back to the settings before the components are released.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			mclsAppSettings.SetIniFormValues(this);
			if( disposing ) {
				if(components != null) {components.Dispose();}
			}
			base.Dispose( disposing );
		}

		#region ...Routines...
		/// <summary>
		/// Shows only the panel for the current mode, moves it to the top-left corner and stretches
		/// it to the form width minus 12 pixels; the other panel is hidden.
		/// </summary>
		private void ResizeControls() {
			try {
				System.Windows.Forms.Panel pnlActiv = null;

				if(!mbImport) {
					pnlImport.Visible = false;
					pnlActiv = pnlExport;
				} else {
					pnlExport.Visible = false;
					pnlActiv = pnlImport;
				}
				pnlActiv.Visible = true;
				pnlActiv.Left = 0;
				pnlActiv.Top = 2;
				pnlActiv.Width = this.Width - 12;
			} catch(Exception ex) {mclsAppSettings.ExHandler.ShowException(ex);}
		}

		/// <summary>
		/// Finds the internal address for a parsed EDI document by trying, in this order, the
		/// sender number, the buyer, the invoice recipient and the supplier. The first number that
		/// ReadEDIId finds wins. The result is the address ID as text, or an empty string when
		/// nothing matches or an error was shown.
		/// </summary>
		private string GetZenlaVikAdressFromEdiDocument(ZallaFen.EdiFileHandler.EdiDocument document) {
			string sReturn = "";

			try {
				string sEdiID = document.SenderNumber;
				if(!string.IsNullOrEmpty(sEdiID)) {
					if(this.mclsAdress.ReadEDIId(sEdiID, ExHandler.enuExHandling.Suppress)) {
						sReturn = this.mclsAdress.ID.ToString();
					}
				}
				// Each later party is tried only while no earlier one has matched, and a null
				// party or an empty number is skipped.
				if(string.IsNullOrEmpty(sReturn)) {
					if(document.Buyer != null) {
						sEdiID = document.Buyer.Number;
						if(!string.IsNullOrEmpty(sEdiID)) {
							if(this.mclsAdress.ReadEDIId(sEdiID, ExHandler.enuExHandling.Suppress)) {
								sReturn = this.mclsAdress.ID.ToString();
							}
						}
					}
				}
				if(string.IsNullOrEmpty(sReturn)) {
					if(document.InvoiceRecipient != null) {
						sEdiID = document.InvoiceRecipient.Number;
						if(!string.IsNullOrEmpty(sEdiID)) {
							if(this.mclsAdress.ReadEDIId(sEdiID, ExHandler.enuExHandling.Suppress)) {
								sReturn = this.mclsAdress.ID.ToString();
							}
						}
					}
				}
				if(string.IsNullOrEmpty(sReturn)) {
					if(document.Supplier != null) {
						sEdiID = document.Supplier.Number;
						if(!string.IsNullOrEmpty(sEdiID)) {
							if(this.mclsAdress.ReadEDIId(sEdiID, ExHandler.enuExHandling.Suppress)) {
								sReturn = this.mclsAdress.ID.ToString();
							}
						}
					}
				}
			} catch(Exception ex) {mclsAppSettings.ExHandler.ShowException(ex);}
			return sReturn;
		}

		/// <summary>
		/// Builds the outgoing EdiDocument from the document already read by CheckExport, which
		/// this method calls first. It returns null when validation fails, when Docs reports
		/// nothing, or when an error occurs before the document object is created. An error after
		/// that point is shown, and the partly filled document is returned.
		/// </summary>
		private ZallaFen.EdiFileHandler.EdiDocument GetExportDocument() {
			ZallaFen.EdiFileHandler.EdiDocument document = null;
			try {
				if(CheckExport() && !this.Docs.IsNothing) {
					// Export needs the company's own address for the sender block, so a company
					// record without an address stops the build with a message.
					if(mclsAppSettings.Companies.Read(mclsAppSettings.IdCompany.ToString()) && mclsAppSettings.Companies.IdAdress.ToString() == "" ) {
						throw new Exception("Dem Mandant muss zuerst eine Adresse zugeordnet werden!" + System.Environment.NewLine + 
							"Nur so können die notwendigen Details verwendet werden.");
					}

					document = new ZallaFen.EdiFileHandler.EdiDocument();
					document.DocumentType = pcmbExportAs.SelectedValue.ToString();
					document.CompanyId = mclsAppSettings.IdCompany.ToString();

					document.DocNumber = this.Docs.IdDoc.ToString();
					string sCurrencyCode = DataHandler.CString(pcmbCurrency.SelectedValue);
					// The combo holds a plain "EUR" item until currencies are loaded, so it has no
					// selected value and the displayed text is used as the code instead.
					document.CurrencyOrder = string.IsNullOrEmpty(sCurrencyCode) ? pcmbCurrency.Text : sCurrencyCode;
					document.OrderDate = ZallaFen.DataHandler.CDate(this.Docs.DocDate);
					document.Note = this.Docs.EndText.ToString();
					document.Title = this.Docs.StartText.ToString();
					// For EUR the rate is fixed at 1.0. For any other code, the rate is taken from
					// the "kurs" column of the first dtCurrencies row whose Kuerzel matches; if no
					// row matches, indexing the empty result throws into the catch.
					if(document.CurrencyOrder == "EUR") {
						document.CurrencyRateBase = 1.0D;
					} else {
						DataRow drRate = this.dtCurrencies.Select("Kuerzel='" + pcmbCurrency.SelectedValue.ToString() + "'")[0];
						document.CurrencyRateBase = DataHandler.CDouble(drRate["kurs"]);
					}
					ZallaFen.EdiFileHandler.EdiAdress recipient = new ZallaFen.EdiFileHandler.EdiAdress();

					recipient.Name = this.Docs.Recipient.CompanyName1.ToString();
					recipient.ZIP = this.Docs.Recipient.Zip.ToString();
					recipient.City = this.Docs.Recipient.City.ToString();
                    // The EDI number prefers the address's EDI contact ID and falls back to the
                    // internal address ID. Country and VAT number are filled only when the
                    // recipient address can be read.
                    if (this.Docs.Recipient.Adress.Read(this.Docs.Recipient.IdAdress.ToString(), ExHandler.enuExHandling.Suppress)) {
						if(!string.IsNullOrEmpty(this.Docs.Recipient.Adress.EDIContactID.ToString())) {
							recipient.Number = this.Docs.Recipient.Adress.EDIContactID.ToString();
						} else {
							recipient.Number = this.Docs.Recipient.Adress.ID.ToString();
						}
						recipient.CountryCode = this.Docs.Recipient.Adress.CountryShortcut;
						recipient.VATNumber = this.Docs.Recipient.Adress.TaxID.ToString();
					}
					recipient.Street = this.Docs.Recipient.Street.ToString();
					AssignContacts(ref recipient, this.Docs.Recipient.Adress.ID.ToString());

					ZallaFen.EdiFileHandler.EdiAdress sender = new ZallaFen.EdiFileHandler.EdiAdress();

					// Sender data comes from the company's own address; if that read fails, the
					// sender stays empty and no contacts are attached.
					if(mclsAdress.Read(mclsAppSettings.Companies.IdAdress.ToString())) {
						if(!string.IsNullOrEmpty(this.mclsAdress.EDIContactID.ToString())) {
							sender.Number = this.mclsAdress.EDIContactID.ToString();
						} else {
							sender.Number = this.mclsAdress.ID.ToString();
						}
						sender.CountryCode = this.mclsAdress.CountryShortcut;
						sender.Name = this.mclsAdress.CompanyName1.ToString();
						sender.ZIP = this.mclsAdress.Zip.ToString();
						sender.City = this.mclsAdress.City.ToString();
						sender.Street = this.mclsAdress.Street.ToString();
						sender.VATNumber = this.mclsAdress.TaxID.ToString();
						AssignContacts(ref sender, this.mclsAdress.ID.ToString());
					}

					// For export type 231 the document's recipient acts as buyer and invoice
					// recipient, and the company is invoicer and supplier; every other type swaps
					// these roles.
					if(document.DocumentType == "231") {
						document.Buyer = recipient;
						document.InvoiceRecipient = recipient;
						document.Invoicer = sender;
						document.Supplier = sender;
					} else {
						document.Buyer = sender;
						document.InvoiceRecipient = sender;
						document.Invoicer = recipient;
						document.Supplier = recipient;
					}

					// Each detail row returned for the "A" filter becomes one line item, in the
					// returned order, and every line is marked with ActionRequest 1.
					System.Data.DataTable dtDetails = this.Docs.Details.Query("", "A");
					for(int i = 0; i < dtDetails.Rows.Count; i++) {
						ZallaFen.EdiFileHandler.EdiLineItem position = new ZallaFen.EdiFileHandler.EdiLineItem();
						position.Line = DataHandler.CInt(dtDetails.Rows[i]["Line"]);
						position.ArticleNumber = dtDetails.Rows[i]["IdArticle"].ToString();
						position.ActionRequest = 1;
						position.DescriptionLine1 = DataHandler.CString(dtDetails.Rows[i]["DescriptionLine1"]);
						position.QuantityDiscrete = DataHandler.CDouble(dtDetails.Rows[i]["Quantity"]);
						position.QuantityOrdered = DataHandler.CDouble(dtDetails.Rows[i]["Quantity"]);
						position.Measure = DataHandler.CString(dtDetails.Rows[i]["Measure"]);
						position.LongText = DataHandler.CString(dtDetails.Rows[i]["DescriptionDetails"]);
						position.FreeText = DataHandler.CString(dtDetails.Rows[i]["DescriptionLine2"]);
						position.PiecePriceNet = DataHandler.CDouble(dtDetails.Rows[i]["PiecePrice"]);
            // The gross price is derived from the net piece price and the row's VAT id through
            // CalcPriceInclVat.
            position.PiecePriceGross = AppRoutines.CalcPriceInclVat(DataHandler.CDecimal(position.PiecePriceNet), 
              DataHandler.CInt(dtDetails.Rows[i]["IdVAT"]), mclsAppSettings);
            position.DrawingNumber = DataHandler.CString(dtDetails.Rows[i]["DrawingIndex"]);
						// The delivery time is set only when the deviant delivery date column has
						// text, so lines without one keep the line item's default.
						if(!string.IsNullOrEmpty(DataHandler.CString(dtDetails.Rows[i]["DeviantDeliveryDate"]))) {
							position.DeliveryTime = DataHandler.CDate(dtDetails.Rows[i]["DeviantDeliveryDate"]);
						}
						document.Positions.Add(position);
					}
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			return document;
		}

		/// <summary>
		/// Fills up to four contact slots from the address's contacts: purchase, accounting, EDI
		/// and information. A slot with no matching contact keeps its current value.
		/// </summary>
		private void AssignContacts(ref ZallaFen.EdiFileHandler.EdiAdress ediAdress, string sIdAdress) {
			try {
				ZallaFen.EdiFileHandler.EdiContact ediContact = GetContactFromAdress(sIdAdress, "Einkauf");
				if(ediContact != null) {
					ediAdress.PurchaseContact = ediContact;
				}
				ediContact = GetContactFromAdress(sIdAdress, "Buchhaltung");
				if(ediContact != null) {
					ediAdress.AccountingContact = ediContact;
				}
				ediContact = GetContactFromAdress(sIdAdress, "EDI");
				if(ediContact != null) {
					ediAdress.EDIContact = ediContact;
				}
				ediContact = GetContactFromAdress(sIdAdress, "Information");
				if(ediContact != null) {
					ediAdress.InformationContact = ediContact;
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Maps a contact type to a department by matching its Lettering text, then returns the
		/// first contact of that address in that department, or null if none is found. For "EDI"
		/// the filter also accepts Lettering containing "Informatik", "IT" or "EDV"; for
		/// "Buchhaltung" it also accepts "FIBU".
		/// </summary>
		private ZallaFen.EdiFileHandler.EdiContact GetContactFromAdress(string sIdAdress, string sContactType) {
			ZallaFen.EdiFileHandler.EdiContact contact = null;
			try {
				string sIdDepartment = "";
				string sFilter = "Lettering LIKE '%" + sContactType + "%'";
				switch(sContactType) {
				case "Buchhaltung":
					sFilter += " OR Lettering LIKE '%FIBU%'";
					break;
				case "EDI":
					sFilter += " OR Lettering LIKE '%Informatik%' OR Lettering LIKE '%IT%' OR Lettering LIKE '%EDV%'";
					break;
				}
				DataRow[] drDepartments = mclsAppSettings.Constants.GetDataTable(mclsAppSettings.Constants.TypeDepartment).Select(sFilter);
				if(drDepartments.Length > 0) {
					// Only the first matching department row is used; its "Nr" value becomes the
					// IdDepartment filter.
					sIdDepartment = drDepartments[0]["Nr"].ToString();
				}
				if(!string.IsNullOrEmpty(sIdDepartment)) {
					DataRow[] drContacts = this.mclsAdress.Contacts.GetDataTable(sIdAdress).Select("IdDepartment=" + sIdDepartment);
					if(drContacts.Length > 0) {
						contact = new ZallaFen.EdiFileHandler.EdiContact();
						contact.Department = sContactType;
						contact.Name = drContacts[0]["Forename"].ToString() + " " + drContacts[0]["Surname"].ToString();
						contact.Telephone = drContacts[0]["PhoneBusiness"].ToString();
						// The business phone is preferred; the business mobile is used only when
						// the business phone is empty.
						if(string.IsNullOrEmpty(contact.Telephone)) {
							contact.Telephone = drContacts[0]["CellPhoneBusiness"].ToString();
						}
						contact.Email = drContacts[0]["eMailBusiness"].ToString();
						contact.Fax = drContacts[0]["FaxBusiness"].ToString();
					}
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			return contact;
		}

		/// <summary>
		/// Shared by the OK button and the Return key; the mode fixed at construction decides which
		/// path runs.
		/// </summary>
		private void StartProcess() {
			if(mbImport) {
				StartImport();
			} else {
				StartExport();
			}
		}

		/// <summary>
		/// Validates, asks for confirmation, then creates a new document or updates the one in
		/// ptxtIdDoc. Positions and an attachment record for the source file are written in one
		/// transaction. On success it offers to open the document. Any exception rolls back the
		/// uncommitted work and is shown.
		/// </summary>
		private void StartImport() {
			System.Data.IDbTransaction transaction = null;
			try {
				if(!CheckImport()) {
					mclsAppSettings.DisplayMessage("Bitte prüfen Sie Ihre Eingaben !");
					return;
				}

				// An existing reader, created when the file was picked or during CheckImport, is
				// reused; a new one is built only if none exists yet.
				if(clsReader == null) {
					clsReader = new ZallaFen.EdiFileHandler.Reader(ptxtImportFileId.Text);
					clsReader.InitializeProperties();
				}

				// A fresh table object is built for the checked type, replacing the one
				// CheckImport may have read.
				this.mclsDocs = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, this.miIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

				if(string.IsNullOrEmpty(ptxtIdDoc.Text)) {
					if(mclsAppSettings.DisplayDialog("Wollen Sie dieses Dokument als " + mclsDocs.DocText() + " importieren ?") != System.Windows.Forms.DialogResult.Yes) {
						return;
					}
				} else {
					if(mclsAppSettings.DisplayDialog("Wollen Sie das bestehende Dokument (" + mclsDocs.DocText() + " " + ptxtIdDoc.Text + ") ändern ?") != System.Windows.Forms.DialogResult.Yes) {
						return;
					}
				}

				// Document and address writes share this transaction; the attachment object
				// receives it in its constructor further down.
				transaction = mclsAppSettings.Connection.BeginTransaction();
				mclsDocs.Transaction = transaction;
				this.mclsAdress.Transaction = transaction;
				ZallaFen.ProgressForm clsProgressForm = null;
				int iCounterPosition = 0;
				int iPositionCount = clsReader.Document.Positions.Count;
				// For a new document, header defaults come from the settings and the address:
				// company, clerk, today's date, calculation type, surcharge, currency divisor and
				// the address rebate. An EDI allowance flagged "A" overrides the rebate with its
				// percent.
				if(string.IsNullOrEmpty(ptxtIdDoc.Text)) {
					this.mclsAdress.Read(ptxtIdAdress.Text);
					mclsDocs.Add(ptxtIdAdress.Text);
					mclsDocs.IdCompany = mclsAppSettings.IdCompany;
					mclsDocs.IdClerk = mclsAppSettings.UserId;
					mclsDocs.DocDate = System.DateTime.Today;
					mclsDocs.CalcNetPlusSurcharge = mclsAppSettings.IniValues.DocsDefaultCalculationType;
					mclsDocs.CalcSurchargePercent = mclsAppSettings.IniValues.DocsDefaultSurchargePercent;
					mclsDocs.DocsShowRebatInPiecePrice = mclsAppSettings.IniValues.DocsShowRebatInPiecePrice;
					mclsDocs.CurrencyRate = DataHandler.CDouble(mclsAppSettings.IniValues.CurrencyDivisor);
					mclsDocs.AdditionalRebat = this.mclsAdress.AdressRebat;
					if(clsReader.Document.AllowanceCharge == "A") {
						mclsDocs.AdditionalRebat = clsReader.Document.AllowanceChargePercent;
					}
					UpdateDocsHeader(mclsDocs, clsReader.Document);
					mclsDocs.Update();
				} else {
					mclsDocs.Read(ptxtIdDoc.Text);
					UpdateDocsHeader(mclsDocs, clsReader.Document);
					mclsDocs.Update();
				}

				// The progress window is created on the first pass, and only when there are more
				// than 5 positions; with 5 or fewer, none is shown.
				for(int i = 0; i < iPositionCount; i++) {
					if(iCounterPosition == 0) {
						if(iPositionCount > 5) {
							clsProgressForm = new ZallaFen.ProgressForm("Verarbeite Daten...", "", iPositionCount, 9);
							clsProgressForm.Show();
						}
					}
					string sLine = clsReader.Document.Positions[i].Line.ToString();
					switch(clsReader.Document.Positions[i].ActionRequest) {
						// Adding to a new document keeps the EDI line number, while adding to an
						// existing one appends after LastLine. For example, with LastLine 7 the
						// new line becomes 8 and its PosNr "8.".
						case 0: // Neu
						case 1: // Hinzufügen
                            mclsDocs.Details.Add();
							if(string.IsNullOrEmpty(ptxtIdDoc.Text)) {
								mclsDocs.Details.Line = clsReader.Document.Positions[i].Line;
							} else {
								mclsDocs.Details.Line = mclsDocs.Details.LastLine + 1;
							}
							mclsDocs.Details.PosNr = mclsDocs.Details.Line.ToString() + ".";
							mclsDocs.Details.PosType = "A";
							UpdateDocsDetails(mclsDocs.Details, clsReader.Document.Positions[i]);
							mclsDocs.Details.Update();
							break;
						// Delete and update act only on lines that Locate finds by the EDI line
						// number; a line that is not found is skipped without a message.
						case 2: // Löschen
							if(mclsDocs.Details.Locate(sLine)) {
								mclsDocs.Details.Delete(false);
							}
							break;
						case 3: // Update
							if(mclsDocs.Details.Locate(sLine)) {
								UpdateDocsDetails(mclsDocs.Details, clsReader.Document.Positions[i]);
								mclsDocs.Details.Update();
							}
							break;
					}
					iCounterPosition++;
					if(clsProgressForm != null) {
						clsProgressForm.StepAndStatus("Zeile " + (iCounterPosition + 1).ToString() + " von " + iPositionCount.ToString());
					}
				}
				if(clsProgressForm != null) {
					clsProgressForm.CloseAndDispose();
				}

				// The attachment key joins IdDoc, IdDocType and IdCompany with "|". For example,
				// document 1234 of type 15 in company 1 gives "1234|15|1", and the file is copied
				// into a "Docs" folder named "1234_15_1".
				Tables.FileAttachments clsAttach = new Tables.FileAttachments(mclsAppSettings.Connection, transaction);
				clsAttach.Add();
				clsAttach.SourceTable = mclsDocs.Tablename;
				clsAttach.SourceField = "IdDoc|IdDocType|IdCompany";
				clsAttach.SourceId = mclsDocs.IdDoc.ToString() + "|" + 
									mclsDocs.IdDocType.ToString() + "|" + 
									mclsDocs.IdCompany.ToString();
				System.IO.FileInfo fiSource = new System.IO.FileInfo(clsReader.FilePath);
				System.IO.FileInfo fiTarget = mclsAppSettings.CreateDocFolderAndCopyFile("Docs", 
					mclsDocs.IdDoc.ToString() + "_" + 
					mclsDocs.IdDocType.ToString() + "_" + 
					mclsDocs.IdCompany.ToString(),
					fiSource.FullName);
                // Path, name and file content are recorded only when the copy returned a file, but
                // the attachment row is written either way.
                if(fiTarget != null) {
					clsAttach.FilePath = fiTarget.DirectoryName;
					clsAttach.FileName = fiTarget.Name;
					clsAttach.Details = clsReader.Content;
				}
				clsAttach.Update();
				mclsDocs.Transaction = transaction;
				// The transaction is set to null after the commit so that the catch below cannot
				// roll back work that is already committed.
				if(transaction != null) {
					transaction.Commit();
					miReturnNewIdDoc = System.Convert.ToInt32(mclsDocs.IdDoc);
					transaction = null;
				}
				// The new id is shown zero-padded to six digits, for example 42 becomes "000042",
				// after the document text and company id.
				if(mclsAppSettings.Question("QstEditNewDoc", 
                    mclsDocs.DocText() + " " +
							mclsAppSettings.IdCompany.ToString() + "/" +
							miReturnNewIdDoc.ToString("000000"), 
                     "", false) == System.Windows.Forms.DialogResult.Yes) {
					// This form closes before the document editor opens modally with the imported
					// id and company preselected.
					this.Close();
					frmDocsMerchandise frm = new frmDocsMerchandise(mclsAppSettings, mclsDocs.miIdDocType) {
						DefaultIdDoc = miReturnNewIdDoc.ToString(),
						DefaultIdCompany = mclsAppSettings.IdCompany
					};
					frm.ShowDialog();
				}
			} catch(Exception ex) {
				if(transaction != null) {
					transaction.Rollback();
				}
				mclsAppSettings.ExHandler.ShowException(ex);
			} finally {
				transaction = null;
			}
		}

		/// <summary>
		/// Fills the current detail row from one EDI line. If the article is found by its number or
		/// by the supplier article number, LoadArticle fills the row from article data. Otherwise
		/// description, prices, surcharge and measure come from the EDI line, and the article
		/// number goes into a free text field. Quantity, long text, delivery date and the drawing
		/// and revision numbers are written in both cases.
		/// </summary>
		private void UpdateDocsDetails(Tables.DocsMerchandise_Details clsDetails, ZallaFen.EdiFileHandler.EdiLineItem line) {
			try {
				if(clsDetails.Articles.Read(line.ArticleNumber, ExHandler.enuExHandling.Suppress) || clsDetails.Articles.Read(line.SupplierArticleNumber, ExHandler.enuExHandling.Suppress)) {
					DataRow drDetails = clsDetails.dataRow;
					AppRoutines.LoadArticle(ref drDetails, clsDetails.Articles.ID.ToString(), ptxtIdAdress.Text, 
						mclsDocs.IsPurchaseDoc(), 0, DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice), 
						DataHandler.CString(mclsDocs.IdPriceList), mclsAppSettings);
					clsDetails.dataRow = drDetails;
					clsDetails.CalcNetPlusSurcharge = mclsDocs.CalcNetPlusSurcharge;
					clsDetails.SurchargePercent = mclsDocs.CalcSurchargePercent;
				} else {
					clsDetails.DescriptionLine1 = line.DescriptionLine1;
					clsDetails.DescriptionDetails = line.LongText;
					if(string.IsNullOrEmpty(line.DescriptionLine1) && !string.IsNullOrEmpty(line.FreeText)) {
						clsDetails.DescriptionLine1 = line.FreeText;
					}
					clsDetails.CalcNetPlusSurcharge = mclsDocs.CalcNetPlusSurcharge;
					// With calculation type 1 the EDI net price becomes the sales price and the
					// base price becomes the purchase price; with any other type the net price
					// becomes the purchase price. Either way, the piece price copies the price
					// that was just set.
					if(DataHandler.CInt(clsDetails.CalcNetPlusSurcharge) == 1) {
						clsDetails.SalesPriceMisc = line.PiecePriceNet;
						clsDetails.PurchasePriceMisc = line.PiecePriceBase;
						clsDetails.PiecePrice = clsDetails.SalesPriceMisc;
					} else {
						clsDetails.PurchasePriceMisc = line.PiecePriceNet;
						clsDetails.PiecePrice = clsDetails.PurchasePriceMisc;
					}
					if(line.AllowanceCharge == "A") {
						clsDetails.SurchargePercent = line.AllowanceChargePercent;
					}
					clsDetails.Measure = line.Measure;
					// When both prices end up at 0 and the line has a positive gross price, the
					// gross price is used as the sales and piece price.
					if(DataHandler.CDouble(clsDetails.SalesPriceMisc) == 0 && DataHandler.CDouble(clsDetails.PurchasePriceMisc) == 0 && line.PiecePriceGross > 0 ) {
						clsDetails.SalesPriceMisc = line.PiecePriceGross;
						clsDetails.PiecePrice = clsDetails.SalesPriceMisc;
					}
					clsDetails.dataRow = SetFreeTextField(clsDetails.dataRow, line.ArticleNumber);
				}
        // The ordered quantity wins, and the discrete quantity is used only when the ordered
        // quantity is 0.
        if (line.QuantityOrdered == 0) {
          clsDetails.Quantity = line.QuantityDiscrete;
        } else {
          clsDetails.Quantity = line.QuantityOrdered;
        }
        clsDetails.DescriptionDetails = line.LongText;
				clsDetails.DeviantDeliveryDate = line.DeliveryTime;
				// Each call takes the next empty free text slot, so drawing number, drawing
				// revision and revision land in successive columns; empty values use no slot.
				clsDetails.dataRow = SetFreeTextField(clsDetails.dataRow, line.DrawingNumber);
				clsDetails.dataRow = SetFreeTextField(clsDetails.dataRow, line.DrawingRevisionNumber);
				clsDetails.dataRow = SetFreeTextField(clsDetails.dataRow, line.RevisionNumber);
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Copies header data from the EDI document. Customs, handling and quality notes go into
		/// EndText, and packing terms, supplier remarks and transport data go into StartText.
		/// Reference numbers go into free text fields, and the note and the order date are handled
		/// by the rules below.
		/// </summary>
		private void UpdateDocsHeader(Tables.DocsMerchandise clsDoc, ZallaFen.EdiFileHandler.EdiDocument document) {
			try {
				string sInfo = AddInformation("", "Zollinformation", document.CustomsInformation);
				sInfo = AddInformation(sInfo, "Handhabungsinformation", document.HandlingInstructions);
				sInfo = AddInformation(sInfo, "Qualitätsansprüche", document.QualityDemands);
				clsDoc.EndText = sInfo;

				sInfo = AddInformation("", "Lieferbedingungen", document.PackingTerms);
				sInfo = AddInformation(sInfo, "Lieferantenvermerk", document.SupplierRemarks);
				sInfo = AddInformation(sInfo, "Transportinformationen", document.TransportInformation);
				clsDoc.StartText = sInfo;
				clsDoc.dataRow = SetFreeTextField(clsDoc.Recipient.dataRow, document.DocNumber);
				clsDoc.dataRow = SetFreeTextField(clsDoc.Recipient.dataRow, document.SenderReferenceNumber);
				// The note goes into Subject when it fits the column length. Otherwise it goes
				// into EndText if that is empty, else into StartText if that is empty, else it is
				// cut to the column length. For example, with a 50-character limit, an
				// 80-character note, filled EndText and empty StartText, the note lands in
				// StartText.
				int iOrginalLength = clsDoc.FieldMaxLength("Subject");
				if(iOrginalLength >= document.Note.Length) {
					clsDoc.Subject = document.Note;
				} else {
					if(string.IsNullOrEmpty(clsDoc.EndText.ToString())) {
						clsDoc.EndText = document.Note;
					} else if(string.IsNullOrEmpty(clsDoc.StartText.ToString())) {
						clsDoc.StartText = document.Note;
					} else {
						clsDoc.Subject = StringUtilities.Truncate(document.Note, iOrginalLength);
					}
				}
				// The reference date is used only when no order date was parsed; if both are
				// MinValue, DateOfOrder is left unchanged.
				if(document.OrderDate == System.DateTime.MinValue) {
					if(document.ReferenceDate != System.DateTime.MinValue) {
						clsDoc.DateOfOrder = document.ReferenceDate;
					}
				} else {
					clsDoc.DateOfOrder = document.OrderDate;
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Writes the value into the highest-numbered empty column from FreeTextField5 down to
		/// FreeTextField1 and stops there. For example, if only FreeTextField5 is filled, the value
		/// goes into FreeTextField4. Columns that do not exist are skipped, and nothing changes
		/// when the value is empty or all five are filled.
		/// </summary>
		private DataRow SetFreeTextField(DataRow drObject, string sValue) {
			if(!string.IsNullOrEmpty(sValue)) {
				string sColName = "FreeTextField"; 
				for(int i = 5; i > 0; i--) {
					if(drObject.Table.Columns.Contains(sColName + i.ToString()) && string.IsNullOrEmpty(DataHandler.CString(drObject[sColName + i.ToString()]))) {
						drObject[sColName + i.ToString()] = sValue;
						break;
					}
				}
			}
			return drObject;
		}

		/// <summary>
		/// Appends a headed block only when the text is not empty, with a blank line between
		/// blocks. For example, "" plus ("Zollinformation", "X") gives "Zollinformation:" and "X"
		/// on two lines; the next block then follows after an empty line.
		/// </summary>
		private string AddInformation(string sMainstring, string sInfoHeader, string sInfoText) {
			string sReturn = sMainstring;
			if(!string.IsNullOrEmpty(sInfoText)) {
				if(!string.IsNullOrEmpty(sReturn)) {
					sReturn += System.Environment.NewLine + System.Environment.NewLine;
				}
				sReturn += sInfoHeader + ":" + System.Environment.NewLine;
				sReturn += sInfoText;
			}
			return sReturn;
		}

		/// <summary>
		/// Clears the old error marks, then runs every check so that all problems are flagged at
		/// once; it returns false if any failed. As side effects it sets miIdDocType from the
		/// combo, creates the reader if needed, fills an empty address from the EDI parties, and
		/// reads the target document into mclsDocs. If an exception occurs, it is shown and the
		/// flag reached so far is returned.
		/// </summary>
		private bool CheckImport() {
			bool bReturn = true;
			try {
				this.errorProviderText.SetError(ptxtImportFileId, "");
				this.errorProviderText.SetError(pcmbImportAs, "");
				this.errorProviderText.SetError(ptxtIdAdress, "");
				this.errorProviderText.SetError(ptxtIdDoc, "");

				if(string.IsNullOrEmpty(ptxtImportFileId.Text)) {
					this.errorProviderText.SetError(ptxtImportFileId, "Die Import Datei muss angegeben werden !");
					bReturn = false;
				} else {
					if(!System.IO.File.Exists(ptxtImportFileId.Text)) {
						this.errorProviderText.SetError(ptxtImportFileId, "Die angegebene Datei existiert nicht !");
						bReturn = false;
					}
				}
				this.miIdDocType = DataHandler.CInt(pcmbImportAs.SelectedValue);
				if(this.miIdDocType == 0) {
					this.errorProviderText.SetError(pcmbImportAs, "Der Import Dokument Typ muss ausgewählt werden !");
					bReturn = false;
				}

				// The reader is created even when the file check above failed, so a missing file
				// raises an exception here that goes to the catch.
				if(clsReader == null) {
					clsReader = new ZallaFen.EdiFileHandler.Reader(ptxtImportFileId.Text);
					clsReader.InitializeProperties();
				}

				if(string.IsNullOrEmpty(ptxtIdAdress.Text)) {
          ptxtIdAdress.Text = GetZenlaVikAdressFromEdiDocument(clsReader.Document);
					if(string.IsNullOrEmpty(ptxtIdAdress.Text)) {
						this.errorProviderText.SetError(ptxtIdAdress, "Es wurde keine passende Adresse gefunden, biitte manuell auswählen !");
						bReturn = false;
					} else {
						ReadAndDisplayAdress();
					}
				}

				if(!string.IsNullOrEmpty(ptxtIdDoc.Text)) {
					mclsDocs = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, miIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
					if(!mclsDocs.Read(ptxtIdDoc.Text, ExHandler.enuExHandling.Suppress)) {
						this.errorProviderText.SetError(ptxtIdDoc, "Das angegebene Dokument existiert nicht !");
						bReturn = false;
					}
				}

			} catch(Exception ex) {mclsAppSettings.ExHandler.ShowException(ex);
			}
			return bReturn;
		}

		/// <summary>
		/// A document prepared and edited in btnShowDoc3_Click is written as it is; otherwise a new
		/// one is built. The field is cleared afterwards so that the next export rebuilds from the
		/// database.
		/// </summary>
		private void StartExport() {
			try {
				if(!CheckExport()) {
					mclsAppSettings.DisplayMessage("Bitte prüfen Sie Ihre Eingaben !");
					return;
				}

        if (this.Docs != null) {
          if(ediExportDoc == null) { ediExportDoc = GetExportDocument();  }
					clsWriter = new ZallaFen.EdiFileHandler.Writer(ptxtExportFileId.Text, ediExportDoc);
					if(clsWriter.WriteFile()) {
						mclsAppSettings.DisplayMessage("Datei wurde erfolgreich generiert !");
					}
					ediExportDoc = null;
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Clears and re-marks the export inputs. As a side effect, the source document is read
		/// into Docs, which GetExportDocument relies on. Docs is null while no document type is
		/// known, and then that read is skipped.
		/// </summary>
		private bool CheckExport() {
			bool bReturn = true;
			try {
				this.errorProviderText.SetError(ptxtExportFileId, "");
				this.errorProviderText.SetError(cmbDocTypes, "");
				this.errorProviderText.SetError(ptxtSourceIdDoc, "");
				this.errorProviderText.SetError(pcmbExportAs, "");
				this.errorProviderText.SetError(pcmbCurrency, "");

				if(string.IsNullOrEmpty(ptxtExportFileId.Text)) {
					this.errorProviderText.SetError(ptxtExportFileId, "Die Export Datei muss angegeben werden !");
					bReturn = false;
				}
				if(DataHandler.CInt(cmbDocTypes.SelectedValue) == 0) {
					this.errorProviderText.SetError(cmbDocTypes, "Der Quelldokument Typ muss ausgewählt werden !");
					bReturn = false;
				}
				if(string.IsNullOrEmpty(ptxtSourceIdDoc.Text)) {
					this.errorProviderText.SetError(ptxtSourceIdDoc, "Das Quelldokument muss ausgewählt werden !");
					bReturn = false;
				}
				if(this.Docs != null) {
					if(!this.Docs.Read(this.ptxtSourceIdDoc.Text, ExHandler.enuExHandling.Suppress)) {
						this.errorProviderText.SetError(ptxtSourceIdDoc, "Das angegebene Quelldokument existiert nicht !");
						bReturn = false;
					}
				}
				if(string.IsNullOrEmpty(DataHandler.CString(pcmbExportAs.SelectedValue))) {
					this.errorProviderText.SetError(pcmbExportAs, "Das angegebene Quelldokument existiert nicht !");
					bReturn = false;
				}
				if(string.IsNullOrEmpty(DataHandler.CString(pcmbCurrency.Text))) {
					this.errorProviderText.SetError(pcmbCurrency, "Ausgabewährung auswählen !");
					bReturn = false;
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			return bReturn;
		}

		/// <summary>
		/// The search dialog starts with the current address text; an empty selection leaves the
		/// field unchanged.
		/// </summary>
		private void SearchAdress() {
			try {
				string sSelId = "";
				using(frmAdressSearching frmSearch = new frmAdressSearching(mclsAppSettings, true)) {
					frmSearch.msSearchValue = ptxtIdAdress.Text;
					frmSearch.ShowDialog();
					sSelId = frmSearch.SelectedID;
				}

				if(!string.IsNullOrEmpty(sSelId)) {
					this.ptxtIdAdress.Text = sSelId;
					ReadAndDisplayAdress();
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// The address window opens only for an id that can be read, and it is told which address
		/// to show.
		/// </summary>
		private void ShowAdress() {
			try {
				if(mclsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Suppress)) {
					using(frmAdress frm = new frmAdress(mclsAppSettings)) {
						frm.mbDefaultIdAdress = ptxtIdAdress.Text;
						frm.ShowInTaskbar = false;
						frm.ShowDialog();
					}
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Fills the name box only when the address can be read; if the read fails, the name box is
		/// left unchanged.
		/// </summary>
		private void ReadAndDisplayAdress() {
			try {
				if(mclsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Suppress)) {
					this.ptxtCompanyName1.Text = mclsAdress.CompanyName1.ToString();
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Prefills the import inputs from a parsed file. Document type values above 200 select
		/// import type 15. For type 230 the target document box is shown and filled from the
		/// receiver reference, falling back to the order number; any other type above 200 hides and
		/// clears it. The address is then matched from the EDI parties.
		/// </summary>
		private void InitializeDataFromDocument() {
			try {
				if(clsReader != null) {
					if(clsReader.IsInitialized) {
						this.pcmbImportAs.EditValue = "";
						if(DataHandler.CInt(clsReader.Document.DocumentType) > 200) {
							ScreenHandler.ComboLocate(this.pcmbImportAs, 15);
							if(DataHandler.CInt(clsReader.Document.DocumentType) == 230) {
								SetImportTargetDocVisible(true);
								this.ptxtIdDoc.Text = clsReader.Document.RecieverReferenceNumber;
								if(string.IsNullOrEmpty(ptxtIdDoc.Text)) {
									this.ptxtIdDoc.Text = clsReader.Document.OrderNumber;
								}
							} else {
								SetImportTargetDocVisible(false);
								this.ptxtIdDoc.Text = "";
							}
						}
            string sWinAdress = GetZenlaVikAdressFromEdiDocument(clsReader.Document);
						if(!string.IsNullOrEmpty(sWinAdress)) {
							this.ptxtIdAdress.Text = sWinAdress;
							ReadAndDisplayAdress();
						} else {
							// When no party matches, address id 99999 is used if it exists;
							// otherwise the address and name are cleared.
							if(this.mclsAdress.Read("99999", ExHandler.enuExHandling.Suppress)) {
								this.ptxtIdAdress.Text = "99999";
								ReadAndDisplayAdress();
							} else {
								this.ptxtIdAdress.Text = "";
								this.ptxtCompanyName1.Text = "";
							}
						}
					}
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Loads the currency list once per form from the feed URL in the settings and inserts a
		/// EUR row with rate 1 at position 0; later calls do nothing.
		/// </summary>
		private void FillCurrencies() {
			try {
				if(dtCurrencies == null) {
					ZallaFen.EZBCurrencies clsCurrencies = new ZallaFen.EZBCurrencies(mclsAppSettings.IniValues.CurrencyFeedUrl);
					dtCurrencies = clsCurrencies.GetWaehrungsliste();
					DataRow drNew = dtCurrencies.NewRow();
					drNew["Kuerzel"] = "EUR";
					drNew["Name"] = "Euro";
					drNew["Kurs"] = 1;
					dtCurrencies.Rows.InsertAt(drNew, 0);
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Opens the document search for the given type and current company. When an id is already
		/// entered, it is passed as the default and the dialog is opened with its flag set. Errors
		/// are handled and return an empty string.
		/// </summary>
		private string SearchDocument(int idDocType, string sIdDoc) {
			string sResult = "";
			try {
				bool bOnlyIdDoc = false;
				if(!string.IsNullOrEmpty(sIdDoc)) {
					bOnlyIdDoc = true;
				}
				frmDocsSearching frmSearch = new frmDocsSearching(mclsAppSettings, bOnlyIdDoc) {
					miParamDocType = idDocType,
					miParamIdCompany = mclsAppSettings.IdCompany,
					msDefaultValue = sIdDoc
				};
				frmSearch.ShowDialog();
				sResult = frmSearch.SelectedID;
				frmSearch.Dispose();
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.HandleException(ex);
			}
			return sResult;
		}

		/// <summary>
		/// Reads the document of the given type and passes it to AppRoutines.PrintDocument.
		/// </summary>
		private void ShowDocument(int idDocType, string sIdDoc) {
			try {
				Tables.DocsMerchandise clsDocs = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, idDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums) {
					AppPath = AppSettings.AppPath
				};
				clsDocs.Read(sIdDoc);
				AppRoutines.PrintDocument(clsDocs, true, "", this.mclsAppSettings);
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.HandleException(ex);
			}
		}

		private void SetImportTargetDocVisible(bool bVisible) {
			this.lblImportTargetDoc.Visible = bVisible;
			this.ptxtIdDoc.Visible = bVisible;
			this.btnSearchDoc2.Visible = bVisible;
			this.btnShowDoc2.Visible = bVisible;
		}

		/// <summary>
		/// Shows currency names with their codes as values and preselects EUR, replacing the single
		/// plain "EUR" item added at load.
		/// </summary>
		private void LoadCurrencies() {
			try {
				FillCurrencies();
				pcmbCurrency.ListControlFill(dtCurrencies, "Name", "Kuerzel", true, null);
				pcmbCurrency.ComboLocate("EUR");
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		#endregion ...Routines...

		#region Windows Form Designer generated code
		/// <summary>
		/// Creates both panels side by side; ResizeControls later shows only one of them. It also
		/// wires the button, combo, key, load and help handlers.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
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
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
			this.pnlDatas = new System.Windows.Forms.Panel();
			this.pnlExport = new System.Windows.Forms.Panel();
			this.btnLoadCurrency = new DevExpress.XtraEditors.SimpleButton();
			this.pcmbCurrency = new ZallaFen.Controls.IO.SDComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnShowDoc3 = new DevExpress.XtraEditors.SimpleButton();
			this.pcmbExportAs = new ZallaFen.Controls.IO.SDComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnShowDoc1 = new DevExpress.XtraEditors.SimpleButton();
			this.btnSearchDoc = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtExportFileId = new ZallaFen.Controls.IO.SDTextBox();
			this.cmbDocTypes = new ZallaFen.Controls.IO.SDComboBox();
			this.ptxtSourceIdDoc = new ZallaFen.Controls.IO.SDTextBox();
			this.lblExportContent = new System.Windows.Forms.Label();
			this.btnSearchExportFile = new DevExpress.XtraEditors.SimpleButton();
			this.lblExportFileId = new System.Windows.Forms.Label();
			this.lblPriceFormula = new System.Windows.Forms.Label();
			this.pnlImport = new System.Windows.Forms.Panel();
			this.btnShowDoc2 = new DevExpress.XtraEditors.SimpleButton();
			this.btnSearchDoc2 = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtIdDoc = new ZallaFen.Controls.IO.SDTextBox();
			this.lblImportTargetDoc = new System.Windows.Forms.Label();
			this.ptxtCompanyName1 = new ZallaFen.Controls.IO.SDTextBox();
			this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
			this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.pcmbImportAs = new ZallaFen.Controls.IO.SDComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnShowDoc = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtImportFileId = new ZallaFen.Controls.IO.SDTextBox();
			this.btnSearchImportFile = new DevExpress.XtraEditors.SimpleButton();
			this.lblFileId = new System.Windows.Forms.Label();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.errorProviderText = new System.Windows.Forms.ErrorProvider(this.components);
			this.pnlDatas.SuspendLayout();
			this.pnlExport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pcmbCurrency.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbExportAs.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtExportFileId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbDocTypes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSourceIdDoc.Properties)).BeginInit();
			this.pnlImport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdDoc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbImportAs.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtImportFileId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderText)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlDatas
			// 
			this.pnlDatas.BackColor = System.Drawing.Color.Transparent;
			this.pnlDatas.Controls.Add(this.pnlExport);
			this.pnlDatas.Controls.Add(this.pnlImport);
			this.pnlDatas.Controls.Add(this.btnCancel);
			this.pnlDatas.Controls.Add(this.btnCheck);
			this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDatas.Location = new System.Drawing.Point(0, 0);
			this.pnlDatas.Name = "pnlDatas";
			this.pnlDatas.Size = new System.Drawing.Size(452, 205);
			this.pnlDatas.TabIndex = 2;
			// 
			// pnlExport
			// 
			this.pnlExport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlExport.Controls.Add(this.btnLoadCurrency);
			this.pnlExport.Controls.Add(this.pcmbCurrency);
			this.pnlExport.Controls.Add(this.label4);
			this.pnlExport.Controls.Add(this.btnShowDoc3);
			this.pnlExport.Controls.Add(this.pcmbExportAs);
			this.pnlExport.Controls.Add(this.label1);
			this.pnlExport.Controls.Add(this.btnShowDoc1);
			this.pnlExport.Controls.Add(this.btnSearchDoc);
			this.pnlExport.Controls.Add(this.ptxtExportFileId);
			this.pnlExport.Controls.Add(this.cmbDocTypes);
			this.pnlExport.Controls.Add(this.ptxtSourceIdDoc);
			this.pnlExport.Controls.Add(this.lblExportContent);
			this.pnlExport.Controls.Add(this.btnSearchExportFile);
			this.pnlExport.Controls.Add(this.lblExportFileId);
			this.pnlExport.Controls.Add(this.lblPriceFormula);
			this.pnlExport.Location = new System.Drawing.Point(3, 3);
			this.pnlExport.Name = "pnlExport";
			this.pnlExport.Size = new System.Drawing.Size(238, 152);
			this.pnlExport.TabIndex = 21;
			// 
			// btnLoadCurrency
			// 
			this.btnLoadCurrency.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnLoadCurrency.Location = new System.Drawing.Point(188, 113);
			this.btnLoadCurrency.Name = "btnLoadCurrency";
			this.btnLoadCurrency.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem1.Text = "Währungen laden";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnLoadCurrency.SuperTip = superToolTip1;
			this.btnLoadCurrency.TabIndex = 1059;
			this.btnLoadCurrency.TabStop = false;
			this.btnLoadCurrency.Text = "...";
			this.btnLoadCurrency.Click += new System.EventHandler(this.btnLoadCurrency_Click);
			// 
			// pcmbCurrency
			// 
			this.pcmbCurrency.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pcmbCurrency.DataField = "";
			this.pcmbCurrency.DataSource = null;
			this.pcmbCurrency.DisplayMember = "";
			this.pcmbCurrency.EditValueAsSelected = false;
			this.pcmbCurrency.Location = new System.Drawing.Point(118, 113);
			this.pcmbCurrency.MaxLength = 0;
			this.pcmbCurrency.Name = "pcmbCurrency";
			this.pcmbCurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pcmbCurrency.ReadOnly = false;
			this.pcmbCurrency.Size = new System.Drawing.Size(41, 20);
			this.pcmbCurrency.TabIndex = 118;
			this.pcmbCurrency.TypeCode = 0;
			this.pcmbCurrency.UseParentFont = true;
			this.pcmbCurrency.ValueMember = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 113);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(109, 17);
			this.label4.TabIndex = 1058;
			this.label4.Text = "Ausgabewährung";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnShowDoc3
			// 
			this.btnShowDoc3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnShowDoc3.Location = new System.Drawing.Point(188, 61);
			this.btnShowDoc3.Name = "btnShowDoc3";
			this.btnShowDoc3.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem2.Text = "Dokument als Vorschau anzeigen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnShowDoc3.SuperTip = superToolTip2;
			this.btnShowDoc3.TabIndex = 1056;
			this.btnShowDoc3.TabStop = false;
			this.btnShowDoc3.Click += new System.EventHandler(this.btnShowDoc3_Click);
			// 
			// pcmbExportAs
			// 
			this.pcmbExportAs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pcmbExportAs.DataField = "";
			this.pcmbExportAs.DataSource = null;
			this.pcmbExportAs.DisplayMember = "";
			this.pcmbExportAs.EditValueAsSelected = false;
			this.pcmbExportAs.Location = new System.Drawing.Point(118, 61);
			this.pcmbExportAs.MaxLength = 0;
			this.pcmbExportAs.Name = "pcmbExportAs";
			this.pcmbExportAs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pcmbExportAs.ReadOnly = false;
			this.pcmbExportAs.Size = new System.Drawing.Size(41, 20);
			this.pcmbExportAs.TabIndex = 108;
			this.pcmbExportAs.TypeCode = 0;
			this.pcmbExportAs.UseParentFont = true;
			this.pcmbExportAs.ValueMember = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 61);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(109, 17);
			this.label1.TabIndex = 1047;
			this.label1.Text = "exportieren als";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnShowDoc1
			// 
			this.btnShowDoc1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnShowDoc1.Location = new System.Drawing.Point(213, 35);
			this.btnShowDoc1.Name = "btnShowDoc1";
			this.btnShowDoc1.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem3.Text = "Dokument anzeigen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnShowDoc1.SuperTip = superToolTip3;
			this.btnShowDoc1.TabIndex = 1046;
			this.btnShowDoc1.TabStop = false;
			this.btnShowDoc1.Click += new System.EventHandler(this.btnShowDoc1_Click);
			// 
			// btnSearchDoc
			// 
			this.btnSearchDoc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnSearchDoc.Location = new System.Drawing.Point(188, 35);
			this.btnSearchDoc.Name = "btnSearchDoc";
			this.btnSearchDoc.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem4.Text = "Dokument suchen";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnSearchDoc.SuperTip = superToolTip4;
			this.btnSearchDoc.TabIndex = 105;
			this.btnSearchDoc.TabStop = false;
			this.btnSearchDoc.Text = "...";
			this.btnSearchDoc.Click += new System.EventHandler(this.btnSearchDoc_Click);
			// 
			// ptxtExportFileId
			// 
			this.ptxtExportFileId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtExportFileId.DataField = "";
			this.ptxtExportFileId.Location = new System.Drawing.Point(118, 87);
			this.ptxtExportFileId.MaxLength = 0;
			this.ptxtExportFileId.Name = "ptxtExportFileId";
			this.ptxtExportFileId.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtExportFileId.Size = new System.Drawing.Size(41, 20);
			this.ptxtExportFileId.TabIndex = 114;
			this.ptxtExportFileId.TypeCode = 0;
			this.ptxtExportFileId.UseParentFont = true;
			// 
			// cmbDocTypes
			// 
			this.cmbDocTypes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cmbDocTypes.DataField = "";
			this.cmbDocTypes.DataSource = null;
			this.cmbDocTypes.DisplayMember = "";
			this.cmbDocTypes.EditValueAsSelected = false;
			this.cmbDocTypes.Location = new System.Drawing.Point(118, 9);
			this.cmbDocTypes.MaxLength = 0;
			this.cmbDocTypes.Name = "cmbDocTypes";
			this.cmbDocTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbDocTypes.ReadOnly = false;
			this.cmbDocTypes.Size = new System.Drawing.Size(41, 20);
			this.cmbDocTypes.TabIndex = 100;
			this.cmbDocTypes.TypeCode = 0;
			this.cmbDocTypes.UseParentFont = true;
			this.cmbDocTypes.ValueMember = "";
			this.cmbDocTypes.SelectedValueChanged += new System.EventHandler(this.cmbDocTypes_SelectedValueChanged);
			// 
			// ptxtSourceIdDoc
			// 
			this.ptxtSourceIdDoc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtSourceIdDoc.DataField = "";
			this.ptxtSourceIdDoc.Location = new System.Drawing.Point(118, 35);
			this.ptxtSourceIdDoc.MaxLength = 40;
			this.ptxtSourceIdDoc.Name = "ptxtSourceIdDoc";
			this.ptxtSourceIdDoc.Properties.MaxLength = 40;
			this.ptxtSourceIdDoc.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtSourceIdDoc.Size = new System.Drawing.Size(41, 20);
			this.ptxtSourceIdDoc.TabIndex = 102;
			this.ptxtSourceIdDoc.TypeCode = 0;
			this.ptxtSourceIdDoc.UseParentFont = true;
			// 
			// lblExportContent
			// 
			this.lblExportContent.Location = new System.Drawing.Point(6, 35);
			this.lblExportContent.Name = "lblExportContent";
			this.lblExportContent.Size = new System.Drawing.Size(131, 17);
			this.lblExportContent.TabIndex = 29;
			this.lblExportContent.Text = "Quelldokument";
			this.lblExportContent.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnSearchExportFile
			// 
			this.btnSearchExportFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnSearchExportFile.Location = new System.Drawing.Point(188, 87);
			this.btnSearchExportFile.Name = "btnSearchExportFile";
			this.btnSearchExportFile.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem5.Text = "Datei suchen";
			superToolTip5.Items.Add(toolTipTitleItem5);
			this.btnSearchExportFile.SuperTip = superToolTip5;
			this.btnSearchExportFile.TabIndex = 101;
			this.btnSearchExportFile.TabStop = false;
			this.btnSearchExportFile.Text = "...";
			this.btnSearchExportFile.Click += new System.EventHandler(this.btnSearchExportFile_Click);
			// 
			// lblExportFileId
			// 
			this.lblExportFileId.Location = new System.Drawing.Point(6, 87);
			this.lblExportFileId.Name = "lblExportFileId";
			this.lblExportFileId.Size = new System.Drawing.Size(131, 17);
			this.lblExportFileId.TabIndex = 26;
			this.lblExportFileId.Text = "Zieldatei";
			this.lblExportFileId.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lblPriceFormula
			// 
			this.lblPriceFormula.Location = new System.Drawing.Point(6, 9);
			this.lblPriceFormula.Name = "lblPriceFormula";
			this.lblPriceFormula.Size = new System.Drawing.Size(109, 17);
			this.lblPriceFormula.TabIndex = 34;
			this.lblPriceFormula.Text = "Quelldokument Typ";
			this.lblPriceFormula.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// pnlImport
			// 
			this.pnlImport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlImport.Controls.Add(this.btnShowDoc2);
			this.pnlImport.Controls.Add(this.btnSearchDoc2);
			this.pnlImport.Controls.Add(this.ptxtIdDoc);
			this.pnlImport.Controls.Add(this.lblImportTargetDoc);
			this.pnlImport.Controls.Add(this.ptxtCompanyName1);
			this.pnlImport.Controls.Add(this.btnShowAdress);
			this.pnlImport.Controls.Add(this.btnSearchAdress);
			this.pnlImport.Controls.Add(this.ptxtIdAdress);
			this.pnlImport.Controls.Add(this.label3);
			this.pnlImport.Controls.Add(this.pcmbImportAs);
			this.pnlImport.Controls.Add(this.label2);
			this.pnlImport.Controls.Add(this.btnShowDoc);
			this.pnlImport.Controls.Add(this.ptxtImportFileId);
			this.pnlImport.Controls.Add(this.btnSearchImportFile);
			this.pnlImport.Controls.Add(this.lblFileId);
			this.pnlImport.Location = new System.Drawing.Point(247, 3);
			this.pnlImport.Name = "pnlImport";
			this.pnlImport.Size = new System.Drawing.Size(202, 152);
			this.pnlImport.TabIndex = 20;
			// 
			// btnShowDoc2
			// 
			this.btnShowDoc2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnShowDoc2.Location = new System.Drawing.Point(178, 113);
			this.btnShowDoc2.Name = "btnShowDoc2";
			this.btnShowDoc2.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem6.Text = "Dokument anzeigen";
			superToolTip6.Items.Add(toolTipTitleItem6);
			this.btnShowDoc2.SuperTip = superToolTip6;
			this.btnShowDoc2.TabIndex = 1055;
			this.btnShowDoc2.TabStop = false;
			this.btnShowDoc2.Click += new System.EventHandler(this.btnShowDoc2_Click);
			// 
			// btnSearchDoc2
			// 
			this.btnSearchDoc2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnSearchDoc2.Location = new System.Drawing.Point(152, 113);
			this.btnSearchDoc2.Name = "btnSearchDoc2";
			this.btnSearchDoc2.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem7.Text = "Dokument suchen";
			superToolTip7.Items.Add(toolTipTitleItem7);
			this.btnSearchDoc2.SuperTip = superToolTip7;
			this.btnSearchDoc2.TabIndex = 1054;
			this.btnSearchDoc2.TabStop = false;
			this.btnSearchDoc2.Text = "...";
			this.btnSearchDoc2.Click += new System.EventHandler(this.btnSearchDoc2_Click);
			// 
			// ptxtIdDoc
			// 
			this.ptxtIdDoc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtIdDoc.DataField = "";
			this.ptxtIdDoc.Location = new System.Drawing.Point(91, 113);
			this.ptxtIdDoc.MaxLength = 40;
			this.ptxtIdDoc.Name = "ptxtIdDoc";
			this.ptxtIdDoc.Properties.MaxLength = 40;
			this.ptxtIdDoc.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtIdDoc.Size = new System.Drawing.Size(33, 20);
			toolTipTitleItem8.Text = "Das Zeildokument wird nur bei einem Update eines bestehenden Belegs benötigt.";
			superToolTip8.Items.Add(toolTipTitleItem8);
			this.ptxtIdDoc.SuperTip = superToolTip8;
			this.ptxtIdDoc.TabIndex = 40;
			this.ptxtIdDoc.TypeCode = 0;
			this.ptxtIdDoc.UseParentFont = true;
			// 
			// lblImportTargetDoc
			// 
			this.lblImportTargetDoc.Location = new System.Drawing.Point(3, 113);
			this.lblImportTargetDoc.Name = "lblImportTargetDoc";
			this.lblImportTargetDoc.Size = new System.Drawing.Size(82, 17);
			this.lblImportTargetDoc.TabIndex = 1052;
			this.lblImportTargetDoc.Text = "Zieldokument";
			this.lblImportTargetDoc.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// ptxtCompanyName1
			// 
			this.ptxtCompanyName1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtCompanyName1.DataField = "";
			this.ptxtCompanyName1.Location = new System.Drawing.Point(91, 87);
			this.ptxtCompanyName1.MaxLength = 40;
			this.ptxtCompanyName1.Name = "ptxtCompanyName1";
			this.ptxtCompanyName1.Properties.MaxLength = 40;
			this.ptxtCompanyName1.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtCompanyName1.Properties.ReadOnly = true;
			this.ptxtCompanyName1.Size = new System.Drawing.Size(33, 20);
			this.ptxtCompanyName1.TabIndex = 30;
			this.ptxtCompanyName1.TabStop = false;
			this.ptxtCompanyName1.TypeCode = 0;
			this.ptxtCompanyName1.UseParentFont = true;
			// 
			// btnShowAdress
			// 
			this.btnShowAdress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnShowAdress.Location = new System.Drawing.Point(178, 60);
			this.btnShowAdress.Name = "btnShowAdress";
			this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem9.Text = "Adresse anzeigen";
			superToolTip9.Items.Add(toolTipTitleItem9);
			this.btnShowAdress.SuperTip = superToolTip9;
			this.btnShowAdress.TabIndex = 1050;
			this.btnShowAdress.TabStop = false;
			this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
			// 
			// btnSearchAdress
			// 
			this.btnSearchAdress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnSearchAdress.Location = new System.Drawing.Point(152, 60);
			this.btnSearchAdress.Name = "btnSearchAdress";
			this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem10.Text = "Adresse suchen";
			superToolTip10.Items.Add(toolTipTitleItem10);
			this.btnSearchAdress.SuperTip = superToolTip10;
			this.btnSearchAdress.TabIndex = 1049;
			this.btnSearchAdress.TabStop = false;
			this.btnSearchAdress.Text = "...";
			this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
			// 
			// ptxtIdAdress
			// 
			this.ptxtIdAdress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtIdAdress.DataField = "";
			this.ptxtIdAdress.Location = new System.Drawing.Point(91, 61);
			this.ptxtIdAdress.MaxLength = 40;
			this.ptxtIdAdress.Name = "ptxtIdAdress";
			this.ptxtIdAdress.Properties.MaxLength = 40;
			this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtIdAdress.Size = new System.Drawing.Size(33, 20);
			this.ptxtIdAdress.TabIndex = 20;
			this.ptxtIdAdress.TypeCode = 0;
			this.ptxtIdAdress.UseParentFont = true;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(3, 63);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(131, 17);
			this.label3.TabIndex = 1047;
			this.label3.Text = "Adresse";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// pcmbImportAs
			// 
			this.pcmbImportAs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pcmbImportAs.DataField = "";
			this.pcmbImportAs.DataSource = null;
			this.pcmbImportAs.DisplayMember = "";
			this.pcmbImportAs.EditValueAsSelected = false;
			this.pcmbImportAs.Location = new System.Drawing.Point(91, 35);
			this.pcmbImportAs.MaxLength = 0;
			this.pcmbImportAs.Name = "pcmbImportAs";
			this.pcmbImportAs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pcmbImportAs.ReadOnly = false;
			this.pcmbImportAs.Size = new System.Drawing.Size(33, 20);
			this.pcmbImportAs.TabIndex = 10;
			this.pcmbImportAs.TypeCode = 0;
			this.pcmbImportAs.UseParentFont = true;
			this.pcmbImportAs.ValueMember = "";
			this.pcmbImportAs.SelectedValueChanged += new System.EventHandler(this.pcmbImportAs_SelectedValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(109, 17);
			this.label2.TabIndex = 1046;
			this.label2.Text = "importieren als";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnShowDoc
			// 
			this.btnShowDoc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnShowDoc.Location = new System.Drawing.Point(178, 9);
			this.btnShowDoc.Name = "btnShowDoc";
			this.btnShowDoc.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem11.Text = "Dokument anzeigen";
			superToolTip11.Items.Add(toolTipTitleItem11);
			this.btnShowDoc.SuperTip = superToolTip11;
			this.btnShowDoc.TabIndex = 1045;
			this.btnShowDoc.TabStop = false;
			this.btnShowDoc.Click += new System.EventHandler(this.btnShowDoc_Click);
			// 
			// ptxtImportFileId
			// 
			this.ptxtImportFileId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtImportFileId.DataField = "";
			this.ptxtImportFileId.Location = new System.Drawing.Point(91, 9);
			this.ptxtImportFileId.MaxLength = 0;
			this.ptxtImportFileId.Name = "ptxtImportFileId";
			this.ptxtImportFileId.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtImportFileId.Size = new System.Drawing.Size(33, 20);
			this.ptxtImportFileId.TabIndex = 1;
			this.ptxtImportFileId.TypeCode = 0;
			this.ptxtImportFileId.UseParentFont = true;
			// 
			// btnSearchImportFile
			// 
			this.btnSearchImportFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnSearchImportFile.Location = new System.Drawing.Point(152, 9);
			this.btnSearchImportFile.Name = "btnSearchImportFile";
			this.btnSearchImportFile.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem12.Text = "Datei suchen";
			superToolTip12.Items.Add(toolTipTitleItem12);
			this.btnSearchImportFile.SuperTip = superToolTip12;
			this.btnSearchImportFile.TabIndex = 1;
			this.btnSearchImportFile.TabStop = false;
			this.btnSearchImportFile.Text = "...";
			this.btnSearchImportFile.Click += new System.EventHandler(this.btnSearchImportFile_Click);
			// 
			// lblFileId
			// 
			this.lblFileId.Location = new System.Drawing.Point(3, 9);
			this.lblFileId.Name = "lblFileId";
			this.lblFileId.Size = new System.Drawing.Size(86, 17);
			this.lblFileId.TabIndex = 14;
			this.lblFileId.Text = "Dateiname";
			this.lblFileId.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.Location = new System.Drawing.Point(404, 161);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem13.Text = "Abbrechen";
			superToolTip13.Items.Add(toolTipTitleItem13);
			this.btnCancel.SuperTip = superToolTip13;
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCheck.Location = new System.Drawing.Point(358, 161);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem14.Text = "Übernehmen";
			superToolTip14.Items.Add(toolTipTitleItem14);
			this.btnCheck.SuperTip = superToolTip14;
			this.btnCheck.TabIndex = 11;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// errorProviderText
			// 
			this.errorProviderText.ContainerControl = this;
			this.errorProviderText.DataMember = "";
			// 
			// frmExchangeEDI
			// 
			this.ClientSize = new System.Drawing.Size(452, 205);
			this.Controls.Add(this.pnlDatas);
			this.KeyPreview = true;
			this.LookAndFeel.SkinName = "The Asphalt World";
			this.Name = "frmExchangeEDI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "EDI Datenaustausch";
			this.Load += new System.EventHandler(this.frmExchangeEDI_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmExchangeEDI_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExchangeEDI_KeyDown);
			this.pnlDatas.ResumeLayout(false);
			this.pnlExport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pcmbCurrency.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbExportAs.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtExportFileId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbDocTypes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtSourceIdDoc.Properties)).EndInit();
			this.pnlImport.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdDoc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbImportAs.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtImportFileId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderText)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region ...Events...

		#region ...frmExchangeEDI...

		/// <summary>
		/// Checks the demo licence for the mode, fills the type combos and preselects the
		/// constructor's type and id. For export it maps source type 50 to export type 220 and type
		/// 15 to 231, and starts the currency combo with a plain "EUR" item. The matching panel is
		/// then laid out.
		/// </summary>
		private void frmExchangeEDI_Load(object sender, System.EventArgs e) {
			try {
				Tables.DocsTypes clsDocTypes = new Tables.DocsTypes(mclsAppSettings.Connection);
				if(this.mbImport) {
					if(!mclsAppSettings.DemoLicenceHandler("EDIImport")) { this.Close(); }
					if(!mclsAppSettings.IsEDIImportModulInstalled) {
						this.Text = this.Text + " - Import (DEMO)";
					} else {
						this.Text = this.Text + " - Import";
					}
					clsDocTypes.FillListControl2(pcmbImportAs);
					if(this.miIdDocType != 0) {
						pcmbImportAs.ComboLocate(this.miIdDocType);
					}
					// The target document inputs are shown only when a document id was passed to
					// the constructor.
					if(this.miIdDoc == 0) {
						SetImportTargetDocVisible(false);
					} else {
						SetImportTargetDocVisible(true);
						this.ptxtIdDoc.Text = this.miIdDoc.ToString();
					}
				} else {
					if(!mclsAppSettings.DemoLicenceHandler("EDIExport")) { this.Close(); }
					if(!mclsAppSettings.IsEDIExportModulInstalled) {
						this.Text = this.Text + " - Export (DEMO)";
					} else {
						this.Text = this.Text + " - Export";
					}
					clsDocTypes.FillListControl2(cmbDocTypes);
					pcmbExportAs.ListControlFill(EdiFileHandler.EdiDocumentTypes, "Translation", "ID", false, "");
					if(this.miIdDocType != 0) {
						cmbDocTypes.ComboLocate(this.miIdDocType);
						switch(miIdDocType) {
							case 50:
								pcmbExportAs.ComboLocate(220);
								break;
							case 15:
								pcmbExportAs.ComboLocate(231);
								break;
						}
					}
					this.pcmbCurrency.Properties.Items.Add("EUR");
					this.pcmbCurrency.ComboLocate("EUR");
					if(this.miIdDoc != 0) {
						this.ptxtSourceIdDoc.Text = this.miIdDoc.ToString();
					}
				}
				ResizeControls();
				mclsAppSettings.IndivAfterOpen(this, true);
			} catch(Exception ex) {mclsExHandler.ShowException(ex);}
		}

		private void frmExchangeEDI_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent) {
			if(mbImport) {
				AppRoutines.DisplayHelp(this, "EDI_Schnittstelle.htm#EDI_Import");
			} else {
				AppRoutines.DisplayHelp(this, "EDI_Schnittstelle.htm#EDI_Export");
			}
			hlpevent.Handled = true;
		}

		private void btnSearchImportFile_Click(object sender, System.EventArgs e) {
			try {
				this.openFileDialog1.Title = "EDI Datei öffnen";
				this.openFileDialog1.Filter = "EDI Datei (*.edi)|*.edi|EDIFACT (*.edifact)|*.edifact|Alle Dateien (*.*)|*.*";
				this.openFileDialog1.AddExtension = false;
				this.openFileDialog1.Multiselect = false;
				this.openFileDialog1.FileName = "";
				if(string.IsNullOrEmpty(ptxtImportFileId.Text)) {
					this.openFileDialog1.InitialDirectory = AppSettings.AppPath;
				} else {
					this.openFileDialog1.InitialDirectory = Routines.FilePath(ptxtImportFileId.Text);
				}
				// Each picked file gets a new reader, so an earlier parse is discarded, and the
				// form inputs are prefilled from the new file.
				if(openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
					ptxtImportFileId.Text = openFileDialog1.FileName;
					clsReader = new ZallaFen.EdiFileHandler.Reader(ptxtImportFileId.Text);
					clsReader.InitializeProperties();
					InitializeDataFromDocument();
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.HandleException(ex);
			}
		}

		private void btnShowDoc_Click(object sender, System.EventArgs e) {
			try {
				if(!string.IsNullOrEmpty(ptxtImportFileId.Text)) {
					if(!System.IO.File.Exists(ptxtImportFileId.Text)) {
						mclsAppSettings.DisplayMessage("Die angegebene Datei existiert nicht !");
						return;
					}
					// The file is parsed on first use only; the property dialog then shows the
					// parsed document.
					if(clsReader == null) {
						clsReader = new ZallaFen.EdiFileHandler.Reader(ptxtImportFileId.Text);
						clsReader.InitializeProperties();
						InitializeDataFromDocument();
					}
          using(frmObjectProperty frm = new frmObjectProperty(this.mclsAppSettings, clsReader.Document, true)) { frm.ShowDialog(); }
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.HandleException(ex);
			}
		}

		private void btnSearchExportFile_Click(object sender, System.EventArgs e) {
			try {
				this.saveFileDialog1.Title = "EDI Datei speichern";
				this.saveFileDialog1.Filter = "EDI Datei (*.edi)|*.edi|EDIFACT (*.edifact)|*.edifact|Alle Dateien (*.*)|*.*";
				this.saveFileDialog1.AddExtension = false;
				string sFileName = "";
				// The suggested name joins the file type of the chosen export type, an underscore
				// and the source id, for example "<type>_1234"; either part is left out when its
				// input is empty.
				if(!string.IsNullOrEmpty(DataHandler.CString(pcmbExportAs.SelectedValue))) {
					sFileName = ZallaFen.EdiFileHandler.GetDocumentFileType(DataHandler.CString(pcmbExportAs.SelectedValue)) + "_";
				}
				if(!string.IsNullOrEmpty(ptxtSourceIdDoc.Text)) {
					sFileName += ptxtSourceIdDoc.Text;
				}
				saveFileDialog1.FileName = sFileName;
				if(saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
					ptxtExportFileId.Text = saveFileDialog1.FileName;
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.HandleException(ex);
			}
		}

		private void btnSearchDoc_Click(object sender, System.EventArgs e) {
			try {
				if(this.cmbDocTypes.EditValue != null) {
					int idDocType = DataHandler.CInt(cmbDocTypes.SelectedValue);
					string sId = SearchDocument(idDocType, ptxtSourceIdDoc.Text);
					if(sId != "") {
						ptxtSourceIdDoc.Text = sId;
					}
				} else {
					mclsAppSettings.DisplayMessage("Bitte zuerst Dokumenten Typ auswählen !");
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.HandleException(ex);
			}
		}

		/// <summary>
		/// After a target document is chosen, the address is cleared and then taken from that
		/// document's recipient, so the import goes to the same address.
		/// </summary>
		private void btnSearchDoc2_Click(object sender, System.EventArgs e) {
			try {
				if(this.pcmbImportAs.EditValue != null) {
					int idDocType = DataHandler.CInt(pcmbImportAs.SelectedValue);
					string sId = SearchDocument(idDocType, ptxtIdDoc.Text);
					if(sId != "") {
						ptxtIdDoc.Text = sId;
						ptxtIdAdress.Text = "";
						mclsDocs = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, idDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
						if(mclsDocs.Read(sId, ExHandler.enuExHandling.Suppress)) {
							ptxtIdAdress.Text = mclsDocs.Recipient.IdAdress.ToString();
							ReadAndDisplayAdress();
						}
					}
				} else {
					mclsAppSettings.DisplayMessage("Bitte zuerst Dokumenten Typ auswählen !");
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.HandleException(ex);
			}
		}

		private void btnShowDoc2_Click(object sender, System.EventArgs e) {
			try {
				if(this.pcmbImportAs.EditValue != null) {
					string sIdDoc = ptxtIdDoc.Text;
					int idDocType = DataHandler.CInt(pcmbImportAs.SelectedValue);
					// Only numeric ids are opened, because ShowDocument reads documents by their
					// internal id.
					if(DataHandler.IsNumeric(sIdDoc)) {
						ShowDocument(idDocType, sIdDoc);
					} else {
						mclsAppSettings.DisplayMessage("Es können nur interne Dokumente angezeigt werden !");
					}
				} else {
					mclsAppSettings.DisplayMessage("Bitte zuerst Dokumenten Typ auswählen !");
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.HandleException(ex);
			}
		}

		private void btnShowDoc1_Click(object sender, System.EventArgs e) {
			try {
				if(this.cmbDocTypes.EditValue != null) {
					string sIdDoc = ptxtSourceIdDoc.Text;
					int idDocType = DataHandler.CInt(cmbDocTypes.SelectedValue);
					if(DataHandler.IsNumeric(sIdDoc)) {
						ShowDocument(idDocType, sIdDoc);
					} else {
						mclsAppSettings.DisplayMessage("Es können nur interne Dokumente angezeigt werden !");
					}
				} else {
					mclsAppSettings.DisplayMessage("Bitte zuerst Dokumenten Typ auswählen !");
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.HandleException(ex);
			}
		}

		/// <summary>
		/// Builds the export document and opens it in an editable property dialog; the object the
		/// dialog returns replaces ediExportDoc and is what StartExport writes.
		/// </summary>
		private void btnShowDoc3_Click(object sender, System.EventArgs e) {
			try {
        ediExportDoc = GetExportDocument();
        if (ediExportDoc != null) {
					using(frmObjectProperty frm = new frmObjectProperty(this.mclsAppSettings, ediExportDoc, true)) {
						frm.ShowDialog();
						this.ediExportDoc = (ZallaFen.EdiFileHandler.EdiDocument)frm.SelectedObject;
					}
				}
			} catch(Exception ex) {
				mclsAppSettings.ExHandler.HandleException(ex);
			}
		}
		#endregion ...

		/// <summary>
		/// Escape closes the form and Return starts the import or export; all exceptions in this
		/// handler are silently ignored.
		/// </summary>
		private void frmExchangeEDI_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			try {
				if(e.KeyCode == System.Windows.Forms.Keys.Escape) {this.Close();}
				if(e.KeyCode == System.Windows.Forms.Keys.Return) {StartProcess(); e.Handled = true;}
				AppRoutines.WindowHandler(e, mclsAppSettings);
			} catch {}
		}

		private void btnCheck_Click(object sender, System.EventArgs e) {
			StartProcess();
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// A zero value is ignored, so clearing the combo keeps the last valid document type.
		/// </summary>
		private void cmbDocTypes_SelectedValueChanged(object sender, System.EventArgs e) {
			try {
        if(DataHandler.CInt(cmbDocTypes.SelectedValue) != 0) {
          miIdDocType = DataHandler.CInt(cmbDocTypes.SelectedValue);
        }
      } catch (Exception ex) { mclsAppSettings.ExHandler.ShowException(ex); }
    }

    private void btnLoadCurrency_Click(object sender, System.EventArgs e) {
      LoadCurrencies();
    }

    /// <summary>
    /// A zero value is ignored here as well, so clearing the import type combo leaves miIdDocType
    /// at its last valid type.
    /// </summary>
    private void pcmbImportAs_SelectedValueChanged(object sender, System.EventArgs e) {
      try {
        if(DataHandler.CInt(pcmbImportAs.SelectedValue) != 0) {
          miIdDocType = DataHandler.CInt(pcmbImportAs.SelectedValue);
        }
      } catch(Exception ex) { mclsAppSettings.ExHandler.ShowException(ex); }
    }

    private void btnSearchAdress_Click(object sender, System.EventArgs e) {
			SearchAdress();
		}

		private void btnShowAdress_Click(object sender, System.EventArgs e) {
			ShowAdress();
		}

		#endregion ...Events...
	}
}
