/*
 * Keeps the tblCompanies rows on a list-and-detail screen. The list holds ID and CompanyName1, and
 * the selected ID is read into mclsTypes, which fills and reads the controls of pnlDatas by their
 * DataField. Add, edit, save, delete and cancel all act on mclsTypes, and SwitchEditMode locks the
 * list and buttons while a record is open. On closing, the company selected in the list becomes
 * the program's current company.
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
    /// Company data (tblCompanies, the mandants): the list on the left picks the company, the
    /// panel on the right shows its name, address, country and lettering.
    /// </summary>
    public class frmCompany : XtraForm
    {
        private AppSettings mclsAppSettings;
        private Tables.Companies mclsTypes;
        private SDListBox lstItems;
        private Panel pnlDatas;
        private SDTextBox ptxtID, ptxtCompanyName1, ptxtCompanyName2, ptxtStreet, ptxtZip, ptxtCity, ptxtIdAdress, ptxtLettering;
        private SDComboBox pcmbIdCountry;
        private SimpleButton btnNew, btnEdit, btnDelete, btnCheck, btnCancel;

        public frmCompany(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            mclsTypes = new Tables.Companies(mclsAppSettings.Connection);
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

        /// <summary>
        /// The list's change handler only reads while the list has focus, so a selection made here
        /// does not trigger a read, and the record is read explicitly at the end. A null selectId
        /// picks the first row.
        /// </summary>
        private void FillListItems(object selectId)
        {
            try
            {
                ScreenHandler.ListControlFill(lstItems, mclsTypes.GetTable("SELECT ID, CompanyName1 FROM tblCompanies ORDER BY ID"), "CompanyName1", "ID");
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
            // Nothing is shown when no row is selected or the read fails, and the panel then keeps
            // its previous values.
            if (lstItems.SelectedValue != null && mclsTypes.Read(lstItems.SelectedValue.ToString(), ExHandler.enuExHandling.ExShow))
                mclsTypes.DisplayAtControl(pnlDatas);
        }

        private void RecordAdd()
        {
            try
            {
                mclsTypes.Add();
                // The new ID is the largest numeric ID plus one, so IDs 1, 2 and 5 give 6. The
                // record is written only on save.
                mclsTypes.ID = (mclsTypes.MaxNumericId() + 1).ToString();
                // Nr is the company number the number ranges (Einstellungen > Dokumente) go by.
                mclsTypes.Nr = mclsTypes.ID;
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
                // Re-reads so editing starts from the stored values, not from whatever the panel
                // holds.
                RecordReadAndDisplay();
                mclsTypes.Edit();
                SwitchEditMode(true);
                // This must follow SwitchEditMode(true), which unlocks the whole panel, so that
                // the key field stays locked.
                ScreenHandler.SetEditMode(ptxtID, false);
                ptxtCompanyName1.Focus();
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
                // Compares as strings, so the active company (IdCompany) is never deleted here.
                if (lstItems.SelectedValue.ToString() == DataHandler.CString(mclsAppSettings.IdCompany))
                {
                    mclsAppSettings.DisplayMessage("Der angemeldete Mandant kann nicht gelöscht werden !");
                    return;
                }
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
                // Pulls the panel values into the record first so the check sees what was typed. A
                // blank or whitespace-only name keeps edit mode and returns false.
                mclsTypes.AcceptFromControl(pnlDatas);
                if (DataHandler.CString(mclsTypes.CompanyName1).Trim().Length == 0)
                {
                    mclsAppSettings.DisplayMessage("Bitte einen Firmennamen eingeben !");
                    ptxtCompanyName1.Focus();
                    return false;
                }
                mclsTypes.Update();
                SwitchEditMode(false);
                // Reloads the list and reselects the saved ID, so a renamed or newly added company
                // shows up selected.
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
        /// True means the form may leave edit mode or close. Yes saves and returns the save result,
        /// No discards, and any other answer returns false and keeps the edit open. An unmodified
        /// record is discarded without asking.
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
            // Drops the pending change and re-reads the selected row so the panel shows the stored
            // values again.
            mclsTypes.CancelUpdate();
            SwitchEditMode(false);
            RecordReadAndDisplay();
            return true;
        }

        private void SwitchEditMode(bool bAllowEdit)
        {
            // While editing, the list and New/Edit/Delete are disabled so the selection cannot
            // move away from the open record.
            btnNew.Enabled = btnEdit.Enabled = btnDelete.Enabled = lstItems.Enabled = !bAllowEdit;
            btnCheck.Enabled = bAllowEdit;
            ScreenHandler.SetEditMode(pnlDatas, bAllowEdit);
            if (bAllowEdit) ptxtID.Focus(); else lstItems.Focus();
        }

        private void frmCompany_Load(object sender, EventArgs e)
        {
            mclsAppSettings.Countries.FillListControl(pcmbIdCountry, "");
            mclsTypes.SetupForm(pnlDatas);
            FillListItems(null);
            SwitchEditMode(false);
            mclsAppSettings.IndivAfterOpen(this, true);
        }

        private void frmCompany_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see keys first. Escape cancels an edit or closes the form,
            // and Return saves an edit or starts one on the selected row.
            if (e.KeyCode == Keys.Escape) { e.Handled = true; if (mclsTypes.IsUpdateable) CancelEdit(); else Close(); }
            else if (e.KeyCode == Keys.Return) { e.Handled = true; if (mclsTypes.IsUpdateable) RecordUpdate(); else RecordEdit(); }
        }

        private void frmCompany_Closing(object sender, CancelEventArgs e)
        {
            // A refused cancel, because the save failed or the dialog was cancelled, stops the
            // close.
            e.Cancel = !CancelEdit();
            // Firma wechseln: the company chosen in the list is the program's company from now on.
            if (!e.Cancel && lstItems.SelectedValue != null) mclsAppSettings.IdCompany = DataHandler.CInt(lstItems.SelectedValue);
        }

        private void lstItems_SelectedValueChanged(object sender, EventArgs e)
        {
            if (lstItems.Focused) RecordReadAndDisplay();
        }

        private void InitializeComponent()
        {
            lstItems = new SDListBox { Dock = DockStyle.Left, Width = 200, Name = "lstItems" };
            pnlDatas = new Panel { Dock = DockStyle.Fill, Name = "pnlDatas" };
            ptxtID = new SDTextBox { DataField = "ID", Name = "ptxtID" };
            ptxtCompanyName1 = new SDTextBox { DataField = "CompanyName1", Name = "ptxtCompanyName1" };
            ptxtCompanyName2 = new SDTextBox { DataField = "CompanyName2", Name = "ptxtCompanyName2" };
            ptxtStreet = new SDTextBox { DataField = "Street", Name = "ptxtStreet" };
            ptxtZip = new SDTextBox { DataField = "Zip", Name = "ptxtZip" };
            ptxtCity = new SDTextBox { DataField = "City", Name = "ptxtCity" };
            pcmbIdCountry = new SDComboBox { DataField = "IdCountry", Name = "pcmbIdCountry" };
            ptxtIdAdress = new SDTextBox { DataField = "IdAdress", Name = "ptxtIdAdress" };
            ptxtLettering = new SDTextBox { DataField = "Lettering", Name = "ptxtLettering" };
            string[] labels = { "Mandant", "Firma 1", "Firma 2", "Strasse", "PLZ", "Ort", "Land", "Adresse Nr", "Kurzbezeichnung" };
            Control[] fields = { ptxtID, ptxtCompanyName1, ptxtCompanyName2, ptxtStreet, ptxtZip, ptxtCity, pcmbIdCountry, ptxtIdAdress, ptxtLettering };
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
                buttons[i].SetBounds(12 + i * 78, 290, 74, 26);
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
            ClientSize = new Size(620, 330);
            KeyPreview = true;
            Name = "frmCompany";
            Text = "Mandanten";
            StartPosition = FormStartPosition.CenterScreen;
            Load += frmCompany_Load;
            KeyDown += frmCompany_KeyDown;
            Closing += frmCompany_Closing;
        }
    }
}
