/*
 * Edits one voucher record in a two-tab dialog: the first tab holds the voucher fields and the
 * second lists files attached to it. The caller passes the settings and the voucher object, and
 * may set bIsCashBook and dblCurrentCashBookSaldo before the form loads. Load then fills the
 * combos and the attachment grid and copies the record into the controls. RecordUpdate is the
 * single save path, used by OK, Ctrl+S, PageDown and both file-linking actions. It validates the
 * input, copies the controls back into the voucher, derives the payment date and reference type,
 * and can first turn an invoice into a cash sale through GenerateCashSale when the cash checkbox
 * set bCashSaleChecked. It then writes everything inside one transaction. Attachments are tied to
 * the voucher through the composite key "IdDoc|IdDocType|IdCompany", so the grid is empty until a
 * voucher number exists.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

using DevExpress.XtraEditors.Controls;

using ZallaFen;
using ZenlaVik.Tables;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using SDImages;
using ZallaFen.DBConnection;
using SDScanner;
using FENTEVO;

namespace ZenlaVik
{
	/// <summary>
	/// Constructs a new form to edit a voucher.
	/// </summary>
	public partial class frmVouchersDatas : DevExpress.XtraEditors.XtraForm
	{

		/// <summary>
		/// Specified whether user has made changes to the accounting record and the user didn't cancel the update.
		/// </summary>
		public bool mbRecordUpdated;

		#region "Form Init"

		/// <summary>
		/// Address record reused for every lookup; its IsNothing flag is set by AdressClear and
		/// tells ptxtIdAdress_Leave that the shown address is stale and must be read again.
		/// </summary>
		private ZenlaVik.Tables.Adress mclsAdress;
		/// <summary>
		/// Voucher being edited, owned by the caller; besides the record data it supplies the
		/// Accounts helper used for every VAT and cash-account lookup on this form.
		/// </summary>
		private ZenlaVik.Tables.Vouchers mclsVouchers;
		/// <summary>
		/// Order-document helper for the settings' company, used to validate the referenced order,
		/// to title the order search dialog, and as the holder of the FileAttachments record that
		/// the DMS menu handlers read.
		/// </summary>
		private ZenlaVik.Tables.DocsMerchandise mclsDocs;
		private AppSettings mclsAppSettings;

		/// <summary>
		/// Set by the caller before Load. When true, the type combo gets cash-book types, the
		/// cash-book id and payment date fields are shown, and RecordUpdate applies the balance and
		/// id-range checks.
		/// </summary>
		public bool bIsCashBook;
		/// <summary>
		/// Cash-book balance before this voucher; RecordUpdate refuses an expense that would take
		/// it below zero, e.g. 100.00 minus a gross amount of 120.00 gives -20.00 and is rejected.
		/// </summary>
		public double dblCurrentCashBookSaldo;
		/// <summary>
		/// Set when the user ticks the cash checkbox on an existing document; RecordUpdate reads it
		/// to generate a cash sale from an invoice and clears it after a successful generation, so
		/// a second save does not generate again.
		/// </summary>
		private bool bCashSaleChecked;
		/// <summary>
		/// Payment type chosen in GenerateCashSale (from the payment dialog, otherwise 0); it
		/// selects the default account and the remark text for the generated vouchers.
		/// </summary>
		private int miPaymentType;
		private System.Windows.Forms.Label lblDateOfVoucher;
		private ZallaFen.Controls.IO.SDComboBox pcmbIdDocType;
		private System.Windows.Forms.Label lblIdDocType;
		private System.Windows.Forms.Label lblIdDoc;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdDoc;
		private System.Windows.Forms.Label lblIdAdress;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
		private System.Windows.Forms.Label lblRemark;
		private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtRemark;
		private System.Windows.Forms.Label lblReferToIdDoc;
		/// <summary>
		/// Bound to IdAccountVAT1; choosing an account here copies that account's VAT rate into
		/// ptxtVAT1 and recalculates the net amount.
		/// </summary>
		private ZallaFen.Controls.IO.SDCombiBox pcbiAccount;
		private System.Windows.Forms.Label lblIdAccountVAT1;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtPaymentDiscount;
		private System.Windows.Forms.Label lblPaymentDiscount;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtPaymentDiscountDays;
		private System.Windows.Forms.Label lblPaymentDiscountDays;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtPaymentDays;
		private System.Windows.Forms.Label lblPaymentDays;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtGrossAmount;
		private System.Windows.Forms.Label lblGrossAmount;
		private ZallaFen.Controls.IO.SDCalcEdit ptxtVAT1;
		private System.Windows.Forms.Label lblVAT1;
		private ZallaFen.Controls.IO.SDTextBox ptxtNetAmount;
		private ZallaFen.Controls.IO.SDCheckBox pchkCash;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
		private System.Windows.Forms.Label lblCompanyName1;
		private System.Windows.Forms.Label lblZipCity;
		private System.Windows.Forms.Label lblNetAmount;
		private ZallaFen.Controls.IO.SDTextBox ptxtReferToIdCompany;
		private DevExpress.XtraEditors.SimpleButton btnSearchDoc;
		private ZallaFen.Controls.IO.SDTextBox ptxtReferToIdDoc;
		private DevExpress.XtraEditors.GroupControl groupControlDatas;
		private DevExpress.XtraEditors.GroupControl groupControlAccounting;
		private DevExpress.XtraEditors.SimpleButton btnShowAdress;
		/// <summary>
		/// Bound to IdAccountVAT2; its VAT rate is used only when the first account is a cash
		/// account.
		/// </summary>
		private ZallaFen.Controls.IO.SDCombiBox pcbiAccount2;
		private System.Windows.Forms.Label lblIdAccountVAT2;
		private ZallaFen.Controls.SDDateTimePicker pteDateOfVoucher;
		private System.Windows.Forms.Label lblCashBookId;
		private ZallaFen.Controls.IO.SDTextBox ptxtIdCashBook;
		private DevExpress.XtraEditors.GroupControl groupControlPayment;
		/// <summary>
		/// Items carry the values 0 to 3, which RecordUpdate stores as TypeOfBooking and Load reads
		/// back.
		/// </summary>
		private DevExpress.XtraEditors.RadioGroup radioGroupPayment;
		private ZallaFen.Controls.SDDateTimePicker pteDateOfPayment;
		private DevExpress.XtraEditors.SimpleButton btnShowDoc;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraEditors.PanelControl panelControl6;
		private DevExpress.XtraEditors.SimpleButton btnScanner;
		private DevExpress.XtraEditors.SimpleButton btnDelete1;
		private DevExpress.XtraEditors.SimpleButton btnEdit1;
		private DevExpress.XtraEditors.SimpleButton btnNew1;
		private GridControl grdExternalDocuments;
		private AdvBandedGridView GridViewExternal;
		private SDGridBand gridBandExternal;
		/// <summary>
		/// Reused by LinkExternalFiles, which resets title, filter, multiselect and file name
		/// before every use.
		/// </summary>
		private OpenFileDialog openFileDialog1;

		/// <summary>
		/// Constructs a new form to edit a voucher.
		/// </summary>
		/// <param name="clsX">The global settings and file paths.</param>
		/// <param name="clsVoucher">The voucher instance that shall be edited.</param>
		public frmVouchersDatas(AppSettings clsX, ZenlaVik.Tables.Vouchers clsVoucher)
		{
			// The settings are stored before anything else because the designer setup, the data
			// helpers below and Dispose all go through mclsAppSettings.
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this); // Restore last size and position of this form.

			//This call is required by the Windows Form Designer.
			InitializeComponent();

			//Add any constructor code after InitializeComponent call
			mclsAppSettings.SetupForm(this); // prepare display of data in new opened form

			// account data
			mclsVouchers = clsVoucher;

			// needed for filling of edit fields
			mclsAdress = new ZenlaVik.Tables.Adress(mclsAppSettings.Connection);
			// Order-type helper for the settings' company; RecordUpdate checks the referenced
			// order through it before saving.
			mclsDocs = new ZenlaVik.Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, (int)DocType.Merchandise.Order, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
		}
		#endregion

		#region "File Attachments"

		/// <summary>
		/// Index of the first selected grid row, or -1 when none is selected; every attachment
		/// action tests for -1 before reading the focused row's IdAuto.
		/// </summary>
		private int CurrentRowExternal
		{
			get
			{
				// Indexing an empty selection throws, and the catch turns that (or any other
				// failure) into -1.
				try { return SDGridHelper.SelectedRowIndex(grdExternalDocuments)[0]; }
				catch { return -1; }
			}
			set { SDGridHelper.SetSelectedRowIndex(grdExternalDocuments, value); }
		}

		/// <summary>
		/// Draws the form border with the application's default WinForms font.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}

		#region "Adress On Form"

		/// <summary>
		/// Empties both address labels and marks the address as unread, so leaving the id field
		/// reads it again.
		/// </summary>
		private void AdressClear()
		{
			lblCompanyName1.Text = "";
			lblZipCity.Text = "";
			mclsAdress.IsNothing = true;
		}

		// read and display info of an adress
		private void ShowAdress()
		{
			try
			{
				// The address form opens only when the id exists; an unknown id does nothing, and
				// an exception is shown to the user.
				if (mclsAdress.Read(ptxtIdAdress.Text))
				{
					frmAdress oFrm = new frmAdress(mclsAppSettings);
					oFrm.mbDefaultIdAdress = ptxtIdAdress.Text;
					oFrm.ShowInTaskbar = false;
					oFrm.ShowDialog();
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}


		/// <summary>
		/// Reads and displays the adress with the id in the "IdAdress" field.
		/// </summary>
		/// <param name="reloadData">Specifies whether payment terms and account of the voucher should be taken over from the adress.</param>
		/// <param name="iOnEx">Describes the handling of this procedure in case of an exception.</param>
		/// <returns>True if the id is valid and the adress is found in the database.</returns>
		private bool AdressReadAndDisplay(bool reloadData, ExHandler.enuExHandling iOnEx)
		{
			try
			{
				// An exception from this read or from filling the labels lands in the catch, which
				// clears the labels, reports according to iOnEx and returns false.
				mclsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.MessageBox);

				lblCompanyName1.Text = mclsAdress.CompanyName1.ToString();
				lblZipCity.Text = mclsAdress.Zip.ToString() + " " + mclsAdress.City.ToString();

				// reloadData is false when Load shows a stored voucher, so its saved terms stay
				// untouched. When true, payment days, discount days and discount are copied from
				// the address only while the field is 0: a field holding 30 keeps 30, a field
				// holding 0 takes the address value.
				if (reloadData)
				{
					// first access or adress changed
					if (DataHandler.CInt(ptxtPaymentDays.Text) == 0) ptxtPaymentDays.Text = mclsAdress.PaymentDays.ToString();
					if (DataHandler.CInt(ptxtPaymentDiscountDays.Text) == 0) ptxtPaymentDiscountDays.Text = mclsAdress.PaymentDiscountDays.ToString();
					if (DataHandler.CInt(ptxtPaymentDiscount.Text) == 0) ptxtPaymentDiscount.Text = mclsAdress.PaymentDiscount.ToString();
					// Unlike the payment terms, the account is replaced whenever the address has
					// one, and the VAT rate of that account is loaded along with it.
					if (!string.IsNullOrEmpty(DataHandler.CString(mclsAdress.IdAccount)))
					{
						pcbiAccount.Text = DataHandler.CString(mclsAdress.IdAccount);
						if (mclsVouchers.Accounts.Read(pcbiAccount.Text))
						{
							ptxtVAT1.EditValue = DataHandler.CDouble(mclsVouchers.Accounts.VAT);
						}
					}
					// An address-specific message is shown only when the address is loaded for a
					// new choice, not when the form opens.
					if (mclsAdress.DisplayMessage.ToString() != "")
						mclsAppSettings.DisplayMessage(mclsAdress.DisplayMessage.ToString());
				}
				return true;
			}
			catch (Exception exc)
			{
				// Clearing also sets IsNothing, so the next Leave of the id field tries the read
				// again.
				AdressClear();
				mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
				return false;
			}
		}

		/// <summary>
		/// Calcultes net amount out of gross amount and VAT
		/// </summary>
		private void DisplayNetAmount()
		{
			// The net amount is whatever Routines.CalcBasePrice returns for the gross amount and
			// the VAT rate, formatted with thousands separators and two decimals; it runs after
			// user edits of gross or VAT and after every account VAT lookup.
			float fltVAT = DataHandler.CFloat(ptxtVAT1.Text);
			double dblGrossAmount = DataHandler.CDouble(ptxtGrossAmount.Text);

			ptxtNetAmount.Text = DataHandler.FormatValue(Routines.CalcBasePrice(dblGrossAmount, fltVAT), "#,##0.00");
		}

		/// <summary>
		/// Reads selected account from database and displays the VAT rate of this account.
		/// </summary>
		private void DisplayVAT()
		{
			try
			{
				// An account that cannot be read sets the VAT rate to 0.00, and the net amount is
				// recalculated either way. Any exception is swallowed, so typing a partial account
				// number leaves the fields as they were.
				if (mclsVouchers.Accounts.Read(pcbiAccount.Text))
				{
					ptxtVAT1.Text = DataHandler.FormatValue(mclsVouchers.Accounts.VAT, "0.00");
				}
				else
					ptxtVAT1.Text = DataHandler.FormatValue(0, "0.00");

				DisplayNetAmount();

			}
			catch
			{ }
		}

		/// <summary>
		/// Clear used common objects and close current open form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Size and position are written back before the components are released, pairing with
			// SetFormValues in the constructor.
			mclsAppSettings.SetIniFormValues(this); // Save last size and position of this form.
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region "Update Data"

		/// <summary>
		/// Start updating database using transaction to avoid data conflicts.
		/// </summary>
		private bool RecordUpdate()
		{
			// Left null until the transaction starts, so the catch rolls back only if validation
			// has passed and writing has begun.
			IDbTransaction oRcTransaction = null;

			try
			{
				// Validation failures surface as exceptions; the catch shows them and returns
				// false while no transaction exists yet.
				ScreenHandler.CheckInput(this);

				// check name of adress if needed
				if (ptxtIdAdress.Text != "")
					mclsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.MessageBox);

				// The referenced order is checked only when a nonzero order number is entered; an
				// empty field converts to 0 and is skipped.
				if (DataHandler.CInt(ptxtReferToIdDoc.Text) != 0)
				{
					mclsDocs.Exists2(DataHandler.CInt(ptxtReferToIdCompany.Text), (int)DocType.Merchandise.Order, ptxtReferToIdDoc.Text, ExHandler.enuExHandling.MessageBox);
				}
				string sIdDoc = ptxtIdDoc.Text;

				// A voucher number may be text or a whole number: "A-17" and "1234" pass, while
				// "12.5" is numeric but not a long and is rejected.
				if (DataHandler.IsNumeric(sIdDoc))
				{
					if (!DataHandler.IsLong(sIdDoc))
					{
						mclsAppSettings.DisplayMessage("Die Belegnummer muss Text oder eine Ganzzahl sein !");
						return false;
					}
				}

				// update fields
				mclsVouchers.AcceptFromForm(this);
				// The due date is derived, not entered: a voucher date plus 30 payment days gives
				// a due date 30 days later; empty payment days convert to 0 and give the voucher
				// date itself.
				mclsVouchers.FieldValSet("DateForPayment", DataHandler.CDate(mclsVouchers.DateOfVoucher).AddDays(DataHandler.CInt(mclsVouchers.PaymentDays)));

				// The reference type follows the reference number: 0 when no order is referenced,
				// otherwise the order type, matching the check above.
				if (DataHandler.CInt(mclsVouchers.FieldValGet("ReferToIdDoc")) == 0)
				{
					mclsVouchers.FieldValSet("ReferToIdDocType", 0);
				}
				else
				{
					mclsVouchers.FieldValSet("ReferToIdDocType", (int)DocType.Merchandise.Order);
				}

				mclsVouchers.TypeOfBooking = DataHandler.CInt(radioGroupPayment.EditValue);

				// sOrgIdDoc keeps the invoice number as it stands before any cash-sale generation,
				// for the UPDATE that closes the original invoice.
				bool bConvert = false;
				string sOrgIdDoc = DataHandler.CString(mclsVouchers.IdDoc);

				// A cash sale is generated only for invoice-type vouchers after the user confirms.
				// Declining, or GenerateCashSale returning 0, ends the save with nothing written
				// to this voucher.
				if (bCashSaleChecked && DataHandler.CInt(mclsVouchers.IdDocType) == (int)DocType.Merchandise.Invoice)
				{
					var sCashSaleQuestion = "Neuer Barverkauf wird generiert !" + System.Environment.NewLine + "Möchten Sie fortfahren ?";
					if (mclsAppSettings.DisplayDialog(sCashSaleQuestion) == DialogResult.No)
					{
						return false;
					}
					else
					{
						if (GenerateCashSale() == 0)
						{
							return false;
						}
						else
						{
							bConvert = true;
							bCashSaleChecked = false;
						}
					}
				}

				if (bIsCashBook)
				{
					// Only cash-book expenses are checked against the balance; income and ordinary
					// vouchers are not.
					if (DataHandler.CInt(mclsVouchers.IdDocType) == (int)EnuBookingTypes.CashBookExpenses && dblCurrentCashBookSaldo - DataHandler.CDouble(ptxtGrossAmount.Text) < 0)
					{
						mclsAppSettings.DisplayMessage("Durch diese Buchung würde es zu einem negativen Kassastand kommen." + System.Environment.NewLine + "Buchung nicht möglich.");
						return false;
					}

					// A cash-book entry without a payment amount is treated as paid in full: the
					// amount becomes the gross amount, and a missing payment date becomes the
					// voucher date with the time added.
					if (DataHandler.CDouble(mclsVouchers.AmountOfPayment) == 0)
					{
						mclsVouchers.AmountOfPayment = mclsVouchers.GrossAmount;
						if (mclsVouchers.DateOfPayment.ToString() == "")
						{
							mclsVouchers.DateOfPayment = DateTimeUtilities.AddTimeToDate(DataHandler.CDate(mclsVouchers.DateOfVoucher));
						}

					}

					// Applies only to numeric voucher numbers: "3000000000" exceeds 2147483647 and
					// is refused, while text numbers are not range-checked.
					if (DataHandler.IsNumeric(ptxtIdDoc.Text) && DataHandler.CDouble(ptxtIdDoc.Text) > DataHandler.CDouble(int.MaxValue)) //Sql 2000 limitation
					{
						mclsAppSettings.DisplayMessage("Der eingetragene Wert ist größer als der maximal mögliche Wert des Feldes." + System.Environment.NewLine + "Buchung nicht möglich.");
						return false;
					}
				}

				// store data to database
				oRcTransaction = mclsAppSettings.Connection.BeginTransaction();

				// The voucher update runs on the transaction so that it and the invoice UPDATE
				// below commit or roll back together.
				mclsVouchers.Transaction = oRcTransaction;
				mclsVouchers.Update();
				mbRecordUpdated = true;

				// After a cash sale, every voucher of the original invoice (same company, invoice
				// type and number) gets payment amount 0 and today's payment date. Single quotes
				// in the number are doubled to keep the string literal intact.
				if (bConvert)
				{
					//set the last document to completely processed
					var query = "UPDATE " + mclsVouchers.Tablename + " SET AmountOfPayment=0, DateOfPayment=" + DataHandler.CSqlDate(DateTime.Today, mclsAppSettings.mDatabaseType) + " WHERE IdCompany=" + mclsVouchers.IdCompany + " AND IdDocType=" + (int)DocType.Merchandise.Invoice + " AND IdDoc='" + sOrgIdDoc.Replace("'", "''") + "'";
					IDbCommand oCmd = mclsAppSettings.Connection.CreateCommand();
					oCmd.Transaction = oRcTransaction;
					oCmd.CommandText = query;
					oCmd.ExecuteNonQuery();

				}

				// Commit happens only after both statements succeed; any exception before it rolls
				// back both.
				oRcTransaction.Commit();

				return true;

			}
			catch (Exception exc)
			{
				// rollback database update in case of an exception
				if (oRcTransaction != null) oRcTransaction.Rollback();

				mclsAppSettings.ExHandler.ShowException(exc);
				return false;
			}
		}

		/// <summary>
		/// Warns about a voucher number already in use but does not block saving. It runs only when
		/// the field was edited. It looks for the same number, within the selected type if there is
		/// one, excluding this record's own IdAuto, and reports the first match's id and voucher
		/// date.
		/// </summary>
		private void CheckIdDocEntry()
		{
			try
			{
				if (!ptxtIdDoc.IsModified) return;

				var sIdDoc = ptxtIdDoc.Text;
				var sIdDocType = DataHandler.CString(pcmbIdDocType.SelectedValue);
				var sIdAuto = DataHandler.CString(mclsVouchers.IdAuto);

				// An IdAuto of 0 marks a record not yet saved, so no row is excluded from the
				// search.
				if (sIdAuto == "0") sIdAuto = "";

				if (!string.IsNullOrEmpty(sIdDoc))
				{
					var query = "IdDoc='" + sIdDoc.Replace("'", "''") + "' ";

					if (!string.IsNullOrEmpty(sIdDocType))
						query += " AND IdDocType=" + sIdDocType;

					if (!string.IsNullOrEmpty(sIdAuto))
						query += " AND IdAuto <> " + sIdAuto;

					DataTable dt = mclsVouchers.DataTable(query);

					if (dt.Rows.Count > 0)
					{
						mclsAppSettings.DisplayMessage("Diese Nummer wurde bereits bei Buchung Nr. " + dt.Rows[0]["IdAuto"].ToString() + " vom " + DataHandler.CDate(dt.Rows[0]["DateOfVoucher"]).ToShortDateString() + " verwendet !");
					}
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}

		/// <summary>
		/// Display external document
		/// </summary>
		/// <param name="bEdit">
		/// Allows user to edit file if file is not locked by other user.
		/// </param>
		private void DisplayExternalFile(bool bEdit)
		{
			try
			{
				// Opens the attachment behind the focused row, with editing allowed when bEdit is
				// true. With the DMS module installed the grid is reloaded so the status columns
				// show the file's new state.
				if (CurrentRowExternal != -1)
				{
					FileAttachments oFA = new FileAttachments(mclsAppSettings.Connection);
					string sSelectedFileId = ((GridView)GridViewExternal).GetFocusedRowCellValue("IdAuto").ToString();
					oFA.Read(sSelectedFileId, ExHandler.enuExHandling.MessageBox);
					AppRoutines.EditExternalFile(mclsAppSettings, oFA, mclsAppSettings.IsDMSModulInstalled, bEdit);

					if (mclsAppSettings.IsDMSModulInstalled)
					{
						FillGrid(mclsVouchers.ParamString);
					}
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}

		/// <summary>
		/// Link external files to this document
		/// </summary>
		private void LinkExternalFiles()
		{
			try
			{

				// The voucher number is required because it is part of the key that ties files to
				// the voucher.
				if (string.IsNullOrEmpty(ptxtIdDoc.Text))
				{
					mclsAppSettings.DisplayMessage("Bitte zuerst Belegnummer angeben !");
					return;
				}

				// The voucher is saved first so that the key written with each file matches the
				// stored record; if saving fails, the file dialog never opens.
				if (RecordUpdate())
				{
					openFileDialog1.Title = "Externe Datei";
					openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";

					openFileDialog1.CheckFileExists = true;
					openFileDialog1.Multiselect = true;
					openFileDialog1.FileName = "";

					if (openFileDialog1.ShowDialog() == DialogResult.OK)
					{
						FileAttachments oFA = new FileAttachments(mclsAppSettings.Connection);

						for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
						{
							// The source value mirrors the field list, e.g. number "A-17", type 5,
							// company 1 gives "A-17|5|1". FillGrid looks for SourceTable
							// 'tblVouchers', so these links appear only while
							// mclsVouchers.Tablename has that value.
							AppRoutines.LinkExternalFile(mclsAppSettings, oFA, openFileDialog1.FileNames[i], mclsVouchers.Tablename, "IdDoc|IdDocType|IdCompany", mclsVouchers.IdDoc + "|" + mclsVouchers.IdDocType + "|" + mclsVouchers.IdCompany, "Vouchers");
						}

						FillGrid(mclsVouchers.ParamString);

					}
				}

			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}

		private void LinkFromScanner()
		{
			try
			{
				// Same order as LinkExternalFiles: save first, then check the document-management
				// licence, then link each scanned file under the voucher's key; with no scans the
				// grid is left as it is.
				if (!RecordUpdate())
				{
					return;
				}

				if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
				{
					return;
				}

				List<SDScanner.ScanFile> scanFiles = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);

				if (scanFiles.Count > 0)
				{
					FileAttachments oFA = new FileAttachments(mclsAppSettings.Connection);
					for (int i = 0; i < scanFiles.Count; i++)
					{
						AppRoutines.LinkExternalFile(mclsAppSettings, oFA, scanFiles[i], mclsVouchers.Tablename, "IdDoc|IdDocType|IdCompany", mclsVouchers.IdDoc + "|" + mclsVouchers.IdDocType + "|" + mclsVouchers.IdCompany, "Vouchers");
					}

					FillGrid(mclsVouchers.ParamString);
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}


		/// <summary>
		/// Sets up edit grid for external documents and displays user data in grid.
		/// </summary>
		private void SetupGrid()
		{
			// Clearing the band and the columns first makes a repeated call rebuild the grid
			// instead of adding duplicate columns.
			try
			{
				//Clear design of grid in case of access from short version.
				gridBandExternal.Columns.Clear();
				GridViewExternal.Columns.Clear();

				// define column in grid
				SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40));
				SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240));
				SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160));

				// With the DMS module the grid also gets the state id column and a description
				// column. Rows with state 1 take the edit colour and rows with state 2 the locked
				// colour through the two format conditions below.
				if (mclsAppSettings.IsDMSModulInstalled)
				{
					var oDMSColumn = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30);

					SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, oDMSColumn);

					StyleFormatCondition condition_DMS = SDGridHelper.GetStyleFormatCondition(Color.Empty, DMSFunctions.DMSEditColor);
					condition_DMS.Column = oDMSColumn;
					condition_DMS.Condition = FormatConditionEnum.Equal;
					condition_DMS.Value1 = 1;
					GridViewExternal.FormatConditions.Add(condition_DMS);

					StyleFormatCondition condition_Locked = SDGridHelper.GetStyleFormatCondition(Color.Empty, DMSFunctions.DMSLockedColor);
					condition_Locked.Column = oDMSColumn;
					condition_Locked.Condition = FormatConditionEnum.Equal;
					condition_Locked.Value1 = 2;
					GridViewExternal.FormatConditions.Add(condition_Locked);

					SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70));

					// The row style handler is attached only here, so without DMS no state
					// colouring runs at all.
					GridViewExternal.RowCellStyle += GridViewExternal_RowCellStyle;
				}


				// and add to grid
				GridViewExternal.Bands.AddRange(new GridBand[] { gridBandExternal });

				// The saved layout is per grid, form and user, e.g. a file named after
				// grdExternalDocuments, frmVouchersDatas and the user id, in the Layout folder
				// under the application path.
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					string sLayoutFile = AppSettings.AppPath + @"\Layout\" + grdExternalDocuments.Name + "_" + grdExternalDocuments.FindForm().Name + "_" + mclsAppSettings.UserId + ".xml";
					AppRoutines.RestoreGridLayout(grdExternalDocuments, sLayoutFile, false);
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}

		/// <summary>
		/// Fill grid with the file attachments of this voucher
		/// </summary>
		private void FillGrid(ParamString ps)
		{
			try
			{
				// A voucher without a number has no attachments yet, so the grid keeps its
				// previous data source.
				if (ps.GetValue("IdDoc").ToString() == "") return;

				DataSet ds = new DataSet();

				string sqlSel = FileAttachments.GetSqlSelect(false, mclsAppSettings.mDatabaseType) +
				"WHERE "
				+ "SourceTable='tblVouchers' "
				+ "AND SourceField='IdDoc|IdDocType|IdCompany' "
				+ "AND SourceId='" + ps.GetValue("IdDoc").ToString().Replace("'", "''") + "|" + ps.GetValue("IdDocType") + "|" + ps.GetValue("IdCompany") + "'";

				SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlSel).Fill(ds);

				// The grid is hidden while its data source is swapped and shown again afterwards.
				grdExternalDocuments.Visible = false;
				grdExternalDocuments.DataSource = ds.Tables[0];
				grdExternalDocuments.Visible = true;
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}

		/// <summary>
		/// Display Details for a DMS-System File
		/// </summary>
		private void DisplayExternalFileDetails()
		{
			try
			{
				// The attachment is read and switched to edit mode before the details dialog gets
				// it. The grid is reloaded afterwards to show any changed state.
				if (CurrentRowExternal != -1)
				{
					FileAttachments fileAttachment = new FileAttachments(mclsAppSettings.Connection);
					string sSelectedFileId = ((GridView)GridViewExternal).GetFocusedRowCellValue("IdAuto").ToString();
					fileAttachment.Read(sSelectedFileId, ExHandler.enuExHandling.MessageBox);
					fileAttachment.Edit();
					frmFileAttachments_Details oFrm = new FENTEVO.frmFileAttachments_Details(AppRoutines.GetDMSSettings(mclsAppSettings), fileAttachment);
					oFrm.ShowDialog();
					oFrm.Dispose();

					FillGrid(mclsVouchers.ParamString);
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Correct the Context menu for file attachments
		/// </summary>
		private void CorrectContextMenue()
		{
			try
			{
				// Extends the standard grid menu only when DMS is installed. The details item goes
				// in position 0, the unlock item in position 1 and a separator in position 2, and
				// strip_Opening decides on each opening whether the unlock item shows. Load calls
				// this once; each call inserts the items and the handler again.
				ContextMenuStrip cms = grdExternalDocuments.ContextMenuStrip;

				if (mclsAppSettings.IsDMSModulInstalled)
				{
					cms.Opening += strip_Opening;

					// Menu Item : Anzeigen
					ToolStripMenuItem tsmi = new ToolStripMenuItem();
					tsmi.Name = "mnu_ShowAttachment_Details";
					tsmi.Text = "DMS - Dateianhang";
					tsmi.Font = cms.Font;
					tsmi.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 128);
					tsmi.Click += mnu_ShowAttachment_Details_Click;
					cms.Items.Insert(0, tsmi);

					// Menu Item : Datei freigeben
					tsmi = new ToolStripMenuItem();
					tsmi.Name = "mnu_FreeAttachment";
					tsmi.Text = "Datei freigeben";
					tsmi.Font = cms.Font;
					tsmi.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 36);
					tsmi.Click += mnu_FreeAttachment_Click;
					cms.Items.Insert(1, tsmi);

					// Seperator 2
					ToolStripSeparator sep = new ToolStripSeparator();
					sep.Name = "Seperator2";
					cms.Items.Insert(2, sep);
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Returns the id of the new cash-sale document, or 0 when nothing was generated, and
		/// RecordUpdate treats 0 as "abort the save". A voucher that already is a cash sale returns
		/// 0 straight away.
		/// </summary>
		private int GenerateCashSale()
		{
			int retVal = 0;

			try
			{
				if (DataHandler.CInt(mclsVouchers.IdDocType) == (int)DocType.Merchandise.CashSale)
					return 0;

				// generate voucher from document
				int iOrgIdDoc = DataHandler.CInt(mclsVouchers.IdDoc);
				DocsMerchandise clsDoc = new DocsMerchandise(mclsAppSettings.Connection,
					DataHandler.CInt(mclsVouchers.IdCompany), (int)DocType.Merchandise.Invoice, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

				clsDoc.Read(iOrgIdDoc.ToString(), ExHandler.enuExHandling.MessageBox);

				//generate Cash Sale
				retVal = clsDoc.ConvertTo((int)DocType.Merchandise.CashSale, true, true, mclsAppSettings.IniValues.Docs_BookingsAssembly);

				if (retVal > 0)
				{
					clsDoc = new DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(mclsVouchers.IdCompany), (int)DocType.Merchandise.CashSale,
						mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
					clsDoc.Read(retVal.ToString(), ((int)DocType.Merchandise.CashSale).ToString(), DataHandler.CString(mclsVouchers.IdCompany), ExHandler.enuExHandling.MessageBox);

					clsDoc.AppPath = AppSettings.AppPath;
					bool bPrintoutOk = false;

					double dGrossAmount = DataHandler.CDouble(ptxtGrossAmount.Text);
					double dPaymentAmount = 0;
					double dRestAmount = 0;
					List<ParamString> lstPayments = null;
					// With the payment form the user enters the amounts paid and left over, the
					// payment type and a list of split payments. Without it the gross amount
					// counts as fully paid in cash type 0 with nothing left over.
					if (mclsAppSettings.IniValues.CashSale_UsePaymentForm)
					{
						frmDocsPayment frmDocsPayment = new frmDocsPayment(mclsAppSettings, dGrossAmount);
						frmDocsPayment.mbUseStandardSize = false;
						frmDocsPayment.ShowDialog(this);

						dPaymentAmount = frmDocsPayment.mdblPaymentAmount;
						dRestAmount = frmDocsPayment.mdblRestAmount;
						miPaymentType = frmDocsPayment.miSelectedPayment;
						lstPayments = frmDocsPayment.lstPayments;
						frmDocsPayment.Dispose();
					}
					else
					{
						dPaymentAmount = dGrossAmount;
						dRestAmount = 0;
						miPaymentType = 0;
					}

					// Signing needs a cash box id; one is looked up when none is current. A failed
					// signing returns 0, so RecordUpdate stops, although ConvertTo has already
					// created the cash-sale document by then.
					if (mclsAppSettings.IsCashBoxModulInstalled && mclsAppSettings.IsRKSVActive)
					{
						if (mclsAppSettings.CurrentIDCashBox == 0)
						{
							mclsAppSettings.CheckRKSV();
						}

						if (mclsAppSettings.CurrentIDCashBox != 0)
						{
							this.Text = "Schreibe Protokoll ...";
							bPrintoutOk = mclsAppSettings.SignCashSale(clsDoc, dPaymentAmount, dRestAmount, miPaymentType);
							if (bPrintoutOk == false)
							{
								return 0;
							}
						}
					}
					else if (!mclsAppSettings.IsCashBoxModulInstalled && mclsAppSettings.IsRKSVActive)
					{
						mclsAppSettings.DisplayMessage("Achtung !!!" + System.Environment.NewLine + "Aktive RKSV, aber fehlende Kassa Lizenz." + System.Environment.NewLine + "Bitte kontaktieren Sie ihren ZenlaVik Betreuer.");
					}

					// print document if parameter and generation succeeded
					if (mclsAppSettings.IniValues.DocsPrintUseDefaultPrinter)
					{
						bPrintoutOk = AppRoutines.PrintDocument(clsDoc, false, RoutinesWin32.WindowsDefaultPrinter, mclsAppSettings);
					}
					else
					{
						bPrintoutOk = AppRoutines.PrintDocument(clsDoc, false, "", mclsAppSettings);
					}

					// The document is marked and processed into vouchers only when printing
					// succeeded. Otherwise the new document number is still returned and
					// RecordUpdate continues saving.
					if (bPrintoutOk)
					{
						clsDoc.UpdateStatus("PrintoutOk", true);

						string sUseDocDataField = "";
						if (mclsAppSettings.IniValues.DocsUseDataFieldForVouchers != "")
							sUseDocDataField = DataHandler.CString(clsDoc.FieldValGet(mclsAppSettings.IniValues.DocsUseDataFieldForVouchers));

						clsDoc.Process(true, false, mclsAppSettings.IniValues.DocsGenerateVouchersSplit, mclsAppSettings.IniValues.Docs_BookingsAssembly, sUseDocDataField, mclsAppSettings.IniValues.AccountsSalesStartsWith.ToString());
						clsDoc.UpdateStatus("CompletelyProcessed", true);
						// A payment type with a default account redirects the generated vouchers
						// to it, and non-cash types also set the second account to the document's
						// account. A default of 0 leaves the accounts as Process created them.
						var iMpPaymentDefAccount = mclsAppSettings.GetDefaultAccountFromPaymentType(miPaymentType);
						if (iMpPaymentDefAccount != 0)
						{
							clsDoc.UpdateVouchersAccounts(iMpPaymentDefAccount);
							if (miPaymentType != (int)EnuPaymentType.Cashtype)
							{
								clsDoc.UpdateVouchersAccounts2(DataHandler.CInt(clsDoc.IdAccount));
							}
						}
						clsDoc.UpdateVouchersRemark(miPaymentType, mclsAppSettings.GetVoucherRemarkText(clsDoc, dPaymentAmount, dRestAmount, miPaymentType), dPaymentAmount, dGrossAmount);

						// generate single vouchers if split payment is in use and amounts given
						AppRoutines.GenerateSplitVouchers(clsDoc, lstPayments, mclsAppSettings);
					}
				}
				return retVal;
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
				// retVal may already hold the new document number when the exception comes after
				// conversion, so RecordUpdate then continues with the save.
				return retVal;
			}
		}

		#endregion
		#endregion

		#region "Windows Form Designer"
		/// <summary>
		/// Container for components that need disposal, created in InitializeComponent and released
		/// in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support -- do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
			ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
			ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
			ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
			ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
			ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
			ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
			this.lblDateOfVoucher = new System.Windows.Forms.Label();
			this.pcmbIdDocType = new ZallaFen.Controls.IO.SDComboBox();
			this.lblIdDocType = new System.Windows.Forms.Label();
			this.lblIdDoc = new System.Windows.Forms.Label();
			this.ptxtIdDoc = new ZallaFen.Controls.IO.SDTextBox();
			this.lblIdAdress = new System.Windows.Forms.Label();
			this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
			this.lblRemark = new System.Windows.Forms.Label();
			this.ptxtRemark = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
			this.lblReferToIdDoc = new System.Windows.Forms.Label();
			this.pcbiAccount = new ZallaFen.Controls.IO.SDCombiBox();
			this.lblIdAccountVAT1 = new System.Windows.Forms.Label();
			this.ptxtPaymentDiscount = new ZallaFen.Controls.IO.SDCalcEdit();
			this.lblPaymentDiscount = new System.Windows.Forms.Label();
			this.ptxtPaymentDiscountDays = new ZallaFen.Controls.IO.SDCalcEdit();
			this.lblPaymentDiscountDays = new System.Windows.Forms.Label();
			this.ptxtPaymentDays = new ZallaFen.Controls.IO.SDCalcEdit();
			this.lblPaymentDays = new System.Windows.Forms.Label();
			this.ptxtGrossAmount = new ZallaFen.Controls.IO.SDCalcEdit();
			this.lblGrossAmount = new System.Windows.Forms.Label();
			this.ptxtVAT1 = new ZallaFen.Controls.IO.SDCalcEdit();
			this.lblVAT1 = new System.Windows.Forms.Label();
			this.ptxtNetAmount = new ZallaFen.Controls.IO.SDTextBox();
			this.pchkCash = new ZallaFen.Controls.IO.SDCheckBox();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
			this.lblCompanyName1 = new System.Windows.Forms.Label();
			this.lblZipCity = new System.Windows.Forms.Label();
			this.lblNetAmount = new System.Windows.Forms.Label();
			this.ptxtReferToIdCompany = new ZallaFen.Controls.IO.SDTextBox();
			this.btnSearchDoc = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtReferToIdDoc = new ZallaFen.Controls.IO.SDTextBox();
			this.groupControlDatas = new DevExpress.XtraEditors.GroupControl();
			this.btnShowDoc = new DevExpress.XtraEditors.SimpleButton();
			this.pteDateOfVoucher = new ZallaFen.Controls.SDDateTimePicker();
			this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
			this.groupControlAccounting = new DevExpress.XtraEditors.GroupControl();
			this.pteDateOfPayment = new ZallaFen.Controls.SDDateTimePicker();
			this.groupControlPayment = new DevExpress.XtraEditors.GroupControl();
			this.radioGroupPayment = new DevExpress.XtraEditors.RadioGroup();
			this.lblCashBookId = new System.Windows.Forms.Label();
			this.ptxtIdCashBook = new ZallaFen.Controls.IO.SDTextBox();
			this.pcbiAccount2 = new ZallaFen.Controls.IO.SDCombiBox();
			this.lblIdAccountVAT2 = new System.Windows.Forms.Label();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
			this.btnScanner = new DevExpress.XtraEditors.SimpleButton();
			this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
			this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
			this.grdExternalDocuments = new DevExpress.XtraGrid.GridControl();
			this.GridViewExternal = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.gridBandExternal = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.pcmbIdDocType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdDoc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDiscount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDiscountDays.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDays.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtGrossAmount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtVAT1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtNetAmount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pchkCash.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdCompany.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdDoc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).BeginInit();
			this.groupControlDatas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pteDateOfVoucher.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pteDateOfVoucher.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlAccounting)).BeginInit();
			this.groupControlAccounting.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pteDateOfPayment.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pteDateOfPayment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlPayment)).BeginInit();
			this.groupControlPayment.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupPayment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdCashBook.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			this.xtraTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
			this.panelControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDateOfVoucher
			// 
			this.lblDateOfVoucher.Location = new System.Drawing.Point(195, 28);
			this.lblDateOfVoucher.Name = "lblDateOfVoucher";
			this.lblDateOfVoucher.Size = new System.Drawing.Size(89, 15);
			this.lblDateOfVoucher.TabIndex = 1;
			this.lblDateOfVoucher.Text = "Datum";
			this.lblDateOfVoucher.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pcmbIdDocType
			// 
			this.pcmbIdDocType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.pcmbIdDocType.DataField = "IdDocType";
			this.pcmbIdDocType.DataSource = null;
			this.pcmbIdDocType.DisplayMember = "";
			this.pcmbIdDocType.EditValueAsSelected = false;
			this.pcmbIdDocType.Location = new System.Drawing.Point(198, 88);
			this.pcmbIdDocType.MaxLength = 0;
			this.pcmbIdDocType.Name = "pcmbIdDocType";
			this.pcmbIdDocType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pcmbIdDocType.ReadOnly = false;
			this.pcmbIdDocType.Size = new System.Drawing.Size(171, 20);
			this.pcmbIdDocType.TabIndex = 10;
			this.pcmbIdDocType.TypeCode = 0;
			this.pcmbIdDocType.UseParentFont = true;
			this.pcmbIdDocType.ValueMember = "";
			// 
			// lblIdDocType
			// 
			this.lblIdDocType.Location = new System.Drawing.Point(195, 66);
			this.lblIdDocType.Name = "lblIdDocType";
			this.lblIdDocType.Size = new System.Drawing.Size(119, 18);
			this.lblIdDocType.TabIndex = 6;
			this.lblIdDocType.Text = "Art";
			this.lblIdDocType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIdDoc
			// 
			this.lblIdDoc.Location = new System.Drawing.Point(5, 27);
			this.lblIdDoc.Name = "lblIdDoc";
			this.lblIdDoc.Size = new System.Drawing.Size(111, 16);
			this.lblIdDoc.TabIndex = 0;
			this.lblIdDoc.Text = "Belegnummer";
			this.lblIdDoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtIdDoc
			// 
			this.ptxtIdDoc.DataField = "IdDoc";
			this.ptxtIdDoc.Location = new System.Drawing.Point(8, 46);
			this.ptxtIdDoc.MaxLength = 0;
			this.ptxtIdDoc.Name = "ptxtIdDoc";
			this.ptxtIdDoc.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtIdDoc.Size = new System.Drawing.Size(144, 20);
			this.ptxtIdDoc.TabIndex = 2;
			this.ptxtIdDoc.TypeCode = 0;
			this.ptxtIdDoc.UseParentFont = true;
			this.ptxtIdDoc.Leave += new System.EventHandler(this.ptxtIdDoc_Leave);
			// 
			// lblIdAdress
			// 
			this.lblIdAdress.Location = new System.Drawing.Point(6, 112);
			this.lblIdAdress.Name = "lblIdAdress";
			this.lblIdAdress.Size = new System.Drawing.Size(144, 17);
			this.lblIdAdress.TabIndex = 11;
			this.lblIdAdress.Text = "Adresse";
			this.lblIdAdress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtIdAdress
			// 
			this.ptxtIdAdress.DataField = "IdAdress";
			this.ptxtIdAdress.Location = new System.Drawing.Point(8, 130);
			this.ptxtIdAdress.MaxLength = 0;
			this.ptxtIdAdress.Name = "ptxtIdAdress";
			this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtIdAdress.Size = new System.Drawing.Size(108, 20);
			this.ptxtIdAdress.TabIndex = 12;
			this.ptxtIdAdress.TypeCode = 0;
			this.ptxtIdAdress.UseParentFont = true;
			this.ptxtIdAdress.TextChanged += new System.EventHandler(this.ptxtIdAdress_TextChanged);
			this.ptxtIdAdress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ptxtIdAdress_KeyDown);
			this.ptxtIdAdress.Leave += new System.EventHandler(this.ptxtIdAdress_Leave);
			// 
			// lblRemark
			// 
			this.lblRemark.Location = new System.Drawing.Point(8, 170);
			this.lblRemark.Name = "lblRemark";
			this.lblRemark.Size = new System.Drawing.Size(119, 14);
			this.lblRemark.TabIndex = 17;
			this.lblRemark.Text = "Bemerkung";
			this.lblRemark.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtRemark
			// 
			this.ptxtRemark.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ptxtRemark.AutoScrollBar = true;
			this.ptxtRemark.DataField = "Remark";
			this.ptxtRemark.Location = new System.Drawing.Point(8, 188);
			this.ptxtRemark.MaxLength = 0;
			this.ptxtRemark.Name = "ptxtRemark";
			this.ptxtRemark.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtRemark.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ptxtRemark.Size = new System.Drawing.Size(361, 91);
			this.ptxtRemark.TabIndex = 18;
			this.ptxtRemark.TypeCode = 0;
			this.ptxtRemark.UseParentFont = true;
			// 
			// lblReferToIdDoc
			// 
			this.lblReferToIdDoc.Location = new System.Drawing.Point(5, 69);
			this.lblReferToIdDoc.Name = "lblReferToIdDoc";
			this.lblReferToIdDoc.Size = new System.Drawing.Size(182, 15);
			this.lblReferToIdDoc.TabIndex = 5;
			this.lblReferToIdDoc.Text = "Verweis auf Mandant/Auftrags-Nr.";
			this.lblReferToIdDoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pcbiAccount
			// 
			this.pcbiAccount.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcbiAccount.Appearance.Options.UseBackColor = true;
			this.pcbiAccount.DataField = "IdAccountVAT1";
			this.pcbiAccount.DataSource = null;
			this.pcbiAccount.DisplayMember = "";
			this.pcbiAccount.Location = new System.Drawing.Point(8, 46);
			this.pcbiAccount.Margin = new System.Windows.Forms.Padding(1);
			this.pcbiAccount.Modified = false;
			this.pcbiAccount.Name = "pcbiAccount";
			this.pcbiAccount.ReadOnly = false;
			this.pcbiAccount.Size = new System.Drawing.Size(186, 24);
			this.pcbiAccount.SizeCombo = ((System.UInt16)(80));
			this.pcbiAccount.TabIndex = 2;
			this.pcbiAccount.UseParentFont = true;
			this.pcbiAccount.ValueMember = "";
			this.pcbiAccount.Text_Changed += new System.EventHandler(this.pcbiAccount_Text_Changed);
			// 
			// lblIdAccountVAT1
			// 
			this.lblIdAccountVAT1.Location = new System.Drawing.Point(8, 26);
			this.lblIdAccountVAT1.Name = "lblIdAccountVAT1";
			this.lblIdAccountVAT1.Size = new System.Drawing.Size(114, 20);
			this.lblIdAccountVAT1.TabIndex = 0;
			this.lblIdAccountVAT1.Text = "Konto";
			this.lblIdAccountVAT1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtPaymentDiscount
			// 
			this.ptxtPaymentDiscount.DataField = "PaymentDiscount";
			this.ptxtPaymentDiscount.Location = new System.Drawing.Point(83, 170);
			this.ptxtPaymentDiscount.MaxLength = 0;
			this.ptxtPaymentDiscount.Name = "ptxtPaymentDiscount";
			this.ptxtPaymentDiscount.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtPaymentDiscount.Size = new System.Drawing.Size(39, 20);
			this.ptxtPaymentDiscount.TabIndex = 17;
			this.ptxtPaymentDiscount.TypeCode = 0;
			this.ptxtPaymentDiscount.UseParentFont = true;
			// 
			// lblPaymentDiscount
			// 
			this.lblPaymentDiscount.Location = new System.Drawing.Point(8, 170);
			this.lblPaymentDiscount.Name = "lblPaymentDiscount";
			this.lblPaymentDiscount.Size = new System.Drawing.Size(87, 19);
			this.lblPaymentDiscount.TabIndex = 16;
			this.lblPaymentDiscount.Text = "Skonto-%";
			this.lblPaymentDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtPaymentDiscountDays
			// 
			this.ptxtPaymentDiscountDays.DataField = "PaymentDiscountDays";
			this.ptxtPaymentDiscountDays.Location = new System.Drawing.Point(83, 146);
			this.ptxtPaymentDiscountDays.MaxLength = 0;
			this.ptxtPaymentDiscountDays.Name = "ptxtPaymentDiscountDays";
			this.ptxtPaymentDiscountDays.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtPaymentDiscountDays.Properties.Mask.EditMask = "f0";
			this.ptxtPaymentDiscountDays.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.ptxtPaymentDiscountDays.Size = new System.Drawing.Size(39, 20);
			this.ptxtPaymentDiscountDays.TabIndex = 13;
			this.ptxtPaymentDiscountDays.TypeCode = 0;
			this.ptxtPaymentDiscountDays.UseParentFont = true;
			// 
			// lblPaymentDiscountDays
			// 
			this.lblPaymentDiscountDays.Location = new System.Drawing.Point(8, 145);
			this.lblPaymentDiscountDays.Name = "lblPaymentDiscountDays";
			this.lblPaymentDiscountDays.Size = new System.Drawing.Size(87, 21);
			this.lblPaymentDiscountDays.TabIndex = 12;
			this.lblPaymentDiscountDays.Text = "Skontotage";
			this.lblPaymentDiscountDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtPaymentDays
			// 
			this.ptxtPaymentDays.DataField = "PaymentDays";
			this.ptxtPaymentDays.Location = new System.Drawing.Point(83, 122);
			this.ptxtPaymentDays.MaxLength = 0;
			this.ptxtPaymentDays.Name = "ptxtPaymentDays";
			this.ptxtPaymentDays.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtPaymentDays.Properties.Mask.EditMask = "f0";
			this.ptxtPaymentDays.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.ptxtPaymentDays.Size = new System.Drawing.Size(39, 20);
			this.ptxtPaymentDays.TabIndex = 8;
			this.ptxtPaymentDays.TypeCode = 0;
			this.ptxtPaymentDays.UseParentFont = true;
			// 
			// lblPaymentDays
			// 
			this.lblPaymentDays.Location = new System.Drawing.Point(8, 123);
			this.lblPaymentDays.Name = "lblPaymentDays";
			this.lblPaymentDays.Size = new System.Drawing.Size(79, 17);
			this.lblPaymentDays.TabIndex = 9;
			this.lblPaymentDays.Text = "Nettotage";
			this.lblPaymentDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtGrossAmount
			// 
			this.ptxtGrossAmount.DataField = "GrossAmount";
			this.ptxtGrossAmount.Location = new System.Drawing.Point(222, 122);
			this.ptxtGrossAmount.MaxLength = 0;
			this.ptxtGrossAmount.Name = "ptxtGrossAmount";
			this.ptxtGrossAmount.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtGrossAmount.Size = new System.Drawing.Size(80, 20);
			this.ptxtGrossAmount.TabIndex = 11;
			this.ptxtGrossAmount.TypeCode = 0;
			this.ptxtGrossAmount.UseParentFont = true;
			this.ptxtGrossAmount.TextChanged += new System.EventHandler(this.ptxtGrossAmount_TextChanged);
			// 
			// lblGrossAmount
			// 
			this.lblGrossAmount.Location = new System.Drawing.Point(144, 121);
			this.lblGrossAmount.Name = "lblGrossAmount";
			this.lblGrossAmount.Size = new System.Drawing.Size(81, 21);
			this.lblGrossAmount.TabIndex = 10;
			this.lblGrossAmount.Text = "Bruttobetrag";
			this.lblGrossAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtVAT1
			// 
			this.ptxtVAT1.DataField = "VAT1";
			this.ptxtVAT1.Location = new System.Drawing.Point(222, 146);
			this.ptxtVAT1.MaxLength = 0;
			this.ptxtVAT1.Name = "ptxtVAT1";
			this.ptxtVAT1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
			this.ptxtVAT1.Size = new System.Drawing.Size(48, 20);
			this.ptxtVAT1.TabIndex = 15;
			this.ptxtVAT1.TypeCode = 0;
			this.ptxtVAT1.UseParentFont = true;
			this.ptxtVAT1.TextChanged += new System.EventHandler(this.ptxtVAT1_TextChanged);
			// 
			// lblVAT1
			// 
			this.lblVAT1.Location = new System.Drawing.Point(144, 144);
			this.lblVAT1.Name = "lblVAT1";
			this.lblVAT1.Size = new System.Drawing.Size(81, 22);
			this.lblVAT1.TabIndex = 14;
			this.lblVAT1.Text = "Mwst-%";
			this.lblVAT1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtNetAmount
			// 
			this.ptxtNetAmount.DataField = "NetAmount";
			this.ptxtNetAmount.Enabled = false;
			this.ptxtNetAmount.Location = new System.Drawing.Point(222, 170);
			this.ptxtNetAmount.MaxLength = 0;
			this.ptxtNetAmount.Name = "ptxtNetAmount";
			this.ptxtNetAmount.Properties.AppearanceDisabled.Options.UseTextOptions = true;
			this.ptxtNetAmount.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ptxtNetAmount.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtNetAmount.Size = new System.Drawing.Size(80, 20);
			this.ptxtNetAmount.TabIndex = 18;
			this.ptxtNetAmount.TypeCode = 0;
			this.ptxtNetAmount.UseParentFont = true;
			// 
			// pchkCash
			// 
			this.pchkCash.DataField = "";
			this.pchkCash.Location = new System.Drawing.Point(220, 27);
			this.pchkCash.Name = "pchkCash";
			this.pchkCash.Properties.Caption = "  Barzahlung";
			this.pchkCash.Size = new System.Drawing.Size(105, 19);
			toolTipTitleItem6.Text = "Barverkauf aus bestehender Rechnung erstellen";
			toolTipItem5.LeftIndent = 6;
			toolTipItem5.Text = "nur interne Dokumente möglich";
			superToolTip8.Items.Add(toolTipTitleItem6);
			superToolTip8.Items.Add(toolTipItem5);
			this.pchkCash.SuperTip = superToolTip8;
			this.pchkCash.TabIndex = 1;
			this.pchkCash.UseParentFont = true;
			this.pchkCash.CheckedChanged += new System.EventHandler(this.pchkCash_CheckedChanged);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(291, 239);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem7.Text = "Abbrechen";
			superToolTip9.Items.Add(toolTipTitleItem7);
			this.btnCancel.SuperTip = superToolTip9;
			this.btnCancel.TabIndex = 22;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(245, 239);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem8.Text = "Übernehmen";
			superToolTip10.Items.Add(toolTipTitleItem8);
			this.btnOk.SuperTip = superToolTip10;
			this.btnOk.TabIndex = 21;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnSearchAdress
			// 
			this.btnSearchAdress.Appearance.Options.UseFont = true;
			this.btnSearchAdress.Location = new System.Drawing.Point(120, 130);
			this.btnSearchAdress.Name = "btnSearchAdress";
			this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem9.Text = "Adresse suchen";
			superToolTip11.Items.Add(toolTipTitleItem9);
			this.btnSearchAdress.SuperTip = superToolTip11;
			this.btnSearchAdress.TabIndex = 13;
			this.btnSearchAdress.TabStop = false;
			this.btnSearchAdress.Text = "...";
			this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
			// 
			// lblCompanyName1
			// 
			this.lblCompanyName1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCompanyName1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCompanyName1.Location = new System.Drawing.Point(165, 131);
			this.lblCompanyName1.Name = "lblCompanyName1";
			this.lblCompanyName1.Size = new System.Drawing.Size(204, 17);
			this.lblCompanyName1.TabIndex = 15;
			// 
			// lblZipCity
			// 
			this.lblZipCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblZipCity.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblZipCity.Location = new System.Drawing.Point(165, 150);
			this.lblZipCity.Name = "lblZipCity";
			this.lblZipCity.Size = new System.Drawing.Size(204, 18);
			this.lblZipCity.TabIndex = 16;
			// 
			// lblNetAmount
			// 
			this.lblNetAmount.Location = new System.Drawing.Point(144, 171);
			this.lblNetAmount.Name = "lblNetAmount";
			this.lblNetAmount.Size = new System.Drawing.Size(91, 20);
			this.lblNetAmount.TabIndex = 19;
			this.lblNetAmount.Text = "Nettobetrag";
			this.lblNetAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ptxtReferToIdCompany
			// 
			this.ptxtReferToIdCompany.DataField = "ReferToIdCompany";
			this.ptxtReferToIdCompany.Location = new System.Drawing.Point(8, 88);
			this.ptxtReferToIdCompany.MaxLength = 0;
			this.ptxtReferToIdCompany.Name = "ptxtReferToIdCompany";
			this.ptxtReferToIdCompany.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtReferToIdCompany.Size = new System.Drawing.Size(24, 20);
			this.ptxtReferToIdCompany.TabIndex = 7;
			this.ptxtReferToIdCompany.TypeCode = 0;
			this.ptxtReferToIdCompany.UseParentFont = true;
			// 
			// btnSearchDoc
			// 
			this.btnSearchDoc.Appearance.Options.UseFont = true;
			this.btnSearchDoc.Location = new System.Drawing.Point(120, 88);
			this.btnSearchDoc.Name = "btnSearchDoc";
			this.btnSearchDoc.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem10.Text = "Auftrag suchen";
			superToolTip12.Items.Add(toolTipTitleItem10);
			this.btnSearchDoc.SuperTip = superToolTip12;
			this.btnSearchDoc.TabIndex = 9;
			this.btnSearchDoc.TabStop = false;
			this.btnSearchDoc.Text = "...";
			this.btnSearchDoc.Click += new System.EventHandler(this.btnSearchDoc_Click);
			// 
			// ptxtReferToIdDoc
			// 
			this.ptxtReferToIdDoc.DataField = "ReferToIdDoc";
			this.ptxtReferToIdDoc.Location = new System.Drawing.Point(36, 88);
			this.ptxtReferToIdDoc.MaxLength = 0;
			this.ptxtReferToIdDoc.Name = "ptxtReferToIdDoc";
			this.ptxtReferToIdDoc.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtReferToIdDoc.Size = new System.Drawing.Size(80, 20);
			this.ptxtReferToIdDoc.TabIndex = 8;
			this.ptxtReferToIdDoc.TypeCode = 0;
			this.ptxtReferToIdDoc.UseParentFont = true;
			// 
			// groupControlDatas
			// 
			this.groupControlDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControlDatas.AppearanceCaption.Options.UseFont = true;
			this.groupControlDatas.AppearanceCaption.Options.UseTextOptions = true;
			this.groupControlDatas.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupControlDatas.Controls.Add(this.btnShowDoc);
			this.groupControlDatas.Controls.Add(this.pteDateOfVoucher);
			this.groupControlDatas.Controls.Add(this.btnShowAdress);
			this.groupControlDatas.Controls.Add(this.lblDateOfVoucher);
			this.groupControlDatas.Controls.Add(this.lblIdDocType);
			this.groupControlDatas.Controls.Add(this.pcmbIdDocType);
			this.groupControlDatas.Controls.Add(this.lblIdDoc);
			this.groupControlDatas.Controls.Add(this.ptxtIdDoc);
			this.groupControlDatas.Controls.Add(this.ptxtReferToIdCompany);
			this.groupControlDatas.Controls.Add(this.lblZipCity);
			this.groupControlDatas.Controls.Add(this.btnSearchDoc);
			this.groupControlDatas.Controls.Add(this.lblCompanyName1);
			this.groupControlDatas.Controls.Add(this.lblReferToIdDoc);
			this.groupControlDatas.Controls.Add(this.btnSearchAdress);
			this.groupControlDatas.Controls.Add(this.ptxtRemark);
			this.groupControlDatas.Controls.Add(this.ptxtReferToIdDoc);
			this.groupControlDatas.Controls.Add(this.lblIdAdress);
			this.groupControlDatas.Controls.Add(this.ptxtIdAdress);
			this.groupControlDatas.Controls.Add(this.lblRemark);
			this.groupControlDatas.Location = new System.Drawing.Point(3, 8);
			this.groupControlDatas.Name = "groupControlDatas";
			this.groupControlDatas.Size = new System.Drawing.Size(376, 284);
			this.groupControlDatas.TabIndex = 100;
			this.groupControlDatas.Text = "Daten Allgemein";
			// 
			// btnShowDoc
			// 
			this.btnShowDoc.Appearance.Options.UseFont = true;
			this.btnShowDoc.Location = new System.Drawing.Point(156, 46);
			this.btnShowDoc.Name = "btnShowDoc";
			this.btnShowDoc.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem11.Text = "Dokument anzeigen";
			superToolTip13.Items.Add(toolTipTitleItem11);
			this.btnShowDoc.SuperTip = superToolTip13;
			this.btnShowDoc.TabIndex = 3;
			this.btnShowDoc.TabStop = false;
			this.btnShowDoc.Click += new System.EventHandler(this.btnShowDoc_Click);
			// 
			// pteDateOfVoucher
			// 
			this.pteDateOfVoucher.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.pteDateOfVoucher.DataField = "DateOfVoucher";
			this.pteDateOfVoucher.EditValue = null;
			this.pteDateOfVoucher.Modified = true;
			this.pteDateOfVoucher.Location = new System.Drawing.Point(198, 47);
			this.pteDateOfVoucher.Name = "pteDateOfVoucher";
			this.pteDateOfVoucher.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pteDateOfVoucher.Properties.ShowToday = false;
			this.pteDateOfVoucher.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
			this.pteDateOfVoucher.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
			this.pteDateOfVoucher.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", null, null, false)});
			this.pteDateOfVoucher.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this.pteDateOfVoucher.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
			this.pteDateOfVoucher.ReadOnly = false;
			this.pteDateOfVoucher.Size = new System.Drawing.Size(171, 20);
			this.pteDateOfVoucher.TabIndex = 4;
			this.pteDateOfVoucher.UseParentFont = true;
			// 
			// btnShowAdress
			// 
			this.btnShowAdress.Appearance.Options.UseFont = true;
			this.btnShowAdress.Location = new System.Drawing.Point(142, 130);
			this.btnShowAdress.Name = "btnShowAdress";
			this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem12.Text = "Adresse anzeigen";
			superToolTip14.Items.Add(toolTipTitleItem12);
			this.btnShowAdress.SuperTip = superToolTip14;
			this.btnShowAdress.TabIndex = 14;
			this.btnShowAdress.TabStop = false;
			this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
			// 
			// groupControlAccounting
			// 
			this.groupControlAccounting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControlAccounting.AppearanceCaption.Options.UseFont = true;
			this.groupControlAccounting.AppearanceCaption.Options.UseTextOptions = true;
			this.groupControlAccounting.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupControlAccounting.Controls.Add(this.ptxtPaymentDays);
			this.groupControlAccounting.Controls.Add(this.ptxtPaymentDiscountDays);
			this.groupControlAccounting.Controls.Add(this.ptxtPaymentDiscount);
			this.groupControlAccounting.Controls.Add(this.pteDateOfPayment);
			this.groupControlAccounting.Controls.Add(this.groupControlPayment);
			this.groupControlAccounting.Controls.Add(this.lblCashBookId);
			this.groupControlAccounting.Controls.Add(this.ptxtIdCashBook);
			this.groupControlAccounting.Controls.Add(this.pcbiAccount2);
			this.groupControlAccounting.Controls.Add(this.pcbiAccount);
			this.groupControlAccounting.Controls.Add(this.lblIdAccountVAT2);
			this.groupControlAccounting.Controls.Add(this.lblIdAccountVAT1);
			this.groupControlAccounting.Controls.Add(this.btnCancel);
			this.groupControlAccounting.Controls.Add(this.ptxtNetAmount);
			this.groupControlAccounting.Controls.Add(this.btnOk);
			this.groupControlAccounting.Controls.Add(this.lblPaymentDays);
			this.groupControlAccounting.Controls.Add(this.pchkCash);
			this.groupControlAccounting.Controls.Add(this.lblNetAmount);
			this.groupControlAccounting.Controls.Add(this.ptxtVAT1);
			this.groupControlAccounting.Controls.Add(this.ptxtGrossAmount);
			this.groupControlAccounting.Controls.Add(this.lblPaymentDiscountDays);
			this.groupControlAccounting.Controls.Add(this.lblPaymentDiscount);
			this.groupControlAccounting.Controls.Add(this.lblVAT1);
			this.groupControlAccounting.Controls.Add(this.lblGrossAmount);
			this.groupControlAccounting.Location = new System.Drawing.Point(385, 8);
			this.groupControlAccounting.Name = "groupControlAccounting";
			this.groupControlAccounting.Size = new System.Drawing.Size(337, 284);
			this.groupControlAccounting.TabIndex = 200;
			this.groupControlAccounting.Text = "Daten für FIBU";
			// 
			// pteDateOfPayment
			// 
			this.pteDateOfPayment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.pteDateOfPayment.DataField = "DateOfPayment";
			this.pteDateOfPayment.EditValue = null;
			this.pteDateOfPayment.Modified = true;
			this.pteDateOfPayment.Location = new System.Drawing.Point(222, 94);
			this.pteDateOfPayment.Name = "pteDateOfPayment";
			this.pteDateOfPayment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pteDateOfPayment.Properties.ShowToday = false;
			this.pteDateOfPayment.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
			this.pteDateOfPayment.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
			this.pteDateOfPayment.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "", null, null, false)});
			this.pteDateOfPayment.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
			this.pteDateOfPayment.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
			this.pteDateOfPayment.ReadOnly = false;
			this.pteDateOfPayment.Size = new System.Drawing.Size(105, 20);
			this.pteDateOfPayment.TabIndex = 7;
			this.pteDateOfPayment.UseParentFont = true;
			// 
			// groupControlPayment
			// 
			this.groupControlPayment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControlPayment.AppearanceCaption.Options.UseFont = true;
			this.groupControlPayment.AppearanceCaption.Options.UseTextOptions = true;
			this.groupControlPayment.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupControlPayment.Controls.Add(this.radioGroupPayment);
			this.groupControlPayment.Location = new System.Drawing.Point(8, 200);
			this.groupControlPayment.Name = "groupControlPayment";
			this.groupControlPayment.Size = new System.Drawing.Size(227, 79);
			this.groupControlPayment.TabIndex = 20;
			this.groupControlPayment.Text = "Bezahlung durch:";
			// 
			// radioGroupPayment
			// 
			this.radioGroupPayment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.radioGroupPayment.EditValue = 0;
			this.radioGroupPayment.Location = new System.Drawing.Point(2, 22);
			this.radioGroupPayment.Name = "radioGroupPayment";
			this.radioGroupPayment.Properties.Appearance.Options.UseFont = true;
			this.radioGroupPayment.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Bar"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Bankomat"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Kreditkarte"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "  Sonstige")});
			this.radioGroupPayment.Size = new System.Drawing.Size(223, 55);
			toolTipTitleItem13.Text = "Bezahlung durch";
			superToolTip15.Items.Add(toolTipTitleItem13);
			this.radioGroupPayment.SuperTip = superToolTip15;
			this.radioGroupPayment.TabIndex = 120;
			// 
			// lblCashBookId
			// 
			this.lblCashBookId.Location = new System.Drawing.Point(200, 49);
			this.lblCashBookId.Name = "lblCashBookId";
			this.lblCashBookId.Size = new System.Drawing.Size(128, 16);
			this.lblCashBookId.TabIndex = 3;
			this.lblCashBookId.Text = "Kassa ID / bezahlt am";
			this.lblCashBookId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ptxtIdCashBook
			// 
			this.ptxtIdCashBook.DataField = "IdCashBook";
			this.ptxtIdCashBook.Location = new System.Drawing.Point(222, 67);
			this.ptxtIdCashBook.MaxLength = 0;
			this.ptxtIdCashBook.Name = "ptxtIdCashBook";
			this.ptxtIdCashBook.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtIdCashBook.Size = new System.Drawing.Size(80, 20);
			this.ptxtIdCashBook.TabIndex = 4;
			this.ptxtIdCashBook.TypeCode = 0;
			this.ptxtIdCashBook.UseParentFont = true;
			// 
			// pcbiAccount2
			// 
			this.pcbiAccount2.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcbiAccount2.Appearance.Options.UseBackColor = true;
			this.pcbiAccount2.DataField = "IdAccountVAT2";
			this.pcbiAccount2.DataSource = null;
			this.pcbiAccount2.DisplayMember = "";
			this.pcbiAccount2.Location = new System.Drawing.Point(8, 90);
			this.pcbiAccount2.Margin = new System.Windows.Forms.Padding(1);
			this.pcbiAccount2.Modified = false;
			this.pcbiAccount2.Name = "pcbiAccount2";
			this.pcbiAccount2.ReadOnly = false;
			this.pcbiAccount2.Size = new System.Drawing.Size(186, 24);
			this.pcbiAccount2.SizeCombo = ((System.UInt16)(80));
			this.pcbiAccount2.TabIndex = 6;
			this.pcbiAccount2.UseParentFont = true;
			this.pcbiAccount2.ValueMember = "";
			this.pcbiAccount2.Text_Changed += new System.EventHandler(this.pcbiAccount2_Text_Changed);
			// 
			// lblIdAccountVAT2
			// 
			this.lblIdAccountVAT2.Location = new System.Drawing.Point(8, 70);
			this.lblIdAccountVAT2.Name = "lblIdAccountVAT2";
			this.lblIdAccountVAT2.Size = new System.Drawing.Size(124, 20);
			this.lblIdAccountVAT2.TabIndex = 5;
			this.lblIdAccountVAT2.Text = "Gegenkonto";
			this.lblIdAccountVAT2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
			this.xtraTabControl1.Location = new System.Drawing.Point(7, 8);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
			this.xtraTabControl1.Size = new System.Drawing.Size(732, 324);
			this.xtraTabControl1.TabIndex = 201;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Controls.Add(this.groupControlDatas);
			this.xtraTabPage1.Controls.Add(this.groupControlAccounting);
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(725, 295);
			this.xtraTabPage1.Text = "Daten";
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Controls.Add(this.panelControl6);
			this.xtraTabPage2.Name = "xtraTabPage2";
			this.xtraTabPage2.Size = new System.Drawing.Size(725, 295);
			this.xtraTabPage2.Text = "Ext. Dokumente";
			// 
			// panelControl6
			// 
			this.panelControl6.Controls.Add(this.btnScanner);
			this.panelControl6.Controls.Add(this.btnDelete1);
			this.panelControl6.Controls.Add(this.btnEdit1);
			this.panelControl6.Controls.Add(this.btnNew1);
			this.panelControl6.Controls.Add(this.grdExternalDocuments);
			this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl6.Location = new System.Drawing.Point(0, 0);
			this.panelControl6.Name = "panelControl6";
			this.panelControl6.Size = new System.Drawing.Size(725, 295);
			this.panelControl6.TabIndex = 1;
			// 
			// btnScanner
			// 
			this.btnScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnScanner.Location = new System.Drawing.Point(635, 268);
			this.btnScanner.Name = "btnScanner";
			this.btnScanner.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem14.Text = "Neue Datei von Scanner";
			toolTipItem10.LeftIndent = 6;
			toolTipItem10.Text = "wahlweise mit Texterkennung (OCR)";
			superToolTip16.Items.Add(toolTipTitleItem14);
			superToolTip16.Items.Add(toolTipItem10);
			this.btnScanner.SuperTip = superToolTip16;
			this.btnScanner.TabIndex = 116;
			this.btnScanner.TabStop = false;
			this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
			// 
			// btnDelete1
			// 
			this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete1.Location = new System.Drawing.Point(691, 268);
			this.btnDelete1.Name = "btnDelete1";
			this.btnDelete1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem15.Text = "Löschen";
			superToolTip17.Items.Add(toolTipTitleItem15);
			this.btnDelete1.SuperTip = superToolTip17;
			this.btnDelete1.TabIndex = 115;
			this.btnDelete1.TabStop = false;
			this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
			// 
			// btnEdit1
			// 
			this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit1.Location = new System.Drawing.Point(663, 268);
			this.btnEdit1.Name = "btnEdit1";
			this.btnEdit1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem16.Text = "Bearbeiten";
			superToolTip18.Items.Add(toolTipTitleItem16);
			this.btnEdit1.SuperTip = superToolTip18;
			this.btnEdit1.TabIndex = 114;
			this.btnEdit1.TabStop = false;
			this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
			// 
			// btnNew1
			// 
			this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew1.Location = new System.Drawing.Point(607, 268);
			this.btnNew1.Name = "btnNew1";
			this.btnNew1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem17.Text = "Neu";
			superToolTip19.Items.Add(toolTipTitleItem17);
			this.btnNew1.SuperTip = superToolTip19;
			this.btnNew1.TabIndex = 113;
			this.btnNew1.TabStop = false;
			this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
			// 
			// grdExternalDocuments
			// 
			this.grdExternalDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grdExternalDocuments.Location = new System.Drawing.Point(7, 7);
			this.grdExternalDocuments.MainView = this.GridViewExternal;
			this.grdExternalDocuments.Name = "grdExternalDocuments";
			this.grdExternalDocuments.Size = new System.Drawing.Size(710, 257);
			this.grdExternalDocuments.TabIndex = 11;
			this.grdExternalDocuments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewExternal});
			this.grdExternalDocuments.DoubleClick += new System.EventHandler(this.grdExternalDocuments_DoubleClick);
			// 
			// GridViewExternal
			// 
			this.GridViewExternal.GridControl = this.grdExternalDocuments;
			this.GridViewExternal.Name = "GridViewExternal";
			this.GridViewExternal.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GridViewExternal.OptionsView.ShowBands = false;
			this.GridViewExternal.OptionsView.ShowGroupPanel = false;
			// 
			// gridBandExternal
			// 
			this.gridBandExternal.Name = "gridBandExternal";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// frmVouchersDatas
			// 
			this.ClientSize = new System.Drawing.Size(746, 339);
			this.Controls.Add(this.xtraTabControl1);
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(753, 364);
			this.Name = "frmVouchersDatas";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Buchungssatz";
			this.Load += new System.EventHandler(this.frmVouchersDatas_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmVouchersDatas_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.pcmbIdDocType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdDoc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtRemark.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDiscount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDiscountDays.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtPaymentDays.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtGrossAmount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtVAT1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtNetAmount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pchkCash.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdCompany.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtReferToIdDoc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).EndInit();
			this.groupControlDatas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pteDateOfVoucher.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pteDateOfVoucher.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlAccounting)).EndInit();
			this.groupControlAccounting.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pteDateOfPayment.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pteDateOfPayment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControlPayment)).EndInit();
			this.groupControlPayment.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radioGroupPayment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIdCashBook.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			this.xtraTabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
			this.panelControl6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdExternalDocuments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewExternal)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region "Form Events"
		/// <summary>
		/// Loads the form. The grid is set up before it is filled, and the menu is assigned before
		/// CorrectContextMenue changes it. The account lists are filled before DisplayAtForm puts
		/// the stored values into the controls.
		/// </summary>
		private void frmVouchersDatas_Load(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (bIsCashBook)
				{
					pchkCash.Checked = true;
					mclsVouchers.FillComboCashBookTypes(pcmbIdDocType);
					lblCashBookId.Visible = true;
					ptxtIdCashBook.Visible = true;
					pteDateOfPayment.Visible = true;
				}
				else
				{
					mclsVouchers.FillComboVoucherTypes(pcmbIdDocType);
					lblCashBookId.Visible = false;
					ptxtIdCashBook.Visible = false;
					pteDateOfPayment.Visible = false;
					// A non-cash-book voucher booked as type 0 with a cash book id shows the
					// checkbox ticked. Setting Checked here does not run the cash-sale logic,
					// because pchkCash_CheckedChanged acts only while the checkbox has focus.
					if (DataHandler.CInt(mclsVouchers.TypeOfBooking) == 0 && DataHandler.CInt(mclsVouchers.IdCashBook) > 0)
					{
						pchkCash.Checked = true;
					}

				}

				SetupGrid();

				grdExternalDocuments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard");
				CorrectContextMenue();

				SDGridHelper.SetFont(grdExternalDocuments, GlobalSettings.WinFormsDefaultFontName);
				FillGrid(mclsVouchers.ParamString);

				mclsVouchers.Accounts.FillListControl(pcbiAccount, "");
				mclsVouchers.Accounts.FillListControl(pcbiAccount2, "");

				mclsAppSettings.TranslateSDCombiBoxColumns(this);
				mclsVouchers.SetupForm(this);
				mclsVouchers.DisplayAtForm(this);

				if (DataHandler.CString(mclsVouchers.IdAdress) != "")
				{
					// Shows the stored address without taking over its terms; errors are only
					// logged, so a deleted address does not stop the form from opening.
					AdressReadAndDisplay(false, ExHandler.enuExHandling.Log);
				}

				ptxtRemark.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;

				radioGroupPayment.EditValue = DataHandler.CInt(mclsVouchers.TypeOfBooking);

				ActiveControl = ptxtIdDoc;

				mclsAppSettings.IndivAfterOpen(this, true);

			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}
		#endregion

		/// <summary>
		/// KeyPreview is on, so the form sees these keys before any control does. A failed save
		/// leaves the form open and the key unhandled.
		/// </summary>
		private void frmVouchersDatas_KeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//Close window if saving the form with CTRL+S success
			if (e.KeyCode == Keys.S && e.Control)
			{
				//Only close window if form was saved
				if (RecordUpdate())
				{
					this.Close();
					e.Handled = true;
				}
			}

			// Keys.Next is PageDown and saves the same way as Ctrl+S.
			if (e.KeyCode == Keys.Next)
			{
				//Only close window if form was saved
				if (RecordUpdate())
				{
					this.Close();
					e.Handled = true;
				}
			}
		}

		private void btnOk_Click(System.Object sender, System.EventArgs e)
		{
            // The form closes only after a successful save; on failure the messages are already
            // shown and the user can correct the input.
            if (RecordUpdate()) this.Close();
		}

		private void btnSearchAdress_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				string newValue;

				frmAdressSearching oDlg = new frmAdressSearching(mclsAppSettings, true);
				oDlg.msSearchValue = ptxtIdAdress.Text;

				int iDocType = DataHandler.CInt(pcmbIdDocType.SelectedValue);

				// Invoice and fee vouchers search among clients, all other types among suppliers.
				if (iDocType == (int)DocType.Merchandise.Invoice || iDocType == (int)DocType.Merchandise.Fees)
				{
					oDlg.msParamDefaultItem2 = "IsClient";
				}
				else
				{
					oDlg.msParamDefaultItem2 = "IsSupplier";
				}
				

				oDlg.ShowDialog();
				newValue = oDlg.SelectedID;
				oDlg.Dispose();

				// Closing the search without a choice leaves the id field and the address as they
				// were.
				if (!string.IsNullOrEmpty(newValue))
				{
					ptxtIdAdress.Text = newValue;
					AdressReadAndDisplay(true, ExHandler.enuExHandling.MessageBox);
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}

		private void ptxtIdAdress_TextChanged(System.Object sender, System.EventArgs e)
		{
			// Only typing clears the address; values set from code (search, DisplayAtForm) keep
			// the displayed name.
			if (ptxtIdAdress.Focused)
			{
				AdressClear();
			}
		}

		private void ptxtIdAdress_Leave(System.Object sender, System.EventArgs e)
		{
			// Errors are ignored here, so an unknown id simply leaves the labels empty.
			if (mclsAdress.IsNothing && ptxtIdAdress.Focused) // Call after selection from search and TAB (direct Leave)
			{
				AdressReadAndDisplay(true, ExHandler.enuExHandling.Ignore);
			}
		}

		private void ptxtVAT1_TextChanged(System.Object sender, System.EventArgs e)
		{
			// The focus test limits recalculation to user edits; changes made from code call
			// DisplayNetAmount themselves.
			if (ptxtVAT1.Focused)
			{
				DisplayNetAmount();
			}
		}

		private void ptxtGrossAmount_TextChanged(System.Object sender, System.EventArgs e)
		{
			if (ptxtGrossAmount.Focused)
			{
				DisplayNetAmount();
			}
		}

		private void pcbiAccount_Text_Changed(System.Object sender, System.EventArgs e)
		{
			// Looks up the VAT rate only while the user works in the account box, so loading a
			// stored account keeps the stored VAT rate.
			if (pcbiAccount.TextBox_Focused || pcbiAccount.ComboBox_Focused)
			{
				DisplayVAT();
			}
		}

		private void btnSearchDoc_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				frmDocsSearching oDlg = new frmDocsSearching(mclsAppSettings, false);
				// The search is limited to orders of the company entered in the reference field; 0
				// is passed when that field is empty.
				oDlg.miParamIdCompany = DataHandler.CInt(ptxtReferToIdCompany.Text);
				oDlg.miParamDocType = (int)DocType.Merchandise.Order;
				oDlg.Text = mclsDocs.DocText((int)DocType.Merchandise.Order);

				oDlg.ShowDialog();
				string newValue = oDlg.SelectedID;
				oDlg.Dispose();

				if (!string.IsNullOrEmpty(newValue))
				{
					ptxtReferToIdDoc.Text = newValue;
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void btnShowAdress_Click(System.Object sender, System.EventArgs e)
		{
			ShowAdress();
		}

		private void pcbiAccount2_Text_Changed(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Only user changes to the counter account count; the VAT rate changes only when
				// the first account is a cash account.
				if (pcbiAccount2.TextBox_Focused || pcbiAccount2.ComboBox_Focused)
				{
					string sAccount1 = pcbiAccount.Text;
					string sAccount2 = pcbiAccount2.Text;

					// Cash account selected as first attribution, so vat amount should be applied from the counter account.
					// This makes it right, regardless of standard or combo box selection from user.
					if (mclsVouchers.Accounts.Read(sAccount1) && DataHandler.CBoolean(mclsVouchers.Accounts.IsCashAccount))
					{
						sAccount2 = pcbiAccount2.Text;

						if (mclsVouchers.Accounts.Read(sAccount2))
						{
							ptxtVAT1.Text = DataHandler.FormatValue(mclsVouchers.Accounts.VAT, "0.00");
							DisplayNetAmount();
						}
					}
					
				}

			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void pchkCash_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Runs only for user clicks. Checked changes made from code, such as in Load, do
				// nothing here unless the checkbox itself has focus.
				if (pchkCash.Focused || pchkCash.EditorContainsFocus)
				{
					string sAccount1 = pcbiAccount.Text;
					string sAccount2 = pcbiAccount2.Text;

					if (pchkCash.Checked)
					{
						DocsMerchandise clsDoc = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
						// Only an existing document, matched by number, selected type and the
						// voucher's company, can be marked as paid in cash; otherwise the tick is
						// undone.
						if (!clsDoc.Read(ptxtIdDoc.Text, DataHandler.CString(pcmbIdDocType.SelectedValue), DataHandler.CString(mclsVouchers.IdCompany),
							ExHandler.enuExHandling.Ignore))
						{
							mclsAppSettings.DisplayMessage("Das angegebene Dokument wurde nicht gefunden !" + System.Environment.NewLine + "Verarbeitung wird abgebrochen !");
							// Focus is still on the checkbox, so unchecking runs this handler
							// again through its untick branch, which clears the payment data and
							// bCashSaleChecked.
							pchkCash.Checked = false;
							return;
						}

						// Without a recorded payment, today and the gross amount are filled in. An
						// existing payment is overwritten only after the user confirms.
						if (DataHandler.CString(mclsVouchers.DateOfPayment) == "")
						{
							mclsVouchers.DateOfPayment = System.DateTime.Today;
							mclsVouchers.AmountOfPayment = DataHandler.CDouble(ptxtGrossAmount.Text);
							bCashSaleChecked = true;
						}
						else
						{
							if (mclsAppSettings.DisplayDialog("Zahlung wurde bereits erfasst !" + System.Environment.NewLine + "wollen Sie die bestehenden Werte wirklich überschreiben ?") == DialogResult.Yes)
							{
								mclsVouchers.DateOfPayment = System.DateTime.Today;
								mclsVouchers.AmountOfPayment = DataHandler.CDouble(ptxtGrossAmount.Text);
								bCashSaleChecked = true;
							}
							else
							{
								// Focus moves away first, so the nested CheckedChanged caused by
								// unchecking skips its untick branch and the existing payment data
								// stays.
								pcbiAccount.Focus();
								pchkCash.Checked = false;
								return;
							}
						}

						// Check for cash accounts

						// default cash account
						bool bIsCashAccount = false;

						if (mclsVouchers.Accounts.Read(sAccount1) && DataHandler.CBoolean(mclsVouchers.Accounts.IsCashAccount))
						{
							bIsCashAccount = true;
						}

						// seems to be exactly that cash account...
						if (!bIsCashAccount && mclsVouchers.Accounts.Read(sAccount2) && DataHandler.CBoolean(mclsVouchers.Accounts.IsCashAccount))
						{
							bIsCashAccount = true;
						}


						// still not? maybe we have a specified account with vat percents...
						if (!bIsCashAccount && mclsVouchers.Accounts.ReadCashAccount(DataHandler.CDouble(ptxtVAT1.Text)))
						{
							bCashSaleChecked = true;
						}

					}
					else
					{
						// Unticking clears all payment data on the record and the cash sale flag.
						bCashSaleChecked = false;
						mclsVouchers.DateOfPayment = "";
						mclsVouchers.AmountOfPayment = 0;
						mclsVouchers.LedgerSheet = "";

					}
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}

		private void btnShowDoc_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				int iIdDocType = DataHandler.CInt(pcmbIdDocType.SelectedValue);
				string ssIdDoc = ptxtIdDoc.Text;
				string ssIdCompany = mclsVouchers.IdCompany.ToString();

				// Only numeric voucher numbers are treated as internal documents; the document is
				// read for the selected type and the voucher's company and passed to PrintDocument
				// with true, where GenerateCashSale passes false.
				if (DataHandler.IsNumeric(ssIdDoc))
				{
					DocsMerchandise clsDoc = new DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(ssIdCompany), iIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
					clsDoc.AppPath = AppSettings.AppPath;
					clsDoc.Read(ssIdDoc, ExHandler.enuExHandling.MessageBox);
					AppRoutines.PrintDocument(clsDoc, true, "", mclsAppSettings);
				}
				else
				{
					mclsAppSettings.DisplayMessage("Es können nur interne Dokumente angezeigt werden !");
				}

			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void ptxtIdAdress_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return in the address id field opens the address search.
			if (e.KeyData == System.Windows.Forms.Keys.Return)
			{
				btnSearchAdress.PerformClick();
			}
		}

		private void btnNew1_Click(System.Object sender, System.EventArgs e)
		{
			// Saves the voucher and then offers files to attach.
			LinkExternalFiles();
		}

		/// <summary>
		/// Saves the voucher and then attaches scanned files.
		/// </summary>
		private void btnScanner_Click(object sender, EventArgs e)
		{
			LinkFromScanner();
		}

		private void btnEdit1_Click(System.Object sender, System.EventArgs e)
		{
			// Opens the selected attachment with editing allowed.
			DisplayExternalFile(true); // view an edit
		}

		private void btnDelete1_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Deletion needs a loaded voucher and a selected row. The file path is built from
				// the attachment record before that record is deleted. The file on disk is removed
				// only if it exists and the user confirms.
				if (!mclsVouchers.IsNothing)
				{
					if (CurrentRowExternal != -1)
					{
						FileAttachments oFA = new FileAttachments(mclsAppSettings.Connection);
						string sSelectedFileId = ((GridView)GridViewExternal).GetFocusedRowCellValue("IdAuto").ToString();
						oFA.Read(sSelectedFileId, ExHandler.enuExHandling.MessageBox);

						string fileToDelete = DataHandler.CString(oFA.FilePath);
						fileToDelete = Routines.AddSlashToPath(fileToDelete, true) + DataHandler.CString(oFA.FileName);

						if (oFA.Delete(true))
						{
							FillGrid(mclsVouchers.ParamString);

							if (File.Exists(fileToDelete))
							{
								if (mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == System.Windows.Forms.DialogResult.Yes)
									File.Delete(fileToDelete);
							}
						}
					}
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}


		private void grdExternalDocuments_DoubleClick(object sender, EventArgs e)
		{
			// A double click opens the attachment for viewing only.
			DisplayExternalFile(false); // normal double click action
		}

		/// <summary>
		/// Handles context menu "show details"
		/// </summary>
		private void mnu_ShowAttachment_Details_Click(object sender, EventArgs e)
		{
			// Opens the DMS details for the selected attachment.
			DisplayExternalFileDetails();
		}

		private void mnu_FreeAttachment_Click(object sender, EventArgs e)
		{
			// Unlocks the selected attachment through the DMS functions, then reloads the grid to
			// show its new state.
			if (CurrentRowExternal != -1)
			{
				string sSelectedFileId = ((GridView)GridViewExternal).GetFocusedRowCellValue("IdAuto").ToString();
				mclsDocs.FileAttachments.Read(sSelectedFileId, ExHandler.enuExHandling.MessageBox);

				DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings), mclsDocs.FileAttachments, mclsAppSettings.IsDMSModulInstalled);
				FillGrid(mclsVouchers.ParamString);
			}
		}

		private void strip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				ContextMenuStrip cms = (ContextMenuStrip)sender;

				// Unlock File only if a document is selected
				if (cms.Items.ContainsKey("mnu_FreeAttachment"))
				{
					// The unlock item starts hidden on every opening and shows only when the
					// focused attachment carries a lock id; grids without DMS never have this
					// item.
					cms.Items["mnu_FreeAttachment"].Visible = false;

					if (CurrentRowExternal != -1)
					{

						string sSelectedFileId = ((GridView)GridViewExternal).GetFocusedRowCellValue("IdAuto").ToString();
						mclsDocs.FileAttachments.Read(sSelectedFileId, ExHandler.enuExHandling.MessageBox);

						if (!string.IsNullOrEmpty(DataHandler.CString(mclsDocs.FileAttachments.LockID)))
						{
							cms.Items["mnu_FreeAttachment"].Visible = true;

						}
					}
				}


			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void ptxtIdDoc_Leave(object sender, EventArgs e)
		{
			// The duplicate check runs whenever the voucher number field loses focus.
			CheckIdDocEntry();
		}

		private void GridViewExternal_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			AdvBandedGridView view = sender as AdvBandedGridView;

			// Rows with state 1 or 2 get the edit or locked colour only while selected or focused;
			// other rows keep the colouring from the format conditions in SetupGrid.
			if (view.GetDataRow(e.RowHandle) != null)
			{
				DataRow dataRow = view.GetDataRow(e.RowHandle);

				if (dataRow.Table.Columns.Contains("IdState"))
				{
					switch (DataHandler.CInt(dataRow["IdState"]))
					{
						// DMS-Edit
						case 1:
							if (view.IsRowSelected(e.RowHandle) || view.FocusedRowHandle == e.RowHandle)
							{
								e.Appearance.BackColor = DMSFunctions.DMSEditColor;
							}
							break;

						// DMS-Locked
						case 2:
							if (view.IsRowSelected(e.RowHandle) || view.FocusedRowHandle == e.RowHandle)
							{
								e.Appearance.BackColor = DMSFunctions.DMSLockedColor;
							}
							break;
					}
				}
			}
		}
	}

}
