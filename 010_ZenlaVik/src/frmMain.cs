/*
 * The main application window, built from a settings object that every method here relies on for
 * its database connection, company id, dialogs and exception handler. The constructor applies the
 * settings to the form, builds the 16- and 32-pixel image lists and hands them to the settings,
 * the bar manager and the navigation bar, then creates an appointments reader on the shared
 * connection. CheckRecurrences asks whether due document templates should be generated.
 * LoadStartForm maps a configured start key to one of the form openers. SetupExternalSoftware
 * rebuilds a submenu from an ini file in the application folder, and SetOpticalStyle applies the
 * configured skin to the default look and feel.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using SDAccountingBase;
using SDArticlesBase;
using SDBarcode;
using AlneZo;
using SDCubeViewExe;
using SDErrorBase;
using SDExchangeBase;
using ZallaFen.GAEB;
using SDGlobalSettings;
using ZallaFen.IDSConnect;
using SDMSBase;
using CalreZa;
using SDMinimumStockBase;
using SDNotifier;
using SDObjectsBase;
using ZallaFen.Oenorm;
using BelmeTo;
using ZallaFen.OpenStreetMap;
using SDOrderbookBase;
using NORNENIX;
using CalvoLia;
using SDRemindersBase;
using ZallaFen.Controls.IO.SqlParser;
using SDStockBase;
using SDStock_ProcessBase;
using SDStock_TransferBase;
using SDTextProcessing;
using SDUpdateCurrencies;
using ZenlaVik.Facades;
using ZenlaVik.Helpers;
using ZenlaVik.Tables;
using ZenlaVik.ViewModels;
using SDXMLInvoice;
using SDZugFerd;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using XTextProcessing;
using Timer = System.Windows.Forms.Timer;

namespace ZenlaVik
{
    public partial class frmMain : XtraForm
    {
        #region Membervariablen und Konstruktoren

        /// <summary>
        /// Application settings passed into the constructor; every method below reads its
        /// connection, company id, paths, dialogs and exception handler from this object.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Appointments reader created at the end of the constructor on the same connection as the
        /// rest of the settings.
        /// </summary>
        private Appointments mclsNextReminder;
        private frmToday mfrmToday;
        private frmPrivacy_Requests mfrmPrivacyRequest;
        private ZallaFen.ProgressForm mfrmProgress;
        private bool mbDoAskQuitQuestion = true;
        private List<DataTable> lstKeyNumberTables;
        private ZallaFen.FTPDocsHelper mFTPDocsHelper;

        private IContainer components;
        private Timer timerReminder;
        private Timer timerMailstatus;
        private ColorDialog colorDialog1;
        /// <summary>
        /// Default look and feel component whose style SetOpticalStyle changes, either to a named
        /// skin or to the Office 2003 style.
        /// </summary>
        private DefaultLookAndFeel defaultLookAndFeelfrmMain;
        private BarManager barManager1;
        private Bar barMain;
        private BarDockControl barDockControlTop;
        private BarSubItem mnuSale;
        private BarLargeButtonItem mnuSale_Calc;
        private BarLargeButtonItem mnuSale_Offer;
        private BarLargeButtonItem mnuSale_Order;
        private BarSubItem mnuPurchase;
        private BarSubItem mnuManufacturing;
        private BarSubItem mnuDatas;
        private BarSubItem mnuAccounting;
        private BarSubItem mnuCorrespondence;
        private BarSubItem mnuPrinting;
        private BarSubItem mnuInventory;
        /// <summary>
        /// Setup menu whose Font is copied onto every button that SetupExternalSoftware generates,
        /// so those buttons match it.
        /// </summary>
        private BarSubItem mnuSetup;
        private BarSubItem mnuStyle;
        private BarLargeButtonItem mnuSale_ServiceOrder;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarLargeButtonItem mnuSale_DeliveryNote;
        private BarLargeButtonItem mnuSale_Invoice;
        private BarLargeButtonItem mnuSale_CreditAdvice;
        private BarLargeButtonItem mnuPurchase_PriceRequest;
        private BarLargeButtonItem mnuPurchase_Order;
        private BarLargeButtonItem mnuManufacturing_Order;
        private BarLargeButtonItem mnuManufacturing_CalcOrder;
        private BarLargeButtonItem mnuManufacturing_CalcArticle;
        private BarLargeButtonItem mnuDatas_Adress;
        private BarLargeButtonItem mnuDatas_Articles;
        private BarLargeButtonItem mnuDatas_Assemblies;
        private BarLargeButtonItem mnuSetup_Constants;
        private BarLargeButtonItem mnuDatas_Employees;
        private BarLargeButtonItem mnuSetup_RebatGroups;
        private BarLargeButtonItem mnuSetup_ArticlesGroups;
        private BarLargeButtonItem mnuSetup_Countries;
        private BarLargeButtonItem mnuSetup_PriceLists;
        private BarLargeButtonItem mnuDatas_Objects;
        private BarLargeButtonItem mnuSale_WorkingTimes;
        private BarLargeButtonItem mnuAccounting_Payments;
        private BarLargeButtonItem mnuAccounting_Dunning;
        private BarLargeButtonItem mnuAccounting_Accounts;
        private BarLargeButtonItem mnuAccounting_PrintJournal;
        private BarLargeButtonItem mnuAccounting_ExportFibu;
        private BarLargeButtonItem mnuCorrespondence_Letter;
        private BarLargeButtonItem mnuCorrespondence_EMail;
        private BarLargeButtonItem mnuCorrespondence_EMailIn;
        private BarLargeButtonItem mnuPrinting_Adress;
        private BarLargeButtonItem mnuPrinting_Article;
        private BarLargeButtonItem mnuPrinting_Objects;
        /// <summary>
        /// Its caption is used as the window title by LoadStartForm for both the analysis and the
        /// detail analysis start keys.
        /// </summary>
        private BarLargeButtonItem mnuPrinting_Analysis;
        private BarLargeButtonItem mnuPrinting_Sales;
        private BarLargeButtonItem mnuPrinting_SalesArticles;
        private BarLargeButtonItem mnuInventory_Booking;
        private BarLargeButtonItem mnuInventory_Print;
        private BarLargeButtonItem mnuInventory_Process;
        private BarLargeButtonItem mnuInventory_Stock;
        private BarLargeButtonItem mnuHelp_Help;
        private BarLargeButtonItem mnuSetup_Docs;
        private BarLargeButtonItem mnuSetup_Program;
        private BarLargeButtonItem mnuSetup_Codes;
        private BarLargeButtonItem mnuSetup_Permissions;
        private BarSubItem mnuStyleOffice;
        private BarCheckItem mnuStyle13;
        private BarCheckItem mnuStyle14;
        private BarCheckItem mnuStyle15;
        private BarCheckItem mnuStyle1;
        private BarCheckItem mnuStyle2;
        private BarCheckItem mnuStyle3;
        private BarCheckItem mnuStyle4;
        private BarCheckItem mnuStyle5;
        private BarCheckItem mnuStyle6;
        private BarCheckItem mnuStyle7;
        private BarCheckItem mnuStyle8;
        private BarCheckItem mnuStyle9;
        private BarCheckItem mnuStyle10;
        private BarCheckItem mnuStyle12;
        private BarSubItem mnuDatas_Exchange;
        private BarLargeButtonItem mnuDatas_Exchange_ArticlesImport;
        private BarLargeButtonItem mnuDatas_Exchange_ArticlesExport;
        private BarLargeButtonItem mnuDatas_Exchange_AdressImport;
        private BarLargeButtonItem mnuOffice_Termine;
        private BarLargeButtonItem mnuOffice_EmailIn;
        private BarLargeButtonItem mnuOffice_EmailOut;
        private BarLargeButtonItem mnuOffice_Contacts;
        private BarLargeButtonItem mnuOffice_Today;
        private BarLargeButtonItem mnuSetupDef;
        private BarLargeButtonItem mnuSetup_Exit;
        private BarDockControl barDockControl1;
        private BarLargeButtonItem mnuSetup_FormGenerator;
        private BarSubItem mnuSetup_SetupProgramm;
        private BarSubItem mnuSetup_SetupDatas;
        private BarLargeButtonItem mnuSetup_ArticleTypes;
        private BarSubItem mnuSale_Administration;
        private BarSubItem mnuPurchase_Administration;
        private BarLargeButtonItem mnuSale_Central;
        private BarLargeButtonItem mnuPurchase_Central;
        private BarLargeButtonItem mnuManufacturing_ReadyMessage;
        private BarLargeButtonItem mnuSale_CashSale;
        private Panel panel1;
        private BarCheckItem mnuNavigation;
        private NavBarControl navBarMain;
        private BarSubItem mnuNavigation_Style;
        private BarCheckItem mnuNavigation_Style_Standard;
        private BarCheckItem mnuNavigation_Style_XP2;
        private BarCheckItem mnuNavigation_Style_XPExplorer;
        private BarCheckItem mnuNavigation_Style_SkinExplorer;
        private BarCheckItem mnuNavigation_Style_NavigationPane;
        private BarCheckItem mnuNavigation_Style_AdvExplorer;
        private BarLargeButtonItem mnuSetup_ChangeCompany;
        private Label lblUser;
        private LabelControl lblCopyright;
        private BarLargeButtonItem mnuDatas_Exchange_Export;
        private BarLargeButtonItem mnuSetup_FormDesigner;
        private BarSubItem mnuSetup_SetupArticles;
        private BarLargeButtonItem mnuSetup_ArticlesOptions;
        private BarSubItem mnuSetup_SetupAdress;
        private BarLargeButtonItem mnuSetup_AdressOptions;
        private BarLargeButtonItem mnuSetup_SetupEMail;
        private BarLargeButtonItem mnuSetup_SetupManufactory;
        private BarLargeButtonItem mnuSetup_SetupSalesPrice;
        private BarLargeButtonItem mnuSetup_SetupInventory;
        private BarLargeButtonItem mnuSetup_SetupCurrency;
        private BarLargeButtonItem mnuSetup_SetupCalculation;
        private BarLargeButtonItem mnuSetup_SystemInformation;
        private BarLargeButtonItem mnuDatas_Exchange_XMLImport;
        private ContextMenuStrip cmnuOpenForms;
        private BarSubItem mnuSetup_SetupService;
        private BarLargeButtonItem mnuSetup_SetupService_ObjectGroups;
        private BarLargeButtonItem mnuSetup_Constants1;
        private BarLargeButtonItem mnuSetup_SetupService_ErrorGroups;
        private BarLargeButtonItem mnuPurchase_SupplierDeliveryNote;
        private BarLargeButtonItem mnuSetup_SetupService_Objects;
        private BarLargeButtonItem mnuSetup_DBTools;
        private BarLargeButtonItem mnuSale_DriverLog;
        private BarLargeButtonItem mnuDatas_Cars;
        private BarLargeButtonItem mnuPurchase_SupplierInvoice;
        private BarLargeButtonItem mnuPrinting_DetailAnalysis;
        private BarLargeButtonItem mnuPrinting_Intrastat;
        private BarSubItem mnuSetup_SetupFIBU;
        private BarLargeButtonItem mnuSetup_SetupVATSettings;
        private BarLargeButtonItem mnuSale_PocketTime;
        private BarLargeButtonItem mnuDatas_Instruments;
        private BarLargeButtonItem mnuSale_InstrumentsBooking;
        private BarLargeButtonItem mnuPrinting_Instruments;
        private BarLargeButtonItem mnuDatas_Rooms;
        private BarLargeButtonItem mnuPrinting_Rooms;
        private BarLargeButtonItem mnuSale_RoomsBooking;
        private BarCheckItem mnuStyle16;
        private BarCheckItem mnuStyle17;
        private BarCheckItem mnuStyle18;
        private BarCheckItem mnuStyle19;
        private BarSubItem mnuStyleClassic;
        private BarCheckItem mnuStyle20;
        private BarCheckItem mnuStyle21;
        private BarCheckItem mnuStyle22;
        private BarCheckItem mnuStyle23;
        private BarCheckItem mnuStyle24;
        private BarLargeButtonItem mnuDatas_Cube;
        private BarLargeButtonItem mnuSetup_ArticlePriceUpdate;
        private BarLargeButtonItem mnuDatas_Exchange_OutlookImport;
        private BarLargeButtonItem mnuPrinting_Labels;
        private BarSubItem mnuHelp;
        private BarLargeButtonItem mnuHelp_Update;
        private BarLargeButtonItem mnuDatas_Specifications;
        private BarLargeButtonItem mnuDatas_FullTextSearch;
        private BarLargeButtonItem mnuHelp_Restore_Index;
        private BarLargeButtonItem mnuSetup_ArticleMetalPricing;
        private BarLargeButtonItem mnuHelp_TeamViewer;
        private BarCheckItem mnuStyle25;
        private BarCheckItem barCheckItem1;
        private BarLargeButtonItem mnuSetup_OnlineCurrencies;
        private BarLargeButtonItem mnuAccounting_CashBook;
        private BarLargeButtonItem mnuInventory_ArticleDispo;
        private Timer timerStart;
        private BarLargeButtonItem mnuSetup_ChangeUser;
        private BarLargeButtonItem mnuPrinting_CashBox;
        private BarLargeButtonItem mnuSetup_SetupCashSale;
        private BarLargeButtonItem mnuPrinting_CashBox_Articles;
        private BarLargeButtonItem mnuSetup_ChangePassword;
        private BarSubItem mnuSetup_SetupCashSale_Menu;
        private BarLargeButtonItem mnuSetup_SetupCashSale_RKSV;
        private BarSubItem mnuSale_Templates;
        private BarLargeButtonItem mnuSale_Template_Order;
        private BarLargeButtonItem mnuSale_Template_OrderService;
        private BarLargeButtonItem mnuSale_Template_Invoice;
        private BarLargeButtonItem mnuSale_Template_Process;
        private BarLargeButtonItem mnuDatas_PrivacyRelations;
        private BarLargeButtonItem mnuPrinting_Privacy;
        private BarLargeButtonItem mnuSale_PrivacyRequest;
        /// <summary>
        /// Submenu filled at runtime by SetupExternalSoftware; it stays hidden unless
        /// ExternalSoftware.ini exists and holds at least one entry.
        /// </summary>
        private BarSubItem mnuExternalSoftware;
        private BarLargeButtonItem mnuDatas_Exchange_EDIImport;
        private BarLargeButtonItem mnuDatas_Exchange_EDIExport;
        private BarLargeButtonItem mnuInventory_MinimumStock;
        /// <summary>
        /// Both image lists are built by InitImageLists in the constructor and then shared with the
        /// settings object, the bar manager and the navigation bar.
        /// </summary>
        private ImageList imageList16;
        private ImageList imageList32;
        private BarLargeButtonItem mnuSetup_IDSSettings;
        private BarLargeButtonItem mnuDatas_DMS;
        private BarLargeButtonItem mnuSetup_Countries_Zip;
        private BarSubItem mnuInventory_SubMenue;
        private BarLargeButtonItem mnuSale_CRM;
        private BarSubItem mnuStyleZenlaVik;
        private BarCheckItem mnuStyle26;
        private BarCheckItem mnuStyle27;
        private BarCheckItem mnuStyle28;
        private BarCheckItem mnuStyle29;
        private BarCheckItem mnuStyle30;
        private BarLargeButtonItem mnuSale_Complaint;
        private BarLargeButtonItem mnuPrinting_Complaint;
        private BarLargeButtonItem mnuSale_KeyNumbers;
        private BarLargeButtonItem mnuSetup_LayoutAdmin;
        private BarLargeButtonItem mnuInventory_StockTransfer;
        private Timer timerFTP;
        private BarSubItem mnuScalingMode;
        private BarCheckItem mnuScalingMode_None;
        private BarCheckItem mnuScalingMode_Dpi;
        private BarCheckItem mnuScalingMode_Font;
        private BarLargeButtonItem mnuSetupDigitalAssistent;
        private Timer timerCurrencies;
        private BarLargeButtonItem mnuPrinting_Documents;

        /// <summary>
        /// Builds the main window in a fixed order: settings first, then the designer controls,
        /// then form setup, then images, so each step finds what the one before it prepared.
        /// </summary>
        public frmMain(AppSettings clsX)
        {
            // the application object
            mclsAppSettings = clsX;
            // The settings receive the form before InitializeComponent runs, so this call sees the
            // form without its designer controls.
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();

            // SetupForm is called here and again below; the second call comes after the Tag and
            // window state may have been changed for a custom size.
            mclsAppSettings.SetupForm(this);


            // With a custom main form size, the text "RestoreFormMeasures=False|" is removed from
            // the Tag and the window starts as a normal, manually placed window. Replace only
            // removes an exact, case-sensitive match that includes the trailing pipe; a Tag
            // without it is left unchanged.
            if (AppSettings.MainFormCustomSize == true)
            {
                // CString turns the Tag object into a string so that Replace can be used on it.
                string strTagX = ZallaFen.DataHandler.CString(this.Tag);
                strTagX = strTagX.Replace("RestoreFormMeasures=False|", "");
                Tag = strTagX;

                StartPosition = FormStartPosition.Manual;
                WindowState = FormWindowState.Normal;
            }

            // The second SetupForm call works with the edited Tag and window settings from the
            // custom-size branch.
            mclsAppSettings.SetupForm(this);
            base.TopLevel = true;

            // The image lists are handed on to the settings and the controls only after
            // InitImageLists has run.
            InitImageLists();

            mclsAppSettings.ImageList16 = imageList16;
            mclsAppSettings.ImageList32 = imageList32;

            // set image lists from the form
            barManager1.Images = imageList16;
            // Bar items draw from the 16-pixel list, while the navigation bar's large images come
            // from the 32-pixel list.
            navBarMain.LargeImages = imageList32;

            // set images to each bar item
            SetBarImageIndexes();

            // The reminder reader is built last, on the connection held by the settings object.
            mclsNextReminder = new Appointments(mclsAppSettings.Connection);
        }

        /// <summary>
        /// Replaces the default border painter with one that is given this form, its LookAndFeel
        /// and the global default WinForms font name, so the caption is drawn with that font.
        /// </summary>
        protected override FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        #endregion
        #region Steuerungsfunktionen

        /// <summary>
        /// prüft ob Rechnungsvorlagen fällig sind
        /// </summary>
        private void CheckRecurrences()
        {
            // Every error in the check, including a failed count query, is shown through
            // ShowException and goes no further, so the caller is never interrupted.
            try
            {
                // The check runs only when the document template module is installed; otherwise
                // nothing happens.
                if (mclsAppSettings.IsDocsTemplateModulInstalled == true)
                {
                    DocsMerchandise_Recurrences clsRecurrence = new DocsMerchandise_Recurrences(mclsAppSettings.Connection);
                    // Three fixed numeric codes are gathered and passed to CountOpen together with
                    // the current company id and today's date.
                    List<int> iArray = new List<int>();
                    iArray.Add(87);
                    iArray.Add(85);
                    iArray.Add(86);

                    // Only a count greater than zero leads to a prompt, so a count of zero stays
                    // silent.
                    if (clsRecurrence.CountOpen(iArray, mclsAppSettings.IdCompany, DateTime.Today) > 0)
                    {
                        string strQuestion = "Es gibt offene Termine aus den Dokumenten Vorlagen !" +
                            Environment.NewLine + "Wollen Sie diese nun generieren ?";

                        // Only a Yes answer opens the template processing form; any other answer
                        // leaves the open entries untouched.
                        if (mclsAppSettings.DisplayDialog(strQuestion) == DialogResult.Yes)
                        {
                            ShowTemplatesProcessForm();
                        }
                    }
                }
            }
            catch (Exception er)
            {
                mclsAppSettings.ExHandler.ShowException(er);   
            }
        }

        /// <summary>
        /// Öffnet das Formular aus der Ini Datei
        /// </summary>
        private void LoadStartForm()
        {
            // A null or empty StartForm setting opens nothing.
            if (string.IsNullOrEmpty(AppSettings.StartForm) == false)
            {
                string strKey = AppSettings.StartForm;

                // Each target accepts several keys, German captions as well as form class names,
                // and the match is an exact, case-sensitive string compare. For example,
                // "Einkauf", "Einkaufsverwaltung" and "frmAdministrationPurchase" all open
                // purchase administration, but "einkauf" matches no case.
                switch (strKey)
                {
                    case "Verkaufsverwaltung":
                    case "Verkauf":
                    case "frmAdministrationSales":
                        {
                            ShowSalesAdministration();
                            break;
                        }

                    case "Einkaufsverwaltung":
                    case "Einkauf":
                    case "frmAdministrationPurchase":
                        {
                            ShowPurchaseAdministration();
                            break;
                        }
                    case "Adressen":
                    case "frmAdress":
                        {
                            ShowAdressForm();
                            break;
                        }

                    case "Artikel":
                    case "frmArticles":
                        {
                            ShowArticlesForm();
                            break;
                        }

                    // The cash sale form is not opened directly. An F7 key event is passed to
                    // AppRoutines.WindowHandler with the settings, so it takes the same path as
                    // the keyboard shortcut.
                    case "Barverkauf":
                        {
                            AppRoutines.WindowHandler(new KeyEventArgs(Keys.F7), mclsAppSettings);
                            break;
                        }

                    case "DMS":
                    case "frmDMSMain":
                        {
                            ShowDMSForm();
                            break;
                        }
                    // Both analysis keys open frmReportsSelection with the same caption and differ
                    // only in the sixth argument, "analysis" here and "detail_analysis" below.
                    case "Analysis":
                    case "Auswertungen":
                        {
                            FormDisplay("frmReportsSelection",
                                        mnuPrinting_Analysis.Caption, false, false, "",
                                         "analysis", "");
                            break;
                        }
                    case "DetailAnalysis":
                    case "Journale":
                        {
                            FormDisplay("frmReportsSelection",
                                        mnuPrinting_Analysis.Caption, false, false, "",
                                         "detail_analysis", "");
                            break;
                        }
                    case "frmSalesInfo":
                    case "CRM":
                        {
                            ShowCRMForm();
                            break;
                        }

                    // Both keys open the journal print form, titled with the accounting print
                    // journal menu caption.
                    case "Journaldruck":
                    case "OPVerwaltungDruck":
                        {
                            FormDisplay("frmPrintJournal",
                                        mnuAccounting_PrintJournal.Caption);
                            break;
                        }
                    // Any key not listed above is silently ignored.
                    default:
                        {
                            // do nothing here
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// initialisert den Externen Software Button
        /// </summary>
        private void SetupExternalSoftware()
        {
            // These three locals record what has been started, so that the catch block closes only
            // the updates and the progress form that really exist.
            ZallaFen.ProgressForm frmProgressBar = null;
            bool bBarUpdate = false;
            bool bMenuUpdate = false;

            try
            {
                // The submenu is hidden first, so it stays hidden when the ini file is missing or
                // has no entries.
                mnuExternalSoftware.Visibility = BarItemVisibility.Never;

                // The file name is appended directly to AppPath, so AppPath must already end with
                // a directory separator.
                string strPath = AppSettings.AppPath + "ExternalSoftware.ini";

                if (File.Exists(strPath) == true)
                {
                    // The flag is set immediately after BeginUpdate, so an exception raised at any
                    // later point still gets a matching EndUpdate in the catch block.
                    barManager1.BeginUpdate();
                    bBarUpdate = true;

                    var clsIniRead = new ZallaFen.IniFileHandler();
                    // ThrowIt passes read errors up to the catch block below, where any updates
                    // already begun are ended and the error is displayed.
                    clsIniRead.Read(strPath, ZallaFen.IniFileHandler.enuExHandling.ThrowIt);
                    var lstValues = clsIniRead.IniItemList;

                    // The submenu becomes visible only if the file yields at least one entry; with
                    // an empty file it stays hidden, its links are still cleared and the loop does
                    // not run.
                    if (lstValues.Count > 0)
                    {
                        mnuExternalSoftware.Visibility = BarItemVisibility.Always;
                    }

                    int iMaxValue = lstValues.Count;

                    mnuExternalSoftware.BeginUpdate();
                    bMenuUpdate = true;
                    // Existing links are removed first, so running this again rebuilds the submenu
                    // instead of adding a second copy of each entry.
                    mnuExternalSoftware.ItemLinks.Clear();

                    for (int k = 0; k <= (iMaxValue - 1); k++)
                    {
                        // A progress window appears only for more than five entries and is created
                        // on the first pass. With six entries, for example, its maximum is 6 and
                        // its status reads "Zeile 1 von 6" through "Zeile 6 von 6".
                        if (k == 0 && iMaxValue > 5)
                        {
                            frmProgressBar = new ZallaFen.ProgressForm("generiere Menü...", "", iMaxValue, 9f);
                            frmProgressBar.Show();
                        }

                        // Each item is cast to IniItem; an item of another type raises an
                        // InvalidCastException, which ends in the catch block.
                        var lstValue = (ZallaFen.IniFileHandler.IniItem)lstValues[k];
                      

                        // The entry's field name becomes the button caption, and its value is
                        // stored in Tag so that the shared barItem_ItemClick handler can read it
                        // from the clicked item.
                        var btn = new BarLargeButtonItem(barManager1, lstValue.Fieldname);
                        // Each new button takes an id one above the manager's current highest item
                        // id.
                        btn.Id = barManager1.MaxItemId + 1;
                        // The name is built from the loop index, so buttons from one run are
                        // mnuexternalSoftware_0, mnuexternalSoftware_1 and so on.
                        btn.Name = "mnuexternalSoftware_" + k.ToString();
                        btn.Visibility = BarItemVisibility.Always;
                        btn.Tag = lstValue.Value;
                        btn.Appearance.Font = mnuSetup.Font;
                        btn.Appearance.Options.UseFont = true;
                        btn.ItemClick += barItem_ItemClick;
                        mnuExternalSoftware.AddItem(btn);

                        if (frmProgressBar != null)
                        {
                            frmProgressBar.StepAndStatus("Zeile " + (k + 1).ToString() + " von " + iMaxValue.ToString());
                        }
                       
                    }

                    // The updates are ended in reverse order, and each flag is cleared at once so
                    // that a later exception cannot end the same update twice.
                    mnuExternalSoftware.EndUpdate();
                    bMenuUpdate = false;
                    barManager1.EndUpdate();
                    bBarUpdate = false;

                    // The progress window exists only when more than five entries were processed.
                    if (frmProgressBar != null)
                    {
                        frmProgressBar.CloseAndDispose();
                    }
                }
            }
            catch (Exception er)
            {
                // Ends only the updates whose flags are still set, then closes and disposes any
                // progress window, and finally displays the error without rethrowing it.
                if (bMenuUpdate)
                {
                    mnuExternalSoftware.EndUpdate();
                }
                if (bBarUpdate)
                {
                    barManager1.EndUpdate();
                }
                if (frmProgressBar != null)
                {
                    frmProgressBar.Close();
                    frmProgressBar.Dispose();
                }
                mclsAppSettings.ExHandler.HandleException(er,
                                                          ZallaFen.ExHandler.enuExHandling.DisplayIt);
            }
        }

        /// <summary>
        /// setzt die Default Farben aus der Ini Datei
        /// </summary>
        private void SetOpticalStyle()
        {
            try
            {
                // The exact string "Office 2003" selects the built-in Office 2003 style and also
                // sets Style explicitly; any other value is passed to SetSkinStyle as a skin name.
                if (mclsAppSettings.OpticalStyle != "Office 2003")
                {
                    defaultLookAndFeelfrmMain.LookAndFeel.SetSkinStyle(mclsAppSettings.OpticalStyle);
                }
                else
                {
                    defaultLookAndFeelfrmMain.LookAndFeel.SetOffice2003Style();
                    defaultLookAndFeelfrmMain.LookAndFeel.Style = LookAndFeelStyle.Office2003;
                }
            }
            catch (Exception er)
            {
                // A failure while applying the style is displayed and not rethrown, so the look
                // and feel stays as it was before the call.
                mclsAppSettings.ExHandler.HandleException(er,
                                                          ZallaFen.ExHandler.enuExHandling.DisplayIt);
            }
        }
        #endregion

    }
}
