/*
 * Lists purchase documents in one banded grid, with one tab per document type, and starts the
 * document editor, search, print, conversion, history, XML export and delivery-note collection
 * from the focused row. The selected tab fixes the document type through CurrentDocType, and the
 * queries and actions read that value. DisplayGrid moves the single grid onto the active tab, and
 * DetailsDisplay reloads it. Loading runs GetRecords inside a WaitForm, which hands its table back
 * through the mdtblTmp field, so callers read that field only after the dialog has closed.
 * Scrolling to the last row appends the next batch of documents, and the sum labels follow the
 * grid's filter.
 */
using System;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.Collections;

using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.DBConnection;
using static ZallaFen.DataHandler;
using ZallaFen.Controls.IO;
using static ZallaFen.ExHandler;
using ZallaFen.Colors;
using static ZallaFen.SDGridHelper;

using SDImages;
using System.Collections.Generic;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenlaVik
{
	/// <summary>
	/// Summary description for frmAdministrationPurchase.
	/// </summary>
	public class frmAdministrationPurchase : DevExpress.XtraEditors.XtraForm
    {
        #region OtherVariables

        /// <summary>
        /// Supplies the connection, ini values, image lists, permissions, dialogs and exception
        /// handler to nearly every method. The constructor assigns it first, and Dispose uses it
        /// again to store the form values.
        /// </summary>
        private AppSettings mclsAppSettings;

        /// <summary>
        /// Backing field of PosDatas, which stores and returns it unchanged.
        /// </summary>
        private ParamString mPosDatas;

        private SDCustomFormatter SDCustomformater;

        /// <summary>
        /// Shared document helper used for DocText lookups and for building the per-document sums
        /// query in GetRecords. Its DocSumsDigits is taken from the configured default decimal
        /// places.
        /// </summary>
        private Tables.DocsMerchandise mclsDocs;

        /// <summary>
        /// Cached status XML. DisplayFreeStatus loads it only while this is null, so for the
        /// lifetime of the form the file is read at most once after a successful load.
        /// </summary>
        private XmlDocument cxmlDoc;
        /// <summary>
        /// Reader for the status XML file. It is kept alongside cxmlDoc because DisplayFreeStatus
        /// calls NodeList and GetAttributes on it after the document is cached.
        /// </summary>
        private ZallaFen.XML.SDXML clsXML;

        /// <summary>
        /// Time of the last incremental load in GridView1_TopRowChanged. MinValue means no load has
        /// run yet, which lets the first one skip the 1500 ms throttle.
        /// </summary>
        private DateTime mdLastExecution = DateTime.MinValue;

        /// <summary>
        /// Result slot of GetRecords. It is cleared at the start of each load and set to the
        /// finished table only on success. DetailsDisplay and GridView1_TopRowChanged read it after
        /// their WaitForm closes.
        /// </summary>
        private DataTable mdtblTmp;

        /// <summary>
        /// History table filled by FillTableHistory while the WaitForm runs, then passed to
        /// frmChartsDocument.
        /// </summary>
        private DataTable mdtblTmpHistory;

        #endregion OtherVariables

        #region Constructor, Destructor

        /// <summary>
        /// Construction order: the stored form values are applied before InitializeComponent,
        /// SetupForm runs after the controls exist, and then the localizer, the document helper and
        /// the context menu are created.
        /// </summary>
        public frmAdministrationPurchase(AppSettings clsAppSettings)
        {
            // Any failure in this block is only logged, not shown. Construction then continues
            // with whichever fields were already assigned.
            try
            {
                mclsAppSettings = clsAppSettings;
                // Called on the form before InitializeComponent has created any controls.
                mclsAppSettings.SetFormValues(this);
                //
                // required for Windows-Designer-support
                //
                InitializeComponent();
                //
                mclsAppSettings.SetupForm(this);
                //
                localizer = new SDLocalizer();
                //
                SDCustomformater = new SDCustomFormatter();
                //
                mclsDocs = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IniValues.Docs_CalculateDistinctSums)
                {
                    DocSumsDigits = mclsAppSettings.IniValues.DocsDefaultDecimalPlaces
                };
                // Builds the grid context menu from the shared "GridStandard" template.
                // ExtendContextMenue later inserts this form's own entries at its top.
                coMenue = mclsAppSettings.ContextMenue("GridStandard", false, true, true, false, false, true);
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.HandleException(Ex, enuExHandling.LogOnly);
            }
        }

        //neues Handling FormBorderPainter
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Draws the form border with the application's own painter and the global default
            // WinForms font.
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }
        protected override void Dispose(bool disposing)
        {
            // Runs on every Dispose call and before the components are released, so the form's
            // values are saved while the form still exists.
            mclsAppSettings.SetIniFormValues(this);
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Constructor, Destructor

        #region PublicProperty

        public ParamString PosDatas
        {
            get { return mPosDatas; }
            set { mPosDatas = value; }
        }

        #endregion PublicProperty        

        #region PrivateProperty

        /// <summary>
        /// Company of the current session. It is used for the window title, for the company filter
        /// in GetSQLString and as the company of newly created documents.
        /// </summary>
        private int IdCompany
        {
            get { return mclsAppSettings.IdCompany; }
        }
        /// <summary>
        /// True when an export path is configured. It switches btnCollectDeliveryNotes from
        /// collecting delivery notes to ProCornerExport, shows that button on the order tab instead
        /// of the delivery-note tab, and changes its image.
        /// </summary>
        private bool UseProCorner
        {
            get { return !string.IsNullOrEmpty(mclsAppSettings.IniValues.PathForProcornerExport); }
        }
        /// <summary>
        /// Recomputed from the grid's selection on every access, so the value always reflects the
        /// selection at the moment it is read.
        /// </summary>
        private int[] SelectedRows
        {
            get
            {
                return SDGridHelper.SelectedRowIndex(grdDatas);
            }
        }
        /// <summary>
        /// True only when more than one row is selected; a single row or no selection gives false.
        /// </summary>
        private bool IsMultiSelected
        {
            get
            {
                bool mbIsMultiSelected = false;

                if (SelectedRows.Length > 1)
                {
                    mbIsMultiSelected = true;
                }
                return mbIsMultiSelected;
            }
        }
        /// <summary>
        /// Returns the first selected row index, or -1 when nothing can be read. An empty array
        /// makes index 0 throw, and the catch turns that into -1. Callers treat -1 as "no row
        /// selected".
        /// </summary>
        private int CurrentRowIndex
        {
            get
            {
                try
                {
                    int[] iSelectedRows = SelectedRows;
                    if (iSelectedRows == null)
                    {
                        return -1;
                    }
                    else
                    {
                        return iSelectedRows[0];
                    }
                }
                catch
                {
                    return -1;
                }
            }
        }
        /// <summary>
        /// Maps the tab order set in InitializeComponent to document type numbers: price request
        /// tab 0 gives 52, order tab 1 gives 50, delivery-note tab 2 gives 57 and invoice tab 3
        /// gives 59. Any other index, such as -1 with no page selected, gives 0.
        /// </summary>
        private int CurrentDocType
        {
            get
            {
                switch (TabControlPurchase.SelectedTabPageIndex)
                {
                    case 0:
                        return 52;
                    case 1:
                        return 50;
                    case 2:
                        return 57;
                    case 3:
                        return 59;
                    default:
                        return 0;
                }
            }
        }
        /// <summary>
        /// Display text of the current tab's document type, looked up through the shared document
        /// helper.
        /// </summary>
        public string CurrentDocTypeText
        {
            get { return mclsDocs.DocText(CurrentDocType); }
        }
        #endregion PrivateProperty

        #region Windows Form Designer generated code
        /// <summary>
        /// These hold 0 to 3, the same positions the tabs have in TabControlPurchase and that
        /// CurrentDocType and DisplayGrid switch on.
        /// </summary>
        private const short cDocTypePriceRequest = 0;
        private const short cDocTypeOrder = 1;
        private const short cDocTypeDeliveryNote = 2;
        private const short cDocTypeInvoice = 3;
        private SimpleButton btnNew;
        private SimpleButton btnEdit;
        private DevExpress.XtraTab.XtraTabControl TabControlPurchase;
        private DevExpress.XtraTab.XtraTabPage TabPagePriceRequest;
        private DevExpress.XtraTab.XtraTabPage TabPageOrder;
        private DevExpress.XtraTab.XtraTabPage TabPage;
        private DevExpress.XtraEditors.LabelControl lblSuchbegriff;
        private SDTextBox txtSuchfeld;
        private SDAdvBandedGridView GridView1;
        private SDGridBand gridBand1;
        /// <summary>
        /// The only grid on the form. It is created on the price-request page and moved by
        /// DisplayGrid onto whichever tab is active, so all four document types share its columns,
        /// layout and repository items.
        /// </summary>
        private GridControl grdDatas;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private DevExpress.XtraEditors.SimpleButton btnDocumentOptions;
        private DevExpress.XtraEditors.SimpleButton btnXMLExport;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkFreeEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkFreeEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkFreeEdit3;
        private DevExpress.XtraTab.XtraTabPage TabPageSupplier_DeliveryNote;
        private DevExpress.XtraEditors.SimpleButton btnCollectDeliveryNotes;
        private DevExpress.XtraTab.XtraTabPage TabPageSupplier_Invoice;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnDocConvertTo;
        /// <summary>
        /// Filters "own documents only" in GetSQLString. Its state is saved in FormClosing and
        /// restored in Load.
        /// </summary>
        private SDCheckBox pchkOnlyOwnDocs;
        /// <summary>
        /// Filters "not completely processed only" in GetSQLString. Its state is saved in
        /// FormClosing and restored in Load.
        /// </summary>
        private SDCheckBox pchkOnlyNotProcessed;
        private SDLocalizer localizer;
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.SimpleButton btnDocumentHistory;
        private DevExpress.XtraEditors.GroupControl groupControlDescription;
        /// <summary>
        /// lblDocsCount, lblDocSum and lblDocSumVAT also serve as state: GridView1_TopRowChanged
        /// parses them back into numbers before adding the next batch. They must therefore hold
        /// plain numbers in the "#,##0.00" or integer format written here.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblDocsCount;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl lblDocSumVAT;
        private DevExpress.XtraEditors.LabelControl lblDocSum;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Grid context menu created in the constructor and shown by GridView1_ShowGridMenu.
        /// </summary>
        private ContextMenuStrip coMenue;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            btnNew = new DevExpress.XtraEditors.SimpleButton();
            btnEdit = new DevExpress.XtraEditors.SimpleButton();
            TabControlPurchase = new DevExpress.XtraTab.XtraTabControl();
            TabPagePriceRequest = new DevExpress.XtraTab.XtraTabPage();
            grdDatas = new DevExpress.XtraGrid.GridControl();
            GridView1 = new SDAdvBandedGridView();
            TabPageOrder = new DevExpress.XtraTab.XtraTabPage();
            TabPageSupplier_DeliveryNote = new DevExpress.XtraTab.XtraTabPage();
            TabPageSupplier_Invoice = new DevExpress.XtraTab.XtraTabPage();
            gridBand1 = new SDGridBand();
            TabPage = new DevExpress.XtraTab.XtraTabPage();
            txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
            lblSuchbegriff = new DevExpress.XtraEditors.LabelControl();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            btnSearch = new DevExpress.XtraEditors.SimpleButton();
            btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            btnDocumentOptions = new DevExpress.XtraEditors.SimpleButton();
            btnXMLExport = new DevExpress.XtraEditors.SimpleButton();
            chkFreeEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            chkFreeEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            chkFreeEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            btnCollectDeliveryNotes = new DevExpress.XtraEditors.SimpleButton();
            btnPrint = new DevExpress.XtraEditors.SimpleButton();
            btnDocConvertTo = new DevExpress.XtraEditors.SimpleButton();
            pchkOnlyOwnDocs = new ZallaFen.Controls.IO.SDCheckBox();
            pchkOnlyNotProcessed = new ZallaFen.Controls.IO.SDCheckBox();
            btnDocumentHistory = new DevExpress.XtraEditors.SimpleButton();
            groupControlDescription = new DevExpress.XtraEditors.GroupControl();
            lblDocsCount = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            lblDocSumVAT = new DevExpress.XtraEditors.LabelControl();
            lblDocSum = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)TabControlPurchase).BeginInit();
            TabControlPurchase.SuspendLayout();
            TabPagePriceRequest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdDatas).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtSuchfeld.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkFreeEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkFreeEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkFreeEdit3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pchkOnlyOwnDocs.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pchkOnlyNotProcessed.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControlDescription).BeginInit();
            groupControlDescription.SuspendLayout();
            SuspendLayout();
            // 
            // btnNew
            // 
            btnNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnNew.Location = new System.Drawing.Point(164, 575);
            btnNew.Name = "btnNew";
            btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Neu";
            superToolTip1.Items.Add(toolTipTitleItem1);
            btnNew.SuperTip = superToolTip1;
            btnNew.TabIndex = 20;
            btnNew.Click += btnNew_Click;
            // 
            // btnEdit
            // 
            btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnEdit.Location = new System.Drawing.Point(210, 575);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Bearbeiten";
            superToolTip5.Items.Add(toolTipTitleItem5);
            btnEdit.SuperTip = superToolTip5;
            btnEdit.TabIndex = 21;
            btnEdit.Click += btnEdit_Click;
            // 
            // TabControlPurchase
            // 
            TabControlPurchase.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TabControlPurchase.Location = new System.Drawing.Point(6, 82);
            TabControlPurchase.Name = "TabControlPurchase";
            TabControlPurchase.SelectedTabPage = TabPagePriceRequest;
            TabControlPurchase.Size = new System.Drawing.Size(930, 487);
            TabControlPurchase.TabIndex = 1040;
            TabControlPurchase.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { TabPagePriceRequest, TabPageOrder, TabPageSupplier_DeliveryNote, TabPageSupplier_Invoice });
            TabControlPurchase.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(TabControlSales_IndexChange);
            // 
            // TabPagePriceRequest
            // 
            TabPagePriceRequest.Controls.Add(this.grdDatas);
            TabPagePriceRequest.Name = "TabPagePriceRequest";
            TabPagePriceRequest.Size = new System.Drawing.Size(923, 452);
            TabPagePriceRequest.Text = "Preisanfrage";
            // 
            // grdDatas
            // 
            grdDatas.Location = new System.Drawing.Point(43, 31);
            grdDatas.MainView = GridView1;
            grdDatas.Name = "grdDatas";
            grdDatas.Size = new System.Drawing.Size(400, 220);
            grdDatas.TabIndex = 0;
            grdDatas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { GridView1 });
            grdDatas.DoubleClick += grdDatas_DoubleClick;
            // 
            // GridView1
            // 
            GridView1.GridControl = grdDatas;
            GridView1.Name = "GridView1";
            GridView1.OptionsView.ShowBands = false;
            GridView1.OptionsView.ShowGroupPanel = false;
            GridView1.TopRowChanged += new System.EventHandler(GridView1_TopRowChanged);
            GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(GridView1_ShowGridMenu);
            //
            //TabPageOrder
            //
            TabPageOrder.Name = "TabPageOrder";
            TabPageOrder.Size = new System.Drawing.Size(624, 266);
            TabPageOrder.Text = "Bestellung";
            //
            //TabPageSupplier_DeliveryNote
            //
            TabPageSupplier_DeliveryNote.Name = "TabPageSupplier_DeliveryNote";
            TabPageSupplier_DeliveryNote.Size = new System.Drawing.Size(624, 266);
            TabPageSupplier_DeliveryNote.Text = "EK-Lieferschein";
            //
            //TabPageSupplier_Invoice
            //
            TabPageSupplier_Invoice.Name = "TabPageSupplier_Invoice";
            TabPageSupplier_Invoice.Size = new System.Drawing.Size(624, 266);
            TabPageSupplier_Invoice.Text = "EK-Rechnung";
            //
            //gridBand1
            //
            gridBand1.Caption = "Dokumentdaten";
            gridBand1.Name = "gridBand1";
            gridBand1.OptionsBand.ShowCaption = false;
            gridBand1.Width = 548;
            //
            //TabPage
            //
            TabPage.Name = "TabPage";
            TabPage.Size = new System.Drawing.Size(330, 50);
            TabPage.Text = "xtraTabPage1";
            //
            //txtSuchfeld
            //
            txtSuchfeld.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtSuchfeld.DataField = "";
            txtSuchfeld.Location = new System.Drawing.Point(12, 595);
            txtSuchfeld.MaxLength = 0;
            txtSuchfeld.Name = "txtSuchfeld";
            txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            txtSuchfeld.Size = new System.Drawing.Size(86, 26);
            txtSuchfeld.TabIndex = 1;
            txtSuchfeld.TypeCode = 0;
            txtSuchfeld.UseParentFont = true;
            txtSuchfeld.KeyPress += txtSuchfeld_KeyPress;
            // 
            // lblSuchbegriff
            // 
            lblSuchbegriff.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblSuchbegriff.Location = new System.Drawing.Point(13, 576);
            lblSuchbegriff.Name = "lblSuchbegriff";
            lblSuchbegriff.Size = new System.Drawing.Size(80, 19);
            lblSuchbegriff.TabIndex = 1043;
            lblSuchbegriff.Text = "Suchbegriff";
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(889, 575);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Abbrechen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            btnCancel.SuperTip = superToolTip6;
            btnCancel.TabIndex = 1044;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnSearch
            // 
            btnSearch.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSearch.Location = new System.Drawing.Point(118, 575);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Suchen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            btnSearch.SuperTip = superToolTip7;
            btnSearch.TabIndex = 1045;
            btnSearch.Click += btnSearch_Click;
            // 
            // btnRefresh
            // 
            btnRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnRefresh.Location = new System.Drawing.Point(299, 575);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "Ansicht aktualisieren";
            superToolTip8.Items.Add(toolTipTitleItem8);
            btnRefresh.SuperTip = superToolTip8;
            btnRefresh.TabIndex = 1047;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // btnDocumentOptions
            // 
            btnDocumentOptions.Location = new System.Drawing.Point(27, 19);
            btnDocumentOptions.Name = "btnDocumentOptions";
            btnDocumentOptions.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem9.Text = "Dokumenteinstellungen";
            superToolTip9.Items.Add(toolTipTitleItem9);
            btnDocumentOptions.SuperTip = superToolTip9;
            btnDocumentOptions.TabIndex = 1050;
            btnDocumentOptions.Click += btnDocumentOptions_Click;
            // 
            // btnXMLExport
            // 
            btnXMLExport.Location = new System.Drawing.Point(177, 19);
            btnXMLExport.Name = "btnXMLExport";
            btnXMLExport.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "XML Export";
            superToolTip10.Items.Add(toolTipTitleItem10);
            btnXMLExport.SuperTip = superToolTip10;
            btnXMLExport.TabIndex = 1049;
            btnXMLExport.Click += btnXMLExport_Click;
            // 
            // chkFreeEdit1
            // 
            chkFreeEdit1.Name = "chkFreeEdit1";
            // 
            // chkFreeEdit2
            // 
            chkFreeEdit2.Name = "chkFreeEdit2";
            // 
            // chkFreeEdit3
            // 
            chkFreeEdit3.Name = "chkFreeEdit3";
            // 
            // btnCollectDeliveryNotes
            // 
            btnCollectDeliveryNotes.Location = new System.Drawing.Point(302, 19);
            btnCollectDeliveryNotes.Name = "btnCollectDeliveryNotes";
            btnCollectDeliveryNotes.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem11.Text = "Lieferscheinabrechnung / Export ";
            superToolTip11.Items.Add(toolTipTitleItem11);
            btnCollectDeliveryNotes.SuperTip = superToolTip11;
            btnCollectDeliveryNotes.TabIndex = 1051;
            btnCollectDeliveryNotes.Click += btnExport_Click;
            // 
            // btnPrint
            // 
            btnPrint.Location = new System.Drawing.Point(131, 19);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Drucken";
            superToolTip3.Items.Add(toolTipTitleItem3);
            btnPrint.SuperTip = superToolTip3;
            btnPrint.TabIndex = 1052;
            btnPrint.Click += btnPrint_Click;
            // 
            // btnDocConvertTo
            // 
            btnDocConvertTo.Location = new System.Drawing.Point(256, 19);
            btnDocConvertTo.Name = "btnDocConvertTo";
            btnDocConvertTo.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Dokument übernehmen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            btnDocConvertTo.SuperTip = superToolTip4;
            btnDocConvertTo.TabIndex = 1053;
            btnDocConvertTo.Click += btnDocConvertTo_Click;
            // 
            // pchkOnlyOwnDocs
            // 
            pchkOnlyOwnDocs.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            pchkOnlyOwnDocs.DataField = "";
            pchkOnlyOwnDocs.Location = new System.Drawing.Point(365, 596);
            pchkOnlyOwnDocs.Name = "pchkOnlyOwnDocs";
            pchkOnlyOwnDocs.Properties.Caption = "  nur eigene";
            pchkOnlyOwnDocs.Size = new System.Drawing.Size(165, 24);
            pchkOnlyOwnDocs.TabIndex = 1055;
            pchkOnlyOwnDocs.UseParentFont = true;
            // 
            // pchkOnlyNotProcessed
            // 
            pchkOnlyNotProcessed.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            pchkOnlyNotProcessed.DataField = "";
            pchkOnlyNotProcessed.Location = new System.Drawing.Point(365, 575);
            pchkOnlyNotProcessed.Name = "pchkOnlyNotProcessed";
            pchkOnlyNotProcessed.Properties.Caption = "  nur nicht erledigte";
            pchkOnlyNotProcessed.Size = new System.Drawing.Size(165, 24);
            pchkOnlyNotProcessed.TabIndex = 1054;
            pchkOnlyNotProcessed.UseParentFont = true;
            // 
            // btnDocumentHistory
            // 
            btnDocumentHistory.Location = new System.Drawing.Point(73, 19);
            btnDocumentHistory.Name = "btnDocumentHistory";
            btnDocumentHistory.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Dokumentenverlauf";
            superToolTip2.Items.Add(toolTipTitleItem2);
            btnDocumentHistory.SuperTip = superToolTip2;
            btnDocumentHistory.TabIndex = 1056;
            btnDocumentHistory.Click += btnDocumentHistory_Click;
            // 
            // groupControlDescription
            // 
            groupControlDescription.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            groupControlDescription.AppearanceCaption.Options.UseTextOptions = true;
            groupControlDescription.AppearanceCaption.TextOptions.HAlignment = HorzAlignment.Center;
            groupControlDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupControlDescription.Controls.Add(lblDocsCount);
            groupControlDescription.Controls.Add(labelControl2);
            groupControlDescription.Controls.Add(lblDocSumVAT);
            groupControlDescription.Controls.Add(lblDocSum);
            groupControlDescription.Controls.Add(labelControl1);
            groupControlDescription.Location = new System.Drawing.Point(632, 4);
            groupControlDescription.Margin = new System.Windows.Forms.Padding(0);
            groupControlDescription.Name = "groupControlDescription";
            groupControlDescription.Size = new System.Drawing.Size(304, 75);
            groupControlDescription.TabIndex = 1059;
            groupControlDescription.Text = "Info";
            // 
            // lblDocsCount
            // 
            lblDocsCount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblDocsCount.AutoSizeMode = LabelAutoSizeMode.None;
            lblDocsCount.Location = new System.Drawing.Point(71, 52);
            lblDocsCount.Margin = new System.Windows.Forms.Padding(0);
            lblDocsCount.Name = "lblDocsCount";
            lblDocsCount.Size = new System.Drawing.Size(48, 19);
            lblDocsCount.TabIndex = 1045;
            // 
            // labelControl2
            // 
            labelControl2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelControl2.Location = new System.Drawing.Point(5, 52);
            labelControl2.Margin = new System.Windows.Forms.Padding(0);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(48, 19);
            labelControl2.TabIndex = 1044;
            labelControl2.Text = "Anzahl";
            // 
            // lblDocSumVAT
            // 
            lblDocSumVAT.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblDocSumVAT.AutoSizeMode = LabelAutoSizeMode.None;
            lblDocSumVAT.Location = new System.Drawing.Point(208, 28);
            lblDocSumVAT.Margin = new System.Windows.Forms.Padding(0);
            lblDocSumVAT.Name = "lblDocSumVAT";
            lblDocSumVAT.Size = new System.Drawing.Size(89, 18);
            lblDocSumVAT.TabIndex = 1040;
            // 
            // lblDocSum
            // 
            lblDocSum.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblDocSum.AutoSizeMode = LabelAutoSizeMode.None;
            lblDocSum.Location = new System.Drawing.Point(208, 52);
            lblDocSum.Margin = new System.Windows.Forms.Padding(0);
            lblDocSum.Name = "lblDocSum";
            lblDocSum.Size = new System.Drawing.Size(89, 19);
            lblDocSum.TabIndex = 1038;
            // 
            // labelControl1
            // 
            labelControl1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelControl1.Location = new System.Drawing.Point(124, 52);
            labelControl1.Margin = new System.Windows.Forms.Padding(0);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(63, 19);
            labelControl1.TabIndex = 1041;
            labelControl1.Text = "Summen";
            // 
            // frmAdministrationPurchase
            // 
            ClientSize = new System.Drawing.Size(941, 621);
            this.Controls.Add(groupControlDescription);
            this.Controls.Add(btnDocumentHistory);
            this.Controls.Add(pchkOnlyOwnDocs);
            this.Controls.Add(pchkOnlyNotProcessed);
            this.Controls.Add(btnDocConvertTo);
            this.Controls.Add(btnPrint);
            this.Controls.Add(btnCollectDeliveryNotes);
            this.Controls.Add(btnDocumentOptions);
            this.Controls.Add(btnXMLExport);
            this.Controls.Add(btnRefresh);
            this.Controls.Add(btnSearch);
            this.Controls.Add(btnCancel);
            this.Controls.Add(lblSuchbegriff);
            this.Controls.Add(txtSuchfeld);
            this.Controls.Add(TabControlPurchase);
            this.Controls.Add(btnEdit);
            this.Controls.Add(btnNew);
            KeyPreview = true;
            this.Name = "frmAdministrationPurchase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Einkauf";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAdministrationPurchase_FormClosing);
            this.Load += new System.EventHandler(this.frmAdministrationPurchase_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAdministrationPurchaseNew_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPurchaseAdministration_KeyDown);
            ((System.ComponentModel.ISupportInitialize)TabControlPurchase).EndInit();
            TabControlPurchase.ResumeLayout(false);
            TabPagePriceRequest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdDatas).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtSuchfeld.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkFreeEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkFreeEdit2).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkFreeEdit3).EndInit();
            ((System.ComponentModel.ISupportInitialize)pchkOnlyOwnDocs.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pchkOnlyNotProcessed.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControlDescription).EndInit();
            groupControlDescription.ResumeLayout(false);
            groupControlDescription.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Windows Form Designer generated code

        #region ControlEvents

        /// <summary>
        /// Load order matters: columns are built before the grid is placed, the filter checkboxes
        /// are set before the first query, and permissions are applied before a tab is selected and
        /// loaded.
        /// </summary>
        private void frmAdministrationPurchase_Load(object sender, System.EventArgs e)
        {
            try
            {
                // SetupGrid must run first, because DisplayFreeStatus and the one-line option
                // further down address columns it creates.
                SetupGrid();
                DisplayGrid();
                // Restored before any DetailsDisplay call, because GetSQLString reads both
                // checkboxes when building the query.
                pchkOnlyNotProcessed.Checked = mclsAppSettings.IniValues.DocsPurchase_ShowOnlyOpenDocs;
                pchkOnlyOwnDocs.Checked = mclsAppSettings.IniValues.DocsPurchase_ShowOnlyOwnDocs;
                //
                SetupProCornerButton();
                if (UseProCorner)
                {
                    // Swaps the button image for UseProCorner mode; the tooltip text stays as set
                    // in InitializeComponent.
                    btnCollectDeliveryNotes.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList32, 94);
                }
                SetupUserRights();
                // If the saved tab is already selected, setting the index again would not raise
                // SelectedPageChanged and nothing would load, so DetailsDisplay is called
                // directly. Otherwise setting the index raises TabControlSales_IndexChange, which
                // does the loading.
                if (TabControlPurchase.SelectedTabPageIndex == mclsAppSettings.SelectedTabPurchase)
                {
                    DetailsDisplay();
                }
                else
                {
                    TabControlPurchase.SelectedTabPageIndex = mclsAppSettings.SelectedTabPurchase;
                }
                // Runs after SetupGrid so that the FreeStatus columns and their check editors
                // exist to receive captions and icons.
                DisplayFreeStatus();

                // Any change to the grid filter recalculates the sum labels from the rows that
                // remain visible.
                GridView1.ActiveFilter.Changed += new EventHandler(GridView1_ActiveFilter_Changed);
                ExtendContextMenue();
                // The banded view places columns on RowIndex 0 or 1, giving two text lines per
                // document. Moving every column to RowIndex 0 puts each document on one line.
                if (mclsAppSettings.IniValues.DocsPurchaseShowOnlyOneLine)
                {
                    for (int i = 0; i < GridView1.Columns.Count; i++)
                    {
                        GridView1.Columns[i].RowIndex = 0;
                    }
                }
                // Overrides the designer caption of the first tab with the configured name.
                TabPagePriceRequest.Text = mclsAppSettings.IniValues.Docs_PurchasePriceRequestName;
                //
                Localizer.Active = localizer;
                // Keeps this form's localizer active by reinstalling it whenever another kind is
                // activated; see Localizer_ActiveChanged.
                Localizer.ActiveChanged += new EventHandler(Localizer_ActiveChanged);
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception Ex)
            {
                // Load errors are echoed to the user, and the form still opens with whatever had
                // been set up.
                mclsAppSettings.ExHandler.HandleException(Ex, enuExHandling.EchoOnly);
            }
        }

        private void btnNew_Click(object sender, System.EventArgs e)
        {
            PosInsert();
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                // -1 means "use the current row"; PosEdit then resolves CurrentRowIndex itself.
                PosEdit(-1);
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Starts the search only for Enter typed while the search box has focus, and marks the key
        /// handled so the Enter character goes no further.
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
        /// On every tab switch: re-parents the grid, reloads the data for the new type, reapplies
        /// free-status captions, toggles the collect/export button and stores the tab index.
        /// </summary>
        private void TabControlSales_IndexChange(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            DisplayGrid();
            DetailsDisplay();
            DisplayFreeStatus();
            SetupProCornerButton();
            SetTabIndex(TabControlPurchase.SelectedTabPageIndex);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            SearchDoc();
        }

        /// <summary>
        /// Reloads data only; the columns and layout built by SetupGrid are kept.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            DetailsDisplay();
        }

        private void GridView1_ActiveFilter_Changed(object sender, System.EventArgs e)
        {
            // Recalculates the count and both sums from the rows that still pass the new filter.
            DisplaySums();
        }

        private void btnDocumentOptions_Click(object sender, EventArgs e)
        {
            DisplayDocumentOptions();
        }

        private void btnXMLExport_Click(object sender, EventArgs e)
        {
            DisplayXML();
        }

        /// <summary>
        /// In UseProCorner mode the button exports the focused document. Otherwise it collects
        /// delivery notes, but only after the demo licence check allows the
        /// "Lieferscheinabrechnung" feature.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (UseProCorner)
            {
                ProCornerExport();
            }
            else
            {
                if (!mclsAppSettings.DemoLicenceHandler("Lieferscheinabrechnung"))
                {
                    return;
                }
                CollectDeliveryNotes();
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Prints the focused document; -1 tells PosPrint to take the current row.
            PosPrint(-1);
        }

        private void btnDocConvertTo_Click(object sender, EventArgs e)
        {
            // Converts the focused document; -1 tells PosConvertTo to take the current row.
            PosConvertTo(-1);
        }

        /// <summary>
        /// Incremental loading: when scrolling makes the last loaded row visible, the next batch of
        /// documents not yet in the grid is fetched and appended, and the count and sum labels are
        /// extended rather than recomputed.
        /// </summary>
        private void GridView1_TopRowChanged(object sender, EventArgs e)
        {
            try
            {
                // The count label is the number of rows shown, so iDocsCount - 1 is the index of
                // the last row. An empty label gives -1 when parsed through CInt.
                int iDocsCount = DataHandler.CInt(lblDocsCount.Text);
                // Forces the view to recalculate its layout so that IsRowVisible reflects the new
                // top row.
                GridView1.LayoutChanged();
                if (GridView1.IsRowVisible(iDocsCount - 1) == RowVisibleState.Visible)
                {
                    // Throttle: a second trigger within 1500 ms of the last load is ignored. If
                    // the last load ran 900 ms ago nothing happens; after 1600 ms the next batch
                    // is loaded.
                    if (mdLastExecution == DateTime.MinValue || (DateTime.Now.Subtract(mdLastExecution).TotalMilliseconds > 1500))

                    {
                        // Builds an IdDoc list from every row already bound and negates it, so the
                        // next TOP/LIMIT batch of GetSQLString skips documents already loaded and
                        // returns further ones.
                        string sNotIn = " AND D.IdDoc NOT " + SDTableHelper.SqlInString((DataTable)grdDatas.DataSource, "IdDoc");
                        string sqlQuery = GetSQLString(false, sNotIn);

                        //hier stehen bereits Werte vom vorherigen abruf, darum werden die neunen dazu addiert.
                        double dDocSumVat = DataHandler.CDouble(lblDocSumVAT.Text);
                        double dDocSum = DataHandler.CDouble(lblDocSum.Text);
                        DataTable dtblSource = (DataTable)grdDatas.DataSource;

                        // Runs GetRecords with this query behind a modal wait dialog; the loaded
                        // table is read from mdtblTmp after the dialog closes.
                        using (WaitForm WaitForm = new WaitForm(new Action<string>(GetRecords), sqlQuery, "Lade zusätzliche Dokumente ...", LookAndFeel.ActiveSkinName))
                        {
                            WaitForm.ShowDialog(this);
                        }

                        // If the load failed, mdtblTmp is null, the loop throws, and the catch
                        // below shows the error without changing the labels.
                        DataTable dtblTmp = mdtblTmp;

                        for (int i = 0; i < dtblTmp.Rows.Count; i++)
                        {
                            DataRow drAdd = dtblTmp.Rows[i];
                            // Keeps the pairing used by DisplaySums and DetailsDisplay: SumNet
                            // totals go into the VAT label variable and Sum totals into the sum
                            // label variable.
                            dDocSumVat = dDocSumVat + DataHandler.CDouble(drAdd["SumNet"]);
                            dDocSum = dDocSum + DataHandler.CDouble(drAdd["Sum"]);
                            //
                            DataRow drtAdd = dtblSource.NewRow();
                            drtAdd.ItemArray = drAdd.ItemArray;
                            dtblSource.Rows.Add(drtAdd);
                        }
                        // Re-binds the extended table while the grid is hidden and updates are
                        // suspended, so it repaints once.
                        grdDatas.BeginUpdate();
                        grdDatas.Visible = false;
                        grdDatas.DataSource = dtblSource;
                        grdDatas.Visible = true;
                        grdDatas.EndUpdate();

                        lblDocSum.Text = dDocSum.ToString("#,##0.00");
                        lblDocSumVAT.Text = dDocSumVat.ToString("#,##0.00");
                        // Uses the view's RowCount rather than the table row count, so an active
                        // filter is taken into account.
                        lblDocsCount.Text = GridView1.RowCount.ToString();
                        // Starts the throttle window for the next trigger.
                        mdLastExecution = DateTime.Now;
                    }
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// If any other localizer replaces the active one, this form's SDLocalizer is reinstalled
        /// and the change is raised again. The type check stops this from recursing, because after
        /// reinstalling, the active localizer is an SDLocalizer.
        /// </summary>
        private void Localizer_ActiveChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (!(Localizer.Active is SDLocalizer))
                {
                    Localizer.Active = localizer;
                    Localizer.RaiseActiveChanged();
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Saves both filter checkboxes to the ini values, and Load restores them the next time the
        /// form opens.
        /// </summary>
        private void frmAdministrationPurchase_FormClosing(object sender, FormClosingEventArgs e)
        {
            mclsAppSettings.IniValues.DocsPurchase_ShowOnlyOwnDocs = pchkOnlyOwnDocs.Checked;
            mclsAppSettings.IniValues.DocsPurchase_ShowOnlyOpenDocs = pchkOnlyNotProcessed.Checked;
        }

        /// <summary>
        /// Opens the help page matching the current document type. Types outside the four listed
        /// open nothing, but the request is still marked handled.
        /// </summary>
        private void frmAdministrationPurchaseNew_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            switch (CurrentDocType)
            {
                case 52:
                    AppRoutines.DisplayHelp(this, "preisanfrage.htm");
                    break;
                case 50:
                    AppRoutines.DisplayHelp(this, "bestellung.htm");
                    break;
                case 57:
                    AppRoutines.DisplayHelp(this, "Einkaufslieferschein.htm");
                    break;
                case 59:
                    AppRoutines.DisplayHelp(this, "Einkaufsrechnung.htm");
                    break;
            }
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Escape closes the form; Enter while the grid has focus edits the current document; F5 is
        /// kept from the shared window handler, and every other key goes to it. Exceptions in this
        /// handler are swallowed.
        /// </summary>
        private void frmPurchaseAdministration_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    this.Close();
                    return;
                }

                if (e.KeyCode == Keys.Return && grdDatas.Focused == true)
                {
                    e.Handled = true;
                    PosEdit(-1);
                    return;
                }

                if (e.KeyCode != Keys.F5)
                {
                    AppRoutines.WindowHandler(e, mclsAppSettings);
                }
            }
            catch
            {
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void grdDatas_DoubleClick(object sender, EventArgs e)
        {
            PosEdit(-1);
        }

        #endregion ControlEvents

        #region PrivateMethod

        /// <summary>
        /// The collect/export button appears on one tab only: the order tab (index 1) in
        /// UseProCorner mode, and the delivery-note tab (index 2) otherwise.
        /// </summary>
        private void SetupProCornerButton()
        {
            if (UseProCorner)
            {
                if (TabControlPurchase.SelectedTabPageIndex == 1)
                {
                    btnCollectDeliveryNotes.Visible = true;
                }
                else
                {
                    btnCollectDeliveryNotes.Visible = false;
                }
            }
            else
            {
                if (TabControlPurchase.SelectedTabPageIndex == 2)
                {
                    btnCollectDeliveryNotes.Visible = true;
                }
                else
                {
                    btnCollectDeliveryNotes.Visible = false;
                }
            }
        }

        /// <summary>
        /// Hides each tab whose menu permission the user lacks and hides the sums box without its
        /// show permission. A failure is shown, and the remaining assignments in the block are
        /// skipped.
        /// </summary>
        private void SetupUserRights()
        {
            try
            {
                TabPagePriceRequest.PageVisible = mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_PriceRequest");
                TabPageOrder.PageVisible = mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_Order");
                TabPageSupplier_DeliveryNote.PageVisible = mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_DeliveryNote");
                TabPageSupplier_Invoice.PageVisible = mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_Invoice");
                groupControlDescription.Visible = mclsAppSettings.UserHasPermission("SHOW", "Show_Administration_PurchaseSums");
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Adding the grid to another page's Controls collection moves it there, since a control
        /// has one parent. With Dock set to Fill, it takes up the whole active page. An index
        /// outside 0 to 3 leaves the grid where it is.
        /// </summary>
        private void DisplayGrid()
        {
            try
            {
                grdDatas.Dock = DockStyle.Fill;
                switch (TabControlPurchase.SelectedTabPageIndex)
                {
                    case 0:
                        TabPagePriceRequest.Controls.Add(grdDatas);
                        break;

                    case 1:
                        TabPageOrder.Controls.Add(grdDatas);
                        break;

                    case 2:
                        TabPageSupplier_DeliveryNote.Controls.Add(grdDatas);
                        break;

                    case 3:
                        TabPageSupplier_Invoice.Controls.Add(grdDatas);
                        break;                    
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Stores the tab index as text under the key "TAB_PURCHASE" through UpdateTblApplication.
        /// </summary>
        private void SetTabIndex(int Tabindex)
        {
            try
            {
                //Tabindex speichern
                mclsAppSettings.UpdateTblApplication("TAB_PURCHASE", Tabindex.ToString());
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Totals Sum and SumNet over the view's current rows, which respects filtering, and writes
        /// them to the labels. On any error both totals are reset to 0. The finally block still
        /// writes the labels, but the count label keeps its old value.
        /// </summary>
        private void DisplaySums()
        {
            double dSumVAT = 0;
            double dSum = 0;
            try
            {
                string sCurrency = mclsAppSettings.IniValues.CurrencySymbol1;
                string sValue;
                for (int iRow = 0; iRow < GridView1.RowCount; iRow++)
                {
                    // Converts each value to text and removes the configured currency symbol
                    // before CDouble. A null cell would throw here and send the method into the
                    // zero-total path.
                    sValue = GridView1.GetRowCellValue(iRow, "Sum").ToString().Replace(sCurrency, "");
                    dSum = dSum + DataHandler.CDouble(sValue);
                    //
                    sValue = GridView1.GetRowCellValue(iRow, "SumNet").ToString().Replace(sCurrency, "");
                    dSumVAT = dSumVAT + DataHandler.CDouble(sValue);
                }
                lblDocsCount.Text = GridView1.RowCount.ToString();
            }
            catch (Exception Ex)
            {
                dSum = 0;
                dSumVAT = 0;
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
            finally
            {
                lblDocSum.Text = dSum.ToString("#,##0.00");
                lblDocSumVAT.Text = dSumVAT.ToString("#,##0.00");
            }
        }

        /// <summary>
        /// Only when the database type is MySql are the checked and unchecked values set to the
        /// UInt64 values 1 and 0, so the editor matches flag columns delivered as ulong. Other
        /// database types keep the editor's default values.
        /// </summary>
        private void ExtendMySQlCheckEdit(RepositoryItemCheckEdit edit)
        {
            if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql)
            {
                edit.ValueChecked = 1ul;
                edit.ValueUnchecked = 0ul;
            }
        }

        /// <summary>
        /// AttachmentCount is produced by GetSQLString as 0 or 1 on every database type, so its
        /// editor always compares against the integers 0 and 1.
        /// </summary>
        private void ExtendCheckEditAttachments(RepositoryItemCheckEdit edit)
        {
            edit.ValueUnchecked = 0;
            edit.ValueChecked = 1;
        }

        /// <summary>
        /// Rebuilds every column from scratch: the band, column and format-condition collections
        /// are cleared first so that repeated calls do not duplicate anything. Columns with
        /// RowIndex 1 go on the second line of the banded row.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                // Batches all column changes into one layout pass, ended after the band is added
                // below.
                GridView1.BeginUpdate();
                gridBand1.Columns.Clear();
                GridView1.Columns.Clear();
                GridView1.FormatConditions.Clear();

                BandedGridColumn gridColumn = GetBandedGridColumn("IdDoc", "ID", false, true, true, 70);
                gridColumn.AppearanceCell.Options.UseTextOptions = true;
                gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("DocDate", "Datum", false, true, true, 75);
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                gridColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, false, true, true, 140);
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("Subject", "Betreff", false, true, true, 180);
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("VAT1", "Steuerart", false, true, false, 33);
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("VATPercent", "Steuer Prozent", false, true, false, 33);
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gridColumn.DisplayFormat.FormatString = "p";
                AddGridColumn(GridView1, gridBand1, gridColumn);

                // Flag columns get their own check editor, drawn as a picture for checked and one
                // for unchecked and with no third state. Each editor is named "rep_" plus its
                // field name, which ReloadGridLayout relies on.
                gridColumn = GetBandedGridColumn("VoucherGenerated", "Zahlung erstellt", "GridColumnVoucher", false, true, true, 20);
                RepositoryItemCheckEdit repository = grdDatas.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                repository.Name = "rep_VoucherGenerated";
                ExtendMySQlCheckEdit(repository);
                repository.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                repository.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                repository.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                repository.AllowGrayed = false;
                gridColumn.ColumnEdit = repository;
                // Sizes the column to the 16-pixel image list plus a margin; a 16-pixel-wide image
                // gives a width of 18.
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("XMLExported", "Exportiert", false, true, true, 20);
                gridColumn.RowIndex = 1;
                RepositoryItemCheckEdit repositoryXMLExported = grdDatas.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                repositoryXMLExported.Name = "rep_XMLExported";
                ExtendMySQlCheckEdit(repositoryXMLExported);
                repositoryXMLExported.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 25);
                repositoryXMLExported.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                repositoryXMLExported.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                repositoryXMLExported.AllowGrayed = false;
                gridColumn.ColumnEdit = repositoryXMLExported;
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                // CompletelyProcessed is the same flag that the "not processed only" checkbox
                // filters on in GetSQLString.
                gridColumn = GetBandedGridColumn("CompletelyProcessed", "Erledigt", 20);
                gridColumn.RowIndex = 1;
                RepositoryItemCheckEdit repositoryProcessed = grdDatas.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                repositoryProcessed.Name = "rep_CompletelyProcessed";
                ExtendMySQlCheckEdit(repositoryProcessed);
                repositoryProcessed.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 95);
                repositoryProcessed.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                repositoryProcessed.AllowGrayed = false;
                repositoryProcessed.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                gridColumn.ColumnEdit = repositoryProcessed;
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("PrintoutOk", "Gedruckt", 20);
                gridColumn.RowIndex = 1;
                RepositoryItemCheckEdit repositoryPrint = (RepositoryItemCheckEdit)(grdDatas.RepositoryItems.Add("CheckEdit"));
                repositoryPrint.Name = "rep_PrintoutOk";
                ExtendMySQlCheckEdit(repositoryPrint);
                repositoryPrint.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 45);
                repositoryPrint.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                repositoryPrint.AllowGrayed = false;
                repositoryPrint.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                gridColumn.ColumnEdit = repositoryPrint;
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                // Attachment presence comes from the AttachmentCount subquery and uses integer
                // values, unlike the other flag editors.
                gridColumn = GetBandedGridColumn("AttachmentCount", "Anhänge", 20);
                gridColumn.RowIndex = 1;
                RepositoryItemCheckEdit repositoryAttachments = (RepositoryItemCheckEdit)(grdDatas.RepositoryItems.Add("CheckEdit"));
                repositoryAttachments.Name = "rep_AttachmentCount";
                ExtendCheckEditAttachments(repositoryAttachments);
                repositoryAttachments.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 118);
                repositoryAttachments.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                repositoryAttachments.AllowGrayed = false;
                repositoryAttachments.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                gridColumn.ColumnEdit = repositoryAttachments;
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("IdAccount", "KST", "GridColumnAccount", 55);
                gridColumn.RowIndex = 1;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("LastUser", "Benutzer", 30);
                gridColumn.RowIndex = 1;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                // Added hidden, straight to the band and the view rather than through
                // AddGridColumn; the user can still show it.
                gridColumn = GetBandedGridColumn("LastUserName", "Benutzername", 50);
                gridColumn.Visible = false;
                gridBand1.Columns.Add(gridColumn);
                GridView1.Columns.Add(gridColumn);

                gridColumn = GetBandedGridColumn("Representative", "Vetreter", 50);
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, "GridColumnName2", 140);
                gridColumn.RowIndex = 1;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("Ordertext", "Bestelldaten", 128);
                gridColumn.RowIndex = 1;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("DeliveryDate", "Lieferdatum", 75);
                gridColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                gridColumn.RowIndex = 1;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("DeliveryWeek", "KW", 30);
                gridColumn.RowIndex = 1;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                // SumNet, Sum and SumTTB are not database columns; GetRecords adds and fills them
                // after the query.
                gridColumn = GetBandedGridColumn("SumNet", "Summe netto", 80);
                gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                gridColumn.AppearanceCell.Options.UseTextOptions = true;
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gridColumn.DisplayFormat.FormatString = "c2";
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("Sum", "Summe brutto", "GridColumnSumNetVAT", 80);
                gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                gridColumn.AppearanceCell.Options.UseTextOptions = true;
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gridColumn.DisplayFormat.FormatString = "c2";
                gridColumn.RowIndex = 1;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("SumTTB", "Endsumme brutto", "GridColumnSumTTB", 80);
                gridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                gridColumn.AppearanceCell.Options.UseTextOptions = true;
                gridColumn.Visible = false;
                gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gridColumn.DisplayFormat.FormatString = "c2";
                gridColumn.RowIndex = 1;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                // The FreeStatus columns use the designer-created check editors, so
                // DisplayFreeStatus can later reach them through ColumnEdit and set their captions
                // and checked icons. Visibility follows the DocsSalesShowFreeStatus settings.
                gridColumn = GetBandedGridColumn("FreeStatus1", 80);
                gridColumn.RowIndex = 0;
                gridColumn.Visible = mclsAppSettings.IniValues.DocsSalesShowFreeStatus1;
                chkFreeEdit1.Name = "rep_FreeStatus1";
                grdDatas.RepositoryItems.Add(chkFreeEdit1);
                ExtendMySQlCheckEdit(chkFreeEdit1);
                // Only the unchecked picture is set here; the checked picture is assigned by
                // DisplayFreeStatus when the status XML gives an icon.
                chkFreeEdit1.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                chkFreeEdit1.CheckStyle = CheckStyles.UserDefined;
                gridColumn.ColumnEdit = chkFreeEdit1;
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 5;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("FreeStatus2", 80);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = mclsAppSettings.IniValues.DocsSalesShowFreeStatus2;
                chkFreeEdit2.Name = "rep_FreeStatus2";
                grdDatas.RepositoryItems.Add(chkFreeEdit2);
                ExtendMySQlCheckEdit(chkFreeEdit2);
                chkFreeEdit2.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                chkFreeEdit2.CheckStyle = CheckStyles.UserDefined;
                gridColumn.ColumnEdit = chkFreeEdit2;
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 5;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("FreeStatus3", 80);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = mclsAppSettings.IniValues.DocsSalesShowFreeStatus3;
                chkFreeEdit3.Name = "rep_FreeStatus3";
                grdDatas.RepositoryItems.Add(chkFreeEdit3);
                ExtendMySQlCheckEdit(chkFreeEdit3);
                chkFreeEdit3.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                chkFreeEdit3.CheckStyle = CheckStyles.UserDefined;
                gridColumn.ColumnEdit = chkFreeEdit3;
                gridColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 5;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                // The free text fields take their captions from the configured address field names
                // and are shown only when free fields are enabled.
                gridColumn = GetBandedGridColumn("FreeTextField1", mclsAppSettings.IniValues.AdressFreeTextField1, 80);
                gridColumn.RowIndex = 0;
                gridColumn.Visible = mclsAppSettings.IniValues.DocsSalesShowFreeFields;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("FreeTextField2", mclsAppSettings.IniValues.AdressFreeTextField2, 80);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = mclsAppSettings.IniValues.DocsSalesShowFreeFields;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                // Hidden columns are still part of the view, so the user can show them and saved
                // layouts can refer to them.
                gridColumn = GetBandedGridColumn("IdAdress", "AdressNr", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("IdCompany", "Mandant", 20);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("IdCompanyName", "Mandantname", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("ZIP", "Postleitzahl", "GridColumnZip", 40);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("City", "Ort", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("Street", "Straße", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("SourceIdDoc", "Quelldokument", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("SourceIdDocTypeText", "Quelldokument Typ", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("Country", "Land", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("IdCountry", "ID Land", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("Phone", "Telefon", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("Phone2", "Telefon 2", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("DisplayMessage", "Hinweistext", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                //DocSpezifikation
                gridColumn = GetBandedGridColumn("DocSpecification", "Dokument Spezifikation", 50);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                gridColumn = GetBandedGridColumn("SentAsMail", "gemailt", 40);
                gridColumn.RowIndex = 1;
                gridColumn.Visible = false;
                AddGridColumn(GridView1, gridBand1, gridColumn);

                // Adds a format condition on the SentAsMail column, using the configured colour,
                // that applies wherever the value is not 0.
                StyleFormatCondition style = SDGridHelper.GetStyleFormatCondition(System.Drawing.Color.FromArgb(mclsAppSettings.IniValues.DocsSentAsMailColor));
                style.Column = gridColumn;
                style.Condition = FormatConditionEnum.NotEqual;
                style.Value1 = 0;
                GridView1.FormatConditions.Add(style);
                // The band is added only after all columns have been placed in it, still inside
                // BeginUpdate.
                GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBand1 });

                GridView1.EndUpdate();
                // Saved layouts are applied after EndUpdate, so they override the column setup
                // above.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    ReloadGridLayout(grdDatas);
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Applies a saved XML layout to the grid and then binds the repository editors back to
        /// their columns by name. A failure is reported with a message saying the table layout has
        /// to be recreated.
        /// </summary>
        private void ReloadGridLayout(GridControl grd)
        {
            string form = "";
            //
            try
            {
                bool selectRowEditExist = false;
                ArrayList arlListe = new ArrayList();
                //
                if (grd.RepositoryItems.Count > 0)
                {
                    selectRowEditExist = true;
                    for (int i = 0; i < grd.RepositoryItems.Count; i++)
                    {
                        // Takes the part after the first underscore of each editor name, so
                        // "rep_PrintoutOk" yields "PrintoutOk", the field name of its column. A
                        // name without an underscore throws here and ends in the catch below.
                        arlListe.Add(grd.RepositoryItems[i].Name.Split(new char[] { '_' })[1]);
                    }
                }
                // Looks first for a per-user file named from the grid name, the form name and the
                // user id, then for the shared file without the user id. If neither exists,
                // nothing is restored.
                form = AppSettings.AppPath + @"\Layout\" + grd.Name + "_" + grd.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                if (!File.Exists(form))
                {
                    form = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true) + @"Layout\" + grd.Name + "_" + grd.FindForm().Name.ToString() + ".xml";
                }
                if (File.Exists(form))
                {
                    AppRoutines.RestoreGridLayout(grd, form, false);

                    if (selectRowEditExist)
                    {
                        // Each pass takes the editor at position 0, removes it and, if its column
                        // still exists, adds it back at the end. Over Count passes this works
                        // through the list in its original order, pairing each editor with the
                        // saved name at the same index. An editor whose column is missing is not
                        // added back.
                        for (int i = 0; i < grd.RepositoryItems.Count; i++)
                        {
                            string stype = grd.RepositoryItems[0].GetType().Name;
                            switch (stype)
                            {
                                case "RepositoryItemRichTextEdit":
                                    RepositoryItemRichTextEdit editor1 = (RepositoryItemRichTextEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(editor1);
                                    BandedGridColumn column1 = (BandedGridColumn)((BandedGridView)grd.DefaultView).Columns[arlListe[i].ToString()];
                                    if (column1 == null)
                                    {
                                        continue;
                                    }

                                    // Rich-text editors are replaced by a new editor rather than
                                    // reused; it is configured to export values in RTF format.
                                    RepositoryItemRichTextEdit repositoryRichEdit1 = grd.RepositoryItems.Add("RichTextEdit") as RepositoryItemRichTextEdit;
                                    repositoryRichEdit1.Name = "rep_" + arlListe[i].ToString();
                                    repositoryRichEdit1.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
                                    repositoryRichEdit1.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Rtf;
                                    column1.ColumnEdit = repositoryRichEdit1;
                                    grd.RepositoryItems.Add(repositoryRichEdit1);
                                    break;

                                case "RepositoryItemCheckEdit":
                                    RepositoryItemCheckEdit editor2 = (RepositoryItemCheckEdit)grd.RepositoryItems[0];
                                    grd.RepositoryItems.Remove(editor2);
                                    BandedGridColumn column2 = (BandedGridColumn)((BandedGridView)grd.DefaultView).Columns[arlListe[i].ToString()];
                                    if (column2 != null)
                                    {
                                        editor2.Name = "rep_" + arlListe[i].ToString();
                                        editor2.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.Value;
                                        column2.ColumnEdit = editor2;
                                        grd.RepositoryItems.Add(editor2);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                Exception mclsEx = new Exception("Durch die Erweiterung an Spalten muss das Tabellenlayout neu erstellt werden!" + Environment.NewLine + Ex.Message, Ex.InnerException);
                mclsAppSettings.ExHandler.ShowException(mclsEx);
            }
        }

        /// <summary>
        /// Full query for the current tab with no IdDoc exclusion.
        /// </summary>
        private string GetSQLString()
        {
            return GetSQLString(false, "");
        }
        /// <summary>
        /// Same query, or its empty-schema form when bOnlySchema is true.
        /// </summary>
        private string GetSQLString(bool bOnlySchema)
        {
            return GetSQLString(bOnlySchema, "");
        }
        /// <summary>
        /// Builds a dialect-specific query of the form SELECT [TOP n] E.*, attachment flag FROM
        /// (SELECT [TOP n] columns FROM documents joined to recipients and addresses WHERE filters
        /// ORDER BY ... [LIMIT n]) AS E ORDER BY .... The inner ORDER BY decides which n documents
        /// are picked, and the outer one orders the result. sNotIn, when given, is appended after
        /// the other filters.
        /// </summary>
        private string GetSQLString(bool bOnlySchema, string sNotIn)
        {
            string sqlQuery = "";
            string sIdDocGUID = "";
            string sIdDocSpecification = "";
            string sqlQueryFile = "";

            int iDocType = CurrentDocType;
            // Doubles single quotes so the type text can sit inside a SQL string literal; a null
            // text becomes empty.
            string sDocText = (mclsDocs.DocText(iDocType) ?? "").Replace("'", "''");
            string sqlQueryDocHistory2 = "";
            string sRecCount = "";
            // Batch size: the configured count when above 0, otherwise 10. The same value limits
            // each incremental load in GridView1_TopRowChanged.
            if (mclsAppSettings.IniValues.DocsCountSale > 0)
            {
                sRecCount = mclsAppSettings.IniValues.DocsCountSale.ToString();
            }
            else
            {
                sRecCount = "10";
            }
            // Attachment flag: 1 when any attachment row exists for the document's SourceId, 0
            // otherwise. MySQL and MariaDB cast it to a signed integer to match the integer check
            // editor.
            switch (mclsAppSettings.DatabaseType)
            {
                case SupportedDatabases.Access:
                    sqlQueryFile = "IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=E.SourceId)=0,0,1) AS AttachmentCount";
                    break;

                case SupportedDatabases.SqlServer:
                case SupportedDatabases.AzureSQL:
                    sqlQueryFile = "CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=E.SourceId)=0 THEN 0 ELSE 1 END AS AttachmentCount";
                    break;

                case SupportedDatabases.MySql:
                case SupportedDatabases.MariaDB:
                    sqlQueryFile = "CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=E.SourceId)=0 THEN 0 ELSE 1 END AS signed integer) AS AttachmentCount";
                    break;
            }
            //
            sqlQuery = "SELECT ";
            // Access and SQL Server limit with TOP, both on the outer query here and on the inner
            // one below; MySQL and MariaDB use LIMIT on the inner query only.
            switch (mclsAppSettings.DatabaseType)
            {
                case SupportedDatabases.Access:
                case SupportedDatabases.SqlServer:
                case SupportedDatabases.AzureSQL:
                    sqlQuery = sqlQuery + " TOP " + sRecCount;
                    break;
            }
            sqlQuery = sqlQuery + " E.*, " + sqlQueryFile + " FROM (SELECT ";
            switch (mclsAppSettings.DatabaseType)
            {
                case SupportedDatabases.Access:
                    sqlQuery = sqlQuery + "TOP " + sRecCount;
                    // SourceId is the composite key as text, for example "123|59|1" for document
                    // 123 of type 59 in company 1. This matches the 'IdDoc|IdDocType|IdCompany'
                    // key format that the attachment subquery looks up.
                    sIdDocGUID = "CStr(D.IdDoc) + '|' + CStr(D.IdDocType) + '|' + CStr(D.IdCompany) AS SourceId";
                    //DocSpezifikation
                    sIdDocSpecification = sIdDocSpecification + "IIF(D.IdDocSpecification = 0, '" + sDocText + "', (SELECT Description FROM tblDocs_Specifications AS S WHERE S.ID = D.IdDocSpecification)) AS DocSpecification ";
                    //SourceDocTypeText
                    sqlQueryDocHistory2 = "IIF(D.SourceIdDoc = 0, NULL, D.SourceIdDoc) AS SourceIdDoc, IIF(D.SourceIdDoc = 0, NULL, (SELECT DocText FROM tblDocs_Types AS T WHERE T.ID = D.SourceIdDocType)) AS SourceIdDocTypeText ";
                    break;

                case SupportedDatabases.SqlServer:
                case SupportedDatabases.AzureSQL:
                    sqlQuery = sqlQuery + "TOP " + sRecCount;
                    sIdDocGUID = "CONVERT(varchar,D.IdDoc) + '|' + CONVERT(varchar,D.IdDocType) + '|' + CONVERT(varchar,D.IdCompany) AS SourceId";
                    //DocSpezifikation
                    sIdDocSpecification = sIdDocSpecification + "CASE WHEN D.IdDocSpecification = 0 THEN '" + sDocText + "' ELSE (SELECT Description FROM tblDocs_Specifications AS S WHERE S.ID = D.IdDocSpecification) END AS DocSpecification ";
                    //SourceDocTypeText
                    sqlQueryDocHistory2 = "CASE WHEN D.SourceIdDoc = 0 THEN NULL ELSE D.SourceIdDoc END AS SourceIdDoc, CASE WHEN D.SourceIdDoc = 0 THEN NULL ELSE (SELECT DocText FROM tblDocs_Types AS T WHERE T.ID = D.SourceIdDocType) END AS SourceIdDocTypeText ";
                    break;

                case SupportedDatabases.MySql:
                case SupportedDatabases.MariaDB:
                    sIdDocGUID = "CONCAT(CAST(D.IdDoc AS char), '|', CAST(D.IdDocType AS char), '|',CAST(D.IdCompany AS char)) AS SourceId";
                    //DocSpezifikation
                    sIdDocSpecification = sIdDocSpecification + "CASE WHEN D.IdDocSpecification = 0 THEN '" + sDocText + "' ELSE (SELECT Description FROM tblDocs_Specifications AS S WHERE S.ID = D.IdDocSpecification) END AS DocSpecification ";
                    //SourceDocTypeText
                    sqlQueryDocHistory2 = "CASE WHEN D.SourceIdDoc = 0 THEN NULL ELSE D.SourceIdDoc END AS SourceIdDoc, CASE WHEN D.SourceIdDoc = 0 THEN NULL ELSE (SELECT DocText FROM tblDocs_Types AS T WHERE T.ID = D.SourceIdDocType) END AS SourceIdDocTypeText ";
                    break;
            }
            // Base columns of the document, its recipient and the address, plus lookups for the
            // country name, the company lettering and the representative.
            sqlQuery = sqlQuery + " D.IdCompany,D.DocDate,D.IdDoc,D.Ordertext,D.CompletelyProcessed,D.VoucherGenerated,D.PrintoutOk,D.Subject,D.DeliveryYear,D.DeliveryWeek,D.DeliveryDate,D.VAT1, D.IdAccount,D.FreeStatus1,D.FreeStatus2,D.FreeStatus3,D.XMLExported, D.LastUpdated, R.Street,R.IdAdress,R.CompanyName1,R.ZIP,R.City,A.Matchcode,R.CompanyName2,R.IdCountry, (Select Country From tblCountries AS C WHERE C.Nr = R.IdCountry) AS Country, A.Phone, A.Phone2, A.DisplayMessage, R.Email,R.LastDateOfShipment,R.EmailFrom,R.FreeTextField1,R.FreeTextField2,R.FreeTextField3, R.FreeTextField4, R.FreeTextField5, D.SentAsMail, ";
            sqlQuery = sqlQuery + "(SELECT Lettering FROM tblCompanies AS C WHERE C.Nr = D.IdCompany) AS IdCompanyName, ";
            sqlQuery = sqlQuery + "D.IdRepresentative, (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='REPRES' AND tblConstants.Nr = D.IdRepresentative) AS Representative, ";
            // Shows the stored LastUser when DocsPurchaseShowLastUser is set, otherwise the
            // shortcut of the document's clerk. LastUserName below follows the same choice.
            sqlQuery = sqlQuery + (mclsAppSettings.IniValues.DocsPurchaseShowLastUser ? "D.LastUser, " : "(SELECT Shortcut FROM tblEmployees WHERE ID = D.IdClerk) AS LastUser, ");
            //
            switch (mclsAppSettings.DatabaseType)
            {
                case SupportedDatabases.Access:
                case SupportedDatabases.SqlServer:
                case SupportedDatabases.AzureSQL:
                    sqlQuery = sqlQuery + "(SELECT TOP 1 RTRIM(Forename) + ' ' + RTRIM(Surname) FROM tblEmployees WHERE " + (mclsAppSettings.IniValues.DocsPurchaseShowLastUser ? "Shortcut = D.LastUser" : "ID = D.IdClerk") + ") AS LastUserName,";
                    break;

                case SupportedDatabases.MySql:
                case SupportedDatabases.MariaDB:
                    sqlQuery = sqlQuery + "(SELECT CONCAT(RTRIM(Forename), ' ', RTRIM(Surname)) FROM tblEmployees WHERE " + (mclsAppSettings.IniValues.DocsPurchaseShowLastUser ? "Shortcut = D.LastUser" : "ID = D.IdClerk") + " LIMIT 1) AS LastUserName,";
                    break;
            }
            // The inner join keeps only documents with a recipient row that links to an address,
            // matched on document id, type and company.
            sqlQuery = sqlQuery + sIdDocGUID + ", " + sIdDocSpecification + ", " + sqlQueryDocHistory2 + " FROM tblDocs D INNER JOIN (tblAdress A INNER JOIN  tblDocs_Recipients R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)";

            //
            if (bOnlySchema)
            {
                // "1 = 2" returns no rows but keeps the columns. The checkbox filters and sNotIn
                // below still start with AND, which stays valid because a WHERE clause is present
                // on both paths.
                sqlQuery += " WHERE 1 = 2 ";
            }
            else
            {
                // With DocsPurchaseUseCompanies set, only the current company's documents are
                // listed; otherwise those of all companies are listed.
                if (mclsAppSettings.IniValues.DocsPurchaseUseCompanies)
                {
                    sqlQuery = sqlQuery + " WHERE D.IdCompany=" + IdCompany.ToString() + " AND D.IdDocType=" + CurrentDocType.ToString();
                }
                else
                {
                    sqlQuery = sqlQuery + " WHERE D.IdDocType=" + CurrentDocType.ToString();
                }
            }
            if (pchkOnlyNotProcessed.Checked)
            {
                // The false literal comes from CSqlBool for the current database type.
                sqlQuery = sqlQuery + " AND D.CompletelyProcessed=" + DataHandler.CSqlBool(false, mclsAppSettings.DatabaseType)?.ToString();
            }
            // Admin users filter on the fixed LastUser value 'ADMIN'; other users filter on their
            // shortcut, with quotes doubled.
            if (pchkOnlyOwnDocs.Checked)
            {
                if (mclsAppSettings.UserIsAdmin)
                {
                    sqlQuery = sqlQuery + " AND D.LastUser='ADMIN'";
                }
                else
                {
                    sqlQuery = sqlQuery + " AND D.LastUser='" + (mclsAppSettings.UserShortcut ?? "").Replace("'", "''") + "'";
                }
            }
            if (!string.IsNullOrEmpty(sNotIn))
            {
                sqlQuery = sqlQuery + sNotIn;
            }
            //
            switch (mclsAppSettings.IniValues.DocsSalesShowDocumentsByID)
            {
                // DocsSalesShowDocumentsByID chooses the order: 1 by id, 2 by date then id, 3 by
                // last update then id, all descending; any other value adds no ORDER BY.
                case 1:
                    sqlQuery = sqlQuery + " ORDER BY D.IdDoc DESC";
                    break;
                case 2:
                    sqlQuery = sqlQuery + " ORDER BY D.DocDate DESC, D.IdDoc DESC";
                    break;
                case 3:
                    sqlQuery = sqlQuery + " ORDER BY D.LastUpdated DESC, D.IdDoc DESC";
                    break;
            }
            switch (mclsAppSettings.DatabaseType)
            {
                case SupportedDatabases.MySql:
                case SupportedDatabases.MariaDB:
                    // Limits the inner query for MySQL and MariaDB in place of the TOP used on the
                    // other databases.
                    sqlQuery = sqlQuery + " LIMIT " + sRecCount;
                    break;
            }
            // Closes the derived table E and orders the outer result by the same keys as the inner
            // query.
            sqlQuery = sqlQuery + ") AS E";
            switch (mclsAppSettings.IniValues.DocsSalesShowDocumentsByID)
            {
                case 1:
                    sqlQuery = sqlQuery + " ORDER BY E.IdDoc DESC";
                    break;
                case 2:
                    sqlQuery = sqlQuery + " ORDER BY E.DocDate DESC, E.IdDoc DESC";
                    break;
                case 3:
                    sqlQuery = sqlQuery + " ORDER BY E.LastUpdated DESC, E.IdDoc DESC";
                    break;
            }
            //
            return sqlQuery;
        }

        /// <summary>
        /// Worker run inside a WaitForm. It loads the document list, adds the computed Sum, SumNet,
        /// VATPercent and SumTTB columns, fills them from a second query and leaves the result in
        /// mdtblTmp. Errors are rethrown with the SQL text attached.
        /// </summary>
        private void GetRecords(string sqlQuery)
        {
            // Cleared first, so a failed load leaves null rather than the previous table.
            mdtblTmp = null;
            try
            {
                IDataAdapter dta = SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlQuery);
                DataSet ds = new DataSet("tblTemp");
                dta.Fill(ds);
                // For MySQL and MariaDB, a fill that produced no table is attempted once more.
                if (mclsAppSettings.DatabaseType == SupportedDatabases.MySql || mclsAppSettings.DatabaseType == SupportedDatabases.MariaDB)
                {
                    if (ds.Tables.Count == 0)
                    {
                        dta.Fill(ds);
                    }
                }
                // Works on a copy detached from the DataSet. For the MySqlConnector connection
                // type, the table is passed through Transform_MySqlTable.
                DataTable dtbl = ds.Tables[0].Copy();
                if (mclsAppSettings.ConnectionType == SDDBConnection.DBConnectionType.MySqlConnector)
                {
                    dtbl = SDTableHelper.Transform_MySqlTable(dtbl);
                }
                DataColumn dcl;
                DataRow dr;
                double dSum = 0;
                double dSumTmp = 0;
                double dTaxRate = 0;
                int iRowCount = dtbl.Rows.Count;
                int iDocType = CurrentDocType;

                dcl = new DataColumn("Sum", System.Type.GetType("System.Double"));
                dtbl.Columns.Add(dcl);
                dcl = new DataColumn("SumNet", System.Type.GetType("System.Double"));
                dtbl.Columns.Add(dcl);
                 
                dcl = new DataColumn("VATPercent", System.Type.GetType("System.Double"));
                dtbl.Columns.Add(dcl);

                dcl = new DataColumn("SumTTB", System.Type.GetType("System.Double"));
                dtbl.Columns.Add(dcl);

                DataTable objDocSum = null;
                DataRow[] dataRows;
                // The sums query runs only when documents were found. With no rows, objDocSum
                // stays null, but the loop below does not run.
                if (iRowCount > 0)
                {
                    DataSet dsSums = new DataSet("tblSums");
                    string sValues = SDTableHelper.SqlInString(dtbl, "IdDoc");
                    // Fetches the computed sums of the listed document ids for the current type in
                    // one query, with a 120-second timeout.
                    dta = SDDBConnection.GetAdapter(mclsAppSettings.Connection, mclsDocs.GetDocsExtendedQuery("D.IdDocType=" + iDocType.ToString() + " AND D.IdDoc " + sValues, "", false, mclsAppSettings.IniValues.Docs_CalculateDistinctSums));
                    SDDBConnection.SetAdapterTimeout(dta, 120);
                    dta.Fill(dsSums);
                    //
                    if (mclsAppSettings.DatabaseType == SupportedDatabases.MySql || mclsAppSettings.DatabaseType == SupportedDatabases.MariaDB)
                    {
                        if (dsSums.Tables.Count == 0)
                        {
                            dta.Fill(dsSums);
                        }
                    }
                    objDocSum = dsSums.Tables[0].Copy();
                }

                for (int i = 0; i < iRowCount; i++)
                {
                    dr = dtbl.Rows[i];

                    // Looks up the sums row for this document by id, type and company. If none is
                    // found, the three sums are set to 0.
                    dataRows = objDocSum.Select("IdDoc=" + dr["IdDoc"].ToString() + " AND IdDocType=" + iDocType.ToString() + " AND IdCompany=" + dr["IdCompany"].ToString());
                    if (dataRows.Length > 0)
                    {
                        //
                        dSumTmp = DataHandler.CDouble(dataRows[0]["SumPos_Final"]);
                        dr["SumNet"] = dSumTmp;
                        //
                        dSum = DataHandler.CDouble(dataRows[0]["SumVat_Final"]);
                        // Sum is net plus VAT: a net 100 with VAT 19 stores SumNet 100 and Sum
                        // 119.
                        dr["Sum"] = dSum + dSumTmp;
                        //
                        dr["SumTTB"] = DataHandler.CDouble(dataRows[0]["SumPosInclVat_FinalTTB"]);
                    }
                    else
                    {
                        dr["SumNet"] = 0;
                        dr["Sum"] = 0;
                        dr["SumTTB"] = 0;
                    }
                    //
                    if (dSumTmp == 0 || dSum == 0)
                    {
                        dTaxRate = 0;
                    }
                    else
                    {
                        dTaxRate = (dSum + dSumTmp) / dSumTmp - 1;
                    }
                    dr["VATPercent"] = Math.Round(dTaxRate, 2);
                    //
                }
                mdtblTmp = dtbl;
            }
            catch (Exception Ex)
            {
                // Wraps the error with the full SQL text so that the caller's message shows the
                // failing query.
                throw new Exception(new Exception(Ex.Message + Environment.NewLine + Environment.NewLine + "SQL Abfrage:" + Environment.NewLine + sqlQuery + Environment.NewLine + Environment.NewLine, Ex).ToString());
            }
        }

        /// <summary>
        /// Reloads the current tab's documents, binds them, restores the focused row position and
        /// writes the count and sum labels. This is the common refresh used after tab changes,
        /// printing, exports and conversions.
        /// </summary>
        private void DetailsDisplay()
        {
            string sqlQuery = "";
            try
            {
                // Captured before the reload, because rebinding resets the selection.
                int iRowIndex = CurrentRowIndex;
                DataTable dtbl;
                double dSumVAT;
                double dSum;

                // With more than one company, the window title shows the current company's
                // lettering.
                if (mclsAppSettings.Companies.Count() > 1)
                {
                    string hString;

                    hString = "Einkauf";
                    hString = hString + " - Mandant: ";
                    mclsAppSettings.Companies.Read(IdCompany.ToString(), enuExHandling.EchoOnly);
                    hString = hString + mclsAppSettings.Companies.Lettering;
                    this.Text = hString;
                }

                sqlQuery = GetSQLString();
                using (WaitForm WaitForm = new WaitForm(new Action<string>(GetRecords), sqlQuery, "Lade Dokumente ...", LookAndFeel.ActiveSkinName))
                {
                    WaitForm.ShowDialog(this);
                }
                dtbl = mdtblTmp;
                //
                dSumVAT = DataHandler.CDouble(dtbl.Compute("SUM(SumNet)", ""));
                dSum = DataHandler.CDouble(dtbl.Compute("SUM(Sum)", ""));
                grdDatas.BeginUpdate();
                grdDatas.Visible = false;
                grdDatas.DataSource = dtbl;
                grdDatas.Visible = true;
                grdDatas.EndUpdate();
                AppRoutines.CheckAttachmentDBType(grdDatas);
                //
                if (iRowIndex != -1)
                {
                    AppRoutines.UnselectAllRows(grdDatas);
                    GridView1.FocusedRowHandle = iRowIndex;
                }

                lblDocSum.Text = dSum.ToString("#,##0.00");
                lblDocSumVAT.Text = dSumVAT.ToString("#,##0.00");
                lblDocsCount.Text = dtbl.Rows.Count.ToString();
            }
            catch (Exception Ex)
            {
                // The message includes the SQL text of the failed query.
                string sMsg = new Exception(Ex.Message + Environment.NewLine + Environment.NewLine + "SQL Abfrage:" + Environment.NewLine + sqlQuery + Environment.NewLine + Environment.NewLine, Ex).ToString();
                mclsAppSettings.ExHandler.ShowException(new Exception(sMsg));
            }
        }

        /// <summary>
        /// Reads captions and icons for the three FreeStatus columns from the status XML, choosing
        /// the node family by the current document type's text. If the file is missing or the text
        /// has no mapping, the columns keep the captions and icons set in SetupGrid.
        /// </summary>
        private void DisplayFreeStatus()
        {
            try
            {
                // Loads the XML only once, and only when a path is set, the file exists and SDXML
                // accepts it as one of its documents; otherwise cxmlDoc stays null and later calls
                // try again.
                if (cxmlDoc == null && !string.IsNullOrEmpty(mclsAppSettings.IniValues.PathForDocumentStatus) && File.Exists(mclsAppSettings.IniValues.PathForDocumentStatus))
                {
                    clsXML = new ZallaFen.XML.SDXML(mclsAppSettings.IniValues.PathForDocumentStatus);
                    if (clsXML.IsZenlaVikXmlDocument)
                    {
                        cxmlDoc = clsXML.GetDocument();
                    }
                }

                if (cxmlDoc != null)
                {
                    XmlNodeList xnl = clsXML.NodeList("StatusSheet");

                    string nodeName = "";

                    // Both sales and purchase type texts are mapped; a text that matches no case
                    // leaves nodeName empty and nothing is changed.
                    switch (mclsDocs.DocText(CurrentDocType))
                    {
                        case "Angebot":
                            nodeName = "OfferFreeStatus";
                            break;
                        case "Auftrag":
                            nodeName = "OrderFreeStatus";
                            break;
                        case "Lieferschein":
                            nodeName = "DeliveryFreeStatus";
                            break;
                        case "Rechnung":
                            nodeName = "InvoiceFreeStatus";
                            break;
                        case "Kundendienstauftrag":
                            nodeName = "ServiceOrderFreeStatus";
                            break;
                        case "Gutschrift":
                            nodeName = "CreditAdviceFreeStatus";
                            break;
                        case "Barverkauf":
                            nodeName = "CashSaleFreeStatus";
                            break;
                        case "Preisanfrage":
                            nodeName = "PriceRequestFreeStatus";
                            break;
                        case "Bestellung":
                            nodeName = "SupplierOrderFreeStatus";
                            break;
                        case "Eingangslieferschein":
                            nodeName = "SupplierDeliveryFreeStatus";
                            break;
                        case "Eingangsrechnung":
                            nodeName = "SupplierInvoiceFreeStatus";
                            break;
                    }

                    if (xnl != null && !string.IsNullOrEmpty(nodeName))
                    {
                        int iCount = xnl.Count;
                        for (int x = 0; x < iCount; x++)
                        {
                            if (xnl[x].Name == "StatusSheet")
                            {
                                // Handles free status 1 to 3; for example, nodeName
                                // "SupplierOrderFreeStatus" looks up "SupplierOrderFreeStatus2"
                                // for column FreeStatus2.
                                for (int i = 1; i < 4; i++)
                                {
                                    // An XPath starting with "//" searches from the document root,
                                    // not within the current StatusSheet node.
                                    XmlNode xnFreeState = xnl[x].SelectSingleNode("//" + nodeName + i.ToString());
                                    if (xnFreeState != null)
                                    {
                                        ParamString parameter = clsXML.GetAttributes(xnFreeState);
                                        int iIcon = DataHandler.CInt(parameter.GetValue("Icon").ToString());
                                        string sDescription = parameter.GetValue("Description").ToString();
                                        // An empty description leaves that column's caption and
                                        // icon unchanged; the Icon attribute is used as an index
                                        // into the 16-pixel image list.
                                        if (!string.IsNullOrEmpty(sDescription))
                                        {
                                            BandedGridColumn column = GridView1.Columns.ColumnByFieldName("FreeStatus" + i.ToString());
                                            if (column != null)
                                            {
                                                column.Caption = sDescription;
                                                ((RepositoryItemCheckEdit)column.ColumnEdit).PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, iIcon);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Opens the document editor for a new document of the current type in the current company.
        /// It opens as a dialog and is disposed afterwards when ShowDocsAsDialog is set, and opens
        /// modeless otherwise.
        /// </summary>
        private void PosInsert()
        {
            try
            {
                int iDocType = CurrentDocType;

                frmDocsMerchandise objFrmPositions = new frmDocsMerchandise(mclsAppSettings, iDocType);
                // The value "new" is passed as the document id here.
                objFrmPositions.DefaultIdDoc = "new";
                objFrmPositions.DefaultIdCompany = IdCompany;
                //
                if (mclsAppSettings.IniValues.ShowDocsAsDialog == true)
                {
                    objFrmPositions.ShowDialog();
                    objFrmPositions.Dispose();
                }
                else
                {
                    objFrmPositions.Show();
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// row only decides whether a row exists; the document actually opened is always read from
        /// the focused row. If an editor for the same id, type and company is open, it is brought
        /// to the front instead of opening a second one.
        /// </summary>
        private void PosEdit(int row)
        {
            int tmpRow = -1;
            try
            {
                if (row == -1)
                {
                    tmpRow = CurrentRowIndex;
                }
                else
                {
                    tmpRow = row;
                }
                if (tmpRow != -1)
                {
                    //CompanyID hinzu...
                    string sId = GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                    string sIdCompany = GridView1.GetFocusedRowCellValue("IdCompany").ToString();
                    int iIdDocType = CurrentDocType;
                    // Key string such as "IdDoc=123|IdDocType=50|IdCompany=1". It is stored in the
                    // editor's Tag and is what IsFormOpen compares against.
                    string sParam = "IdDoc=" + sId + "|IdDocType=" + iIdDocType + "|IdCompany=" + sIdCompany;

                    if (ScreenHandler.IsFormOpen(typeof(frmDocsMerchandise).Name, sParam))
                    {
                        ScreenHandler.BringOpenFormToFront(typeof(frmDocsMerchandise).Name, sParam);
                    }
                    else
                    {
                        frmDocsMerchandise objFrmPositions = new frmDocsMerchandise(mclsAppSettings, iIdDocType);
                        objFrmPositions.Tag = sParam;
                        objFrmPositions.DefaultIdDoc = sId;
                        objFrmPositions.DefaultIdCompany = DataHandler.CInt(sIdCompany);

                        if (mclsAppSettings.IniValues.ShowDocsAsDialog == true)
                        {
                            objFrmPositions.ShowDialog();
                            objFrmPositions.Dispose();
                        }
                        else
                        {
                            objFrmPositions.Show();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Opens the search dialog for the current type, prefilled with the search box text. If a
        /// document is picked, it opens in the editor, which is not checked against editors already
        /// open.
        /// </summary>
        private void SearchDoc()
        {
            try
            {
                Tables.DocsMerchandise docsMerchandise = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                int paramDocType = CurrentDocType;
                string sValue;
                string sIdCompany;
                using (frmDocsSearching objFrm = new frmDocsSearching(mclsAppSettings, true)
                {
                    miParamDocType = paramDocType,
                    msDefaultValue = txtSuchfeld.Text,

                    Text = docsMerchandise.DocText(paramDocType)
                })
                {
                    objFrm.ShowDialog();
                    sValue = objFrm.SelectedID;
                    sIdCompany = objFrm.SelectedIdCompany;
                }

                // An empty or null selection means the search was cancelled or found nothing.
                if (!string.IsNullOrEmpty(sValue))
                {
                    frmDocsMerchandise objFrmPositions = new frmDocsMerchandise(mclsAppSettings, paramDocType);
                    objFrmPositions.DefaultIdDoc = sValue;
                    objFrmPositions.DefaultIdCompany = DataHandler.CInt(sIdCompany);
                    if (mclsAppSettings.IniValues.ShowDocsAsDialog == true)
                    {
                        objFrmPositions.ShowDialog();
                        objFrmPositions.Dispose();
                    }
                    else
                    {
                        objFrmPositions.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Reads the focused document and opens its options dialog. After OK, the refresh button's
        /// click reloads the list through DetailsDisplay.
        /// </summary>
        private void DisplayDocumentOptions()
        {
            try
            {
                if (CurrentRowIndex != -1)
                {
                    Tables.DocsMerchandise docsMerchandise = new Tables.DocsMerchandise(mclsAppSettings.Connection, IdCompany, CurrentDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    if (docsMerchandise.Read(GridView1.GetFocusedRowCellValue("IdDoc").ToString(), CurrentDocType.ToString(), GridView1.GetFocusedRowCellValue("IdCompany").ToString(), enuExHandling.Show))
                    {
                        using (frmDocsMerchandise_Options clsFrm = new frmDocsMerchandise_Options(mclsAppSettings, docsMerchandise))
                        {
                            clsFrm.ShowDialog();
                            if (clsFrm.mbOkClicked)
                            {
                                btnRefresh.PerformClick();
                            }
                        }
                    }                    
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Opens the XML exchange dialog for the focused document. For price requests and orders it
        /// first requires the matching demo licence feature, and it reloads the list after OK.
        /// </summary>
        private void DisplayXML()
        {
            try
            {
                if (CurrentRowIndex != -1)
                {
                    //CompanyID hinzu...
                    switch (CurrentDocType)
                    {
                        case 52:
                            if (!mclsAppSettings.DemoLicenceHandler("XMLExportPreisanfrage"))
                            {
                                return;
                            }
                            break;
                        case 50:
                            if (!mclsAppSettings.DemoLicenceHandler("XMLExportBestellung"))
                            {
                                return;
                            }
                            break;
                    }
                    //
                    using (frmXMLExchange clsFrm = new frmXMLExchange(mclsAppSettings, false))
                    {
                        // The target is set only when the document could be read; the dialog is
                        // shown either way.
                        Tables.DocsMerchandise docsMerchandise = new Tables.DocsMerchandise(mclsAppSettings.Connection, IdCompany, CurrentDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        if (docsMerchandise.Read(GridView1.GetFocusedRowCellValue("IdDoc").ToString(), CurrentDocType.ToString(), GridView1.GetFocusedRowCellValue("IdCompany").ToString(), enuExHandling.Show))
                        {
                            clsFrm.mclsTarget = docsMerchandise;
                        }
                        clsFrm.ShowDialog();
                        if (clsFrm.mbOkClicked)
                        {
                            DetailsDisplay();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Opens the collection dialog with delivery notes (57) as source and invoices (59) as
        /// target, prefilled with the focused row's address. If a new invoice was generated, the
        /// user is asked whether to open it.
        /// </summary>
        private void CollectDeliveryNotes()
        {
            try
            {
                int iIdDoc = 0;
                using (frmDocs_CollectPositions clsFrm = new frmDocs_CollectPositions(mclsAppSettings))
                {
                    //CompanyID hinzu...
                    if (CurrentRowIndex != -1)
                    {
                        clsFrm.mbDefaultIdAdress = GridView1.GetFocusedRowCellValue("IdAdress").ToString();
                    }
                    //
                    clsFrm.mbDefaultDocType = 57;
                    clsFrm.mbTargetDocType = 59;
                    clsFrm.ShowDialog();
                    iIdDoc = clsFrm.mbGeneratedIdDoc;
                }
                //
                if (iIdDoc != 0)
                {
                    // The number shown is padded to six digits, so document 42 in company 1
                    // appears as "1/000042".
                    DialogResult dlgRes = mclsAppSettings.Question("QstEditNewDoc", "EK Rechnung " + mclsAppSettings.IdCompany.ToString() + "/" + iIdDoc.ToString("000000"), "", false);
                    if (dlgRes == DialogResult.Yes)
                    {
                        //CompanyID hinzu...
                        int iIdDocType = 59;

                        frmDocsMerchandise objFrmPositions = new frmDocsMerchandise(mclsAppSettings, iIdDocType);
                        objFrmPositions.DefaultIdDoc = iIdDoc.ToString();
                        objFrmPositions.DefaultIdCompany = IdCompany;

                        if (mclsAppSettings.IniValues.ShowDocsAsDialog == true)
                        {
                            objFrmPositions.ShowDialog();
                            objFrmPositions.Dispose();
                        }
                        else
                        {
                            objFrmPositions.Show();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Appends one line per position of the focused document to procorner.txt in the export
        /// directory, then sets the document's XMLExported flag and reloads the list. If the
        /// directory does not exist, nothing is written and no message is shown.
        /// </summary>
        private void ProCornerExport()
        {
            try
            {
                if (CurrentRowIndex != -1)
                {
                    //CompanyID hinzu...
                    string sIdDoc = GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                    string sIdCompany = GridView1.GetFocusedRowCellValue("IdCompany").ToString();
                    int iIdDocType = CurrentDocType;

                    string sPath = mclsAppSettings.IniValues.PathForProcornerExport + @"\procorner.txt";
                    if (Directory.Exists(mclsAppSettings.IniValues.PathForProcornerExport))
                    {
                        // Opens in append mode, so each export adds to the existing file.
                        StreamWriter sw = new StreamWriter(sPath, true);
                        Tables.DocsMerchandise docsMerchandise = new Tables.DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(sIdCompany), iIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        if (docsMerchandise.Read(sIdDoc, enuExHandling.LogOnly))
                        {
                            // Positions are read by their 1-based number: i = 0 reads position
                            // "1". A position that fails to read is skipped.
                            for (int i = 0; i < docsMerchandise.Details.Count2(); i++)
                            {
                                if (docsMerchandise.Details.Read(((i + 1).ToString()), enuExHandling.LogOnly))
                                {
                                    string sBemerkung = "";
                                    string sText = StringUtilities.Fill(docsMerchandise.Details.Quantity.ToString(), 10, Convert.ToChar(32));
                                    // When the document has a source document, the remark becomes
                                    // source id/type and the recipient's first company name, cut
                                    // to 40 characters.
                                    if (docsMerchandise.SourceIdDoc.ToString() != "" && docsMerchandise.SourceIdDocType.ToString() != "" && docsMerchandise.SourceIdDoc.ToString() != "0" && docsMerchandise.SourceIdDocType.ToString() != "0")
                                    {
                                        Tables.DocsMerchandise docsMerchandiseSource = new Tables.DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(docsMerchandise.SourceIdCompany), DataHandler.CInt(docsMerchandise.SourceIdDocType), mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                                        if (docsMerchandiseSource.Read(docsMerchandise.SourceIdDoc.ToString(), enuExHandling.LogOnly))
                                        {
                                            sBemerkung = docsMerchandiseSource.IdDoc.ToString() + "/" + docsMerchandiseSource.IdDocType.ToString();
                                            sBemerkung = sBemerkung + "-" + docsMerchandiseSource.Recipient.CompanyName1.ToString();
                                            sBemerkung = StringUtilities.Truncate(sBemerkung, 40);
                                        }
                                    }
                                    // Each line is quantity, remark and article id, passed to Fill
                                    // with widths of 10, 40 and 15.
                                    sText = sText + StringUtilities.Fill(sBemerkung, 40, Convert.ToChar(32));
                                    sText = sText + StringUtilities.Fill(docsMerchandise.Details.IdArticle.ToString(), 15, Convert.ToChar(32));
                                    sw.WriteLine(sText);
                                }
                            }
                            // The exported flag is set even when the document has no positions, as
                            // long as it could be read.
                            docsMerchandise.Edit();
                            docsMerchandise.XMLExported = true;
                            docsMerchandise.Update();
                        }
                        sw.Close();
                        DetailsDisplay();
                        mclsAppSettings.DisplayMessage("Export abgeschlossen!");
                    }
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Reads the focused document and prints it, on the Windows default printer when
        /// DocsPrintUseDefaultPrinter is set and with an empty printer name otherwise. The list is
        /// then reloaded so that the printed flag can update.
        /// </summary>
        private void PosPrint(int row)
        {
            int tmpRow = -1;
            try
            {
                if (row == -1)
                {
                    tmpRow = CurrentRowIndex;
                }
                else
                {
                    tmpRow = row;
                }
                if (tmpRow != -1)
                {
                    //CompanyID hinzu...
                    string sId = GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                    string sIdCompany = GridView1.GetFocusedRowCellValue("IdCompany").ToString();
                    int iIdDocType = CurrentDocType;

                    Tables.DocsMerchandise objDocs = new Tables.DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(sIdCompany), iIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    // A read failure is only echoed; printing is still attempted.
                    objDocs.Read(sId, enuExHandling.EchoOnly);

                    objDocs.AppPath = AppSettings.AppPath;
                    if (mclsAppSettings.IniValues.DocsPrintUseDefaultPrinter)
                    {
                        AppRoutines.PrintDocument(objDocs, false, RoutinesWin32.WindowsDefaultPrinter, mclsAppSettings);
                    }
                    else
                    {
                        AppRoutines.PrintDocument(objDocs, false, "", mclsAppSettings);
                    }
                    DetailsDisplay();
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Loads the focused document's history behind a WaitForm and shows it in
        /// frmChartsDocument.
        /// </summary>
        private void ShowDocsHistory(int row)
        {
            int tmpRow = -1;
            try
            {
                if (row == -1)
                {
                    tmpRow = CurrentRowIndex;
                }
                else
                {
                    tmpRow = row;
                }
                if (tmpRow != -1)
                {
                    //CompanyID hinzu...
                    string sId = GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                    string sIdCompany = GridView1.GetFocusedRowCellValue("IdCompany").ToString();
                    //Daten
                    using (WaitForm WaitForm = new WaitForm(new Action<string>(FillTableHistory), "IdDoc=" + sId + "|IdDocType=" + CurrentDocType.ToString() + "|IdCompany=" + sIdCompany, "Lade Daten ...", LookAndFeel.ActiveSkinName))
                    {
                        WaitForm.ShowDialog(this);
                    }
                    //
                    using (frmChartsDocument clsFrm = new frmChartsDocument(mclsAppSettings, mdtblTmpHistory))
                    {
                        clsFrm.ShowDialog();
                    }
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Parses the key string, reads that document and stores its history table in
        /// mdtblTmpHistory for ShowDocsHistory.
        /// </summary>
        private void FillTableHistory(string psValues)
        {
            ParamString objParams = new ParamString(psValues);
            Tables.DocsMerchandise objDocs = new Tables.DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(objParams.GetValue("IdCompany")), DataHandler.CInt(objParams.GetValue("IdDocType")), mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
            objDocs.Read(DataHandler.CString(objParams.GetValue("IdDoc")), enuExHandling.EchoOnly);
            mdtblTmpHistory = objDocs.DocsHistoryTable(enuExHandling.Show);
        }

        /// <summary>
        /// Converts the focused document into the first of its target document types, using a
        /// hidden editor form. On success the editor becomes visible and comes to the front; on
        /// failure it is disposed. The list is reloaded in both cases.
        /// </summary>
        private void PosConvertTo(int row)
        {
            int tmpRow = -1;
            try
            {
                if (row == -1)
                {
                    tmpRow = CurrentRowIndex;
                }
                else
                {
                    tmpRow = row;
                }
                if (tmpRow != -1)
                {
                    //CompanyID hinzu...
                    string sId = GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                    string sIdCompany = GridView1.GetFocusedRowCellValue("IdCompany").ToString();
                    int iIdDocType = CurrentDocType;

                    Tables.DocsMerchandise objDocs = new Tables.DocsMerchandise(mclsAppSettings.Connection, DataHandler.CInt(sIdCompany), iIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    // A type with no target types skips the conversion entirely.
                    if (objDocs.TargetDocTypes != null)
                    {
                        frmDocsMerchandise objFrmPositions = new frmDocsMerchandise(mclsAppSettings, iIdDocType);
                        // The editor is shown while kept invisible. If it did not initialise
                        // during Show, InitializeDatas is called before RecordConvertTo uses it.
                        objFrmPositions.Visible = false;
                        objFrmPositions.DefaultIdDoc = sId;
                        objFrmPositions.DefaultIdCompany = DataHandler.CInt(sIdCompany);
                        objFrmPositions.Show();
                        objFrmPositions.Visible = false;
                        if (!objFrmPositions.IsFormShown)
                        {
                            objFrmPositions.InitializeDatas();
                        }
                        objFrmPositions.Visible = false;
                        if (!objFrmPositions.RecordConvertTo(objDocs.TargetDocTypes[0]))
                        {
                            objFrmPositions.Dispose();
                        }
                        else
                        {
                            objFrmPositions.Visible = true;
                            ScreenHandler.BringOpenFormToFront(objFrmPositions);
                        }
                        DetailsDisplay();
                    }
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Inserts Options, Print and Convert items, followed by a separator, at positions 0 to 3,
        /// above the shared template's items. Failures are silently ignored.
        /// </summary>
        private void ExtendContextMenue()
        {
            try
            {
                ContextMenuStrip m = this.coMenue;

                ToolStripMenuItem mitem = new ToolStripMenuItem();
                mitem.Name = "mnu_Options";
                mitem.Text = "Dokumenteinstellungen";
                mitem.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 74);
                mitem.Click += new System.EventHandler(this.mnu_Options_Click);
                m.Items.Insert(0, mitem);

                mitem = new ToolStripMenuItem();
                mitem.Name = "mnu_Print";
                mitem.Text = "Dokument drucken";
                mitem.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 45);
                mitem.Click += new System.EventHandler(this.mnu_Print_Click);
                m.Items.Insert(1, mitem);

                mitem = new ToolStripMenuItem();
                mitem.Name = "mnu_ConvertTo";
                mitem.Text = "Dokument übernehmen";
                mitem.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 107);
                mitem.Click += new System.EventHandler(this.mnu_ConvertTo);
                m.Items.Insert(2, mitem);

                ToolStripSeparator seperator = new ToolStripSeparator();
                seperator.Name = "Seperator1";
                m.Items.Insert(3, seperator);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the shared context menu for right-clicks on rows or column headers; SetMenuSource
        /// tells the shared handlers which grid they act on.
        /// </summary>
        private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            try
            {
                if (e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.Column)
                {
                    mclsAppSettings.SetMenuSource(grdDatas);
                    coMenue.Show(grdDatas, e.HitInfo.HitPoint);
                }
            }
            catch (Exception Ex)
            {
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Menu equivalent of the document options button.
        /// </summary>
        private void mnu_Options_Click(object sender, EventArgs e)
        {
            DisplayDocumentOptions();
        }

        /// <summary>
        /// Menu equivalent of the print button; it acts on the focused row.
        /// </summary>
        private void mnu_Print_Click(object sender, EventArgs e)
        {
            PosPrint(-1);
        }

        /// <summary>
        /// Menu equivalent of the convert button; it acts on the focused row.
        /// </summary>
        private void mnu_ConvertTo(object sender, EventArgs e)
        {
            PosConvertTo(-1);
        }

        #endregion PrivateMethod

        /// <summary>
        /// Shows the history of the focused document; -1 tells ShowDocsHistory to take the current
        /// row.
        /// </summary>
        private void btnDocumentHistory_Click(object sender, EventArgs e)
        {
            ShowDocsHistory(-1);
        }
    }


}
