/*
 * Lists rental bookings of instruments and objects from tblInstruments_Movements in a banded grid
 * and opens dialogs to add, edit, delete, print, schedule or analyse them. The rows are filtered
 * by the date, range, selection, check and status controls below the grid. SqlSelect, SqlWhere and
 * SqlSort are rebuilt from those controls on every read and joined by FillGridRecords, Print and
 * OpenScheduler, so each run reflects the controls as they are at that moment. One movement record
 * object, mclsMovements, is shared by add, edit, delete and the rental-sheet print: each path
 * first Reads or Adds into it, then hands it on. The Load handler must run SetupGrid and create
 * mdtblRecords before the first fill, because FillGridRecords clears that table before replacing
 * it.
 */
using ZallaFen.Controls.IO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TXTextControl;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using System.Data.SqlClient;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ZenlaVik
{
    /// <summary>
    /// Form whose grid rows each stand for one movement row; a row describes either an instrument
    /// or an object, depending on the IsObject column that SqlSelect reads.
    /// </summary>
    public class frmInstrumentBooking :DevExpress.XtraEditors.XtraForm {
        #region Felder

        /// <summary>
        /// Table bound to grdRecords. FillGridRecords replaces it with a freshly filled table on
        /// every refresh, and the scheduler and pivot dialogs receive whichever instance is current
        /// when they open.
        /// </summary>
        private DataTable mdtblRecords;
        /// <summary>
        /// Single record object for the movement table, bound to the application connection.
        /// RecordAdd, RecordEdit, RecordDelete and PrintSheet load into it, and RecordDisplay
        /// passes this same instance to the edit dialog.
        /// </summary>
        private ZenlaVik.Tables.Instruments_Movements mclsMovements;
        /// <summary>
        /// Application settings passed in by the caller. They supply the connection, database type,
        /// company id, ini values, image list, permissions and exception handler used throughout
        /// the form.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Context menu shared by the grid. It is created in the constructor, gets the rental-sheet
        /// entries in ExtendContextMenue and is shown by GridView1_ShowGridMenu.
        /// </summary>
        private ContextMenuStrip coMenue;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnFilter;
        private DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        /// <summary>
        /// Lower bound of the instrument/object range. SqlWhere adds the range clause only when
        /// this box is not empty.
        /// </summary>
        private SDTextBox ptxtInstrumentfrom;
        /// <summary>
        /// Upper bound of the range. Load fills it with a default value, so filling only the From
        /// box still gives a range.
        /// </summary>
        private SDTextBox ptxtInstrumentto;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private RadioGroup radioGroupSelection;
        /// <summary>
        /// Number or address id for the radio selection. It is hidden for "Alle" and moved next to
        /// the chosen radio item by radioGroupSelection_SelectedIndexChanged.
        /// </summary>
        private SDTextBox ptxtDocNr;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private ZallaFen.Controls.SDDateTimePicker datEndsDate;
        private ZallaFen.Controls.SDDateTimePicker datBeginsDate;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private SDComboBox pcmbStatusTypes;
        private SimpleButton btnScheduler;
        /// <summary>
        /// Three-state filter. Checked and unchecked add an IsPlanned condition in SqlWhere; the
        /// grayed state adds none.
        /// </summary>
        private CheckEdit chkIsPlanned;
        /// <summary>
        /// Three-state filter for IsCompletelyProcessed, handled in SqlWhere the same way as
        /// chkIsPlanned.
        /// </summary>
        private CheckEdit chkIsCompletelyProcessed;
        private SimpleButton btnPivotGrid;
        private SimpleButton btnSearchAdress;
        private System.ComponentModel.IContainer components;
        #endregion



        #region Konstruktion/Destruktion

        /// <summary>
        /// Constructor
        /// </summary>
        public frmInstrumentBooking(AppSettings clsX)
            : base() {
            // The settings object is stored first because every later step of the constructor goes
            // through it.
            this.mclsAppSettings = clsX;
            // SetFormValues runs before InitializeComponent creates the controls, and SetupForm
            // runs after it; the calls are kept in that order.
            this.mclsAppSettings.SetFormValues((Form)this);
            InitializeComponent();
            this.mclsAppSettings.SetupForm(this);
            // The movement record object shares the application connection, so its reads and
            // writes use the same database as the grid queries.
            this.mclsMovements = new ZenlaVik.Tables.Instruments_Movements(this.mclsAppSettings.Connection);
            // The menu is only created here. Its print entries are added later by
            // ExtendContextMenue during Load.
            this.coMenue = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
        }

        #endregion



        #region Eigenschaften

        /// <summary>
        /// Id of the focused grid row, as text, or "" when nothing usable is focused.
        /// </summary>
        private string SelectedId {
            get {
                //--- ausgewählte Id ermitteln
                try {
                    // Returns "" when no data source is bound yet or the IdAuto cell is empty. Any
                    // exception while reading the cell, for example with no focused row, also ends
                    // in the catch below and yields "".
                    if (this.grdRecords.DataSource != null && this.GridView1.GetFocusedRowCellValue("IdAuto").ToString() != "") {
                        return ZallaFen.DataHandler.CString(this.GridView1.GetFocusedRowCellValue("IdAuto"));
                    }
                    return "";
                } catch {
                    return "";
                }
            }
        }

        /// <summary>
        /// Builds the SELECT list and FROM clause for the movement table, aliased M, using a
        /// separate dialect for Access, MySQL/MariaDB and everything else. Lookup columns come from
        /// correlated subqueries rather than joins, so each movement gives exactly one row even
        /// when a lookup finds nothing. The WHERE and ORDER BY parts are added by callers from
        /// SqlWhere and SqlSort.
        /// </summary>
        private string SqlSelect {
            get {
                string retStr = "";

                // ReferToIdDocText holds the text of the referenced document type, looked up from
                // tblDocs_Types by ReferToIdDocType.
                retStr = "SELECT M.*, (SELECT tblDocs_Types.DocText FROM tblDocs_Types WHERE tblDocs_Types.ID=M.ReferToIdDocType) AS ReferToIdDocText,";

                // value1 is M.IdAuto converted to text in the dialect's syntax, so it can be
                // compared with the text column tblFileAttachments.SourceId.
                string value1 = "";
                // value2 is the AttachmentCount column. It is appended at the very end of the
                // select list, after CompanyName2.
                string value2 = "";
                switch (this.mclsAppSettings.mDatabaseType) {
                    case ZallaFen.DataHandler.SupportedDatabases.Access:
                        value1 = "CStr(M.IdAuto)";
                        // Access has no CASE, so IIF turns the attachment count into 0 or 1.
                        // AttachmentCount is therefore a yes/no flag, not a number of files: 3
                        // attachments give 1.
                        value2 = ",IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblInstruments_Movements' AND SourceField='IdAuto' AND SourceId=" + value1 + ")=0,0,1) AS AttachmentCount";
                        break;

                    case ZallaFen.DataHandler.SupportedDatabases.MariaDB:
                    case ZallaFen.DataHandler.SupportedDatabases.MySQL:
                        value1 = "CAST(M.IdAuto AS char)";
                        // On MySQL/MariaDB the CASE result is cast to a signed integer so the
                        // column arrives as a number, matching ValueChecked = 1 and ValueUnchecked
                        // = 0 of the grid's check editor.
                        value2 = ",CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblInstruments_Movements' AND SourceField='IdAuto' AND SourceId=" + value1 + ")=0 THEN 0 ELSE 1 END AS signed integer) AS AttachmentCount";
                        break;

                    case ZallaFen.DataHandler.SupportedDatabases.SQLServer:
                        value1 = "CONVERT(varchar,M.IdAuto)";
                        value2 = ",CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblInstruments_Movements' AND SourceField='IdAuto' AND SourceId=" + value1 + ")=0 THEN 0 ELSE 1 END AS AttachmentCount";
                        break;

                    // Any other database type takes the SQL Server syntax.
                    default:
                        value1 = "CONVERT(varchar,M.IdAuto)";
                        value2 = ",CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblInstruments_Movements' AND SourceField='IdAuto' AND SourceId=" + value1 + ")=0 THEN 0 ELSE 1 END AS AttachmentCount";
                        break;
                }

                // The Access branch uses IIF and CStr/CLng; the other branch builds the same
                // columns with CASE WHEN and the dialect's cast functions.
                if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access) {
                    // CLng turns M.IdStatus into a number so it can be compared with
                    // tblConstants.Nr. StatusKind is the Lettering of the INSTATUS constant whose
                    // number matches.
                    retStr += " (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='INSTATUS' AND tblConstants.Nr=CLng(M.IdStatus)) AS StatusKind,";

                    // When IsObject is 0 the description comes from tblInstruments by
                    // IdInstrument. Otherwise it comes from tblObjects, matched on company,
                    // document type and document number together, so one column serves both kinds
                    // of row.
                    retStr += "IIF(IsObject=0, (SELECT DescriptionLine1 FROM tblInstruments WHERE ID = M.IdInstrument), (SELECT ObjectNumber FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc)) AS DescriptionLine1,";
                    retStr += "IIF(IsObject=0, (SELECT DescriptionLine2 FROM tblInstruments WHERE ID = M.IdInstrument), (SELECT ObjectName FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc)) AS DescriptionLine2,";
                    // IdInOb puts the instrument id or the object's IdDoc into one text column.
                    // IdDoc is converted to text so both branches return the same type.
                    retStr += "IIF(IsObject=0, IdInstrument, CStr(IdDoc)) AS IdInOb,";
                    // The five free text fields follow the same instrument-or-object rule as the
                    // description columns, one subquery per field.
                    retStr += "IIF(IsObject=0, (SELECT FreeTextField1 FROM tblInstruments WHERE ID = M.IdInstrument), (SELECT FreeTextField1 FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc)) AS FreeTextField1,";
                    retStr += "IIF(IsObject=0, (SELECT FreeTextField2 FROM tblInstruments WHERE ID = M.IdInstrument), (SELECT FreeTextField2 FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc)) AS FreeTextField2,";
                    retStr += "IIF(IsObject=0, (SELECT FreeTextField3 FROM tblInstruments WHERE ID = M.IdInstrument), (SELECT FreeTextField3 FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc)) AS FreeTextField3,";
                    retStr += "IIF(IsObject=0, (SELECT FreeTextField4 FROM tblInstruments WHERE ID = M.IdInstrument), (SELECT FreeTextField4 FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc)) AS FreeTextField4,";
                    retStr += "IIF(IsObject=0, (SELECT FreeTextField5 FROM tblInstruments WHERE ID = M.IdInstrument), (SELECT FreeTextField5 FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc)) AS FreeTextField5,";

                } else {
                    // Outside Access, M.IdStatus is compared with tblConstants.Nr directly,
                    // without a conversion.
                    retStr += " (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='INSTATUS' AND tblConstants.Nr=M.IdStatus) AS StatusKind,";

                    retStr += "CASE WHEN IsObject=0 Then (SELECT DescriptionLine1 FROM tblInstruments WHERE ID = M.IdInstrument) ELSE (SELECT ObjectNumber FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc) END AS DescriptionLine1,";
                    retStr += "CASE WHEN IsObject=0 Then (SELECT DescriptionLine2 FROM tblInstruments WHERE ID = M.IdInstrument) ELSE (SELECT ObjectName FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc) END AS DescriptionLine2,";
                    // MySQL and MariaDB convert with cast(... as char); the remaining dialects use
                    // convert(varchar, ...).
                    if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL || mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MariaDB) {
                        retStr += "CASE WHEN IsObject=0 Then IdInstrument ELSE cast(IdDoc as char) END AS IdInOb,";
                    } else {
                        retStr += "CASE WHEN IsObject=0 Then IdInstrument ELSE convert(varchar, IdDoc) END AS IdInOb,";
                    }
                    retStr += "CASE WHEN IsObject=0 Then (SELECT FreeTextField1 FROM tblInstruments WHERE ID = M.IdInstrument) ELSE (SELECT FreeTextField1 FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc) END AS FreeTextField1,";
                    retStr += "CASE WHEN IsObject=0 Then (SELECT FreeTextField2 FROM tblInstruments WHERE ID = M.IdInstrument) ELSE (SELECT FreeTextField2 FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc) END AS FreeTextField2,";
                    retStr += "CASE WHEN IsObject=0 Then (SELECT FreeTextField3 FROM tblInstruments WHERE ID = M.IdInstrument) ELSE (SELECT FreeTextField3 FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc) END AS FreeTextField3,";
                    retStr += "CASE WHEN IsObject=0 Then (SELECT FreeTextField4 FROM tblInstruments WHERE ID = M.IdInstrument) ELSE (SELECT FreeTextField4 FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc) END AS FreeTextField4,";
                    retStr += "CASE WHEN IsObject=0 Then (SELECT FreeTextField5 FROM tblInstruments WHERE ID = M.IdInstrument) ELSE (SELECT FreeTextField5 FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc) END AS FreeTextField5,";
                }


                // Duration is taken in minutes and then divided by 60. On SQL Server, 60.0 is used
                // so the division is not done on integers. Every dialect gives 1.5 for 90 minutes.
                if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL || mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MariaDB) {
                    // TIMESTAMPDIFF gives whole minutes between booking start and end.
                    retStr += "TIMESTAMPDIFF(Minute, DateOfBookingStart, DateOfBookingEnd) / 60 AS DurationInHours,";
                } else if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access) {
                    // In Access DATEDIFF takes the interval as the string 'n' for minutes.
                    retStr += "DATEDIFF('n', DateOfBookingStart, DateOfBookingEnd) / 60 AS DurationInHours,";
                } else {
                    retStr += "DATEDIFF(Minute, DateOfBookingStart, DateOfBookingEnd) / 60.0 AS DurationInHours,";
                }

                
                // Customer names come from tblAdress by M.IdAdress. A movement without a matching
                // address gets nulls in both columns, not a missing row.
                retStr += " (SELECT tblAdress.CompanyName1 FROM tblAdress WHERE tblAdress.ID=M.IdAdress) AS CompanyName1,";
                // value2 is placed between the last column and FROM, so the select list ends with
                // AttachmentCount.
                retStr += " (SELECT tblAdress.CompanyName2 FROM tblAdress WHERE tblAdress.ID=M.IdAdress) AS CompanyName2" + value2 + " FROM tblInstruments_Movements M ";
                return retStr;

            }
        }

        /// <summary>
        /// Sort order shared by the grid fill, the list print and the scheduler query: booking
        /// start first, then instrument id for bookings that start at the same moment.
        /// </summary>
        private static string SqlSort {
            get {
                return " ORDER BY DateOfBookingStart ASC, IdInstrument ASC";
            }
        }


        /// <summary>
        /// Builds the WHERE clause from the filter controls. It always ends with the company
        /// condition, so every query stays limited to the current company. Example with From
        /// "A100", selection "Alle", both check boxes grayed, no status and company 1: " WHERE
        /// ((IdInstrument BETWEEN 'A100' AND '&lt;To text&gt;') OR (IdDoc BETWEEN ...)) AND
        /// ((DateOfBookingStart BETWEEN ...) OR (DateOfBookingEnd BETWEEN ...)) AND
        /// ReferToIdCompany=1".
        /// </summary>
        private string SqlWhere {
            get {
                string retStr = "";
                // The date window is widened by one day on each side: a range from the 1st to the
                // 15th is searched from the last day of the previous month to the 16th.
                // Convert.ToDateTime throws on text it cannot parse; callers catch and show that
                // exception.
                DateTime StartNotBefore = Convert.ToDateTime(datBeginsDate.Text).AddDays(-1);
                DateTime EndNotAfter = Convert.ToDateTime(datEndsDate.Text).AddDays(1);

                // The range clause exists only when the From box has text. The same two boxes are
                // read as text bounds for IdInstrument and as numbers for IdDoc, so one range can
                // match instruments and objects alike.
                if (!string.IsNullOrEmpty(ptxtInstrumentfrom.Text)) {
                    // Single quotes are doubled so a quote typed into the boxes stays inside the
                    // SQL string literal.
                    retStr = " WHERE ((IdInstrument BETWEEN '" + ptxtInstrumentfrom.Text.Replace("'", "''");
                    retStr += "' AND '" + ptxtInstrumentto.Text.Replace("'", "''") + "') OR (IdDoc BETWEEN " + ZallaFen.DataHandler.CSqlNum(ptxtInstrumentfrom.Text) + " AND " + ZallaFen.DataHandler.CSqlNum(ptxtInstrumentto.Text) + "))";
                }

                // retStr is empty only when no range was given; this decides whether the date
                // clause starts the WHERE or is joined with AND.
                if (string.IsNullOrEmpty(retStr)) {
                    retStr = " WHERE";
                } else {
                    retStr += " AND";
                }

                // A booking is kept when its start or its end falls inside the widened window.
                // Because this clause is always present, every later condition can safely begin
                // with " AND".
                retStr += " ((DateOfBookingStart BETWEEN " + ZallaFen.DataHandler.CSqlDate(StartNotBefore, this.mclsAppSettings.DatabaseType);
                retStr += " AND " + ZallaFen.DataHandler.CSqlDate(EndNotAfter, this.mclsAppSettings.DatabaseType) + ")";
                retStr += " OR (DateOfBookingEnd BETWEEN " + ZallaFen.DataHandler.CSqlDate(StartNotBefore, this.mclsAppSettings.DatabaseType);
                retStr += " AND " + ZallaFen.DataHandler.CSqlDate(EndNotAfter, this.mclsAppSettings.DatabaseType) + "))";

                string selectionkriterium = "";
                // The selection index follows the order of the radio items built in
                // InitializeComponent: 0 Alle, 1 Auftrag Nr., 2 Kundendienst Nr., 3 Adresse.
                switch (radioGroupSelection.SelectedIndex) {

                    case 0: //Alle
                        selectionkriterium = "";
                        break;

                    case 1: //Auftrag
                        // Document type 15 together with the number in ptxtDocNr, converted by
                        // CSqlNum. The separator below is added only so the criterion can be
                        // appended after it.
                        selectionkriterium = " ReferToIdDocType=15 AND ReferToIdDoc=" + ZallaFen.DataHandler.CSqlNum(ptxtDocNr.Text);
                        // retStr already holds the date clause at this point, so this path always
                        // adds " AND".
                        if (string.IsNullOrEmpty(retStr)) {
                            retStr = " WHERE";
                        } else {
                            retStr += " AND";
                        }
                    
                        break;

                    case 2: //Kundendienst
                        // Same as the previous case, but with document type 20.
                        selectionkriterium = " ReferToIdDocType=20 AND ReferToIdDoc=" + ZallaFen.DataHandler.CSqlNum(ptxtDocNr.Text);
                        if (string.IsNullOrEmpty(retStr)) {
                            retStr = " WHERE";
                        } else {
                            retStr += " AND";
                        }
                        break;

                    case 3: //Adr
                        // For the address choice the condition is added only when an id was
                        // entered. An empty box leaves the address filter out entirely, with no
                        // dangling " AND".
                        if (ptxtDocNr.Text != "") {
                            // IdAdress is compared as a quoted string, with single quotes doubled.
                            selectionkriterium = " IdAdress='" + ptxtDocNr.Text.Replace("'", "''") + "'";
                            if (string.IsNullOrEmpty(retStr)) {
                                retStr = " WHERE";
                            } else {
                                retStr += " AND";
                            }
                        }
                        break;
                }
                if (!string.IsNullOrEmpty(selectionkriterium)) {
                    retStr += selectionkriterium;
                }

                // Checked and Unchecked add a boolean condition formatted by CSqlBool for the
                // current database. Indeterminate, the grayed state allowed by AllowGrayed in
                // InitializeComponent, adds nothing, so rows with either value pass.
                switch (chkIsPlanned.CheckState) {
                    case CheckState.Unchecked:
                        retStr += " AND IsPlanned=" + ZallaFen.DataHandler.CSqlBool(false, this.mclsAppSettings.mDatabaseType) + "";
                        break;
                    case CheckState.Checked:
                        retStr += " AND IsPlanned=" + ZallaFen.DataHandler.CSqlBool(true, this.mclsAppSettings.mDatabaseType) + "";
                        break;
                    case CheckState.Indeterminate:
                        break;
                }

                // Same three-state rule as above, applied to IsCompletelyProcessed.
                switch (chkIsCompletelyProcessed.CheckState) {
                    case CheckState.Unchecked:
                        retStr += " AND IsCompletelyProcessed=" + ZallaFen.DataHandler.CSqlBool(false, this.mclsAppSettings.mDatabaseType) + "";
                        break;
                    case CheckState.Checked:
                        retStr += " AND IsCompletelyProcessed=" + ZallaFen.DataHandler.CSqlBool(true, this.mclsAppSettings.mDatabaseType) + "";
                        break;
                    case CheckState.Indeterminate:
                        break;
                }

                // The status condition uses the combo's SelectedValue rather than its visible
                // text, quoted as a string. It is added only when the combo shows some text.
                if (!string.IsNullOrEmpty(pcmbStatusTypes.Text)) {
                    retStr += " AND IdStatus='" + pcmbStatusTypes.SelectedValue.ToString() + "'";
                }

                // IdCompany is appended as it is, without quotes, as the last condition.
                retStr += " AND ReferToIdCompany=" + this.mclsAppSettings.IdCompany;
                return retStr;
            }
        }
        #endregion



        #region Überschriebene Methoden

        /// <summary>
        /// Returns a border painter from the ZallaFen library that uses this form's skin provider
        /// and the global default font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() {
            return (new ZallaFen.XtraFormPainter(this, ((DevExpress.Skins.ISkinProvider)this.LookAndFeel), ZallaFen.GlobalSettings.WinFormsDefaultFontName));
        }

        /// <summary>
        /// Dipose the Resources used
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The form's values are written back to the ini settings before any component is
            // disposed. This runs on every Dispose call, whatever the value of disposing.
            this.mclsAppSettings.SetIniFormValues(this);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion



        #region Methoden

        /// <summary>
        /// Füllt das Grid
        /// </summary>
        /// <param name="selectId"></param>
        private void FillGridRecords(object selectId) {
            // Any failure, including an unparsable date in SqlWhere, is shown through the
            // exception handler and leaves the grid bound to the table that was already cleared.
            try {
                // Clears the table that is still bound, so mdtblRecords must not be null here;
                // Load creates it before the first call.
                mdtblRecords.Clear();
                // Full query: select list, filter and sort are joined in that order, each part
                // read from the controls at this moment.
                string mSql = this.SqlSelect + " " + this.SqlWhere + " " + SqlSort;
                DataSet dts = new DataSet();
                ZallaFen.DBConnection.SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, mSql).Fill(dts);
                // The bound table is replaced by the newly filled one, not refilled in place, so
                // earlier references to the old table no longer see the new rows.
                mdtblRecords = dts.Tables[0];

                // The grid is hidden while its data source is swapped and shown again right after.
                grdRecords.Visible = false;
                grdRecords.DataSource = mdtblRecords;
                grdRecords.Visible = true;
                AppRoutines.CheckAttachmentDBType(this.grdRecords);
                // After the reload, the row found for selectId is selected, so an edited record
                // stays focused. Callers pass null or "" when there is no specific row to look
                // for.
                ZallaFen.SDGridHelper.SelectRow(grdRecords, ZallaFen.SDGridHelper.SearchRow(grdRecords, 0, selectId));
                grdRecords.Focus();
            } catch (Exception exc) {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Prints or previews the rental sheet for one movement. An empty sSelectedId means the
        /// focused grid row. The record is read into mclsMovements, a template is chosen by
        /// IsObject, and header fields, the instrument or object fields and the address fields are
        /// all filled before the document is accepted into the visible editor.
        /// </summary>
        private void PrintSheet(string sSelectedId, bool bPreview) {
            //--- Einen Verleihschein drucken
            string StrSelId = "";
            frmReportsEditor frmRepo = null;
            FormWindowState saveState = FormWindowState.Normal;
            ZenlaVik.Tables.Objects MyOb = null;
            ZenlaVik.Tables.Instruments MyIn = null;
            ZenlaVik.Tables.Adress MyAd = null;

            try {
                // The context menu calls this with "", which falls back to the focused row; an
                // empty result from SelectedId means nothing is printed.
                if (string.IsNullOrEmpty(sSelectedId)) {
                    StrSelId = SelectedId;
                } else {
                    StrSelId = sSelectedId;
                }
                if (!string.IsNullOrEmpty(StrSelId)) {
                    // Daten lesen
                    mclsMovements.Read(StrSelId, ZallaFen.ExHandler.enuExHandling.MessageBox);

                    // Objects use the "rental_object" template together with a Objects record
                    // object; instruments use "rental_instrument" together with an Instruments
                    // record object. The same IsObject test is repeated below to pick which of the
                    // two record objects to read.
                    if (ZallaFen.DataHandler.CBoolean(mclsMovements.IsObject)) {
                        frmRepo = new frmReportsEditor(mclsAppSettings, "rental_object", "?");
                        MyOb = new ZenlaVik.Tables.Objects(mclsMovements.Connection, mclsAppSettings.IdCompany, 70);
                    } else {
                        frmRepo = new frmReportsEditor(mclsAppSettings, "rental_instrument", "?");
                        MyIn = new ZenlaVik.Tables.Instruments(mclsMovements.Connection);
                    }
                    // If the report editor has already been disposed during construction, the
                    // method returns without printing.
                    if (frmRepo.IsDisposed) {
                        return;
                    }
                    // The editor's window state is saved before it is minimized, so the preview
                    // can restore it later.
                    saveState = frmRepo.WindowState;
                    frmRepo.Text = this.Text;
                    // The editor is shown minimized and then hidden, so the template loads and is
                    // filled while the user does not see it.
                    frmRepo.WindowState = FormWindowState.Minimized;
                    frmRepo.Show();
                    frmRepo.Visible = false;
                    frmRepo.TemplateLoad();
                    Cursor.Current = Cursors.WaitCursor;
                    TXTextControl.ServerTextControl txServerControl = frmRepo.SDTextControl.ServerControl;
                    // Datum und Dateiname/Pfad in die Kopfzeile setzen
                    TXTextControl.HeaderFooter txHeaderFooter = txServerControl.HeadersAndFooters.GetItem(HeaderFooterType.Header);
                    DateTime parmDate;
                    parmDate = System.DateTime.Now;

                    // The loop runs at most twice. If the header exists and activates, the first
                    // pass writes fields 99 (current time) and 98 (template name) into the header,
                    // deactivates it and clears txHeaderFooter. The second pass writes the same
                    // fields into the body and then breaks. Without a header, or if Activate
                    // fails, only the body pass runs.
                    while (true) {
                        if ((txHeaderFooter != null)) {
                            if (!txHeaderFooter.Activate()) {
                                txHeaderFooter = null;
                            }
                        }
                        frmRepo.SDTextControl.FieldTextSetF(txServerControl, 99, parmDate);
                        frmRepo.SDTextControl.FieldTextSet(txServerControl, 98, frmRepo.TemplateName);
                        if (txHeaderFooter != null) {
                            txHeaderFooter.Deactivate();
                            txHeaderFooter = null;
                        } else {
                            break;
                        }
                    }

                    // Hier die Parameter übergeben
                    ZallaFen.ParamString parms = mclsMovements.ParamString;

                    if (ZallaFen.DataHandler.CBoolean(mclsMovements.IsObject)) {
                        // Every field of the object is added with the prefix "O", and every field
                        // of the instrument with "I", so their names cannot clash with the
                        // unprefixed address fields added afterwards.
                        MyOb.Read(mclsMovements.IdDoc.ToString(), ZallaFen.ExHandler.enuExHandling.MessageBox);
                        for (int intField = 0; intField <= MyOb.FieldArray.Length - 1; intField++) {
                            parms.SetValue("O" + MyOb.FieldArray[intField].Fieldname, MyOb.FieldValGetF(MyOb.FieldArray[intField].Fieldname));
                        }
                        // The object's own address is added only when the object has an IdAdress
                        // and that address reads; the read is silent, so a missing address adds
                        // nothing and shows no message.
                        if (ZallaFen.DataHandler.CString(MyOb.IdAdress) != "" && MyOb.Adress.Read(ZallaFen.DataHandler.CString(MyOb.IdAdress), ZallaFen.ExHandler.enuExHandling.Silent)) {
                            parms.SetValue("OCompanyName1", MyOb.Adress.CompanyName1);
                            parms.SetValue("OCompanyName2", MyOb.Adress.CompanyName2);
                            parms.SetValue("OCountry", MyOb.Adress.Country);
                        }
                    } else {
                        MyIn.Read(mclsMovements.IdInstrument.ToString(), ZallaFen.ExHandler.enuExHandling.MessageBox);
                        for (int intField = 0; intField <= MyIn.FieldArray.Length - 1; intField++) {
                            parms.SetValue("I" + MyIn.FieldArray[intField].Fieldname, MyIn.FieldValGetF(MyIn.FieldArray[intField].Fieldname));
                        }
                    }

                    // The movement's customer address is read silently; when it is found, all its
                    // fields are added without a prefix, followed by Country.
                    MyAd = new Tables.Adress(mclsMovements.Connection);
                    if (MyAd.Read(ZallaFen.DataHandler.CString(mclsMovements.IdAdress), ZallaFen.ExHandler.enuExHandling.Silent)) {
                        for (int intField = 0; intField <= MyAd.FieldArray.Length - 1; intField++) {
                            parms.SetValue(MyAd.FieldArray[intField].Fieldname, MyAd.FieldValGetF(MyAd.FieldArray[intField].Fieldname));
                        }
                        parms.SetValue("Country", MyAd.Country);
                    }
                    // All collected values are written into the document's fields in one call,
                    // after conversion to the TX parameter format.
                    ZallaFen.Controls.IO.SDTextControlFunctions.FieldTextSet(txServerControl, AppRoutines.CParamString2TxParamString(parms));

                    // Formular drucken und Fenster schliessen
                    frmRepo.SDTextControl.AcceptFromServerControl();
                    // The document is marked unmodified after it has been filled.
                    frmRepo.IsModified = false;
                    // Preview shows the hidden editor again, with the cursor at the start and the
                    // saved window state restored. Printing prints the document and disposes the
                    // editor at once.
                    if (bPreview) {
                        frmRepo.SDTextControl.CursorHome();
                        frmRepo.Visible = true;
                        frmRepo.WindowState = saveState;
                    } else {
                        frmRepo.DocumentPrint(false);
                        frmRepo.Dispose();
                    }
                }
            } catch (Exception exc) {
                mclsAppSettings.ExHandler.ShowException(exc);
                // On any exception the editor, if one was created, is disposed so no hidden window
                // is left behind.
                if ((frmRepo != null)) {
                    frmRepo.Dispose();
                }
            } finally {
                // The wait cursor set during filling is reset on every exit path.
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// Handelt den Druckaufruf
        /// </summary>
        /// <param name="bPreview"></param>
        private void Print(bool bPreview) {
            //--- Liste drucken

            frmReportsEditor frmRepo = null;
            // Saved so a preview can restore the editor's original window state after it was
            // minimized for loading.
            FormWindowState saveState = FormWindowState.Normal;

            try {
                // List print of the filtered bookings with the "inst_booking" template. It follows
                // the same hidden-load pattern as PrintSheet, but adds one detail row per record
                // instead of record fields.
                frmRepo = new frmReportsEditor(mclsAppSettings, "inst_booking", "?");
                if (frmRepo.IsDisposed) {
                    return;
                }
                saveState = frmRepo.WindowState;
                frmRepo.Text = this.Text;
                frmRepo.WindowState = FormWindowState.Minimized;
                frmRepo.Show();
                frmRepo.Visible = false;
                frmRepo.TemplateLoad();
                Cursor.Current = Cursors.WaitCursor;
                TXTextControl.ServerTextControl txServerControl = frmRepo.SDTextControl.ServerControl;
                // Datum und Dateiname/Pfad in die Kopfzeile setzen
                TXTextControl.HeaderFooter txHeaderFooter = txServerControl.HeadersAndFooters.GetItem(HeaderFooterType.Header);
                DateTime parmDate;
                parmDate = System.DateTime.Now;

                // Same two-pass loop as in PrintSheet: header first, if present, then body. Here
                // it writes the date (100), the current WHERE text (101), the sort text (102) and
                // the template name (110).
                while (true) {
                    if ((txHeaderFooter != null)) {
                        if (!txHeaderFooter.Activate()) {
                            txHeaderFooter = null;
                        }
                    }
                    frmRepo.SDTextControl.FieldTextSetF(txServerControl, 100, parmDate);
                    frmRepo.SDTextControl.FieldTextSet(txServerControl, 101, this.SqlWhere);
                    frmRepo.SDTextControl.FieldTextSet(txServerControl, 102, SqlSort);
                    frmRepo.SDTextControl.FieldTextSet(txServerControl, 110, frmRepo.TemplateName);
                    if (txHeaderFooter != null) {
                        txHeaderFooter.Deactivate();
                        txHeaderFooter = null;
                    } else {
                        break;
                    }
                }

                // Params für Detailzeilen lesen
                IDbCommand mcmdPrint = mclsAppSettings.Connection.CreateCommand();
                // Runs the same query as the grid on the application connection. SqlWhere is
                // evaluated again here, so filter controls changed since the last grid refresh
                // affect the print.
                mcmdPrint.CommandText = SqlSelect + " " + this.SqlWhere + " " + "" + SqlSort;
                IDataReader drPrint = mcmdPrint.ExecuteReader();
                int RecordCount = 0;
                // Each reader row becomes one detail row at index RecordCount, in query order;
                // errors while inserting a row are handled silently by DetailRowInsert.
                while (drPrint.Read()) {
                    ZallaFen.ParamString parms = ZallaFen.ParamString.FromDataReader(drPrint);
                    frmRepo.SDTextControl.DetailRowInsert(txServerControl, RecordCount, AppRoutines.CParamString2TxParamString(parms), false, ZallaFen.Controls.IO.SDTextControl.enuExHandling.Silent);
                    RecordCount += 1;
                }
                drPrint.Close();
                // Field 201 receives the number of rows inserted, for example 12 after twelve
                // records.
                frmRepo.SDTextControl.FieldTextSetF(txServerControl, 201, RecordCount);

                // Formular drucken und Fenster schliessen
                frmRepo.SDTextControl.AcceptFromServerControl();
                frmRepo.IsModified = false;
                // As in PrintSheet: preview shows and restores the editor, printing prints and
                // disposes it.
                if (bPreview) {
                    frmRepo.SDTextControl.CursorHome();
                    frmRepo.Visible = true;
                    frmRepo.WindowState = saveState;
                } else {
                    frmRepo.DocumentPrint(false);
                    frmRepo.Dispose();
                }
            } catch (Exception exc) {
                mclsAppSettings.ExHandler.ShowException(exc);
                if (frmRepo != null) {
                    frmRepo.Dispose();
                }
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Erstellt die Grid Spalten
        /// </summary>
        private void SetupGrid() {
            // Builds the grid columns from scratch. Clearing the band and the view first keeps a
            // repeated call from adding duplicate columns.
            try {
                // Bands und Columns löschen
                gridBand1.Columns.Clear();
                this.GridView1.Columns.Clear();

                // IdAuto is the record id that SelectedId reads from the focused row.
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdAuto", "ID", "GridColumnID", false, 40, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("DateOfBookingStart", "Verleih Anfang", true, 70, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("DateOfBookingEnd", "Verleih Ende", true, 70, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdInOb", "Gerät / Objekt Nr.", true, 70, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine1", "Name 1", true, 70, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine2", "Name 2", true, 120, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 80, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 80, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("ReferToIdDocText", "Verweis", true, 50, true));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("ReferToIdDoc", "Beleg Nr", true, 50, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("StatusKind", "Verleihart", true, 70, true));
                // IsObject is added as a column because the row color condition below is bound to
                // it.
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("IsObject", "Ist Objekt", false, 50, false));

                BandedGridColumn column;
                RepositoryItemCheckEdit myCheckEdit;

                // Checkbox: IsCompletelyProcessed
                column = AppRoutines.GetDefaultColumn("IsCompletelyProcessed", "Erledigt", true, 20, false);
                // Each check column gets its own repository editor registered with the grid, named
                // after its field.
                myCheckEdit = grdRecords.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                myCheckEdit.Name = "rep_IsCompletelyProcessed";
                myCheckEdit.PictureChecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 40);
                myCheckEdit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 15);
                ExtendMySQlCheckEdit(myCheckEdit);
                myCheckEdit.CheckStyle = CheckStyles.UserDefined;
                column.ColumnEdit = myCheckEdit;
                // The column is as wide as one image plus 2 pixels: with a 16-pixel image list the
                // width is 18.
                column.Width = this.mclsAppSettings.ImageList16.ImageSize.Width + 2; // Für die Images 16x16
                gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);

                // Checkbox: AttachmentCount
                column = AppRoutines.GetDefaultColumn("AttachmentCount", "Anhänge", false, 20, false);
                // RowIndex 1 puts this column on the second row of the banded layout.
                column.RowIndex = 1;
                myCheckEdit = grdRecords.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                myCheckEdit.Name = "rep_AttachmentCount";
                // 0 and 1 match the values SqlSelect produces for AttachmentCount.
                myCheckEdit.ValueUnchecked = 0;
                myCheckEdit.ValueChecked = 1;
                myCheckEdit.PictureChecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 118);
                myCheckEdit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 93);
                // Grayed display is turned off because AttachmentCount only ever holds 0 or 1.
                myCheckEdit.AllowGrayed = false;
                myCheckEdit.CheckStyle = CheckStyles.UserDefined;
                column.ColumnEdit = myCheckEdit;
                column.Width = this.mclsAppSettings.ImageList16.ImageSize.Width + 2; // Für die Images 16x16
                gridBand1.Columns.Add(column);
                this.GridView1.Columns.Add(column);


                // Adds FreeTextField1 to FreeTextField5; the bound 6 is exclusive, giving five
                // columns.
                for (int i = 1; i < 6; i++)
                {
                    ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("FreeTextField" + i.ToString(), "freies Feld " + i.ToString(), false, 70, true));
                }

                // When the grid is grouped, each group shows the sum of DurationInHours under the
                // CompanyName1 column: bookings of 1.5 and 2 hours give "Stunden: 3.5".
                // CompanyName1 must already be in the column list at this point.
                DevExpress.XtraGrid.GridGroupSummaryItem mitem = new DevExpress.XtraGrid.GridGroupSummaryItem();
                mitem.FieldName = "DurationInHours";
                mitem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                mitem.DisplayFormat = "Stunden: {0}";
                mitem.ShowInGroupColumnFooter = this.GridView1.Columns["CompanyName1"];
                this.GridView1.GroupSummary.Add(mitem);

                //  Objekte sollen anders eingefärbt werden
                DevExpress.XtraGrid.StyleFormatCondition FormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
                FormatCondition1.Tag = "frmInstrumentsBooking_IsObject";
                FormatCondition1.Appearance.ForeColor = Color.FromArgb(mclsAppSettings.IniValues.ObjectsColorInInstrumentsBooking);
                FormatCondition1.Appearance.Options.UseForeColor = true;
                FormatCondition1.ApplyToRow = true;
                FormatCondition1.Column = this.GridView1.Columns["IsObject"];
                FormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.NotEqual;
                FormatCondition1.Value1 = 0;

                this.GridView1.FormatConditions.Add(FormatCondition1);

                // The band is added to the view only after all its columns are in place.
                this.GridView1.Bands.Add(gridBand1);
                // When enabled in the ini values, the user's saved grid layout is loaded over the
                // defaults built above.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically) {
                    AppRoutines.ReloadGridLayout(this.grdRecords, this.mclsAppSettings.UserId);
                }
            } catch (Exception exc) {
                this.mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Only MySQL gets ulong check values; MariaDB and the other databases keep the editor's
        /// default values.
        /// </summary>
        private void ExtendMySQlCheckEdit(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit) {
            if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL) {
                // bei der DB: wichtig, da sonst nur false (0) abgelegt wird
                edit.ValueChecked = ((ulong)1);
                edit.ValueUnchecked = ((ulong)0);
            }
        }

        /// <summary>
        /// Neuen Datensatz erfassen
        /// </summary>
        public void RecordAdd() {
            // Starts a new movement in the shared record object, defaults the booking start to
            // today's short date string and the company to the current one, then opens the edit
            // dialog.
            try {
                mclsMovements.Add();
                mclsMovements.DateOfBookingStart = System.DateTime.Now.ToShortDateString();
                mclsMovements.ReferToIdCompany = mclsAppSettings.IdCompany;
                RecordDisplay();
            } catch (Exception exc) {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }


        /// <summary>
        /// Anzeige Datensatz
        /// </summary>
        private void RecordDisplay() {
            try {
                // The dialog works directly on the shared mclsMovements, so whatever Add, Read or
                // Edit prepared is what it shows.
                frmInstrumentBookingDatas frmDatas = new frmInstrumentBookingDatas(mclsAppSettings, mclsMovements);
                frmDatas.ShowDialog();
                // The update flag is read before Dispose, which is why it is copied to a local
                // first.
                bool updated = frmDatas.mbRecordUpdated;
                frmDatas.Dispose();
                // The grid is reloaded only after a save, and the saved record's IdAuto is passed
                // so that row is selected again.
                if (updated) {
                    FillGridRecords(mclsMovements.IdAuto);
                }
            } catch (Exception exc) {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
        /// <summary>
        /// Bearbeiten eines Datensatzes
        /// </summary>
        /// <remarks></remarks>
        private void RecordEdit() {
            try {
                // Does nothing without a focused row. Otherwise it reads the record, switches it
                // to edit mode and opens the shared dialog.
                string StrSelId = SelectedId;
                if (!string.IsNullOrEmpty(StrSelId)) {
                    mclsMovements.Read(StrSelId, ZallaFen.ExHandler.enuExHandling.MessageBox);
                    mclsMovements.Edit();
                    RecordDisplay();
                }
            } catch (Exception exc) {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Löschen eines Datensatzes
        /// </summary>
        /// <remarks></remarks>
        private void RecordDelete() {
            try {
                string StrSelId = SelectedId;
                if (!string.IsNullOrEmpty(StrSelId)) {
                    // The record is read before Delete so the shared object points at the focused
                    // row. After that the grid is reloaded with no row to reselect.
                    mclsMovements.Read(StrSelId, ZallaFen.ExHandler.enuExHandling.MessageBox);
                    mclsMovements.Delete(true);
                    FillGridRecords(null);
                }
            } catch (Exception exc) {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Scheduler öffnen
        /// </summary>
        /// <param name="StartDate"></param>
        private void OpenScheduler(DateTime StartDate) {
            try {
                // The scheduler gets the current grid table and the same query text the grid uses,
                // so it starts from the same filtered set.
                frmRessourceScheduler frmScheduler = new frmRessourceScheduler(mclsAppSettings, "IdInstrument", "DescriptionLine1", mdtblRecords, AppRoutines.RessourceTemplateType.TypeInstruments);
                frmScheduler.msSQLString = SqlSelect + " " + SqlWhere + " " + SqlSort;
                frmScheduler.mdStartDateTime = StartDate;
                frmScheduler.ShowDialog();
                frmScheduler.Dispose();
                // The grid is reloaded after the scheduler closes, whether or not anything changed
                // there.
                FillGridRecords("");
            } catch (Exception exc) {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        #endregion



        #region "Ereignisroutinen"

        /// <summary>
        /// Creates and lays out the controls and wires their events. KeyPreview lets the form's
        /// KeyDown see keys before the focused control, and grdRecords' KeyDown is routed to the
        /// same handler. The date pickers do not allow null input, and both filter check boxes
        /// allow the grayed state used by SqlWhere.
        /// </summary>
        private void InitializeComponent() {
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
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnFilter = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtInstrumentfrom = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtInstrumentto = new ZallaFen.Controls.IO.SDTextBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.ptxtInstrumentfrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtInstrumentto.Properties)).BeginInit();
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
            this.grdRecords.Size = new System.Drawing.Size(681, 205);
            this.grdRecords.TabIndex = 22;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmInstrumentBooking_KeyDown);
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
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(GridView1_ShowGridMenu);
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
            this.btnNew.Location = new System.Drawing.Point(12, 301);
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
            this.btnEdit.Location = new System.Drawing.Point(58, 301);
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
            this.btnDelete.Location = new System.Drawing.Point(104, 301);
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
            this.btnFilter.Location = new System.Drawing.Point(357, 301);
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
            this.btnPreview.Location = new System.Drawing.Point(500, 301);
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
            this.btnPrint.Location = new System.Drawing.Point(550, 301);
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
            this.btnCancel.Location = new System.Drawing.Point(625, 301);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Abbrechen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnCancel.SuperTip = superToolTip7;
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ptxtInstrumentfrom
            // 
            this.ptxtInstrumentfrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.ptxtInstrumentfrom.DataField = "LedgerSheet";
            this.ptxtInstrumentfrom.Location = new System.Drawing.Point(314, 3);
            this.ptxtInstrumentfrom.MaxLength = 0;
            this.ptxtInstrumentfrom.Name = "ptxtInstrumentfrom";
            this.ptxtInstrumentfrom.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtInstrumentfrom.Size = new System.Drawing.Size(80, 20);
            this.ptxtInstrumentfrom.TabIndex = 30;
            this.ptxtInstrumentfrom.TypeCode = 0;
            this.ptxtInstrumentfrom.UseParentFont = true;
            // 
            // ptxtInstrumentto
            // 
            this.ptxtInstrumentto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.ptxtInstrumentto.DataField = "LedgerSheet";
            this.ptxtInstrumentto.Location = new System.Drawing.Point(314, 28);
            this.ptxtInstrumentto.MaxLength = 0;
            this.ptxtInstrumentto.Name = "ptxtInstrumentto";
            this.ptxtInstrumentto.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtInstrumentto.Size = new System.Drawing.Size(80, 20);
            this.ptxtInstrumentto.TabIndex = 31;
            this.ptxtInstrumentto.TypeCode = 0;
            this.ptxtInstrumentto.UseParentFont = true;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(199, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(90, 13);
            this.labelControl1.TabIndex = 32;
            this.labelControl1.Text = "Von Gerät / Objekt";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(199, 31);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(85, 13);
            this.labelControl2.TabIndex = 33;
            this.labelControl2.Text = "Bis Gerät / Objekt";
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(14, 7);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(55, 13);
            this.labelControl3.TabIndex = 36;
            this.labelControl3.Text = "Von Datum ";
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(14, 32);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(47, 13);
            this.labelControl4.TabIndex = 37;
            this.labelControl4.Text = "Bis Datum";
            // 
            // radioGroupSelection
            // 
            this.radioGroupSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.radioGroupSelection.EditValue = 0;
            this.radioGroupSelection.Location = new System.Drawing.Point(411, 2);
            this.radioGroupSelection.Name = "radioGroupSelection";
            // 
            // 
            // 
            this.radioGroupSelection.Properties.Appearance.Options.UseFont = true;
            this.radioGroupSelection.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Auftrag Nr."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Kundendienst Nr."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "  Adresse")});
            this.radioGroupSelection.Size = new System.Drawing.Size(154, 74);
            this.radioGroupSelection.TabIndex = 38;
            this.radioGroupSelection.SelectedIndexChanged += new System.EventHandler(this.radioGroupSelection_SelectedIndexChanged);
            // 
            // ptxtDocNr
            // 
            this.ptxtDocNr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.ptxtDocNr.DataField = "LedgerSheet";
            this.ptxtDocNr.Location = new System.Drawing.Point(571, 18);
            this.ptxtDocNr.MaxLength = 0;
            this.ptxtDocNr.Name = "ptxtDocNr";
            this.ptxtDocNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDocNr.Size = new System.Drawing.Size(80, 20);
            this.ptxtDocNr.TabIndex = 39;
            this.ptxtDocNr.TypeCode = 0;
            this.ptxtDocNr.UseParentFont = true;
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
            this.panelControl1.Controls.Add(this.ptxtInstrumentto);
            this.panelControl1.Controls.Add(this.ptxtInstrumentfrom);
            this.panelControl1.Location = new System.Drawing.Point(0, 211);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(681, 85);
            this.panelControl1.TabIndex = 40;
            // 
            // btnSearchAdress
            // 
            this.btnSearchAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
            this.btnSearchAdress.Location = new System.Drawing.Point(656, 52);
            this.btnSearchAdress.Name = "btnSearchAdress";
            this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem8.Text = "Adresse suchen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnSearchAdress.SuperTip = superToolTip8;
            this.btnSearchAdress.TabIndex = 107;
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
            this.labelControl5.Location = new System.Drawing.Point(14, 62);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(46, 13);
            this.labelControl5.TabIndex = 101;
            this.labelControl5.Text = "Verleihart";
            // 
            // pcmbStatusTypes
            // 
            this.pcmbStatusTypes.DataField = "";
            this.pcmbStatusTypes.DataSource = null;
            this.pcmbStatusTypes.DisplayMember = "";
            this.pcmbStatusTypes.EditValueAsSelected = false;
            this.pcmbStatusTypes.Location = new System.Drawing.Point(84, 58);
            this.pcmbStatusTypes.MaxLength = 0;
            this.pcmbStatusTypes.Name = "pcmbStatusTypes";
            this.pcmbStatusTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbStatusTypes.ReadOnly = false;
            this.pcmbStatusTypes.Size = new System.Drawing.Size(126, 20);
            this.pcmbStatusTypes.TabIndex = 100;
            this.pcmbStatusTypes.TypeCode = 0;
            this.pcmbStatusTypes.UseParentFont = true;
            this.pcmbStatusTypes.ValueMember = "";
            // 
            // datEndsDate
            // 
            this.datEndsDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.datEndsDate.DataField = "";
            this.datEndsDate.EditValue = null;
            this.datEndsDate.Location = new System.Drawing.Point(84, 29);
            this.datEndsDate.Modified = true;
            this.datEndsDate.Name = "datEndsDate";
            this.datEndsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.datEndsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datEndsDate.Properties.ShowToday = false;
            this.datEndsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.datEndsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datEndsDate.ReadOnly = false;
            this.datEndsDate.Size = new System.Drawing.Size(82, 20);
            this.datEndsDate.TabIndex = 76;
            this.datEndsDate.UseParentFont = true;
            // 
            // datBeginsDate
            // 
            this.datBeginsDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.datBeginsDate.DataField = "";
            this.datBeginsDate.EditValue = null;
            this.datBeginsDate.Location = new System.Drawing.Point(84, 4);
            this.datBeginsDate.Modified = true;
            this.datBeginsDate.Name = "datBeginsDate";
            this.datBeginsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.datBeginsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datBeginsDate.Properties.ShowToday = false;
            this.datBeginsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.datBeginsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.datBeginsDate.ReadOnly = false;
            this.datBeginsDate.Size = new System.Drawing.Size(82, 20);
            this.datBeginsDate.TabIndex = 75;
            this.datBeginsDate.UseParentFont = true;
            // 
            // btnScheduler
            // 
            this.btnScheduler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.btnScheduler.Location = new System.Drawing.Point(454, 301);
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
            this.btnPivotGrid.Location = new System.Drawing.Point(408, 301);
            this.btnPivotGrid.Name = "btnPivotGrid";
            this.btnPivotGrid.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "Analyse mit SDCube";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnPivotGrid.SuperTip = superToolTip10;
            this.btnPivotGrid.TabIndex = 44;
            this.btnPivotGrid.Click += new System.EventHandler(this.btnPivotGrid_Click);
            // 
            // frmInstrumentBooking
            // 
            this.ClientSize = new System.Drawing.Size(681, 347);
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
            this.Name = "frmInstrumentBooking";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Geräteverleih";
            this.Load += new System.EventHandler(this.frmInstrumentBooking_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmInstrumentBooking_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmInstrumentBooking_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtInstrumentfrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtInstrumentto.Properties)).EndInit();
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


        /// <summary>
        /// Event <see cref="System.Windows.Forms.Form.Load"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmInstrumentBooking_Load(object sender, EventArgs e) 
        {
            // Sets the filter defaults, prepares the grid and runs the first query. Any exception
            // is shown and the form stays open.
            try {
                if (this.mclsAppSettings.IsDemoversion) {
                    AppRoutines.AddDemo2FormText(this);
                }

                // The default range runs from the first of the current month to today.
                DateTime MyDate = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);
                this.datBeginsDate.EditValue = MyDate;
                this.datEndsDate.EditValue = DateTime.Today;
                // Default upper bound for the range, used only when the From box is filled.
                this.ptxtInstrumentto.Text = "ZZZZZZZZZZZZZZZZZZ";
                // The number box stays hidden until a radio item other than "Alle" is chosen.
                this.ptxtDocNr.Visible = false;
                // Fills the status combo with the instrument status constants; SqlWhere reads its
                // SelectedValue.
                this.mclsAppSettings.Constants.FillListControl(this.mclsAppSettings.Constants.TypeInstrumentStatus, this.pcmbStatusTypes, "");
                // The scheduler button is shown only when the user has the scheduler edit
                // permission for instruments.
                btnScheduler.Visible = this.mclsAppSettings.UserHasPermission("SCHEDULER", "Scheduler_AllowEdit_Instruments");
                // Columns and context menu are set up before the first fill. mdtblRecords is
                // created before FillGridRecords because that method clears it first.
                SetupGrid();
                this.ExtendContextMenue();
                ZallaFen.SDGridHelper.SetFont(this.grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);
                mdtblRecords = new DataTable(mclsMovements.Tablename);
                FillGridRecords(null);
                // Sets the library localizer that DevExpress editors use for their texts; this
                // setting applies globally, not only to this form.
                DevExpress.XtraEditors.Controls.Localizer.Active = new ZallaFen.SDLocalizer();
                mclsAppSettings.IndivAfterOpen(this, true);

            } catch (Exception exc) {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Event <see cref="System.Windows.Forms.Control.DoubleClick"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdRecords_DoubleClick(object sender, EventArgs e) 
        {
            this.RecordEdit();
        }

        /// <summary>
        /// Event <see cref="Form.HelpRequested"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void frmInstrumentBooking_HelpRequested(System.Object sender, System.Windows.Forms.HelpEventArgs hlpevent) 
        {
            AppRoutines.DisplayHelp(this, "Geraete_Objektverleih.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Event <see cref="Form.KeyDown"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmInstrumentBooking_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) 
        {
            try {
                // Escape empties the grid's table and closes the form, whatever control has focus.
                if (e.KeyCode == Keys.Escape) {
                    this.mdtblRecords.Rows.Clear();
                    this.Close();
                    return;
                }

                // Ctrl+F opens the grid filter search from anywhere on the form.
                if (e.Control && e.KeyCode == Keys.F) {
                    ZallaFen.SDGridHelper.FilterSearch(this.grdRecords);
                    e.Handled = true;
                }

                // The remaining shortcuts apply only while the grid itself has focus, so Enter and
                // Delete keep their normal meaning in the filter boxes.
                if (!this.grdRecords.Focused) {
                    return;
                }

                if (e.Control && e.KeyCode == Keys.N) {
                    this.RecordAdd();
                    e.Handled = true;
                }
                // Enter also opens the focused record for editing, like a double click.
                if ((e.Control && e.KeyCode == Keys.E) || e.KeyCode == Keys.Return) {
                    this.RecordEdit();
                    e.Handled = true;
                }
                // The Delete key deletes the focused record, like Ctrl+D.
                if ((e.Control && e.KeyCode == Keys.D) || e.KeyCode == Keys.Delete) {
                    this.RecordDelete();
                    e.Handled = true;
                }
            } catch {
            }
        }

        /// <summary>
        /// Event <see cref="DevExpress.XtraEditors.RadioGroup.SelectedIndexChanged"/>.
        /// </summary>
        /// <param name="sender">
        /// Der Auslöser für das Event.
        /// </param>
        /// <param name="e">
        /// Argumentdaten für das Event.
        /// </param>
        /// <remarks>
        /// Auswahl geändert, passend zur Auswahl das Eingabefeld für die Nummer einblenden.
        /// </remarks>
        private void radioGroupSelection_SelectedIndexChanged(System.Object sender, System.EventArgs e) 
        {
            // The address search button is hidden first and shown again only for the address
            // choice.
            this.btnSearchAdress.Visible = false;
            switch (this.radioGroupSelection.SelectedIndex) {
                case 0://Alle
                    this.ptxtDocNr.Visible = false;
                    break;

                case 1://Auftrag
                    // The number box is moved next to the chosen radio item by offsets of 16, 32
                    // and 50 pixels from the top of the group.
                    this.ptxtDocNr.Top = this.radioGroupSelection.Top + 16;
                    this.ptxtDocNr.Visible = true;
                    break;

                case 2://Kundendienst
                    this.ptxtDocNr.Top = this.radioGroupSelection.Top + 32;
                    this.ptxtDocNr.Visible = true;
                    break;
                case 3:
                    this.ptxtDocNr.Top = this.radioGroupSelection.Top + 50;
                    this.ptxtDocNr.Visible = true;
                    this.btnSearchAdress.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Event <see cref="System.Windows.Forms.Control.Click"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew_Click(object sender, EventArgs e) 
        {
            this.RecordAdd();
        }

        /// <summary>
        /// Event <see cref="System.Windows.Forms.Control.Click"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e) 
        {
            this.RecordEdit();
        }

        /// <summary>
        /// Event <see cref="System.Windows.Forms.Control.Click"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e) 
        {
            this.RecordDelete();
        }

        /// <summary>
        /// Event <see cref="System.Windows.Forms.Control.Click"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFilter_Click(object sender, EventArgs e) 
        {
            // Reloads the grid with the current filter; "" means no row is reselected.
            FillGridRecords("");
        }

        /// <summary>
        /// Event <see cref="System.Windows.Forms.Control.Click"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreview_Click(object sender, EventArgs e) 
        {
            Print(true);
        }

        /// <summary>
        /// Event <see cref="System.Windows.Forms.Control.Click"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e) 
        {
            Print(false);
        }

        /// <summary>
        /// Event <see cref="System.Windows.Forms.Control.Click"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e) 
        {
            this.Close();
        }

        /// <summary>
        /// Opens the address search as a modal dialog and, when an address is chosen, writes its id
        /// into ptxtDocNr for the address filter in SqlWhere. Cancelling leaves the box unchanged.
        /// </summary>
        private void btnSearchAdress_Click(object sender, EventArgs e) {
            //--- Adresse suchen
            try {
                string selectedId = "";
                frmAdressSearching frmSearch = new frmAdressSearching(mclsAppSettings, true);
                frmSearch.ShowDialog();
                selectedId = frmSearch.SelectedID;
                frmSearch.Dispose();
                if (!string.IsNullOrEmpty(selectedId)) {
                    ptxtDocNr.Text = selectedId;
                }
            } catch (Exception exc) {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Returns when the demo license check fails; otherwise opens the pivot analysis on the
        /// current grid table.
        /// </summary>
        private void btnPivotGrid_Click(object sender, EventArgs e) {
            if (!mclsAppSettings.DemoLicenceHandler("Datenanalyse")) { return; }
            ZenlaVik.frmPivotGrid frmPivot = new frmPivotGrid(mclsAppSettings, "IdInstrument", "DescriptionLine1", mdtblRecords, AppRoutines.RessourceTemplateType.TypeInstruments);
            frmPivot.ShowDialog();
            frmPivot.Dispose();
        }

        /// <summary>
        /// Replaces the group row text with "caption: value (Anzahl = n)", where n is the number of
        /// child rows in the group. Grouping four bookings by Verleihart gives "Verleihart:
        /// &lt;status&gt; (Anzahl = 4)". A column without a caption falls back to its ToString
        /// text.
        /// </summary>
        private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e) {
            // eigene Spalten für Group by
            DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            string ColumnCaption = info.Column.Caption;
            if (info.Column.Caption == string.Empty)
                ColumnCaption = info.Column.ToString();
            info.GroupText = ColumnCaption + ": " + ZallaFen.DataHandler.CString(info.EditValue) + " (Anzahl = " + View.GetChildRowCount(e.RowHandle) + ")";
        }

        void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e) {
            try {
                // Only row and user menus are replaced by the shared context menu; for other menu
                // types the grid's own menu is kept.
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User) {
                    // The menu source is set to this grid before the shared menu is shown at the
                    // click point.
                    this.mclsAppSettings.SetMenuSource(this.grdRecords);
                    coMenue.Show(this.grdRecords, e.HitInfo.HitPoint);
                    return;
                }
            } catch (Exception ex) {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Puts a "Verleihschein" submenu with preview and print entries at the top of the shared
        /// menu, followed by a separator. It runs once from Load; each call would insert the
        /// entries again. Exceptions are ignored.
        /// </summary>
        private void ExtendContextMenue() {
            try {
                ContextMenuStrip menu = coMenue;

                ToolStripMenuItem ItemPrintSheet = new ToolStripMenuItem();
                ItemPrintSheet.Name = "mnu_PrintSheet";
                ItemPrintSheet.Text = "Verleihschein";
                ItemPrintSheet.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 33);

                ToolStripMenuItem SubItem1 = new ToolStripMenuItem();
                SubItem1.Name = "mnu_PrintSheet_Preview";
                SubItem1.Text = "Vorschau";
                SubItem1.Font = menu.Font;
                SubItem1.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 76);
                SubItem1.Click += new EventHandler(subItem1_Click);
                ItemPrintSheet.DropDownItems.Add(SubItem1);

                ToolStripMenuItem SubItem2 = new ToolStripMenuItem();
                SubItem2.Name = "mnu_PrintSheet_Print";
                SubItem2.Text = "Druck";
                SubItem2.Font = menu.Font;
                SubItem2.Image = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 45);
                SubItem2.Click += new EventHandler(subItem2_Click);
                ItemPrintSheet.DropDownItems.Add(SubItem2);

                menu.Items.Insert(0, ItemPrintSheet);
                ToolStripSeparator separator = new ToolStripSeparator();
                separator.Name = "Seperator1";
                // Index 1 places the separator directly below the inserted submenu.
                menu.Items.Insert(1, separator);
            } catch (Exception) { }
        }


        private void subItem2_Click(object sender, EventArgs e) {
            // An empty id makes PrintSheet use the focused row; false sends the sheet straight to
            // the printer.
            PrintSheet("", false);
        }

        private void subItem1_Click(object sender, EventArgs e) {
            // Same as the print entry, but true opens the filled sheet as a preview.
            PrintSheet("", true);
        }

        private void btnScheduler_Click(object sender, EventArgs e) {
            try {
                // Returns when the demo license check fails; otherwise opens the scheduler at the
                // current time.
                if (!mclsAppSettings.DemoLicenceHandler("Scheduler")) { return; }
                OpenScheduler(System.DateTime.Now);
            } catch (Exception exc) {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
        #endregion





    }
}
