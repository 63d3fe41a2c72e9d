/*
 * Keeps a list of object records on the left and shows the selected record's fields in the panel
 * on the right. mclsTypes holds the single current record that every method uses. FillListItems
 * and RecordReadAndDisplay load a row into it, and DisplayAtControl and AcceptFromControl copy its
 * values to and from the panel's controls by their DataField names. Add or edit switches the form
 * into edit mode. Save or cancel switches it back and refills or re-reads the list, and the Escape
 * and Return keys and closing the form all go through the same cancel path.
 */
namespace ZenlaVik
{
    using DevExpress.XtraEditors;
    using ZallaFen;
    using ZallaFen.Controls.IO;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The objects / plants of the company (tblObjects): the list on the left picks the object,
    /// the panel shows owner and location. Details opens the object's detail lines
    /// (frmObjectsDetails), Search the object search (frmObjectsSearching).
    /// </summary>
    public class frmObjects : XtraForm
    {
        private AppSettings mclsAppSettings;
        /// <summary>
        /// The one current record, shared by list, panel, details and search; IsUpdateable tells
        /// whether an add or edit is open.
        /// </summary>
        private Tables.Objects mclsTypes;
        private SDListBox lstItems;
        private Panel pnlDatas;
        private SDTextBox ptxtID, ptxtObjectNumber, ptxtObjectName, ptxtIdAdress, ptxtCompanyName1, ptxtZip, ptxtCity, ptxtLocationAdress1, ptxtLocationAdress2, ptxtLocationStreet, ptxtLocationZip, ptxtLocationCity;
        private SDMultiLineTextBox ptxtRemark;
        private SimpleButton btnSearch, btnDetails;

        public Tables.Objects Objects
        {
            get { return mclsTypes; }
        }
        private SimpleButton btnNew, btnEdit, btnDelete, btnCheck, btnCancel;

        public frmObjects(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            // Runs after InitializeComponent, so the form's controls already exist when it is
            // called.
            mclsAppSettings.SetupForm(this);
            mclsTypes = new Tables.Objects(mclsAppSettings.Connection, mclsAppSettings.IdCompany) { UserId = mclsAppSettings.UserId };
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        protected override void Dispose(bool disposing)
        {
            // Form values are written back before the base disposal releases the controls.
            mclsAppSettings.SetIniFormValues(this);
            base.Dispose(disposing);
        }

        private void FillListItems(object selectId)
        {
            try
            {
                // An empty query string loads every row; the list shows ObjectName and carries ID
                // as the selected value.
                ScreenHandler.ListControlFill(lstItems, mclsTypes.Query(""), "ObjectName", "ID");
                // With no id the first row is selected, if any. If the list is empty nothing is
                // selected and the following read does nothing.
                if (selectId == null) { if (lstItems.ItemCount > 0) lstItems.SelectedIndex = 0; }
                else ScreenHandler.ListBoxLocate(lstItems, selectId);
                RecordReadAndDisplay();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void RecordReadAndDisplay()
        {
            // If Read fails, the panel keeps showing the previous values.
            if (lstItems.SelectedValue != null && mclsTypes.Read(lstItems.SelectedValue.ToString(), ExHandler.enuExHandling.ExShow))
                mclsTypes.DisplayAtControl(pnlDatas);
        }

        private void RecordAdd()
        {
            try
            {
                mclsTypes.Add();
                // The new number is one above the highest stored numeric id, e.g. a highest id of
                // 41 gives 42.
                mclsTypes.IdDoc = mclsTypes.MaxNumericId() + 1;
                mclsTypes.ObjectName = mclsAppSettings.IniValues.ObjectsDefaultName;
                mclsTypes.DisplayAtControl(pnlDatas);
                SwitchEditMode(true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void RecordEdit()
        {
            try
            {
                if (lstItems.SelectedValue == null) return;
                // Re-reading first means the edit starts from the stored row, not from whatever
                // the panel last showed.
                RecordReadAndDisplay();
                mclsTypes.Edit();
                SwitchEditMode(true);
                // In edit mode the number stays locked, whereas a new record leaves it open.
                ScreenHandler.SetEditMode(ptxtID, false);
                ptxtObjectName.Focus();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void RecordDelete()
        {
            try
            {
                if (lstItems.SelectedValue == null) return;
                RecordReadAndDisplay();
                mclsTypes.Delete(true);
                // After deleting, the list is rebuilt and the first row is selected.
                FillListItems(null);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private bool RecordUpdate()
        {
            try
            {
                mclsTypes.AcceptFromControl(pnlDatas);
                // A name of only spaces counts as empty. Nothing is saved and the form stays in
                // edit mode.
                if (DataHandler.CString(mclsTypes.ObjectName).Trim().Length == 0)
                {
                    mclsAppSettings.DisplayMessage("Bitte einen Objektnamen eingeben !");
                    ptxtObjectName.Focus();
                    return false;
                }
                mclsTypes.Update();
                SwitchEditMode(false);
                // Reselects the saved record by its number so the list shows it after refilling.
                FillListItems(mclsTypes.IdDoc);
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        private bool CancelEdit()
        {
            // With no open edit there is nothing to discard; returning true lets Escape or closing
            // go ahead.
            if (!mclsTypes.IsUpdateable) return true;
            if (ScreenHandler.IsModified(pnlDatas))
            {
                DialogResult r = mclsAppSettings.ExHandler.DlgSaveChanges();
                // Yes saves and returns the save's result, so a failed save keeps editing. No
                // falls through to discard. Any other answer returns false and keeps editing.
                if (r == DialogResult.Yes) return RecordUpdate();
                if (r != DialogResult.No) return false;
            }
            mclsTypes.CancelUpdate();
            SwitchEditMode(false);
            RecordReadAndDisplay();
            return true;
        }

        private void SwitchEditMode(bool bAllowEdit)
        {
            // While editing, the list and all other actions are disabled, so the current record
            // cannot change underneath the edit; btnCancel stays enabled in both modes.
            btnNew.Enabled = btnEdit.Enabled = btnDelete.Enabled = btnSearch.Enabled = btnDetails.Enabled = lstItems.Enabled = !bAllowEdit;
            btnCheck.Enabled = bAllowEdit;
            ScreenHandler.SetEditMode(pnlDatas, bAllowEdit);
            if (bAllowEdit) ptxtID.Focus(); else lstItems.Focus();
        }

        private void frmObjects_Load(object sender, EventArgs e)
        {
            // The panel is set up before the first fill displays a record in it.
            mclsTypes.SetupForm(pnlDatas);
            FillListItems(null);
            SwitchEditMode(false);
            mclsAppSettings.IndivAfterOpen(this, true);
        }

        private void frmObjects_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see these keys first. Escape cancels an open edit or else
            // closes; Return saves an open edit or else starts one.
            if (e.KeyCode == Keys.Escape) { e.Handled = true; if (mclsTypes.IsUpdateable) CancelEdit(); else Close(); }
            else if (e.KeyCode == Keys.Return) { e.Handled = true; if (mclsTypes.IsUpdateable) RecordUpdate(); else RecordEdit(); }
        }

        private void frmObjects_Closing(object sender, CancelEventArgs e)
        {
            // Closing is stopped whenever CancelEdit returns false.
            e.Cancel = !CancelEdit();
        }

        private void lstItems_SelectedValueChanged(object sender, EventArgs e)
        {
            // Selection changes made in code while the list is unfocused are ignored here, because
            // FillListItems reads the record itself.
            if (lstItems.Focused) RecordReadAndDisplay();
        }

        // The owner's name and place come from the address whose number is entered.
        private void ptxtIdAdress_Leave(object sender, EventArgs e)
        {
            // Only acts during an edit and with a number entered; if the address cannot be read,
            // the three fields stay unchanged.
            if (mclsTypes.IsUpdateable && ptxtIdAdress.Text.Length > 0 && mclsTypes.Adress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.ExShow))
            {
                ptxtCompanyName1.Text = DataHandler.CString(mclsTypes.Adress.CompanyName1);
                ptxtZip.Text = DataHandler.CString(mclsTypes.Adress.Zip);
                ptxtCity.Text = DataHandler.CString(mclsTypes.Adress.City);
            }
        }

        private void RecordSearch()
        {
            using (frmObjectsSearching frm = new frmObjectsSearching(mclsAppSettings, false))
            {
                frm.miParamDocType = 70;
                frm.ShowDialog();
                // An empty SelectedID means nothing was chosen, and the list is left as it is.
                if (frm.SelectedID.Length > 0) FillListItems(DataHandler.CInt(frm.SelectedID));
            }
        }

        private void ShowDetails()
        {
            if (lstItems.SelectedValue == null) return;
            // Re-reads so the details form receives the record currently selected in the list.
            RecordReadAndDisplay();
            using (frmObjectsDetails frm = new frmObjectsDetails(mclsAppSettings, mclsTypes))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Labels and fields are parallel arrays. Row i sits at y = 12 + 30·i, so the 13th row, the
        /// remark, starts at 372 and is 60 high. The buttons are placed in pnlDatas at y 450.
        /// </summary>
        private void InitializeComponent()
        {
            lstItems = new SDListBox { Dock = DockStyle.Left, Width = 200, Name = "lstItems" };
            pnlDatas = new Panel { Dock = DockStyle.Fill, Name = "pnlDatas" };
            ptxtID = new SDTextBox { DataField = "IdDoc", Name = "ptxtID" };
            ptxtObjectNumber = new SDTextBox { DataField = "ObjectNumber", Name = "ptxtObjectNumber" };
            ptxtObjectName = new SDTextBox { DataField = "ObjectName", Name = "ptxtObjectName" };
            ptxtIdAdress = new SDTextBox { DataField = "IdAdress", Name = "ptxtIdAdress" };
            ptxtCompanyName1 = new SDTextBox { DataField = "CompanyName1", Name = "ptxtCompanyName1" };
            ptxtZip = new SDTextBox { DataField = "Zip", Name = "ptxtZip" };
            ptxtCity = new SDTextBox { DataField = "City", Name = "ptxtCity" };
            ptxtLocationAdress1 = new SDTextBox { DataField = "LocationAdress1", Name = "ptxtLocationAdress1" };
            ptxtLocationAdress2 = new SDTextBox { DataField = "LocationAdress2", Name = "ptxtLocationAdress2" };
            ptxtLocationStreet = new SDTextBox { DataField = "LocationStreet", Name = "ptxtLocationStreet" };
            ptxtLocationZip = new SDTextBox { DataField = "LocationZip", Name = "ptxtLocationZip" };
            ptxtLocationCity = new SDTextBox { DataField = "LocationCity", Name = "ptxtLocationCity" };
            ptxtRemark = new SDMultiLineTextBox { DataField = "Remark", Name = "ptxtRemark" };
            ptxtIdAdress.Leave += ptxtIdAdress_Leave;
            string[] labels = { "Nr", "Objektnummer", "Objektname", "Eigentümer", "Name", "PLZ", "Ort", "Standort 1", "Standort 2", "Strasse", "PLZ", "Ort", "Bemerkung" };
            Control[] fields = { ptxtID, ptxtObjectNumber, ptxtObjectName, ptxtIdAdress, ptxtCompanyName1, ptxtZip, ptxtCity, ptxtLocationAdress1, ptxtLocationAdress2, ptxtLocationStreet, ptxtLocationZip, ptxtLocationCity, ptxtRemark };
            for (int i = 0; i < fields.Length; i++)
            {
                pnlDatas.Controls.Add(new Label { Text = labels[i], Location = new Point(12, 15 + i * 30), AutoSize = true });
                fields[i].SetBounds(110, 12 + i * 30, 320, fields[i] == ptxtRemark ? 60 : 22);
                pnlDatas.Controls.Add(fields[i]);
            }
            btnNew = new SimpleButton { Text = "Neu" };
            btnEdit = new SimpleButton { Text = "Ändern" };
            btnDelete = new SimpleButton { Text = "Löschen" };
            btnCheck = new SimpleButton { Text = "Speichern" };
            btnCancel = new SimpleButton { Text = "Abbrechen" };
            btnSearch = new SimpleButton { Text = "Suchen" };
            btnDetails = new SimpleButton { Text = "Details" };
            btnSearch.Click += (s, e) => RecordSearch();
            btnDetails.Click += (s, e) => ShowDetails();
            SimpleButton[] buttons = { btnNew, btnEdit, btnDelete, btnCheck, btnCancel, btnSearch, btnDetails };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].SetBounds(12 + i * 78, 450, 74, 26);
                pnlDatas.Controls.Add(buttons[i]);
            }
            btnNew.Click += (s, e) => RecordAdd();
            btnEdit.Click += (s, e) => RecordEdit();
            btnDelete.Click += (s, e) => RecordDelete();
            btnCheck.Click += (s, e) => RecordUpdate();
            btnCancel.Click += (s, e) => { if (mclsTypes.IsUpdateable) CancelEdit(); else Close(); };
            lstItems.SelectedValueChanged += lstItems_SelectedValueChanged;
            lstItems.DoubleClick += (s, e) => RecordEdit();
            Controls.Add(pnlDatas);
            Controls.Add(lstItems);
            ClientSize = new Size(780, 490);
            KeyPreview = true;
            Name = "frmObjects";
            Text = "Objekte / Anlagen";
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmObjects_Load;
            KeyDown += frmObjects_KeyDown;
            Closing += frmObjects_Closing;
        }
    }
}
