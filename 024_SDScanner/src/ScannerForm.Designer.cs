namespace SDScanner
{
    partial class ScannerForm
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
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScannerForm));
            this.label5 = new System.Windows.Forms.Label();
            this.autoRotateCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.autoDetectBorderCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.useDuplexCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.showProgressIndicatorUICheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.diagnosticsButton = new DevExpress.XtraEditors.SimpleButton();
            this.heightLabel = new System.Windows.Forms.Label();
            this.widthLabel = new System.Windows.Forms.Label();
            this.blackAndWhiteCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.useUICheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.useAdfCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.scan = new DevExpress.XtraEditors.SimpleButton();
            this.selectSource = new DevExpress.XtraEditors.SimpleButton();
            this.useOCR = new DevExpress.XtraEditors.CheckEdit();
            this.btnEditText = new DevExpress.XtraEditors.SimpleButton();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.pcmbPDFGenerationType = new ZallaFen.Controls.IO.SDComboBox();
            this.pcmbOCROptions = new ZallaFen.Controls.IO.SDComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.autoRotateCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoDetectBorderCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDuplexCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showProgressIndicatorUICheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blackAndWhiteCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useUICheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useAdfCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.useOCR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbPDFGenerationType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbOCROptions.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(14, 345);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 2);
            this.label5.TabIndex = 39;
            // 
            // autoRotateCheckBox
            // 
            this.autoRotateCheckBox.Location = new System.Drawing.Point(14, 325);
            this.autoRotateCheckBox.Name = "autoRotateCheckBox";
            this.autoRotateCheckBox.Properties.Caption = "Auto Rotation";
            this.autoRotateCheckBox.Size = new System.Drawing.Size(104, 18);
            toolTipTitleItem1.Text = "Dreht das Dokument gegebenenfalls um 180 Grad";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.autoRotateCheckBox.SuperTip = superToolTip1;
            this.autoRotateCheckBox.TabIndex = 38;
            // 
            // autoDetectBorderCheckBox
            // 
            this.autoDetectBorderCheckBox.Location = new System.Drawing.Point(14, 302);
            this.autoDetectBorderCheckBox.Name = "autoDetectBorderCheckBox";
            this.autoDetectBorderCheckBox.Properties.Caption = "Auto Grenzen";
            this.autoDetectBorderCheckBox.Size = new System.Drawing.Size(119, 18);
            toolTipTitleItem2.Text = "Identifiziert automatisch die Grenzen des Dokumentes (wenn kein A4 Papier vorliegt" +
                ")";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.autoDetectBorderCheckBox.SuperTip = superToolTip2;
            this.autoDetectBorderCheckBox.TabIndex = 37;
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Location = new System.Drawing.Point(14, 297);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 2);
            this.label4.TabIndex = 36;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(14, 227);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 2);
            this.label3.TabIndex = 35;
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(14, 179);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 2);
            this.label2.TabIndex = 34;
            // 
            // useDuplexCheckBox
            // 
            this.useDuplexCheckBox.Location = new System.Drawing.Point(14, 159);
            this.useDuplexCheckBox.Name = "useDuplexCheckBox";
            this.useDuplexCheckBox.Properties.Caption = "Duplex verwenden";
            this.useDuplexCheckBox.Size = new System.Drawing.Size(119, 18);
            this.useDuplexCheckBox.TabIndex = 33;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(14, 131);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 2);
            this.label1.TabIndex = 32;
            // 
            // showProgressIndicatorUICheckBox
            // 
            this.showProgressIndicatorUICheckBox.EditValue = true;
            this.showProgressIndicatorUICheckBox.Location = new System.Drawing.Point(14, 207);
            this.showProgressIndicatorUICheckBox.Name = "showProgressIndicatorUICheckBox";
            this.showProgressIndicatorUICheckBox.Properties.Caption = "Fortschritt anzeigen";
            this.showProgressIndicatorUICheckBox.Size = new System.Drawing.Size(129, 18);
            this.showProgressIndicatorUICheckBox.TabIndex = 31;
            // 
            // diagnosticsButton
            // 
            this.diagnosticsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.diagnosticsButton.Location = new System.Drawing.Point(14, 566);
            this.diagnosticsButton.Name = "diagnosticsButton";
            this.diagnosticsButton.Size = new System.Drawing.Size(117, 40);
            this.diagnosticsButton.TabIndex = 25;
            this.diagnosticsButton.Text = "Diagnose";
            this.diagnosticsButton.Click += new System.EventHandler(this.diagnosticsButton_Click);
            // 
            // heightLabel
            // 
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new System.Drawing.Point(14, 274);
            this.heightLabel.Name = "heightLabel";
            this.heightLabel.Size = new System.Drawing.Size(32, 13);
            this.heightLabel.TabIndex = 29;
            this.heightLabel.Text = "Höhe";
            // 
            // widthLabel
            // 
            this.widthLabel.AutoSize = true;
            this.widthLabel.Location = new System.Drawing.Point(14, 258);
            this.widthLabel.Name = "widthLabel";
            this.widthLabel.Size = new System.Drawing.Size(35, 13);
            this.widthLabel.TabIndex = 28;
            this.widthLabel.Text = "Breite";
            // 
            // blackAndWhiteCheckBox
            // 
            this.blackAndWhiteCheckBox.Location = new System.Drawing.Point(14, 232);
            this.blackAndWhiteCheckBox.Name = "blackAndWhiteCheckBox";
            this.blackAndWhiteCheckBox.Properties.Caption = "Schwarz / Weiß";
            this.blackAndWhiteCheckBox.Size = new System.Drawing.Size(117, 18);
            this.blackAndWhiteCheckBox.TabIndex = 27;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(14, 457);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(117, 53);
            this.saveButton.TabIndex = 23;
            this.saveButton.Text = "Speichern";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // useUICheckBox
            // 
            this.useUICheckBox.Location = new System.Drawing.Point(14, 184);
            this.useUICheckBox.Name = "useUICheckBox";
            this.useUICheckBox.Properties.Caption = "UI verwenden";
            this.useUICheckBox.Size = new System.Drawing.Size(117, 18);
            toolTipTitleItem3.Text = "Das Interfache (Oberfläche) des Scanners verwenden für erweiterte Einstellungen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.useUICheckBox.SuperTip = superToolTip3;
            this.useUICheckBox.TabIndex = 26;
            // 
            // useAdfCheckBox
            // 
            this.useAdfCheckBox.Location = new System.Drawing.Point(14, 136);
            this.useAdfCheckBox.Name = "useAdfCheckBox";
            this.useAdfCheckBox.Properties.Caption = "Einzug verwenden";
            this.useAdfCheckBox.Size = new System.Drawing.Size(117, 18);
            this.useAdfCheckBox.TabIndex = 24;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.pictureBox1.Location = new System.Drawing.Point(149, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(465, 596);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(174, 26);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(173, 22);
            this.toolStripMenuItem1.Text = "Auswahl speichern";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // scan
            // 
            this.scan.Location = new System.Drawing.Point(14, 66);
            this.scan.Name = "scan";
            this.scan.Size = new System.Drawing.Size(117, 53);
            this.scan.TabIndex = 21;
            this.scan.Text = "Scan";
            this.scan.Click += new System.EventHandler(this.scan_Click);
            // 
            // selectSource
            // 
            this.selectSource.Location = new System.Drawing.Point(14, 12);
            this.selectSource.Name = "selectSource";
            this.selectSource.Size = new System.Drawing.Size(117, 48);
            this.selectSource.TabIndex = 20;
            this.selectSource.Text = "Auswahl Scanner";
            this.selectSource.Click += new System.EventHandler(this.selectSource_Click);
            // 
            // useOCR
            // 
            this.useOCR.EditValue = true;
            this.useOCR.Location = new System.Drawing.Point(14, 350);
            this.useOCR.Name = "useOCR";
            this.useOCR.Properties.Caption = "OCR verwenden";
            this.useOCR.Size = new System.Drawing.Size(117, 18);
            toolTipTitleItem4.Text = "OCR - optical character recognisation";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Texterkennung verwenden";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem1);
            this.useOCR.SuperTip = superToolTip4;
            this.useOCR.TabIndex = 40;
            // 
            // btnEditText
            // 
            this.btnEditText.Location = new System.Drawing.Point(14, 398);
            this.btnEditText.Name = "btnEditText";
            this.btnEditText.Size = new System.Drawing.Size(117, 27);
            this.btnEditText.TabIndex = 41;
            this.btnEditText.Text = "OCR Text bearbeiten";
            this.btnEditText.Click += new System.EventHandler(this.btnEditText_Click);
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Money Twins";
            // 
            // pcmbPDFGenerationType
            // 
            this.pcmbPDFGenerationType.DataField = "";
            this.pcmbPDFGenerationType.DataSource = null;
            this.pcmbPDFGenerationType.DisplayMember = "Description";
            this.pcmbPDFGenerationType.EditValueAsSelected = false;
            this.pcmbPDFGenerationType.Location = new System.Drawing.Point(14, 517);
            this.pcmbPDFGenerationType.MaxLength = 0;
            this.pcmbPDFGenerationType.Name = "pcmbPDFGenerationType";
            this.pcmbPDFGenerationType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbPDFGenerationType.ReadOnly = false;
            this.pcmbPDFGenerationType.Size = new System.Drawing.Size(117, 20);
            this.pcmbPDFGenerationType.TabIndex = 42;
            this.pcmbPDFGenerationType.TypeCode = 0;
            this.pcmbPDFGenerationType.ValueMember = "ID";
            // 
            // pcmbOCROptions
            // 
            this.pcmbOCROptions.DataField = "";
            this.pcmbOCROptions.DataSource = null;
            this.pcmbOCROptions.DisplayMember = "Description";
            this.pcmbOCROptions.EditValueAsSelected = false;
            this.pcmbOCROptions.Location = new System.Drawing.Point(14, 372);
            this.pcmbOCROptions.MaxLength = 0;
            this.pcmbOCROptions.Name = "pcmbOCROptions";
            this.pcmbOCROptions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbOCROptions.ReadOnly = false;
            this.pcmbOCROptions.Size = new System.Drawing.Size(117, 20);
            this.pcmbOCROptions.TabIndex = 43;
            this.pcmbOCROptions.TypeCode = 0;
            this.pcmbOCROptions.ValueMember = "ID";
            this.pcmbOCROptions.SelectedIndexChanged += new System.EventHandler(this.pcmbOCROptions_SelectedIndexChanged);
            // 
            // ScannerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 618);
            this.Controls.Add(this.pcmbOCROptions);
            this.Controls.Add(this.pcmbPDFGenerationType);
            this.Controls.Add(this.btnEditText);
            this.Controls.Add(this.useOCR);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.autoRotateCheckBox);
            this.Controls.Add(this.autoDetectBorderCheckBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.useDuplexCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.showProgressIndicatorUICheckBox);
            this.Controls.Add(this.diagnosticsButton);
            this.Controls.Add(this.heightLabel);
            this.Controls.Add(this.widthLabel);
            this.Controls.Add(this.blackAndWhiteCheckBox);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.useUICheckBox);
            this.Controls.Add(this.useAdfCheckBox);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.scan);
            this.Controls.Add(this.selectSource);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LookAndFeel.SkinName = "Money Twins";
            this.Name = "ScannerForm";
            this.Text = "Scanner";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScannerForm_FormClosing);
            this.Load += new System.EventHandler(this.ScannerForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ScannerForm_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.autoRotateCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoDetectBorderCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDuplexCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showProgressIndicatorUICheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blackAndWhiteCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useUICheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useAdfCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.useOCR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbPDFGenerationType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbOCROptions.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.CheckEdit autoRotateCheckBox;
        private DevExpress.XtraEditors.CheckEdit autoDetectBorderCheckBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.CheckEdit useDuplexCheckBox;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.CheckEdit showProgressIndicatorUICheckBox;
        private DevExpress.XtraEditors.SimpleButton diagnosticsButton;
        private System.Windows.Forms.Label heightLabel;
        private System.Windows.Forms.Label widthLabel;
        private DevExpress.XtraEditors.CheckEdit blackAndWhiteCheckBox;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraEditors.CheckEdit useUICheckBox;
        private DevExpress.XtraEditors.CheckEdit useAdfCheckBox;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.SimpleButton scan;
        private DevExpress.XtraEditors.SimpleButton selectSource;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private DevExpress.XtraEditors.CheckEdit useOCR;
        private DevExpress.XtraEditors.SimpleButton btnEditText;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private ZallaFen.Controls.IO.SDComboBox pcmbPDFGenerationType;
        private ZallaFen.Controls.IO.SDComboBox pcmbOCROptions;
    }
}
