/*
 * Lets the user edit a scheduler time scale collection in a dialog. Load copies each scale into
 * one grid row in collection order, and Ok copies the rows back by the same index, so row i always
 * stands for scale i. Saving is refused until at least one row is enabled, and a scale left
 * disabled is also hidden. Cancel closes without touching the collection.
 */
namespace ZenlaVik
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraScheduler;
    using ZallaFen;

    /// <summary>
    /// Time scale editor of the resource scheduler's timeline: each scale of the collection handed
    /// over is switched on (Enabled) and shown (Visible); Ok writes the choice back into the collection.
    /// </summary>
    public partial class frmRessourceScheduler_TSE : XtraForm
    {
        private AppSettings mclsAppSettings;
        private TimeScaleCollection mScales;

        public frmRessourceScheduler_TSE(AppSettings clsX, TimeScaleCollection scales)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            mScales = scales;
        }

        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);
            base.Dispose(disposing);
        }

        private void frmRessourceScheduler_TSE_Load(object sender, EventArgs e)
        {
            try
            {
                grdScales.Rows.Clear();
                foreach (TimeScale sc in mScales)
                {
                    // Rows are added in collection order, which btnOk_Click relies on; a scale
                    // with an empty MenuCaption shows its DisplayName instead.
                    grdScales.Rows.Add(sc.MenuCaption != "" ? sc.MenuCaption : sc.DisplayName, sc.DisplayFormat, sc.Enabled, sc.Visible);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a checkbox that is still being edited, otherwise the last click would be
                // neither counted nor saved.
                grdScales.EndEdit();
                int iEnabled = 0;
                foreach (DataGridViewRow row in grdScales.Rows)
                {
                    if (DataHandler.CBoolean(row.Cells[2].Value)) iEnabled++;
                }
                // The timeline needs at least one scale to draw its header.
                if (iEnabled == 0)
                {
                    mclsAppSettings.DisplayMessage("Bitte mindestens eine Zeitskala aktivieren!");
                    return;
                }
                mScales.BeginUpdate();
                // Both bounds keep the index valid; the grid does not let users add or delete
                // rows, so the counts normally match.
                for (int i = 0; i < mScales.Count && i < grdScales.Rows.Count; i++)
                {
                    mScales[i].DisplayFormat = DataHandler.CString(grdScales.Rows[i].Cells[1].Value);
                    mScales[i].Enabled = DataHandler.CBoolean(grdScales.Rows[i].Cells[2].Value);
                    // Visible is kept only for enabled scales: a row ticked Sichtbar but not Aktiv
                    // ends up with both false.
                    mScales[i].Visible = mScales[i].Enabled && DataHandler.CBoolean(grdScales.Rows[i].Cells[3].Value);
                }
                mScales.EndUpdate();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves mScales exactly as it was.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
