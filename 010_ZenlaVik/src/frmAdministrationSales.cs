/*
 * Lists sales documents of one type per tab in a single shared grid, loading them in batches from
 * the database with computed net, gross and VAT figures. It also opens the editor, print,
 * conversion, XML export, history and search dialogs for the focused row. The selected tab index
 * decides the document type that every query and action uses; for orders, invoices and service
 * orders the template checkbox also takes part. DetailsDisplay builds the SQL through
 * GetSQLString, runs GetRecords inside a wait dialog, takes the result back from the mdtblTmp
 * field and binds it to the grid. Scrolling to the last row appends a further batch the same way.
 * Load must run SetupGrid before the first query, because the grid columns, check editors and
 * format conditions are created there and DisplayFreeStatus later retitles them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;
using DevExpress.XtraEditors.Controls;

using ZallaFen;
using ZallaFen.Controls.IO;
using ZallaFen.XML;

using SDImages;

using ZenlaVik.Tables;

namespace ZenlaVik
{
    /// <summary>
    /// Keeps the AppSettings instance passed to the constructor for its whole lifetime. Queries,
    /// permission checks, ini values, images and exception reports all go through it, so it must be
    /// non-null before any member below runs.
    /// </summary>
    public class frmAdministrationSales : XtraForm
    {
        #region Membervariablen

        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        /// <summary>
        /// Its SelectedTabPageIndex is the single source of the current document type:
        /// CurrentDocType and DisplayGrid switch on it, and the csDocType constants must match the
        /// order in which pages are added to TabPages.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl TabControlSales;
        private DevExpress.XtraTab.XtraTabPage TabPageOffer;
        private DevExpress.XtraTab.XtraTabPage TabPageOrder;
        private DevExpress.XtraTab.XtraTabPage TabPageDelivery;
        private DevExpress.XtraTab.XtraTabPage TabPageInvoice;
        private DevExpress.XtraTab.XtraTabPage TabPage;
        private DevExpress.XtraTab.XtraTabPage TabPageCustomerService;
        private DevExpress.XtraTab.XtraTabPage TabPageCreditAdvice;
        private DevExpress.XtraTab.XtraTabPage TabPageCashSale;
        private DevExpress.XtraEditors.LabelControl lblSuchbegriff;
        private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
        /// <summary>
        /// One grid control serves every tab. DisplayGrid re-parents it into the selected page, and
        /// its DataSource is always the DataTable produced by GetRecords, possibly extended by
        /// GridView1_TopRowChanged.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdDatas;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private DevExpress.XtraEditors.SimpleButton btnXMLExport;
        private DevExpress.XtraEditors.SimpleButton btnDocumentOptions;
        /// <summary>
        /// Editors for the FreeStatus1 to FreeStatus3 columns. SetupGrid registers them with the
        /// grid and sets only the unchecked picture; DisplayFreeStatus later sets caption and
        /// checked picture from the status XML.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkFreeEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkFreeEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkFreeEdit3;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnDocConvertTo;
        private DevExpress.XtraEditors.SimpleButton btnCollectDeliveryNotes;
        /// <summary>
        /// Read by GetSQLString at query time to add the CompletelyProcessed filter; its state is
        /// written to IniValues on closing and restored in Load.
        /// </summary>
        private ZallaFen.Controls.IO.SDCheckBox pchkOnlyNotProcessed;
        /// <summary>
        /// Read by GetSQLString to restrict rows to those whose LastUser matches the current user,
        /// or the literal ADMIN for administrators.
        /// </summary>
        private ZallaFen.Controls.IO.SDCheckBox pchkOnlyOwnDocs;
        private ZallaFen.SDLocalizer localizer;
        private System.ComponentModel.IContainer components;

        private AppSettings mclsAppSettings;
        private ZallaFen.ParamString mPosDatas;

        private ZallaFen.SDCustomFormatter SDCustomformater;

        /// <summary>
        /// Helper created once in the constructor and used mainly for DocText lookups; reading,
        /// printing, options and conversion each create their own DocsMerchandise bound to the
        /// row's company and type.
        /// </summary>
        private ZenlaVik.Tables.DocsMerchandise mclsDocs;

        /// <summary>
        /// Cache of the free-status XML; DisplayFreeStatus loads it at most once, on the first call
        /// that finds the configured file, and reuses it on every later tab change.
        /// </summary>
        private System.Xml.XmlDocument cxmlDoc;
        private ZallaFen.XML.SDXML clsXML;

        private DevExpress.XtraEditors.SimpleButton btnDocumentHistory;

        /// <summary>
        /// Hand-over buffer between GetRecords and its callers: GetRecords runs as a WaitForm
        /// callback and stores its table here, and DetailsDisplay and GridView1_TopRowChanged read
        /// it after the dialog closes.
        /// </summary>
        private System.Data.DataTable mdtblTmp;
        /// <summary>
        /// Filled by FillTableHistory inside a wait dialog and then passed to the history chart
        /// form by ShowDocsHistory.
        /// </summary>
        private System.Data.DataTable mdtblTmpHistory;
        /// <summary>
        /// Time of the last batch appended on scrolling; DateTime.MinValue until the first one,
        /// which disables the 1.5 second throttle in GridView1_TopRowChanged.
        /// </summary>
        private DateTime mdLastExecution;

        /// <summary>
        /// Hidden on load and shown by DetailsDisplay only for order, invoice and service order
        /// tabs when the user has the matching template permission; when checked, CurrentDocType
        /// returns the template type.
        /// </summary>
        private ZallaFen.Controls.IO.SDCheckBox pchkTemplates;

        private DevExpress.XtraTab.XtraTabPage TabPageAdditionalDocument;
        private DevExpress.XtraEditors.GroupControl groupControlDescription;
        /// <summary>
        /// Holds the displayed row count as a plain integer; GridView1_TopRowChanged parses it back
        /// to find the last row, so it must not be formatted.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblDocsCount;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        /// <summary>
        /// Shows the summed SumNet column formatted as #,##0.00; GridView1_TopRowChanged parses
        /// this text back with CDouble before adding a new batch.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblDocSumVAT;
        /// <summary>
        /// Shows the summed Sum column, net plus VAT, formatted as #,##0.00; it is parsed back the
        /// same way as lblDocSumVAT.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblDocSum;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Standard grid context menu from AppSettings; ExtendContextMenue inserts the document
        /// entries at its top, and GridView1_ShowGridMenu shows it.
        /// </summary>
        private ContextMenuStrip coMenue;

        #endregion

        #region Konstanten

        /// <summary>
        /// Tab positions in the order the pages are added to TabControlSales. Position 7 is the
        /// optional extra page for IniValues.AdditionalDocTypeSales and appears as a literal in
        /// CurrentDocType and DisplayGrid.
        /// </summary>
        private const short csDocTypeOffer = 0;
        private const short csDocTypeOrder = 1;
        private const short csDocTypeDelivery = 2;
        private const short csDocTypeInvoice = 3;
        private const short csDocTypeCustomerService = 4;
        private const short csDocTypeCreditAdvice = 5;
        private const short csDocTypeCashSale = 6;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor der Klasse
        /// </summary>
        /// 
        public frmAdministrationSales(AppSettings clsAppSettings)
        {
            // SetFormValues runs before InitializeComponent and SetupForm after it, so only the
            // second sees the child controls. A failure here is reported to the user and the event
            // log instead of being thrown, so the form may be shown partly initialised.
            try
            {
                //Initialisieren;
                mclsAppSettings = clsAppSettings;

                mclsAppSettings.SetFormValues(this);

                InitializeComponent();

                mclsAppSettings.SetupForm(this);

                this.localizer = new ZallaFen.SDLocalizer();

                this.SDCustomformater = new ZallaFen.SDCustomFormatter();

                // The connection and the distinct-sums option are fixed here; DocSumsDigits sets
                // the rounding used for document sums from the configured default decimal places.
                mclsDocs = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                mclsDocs.DocSumsDigits = mclsAppSettings.IniValues.DocsDefaultDecimalPlaces;

                // The boolean flags select which standard entries the shared menu builder
                // includes; the document-specific entries are added later in Load through
                // ExtendContextMenue.
                coMenue = mclsAppSettings.ContextMenue("GridStandard", false, true, true, false, false, true);
                
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.MsgAndEventLog);
            }
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Replaces the default border painter so the form frame is drawn with the application's
        /// default font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        ///	Wird vom Windows Form Designer unterstützt
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The Localizer event is static, so this handler, added in Load, must be removed here;
            // otherwise the static event would keep a reference to the closed form and keep
            // calling it.
            DevExpress.XtraEditors.Controls.Localizer.ActiveChanged -= new EventHandler(Localizer_ActiveChanged);
            // Saves the form values before the controls are disposed, as the counterpart of
            // SetFormValues in the constructor.
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Passed-through parameter object; this form only stores and returns it.
        /// </summary>
        public ZallaFen.ParamString PosDatas
        {
            get
            {
                return mPosDatas;
            }
            set
            {
                mPosDatas = value;
            }
        }

        /// <summary>
        /// Company of the logged-in context; used for new documents, the window caption and the
        /// company filter in GetSQLString.
        /// </summary>
        private int IdCompany
        {
            get
            {
                return mclsAppSettings.IdCompany;
            }
        }

        /// <summary>
        /// Indices of the selected grid rows as returned by the grid helper; CurrentRowIndex turns
        /// a null result into -1.
        /// </summary>
        private int[] SelectedRows
        {
            get
            {
                return SDGridHelper.SelectedRowIndex(grdDatas);
            }
        }

        /// <summary>
        /// True when more than one row is selected.
        /// </summary>
        private bool IsMultiSelected
        {
            get
            {
                bool bResult = false;
                if (SelectedRows.Length > 1)
                    bResult = true;
                return bResult;
            }
        }

        /// <summary>
        /// First selected row index, or -1 when the helper returns null or an empty array; indexing
        /// an empty array throws, and the catch maps that to -1. Callers treat -1 as nothing
        /// selected and skip their action.
        /// </summary>
        private int CurrentRowIndex
        {
            get
            {
                try
                {
                    int[] iResult = SelectedRows;
                    return (iResult == null ? -1 : iResult[0]);
                }
                catch
                {
                    return -1;
                }

            }
        }

        /// <summary>
        /// Maps the tab position to a document type. Orders, invoices and service orders switch to
        /// their template type while pchkTemplates is checked; for example, tab 3 with the box
        /// checked gives SDBil.DocType.InvoiceTemplate. Any index outside 0 to 7 yields 0.
        /// </summary>
        private int CurrentDocType
        {
            get
            {
                switch (TabControlSales.SelectedTabPageIndex)
                {
                    case csDocTypeOffer:
                        return SDBil.DocType.Offer;

                    case csDocTypeOrder:
                        if (pchkTemplates.Checked)
                            return SDBil.DocType.OrderTemplate;
                        else
                            return SDBil.DocType.Order;

                    case csDocTypeDelivery:
                        return SDBil.DocType.Delivery;

                    case csDocTypeInvoice:
                        if (pchkTemplates.Checked)
                            return SDBil.DocType.InvoiceTemplate;
                        else
                            return SDBil.DocType.Invoice;

                    case csDocTypeCustomerService:
                        if (pchkTemplates.Checked)
                            return SDBil.DocType.ServiceOrderTemplate;
                        else
                            return SDBil.DocType.ServiceOrder;

                    case csDocTypeCreditAdvice:
                        return SDBil.DocType.CreditAdvice;

                    case csDocTypeCashSale:
                        return SDBil.DocType.CashSale;

                    // The extra tab shows whatever type IniValues.AdditionalDocTypeSales names;
                    // Load makes the page visible only when that value is greater than zero.
                    case 7:
                        return mclsAppSettings.IniValues.AdditionalDocTypeSales;
                }
                //Default
                return 0;
            }
        }

        /// <summary>
        /// Display name of the current type as returned by DocText, so it follows the template
        /// checkbox as well.
        /// </summary>
        public string CurrentDocTypeText
        {
            get
            {
                return mclsDocs.DocText(this.CurrentDocType);
            }
        }
        #endregion

        #region Event-Handler

        /// <summary>
        /// Builds the layout and wires the event handlers. The grid starts inside TabPageOffer and
        /// is moved by DisplayGrid. TabPageAdditionalDocument stays hidden until Load, and
        /// KeyPreview lets the form see keys before the focused control.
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
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.TabControlSales = new DevExpress.XtraTab.XtraTabControl();
            this.TabPageOffer = new DevExpress.XtraTab.XtraTabPage();
            this.grdDatas = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.TabPageOrder = new DevExpress.XtraTab.XtraTabPage();
            this.TabPageDelivery = new DevExpress.XtraTab.XtraTabPage();
            this.TabPageInvoice = new DevExpress.XtraTab.XtraTabPage();
            this.TabPageCustomerService = new DevExpress.XtraTab.XtraTabPage();
            this.TabPageCreditAdvice = new DevExpress.XtraTab.XtraTabPage();
            this.TabPageCashSale = new DevExpress.XtraTab.XtraTabPage();
            this.TabPageAdditionalDocument = new DevExpress.XtraTab.XtraTabPage();
            this.TabPage = new DevExpress.XtraTab.XtraTabPage();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
            this.lblSuchbegriff = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btnXMLExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnDocumentOptions = new DevExpress.XtraEditors.SimpleButton();
            this.chkFreeEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkFreeEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkFreeEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnDocConvertTo = new DevExpress.XtraEditors.SimpleButton();
            this.btnCollectDeliveryNotes = new DevExpress.XtraEditors.SimpleButton();
            this.pchkOnlyNotProcessed = new ZallaFen.Controls.IO.SDCheckBox();
            this.pchkOnlyOwnDocs = new ZallaFen.Controls.IO.SDCheckBox();
            this.btnDocumentHistory = new DevExpress.XtraEditors.SimpleButton();
            this.pchkTemplates = new ZallaFen.Controls.IO.SDCheckBox();
            this.groupControlDescription = new DevExpress.XtraEditors.GroupControl();
            this.lblDocsCount = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblDocSumVAT = new DevExpress.XtraEditors.LabelControl();
            this.lblDocSum = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.TabControlSales)).BeginInit();
            this.TabControlSales.SuspendLayout();
            this.TabPageOffer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreeEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreeEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreeEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkOnlyNotProcessed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkOnlyOwnDocs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkTemplates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDescription)).BeginInit();
            this.groupControlDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew.Location = new System.Drawing.Point(157, 554);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Neu";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnNew.SuperTip = superToolTip1;
            this.btnNew.TabIndex = 20;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(203, 554);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Bearbeiten";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnEdit.SuperTip = superToolTip2;
            this.btnEdit.TabIndex = 21;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // TabControlSales
            // 
            this.TabControlSales.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabControlSales.Location = new System.Drawing.Point(6, 84);
            this.TabControlSales.Name = "TabControlSales";
            this.TabControlSales.SelectedTabPage = this.TabPageOffer;
            this.TabControlSales.Size = new System.Drawing.Size(869, 466);
            this.TabControlSales.TabIndex = 1040;
            this.TabControlSales.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabPageOffer,
            this.TabPageOrder,
            this.TabPageDelivery,
            this.TabPageInvoice,
            this.TabPageCustomerService,
            this.TabPageCreditAdvice,
            this.TabPageCashSale,
            this.TabPageAdditionalDocument});
            this.TabControlSales.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabControlSales_IndexChange);
            // 
            // TabPageOffer
            // 
            this.TabPageOffer.Controls.Add(this.grdDatas);
            this.TabPageOffer.Name = "TabPageOffer";
            this.TabPageOffer.Size = new System.Drawing.Size(862, 431);
            this.TabPageOffer.Text = "Angebot";
            // 
            // grdDatas
            // 
            this.grdDatas.Location = new System.Drawing.Point(43, 36);
            this.grdDatas.MainView = this.GridView1;
            this.grdDatas.Name = "grdDatas";
            this.grdDatas.Size = new System.Drawing.Size(388, 127);
            this.grdDatas.TabIndex = 1044;
            this.grdDatas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdDatas.DoubleClick += new System.EventHandler(this.grdDatas_DoubleClick);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdDatas;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.TopRowChanged += new System.EventHandler(this.GridView1_TopRowChanged);
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
            // 
            // TabPageOrder
            // 
            this.TabPageOrder.Name = "TabPageOrder";
            this.TabPageOrder.Size = new System.Drawing.Size(862, 431);
            this.TabPageOrder.Text = "Auftrag";
            // 
            // TabPageDelivery
            // 
            this.TabPageDelivery.Name = "TabPageDelivery";
            this.TabPageDelivery.Size = new System.Drawing.Size(862, 431);
            this.TabPageDelivery.Text = "Lieferschein";
            // 
            // TabPageInvoice
            // 
            this.TabPageInvoice.Name = "TabPageInvoice";
            this.TabPageInvoice.Size = new System.Drawing.Size(862, 431);
            this.TabPageInvoice.Text = "Rechnung";
            // 
            // TabPageCustomerService
            // 
            this.TabPageCustomerService.Name = "TabPageCustomerService";
            this.TabPageCustomerService.Size = new System.Drawing.Size(862, 431);
            this.TabPageCustomerService.Text = "Kundendienstauftrag";
            // 
            // TabPageCreditAdvice
            // 
            this.TabPageCreditAdvice.Name = "TabPageCreditAdvice";
            this.TabPageCreditAdvice.Size = new System.Drawing.Size(862, 431);
            this.TabPageCreditAdvice.Text = "Gutschrift";
            // 
            // TabPageCashSale
            // 
            this.TabPageCashSale.Name = "TabPageCashSale";
            this.TabPageCashSale.Size = new System.Drawing.Size(862, 431);
            this.TabPageCashSale.Text = "Barverkauf";
            // 
            // TabPageAdditionalDocument
            // 
            this.TabPageAdditionalDocument.Name = "TabPageAdditionalDocument";
            this.TabPageAdditionalDocument.PageVisible = false;
            this.TabPageAdditionalDocument.Size = new System.Drawing.Size(862, 431);
            this.TabPageAdditionalDocument.Text = "Zusatzdokument";
            // 
            // TabPage
            // 
            this.TabPage.Name = "TabPage";
            this.TabPage.Size = new System.Drawing.Size(330, 50);
            this.TabPage.Text = "xtraTabPage1";
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Dokumentdaten";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // txtSuchfeld
            // 
            this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point(12, 572);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(86, 26);
            this.txtSuchfeld.TabIndex = 1;
            this.txtSuchfeld.TypeCode = 0;
            this.txtSuchfeld.UseParentFont = true;
            this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // lblSuchbegriff
            // 
            this.lblSuchbegriff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSuchbegriff.Location = new System.Drawing.Point(15, 552);
            this.lblSuchbegriff.Name = "lblSuchbegriff";
            this.lblSuchbegriff.Size = new System.Drawing.Size(80, 19);
            this.lblSuchbegriff.TabIndex = 1043;
            this.lblSuchbegriff.Text = "Suchbegriff";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(829, 554);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Abbrechen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnCancel.SuperTip = superToolTip3;
            this.btnCancel.TabIndex = 1044;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSearch.Location = new System.Drawing.Point(111, 554);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Suchen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnSearch.SuperTip = superToolTip4;
            this.btnSearch.TabIndex = 1045;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefresh.Location = new System.Drawing.Point(287, 554);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Ansicht aktualisieren";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnRefresh.SuperTip = superToolTip5;
            this.btnRefresh.TabIndex = 1046;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnXMLExport
            // 
            this.btnXMLExport.Location = new System.Drawing.Point(188, 18);
            this.btnXMLExport.Name = "btnXMLExport";
            this.btnXMLExport.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "XML Export";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnXMLExport.SuperTip = superToolTip6;
            this.btnXMLExport.TabIndex = 1047;
            this.btnXMLExport.Click += new System.EventHandler(this.btnXMLExport_Click);
            // 
            // btnDocumentOptions
            // 
            this.btnDocumentOptions.Location = new System.Drawing.Point(27, 18);
            this.btnDocumentOptions.Name = "btnDocumentOptions";
            this.btnDocumentOptions.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Dokumenteinstellungen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnDocumentOptions.SuperTip = superToolTip7;
            this.btnDocumentOptions.TabIndex = 1048;
            this.btnDocumentOptions.Click += new System.EventHandler(this.btnDocumentOptions_Click);
            // 
            // chkFreeEdit1
            // 
            this.chkFreeEdit1.Name = "chkFreeEdit1";
            // 
            // chkFreeEdit2
            // 
            this.chkFreeEdit2.Name = "chkFreeEdit2";
            // 
            // chkFreeEdit3
            // 
            this.chkFreeEdit3.Name = "chkFreeEdit3";
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(142, 18);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "Drucken";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnPrint.SuperTip = superToolTip8;
            this.btnPrint.TabIndex = 1049;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnDocConvertTo
            // 
            this.btnDocConvertTo.Location = new System.Drawing.Point(254, 18);
            this.btnDocConvertTo.Name = "btnDocConvertTo";
            this.btnDocConvertTo.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem9.Text = "Dokument übernehmen";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnDocConvertTo.SuperTip = superToolTip9;
            this.btnDocConvertTo.TabIndex = 1050;
            this.btnDocConvertTo.Click += new System.EventHandler(this.btnDocConvertTo_Click);
            // 
            // btnCollectDeliveryNotes
            // 
            this.btnCollectDeliveryNotes.Location = new System.Drawing.Point(300, 18);
            this.btnCollectDeliveryNotes.Name = "btnCollectDeliveryNotes";
            this.btnCollectDeliveryNotes.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "Lieferscheinabrechnung";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnCollectDeliveryNotes.SuperTip = superToolTip10;
            this.btnCollectDeliveryNotes.TabIndex = 1051;
            this.btnCollectDeliveryNotes.Click += new System.EventHandler(this.btnCollectDeliveryNotes_Click);
            // 
            // pchkOnlyNotProcessed
            // 
            this.pchkOnlyNotProcessed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pchkOnlyNotProcessed.DataField = "";
            this.pchkOnlyNotProcessed.Location = new System.Drawing.Point(343, 553);
            this.pchkOnlyNotProcessed.Name = "pchkOnlyNotProcessed";
            this.pchkOnlyNotProcessed.Properties.Caption = "  nur nicht erledigte";
            this.pchkOnlyNotProcessed.Size = new System.Drawing.Size(165, 24);
            this.pchkOnlyNotProcessed.TabIndex = 1052;
            this.pchkOnlyNotProcessed.UseParentFont = true;
            // 
            // pchkOnlyOwnDocs
            // 
            this.pchkOnlyOwnDocs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pchkOnlyOwnDocs.DataField = "";
            this.pchkOnlyOwnDocs.Location = new System.Drawing.Point(343, 574);
            this.pchkOnlyOwnDocs.Name = "pchkOnlyOwnDocs";
            this.pchkOnlyOwnDocs.Properties.Caption = "  nur eigene";
            this.pchkOnlyOwnDocs.Size = new System.Drawing.Size(150, 24);
            this.pchkOnlyOwnDocs.TabIndex = 1053;
            this.pchkOnlyOwnDocs.UseParentFont = true;
            // 
            // btnDocumentHistory
            // 
            this.btnDocumentHistory.Location = new System.Drawing.Point(73, 18);
            this.btnDocumentHistory.Name = "btnDocumentHistory";
            this.btnDocumentHistory.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem11.Text = "Dokumentenverlauf";
            superToolTip11.Items.Add(toolTipTitleItem11);
            this.btnDocumentHistory.SuperTip = superToolTip11;
            this.btnDocumentHistory.TabIndex = 1054;
            this.btnDocumentHistory.Click += new System.EventHandler(this.btnDocumentHistory_Click);
            // 
            // pchkTemplates
            // 
            this.pchkTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pchkTemplates.DataField = "";
            this.pchkTemplates.Location = new System.Drawing.Point(532, 553);
            this.pchkTemplates.Name = "pchkTemplates";
            this.pchkTemplates.Properties.Caption = "  Vorlagen";
            this.pchkTemplates.Size = new System.Drawing.Size(113, 24);
            this.pchkTemplates.TabIndex = 1055;
            this.pchkTemplates.UseParentFont = true;
            // 
            // groupControlDescription
            // 
            this.groupControlDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlDescription.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlDescription.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupControlDescription.Controls.Add(this.lblDocsCount);
            this.groupControlDescription.Controls.Add(this.labelControl2);
            this.groupControlDescription.Controls.Add(this.lblDocSumVAT);
            this.groupControlDescription.Controls.Add(this.lblDocSum);
            this.groupControlDescription.Controls.Add(this.labelControl1);
            this.groupControlDescription.Location = new System.Drawing.Point(569, 3);
            this.groupControlDescription.Margin = new System.Windows.Forms.Padding(0);
            this.groupControlDescription.Name = "groupControlDescription";
            this.groupControlDescription.Size = new System.Drawing.Size(304, 75);
            this.groupControlDescription.TabIndex = 1058;
            this.groupControlDescription.Text = "Info";
            // 
            // lblDocsCount
            // 
            this.lblDocsCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocsCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDocsCount.Location = new System.Drawing.Point(71, 52);
            this.lblDocsCount.Margin = new System.Windows.Forms.Padding(0);
            this.lblDocsCount.Name = "lblDocsCount";
            this.lblDocsCount.Size = new System.Drawing.Size(48, 19);
            this.lblDocsCount.TabIndex = 1045;
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Location = new System.Drawing.Point(5, 52);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(0);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 19);
            this.labelControl2.TabIndex = 1044;
            this.labelControl2.Text = "Anzahl";
            // 
            // lblDocSumVAT
            // 
            this.lblDocSumVAT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocSumVAT.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDocSumVAT.Location = new System.Drawing.Point(208, 28);
            this.lblDocSumVAT.Margin = new System.Windows.Forms.Padding(0);
            this.lblDocSumVAT.Name = "lblDocSumVAT";
            this.lblDocSumVAT.Size = new System.Drawing.Size(89, 18);
            this.lblDocSumVAT.TabIndex = 1040;
            // 
            // lblDocSum
            // 
            this.lblDocSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocSum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDocSum.Location = new System.Drawing.Point(208, 52);
            this.lblDocSum.Margin = new System.Windows.Forms.Padding(0);
            this.lblDocSum.Name = "lblDocSum";
            this.lblDocSum.Size = new System.Drawing.Size(89, 19);
            this.lblDocSum.TabIndex = 1038;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Location = new System.Drawing.Point(124, 52);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(63, 19);
            this.labelControl1.TabIndex = 1041;
            this.labelControl1.Text = "Summen";
            // 
            // frmAdministrationSales
            // 
            this.ClientSize = new System.Drawing.Size(878, 599);
            this.Controls.Add(this.groupControlDescription);
            this.Controls.Add(this.pchkTemplates);
            this.Controls.Add(this.btnDocumentHistory);
            this.Controls.Add(this.pchkOnlyOwnDocs);
            this.Controls.Add(this.pchkOnlyNotProcessed);
            this.Controls.Add(this.btnCollectDeliveryNotes);
            this.Controls.Add(this.btnDocConvertTo);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnDocumentOptions);
            this.Controls.Add(this.btnXMLExport);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblSuchbegriff);
            this.Controls.Add(this.TabControlSales);
            this.Controls.Add(this.txtSuchfeld);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.KeyPreview = true;
            this.Name = "frmAdministrationSales";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Verkauf";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAdministrationSales_FormClosing);
            this.Load += new System.EventHandler(this.frmAdministrationSales_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmArticlesSupplier_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSalesAdministration_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.TabControlSales)).EndInit();
            this.TabControlSales.ResumeLayout(false);
            this.TabPageOffer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreeEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreeEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFreeEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkOnlyNotProcessed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkOnlyOwnDocs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkTemplates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDescription)).EndInit();
            this.groupControlDescription.ResumeLayout(false);
            this.groupControlDescription.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Startup order matters: the grid is built and placed before any query, the filter
        /// checkboxes are restored before the first load, and user rights hide pages before a tab
        /// is selected. The localizer hook is installed last.
        /// </summary>
        private void frmAdministrationSales_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Cleared first so the checkbox starts in a defined state before the grid is
                // placed; the stored value is applied a few steps later, before any data is
                // loaded.
                pchkOnlyNotProcessed.Checked = false;
                pchkTemplates.Visible = false;
                
                //Neue Datenstrukturen laden
                SetupGrid();
                // Places the grid in the page selected by the designer so it is visible before the
                // first tab switch.
                DisplayGrid();

                //Ini-Befehle ausführen
                pchkOnlyNotProcessed.Checked = mclsAppSettings.IniValues.DocsSales_ShowOnlyOpenDocs;
                // These values were saved by frmAdministrationSales_FormClosing; they take effect
                // with the first query below.
                pchkOnlyOwnDocs.Checked = mclsAppSettings.IniValues.DocsSales_ShowOnlyOwnDocs;

                //Rechtehandhabung
                SetupUserRights();

                //Zusatztab
                if (mclsAppSettings.IniValues.AdditionalDocTypeSales > 0)
                {
                    // The page caption comes from DocText, so the extra tab is titled with the
                    // configured document type.
                    this.TabPageAdditionalDocument.PageVisible = true;
                    this.TabPageAdditionalDocument.Text = mclsDocs.DocText(mclsAppSettings.IniValues.AdditionalDocTypeSales);
                }

                // Assigning the index that is already selected would not change the page, so the
                // change handler would not run. In that case the list is loaded directly;
                // otherwise the assignment raises TabControlSales_IndexChange, which loads it.
                if (TabControlSales.SelectedTabPageIndex == mclsAppSettings.SelectedTabSale)
                {
                    DetailsDisplay();
                }
                else
                {
                    TabControlSales.SelectedTabPageIndex = mclsAppSettings.SelectedTabSale;
                }

                // The service order tab caption is replaced with the type text from
                // DocsMerchandise instead of the fixed designer text.
                this.TabPageCustomerService.Text = mclsDocs.DocText(SDBil.DocType.ServiceOrder);

                DisplayFreeStatus();

                // Subscribed only after the first load, so DisplaySums recomputes counts and
                // totals whenever the user changes the grid filter.
                this.GridView1.ActiveFilter.Changed += new System.EventHandler(this.GridView1_ActiveFilter_Changed);

                //Kontextmenue mit zusätzlichen Menüeinträgen erweitern
                ExtendContextMenue();

                // Setting every column's RowIndex to 0 puts all columns on one band row,
                // overriding the two-line layout built by SetupGrid.
                if (mclsAppSettings.IniValues.DocsSalesShowOnlyOneLine == true)
                {
                    for (int i = 0; i < GridView1.Columns.Count; i++)
                    {
                        GridView1.Columns[i].RowIndex = 0;
                    }
                }

                // Activates this form's localizer for the editors; Localizer_ActiveChanged puts it
                // back if anything else replaces it while the form is open.
                DevExpress.XtraEditors.Controls.Localizer.Active = localizer;
                DevExpress.XtraEditors.Controls.Localizer.ActiveChanged += new EventHandler(Localizer_ActiveChanged);

                // Hook for individual customisation after the form has opened; passed the form
                // itself.
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.MsgOnly);
            }
        }
        #endregion

        private void btnNew_Click(object sender, System.EventArgs e)
        {
            PosInsert();
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            PosEdit(-1);
        }

        /// <summary>
        /// Enter in the search box starts SearchDoc, and Handled stops further processing of the
        /// key. Because the grid is not focused then, the form-level KeyDown does not also open the
        /// editor.
        /// </summary>
        private void txtSuchfeld_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (txtSuchfeld.Focused == true)
            {
                if (e.KeyChar == '\r')
                {
                    SearchDoc();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Order matters: the grid is moved into the new page, reloaded for the new type, retitled
        /// for its free-status columns, and only then is the index stored.
        /// </summary>
        private void TabControlSales_IndexChange(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            //Anzeige im aktuellen Reiter
            DisplayGrid();
            //Anzeige aktualisieren
            DetailsDisplay();
            //FreeStatusbezeichnung suchen
            DisplayFreeStatus();
            //Tabindex zur Speicherung übergeben
            SetTabIndex(TabControlSales.SelectedTabPageIndex);
        }

        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            SearchDoc();
        }

        /// <summary>
        /// Reloads the current tab from the database; also triggered by DisplayDocumentOptions
        /// through PerformClick.
        /// </summary>
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            DetailsDisplay();
        }

        private void btnXMLExport_Click(object sender, System.EventArgs e)
        {
            DisplayXML();
        }

        private void btnDocumentOptions_Click(object sender, System.EventArgs e)
        {
            DisplayDocumentOptions();
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            PosPrint(-1);
        }

        private void btnDocConvertTo_Click(object sender, System.EventArgs e)
        {
            PosConvertTo(-1);
        }

        /// <summary>
        /// The demo licence check can cancel the collection before the dialog opens.
        /// </summary>
        private void btnCollectDeliveryNotes_Click(object sender, System.EventArgs e)
        {
            if (mclsAppSettings.DemoLicenceHandler("Lieferscheinabrechnung") == false)
                return;
            CollectDeliveryNotes();
        }

        private void btnDocumentHistory_Click(object sender, System.EventArgs e)
        {
            ShowDocsHistory(-1);
        }

        /// <summary>
        /// Loads further documents when the user scrolls to the end. LayoutChanged forces the view
        /// to update before IsRowVisible is asked about the last row, whose index comes from
        /// lblDocsCount. The new batch excludes every IdDoc already in the DataSource, so with
        /// DocsCountSale at 10 a list of 10 rows grows to 20.
        /// </summary>
        private void GridView1_TopRowChanged(object sender, System.EventArgs e)
        {
            try
            {
                int iRowCount = ZallaFen.DataHandler.CInt(lblDocsCount.Text);

                GridView1.LayoutChanged();

                if (GridView1.IsRowVisible(iRowCount - 1) == DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible)
                {
                    // Throttle against repeated scroll events: with a fetch at time 0, an event at
                    // 0.9 s returns here, and one at 1.6 s fetches again if the last row is still
                    // visible.
                    if (!(mdLastExecution == DateTime.MinValue))
                    {
                        DateTime dNow = DateTime.Now;
                        TimeSpan iDate = dNow.Subtract(mdLastExecution);

                        if (iDate.TotalMilliseconds <= 1500)
                            return;
                    }

                    // NOT is prefixed to the list that SqlInString builds from the IdDoc column of
                    // the bound table; GetSQLString appends it after its WHERE clause.
                    string sNotIn = " AND D.IdDoc NOT " + ZallaFen.SDTableHelper.SqlInString((System.Data.DataTable)grdDatas.DataSource, "IdDoc");

                    string sqlQuery = GetSQLString(false, sNotIn);

                    // The running totals restart from the label texts, so those labels must hold
                    // the current totals in a format CDouble can parse.
                    double dSumVAT = ZallaFen.DataHandler.CDouble(lblDocSumVAT.Text);
                    double dSumNet = ZallaFen.DataHandler.CDouble(lblDocSum.Text);

                    System.Data.DataTable dtblSource = (DataTable)grdDatas.DataSource;

                    using (ZallaFen.WaitForm Waiting = new ZallaFen.WaitForm(GetRecords, sqlQuery, "Lade zusätzliche Dokumente ...", LookAndFeel.ActiveSkinName))
                    {
                        Waiting.ShowDialog(this);
                    }
                    // GetRecords wrote the new batch to mdtblTmp; the columns have the same order
                    // as the bound table because both come from GetSQLString and GetRecords, which
                    // ItemArray copying relies on.
                    System.Data.DataTable dtbl = mdtblTmp;

                    for (int i = 0; i < dtbl.Rows.Count; i++)
                    {
                        System.Data.DataRow dtrow = dtbl.Rows[i];
                        // The accumulator names are swapped relative to their columns, but they
                        // stay consistent with the labels: SumNet goes to lblDocSumVAT and Sum to
                        // lblDocSum.
                        dSumVAT += ZallaFen.DataHandler.CDouble(dtrow["SumNet"]);
                        dSumNet += ZallaFen.DataHandler.CDouble(dtrow["Sum"]);
                        
                        DataRow dtNew = dtblSource.NewRow();
                        dtNew.ItemArray = dtrow.ItemArray;
                        dtblSource.Rows.Add(dtNew);

                    }

                    // The table is rebound inside BeginUpdate with the grid hidden, so the view
                    // repaints once after all rows are added.
                    grdDatas.BeginUpdate();
                    grdDatas.Visible = false;

                    grdDatas.DataSource = dtblSource;
                    grdDatas.Visible = true;
                    grdDatas.EndUpdate();

                    lblDocSum.Text = dSumNet.ToString("#,##0.00");
                    lblDocSumVAT.Text = dSumVAT.ToString("#,##0.00");
                    lblDocsCount.Text = GridView1.RowCount.ToString();

                    // Stamped only after a successful append, so a failed fetch does not delay the
                    // next attempt.
                    mdLastExecution = DateTime.Now;

                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Re-installs this form's localizer whenever another component activates a different one.
        /// The type check stops the recursion, because RaiseActiveChanged calls this handler again
        /// with an SDLocalizer active.
        /// </summary>
        private void Localizer_ActiveChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (!(DevExpress.XtraEditors.Controls.Localizer.Active is SDLocalizer))
                {
                    DevExpress.XtraEditors.Controls.Localizer.Active = localizer;
                    DevExpress.XtraEditors.Controls.Localizer.RaiseActiveChanged();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the help topic for the current type. Template types and the extra type have no
        /// case, but Handled is still set, so no default help appears for them.
        /// </summary>
        private void frmArticlesSupplier_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            switch (CurrentDocType)
            {
                case SDBil.DocType.CashSale:
                    AppRoutines.DisplayHelp(this, "barverkauf.htm#belege");
                    break;
                case SDBil.DocType.Delivery:
                    AppRoutines.DisplayHelp(this, "Verkauf_Lieferschein.htm");
                    break;
                case SDBil.DocType.Invoice:
                    AppRoutines.DisplayHelp(this, "rechnung.htm#belege");
                    break;
                case SDBil.DocType.Offer:
                    AppRoutines.DisplayHelp(this, "angebot.htm#belege");
                    break;
                case SDBil.DocType.Order:
                    AppRoutines.DisplayHelp(this, "auftrag.htm#belege");
                    break;
                case SDBil.DocType.ServiceOrder:
                    AppRoutines.DisplayHelp(this, "kundendienstauftrag.htm#belege");
                    break;
                case SDBil.DocType.CreditAdvice:
                    AppRoutines.DisplayHelp(this, "gutschrift.htm#belege");
                    break;
            }
            hlpevent.Handled = true;
        }

        #region Methoden
        /// <summary>
        /// Persists the two filter checkboxes to IniValues, where Load reads them the next time the
        /// form opens.
        /// </summary>
        private void frmAdministrationSales_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            mclsAppSettings.IniValues.DocsSales_ShowOnlyOwnDocs = pchkOnlyOwnDocs.Checked;
            mclsAppSettings.IniValues.DocsSales_ShowOnlyOpenDocs = pchkOnlyNotProcessed.Checked;
        }

        /// <summary>
        /// With KeyPreview on, the form sees keys before the controls. Escape closes the form,
        /// Return opens the focused document only while the grid has focus, F4 is swallowed, and
        /// any other key goes to the global window handler. Exceptions here are ignored.
        /// </summary>
        private void frmSalesAdministration_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    e.Handled = true;
                    this.Close();
                    return;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.Return & (grdDatas.Focused))
                {
                    e.Handled = true;
                    PosEdit(-1);
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.F4)
                {
                    //do nothing
                }
                else
                {
                    AppRoutines.WindowHandler(e, mclsAppSettings);
                }
            }
            catch { }
        }
        #endregion

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The filter changed, so counts and totals are recomputed from the rows the view still
        /// shows.
        /// </summary>
        private void GridView1_ActiveFilter_Changed(object sender, System.EventArgs e)
        {
            DisplaySums();
        }

        private void grdDatas_DoubleClick(object sender, System.EventArgs e)
        {
            PosEdit(-1);
        }

        /// <summary>
        /// Hides each standard tab for which the user lacks the menu permission; the extra page is
        /// not covered here and is governed only by AdditionalDocTypeSales. The totals box is shown
        /// only with the SHOW permission.
        /// </summary>
        private void SetupUserRights()
        {
            try
            {
                this.TabPageCashSale.PageVisible = mclsAppSettings.UserHasPermission("MENU", "mnuSale_CashSale");
                this.TabPageOrder.PageVisible = mclsAppSettings.UserHasPermission("MENU", "mnuSale_Order");
                this.TabPageCreditAdvice.PageVisible = mclsAppSettings.UserHasPermission("MENU", "mnuSale_CreditAdvice");
                this.TabPageCustomerService.PageVisible = mclsAppSettings.UserHasPermission("MENU", "mnuSale_ServiceOrder");
                this.TabPageDelivery.PageVisible = mclsAppSettings.UserHasPermission("MENU", "mnuSale_DeliveryNote");
                this.TabPageInvoice.PageVisible = mclsAppSettings.UserHasPermission("MENU", "mnuSale_Invoice");
                this.TabPageOffer.PageVisible = mclsAppSettings.UserHasPermission("MENU", "mnuSale_Offer");

                this.groupControlDescription.Visible = this.mclsAppSettings.UserHasPermission("SHOW", "Show_Administration_SalesSums");
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #region Grid

        /// <summary>
        /// Setup der verkaufsanzeige im passenden Reiter
        /// </summary>
        private void DisplayGrid()
        {
            // Re-parents the single grid into the selected page. Adding a control to another
            // container's Controls removes it from its previous parent, so it never appears on two
            // pages. Dock Fill makes it cover the page.
            try
            {
                //Standarddock an den Reiter geben
                grdDatas.Dock = DockStyle.Fill;

                //Datagrid dem jeweiligen Reiter hinzufügen
                switch (TabControlSales.SelectedTabPageIndex)
                {
                    case csDocTypeOffer:
                        this.TabPageOffer.Controls.Add(grdDatas);
                        break;
                    case csDocTypeOrder:
                        this.TabPageOrder.Controls.Add(grdDatas);
                        break;
                    case csDocTypeDelivery:
                        this.TabPageDelivery.Controls.Add(grdDatas);
                        break;
                    case csDocTypeInvoice:
                        this.TabPageInvoice.Controls.Add(grdDatas);
                        break;
                    case csDocTypeCustomerService:
                        this.TabPageCustomerService.Controls.Add(grdDatas);
                        break;
                    case csDocTypeCreditAdvice:
                        this.TabPageCreditAdvice.Controls.Add(grdDatas);
                        break;
                    case csDocTypeCashSale:
                        this.TabPageCashSale.Controls.Add(grdDatas);
                        break;
                    case 7:
                        this.TabPageAdditionalDocument.Controls.Add(grdDatas);
                        break;
                }
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Speicherung des letzten Reiters
        /// </summary>
        private void SetTabIndex(int Tabindex)
        {
            // Stores the selected tab index under the TAB_SALE key in the application table;
            // failures are shown but do not stop the tab switch.
            try
            {
                mclsAppSettings.UpdateTblApplication("TAB_SALE", Tabindex.ToString());
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Erweitert CheckEdits bei MySql um zusätzliche Eigenschaften
        /// </summary>
        /// <param name="edit"></param>
        private void ExtendMySQlCheckEdit(RepositoryItemCheckEdit edit)
        {
            // Only for MySQL: the check edit treats a cell as checked when its value equals
            // ValueChecked, so the unsigned long constants 1UL and 0UL apply to the flag columns
            // there. Other databases keep the editor defaults.
            if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
            {
                edit.ValueChecked = 1UL;
                edit.ValueUnchecked = 0UL;
            }
        }
        private void ExtendCheckEditAttachments(RepositoryItemCheckEdit edit)
        {
            // AttachmentCount is produced by the SQL as 0 or 1, cast to a signed integer on MySQL
            // and Advantage, so plain integer values are used on every database.
            edit.ValueUnchecked = 0;
            edit.ValueChecked = 1;
        }

        /// <summary>
        /// Erweitert das ControlBox des Grids um zusätzliche Einstellungen
        /// </summary>
        private void SetupGrid()
        {
            // Builds all columns, check editors and highlight rules of the banded view in code.
            // Columns with RowIndex 1 go on the second line of each record unless Load flattens
            // them. Every repository item gets the name rep_ followed by its field name, which
            // ReloadGridLayout depends on.
            try
            {
                //Anzeige aktualisieren;
                GridView1.BeginUpdate();

                // Clears the columns and conditions so the view is rebuilt from scratch; columns
                // restored from a layout file are applied afterwards in ReloadGridLayout.
                gridBand1.Columns.Clear();
                GridView1.Columns.Clear();
                GridView1.FormatConditions.Clear();

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn;

                gridColumn = SDGridHelper.GetBandedGridColumn("IdDoc", "ID", false, true, true, 70);
                gridColumn.AppearanceCell.Options.UseTextOptions = true;
                gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("DocDate", "Datum", false, true, true, 75);
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                gridColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, false, true, true, 140);
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("Subject", "Betreff", false, true, true, 180);
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("VAT1", "Steuerart", false, true, false, 33);
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("VATPercent", "Steuer Prozent", false, true, false, 33);
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gridColumn.DisplayFormat.FormatString = "p";
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("VoucherGenerated", "Zahlung erstellt", "GridColumnVoucher", false, true, true, 20);

                // The name rep_VoucherGenerated matters: ReloadGridLayout splits it at the
                // underscore to find the column to re-attach it to.
                RepositoryItemCheckEdit repCheckEdit = grdDatas.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                repCheckEdit.Name = "rep_VoucherGenerated";

                ExtendMySQlCheckEdit(repCheckEdit);

                repCheckEdit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                repCheckEdit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                repCheckEdit.CheckStyle = CheckStyles.UserDefined;
                repCheckEdit.AllowGrayed = false;

                gridColumn.ColumnEdit = repCheckEdit;
                // The column is just the 16-pixel image list width plus 2, so only the icon is
                // visible.
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("XMLExported", "Exportiert", false, true, true, 20);
                gridColumn.RowIndex = 1;

                repCheckEdit = grdDatas.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                repCheckEdit.Name = "rep_XMLExported";

                ExtendMySQlCheckEdit(repCheckEdit);

                repCheckEdit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 25);
                repCheckEdit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                repCheckEdit.CheckStyle = CheckStyles.UserDefined;
                repCheckEdit.AllowGrayed = false;

                gridColumn.ColumnEdit = repCheckEdit;
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);


                // CompletelyProcessed, PrintoutOk and AttachmentCount follow the same pattern: an
                // image check editor on the second line, named rep_ plus the field name.
                gridColumn = SDGridHelper.GetBandedGridColumn("CompletelyProcessed", "Erledigt", 20);
                gridColumn.RowIndex = 1;

                RepositoryItemCheckEdit repCheckEditCompletelyProcessed = grdDatas.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;

                ExtendMySQlCheckEdit(repCheckEditCompletelyProcessed);

                repCheckEditCompletelyProcessed.Name = "rep_CompletelyProcessed";
                repCheckEditCompletelyProcessed.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 95);
                repCheckEditCompletelyProcessed.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                repCheckEditCompletelyProcessed.AllowGrayed = false;
                repCheckEditCompletelyProcessed.CheckStyle = CheckStyles.UserDefined;

                gridColumn.ColumnEdit = repCheckEditCompletelyProcessed;
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);


                gridColumn = SDGridHelper.GetBandedGridColumn("PrintoutOk", "Gedruckt", 20);
                gridColumn.RowIndex = 1;

                RepositoryItemCheckEdit repCheckEditPrinted = grdDatas.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                repCheckEditPrinted.Name = "rep_PrintoutOk";

                ExtendMySQlCheckEdit(repCheckEditPrinted);

                repCheckEditPrinted.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 45);
                repCheckEditPrinted.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                repCheckEditPrinted.AllowGrayed = false;
                repCheckEditPrinted.CheckStyle = CheckStyles.UserDefined;

                gridColumn.ColumnEdit = repCheckEditPrinted;
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);


                gridColumn = SDGridHelper.GetBandedGridColumn("AttachmentCount", "Anhänge", 20);
                gridColumn.RowIndex = 1;

                RepositoryItemCheckEdit repCheckEditAttachment = grdDatas.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                repCheckEditAttachment.Name = "rep_AttachmentCount";

                ExtendCheckEditAttachments(repCheckEditAttachment);

                repCheckEditAttachment.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 118);
                repCheckEditAttachment.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                repCheckEditAttachment.AllowGrayed = false;
                repCheckEditAttachment.CheckStyle = CheckStyles.UserDefined;

                gridColumn.ColumnEdit = repCheckEditAttachment;
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("IdAccount", "KST", "GridColumnAccount", 55);
                gridColumn.RowIndex = 1;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("LastUser", "Benutzer", 30);
                gridColumn.RowIndex = 1;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                // Added directly to the band and the view instead of through AddGridColumn; the
                // column is hidden but still available to users through the grid's column
                // customisation.
                gridColumn = SDGridHelper.GetBandedGridColumn("LastUserName", "Benutzername", 50);
                gridColumn.Visible = false;
                gridBand1.Columns.Add(gridColumn);
                GridView1.Columns.Add(gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("Representative", "Vetreter", 50);
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, "GridColumnName2", 140);
                gridColumn.RowIndex = 1;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("Ordertext", "Auftragsdaten", 128);
                gridColumn.RowIndex = 1;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("DeliveryDate", "Lieferdatum", 75);
                gridColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                gridColumn.RowIndex = 1;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("DeliveryWeek", "KW", 30);
                gridColumn.RowIndex = 1;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                // SumNet, Sum, SumTTB and VATPercent are not selected from the database;
                // GetRecords adds and fills them after loading.
                gridColumn = SDGridHelper.GetBandedGridColumn("SumNet", "Summe netto", 80);
                gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                gridColumn.AppearanceCell.Options.UseTextOptions = true;
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gridColumn.DisplayFormat.FormatString = "c2";
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("Sum", "Summe brutto", "GridColumnSumNetVAT", 80);
                gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                gridColumn.AppearanceCell.Options.UseTextOptions = true;
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gridColumn.DisplayFormat.FormatString = "c2";
                gridColumn.RowIndex = 1;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("SumTTB", "Endsumme brutto", "GridColumnSumTTB", 80);
                gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                gridColumn.AppearanceCell.Options.UseTextOptions = true;
                gridColumn.Visible = false;
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gridColumn.DisplayFormat.FormatString = "c2";
                gridColumn.RowIndex = 1;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                // Visibility of the three free-status columns is set by ini options; their
                // captions and checked icons come later from DisplayFreeStatus.
                gridColumn = SDGridHelper.GetBandedGridColumn("FreeStatus1", 80);
                gridColumn.RowIndex = 0;
                gridColumn.Visible = mclsAppSettings.IniValues.DocsSalesShowFreeStatus1;
                this.chkFreeEdit1.Name = "rep_FreeStatus1";

                grdDatas.RepositoryItems.Add(chkFreeEdit1);

                ExtendMySQlCheckEdit(chkFreeEdit1);

                chkFreeEdit1.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                chkFreeEdit1.CheckStyle = CheckStyles.UserDefined;

                gridColumn.ColumnEdit = chkFreeEdit1;
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 5;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("FreeStatus2", 80);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = mclsAppSettings.IniValues.DocsSalesShowFreeStatus2;
                this.chkFreeEdit2.Name = "rep_FreeStatus2";

                grdDatas.RepositoryItems.Add(chkFreeEdit2);

                ExtendMySQlCheckEdit(chkFreeEdit2);

                chkFreeEdit2.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                chkFreeEdit2.CheckStyle = CheckStyles.UserDefined;

                gridColumn.ColumnEdit = chkFreeEdit2;
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 5;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("FreeStatus3", 80);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = mclsAppSettings.IniValues.DocsSalesShowFreeStatus3;
                this.chkFreeEdit3.Name = "rep_FreeStatus3";

                grdDatas.RepositoryItems.Add(chkFreeEdit3);

                ExtendMySQlCheckEdit(chkFreeEdit3);

                chkFreeEdit3.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                chkFreeEdit3.CheckStyle = CheckStyles.UserDefined;

                gridColumn.ColumnEdit = chkFreeEdit3;
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 5;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                // The captions of the free text columns come from the address field labels
                // configured in the ini values.
                gridColumn = SDGridHelper.GetBandedGridColumn("FreeTextField1", mclsAppSettings.IniValues.AdressFreeTextField1, 80);
                gridColumn.RowIndex = 0;
                gridColumn.Visible = mclsAppSettings.IniValues.DocsSalesShowFreeFields;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("FreeTextField2", mclsAppSettings.IniValues.AdressFreeTextField2, 80);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = mclsAppSettings.IniValues.DocsSalesShowFreeFields;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("IdAdress", "AdressNr", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("IdCompany", "Mandant", 10);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("IdCompanyName", "Mandantname", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("ZIP", "Postleitzahl", "GridColumnZip", 40);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("City", "Ort", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("Street", "Straße", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("SourceIdDoc", "Quelldokument", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("SourceIdDocTypeText", "Quelldokument Typ", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("DocSpecification", "Dokument Spezifikation", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("Country", "Land", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("IdCountry", "ID Land", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("Phone", "Telefon", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("Phone2", "Telefon 2", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("DisplayMessage", "Hinweistext", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = SDGridHelper.GetBandedGridColumn("SentAsMail", "gemailt", 40);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                // Rows whose SentAsMail value is not 0 get the configured mail colour; the column
                // itself is hidden, but the condition still reads its values.
                StyleFormatCondition style = SDGridHelper.GetStyleFormatCondition(Color.FromArgb(mclsAppSettings.IniValues.DocsSentAsMailColor));
                style.Column = gridColumn;
                style.Condition = DevExpress.XtraGrid.FormatConditionEnum.NotEqual;
                style.Value1 = 0;
                this.GridView1.FormatConditions.Add(style);

                gridColumn = SDGridHelper.GetBandedGridColumn("InvoiceCompleteCount", "Rechnung erledigt", 30);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                // Highlights rows whose InvoiceCompleteCount is 1, meaning the SQL found an
                // invoice marked completely processed.
                style = SDGridHelper.GetStyleFormatCondition(Color.FromArgb(mclsAppSettings.IniValues.DocsInvoiceColor));
                style.Column = gridColumn;
                style.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                style.Value1 = 1;
                this.GridView1.FormatConditions.Add(style);

                gridColumn = SDGridHelper.GetBandedGridColumn("HasInvoiceCount", "hat Rechnung", 30);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, gridColumn);

                // Highlights rows whose HasInvoiceCount is 1, meaning the SQL found an order or
                // service order with HasInvoice set.
                style = SDGridHelper.GetStyleFormatCondition(Color.FromArgb(mclsAppSettings.IniValues.DocsOrderHasInvoiceColor));
                style.Column = gridColumn;
                style.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                style.Value1 = 1;
                this.GridView1.FormatConditions.Add(style);

                //band Level ermögilcht das differenzierte Anzeigen der Spalten auf einer Zeile
                this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBand1 });


                this.GridView1.EndUpdate();

                // Restores a saved layout only when the ini option asks for it, after the columns
                // above exist.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    ReloadGridLayout(grdDatas);
                }

            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Restores a saved layout for this grid and then re-attaches the repository items. A
        /// per-user file is preferred over the general one. Any failure is reported with a message
        /// saying the table layout must be rebuilt because of added columns.
        /// </summary>
        private void ReloadGridLayout(GridControl grd)
        {
            try
            {
                bool fileWithUserExist = false;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn;

                //Repository Items z.B. umgewandelte CheckEdits, RichEditControls, PickLists
                System.Collections.ArrayList arrColRep = new System.Collections.ArrayList();

                if (grd.RepositoryItems.Count > 0)
                {
                    //Repository Items ermitteln und den Spaltennamen merken, der umgewandelt wurde
                    fileWithUserExist = true;

                    // Records, for each repository item, the text after the first underscore of
                    // its name; with rep_PrintoutOk that is PrintoutOk, which must equal the
                    // column's field name.
                    for (int i = 0; i <= grd.RepositoryItems.Count - 1; i++)
                    {
                        //Repository Items und deren Zugehörige Spalten ermitteln (Name wurde von Programmierer festgelegt)
                        arrColRep.Add(grd.RepositoryItems[i].Name.Split('_')[1]);
                    }
                }

                // Per-user file name: Layout folder, grid name, form name and user id joined by
                // underscores, with the .xml extension; without it the name without the user id is
                // tried.
                string sLayoutFilePath = AppSettings.AppPath + "\\Layout\\" + grd.Name + "_" + grd.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";

                if (!System.IO.File.Exists(sLayoutFilePath))
                {
                    sLayoutFilePath = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true) + "Layout\\" + grd.Name + "_" + grd.FindForm().Name.ToString() + ".xml";
                }

                if (System.IO.File.Exists(sLayoutFilePath))
                {
                    //Layout mit neuen Spalten wiederherstellen
                    AppRoutines.RestoreGridLayout(grd, sLayoutFilePath, false);

                    //RepositoryItems wiederherstellen
                    if (fileWithUserExist == true)
                    {
                        // Each pass takes the item currently at position 0, removes it and re-adds
                        // it at the end, so the items are visited in their original order and
                        // arrColRep[i] names the column of the item being handled.
                        for (int i = 0; i <= grd.RepositoryItems.Count - 1; i++)
                        {
                            // The item type decides how it is re-attached: rich text items are
                            // replaced by a new RTF editor, check items are reused with their name
                            // and export mode reset.
                            string a = grd.RepositoryItems[0].GetType().Name;

                            switch (a)
                            {
                                case "RepositoryItemRichTextEdit":
                                    RepositoryItemRichTextEdit repRich = (RepositoryItemRichTextEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(repRich);
                                    bandedGridColumn = ((BandedGridView)grd.DefaultView).Columns[arrColRep[i].ToString()];
                                    if (bandedGridColumn != null)
                                    {
                                        RepositoryItemRichTextEdit repItem = grd.RepositoryItems.Add("RichTextEdit") as RepositoryItemRichTextEdit;
                                        repItem.Name = "rep_" + arrColRep[i].ToString();
                                        repItem.ExportMode = ExportMode.Value;
                                        repItem.DocumentFormat = DocumentFormat.Rtf;
                                        bandedGridColumn.ColumnEdit = repItem;
                                        grd.RepositoryItems.Add(repItem);
                                    } break;

                                case "RepositoryItemCheckEdit":
                                    RepositoryItemCheckEdit repCheck = (RepositoryItemCheckEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(repCheck);
                                    bandedGridColumn = ((BandedGridView)grd.DefaultView).Columns[arrColRep[i].ToString()];
                                    if (bandedGridColumn != null)
                                    {
                                        repCheck.Name = "rep_" + arrColRep[i].ToString();
                                        repCheck.ExportMode = ExportMode.Value;
                                        bandedGridColumn.ColumnEdit = repCheck;
                                        grd.RepositoryItems.Add(repCheck);
                                    } break;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                System.Exception Err = new System.Exception("Durch die Erweiterung an Spalten muss das Tabellenlayout neu erstellt werden!" + Environment.NewLine + ex.Message, ex.InnerException);
                mclsAppSettings.ExHandler.ShowException(Err);
            }
        }

        /// <summary>
        /// Loads one batch for the current type and adds computed money columns. The first query
        /// returns the document rows; a second query, limited to their IdDoc values, returns the
        /// final sums, which are matched back row by row. The result goes to mdtblTmp, because this
        /// runs as a WaitForm callback and cannot return a value.
        /// </summary>
        private void GetRecords(string sqlQuery)
        {

            // Cleared first so a caller cannot read the table of an earlier call when this one
            // fails.
            mdtblTmp = null;

            try
            {
                System.Data.IDataAdapter oda = ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlQuery);

                //Ergebnis liegt dann im TablesCollection Property der DataSet-Instanz
                DataSet ds = new DataSet("tblTemp");

                oda.Fill(ds);

                // For MySQL and Advantage the fill is repeated once when it produced no table.
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySql || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Advantage)
                {
                    if (ds.Tables.Count == 0)
                    {
                        oda.Fill(ds);
                    }
                }

                // Copied so the table no longer belongs to the temporary DataSet; with a MySQL
                // connection it is then converted by Transform_MySqlTable.
                System.Data.DataTable dtbl = ds.Tables[0].Copy();

                if (mclsAppSettings.ConnectionType == ZallaFen.DBConnection.SDDBConnection.DBConnectionType.MySql)
                {
                    dtbl = ZallaFen.SDTableHelper.Transform_MySqlTable(dtbl);
                }

                System.Data.DataColumn dcol;
                System.Data.DataRow row;

                double dSumNet = 0;
                double dSumTotal = 0;
                double dVATPercent = 0;

                int iRowCount = dtbl.Rows.Count;

                int iDocType = CurrentDocType;

                // Double columns added after loading; they hold the net, gross, end total and VAT
                // rate that the grid and the totals labels display.
                dcol = new System.Data.DataColumn("Sum", System.Type.GetType("System.Double"));
                dtbl.Columns.Add(dcol);

                dcol = new System.Data.DataColumn("SumNet", System.Type.GetType("System.Double"));
                dtbl.Columns.Add(dcol);

                dcol = new System.Data.DataColumn("VATPercent", System.Type.GetType("System.Double"));
                dtbl.Columns.Add(dcol);

                dcol = new System.Data.DataColumn("SumTTB", System.Type.GetType("System.Double"));
                dtbl.Columns.Add(dcol);

                System.Data.DataTable dtblSums = null;

                // The sums query runs only when there are rows, so dtblSums stays null for an
                // empty batch, and the loop below does not run then.
                if (iRowCount > 0)
                {
                    System.Data.DataSet dsSums = new System.Data.DataSet("tblSums");

                    //Betragsermittlung
                    string SqlInString = ZallaFen.SDTableHelper.SqlInString(dtbl, "IdDoc");

                    //Betraege ermitteln mit ExtendedQuery
                    oda = ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mclsDocs.GetDocsExtendedQuery("D.IdDocType=" + iDocType.ToString() + " AND D.IdDoc " + SqlInString, "", false, true));
                    // The timeout of 120 is applied to this adapter for the whole sums query.
                    ZallaFen.DBConnection.SDDBConnection.SetAdapterTimeout(oda, 120); //Für die gesamte Abfrage

                    oda.Fill(dsSums);

                    if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql || mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Advantage)
                    {
                        if (dsSums.Tables.Count == 0)
                        {
                            oda.Fill(dsSums);
                        }
                    }
                    dtblSums = dsSums.Tables[0].Copy();
                }

                //Beträge zu den einzelnen Dokumenten hinzufügen
                for (int i = 0; i < iRowCount; i++)
                {
                    row = dtbl.Rows[i];

                    System.Data.DataRow[] sortedRows;
                    // Matches on IdDoc, type and company, because the same IdDoc can exist in
                    // several companies; the first match supplies the figures.
                    sortedRows = dtblSums.Select("IdDoc=" + row["IdDoc"].ToString() + " AND IdDocType=" + iDocType.ToString() + " AND IdCompany=" + row["IdCompany"].ToString());

                    if (sortedRows.Length != 0)
                    {
                        //Betrag netto ermitteln
                        dSumNet = ZallaFen.DataHandler.CDouble(sortedRows[0]["SumPos_Final"]);
                        // SumPos_Final is stored as the net sum; SumVat_Final is the VAT amount,
                        // and the two added together give the gross Sum.
                        row["SumNet"] = dSumNet;

                        //Betrag Steuer ermitteln
                        dSumTotal = ZallaFen.DataHandler.CDouble(sortedRows[0]["SumVat_Final"]);
                        row["Sum"] = (dSumTotal + dSumNet);

                        //Endsumme brutto ermitteln (Transaction to transaction)
                        row["SumTTB"] = ZallaFen.DataHandler.CDouble(sortedRows[0]["SumPosInclVat_FinalTTB"]);
                    }
                    else
                    {
                        // Documents without a sums row show zero in every money column.
                        dSumNet = 0;
                        dSumTotal = 0;
                        row["SumNet"] = 0;
                        row["Sum"] = 0;
                        row["SumTTB"] = 0;
                    }

                    // The rate is gross divided by net, minus one: net 100 and VAT 19 give 119 /
                    // 100 - 1 = 0.19, which the p format shows as 19 %. A zero net or zero VAT
                    // gives 0, which also avoids dividing by zero.
                    if (dSumNet == 0 || dSumTotal == 0)
                    {
                        dVATPercent = 0;
                    }
                    else
                    {
                        dVATPercent = (dSumTotal + dSumNet) / dSumNet - 1;
                    }

                    row["VATPercent"] = Math.Round(dVATPercent, 2);
                }

                mdtblTmp = dtbl;
            }
            catch (Exception ex)
            {

                // The new exception's message is the text of an inner exception that carries the
                // original message plus the SQL, so the failing query is visible wherever the
                // error is shown.
                throw new System.Exception(new System.Exception(ex.Message + Environment.NewLine + Environment.NewLine + "SQL Abfrage:" +
                    Environment.NewLine + sqlQuery + Environment.NewLine + Environment.NewLine, ex).ToString());
            }
        }

        /// <summary>
        /// Reloads the current tab from scratch. It shows the company in the caption when several
        /// companies exist, fetches the first batch through GetRecords, binds it, refocuses the
        /// previous row position, refreshes the totals and sets the tab-specific buttons.
        /// </summary>
        private void DetailsDisplay()
        {
            string sqlQuery = "";

            try
            {
                // Captured before the reload; the same row position is focused afterwards, which
                // may be a different document if the list changed.
                int iRow = CurrentRowIndex;

                // The caption only names the company when more than one exists; Read loads that
                // company so Lettering can be shown.
                if (mclsAppSettings.Companies.Count() > 1)
                {
                    string sCaption = "Verkauf";

                    sCaption += " - Mandant: ";
                    mclsAppSettings.Companies.Read(IdCompany.ToString(), ZallaFen.ExHandler.enuExHandling.MsgOnly);
                    sCaption += mclsAppSettings.Companies.Lettering;

                    this.Text = sCaption;
                }

                sqlQuery = GetSQLString();

                using (ZallaFen.WaitForm Waiting = new ZallaFen.WaitForm(GetRecords, sqlQuery, "Lade Dokumente ...", LookAndFeel.ActiveSkinName))
                {
                    Waiting.ShowDialog(this);
                }

                System.Data.DataTable dtbl = mdtblTmp;

                // Compute sums the added columns over all loaded rows; CDouble turns the DBNull of
                // an empty table into a number.
                double dSumNet = ZallaFen.DataHandler.CDouble(dtbl.Compute("SUM(SumNet)", ""));
                double dSumTotal = ZallaFen.DataHandler.CDouble(dtbl.Compute("SUM(Sum)", ""));

                grdDatas.BeginUpdate();
                grdDatas.Visible = false;

                grdDatas.DataSource = dtbl;
                grdDatas.Visible = true;
                grdDatas.EndUpdate();

                AppRoutines.CheckAttachmentDBType(grdDatas);

                // UnselectAllRows clears the selection before focusing, so the restored position
                // is the only highlighted row.
                if (iRow != -1)
                {
                    AppRoutines.UnselectAllRows(grdDatas);
                    GridView1.FocusedRowHandle = iRow;
                }

                // lblDocSum gets the gross total and lblDocSumVAT the net total, the same
                // assignment DisplaySums and GridView1_TopRowChanged use.
                lblDocSum.Text = dSumTotal.ToString("#,##0.00");
                lblDocSumVAT.Text = dSumNet.ToString("#,##0.00");
                lblDocsCount.Text = dtbl.Rows.Count.ToString();

                // Delivery collection is offered only on delivery notes. The template checkbox is
                // shown per permission for service orders, orders and invoices, including their
                // template types; on other tabs it is hidden.
                switch (CurrentDocType)
                {
                    case SDBil.DocType.Delivery:
                        btnCollectDeliveryNotes.Visible = true;
                        break;
                    default:
                        btnCollectDeliveryNotes.Visible = false;
                        switch (CurrentDocType)
                        {
                            case SDBil.DocType.ServiceOrder:
                            case SDBil.DocType.ServiceOrderTemplate:
                                pchkTemplates.Visible = mclsAppSettings.UserHasPermission("MENU", "mnuSale_Template_ServiceOrder");
                                break;
                            case SDBil.DocType.Order:
                            case SDBil.DocType.OrderTemplate:
                                pchkTemplates.Visible = mclsAppSettings.UserHasPermission("MENU", "mnuSale_Template_Order");
                                break;
                            case SDBil.DocType.Invoice:
                            case SDBil.DocType.InvoiceTemplate:
                                pchkTemplates.Visible = mclsAppSettings.UserHasPermission("MENU", "mnuSale_Template_Invoice");
                                break;
                            default:
                                pchkTemplates.Visible = false;
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The SQL is added to the message so the failing query is shown with the error.
                string ErrDescription = new System.Exception(ex.Message + Environment.NewLine + Environment.NewLine + "SQL Abfrage:" +
                    Environment.NewLine + sqlQuery + Environment.NewLine + Environment.NewLine, ex).ToString();
                mclsAppSettings.ExHandler.ShowException(new System.Exception(ErrDescription));
            }
        }

        /// <summary>
        /// Opens the XML exchange dialog for the focused document. A failed demo licence check for
        /// the type ends the action, and a successful OK reloads the list. Types without a case in
        /// the switch skip the licence check.
        /// </summary>
        private void DisplayXML()
        {
            try
            {
                if (this.CurrentRowIndex != -1)
                {
                    frmXMLExchange frm;
                    DocsMerchandise mdoc;

                    //Prüfe auf Recht
                    switch (this.CurrentDocType)
                    {
                        case SDBil.DocType.Offer:
                            if (!mclsAppSettings.DemoLicenceHandler("XMLExportAngebot"))
                            { return; }
                            break;
                        case SDBil.DocType.Order:
                            if (!mclsAppSettings.DemoLicenceHandler("XMLExportAuftrag"))
                            { return; }
                            break;
                        case SDBil.DocType.Delivery:
                            if (!mclsAppSettings.DemoLicenceHandler("XMLExportLieferschein"))
                            { return; }
                            break;
                        case SDBil.DocType.Invoice:
                            if (!mclsAppSettings.DemoLicenceHandler("XMLExportRechnung"))
                            { return; }
                            break;
                        case SDBil.DocType.CashSale:
                            if (!mclsAppSettings.DemoLicenceHandler("XMLExportBarverkauf"))
                            { return; }
                            break;
                        case SDBil.DocType.ServiceOrder:
                            if (!mclsAppSettings.DemoLicenceHandler("XMLExportKundendienstauftrag"))
                            { return; }
                            break;
                        case SDBil.DocType.CreditAdvice:
                            if (!mclsAppSettings.DemoLicenceHandler("XMLExportGutschrift"))
                            { return; }
                            break;
                    }

                    //Formular laden
                    frm = new frmXMLExchange(mclsAppSettings, false);

                    //Rückgabeobjekt erzeugen
                    mdoc = new DocsMerchandise(mclsAppSettings.Connection, this.IdCompany, this.CurrentDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    // The target document is set only when Read succeeds; otherwise the dialog
                    // opens without it.
                    if (mdoc.Read(GridView1.GetFocusedRowCellValue("IdDoc").ToString(),
                            this.CurrentDocType.ToString(), GridView1.GetFocusedRowCellValue("IdCompany").ToString(), ZallaFen.ExHandler.enuExHandling.None) == true)
                        frm.mclsTarget = mdoc;

                    //Anzeigen
                    frm.ShowDialog();

                    //Aktualisieren
                    if (frm.mbOkClicked == true)
                        DetailsDisplay();

                    frm.Dispose();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Renames the three FreeStatus columns and sets their checked icons from an XML file whose
        /// path comes from the ini values. The XML element prefix is chosen from the document text,
        /// and for each of the numbers 1 to 3 a node with a non-empty Description updates its
        /// column.
        /// </summary>
        private void DisplayFreeStatus()
        {
            try
            {
                //Freie Statusbezeichnung ins cxmlDoc einlesen
                if (cxmlDoc == null)
                {
                    // Loaded only when a path is configured, the file exists and SDXML accepts it
                    // as a document of this application; otherwise cxmlDoc stays null and no
                    // column changes.
                    if (!String.IsNullOrEmpty(mclsAppSettings.IniValues.PathForDocumentStatus) && System.IO.File.Exists(mclsAppSettings.IniValues.PathForDocumentStatus))
                    {
                        clsXML = new ZallaFen.XML.SDXML(mclsAppSettings.IniValues.PathForDocumentStatus);
                        if (clsXML.IsZenlaVikXmlDocument == true)
                            cxmlDoc = clsXML.GetDocument();
                    }
                }

                if (cxmlDoc != null)
                {
                    System.Xml.XmlNodeList nl = clsXML.NodeList("StatusSheet");

                    string StatusSheetLoop = "";
                    // The switch compares the text returned by DocText, so a type whose text
                    // differs from these literals gets no captions. An invoice, text Rechnung,
                    // uses the nodes InvoiceFreeStatus1 to InvoiceFreeStatus3.
                    switch (mclsDocs.DocText(CurrentDocType))
                    {
                        case "Angebot":
                            StatusSheetLoop = "OfferFreeStatus";
                            break;
                        case "Auftrag":
                            StatusSheetLoop = "OrderFreeStatus";
                            break;
                        case "Lieferschein":
                            StatusSheetLoop = "DeliveryFreeStatus";
                            break;
                        case "Rechnung":
                            StatusSheetLoop = "InvoiceFreeStatus";
                            break;
                        case "Kundendienstauftrag":
                            StatusSheetLoop = "ServiceOrderFreeStatus";
                            break;
                        case "Gutschrift":
                            StatusSheetLoop = "CreditAdviceFreeStatus";
                            break;
                        case "Barverkauf":
                            StatusSheetLoop = "CashSaleFreeStatus";
                            break;
                        case "Preisanfrage":
                            StatusSheetLoop = "PriceRequestFreeStatus";
                            break;
                        case "Bestellung":
                            StatusSheetLoop = "SupplierOrderFreeStatus";
                            break;
                        case "Eingangslieferschein":
                            StatusSheetLoop = "SupplierDeliveryFreeStatus";
                            break;
                        case "Eingangsrechnung":
                            StatusSheetLoop = "SupplierInvoiceFreeStatus";
                            break;
                        default:
                            break;
                    }

                    if (nl != null && !String.IsNullOrEmpty(StatusSheetLoop))
                    {
                        for (int i = 0; i < nl.Count; i++)
                        {
                            if (nl[i].Name == "StatusSheet")
                            {
                                for (int x = 1; x < 4; x++)
                                {
                                    // The leading // makes the lookup start from the document
                                    // root, so the node found does not depend on which StatusSheet
                                    // entry the outer loop is at.
                                    XmlNode item = nl[i].SelectSingleNode("//" + StatusSheetLoop + x.ToString());

                                    if (item != null)
                                    {
                                        int CheckboxIcon;
                                        string StatusDescription;
                                        // Icon is an index into the 16-pixel image list and
                                        // Description is the new column caption.
                                        ZallaFen.ParamString xmlValues = clsXML.GetAttributes(item);

                                        //Attribute auslesen
                                        CheckboxIcon = ZallaFen.DataHandler.CInt(xmlValues.GetValue("Icon").ToString());
                                        StatusDescription = xmlValues.GetValue("Description").ToString();

                                        if (!string.IsNullOrEmpty(StatusDescription))
                                        {
                                            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col = this.GridView1.Columns.ColumnByFieldName("FreeStatus" + x.ToString());

                                            if (col != null)
                                            {
                                                col.Caption = StatusDescription;

                                                ((RepositoryItemCheckEdit)col.ColumnEdit).PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, CheckboxIcon);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the options dialog for the focused document; confirming it triggers the refresh
        /// button, which reloads the list through DetailsDisplay.
        /// </summary>
        private void DisplayDocumentOptions()
        {
            try
            {
                if (this.CurrentRowIndex != -1)
                {
                    DocsMerchandise mdoc;

                    //Rückgabeobjekt erzeugen
                    mdoc = new DocsMerchandise(mclsAppSettings.Connection, this.IdCompany, this.CurrentDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    if (mdoc.Read(GridView1.GetFocusedRowCellValue("IdDoc").ToString(),
                            this.CurrentDocType.ToString(), GridView1.GetFocusedRowCellValue("IdCompany").ToString(), ZallaFen.ExHandler.enuExHandling.None) == true)
                    {
                        using (frmDocsMerchandise_Options frm = new frmDocsMerchandise_Options(mclsAppSettings, mdoc))
                        {
                            frm.ShowDialog();

                            //Aktualisieren
                            if (frm.mbOkClicked == true)
                                btnRefresh.PerformClick();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region DB-Funktionen
        /// <summary>
        /// Opens a new document of the current type, with DefaultIdDoc set to new. Cash sales can
        /// be prefilled from a configured default address; every other case only passes the current
        /// company.
        /// </summary>
        private void PosInsert()
        {
            try
            {
                int iDocType = this.CurrentDocType;
                frmDocsMerchandise frmDocs = null;

                if (iDocType == SDBil.DocType.CashSale)
                {
                    //Falls in den Optionen eine Standardadresse eingestellt wurde diese verwenden
                    Adress adress = new Adress(mclsAppSettings.Connection);
                    // The prefill applies only when a default address id is configured and that
                    // address can be read; otherwise the plain editor is used.
                    if (!string.IsNullOrEmpty(mclsAppSettings.IniValues.CashSale_DefaultIdAdress) && adress.Read(mclsAppSettings.IniValues.CashSale_DefaultIdAdress, ZallaFen.ExHandler.enuExHandling.None))
                    {
                        ZallaFen.ParamString defaults = new ZallaFen.ParamString("");

                        defaults.SetValue("IdCompany", mclsAppSettings.IdCompany);
                        defaults.SetValue("IdAdress", adress.ID);
                        defaults.SetValue("CompanyName1", adress.CompanyName1);
                        defaults.SetValue("CompanyName2", adress.CompanyName2);
                        defaults.SetValue("City", adress.City);
                        defaults.SetValue("Street", adress.Street);
                        defaults.SetValue("Zip", adress.Zip);

                        Accounts account = new Accounts(mclsAppSettings.Connection);
                        // An address with a non-zero account contributes it only if that account
                        // is a cash account; a non-cash account leaves IdAccount unset. An address
                        // without an account gets the default cash sale account from the ini
                        // values.
                        if (adress.IdAccount.ToString() != "" && adress.IdAccount.ToString() != "0")
                        {
                            if (account.Read(adress.IdAccount.ToString(), ZallaFen.ExHandler.enuExHandling.None))
                            {
                                if (ZallaFen.DataHandler.CBoolean(account.IsCashAccount) == true)
                                {
                                    defaults.SetValue("IdAccount", adress.IdAccount);
                                }
                            }
                        }
                        else
                        {
                            defaults.SetValue("IdAccount", mclsAppSettings.IniValues.CashSale_DefaultAccount);
                        }

                        // The defaults carry the company, so DefaultIdCompany is not set on this
                        // path; CashSale_DefaultEditPos passes the new-position option to the
                        // editor.
                        frmDocs = new frmDocsMerchandise(mclsAppSettings, SDBil.DocType.CashSale, defaults);
                        frmDocs.CashSale_DefaultEditPos = mclsAppSettings.IniValues.CashSale_DefaultEditNewPos;
                    }
                    else
                    {
                        frmDocs = new frmDocsMerchandise(mclsAppSettings, iDocType);
                        frmDocs.DefaultIdCompany = IdCompany;
                    }
                }
                else
                {
                    frmDocs = new frmDocsMerchandise(mclsAppSettings, iDocType);
                    frmDocs.DefaultIdCompany = IdCompany;
                }


                frmDocs.DefaultIdDoc = "new";

                // As a dialog the editor is disposed right after closing; as a modeless window it
                // is shown and left to close itself.
                if (mclsAppSettings.IniValues.ShowDocsAsDialog == true)
                {
                    frmDocs.ShowDialog();
                    frmDocs.Dispose();
                }
                else
                {
                    frmDocs.Show();
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Shorthand for the full query with no schema-only mode and no exclusion list.
        /// </summary>
        private string GetSQLString()
        {
            return GetSQLString(false, "");
        }

        private string GetSQLString(bool bOnlySchema)
        {
            return GetSQLString(bOnlySchema, "");
        }

        /// <summary>
        /// Builds the list query as an outer SELECT over a derived table E. The inner SELECT joins
        /// documents, recipients and addresses, filters by type and options, sorts and limits to
        /// the batch size. The outer one adds AttachmentCount and sorts again, because a derived
        /// table's order is not kept. For SQL Server with a batch size of 25 both levels use TOP
        /// 25; MySQL and Advantage use LIMIT 25 inside E.
        /// </summary>
        private string GetSQLString(bool bOnlySchema, string sNotIn)
        {
            string sqlQuery = "";
            string sqlDateFieldQuery = "";
            string sAttached = "";
            string sInvoiceCompleteCount = "";
            string sIdDoc = "";
            string sFreeStatus = "";
            string sSourceDoc = "";
            string sWhere = "";

            int iDocType = CurrentDocType;
            // The type text is used as a SQL string literal in DocSpecification, so single quotes
            // are doubled; a null text becomes empty.
            string sSplitDoc = (mclsDocs.DocText(iDocType) ?? "").Replace("'", "''");

            string sCountDocs;
            // The batch size comes from DocsCountSale when it is greater than zero, otherwise 10.
            if (mclsAppSettings.IniValues.DocsCountSale > 0)
            {
                sCountDocs = mclsAppSettings.IniValues.DocsCountSale.ToString();
            }
            else
            {
                sCountDocs = "10";
            }

            // The attachment flag is 0 or 1 for each row, depending on whether tblFileAttachments
            // holds any row whose SourceId equals E.SourceId. Only the syntax differs per
            // database.
            switch(this.mclsAppSettings.DatabaseType)
            {
                case DataHandler.SupportedDatabases.Access:
                    sAttached = "IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=E.SourceId)=0,0,1) AS AttachmentCount";
                    break;
                case DataHandler.SupportedDatabases.MsSql:
                case DataHandler.SupportedDatabases.SQLLite:
                    sAttached = "CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=E.SourceId)=0 THEN 0 ELSE 1 END AS AttachmentCount";
                    break;
                case DataHandler.SupportedDatabases.MySql:
                case DataHandler.SupportedDatabases.Advantage:
                    sAttached = "CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=E.SourceId)=0 THEN 0 ELSE 1 END AS signed integer) AS AttachmentCount";
                    break;
                default:
                    break;
            }

            sqlQuery = "SELECT ";

            //Bei SQL Server, Access und SQLLite muss ein SELECT TOP angegeben werden
            if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MsSql ||
                mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SQLLite)
            {
                sqlQuery += " TOP " +  sCountDocs;
            }

            sqlQuery += " E.*, " + sAttached + " FROM (SELECT ";

            switch (this.mclsAppSettings.DatabaseType)
            {
                case DataHandler.SupportedDatabases.Access:
                    sqlQuery += "TOP " + sCountDocs;

                    //CLR Funktionen bei Access durch Filter nicht möglich da CLR von .NET 1.1 realisiert wurde
                    sIdDoc = "CStr(D.IdDoc) + '|' + CStr(D.IdDocType) + '|' + CStr(D.IdCompany) AS SourceId";
                    // Access stores true as -1, hence CompletelyProcessed=-1 and HasInvoice=-1
                    // here, while the other dialects compare with 1.
                    sInvoiceCompleteCount = "IIF((D.IdDocType=" + SDBil.DocType.Invoice + " AND D.CompletelyProcessed=-1),1,0) AS InvoiceCompleteCount, ";
                    sInvoiceCompleteCount += "IIF((D.IdDocType IN (" + SDBil.DocType.Order + "," + SDBil.DocType.ServiceOrder + ") AND D.HasInvoice=-1),1,0) AS HasInvoiceCount";
                    sFreeStatus = "IIF(D.IdDocSpecification = 0, '" + sSplitDoc + "', (SELECT Description FROM tblDocs_Specifications AS S WHERE S.ID = D.IdDocSpecification)) AS DocSpecification ";
                    sSourceDoc = "IIF(D.SourceIdDoc = 0, NULL, D.SourceIdDoc) AS SourceIdDoc, IIF(D.SourceIdDoc = 0, NULL, (SELECT DocText FROM tblDocs_Types AS T WHERE T.ID = D.SourceIdDocType)) AS SourceIdDocTypeText ";
                    break;
                case DataHandler.SupportedDatabases.MsSql:
                case DataHandler.SupportedDatabases.SQLLite:
                    sqlQuery += "TOP " + sCountDocs;

                    // SourceId joins IdDoc, type and company with | separators; IdDoc 42, type 7
                    // and company 1 give 42|7|1, the key format the attachment subquery matches.
                    sIdDoc = "CONVERT(varchar,D.IdDoc) + '|' + CONVERT(varchar,D.IdDocType) + '|' + CONVERT(varchar,D.IdCompany) AS SourceId";
                    sInvoiceCompleteCount = "CASE WHEN (D.IdDocType=" + SDBil.DocType.Invoice + " AND D.CompletelyProcessed=1) THEN 1 ELSE 0 END AS InvoiceCompleteCount, ";
                    sInvoiceCompleteCount += "CASE WHEN (D.IdDocType IN (" + SDBil.DocType.Order + "," + SDBil.DocType.ServiceOrder + ") AND D.HasInvoice=1) THEN 1 ELSE 0 END AS HasInvoiceCount";
                    sFreeStatus = "CASE WHEN D.IdDocSpecification = 0 THEN '" + sSplitDoc + "' ELSE (SELECT Description FROM tblDocs_Specifications AS S WHERE S.ID = D.IdDocSpecification) END AS DocSpecification ";
                    sSourceDoc = "CASE WHEN D.SourceIdDoc = 0 THEN NULL ELSE D.SourceIdDoc END AS SourceIdDoc, CASE WHEN D.SourceIdDoc = 0 THEN NULL ELSE (SELECT DocText FROM tblDocs_Types AS T WHERE T.ID = D.SourceIdDocType) END AS SourceIdDocTypeText ";
                    break;
                case DataHandler.SupportedDatabases.MySql:
                case DataHandler.SupportedDatabases.Advantage:
                    sIdDoc = "CONCAT(CAST(D.IdDoc AS char), '|', CAST(D.IdDocType AS char), '|',CAST(D.IdCompany AS char)) AS SourceId";
                    sInvoiceCompleteCount = "CAST(CASE WHEN (D.IdDocType=" + SDBil.DocType.Invoice + " AND D.CompletelyProcessed=1) THEN 1 ELSE 0 END AS signed integer) AS InvoiceCompleteCount, ";
                    sInvoiceCompleteCount += "CAST(CASE WHEN (D.IdDocType IN (" + SDBil.DocType.Order + "," + SDBil.DocType.ServiceOrder + ") AND D.HasInvoice=1) THEN 1 ELSE 0 END AS signed integer) AS HasInvoiceCount";
                    sFreeStatus = "CASE WHEN D.IdDocSpecification = 0 THEN '" + sSplitDoc + "' ELSE (SELECT Description FROM tblDocs_Specifications AS S WHERE S.ID = D.IdDocSpecification) END AS DocSpecification ";
                    sSourceDoc = "CASE WHEN D.SourceIdDoc = 0 THEN NULL ELSE D.SourceIdDoc END AS SourceIdDoc, CASE WHEN D.SourceIdDoc = 0 THEN NULL ELSE (SELECT DocText FROM tblDocs_Types AS T WHERE T.ID = D.SourceIdDocType) END AS SourceIdDocTypeText ";
                    break;
                default:
                    break;
            }

            // The fixed column list the grid expects. Adding a field here needs a matching grid
            // column in SetupGrid to be shown.
            sqlQuery += " D.IdCompany,D.DocDate,D.IdDoc,D.Ordertext,D.CompletelyProcessed,D.VoucherGenerated,D.PrintoutOk,D.Subject,D.DeliveryYear,D.DeliveryWeek,D.DeliveryDate,D.VAT1, D.IdAccount,D.FreeStatus1,D.FreeStatus2,D.FreeStatus3,D.XMLExported, D.LastUpdated, R.Street,R.IdAdress,R.CompanyName1,R.ZIP,R.City,A.Matchcode,R.CompanyName2,R.IdCountry, (Select Country From tblCountries AS C WHERE C.Nr = R.IdCountry) AS Country, A.Phone, A.Phone2, A.DisplayMessage, R.Email,R.LastDateOfShipment,R.EmailFrom,R.FreeTextField1,R.FreeTextField2,R.FreeTextField3, R.FreeTextField4, R.FreeTextField5, D.SentAsMail,";
            sqlQuery += "(SELECT Lettering FROM tblCompanies AS C WHERE C.Nr = D.IdCompany) AS IdCompanyName, ";
            sqlQuery += "D.IdRepresentative, (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='REPRES' AND tblConstants.Nr = D.IdRepresentative) AS Representative, ";
            // The DocsPurchaseShowLastUser option switches between the stored LastUser and the
            // shortcut of the clerk in IdClerk; LastUserName below follows the same choice.
            sqlQuery +=  mclsAppSettings.IniValues.DocsPurchaseShowLastUser ? "D.LastUser, " : "(SELECT Shortcut FROM tblEmployees WHERE ID = D.IdClerk) AS LastUser, ";

            switch (this.mclsAppSettings.DatabaseType)
            {
                case DataHandler.SupportedDatabases.Access:
                case DataHandler.SupportedDatabases.MsSql:
                case DataHandler.SupportedDatabases.SQLLite:
                    // The full name is taken from the first matching employee: TOP 1 in these
                    // dialects and LIMIT 1 in the other branch.
                    sqlQuery += "(SELECT TOP 1 RTRIM(Forename) + ' ' + RTRIM(Surname) FROM tblEmployees WHERE " + (mclsAppSettings.IniValues.DocsPurchaseShowLastUser ? "Shortcut = D.LastUser" : "ID = D.IdClerk") + ") AS LastUserName,";
                    break;
                case DataHandler.SupportedDatabases.MySql:
                case DataHandler.SupportedDatabases.Advantage:
                    sqlQuery += "(SELECT CONCAT(RTRIM(Forename), ' ', RTRIM(Surname)) FROM tblEmployees WHERE " + (mclsAppSettings.IniValues.DocsPurchaseShowLastUser ? "Shortcut = D.LastUser" : "ID = D.IdClerk") + " LIMIT 1) AS LastUserName,";
                    break;
                default:
                    break;
            }

            sqlQuery += sIdDoc + ", " + sFreeStatus + ", " + sInvoiceCompleteCount + ", " + sSourceDoc + " FROM tblDocs D INNER JOIN (tblAdress A INNER JOIN  tblDocs_Recipients R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)";

            if (bOnlySchema == true)
            {
                // 1 = 2 matches nothing, so only the column schema is returned; the option filters
                // below are still appended with AND.
                sWhere += " WHERE 1 = 2 ";
            }
            else
            {
                if (mclsAppSettings.IniValues.DocsSalesUseCompanies == true)
                {
                    // With DocsSalesUseCompanies only the current company's documents are listed;
                    // otherwise every company's documents of this type.
                    sWhere += " WHERE D.IdCompany=" + IdCompany.ToString() + " AND D.IdDocType=" + iDocType.ToString() + "";
                }
                else
                {
                    sWhere += " WHERE D.IdDocType=" + iDocType.ToString() + "";
                }
            }

            if (pchkOnlyNotProcessed.Checked == true)
            {
                // CSqlBool renders false in the form the current database expects.
                sWhere += " AND D.CompletelyProcessed=" + ZallaFen.DataHandler.CSqlBool(false, this.mclsAppSettings.DatabaseType);
            }

            if (pchkOnlyOwnDocs.Checked == true)
            {
                if (this.mclsAppSettings.UserIsAdmin == true)
                {
                    // Administrators are matched by the literal ADMIN; other users by their
                    // shortcut, with single quotes doubled for the SQL literal.
                    sWhere += " AND D.LastUser='ADMIN'";
                }
                else
                {
                    sWhere += " AND D.LastUser='" + (this.mclsAppSettings.UserShortcut ?? "").Replace("'", "''") + "'";
                }
            }

            sqlQuery += sWhere;

            // The exclusion list from GridView1_TopRowChanged comes after the WHERE and before
            // ORDER BY, so the next batch holds the following documents in sort order.
            if (!String.IsNullOrEmpty(sNotIn))
            {
                sqlQuery += sNotIn;
            }

            // Sort option 1 sorts by IdDoc, 2 by date and 3 by last update, each newest first; any
            // other value adds no ORDER BY, so the batch order is left to the database.
            switch (mclsAppSettings.IniValues.DocsSalesShowDocumentsByID)
            {
                case 1:
                    sqlQuery += " ORDER BY D.IdDoc DESC";
                    break;
                case 2:
                    sqlQuery += " ORDER BY D.DocDate DESC, D.IdDoc DESC";
                    break;
                case 3:
                    sqlQuery += " ORDER BY D.LastUpdated DESC, D.IdDoc DESC";
                    break;
                default:
                    break;
            }

            //Bei MySQL muss eine LIMIT Klausel verwendet werden
            if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySql || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Advantage)
            {
                sqlQuery += " LIMIT " + sCountDocs;
            }

            sqlQuery += ") AS E";

            // The outer sort repeats the inner one on the alias E.
            switch (mclsAppSettings.IniValues.DocsSalesShowDocumentsByID)
            {
                case 1:
                    sqlDateFieldQuery += " ORDER BY E.IdDoc DESC";
                    break;
                case 2:
                    sqlDateFieldQuery += " ORDER BY E.DocDate DESC, E.IdDoc DESC";
                    break;
                case 3:
                    sqlDateFieldQuery += " ORDER BY E.LastUpdated DESC, E.IdDoc DESC";
                    break;
                default:
                    break;
            }

            sqlQuery += sqlDateFieldQuery;

            return sqlQuery;
        }

        /// <summary>
        /// Reads the text of the service order type straight from tblDocs_Types, returning ? when
        /// no row is found or the query fails. The reader is closed in finally on both paths.
        /// </summary>
        private string GetTextForServiceOrder()
        {
            System.Data.IDataReader dbrRecordset = null;
            string sResult = "?";

            try
            {
                string sqlQuery = "SELECT DocText FROM tblDocs_Types WHERE ID=" + SDBil.DocType.ServiceOrder.ToString();

                System.Data.IDbCommand dbCommandSql = mclsAppSettings.Connection.CreateCommand();
                dbCommandSql.CommandText = sqlQuery;
                dbrRecordset = dbCommandSql.ExecuteReader();

                if (dbrRecordset.Read() == true)
                {
                    sResult = dbrRecordset["DocText"].ToString();
                }
            }
            catch
            {
            }
            finally
            {
                if (dbrRecordset != null)
                {
                    dbrRecordset.Close();
                    dbrRecordset.Dispose();
                }
            }

            return sResult;
        }

        /// <summary>
        /// Opens the focused document in its editor, or brings its editor to the front if one is
        /// already open. The row argument only decides whether to continue; the IDs are always read
        /// from the focused row.
        /// </summary>
        private void PosEdit(int row)
        {
            int iRow = -1;

            try
            {
                if (row == -1)
                {
                    iRow = this.CurrentRowIndex;
                }
                else
                {
                    iRow = row;
                }

                if (iRow != -1)
                {
                    string sDocId = GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                    string sIdCompany = GridView1.GetFocusedRowCellValue("IdCompany").ToString();
                    int iDocTyp = CurrentDocType;
                    // This tag identifies the document; IsFormOpen and BringOpenFormToFront look
                    // for an open editor with the same form name and tag, so one document does not
                    // get two editors.
                    string sActivationTag = "IdDoc=" + sDocId + "|IdDocType=" + iDocTyp.ToString() + "|IdCompany=" +
                        sIdCompany;

                    //Nach geöffnetem Dokument dieses in den Vordergrund holen
                    if (ZallaFen.ScreenHandler.IsFormOpen("frmDocsMerchandise", sActivationTag))
                    {
                        ZallaFen.ScreenHandler.BringOpenFormToFront("frmDocsMerchandise", sActivationTag);
                    }
                    else
                    {
                        //Formular ausführen
                        frmDocsMerchandise frmDocs = new frmDocsMerchandise(mclsAppSettings, iDocTyp);
                        frmDocs.Tag = sActivationTag;
                        frmDocs.DefaultIdDoc = sDocId;
                        frmDocs.DefaultIdCompany = ZallaFen.DataHandler.CInt(sIdCompany);

                        if (mclsAppSettings.IniValues.ShowDocsAsDialog == true)
                        {
                            frmDocs.ShowDialog();
                            frmDocs.Dispose();
                        }
                        else
                        {
                            frmDocs.Show();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Builds the history table for the focused document in a wait dialog through
        /// FillTableHistory and then shows it in the chart form.
        /// </summary>
        private void ShowDocsHistory(int row)
        {
            int iRow = -1;

            try
            {
                if (row == -1)
                {
                    iRow = this.CurrentRowIndex;
                }
                else
                {
                    iRow = row;
                }

                if (iRow != -1)
                {
                    string sDocId = GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                    string sIdCompany = GridView1.GetFocusedRowCellValue("IdCompany").ToString();

                    //mdtblTmpHistory erstellen
                    using (ZallaFen.WaitForm Waiting = new ZallaFen.WaitForm(FillTableHistory, "IdDoc=" + sDocId + "|IdDocType=" + CurrentDocType.ToString() + "|IdCompany=" + sIdCompany, "Lade Daten ...", LookAndFeel.ActiveSkinName))
                    {
                        Waiting.ShowDialog(this);
                    }

                    using (frmChartsDocument frmCharts = new frmChartsDocument(mclsAppSettings, mdtblTmpHistory))
                    {
                        frmCharts.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// psValues has the form "IdDoc=..|IdDocType=..|IdCompany=..". The document is read with
        /// the row's own company.
        /// </summary>
        private void FillTableHistory(string psValues)
        {
            ZallaFen.ParamString dParams = new ZallaFen.ParamString(psValues);
            DocsMerchandise ms = new DocsMerchandise(mclsAppSettings.Connection, ZallaFen.DataHandler.CInt(dParams.GetValue("IdCompany")), ZallaFen.DataHandler.CInt(dParams.GetValue("IdDocType")), mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
            ms.Read(ZallaFen.DataHandler.CString(dParams.GetValue("IdDoc")), ZallaFen.ExHandler.enuExHandling.MsgOnly);
            // The history table is handed to ShowDocsHistory through a field, because this runs as
            // a WaitForm callback.
            this.mdtblTmpHistory = ms.DocsHistoryTable(ZallaFen.ExHandler.enuExHandling.None);
        }

        /// <summary>
        /// Prints the focused document. An unfinished cash sale is refused while RKSV is active and
        /// must be printed from its editor first. The list is reloaded afterwards so the printed
        /// flag is shown.
        /// </summary>
        private void PosPrint(int row)
        {
            int iRow = -1;

            try
            {
                if (row == -1)
                {
                    iRow = this.CurrentRowIndex;
                }
                else
                {
                    iRow = row;
                }

                if (iRow != -1)
                {
                    string sDocId = GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                    string sIdCompany = GridView1.GetFocusedRowCellValue("IdCompany").ToString();
                    int iDocTyp = CurrentDocType;
                    DocsMerchandise ms = new DocsMerchandise(mclsAppSettings.Connection, ZallaFen.DataHandler.CInt(sIdCompany), iDocTyp, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

                    ms.Read(sDocId, ZallaFen.ExHandler.enuExHandling.MsgOnly);
                    ms.AppPath = AppSettings.AppPath;

                    //Für den Barverkauf Sperre bauen
                    if (iDocTyp == SDBil.DocType.CashSale)
                    {
                        if (ms.CompletelyProcessed.CBoolean() == false)
                        {
                            if (this.mclsAppSettings.IsRKSVActive == true)
                            {
                                mclsAppSettings.DisplayMessage("Dieser Barverkauf muss zuerst aus dem Editor gedruckt werden, bevor diese Funktion ausgeführt werden kann !");
                                return;
                            }
                        }
                    }

                    // With DocsPrintUseDefaultPrinter the Windows default printer is passed;
                    // otherwise an empty printer name is passed to PrintDocument.
                    if (mclsAppSettings.IniValues.DocsPrintUseDefaultPrinter == true)
                    {
                        AppRoutines.PrintDocument(ms, false, ZallaFen.RoutinesWin32.WindowsDefaultPrinter, mclsAppSettings);
                    }
                    else
                    {
                        AppRoutines.PrintDocument(ms, false, "", mclsAppSettings);
                    }

                    DetailsDisplay();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Converts the focused document into its first target type through a hidden editor. The
        /// editor appears only if RecordConvertTo succeeds; otherwise it is disposed. The list is
        /// reloaded in both cases.
        /// </summary>
        private void PosConvertTo(int row)
        {
            int iRow = -1;

            try
            {
                if (row == -1)
                {
                    iRow = this.CurrentRowIndex;
                }
                else
                {
                    iRow = row;
                }

                if (iRow != -1)
                {
                    string sDocId = GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                    string sIdCompany = GridView1.GetFocusedRowCellValue("IdCompany").ToString();
                    int iDocTyp = CurrentDocType;
                    DocsMerchandise ms = new DocsMerchandise(mclsAppSettings.Connection, ZallaFen.DataHandler.CInt(sIdCompany), iDocTyp, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

                    // Types without target types do nothing.
                    if (ms.TargetDocTypes != null)
                    {
                        frmDocsMerchandise frmDocs = new frmDocsMerchandise(mclsAppSettings, iDocTyp);
                        // The editor is shown to complete its setup and then hidden again;
                        // InitializeDatas is called explicitly when the editor reports it was not
                        // shown.
                        frmDocs.Visible = false;

                        frmDocs.DefaultIdDoc = sDocId;
                        frmDocs.DefaultIdCompany = ZallaFen.DataHandler.CInt(sIdCompany);
                        frmDocs.Show();
                        frmDocs.Visible = false;

                        if (!frmDocs.IsFormShown)
                        {
                            frmDocs.InitializeDatas();
                        }

                        frmDocs.Visible = false;

                        if (!frmDocs.RecordConvertTo(ms.TargetDocTypes[0]))
                        {
                            frmDocs.Dispose();
                        }
                        else
                        {
                            frmDocs.Visible = true;
                            ZallaFen.ScreenHandler.BringOpenFormToFront(frmDocs);
                        }

                        DetailsDisplay();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the search dialog for the current type, prefilled from the search box; the chosen
        /// document opens in the editor with the company returned by the search.
        /// </summary>
        private void SearchDoc()
        {
            try
            {
                string sResult;
                string sResultIdCompany;
                int iDocType = CurrentDocType;

                frmDocsSearching frmSearch = new frmDocsSearching(mclsAppSettings, true);

                frmSearch.miParamDocType = iDocType;
                frmSearch.msDefaultValue = this.txtSuchfeld.Text;
                frmSearch.Text = mclsDocs.DocText(iDocType);
                frmSearch.ShowDialog();
                sResult = frmSearch.SelectedID;
                sResultIdCompany = frmSearch.SelectedIdCompany;
                frmSearch.Dispose();

                // An empty id means the search was closed without choosing a document.
                if (!string.IsNullOrEmpty(sResult))
                {
                    frmDocsMerchandise frmDocs = new frmDocsMerchandise(mclsAppSettings, iDocType);
                    frmDocs.DefaultIdDoc = sResult;
                    frmDocs.DefaultIdCompany = ZallaFen.DataHandler.CInt(sResultIdCompany);
                    if (mclsAppSettings.IniValues.ShowDocsAsDialog == true)
                    {
                        frmDocs.ShowDialog();
                        frmDocs.Dispose();
                    }
                    else
                    {
                        frmDocs.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Runs the delivery note collection dialog, prefilled with the focused row's address. If
        /// it creates a document, the user can open it as an invoice in the current company.
        /// </summary>
        private void CollectDeliveryNotes()
        {
            try
            {
                int iDocIDNew = 0;

                frmDocs_CollectPositions frmDocCollectedPositions = new frmDocs_CollectPositions(mclsAppSettings);
                if (this.CurrentRowIndex != -1)
                {
                    frmDocCollectedPositions.mbDefaultIdAdress = GridView1.GetFocusedRowCellValue("IdAdress").ToString();
                }
                frmDocCollectedPositions.ShowDialog();
                iDocIDNew = frmDocCollectedPositions.mbGeneratedIdDoc;
                frmDocCollectedPositions.Dispose();

                if (iDocIDNew != 0)
                {
                    // The question shows the company and the new id padded to six digits: company
                    // 1 and id 42 give Rechnung 1/000042.
                    if (mclsAppSettings.Question("QstEditNewDoc", "Rechnung " + mclsAppSettings.IdCompany.ToString() + "/" + iDocIDNew.ToString("000000"), "", false) == DialogResult.Yes)
                    {
                        int iDocType = SDBil.DocType.Invoice;
                        frmDocsMerchandise frmDocsNew = new frmDocsMerchandise(mclsAppSettings, iDocType);
                        frmDocsNew.DefaultIdDoc = iDocIDNew.ToString();
                        frmDocsNew.DefaultIdCompany = IdCompany;
                        if (mclsAppSettings.IniValues.ShowDocsAsDialog == true)
                        {
                            frmDocsNew.ShowDialog();
                            frmDocsNew.Dispose();
                        }
                        else
                        {
                            frmDocsNew.Show();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Recomputes count and totals from the rows the view currently shows, so filtering changes
        /// them. The finally block writes the labels on both paths, with zeros after an error.
        /// </summary>
        private void DisplaySums()
        {
            double dSumNet = 0;
            double dSumTotal = 0;

            try
            {
                string currencySymbol = mclsAppSettings.IniValues.CurrencySymbol1;

                for (int rows = 0; rows < GridView1.RowCount; rows++)
                {
                    // The currency symbol is removed from the cell text before CDouble parses it.
                    string lsSum = GridView1.GetRowCellValue(rows, "Sum").ToString().Replace(currencySymbol, "");
                    dSumTotal += ZallaFen.DataHandler.CDouble(lsSum);
                    string lsSumNet = GridView1.GetRowCellValue(rows, "SumNet").ToString().Replace(currencySymbol, "");
                    dSumNet += ZallaFen.DataHandler.CDouble(lsSumNet);
                }

                lblDocsCount.Text = GridView1.RowCount.ToString();
            }
            catch (Exception ex)
            {
                dSumTotal = 0;
                dSumNet = 0;
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                lblDocSum.Text = dSumTotal.ToString("#,##0.00");
                lblDocSumVAT.Text = dSumNet.ToString("#,##0.00");
            }
        }

        /// <summary>
        /// Adds options, print and convert entries and a separator at positions 0 to 3 of the
        /// shared menu, ahead of its standard items. Errors here are ignored, so the menu may lack
        /// these entries.
        /// </summary>
        private void ExtendContextMenue()
        {
            try
            {
                System.Windows.Forms.ContextMenuStrip coGridMenu = this.coMenue;

                ToolStripMenuItem currentItem = new ToolStripMenuItem();
                currentItem.Name = "mnu_Options";
                currentItem.Text = "Dokumenteinstellungen";
                currentItem.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 74);
                currentItem.Click += new EventHandler(mnu_Options_Click);
                coGridMenu.Items.Insert(0, currentItem);


                currentItem = new ToolStripMenuItem();
                currentItem.Name = "mnu_Print";
                currentItem.Text = "Dokument drucken";
                currentItem.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 45);
                currentItem.Click += new EventHandler(mnu_Print_Click);
                coGridMenu.Items.Insert(1, currentItem);

                currentItem = new ToolStripMenuItem();
                currentItem.Name = "mnu_ConvertTo";
                currentItem.Text = "Dokument übernehmen";
                currentItem.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 107);
                currentItem.Click += new EventHandler(mnu_ConvertTo);
                coGridMenu.Items.Insert(2, currentItem);

                ToolStripSeparator separator = new ToolStripSeparator();
                separator.Name = "Seperator1";
                coGridMenu.Items.Insert(3, separator);
            }
            catch (Exception)
            {
                //nichts
            }

        }

        /// <summary>
        /// For row and user menu types, SetMenuSource points the standard entries at this grid
        /// before the menu is shown at the click position.
        /// </summary>
        private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            try
            {
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row)
                {
                    mclsAppSettings.SetMenuSource(grdDatas);
                    coMenue.Show(grdDatas, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// The menu entries call the same methods as the buttons, with -1 so the focused row is
        /// used.
        /// </summary>
        private void mnu_Options_Click(object sender, EventArgs e)
        {
            this.DisplayDocumentOptions();
        }

        private void mnu_Print_Click(object sender, EventArgs e)
        {
            this.PosPrint(-1);
        }

        private void mnu_ConvertTo(object sender, EventArgs e)
        {
            this.PosConvertTo(-1);
        }
        #endregion
    }
}
