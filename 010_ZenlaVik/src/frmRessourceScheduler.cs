/*
 * Shows the rows of a DataTable as a DevExpress scheduler, with one resource for each value of a
 * given column, and writes drags, edits and deletions back to the table class that matches the
 * template type. The constructor stores the rows and column names and builds the control through
 * CreateScheduler. Load then applies user rights, fills the storage in DisplayValues and adds
 * timeline scales. Every handler switches on mType to choose the table and the record key:
 * LabelId, LabelId minus an offset, or the ID custom field. After a dialog saves, ReQuery reruns
 * msSQLString and rebuilds the whole scheduler, restoring the visible intervals kept in
 * TimeIntervals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;
using ZallaFen.DBConnection;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraPrinting;

namespace ZenlaVik
{
    /// <summary>
    /// Form that hosts the scheduler in pnlCalendar and the navigation controls in pnlSettings. The
    /// public fields mCalView, mdStartDateTime and msSQLString are read in Load and ReQuery, so
    /// they can be set between construction and Show. CreateScheduler, called from the constructor,
    /// navigates to whatever mdStartDateTime holds at that moment, and Load navigates again with
    /// the value set by then.
    /// </summary>
    public class frmRessourceScheduler : DevExpress.XtraEditors.XtraForm
    {
        #region constants

        /// <summary>
        /// These texts are both the combo items and the case labels in SetViewType and
        /// UpdateControls, so changing one constant changes the display and the mapping together.
        /// csViewTypeScheduler stands for the Timeline view.
        /// </summary>
        private const string csViewTypeScheduler = "Scheduler";
        private const string csViewTypeMonth = "ganzer Monat";
        private const string csViewTypeWeek = "ganze Woche";
        private const string csViewTypeWorkWeek = "Arbeitswoche";
        private const string csViewTypeDay = "einzelner Tag";

        /// <summary>
        /// SetGroupType and UpdateControls handle all three texts, while SetupComboGroups puts only
        /// csGroupTypeRessource and csGroupTypeNone into the list.
        /// </summary>
        private const string csGroupTypeRessource = "nach Ressourcen";
        private const string csGroupTypeNone = "keine";
        private const string csGroupTypeDate = "nach Datum";

        /// <summary>
        /// Offsets added to IdAuto to form LabelId in TypeAssociatedDocDatas mode. The handlers
        /// find the offset again from the first letter of ResourceId and subtract it. Example: a
        /// room booking with IdAuto 42 gets LabelId 300042, and DetailsUpdate then reads record
        /// "42". cintAppointments and cintActivities are added to a counter instead, because those
        /// rows are keyed through the ID custom field.
        /// </summary>
        private const Int32 cintEmployees = 100000;
        private const Int32 cintInstruments = 200000;
        private const Int32 cintRooms = 300000;
        private const Int32 cintAppointments = 400000;
        private const Int32 cintActivities = 500000;

        #endregion constants

        #region variables

        /// <summary>
        /// Start view. Load assigns it to the scheduler, and SetupComboViews preselects the
        /// matching combo text.
        /// </summary>
        public SchedulerViewType mCalView = SchedulerViewType.Timeline;
        /// <summary>
        /// Date the scheduler shows. datGoToDate changes it, and UpdateControls jumps back to it
        /// whenever the active view changes, so switching views keeps this date.
        /// </summary>
        public DateTime mdStartDateTime;
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Query that ReQuery runs to reload mdtRecords. While it is empty, ReQuery returns at once
        /// and the display is not reloaded after a dialog saves.
        /// </summary>
        public string msSQLString = "";
        /// <summary>
        /// Column of mdtRecords that holds the resource id. DisplayValues groups on it. For
        /// TypeAppointments, its value ("IdEmployee" or "AppointmentType") decides which
        /// appointment field receives a dragged resource id.
        /// </summary>
        private string msRessourceField = "";
        /// <summary>
        /// Column holding the caption of each resource. It is grouped together with
        /// msRessourceField.
        /// </summary>
        private string msRessourceNameField = "";
        /// <summary>
        /// Replaced, not reused: CreateScheduler disposes any existing control and builds a new one
        /// with freshly attached handlers.
        /// </summary>
        private SDSchedulerControl Scheduler;
        /// <summary>
        /// Backing field of TimeIntervals. Null means the next read fills it.
        /// </summary>
        private TimeIntervalCollection clsTimeIntervalls;
        /// <summary>
        /// Source rows for resources and appointments, also searched by the image and colour
        /// handlers. ReQuery swaps in a new table.
        /// </summary>
        private DataTable mdtRecords;
        /// <summary>
        /// Selects the table, the key and the dialog in every switch of this form.
        /// </summary>
        private AppRoutines.RessourceTemplateType mType;
        /// <summary>
        /// Set by SetupUserRights. DetailsUpdate, DetailsDelete, DetailsEdit and the copy and split
        /// menu items check these flags before touching the database.
        /// </summary>
        private bool mbNewAllowed;
        private bool mbEditAllowed;
        private bool mbDeleteAllowed;

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private SDDateTimePicker datGoToDate;
        private SDComboBox cmbViewTypes;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl pnlSettings;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.PanelControl pnlCalendar;
        private SDComboBox cmbGroupTypes;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnScales;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region public procedures

        /// <summary>
        /// The DataTable is stored by reference, not copied, so ReQuery's Clear empties the same
        /// instance the caller passed. CreateScheduler runs here so that Scheduler is non-null
        /// before Load and the event handlers use it.
        /// </summary>
        public frmRessourceScheduler(
            AppSettings clsX,
            string RessourceField,
            string RessourceNameField,
            DataTable Records,
            AppRoutines.RessourceTemplateType TempType)
        {
            //must be called before InitializeComponent
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            // SetupForm is called only after InitializeComponent, once the designer controls
            // exist.
            mclsAppSettings.SetupForm(this);
            mdtRecords = Records;
            msRessourceField = RessourceField;
            msRessourceNameField = RessourceNameField;
            mType = TempType;
            // Builds the scheduler last, after mType is known, because its drag option between
            // resources depends on the template type.
            CreateScheduler();
        }

        #endregion

        #region private procedures

        /// <summary>
        /// Filled lazily. On the first read it takes the visible intervals of the active view, or
        /// an empty collection when no scheduler exists yet. Once filled, it is returned unchanged
        /// until the setter replaces it. CreateScheduler sets it just before disposing the old
        /// control, and ReQuery hands it to the new view.
        /// </summary>
        private TimeIntervalCollection TimeIntervals
        {
            get
            {
                if (clsTimeIntervalls == null)
                {
                    if (Scheduler == null)
                    {
                        clsTimeIntervalls = new TimeIntervalCollection();
                    }
                    else
                    {
                        clsTimeIntervalls = Scheduler.ActiveView.GetVisibleIntervals();
                    }
                }
                return clsTimeIntervalls;
            }
            set
            {
                clsTimeIntervalls = value;
            }
        }

        #region windows forms designer component

        /// <summary>
        /// Designer layout. panelControl1 fills the form. pnlCalendar above it receives the
        /// scheduler at runtime. pnlSettings, docked at the bottom, holds the date picker, the view
        /// and grouping combos, and the scales, print and cancel buttons. The control events this
        /// form uses are wired here, except the scheduler's, which CreateScheduler attaches.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem49 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem50 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem51 = new DevExpress.Utils.ToolTipTitleItem();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pnlCalendar = new DevExpress.XtraEditors.PanelControl();
            this.pnlSettings = new DevExpress.XtraEditors.PanelControl();
            this.btnScales = new DevExpress.XtraEditors.SimpleButton();
            this.cmbGroupTypes = new ZallaFen.Controls.IO.SDComboBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cmbViewTypes = new ZallaFen.Controls.IO.SDComboBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.datGoToDate = new ZallaFen.Controls.SDDateTimePicker();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCalendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).BeginInit();
            this.pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroupTypes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbViewTypes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datGoToDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datGoToDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.pnlCalendar);
            this.panelControl1.Controls.Add(this.pnlSettings);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(668, 411);
            this.panelControl1.TabIndex = 14;
            // 
            // pnlCalendar
            // 
            this.pnlCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCalendar.Location = new System.Drawing.Point(2, 4);
            this.pnlCalendar.Name = "pnlCalendar";
            this.pnlCalendar.Size = new System.Drawing.Size(664, 345);
            this.pnlCalendar.TabIndex = 38;
            // 
            // pnlSettings
            // 
            this.pnlSettings.Controls.Add(this.btnScales);
            this.pnlSettings.Controls.Add(this.cmbGroupTypes);
            this.pnlSettings.Controls.Add(this.labelControl3);
            this.pnlSettings.Controls.Add(this.btnPrint);
            this.pnlSettings.Controls.Add(this.btnCancel);
            this.pnlSettings.Controls.Add(this.cmbViewTypes);
            this.pnlSettings.Controls.Add(this.labelControl1);
            this.pnlSettings.Controls.Add(this.labelControl2);
            this.pnlSettings.Controls.Add(this.datGoToDate);
            this.pnlSettings.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSettings.Location = new System.Drawing.Point(2, 353);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(664, 56);
            this.pnlSettings.TabIndex = 37;
            // 
            // btnScales
            // 
            this.btnScales.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScales.Appearance.Options.UseFont = true;
            this.btnScales.Location = new System.Drawing.Point(425, 23);
            this.btnScales.Name = "btnScales";
            this.btnScales.Size = new System.Drawing.Size(104, 24);
            toolTipTitleItem49.Text = "Zeitabstände";
            superToolTip19.Items.Add(toolTipTitleItem49);
            this.btnScales.SuperTip = superToolTip19;
            this.btnScales.TabIndex = 42;
            this.btnScales.Text = "Zeitabstände...";
            this.btnScales.Click += new System.EventHandler(this.btnScales_Click);
            // 
            // cmbGroupTypes
            // 
            this.cmbGroupTypes.DataField = "";
            this.cmbGroupTypes.DataSource = null;
            this.cmbGroupTypes.DisplayMember = "";
            this.cmbGroupTypes.EditValueAsSelected = false;
            this.cmbGroupTypes.Location = new System.Drawing.Point(287, 27);
            this.cmbGroupTypes.MaxLength = 0;
            this.cmbGroupTypes.Name = "cmbGroupTypes";
            this.cmbGroupTypes.Properties.Appearance.Options.UseFont = true;
            this.cmbGroupTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbGroupTypes.ReadOnly = false;
            this.cmbGroupTypes.Size = new System.Drawing.Size(107, 21);
            this.cmbGroupTypes.TabIndex = 41;
            this.cmbGroupTypes.TypeCode = ZallaFen.Controls.IO.SDComboBox.ComboListTypes.ConstantWithoutCode;
            this.cmbGroupTypes.ValueMember = "";
            this.cmbGroupTypes.SelectedIndexChanged += new System.EventHandler(this.cmbGroupTypes_SelectedIndexChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(289, 10);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(67, 14);
            this.labelControl3.TabIndex = 40;
            this.labelControl3.Text = "Gruppierung";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(572, 10);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem50.Text = "Drucken";
            superToolTip20.Items.Add(toolTipTitleItem50);
            this.btnPrint.SuperTip = superToolTip20;
            this.btnPrint.TabIndex = 38;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(618, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem51.Text = "Abbrechen";
            superToolTip21.Items.Add(toolTipTitleItem51);
            this.btnCancel.SuperTip = superToolTip21;
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbViewTypes
            // 
            this.cmbViewTypes.DataField = "";
            this.cmbViewTypes.DataSource = null;
            this.cmbViewTypes.DisplayMember = "";
            this.cmbViewTypes.EditValueAsSelected = false;
            this.cmbViewTypes.Location = new System.Drawing.Point(148, 27);
            this.cmbViewTypes.MaxLength = 0;
            this.cmbViewTypes.Name = "cmbViewTypes";
            this.cmbViewTypes.Properties.Appearance.Options.UseFont = true;
            this.cmbViewTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbViewTypes.ReadOnly = false;
            this.cmbViewTypes.Size = new System.Drawing.Size(107, 21);
            this.cmbViewTypes.TabIndex = 35;
            this.cmbViewTypes.TypeCode = ZallaFen.Controls.IO.SDComboBox.ComboListTypes.ConstantWithoutCode;
            this.cmbViewTypes.ValueMember = "";
            this.cmbViewTypes.SelectedIndexChanged += new System.EventHandler(this.cmbViewTypes_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 32;
            this.labelControl1.Text = "gehe zu Datum";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(148, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(40, 14);
            this.labelControl2.TabIndex = 34;
            this.labelControl2.Text = "Ansicht";
            // 
            // datGoToDate
            // 
            this.datGoToDate.DataField = "";
            this.datGoToDate.EditValue = null;
            this.datGoToDate.Location = new System.Drawing.Point(12, 27);
            this.datGoToDate.Modified = true;
            this.datGoToDate.Name = "datGoToDate";
            this.datGoToDate.Properties.Appearance.Options.UseFont = true;
            this.datGoToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datGoToDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datGoToDate.ReadOnly = false;
            this.datGoToDate.Size = new System.Drawing.Size(107, 21);
            this.datGoToDate.TabIndex = 31;
            this.datGoToDate.EditValueChanged += new System.EventHandler(this.datGoToDate_EditValueChanged);
            // 
            // toolTipController1
            // 
            this.toolTipController1.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.toolTipController1_BeforeShow);
            // 
            // frmRessourceScheduler
            // 
            this.ClientSize = new System.Drawing.Size(668, 411);
            this.Controls.Add(this.panelControl1);
            this.Name = "frmRessourceScheduler";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Ressourcen";
            this.Load += new System.EventHandler(this.frmRessourceScheduler_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCalendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSettings)).EndInit();
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroupTypes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbViewTypes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datGoToDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datGoToDate.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Returns ZallaFen's border painter with the global default font name instead of the
        /// standard skin painter.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        #endregion

        #region procedures for formular handling

        /// <summary>
        /// Order matters. The view type is set before SetupComboViews selects the same text. The
        /// combo selections raise SelectedIndexChanged, which applies view and grouping again
        /// through SetViewType and SetGroupType. SetupUserRights and DisplayValues need the
        /// scheduler built in the constructor. The three extra scales are added hidden and
        /// disabled. Setting datGoToDate last can raise EditValueChanged, which navigates and
        /// stores the same date once more. Exceptions are shown and the form stays open.
        /// </summary>
        private void frmRessourceScheduler_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                Scheduler.ActiveViewType = mCalView;
                SetupComboGroups();
                SetupComboViews();
                SetupUserRights();
                DisplayValues();
                // Each call appends a fixed-interval scale with 24-hour labels. Passing false
                // makes the scale both invisible and disabled until something changes it, such as
                // the scales dialog.
                AddTimeScale(new TimeSpan(4, 0, 0), "4 Stunden", "HH:mm", false);
                AddTimeScale(new TimeSpan(6, 0, 0), "6 Stunden", "HH:mm", false);
                AddTimeScale(new TimeSpan(12, 0, 0), "halber Tag", "HH:mm", false);
                Scheduler.GroupType = SchedulerGroupType.Resource;
                Scheduler.GoToDate(mdStartDateTime);
                datGoToDate.DateTime = mdStartDateTime;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// SetIniFormValues runs first, on every Dispose call whatever the disposing flag is. Then
        /// the designer container and the base form are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Navigates at once and stores the date, so UpdateControls can restore it after a view
        /// change.
        /// </summary>
        private void datGoToDate_EditValueChanged(object sender, EventArgs e)
        {
            Scheduler.GoToDate(datGoToDate.DateTime);
            mdStartDateTime = datGoToDate.DateTime;
        }

        /// <summary>
        /// Combo text maps to a scheduler view through SetViewType. Text that matches no constant
        /// changes nothing.
        /// </summary>
        private void cmbViewTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetViewType();
        }

        /// <summary>
        /// Grouping follows the combo text through SetGroupType, with the same rule for unknown
        /// text.
        /// </summary>
        private void cmbGroupTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetGroupType();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Printing goes through the scheduler's own print options dialog.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Scheduler.ShowPrintOptionsForm();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportScheduler();
        }

        /// <summary>
        /// Opens the scales dialog on the timeline's scale collection.
        /// </summary>
        private void btnScales_Click(object sender, EventArgs e)
        {
            EditTimeScales();
        }

        /// <summary>
        /// The storage raises this before it applies a change. DetailsUpdate writes the
        /// appointment's current start, end and resource to the database. e.Cancel is not set here,
        /// so the change stays on screen even when DetailsUpdate writes nothing because rights are
        /// missing or the record is not found.
        /// </summary>
        private void SchedulerStorage_AppointmentChanging(object sender, PersistentObjectCancelEventArgs e)
        {
            Appointment appointment = (Appointment)e.Object;
            if (appointment != null)
            {
                DetailsUpdate(appointment);
            }
        }

        /// <summary>
        /// Cancels the deletion in the scheduler unless DetailsDelete reports that the database row
        /// was deleted, so the appointment stays visible whenever the delete returns false. A null
        /// object is let through without a database call.
        /// </summary>
        private void Storage_AppointmentDeleting(object sender, PersistentObjectCancelEventArgs e)
        {
            Appointment appointment = (Appointment)e.Object;
            if (appointment != null)
            {
                bool bDelete = DetailsDelete(appointment);
                if (!bDelete)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Setting Handled to true suppresses the built-in DevExpress appointment form for every
        /// appointment. DisplayValues gives each loaded appointment a LabelId (IdAuto, an offset
        /// IdAuto, or the row position plus one), so a LabelId of 0 is treated as an appointment
        /// the user has just drawn, and DetailsEdit takes its add path.
        /// </summary>
        private void Scheduler_EditAppointmentFormShowing(object sender, AppointmentFormEventArgs e)
        {
            e.Handled = true;
            bool bAdd = false;
            Appointment ap = e.Appointment;
            if (ap != null)
            {
                if (ap.LabelId == 0)
                {
                    bAdd = true;
                }
                DetailsEdit(bAdd, ap);
            }
        }

        /// <summary>
        /// Adds at most one status image per appointment, looked up in mdtRecords rather than in
        /// the database. The flags are checked in sequence, and a later true flag overwrites an
        /// earlier one. Example for TypeAppointments: a row that is both approved and processed
        /// ends with index 95, not 83. If IntImage is still -1, no image is added.
        /// </summary>
        private void Scheduler_InitAppointmentImages(object sender, AppointmentImagesEventArgs e)
        {
            if (e.Appointment != null)
            {
                int index = e.Appointment.LabelId;
                int IntImage = -1;
                DataRow[] dra = null;
                string sId;
                switch (mType)
                {
                    case AppRoutines.RessourceTemplateType.TypeInstruments:
                    case AppRoutines.RessourceTemplateType.TypeWorkingTimes:
                    case AppRoutines.RessourceTemplateType.TypeRooms:
                        // The filter compares IdAuto with the LabelId as a number, and only the
                        // first matching row is used.
                        dra = mdtRecords.Select("IdAuto=" + index.ToString());
                        if (dra.Length > 0 && dra[0] != null)
                        {
                        bool bo1 = DataHandler.CBoolean(dra[0]["IsPlanned"]);
                        bool bfp = DataHandler.CBoolean(dra[0]["IsCompletelyProcessed"]);
                        if (bo1)
                        {
                            IntImage = 35;
                        }
                        // If both flags are true, the completely-processed image wins because it
                        // is assigned last.
                        if (bfp)
                        {
                            IntImage = 95;
                        }
                        if (IntImage != -1)
                        {
                            AppointmentImageInfoCollection Images = e.ImageInfoList;
                            AppointmentImageInfo Info = new AppointmentImageInfo();
                            Info.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, IntImage);
                            Images.Add(Info);
                            }
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeAppointments:
                        sId = DataHandler.CString(e.Appointment.CustomFields["ID"]);
                        // Appointments are matched through the ID custom field, because their
                        // LabelId is only a row position.
                        dra = mdtRecords.Select("ID='" + sId + "'");
                        if (dra.Length > 0 && dra[0] != null)
                        {
                            bool bApprove = DataHandler.CBoolean(dra[0]["IsApproved"]);
                            bool bProcessed = DataHandler.CBoolean(dra[0]["IsProcessed"]);
                            bool bExport = DataHandler.CBoolean(dra[0]["Export"]);
                            if (bApprove)
                            {
                                IntImage = 83;
                            }
                            if (bExport)
                            {
                                IntImage = 114;
                            }
                            if (bProcessed)
                            {
                                IntImage = 95;
                            }
                            if (IntImage != -1)
                            {
                                AppointmentImageInfoCollection Images = e.ImageInfoList;
                                AppointmentImageInfo Info = new AppointmentImageInfo();
                                Info.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, IntImage);
                                Images.Add(Info);
                            }
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeAssociatedDocDatas:
                        // Associated data uses the same planned and completely-processed columns
                        // as the single-table types.
                        dra = mdtRecords.Select("IdAuto=" + index.ToString());
                        if (dra.Length > 0 && dra[0] != null)
                        {
                            bool bo1 = DataHandler.CBoolean(dra[0]["IsPlanned"]);
                            bool bfp = DataHandler.CBoolean(dra[0]["IsCompletelyProcessed"]);
                            if (bo1)
                            {
                                IntImage = 35;
                            }
                            if (bfp)
                            {
                                IntImage = 95;
                            }
                            if (IntImage != -1)
                            {
                                AppointmentImageInfoCollection Images = e.ImageInfoList;
                                AppointmentImageInfo Info = new AppointmentImageInfo();
                                Info.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, IntImage);
                                Images.Add(Info);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps the combos and the date in step when the scheduler changes its active view.
        /// </summary>
        private void Scheduler_ActiveViewChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// When the appointment shows no text, its tooltip at least carries the start in the
        /// general short date and time format ("g"). The colour is applied to every appointment
        /// that has one.
        /// </summary>
        private void Scheduler_AppointmentViewInfoCustomizing(object sender, AppointmentViewInfoCustomizingEventArgs e)
        {
            if (e.ViewInfo.Appointment != null)
            {
                if (e.ViewInfo.DisplayText == String.Empty)
                {
                    e.ViewInfo.ToolTipText = String.Format("Beginn {0:g}", e.ViewInfo.Appointment.Start);
                }
                SetAppointmentColor(e.ViewInfo);
            }
        }
        
        /// <summary>
        /// Hides entries by comparing their captions with these German texts, including the &amp;
        /// hotkey markers, so entries whose captions differ stay visible. In TypeAppointments mode,
        /// the menu with id DefaultMenu gets two extra entries, copy and split, which act on the
        /// current selection.
        /// </summary>
        private void Scheduler_PreparePopupMenu(object sender, PreparePopupMenuEventArgs e)
        {
            for (int i = 0; i < e.Menu.Items.Count; i++)
            {
                if (e.Menu.Items[i].Caption == "Neue Termin&serie" || e.Menu.Items[i].Caption == "Neue Ereignisserie" || e.Menu.Items[i].Caption == "&Beschriftung" || e.Menu.Items[i].Caption == "&Anzeigen als")
                {
                    e.Menu.Items[i].Visible = false;
                }
            }

            if (e.Menu.Id == SchedulerMenuItemId.DefaultMenu && mType == AppRoutines.RessourceTemplateType.TypeAppointments)
            {
                DevExpress.Utils.Menu.DXMenuItem item = new DevExpress.Utils.Menu.DXMenuItem();
                item.Caption = "Termin kopieren";
                item.BeginGroup = true;
                item.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 18);
                item.Click += new EventHandler(this.copyAppointment_Click);
                e.Menu.Items.Add(item);

                item = new DevExpress.Utils.Menu.DXMenuItem();
                item.Caption = "Termin splitten";
                item.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 85);
                item.Click += new EventHandler(this.cutAppointment_Click);
                e.Menu.Items.Add(item);
            }
        }

        /// <summary>
        /// Works only on exactly one selected appointment. More than one shows a message, and none
        /// does nothing. With edit rights and a readable row, it saves a duplicate of the
        /// Appointments row under a new GUID. It then opens the edit dialog for the selected
        /// appointment ap, keyed by its ID, and ReQuery reloads so the copy appears.
        /// </summary>
        private void copyAppointment_Click(object sender, EventArgs e)
        {
            try
            {
                if (Scheduler.SelectedAppointments.Count > 1)
                {
                    mclsAppSettings.DisplayMessage("Es darf nur ein Termin selektiert sein, wenn Termine kopiert werden !");
                    return;
                }

                if (Scheduler.SelectedAppointments.Count == 1)
                {
                    Appointment ap = Scheduler.SelectedAppointments[0];
                    if (ap != null)
                    {
                        if (ap.CustomFields["ID"] != null)
                        {
                            Tables.Appointments tbl = new Tables.Appointments(mclsAppSettings.Connection);
                            // When edit rights are missing or Read returns false, nothing is
                            // duplicated.
                            if (mbEditAllowed && tbl.Read(DataHandler.CString(ap.CustomFields["ID"]), ExHandler.enuExHandling.NoHandling))
                            {
                                tbl.Duplicate();
                                // Assigned after Duplicate, so the value written by Update is the
                                // new GUID.
                                tbl.ID = System.Guid.NewGuid().ToString();
                                tbl.Update();
                                DetailsEdit(false, ap);
                                ReQuery();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.DisplayOnly);
            }
        }

        /// <summary>
        /// Splits the selected appointment at the midpoint of its stored times into two rows, with
        /// the same selection checks as copying. Example: 08:00 to 12:00 gives a difference of 4
        /// hours. The original row is shortened to end at 10:00, and a new row with a fresh GUID
        /// ends at the saved end, 12:00.
        /// </summary>
        private void cutAppointment_Click(object sender, EventArgs e)
        {
            try
            {
                if (Scheduler.SelectedAppointments.Count > 1)
                {
                    mclsAppSettings.DisplayMessage("Es darf nur ein Termin selektiert sein, wenn Termine kopiert werden !");
                    return;
                }
                if (Scheduler.SelectedAppointments.Count == 1)
                {
                    Appointment ap = Scheduler.SelectedAppointments[0];
                    if (ap != null)
                    {
                        if (ap.CustomFields["ID"] != null)
                        {
                            Tables.Appointments tbl = new Tables.Appointments(mclsAppSettings.Connection);
                            if (mbEditAllowed && tbl.Read(DataHandler.CString(ap.CustomFields["ID"]), ExHandler.enuExHandling.NoHandling))
                            {
                                DateTime dtStart = DataHandler.CDate(tbl.Begins);
                                DateTime dtEnd = DataHandler.CDate(tbl.Ends);
                                // TotalHours keeps fractions, so a 3-hour appointment starting
                                // 09:00 is cut at 10:30.
                                TimeSpan diff = dtEnd - dtStart;
                                tbl.Edit();
                                tbl.Ends = dtStart.AddHours(diff.TotalHours / 2);
                                tbl.Update();
                                // The original's ParamString is kept across Add and assigned to
                                // the new row, so the second half carries it over.
                                ParamString tmpParam = tbl.ParamString;
                                tbl.Add();
                                tbl.ParamString = tmpParam;
                                tbl.ID = System.Guid.NewGuid().ToString();
                                // Begins is assigned from tbl.Ends, and Ends from dtEnd, the end
                                // read before the first half was shortened.
                                tbl.Begins = tbl.Ends;
                                tbl.Ends = dtEnd;
                                tbl.Update();
                                // DetailsEdit opens the dialog for the original appointment, then
                                // ReQuery shows both halves.
                                DetailsEdit(false, ap);
                                ReQuery();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.DisplayOnly);
            }
        }

        #endregion

        #region combo handling

        /// <summary>
        /// Selecting the first item raises SelectedIndexChanged, which sets resource grouping
        /// through SetGroupType.
        /// </summary>
        private void SetupComboGroups()
        {
            cmbGroupTypes.Properties.Items.Add(csGroupTypeRessource);
            cmbGroupTypes.Properties.Items.Add(csGroupTypeNone);
            cmbGroupTypes.SelectedItem = csGroupTypeRessource;
        }

        /// <summary>
        /// Items are added before the preselection so the selected text exists in the list. The
        /// switch covers the five offered view types, and any other mCalView leaves no item
        /// selected.
        /// </summary>
        private void SetupComboViews()
        {
            cmbViewTypes.Properties.Items.Add(csViewTypeScheduler);
            cmbViewTypes.Properties.Items.Add(csViewTypeWorkWeek);
            cmbViewTypes.Properties.Items.Add(csViewTypeWeek);
            cmbViewTypes.Properties.Items.Add(csViewTypeMonth);
            cmbViewTypes.Properties.Items.Add(csViewTypeDay);

            switch (mCalView)
            {
                case SchedulerViewType.Day:
                    cmbViewTypes.SelectedItem = csViewTypeDay;
                    break;
                case SchedulerViewType.WorkWeek:
                    cmbViewTypes.SelectedItem = csViewTypeWorkWeek;
                    break;
                case SchedulerViewType.Week:
                    cmbViewTypes.SelectedItem = csViewTypeWeek;
                    break;
                case SchedulerViewType.Month:
                    cmbViewTypes.SelectedItem = csViewTypeMonth;
                    break;
                case SchedulerViewType.Timeline:
                    cmbViewTypes.SelectedItem = csViewTypeScheduler;
                    break;
            }
        }

        #endregion

        #region scheduler handling

        /// <summary>
        /// Discards any existing scheduler, first keeping its visible intervals in TimeIntervals,
        /// and builds a new one with every option and handler. Work time and visible time for the
        /// day and work-week views come from ini strings through TimeSpan.Parse. Text that Parse
        /// cannot read throws, the catch shows the error, and the later steps, including adding the
        /// control to pnlCalendar, do not run.
        /// </summary>
        private void CreateScheduler()
        {
            try
            {
                if (Scheduler != null)
                {
                    // Read before the old control is removed and disposed, while its active view
                    // is still usable.
                    TimeIntervals = Scheduler.ActiveView.GetVisibleIntervals();
                    pnlCalendar.Controls.Remove(Scheduler);
                    Scheduler.Dispose();
                    Scheduler = null;
                }
                Scheduler = new SDSchedulerControl();
                Scheduler.Name = "RessourceScheduler";
                Scheduler.BeginInit();
                Scheduler.Bounds = new Rectangle(5, 5, 100, 100);
                Scheduler.OptionsView.ToolTipVisibility = ToolTipVisibility.Always;
                Scheduler.ToolTipController = toolTipController1;
                Scheduler.ToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
                Scheduler.TimelineView.AppointmentDisplayOptions.TimeDisplayType = AppointmentTimeDisplayType.Auto;
                Scheduler.DayView.AppointmentDisplayOptions.ShowShadows = true;
                Scheduler.DayView.AppointmentDisplayOptions.TimeDisplayType = AppointmentTimeDisplayType.Auto;
                Scheduler.DayView.WorkTime = new TimeOfDayInterval(TimeSpan.Parse(mclsAppSettings.IniValues.AppointmentWorkTimeStart), TimeSpan.Parse(mclsAppSettings.IniValues.AppointmentWorkTimeEnd));
                // The work-week view shares the day view's work time, and below also its visible
                // time, so both views show the same hours.
                Scheduler.WorkWeekView.WorkTime = Scheduler.DayView.WorkTime;
                Scheduler.DayView.VisibleTime = new TimeOfDayInterval(TimeSpan.Parse(mclsAppSettings.IniValues.AppointmentCalendarTimeStart), TimeSpan.Parse(mclsAppSettings.IniValues.AppointmentCalendarTimeEnd));
                Scheduler.WorkWeekView.VisibleTime = Scheduler.DayView.VisibleTime;
                Scheduler.TimelineView.TimelineScrollBarVisible = true;
                // Each rebuild starts from the default scales. AddTimeScale is called only from
                // Load.
                Scheduler.TimelineView.Scales.LoadDefaults();
                // Existing rulers are removed so each view shows only the single ruler added
                // below.
                Scheduler.DayView.TimeRulers.Clear();
                Scheduler.WorkWeekView.TimeRulers.Clear();
                // One TimeRuler instance serves both views, showing the current time in the client
                // time zone.
                TimeRuler rueler = new TimeRuler();
                rueler.ShowCurrentTime = true;
                rueler.Visible = true;
                rueler.UseClientTimeZone = true;
                Scheduler.DayView.TimeRulers.Add(rueler);
                Scheduler.WorkWeekView.TimeRulers.Add(rueler);
                Scheduler.DayView.DateTimeScrollbarVisible = true;

                // Dragging between resources is set to None only for TypeAppointments. Every other
                // template type uses Custom.
                switch (mType)
                {
                    case AppRoutines.RessourceTemplateType.TypeInstruments:
                        Scheduler.OptionsCustomization.AllowAppointmentDragBetweenResources = UsedAppointmentType.Custom;
                        break;
                    case AppRoutines.RessourceTemplateType.TypeWorkingTimes:
                        Scheduler.OptionsCustomization.AllowAppointmentDragBetweenResources = UsedAppointmentType.Custom;
                        break;
                    case AppRoutines.RessourceTemplateType.TypeRooms:
                        Scheduler.OptionsCustomization.AllowAppointmentDragBetweenResources = UsedAppointmentType.Custom;
                        break;
                    case AppRoutines.RessourceTemplateType.TypeAppointments:
                        Scheduler.OptionsCustomization.AllowAppointmentDragBetweenResources = UsedAppointmentType.None;
                        break;
                    case AppRoutines.RessourceTemplateType.TypeAssociatedDocDatas:
                        Scheduler.OptionsCustomization.AllowAppointmentDragBetweenResources = UsedAppointmentType.Custom;
                        break;
                }

                // The storage is created with the form's components container, so that container
                // disposes it. Each rebuild starts with a fresh, empty storage.
                Scheduler.Storage = new SchedulerStorage(components);
                // Handlers are attached to the new control and its storage on every rebuild. The
                // old control has been disposed by then, so each event reaches this form's handler
                // once.
                Scheduler.InitAppointmentImages += new AppointmentImagesEventHandler(Scheduler_InitAppointmentImages);
                Scheduler.PreparePopupMenu += new PreparePopupMenuEventHandler(Scheduler_PreparePopupMenu);
                Scheduler.Storage.AppointmentChanging += new PersistentObjectCancelEventHandler(SchedulerStorage_AppointmentChanging);
                Scheduler.Storage.AppointmentDeleting += new PersistentObjectCancelEventHandler(this.Storage_AppointmentDeleting);
                Scheduler.EditAppointmentFormShowing += new AppointmentFormEventHandler(Scheduler_EditAppointmentFormShowing);
                Scheduler.AppointmentViewInfoCustomizing += new AppointmentViewInfoCustomizingEventHandler(Scheduler_AppointmentViewInfoCustomizing);
                Scheduler.ActiveViewChanged += new EventHandler(Scheduler_ActiveViewChanged);

                // The ID mapping must exist before DisplayValues writes CustomFields["ID"].
                AddCustomFields();

                // Added to the panel and docked before EndInit. GoToDate uses mdStartDateTime as
                // set so far.
                pnlCalendar.Controls.AddRange(new System.Windows.Forms.Control[] { Scheduler });
                Scheduler.Dock = System.Windows.Forms.DockStyle.Fill;
                Scheduler.EndInit();
                Scheduler.GoToDate(mdStartDateTime);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// The storage here has no data source, so the "ID" value exists only as set on each
        /// appointment in code. The handlers read it back as the record key for appointments,
        /// history and associated appointments.
        /// </summary>
        private void AddCustomFields()
        {
            AppointmentCustomFieldMapping cf = new AppointmentCustomFieldMapping();
            cf.Member = "ID";
            cf.Name = "ID";
            cf.ValueType = FieldValueType.Object;

            Scheduler.Storage.Appointments.CustomFieldMappings.Add(cf);
        }

        /// <summary>
        /// First sets the three flags: from permission keys (A1 for new, A2 for edit, A3 for
        /// delete) for instruments, working times and rooms, and to true for appointments and
        /// associated data. Then, if a scheduler exists, it maps the flags to the customization
        /// options. Missing create or edit rights switch AllowDisplayAppointmentForm to Always, and
        /// DetailsEdit checks the same flags again before opening a dialog.
        /// </summary>
        private void SetupUserRights()
        {
            try
            {
                switch (mType)
                {
                    case AppRoutines.RessourceTemplateType.TypeInstruments:
                        mbNewAllowed = mclsAppSettings.UserHasPermission("SCHEDULER_A1", "Scheduler_AllowEdit_Instruments");
                        mbEditAllowed = mclsAppSettings.UserHasPermission("SCHEDULER_A2", "Scheduler_AllowEdit_Instruments");
                        mbDeleteAllowed = mclsAppSettings.UserHasPermission("SCHEDULER_A3", "Scheduler_AllowEdit_Instruments");
                        break;
                    case AppRoutines.RessourceTemplateType.TypeWorkingTimes:
                        mbNewAllowed = mclsAppSettings.UserHasPermission("SCHEDULER_A1", "Scheduler_AllowEdit_WorkTimes");
                        mbEditAllowed = mclsAppSettings.UserHasPermission("SCHEDULER_A2", "Scheduler_AllowEdit_WorkTimes");
                        mbDeleteAllowed = mclsAppSettings.UserHasPermission("SCHEDULER_A3", "Scheduler_AllowEdit_WorkTimes");
                        break;
                    case AppRoutines.RessourceTemplateType.TypeRooms:
                        mbNewAllowed = mclsAppSettings.UserHasPermission("SCHEDULER_A1", "Scheduler_AllowEdit_Rooms");
                        mbEditAllowed = mclsAppSettings.UserHasPermission("SCHEDULER_A2", "Scheduler_AllowEdit_Rooms");
                        mbDeleteAllowed = mclsAppSettings.UserHasPermission("SCHEDULER_A3", "Scheduler_AllowEdit_Rooms");
                        break;
                    case AppRoutines.RessourceTemplateType.TypeAssociatedDocDatas:
                        mbNewAllowed = true;
                        mbEditAllowed = true;
                        mbDeleteAllowed = true;
                        break;
                    case AppRoutines.RessourceTemplateType.TypeAppointments:
                        mbNewAllowed = true;
                        mbEditAllowed = true;
                        mbDeleteAllowed = true;
                        break;
                }

                // The flags are set even without a scheduler; only the option mapping needs one.
                if (Scheduler == null)
                {
                    return;
                }

                // Copying by drag is off in every mode. TypeAppointments offers copying only
                // through the context menu entry.
                Scheduler.OptionsCustomization.AllowAppointmentCopy = UsedAppointmentType.None;
                Scheduler.OptionsCustomization.AllowDisplayAppointmentForm = AllowDisplayAppointmentForm.Auto;
                Scheduler.OptionsCustomization.AllowInplaceEditor = UsedAppointmentType.Custom;

                if (mbNewAllowed)
                {
                    Scheduler.OptionsCustomization.AllowAppointmentCreate = UsedAppointmentType.Custom;
                }
                else
                {
                    Scheduler.OptionsCustomization.AllowAppointmentCreate = UsedAppointmentType.None;
                    Scheduler.OptionsCustomization.AllowDisplayAppointmentForm = AllowDisplayAppointmentForm.Always;
                }
                
                if (mbEditAllowed)
                {
                    Scheduler.OptionsCustomization.AllowAppointmentDrag = UsedAppointmentType.Custom;
                    Scheduler.OptionsCustomization.AllowAppointmentEdit = UsedAppointmentType.Custom;
                }
                else
                {
                    Scheduler.OptionsCustomization.AllowAppointmentDrag = UsedAppointmentType.None;
                    Scheduler.OptionsCustomization.AllowAppointmentEdit = UsedAppointmentType.None;
                    Scheduler.OptionsCustomization.AllowDisplayAppointmentForm = AllowDisplayAppointmentForm.Always;
                }

                if (mbDeleteAllowed)
                {
                    Scheduler.OptionsCustomization.AllowAppointmentDelete = UsedAppointmentType.Custom;
                }
                else
                {
                    Scheduler.OptionsCustomization.AllowAppointmentDelete = UsedAppointmentType.None;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Writes the appointment's current start, end and, where the type allows, resource into
        /// its database row. The row key is LabelId for the three single-table types and the ID
        /// custom field for appointments. For associated data it is LabelId minus the offset chosen
        /// by the first letter of ResourceId, or the ID field. Without edit rights, or when Read
        /// finds no row, it returns without writing. Exceptions are shown.
        /// </summary>
        private void DetailsUpdate(Appointment ap)
        {
            try
            {
                string sAuto = "";
                switch (mType)
                {
                    case AppRoutines.RessourceTemplateType.TypeInstruments:
                        ZenlaVik.Tables.Instruments_Movements tblInstMenu = new Tables.Instruments_Movements(mclsAppSettings.Connection);
                        if (mbEditAllowed)
                        {
                            sAuto = ap.LabelId.ToString();
                            if (!tblInstMenu.Read(sAuto))
                            {
                                return;
                            }
                            tblInstMenu.Edit();
                            // The scheduler's resource id becomes the booked instrument, so
                            // dragging to another row moves the booking.
                            tblInstMenu.IdInstrument = ap.ResourceId;
                            tblInstMenu.DateOfBookingStart = ap.Start;
                            tblInstMenu.DateOfBookingEnd = ap.End;
                            tblInstMenu.Update();
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeWorkingTimes:
                        ZenlaVik.Tables.Employees_WorkingTimes tblEmpMenu = new Tables.Employees_WorkingTimes(mclsAppSettings.Connection);
                        if (mbEditAllowed)
                        {
                            sAuto = ap.LabelId.ToString();
                            if (!tblEmpMenu.Read(sAuto))
                            {
                                return;
                            }
                            tblEmpMenu.Edit();
                            tblEmpMenu.IdEmployee = ap.ResourceId;
                            // Working times store the day as a short date string, and begin and
                            // end as full DateTime values.
                            tblEmpMenu.Workday = ap.Start.ToShortDateString();
                            tblEmpMenu.BeginningTime = ap.Start;
                            tblEmpMenu.EndingTime = ap.End;
                            tblEmpMenu.Update();
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeRooms:
                        ZenlaVik.Tables.Rooms_Booking tblRoomsMenu = new Tables.Rooms_Booking(mclsAppSettings.Connection);
                        if (mbEditAllowed)
                        {
                            sAuto = ap.LabelId.ToString();
                            if (!tblRoomsMenu.Read(sAuto))
                            {
                                return;
                            }
                            tblRoomsMenu.Edit();
                            tblRoomsMenu.IdRoom = ap.ResourceId;
                            tblRoomsMenu.DateOfBookingStart = ap.Start;
                            tblRoomsMenu.DateOfBookingEnd = ap.End;
                            tblRoomsMenu.Update();
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeAppointments:
                        ZenlaVik.Tables.Appointments tblAppointmentsMenu = new Tables.Appointments(mclsAppSettings.Connection);
                        if (mbEditAllowed)
                        {
                            sAuto = ap.CustomFields["ID"].ToString();
                            if (!tblAppointmentsMenu.Read(sAuto))
                            {
                                return;
                            }
                            tblAppointmentsMenu.Edit();
                            // Matches the column DisplayValues grouped on. The resource id is the
                            // employee when grouping by IdEmployee; otherwise it is stored as the
                            // appointment type.
                            if (msRessourceField == "IdEmployee")
                            {
                                tblAppointmentsMenu.IdEmployee = ap.ResourceId;
                            }
                            else
                            {
                                tblAppointmentsMenu.AppointmentType = ap.ResourceId;
                            }
                            tblAppointmentsMenu.Begins = ap.Start;
                            tblAppointmentsMenu.Ends = ap.End;
                            tblAppointmentsMenu.Update();
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeAssociatedDocDatas:
                        // The first letter of ResourceId names the source: M working times, R
                        // rooms, G instruments, H address history, A appointments. Other letters
                        // match no case, and nothing is written.
                        string sId = ap.ResourceId.ToString().Substring(0, 1);
                        switch (sId)
                        {
                            case "M":
                                ZenlaVik.Tables.Employees_WorkingTimes tblEmp = new Tables.Employees_WorkingTimes(mclsAppSettings.Connection);
                                if (mbEditAllowed)
                                {
                                    // Example: LabelId 100017 gives record "17".
                                    sAuto = (ap.LabelId - cintEmployees).ToString();
                                    if (!tblEmp.Read(sAuto))
                                    {
                                        return;
                                    }
                                    tblEmp.Edit();
                                    tblEmp.Workday = ap.Start.ToShortDateString();
                                    tblEmp.BeginningTime = ap.Start;
                                    tblEmp.EndingTime = ap.End;
                                    tblEmp.Update();
                                }
                                break;
                            case "R":
                                ZenlaVik.Tables.Rooms_Booking tblRooms = new Tables.Rooms_Booking(mclsAppSettings.Connection);
                                if (mbEditAllowed)
                                {
                                    sAuto = (ap.LabelId - cintRooms).ToString();
                                    if (!tblRooms.Read(sAuto))
                                    {
                                        return;
                                    }
                                    tblRooms.Edit();
                                    // The room id is the resource id without its letter, so "R7"
                                    // gives "7". Only rooms take a new resource here; M and G keep
                                    // theirs.
                                    tblRooms.IdRoom = ap.ResourceId.ToString().Substring(1);
                                    tblRooms.DateOfBookingStart = ap.Start;
                                    tblRooms.DateOfBookingEnd = ap.End;
                                    tblRooms.Update();
                                }
                                break;
                            case "G":
                                ZenlaVik.Tables.Instruments_Movements tblInst = new Tables.Instruments_Movements(mclsAppSettings.Connection);
                                if (mbEditAllowed)
                                {
                                    sAuto = (ap.LabelId - cintInstruments).ToString();
                                    if (!tblInst.Read(sAuto))
                                    {
                                        return;
                                    }
                                    tblInst.Edit();
                                    tblInst.DateOfBookingStart = ap.Start;
                                    tblInst.DateOfBookingEnd = ap.End;
                                    tblInst.Update();
                                }
                                break;
                            case "H":
                                ZenlaVik.Tables.Adress_History tblHis = new Tables.Adress_History(mclsAppSettings.Connection);
                                if (mbEditAllowed)
                                {
                                    // History and appointment rows are found through the ID custom
                                    // field, which DisplayValues fills from IdAuto.
                                    sAuto = ap.CustomFields["ID"].ToString();
                                    if (!tblHis.Read(sAuto))
                                    {
                                        return;
                                    }
                                    tblHis.Edit();
                                    tblHis.DateOfReport = ap.Start;
                                    tblHis.DateOfReportEnd = ap.End;
                                    tblHis.Update();
                                }
                                break;
                            case "A":
                                ZenlaVik.Tables.Appointments tblAppointments = new Tables.Appointments(mclsAppSettings.Connection);
                                if (mbEditAllowed)
                                {
                                    sAuto = ap.CustomFields["ID"].ToString();
                                    if (!tblAppointments.Read(sAuto))
                                    {
                                        return;
                                    }
                                    tblAppointments.Edit();
                                    tblAppointments.Begins = ap.Start;
                                    tblAppointments.Ends = ap.End;
                                    tblAppointments.Update();
                                }
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Returns true only when the row's Delete reports success. Missing rights, a row not
        /// found, an exception, or an associated-data resource other than M, R or G all give false,
        /// and Storage_AppointmentDeleting then cancels the deletion on screen.
        /// </summary>
        private bool DetailsDelete(Appointment ap)
        {
            bool bReturn = false;
            try
            {
                string sAuto = "";
                switch (mType)
                {
                    case AppRoutines.RessourceTemplateType.TypeInstruments:
                        ZenlaVik.Tables.Instruments_Movements tblInstMenu = new Tables.Instruments_Movements(mclsAppSettings.Connection);
                        if ( mbDeleteAllowed)
                        {
                            sAuto = ap.LabelId.ToString();
                            if (!tblInstMenu.Read(sAuto))
                            {
                                return false;
                            }
                            bReturn = tblInstMenu.Delete(true);
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeWorkingTimes:
                        ZenlaVik.Tables.Employees_WorkingTimes tblEmpMenu = new Tables.Employees_WorkingTimes(mclsAppSettings.Connection);
                        if (mbDeleteAllowed)
                        {
                            sAuto = ap.LabelId.ToString();
                            if (!tblEmpMenu.Read(sAuto))
                            {
                                return false;
                            }
                            bReturn = tblEmpMenu.Delete(true);
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeRooms:
                        ZenlaVik.Tables.Rooms_Booking tblRoomsMenu = new Tables.Rooms_Booking(mclsAppSettings.Connection);
                        if (mbDeleteAllowed)
                        {
                            sAuto = ap.LabelId.ToString();
                            if (!tblRoomsMenu.Read(sAuto))
                            {
                                return false;
                            }
                            bReturn = tblRoomsMenu.Delete(true);
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeAppointments:
                        ZenlaVik.Tables.Appointments tblAppointmentsMenu = new Tables.Appointments(mclsAppSettings.Connection);
                        if (mbDeleteAllowed)
                        {
                            // Uses CString on the ID field, so the value is converted before it is
                            // used as the Read key.
                            sAuto = DataHandler.CString(ap.CustomFields["ID"]);
                            if (!tblAppointmentsMenu.Read(sAuto))
                            {
                                return false;
                            }
                            bReturn = tblAppointmentsMenu.Delete(true);
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeAssociatedDocDatas:
                        string sId = ap.ResourceId.ToString().Substring(0, 1);
                        switch (sId)
                        {
                            case "M":
                                ZenlaVik.Tables.Employees_WorkingTimes tblEmp = new Tables.Employees_WorkingTimes(mclsAppSettings.Connection);
                                if (mbDeleteAllowed)
                                {
                                    // Example: an employee appointment with LabelId 100017 deletes
                                    // working-time record "17".
                                    sAuto = (ap.LabelId - cintEmployees).ToString();
                                    if (!tblEmp.Read(sAuto))
                                    {
                                        return false;
                                    }
                                    bReturn = tblEmp.Delete(true);
                                }
                                break;
                            case "R":
                                ZenlaVik.Tables.Rooms_Booking tblRooms = new Tables.Rooms_Booking(mclsAppSettings.Connection);
                                if (mbDeleteAllowed)
                                {
                                    sAuto = (ap.LabelId - cintRooms).ToString();
                                    if (!tblRooms.Read(sAuto))
                                    {
                                        return false;
                                    }
                                    bReturn = tblRooms.Delete(true);
                                }
                                break;
                            case "G":
                                ZenlaVik.Tables.Instruments_Movements tblInst = new Tables.Instruments_Movements(mclsAppSettings.Connection);
                                if (mbDeleteAllowed)
                                {
                                    sAuto = (ap.LabelId - cintInstruments).ToString();
                                    if (!tblInst.Read(sAuto))
                                    {
                                        return false;
                                    }
                                    bReturn = tblInst.Delete(true);
                                }
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return bReturn;
        }

        /// <summary>
        /// Opens the type's detail dialog for a new or an existing record. New records are
        /// prefilled with the drawn start and end, and with the selected resource unless its
        /// caption is "(Alle)". After the dialog, mbRecordUpdated decides what happens. The three
        /// single-table types and new appointments reload everything through ReQuery. Edited
        /// appointments and associated data update only ap from a fresh read.
        /// </summary>
        private void DetailsEdit(bool bAdd, Appointment ap)
        {
            try
            {
                String sId = "";
                bool bRefresh = false;
                switch (mType)
                {
                    case AppRoutines.RessourceTemplateType.TypeInstruments:
                        ZenlaVik.Tables.Instruments_Movements tblInstMenu = new Tables.Instruments_Movements(mclsAppSettings.Connection);
                        if (bAdd)
                        {
                            if (mbNewAllowed)
                            {
                                tblInstMenu.Add();
                                tblInstMenu.DateOfBookingStart = ap.Start;
                                tblInstMenu.DateOfBookingEnd = ap.End;
                                // With the "(Alle)" caption selected, no resource id is copied
                                // into the new record, and the dialog starts without one.
                                if (Scheduler.SelectedResource.Caption != "(Alle)")
                                {
                                    tblInstMenu.IdInstrument = Scheduler.SelectedResource.Id;
                                }
                                ZenlaVik.frmInstrumentBookingDatas InstDat = new frmInstrumentBookingDatas(mclsAppSettings, tblInstMenu);
                                InstDat.ShowDialog();
                                // Read before Dispose, while the dialog still holds its result.
                                bRefresh = InstDat.mbRecordUpdated;
                                InstDat.Dispose();
                                if (bRefresh)
                                {
                                    ReQuery();
                                }
                            }
                        }
                        else
                        {
                            // Existing single-table records are keyed by LabelId, which
                            // DisplayValues set from IdAuto.
                            sId = ap.LabelId.ToString();
                            if (mbEditAllowed)
                            {
                                if (!tblInstMenu.Read(sId))
                                {
                                    return;
                                }
                                tblInstMenu.Edit();
                                ZenlaVik.frmInstrumentBookingDatas InstDat = new frmInstrumentBookingDatas(mclsAppSettings, tblInstMenu);
                                InstDat.ShowDialog();
                                bRefresh = InstDat.mbRecordUpdated;
                                InstDat.Dispose();
                                if (bRefresh)
                                {
                                    ReQuery();
                                }
                            }
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeWorkingTimes:
                        ZenlaVik.Tables.Employees_WorkingTimes tblEmpMenu = new Tables.Employees_WorkingTimes(mclsAppSettings.Connection);
                        if (bAdd)
                        {
                            if (mbNewAllowed)
                            {
                                tblEmpMenu.Add();
                                tblEmpMenu.Workday = ap.Start.ToShortDateString();
                                tblEmpMenu.BeginningTime = ap.Start;
                                tblEmpMenu.EndingTime = ap.End;
                                if (Scheduler.SelectedResource.Caption != "(Alle)")
                                {
                                    tblEmpMenu.IdEmployee = Scheduler.SelectedResource.Id;
                                }
                                ZenlaVik.frmWorkingTimesDatas InstDat = new frmWorkingTimesDatas(mclsAppSettings, tblEmpMenu);
                                InstDat.ShowDialog();
                                bRefresh = InstDat.mbRecordUpdated;
                                InstDat.Dispose();
                                if (bRefresh)
                                {
                                    ReQuery();
                                }
                            }
                        }
                        else
                        {
                            sId = ap.LabelId.ToString();
                            if (mbEditAllowed)
                            {
                                if (!tblEmpMenu.Read(sId))
                                {
                                    return;
                                }
                                tblEmpMenu.Edit();
                                ZenlaVik.frmWorkingTimesDatas InstDat = new frmWorkingTimesDatas(mclsAppSettings, tblEmpMenu);
                                InstDat.ShowDialog();
                                bRefresh = InstDat.mbRecordUpdated;
                                InstDat.Dispose();
                                if (bRefresh)
                                {
                                    ReQuery();
                                }
                            }
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeRooms:
                        ZenlaVik.Tables.Rooms_Booking tblRoomMenu = new Tables.Rooms_Booking(mclsAppSettings.Connection);
                        if (bAdd)
                        {
                            if (mbNewAllowed)
                            {
                                tblRoomMenu.Add();
                                tblRoomMenu.DateOfBookingStart = ap.Start;
                                tblRoomMenu.DateOfBookingEnd = ap.End;
                                if (Scheduler.SelectedResource.Caption != "(Alle)")
                                {
                                    tblRoomMenu.IdRoom = Scheduler.SelectedResource.Id;
                                }
                                ZenlaVik.frmRoomsBookingDatas RoomDat = new frmRoomsBookingDatas(mclsAppSettings, tblRoomMenu);
                                RoomDat.ShowDialog();
                                bRefresh = RoomDat.mbRecordUpdated;
                                RoomDat.Dispose();
                                if (bRefresh)
                                {
                                    ReQuery();
                                }
                            }
                        }
                        else
                        {
                            sId = ap.LabelId.ToString();
                            if (mbEditAllowed)
                            {
                                if (!tblRoomMenu.Read(sId))
                                {
                                    return;
                                }
                                tblRoomMenu.Edit();
                                ZenlaVik.frmRoomsBookingDatas RoomDat = new frmRoomsBookingDatas(mclsAppSettings, tblRoomMenu);
                                RoomDat.ShowDialog();
                                bRefresh = RoomDat.mbRecordUpdated;
                                RoomDat.Dispose();
                                if (bRefresh)
                                {
                                    ReQuery();
                                }
                            }
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeAppointments:
                        ZenlaVik.Tables.Appointments tblAppMenu = new Tables.Appointments(mclsAppSettings.Connection);
                        if (bAdd)
                        {
                            if (mbNewAllowed)
                            {
                                tblAppMenu.Add();
                                tblAppMenu.Begins = ap.Start;
                                tblAppMenu.Ends = ap.End;
                                // When the resources are appointment types, the new appointment
                                // belongs to the current user and takes the selected resource as
                                // its type, with no "(Alle)" check. Otherwise the selected
                                // resource becomes the employee.
                                if (msRessourceField == "AppointmentType")
                                {
                                    tblAppMenu.IdEmployee = mclsAppSettings.UserId;
                                    tblAppMenu.AppointmentType = Scheduler.SelectedResource.Id;
                                }
                                else
                                {
                                    if (Scheduler.SelectedResource.Caption != "(Alle)")
                                    {
                                        tblAppMenu.IdEmployee = Scheduler.SelectedResource.Id;
                                    }
                                }
                                ZenlaVik.frmAppointment AppDat = new frmAppointment(mclsAppSettings);
                                AppDat.RecordAdd(tblAppMenu, "", "");
                                AppDat.ShowDialog();
                                bRefresh = AppDat.mbRecordUpdated;
                                AppDat.Dispose();
                                if (bRefresh)
                                {
                                    ReQuery();
                                }
                            }
                        }
                        else
                        {
                            if (mbEditAllowed)
                            {
                                // The dialog reads the record itself by ID. tblAppMenu is read
                                // only afterwards, to copy the saved values back into ap.
                                sId = ap.CustomFields["ID"].ToString();
                                ZenlaVik.frmAppointment AppDat = new frmAppointment(mclsAppSettings);
                                AppDat.RecordReadAndDisplay(sId);
                                AppDat.RecordEdit();
                                AppDat.ShowDialog();
                                bRefresh = AppDat.mbRecordUpdated;
                                AppDat.Dispose();
                                if (bRefresh)
                                {
                                    if (!tblAppMenu.Read(sId))
                                    {
                                        return;
                                    }
                                    // Start, end, subject and description change inside one
                                    // BeginUpdate/EndUpdate pair.
                                    ap.BeginUpdate();
                                    ap.Start = Convert.ToDateTime(tblAppMenu.Begins);
                                    ap.End = Convert.ToDateTime(tblAppMenu.Ends);
                                    string sSubject = DataHandler.CString(tblAppMenu.Subject);
                                    // Same subject rule as DisplayValues. Example: an empty
                                    // Subject with AppointmentType "T" and ReferToIdDoc "55" gives
                                    // "T an/bei Dokument 55". An empty type gives just "55", and a
                                    // ReferToIdDoc that is empty or "0" leaves only the type.
                                    if (String.IsNullOrEmpty(sSubject))
                                    {
                                        sSubject = DataHandler.CString(tblAppMenu.AppointmentType);
                                        if (DataHandler.CString(tblAppMenu.ReferToIdDoc) != "" && DataHandler.CString(tblAppMenu.ReferToIdDoc) != "0")
                                        {
                                            if (!String.IsNullOrEmpty(sSubject))
                                            {
                                                sSubject = sSubject + " an/bei Dokument ";
                                            }
                                            sSubject = sSubject + DataHandler.CString(tblAppMenu.ReferToIdDoc);
                                        }
                                    }
                                    ap.Subject = sSubject;
                                    ap.Description = DataHandler.CString(tblAppMenu.Remark);
                                    ap.EndUpdate();
                                }
                            }
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeAssociatedDocDatas:
                        // For associated data, the add path only checks mbNewAllowed and opens no
                        // dialog either way. Editing dispatches on the first letter of ResourceId.
                        string sMasterId = ap.ResourceId.ToString().Substring(0, 1);
                        if (bAdd)
                        {
                            if (!mbNewAllowed)
                            {
                                break;
                            }
                        }
                        else
                        {
                            if (mbEditAllowed)
                            {
                                switch (sMasterId)
                                {
                                    case "M":
                                        // LabelId minus the employee offset gives the working-time
                                        // key, e.g. 100017 gives "17".
                                        sId = (ap.LabelId - cintEmployees).ToString();
                                        ZenlaVik.Tables.Employees_WorkingTimes tblEmpDoc = new Tables.Employees_WorkingTimes(mclsAppSettings.Connection);
                                        if (!tblEmpDoc.Read(sId))
                                        {
                                            return;
                                        }
                                        tblEmpDoc.Edit();
                                        ZenlaVik.frmWorkingTimesDatas WorkDat = new frmWorkingTimesDatas(mclsAppSettings, tblEmpDoc);
                                        WorkDat.ShowDialog();
                                        bRefresh = WorkDat.mbRecordUpdated;
                                        WorkDat.Dispose();
                                        if (bRefresh)
                                        {
                                            ap.BeginUpdate();
                                            // Date and time are joined through text: the Workday's
                                            // short date plus BeginningTime's time of day, e.g.
                                            // the date followed by "08:30:00", parsed back by
                                            // Convert.ToDateTime in the current culture.
                                            ap.Start = Convert.ToDateTime(DataHandler.CDate(tblEmpDoc.Workday).ToShortDateString() + " " + DataHandler.CDate(tblEmpDoc.BeginningTime).TimeOfDay.ToString());
                                            ap.End = Convert.ToDateTime(DataHandler.CDate(tblEmpDoc.Workday).ToShortDateString() + " " + DataHandler.CDate(tblEmpDoc.EndingTime).TimeOfDay.ToString());
                                            ap.EndUpdate();
                                        }
                                        break;
                                    case "R":
                                        sId = (ap.LabelId - cintRooms).ToString();
                                        ZenlaVik.Tables.Rooms_Booking tblRoomsMenu = new Tables.Rooms_Booking(mclsAppSettings.Connection);
                                        if (!tblRoomsMenu.Read(sId))
                                        {
                                            return;
                                        }
                                        tblRoomsMenu.Edit();
                                        ZenlaVik.frmRoomsBookingDatas RoomDat = new frmRoomsBookingDatas(mclsAppSettings, tblRoomsMenu);
                                        RoomDat.ShowDialog();
                                        bRefresh = RoomDat.mbRecordUpdated;
                                        RoomDat.Dispose();
                                        if (bRefresh)
                                        {
                                            ap.BeginUpdate();
                                            // Rooms, instruments, history and appointments copy
                                            // their stored start and end straight into ap.
                                            ap.Start = Convert.ToDateTime(tblRoomsMenu.DateOfBookingStart);
                                            ap.End = Convert.ToDateTime(tblRoomsMenu.DateOfBookingEnd);
                                            ap.EndUpdate();
                                        }
                                        break;
                                    case "G":
                                        sId = (ap.LabelId - cintInstruments).ToString();
                                        ZenlaVik.Tables.Instruments_Movements tblInstDoc = new Tables.Instruments_Movements(mclsAppSettings.Connection);
                                        if (!tblInstDoc.Read(sId))
                                        {
                                            return;
                                        }
                                        tblInstDoc.Edit();
                                        ZenlaVik.frmInstrumentBookingDatas InstDat = new frmInstrumentBookingDatas(mclsAppSettings, tblInstDoc);
                                        InstDat.ShowDialog();
                                        bRefresh = InstDat.mbRecordUpdated;
                                        InstDat.Dispose();
                                        if (bRefresh)
                                        {
                                            ap.BeginUpdate();
                                            ap.Start = Convert.ToDateTime(tblInstDoc.DateOfBookingStart);
                                            ap.End = Convert.ToDateTime(tblInstDoc.DateOfBookingEnd);
                                            ap.EndUpdate();
                                        }
                                        break;
                                    case "H":
                                        // History and appointment entries are edited by the ID
                                        // custom field, not by LabelId.
                                        sId = ap.CustomFields["ID"].ToString();
                                        ZenlaVik.Tables.Adress_History tblHistMenu = new Tables.Adress_History(mclsAppSettings.Connection);
                                        if (!tblHistMenu.Read(sId))
                                        {
                                            return;
                                        }
                                        tblHistMenu.Edit();
                                        ZenlaVik.frmAdressHistory AdrDat = new frmAdressHistory(mclsAppSettings, tblHistMenu);
                                        AdrDat.ShowDialog();
                                        bRefresh = AdrDat.mbRecordUpdated;
                                        AdrDat.Dispose();
                                        if (bRefresh)
                                        {
                                            ap.BeginUpdate();
                                            ap.Start = Convert.ToDateTime(tblHistMenu.DateOfReport);
                                            ap.End = Convert.ToDateTime(tblHistMenu.DateOfReportEnd);
                                            ap.EndUpdate();
                                        }
                                        break;
                                    case "A":
                                        sId = ap.CustomFields["ID"].ToString();
                                        ZenlaVik.frmAppointment AppDat = new frmAppointment(mclsAppSettings);
                                        AppDat.RecordReadAndDisplay(sId);
                                        AppDat.RecordEdit();
                                        AppDat.ShowDialog();
                                        bRefresh = AppDat.mbRecordUpdated;
                                        AppDat.Dispose();
                                        if (bRefresh)
                                        {
                                            ZenlaVik.Tables.Appointments tblAppDoc = new Tables.Appointments(mclsAppSettings.Connection);
                                            if (!tblAppDoc.Read(sId))
                                            {
                                                return;
                                            }
                                            ap.BeginUpdate();
                                            ap.Start = Convert.ToDateTime(tblAppDoc.Begins);
                                            ap.End = Convert.ToDateTime(tblAppDoc.Ends);
                                            ap.EndUpdate();
                                        }
                                        break;
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
                
        /// <summary>
        /// Maps the combo text to a view. Text that matches no constant leaves the view as it is.
        /// </summary>
        private void SetViewType()
        {
            switch (cmbViewTypes.Text)
            {
                case csViewTypeScheduler:
                    Scheduler.ActiveViewType = SchedulerViewType.Timeline;
                    break;
                case csViewTypeMonth:
                    Scheduler.ActiveViewType = SchedulerViewType.Month;
                    break;
                case csViewTypeWeek:
                    Scheduler.ActiveViewType = SchedulerViewType.Week;
                    break;
                case csViewTypeWorkWeek:
                    Scheduler.ActiveViewType = SchedulerViewType.WorkWeek;
                    break;
                case csViewTypeDay:
                    Scheduler.ActiveViewType = SchedulerViewType.Day;
                    break;
            }
        }

        /// <summary>
        /// Same pattern for grouping.
        /// </summary>
        private void SetGroupType()
        {
            switch (cmbGroupTypes.Text)
            {
                case csGroupTypeDate:
                    Scheduler.GroupType = SchedulerGroupType.Date;
                    break;
                case csGroupTypeRessource:
                    Scheduler.GroupType = SchedulerGroupType.Resource;
                    break;
                case csGroupTypeNone:
                    Scheduler.GroupType = SchedulerGroupType.None;
                    break;
            }
        }

        /// <summary>
        /// Runs after every view change. Assigning the combo items raises their
        /// SelectedIndexChanged handlers, which reapply the same view and grouping. Then the date
        /// picker and the scheduler return to mdStartDateTime.
        /// </summary>
        private void UpdateControls()
        {
            switch (Scheduler.ActiveView.Type)
            {
                case SchedulerViewType.Day:
                    cmbViewTypes.SelectedItem = csViewTypeDay;
                    break;
                case SchedulerViewType.WorkWeek:
                    cmbViewTypes.SelectedItem = csViewTypeWorkWeek;
                    break;
                case SchedulerViewType.Week:
                    cmbViewTypes.SelectedItem = csViewTypeWeek;
                    break;
                case SchedulerViewType.Month:
                    cmbViewTypes.SelectedItem = csViewTypeMonth;
                    break;
                case SchedulerViewType.Timeline:
                    cmbViewTypes.SelectedItem = csViewTypeScheduler;
                    break;
            }

            switch (Scheduler.GroupType)
            {
                case SchedulerGroupType.Date:
                    cmbGroupTypes.SelectedItem = csGroupTypeDate;
                    break;
                case SchedulerGroupType.None:
                    cmbGroupTypes.SelectedItem = csGroupTypeNone;
                    break;
                case SchedulerGroupType.Resource:
                    cmbGroupTypes.SelectedItem = csGroupTypeRessource;
                    break;
            }

            // Assigning the picker can raise EditValueChanged, which navigates and stores the same
            // date.
            datGoToDate.DateTime = mdStartDateTime;
            Scheduler.GoToDate(mdStartDateTime);
        }

        /// <summary>
        /// The default background is FloralWhite. The record is found in mdtRecords by IdAuto equal
        /// to LabelId, or by ID for appointments. Its status, kind-of-work or appointment-type id
        /// is then looked up in the shared Constants table, whose Details field holds an ARGB
        /// integer. Example: Details 0xFF00FF00 read as an int gives opaque green through
        /// Color.FromArgb. If the constant cannot be read, the appointment still gets FloralWhite;
        /// with no matching row, the colour is left untouched.
        /// </summary>
        private void SetAppointmentColor(DevExpress.XtraScheduler.Drawing.AppointmentViewInfo viewinfo)
        {
            try
            {
                int iColor;
                int i = 0;
                int index = viewinfo.Appointment.LabelId;
                string sTableName = "";
                DataRow[] dra = null;
                System.Drawing.Color BackColor = System.Drawing.Color.FloralWhite;
                iColor = BackColor.ToArgb();
                switch (mType)
                {
                    case AppRoutines.RessourceTemplateType.TypeInstruments:
                        dra = mdtRecords.Select("IdAuto=" + index.ToString());
                        if (dra.Length > 0 && dra[0] != null)
                        {
                            // Instruments and rooms both take their colour from IdStatus, each
                            // looked up in its own constants type.
                            i = DataHandler.CInt(dra[0]["IdStatus"]);
                            sTableName = mclsAppSettings.Constants.TypeInstrumentStatus;
                            if (mclsAppSettings.Constants.Read(sTableName, i, ExHandler.enuExHandling.NoHandling))
                            {
                                iColor = DataHandler.CInt(mclsAppSettings.Constants.FieldValGet("Details"));
                            }
                            viewinfo.Appearance.BackColor = System.Drawing.Color.FromArgb(iColor);
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeWorkingTimes:
                        dra = mdtRecords.Select("IdAuto=" + index.ToString());
                        if (dra.Length > 0 && dra[0] != null)
                        {
                            // Working times are coloured by kind of work rather than by status.
                            i = DataHandler.CInt(dra[0]["IdKindOfWork"]);
                            sTableName = mclsAppSettings.Constants.TypeKindOfWork;
                            if (mclsAppSettings.Constants.Read(sTableName, i, ExHandler.enuExHandling.NoHandling))
                            {
                                iColor = DataHandler.CInt(mclsAppSettings.Constants.FieldValGet("Details"));
                            }
                            viewinfo.Appearance.BackColor = System.Drawing.Color.FromArgb(iColor);
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeRooms:
                        dra = mdtRecords.Select("IdAuto=" + index.ToString());
                        if (dra.Length > 0 && dra[0] != null)
                        {
                            i = DataHandler.CInt(dra[0]["IdStatus"]);
                            sTableName = mclsAppSettings.Constants.TypeRoomStatus;
                            if (mclsAppSettings.Constants.Read(sTableName, i, ExHandler.enuExHandling.NoHandling))
                            {
                                iColor = DataHandler.CInt(mclsAppSettings.Constants.FieldValGet("Details"));
                            }
                            viewinfo.Appearance.BackColor = System.Drawing.Color.FromArgb(iColor);
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeAppointments:
                        string sId;
                        sId = DataHandler.CString(viewinfo.Appointment.CustomFields["ID"]);
                        dra = mdtRecords.Select("ID='" + sId + "'");
                        if (dra.Length > 0 && dra[0] != null)
                        {
                            // Appointments are coloured by their type id, looked up in the
                            // appointment classification constants.
                            i = DataHandler.CInt(dra[0]["AppointmentType"]);
                            sTableName = mclsAppSettings.Constants.TypeAppointmentClassification;
                            if (mclsAppSettings.Constants.Read(sTableName, i, ExHandler.enuExHandling.NoHandling))
                            {
                                iColor = DataHandler.CInt(mclsAppSettings.Constants.FieldValGet("Details"));
                            }
                            viewinfo.Appearance.BackColor = System.Drawing.Color.FromArgb(iColor);
                        }
                        break;
                    case AppRoutines.RessourceTemplateType.TypeAssociatedDocDatas:
                        dra = mdtRecords.Select("IdAuto=" + index.ToString());
                        if (dra.Length > 0 && dra[0] != null)
                        {
                            if (mclsAppSettings.Constants.Read(sTableName, i, ExHandler.enuExHandling.NoHandling))
                            {
                                iColor = DataHandler.CInt(mclsAppSettings.Constants.FieldValGet("Details"));
                            }
                            viewinfo.Appearance.BackColor = System.Drawing.Color.FromArgb(iColor);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the storage contents from mdtRecords inside one BeginUpdate/EndUpdate pair.
        /// SDTableHelper.GroupBy is called with the resource id and name columns as grouping
        /// columns and no aggregate columns. Each resulting row with a non-empty id becomes a
        /// Resource, and every row of mdtRecords is then scanned for that id, so the work grows
        /// with resources times rows. Rows whose resource id matches no created resource get no
        /// appointment.
        /// </summary>
        private void DisplayValues()
        {
            try
            {
                if (Scheduler == null)
                {
                    return;
                }

                // Appointments and resources are cleared first, so calling this again replaces the
                // display instead of adding to it.
                Scheduler.Storage.BeginUpdate();
                Scheduler.Storage.Appointments.Clear();
                Scheduler.Storage.Resources.Clear();

                // The ID mapping is added again if the storage has none, so CustomFields["ID"]
                // below has a target.
                if (Scheduler.Storage.Appointments.CustomFieldMappings.Count == 0)
                {
                    AddCustomFields();
                }

                //score up ressource names
                string[] sXColumns = new string[0];
                Type[] stXTypes = new Type[0];
                string[] sGColumns = new string[] { msRessourceField, msRessourceNameField };
                DataTable dtRes = new DataTable();
                dtRes = SDTableHelper.GroupBy(mdtRecords, sXColumns, sXColumns, stXTypes, sGColumns);
                for (Int32 i = 0; i < dtRes.Rows.Count; i++)
                {
                    string sName = dtRes.Rows[i][msRessourceNameField].ToString();
                    string sRessourceId = dtRes.Rows[i][msRessourceField].ToString();
                    // An empty resource id creates neither a resource nor any appointment for the
                    // rows that carry it.
                    if (!String.IsNullOrEmpty(sRessourceId))
                    {
                        Resource r = new Resource(sRessourceId, sName);
                        switch (mType)
                        {
                            case AppRoutines.RessourceTemplateType.TypeInstruments:
                                // Three or more resource rows use the 16-pixel image list; one or
                                // two use the 32-pixel list.
                                if (dtRes.Rows.Count > 2)
                                {
                                    r.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 77);
                                }
                                else
                                {
                                    r.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList32, 77);
                                }
                                break;
                            case AppRoutines.RessourceTemplateType.TypeWorkingTimes:
                                if (dtRes.Rows.Count > 2)
                                {
                                    r.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 109);
                                }
                                else
                                {
                                    r.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList32, 109);
                                }
                                break;
                            case AppRoutines.RessourceTemplateType.TypeRooms:
                                if (dtRes.Rows.Count > 2)
                                {
                                    r.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 110);
                                }
                                else
                                {
                                    r.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList32, 110);
                                }
                                break;
                            case AppRoutines.RessourceTemplateType.TypeAppointments:
                                if (msRessourceField == "IdEmployee")
                                {
                                    if (dtRes.Rows.Count > 2)
                                    {
                                        r.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 109);
                                    }
                                    else
                                    {
                                        r.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList32, 109);
                                    }
                                }
                                else
                                {
                                    if (dtRes.Rows.Count > 2)
                                    {
                                        r.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 2);
                                    }
                                    else
                                    {
                                        r.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList32, 2);
                                    }
                                }
                                break;
                            case AppRoutines.RessourceTemplateType.TypeAssociatedDocDatas:
                                // The prefix letter chooses the icon; H and A resources get none.
                                switch (sRessourceId.Substring(0, 1))
                                {
                                    case "M":
                                        r.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 109);
                                        break;
                                    case "R":
                                        r.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 110);
                                        break;
                                    case "G":
                                        r.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 77);
                                        break;
                                }
                                break;
                        }

                        Scheduler.Storage.Resources.Add(r);

                        for (int t = 0; t < mdtRecords.Rows.Count; t++)
                        {
                            // Ids are compared as ToString results, so a numeric column still
                            // matches the string resource id.
                            if (mdtRecords.Rows[t][msRessourceField].ToString() == sRessourceId)
                            {
                                Appointment appointment = Scheduler.Storage.CreateAppointment(AppointmentType.Normal);
                                string sSubject = "";
                                switch (mType)
                                {
                                    case AppRoutines.RessourceTemplateType.TypeInstruments:
                                    case AppRoutines.RessourceTemplateType.TypeRooms:
                                        // Instruments and rooms share one branch. Subject example:
                                        // StatusKind "S" with an address gives "S an/bei Name1
                                        // Name2" for instruments and "S von Name1 Name2" for
                                        // rooms. Without an address it stays "S", and with both
                                        // empty it falls back to Remark.
                                        appointment.LabelId = DataHandler.CInt(mdtRecords.Rows[t]["IdAuto"]);
                                        appointment.Start = Convert.ToDateTime((mdtRecords.Rows[t]["DateOfBookingStart"]));
                                        appointment.End = Convert.ToDateTime((mdtRecords.Rows[t]["DateOfBookingEnd"]));
                                        sSubject = DataHandler.CString(mdtRecords.Rows[t]["StatusKind"]);
                                        if (DataHandler.CString(mdtRecords.Rows[t]["IdAdress"]) != "")
                                        {
                                            if (!String.IsNullOrEmpty(sSubject))
                                            {
                                                if (mType == AppRoutines.RessourceTemplateType.TypeInstruments)
                                                {
                                                    sSubject = sSubject + " an/bei ";
                                                }
                                                else
                                                {
                                                    sSubject = sSubject + " von ";
                                                }
                                            }
                                            sSubject = sSubject + DataHandler.CString(mdtRecords.Rows[t]["CompanyName1"]) + " " + DataHandler.CString(mdtRecords.Rows[t]["CompanyName2"]);
                                        }
                                        if (String.IsNullOrEmpty(sSubject))
                                        {
                                            sSubject = DataHandler.CString(mdtRecords.Rows[t]["Remark"]);
                                        }
                                        appointment.Description = DataHandler.CString(mdtRecords.Rows[t]["Remark"]);
                                        appointment.Subject = sSubject;
                                        appointment.ResourceId = r.Id;
                                        break;
                                    case AppRoutines.RessourceTemplateType.TypeWorkingTimes:
                                        appointment.LabelId = DataHandler.CInt(mdtRecords.Rows[t]["IdAuto"]);
                                        // Start and end join the Workday date with the time of day
                                        // of BeginningTime and EndingTime, as DetailsEdit does.
                                        appointment.Start = Convert.ToDateTime(DataHandler.CDate(mdtRecords.Rows[t]["Workday"]).ToShortDateString() + " " + DataHandler.CDate(mdtRecords.Rows[t]["BeginningTime"]).TimeOfDay.ToString());
                                        appointment.End = Convert.ToDateTime(DataHandler.CDate(mdtRecords.Rows[t]["Workday"]).ToShortDateString() + " " + DataHandler.CDate(mdtRecords.Rows[t]["EndingTime"]).TimeOfDay.ToString());
                                        sSubject = DataHandler.CString(mdtRecords.Rows[t]["KindOfWork"]);
                                        // The document reference is appended only when
                                        // ReferToIdDoc is neither empty nor "0".
                                        if (DataHandler.CString(mdtRecords.Rows[t]["ReferToIdDoc"]) != "" && DataHandler.CString(mdtRecords.Rows[t]["ReferToIdDoc"]) != "0")
                                        {
                                            if (!String.IsNullOrEmpty(sSubject))
                                            {
                                                sSubject = sSubject + " an/bei ";
                                            }
                                            sSubject = sSubject + DataHandler.CString(mdtRecords.Rows[t]["ReferToIdDocText"]) + " " + DataHandler.CString(mdtRecords.Rows[t]["ReferToIdDoc"]);
                                        }
                                        if (String.IsNullOrEmpty(sSubject))
                                        {
                                            sSubject = DataHandler.CString(mdtRecords.Rows[t]["WorkingDescription"]);
                                        }
                                        appointment.Subject = sSubject;
                                        appointment.Description = DataHandler.CString(mdtRecords.Rows[t]["WorkingDescription"]);
                                        appointment.ResourceId = r.Id;
                                        break;
                                    case AppRoutines.RessourceTemplateType.TypeAppointments:
                                        // For plain appointments LabelId is only the row position.
                                        // The real key is the ID custom field. The first row gets
                                        // LabelId 1.
                                        appointment.LabelId = t + 1;
                                        appointment.CustomFields["ID"] = DataHandler.CString(mdtRecords.Rows[t]["ID"]);
                                        appointment.Start = DataHandler.CDate(mdtRecords.Rows[t]["Begins"]);
                                        appointment.End = DataHandler.CDate(mdtRecords.Rows[t]["Ends"]);
                                        sSubject = DataHandler.CString(mdtRecords.Rows[t]["Subject"]);
                                        if (String.IsNullOrEmpty(sSubject))
                                        {
                                            sSubject = DataHandler.CString(mdtRecords.Rows[t]["AppointmentType"]);
                                            if (DataHandler.CString(mdtRecords.Rows[t]["ReferToIdDoc"]) != "" && DataHandler.CString(mdtRecords.Rows[t]["ReferToIdDoc"]) != "0")
                                            {
                                                if (!String.IsNullOrEmpty(sSubject))
                                                {
                                                    sSubject = sSubject + " an/bei Dokument ";
                                                }
                                                sSubject = sSubject + DataHandler.CString(mdtRecords.Rows[t]["ReferToIdDoc"]);
                                            }
                                        }
                                        appointment.Subject = sSubject;
                                        appointment.Description = DataHandler.CString(mdtRecords.Rows[t]["Remark"]);
                                        appointment.ResourceId = r.Id;
                                        break;
                                    case AppRoutines.RessourceTemplateType.TypeAssociatedDocDatas:
                                        // Example: an M row with IdAuto 17 gets LabelId 100017. H
                                        // and A rows take their offset plus the counter, and store
                                        // IdAuto in the ID custom field, which the handlers use as
                                        // the key for them.
                                        string sMasterId = sRessourceId.Substring(0, 1);
                                        int count = 1;
                                        switch (sMasterId)
                                        {
                                            case "M":
                                                appointment.LabelId = cintEmployees + DataHandler.CInt(mdtRecords.Rows[t]["IdAuto"]);
                                                break;
                                            case "R":
                                                appointment.LabelId = cintRooms + DataHandler.CInt(mdtRecords.Rows[t]["IdAuto"]);
                                                break;
                                            case "G":
                                                appointment.LabelId = cintInstruments + DataHandler.CInt(mdtRecords.Rows[t]["IdAuto"]);
                                                break;
                                            case "H":
                                                appointment.LabelId = cintActivities + count;
                                                count ++;
                                                appointment.CustomFields["ID"] = mdtRecords.Rows[t]["IdAuto"].ToString();
                                                break;
                                            case "A":
                                                appointment.LabelId = cintAppointments + count;
                                                count ++;
                                                appointment.CustomFields["ID"] = mdtRecords.Rows[t]["IdAuto"].ToString();
                                                break;
                                        }
                                        // Start and end combine the date from the Datum column
                                        // with the times in Start and Ende.
                                        appointment.Start = DateTimeUtilities.AddTimeToDate(DataHandler.CDateOnly(mdtRecords.Rows[t]["Datum"]), DataHandler.CDate(mdtRecords.Rows[t]["Start"]));
                                        appointment.End = DateTimeUtilities.AddTimeToDate(DataHandler.CDateOnly(mdtRecords.Rows[t]["Datum"]), DataHandler.CDate(mdtRecords.Rows[t]["Ende"]));
                                        sSubject = mdtRecords.Rows[t]["Description"].ToString();
                                        appointment.Subject = sSubject;
                                        appointment.ResourceId = r.Id;
                                        break;
                                }
                                // Added inside the storage's update block, so the view refreshes
                                // once at EndUpdate.
                                Scheduler.Storage.Appointments.Add(appointment);
                            }
                        }
                    }
                }
                Scheduler.Storage.EndUpdate();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Returns at once when msSQLString is empty. Otherwise it empties the current table, fills
        /// a new DataSet and takes its first table. It then rebuilds in order: a new scheduler,
        /// rights, appointments, grouping and view from the combo texts, and finally the intervals
        /// kept before the old scheduler was disposed.
        /// </summary>
        private void ReQuery()
        {
            try
            {
                if (String.IsNullOrEmpty(msSQLString))
                {
                    return;
                }

                // Clear acts on the table passed to the constructor or on the last query result,
                // so the caller's instance is emptied too. The new rows arrive in a different
                // table.
                mdtRecords.Clear();
                IDataAdapter da = SDDBConnection.GetAdapter(mclsAppSettings.Connection, msSQLString);
                DataSet ds = new DataSet();
                da.Fill(ds);
                mdtRecords = ds.Tables[0];
                CreateScheduler();
                SetupUserRights();
                DisplayValues();
                SetGroupType();
                SetViewType();
                // Runs after SetViewType so the saved range applies to the view chosen in the
                // combo.
                Scheduler.ActiveView.SetVisibleIntervals(TimeIntervals);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Asks for a target file and exports by its extension, compared with lowercase names
        /// without a dot. PDF, XLS and XLSX also need DemoLicenceHandler to return true. A
        /// cancelled dialog leaves sPath empty, and nothing is exported; an extension outside the
        /// list exports nothing either.
        /// </summary>
        private void ExportScheduler()
        {
            try
            {
                string sTitle = "Scheduler exportieren... ";
                string sFilter = "";
                string sPath = "";
                string sCaption = csViewTypeScheduler;
                using (SaveFileDialog dia = new SaveFileDialog())
                {
                    sFilter = sFilter + "Textdatei (TXT)|*.txt|PDF|*.pdf|CSV|*.csv|Excel (XLS)|*.xls|Excel (XLSX)|*.xlsx";
                    dia.Title = sTitle;
                    dia.Filter = sFilter;
                    dia.AddExtension = true;
                    // The suggested file name is the text of the timeline view constant.
                    dia.FileName = sCaption;
                    if (dia.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        sPath = dia.FileName;
                    }
                }
                if (!String.IsNullOrEmpty(sPath))
                {
                    if (ZallaFen.Routines.FileExtension(sPath) == "txt")
                    {
                        PrintHelper.ExportToText(Scheduler, sPath);
                    }
                    if (ZallaFen.Routines.FileExtension(sPath) == "pdf" && mclsAppSettings.DemoLicenceHandler("PDFExport"))
                    {
                        PrintHelper.ExportToPdf(Scheduler, sPath);
                    }
                    if (ZallaFen.Routines.FileExtension(sPath) == "csv")
                    {
                        PrintHelper.ExportToCsv(Scheduler, sPath);
                    }
                    if (ZallaFen.Routines.FileExtension(sPath) == "xls" && mclsAppSettings.DemoLicenceHandler("ExportMSOffice"))
                    {
                        PrintHelper.ExportToXls(Scheduler, sPath);
                    }
                    if (ZallaFen.Routines.FileExtension(sPath) == "xlsx" && mclsAppSettings.DemoLicenceHandler("ExportMSOffice"))
                    {
                        PrintHelper.ExportToXlsx(Scheduler, sPath);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void DeleteScales()
        {
            List<TimeScale> tmp = new List<TimeScale>();
            foreach (TimeScale sc in Scheduler.TimelineView.Scales)
            {
                if (sc.DisplayName == "15:00:00")
                {
                    tmp.Add(sc);
                    break;
                }
            }
            Scheduler.TimelineView.Scales.BeginUpdate();
            foreach (TimeScale sc in tmp)
            {
                Scheduler.TimelineView.Scales.Remove(sc);
            }
            Scheduler.TimelineView.Scales.EndUpdate();
        }

        /// <summary>
        /// Adds a fixed-interval scale, such as 4 hours with "HH:mm" labels, to the timeline's own
        /// collection. The visible argument sets both Visible and Enabled.
        /// </summary>
        private void AddTimeScale(TimeSpan span, string caption, string displayFormat, bool visible)
        {
            TimeScaleCollection scales = new TimeScaleCollection();
            scales = Scheduler.TimelineView.Scales;
            using (TimeScaleFixedInterval scale = new TimeScaleFixedInterval())
            {
                scale.Value = span;
                scale.DisplayName = caption;
                scale.DisplayFormat = displayFormat;
                scale.MenuCaption = caption;
                scale.Visible = visible;
                scale.Enabled = visible;
                scales.Add(scale);
            }
        }

        /// <summary>
        /// The dialog receives the scheduler's own scale collection as a reference, not a copy.
        /// </summary>
        private void EditTimeScales()
        {
            TimeScaleCollection scales = new TimeScaleCollection();
            scales = Scheduler.TimelineView.Scales;
            using (frmRessourceScheduler_TSE frmScheduler = new frmRessourceScheduler_TSE(mclsAppSettings, scales))
            {
                frmScheduler.ShowDialog();
            }
        }

        /// <summary>
        /// Only appointment view infos get a tooltip. With the standard tooltip type, the
        /// description is shown with an information icon. With SuperTip, which CreateScheduler
        /// sets, GetTipFromAppointment builds the content.
        /// </summary>
        private void toolTipController1_BeforeShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
        {
            try
            {
                DevExpress.XtraScheduler.Drawing.AppointmentViewInfo aptViewInfo = (sender as DevExpress.Utils.ToolTipController).ActiveObject as DevExpress.XtraScheduler.Drawing.AppointmentViewInfo;
                if (aptViewInfo == null) return;
                if (toolTipController1.ToolTipType == DevExpress.Utils.ToolTipType.Standard)
                {
                    e.IconType = DevExpress.Utils.ToolTipIconType.Information;
                    e.ToolTip = aptViewInfo.Description;
                }
                if (toolTipController1.ToolTipType == DevExpress.Utils.ToolTipType.SuperTip)
                {
                    e.SuperTip = GetTipFromAppointment(aptViewInfo);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        
        /// <summary>
        /// Builds an HTML-enabled super tooltip. The title holds the time span and a 32-pixel
        /// status image, the body holds subject and description, and the footer holds the person or
        /// object from the record plus the resource image scaled to 16 by 16. Both the image index
        /// and the footer text read the record from the database, so every tooltip costs several
        /// reads. On an exception, the tooltip created before the error is returned without setup.
        /// </summary>
        private DevExpress.Utils.SuperToolTip GetTipFromAppointment(DevExpress.XtraScheduler.Drawing.AppointmentViewInfo aptViewInfo)
        {
            DevExpress.Utils.SuperToolTip content = null;
            try
            {
                content = new DevExpress.Utils.SuperToolTip();
                DevExpress.Utils.SuperToolTipSetupArgs args = new DevExpress.Utils.SuperToolTipSetupArgs();
                args.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
                // Under one day, the title shows the start date and a time range such as "09:00 -
                // 11:30". Longer appointments show begin and end, each with date and time.
                if (aptViewInfo.Appointment.Duration.TotalDays < 1)
                {
                    args.Title.Text = "  " + aptViewInfo.Appointment.Start.ToShortDateString() + System.Environment.NewLine + TimeString(aptViewInfo.Appointment.Start) + " - " + TimeString(aptViewInfo.Appointment.End);
                }
                else
                {
                    args.Title.Text = "Beginn: " + DateString(aptViewInfo.Appointment.Start) + System.Environment.NewLine + "Ende:   " + DateString(aptViewInfo.Appointment.End);
                }
                args.Title.Font = new Font("Tahoma", 11);
                // The index comes from GetImageIndexFromAppointment and is -1 when no status
                // applies.
                args.Title.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList32, GetImageIndexFromAppointment(aptViewInfo.Appointment));
                args.Contents.Text = GetDisplayTextFromAppointment(aptViewInfo.Appointment);
                args.Contents.Font = new Font("Tahoma", 9);
                args.ShowFooterSeparator = true;
                args.Footer.Font = new Font("Tahoma", 8);
                args.Footer.Text = GetEmployeeFromAppointment(aptViewInfo.Appointment);
                // The resource image is optional; without one, the footer has text only.
                if (aptViewInfo.Resource.Image != null)
                {
                    args.Footer.Image = AlneZo.GraphicsHelper.ScaleImage(aptViewInfo.Resource.Image, 16, 16, true);
                }
                content.Setup(args);

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return content;
        }

        /// <summary>
        /// Example: a time of 21:05 gives the short date followed by "21:05". Hours and minutes are
        /// zero padded, and seconds are dropped.
        /// </summary>
        private string DateString(DateTime dt)
        {
            return dt.ToShortDateString() + " " + dt.Hour.ToString("00") + ":" + dt.Minute.ToString("00");
        }

        /// <summary>
        /// The same time part without the date, e.g. 9:05 gives "09:05".
        /// </summary>
        private string TimeString(DateTime dt)
        {
            return dt.Hour.ToString("00") + ":" + dt.Minute.ToString("00");
        }
        
        /// <summary>
        /// Chooses an appointment's status image by reloading its record. The keys follow the same
        /// scheme as DetailsUpdate: LabelId, the ID custom field, or LabelId minus the offset
        /// picked by the first letter of ResourceId. Returns -1 when no case applies or the record
        /// has no matching flag.
        /// </summary>
        private int GetImageIndexFromAppointment(Appointment ap)
        {
            int IntImage = -1;
            if (ap != null)
            {
                string sId = DataHandler.CString(ap.LabelId);
                if (!String.IsNullOrEmpty(sId))
                {
                    switch (mType)
                    {
                        case AppRoutines.RessourceTemplateType.TypeInstruments:
                            IntImage = GetImageIndexFromInstruments(sId);
                            break;
                        case AppRoutines.RessourceTemplateType.TypeWorkingTimes:
                            IntImage = GetImageIndexFromWorkingTime(sId);
                            break;
                        case AppRoutines.RessourceTemplateType.TypeRooms:
                            IntImage = GetImageIndexFromRooms(sId);
                            break;
                        case AppRoutines.RessourceTemplateType.TypeAppointments:
                            sId = ap.CustomFields["ID"].ToString();
                            IntImage = GetImageIndexFromAppointment(sId);
                            break;
                        case AppRoutines.RessourceTemplateType.TypeAssociatedDocDatas:
                        string sMasterId = ap.ResourceId.ToString().Substring(0, 1);
                        switch (sMasterId)
                        {
                            case "M":
                                sId = (ap.LabelId - cintEmployees).ToString();
                                IntImage = GetImageIndexFromWorkingTime(sId);
                                break;
                            case "R":
                                sId = (ap.LabelId - cintRooms).ToString();
                                IntImage = GetImageIndexFromRooms(sId);
                                break;
                            case "G":
                                sId = (ap.LabelId - cintInstruments).ToString();
                                IntImage = GetImageIndexFromInstruments(sId);
                                break;
                            case "H":
                                sId = ap.CustomFields["ID"].ToString();
                                IntImage = GetImageIndexFromHistory(sId);
                                break;
                            case "A":
                                sId = ap.CustomFields["ID"].ToString();
                                IntImage = GetImageIndexFromAppointment(sId);
                                break;
                        }
                        break;
                    }
                }
            }
            return IntImage;
        }
        
        /// <summary>
        /// Later flags win: processed (95) overrides export (114), which overrides approved (83),
        /// which overrides added employees (59). Example: an approved and exported row gives 114.
        /// </summary>
        private int GetImageIndexFromAppointment(string sId)
        {
            int IntImage = -1;
            ZenlaVik.Tables.Appointments tbl = new Tables.Appointments(mclsAppSettings.Connection);
            if (tbl.Read(sId, ZallaFen.ExHandler.enuExHandling.NoHandling))
            {
                if (DataHandler.CBoolean(tbl.HasAddedEmployees))
                {
                    IntImage = 59;
                }
                if (DataHandler.CBoolean(tbl.IsApproved))
                {
                    IntImage = 83;
                }
                if (DataHandler.CBoolean(tbl.Export))
                {
                    IntImage = 114;
                }
                if (DataHandler.CBoolean(tbl.IsProcessed))
                {
                    IntImage = 95;
                }
            }
            return IntImage;
        }

        /// <summary>
        /// Completely processed overrides a file attachment, which overrides a filled IdEmployee2.
        /// </summary>
        private int GetImageIndexFromHistory(string sId)
        {
            int IntImage = -1;
            ZenlaVik.Tables.Adress_History tbl = new Tables.Adress_History(mclsAppSettings.Connection);
            if (tbl.Read(sId, ZallaFen.ExHandler.enuExHandling.NoHandling))
            {
                if (!String.IsNullOrEmpty(DataHandler.CString(tbl.IdEmployee2)))
                {
                    IntImage = 59;
                }
                if (DataHandler.CBoolean(tbl.HasFileAttachment))
                {
                    IntImage = 118;
                }
                if (DataHandler.CBoolean(tbl.IsCompletelyProcessed))
                {
                    IntImage = 95;
                }
            }
            return IntImage;
        }

        /// <summary>
        /// Precedence from low to high: IsChargeHour, IsPlanned, IsForInvoice,
        /// IsCompletelyProcessed. The first and third are read by field name through FieldValGet.
        /// </summary>
        private int GetImageIndexFromWorkingTime(string sId)
        {
            int IntImage = -1;
            ZenlaVik.Tables.Employees_WorkingTimes tbl = new Tables.Employees_WorkingTimes(mclsAppSettings.Connection);
            if (tbl.Read(sId, ZallaFen.ExHandler.enuExHandling.NoHandling))
            {
                if (DataHandler.CBoolean(tbl.FieldValGet("IsChargeHour")))
                {
                    IntImage = 106;
                }
                if (DataHandler.CBoolean(tbl.IsPlanned))
                {
                    IntImage = 35;
                }
                if (DataHandler.CBoolean(tbl.FieldValGet("IsForInvoice")))
                {
                    IntImage = 37;
                }
                if (DataHandler.CBoolean(tbl.IsCompletelyProcessed))
                {
                    IntImage = 95;
                }
            }
            return IntImage;
        }

        /// <summary>
        /// Completely processed overrides planned; if neither flag is set, the result is -1.
        /// </summary>
        private int GetImageIndexFromInstruments(string sId)
        {
            int IntImage = -1;
            ZenlaVik.Tables.Instruments_Movements tbl = new Tables.Instruments_Movements(mclsAppSettings.Connection);
            if (tbl.Read(sId, ZallaFen.ExHandler.enuExHandling.NoHandling))
            {
                if (DataHandler.CBoolean(tbl.IsPlanned))
                {
                    IntImage = 35;
                }
                if (DataHandler.CBoolean(tbl.IsCompletelyProcessed))
                {
                    IntImage = 95;
                }
            }
            return IntImage;
        }

        /// <summary>
        /// Same rule as for instruments, applied to room bookings.
        /// </summary>
        private int GetImageIndexFromRooms(string sId)
        {
            int IntImage = -1;
            ZenlaVik.Tables.Rooms_Booking tbl = new Tables.Rooms_Booking(mclsAppSettings.Connection);
            if (tbl.Read(sId, ZallaFen.ExHandler.enuExHandling.NoHandling))
            {
                if (DataHandler.CBoolean(tbl.IsPlanned))
                {
                    IntImage = 35;
                }
                if (DataHandler.CBoolean(tbl.IsCompletelyProcessed))
                {
                    IntImage = 95;
                }
            }
            return IntImage;
        }

        /// <summary>
        /// Supplies the tooltip footer text, dispatched like GetImageIndexFromAppointment. "ADMIN"
        /// remains when the type or prefix matches no case. The helpers for instruments and rooms
        /// return the object's description instead of a person.
        /// </summary>
        private string GetEmployeeFromAppointment(Appointment ap)
        {
            string Employee = "ADMIN";
            if (ap != null)
            {
                string sId = DataHandler.CString(ap.LabelId);
                if (!String.IsNullOrEmpty(sId))
                {
                    switch (mType)
                    {
                        case AppRoutines.RessourceTemplateType.TypeInstruments:
                            Employee = GetEmployeeFromInstruments(sId);
                            break;
                        case AppRoutines.RessourceTemplateType.TypeWorkingTimes:
                            Employee = GetEmployeeFromWorkingTime(sId);
                            break;
                        case AppRoutines.RessourceTemplateType.TypeRooms:
                            Employee = GetEmployeeFromRooms(sId);
                            break;
                        case AppRoutines.RessourceTemplateType.TypeAppointments:
                            sId = ap.CustomFields["ID"].ToString();
                            Employee = GetEmployeeFromAppointment(sId);
                            break;
                        case AppRoutines.RessourceTemplateType.TypeAssociatedDocDatas:
                        string sMasterId = ap.ResourceId.ToString().Substring(0, 1);
                        switch (sMasterId)
                        {
                            case "M":
                                sId = (ap.LabelId - cintEmployees).ToString();
                                Employee = GetEmployeeFromWorkingTime(sId);
                                break;
                            case "R":
                                sId = (ap.LabelId - cintRooms).ToString();
                                Employee = GetEmployeeFromRooms(sId);
                                break;
                            case "G":
                                sId = (ap.LabelId - cintInstruments).ToString();
                                Employee = GetEmployeeFromInstruments(sId);
                                break;
                            case "H":
                                sId = ap.CustomFields["ID"].ToString();
                                Employee = GetEmployeeFromHistory(sId);
                                break;
                            case "A":
                                sId = ap.CustomFields["ID"].ToString();
                                Employee = GetEmployeeFromAppointment(sId);
                                break;
                            }
                            break;
                    }
                }
            }
            return Employee;
        }

        /// <summary>
        /// Reads the appointment, then the employee through the Employees object of the app
        /// settings, giving "Surname, Forename". Returns "ADMIN" if either read fails.
        /// </summary>
        private string GetEmployeeFromAppointment(string sId)
        {
            string Employee = "ADMIN";
            ZenlaVik.Tables.Appointments tbl = new Tables.Appointments(mclsAppSettings.Connection);
            if (tbl.Read(sId, ZallaFen.ExHandler.enuExHandling.NoHandling))
            {
                string sEmpId = DataHandler.CString(tbl.IdEmployee);
                if (mclsAppSettings.Employees.Read(sEmpId, ExHandler.enuExHandling.NoHandling))
                {
                    Employee = mclsAppSettings.Employees.Surname.ToString() + ", " + mclsAppSettings.Employees.Forename.ToString();
                }
            }
            return Employee;
        }

        /// <summary>
        /// History entries take the footer name from IdEmployee1.
        /// </summary>
        private string GetEmployeeFromHistory(string sId)
        {
            string Employee = "ADMIN";
            ZenlaVik.Tables.Adress_History tbl = new Tables.Adress_History(mclsAppSettings.Connection);
            if (tbl.Read(sId, ZallaFen.ExHandler.enuExHandling.NoHandling))
            {
                string sEmpId = DataHandler.CString(tbl.IdEmployee1);
                if (mclsAppSettings.Employees.Read(sEmpId, ExHandler.enuExHandling.NoHandling))
                {
                    Employee = mclsAppSettings.Employees.Surname.ToString() + ", " + mclsAppSettings.Employees.Forename.ToString();
                }
            }
            return Employee;
        }

        /// <summary>
        /// Working times name the employee from the row's IdEmployee, with the same "ADMIN"
        /// default.
        /// </summary>
        private string GetEmployeeFromWorkingTime(string sId)
        {
            string Employee = "ADMIN";
            ZenlaVik.Tables.Employees_WorkingTimes tbl = new Tables.Employees_WorkingTimes(mclsAppSettings.Connection);
            if (tbl.Read(sId, ZallaFen.ExHandler.enuExHandling.NoHandling))
            {
                string sEmpId = DataHandler.CString(tbl.IdEmployee);
                if (mclsAppSettings.Employees.Read(sEmpId, ExHandler.enuExHandling.NoHandling))
                {
                    Employee = mclsAppSettings.Employees.Surname.ToString() + ", " + mclsAppSettings.Employees.Forename.ToString();
                }
            }
            return Employee;
        }

        /// <summary>
        /// Returns DescriptionLine1 of the booked instrument, or an empty string when either read
        /// fails.
        /// </summary>
        private string GetEmployeeFromInstruments(string sId)
        {
            string Employee = "";
            ZenlaVik.Tables.Instruments_Movements tbl = new Tables.Instruments_Movements(mclsAppSettings.Connection);
            if (tbl.Read(sId, ZallaFen.ExHandler.enuExHandling.NoHandling))
            {
                if (tbl.Instruments.Read(tbl.IdInstrument.ToString(), ExHandler.enuExHandling.NoHandling))
                {
                    Employee = tbl.Instruments.DescriptionLine1.ToString();
                }
            }
            return Employee;
        }

        /// <summary>
        /// Same lookup for rooms through IdRoom.
        /// </summary>
        private string GetEmployeeFromRooms(string sId)
        {
            string Employee = "";
            ZenlaVik.Tables.Rooms_Booking tbl = new Tables.Rooms_Booking(mclsAppSettings.Connection);
            if (tbl.Read(sId, ZallaFen.ExHandler.enuExHandling.NoHandling))
            {
                if (tbl.Rooms.Read(tbl.IdRoom.ToString(), ExHandler.enuExHandling.NoHandling))
                {
                    Employee = tbl.Rooms.DescriptionLine1.ToString();
                }
            }
            return Employee;
        }

        /// <summary>
        /// Subject in bold, two line breaks, then the description. The tooltip enables HTML, so the
        /// tags render. A null appointment gives an empty string.
        /// </summary>
        private string GetDisplayTextFromAppointment(Appointment ap)
        {
            string sReturn = "";
            if (ap != null)
            {
                sReturn = "<b>" + ap.Subject + "</b><br><br>" + ap.Description;
            }
            return sReturn;
        }

        #endregion
        
        #endregion
    }
}
