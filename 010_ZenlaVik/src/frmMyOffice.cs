/*
 * Shows a personal office window: an employee chosen in cmbClerkShortcuts and a section chosen in
 * cmbSelection fill the filter tree, and the focused node decides what DetailsDisplay loads into
 * the scheduler or the grid. Each node's tag, such as "NodeType=5|ID=3", is parsed with
 * ParamString by the display, export and scheduler code. Edits, deletes and calendar changes go
 * through the table classes behind CheckPermission. The shared mclsAppointments record is re-read
 * by many handlers, so no handler may rely on a record loaded earlier. Load must fill employees
 * and sections before the first display.
 */
using DBConnection = ZallaFen.DBConnection;
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ZallaFen;
using SDHelpers;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.iCalendar;
using DevExpress.XtraScheduler.VCalendar;
using ZenlaVik.Tables;
using System.IO;
using DevExpress.Utils;
using SDImages;

namespace ZenlaVik
{
    public partial class frmMyOffice : XtraForm
    {
        #region Private Variables
        /// <summary>
        /// Set while the tree is rebuilt or its start node is chosen, so tvwDetails_AfterFocusNode
        /// does not reload the details once per node change; both methods that set it clear it
        /// again in a finally block.
        /// </summary>
        private bool mbIgnoreAfterSelect = false;
        /// <summary>
        /// Set to true after the appointment dialog returns a saved record, so the next change
        /// handled in calAppointment_AppointmentChanging skips one Outlook synchronisation; that
        /// handler resets it to false whenever the record carries the export flag.
        /// </summary>
        private bool mbIsOutlookSynchron = false;
        /// <summary>
        /// False until frmMyOffice_Load finishes; while false, SelectedValueChanged takes the start
        /// node and the view type from the ini values instead of the first node and the current
        /// view.
        /// </summary>
        private bool mbIsFormLoaded = false;
        /// <summary>
        /// Points to whichever of pnlCalendar or grdDatas DetailsDisplay chose to show;
        /// DetailframeMaximize sizes only this control, and it stays null when no tree node is
        /// focused.
        /// </summary>
        private Control mfraDetails = null;
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Scheduler built in code by CreateScheduler rather than in InitializeComponent; it is
        /// replaced each time CreateScheduler runs, and the date navigator is rebound to the new
        /// instance.
        /// </summary>
        private SDSchedulerControl calAppointments = null;
        public SchedulerViewType mCalView = SchedulerViewType.Day;
        /// <summary>
        /// Backing store for TimeIntervals; CreateScheduler saves the old scheduler's visible
        /// intervals here before disposing it.
        /// </summary>
        private TimeIntervalCollection clsTimeIntervalls = null;
        /// <summary>
        /// Date navigator placed in pnlSelection below the tree; its visibility and the tree height
        /// change together whenever the scheduler switches to or from the timeline view.
        /// </summary>
        private DateNavigator navigator = null;
        /// <summary>
        /// Passed to DemoLicenceHandler as the feature name when the scheduler is about to switch
        /// to the timeline view.
        /// </summary>
        private const string csViewTypeScheduler = "Scheduler";
        private const string csViewTypeMonth = "ganzer Monat";
        private const string csViewTypeWeek = "ganze Woche";
        private const string csViewTypeWorkWeek = "Arbeitswoche";
        private const string csViewTypeDay = "einzelner Tag";

        private const string csGroupTypeRessource = "nach Ressourcen";
        private const string csGroupTypeNone = "keine";
        private const string csGroupTypeDate = "nach Datum";

        /// <summary>
        /// Contact table object used both for listing contacts in DetailsDisplay and for reading
        /// and deleting the focused contact.
        /// </summary>
        private Adress_Contacts mclsContacts;
        /// <summary>
        /// Created lazily in btnSearch_Click, only to get the caption text of a document type for
        /// the search dialog.
        /// </summary>
        private DocsMerchandise mclsDocs;
        /// <summary>
        /// Shared appointment table object: it supplies the lists for every view and serves as the
        /// record that scheduler events, tooltips and image handlers read before using its fields.
        /// </summary>
        private Appointments mclsAppointments;

        /// <summary>
        /// Section values stored in the "ID" column of cmbSelection's table by FillCmbSelection and
        /// compared in every switch over the chosen section; value 0 is also tested directly to
        /// decide that the calendar, not the grid, is shown.
        /// </summary>
        public const short cTrvTypeAppointments = 0;
        public const short cTrvTypeEmailsIn = 1;
        public const short cTrvTypeEmailsOut = 2;
        public const short cTrvTypeMyContacts = 3;

        /// <summary>
        /// Section value handed in by the caller and selected in cmbSelection by value during
        /// frmMyOffice_Load.
        /// </summary>
        private int _DefaultSelection;
        #endregion
        #region Node Types
        /// <summary>
        /// Filter kinds written into each tree node's tag as "NodeType=n" by DisplayTreeview and
        /// parsed back with ParamString; the same numbers appear as literals in the appointment
        /// switches of the export and scheduler code.
        /// </summary>
        private const short cNodeTypeAll = 0;
        private const short cNodeTypeOnlyUndischarged = 1;
        private const short cNodeTypeOnlyForExport = 2;
        private const short cNodeTypeCompletelyProcessed = 3;
        private const short cNodeTypeOnlyApproved = 4;
        /// <summary>
        /// Used for one node per APPCLASS constant; such tags also carry "|ID=" plus the constant's
        /// Nr, which becomes the seventh argument of Appointments.GetDataTable.
        /// </summary>
        private const short cNodeTypeAppointmentFree = 5;
        #endregion
        #region Controls
        private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.Panel pnlSelection;
        private ZallaFen.Controls.IO.SDTreeList tvwDetails;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevExpress.XtraGrid.GridControl grdDatas;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private System.Windows.Forms.Panel pnlCalendar;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnRecieve;
        private DevExpress.XtraEditors.SimpleButton btnPocketPC;
        private DevExpress.XtraEditors.SimpleButton btnCalendar;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private DevExpress.XtraEditors.SplitterControl vSplitter;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Timer timer1;
        private ZallaFen.Controls.IO.SDComboBox cmbClerkShortcuts;
        private ZallaFen.Controls.IO.SDComboBox cmbSelection;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.SimpleButton btnScheduler;
        private System.ComponentModel.IContainer components;
        #endregion
        #region Constructors
        /// <summary>
        /// The settings object is bound to the form before and after InitializeComponent, then both
        /// table objects share its connection. CreateScheduler comes last because it adds the
        /// scheduler to pnlCalendar and the navigator to pnlSelection, both created by
        /// InitializeComponent, and reads work times from the ini values. selection is only stored
        /// here; it is applied in frmMyOffice_Load after the section list exists.
        /// </summary>
        public frmMyOffice(
            AppSettings clsX,
            int selection)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            mclsContacts = new Adress_Contacts(mclsAppSettings.Connection);
            mclsAppointments = new Appointments(mclsAppSettings.Connection);
            _DefaultSelection = selection;
            CreateScheduler();
        }
        #endregion
        #region Private Properties
        private bool IsModified
        {
            // True when ScreenHandler reports unsaved changes on this form.
            get { return ScreenHandler.IsModified(this); }
        }
        /// <summary>
        /// Creates the RedemptionHelper on first use and keeps it in m_helper until DiposeResources
        /// disposes it when the form closes; SynchroniseAppointmentWithOutlook creates it the same
        /// way without going through this property.
        /// </summary>
        private RedemptionHelper RedHelper
        {
            get
            {
                if (m_helper == null)
                {
                    m_helper = new RedemptionHelper();
                }
                return m_helper;
            }
            set
            {
                m_helper = value;
            }
        }
        /// <summary>
        /// Fills the cache on first read: before the scheduler exists it starts an empty
        /// collection, otherwise it takes the active view's visible intervals once; later reads
        /// return the cached collection until the setter replaces it.
        /// </summary>
        private TimeIntervalCollection TimeIntervals
        {
            get
            {
                if (clsTimeIntervalls == null)
                {
                    if (calAppointments == null)
                    {
                        clsTimeIntervalls = new TimeIntervalCollection();
                    }
                    else
                    {
                        clsTimeIntervalls = this.calAppointments.ActiveView.GetVisibleIntervals();
                    }
                }
                return clsTimeIntervalls;
            }
            set { clsTimeIntervalls = value; }
        }
        #endregion
        #region vSDGrid Properties, Delegates and Events
        private int[] SelectedRows
        {
            get
            {
                // Indexes of the selected grid rows as returned by SDGridHelper.
                return SDGridHelper.SelectedRowIndex(this.grdDatas);
            }
        }
        /// <summary>
        /// First selected row index, or -1 when nothing is selected; the catch turns an empty or
        /// missing selection into -1, which DetailsEdit and DetailsDelete test before reading the
        /// focused row.
        /// </summary>
        private int CurrentRowIndex
        {
            get
            {
                try
                {
                    return this.SelectedRows[0];
                }
                catch
                {
                    return -1;
                }
            }
        }
        #endregion
        #region InitializeComponent
        /// <summary>
        /// Builds the fixed layout: pnlSelection with the two combo boxes and the tree docked left,
        /// a splitter, and panel2 holding pnlDetails (calendar panel and grid) above the bottom
        /// button bar. Event handlers are wired here, while the scheduler and the navigator are
        /// added later by CreateScheduler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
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
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.pnlCalendar = new System.Windows.Forms.Panel();
            this.grdDatas = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnScheduler = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnCalendar = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnPocketPC = new DevExpress.XtraEditors.SimpleButton();
            this.btnRecieve = new DevExpress.XtraEditors.SimpleButton();
            this.pnlSelection = new System.Windows.Forms.Panel();
            this.cmbSelection = new ZallaFen.Controls.IO.SDComboBox();
            this.cmbClerkShortcuts = new ZallaFen.Controls.IO.SDComboBox();
            this.tvwDetails = new ZallaFen.Controls.IO.SDTreeList();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.vSplitter = new DevExpress.XtraEditors.SplitterControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSelection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbClerkShortcuts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvwDetails)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDetails
            // 
            this.pnlDetails.BackColor = System.Drawing.SystemColors.Control;
            this.pnlDetails.Controls.Add(this.pnlCalendar);
            this.pnlDetails.Controls.Add(this.grdDatas);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetails.Location = new System.Drawing.Point(0, 0);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(612, 446);
            this.pnlDetails.TabIndex = 4;
            this.pnlDetails.Resize += new System.EventHandler(this.pnlDetails_Resize);
            // 
            // pnlCalendar
            // 
            this.pnlCalendar.BackColor = System.Drawing.SystemColors.Control;
            this.pnlCalendar.Location = new System.Drawing.Point(46, 1);
            this.pnlCalendar.Name = "pnlCalendar";
            this.pnlCalendar.Size = new System.Drawing.Size(368, 267);
            this.pnlCalendar.TabIndex = 10;
            // 
            // grdDatas
            // 
            this.grdDatas.Location = new System.Drawing.Point(47, 271);
            this.grdDatas.MainView = this.GridView1;
            this.grdDatas.Name = "grdDatas";
            this.grdDatas.Size = new System.Drawing.Size(368, 142);
            this.grdDatas.TabIndex = 8;
            this.grdDatas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdDatas.DoubleClick += new System.EventHandler(this.grdDatas_DoubleClick);
            this.grdDatas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdDatas_KeyDown);
            // 
            // GridView1
            // 
            this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.GridView1.GridControl = this.grdDatas;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Office";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnScheduler);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.btnNew);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnCalendar);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.btnPocketPC);
            this.panel1.Controls.Add(this.btnRecieve);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 446);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(612, 52);
            this.panel1.TabIndex = 19;
            // 
            // btnScheduler
            // 
            this.btnScheduler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScheduler.Location = new System.Drawing.Point(429, 7);
            this.btnScheduler.Name = "btnScheduler";
            this.btnScheduler.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Scheduler";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Gruppierung nach Terminarten";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnScheduler.SuperTip = superToolTip1;
            this.btnScheduler.TabIndex = 42;
            this.btnScheduler.Click += new System.EventHandler(this.btnScheduler_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSearch.Location = new System.Drawing.Point(168, 7);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Suchen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnSearch.SuperTip = superToolTip2;
            this.btnSearch.TabIndex = 41;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Location = new System.Drawing.Point(245, 7);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Aktualisieren";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnRefresh.SuperTip = superToolTip3;
            this.btnRefresh.TabIndex = 40;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew.Location = new System.Drawing.Point(14, 7);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Neu";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnNew.SuperTip = superToolTip4;
            this.btnNew.TabIndex = 11;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(561, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Abbrechen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnCancel.SuperTip = superToolTip5;
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(60, 7);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Bearbeiten";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnEdit.SuperTip = superToolTip6;
            this.btnEdit.TabIndex = 12;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCalendar
            // 
            this.btnCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCalendar.Location = new System.Drawing.Point(475, 7);
            this.btnCalendar.Name = "btnCalendar";
            this.btnCalendar.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Scheduler";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Gruppierung nach Mitarbeiter";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem2);
            this.btnCalendar.SuperTip = superToolTip7;
            this.btnCalendar.TabIndex = 17;
            this.btnCalendar.Click += new System.EventHandler(this.btnCalendar_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Location = new System.Drawing.Point(106, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "Löschen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnDelete.SuperTip = superToolTip8;
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(383, 7);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem9.Text = "Drucken";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnPrint.SuperTip = superToolTip9;
            this.btnPrint.TabIndex = 16;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPocketPC
            // 
            this.btnPocketPC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPocketPC.Location = new System.Drawing.Point(291, 7);
            this.btnPocketPC.Name = "btnPocketPC";
            this.btnPocketPC.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "Kalenderdaten exportieren";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnPocketPC.SuperTip = superToolTip10;
            this.btnPocketPC.TabIndex = 14;
            this.btnPocketPC.Click += new System.EventHandler(this.btnPocketPC_Click);
            // 
            // btnRecieve
            // 
            this.btnRecieve.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecieve.Location = new System.Drawing.Point(337, 7);
            this.btnRecieve.Name = "btnRecieve";
            this.btnRecieve.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem11.Text = "Empfangen";
            superToolTip11.Items.Add(toolTipTitleItem11);
            this.btnRecieve.SuperTip = superToolTip11;
            this.btnRecieve.TabIndex = 15;
            this.btnRecieve.Click += new System.EventHandler(this.btnRecieve_Click);
            // 
            // pnlSelection
            // 
            this.pnlSelection.BackColor = System.Drawing.Color.Transparent;
            this.pnlSelection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSelection.Controls.Add(this.cmbSelection);
            this.pnlSelection.Controls.Add(this.cmbClerkShortcuts);
            this.pnlSelection.Controls.Add(this.tvwDetails);
            this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSelection.Location = new System.Drawing.Point(0, 0);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size(170, 498);
            this.pnlSelection.TabIndex = 5;
            // 
            // cmbSelection
            // 
            this.cmbSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSelection.DataField = "";
            this.cmbSelection.DataSource = null;
            this.cmbSelection.DisplayMember = "";
            this.cmbSelection.EditValueAsSelected = false;
            this.cmbSelection.Location = new System.Drawing.Point(0, 27);
            this.cmbSelection.MaxLength = 0;
            this.cmbSelection.Name = "cmbSelection";
            this.cmbSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSelection.ReadOnly = false;
            this.cmbSelection.Size = new System.Drawing.Size(166, 20);
            this.cmbSelection.TabIndex = 5;
            this.cmbSelection.TypeCode = 0;
            this.cmbSelection.UseParentFont = true;
            this.cmbSelection.ValueMember = "";
            this.cmbSelection.SelectedValueChanged += new System.EventHandler(this.cmbSelection_SelectedValueChanged);
            // 
            // cmbClerkShortcuts
            // 
            this.cmbClerkShortcuts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbClerkShortcuts.DataField = "";
            this.cmbClerkShortcuts.DataSource = null;
            this.cmbClerkShortcuts.DisplayMember = "";
            this.cmbClerkShortcuts.EditValueAsSelected = false;
            this.cmbClerkShortcuts.Location = new System.Drawing.Point(0, 3);
            this.cmbClerkShortcuts.MaxLength = 0;
            this.cmbClerkShortcuts.Name = "cmbClerkShortcuts";
            this.cmbClerkShortcuts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbClerkShortcuts.ReadOnly = false;
            this.cmbClerkShortcuts.Size = new System.Drawing.Size(166, 20);
            this.cmbClerkShortcuts.TabIndex = 4;
            this.cmbClerkShortcuts.TypeCode = 0;
            this.cmbClerkShortcuts.UseParentFont = true;
            this.cmbClerkShortcuts.ValueMember = "";
            this.cmbClerkShortcuts.SelectedIndexChanged += new System.EventHandler(this.cmbClerkShortcuts_SelectedIndexChanged);
            // 
            // tvwDetails
            // 
            this.tvwDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvwDetails.Appearance.HeaderPanel.Options.UseFont = true;
            this.tvwDetails.Appearance.Row.Options.UseFont = true;
            this.tvwDetails.Appearance.SelectedRow.BackColor = System.Drawing.Color.SteelBlue;
            this.tvwDetails.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.tvwDetails.DisplayColumnFieldName = "";
            this.tvwDetails.HighlightSelectedNode = true;
            this.tvwDetails.Location = new System.Drawing.Point(0, 52);
            this.tvwDetails.Name = "tvwDetails";
            this.tvwDetails.OptionsBehavior.AllowIncrementalSearch = true;
            this.tvwDetails.OptionsBehavior.EnableFiltering = true;
            this.tvwDetails.SelectedNode = null;
            this.tvwDetails.Size = new System.Drawing.Size(166, 441);
            this.tvwDetails.TabIndex = 2;
            // 
            // vSplitter
            // 
            this.vSplitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.vSplitter.Location = new System.Drawing.Point(170, 0);
            this.vSplitter.Name = "vSplitter";
            this.vSplitter.Size = new System.Drawing.Size(6, 498);
            this.vSplitter.TabIndex = 20;
            this.vSplitter.TabStop = false;
            this.vSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.vSplitter_SplitterMoved);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlDetails);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(176, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(612, 498);
            this.panel2.TabIndex = 21;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolTipController1
            // 
            this.toolTipController1.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.toolTipController1_BeforeShow);
            // 
            // frmMyOffice
            // 
            this.ClientSize = new System.Drawing.Size(788, 498);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.vSplitter);
            this.Controls.Add(this.pnlSelection);
            this.KeyPreview = true;
            this.Name = "frmMyOffice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Persönlicher Bereich von";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMyOffice_Closing);
            this.Load += new System.EventHandler(this.frmMyOffice_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMyOffice_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMyOffice_KeyDown);
            this.pnlDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.pnlSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbSelection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbClerkShortcuts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvwDetails)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Paints the form border with this form's look-and-feel and the application's default
        /// WinForms font.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this,
                this.LookAndFeel,
                GlobalSettings.WinFormsDefaultFontName);
        }
        #region Private Methods
        /// <summary>
        /// Rebuilds the tree for the chosen section and picks a start node with tree events
        /// suppressed, so DetailsDisplay runs once at the end rather than on every selection
        /// change. Returns at once while no section is selected; any exception is swallowed, and
        /// the finally block always clears the suppression flag.
        /// </summary>
        private void SelectedValueChanged()
        {
            try
            {
                if (cmbSelection.SelectedValue == null)
                {
                    return;
                }

                // Vorbelegung Selektionsbaum

                DisplayTreeview();

                // Setting SelectedNode below would otherwise fire tvwDetails_AfterFocusNode and
                // load the details a second time.
                mbIgnoreAfterSelect = true;

                if (tvwDetails.Nodes.Count > 0)
                {
                    // After the form has loaded, every section switch starts on the first node.
                    if (mbIsFormLoaded)
                    {
                        tvwDetails.SelectedNode = tvwDetails.Nodes[0];
                    }
                    else
                    {
                        // On the first call the ini value picks the node by 1-based position: with
                        // 6 nodes, a value of 3 selects Nodes[2]; a value beyond the count falls
                        // back to the first node.
                        if (mclsAppSettings.IniValues.AppointmentInitialTreeEntry <= tvwDetails.Nodes.Count)
                        {
                            tvwDetails.SelectedNode = tvwDetails.Nodes[mclsAppSettings.IniValues.AppointmentInitialTreeEntry - 1];
                        }
                        else
                        {
                            tvwDetails.SelectedNode = tvwDetails.Nodes[0];
                        }
                    }
                }
                // Without the navigator the tree fills the panel below the combo boxes: with the
                // panel's 498-pixel design height and the clerk combo's bottom at 23, the tree
                // gets 498 - 18 = 480 pixels.
                tvwDetails.Height = this.pnlSelection.Height - (cmbClerkShortcuts.Bottom - 5);

                // Only the appointments section shows the scheduler, so only it touches the view
                // type and the navigator.
                if (DataHandler.CInt(cmbSelection.SelectedValue) == 0)
                {
                    if (!mbIsFormLoaded)
                    {
                        // The ini value is cast straight to SchedulerViewType and applied only at
                        // the first display.
                        calAppointments.ActiveViewType = (SchedulerViewType)mclsAppSettings.IniValues.AppointmentInitialViewType;
                    }
                    // The timeline view hides the navigator and gives its space back to the tree.
                    if (calAppointments.ActiveViewType == SchedulerViewType.Timeline)
                    {
                        this.navigator.Visible = false;
                        tvwDetails.Height = this.pnlSelection.Height - (cmbClerkShortcuts.Bottom - 5);
                    }
                    else
                    {
                        this.navigator.Visible = true;
                        // With the navigator's height of 380 and a 498-pixel panel, its top lands
                        // at 498 - 330 = 168 and the tree keeps 498 - 385 = 113 pixels.
                        this.navigator.Top = pnlSelection.Height - (navigator.Height - 50);
                        tvwDetails.Height = pnlSelection.Height - (5 + navigator.Height);
                    }
                }

                // Loads the data for the chosen node with no row to reselect;
                // DetailsSwitchEditMode has no body.
                DetailsDisplay(null);
                DetailsSwitchEditMode(false);

                tvwDetails.Focus();
            }
            catch
            {
            }
            finally
            {
                mbIgnoreAfterSelect = false;
            }
        }
        /// <summary>
        /// Places another form exactly over pnlDetails, using this form's position plus the panel's
        /// offset and the panel's size; errors are ignored.
        /// </summary>
        private void AdjustToDetailFrame(Form frmX)
        {
            try
            {
                frmX.StartPosition = FormStartPosition.Manual;
                frmX.Left = this.Left + pnlDetails.Left;
                frmX.Top = this.Top + pnlDetails.Top;
                frmX.Height = pnlDetails.Height;
                frmX.Width = pnlDetails.Width;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Checks the permission for the employee chosen in cmbClerkShortcuts.
        /// </summary>
        private bool CheckPermission(string category,
            ExHandler.enuExHandling onEx)
        {
            string sIdEmployee = DataHandler.Zero2Space(cmbClerkShortcuts.SelectedValue);
            return CheckPermission(sIdEmployee, category, onEx);
        }
        /// <summary>
        /// Returns true unless all four conditions hold: enterprise version, user not admin, user
        /// not the employee acted on, and the employee permissions do not allow the user this
        /// category for that employee. In that case ThrowException raises the no-permission error
        /// and the catch hands it to HandleException with onEx, returning false if control comes
        /// back; any other exception in the check takes the same path.
        /// </summary>
        private bool CheckPermission(string idEmployee,
            string category,
            ExHandler.enuExHandling onEx)
        {
            try
            {
                // An empty employee id is checked as ADMIN, the same substitute DetailsEdit and
                // DetailsDisplay use for contacts.
                if (string.IsNullOrEmpty(idEmployee))
                {
                    idEmployee = "ADMIN";
                }

                if (
                    this.mclsAppSettings.IsEnterpriseVersion
                    && !this.mclsAppSettings.UserIsAdmin
                    && this.mclsAppSettings.UserId != idEmployee
                    && !this.mclsAppSettings.Employees.Permissions.IsAllowed(
                    this.mclsAppSettings.UserId, category, idEmployee)
                    )
                {
                    this.mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.NoPsOther);
                }
                return true;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, onEx);
                return false;
            }
        }
        /// <summary>
        /// Opens the editor for the current section without a calendar appointment.
        /// </summary>
        private void DetailsEdit(bool bAdd)
        {
            DetailsEdit(bAdd, null);
        }
        /// <summary>
        /// Opens the add or edit dialog that matches the chosen section and refreshes the view
        /// afterwards. For appointments, ap is the calendar appointment involved: when present, the
        /// saved record is copied back into it and, for a new one, added to the storage; without it
        /// the view is reloaded and the saved id reselected. For mail and contacts the focused grid
        /// row supplies the keys. Errors are shown through ExHandler.ShowException.
        /// </summary>
        private void DetailsEdit(bool bAdd, Appointment ap)
        {
            try
            {
                string sEmployee;
                string sID;

                // The cast needs the combo's value to be a boxed int, which FillCmbSelection's
                // Int32 column provides.
                switch ((int)cmbSelection.SelectedValue)
                {
                    case cTrvTypeAppointments: //Termine
                        {

                            sEmployee = DataHandler.Zero2Space(cmbClerkShortcuts.SelectedValue);

                            frmAppointment frmX = null;
                            // A fresh table object holds the new record and later reads back the
                            // saved one, so the shared mclsAppointments record is left alone.
                            Appointments clsApp = new Appointments(mclsAppSettings.Connection);
                            if (bAdd)
                            {
                                CheckPermission("MYAPPOINTMENTS_ADD", ExHandler.enuExHandling.Ask);

                                clsApp.Add();
                                clsApp.ReferToIdCompany = mclsAppSettings.IdCompany;
                                clsApp.IdEmployee = sEmployee;
                                clsApp.Location = "";
                                clsApp.Subject = "";
                                clsApp.Remark = "";
                                clsApp.IdOutlook = "";
                                // New appointments take the ini setting for automatic Outlook
                                // synchronisation as their export flag.
                                clsApp.Export = mclsAppSettings.IniValues.AppointmentAutoOutlookSync;
                                // Only when the first combo entry is selected are the start and
                                // end of the calendar appointment taken over as the record's
                                // times.
                                if (cmbSelection.SelectedIndex == 0)
                                    {
                                    clsApp.Begins = ap.Start;
                                    clsApp.Ends = ap.End;

                                    //Ticket #20130925_003 - Neue Termine mit "Datum & Zeit" oder Doppelklick im Kalender sind immer All-Day
                                    //bzw. verbrauchen einen Tag
                                    //Die Zeitkomponente wird nun gesetzt.
                                    if (ap.Start.Day != ap.End.Day)
                                    {
                                        // A calendar selection that crosses into another day, such
                                        // as 00:00 to 00:00 of the next day, becomes a two-hour
                                        // appointment from its start, 00:00 to 02:00; only the
                                        // day-of-month numbers are compared.
                                        clsApp.Ends = ap.Start.AddHours(2);
                                    }
                                }
                                // The dialog gets the clerk id; RecordAdd prepares it with the
                                // record built above.
                                frmX = new frmAppointment(mclsAppSettings, sEmployee);
                                frmX.RecordAdd(clsApp, "", "");
                            }
                            else
                            {
                                CheckPermission("MYAPPOINTMENTS_EDIT", ExHandler.enuExHandling.Ask);

                                // In the calendar section the record id comes from the
                                // appointment's "ID" custom field, otherwise from the focused grid
                                // row; a missing appointment or row ends the edit without a
                                // dialog.
                                if (DataHandler.CInt(this.cmbSelection.SelectedValue) == 0)
                                {
                                    if (ap == null)
                                    {
                                        return;
                                    }
                                    sID = ap.CustomFields["ID"].ToString();
                                }
                                else
                                {
                                    if (this.CurrentRowIndex == -1)
                                    {
                                        return;
                                    }
                                    sID = this.GridView1.GetFocusedRowCellValue("ID").ToString();
                                }
                                frmX = new frmAppointment(mclsAppSettings, sEmployee);
                                frmX.RecordReadAndDisplay(sID, ExHandler.enuExHandling.Ask);
                                frmX.RecordEdit();
                            }
                            // The dialog is modal; msIdReturn holds the saved record's id, or an
                            // empty value when nothing was saved, and is read before Dispose.
                            frmX.ShowDialog();
                            string sIdReturn = DataHandler.CString(frmX.msIdReturn);
                            frmX.Dispose();
                            // Nothing is refreshed when the dialog was left without saving.
                            if (sIdReturn != "")
                            {
                                // Marks the next scheduler change as caused by this dialog, so
                                // calAppointment_AppointmentChanging does not synchronise with
                                // Outlook a second time.
                                mbIsOutlookSynchron = true;
                                if (ap != null)
                                {
                                    // Reads the saved record back so the calendar entry shows what
                                    // the dialog stored.
                                    clsApp.Read(sIdReturn, 
                                        ExHandler.enuExHandling.Ask);

                                    // Changes are batched between BeginUpdate and EndUpdate so the
                                    // scheduler repaints once.
                                    ap.BeginUpdate();
                                    ap.CustomFields["ID"] = clsApp.ID.ToString();

                                    // An appointment counts as all-day only when it begins exactly
                                    // at the start of its day and ends exactly at that same day's
                                    // end value from DateTimeUtilities; an 08:00 start is never
                                    // all-day.
                                    if (DateTimeUtilities.StartOfDay(DataHandler.CDate(clsApp.Begins)) == DataHandler.CDate(clsApp.Begins) &&
                                    DateTimeUtilities.EndOfDay(DataHandler.CDate(clsApp.Begins)) == DataHandler.CDate(clsApp.Ends))
                                    {
                                        ap.AllDay = true;
                                    }
                                    else
                                    {
                                        ap.AllDay = false;
                                    }

                                    ap.Start = DataHandler.CDate(clsApp.Begins);
                                    ap.End = DataHandler.CDate(clsApp.Ends);
                                    // Subject and remark are set in their own try, so a failure
                                    // there is reported verbosely but EndUpdate and the refresh
                                    // still run.
                                    try
                                    {
                                        ap.Subject = DataHandler.CString(clsApp.Subject);
                                        ap.Description = DataHandler.CString(clsApp.Remark);
                                    }
                                    catch (Exception ex)
                                    {
                                        mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Verbose);
                                    }
                                    ap.EndUpdate();

                                    // Only a new appointment is added to the storage; its "ID"
                                    // field was just set, which
                                    // calAppointment_AppointmentInserting requires or it cancels
                                    // the insert.
                                    if (bAdd)
                                    {
                                        calAppointments.BeginUpdate();
                                        calAppointments.Storage.Appointments.Add(ap);
                                        calAppointments.EndUpdate();
                                    }
                                    else if (!clsApp.IsNothing && clsApp.HasAddedEmployees.CBoolean())
                                    {
                                        //Neu berechnen, da die Mitarbeiter/Ressourcen fehlen
                                        this.DetailsDisplay(clsApp.ID);
                                    }

                                    calAppointments.Refresh();
                                }
                                else
                                {
                                    // Without a calendar appointment the list is reloaded and the
                                    // saved id reselected in the grid.
                                    DetailsDisplay(frmX.msIdReturn);
                                }
                            }
                        }
                        break;
                    // For incoming mail, New means fetching mail, and Edit opens the focused
                    // message in a non-modal mail window.
                    case cTrvTypeEmailsIn: //Maileingang
                        if (bAdd)
                        {
                            ReceiveEmails();
                        }
                        else
                        {
                            if (this.CurrentRowIndex == -1)
                            {
                                return;
                            }
                            CheckPermission("MYMAILINBOX_EDIT", ExHandler.enuExHandling.Ask);
                            frmEMails frmM = new frmEMails(mclsAppSettings, (int)SDConstants.ENuTableDocTypes.eMail_received);
                            frmM.Show();
                            // The company and document number of the focused row identify the
                            // message; Rethrow lets a read failure reach the outer catch.
                            int iIdCompany = DataHandler.CInt(this.GridView1.GetFocusedRowCellValue("IdCompany"));
                            string sIdDoc = this.GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                            frmM.ReadAndDisplayRecord(iIdCompany, sIdDoc, ExHandler.enuExHandling.Rethrow);
                        }
                        break;
                    case cTrvTypeEmailsOut: //Mailausgang

                        // For outgoing mail, New opens an empty message; Edit loads the focused
                        // one and closes the window again when the read returns false.
                        if (bAdd)
                        {
                            CheckPermission("MYMAILOUTBOX_ADD", ExHandler.enuExHandling.Ask);
                            frmEMails frm = new frmEMails(mclsAppSettings,
                                (int)SDConstants.ENuTableDocTypes.eMail_to_send);
                            frm.Show();
                            frm.RecordAdd("");
                        }
                        else
                        {
                            if (this.CurrentRowIndex == -1)
                            {
                                return;
                            }
                            CheckPermission("MYMAILOUTBOX_EDIT", ExHandler.enuExHandling.Ask);
                            frmEMails frm = new frmEMails(mclsAppSettings,
                                (int)SDConstants.ENuTableDocTypes.eMail_to_send);
                            frm.Show();

                            int iIdCompany = DataHandler.CInt(this.GridView1.GetFocusedRowCellValue("IdCompany"));
                            string sIdDoc = this.GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                            if (!frm.ReadAndDisplayRecord(iIdCompany,
                                sIdDoc, 
                                ExHandler.enuExHandling.Rethrow))
                            {
                                frm.Close();
                                return;
                            }
                            frm.RecordEdit();
                        }
                        break;
                    // Contacts belong to the chosen clerk, or to ADMIN when none is chosen; the
                    // dialog is modal, and a positive miIdReturn marks a saved contact that is
                    // reselected after reloading.
                    case cTrvTypeMyContacts: //MyContacts
                        sEmployee = DataHandler.Zero2Space(cmbClerkShortcuts.SelectedValue);
                        if (sEmployee == "")
                        {
                            sEmployee = "ADMIN";
                        }
                        frmMyContacts frmC;
                        if (bAdd)
                        {
                            frmC = new frmMyContacts(mclsAppSettings, sEmployee);
                            frmC.RecordAdd();
                            frmC.ShowDialog();
                        }
                        else
                        {
                            if (this.CurrentRowIndex == -1)
                            {
                                return;
                            }
                            frmC = new frmMyContacts(mclsAppSettings, sEmployee);
                            sID = this.GridView1.GetFocusedRowCellValue("IdAuto").ToString();
                            // The editor is shown only when the record could be read; frmC is
                            // still checked and disposed afterwards.
                            if (frmC.RecordReadAndDisplay(sID, ExHandler.enuExHandling.Rethrow))
                            {
                                frmC.RecordEdit();
                                frmC.ShowDialog();
                            }
                        }
                        if (frmC.miIdReturn > 0)
                        {
                            DetailsDisplay(frmC.miIdReturn);
                        }
                        frmC.Dispose();
                        break;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Pushes one appointment to Outlook through AppRoutines.SynchronizeAppointment when its
        /// Export flag is set, passing the ini settings for dialog, account and folder; the helper
        /// is created on demand and errors are shown rather than thrown.
        /// </summary>
        private void SynchroniseAppointmentWithOutlook(Appointments clsAppointment)
        {
            try
            {
                string outlookId = clsAppointment.IdOutlook.ToString();
                bool BNewAppointment = string.IsNullOrEmpty(outlookId);
                if (DataHandler.CBoolean(clsAppointment.Export))
                {
                    if (this.m_helper == null)
                    {
                        this.m_helper = new RedemptionHelper();
                    }
                    AppRoutines.SynchronizeAppointment(
                        this.m_helper,
                        clsAppointment,
                        mclsAppSettings.IniValues.ApointmentShowOutlookDialog,
                        mclsAppSettings.IniValues.AppointmentDefaultOutlookSyncAccount,
                        mclsAppSettings.IniValues.AppointmentDefaultOutlookSyncFolder
                        );
                }
            }
            catch (Exception modError)
            {
                mclsAppSettings.ExHandler.ShowException(modError);
            }
        }
        /// <summary>
        /// Deletes in the current section, taking the appointment from the scheduler selection when
        /// needed.
        /// </summary>
        private bool DetailsDelete()
        {
            return this.DetailsDelete(null);
        }
        /// <summary>
        /// Deletes the record behind ap or behind the focused grid row after a permission check,
        /// then reloads the view. Returns false when the permission is refused, nothing is selected
        /// or an exception occurs; a section with no matching case still returns true.
        /// calAppointment_AppointmentDeleting uses the result to cancel the scheduler's own
        /// removal.
        /// </summary>
        private bool DetailsDelete(Appointment ap)
        {
            bool bReturn = false;
            try
            {
                string sID;
                switch ((int)cmbSelection.SelectedValue)
                {
                    case cTrvTypeAppointments: //Termine
                        if (!CheckPermission("MYAPPOINTMENTS_DELETE", ExHandler.enuExHandling.Ask))
                        {
                            return false;
                        }

                        if (DataHandler.CInt(cmbSelection.SelectedValue) == 0)
                        {
                            // Without an explicit appointment, the first selected one in the
                            // scheduler is used.
                            if (ap == null)
                            {
                                ap = calAppointments.SelectedAppointments[0];
                            }
                            if (ap == null)
                            {
                                return false;
                            }
                            sID = ap.CustomFields["ID"].ToString();
                        }
                        else
                        {
                            if (this.CurrentRowIndex == -1)
                            {
                                return false;
                            }
                            sID = this.GridView1.GetFocusedRowCellValue("ID").ToString();
                        }
                        // The record is read by id into a new table object and deleted; the
                        // details are reloaded afterwards in any case.
                        TableHandlerDb tbl = new Appointments(mclsAppSettings.Connection);
                        tbl.Read(sID, ExHandler.enuExHandling.Ask);
                        tbl.Delete(true);
                        DetailsDisplay(null);
                        break;
                    case cTrvTypeEmailsIn: //Maileingang
                    case cTrvTypeEmailsOut: //Mailausgang
                        if (this.CurrentRowIndex == -1)
                        {
                            return false;
                        }
                        // The permission category depends on which mail section is open.
                        if (!CheckPermission(DataHandler.CInt(cmbSelection.SelectedValue) == cTrvTypeEmailsOut ? "MYMAILOUTBOX_DELETE" : "MYMAILINBOX_DELETE", ExHandler.enuExHandling.Ask))
                        {
                            return false;
                        }

                        int iIdCompany = DataHandler.CInt(this.GridView1.GetFocusedRowCellValue("IdDocType"));
                        int iIdEMailType = DataHandler.CInt(this.GridView1.GetFocusedRowCellValue("IdCompany"));
                        string sIdDoc = this.GridView1.GetFocusedRowCellValue("IdDoc").ToString();
                        DocsMerchandise clsDocsMerch = new DocsMerchandise(
                            mclsAppSettings.Connection,
                            iIdEMailType,
                            iIdCompany,
                            mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        // The document object gets the application and attachment paths before it
                        // reads and deletes the document.
                        clsDocsMerch.AppPath = AppSettings.AppPath; 
                        clsDocsMerch.AttachmentPath=mclsAppSettings.AttachmentPath;
                        
                        clsDocsMerch.Read(sIdDoc, ExHandler.enuExHandling.Ask);
                        // The list is reloaded only when the delete reports success.
                        if (clsDocsMerch.Delete(true))
                        {
                            DetailsDisplay("");
                        }
                        break;
                    case cTrvTypeMyContacts: //MyContacts
                        if (this.CurrentRowIndex == -1)
                        {
                            return false;
                        }
                        if (!CheckPermission("MYCONTACTS_DELETE", ExHandler.enuExHandling.Ask))
                        {
                            return false;
                        }
                        sID = this.GridView1.GetFocusedRowCellValue("IdAuto").ToString();
                        mclsContacts.Read(sID, ExHandler.enuExHandling.Ask);
                        if (mclsContacts.Delete(true))
                        {
                            DetailsDisplay("");
                        }
                        break;
                }
                bReturn = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return bReturn;
        }
        /// <summary>
        /// Reloads the right-hand pane for the focused tree node: hides both grid and calendar,
        /// queries by section and node type, shows the chosen control and stretches it over
        /// pnlDetails. selectId names the row to focus afterwards in the grid views; null or an
        /// empty string selects nothing in particular. Without a focused node both stay hidden.
        /// </summary>
        private void DetailsDisplay(object selectId)
        {
            try
            {
                // Both panes are hidden first, so an early return or an exception leaves neither
                // one visible with old data.
                grdDatas.Visible = false;
                pnlCalendar.Visible = false;
                mfraDetails = null;

                TreeListNode trvItem = this.tvwDetails.SelectedNode;
                if (trvItem == null)
                {
                    return;
                }

                DataTable dtX;
                // The node tag, e.g. "NodeType=5|ID=3", is parsed so that NodeType picks the
                // filter and ID the appointment class.
                ZallaFen.ParamString sqlParamString =new ZallaFen.ParamString(trvItem.Tag.ToString());
                short sNodeType = Convert.ToInt16(sqlParamString.GetValue("NodeType"));
                string sIdEmployee;

                int iSelectedValue;
                // The section value may be null before the combo is filled, a boxed number once it
                // is bound to FillCmbSelection's table, or an SDComboBoxItem; all three are
                // reduced to an int, with -1 meaning none. DetailsPrint, DisplayTreeview and
                // SetupGrid repeat this reduction.
                if (cmbSelection.SelectedValue == null)
                {
                    iSelectedValue = Convert.ToInt32(-1);
                }
                else if (DataHandler.IsNumeric(cmbSelection.SelectedValue))
                {
                    iSelectedValue = (int)cmbSelection.SelectedValue;
                }
                else
                {
                    iSelectedValue = DataHandler.CInt(((ZallaFen.Controls.SDComboBoxItem)
                        cmbSelection.SelectedValue).Value);
                }

                switch (iSelectedValue)
                {
                    case cTrvTypeAppointments:
                        // Termine
                        sIdEmployee = DataHandler.Zero2Space(cmbClerkShortcuts.SelectedValue);

                        // Each node type sets exactly one of the flag arguments to "1"; the fourth
                        // argument always comes from the ini value
                        // ApointmentShowEmployeesAppointments, and type 5 adds the class number
                        // from the tag as a seventh argument.
                        switch (sNodeType)
                        {
                            case cNodeTypeOnlyUndischarged:
                                dtX = mclsAppointments.GetDataTable(
                                    sIdEmployee,
                                    "1",
                                    "",
                                    mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                    "",
                                    "");
                                break;
                            case cNodeTypeOnlyApproved:
                                dtX = mclsAppointments.GetDataTable(sIdEmployee,
                                    "",
                                    "",
                                    mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                    "1",
                                    "");
                                break;
                            case cNodeTypeCompletelyProcessed:
                                dtX = mclsAppointments.GetDataTable(sIdEmployee,
                                    "",
                                    "",
                                    mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                    "",
                                    "1");
                                break;
                            case cNodeTypeOnlyForExport:
                                dtX = mclsAppointments.GetDataTable(sIdEmployee,
                                    "",
                                    "1",
                                    mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                    "",
                                    "");
                                break;
                            case cNodeTypeAppointmentFree:
                                dtX = mclsAppointments.GetDataTable(sIdEmployee,
                                    "",
                                    "",
                                    mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                    "",
                                    "",
                                    sqlParamString.GetValue("ID").ToString());
                                break;
                            default:
                                dtX = mclsAppointments.GetDataTable(sIdEmployee,
                                    "",
                                    "",
                                    mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                    "",
                                    "");
                                break;
                        }

                        if (DataHandler.CInt(cmbSelection.SelectedValue) == 0)
                        {
                            // The calendar becomes the pane that DetailframeMaximize stretches.
                            mfraDetails = this.pnlCalendar;

                            // Outside the timeline view all appointments are shown ungrouped under
                            // one resource; the timeline instead gets one resource per employee
                            // from calAppointments_ViewChanged.
                            if (this.calAppointments.ActiveViewType != SchedulerViewType.Timeline)
                            {
                                // Einzeln
                                this.calAppointments.GroupType = SchedulerGroupType.None;

                                // Sämtliche Ressourcen in Scheduler entfernen
                                calAppointments.Storage.BeginUpdate();
                                calAppointments.Storage.Resources.Clear();
                                calAppointments.Storage.Appointments.Clear();
                                // The "ID" custom field mapping is added again when the storage
                                // has none, since every loaded appointment keeps its database id
                                // there.
                                if (calAppointments.Storage.Appointments.CustomFieldMappings.Count == 0)
                                {
                                    AddCustomFields();
                                }

                                Resource Rx = null;
                                // The single resource is ADMIN for administrators and the
                                // logged-in user otherwise, captioned with UserSender; every
                                // appointment below is assigned to it, whichever clerk the rows
                                // were loaded for.
                                if (this.mclsAppSettings.UserIsAdmin)
                                {
                                    //Ticket #20130916_001: IdPsersonnel with "ADMIN" falls wrong in SQLBoolean (custom functions in MySql)
                                    Rx = calAppointments.Storage.CreateResource("ADMIN");
                                    Rx.Caption = "ADMIN";
                                }
                                else
                                {
                                    Rx = calAppointments.Storage.CreateResource(this.mclsAppSettings.UserId);
                                    Rx.Caption = this.mclsAppSettings.UserSender;
                                }

                                //Weil ein ggf. neuer Mitarbeiter verwaltet wird, darf dieser nicht fehlen.
                                //Das ist durch das Entfernen gefallen.
                                calAppointments.Storage.Resources.Add(Rx);

                                // Each data row becomes a normal appointment carrying its database
                                // id; Begins and Ends must convert to DateTime, or the load stops
                                // in the catch.
                                foreach (DataRow rowX in dtX.Rows)
                                {
                                    Appointment apX=calAppointments.Storage.CreateAppointment(AppointmentType.Normal); 
                                    apX.CustomFields["ID"] = rowX["ID"];

                                    
                                    apX.Start=Convert.ToDateTime(rowX["Begins"]);
                                    apX.End = Convert.ToDateTime(rowX["Ends"]);
                                    apX.Subject = DataHandler.CString(rowX["Subject"]);
                                    apX.Description = DataHandler.CString(rowX["Remark"]);
                                    apX.ResourceId = Rx.Id;

                                    calAppointments.Storage.Appointments.Add(apX);
                                }
                                // Pairs with the BeginUpdate above, so the scheduler redraws once
                                // after all rows are added.
                                calAppointments.Storage.EndUpdate();

                            }
                            else
                            {
                                calAppointments_ViewChanged();
                            }

                        }
                        else
                        {
                            // Grid path: the table is bound, the columns built by SetupGrid, then
                            // the row whose ID equals selectId is focused.
                            grdDatas.DataSource = dtX;
                            mfraDetails = grdDatas;
                            this.SetupGrid();
                            SDGridHelper.SelectRow(this.grdDatas,SDTableHelper.DataTable_SearchRow((DataTable)this.grdDatas.DataSource, "ID", selectId));
                        }
                        break;
                    case cTrvTypeEmailsIn:
                    case cTrvTypeEmailsOut:
                        // E-Mails

                        mfraDetails = grdDatas;

                        // Columns are set up before the query, so the grid layout is in place even
                        // if the query fails.
                        this.SetupGrid();

                        // Each document is joined to its recipient rows on company, document type
                        // and number, so a mail with several recipients appears once per
                        // recipient.
                        string sSQL1 = "SELECT D.IdCompany, D.IdDocType, D.IdDoc, D.DocDate, D.Subject, D.IdClerk,R.Email, R.EmailFrom,R.LastDateOfShipment " +
                            "FROM tblDocs D " +
                            "INNER JOIN tblDocs_Recipients R " +
                            "ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)";

                        
                        // The document type picks received or outgoing mail.
                        if (iSelectedValue == (int)cTrvTypeEmailsIn)
                        {
                            sSQL1 = sSQL1 + " WHERE D.IdDocType=" + ((int)SDConstants.ENuTableDocTypes.eMail_received).ToString();
                        }
                        else
                        {
                            sSQL1 = sSQL1 + " WHERE D.IdDocType=" + ((int)SDConstants.ENuTableDocTypes.eMail_to_send).ToString();
                        }

                        sIdEmployee = DataHandler.Zero2Space(cmbClerkShortcuts.SelectedValue);
                        // Without a clerk, mails whose clerk is null, empty or "0" are listed;
                        // otherwise the clerk id is inserted as a literal with single quotes
                        // doubled.
                        if (sIdEmployee == "")
                        {
                            sSQL1 = sSQL1 + " AND (D.IdClerk IS NULL OR D.IdClerk='' OR D.IdClerk='0')";
                        }
                        else
                        {
                            sSQL1 = sSQL1 + " AND D.IdClerk='" + sIdEmployee.Replace("'", "''") + "'";
                        }

                        // Node type 1, the first node of both mail sections, limits the list to
                        // documents not completely processed.
                        if (sNodeType == 1)
                        {
                            sSQL1 = sSQL1 + " AND CompletelyProcessed=0";
                        }
                            // Newest documents come first; the adapter fills a new DataSet whose
                            // first table becomes the grid source.
                            sSQL1 = sSQL1 + " ORDER BY D.DocDate DESC";
                            System.Data.IDataAdapter da1 = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSQL1);

                            System.Data.DataSet dstX = new System.Data.DataSet();
                            da1.Fill(dstX);
                            this.grdDatas.DataSource = dstX.Tables[0];

                        break;
                    case cTrvTypeMyContacts:
                        mfraDetails = grdDatas;
                        this.SetupGrid();
                        sIdEmployee = DataHandler.Zero2Space(cmbClerkShortcuts.SelectedValue);
                        if (sIdEmployee == "")
                        {
                            sIdEmployee = "ADMIN";
                        }
                        // Node type 2 passes "1" as the filter argument of
                        // Adress_Contacts.GetDataTable, other nodes pass null. Both sort the
                        // default view by surname and then by IdAuto, so equal surnames keep a
                        // fixed order.
                        if (sNodeType == 2)
                        {
                            DataTable dtB = mclsContacts.GetDataTable(sIdEmployee, "1");
                            dtB.DefaultView.Sort = "Surname ASC, IdAuto ASC";
                            grdDatas.DataSource = dtB;
                        }
                        else
                        {
                            DataTable dtB = mclsContacts.GetDataTable(sIdEmployee, null);
                            dtB.DefaultView.Sort = "Surname ASC, IdAuto ASC";
                            grdDatas.DataSource = dtB;
                        }
                        // SDGridHelper.SearchRow looks for selectId with 0 as its column argument,
                        // and the row found is selected.
                        SDGridHelper.SelectRow(this.grdDatas, SDGridHelper.SearchRow(this.grdDatas,0,selectId));
                        break;
                }
                DetailframeMaximize();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Prints what is on screen: the scheduler's print options for the appointments section
        /// (value 0), the grid's print preview for every other value, including -1.
        /// </summary>
        private void DetailsPrint()
        {
            try
            {
                int iSelectedValue;
                if (cmbSelection.SelectedValue == null)
                {
                    iSelectedValue = Convert.ToInt32(-1);
                }
                else if (DataHandler.IsNumeric(cmbSelection.SelectedValue))
                {
                    iSelectedValue = (int)cmbSelection.SelectedValue;
                }
                else
                {
                    iSelectedValue = DataHandler.CInt(((ZallaFen.Controls.SDComboBoxItem)
                        cmbSelection.SelectedValue).Value);
                }
                if (iSelectedValue == 0)
                {
                    calAppointments.ShowPrintOptionsForm();
                }
                else
                {
                    this.grdDatas.ShowPrintPreview();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Stretches the current pane over pnlDetails with a 3-pixel left margin and 2 pixels spare
        /// at the bottom: a 612 x 446 panel gives a 609 x 444 pane. Does nothing until
        /// DetailsDisplay has chosen a pane; errors are ignored.
        /// </summary>
        private void DetailframeMaximize()
        {
            try
            {
                if (mfraDetails == null)
                {
                    return;
                }
                mfraDetails.Visible = true;
                mfraDetails.Left = 3;
                mfraDetails.Top = 0;
                mfraDetails.Width = pnlDetails.Width - 3;
                mfraDetails.Height = pnlDetails.Height - 2;
                mfraDetails.Refresh();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Has no body; SelectedValueChanged still calls it after each display.
        /// </summary>
        private void DetailsSwitchEditMode(bool bAllowEdit)
        {
        }
        #endregion
        /// <summary>
        /// Stores the form's ini values through the settings object before the components and the
        /// base form are disposed, on every call whatever the value of disposing.
        /// </summary>
        protected override void Dispose( bool disposing)
		{
            mclsAppSettings.SetIniFormValues(this);
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose( disposing );
		}
       #region SQL
        /// <summary>
        /// Opens the mail receiving dialog if DemoLicenceHandler allows the eMails feature and
        /// reloads the list only when the dialog reports new mails; the status text is cleared in
        /// every case.
        /// </summary>
        private void ReceiveEmails()
        {
            try
            {
                if (!mclsAppSettings.DemoLicenceHandler("eMails"))
                {
                    return;
                }
                frmCheckForEMails frmEM = new frmCheckForEMails(mclsAppSettings);
                frmEM.ShowDialog();
                if (frmEM.miNewMails != 0)
                {
                    DetailsDisplay(null);
                }
                frmEM.Dispose();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                mclsAppSettings.DisplayInfo("");
            }
        }

        #region Export
        /// <summary>
        /// Asks for a target file and exports by its extension: "poi" writes contacts and
        /// appointments in a line-based text format, runs the PocketOutlook batch and offers to
        /// clear the export flags; "ics" exports the scheduler storage as iCalendar and any other
        /// extension as vCalendar. A cancelled dialog, a refused licence, no focused node or no
        /// data end the export early.
        /// </summary>
        private void Export2PocketOutlook()
        {
            StreamWriter swX = null;
            try
            {
                string sPath = InputExportFilename();
                if (sPath == "")
                {
                    return;
                }
                if (Routines.FileExtension(sPath) == "poi")
                {
                    if (!this.mclsAppSettings.DemoLicenceHandler("PocketPC"))
                    {
                        return;
                    }
                    TreeListNode trvItem = this.tvwDetails.SelectedNode;
                    if (trvItem == null)
                    {
                        return;
                    }

                    ParamString sqlParamString = new ParamString(trvItem.Tag.ToString());
                    short sNodeType = Convert.ToInt16(sqlParamString.GetValue("NodeType"));

                    DataTable dtAppointments;

                    string sIdEmployee;
                    sIdEmployee = DataHandler.Zero2Space(cmbClerkShortcuts.SelectedValue);
                    // Node types map to the same GetDataTable flag arguments as in DetailsDisplay,
                    // written here as numbers.
                    switch (sNodeType)
                    {
                        case 1:
                            dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                                "1",
                                "",
                                mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                "",
                                "");
                            break;
                        case 4:
                            dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                                "",
                                "",
                                mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                "1",
                                "");
                            break;
                        case 3:
                            dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                                "",
                                "",
                                mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                "",
                                "1");
                            break;
                        case 2:
                            dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                                "",
                                "1",
                                mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                "",
                                "");
                            break;
                        case 5:
                            dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                                "",
                                "",
                                mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                "",
                                "",
                                sqlParamString.GetValue("ID").ToString());
                            break;
                        default:
                            dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                                "",
                                "",
                                mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                "",
                                "");
                            break;
                    }

                    // ADMIN replaces an empty clerk only for the contacts query; the appointments
                    // above were read with the empty id.
                    if (sIdEmployee == "")
                    {
                        sIdEmployee = "ADMIN";
                    }
                    // Only contacts selected with the "1" filter argument are exported, whatever
                    // node is focused.
                    DataTable dtContacts = mclsContacts.GetDataTable(sIdEmployee, "1");
                    // Nothing is written when both tables are empty; the user is told instead.
                    if ((dtContacts.Rows.Count == 0) && (dtAppointments.Rows.Count == 0))
                    {
                        mclsAppSettings.DisplayMessageBox("InfoNoDatasForOutlookSelected");
                        return;
                    }

                    // The writer opens in append mode with the system default encoding, so
                    // exporting twice to the same .poi file adds a second header block after the
                    // first.
                    swX = new StreamWriter(sPath, true, System.Text.Encoding.Default);
                    int iDataCount = 0;
                    swX.WriteLine("[Header]");
                    // Date parts are written without zero padding: month 3, hour 9 and minute 7
                    // appear as 3, 9 and 7.
                    string sLine = "FileType=POI|FileVersion=1.00|Created=" + DateTime.Now.Year + "/" + DateTime.Now.Month + "/" + 
                        DateTime.Now.Day + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + 
                        "|CodeZenlaVik2PocketOutlook=|User=" + cmbClerkShortcuts.Text;

                    swX.WriteLine(sLine);

                    swX.WriteLine("[Contacts]");

                    // Each contact becomes one "U|" line of Key=Value pairs separated by '|';
                    // field values are written as they are, phone numbers after
                    // AppRoutines.RemoveSpecialCharsFromPhoneNumber.
                    foreach (DataRow dr in dtContacts.Rows)
                    {
                        string strFileAs = "";
                        // FileAs starts with the match code and a space unless the address id is
                        // "99999" or the match code is empty, then adds "Surname,Forename", or
                        // whichever of the two is set: match code M, surname S and forename F give
                        // "M S,F".
                        if ((DataHandler.CString(dr["IdAdress"]) != "99999") &&
                            (DataHandler.CString(dr["Matchcode"]) != ""))
                        {
                            strFileAs = dr["Matchcode"].ToString() + " ";
                        }

                        if (DataHandler.CString(dr["Surname"]) == "")
                        {
                            strFileAs = strFileAs + DataHandler.CString(dr["Forename"]);
                        }
                        else
                        {
                            if (DataHandler.CString(dr["Forename"]) == "")
                            {
                                strFileAs = strFileAs + DataHandler.CString(dr["Surname"]);
                            }
                            else
                            {
                                strFileAs = strFileAs + DataHandler.CString(dr["Surname"]) + "," +
                 DataHandler.CString(dr["Forename"]);
                            }
                        }

                        sLine = "U|ID=" + dr["IdAuto"].ToString() + "|CompanyName=" + dr["CompanyName1"].ToString() +
                            "|BusinessAddressStreet=" + dr["Street"].ToString() +
                            "|BusinessAddressPostalCode=" + dr["Zip"].ToString() + "|BusinessAddressCity=" + dr["City"].ToString() +
                            "|BusinessAddressCountry=" + DataHandler.CString(dr["Country"]) +
                            "|BusinessTelephoneNumber=" + AppRoutines.RemoveSpecialCharsFromPhoneNumber(dr["PhoneBusiness"].ToString()) +
                            "|BusinessFaxNumber=" + AppRoutines.RemoveSpecialCharsFromPhoneNumber(dr["FaxBusiness"].ToString()) +
                            "|CarTelephoneNumber=" + AppRoutines.RemoveSpecialCharsFromPhoneNumber(dr["CellPhoneBusiness"].ToString()) +
                            "|Email1Address=" + dr["eMailBusiness"].ToString() + "|Title=" + dr["Title"].ToString() +
                            "|FirstName=" + dr["Forename"].ToString() + "|LastName=" + dr["Surname"].ToString() +
                            "|HomeAddressStreet=" + dr["StreetPrivat"].ToString() + "|HomeAddressCity=" + dr["CityPrivat"].ToString() +
                            "|HomeAddressPostalCode=" + dr["ZipPrivat"].ToString() +
                            "|HomeAddressCountry=" + DataHandler.CString(dr["CountryPrivat"]) +
                            "|HomeTelephoneNumber=" + AppRoutines.RemoveSpecialCharsFromPhoneNumber(dr["PhonePrivat"].ToString()) +
                            "|HomeFaxNumber=" + AppRoutines.RemoveSpecialCharsFromPhoneNumber(dr["FaxPrivat"].ToString()) +
                            "|MobileTelephoneNumber=" + AppRoutines.RemoveSpecialCharsFromPhoneNumber(dr["CellPhonePrivat"].ToString()) +
                            "|Email2Address=" + dr["eMailPrivat"].ToString() + "|FileAs=" + strFileAs.Trim();
                        // The birthday is added only when the value is a date.
                        if (DataHandler.IsDate(dr["Birthday"]))
                        {
                            DateTime dtBirthday = Convert.ToDateTime(dr["Birthday"]);
                            sLine = sLine + "|Birthday=" + dtBirthday.Year + "/" + dtBirthday.Month + "/" + dtBirthday.Day;
                        }

                        swX.WriteLine(sLine);
                        iDataCount = iDataCount + 1;
                    }
                    swX.WriteLine("[Appointments]");
                    foreach (DataRow dr in dtAppointments.Rows)
                    {
                        // Duration is end minus begin in minutes and the reminder lead is begin
                        // minus the Remind value: 09:00 to 10:30 with a reminder at 08:45 gives
                        // Duration=90 and ReminderMinutesBeforeStart=15; without a reminder date
                        // the lead is 0.
                        DateTime dtBegin = Convert.ToDateTime(dr["Begins"]);
                        DateTime dtEnd = Convert.ToDateTime(dr["Ends"]);
                        TimeSpan tsDuration = dtEnd.Subtract(dtBegin);
                        TimeSpan tsReminder = new TimeSpan();

                        if (DataHandler.IsDate(dr["Remind"]))
                        {
                            tsReminder = dtBegin.Subtract(Convert.ToDateTime(dr["Remind"]));
                        }

                        // Wird „Body“ angegeben, muss auch „Subject“ angegeben sein.
                        sLine = "ID=" + dr["ID"].ToString() + "|" + "Body=" + 
                            dr["Remark"].ToString() + "|" + "Duration=" + 
                            tsDuration.TotalMinutes.ToString() + "|" +"End=" + 
                            dtEnd.Year + "/" + dtEnd.Month + "/" + dtEnd.Day + 
                            " " + dtEnd.Hour + ":" + dtEnd.Minute + ":" + dtEnd.Second + 
                            "|" + "Location=" + dr["Location"].ToString() + "|" + 
                            "ReminderMinutesBeforeStart="+tsReminder.TotalMinutes.ToString()+"|"+
                            "Start="+dtBegin.Year+"/"+dtBegin.Month+"/"+dtBegin.Day+" "+dtBegin.Hour+
                            ":"+dtBegin.Minute+":"+dtBegin.Second+"|" + "Subject="+
                            dr["Subject"].ToString();
                        swX.WriteLine(sLine);
                        iDataCount = iDataCount + 1;
                    }
                    // The writer is closed and cleared before the batch runs, so the file is
                    // complete and the finally block does not close it again.
                    swX.Close();
                    swX = null;
                    ExecZenlaVik2PocketPcBat(sPath);
                    // iDataCount, the number of contact and appointment lines written, goes into
                    // the question text; only a Yes clears the export flags.
                    if (this.mclsAppSettings.Question("QstMarkingProcessedRecords",
                        iDataCount, "", false) == DialogResult.Yes)
                    {
                        MarkProcessedRecords();
                    }
                }
                else if (Routines.FileExtension(sPath) == "ics")
                {
                    // iCalendar and vCalendar exports write the scheduler storage, that is what
                    // DetailsDisplay or the timeline last loaded, not a fresh query.
                    iCalendarExporter mIExporter = new iCalendarExporter(this.calAppointments.Storage);
                    mIExporter.ProductIdentifier = "ZenlaVik iCalendar Export";
                    mIExporter.Export(sPath);
                    
                }
                else
                {
                    VCalendarExporter mIExporter = new VCalendarExporter(this.calAppointments.Storage);
                    mIExporter.ProductId = "ZenlaVik VCalendar Export";
                    mIExporter.Export(sPath);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                mclsAppSettings.DisplayInfo("");
                // Closes the writer when an exception left it open.
                if (swX != null)
                {
                    swX.Close();
                }
            }
        }
        /// <summary>
        /// Copies the exported file into the PocketOutlook folder under AppSettings.AppPath unless
        /// it already lies there (full paths compared case-insensitively), overwriting a file of
        /// the same name, then starts ZenlaVik2PocketOutlook.bat with that folder as working
        /// directory and the file name as its only argument. The licence check repeats the one in
        /// Export2PocketOutlook.
        /// </summary>
        private void ExecZenlaVik2PocketPcBat(string sPath)
        {
            try
            {
                if (!this.mclsAppSettings.DemoLicenceHandler("PocketPC"))
                {
                    return;
                }
                string sAppPath = AppSettings.AppPath + "PocketOutlook\\";
                FileInfo fiPath = new FileInfo(sPath);
                if (fiPath.FullName.ToLower() != sAppPath.ToLower() + fiPath.Name.ToLower())
                {
                    fiPath.CopyTo(sAppPath + fiPath.Name, true);
                }
                string sBatch = "ZenlaVik2PocketOutlook.bat";
                mclsAppSettings.DisplayInfo("Execute " + sAppPath + sBatch + " " + fiPath.Name);

                System.Diagnostics.ProcessStartInfo psiX = new 
                    System.Diagnostics.ProcessStartInfo(sBatch);
                psiX.WorkingDirectory = sAppPath;
                psiX.Arguments = fiPath.Name;
                psiX.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                System.Diagnostics.Process.Start(psiX);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                mclsAppSettings.DisplayInfo("");
            }
        }
        /// <summary>
        /// Clears the Export flag of the clerk's appointments and contacts in one transaction; if
        /// either update fails, both are rolled back and the error shown. Appointments are matched
        /// on the raw clerk id, which may be empty, while contacts use ADMIN for an empty id, as in
        /// the export.
        /// </summary>
        private void MarkProcessedRecords()
        {
            IDbTransaction sqlTran = null;
            try
            {
                // Both updates run on one command bound to the transaction.
                sqlTran = mclsAppSettings.Connection.BeginTransaction();
                System.Data.IDbCommand cmd = mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = sqlTran;
                string sIdEmployee;
                sIdEmployee = DataHandler.Zero2Space(cmbClerkShortcuts.SelectedValue);
                cmd.CommandText = "UPDATE tblAppointments SET Export=False WHERE Export=True " +
                    "AND IdEmployee='" + sIdEmployee.Replace("'", "''") + "'";
                cmd.ExecuteNonQuery();
                if (string.IsNullOrEmpty(sIdEmployee))
                {
                    sIdEmployee = "ADMIN";
                }
                cmd.CommandText = "UPDATE tblAdress_Contacts SET Export=False WHERE Export=True " +
                    "AND IdEmployee='" + sIdEmployee.Replace("'", "''") + "'";
                cmd.ExecuteNonQuery();
                sqlTran.Commit();
            }
            catch(Exception ex)
            {
                if (sqlTran != null)
                {
                    sqlTran.Rollback();
                }
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion
       #endregion
       #region Events
        #region Non Form Events
        /// <summary>
        /// Builds the section list for the chosen clerk as a table of ID and translated Text,
        /// adding a row only when the module is installed (appointments and mail) and
        /// CheckPermission allows the section; Ignore keeps refusals silent. Rows keep the order
        /// appointments, incoming, outgoing, contacts, so a missing section shifts the positions of
        /// those after it.
        /// </summary>
        private void FillCmbSelection()
        {
            try
            {
                string sIdEmployee = DataHandler.Zero2Space(cmbClerkShortcuts.SelectedValue);
                DataTable dt = new DataTable("");
                DataColumn dcx = new DataColumn();
                dcx.DataType = System.Type.GetType("System.Int32");
                dcx.ColumnName = "ID";
                dt.Columns.Add(dcx);
                dcx = new DataColumn();
                dcx.DataType = System.Type.GetType("System.String");
                dcx.ColumnName = "Text";
                dt.Columns.Add(dcx);
                DataRow dr;
                if ((mclsAppSettings.IsAppointmentModulInstalled) &&
                    (CheckPermission(sIdEmployee, "MYAPPOINTMENTS", ExHandler.enuExHandling.Ignore)))
                {
                    dr = dt.NewRow();
                    dr["ID"] = (short)cTrvTypeAppointments;
                    dr["Text"] = mclsAppSettings.Translate("Termine");
                    dt.Rows.Add(dr);
                }
                if (mclsAppSettings.IseMailsModulInstalled)
                {
                    if (CheckPermission(sIdEmployee, "MYMAILINBOX", ExHandler.enuExHandling.Ignore))
                    {
                        dr = dt.NewRow();
                        dr["ID"] = (short)cTrvTypeEmailsIn;
                        dr["Text"] = mclsAppSettings.Translate("Maileingang");
                        dt.Rows.Add(dr);
                    }
                    if (CheckPermission(sIdEmployee, "MYMAILOUTBOX", ExHandler.enuExHandling.Ignore))
                    {
                        dr = dt.NewRow();
                        dr["ID"] = (short)cTrvTypeEmailsOut;
                        dr["Text"] = mclsAppSettings.Translate("Mailausgang");
                        dt.Rows.Add(dr);
                    }
                }
                if (CheckPermission(sIdEmployee, "MYCONTACTS", ExHandler.enuExHandling.Ignore))
                {
                    dr = dt.NewRow();
                    dr["ID"] = (short)cTrvTypeMyContacts;
                    dr["Text"] = mclsAppSettings.Translate("Kontakte");
                    dt.Rows.Add(dr);
                }
                cmbSelection.DisplayMember = "Text";
                cmbSelection.ValueMember = "ID";
                cmbSelection.DataSource = dt;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Shows the save dialog for the export file, suggesting the chosen clerk's shortcut, or
        /// ADMIN, as name and the PocketOutlook folder as start. Returns the chosen path, or an
        /// empty string when the user cancels or an error occurs, which Export2PocketOutlook treats
        /// as abort.
        /// </summary>
        private string InputExportFilename()
        {
            try
            {
                this.saveFileDialog1.Title = "Kalenderdaten exportieren";
                saveFileDialog1.Filter =
                    "iCalendar File (*.ics)|*.ics|" +
                    "vCalendar File (*.vcs)|*.vcs|" +
                    "PocketOutlookImport File (*.POI)|*.POI";
                saveFileDialog1.FileName = "ADMIN";
                string sIdEmployee = DataHandler.Zero2Space(cmbClerkShortcuts.SelectedValue);
                if (sIdEmployee != "")
                {
                    Employees clsE = new Employees(mclsAppSettings.Connection);
                    if (clsE.Read(sIdEmployee, ExHandler.enuExHandling.Ignore))
                    {
                        saveFileDialog1.FileName = clsE.Shortcut.ToString();
                    }
                }

                saveFileDialog1.ValidateNames = true;
                saveFileDialog1.RestoreDirectory = true;
                saveFileDialog1.InitialDirectory = AppSettings.AppPath + 
                    "PocketOutlook\\";
                saveFileDialog1.AddExtension = true;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    return saveFileDialog1.FileName;
                }
                return "";
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return "";
            }
        }
        /// <summary>
        /// Adds a fixed-interval scale to the timeline view; visible also sets Enabled, so the two
        /// scales added in frmMyOffice_Load with false are present but neither shown nor enabled.
        /// </summary>
        private void AddTimeScale(TimeSpan span, string caption, string displayFormat, bool visible)
        {
            TimeScaleCollection scales = new TimeScaleCollection();
            scales = this.calAppointments.TimelineView.Scales;
            using (TimeScaleFixedInterval ts = new TimeScaleFixedInterval())
            {
                ts.Value = span;
                ts.DisplayName = caption;
                ts.DisplayFormat = displayFormat;
                ts.MenuCaption = caption;
                ts.Visible = visible;
                ts.Enabled = visible;
                scales.Add(ts);
            }
        }
        #endregion
        #region Form Events
        /// <summary>
        /// Rebuilds the node list for the chosen section and enables only the buttons that section
        /// supports; every button is disabled first, so an unknown section leaves an empty tree and
        /// a disabled bar. The tree is rebuilt inside BeginUpdate and EndUpdate with AfterFocusNode
        /// suppressed.
        /// </summary>
        private void DisplayTreeview()
        {
            try
            {
                mbIgnoreAfterSelect = true;

                this.btnCalendar.Enabled = false;
                this.btnScheduler.Enabled = false;
                this.btnDelete.Enabled = false;
                this.btnEdit.Enabled = false;
                this.btnNew.Enabled = false;
                this.btnPocketPC.Enabled = false;
                this.btnPrint.Enabled = false;
                this.btnRecieve.Enabled = false;

                tvwDetails.BeginUpdate();
                tvwDetails.Nodes.Clear();

                int iSelectedValue;

                if (cmbSelection.SelectedValue == null)
                {
                    iSelectedValue = Convert.ToInt32(-1);
                }
                else if (DataHandler.IsNumeric(cmbSelection.SelectedValue))
                {
                    iSelectedValue = (int)cmbSelection.SelectedValue;
                }
                else
                {
                    iSelectedValue = DataHandler.CInt(((ZallaFen.Controls.SDComboBoxItem)
                        cmbSelection.SelectedValue).Value);
                }

                switch (iSelectedValue)
                {
                    case cTrvTypeAppointments: //Termine
                        this.btnCalendar.Enabled = true;
                        this.btnScheduler.Enabled = true;
                        this.btnDelete.Enabled = true;
                        this.btnEdit.Enabled = true;
                        this.btnNew.Enabled = true;
                        this.btnPocketPC.Enabled = true;
                        this.btnPrint.Enabled = true;

                        // The tag, e.g. "NodeType=4", is what DetailsDisplay later parses; the
                        // caption comes through Translate.
                        tvwDetails.AddNode(cNodeTypeAll.ToString(),
                            mclsAppSettings.Translate("Alle")).Tag =
                            "NodeType=" + (short)cNodeTypeAll;

                        tvwDetails.AddNode(cNodeTypeOnlyApproved.ToString(),
                            mclsAppSettings.Translate("Nur freigegebene")).Tag =
                            "NodeType=" + (short)cNodeTypeOnlyApproved;

                        tvwDetails.AddNode(cNodeTypeCompletelyProcessed.ToString(),
                            mclsAppSettings.Translate("Nur nicht erledigte")).Tag =
                            "NodeType=" + (short)cNodeTypeCompletelyProcessed;

                        tvwDetails.AddNode(cNodeTypeOnlyUndischarged.ToString(),
                            mclsAppSettings.Translate("Nur nicht vergangene")).Tag =
                            "NodeType=" + (short)cNodeTypeOnlyUndischarged;

                        tvwDetails.AddNode(cNodeTypeOnlyUndischarged.ToString(),
                            mclsAppSettings.Translate("Für Outlook")).Tag =
                            "NodeType=" + (short)cNodeTypeOnlyForExport;

                        // One extra node per APPCLASS constant filters by that appointment class;
                        // its tag reads "NodeType=5|ID=" plus the constant's Nr.
                        foreach (DataRow drx in this.mclsAppSettings.Constants.GetDataTable("APPCLASS").Rows)
                        {
                            tvwDetails.AddNode(drx["Nr"].ToString(), drx["Lettering"].ToString()).Tag =
                                "NodeType=" + cNodeTypeAppointmentFree.ToString() + "|" +
                                "ID=" + drx["Nr"].ToString();
                        }
                        break;
                    case cTrvTypeEmailsOut: //Mailausgang
                        this.btnDelete.Enabled = true;
                        this.btnEdit.Enabled = true;
                        this.btnNew.Enabled = true;
                        this.btnPrint.Enabled = true;
                        tvwDetails.AddNode(cNodeTypeOnlyUndischarged.ToString(),
                            mclsAppSettings.Translate("Nur nicht versendete")).Tag =
                            "NodeType=" + (short)cNodeTypeOnlyUndischarged;
                        tvwDetails.AddNode(cNodeTypeAll.ToString(),
                            mclsAppSettings.Translate("Alle")).Tag =
                            "NodeType=" + (short)cNodeTypeAll;
                        break;
                    // Incoming mail offers Receive instead of New.
                    case cTrvTypeEmailsIn: //Maileingang
                        this.btnDelete.Enabled = true;
                        this.btnEdit.Enabled = true;
                        this.btnRecieve.Enabled = true;
                        this.btnPrint.Enabled = true;
                        tvwDetails.AddNode(cNodeTypeOnlyUndischarged.ToString(),
                            mclsAppSettings.Translate("Nur ungelesene")).Tag =
                            "NodeType=" + (short)cNodeTypeOnlyUndischarged;
                        tvwDetails.AddNode(cNodeTypeAll.ToString(),
                            mclsAppSettings.Translate("Alle")).Tag =
                            "NodeType=" + (short)cNodeTypeAll;
                        break;
                    case cTrvTypeMyContacts://MyContacts
                        this.btnDelete.Enabled = true;
                        this.btnEdit.Enabled = true;
                        this.btnNew.Enabled = true;
                        this.btnPocketPC.Enabled = true;
                        this.btnPrint.Enabled = true;
                        tvwDetails.AddNode(cNodeTypeAll.ToString(),
                            mclsAppSettings.Translate("Alle")).Tag =
                            "NodeType=" + (short)cNodeTypeAll;
                        tvwDetails.AddNode(cNodeTypeOnlyForExport.ToString(),
                            mclsAppSettings.Translate("Für Outlook")).Tag =
                            "NodeType=" + (short)cNodeTypeOnlyForExport;
                        break;
                    default:
                        break;
                }

                tvwDetails.EndUpdate();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                mbIgnoreAfterSelect = false;
            }
        }
        /// <summary>
        /// Rebuilds the grid columns for the current section: bands and columns are cleared,
        /// columns are added to gridBand1 through SDGridHelper, the band is reattached, and a saved
        /// layout is restored when ReloadGridLayoutAutomatically is set. Appointments show Begins
        /// and Ends as HH:mm, mail dates use the short date format "d".
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                this.GridView1.Bands.Clear();
                this.gridBand1.Columns.Clear();
                GridView1.Columns.Clear();
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gcX;
                int iSelectedValue;
                if (cmbSelection.SelectedValue == null)
                {
                    iSelectedValue = -1;
                }
                else if (DataHandler.IsNumeric(cmbSelection.SelectedValue))
                {
                    iSelectedValue = (int)cmbSelection.SelectedValue;
                }
                else
                {
                    iSelectedValue = DataHandler.CInt(((ZallaFen.Controls.SDComboBoxItem)
                        cmbSelection.SelectedValue).Value);
                }
                switch (iSelectedValue)
                {
                    case cTrvTypeEmailsIn: //Maileingang
                    case cTrvTypeEmailsOut: //Mailausgang
                        gcX = AppRoutines.GetDefaultColumn("LastDateOfShipment", "Gesendet", true, 70, false);
                        gcX.DisplayFormat.FormatString = "d";
                        gcX.DisplayFormat.FormatType = FormatType.DateTime;
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, gcX);
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("EmailFrom", "Absender", true, 120, false));
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 180, false));
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Email", "Empfänger", true, 120, false));
                        gcX = AppRoutines.GetDefaultColumn("DocDate", "Datum", true, 70, false);
                        gcX.DisplayFormat.FormatString = "d";
                        gcX.DisplayFormat.FormatType = FormatType.DateTime;
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, gcX);
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdDoc", "Nummer", true, 50, false));
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdCompany", "Mandant", true, 20, false));
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdDocType", "Typ", false, 20, false));
                        break;
                    case cTrvTypeAppointments: //Termine
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Location", "Ort", true, 20, false));
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 160, false));
                        gcX = AppRoutines.GetDefaultColumn("Ends", "Ende", true, 60, false);
                        gcX.DisplayFormat.FormatString = "HH:mm";
                        gcX.DisplayFormat.FormatType = FormatType.DateTime;
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, gcX);
                        gcX = AppRoutines.GetDefaultColumn("Begins", "Beginn", true, 60, false);
                        gcX.DisplayFormat.FormatString = "HH:mm";
                        gcX.DisplayFormat.FormatType = FormatType.DateTime;
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, gcX);
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("ID", "ID", false, 20, false));
                        break;
                    case cTrvTypeMyContacts: //MyContacts
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("CellPhonePrivat", "Handy (priv.)", true, 90, false));
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("FaxPrivat", "Fax (priv.)", true, 90, false));
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("PhonePrivat", "Telefon (priv.)", true, 90, false));
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("CellPhoneBusiness", "Handy (gesch.)", true, 90, false));
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("FaxBusiness", "Fax (gesch.)", true, 90, false));
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("PhoneBusiness", "Telefon (gesch.)", true, 90, false));
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Matchcode", "Suchbegriff", true, 60, false));
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Forename", "Vorname", true, 80, false));
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Surname", "Nachname", true, 80, false));
                        SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdAuto", "ID", "GridColumnID", true, 80, false));
                        break;
                }
                this.GridView1.Bands.AddRange(new
                DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBand1 });
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    // The layout file name joins grid name, form name and user id: for user id 7
                    // it is AppPath plus "\Layout\grdDatas_frmMyOffice_7.xml".
                    string sFileName = AppSettings.AppPath + "\\Layout\\" + this.grdDatas.Name 
                    + "_" + this.grdDatas.FindForm().Name.ToString() 
                    + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(this.grdDatas, sFileName, false);
                }
                // The default font is applied after any restored layout.
                SDGridHelper.SetFont(this.grdDatas, GlobalSettings.WinFormsDefaultFontName, -1f);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Selects the first top-level node whose tag text equals the given text; an empty or null
        /// text, or no match, leaves the selection as it is.
        /// </summary>
        private void TreeviewSelectNode(string sSelectNodeTag)
        {
            if (!string.IsNullOrEmpty(sSelectNodeTag))
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode tln in this.tvwDetails.Nodes)
                {
                    if (Convert.ToString(tln.Tag) == sSelectNodeTag)
                    {
                        tvwDetails.SelectedNode = tln;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Fills cmbClerkShortcuts with the logged-in user and every employee ID listed in
        /// tblEmployees_Permissions under a category starting with MY and with the user as
        /// IdEmployee, sorted by surname. The name column is built with CONCAT on MySQL and MariaDB
        /// and with + on other databases; the user id is inserted as a literal with single quotes
        /// doubled.
        /// </summary>
        private void FillEmployees()
        {
            try
            {
                string sSQL = "";
                string sUserId = DataHandler.CString(mclsAppSettings.UserId).Replace("'", "''");
                string WhereStat = "WHERE ID IN (Select DISTINCT ID From tblEmployees_Permissions Where " +
                    "Category LIKE 'MY%' AND IdEmployee = '" + sUserId + "') OR ID ='" + sUserId + "'";
                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql |
                    mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MariaDb)
                {
                    sSQL = "SELECT ID, CONCAT(Surname, ', ', Forename) AS Employee FROM tblEmployees " + WhereStat + " ORDER BY Surname ASC";
                }
                else
                {
                    sSQL = "SELECT ID, (Surname + ', ' + Forename) AS Employee FROM tblEmployees " + WhereStat + " ORDER BY Surname ASC";
                }

                DataSet dstX = new DataSet("tblEmployees");
                System.Data.IDataAdapter da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSQL);
                da.Fill(dstX);
                // Employee is shown and ID is the value, the id every later query uses for the
                // chosen clerk.
                ScreenHandler.ListControlFill(
                    this.cmbClerkShortcuts,
                    dstX.Tables[0],
                    "Employee",
                    "ID", false, "ADMIN");
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Finishes setup in a fixed order: the clerk list and the current user come first, because
        /// FillCmbSelection checks permissions for the chosen clerk; then the section list, the
        /// default section and the first display. The AfterFocusNode handler is attached only after
        /// that display, so the initial node selection does not load the details twice;
        /// mbIsFormLoaded is set last.
        /// </summary>
        private void frmMyOffice_Load(object sender, EventArgs e)
        {
            try
            {
                // btnCalendar, the grouping by employee, is shown only in the enterprise version.
                if (mclsAppSettings.IsEnterpriseVersion)
                {
                    this.btnCalendar.Visible = true;
                }
                else
                {
                    this.btnCalendar.Visible = false;
                }

                FillEmployees();
                ScreenHandler.ComboLocate(this.cmbClerkShortcuts,
                    mclsAppSettings.UserId);
                tvwDetails.HighlightSelectedNode = true;
                //Spalten-Definition Anzeigen
                tvwDetails.GenerateDefaultColumns();

                // 4 Stunden
                AddTimeScale(new TimeSpan(4, 0, 0), "4 Stunden", "HH:mm", false);
                AddTimeScale(new TimeSpan(12, 0, 0), "halber Tag", "HH:mm", false);

                FillCmbSelection();

                // With no permitted section, focus goes to the clerk combo so another employee can
                // be picked.
                if (cmbSelection.Properties.Items.Count == 0)
                {
                    cmbClerkShortcuts.Focus();
                }
                else
                {
                    cmbSelection.Focus();
                    // _DefaultSelection names the page by its value, so it is found also when
                    // pages before it were left out by FillCmbSelection.
                    cmbSelection.SelectedValue = _DefaultSelection;
                }

        		this.grdDatas.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard",
                        false, false, true);

                // Called directly because cmbSelection_SelectedValueChanged only reacts while the
                // combo has focus.
                SelectedValueChanged();

                tvwDetails.AfterFocusNode += new NodeEventHandler(tvwDetails_AfterFocusNode);
                mbIsFormLoaded = true;
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Reloads the details for the newly focused node unless a rebuild is in progress.
        /// </summary>
        private void tvwDetails_AfterFocusNode(object sender, NodeEventArgs e)
        {
            if (!mbIgnoreAfterSelect)
            {
                DetailsDisplay("");
            }
        }
        /// <summary>
        /// One-shot refresh: the timer is stopped on its first tick, so the reload started from
        /// calAppointment_AppointmentChanging runs once, after that event has returned.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Stop();
            DetailsDisplay("");
        }
        private void pnlDetails_Resize(object sender, EventArgs e)
        {
            DetailframeMaximize();
        }
        /// <summary>
        /// Keeps pnlDetails next to the splitter: a splitter at x 170 and 6 wide puts the panel at
        /// x 173, its width 7 pixels short of the form's right edge and its height reduced by the
        /// button bar plus 27; errors are ignored.
        /// </summary>
        private void vSplitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            try
            {
                this.pnlDetails.Left = this.vSplitter.Left + this.vSplitter.Width - 3;
                this.pnlDetails.Top = 0;
                this.pnlDetails.Width = this.Width - this.pnlDetails.Left - 7;
                this.pnlDetails.Height = this.Height - (this.panel1.Height + 27);
            }
            catch
            {
            }
        }
        #endregion
        /// <summary>
        /// Releases the Redemption helper when the form closes.
        /// </summary>
        private void frmMyOffice_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DiposeResources();
        }

        /// <summary>
        /// Disposes the helper and clears the field, so a later RedHelper access builds a new one.
        /// </summary>
        private void DiposeResources()
        {
            try
            {
                if (this.m_helper != null)
                {
                    m_helper.Dispose();
                    this.m_helper = null;
                }
            }
            catch(Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Reacts only to user changes: while the combo lacks focus, as when Load binds it or sets
        /// SelectedValue, nothing is refreshed.
        /// </summary>
        private void cmbSelection_SelectedValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (((ZallaFen.Controls.IO.SDComboBox)sender).Focused)
                {
                    this.SelectedValueChanged();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// When the user picks another clerk, the section list is rebuilt for that clerk's
        /// permissions. If no section remains, a message is shown and the previous clerk restored;
        /// otherwise the tree and details are reloaded, the first section selected if none is, and
        /// SelectedValueChanged picks the start node.
        /// </summary>
        private void cmbClerkShortcuts_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (cmbClerkShortcuts.Focused)
                {
                    object zgOldValue = this.cmbClerkShortcuts.OldEditValue;
                    // The old binding is dropped first, so FillCmbSelection binds a fresh table.
                    cmbSelection.DataSource = null;
                    FillCmbSelection();

                    // No items means the new clerk grants the user no section at all.
                    if (cmbSelection.ItemCount == 0)
                    {
                        mclsAppSettings.DisplayMessage(
                            "Sie haben keine Berechtigungen auf den ausgewählten Mitarbeiter !");
                        this.cmbClerkShortcuts.EditValue = zgOldValue;
                    }
                    else
                    {
                        this.DisplayTreeview();
                        this.DetailsDisplay(null);
                        if (cmbSelection.SelectedValue == null)
                        {
                            if (cmbSelection.ItemCount > 0)
                            {
                                cmbSelection.SelectedIndex = 0;
                            }
                        }
                        this.SelectedValueChanged();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Opens the help page of the current section; Handled is set even when no section matches,
        /// so the default help handling never runs.
        /// </summary>
        private void frmMyOffice_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            int iSelectedValue;
            if (cmbSelection.SelectedValue == null)
            {
                iSelectedValue= Convert.ToInt32(-1);
            }
            else
            {
                // Assumes the value is a boxed int, as FillCmbSelection provides.
                iSelectedValue = (int)cmbSelection.SelectedValue;
            }
            switch (iSelectedValue)
            {
                case cTrvTypeAppointments :
                    AppRoutines.DisplayHelp(this, "termine.htm");
                    break;
                case cTrvTypeEmailsIn :
                    AppRoutines.DisplayHelp(this, "emaileingang.htm");
                    break;
                case cTrvTypeEmailsOut :
                    AppRoutines.DisplayHelp(this, "emailausgang.htm");
                    break;
                case cTrvTypeMyContacts :
                    AppRoutines.DisplayHelp(this, "kontakte.htm");
                    break;
            }
            hlpevent.Handled = true;
        }
        private void grdDatas_DoubleClick(object sender, System.EventArgs e)
        {
            // A double-click edits the focused row.
            DetailsEdit(false);
        }
        /// <summary>
        /// Escape empties the bound table before closing; Return edits and Delete deletes the
        /// focused row. Exceptions are ignored.
        /// </summary>
        private void grdDatas_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    if (grdDatas.DataSource != null)
                    {
                        ((System.Data.DataTable)grdDatas.DataSource).Clear();
                    }
                    this.Close();
                }
                if (e.KeyCode == Keys.Return)
                {
                    this.DetailsEdit(false);
                    e.Handled = true;
                }
                if (e.KeyCode == Keys.Delete)
                {
                    DetailsDelete();
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// KeyPreview is set, so this sees keys before the focused control. Escape closes the form;
        /// in the appointments section Return edits the only selected appointment and Delete
        /// deletes; Ctrl+F searches the tree when it has focus, otherwise the visible grid.
        /// Exceptions are ignored.
        /// </summary>
        private void frmMyOffice_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    this.Close();
                }
                if (DataHandler.CInt(cmbSelection.SelectedValue) == 0)
                {
                    if (e.KeyCode == Keys.Return)
                    {
                        if (this.calAppointments.SelectedAppointments.Count == 1)
                        {
                            DetailsEdit(false, this.calAppointments.SelectedAppointments[0]);
                        }
                        e.Handled = true;
                    }
                    if (e.KeyCode == Keys.Delete)
                    {
                        DetailsDelete();
                        e.Handled = true;
                    }
                    // Any key in the appointments section ends up marked as handled, not only
                    // Return and Delete.
                    e.Handled = true;
                }
                if (e.Control && e.KeyCode == Keys.F)
                {
                    if (tvwDetails.Focused)
                    {
                        ScreenHandler.SearchList(tvwDetails, "");
                    }
                    else if (grdDatas.Visible)
                    {
                        //Suchen zB MyEmails
                        SDGridHelper.FilterSearch(grdDatas);
                    }
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }

        #region Scheduler Events
        private void calAppointments_CurrentViewChanged(object sender, System.EventArgs e)
        {
            // The scheduler's ActiveViewChanged reloads the appointments for the new view.
            calAppointments_ViewChanged();
        }
        #endregion
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            // The visible calendar panel decides whether a new scheduler appointment is created
            // and passed along, so the dialog's result can be put into the calendar.
            if(this.pnlCalendar.Visible)
            {
                DetailsEdit(true, this.calAppointments.Storage.CreateAppointment(AppointmentType.Normal));
            }
            else
            {
                DetailsEdit(true);
            }
        }
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            // In the calendar only a selected appointment can be edited; with none selected
            // nothing happens.
            if(this.pnlCalendar.Visible)
            {
                Appointment ap = null;
                if (this.calAppointments.SelectedAppointments.Count > 0)
                {
                    ap = this.calAppointments.SelectedAppointments[0];
                    if (ap != null)
                    {
                        DetailsEdit(false, ap);
                        return;
                    }
                }
            }
            else
            {
                DetailsEdit(false);
            }
        }
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            // In the calendar the first selected appointment is deleted; with none selected
            // nothing happens.
            if(this.pnlCalendar.Visible)
            {
                Appointment ap = null;
                if (this.calAppointments.SelectedAppointments.Count > 0)
                {
                    ap = this.calAppointments.SelectedAppointments[0];
                    if (ap != null)
                    {
                        DetailsDelete(ap);
                        return;
                    }
                }
            }
            else
            {
                DetailsDelete();
            }
        }
        private void btnRecieve_Click(object sender, System.EventArgs e)
        {
            ReceiveEmails();
        }
        private void btnPocketPC_Click(object sender, System.EventArgs e)
        {
            Export2PocketOutlook();
        }
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            DetailsPrint();
        }
        private void btnCalendar_Click(object sender, EventArgs e)
        {
            // Opens the resource scheduler grouped by employee, only in the appointments section.
            if (DataHandler.CInt(cmbSelection.SelectedValue) == cTrvTypeAppointments)
            {
                ShowAppointmentsInScheduler(true);
            }
        }
        /// <summary>
        /// Opens a search dialog for the section. A found appointment opens non-modally, editable
        /// only if MYAPPOINTMENTS_EDIT is allowed (checked silently); a found mail opens in a mail
        /// window of the matching document type.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                switch(DataHandler.CInt(cmbSelection.SelectedValue))
                {
                    case cTrvTypeAppointments:
                        //Suchdialog
                        frmAppointmentSearching frmS = new frmAppointmentSearching(mclsAppSettings, false);
                        frmS.ShowDialog();
                        string sID = frmS.SelectedID;
                        frmS.Dispose();
                        if (sID != "")
                        {
                            string sEmployee = DataHandler.Zero2Space(cmbClerkShortcuts.SelectedValue);
                            frmAppointment frmA = new frmAppointment(mclsAppSettings,sEmployee);
                            frmA.RecordReadAndDisplay(sID, ExHandler.enuExHandling.Ask);
                            if (CheckPermission("MYAPPOINTMENTS_EDIT", ExHandler.enuExHandling.Ignore))
                            {
                                frmA.RecordEdit();
                            }
                            frmA.Show();
                        }
                        break;
                    case cTrvTypeEmailsIn: //Maileingang
                    case cTrvTypeEmailsOut: //Mailausgang
                        frmDocsSearching frmD = new frmDocsSearching(mclsAppSettings, false);
                        int iDocType = 0;
                        if (DataHandler.CInt(cmbSelection.SelectedValue) == cTrvTypeEmailsIn)
                        {
                            iDocType = (int)SDConstants.ENuTableDocTypes.eMail_received;
                        }
                        else
                        {
                            iDocType = (int)SDConstants.ENuTableDocTypes.eMail_to_send;
                        }
                        frmD.miParamDocType = iDocType;
                        // The document object is created once and kept, only for the dialog
                        // caption from DocText.
                        if (mclsDocs == null)
                        {
                            mclsDocs = new DocsMerchandise(this.mclsAppSettings.Connection, 
                                mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        }

                        frmD.Text = mclsDocs.DocText(iDocType);
                        frmD.ShowDialog();
                        string sIdDoc=frmD.SelectedID;
                        frmD.Dispose();
                        if (!string.IsNullOrEmpty(sIdDoc))
                        {
                            frmEMails frmE = new frmEMails(this.mclsAppSettings, iDocType);
                            frmE.Show();
                            frmE.ReadAndDisplayRecord(sIdDoc, ExHandler.enuExHandling.Ask);
                        }
                        
                        break;
                    default:
                        break;
                }
            }
            catch(Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnToday_Click(object sender, EventArgs e)
        {
            // Switches to the day view and jumps to today.
            this.calAppointments.ActiveViewType = SchedulerViewType.Day;
            this.calAppointments.GoToToday();
        }
        private void btnMonth_Click(object sender, EventArgs e)
        {
            // Switches to the month view and jumps to today.
            this.calAppointments.ActiveViewType = SchedulerViewType.Month;
            this.calAppointments.GoToToday();
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reloads the current node with no row to reselect.
            this.DetailsDisplay(null);
        }
        private void btnScheduler_Click(object sender, System.EventArgs e)
        {
            // Opens the resource scheduler grouped by appointment type.
            this.ShowAppointmentsInScheduler();
        }
        #region Kalender
        /// <summary>
        /// Builds a new scheduler and date navigator, disposing previous ones after keeping the old
        /// visible intervals in TimeIntervals. Day and work-week views share one time ruler, and
        /// their work and visible hours come from ini strings parsed with TimeSpan.Parse, so
        /// "08:00" becomes 8 hours; an unreadable string throws and the catch shows it, skipping
        /// the remaining setup. Storage events route inserts, changes and deletes through this
        /// form, and the timeline view is disabled outside the enterprise version.
        /// </summary>
        private void CreateScheduler()
        {
            try
            {
                if (this.calAppointments != null)
                {
                    this.TimeIntervals = this.calAppointments.ActiveView.GetVisibleIntervals();
                    this.pnlCalendar.Controls.Remove(this.calAppointments);
                    this.calAppointments.Dispose();
                    this.calAppointments = null;
                }

                this.calAppointments = new SDSchedulerControl();
                this.calAppointments.Name = "calAppointments";
                // calAppointments
                this.calAppointments.BeginInit();
                calAppointments.OptionsView.ToolTipVisibility = ToolTipVisibility.Always;
                this.calAppointments.ToolTipController = toolTipController1;
                this.calAppointments.ToolTipController.ToolTipType = ToolTipType.SuperTip;
                // Bounds are provisional; Dock = Fill after the scheduler is added to pnlCalendar
                // decides its size.
                this.calAppointments.Bounds = new System.Drawing.Rectangle(5, 5, 40, 40);
                this.calAppointments.TimelineView.TimelineScrollBarVisible = true;
                this.calAppointments.TimelineView.Scales.LoadDefaults();
                calAppointments.TimelineView.AppointmentDisplayOptions.TimeDisplayType = AppointmentTimeDisplayType.Auto;
                // Appointments cannot be dragged from one resource to another.
                calAppointments.OptionsCustomization.AllowAppointmentDragBetweenResources = UsedAppointmentType.None;

                this.calAppointments.DayView.TimeRulers.Clear();
                this.calAppointments.WorkWeekView.TimeRulers.Clear();
                // One ruler instance is added to both views, showing the current time in the
                // client time zone.
                TimeRuler timeRuler = new TimeRuler();
                timeRuler.ShowCurrentTime = true;
                timeRuler.Visible = true;
                timeRuler.UseClientTimeZone = true;
                this.calAppointments.DayView.TimeRulers.Add(timeRuler);
                this.calAppointments.WorkWeekView.TimeRulers.Add(timeRuler);

                this.calAppointments.DayView.DateTimeScrollbarVisible = true;
                calAppointments.DayView.AppointmentDisplayOptions.ShowShadows = true;
                calAppointments.DayView.AppointmentDisplayOptions.TimeDisplayType = AppointmentTimeDisplayType.Auto;
                this.calAppointments.DayView.WorkTime = new TimeOfDayInterval(
                    TimeSpan.Parse(
                    this.mclsAppSettings.IniValues.AppointmentWorkTimeStart),
                    TimeSpan.Parse(
                    this.mclsAppSettings.IniValues.AppointmentWorkTimeEnd)
                    );
                this.calAppointments.WorkWeekView.WorkTime = this.calAppointments.DayView.WorkTime;
                this.calAppointments.DayView.VisibleTime = new TimeOfDayInterval(
                    TimeSpan.Parse(
                    this.mclsAppSettings.IniValues.AppointmentCalendarTimeStart),
                    TimeSpan.Parse(
                    this.mclsAppSettings.IniValues.AppointmentCalendarTimeEnd
                    ));
                this.calAppointments.WorkWeekView.VisibleTime = this.calAppointments.DayView.VisibleTime;
                // The storage is added to components, so it is disposed with the form.
                this.calAppointments.Storage = new DevExpress.XtraScheduler.SchedulerStorage(this.components);
                this.calAppointments.PreparePopupMenu += new PreparePopupMenuEventHandler(calAppointment_PreparePopupMenu);
                // These storage events tie every scheduler change to the database: inserts need an
                // ID, changes are written back, deletes go through DetailsDelete.
                this.calAppointments.Storage.AppointmentInserting += new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(calAppointment_AppointmentInserting);
                this.calAppointments.Storage.AppointmentChanging += new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(calAppointment_AppointmentChanging);
                this.calAppointments.Storage.AppointmentDeleting += new DevExpress.XtraScheduler.PersistentObjectCancelEventHandler(calAppointment_AppointmentDeleting);
                // Replaces the built-in appointment form with this application's dialog.
                this.calAppointments.EditAppointmentFormShowing += new DevExpress.XtraScheduler.AppointmentFormEventHandler(calAppointment_EditAppointmentFormShowing);

                //Tooltip
                this.calAppointments.AppointmentViewInfoCustomizing += new AppointmentViewInfoCustomizingEventHandler(calAppointment_AppointmentViewInfoCustomizing);

                this.calAppointments.ActiveViewChanging += new ActiveViewChangingEventHandler(calAppointments_ActiveViewChanging);
                this.calAppointments.ActiveViewChanged += new System.EventHandler(this.calAppointments_CurrentViewChanged);
                this.calAppointments.InitAppointmentImages += new DevExpress.XtraScheduler.AppointmentImagesEventHandler(calAppointments_InitAppointmentImages);

                // The ID mapping must exist before appointments are loaded, since each one keeps
                // its database id in that custom field.
                AddCustomFields();

                if (!this.mclsAppSettings.IsEnterpriseVersion)
                {
                    calAppointments.Views.TimelineView.Enabled = false;
                }

                this.pnlCalendar.Controls.AddRange(new System.Windows.Forms.Control[]
					{
						this.calAppointments
					});
                this.calAppointments.Dock = DockStyle.Fill;

                // A previous navigator is removed and the tree given back the full height before
                // the new one is placed.
                if (this.navigator != null)
                {
                    this.pnlSelection.Controls.Remove(this.navigator);
                    this.navigator.Dispose();
                    this.navigator = null;
                    this.tvwDetails.Height = this.pnlSelection.Height - (cmbClerkShortcuts.Bottom - 5);
                }
                this.navigator = new DateNavigator();
                this.navigator.SchedulerControl = this.calAppointments;
                this.navigator.ShowTodayButton = true;
                this.navigator.ShowWeekNumbers = true;
                this.navigator.TodayButton.Text = "Heute";
                this.navigator.Name = "DateNavigator";
                // Visible only when the scheduler is in the day view at creation.
                this.navigator.Visible = this.calAppointments.ActiveViewType == SchedulerViewType.Day;
                this.navigator.BoldAppointmentDates = true;
                this.navigator.HighlightHolidays = true;
                this.navigator.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right);
                this.navigator.Height = 380;
                this.navigator.Width = this.pnlSelection.Width - 4;
                // Top is panel height minus 330 plus 20: with a 498-pixel panel that is 188, and
                // the tree above it is set to 498 - 385 - 20 = 93 pixels.
                this.navigator.Top = this.pnlSelection.Height - (this.navigator.Height - 50) + 20;
                pnlSelection.Controls.Add(this.navigator);

                this.tvwDetails.Height =
                    this.pnlSelection.Height - (5 + this.navigator.Height) - 20;

                this.calAppointments.EndInit();

                this.calAppointments.GoToDate(DateTime.Now);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        private void ShowAppointmentsInScheduler()
        {
            // The default grouping is by appointment type.
            ShowAppointmentsInScheduler(false);
        }
        /// <summary>
        /// Opens frmRessourceScheduler for all employees in the clerk list whose appointments the
        /// user may see, filtered by the focused node and grouped by IdEmployee or by
        /// AppointmentType. The dialog gets the loaded table, the matching SQL text and the
        /// scheduler's start date; afterwards the details are reloaded. No focused node does
        /// nothing; an empty result shows a message.
        /// </summary>
        private void ShowAppointmentsInScheduler(bool bGroupByEmployee)
        {
            try
            {
                TreeListNode trvItem = this.tvwDetails.SelectedNode;
                if (trvItem == null)
                {
                    return;
                }

                ParamString sq = new ParamString(trvItem.Tag.ToString());
                short sNodeType = Convert.ToInt16(sq.GetValue("NodeType"));

                DataTable dtAppointments = null;

                string sIdEmployee;
                string sSQLString = "";
                sIdEmployee = "";

                // A copy of the clerk table is filtered, so the combo's own data stays intact;
                // rows are removed from the end so a removal does not shift the rows still to be
                // checked.
                DataTable dt = ((DataTable)cmbClerkShortcuts.DataSource).Copy();
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    if (!CheckPermission(DataHandler.CString(dt.Rows[i]["ID"]), "MYAPPOINTMENTS", ExHandler.enuExHandling.Ignore))
                    {
                        dt.Rows.RemoveAt(i);
                    }
                }

                // The remaining ids become an SQL IN clause, passed where other callers pass a
                // single employee id; the literal " IN ('')" is replaced by an empty string.
                sIdEmployee = SDTableHelper.SqlInString(dt, "ID");
                if (sIdEmployee == " IN ('')")
                {
                    sIdEmployee = "";
                }

                // Each case fetches the data and the SQL text with identical filter arguments, so
                // the dialog can reload what it shows.
                switch (sNodeType)
                {
                    case cNodeTypeOnlyUndischarged: //Nur nicht vergangene
                        dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                            "1",
                            "",
                            mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                            "",
                            "");
                        sSQLString = mclsAppointments.GetDataTableSelect(sIdEmployee,
                            "1",
                            "",
                            mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                            "",
                            "",
                            "");
                        break;
                    case cNodeTypeOnlyApproved: // "Nur eingefrorene" Termine
                        dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                            "",
                            "",
                            this.mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                            "1",
                            "");
                        sSQLString = mclsAppointments.GetDataTableSelect(sIdEmployee,
                            "",
                            "",
                            mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                            "1",
                            "",
                            "");
                        break;
                    case 3: //Nur nicht erledigte
                        dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                            "",
                            "",
                            mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                            "",
                            "1");
                        sSQLString = mclsAppointments.GetDataTableSelect(sIdEmployee,"","",
                            mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                            "","1","");
                        break;
                    case 2: //Nur für Outlook
                        dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                            "",
                            "1",
                            mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                            "",
                            "");
                        sSQLString = mclsAppointments.GetDataTableSelect(sIdEmployee,
                            "",
                            "1",
                            mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                            "",
                            "",
                            "");
                        break;
                    case 5: // Appointment Types
                        dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                            "",
                            "",
                            mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                            "",
                            "",
                            sq.GetValue("ID").ToString());
                        sSQLString = mclsAppointments.GetDataTableSelect(sIdEmployee,"", "",
                            mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                            "","",
                            sq.GetValue("ID").ToString());
                        break;
                    default:
                        dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                            "",
                            "",
                            mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                            "",
                            "");
                        sSQLString = mclsAppointments.GetDataTableSelect(sIdEmployee,"","",
                            mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                            "","","");
                        break;
                }

                if (dtAppointments != null)
                {
                    if (dtAppointments.Rows.Count > 0)
                    {
                        string sFieldname = "IdEmployee";
                        string sCaption = "Employee";
                        // Grouping by appointment type uses the type field with its text column as
                        // caption; grouping by employee uses IdEmployee with Employee.
                        if (!bGroupByEmployee)
                        {
                            sFieldname = "AppointmentType";
                            sCaption = "AppointmentTypeText";
                        }

                        frmRessourceScheduler frm = new frmRessourceScheduler(mclsAppSettings,
                            sFieldname,
                            sCaption,
                            dtAppointments,
                            AppRoutines.RessourceTemplateType.TypeAppointments);

                        frm.msSQLString = sSQLString;
                        frm.mdStartDateTime = DataHandler.CDate(calAppointments.Start);

                        frm.ShowDialog();

                        frm.Dispose();

                        DetailsDisplay("");
                    }
                    else
                    {
                        mclsAppSettings.DisplayMessage("Keine Daten vorhanden !");
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Loads the scheduler for the active view. Views other than the timeline are ungrouped and
        /// reloaded through DetailsDisplay. The timeline is grouped by resource and gets one
        /// resource per employee in the clerk list that passes the MYAPPOINTMENTS check, each with
        /// that employee's appointments under the focused node's filter.
        /// </summary>
        private void calAppointments_ViewChanged()
        {
            try
            {
                if (this.calAppointments.ActiveViewType == SchedulerViewType.Timeline)
                {
                    this.calAppointments.GroupType = SchedulerGroupType.Resource;
                }
                else
                {
                    this.calAppointments.GroupType = SchedulerGroupType.None;
                    this.DetailsDisplay(null);
                    return;
                }

                // Sämtliche Ressourcen in Scheduler entfernen
                calAppointments.Storage.BeginUpdate();
                calAppointments.Storage.Resources.Clear();
                calAppointments.Storage.Appointments.Clear();

                TreeListNode trvItem = this.tvwDetails.SelectedNode;
                if (trvItem == null)
                {
                    return;
                }

                ParamString sqlParamString =new ParamString(trvItem.Tag.ToString());
                short sNodeType = Convert.ToInt16(sqlParamString.GetValue("NodeType"));

                // The clerk combo's table supplies the ID and Employee columns filled by
                // FillEmployees.
                foreach (System.Data.DataRow rowX in ((System.Data.DataTable)cmbClerkShortcuts.DataSource).Rows)
                {
                    string sIdEmployee = DataHandler.CString(rowX["ID"]);
                    if (CheckPermission(sIdEmployee,
                        "MYAPPOINTMENTS",
                        ExHandler.enuExHandling.Ignore))
                    {
                        string sEmployee = DataHandler.CString(rowX["Employee"]);
                        // The resource id is the employee id, and each appointment of that
                        // employee is tied to it through ResourceId.
                        Resource Rx=calAppointments.Storage.CreateResource(sIdEmployee);
                        Rx.Caption = sEmployee;
                        calAppointments.Storage.Resources.Add(Rx);

                        DataTable dtAppointments;

                        switch (sNodeType)
                        {
                            case cNodeTypeOnlyUndischarged: //Nur nicht vergangene
                                dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                                    "1",
                                    "",
                                    mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                    "",
                                    "");
                                break;
                            case cNodeTypeOnlyApproved: // "Nur eingefrorene" Termine
                                dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                                    "",
                                    "",
                                    mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                    "1",
                                    "");
                                break;
                            case 3: //Nur nicht erledigte
                                dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                                    "",
                                    "",
                                    mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                    "",
                                    "1");
                                break;
                            case 2: //Nur für Outlook
                                dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                                    "",
                                    "1",
                                    mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                    "",
                                    "");
                                break;
                            case 5:
                                dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                                    "",
                                    "",
                                    mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                    "",
                                    "",
                                    sqlParamString.GetValue("ID").ToString());
                                break;
                            default:
                                dtAppointments = mclsAppointments.GetDataTable(sIdEmployee,
                                    "",
                                    "",
                                    mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments,
                                    "",
                                    "");
                                break;
                        }

                        foreach (DataRow drAppointment in dtAppointments.Rows)
                        {
                            Appointment apX = calAppointments.Storage.CreateAppointment(AppointmentType.Normal);
                            apX.CustomFields["ID"] = drAppointment["ID"];
                            apX.Start = Convert.ToDateTime(drAppointment["Begins"]);
                            apX.End = Convert.ToDateTime(drAppointment["Ends"]);
                            apX.Subject = DataHandler.CString(drAppointment["Subject"]);
                            apX.Description = DataHandler.CString(drAppointment["Remark"]);
                            apX.ResourceId = Rx.Id;

                            calAppointments.Storage.Appointments.Add(apX);
                        }
                    }
                }
                calAppointments.Storage.EndUpdate();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Runs before the view switches: the timeline hides the navigator and extends the tree,
        /// other views show it and shrink the tree (top 168 and tree 113 pixels with a 498-pixel
        /// panel). Switching to the timeline is cancelled when DemoLicenceHandler refuses the
        /// scheduler feature.
        /// </summary>
        private void calAppointments_ActiveViewChanging(object sender, ActiveViewChangingEventArgs e)
        {
            if (e.NewView.Type == SchedulerViewType.Timeline)
            {
                this.navigator.Visible = false;
                this.tvwDetails.Height = this.pnlSelection.Height - (cmbClerkShortcuts.Bottom - 5);
            }
            else
            {
                this.navigator.Visible = true;
                this.navigator.Top = this.pnlSelection.Height - (this.navigator.Height - 50);
                this.tvwDetails.Height = this.pnlSelection.Height - (5 + this.navigator.Height);
            }
            if (e.NewView.Type == SchedulerViewType.Timeline
                && !mclsAppSettings.DemoLicenceHandler(csViewTypeScheduler))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Maps the appointment custom field "ID" to the member "ID" with an integer value type;
        /// appointments keep their database id in it.
        /// </summary>
        private void AddCustomFields()
        {
            AppointmentCustomFieldMapping iIDMapping = new AppointmentCustomFieldMapping();
            iIDMapping.Member = "ID";
            iIDMapping.Name = "ID";
            iIDMapping.ValueType = FieldValueType.Integer;
            this.calAppointments.Storage.Appointments.CustomFieldMappings.Add(iIDMapping);
        }
        
        #region Scheduler
        /// <summary>
        /// Writes a scheduler change, for example dragging or resizing in the calendar, to the
        /// database. Without edit permission the scheduler appointment is reset to the stored begin
        /// and end; otherwise begin, end and subject are saved, and records flagged for export are
        /// synchronised with Outlook unless mbIsOutlookSynchron says the dialog just did it.
        /// </summary>
        private void calAppointment_AppointmentChanging(object sender, DevExpress.XtraScheduler.PersistentObjectCancelEventArgs e)
        {
            try
            {
                DevExpress.XtraScheduler.Appointment oChangingApp =
                    (DevExpress.XtraScheduler.Appointment)e.Object;

                if (oChangingApp != null)
                {
                    // Appointments still being built, as in DetailsEdit before they are added, are
                    // not in the storage and are left alone.
                    if (!this.calAppointments.Storage.Appointments.Contains(oChangingApp))
                    {
                        return;
                    }

                    string sAppID = oChangingApp.CustomFields["ID"].ToString();

                    if (!this.mclsAppointments.Read(sAppID,
                        ExHandler.enuExHandling.Rethrow))
                    {
                        return;
                    }

                    if (!CheckPermission("MYAPPOINTMENTS_EDIT", ExHandler.enuExHandling.Rethrow))
                    {
                        // Zurück zum originalem Termin, da es den Edit-Rechte am
                        // ausgewählten Termin nicht gibt.

                        this.calAppointments.Storage.Appointments.BeginUpdate();
                        oChangingApp.Start = Convert.ToDateTime(this.mclsAppointments.DcValues["Begins"]);
                        oChangingApp.End = Convert.ToDateTime(this.mclsAppointments.DcValues["Ends"]);
                        this.calAppointments.Storage.Appointments.EndUpdate();
                    }
                    else
                    {

                        this.mclsAppointments.Edit();
                        this.mclsAppointments.DcValues["Begins"] = oChangingApp.Start;
                        this.mclsAppointments.DcValues["Ends"] = oChangingApp.End;
                        // A midnight end is stored one second earlier, so 00:00 becomes 23:59:59
                        // of the day before and the appointment stays within that day.
                        if (oChangingApp.End.TimeOfDay ==
                            new TimeSpan(0,0,0))
                        {
                            this.mclsAppointments.DcValues["Ends"] = oChangingApp.End.Subtract(new
                            TimeSpan(0, 0, 1));
                        }
                        this.mclsAppointments.DcValues["Subject"] = oChangingApp.Subject;
                        this.mclsAppointments.Update();
                        if (DataHandler.CBoolean(this.mclsAppointments.DcValues["Export"]))
                        {
                            if (!this.mbIsOutlookSynchron)
                            {
                                AppRoutines.SynchronizeAppointment(this.RedHelper,
                                    this.mclsAppointments,
                                    this.mclsAppSettings.IniValues.ApointmentShowOutlookDialog,
                                    this.mclsAppSettings.IniValues.AppointmentDefaultOutlookSyncAccount,
                                    this.mclsAppSettings.IniValues.AppointmentDefaultOutlookSyncFolder);
                            }
                            // The flag covers only one change of an exported record.
                            this.mbIsOutlookSynchron = false;
                        }
                        if (DataHandler.CBoolean(this.mclsAppointments.DcValues["HasAddedEmployees"]) &&
                            this.calAppointments.ActiveViewType == SchedulerViewType.Timeline)
                        {
                            // For appointments with added employees in the timeline, the view is
                            // reloaded through timer1 after this event has finished rather than
                            // inside it.
                            this.timer1.Start();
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
        /// Cancels any insert of an appointment without a database id, so only records saved
        /// through DetailsEdit or loaded from the database enter the storage.
        /// </summary>
        private void calAppointment_AppointmentInserting(object sender, DevExpress.XtraScheduler.PersistentObjectCancelEventArgs e)
        {
            DevExpress.XtraScheduler.Appointment oInsertingApp = 
                (DevExpress.XtraScheduler.Appointment)e.Object;

            if (oInsertingApp != null &&
                oInsertingApp.CustomFields["ID"] == null)
            {
                e.Cancel =true;
            }
        }

        /// <summary>
        /// Runs DetailsDelete for the appointment being removed and cancels the removal when it
        /// returns false, so calendar and database stay in step.
        /// </summary>
        private void calAppointment_AppointmentDeleting(object sender, DevExpress.XtraScheduler.PersistentObjectCancelEventArgs e)
        {
            DevExpress.XtraScheduler.Appointment oDeletingApp = 
                (DevExpress.XtraScheduler.Appointment)e.Object;

            if (oDeletingApp != null)
            {
                if (!this.DetailsDelete(oDeletingApp))
                {
                    e.Cancel = true;
                }
            }
            
        }
        /// <summary>
        /// Suppresses the scheduler's own editor and opens DetailsEdit instead; an appointment
        /// without an ID custom field is treated as new.
        /// </summary>
        private void calAppointment_EditAppointmentFormShowing(object sender,
                DevExpress.XtraScheduler.AppointmentFormEventArgs e)
        {
            e.Handled = true;

            bool bNew = false;
            Appointment oCurrentApp = e.Appointment;

            if (oCurrentApp != null)
            {
                if (oCurrentApp.CustomFields["ID"] == null)
                {
                    bNew = true;
                }
                // Eine Bearbeitungsform öffnen.
                DetailsEdit(bNew, oCurrentApp);
            }
        }
        /// <summary>
        /// Hides four built-in menu entries by their German captions, so the match depends on the
        /// scheduler showing German texts, then adds print preview and print options; appointment
        /// menus also get copy and split entries.
        /// </summary>
        private void calAppointment_PreparePopupMenu(object sender, DevExpress.XtraScheduler.PreparePopupMenuEventArgs e)
        {
            for (int i = 0; i < e.Menu.Items.Count; i++)
            {
                if (e.Menu.Items[i].Caption == "Neue Termin&serie" ||
                    e.Menu.Items[i].Caption == "Neue Ereignisserie" ||
                    e.Menu.Items[i].Caption == "&Beschriftung" ||
                    e.Menu.Items[i].Caption == "&Anzeigen als" )
                {
                    e.Menu.Items[i].Visible = false;
                }
            }

            #region Print...
            DevExpress.Utils.Menu.DXMenuItem mui = new DevExpress.Utils.Menu.DXMenuItem();
            mui.Caption = "Druckvorschau";
            mui.BeginGroup = true;
            mui.Image = ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 76);
            mui.Click += new EventHandler(Scheduler_PreviewShow);
            e.Menu.Items.Add(mui);

            mui = new DevExpress.Utils.Menu.DXMenuItem();
            mui.Caption = "Druckoptionen";
            mui.Image = ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 74);
            mui.Click += new EventHandler(Scheduler_PrintOptions);
            e.Menu.Items.Add(mui);
            #endregion

            if (e.Menu.Id == DevExpress.XtraScheduler.SchedulerMenuItemId.AppointmentMenu)
            {
                mui = new DevExpress.Utils.Menu.DXMenuItem();
                mui.Caption = "Termin kopieren";
                mui.BeginGroup = true;
                mui.Image = ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 18);
                mui.Click += new EventHandler(copyAppointment_Click);
                e.Menu.Items.Add(mui);

                mui = new DevExpress.Utils.Menu.DXMenuItem();
                mui.Caption = "Termin splitten";
                mui.Image = ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 85);
				mui.Click +=new EventHandler(cutAppointment_Click);
                e.Menu.Items.Add(mui);
            }
        }
        /// <summary>
        /// Copies the selected appointment's database record under a new Guid id, then opens the
        /// edit dialog for the selected appointment and reloads the view. More than one selection
        /// shows a message; none does nothing.
        /// </summary>
        private void copyAppointment_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.calAppointments.SelectedAppointments.Count > 1)
                {
                    this.mclsAppSettings.DisplayMessage("Es darf nur ein Termin selektiert sein, wenn Termine kopiert werden !");
                    return;
                }
                else if (this.calAppointments.SelectedAppointments.Count == 1)
                {
                    Appointment ap = this.calAppointments.SelectedAppointments[0];
                    if (ap != null && ap.CustomFields["ID"] != null &&
                        this.mclsAppointments.Read(DataHandler.CString(ap.CustomFields["ID"]), ExHandler.enuExHandling.Ignore))
                    {
                        // After Duplicate, a new Guid is assigned as id before Update saves the
                        // record.
                        this.mclsAppointments.Duplicate();
                        this.mclsAppointments.ID = Guid.NewGuid().ToString();
                        this.mclsAppointments.Update();
                        this.DetailsEdit(false, ap);
                        DetailsDisplay(null);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Verbose);
            }

        }
        /// <summary>
        /// Splits the selected appointment in two at its midpoint: 10:00 to 13:00 becomes 10:00 to
        /// 11:30 in the existing record and 11:30 to 13:00 in a new one with a new Guid id. Then
        /// the edit dialog opens for the selected appointment and the view is reloaded.
        /// </summary>
        private void cutAppointment_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.calAppointments.SelectedAppointments.Count > 1)
                {
                    this.mclsAppSettings.DisplayMessage("Es darf nur ein Termin selektiert sein, wenn Termine kopiert werden !");
                    return;
                }
                else if (this.calAppointments.SelectedAppointments.Count == 1)
                {
                    Appointment ap = this.calAppointments.SelectedAppointments[0];
                    if (ap != null && ap.CustomFields["ID"] != null &&
                        this.mclsAppointments.Read(DataHandler.CString(ap.CustomFields["ID"]), ExHandler.enuExHandling.Ignore))
                    {
                        // Begin and end come from the database record, not from the calendar
                        // appointment.
                        DateTime dtBegin = DataHandler.CDate(this.mclsAppointments.Begins);
                        DateTime dtEnd = DataHandler.CDate(this.mclsAppointments.Ends);
                        TimeSpan tsDifference = dtEnd - dtBegin;


                        // 1.Hälfte vorhandener Termin
                        this.mclsAppointments.Edit();
                        // The duration in hours is halved, so odd minutes split evenly: 10:00 to
                        // 10:45 ends the first part at 10:22:30.
                        this.mclsAppointments.Ends = dtBegin.AddHours(tsDifference.TotalHours / 2);
                        this.mclsAppointments.Update();

                        // 2. Hälfte neuer Termin
                        ParamString sq = this.mclsAppointments.ParamString;
                        this.mclsAppointments.Add();
                        this.mclsAppointments.ParamString = sq;
                        this.mclsAppointments.ID = Guid.NewGuid().ToString();
                        this.mclsAppointments.Begins = this.mclsAppointments.Ends;
                        this.mclsAppointments.Ends = dtEnd;
                        this.mclsAppointments.Update();

                        this.DetailsEdit(false, ap);
                        DetailsDisplay(null);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Verbose);
            }
        }
        private void Scheduler_PrintOptions(object sender, EventArgs e)
        {
            // Shows the scheduler's print options from the popup menu.
            this.calAppointments.ShowPrintOptionsForm();
        }
        private void Scheduler_PreviewShow(object sender, EventArgs e)
        {
            // Shows the scheduler's print preview from the popup menu.
            this.calAppointments.ShowPrintPreview();
        }
        /// <summary>
        /// When an appointment has no display text, its tooltip shows the start in the general "g"
        /// format; every appointment is then coloured by its classification.
        /// </summary>
        private void calAppointment_AppointmentViewInfoCustomizing(
            object sender, AppointmentViewInfoCustomizingEventArgs e)
        {
            try
            {
                if (e.ViewInfo.Appointment != null)
                {
                    if (e.ViewInfo.DisplayText == string.Empty)
                    {
                        e.ViewInfo.ToolTipText = string.Format("Beginn {0:g}", e.ViewInfo.Appointment.Start);
                    }
                    SetAppointmentColor(e.ViewInfo);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Verbose);
            }
        }
        /// <summary>
        /// Adds one 16-pixel status image to an appointment whose database record can be read; no
        /// image is added when GetImageIndexFromAppointment returns -1.
        /// </summary>
        private void calAppointments_InitAppointmentImages(object sender, AppointmentImagesEventArgs e)
        {
            try
            {
                DevExpress.XtraScheduler.Appointment a = e.Appointment;
                if (a != null && a.CustomFields["ID"] != null &&
                    mclsAppointments.Read(DataHandler.CString(a.CustomFields["ID"]), ExHandler.enuExHandling.Ignore))
                {
                    int iImageIndex = this.GetImageIndexFromAppointment(a);
                    if (iImageIndex > -1)
                    {
                        DevExpress.XtraScheduler.Drawing.AppointmentImageInfo imageInfo =
                            new DevExpress.XtraScheduler.Drawing.AppointmentImageInfo();
                        imageInfo.Image = ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, iImageIndex);
                        e.ImageInfoList.Add(imageInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Reads the record and picks an image index from its flags; later checks overwrite earlier
        /// ones, so processed beats export, export beats approved, and approved beats added
        /// employees: an approved, exported record gets 114. Returns -1 when the id is missing, the
        /// read fails or no flag is set.
        /// </summary>
        private int GetImageIndexFromAppointment(DevExpress.XtraScheduler.Appointment ap)
        {
            int ImageIndex=-1;
            if (ap!=null &&
                ap.CustomFields["ID"] != null &&
                this.mclsAppointments.Read(DataHandler.CString(ap.CustomFields["ID"]), ExHandler.enuExHandling.Ignore))
            {
                if (DataHandler.CBoolean(this.mclsAppointments.HasAddedEmployees))
                {
                    ImageIndex = 59;
                }
                if (DataHandler.CBoolean(this.mclsAppointments.IsApproved))
                {
                    // Approved
                    ImageIndex = 83;
                }
                if (DataHandler.CBoolean(this.mclsAppointments.Export))
                {
                    // Outlook-Export
                    ImageIndex = 114;
                }
                if (DataHandler.CBoolean(this.mclsAppointments.IsProcessed))
                {
                    // Erledigt
                    ImageIndex = 95;
                }
            }
            return ImageIndex;
        }
        /// <summary>
        /// Colours an appointment by its classification: the constant's "Details" value is read as
        /// an ARGB integer, with FloralWhite when the classification constant is not found. Nothing
        /// is changed when the record itself cannot be read.
        /// </summary>
        private void SetAppointmentColor(DevExpress.XtraScheduler.Drawing.AppointmentViewInfo viewinfo)
        {
            try
            {
                int iColor = System.Drawing.Color.FloralWhite.ToArgb();
                if (viewinfo.Appointment.CustomFields["ID"] != null)
                {
                    string sID = viewinfo.Appointment.CustomFields["ID"].ToString();
                    if (this.mclsAppointments.Read(sID, ExHandler.enuExHandling.Ignore))
                    {
                        int iAppointmentClassification =
                            DataHandler.CInt(this.mclsAppointments.AppointmentType);
                        if (this.mclsAppSettings.Constants.Read(
                            mclsAppSettings.Constants.TypeAppointmentClassification,
                            iAppointmentClassification,
                            ExHandler.enuExHandling.Ignore))
                        {
                            iColor = DataHandler.CInt(this.mclsAppSettings.Constants.FieldValGet("Details"));
                        }
                        viewinfo.Appearance.BackColor = System.Drawing.Color.FromArgb(iColor);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        //Tooltip

        private void toolTipController1_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            try
            {
                // Only appointment view infos get a tooltip; a standard tip shows the description
                // with an information icon, a super tip is built by GetTipFromAppointment.
                DevExpress.XtraScheduler.Drawing.AppointmentViewInfo appointmentViewInfo =
                    (sender as ToolTipController).ActiveObject as
                    DevExpress.XtraScheduler.Drawing.AppointmentViewInfo;
                if (appointmentViewInfo == null)
                {
                    return;
                }
                if (this.toolTipController1.ToolTipType == ToolTipType.Standard)
                {
                    e.IconType = ToolTipIconType.Information;
                    e.ToolTip = appointmentViewInfo.Description;
                }
                if (this.toolTipController1.ToolTipType == ToolTipType.SuperTip)
                {
                    e.SuperTip = GetTipFromAppointment(appointmentViewInfo);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Builds an HTML super tip whose body comes from GetDisplayTextFromAppointment and whose
        /// footer names the employee, with a 32-pixel status image in the title. On an exception
        /// the error is shown and the tooltip returned as far as it was built.
        /// </summary>
        private DevExpress.Utils.SuperToolTip GetTipFromAppointment(
            DevExpress.XtraScheduler.Drawing.AppointmentViewInfo aptViewInfo)
        {
            SuperToolTip sTooltipController = null;
            try
            {
                    sTooltipController = new SuperToolTip();
                // Create the raw Setup arguments.
                SuperToolTipSetupArgs args = new SuperToolTipSetupArgs();
                args.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
                // Appointments shorter than a day get the date and a time range as title: 09:05 to
                // 10:30 gives the date plus "09:05 - 10:30"; longer ones show begin and end with
                // date and time.
                if(aptViewInfo.Appointment.Duration.TotalDays<1)
                {
                    args.Title.Text = "  " + aptViewInfo.Appointment.Start.ToShortDateString() + Environment.NewLine +
                        TimeString(aptViewInfo.Appointment.Start) + " - " + TimeString(aptViewInfo.Appointment.End);
                }
                else
                {
                    args.Title.Text = "Beginn: " + DateString(aptViewInfo.Appointment.Start) + Environment.NewLine +
                        "Ende:   " + DateString(aptViewInfo.Appointment.End);
                }
                args.Title.Font = new Font("Tahoma", 11);
                args.Title.Image = ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList32,
                    GetImageIndexFromAppointment(aptViewInfo.Appointment));
                args.Contents.Text = GetDisplayTextFromAppointment(aptViewInfo.Appointment);
                args.Contents.Font = new Font("Tahoma", 9);
                args.ShowFooterSeparator = true;
                args.Footer.Font = new Font("Tahoma", 8);
                args.Footer.Text = GetEmployeeFromAppointment(aptViewInfo.Appointment);
                args.Footer.Image = ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 59);

                sTooltipController.Setup(args);
            }
            catch(Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return sTooltipController;
        }
        /// <summary>
        /// Short date plus zero-padded 24-hour time, e.g. hour 9 and minute 5 as "09:05".
        /// </summary>
        private string DateString(DateTime dt)
        {
            return dt.ToShortDateString() + " " + 
                dt.Hour.ToString("00") + ":" + dt.Minute.ToString("00");
        }
        private string TimeString(DateTime dt)
        {
            return dt.Hour.ToString("00") + ":" + dt.Minute.ToString("00");
        }

        /// <summary>
        /// Returns "Surname, Forename" of the appointment's employee, or "ADMIN" when the
        /// appointment or the employee cannot be read.
        /// </summary>
        private string GetEmployeeFromAppointment(Appointment ap)
        {
            string sEmployee = "ADMIN";
            if (ap != null && 
                ap.CustomFields["ID"] != null &&
                this.mclsAppointments.Read(DataHandler.CString(ap.CustomFields["ID"]), ExHandler.enuExHandling.Ignore))
            {
                string sIdEmployee = DataHandler.CString(this.mclsAppointments.IdEmployee);
                if (this.mclsAppSettings.Employees.Read(sIdEmployee, ExHandler.enuExHandling.Ignore))
                {
                    sEmployee = this.mclsAppSettings.Employees.Surname.ToString() + ", " +
                        this.mclsAppSettings.Employees.Forename.ToString();
                }
            }
            return sEmployee;
        }
        /// <summary>
        /// Builds the HTML body: an optional bold line with the appointment class from the APPCLASS
        /// constants, then the bold subject and the remark, separated by blank lines; empty when
        /// the record cannot be read.
        /// </summary>
        private string GetDisplayTextFromAppointment(DevExpress.XtraScheduler.Appointment ap)
        {
            string sReturn = "";
            if (ap != null &&
                ap.CustomFields["ID"] != null &&
                this.mclsAppointments.Read(DataHandler.CString(ap.CustomFields["ID"]), ExHandler.enuExHandling.Ignore))
            {
                if (this.mclsAppointments.Constants.Read("APPCLASS", DataHandler.CInt(this.mclsAppointments.AppointmentType), ExHandler.enuExHandling.Ignore))
                {
                    sReturn = "<b>Terminart: " +
                        this.mclsAppointments.Constants.Lettering.ToString()
                        + "</b><br><br>";
                }
                sReturn = sReturn + "<b>" + this.mclsAppointments.Subject.ToString() +
                    "</b><br><br>" +
                    this.mclsAppointments.Remark.ToString();
            }
            return sReturn;
        }
        #endregion
        #endregion
       #endregion
    }
}
