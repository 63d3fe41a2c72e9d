namespace BelmeTo
{
    partial class frmOpenAI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        DevExpress.XtraEditors.PanelControl panelInput;
        ZallaFen.FlatControls.SDFlatButton btnSend;
        ZallaFen.Controls.IO.TransparentRichTextBox txtInput;
        ZallaFen.FlatControls.SDFlatButton btnClearClient;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController;
        private DevExpress.XtraEditors.PanelControl panelControlEngine;
        private ZallaFen.Controls.IO.SDComboBox comboBoxEngines;
        private DevExpress.XtraEditors.LabelControl labelControlEngine;
        private ZallaFen.FlatControls.SDFlatButton btnGoOn;
        private ZallaFen.FlatControls.SDFlatTextBox ptxtMessagesCount;


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            this.panelInput = new DevExpress.XtraEditors.PanelControl();
            this.panelControlInput = new DevExpress.XtraEditors.PanelControl();
            this.btnFile = new System.Windows.Forms.Button();
            this.txtInput = new ZallaFen.Controls.IO.TransparentRichTextBox();
            this.lblPlaceholder = new System.Windows.Forms.Label();
            this.lblCharacterCount = new System.Windows.Forms.Label();
            this.ptxtMessagesCount = new ZallaFen.FlatControls.SDFlatTextBox();
            this.btnGoOn = new ZallaFen.FlatControls.SDFlatButton();
            this.btnClearClient = new ZallaFen.FlatControls.SDFlatButton();
            this.btnSend = new ZallaFen.FlatControls.SDFlatButton();
            this.defaultToolTipController = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.panelControlEngine = new DevExpress.XtraEditors.PanelControl();
            this.lblTemperature = new DevExpress.XtraEditors.LabelControl();
            this.trackBarTemperature = new DevExpress.XtraEditors.TrackBarControl();
            this.comboBoxEngines = new ZallaFen.Controls.IO.SDComboBox();
            this.labelControlEngine = new DevExpress.XtraEditors.LabelControl();
            this.panelMessages = new ZallaFen.Controls.IO.SDFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.panelInput)).BeginInit();
            this.panelInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlInput)).BeginInit();
            this.panelControlInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlEngine)).BeginInit();
            this.panelControlEngine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTemperature.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEngines.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelInput
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.panelInput, DevExpress.Utils.DefaultBoolean.Default);
            this.panelInput.Controls.Add(this.panelControlInput);
            this.panelInput.Controls.Add(this.ptxtMessagesCount);
            this.panelInput.Controls.Add(this.btnGoOn);
            this.panelInput.Controls.Add(this.btnClearClient);
            this.panelInput.Controls.Add(this.btnSend);
            this.panelInput.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelInput.Location = new System.Drawing.Point(0, 345);
            this.panelInput.Name = "panelInput";
            this.panelInput.Size = new System.Drawing.Size(431, 73);
            this.panelInput.TabIndex = 1;
            // 
            // panelControlInput
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.panelControlInput, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControlInput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlInput.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControlInput.Appearance.Options.UseBackColor = true;
            this.panelControlInput.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlInput.Controls.Add(this.btnFile);
            this.panelControlInput.Controls.Add(this.txtInput);
            this.panelControlInput.Controls.Add(this.lblPlaceholder);
            this.panelControlInput.Controls.Add(this.lblCharacterCount);
            this.panelControlInput.Location = new System.Drawing.Point(51, 6);
            this.panelControlInput.Name = "panelControlInput";
            this.panelControlInput.Size = new System.Drawing.Size(329, 61);
            this.panelControlInput.TabIndex = 6;
            // 
            // btnFile
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.btnFile, DevExpress.Utils.DefaultBoolean.Default);
            this.btnFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFile.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFile.Location = new System.Drawing.Point(283, 15);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(40, 40);
            this.btnFile.TabIndex = 7;
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // txtInput
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.txtInput, DevExpress.Utils.DefaultBoolean.Default);
            this.txtInput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInput.Location = new System.Drawing.Point(1, 1);
            this.txtInput.Margin = new System.Windows.Forms.Padding(4);
            this.txtInput.MaxLength = 0;
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(325, 59);
            this.txtInput.TabIndex = 1;
            this.txtInput.Text = "";
            this.txtInput.TextChanged += new System.EventHandler(this.txtInput_TextChanged);
            // 
            // lblPlaceholder
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.lblPlaceholder, DevExpress.Utils.DefaultBoolean.Default);
            this.lblPlaceholder.AutoSize = true;
            this.lblPlaceholder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlaceholder.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblPlaceholder.Location = new System.Drawing.Point(1, 1);
            this.lblPlaceholder.Name = "lblPlaceholder";
            this.lblPlaceholder.Size = new System.Drawing.Size(155, 16);
            this.lblPlaceholder.TabIndex = 5;
            this.lblPlaceholder.Text = "Fragen Sie mich etwas ...";
            // 
            // lblCharacterCount
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.lblCharacterCount, DevExpress.Utils.DefaultBoolean.Default);
            this.lblCharacterCount.AutoSize = true;
            this.lblCharacterCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCharacterCount.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblCharacterCount.Location = new System.Drawing.Point(1, 44);
            this.lblCharacterCount.Name = "lblCharacterCount";
            this.lblCharacterCount.Size = new System.Drawing.Size(42, 13);
            this.lblCharacterCount.TabIndex = 6;
            this.lblCharacterCount.Text = "0/2000";
            // 
            // ptxtMessagesCount
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.ptxtMessagesCount, DevExpress.Utils.DefaultBoolean.Default);
            this.ptxtMessagesCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtMessagesCount.BackColor = System.Drawing.Color.CornflowerBlue;
            this.ptxtMessagesCount.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.ptxtMessagesCount.BorderFocusColor = System.Drawing.Color.LightSteelBlue;
            this.ptxtMessagesCount.BorderRadius = 5;
            this.ptxtMessagesCount.BorderSize = 1;
            this.ptxtMessagesCount.DataField = "";
            this.ptxtMessagesCount.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ptxtMessagesCount.ForeColor = System.Drawing.Color.White;
            this.ptxtMessagesCount.Location = new System.Drawing.Point(386, 5);
            this.ptxtMessagesCount.Margin = new System.Windows.Forms.Padding(4);
            this.ptxtMessagesCount.MaxLength = 32767;
            this.ptxtMessagesCount.Multiline = false;
            this.ptxtMessagesCount.Name = "ptxtMessagesCount";
            this.ptxtMessagesCount.Padding = new System.Windows.Forms.Padding(5);
            this.ptxtMessagesCount.PasswordChar = false;
            this.ptxtMessagesCount.PlaceholderColor = System.Drawing.Color.DarkGray;
            this.ptxtMessagesCount.PlaceholderText = "";
            this.ptxtMessagesCount.Size = new System.Drawing.Size(40, 21);
            toolTipTitleItem1.Text = "Anzahl von weiteren möglichen Fragen, bis das Gespräch zurückgesetzt wird";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.defaultToolTipController.SetSuperTip(this.ptxtMessagesCount, superToolTip1);
            this.ptxtMessagesCount.TabIndex = 4;
            this.ptxtMessagesCount.Texts = " 1 / 20";
            this.ptxtMessagesCount.TypeCode = 0;
            this.ptxtMessagesCount.UnderlinedStyle = false;
            // 
            // btnGoOn
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.btnGoOn, DevExpress.Utils.DefaultBoolean.Default);
            this.btnGoOn.BackColor = System.Drawing.Color.CornflowerBlue;
            this.btnGoOn.BackgroundColor = System.Drawing.Color.CornflowerBlue;
            this.btnGoOn.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.btnGoOn.BorderRadius = 5;
            this.btnGoOn.BorderSize = 1;
            this.btnGoOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGoOn.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGoOn.ForeColor = System.Drawing.Color.White;
            this.btnGoOn.Location = new System.Drawing.Point(5, 4);
            this.btnGoOn.Name = "btnGoOn";
            this.btnGoOn.Size = new System.Drawing.Size(40, 22);
            toolTipTitleItem2.Text = "Die Antwort ist noch nicht vollständig";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "mit diesem Button wird der Rest der Antwort angefragt";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem1);
            this.defaultToolTipController.SetSuperTip(this.btnGoOn, superToolTip2);
            this.btnGoOn.TabIndex = 3;
            this.btnGoOn.Text = "Weiter";
            this.btnGoOn.TextColor = System.Drawing.Color.White;
            this.btnGoOn.UseVisualStyleBackColor = false;
            this.btnGoOn.Click += new System.EventHandler(this.btnGoOn_Click);
            // 
            // btnClearClient
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.btnClearClient, DevExpress.Utils.DefaultBoolean.Default);
            this.btnClearClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClearClient.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.btnClearClient.BackgroundColor = System.Drawing.Color.MediumSlateBlue;
            this.btnClearClient.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.btnClearClient.BorderRadius = 5;
            this.btnClearClient.BorderSize = 1;
            this.btnClearClient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearClient.ForeColor = System.Drawing.Color.White;
            this.btnClearClient.Location = new System.Drawing.Point(5, 27);
            this.btnClearClient.Name = "btnClearClient";
            this.btnClearClient.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "neue Unterhaltung beginnen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.defaultToolTipController.SetSuperTip(this.btnClearClient, superToolTip3);
            this.btnClearClient.TabIndex = 2;
            this.btnClearClient.TextColor = System.Drawing.Color.White;
            this.btnClearClient.UseVisualStyleBackColor = false;
            this.btnClearClient.Click += new System.EventHandler(this.btnClearClient_Click);
            // 
            // btnSend
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.btnSend, DevExpress.Utils.DefaultBoolean.Default);
            this.btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSend.BackColor = System.Drawing.Color.MediumSlateBlue;
            this.btnSend.BackgroundColor = System.Drawing.Color.MediumSlateBlue;
            this.btnSend.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.btnSend.BorderRadius = 5;
            this.btnSend.BorderSize = 1;
            this.btnSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSend.ForeColor = System.Drawing.Color.White;
            this.btnSend.Location = new System.Drawing.Point(386, 27);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Anfrage absenden";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.defaultToolTipController.SetSuperTip(this.btnSend, superToolTip4);
            this.btnSend.TabIndex = 0;
            this.btnSend.TextColor = System.Drawing.Color.White;
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // panelControlEngine
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.panelControlEngine, DevExpress.Utils.DefaultBoolean.Default);
            this.panelControlEngine.Controls.Add(this.lblTemperature);
            this.panelControlEngine.Controls.Add(this.trackBarTemperature);
            this.panelControlEngine.Controls.Add(this.comboBoxEngines);
            this.panelControlEngine.Controls.Add(this.labelControlEngine);
            this.panelControlEngine.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlEngine.Location = new System.Drawing.Point(0, 0);
            this.panelControlEngine.Name = "panelControlEngine";
            this.panelControlEngine.Size = new System.Drawing.Size(431, 36);
            this.panelControlEngine.TabIndex = 2;
            // 
            // lblTemperature
            // 
            this.lblTemperature.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblTemperature.Appearance.Options.UseFont = true;
            this.lblTemperature.Location = new System.Drawing.Point(198, 12);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(72, 14);
            this.lblTemperature.TabIndex = 3;
            this.lblTemperature.Text = "Ausgewogen";
            // 
            // trackBarTemperature
            // 
            this.trackBarTemperature.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarTemperature.EditValue = 5;
            this.trackBarTemperature.Location = new System.Drawing.Point(282, 5);
            this.trackBarTemperature.Name = "trackBarTemperature";
            this.trackBarTemperature.Properties.AutoSize = false;
            this.trackBarTemperature.Size = new System.Drawing.Size(137, 26);
            toolTipTitleItem5.Text = "Geringe Werte sind mehr genau\r\nHohe Werte sind mehr kreativ";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.trackBarTemperature.SuperTip = superToolTip5;
            this.trackBarTemperature.TabIndex = 2;
            this.trackBarTemperature.Value = 5;
            this.trackBarTemperature.EditValueChanged += new System.EventHandler(this.trackBarTemperature_EditValueChanged);
            // 
            // comboBoxEngines
            // 
            this.comboBoxEngines.DataField = "";
            this.comboBoxEngines.DataSource = null;
            this.comboBoxEngines.DisplayMember = "";
            this.comboBoxEngines.EditValueAsSelected = false;
            this.comboBoxEngines.Location = new System.Drawing.Point(61, 9);
            this.comboBoxEngines.MaxLength = 0;
            this.comboBoxEngines.Name = "comboBoxEngines";
            this.comboBoxEngines.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEngines.ReadOnly = false;
            this.comboBoxEngines.Size = new System.Drawing.Size(125, 20);
            this.comboBoxEngines.TabIndex = 1;
            this.comboBoxEngines.TypeCode = 0;
            this.comboBoxEngines.UseParentFont = true;
            this.comboBoxEngines.ValueMember = "";
            this.comboBoxEngines.SelectedIndexChanged += new System.EventHandler(this.comboBoxEngines_SelectedIndexChanged);
            // 
            // labelControlEngine
            // 
            this.labelControlEngine.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControlEngine.Appearance.Options.UseFont = true;
            this.labelControlEngine.Location = new System.Drawing.Point(13, 12);
            this.labelControlEngine.Name = "labelControlEngine";
            this.labelControlEngine.Size = new System.Drawing.Size(36, 14);
            this.labelControlEngine.TabIndex = 0;
            this.labelControlEngine.Text = "Model:";
            // 
            // panelMessages
            // 
            this.defaultToolTipController.SetAllowHtmlText(this.panelMessages, DevExpress.Utils.DefaultBoolean.Default);
            this.panelMessages.AutoScroll = true;
            this.panelMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMessages.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelMessages.Location = new System.Drawing.Point(0, 36);
            this.panelMessages.Name = "panelMessages";
            this.panelMessages.Size = new System.Drawing.Size(431, 309);
            this.panelMessages.TabIndex = 3;
            this.panelMessages.WrapContents = false;
            // 
            // frmOpenAI
            // 
            this.defaultToolTipController.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.ClientSize = new System.Drawing.Size(431, 418);
            this.Controls.Add(this.panelMessages);
            this.Controls.Add(this.panelInput);
            this.Controls.Add(this.panelControlEngine);
            this.KeyPreview = true;
            this.LookAndFeel.SkinName = "Money Twins";
            this.Name = "frmOpenAI";
            this.Text = "OpenAI Client";
            this.Load += new System.EventHandler(this.frmOpenAI_Load);
            this.ResizeEnd += new System.EventHandler(this.frmOpenAI_ResizeEnd);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmOpenAI_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelInput)).EndInit();
            this.panelInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlInput)).EndInit();
            this.panelControlInput.ResumeLayout(false);
            this.panelControlInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlEngine)).EndInit();
            this.panelControlEngine.ResumeLayout(false);
            this.panelControlEngine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTemperature.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEngines.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZallaFen.Controls.IO.SDFlowLayoutPanel panelMessages;
        private System.Windows.Forms.Label lblPlaceholder;
        private DevExpress.XtraEditors.PanelControl panelControlInput;
        private System.Windows.Forms.Label lblCharacterCount;
        private DevExpress.XtraEditors.LabelControl lblTemperature;
        private DevExpress.XtraEditors.TrackBarControl trackBarTemperature;
        private System.Windows.Forms.Button btnFile;
    }
}
