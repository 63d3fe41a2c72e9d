using ZallaFen.Controls.IO;

namespace ZallaFen
{
	partial class frmGridUnboundColumns
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private SDListBox lstItems;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
		private DevExpress.XtraEditors.SimpleButton btnAdd;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private SDComboBox cmbColumnType;
		private DevExpress.XtraEditors.LabelControl lblCondition;
		private DevExpress.XtraEditors.SimpleButton btnExpressionEditor;
		private DevExpress.XtraEditors.LabelControl lblExpression;
		private SDTextBox ptxtExpression;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private SDTextBox ptxtFormatstring;
		private SDTextBox ptxtCaption;

		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.lstItems = new SDListBox();
			this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtCaption = new SDTextBox();
			this.btnExpressionEditor = new DevExpress.XtraEditors.SimpleButton();
			this.lblExpression = new DevExpress.XtraEditors.LabelControl();
			this.ptxtExpression = new SDTextBox();
			this.cmbColumnType = new SDComboBox();
			this.lblCondition = new DevExpress.XtraEditors.LabelControl();
			this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.ptxtFormatstring = new SDTextBox();
			((System.ComponentModel.ISupportInitialize)(this.lstItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
			this.splitContainerControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtCaption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtExpression.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbColumnType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtFormatstring.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnCheck.Location = new System.Drawing.Point(411, 177);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(75, 23);
			this.btnCheck.TabIndex = 3;
			this.btnCheck.Text = "Übernehmen";
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// lstItems
			// 
			this.lstItems.AutoItemSize = false;
			this.lstItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstItems.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
			this.lstItems.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
			this.lstItems.Location = new System.Drawing.Point(0, 0);
			this.lstItems.Name = "lstItems";
			this.lstItems.Size = new System.Drawing.Size(185, 159);
			this.lstItems.TabIndex = 0;
			this.lstItems.SelectedIndexChanged += new System.EventHandler(this.lstItems_SelectedIndexChanged);
			// 
			// splitContainerControl
			// 
			this.splitContainerControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.splitContainerControl.Location = new System.Drawing.Point(12, 12);
			this.splitContainerControl.Name = "splitContainerControl";
			this.splitContainerControl.Panel1.Controls.Add(this.lstItems);
			this.splitContainerControl.Panel1.Text = "Panel1";
			this.splitContainerControl.Panel2.Controls.Add(this.labelControl2);
			this.splitContainerControl.Panel2.Controls.Add(this.ptxtFormatstring);
			this.splitContainerControl.Panel2.Controls.Add(this.labelControl1);
			this.splitContainerControl.Panel2.Controls.Add(this.ptxtCaption);
			this.splitContainerControl.Panel2.Controls.Add(this.btnExpressionEditor);
			this.splitContainerControl.Panel2.Controls.Add(this.lblExpression);
			this.splitContainerControl.Panel2.Controls.Add(this.ptxtExpression);
			this.splitContainerControl.Panel2.Controls.Add(this.cmbColumnType);
			this.splitContainerControl.Panel2.Controls.Add(this.lblCondition);
			this.splitContainerControl.Panel2.Text = "Panel2";
			this.splitContainerControl.Size = new System.Drawing.Size(480, 159);
			this.splitContainerControl.SplitterPosition = 185;
			this.splitContainerControl.TabIndex = 0;
			this.splitContainerControl.Text = "splitContainerControl1";
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(18, 17);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(60, 13);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Bezeichnung";
			// 
			// ptxtCaption
			// 
			this.ptxtCaption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtCaption.DataField = "";
			this.ptxtCaption.Location = new System.Drawing.Point(90, 14);
			this.ptxtCaption.MaxLength = 15;
			this.ptxtCaption.Name = "ptxtCaption";
			this.ptxtCaption.Properties.MaxLength = 15;
			this.ptxtCaption.Size = new System.Drawing.Size(162, 20);
			this.ptxtCaption.TabIndex = 1;
			this.ptxtCaption.TypeCode = 0;
			// 
			// btnExpressionEditor
			// 
			this.btnExpressionEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnExpressionEditor.Location = new System.Drawing.Point(258, 79);
			this.btnExpressionEditor.Name = "btnExpressionEditor";
			this.btnExpressionEditor.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem1.Text = "Ausdruck im Editor bearbeiten";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnExpressionEditor.SuperTip = superToolTip1;
			this.btnExpressionEditor.TabIndex = 5;
			this.btnExpressionEditor.Text = "...";
			this.btnExpressionEditor.Click += new System.EventHandler(this.btnExpressionEditor_Click);
			// 
			// lblExpression
			// 
			this.lblExpression.Location = new System.Drawing.Point(18, 83);
			this.lblExpression.Name = "lblExpression";
			this.lblExpression.Size = new System.Drawing.Size(50, 13);
			this.lblExpression.TabIndex = 4;
			this.lblExpression.Text = "Bedingung";
			// 
			// ptxtExpression
			// 
			this.ptxtExpression.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtExpression.DataField = "";
			this.ptxtExpression.Location = new System.Drawing.Point(90, 80);
			this.ptxtExpression.MaxLength = 15;
			this.ptxtExpression.Name = "ptxtExpression";
			this.ptxtExpression.Properties.MaxLength = 15;
			this.ptxtExpression.Size = new System.Drawing.Size(162, 20);
			this.ptxtExpression.TabIndex = 6;
			this.ptxtExpression.TypeCode = 0;
			// 
			// cmbColumnType
			// 
			this.cmbColumnType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cmbColumnType.DataField = "";
			this.cmbColumnType.DataSource = null;
			this.cmbColumnType.DisplayMember = "";
			this.cmbColumnType.EditValueAsSelected = false;
			this.cmbColumnType.Location = new System.Drawing.Point(90, 47);
			this.cmbColumnType.MaxLength = 40;
			this.cmbColumnType.Name = "cmbColumnType";
			this.cmbColumnType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbColumnType.Properties.MaxLength = 40;
			this.cmbColumnType.ReadOnly = false;
			this.cmbColumnType.Size = new System.Drawing.Size(162, 20);
			this.cmbColumnType.TabIndex = 3;
			this.cmbColumnType.TypeCode = 0;
			this.cmbColumnType.ValueMember = "";
			this.cmbColumnType.SelectedValueChanged += new System.EventHandler(this.cmbCondition_SelectedValueChanged);
			// 
			// lblCondition
			// 
			this.lblCondition.Location = new System.Drawing.Point(18, 50);
			this.lblCondition.Name = "lblCondition";
			this.lblCondition.Size = new System.Drawing.Size(52, 13);
			this.lblCondition.TabIndex = 2;
			this.lblCondition.Text = "Spaltentyp";
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnAdd.Location = new System.Drawing.Point(12, 177);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem2.Text = "berechnete Spalte hinzufügen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnAdd.SuperTip = superToolTip2;
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "+";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnDelete.Location = new System.Drawing.Point(38, 177);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(20, 20);
			toolTipTitleItem3.Text = "berechnete Spalte löschen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnDelete.SuperTip = superToolTip3;
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Text = "-";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(18, 116);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(34, 13);
			this.labelControl2.TabIndex = 7;
			this.labelControl2.Text = "Format";
			// 
			// ptxtFormatstring
			// 
			this.ptxtFormatstring.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtFormatstring.DataField = "";
			this.ptxtFormatstring.Location = new System.Drawing.Point(90, 113);
			this.ptxtFormatstring.MaxLength = 15;
			this.ptxtFormatstring.Name = "ptxtFormatstring";
			this.ptxtFormatstring.Properties.MaxLength = 15;
			this.ptxtFormatstring.Size = new System.Drawing.Size(162, 20);
			this.ptxtFormatstring.TabIndex = 8;
			this.ptxtFormatstring.TypeCode = 0;
			// 
			// frmGridUnboundColumns
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(504, 207);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.splitContainerControl);
			this.Controls.Add(this.btnCheck);
			this.Name = "frmGridUnboundColumns";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "berechnete Spalten";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmGridUnboundColumns_Load);
			((System.ComponentModel.ISupportInitialize)(this.lstItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
			this.splitContainerControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtCaption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtExpression.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbColumnType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtFormatstring.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
