/*
 * Dialog for viewing and editing the program's ini-backed settings. For most form types it covers
 * one category, chosen by GetCategoryName. For "Setup" it covers every category, using a second
 * combo for the settings of the chosen category. Selecting a setting makes ReadValue find its row
 * in IniEntries, pick one of seven editors with GetControlTypeFromValue, fill that editor's
 * choices and load the stored value while bIsEditorLoading keeps the change events quiet. Editor
 * changes then run through WriteIniValue into SetIniValue, which alters values only in edit mode
 * and marks the form as modified. DetailsUpdate writes the ini file when the check button is
 * pressed or when closing is confirmed with Yes; the search, file pickers and template editors
 * feed their results back into the same editors and so follow the same path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using ZenlaVik;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZallaFen.Datatable;
using ZallaFen.FTP;
using CalreZa;
using DevExpress.XtraEditors;

namespace ZenlaVik
{
    /// <summary>
    /// Settings form driven by the shared AppSettings and the form type string the caller passes
    /// in.
    /// </summary>
    public class frmSetupAll : XtraForm
    {
        /// <summary>
        /// Shared application settings: values are read and written through its IniFileHandler and
        /// IniValues, and its ExHandler shows each exception caught here.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// True while the editors are enabled. SetIniValue changes nothing while it is false, so
        /// values only change after the edit button has been pressed.
        /// </summary>
        private bool mbEditmode;
        /// <summary>
        /// Backing field of IsModified. WriteIniValue sets it after each change it accepts, while
        /// ReadValue, DetailsUpdate and Load clear it. CancelEdit and btnCheck_Click decide what to
        /// do based on it.
        /// </summary>
        private bool mbEditFlag = false;
        /// <summary>
        /// Account table created once in the constructor and used to fill the lookup list for the
        /// account settings.
        /// </summary>
        private ZenlaVik.Tables.Accounts mclsAccounts;
        /// <summary>
        /// Cache for the States property, null until that property is first read.
        /// </summary>
        private DataTable dtStates;
        /// <summary>
        /// Created lazily by IniEntries. ReadValueX reads mHelper.Collection directly, so
        /// IniEntries must have been used before any value is loaded; the normal path ensures this
        /// because the category combos are filled from IniEntries.
        /// </summary>
        private PropertyDescriptionHelper mHelper;
        /// <summary>
        /// Form type given by the caller. "Setup" switches to two-level browsing (category, then
        /// setting); every other value is mapped to a fixed category by GetCategoryName.
        /// </summary>
        private string sFormType = "";
        /// <summary>
        /// Set while ReadValue or ReadValueX fill the editors. WriteIniValue and two change
        /// handlers do nothing while it is true, so loading a setting is never stored as an edit.
        /// </summary>
        private bool bIsEditorLoading = false;

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        /// <summary>
        /// Top combo: the distinct categories when the form type is "Setup", otherwise the settings
        /// of the fixed category listed by DisplayName.
        /// </summary>
        private ZallaFen.Controls.IO.SDComboBox cmbCategories;
        private DevExpress.XtraEditors.LabelControl lblCategory;
        private DevExpress.XtraEditors.PanelControl pnlDetails;
        private DevExpress.XtraEditors.LabelControl lblValue;
        /// <summary>
        /// Plain text editor. Its position and width are the anchor that DetailsDisplay copies to
        /// whichever editor it shows, and the file and config buttons deliver their chosen paths
        /// into it.
        /// </summary>
        private ZallaFen.Controls.IO.SDTextBox txtValue;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        /// <summary>
        /// Read-only description of the current setting, replaced on each load by ReadValueX and
        /// extended with the current path for path settings.
        /// </summary>
        private ZallaFen.Controls.IO.SDMultiLineTextBox txtDescription;
        private ZallaFen.Controls.IO.SDComboBox cmbValue;
        /// <summary>
        /// Shown only for "Setup": lists the settings of the category selected in cmbCategories,
        /// filled by FillComboDetails.
        /// </summary>
        private ZallaFen.Controls.IO.SDComboBox cmbCategoriesDetails;
        /// <summary>
        /// Editor for "DoubleCombo" settings. Its Text carries the stored value itself, both when
        /// ReadValueX loads it and when SetIniValue reads it back.
        /// </summary>
        private ZallaFen.Controls.IO.SDCombiBox pcmbValue;
        private ZallaFen.Controls.SDDateTimePicker dtValue;
        /// <summary>
        /// File/folder/address picker button, hidden by default and shown by ReadValue only for the
        /// settings that have a picker.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnSearchFile;
        /// <summary>
        /// Opens a template editor or the FTP config editor; shown by ReadValue only for the three
        /// templates and the two FTP config settings.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnCreateStatusSheet;
        private DevExpress.XtraEditors.ColorEdit colorEdit;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        /// <summary>
        /// Multi-select list used only for the address category setting; its checked IDs are stored
        /// as a comma-separated list.
        /// </summary>
        private ZallaFen.Controls.IO.SDCheckedComboBox pcmbCheckedValue;
        private DevExpress.XtraEditors.FontEdit cmbFont;
        private System.ComponentModel.IContainer components;

        #region Constructor/Destructor

        /// <summary>
        /// The order matters: SetFormValues runs before InitializeComponent, and SetupForm runs
        /// after it so that it receives the created controls. Resetting IniFileHandler.IsModified
        /// means a later DetailsUpdate writes the file only if something marks it modified after
        /// this point. The form type must be set before Load runs, since Load branches on it.
        /// </summary>
        public frmSetupAll(AppSettings clsX, string sType)
            : base()
        {
            this.mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            this.InitializeComponent();
            this.mclsAppSettings.SetupForm(this);
            this.sFormType = sType;
            mclsAppSettings.IniFileHandler.IsModified = false;
            mclsAccounts = new ZenlaVik.Tables.Accounts(mclsAppSettings.Connection);

        }

        /// <summary>
        /// When disposing, the form is handed to SetIniFormValues before the designer container and
        /// its components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mclsAppSettings.SetIniFormValues(this);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Constructor/Destructor

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The seven value editors share pnlDetails and are positioned by
        /// DetailsDisplay at run time. btnSearchFile and btnCreateStatusSheet start hidden. Each
        /// value editor's change event is wired to a handler that ends in WriteIniValue, and the
        /// category combos' selection events load the chosen setting.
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
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.cmbCategories = new ZallaFen.Controls.IO.SDComboBox();
            this.lblCategory = new DevExpress.XtraEditors.LabelControl();
            this.pnlDetails = new DevExpress.XtraEditors.PanelControl();
            this.cmbFont = new DevExpress.XtraEditors.FontEdit();
            this.pcmbCheckedValue = new ZallaFen.Controls.IO.SDCheckedComboBox();
            this.colorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.btnCreateStatusSheet = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearchFile = new DevExpress.XtraEditors.SimpleButton();
            this.dtValue = new ZallaFen.Controls.SDDateTimePicker();
            this.pcmbValue = new ZallaFen.Controls.IO.SDCombiBox();
            this.cmbValue = new ZallaFen.Controls.IO.SDComboBox();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.txtDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.txtValue = new ZallaFen.Controls.IO.SDTextBox();
            this.lblValue = new DevExpress.XtraEditors.LabelControl();
            this.cmbCategoriesDetails = new ZallaFen.Controls.IO.SDComboBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCategories.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDetails)).BeginInit();
            this.pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFont.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbCheckedValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtValue.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCategoriesDetails.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(278, 249);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(232, 249);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 12;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(12, 249);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Bearbeiten";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnEdit.SuperTip = superToolTip3;
            this.btnEdit.TabIndex = 14;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // cmbCategories
            // 
            this.cmbCategories.DataField = "";
            this.cmbCategories.DataSource = null;
            this.cmbCategories.DisplayMember = "";
            this.cmbCategories.EditValueAsSelected = false;
            this.cmbCategories.Location = new System.Drawing.Point(7, 31);
            this.cmbCategories.MaxLength = 0;
            this.cmbCategories.Name = "cmbCategories";
            this.cmbCategories.Properties.Appearance.Options.UseFont = true;
            this.cmbCategories.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCategories.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbCategories.ReadOnly = false;
            this.cmbCategories.Size = new System.Drawing.Size(236, 21);
            this.cmbCategories.TabIndex = 15;
            this.cmbCategories.TypeCode = 0;
            this.cmbCategories.ValueMember = "";
            this.cmbCategories.SelectedIndexChanged += new System.EventHandler(this.cmbCategories_SelectedIndexChanged);
            // 
            // lblCategory
            // 
            this.lblCategory.Appearance.Options.UseFont = true;
            this.lblCategory.Location = new System.Drawing.Point(12, 12);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(52, 14);
            this.lblCategory.TabIndex = 16;
            this.lblCategory.Text = "Kategorie";
            // 
            // pnlDetails
            // 
            this.pnlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDetails.Controls.Add(this.cmbFont);
            this.pnlDetails.Controls.Add(this.pcmbCheckedValue);
            this.pnlDetails.Controls.Add(this.colorEdit);
            this.pnlDetails.Controls.Add(this.btnCreateStatusSheet);
            this.pnlDetails.Controls.Add(this.btnSearchFile);
            this.pnlDetails.Controls.Add(this.dtValue);
            this.pnlDetails.Controls.Add(this.pcmbValue);
            this.pnlDetails.Controls.Add(this.cmbValue);
            this.pnlDetails.Controls.Add(this.lblDescription);
            this.pnlDetails.Controls.Add(this.txtDescription);
            this.pnlDetails.Controls.Add(this.txtValue);
            this.pnlDetails.Controls.Add(this.lblValue);
            this.pnlDetails.Location = new System.Drawing.Point(7, 83);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(311, 160);
            this.pnlDetails.TabIndex = 17;
            // 
            // cmbFont
            // 
            this.cmbFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFont.EditValue = "";
            this.cmbFont.Location = new System.Drawing.Point(208, 60);
            this.cmbFont.Name = "cmbFont";
            this.cmbFont.Properties.Appearance.Options.UseFont = true;
            this.cmbFont.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFont.Size = new System.Drawing.Size(91, 21);
            this.cmbFont.TabIndex = 77;
            this.cmbFont.EditValueChanged += new System.EventHandler(this.cmbFont_EditValueChanged);
            // 
            // pcmbCheckedValue
            // 
            this.pcmbCheckedValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbCheckedValue.DataBaseType = ZallaFen.DataHandler.SupportedDatabases.MSSQL;
            this.pcmbCheckedValue.DataField = "";
            this.pcmbCheckedValue.DataSource = null;
            this.pcmbCheckedValue.DisplayMember = "";
            this.pcmbCheckedValue.FormatString = "";
            this.pcmbCheckedValue.Location = new System.Drawing.Point(208, 50);
            this.pcmbCheckedValue.Name = "pcmbCheckedValue";
            this.pcmbCheckedValue.Properties.Appearance.Options.UseFont = true;
            this.pcmbCheckedValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbCheckedValue.ReadOnly = false;
            this.pcmbCheckedValue.Size = new System.Drawing.Size(91, 21);
            this.pcmbCheckedValue.TabIndex = 76;
            this.pcmbCheckedValue.TypeCode = 0;
            this.pcmbCheckedValue.ValueMember = "";
            this.pcmbCheckedValue.ValuePraefix = "";
            this.pcmbCheckedValue.EditValueChanged += new System.EventHandler(this.pcmbCheckedValue_EditValueChanged);
            // 
            // colorEdit
            // 
            this.colorEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.colorEdit.EditValue = System.Drawing.Color.Empty;
            this.colorEdit.Location = new System.Drawing.Point(208, 38);
            this.colorEdit.Name = "colorEdit";
            this.colorEdit.Properties.Appearance.Options.UseFont = true;
            this.colorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEdit.Size = new System.Drawing.Size(91, 21);
            this.colorEdit.TabIndex = 75;
            this.colorEdit.EditValueChanged += new System.EventHandler(this.colorEdit_EditValueChanged);
            // 
            // btnCreateStatusSheet
            // 
            this.btnCreateStatusSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateStatusSheet.Location = new System.Drawing.Point(179, 29);
            this.btnCreateStatusSheet.Name = "btnCreateStatusSheet";
            this.btnCreateStatusSheet.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem4.Text = "Vorlage erstellen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnCreateStatusSheet.SuperTip = superToolTip4;
            this.btnCreateStatusSheet.TabIndex = 74;
            this.btnCreateStatusSheet.Visible = false;
            this.btnCreateStatusSheet.Click += new System.EventHandler(this.btnCreateStatusSheet_Click);
            // 
            // btnSearchFile
            // 
            this.btnSearchFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchFile.Location = new System.Drawing.Point(152, 29);
            this.btnSearchFile.Name = "btnSearchFile";
            this.btnSearchFile.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem5.Text = "Pfad / Datei wählen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnSearchFile.SuperTip = superToolTip5;
            this.btnSearchFile.TabIndex = 73;
            this.btnSearchFile.Text = "...";
            this.btnSearchFile.Visible = false;
            this.btnSearchFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // dtValue
            // 
            this.dtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtValue.DataField = "";
            this.dtValue.EditValue = null;
            this.dtValue.Location = new System.Drawing.Point(208, 26);
            this.dtValue.Modified = true;
            this.dtValue.Name = "dtValue";
            this.dtValue.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtValue.Properties.Appearance.Options.UseFont = true;
            this.dtValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtValue.Properties.ShowToday = false;
            this.dtValue.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.dtValue.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtValue.ReadOnly = false;
            this.dtValue.Size = new System.Drawing.Size(91, 21);
            this.dtValue.TabIndex = 72;
            this.dtValue.EditValueChanged += new System.EventHandler(this.dtValue_EditValueChanged);
            // 
            // pcmbValue
            // 
            this.pcmbValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbValue.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcmbValue.Appearance.Options.UseBackColor = true;
            this.pcmbValue.Appearance.Options.UseFont = true;
            this.pcmbValue.DataField = "";
            this.pcmbValue.DataSource = null;
            this.pcmbValue.DisplayMember = "";
            this.pcmbValue.Location = new System.Drawing.Point(208, 13);
            this.pcmbValue.Margin = new System.Windows.Forms.Padding(1);
            this.pcmbValue.Modified = false;
            this.pcmbValue.Name = "pcmbValue";
            this.pcmbValue.ReadOnly = false;
            this.pcmbValue.Size = new System.Drawing.Size(91, 28);
            this.pcmbValue.SizeCombo = ((ushort)(80));
            this.pcmbValue.TabIndex = 71;
            this.pcmbValue.ValueMember = "";
            this.pcmbValue.Text_Changed += new System.EventHandler(this.pcmbValue_Text_Changed);
            // 
            // cmbValue
            // 
            this.cmbValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbValue.DataField = "";
            this.cmbValue.DataSource = null;
            this.cmbValue.DisplayMember = "";
            this.cmbValue.EditValueAsSelected = false;
            this.cmbValue.Location = new System.Drawing.Point(208, 5);
            this.cmbValue.MaxLength = 0;
            this.cmbValue.Name = "cmbValue";
            this.cmbValue.Properties.Appearance.Options.UseFont = true;
            this.cmbValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbValue.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbValue.ReadOnly = false;
            this.cmbValue.Size = new System.Drawing.Size(91, 21);
            this.cmbValue.TabIndex = 70;
            this.cmbValue.TypeCode = 0;
            this.cmbValue.ValueMember = "";
            this.cmbValue.SelectedIndexChanged += new System.EventHandler(this.cmbValue_SelectedIndexChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.Appearance.Options.UseFont = true;
            this.lblDescription.Location = new System.Drawing.Point(14, 63);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(73, 14);
            this.lblDescription.TabIndex = 69;
            this.lblDescription.Text = "Beschreibung";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.AutoScrollBar = true;
            this.txtDescription.DataField = "";
            this.txtDescription.Location = new System.Drawing.Point(14, 82);
            this.txtDescription.MaxLength = 0;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.Appearance.Options.UseFont = true;
            this.txtDescription.Properties.NullValuePromptAlwaysVisible = false;
            this.txtDescription.Properties.ReadOnly = true;
            this.txtDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtDescription.Size = new System.Drawing.Size(289, 61);
            this.txtDescription.TabIndex = 68;
            this.txtDescription.TypeCode = 0;
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.DataField = "";
            this.txtValue.Location = new System.Drawing.Point(11, 30);
            this.txtValue.MaxLength = 0;
            this.txtValue.Name = "txtValue";
            this.txtValue.Properties.Appearance.Options.UseFont = true;
            this.txtValue.Properties.NullValuePromptAlwaysVisible = false;
            this.txtValue.Size = new System.Drawing.Size(135, 21);
            this.txtValue.TabIndex = 1;
            this.txtValue.TypeCode = 0;
            this.txtValue.EditValueChanged += new System.EventHandler(this.txtValue_EditValueChanged);
            // 
            // lblValue
            // 
            this.lblValue.Appearance.Options.UseFont = true;
            this.lblValue.Location = new System.Drawing.Point(14, 14);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(28, 14);
            this.lblValue.TabIndex = 0;
            this.lblValue.Text = "Wert";
            // 
            // cmbCategoriesDetails
            // 
            this.cmbCategoriesDetails.DataField = "";
            this.cmbCategoriesDetails.DataSource = null;
            this.cmbCategoriesDetails.DisplayMember = "";
            this.cmbCategoriesDetails.EditValueAsSelected = false;
            this.cmbCategoriesDetails.Location = new System.Drawing.Point(7, 57);
            this.cmbCategoriesDetails.MaxLength = 0;
            this.cmbCategoriesDetails.Name = "cmbCategoriesDetails";
            this.cmbCategoriesDetails.Properties.Appearance.Options.UseFont = true;
            this.cmbCategoriesDetails.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCategoriesDetails.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbCategoriesDetails.ReadOnly = false;
            this.cmbCategoriesDetails.Size = new System.Drawing.Size(236, 21);
            this.cmbCategoriesDetails.TabIndex = 18;
            this.cmbCategoriesDetails.TypeCode = 0;
            this.cmbCategoriesDetails.ValueMember = "";
            this.cmbCategoriesDetails.SelectedIndexChanged += new System.EventHandler(this.cmbCategoriesDetails_SelectedIndexChanged);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSearch.Location = new System.Drawing.Point(98, 249);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Einstellung suchen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnSearch.SuperTip = superToolTip6;
            this.btnSearch.TabIndex = 19;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // frmSetupAll
            // 
            this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseForeColor = true;
            this.ClientSize = new System.Drawing.Size(324, 294);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.cmbCategoriesDetails);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.cmbCategories);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.Name = "frmSetupAll";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Einstellungen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSetupArticle_Closing);
            this.Load += new System.EventHandler(this.frmSetupArticle_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSetupAll_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.cmbCategories.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDetails)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFont.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbCheckedValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtValue.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCategoriesDetails.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Form-level dirty flag, separate from IniFileHandler.IsModified, which DetailsUpdate
        /// checks before writing the file.
        /// </summary>
        private bool IsModified
        {
            get { return mbEditFlag; }
            set { mbEditFlag = value; }
        }

        /// <summary>
        /// Built on first use and then cached in dtStates. It holds nine rows, each with a short
        /// code in ID and the full name in Name. The "Bundesland" choice displays Name and stores
        /// ID.
        /// </summary>
        private DataTable States
        {
            get
            {
                if (dtStates != null)
                {
                    return dtStates;
                }
                else
                {
                    dtStates = new DataTable("dtStates");
                    // Both columns are strings, so the stored value for the state setting is the
                    // short code text.
                    dtStates.Columns.Add("ID", System.Type.GetType("System.String"));
                    dtStates.Columns.Add("Name", System.Type.GetType("System.String"));
                    dtStates.Rows.Add(new object[] { "Vlb", "Vorarlberg" });
                    dtStates.Rows.Add(new object[] { "Tir", "Tirol" });
                    dtStates.Rows.Add(new object[] { "Sbg", "Salzburg" });
                    dtStates.Rows.Add(new object[] { "Stm", "Steiermark" });
                    dtStates.Rows.Add(new object[] { "Ktn", "Kärnten" });
                    dtStates.Rows.Add(new object[] { "Noe", "Niederösterreich" });
                    dtStates.Rows.Add(new object[] { "Ooe", "Oberösterreich" });
                    dtStates.Rows.Add(new object[] { "Bgl", "Burgenland" });
                    dtStates.Rows.Add(new object[] { "W", "Wien" });
                }
                return dtStates;
            }
        }

        /// <summary>
        /// Creates the PropertyDescriptionHelper from IniValues on first access and returns its
        /// Entries table. This form reads the columns Name, DefaultValue, Category, DisplayName,
        /// Type, Description, MaxLenght and Searchfield from it.
        /// </summary>
        private DataTable IniEntries
        {
            get
            {
                if (mHelper == null)
                {
                    // Only this line creates mHelper, which ReadValueX depends on.
                    mHelper = new PropertyDescriptionHelper(mclsAppSettings.IniValues);
                }
                return mHelper.Entries;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Swaps the default border painter for the library painter, passing the global default
        /// font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Maps the form type to the Category text used in the IniEntries filters, so each result
        /// must equal a Category value exactly. "Manufactory" and "Stückliste" both map to
        /// "Stückliste". Any type not listed, including "Setup", yields an empty string, which Load
        /// treats as having no fixed category.
        /// </summary>
        private string GetCategoryName()
        {
            string tmpCategory = "";
            switch (sFormType)
            {
                case "Article":
                    tmpCategory = "Artikel";
                    break;
                case "AdministrationPurchase":
                    tmpCategory = "Einkaufsverwaltung";
                    break;
                case "AdministrationSale":
                    tmpCategory = "Verkaufsverwaltung";
                    break;
                case "Database":
                    tmpCategory = "Datenbank";
                    break;
                case "Invoices":
                    tmpCategory = "Faktura und Steuer";
                    break;
                case "Adress":
                    tmpCategory = "Adressen";
                    break;
                case "Manufactory":
                case "Stückliste":
                    tmpCategory = "Stückliste";
                    break;
                case "eMail":
                    tmpCategory = "eMail";
                    break;
                case "SalesPrice":
                    tmpCategory = "Verkaufspreisermittlung";
                    break;
                case "Calculation":
                    tmpCategory = "Kalkulation";
                    break;
                case "Admin":
                    tmpCategory = "Admin";
                    break;
                case "Inventory":
                    tmpCategory = "Inventur";
                    break;
                case "Dunning":
                    tmpCategory = "Mahnwesen";
                    break;
                case "Planungsassistent":
                    tmpCategory = "Planungsassistent";
                    break;
                case "Positionsformat":
                    tmpCategory = "Belegerfassung Formatierung";
                    break;
                case "Positions":
                    tmpCategory = "Belegerfassung";
                    break;
                case "Appointments":
                    tmpCategory = "Termine";
                    break;
                case "ServiceOrder":
                    tmpCategory = "Kundendienstauftrag";
                    break;
                case "Currency":
                    tmpCategory = "Währungen";
                    break;
                case "GridExport":
                    tmpCategory = "Import Export";
                    break;
                case "Statistics":
                    tmpCategory = "Heute";
                    break;
                case "CashSale":
                    tmpCategory = "Barverkauf";
                    break;
                case "Objects":
                    tmpCategory = "Objekte";
                    break;
            }
            return tmpCategory;
        }

        /// <summary>
        /// Prepares search hits for display. It drops the Searchfield column and adds a Value
        /// column filled with each setting's current ini value, with DefaultValue as the fallback.
        /// A table that already has a Value column only loses Searchfield; a null table is returned
        /// as it is.
        /// </summary>
        private DataTable PrepareTable(DataTable dtRecords)
        {
            if (dtRecords != null)
            {
                if (dtRecords.Columns.Contains("Searchfield"))
                {
                    dtRecords.Columns.Remove("Searchfield");
                }
                if (!dtRecords.Columns.Contains("Value"))
                {
                    dtRecords.Columns.Add("Value", System.Type.GetType("System.String"));
                    // SetOrdinal(5) is only valid when the table has at least six columns after
                    // the add, so at least five other columns must remain once Searchfield is
                    // gone.
                    dtRecords.Columns["Value"].SetOrdinal(5);

                    ProgressForm frmProgress = null;

                    int i = dtRecords.Rows.Count;
                    for (int r = 0; r < i; r++)
                    {
                        // The progress window appears only for more than 20 rows and is created on
                        // the first pass. With 50 rows it steps from "Zeile 1 von 50" to "Zeile 50
                        // von 50"; with 20 or fewer rows no window is shown.
                        if (r == 0 && i > 20)
                        {
                            frmProgress = new ProgressForm("lade Werte...", "", i, 9f);
                            frmProgress.Show();
                        }
                        // Each row's current value is read from IniFileHandler by the row's Name,
                        // with its DefaultValue text as the fallback, and stored as text.
                        dtRecords.Rows[r]["Value"] = mclsAppSettings.IniFileHandler.GetValue(dtRecords.Rows[r]["Name"].ToString(), dtRecords.Rows[r]["DefaultValue"].ToString());
                        if (frmProgress != null)
                        {
                            frmProgress.StepAndStatus("Zeile " + (r + 1).ToString() + " von " + i.ToString());
                        }
                    }
                    // Closes the progress window only if one was created.
                    if (frmProgress != null)
                    {
                        frmProgress.CloseAndDispose();
                    }
                }
            }
            return dtRecords;
        }

        /// <summary>
        /// Asks for a search term, filters IniEntries with it and shows the hits in the selection
        /// dialog; double-clicking a hit selects that setting on this form. Cancelling the input
        /// box ends the search, and any exception is shown through ExHandler.
        /// </summary>
        private void SearchIniValue()
        {
            try
            {
                string strSearchtext = "";
                InputBoxResult r = ZallaFen.frmInputBox.Show("Bitte Suchbegriff angeben:", "Suche", strSearchtext, new InputBoxValidatingHandler(inputBox_Validating));
                if (!r.OK)
                {
                    return;
                }
                strSearchtext = r.Text;
                string strWhere = "";
                // An empty term adds no search condition, so "Setup" lists every entry and the
                // other form types list every entry of their category.
                if (!string.IsNullOrEmpty(strSearchtext))
                {
                    strWhere = SQLSearchHelper.ANDCondition(strSearchtext, "Searchfield");
                }

                // Outside "Setup" the search stays inside the form's category. For form type
                // "Article" with a term, the filter becomes the search condition followed by " AND
                // Category='Artikel'".
                if (this.sFormType != "Setup")
                {
                    if (!string.IsNullOrEmpty(strWhere))
                    {
                        strWhere = strWhere + " AND ";
                    }
                    strWhere = strWhere + "Category='" + GetCategoryName() + "'";
                }

                DataTable dtRecords = SDTableHelper.Select(this.IniEntries, strWhere);

                // With no hits nothing is shown and no message appears.
                if (dtRecords.Rows.Count > 0)
                {
                    // DataRow_DoubleClick is reached through the type name, so it is a static
                    // event. The handler is attached only around the ShowSelectDialog call; if it
                    // stayed attached, subscriptions would pile up across searches and one
                    // double-click would run the handler once for each.
                    ZallaFen.frmSelectResult.DataRow_DoubleClick += new System.EventHandler<DataGridRowEventArgs>(this.frmSelectResult_DataRow_DoubleClick);
                    ZallaFen.frmSelectResult.ShowSelectDialog(this.PrepareTable(dtRecords), this.Handle);
                    ZallaFen.frmSelectResult.DataRow_DoubleClick -= new System.EventHandler<DataGridRowEventArgs>(this.frmSelectResult_DataRow_DoubleClick);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Returns whether the form may close. With no pending change it returns true at once.
        /// Otherwise the save prompt decides: Yes saves through DetailsUpdate and returns its
        /// result, No returns true without writing the file, and any other answer returns false.
        /// After a true result, edit mode ends.
        /// </summary>
        private bool CancelEdit()
        {
            bool bRet = true;
            try
            {

                if (IsModified)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                            bRet = DetailsUpdate();
                            break;
                        case DialogResult.No:
                            bRet = true;
                            break;
                        default:
                            bRet = false;
                            break;
                    }

                    if (bRet)
                    {
                        DetailsSwitchEditMode(false);
                    }
                }
                return bRet;
            }
            catch (Exception ex)
            {
                // An exception during the prompt or the save returns the value set so far, which
                // starts as true.
                mclsAppSettings.ExHandler.ShowException(ex);

                return bRet;
            }
        }

        /// <summary>
        /// Writes the ini file only when IniFileHandler reports pending changes. Rethrow makes a
        /// failed write land in the catch, which returns false and leaves the form's dirty flag
        /// set. Both successful paths clear the flag.
        /// </summary>
        private bool DetailsUpdate()
        {
            try
            {
                if (mclsAppSettings.IniFileHandler.IsModified)
                {
                    mclsAppSettings.IniFileHandler.Write(ZallaFen.IniFileHandler.enuExHandling.Rethrow);
                }
                IsModified = false;
                return true;
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Shows exactly one of the seven editors for the given type and hides the other six. Each
        /// case except "Textbox" moves the shown editor onto txtValue's position and width.
        /// "DoubleCombo" gets 40 pixels more, so 175 wide when txtValue has its designed width of
        /// 135. An unknown type changes nothing.
        /// </summary>
        private void DetailsDisplay(string sType)
        {
            try
            {
                switch (sType)
                {
                    case "Textbox":
                        this.cmbValue.Visible = false;
                        this.txtValue.Visible = true;
                        this.dtValue.Visible = false;
                        this.pcmbValue.Visible = false;
                        this.pcmbCheckedValue.Visible = false;
                        this.colorEdit.Visible = false;
                        this.cmbFont.Visible = false;
                        break;
                    case "Combo":
                        this.cmbValue.Visible = true;
                        this.txtValue.Visible = false;
                        this.dtValue.Visible = false;
                        this.pcmbValue.Visible = false;
                        this.pcmbCheckedValue.Visible = false;
                        this.cmbValue.Left = this.txtValue.Left;
                        this.cmbValue.Width = this.txtValue.Width;
                        this.cmbValue.Top = this.txtValue.Top;
                        this.colorEdit.Visible = false;
                        this.cmbFont.Visible = false;
                        break;
                    case "DoubleCombo":
                        this.cmbValue.Visible = false;
                        this.txtValue.Visible = false;
                        this.dtValue.Visible = false;
                        this.pcmbValue.Visible = true;
                        this.pcmbCheckedValue.Visible = false;
                        this.pcmbValue.Left = this.txtValue.Left;
                        this.pcmbValue.Top = this.txtValue.Top;
                        this.pcmbValue.Width = this.txtValue.Width + 40;
                        this.colorEdit.Visible = false;
                        this.cmbFont.Visible = false;
                        break;
                    case "Datebox":
                        this.cmbValue.Visible = false;
                        this.txtValue.Visible = false;
                        this.dtValue.Visible = true;
                        this.pcmbValue.Visible = false;
                        this.pcmbCheckedValue.Visible = false;
                        this.dtValue.Left = this.txtValue.Left;
                        this.dtValue.Top = this.txtValue.Top;
                        this.dtValue.Width = this.txtValue.Width;
                        this.colorEdit.Visible = false;
                        this.cmbFont.Visible = false;
                        break;
                    case "Color":
                        this.cmbValue.Visible = false;
                        this.txtValue.Visible = false;
                        this.dtValue.Visible = false;
                        this.pcmbValue.Visible = false;
                        this.pcmbCheckedValue.Visible = false;
                        this.colorEdit.Left = this.txtValue.Left;
                        this.colorEdit.Top = this.txtValue.Top;
                        this.colorEdit.Width = this.txtValue.Width;
                        this.colorEdit.Visible = true;
                        this.cmbFont.Visible = false;
                        break;
                    case "CheckedCombo":
                        this.cmbValue.Visible = false;
                        this.txtValue.Visible = false;
                        this.dtValue.Visible = false;
                        this.pcmbValue.Visible = false;
                        this.pcmbCheckedValue.Visible = true;
                        this.pcmbCheckedValue.Left = this.txtValue.Left;
                        this.pcmbCheckedValue.Top = this.txtValue.Top;
                        this.pcmbCheckedValue.Width = this.txtValue.Width;
                        this.colorEdit.Visible = false;
                        this.cmbFont.Visible = false;
                        break;
                    case "Font":
                        this.cmbValue.Visible = false;
                        this.txtValue.Visible = false;
                        this.dtValue.Visible = false;
                        this.pcmbValue.Visible = false;
                        this.cmbFont.Visible = true;
                        this.cmbFont.Left = this.txtValue.Left;
                        this.cmbFont.Top = this.txtValue.Top;
                        this.cmbFont.Width = this.txtValue.Width;
                        this.colorEdit.Visible = false;
                        this.pcmbCheckedValue.Visible = false;
                        break;
                }
            }
            catch (System.Exception ex)
            {

                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Chooses the editor type from the entry's Type and, for Int32 and String entries, also
        /// from its Name. Booleans get "Combo", DateTime gets "Datebox", and the listed enum types
        /// get "Combo" or "DoubleCombo". Unlisted Int32 and String names, Double values and any
        /// other type stay "Textbox". For example, Name "DocsInvoiceColor" with Type "System.Int32"
        /// yields "Color", while an Int32 entry with an unlisted name yields "Textbox".
        /// </summary>
        private string GetControlTypeFromValue(ParamString ps)
        {
            string strRet = "Textbox";
            // The Name column is the ini key; it decides the editor type for the Int32 and String
            // cases below.
            string IniValue = DataHandler.CString(ps.GetValue("Name"));


            switch (DataHandler.CString(ps.GetValue("Type")))
            {
                case "System.Boolean":
                    strRet = "Combo";
                    break;
                case "System.DateTime":
                    strRet = "Datebox";
                    break;
                case "System.Int32":
                    // Int32 settings that hold a key into a lookup list use "DoubleCombo", small
                    // fixed ranges use "Combo", and settings holding an ARGB colour value use
                    // "Color".
                    switch (IniValue)
                    {
                        case "DocsFormatting_UseUnderlineOnMainSums":
                        case "DocsFormatting_UseUnderlineOnSums":
                        case "DocsFormatting_UseUnderlineOnGroups":
                        case "DocsFormatting_UseUnderlineOnMainGroups":
                        case "Adress_DefaultAccount":
                        case "CashSale_DefaultAccount":
                        case "CashSale_DefaultAccountATM":
                        case "CashSale_DefaultAccountCreditCard":
                        case "CashSale_DefaultAccountRest":
                        case "DocsDefaultAccount":
                        case "Adress_DefaultCountry":
                        case "Adress_DefaultPaymentTerms":
                        case "Adress_DefaultPaymentTermsInvoice":
                        case "Article_DefaultPurchaseAccount":
                        case "Article_DefaultSalesAccount":
                        case "ArticleDefaultIdStockroom":
                        case "DocsCalculationAdditionalDocType":
                        case "AdditionalDocTypeSales":
                        case "Adress_DefaultCategorieInfoCenter":
                        case "DocsSalesShowDocumentsByID":
                        case "DocsPurchaseShowDocumentsByID":
                        case "Dunning_DefaultDocType":
                            strRet = "DoubleCombo";
                            break;
                        case "DocsDefaultDecimalPlaces":
                        case "ArticleStandardVAT":
                        case "DocsDefaultVAT":
                        case "DocsDefaultCalculationType":
                        case "NavBarStartingGroup":
                        case "AppointmentInitialViewType":
                        case "Intrastat_Version":
                            strRet = "Combo";
                            break;
                        case "DocsSentAsMailColor":
                        case "ObjectsColorInInstrumentsBooking":
                        case "DocsInvoiceColor":
                        case "DocsOrderHasInvoiceColor":
                            strRet = "Color";
                            break;
                    }
                    break;
                // Nested enum types appear with the '+' separator, as in their runtime full type
                // name, so the Type column text must use that form to match.
                case "ZallaFen.SmtpMailMessage+MailProvider":
                case "CalreZa.SMTP+enuSMTPLogin":
                    strRet = "Combo";
                    break;
                case "ZenlaVik.AppSettings+enuPriceFormulas":
                case "ZallaFen.Controls.IO.SDTextControl+txFontUnderlineStyle":
                    strRet = "DoubleCombo";
                    break;
                case "System.String":
                    // String settings are split into lookup lists ("DoubleCombo"), one
                    // multi-select list, fixed item lists ("Combo") and the font name.
                    switch (IniValue)
                    {
                        case "VATMemberEU":
                        case "VATMemberNotEU":
                        case "AEGExportFieldCountry":
                        case "Article_DefaultArticleType":
                            strRet = "DoubleCombo";
                            break;
                        case "Adress_CategoriesInfoCenter":
                            strRet = "CheckedCombo";
                            break;
                        case "ArticleStandardMeasure":
                        case "DocsXmlInvoiceFieldOrderID":
                        case "DocsXmlInvoiceFieldSupplierID":
                        case "DocsUseDataFieldForVouchers":
                        case "AEGExportFieldAW":
                        case "AEGExportFieldPNC":
                        case "AEGExportFieldWW":
                        case "AEGExportFieldWorkCode":
                        case "AEGExportFieldWC":
                        case "DocsFormatting_UsedFormattingPrinter":
                            strRet = "Combo";
                            break;
                        case "AppFontName":
                            strRet = "Font";
                            break;
                    }
                    break;
                // Floating-point settings are typed as text and converted by Convert.ChangeType
                // when stored.
                case "System.Double":
                case "System.Float":
                    strRet = "Textbox";
                    break;
            }

            return strRet;
        }

        /// <summary>
        /// Loads the setting selected in cmbCategories (mUseCategories true) or in
        /// cmbCategoriesDetails into the matching editor. The passed sSelectedValue is replaced by
        /// the combo's selected item, and the entry's row is found by DisplayName. Its editor type
        /// is then chosen and its value loaded through ReadValueX, after which a switch adjusts
        /// special settings. The method ends by setting the text length limit and clearing the
        /// loading and dirty flags.
        /// </summary>
        private void ReadValue(string sSelectedValue, bool mUseCategories)
        {
            try
            {
                // Clearing and filling the editors fires their change events; those are no user
                // edits and must not be written into the newly selected setting.
                bIsEditorLoading = true;
                // Choices are filled before the value is loaded, because ReadValueX selects or
                // locates the stored value among them.
                this.SetupComboValues(mUseCategories);
                // Both extra buttons start hidden; only the path, address, template and FTP config
                // cases below show them again.
                this.btnSearchFile.Visible = false;
                this.btnCreateStatusSheet.Visible = false;

                string sAdditional = "";
                ParamString ps = null;
                if (mUseCategories)
                {
                    sSelectedValue = this.cmbCategories.SelectedItem.ToString();
                    if (cmbCategories.DataSource != null)
                    {
                        // Takes the first row whose DisplayName equals the selection. If no row
                        // matches, indexing [0] throws and the catch shows the error.
                        ps = ParamString.FromDataRow(((DataTable)cmbCategories.DataSource).Select("DisplayName='" + sSelectedValue + "'")[0]);
                        ps.SetValue("SelectedValue", sSelectedValue);
                    }
                    else
                    {
                        // Without a data source, the ParamString carries only the selected text.
                        ps = new ParamString("SelectedValue=" + sSelectedValue);
                    }
                }
                else
                {
                    sSelectedValue = this.cmbCategoriesDetails.SelectedItem.ToString();
                    ps = ParamString.FromDataRow(((DataTable)cmbCategoriesDetails.DataSource).Select("DisplayName='" + sSelectedValue + "'")[0]);
                    ps.SetValue("SelectedValue", sSelectedValue);
                }
                // The editor type, ini key and default all come from the same row, so ReadValueX
                // and later SetIniValue work on the same entry.
                string strType = GetControlTypeFromValue(ps);
                string IniValue = DataHandler.CString(ps.GetValue("Name"));
                string DefaultValue = DataHandler.CString(ps.GetValue("DefaultValue"));
                ReadValueX(IniValue, DefaultValue, strType);

                // The cases compare DisplayName texts, so an entry whose DisplayName differs from
                // these strings gets only the generic load above.
                switch (sSelectedValue)
                {
                    case "Datenbank Backup":
                    case "PDF Speicher Pfad":
                    case "Pfad Export Meldung":
                    case "Pfad Import Meldung":
                    case "Procorner Exportpfad":
                    case "AEG Exportpfad":
                    case "Lizenzordner":
                    case "Pfand FTP Tomra Config Datei":
                    case "XML Belegsimport FTP Config Datei":
                    case "Pfad SDMap":
                        // Path settings show the current stored value as a second line under the
                        // description and reveal the picker button. The two FTP config entries
                        // also get the config editor button.
                        sAdditional = System.Environment.NewLine + mclsAppSettings.IniFileHandler.GetValue(IniValue, DefaultValue);
                        this.txtDescription.Text = ps.GetValue("Description") + sAdditional;
                        this.btnSearchFile.Visible = true;
                        if (sSelectedValue == "Pfand FTP Tomra Config Datei" || sSelectedValue == "XML Belegsimport FTP Config Datei")
                        {
                            this.btnCreateStatusSheet.Visible = true;
                        }
                        break;
                    // The address setting only gets the search button; its value stays as
                    // ReadValueX loaded it.
                    case "Standard ID Adresse":
                        this.btnSearchFile.Visible = true;
                        break;
                    case "Statusvorlage":
                    case "Herstellervorlage":
                    case "Security5":
                        // The three template settings show their current path under the
                        // description and get both the picker and the template editor button.
                        sAdditional = System.Environment.NewLine + mclsAppSettings.IniFileHandler.GetValue(IniValue, DefaultValue);
                        this.txtDescription.Text = ps.GetValue("Description") + sAdditional;
                        this.btnSearchFile.Visible = true;
                        this.btnCreateStatusSheet.Visible = true;
                        break;
                    case "Admin-Kennwort":
                        // Password settings replace the loaded raw value with the decrypted text
                        // from IniValues. On save, SetIniValue assigns the edited text back to the
                        // matching password property.
                        this.txtValue.Text = mclsAppSettings.IniValues.AdminPasswordDecrypted;
                        break;
                    case "Posteingang Server-Kennwort":
                        this.txtValue.Text = mclsAppSettings.IniValues.POP3_PasswordDecrypted;
                        break;
                    case "Postausgang Server-Kennwort":
                        this.txtValue.Text = mclsAppSettings.IniValues.SMTP_PasswordDecrypted;
                        break;
                    case "Datenbank-Kennwort":
                        this.txtValue.Text = mclsAppSettings.IniValues.Database_PasswordDecrypted;
                        break;
                    case "Bewertungspreis":
                        // The rating enum is shown by its ToString name; SetIniValue maps the two
                        // item texts back to enum members.
                        this.cmbValue.Text = this.mclsAppSettings.IniValues.Inventory_Rating.ToString();
                        break;
                    case "Startgruppe Navigation":
                        // The stored number is used directly as the item index of the six
                        // navigation groups, so 2 selects "Einkauf". SetIniValue stores
                        // SelectedIndex back.
                        this.cmbValue.SelectedIndex = this.mclsAppSettings.IniValues.NavBarStartingGroup;
                        break;
                    case "Umsatz Anzeige":
                        // True shows "Monatskurzbezeichnung" and false shows "Monatszahl";
                        // SetIniValue applies the reverse mapping.
                        if (this.mclsAppSettings.IniValues.StatisticLegend)
                        {
                            this.cmbValue.Text = "Monatskurzbezeichnung";
                        }
                        else
                        {
                            this.cmbValue.Text = "Monatszahl";
                        }
                        break;
					case "Vorgabewert Kalkulationsart":
                        // 0 shows "Netto + Aufschlag" and any other number shows "empfohlener VK
                        // Preis"; SetIniValue writes 0 or 1 back.
                        if (this.mclsAppSettings.IniValues.DocsDefaultCalculationType == 0)
                        {
                            this.cmbValue.Text = "Netto + Aufschlag";
                        }
                        else
                        {
                            this.cmbValue.Text = "empfohlener VK Preis";
                        }
                        break;
                    case "Beginn Geschäftsjahr":
                        // The business year bounds are loaded into the date editor, defaulting to
                        // the first and last day of the current year when nothing is stored.
                        ReadValueX("Inventory_BusinessYearStarts", (new DateTime(DateTime.Now.Year, 1, 1)), "Datebox");
                        break;
                    case "Ende Geschäftsjahr":
                        ReadValueX("Inventory_BusinessYearEnds", (new DateTime(DateTime.Now.Year, 12, 31)), "Datebox");
                        break;                       
                }

                // MaxLenght is read by that exact column name; a value of 0 falls back to a limit
                // of 50 characters.
                int iML = DataHandler.CInt(ps.GetValue("MaxLenght"));
                if (iML == 0)
                    iML = 50;

                this.txtValue.Properties.MaxLength = iML;

                // Clearing IsModified after the loading flag means that selecting another setting
                // never counts as an edit.
                bIsEditorLoading = false;
                IsModified = false;
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Loads with translation of combo texts switched on.
        /// </summary>
        private void ReadValueX(string IniValue, object DefaultValue, string DetailsDisplay)
        {
            ReadValueX(IniValue, DefaultValue, DetailsDisplay, true);
        }

        /// <summary>
        /// Puts the value stored under IniValue into the editor for the given type and shows that
        /// editor, with DefaultValue as the fallback; the entry's description replaces
        /// txtDescription first. Requires mHelper, which is created by IniEntries. An unknown type
        /// only updates the description.
        /// </summary>
        private void ReadValueX(string IniValue, object DefaultValue, string DetailsDisplay, bool UseTranslation)
        {

            string Description = mHelper.Collection.Find(IniValue, false).Description;
            this.txtDescription.Text = Description;

            switch (DetailsDisplay)
            {
                case "Combo":

                    // Settings whose combo holds enum or field names are located by their
                    // translated text. All others receive the translated text directly; with
                    // translation off, the raw stored text is used.
                    switch (IniValue)
                    {
                        case "SMTP_LoginType":
                        case "Email_WebmailProvider":
                        case "AEGExportFieldWorkCode":
                        case "AEGExportFieldWC":
                        case "AEGExportFieldAW":
                        case "AEGExportFieldPNC":
                        case "AEGExportFieldWW":
                            if (UseTranslation)
                            {
                                ScreenHandler.ComboLocate(this.cmbValue, mclsAppSettings.Translate(mclsAppSettings.IniFileHandler.GetValue(IniValue, DefaultValue).ToString()));
                            }
                            else
                            {
                                this.cmbValue.Text = mclsAppSettings.IniFileHandler.GetValue(IniValue, DefaultValue).ToString();
                            }
                            break;
                        default:
                            if (UseTranslation)
                            {
                                this.cmbValue.Text = mclsAppSettings.Translate(mclsAppSettings.IniFileHandler.GetValue(IniValue, DefaultValue).ToString());
                            }
                            else
                            {
                                this.cmbValue.Text = mclsAppSettings.IniFileHandler.GetValue(IniValue, DefaultValue).ToString();
                            }
                            break;
                    }

                    this.DetailsDisplay("Combo");
                    break;
                case "Textbox":
                    this.txtValue.Text = mclsAppSettings.IniFileHandler.GetValue(IniValue, DefaultValue).ToString();
                    this.DetailsDisplay("Textbox");
                    break;
                case "Datebox":
                    // The stored value is converted with DataHandler.CDate before it goes into the
                    // date editor.
                    this.dtValue.DateTime = DataHandler.CDate(mclsAppSettings.IniFileHandler.GetValue(IniValue, DefaultValue));
                    this.DetailsDisplay("Datebox");
                    break;
                case "DoubleCombo":
                    // The raw stored value goes into pcmbValue.Text, which is the same text
                    // SetIniValue converts back on save.
                    this.pcmbValue.Text = mclsAppSettings.IniFileHandler.GetValue(IniValue, DefaultValue).ToString();
                    this.DetailsDisplay("DoubleCombo");
                    break;
                case "Color":
                    // Colours are stored as a signed ARGB integer. For example, -65536
                    // (0xFFFF0000) gives opaque red, and SetIniValue stores Color.ToArgb() back,
                    // so alpha survives the round trip.
                    this.colorEdit.Color = System.Drawing.Color.FromArgb(DataHandler.CInt(mclsAppSettings.IniFileHandler.GetValue(IniValue, DefaultValue)));
                    this.DetailsDisplay("Color");
                    break;
                case "Font":
                    this.cmbFont.EditValue = mclsAppSettings.IniFileHandler.GetValue(IniValue, DefaultValue).ToString();
                    this.DetailsDisplay("Font");
                    break;
                case "CheckedCombo":
                    // The checked list is filled under the loading flag, and this case clears the
                    // flag again when it is done.
                    bIsEditorLoading = true;
                    // The stored value is a comma-separated list of IDs, so "3,7" checks the items
                    // whose row ID is "3" or "7".
                    string[] arrValue = mclsAppSettings.IniFileHandler.GetValue(IniValue, DefaultValue).ToString().Split(',');
                    this.DetailsDisplay("CheckedCombo");
                    DataTable dtAdress = (DataTable)this.pcmbCheckedValue.DataSource;
                    // Items are built from the data source here; the loops below rely on item j
                    // matching row j of that table.
                    this.pcmbCheckedValue.Properties.GetItems();
                    // Splitting an empty string yields a single empty element, which is treated as
                    // no restriction and checks every item.
                    if (arrValue.Length == 1 && string.IsNullOrEmpty(arrValue[0]))
                    {
                        for (int j = 0; j < dtAdress.Rows.Count; j++)
                        {
                            this.pcmbCheckedValue.Properties.Items[j].CheckState = System.Windows.Forms.CheckState.Checked;
                        }
                    }
                    else
                    {
                        for (int j = 0; j < dtAdress.Rows.Count; j++)
                        {
                            if (System.Array.IndexOf(arrValue, dtAdress.Rows[j]["ID"].ToString()) >= 0)
                            {
                                this.pcmbCheckedValue.Properties.Items[j].CheckState = System.Windows.Forms.CheckState.Checked;
                            }
                        }
                    }
                    bIsEditorLoading = false;
                    break;
            }
        }

        /// <summary>
        /// Resets the list editors and fills the choices for the selected DisplayName. pcmbValue
        /// gets lookup tables, cmbValue gets fixed items or a data source, and pcmbCheckedValue
        /// gets the address category tree. Any name not listed here, including text, date and
        /// colour settings, gets the items "ja" and "nein", which boolean settings choose from. The
        /// SDCombiBox column captions are translated at the end.
        /// </summary>
        private void SetupComboValues(bool mUseCategories)
        {
            try
            {

                string sSelectedValue = "";
                if (mUseCategories)
                {
                    sSelectedValue = this.cmbCategories.SelectedItem.ToString();
                }
                else
                {
                    sSelectedValue = this.cmbCategoriesDetails.SelectedItem.ToString();
                }

                // Clearing first keeps the previous setting's choices out of the new list.
                this.cmbValue.Properties.Items.Clear();
                this.pcmbValue.DataSource = null;
                this.pcmbCheckedValue.DataSource = null;
                switch (sSelectedValue)
                {
                    case "Hauptgruppen unterstrichen":
                    case "Gruppen unterstrichen":
                    case "Zwischensummen Hauptgruppe unterstrichen":
                    case "Zwischensummen Gruppe unterstrichen":
                        // The underline style enum becomes a table whose Description is shown and
                        // whose Id is the value.
                        ScreenHandler.ListControlFill(this.pcmbValue, SDTableHelper.EnumToDataTable(typeof(SDTextControl.txFontUnderlineStyle)), "Description", "Id");
                        break;
                    case "Startkategorie Infocenter":
                        // Address category tree sorted by Description, showing Description and
                        // keeping ID.
                        ScreenHandler.ListControlFill(this.pcmbValue, SDTableHelper.OrderBy(AppRoutines.AdressDetailTreeTable(mclsAppSettings), "Description ASC"), "Description", "ID");
                        break;
                    case "Standardwert Buchungen":
                        // Voucher document types, showing DocText and keeping IdDocType.
                        ZenlaVik.Tables.Vouchers mclsVouchers = new ZenlaVik.Tables.Vouchers(this.mclsAppSettings.Connection);
                        ScreenHandler.ListControlFill(this.pcmbValue, mclsVouchers.GetVouchersComboTable(), "DocText", "IdDocType");
                        break;
                    case "Artikel Einheit":
                        this.mclsAppSettings.Constants.FillListControl(this.mclsAppSettings.Constants.TypeMeasures, this.cmbValue);
                        break;
                    case "Standard Zahlungskondition":
                    case "Standard Zahlungskondition RG":
                        this.mclsAppSettings.Constants.FillListControl(this.mclsAppSettings.Constants.TypePaymentTerms, this.pcmbValue);
                        break;
                    case "Standard Land":
                        this.mclsAppSettings.Countries.FillListControl(this.pcmbValue);
                        break;
                    case "Steuerart Adresse EU":
                    case "Steuerart Adresse Drittland":
                        this.mclsAppSettings.VATSettings.FillListControl(this.pcmbValue);
                        break;
                    case "Standard Konto":
                    case "Standard Beleg Konto":
                    case "Standard Konto Barverkauf":
                    case "Standard Konto Kreditkarte":
                    case "Standard Konto Sonstige":
                    case "Standard Konto Bankomat":
                    case "Standard Warenkonto":
                    case "Standard Erlöskonto":
                    case "Warenkonto":
                    case "Erlöskonto":
                        // All account settings share one account list from the table created in
                        // the constructor.
                        this.mclsAccounts.FillListControl(this.pcmbValue);
                        break;
                    case "Bundesland":
                        // Uses the cached States table, showing Name and keeping the short code.
                        ScreenHandler.ListControlFill(this.pcmbValue, this.States, "Name", "ID", false, "");
                        break;
                    case "Standard Artikelart":
                        ZenlaVik.Tables.Articles mclsArticles = new ZenlaVik.Tables.Articles(this.mclsAppSettings.Connection);
                        mclsArticles.Types.FillListControl(this.pcmbValue, "", "Description");
                        break;
                    case "zusätzlicher Dokumenttyp":
                    case "zusätzlicher Dokumenttyp in VK Übersicht":
                        ZenlaVik.Tables.DocsTypes mclsDocTypes = new ZenlaVik.Tables.DocsTypes(this.mclsAppSettings.Connection);
                        mclsDocTypes.FillListControl2(this.pcmbValue, "");
                        break;
                    case "Standardlager":
                        this.mclsAppSettings.Constants.FillListControl(this.mclsAppSettings.Constants.TypeStockRooms, this.pcmbValue);
                        break;
                    case "Feld WC":
                    case "Feld AW":
                    case "Feld WW":
                    case "Feld WorkCode":
                        // These export field settings choose among ten data field names; "Feld
                        // PNC" below offers a different set of twelve.
                        this.cmbValue.Properties.Items.Add("Security1");
                        this.cmbValue.Properties.Items.Add("Security2");
                        this.cmbValue.Properties.Items.Add("Security3");
                        this.cmbValue.Properties.Items.Add("Security4");
                        this.cmbValue.Properties.Items.Add("Security5");
                        this.cmbValue.Properties.Items.Add("TextField1");
                        this.cmbValue.Properties.Items.Add("TextField2");
                        this.cmbValue.Properties.Items.Add("TextField3");
                        this.cmbValue.Properties.Items.Add("SingleField1");
                        this.cmbValue.Properties.Items.Add("SingleField2");
                        break;
                    case "Feld PNC":
                        this.cmbValue.Properties.Items.Add("TextField1");
                        this.cmbValue.Properties.Items.Add("TextField2");
                        this.cmbValue.Properties.Items.Add("TextField3");
                        this.cmbValue.Properties.Items.Add("TextField4");
                        this.cmbValue.Properties.Items.Add("TextField5");
                        this.cmbValue.Properties.Items.Add("TextField6");
                        this.cmbValue.Properties.Items.Add("TextField7");
                        this.cmbValue.Properties.Items.Add("SingleField1");
                        this.cmbValue.Properties.Items.Add("SingleField2");
                        this.cmbValue.Properties.Items.Add("SingleField3");
                        this.cmbValue.Properties.Items.Add("SingleField4");
                        this.cmbValue.Properties.Items.Add("SingleField5");
                        break;
                    case "Startgruppe Navigation":
                        this.cmbValue.Properties.Items.Add("Stammdaten");
                        this.cmbValue.Properties.Items.Add("Verkauf");
                        this.cmbValue.Properties.Items.Add("Einkauf");
                        this.cmbValue.Properties.Items.Add("Fertigung");
                        this.cmbValue.Properties.Items.Add("Listendruck");
                        this.cmbValue.Properties.Items.Add("Office");
                        break;
                    case "Formattierungsdrucker":
                        this.cmbValue.Properties.Items.Add("Standard");
                        this.cmbValue.Properties.Items.Add("Display");
                        this.cmbValue.Properties.Items.Add("Microsoft XPS Document Writer");
                        break;
                    case "Preisformel":
                    case "Preisformel Rechnung":
                        this.mclsAppSettings.FillListPriceFormulas(this.pcmbValue);
                        break;
                    case "Standard MWST":
                    case "Artikel MWST Satz":
                    case "Standard Steuersatz":
                        // Tax settings offer the texts "1" to "5", which the generic path converts
                        // to the entry's Type.
                        this.cmbValue.Properties.Items.Add("1");
                        this.cmbValue.Properties.Items.Add("2");
                        this.cmbValue.Properties.Items.Add("3");
                        this.cmbValue.Properties.Items.Add("4");
                        this.cmbValue.Properties.Items.Add("5");
                        break;
                    case "Intrastat Version":
                        this.cmbValue.Properties.Items.Add("1");
                        this.cmbValue.Properties.Items.Add("2");
                        break;
                    case "Termine Standardansicht":
                        // This case binds a data source instead of items, so SetIniValue reads the
                        // value back from SelectedValue.
                        this.cmbValue.DisplayMember = "Description";
                        this.cmbValue.ValueMember = "ID";
                        this.cmbValue.DataSource = mclsAppSettings.CalendarViewTypes;
                        break;
                    case "eRechnung an den Bund - Referenz Auftrag":
                    case "eRechnung an den Bund - Referenz Lieferantennummer":
                    case "Bemerkungsfeld für Buchungen":
                        // An empty first item is offered alongside the five free text fields.
                        this.cmbValue.Properties.Items.Add("");
                        this.cmbValue.Properties.Items.Add("FreeTextField1");
                        this.cmbValue.Properties.Items.Add("FreeTextField2");
                        this.cmbValue.Properties.Items.Add("FreeTextField3");
                        this.cmbValue.Properties.Items.Add("FreeTextField4");
                        this.cmbValue.Properties.Items.Add("FreeTextField5");
                        break;
                    case "Anzahl Nachkommastellen":
                        this.cmbValue.Properties.Items.Add("1");
                        this.cmbValue.Properties.Items.Add("2");
                        this.cmbValue.Properties.Items.Add("3");
                        this.cmbValue.Properties.Items.Add("4");
                        break;
                    case "Postausgang Server-Anmeldeverfahren":
                        // SMTP login choices are built from the enum; SetIniValue compares against
                        // the member names.
                        ScreenHandler.ListControlFill(this.cmbValue, SDTableHelper.EnumToDataTable(typeof(SMTP.enuSMTPLogin)), "Description", "Id");
                        break;
                    case "Bewertungspreis":
                        this.cmbValue.Properties.Items.Add("Einkaufspreis");
                        this.cmbValue.Properties.Items.Add("Vorjahr");
                        break;
                    case "Umsatz Anzeige":
                        this.cmbValue.Properties.Items.Add("Monatskurzbezeichnung");
                        this.cmbValue.Properties.Items.Add("Monatszahl");
                        break;
                    case "Vorgabewert Kalkulationsart":
                        this.cmbValue.Properties.Items.Add("empfohlener VK Preis");
                        this.cmbValue.Properties.Items.Add("Netto + Aufschlag");
                        break;
                    case "Webmail Provider":
                        this.cmbValue.Properties.Items.Add("Gmail");
                        this.cmbValue.Properties.Items.Add("Outlook");
                        this.cmbValue.Properties.Items.Add("GMX");
                        break;
                    case "EK Anzeige nach":
                    case "VK Anzeige nach":
                        // Builds a three-row list on the fly with 1 "ID", 2 "Dokumentendatum" and
                        // 3 "Änderungsdatum"; the number is the stored value.
                        DataTable tmpDatatypes = new DataTable("DataTypes");
                        tmpDatatypes.Columns.Add(new DataColumn("ID", System.Type.GetType("System.Int32")));
                        tmpDatatypes.Columns.Add(new DataColumn("Description", System.Type.GetType("System.String")));
                        tmpDatatypes.Rows.Add(new object[] { 1, "ID" });
                        tmpDatatypes.Rows.Add(new object[] { 2, "Dokumentendatum" });
                        tmpDatatypes.Rows.Add(new object[] { 3, "Änderungsdatum" });
                        ScreenHandler.ListControlFill(this.pcmbValue, tmpDatatypes, "Description", "ID");
                        break;
                    case "Kategorien Infocenter":
                        this.pcmbCheckedValue.DisplayMember = "Description";
                        this.pcmbCheckedValue.ValueMember = "ID";
                        // The data source is set after the members, and ReadValueX later calls
                        // GetItems on it to check the stored IDs.
                        this.pcmbCheckedValue.DataSource = AppRoutines.AdressDetailTreeTable(mclsAppSettings);
                        break;
                    default:
                        // Fallback for every unlisted setting, including booleans, which pick "ja"
                        // or "nein".
                        this.cmbValue.Properties.Items.Add("ja");
                        this.cmbValue.Properties.Items.Add("nein");
                        break;
                }

                mclsAppSettings.TranslateSDCombiBoxColumns(this);
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Called for every editor change. It finds the current setting's row by DisplayName in the
        /// combo that holds it for this form type, passes it to SetIniValue and marks the form as
        /// modified.
        /// </summary>
        private void WriteIniValue()
        {
            try
            {
                ParamString ps = null;
                bool bWrite = false;
                // Uses sFormType to pick the source: the detail combo for "Setup", otherwise the
                // top combo.
                if (this.sFormType != "Setup")
                {
                    if (this.cmbCategories.DataSource != null)
                    {
                        ps = ParamString.FromDataRow(((DataTable)this.cmbCategories.DataSource).Select("DisplayName='" + this.cmbCategories.SelectedItem.ToString() + "'")[0]);
                        bWrite = true;
                    }
                }
                else
                {
                    if (this.cmbCategoriesDetails.DataSource != null)
                    {
                        ps = ParamString.FromDataRow(((DataTable)this.cmbCategoriesDetails.DataSource).Select("DisplayName='" + this.cmbCategoriesDetails.SelectedItem.ToString() + "'")[0]);
                        bWrite = true;
                    }
                }

                // Nothing is written while ReadValue loads the editors.
                if (bWrite && !bIsEditorLoading)
                {
                    SetIniValue(ps);
                    IsModified = true;
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Applies the visible editor's value to the setting described by ps, but only in edit
        /// mode. Named settings go through typed IniValues properties, some with side effects on
        /// related settings. All others are converted to the entry's Type and stored by name
        /// through IniFileHandler.SetValue. The stored value is then compared with the value read
        /// beforehand to decide whether a restart notice is needed.
        /// </summary>
        private void SetIniValue(ParamString ps)
        {
            try
            {

                string sDisplayName = ps.GetValue("DisplayName").ToString();
                string sIniValue = ps.GetValue("Name").ToString();

                // Read before any change, for the comparison at the end of the method.
                object tmpNewValueIni = mclsAppSettings.IniFileHandler.GetValue(sIniValue, ps.GetValue("DefaultValue"));

                // Outside edit mode the method changes nothing.
                if (this.mbEditmode)
                {
                    switch (sDisplayName)
                    {
                        case "Hauptgruppen unterstrichen":
                            // pcmbValue.Text holds the numeric style value, which is cast to the
                            // underline enum; the three cases below work the same way.
                            this.mclsAppSettings.IniValues.DocsFormatting_UseUnderlineOnMainGroups = (SDTextControl.txFontUnderlineStyle)DataHandler.CInt(this.pcmbValue.Text);
                            break;
                        case "Gruppen unterstrichen":
                            this.mclsAppSettings.IniValues.DocsFormatting_UseUnderlineOnGroups = (SDTextControl.txFontUnderlineStyle)DataHandler.CInt(this.pcmbValue.Text);
                            break;
                        case "Zwischensummen Hauptgruppe unterstrichen":
                            this.mclsAppSettings.IniValues.DocsFormatting_UseUnderlineOnMainSums = (SDTextControl.txFontUnderlineStyle)DataHandler.CInt(this.pcmbValue.Text);
                            break;
                        case "Zwischensummen Gruppe unterstrichen":
                            this.mclsAppSettings.IniValues.DocsFormatting_UseUnderlineOnSums = (SDTextControl.txFontUnderlineStyle)DataHandler.CInt(this.pcmbValue.Text);
                            break;
                        case "Termine Standardansicht":
                            // Read from SelectedValue because this combo is bound to
                            // CalendarViewTypes.
                            this.mclsAppSettings.IniValues.AppointmentInitialViewType = DataHandler.CInt(this.cmbValue.SelectedValue);
                            break;
                        case "Outlook als Emailclient":
                            // The five e-mail client switches are kept mutually exclusive. Turning
                            // one on clears the other four; turning one off leaves the others as
                            // they are, so all five can end up off.
                            this.mclsAppSettings.IniValues.Email_UseOutlook = DataHandler.CBoolean(this.cmbValue.Text);
                            if (this.mclsAppSettings.IniValues.Email_UseOutlook)
                            {
                                this.mclsAppSettings.IniValues.Email_UseThunderbird = false;
                                this.mclsAppSettings.IniValues.Email_UseSimpleMapi = false;
                                this.mclsAppSettings.IniValues.Email_UseWebmailClient = false;
                                this.mclsAppSettings.IniValues.Email_UseConsolidate = false;
                            }
                            break;
                        case "Webmail als Emailclient":
                            this.mclsAppSettings.IniValues.Email_UseWebmailClient = DataHandler.CBoolean(this.cmbValue.Text);
                            if (this.mclsAppSettings.IniValues.Email_UseWebmailClient)
                            {
                                this.mclsAppSettings.IniValues.Email_UseThunderbird = false;
                                this.mclsAppSettings.IniValues.Email_UseSimpleMapi = false;
                                this.mclsAppSettings.IniValues.Email_UseOutlook = false;
                                this.mclsAppSettings.IniValues.Email_UseConsolidate = false;
                            }
                            break;

                        case "Thunderbird als Emailclient":
                            this.mclsAppSettings.IniValues.Email_UseThunderbird = DataHandler.CBoolean(this.cmbValue.Text);
                            if (this.mclsAppSettings.IniValues.Email_UseThunderbird)
                            {
                                this.mclsAppSettings.IniValues.Email_UseOutlook = false;
                                this.mclsAppSettings.IniValues.Email_UseSimpleMapi = false;
                                this.mclsAppSettings.IniValues.Email_UseWebmailClient = false;
                                this.mclsAppSettings.IniValues.Email_UseConsolidate = false;
                            }
                            break;
                        case "Simple Mapi verwenden":
                            this.mclsAppSettings.IniValues.Email_UseSimpleMapi = DataHandler.CBoolean(this.cmbValue.Text);
                            if (this.mclsAppSettings.IniValues.Email_UseSimpleMapi)
                            {
                                this.mclsAppSettings.IniValues.Email_UseOutlook = false;
                                this.mclsAppSettings.IniValues.Email_UseThunderbird = false;
                                this.mclsAppSettings.IniValues.Email_UseWebmailClient = false;
                                this.mclsAppSettings.IniValues.Email_UseConsolidate = false;
                            }
                            break;
                        case "Consolidate verwenden":
                            this.mclsAppSettings.IniValues.Email_UseConsolidate = DataHandler.CBoolean(this.cmbValue.Text);
                            if (this.mclsAppSettings.IniValues.Email_UseConsolidate)
                            {
                                this.mclsAppSettings.IniValues.Email_UseOutlook = false;
                                this.mclsAppSettings.IniValues.Email_UseThunderbird = false;
                                this.mclsAppSettings.IniValues.Email_UseWebmailClient = false;
                                this.mclsAppSettings.IniValues.Email_UseSimpleMapi = false;
                            }
                            break;
                        case "Felder nach Typ einblenden":
                            // Switching off display by calculation type also switches off
                            // Docs_ShowSalesPriceInclVat; the reverse rule is under "Verkaufspreis
                            // inkl. MWST anzeigen".
                            this.mclsAppSettings.IniValues.DocsShowFieldsonCalcType = DataHandler.CBoolean(this.cmbValue.Text);
                            if (!this.mclsAppSettings.IniValues.DocsShowFieldsonCalcType && this.mclsAppSettings.IniValues.Docs_ShowSalesPriceInclVat)
                            {
                                this.mclsAppSettings.IniValues.Docs_ShowSalesPriceInclVat = false;
                            }
                            break;
                        case "Startgruppe Navigation":
                            // Stores the item index, which ReadValue uses to select the item
                            // again.
                            this.mclsAppSettings.IniValues.NavBarStartingGroup = this.cmbValue.SelectedIndex;
                            break;
                        case "Webmail Provider":
                            // Text other than the three provider names leaves the stored provider
                            // unchanged; the later enum mappings behave the same way.
                            switch (this.cmbValue.Text)
                            {
                                case "GMX":
                                    this.mclsAppSettings.IniValues.Email_WebmailProvider = SmtpMailMessage.MailProvider.Gmx;
                                    break;
                                case "Gmail":
                                    this.mclsAppSettings.IniValues.Email_WebmailProvider = SmtpMailMessage.MailProvider.Gmail;
                                    break;
                                case "Outlook":
                                    this.mclsAppSettings.IniValues.Email_WebmailProvider = SmtpMailMessage.MailProvider.Outlook;
                                    break;
                            }
                            break;
                        case "Postausgang Server-Anmeldeverfahren":
                            // Only the three login member names are mapped; any other text leaves
                            // SMTP_LoginType as it was.
                            switch (this.cmbValue.Text)
                            {
                                case "SMTPLoginNone":
                                    this.mclsAppSettings.IniValues.SMTP_LoginType = SMTP.enuSMTPLogin.SMTPLoginNone;
                                    break;
                                case "SMTPLoginAfterPOP":
                                    this.mclsAppSettings.IniValues.SMTP_LoginType = SMTP.enuSMTPLogin.SMTPLoginAfterPOP;
                                    break;
                                case "SMTPLoginEHLO":
                                    this.mclsAppSettings.IniValues.SMTP_LoginType = SMTP.enuSMTPLogin.SMTPLoginEHLO;
                                    break;
                            }
                            break;
                        case "Vorgabewert Kalkulationsart":
                            switch (this.cmbValue.Text)
                            {
                                case "Netto + Aufschlag":
                                    this.mclsAppSettings.IniValues.DocsDefaultCalculationType = 0;
                                    break;
                                case "empfohlener VK Preis":
                                    this.mclsAppSettings.IniValues.DocsDefaultCalculationType = 1;
                                    break;
                            }
                            break;
                        case "Preisformel":
                            // The numeric key in pcmbValue.Text is turned into the price formula
                            // enum by CInt2enuPriceFormula.
                            this.mclsAppSettings.IniValues.SalesPriceFormula = IniValues.CInt2enuPriceFormula(DataHandler.CInt(this.pcmbValue.Text));
                            break;
                        case "Preisformel Rechnung":
                            this.mclsAppSettings.IniValues.SalesPriceFormulaInvoice = IniValues.CInt2enuPriceFormula(DataHandler.CInt(this.pcmbValue.Text));
                            break;
                        case "Bewertungspreis":
                            switch (this.cmbValue.Text)
                            {
                                case "Einkaufspreis":
                                    this.mclsAppSettings.IniValues.Inventory_Rating = AppSettings.enuInventoryRating.Einkaufspreis;
                                    break;
                                case "Vorjahr":
                                    // "Vorjahr" maps to the previous-year based rating member.
                                    this.mclsAppSettings.IniValues.Inventory_Rating = AppSettings.enuInventoryRating.BewertungVJ_PLUS_EinkaufsumsatzLJ_GETEILT_InventurbestandVJ_PLUS_EinkaufsmengeLJ;
                                    break;
                            }
                            break;
                        case "Umsatz Anzeige":
                            switch (this.cmbValue.Text)
                            {
                                case "Monatskurzbezeichnung":
                                    this.mclsAppSettings.IniValues.StatisticLegend = true;
                                    break;
                                case "Monatszahl":
                                    this.mclsAppSettings.IniValues.StatisticLegend = false;
                                    break;
                            }
                            break;
                        case "Verkaufspreis inkl. MWST anzeigen":
                            this.mclsAppSettings.IniValues.Docs_ShowSalesPriceInclVat = DataHandler.CBoolean(this.cmbValue.Text);
                            // Showing prices including VAT forces DocsShowFieldsonCalcType on, the
                            // counterpart of the rule under "Felder nach Typ einblenden".
                            if (this.mclsAppSettings.IniValues.Docs_ShowSalesPriceInclVat)
                            {
                                this.mclsAppSettings.IniValues.DocsShowFieldsonCalcType = true;
                            }
                            break;
                        case "Kategorien Infocenter":
                            // Empty text from SqlString(false) clears the stored list.
                            string strCheckedValue = this.pcmbCheckedValue.SqlString(false);
                            if (string.IsNullOrEmpty(strCheckedValue))
                            {
                                this.mclsAppSettings.IniValues.Adress_CategoriesInfoCenter = "";
                            }
                            else
                            {
                                // Keeps the text between the first seven characters and the last
                                // one. A 20-character result yields the 12 characters at positions
                                // 7 to 18, and this must be the comma-separated ID list that
                                // ReadValueX splits.
                                this.mclsAppSettings.IniValues.Adress_CategoriesInfoCenter = strCheckedValue.Substring(7, strCheckedValue.Length - 8);
                            }
                            break;
                        case "Admin-Kennwort":
                            // The password texts are handed to the IniValues password properties
                            // as typed.
                            this.mclsAppSettings.IniValues.AdminPassword = this.txtValue.Text;
                            break;
                        case "Posteingang Server-Kennwort":
                            this.mclsAppSettings.IniValues.POP3_Password = this.txtValue.Text;
                            break;
                        case "Postausgang Server-Kennwort":
                            this.mclsAppSettings.IniValues.SMTP_Password = this.txtValue.Text;
                            break;
                        case "Datenbank-Kennwort":
                            this.mclsAppSettings.IniValues.Database_Password = this.txtValue.Text;
                            break;
                        case "Nachtdienstspalte Von":
                        case "Nachtdienstspalte Bis":
                            string strText = this.txtValue.Text;
                            DateTime dt = new DateTime();
                            // Only times in exact "HH:mm" form, parsed with the invariant culture,
                            // are stored. "22:30" is accepted, while "25:00" or "22.30" is
                            // rejected and the old value stays.
                            if (DateTime.TryParseExact(strText, "HH:mm", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
                            {
                                if (sDisplayName == "Nachtdienstspalte Von")
                                {
                                    this.mclsAppSettings.IniValues.WorkingTimes_FreeFromTime = strText;
                                }
                                else
                                {
                                    this.mclsAppSettings.IniValues.WorkingTimes_FreeToTime = strText;
                                }
                            }
                            break;
                        default:
                            // Generic path: the editor type is derived again from the same entry,
                            // so the value is taken from the editor that ReadValueX filled.
                            string tmpNewType = GetControlTypeFromValue(ps);
                            string sName = DataHandler.CString(ps.GetValue("Name"));
                            string tmpOldType = ps.GetValue("Type").ToString();
                            object objVal = null;
                            switch (tmpNewType)
                            {
                                case "Combo":
                                    // Boolean combos go through DataHandler.CBoolean. Other combo
                                    // texts are converted to the stored Type, so "3" with Type
                                    // "System.Int32" becomes 3.
                                    if (tmpOldType == "System.Boolean")
                                    {
                                        objVal = DataHandler.CBoolean(this.cmbValue.Text);
                                    }
                                    else
                                    {
                                        objVal = Convert.ChangeType(this.cmbValue.Text, Type.GetType(tmpOldType));
                                    }
                                    break;
                                case "DoubleCombo":
                                    // Type.GetType resolves core names like "System.Int32" without
                                    // an assembly name. Text that cannot be converted throws and
                                    // ends in the catch without storing anything.
                                    objVal = Convert.ChangeType(this.pcmbValue.Text, Type.GetType(tmpOldType));
                                    break;
                                case "Datebox":
                                    objVal = this.dtValue.DateTime;
                                    break;
                                case "Color":
                                    objVal = this.colorEdit.Color.ToArgb();
                                    break;
                                case "Font":
                                    // With no font chosen, objVal stays null and null is passed to
                                    // SetValue.
                                    if (this.cmbFont.EditValue != null)
                                    {
                                        objVal = DataHandler.CString(this.cmbFont.EditValue);
                                    }
                                    break;
                                default:
                                    // For a text box, an Int32 entry with the text "12" stores 12.
                                    // Empty text or "12,5" throws in Convert.ChangeType and
                                    // nothing is stored.
                                    objVal = Convert.ChangeType(this.txtValue.Text, Type.GetType(tmpOldType));
                                    break;
                            }
                            mclsAppSettings.IniFileHandler.SetValue(sName, objVal);

                            break;
                    }


                    // Reads the value again after the change. Only a real change to AppFontName or
                    // UseAlternateIcons brings up the restart notice.
                    object dbIniVarVal = mclsAppSettings.IniFileHandler.GetValue(sIniValue, ps.GetValue("DefaultValue"));
                    if (!ObjectUtilities.IsEqual(tmpNewValueIni, dbIniVarVal))
                    {
                        if (sIniValue == "AppFontName" || sIniValue == "UseAlternateIcons")
                        {
                            this.mclsAppSettings.DisplayMessage("Zur Übernahme muss die Anwendung neu gestartet werden !");
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {

                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Switches between view and edit mode. All seven editors, the check button and both extra
        /// buttons follow bAllowEdit, the edit button does the opposite, and mbEditmode records the
        /// state for SetIniValue.
        /// </summary>
        private void DetailsSwitchEditMode(bool bAllowEdit)
        {
            try
            {
                this.txtValue.Enabled = bAllowEdit;
                this.cmbValue.Enabled = bAllowEdit;
                this.pcmbValue.Enabled = bAllowEdit;
                this.dtValue.Enabled = bAllowEdit;
                this.colorEdit.Enabled = bAllowEdit;
                this.pcmbCheckedValue.Enabled = bAllowEdit;
                this.cmbFont.Enabled = bAllowEdit;

                this.btnEdit.Enabled = !bAllowEdit;
                this.btnCheck.Enabled = bAllowEdit;
                this.btnSearchFile.Enabled = bAllowEdit;
                this.btnCreateStatusSheet.Enabled = bAllowEdit;

                mbEditmode = bAllowEdit;
            }
            catch (System.Exception ex)
            {

                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void FillComboDetails(string sSelectedValue)
        {
            try
            {
                this.cmbCategoriesDetails.Properties.Items.Clear();
                // Lists the given category's entries sorted by DisplayName, showing DisplayName
                // and keeping Name as the value.
                ScreenHandler.ListControlFill(this.cmbCategoriesDetails, SDTableHelper.Select(this.IniEntries, "Category='" + sSelectedValue + "'", "DisplayName ASC"), "DisplayName", "Name");
            }
            catch (System.Exception ex)
            {

                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// For "Setup", the top combo lists each distinct Category once and the detail combo is
        /// shown. Otherwise the top combo lists the fixed category's settings by DisplayName.
        /// Setting index 0 fires the selection handler, which loads the first setting, and the form
        /// then starts in view mode with no pending change.
        /// </summary>
        private void frmSetupArticle_Load(object sender, System.EventArgs e)
        {
            string strCategoryName = GetCategoryName();
            this.cmbCategoriesDetails.Visible = false;

            if (this.sFormType == "Setup")
            {
                this.Text = this.Text + " Programm";
                // Category serves as both display and value, so the selected item is the category
                // text that FillComboDetails filters on.
                DataTable dtIni = SDTableHelper.SelectDistinct(this.IniEntries, "Category");
                ScreenHandler.ListControlFill(this.cmbCategories, dtIni, "Category", "Category", true);
                this.cmbCategoriesDetails.Visible = true;
            }
            else
            {
                this.Text = this.Text + " " + strCategoryName;
            }

            // GetCategoryName returns an empty string for "Setup", so this fill only runs for the
            // fixed-category form types.
            if (!string.IsNullOrEmpty(strCategoryName))
            {
                DataTable dtIni = SDTableHelper.Select(this.IniEntries, "Category='" + strCategoryName + "'", "DisplayName ASC");
                ScreenHandler.ListControlFill(this.cmbCategories, dtIni, "DisplayName", "Name");
            }

            this.cmbCategories.SelectedIndex = 0;

            // View mode and the cleared flag are set after the first load, so the initial
            // selection neither allows edits nor counts as a change.
            DetailsSwitchEditMode(false);
            IsModified = false;
        }

        private void frmSetupAll_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the settings help page. Marking the event as handled stops it from passing on
            // to the parent controls.
            AppRoutines.DisplayHelp(this, "Einstellungen.htm");
            hlpevent.Handled = true;
        }

        private void frmSetupArticle_Closing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled when CancelEdit returns false, that is, when the save prompt is
            // cancelled or the save fails.
            e.Cancel = !(CancelEdit());
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            // Only enables the editors; nothing is stored until an editor changes.
            DetailsSwitchEditMode(true);
        }

        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            // With changes, the check button saves and returns to view mode while the form stays
            // open. Without changes, it closes the form, which runs CancelEdit through Closing.
            if (IsModified)
            {
                DetailsUpdate();
                DetailsSwitchEditMode(false);
            }
            else
            {
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closing goes through the Closing handler, so pending changes still bring up the save
            // prompt.
            this.Close();
        }

        private void cmbCategories_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // In "Setup", a category change refills the detail list and selects its first entry,
            // whose handler loads the value. Otherwise the chosen item is itself a setting and is
            // loaded directly.
            if (this.sFormType == "Setup")
            {
                string sSelectedValue = this.cmbCategories.SelectedItem.ToString();
                FillComboDetails(sSelectedValue);
                this.cmbCategoriesDetails.SelectedIndex = 0;
            }
            else
            {
                string sSelectedValue = this.cmbCategories.SelectedItem.ToString();
                ReadValue(sSelectedValue, true);
            }
        }

        private void frmSelectResult_DataRow_DoubleClick(object sender, DataGridRowEventArgs e)
        {
            try
            {
                // Closes the result list first and then selects the hit. In "Setup" the category
                // is set before the display name, so the detail list already holds the entry;
                // otherwise the display name alone selects it.
                string strCategory = DataHandler.CString(e.DataRow["Category"]);
                string strDisplayName = DataHandler.CString(e.DataRow["DisplayName"]);
                ZallaFen.frmSelectResult.CloseCurrentForm();
                if (this.sFormType == "Setup")
                {
                    this.cmbCategories.EditValue = strCategory;
                    this.cmbCategoriesDetails.EditValue = strDisplayName;
                }
                else
                {
                    this.cmbCategories.EditValue = strDisplayName;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void dtValue_EditValueChanged(object sender, System.EventArgs e)
        {
            // Date changes go straight to WriteIniValue, which ignores them while a setting is
            // loading.
            WriteIniValue();
        }

        private void cmbCategoriesDetails_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string sSelectedValue = this.cmbCategoriesDetails.SelectedItem.ToString();
            // Loads the chosen setting from the detail combo without a further check of the form
            // type.
            ReadValue(sSelectedValue, false);
        }

        private void pcmbCheckedValue_EditValueChanged(object sender, System.EventArgs e)
        {
            // Skips changes made while the list is being filled; WriteIniValue checks the same
            // flag again.
            if (!bIsEditorLoading)
            {
                WriteIniValue();
            }
        }

        private void txtValue_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!bIsEditorLoading)
            {
                WriteIniValue();
            }
        }

        private void cmbValue_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // No flag check here, because WriteIniValue ignores changes during loading; the
            // colour, font and pcmbValue handlers rely on the same check.
            WriteIniValue();
        }

        private void colorEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            WriteIniValue();
        }

        private void cmbFont_EditValueChanged(object sender, System.EventArgs e)
        {
            WriteIniValue();
        }

        private void pcmbValue_Text_Changed(object sender, System.EventArgs e)
        {
            WriteIniValue();
        }

        /// <summary>
        /// Lets the user pick a value for the selected path, template, config or address setting
        /// and writes it into txtValue. The change event of txtValue then stores it through
        /// WriteIniValue when edit mode is on. The picker depends on the selected DisplayName;
        /// names without a picker write the current text back unchanged.
        /// </summary>
        private void btnOpenFile_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Starts from the current text, so every branch that finds nothing keeps it.
                string strTempValue = this.txtValue.Text;
                string strCategory = "";
                if (this.sFormType != "Setup")
                {
                    strCategory = this.cmbCategories.SelectedItem.ToString();
                }
                else
                {
                    strCategory = this.cmbCategoriesDetails.SelectedItem.ToString();
                }

                switch (strCategory)
                {
                    case "Datenbank Backup":
                        FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                        folderBrowserDialog1.Description = "Backupverzeichnis wählen...";
                        folderBrowserDialog1.ShowNewFolderButton = true;
                        folderBrowserDialog1.ShowDialog();
                        // An empty SelectedPath, as after cancelling, ends the handler without
                        // touching the value.
                        if (folderBrowserDialog1.SelectedPath == "")
                        {
                            return;
                        }
                        strTempValue = folderBrowserDialog1.SelectedPath;
                        folderBrowserDialog1.Dispose();
                        break;
                    case "Statusvorlage":
                        OpenFileDialog dlgOpen1 = new OpenFileDialog();
                        dlgOpen1.Title = "XML Vorlage suchen";
                        dlgOpen1.Filter = "XML (*.xml)|*.xml";
                        dlgOpen1.AddExtension = true;
                        dlgOpen1.CheckFileExists = true;
                        dlgOpen1.FileName = "";
                        if (dlgOpen1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (dlgOpen1.FileName != "")
                            {
                                ZallaFen.XML.SDXML xslFile = new ZallaFen.XML.SDXML(dlgOpen1.FileName);
                                // The file must pass the program's XML check and then contain a
                                // StatusSheet node to be accepted.
                                if (xslFile.IsZenlaVikXmlDocument)
                                {
                                    xslFile.GetDocument();
                                    // A template is accepted only if it has this program's XML
                                    // format and contains the expected root node. Otherwise the
                                    // message appears and the value stays as it was.
                                    if (xslFile.NodeList("StatusSheet").Count != 0)
                                    {
                                        strTempValue = dlgOpen1.FileName;
                                    }
                                    else
                                    {
                                        mclsAppSettings.DisplayMessage("Falsches Format!");
                                    }
                                }
                                else
                                {
                                    mclsAppSettings.DisplayMessage("Falsches Format!");
                                }

                            }
                        }
                        dlgOpen1.Dispose();
                        break;
                    case "Herstellervorlage":
                        OpenFileDialog dlgOpenProducerDataSheet = new OpenFileDialog();
                        dlgOpenProducerDataSheet.Title = "XML Vorlage suchen";
                        dlgOpenProducerDataSheet.Filter = "XML (*.xml)|*.xml";
                        dlgOpenProducerDataSheet.AddExtension = true;
                        dlgOpenProducerDataSheet.CheckFileExists = true;
                        dlgOpenProducerDataSheet.FileName = "";
                        if (dlgOpenProducerDataSheet.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (dlgOpenProducerDataSheet.FileName != "")
                            {
                                ZallaFen.XML.SDXML xslFile = new ZallaFen.XML.SDXML(dlgOpenProducerDataSheet.FileName);
                                if (xslFile.IsZenlaVikXmlDocument)
                                {
                                    xslFile.GetDocument();
                                    // Same check as for the status template, with
                                    // ProducerDataSheet as the required node.
                                    if (xslFile.NodeList("ProducerDataSheet").Count != 0)
                                    {
                                        strTempValue = dlgOpenProducerDataSheet.FileName;
                                    }
                                    else
                                    {
                                        mclsAppSettings.DisplayMessage("Falsches Format!");
                                    }
                                }
                                else
                                {
                                    mclsAppSettings.DisplayMessage("Falsches Format!");
                                }

                            }
                        }
                        dlgOpenProducerDataSheet.Dispose();
                        break;
                    case "Security5":
                        OpenFileDialog dlgOpenSecurity5 = new OpenFileDialog();
                        dlgOpenSecurity5.Title = "XML Vorlage suchen";
                        dlgOpenSecurity5.Filter = "XML (*.xml)|*.xml";
                        dlgOpenSecurity5.AddExtension = true;
                        dlgOpenSecurity5.CheckFileExists = true;
                        dlgOpenSecurity5.FileName = "";
                        if (dlgOpenSecurity5.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (dlgOpenSecurity5.FileName != "")
                            {
                                ZallaFen.XML.SDXML xslFile = new ZallaFen.XML.SDXML(dlgOpenSecurity5.FileName);
                                if (xslFile.IsZenlaVikXmlDocument)
                                {
                                    xslFile.GetDocument();
                                    // Same check again, requiring a Security5 node.
                                    if (xslFile.NodeList("Security5").Count != 0)
                                    {
                                        strTempValue = dlgOpenSecurity5.FileName;
                                    }
                                    else
                                    {
                                        mclsAppSettings.DisplayMessage("Falsches Format!");
                                    }
                                }
                                else
                                {
                                    mclsAppSettings.DisplayMessage("Falsches Format!");
                                }

                            }
                        }
                        dlgOpenSecurity5.Dispose();
                        break;
                    case "Procorner Exportpfad":
                    case "PDF Speicher Pfad":
                    case "Pfad Import Meldung":
                    case "Pfad Export Meldung":
                    case "AEG Exportpfad":
                    case "Lizenzordner":
                        // Shared folder picker for the export, import, PDF and licence paths;
                        // cancelling ends the handler early.
                        FolderBrowserDialog folderBrowserDialogProcorner = new FolderBrowserDialog();
                        folderBrowserDialogProcorner.Description = "Pfad wählen...";
                        folderBrowserDialogProcorner.ShowNewFolderButton = true;
                        folderBrowserDialogProcorner.ShowDialog();
                        if (string.IsNullOrEmpty(folderBrowserDialogProcorner.SelectedPath))
                        {
                            return;
                        }
                        strTempValue = folderBrowserDialogProcorner.SelectedPath;
                        folderBrowserDialogProcorner.Dispose();
                        break;
                    case "Standard ID Adresse":
                        // Address search; an empty SelectedID, as after closing without a choice,
                        // keeps the old value.
                        frmAdressSearching frmSearch = new frmAdressSearching(mclsAppSettings, false);
                        frmSearch.ShowDialog();
                        if (!string.IsNullOrEmpty(frmSearch.SelectedID))
                        {
                            strTempValue = frmSearch.SelectedID;
                        }
                        frmSearch.Dispose();
                        break;
                    case "Pfad SDMap":
                        OpenFileDialog dlgOpenSDMap = new OpenFileDialog();

                        dlgOpenSDMap.Title = "SDMap Anwendung suchen";
                        // The filter only lists files named SDMap.exe.
                        dlgOpenSDMap.Filter = "SDMap|SDMap.exe";
                        dlgOpenSDMap.AddExtension = true;
                        dlgOpenSDMap.CheckFileExists = true;
                        dlgOpenSDMap.FileName = "";
                        if (dlgOpenSDMap.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (dlgOpenSDMap.FileName != "")
                            {
                                strTempValue = dlgOpenSDMap.FileName;
                            }
                        }

                        dlgOpenSDMap.Dispose();
                        break;
                    case "Pfand FTP Tomra Config Datei":
                    case "XML Belegsimport FTP Config Datei":
                        OpenFileDialog dlgOpenFTP = new OpenFileDialog();

                        // Only the JSON path is chosen here; its content is created or edited
                        // through btnCreateStatusSheet_Click.
                        dlgOpenFTP.Title = "JSON Config Datei suchen";
                        dlgOpenFTP.Filter = "JSON Datei|*.json";
                        dlgOpenFTP.AddExtension = true;
                        dlgOpenFTP.CheckFileExists = true;
                        dlgOpenFTP.FileName = "";
                        if (dlgOpenFTP.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (dlgOpenFTP.FileName != "")
                            {
                                strTempValue = dlgOpenFTP.FileName;
                            }
                        }

                        dlgOpenFTP.Dispose();
                        break;
                }

                // A cancelled picker or an invalid template leaves the value as it was.
                this.txtValue.Text = strTempValue;
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Performs no check, so any entered term, including an empty one, is accepted;
        /// SearchIniValue treats an empty term as listing everything.
        /// </summary>
        private static void inputBox_Validating(object sender, InputBoxValidatingArgs e)
        {
        }

        /// <summary>
        /// Opens the editor that belongs to the selected setting: the sheet editors for the three
        /// XML templates, or a property editor for FTP connection parameters that are then saved as
        /// a JSON file.
        /// </summary>
        private void btnCreateStatusSheet_Click(object sender, System.EventArgs e)
        {
            try
            {
                string strTempValue = "";
                string strCategory = "";
                if (this.sFormType != "Setup")
                {
                    strCategory = this.cmbCategories.SelectedItem.ToString();
                }
                else
                {
                    strCategory = this.cmbCategoriesDetails.SelectedItem.ToString();
                }
                ZallaFen.FTP.FtpConnectionParams param;
                switch (strCategory)
                {
                    case "Statusvorlage":
                        frmXMLDataSheet frm = new frmXMLDataSheet(mclsAppSettings, frmXMLDataSheet.enuXMLSheetTypes.Statusvorlage);
                        frm.ShowDialog();
                        frm.Dispose();
                        break;
                    case "Herstellervorlage":
                        frmXMLFreeDataSheet frmProd = new frmXMLFreeDataSheet(mclsAppSettings, frmXMLFreeDataSheet.enuXMLSheetTypes.cProducerDataSheet);
                        frmProd.ShowDialog();
                        frmProd.Dispose();
                        break;
                    case "Security5":
                        frmXMLFreeDataSheet frmSecurity = new frmXMLFreeDataSheet(mclsAppSettings, frmXMLFreeDataSheet.enuXMLSheetTypes.cSecurity5);
                        frmSecurity.ShowDialog();
                        frmSecurity.Dispose();
                        break;
                    case "Pfand FTP Tomra Config Datei":
                    case "XML Belegsimport FTP Config Datei":
                        // An existing path loads its parameters for editing; an empty text starts
                        // from a new FtpConnectionParams.
                        if (!string.IsNullOrEmpty(this.txtValue.Text))
                        {
                            param = ZallaFen.FTP.FtpConnectionHelper.LoadFromJson(this.txtValue.Text);
                        }
                        else
                        {
                            param = new FtpConnectionParams();
                        }

                        frmObjectProperty frmP = new frmObjectProperty(mclsAppSettings, param, true);
                        frmP.ShowDialog();
                        // The edited object is taken back from the property editor; a null result
                        // skips the save dialog.
                        param = (FtpConnectionParams)frmP.SelectedObject;
                        frmP.Dispose();

                        strTempValue = "";
                        if (param != null)
                        {
                            using (SaveFileDialog saveFileDialog1 = new SaveFileDialog())
                            {
                                saveFileDialog1.Title = "JSON Config Datei speichern";
                                saveFileDialog1.Filter = "JSON Datei|*.json";
                                saveFileDialog1.AddExtension = true;
                                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                                {
                                    if (saveFileDialog1.FileName != "")
                                    {
                                        strTempValue = saveFileDialog1.FileName;
                                    }
                                }
                            }

                            // Only after a file name has been chosen are the parameters written
                            // and the path placed in txtValue, which stores it as the setting's
                            // value in edit mode.
                            if (!string.IsNullOrEmpty(strTempValue))
                            {
                                ZallaFen.FTP.FtpConnectionHelper.SaveToJson(strTempValue, param);
                                this.txtValue.Text = strTempValue;
                            }
                        }
                        break;
                }


            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion EventHandlers

        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            // The search can move the selection to another setting, which loads it like a manual
            // selection.
            SearchIniValue();
        }

    }
}
