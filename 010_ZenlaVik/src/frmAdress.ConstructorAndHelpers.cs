/*
 * Holds the address form's shared state and helper actions. The constructor wires the settings,
 * the designer components and three table objects on one connection, and the helpers act on the
 * Adress row that is currently loaded. CancelEdit and ChangesUpdated guard every action that would
 * leave or replace the current record: they ask whether to save, save through RecordUpdate, or
 * restore the row by reading sAdressID again. The other helpers hand the current row to dialing,
 * the mail form, vCard and QR export, vCard import, reports and folder assignment. Their
 * exceptions are shown through the settings' handler instead of being thrown.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZallaFen;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    // The constructor, state and helpers of the address screen that its other parts call.
    public partial class frmAdress
    {
        private AppSettings mclsAppSettings;
        private Adress mclsAdress;
        private Relations mclsRelations;
        private Accounts mclsAccounts;
        /// <summary>
        /// Created on first use in FillComboCities on the zip database connection, not on the main
        /// one.
        /// </summary>
        private Cities mclsCities;
        /// <summary>
        /// Created on first access through RedHelper and disposed and cleared in DiposeResources.
        /// </summary>
        private RedemptionHelper m_helper;
        /// <summary>
        /// The id of the record on display. CancelEdit reads it again to restore the form, and when
        /// it is empty it clears the form instead.
        /// </summary>
        private string sAdressID = "";
        public string mbDefaultIdAdress = "";
        public bool boDefaultAddFromSearching;
        public string sSelectedIdAdress = "";

        public frmAdress(AppSettings clsAppSettings)
        {
            mclsAppSettings = clsAppSettings;
            // SetFormValues runs before InitializeComponent and SetupForm runs after it, once the
            // designer's controls exist.
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            // All three table objects share mclsAppSettings.Connection.
            mclsAdress = new Adress(mclsAppSettings.Connection);
            mclsRelations = new Relations(mclsAppSettings.Connection);
            mclsAccounts = new Accounts(mclsAppSettings.Connection);
        }

        public Adress Adress
        {
            get { return mclsAdress; }
        }

        public bool IsModified
        {
            get { return ScreenHandler.IsModified(this); }
            // Assigning true does nothing; only false clears the modified flag.
            set { if (!value) ScreenHandler.ClearModifiedFlag(this); }
        }

        private RedemptionHelper RedHelper
        {
            get { return m_helper ?? (m_helper = new RedemptionHelper()); }
            set { m_helper = value; }
        }

        private bool ReadAndDisplayRecord(string id)
        {
            // Uses DlgError, so a failed read is reported by a dialog.
            return ReadAndDisplayRecord(id, ExHandler.enuExHandling.DlgError);
        }

        // Asks to save pending changes; true when the edit may end (saved or discarded).
        private bool CancelEdit()
        {
            bool bReturn = true;
            try
            {
                // A record that is not being edited returns true straight away, with no question
                // asked.
                if (mclsAdress.IsUpdateable)
                {
                    if (IsModified)
                    {
                        // Yes returns whatever RecordUpdate returns, No discards the changes, and
                        // any other answer such as Cancel keeps the edit open and returns false.
                        switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case DialogResult.Yes: bReturn = RecordUpdate(); break;
                            case DialogResult.No: bReturn = true; break;
                            default: bReturn = false; break;
                        }
                    }
                    // IsUpdateable is checked again because RecordUpdate runs in between and may
                    // already have ended the update.
                    if (bReturn && mclsAdress.IsUpdateable)
                    {
                        mclsAdress.CancelUpdate();
                        SwitchEditMode(false);
                        // The record is read again with EatException so that the form shows its
                        // stored values and not the discarded ones.
                        if (!string.IsNullOrEmpty(sAdressID)) ReadAndDisplayRecord(sAdressID, ExHandler.enuExHandling.EatException);
                        else FormClear();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            // After an exception the result keeps the value it had when the exception was thrown,
            // so a failure after Yes or No still returns true.
            return bReturn;
        }

        // Saves pending changes before another action; false when the user cancels or saving fails.
        private bool ChangesUpdated()
        {
            // When nothing is loaded or nothing is being edited, the caller may go ahead at once.
            if (mclsAdress.IsNothing || !mclsAdress.IsUpdateable) return true;
            return CancelEdit();
        }

        private void DiposeResources()
        {
            if (m_helper != null)
            {
                m_helper.Dispose();
                m_helper = null;
            }
        }

        private void SplitterEvent()
        {
            try
            {
                // The splitter position is stored as a string under the application's registry
                // path. Failures are ignored so that resizing never shows an error.
                ZallaFen.RoutinesWin32.Registry.StoreValueInRegistry(AppSettings.RegistryPath, "AdressLangtext_Splitter", splitContainerControl2.SplitterPosition.ToString());
            }
            catch { }
        }

        private void FillComboCities()
        {
            // Without the zip database (its message is shown) there is no list to fill.
            if (mclsCities == null && mclsAppSettings.ConnectionSDWINdb == null) return;
            if (mclsCities == null) mclsCities = new Cities(mclsAppSettings.ConnectionSDWINdb);
            // The country is read again only when none is loaded or its number differs from the
            // combo's text, compared with CInt, so a loaded 40 against a text of 43 triggers a
            // read.
            if (mclsAdress.Countries.IsNothing || DataHandler.CInt(mclsAdress.Countries.Nr) != DataHandler.CInt(pcbiIdCountry.Text))
                mclsAdress.Countries.Read(DataHandler.CString(pcbiIdCountry.Text));
            // An unknown country leaves an empty shortcut, so the list below finds only cities
            // stored with an empty shortcut.
            string sCountry = mclsAdress.Countries.IsNothing ? "" : DataHandler.CString(mclsAdress.Countries.Shortcut);
            string sCity = pcmbCity.Text;
            // The zip is used as a prefix, so "10" matches 1010 and 1020. An empty zip lists every
            // city of the country.
            DataTable dt = mclsCities.GetTable("SELECT Zip, City FROM tblCities WHERE Shortcut=@p0 AND Zip LIKE @p1 ORDER BY City", sCountry, ptxtZip.Text + "%");
            ScreenHandler.ListControlFill(pcmbCity, dt, "City", "Zip");
            // The typed city is put back because filling the list replaces the combo's items and
            // can change its text.
            pcmbCity.Text = sCity;
        }

        private void MakeCall(string sTelephoneNumber)
        {
            try
            {
                if (string.IsNullOrEmpty(sTelephoneNumber)) return;
                // The leading characters from the ini are put in front of the number before
                // CPhoneNumber, whichever dialer the ini flag selects.
                if (mclsAppSettings.IniValues.Email_UseConsolidate)
                    Consolidate.MakeCall(DataHandler.CPhoneNumber(mclsAppSettings.IniValues.TelephoneTAPILeadingChars + sTelephoneNumber));
                else
                    RoutinesWin32.TAPI.MakeCall(DataHandler.CPhoneNumber(mclsAppSettings.IniValues.TelephoneTAPILeadingChars + sTelephoneNumber));
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void SendEmail()
        {
            try
            {
                if (mclsAdress.IsNothing) return;
                frmEMails frmMail = new frmEMails(mclsAppSettings, 95);
                // The mail form is shown before its Doc is prepared, then given a new document
                // with the address id, salutation and e-mail, and RecordAdd runs last.
                frmMail.Show();
                ScreenHandler.BringOpenFormToFront(frmMail);
                frmMail.Doc.Add();
                frmMail.Doc.IdAdress = mclsAdress.ID;
                frmMail.Doc.Salutation = mclsAdress.Salutation;
                frmMail.Doc.Recipient.Email = DataHandler.CString(mclsAdress.Email);
                frmMail.RecordAdd();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        // "1010 Wien  Hauptstraße 1" becomes "1010+Wien+Hauptstraße+1" for the route URL.
        private string PrepareAdressForNavigation(string sAdress)
        {
            // Every run of whitespace, including tabs and line breaks, becomes a single +, and
            // trimming first keeps + off both ends.
            return Regex.Replace((sAdress ?? "").Trim(), @"\s+", "+");
        }

        private void PrintAdress()
        {
            try
            {
                // The "adress" key tells the report dialog which reports to offer, and the dialog
                // opens modeless with this form as its owner.
                frmReportsSelection frmDialog = new frmReportsSelection(mclsAppSettings, "adress");
                frmDialog.Owner = this;
                frmDialog.Text = "Adressen";
                frmDialog.Show();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void ExportAdress()
        {
            // Exports only when a record is loaded and pending changes were saved or discarded;
            // cancelling the save question stops the export.
            if (!mclsAdress.IsNothing && ChangesUpdated()) AppRoutines.Export2VCard(mclsAdress);
        }

        private void ExportAdressQRCode()
        {
            if (!mclsAdress.IsNothing && ChangesUpdated()) AppRoutines.Export2QRCode(mclsAdress);
        }

        // Reads a vCard into a new address and shows it for editing.
        private void ImportAdress()
        {
            try
            {
                if (!ChangesUpdated()) return;
                // RecordAdd comes first so that the vCard fills a new row. If the import returns
                // false, the blank new record stays open for editing.
                RecordAdd();
                if (AppRoutines.ImportFromVCard(mclsAdress)) mclsAdress.DisplayAtForm(this);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void InsertActivity()
        {
            AddHistory();
        }

        // Left click: opens the assigned folder, or asks for one when none is assigned.
        private void AssignDirectory()
        {
            try
            {
                if (mclsAdress.IsNothing) return;
                string sDir = DataHandler.CString(mclsAdress.AssignedDirectory);
                // An assigned folder that exists is opened through the shell. A folder that no
                // longer exists leads to the selection dialog again.
                if (!string.IsNullOrEmpty(sDir) && System.IO.Directory.Exists(sDir))
                {
                    System.Diagnostics.Process.Start(sDir);
                    return;
                }
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    dlg.Description = "Ordner auswählen";
                    dlg.ShowNewFolderButton = true;
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                    // When the record is already in edit mode, the path is only set and is saved
                    // with the user's other edits. Otherwise the code opens an edit, saves it, and
                    // sets the mode back to no edit.
                    bool bNoEditMode = mclsAdress.EditMode == TableHandler.enuEditModes.NoEditmode;
                    if (bNoEditMode) mclsAdress.Edit();
                    mclsAdress.AssignedDirectory = dlg.SelectedPath;
                    if (bNoEditMode)
                    {
                        mclsAdress.Update();
                        mclsAdress.EditMode = TableHandler.enuEditModes.NoEditmode;
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
    }
}
