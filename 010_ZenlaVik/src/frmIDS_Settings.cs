/*
 * Settings form for IDS shop records: a list on the left picks a record, and the panel on the
 * right shows it and lets the user edit it. The shop table object (mclsShops) holds the current
 * record and its edit state, and its Users child is shown in the user group box. Every add, edit
 * and delete path goes through SwitchEditMode, and every save goes through RecordUpdate, except
 * for SHK Connect import, which creates and saves a record itself. Address IDs are resolved to a
 * company name through the shared Adress table object.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using ZallaFen;

namespace ZenlaVik
{
    public partial class frmIDS_Settings : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared app context; it supplies the database connection, the exception handler and the
        /// form setup helpers used throughout.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Holds the currently read or edited shop record; its IsUpdateable flag is what the
        /// Escape, Return and Cancel handlers check to tell edit mode from browse mode.
        /// </summary>
        private Tables.IDS_Shops mclsShops;
        private Tables.Adress mclsAdress;

        /// <summary>
        /// Form values are applied before InitializeComponent and SetupForm runs after it, so setup
        /// sees the created controls; both table objects share the app's connection.
        /// </summary>
        public frmIDS_Settings(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            this.Icon = AlneZo.GraphicsHelper.GetIconFromImage(
                SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, "0127", true));
            mclsShops = new Tables.IDS_Shops(mclsAppSettings.Connection);
            mclsAdress = new Tables.Adress(mclsAppSettings.Connection);
        }

        private bool IsModified
        {
            get
            {
                return ScreenHandler.IsModified(this);
            }
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// If not in edit mode, this returns true without asking. Yes returns the result of
        /// RecordUpdate, so a failed save keeps the form in edit mode; No discards; any other
        /// dialog result returns false. Only on true is the pending update dropped and edit mode
        /// left. If an exception is thrown, the value of bRet at that point is returned.
        /// </summary>
        private bool CancelEdit()
        {
            // wenn veraendert, dann fragen ob speichern; return=true, wenn gespeichert oder verworfen
            bool bRet = true;
            try
            {
                if (mclsShops.IsUpdateable)
                {
                    if (IsModified)
                    {
                        switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case DialogResult.Yes:
                                //speichern
                                bRet = RecordUpdate();
                                break;
                            case DialogResult.No:
                                //nicht speichern
                                bRet = true;
                                break;
                            default:
                                //Cancel
                                bRet = false;
                                break;
                        }
                    }
                    if (bRet)
                    {
                        //aus Änderung raus
                        mclsShops.CancelUpdate();
                        SwitchEditMode(false);
                    }
                }
                return bRet;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return bRet;
            }
        }
        /// <summary>
        /// Form values are written back on each Dispose call, before the designer components are
        /// released.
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

        private void FillListItems()
        {
            try
            {
                mclsShops.FillListControl(lstItems);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Add prepares a new record, RecordDisplay puts its values into the panel, and then the
        /// editors are unlocked.
        /// </summary>
        private void RecordAdd()
        {
            try
            {
                mclsShops.Add();
                RecordDisplay();
                SwitchEditMode(true);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Runs only with a list selection. After the delete, the panel is cleared and the list
        /// refilled; the follow-up read ignores errors, because the list may now be empty and have
        /// nothing selected.
        /// </summary>
        private void RecordDelete()
        {
            try
            {
                if (lstItems.SelectedValue != null)
                {
                    mclsShops.Delete(true);
                    ScreenHandler.ControlClear(pnlDatas);
                    FillListItems();
                    RecordReadAndDisplay(ExHandler.enuExHandling.Ignore);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// The shop fields go to pnlDatas and the user fields to groupUser; the address label is
        /// then refreshed from the address ID now in ptxtIdAdress.
        /// </summary>
        private void RecordDisplay()
        {
            try
            {
                mclsShops.DisplayAtControl(pnlDatas);
                mclsShops.Users.DisplayAtControl(groupUser);
                ReadAndDisplayAdress();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// The selected record is read again before Edit so that edits start from the stored
        /// values, not from whatever the panel shows.
        /// </summary>
        private void RecordEdit()
        {
            try
            {
                if (lstItems.SelectedValue != null)
                {
                    RecordReadAndDisplay(ExHandler.enuExHandling.StopAndIgnoreNextLines);
                    mclsShops.Edit();
                    SwitchEditMode(true);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// SelectedValue is read without a null check, so an empty list ends in the catch; iOnEx
        /// then decides whether the caller sees a message, and the method returns false. The Read
        /// call itself always uses StopAndIgnoreNextLines, whatever iOnEx is.
        /// </summary>
        private bool RecordReadAndDisplay(ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsShops.Read(lstItems.SelectedValue.ToString(), ExHandler.enuExHandling.StopAndIgnoreNextLines);
                RecordDisplay();
                return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.HandleException(exc, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// The shop is saved before the users, because the users row needs the shop's auto ID. If
        /// IdAuto converts to 0, MaxId is used instead: for example, with IdAuto 0 and MaxId 7, the
        /// users are linked to shop 7 and the refilled list selects 7. A failure returns false and
        /// leaves edit mode on.
        /// </summary>
        private bool RecordUpdate()
        {
            try
            {
                mclsShops.AcceptFromControl(pnlDatas);
                mclsShops.Update();
                mclsShops.Users.AcceptFromControl(groupUser);
                int iID = DataHandler.CInt(mclsShops.IdAuto);
                if (iID == 0)
                {
                    iID = mclsShops.MaxId;
                }
                mclsShops.Users.IdAutoShop = iID;
                mclsShops.Users.Update();

                FillListItems();
                // Setting SelectedValue here does not trigger a read, because the change handler
                // only reads while the list has focus.
                lstItems.SelectedValue = iID;

                SwitchEditMode(false);
                return true;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return false;
            }
        }

        /// <summary>
        /// Browse and edit are exclusive: in edit mode only the save and address-search buttons are
        /// active and the list is locked, so the selection cannot change under an open edit.
        /// </summary>
        private void SwitchEditMode(bool bAllowEdit)
        {
            btnNew.Enabled = !bAllowEdit;
            btnEdit.Enabled = !bAllowEdit;
            btnDelete.Enabled = !bAllowEdit;
            btnCheck.Enabled = bAllowEdit;
            btnSearchAdress.Enabled = bAllowEdit;

            btnSHKConnect.Enabled = !bAllowEdit;

            lstItems.Enabled = !bAllowEdit;
            ScreenHandler.SetEditMode(pnlDatas, bAllowEdit);
            if (bAllowEdit)
            {
                ptxtIDShop.Focus();
            }
            else
            {
                lstItems.Focus();
            }
        }

        /// <summary>
        /// Called once from Load; a second call would add the same entry again.
        /// </summary>
        private void FillComboVersion()
        {
            pcmbVersion.Properties.Items.Add(@"1.3");
        }

        /// <summary>
        /// A separate Adress instance is used for the existence check, so mclsAdress and the name
        /// label keep their state. The address form opens only when Read finds the ID.
        /// </summary>
        private void ShowAdress()
        {
            try
            {
                if (new Tables.Adress(mclsAppSettings.Connection).Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Ignore))
                {
                    var _Adress = new frmAdress(mclsAppSettings);
                    _Adress.mbDefaultIdAdress = ptxtIdAdress.Text;
                    _Adress.ShowInTaskbar = false;
                    _Adress.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Returns an empty string when the search dialog fails, and otherwise the dialog's
        /// SelectedID, which callers treat as empty when nothing was picked.
        /// </summary>
        private string SearchAdress()
        {
            string _SelectedID = "";
            try
            {
                var _clsFrmDiag = new frmAdressSearching(mclsAppSettings, true);
                _clsFrmDiag.msSearchValue = ptxtIdAdress.Text;
                _clsFrmDiag.ShowDialog();
                _SelectedID = _clsFrmDiag.SelectedID;
                _clsFrmDiag.Dispose();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }

            return _SelectedID;
        }

        /// <summary>
        /// An empty search result leaves the current address ID unchanged.
        /// </summary>
        private void SetAdress()
        {
            try
            {
                string _SelectedID = SearchAdress();
                if (!string.IsNullOrEmpty(_SelectedID))
                {
                    ptxtIdAdress.Text = _SelectedID;
                    ReadAndDisplayAdress();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Import through SHK Connect: cancelling the first dialog does nothing. Otherwise a new
        /// shop is filled from the dialog's ID and Name, and its address is looked up by the first
        /// word of the name. The first row flagged Supplier = 1 is taken; for example, the name
        /// "North-West Supply" queries "NorthWest".
        /// </summary>
        private void SHKConnectRecord()
        {
            try
            {
                ZallaFen.SHKConnect.SHKConnectHandler _clsSHK = new ZallaFen.SHKConnect.SHKConnectHandler();
                ParamString _setSHK = _clsSHK.ShowSHKDialog();
                bool blSearchAdress = true;

                if (_setSHK != null)
                {
                    mclsShops.Add();
                    mclsShops.IdShop = _setSHK.GetValue("ID");
                    mclsShops.Description = _setSHK.GetValue("Name");

                    // Split on spaces always gives at least one element, so index 0 exists even
                    // for a one-word name.
                    string[] _CompareValue = mclsShops.Description.ToString().Split(' ');
                    DataTable _dt = mclsAdress.Query(ReplaceSpecialChars(_CompareValue[0]));
                    if (_dt != null)
                    {
                        DataTable _dtSuppliers = ZallaFen.SDTableHelper.Select(_dt, "Supplier = 1");
                        if (_dtSuppliers.Rows.Count > 0)
                        {
                            mclsShops.IdAdress = _dtSuppliers.Rows[0]["ID"].ToString();
                            blSearchAdress = false;
                        }
                    }

                    // With user data given, credentials are set, the URLs are taken from the "SHA"
                    // process, and the address is searched by hand if the lookup found none.
                    // Without user data, only the shop row is saved.
                    ParamString _SetSHKUser = _clsSHK.ShowSHKUserDialog();

                    if (_SetSHKUser != null)
                    {
                        mclsShops.Users.UserName = _SetSHKUser.GetValue("Username").ToString();
                        mclsShops.Users.Password = _SetSHKUser.GetValue("Password").ToString();
                        mclsShops.Users.CustomerId = _SetSHKUser.GetValue("CustomerId").ToString();

                        ZallaFen.SHKConnect.Individuell.GetIndividuelleAuskunftResponse _Response =
                            _clsSHK.GetIndividuelleAuskunft(_clsSHK.GetServerFromString(_setSHK.GetValue("Server").ToString()),
                            DataHandler.CInt(mclsShops.IdShop));

                        if (_Response != null)
                        {
                            if (_Response.Prozessliste != null)
                            {
                                ZallaFen.SHKConnect.Individuell.Prozess _Process =
                                    _clsSHK.GetProzessFromListe(_Response.Prozessliste, "SHA");
                                if (_Process != null)
                                {
                                    // The same process URL is used for both the IDS URL and the
                                    // webshop URL.
                                    mclsShops.IDSShopUrl = _Process.URL;
                                    mclsShops.WebShopUrl = _Process.URL;
                                }
                            }
                        }

                        if (blSearchAdress)
                        {
                            mclsShops.IdAdress = SearchAdress();
                        }

                        // The record is saved directly after Add, without going through edit mode,
                        // so nothing on screen is involved in this save.
                        mclsShops.Update();
                        int iID = DataHandler.CInt(mclsShops.IdAuto);
                        if (iID == 0)
                        {
                            iID = mclsShops.MaxId;
                        }
                        mclsShops.Users.IdAutoShop = iID;
                        mclsShops.Users.Update();

                        FillListItems();
                        // The selection is cleared first, and the record is then read explicitly,
                        // because the change handler only reads while the list has focus.
                        lstItems.SelectedValue = null;
                        lstItems.SelectedValue = iID;
                        RecordReadAndDisplay(ExHandler.enuExHandling.Ignore);

                        SwitchEditMode(false);
                    }
                    else
                    {
                        mclsShops.Update();
                        int iID = DataHandler.CInt(mclsShops.IdAuto);
                        if (iID == 0)
                        {
                            iID = mclsShops.MaxId;
                        }

                        FillListItems();
                        lstItems.SelectedValue = null;
                        lstItems.SelectedValue = iID;
                        RecordReadAndDisplay(ExHandler.enuExHandling.Ignore);

                        SwitchEditMode(false);
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Removes commas, hyphens and slashes, so "Abc,-/Def" becomes "AbcDef".
        /// </summary>
        private string ReplaceSpecialChars(string sEntry)
        {
            string sReturn = sEntry.Replace(",", "").Replace("-", "").Replace(@"/", "");
            return sReturn;
        }

        /// <summary>
        /// The label shows CompanyName1 when Read finds the ID; an unknown or empty ID clears it
        /// instead of leaving the previous name.
        /// </summary>
        private void ReadAndDisplayAdress()
        {
            try
            {
                if (mclsAdress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Ignore))
                {
                    ptxtAdressName1.Text = mclsAdress.CompanyName1.ToString();
                }
                else
                {
                    ptxtAdressName1.Text = "";
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Order matters: the combo and list are filled before browse mode is set and the first
        /// entry is displayed; read errors are ignored, because the list may be empty.
        /// </summary>
        private void frmIDS_Settings_Load(object sender, EventArgs e)
        {
            try
            {
                mclsShops.SetupForm(this);
                FillComboVersion();
                FillListItems();
                SwitchEditMode(false);
                RecordReadAndDisplay(ExHandler.enuExHandling.Ignore);
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Reading only while the list has focus keeps programmatic changes to SelectedValue from
        /// starting reads of their own.
        /// </summary>
        private void lstItems_SelectedValueChanged(object sender, EventArgs e)
        {
            if (lstItems.Focused)
            {
                RecordReadAndDisplay(ExHandler.enuExHandling.ShowMessage);
            }
        }

        /// <summary>
        /// Closing is blocked when CancelEdit returns false, meaning the user chose Cancel or the
        /// save failed.
        /// </summary>
        private void frmIDS_Settings_Closing(object sender, CancelEventArgs e)
        {
            if (!CancelEdit())
            {
                e.Cancel = true;
            }
        }

        private void lstItems_DoubleClick(object sender, EventArgs e)
        {
            RecordEdit();
        }

        private void frmIDS_Settings_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "ids_schnittstelle.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach it before the focused control. Escape
        /// and Return act on the edit state, Ctrl+F searches the list, and any key not handled here
        /// is passed to the app's window handler.
        /// </summary>
        private void frmIDS_Settings_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    if (mclsShops.IsUpdateable)
                    {
                        CancelEdit();
                    }
                    else
                    {
                        this.Close();
                    }
                }
                if (e.KeyCode == Keys.Return)
                {
                    e.Handled = true;
                    // In edit mode Return saves; in browse mode it opens the selected record for
                    // editing.
                    if (mclsShops.IsUpdateable)
                    {
                        RecordUpdate();
                    }
                    else
                    {
                        RecordEdit();
                    }
                }
                if (e.Control && e.KeyCode == Keys.F && lstItems.Focused)
                {
                    ScreenHandler.SearchList(lstItems, "");
                    e.Handled = true;
                }
                if (!e.Handled)
                {
                    AppRoutines.WindowHandler(e, mclsAppSettings);
                }
            }
            catch
            {
            }
        }

        private void btnSHKConnect_Click(object sender, EventArgs e)
        {
            SHKConnectRecord();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            RecordAdd();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            RecordEdit();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RecordDelete();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            RecordUpdate();
        }

        /// <summary>
        /// In edit mode the form stays in edit mode only if CancelEdit returns false, and the form
        /// does not close. Outside edit mode the button closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (mclsShops.IsUpdateable)
            {
                SwitchEditMode(!CancelEdit());
                return;
            }
            this.Close();
        }

        private void btnSearchAdress_Click(object sender, EventArgs e)
        {
            SetAdress();
        }

        private void btnShowAdress_Click(object sender, EventArgs e)
        {
            ShowAdress();
        }
    }
}
