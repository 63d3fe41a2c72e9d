/*
 * Edits a recurring appointment series in a DevExpress dialog. On Load, a series string passed to
 * the constructor is parsed into a RecurrenceInfo and shown in the per-type controls. The controls
 * are read back and rebuilt into a new RecurrenceInfo when the user confirms or opens the preview
 * tab. The radio group picks one of four pattern types, and its index decides both which pattern
 * panel is visible and the type stored in rInfo. SaveRecurrence turns the controls into the
 * matching recurrence settings, generates the dates into values, and re-parses their series string
 * into rInfo, which the RecurrenceInfo property returns. Paired CheckEdits styled as radio buttons
 * keep each other exclusive through their CheckedChanged handlers, and read-only mode locks every
 * editor except the cancel button.
 */
namespace CalvoLia {
    using DevExpress.XtraEditors;
    using DevExpress.XtraTab;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class RecurrenceForm : XtraForm {
        private GroupControl groupControl2;
        private DateEdit dateEditEndsOn;
        private TextEdit txtOccurentCount;
        private LabelControl labelControl4;
        private CheckEdit checkEditEndsOn;
        private CheckEdit checkEditEndsAfter;
        private DateEdit dateEditStart;
        private LabelControl labelControl3;
        private GroupControl groupControl1;
        /// <summary>
        /// Item values 0 to 3 stand for daily, weekly, monthly and yearly. GetRecurrenceType and
        /// SetRecurrenceType convert between this index and RecurrenceType, and a change of
        /// selection swaps the visible pattern panel.
        /// </summary>
        private RadioGroup radioGroupTyps;
        private PanelControl panelControlRecurrenceControls;
        private SimpleButton btnCheck;
        private SimpleButton btnCancel;
        private ImageList imageList32;
        /// <summary>
        /// Each of the four pattern panels sits inside panelControlRecurrenceControls at a small
        /// designer size. ShowCorrespondingControl docks the selected one to fill the host and
        /// hides the others.
        /// </summary>
        private PanelControl dailyRecurrenceControl1;
        private CheckEdit chkEveryWeekday;
        private TextEdit txtDailyEveryDay;
        private LabelControl labelControl1;
        private CheckEdit chkAllXDays;
        private PanelControl weeklyRecurrenceControl1;
        private CheckEdit chkSaturday;
        private CheckEdit chkFriday;
        private CheckEdit chkThursday;
        private CheckEdit chkWednesday;
        private CheckEdit chkTuesday;
        private CheckEdit chkMonday;
        private TextEdit txtWeeklyRegenXWeeks;
        private CheckEdit chkSunday;
        private Label label14;
        private Label label13;
        private PanelControl monthlyRecurrenceControl1;
        private CheckEdit chkMonthlyEvery;
        /// <summary>
        /// This box sits on the monthly panel and holds the day of the month for the 'Tag' option;
        /// txtWeeklyMonth beside it holds that option's month interval.
        /// </summary>
        private TextEdit txtWeeklyDay;
        private LabelControl labelControl2;
        private CheckEdit chkMonthlyDay;
        private TextEdit txtWeeklyMonth;
        private LabelControl labelControl5;
        private TextEdit txtMonthlyAdjustedValue;
        private LabelControl labelControl8;
        private LabelControl labelControl9;
        private TextEdit txtMonthlyMonth;
        private LabelControl labelControl6;
        private LabelControl labelControl7;
        private ComboBoxEdit cmbMonthlyCounter2;
        private ComboBoxEdit cmbMonthlyCounter;
        private PanelControl yearlyRecurrenceControl1;
        private CheckEdit radioYearlyCustom;
        private TextEdit txtYearEvery;
        private CheckEdit radioYearlyEvery;
        private ComboBoxEdit cboYearEveryMonth;
        private ComboBoxEdit cmbYearlySpecificDatePartThree;
        private TextEdit txtYearlyAdjustedValue;
        private LabelControl labelControl10;
        private LabelControl labelControl11;
        private LabelControl labelControl13;
        private ComboBoxEdit cmbYearlySpecificDatePartTwo;
        private ComboBoxEdit cmbYearlySpecificDatePartOne;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage TabPageDefinition;
        private XtraTabPage TabPagePreview;
        private ListBoxControl lstDates;
        /// <summary>
        /// Series string given by the caller; when it is null or empty, Init builds a new daily
        /// series instead of parsing it.
        /// </summary>
        private string msRecurrenceInfo = "";
        /// <summary>
        /// Working recurrence description: created in Init, given a new type by Reset on every
        /// pattern switch, and replaced as a whole by SaveRecurrence. Most handlers dereference it,
        /// so it must be set before the pattern selection changes.
        /// </summary>
        private RecurrenceInfo rInfo;
        /// <summary>
        /// Re-entrancy guard for the two end-mode CheckEdits. While it is false, their
        /// CheckedChanged handlers skip their body, so setting the partner's Checked does not
        /// re-enter the handler that is already running.
        /// </summary>
        private bool bDoUpdateControls = true;

        /// <summary>
        /// Reports exceptions caught in Init, SaveRecurrence and the preview tab handler to the
        /// user.
        /// </summary>
        private ZallaFen.ExHandler mclsExHandler = new ZallaFen.ExHandler("Terminserie");

        protected int suspendUpdateCount;
        /// <summary>
        /// Pattern panel shown last; ChangeCurrentRecurrenceControl hides it before picking the
        /// next one.
        /// </summary>
        private Control currentRecurrenceControl;
        /// <summary>
        /// Dates produced by the last SaveRecurrence run. It is cleared at the start of each run,
        /// so a failed run leaves null rather than the previous result.
        /// </summary>
        private RecurrenceValues values;

        /// <summary>
        /// Set only through the two-argument constructor; Init reads it to lock the editors after
        /// the values are displayed.
        /// </summary>
        private bool mbReadOnly = false;

        public RecurrenceForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Only stores the series string. Parsing waits for the Load event, so the controls exist
        /// when Init fills them.
        /// </summary>
        public RecurrenceForm(string sRecurrenceInfo)
        {
            msRecurrenceInfo = sRecurrenceInfo;
            
            InitializeComponent();
        }
        /// <summary>
        /// Same as the one-argument form, plus read-only mode, which Init applies after the values
        /// are displayed.
        /// </summary>
        public RecurrenceForm(string sRecurrenceInfo, bool bReadOnly)
        {
            msRecurrenceInfo = sRecurrenceInfo;
            mbReadOnly = bReadOnly;

            InitializeComponent();
        }

        /// <summary>
        /// After OK this is the info re-parsed from the generated series, and opening the preview
        /// tab replaces it the same way. Switching pattern types changes its type even when the
        /// dialog is then cancelled.
        /// </summary>
        public RecurrenceInfo RecurrenceInfo {
            get { return rInfo; }
        }

        #region Control Events

        /// <summary>
        /// Runs once the form is loaded, so every designer control and handler is in place before
        /// rInfo is built and shown.
        /// </summary>
        private void RecurrenceForm_Load(object sender, EventArgs e) {
            Init();
        }

        /// <summary>
        /// Swaps the visible pattern panel and gives rInfo the new type. The end-date editor is
        /// refilled from rInfo only while it is empty, so a date the user entered is kept.
        /// </summary>
        private void radioGroupTyps_SelectedIndexChanged(object sender, EventArgs e) {
            ShowCorrespondingControl();

            if (dateEditEndsOn.EditValue == null)
                SetRecurrenceEndDate();
        }

        private void checkEditNoEndDate_CheckedChanged(object sender, EventArgs e) {
            try {
                if (bDoUpdateControls) {
                    bDoUpdateControls = false;
                    checkEditEndsOn.Checked = false;
                    checkEditEndsAfter.Checked = false;
                    bDoUpdateControls = true;
                }
            } catch (Exception) {
            }
        }
        /// <summary>
        /// Any change on either end-mode option forces this one on and its partner off, and the
        /// guard makes the nested CheckedChanged raised by these assignments return at once.
        /// Because the handler also sets its own Checked to true, the option stays checked after
        /// any change event it raises, so the pair acts as a radio group.
        /// </summary>
        private void checkEditEndsAfter_CheckedChanged(object sender, EventArgs e) {
            try {
                if (bDoUpdateControls) {
                    bDoUpdateControls = false;
                    checkEditEndsOn.Checked = false;
                    checkEditEndsAfter.Checked = true;
                    bDoUpdateControls = true;
                }
            } catch (Exception) {
            }
        }
        /// <summary>
        /// Mirror of checkEditEndsAfter_CheckedChanged: choosing the end date turns the
        /// occurrence-count option off. SaveRecurrence uses the end date whenever the count option
        /// is not checked.
        /// </summary>
        private void checkEditEndsOn_CheckedChanged(object sender, EventArgs e) {
            try {
                if (bDoUpdateControls) {
                    bDoUpdateControls = false;
                    checkEditEndsOn.Checked = true;
                    checkEditEndsAfter.Checked = false;
                    bDoUpdateControls = true;
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Typing a count refreshes the end-date editor only while it is empty, and then with the
        /// end date already stored in rInfo. rInfo itself is not recomputed from the count until
        /// SaveRecurrence runs.
        /// </summary>
        private void txtOccurentCount_EditValueChanged(object sender, EventArgs e) {
            if (dateEditEndsOn.EditValue == null)
                SetRecurrenceEndDate();
        }
        /// <summary>
        /// Closes without setting DialogResult to OK, so the caller can tell a cancel from a
        /// confirm.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            Close();
        }
        /// <summary>
        /// The dialog closes only when SaveRecurrence succeeds. On failure the error has already
        /// been shown and the form stays open for correction.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e) {
            if (SaveRecurrence())
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }
        #endregion

        #region Initialize Controls

        void Init() {
            try {
                // A non-empty string is parsed into rInfo. Otherwise a default series is built:
                // daily, every 1 day, 1 occurrence, starting today, no adjustment.
                if(string.IsNullOrEmpty(msRecurrenceInfo) == false)
                {
                    rInfo = RecurrenceHelper.GetFriendlySeriesInfo(msRecurrenceInfo);
                }
                else
                {
                    rInfo = new RecurrenceInfo();
                    rInfo.SetRecurrenceType(RecurrenceType.Daily);
                    rInfo.SetDailyRegenEveryXDays(1);
                    rInfo.SetDailyRegenType(DailyRegenType.OnEveryXDays);
                    rInfo.SetNumberOfOccurrences(1);
                    rInfo.SetStartDate(DateTime.Today);
                    rInfo.SetAdjustmentValue(0);
                }

                // Order matters here. InitializeControls selects the radio item;
                // ShowCorrespondingControl is then called directly, so the panel matches even when
                // setting the index changed nothing. Only after that does DisplayValues fill the
                // editors from rInfo.
                InitializeControls();
                ShowCorrespondingControl();
                DisplayValues();

                // Sets the end-date editor to rInfo.EndDate after DisplayValues, so an info
                // without an end date leaves the editor empty; AllowNullInput on that editor
                // permits this.
                SetRecurrenceEndDate();

                if (mbReadOnly)
                {
                    // SetEditMode disables every plain control on the form, the cancel button
                    // included, so that button is re-enabled afterwards as the only way to leave.
                    btnCheck.Visible = false;
                    SetEditMode(this, false);
                    btnCancel.Enabled = true;   
                }
            }
            catch (Exception e)
            {
                mclsExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Walks the control tree from ctlX, recursing into containers and locking leaf controls.
        /// DevExpress editors matched by exact type name get Properties.ReadOnly, which keeps their
        /// values readable. Everything else, including CheckEdits, buttons and labels, is disabled
        /// through Enabled. A subclass with a different type name falls to the default branch.
        /// </summary>
        private static void SetEditMode(Control ctlX, bool bAllowEdit)
        {
            if (IsContainerControl(ctlX))
            {
                foreach (Control child in ctlX.Controls)
                    SetEditMode(child, bAllowEdit);
            }
            else
            {
                switch (ctlX.GetType().Name)
                {
                    case "DateEdit":
                        ((DateEdit)ctlX).Properties.ReadOnly = !bAllowEdit;
                        break;
                    case "ComboBoxEdit":
                        ((ComboBoxEdit)ctlX).Properties.ReadOnly = !bAllowEdit;
                        break;
                    case "TextEdit":
                        ((TextEdit)ctlX).Properties.ReadOnly = !bAllowEdit;
                        break;
                    case "RadioGroup":
                        ((RadioGroup)ctlX).Properties.ReadOnly = !bAllowEdit;
                        break;
                    default:
                        ctlX.Enabled = bAllowEdit;
                        break;
                }
            }
        }

        /// <summary>
        /// A control counts as a container when it has child controls, except for the named editor
        /// types. Those are treated as leaves even if they host child controls of their own, so
        /// SetEditMode sets ReadOnly on the editor instead of recursing into its parts. Names are
        /// compared as plain strings, not as types.
        /// </summary>
        private static bool IsContainerControl(System.Windows.Forms.Control ctlX)
        {
            if (ctlX.Controls.Count == 0 ||
                ctlX.GetType().Name == "SDCombiBox" ||
                ctlX.GetType().Name == "SDComboBox" ||
                ctlX.GetType().Name == "DateEdit" ||
                ctlX.GetType().Name == "SDDateTimePicker" ||
                ctlX.GetType().Name == "SDTextBox" ||
                ctlX.GetType().Name == "SDMultiLineTextBox" ||
                ctlX.GetType().Name == "ComboBoxEdit"
                )
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        void InitializeControls() {
            // Only selects the pattern radio item; if this changes the index, the
            // SelectedIndexChanged handler switches the panel.
            SetRecurrenceType(rInfo.RecurrenceType);
        }

        bool SaveRecurrence() {
            bool bRet = false;
            try
            {
                // Cleared first so that a failed run leaves no earlier result in values.
                values = null;
                // The type comes from the radio group, not from rInfo. It is set before the switch
                // so the error message below can name the chosen type.
                rInfo.SetRecurrenceType(GetRecurrenceType());
                switch (rInfo.RecurrenceType)
                {
                    case RecurrenceType.Daily:
                        DailyRecurrenceSettings dailySettings;
                        // Each branch builds its settings from the start date plus either the
                        // occurrence count, when 'endet nach' is checked, or the end-date editor
                        // in every other case, including when neither end option is checked.
                        if (checkEditEndsAfter.Checked)
                            dailySettings = new DailyRecurrenceSettings(dateEditStart.DateTime, ZallaFen.DataHandler.CInt(txtOccurentCount.Text));
                        else
                            dailySettings = new DailyRecurrenceSettings(dateEditStart.DateTime, dateEditEndsOn.DateTime);
                        
                        // The 'alle N Tage' option passes N from txtDailyEveryDay; otherwise the
                        // series runs every weekday with interval 1.
                        if (chkAllXDays.Checked)
                            values = dailySettings.GetValues(ZallaFen.DataHandler.CInt(txtDailyEveryDay.Text));
                        else
                            values = dailySettings.GetValues(1, DailyRegenType.OnEveryWeekday);
                        break;
                    case RecurrenceType.Weekly:
                        WeeklyRecurrenceSettings weeklySettings;
                        SelectedDayOfWeekValues weeklyDays = new SelectedDayOfWeekValues();
                        if (checkEditEndsAfter.Checked)
                            weeklySettings = new WeeklyRecurrenceSettings(dateEditStart.DateTime, ZallaFen.DataHandler.CInt(txtOccurentCount.Text));
                        else
                            weeklySettings = new WeeklyRecurrenceSettings(dateEditStart.DateTime, dateEditEndsOn.DateTime);

                        // Each weekday box maps one to one onto a SelectedDayOfWeekValues flag,
                        // and txtWeeklyRegenXWeeks supplies the week interval.
                        weeklyDays.Sunday = chkSunday.Checked;
                        weeklyDays.Monday = chkMonday.Checked;
                        weeklyDays.Tuesday = chkTuesday.Checked;
                        weeklyDays.Wednesday = chkWednesday.Checked;
                        weeklyDays.Thursday = chkThursday.Checked;
                        weeklyDays.Friday = chkFriday.Checked;
                        weeklyDays.Saturday = chkSaturday.Checked;
                        values = weeklySettings.GetValues(ZallaFen.DataHandler.CInt(txtWeeklyRegenXWeeks.Text), weeklyDays);
                        break;
                    case RecurrenceType.Monthly:
                        MonthlyRecurrenceSettings monthlySettings;
                        if (checkEditEndsAfter.Checked)
                            monthlySettings = new MonthlyRecurrenceSettings(dateEditStart.DateTime, ZallaFen.DataHandler.CInt(txtOccurentCount.Text));
                        else
                            monthlySettings = new MonthlyRecurrenceSettings(dateEditStart.DateTime, dateEditEndsOn.DateTime);
                        
                        // The 'Tag' option takes the day of month from txtWeeklyDay and the month
                        // interval from txtWeeklyMonth. The other option sets the plus/minus
                        // adjustment first, then casts the two combo indexes to the enums. The
                        // combo item order must therefore match the enum order; for example,
                        // 'Letzten' at index 4 becomes MonthlySpecificDatePartOne value 4.
                        if (chkMonthlyDay.Checked)
                            values = monthlySettings.GetValues(ZallaFen.DataHandler.CInt(txtWeeklyDay.Text), ZallaFen.DataHandler.CInt(txtWeeklyMonth.Text));
                        else {
                            monthlySettings.AdjustmentValue = ZallaFen.DataHandler.CInt(txtMonthlyAdjustedValue.Text);
                            values = monthlySettings.GetValues((MonthlySpecificDatePartOne)cmbMonthlyCounter.SelectedIndex, (MonthlySpecificDatePartTwo)cmbMonthlyCounter2.SelectedIndex, ZallaFen.DataHandler.CInt(txtMonthlyMonth.Text));
                        }
                        break;
                    case RecurrenceType.Yearly:
                        YearlyRecurrenceSettings yearlySettings;
                        if (checkEditEndsAfter.Checked)
                            yearlySettings = new YearlyRecurrenceSettings(dateEditStart.DateTime, ZallaFen.DataHandler.CInt(txtOccurentCount.Text));
                        else
                            yearlySettings = new YearlyRecurrenceSettings(dateEditStart.DateTime, dateEditEndsOn.DateTime);
                        
                        // Combo month indexes are zero-based while the settings take month
                        // numbers, hence the + 1: 'März' at index 2 with day 15 calls
                        // GetValues(15, 3). DisplayValues subtracts 1 on the way back.
                        if (radioYearlyEvery.Checked)
                            values = yearlySettings.GetValues(ZallaFen.DataHandler.CInt(txtYearEvery.Text), cboYearEveryMonth.SelectedIndex + 1);
                        else {
                            yearlySettings.AdjustmentValue = ZallaFen.DataHandler.CInt(txtYearlyAdjustedValue.Text);
                            // Part three is also a month and is shifted the same way, so
                            // 'Dezember' at index 11 becomes YearlySpecificDatePartThree value 12.
                            // Parts one and two are passed as raw indexes.
                            values = yearlySettings.GetValues((YearlySpecificDatePartOne)cmbYearlySpecificDatePartOne.SelectedIndex, (YearlySpecificDatePartTwo)cmbYearlySpecificDatePartTwo.SelectedIndex, (YearlySpecificDatePartThree)(cmbYearlySpecificDatePartThree.SelectedIndex + 1));
                        }
                        break;
                }

                // Round-trips the generated series string through the helper, so rInfo holds
                // exactly what the string encodes, the same form Init gets from the caller's
                // string.
                rInfo = RecurrenceHelper.GetFriendlySeriesInfo(values.GetSeriesInfo());
                bRet = true;
            }
            catch (Exception e)
            {
                // Builds a German message naming the pattern type from rInfo, followed by the
                // exception text. The method then returns false, so callers keep the dialog open
                // or the tab unchanged.
                string sDescr =  "Fehler beim Erstellen der Daten !" + System.Environment.NewLine;
                switch (rInfo.RecurrenceType)
                {
                    case RecurrenceType.Daily:
                            sDescr += "Ressourcentyp: Täglich" + System.Environment.NewLine;
                            break;
                        case RecurrenceType.Weekly:
                            sDescr += "Ressourcentyp: Wöchentlich" + System.Environment.NewLine;
                            break;
                        case RecurrenceType.Monthly:
                            sDescr += "Ressourcentyp: Monatlich" + System.Environment.NewLine;
                            break;
                        case RecurrenceType.Yearly:
                            sDescr += "Ressourcentyp: Jährlich" + System.Environment.NewLine;
                            break;
                }

                sDescr += e.Message;
                mclsExHandler.ShowException(sDescr);
            }
            return bRet;
        }

        void ShowCorrespondingControl() {
            // Hides all four panels, then docks and shows the one for the selected index; an index
            // outside 0 to 3 shows none here.
            dailyRecurrenceControl1.Visible = false;
            weeklyRecurrenceControl1.Visible = false;
            monthlyRecurrenceControl1.Visible = false;
            yearlyRecurrenceControl1.Visible = false;
            switch (radioGroupTyps.SelectedIndex) {
                case 0:
                    dailyRecurrenceControl1.Dock = DockStyle.Fill;
                    dailyRecurrenceControl1.Visible = true;
                    break;
                case 1:
                    weeklyRecurrenceControl1.Dock = DockStyle.Fill;
                    weeklyRecurrenceControl1.Visible = true;
                    break;
                case 2:
                    monthlyRecurrenceControl1.Dock = DockStyle.Fill;
                    monthlyRecurrenceControl1.Visible = true;
                    break;
                case 3:
                    yearlyRecurrenceControl1.Dock = DockStyle.Fill;
                    yearlyRecurrenceControl1.Visible = true;
                    break;
            }
            
            // Gives rInfo the selected type, then lets ChangeCurrentRecurrenceControl settle the
            // visible panel and record it in currentRecurrenceControl.
            ResetRecurrenceInfo();
            ChangeCurrentRecurrenceControl();
        }

        void DisplayValues() {
            if(rInfo != null)
            {
                // For the end mode, an end date wins over an occurrence count. If rInfo has
                // neither, both end options keep their current state.
                if (rInfo.HasEndDate)
                {
                    checkEditEndsOn.Checked = true;
                    dateEditEndsOn.DateTime = rInfo.EndDate.Value;
                }
                else if (rInfo.NumberOfOccurrences > 0)
                {
                    checkEditEndsAfter.Checked = true;
                    txtOccurentCount.Text = rInfo.NumberOfOccurrences.ToString();
                }

                    dateEditStart.DateTime = rInfo.StartDate;
                    switch (rInfo.RecurrenceType)
                    {
                        case RecurrenceType.Daily:
                            // Setting one option of a radio-styled pair is enough, because its
                            // CheckedChanged handler clears the partner.
                            if (rInfo.DailyRegenType == DailyRegenType.OnEveryXDays)
                                chkAllXDays.Checked = true;
                            else
                                chkEveryWeekday.Checked = true;
                            txtDailyEveryDay.Text = ZallaFen.DataHandler.CString(rInfo.DailyRegenEveryXDays);
                            break;
                        case RecurrenceType.Weekly:
                            // The week interval is copied only for the every-X-weeks regen type;
                            // otherwise the box keeps its current text, which starts as the
                            // designer default '1'.
                            if (rInfo.WeeklyRegenType == WeeklyRegenType.OnEveryXWeeks)
                                txtWeeklyRegenXWeeks.Text = rInfo.WeeklyRegenEveryXWeeks.ToString();
                            chkMonday.Checked = rInfo.WeeklySelectedDays.Monday;
                            chkTuesday.Checked = rInfo.WeeklySelectedDays.Tuesday;
                            chkWednesday.Checked = rInfo.WeeklySelectedDays.Wednesday;
                            chkThursday.Checked = rInfo.WeeklySelectedDays.Thursday;
                            chkFriday.Checked = rInfo.WeeklySelectedDays.Friday;
                            chkSaturday.Checked = rInfo.WeeklySelectedDays.Saturday;
                            chkSunday.Checked = rInfo.WeeklySelectedDays.Sunday;
                            break;
                        case RecurrenceType.Monthly:
                            if (rInfo.MonthlyRegenType == MonthlyRegenType.OnSpecificDate)
                                chkMonthlyDay.Checked = true;
                            else
                                chkMonthlyEvery.Checked = true;
                            // Both monthly options are filled whichever one is active, so
                            // switching option in the dialog still shows the stored values.
                            // MonthlyRegenEveryXMonths feeds both month interval boxes.
                            txtWeeklyDay.Text = ZallaFen.DataHandler.CString(rInfo.MonthlyRegenerateOnSpecificDateDayValue);
                            txtWeeklyMonth.Text = ZallaFen.DataHandler.CString(rInfo.MonthlyRegenEveryXMonths);

                            cmbMonthlyCounter.SelectedIndex = ZallaFen.DataHandler.CInt(rInfo.MonthlySpecificDatePartOne);
                            cmbMonthlyCounter2.SelectedIndex = ZallaFen.DataHandler.CInt(rInfo.MonthlySpecificDatePartTwo);
                                txtMonthlyAdjustedValue.Text = ZallaFen.DataHandler.CString(rInfo.AdjustmentValue);
                                txtMonthlyMonth.Text = ZallaFen.DataHandler.CString(rInfo.MonthlyRegenEveryXMonths);
                                txtMonthlyAdjustedValue.Text = ZallaFen.DataHandler.CString(rInfo.AdjustmentValue);
                                cmbMonthlyCounter.SelectedIndex = (int)rInfo.MonthlySpecificDatePartOne;
                                cmbMonthlyCounter2.SelectedIndex = (int)rInfo.MonthlySpecificDatePartTwo;
                            break;
                        case RecurrenceType.Yearly:
                            // OnSpecificDate maps to the 'jeden' option (day and month); any other
                            // regen type maps to the 'der' option, which is built from three
                            // combos.
                            if (rInfo.YearlyRegenType == YearlyRegenType.OnSpecificDate)
                                radioYearlyEvery.Checked = true;
                            else
                                radioYearlyCustom.Checked = true;
                            txtYearEvery.Text = ZallaFen.DataHandler.CString(rInfo.SpecificDateDayValue);
                            txtYearlyAdjustedValue.Text = ZallaFen.DataHandler.CString(rInfo.AdjustmentValue);
                            // Month numbers 1 to 12 become combo indexes 0 to 11, the inverse of
                            // the + 1 in SaveRecurrence; a month value of 3 selects 'März'.
                            cboYearEveryMonth.SelectedIndex = rInfo.SpecificDateMonthValue - 1;
                            cmbYearlySpecificDatePartOne.SelectedIndex = (int)rInfo.YearlySpecificDatePartOne;
                            cmbYearlySpecificDatePartTwo.SelectedIndex = (int)rInfo.YearlySpecificDatePartTwo;
                            cmbYearlySpecificDatePartThree.SelectedIndex = (int)rInfo.YearlySpecificDatePartThree - 1;
                            break;
                    }
            }
 
        }
        /// <summary>
        /// Copies rInfo.EndDate into the end-date editor, and a null end date empties it. Any
        /// exception, for example while rInfo is still unset, leaves the editor unchanged.
        /// </summary>
        protected virtual void SetRecurrenceEndDate() {
            try
            {
                dateEditEndsOn.EditValue = rInfo.EndDate;
            }
            catch (Exception) { }
        }
    
        #endregion

        #region Checkbox Controls Stuff

        /// <summary>
        /// The three pairs below mirror each other: each handler sets its partner to the inverse of
        /// its own state. The chain stops because the second assignment writes a value the control
        /// already holds. For example, checking chkEveryWeekday clears chkAllXDays, whose handler
        /// then sets chkEveryWeekday to true, which it already is.
        /// </summary>
        private void chkAllXDays_CheckedChanged(object sender, EventArgs e) {
            
                chkEveryWeekday.Checked = !chkAllXDays.Checked;
            
        }
        private void chkEveryWeekday_CheckedChanged(object sender, EventArgs e) {
         
                chkAllXDays.Checked = !chkEveryWeekday.Checked;
            
        }
        private void chkMonthlyDay_CheckedChanged(object sender, EventArgs e) {
           
                chkMonthlyEvery.Checked = !chkMonthlyDay.Checked;
            
        }
        private void chkMonthlyEvery_CheckedChanged(object sender, EventArgs e) {
            
                chkMonthlyDay.Checked = !chkMonthlyEvery.Checked;
            
        }
        private void radioYearlyCustom_CheckedChanged(object sender, EventArgs e) {
           
                radioYearlyEvery.Checked = !radioYearlyCustom.Checked;
            
        }
        private void radioYearlyEvery_CheckedChanged(object sender, EventArgs e) {
          
                radioYearlyCustom.Checked = !radioYearlyEvery.Checked;
            
        }

        #endregion

        /// <summary>
        /// Hides the previous panel and all four panels, then shows the one for GetRecurrenceType,
        /// with the default branch covering Yearly. Unlike ShowCorrespondingControl, it does not
        /// set Dock.
        /// </summary>
        protected virtual void ChangeCurrentRecurrenceControl() {
            if (currentRecurrenceControl != null)
                currentRecurrenceControl.Visible = false;

            dailyRecurrenceControl1.Visible = false;
            weeklyRecurrenceControl1.Visible = false;
            monthlyRecurrenceControl1.Visible = false;
            yearlyRecurrenceControl1.Visible = false;

            switch (GetRecurrenceType()) {
                case RecurrenceType.Daily:
                    currentRecurrenceControl = dailyRecurrenceControl1;
                    break;
                case RecurrenceType.Weekly:
                    currentRecurrenceControl = weeklyRecurrenceControl1;
                    break;
                case RecurrenceType.Monthly:
                    currentRecurrenceControl = monthlyRecurrenceControl1;
                    break;
                default:
                    currentRecurrenceControl = yearlyRecurrenceControl1;
                    break;
            }
            currentRecurrenceControl.Visible = true;
        }

        /// <summary>
        /// Only the type on rInfo changes; its other settings stay until SaveRecurrence rebuilds
        /// it.
        /// </summary>
        protected virtual void ResetRecurrenceInfo() {
            RecurrenceType type = GetRecurrenceType();
            Reset(type);
        }

        /// <summary>
        /// Inverse of SetRecurrenceType: indexes 0 to 3 map to Daily, Weekly, Monthly and Yearly.
        /// Any other index, including -1 for no selection, yields Daily.
        /// </summary>
        protected virtual RecurrenceType GetRecurrenceType() {
            RecurrenceType type = RecurrenceType.Daily;
            switch (radioGroupTyps.SelectedIndex)
            {
                case 0:
                    type = RecurrenceType.Daily;
                    break;
                case 1:
                    type = RecurrenceType.Weekly;
                    break;
                case 2:
                    type = RecurrenceType.Monthly;
                    break;
                case 3:
                    type = RecurrenceType.Yearly;
                    break;
                default:
                    type = RecurrenceType.Daily;
                    break;
            }
            return type;
        }

        /// <summary>
        /// Writes the type into rInfo, which must not be null; a type outside the four cases leaves
        /// rInfo unchanged.
        /// </summary>
        internal void Reset(RecurrenceType type) {
            switch (type) {
                case RecurrenceType.Daily:
                    rInfo.SetRecurrenceType(RecurrenceType.Daily);
                    break;
                case RecurrenceType.Weekly:
                    rInfo.SetRecurrenceType(RecurrenceType.Weekly);
                    break;
                case RecurrenceType.Monthly:
                    rInfo.SetRecurrenceType(RecurrenceType.Monthly);
                    break;
                case RecurrenceType.Yearly:
                    rInfo.SetRecurrenceType(RecurrenceType.Yearly);
                    break;
            }
        }

        /// <summary>
        /// Selecting an index that differs from the current one raises SelectedIndexChanged, which
        /// swaps the panel and gives rInfo the new type. Unknown types select Daily.
        /// </summary>
        protected virtual void SetRecurrenceType(RecurrenceType type) {
            switch (type) {
                case RecurrenceType.Daily:
                    radioGroupTyps.SelectedIndex = 0;
                    break;
                case RecurrenceType.Weekly:
                    radioGroupTyps.SelectedIndex = 1;
                    break;
                case RecurrenceType.Monthly:
                    radioGroupTyps.SelectedIndex = 2;
                    break;
                case RecurrenceType.Yearly:
                    radioGroupTyps.SelectedIndex = 3;
                    break;
                default:
                    radioGroupTyps.SelectedIndex = 0;
                    break;
            }
        }

        private void xtraTabControl1_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            try
            {
                // Only a move to the preview tab does any work; returning to the definition tab
                // changes nothing.
                if (e.Page == TabPagePreview)
                {
                    // Generating the dates also replaces rInfo, as on OK. If generation fails, the
                    // tab change is cancelled, so the user stays on the definition page with the
                    // error already shown.
                    if (SaveRecurrence())
                    {
                        if (values != null)
                        {
                            // BeginUpdate and EndUpdate group the refill into one redraw. Each
                            // date is listed in the long date format of the current culture.
                            lstDates.BeginUpdate();
                            lstDates.Items.Clear();
                            foreach (DateTime date in values.Values)
                                lstDates.Items.Add(date.ToLongDateString());
                            lstDates.EndUpdate();
                        }
                        else
                        {
                            throw new Exception("Die Werte konnten nicht ermittelt werden !");
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

    }
}
