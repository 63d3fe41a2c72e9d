namespace IxneVex
{
    partial class frmTeam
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
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.sdDoubleListBox1 = new ZallaFen.Controls.IO.SDDoubleListBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnDeleteTeam = new DevExpress.XtraEditors.SimpleButton();
            this.btnCreateTeam = new DevExpress.XtraEditors.SimpleButton();
            this.lblIdEmployee = new System.Windows.Forms.Label();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.pcbiTeam = new ZallaFen.Controls.IO.SDCombiBox();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sdDoubleListBox1
            // 
            this.sdDoubleListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.sdDoubleListBox1.dataTableSelectedItems = null;
            this.sdDoubleListBox1.Location = new System.Drawing.Point(5, 36);
            this.sdDoubleListBox1.Name = "sdDoubleListBox1";
            this.sdDoubleListBox1.Size = new System.Drawing.Size(277, 177);
            this.sdDoubleListBox1.TabIndex = 0;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnDeleteTeam);
            this.panelControl1.Controls.Add(this.btnCreateTeam);
            this.panelControl1.Controls.Add(this.lblIdEmployee);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Controls.Add(this.pcbiTeam);
            this.panelControl1.Controls.Add(this.btnCheck);
            this.panelControl1.Controls.Add(this.sdDoubleListBox1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(287, 267);
            this.panelControl1.TabIndex = 1;
            // 
            // btnDeleteTeam
            // 
            this.btnDeleteTeam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteTeam.Location = new System.Drawing.Point(256, 6);
            this.btnDeleteTeam.Name = "btnDeleteTeam";
            this.btnDeleteTeam.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem1.Text = "aktuelles Team löschen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnDeleteTeam.SuperTip = superToolTip1;
            this.btnDeleteTeam.TabIndex = 1047;
            this.btnDeleteTeam.Click += new System.EventHandler(this.btnDeleteTeam_Click);
            // 
            // btnCreateTeam
            // 
            this.btnCreateTeam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateTeam.Location = new System.Drawing.Point(229, 6);
            this.btnCreateTeam.Name = "btnCreateTeam";
            this.btnCreateTeam.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem2.Text = "neues Team erstellen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCreateTeam.SuperTip = superToolTip2;
            this.btnCreateTeam.TabIndex = 1046;
            this.btnCreateTeam.Text = "...";
            this.btnCreateTeam.Click += new System.EventHandler(this.btnCreateTeam_Click);
            // 
            // lblIdEmployee
            // 
            this.lblIdEmployee.Location = new System.Drawing.Point(10, 9);
            this.lblIdEmployee.Name = "lblIdEmployee";
            this.lblIdEmployee.Size = new System.Drawing.Size(38, 18);
            this.lblIdEmployee.TabIndex = 1006;
            this.lblIdEmployee.Text = "Team";
            this.lblIdEmployee.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(185, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pcbiTeam
            // 
            this.pcbiTeam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbiTeam.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiTeam.Appearance.Options.UseBackColor = true;
            this.pcbiTeam.DataField = "IdEmployee";
            this.pcbiTeam.DataSource = null;
            this.pcbiTeam.DisplayMember = "";
            this.pcbiTeam.Location = new System.Drawing.Point(51, 5);
            this.pcbiTeam.Modified = false;
            this.pcbiTeam.Name = "pcbiTeam";
            this.pcbiTeam.ReadOnly = false;
            this.pcbiTeam.Size = new System.Drawing.Size(170, 26);
            this.pcbiTeam.SizeCombo = ((ushort)(90));
            this.pcbiTeam.TabIndex = 1005;
            this.pcbiTeam.ValueMember = "";
            this.pcbiTeam.Text_Changed += new System.EventHandler(this.pcbiTeam_Text_Changed);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(235, 222);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            this.btnCheck.TabIndex = 1;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // frmTeam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(287, 267);
            this.Controls.Add(this.panelControl1);
            this.Name = "frmTeam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Team";
            this.Load += new System.EventHandler(this.frmTeam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ZallaFen.Controls.IO.SDDoubleListBox sdDoubleListBox1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Label lblIdEmployee;
        private ZallaFen.Controls.IO.SDCombiBox pcbiTeam;
        private DevExpress.XtraEditors.SimpleButton btnCreateTeam;
        private DevExpress.XtraEditors.SimpleButton btnDeleteTeam;
    }
}
