/*
 * Provides a dialog that searches appointments by one free-text term, optionally narrowed by
 * status, lists the hits in a banded grid and hands back the ID of the chosen row through
 * SelectedID. Load builds the grid columns, creates an empty result table, copies msSearchValue
 * into the search box, and then either searches at once or focuses the box, depending on the
 * constructor flag. SearchAppointment builds a SQL statement in the dialect of the configured
 * database type (Access, SQL Server, or MySQL syntax for every other type), fills a DataTable
 * through an adapter and binds it to the grid. Double-click, Enter in the grid or the check button
 * store the focused row's ID and close the form. The new button opens the appointment editor and
 * searches for the ID it returns. Closing saves the grid view type, and Dispose saves the form
 * dimensions, both through the shared AppSettings instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZallaFen;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using ZallaFen.DBConnection;

namespace ZenlaVik
{
    /// <summary>
    /// Selection of appointments
    /// </summary>
    public partial class frmAppointmentSearching : DevExpress.XtraEditors.XtraForm
    {
        //Variables
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Holds the current result table; Load creates it empty before any search, because
        /// SearchAppointment calls Clear on it first and then replaces it with the table returned
        /// by the query.
        /// </summary>
        private DataTable mdtblRecords;
        /// <summary>
        /// Set by the constructor; Load reads it to decide whether to search immediately or just
        /// focus the search box.
        /// </summary>
        private bool boStartSearch;
        //Strings
        private string msSelectedID = "";
        /// <summary>
        /// Copied into the search box during Load, so it has to be assigned after construction and
        /// before the form is shown.
        /// </summary>
        public string msSearchValue = "";
        /// <summary>
        /// Passed to the appointment editor when a new appointment is added from this dialog.
        /// </summary>
        private string msIdAdress = "";

        /// <summary>
        /// Used only as the custom display formatter of the IdEmployee column.
        /// </summary>
        private SDCustomFormatter SDFormatter;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Applies the settings layout before the controls are created and the settings setup after
        /// them. The StartSearch flag is only stored here; the search itself happens in Load.
        /// </summary>
        public frmAppointmentSearching(AppSettings clsX, bool StartSearch)
        {
            //App-Settings
            this.mclsAppSettings = clsX;

            //Layout setzen
            this.mclsAppSettings.SetFormValues(this);

            //init
            this.InitializeComponent();

            //setup
            this.mclsAppSettings.SetupForm(this);

            this.SDFormatter = new SDCustomFormatter();

            //Icon
            this.Icon = AlneZo.GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 51));

            this.boStartSearch = StartSearch;
        }

        #region Overrides
        /// <summary>
        /// Replaces the form's border painter with one that uses the global default WinForms font
        /// name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }
        #endregion

        #region Properties
        //Property-procedures
        public string SelectedID
        {
            // Read-only; it holds "" until a row has been taken over by RecordSelected.
            get { return this.msSelectedID; }
        }

        public string IdAdress
        {
            set { this.msIdAdress = value; }
            get { return this.msIdAdress; }
        }
        #endregion

        #region functions
        /// <summary>
        /// Insert columns
        /// </summary>
        private void SetupGrid()
        {
            // Clears the band, the view columns and the repository items first, so the grid
            // afterwards holds only the columns added below.
            try
            {
                //Format grid
                //Refresh ColumnContent
                this.gridBand1.Columns.Clear();
                this.GridView1.Columns.Clear();
                this.grdRecords.RepositoryItems.Clear();

                //Columns   
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn Col;
                // Each column binds by field name to the query result; AppointmentTypeText and
                // Employee are aliases of computed expressions in SearchAppointment's SELECT.
                Col = AppRoutines.GetDefaultColumn("ID", "ID", true, 60, false);
                Col.AppearanceCell.Options.UseTextOptions = true;
                Col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                SDGridHelper.AddGridColumn(this.GridView1, gridBand1, Col);

                // The employee ID is rendered through the SDCustomFormatter with format string
                // "ADMIN" as a custom format, not shown raw.
                Col = AppRoutines.GetDefaultColumn("IdEmployee", "wer", true, 60, false);
                Col.DisplayFormat.Format = this.SDFormatter;
                Col.DisplayFormat.FormatString = "ADMIN";
                Col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                SDGridHelper.AddGridColumn(this.GridView1, gridBand1, Col);
                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Employee", "Mitarbeiter", true, 80, false));

                SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("AppointmentTypeText", "Terminart", true, 80, false));

                // Begins is bound twice: once with the date-only format dd.MM.yyyy and once below
                // with HH:mm, so one DateTime value fills both a date column and a start-time
                // column.
                Col = AppRoutines.GetDefaultColumn("Begins", "Datum", true, 80, false);
                Col.DisplayFormat.FormatString = "dd.MM.yyyy";
                Col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                SDGridHelper.AddGridColumn(this.GridView1, gridBand1, Col);

                Col = AppRoutines.GetDefaultColumn("Begins", "Beginn", true, 60, false);
                Col.DisplayFormat.FormatString = "HH:mm";
                Col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                SDGridHelper.AddGridColumn(this.GridView1, gridBand1, Col);

                Col = AppRoutines.GetDefaultColumn("Ends", "Ende", true, 60, false);
                Col.DisplayFormat.FormatString = "HH:mm";
                Col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                SDGridHelper.AddGridColumn(this.GridView1, gridBand1, Col);

                SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 160, false));
                SDGridHelper.AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("Location", "Ort", true, 80, false));
                Col = AppRoutines.GetDefaultColumn("Remark", "Bemerkung", true, 200, false);
                SDGridHelper.AddGridColumn(this.GridView1, gridBand1, Col);

                // The layout file name is built from the grid name, the form name and the user ID;
                // for user 7 this gives AppPath\Layout\grdRecords_frmAppointmentSearching_7.xml.
                if (this.mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    string strLayoutPath = AppSettings.AppPath + "\\Layout\\" + this.grdRecords.Name + "_" + this.grdRecords.FindForm().Name + "_" + this.mclsAppSettings.UserId + ".xml";
                    AppRoutines.ReloadGridLayout(this.grdRecords, this.mclsAppSettings.UserId, strLayoutPath);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown and swallowed, so the grid may be left with only the
                // columns added before the failure.
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// search appointments
        /// </summary>
        private void SearchAppointment()
        {
            // Builds SELECT + WHERE + ORDER BY as one string, runs it through the connection's
            // adapter, binds the result and updates the title and focus.
            try
            {
                // Empties the old rows before the query; the field is then replaced by the freshly
                // filled table.
                mdtblRecords.Clear();

                /*************************************
                 * Bei Umstellung auf neue Datenbank schminken wegen unterschiedlicher Vorgehensweise bei Like
                 ***********************************/
                string strConCatOp = " + ";

                // The searchable fields are joined into one text expression; Access and SQL Server
                // join them with +, while the MySQL variants use commas because the list is
                // wrapped in CONCAT( ) further down.
                if (((this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MYSQL) || (this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MYSQLNATIVE)))
                {
                    strConCatOp = ", ";
                }

                string strTxtNr = "";
                string strTxtNr2 = "";


                ZallaFen.DataHandler.SupportedDatabases tempVar = this.mclsAppSettings.mDatabaseType;
                // The type text is looked up in tblConstants rows of group 'APPCLASS' by number,
                // with a null AppointmentType passed through IsNullCondition with 0. Each dialect
                // converts the number with its own function: CLng, CONVERT(int, …) or CAST(… as
                // unsigned).
                if (tempVar == DataHandler.SupportedDatabases.ACCSS)
                {
                    strTxtNr = " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='APPCLASS' AND tblConstants.Nr=CLng(" + DataHandler.IsNullCondition("AppointmentType", "0", this.mclsAppSettings.mDatabaseType) + ")) AS AppointmentTypeText ";

                    // The employee name is surname, a space and forename, joined with + here and
                    // with CONCAT in the last branch.
                    strTxtNr2 = "(E.Surname + ' ' + E.Forename) AS Employee";
                }
                else if ((tempVar == DataHandler.SupportedDatabases.MSQL) ||
                    (tempVar == DataHandler.SupportedDatabases.MSSQLSERVERNATIVE))
                {
                    strTxtNr = " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='APPCLASS' AND tblConstants.Nr=CONVERT(int, " + DataHandler.IsNullCondition("AppointmentType", "0", this.mclsAppSettings.mDatabaseType) + ")) AS AppointmentTypeText ";

                    strTxtNr2 = "(E.Surname + ' ' + E.Forename) AS Employee";
                }
                else
                {
                    // This branch covers every database type not matched above, including both
                    // MySQL variants.
                    strTxtNr = " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='APPCLASS' AND tblConstants.Nr=CAST(" + DataHandler.IsNullCondition("AppointmentType", "0", this.mclsAppSettings.mDatabaseType) + " as unsigned)) AS AppointmentTypeText ";

                    strTxtNr2 = "CONCAT(E.Surname,' ',E.Forename) AS Employee";
                }

                // DISTINCT matters because the contacts join yields one row per contact, and no
                // contact columns are selected, so those duplicate rows are identical and collapse
                // into one.
                string strSelect = "SELECT DISTINCT A.ID, A.IdEmployee, E.Forename, E.Surname, A.Subject, " + strTxtNr + "," + strTxtNr2 + ",";
                // Left joins keep appointments that have no employee or no contacts.
                strSelect += " A.Location, A.Begins, A.Ends, A.ReferToIdCompany, A.ReferToIdDocType, A.ReferToIdDoc, A.IdOutlook, A.IsApproved, A.IsProcessed, A.Remark FROM (tblAppointments AS A LEFT JOIN tblEmployees AS E ON A.IdEmployee = E.ID) LEFT JOIN tblAppointments_Contacts AS C ON A.ID = C.IdAppointment";

                string strWhere = " WHERE (";
                // The raw search text is escaped by TableHandler.EscapeLikeValue before it is
                // combined with the field expression.
                string strEscapedSearch = TableHandler.EscapeLikeValue(txtSuchfeld.Text);
                string strSearch = "";

                // Every searched field goes through SQLSearchHelper.ISNULLCondition before being
                // joined, including the contact's address ID and names from the joined table.
                strSearch = SQLSearchHelper.ISNULLCondition("A.ID", this.mclsAppSettings.mDatabaseType);
                strSearch += strConCatOp + SQLSearchHelper.ISNULLCondition("A.IdOutlook", this.mclsAppSettings.mDatabaseType);
                strSearch += strConCatOp + SQLSearchHelper.ISNULLCondition("A.Location", this.mclsAppSettings.mDatabaseType);

                if (this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.ACCSS)
                {
                    // The dates are converted to text so a typed date can match: CStr on Access,
                    // style 104 on SQL Server and DATE_FORMAT '%d.%m.%Y' on MySQL, which gives
                    // day.month.year.
                    strSearch += strConCatOp + SQLSearchHelper.ISNULLCondition("CStr(A.Begins)", this.mclsAppSettings.mDatabaseType);
                    strSearch += strConCatOp + SQLSearchHelper.ISNULLCondition("CStr(A.Ends)", this.mclsAppSettings.mDatabaseType);
                }
                else if ((this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MSQL) || (this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MSSQLSERVERNATIVE))
                {
                    strSearch += strConCatOp + SQLSearchHelper.ISNULLCondition("CONVERT(nvarchar, A.Begins, 104)", this.mclsAppSettings.mDatabaseType);
                    strSearch += strConCatOp + SQLSearchHelper.ISNULLCondition("CONVERT(nvarchar, A.Ends, 104)", this.mclsAppSettings.mDatabaseType);
                }
                else
                {
                    strSearch += strConCatOp + SQLSearchHelper.ISNULLCondition("CAST(DATE_FORMAT(A.Begins, '%d.%m.%Y') as char)", this.mclsAppSettings.mDatabaseType);
                    strSearch += strConCatOp + SQLSearchHelper.ISNULLCondition("CAST(DATE_FORMAT(A.Ends, '%d.%m.%Y') as char)", this.mclsAppSettings.mDatabaseType);
                }

                strSearch += strConCatOp + SQLSearchHelper.ISNULLCondition("A.Subject", this.mclsAppSettings.mDatabaseType);
                strSearch += strConCatOp + SQLSearchHelper.ISNULLCondition("C.IdAdress", this.mclsAppSettings.mDatabaseType);
                strSearch += strConCatOp + SQLSearchHelper.ISNULLCondition("C.Forename", this.mclsAppSettings.mDatabaseType);
                strSearch += strConCatOp + SQLSearchHelper.ISNULLCondition("C.Surname", this.mclsAppSettings.mDatabaseType);

                if (this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MYSQL ||
                    this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MYSQLNATIVE)
                {
                    // For MySQL the comma-separated list becomes one call, for example CONCAT(a,
                    // b, c).
                    strSearch = "CONCAT(" + strSearch + ")";
                }

                // ANDCondition joins the escaped term with the field expression; the surrounding
                // parentheses keep the status filters below ANDed to the whole search condition.
                strWhere += SQLSearchHelper.ANDCondition(strEscapedSearch, strSearch);

                strWhere += ")";

                // The indexes match the radio items 0–3. Index 0 adds no filter, 1 requires
                // IsProcessed true, 2 requires IsApproved true and 3 requires a non-empty
                // IdOutlook. CSqlBool renders true in the syntax of the current dialect.
                switch (radioGroupSearch.SelectedIndex)
                {
                    case 1:       // nur erledigte (IsProcessed)
                        strWhere += " AND (A.IsProcessed = " + DataHandler.CSqlBool(true, this.mclsAppSettings.mDatabaseType).ToString() + ")";
                        break;
                    case 2:       // nur freigegebene (IsApproved)
                        strWhere += " AND (A.IsApproved = " + DataHandler.CSqlBool(true, this.mclsAppSettings.mDatabaseType).ToString() + ")";
                        break;
                    case 3:       // nur Outlook
                        strWhere += " AND (A.IdOutlook <> '')";
                        break;
                }

                string strOrder = "";
                // Hits are always listed by ascending appointment ID.
                strOrder = " ORDER BY A.ID ASC";

                //Werte holen
                DataSet dts = new DataSet();
                IDataAdapter adp;

                // The adapter fills a new DataSet, and the first table becomes the result.
                adp = SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSelect + strWhere + strOrder);
                adp.Fill(dts);
                mdtblRecords = dts.Tables[0];

                // This check uses the connection type, not the database type used for the SQL
                // dialect above, and replaces the table with the transformed one.
                if (this.mclsAppSettings.ConnectionType == SDDBConnection.DBConnectionType.MYSQL)
                {
                    this.mdtblRecords = SDTableHelper.Transform_MySqlTable(this.mdtblRecords);
                }

                //Layout- Grid
                this.grdRecords.Visible = false;
                // The grid is hidden while the new data source is assigned and shown again
                // afterwards.
                this.grdRecords.DataSource = this.mdtblRecords;
                this.grdRecords.Visible = true;

                //Form-Titel
                this.Text = "Termine suchen - Anzahl Treffer: " + this.mdtblRecords.Rows.Count;

                //Items selektieren
                if (this.mdtblRecords.Rows.Count > 0)
                {
                    //erstes Element markieren
                    this.grdRecords.Focus();
                    // With hits, focus moves to the grid and the first row is selected; with none,
                    // focus returns to the search box.
                    GridView1.SelectRow(0);
                }
                else
                {
                    this.txtSuchfeld.Focus();
                }
            }
            catch (Exception ex)
            {
                // Any failure in building or running the query is shown through the exception
                // handler, and the previous binding stays in place.
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Add a new appointment
        /// </summary>
        private void AddAppointment()
        {
            try
            {
                //Variablen
                string strId;
                // In the enterprise version the new appointment is preset to the current user via
                // Zero2Space and the editor lets the employee be changed; otherwise the employee
                // is empty and cannot be changed.
                if (this.mclsAppSettings.IsEnterpriseVersion)
                {
                    strId = ZallaFen.DataHandler.Zero2Space(this.mclsAppSettings.UserId);
                }
                else
                {
                    strId = "";
                }

                //Add new record
                frmAppointment frmTmpl = new frmAppointment(this.mclsAppSettings, strId);
                frmTmpl.mbAllowChangeIdEmployee = this.mclsAppSettings.IsEnterpriseVersion;
                // Creates a new appointment record with defaults: it begins now, ends one hour
                // later and has Export set to false.
                Tables.Appointments empTmpl = new Tables.Appointments(this.mclsAppSettings.Connection);

                //Felder einlesen
                empTmpl.Add();
                empTmpl.IdEmployee = strId; //Mitarbeiter
                empTmpl.Begins = DateTime.Now; //Beginn
                empTmpl.Ends = DateTime.Now.AddHours(1.0); //Ende
                empTmpl.Export = false; //noch nicht ausgedruckt

                // "Add" with Adress Id
                frmTmpl.RecordAdd(empTmpl, IdAdress, "");

                //Formular anzeigen
                frmTmpl.ShowDialog();
                // The return ID is read before Dispose. A non-empty ID is put into the search box
                // and searched, so the saved appointment appears in the list.
                string strRV = frmTmpl.msIdReturn;
                frmTmpl.Dispose();

                if (strRV != "")
                {
                    txtSuchfeld.Text = strRV;
                    this.SearchAppointment();
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region record
        /// <summary>
        /// Take over the focused record and close the form
        /// </summary>
        private void RecordSelected()
        {
            try
            {
                // Before the first search the grid has no data source, so selecting does nothing
                // and the form stays open.
                if (this.grdRecords.DataSource != null)
                {
                    // Takes the ID column of the focused row as the dialog's result.
                    this.msSelectedID = SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "ID");
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region events

        /// <summary>
        /// Saves the form dimensions on every Dispose call, whether disposing is true or false, and
        /// only then releases the components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Speichert im Ini-File die Abmessungen des Formulars             
            this.mclsAppSettings.SetIniFormValues(this);

            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stores the grid's current view type for the application when the form closes.
        /// </summary>
        private void frmAppointmentSearching_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.mclsAppSettings.StoreGridViewTypeTblApplication(this.grdRecords);
        }

        /// <summary>
        /// The order matters: columns first, then the empty table, then the search text, so an
        /// immediate search finds both the table and the term in place.
        /// </summary>
        private void frmAppointmentSearching_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                ////Initialization

                // create the schema for a new DataTable named "tblAppointments"            
                this.SetupGrid();

                this.mdtblRecords = new DataTable("tblAppointments");

                //Search field
                this.txtSuchfeld.Text = this.msSearchValue;

                if (this.boStartSearch)
                {
                    this.SearchAppointment();
                }
                else
                {
                    this.txtSuchfeld.Focus();
                }
                
                // Reads a stored view caption keyed by grid and user. If one exists, the grid
                // switches to that view type with its layout file, and only then is the settings
                // MouseUp handler attached.
                string msViewCaption = this.mclsAppSettings.ReadTblApplication(SDGridHelper.GetDefaultRegistryValue(this.grdRecords, this.mclsAppSettings.UserId));
                if (!string.IsNullOrEmpty(msViewCaption))
                {
                    SDGridHelper.ChangeViewType(this.grdRecords, msViewCaption, SDGridHelper.GetDefaultGridLayoutPath(this.grdRecords, AppSettings.AppPath, this.mclsAppSettings.UserId, msViewCaption));
                    this.grdRecords.MouseUp +=
                        new System.Windows.Forms.MouseEventHandler(this.mclsAppSettings.grd_MouseUp);
                }

                //Individuelle Anpassungen
                this.mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnSearch_Click(System.Object sender, System.EventArgs e)
        {
            this.SearchAppointment();
        }

        /// <summary>
        /// Enter in the search box runs the search; marking the key handled stops the character
        /// from being processed further.
        /// </summary>
        private void txtSuchfeld_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.SearchAppointment();
                e.Handled = true;
            }
        }

        private void grdRecords_DoubleClick(System.Object sender, System.EventArgs e)
        {
            this.RecordSelected();
        }

        private void grdRecords_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter (key value 13) in the grid takes over the focused row, the same as a
            // double-click.
            if (e.KeyValue == 13)
            {
                RecordSelected();
                e.Handled = true;
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before its controls. Escape closes without a
        /// selection, and Ctrl+F opens the grid's filter search.
        /// </summary>
        private void frmAppointmentSearching_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue == 27) //Escape
            {
                this.Close();
                e.Handled = true;
            }
            if (e.Control && e.KeyCode == System.Windows.Forms.Keys.F)
            {
                SDGridHelper.FilterSearch(this.grdRecords);
                e.Handled = true;
            }
        }

        private void frmAppointmentSearching_HelpRequested(System.Object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Opens the help topic for the appointment search section and marks the request
            // handled.
            AppRoutines.DisplayHelp(this, "stamm_termine.htm#suchen");
            hlpevent.Handled = true;
        }

        private void btnCheck_Click(System.Object sender, System.EventArgs e)
        {
            this.RecordSelected();
        }

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnNew_Click(System.Object sender, System.EventArgs e)
        {
            this.AddAppointment();
        }

        /// <summary>
        /// Creates the controls and wires the events; the radio items carry values 0–3, which
        /// SearchAppointment reads as SelectedIndex.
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
            this.pnlSelection = new System.Windows.Forms.Panel();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblSuchfeld = new DevExpress.XtraEditors.LabelControl();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
            this.radioGroupSearch = new DevExpress.XtraEditors.RadioGroup();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.pnlSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSelection
            // 
            this.pnlSelection.Controls.Add(this.btnNew);
            this.pnlSelection.Controls.Add(this.btnCancel);
            this.pnlSelection.Controls.Add(this.lblSuchfeld);
            this.pnlSelection.Controls.Add(this.btnCheck);
            this.pnlSelection.Controls.Add(this.txtSuchfeld);
            this.pnlSelection.Controls.Add(this.radioGroupSearch);
            this.pnlSelection.Controls.Add(this.btnSearch);
            this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSelection.Location = new System.Drawing.Point(0, 294);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size(429, 76);
            this.pnlSelection.TabIndex = 0;
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew.Location = new System.Drawing.Point(125, 4);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(25, 25);
            toolTipTitleItem1.Text = "Neu";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnNew.SuperTip = superToolTip1;
            this.btnNew.TabIndex = 11;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(44, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(25, 25);
            toolTipTitleItem2.Text = "Abbrechen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCancel.SuperTip = superToolTip2;
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblSuchfeld
            // 
            this.lblSuchfeld.Appearance.Options.UseFont = true;
            this.lblSuchfeld.Location = new System.Drawing.Point(14, 33);
            this.lblSuchfeld.Name = "lblSuchfeld";
            this.lblSuchfeld.Size = new System.Drawing.Size(55, 13);
            this.lblSuchfeld.TabIndex = 9;
            this.lblSuchfeld.Text = "Suchbegriff";
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCheck.Location = new System.Drawing.Point(12, 4);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(25, 25);
            toolTipTitleItem3.Text = "Übernehmen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnCheck.SuperTip = superToolTip3;
            this.btnCheck.TabIndex = 9;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // txtSuchfeld
            // 
            this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point(12, 51);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(138, 20);
            this.txtSuchfeld.TabIndex = 1;
            this.txtSuchfeld.TypeCode = 0;
            this.txtSuchfeld.UseParentFont = true;
            this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // radioGroupSearch
            // 
            this.radioGroupSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupSearch.EditValue = 0;
            this.radioGroupSearch.Location = new System.Drawing.Point(174, 10);
            this.radioGroupSearch.Name = "radioGroupSearch";
            this.radioGroupSearch.Properties.Appearance.Options.UseFont = true;
            this.radioGroupSearch.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  erledigte"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  freigegebene"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "  Outlook")});
            this.radioGroupSearch.Size = new System.Drawing.Size(202, 62);
            this.radioGroupSearch.TabIndex = 6;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(379, 10);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(45, 61);
            toolTipTitleItem4.Text = "Suchen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnSearch.SuperTip = superToolTip4;
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(0, 0);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(429, 290);
            this.grdRecords.TabIndex = 8;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdRecords_KeyDown);
            // 
            // GridView1
            // 
            this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
            this.GridView1.ColumnFilterChanged += new System.EventHandler(this.GridView1_ColumnFilterChanged);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Adressen";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // frmAppointmentSearching
            // 
            this.ClientSize = new System.Drawing.Size(429, 370);
            this.Controls.Add(this.grdRecords);
            this.Controls.Add(this.pnlSelection);
            this.KeyPreview = true;
            this.Name = "frmAppointmentSearching";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Termin suchen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAppointmentSearching_FormClosing);
            this.Load += new System.EventHandler(this.frmAppointmentSearching_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAppointmentSearching_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAppointmentSearching_KeyDown);
            this.pnlSelection.ResumeLayout(false);
            this.pnlSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);

        }

        private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            try
            {
                // Only user and column menus are replaced by the standard grid context menu, shown
                // at the hit point; every other menu type keeps its default behaviour.
                if (e.MenuType == GridMenuType.User || e.MenuType == GridMenuType.Column)
                {
                    this.mclsAppSettings.SetMenuSource(this.grdRecords);
                    this.mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, true).Show(this.grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            //Anzahl der Datensätze in der Gruppe in den Header schreiben
            DevExpress.XtraGrid.Views.Grid.GridView viewSender = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;
            // Falls back to the column's ToString when the caption is empty. A group of three rows
            // in column Ort with value X is headed "Ort: X (Anzahl = 3)".
            string zusatztext = info.Column.Caption;
            if (info.Column.Caption == string.Empty) zusatztext = info.Column.ToString();
            info.GroupText = zusatztext + ": " + DataHandler.CString(info.EditValue) + " (Anzahl = " + viewSender.GetChildRowCount(e.RowHandle).ToString() + ")";
        }

        private void GridView1_ColumnFilterChanged(object sender, EventArgs e)
        {
            // After a filter change the title shows the view's visible row count, while
            // SearchAppointment shows the row count of the table.
            this.Text = "Termine suchen - Anzahl Treffer: " + this.GridView1.RowCount.ToString();
        }


        #endregion

        /// <summary>
        /// These controls are created and laid out in InitializeComponent.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private Panel pnlSelection;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1; 
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.RadioGroup radioGroupSearch;
        private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
        private DevExpress.XtraEditors.LabelControl lblSuchfeld;
        private DevExpress.XtraEditors.SimpleButton btnNew;
    }
}
