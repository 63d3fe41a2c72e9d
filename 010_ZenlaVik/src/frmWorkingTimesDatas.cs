/*
 * The constructor applies the stored form values before the controls are built and the form setup
 * after them, then takes over the record. Load fills the lists, shows the record and moves an
 * overnight end to the next day. DisplayDuration keeps the read-only duration current while begin,
 * end or pauses change. Ok runs RecordUpdate, which validates, recomputes and saves. Every close
 * goes through CancelEdit, which may save, discard or keep the form open.
 */
namespace ZenlaVik
{
    using DevExpress.XtraEditors;
    using ZallaFen;
    using ZallaFen.Controls;
    using ZallaFen.Controls.IO;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// One working time entry (tblEmployees_WorkingTimes). The caller hands over the record in Add
    /// or Edit mode; Ok saves it and sets mbRecordUpdated so the caller reloads its list.
    /// </summary>
    public class frmWorkingTimesDatas : XtraForm
    {
        /// <summary>
        /// The caller reads this after the dialog closes. It is set only by a successful save.
        /// </summary>
        public bool mbRecordUpdated;
        private AppSettings mclsAppSettings;
        private Tables.Employees_WorkingTimes mclsWorkingTimes;
        private SDComboBox pcmbIdEmployee, pcmbIdKindOfWork, pcmbIdWageType;
        private SDDateTimePicker pdtpWorkday, pdtpBeginningTime, pdtpEndingTime;
        private SDTextBox ptxtIdAdress, ptxtPausesInHours, ptxtDurationInHours;
        private SDMultiLineTextBox ptxtWorkingDescription, ptxtRemark;
        private SDCheckBox pchkIsChargeHour, pchkIsForInvoice, pchkIsCompletelyProcessed, pchkIsApproved;
        private SimpleButton btnOk, btnCancel;

        public frmWorkingTimesDatas(AppSettings clsX, Tables.Employees_WorkingTimes clsWorkingTimes)
        {
            mclsAppSettings = clsX;
            // Form values are applied before InitializeComponent creates the controls, and
            // SetupForm after it, so the order of these three calls matters.
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            mclsWorkingTimes = clsWorkingTimes;
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        protected override void Dispose(bool disposing)
        {
            // The form values are written back when the form is disposed, the counterpart of
            // SetFormValues in the constructor.
            mclsAppSettings.SetIniFormValues(this);
            base.Dispose(disposing);
        }

        // Hours between start and end less the pauses; an end before the start gives 0.
        private void DisplayDuration()
        {
            if (pdtpBeginningTime.EditValue is DateTime dBegin && pdtpEndingTime.EditValue is DateTime dEnd)
            {
                // Example: begin 08:00, end 16:30 and pauses 0.5 give 8.5 − 0.5 = 8. When begin or
                // end holds no date, the duration is left unchanged.
                double d = (dEnd - dBegin).TotalHours - DataHandler.CDouble(ptxtPausesInHours.Text);
                // Negative results are clamped to 0 and the rest is rounded to two places. For
                // example, 10 minutes (0.1667 h) is shown as 0.17.
                ptxtDurationInHours.Text = Math.Round(Math.Max(d, 0), 2).ToString();
            }
        }

        private bool RecordUpdate()
        {
            try
            {
                // The duration is recomputed before the form is read into the record, so the
                // stored value matches begin, end and pauses.
                DisplayDuration();
                mclsWorkingTimes.AcceptFromForm(this);
                if (DataHandler.CString(mclsWorkingTimes.IdEmployee).Length == 0)
                {
                    mclsAppSettings.DisplayMessage("Bitte einen Mitarbeiter auswählen !");
                    pcmbIdEmployee.Focus();
                    return false;
                }
                // The overnight shift made in Load has already moved the end past the begin, so
                // only a genuinely reversed entry is rejected here.
                if (pdtpBeginningTime.EditValue is DateTime dBegin && pdtpEndingTime.EditValue is DateTime dEnd && dEnd < dBegin)
                {
                    mclsAppSettings.DisplayMessage("Das Ende liegt vor dem Beginn !");
                    pdtpEndingTime.Focus();
                    return false;
                }
                // The list and the print read the end as a time on the day of the start, an earlier one as past midnight.
                if (pdtpBeginningTime.EditValue is DateTime dStart && pdtpEndingTime.EditValue is DateTime dStop)
                {
                    mclsWorkingTimes.EndingTime = DateTimeUtilities.AddTimeToDate(dStart, dStop);
                }
                // The record is saved, and the flag below tells the caller to reload.
                mclsWorkingTimes.Update();
                mbRecordUpdated = true;
                return true;
            }
            catch (Exception ex)
            {
                // Any error is shown and false is returned, so Ok does not close the form.
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns whether the form may close; the Closing handler cancels the close when this is
        /// false.
        /// </summary>
        private bool CancelEdit()
        {
            // After a save, or when the record is not in an updatable state, the form closes
            // without asking.
            if (mbRecordUpdated || !mclsWorkingTimes.IsUpdateable) return true;
            if (ScreenHandler.IsModified(this))
            {
                // Yes closes only if the save succeeds and No discards the changes. Any other
                // answer keeps the form open.
                DialogResult r = mclsAppSettings.ExHandler.DlgSaveChanges();
                if (r == DialogResult.Yes) return RecordUpdate();
                if (r != DialogResult.No) return false;
            }
            mclsWorkingTimes.CancelUpdate();
            return true;
        }

        private void frmWorkingTimesDatas_Load(object sender, EventArgs e)
        {
            try
            {
                // The three lists are filled before the record is displayed, so the stored IDs
                // meet filled combo boxes.
                mclsAppSettings.Employees.FillListControl(pcmbIdEmployee, "Employee", "");
                mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeKindOfWork, pcmbIdKindOfWork, "");
                mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeWage, pcmbIdWageType, "");
                mclsWorkingTimes.SetupForm(this);
                mclsWorkingTimes.DisplayAtForm(this);
                // A stored end earlier than the start lies on the next morning.
                if (pdtpBeginningTime.EditValue is DateTime dBegin && pdtpEndingTime.EditValue is DateTime dEnd && dEnd < dBegin)
                {
                    // Example: begin 22:00 and end 06:00 on the same date are shown as 06:00 on
                    // the following day.
                    pdtpEndingTime.EditValue = dEnd.AddDays(1);
                }
                // The duration is only ever computed, so its field is set not editable.
                ScreenHandler.SetEditMode(ptxtDurationInHours, false);
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Builds all controls in code, each bound through its DataField. Rows are 22 pixels high
        /// and multi-line boxes 60, with 8 pixels between them, and the check boxes sit two per
        /// row. Ok closes only when RecordUpdate succeeds, and Closing asks CancelEdit.
        /// </summary>
        private void InitializeComponent()
        {
            pcmbIdEmployee = new SDComboBox { DataField = "IdEmployee", Name = "pcmbIdEmployee" };
            pdtpWorkday = new SDDateTimePicker { DataField = "Workday", Name = "pdtpWorkday" };
            pdtpBeginningTime = new SDDateTimePicker { DataField = "BeginningTime", Name = "pdtpBeginningTime" };
            pdtpEndingTime = new SDDateTimePicker { DataField = "EndingTime", Name = "pdtpEndingTime" };
            pdtpBeginningTime.Properties.DisplayFormat.FormatString = pdtpEndingTime.Properties.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            ptxtPausesInHours = new SDTextBox { DataField = "PausesInHours", Name = "ptxtPausesInHours" };
            ptxtDurationInHours = new SDTextBox { DataField = "DurationInHours", Name = "ptxtDurationInHours" };
            ptxtIdAdress = new SDTextBox { DataField = "IdAdress", Name = "ptxtIdAdress" };
            pcmbIdKindOfWork = new SDComboBox { DataField = "IdKindOfWork", Name = "pcmbIdKindOfWork" };
            pcmbIdWageType = new SDComboBox { DataField = "IdWageType", Name = "pcmbIdWageType" };
            ptxtWorkingDescription = new SDMultiLineTextBox { DataField = "WorkingDescription", Name = "ptxtWorkingDescription" };
            ptxtRemark = new SDMultiLineTextBox { DataField = "Remark", Name = "ptxtRemark" };
            pchkIsChargeHour = new SDCheckBox { DataField = "IsChargeHour", Name = "pchkIsChargeHour", Text = "verrechenbare Stunden" };
            pchkIsForInvoice = new SDCheckBox { DataField = "IsForInvoice", Name = "pchkIsForInvoice", Text = "für Rechnung" };
            pchkIsCompletelyProcessed = new SDCheckBox { DataField = "IsCompletelyProcessed", Name = "pchkIsCompletelyProcessed", Text = "erledigt" };
            pchkIsApproved = new SDCheckBox { DataField = "IsApproved", Name = "pchkIsApproved", Text = "genehmigt" };
            string[] labels = { "Mitarbeiter", "Arbeitstag", "Beginn", "Ende", "Pausen (Std.)", "Dauer (Std.)", "Adresse Nr", "Arbeitsart", "Lohnart", "Tätigkeit", "Bemerkung" };
            Control[] fields = { pcmbIdEmployee, pdtpWorkday, pdtpBeginningTime, pdtpEndingTime, ptxtPausesInHours, ptxtDurationInHours, ptxtIdAdress, pcmbIdKindOfWork, pcmbIdWageType, ptxtWorkingDescription, ptxtRemark };
            int y = 12;
            for (int i = 0; i < fields.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, y + 3), AutoSize = true });
                int h = fields[i] is SDMultiLineTextBox ? 60 : 22;
                fields[i].SetBounds(120, y, 300, h);
                Controls.Add(fields[i]);
                y += h + 8;
            }
            SDCheckBox[] checks = { pchkIsChargeHour, pchkIsForInvoice, pchkIsCompletelyProcessed, pchkIsApproved };
            for (int i = 0; i < checks.Length; i++)
            {
                checks[i].SetBounds(120 + (i % 2) * 150, y + (i / 2) * 26, 150, 22);
                Controls.Add(checks[i]);
            }
            y += 60;
            btnOk = new SimpleButton { Text = "Ok", Name = "btnOk" };
            btnCancel = new SimpleButton { Text = "Abbrechen", Name = "btnCancel", DialogResult = DialogResult.Cancel };
            btnOk.SetBounds(240, y, 85, 26);
            btnCancel.SetBounds(335, y, 85, 26);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            btnOk.Click += (s, e) => { if (RecordUpdate()) Close(); };
            pdtpBeginningTime.EditValueChanged += (s, e) => DisplayDuration();
            pdtpEndingTime.EditValueChanged += (s, e) => DisplayDuration();
            ptxtPausesInHours.Leave += (s, e) => DisplayDuration();
            CancelButton = btnCancel;
            ClientSize = new Size(440, y + 40);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmWorkingTimesDatas";
            Text = "Arbeitszeit";
            StartPosition = FormStartPosition.CenterParent;
            Load += frmWorkingTimesDatas_Load;
            Closing += (s, e) => e.Cancel = !CancelEdit();
        }
    }
}
