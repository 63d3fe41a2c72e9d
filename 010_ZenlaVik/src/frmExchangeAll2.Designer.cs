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
            this.lstSourceFields.Name = "lstSourceFields"; this.lstSourceFields.SetBounds(12, 12, 180, 22);
            this.pnlSelectFields.Name = "pnlSelectFields"; this.pnlSelectFields.SetBounds(198, 12, 180, 22);
            this.pnlStep.Name = "pnlStep"; this.pnlStep.SetBounds(384, 12, 180, 22);
            this.lblStep.Name = "lblStep"; this.lblStep.Text = "Step"; this.lblStep.SetBounds(570, 12, 180, 22);
            this.lstTargetFields.Name = "lstTargetFields"; this.lstTargetFields.SetBounds(12, 40, 180, 22);
            this.btnAdd.Name = "btnAdd"; this.btnAdd.Text = "Add"; this.btnAdd.SetBounds(198, 40, 180, 22);
            this.btnRemove.Name = "btnRemove"; this.btnRemove.Text = "Remove"; this.btnRemove.SetBounds(384, 40, 180, 22);
            this.lstCombinations.Name = "lstCombinations"; this.lstCombinations.SetBounds(570, 40, 180, 22);
            this.lblSourceFields.Name = "lblSourceFields"; this.lblSourceFields.Text = "SourceFields"; this.lblSourceFields.SetBounds(12, 68, 180, 22);
            this.label2.Name = "label2"; this.label2.Text = "2"; this.label2.SetBounds(198, 68, 180, 22);
            this.lblCombinations.Name = "lblCombinations"; this.lblCombinations.Text = "Combinations"; this.lblCombinations.SetBounds(384, 68, 180, 22);
            this.pchkIdAuto.Name = "pchkIdAuto"; this.pchkIdAuto.SetBounds(570, 68, 180, 22);
            this.pnlInfo.Name = "pnlInfo"; this.pnlInfo.SetBounds(12, 96, 180, 22);
            this.lblInfo.Name = "lblInfo"; this.lblInfo.Text = "Info"; this.lblInfo.SetBounds(198, 96, 180, 22);
            this.progressBar1.Name = "progressBar1"; this.progressBar1.SetBounds(384, 96, 180, 22);
            this.btnTest.Name = "btnTest"; this.btnTest.Text = "Test"; this.btnTest.SetBounds(570, 96, 180, 22);
            this.pchkTruncateStrings.Name = "pchkTruncateStrings"; this.pchkTruncateStrings.SetBounds(12, 124, 180, 22);
            this.lblStartId.Name = "lblStartId"; this.lblStartId.Text = "StartId"; this.lblStartId.SetBounds(198, 124, 180, 22);
            this.btnCheck.Name = "btnCheck"; this.btnCheck.Text = "Check"; this.btnCheck.SetBounds(384, 124, 180, 22);
            this.btnCancel.Name = "btnCancel"; this.btnCancel.Text = "Cancel"; this.btnCancel.SetBounds(570, 124, 180, 22);
            this.grpImportType.Name = "grpImportType"; this.grpImportType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Vorhandene aktualisieren"), new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Neu anlegen") }); this.grpImportType.SetBounds(12, 152, 180, 22);
            this.btnSaveInterface.Name = "btnSaveInterface"; this.btnSaveInterface.Text = "SaveInterface"; this.btnSaveInterface.SetBounds(198, 152, 180, 22);
            this.txtStartId.Name = "txtStartId"; this.txtStartId.SetBounds(384, 152, 180, 22);
            this.splitContainerControl1.Name = "splitContainerControl1"; this.splitContainerControl1.SetBounds(570, 152, 180, 22);
            this.splitContainerControl2.Name = "splitContainerControl2"; this.splitContainerControl2.SetBounds(12, 180, 180, 22);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lstSourceFields, this.pnlSelectFields, this.pnlStep, this.lblStep, this.lstTargetFields, this.btnAdd, this.btnRemove, this.lstCombinations, this.lblSourceFields, this.label2, this.lblCombinations, this.pchkIdAuto, this.pnlInfo, this.lblInfo, this.progressBar1, this.btnTest, this.pchkTruncateStrings, this.lblStartId, this.btnCheck, this.btnCancel, this.grpImportType, this.btnSaveInterface, this.txtStartId, this.splitContainerControl1, this.splitContainerControl2 });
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
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Name = "frmExchangeAll2";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
