/*
 * Lists the vouchers of the current company in a banded grid. The form runs in one of two modes,
 * chosen by mbIsCashBook: a list of payments, or a cash book that keeps a running cash balance
 * between closings. Load sets up the filter fields, the date range and the columns, then fills the
 * grid; in cash book mode the first fill comes from InitCashBook, after it has read the latest
 * closing. Every fill goes through FillGridRecords, which joins the numeric-IdDoc and
 * non-numeric-IdDoc halves from GetSQL with UNION ALL and narrows them with the clause GetSQLWhere
 * builds from the form's controls. The shared mclsVouchers and mclsCashBook objects each hold one
 * current record, and every Read moves them, so each action reads the record it needs right before
 * using it. Printing fills report templates in frmReportsEditor with one voucher, the grid's rows
 * as a journal, or the bookings between two cash book closings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;

using ZallaFen;
using ZallaFen.Calculations;
using ZallaFen.Controls.IO;
using static ZallaFen.DataTypes;
using ZallaFen.DBConnection;
using static ZallaFen.ExHandler;
using ZallaFen.ExMail;
using ZallaFen.Finances;
using ZallaFen.Projekte;
using ZenlaVik.Tables;


namespace ZenlaVik
{
	public partial class frmVouchers : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Rows shown in the grid. FillGridRecords replaces this table with a fresh copy on every
		/// fill, but it starts by clearing it, so the table must exist before the first fill.
		/// </summary>
		private System.Data.DataTable mdtblRecords;
		/// <summary>
		/// Single voucher record object shared by every action on this form. Each Read or Add moves
		/// it to another record, so code that needs a voucher reads it right before use rather than
		/// relying on the record it held earlier.
		/// </summary>
		private ZenlaVik.Tables.Vouchers mclsVouchers;
        /// <summary>
        /// Closings table for the cash book. Like mclsVouchers it holds one current record:
        /// GetRecordsCashBook and PrintDetails read several closings in turn and leave it on the
        /// last one they read.
        /// </summary>
        private ZenlaVik.Tables.VouchersCashBook mclsCashBook;
		/// <summary>
		/// Parameters of the closing the current cash book period starts from, read in
		/// InitCashBook, DisplayOldCashBooks and CashBookDayEnd. It becomes an empty ParamString
		/// when that closing can't be read, and it stays null outside cash book mode, where the
		/// properties below then fall back to their defaults.
		/// </summary>
		private ZallaFen.ParamString psCashBookSaldo;

        /// <summary>
        /// Settings object passed in by the caller; it supplies the connection, company, user, ini
        /// values, images and the exception handler used throughout the form.
        /// </summary>
        private ZenlaVik.AppSettings mclsAppSettings;

		private DevExpress.XtraGrid.GridControl grdRecords;

        private ZallaFen.SDCustomFormatter SDFormatter;

		/// <summary>
		/// Optional start of the date range, set by the caller before Load. MinValue means Load
		/// derives the start from PaymentDefaultMonthsCount instead.
		/// </summary>
		public System.DateTime mdStartdate = System.DateTime.MinValue;

        /// <summary>
        /// Selects cash book mode. It must be set before the form loads, because Load, both SQL
        /// builders, printing and help all branch on it.
        /// </summary>
        public bool mbIsCashBook;
		/// <summary>
		/// Optional preset for radioGroupBezahlt, set by the caller. A value of -1 means Load takes
		/// the selection stored in the ini values.
		/// </summary>
		public int miSelectedPaymentType = -1;

        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        /// <summary>
        /// Grid context menu built by the settings object. Load adds either the cash book items or
        /// the payment items to it, and GridView1_ShowGridMenu shows it in place of the grid's own
        /// row menu.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip coMenue;
		/// <summary>
		/// Id of the closing that the printed cash book period starts from. It is held as text and
		/// compared with "0", the value DisplayOldCashBooks treats as "no earlier closing".
		/// </summary>
		private string sCashBookOldId = "";
		/// <summary>
		/// Id of the closing that ends the printed period. It stays empty until a closing is made
		/// in this session, and until then PrintDetails(bool) prints the journal instead of the
		/// cash book.
		/// </summary>
		private string sCashBookNewId = "";

        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnFilter;
        private DevExpress.XtraEditors.SimpleButton btnEuro;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.RadioGroup radioGroupBezahlt;
        private DevExpress.XtraEditors.RadioGroup radioGroupEinAusgang;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private ZallaFen.Controls.SDDateTimePicker datBeginsDate;
        private ZallaFen.Controls.SDDateTimePicker datEndsDate;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.SimpleButton btnOldCashBooks;
        private DevExpress.XtraEditors.SimpleButton btnPivotGrid;

        /// <summary>
        /// Filter control. SetupFilter gives it the fields a user can pick, and its SqlWhere is
        /// added to every grid query through GetSQLWhere.
        /// </summary>
        private ZallaFen.Controls.SDSelect psel1;

        private DevExpress.XtraEditors.LabelControl labelControl1;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The order of steps matters here: the stored form values are applied before
        /// InitializeComponent builds the controls, and SetupForm runs after it. The table objects
        /// and the context menu are created here, but no data is read until Load.
        /// </summary>
        public frmVouchers(AppSettings clsX)
		{
			this.mclsAppSettings = clsX;
			this.mclsAppSettings.SetFormValues(this);

			this.InitializeComponent();
			this.mclsAppSettings.SetupForm(this);

            this.SDFormatter = new ZallaFen.SDCustomFormatter();

			this.mclsVouchers = new ZenlaVik.Tables.Vouchers(this.mclsAppSettings.Connection);
			// Stamps the voucher object with the current user.
			this.mclsVouchers.UserId = this.mclsAppSettings.UserId;

            this.mclsCashBook = new ZenlaVik.Tables.VouchersCashBook(this.mclsAppSettings.Connection);

            // The menu is built under the name GridStandard. Later code inserts items at fixed
            // positions up to 7, so it depends on how many items this call creates.
            this.coMenue = this.mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, false);
		}

        /// <summary>
        /// Opening balance, read from the ValueManual entry of psCashBookSaldo. Any failure yields
        /// 0, including a null psCashBookSaldo outside cash book mode.
        /// </summary>
        private double CashBookStartSaldo
        {
            get
            {
                double dblValue = 0;
                try
                {
                    dblValue = DataHandler.CDouble(this.psCashBookSaldo.GetValue("ValueManual", 0));
                }
                catch (System.Exception)
                {
                }
                return dblValue;
            }
        }

        /// <summary>
        /// Current cash balance: the opening balance, minus the SalesFromPaymentsInclVat total with
        /// its fourth argument true, plus the total with that argument false. Both totals cover
        /// CashBookStartDate up to now. For example, an opening balance of 200 with totals of 50
        /// and 80 gives 200 - 50 + 80 = 230.
        /// </summary>
        private double CashBookCurrentSaldo
        {
            get
            {
                double dblValue = 0;
                try
                {
                    // The last argument passes the CashBook_UseOnlyCashForSaldo setting to both
                    // calls alike. If either call throws, the result stays 0, and the title bar
                    // and the closing dialog then show 0.
                    dblValue = this.CashBookStartSaldo - this.mclsVouchers.SalesFromPaymentsInclVat(this.mclsAppSettings.IdCompany.ToString(), this.CashBookStartDate, System.DateTime.Now, true, true, this.mclsAppSettings.IniValues.CashBook_UseOnlyCashForSaldo) + this.mclsVouchers.SalesFromPaymentsInclVat(this.mclsAppSettings.IdCompany.ToString(), this.CashBookStartDate, System.DateTime.Now, false, true, this.mclsAppSettings.IniValues.CashBook_UseOnlyCashForSaldo);
                }
                catch (System.Exception)
                {
                }
                return dblValue;
            }
        }

        /// <summary>
        /// Date and time of the closing the current period starts from, read from DateOfCashBook.
        /// When that entry is missing or can't be read, the result is today at midnight.
        /// </summary>
        private System.DateTime CashBookStartDate
        {
            get
            {
                DateTime dtmValue = System.DateTime.Today;
                try
                {
                    dtmValue = DataHandler.CDate(this.psCashBookSaldo.GetValue("DateOfCashBook", System.DateTime.Today));
                }
                catch (System.Exception)
                {
                }
                return dtmValue;
            }
        }

        /// <summary>
        /// Builds the WHERE clause for the grid. It always contains the current company and a
        /// DateOfVoucher range, and it can add the filter control's clause, a paid state and a set
        /// of doc types. For example, company 1 with no filter, IndexBezahlt 2 and IndexEinAusgang
        /// 1 outside cash book mode gives WHERE V.IdCompany=1 AND (DateOfVoucher BETWEEN from AND
        /// to) AND DateOfPayment IS NULL AND IdDocType IN (50,55,59).
        /// </summary>
        private string GetSQLWhere(System.DateTime From, System.DateTime To, string SelctorWhere, int IndexBezahlt, int IndexEinAusgang)
        {
            // The company test comes first, so every later part can start with AND.
            string strResult = " WHERE V.IdCompany=" + this.mclsAppSettings.IdCompany.ToString();
            try
            {
                if (!string.IsNullOrEmpty(SelctorWhere))
                {
                    strResult += " AND " + SelctorWhere;
                }
                // BETWEEN includes both ends. CSqlDate writes each bound in the syntax of the
                // configured database.
                strResult += " AND (DateOfVoucher BETWEEN " + ZallaFen.DataHandler.CSqlDate(From, mclsAppSettings.DatabaseType);
                strResult += " AND " + ZallaFen.DataHandler.CSqlDate(To, mclsAppSettings.DatabaseType) + ")";
                // An index outside 0 to 2 adds no paid condition; for example -1, when no radio
                // item is selected.
                switch (IndexBezahlt)
                {
                    case 0:	//Alle
                        strResult += "";
                        break;

                    case 1:	//Bezahlt
                        strResult += " AND DateOfPayment IS NOT NULL";
                        break;

                    case 2:	//Nicht bezahlt
                        strResult += " AND DateOfPayment IS NULL";
                        break;
                }
                // The doc type sets differ between the modes. In cash book mode "Eingang" takes
                // types 30, 35 and 45, and "Ausgang" takes only 59. In the payments list "Eingang"
                // takes 50, 55 and 59, and "Ausgang" takes 30 and 35.
                if (this.mbIsCashBook)
                {
                    switch (IndexEinAusgang)
                    {
                        case 0:
                            strResult += "";
                            break;

                        case 1:	//Eingang
                            strResult += " AND IdDocType IN (30,35,45)";
                            break;

                        case 2:	//Ausgang
                            strResult += " AND IdDocType IN (59)";
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    switch (IndexEinAusgang)
                    {
                        case 0:	//Alle
                            strResult += "";
                            break;

                        case 1:	//Eingang
                            strResult += " AND IdDocType IN (50,55,59)";
                            break;

                        case 2:	//Ausgang
                            strResult += " AND IdDocType IN (30,35)";
                            break;
                    }
                }
                // In cash book mode a row is kept when either of its two accounts is marked as a
                // cash account in tblAccounts.
                if (this.mbIsCashBook)
                {
                    strResult += " AND (IdAccountVAT1 IN (SELECT ID FROM tblAccounts WHERE IsCashAccount=" + DataHandler.CSqlBool(true, this.mclsAppSettings.mDatabaseType) + ") OR IdAccountVAT2 IN (SELECT ID FROM tblAccounts WHERE IsCashAccount=" + DataHandler.CSqlBool(true, this.mclsAppSettings.mDatabaseType) + "))";
                }
            }
            catch (System.Exception)
            {
            }
            // If a step throws, the clause built so far is returned without any notice.
            return strResult;
        }

		/// <summary>
		/// Passes the form's dates, filter and radio groups to GetSQLWhere. In cash book mode the
		/// paid index is forced to 0, because InitCashBook hides that radio group.
		/// </summary>
		private string SQLWhere 
		{
			get 
			{
				string strResult = "";
                if (this.mbIsCashBook)
                {
                    // Convert.ToDateTime throws on text it can't parse. GetSQL catches the
                    // exception, reports it and returns an empty query.
                    strResult = this.GetSQLWhere(System.Convert.ToDateTime(this.datBeginsDate.Text), System.Convert.ToDateTime(this.datEndsDate.Text), psel1.SqlWhere, 0, radioGroupEinAusgang.SelectedIndex);
                }
                else
                {
                    strResult = this.GetSQLWhere(System.Convert.ToDateTime(this.datBeginsDate.Text), System.Convert.ToDateTime(this.datEndsDate.Text), psel1.SqlWhere, radioGroupBezahlt.SelectedIndex, radioGroupEinAusgang.SelectedIndex);
                }
				return strResult;
			}
		}

		/// <summary>
		/// Id of the focused grid row, taken from its IdAuto cell. It is an empty string when the
		/// grid has no data source, when the cell is empty, or when reading the cell throws, for
		/// example with no focused row. Every caller tests for the empty string before acting.
		/// </summary>
		private string SelectedId
		{
			get
			{
				try
				{
					if ((this.grdRecords.DataSource != null)&&(this.GridView1.GetFocusedRowCellValue("IdAuto").ToString() != ""))
                    {
                        return ZallaFen.DataHandler.CString(this.GridView1.GetFocusedRowCellValue("IdAuto"));
                    }
					else
					{
						return "";
					}
				}
				catch
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Uses the shared border painter, passing the application's default font name.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// Stores the form's values in the ini settings first, while the controls still exist, then
		/// frees the components.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			this.mclsAppSettings.SetIniFormValues(this);

			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Prepares cash book mode, in this order: read the latest closing as the base of the
		/// balance; show the cash book buttons and start the range after that closing; ask for an
		/// opening balance if none exists; list conflicting cash bookings; rewire the layout menu
		/// items; add the cash book menu items; fill the grid. Any exception is shown, and the
		/// steps after it are skipped.
		/// </summary>
		private void InitCashBook()
		{
			try
			{
                // MaxIdAuto gives the newest closing of the company. If that closing can't be
                // read, the empty ParamString makes the balance start at 0 and the start date
                // today.
                this.sCashBookOldId = this.mclsCashBook.MaxIdAuto((int)mclsAppSettings.IdCompany).ToString();
                if (this.mclsCashBook.Read(this.sCashBookOldId, enuExHandling.ignore))
                {
                    this.psCashBookSaldo = this.mclsCashBook.ParamString;
                }
                else
                {
                    this.psCashBookSaldo = new ParamString("");
                }

                // The paid filter is hidden because SQLWhere ignores it in this mode.
                this.radioGroupBezahlt.Visible = false;
                this.btnOldCashBooks.Visible = true;
                this.btnOldCashBooks.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList32, 32);
				this.btnEuro.Visible = true;
                // BETWEEN includes its lower bound, so starting two seconds after the closing time
                // leaves out vouchers dated at the closing time itself.
                this.datBeginsDate.EditValue = this.CashBookStartDate.AddSeconds(2);   //ab 2 Sekunden nach Abschluß
                ((DevExpress.Utils.ToolTipTitleItem)this.btnEuro.SuperTip.Items[0]).Text = "Kassaabschluß";
				// The title bar shows the current balance before the grid is filled.
				DisplayCashBookSaldo();

                // An empty parameter string means no closing could be read. The closing dialog
                // then opens at once so an opening balance can be recorded; if it is saved,
                // CashBookDayEnd refills the grid itself.
                if (this.psCashBookSaldo.String == "")
                {
                    this.mclsAppSettings.DisplayMessage("Bitte tragen Sie einen Kassaanfangsbestand ein.");
                    CashBookDayEnd();
                }

                // SaldoConflicts returns a table of cash bookings found invalid. If it has any
                // rows, they are shown in a selection dialog placed 20 pixels inside this form's
                // bounds.
                DataTable dtblX = AppRoutines.SaldoConflicts(this.mclsAppSettings.IdCompany, this.mclsAppSettings, enuExHandling.ignore);
                if ((dtblX != null) && (dtblX.Rows.Count > 0))
                {
                    string sNewMsg = "Es wurden ungültige Barbuchungen gefunden !" + Environment.NewLine + "Bitte bearbeiten...";
                    ZallaFen.frmSelectResult.ShowSelectDialog(dtblX, Top + 20, Left + 20, Height - 40, Width - 40, sNewMsg, Handle);
                }

                
                ToolStripMenuItem mnuX;
                ToolStripSeparator spaceX;

                // The standard layout items would store the layout of the payments list. Their
                // settings handler is replaced by the cash book handlers below, whose file name
                // carries a CashBook suffix, so each mode keeps its own layout.
                mnuX = (ToolStripMenuItem)this.coMenue.Items["SaveLayout"];
                mnuX.Click -= this.mclsAppSettings.ToolStripMenuItem_Click;
                mnuX.Click += SaveLayoutCashBook;

                mnuX = (ToolStripMenuItem)this.coMenue.Items["RestoreLayout"];
                mnuX.Click -= this.mclsAppSettings.ToolStripMenuItem_Click;
                mnuX.Click += RestoreLayoutCashBook;

                mnuX = (ToolStripMenuItem)this.coMenue.Items["DeleteLayout"];
                mnuX.Click -= this.mclsAppSettings.ToolStripMenuItem_Click;
                mnuX.Click += DeleteLayoutCashBook;

                // The cash book items go at the top: adjust payment, copy payment, then a
                // separator.
                mnuX = new ToolStripMenuItem();
                mnuX.Name = "mnu_Payment";
                mnuX.Text = "Zahlung anpassen";
                mnuX.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 16);
                // In cash book mode this item opens the payment dialog through DoPayment. The
                // payments list gives its item of the same name the BtnEuro_Click handler instead.
                mnuX.Click += new System.EventHandler(this.DoPayment);
                this.coMenue.Items.Insert(0, mnuX);

                mnuX = new ToolStripMenuItem();
                mnuX.Name = "mnu_PaymentCopy";
                mnuX.Text = "Zahlung kopieren";
                mnuX.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 18);
                mnuX.Click += new System.EventHandler(this.mnuCopy_Click);
                this.coMenue.Items.Insert(1, mnuX);

                spaceX = new ToolStripSeparator();
                spaceX.Name = "Seperator1";
                this.coMenue.Items.Insert(2, spaceX);

                // The print item is inserted at position 4. The three new items take positions 0
                // to 2, so the first item of the standard menu stays between the separator and the
                // print item.
                mnuX = new ToolStripMenuItem();
                mnuX.Name = "mnu_PrintPayment";
                mnuX.Text = "Buchung drucken...";
                mnuX.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 47);
                mnuX.Click += new System.EventHandler(this.ePrintPayment);
                this.coMenue.Items.Insert(4, mnuX);

                //Fill Grid
                this.FillGridRecords(null);
            }
			catch(System.Exception ex) 
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// Writes the current balance and the currency symbol into the title bar in cash book mode,
        /// and does nothing otherwise. FillGridRecords calls it after every fill, so the title
        /// keeps up with new bookings.
        /// </summary>
        private void DisplayCashBookSaldo()
        {
            try
            {
                if (this.mbIsCashBook)
                {
                    this.Text = "Kassabuch - Aktueller Saldo: " + DataHandler.FormatPrice(this.CashBookCurrentSaldo, 2) + this.mclsAppSettings.IniValues.CurrencySymbol1; 
                }
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

		/// <summary>
		/// Prints or previews the focused voucher on the voucher template. The record's parameters
		/// are enriched with the address, the VAT amount, the account names and readable texts for
		/// doc type and booking type, then written into the template fields. Nothing happens when
		/// no row is focused.
		/// </summary>
		private void PrintPayment(bool bPreview)
		{
            try
			{
				string sIsNew = this.SelectedId;
				if(sIsNew != "")
				{
                    FormWindowState frmWindowState = FormWindowState.Normal;

                    // A read failure is rethrown and lands in the catch below, so no editor opens.
                    this.mclsVouchers.Read(sIsNew, ZallaFen.ExHandler.enuExHandling.rethrow);
                    
                    // A disposed editor ends the method without printing. Otherwise its window
                    // state is kept, so a preview can restore it later.
                    frmReportsEditor frmPrintEditor = new frmReportsEditor(this.mclsAppSettings, "voucher", "default");
                    if ((frmPrintEditor == null) || (frmPrintEditor.IsDisposed))
                    {
                        return;
                    }
                    else
                    {
                        frmWindowState = frmPrintEditor.WindowState;
                    }
                    frmPrintEditor.Text = "Einzelbeleg";
                    // The editor is shown minimized and then hidden before the template is loaded
                    // and filled. It only becomes visible again for a preview.
                    frmPrintEditor.WindowState = FormWindowState.Minimized;
                    frmPrintEditor.Show();
                    frmPrintEditor.Visible = false;

                    frmPrintEditor.TemplateLoad();

                    Cursor.Current = Cursors.WaitCursor;

                    TXTextControl.ServerTextControl txserverX = frmPrintEditor.SDTextControl.ServerControl;
                    ZallaFen.ParamString psParamsX = this.mclsVouchers.ParamString;
                    // The address is read only when IdAdress is set. Company name, ZIP, city and
                    // tax id then come from the address record and replace any entries of the same
                    // name.
                    string sIdAddress = psParamsX.GetValue("IdAdress").ToString();
                    //Adressdaten holen
                    if ((sIdAddress != "") && (this.mclsAppSettings.Companies.Adress.Read(sIdAddress, ZallaFen.ExHandler.enuExHandling.ignore)))
                    {
                        psParamsX.SetValue("CompanyName1", this.mclsAppSettings.Companies.Adress.CompanyName1);
                        psParamsX.SetValue("ZIP", this.mclsAppSettings.Companies.Adress.Zip);
                        psParamsX.SetValue("City", this.mclsAppSettings.Companies.Adress.City);
                        psParamsX.SetValue("TaxID", this.mclsAppSettings.Companies.Adress.TaxID);
                    }
                    // VAT amount as gross minus net; for example 120 - 100 = 20.
                    psParamsX.SetValue("Vat1Amount", DataHandler.CDouble(psParamsX.GetValue("GrossAmount")) - DataHandler.CDouble(psParamsX.GetValue("NetAmount")));
                    string strAccountVat1 = psParamsX.GetValue("IdAccountVAT1").ToString();
                    string strAccountVat2 = psParamsX.GetValue("IdAccountVAT2").ToString();
                    // Each account is looked up by id, and its Lettering is added. An account that
                    // can't be read leaves its entry unset.
                    if (this.mclsVouchers.Accounts.Read(strAccountVat1, ZallaFen.ExHandler.enuExHandling.ignore))
                    {
                        psParamsX.SetValue("AccountVAT1", this.mclsVouchers.Accounts.Lettering);
                    }
                    if (this.mclsVouchers.Accounts.Read(strAccountVat2, ZallaFen.ExHandler.enuExHandling.ignore))
                    {
                        psParamsX.SetValue("AccountVAT2", this.mclsVouchers.Accounts.Lettering);
                    }
                    // Doc type 30 prints as Kassaeingang in cash book mode and as VoucherText(30)
                    // otherwise. Type 59 always prints as Kassaausgang, and every other type takes
                    // its VoucherText.
                    switch (DataHandler.CInt(psParamsX.GetValue("IdDocType")))
                    {
                        case 30:
                            if (this.mbIsCashBook)
                            {
                                psParamsX.SetValue("DocTextAccountancy", "Kassaeingang");
                            }
                            else
                            {
                                psParamsX.SetValue("DocTextAccountancy", this.mclsVouchers.VoucherText(30));
                            }
                            break;

                        case 59:
                            psParamsX.SetValue("DocTextAccountancy", "Kassaausgang");
                            break;

                        default: 
                            psParamsX.SetValue("DocTextAccountancy", this.mclsVouchers.VoucherText(DataHandler.CInt(psParamsX.GetValue("IdDocType"))));
                            break;
                    }

                    // Booking types 0 to 3 get a text. Any other value leaves TypeOfBookingText
                    // unset.
                    switch (DataHandler.CInt(psParamsX.GetValue("TypeOfBooking")))
                    {
                        case 0:
                            psParamsX.SetValue("TypeOfBookingText", "Bar");
                            break;

                        case 1:
                            psParamsX.SetValue("TypeOfBookingText", "Bankomat");
                            break;

                        case 2:
                            psParamsX.SetValue("TypeOfBookingText", "Kreditkarte");
                            break;

                        case 3:
                            psParamsX.SetValue("TypeOfBookingText", "Sonstige");
                            break;
                    }

                    // The voucher date is reduced to its short date form for the template.
                    psParamsX.SetValue("DateOfVoucher", DataHandler.CDate(this.mclsVouchers.DateOfVoucher).ToShortDateString());
                    // All parameters are written into the matching template fields in one call,
                    // then copied from the server control into the visible editor.
                    SDTextControlFunctions.FieldTextSet(txserverX, AppRoutines.CParamString2TxParamString(psParamsX));
					frmPrintEditor.SDTextControl.AcceptFromServerControl();
					frmPrintEditor.IsModified = false;
					// Printing disposes of the editor at once. A preview leaves it open, with the
					// cursor at the start and its earlier window state restored.
					if(bPreview == false)
					{
						frmPrintEditor.DocumentPrint(false);
						frmPrintEditor.Dispose();
					}
					else
					{
						frmPrintEditor.SDTextControl.CursorHome();
						frmPrintEditor.Visible = true;
                        frmPrintEditor.WindowState = frmWindowState;
					}
                    Cursor.Current = Cursors.Default;
				}
			}
			catch(System.Exception ex) 
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Opens the pivot analysis on the table that FilterDataSource returns for the grid. The
		/// payments list first asks DemoLicenceHandler for the Datenanalyse feature and stops if it
		/// returns false. The cash book opens the analysis directly, with its own template type.
		/// Errors go to the handler with ignore, so the user sees nothing.
		/// </summary>
		private void ShowDataInCube()
		{
			try
			{
                System.Data.DataTable TablX = ZallaFen.SDGridHelper.FilterDataSource(this.grdRecords);

                if (!this.mbIsCashBook)
                {
                    if (!this.mclsAppSettings.DemoLicenceHandler("Datenanalyse"))
                    {
                        return;
                    }
                    frmPivotGrid frmViewX = new frmPivotGrid(this.mclsAppSettings, "Employee", "Employee", TablX, AppRoutines.RessourceTemplateType.TypeVouchers);
                    frmViewX.ShowDialog();
                    frmViewX.Dispose();
                }
                else
                {
                    frmPivotGrid frmViewX = new frmPivotGrid(this.mclsAppSettings, "Employee", "Employee", TablX, AppRoutines.RessourceTemplateType.TypeCashBook);
                    frmViewX.ShowDialog();
                    frmViewX.Dispose();
                }
			}
			catch(System.Exception ex) 
			{
				this.mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.ignore);
			}
        }

        /// <summary>
        /// Fills the filter control with the fields a user can filter on. Each SelectItem pairs an
        /// SQL column with a caption and a type, and some also carry a lookup table. The default
        /// item is the empty first entry.
        /// </summary>
        private void SetupFilter()
        {
            this.psel1.DatabaseType = this.mclsAppSettings.DatabaseType;

            ArrayList an = new ArrayList();

            an.Add(new ZallaFen.Controls.SelectItem("", ""));
            an.Add(new ZallaFen.Controls.SelectItem("IdCompany", "Mandant", ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.strInt), this.mclsAppSettings.Companies.GarreVikTable("Mandant", "IdCompany")));
            // Column names must match the aliases in GetSQL: V for tblVouchers and A for
            // tblAdress. IdCompany, the two account ids and VAT1 have no alias.
            an.Add(new ZallaFen.Controls.SelectItem("V.IdDoc", "Belegnummer", ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.strText)));
            an.Add(new ZallaFen.Controls.SelectItem("IdAccountVAT1", "Konto", ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.strText), this.mclsVouchers.Accounts.GetTable("Konto", "IdAccountVAT1")));
            an.Add(new ZallaFen.Controls.SelectItem("IdAccountVAT2", "Gegenkonto", ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.strText), this.mclsVouchers.Accounts.GetTable("Gegenkonto", "IdAccountVAT2")));
            an.Add(new ZallaFen.Controls.SelectItem("V.IdAdress", "Kundennummer", ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.strText)));
            an.Add(new ZallaFen.Controls.SelectItem("A.CompanyName1", "Firmenname 1", ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.strText)));
            an.Add(new ZallaFen.Controls.SelectItem("A.CompanyName2", "Firmenname 2", ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.strText)));
            an.Add(new ZallaFen.Controls.SelectItem("A.Matchcode", "Suchbegriff", ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.strText)));
            an.Add(new ZallaFen.Controls.SelectItem("VAT1", "Mwst %", ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.strPercent)));
            
            this.psel1.DataSource = an;

            this.psel1.DefaultItem = "";
            this.psel1.DefaultValue = "";
            this.psel1.DefaultComparator = ZallaFen.Controls.SDSelect.enuComparators.IsEqualTo;
        }

        /// <summary>
        /// Adds the payments list items to the grid menu: book payment, copy payment, exported
        /// toggle, a separator and the single booking print. It also hooks cmTemp_Opening, so the
        /// exported check mark follows the focused row. If any step fails, the menu keeps the items
        /// added before it.
        /// </summary>
        private void ExtendContextMenue()
        {
            try
            {
                ContextMenuStrip mnuX = this.coMenue;
                ToolStripMenuItem mnu_PaymentX;
                ToolStripSeparator spacerX;

                mnu_PaymentX = new ToolStripMenuItem();
                mnu_PaymentX.Name = "mnu_Payment";
                mnu_PaymentX.Text = "Zahlung buchen";
                mnu_PaymentX.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 16);
                mnu_PaymentX.Click += new System.EventHandler(this.BtnEuro_Click);
                mnuX.Items.Insert(0, mnu_PaymentX);

                mnu_PaymentX = new ToolStripMenuItem();
                mnu_PaymentX.Name = "mnu_PaymentCopy";
                mnu_PaymentX.Text = "Zahlung kopieren";
                mnu_PaymentX.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 18);
                mnu_PaymentX.Click += new System.EventHandler(this.mnuCopy_Click);
                mnuX.Items.Insert(1, mnu_PaymentX);

                mnu_PaymentX = new ToolStripMenuItem();
                mnu_PaymentX.Name = "mnu_PaymentExported";
                mnu_PaymentX.Text = "Zahlung exportiert";
                mnu_PaymentX.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 25);
                mnu_PaymentX.Click += new System.EventHandler(this.mnuExported_Click);
                mnuX.Items.Insert(2, mnu_PaymentX);

                spacerX = new ToolStripSeparator();
                spacerX.Name = "Seperator1";
                mnuX.Items.Insert(3, spacerX);

                mnu_PaymentX = new ToolStripMenuItem();
                mnu_PaymentX.Name = "mnu_PrintPayment";
                mnu_PaymentX.Text = "Buchung drucken...";
                mnu_PaymentX.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 47);
                mnu_PaymentX.Click += new System.EventHandler(this.ePrintPayment);
                // Inserting at position 7 puts the print item after three items of the standard
                // menu. The menu must already hold at least seven items at this point.
                mnuX.Items.Insert(7, mnu_PaymentX);
                
                mnuX.Opening += new System.ComponentModel.CancelEventHandler(cmTemp_Opening);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Sets the exported check mark just before the menu opens. With no focused row the mark is
        /// left as it was; a record that can't be read clears it. The read moves mclsVouchers to
        /// the focused record.
        /// </summary>
        private void cmTemp_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                string strIsNew = this.SelectedId;
                if (strIsNew != "")
                {
                    bool blExported = false;
                    ToolStripMenuItem mnu_ItemX = (ToolStripMenuItem)this.coMenue.Items["mnu_PaymentExported"];

                    if (this.mclsVouchers.Read(strIsNew, ZallaFen.ExHandler.enuExHandling.ignore))
                    {
                        blExported = DataHandler.CBoolean(this.mclsVouchers.FieldValGet("ExportedToAccounting"));
                    }
                    mnu_ItemX.Checked = blExported;
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Shows the list of past closings. Picking one previews the cash book from the closing
        /// before it up to the picked one. If the dialog reports a deleted closing instead, the
        /// base closing is read again and the grid refilled.
        /// </summary>
        private void DisplayOldCashBooks()
        {
            try
            {
                string strSelectedId = "";
                bool blNewCashBook = false;
                frmDocsInfos frmX = new frmDocsInfos(this.mclsAppSettings);
                frmX.Text = "Kassaabschlüsse";
                this.mclsCashBook.FillIntoGrid(frmX.DataGridInfos, this.mclsAppSettings.IdCompany.ToString());
                ZallaFen.SDGridHelper.SetFont(frmX.DataGridInfos, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1);
                frmX.mbHasContextMenue = true;
                frmX.ControlBox = true;
                frmX.StartPosition = FormStartPosition.CenterParent;

                frmX.ShowDialog();
                strSelectedId = frmX.sSelectedId;
                blNewCashBook = frmX.mbCashBookDeleted;
                frmX.Dispose();

                if (strSelectedId != "")
                {
                    // PreviousIdAuto's result "0" is reported as "no earlier closing" instead of
                    // printing. For example, picking closing 12 with closing 9 before it previews
                    // the payments between closings 9 and 12.
                    string strOldCashBookId = this.mclsCashBook.PreviousIdAuto((int)mclsAppSettings.IdCompany, DataHandler.CInt(strSelectedId)).ToString();
                    if (strOldCashBookId != "0")
                    {
                        this.PrintDetails(true, true, strOldCashBookId, strSelectedId);
                    }
                    else
                    {
                        this.mclsAppSettings.DisplayMessage("Es wurde kein Vorabschluß gefunden!");
                    }
                }
                else
                {
                    if (blNewCashBook)
                    {
                        this.sCashBookOldId = this.mclsCashBook.MaxIdAuto((int)mclsAppSettings.IdCompany).ToString();
                        // After a deletion no closing of this session is known any more.
                        // sCashBookNewId is cleared, and printing falls back to the journal until
                        // the next closing.
                        this.sCashBookNewId = "";
                        if (this.mclsCashBook.Read(this.sCashBookOldId, enuExHandling.ignore))
                        {
                            this.psCashBookSaldo = this.mclsCashBook.ParamString;
                        }
                        else
                        {
                            this.psCashBookSaldo = new ParamString("");
                        }
                        DisplayCashBookSaldo();
                        this.FillGridRecords(null);
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.ignore);
            }
        }

        /// <summary>
        /// Builds every grid column in code, first clearing any columns from a previous call. It
        /// adds visible and hidden columns, two picture check columns, and group footer sums for
        /// four amount columns. If the ini asks for it, a saved user layout is applied afterwards
        /// and can override what is set here.
        /// </summary>
        private void SetupGrid()
		{
			try
			{
				this.gridBand1.Columns.Clear();
				this.GridView1.Columns.Clear();

                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdAuto", "ID", "GridColumnID", false, 20, false, false));

                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdCashBook", "Kassa ID", false, 20, false, false));

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colX = AppRoutines.GetDefaultColumn("DateOfVoucher", "Datum", true, 50, false);
                colX.DisplayFormat.FormatString = "dd.MM.yyyy";
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("DocTextAccountancy", "Belegtext", true, 80, true));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdCompany", "Mandant", true, 20, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdDoc", "Belegnummer", true, 50, false));
                
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdClerk", "Benutzer ID", false, 50, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Employee", "Benutzer", false, 50, true));

                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("TypeOfBooking", "Zahlungsart ID", false, 20, true));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("TypeOfBookingText", "Zahlungsart", false, 50, true));
                
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdAdress", "Adresse", true, 40, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 90, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 90, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Zip", "PLZ", "GridColumnZIP", true, 40, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("City", "Ort", true, 60, false));

                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdAccountVAT1", "Konto", false, 40, true));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("AccountVAT1", "Bezeichnung Konto", false, 40, true));

                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdAccountVAT2", "Gegenkonto", false, 40, true));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("AccountVAT2", "Bezeichnung Gegenkonto", false, 40, true));

                colX = AppRoutines.GetDefaultColumn("NetAmount", "Nettobetrag", true, 60, false);
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                colX.DisplayFormat.FormatString = "c2";
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);

                // VATDisplay arrives from the query already divided by 100, so a rate of 20 is 0.2
                // here, and the p format shows it as a percentage.
                colX = AppRoutines.GetDefaultColumn("VATDisplay", "Mwst-%", true, 40, false);
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                colX.DisplayFormat.FormatString = "p";
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);

                colX = AppRoutines.GetDefaultColumn("GrossAmount", "Bruttobetrag", true, 60, false);
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                colX.DisplayFormat.FormatString = "c2";
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);

                colX = AppRoutines.GetDefaultColumn("VatAmount", "Mehrwertsteuerbetrag", true, 60, false);
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                colX.DisplayFormat.FormatString = "c2";
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);

                colX = AppRoutines.GetDefaultColumn("DateOfPayment", "Bezahlt am", true, 60, false);
                colX.DisplayFormat.FormatString = "dd.MM.yyyy";
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);

                colX = AppRoutines.GetDefaultColumn("DateForPayment", "fällig am", false, 60, false);
                colX.DisplayFormat.FormatString = "dd.MM.yyyy";
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);

                colX = AppRoutines.GetDefaultColumn("DiscountDate", "Skontofrist", false, 60, false);
                colX.DisplayFormat.FormatString = "dd.MM.yyyy";
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("LedgerSheet", "Auszug", false, 60, false));

                colX = AppRoutines.GetDefaultColumn("AmountOfPayment", "Zahlungsbetrag", true, 60, false);
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                colX.DisplayFormat.FormatString = "c2";
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);

                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Remark", "Bemerkung", false, 60, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdRepresentative", "ID Vertreter", false, 40, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Representative", "Vertreter", false, 60, true));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Subject", "Betreff", false, 60, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Ordertext", "Bestelltext", false, 60, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("PaymentRemark", "Bemerkung Zahlung", false, 60, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("NoOfOverdueNotices", "Mahnstufe", false, 40, true));
                colX = AppRoutines.GetDefaultColumn("DateOfOverdueNotice1", "Datum 1. Mahnung", false, 60, false);
                colX.DisplayFormat.FormatString = "dd.MM.yyyy";
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);
                colX = AppRoutines.GetDefaultColumn("DateOfOverdueNotice2", "Datum 2. Mahnung", false, 60, false);
                colX.DisplayFormat.FormatString = "dd.MM.yyyy";
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);
                colX = AppRoutines.GetDefaultColumn("DateOfOverdueNotice3", "Datum 3. Mahnung", false, 60, false);
                colX.DisplayFormat.FormatString = "dd.MM.yyyy";
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);
                colX = AppRoutines.GetDefaultColumn("DeductionRetention", "Betrag Rücklass", false, 60, false);
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                colX.DisplayFormat.FormatString = "c2";
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);

                colX = AppRoutines.GetDefaultColumn("DeductionGeneral", "Betrag Abzug Allgemein", false, 60, false);
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                colX.DisplayFormat.FormatString = "c2";
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);

                colX = AppRoutines.GetDefaultColumn("DeductionDiscount", "Betrag Skonto", false, 60, false);
                colX.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                colX.DisplayFormat.FormatString = "c2";
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, colX);

                // AttachmentCount is 0 or 1 from the query, and the check edit maps these two
                // values to two pictures. The column sits in band row 1, is as wide as one small
                // image plus 2 pixels, and is added directly rather than through AddGridColumn.
                colX = AppRoutines.GetDefaultColumn("AttachmentCount", "Anhänge", false, 60, false);
                colX.RowIndex = 1;
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repKTR = (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)this.grdRecords.RepositoryItems.Add("CheckEdit");
                repKTR.Name = "rep_AttachmentCount";
                repKTR.ValueUnchecked = 0;
                repKTR.ValueChecked = 1;
                repKTR.PictureChecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 118);
                repKTR.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 93);
                repKTR.AllowGrayed = false;
                repKTR.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                colX.ColumnEdit = repKTR;
                colX.Width = this.mclsAppSettings.ImageList16.ImageSize.Width + 2;
                this.gridBand1.Columns.Add(colX);
                this.GridView1.Columns.Add(colX);

                // The exported column takes its checked and unchecked values from
                // ExtendMySQlCheckEdit. On MySQL these are unsigned 64-bit numbers; on other
                // databases the editor keeps its own values.
                colX = AppRoutines.GetDefaultColumn("ExportedToAccounting", "Exportiert", true, 60, false);
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1 = (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)this.grdRecords.RepositoryItems.Add("CheckEdit");
                repositoryItemCheckEdit1.Name = "rep_ExportedToAccounting";
                this.ExtendMySQlCheckEdit(repositoryItemCheckEdit1);
                repositoryItemCheckEdit1.PictureChecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 25);
                repositoryItemCheckEdit1.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 93);
                repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                repositoryItemCheckEdit1.AllowGrayed = false;
                colX.ColumnEdit = repositoryItemCheckEdit1;
                colX.Width = this.mclsAppSettings.ImageList16.ImageSize.Width + 2;
                this.gridBand1.Columns.Add(colX);
                this.GridView1.Columns.Add(colX);

                // Each group row footer sums its column, shown as "Summe:" followed by the
                // currency value. Four such sums are set up: payment, net, gross and VAT amounts.
                DevExpress.XtraGrid.GridGroupSummaryItem itemAmountOfPayment = new GridGroupSummaryItem();
                itemAmountOfPayment.FieldName = "AmountOfPayment";
                itemAmountOfPayment.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                itemAmountOfPayment.DisplayFormat = "Summe: {0:c2}";
                itemAmountOfPayment.ShowInGroupColumnFooter = this.GridView1.Columns["AmountOfPayment"];
                this.GridView1.GroupSummary.Add(itemAmountOfPayment);

                DevExpress.XtraGrid.GridGroupSummaryItem itemNetAmount = new GridGroupSummaryItem();
                itemNetAmount.FieldName = "NetAmount";
                itemNetAmount.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                itemNetAmount.DisplayFormat = "Summe: {0:c2}";
                itemNetAmount.ShowInGroupColumnFooter = this.GridView1.Columns["NetAmount"];
                this.GridView1.GroupSummary.Add(itemNetAmount);

                DevExpress.XtraGrid.GridGroupSummaryItem itemGrossAmount = new GridGroupSummaryItem();
                itemGrossAmount.FieldName = "GrossAmount";
                itemGrossAmount.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                itemGrossAmount.DisplayFormat = "Summe: {0:c2}";
                itemGrossAmount.ShowInGroupColumnFooter = this.GridView1.Columns["GrossAmount"];
                this.GridView1.GroupSummary.Add(itemGrossAmount);

                DevExpress.XtraGrid.GridGroupSummaryItem itemVatAmount = new GridGroupSummaryItem();
                itemVatAmount.FieldName = "VatAmount";
                itemVatAmount.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                itemVatAmount.DisplayFormat = "Summe: {0:c2}";
                itemVatAmount.ShowInGroupColumnFooter = this.GridView1.Columns["VatAmount"];
                this.GridView1.GroupSummary.Add(itemVatAmount);

                this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[] { this.gridBand1 });

                // The layout file is AppPath\Layout\<grid name>_<form name>_<UserId>.xml; in cash
                // book mode "CashBook" is inserted before the last underscore. That cash book name
                // is the one the cash book save, restore and delete handlers use.
                if (this.mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    string strAdmin = AppSettings.AppPath + "\\Layout\\" + this.grdRecords.Name + "_" + this.grdRecords.FindForm().Name.ToString() + "_" + this.mclsAppSettings.UserId + ".xml";
                    if (this.mbIsCashBook)
                    {
                        strAdmin = AppSettings.AppPath + "\\Layout\\" + this.grdRecords.Name + "_" + this.grdRecords.FindForm().Name.ToString() + "CashBook_" + this.mclsAppSettings.UserId + ".xml";
                    }
                    AppRoutines.ReloadGridLayout(this.grdRecords, this.mclsAppSettings.UserId, strAdmin);
                }
            }
			catch(System.Exception ex) 
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// On MySQL the check edit compares cells with 1 and 0 as unsigned 64-bit values. On any
        /// other database this method changes nothing.
        /// </summary>
        private void ExtendMySQlCheckEdit(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit)
        {
            if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
            {
                edit.ValueChecked = (UInt64)1;
                edit.ValueUnchecked = (UInt64)0;
            }
        }

        /// <summary>
        /// Returns one SELECT, in the dialect of the configured database, either for vouchers whose
        /// IdDoc is numeric or for the others. The numeric half looks up representative, order text
        /// and subject in tblDocs by converting IdDoc to a number; the other half puts constants in
        /// their place. With bUseFormData the form's WHERE clause is used, otherwise only the
        /// numeric test, and callers append further conditions with AND. On an exception the error
        /// is shown and an empty string is returned.
        /// </summary>
        private string GetSQL(bool bNumericDocs, bool bUseFormData)
        {
            try
            {
                string strSQLX = "";
                string strWhereX = "";
                string DocTextAccountancyX = "T.DocTextAccountancy";

                string strEmployee = "";
                string strIdDocs = "";
                string strAttachmentCount = "";
                string strTypeOfBookingText = "";
                string strDiscountDate = "";

                // In cash book mode the doc text does not come from tblDocs_Types. Types 30 and 45
                // become Kassaeingang, and every other type becomes Kassaausgang. Access needs IIF
                // where the other databases use CASE.
                if (this.mbIsCashBook)
                {
                    if (this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access)
                    {
                        DocTextAccountancyX = "IIF(V.IdDocType=30 OR V.IdDocType=45,'Kassaeingang','Kassaausgang') AS DocTextAccountancy";
                    }
                    else
                    {
                        DocTextAccountancyX = "CASE WHEN V.IdDocType=30 OR V.IdDocType=45 THEN 'Kassaeingang' ELSE 'Kassaausgang' END AS DocTextAccountancy";
                    }
                }

                // Booking types 0, 1 and 2 get fixed texts; any other value becomes Sonstiges.
                if (this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access)
                {
                    strTypeOfBookingText = "IIF(V.TypeOfBooking=0,'Bar',IIF(V.TypeOfBooking=1,'Bankomat',IIF(V.TypeOfBooking=2,'Kreditkarte','Sonstiges'))) AS TypeOfBookingText";
                }
                else
                {
                    strTypeOfBookingText = "CASE V.TypeOfBooking WHEN 0 THEN 'Bar' WHEN 1 THEN 'Bankomat' WHEN 2 THEN 'Kreditkarte' ELSE 'Sonstiges' END AS TypeOfBookingText";
                }

                // Dialect-specific parts: the clerk's name as "Surname, Forename" with missing
                // parts handled by ISNULLCondition, the attachment key, the attachment flag and
                // the discount date.
                switch (this.mclsAppSettings.mDatabaseType)
                {
                    case DataHandler.SupportedDatabases.Access:
                        strEmployee = "(SELECT " + SQLSearchHelper.ISNULLCondition("Surname", false, this.mclsAppSettings.mDatabaseType) + " + ', ' + " + SQLSearchHelper.ISNULLCondition("Forename", false, this.mclsAppSettings.mDatabaseType) + " From tblEmployees AS E WHERE V.IdClerk=E.ID) AS Employee";
                        // The attachment key joins IdDoc, IdDocType and IdCompany with vertical
                        // bars, for example 1001|30|1. It is compared with SourceId of
                        // tblFileAttachments rows whose SourceField names those three columns.
                        strIdDocs = "CStr(V.IdDoc) + '|' + CStr(V.IdDocType) + '|' + CStr(V.IdCompany)";
                        // AttachmentCount is only a flag: 0 when no attachment matches, and 1 for
                        // one or more.
                        strAttachmentCount = "IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblVouchers' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=" + strIdDocs + ")=0,0,1) AS AttachmentCount";
                        // DiscountDate is the voucher date plus PaymentDiscountDays days; a
                        // voucher with PaymentDiscountDays 14 gets a date 14 days later.
                        strDiscountDate = "DATEADD('d', V.PaymentDiscountDays, DateOfVoucher) AS DiscountDate"; 
                        break;
                    case DataHandler.SupportedDatabases.MySql:
                        strEmployee = "(SELECT CONCAT(" + SQLSearchHelper.ISNULLCondition("Surname", false, this.mclsAppSettings.mDatabaseType) + ",', '," + SQLSearchHelper.ISNULLCondition("Forename", false, this.mclsAppSettings.mDatabaseType) + ") From tblEmployees AS E WHERE V.IdClerk=E.ID) AS Employee";
                        strIdDocs = "CONCAT(CAST(V.IdDoc AS char), '|', CAST(V.IdDocType AS char), '|',CAST(V.IdCompany AS char))";
                        // MySQL casts the flag to a signed integer, so the 0 or 1 reaches the grid
                        // as a number.
                        strAttachmentCount = "CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblVouchers' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=" + strIdDocs + ")=0 THEN 0 ELSE 1 END AS signed integer) AS AttachmentCount";
                        // MySQL first casts DateOfVoucher to a date, so its discount date has no
                        // time part.
                        strDiscountDate = "DATE_ADD(CAST(DateOfVoucher AS date), INTERVAL V.PaymentDiscountDays DAY) AS DiscountDate"; 
                        break;
                    default:
                        strEmployee = "(SELECT " + SQLSearchHelper.ISNULLCondition("Surname", false, this.mclsAppSettings.mDatabaseType) + " + ', ' + " + SQLSearchHelper.ISNULLCondition("Forename", false, this.mclsAppSettings.mDatabaseType) + " From tblEmployees AS E WHERE V.IdClerk=E.ID) AS Employee";
                        strIdDocs = "CONVERT(varchar,V.IdDoc) + '|' + CONVERT(varchar,V.IdDocType) + '|' + CONVERT(varchar,V.IdCompany)";
                        strAttachmentCount = "CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblVouchers' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=" + strIdDocs + ")=0 THEN 0 ELSE 1 END AS AttachmentCount";
                        strDiscountDate = "DATEADD(d, V.PaymentDiscountDays, DateOfVoucher) AS DiscountDate";
                        break;
                }

                // Numeric documents are matched in tblDocs on company, doc type and IdDoc. IdDoc
                // is converted with CLng on Access, with CONVERT(int) on SQL Server and MariaDB,
                // and with CAST as unsigned on every other database.
                if (bNumericDocs == true)
                {
                    switch (this.mclsAppSettings.mDatabaseType)
                    {
                        case DataHandler.SupportedDatabases.Access:
                            // Dividing by the decimal literal 100.00 keeps the fraction, so a VAT1
                            // of 20 gives 0.2 rather than 0.
                            strSQLX = "SELECT V.*,V.VAT1 / 100.00 AS VATDisplay,A.CompanyName1,A.CompanyName2,A.Zip,A.City,A.Street,A.IdCountry,(SELECT Country FROM tblCountries AS C WHERE C.Nr=A.IdCountry) AS Country," + DocTextAccountancyX + ",V.GrossAmount - V.NetAmount AS VatAmount,";
                            strSQLX += "(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT1=tblAccounts.ID) AS AccountVAT1,(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT2=tblAccounts.ID) AS AccountVAT2," + strTypeOfBookingText + "," + strEmployee + "," + strAttachmentCount + "," + strDiscountDate + ",";
                            strSQLX += "(Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CLng(V.IdDoc)) AS  IdRepresentative,(Select Ordertext FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CLng(V.IdDoc)) AS  Ordertext,(Select Subject FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CLng(V.IdDoc)) AS  Subject,";
                            strSQLX += "(SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='REPRES' AND tblConstants.Nr=(Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CLng(V.IdDoc))) AS Representative";
                            strSQLX += " FROM ((tblVouchers AS V LEFT JOIN tblAdress AS A ON V.IdAdress=A.ID) LEFT JOIN tblDocs_Types AS T ON V.IdDocType=T.ID) ";
                            break;
                        case DataHandler.SupportedDatabases.SqlServer:
                        case DataHandler.SupportedDatabases.MariaDB:
                            strSQLX = "SELECT V.*,V.VAT1 / 100.00 AS VATDisplay,A.CompanyName1,A.CompanyName2,A.Zip,A.City,A.Street,A.IdCountry,(SELECT Country FROM tblCountries AS C WHERE C.Nr=A.IdCountry) AS Country," + DocTextAccountancyX + ",V.GrossAmount - V.NetAmount AS VatAmount,";
                            strSQLX += "(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT1=tblAccounts.ID) AS AccountVAT1,(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT2=tblAccounts.ID) AS AccountVAT2," + strTypeOfBookingText + "," + strEmployee + "," + strAttachmentCount + "," + strDiscountDate + ",";
                            strSQLX += "(Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CONVERT(int, V.IdDoc)) AS  IdRepresentative,(Select Ordertext FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CONVERT(int, V.IdDoc)) AS  Ordertext,(Select Subject FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CONVERT(int, V.IdDoc)) AS  Subject,";
                            strSQLX += "(SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='REPRES' AND tblConstants.Nr=(Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CONVERT(int, V.IdDoc))) AS Representative";
                            strSQLX += " FROM ((tblVouchers AS V LEFT JOIN tblAdress AS A ON V.IdAdress=A.ID) LEFT JOIN tblDocs_Types AS T ON V.IdDocType=T.ID) ";
                            break;
                        default:
                            strSQLX = "SELECT V.*,V.VAT1 / 100.00 AS VATDisplay,A.CompanyName1,A.CompanyName2,A.Zip,A.City,A.Street,A.IdCountry,(SELECT Country FROM tblCountries AS C WHERE C.Nr=A.IdCountry) AS Country," + DocTextAccountancyX + ",V.GrossAmount - V.NetAmount AS VatAmount,";
                            strSQLX += "(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT1=tblAccounts.ID) AS AccountVAT1,(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT2=tblAccounts.ID) AS AccountVAT2," + strTypeOfBookingText + "," + strEmployee + "," + strAttachmentCount + "," + strDiscountDate + ",";
                            strSQLX += "(Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CAST(V.IdDoc as unsigned)) AS  IdRepresentative,(Select Ordertext FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CAST(V.IdDoc as unsigned)) AS  Ordertext,(Select Subject FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CAST(V.IdDoc as unsigned)) AS  Subject,";
                            strSQLX += "(SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='REPRES' AND tblConstants.Nr=(Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CAST(V.IdDoc as unsigned))) AS Representative";
                            strSQLX += " FROM ((tblVouchers AS V LEFT JOIN tblAdress AS A ON V.IdAdress=A.ID) LEFT JOIN tblDocs_Types AS T ON V.IdDocType=T.ID) ";
                            break; 
                    }
                }
                else
                {
                    // Non-numeric documents get no tblDocs lookup: representative id 0 and empty
                    // texts fill those columns.
                    strSQLX = "SELECT V.*,V.VAT1 / 100.00 AS VATDisplay,A.CompanyName1,A.CompanyName2,A.Zip,A.City,A.Street,A.IdCountry,(SELECT Country FROM tblCountries AS C WHERE C.Nr=A.IdCountry) AS Country," + DocTextAccountancyX + ",V.GrossAmount - V.NetAmount AS VatAmount,";
                    strSQLX += "(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT1=tblAccounts.ID) AS AccountVAT1,(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT2=tblAccounts.ID) AS AccountVAT2," + strTypeOfBookingText + "," + strEmployee + "," + strAttachmentCount + "," + strDiscountDate + ",";
                    strSQLX += "0 AS IdRepresentative,'' AS Representative, '' AS Ordertext, '' AS Subject";
                    strSQLX += " FROM ((tblVouchers AS V LEFT JOIN tblAdress AS A ON V.IdAdress=A.ID) LEFT JOIN tblDocs_Types AS T ON V.IdDocType=T.ID) ";
                }

                // The form's clause already starts with WHERE, so the numeric test is appended
                // with AND. Without form data, the numeric test opens its own WHERE.
                if (bUseFormData == true)
                {
                    strWhereX = this.SQLWhere;
                }
                // Access compares IsNumeric with True or False, and SQL Server and MariaDB compare
                // it with 1 or 0. Every other database, MySQL included, matches IdDoc against
                // ^[0-9]+$, so 1001 counts as numeric and A-17 does not.
                switch (this.mclsAppSettings.mDatabaseType)
                {
                    case DataHandler.SupportedDatabases.Access:
                        if (bNumericDocs == true)
                        {
                            if (bUseFormData == true)
                            {
                                strWhereX += " AND IsNumeric(V.IdDoc) = True ";
                            }
                            else
                            {
                                strWhereX = " WHERE IsNumeric(V.IdDoc) = True ";
                            }
                        }
                        else
                        {
                            if (bUseFormData == true)
                            {
                                strWhereX += " AND IsNumeric(V.IdDoc) = False ";
                            }
                            else
                            {
                                strWhereX = " WHERE IsNumeric(V.IdDoc) = False ";
                            }
                        }
                        break;
                    case DataHandler.SupportedDatabases.SqlServer:
                    case DataHandler.SupportedDatabases.MariaDB:
                        if (bNumericDocs == true)
                        {
                            if (bUseFormData == true)
                            {
                                strWhereX += " AND IsNumeric(V.IdDoc) = 1 ";
                            }
                            else
                            {
                                strWhereX = " WHERE IsNumeric(V.IdDoc) = 1 ";
                            }
                        }
                        else
                        {
                            if (bUseFormData == true)
                            {
                                strWhereX += " AND IsNumeric(V.IdDoc) = 0 ";
                            }
                            else
                            {
                                strWhereX = " WHERE IsNumeric(V.IdDoc) = 0 ";
                            }
                        }
                        break;
                    default:
                        if (bNumericDocs == true)
                        {
                            if (bUseFormData == true)
                            {
                                strWhereX += " AND V.IdDoc REGEXP('(^[0-9]+$)')";
                            }
                            else
                            {
                                strWhereX = " WHERE V.IdDoc REGEXP('(^[0-9]+$)') ";
                            } 
                        }
                        else
                        {
                            if (bUseFormData == true)
                            {
                                strWhereX += " AND V.IdDoc NOT REGEXP('(^[0-9]+$)')";
                            }
                            else
                            {
                                strWhereX = " WHERE V.IdDoc NOT REGEXP('(^[0-9]+$)') ";
                            } 
                        }
                        break;
                }
                // After this step the query always has a WHERE clause, so every later condition,
                // here and in the callers, starts with AND.
                strSQLX += strWhereX;

                // With Dunning_SeperatePerCompany set, the company test is added here as well,
                // even when the form's clause already contains it.
                if (this.mclsAppSettings.IniValues.Dunning_SeperatePerCompany)
                {
                    strSQLX += " AND V.IdCompany=" + this.mclsAppSettings.IdCompany.ToString();
                }

                return strSQLX;
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
                return "";
            }
        }

        /// <summary>
        /// Reloads the grid from the database with the form's filters and tries to focus the row
        /// whose id is selectId. Callers pass null or an empty string when no row is to be
        /// reselected. A wait form stays open for the whole load and is closed in finally, even on
        /// failure.
        /// </summary>
        private void FillGridRecords(object selectId)
		{
			ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "OP Verwaltung", "Lade Buchungen ...", this.Handle);
            try
			{
				//Daten holen
				this.mdtblRecords.Clear();

                string strSql = "";

                // Numeric and non-numeric IdDoc rows come from two queries joined with UNION ALL.
                // The ORDER BY applies to the combined result: oldest voucher first, with IdAuto
                // breaking ties.
                strSql = this.GetSQL(true, true) + " UNION ALL " + this.GetSQL(false, true);

                strSql += " ORDER BY DateOfVoucher ASC, IdAuto ASC";
                System.Data.IDataAdapter adatX = ZallaFen.DBConnection.SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSql);
                System.Data.DataSet dtsX = new System.Data.DataSet();
                adatX.Fill(dtsX);
                // If the first Fill produced no table, the table is filled once more. Tables[0]
                // below throws if there is still none, and the catch reports it.
                if (dtsX.Tables.Count == 0)
                {
                    adatX.Fill(dtsX);
                }
                // The grid gets a copy, so the data set can be disposed of right after.
                this.mdtblRecords = dtsX.Tables[0].Copy();
                dtsX.Dispose();

                if (this.mclsAppSettings.ConnectionType == ZallaFen.DBConnection.SDDBConnection.DBConnectionType.MySqlConnection)
                {
                    // On MySQL connections the table passes through Transform_MySqlTable before
                    // binding.
                    this.mdtblRecords = ZallaFen.SDTableHelper.Transform_MySqlTable(this.mdtblRecords);
                }

                // The grid is hidden while its data source changes and shown again afterwards.
                this.grdRecords.Visible = false;
                this.grdRecords.DataSource = this.mdtblRecords;
                this.grdRecords.Visible = true;
                AppRoutines.CheckAttachmentDBType(grdRecords);

                // SearchRow looks for selectId in column index 0, and SelectRow focuses the row it
                // finds.
                ZallaFen.SDGridHelper.SelectRow(this.grdRecords, SDGridHelper.SearchRow(this.grdRecords, 0, selectId));
                this.grdRecords.Focus();
                // Updates the balance in the title bar after every fill.
                DisplayCashBookSaldo();
			}
			catch (System.Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
			finally
			{
				ZallaFen.WaitForm.CloseForm();
			}
		}

        /// <summary>
        /// Returns the cash bookings paid between two closings. The DateOfPayment range runs from
        /// the older closing's DateOfCashBook to the newer one's, both ends included, and only rows
        /// with a cash account qualify. Both halves of the UNION ALL get the same conditions,
        /// because each has its own WHERE. Failures are rethrown through the handler to
        /// PrintDetails, and mclsCashBook is left on the newer closing.
        /// </summary>
        private System.Data.DataTable GetRecordsCashBook(string sOldIdAuto, string sIdNewIdAuto)
		{
            try
            {
                this.mclsCashBook.Read(sOldIdAuto, enuExHandling.rethrow);
                string sCashBookStartDate = ZallaFen.DataHandler.CSqlDateTime(this.mclsCashBook.DateOfCashBook, this.mclsAppSettings.DatabaseType);
                this.mclsCashBook.Read(sIdNewIdAuto, enuExHandling.rethrow);
                string sCashBookEndDate = ZallaFen.DataHandler.CSqlDateTime(this.mclsCashBook.DateOfCashBook, this.mclsAppSettings.DatabaseType);

                // GetSQL without form data ends with a WHERE that holds only the numeric test, so
                // company, range and cash account conditions follow with AND. The form's dates and
                // filter play no part here.
                string strSql = GetSQL(true, false) + " AND V.IdCompany=" + this.mclsAppSettings.IdCompany.ToString() + " AND (DateOfPayment BETWEEN " + sCashBookStartDate + " AND " + sCashBookEndDate + ") AND DateOfPayment IS NOT NULL";
                strSql += " AND (IdAccountVAT1 IN (SELECT ID FROM tblAccounts WHERE IsCashAccount=" + ZallaFen.DataHandler.CSqlBool(true, this.mclsAppSettings.mDatabaseType) + ") OR IdAccountVAT2 IN (SELECT ID FROM tblAccounts WHERE IsCashAccount=" + ZallaFen.DataHandler.CSqlBool(true, this.mclsAppSettings.mDatabaseType) + "))";
                // With CashBook_Print_UseOnlyCashBookings set, only booking type 0 is printed.
                if (this.mclsAppSettings.IniValues.CashBook_Print_UseOnlyCashBookings)
                {
                    strSql += " AND V.TypeOfBooking = 0";
                } 
                strSql += " UNION ALL " + GetSQL(false, false) + " AND V.IdCompany=" + this.mclsAppSettings.IdCompany.ToString() + " AND (DateOfPayment BETWEEN " + sCashBookStartDate + " AND " + sCashBookEndDate + ") AND DateOfPayment IS NOT NULL";
                strSql += " AND (IdAccountVAT1 IN (SELECT ID FROM tblAccounts WHERE IsCashAccount=" + ZallaFen.DataHandler.CSqlBool(true, this.mclsAppSettings.mDatabaseType) + ") OR IdAccountVAT2 IN (SELECT ID FROM tblAccounts WHERE IsCashAccount=" + ZallaFen.DataHandler.CSqlBool(true, this.mclsAppSettings.mDatabaseType) + "))";
                if (this.mclsAppSettings.IniValues.CashBook_Print_UseOnlyCashBookings)
                {
                    strSql += " AND V.TypeOfBooking = 0";
                }

                // Alternate sorting orders by IdDoc first and then by voucher date; otherwise the
                // order matches the grid's.
                if (this.mclsAppSettings.IniValues.CashBook_UseAlternateSorting)
                {
                    strSql += " ORDER BY IdDoc ASC, DateOfVoucher ASC";
                }
                else
                {
                    strSql += " ORDER BY DateOfVoucher ASC, IdAuto ASC";
                }

                System.Data.IDataAdapter adatX = ZallaFen.DBConnection.SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSql);
                System.Data.DataSet dtsX = new System.Data.DataSet();
                adatX.Fill(dtsX);
                System.Data.DataTable dtblX = dtsX.Tables[0].Copy();
                dtsX.Dispose();
                return dtblX;
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.rethrow);
                return null;
            }
        }

		/// <summary>
		/// Starts a new voucher and opens it in the edit dialog. In cash book mode the first cash
		/// account from GetCashAccountsTable goes into both account fields, and without any cash
		/// account nothing is created. Outside cash book mode the doc type is
		/// Dunning_DefaultDocType when that is above 0, or 30 otherwise, and both account fields
		/// stay empty.
		/// </summary>
		private void RecordAdd()
		{ 
			try
			{
                string strAccountId = "";
                if (this.mbIsCashBook)
                {
                    System.Data.DataTable dtblAccounts = this.mclsVouchers.Accounts.GetCashAccountsTable();
                    if (dtblAccounts.Rows.Count == 0)
                    {
                        this.mclsAppSettings.DisplayMessage("Bitte legen Sie zuerst Kassakonten an !");
                        return;
                    }
                    strAccountId = dtblAccounts.Rows[0]["ID"].ToString();
                }
				mclsVouchers.Add();

				mclsVouchers.IdCompany = mclsAppSettings.IdCompany;
                if (!this.mbIsCashBook)
                {
                    if (this.mclsAppSettings.IniValues.Dunning_DefaultDocType > 0)
                    {
                        mclsVouchers.IdDocType = this.mclsAppSettings.IniValues.Dunning_DefaultDocType;
                    }
                    else
                    {
                        mclsVouchers.IdDocType = 30;
                    }
                }
				// The voucher date is set from today's short date string, so a new voucher starts
				// without a time part.
				mclsVouchers.DateOfVoucher = System.DateTime.Now.ToShortDateString();
				mclsVouchers.FieldValSet("ReferToIdCompany", mclsVouchers.IdCompany);
				mclsVouchers.IdAccountVAT1 = strAccountId;
				mclsVouchers.IdAccountVAT2 = strAccountId;

                if (this.mbIsCashBook)
                {
                    // Cash book bookings get the next cash book number and are paid now when
                    // they are created, so a booking made after today's closing counts after it.
                    mclsVouchers.IdCashBook = this.mclsVouchers.NextIdCashBook(this.mclsVouchers.IdCompany.ToString());
                    mclsVouchers.DateOfPayment = System.DateTime.Now;
                }
				RecordDisplay();
			}
			catch(System.Exception ex) 
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Shows the current mclsVouchers record in the edit dialog, and refills the grid if the
		/// dialog saved it. When IdAuto is 0, as for a record just added, the table's MaxId is
		/// taken as its id: if the saved voucher got 57 as the highest id, the grid refills with
		/// row 57 focused.
		/// </summary>
		private void RecordDisplay()
		{
			try
			{
				frmVouchersDatas frmX = new frmVouchersDatas(this.mclsAppSettings, this.mclsVouchers);
                frmX.bIsCashBook = this.mbIsCashBook;
                if (this.mbIsCashBook)
                {
                    // The dialog receives the cash balance as it stands before this booking.
                    frmX.dblCurrentCashBookSaldo = this.CashBookCurrentSaldo;
                }
                frmX.ShowDialog();
				bool blChanged = frmX.mbRecordUpdated;
				frmX.Dispose();
				if(blChanged == true)
				{
					int lngIdAuto;
					if(DataHandler.CInt(mclsVouchers.IdAuto) == 0)
					{
						lngIdAuto = ((TableHandlerDb)this.mclsVouchers).MaxId;
					}
					else
					{
						lngIdAuto = DataHandler.CInt(mclsVouchers.IdAuto);
					}
					this.FillGridRecords(lngIdAuto);
				}
			}
			catch(System.Exception ex) 
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Edits the focused row through the overload below. With no focused row, the empty id
		/// makes it do nothing.
		/// </summary>
		private void RecordEdit()
		{
			try
			{
				string strIsNew = this.SelectedId;
                this.RecordEdit(strIsNew);
            }
			catch(System.Exception ex) 
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// Reads the voucher by id and opens it for editing. In cash book mode, a booking paid
        /// before the start of the current period is locked: with the last closing at 18:00, a
        /// booking paid at 17:59 only gets a message, while one paid at 18:01 opens.
        /// </summary>
        private void RecordEdit(string sIdAuto)
        {
            try
            {
                string strIsNew = this.SelectedId;
                if (!string.IsNullOrEmpty(sIdAuto))
                {
                    this.mclsVouchers.Read(sIdAuto, enuExHandling.rethrow);
                    if (this.mbIsCashBook)
                    {
                        if (DataHandler.CDate(this.mclsVouchers.DateOfPayment) < this.CashBookStartDate)
                        {
                            this.mclsAppSettings.DisplayMessage("Keine Änderung mehr möglich, da Abschluß bereits erfasst!");
                            return;
                        }
                    }
                    this.mclsVouchers.Edit();
                    RecordDisplay();
                }
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// After a Yes in the confirmation dialog, flips ExportedToAccounting of the focused
        /// voucher, writes it and refills the grid on the same row. The casts reach the
        /// TableHandler and TableHandlerDb members of the voucher object.
        /// </summary>
        private void RecordExported()
        {
            try
            {
                string strId = this.SelectedId;
                if (strId != "")
                {
                    this.mclsVouchers.Read(strId, enuExHandling.rethrow);
                    bool blIsExported = DataHandler.CBoolean(((TableHandler)this.mclsVouchers).FieldValGet("ExportedToAccounting"));
                    if (this.mclsAppSettings.DisplayDialog( "Wollen Sie den Exportiert Status der Buchung ändern ?" ) == DialogResult.Yes)
                    {
                        this.mclsVouchers.Edit();
                        ((TableHandler)this.mclsVouchers).FieldValSet("ExportedToAccounting", !blIsExported);
                        ((TableHandlerDb)this.mclsVouchers).Update();

                        FillGridRecords(ZallaFen.DataHandler.CInt(strId));
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        /// <summary>
        /// Copies the focused voucher. The loaded record is duplicated, its remark gets KOPIE on
        /// its own first line, and the copy is saved. The edit dialog then opens on MaxId, the
        /// highest id in the table, which is taken to be the copy.
        /// </summary>
        private void RecordCopy()
        {
            try
            {
                string strIsNew = this.SelectedId;
                if (strIsNew != "")
                {
                    this.mclsVouchers.Read(strIsNew, enuExHandling.rethrow);
                    this.mclsVouchers.Duplicate();
                    this.mclsVouchers.Remark = "KOPIE" + Environment.NewLine + this.mclsVouchers.Remark;
                    this.mclsVouchers.Update();
                    this.RecordEdit(((TableHandlerDb)this.mclsVouchers).MaxId.ToString());
                }
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

		/// <summary>
		/// Reads the focused voucher, deletes it with Delete(true), and refills the grid without a
		/// row to reselect.
		/// </summary>
		private void RecordDelete()
		{
			try
			{
				string strDel = this.SelectedId;
				if(strDel != "")
				{
					this.mclsVouchers.Read(strDel, enuExHandling.rethrow);
					((TableHandlerDb)mclsVouchers).Delete(true);
					this.FillGridRecords(null);
				}
			}
			catch(System.Exception ex) 
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// Decides what the print buttons produce. Outside cash book mode it is the journal of the
        /// grid. In cash book mode it is the cash book between sCashBookOldId and sCashBookNewId,
        /// but only once a closing was made in this session and an earlier closing exists;
        /// otherwise it is the journal again.
        /// </summary>
        private void PrintDetails(bool bPreview)
        {
            if (this.mbIsCashBook == false)
            {
                this.PrintDetails(bPreview, false, "", "");
                return;
            }
            if (!string.IsNullOrEmpty(this.sCashBookNewId) && this.sCashBookOldId != "0")
			{
                this.PrintDetails(bPreview, true, this.sCashBookOldId, this.sCashBookNewId);
                return;
			}
            this.PrintDetails(bPreview, false, "", "");
        }

		/// <summary>
		/// Fills a report template, then prints or previews it. With bCashBook the rows are the
		/// cash bookings between two closings and the cashbook template is used; otherwise the
		/// grid's rows go onto the journal template. Each row becomes one detail line with
		/// sign-corrected amounts, a running sum and a net/VAT split. Totals, deductions, sums per
		/// booking type and up to four VAT rate groups are collected for the footer fields.
		/// </summary>
		private void PrintDetails(bool bPreview, bool bCashBook, string strCashBookOldId, string strCashBookNewId)
		{
			frmReportsEditor frmPrintEditorX = null;
            FormWindowState frmWindowState = FormWindowState.Normal;
            DataTable dtblX = new DataTable();
			try
			{
				if(bCashBook == true)
				{
					// An empty new closing id means there is no closing to end the period, so only
					// a message is shown.
					if(string.IsNullOrEmpty(strCashBookNewId))
					{
                        this.mclsAppSettings.DisplayMessage("Noch kein Abschluß durchgeführt!");
						return;
					}
					else
                    {
                        dtblX = this.GetRecordsCashBook(strCashBookOldId, strCashBookNewId);
                    }
				}
				else
				{
                    // The journal takes its rows from FilterDataSource on the grid.
                    dtblX = ZallaFen.SDGridHelper.FilterDataSource(this.grdRecords);
				}
							
				if(bCashBook == true)
				{
                    // Cash book and journal each use their own template group, with the standard
                    // template named in the ini values.
                    frmPrintEditorX = new frmReportsEditor(this.mclsAppSettings, "cashbook", this.mclsAppSettings.IniValues.CashBookStandardTemplate);
                }
				else
				{
                    frmPrintEditorX = new frmReportsEditor(this.mclsAppSettings, "journal", this.mclsAppSettings.IniValues.DunningStandardTemplate);
                }
                if ((frmPrintEditorX == null) || (frmPrintEditorX.IsDisposed))
                {
                    return;
                }
                else
                {
                    frmWindowState = frmPrintEditorX.WindowState;
                }
                
                if(bCashBook == true)
				{
                    frmPrintEditorX.Text = "Kassabuch";
                }
				else
				{
                    frmPrintEditorX.Text = "Journal";
                }
                // As in PrintPayment, the editor stays hidden while the template is loaded and
                // filled.
                frmPrintEditorX.WindowState = FormWindowState.Minimized;
                frmPrintEditorX.Show();
                frmPrintEditorX.Visible = false;

                frmPrintEditorX.TemplateLoad();

                Cursor.Current = Cursors.WaitCursor;

                TXTextControl.ServerTextControl txserverX = frmPrintEditorX.SDTextControl.ServerControl;
                // The header gets its own copy of the report fields. It is null when the template
                // has no header.
                TXTextControl.HeaderFooter txHeaderX = txserverX.HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.Header);

                //aktuelles Datum / Erstellungsdatum Druckdatum holen
                DateTime dtmNow;
                dtmNow = new DateTime();
                dtmNow = System.DateTime.Now;
                
                int lngDetail = 0;
				float dblVatRate = 0;

                double dblStartSaldo = 0;
                double dblRunningSum = 0;
                double dblValueOfPayments = 0;
                double dblValueOfInvoices = 0;
                double dblCurrentNetValue = 0;

                /* summe Kassazahlungen*/
                double dblSumBarNetAmount = 0;
                double dblSumBarGrossAmount = 0;
                double dblSumBankomatNetAmount = 0;
                double dblSumBankomatGrossAmount = 0;
                double dblSumCreditCardNetAmount = 0;
                double dblSumCreditCardGrossAmount = 0;
                double dblSumOtherNetAmount = 0;
                double dblSumOtherGrossAmount = 0;

                double dblCurrentItemValue;
                double dblCurrentItemNetValue;
                double dblCurrentItemVatValue;
                double dblCurrentItemPayment;

				double deductionDiscount = 0;
				double deductionGeneral = 0;
				double deductionRetention = 0;

                ParamString psLines;
                ParamString psVat = new ParamString("");

				// When the template has a header, the fields are written twice. The first pass
				// runs with the header activated; the header is then deactivated and set to null,
				// and the second pass writes the same fields into the document body and ends the
				// loop. Without a header, or when Activate fails, one pass writes the body only.
				bool blInit = false;
				while (blInit == false)
				{
					if ((txHeaderX != null) && (txHeaderX.Activate() == false))
					{
						txHeaderX = null;
					}

					frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCreatDate, dtmNow);
					// Month names and years come from the form's date pickers, in cash book mode
					// too.
					frmPrintEditorX.SDTextControl.FieldTextSet(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepDatVonMonth, ZallaFen.DateTimeUtilities.Monthname(((DevExpress.XtraEditors.DateEdit)datBeginsDate).DateTime));
					frmPrintEditorX.SDTextControl.FieldTextSet(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepDatBisMonth, ZallaFen.DateTimeUtilities.Monthname(((DevExpress.XtraEditors.DateEdit)datEndsDate).DateTime));
					frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepDatVonYear, ((DevExpress.XtraEditors.DateEdit)datBeginsDate).DateTime.Year);
					frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepDatBisYear, ((DevExpress.XtraEditors.DateEdit)datEndsDate).DateTime.Year);
					// In cash book mode the older closing supplies the closing date and the start
					// balance, and the running sum starts from that balance. If the closing can't
					// be read, both stay 0.
					if ((bCashBook == true) && (this.mclsCashBook.Read(strCashBookOldId, enuExHandling.ignore) == true))
					{
						frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookDateOfClose, this.mclsCashBook.DateOfCashBook);
                        dblStartSaldo = ZallaFen.DataHandler.CDouble(this.mclsCashBook.ValueManual);
                        dblRunningSum = dblStartSaldo;
						frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepStartBestand, dblStartSaldo);
					}
					if (txHeaderX != null)
					{
						txHeaderX.Deactivate();
						txHeaderX = null;
					}
					else
					{
						blInit = true;
					}
				}
				
				//Werden alle Datensätze einzeln geholt wird's stark gebremst. Stattdessen wird das gesamte Dataview verwendet.
                int intRowCount = dtblX.Rows.Count;
                // A progress form appears only for more than five rows, and it is created on the
                // first row.
                ZallaFen.ProgressForm frmProgressX = null;
                foreach (System.Data.DataRow drw in dtblX.Rows)
                {
                    if ((lngDetail == 0) && (intRowCount > 5))
                    {
                        frmProgressX = new ZallaFen.ProgressForm("Drucke Daten...", "", intRowCount, 9f);
                        frmProgressX.Show();
                    }

                    // Each row's columns become parameters. DocText is filled from
                    // DocTextAccountancy, and the demo version hides the document number.
                    psLines = ZallaFen.ParamString.FromDataRow(drw);
                    psLines.SetValue("DocText", psLines.GetValue("DocTextAccountancy"));
                    if (this.mclsAppSettings.IsDemoversion)
                    {
                        psLines.SetValue("IdDoc", "DEMO");
                    }

                    // Doc types 35, 59 and 50 are printed with negated gross and payment amounts,
                    // and these negated values feed every sum below. For example, a gross of 50 on
                    // type 59 enters as -50.
                    dblCurrentItemValue = ZallaFen.DataHandler.CDouble(drw["GrossAmount"]);
                    dblCurrentItemPayment = ZallaFen.DataHandler.CDouble(drw["AmountOfPayment"]);
                    if ((System.Convert.ToInt32(drw["IdDocType"]) == 35) || (System.Convert.ToInt32(drw["IdDocType"]) == 59) || (System.Convert.ToInt32(drw["IdDocType"]) == 50))
                    {
                        dblCurrentItemValue = ZallaFen.DataHandler.NegateValue(dblCurrentItemValue);
                        dblCurrentItemPayment = ZallaFen.DataHandler.NegateValue(dblCurrentItemPayment);
                    }
                    psLines.SetValue("GrossAmount", dblCurrentItemValue);
                    psLines.SetValue("AmountOfPayment", dblCurrentItemPayment);

                    // The net part comes from CalcBasePrice with the row's VAT1 rate; the VAT part
                    // is the gross minus that net.
                    dblVatRate = ZallaFen.DataHandler.CFloat(drw["VAT1"]);
                    dblCurrentItemNetValue = ZallaFen.Routines.CalcBasePrice(dblCurrentItemValue, dblVatRate);
                    psLines.SetValue("NetAmount", dblCurrentItemNetValue);

                    dblCurrentItemVatValue = dblCurrentItemValue - dblCurrentItemNetValue;
                    psLines.SetValue("Vat1Amount", dblCurrentItemVatValue);

                    // Without CashBookPrinting_UseOnlyCashForSaldo, every row's gross value is
                    // added to the running sum. With it, only the payment amount of type 0 rows is
                    // added, in the switch below. For example, a start balance of 100 with a type
                    // 0 row of 30 and a type 1 row of 20, each paid in full, gives 150 in the
                    // first case and 130 in the second.
                    if (!mclsAppSettings.IniValues.CashBookPrinting_UseOnlyCashForSaldo)
                    {
                        dblRunningSum += dblCurrentItemValue;
                    }

					// Net and gross are summed per booking type for the cash book footer. Any
					// other booking type value is counted in none of these sums.
					switch (ZallaFen.DataHandler.CInt(drw["TypeOfBooking"]))
                    {
						case 0:	//Bar
                            dblSumBarNetAmount += dblCurrentItemNetValue;
                            dblSumBarGrossAmount += dblCurrentItemValue;
                            if (mclsAppSettings.IniValues.CashBookPrinting_UseOnlyCashForSaldo)
                            {
                                dblRunningSum += dblCurrentItemPayment;
                            }
							break;

						case 1:	//Bankomat
                            dblSumBankomatNetAmount += dblCurrentItemNetValue;
                            dblSumBankomatGrossAmount += dblCurrentItemValue;
                            break;

						case 2:	//Kreditkarte
                            dblSumCreditCardNetAmount += dblCurrentItemNetValue;
                            dblSumCreditCardGrossAmount += dblCurrentItemValue;
							break;

						case 3:	//Sonstiges
                            dblSumOtherNetAmount += dblCurrentItemNetValue;
                            dblSumOtherGrossAmount += dblCurrentItemValue;
							break;
					} 

                    psLines.SetValue("RunningSum", dblRunningSum);

                    // VAT rates are grouped into four slots, and a row goes to the first slot that
                    // is empty or already holds its rate. With rates 20, 10, 20, 13 and 0, the
                    // slots take 20, 10 and 13, the second 20 is added to slot one, and 0 goes to
                    // slot four. Any further new rate also lands in slot four, replacing its rate
                    // while the slot's sums keep adding up.
                    if (System.Convert.ToString(psVat.GetValue("VAT1")) == "" || ZallaFen.DataHandler.CFloat(psVat.GetValue("VAT1")) == dblVatRate)
                    {
                        psVat.SetValue("VAT1", dblVatRate);
                        psVat.SetValue("VATValue1", ZallaFen.DataHandler.CDouble(psVat.GetValue("VATValue1", 0)) + dblCurrentItemVatValue);
                        psVat.SetValue("VATNetValue1", ZallaFen.DataHandler.CDouble(psVat.GetValue("VATNetValue1", 0)) + dblCurrentItemNetValue);
                        psVat.SetValue("GrossValue1", ZallaFen.DataHandler.CDouble(psVat.GetValue("GrossValue1", 0)) + dblCurrentItemValue);
                    }
                    else if (System.Convert.ToString(psVat.GetValue("VAT2")) == "" || ZallaFen.DataHandler.CFloat(psVat.GetValue("VAT2")) == dblVatRate)
                    {
                        psVat.SetValue("VAT2", dblVatRate);
                        psVat.SetValue("VATValue2", ZallaFen.DataHandler.CDouble(psVat.GetValue("VATValue2", 0)) + dblCurrentItemVatValue);
                        psVat.SetValue("VATNetValue2", ZallaFen.DataHandler.CDouble(psVat.GetValue("VATNetValue2", 0)) + dblCurrentItemNetValue);
                        psVat.SetValue("GrossValue2", ZallaFen.DataHandler.CDouble(psVat.GetValue("GrossValue2", 0)) + dblCurrentItemValue);
                    }
                    else if (System.Convert.ToString(psVat.GetValue("VAT3")) == "" || ZallaFen.DataHandler.CFloat(psVat.GetValue("VAT3")) == dblVatRate)
                    {
                        psVat.SetValue("VAT3", dblVatRate);
                        psVat.SetValue("VATValue3", ZallaFen.DataHandler.CDouble(psVat.GetValue("VATValue3", 0)) + dblCurrentItemVatValue);
                        psVat.SetValue("VATNetValue3", ZallaFen.DataHandler.CDouble(psVat.GetValue("VATNetValue3", 0)) + dblCurrentItemNetValue);
                        psVat.SetValue("GrossValue3", ZallaFen.DataHandler.CDouble(psVat.GetValue("GrossValue3", 0)) + dblCurrentItemValue);
                    }
                    else
                    {
                        psVat.SetValue("VAT4", dblVatRate);
                        psVat.SetValue("VATValue4", ZallaFen.DataHandler.CDouble(psVat.GetValue("VATValue4", 0)) + dblCurrentItemVatValue);
                        psVat.SetValue("VATNetValue4", ZallaFen.DataHandler.CDouble(psVat.GetValue("VATNetValue4", 0)) + dblCurrentItemNetValue);
                        psVat.SetValue("GrossValue4", ZallaFen.DataHandler.CDouble(psVat.GetValue("GrossValue4", 0)) + dblCurrentItemValue);
                    }

                    // Detail rows are inserted at the running index lngDetail, so they keep the
                    // order of the table.
                    frmPrintEditorX.SDTextControl.DetailRowInsert(txserverX, lngDetail, AppRoutines.CParamString2TxParamString(psLines));
					
					// Deductions are summed as stored, without the sign change applied to the
					// amounts.
					deductionDiscount += ZallaFen.DataHandler.CDouble(psLines.GetValue("DeductionDiscount"));
                    deductionGeneral += ZallaFen.DataHandler.CDouble(psLines.GetValue("DeductionGeneral"));
                    deductionRetention += ZallaFen.DataHandler.CDouble(psLines.GetValue("DeductionRetention"));

                    dblValueOfPayments += dblCurrentItemPayment;
                    dblValueOfInvoices += dblCurrentItemValue;
                    dblCurrentNetValue += dblCurrentItemNetValue;
                    lngDetail++;

                    if (frmProgressX != null)
                    {
                        frmProgressX.StepAndStatus("Zeile " + lngDetail.ToString() + " von " + intRowCount.ToString());
                    }
                }

                if (frmProgressX != null)
				{
                    frmProgressX.CloseAndDispose();
				}

                // Total VAT is total gross minus total net; for example 1200 - 1000 = 200.
                frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCompleteNetSum, dblCurrentNetValue);
                frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCompleteVatSum, dblValueOfInvoices - dblCurrentNetValue);
                frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCompleteGrossSum, dblValueOfInvoices);

                frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepPaymentSum, dblValueOfPayments);

				frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepDeductionDiscount, deductionDiscount);
                frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepDeductionGeneral, deductionGeneral);
                frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepDeductionRetention, deductionRetention);
                
				if (bCashBook == true)
				{
					// The newer closing supplies its date and its counted value. The difference is
					// the start balance plus all payments minus that value, for example 100 + 40 -
					// 135 = 5. It uses the sign-corrected payments of every booking type, not the
					// running sum.
					if(this.mclsCashBook.Read(strCashBookNewId, enuExHandling.ignore) == true)
					{
						frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookNewDateOfClose, this.mclsCashBook.DateOfCashBook);
						frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookNewValueManual, this.mclsCashBook.ValueManual);
						frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookNewDifferenceReal, dblStartSaldo + dblValueOfPayments - ZallaFen.DataHandler.CDouble(this.mclsCashBook.ValueManual));
					}
                    // A slot that was never used passes whatever GetValue returns for a missing
                    // key.
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat1, psVat.GetValue("VAT1"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat1Value, psVat.GetValue("VATValue1"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat1NetValue, psVat.GetValue("VATNetValue1"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat1GrossValue, psVat.GetValue("GrossValue1"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat2, psVat.GetValue("VAT2"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat2Value, psVat.GetValue("VATValue2"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat2NetValue, psVat.GetValue("VATNetValue2"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat2GrossValue, psVat.GetValue("GrossValue2"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat3, psVat.GetValue("VAT3"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat3Value, psVat.GetValue("VATValue3"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat3NetValue, psVat.GetValue("VATNetValue3"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat3GrossValue, psVat.GetValue("GrossValue3"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat4, psVat.GetValue("VAT4"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat4Value, psVat.GetValue("VATValue4"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat4NetValue, psVat.GetValue("VATNetValue4"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepCashBookVat4GrossValue, psVat.GetValue("GrossValue4"));
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepSumBarNetAmount, dblSumBarNetAmount);
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepSumBarGrossAmount, dblSumBarGrossAmount);
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepSumBankomatNetAmount, dblSumBankomatNetAmount);
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepSumBankomatGrossAmount, dblSumBankomatGrossAmount);
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepSumCreditCardNetAmount, dblSumCreditCardNetAmount);
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepSumCreditCardGrossAmount, dblSumCreditCardGrossAmount);
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepSumOtherNetAmount, dblSumOtherNetAmount);
                    frmPrintEditorX.SDTextControl.FieldTextSetF(txserverX, (int)StandardTemplates.sdReportsFieldNumbers.gintRepSumOtherGrossAmount, dblSumOtherGrossAmount);
                }

                frmPrintEditorX.SDTextControl.AcceptFromServerControl();
				frmPrintEditorX.IsModified = false;
				
				// As in PrintPayment: printing disposes of the editor, and a preview shows it with
				// its earlier window state.
				if(bPreview == false)
				{
                    frmPrintEditorX.DocumentPrint(false);
                    frmPrintEditorX.Dispose();
				}
				else
				{
                    frmPrintEditorX.SDTextControl.CursorHome();

                    frmPrintEditorX.Visible = true;
                    frmPrintEditorX.WindowState = frmWindowState;
				}
				//Aufräumen...
				dtblX.Dispose();
			}
			catch (System.Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
			finally
			{
				// The cursor is reset in finally, so it is also reset after an early return or an
				// error.
				Cursor.Current = Cursors.Default;
			}
		}

        /// <summary>
        /// Records a cash book closing through frmVouchersCashBook, which is offered the current
        /// balance rounded to two decimals, for example 230.456 as 230.46. After a save, the grid
        /// is refilled, the new closing becomes sCashBookNewId and the one before it
        /// sCashBookOldId, and the balance base is taken from the new closing. A preview of the
        /// closed period then opens if an earlier closing exists.
        /// </summary>
        private void CashBookDayEnd()
        {
            try
            {
                bool blUpdateClicked = false;
                frmVouchersCashBook frmCashBookX = new frmVouchersCashBook(this.mclsAppSettings, System.Math.Round(this.CashBookCurrentSaldo, 2));
                frmCashBookX.ShowDialog();
                blUpdateClicked = frmCashBookX.mbUpdateClicked;
                frmCashBookX.Dispose();
				if(blUpdateClicked == true)
				{
                    // A closing made earlier in this session is the previous one of this closing.
                    if (!string.IsNullOrEmpty(this.sCashBookNewId))
                    {
                        this.sCashBookOldId = this.sCashBookNewId;
                    }
                    this.FillGridRecords("");
                    // MaxIdAuto is taken to be the closing just saved, and PreviousIdAuto the one
                    // before it.
                    this.sCashBookNewId = this.mclsCashBook.MaxIdAuto((int)mclsAppSettings.IdCompany).ToString();
                    this.sCashBookOldId = this.mclsCashBook.PreviousIdAuto((int)mclsAppSettings.IdCompany, DataHandler.CInt(this.sCashBookNewId)).ToString();

                    if (this.mclsCashBook.Read(this.sCashBookNewId, enuExHandling.ignore))
                    {
                        this.psCashBookSaldo = this.mclsCashBook.ParamString;
                    }
                    else
                    {
                        this.psCashBookSaldo = new ParamString("");
                    }
                    DisplayCashBookSaldo();

                    // With no earlier closing, as after the very first opening balance, nothing is
                    // printed.
                    if ((this.sCashBookOldId == "") || (this.sCashBookOldId == "0"))
                    {
                        return;
                    }
					
                    this.PrintDetails(true, true, this.sCashBookOldId, this.sCashBookNewId);
				}
			}
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
		}

        /// <summary>
        /// Opens the payment dialog for the focused voucher. A voucher without a payment date first
        /// gets the current time as a proposal. If the dialog saved, the grid refills on the same
        /// voucher.
        /// </summary>
        private void Payment()
		{
			try
			{
				string sIsNew = this.SelectedId;
				if(sIsNew != "")
				{
					this.mclsVouchers.Read(sIsNew, enuExHandling.rethrow);
                    ((TableHandler)this.mclsVouchers).Edit();
                    if (((object)this.mclsVouchers.DateOfPayment).ToString() == "")
					{
                        this.mclsVouchers.DateOfPayment = System.DateTime.Now;
					}
                    frmVouchersPayment frmX = new frmVouchersPayment(this.mclsAppSettings, this.mclsVouchers);
					frmX.ShowDialog();
                    bool blChanged = frmX.mbRecordUpdated;
                    bool blVoucher = frmX.mbVoucherGenerated;
                    frmX.Dispose();
					if(blChanged == true)
					{
                        this.FillGridRecords(this.mclsVouchers.IdAuto);
                    }
                }
			}
			catch(System.Exception ex) 
			{
                this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Designer layout: the grid on top, below it the filter panel with dates, filter control
		/// and radio groups, and the button row at the bottom. KeyPreview sends key presses to the
		/// form before the focused control. radioGroupEinAusgang has no change handler, so its
		/// value only takes effect at the next fill.
		/// </summary>
		private void InitializeComponent()
		{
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
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnFilter = new DevExpress.XtraEditors.SimpleButton();
            this.btnEuro = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.radioGroupBezahlt = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroupEinAusgang = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.psel1 = new ZallaFen.Controls.SDSelect();
            this.datEndsDate = new ZallaFen.Controls.SDDateTimePicker();
            this.datBeginsDate = new ZallaFen.Controls.SDDateTimePicker();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnOldCashBooks = new DevExpress.XtraEditors.SimpleButton();
            this.btnPivotGrid = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupBezahlt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupEinAusgang.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(0, 0);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(648, 217);
            this.grdRecords.TabIndex = 0;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmVouchers_KeyDown);
            // 
            // GridView1
            // 
            this.GridView1.ActiveFilterEnabled = false;
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Buchungen";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew.Location = new System.Drawing.Point(12, 299);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Neu";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnNew.SuperTip = superToolTip1;
            this.btnNew.TabIndex = 25;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(58, 299);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Bearbeiten";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnEdit.SuperTip = superToolTip2;
            this.btnEdit.TabIndex = 26;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Location = new System.Drawing.Point(104, 299);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Löschen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnDelete.SuperTip = superToolTip3;
            this.btnDelete.TabIndex = 27;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilter.Location = new System.Drawing.Point(438, 299);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Suchen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnFilter.SuperTip = superToolTip4;
            this.btnFilter.TabIndex = 28;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // btnEuro
            // 
            this.btnEuro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEuro.Location = new System.Drawing.Point(484, 299);
            this.btnEuro.Name = "btnEuro";
            this.btnEuro.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Buchen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnEuro.SuperTip = superToolTip5;
            this.btnEuro.TabIndex = 29;
            this.btnEuro.Click += new System.EventHandler(this.BtnEuro_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(602, 299);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Abbrechen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnCancel.SuperTip = superToolTip6;
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // radioGroupBezahlt
            // 
            this.radioGroupBezahlt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupBezahlt.EditValue = 0;
            this.radioGroupBezahlt.Location = new System.Drawing.Point(396, 4);
            this.radioGroupBezahlt.Name = "radioGroupBezahlt";
            this.radioGroupBezahlt.Properties.Appearance.Options.UseFont = true;
            this.radioGroupBezahlt.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Bezahlt"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Noch offen")});
            this.radioGroupBezahlt.Size = new System.Drawing.Size(121, 64);
            this.radioGroupBezahlt.TabIndex = 31;
            this.radioGroupBezahlt.SelectedIndexChanged += new System.EventHandler(this.radioGroupBezahlt_SelectedIndexChanged);
            // 
            // radioGroupEinAusgang
            // 
            this.radioGroupEinAusgang.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupEinAusgang.EditValue = 0;
            this.radioGroupEinAusgang.Location = new System.Drawing.Point(524, 4);
            this.radioGroupEinAusgang.Name = "radioGroupEinAusgang";
            this.radioGroupEinAusgang.Properties.Appearance.Options.UseFont = true;
            this.radioGroupEinAusgang.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Eingang"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Ausgang")});
            this.radioGroupEinAusgang.Size = new System.Drawing.Size(115, 64);
            this.radioGroupEinAusgang.TabIndex = 32;
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(10, 40);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(47, 13);
            this.labelControl4.TabIndex = 41;
            this.labelControl4.Text = "Bis Datum";
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(10, 16);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(55, 13);
            this.labelControl3.TabIndex = 40;
            this.labelControl3.Text = "Von Datum ";
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.psel1);
            this.panelControl1.Controls.Add(this.datEndsDate);
            this.panelControl1.Controls.Add(this.datBeginsDate);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.radioGroupEinAusgang);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.radioGroupBezahlt);
            this.panelControl1.Location = new System.Drawing.Point(0, 220);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(648, 72);
            this.panelControl1.TabIndex = 42;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(168, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 13);
            this.labelControl1.TabIndex = 76;
            this.labelControl1.Text = "Filter";
            // 
            // psel1
            // 
            this.psel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.psel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.psel1.DatabaseType = ZallaFen.DataHandler.SupportedDatabases.Access;
            this.psel1.DataSource = null;
            this.psel1.DisplayMember = "Caption";
            this.psel1.DisplayMember2 = "Caption";
            this.psel1.Location = new System.Drawing.Point(207, 14);
            this.psel1.Margin = new System.Windows.Forms.Padding(1);
            this.psel1.Name = "psel1";
            this.psel1.Size = new System.Drawing.Size(181, 42);
            this.psel1.TabIndex = 75;
            this.psel1.TextTo = "";
            this.psel1.UseParentFont = true;
            this.psel1.ValueMember = "ID";
            this.psel1.ValueMember2 = "ID";
            this.psel1.TextContent_KeyDown += new System.Windows.Forms.KeyEventHandler(this.psel1_TextContent_KeyDown);
            // 
            // datEndsDate
            // 
            this.datEndsDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.datEndsDate.DataField = "";
            this.datEndsDate.EditValue = null;
            this.datEndsDate.Location = new System.Drawing.Point(78, 37);
            this.datEndsDate.Modified = true;
            this.datEndsDate.Name = "datEndsDate";
            this.datEndsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.datEndsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.datEndsDate.Properties.ShowToday = false;
            this.datEndsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.datEndsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datEndsDate.ReadOnly = false;
            this.datEndsDate.Size = new System.Drawing.Size(82, 20);
            this.datEndsDate.TabIndex = 74;
            this.datEndsDate.UseParentFont = true;
            // 
            // datBeginsDate
            // 
            this.datBeginsDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.datBeginsDate.DataField = "";
            this.datBeginsDate.EditValue = null;
            this.datBeginsDate.Location = new System.Drawing.Point(78, 13);
            this.datBeginsDate.Modified = true;
            this.datBeginsDate.Name = "datBeginsDate";
            this.datBeginsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.datBeginsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.datBeginsDate.Properties.ShowToday = false;
            this.datBeginsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.datBeginsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datBeginsDate.ReadOnly = false;
            this.datBeginsDate.Size = new System.Drawing.Size(82, 20);
            this.datBeginsDate.TabIndex = 73;
            this.datBeginsDate.UseParentFont = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(276, 299);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Drucken";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnPrint.SuperTip = superToolTip7;
            this.btnPrint.TabIndex = 43;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.Location = new System.Drawing.Point(322, 299);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "Vorschau";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnPreview.SuperTip = superToolTip8;
            this.btnPreview.TabIndex = 44;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnOldCashBooks
            // 
            this.btnOldCashBooks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOldCashBooks.Location = new System.Drawing.Point(530, 299);
            this.btnOldCashBooks.Name = "btnOldCashBooks";
            this.btnOldCashBooks.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem9.Text = "alte Abschlüsse";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnOldCashBooks.SuperTip = superToolTip9;
            this.btnOldCashBooks.TabIndex = 45;
            this.btnOldCashBooks.Click += new System.EventHandler(this.btnOldCashBooks_Click);
            // 
            // btnPivotGrid
            // 
            this.btnPivotGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPivotGrid.Location = new System.Drawing.Point(392, 299);
            this.btnPivotGrid.Name = "btnPivotGrid";
            this.btnPivotGrid.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "Analyse mit SDCube";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnPivotGrid.SuperTip = superToolTip10;
            this.btnPivotGrid.TabIndex = 46;
            this.btnPivotGrid.Click += new System.EventHandler(this.btnPivotGrid_Click);
            // 
            // frmVouchers
            // 
            this.ClientSize = new System.Drawing.Size(648, 345);
            this.Controls.Add(this.btnPivotGrid);
            this.Controls.Add(this.btnOldCashBooks);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnEuro);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.grdRecords);
            this.KeyPreview = true;
            this.Name = "frmVouchers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Buchungen";
            this.Load += new System.EventHandler(this.frmVouchers_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmVouchers_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmVouchers_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupBezahlt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupEinAusgang.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties)).EndInit();
            this.ResumeLayout(false);
		}

		/// <summary>
		/// Menu handler of the cash book's payment item.
		/// </summary>
		private void DoPayment(object sender, System.EventArgs e)
		{ 
			this.Payment(); 
		}

        /// <summary>
        /// Prepares the form: filter fields, date range, paid selection, grid columns and
        /// localization, then the first fill outside cash book mode, then InitCashBook or
        /// ExtendContextMenue depending on the mode. The record table is created before the first
        /// FillGridRecords, which clears it as its first step.
        /// </summary>
        private void frmVouchers_Load(object sender, System.EventArgs e)
		{ 
			try
			{
                if (this.mclsAppSettings.IsDemoversion)
				{
                    AppRoutines.AddDemo2FormText(this);
				}

                this.SetupFilter();

                System.DateTime dtmMonthStart;
                // The date range starts a number of months before the first of the current month.
                // A positive setting is negated, so 3 starts three months before that first day; a
                // setting that is already negative is used as it is, and 0 starts on the first of
                // the month.
                int paymentDefaultMonthsCount = mclsAppSettings.IniValues.PaymentDefaultMonthsCount;

                if (mclsAppSettings.IsDemoversion)
                {
                    // The demo version uses a fixed date far in the past as the start.
                    dtmMonthStart = new DateTime(1980, 12, 31);
                }
                else
                {
                    dtmMonthStart = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);
                }

                //buttons resetten...
                this.btnOldCashBooks.Visible = false;
                if (paymentDefaultMonthsCount > 0)
                {
                    paymentDefaultMonthsCount *= -1;
                }
                if (this.mdStartdate != System.DateTime.MinValue)
                {
                    this.datBeginsDate.EditValue = this.mdStartdate;
                }
                else
                {
                    this.datBeginsDate.EditValue = dtmMonthStart.AddMonths(paymentDefaultMonthsCount);
                }
                // The range ends at today's date.
                this.datEndsDate.EditValue = System.DateTime.Today;
                if (this.miSelectedPaymentType != -1)
                {
                    this.radioGroupBezahlt.EditValue = this.miSelectedPaymentType;
                }
                else
                {
                    this.radioGroupBezahlt.EditValue = mclsAppSettings.IniValues.PaymentDefaultRadioGroupSelection;
                }

				this.SetupGrid();

                DevExpress.XtraEditors.Controls.Localizer.Active = new SDLocalizer();
                ZallaFen.SDGridHelper.SetFont(grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1);
                this.mdtblRecords = new System.Data.DataTable(this.mclsVouchers.Tablename);

                if (this.mbIsCashBook == false)
                {
                    this.FillGridRecords(null);
                }
                // With more than ten rows, the filter defaults to company name with Contains and
                // takes the focus. In cash book mode the grid isn't filled yet at this point, so
                // the table is empty and this step never applies.
                if (mdtblRecords.Rows.Count > 10)
                {
                    this.psel1.DefaultItem = "A.CompanyName1";
                    this.psel1.DefaultValue = "";
                    this.psel1.DefaultComparator = ZallaFen.Controls.SDSelect.enuComparators.Contains;
                    this.ActiveControl = psel1;
                }
				if(this.mbIsCashBook == true)
				{
                    this.InitCashBook();
                }
                else
                {
                    this.ExtendContextMenue();
                }
				
                // IndivAfterOpen runs last, after the setup for either mode.
                this.mclsAppSettings.IndivAfterOpen(this, true);
            }
			catch(System.Exception ex) 
			{ 
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        private void btnNew_Click(object sender, System.EventArgs e)
		{
			this.RecordAdd();
		}

        private void btnEdit_Click(object sender, System.EventArgs e)
		{
			this.RecordEdit();
		}

        private void btnDelete_Click(object sender, System.EventArgs e)
		{
			this.RecordDelete();
		}

        /// <summary>
        /// Refills the grid with the current dates, radio groups and filter.
        /// </summary>
        private void btnFilter_Click(object sender, System.EventArgs e)
		{
            FillGridRecords("");
		}

		private void mnuExported_Click(object sender, System.EventArgs e)
		{ 
			this.RecordExported(); 
		}

		private void mnuCopy_Click(object sender, System.EventArgs e)
		{ 
			this.RecordCopy(); 
		}

		/// <summary>
		/// The Euro button books a payment in the payments list and records a closing in the cash
		/// book, where InitCashBook changes its tooltip text to match.
		/// </summary>
		private void BtnEuro_Click(object sender, System.EventArgs e)
		{
			if (this.mbIsCashBook == false)
			{
				this.Payment();
			}
			else
			{
				this.CashBookDayEnd();
			}
		}

		/// <summary>
		/// Always opens a preview of the single booking, never a direct print.
		/// </summary>
		private void ePrintPayment(object sender, System.EventArgs e)
		{ 
			this.PrintPayment(true); 
		}

        private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        private void btnPrint_Click(object sender, System.EventArgs e)
		{
			this.PrintDetails(false);
		}

        private void btnPreview_Click(object sender, System.EventArgs e)
		{
			this.PrintDetails(true);
		}

        /// <summary>
        /// Group rows read "caption: value (Anzahl = n)", for example "Zahlungsart: Bar (Anzahl =
        /// 4)". A column without a caption falls back to its ToString.
        /// </summary>
        private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;
            string strCaption = info.Column.Caption;
            if (string.IsNullOrEmpty(strCaption))
            {
                strCaption = info.Column.ToString();
            }
            info.GroupText = strCaption + ": " + ZallaFen.DataHandler.CString(info.EditValue) + " (Anzahl = " + view.GetChildRowCount(e.RowHandle).ToString() + ")";
        }

        /// <summary>
        /// Row and user menus of the grid are replaced by coMenue at the click point. SetMenuSource
        /// is given the grid before the menu shows.
        /// </summary>
        private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            try
            {
                if ((e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row) || (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User))
                {
                    this.mclsAppSettings.SetMenuSource(this.grdRecords);
                    this.coMenue.Show(this.grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Stores the paid selection in the ini values, so Load uses it as the default next time
        /// unless miSelectedPaymentType is set.
        /// </summary>
        private void radioGroupBezahlt_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                mclsAppSettings.IniValues.PaymentDefaultRadioGroupSelection = DataHandler.CInt(this.radioGroupBezahlt.EditValue);
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, enuExHandling.ignore);
            }
        }

        private void btnOldCashBooks_Click(object sender, EventArgs e)
        {
            this.DisplayOldCashBooks();
        }

        private void btnPivotGrid_Click(object sender, EventArgs e)
        {
            this.ShowDataInCube();
        }

        /// <summary>
        /// Return refills the grid only when the filter produces a clause. With an empty filter,
        /// Return does nothing here.
        /// </summary>
        private void psel1_TextContent_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!string.IsNullOrEmpty(this.psel1.SqlWhere))
                {
                    FillGridRecords("");
                }
            }
        }

        /// <summary>
        /// Builds the same file name as SetupGrid uses in cash book mode, so a layout saved here is
        /// the one the automatic reload finds.
        /// </summary>
        private void SaveLayoutCashBook(object sender, System.EventArgs e)
        {
            try
            {
                string strAdmin = AppSettings.AppPath + "\\Layout\\" + this.grdRecords.Name + "_" + this.grdRecords.FindForm().Name.ToString() + "CashBook_" + this.mclsAppSettings.UserId + ".xml";
                AppRoutines.SaveGridLayout(this.grdRecords, strAdmin);
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Restores the cash book layout from the same per-user file that the save handler writes.
        /// </summary>
        private void RestoreLayoutCashBook(object sender, System.EventArgs e)
        {
            try
            {
                string strAdmin = AppSettings.AppPath + "\\Layout\\" + this.grdRecords.Name + "_" + this.grdRecords.FindForm().Name.ToString() + "CashBook_" + this.mclsAppSettings.UserId + ".xml";
                AppRoutines.RestoreGridLayout(this.grdRecords, strAdmin, false);
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// A missing file is not an error; only an existing file is deleted.
        /// </summary>
        private void DeleteLayoutCashBook(object sender, System.EventArgs e)
        {
            try
            {
                string strAdmin = AppSettings.AppPath + "\\Layout\\" + this.grdRecords.Name + "_" + this.grdRecords.FindForm().Name.ToString() + "CashBook_" + this.mclsAppSettings.UserId + ".xml";
                if (System.IO.File.Exists(strAdmin))
                {
                    System.IO.File.Delete(strAdmin);
                }
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Double click edits the focused row.
        /// </summary>
        private void grdRecords_DoubleClick(object sender, System.EventArgs e)
        {
            this.RecordEdit();
        }

        /// <summary>
        /// Opens the help topic for the current mode, and marks the event handled so no other help
        /// handling follows.
        /// </summary>
        private void frmVouchers_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (this.mbIsCashBook)
            {
                AppRoutines.DisplayHelp(this, "opverwaltung_kassabuch.htm");
            }
            else
            {
                AppRoutines.DisplayHelp(this, "op-zahlungen.htm");
            }
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Keyboard shortcuts. Escape clears the rows and closes the form, and Ctrl+F searches in
        /// the grid from any control. Keys in the filter control go only to its Return handling.
        /// The remaining shortcuts work only while the grid has focus, and any exception is
        /// swallowed.
        /// </summary>
        private void frmVouchers_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.mdtblRecords.Rows.Clear();
                    this.Close();
                    return;
                }
                if (e.Control && e.KeyCode == Keys.F)
                {
                    ZallaFen.SDGridHelper.FilterSearch(this.grdRecords);
                    e.Handled = true;
                }
                if (this.ActiveControl == this.psel1)
                {
                    psel1_TextContent_KeyDown(this.psel1, e);
                    return;
                }
                if (this.grdRecords.Focused == false)
                {
                    return;
                }
                if (e.Control && e.KeyCode == Keys.N)
                {
                    RecordAdd();
                    e.Handled = true;
                }
                // && binds tighter than ||, so plain Enter edits just like Ctrl+E.
                if (e.Control && e.KeyCode == Keys.E || e.KeyCode == Keys.Enter)
                {
                    RecordEdit();
                    e.Handled = true;
                }
                // The same precedence makes plain Delete delete the row just like Ctrl+D.
                if (e.Control && e.KeyCode == Keys.D || e.KeyCode == Keys.Delete)
                {
                    RecordDelete();
                    e.Handled = true;
                }
                // Z starts a payment whether or not a modifier key is held.
                if (e.KeyCode == Keys.Z)
                {
                    Payment();
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }
    }
}
