/*
 * Shows a sales dashboard of open orders, open offers, activities, appointments and unpaid
 * vouchers, each in its own banded grid, with stacked-bar charts for orders and offers. On load
 * the form creates its table objects and pulls everything from the database into form-level
 * DataTables through FillTables. It then fills each grid from those tables with in-memory filters
 * chosen by the radio groups. Only after that does it build the grid columns, because the image
 * check-edit columns take their value types from the loaded payments table. Double-clicks and
 * clicks on image cells open editing dialogs; when a dialog reports a change, FillTables(false)
 * reloads appointments, activities and payments but not the documents, and the affected grid is
 * refilled. A read-only property turns the current grid contents and total labels into a one-line
 * German summary.
 */
#region using...

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DBConnection       = ZallaFen.DBConnection.SDDBConnection;
using DataHandler        = ZallaFen.DataHandler;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using ExHandler          = ZallaFen.ExHandler;
using GlobalSettings     = ZallaFen.GlobalSettings;
using ImageList          = System.Windows.Forms.ImageList;
using Images             = SDImages.ImageLoader;
using ProgressForm       = ZallaFen.ProgressForm;
using RectangleF         = System.Drawing.RectangleF;
using DataHandlerWin32   = ZallaFen.RoutinesWin32;
using Tables             = ZenlaVik.Tables;
using WaitForm           = ZallaFen.WaitForm;
using XtraFormPainter    = ZallaFen.XtraFormPainter;
using SDGridHelper       = ZallaFen.SDGridHelper;
using SDTableHelper      = ZallaFen.SDTableHelper;
using LayoutHelper       = ZallaFen.SDLayoutHelper;
using GraphicsHelper     = AlneZo.GraphicsHelper;

#endregion

namespace ZenlaVik
{
    /// <summary>
    /// Form with five grids and two charts. Every grid and chart gets its rows from the mdt tables
    /// below, which FillTables replaces as a whole, so a grid shows what those tables held when its
    /// Fill method last ran.
    /// </summary>
    public class frmSalesInfo : XtraForm
    {
        private AppSettings      mclsAppSettings;            // object for application settings

        private bool             mbIsRunning;

        /// <summary>
        /// Open offers and orders (document types 10, 15, 20 and 21) from the last five years, with
        /// the Sum, SumNet and ExpectedValue columns added and computed in FillTables.
        /// FillGridOrders, FillGridOffers and SetupChart read it, and FillTables(false) leaves it
        /// untouched.
        /// </summary>
        private DataTable        mdtDocs;
        /// <summary>
        /// All activity rows, newest report first. FillGridHistory narrows it to
        /// IsCompletelyProcessed=0 when the radio group is on "nur offen", and the summary property
        /// applies the same filter whatever the radio group shows.
        /// </summary>
        private DataTable        mdtHistory;
        /// <summary>
        /// Appointments of the current user plus the employees returned by the MYAPPOINTMENTS
        /// permission query, as built in FillTables.
        /// </summary>
        private DataTable        mdtAppointments;
        /// <summary>
        /// Unpaid vouchers whose IdDoc is numeric. Besides feeding the payments grid, its column
        /// types set the checked and unchecked values of every image check-edit column in
        /// GenerateItem, so it must be loaded before SetupGrid runs.
        /// </summary>
        private DataTable        mdtPayments;

        /// <summary>
        /// Record object reused by EditHistory to read and edit one activity by ID. It is created
        /// in the Load handler, so no edit path works before the form has loaded.
        /// </summary>
        private Tables.Adress_History mclsHistory;
        private Tables.Appointments   mclsAppointments;
        /// <summary>
        /// Supplies the document sums query text and the series legend texts. It is built with the
        /// ini flag Docs_CalculateDistinctSums, and FillTables passes the same flag again when it
        /// asks for the query.
        /// </summary>
        private Tables.DocsMerchandise      mclsDocs;
        /// <summary>
        /// Shared by EditPayment and the payment image column; each use first reads the voucher
        /// anew by its IdAuto value, so no state carries over between uses.
        /// </summary>
        private Tables.Vouchers             mclsVouchers;
        /// <summary>
        /// Filled by checkEdit_Click from the focused row's IdAdress and then handed to the address
        /// dialogs.
        /// </summary>
        private Tables.Adress               mclsAdress;

        private SimpleButton btnRefresh;
        private SimpleButton btnCheck;
        private LabelControl labelControl1;
        private GridControl grdOrders;
        private AdvBandedGridView GridViewOrders;
        private SDGridBand gridBandAppointments;
        private SDGridBand gridBandHistory;
        private SDGridBand gridBandOrders;
        private SDGridBand gridBandOffers;
        private SDGridBand gridBandPayments;
        private ChartControl chartOrders;
        /// <summary>
        /// FillGridOrders sets this to "Summe: " plus the formatted net total, and the summary
        /// property copies that text verbatim.
        /// </summary>
        private Label lblOrdersSum;
        private ChartControl chartOffers;
        /// <summary>
        /// FillGridOffers sets this to "Erwartungswert: " plus the summed expected value, and the
        /// summary property appends this text after the offer total.
        /// </summary>
        private Label lblPossibilityOffers;
        private Label lblOffersSum;
        private Label label3;
        private GridControl grdOffers;
        private AdvBandedGridView GridViewOffers;
        private Label lblAppointmentCount;
        private Label label2;
        private GridControl grdAppointments;
        private AdvBandedGridView GridViewAppointments;
        /// <summary>
        /// EditValue 0 means all appointments and 1, the designer default, means only upcoming
        /// ones; FillGridAppointments reads it through CInt on every refill.
        /// </summary>
        private RadioGroup radioGroupAppointments;
        private GridControl grdHistory;
        private AdvBandedGridView GridViewHistory;
        private Label label1;
        private RadioGroup radioGroupHistory;
        private Label lblHistoryCount;
        private RadioGroup radioGroupPayments;
        /// <summary>
        /// Shows the net total of the rows currently in the payments grid, so its value follows the
        /// payments radio group.
        /// </summary>
        private Label lblPayments;
        private Label label6;
        private GridControl grdPayments;
        private AdvBandedGridView GridViewPayments;
        /// <summary>
        /// Attached only to the orders, offers and payments grids, the three grids that have image
        /// columns; it supplies hover texts for those cells.
        /// </summary>
        private ToolTipController toolTip1;
        private SimpleButton btnPrint;
        private SimpleButton btnPrint2;
        private PanelControl ButtonPanel;
        private PanelControl PanelPayments;
        private PanelControl PanelOrdersValues;
        private PanelControl PanelOffersValues;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private PanelControl PanelActivities;
        private PanelControl PanelAppointments;
        private DevExpress.XtraLayout.LayoutControl BaseLayoutControl;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private SplitterItem splitterItem1;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem4;
        private SplitterItem splitterItem3;
        private SplitterItem splitterItem2;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlItem layoutControlItem7;
        private SplitterItem splitterItem4;
        private LayoutControlItem layoutControlItem8;
        private LayoutControlItem layoutControlItem9;
        private LayoutControlItem layoutControlItem10;
        private System.ComponentModel.IContainer components;

        #region constructor...

        /// <summary>
        /// The settings object is applied to the form both before and after InitializeComponent:
        /// SetFormValues runs before the controls exist and SetupForm runs after they are created,
        /// so moving the InitializeComponent call changes what each of them can reach.
        /// </summary>
        public frmSalesInfo(AppSettings clsX)
        {
            this.mclsAppSettings = clsX;

            this.mclsAppSettings.SetFormValues(this);

            this.InitializeComponent();

            this.mclsAppSettings.SetupForm(this);

            // The window icon is converted from an entry of the 16-pixel image list, looked up by
            // its key.
            this.Icon = GraphicsHelper.GetIconFromImage(Images.GetImageFromList(this.mclsAppSettings.ImageList16, "0130", true));
        }

        /// <summary>
        /// Builds one German sentence from the loaded data. Example: with 3 upcoming appointments,
        /// no open activities, 2 open orders and empty offer and payment grids it yields "CRM
        /// Gesamtübersicht mit diesen Werten: 3 offene Termine, keine Aktivitäten, 2 offene
        /// Aufträge mit Summe: …, keine offenen Angebote, keine offenen Zahlungen".
        /// </summary>
        public string OpenAIString
        {
            get
            {
                string strReturn;
                DataTable dtMain = new DataTable();


                strReturn = "CRM Gesamtübersicht mit diesen Werten: ";

                // Appointments and activities are filtered here directly from the form tables with
                // the "open" filters, so these two counts do not depend on what the radio groups
                // currently show.
                dtMain = SDTableHelper.Select(mdtAppointments, "Begins > '" + DateTime.Now.ToShortDateString() + "'", "Begins DESC");
                if (dtMain.Rows.Count > 0)
                {
                    strReturn = strReturn + dtMain.Rows.Count.ToString() + " offene Termine";
                }
                else
                {
                    strReturn = strReturn + "keine Termine";
                }

                dtMain = SDTableHelper.Select(mdtHistory, "IsCompletelyProcessed=0", "DateOfReport DESC");
                if (dtMain.Rows.Count > 0)
                {
                    strReturn = strReturn + ", " + dtMain.Rows.Count.ToString() + " offene Aktivitäten";
                }
                else
                {
                    strReturn = strReturn + ", keine Aktivitäten";
                }

                // The remaining parts read the grids' DataSource, so the Fill methods must have
                // run first; the payments part counts whatever the payments radio group currently
                // selects, while orders and offers count every row their grid holds.
                dtMain = (DataTable)grdOrders.DataSource;
                if (dtMain.Rows.Count > 0)
                {
                    strReturn = strReturn + ", " + dtMain.Rows.Count.ToString() + " offene Aufträge mit " + lblOrdersSum.Text;
                }
                else
                {
                    strReturn = strReturn + ", keine offenen Aufträge";
                }

                dtMain = (DataTable)grdOffers.DataSource;
                if (dtMain.Rows.Count > 0)
                {
                    // The label texts already carry their "Summe: " and "Erwartungswert: "
                    // prefixes and currency symbol, so they are appended as they stand.
                    strReturn = strReturn + ", " + dtMain.Rows.Count.ToString() + " offene Angebote mit " + lblOffersSum.Text + " und " + lblPossibilityOffers.Text;
                }
                else
                {
                    strReturn = strReturn + ", keine offenen Angebote";
                }

                dtMain = (DataTable)grdPayments.DataSource;
                if (dtMain.Rows.Count > 0)
                {
                    strReturn = strReturn + ", " + dtMain.Rows.Count.ToString() + " offene Zahlungen mit " + lblPayments.Text;
                }
                else
                {
                    strReturn = strReturn + ", keine offenen Zahlungen";
                }

                return strReturn;
            }
        }

        #endregion

        #region InicializeComponent...

        /// <summary>
        /// Builds the controls in designer style. The chart series Tags hold document type codes
        /// that SetupChart reads back: orders series 15, 20 and 21, offers series 10 and 99. All
        /// three radio groups start at EditValue 1, which the Fill methods treat as the filtered
        /// view. KeyPreview is set so the form's KeyDown handler sees shortcuts before the focused
        /// control does. The grid columns are not created here; SetupGrid adds them after the data
        /// has loaded.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesLabel stackedBarSeriesLabel1 = new DevExpress.XtraCharts.StackedBarSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions1 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView1 = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesLabel stackedBarSeriesLabel2 = new DevExpress.XtraCharts.StackedBarSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions2 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView2 = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesLabel stackedBarSeriesLabel3 = new DevExpress.XtraCharts.StackedBarSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions3 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView3 = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.StackedBarSeriesLabel stackedBarSeriesLabel4 = new DevExpress.XtraCharts.StackedBarSeriesLabel();
            DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView4 = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.XYDiagram xyDiagram2 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesLabel stackedBarSeriesLabel5 = new DevExpress.XtraCharts.StackedBarSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions4 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView5 = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesLabel stackedBarSeriesLabel6 = new DevExpress.XtraCharts.StackedBarSeriesLabel();
            DevExpress.XtraCharts.PointOptions pointOptions5 = new DevExpress.XtraCharts.PointOptions();
            DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView6 = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.StackedBarSeriesLabel stackedBarSeriesLabel7 = new DevExpress.XtraCharts.StackedBarSeriesLabel();
            DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView7 = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            this.gridBandAppointments = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.gridBandHistory = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.gridBandOffers = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.gridBandOrders = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.gridBandPayments = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.lblOrdersSum = new System.Windows.Forms.Label();
            this.chartOrders = new DevExpress.XtraCharts.ChartControl();
            this.grdOrders = new DevExpress.XtraGrid.GridControl();
            this.GridViewOrders = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.toolTip1 = new DevExpress.Utils.ToolTipController();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.chartOffers = new DevExpress.XtraCharts.ChartControl();
            this.lblPossibilityOffers = new System.Windows.Forms.Label();
            this.lblOffersSum = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.grdOffers = new DevExpress.XtraGrid.GridControl();
            this.GridViewOffers = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.grdHistory = new DevExpress.XtraGrid.GridControl();
            this.GridViewHistory = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.radioGroupHistory = new DevExpress.XtraEditors.RadioGroup();
            this.lblHistoryCount = new System.Windows.Forms.Label();
            this.btnPrint2 = new DevExpress.XtraEditors.SimpleButton();
            this.lblAppointmentCount = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grdAppointments = new DevExpress.XtraGrid.GridControl();
            this.GridViewAppointments = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.radioGroupAppointments = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroupPayments = new DevExpress.XtraEditors.RadioGroup();
            this.lblPayments = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.grdPayments = new DevExpress.XtraGrid.GridControl();
            this.GridViewPayments = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.ButtonPanel = new DevExpress.XtraEditors.PanelControl();
            this.PanelPayments = new DevExpress.XtraEditors.PanelControl();
            this.PanelOrdersValues = new DevExpress.XtraEditors.PanelControl();
            this.PanelOffersValues = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.PanelActivities = new DevExpress.XtraEditors.PanelControl();
            this.PanelAppointments = new DevExpress.XtraEditors.PanelControl();
            this.BaseLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem3 = new DevExpress.XtraLayout.SplitterItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem4 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.chartOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartOffers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdOffers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewOffers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupHistory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAppointments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewAppointments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAppointments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupPayments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPayments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPayments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).BeginInit();
            this.ButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelPayments)).BeginInit();
            this.PanelPayments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelOrdersValues)).BeginInit();
            this.PanelOrdersValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelOffersValues)).BeginInit();
            this.PanelOffersValues.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelActivities)).BeginInit();
            this.PanelActivities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelAppointments)).BeginInit();
            this.PanelAppointments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BaseLayoutControl)).BeginInit();
            this.BaseLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            this.SuspendLayout();
            // 
            // gridBandAppointments
            // 
            this.gridBandAppointments.Caption = "Termine";
            this.gridBandAppointments.Name = "gridBandAppointments";
            this.gridBandAppointments.OptionsBand.AllowMove = false;
            // 
            // gridBandHistory
            // 
            this.gridBandHistory.Caption = "Aktivitäten";
            this.gridBandHistory.Name = "gridBandHistory";
            this.gridBandHistory.OptionsBand.AllowMove = false;
            // 
            // gridBandOffers
            // 
            this.gridBandOffers.Caption = "Angebote";
            this.gridBandOffers.Name = "gridBandOffers";
            this.gridBandOffers.OptionsBand.AllowMove = false;
            // 
            // gridBandOrders
            // 
            this.gridBandOrders.Caption = "Aufträge";
            this.gridBandOrders.Name = "gridBandOrders";
            this.gridBandOrders.OptionsBand.AllowMove = false;
            // 
            // gridBandPayments
            // 
            this.gridBandPayments.Caption = "Zahlungen";
            this.gridBandPayments.Name = "gridBandPayments";
            this.gridBandPayments.OptionsBand.AllowMove = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Location = new System.Drawing.Point(726, 6);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Aktualisieren";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnRefresh.SuperTip = superToolTip1;
            this.btnRefresh.TabIndex = 13;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(834, 6);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip3.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip3;
            this.btnCheck.TabIndex = 12;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // lblOrdersSum
            // 
            this.lblOrdersSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOrdersSum.ForeColor = System.Drawing.Color.Black;
            this.lblOrdersSum.Location = new System.Drawing.Point(718, 4);
            this.lblOrdersSum.Name = "lblOrdersSum";
            this.lblOrdersSum.Size = new System.Drawing.Size(156, 16);
            this.lblOrdersSum.TabIndex = 47;
            this.lblOrdersSum.Text = "Summe: ";
            // 
            // chartOrders
            // 
            this.chartOrders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartOrders.AppearanceName = "Light";
            xyDiagram1.AxisX.MinorCount = 1;
            xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Tickmarks.Length = 3;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.NumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Currency;
            xyDiagram1.AxisY.NumericOptions.Precision = 0;
            xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.EnableScrolling = true;
            xyDiagram1.EnableZooming = true;
            this.chartOrders.Diagram = xyDiagram1;
            this.chartOrders.Legend.Visible = false;
            this.chartOrders.Location = new System.Drawing.Point(12, 39);
            this.chartOrders.Name = "chartOrders";
            this.chartOrders.PaletteName = "Origin";
            stackedBarSeriesLabel1.Antialiasing = true;
            stackedBarSeriesLabel1.Visible = false;
            series1.Label = stackedBarSeriesLabel1;
            series1.Name = "SeriesOrders";
            pointOptions1.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Currency;
            series1.PointOptions = pointOptions1;
            series1.Tag = "15";
            series1.View = stackedBarSeriesView1;
            stackedBarSeriesLabel2.Antialiasing = true;
            stackedBarSeriesLabel2.Visible = false;
            series2.Label = stackedBarSeriesLabel2;
            series2.Name = "SeriesOrdersService";
            pointOptions2.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Currency;
            series2.PointOptions = pointOptions2;
            series2.Tag = "20";
            series2.View = stackedBarSeriesView2;
            stackedBarSeriesLabel3.Antialiasing = true;
            stackedBarSeriesLabel3.Visible = false;
            series3.Label = stackedBarSeriesLabel3;
            series3.Name = "SeriesOrdersManufactory";
            pointOptions3.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Currency;
            series3.PointOptions = pointOptions3;
            series3.Tag = "21";
            series3.View = stackedBarSeriesView3;
            this.chartOrders.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1,
            series2,
            series3};
            this.chartOrders.SeriesTemplate.Label = stackedBarSeriesLabel4;
            this.chartOrders.SeriesTemplate.View = stackedBarSeriesView4;
            this.chartOrders.Size = new System.Drawing.Size(879, 66);
            this.chartOrders.TabIndex = 46;
            chartTitle1.Text = "";
            this.chartOrders.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            // 
            // grdOrders
            // 
            this.grdOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdOrders.Location = new System.Drawing.Point(12, 109);
            this.grdOrders.MainView = this.GridViewOrders;
            this.grdOrders.Name = "grdOrders";
            this.grdOrders.Size = new System.Drawing.Size(879, 78);
            this.grdOrders.TabIndex = 45;
            this.grdOrders.ToolTipController = this.toolTip1;
            this.grdOrders.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewOrders});
            this.grdOrders.DoubleClick += new System.EventHandler(this.grdOrders_DoubleClick);
            // 
            // GridViewOrders
            // 
            this.GridViewOrders.GridControl = this.grdOrders;
            this.GridViewOrders.Name = "GridViewOrders";
            this.GridViewOrders.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewOrders.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridViewOrders.OptionsView.ShowBands = false;
            this.GridViewOrders.OptionsView.ShowGroupPanel = false;
            this.GridViewOrders.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // toolTip1
            // 
            this.toolTip1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTip1_GetActiveObjectInfo);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(5, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(82, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "offene Aufträge:";
            // 
            // chartOffers
            // 
            this.chartOffers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartOffers.AppearanceName = "Light";
            xyDiagram2.AxisX.MinorCount = 1;
            xyDiagram2.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram2.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram2.AxisX.Tickmarks.Length = 3;
            xyDiagram2.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram2.AxisY.NumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Currency;
            xyDiagram2.AxisY.NumericOptions.Precision = 0;
            xyDiagram2.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram2.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram2.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram2.EnableScrolling = true;
            xyDiagram2.EnableZooming = true;
            this.chartOffers.Diagram = xyDiagram2;
            this.chartOffers.Legend.Visible = false;
            this.chartOffers.Location = new System.Drawing.Point(12, 227);
            this.chartOffers.Name = "chartOffers";
            this.chartOffers.PaletteName = "Median";
            stackedBarSeriesLabel5.Antialiasing = true;
            stackedBarSeriesLabel5.Visible = false;
            series4.Label = stackedBarSeriesLabel5;
            series4.Name = "SeriesOffersPossible";
            pointOptions4.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Currency;
            series4.PointOptions = pointOptions4;
            series4.Tag = "99";
            series4.View = stackedBarSeriesView5;
            stackedBarSeriesLabel6.Antialiasing = true;
            stackedBarSeriesLabel6.Visible = false;
            series5.Label = stackedBarSeriesLabel6;
            series5.Name = "SeriesOffers";
            pointOptions5.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Currency;
            series5.PointOptions = pointOptions5;
            series5.Tag = "10";
            series5.View = stackedBarSeriesView6;
            this.chartOffers.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series4,
            series5};
            this.chartOffers.SeriesTemplate.Label = stackedBarSeriesLabel7;
            this.chartOffers.SeriesTemplate.View = stackedBarSeriesView7;
            this.chartOffers.Size = new System.Drawing.Size(879, 91);
            this.chartOffers.TabIndex = 52;
            chartTitle2.Text = "";
            this.chartOffers.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle2});
            // 
            // lblPossibilityOffers
            // 
            this.lblPossibilityOffers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPossibilityOffers.ForeColor = System.Drawing.Color.Black;
            this.lblPossibilityOffers.Location = new System.Drawing.Point(265, 0);
            this.lblPossibilityOffers.Name = "lblPossibilityOffers";
            this.lblPossibilityOffers.Size = new System.Drawing.Size(300, 22);
            this.lblPossibilityOffers.TabIndex = 51;
            this.lblPossibilityOffers.Text = "Erwartungswert: ";
            // 
            // lblOffersSum
            // 
            this.lblOffersSum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOffersSum.ForeColor = System.Drawing.Color.Black;
            this.lblOffersSum.Location = new System.Drawing.Point(571, 0);
            this.lblOffersSum.Name = "lblOffersSum";
            this.lblOffersSum.Size = new System.Drawing.Size(301, 22);
            this.lblOffersSum.TabIndex = 50;
            this.lblOffersSum.Text = "Summe: ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(256, 22);
            this.label3.TabIndex = 48;
            this.label3.Text = "offene Angebote:";
            // 
            // grdOffers
            // 
            this.grdOffers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdOffers.Location = new System.Drawing.Point(12, 322);
            this.grdOffers.MainView = this.GridViewOffers;
            this.grdOffers.Name = "grdOffers";
            this.grdOffers.Size = new System.Drawing.Size(879, 103);
            this.grdOffers.TabIndex = 49;
            this.grdOffers.ToolTipController = this.toolTip1;
            this.grdOffers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewOffers});
            this.grdOffers.DoubleClick += new System.EventHandler(this.grdOffers_DoubleClick);
            // 
            // GridViewOffers
            // 
            this.GridViewOffers.GridControl = this.grdOffers;
            this.GridViewOffers.Name = "GridViewOffers";
            this.GridViewOffers.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewOffers.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridViewOffers.OptionsView.ShowBands = false;
            this.GridViewOffers.OptionsView.ShowGroupPanel = false;
            this.GridViewOffers.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(409, 7);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem3.Text = "Aktivitäten drucken";
            superToolTip2.Items.Add(toolTipTitleItem3);
            this.btnPrint.SuperTip = superToolTip2;
            this.btnPrint.TabIndex = 53;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // grdHistory
            // 
            this.grdHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdHistory.Location = new System.Drawing.Point(5, 33);
            this.grdHistory.MainView = this.GridViewHistory;
            this.grdHistory.Name = "grdHistory";
            this.grdHistory.Size = new System.Drawing.Size(424, 125);
            this.grdHistory.TabIndex = 49;
            this.grdHistory.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewHistory});
            this.grdHistory.DoubleClick += new System.EventHandler(this.grdHistory_DoubleClick);
            // 
            // GridViewHistory
            // 
            this.GridViewHistory.GridControl = this.grdHistory;
            this.GridViewHistory.Name = "GridViewHistory";
            this.GridViewHistory.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewHistory.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridViewHistory.OptionsView.ShowBands = false;
            this.GridViewHistory.OptionsView.ShowGroupPanel = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(5, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 48;
            this.label1.Text = "Aktivitäten:";
            // 
            // radioGroupHistory
            // 
            this.radioGroupHistory.EditValue = 1;
            this.radioGroupHistory.Location = new System.Drawing.Point(76, 5);
            this.radioGroupHistory.Name = "radioGroupHistory";
            this.radioGroupHistory.Properties.Appearance.Options.UseFont = true;
            this.radioGroupHistory.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  nur offen")});
            this.radioGroupHistory.Size = new System.Drawing.Size(175, 23);
            this.radioGroupHistory.TabIndex = 50;
            this.radioGroupHistory.SelectedIndexChanged += new System.EventHandler(this.radioGroupHistory_SelectedIndexChanged);
            // 
            // lblHistoryCount
            // 
            this.lblHistoryCount.ForeColor = System.Drawing.Color.Black;
            this.lblHistoryCount.Location = new System.Drawing.Point(255, 10);
            this.lblHistoryCount.Name = "lblHistoryCount";
            this.lblHistoryCount.Size = new System.Drawing.Size(134, 18);
            this.lblHistoryCount.TabIndex = 52;
            this.lblHistoryCount.Text = "Anzahl: ";
            // 
            // btnPrint2
            // 
            this.btnPrint2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint2.Location = new System.Drawing.Point(409, 8);
            this.btnPrint2.Name = "btnPrint2";
            this.btnPrint2.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem4.Text = "Termine drucken";
            superToolTip5.Items.Add(toolTipTitleItem4);
            this.btnPrint2.SuperTip = superToolTip5;
            this.btnPrint2.TabIndex = 54;
            this.btnPrint2.Click += new System.EventHandler(this.btnPrint2_Click);
            // 
            // lblAppointmentCount
            // 
            this.lblAppointmentCount.ForeColor = System.Drawing.Color.Black;
            this.lblAppointmentCount.Location = new System.Drawing.Point(241, 11);
            this.lblAppointmentCount.Name = "lblAppointmentCount";
            this.lblAppointmentCount.Size = new System.Drawing.Size(134, 18);
            this.lblAppointmentCount.TabIndex = 53;
            this.lblAppointmentCount.Text = "Anzahl: ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(5, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 49;
            this.label2.Text = "Termine:";
            // 
            // grdAppointments
            // 
            this.grdAppointments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdAppointments.Location = new System.Drawing.Point(5, 34);
            this.grdAppointments.MainView = this.GridViewAppointments;
            this.grdAppointments.Name = "grdAppointments";
            this.grdAppointments.Size = new System.Drawing.Size(425, 124);
            this.grdAppointments.TabIndex = 51;
            this.grdAppointments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewAppointments});
            this.grdAppointments.DoubleClick += new System.EventHandler(this.grdAppointments_DoubleClick);
            // 
            // GridViewAppointments
            // 
            this.GridViewAppointments.GridControl = this.grdAppointments;
            this.GridViewAppointments.Name = "GridViewAppointments";
            this.GridViewAppointments.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewAppointments.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridViewAppointments.OptionsView.ShowBands = false;
            this.GridViewAppointments.OptionsView.ShowGroupPanel = false;
            // 
            // radioGroupAppointments
            // 
            this.radioGroupAppointments.EditValue = 1;
            this.radioGroupAppointments.Location = new System.Drawing.Point(62, 6);
            this.radioGroupAppointments.Name = "radioGroupAppointments";
            this.radioGroupAppointments.Properties.Appearance.Options.UseFont = true;
            this.radioGroupAppointments.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  nur offen")});
            this.radioGroupAppointments.Size = new System.Drawing.Size(175, 23);
            this.radioGroupAppointments.TabIndex = 52;
            this.radioGroupAppointments.SelectedIndexChanged += new System.EventHandler(this.radioGroupAppointments_SelectedIndexChanged);
            // 
            // radioGroupPayments
            // 
            this.radioGroupPayments.EditValue = 1;
            this.radioGroupPayments.Location = new System.Drawing.Point(119, 5);
            this.radioGroupPayments.Name = "radioGroupPayments";
            this.radioGroupPayments.Properties.Appearance.Options.UseFont = true;
            this.radioGroupPayments.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  überfällige")});
            this.radioGroupPayments.Size = new System.Drawing.Size(175, 25);
            this.radioGroupPayments.TabIndex = 53;
            this.radioGroupPayments.SelectedIndexChanged += new System.EventHandler(this.radioGroupPayments_SelectedIndexChanged);
            // 
            // lblPayments
            // 
            this.lblPayments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPayments.ForeColor = System.Drawing.Color.Black;
            this.lblPayments.Location = new System.Drawing.Point(720, 12);
            this.lblPayments.Name = "lblPayments";
            this.lblPayments.Size = new System.Drawing.Size(154, 19);
            this.lblPayments.TabIndex = 51;
            this.lblPayments.Text = "Summe: ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(8, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 13);
            this.label6.TabIndex = 49;
            this.label6.Text = "offene Zahlungen:";
            // 
            // grdPayments
            // 
            this.grdPayments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdPayments.Location = new System.Drawing.Point(5, 36);
            this.grdPayments.MainView = this.GridViewPayments;
            this.grdPayments.Name = "grdPayments";
            this.grdPayments.Size = new System.Drawing.Size(869, 71);
            this.grdPayments.TabIndex = 50;
            this.grdPayments.ToolTipController = this.toolTip1;
            this.grdPayments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewPayments});
            this.grdPayments.DoubleClick += new System.EventHandler(this.grdPayments_DoubleClick);
            // 
            // GridViewPayments
            // 
            this.GridViewPayments.GridControl = this.grdPayments;
            this.GridViewPayments.Name = "GridViewPayments";
            this.GridViewPayments.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewPayments.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridViewPayments.OptionsView.ShowBands = false;
            this.GridViewPayments.OptionsView.ShowGroupPanel = false;
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.btnCheck);
            this.ButtonPanel.Controls.Add(this.btnRefresh);
            this.ButtonPanel.Location = new System.Drawing.Point(12, 724);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(879, 52);
            this.ButtonPanel.TabIndex = 16;
            // 
            // PanelPayments
            // 
            this.PanelPayments.Controls.Add(this.lblPayments);
            this.PanelPayments.Controls.Add(this.radioGroupPayments);
            this.PanelPayments.Controls.Add(this.grdPayments);
            this.PanelPayments.Controls.Add(this.label6);
            this.PanelPayments.Location = new System.Drawing.Point(12, 608);
            this.PanelPayments.Name = "PanelPayments";
            this.PanelPayments.Size = new System.Drawing.Size(879, 112);
            this.PanelPayments.TabIndex = 17;
            // 
            // PanelOrdersValues
            // 
            this.PanelOrdersValues.Controls.Add(this.lblOrdersSum);
            this.PanelOrdersValues.Controls.Add(this.labelControl1);
            this.PanelOrdersValues.Location = new System.Drawing.Point(12, 12);
            this.PanelOrdersValues.Name = "PanelOrdersValues";
            this.PanelOrdersValues.Size = new System.Drawing.Size(879, 23);
            this.PanelOrdersValues.TabIndex = 18;
            // 
            // PanelOffersValues
            // 
            this.PanelOffersValues.Controls.Add(this.tableLayoutPanel);
            this.PanelOffersValues.Location = new System.Drawing.Point(12, 197);
            this.PanelOffersValues.Name = "PanelOffersValues";
            this.PanelOffersValues.Size = new System.Drawing.Size(879, 26);
            this.PanelOffersValues.TabIndex = 47;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.lblOffersSum, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.lblPossibilityOffers, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(875, 22);
            this.tableLayoutPanel.TabIndex = 48;
            // 
            // PanelActivities
            // 
            this.PanelActivities.Controls.Add(this.btnPrint);
            this.PanelActivities.Controls.Add(this.grdHistory);
            this.PanelActivities.Controls.Add(this.label1);
            this.PanelActivities.Controls.Add(this.radioGroupHistory);
            this.PanelActivities.Controls.Add(this.lblHistoryCount);
            this.PanelActivities.Location = new System.Drawing.Point(12, 435);
            this.PanelActivities.Name = "PanelActivities";
            this.PanelActivities.Size = new System.Drawing.Size(434, 163);
            this.PanelActivities.TabIndex = 53;
            // 
            // PanelAppointments
            // 
            this.PanelAppointments.Controls.Add(this.btnPrint2);
            this.PanelAppointments.Controls.Add(this.grdAppointments);
            this.PanelAppointments.Controls.Add(this.lblAppointmentCount);
            this.PanelAppointments.Controls.Add(this.label2);
            this.PanelAppointments.Controls.Add(this.radioGroupAppointments);
            this.PanelAppointments.Location = new System.Drawing.Point(456, 435);
            this.PanelAppointments.Name = "PanelAppointments";
            this.PanelAppointments.Size = new System.Drawing.Size(435, 163);
            this.PanelAppointments.TabIndex = 54;
            // 
            // BaseLayoutControl
            // 
            this.BaseLayoutControl.Controls.Add(this.PanelAppointments);
            this.BaseLayoutControl.Controls.Add(this.PanelOrdersValues);
            this.BaseLayoutControl.Controls.Add(this.chartOrders);
            this.BaseLayoutControl.Controls.Add(this.grdOrders);
            this.BaseLayoutControl.Controls.Add(this.PanelOffersValues);
            this.BaseLayoutControl.Controls.Add(this.chartOffers);
            this.BaseLayoutControl.Controls.Add(this.grdOffers);
            this.BaseLayoutControl.Controls.Add(this.PanelActivities);
            this.BaseLayoutControl.Controls.Add(this.ButtonPanel);
            this.BaseLayoutControl.Controls.Add(this.PanelPayments);
            this.BaseLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BaseLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.BaseLayoutControl.Name = "BaseLayoutControl";
            this.BaseLayoutControl.Root = this.layoutControlGroup1;
            this.BaseLayoutControl.Size = new System.Drawing.Size(903, 788);
            this.BaseLayoutControl.TabIndex = 55;
            this.BaseLayoutControl.Text = "BaseLayoutControl";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.splitterItem1,
            this.layoutControlItem5,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.splitterItem3,
            this.splitterItem2,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.splitterItem4,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.layoutControlItem10});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(903, 788);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ButtonPanel;
            this.layoutControlItem1.CustomizationFormText = "ButtonPanel";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 712);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(0, 56);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(104, 56);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(883, 56);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "ButtonPanel";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.PanelPayments;
            this.layoutControlItem2.CustomizationFormText = "PanelPayments";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 596);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(883, 116);
            this.layoutControlItem2.Text = "PanelPayments";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 590);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(883, 6);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.grdOffers;
            this.layoutControlItem5.CustomizationFormText = "GridOffers";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 310);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(883, 107);
            this.layoutControlItem5.Text = "GridOffers";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.PanelAppointments;
            this.layoutControlItem3.CustomizationFormText = "PanelAppointments";
            this.layoutControlItem3.Location = new System.Drawing.Point(444, 423);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(439, 167);
            this.layoutControlItem3.Text = "PanelAppointments";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.PanelActivities;
            this.layoutControlItem4.CustomizationFormText = "PanelActivities";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 423);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(438, 167);
            this.layoutControlItem4.Text = "PanelActivities";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // splitterItem3
            // 
            this.splitterItem3.AllowHotTrack = true;
            this.splitterItem3.CustomizationFormText = "splitterItem3";
            this.splitterItem3.Location = new System.Drawing.Point(438, 423);
            this.splitterItem3.Name = "splitterItem3";
            this.splitterItem3.Size = new System.Drawing.Size(6, 167);
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.CustomizationFormText = "splitterItem2";
            this.splitterItem2.Location = new System.Drawing.Point(0, 417);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(883, 6);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.chartOffers;
            this.layoutControlItem6.CustomizationFormText = "ChartOffers";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 215);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(883, 95);
            this.layoutControlItem6.Text = "ChartOffers";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.PanelOffersValues;
            this.layoutControlItem7.CustomizationFormText = "PanelOffersValues";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 185);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(883, 30);
            this.layoutControlItem7.Text = "PanelOffersValues";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // splitterItem4
            // 
            this.splitterItem4.AllowHotTrack = true;
            this.splitterItem4.CustomizationFormText = "splitterItem4";
            this.splitterItem4.Location = new System.Drawing.Point(0, 179);
            this.splitterItem4.Name = "splitterItem4";
            this.splitterItem4.Size = new System.Drawing.Size(883, 6);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.grdOrders;
            this.layoutControlItem8.CustomizationFormText = "GridOrders";
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 97);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(883, 82);
            this.layoutControlItem8.Text = "GridOrders";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextToControlDistance = 0;
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.chartOrders;
            this.layoutControlItem9.CustomizationFormText = "ChartOrders";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 27);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(883, 70);
            this.layoutControlItem9.Text = "ChartOrders";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.PanelOrdersValues;
            this.layoutControlItem10.CustomizationFormText = "PanelOrdersValues";
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.MaxSize = new System.Drawing.Size(0, 27);
            this.layoutControlItem10.MinSize = new System.Drawing.Size(104, 27);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(883, 27);
            this.layoutControlItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem10.Text = "PanelOrdersValues";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextToControlDistance = 0;
            this.layoutControlItem10.TextVisible = false;
            // 
            // frmSalesInfo
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(903, 788);
            this.Controls.Add(this.BaseLayoutControl);
            this.KeyPreview = true;
            this.Name = "frmSalesInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "CRM Übersicht";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSalesInfo_Closing);
            this.Load += new System.EventHandler(this.frmSalesInfo_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSalesInfo_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSalesInfo_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartOffers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdOffers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewOffers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupHistory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAppointments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewAppointments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAppointments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupPayments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPayments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPayments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).EndInit();
            this.ButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelPayments)).EndInit();
            this.PanelPayments.ResumeLayout(false);
            this.PanelPayments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelOrdersValues)).EndInit();
            this.PanelOrdersValues.ResumeLayout(false);
            this.PanelOrdersValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelOffersValues)).EndInit();
            this.PanelOffersValues.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelActivities)).EndInit();
            this.PanelActivities.ResumeLayout(false);
            this.PanelActivities.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelAppointments)).EndInit();
            this.PanelAppointments.ResumeLayout(false);
            this.PanelAppointments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BaseLayoutControl)).EndInit();
            this.BaseLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Internal Events...

        #region Form

        /// <summary>
        /// Load order matters: the table objects must exist before LoadAllData queries through
        /// them, and LoadAllData must finish before SetupGrid, because GenerateItem reads column
        /// types from mdtPayments. If any step throws, the remaining steps are skipped and the
        /// exception is shown.
        /// </summary>
        private void frmSalesInfo_Load(object sender, System.EventArgs e)
        {
            try
            {
                mclsHistory = new Tables.Adress_History(mclsAppSettings.Connection);
                mclsAppointments = new Tables.Appointments(mclsAppSettings.Connection);
                // The docs object receives the distinct-sums ini flag, and FillTables passes the
                // same flag again when it asks for the extended sums query.
                mclsDocs = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                mclsVouchers = new Tables.Vouchers(mclsAppSettings.Connection);
                mclsAdress = new Tables.Adress(mclsAppSettings.Connection);

                this.RestoreAllSplitter();

                this.LoadAllData();

                this.SetupGrid();

                this.chartOrders.ContextMenuStrip = mclsAppSettings.ContextMenue("ChartStandard");
                this.chartOffers.ContextMenuStrip = mclsAppSettings.ContextMenue("ChartStandard");
                
                // All five grids get the same standard grid context menu built with identical
                // arguments, and both charts get the standard chart menu.
                this.grdOrders.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
                this.grdOffers.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
                this.grdAppointments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
                this.grdHistory.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
                this.grdPayments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);

                // The base layout control is handed the application path, the user id and an
                // image, which ties any stored layout customization to the current user.
                LayoutHelper.SetupLayoutControl(BaseLayoutControl, new LayoutHelper.LayoutHelperItem(AppSettings.AppPath, mclsAppSettings.UserId,
                    Images.GetImageFromList(mclsAppSettings.ImageList16, 56)));

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void frmSalesInfo_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Opens the help page for this form and marks the request handled so that the default
            // help processing does not run as well.
            AppRoutines.DisplayHelp(this, "crmuebersicht.htm");
            
            hlpevent.Handled = true;
        }

        private void frmSalesInfo_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }       

        #endregion        

        #region Radio Change
        /// <summary>
        /// The three radio handlers refill only their own grid from the already loaded form tables;
        /// a radio change sends no query to the database.
        /// </summary>
        private void radioGroupPayments_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.FillGridPayments();
        }

        private void radioGroupHistory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.FillGridHistory();
        }
        private void radioGroupAppointments_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.FillGridAppointments();
        }
        #endregion
       
        #region DoubleClick
        /// <summary>
        /// A double-click anywhere on the grid control edits the focused row; the Edit methods
        /// check only that the grid has rows, not where the click landed.
        /// </summary>
        private void grdHistory_DoubleClick(object sender, System.EventArgs e)
        {
            this.EditHistory();
        }
      
        private void grdAppointments_DoubleClick(object sender, System.EventArgs e)
        {
            this.EditAppointment();
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            PrintActivities(true);
        }

        private void btnPrint2_Click(object sender, System.EventArgs e)
        {
            PrintAppointments(true);
        }

        /// <summary>
        /// Offers and orders share EditDoc; the flag selects which grid and which default document
        /// type are used.
        /// </summary>
        private void grdOffers_DoubleClick(object sender, System.EventArgs e)
        {
            this.EditDoc(false);
        }

        private void grdOrders_DoubleClick(object sender, System.EventArgs e)
        {
            this.EditDoc(true);
        }

        private void grdPayments_DoubleClick(object sender, System.EventArgs e)
        {
            this.EditPayment();
        }
       

        #endregion

        /// <summary>
        /// Closes the form; Ctrl+S in the KeyDown handler reaches this through PerformClick.
        /// </summary>
        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the full reload, documents and charts included, unlike the partial
        /// FillTables(false) reloads done after edits.
        /// </summary>
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            this.LoadAllData();
        }

        /// <summary>
        /// Ctrl+S closes the form through the check button; Ctrl+F opens the filter search for
        /// whichever grid has focus. Any key not handled here is passed to the shared window
        /// handler.
        /// </summary>
        private void frmSalesInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((e.KeyCode == System.Windows.Forms.Keys.S) && (e.Control))
            {
                btnCheck.PerformClick();
                e.Handled = true;
            }

            if (e.Control && e.KeyCode == System.Windows.Forms.Keys.F)
            {
                // Each grid is tested on its own; since at most one control holds focus at a time,
                // at most one filter search opens.
                if (grdAppointments.Focused)
                {
                    SDGridHelper.FilterSearch(grdAppointments);
                    e.Handled = true;
                }
                if (grdHistory.Focused)
                {
                    SDGridHelper.FilterSearch(grdHistory);
                    e.Handled = true;
                }
                if (grdOffers.Focused)
                {
                    SDGridHelper.FilterSearch(grdOffers);
                    e.Handled = true;
                }
                if (grdOrders.Focused)
                {
                    SDGridHelper.FilterSearch(grdOrders);
                    e.Handled = true;
                }
                if (grdPayments.Focused)
                {
                    SDGridHelper.FilterSearch(grdPayments);
                    e.Handled = true;
                }
            }

            if (!e.Handled)
            {
                AppRoutines.WindowHandler(e, this.mclsAppSettings);
            }
        }

        /// <summary>
        /// Grid cells are never edited in place: the editor is cancelled at once, and a focused
        /// image cell is turned into a click on its repository item instead.
        /// </summary>
        private void GridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Cancelling first means the editor stays closed even if the dispatch below
                // throws.
                e.Cancel = true;
                AdvBandedGridView gridView = (AdvBandedGridView)sender;

                // Only data rows have non-negative handles; group rows and other special rows are
                // skipped.
                if (gridView.FocusedRowHandle >= 0)
                {
                    if (gridView.FocusedColumn.FieldName == "ShowAdress" || gridView.FocusedColumn.FieldName == "ShowCRMAdress" ||
                        gridView.FocusedColumn.FieldName == "ShowPayment")
                    {
                        RepositoryItemCheckEdit rCheckEdit = (RepositoryItemCheckEdit)(gridView.FocusedColumn.ColumnEdit);
                        // The repository item is passed as the sender so that checkEdit_Click can
                        // find the owning grid from the name GenerateItem stored in the item's
                        // Tag.
                        this.checkEdit_Click(gridView.FocusedColumn.ColumnEdit, new System.EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Supplies hover texts for the three image columns; any other cell, or a control that is
        /// not a GridControl, gets no tooltip from this handler.
        /// </summary>
        private void toolTip1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            try
            {
                // The type name is compared rather than the type, so only controls whose runtime
                // class is named exactly GridControl qualify; a tooltip already set by someone
                // else is left alone.
                if (e.Info == null && e.SelectedControl.GetType().Name == "GridControl")
                {
                    // The mouse position is hit-tested against the grid's focused view, which is
                    // cast to an advanced banded view.
                    GridHitInfo ghi = ((BandedGridView)((GridControl)e.SelectedControl).FocusedView as AdvBandedGridView).CalcHitInfo(e.ControlMousePosition);
                    if (ghi.Column != null)
                    {
                        if (ghi.InRowCell && ghi.Column.FieldName == "ShowAdress")
                        {
                            string strText = "Adresse anzeigen";
                            e.Info = new DevExpress.Utils.ToolTipControlInfo(ghi.Column, strText, "Funktion", DevExpress.Utils.ToolTipIconType.Hand);
                        }

                        else if (ghi.InRowCell && ghi.Column.FieldName == "ShowCRMAdress")
                        {
                            string strText = "CRM Info der Adresse anzeigen";
                            e.Info = new DevExpress.Utils.ToolTipControlInfo(ghi.Column, strText, "Funktion", DevExpress.Utils.ToolTipIconType.Hand);
                        }

                        else if (ghi.InRowCell && ghi.Column.FieldName == "ShowPayment")
                        {
                            string strText = "Zahlung buchen";
                            e.Info = new DevExpress.Utils.ToolTipControlInfo(ghi.Column, strText, "Funktion", DevExpress.Utils.ToolTipIconType.Hand);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Handles clicks on the image columns, whether they come from an in-place CheckEdit or,
        /// through GridView_ShowingEditor, from the RepositoryItemCheckEdit itself. It finds the
        /// grid, reads the focused row's address, and dispatches on the repository item name that
        /// GenerateItem set to "rep_" plus the field name.
        /// </summary>
        private void checkEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strIdAdress = "";
                CheckEdit chbx = null;
                RepositoryItemCheckEdit rchbx = null;
                GridControl grdMain = null;

                // The two sender kinds are told apart by their runtime type name.
                switch (sender.GetType().Name)
                {
                    case "CheckEdit":
                        chbx = (CheckEdit)sender;
                        break;

                    case "RepositoryItemCheckEdit":
                        rchbx = (RepositoryItemCheckEdit)sender;
                        break;
                }

                if (rchbx == null)
                {
                    // An in-place editor is hosted directly by the grid control, so its Parent is
                    // the grid.
                    grdMain = (GridControl)(chbx.Parent);
                }
                else
                {
                    // GenerateItem stored the grid's control name in the repository item's Tag,
                    // for example "grdPayments".
                    string strGridControl = DataHandler.CString(rchbx.Tag);
                    // The search is recursive because the grids sit inside panels within the
                    // layout control, not directly in the form's Controls.
                    Control[] control = this.Controls.Find(strGridControl, true);
                    if (control.Length > 0)
                    {
                        grdMain = (GridControl)control[0];
                    }
                }

                AdvBandedGridView gridView = (AdvBandedGridView)grdMain.MainView;
                strIdAdress = DataHandler.CString(gridView.GetFocusedRowCellValue("IdAdress"));

                // A row without an address does nothing at all; this includes the payment action,
                // which is reached only after the address check.
                if (!string.IsNullOrEmpty(strIdAdress))
                {
                    // The address record is read before the dispatch so that both address dialogs
                    // receive a filled object.
                    mclsAdress.Read(strIdAdress, ExHandler.enuExHandling.ShowMessage);

                    if (rchbx == null)
                    {
                        // For an in-place editor the repository item is expected in its Tag; the
                        // name switch below needs it.
                        if (chbx.Tag != null && chbx.Tag is RepositoryItemCheckEdit)
                        {
                            rchbx = (RepositoryItemCheckEdit)chbx.Tag;
                        }
                    }

                    // These cases match "rep_" plus the field names that SetupGrid passes to
                    // GenerateItem.
                    switch (rchbx.Name)
                    {
                        case "rep_ShowCRMAdress":
                            using (frmAdressSalesInfo f = new frmAdressSalesInfo(this.mclsAppSettings, mclsAdress)) { f.ShowDialog(); }
                            break;

                        case "rep_ShowAdress":
                            using (frmAdress f = new frmAdress(this.mclsAppSettings))
                            {
                                // The address form is told which address to open through its
                                // public default-id field before it is shown.
                                f.mbDefaultIdAdress = mclsAdress.ID.ToString();
                                f.ShowDialog();
                            }
                            break;

                        case "rep_ShowPayment":

                            // Vouchers are keyed by IdAuto, which the payments query carries over
                            // from V.*.
                            string strIdAuto = DataHandler.CString(gridView.GetFocusedRowCellValue("IdAuto"));
                            mclsVouchers.Read(strIdAuto, ExHandler.enuExHandling.ShowMessage);

                            // Edit is called before the date preset, so the current time goes into
                            // the editable record and the payment dialog opens with a date filled
                            // in.
                            mclsVouchers.Edit();
                            if (mclsVouchers.DateOfPayment.ToString() == "")
                            {
                                mclsVouchers.DateOfPayment = DateTime.Now;
                            }

                            bool bChange = false;
                            using (frmVouchersPayment f = new frmVouchersPayment(mclsAppSettings, mclsVouchers))
                            {
                                f.ShowDialog();
                                bChange = f.mbRecordUpdated;
                            }

                            // Only a reported change triggers the reload, and FillTables(false)
                            // skips the slow document query.
                            if (bChange == true)
                            {
                                this.FillTables(false);
                                this.FillGridPayments();
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion        

        #region eigene Methoden...        

        /// <summary>
        /// Gives the form its custom border painter, using the global default WinForms font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Form settings are written back before the components are disposed, while the controls
        /// still hold their final sizes and positions.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.mclsAppSettings.SetIniFormValues(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
 
        private void RestoreAllSplitter()
        {
        }

        /// <summary>
        /// Rebuilds the appointments grid from mdtAppointments: radio value 1 keeps only later
        /// appointments and 0 keeps all, always sorted newest first. The count label shows the
        /// filtered number of rows.
        /// </summary>
        private void FillGridAppointments()
        {
            try
            {
                bool bAllAppointments = true;
                if(DataHandler.CInt(radioGroupAppointments.EditValue) == 1)
                {
                    bAllAppointments = false;
                }

                DataTable dtMain = new DataTable();
                string strFilter = "";
                if(!bAllAppointments)
                {
                    // The comparison uses today's date in its short date text form, with no time
                    // part.
                    strFilter = "Begins > '" + DateTime.Now.ToShortDateString() + "'";
                }

                dtMain = SDTableHelper.Select(mdtAppointments, strFilter, "Begins DESC");

                // The grid is hidden and updates are suspended while the DataSource is swapped, so
                // it redraws once with the new rows.
                grdAppointments.BeginUpdate();
                grdAppointments.Visible = false;
                grdAppointments.DataSource = dtMain;
                grdAppointments.Visible = true;
                grdAppointments.EndUpdate();

                lblAppointmentCount.Text = "Anzahl: " + dtMain.Rows.Count.ToString();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Same pattern as the appointments grid: radio value 1 keeps unfinished activities, 0
        /// keeps all, sorted by report date newest first.
        /// </summary>
        private void FillGridHistory()
        {
            try
            {
                bool bAllHistory = true;
                if (DataHandler.CInt(radioGroupHistory.EditValue) == 1)
                {
                    bAllHistory = false;
                }

                DataTable dtMain = new DataTable();
                string strFilter = "";
                if (!bAllHistory)
                {
                    strFilter = "IsCompletelyProcessed=0";
                }

                dtMain = SDTableHelper.Select(mdtHistory, strFilter, "DateOfReport DESC");

                grdHistory.BeginUpdate();
                grdHistory.Visible = false;
                grdHistory.DataSource = dtMain;
                grdHistory.Visible = true;
                grdHistory.EndUpdate();

                lblHistoryCount.Text = "Anzahl: " + dtMain.Rows.Count.ToString();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the payments grid from mdtPayments. Radio value 1 ("überfällige") keeps
        /// vouchers due today or earlier and 0 keeps every unpaid voucher, oldest due date first.
        /// </summary>
        private void FillGridPayments()
        {
            try
            {
                bool bAllPayments = true;
                if (DataHandler.CInt(radioGroupPayments.EditValue) == 1)
                {
                    bAllPayments = false;
                }

                string strFilter = "";
                if (!bAllPayments)
                {
                    // "<=" with today's date includes vouchers due today, so a voucher due today
                    // already counts as overdue.
                    strFilter = "DateForPayment<='" + System.DateTime.Today.ToShortDateString() + "'";
                }

                DataTable dt = SDTableHelper.Select(mdtPayments, strFilter, "DateForPayment ASC");

                grdPayments.BeginUpdate();
                grdPayments.Visible = false;
                grdPayments.DataSource = dt;
                grdPayments.Visible = true;
                grdPayments.EndUpdate();
        
                // The sum covers only the filtered rows. Example: net amounts 100 and 50.5 give
                // "Summe: " plus FormatPrice(150.5, 2) plus the first currency symbol.
                lblPayments.Text = "Summe: " + DataHandler.FormatPrice(DataHandler.CDouble(dt.Compute("SUM(NetAmount)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Shows the order-type documents (15, 20, 21) by delivery date, earliest first. The total
        /// uses the SumNet column that FillTables computed per document.
        /// </summary>
        private void FillGridOrders()
        {
            try
            {
                string strDocType = "(15,20,21)";

                DataTable dt = SDTableHelper.Select(mdtDocs, "IdDocType IN " + strDocType, "DeliveryDate ASC");

                grdOrders.BeginUpdate();
                grdOrders.Visible = false;                
                grdOrders.DataSource = dt;
                grdOrders.Visible = true;
                grdOrders.EndUpdate();

                lblOrdersSum.Text = "Summe: " + DataHandler.FormatPrice(DataHandler.CDouble(dt.Compute("SUM(SumNet)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Shows the offers, type 10, newest document date first, and totals both the net value and
        /// the expected value.
        /// </summary>
        private void FillGridOffers()
        {
            try
            {
                string strDocType = "(10)";

                DataTable dt = SDTableHelper.Select(mdtDocs, "IdDocType IN " + strDocType, "DocDate DESC");

                grdOffers.BeginUpdate();
                grdOffers.Visible = false;
                grdOffers.DataSource = dt;
                grdOffers.Visible = true;
                grdOffers.EndUpdate();

                lblOffersSum.Text = "Summe: " + DataHandler.FormatPrice(DataHandler.CDouble(dt.Compute("SUM(SumNet)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                // ExpectedValue was computed per row in FillTables as net times probability; for
                // example offers of 1000 at 40 and 500 at 10 give 400 + 50 = 450.
                lblPossibilityOffers.Text = "Erwartungswert: " + DataHandler.FormatPrice(DataHandler.CDouble(dt.Compute("SUM(ExpectedValue)", "")), 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Prints the activity rows the grid currently shows, after its own filters, rather than
        /// all of mdtHistory.
        /// </summary>
        private bool PrintActivities(bool bPreview)
        {
            return AppRoutines.PrintActivities(this.mclsAppSettings, SDGridHelper.FilterDataSource(grdHistory), true);            
        }

        /// <summary>
        /// Prints the appointments left after the grid's filters; the preview flag is passed on.
        /// </summary>
        private bool PrintAppointments(bool bPreview)
        {
            return AppRoutines.PrintAppointments(this.mclsAppSettings, SDGridHelper.FilterDataSource(grdAppointments), bPreview);
        }

        /// <summary>
        /// Stores the passed SplitContainerPosition to registry
        /// </summary>
        /// <param name="splittername">Key name for registry</param>
        /// <param name="ctlX">SplitContainerControl cotrol</param>
        private void StoreSplitter(string splittername, SplitContainerControl ctlX)
        {
            try
            {
                // The position is stored as text under the given key, and any exception is
                // discarded, so a failed write never reaches the user.
                DataHandlerWin32.Registry.StoreValueInRegistry(AppSettings.RegistryPath, splittername, ctlX.SplitterPosition.ToString());
            }
            catch { }
        }

        #region Edit

        /// <summary>
        /// Opens the focused appointment in the appointment form and, when the form reports a
        /// change, reloads the tables without documents and refills the appointments grid.
        /// </summary>
        private void EditAppointment()
        {
            try
            {
                bool bChanges = false;
                // An empty grid does nothing; the DataSource is expected to be a DataTable, as the
                // Fill methods set it.
                if (((DataTable)grdAppointments.DataSource).Rows.Count > 0)
                {
                    string strID = GridViewAppointments.GetFocusedRowCellValue("ID").ToString();
                    frmAppointment f = new frmAppointment(this.mclsAppSettings, mclsAppSettings.UserId);
                    // If the record cannot be read, the form is closed and the method returns
                    // before any dialog or refresh.
                    if (!f.RecordReadAndDisplay(strID, ExHandler.enuExHandling.ShowMessageAndLog))
                    {
                        f.Close();
                        return;
                    }

                    // RecordEdit puts the form into edit mode before it is shown modally.
                    f.RecordEdit();               
                    f.ShowDialog();
                    bChanges = f.mbRecordUpdated;
                    // The form is not in a using block, so it is disposed explicitly after its
                    // flag has been read.
                    f.Dispose();

                    if (bChanges == true)
                    {
                        this.FillTables(false);
                        this.FillGridAppointments();
                    }
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.HandleInternalException(ex);
            }
        }

        /// <summary>
        /// Reads the focused voucher by IdAuto into the shared voucher object, opens its data
        /// dialog, and refreshes the payments grid only if the dialog reports a change.
        /// </summary>
        private void EditPayment()
        {
            try
            {
                if (((DataTable)grdPayments.DataSource).Rows.Count > 0)
                {
                    string strID = GridViewPayments.GetFocusedRowCellValue("IdAuto").ToString();
                    mclsVouchers.Read(strID, ExHandler.enuExHandling.ShowMessage);
              
                    frmVouchersDatas f = new frmVouchersDatas(this.mclsAppSettings, mclsVouchers);
                    f.ShowDialog();
                    bool bChanges = f.mbRecordUpdated;
                    f.Dispose();

                    if (bChanges == true)
                    {
                        this.FillTables(false);
                        this.FillGridPayments();
                    }
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.HandleInternalException(ex);
            }
        }

        /// <summary>
        /// Reads and edits the focused activity through the shared history object, then shows the
        /// activity dialog on that same object.
        /// </summary>
        private void EditHistory()
        {
            try
            {
                bool bChanges = false;
                if (((DataTable)grdHistory.DataSource).Rows.Count > 0)
                {
                    string strID = GridViewHistory.GetFocusedRowCellValue("ID").ToString();

                    mclsHistory.Read(strID, ExHandler.enuExHandling.ShowMessage);
                    // Edit is called before the dialog opens, so the dialog works on a record
                    // already in edit mode.
                    mclsHistory.Edit();

                    frmAdressHistory f = new frmAdressHistory(this.mclsAppSettings, mclsHistory);

                    f.ShowDialog();

                    bChanges = f.mbRecordUpdated;
                    f.Dispose();

                    // The activities are read again, so the grid shows the edited state.
                    if (bChanges == true)
                    {
                        this.FillTables(false);
                        this.FillGridHistory();
                    }
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.HandleInternalException(ex);
            }
        }

        /// <summary>
        /// Opens the focused offer or order in the document form. For orders the form gets the
        /// row's own document type, so a type 20 or 21 row opens with that type rather than the
        /// default 15.
        /// </summary>
        private void EditDoc(bool bOrdersTable)
        {
            try
            {
                frmDocsMerchandise f;
                int iRows = 0;
                int iDocTemplates = 0;
                string strIdDoc = "";
                string strIdCompany = "";

                if (bOrdersTable)
                {
                    iRows = ((DataTable)grdOrders.DataSource).Rows.Count;
                    // 15 is only a starting value; for orders it is replaced below by the row's
                    // IdDocType once a row exists.
                    iDocTemplates = 15;

                }
                else
                {
                    iRows = ((DataTable)grdOffers.DataSource).Rows.Count;
                    iDocTemplates = 10;
                }

                if (iRows > 0)
                {
                    if (bOrdersTable)
                    {
                        strIdDoc = GridViewOrders.GetFocusedRowCellValue("IdDoc").ToString();
                        strIdCompany = GridViewOrders.GetFocusedRowCellValue("IdCompany").ToString();
                        iDocTemplates = DataHandler.CInt(GridViewOrders.GetFocusedRowCellValue("IdDocType"));
                    }
                    else
                    {
                        strIdDoc = GridViewOffers.GetFocusedRowCellValue("IdDoc").ToString();
                        strIdCompany = GridViewOffers.GetFocusedRowCellValue("IdCompany").ToString();
                    }

                    // The document number and company are passed as defaults, so the form opens on
                    // that document.
                    f = new frmDocsMerchandise(this.mclsAppSettings, iDocTemplates);
                    f.DefaultIdDoc = strIdDoc;
                    f.DefaultIdCompany = DataHandler.CInt(strIdCompany);

                    // With the ShowDocsAsDialog ini setting the form is modal and disposed right
                    // after it closes; otherwise it opens modeless and this form keeps no
                    // reference to it. This form does not refresh after either path.
                    if (mclsAppSettings.IniValues.ShowDocsAsDialog)
                    {
                        f.ShowDialog();
                        f.Dispose();
                    }
                    else
                    {
                        f.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.HandleInternalException(ex);
            }
        }

        #endregion        

        #region Loader
        /// <summary>
        /// Full reload: FillTables(true) loads every table, documents included, then six progress
        /// steps fill the five grids and set up the charts in that order.
        /// </summary>
        private void LoadAllData()
        {
            ProgressForm frm = null;
            try
            {
                // FillTables shows and closes its own wait form, so it runs before this method's
                // progress form is created.
                this.FillTables(true);

                // The counter is the step total used in the "Schritt n von 6" captions.
                int counter = 6;
                frm = new ProgressForm("verarbeite Daten ...", "", counter, 9);
                frm.Show();
                
                frm.StepAndStatus("Schritt 1 von " + counter.ToString() + " (Aufträge)");
                this.FillGridOrders();
                frm.StepAndStatus("Schritt 2 von " + counter.ToString() + " (Angebote)");
                this.FillGridOffers();
                frm.StepAndStatus("Schritt 3 von " + counter.ToString() + " (Termine)");
                this.FillGridAppointments();
                frm.StepAndStatus("Schritt 4 von " + counter.ToString() + " (Aktivitäten)");
                this.FillGridHistory();
                frm.StepAndStatus("Schritt 5 von " + counter.ToString() + " (Zahlungen)");
                this.FillGridPayments();
                frm.StepAndStatus("Schritt 6 von " + counter.ToString() + " (Charts)");
                // The charts come last because they bind to mdtDocs and to the document type
                // texts.
                this.SetupChart();

                if (frm != null)
                {
                    frm.CloseAndDispose();
                }
            }
            catch (Exception ex)
         { 
                // The progress form is closed on failure too, so it is not left open when the
                // exception is reported.
                if (frm != null)
                {
                    frm.CloseAndDispose();
                }

                this.mclsAppSettings.HandleInternalException(ex);
            }
        }

        /// <summary>
        /// Parameterless overload that always includes the documents.
        /// </summary>
        private void FillTables()
        {
            this.FillTables(true);
        }

        /// <summary>
        /// Loads appointments, activities and unpaid vouchers into the form tables, and the open
        /// documents with their sums when bUseDocs is true. A wait form shows progress; on any
        /// exception the tables loaded so far are kept and the error is shown.
        /// </summary>
        private void FillTables(bool bUseDocs)
        {
            ProgressForm frm = null;
            try
            {
                WaitForm.ShowWaitForm(mclsAppSettings.OpticalStyle, "Ermittle Daten", "Lade Termine, bitte warten ...", this.Handle);

                string strSQL = "";

                string userID = DataHandler.Zero2Space(mclsAppSettings.UserId);
                // The permitted employees are turned into a SQL IN list taken from their
                // IdEmployee column.
                string employeesCsv = SDTableHelper.SqlInString(mclsAppSettings.Employees.Permissions.Query("", "MYAPPOINTMENTS", mclsAppSettings.UserId, ExHandler.enuExHandling.ShowMessage), "IdEmployee");

                if (!string.IsNullOrEmpty(employeesCsv))
                {
                    // The list's last character is dropped and the current user is appended as a
                    // quoted value, with any apostrophes doubled, before the list is closed again.
                    // For example, if the helper returned ('3','7') and the user id is 12, the
                    // result is ('3','7','12').
                    employeesCsv = employeesCsv.Substring(0, employeesCsv.Length - 1) + ",'" + (userID ?? "").Replace("'", "''") + "')";
                }
                else
                {
                    // With no permitted employees only the user id itself is passed on.
                    employeesCsv = userID;
                }

                mdtAppointments = mclsAppointments.GetDataTable(employeesCsv, "", "", mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments, "", "");
                // On MySQL connections each loaded table is run through the same transform helper
                // before use.
                if (mclsAppSettings.ConnectionType == DBConnection.DBConnectionType.MySql)
                {
                    mdtAppointments = SDTableHelper.Transform_MySqlTable(mdtAppointments);
                }

                WaitForm.SetStatus("Lade Aktivitäten, bitte warten ...");
                mdtHistory = mclsHistory.GetDataTable("", "", false, false, "ORDER BY DateOfReport DESC");
                if (mclsAppSettings.ConnectionType == DBConnection.DBConnectionType.MySql)
                {
                    mdtHistory = SDTableHelper.Transform_MySqlTable(mdtHistory);
                }
     
                WaitForm.SetStatus("Lade Zahlungen, bitte warten ...");
                // Unpaid vouchers joined with address and document type text. The constant 1
                // columns ShowAdress, ShowCRMAdress and ShowPayment give the image check-edit
                // cells a value in every row. VATDisplay turns a VAT rate such as 19 into 0.19 for
                // the "p" column format. VoucherJM is year*100+month, so month 3 of year Y becomes
                // Y*100+3 and the values sort in date order.
                strSQL = "SELECT V.*, V.VAT1 / 100.00 AS VATDisplay, A.CompanyName1, A.CompanyName2, A.Zip, A.City, A.Street, A.IdCountry, (SELECT Country FROM tblCountries AS C WHERE C.Nr = A.IdCountry) AS Country,T.DocTextAccountancy, V.GrossAmount - V.NetAmount AS VatAmount, 1 AS ShowAdress, 1 AS ShowCRMAdress, 1 AS ShowPayment,YEAR(V.DateOfVoucher) AS VoucherYear, MONTH(V.DateOfVoucher) AS VoucherMonth, YEAR(V.DateOfVoucher) * 100 + MONTH(V.DateOfVoucher) AS VoucherJM,";

                // The subqueries compare the voucher's IdDoc with tblDocs.IdDoc as a number, and
                // each database dialect needs its own conversion: CLng for Access, CONVERT(int, …)
                // for SQL Server and SQL CE, and CAST(… as unsigned) for the rest.
                switch (mclsAppSettings.mDatabaseType)
                {
                    case DataHandler.SupportedDatabases.Access:
                        strSQL += "(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT1=tblAccounts.ID) AS AccountVAT1,(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT2=tblAccounts.ID) AS AccountVAT2,(Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CLng(V.IdDoc)) AS IdRepresentative,(Select Ordertext FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CLng(V.IdDoc)) AS Ordertext,(Select Subject FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CLng(V.IdDoc)) AS Subject,(SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='REPRES' AND tblConstants.Nr = (Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CLng(V.IdDoc))) AS Representative FROM ((tblVouchers AS V LEFT JOIN tblAdress AS A ON V.IdAdress = A.ID) LEFT JOIN tblDocs_Types AS T ON V.IdDocType = T.ID) ";
                        break;
                    case DataHandler.SupportedDatabases.MSSql:
                    case DataHandler.SupportedDatabases.SqlCE:
                        strSQL += "(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT1=tblAccounts.ID) AS AccountVAT1,(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT2=tblAccounts.ID) AS AccountVAT2,(Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CONVERT(int, V.IdDoc)) AS  IdRepresentative,(Select Ordertext FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CONVERT(int, V.IdDoc)) AS  Ordertext,(Select Subject FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CONVERT(int, V.IdDoc)) AS  Subject,(SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='REPRES' AND tblConstants.Nr = (Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CONVERT(int, V.IdDoc))) AS Representative FROM ((tblVouchers AS V LEFT JOIN tblAdress AS A ON V.IdAdress = A.ID) LEFT JOIN tblDocs_Types AS T ON V.IdDocType = T.ID) ";
                        break;
                    default:
                        strSQL += "(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT1=tblAccounts.ID) AS AccountVAT1,(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT2=tblAccounts.ID) AS AccountVAT2,(Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CAST(V.IdDoc as unsigned)) AS IdRepresentative,(Select Ordertext FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CAST(V.IdDoc as unsigned)) AS Ordertext,(Select Subject FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CAST(V.IdDoc as unsigned)) AS Subject,(SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='REPRES' AND tblConstants.Nr = (Select IdRepresentative FROM tblDocs Where IdCompany = V.IdCompany AND IdDocType = V.IdDocType AND IdDoc = CAST(V.IdDoc as unsigned))) AS Representative FROM ((tblVouchers AS V LEFT JOIN tblAdress AS A ON V.IdAdress = A.ID) LEFT JOIN tblDocs_Types AS T ON V.IdDocType = T.ID) ";
                        break;
                }
                strSQL += " WHERE DateOfPayment IS NULL";

                // Only vouchers with a numeric IdDoc are kept, so the conversions in the
                // subqueries only see digit strings; the default branch uses a regular expression
                // that matches digits only.
                switch (mclsAppSettings.mDatabaseType)
                {
                    case DataHandler.SupportedDatabases.Access:
                        strSQL += " AND IsNumeric(V.IdDoc) = True ";
                        break;
                    case DataHandler.SupportedDatabases.MSSql:
                    case DataHandler.SupportedDatabases.SqlCE:
                        strSQL += " AND IsNumeric(V.IdDoc) = 1 ";
                        break;

                    default:
                        strSQL += " AND V.IdDoc REGEXP('(^[0-9]+$)')";
                        break;
                }

                IDataAdapter da = DBConnection.GetAdapter(mclsAppSettings.Connection, strSQL);
                DataSet ds = new DataSet("tblTemp");
                da.Fill(ds);
                // For Oracle and PostgreSQL the fill is repeated once if the first call produced
                // no table, before Tables[0] is read.
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Oracle || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.PostgreSql)
                {
                    if (ds.Tables.Count == 0)
                    {
                        da.Fill(ds);
                    }
                }
                mdtPayments = ds.Tables[0];
                if (mclsAppSettings.ConnectionType == DBConnection.DBConnectionType.MySql)
                {
                    mdtPayments = SDTableHelper.Transform_MySqlTable(mdtPayments);
                }
                            

                // Documents are the slowest part and are skipped by the partial reloads that
                // follow edits.
                if (bUseDocs)
                {
                    string strDocTemplates = "(10,15,20,21)";

                    WaitForm.SetStatus("Lade Dokumente, bitte warten ...");
                    // Open documents joined with their recipients and addresses; Probability / 100
                    // is kept as ProbabilityPercent for the "p" format column, and LastUser is the
                    // clerk's shortcut.
                    strSQL = "SELECT D.IdCompany,D.DocDate,D.IdDoc,D.IdDocType, D.Ordertext,D.CompletelyProcessed,D.PrintoutOk, R.CompanyName1, R.CompanyName2,D.Subject,D.DeliveryYear,D.DeliveryWeek,D.DeliveryDate,R.IdAdress, (SELECT DocText FROM tblDocs_Types WHERE ID=D.IdDocType) AS DocText,D.DeliveryAdress1, D.DeliveryAdress2, D.DeliveryStreet, D.DeliveryZIP, D.DeliveryCity, R.Email,R.LastDateOfShipment,R.EmailFrom, D.SentAsMail, D.Probability, D.Probability / 100 AS ProbabilityPercent,";
                    strSQL += "(SELECT Shortcut FROM tblEmployees WHERE ID = D.IdClerk) AS LastUser, 1 AS ShowAdress, 1 AS ShowCRMAdress,";
                    strSQL += "MONTH(D.DeliveryDate) AS VoucherMonth, YEAR(D.DeliveryDate) * 100 + MONTH(D.DeliveryDate) AS DeliveryJM";
                    strSQL += " FROM (tblDocs D INNER JOIN (tblAdress A INNER JOIN tblDocs_Recipients R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany))";
                    // Only documents not completely processed and dated within the last five years
                    // from now are loaded, with the boolean and date literals formatted for the
                    // current database type.
                    strSQL += " WHERE D.IdDocType IN " + strDocTemplates + " AND D.CompletelyProcessed=" + DataHandler.CSqlBool(false, mclsAppSettings.DatabaseType) + " AND D.DocDate >= " + DataHandler.CSqlDate(System.DateTime.Now.AddYears(-5), mclsAppSettings.mDatabaseType);

                    strSQL += " ORDER BY D.DeliveryDate DESC";

                    da = DBConnection.GetAdapter(mclsAppSettings.Connection, strSQL);
                    ds = new DataSet("tblTemp");
                    da.Fill(ds);
                    if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Oracle || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.PostgreSql)
                    {
                        if (ds.Tables.Count == 0)
                        {
                            da.Fill(ds);
                        }
                    }

                    mdtDocs = ds.Tables[0];
                    if (mclsAppSettings.ConnectionType == DBConnection.DBConnectionType.MySql)
                    {
                        mdtDocs = SDTableHelper.Transform_MySqlTable(mdtDocs);
                    }

                    // These three columns are added empty and filled by the loop below from the
                    // separate sums query.
                    mdtDocs.Columns.Add(new DataColumn("Sum", Type.GetType("System.Decimal")));
                    mdtDocs.Columns.Add(new DataColumn("SumNet", Type.GetType("System.Decimal")));
                    mdtDocs.Columns.Add(new DataColumn("ExpectedValue", Type.GetType("System.Decimal")));

                    double dSum = 0;
                    double dSumNet = 0;
                    DataRow drow;
                    int iCount = mdtDocs.Rows.Count;
                    DataTable dtSums = null;

                    if (iCount > 0)
                    {
                        // The sums query is limited to the loaded document numbers; because that
                        // list holds IdDoc values only, it can return rows of other companies,
                        // which the per-row select below filters out.
                        string strList = SDTableHelper.SqlInString(mdtDocs, "IdDoc");

                        DataSet dsSums = new DataSet("tblSums");
                        da = DBConnection.GetAdapter(mclsAppSettings.Connection, mclsDocs.GetDocsExtendedQuery("D.IdDocType IN " + strDocTemplates + " AND D.IdDoc " + strList, "", false, mclsAppSettings.IniValues.Docs_CalculateDistinctSums));
                        // The sums query gets a longer adapter timeout of 90 than the other
                        // queries in this method.
                        DBConnection.SetAdapterTimeout(da, 90);
                        da.Fill(dsSums);
                        if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Oracle || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.PostgreSql)
                        {
                            if (dsSums.Tables.Count == 0)
                            {
                                da.Fill(dsSums);
                            }
                        }
                        // The result table is copied for the per-row lookups below; when no
                        // documents were loaded this stays null and the loop does not run.
                        dtSums = dsSums.Tables[0].Copy();
                    }
                    // The wait form is closed before the per-row loop, which shows a progress form
                    // instead when the document count exceeds ten.
                    WaitForm.CloseForm();

                    for (int i = 0; i < iCount; i++)
                    {
                        if (i == 0 && iCount > 10)
                        {
                            frm = new ProgressForm("lade Dokumente...", "", iCount, 9);
                            frm.Show();
                        }

                        drow = mdtDocs.Rows[i];
                        // A sums row matches only on all three keys: document number, document
                        // type and company.
                        DataRow[] drow2 = dtSums.Select("IdDoc=" + drow["IdDoc"].ToString() + " AND IdDocType=" + drow["IdDocType"].ToString() + " AND IdCompany=" + drow["IdCompany"].ToString());

                        if (drow2.Length > 0)
                        {
                            // SumPos_Final becomes the net sum; the local holding SumVat_Final is
                            // added to it to form the gross Sum.
                            dSum = DataHandler.CDouble(drow2[0]["SumPos_Final"]);
                            drow["SumNet"] = dSum;

                            dSumNet = DataHandler.CDouble(drow2[0]["SumVat_Final"]);
                            drow["Sum"] = dSumNet + dSum;
                            // Example: a net position sum of 1000 with Probability 40 gives an
                            // ExpectedValue of 1000 * 40 / 100 = 400.
                            drow["ExpectedValue"] = DataHandler.CDouble(((DataRow)drow2[0])["SumPos_Final"]) * DataHandler.CDouble(drow["Probability"]) / 100;
                        }
                        else
                        {
                            // A document with no sums row gets zero in all three columns, so the
                            // totals and charts never meet an empty value for it.
                            drow["SumNet"] = 0;
                            drow["Sum"] = 0;
                            drow["ExpectedValue"] = 0;
                        }

                        if (frm != null)
                        {
                            frm.StepAndStatus("Dokument " + (i + 1).ToString() + " von " + iCount.ToString());
                        }
                    }

                    if (frm != null)
                    {
                        frm.CloseAndDispose();
                    }
                }
            }
            catch (Exception ex)
            {
                if (frm != null)
                {
                    frm.CloseAndDispose();
                }

                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
            // Runs after the try block as well, so the wait form is closed even when loading
            // failed.
            WaitForm.CloseForm();
        }        

        /// <summary>
        /// Binds each order series to the documents of the type in its Tag, plotted by delivery
        /// date against SumNet. The offer chart stacks two series from one helper table with
        /// month-wise date axes on both charts.
        /// </summary>
        private void SetupChart()
        {
            try
            {
                //Orders
                for (int i = 0; i < chartOrders.Series.Count; i++)
                {
                    // The Tag set in InitializeComponent selects the document type, for example
                    // "20" selects the rows with IdDocType=20.
                    chartOrders.Series[i].DataSource = SDTableHelper.Select(mdtDocs, "IdDocType=" + DataHandler.CInt(chartOrders.Series[i].Tag).ToString());
                    chartOrders.Series[i].ArgumentScaleType = ScaleType.DateTime;
                    chartOrders.Series[i].ArgumentDataMember = "DeliveryDate";
                    chartOrders.Series[i].ValueScaleType = ScaleType.Numerical;
                    chartOrders.Series[i].ValueDataMembers.AddRange(new string[] { "SumNet" });
                    // The series legend text is the document type text that the docs object
                    // returns for the tag's type.
                    chartOrders.Series[i].LegendText = mclsDocs.DocText(DataHandler.CInt(chartOrders.Series[i].Tag));
                    chartOrders.Series[i].Label.ResolveOverlappingMinIndent = 5;
                    chartOrders.Series[i].Label.ResolveOverlappingMode = ResolveOverlappingMode.Default;
                }

                if (chartOrders.Diagram != null)
                {
                    // Both axes are grouped by month and labelled as two-digit month and year.
                    XYDiagram diagram1 = (XYDiagram)chartOrders.Diagram;
                    diagram1.AxisX.DateTimeGridAlignment = DevExpress.XtraCharts.DateTimeMeasurementUnit.Month;
                    diagram1.AxisX.DateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.Custom;
                    diagram1.AxisX.DateTimeOptions.FormatString = "MM-yy";
                }

                //Offers
                //Offers Helping DataTable
                DataTable dtOffers = SDTableHelper.Select(mdtDocs, "IdDocType=" + 10.ToString());
                // The helper table adds a computed column for the part of the net value that is
                // not expected.
                dtOffers.Columns.Add(new DataColumn("DifferenceValue", Type.GetType("System.Decimal")));
                // Stacking ExpectedValue with DifferenceValue rebuilds the full net value: net
                // 1000 with expected 400 gives bars of 400 and 600 that add up to 1000.
                dtOffers.Columns["DifferenceValue"].Expression = "SumNet - ExpectedValue";

                for (int i = 0; i < chartOffers.Series.Count; i++)
                {
                    // The series tagged 10 shows the difference and is labelled "Nettowert"; the
                    // other series, tagged 99 in the designer, shows the expected value.
                    if (DataHandler.CInt(chartOffers.Series[i].Tag) == 10)
                    {
                        chartOffers.Series[i].DataSource = dtOffers;
                        chartOffers.Series[i].ArgumentScaleType = ScaleType.DateTime;
                        chartOffers.Series[i].ArgumentDataMember = "DeliveryDate";
                        chartOffers.Series[i].ValueScaleType = ScaleType.Numerical;
                        chartOffers.Series[i].ValueDataMembers.AddRange(new string[] { "DifferenceValue" });
                        chartOffers.Series[i].LegendText = "Nettowert";
                        chartOffers.Series[i].Label.ResolveOverlappingMinIndent = 5;
                        chartOffers.Series[i].Label.ResolveOverlappingMode = ResolveOverlappingMode.Default;

                    }
                    else
                    {
                        chartOffers.Series[i].DataSource = dtOffers;
                        chartOffers.Series[i].ArgumentScaleType = ScaleType.DateTime;
                        chartOffers.Series[i].ArgumentDataMember = "DeliveryDate";
                        chartOffers.Series[i].ValueScaleType = ScaleType.Numerical;
                        chartOffers.Series[i].ValueDataMembers.AddRange(new string[] { "ExpectedValue" });
                        chartOffers.Series[i].LegendText = "Erwartungswert";
                        chartOffers.Series[i].Label.ResolveOverlappingMinIndent = 5;
                        chartOffers.Series[i].Label.ResolveOverlappingMode = ResolveOverlappingMode.Default;
                    }
                }

                if (chartOffers.Diagram != null)
                {
                    XYDiagram diagram1 = (XYDiagram)chartOffers.Diagram;
                    diagram1.AxisX.DateTimeGridAlignment = DevExpress.XtraCharts.DateTimeMeasurementUnit.Month;
                    diagram1.AxisX.DateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.Custom;
                    diagram1.AxisX.DateTimeOptions.FormatString = "MM-yy";
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Turns a repository check edit into an image button for one grid column. The checked and
        /// unchecked values are typed like the matching mdtPayments column, so the constant 1 from
        /// the SQL displays as checked in every row with the picture at imageIndex.
        /// </summary>
        private void GenerateItem(ref RepositoryItemCheckEdit checkEdit1, string gridName, string fieldName, int imageIndex)
        {
            // A check edit shows a value as checked only when it equals ValueChecked, so the type
            // must match what the database returned: for example an Int64 column needs (long)1,
            // because a plain int 1 would not match.
            if (mdtPayments.Columns[fieldName].DataType.ToString() == "System.Int32")
            {
                checkEdit1.ValueUnchecked = 0;
                checkEdit1.ValueChecked = 1;
            }
            else if (mdtPayments.Columns[fieldName].DataType.ToString() == "System.Int64")
            {
                checkEdit1.ValueUnchecked = (long)0;
                checkEdit1.ValueChecked = (long)1;
            }
            else if (mdtPayments.Columns[fieldName].DataType.ToString() == "System.UInt32")
            {
                checkEdit1.ValueUnchecked = (uint)0;
                checkEdit1.ValueChecked = (uint)1;
            }
            else if (mdtPayments.Columns[fieldName].DataType.ToString() == "System.UInt64")
            {
                checkEdit1.ValueUnchecked = (ulong)0;
                checkEdit1.ValueChecked = (ulong)1;
            }

            // The name "rep_" plus the field name is what checkEdit_Click switches on, and the Tag
            // holds the grid name that it looks up with Controls.Find.
            checkEdit1.Name = "rep_" + fieldName;
            checkEdit1.Tag = gridName;
            checkEdit1.PictureChecked = Images.GetImageFromList(mclsAppSettings.ImageList16, imageIndex);
            // The unchecked picture is the same image for every column; since the values are
            // always 1, the checked picture is the one shown.
            checkEdit1.PictureUnchecked = Images.GetImageFromList(mclsAppSettings.ImageList16, 93);
            checkEdit1.AllowGrayed = false;
            checkEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            // Clicks on the in-place editor go straight to checkEdit_Click; cells that open no
            // editor reach it through GridView_ShowingEditor instead.
            checkEdit1.Click += new EventHandler(this.checkEdit_Click);
        }

        /// <summary>
        /// Setup all Grid-Tables
        /// </summary>
        private void SetupGrid()
        {
            // Builds the columns of all five grids, adding each column to both the band and the
            // view, then attaches the bands and can reload a saved layout. It runs after the data
            // has loaded, because GenerateItem reads column types from mdtPayments.
            try
            {
                //clean of columns
                this.gridBandAppointments.Columns.Clear();
                // Columns are cleared from both band and view so that no designer or earlier
                // columns remain before the new ones are added.
                this.GridViewAppointments.Columns.Clear();
                this.gridBandHistory.Columns.Clear();
                this.GridViewHistory.Columns.Clear();
                this.gridBandOffers.Columns.Clear();
                this.GridViewOffers.Columns.Clear();
                this.gridBandOrders.Columns.Clear();
                this.GridViewOrders.Columns.Clear();
                this.gridBandPayments.Columns.Clear();
                this.GridViewPayments.Columns.Clear();

                // Only the three grids with image columns need the editor handler; the history and
                // appointments grids have none.
                GridViewOffers.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridView_ShowingEditor);
                this.GridViewOrders.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridView_ShowingEditor);
                this.GridViewPayments.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.GridView_ShowingEditor);

                BandedGridColumn col;

                #region Appointments

                col = AppRoutines.GetDefaultColumn("ID", "ID", false, 40);
                this.gridBandAppointments.Columns.Add(col);
                this.GridViewAppointments.Columns.Add(col);

                // Begins is shown twice, once formatted as a date and once as a time; the second
                // column differs in its display format only.
                col = AppRoutines.GetDefaultColumn("Begins", "Datum", "GridColumnDate", true, 80);
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                col.DisplayFormat.FormatString = "dd.MM.yyyy";
                this.gridBandAppointments.Columns.Add(col);
                this.GridViewAppointments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("Begins", "Beginn", true, 50);
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                col.DisplayFormat.FormatString = "HH:mm";
                this.gridBandAppointments.Columns.Add(col);
                this.GridViewAppointments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("Ends", "Ende", true, 50);
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                col.DisplayFormat.FormatString = "HH:mm";
                this.gridBandAppointments.Columns.Add(col);
                this.GridViewAppointments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 270);
                this.gridBandAppointments.Columns.Add(col);
                this.GridViewAppointments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("AppointmentTypeText", "Terminart", false, 50);
                this.gridBandAppointments.Columns.Add(col);
                this.GridViewAppointments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("AppointmentType", "ID Terminart", false, 50);
                this.gridBandAppointments.Columns.Add(col);
                this.GridViewAppointments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("EmployeeName", "Mitarbeiter", false, 50);
                this.gridBandAppointments.Columns.Add(col);
                this.GridViewAppointments.Columns.Add(col);

                #endregion

                #region Offers

                col = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 40);
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("IdDocType", "Dokumententyp", false, 40);
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("IdDoc", "Nummer", true, 50);
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DocDate", "Datum", true, 80);
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                col.DisplayFormat.FormatString = "dd.MM.yyyy";
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("IdAdress", "Adresse", true, 40);
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 80);
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, false, 80);
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 140);
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("Ordertext", "Bestelltext", true, 70);
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("SumNet", "Summe netto", true, 80);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("Sum", "Summe brutto", true, 80);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);

                // Probability appears twice, as a "p" percentage of ProbabilityPercent and as a
                // progress bar on the raw Probability value.
                col = AppRoutines.GetDefaultColumn("ProbabilityPercent", "Eintritt %", true, 60);
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "p";
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("Probability", "Eintritt %", true, 100);
                RepositoryItemProgressBar repositoryProgress = new RepositoryItemProgressBar();
                repositoryProgress.Name = "rep_Probability";
                col.ColumnEdit = repositoryProgress;
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);
                // The progress bar item is registered with the offers grid so that the grid owns
                // it along with its check edit items.
                this.grdOffers.RepositoryItems.Add(repositoryProgress);

                col = AppRoutines.GetDefaultColumn("ExpectedValue", "Erwartungswert", true, 80);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("ShowAdress", "", true, 22);
                col.OptionsColumn.AllowEdit = true;
                // Each image column gets its own repository item from its own grid, so the Tag and
                // Name set by GenerateItem point back to that grid.
                RepositoryItemCheckEdit alertProtocolImage = grdOffers.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                this.GenerateItem(ref alertProtocolImage, "grdOffers", col.FieldName, 17);
                col.ToolTip = "Adresse anzeigen";
                col.ColumnEdit = alertProtocolImage;
                // The column width is set to the image list's icon width plus two, which replaces
                // the width given to GetDefaultColumn.
                col.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("ShowCRMAdress", "", true, 22);
                col.OptionsColumn.AllowEdit = true;
                RepositoryItemCheckEdit alertProtocolImage2 = grdOffers.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                this.GenerateItem(ref alertProtocolImage2, "grdOffers", col.FieldName, 129);
                col.ToolTip = "Adresse CRM Infofenster anzeigen";
                col.ColumnEdit = alertProtocolImage2;
                col.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                this.gridBandOffers.Columns.Add(col);
                this.GridViewOffers.Columns.Add(col);
                #endregion

                #region Orders

                col = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 40);
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("IdDocType", "Dokumententyp", false, 40);
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DocText", "Dokumentart", true, 80);
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("IdDoc", "Nummer", true, 50);
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DocDate", "Datum", true, 80);
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                col.DisplayFormat.FormatString = "dd.MM.yyyy";
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DeliveryDate", "Lieferdatum", true, 80);
                col.DisplayFormat.FormatString = "dd.MM.yyyy";
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("IdAdress", "Adresse", true, 40);
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 80);
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, false, 80);
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DeliveryAdress1", "Lieferadresse 1", true, 80);
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DeliveryAdress2", "Lieferadresse 2", true, 80);
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);


                col = AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 260);
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("Ordertext", "Bestelltext", true, 70);
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("SumNet", "Summe netto", true, 80);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("Sum", "Summe brutto", true, 80);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("ShowAdress", "", true, 22);
                col.OptionsColumn.AllowEdit = true;
                RepositoryItemCheckEdit adressImage = grdOrders.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                this.GenerateItem(ref adressImage, "grdOrders", col.FieldName, 17);
                col.ToolTip = "Adresse anzeigen";
                col.ColumnEdit = adressImage;
                col.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("ShowCRMAdress", "", true, 22);
                col.OptionsColumn.AllowEdit = true;
                RepositoryItemCheckEdit alertProtocolImage3 = grdOrders.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                this.GenerateItem(ref alertProtocolImage3, "grdOrders", col.FieldName, 129);
                col.ToolTip = "Adresse CRM Infofenster anzeigen";
                col.ColumnEdit = alertProtocolImage3;
                col.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                this.gridBandOrders.Columns.Add(col);
                this.GridViewOrders.Columns.Add(col);
                #endregion

                #region History

                col = AppRoutines.GetDefaultColumn("ID", "ID", false, 40);
                this.gridBandHistory.Columns.Add(col);
                this.GridViewHistory.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DateOfReport", "Beginn", true, 80);
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                col.DisplayFormat.FormatString = "dd.MM.yyyy";
                this.gridBandHistory.Columns.Add(col);
                this.GridViewHistory.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DateOfReport", "Beginn Zeit", "GridColumnBeginTime", true, 50);
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                col.DisplayFormat.FormatString = "HH:mm";
                this.gridBandHistory.Columns.Add(col);
                this.GridViewHistory.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DateOfReportEnd", "Ende", true, 80);
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                col.DisplayFormat.FormatString = "dd.MM.yyyy";
                this.gridBandHistory.Columns.Add(col);
                this.GridViewHistory.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DateOfReportEnd", "Ende Zeit", "GridColumnEndsTime", true, 50);
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                col.DisplayFormat.FormatString = "HH:mm";
                this.gridBandHistory.Columns.Add(col);
                this.GridViewHistory.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("HistoryTypeText", "Aktivitätstyp", false, 50);
                this.gridBandHistory.Columns.Add(col);
                this.GridViewHistory.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("IdHistoryType", "ID Aktivitätstyp", false, 50);
                this.gridBandHistory.Columns.Add(col);
                this.GridViewHistory.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 210);
                this.gridBandHistory.Columns.Add(col);
                this.GridViewHistory.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("ReportPlain", "Bericht", false, 210);
                this.gridBandHistory.Columns.Add(col);
                this.GridViewHistory.Columns.Add(col);
                #endregion

                #region Payments

                col = AppRoutines.GetDefaultColumn("IdAuto", "IdAuto", false, 40);
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DateOfVoucher", "Datum", true, 80);
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                col.DisplayFormat.FormatString = "dd.MM.yyyy";
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 40);
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("IdDoc", "Belegnummer", true, 70);
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("IdAdress", "Adresse", false, 50);
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 70);
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 70);
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("Remark", "Bemerkung", true, 70);
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 70);
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("Ordertext", "Bestelltext", true, 70);
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("IdRepresentative", "ID Vertreter", true, 70);
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("Representative", "Vertreter", true, 70);
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("NetAmount", "Nettobetrag", true, 80);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("VATDisplay", "Mwst-%", true, 50);
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "p";
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("GrossAmount", "Bruttobetrag", true, 80);
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                col.AppearanceCell.Options.UseTextOptions = true;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DateForPayment", "fällig am", true, 80);
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                col.DisplayFormat.FormatString = "dd.MM.yyyy";
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("ShowAdress", "", true, 22);
                col.OptionsColumn.AllowEdit = true;
                RepositoryItemCheckEdit alertProtocolImage1 = grdPayments.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                this.GenerateItem(ref alertProtocolImage1, "grdPayments", col.FieldName, 17);
                col.ToolTip = "Adresse anzeigen";
                col.ColumnEdit = alertProtocolImage1;
                col.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("ShowCRMAdress", "", true, 22);
                col.OptionsColumn.AllowEdit = true;
                RepositoryItemCheckEdit alertProtocolImage4 = grdPayments.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                this.GenerateItem(ref alertProtocolImage4, "grdPayments", col.FieldName, 129);
                col.ToolTip = "Adresse CRM Infofenster anzeigen";
                col.ColumnEdit = alertProtocolImage4;
                col.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("ShowPayment", "", true, 22);
                col.OptionsColumn.AllowEdit = true;
                RepositoryItemCheckEdit okImage = grdPayments.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                this.GenerateItem(ref okImage, "grdPayments", col.FieldName, 16);
                col.ToolTip = "Zahlung buchen";
                col.ColumnEdit = okImage;
                col.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                this.gridBandPayments.Columns.Add(col);
                this.GridViewPayments.Columns.Add(col);
                #endregion

                //Load all Bands
                GridBandCollection gbc = this.GridViewAppointments.Bands;
                // The bands are attached only after all columns exist, one band per view.
                gbc.AddRange(new GridBand[] { this.gridBandAppointments });
                gbc = this.GridViewHistory.Bands;
                gbc.AddRange(new GridBand[] { this.gridBandHistory });
                gbc = this.GridViewOffers.Bands;
                gbc.AddRange(new GridBand[] { this.gridBandOffers });
                gbc = this.GridViewOrders.Bands;
                gbc.AddRange(new GridBand[] { this.gridBandOrders });
                gbc = this.GridViewPayments.Bands;
                gbc.AddRange(new GridBand[] { this.gridBandPayments });

                // When the ini setting allows it, each grid reloads its layout from
                // AppPath\Layout\<grid>_<form>_<user>.xml, so a saved layout applies to one grid,
                // on this form, for one user.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    AppRoutines.ReloadGridLayout(this.grdAppointments, mclsAppSettings.UserId, AppSettings.AppPath + "\\Layout\\" + this.grdAppointments.Name + "_" + this.Name + "_" + mclsAppSettings.UserId + ".xml");
                    AppRoutines.ReloadGridLayout(this.grdHistory, mclsAppSettings.UserId, AppSettings.AppPath + "\\Layout\\" + this.grdHistory.Name + "_" + this.Name + "_" + mclsAppSettings.UserId + ".xml");
                    AppRoutines.ReloadGridLayout(this.grdOffers, mclsAppSettings.UserId, AppSettings.AppPath + "\\Layout\\" + this.grdOffers.Name + "_" + this.Name + "_" + mclsAppSettings.UserId + ".xml");
                    AppRoutines.ReloadGridLayout(this.grdOrders, mclsAppSettings.UserId, AppSettings.AppPath + "\\Layout\\" + this.grdOrders.Name + "_" + this.Name + "_" + mclsAppSettings.UserId + ".xml");
                    AppRoutines.ReloadGridLayout(this.grdPayments, mclsAppSettings.UserId, AppSettings.AppPath + "\\Layout\\" + this.grdPayments.Name + "_" + this.Name + "_" + mclsAppSettings.UserId + ".xml");
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion
        #endregion
    }
}
