/*
 * Edits one appointment record, held in a Tables.Appointments object, together with an in-memory
 * list of participants. Each participant is a row of mdtblContacts that points at an address
 * contact, an address, an employee, or a free-typed name. Init builds the reminder choices and the
 * participant table, fills the list controls and leaves every control locked. RecordAdd or
 * RecordReadAndDisplay then fills the form through RecordDisplay, and RecordAdd or RecordEdit
 * unlocks it through SwitchEditMode. RecordUpdate merges each date picker with its time editor and
 * writes the appointment and all its participant rows in one transaction. Closing runs CancelEdit,
 * which can ask to save and can keep the form open.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using ZallaFen;
using System;
using System.Data;
using System.Windows.Forms;

namespace ZenlaVik
{
    public partial class frmAppointment : XtraForm
    {
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Current appointment record. RecordAdd may replace it with a record passed in by the
        /// caller. Its EditMode decides whether AcceptDateTime copies the dates, whether
        /// RecordDelete may run, and whether btnEdit is shown on load.
        /// </summary>
        private Tables.Appointments mclsAppointments;
        /// <summary>
        /// Participant rows shown in grdContacts. RecordDisplay reloads them from the database,
        /// AddContact and btnDelete_Click change them, and RecordUpdate writes them back row by
        /// row.
        /// </summary>
        private DataTable mdtblContacts;
        /// <summary>
        /// True while the number in ptxtIdAdress has not been looked up yet. AdressClear and
        /// RecordAdd set it, and only a successful AdressReadAndDisplay clears it.
        /// </summary>
        private bool mbReRead;
        /// <summary>
        /// Records participant-list changes that the screen handler's modified check cannot see,
        /// because the grid table is not a bound field; IsModified includes it.
        /// </summary>
        private bool mbEditFlag;
        /// <summary>
        /// Read from the settings in the Load handler; while it is false, cmbType_DrawItem leaves
        /// all item colours unchanged.
        /// </summary>
        private bool mbShowColorAppointmentType;
        /// <summary>
        /// Appointment type constants: Lettering is shown, Nr is the value, and Details is read by
        /// cmbType_DrawItem as an integer colour.
        /// </summary>
        private DataTable mdtAppointmentTypes;
        /// <summary>
        /// Set to true on the successful path of RecordUpdate, after the commit and the optional
        /// sync, so a caller can tell that a save took place.
        /// </summary>
        public bool mbRecordUpdated;
        /// <summary>
        /// When false, SwitchEditMode makes the clerk combo read-only in both modes; the caller
        /// sets it before the form is switched.
        /// </summary>
        public bool mbAllowChangeIdEmployee = true;
        /// <summary>
        /// Employee id that RecordAdd gives to appointments it creates itself; it is null when the
        /// one-argument constructor is used.
        /// </summary>
        private string msDefaultIdEmployee;
        /// <summary>
        /// Id of the appointment last saved by RecordUpdate, for the caller to read after the form
        /// has closed.
        /// </summary>
        public string msIdReturn;

        public frmAppointment(AppSettings clsAppSettings)
        {
            Init(clsAppSettings);
        }

        /// <summary>
        /// Same as the plain constructor, but appointments created later by RecordAdd without a
        /// passed record get idEmployee as their employee.
        /// </summary>
        public frmAppointment(AppSettings clsAppSettings, string idEmployee)
        {
            msDefaultIdEmployee = idEmployee;
            Init(clsAppSettings);
        }

        /// <summary>
        /// Shared setup for both constructors. It runs in this order: settings, designer controls,
        /// record object, reminder list, participant table, grid, then list controls. The form ends
        /// up locked.
        /// </summary>
        private void Init(AppSettings clsAppSettings)
        {
            mclsAppSettings = clsAppSettings;
            // SetFormValues is called before InitializeComponent creates the controls, and
            // SetupForm is called after it, when the controls exist.
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);

            mclsAppointments = new Tables.Appointments(clsAppSettings.Connection);

            // A failure while building or filling the lists is shown in a message box; the form is
            // still constructed, but the steps after the failing one are skipped.
            try
            {
                // Reminder choices. Minutes is the lead time before the start; for example 240 is
                // shown as "4 h", and RecordUpdate then sets Remind to Begins minus 240 minutes. A
                // value of 0 means no reminder.
                var dt = new DataTable();
                dt.Columns.Add("Minutes", Type.GetType("System.Int32"));
                dt.Columns.Add("DisplayText", Type.GetType("System.String"));
                DataRow dr;
                dr = dt.NewRow();
                dr["Minutes"] = 0;
                dr["DisplayText"] = "0 min.";
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr["Minutes"] = 5;
                dr["DisplayText"] = "5 min.";
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr["Minutes"] = 60;
                dr["DisplayText"] = "1 h";
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr["Minutes"] = 240;
                dr["DisplayText"] = "4 h";
                dt.Rows.Add(dr);
                dr = dt.NewRow();
                dr["Minutes"] = 24 * 60;
                dr["DisplayText"] = "1 Tag";
                dt.Rows.Add(dr);
                // Minutes is the value and DisplayText the shown text; RecordDisplay locates an
                // entry by the Minutes value as text, so a lead time not in this list matches no
                // entry.
                pcmdRemind.ValueMember = "Minutes";
                pcmdRemind.DisplayMember = "DisplayText";
                pcmdRemind.DataSource = dt;


                // The table takes the appointment table's name. IdAuto is filled only for rows
                // read in RecordDisplay; rows from AddContact leave it empty, and RecordUpdate
                // never writes it back.
                mdtblContacts = new DataTable(mclsAppointments.Tablename);

                var dc = new DataColumn();
                dc.DataType = Type.GetType("System.Int32");
                dc.ColumnName = "IdAuto";
                mdtblContacts.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "IdAppointment";
                mdtblContacts.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "IdAdress";
                mdtblContacts.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "IdContact";
                mdtblContacts.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "IdEmployee";
                mdtblContacts.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "Forename";
                mdtblContacts.Columns.Add(dc);

                dc = new DataColumn();
                dc.DataType = Type.GetType("System.String");
                dc.ColumnName = "Surname";
                mdtblContacts.Columns.Add(dc);

                // Grid columns are built before the table is bound. SwitchEditMode(false) then
                // locks the form until RecordAdd or RecordEdit unlocks it.
                SetupGrid();
                grdContacts.DataSource = mdtblContacts;
                mclsAppointments.SetupForm(this);
                SwitchEditMode(false);

                // The clerk combo is filled with an extra "ADMIN" argument that the participant
                // employee combo does not get; both show the Employee column and use ID as the
                // value.
                mclsAppSettings.Employees.FillListControl(pcmbClerkShortcuts, "Employee", "ADMIN");
                mclsAppSettings.Employees.FillListControl(pcmbEmployees, "Employee");
                mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeMeetingRooms, pcmbLocations, true);

                // The types table is kept in a field so that cmbType_DrawItem can look up each
                // item's Details when it is drawn.
                mdtAppointmentTypes = mclsAppSettings.Constants.GetDataTable(mclsAppSettings.Constants.TypeAppointmentClassification);
                ScreenHandler.ListControlFill(cmbType, mdtAppointmentTypes, "Lettering", "Nr");

                new Tables.DocsTypes(mclsAppSettings.Connection).FillListControl(pcmbReferToIdDocType);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.MsgBox);
            }
        }

        /// <summary>
        /// True if the screen handler reports edited controls or mbEditFlag is set. The setter
        /// writes mbEditFlag only, so setting it to false does not reset any control's modified
        /// state.
        /// </summary>
        private bool IsModified
        {
            get => ScreenHandler.IsModified(this) || mbEditFlag;

            set
            {
                mbEditFlag = value;
            }
        }

        /// <summary>
        /// Created on first use and passed to the appointment sync in RecordUpdate. CancelEdit
        /// disposes it only if it was created.
        /// </summary>
        public ZallaFen.RedemptionHelper RedHelper
        {
            get
            {
                if (m_helper == null)
                {
                    m_helper = new ZallaFen.RedemptionHelper();
                }

                return m_helper;
            }

            set
            {
                m_helper = value;
            }
        }

        /// <summary>
        /// Index of the first selected grid row, or -1 when the lookup throws, for example with
        /// nothing selected. btnDelete_Click treats -1 as nothing to delete.
        /// </summary>
        private int CurrentRowIndex
        {
            get
            {
                try
                {
                    return SDGridHelper.SelectedRowIndex(grdContacts)[0];
                }
                catch
                {
                    return -1;
                }
            }

            set
            {
                SDGridHelper.SetSelectedRowIndex(grdContacts, value);
            }
        }

        public Tables.Appointments Appointment
        {
            get
            {
                return mclsAppointments;
            }
        }

        /// <summary>
        /// Appends one participant row built from the checked option: a listed address contact, an
        /// employee, or a free name. Names from a combo are split at the first comma. For example,
        /// "Miller, Anna" gives surname "Miller" and forename " Anna" with its leading space kept,
        /// while "Miller" gives the surname alone. Errors are shown and no row is added.
        /// </summary>
        private void AddContact()
        {
            try
            {
                string sForename = "";
                string sSurname = "";
                DataRow dr = mdtblContacts.NewRow();
                // RecordUpdate does not read this column; it writes the appointment's own ID into
                // every saved contact.
                dr["IdAppointment"] = mclsAppointments.ID.ToString();
                dr["IdAdress"] = "";
                dr["IdEmployee"] = "";
                dr["IdContact"] = "";
                if (optKnownContact.Checked)
                {
                    // An address number that was typed but not yet looked up is read now, so
                    // pcmbContacts offers that address's contacts and not those of an earlier one.
                    if (mbReRead)
                    {
                        AdressReadAndDisplay(ExHandler.enuExHandling.Stop);
                    }

                    dr["IdAdress"] = ptxtIdAdress.Text;
                    // The contact id comes from the combo's selection, and the names come from its
                    // display text, not from the database.
                    dr["IdContact"] = ScreenHandler.AcceptFromComboBox(pcmbContacts);
                    if (pcmbContacts.Text != "")
                    {
                        int iPos = pcmbContacts.Text.IndexOf(",");
                        if (iPos == -1)
                        {
                            sSurname = pcmbContacts.Text;
                        }
                        else
                        {
                            sSurname = pcmbContacts.Text.Substring(0, iPos);
                            sForename = pcmbContacts.Text.Substring(iPos + 1);
                        }
                    }
                    else
                    {
                        // With no contact chosen, the address itself becomes the participant.
                        // CompanyName2 is used as surname and CompanyName1 as forename, each cut
                        // to the contact table's field length. If the read fails, the names stay
                        // empty but the row is still added.
                        var clsAdress = new Tables.Adress(mclsAppointments.Connection);
                        if (clsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Ignore))
                        {
                            sSurname = StringUtilities.Truncate(clsAdress.CompanyName2.ToString(), mclsAppointments.Contacts.FieldMaxLength("Surname"));
                            sForename = StringUtilities.Truncate(clsAdress.CompanyName1.ToString(), mclsAppointments.Contacts.FieldMaxLength("Forename"));
                        }
                    }

                    // Clearing the panel also sets mbReRead, so the next listed contact needs its
                    // address read again.
                    PanelContactClear();
                }
                else if (optEmployee.Checked)
                {
                    // Only IdEmployee is stored; the names are split from the employee combo text
                    // with the same first-comma rule as for contacts.
                    dr["IdEmployee"] = ScreenHandler.AcceptFromComboBox(pcmbEmployees);
                    if (pcmbEmployees.Text != "")
                    {
                        int iPos = pcmbEmployees.Text.IndexOf(",");
                        if (iPos == -1)
                        {
                            sSurname = pcmbEmployees.Text;
                        }
                        else
                        {
                            sSurname = pcmbEmployees.Text.Substring(0, iPos);
                            sForename = pcmbEmployees.Text.Substring(iPos + 1);
                        }
                    }
                }
                else
                {
                    // Free entry: both text boxes are taken as typed, even when empty, and all
                    // three ids stay empty strings.
                    sForename = ptxtForename.Text;
                    sSurname = ptxtSurname.Text;
                }

                dr["Forename"] = sForename;
                dr["Surname"] = sSurname;
                mdtblContacts.Rows.Add(dr);
                // Adding a row changes no bound control, so without this flag CancelEdit would not
                // ask to save the new participant.
                IsModified = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Blanks the name and zip/city labels and marks the address for a fresh lookup. It leaves
        /// ptxtIdAdress and pcmbContacts as they are.
        /// </summary>
        private void AdressClear()
        {
            lblCompanyName1.Text = "";
            lblZipCity.Text = "";
            mbReRead = true;
        }

        private void PanelContactClear()
        {
            AdressClear();
            ptxtForename.Text = "";
            ptxtSurname.Text = "";
        }

        /// <summary> Eine Adresse selektieren und anzeigen </summary>
        public bool AdressReadAndDisplay(ExHandler.enuExHandling iOnEx)
        {
            // Read is called with Stop, so any exception ends in the catch. On success the labels
            // show the company name and "zip city", for example "12345 Springfield"; the address's
            // contacts are loaded into pcmbContacts and mbReRead is cleared. On failure the labels
            // are blanked, mbReRead stays true, and iOnEx decides how the error is reported.
            try
            {
                var clsAdress = new Tables.Adress(mclsAppointments.Connection);
                clsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Stop);
                lblCompanyName1.Text = clsAdress.CompanyName1.ToString();
                lblZipCity.Text = clsAdress.Zip.ToString() + " " + clsAdress.City.ToString();
                clsAdress.Contacts.FillListControlForeAndSurename(clsAdress.ID.ToString(), pcmbContacts);
                mbReRead = false;
                return true;
            }
            catch (Exception ex)
            {
                AdressClear();
                mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        /// <summary> Die Benutzung des Formulares beenden </summary>
        public bool CancelEdit()
        {
            // Returns whether the form may close. Only an updateable record is checked. When it is
            // modified, Yes closes only if RecordUpdate succeeds, No discards the changes, and any
            // other answer keeps the form open. A record that is not updateable always returns
            // true.
            bool bReturn = true;
            try
            {
                if (mclsAppointments.IsUpdateable)
                {
                    if (IsModified)
                    {
                        DialogResult iRet = mclsAppSettings.ExHandler.DlgSaveChanges();
                        switch (iRet)
                        {
                            case DialogResult.Yes:
                                {
                                    bReturn = RecordUpdate();
                                    break;
                                }

                            case DialogResult.No:
                                {
                                    bReturn = true;
                                    break;
                                }

                            default:
                                {
                                    bReturn = false;
                                    break;
                                }
                        }
                    }

                    // When leaving, pending record edits are dropped, the controls are locked and
                    // the sync helper is released; this also runs after a save chosen with Yes.
                    if (bReturn)
                    {
                        mclsAppointments.CancelUpdate();
                        SwitchEditMode(false);
                        if (m_helper != null)
                        {
                            m_helper.Dispose();
                        }
                    }
                }

                return bReturn;
            }
            catch (Exception ex)
            {
                // An exception returns the value reached so far, so a failure before the save
                // prompt still lets the form close.
                mclsAppSettings.ExHandler.ShowException(ex);
                return bReturn;
            }
        }


        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Form settings are stored through SetIniFormValues before the designer components are
            // released.
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <inheritdoc />
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary> Das Formular löschen </summary>
        public void FormClear()
        {
            // Marks the record as empty, so RecordEdit and RecordDelete do nothing afterwards.
            // Clears all controls and removes every participant row.
            mclsAppointments.CancelUpdate();
            mclsAppointments.IsNothing = true;
            ScreenHandler.ControlClear(this);
            mdtblContacts.Clear();
        }

        /// <summary> Einen neuen Termin anlegen </summary>
        public bool RecordAdd()
        {
            return RecordAdd(null, "", "");
        }

        /// <summary> Einen neuen Termin anlegen </summary>
        public bool RecordAdd(string idAdress)
        {
            return RecordAdd(null, idAdress, "");
        }

        /// <summary> Einen neuen Termin anlegen </summary>
        public bool RecordAdd(Tables.Appointments clsAppointment, string idAdress, string idContact)
        {
            // Starts a new appointment. With no record passed, a fresh one gets the company from
            // the settings, the constructor's default employee and the auto-export flag. A passed
            // record replaces mclsAppointments as it is. With an idAdress, the listed-contact
            // option is checked, the address is read, an optional contact is located, and one
            // participant row is added at once. Returns false only if an exception escapes.
            bool bReturn = false;
            try
            {
                if (clsAppointment == null)
                {
                    mclsAppointments.Add();
                    mclsAppointments.ReferToIdCompany = mclsAppSettings.IdCompany;
                    mclsAppointments.IdEmployee = msDefaultIdEmployee;
                    mclsAppointments.Export = mclsAppSettings.IniValues.AppointmentAutoOutlookSync;
                    mclsAppointments.IdOutlook = "";
                }
                else
                {
                    mclsAppointments = clsAppointment;
                }

                RecordDisplay();
                Text = Text + " [Neu]";
                // mbReRead is set before the form is unlocked, so an address number typed later is
                // looked up before AddContact uses it.
                mbReRead = true;
                SwitchEditMode(true);
                if (idAdress != "")
                {
                    optKnownContact.Checked = true;
                    ptxtIdAdress.Text = idAdress;
                    // A failed read is shown in a message box. AddContact still runs and repeats
                    // the lookup, because the failure left mbReRead true.
                    AdressReadAndDisplay(ExHandler.enuExHandling.MsgBox);
                    if (idContact != "")
                    {
                        ScreenHandler.ComboLocate(pcmbContacts, idContact);
                    }

                    AddContact();
                }

                bReturn = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return bReturn;
        }

        public bool RecordDelete()
        {
            // Deletes the shown appointment and all its participant rows in one transaction. It
            // runs only when a record is loaded, that record is not being edited, and the user
            // confirms. On an exception the transaction is rolled back and false is returned. The
            // transaction is detached from the record on every path.
            IDbTransaction oTrans = null;
            bool bReturn = false;
            try
            {
                if (!mclsAppointments.IsNothing)
                {
                    if (mclsAppointments.EditMode == TableHandler.enuEditModes.none)
                    {
                        if (mclsAppSettings.ExHandler.DlgDeleteRecord(mclsAppointments.ID.ToString()) == DialogResult.Yes)
                        {
                            oTrans = mclsAppSettings.Connection.BeginTransaction();
                            mclsAppointments.Transaction = oTrans;
                            mclsAppointments.Contacts.DeleteAll(mclsAppointments.ID.ToString());
                            mclsAppointments.Delete(false);
                            oTrans.Commit();
                            FormClear();
                            bReturn = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (oTrans != null)
                {
                    oTrans.Rollback();
                }

                mclsAppSettings.ExHandler.ShowException(ex);
            }
            finally
            {
                mclsAppointments.Transaction = null;
            }

            return bReturn;
        }

        /// <summary> Den aktuellen Termin im Formular anzeigen </summary>
        private void RecordDisplay()
        {
            // Fills the form from mclsAppointments: bound fields through DisplayAtForm, each
            // timestamp into a date picker and a time editor, the reminder as a lead time, and the
            // participants reloaded from the database.
            IDataReader objReader = null;
            try
            {
                mclsAppointments.DisplayAtForm(this);
                // Setting the start fires dtBeginsDate_EditValueChanged, which moves the end to
                // start plus one hour; the next line then overwrites it with the stored end.
                dtBeginsDate.EditValue = mclsAppointments.Begins.CDate();
                dtEndsDate.EditValue = mclsAppointments.Ends.CDate();
                pteBeginningTime.Time = mclsAppointments.Begins.CDate();
                pteEndingTime.Time = mclsAppointments.Ends.CDate();

                // Erinnerung
                int iRemind = 0;
                if (mclsAppointments.Remind.IsDate())
                {
                    // The lead time is Begins minus Remind in minutes. For example, a start of
                    // 10:00 with a reminder at 06:00 gives 240, which selects "4 h". When Remind
                    // is not a date, 0 is located.
                    iRemind = Convert.ToInt32((Convert.ToDateTime(mclsAppointments.Begins) - Convert.ToDateTime(mclsAppointments.Remind)).TotalMinutes);
                }

                ScreenHandler.ComboLocate(pcmdRemind, iRemind.ToString());

                ptxtIdAdressHistory.Text = mclsAppointments.IdAdressHistory.ToString();

                // Adressen
                mdtblContacts.Clear();
                // Joins each participant row with its address contact, its employee and its
                // address, so the name choice below can use their names. The appointment id is
                // quoted, with any single quote doubled. Rows are ordered by IdAuto.
                string sSql = "SELECT T.*,C.Forename AS C_Forename ," +
                              "C.Surname AS C_Surname,E.Forename AS E_Forename, " +
                              "E.Surname AS E_Surname,A.CompanyName1 AS A_Surname, " +
                              "A.CompanyName2 AS A_Forename FROM ((" +
                              mclsAppointments.Contacts.Tablename + " " +
                              "T LEFT JOIN tblAdress_Contacts C ON T.IdContact=C.IdAuto) " +
                              "LEFT JOIN tblEmployees E ON T.IdEmployee=E.ID) " +
                              "LEFT JOIN tblAdress AS A ON T.IdAdress = A.ID WHERE " +
                              "(IdAppointment = '" + mclsAppointments.ID.ToString().Replace("'", "''") + "') ORDER BY T.IdAuto ASC";
                var objCommand = mclsAppSettings.Connection.CreateCommand();
                objCommand.CommandText = sSql;
                objReader = objCommand.ExecuteReader();


                while (objReader.Read())
                {
                    DataRow dr = mdtblContacts.NewRow();
                    dr["IdAuto"] = objReader["IdAuto"];
                    dr["IdAppointment"] = objReader["IdAppointment"];
                    dr["IdAdress"] = objReader["IdAdress"];
                    dr["IdContact"] = objReader["IdContact"];
                    dr["IdEmployee"] = objReader["IdEmployee"];
                    string sForename = "";
                    string sSurname = "";
                    // Name choice per row. An employee id takes the employee's names. Otherwise a
                    // contact id other than empty or "0" takes the contact's names. Otherwise an
                    // address id takes CompanyName2 as surname and CompanyName1 as forename, as
                    // AddContact does. Otherwise the row's own stored names are used.
                    if (objReader["IdEmployee"].CString() == "")
                    {
                        if (objReader["IdContact"].CString() == "" || objReader["IdContact"].CString() == "0")
                        {
                            if (objReader["IdAdress"].CString() != "")
                            {
                                sSurname = objReader["A_Forename"].CString();
                                sForename = objReader["A_Surname"].CString();
                            }
                            else
                            {
                                sForename = objReader["Forename"].CString();
                                sSurname = objReader["Surname"].CString();
                            }
                        }
                        else
                        {
                            sForename = objReader["C_Forename"].CString();
                            sSurname = objReader["C_Surname"].CString();
                        }
                    }
                    else
                    {
                        sForename = objReader["E_Forename"].CString();
                        sSurname = objReader["E_Surname"].CString();
                    }

                    dr["Forename"] = sForename;
                    dr["Surname"] = sSurname;
                    mdtblContacts.Rows.Add(dr);
                }

                return;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return;
            }
            finally
            {
                // The reader is closed on every path, including when copying a row throws.
                if (objReader != null)
                {
                    objReader.Close();
                }
            }
        }

        /// <summary> Den momentanen Termin zum Bearbeiten freigeben </summary>
        public bool RecordEdit()
        {
            // Unlocks the form for the loaded record; with no record loaded it returns false and
            // changes nothing.
            bool bReturn = false;
            try
            {
                if (!mclsAppointments.IsNothing)
                {
                    mclsAppointments.Edit();
                    SwitchEditMode(true);
                    bReturn = true;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }

            return bReturn;
        }

        /// <summary>
        /// Builds one band whose caption is hidden. Bands and columns are cleared first, so a
        /// repeated call does not duplicate them. The id columns are 50 wide and the two name
        /// columns 120; the name columns are captioned Name 1 and Name 2.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                SDGridBand gb = new SDGridBand();
                gb.Caption = "Personen";
                gb.Name = "gridBand1";
                gb.OptionsBand.ShowCaption = false;
                gb.Columns.Clear();
                GridView1.Bands.Clear();
                GridView1.Columns.Clear();
                SDGridHelper.AddGridColumn(GridView1, gb, AppRoutines.GetDefaultColumn("IdAuto", "IdAuto", false, 50, false));
                SDGridHelper.AddGridColumn(GridView1, gb, AppRoutines.GetDefaultColumn("IdAdress", "Adress Nr.", true, 50, false));
                SDGridHelper.AddGridColumn(GridView1, gb, AppRoutines.GetDefaultColumn("IdContact", "Ansprechpartner Nr.", true, 50, false));
                SDGridHelper.AddGridColumn(GridView1, gb, AppRoutines.GetDefaultColumn("IdEmployee", "Mitarbeiter Nr.", true, 50, false));
                SDGridHelper.AddGridColumn(GridView1, gb, AppRoutines.GetDefaultColumn("Forename", "Name 1", true, 120, false));
                SDGridHelper.AddGridColumn(GridView1, gb, AppRoutines.GetDefaultColumn("Surname", "Name 2", true, 120, false));
                GridView1.Bands.Add(gb);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary> Einen Record selektieren und anzeigen </summary>
        public bool RecordReadAndDisplay(string id, ExHandler.enuExHandling iOnEx)
        {
            try
            {
                // Read uses Stop, so a missing or unreadable id ends in the catch; there iOnEx
                // decides how the error is reported, and false is returned.
                mclsAppointments.Read(id, ExHandler.enuExHandling.Stop);
                RecordDisplay();
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Saves the appointment first and stops if the save fails. It then puts the record back
        /// into edit mode and opens the linked activity modeless in frmAdressHistory.
        /// </summary>
        private void ActivityEdit()
        {
            try
            {
                if (!RecordUpdate())
                {
                    return;
                }

                mclsAppointments.Edit();
                SwitchEditMode(true);

                string idAssignedEmployee;
                if (mclsAppSettings.IsEnterpriseVersion)
                {
                    idAssignedEmployee = mclsAppSettings.UserId.Zero2Space();
                }
                else
                {
                    idAssignedEmployee = "";
                }

                var clsActivity = new Tables.Adress_History(mclsAppSettings.Connection);
                // No readable activity under ptxtIdAdressHistory means a new one is prepared. The
                // employee comes from the user id on the enterprise edition and is empty
                // otherwise. The document reference is copied only when ReferToIdDoc is neither
                // empty nor "0".
                if (!clsActivity.Read(ptxtIdAdressHistory.Text, ExHandler.enuExHandling.Ignore))
                {
                    clsActivity.Add();
                    clsActivity.IdEmployee1 = idAssignedEmployee;
                    if (mclsAppointments.ReferToIdDoc.ToString() != "" && mclsAppointments.ReferToIdDoc.ToString() != "0")
                    {
                        clsActivity.ReferToIdCompany = mclsAppointments.ReferToIdCompany;
                        clsActivity.ReferToIdDoc = mclsAppointments.ReferToIdDoc;
                        clsActivity.ReferToIdDocType = mclsAppointments.ReferToIdDocType;
                    }

                    clsActivity.Subject = "";
                    var d = Convert.ToDateTime(mclsAppointments.Begins).AddDays(mclsAppSettings.IniValues.AppointmentDefaultDays.CDouble());
                    var t = Convert.ToDateTime("08:00");
                    // The report starts at 08:00 on the start day plus AppointmentDefaultDays. For
                    // example, a setting of 3 gives 08:00 three days after the start day and an
                    // end one minute later, at 08:01.
                    clsActivity.DateOfReport = Convert.ToDateTime(d.ToShortDateString() + " " + t.ToShortTimeString());
                    clsActivity.DateOfReportEnd = Convert.ToDateTime(clsActivity.DateOfReport).AddMinutes(1);
                }
                else
                {
                    clsActivity.Edit();
                }

                var frm = new frmAdressHistory(mclsAppSettings, clsActivity);
                frm.Show();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary> Das Update des aktuellen Termins durchführen </summary>
        public bool RecordUpdate()
        {
            // Saves the form in one transaction and returns whether it committed. Input is checked
            // before the transaction starts. The appointment header is updated before its
            // participants, because they are written with its ID. The external sync runs only
            // after the commit.
            IDbTransaction oTrans = null;
            // The previous edit mode is restored in the catch, so the user can correct the input
            // and save again.
            var iOldEditMode = mclsAppointments.EditMode;
            try
            {
                if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                {
                    AppRoutines.DoSpellChecking(ptxtRemark, mclsAppSettings.SDSpellChecker);
                }

                // CheckInput runs before the transaction starts; an exception from it reaches the
                // catch with oTrans still null, so there is nothing to roll back.
                ScreenHandler.CheckInput(this);

                oTrans = mclsAppSettings.Connection.BeginTransaction();
                mclsAppointments.Transaction = oTrans;
                mclsAppointments.AcceptFromForm(this);
                // The clerk id is taken from the combo's selected value, converted to text, and
                // overrides whatever AcceptFromForm stored.
                mclsAppointments.IdEmployee = pcmbClerkShortcuts.SelectedValue.CString();

                // AcceptDateTime copies the dates only while the record is in an edit mode; it
                // reports its own errors and does not stop the save.
                AcceptDateTime();

                mclsAppointments.AppointmentType = cmbType.SelectedValue.CInt();
                DataHandler.CheckValue(Convert.ToDateTime(mclsAppointments.Ends), DataTypes.enuSDTypeCodes.DateTime, Convert.ToDateTime(mclsAppointments.Begins), null, ExHandler.enuExHandling.Stop);
                // An end equal to the start passes. An end before the start rolls the transaction
                // back, shows a message and returns false.
                if (mclsAppointments.Ends.CDate().CompareTo(mclsAppointments.Begins.CDate()) < 0)
                {
                    oTrans.Rollback();
                    mclsAppSettings.DisplayMessage("Das Ende muss nach dem Anfang liegen!");
                    return false;
                }

                // Erinnerung
                int iMinutes = pcmdRemind.SelectedValue.CInt();
                // A lead of 0 clears the reminder. Any other lead sets Remind to Begins minus that
                // many minutes; for example, 60 with a start of 09:30 gives 08:30.
                if (iMinutes == 0)
                {
                    mclsAppointments.Remind = "";
                }
                else
                {
                    mclsAppointments.Remind = Convert.ToDateTime(mclsAppointments.Begins).AddMinutes(iMinutes * -1);
                }

                mclsAppointments.Update();

                // Kontakte
                mclsAppointments.Contacts.DeleteAll(mclsAppointments.ID.ToString());
                // All stored participant rows are deleted and every row of mdtblContacts is
                // written again, so the table replaces the stored list as a whole.
                foreach (DataRow dr in mdtblContacts.Rows)
                {
                    mclsAppointments.Contacts.Add();
                    mclsAppointments.Contacts.IdAppointment = mclsAppointments.ID;
                    mclsAppointments.Contacts.IdAdress = dr["IdAdress"];
                    mclsAppointments.Contacts.IdContact = dr["IdContact"];
                    mclsAppointments.Contacts.IdEmployee = dr["IdEmployee"];
                    mclsAppointments.Contacts.Forename = dr["Forename"];
                    mclsAppointments.Contacts.Surname = dr["Surname"];
                    mclsAppointments.Contacts.Update();
                }

                // The link to the activity in ptxtIdAdressHistory is stored inside the same
                // transaction.
                mclsAppointments.SetActivityEntry(ptxtIdAdressHistory.Text);

                oTrans.Commit();
                msIdReturn = mclsAppointments.ID.ToString();
                // The sync runs only for records flagged Export, after the commit, with the
                // dialog, account and folder options from the settings.
                if (mclsAppointments.Export.CBoolean())
                {
                    AppRoutines.SynchronizeAppointment(RedHelper, mclsAppointments, 
                        mclsAppSettings.IniValues.ApointmentShowOutlookDialog,
                        mclsAppSettings.IniValues.AppointmentDefaultOutlookSyncAccount, 
                        mclsAppSettings.IniValues.AppointmentDefaultOutlookSyncFolder);
                }

                SwitchEditMode(false);

                IsModified = false;
                mclsAppointments.CancelUpdate();
                mbRecordUpdated = true;
                return true;
            }
            catch (Exception ex)
            {
                if (oTrans != null)
                {
                    oTrans.Rollback();
                }

                mclsAppointments.EditMode = iOldEditMode;
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
            finally
            {
                mclsAppointments.Transaction = null;
            }
        }

        /// <summary>
        /// Builds each timestamp from the picker's short date, a space, the time editor's HH:mm
        /// text and ":00". For example, a date plus "14:30" gives 14:30:00 on that date. An end of
        /// exactly 00:00 becomes 23:59:00 on the end date. When the record is not in an edit mode,
        /// nothing is copied.
        /// </summary>
        private void AcceptDateTime()
        {
            try
            {
                if (mclsAppointments.EditMode != TableHandler.enuEditModes.none)
                {
                    var emptyTime = new TimeSpan(0, 0, 0);

                    var dBegins = (dtBeginsDate.DateTime.ToShortDateString() + " " + pteBeginningTime.Text + ":00").CDate();
                    var dEnds = (dtEndsDate.DateTime.ToShortDateString() + " " + pteEndingTime.Text + ":00").CDate();
                    if (dEnds.TimeOfDay == emptyTime)
                    {
                        dEnds = (dtEndsDate.DateTime.ToShortDateString() + " 23:59:00").CDate();
                    }

                    mclsAppointments.Begins = dBegins;
                    mclsAppointments.Ends = dEnds;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex);
            }
        }

        private string AcceptTimeFromCombo(ComboBoxEdit cmb)
        {
            string sReturn = cmb.SelectedItem.ToString();
            if (sReturn == "00:00")
            {
                sReturn = cmb.Text;
            }

            return sReturn + ":00";
        }


        /// <summary> Das Formular anzeigen, der Anzeige bei RecordInsert bzw. RecordEdit </summary>
        public void SwitchEditMode(bool bAllowEdit)
        {
            // Sets the edit state of the whole form first, then sets some controls one by one. The
            // activity id box stays read-only in both modes, and the clerk combo follows
            // mbAllowChangeIdEmployee rather than bAllowEdit.
            btnCheck.Enabled = bAllowEdit;
            ScreenHandler.SetEditMode(this, bAllowEdit);
            btnAddLineAppointment.Enabled = bAllowEdit;
            btnDeleteLine.Enabled = bAllowEdit;
            ScreenHandler.SetEditMode(ptxtIdAdressHistory, false);
            ScreenHandler.SetEditMode(dtBeginsDate, bAllowEdit);
            ScreenHandler.SetEditMode(dtEndsDate, bAllowEdit);
            ScreenHandler.SetEditMode(pteBeginningTime, bAllowEdit);
            ScreenHandler.SetEditMode(pteEndingTime, bAllowEdit);

            pcmbClerkShortcuts.ReadOnly = !mbAllowChangeIdEmployee;

            if (bAllowEdit)
            {
                // In edit mode, the contact inputs are re-enabled to match the checked option, and
                // focus moves to the subject.
                SetupContactControls();
                ptxtSubject.Focus();
            }
        }

        /// <summary>
        /// Create email text
        /// </summary>
        private string GetEmailText()
        {
            // Builds a plain-text body with one labelled line for each non-empty field, and the
            // remark last under "Text:". Any exception gives an empty body.
            try
            {
                string txt = "";
                if (ptxtSubject.Text != "")
                {
                    txt = $"Betreff: {ptxtSubject.Text}" + Environment.NewLine;
                }

                if (pcmbLocations.Text != "")
                {
                    txt += $"Ort: {pcmbLocations.Text}" + Environment.NewLine;
                }

                if (dtBeginsDate.EditValue != null)
                {
                    txt += $"Beginn: {dtBeginsDate.EditValue.ToString()}" + Environment.NewLine;
                }

                if (dtEndsDate.EditValue != null)
                {
                    txt += $"Ende: {dtEndsDate.EditValue.ToString()}" + Environment.NewLine;
                }

                // The grid's source is mdtblContacts. Participants go on one line as "Surname
                // Forename, ", for example "Miller Anna, Smith Bob, ". The label appears only when
                // there is a row, but the line break is always added.
                var dt = (DataTable)(object)grdContacts.DataSource;
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        txt += $"Teilnehmer: ";
                    }

                    for (int c = 0; c < dt.Rows.Count; c++)
                    {
                        txt += dt.Rows[c]["Surname"].CString() + " " + dt.Rows[c]["Forename"].CString() + ", ";
                    }

                    txt += Environment.NewLine;
                }

                if (ptxtRemark.Text != "")
                {
                    txt += $"Text: " + Environment.NewLine + ptxtRemark.Text + Environment.NewLine;
                }

                txt += Environment.NewLine;
                return txt;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Create email and send
        /// </summary>
        private void SendAsEmail()
        {
            // Sends at once only when one of the three mail routes is both enabled and set to send
            // directly; the first enabled route in the order below is then used. Otherwise the
            // mail form opens with the subject "Termin" and this text filled in.
            try
            {
                string eMailText = GetEmailText();
                if (mclsAppSettings.IniValues.Email_UseThunderbird && mclsAppSettings.IniValues.Email_ThunderbirdDirectSend ||
                    mclsAppSettings.IniValues.Email_UseSimpleMapi && mclsAppSettings.IniValues.Email_MapiDirectSend ||
                    mclsAppSettings.IniValues.Email_UseConsolidate && mclsAppSettings.IniValues.Email_ConsolidateDirectSend)
                {
                    if (mclsAppSettings.IniValues.Email_UseThunderbird)
                    {
                        ZallaFen.Thunderbird.SendMail("", "Termin", eMailText, true);
                    }
                    else if (mclsAppSettings.IniValues.Email_UseConsolidate)
                    {
                        ZallaFen.Consolidate.SendMail("", "Termin", eMailText);
                    }
                    else
                    {
                        AppRoutines.SendMailSimpleMapi("", "Termin", eMailText, true);
                    }
                }
                else
                {
                    // The mail form is shown and brought to the front before its new document is
                    // added and given the subject and text.
                    var frm = new frmEMails(mclsAppSettings, 95);
                    frm.Show();
                    ScreenHandler.BringOpenFormToFront(frm);
                    frm.Doc.Add();
                    frm.Doc.Subject = "Termin";
                    frm.msEmailText = eMailText;
                    frm.RecordAdd();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Opens details for the focused participant. An address row without a contact (empty or
        /// "0") opens frmAdress. An address row with a contact reads the address and opens
        /// frmAdressDetails. A row with no address but an employee opens frmEmployees. A row with
        /// neither opens nothing.
        /// </summary>
        private void DisplayContact()
        {
            try
            {
                string idAdress = "";
                if (GridView1.GetFocusedRow() != null)
                {
                    idAdress = ((object)GridView1.GetFocusedRowCellValue("IdAdress")).CString();
                    if (idAdress == "")
                    {
                        idAdress = ((object)GridView1.GetFocusedRowCellValue("IdEmployee")).CString();
                        if (idAdress != "")
                        {
                            var frm = new frmEmployees(mclsAppSettings);
                            frm.sEmployeeID = idAdress;
                            frm.Show();
                        }
                    }
                    else
                    {
                        string idContact = ((object)GridView1.GetFocusedRowCellValue("IdContact")).CString();
                        if (idContact == "" || idContact == "0")
                        {
                            var frm = new frmAdress(mclsAppSettings);
                            frm.mbDefaultIdAdress = idAdress;
                            frm.Show();
                        }
                        else
                        {
                            var clsAdress = new Tables.Adress(mclsAppSettings.Connection);
                            if (clsAdress.Read(idAdress, ExHandler.enuExHandling.Stop))
                            {
                                var frm = new frmAdressDetails(mclsAppSettings, clsAdress);
                                frm.SelectedComboValue = 0;
                                frm.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// When enabled, each type entry is coloured by the Details of the row whose Nr matches,
        /// read as an integer ARGB value; for example -65536 is opaque red. An empty Details or an
        /// unmatched Nr keeps the default colour, and a bad value is reported for each item drawn.
        /// </summary>
        private void cmbType_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            if (mbShowColorAppointmentType)
            {
                if (e.Item != null)
                {
                    ZallaFen.Controls.SDComboBoxItem item = (ZallaFen.Controls.SDComboBoxItem)e.Item;
                    var rows = mdtAppointmentTypes.Select("Nr=" + item.Value.CString(), "");
                    if (rows.Length != 0)
                    {
                        string sDetail = rows[0]["Details"].CString();
                        if (!string.IsNullOrEmpty(sDetail))
                        {
                            try
                            {
                                e.Appearance.ForeColor = System.Drawing.Color.FromArgb(sDetail.CInt());
                            }
                            catch (Exception ex)
                            {
                                mclsAppSettings.ExHandler.HandleException(ex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reacts only while one of the option buttons has focus, so changes made in code, such as
        /// RecordAdd checking optKnownContact, leave the inputs for SwitchEditMode to set.
        /// </summary>
        private void optContact_CheckedChanged(object sender, EventArgs e)
        {
            if (optKnownContact.Focused || optNewContact.Focused || optEmployee.Focused)
            {
                SetupContactControls();
            }
        }

        /// <summary>
        /// Each input group is editable only while its option is checked; for example, choosing the
        /// employee option locks the address and name fields and unlocks pcmbEmployees.
        /// </summary>
        private void SetupContactControls()
        {
            try
            {
                ScreenHandler.SetEditMode(ptxtIdAdress, optKnownContact.Checked);
                btnSearchAdress.Enabled = optKnownContact.Checked;
                pcmbContacts.Enabled = optKnownContact.Checked;
                ScreenHandler.SetEditMode(ptxtForename, optNewContact.Checked);
                ScreenHandler.SetEditMode(ptxtSurname, optNewContact.Checked);
                ScreenHandler.SetEditMode(pcmbEmployees, optEmployee.Checked);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex);
            }
        }

        private void btnSearchAdress_Click(object sender, EventArgs e)
        {
            // Opens the address search modally with the current text as the search value.
            // SelectedID is read before the search form is disposed. An empty result leaves the
            // field as it was, and any other result is shown and looked up at once.
            try
            {
                var frm = new frmAdressSearching(mclsAppSettings, true);
                frm.msSearchValue = ptxtIdAdress.Text;
                frm.ShowDialog();
                string s = frm.SelectedID;
                frm.Dispose();
                if (s != "")
                {
                    ptxtIdAdress.Text = s;
                    AdressReadAndDisplay(ExHandler.enuExHandling.Stop);
                }
            }
            catch (Exception sEx)
            {
                mclsAppSettings.ExHandler.ShowException(sEx);
            }
        }

        private void ptxtIdAdress_TextChanged(object sender, EventArgs e)
        {
            // Only typing, while the box has focus, invalidates the shown address; RecordAdd and
            // the search set the text and do their own lookup.
            if (ptxtIdAdress.Focused)
            {
                AdressClear();
                mbReRead = true;
            }
        }

        private void ptxtIdAdress_Leave(object sender, EventArgs e)
        {
            // Leaving the field looks the address up without reporting errors, so an unknown
            // number just leaves the labels blank.
            if (mbReRead)
            {
                AdressReadAndDisplay(ExHandler.enuExHandling.Ignore);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The row is only marked deleted in mdtblContacts; the stored participants change
                // when RecordUpdate rewrites the list.
                int idx = CurrentRowIndex;
                if (idx != -1)
                {
                    mdtblContacts.Rows[idx].Delete();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Clicking the text next to the export box toggles the box, in the way a caption would.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            if (pchkExport.Checked)
            {
                pchkExport.Checked = false;
            }
            else
            {
                pchkExport.Checked = true;
            }
        }

        private void pteBeginningTime_EditValueChanged(object sender, EventArgs e)
        {
            // While the user edits the start time, an end that would fall before the new start is
            // set to the start time. For example, a start of 15:00 with an end of 14:00 on the
            // same day makes the end 15:00. The dates are not changed.
            if (pteBeginningTime.EditorContainsFocus)
            {
                var dBegins = (dtBeginsDate.DateTime.ToShortDateString() + " " + pteBeginningTime.Text + ":00").CDate();
                var dEnds = (dtEndsDate.DateTime.ToShortDateString() + " " + pteEndingTime.Text + ":00").CDate();
                if (dEnds < dBegins)
                {
                    pteEndingTime.EditValue = pteBeginningTime.EditValue;
                }
            }
        }

        private void pteEndingTime_EditValueChanged(object sender, EventArgs e)
        {
            if (pteEndingTime.EditorContainsFocus)
            {
                var dBegins = (dtBeginsDate.DateTime.ToShortDateString() + " " + pteBeginningTime.Text + ":00").CDate();
                var dEnds = (dtEndsDate.DateTime.ToShortDateString() + " " + pteEndingTime.Text + ":00").CDate();
            }
        }

        private void frmAppointment_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // CancelEdit returns false when the user cancels the save prompt or the save fails,
            // and the form then stays open.
            e.Cancel = !CancelEdit();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddContact();
        }

        private void btnSearchDoc_Click(object sender, EventArgs e)
        {
            // A document type must be chosen first. The search is limited to that type and to the
            // company number typed beside it, and only a non-empty selection replaces
            // ptxtReferToIdDoc.
            try
            {
                if (pcmbReferToIdDocType.SelectedValue.CString() == "")
                {
                    return;
                }

                var frm = new frmDocsSearching(mclsAppSettings, false);
                frm.miParamDocType = pcmbReferToIdDocType.SelectedValue.CInt();
                frm.miParamIdCompany = ptxtReferToIdCompany.Text.CInt();
                frm.Text = pcmbReferToIdDocType.Text;
                ((Form)frm).ShowDialog();
                string s = frm.SelectedID;
                frm.Dispose();
                if (s != "")
                {
                    ptxtReferToIdDoc.Text = s;
                }
            }
            catch (Exception sEx)
            {
                mclsAppSettings.ExHandler.ShowException(sEx);
            }
        }

        private void frmAppointment_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // With KeyPreview on, Escape closes the form through CancelEdit. Ctrl+F, F2, or
                // Enter in the address box opens the address search; that branch is checked before
                // the save branch. Any other Enter outside the multi-line remark saves and then
                // closes. F10 goes to the window handler, and exceptions are swallowed.
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    Close();
                }
                else if (e.KeyCode == Keys.F && e.Control || e.KeyCode == Keys.F2 || e.KeyCode == Keys.Return && ptxtIdAdress.Focused)
                {
                    e.Handled = true;
                    btnSearchAdress.PerformClick();
                }
                else if (e.KeyCode == Keys.Return && !ptxtRemark.Focused)
                {
                    e.Handled = true;
                    if (RecordUpdate())
                    {
                        Close();
                    }
                }
                else if (e.KeyCode == Keys.F10 && !e.Handled)
                {
                    AppRoutines.WindowHandler(e, mclsAppSettings);
                }
            }
            catch
            {
            }
        }

        private void frmAppointment_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "termine.htm#TErfassung");
            hlpevent.Handled = true;
        }

        private void frmAppointment_Load(object sender, EventArgs e)
        {
            // Finishes the setup that depends on settings and permissions. The approval box is
            // shown only when approval is used, and enabled only for permitted users or admins.
            // All modified flags are cleared, so values filled in before Show do not count as
            // edits. btnEdit is visible only while the record is not being edited. Errors are
            // swallowed.
            try
            {
                toolTip1.SetToolTip(ptxtIdAdress, mclsAppSettings.ToolTipSearchWithStrgF);
                ptxtRemark.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);

                mclsAppSettings.TranslateSDCombiBoxColumns(this);

                pchkIsApproved.Visible = mclsAppSettings.IniValues.ApointmentUseApproval;
                if (mclsAppSettings.UserHasPermission("APPOINTMENTS", "Appointments_Can_Approve") || mclsAppSettings.UserIsAdmin)
                {
                    pchkIsApproved.Enabled = true;
                }
                else
                {
                    pchkIsApproved.Enabled = false;
                }

                mbShowColorAppointmentType = mclsAppSettings.IniValues.AppointmentShowTypeDropDownColor;
                ScreenHandler.ClearModifiedFlag(this);
                mbEditFlag = false;
                if (mclsAppointments.EditMode == TableHandler.enuEditModes.none)
                {
                    btnEdit.Visible = true;
                }
                else
                {
                    btnEdit.Visible = false;
                }

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch
            {
            }
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            // A successful save is followed by Close, which runs CancelEdit again through the
            // Closing handler.
            if (RecordUpdate())
            {
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnActivity_Click(object sender, EventArgs e)
        {
            ActivityEdit();
        }

        private void dtBeginsDate_EditValueChanged(object sender, EventArgs e)
        {
            // Every change of the start, including one made in code, sets the end to one hour
            // after the start; for example, a start of 09:15 gives 10:15.
            dtEndsDate.DateTime = dtBeginsDate.DateTime.AddMinutes(60);
        }

        private void btnSearchActivity_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as the address search; the chosen activity id is stored only by the
                // next RecordUpdate, through SetActivityEntry.
                var frm = new frmAdressHistorySearching(mclsAppSettings, true);
                frm.msSearchValue = ptxtIdAdressHistory.Text;
                frm.ShowDialog();
                string s = frm.SelectedID;
                frm.Dispose();
                if (s != "")
                {
                    ptxtIdAdressHistory.Text = s;
                }
            }
            catch (Exception sEx)
            {
                mclsAppSettings.ExHandler.ShowException(sEx);
            }
        }

        private void grdContacts_DoubleClick(object sender, EventArgs e)
        {
            DisplayContact();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            SendAsEmail();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            RecordEdit();
        }
    }
}
