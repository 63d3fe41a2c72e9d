/*
 * Lists file attachments filtered by source area and search text, colours each row by its state,
 * and runs the file actions on the focused row. Every action first loads the focused row into the
 * shared mclsFiles record, which DMSFunctions and the details dialog then work on. The list is
 * then queried again so that changed states show.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen;

namespace FENTEVO
{
    /// <summary>
    /// The document management window: the source areas (SourceTable) on the left, the files of
    /// the chosen area that match the search text in the list (locked and checked-out files in
    /// their DMS colours); the buttons view, check out (edit), check in (free) a file or show its
    /// details, through DMSFunctions.
    /// </summary>
    public class frmDMSMain : XtraForm
    {
        private readonly DMSAppSettings mclsAppSettings;
        private readonly ZenlaVik.Tables.FileAttachments mclsFiles;
        private ListBox lstAreas;
        private TextBox txtSearch;
        private DataGridView grdFiles;
        private Button btnSearch, btnView, btnEdit, btnFree, btnDetails;

        public frmDMSMain(DMSAppSettings clsAppSettings)
        {
            mclsAppSettings = clsAppSettings;
            InitializeComponent();
            // One FileAttachments object serves every query and action, and it carries the
            // settings' user id into all of them.
            mclsFiles = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection) { UserId = mclsAppSettings.UserId };
            if (mclsAppSettings.AppIconSmall != null) Icon = mclsAppSettings.AppIconSmall;
        }

        private void FillAreas()
        {
            lstAreas.Items.Clear();
            // "(alle)" stays at index 0, and FillFiles treats index 0 as no area filter.
            lstAreas.Items.Add("(alle)");
            foreach (DataRow row in mclsFiles.GetTable("SELECT DISTINCT SourceTable FROM tblFileAttachments ORDER BY SourceTable").Rows)
                lstAreas.Items.Add(DataHandler.CString(row[0]));
            // Setting the index raises SelectedIndexChanged, which already loads the files.
            lstAreas.SelectedIndex = 0;
        }

        private void FillFiles()
        {
            try
            {
                string area = lstAreas.SelectedIndex > 0 ? lstAreas.SelectedItem.ToString() : "";
                // Wrapping the text in % lets it match anywhere in FileName or GroupName. An empty
                // box gives "%%", which matches every non-null name.
                string text = "%" + txtSearch.Text.Trim() + "%";
                // An empty area makes @p0='' true, so all source tables are listed; the newest
                // attachments come first.
                DataTable dt = mclsFiles.GetTable("SELECT IdAuto, FileName, GroupName, SourceTable, SourceId, IdState, LockedUser, DateCreated FROM tblFileAttachments WHERE (@p0='' OR SourceTable=@p0) AND (FileName LIKE @p1 OR GroupName LIKE @p1) ORDER BY IdAuto DESC", area, text);
                grdFiles.DataSource = dt;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        // Reads the focused file; false when no row is focused.
        private bool ReadCurrent()
        {
            if (grdFiles.CurrentRow == null) return false;
            return mclsFiles.Read(DataHandler.CString(grdFiles.CurrentRow.Cells["IdAuto"].Value), ExHandler.enuExHandling.ExShow);
        }

        private void RunOnCurrent(Action action)
        {
            try
            {
                // When no row is focused or the read fails, the action is skipped and the list is
                // not refreshed.
                if (!ReadCurrent()) return;
                action();
                FillFiles();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void grdFiles_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DataGridViewRow row = grdFiles.Rows[e.RowIndex];
            int state = DataHandler.CInt(row.Cells["IdState"].Value);
            // IdState picks the colour: Locked and Edit rows get the DMS colours, and every other
            // state gets the default.
            row.DefaultCellStyle.BackColor = state == (int)DMSFunctions.enuStateType.Locked ? DMSFunctions.DMSLockedColor : state == (int)DMSFunctions.enuStateType.Edit ? DMSFunctions.DMSEditColor : Color.Empty;
        }

        /// <summary>
        /// Load calls FillAreas and then FillFiles. The buttons and the double-click all go through
        /// RunOnCurrent, and Return in the search box is marked handled before the search runs.
        /// </summary>
        private void InitializeComponent()
        {
            lstAreas = new ListBox { Dock = DockStyle.Left, Width = 180, Name = "lstAreas" };
            Panel pnlTop = new Panel { Dock = DockStyle.Top, Height = 36 };
            txtSearch = new TextBox { Name = "txtSearch" };
            txtSearch.SetBounds(8, 7, 220, 22);
            btnSearch = new Button { Text = "Suchen" };
            btnView = new Button { Text = "Anzeigen" };
            btnEdit = new Button { Text = "Bearbeiten" };
            btnFree = new Button { Text = "Freigeben" };
            btnDetails = new Button { Text = "Details" };
            pnlTop.Controls.Add(txtSearch);
            Button[] buttons = { btnSearch, btnView, btnEdit, btnFree, btnDetails };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].SetBounds(236 + i * 90, 5, 86, 26);
                pnlTop.Controls.Add(buttons[i]);
            }
            grdFiles = new DataGridView { Dock = DockStyle.Fill, Name = "grdFiles", ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            grdFiles.RowPrePaint += grdFiles_RowPrePaint;
            grdFiles.CellDoubleClick += (s, e) => RunOnCurrent(() => DMSFunctions.ViewExternalFile(mclsAppSettings, mclsFiles));
            lstAreas.SelectedIndexChanged += (s, e) => FillFiles();
            txtSearch.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) { e.Handled = true; FillFiles(); } };
            btnSearch.Click += (s, e) => FillFiles();
            btnView.Click += (s, e) => RunOnCurrent(() => DMSFunctions.ViewExternalFile(mclsAppSettings, mclsFiles));
            btnEdit.Click += (s, e) => RunOnCurrent(() => DMSFunctions.EditExternalFile(mclsAppSettings, mclsFiles));
            btnFree.Click += (s, e) => RunOnCurrent(() => DMSFunctions.FreeExternalFile(mclsAppSettings, mclsFiles, true));
            btnDetails.Click += (s, e) => RunOnCurrent(() => { using (frmFileAttachments_Details frm = new frmFileAttachments_Details(mclsAppSettings, mclsFiles)) frm.ShowDialog(); });
            Controls.Add(grdFiles);
            Controls.Add(pnlTop);
            Controls.Add(lstAreas);
            ClientSize = new Size(900, 520);
            Name = "frmDMSMain";
            Text = "Dokumentenmanagement";
            StartPosition = FormStartPosition.CenterScreen;
            Load += (s, e) => { FillAreas(); FillFiles(); };
        }
    }
}
