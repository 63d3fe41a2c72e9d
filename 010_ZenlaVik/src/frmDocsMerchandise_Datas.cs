/*
 * Edits the header data of one merchandise document: recipient and delivery address, dates,
 * payment terms, calculation options, free fields, attachments and article details, all held by
 * the DocsMerchandise object the caller passes in. The constructor keeps that object and the
 * shared settings, and builds its own address and account table objects on the settings' database
 * connection. The display helpers read related records (address, contact, article, attachment) and
 * write derived values into controls, mostly catching their own exceptions so a failed lookup
 * never leaves the dialog. RecordUpdate is the confirming step: it validates, copies the controls
 * into the document through AcceptFromForm, adjusts several fields by hand and sets mbOkClicked
 * only when everything succeeded. Dispose writes the form's values back through the settings
 * object, pairing with the SetFormValues call in the constructor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using ZallaFen;
using static ZallaFen.ExHandler;
using ZallaFen.Controls.IO;
using static ZallaFen.ExternalConstants;
using static ZallaFen.Tables.Constants;
using static ZallaFen.Tables.ConstantsDms;
using static ZallaFen.Tables.ConstantsIDs;
using static ZallaFen.Tables.ConstantsSql;
using ZallaFen.Controls;

namespace ZenlaVik
{
	#region class frmDocsMerchandise_Datas

	/// <summary>
	/// Auftrag / Unterauftrag / Datengrundorm
	/// </summary>
	public partial class frmDocsMerchandise_Datas : DevExpress.XtraEditors.XtraForm
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Receives the shared settings, the document being edited and an address id chosen by the
		/// caller; the settings must be assigned first because every later step, including the
		/// layout calls around InitializeComponent, goes through them.
		/// </summary>
		public frmDocsMerchandise_Datas(AppSettings clsX, ZenlaVik.Tables.DocsMerchandise clsDocs, string idAdress)
		{
			// Stored before anything else, since SetFormValues and SetupForm both run on this
			// instance.
			this.mclsAppSettings = clsX;
			// Called before InitializeComponent, so it runs while the designer controls do not yet
			// exist.
			this.mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			// Enable UserInterfaceExtension
			this.mclsAppSettings.SetupForm(this);

			// Set Defaults
			this.pcbiAccount.SizeCombo = 80;
			// Save a reference
			this.mclsDocs = clsDocs;
			// Both table objects share the application's connection rather than opening their own;
			// the document object itself comes from the caller.
			this.mclsAdress = new ZenlaVik.Tables.Adress(this.mclsAppSettings.Connection);
			this.mclsAccounts = new ZenlaVik.Tables.Accounts(this.mclsAppSettings.Connection);
			// Overwrites the empty default of the field with whatever the caller supplied, null
			// included.
			this.msDefaultIdAdress = idAdress;
			return;
		} // frmDocsMerchandise_Datas

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Runs before the components are released and regardless of the disposing flag, so
			// form values are handed to the settings on every disposal path.
			this.mclsAppSettings.SetIniFormValues(this);
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
			return;
		} // Dispose

		#endregion // Windows Form Designer generated code

		#region class private members

		// Handle to the "shared" application settings
		private new AppSettings mclsAppSettings;
		//
		// objects for accessing the database
		//
		private Tables.DocsMerchandise mclsDocs;
		/// <summary>
		/// Used as a scratch record by the VAT, salutation, validation and accounting-id helpers;
		/// each helper reads the address it needs, so the current record depends on which helper
		/// ran last.
		/// </summary>
		private Tables.Adress mclsAdress;
		private Tables.Accounts mclsAccounts;
		//
		// variables exchanging data between the parent- and child form
		public bool mbOkClicked;
		/// <summary>
		/// Set to true by AdressClear once the address fields have been emptied.
		/// </summary>
		private bool mbReRead;
		/// <summary> special demo mode </summary>
		public bool mbRunsInDemoMode;
		public bool mbRecalcVat;
		public bool mbHasPartInvoicesTemplate;
		/// <summary>
		/// the parent form
		/// </summary>
		public frmDocsMerchandise frmMain;
		private string msStoreAttTo;
		private bool mbIsComboRefreshing;
		private bool mbIsFormLoaded;
		/// <summary>
		/// Replaced in the constructor by the caller's address id.
		/// </summary>
		private string msDefaultIdAdress = "";

		#endregion //  class private members

		#region controls

		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.Utils.ToolTipController toolTip1;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage TabPageRecipient;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private ZallaFen.Controls.IO.SDCombiBox pcbiIdDeliveryCountry;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.SimpleButton btnSearchDeliveryAdress;
		private ZallaFen.Controls.IO.SDTextBox ptxtDeliveryCity;
		private System.Windows.Forms.Label lblDeliveryAdress;
		private ZallaFen.Controls.IO.SDTextBox ptxtDeliveryZip;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdDeliveryAdress;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private ZallaFen.Controls.IO.SDTextBox ptxtDeliveryStreet;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private ZallaFen.Controls.IO.SDTextBox ptxtDeliveryAdress1;
		private ZallaFen.Controls.IO.SDTextBox ptxtDeliveryAdress2;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private ZallaFen.Controls.SDDateTimePicker pdatDateOfOrder;
		private System.Windows.Forms.GroupBox fraInvoice;
		private ZallaFen.Controls.SDDateTimePicker pdatWorkDate;
		private System.Windows.Forms.Label lblOrdertext;
		private System.Windows.Forms.GroupBox fraDateOfDelivery;
		private ZallaFen.Controls.SDDateTimePicker pdatDeliveryDate;
		private System.Windows.Forms.Label lblDeliveryDate;
		private ZallaFen.Controls.IO.SDTextBox ptxtDeliveryWeek;
		private ZallaFen.Controls.IO.SDTextBox ptxtDeliveryYear;
		private System.Windows.Forms.Label lblDeliveryWeek;
		private System.Windows.Forms.GroupBox fraOffer;
		private ZallaFen.Controls.IO.SDTextBox ptxtDeliveryTimeInDays;
		private System.Windows.Forms.Label lblWeeks;
		private ZallaFen.Controls.IO.SDTextBox ptxtOrdertext;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtSubject;
		private System.Windows.Forms.Label lblDateOfOrder;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.Label lblPaymentDays;
		private System.Windows.Forms.Label label7;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtPaymentDays;
		private System.Windows.Forms.Label lblPaymentDiscountDays;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtAdditionalRebat;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtPaymentDiscountDays;
		private System.Windows.Forms.Label lblAdditionalRebat;
		private System.Windows.Forms.Label lblPaymentDiscount;
		private System.Windows.Forms.Label lblIdDeliveryTerms;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtPaymentDiscount;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private ZallaFen.Controls.IO.SDTextBox ptxtCity;
		private System.Windows.Forms.Label lblIdAdress;
		private ZallaFen.Controls.IO.SDTextBox ptxtZip;
		private ZallaFen.Controls.IO.SDTextBox ptxtSalutation;
		private System.Windows.Forms.Label lblZipCity;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
		private ZallaFen.Controls.IO.SDTextBox ptxtStreet;
		private System.Windows.Forms.Label lblSalutation;
		private System.Windows.Forms.Label lblStreet;
		private System.Windows.Forms.Label lblCompanyName1;
		private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
		private System.Windows.Forms.Label lblCompanyName2;
		private ZallaFen.Controls.IO.SDTextBox ptxtCompanyName1;
		private ZallaFen.Controls.IO.SDTextBox ptxtCompanyName2;
		private System.Windows.Forms.Label lblAttentionTo;
		private ZallaFen.Controls.IO.SDCombiBox pcbiIdRepresentative;
		private System.Windows.Forms.Label lblIdRepresentative;
		private System.Windows.Forms.Label lblClerkShortcut;
		private ZallaFen.Controls.IO.SDComboBox pcmbClerkShortcuts;
		private ZallaFen.Controls.IO.SDCombiBox pcmbVATSetting;
		private System.Windows.Forms.Label lblVAT1;
		private ZallaFen.Controls.SDDateTimePicker ptxtDocDate;
		private System.Windows.Forms.Label lblDocDate;
		private ZallaFen.Controls.IO.SDTextBox ptxtSourceIdDoc1;
		private System.Windows.Forms.Label lblSourceDocType;
		private System.Windows.Forms.Label lblDocSpecification;
		private System.Windows.Forms.Label lblAccount;
		private DevExpress.XtraTab.XtraTabPage TabPageDeliveryAdress;
		private DevExpress.XtraTab.XtraTabPage TabPageDatas;
		private DevExpress.XtraTab.XtraTabPage TabPageInternal;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private ZallaFen.Controls.IO.SDCombiBox pcbiIdCountry;
		private System.Windows.Forms.Label lblIdCountry;
		private DevExpress.XtraEditors.GroupControl grpAccountingDatas;
		private ZallaFen.Controls.IO.SDCombiBox pcbiAccount;
		private DevExpress.XtraEditors.GroupControl grpConditions;
		private DevExpress.XtraTab.XtraTabPage TabPageCalculation;
		private DevExpress.XtraEditors.PanelControl panelControl5;
		private DevExpress.XtraEditors.LabelControl lblSurchargePercent;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtSurchargePercent;
		private DevExpress.XtraEditors.GroupControl grpCalculation;
		private ZallaFen.Controls.IO.SDCheckBox chkNetPricePlusSurcharge;
		private ZallaFen.Controls.IO.SDCheckBox chkSalesPrice;
		private DevExpress.XtraEditors.GroupControl grpTollsAndTaxes;
		private ZallaFen.Controls.IO.SDCalcEdit txtToll;
		private System.Windows.Forms.Label lblStreetTaxes;
		private ZallaFen.Controls.IO.SDCalcEdit txtStreetTaxes;
		private System.Windows.Forms.Label lblToll;
		private DevExpress.XtraTab.XtraTabPage TabPageOthers;
		private DevExpress.XtraEditors.PanelControl panelControl6;
		private DevExpress.XtraEditors.GroupControl grpFreeFields;
		private System.Windows.Forms.Label lblFreeTextField5;
		private ZallaFen.Controls.IO.SDTextBox sdFreeField5;
		private System.Windows.Forms.Label lblFreeTextField4;
		private ZallaFen.Controls.IO.SDTextBox sdFreeField4;
		private System.Windows.Forms.Label lblFreeTextField3;
		private ZallaFen.Controls.IO.SDTextBox sdFreeField3;
		private System.Windows.Forms.Label lblFreeTextField2;
		private ZallaFen.Controls.IO.SDTextBox sdFreeField2;
		private System.Windows.Forms.Label lblFreeTextField1;
		private ZallaFen.Controls.IO.SDTextBox sdFreeField1;
		private DevExpress.XtraTab.XtraTabPage TabPageExternalDocuments;
		private DevExpress.XtraEditors.PanelControl panelControl7;
		private DevExpress.XtraEditors.SimpleButton btnDelete1;
		private DevExpress.XtraEditors.SimpleButton btnEdit1;
		private DevExpress.XtraEditors.SimpleButton btnNew1;
		private DevExpress.XtraGrid.GridControl grdExternalDocuments;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewExternal;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandExternal;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private ZallaFen.Controls.IO.SDCheckBox pchkDocsShowRebatInPiecePrice;
		private DevExpress.XtraEditors.SimpleButton btnSearchDoc;
		private DevExpress.XtraEditors.SimpleButton btnShowAdress;
		private DevExpress.XtraEditors.SimpleButton btnShowAlternateAdress;
		private DevExpress.XtraTab.XtraTabPage TabPageTexts;
		private DevExpress.XtraEditors.PanelControl panelControl8;
		private System.Windows.Forms.Label lblEndText;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtEndText;
		private System.Windows.Forms.Label label6;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtStartText;
		private System.Windows.Forms.Label lblFreeSpecification;
		private ZallaFen.Controls.IO.SDCombiBox cmbFreeDocSpecification;
		private ZallaFen.Controls.IO.SDComboBox pcmbAttentionTo;
		private ZallaFen.Controls.IO.SDComboBox pcmbTermsOfPayment;
		private ZallaFen.Controls.IO.SDComboBox pcmbTermsOfDelivery;
		private ZallaFen.Controls.IO.SDComboBox pcmbDocSpecification;
		private ZallaFen.Controls.IO.SDComboBox pcmbSourceDocType;
		private DevExpress.XtraEditors.GroupControl grpProductionDetails;
		private ZallaFen.Controls.IO.SDTextBox ptxtArticleNr;
		private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine1;
		private System.Windows.Forms.Label lblArtikelNr;
		private DevExpress.XtraEditors.SimpleButton btnSearchArticle;
		private DevExpress.XtraEditors.SimpleButton btnShowArticle;
		private ZallaFen.Controls.IO.SDTextBox ptxtMeasure;
		private ZallaFen.Controls.IO.SDTextBox ptxtQuantity;
		private System.Windows.Forms.Label lblMenge;
		private ZallaFen.Controls.IO.SDCheckBox pchkPositionAllowPageBreak;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandAdditionalAdresses;
		private DevExpress.XtraTab.XtraTabPage TabPageAdditionalAdresses;
		private DevExpress.XtraEditors.PanelControl panelControl9;
		private DevExpress.XtraEditors.SimpleButton btnDelete2;
		private DevExpress.XtraEditors.SimpleButton btnEdit2;
		private DevExpress.XtraEditors.SimpleButton btnNew2;
		private DevExpress.XtraGrid.GridControl grdAdditionalAdresses;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewAdditionalAdresses;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private DevExpress.XtraEditors.SimpleButton btnTemplateDefinition;
		private ZallaFen.Controls.IO.SDMultiLineTextBox memSeriesInfo;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private ZallaFen.Controls.SDDateTimePicker pdatPaymentDiscountDate;
		private ZallaFen.Controls.SDDateTimePicker pdatPaymentDate;
		private ZallaFen.Controls.IO.SDMultiLineTextBox txtTermsofPaymentClearText;
		private DevExpress.XtraEditors.SimpleButton btnShowDoc;
		private DevExpress.XtraEditors.LabelControl lblCurrencyRate;
		private ZallaFen.Controls.IO.SDCalcEdit pCalcCurrencyRate;
		private DevExpress.XtraEditors.SimpleButton btnScanner;
		private DevExpress.XtraEditors.LabelControl lblIdPriceList;
		private ZallaFen.Controls.IO.SDCombiBox pcbiIdPriceList;
		private ZallaFen.Controls.IO.SDTrackBar sdTrackBar1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtPaymentBonus;

		#endregion // controls

		#region private utility functions

		/// <summary>
		/// Returns the first selected row index of the attachments grid, or -1 whenever reading it
		/// throws, for example when nothing is selected and the first entry does not exist.
		/// DisplayExternalFileDetails relies on this -1 to mean no selection.
		/// </summary>
		private int CurrentRowExternal
		{
			get
			{
				try
				{
					return ZallaFen.SDGridHelper.SelectedRowIndex(this.grdExternalDocuments)[0];
				}
				catch
				{
					return -1;
				}
			}
			set
			{
				// Forwards the requested index to the grid helper without checking it against the
				// row count.
				ZallaFen.SDGridHelper.SetSelectedRowIndex(this.grdExternalDocuments, value);
			}
		} // CurrentRowExternal

		/// <summary>
		/// Same pattern as CurrentRowExternal for the additional-addresses grid: first selected
		/// index, or -1 when that lookup throws.
		/// </summary>
		private int CurrentRowAdditionalAdress
		{
			get
			{
				try
				{
					return ZallaFen.SDGridHelper.SelectedRowIndex(this.grdAdditionalAdresses)[0];
				}
				catch
				{
					return -1;
				}
			}
			set
			{
				ZallaFen.SDGridHelper.SetSelectedRowIndex(this.grdAdditionalAdresses, value);
			}
		} // CurrentRowAdditionalAdress

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			// Supplies a custom border painter that uses the form's look and feel and the
			// application-wide default font name.
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		} // CreateFormBorderPainter

		private void DisplaySalutation()
		{
			// display the default salutation depending on the "attention to" specification
			try
			{
				// A document that cannot be updated keeps its stored salutation; nothing is
				// recalculated for it.
				if (!this.mclsDocs.IsUpdateable)
				{
					return;
				}
				// SelectedIndex -1 means no contact is chosen, so there is nothing to read and the
				// salutation stays as it is.
				if (this.pcmbAttentionTo.SelectedIndex < 0)
				{
					return;
				}
				string sIdContact = this.pcmbAttentionTo.SelectedValue.ToString();
				// DoNothing means an unknown contact id returns false silently and the salutation
				// is left unchanged; only a found contact overwrites it.
				if (this.mclsAdress.Contacts.Read(sIdContact, ZallaFen.ExHandler.enuExHandling.DoNothing))
				{
					this.ptxtSalutation.Text = ZallaFen.DataHandler.CString(this.mclsAdress.Contacts.Salutation);
				}
			}
			catch (System.Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
			return;
		} // DisplaySalutation

		/// <summary>
		/// Picks the address to use, fills the VAT setting from the application default for that
		/// address, then lets a VAT id stored on the address record override it. Exceptions are
		/// swallowed, so the control keeps whatever text was last assigned.
		/// </summary>
		private void DisplayVAT(bool bUseDeliveryAdress = false)
		{
			// display VAT setting for the adress and the "special" VAT id of the adress
			try
			{
				string sAdress = this.ptxtIdAdress.Text;
				// The delivery address wins only when the caller asks for it and its id field is
				// not empty; with bUseDeliveryAdress true but an empty delivery id, the main
				// address is used.
				if (bUseDeliveryAdress && !string.IsNullOrEmpty(this.ptxtIdDeliveryAdress.Text))
				{
					sAdress = this.ptxtIdDeliveryAdress.Text;
				}
				// Default
				this.pcmbVATSetting.Text = this.mclsAppSettings.GetVATSettingFromAdress(sAdress);
				// Special
				string sIdVATInAdress = "";
				// Ignore handling means a missing address returns false, sIdVATInAdress stays
				// empty and the default from the line above remains in place.
				if (this.mclsAdress.Read(sAdress, ZallaFen.ExHandler.enuExHandling.Ignore))
				{
					sIdVATInAdress = ZallaFen.DataHandler.CString(this.mclsAdress.FieldValGet("IdVAT"));
				}
				// Both an empty value and "0" count as no special VAT id; for example, an address
				// with IdVAT "0" keeps the default setting.
				if (!string.IsNullOrEmpty(sIdVATInAdress) && sIdVATInAdress != "0")
				{
					this.pcmbVATSetting.Text = sIdVATInAdress;
				}
			}
			catch
			{
			}
			return;
		} // DisplayVAT

		private void ShowArticle()
		{
			// display details for selected article on the "std database table"
			try
			{
				// The article is looked up first with DoNothing, so an unknown article number
				// opens no window and shows no message.
				if (this.mclsDocs.Articles.Read(this.ptxtArticleNr.Text, ZallaFen.ExHandler.enuExHandling.DoNothing))
				{
					// Opened modally in normal mode with the current article number preset; the
					// using block releases the form once it closes.
					using (var frmArt = new frmArticles(this.mclsAppSettings))
					{
						// Call it in normal mode (not in selection mode!)
						frmArt.mbDefaultIdArticle = this.ptxtArticleNr.Text;
						frmArt.ShowInTaskbar = false;
						frmArt.ShowDialog();
					}
				} // !Not found
			}
			catch (System.Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
			return;
		} // ShowArticle

		private void ArticleSearch()
		{
			// search an article
			try
			{
				string sIdArticle;
				// The search dialog gets the current article number as its starting value.
				var frmSearch = new frmArticlesSearching(this.mclsAppSettings, true);
				frmSearch.msDefaultValue = this.ptxtArticleNr.Text;
				frmSearch.ShowDialog();
				// The selection is read before the dialog is disposed, and an empty or null result
				// (for example when the search was cancelled) leaves the article number untouched.
				sIdArticle = frmSearch.SelectedID;
				frmSearch.Dispose();

				if (!string.IsNullOrEmpty(sIdArticle))
				{
					// Worked
					this.ptxtArticleNr.Text = sIdArticle;
					// After a new number is accepted, measure and description are refreshed from
					// the article record.
					this.ReadAndDisplayArticleDetails();
				}
			}
			catch (System.Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
			return;
		} // ArticleSearch

		/// <summary>
		/// Fills measure and first description line from the article record: an empty number clears
		/// both, a number that is not found leaves both unchanged, and any exception clears both.
		/// </summary>
		private void ReadAndDisplayArticleDetails()
		{
			// display details for selected article
			try
			{
				if (this.ptxtArticleNr.Text != "")
				{
					if (this.mclsDocs.Articles.Read(this.ptxtArticleNr.Text, ZallaFen.ExHandler.enuExHandling.DoNothing))
					{
						// The sales measure is preferred; only when its text is empty does the
						// purchase measure fill the field. If either value is null, the ToString
						// call throws and the catch clears both fields.
						this.ptxtMeasure.Text = this.mclsDocs.Articles.SalesMeasure.ToString();
						if (this.ptxtMeasure.Text == "")
						{
							this.ptxtMeasure.Text = this.mclsDocs.Articles.PurchaseMeasure.ToString();
						}
						this.ptxtDescriptionLine1.Text = this.mclsDocs.Articles.DescriptionLine1.ToString();
					}
				}
				else
				{
					this.ptxtMeasure.Text = "";
					this.ptxtDescriptionLine1.Text = "";
				}
			}
			catch
			{
				this.ptxtMeasure.Text = "";
				this.ptxtDescriptionLine1.Text = "";
			}
			return;
		} // ReadAndDisplayArticleDetails

		private void DisplayTermsofPayment()
		{
			// display clear text for terms of payment
			try
			{
				// Builds the readable payment-terms text from the selected terms, the day counts
				// and discount percent typed in the form, the document's stored date and the
				// document's net sum passed through CalcRebat with the same discount.
				// Convert.ToSingle throws on an empty discount field, which sends control to the
				// catch and skips the due-date lines below.
				this.txtTermsofPaymentClearText.Text = ZenlaVik.Tables.Constants.ReplaceVarsPayment(
					/* psTermsOfPayment: */ this.pcmbTermsOfPayment.Text,
					/* plPaymentDays: */ ZallaFen.DataHandler.CInt(this.ptxtPaymentDays.Text),
					/* plPaymentDiscountDays: */ ZallaFen.DataHandler.CInt(this.ptxtPaymentDiscountDays.Text),
					/* plPaymentDiscount: */ System.Convert.ToSingle(this.ptxtPaymentDiscount.Text),
					/* pdtInvoiceDate: */ System.Convert.ToDateTime(this.mclsDocs.DocDate),
					/* plInvoicedAmount: */ ZallaFen.Routines.CalcRebat(
						this.mclsDocs.SumNet(this.mclsAppSettings.IniValues.DocsDefaultDecimalPlaces),
						System.Convert.ToSingle(this.ptxtPaymentDiscount.Text)));
				// The due dates are counted from the date shown in the form's date control, while
				// the text above uses the document's stored date. For example, a document date
				// plus 10 discount days and 30 payment days gives a discount date 10 days and a
				// payment date 30 days after that date.
				DateTime dtDocDate = this.ptxtDocDate.DateTime;
				this.pdatPaymentDiscountDate.EditValue= dtDocDate.AddDays(ZallaFen.DataHandler.CInt(this.ptxtPaymentDiscountDays.EditValue));
				this.pdatPaymentDate.EditValue = dtDocDate.AddDays(ZallaFen.DataHandler.CInt(this.ptxtPaymentDays.EditValue));
			}
			catch
			{
				// On any failure only the clear text is emptied; the two due-date controls keep
				// their previous values.
				this.txtTermsofPaymentClearText.Text = "";
			}
			return;
		} // DisplayTermsofPayment

		private void DisplayExternalFileDetails()
		{
			// Holds the details dialog's result after the using block ends, so the grid refresh
			// can run outside it.
			bool bOkClicked = false;
			
			// display data for selected Attachment
			try
			{
				// -1 from CurrentRowExternal means no selection, and then nothing happens.
				if (this.CurrentRowExternal != -1)
				{
					// Takes the IdAuto of the focused row; if that cell is null, ToString throws
					// and the exception is shown.
					string sIdAuto = this.GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
					// MessageAndException makes a missing attachment record throw, so the details
					// dialog opens only for a record that was read.
					this.mclsDocs.FileAttachments.Read(sIdAuto, ZallaFen.ExHandler.enuExHandling.MessageAndException);
                    using (var frm = new FENTEVO.frmFileAttachments_Details(AppRoutines.GetDMSSettings(this.mclsAppSettings), this.mclsDocs.FileAttachments))
                    {
					    frm.ShowDialog();
					    bOkClicked = frm.mbOkClicked;
					    frm.Dispose();
					}
					if (bOkClicked)
					{
						// Only a confirmed details dialog triggers a reload of the attachments
						// grid, keyed by the document's ParamString.
						this.FillGridAttachments(((ZallaFen.TableHandler)this.mclsDocs).ParamString);
					}
				} // selection
			}
			catch (System.Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
			return;
		} // DisplayExternalFileDetails

		#endregion // private utility functions

		#region private methods

		/// <summary>
		/// Validates the form, copies it into the document and fills dependent fields; returns true
		/// and sets mbOkClicked only when every step passes. Any exception is shown and turned into
		/// false. The early false returns for required fields happen after AcceptFromForm, so the
		/// document already holds the form's values by then.
		/// </summary>
		private bool RecordUpdate()
		{
			// update tablerecord 
			// return false on any errors
			try
            {
                //
                // check table: Adress ... Exception if "Obstructed"...
                //
                this.mclsAdress.Read(this.ptxtIdAdress.Text, ZallaFen.ExHandler.enuExHandling.MessageAndException);
                // The address was read with MessageAndException, so an unknown address has already
                // thrown; an obstructed address throws here with its id and table name and ends in
                // the catch with false.
                if (ZallaFen.DataHandler.CBoolean(this.mclsAdress.IsObstructed))
                {
                    this.mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs._2HasValue1AndCouldNotBeUpdated,
                        this.mclsAdress.ID, this.mclsAdress.Tablename);
                }

                //
                // calendar week shifted check
				//
				if (this.fraDateOfDelivery.Visible == true)
				{
					// The week check runs only while the delivery-date frame is visible and at
					// least one of year or week is non-blank after Zero2Space.
					if (ZallaFen.DataHandler.Zero2Space(ptxtDeliveryYear.Text) != "" || ZallaFen.DataHandler.Zero2Space(ptxtDeliveryWeek.Text) != "")
					{
						// With MessageAndException, an invalid year/week pair throws, so
						// RecordUpdate returns false.
						ZallaFen.DataHandler.CheckWeek(ptxtDeliveryYear.Text, ptxtDeliveryWeek.Text, ZallaFen.ExHandler.enuExHandling.MessageAndException, "Liefertermin");
					}
				}
				else if (this.pdatDeliveryDate.EditValue != null && ZallaFen.DataHandler.CInt(this.mclsDocs.DeliveryWeek) == 0)
				{
					// keep week and year on empty
					this.ptxtDeliveryWeek.Text = "0";
					// When the delivery-date frame is hidden but a delivery date exists and the
					// document holds week 0, both week and year are forced to "0" so they stay
					// empty in the stored record.
					this.ptxtDeliveryYear.Text = "0";
				}

				// Gives later steps such as NegateValue a numeric text instead of an empty one.
				if (string.IsNullOrEmpty(this.ptxtAdditionalRebat.Text))
				{
					this.ptxtAdditionalRebat.Text = "0";
				}
				//
				// check content
				ZallaFen.ScreenHandler.CheckInput(this);

				//
				// spell checking?
				//
				if (this.mclsAppSettings.IniValues.Program_UseSpellChecking)
				{
					// Spell checking covers only the order text, subject, start text and end text,
					// and only when the ini setting enables it.
					AppRoutines.DoSpellChecking(this.ptxtOrdertext, this.mclsAppSettings.SDSpellChecker);
					AppRoutines.DoSpellChecking(this.ptxtSubject, this.mclsAppSettings.SDSpellChecker);
					AppRoutines.DoSpellChecking(this.ptxtStartText, this.mclsAppSettings.SDSpellChecker);
					AppRoutines.DoSpellChecking(this.ptxtEndText, this.mclsAppSettings.SDSpellChecker);
				}

				//
				// proceed
				//
				if (fraInvoice.Visible)
				{
					// For invoices, an empty or hidden delivery date takes the work date; this
					// must happen before AcceptFromForm so the value is stored with the document.
					if (this.pdatDeliveryDate.EditValue == null || this.pdatDeliveryDate.Visible == false)
					{
						// keep date of invoice in the delivery date
						this.pdatDeliveryDate.EditValue = this.pdatWorkDate.EditValue;
					}
				}
				// store data into Dataset
				this.mclsDocs.AcceptFromForm(this);

				// stuff the special checkboxes...
				this.mclsDocs.AdditionalRebat = ZallaFen.DataHandler.NegateValue(this.ptxtAdditionalRebat.Text);
				// "Kalkulation"
				if (this.chkNetPricePlusSurcharge.Checked)
				{
					// The mapping is inverted: a checked box stores 0 and an unchecked box stores
					// 1.
					this.mclsDocs.CalcNetPlusSurcharge = 0;
				}
				else
				{
					this.mclsDocs.CalcNetPlusSurcharge = 1;
				}
				// The surcharge percent is stored as the raw control text.
				this.mclsDocs.CalcSurchargePercent = this.ptxtSurchargePercent.Text;

				// Require freedocsspec?
				if (this.mclsAppSettings.IniValues.Docs_IsFreeSpecificationRequired 
						&& !this.mclsDocs.Constants.Read(this.mclsDocs.Constants.TypeFreeDocsSpecification, ZallaFen.DataHandler.CInt(this.mclsDocs.IdFreeDocSpecification), ZallaFen.ExHandler.enuExHandling.DoNothing))
				{
					// Only applies when the ini setting requires it; the check succeeds only if
					// the document's free-specification id, converted with CInt, exists as a
					// constant of that type. Otherwise the internal tab is shown, the combo is
					// focused and false is returned without setting mbOkClicked.
					this.mclsAppSettings.DisplayMessage("freie Spezifikation muss ausgewählt werden!");
					this.xtraTabControl1.SelectedTabPage = this.TabPageInternal;
					this.cmbFreeDocSpecification.Focus();
					return false;
				}
				if (this.mclsAppSettings.IniValues.Docs_IsRepresentativeRequired 
						&& !this.mclsDocs.Constants.Read(this.mclsDocs.Constants.TypeRepresentative, ZallaFen.DataHandler.CInt(this.mclsDocs.IdRepresentative), ZallaFen.ExHandler.enuExHandling.DoNothing))
				{
					// Same rule for the representative: required by the ini setting and looked up
					// as a constant of the representative type.
					this.mclsAppSettings.DisplayMessage("Vertreter muss ausgewählt werden!");
					this.xtraTabControl1.SelectedTabPage = this.TabPageInternal;
					this.pcbiIdRepresentative.Focus();
					return false;
				}

                // The clerk is replaced only when a shortcut is selected; an empty selection keeps
                // the clerk the document already has.
                if (ZallaFen.DataHandler.CString(this.pcmbClerkShortcuts.SelectedValue)!= "")
                {
                    this.mclsDocs.IdClerk = this.pcmbClerkShortcuts.SelectedValue;
                }
                // An empty attention-to entry resets the recipient contact id to 0; otherwise the
                // selected contact's id is stored.
                this.mclsDocs.AttentionTo = this.pcmbAttentionTo.EditValue;
				if (DataHandler.CString(this.mclsDocs.AttentionTo) == "")
				{
					this.mclsDocs.Recipients.IdContact = 0;
				}
				else
				{
					this.mclsDocs.Recipients.IdContact = this.pcmbAttentionTo.SelectedValue;
				}
				// For delivery notes and document type 57, the delivery date always equals the
				// document date, whatever was entered.
				if ((int)this.mclsDocs.IdDocType == (int)DataHandler.enuTableDocTypes.DeliveryNote ||
					(int)this.mclsDocs.IdDocType == 57)
				{
					this.mclsDocs.DeliveryDate = this.mclsDocs.DocDate;
				}
				// When neither the invoice nor the delivery-date frame is shown and no delivery
				// date exists yet, the document date is used as a fallback.
				if (this.fraInvoice.Visible == false && this.fraDateOfDelivery.Visible == false && DataHandler.CString(this.mclsDocs.DeliveryDate) == "")
				{
					this.mclsDocs.DeliveryDate = this.mclsDocs.DocDate;
				}
				// Set indicator
				this.mbOkClicked = true;
				// Reached only after every check passed; mbOkClicked was set just before, and it
				// is the parent's signal that the data was confirmed.
				return true;
			}
			catch (System.Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
				return false;
			}
		} // RecordUpdate

		/// <summary>
		/// Empties the recipient fields after the address changes; the country becomes "0" rather
		/// than empty.
		/// </summary>
		private void AdressClear()
		{
			// clear Adress fields
			try
			{
				this.ptxtCompanyName1.Text = "";
				this.ptxtCompanyName2.Text = "";
				this.ptxtStreet.Text = "";
				this.ptxtZip.Text = "";
				this.ptxtCity.Text = "";
				this.pcbiIdCountry.Text = "0";
				this.pcbiIdPriceList.Text = "";
				// The data source is removed before the text is cleared, so the combo no longer
				// offers the previous address's contacts.
				this.pcmbAttentionTo.DataSource = null;
				this.pcmbAttentionTo.Text = "";
				this.ptxtSalutation.Text = "";
				// Marks that the address data has been cleared.
				this.mbReRead = true;
			}
			catch (System.Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
			return;
		} // AdressClear

		/// <summary>
		/// Clears only the delivery name, street, zip and city; the delivery address id and
		/// delivery country are left as they are.
		/// </summary>
		private void DeliveryAdressClear()
		{
			// clear Adress fields
			try
			{
				this.ptxtDeliveryAdress1.Text = "";
				this.ptxtDeliveryAdress2.Text = "";
				this.ptxtDeliveryStreet.Text = "";
				this.ptxtDeliveryZip.Text = "";
				this.ptxtDeliveryCity.Text = "";
			}
			catch (System.Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
			return;
		} // DeliveryAdressClear


		private void DisplayRecurrenceInfo()
		{
			// Series Infos
			try
			{
				// Passes the document's recurrence definition, its completed flag and the last
				// recurrence date to GetNextRecurrenceDate and shows the returned text in the
				// series memo.
				this.memSeriesInfo.Text = AppRoutines.GetNextRecurrenceDate(
									DataHandler.CString(this.mclsDocs.FieldValGet("RecurrenceInfo")), 
									ZallaFen.DataHandler.CBoolean(this.mclsDocs.CompletelyProcessed), 
									DataHandler.CString(this.mclsDocs.FieldValGet("LastRecurrenceDate")));
			}
			catch (System.Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
			return;
		} // DisplayRecurrenceInfo

		private void CheckAccountingID()
		{
			// Show the next free Identifier on demand
			try
			{
				// Nothing happens when no address record is loaded or when the document is a
				// purchase document.
				if (this.mclsAdress.IsNothing)
				{
					return;
				}
				if (this.mclsDocs.IsPurchaseDoc())
				{
					return;
				}
				// An accounting id is assigned only when the ini setting enables auto-assignment
				// and the loaded address has none; if IdAccounting is null, ToString throws and
				// the exception is shown.
				if (this.mclsAppSettings.IniValues.Adress_AutoAssignFIBUID && string.IsNullOrEmpty(this.mclsAdress.IdAccounting.ToString()) )
				{
					// The next id is taken from NextFreeIdAccounting, seeded by the counter kept
					// in the ini values; the address record is then edited, given that id and
					// written back to the database.
					int lNextId = this.mclsAdress.NextFreeIdAccounting(this.mclsAppSettings.IniValues.Adress_NextFIBUID);
					((ZallaFen.TableHandler)this.mclsAdress).Edit();
					this.mclsAdress.IdAccounting = lNextId;
					((ZallaFen.TableHandlerDb)this.mclsAdress).Update();
					// The counter is stored only after the database update; if Update throws,
					// control leaves before this line and the counter stays unchanged. The id
					// returned becomes both the address value and the new counter.
					this.mclsAppSettings.IniValues.Adress_NextFIBUID = lNextId;
				}
			}
			catch (System.Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
			return;
		} // CheckAccountingID
		#endregion // private methods
	} // class frmDocsMerchandise_Datas
	#endregion // class frmDocsMerchandise_Datas
} // namespace ZenlaVik
