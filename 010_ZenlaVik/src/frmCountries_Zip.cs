/*
 * Keeps the zip codes and cities of tblCities, one country at a time. cmbCountry supplies the
 * Shortcut that filters the list, and the selected ID is read into mclsTypes, which fills and
 * reads the controls of pnlDatas by their DataField. New, Edit, Save, Delete and Cancel follow the
 * same flow as the companies screen, and during an edit the country filter is locked along with
 * the list.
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
    /// Zip codes and cities per country (tblCities): the country chosen at the top filters the
    /// list; the address screens look up the city of a zip in these rows.
    /// </summary>
    public class frmCountries_Zip : XtraForm
    {
        private AppSettings mclsAppSettings;
        private Tables.Cities mclsTypes;
        private SDListBox lstItems;
        private Panel pnlDatas;
        private SDTextBox ptxtID, ptxtZip, ptxtCity, ptxtLatitude, ptxtLongitude;
        private SDComboBox pcmbShortcut, cmbCountry;
        private SimpleButton btnNew, btnEdit, btnDelete, btnCheck, btnCancel;

        public frmCountries_Zip(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            mclsTypes = new Tables.Cities(mclsAppSettings.Connection);
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);
            base.Dispose(disposing);
        }

        private void FillListItems(object selectId)
        {
            try
            {
                // Lists only rows whose Shortcut equals the selected country, sorted by zip and
                // then city.
                System.Data.DataTable dt = mclsTypes.GetTable("SELECT ID, Zip, City FROM tblCities WHERE Shortcut=@p0 ORDER BY Zip, City", DataHandler.CString(cmbCountry.SelectedValue));
                // A computed column joins zip and city for the list text, so zip 1234 with city
                // Abc shows as "1234 Abc". The ID stays the value member.
                dt.Columns.Add("Display", typeof(string), "Zip + ' ' + City");
                ScreenHandler.ListControlFill(lstItems, dt, "Display", "ID");
                // A null selectId picks the first row. The explicit read afterwards is needed
                // because the list's change handler only reads while the list has focus.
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
            if (lstItems.SelectedValue != null && mclsTypes.Read(lstItems.SelectedValue.ToString(), ExHandler.enuExHandling.ExShow))
                mclsTypes.DisplayAtControl(pnlDatas);
        }

        private void RecordAdd()
        {
            try
            {
                mclsTypes.Add();
                // The new ID is the largest numeric ID plus one, so 7, 8 and 12 give 13.
                mclsTypes.ID = (mclsTypes.MaxNumericId() + 1).ToString();
                // A new row belongs to the country chosen in the filter, so it appears in this
                // list after saving.
                mclsTypes.Shortcut = DataHandler.CString(cmbCountry.SelectedValue);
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
                RecordReadAndDisplay();
                mclsTypes.Edit();
                SwitchEditMode(true);
                // Comes after SwitchEditMode(true) so the ID stays locked while the rest of the
                // panel opens.
                ScreenHandler.SetEditMode(ptxtID, false);
                ptxtZip.Focus();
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
                // Reads the selected row, then deletes it. The list then restarts at its first
                // row.
                RecordReadAndDisplay();
                mclsTypes.Delete(true);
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
                // Both zip and city must be non-blank after trimming. Otherwise the record stays
                // open and false is returned, which also stops a close.
                if (DataHandler.CString(mclsTypes.Zip).Trim().Length == 0 || DataHandler.CString(mclsTypes.City).Trim().Length == 0)
                {
                    mclsAppSettings.DisplayMessage("Bitte Postleitzahl und Ort eingeben !");
                    ptxtZip.Focus();
                    return false;
                }
                mclsTypes.Update();
                SwitchEditMode(false);
                FillListItems(mclsTypes.ID);
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// True lets the caller go on. Yes returns the save result, No discards, and any other
        /// answer returns false and keeps the edit.
        /// </summary>
        private bool CancelEdit()
        {
            if (!mclsTypes.IsUpdateable) return true;
            if (ScreenHandler.IsModified(pnlDatas))
            {
                DialogResult r = mclsAppSettings.ExHandler.DlgSaveChanges();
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
            // cmbCountry is disabled too, since a country change refills the list.
            btnNew.Enabled = btnEdit.Enabled = btnDelete.Enabled = lstItems.Enabled = cmbCountry.Enabled = !bAllowEdit;
            btnCheck.Enabled = bAllowEdit;
            ScreenHandler.SetEditMode(pnlDatas, bAllowEdit);
            if (bAllowEdit) ptxtID.Focus(); else lstItems.Focus();
        }

        private void frmCountries_Zip_Load(object sender, EventArgs e)
        {
            System.Data.DataTable dtCountries = mclsAppSettings.Countries.GetTable("SELECT Shortcut, Country FROM tblCountries ORDER BY Country");
            ScreenHandler.ListControlFill(pcmbShortcut, dtCountries, "Country", "Shortcut");
            // Both combos are filled from one query, and the filter combo gets a copy so the two
            // do not share one table.
            ScreenHandler.ListControlFill(cmbCountry, dtCountries.Copy(), "Country", "Shortcut");
            // Selecting the first country gives the list a filter before FillListItems runs.
            if (cmbCountry.ItemCount > 0) cmbCountry.SelectedIndex = 0;
            mclsTypes.SetupForm(pnlDatas);
            FillListItems(null);
            SwitchEditMode(false);
            mclsAppSettings.IndivAfterOpen(this, true);
        }

        private void frmCountries_Zip_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) { e.Handled = true; if (mclsTypes.IsUpdateable) CancelEdit(); else Close(); }
            else if (e.KeyCode == Keys.Return) { e.Handled = true; if (mclsTypes.IsUpdateable) RecordUpdate(); else RecordEdit(); }
        }

        private void frmCountries_Zip_Closing(object sender, CancelEventArgs e)
        {
            // Closing is stopped when CancelEdit returns false. This screen leaves the program's
            // current company unchanged.
            e.Cancel = !CancelEdit();
        }

        private void lstItems_SelectedValueChanged(object sender, EventArgs e)
        {
            if (lstItems.Focused) RecordReadAndDisplay();
        }

        /// <summary>
        /// The country filter refills the list only when no record is open, and SwitchEditMode also
        /// disables it during an edit.
        /// </summary>
        private void InitializeComponent()
        {
            lstItems = new SDListBox { Dock = DockStyle.Left, Width = 200, Name = "lstItems" };
            pnlDatas = new Panel { Dock = DockStyle.Fill, Name = "pnlDatas" };
            cmbCountry = new SDComboBox { Dock = DockStyle.Top, Name = "cmbCountry" };
            ptxtID = new SDTextBox { DataField = "ID", Name = "ptxtID" };
            pcmbShortcut = new SDComboBox { DataField = "Shortcut", Name = "pcmbShortcut" };
            ptxtZip = new SDTextBox { DataField = "Zip", Name = "ptxtZip" };
            ptxtCity = new SDTextBox { DataField = "City", Name = "ptxtCity" };
            ptxtLatitude = new SDTextBox { DataField = "Latitude", Name = "ptxtLatitude" };
            ptxtLongitude = new SDTextBox { DataField = "Longitude", Name = "ptxtLongitude" };
            string[] labels = { "Nr", "Land", "PLZ", "Ort", "Breitengrad", "Längengrad" };
            Control[] fields = { ptxtID, pcmbShortcut, ptxtZip, ptxtCity, ptxtLatitude, ptxtLongitude };
            for (int i = 0; i < fields.Length; i++)
            {
                pnlDatas.Controls.Add(new Label { Text = labels[i], Location = new Point(12, 15 + i * 30), AutoSize = true });
                fields[i].SetBounds(110, 12 + i * 30, 260, 22);
                pnlDatas.Controls.Add(fields[i]);
            }
            btnNew = new SimpleButton { Text = "Neu" };
            btnEdit = new SimpleButton { Text = "Ändern" };
            btnDelete = new SimpleButton { Text = "Löschen" };
            btnCheck = new SimpleButton { Text = "Speichern" };
            btnCancel = new SimpleButton { Text = "Abbrechen" };
            SimpleButton[] buttons = { btnNew, btnEdit, btnDelete, btnCheck, btnCancel };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].SetBounds(12 + i * 78, 200, 74, 26);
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
            Controls.Add(cmbCountry);
            cmbCountry.SelectedValueChanged += (s, e) => { if (!mclsTypes.IsUpdateable) FillListItems(null); };
            ClientSize = new Size(620, 250);
            KeyPreview = true;
            Name = "frmCountries_Zip";
            Text = "Postleitzahlen";
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmCountries_Zip_Load;
            KeyDown += frmCountries_Zip_KeyDown;
            Closing += frmCountries_Zip_Closing;
        }
    }
}
