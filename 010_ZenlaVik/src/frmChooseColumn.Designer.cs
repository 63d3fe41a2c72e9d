namespace ZenlaVik
{
    partial class frmChooseColumn
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbFields = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnProcessOk = new DevExpress.XtraEditors.SimpleButton();
            this.lblColumn = new DevExpress.XtraEditors.LabelControl();
            this.btnProcessCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFields.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbFields
            // 
            this.cmbFields.Location = new System.Drawing.Point(12, 33);
            this.cmbFields.Name = "cmbFields";
            this.cmbFields.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFields.Size = new System.Drawing.Size(155, 21);
            this.cmbFields.TabIndex = 0;
            // 
            // btnProcessOk
            // 
            this.btnProcessOk.Location = new System.Drawing.Point(89, 59);
            this.btnProcessOk.Name = "btnProcessOk";
            this.btnProcessOk.Size = new System.Drawing.Size(78, 23);
            this.btnProcessOk.TabIndex = 1;
            this.btnProcessOk.Text = "übernehmen";
            this.btnProcessOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblColumn
            // 
            this.lblColumn.Location = new System.Drawing.Point(12, 14);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new System.Drawing.Size(81, 14);
            this.lblColumn.TabIndex = 2;
            this.lblColumn.Text = "Spalte wählen:";
            // 
            // btnProcessCancel
            // 
            this.btnProcessCancel.Location = new System.Drawing.Point(8, 59);
            this.btnProcessCancel.Name = "btnProcessCancel";
            this.btnProcessCancel.Size = new System.Drawing.Size(75, 23);
            this.btnProcessCancel.TabIndex = 3;
            this.btnProcessCancel.Text = "abbrechen";
            this.btnProcessCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmChooseColumn
            // 
            this.ClientSize = new System.Drawing.Size(180, 92);
            this.ControlBox = false;
            this.Controls.Add(this.btnProcessCancel);
            this.Controls.Add(this.lblColumn);
            this.Controls.Add(this.btnProcessOk);
            this.Controls.Add(this.cmbFields);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmChooseColumn";
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Spalte wählen";
            this.Load += new System.EventHandler(this.frmChooseColumn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbFields.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit cmbFields;
        private DevExpress.XtraEditors.SimpleButton btnProcessOk;
        private DevExpress.XtraEditors.LabelControl lblColumn;
        private DevExpress.XtraEditors.SimpleButton btnProcessCancel;
    }
}
