/*
 * Lists employee working-time entries in a banded grid, filtered by the controls in the lower
 * panel, and from there opens the entry dialog, a report, a scheduler and a pivot analysis.
 * SqlWhere turns the panel state into a WHERE clause. FillGridRecords joins it with the select
 * from the shared Employees_WorkingTimes object and SqlSort, loads the result into a new DataTable
 * and binds it. When the ini option for additional columns is set, it also adds night-hour and
 * free-hour columns, computed per row by the Calc methods. Print and the pivot button reuse those
 * Calc methods for any derived column the table lacks. Load must run SetupGrid and create
 * mdtblRecords before the first FillGridRecords, because every reload starts by clearing that
 * table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZallaFen;
using ZallaFen.DBConnection;
using ZallaFen.Controls.IO;
using DevExpress.XtraLayout.Utils;
using ZallaFen.Controls.IO.Recurrence;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    public class frmWorkingTimes : DevExpress.XtraEditors.XtraForm
    {
        #region Statics
        /// <summary>
        /// Table currently bound to the grid. Each reload replaces it with the adapter's result
        /// rather than refilling it, so a reference handed out earlier, such as the one given to
        /// the scheduler, keeps pointing at the older table.
        /// </summary>
        private System.Data.DataTable mdtblRecords;
        /// <summary>
        /// One record object serves add, edit and delete. Each action first puts it into a state
        /// (Add, or Read followed by Edit) before RecordDisplay passes it to the entry dialog.
        /// </summary>
        private Employees_WorkingTimes mclsWorkingTimes;
        /// <summary>
        /// Settings passed in by the caller; supplies the connection, database type, company, user
        /// id, permissions and ini values used throughout the form.
        /// </summary>
        private AppSettings mclsAppSettings;
        private SDCustomFormatter SDFormatter;
        private DevExpress.XtraGrid.GridControl grdRecords;
        /// <summary>
        /// Banded view whose columns are not set in the designer; SetupGrid builds them at runtime
        /// into gridBand1.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnFilter;
        private DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private ZallaFen.Controls.IO.SDTextBox ptxtEmployeefrom;
        private ZallaFen.Controls.IO.SDTextBox ptxtEmployeeto;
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
        private ZallaFen.Controls.IO.SDComboBox pcmbKindOfWork;
        private DevExpress.XtraEditors.SimpleButton btnScheduler;
        private DevExpress.XtraEditors.CheckEdit chkIsPlanned;
        private DevExpress.XtraEditors.CheckEdit chkIsCompletelyProcessed;
        private DevExpress.XtraEditors.SimpleButton btnPivotGrid;
        private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
        private DevExpress.XtraEditors.CheckEdit chkIsForInvoice;
        private DevExpress.XtraEditors.CheckEdit chkIsChargeHour;
        /// <summary>
        /// Kept as a field so Localizer_ActiveChanged can put this same instance back when another
        /// localizer becomes active.
        /// </summary>
        private SDLocalizer localizer;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor
        /// <summary>
        /// The settings object must be assigned before anything else, since all three setup calls
        /// and the record object depend on it.
        /// </summary>
        public frmWorkingTimes(AppSettings clsX)
        {
            this.mclsAppSettings = clsX;

            // Anwenden der applicationseitigen ReadOnly-Eigenschaften, falls gesetzt
            this.mclsAppSettings.SetFormValues(this);

            // SetFormValues runs before the controls exist and SetupForm runs after
            // InitializeComponent has created them. Keep new steps in this order relative to those
            // calls.
            this.InitializeComponent();

            this.mclsAppSettings.SetupForm(this);

            this.SDFormatter = new SDCustomFormatter();
            this.localizer = new SDLocalizer();
            // The record object uses the same connection as the grid adapter in FillGridRecords,
            // so edits and reloads work against the same database.
            this.mclsWorkingTimes = new Employees_WorkingTimes(this.mclsAppSettings.Connection);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Liefert die Zeilenid eines ausgewählten Datensatzes
        /// </summary>
        private string SelectedId
        {
            // Gives the IdAuto of the focused grid row as a string. It gives an empty string when
            // there is no data source or the cell is empty. Any exception, such as ToString on a
            // missing cell value, is swallowed and also gives an empty string. RecordEdit and
            // RecordDelete treat an empty string as "nothing selected".
            get
            {
                try
                {
                    if (this.grdRecords.DataSource != null && this.GridView1.GetFocusedRowCellValue("IdAuto").ToString() != "")
                    {
                        return DataHandler.CString(GridView1.GetFocusedRowCellValue("IdAuto"));
                    }
                    else
                    {
                        return "";
                    }
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Liefert Select für HauptDataTable
        /// </summary>
        private string SqlSelect
        {
            get
            {
                // Delegated to the record class. FillGridRecords and OpenScheduler both combine it
                // with SqlWhere and SqlSort, so a change here affects both the grid and the
                // scheduler query.
                return this.mclsWorkingTimes.GetSqlSelect(true);
            }

        }

        /// <summary>
        /// Liefert Sortierung Sql
        /// </summary>
        private static string SqlSort
        {
            get
            {
                // Rows come back ordered by day, then employee, then start time. The same text is
                // also written into a report field by Print and passed on to the scheduler.
                return " ORDER BY WorkDay ASC, IdEmployee ASC, BeginningTime ASC";
            }
        }

        /// <summary>
        /// Liefert die Where-Condition des Hauptrecordssets abhängig vom Suchstring
        /// </summary>
        private string SqlWhere
        {
            // Terms are appended in a fixed order: employee range, date range, one term from the
            // radio group, four tri-state flags, kind of work, company, and the own-data
            // restriction. The date range is always added, so from that point the clause already
            // starts with WHERE and every later term can simply be prefixed with AND.
            get
            {
                string sWhere     = "";

                // Both dates are parsed from the editors' text with the current culture. Text that
                // does not parse throws, and the exception reaches the caller's catch, so the grid
                // is not reloaded. Both editors disallow null input.
                DateTime dFrom		= Convert.ToDateTime(this.datBeginsDate.Text);
                DateTime dTo		= Convert.ToDateTime(this.datEndsDate.Text);

                // Von / Bis Mitarbeiternummer
                if (!string.IsNullOrEmpty(ptxtEmployeefrom.Text))
                {
                    // The range is used only when the from field has text. Single quotes are
                    // doubled so the value stays inside the SQL string literal: from text A'B
                    // becomes 'A''B'. The to field's text is taken as it is, and Load fills it
                    // with a high default so a from-only entry covers everything that sorts above
                    // it.
                    sWhere = string.Format(" WHERE (IdEmployee BETWEEN '{0}", ptxtEmployeefrom.Text.Replace("'", "''"));
                    sWhere += string.Format("' AND '{0}')", ptxtEmployeeto.Text.Replace("'", "''"));
                }

                // Von / Bis Datum
                if (string.IsNullOrEmpty(sWhere))
                {
                    // sWhere is empty here only when the employee range was skipped.
                    sWhere = " WHERE";
                }
                else
                {
                    sWhere += " AND";
                }
                // Both bounds are inclusive. CSqlDateTime formats each date for the configured
                // database type, which is why the type is passed along.
                sWhere += " (Workday BETWEEN " + DataHandler.CSqlDateTime(dFrom, mclsAppSettings.mDatabaseType) + " AND " + DataHandler.CSqlDateTime(dTo, mclsAppSettings.mDatabaseType) + ")";

                string ss = "";
                // The index follows the order of the radio items built in InitializeComponent.
                // Cases 1 and 2 always produce a term. Case 3 produces one only when text is
                // entered. Case 0 produces none.
                switch (this.radioGroupSelection.SelectedIndex)
                {
                    case 0:     // Alle Records
                        ss = "";
                        break;
                    case 1:     // Auftrag Nr.
                        // Document type 15 is used for the "Auftrag Nr." option and 20 for
                        // "Kundendienst Nr."; the number from the text box is formatted through
                        // CSqlNum.
                        ss = " ReferToIdDocType=15 AND ReferToIdDoc=" + DataHandler.CSqlNum(ptxtDocNr.Text);
                        // Because the date term is always present, this branch in practice takes
                        // the AND path; the WHERE path is kept for symmetry with the others.
                        if (string.IsNullOrEmpty(sWhere))
                        {
                            sWhere = " WHERE";
                        }
                        else
                        {
                            sWhere += " AND";
                        }
                        break;
                    case 2:     // Kundendienst Nr.
                        ss = " ReferToIdDocType=20 AND ReferToIdDoc=" + DataHandler.CSqlNum(ptxtDocNr.Text);
                        if (string.IsNullOrEmpty(sWhere))
                        {
                            sWhere = " WHERE";
                        }
                        else
                        {
                            sWhere += " AND";
                        }
                        break;
                    case 3:     // Adresse
                        // With an empty address field no term and no connector are added, so the
                        // option then behaves like "Alle".
                        if (!string.IsNullOrEmpty(ptxtDocNr.Text))
                        {
                            ss = " IdAdress='" + ptxtDocNr.Text.Replace("'", "''") + "'";
                            if (string.IsNullOrEmpty(sWhere))
                            {
                                sWhere = " WHERE";
                            }
                            else
                            {
                                sWhere += " AND";
                            }
                        }
                        break;
                    default:
                        break;
                }
                // The connector was added only in the cases that set ss, so an empty ss never
                // leaves a trailing AND behind.
                if (!string.IsNullOrEmpty( ss ))
                {
                    sWhere += ss;
                }

                // IsPlanned
                if (this.chkIsPlanned.CheckState == CheckState.Unchecked)
                {
                    // CSqlBool renders the boolean literal in the form the configured database
                    // type expects.
                    sWhere += " AND IsPlanned=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType);
                }
                else if (this.chkIsPlanned.CheckState == CheckState.Checked)
                {
                    sWhere += " AND IsPlanned=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType);
                }

                // IsCompletelyProcessed
                if (this.chkIsCompletelyProcessed.CheckState == CheckState.Unchecked)
                {
                    sWhere += " AND IsCompletelyProcessed=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType);
                }
                else if (this.chkIsCompletelyProcessed.CheckState == CheckState.Checked)
                {
                    sWhere += " AND IsCompletelyProcessed=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType);
                }

                // IsChargeHour
                if (this.chkIsChargeHour.CheckState == CheckState.Unchecked)
                {
                    sWhere += " AND IsChargeHour=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType);
                }
                else if (this.chkIsChargeHour.CheckState == CheckState.Checked)
                {
                    sWhere += " AND IsChargeHour=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType);
                }

                // IsForInvoice
                
                if (this.chkIsForInvoice.CheckState == CheckState.Unchecked)
                {
                    sWhere += " AND IsForInvoice=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType);
                }
                else if (this.chkIsForInvoice.CheckState == CheckState.Checked)
                {
                    sWhere += " AND IsForInvoice=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType);
                }
                
                // KindOfWork
                if (!string.IsNullOrEmpty( this.pcmbKindOfWork.Text ))
                {
                    // The combo's selected value is placed into the clause unquoted, as a numeric
                    // id; the filter applies only while the combo shows some text.
                    sWhere += " AND IdKindOfWork=" + pcmbKindOfWork.SelectedValue.ToString();
                }

                // The company column is qualified with the alias T, so this clause relies on the
                // select from GetSqlSelect using that alias for its main table.
                sWhere = sWhere + " AND T.IdCompany=" + mclsAppSettings.IdCompany;

                // Nur die eigenen Daten anzeigen
                if (!mclsAppSettings.UserHasPermission("WORKINGTIMES", "Times_Show_All"))
                {
                    // Users without the Times_Show_All permission see only rows with their own
                    // user id as employee. This condition is added on top of the employee range,
                    // so both must match.
                    sWhere += " AND IdEmployee='" + mclsAppSettings.UserId + "'";
                }
                return sWhere;
            }

        }
        #endregion

        #region Methods
        /// <summary>
        /// Erstellen des Borders und Captiontexts
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this,
                this.LookAndFeel,
                GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Platz freigeben
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Form values are written back to the ini before disposal, whether or not disposing is
            // true.
            this.mclsAppSettings.SetIniFormValues(this);
            if (disposing)
            {
                // Localizer.ActiveChanged is a static event. Without this removal it would keep a
                // reference to the closed form and keep calling its handler.
                DevExpress.XtraEditors.Controls.Localizer.ActiveChanged -= new EventHandler(Localizer_ActiveChanged);
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lädt die Daten neu in das Grid
        /// </summary>
        /// <param name="selectId">Id der zu selektierenden Zeile</param>
        private void FillGridRecords(object selectId)
        {
            // Reloads the grid from the database using the current panel filter. It optionally
            // adds the derived hour columns and then focuses the row whose first column equals
            // selectId. Callers pass null or an empty string when no particular row should be
            // selected, and RecordDisplay passes the id of the record just saved.
            try
            {
                // The old table's rows are cleared before it is replaced. This needs mdtblRecords
                // to be non-null, which is why Load creates it before the first reload. If a later
                // step fails, the grid is left showing the cleared table, that is, empty.
                this.mdtblRecords.Clear();

                // For example: the select text, then " WHERE (Workday BETWEEN … AND …) AND
                // T.IdCompany=1", then " ORDER BY WorkDay ASC, IdEmployee ASC, BeginningTime ASC".
                string s = string.Format("{0} {1} {2}", this.SqlSelect, this.SqlWhere, SqlSort);

                System.Data.IDataAdapter Adapter01 = global::ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, s);
                DataSet ds = new DataSet();
                Adapter01.Fill(ds);
                // The grid receives a new DataTable object on every reload, so the derived columns
                // below are always added to a table that does not have them yet.
                mdtblRecords = ds.Tables[0];
                if (mclsAppSettings.ConnectionType == SDDBConnection.DBConnectionType.MYSQL)
                {
                    // Results from a MySQL connection are passed through a table transform before
                    // any columns are added or bound.
                    mdtblRecords = SDTableHelper.Transform_MySqlTable( mdtblRecords );
                }

                // Pausenstunden, 22 - 24, 24 - 5 Uhr, 23 - 24, 24 - 6, 22 - 5 und frei von - bis (1.0.2.18)
                if (mclsAppSettings.IniValues.WorkingTimes_GridAdditionalColumns)
                {
                    ProgressForm dlg = null;
                    
                    // These seven columns exist only when the ini option is set. SetupGrid reads
                    // the same option to decide whether to show them, so both places must stay in
                    // step.
                    mdtblRecords.Columns.Add("Hours22To24", Type.GetType("System.Double"));
                    mdtblRecords.Columns.Add("Hours23To24", Type.GetType("System.Double"));
                    mdtblRecords.Columns.Add("Hours24To06", Type.GetType("System.Double"));
                    mdtblRecords.Columns.Add("Hours24To05", Type.GetType("System.Double"));
                    mdtblRecords.Columns.Add("Hours22To05", Type.GetType("System.Double"));
                    mdtblRecords.Columns.Add("Hours23To06", Type.GetType("System.Double"));
                    mdtblRecords.Columns.Add("HoursFree", Type.GetType("System.Double"));
                    double dHours22To24     = 0;
                    double dHours23To24     = 0;
                    double dHours24To05     = 0;
                    double dHours24To06     = 0;
                    double dPausesInHours   = 0;
                    int i = 0;
                    int iCount = mdtblRecords.Rows.Count;
                    foreach (DataRow dr in mdtblRecords.Rows)
                    {
                        // A progress window is created on the first row, and only when there are
                        // more than five rows; for smaller results dlg stays null and every
                        // progress call is skipped.
                        if (i == 0 && iCount > 5)
                        {
                            dlg = new ProgressForm("Berechne Nachtdienste...", "", iCount, 9f);
                            dlg.Show();
                        }
                        // Each Calc method shows its own error and returns 0. A row that fails
                        // therefore shows a message and contributes zero, and the loop goes on
                        // with the next row.
                        dHours22To24    = CalcHours22To24(dr);
                        dHours23To24    = CalcHours23To24(dr);
                        dHours24To05    = CalcHours24To05(dr);
                        dHours24To06    = CalcHours24To06(dr);
                        dPausesInHours  = DataHandler.CDouble(dr["PausesInHours"]);
                        dr["Hours22To24"] = dHours22To24;
                        dr["Hours23To24"] = dHours23To24;
                        dr["Hours24To06"] = dHours24To06;
                        dr["Hours24To05"] = dHours24To05;
                        // Both night parts have already had the full pause subtracted, so when
                        // both are non-zero the pause would be counted twice. Adding it back once
                        // leaves it subtracted once. For example, with parts of 2 and 5 hours and
                        // a 0.5 h pause, the parts become 1.5 and 4.5, and 1.5 + 4.5 + 0.5 = 6.5 =
                        // 7 − 0.5.
                        if (dHours22To24 != 0 && dHours24To05 != 0)
                        {
                            dr["Hours22To05"] = dHours22To24 + dHours24To05 + dPausesInHours;
                        }
                        else
                        {
                            dr["Hours22To05"] = dHours22To24 + dHours24To05;
                        }
                        // Same add-back rule for the 23–24 and 0–6 parts.
                        if (dHours23To24 != 0 && dHours24To06 != 0)
                        {
                            dr["Hours23To06"] = dHours23To24 + dHours24To06 + dPausesInHours;
                        }
                        else
                        {
                            dr["Hours23To06"] = dHours23To24 + dHours24To06;
                        }

                        // Free hours use the window configured in the ini and are computed
                        // independently of the night parts.
                        dr["HoursFree"] = CalcFreeHours(dr);
                        if (dlg != null)
                        {
                            dlg.StepAndStatus("Zeile " + (i + 1).ToString() + " von " + iCount.ToString());
                        }
                        i++;
                    }
                    if (dlg != null)
                    {
                        dlg.CloseAndDispose();
                    }
                }

                grdRecords.Visible = false;
                // Binding works by field name against the columns built in SetupGrid. A table
                // without the derived columns leaves those grid columns empty.
                grdRecords.DataSource = mdtblRecords;
                grdRecords.Visible = true;

                //  Attachment-Spalten anpassen
                AppRoutines.CheckAttachmentDBType(this.grdRecords);

                // Selektion setzen
                SDGridHelper.SelectRow(this.grdRecords, SDGridHelper.SearchRow(this.grdRecords, 0, selectId));
                this.grdRecords.Focus();
                
            }
            catch (System.Exception ex)		// Beim Laden der Daten kann natürlich auch ein Fehler auftreten
            {
                // Any failure in this method, including a date that SqlWhere cannot parse, ends
                // here with a message instead of propagating to the button handlers.
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        /// <summary>
        /// Druckausgabe
        /// </summary>
        /// <param name="bPreview">true = Seitenvorschau, false = direkt drucken</param>
        private void Print(bool bPreview)
        {
            // Builds the "work_times" report in a hidden text-editor form. It reloads the grid,
            // fills the header fields once for the header and once for the main text, inserts one
            // detail row per grid row, and writes the column totals into footer fields. bPreview
            // decides whether the document is printed and closed, or shown to the user.
            frmReportsEditor form   = null;
            ProgressForm dlg        = null;
            FormWindowState state   = FormWindowState.Normal;

            try
            {
                //TextControl-Instanz Öffnen
                form = new frmReportsEditor(this.mclsAppSettings, "work_times", "?");
                // If the editor form disposed itself during construction, nothing further is done;
                // the finally block still restores the cursor.
                if (form.IsDisposed)
                {
                    return;
                }
                // The original window state is kept so the preview can restore it. The form is
                // shown minimized and then hidden, so it exists while the report is built but the
                // user does not see it.
                state = form.WindowState;
                form.Text = this.Text;
                form.WindowState = FormWindowState.Minimized;
                form.Show();
                form.Visible = false;

                form.TemplateLoad();

                // The grid is reloaded first, so the report reflects the current filter panel
                // rather than the last loaded result.
                this.FillGridRecords( "" );

                Cursor.Current = Cursors.WaitCursor;

                TXTextControl.ServerTextControl sdtext = form.SDTextControl.ServerControl;

                // Variablen ersetzen
                TXTextControl.HeaderFooter TXAreaHeader = sdtext.HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.Header);
                DateTime dNow = new DateTime();
                dNow = DateTime.Now;
                bool Endit = false;
                // With a header, the loop body runs twice: first with the header activated, so the
                // fields there are filled, then after Deactivate sets TXAreaHeader to null, once
                // more for the main text, which ends the loop. Without a header, or if Activate
                // fails, the body runs once.
                while (Endit == false)
                {
                    if (TXAreaHeader != null)
                    {
                        if (!TXAreaHeader.Activate())
                        {
                            TXAreaHeader = null;
                        }
                    }
                    // Fields 100, 101, 102 and 110 receive the current time, the WHERE text, the
                    // sort text and the template name. SqlWhere is rebuilt from the panel on each
                    // pass.
                    form.SDTextControl.FieldTextSetF((object)sdtext, 100, (object)dNow);
                    form.SDTextControl.FieldTextSet((object)sdtext, 101, (object)this.SqlWhere);
                    form.SDTextControl.FieldTextSet((object)sdtext, 102, (object)SqlSort);
                    form.SDTextControl.FieldTextSet((object)sdtext, 110, (object)form.TemplateName);
                    if (TXAreaHeader != null)
                    {
                        TXAreaHeader.Deactivate();
                        TXAreaHeader = null;
                    }
                    else
                        Endit = true;
                }
                
                // Body
                DataTable dt = SDGridHelper.FilterDataSource(grdRecords);

                int i = 0;
                int iCount = dt.Rows.Count;
                float fHours = 0;
                float fCosting = 0;

                float fHours22To24      = 0;
                float fHours0To5        = 0;
                float fHours23To24      = 0;
                float fHours0To6        = 0;
                float fHours22To05      = 0;
                float fHours23To06      = 0;

                float fHoursFree        = 0;    // frei von bis

                double dHours22To24     = 0;
                double dHours23To24     = 0;
                double dHours24To05     = 0;
                double dHours24To06     = 0;
                double dPauseInHours    = 0;

                for (int j = 0; j < iCount; j++)
                {
                    if (i == 0 && iCount > 5)
                    {
                        dlg = new ProgressForm("Drucke Daten...", "", iCount, 9f);
                        dlg.Show();
                    }

                    // The ParamString holds all columns of the row. Derived values the table lacks
                    // are added to it below, so both the detail row and the totals see a value for
                    // every hour column.
                    ParamString ps = ParamString.FromDataRow(dt.Rows[j]);
                    fHours = fHours + DataHandler.CFloat(dt.Rows[j]["DurationInHours"]);
                    // Costing sums duration times rate per row; for example 2.5 h at 40 per hour
                    // adds 100.
                    fCosting = fCosting + DataHandler.CFloat(dt.Rows[j]["DurationInHours"]) * DataHandler.CFloat(dt.Rows[j]["CostingPerHour"]);

                    // The parts are reset for each row so the combined rules below use only this
                    // row's values. When the table already has the derived columns, these locals
                    // stay 0 and the combined values are read from the row instead.
                    dHours22To24    = 0;
                    dHours23To24    = 0;
                    dHours24To06    = 0;
                    dHours24To05    = 0;
                    dPauseInHours   = DataHandler.CDouble(dt.Rows[j]["PausesInHours"]);

                    if (!dt.Columns.Contains("Hours22To24"))
                    {
                        dHours22To24 = CalcHours22To24(dt.Rows[j]);
                        ps.SetValue("Hours22To24", dHours22To24);
                    }
                    // Totals are always read back from the ParamString, so the sum uses the stored
                    // value or the value just computed, whichever applies.
                    fHours22To24 += DataHandler.CFloat(ps.GetValue("Hours22To24"));

                    if (!dt.Columns.Contains("Hours23To24"))
                    {
                        dHours23To24 = CalcHours23To24(dt.Rows[j]);
                        ps.SetValue("Hours23To24", dHours23To24);
                    }
                    fHours23To24 += DataHandler.CFloat(ps.GetValue("Hours23To24"));

                    if (!dt.Columns.Contains("Hours24To06"))
                    {
                        dHours24To06 = CalcHours24To06(dt.Rows[j]);
                        ps.SetValue("Hours24To06", dHours24To06);
                    }
                    fHours0To6 += DataHandler.CFloat(ps.GetValue("Hours24To06"));

                    if (!dt.Columns.Contains("Hours24To05"))
                    {
                        dHours24To05 = CalcHours24To05(dt.Rows[j]);
                        ps.SetValue("Hours24To05", dHours24To05);
                    }
                    fHours0To5 += DataHandler.CFloat(ps.GetValue("Hours24To05"));

                    // The rule is the same as in FillGridRecords: the pause is added back once
                    // only when both night parts are non-zero.
                    if (!dt.Columns.Contains("Hours22To05"))
                    {
                        if (dHours22To24 != 0 && dHours24To05 != 0)
                        {
                            ps.SetValue("Hours22To05", dHours22To24 + dHours24To05 + dPauseInHours);
                        }
                        else
                        {
                            ps.SetValue("Hours22To05", dHours22To24 + dHours24To05);
                        }
                    }
                    fHours22To05 += DataHandler.CFloat(ps.GetValue("Hours22To05"));

                    if (!dt.Columns.Contains("Hours23To06"))
                    {
                        if (dHours23To24 != 0 && dHours24To06 != 0)
                        {
                            ps.SetValue("Hours23To06", dHours23To24 + dHours24To06 + dPauseInHours);
                        }
                        else
                        {
                            ps.SetValue("Hours23To06", dHours23To24 + dHours24To06);
                        }
                    }
                    fHours23To06 += DataHandler.CFloat(ps.GetValue("Hours23To06"));

                    // Free hours follow the same pattern: computed only when the column is absent,
                    // then summed from the ParamString.
                    if (!dt.Columns.Contains("HoursFree"))
                    {
                        ps.SetValue("HoursFree", CalcFreeHours(dt.Rows[j]));
                    }
                    
                    fHoursFree += DataHandler.CFloat(ps.GetValue("HoursFree"));

                    // i is the detail row index in the report and advances together with j.
                    form.SDTextControl.DetailRowInsert((object)sdtext, i, AppRoutines.CParamString2TxParamString( ps ), false, SDTextControl.enuExHandling.InternalExceptionHandling);
                    i = i + 1;
                    if (dlg != null)
                    {
                        dlg.StepAndStatus("Zeile " + (i + 1).ToString() + " von " + iCount.ToString());
                    }
                }
                if (dlg != null)
                {
                    dlg.CloseAndDispose();
                }

                // Footer Fields
                form.SDTextControl.FieldTextSetF((object)sdtext, 200, (object)fHours);
                form.SDTextControl.FieldTextSetF((object)sdtext, 201, (object)fCosting);

                form.SDTextControl.FieldTextSetF((object)sdtext, 202, (object)fHours22To24);

                form.SDTextControl.FieldTextSetF((object)sdtext, 203, (object)fHours23To24);
                form.SDTextControl.FieldTextSetF((object)sdtext, 204, (object)fHours0To5);
                form.SDTextControl.FieldTextSetF((object)sdtext, 205, (object)fHours0To6);
                form.SDTextControl.FieldTextSetF((object)sdtext, 206, (object)fHours22To05);
                form.SDTextControl.FieldTextSetF((object)sdtext, 207, (object)fHours23To06);
                form.SDTextControl.FieldTextSetF((object)sdtext, 208, (object)fHoursFree);

                // The content built in the server control is moved into the editor, and the
                // document is then marked as unmodified.
                form.SDTextControl.AcceptFromServerControl();
                form.IsModified = false;

                // When printing, the editor form is disposed right away. In preview mode it stays
                // open with its original window state, and the user closes it.
                if (bPreview == false)
                {
                    form.DocumentPrint(false); 
                    form.Dispose();
                    form = null;
                }
                else
                {
                    form.SDTextControl.CursorHome();
                    form.Visible = true;
                    form.WindowState = state;
                }
            }
            catch (Exception ex)
            {
                // On error, the editor and the progress window are disposed here. The finally
                // block resets the cursor on every path, including the early return.
                this.mclsAppSettings.ExHandler.ShowException(ex);
                if (form != null)
                {
                    form.Dispose();
                }
                if (dlg != null)
                {
                    dlg.Dispose();
                }
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Hours of the entry that fall between 22:00 and 23:59:59, less the pause when any overlap
        /// is found. CalculateHours does the overlap arithmetic. Any exception is shown and 0 is
        /// returned.
        /// </summary>
        private double CalcHours22To24(DataRow dr)
        {
            double dRet         = 0;

            try
            {
                DateTime dBeginningTime   = DataHandler.CDate(dr["BeginningTime"]);
                DateTime dEndingTime      = DataHandler.CDate(dr["EndingTime"]);

                // An end earlier than the start marks an entry past midnight. The end is clipped
                // to the end of its own day, so only the evening part is counted here. For
                // example, with start 22:00 and end 05:00 on the same date, the end becomes
                // 23:59:59 and about 2 hours are counted.
                if (dEndingTime < dBeginningTime)
                {
                    dEndingTime = ZallaFen.DateTimeUtilities.EndOfDay(dEndingTime);
                }

                TimeSpan t1 = TimeSpan.FromHours(22);
                // 86399 seconds is 23:59:59, the last second of the day.
                TimeSpan t2 = TimeSpan.FromSeconds(86399);

                dRet = ZallaFen.DateTimeUtilities.CalculateHours(dBeginningTime, dEndingTime, t1, t2);
                // The whole pause is subtracted from this part alone, so the result can drop below
                // zero when the pause is longer than the overlap.
                if (dRet > 0)
                {
                    dRet = dRet - DataHandler.CDouble(dr["PausesInHours"]);
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return dRet;
        }

        /// <summary>
        /// Same calculation as CalcHours22To24 with a window that starts at 23:00; with start 22:00
        /// and end 05:00, about 1 hour is counted before the pause.
        /// </summary>
        private double CalcHours23To24(DataRow dr)
        {
            double dRet         = 0;

            try
            {
                DateTime dBeginningTime   = DataHandler.CDate(dr["BeginningTime"]);
                DateTime dEndingTime      = DataHandler.CDate(dr["EndingTime"]);

                if (dEndingTime < dBeginningTime)
                {
                    dEndingTime = ZallaFen.DateTimeUtilities.EndOfDay(dEndingTime);
                }

                TimeSpan t1 = TimeSpan.FromHours(23);
                TimeSpan t2 = TimeSpan.FromSeconds(86399);

                dRet = ZallaFen.DateTimeUtilities.CalculateHours(dBeginningTime, dEndingTime, t1, t2);
                if (dRet > 0)
                {
                    dRet = dRet - DataHandler.CDouble( dr["PausesInHours"] );
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return dRet;
        }

        /// <summary>
        /// Hours between midnight and 06:00, less the pause when any overlap is found. Unlike the
        /// evening methods, an entry past midnight is moved forward instead of clipped.
        /// </summary>
        private double CalcHours24To06(DataRow dr)
        {
            double dRet     = 0;

            try
            {
                DateTime dBeginningTime   = DataHandler.CDate(dr["BeginningTime"]);
                DateTime dEndingTime      = DataHandler.CDate(dr["EndingTime"]);

                if (dEndingTime < dBeginningTime)
                {
                    // A wrapped end is moved to the next day. For example, start 22:00 and end
                    // 05:00 on day D become 22:00 on D and 05:00 on D+1.
                    dEndingTime = dEndingTime.AddDays(1);
                }

                // Fall Mitarbeiter geht in der Nacht zur Arbeit
                if (dBeginningTime.Day != dEndingTime.Day)
                {
                    // When start and end fall on different days, counting starts at midnight of
                    // the end's day, so only the morning part is seen. In the example the span
                    // becomes 00:00 to 05:00 on D+1, and about 5 hours are counted.
                    dBeginningTime = ZallaFen.DateTimeUtilities.StartOfDay(dEndingTime);
                }

                // The window starts one second after midnight and ends at 06:00.
                TimeSpan t1 = TimeSpan.FromSeconds(1);
                TimeSpan t2 = TimeSpan.FromHours(6);        // bis 06:00

                dRet = ZallaFen.DateTimeUtilities.CalculateHours(dBeginningTime, dEndingTime, t1, t2);
                if (dRet > 0)
                {
                    dRet = dRet - DataHandler.CDouble(dr["PausesInHours"]);
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return dRet;
        }

        /// <summary>
        /// Same calculation as CalcHours24To06 with the window ending at 05:00; an entry from 22:00
        /// to 07:00 counts about 5 hours.
        /// </summary>
        private double CalcHours24To05(DataRow dr)
        {
            double dRet     = 0;

            try
            {
                DateTime dBeginningTime   = DataHandler.CDate(dr["BeginningTime"]);
                DateTime dEndingTime      = DataHandler.CDate(dr["EndingTime"]);

                if (dEndingTime < dBeginningTime)
                {
                    dEndingTime = dEndingTime.AddDays(1);
                }

                // Fall Mitarbeiter geht in der Nacht zur Arbeit
                if (dBeginningTime.Day != dEndingTime.Day)
                {
                    dBeginningTime = ZallaFen.DateTimeUtilities.StartOfDay(dEndingTime);
                }

                TimeSpan t1 = TimeSpan.FromSeconds(1);
                TimeSpan t2 = TimeSpan.FromHours(5);    // bis 05:00

                dRet = ZallaFen.DateTimeUtilities.CalculateHours(dBeginningTime, dEndingTime, t1, t2);
                if (dRet > 0)
                {
                    dRet = dRet - DataHandler.CDouble(dr["PausesInHours"]);
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return dRet;
        }

        /// <summary>
        /// Hours inside a free window read from the ini as HH:mm (FreeFromTime to FreeToTime), less
        /// the pause when any overlap is found. The window may wrap past midnight. If either time
        /// is missing or fails to parse exactly as HH:mm, the result is 0.
        /// </summary>
        private double CalcFreeHours(DataRow dr)
        {
            double dRet = 0;

            try
            {
                DateTime dBeginningTime = DataHandler.CDate(dr["BeginningTime"]);
                DateTime dEndingTime = DataHandler.CDate(dr["EndingTime"]);

                // The same end-of-day clipping as in the evening methods: a wrapped entry first
                // keeps only its part before midnight.
                if (dEndingTime < dBeginningTime)
                {
                    dEndingTime = ZallaFen.DateTimeUtilities.EndOfDay(dEndingTime);
                }

                DateTime tempTime;

                if (!DateTime.TryParseExact(this.mclsAppSettings.IniValues.WorkingTimes_FreeFromTime, "HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out tempTime))
                {
                    dRet = 0;
                    return dRet;
                }

                TimeSpan t1 = tempTime.TimeOfDay;

                if (!DateTime.TryParseExact(this.mclsAppSettings.IniValues.WorkingTimes_FreeToTime, "HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out tempTime))
                {
                    dRet = 0;
                    return dRet;
                }

                TimeSpan t2 = tempTime.TimeOfDay;

                // The window wraps midnight and the entry was clipped, so both parts are counted.
                // The evening part runs from the from-time to 23:59:59. The early part is counted
                // with the original end, from midnight of the start's date up to the to-time. For
                // example, with a window 20:00–06:00 and an entry 18:00–02:00 on one date, this
                // gives about 4 + 2 = 6 hours.
                if (t2 < t1 && dEndingTime == ZallaFen.DateTimeUtilities.EndOfDay(dEndingTime))
                {
                    dRet = ZallaFen.DateTimeUtilities.CalculateHours(dBeginningTime, dEndingTime, t1, TimeSpan.FromSeconds(86399));
                    dEndingTime = DataHandler.CDate(dr["EndingTime"]);
                    dRet = dRet + ZallaFen.DateTimeUtilities.CalculateHours(ZallaFen.DateTimeUtilities.StartOfDay(dBeginningTime), dEndingTime, TimeSpan.FromSeconds(1), t2);
                }
                else if (t2 < t1)
                {
                    // A wrapping window with an entry that did not cross midnight: only the
                    // evening part is counted here; the early part is handled by the fallback
                    // below.
                    dRet = ZallaFen.DateTimeUtilities.CalculateHours(dBeginningTime, dEndingTime, t1, TimeSpan.FromSeconds(86399));
                }
                else
                {
                    dRet = ZallaFen.DateTimeUtilities.CalculateHours(dBeginningTime, dEndingTime, t1, t2);
                }

                // Fallback when nothing was counted and the entry starts after midnight. If the
                // start lies before the to-time, the early-morning part is counted. For example,
                // with a window 20:00–06:00 and an entry 03:00–07:00, the evening part is 0 and
                // 03:00–06:00 gives 3 hours.
                if (dRet == 0 && dBeginningTime > ZallaFen.DateTimeUtilities.StartOfDay(dBeginningTime))
                {
                    if (dBeginningTime < ZallaFen.DateTimeUtilities.StartOfDay(dBeginningTime).Add(t2))
                    {
                        dRet = ZallaFen.DateTimeUtilities.CalculateHours(dBeginningTime, dEndingTime, TimeSpan.FromSeconds(1), t2);
                    }
                }

                // The pause is subtracted once, after all branches have been added up.
                if (dRet > 0)
                {
                    dRet = dRet - DataHandler.CDouble(dr["PausesInHours"]);
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            return dRet;
        }

        /// <summary>
        /// Grid aufbauen
        /// </summary>
        private void SetupGrid()
        {
            // Rebuilds the band's columns from scratch. The order of the AddGridColumn calls is
            // the initial column order. A per-user layout loaded at the end can override order,
            // width and visibility.
            try
            {
                this.gridBand1.Columns.Clear();
                this.GridView1.Columns.Clear();
                
                // IdAuto
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column = AppRoutines.GetDefaultColumn("IdAuto", "ID", false, 20, false, false);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // Workday
                column = AppRoutines.GetDefaultColumn("Workday", "Arbeitstag", true, 70, false);
                // Day displayed as dd.MM.yyyy; start and end below show only HH:mm.
                column.DisplayFormat.FormatString = "dd.MM.yyyy";
                column.DisplayFormat.FormatType = FormatType.DateTime;
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // Employee
                column = AppRoutines.GetDefaultColumn("IdEmployee", "Mitarbeiter Nr.", true, 70, true);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);
                
                column = AppRoutines.GetDefaultColumn("Employee", "Name", true, 90, true);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // Times
                column = AppRoutines.GetDefaultColumn("BeginningTime", "Beginn", true, 50, false);
                column.DisplayFormat.FormatString = "HH:mm";
                column.DisplayFormat.FormatType = FormatType.DateTime;
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                column = AppRoutines.GetDefaultColumn("EndingTime", "Ende", true, 50, false);
                column.DisplayFormat.FormatString = "HH:mm";
                column.DisplayFormat.FormatType = FormatType.DateTime;
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // Pauses
                column = AppRoutines.GetDefaultColumn("PausesInHours", "Pausen in Std", true, 50, false);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // Duration
                column = AppRoutines.GetDefaultColumn("DurationInHours", "Dauer in Std", true, 50, false);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // Verweis
                column = AppRoutines.GetDefaultColumn("ReferToIdDocText", "Verweis", true, 50, false);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);
                column = AppRoutines.GetDefaultColumn("ReferToIdDoc", "Beleg Nr", true, 50, false);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);
                
                // Subject
                column  = AppRoutines.GetDefaultColumn("Subject", "Betreff", false, 50, false);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // Kind of work
                column = AppRoutines.GetDefaultColumn("KindOfWork", "Arbeitsart", true, 70, true);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // Wage type
                column = AppRoutines.GetDefaultColumn("WageType", "Lohnart", true, 70, true);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // Employees
                column = AppRoutines.GetDefaultColumn("Shortcut", "MA Kurzzeichen", true, 70, true);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);
                
                column = AppRoutines.GetDefaultColumn("Forename", "MA Vorname", true, 70, true);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                column = AppRoutines.GetDefaultColumn("Surname", "MA Nachname", true, 70, true);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // Working description
                column = AppRoutines.GetDefaultColumn("WorkingDescription", "Arbeitsbeschreibung", false, 50, false);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // Adress
                column = AppRoutines.GetDefaultColumn("IdAdress", "ID Adresse", false, 40, false);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // The captions of both company-name columns come from the ini rather than fixed
                // text.
                column = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, false, 70, false);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                column = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, false, 70, false);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // Costings
                column = AppRoutines.GetDefaultColumn("CostingPerHour", "Lohnkosten/h", false, 50, false);
                column.DisplayFormat.FormatType = FormatType.Numeric;
                // "c2" shows a currency value with two decimals in the current culture.
                column.DisplayFormat.FormatString = "c2";
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                column = AppRoutines.GetDefaultColumn("LoanSum", "Lohnkosten gesamt", false, 50, false);
                column.DisplayFormat.FormatType = FormatType.Numeric;
                column.DisplayFormat.FormatString = "c2";
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // Summen per Spalte
                this.GridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "PausesInHours", this.GridView1.Columns["PausesInHours"], "Pausen: {0}"));
                // The hours sum is displayed under the Employee column rather than under
                // DurationInHours; the other two summaries sit under their own columns.
                this.GridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "DurationInHours", this.GridView1.Columns["Employee"], "Stunden: {0}"));
                this.GridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "LoanSum", this.GridView1.Columns["LoanSum"], "Gesamtkosten: {0}"));
                
                // Anhänge
                column = AppRoutines.GetDefaultColumn("AttachmentCount", "Anhänge", false, 50, false);
                // RowIndex 1 places this column in the second row of the advanced banded layout.
                column.RowIndex = 1;
                RepositoryItemCheckEdit repositoryItemCheckEdit1 = this.grdRecords.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                repositoryItemCheckEdit1.Name = "rep_AttachmentCount";
                // The check edit maps the stored values 0 and 1 to its unchecked and checked
                // states and shows an image from the 16-pixel list for each.
                repositoryItemCheckEdit1.ValueUnchecked = (object)0;
                repositoryItemCheckEdit1.ValueChecked = (object)1;
                repositoryItemCheckEdit1.PictureChecked = SDImages.ImageLoader.GetImageFromList( this.mclsAppSettings.ImageList16, 118 );
                repositoryItemCheckEdit1.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 93);
                repositoryItemCheckEdit1.AllowGrayed = false;
                repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                column.ColumnEdit = (DevExpress.XtraEditors.Repository.RepositoryItem)repositoryItemCheckEdit1;
                // Column width is the image width plus 2 pixels.
                column.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);

                // Nachtstunden 22-5 bzw. 23-6
                if (mclsAppSettings.IniValues.WorkingTimes_GridAdditionalColumns)
                {
                    column = AppRoutines.GetDefaultColumn("Hours22To24", "22 bis 24 Uhr", false, 50, false);
                    SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);
                    this.GridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Hours22To24", column, "Stunden: {0}"));

                    column = AppRoutines.GetDefaultColumn("Hours23To24", "23 bis 24 Uhr", false, 50, false);
                    SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);
                    this.GridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Hours23To24", column, "Stunden: {0}"));

                    column = AppRoutines.GetDefaultColumn("Hours24To05", "0 bis 5 Uhr", false, 50, false);
                    SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);
                    this.GridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Hours24To05", column, "Stunden: {0}"));

                    column = AppRoutines.GetDefaultColumn("Hours24To06", "0 bis 6 Uhr", false, 50, false);
                    SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);
                    this.GridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Hours24To06", column, "Stunden: {0}"));

                    column = AppRoutines.GetDefaultColumn("Hours22To05", "22 bis 5 Uhr", false, 50, false);
                    SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);
                    this.GridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Hours22To05", column, "Stunden: {0}"));

                    column = AppRoutines.GetDefaultColumn("Hours23To06", "23 bis 6 Uhr", false, 50, false);
                    SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);
                    this.GridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Hours23To06", column, "Stunden: {0}"));

                    // Free - 1.0.184
                    column = AppRoutines.GetDefaultColumn("HoursFree", mclsAppSettings.IniValues.WorkingTimes_FreeFromTime + " bis " + mclsAppSettings.IniValues.WorkingTimes_FreeToTime + " Uhr", false, 50, false);
                    SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, column);
                    this.GridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "HoursFree", column, "Stunden: {0}"));

                }

                // The band is added only after it holds all columns.
                this.GridView1.Bands.Add(this.gridBand1);

                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    // The path is AppPath\Layout\ followed by grid name, form name and user id
                    // joined by underscores, with .xml. This gives each user a separate layout
                    // file for this grid.
                    string localLayoutFile = AppSettings.AppPath + "\\Layout\\" + grdRecords.Name + "_" + grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.ReloadGridLayout(grdRecords, mclsAppSettings.UserId, localLayoutFile);
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Puts the shared record into add mode and fills defaults: company, today's date as a
        /// short date string in the current culture, the current time as start, and the current
        /// user as employee. It then opens the entry dialog through RecordDisplay.
        /// </summary>
        public void RecordAdd()
        {
            try
            {
                // Datensatz hinzufügen
                this.mclsWorkingTimes.Add();
                // The company is set both as a field value and as ReferToIdCompany.
                this.mclsWorkingTimes.FieldValSet("IdCompany", mclsAppSettings.IdCompany);

                mclsWorkingTimes.Workday = DateTime.Now.ToShortDateString();
                mclsWorkingTimes.ReferToIdCompany = mclsAppSettings.IdCompany;
                mclsWorkingTimes.BeginningTime = DateTime.Now;
                mclsWorkingTimes.IdEmployee = mclsAppSettings.UserId;

                this.RecordDisplay();

            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Shows the entry dialog modally for the shared record. The update flag is read before the
        /// dialog is disposed, and the grid reloads only when the dialog reports a change.
        /// </summary>
        private void RecordDisplay()
        {
            try
            {
                frmWorkingTimesDatas OWorkingTimesData = new frmWorkingTimesDatas(mclsAppSettings, this.mclsWorkingTimes);
                OWorkingTimesData.ShowDialog();
                // Wurde ein Datensatz angelegt oder geändert
                bool bUpdated = OWorkingTimesData.mbRecordUpdated;
                OWorkingTimesData.Dispose();

                // A new record still has IdAuto 0 at this point, so the highest id from MaxId is
                // selected instead. For an edited record, its own id is used.
                int iSelect = (DataHandler.CInt(mclsWorkingTimes.IdAuto) == 0) ? this.mclsWorkingTimes.MaxId : DataHandler.CInt(mclsWorkingTimes.IdAuto);
                if (bUpdated)
                {
                    this.FillGridRecords(iSelect);
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Does nothing when no row is selected. Read must come before Edit so the record object
        /// holds the selected row before it is handed to the dialog.
        /// </summary>
        private void RecordEdit()
        {
            try
            {
                string id = SelectedId;
                if (!string.IsNullOrEmpty(id))
                {
                    mclsWorkingTimes.Read(id, ZallaFen.ExHandler.enuExHandling.InternalExceptionHandling);
                    mclsWorkingTimes.Edit();
                    this.RecordDisplay();
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Reads the selected record into the shared object, deletes it, and reloads without a row
        /// to select. Nothing happens when no row is selected.
        /// </summary>
        private void RecordDelete()
        {
			try
			{
                string id = SelectedId;
				if(!string.IsNullOrEmpty(id))
				{
                    mclsWorkingTimes.Read(id, ZallaFen.ExHandler.enuExHandling.InternalExceptionHandling);
                    mclsWorkingTimes.Delete(true);
                    this.FillGridRecords(null);
				}
			}
			catch (System.Exception ex)		// Beim Löschen von Datensätzen kann natürlich auch ein Fehler auftreten
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
        }

        /// <summary>
        /// Opens the scheduler modally with the current table and the full query text, so it can
        /// load the same rows again. The grid is reloaded every time the scheduler closes.
        /// </summary>
        private void OpenScheduler(DateTime StartDate)
        {
            try
            {
                // Ressource-Fenster öffnen

                frmRessourceScheduler frm = new frmRessourceScheduler(this.mclsAppSettings, "IdEmployee", "Employee", this.mdtblRecords, AppRoutines.RessourceTemplateType.TypeWorkingTimes);
                frm.msSQLString = this.SqlSelect + " " + this.SqlWhere + " " + SqlSort;
                frm.mdStartDateTime = StartDate;
                frm.ShowDialog();
                frm.Dispose();

                FillGridRecords("");
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-generated layout: creates the controls, sets their positions and tooltips, and
        /// wires every event handler used below. The grid and the form share one KeyDown handler.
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
            this.ptxtEmployeefrom = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtEmployeeto = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupSelection = new DevExpress.XtraEditors.RadioGroup();
            this.ptxtDocNr = new ZallaFen.Controls.IO.SDTextBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkIsForInvoice = new DevExpress.XtraEditors.CheckEdit();
            this.chkIsChargeHour = new DevExpress.XtraEditors.CheckEdit();
            this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
            this.chkIsCompletelyProcessed = new DevExpress.XtraEditors.CheckEdit();
            this.chkIsPlanned = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.pcmbKindOfWork = new ZallaFen.Controls.IO.SDComboBox();
            this.datEndsDate = new ZallaFen.Controls.SDDateTimePicker();
            this.datBeginsDate = new ZallaFen.Controls.SDDateTimePicker();
            this.btnScheduler = new DevExpress.XtraEditors.SimpleButton();
            this.btnPivotGrid = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEmployeefrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEmployeeto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSelection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDocNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsForInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsChargeHour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsCompletelyProcessed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsPlanned.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.ComboBoxEdit)this.pcmbKindOfWork).Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties)).BeginInit();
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
            this.grdRecords.Size = new System.Drawing.Size(666, 215);
            this.grdRecords.TabIndex = 22;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmWorkingTimes_KeyDown);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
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
            this.btnNew.Location = new System.Drawing.Point(12, 319);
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
            this.btnEdit.Location = new System.Drawing.Point(58, 319);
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
            this.btnDelete.Location = new System.Drawing.Point(104, 319);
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
            this.btnFilter.Location = new System.Drawing.Point(337, 319);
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
            this.btnPreview.Location = new System.Drawing.Point(485, 319);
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
            this.btnPrint.Location = new System.Drawing.Point(535, 319);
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
            this.btnCancel.Location = new System.Drawing.Point(610, 319);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Abbrechen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnCancel.SuperTip = superToolTip7;
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ptxtEmployeefrom
            // 
            this.ptxtEmployeefrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtEmployeefrom.DataField = "LedgerSheet";
            this.ptxtEmployeefrom.Location = new System.Drawing.Point(308, 4);
            this.ptxtEmployeefrom.MaxLength = 0;
            this.ptxtEmployeefrom.Name = "ptxtEmployeefrom";
            this.ptxtEmployeefrom.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtEmployeefrom.Size = new System.Drawing.Size(85, 20);
            this.ptxtEmployeefrom.TabIndex = 3;
            this.ptxtEmployeefrom.TypeCode = 0;
            this.ptxtEmployeefrom.UseParentFont = true;
            // 
            // ptxtEmployeeto
            // 
            this.ptxtEmployeeto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtEmployeeto.DataField = "LedgerSheet";
            this.ptxtEmployeeto.Location = new System.Drawing.Point(308, 26);
            this.ptxtEmployeeto.MaxLength = 0;
            this.ptxtEmployeeto.Name = "ptxtEmployeeto";
            this.ptxtEmployeeto.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtEmployeeto.Size = new System.Drawing.Size(85, 20);
            this.ptxtEmployeeto.TabIndex = 7;
            this.ptxtEmployeeto.TypeCode = 0;
            this.ptxtEmployeeto.UseParentFont = true;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(210, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(73, 13);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Von Mitarbeiter";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(210, 30);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(68, 13);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "Bis Mitarbeiter";
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(15, 7);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(55, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Von Datum ";
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(15, 29);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(47, 13);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "Bis Datum";
            // 
            // radioGroupSelection
            // 
            this.radioGroupSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupSelection.EditValue = 0;
            this.radioGroupSelection.Location = new System.Drawing.Point(417, 4);
            this.radioGroupSelection.Name = "radioGroupSelection";
            this.radioGroupSelection.Properties.Appearance.Options.UseFont = true;
            this.radioGroupSelection.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Auftrag Nr."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Kundendienst Nr."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "  Adresse")});
            this.radioGroupSelection.Size = new System.Drawing.Size(131, 83);
            this.radioGroupSelection.TabIndex = 13;
            this.radioGroupSelection.SelectedIndexChanged += new System.EventHandler(this.radioGroupSelection_SelectedIndexChanged);
            // 
            // ptxtDocNr
            // 
            this.ptxtDocNr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDocNr.DataField = "LedgerSheet";
            this.ptxtDocNr.Location = new System.Drawing.Point(554, 31);
            this.ptxtDocNr.MaxLength = 0;
            this.ptxtDocNr.Name = "ptxtDocNr";
            this.ptxtDocNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDocNr.Size = new System.Drawing.Size(80, 20);
            this.ptxtDocNr.TabIndex = 8;
            this.ptxtDocNr.TypeCode = 0;
            this.ptxtDocNr.UseParentFont = true;
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.chkIsForInvoice);
            this.panelControl1.Controls.Add(this.chkIsChargeHour);
            this.panelControl1.Controls.Add(this.btnSearchAdress);
            this.panelControl1.Controls.Add(this.chkIsCompletelyProcessed);
            this.panelControl1.Controls.Add(this.chkIsPlanned);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.pcmbKindOfWork);
            this.panelControl1.Controls.Add(this.datEndsDate);
            this.panelControl1.Controls.Add(this.datBeginsDate);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.ptxtDocNr);
            this.panelControl1.Controls.Add(this.radioGroupSelection);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.ptxtEmployeeto);
            this.panelControl1.Controls.Add(this.ptxtEmployeefrom);
            this.panelControl1.Location = new System.Drawing.Point(0, 218);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(666, 97);
            this.panelControl1.TabIndex = 40;
            // 
            // chkIsForInvoice
            // 
            this.chkIsForInvoice.EditValue = null;
            this.chkIsForInvoice.Location = new System.Drawing.Point(289, 73);
            this.chkIsForInvoice.Name = "chkIsForInvoice";
            this.chkIsForInvoice.Properties.AllowGrayed = true;
            this.chkIsForInvoice.Properties.Appearance.Options.UseFont = true;
            this.chkIsForInvoice.Properties.Caption = "  verrechenbar";
            this.chkIsForInvoice.Size = new System.Drawing.Size(114, 19);
            this.chkIsForInvoice.TabIndex = 16;
            // 
            // chkIsChargeHour
            // 
            this.chkIsChargeHour.EditValue = null;
            this.chkIsChargeHour.Location = new System.Drawing.Point(207, 73);
            this.chkIsChargeHour.Name = "chkIsChargeHour";
            this.chkIsChargeHour.Properties.AllowGrayed = true;
            this.chkIsChargeHour.Properties.Appearance.Options.UseFont = true;
            this.chkIsChargeHour.Properties.Caption = "  Regie";
            this.chkIsChargeHour.Size = new System.Drawing.Size(82, 19);
            this.chkIsChargeHour.TabIndex = 15;
            // 
            // btnSearchAdress
            // 
            this.btnSearchAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchAdress.Location = new System.Drawing.Point(640, 62);
            this.btnSearchAdress.Name = "btnSearchAdress";
            this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem8.Text = "Adresse suchen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnSearchAdress.SuperTip = superToolTip8;
            this.btnSearchAdress.TabIndex = 14;
            this.btnSearchAdress.TabStop = false;
            this.btnSearchAdress.Text = "...";
            this.btnSearchAdress.Visible = false;
            this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
            // 
            // chkIsCompletelyProcessed
            // 
            this.chkIsCompletelyProcessed.EditValue = null;
            this.chkIsCompletelyProcessed.Location = new System.Drawing.Point(289, 54);
            this.chkIsCompletelyProcessed.Name = "chkIsCompletelyProcessed";
            this.chkIsCompletelyProcessed.Properties.AllowGrayed = true;
            this.chkIsCompletelyProcessed.Properties.Appearance.Options.UseFont = true;
            this.chkIsCompletelyProcessed.Properties.Caption = "  erledigt";
            this.chkIsCompletelyProcessed.Size = new System.Drawing.Size(103, 19);
            this.chkIsCompletelyProcessed.TabIndex = 12;
            // 
            // chkIsPlanned
            // 
            this.chkIsPlanned.EditValue = null;
            this.chkIsPlanned.Location = new System.Drawing.Point(207, 54);
            this.chkIsPlanned.Name = "chkIsPlanned";
            this.chkIsPlanned.Properties.AllowGrayed = true;
            this.chkIsPlanned.Properties.Appearance.Options.UseFont = true;
            this.chkIsPlanned.Properties.Caption = "  geplant";
            this.chkIsPlanned.Size = new System.Drawing.Size(82, 19);
            this.chkIsPlanned.TabIndex = 11;
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new System.Drawing.Point(14, 56);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(48, 13);
            this.labelControl5.TabIndex = 9;
            this.labelControl5.Text = "Arbeitsart";
            // 
            // pcmbKindOfWork
            // 
            this.pcmbKindOfWork.DataField = "";
            this.pcmbKindOfWork.DataSource = null;
            this.pcmbKindOfWork.DisplayMember = "";
            this.pcmbKindOfWork.EditValueAsSelected = false;
            this.pcmbKindOfWork.Location = new System.Drawing.Point(86, 52);
            this.pcmbKindOfWork.MaxLength = 0;
            this.pcmbKindOfWork.Name = "pcmbKindOfWork";
            ((DevExpress.XtraEditors.ComboBoxEdit)this.pcmbKindOfWork).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbKindOfWork.ReadOnly = false;
            this.pcmbKindOfWork.Size = new System.Drawing.Size(115, 20);
            this.pcmbKindOfWork.TabIndex = 10;
            this.pcmbKindOfWork.TypeCode = 0;
            this.pcmbKindOfWork.UseParentFont = true;
            this.pcmbKindOfWork.ValueMember = "";
            // 
            // datEndsDate
            // 
            this.datEndsDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.datEndsDate.DataField = "";
            this.datEndsDate.EditValue = null;
            this.datEndsDate.Location = new System.Drawing.Point(86, 26);
            this.datEndsDate.Modified = true;
            this.datEndsDate.Name = "datEndsDate";
            ((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            ((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties.ShowToday = false;
            ((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datEndsDate.ReadOnly = false;
            this.datEndsDate.Size = new System.Drawing.Size(82, 20);
            this.datEndsDate.TabIndex = 5;
            this.datEndsDate.UseParentFont = true;
            // 
            // datBeginsDate
            // 
            this.datBeginsDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.datBeginsDate.DataField = "";
            this.datBeginsDate.EditValue = null;
            this.datBeginsDate.Location = new System.Drawing.Point(86, 4);
            this.datBeginsDate.Modified = true;
            this.datBeginsDate.Name = "datBeginsDate";
            ((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            ((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties.ShowToday = false;
            ((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            ((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datBeginsDate.ReadOnly = false;
            this.datBeginsDate.Size = new System.Drawing.Size(82, 20);
            this.datBeginsDate.TabIndex = 1;
            this.datBeginsDate.UseParentFont = true;
            // 
            // btnScheduler
            // 
            this.btnScheduler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScheduler.Location = new System.Drawing.Point(435, 319);
            this.btnScheduler.Name = "btnScheduler";
            this.btnScheduler.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem9.Text = "Scheduler";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnScheduler.SuperTip = superToolTip9;
            this.btnScheduler.TabIndex = 42;
            this.btnScheduler.Click += new System.EventHandler(this.btnScheduler_Click);
            // 
            // btnPivotGrid
            // 
            this.btnPivotGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPivotGrid.Location = new System.Drawing.Point(389, 319);
            this.btnPivotGrid.Name = "btnPivotGrid";
            this.btnPivotGrid.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "Analyse mit SDCube";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnPivotGrid.SuperTip = superToolTip10;
            this.btnPivotGrid.TabIndex = 43;
            this.btnPivotGrid.Click += new System.EventHandler(this.btnPivotGrid_Click);
            // 
            // frmWorkingTimes
            // 
            this.ClientSize = new System.Drawing.Size(666, 365);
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
            this.Name = "frmWorkingTimes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Arbeitszeiten";
            this.Load += new System.EventHandler(this.frmWorkingTimes_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmWorkingTimes_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmWorkingTimes_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEmployeefrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtEmployeeto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSelection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDocNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsForInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsChargeHour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsCompletelyProcessed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsPlanned.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.ComboBoxEdit)this.pcmbKindOfWork).Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datEndsDate).Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.DateEdit)this.datBeginsDate).Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Controls_Events
        /// <summary>
        /// Laden des Forms
        /// Festlegen Startdatum etc
        /// </summary>
        private void frmWorkingTimes_Load(object sender, System.EventArgs e)
        {
            // Runs the demo licence check, sets the default filters, fills the kind-of-work list,
            // builds the grid, creates the table, loads the data, and installs the localizer.
            // SetupGrid and the table creation must come before FillGridRecords.
            try
            {
                // Prüfe Demo
                if (!mclsAppSettings.DemoLicenceHandler("Arbeitszeiten"))
                {
                    Close();
                }

                // Version anzeigen
                if (mclsAppSettings.IsDemoversion)
                {
                    AppRoutines.AddDemo2FormText(this);
                }

                // Anfangswert des DateTime-Controls setzen
                DateTime dNow = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                datBeginsDate.EditValue = dNow;
                datEndsDate.EditValue = DateTime.Today;

                // A high default upper bound for the employee range. The range takes effect only
                // once a from value is entered.
                this.ptxtEmployeeto.Text = "ZZZZZZZZZZZZZZZZZZ";
                this.ptxtDocNr.Visible = false;

                // Kind of works
                mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeKindOfWork, pcmbKindOfWork, "");

                // The scheduler button is visible only to users with the
                // Scheduler_AllowEdit_WorkTimes permission.
                this.btnScheduler.Visible = mclsAppSettings.UserHasPermission("SCHEDULER", "Scheduler_AllowEdit_WorkTimes");

                this.SetupGrid();

                // Named after the record class's table. The first FillGridRecords clears it and
                // then replaces it with the loaded table.
                this.mdtblRecords = new System.Data.DataTable( this.mclsWorkingTimes.Tablename );

                SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName, -1f);

                this.FillGridRecords( null );

                // This form's localizer becomes the global DevExpress localizer. Subscribing means
                // another component switching the localizer triggers Localizer_ActiveChanged.
                DevExpress.XtraEditors.Controls.Localizer.Active = this.localizer;
                DevExpress.XtraEditors.Controls.Localizer.ActiveChanged += new EventHandler(Localizer_ActiveChanged);

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        /// <summary>
        /// If another localizer became active, this form's SDLocalizer is put back and the change
        /// is announced again. The `is SDLocalizer` check makes that second event do nothing, which
        /// keeps the handler from looping.
        /// </summary>
        private void Localizer_ActiveChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (!(DevExpress.XtraEditors.Controls.Localizer.Active is SDLocalizer))
                {
                    DevExpress.XtraEditors.Controls.Localizer.Active = this.localizer;
                    DevExpress.XtraEditors.Controls.Localizer.RaiseActiveChanged();
                }

            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Doppelclick im Grid
        /// </summary>
        private void grdRecords_DoubleClick(object sender, System.EventArgs e)
        {
            this.RecordEdit();
        }

        private void frmWorkingTimes_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "Verkauf_Arbeitszeiten.htm");
            hlpevent.Handled = true;
        }

        private void frmWorkingTimes_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
			try
			{
				// Escape beendet des Forms
				if (e.KeyCode == Keys.Escape )
				{
                    // Datatable leeren wegen Speicherverwaltung
                    this.mdtblRecords.Rows.Clear();
                    // The rows are cleared before closing, and return skips the remaining shortcut
                    // checks.
                    Close();
                    return;
				}

                // Grundlegende Funktionen für Grid Strg-F um Suchfelder einzublenden
                if (e.Control && e.KeyCode == System.Windows.Forms.Keys.F)
                {
                    // Ctrl+F opens the grid's search fields whether or not the grid has focus.
                    SDGridHelper.FilterSearch(this.grdRecords);
                    e.Handled = true;
                }

				// Record shortcuts act only while the grid has focus; other keys go to the
				// application's window handler.
				if (!grdRecords.Focused)
				{
                    AppRoutines.WindowHandler(e, mclsAppSettings);
				}
				else
				{
					// Strg + N / Strg + A Neu, Strg + E / Enter Bearbeiten, Strg + D / Entf Löschen
					if (e.Control && e.KeyCode == Keys.N || (e.Control && e.KeyCode == Keys.A))
					{
						this.RecordAdd();
						e.Handled = true;
					}

                    if (e.Control && e.KeyCode == Keys.E || e.KeyCode == Keys.Return)
                    {
                        this.RecordEdit();
                        e.Handled = true;
                    }

					if (e.Control && e.KeyCode == Keys.D || e.KeyCode == Keys.Delete)
					{
						this.RecordDelete();
						e.Handled = true;
					}
				}
			}
			catch
			{}
        }

        /// <summary>
        /// Enable / Disable ptxtDocNr abhängig von der runtergesetzte Index
        /// z. Zt. in RadioGroup für Autrag, Kundendienst, Adresse
        /// </summary>
        private void radioGroupSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The address search button is hidden first and shown again only for the address
            // option. The document number box is moved beside the chosen radio item, at 20, 38 or
            // 56 pixels below the group's top. Its text is kept when the option changes.
            btnSearchAdress.Visible = false;
            switch (this.radioGroupSelection.SelectedIndex)
            {
                case 0:     // Alle Records
                    ptxtDocNr.Visible = false;
                    break;
                case 1:     // Auftrag Nr.
                    ptxtDocNr.Top = this.radioGroupSelection.Top + 20;
                    ptxtDocNr.Visible = true;
                    break;
                case 2:     // Kundendienst Nr.
                    ptxtDocNr.Top = this.radioGroupSelection.Top + 38;
                    ptxtDocNr.Visible = true;
                    break;
                case 3:     // Adresse
                    ptxtDocNr.Top = this.radioGroupSelection.Top + 56;
                    ptxtDocNr.Visible = true;
                    this.btnSearchAdress.Visible = true;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Neuer Datensatz
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            this.RecordAdd();
        }

        /// <summary>
        /// Datensatz ändern
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            this.RecordEdit();
        }

        /// <summary>
        /// Datensatz löschen
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            this.RecordDelete();
        }

        /// <summary>
        /// Suchen
        /// </summary>
        private void btnFilter_Click(object sender, System.EventArgs e)
        {
            // Reloads with the current filter panel values and no row to select.
            FillGridRecords("");
        }

        /// <summary>
        /// Seitenvorschau
        /// </summary>
        private void btnPreview_Click(object sender, System.EventArgs e)
        {
            this.Print(true);
        }

        /// <summary>
        /// Drucken
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            this.Print(false);
        }

        /// <summary>
        /// Beenden
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The demo check decides whether the scheduler opens; it starts at the current date and
        /// time.
        /// </summary>
        private void btnScheduler_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Prüfe Demo
                if (!mclsAppSettings.DemoLicenceHandler("Scheduler"))
                {
                    return;
                }

                OpenScheduler( DateTime.Now );
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Prepares the grid's rows for the pivot form. If the derived hour columns are missing,
        /// all seven are added and filled with the same rules as FillGridRecords. Hours22To24
        /// serves as the marker for the whole set.
        /// </summary>
        private void btnPivotGrid_Click(object sender, System.EventArgs e)
        {
            // Prüfe Demo
            if (!mclsAppSettings.DemoLicenceHandler("Datenanalyse"))
            {
                return;
            }

            DataTable dt = SDGridHelper.FilterDataSource(grdRecords);

            bool bArbeitszeitColumns = true;
            if (!dt.Columns.Contains("Hours22To24"))
            {
                bArbeitszeitColumns = false;
                dt.Columns.Add(new DataColumn("Hours22To24", Type.GetType("System.Double")));
                dt.Columns.Add(new DataColumn("Hours23To24", Type.GetType("System.Double")));
                dt.Columns.Add(new DataColumn("Hours24To05", Type.GetType("System.Double")));
                dt.Columns.Add(new DataColumn("Hours24To06", Type.GetType("System.Double")));
                dt.Columns.Add(new DataColumn("Hours22To05", Type.GetType("System.Double")));
                dt.Columns.Add(new DataColumn("Hours23To06", Type.GetType("System.Double")));
                dt.Columns.Add(new DataColumn("HoursFree", Type.GetType("System.Double")));
            }

            int iCount = dt.Rows.Count;
            int i = 0;
            ProgressForm dlg = null;
            foreach (DataRow row in dt.Rows)
            {
                // As in the grid reload, a progress window appears only when there are more than
                // five rows.
                if (i == 0 && iCount > 5)
                {
                    dlg = new ProgressForm("Bereite Daten vor...", "", iCount, 9f);
                    dlg.Show();
                }
                if (!bArbeitszeitColumns)
                {
                    row["Hours22To24"]      = CalcHours22To24(row);
                    row["Hours23To24"]      = CalcHours23To24(row);
                    row["Hours24To05"]      = CalcHours24To05(row);
                    row["Hours24To06"]      = CalcHours24To06(row);
                    // The combined night hours are sums of the parts; the pause is added back once
                    // when both parts are non-zero, as in the grid.
                    row["Hours22To05"]      = DataHandler.CDouble(row["Hours22To24"]) + DataHandler.CDouble(row["Hours24To05"]) + ((DataHandler.CDouble(row["Hours22To24"]) != 0 && DataHandler.CDouble(row["Hours24To05"]) != 0) ? DataHandler.CDouble(row["PausesInHours"]) : 0);
                    row["Hours23To06"]      = DataHandler.CDouble(row["Hours23To24"]) + DataHandler.CDouble(row["Hours24To06"]) + ((DataHandler.CDouble(row["Hours23To24"]) != 0 && DataHandler.CDouble(row["Hours24To06"]) != 0) ? DataHandler.CDouble(row["PausesInHours"]) : 0);
                    row["HoursFree"]        = CalcFreeHours(row);
                }
                i++;
                if (dlg != null)
                {
                    dlg.StepAndStatus("Zeile " + (i + 1).ToString() + " von " + iCount.ToString());
                }
            }
            if (dlg != null)
            {
                dlg.CloseAndDispose();
            }

            // The pivot form gets the prepared table and is disposed once it closes.
            frmPivotGrid OFrmPivotGrid = new frmPivotGrid(mclsAppSettings, "IdEmployee", "Employee", dt, AppRoutines.RessourceTemplateType.TypeWorkingTimes);
            OFrmPivotGrid.ShowDialog();
            OFrmPivotGrid.Dispose();
        }

        /// <summary>
        /// Opens the address search modally. The chosen id is read before disposal, and an empty
        /// id, as from a cancelled search, leaves the current text unchanged.
        /// </summary>
        private void btnSearchAdress_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Adressensuche starten
                frmAdressSearching frm = new frmAdressSearching(mclsAppSettings, true);
                frm.ShowDialog();
                string sId = frm.SelectedID;
                frm.Dispose();
                if (!string.IsNullOrEmpty(sId))
                {
                    ptxtDocNr.Text = sId;
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Angabe der Kundennummer als Zeilengruppe
        /// 
        /// 1.0.2.11  11.03.2015 - Zusatz der Zeilenanzahl
        /// 
        /// </summary>
        private void GridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            // Group rows read "caption: value (Anzahl = n)", for example "Mitarbeiter Nr.: 12
            // (Anzahl = 7)". When the column has no caption, the column's ToString is used
            // instead.
            GridView View = sender as GridView;
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;

            string sCaption = info.Column.Caption;
            if (string.IsNullOrEmpty(sCaption))
            {
                sCaption = info.Column.ToString();
            }
            info.GroupText = sCaption + ": " + DataHandler.CString(info.EditValue) + " (Anzahl = " + View.GetChildRowCount(e.RowHandle) + ")";
        }

        /// <summary>
        /// SDContextmenu anwerfen für Grid Layout
        /// </summary>
        private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            // Only row and user menus are replaced by the application's grid context menu, and
            // other menu types are left to the grid. SetMenuSource is called before Show so the
            // menu's commands act on this grid.
            try
            {
                if (e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.User)
                {
                    ContextMenuStrip cm = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
                    mclsAppSettings.SetMenuSource(this.grdRecords);
                    cm.Show(this.grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion
    }
}
