/*
 * Holds application-wide state in one object: the database connection, table accessors that are
 * created on first use, the logged-in user, licensing and module flags, the two spell checkers,
 * and per-user display settings. Every table accessor is built against mconDb the first time it is
 * read and is then cached. The display properties (skin style, auto-scale mode) read from and
 * write to the application table when the user is an admin, and to the user's employee record
 * otherwise, caching the value in a field. The two spell-checker loaders share the
 * SpellCheckerInitialised state, so loading one after the other moves it to Both. Connection wraps
 * mconDb and makes sure it is open every time it is read.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;
using DevExpress.XtraSpellChecker;
using TXTextControl.Proofing;
using BelmeTo;

namespace ZenlaVik
{
	public partial class AppSettings {
		#region Events

		#region Language Messages

		/// <summary>
		/// Info message keys are plain strings that callers pass to the language or resource
		/// lookup; the value of each constant matches its name without the leading c.
		/// </summary>
		public const string cInfoDocCompletelyProcessed = "InfoDocCompletelyProcessed";
		public const string cInfoInputAvailableId = "InfoInputAvailableId";
		public const string cInfoXOfYRecordsProcessed = "InfoXOfYRecordsProcessed";
		public const string cInfoNoDatasForOutlookSelected = "InfoNoDatasForOutlookSelected";
		public const string cInfoDocNotPrinted = "InfoDocNotPrinted";
		public const string cInfoRKSVNotPresent = "InfoRKSVNotPresent";
		public const string cInfoModulNotInstalled = "InfoModulNotInstalled";
		public const string cInfoPOP3DatasRequired = "InfoPOP3DatasRequired";
		public const string cInfoSMTPDatasRequired = "InfoSMTPDatasRequired";
		public const string cInfoSwitchingViewMode = "InfoSwitchingViewMode";

		/// <summary>
		/// Question keys follow the same rule as the info keys: the value is the constant's name
		/// without the c prefix.
		/// </summary>
		public const string cQstStockWillBeCorrected = "QstStockWillBeCorrected";
		public const string cQstFurtherPrintoutRequired = "QstFurtherPrintoutRequired";
		public const string cQstPrintoutRequired = "QstPrintoutRequired";
		public const string cQstGenerateVoucher = "QstGenerateVoucher";
		public const string cQstBookingInPayment = "QstBookingInPayment";
		public const string cQstBookingOutPayment = "QstBookingOutPayment";
		public const string cQstBookOutDoc = "QstBookOutDoc";
		public const string cQstCancelBookOut = "QstCancelBookOut";
		public const string cQstCancelPayment = "QstCancelPayment";
		public const string cQstIncreaseDunningLevels = "QstIncreaseDunningLevels";
		public const string cQstConvertDocTo = "QstConvertDocTo";
		public const string cQstAppendDoc = "QstAppendDoc";
		public const string cQstEditNewDoc = "QstEditNewDoc";
		public const string cQstInsertTemplate = "QstInsertTemplate";
		public const string cQstImportDatas = "QstImportDatas";
		public const string cQstSendMails = "QstSendMails";
		public const string cQstCorrectStock = "QstCorrectStock";
		public const string cQstRestoreDoc = "QstRestoreDoc";
		public const string cQstDeleteDetailFieldRow = "QstDeleteDetailFieldRow";
		public const string cQstNoInventory = "QstNoInventory";
		public const string cQstMoveInventoryToStock = "QstMoveInventoryToStock";
		public const string cQstMarkingProcessedRecords = "QstMarkingProcessedRecords";
		public const string cQstSimilarArticles = "QstSimilarArticles";
		public const string cQstUpdateDatabase = "QstUpdateDatabase";
		public const string cQstUpdateDatabaseTo237 = "QstUpdateDatabaseTo237";
		public const string cQstUpdateDatabaseWithLicence = "QstUpdateDatabaseWithLicence";
		public const string cQstChangeStockrooms = "QstChangeStockrooms";
		#endregion
		#endregion

		/// <summary>
		/// Fixed marker text for demo output, kept separate from the licence-derived
		/// CustomerLineInLicense.
		/// </summary>
		public const string cDemotext = "*** DEMO ***";
		public string CustomerLineInLicense = "";
		public int mPermissionsCount = 128;

		#region Datenbank - Objekte

		/// <summary>
		/// The single shared connection: every lazily created table object below is constructed
		/// with whatever this field holds when that object is first read.
		/// </summary>
		private IDbConnection mconDb = null;
		private IniValues mclsIniValues;
				
		#region Tables
		private Tables.Constants mclsConstants;
		private Tables.Companies mclsCompanies;
		private Tables.VAT_Settings mclsVATSettings;
		private Tables.Employees_Permissions mclsPermissions;
		private DataTable mdtPermissions;
        private Tables.VouchersCB_Protocoll mclsProtocoll;
        private Tables.Employees mclsEmployees;
        private Tables.Countries mclsCountries;
        private Tables.Employees_Setup mclsUserSetup;
        private Tables.Logins mclsLogins;
        private NORNENIX.NORNENIXCom mclsRKSVCom;
        private Tables.CashBox mclsCashBox;
        private Tables.Application mclsApplication;
		#endregion
		#endregion

		bool mbCompanyChanged;

		/// <summary>
		/// Records which spell checkers have loaded; LoadDevExpressSpellchecker and
		/// LoadTXTextControlSpellchecker each move it toward Both instead of overwriting the
		/// other's result.
		/// </summary>
		AppSettings.enuSpellCheckerInitialised mCheckerInitialised = AppSettings.enuSpellCheckerInitialised.NotInitialised;
		public enum enuSpellCheckerInitialised { NotInitialised, Both, DevExpressSpellChecker, TXSpellchecker }

		/// <summary>
		/// Lazy accessors like this one create their table object once, passing mconDb as it is at
		/// that moment (even if null), so Connection must be set before the first read of any of
		/// them.
		/// </summary>
		public Tables.Constants Constants {	
			get { 
				if (mclsConstants == null) {
					mclsConstants = new Tables.Constants(mconDb);
				}
				return mclsConstants; } 
		}
        public Tables.CashBox CashBoxes
        {
            get
            {
                if (mclsCashBox == null)
                {
                    mclsCashBox = new Tables.CashBox(mconDb);
                }
                return mclsCashBox;
            }
        }
        public Tables.VAT_Settings VATSettings
        {
				get {
				if (mclsVATSettings == null) {
					mclsVATSettings = new Tables.VAT_Settings(mconDb);
				}
				return mclsVATSettings; } 
		}
        public Tables.Companies Companies
		{
				get {
				if (mclsCompanies == null) {
					mclsCompanies = new Tables.Companies(mconDb);
				}
				return mclsCompanies; } 
		}
        public Tables.Countries Countries
		{	
				get {
				if (mclsCountries == null) {
					mclsCountries = new Tables.Countries(mconDb);
				}
				return mclsCountries; } 
		}
        public Tables.Application ApplicationDB
		{
				get {
				if (mclsApplication == null) {
					mclsApplication = new Tables.Application(mconDb);
				}
				return mclsApplication; } 
		}
        public Tables.Logins Logins
		{
				get {
				if (mclsLogins == null) {
					mclsLogins = new Tables.Logins(mconDb);
				}
				return mclsLogins; } 
		}
        public Tables.VouchersCB_Protocoll RKSVProtocoll
        {
				get {
				if (mclsProtocoll == null) {
					mclsProtocoll = new Tables.VouchersCB_Protocoll(mconDb);
				}
				return mclsProtocoll; } 
		}
        public Tables.Employees_Setup UserSetup
        {
				get {
				if (mclsUserSetup == null) {
					mclsUserSetup = new Tables.Employees_Setup(mconDb);
				}
				return mclsUserSetup; } 
		}
        public Tables.Employees Employees
        {
				get {
				if (mclsEmployees == null) {
						mclsEmployees = new Tables.Employees(mconDb);
				}
				return mclsEmployees; } 
		}
        /// <summary>
        /// Company id starts at 1, and the application name defaults to ZenlaVik until AppName is
        /// set.
        /// </summary>
        private int miIdCompany = 1;
		private string msAppDisplayName = "";
		private string msCurrentPrinter = "";
		private string msAppName = "ZenlaVik";
	    /// <summary>
	    /// Returns null until an API key is configured and the OpenAI module flag is set; once
	    /// created, the client is cached and is not rebuilt if those settings change later.
	    /// </summary>
	    public OpenAIApiClient OpenAIClient
	{
		get {
			if (mclsOpenAI == null && !string.IsNullOrEmpty(this.IniValues.OpenAI_ApiKey) && this.IsOpenAIModulInstalled) {
				mclsOpenAI = new OpenAIApiClient(this.IniValues.OpenAI_ApiKey, this.IniValues.OpenAI_ApiOrganization);
				// The model name is fixed here and is not read from the ini values.
				mclsOpenAI.Engine = "gpt-4o-mini"; // Setze Engine fest
			}
			return mclsOpenAI; 
		}
	}

		#region Tabcontrols

		private ImageList mImageList16;
		private ImageList mImageList32;
		private DXSubMenuItem mContextTextblocksMainItem = null;
		public ToolStripMenuItem mContextTextblocksMainItem2 = null;
		private DXSubMenuItem mContextOpenAIMainItem = null;
		public ToolStripMenuItem mContextOpenAIMainItem2 = null;

		#endregion

		#region Variablen

		public string AppName {
			get { return msAppName; }
			set { msAppName = value; }
		}


		public System.Drawing.Icon AppIconSmall {
			get { return mAppIconSmall; }
			set { mAppIconSmall = value; }
		}
		/// <summary>
		/// Written only by the two spell-checker loaders in this file to combine their results;
		/// callers can read it to decide which checker is available.
		/// </summary>
		public AppSettings.enuSpellCheckerInitialised SpellCheckerInitialised {
			get { return mCheckerInitialised; }
			set { mCheckerInitialised = value; }
		}

		#region Spellchecker

		DevExpress.XtraSpellChecker.SpellChecker mChecker;
		public TXTextControl.Proofing.TXSpellChecker mTXChecker;

		#endregion

		#region Rechte

		/// <summary>
		/// Licensing defaults: demo mode and admin rights start as true, and every XML import and
		/// export module flag below starts as installed until licence handling changes it.
		/// </summary>
		private bool mbDemoVersion = true;
		public ZallaFen.Encryption.SDEncryption CryptoLib {
			get { return clsCrypto; }
		}

		#region Modul - Variablen

		private bool mbXMLImportModulInstalled = true;
		private bool mbXMLExportOfferModulInstalled = true;
		private bool mbXMLExportOrderModulInstalled = true;
		private bool mbXMLExportDeliveryNoteModulInstalled = true;
		private bool mbXMLExportInvoiceModulInstalled = true;
		private bool mbXMLExportCashSaleModulInstalled = true;
		private bool mbXMLExportCreditNoteModulInstalled = true;
		private bool mbXMLExportSupplierOrderModulInstalled = true;
		private bool mbXMLExportServiceOrderModulInstalled = true;
		private bool mbXMLExportPriceRequestModulInstalled = true;
		private int miNoOfNetworkLicenses = 1;
		private bool mbUserIsAdmin = true;
		#endregion
		#endregion


		#region User - Setup

		private string msUserSender = "";
		private string msUserEmail = "";
		private string msUserShortcut = "";
		private string msUserFullName = "";
		private string msUserPhoneBusiness = "";
		private string msUserId = "";
		private string msUserServerLogin = "";
		private string msUserPOP3Password = "";
		private string msUserSMTPServerLogin = "";
		private string msUserSMTPPassword = "";
		// Global OpenAI Related
		private BelmeTo.OpenAIApiClient mclsOpenAI;
		private BelmeTo.OpenAIResponse msResponse;
		private object mGlobalOpenAIObject_Previous;
		private object mGlobalOpenAIObject;
		#endregion
		#endregion

		public string CurrentPrinter {
			get { return msCurrentPrinter; }
			set { msCurrentPrinter = value; }
		}
		/// <summary>
		/// Builds the command-line arguments for the updater as key=value entries: the quoted
		/// application path, the running assembly version and the process bitness.
		/// </summary>
		public string UpdateArgs {
			get {
				List<string> arrArgs = new List<string>();
				arrArgs.Add("AppPath=" + ZallaFen.StringUtilities.AddDoubleQuotes(AppPath));
				arrArgs.Add("Version=" + Assembly.GetExecutingAssembly().GetName().Version.ToString());
				// Bit=32 is chosen for a 32-bit process, either because pointers are 4 bytes or
				// because it runs on a 64-bit processor, so an x86 build on 64-bit Windows still
				// reports 32; only a native 64-bit process gets Bit=64.
				if (IntPtr.Size == 4 || ZallaFen.RoutinesWin32.OSInfo.Is32BitProcessOn64BitProcessor()) {
					arrArgs.Add("Bit=32");
				}
				else {
					arrArgs.Add("Bit=64");
				}
				return ZallaFen.RoutinesWin32.PrepareStartArgs(arrArgs);
			}
		}

		/// <summary>
		/// Two separate ini handlers: one for the settings file and one for the screen file, so
		/// each keeps its own state.
		/// </summary>
		private ZallaFen.IniFileHandler mclsIniFileHandler = new ZallaFen.IniFileHandler();
		private ZallaFen.IniFileHandler mclsScreenFileHandler = new ZallaFen.IniFileHandler();

		private ZallaFen.ExHandler mclsExHandler = new ZallaFen.ExHandler();
		/// <summary>
		/// Builds a new table on every read with an Int32 ID and a display description, ready to
		/// bind to a selection list.
		/// </summary>
		public System.Data.DataTable CalendarViewTypes {
			get {
				System.Data.DataTable dtTmp = new System.Data.DataTable();
				dtTmp.Columns.Add("ID", System.Type.GetType("System.Int32"));
				dtTmp.Columns.Add("Description", System.Type.GetType("System.String"));
				// Rows are in display order, not ID order (0, 3, 1, 2, 4), so code must match on
				// the ID column and not on the row index.
				dtTmp.Rows.Add(new object[] {
					0,
					"Tagesansicht"
				});
				dtTmp.Rows.Add(new object[] {
					3,
					"Arbeitswochenansicht"
				});
				dtTmp.Rows.Add(new object[] {
					1,
					"Wochenansicht"
				});
				dtTmp.Rows.Add(new object[] {
					2,
					"Monatsansicht"
				});
				dtTmp.Rows.Add(new object[] {
					4,
					"Chronologisch"
				});
				return dtTmp;
			}
		}
		#region Produktcodes der Module

			clsProduktCodes mclsProdukcodes = new clsProduktCodes();
		#endregion

		#region Optik des Programms

		private string msOpticalStyle = "";
		private int iAutoScaleMode = -1;

		/// <summary>
		/// Loaded once and cached in msOpticalStyle; an empty string counts as not loaded, so an
		/// empty stored style causes a fresh database read on every access.
		/// </summary>
		public string OpticalStyle {
			get {
				try {
					if (string.IsNullOrEmpty(msOpticalStyle)) {
						// Admins share one style stored in the application table under SKIN_STYLE,
						// while other users keep their own in their employee record.
						if (this.UserIsAdmin) {
							if (ApplicationDB.Read("SKIN_STYLE", ZallaFen.ExHandler.enuExHandling.UserHandled)) {
								msOpticalStyle = ApplicationDB.Val.ToString();
							}
						}
						else {
							if (Employees.Read(this.UserId.ToString(), ZallaFen.ExHandler.enuExHandling.UserHandled)) {
								msOpticalStyle = Employees.OpticalStyle.ToString();
							}
						}
					}
					return msOpticalStyle;
				}
				catch (Exception ex) {
					this.ExHandler.ShowException(ex);
					return "";
				}
			}
			// Writes go to the same place the getter reads from, so an admin change affects the
			// shared style and a user change affects only that user.
			set {
				try {
					if (this.UserIsAdmin) {
						if (ApplicationDB.Read("SKIN_STYLE", ZallaFen.ExHandler.enuExHandling.UserHandled)) {
							ApplicationDB.Val = value;
							string sUpdate = ((ZallaFen.TableHandler)ApplicationDB).SqlUpdate.ToString();
							// The generated update is run only when it is longer than two
							// characters, which skips the near-empty statement produced when
							// nothing needs writing.
							if (sUpdate.Length > 2) {
								ZallaFen.Routines.ExecuteSQL(sUpdate, Connection);
							}
						}
					}
					else {
						if (Employees.Read(this.UserId.ToString(), ZallaFen.ExHandler.enuExHandling.UserHandled)) {
							Employees.OpticalStyle = value;
							string sUpdate = ((ZallaFen.TableHandler)Employees).SqlUpdate.ToString();
							if (sUpdate.Length > 2) {
								ZallaFen.Routines.ExecuteSQL(sUpdate, Connection);
							}
						}
					}
					// The cache takes the new value even when the record could not be read and
					// nothing was saved, so the getter then returns it for the rest of the
					// session.
					msOpticalStyle = value;
				}
				catch (Exception ex) {
					this.ExHandler.ShowException(ex);
				}
			}
		}
		/// <summary>
		/// Uses -1 as the not-loaded marker; admins read it from the ini values and other users
		/// from their employee record.
		/// </summary>
		public Int32 UserAutoScaleMode {
			get {
				try {
					if (iAutoScaleMode == -1) {
						if (this.UserIsAdmin) {
							iAutoScaleMode = this.IniValues.AdminAutoScaleMode;
						}
						else {
							// If the employee record cannot be read, the field stays -1 and -1 is
							// returned, so the next read tries again; an exception returns 0
							// instead.
							if (Employees.Read(this.UserId.ToString(), ZallaFen.ExHandler.enuExHandling.UserHandled)) {
								iAutoScaleMode = ZallaFen.DataHandler.CInt(Employees.AutoScaleMode);
							}
						}
					}
					return iAutoScaleMode;
				}
				catch (Exception ex) {
					this.ExHandler.ShowException(ex);
					return 0;
				}
			}
			// Admin values go to the ini values; for other users the employee record is put into
			// edit mode before the field is set and the record is updated.
			set {
				try {
					if (this.UserIsAdmin) {
						this.IniValues.AdminAutoScaleMode = value;
					}
					else {
						if (Employees.Read(this.UserId.ToString(), ZallaFen.ExHandler.enuExHandling.UserHandled)) {
							Employees.Edit();
							Employees.AutoScaleMode = value;
							mclsEmployees.Update();
						}
					}
					// As in OpticalStyle, the cached value changes after any write that does not
					// throw, even when the employee record was not found.
					iAutoScaleMode = value;
				}
				catch (Exception ex) {
					this.ExHandler.ShowException(ex);
				}
			}
		}

		private System.Drawing.Color mbPurchasePriceListColor = System.Drawing.Color.Azure;
		private System.Drawing.Color mbSalesPriceListColor = System.Drawing.Color.LavenderBlush;
		public System.Drawing.Color ListColor_PurchasePrice {
			get { return mbPurchasePriceListColor; }
		}
		public System.Drawing.Color ListColor_SalesPrice {
			get { return mbSalesPriceListColor; }
		}
		/// <summary>
		/// Read fresh from the application table on each access with no cache; 0 is returned when
		/// the TAB_SALE entry is missing or the read throws.
		/// </summary>
		public int SelectedTabSale {
			get {
				try {
					int iRes = 0;
					if (ApplicationDB.Read("TAB_SALE", ZallaFen.ExHandler.enuExHandling.UserHandled)) {
						iRes = ZallaFen.DataHandler.CInt(ApplicationDB.Val);
					}
					return iRes;
				}
				catch (Exception ex) {
					this.ExHandler.ShowException(ex);
					return 0;
				}
			}
		}
		/// <summary>
		/// Same pattern as SelectedTabSale but for the TAB_PURCHASE entry, again falling back to 0.
		/// </summary>
		public int SelectedTabPurchase {
			get {
				try {
					int iRes = 0;
					if(ApplicationDB.Read("TAB_PURCHASE", ZallaFen.ExHandler.enuExHandling.UserHandled)) {
						iRes = ZallaFen.DataHandler.CInt(ApplicationDB.Val);
					}
					return iRes;
				}
				catch (Exception ex) {
					this.ExHandler.ShowException(ex);
					return 0;
				}
			}
		}
		#endregion

		#region Datenbanken

		/// <summary>
		/// Die aktuelle Datenbankverbindung wird returniert
		/// Evtl. muss diese Datenbankverbindung geöffnet werden, 
		/// wenn sie nicht zur Verfügung steht
		/// </summary>
		/// <returns></returns>
		public IDbConnection Connection {
			// A set connection is reopened if needed on every read, so callers can use it
			// directly; an unset connection is returned as null without an attempt to open one.
			get {
				if (mconDb != null) {
					ZallaFen.DBConnection.SDDBConnection.EnsureOpen(mconDb);
				}
				return mconDb;
			}
			set { mconDb = value; }
		}
		IDbConnection mconSDO;
		/// <summary>
		/// Keeps the second connection in mconSDO and reuses it until it is null or closed; any
		/// other state counts as usable.
		/// </summary>
		public IDbConnection ConnectionSDWINdb {
			get {
				try {
					if ((mconSDO != null) && mconSDO.State != ConnectionState.Closed) {
						return mconSDO;
					}
					else {
						// A new connection is created with the flag set to true first, and created
						// again with false only when the main connection mconDb has not been set.
						mconSDO = CreateAdressConnection(true);
						if (mconDb== null) {
							mconSDO = CreateAdressConnection(false);
						}
						return mconSDO;
					}
				}
				catch (Exception ex) {
					ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Fatal);
					return mconSDO;
				}

			}
		}
		#endregion

		private System.Resources.ResourceManager mResourceManager;
		private System.Resources.ResourceManager mDictionary;

		#region Variablen zur Datenbank

		/// <summary>
		/// Defaults to Access over OLE DB until other settings assign these fields.
		/// </summary>
		public ZallaFen.DataHandler.SupportedDatabases mDatabaseType = ZallaFen.DataHandler.SupportedDatabases.MsAccess;
		public ZallaFen.DBConnection.SDDBConnection.DBConnectionType mConnectionType = ZallaFen.DBConnection.SDDBConnection.DBConnectionType.OLEBD;
		#endregion

		#region Diverse Variablen

		/// <summary>
		/// Loads the DevExpress checker with a wait form on first access; since the loader handles
		/// its own exceptions, the result is whatever mChecker holds afterwards.
		/// </summary>
		public DevExpress.XtraSpellChecker.SpellChecker SDSpellChecker {
			get {
				try {
					if (mChecker != null) {
						return mChecker;
					}
					else {
						LoadDevExpressSpellchecker(true);
						return mChecker;
					}
				}
				catch (Exception ex) {
					ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Fatal);
					return mChecker;
				}
			}
		}

		/// <summary>
		/// Same lazy pattern for the TX checker, except that an exception here clears mTXChecker so
		/// the next access tries the load again.
		/// </summary>
		public TXTextControl.Proofing.TXSpellChecker SDTXSpellChecker {
			get {
				try {
					if (mTXChecker != null) {
						return mTXChecker;
					}
					else {
						LoadTXTextControlSpellchecker(true);
						return mTXChecker;
					}
				}
				catch (Exception ex) {
					ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Fatal);
					mTXChecker = null;
					return mTXChecker;
				}
			}
		}

		/// <summary>
		/// Loads DevExpress first and TX second without wait forms; if both succeed,
		/// SpellCheckerInitialised ends up as Both.
		/// </summary>
		public void LoadSpellCheckers() {
			LoadDevExpressSpellchecker();
			LoadTXTextControlSpellchecker();
		}
		private void LoadTXTextControlSpellchecker() {
			LoadTXTextControlSpellchecker(false);
		}
		/// <summary>
		/// Returns true only when the checker has been created and its state recorded; any
		/// exception is passed to the fatal handler and false is returned.
		/// </summary>
		private bool LoadTXTextControlSpellchecker(bool bUseWaitform) {
			bool bRes = false;
			try {
				mTXChecker = new TXSpellChecker();
				// Dictionaries load on demand, and the language stays "(none)" while they are
				// being set up, so no detection runs until Create has been called.
				mTXChecker.Dictionaries.LoadDictionaryDelayed = true;
				mTXChecker.Language = "(none)";
				mTXChecker.DetectableLanguageScopes = new CultureInfo[] { new System.Globalization.CultureInfo("de") };
				// Files next to the executable take precedence: when de_DE_frami.dic exists under
				// the startup path, that Dictionaries folder is used instead of the one under
				// AppPath.
				string sDictPath = AppPath + "Dictionaries" + @"\";
				string sLocPath = ZallaFen.Routines.AddSlashToPath(Application.StartupPath, true);
				if (File.Exists(sLocPath + "Dictionaries" + @"\" + "de_DE_frami.dic")) {
					sDictPath = sLocPath + "Dictionaries" + @"\";
				}

				// The dictionary list is rebuilt only when fewer than two dictionaries are
				// registered; in that case it is cleared first so no entries end up twice.
				if (mTXChecker.Dictionaries.Count < 2) {
					ZallaFen.ProgressForm frmProgress = null;
					if (bUseWaitform) {
						// The progress form has three steps that match the three dictionary stages
						// (German, Austrian, user); it exists only when bUseWaitform is true,
						// which is why every later use of it checks the same flag.
						frmProgress = new ZallaFen.ProgressForm("Lade Wörterbücher ...", "Deutsches Wörterbuch", 3);
						frmProgress.Show();
					}
					mTXChecker.Dictionaries.Clear();
					// The German and Austrian dictionaries are each added only if their file
					// exists, so a missing file is skipped without an error.
					if (File.Exists(sDictPath + @"de_DE_frami.dic")) {
						OpenOfficeDictionary dictDE = new OpenOfficeDictionary(sDictPath + @"de_DE_frami.dic");
						dictDE.IsSpellCheckingEnabled = true;
						dictDE.Name = "Deutschland";
						dictDE.Language = new CultureInfo("de-DE");
						mTXChecker.Dictionaries.Add(dictDE);
					}
					if (bUseWaitform) { frmProgress.StepAndStatus("Österreichisches Wörterbuch"); }
					if (File.Exists(sDictPath + @"de_AT_frami.dic")) {
						OpenOfficeDictionary dictAT = new OpenOfficeDictionary(sDictPath + @"de_AT_frami.dic");
						dictAT.IsSpellCheckingEnabled = true;
						dictAT.Language = new CultureInfo("de-AT");
						dictAT.Name = "Österreich";
						mTXChecker.Dictionaries.Add(dictAT);
					}
					if (bUseWaitform) { frmProgress.StepAndStatus("Benutzer Wörterbuch"); }
					// The user dictionary is looked up in Layout, again with the startup path
					// taking precedence over AppPath when custom_DE.txd exists there.
					sDictPath = AppPath + "Layout" + @"\";
					if (File.Exists(sLocPath + "Layout" + @"\" + "custom_DE.txd")) {
						sDictPath = sLocPath + "Layout" + @"\";
					}
					// The user dictionary is added whether or not its file exists, and it is the
					// only editable dictionary.
					UserDictionary dictCustom = new TXTextControl.Proofing.UserDictionary(sDictPath + "custom_DE.txd");
					dictCustom.DictionaryEncoding = System.Text.Encoding.Default;
					dictCustom.Name = "Benutzer";
					dictCustom.IsEditable = true;
					dictCustom.Language = new System.Globalization.CultureInfo("de-DE");
					dictCustom.IsSpellCheckingEnabled = true;
					mTXChecker.Dictionaries.Add(dictCustom);
					if (bUseWaitform) { frmProgress.CloseAndDispose(); }
				}
				// After Create the language is switched to "(Auto)", so detection works within the
				// German scope set earlier.
				mTXChecker.Create();
				mTXChecker.Disposed += mTXChecker_Disposed;
				mTXChecker.Language = "(Auto)";
				// Example: if DevExpress loaded first, the state is DevExpressSpellChecker and
				// becomes Both here; from NotInitialised it becomes TXSpellchecker.
				if (SpellCheckerInitialised == AppSettings.enuSpellCheckerInitialised.DevExpressSpellChecker) {
					SpellCheckerInitialised = AppSettings.enuSpellCheckerInitialised.Both;
				}
				else {
					SpellCheckerInitialised = AppSettings.enuSpellCheckerInitialised.TXSpellchecker;
				}
				bRes = true;
			}
			catch (Exception ex) {
				this.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Fatal);
			}
			return bRes;
		}
		private void LoadDevExpressSpellchecker() {
			LoadDevExpressSpellchecker(false);
		}
		/// <summary>
		/// Returns true once the checker and all three dictionaries are loaded; any failure goes to
		/// the fatal handler and false is returned.
		/// </summary>
		private bool LoadDevExpressSpellchecker(bool bUseWaitform = false) {
			bool bRes = false;

			ZallaFen.ProgressForm frmProgress = null;
			// The wait form is shown and DoEvents is called before the slow loading starts, so the
			// form can paint before the UI thread is busy.
			if (bUseWaitform) {
				frmProgress = new ZallaFen.ProgressForm("Lade Wörterbücher ...", "Deutsches Wörterbuch", 3);
				frmProgress.Show();
				Application.DoEvents();
			}
			try {
				AppRoutines.RegisterSpellCheckTypes();
				// Spell-check types are registered before the checker is created.
				mChecker = new DevExpress.XtraSpellChecker.SpellChecker();

				// Create some dictionaries
				string sPath = AppPath + "Dictionaries\\";
				// Uses the same path precedence as the TX loader: the startup folder is used if
				// de_DE_frami.dic exists there, and AppPath otherwise.
				string sLocPath = ZallaFen.Routines.AddSlashToPath(Application.StartupPath, true);
				if (File.Exists(sLocPath + "Dictionaries\\" + "de_DE_frami.dic")) {
					sPath = sLocPath + "Dictionaries\\";
				}

				var culDE = new System.Globalization.CultureInfo("de-DE");
				mChecker.Culture = culDE;
				SharedDictionaryStorage dicts = new SharedDictionaryStorage();
				// Each language dictionary needs both its .dic word list and its .aff rules file;
				// unlike the TX loader, these files are loaded without checking first that they
				// exist.
				SpellCheckerOpenOfficeDictionary spellRules = new SpellCheckerOpenOfficeDictionary(sPath + "de_DE_frami.dic", sPath + "de_DE_frami.aff", culDE);
				spellRules.Encoding = System.Text.Encoding.Default;
				spellRules.Load();
				dicts.Dictionaries.Add(spellRules);

				if (bUseWaitform) { frmProgress.StepAndStatus("Österreichisches Wörterbuch"); }
				var culAT = new System.Globalization.CultureInfo("de-AT");
				SpellCheckerOpenOfficeDictionary spellRules2 = new SpellCheckerOpenOfficeDictionary(sPath + "de_AT_frami.dic", sPath + "de_AT_frami.aff", culAT);
				spellRules2.Encoding = System.Text.Encoding.Default;
				spellRules2.Load();
				dicts.Dictionaries.Add(spellRules2);

				if (bUseWaitform) { frmProgress.StepAndStatus("Benutzer Wörterbuch"); }
				// The custom dictionary comes from Layout and also needs the GermanAlphabet.txt
				// file next to it.
				sPath = AppPath + "Layout\\";
				if (File.Exists(sLocPath + "Layout\\" + "custom_DE.txd")) {
					sPath = sLocPath + "Layout\\";
				}
				SpellCheckerCustomDictionary customDictionary = new SpellCheckerCustomDictionary(sPath + "custom_DE.txd", culDE);
				customDictionary.Encoding = Encoding.Default;
				customDictionary.AlphabetPath = sPath + "GermanAlphabet.txt";
				customDictionary.Load();
				dicts.Dictionaries.Add(customDictionary);

				// Repeated words and mixed-case words are both reported, checking runs as the user
				// types, and the spelling dialog uses the Outlook form type.
				mChecker.UseSharedDictionaries = true;
				mChecker.OptionsSpelling.IgnoreRepeatedWords = DevExpress.Utils.DefaultBoolean.False;
				mChecker.OptionsSpelling.IgnoreMixedCaseWords = DevExpress.Utils.DefaultBoolean.False;
				mChecker.SpellCheckMode = SpellCheckMode.AsYouType;
				mChecker.SpellingFormType = SpellingFormType.Outlook;
				mChecker.CheckCompleteFormShowing += mChecker_CheckCompleteFormShowing;
				if (bUseWaitform) { frmProgress.CloseAndDispose(); }
				// Mirrors the TX loader: TXSpellchecker becomes Both, and any other state becomes
				// DevExpressSpellChecker.
				if (SpellCheckerInitialised == AppSettings.enuSpellCheckerInitialised.TXSpellchecker) {
					SpellCheckerInitialised = AppSettings.enuSpellCheckerInitialised.Both;
				}
				else {
					SpellCheckerInitialised = AppSettings.enuSpellCheckerInitialised.DevExpressSpellChecker;
				}
				bRes = true;
			}
			catch (Exception ex) {
				ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Fatal);
			}
			return bRes;
		}

		#region Datum - Formate

		/// <summary>
		/// Read once when the object is created, from the assembly that is running this code.
		/// </summary>
		Version appVersion = Assembly.GetExecutingAssembly().GetName().Version;
		#endregion
		#endregion

		#region Screen - Optiken

		private System.Drawing.Icon mAppIconSmall;
		private ImageList mColGridImages;

		#endregion
		#region Environment - Variablen

		public bool mbEnableVisualStyles;
		public bool mbRunsInIde;
		public bool mbUseAccessibility;
		private bool mbFirstBarDockControl;
		#endregion
		#region AppSettings - Tabellen

		#region Private Variablen

		private DataTable dtVatSettings;
		private DataTable dtCountries;
		private DataTable dtConstants;
		#endregion
		#endregion

		#region MDI - Child - Control

		private Control menuSource;
		#endregion

		private DateTime mdtLicenceDuration;
		private int miIdLogin;
		private int miIDCashBox;
		private DateTime mdtNextReminder;

		#region Paning - Color - Variablen

		private string[] msPaletteNames;

		#endregion

		private StatusBarPanel mpnlInfo;

		/// <summary>
		/// Static paths and start-up flags are shared by all AppSettings instances; AppPath is used
		/// as a folder prefix and is expected to end with a backslash, as the dictionary paths
		/// show.
		/// </summary>
		public static string RegistryPath;
		public static string AppPath;
		public static string TemplatesPath;
		public static string FieldsPath;
		public static string StartForm;
		public static bool MainFormCustomSize;
		public static bool HighDPISettings;

		#region Weitere Module Dateigrößen

		/// <summary>
		/// Module and edition flags without an initialiser start as false, unlike the XML flags
		/// above, so each one stays off until licence handling sets it.
		/// </summary>
		private bool mbBETAVersion;
		private bool mbEnterpriseVersion;
		private bool mbCalculationModulInstalled;
		private bool mbDatanormImportModulInstalled;
		private bool mbGaebModulInstalled;
		private bool mbManufacturingModulInstalled;
		private bool mbObjectModulInstalled;
		private bool mbDatanormExportModulInstalled;
		private bool mbCashSaleModulInstalled;
		private bool mbOfferModulInstalled;
		private bool mbOrderModulInstalled;
		private bool mbDeliveryNoteModulInstalled;
		private bool mbLetterModulInstalled;
		private bool mbPriceRequestModulInstalled;
		private bool mbSupplierOrderModulInstalled;
		private bool mbExporttoOfficeModulInstalled;
		private bool mbInventoryModulInstalled;
		private bool mbAppointmentModulInstalled;
		private bool mbCompaniesModulInstalled;
		private bool mbServiceOrderModulInstalled;
		private bool mbStoreModulInstalled;
		private bool mbSchedulerModulInstalled;
		private bool mbAccountingExportModulInstalled;
		private bool mbeMailsModulInstalled;
		private bool mbPriceListModulInstalled;
		private bool mbCreditAdviceModulInstalled;
		private bool mbPocketPCModulInstalled;
		private bool mbArticleAssembliesModulInstalled;
		private bool mbPDFExportModulInstalled;
		private bool mbIntrastatModulInstalled;
		private bool mbCollectDeliveryNotesModulInstalled;
		private bool mbPocketPCTimeModuleInstalled;
		private bool mbInstrumentsModuleInstalled;
		private bool mbRoomsModuleInstalled;
		private bool mbCubeModuleInstalled;
		private bool mbMSOutlookModuleInstalled;
		private bool mbArticleMeasuresModuleInstalled;
		private bool mbOENORMModuleInstalled;
		private bool mbSpecificationsModuleInstalled;
		private bool mbXmlInvoiceModulInstalled;
		private bool mbActivitiesModulInstalled;
		private bool mbWorkingTimesModulInstalled;
		private bool mbAdressInfoCenterModulInstalled;
		private bool mbArticlesInfoCenterModulInstalled;
		private bool mbCashBoxModulInstalled;
		private bool mbRKSVCashBoxModulInstalled;
		private bool mbDocsTemplatesModulInstalled;

		private bool mbPrivacyInstalled;
		private bool mbBulkPricesInstalled;
		private bool mbEDIImportInstalled;
		private bool mbEDIExportInstalled;
		private bool mbUGLImportInstalled;
		private bool mbUGLExportInstalled;
		private bool mbIDSInterfaceInstalled;
		private bool mbDMSModulInstalled;
		private bool mbCRMModulInstalled;
		private bool mbComplaintModulInstalled;
		private bool mbGridExtendedModulInstalled;
		private bool mbOpenAIModulInstalled;
		private bool mbZUGFerdModulInstalled;
		#endregion

		/// <summary>
		/// A single encryption helper instance is created with the object and exposed through
		/// CryptoLib.
		/// </summary>
		private ZallaFen.Encryption.SDEncryption clsCrypto = new ZallaFen.Encryption.SDEncryption();

		/// <summary>
		/// The constructor does nothing; connections, tables and spell checkers are all set up
		/// later through the properties and loaders above.
		/// </summary>
		public AppSettings() {
		}
	}
}
