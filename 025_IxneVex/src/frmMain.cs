/*
 * Books employees' working hours against an address and, optionally, a document, and shows the
 * times already booked on the chosen workday. All queries run over the one connection held by
 * mclsAppSettings, which the constructor opens and FormClosed closes. SQL text is built with P
 * placeholders, and Command binds the values in the same order. Address, document and team rows
 * are kept in fields so that the search dialogs and TeamMembers work on memory instead of querying
 * again. A save books either every member of the chosen team or the single chosen employee in one
 * transaction, and the grid is then refreshed.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZallaFen;
using ZallaFen.DBConnection;

namespace IxneVex
{
    /// <summary>
    /// Main window of the time capture: picks an employee or a team, a workday with its times,
    /// the address and document the work belongs to (through frmAdressSearchingTime and
    /// frmDocsSearchingTime) and books the time into tblEmployees_WorkingTimes. The teams are
    /// edited with frmTeam and kept in tblEmployees_Teams.
    /// </summary>
    public partial class frmMain : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds the open connection, company and user lookups, messages and the exception handler
        /// that every method here uses.
        /// </summary>
        AppSettings mclsAppSettings;
        /// <summary>
        /// Null until the first address search; ShowAdress treats null as no address and clears the
        /// label.
        /// </summary>
        DataTable mdtblAdress;
        /// <summary>
        /// Reloaded by btnDoc_Click only when the document type or the open-only flag differs from
        /// the values recorded in miDocType and mbOnlyOpenDocs.
        /// </summary>
        DataTable mdtblDocs;
        DataTable mdtblEmployees;
        DataTable mdtblDocTypes;
        /// <summary>
        /// Last team rows loaded or saved; TeamMembers and btnTeam_Click read this table, so
        /// FillTeams must have run first.
        /// </summary>
        DataTable mdtTeam;
        int miDocType = -1;
        bool mbOnlyOpenDocs;
        /// <summary>
        /// Set together with miIdDocType by SelectDoc; btnSave_Click sends both only when txtDoc
        /// holds a number above 0.
        /// </summary>
        string msIdDocCompany = "";
        int miIdDocType;

        public frmMain(string sAppPath)
        {
            InitializeComponent();

            mclsAppSettings = new AppSettings();
            mclsAppSettings.AppPath = sAppPath;
            mclsAppSettings.AppImages = imlSmall;
            mclsAppSettings.AppImagesBig = imlBig;
            mclsAppSettings.AppIcon = this.Icon;
            // The connection is opened here, before Load; frmMain_Load checks its state and loads
            // nothing if it is not open.
            mclsAppSettings.OpenConnection(sAppPath);
        }

        public AppSettings Settings => mclsAppSettings;

        #region data

        // Placeholder of the n-th parameter: named for MySQL and SQL Server, positional for OLE DB/ODBC.
        string P(int i)
        {
            // The connection type is read on each call, so P(3) gives "@p3" for MySQL or SQL
            // Server and "?" otherwise; with "?" only the order of the values passed to Command
            // ties them to the placeholders.
            SDDBConnection.DBConnectionType ct = SDDBConnection.GetConnectionType(mclsAppSettings.DatabaseConnection);
            return ct == SDDBConnection.DBConnectionType.ConnectionTypeMySQL || ct == SDDBConnection.DBConnectionType.ConnectionTypeSQLNative ? "@p" + i : "?";
        }

        IDbCommand Command(string sSql, IDbTransaction trans, params object[] values)
        {
            IDbCommand cmd = mclsAppSettings.DatabaseConnection.CreateCommand();
            cmd.CommandText = sSql;
            cmd.Transaction = trans;
            for (int i = 0; i < values.Length; i++)
            {
                // A null value is bound as DBNull, and its DbType then falls to String.
                object v = values[i] ?? DBNull.Value;
                // Every parameter is named "@p" plus its index, matching P's named form; types
                // other than DateTime, int and double are bound as String.
                SDDBConnection.AddParameter(cmd, "@p" + i, v is DateTime ? DbType.DateTime : v is int ? DbType.Int32 : v is double ? DbType.Double : DbType.String, v);
            }
            return cmd;
        }

        DataTable Fill(string sSql, params object[] values)
        {
            DataSet ds = new DataSet();
            // The command runs without a transaction, and the first table the adapter fills is
            // returned.
            SDDBConnection.GetAdapter(Command(sSql, null, values)).Fill(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// The addresses searched by frmAdressSearchingTime.
        /// </summary>
        public DataTable LoadAdresses()
        {
            mdtblAdress = Fill("SELECT ID, Matchcode, CompanyName1, CompanyName2, Street, Zip, City, Phone, Phone2, CellPhone, Email, FreeTextField1, FreeTextField2, FreeTextField3, FreeTextField4, FreeTextField5, IdAccounting, LastUpdated, IsClient, IsSupplier FROM tblAdress");
            return mdtblAdress;
        }

        /// <summary>
        /// The documents of the company searched by frmDocsSearchingTime: one row per recipient;
        /// iDocType 0 gives all types, bOnlyOpen leaves out the completely processed ones.
        /// </summary>
        public DataTable LoadDocs(int iDocType, bool bOnlyOpen)
        {
            string sSql = "SELECT D.IdCompany, D.IdDoc, D.IdDocType, D.SourceIdDoc, D.DocDate, D.Subject, D.Ordertext, D.PrintoutOk, D.CompletelyProcessed, D.DeliveryYear, D.DeliveryWeek, D.DeliveryDate, R.IdAdress, A.Matchcode, A.CompanyName1, A.CompanyName2, A.Street, A.ZIP, A.City, A.IdAccounting, A.FreeTextField1, A.FreeTextField2, A.FreeTextField3, A.FreeTextField4, A.FreeTextField5"
                + " FROM tblDocs D INNER JOIN (tblAdress A INNER JOIN tblDocs_Recipients R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)"
                + " WHERE D.IdCompany = " + P(0);
            if (iDocType > 0)
            {
                sSql += " AND D.IdDocType = " + P(1);
            }
            if (bOnlyOpen)
            {
                sSql += " AND D.CompletelyProcessed = 0";
            }
            // Both branches pass the company ID as the first value; the type is passed only when
            // P(1) was added to the text, so the value count matches the placeholders. With
            // iDocType 0 there is one value and no type filter.
            mdtblDocs = iDocType > 0 ? Fill(sSql, DataHandler.CInt(AppRoutines.GetIdCompany()), iDocType) : Fill(sSql, DataHandler.CInt(AppRoutines.GetIdCompany()));
            // Recording the filter lets btnDoc_Click detect when the cached table no longer fits
            // the screen.
            miDocType = iDocType;
            mbOnlyOpenDocs = bOnlyOpen;
            return mdtblDocs;
        }

        /// <summary>
        /// Employees with the column Employee ("Surname, Forename") that frmTeam shows.
        /// </summary>
        public DataTable LoadEmployees()
        {
            mdtblEmployees = Fill("SELECT ID, Surname, Forename FROM tblEmployees ORDER BY Surname, Forename");
            // The display column is added to the filled table, not selected from the database.
            mdtblEmployees.Columns.Add("Employee", typeof(string));
            foreach (DataRow dr in mdtblEmployees.Rows)
            {
                // Trimming removes the separator when a part is empty: surname "Brown" with an
                // empty forename gives "Brown, ", which becomes "Brown".
                dr["Employee"] = (DataHandler.CString(dr["Surname"]) + ", " + DataHandler.CString(dr["Forename"])).Trim(' ', ',');
            }
            return mdtblEmployees;
        }

        /// <summary>
        /// The team rows (TeamID, TeamName, IdEmployee), one per member.
        /// </summary>
        public DataTable LoadTeams()
        {
            mdtTeam = Fill("SELECT TeamID, TeamName, IdEmployee FROM tblEmployees_Teams ORDER BY TeamID");
            return mdtTeam;
        }

        /// <summary>
        /// Replaces all team rows by the rows of dtTeam.
        /// </summary>
        public void SaveTeams(DataTable dtTeam)
        {
            // Delete and inserts share one transaction, so a failure rolls back to the previous
            // teams.
            IDbTransaction trans = mclsAppSettings.DatabaseConnection.BeginTransaction();
            try
            {
                Command("DELETE FROM tblEmployees_Teams", trans).ExecuteNonQuery();
                foreach (DataRow dr in dtTeam.Rows)
                {
                    // Each member row repeats its team's ID and name; IdEmployee is bound as a
                    // string.
                    Command("INSERT INTO tblEmployees_Teams (TeamID, TeamName, IdEmployee) VALUES (" + P(0) + ", " + P(1) + ", " + P(2) + ")", trans,
                        DataHandler.CInt(dr["TeamID"]), DataHandler.CString(dr["TeamName"]), DataHandler.CString(dr["IdEmployee"])).ExecuteNonQuery();
                }
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            // The cached table is replaced only after the commit succeeded.
            mdtTeam = dtTeam;
        }

        /// <summary>
        /// IDs of the employees of a team.
        /// </summary>
        public string[] TeamMembers(int iTeamId)
        {
            System.Collections.Generic.List<string> lst = new System.Collections.Generic.List<string>();
            // Reads the cached rows, not the database; an unknown team ID gives an empty array,
            // which BookTime rejects.
            foreach (DataRow dr in mdtTeam.Rows)
            {
                if (DataHandler.CInt(dr["TeamID"]) == iTeamId)
                {
                    lst.Add(DataHandler.CString(dr["IdEmployee"]));
                }
            }
            return lst.ToArray();
        }

        /// <summary>
        /// Books the time from tFrom to tTo on dWorkday, less the pause, once for each employee;
        /// returns the number of rows written.
        /// </summary>
        public int BookTime(string[] asIdEmployees, DateTime dWorkday, TimeSpan tFrom, TimeSpan tTo, double dPauseHours, string sIdAdress, string sIdDocCompany, int iIdDocType, int iIdDoc, string sDescription)
        {
            // Both checks run before a transaction is opened, and btnSave_Click shows their
            // messages as plain text.
            if (asIdEmployees.Length == 0)
            {
                throw new ArgumentException("Kein Mitarbeiter gewählt!");
            }
            if (tTo <= tFrom)
            {
                throw new ArgumentException("Die Endzeit muss nach der Anfangszeit liegen!");
            }
            // Example: 08:00 to 16:00 with a 0.5 pause gives 8 - 0.5 = 7.5 hours, rounded to two
            // decimals.
            double dHours = Math.Round((tTo - tFrom).TotalHours - dPauseHours, 2);
            int iRows = 0;
            // One transaction for all employees: either every row is written or none is, and iRows
            // sums the rows each insert reports.
            IDbTransaction trans = mclsAppSettings.DatabaseConnection.BeginTransaction();
            try
            {
                foreach (string sId in asIdEmployees)
                {
                    // The values follow P(0) to P(13): Workday holds only the date, and the begin
                    // and end times are that date plus the time of day.
                    iRows += Command("INSERT INTO tblEmployees_WorkingTimes (IdEmployee, Workday, BeginningTime, EndingTime, DurationInHours, PausesInHours, IdCompany, IdAdress, ReferToIdCompany, ReferToIdDocType, ReferToIdDoc, WorkingDescription, LastUser, LastUpdated) VALUES ("
                        + P(0) + ", " + P(1) + ", " + P(2) + ", " + P(3) + ", " + P(4) + ", " + P(5) + ", " + P(6) + ", " + P(7) + ", " + P(8) + ", " + P(9) + ", " + P(10) + ", " + P(11) + ", " + P(12) + ", " + P(13) + ")", trans,
                        sId, dWorkday.Date, dWorkday.Date + tFrom, dWorkday.Date + tTo, dHours, dPauseHours, DataHandler.CInt(AppRoutines.GetIdCompany()), sIdAdress,
                        DataHandler.CInt(sIdDocCompany), iIdDocType, iIdDoc, sDescription, AppRoutines.GetLastUser(), DateTime.Now).ExecuteNonQuery();
                }
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            return iRows;
        }

        /// <summary>
        /// The times booked on a workday.
        /// </summary>
        public DataTable LoadTimes(DateTime dWorkday)
        {
            // Compares against the date part, the same value BookTime stores in Workday.
            return Fill("SELECT IdEmployee, Workday, BeginningTime, EndingTime, DurationInHours, PausesInHours, IdAdress, ReferToIdCompany, ReferToIdDocType, ReferToIdDoc, WorkingDescription FROM tblEmployees_WorkingTimes WHERE Workday = " + P(0) + " ORDER BY BeginningTime", dWorkday.Date);
        }

        #endregion

        #region screen

        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Defaults are set before the connection check, so the fields are filled even when
                // nothing can be loaded.
                dteWorkday.DateTime = DateTime.Today;
                tmeFrom.Time = DateTime.Today.AddHours(8);
                tmeTo.Time = DateTime.Today.AddHours(16);
                spnPause.EditValue = 0m;
                if (mclsAppSettings.DatabaseConnection == null || mclsAppSettings.DatabaseConnection.State != ConnectionState.Open)
                {
                    mclsAppSettings.DisplayMessage("Keine Verbindung zur Datenbank!");
                    return;
                }
                this.Text = "DB Time Capture - " + mclsAppSettings.DatabaseConnection.Database;

                LoadEmployees();
                lkpEmployee.Properties.DataSource = mdtblEmployees;
                lkpEmployee.Properties.DisplayMember = "Employee";
                lkpEmployee.Properties.ValueMember = "ID";

                // An "Alle" row with ID 0 is put first and selected; LoadDocs treats 0 as all
                // document types.
                mdtblDocTypes = Fill("SELECT ID, DocText FROM tblDocs_Types ORDER BY ID");
                DataRow drAll = mdtblDocTypes.NewRow();
                drAll["ID"] = 0;
                drAll["DocText"] = "Alle";
                mdtblDocTypes.Rows.InsertAt(drAll, 0);
                lkpDocType.Properties.DataSource = mdtblDocTypes;
                lkpDocType.Properties.DisplayMember = "DocText";
                lkpDocType.Properties.ValueMember = "ID";
                lkpDocType.EditValue = drAll["ID"];

                // Teams are loaded before the grid, which gives TeamMembers and btnTeam_Click
                // their table.
                FillTeams();
                ShowTimes();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }

        void FillTeams()
        {
            LoadTeams();
            DataTable dt;
            using (DataView dv = new DataView(mdtTeam))
            {
                // The distinct flag collapses the per-member rows to one row per team: a team with
                // two members yields one TeamID/TeamName row.
                dt = dv.ToTable(true, "TeamID", "TeamName");
            }
            lkpTeam.Properties.DataSource = dt;
            lkpTeam.Properties.DisplayMember = "TeamName";
            lkpTeam.Properties.ValueMember = "TeamID";
            // With no team selected, btnSave_Click books the single employee instead.
            lkpTeam.EditValue = null;
        }

        void ShowTimes()
        {
            grdTimes.DataSource = LoadTimes(dteWorkday.DateTime);
            // The date formats are applied again after each new data source, for the day and the
            // two clock times.
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gvTimes.Columns)
            {
                if (col.FieldName == "Workday" || col.FieldName == "BeginningTime" || col.FieldName == "EndingTime")
                {
                    col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    col.DisplayFormat.FormatString = col.FieldName == "Workday" ? "dd.MM.yyyy" : "HH:mm";
                }
            }
        }

        private void btnAdress_Click(object sender, EventArgs e)
        {
            try
            {
                // Addresses are loaded once per form; later searches reuse the cached table.
                if (mdtblAdress == null)
                {
                    LoadAdresses();
                }
                using (frmAdressSearchingTime frm = new frmAdressSearchingTime(mclsAppSettings, txtAdress.Text != ""))
                {
                    frm.mdtblRecords = mdtblAdress;
                    frm.msSearchValue = txtAdress.Text;
                    frm.ShowDialog(this);
                    // The ID is taken only after OK with a selection; ShowAdress runs either way,
                    // so a typed ID also updates the label.
                    if (frm.mbOkClicked && frm.SelectedID != "")
                    {
                        txtAdress.Text = frm.SelectedID;
                    }
                }
                ShowAdress();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }

        void ShowAdress()
        {
            // A negative row index, or no table yet, leaves the label empty.
            int i = mdtblAdress == null ? -1 : AppRoutines.DataTable_SearchRow(mdtblAdress, "ID", txtAdress.Text);
            lblAdressName.Text = i < 0 ? "" : DataHandler.CString(mdtblAdress.Rows[i]["CompanyName1"]) + " " + DataHandler.CString(mdtblAdress.Rows[i]["City"]);
        }

        private void btnDoc_Click(object sender, EventArgs e)
        {
            try
            {
                int iDocType = DataHandler.CInt(lkpDocType.EditValue);
                // The cached documents are reused while the type and the open-only box still match
                // the last load.
                if (mdtblDocs == null || iDocType != miDocType || chkOpenDocs.Checked != mbOnlyOpenDocs)
                {
                    LoadDocs(iDocType, chkOpenDocs.Checked);
                }
                using (frmDocsSearchingTime frm = new frmDocsSearchingTime(mclsAppSettings, txtDoc.Text != ""))
                {
                    frm.miParamDocType = iDocType;
                    frm.mbOnlyOpenDocs = chkOpenDocs.Checked;
                    frm.mdtblRecords = mdtblDocs;
                    frm.msDefaultValue = txtDoc.Text;
                    frm.ShowDialog(this);
                    // The selection is taken whenever the dialog returns a non-empty ID.
                    if (frm.SelectedID != "")
                    {
                        SelectDoc(frm.SelectedID, frm.SelectedIdCompany);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }

        // Takes the document's type and recipient from its row; the address follows the document.
        void SelectDoc(string sIdDoc, string sIdCompany)
        {
            // A document has one row per recipient, and the first row matching both ID and company
            // wins, its address included. With no match, nothing on screen changes.
            foreach (DataRow dr in mdtblDocs.Rows)
            {
                if (DataHandler.CString(dr["IdDoc"]) == sIdDoc && DataHandler.CString(dr["IdCompany"]) == sIdCompany)
                {
                    txtDoc.Text = sIdDoc;
                    msIdDocCompany = sIdCompany;
                    miIdDocType = DataHandler.CInt(dr["IdDocType"]);
                    txtAdress.Text = DataHandler.CString(dr["IdAdress"]);
                    lblDocName.Text = DataHandler.CString(dr["Subject"]) + " " + DataHandler.CString(dr["CompanyName1"]);
                    ShowAdress();
                    return;
                }
            }
        }

        private void btnTeam_Click(object sender, EventArgs e)
        {
            try
            {
                using (frmTeam frm = new frmTeam(mclsAppSettings, mdtblEmployees))
                {
                    // The dialog works on a copy, so a cancelled edit leaves the cached teams
                    // untouched.
                    frm.mdtTeam = mdtTeam.Copy();
                    frm.miTeamId = DataHandler.CInt(lkpTeam.EditValue);
                    frm.ShowDialog(this);
                    if (frm.mbOkClicked)
                    {
                        SaveTeams(frm.mdtTeam);
                        // FillTeams clears the team selection, so the edited team is selected
                        // again afterwards.
                        FillTeams();
                        lkpTeam.EditValue = frm.miTeamId;
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A selected team with ID above 0 takes priority over the employee field; with
                // neither selected, an empty array reaches BookTime and is rejected there.
                string[] asIds = lkpTeam.EditValue != null && DataHandler.CInt(lkpTeam.EditValue) > 0
                    ? TeamMembers(DataHandler.CInt(lkpTeam.EditValue))
                    : (lkpEmployee.EditValue == null ? new string[0] : new string[] { DataHandler.CString(lkpEmployee.EditValue) });
                // Without a document number above 0, company "0", type 0 and the number are sent,
                // so no earlier SelectDoc values are booked.
                int iDoc = DataHandler.CInt(txtDoc.Text);
                int iRows = BookTime(asIds, dteWorkday.DateTime, tmeFrom.Time.TimeOfDay, tmeTo.Time.TimeOfDay, DataHandler.CDouble(spnPause.EditValue), txtAdress.Text,
                    iDoc > 0 ? msIdDocCompany : "0", iDoc > 0 ? miIdDocType : 0, iDoc, memDescription.Text);
                lblStatus.Text = iRows.ToString() + " Buchung(en) gespeichert";
                // Only the description is cleared, which lets the next booking reuse the day,
                // times and references.
                memDescription.Text = "";
                ShowTimes();
            }
            catch (ArgumentException aex)
            {
                mclsAppSettings.DisplayMessage(aex.Message);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }

        private void dteWorkday_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // mclsAppSettings is assigned after InitializeComponent, so the checks keep the
                // grid from loading without settings or an open connection.
                if (mclsAppSettings != null && mclsAppSettings.DatabaseConnection != null && mclsAppSettings.DatabaseConnection.State == ConnectionState.Open)
                {
                    ShowTimes();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The connection opened in the constructor is closed here, whichever way the form was
            // closed.
            mclsAppSettings.CloseConnection();
        }

        #endregion
    }
}
