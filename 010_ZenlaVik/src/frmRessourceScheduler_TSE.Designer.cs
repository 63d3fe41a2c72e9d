namespace ZenlaVik
{
    using System.Windows.Forms;

    public partial class frmRessourceScheduler_TSE
    {
        private DataGridView grdScales;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        private void InitializeComponent()
        {
            grdScales = new DataGridView();
            btnOk = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            SuspendLayout();
            grdScales.Name = "grdScales";
            grdScales.Location = new System.Drawing.Point(8, 8);
            grdScales.Size = new System.Drawing.Size(456, 250);
            grdScales.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdScales.AllowUserToAddRows = false;
            grdScales.AllowUserToDeleteRows = false;
            grdScales.RowHeadersVisible = false;
            grdScales.Columns.Add(new DataGridViewTextBoxColumn { Name = "colCaption", HeaderText = "Zeitskala", ReadOnly = true, Width = 170 });
            grdScales.Columns.Add(new DataGridViewTextBoxColumn { Name = "colFormat", HeaderText = "Format", Width = 100 });
            grdScales.Columns.Add(new DataGridViewCheckBoxColumn { Name = "colEnabled", HeaderText = "Aktiv", Width = 70 });
            grdScales.Columns.Add(new DataGridViewCheckBoxColumn { Name = "colVisible", HeaderText = "Sichtbar", Width = 70 });
            btnOk.Name = "btnOk";
            btnOk.Text = "&OK";
            btnOk.Location = new System.Drawing.Point(284, 266);
            btnOk.Size = new System.Drawing.Size(86, 24);
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Click += new System.EventHandler(btnOk_Click);
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "&Abbrechen";
            btnCancel.Location = new System.Drawing.Point(378, 266);
            btnCancel.Size = new System.Drawing.Size(86, 24);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(472, 298);
            Controls.Add(grdScales);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Name = "frmRessourceScheduler_TSE";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Zeitskalen";
            Load += new System.EventHandler(frmRessourceScheduler_TSE_Load);
            ResumeLayout(false);
        }
    }
}
