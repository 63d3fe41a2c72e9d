/*
 * Lists room bookings in a filterable grid and lets the user add, edit, delete, print, schedule
 * and analyse them. The three SQL properties SqlSelect, SqlWhere and SqlSort are rebuilt from the
 * current filter controls on every read. FillGridRecords, Print and OpenScheduler each join them
 * into one statement. Add, edit and delete share a single Rooms_Booking record object that the
 * detail dialog works on. After each change the grid is reloaded with the changed row focused. The
 * filter controls must hold valid dates, and mdtblRecords must exist, before the first load; the
 * Load handler sets up both in that order.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors.Repository;
using static ZallaFen.ExHandler;
using ZenlaVik.Tables;
using TXTextControl;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZallaFen;

namespace ZenlaVik
{
    /// <summary>
    /// Zusammenfassung für frmRooms_Booking.
    /// </summary>
    public class frmRoomsBooking : DevExpress.XtraEditors.XtraForm
    {
        #region Properties

        /// <summary>
        /// Result table of the most recent query. FillGridRecords replaces it on every load. The
        /// scheduler and pivot forms receive whatever rows it holds when they open.
        /// </summary>
        DataTable mdtblRecords;
        /// <summary>
        /// Single booking record object shared by RecordAdd, RecordEdit, RecordDelete and the
        /// detail dialog; its IdAuto after the dialog closes decides which row gets focused on
        /// reload.
        /// </summary>
        Rooms_Booking mclsMovements;
        /// <summary>
        /// Application context passed in by the caller. It supplies the connection, database type,
        /// company id, ini values, permissions and the exception display used in every catch block.
        /// </summary>
        AppSettings mclsAppSettings;

        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnFilter;
        private DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private ZallaFen.Controls.IO.SDTextBox ptxtRoomfrom;
        private ZallaFen.Controls.IO.SDTextBox ptxtRoomto;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.RadioGroup radioGroupSelection;
        private ZallaFen.Controls.IO.SDTextBox ptxtDocNr;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private ZallaFen.Controls.SDDateTimePicker datEndsDate;
        private ZallaFen.Controls.SDDateTimePicker datBeginsDate;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private ZallaFen.Controls.IO.SDComboBox pcmbStatusTypes;
        private DevExpress.XtraEditors.SimpleButton btnScheduler;
        private DevExpress.XtraEditors.CheckEdit chkIsPlanned;
        private DevExpress.XtraEditors.CheckEdit chkIsCompletelyProcessed;
        private DevExpress.XtraEditors.SimpleButton btnPivotGrid;
        private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Id of the focused grid row as text, or an empty string when there is no data source or
        /// no usable value.
        /// </summary>
        private string SelectedId
        {
            get
            {
                try
                {
                    // A focused row with a null IdAuto, or no focused row at all, can make
                    // ToString throw. The catch below then turns that into an empty string as
                    // well.
                    if (grdRecords.DataSource != null && GridView1.GetFocusedRowCellValue("IdAuto").ToString() != "")
                        return DataHandler.CString(GridView1.GetFocusedRowCellValue("IdAuto"));
                    return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Composes select string for main query
        /// </summary>
        private string SqlSelect
        {
            // Builds the SELECT and FROM part for the database type in the settings, joining each
            // booking (B) to its room (R). It adds looked-up columns for document type text,
            // status text, duration, the two company names and an attachment flag.
            get
            {
                string sTable = "", sSubquery;
                string sSql = "SELECT B.*, R.DescriptionLine1, R.DescriptionLine2, R.FreeTextField1, R.FreeTextField2, R.FreeTextField3," +
                    " R.FreeTextField4, R.FreeTextField5, R.SquareMeters, R.WallSquareMeters, R.SetupTimeInMinutes, " +
                    "(SELECT tblDocs_Types.DocText FROM tblDocs_Types WHERE tblDocs_Types.ID=B.ReferToIdDocType) AS ReferToIdDocText,";
                // Jet compares the status number through CLng(B.IdStatus). The other databases
                // compare B.IdStatus directly.
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Jet) //MS Jet (Access) is special,
                    sSql += " (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='ROOMSTATUS'" +
                        " AND tblConstants.Nr=CLng(B.IdStatus)) AS StatusKind,";
                else
                    sSql += " (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='ROOMSTATUS'" +
                        " AND tblConstants.Nr=B.IdStatus) AS StatusKind,";
                // Minutes are divided by 60 to give hours for the group summary; SQL Server divides
                // by 60.0 so that 90 minutes give 1.5 there too, not 1.
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySql || //handle mysql and np-mysql different
                    mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MariaDB) //to get a hour value
                    sSql += "TIMESTAMPDIFF(Minute, DateOfBookingStart, DateOfBookingEnd) / 60 AS DurationInHours,";
                else
                    if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Jet)
                        sSql += "DATEDIFF('n', DateOfBookingStart, DateOfBookingEnd) / 60 AS DurationInHours,";
                    else
                        sSql += "DATEDIFF(Minute, DateOfBookingStart, DateOfBookingEnd) / 60.0 AS DurationInHours,";
                // The switch reads mDatabaseType, while the branches above read DatabaseType. Each
                // case sets sTable to an expression that turns B.IdAuto into text, because
                // tblFileAttachments.SourceId is compared as text. It also sets sSubquery to the
                // matching attachment expression.
                switch (mclsAppSettings.mDatabaseType)
                {
                    case DataHandler.SupportedDatabases.Jet: //MS Access Jet
                        sTable = "CStr(B.IdAuto)";
                        // AttachmentCount is a 0/1 flag rather than a count. A booking with three
                        // attachments yields 1, one with none yields 0, and this matches the
                        // checked and unchecked values of the grid editor.
                        sSubquery = "IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblRooms_Booking'" +
                            " AND SourceField='IdAuto'" +
                            " AND SourceId=" + sTable + ")=0,0,1)";
                        break;
                    case DataHandler.SupportedDatabases.SQLServer: //Microsoft SQL Server
                        sTable = "CONVERT(varchar,B.IdAuto)";
                        sSubquery = "CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblRooms_Booking'" +
                            " AND SourceField='IdAuto'" +
                            " AND SourceId=" + sTable + ")=0 THEN 0 ELSE 1 END";
                        break;
                    case DataHandler.SupportedDatabases.MariaDB:
                    case DataHandler.SupportedDatabases.MySql: //MySql Native -> CStr is not permitted, then we use CAST(... as char)
                        sTable = "CAST(B.IdAuto AS char)";
                        // The result is cast to a signed integer so the column comes back as a
                        // number for the grid check editor.
                        sSubquery = "CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblRooms_Booking'" +
                            " AND SourceField='IdAuto'" +
                            " AND SourceId=" + sTable + ")=0 THEN 0 ELSE 1 END AS signed integer)";
                        break;
                    // Every database type not named above gets the same CONVERT/CASE form as SQL
                    // Server. This means sSubquery is always assigned before its use below.
                    default: //All others
                        sTable = "CONVERT(varchar,B.IdAuto)";
                        sSubquery = "CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblRooms_Booking'" +
                            " AND SourceField='IdAuto'" +
                            " AND SourceId=" + sTable + ")=0 THEN 0 ELSE 1 END";
                        break;
                }
                sSql += " (SELECT tblAdress.CompanyName1 FROM tblAdress WHERE tblAdress.ID=B.IdAdress) AS CompanyName1,"+
                    " (SELECT tblAdress.CompanyName2 FROM tblAdress WHERE tblAdress.ID=B.IdAdress) AS CompanyName2,";
                // AttachmentCount is the last column, so no trailing comma is added after it;
                // every earlier fragment ends in a comma for the next one.
                sSql = sSql + sSubquery + " AS AttachmentCount";
                sSql = sSql + " FROM tblRooms R INNER JOIN tblRooms_Booking B ON R.ID = B.IdRoom";
                return sSql;
            }
        }

        /// <summary>
        /// Composes order by string for main query
        /// </summary>
        private static string SqlSort
        {
            get
            {
                // Bookings come sorted by start date, then by room id. The print and scheduler
                // paths use the same order as the grid.
                return " ORDER BY DateOfBookingStart ASC, IdRoom ASC";
            }
        }

        /// <summary>
        /// Composes where string for main query
        /// </summary>
        private string SqlWhere
        {
            // Builds the WHERE part from the filter controls. The date clause is always present,
            // so every later condition can begin with " AND". The company condition is always
            // last, so only bookings of the current company are returned.
            get
            {
                string sSql = "";
                // The window is widened by one day on each side. With 01.05 to 15.05 entered, the
                // dates compared are 30.04 and 16.05. Convert.ToDateTime throws on text that does
                // not parse as a date, and that exception goes to the caller.
                DateTime dFromDate = Convert.ToDateTime(datBeginsDate.Text).AddDays(-1);
                DateTime dUntilDate = Convert.ToDateTime(datEndsDate.Text).AddDays(+1);
                // The room range is applied only when a start room is given. The end room text is
                // used as it stands; Load fills it with Z characters so that a plain start room
                // works as a lower bound.
                if (!string.IsNullOrEmpty(ptxtRoomfrom.Text))
                {
                    // Single quotes in the room text are doubled so the value stays inside its SQL
                    // string literal.
                    sSql = " WHERE (IdRoom BETWEEN '" + ptxtRoomfrom.Text.Replace("'", "''");
                    sSql = sSql + "' AND '" + ptxtRoomto.Text.Replace("'", "''") + "')";
                }
                if (string.IsNullOrEmpty(sSql))
                    sSql = " WHERE";
                else
                    sSql += " AND";
                // A booking matches when its start or its end falls inside the widened window.
                sSql = sSql + " ((DateOfBookingStart BETWEEN " + DataHandler.CSqlDate(dFromDate, mclsAppSettings.DatabaseType);
                sSql = sSql + " AND " + DataHandler.CSqlDate(dUntilDate, mclsAppSettings.DatabaseType) + ")";
                sSql = sSql + " OR (DateOfBookingEnd BETWEEN " + DataHandler.CSqlDate(dFromDate, mclsAppSettings.DatabaseType);
                sSql = sSql + " AND " + DataHandler.CSqlDate(dUntilDate, mclsAppSettings.DatabaseType) + "))";
                string sSelection = "";
                // Option 0 adds nothing. Options 1 and 2 filter by a referenced document of type
                // 15 or 20 with the entered number. Option 3 filters by address id, but only if
                // one is entered.
                switch (radioGroupSelection.SelectedIndex)
                {
                    case 0:
                        sSelection = "";
                        break;
                    case 1:
                        // CSqlNum formats the entered document number as a numeric SQL value, so
                        // it is not quoted like the room and address values.
                        sSelection = " ReferToIdDocType=15 AND ReferToIdDoc=" + DataHandler.CSqlNum(ptxtDocNr.Text);
                        // The date clause has already filled sSql at this point, so this always
                        // appends " AND" in front of the selection.
                        if (string.IsNullOrEmpty(sSql))
                            sSql = " WHERE";
                        else
                            sSql += " AND";
                        break;
                    case 2:
                        sSelection = " ReferToIdDocType=20 AND ReferToIdDoc=" + DataHandler.CSqlNum(ptxtDocNr.Text);
                        if (string.IsNullOrEmpty(sSql))
                            sSql = " WHERE";
                        else
                            sSql += " AND";
                        break;
                    case 3:
                        if (!string.IsNullOrEmpty(ptxtDocNr.Text))
                        {
                            // The address id is compared as a quoted string; btnSearchAdress_Click
                            // can fill this box from the address search dialog.
                            sSelection = " B.IdAdress='" + ptxtDocNr.Text.Replace("'", "''") + "'";
                            if (string.IsNullOrEmpty(sSql))
                                sSql = " WHERE";
                            else
                                sSql += " AND";
                        }
                        break;
                }
                if (!string.IsNullOrEmpty(sSelection))
                    sSql += sSelection;

                // Both check boxes have three states: checked requires true, unchecked requires
                // false, and indeterminate leaves the column unfiltered. CSqlBool gives the
                // boolean literal for the current database type.
                switch (chkIsPlanned.CheckState)
                {
                    case CheckState.Unchecked:
                        sSql = sSql + " AND IsPlanned=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType)?.ToString();
                        break;
                    case CheckState.Checked:
                        sSql = sSql + " AND IsPlanned=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType)?.ToString();
                        break;
                    case CheckState.Indeterminate:
                        break;
                }
                switch (chkIsCompletelyProcessed.CheckState)
                {
                    case CheckState.Unchecked:
                        sSql = sSql + " AND IsCompletelyProcessed=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType)?.ToString();
                        break;
                    case CheckState.Checked:
                        sSql = sSql + " AND IsCompletelyProcessed=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType)?.ToString();
                        break;
                    case CheckState.Indeterminate:
                        break;
                }
                // The test uses the displayed text, but the value written into the SQL comes from
                // SelectedValue. That value is the status number filled into the combo by Load.
                if (!string.IsNullOrEmpty(pcmbStatusTypes.Text))
                    sSql = sSql + " AND IdStatus='" + pcmbStatusTypes.SelectedValue.ToString().Replace("'", "''") + "'";
                // IdCompany is appended as a bare number.
                sSql += " AND ReferToIdCompany=" + mclsAppSettings.IdCompany.ToString();
                return sSql;
            }
        }

        /// <summary>
        /// Returns the own form painter as default Border Painter
        /// </summary>
        /// <returns></returns>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Replaces the default border painter with the library's own painter, using the global
            // default font name.
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public frmRoomsBooking(AppSettings clsX)
        {
            // The settings must be stored before anything else, because the next calls and every
            // later method read them.
            mclsAppSettings = clsX;
            // Position and size are applied before InitializeComponent; SetupForm runs after it,
            // when the controls exist.
            mclsAppSettings.SetFormValues(this); //Sets StartPosition, Size and Location for this form.
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            // The record object is created once per form and reused for every add, edit and
            // delete.
            mclsMovements = new Rooms_Booking(mclsAppSettings.Connection);
        }

        /// <summary>
        /// Bereinigt nicht mehr verwendete Ressourcen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Size and location are written back before the base disposal releases the form.
            mclsAppSettings.SetIniFormValues(this); //Saves Size and Location to the ini-File
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout. It wires the button, grid, key and radio group events to the
        /// handlers further down. It also sets the check boxes to allow a grayed (indeterminate)
        /// state and the date pickers to refuse null input.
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
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtRoomfrom = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtRoomto = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupSelection = new DevExpress.XtraEditors.RadioGroup();
            this.ptxtDocNr = new ZallaFen.Controls.IO.SDTextBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
            this.chkIsCompletelyProcessed = new DevExpress.XtraEditors.CheckEdit();
            this.chkIsPlanned = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.pcmbStatusTypes = new ZallaFen.Controls.IO.SDComboBox();
            this.datEndsDate = new ZallaFen.Controls.SDDateTimePicker();
            this.datBeginsDate = new ZallaFen.Controls.SDDateTimePicker();
            this.btnScheduler = new DevExpress.XtraEditors.SimpleButton();
            this.btnPivotGrid = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRoomfrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRoomto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSelection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDocNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsCompletelyProcessed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsPlanned.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbStatusTypes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(0, 0);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(662, 206);
            this.grdRecords.TabIndex = 22;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRoomsBooking_KeyDown);
            // 
            // GridView1
            // 
            this.GridView1.ActiveFilterEnabled = false;
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Arbeitszeiten";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew.Location = new System.Drawing.Point(12, 302);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Neu";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnNew.SuperTip = superToolTip1;
            this.btnNew.TabIndex = 23;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(58, 302);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Bearbeiten";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnEdit.SuperTip = superToolTip2;
            this.btnEdit.TabIndex = 24;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Location = new System.Drawing.Point(104, 302);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Löschen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnDelete.SuperTip = superToolTip3;
            this.btnDelete.TabIndex = 25;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilter.Location = new System.Drawing.Point(336, 302);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Suchen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnFilter.SuperTip = superToolTip4;
            this.btnFilter.TabIndex = 26;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.Location = new System.Drawing.Point(481, 302);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Seitenvorschau";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnPreview.SuperTip = superToolTip5;
            this.btnPreview.TabIndex = 27;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(531, 302);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Drucken";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnPrint.SuperTip = superToolTip6;
            this.btnPrint.TabIndex = 28;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(606, 302);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Abbrechen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnCancel.SuperTip = superToolTip7;
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ptxtRoomfrom
            // 
            this.ptxtRoomfrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtRoomfrom.DataField = "LedgerSheet";
            this.ptxtRoomfrom.Location = new System.Drawing.Point(296, 5);
            this.ptxtRoomfrom.MaxLength = 0;
            this.ptxtRoomfrom.Name = "ptxtRoomfrom";
            this.ptxtRoomfrom.Properties.Appearance.Options.UseFont = true;
            this.ptxtRoomfrom.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtRoomfrom.Size = new System.Drawing.Size(80, 21);
            this.ptxtRoomfrom.TabIndex = 30;
            this.ptxtRoomfrom.TypeCode = 0;
            // 
            // ptxtRoomto
            // 
            this.ptxtRoomto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtRoomto.DataField = "LedgerSheet";
            this.ptxtRoomto.Location = new System.Drawing.Point(296, 27);
            this.ptxtRoomto.MaxLength = 0;
            this.ptxtRoomto.Name = "ptxtRoomto";
            this.ptxtRoomto.Properties.Appearance.Options.UseFont = true;
            this.ptxtRoomto.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtRoomto.Size = new System.Drawing.Size(80, 21);
            this.ptxtRoomto.TabIndex = 31;
            this.ptxtRoomto.TypeCode = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(226, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(56, 14);
            this.labelControl1.TabIndex = 32;
            this.labelControl1.Text = "Von Raum";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(226, 30);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 14);
            this.labelControl2.TabIndex = 33;
            this.labelControl2.Text = "Bis Raum";
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(12, 9);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(66, 14);
            this.labelControl3.TabIndex = 36;
            this.labelControl3.Text = "Von Datum ";
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(12, 31);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(54, 14);
            this.labelControl4.TabIndex = 37;
            this.labelControl4.Text = "Bis Datum";
            // 
            // radioGroupSelection
            // 
            this.radioGroupSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupSelection.EditValue = 0;
            this.radioGroupSelection.Location = new System.Drawing.Point(415, 4);
            this.radioGroupSelection.Name = "radioGroupSelection";
            this.radioGroupSelection.Properties.Appearance.Options.UseFont = true;
            this.radioGroupSelection.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Auftrag Nr."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Kundendienst Nr."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "  Adresse")});
            this.radioGroupSelection.Size = new System.Drawing.Size(133, 74);
            this.radioGroupSelection.TabIndex = 38;
            this.radioGroupSelection.SelectedIndexChanged += new System.EventHandler(this.radioGroupSelection_SelectedIndexChanged);
            // 
            // ptxtDocNr
            // 
            this.ptxtDocNr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDocNr.DataField = "LedgerSheet";
            this.ptxtDocNr.Location = new System.Drawing.Point(554, 22);
            this.ptxtDocNr.MaxLength = 0;
            this.ptxtDocNr.Name = "ptxtDocNr";
            this.ptxtDocNr.Properties.Appearance.Options.UseFont = true;
            this.ptxtDocNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDocNr.Size = new System.Drawing.Size(74, 21);
            this.ptxtDocNr.TabIndex = 39;
            this.ptxtDocNr.TypeCode = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.btnSearchAdress);
            this.panelControl1.Controls.Add(this.chkIsCompletelyProcessed);
            this.panelControl1.Controls.Add(this.chkIsPlanned);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.pcmbStatusTypes);
            this.panelControl1.Controls.Add(this.datEndsDate);
            this.panelControl1.Controls.Add(this.datBeginsDate);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.ptxtDocNr);
            this.panelControl1.Controls.Add(this.radioGroupSelection);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.ptxtRoomto);
            this.panelControl1.Controls.Add(this.ptxtRoomfrom);
            this.panelControl1.Location = new System.Drawing.Point(0, 212);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(662, 85);
            this.panelControl1.TabIndex = 40;
            // 
            // btnSearchAdress
            // 
            this.btnSearchAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchAdress.Location = new System.Drawing.Point(638, 55);
            this.btnSearchAdress.Name = "btnSearchAdress";
            this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem8.Text = "Adresse suchen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnSearchAdress.SuperTip = superToolTip8;
            this.btnSearchAdress.TabIndex = 108;
            this.btnSearchAdress.TabStop = false;
            this.btnSearchAdress.Text = "...";
            this.btnSearchAdress.Visible = false;
            this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
            // 
            // chkIsCompletelyProcessed
            // 
            this.chkIsCompletelyProcessed.EditValue = null;
            this.chkIsCompletelyProcessed.Location = new System.Drawing.Point(308, 60);
            this.chkIsCompletelyProcessed.Name = "chkIsCompletelyProcessed";
            this.chkIsCompletelyProcessed.Properties.AllowGrayed = true;
            this.chkIsCompletelyProcessed.Properties.Appearance.Options.UseFont = true;
            this.chkIsCompletelyProcessed.Properties.Caption = "  erledigt";
            this.chkIsCompletelyProcessed.Size = new System.Drawing.Size(82, 19);
            this.chkIsCompletelyProcessed.TabIndex = 106;
            // 
            // chkIsPlanned
            // 
            this.chkIsPlanned.EditValue = null;
            this.chkIsPlanned.Location = new System.Drawing.Point(220, 60);
            this.chkIsPlanned.Name = "chkIsPlanned";
            this.chkIsPlanned.Properties.AllowGrayed = true;
            this.chkIsPlanned.Properties.Appearance.Options.UseFont = true;
            this.chkIsPlanned.Properties.Caption = "  geplant";
            this.chkIsPlanned.Size = new System.Drawing.Size(82, 19);
            this.chkIsPlanned.TabIndex = 105;
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new System.Drawing.Point(12, 61);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(68, 14);
            this.labelControl5.TabIndex = 101;
            this.labelControl5.Text = "Buchungsart";
            // 
            // pcmbStatusTypes
            // 
            this.pcmbStatusTypes.DataField = "";
            this.pcmbStatusTypes.DataSource = null;
            this.pcmbStatusTypes.DisplayMember = "";
            this.pcmbStatusTypes.EditValueAsSelected = false;
            this.pcmbStatusTypes.Location = new System.Drawing.Point(85, 58);
            this.pcmbStatusTypes.MaxLength = 0;
            this.pcmbStatusTypes.Name = "pcmbStatusTypes";
            this.pcmbStatusTypes.Properties.Appearance.Options.UseFont = true;
            this.pcmbStatusTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbStatusTypes.ReadOnly = false;
            this.pcmbStatusTypes.Size = new System.Drawing.Size(117, 21);
            this.pcmbStatusTypes.TabIndex = 100;
            this.pcmbStatusTypes.TypeCode = 0;
            this.pcmbStatusTypes.ValueMember = "";
            // 
            // datEndsDate
            // 
            this.datEndsDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.datEndsDate.DataField = "";
            this.datEndsDate.EditValue = null;
            this.datEndsDate.Location = new System.Drawing.Point(87, 28);
            this.datEndsDate.Modified = true;
            this.datEndsDate.Name = "datEndsDate";
            this.datEndsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.datEndsDate.Properties.Appearance.Options.UseFont = true;
            this.datEndsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datEndsDate.Properties.ShowToday = false;
            this.datEndsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.datEndsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datEndsDate.ReadOnly = false;
            this.datEndsDate.Size = new System.Drawing.Size(82, 21);
            this.datEndsDate.TabIndex = 76;
            // 
            // datBeginsDate
            // 
            this.datBeginsDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.datBeginsDate.DataField = "";
            this.datBeginsDate.EditValue = null;
            this.datBeginsDate.Location = new System.Drawing.Point(87, 6);
            this.datBeginsDate.Modified = true;
            this.datBeginsDate.Name = "datBeginsDate";
            this.datBeginsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.datBeginsDate.Properties.Appearance.Options.UseFont = true;
            this.datBeginsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datBeginsDate.Properties.ShowToday = false;
            this.datBeginsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.datBeginsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datBeginsDate.ReadOnly = false;
            this.datBeginsDate.Size = new System.Drawing.Size(82, 21);
            this.datBeginsDate.TabIndex = 75;
            // 
            // btnScheduler
            // 
            this.btnScheduler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScheduler.Location = new System.Drawing.Point(435, 302);
            this.btnScheduler.Name = "btnScheduler";
            this.btnScheduler.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem9.Text = "Scheduler";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnScheduler.SuperTip = superToolTip9;
            this.btnScheduler.TabIndex = 41;
            this.btnScheduler.Click += new System.EventHandler(this.btnScheduler_Click);
            // 
            // btnPivotGrid
            // 
            this.btnPivotGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPivotGrid.Location = new System.Drawing.Point(389, 302);
            this.btnPivotGrid.Name = "btnPivotGrid";
            this.btnPivotGrid.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "Analyse mit SDCube";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnPivotGrid.SuperTip = superToolTip10;
            this.btnPivotGrid.TabIndex = 45;
            this.btnPivotGrid.Click += new System.EventHandler(this.btnPivotGrid_Click);
            // 
            // frmRoomsBooking
            // 
            this.ClientSize = new System.Drawing.Size(662, 348);
            this.Controls.Add(this.btnPivotGrid);
            this.Controls.Add(this.btnScheduler);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.grdRecords);
            this.KeyPreview = true;
            this.Name = "frmRoomsBooking";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Raumverwaltung";
            this.Load += new System.EventHandler(this.frmRoomsBooking_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmRoomsBooking_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRoomsBooking_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRoomfrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtRoomto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSelection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDocNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsCompletelyProcessed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsPlanned.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbStatusTypes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Filling main grid control with data
        /// </summary>
        private void FillGridRecords(object selectId)
        {
            // Reloads the grid from the current filters and focuses the row whose first column
            // equals selectId. Passing null or an empty string leaves the selection to the helper.
            // Errors are shown, not rethrown.
            try
            {
                // mdtblRecords must already exist here; Load creates it before the first call, and
                // later calls find the table of the previous load.
                mdtblRecords.Clear();
                string sSql = string.Format("{0} {1} {2}", SqlSelect, SqlWhere, SqlSort);
                DataSet data = new DataSet();
                // A fresh DataSet is filled each time, and its first table becomes the new
                // mdtblRecords. Rows from the previous load are therefore not reused.
                ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql).Fill(data);
                mdtblRecords = data.Tables[0];
                // The grid is hidden while the data source is swapped and shown again afterwards.
                grdRecords.Visible = false;
                grdRecords.DataSource = mdtblRecords;
                grdRecords.Visible = true;
                // Called after the rebind so that it works on the columns of the new data.
                AppRoutines.CheckAttachmentDBType(grdRecords);
                // Column 0 is IdAuto because SetupGrid adds it first. RecordDisplay passes the
                // record's IdAuto here, so an edited or new booking comes back focused.
                ZallaFen.SDGridHelper.SelectRow(grdRecords, ZallaFen.SDGridHelper.SearchRow(grdRecords, 0, selectId)); //select last added
                grdRecords.Focus();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        /// <summary>
        /// Fills TXTextControl document with data (displing rich text formated template) and prints it
        /// </summary>
        /// <param name="bPreview">show print preview</param>
        private void Print(bool bPreview)
        {
            // Fills a report template with the filtered bookings and their totals. With bPreview
            // false it prints to the default printer and disposes the editor. With bPreview true
            // it leaves the editor open as a visible preview.
            frmReportsEditor frmEditor = null;
            FormWindowState wsOldFormWindowState = FormWindowState.Normal;
            try
            {
                frmEditor = new frmReportsEditor(mclsAppSettings, "inst_booking", "?");
                // The editor may already be disposed after its constructor; in that case nothing
                // is printed.
                if (frmEditor.IsDisposed)
                    return;
                wsOldFormWindowState = frmEditor.WindowState;
                frmEditor.Text = this.Text;
                // The editor is shown minimized and then hidden so the template can load into a
                // created form that is not seen while it is being filled. The saved window state
                // is restored only for preview.
                frmEditor.WindowState = FormWindowState.Minimized;
                frmEditor.Show();
                frmEditor.Visible = false;
                frmEditor.TemplateLoad();
                Cursor.Current = Cursors.WaitCursor;
                ServerTextControl serverTextControl = frmEditor.SDTextControl.ServerControl;
                HeaderFooter hf = serverTextControl.HeadersAndFooters.GetItem(HeaderFooterType.Header);

                DateTime now = new DateTime();
                now = DateTime.Now;

                // The loop runs twice when the template has a header that can be activated. The
                // first pass writes fields 100, 101, 102 and 110 into the header. The header is
                // then deactivated and hf cleared, so the second pass writes the same fields into
                // the body. Without a header, or if activation fails, it runs once.
                bool bDone = false;
                while (!bDone)
                {
                    if (hf != null)
                        if (!hf.Activate())
                            hf = null;
                    frmEditor.SDTextControl.FieldTextSetF(serverTextControl, 100, now);
                    // The WHERE and ORDER BY text themselves are written into template fields 101
                    // and 102.
                    frmEditor.SDTextControl.FieldTextSet(serverTextControl, 101, SqlWhere);
                    frmEditor.SDTextControl.FieldTextSet(serverTextControl, 102, SqlSort);
                    frmEditor.SDTextControl.FieldTextSet(serverTextControl, 110, frmEditor.TemplateName);
                    if (hf != null)
                    {
                        hf.Deactivate();
                        hf = null;
                    }
                    else
                        bDone = true;
                }

                // The same SELECT, WHERE and ORDER BY as the grid are run again on the connection,
                // so the printout reflects the filters at the moment of printing.
                IDbCommand myDataMovementsCommand = mclsAppSettings.Connection.CreateCommand();
                myDataMovementsCommand.CommandText = string.Format("{0} {1} {2}", SqlSelect, SqlWhere, SqlSort);
                IDataReader myDataMovements = myDataMovementsCommand.ExecuteReader();

                // Three running totals are kept: i counts rows, fGes1 sums SquareMeters, fGes2
                // sums WallSquareMeters and fGes3 sums SetupTimeInMinutes. Each row is inserted as
                // detail row i of the template.
                int i = 0;
                float fGes1 = 0, fGes2 = 0, fGes3 = 0;
                while (myDataMovements.Read())
                {
                    ParamString p = ParamString.FromDataReader(myDataMovements);
                    fGes1 += DataHandler.CFloat(myDataMovements["SquareMeters"]);
                    fGes2 += DataHandler.CFloat(myDataMovements["WallSquareMeters"]);
                    fGes3 += DataHandler.CFloat(myDataMovements["SetupTimeInMinutes"]);
                    frmEditor.SDTextControl.DetailRowInsert(serverTextControl, i, AppRoutines.CParamString2TxParamString(p), 
                        false, ZallaFen.Controls.IO.SDTextControl.enuExHandling.MessageOnly);
                    i++;
                }
                myDataMovements.Close();
                frmEditor.SDTextControl.FieldTextSetF(serverTextControl, 201, i);
                frmEditor.SDTextControl.FieldTextSetF(serverTextControl, 202, fGes1);
                frmEditor.SDTextControl.FieldTextSetF(serverTextControl, 203, fGes2);
                frmEditor.SDTextControl.FieldTextSetF(serverTextControl, 204, fGes3);
                // Field 205 shows the setup time in hours. For example, 150 summed minutes give
                // 2.5.
                frmEditor.SDTextControl.FieldTextSetF(serverTextControl, 205, fGes3 / 60);
                frmEditor.SDTextControl.AcceptFromServerControl();
                // Clearing IsModified after the document has been filled programmatically.
                frmEditor.IsModified = false;
                if (!bPreview)
                {
                    frmEditor.DocumentPrint(false); //print without preview, on default printer
                    frmEditor.Dispose();
                }
                else
                {
                    frmEditor.SDTextControl.CursorHome();
                    //show preview form
                    frmEditor.Visible = true;
                    frmEditor.WindowState = wsOldFormWindowState;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                // The half-built editor is disposed on failure. On success, a previewed editor
                // stays open and is left to the user to close.
                if (frmEditor != null)
                    frmEditor.Dispose();
            }
            finally
            {
                // Runs on every path, including the early return when the editor is disposed, so
                // the wait cursor is always reset.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// sets up rooms grid control
        /// </summary>
        private void SetupGrid()
        {
            try
            {

                // Clearing first makes repeated calls rebuild the columns instead of adding
                // duplicates. Each column is added both to gridBand1 and to the view's column
                // list; the band itself is attached to the view near the end.
                gridBand1.Columns.Clear();
                GridView1.Columns.Clear();
                BandedGridColumn col;

                // IdAuto has to stay the first column, because FillGridRecords looks up the row to
                // focus in column 0.
                col = AppRoutines.GetDefaultColumn("IdAuto", "ID", "GridColumnID", false, 20);
                gridBand1.Columns.Add(col);
                GridView1.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DateOfBookingStart", "Buchung Anfang", true, 70);
                col.DisplayFormat.FormatString = "dd.MM.yyyy";
                col.DisplayFormat.FormatType = FormatType.DateTime;
                gridBand1.Columns.Add(col);
                GridView1.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DateOfBookingEnd", "Buchung Ende", true, 70);
                col.DisplayFormat.FormatString = "dd.MM.yyyy";
                col.DisplayFormat.FormatType = FormatType.DateTime;
                gridBand1.Columns.Add(col);
                GridView1.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("IdRoom", "Raum Nr.", "GridColumnIdInstrument", true, 70, true);
                gridBand1.Columns.Add(col);
                GridView1.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DescriptionLine1", "Name 1", true, 70, true);
                gridBand1.Columns.Add(col);
                GridView1.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("DescriptionLine2", "Name 2", true, 120, true);
                gridBand1.Columns.Add(col);
                GridView1.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 80);
                gridBand1.Columns.Add(col);
                GridView1.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 80);
                gridBand1.Columns.Add(col);
                GridView1.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("ReferToIdDocText", "Verweis", true, 50, true);
                gridBand1.Columns.Add(col);
                GridView1.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("ReferToIdDoc", "Beleg Nr", true, 50);
                gridBand1.Columns.Add(col);
                GridView1.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("StatusKind", "Buchungsart", true, 70, true);
                gridBand1.Columns.Add(col);
                GridView1.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("IsCompletelyProcessed", "Erledigt", true, 30);
                // The done flag is shown with two images from the 16-pixel image list instead of a
                // check box. The column width is the image width plus 2.
                RepositoryItemCheckEdit repProcessed =
                    grdRecords.RepositoryItems.Add("CheckEdit") as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
                repProcessed.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                repProcessed.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
                repProcessed.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                ExtendMySQlCheckEdit(repProcessed);
                col.ColumnEdit = repProcessed;
                col.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2; //note: add 2 is fix padding on images > 20 pixels
                gridBand1.Columns.Add(col);
                GridView1.Columns.Add(col);

                col = AppRoutines.GetDefaultColumn("AttachmentCount", "Anhänge", false, 30);
                // RowIndex 1 places the attachment flag on the second row of the banded layout.
                col.RowIndex = 1;
                // repositorty for file attachment count
                RepositoryItemCheckEdit rep_Attach = grdRecords.RepositoryItems.Add("CheckEdit") as
                    DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
                rep_Attach.Name = "rep_AttachmentCount";
                // The 0 and 1 values match the AttachmentCount flag built in SqlSelect.
                rep_Attach.ValueUnchecked = 0;
                rep_Attach.ValueChecked = 1;
                rep_Attach.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 118);
                rep_Attach.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                rep_Attach.AllowGrayed = false;
                rep_Attach.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                //set model
                col.ColumnEdit = rep_Attach;
                col.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2; //note: add 2 is fix padding on images > 20 pixels
                gridBand1.Columns.Add(col);
                GridView1.Columns.Add(col);

                // Adds FreeTextField1 through FreeTextField5; the loop bound 6 is exclusive.
                for (int i=1;i<6;i++)
                {
                    col = AppRoutines.GetDefaultColumn("FreeTextField" + i.ToString(), "freies Feld " + i.ToString(), false, 70);
                    gridBand1.Columns.Add(col);
                    GridView1.Columns.Add(col);
                }

                // When rows are grouped, DurationInHours is summed per group and shown in the
                // footer under the CompanyName1 column. That column is added above, so the lookup
                // by name finds it.
                GridGroupSummaryItem itemSum = new GridGroupSummaryItem();
                itemSum.FieldName = "DurationInHours";
                itemSum.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                itemSum.DisplayFormat = "Stunden: {0}";
                itemSum.ShowInGroupColumnFooter = GridView1.Columns["CompanyName1"];
                GridView1.GroupSummary.Add(itemSum);

                GridView1.Bands.Add(gridBand1);

                // A saved layout is loaded from AppPath\Layout\ under a file name made of grid
                // name, form name and user id. For this grid and form it starts with
                // grdRecords_frmRoomsBooking_.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    string sXMLFile = AppSettings.AppPath + "\\Layout\\" + grdRecords.Name + "_"
                            + grdRecords.FindForm().Name + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.ReloadGridLayout(grdRecords, mclsAppSettings.UserId, sXMLFile);
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// This small routine can extend the handling of mysqe check edits (setup when initializing form)
        /// </summary>
        /// <param name="edit"></param>
        private void ExtendMySQlCheckEdit(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit)
        {
            // Only for MySql, the checked and unchecked values become ulong 1 and 0. Other
            // database types, including MariaDB, keep the editor's defaults.
            if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql)
            {
                edit.ValueChecked = (ulong)1;
                edit.ValueUnchecked = (ulong)0;
            }
        }

        /// <summary>
        /// add new record (uses existing form to edit data)
        /// </summary>
        public void RecordAdd()
        {
            try
            {
                // Starts a new record on the shared object and presets today's date as the start
                // and the current company. The detail dialog then saves it.
                mclsMovements.Add();
                mclsMovements.DateOfBookingStart = System.DateTime.Now.ToShortDateString();
                mclsMovements.ReferToIdCompany = mclsAppSettings.IdCompany;
                RecordDisplay();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// data-sheet to edit, insert, delete records (uses existing form to edit data)
        /// </summary>
        private void RecordDisplay()
        {
            try
            {
                // The dialog works directly on mclsMovements. mbRecordUpdated is read before
                // Dispose, and the grid is reloaded only when the dialog reports a change.
                frmRoomsBookingDatas frm = new frmRoomsBookingDatas(mclsAppSettings, mclsMovements);
                frm.ShowDialog();
                bool bUpdated = frm.mbRecordUpdated;
                frm.Dispose();
                if (bUpdated)
                    FillGridRecords(mclsMovements.IdAuto);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// edit a record (uses existing form to edit data)
        /// </summary>
        private void RecordEdit()
        {
            try
            {
                // Nothing happens when no row is focused, because SelectedId is then empty.
                String sSelectedId = SelectedId;
                if (!string.IsNullOrEmpty(sSelectedId))
                {
                    // The record is read first, so the dialog opens with the stored values in edit
                    // mode.
                    mclsMovements.Read(sSelectedId, enuExHandling.Display);
                    mclsMovements.Edit();
                    RecordDisplay();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// delete a record (uses existing form to edit data)
        /// </summary>
        private void RecordDelete()
        {
            try
            {
                String sSelectedId = SelectedId;
                if (!string.IsNullOrEmpty(sSelectedId))
                {
                    // Delete(true) is called on the freshly read record. The grid is then reloaded
                    // with no row to select.
                    mclsMovements.Read(sSelectedId, enuExHandling.Display);
                    mclsMovements.Delete(true);
                    FillGridRecords(null);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens scheduler form with customized sql for main query and options
        /// </summary>
        /// <param name="StartDate">begin of time span to display</param>
        private void OpenScheduler(DateTime StartDate)
        {
            try
            {
                // The scheduler receives the rows loaded at this moment, and also the full
                // statement text so it can run the query itself.
                frmRessourceScheduler frm = new frmRessourceScheduler(mclsAppSettings, "IdRoom", "DescriptionLine1",
                    mdtblRecords, AppRoutines.RessourceTemplateType.TypeRooms);

                frm.msSQLString = SqlSelect + " " + SqlWhere + " " + SqlSort;
                frm.mdStartDateTime = StartDate;
                frm.ShowDialog();
                frm.Dispose();
                // The grid is reloaded after the scheduler closes, so changes made there show up.
                FillGridRecords("");
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region Control Events

        private void frmRoomsBooking_Load(object sender, System.EventArgs e)
        {
            try
            {
                // In a demo version the form text is marked as such.
                if (mclsAppSettings.IsDemoversion)
                    AppRoutines.AddDemo2FormText(this);
                // Dates default to the first of the current month through today. They must be set
                // before FillGridRecords, because SqlWhere parses their text.
                datBeginsDate.EditValue = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);
                datEndsDate.EditValue = System.DateTime.Today;
                // A long run of Z characters makes the room range act as an open upper bound for
                // text comparison once a start room is entered.
                ptxtRoomto.Text = "ZZZZZZZZZZZZZZZZZZ";
                ptxtDocNr.Visible = false;
                // Fills the status combo from the room status constants; its SelectedValue is what
                // SqlWhere puts into IdStatus.
                mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeRoomStatus, pcmbStatusTypes, "");
                // The scheduler button is shown only to users with the scheduler permission for
                // rooms.
                btnScheduler.Visible = mclsAppSettings.UserHasPermission("SCHEDULER", "Scheduler_AllowEdit_Rooms");
                SetupGrid();
                ZallaFen.SDGridHelper.SetFont(grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
                // The empty table has to exist before the first FillGridRecords, which clears it.
                mdtblRecords = new DataTable(mclsMovements.Tablename);
                FillGridRecords(null); //all records 
                // The translation of the DevEx-Controls is not complete. So I made a own translator
                DevExpress.XtraEditors.Controls.Localizer.Active = new ZallaFen.SDLocalizer();
                // Hook called after setup for per-installation additions to this form.
                mclsAppSettings.IndivAfterOpen(this);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void grdRecords_DoubleClick(object sender, System.EventArgs e)
        {
            // A double click edits the focused booking, as Return and Ctrl+E do.
            RecordEdit();
        }

        private void frmRoomsBooking_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 opens the help page for room management, and the event is marked handled.
            AppRoutines.DisplayHelp(this, "Verkauf_Raumverwaltung.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Bound to both the form, which has KeyPreview set, and the grid. Escape closes the form
        /// and Ctrl+F opens the grid search from anywhere. New, edit and delete keys act only while
        /// the grid has focus. Exceptions here are swallowed.
        /// </summary>
        private void frmRoomsBooking_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    // The loaded rows are cleared before the form closes.
                    mdtblRecords.Rows.Clear();
                    Close();
                    return;
                }
                if (e.Control && e.KeyCode == System.Windows.Forms.Keys.F)
                {
                    ZallaFen.SDGridHelper.FilterSearch(grdRecords);
                    e.Handled = true;
                }
                if (!grdRecords.Focused)
                    return;
                if (e.Control && e.KeyCode == System.Windows.Forms.Keys.N)
                {
                    RecordAdd();
                    e.Handled = true;
                }
                // Return counts as edit and Delete counts as delete without Ctrl. Ctrl+N, Ctrl+E
                // and Ctrl+D are the Ctrl shortcuts.
                if ((e.Control && e.KeyCode == System.Windows.Forms.Keys.E) || (e.KeyCode == System.Windows.Forms.Keys.Return))
                {
                    RecordEdit();
                    e.Handled = true;
                }
                if ((e.Control && e.KeyCode == System.Windows.Forms.Keys.D) || (e.KeyCode == System.Windows.Forms.Keys.Delete))
                {
                    RecordDelete();
                    e.Handled = true;
                }
            }
            catch
            {

            }
        }

        private void radioGroupSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Moves the single number box next to the chosen option: 16, 32 or 50 pixels below the
            // top of the radio group for options 1, 2 and 3. The address search button is shown
            // only for option 3.
            btnSearchAdress.Visible = false;
            switch (radioGroupSelection.SelectedIndex)
            {
                case 0:
                    ptxtDocNr.Visible = false;
                    break;
                case 1:
                    ptxtDocNr.Top = radioGroupSelection.Top + 16;
                    ptxtDocNr.Visible = true;
                    break;
                case 2:
                    ptxtDocNr.Top = radioGroupSelection.Top + 32;
                    ptxtDocNr.Visible = true;
                    break;
                case 3:
                    ptxtDocNr.Top = radioGroupSelection.Top + 50;
                    ptxtDocNr.Visible = true;
                    btnSearchAdress.Visible = true;
                    break;
            }
        }

        private void btnNew_Click(object sender, System.EventArgs e)
        {
            RecordAdd();
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            RecordEdit();
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            RecordDelete();
        }

        private void btnFilter_Click(object sender, System.EventArgs e)
        {
            // Re-runs the query with the current filter values.
            FillGridRecords("");
        }

        private void btnPreview_Click(object sender, System.EventArgs e)
        {
            Print(true);
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            Print(false);
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnSearchAdress_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The chosen address id is copied into the number box, which SqlWhere option 3
                // compares with B.IdAdress. A dialog closed without a selection leaves the box
                // unchanged.
                frmAdressSearching frm = new frmAdressSearching(mclsAppSettings, true);
                frm.ShowDialog();
                string sSelectedId = frm.SelectedID;
                frm.Dispose();
                if (!string.IsNullOrEmpty(sSelectedId))
                    ptxtDocNr.Text = sSelectedId;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void GridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            try
            {
                // The shared grid context menu opens only for row or user menus; column header and
                // group panel menus keep the default behaviour.
                if (e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.User)
                {
                    mclsAppSettings.SetMenuSource(grdRecords);
                    mclsAppSettings.ContextMenue("GridStandard", false, true, true, true).Show(grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Replaces each group row's text with caption, value and child row count. For example,
        /// grouping by room gives "Raum Nr.: R12 (Anzahl = 3)". When the column has no caption, the
        /// column's own string form is used.
        /// </summary>
        private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            string colCaption = info.Column.Caption;
            if (string.IsNullOrEmpty(colCaption))
                colCaption = info.Column.ToString();
            info.GroupText = colCaption + ": " + DataHandler.CString(info.EditValue) +
                " (Anzahl = " + view.GetChildRowCount(e.RowHandle).ToString() + ")";
        }

        private void btnPivotGrid_Click(object sender, System.EventArgs e)
        {
            // The analysis opens only if the licence check passes. It works on the rows currently
            // loaded in mdtblRecords.
            if (!mclsAppSettings.DemoLicenceHandler("Datenanalyse"))
                return;
            frmPivotGrid frm = new frmPivotGrid(mclsAppSettings, "IdRoom", "DescriptionLine1",
                mdtblRecords, AppRoutines.RessourceTemplateType.TypeRooms);
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btnScheduler_Click(object sender, EventArgs e)
        {
            try
            {
                // Like the analysis button, the scheduler is guarded by a licence check. It then
                // opens at the current date and time.
                if (!mclsAppSettings.DemoLicenceHandler("Scheduler"))
                    return;
                OpenScheduler(DateTime.Now);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        #endregion

    }
}
