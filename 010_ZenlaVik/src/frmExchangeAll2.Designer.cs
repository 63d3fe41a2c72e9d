namespace ZenlaVik
{
    // Written from the code (no designer file came with it): creates the controls frmExchangeAll2 declares, plainly laid out, and wires its existing handlers.
    public partial class frmExchangeAll2
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mdtOutlookRecords = new System.Data.DataTable();
            this.lstSourceFields = new ZallaFen.Controls.IO.SDListBox();
            this.pnlSelectFields = new DevExpress.XtraEditors.PanelControl();
            this.pnlStep = new DevExpress.XtraEditors.PanelControl();
            this.lblStep = new DevExpress.XtraEditors.LabelControl();
            this.lstTargetFields = new ZallaFen.Controls.IO.SDListBox();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.lstCombinations = new ZallaFen.Controls.IO.SDListBox();
            this.lblSourceFields = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.lblCombinations = new DevExpress.XtraEditors.LabelControl();
            this.pchkIdAuto = new ZallaFen.Controls.IO.SDCheckBox();
            this.pnlInfo = new DevExpress.XtraEditors.PanelControl();
            this.lblInfo = new System.Windows.Forms.Label();
            this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnTest = new DevExpress.XtraEditors.SimpleButton();
            this.pchkTruncateStrings = new ZallaFen.Controls.IO.SDCheckBox();
            this.lblStartId = new DevExpress.XtraEditors.LabelControl();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.grpImportType = new DevExpress.XtraEditors.RadioGroup();
            this.btnSaveInterface = new DevExpress.XtraEditors.SimpleButton();
            this.txtStartId = new ZallaFen.Controls.IO.SDTextBox();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.SuspendLayout();
            this.pnlStep.Name = "pnlStep"; this.pnlStep.Dock = System.Windows.Forms.DockStyle.Top; this.pnlStep.Height = 37;
            this.lblStep.Name = "lblStep"; this.lblStep.Text = "2. Felder zuordnen"; this.lblStep.SetBounds(8, 11, 300, 17);
            this.pnlStep.Controls.Add(this.lblStep);
            this.pnlInfo.Name = "pnlInfo"; this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Bottom; this.pnlInfo.Height = 116;
            this.lblInfo.Name = "lblInfo"; this.lblInfo.Text = ""; this.lblInfo.SetBounds(8, 4, 700, 18);
            this.progressBar1.Name = "progressBar1"; this.progressBar1.SetBounds(8, 24, 700, 12);
            this.pchkIdAuto.Name = "pchkIdAuto"; this.pchkIdAuto.Text = "Nummern automatisch vergeben"; this.pchkIdAuto.SetBounds(8, 44, 220, 20);
            this.lblStartId.Name = "lblStartId"; this.lblStartId.Text = "Startnummer"; this.lblStartId.SetBounds(236, 46, 80, 17);
            this.txtStartId.Name = "txtStartId"; this.txtStartId.SetBounds(320, 44, 80, 20);
            this.pchkTruncateStrings.Name = "pchkTruncateStrings"; this.pchkTruncateStrings.Text = "Zu lange Texte kürzen"; this.pchkTruncateStrings.SetBounds(8, 70, 220, 20);
            this.grpImportType.Name = "grpImportType"; this.grpImportType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Vorhandene aktualisieren"), new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Neu anlegen") }); this.grpImportType.Properties.Columns = 1; this.grpImportType.SetBounds(410, 40, 180, 40);
            this.btnSaveInterface.Name = "btnSaveInterface"; this.btnSaveInterface.Text = "Vorlage speichern"; this.btnSaveInterface.SetBounds(598, 40, 110, 24);
            this.btnTest.Name = "btnTest"; this.btnTest.Text = "Test"; this.btnTest.SetBounds(236, 84, 86, 26);
            this.btnCheck.Name = "btnCheck"; this.btnCheck.Text = "Übernehmen"; this.btnCheck.SetBounds(530, 84, 86, 26);
            this.btnCancel.Name = "btnCancel"; this.btnCancel.Text = "Abbrechen"; this.btnCancel.SetBounds(622, 84, 86, 26);
            this.pnlInfo.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblInfo, this.progressBar1, this.pchkIdAuto, this.lblStartId, this.txtStartId, this.pchkTruncateStrings, this.grpImportType, this.btnSaveInterface, this.btnTest, this.btnCheck, this.btnCancel });
            this.pnlSelectFields.Name = "pnlSelectFields"; this.pnlSelectFields.SetBounds(0, 37, 720, 367); this.pnlSelectFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Name = "splitContainerControl1"; this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Name = "splitContainerControl2"; this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSourceFields.Name = "lblSourceFields"; this.lblSourceFields.Text = "Quellfelder"; this.lblSourceFields.Dock = System.Windows.Forms.DockStyle.Top; this.lblSourceFields.Height = 20;
            this.lstSourceFields.Name = "lstSourceFields"; this.lstSourceFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Name = "label2"; this.label2.Text = "Zielfelder"; this.label2.Dock = System.Windows.Forms.DockStyle.Top; this.label2.Height = 20;
            this.lstTargetFields.Name = "lstTargetFields"; this.lstTargetFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAdd.Name = "btnAdd"; this.btnAdd.Text = "Zuordnen >>"; this.btnAdd.Dock = System.Windows.Forms.DockStyle.Bottom; this.btnAdd.Height = 26;
            this.lblCombinations.Name = "lblCombinations"; this.lblCombinations.Text = "Zuordnungen"; this.lblCombinations.Dock = System.Windows.Forms.DockStyle.Top; this.lblCombinations.Height = 20;
            this.lstCombinations.Name = "lstCombinations"; this.lstCombinations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRemove.Name = "btnRemove"; this.btnRemove.Text = "<< Entfernen"; this.btnRemove.Dock = System.Windows.Forms.DockStyle.Bottom; this.btnRemove.Height = 26;
            this.pnlSelectFields.Controls.Add(this.splitContainerControl1);
            this.splitContainerControl1.SplitterPosition = 236;
            this.splitContainerControl1.Panel2.Controls.Add(this.splitContainerControl2);
            this.splitContainerControl2.SplitterPosition = 236;
            this.splitContainerControl1.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.lstSourceFields, this.lblSourceFields });
            this.splitContainerControl2.Panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.lstTargetFields, this.label2, this.btnAdd });
            this.splitContainerControl2.Panel2.Controls.AddRange(new System.Windows.Forms.Control[] { this.lstCombinations, this.lblCombinations, this.btnRemove });
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.pnlSelectFields, this.pnlStep, this.pnlInfo });
            this.Load += new System.EventHandler(this.frmExchangeAll2_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExchangeAll2_KeyDown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmExchangeAll2_HelpRequested);
            this.lstTargetFields.MouseLeave += new System.EventHandler(this.lstTargetFields_MouseLeave);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            this.lstSourceFields.SelectedIndexChanged += new System.EventHandler(this.lstSourceFields_SelectedIndexChanged);
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            this.pchkIdAuto.CheckStateChanged += new System.EventHandler(this.pchkIdAuto_CheckStateChanged);
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.grpImportType.SelectedIndexChanged += new System.EventHandler(this.grpImportType_SelectedIndexChanged);
            this.btnSaveInterface.Click += new System.EventHandler(this.btnSaveInterface_Click);
            this.lstCombinations.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstCombinations_MouseDoubleClick);
            this.lstTargetFields.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstTargetFields_MouseHover);
            this.KeyPreview = true;
            this.ClientSize = new System.Drawing.Size(720, 520);
            this.Name = "frmExchangeAll2";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
