/*
 * Runs a desktop designer for document templates: it hosts one wrapped TX Text Control editor
 * (psTextControl1) inside a DevExpress window with a main menu, four toolbars built at runtime,
 * and a context menu, and turns each menu or toolbar action into a call on that control. Main
 * stores the application path in the static msAppPath before the window is built, and the
 * constructor derives the template and field folders from it. New and Open read the per-form-type
 * settings line from FormDesigner.lst into shared fields (detail-table ID, description, current
 * form type). Popup and cursor-move handlers then use that state and the cursor position to enable
 * only the actions allowed there. Editing stays switched off until a template has been created or
 * opened.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

// Following namespaces have been added
using DevExpress.XtraBars;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

using System.Collections.Generic;
using FormDesigner;
using ZallaFen;
using ZallaFen.Controls.IO;
using TXTextControl;
using TXTextControl.Barcode;
using TXTextControl.DataVisualization;


namespace FormLayout
{
    /// <summary>
    /// Main window of the designer. Nearly every action is delegated to psTextControl1; this class
    /// decides which actions are allowed for the current form type and cursor position, and routes
    /// every caught exception to mclsExHandler.
    /// </summary>
    public class frmEditor : DevExpress.XtraEditors.XtraForm
    {
        #region " private member "

        /// <summary>
        /// Detail-table ID copied into psTextControl1.DetailTableId after each New or Open.
        /// GetTemplateSettings resets it to 1000 and then replaces it with the DetailTableId entry
        /// of the matching FormDesigner.lst line, which also defaults to 1000.
        /// </summary>
        private int miDetailTableId = 1000;
        /// <summary>
        /// Filled from the AllowFieldsInHeaderFooter entry of the matching FormDesigner.lst line.
        /// It is reset to false before each lookup, so a form type with no matching line gets
        /// false.
        /// </summary>
        private bool mbAllowFieldsInHeaderFooter;
        /// <summary>
        /// Description of the current form type from FormDesigner.lst. SaveTemplateAs uses it as
        /// the label of the only file filter in the save dialog.
        /// </summary>
        private string msFormDescription = "";
        /// <summary>
        /// Form type of the open template, such as "invoice" or "email", which is the file
        /// extension without its dot. It gates the barcode and image rules and the Insert menu's
        /// barcode items. It stays empty until the first New or Open, so every barcode check
        /// rejects until then.
        /// </summary>
        private string msCurrentFormType = "";
        /// <summary>
        /// Static so that Main can set it before any window exists. Paths are built by plain
        /// concatenation (msAppPath + "Templates\"), so it must end with a directory separator;
        /// Main and LoadTemplate pass it through Routines.AddSlashToPath. LoadTemplate may replace
        /// it with the startup folder.
        /// </summary>
        public static string msAppPath = "";


        /// <summary>
        /// Shared error and prompt helper. Handlers catch exceptions and pass them here instead of
        /// letting them escape the event. CancelEdit also uses its DlgSaveChanges prompt.
        /// </summary>
        private ExHandler mclsExHandler = new ExHandler();
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        /// <summary>
        /// The single editor surface. The template document, undo state, fields, tables, headers
        /// and footers all live inside this control; the window only reads its state to enable
        /// menus.
        /// </summary>
        private SDTextControl psTextControl1;
        private SDLocalizer clsLocalizer = new SDLocalizer();

        /// <summary>
        /// ImageIndex values on menu items and toolbar buttons (0 to 28) index into this list
        /// through barManager1.Images. AssigneImagesToContextMenu reads entries 7, 19 and 23
        /// directly, so reordering the list changes every icon.
        /// </summary>
        private System.Windows.Forms.ImageList imageList16;
        private System.Windows.Forms.ToolStripMenuItem cmnuField_Remove;
        /// <summary>
        /// Holds the three field items at design time. TextControl_TextContextMenuOpening moves
        /// these same item instances into the editor's own context menu each time that menu opens.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmnuField;
        private System.Windows.Forms.ToolStripMenuItem cmnuField_Properties;
        private System.Windows.Forms.ToolStripMenuItem cmnuFields_Insert;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeelFormDesigner;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem mnuForm;
        private DevExpress.XtraBars.BarLargeButtonItem mnuForm_New;
        private DevExpress.XtraBars.BarLargeButtonItem mnuForm_Open;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem mnuForm_Save;
        private DevExpress.XtraBars.BarLargeButtonItem mnuForm_SaveAs;
        private DevExpress.XtraBars.BarLargeButtonItem mnuForm_PageSetup;
        private DevExpress.XtraBars.BarLargeButtonItem mnuForm_Preview;
        private DevExpress.XtraBars.BarLargeButtonItem mnuForm_Print;
        private DevExpress.XtraBars.BarLargeButtonItem mnuForm_Exit;
        private DevExpress.XtraBars.BarSubItem mnuView;
        private DevExpress.XtraBars.BarLargeButtonItem mnuView_Standard;
        private DevExpress.XtraBars.BarLargeButtonItem mnuView_Layout;
        private DevExpress.XtraBars.BarCheckItem mnuView_HeadersAndFooters;
        private DevExpress.XtraBars.BarSubItem mnuEdit;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Undo;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Redo;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Cut;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Copy;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Paste;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_DataFieldDelete;
        private DevExpress.XtraBars.BarCheckItem mnuEdit_Header;
        private DevExpress.XtraBars.BarCheckItem mnuEdit_Footer;
        private DevExpress.XtraBars.BarSubItem mnuInsert;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_Datafield;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_DetailTable;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_Detailfield;
        private DevExpress.XtraBars.BarCheckItem mnuInsert_PageNr;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_PageBreak;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_Image;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_ImageRef;
        private DevExpress.XtraBars.BarSubItem mnuFormat;
        private DevExpress.XtraBars.BarLargeButtonItem mnuFormat_Charcater;
        private DevExpress.XtraBars.BarLargeButtonItem mnuFormat_HeadersAndFooters;
        private DevExpress.XtraBars.BarSubItem mnuTable;
        private DevExpress.XtraBars.BarSubItem mnuTable_Insert;
        private DevExpress.XtraBars.BarSubItem mnuTable_Delete;
        private DevExpress.XtraBars.BarSubItem mnuTable_Split;
        private DevExpress.XtraBars.BarSubItem mnuTable_Select;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Properties;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Insert_Table;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Insert_ColToTheLeft;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_insert_ColToTheRight;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Insert_RowAbove;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Insert_RowBelow;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Delete_Table;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Delete_Column;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Delete_Rows;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Split_Above;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Split_Below;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Select_Table;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Select_Row;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_Select_Cell;
        private DevExpress.XtraBars.BarLargeButtonItem mnuHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private DevExpress.XtraBars.BarLargeButtonItem mnuFormat_Background;
        private DevExpress.XtraBars.BarLargeButtonItem mnuForm_PageSize;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_Barcode;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_RKSVBarcode;
        private DevExpress.XtraBars.BarLargeButtonItem mnuTable_ChangeID;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Convert2TX1;
        private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_Convert2TX2;
        private DevExpress.XtraBars.BarLargeButtonItem mnuFunctions_SearchField;
        private DevExpress.XtraBars.BarSubItem mnuFunctions;
        private DevExpress.XtraBars.BarLargeButtonItem mnuFunctions_CheckTemplate;
        /// <summary>
        /// Combo box in the View menu listing three renderer names. Its chosen text is copied to
        /// psTextControl1.FormattingPrinter by repositoryItemComboBox1_EditValueChanged.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem mnuViewUsedFormatPrinter;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.BarSubItem mnuInsert_Image_Menu;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_Image_allTypes;
        private DevExpress.XtraBars.BarSubItem mnuInsert_ImageRef_Menu;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_PaymentBarcode;
        private DevExpress.XtraBars.BarLargeButtonItem mnuInsert_Hyperlink;
        private System.ComponentModel.IContainer components;

        #endregion

        #region "constructor"

        /// <summary>
        /// Builds the window, then overrides several designer values on psTextControl1 at runtime:
        /// AppPath goes from null to msAppPath, DetailTableEditable becomes true, and the vertical
        /// ruler is turned on. msAppPath must already be set, which is why Main assigns it before
        /// calling new frmEditor().
        /// </summary>
        public frmEditor()
        {
            InitializeComponent();

            // With msAppPath "C:\App\" this gives TemplatesPath "C:\App\Templates\" and FieldsPath
            // "C:\App\Templates\Fields\". With an empty msAppPath (Main got no arguments) both
            // become relative paths.
            psTextControl1.AppPath = msAppPath;
            psTextControl1.TemplatesPath = msAppPath + @"Templates\";
            psTextControl1.FieldsPath = msAppPath + @"Templates\Fields\";
            psTextControl1.TextControl.ViewMode = ViewMode.Draft;
            psTextControl1.DetailTableEditable = true;
            psTextControl1.AllowUndo = true;
            psTextControl1.HasVerticalRulerBar = true;
            // The editor stays hidden until a template is created or opened. SwitchEditMode(true)
            // shows it, and DisplayFormText only appends a document name while it is visible.
            psTextControl1.Visible = false;

            // Lets the DevExpress skin also draw the window frame and title bar, not only the
            // client controls.
            DevExpress.Skins.SkinManager.EnableFormSkins();
        }

        /// <summary>
        /// Disposing the components container also disposes everything registered with it here: the
        /// image list, the context menu, the bar manager and the look-and-feel component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Builds the main menu bar (bar1) with fixed item Ids and wires each menu item to its
        /// handler. The four icon toolbars are not built here; AddBar adds them at runtime in
        /// frmEditor_Load. KeyPreview = true lets frmEditor_KeyDown see Escape before the editor
        /// does, and the Closing hookup is what routes every close through CancelEdit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditor));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.psTextControl1 = new ZallaFen.Controls.IO.SDTextControl();
            this.cmnuField = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuFields_Insert = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuField_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuField_Properties = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList16 = new System.Windows.Forms.ImageList(this.components);
            this.defaultLookAndFeelFormDesigner = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.mnuForm = new DevExpress.XtraBars.BarSubItem();
            this.mnuForm_New = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuForm_Open = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuForm_Save = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuForm_SaveAs = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuForm_PageSetup = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuForm_PageSize = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuForm_Preview = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuForm_Print = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuForm_Exit = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit = new DevExpress.XtraBars.BarSubItem();
            this.mnuEdit_Undo = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_Redo = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_Cut = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_Copy = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_Paste = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_DataFieldDelete = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_Header = new DevExpress.XtraBars.BarCheckItem();
            this.mnuEdit_Footer = new DevExpress.XtraBars.BarCheckItem();
            this.mnuEdit_Convert2TX1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuEdit_Convert2TX2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuView = new DevExpress.XtraBars.BarSubItem();
            this.mnuView_Standard = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuView_Layout = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuView_HeadersAndFooters = new DevExpress.XtraBars.BarCheckItem();
            this.mnuViewUsedFormatPrinter = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.mnuInsert = new DevExpress.XtraBars.BarSubItem();
            this.mnuInsert_Datafield = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuInsert_DetailTable = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuInsert_Detailfield = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuInsert_PageNr = new DevExpress.XtraBars.BarCheckItem();
            this.mnuInsert_PageBreak = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuInsert_Image_Menu = new DevExpress.XtraBars.BarSubItem();
            this.mnuInsert_Image_allTypes = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuInsert_ImageRef_Menu = new DevExpress.XtraBars.BarSubItem();
            this.mnuInsert_ImageRef = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuInsert_Barcode = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuInsert_PaymentBarcode = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuInsert_RKSVBarcode = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuFormat = new DevExpress.XtraBars.BarSubItem();
            this.mnuFormat_Charcater = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuFormat_Background = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuFormat_HeadersAndFooters = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Insert = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Insert_Table = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Insert_ColToTheLeft = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_insert_ColToTheRight = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Insert_RowAbove = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Insert_RowBelow = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Delete = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Delete_Table = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Delete_Column = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Delete_Rows = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Split = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Split_Above = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Split_Below = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Select = new DevExpress.XtraBars.BarSubItem();
            this.mnuTable_Select_Table = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Select_Row = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Select_Cell = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_Properties = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuTable_ChangeID = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuFunctions = new DevExpress.XtraBars.BarSubItem();
            this.mnuFunctions_SearchField = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuFunctions_CheckTemplate = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuHelp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.mnuInsert_Image = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuInsert_Hyperlink = new DevExpress.XtraBars.BarLargeButtonItem();
            this.cmnuField.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // psTextControl1
            // 
            this.psTextControl1.AdvancedErrorMessages = false;
            this.psTextControl1.AllowUndo = true;
            this.psTextControl1.AppPath = null;
            this.psTextControl1.DetailTableEditable = false;
            this.psTextControl1.DetailTableId = 1000;
            this.psTextControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.psTextControl1.FieldsPath = "";
            this.psTextControl1.FormattingPrinter = "Standard";
            this.psTextControl1.FormType = "";
            this.psTextControl1.HasButtonBar = true;
            this.psTextControl1.HasHorizontalRulerBar = true;
            this.psTextControl1.HasStatusBar = true;
            this.psTextControl1.HasVerticalRulerBar = false;
            this.psTextControl1.IsModified = false;
            this.psTextControl1.Location = new System.Drawing.Point(0, 24);
            this.psTextControl1.Name = "psTextControl1";
            this.psTextControl1.PosDatas = null;
            this.psTextControl1.RowAllowPageBreak = true;
            this.psTextControl1.Size = new System.Drawing.Size(656, 401);
            this.psTextControl1.SpellChecker = null;
            this.psTextControl1.TabIndex = 0;
            this.psTextControl1.TemplatesName = null;
            this.psTextControl1.TemplatesPath = "";
            this.psTextControl1.UsedPrinter = null;
            // 
            // cmnuField
            // 
            this.cmnuField.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripSeparator2,
                this.cmnuFields_Insert,
                this.cmnuField_Remove,
                this.cmnuField_Properties});
            this.cmnuField.Name = "cmnuField";
            this.cmnuField.Size = new System.Drawing.Size(180, 76);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(176, 6);
            // 
            // cmnuFields_Insert
            // 
            this.cmnuFields_Insert.Name = "cmnuFields_Insert";
            this.cmnuFields_Insert.Size = new System.Drawing.Size(179, 22);
            this.cmnuFields_Insert.Text = "Datenfeld einfügen";
            this.cmnuFields_Insert.Click += new System.EventHandler(this.mnuInsert_Datafield_Click);
            // 
            // cmnuField_Remove
            // 
            this.cmnuField_Remove.Name = "cmnuField_Remove";
            this.cmnuField_Remove.Size = new System.Drawing.Size(179, 22);
            this.cmnuField_Remove.Text = "Datenfeld entfernen";
            this.cmnuField_Remove.Click += new System.EventHandler(this.mnuEdit_DataFieldDelete_Click);
            // 
            // cmnuField_Properties
            // 
            this.cmnuField_Properties.Name = "cmnuField_Properties";
            this.cmnuField_Properties.Size = new System.Drawing.Size(179, 22);
            this.cmnuField_Properties.Text = "Feldeigenschaften";
            this.cmnuField_Properties.Click += new System.EventHandler(this.psTextControl1_TextField_DoubleClick);
            // 
            // imageList16
            // 
            for (int i = 0; i < 29; i++) this.imageList16.Images.Add(new System.Drawing.Bitmap(16, 16)); // blank placeholders: no ImageListStreamer resource (Mono cannot read one)
            this.imageList16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList16.Images.SetKeyName(0, "");
            this.imageList16.Images.SetKeyName(1, "");
            this.imageList16.Images.SetKeyName(2, "");
            this.imageList16.Images.SetKeyName(3, "");
            this.imageList16.Images.SetKeyName(4, "");
            this.imageList16.Images.SetKeyName(5, "");
            this.imageList16.Images.SetKeyName(6, "");
            this.imageList16.Images.SetKeyName(7, "");
            this.imageList16.Images.SetKeyName(8, "");
            this.imageList16.Images.SetKeyName(9, "");
            this.imageList16.Images.SetKeyName(10, "");
            this.imageList16.Images.SetKeyName(11, "");
            this.imageList16.Images.SetKeyName(12, "");
            this.imageList16.Images.SetKeyName(13, "");
            this.imageList16.Images.SetKeyName(14, "");
            this.imageList16.Images.SetKeyName(15, "");
            this.imageList16.Images.SetKeyName(16, "");
            this.imageList16.Images.SetKeyName(17, "");
            this.imageList16.Images.SetKeyName(18, "");
            this.imageList16.Images.SetKeyName(19, "");
            this.imageList16.Images.SetKeyName(20, "");
            this.imageList16.Images.SetKeyName(21, "");
            this.imageList16.Images.SetKeyName(22, "");
            this.imageList16.Images.SetKeyName(23, "");
            this.imageList16.Images.SetKeyName(24, "Font Color Template 16 h p8.png");
            this.imageList16.Images.SetKeyName(25, "Fill Colour 16 h p8.png");
            this.imageList16.Images.SetKeyName(26, "Fill Color Template 16 h p8.png");
            this.imageList16.Images.SetKeyName(27, "barcodeqrcode.png");
            this.imageList16.Images.SetKeyName(28, "Search 2 16 h p8.png");
            // 
            // defaultLookAndFeelFormDesigner
            // 
            this.defaultLookAndFeelFormDesigner.LookAndFeel.SkinName = "Money Twins";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
                this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList16;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.mnuForm,
                this.mnuForm_New,
                this.mnuForm_Open,
                this.mnuForm_Save,
                this.mnuForm_SaveAs,
                this.mnuForm_PageSetup,
                this.mnuForm_Preview,
                this.mnuForm_Print,
                this.mnuForm_Exit,
                this.mnuView,
                this.mnuView_Standard,
                this.mnuView_Layout,
                this.mnuView_HeadersAndFooters,
                this.mnuEdit,
                this.mnuEdit_Undo,
                this.mnuEdit_Redo,
                this.mnuEdit_Cut,
                this.mnuEdit_Copy,
                this.mnuEdit_Paste,
                this.mnuEdit_DataFieldDelete,
                this.mnuEdit_Header,
                this.mnuEdit_Footer,
                this.mnuInsert,
                this.mnuInsert_Datafield,
                this.mnuInsert_DetailTable,
                this.mnuInsert_Detailfield,
                this.mnuInsert_PageNr,
                this.mnuInsert_PageBreak,
                this.mnuInsert_Image,
                this.mnuInsert_ImageRef,
                this.mnuFormat,
                this.mnuFormat_Charcater,
                this.mnuFormat_HeadersAndFooters,
                this.mnuTable,
                this.mnuTable_Insert,
                this.mnuTable_Delete,
                this.mnuTable_Split,
                this.mnuTable_Select,
                this.mnuTable_Properties,
                this.mnuTable_Insert_Table,
                this.mnuTable_Insert_ColToTheLeft,
                this.mnuTable_insert_ColToTheRight,
                this.mnuTable_Insert_RowAbove,
                this.mnuTable_Insert_RowBelow,
                this.mnuTable_Delete_Table,
                this.mnuTable_Delete_Column,
                this.mnuTable_Delete_Rows,
                this.mnuTable_Split_Above,
                this.mnuTable_Split_Below,
                this.mnuTable_Select_Table,
                this.mnuTable_Select_Row,
                this.mnuTable_Select_Cell,
                this.mnuHelp,
                this.mnuFormat_Background,
                this.mnuForm_PageSize,
                this.mnuInsert_Barcode,
                this.mnuInsert_RKSVBarcode,
                this.mnuTable_ChangeID,
                this.mnuEdit_Convert2TX1,
                this.mnuEdit_Convert2TX2,
                this.mnuFunctions_SearchField,
                this.mnuFunctions,
                this.mnuFunctions_CheckTemplate,
                this.mnuViewUsedFormatPrinter,
                this.mnuInsert_Image_Menu,
                this.mnuInsert_Image_allTypes,
                this.mnuInsert_ImageRef_Menu,
                this.mnuInsert_PaymentBarcode,
                this.mnuInsert_Hyperlink});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 59;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.repositoryItemComboBox1});
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuForm),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuView),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuFunctions),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuHelp)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Main";
            // 
            // mnuForm
            // 
            this.mnuForm.Caption = "Formular";
            this.mnuForm.Id = 0;
            this.mnuForm.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuForm_New),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuForm_Open),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuForm_Save),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuForm_SaveAs),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuForm_PageSetup, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuForm_PageSize),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuForm_Preview, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuForm_Print),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuForm_Exit, true)});
            this.mnuForm.Name = "mnuForm";
            // 
            // mnuForm_New
            // 
            this.mnuForm_New.Caption = "Neu";
            this.mnuForm_New.Id = 1;
            this.mnuForm_New.ImageIndex = 12;
            this.mnuForm_New.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.mnuForm_New.Name = "mnuForm_New";
            this.mnuForm_New.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuForm_New_Click);
            // 
            // mnuForm_Open
            // 
            this.mnuForm_Open.Caption = "Öffnen";
            this.mnuForm_Open.Id = 2;
            this.mnuForm_Open.ImageIndex = 14;
            this.mnuForm_Open.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.mnuForm_Open.Name = "mnuForm_Open";
            this.mnuForm_Open.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuForm_Open_Click);
            // 
            // mnuForm_Save
            // 
            this.mnuForm_Save.Caption = "Speichern";
            this.mnuForm_Save.Id = 3;
            this.mnuForm_Save.ImageIndex = 0;
            this.mnuForm_Save.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.mnuForm_Save.Name = "mnuForm_Save";
            this.mnuForm_Save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuForm_Save_Click);
            // 
            // mnuForm_SaveAs
            // 
            this.mnuForm_SaveAs.Caption = "Speichern unter";
            this.mnuForm_SaveAs.Id = 4;
            this.mnuForm_SaveAs.ImageIndex = 20;
            this.mnuForm_SaveAs.Name = "mnuForm_SaveAs";
            this.mnuForm_SaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuForm_SaveAs_Click);
            // 
            // mnuForm_PageSetup
            // 
            this.mnuForm_PageSetup.Caption = "Seite einrichten";
            this.mnuForm_PageSetup.Id = 5;
            this.mnuForm_PageSetup.ImageIndex = 9;
            this.mnuForm_PageSetup.Name = "mnuForm_PageSetup";
            this.mnuForm_PageSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuForm_PageSetup_Click);
            // 
            // mnuForm_PageSize
            // 
            this.mnuForm_PageSize.Caption = "individuelle Seitengröße";
            this.mnuForm_PageSize.Id = 42;
            this.mnuForm_PageSize.ImageIndex = 9;
            this.mnuForm_PageSize.Name = "mnuForm_PageSize";
            this.mnuForm_PageSize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuForm_PageSize_ItemClick);
            // 
            // mnuForm_Preview
            // 
            this.mnuForm_Preview.Caption = "Seitenvorschau";
            this.mnuForm_Preview.Id = 6;
            this.mnuForm_Preview.ImageIndex = 11;
            this.mnuForm_Preview.Name = "mnuForm_Preview";
            this.mnuForm_Preview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuForm_Preview_Click);
            // 
            // mnuForm_Print
            // 
            this.mnuForm_Print.Caption = "Drucken";
            this.mnuForm_Print.Id = 7;
            this.mnuForm_Print.ImageIndex = 17;
            this.mnuForm_Print.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P));
            this.mnuForm_Print.Name = "mnuForm_Print";
            this.mnuForm_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuForm_Print_Click);
            // 
            // mnuForm_Exit
            // 
            this.mnuForm_Exit.Caption = "Programm beenden";
            this.mnuForm_Exit.Id = 8;
            this.mnuForm_Exit.ImageIndex = 1;
            this.mnuForm_Exit.Name = "mnuForm_Exit";
            this.mnuForm_Exit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuForm_Exit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Caption = "Bearbeiten";
            this.mnuEdit.Id = 13;
            this.mnuEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Undo),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Redo),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Cut, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Copy),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Paste),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DataFieldDelete, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Header, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Footer),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Convert2TX1, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_Convert2TX2)});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Popup += new System.EventHandler(this.mnuEdit_Popup);
            // 
            // mnuEdit_Undo
            // 
            this.mnuEdit_Undo.Caption = "Rückgängig";
            this.mnuEdit_Undo.Id = 14;
            this.mnuEdit_Undo.ImageIndex = 21;
            this.mnuEdit_Undo.Name = "mnuEdit_Undo";
            this.mnuEdit_Undo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Undo_Click);
            // 
            // mnuEdit_Redo
            // 
            this.mnuEdit_Redo.Caption = "Wiederholen";
            this.mnuEdit_Redo.Id = 15;
            this.mnuEdit_Redo.ImageIndex = 22;
            this.mnuEdit_Redo.Name = "mnuEdit_Redo";
            this.mnuEdit_Redo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Redo_Click);
            // 
            // mnuEdit_Cut
            // 
            this.mnuEdit_Cut.Caption = "Ausschneiden";
            this.mnuEdit_Cut.Id = 16;
            this.mnuEdit_Cut.ImageIndex = 3;
            this.mnuEdit_Cut.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X));
            this.mnuEdit_Cut.Name = "mnuEdit_Cut";
            this.mnuEdit_Cut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Cut_Click);
            // 
            // mnuEdit_Copy
            // 
            this.mnuEdit_Copy.Caption = "Kopieren";
            this.mnuEdit_Copy.Id = 17;
            this.mnuEdit_Copy.ImageIndex = 2;
            this.mnuEdit_Copy.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
            this.mnuEdit_Copy.Name = "mnuEdit_Copy";
            this.mnuEdit_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Copy_Click);
            // 
            // mnuEdit_Paste
            // 
            this.mnuEdit_Paste.Caption = "Einfügen";
            this.mnuEdit_Paste.Id = 18;
            this.mnuEdit_Paste.ImageIndex = 16;
            this.mnuEdit_Paste.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
            this.mnuEdit_Paste.Name = "mnuEdit_Paste";
            this.mnuEdit_Paste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Paste_Click);
            // 
            // mnuEdit_DataFieldDelete
            // 
            this.mnuEdit_DataFieldDelete.Caption = "Datenfeld entfernen";
            this.mnuEdit_DataFieldDelete.Id = 19;
            this.mnuEdit_DataFieldDelete.Name = "mnuEdit_DataFieldDelete";
            this.mnuEdit_DataFieldDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DataFieldDelete_Click);
            // 
            // mnuEdit_Header
            // 
            this.mnuEdit_Header.Caption = "Kopfzeile";
            this.mnuEdit_Header.Id = 20;
            this.mnuEdit_Header.Name = "mnuEdit_Header";
            this.mnuEdit_Header.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Header_Click);
            // 
            // mnuEdit_Footer
            // 
            this.mnuEdit_Footer.Caption = "Fusszeile";
            this.mnuEdit_Footer.Id = 21;
            this.mnuEdit_Footer.Name = "mnuEdit_Footer";
            this.mnuEdit_Footer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Footer_Click);
            // 
            // mnuEdit_Convert2TX1
            // 
            this.mnuEdit_Convert2TX1.Caption = "TextFields 2 AppFields";
            this.mnuEdit_Convert2TX1.Description = "Konvertiert die Textfelder (Standard) zu Application Feldern (erweitert)";
            this.mnuEdit_Convert2TX1.Id = 46;
            this.mnuEdit_Convert2TX1.Name = "mnuEdit_Convert2TX1";
            toolTipTitleItem1.Text = "Konvertiert die Textfelder (Standard) zu Application Feldern (erweitert)";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "die Application Felder können für erweiterte Mergefunktionen verwendet werden.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.mnuEdit_Convert2TX1.SuperTip = superToolTip1;
            this.mnuEdit_Convert2TX1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Convert2TX1_ItemClick);
            // 
            // mnuEdit_Convert2TX2
            // 
            this.mnuEdit_Convert2TX2.Caption = "AppFields 2 TextFields";
            this.mnuEdit_Convert2TX2.Id = 47;
            this.mnuEdit_Convert2TX2.Name = "mnuEdit_Convert2TX2";
            this.mnuEdit_Convert2TX2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_Convert2TX2_ItemClick);
            // 
            // mnuView
            // 
            this.mnuView.Caption = "Ansicht";
            this.mnuView.Id = 9;
            this.mnuView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuView_Standard, false),
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuView_Layout, false),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuView_HeadersAndFooters),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuViewUsedFormatPrinter)});
            this.mnuView.Name = "mnuView";
            this.mnuView.Popup += new System.EventHandler(this.mnuView_Popup);
            // 
            // mnuView_Standard
            // 
            this.mnuView_Standard.Caption = "Standard";
            this.mnuView_Standard.Id = 10;
            this.mnuView_Standard.Name = "mnuView_Standard";
            // 
            // mnuView_Layout
            // 
            this.mnuView_Layout.Caption = "Layout";
            this.mnuView_Layout.Id = 11;
            this.mnuView_Layout.Name = "mnuView_Layout";
            // 
            // mnuView_HeadersAndFooters
            // 
            this.mnuView_HeadersAndFooters.Caption = "Kopf- und Fusszeilen";
            this.mnuView_HeadersAndFooters.Id = 12;
            this.mnuView_HeadersAndFooters.Name = "mnuView_HeadersAndFooters";
            this.mnuView_HeadersAndFooters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuView_HeadersAndFooters_Click);
            // 
            // mnuViewUsedFormatPrinter
            // 
            this.mnuViewUsedFormatPrinter.Caption = "Renderer";
            this.mnuViewUsedFormatPrinter.Edit = this.repositoryItemComboBox1;
            this.mnuViewUsedFormatPrinter.Id = 51;
            this.mnuViewUsedFormatPrinter.Name = "mnuViewUsedFormatPrinter";
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // mnuInsert
            // 
            this.mnuInsert.Caption = "Einfügen";
            this.mnuInsert.Id = 22;
            this.mnuInsert.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_Datafield),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_DetailTable),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_Detailfield),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_PageNr),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_PageBreak, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_Image_Menu, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_ImageRef_Menu),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_Barcode, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_PaymentBarcode),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_RKSVBarcode),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_Hyperlink, true)});
            this.mnuInsert.Name = "mnuInsert";
            this.mnuInsert.Popup += new System.EventHandler(this.mnuInsert_Popup);
            // 
            // mnuInsert_Datafield
            // 
            this.mnuInsert_Datafield.Caption = "Datenfeld";
            this.mnuInsert_Datafield.Id = 23;
            this.mnuInsert_Datafield.Name = "mnuInsert_Datafield";
            this.mnuInsert_Datafield.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_Datafield_Click);
            // 
            // mnuInsert_DetailTable
            // 
            this.mnuInsert_DetailTable.Caption = "Positionstabelle";
            this.mnuInsert_DetailTable.Id = 24;
            this.mnuInsert_DetailTable.ImageIndex = 8;
            this.mnuInsert_DetailTable.Name = "mnuInsert_DetailTable";
            this.mnuInsert_DetailTable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_DetailTable_Click);
            // 
            // mnuInsert_Detailfield
            // 
            this.mnuInsert_Detailfield.Caption = "Positionsfeld";
            this.mnuInsert_Detailfield.Id = 25;
            this.mnuInsert_Detailfield.Name = "mnuInsert_Detailfield";
            this.mnuInsert_Detailfield.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_Detailfield_Click);
            // 
            // mnuInsert_PageNr
            // 
            this.mnuInsert_PageNr.Caption = "Seitennummer einfügen/entfernen";
            this.mnuInsert_PageNr.Id = 26;
            this.mnuInsert_PageNr.Name = "mnuInsert_PageNr";
            this.mnuInsert_PageNr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_PageNr_Click);
            // 
            // mnuInsert_PageBreak
            // 
            this.mnuInsert_PageBreak.Caption = "Seitenvorschub";
            this.mnuInsert_PageBreak.Id = 27;
            this.mnuInsert_PageBreak.Name = "mnuInsert_PageBreak";
            this.mnuInsert_PageBreak.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_PageBreak_Click);
            // 
            // mnuInsert_Image_Menu
            // 
            this.mnuInsert_Image_Menu.Caption = "Grafik (Standard Bildtypen)";
            this.mnuInsert_Image_Menu.Id = 52;
            this.mnuInsert_Image_Menu.ImageIndex = 6;
            this.mnuInsert_Image_Menu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_Image_allTypes)});
            this.mnuInsert_Image_Menu.Name = "mnuInsert_Image_Menu";
            this.mnuInsert_Image_Menu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_Image_Menu_ItemClick);
            // 
            // mnuInsert_Image_allTypes
            // 
            this.mnuInsert_Image_allTypes.Caption = "alle Bildtypen";
            this.mnuInsert_Image_allTypes.Id = 53;
            this.mnuInsert_Image_allTypes.ImageIndex = 6;
            this.mnuInsert_Image_allTypes.Name = "mnuInsert_Image_allTypes";
            this.mnuInsert_Image_allTypes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_Image_allTypes_ItemClick);
            // 
            // mnuInsert_ImageRef_Menu
            // 
            this.mnuInsert_ImageRef_Menu.Caption = "Grafik als Verweis (Standard Bildtypen)";
            this.mnuInsert_ImageRef_Menu.Id = 54;
            this.mnuInsert_ImageRef_Menu.ImageIndex = 6;
            this.mnuInsert_ImageRef_Menu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuInsert_ImageRef)});
            this.mnuInsert_ImageRef_Menu.Name = "mnuInsert_ImageRef_Menu";
            this.mnuInsert_ImageRef_Menu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_ImageRef_Menu_ItemClick);
            // 
            // mnuInsert_ImageRef
            // 
            this.mnuInsert_ImageRef.Caption = "alle Bildtypen";
            this.mnuInsert_ImageRef.Id = 29;
            this.mnuInsert_ImageRef.ImageIndex = 6;
            this.mnuInsert_ImageRef.Name = "mnuInsert_ImageRef";
            this.mnuInsert_ImageRef.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_ImageRef_ItemClick);
            // 
            // mnuInsert_Barcode
            // 
            this.mnuInsert_Barcode.Caption = "Barcode";
            this.mnuInsert_Barcode.Id = 43;
            this.mnuInsert_Barcode.ImageIndex = 27;
            this.mnuInsert_Barcode.Name = "mnuInsert_Barcode";
            this.mnuInsert_Barcode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_Barcode_ItemClick);
            // 
            // mnuInsert_PaymentBarcode
            // 
            this.mnuInsert_PaymentBarcode.Caption = "Zahlung Barcode";
            this.mnuInsert_PaymentBarcode.Id = 55;
            this.mnuInsert_PaymentBarcode.ImageIndex = 27;
            this.mnuInsert_PaymentBarcode.Name = "mnuInsert_PaymentBarcode";
            this.mnuInsert_PaymentBarcode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_PaymentBarcode_ItemClick);
            // 
            // mnuInsert_RKSVBarcode
            // 
            this.mnuInsert_RKSVBarcode.Caption = "RKSV Barcode";
            this.mnuInsert_RKSVBarcode.Id = 44;
            this.mnuInsert_RKSVBarcode.ImageIndex = 27;
            this.mnuInsert_RKSVBarcode.Name = "mnuInsert_RKSVBarcode";
            this.mnuInsert_RKSVBarcode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_RKSVBarcode_ItemClick);
            // 
            // mnuFormat
            // 
            this.mnuFormat.Caption = "Format";
            this.mnuFormat.Id = 31;
            this.mnuFormat.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat_Charcater),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat_Background),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormat_HeadersAndFooters, true)});
            this.mnuFormat.Name = "mnuFormat";
            // 
            // mnuFormat_Charcater
            // 
            this.mnuFormat_Charcater.Caption = "Zeichen";
            this.mnuFormat_Charcater.Id = 32;
            this.mnuFormat_Charcater.ImageIndex = 5;
            this.mnuFormat_Charcater.Name = "mnuFormat_Charcater";
            this.mnuFormat_Charcater.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_Charcater_Click);
            // 
            // mnuFormat_Background
            // 
            this.mnuFormat_Background.Caption = "Hintergrund";
            this.mnuFormat_Background.Id = 37;
            this.mnuFormat_Background.ImageIndex = 25;
            this.mnuFormat_Background.Name = "mnuFormat_Background";
            this.mnuFormat_Background.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_Background_ItemClick);
            // 
            // mnuFormat_HeadersAndFooters
            // 
            this.mnuFormat_HeadersAndFooters.Caption = "Kopf- und Fusszeilen";
            this.mnuFormat_HeadersAndFooters.Id = 33;
            this.mnuFormat_HeadersAndFooters.Name = "mnuFormat_HeadersAndFooters";
            this.mnuFormat_HeadersAndFooters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormat_HeadersAndFooters_Click);
            // 
            // mnuTable
            // 
            this.mnuTable.Caption = "Tabelle";
            this.mnuTable.Id = 34;
            this.mnuTable.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Properties),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_ChangeID)});
            this.mnuTable.Name = "mnuTable";
            this.mnuTable.Popup += new System.EventHandler(this.mnuTable_Popup);
            // 
            // mnuTable_Insert
            // 
            this.mnuTable_Insert.Caption = "Einfügen";
            this.mnuTable_Insert.Id = 80;
            this.mnuTable_Insert.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_Table),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_ColToTheLeft, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_insert_ColToTheRight),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_RowAbove, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Insert_RowBelow)});
            this.mnuTable_Insert.Name = "mnuTable_Insert";
            // 
            // mnuTable_Insert_Table
            // 
            this.mnuTable_Insert_Table.Caption = "Tabelle";
            this.mnuTable_Insert_Table.Id = 86;
            this.mnuTable_Insert_Table.ImageIndex = 8;
            this.mnuTable_Insert_Table.Name = "mnuTable_Insert_Table";
            this.mnuTable_Insert_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_Table_Click);
            // 
            // mnuTable_Insert_ColToTheLeft
            // 
            this.mnuTable_Insert_ColToTheLeft.Caption = "Spalte links";
            this.mnuTable_Insert_ColToTheLeft.Id = 87;
            this.mnuTable_Insert_ColToTheLeft.Name = "mnuTable_Insert_ColToTheLeft";
            this.mnuTable_Insert_ColToTheLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_ColToTheLeft_Click);
            // 
            // mnuTable_insert_ColToTheRight
            // 
            this.mnuTable_insert_ColToTheRight.Caption = "Spalte rechts";
            this.mnuTable_insert_ColToTheRight.Id = 88;
            this.mnuTable_insert_ColToTheRight.Name = "mnuTable_insert_ColToTheRight";
            this.mnuTable_insert_ColToTheRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_ColToTheRight_Click);
            // 
            // mnuTable_Insert_RowAbove
            // 
            this.mnuTable_Insert_RowAbove.Caption = "Zeile oben";
            this.mnuTable_Insert_RowAbove.Id = 89;
            this.mnuTable_Insert_RowAbove.ImageIndex = 7;
            this.mnuTable_Insert_RowAbove.Name = "mnuTable_Insert_RowAbove";
            this.mnuTable_Insert_RowAbove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_RowAbove_Click);
            // 
            // mnuTable_Insert_RowBelow
            // 
            this.mnuTable_Insert_RowBelow.Caption = "Zeile unten";
            this.mnuTable_Insert_RowBelow.Id = 90;
            this.mnuTable_Insert_RowBelow.ImageIndex = 7;
            this.mnuTable_Insert_RowBelow.Name = "mnuTable_Insert_RowBelow";
            this.mnuTable_Insert_RowBelow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Insert_RowBelow_Click);
            // 
            // mnuTable_Delete
            // 
            this.mnuTable_Delete.Caption = "Löschen";
            this.mnuTable_Delete.Id = 81;
            this.mnuTable_Delete.ImageIndex = 18;
            this.mnuTable_Delete.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Table),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Column),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Delete_Rows)});
            this.mnuTable_Delete.Name = "mnuTable_Delete";
            // 
            // mnuTable_Delete_Table
            // 
            this.mnuTable_Delete_Table.Caption = "Tabelle";
            this.mnuTable_Delete_Table.Id = 91;
            this.mnuTable_Delete_Table.ImageIndex = 8;
            this.mnuTable_Delete_Table.Name = "mnuTable_Delete_Table";
            this.mnuTable_Delete_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Table_Click);
            // 
            // mnuTable_Delete_Column
            // 
            this.mnuTable_Delete_Column.Caption = "Spalte";
            this.mnuTable_Delete_Column.Id = 92;
            this.mnuTable_Delete_Column.Name = "mnuTable_Delete_Column";
            this.mnuTable_Delete_Column.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Col_Click);
            // 
            // mnuTable_Delete_Rows
            // 
            this.mnuTable_Delete_Rows.Caption = "Zeile";
            this.mnuTable_Delete_Rows.Id = 93;
            this.mnuTable_Delete_Rows.Name = "mnuTable_Delete_Rows";
            this.mnuTable_Delete_Rows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Delete_Rows_Click);
            // 
            // mnuTable_Split
            // 
            this.mnuTable_Split.Caption = "Trennen";
            this.mnuTable_Split.Id = 83;
            this.mnuTable_Split.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split_Above),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Split_Below)});
            this.mnuTable_Split.Name = "mnuTable_Split";
            // 
            // mnuTable_Split_Above
            // 
            this.mnuTable_Split_Above.Caption = "Oberhalb";
            this.mnuTable_Split_Above.Id = 94;
            this.mnuTable_Split_Above.Name = "mnuTable_Split_Above";
            this.mnuTable_Split_Above.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Split_Above_Click);
            // 
            // mnuTable_Split_Below
            // 
            this.mnuTable_Split_Below.Caption = "Unterhalb";
            this.mnuTable_Split_Below.Id = 95;
            this.mnuTable_Split_Below.Name = "mnuTable_Split_Below";
            this.mnuTable_Split_Below.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Split_Below_Click);
            // 
            // mnuTable_Select
            // 
            this.mnuTable_Select.Caption = "Auswählen";
            this.mnuTable_Select.Id = 84;
            this.mnuTable_Select.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Table),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Row),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuTable_Select_Cell)});
            this.mnuTable_Select.Name = "mnuTable_Select";
            // 
            // mnuTable_Select_Table
            // 
            this.mnuTable_Select_Table.Caption = "Tabelle";
            this.mnuTable_Select_Table.Id = 96;
            this.mnuTable_Select_Table.ImageIndex = 8;
            this.mnuTable_Select_Table.Name = "mnuTable_Select_Table";
            this.mnuTable_Select_Table.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Table_Click);
            // 
            // mnuTable_Select_Row
            // 
            this.mnuTable_Select_Row.Caption = "Zeile";
            this.mnuTable_Select_Row.Id = 97;
            this.mnuTable_Select_Row.Name = "mnuTable_Select_Row";
            this.mnuTable_Select_Row.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Row_Click);
            // 
            // mnuTable_Select_Cell
            // 
            this.mnuTable_Select_Cell.Caption = "Zelle";
            this.mnuTable_Select_Cell.Id = 98;
            this.mnuTable_Select_Cell.Name = "mnuTable_Select_Cell";
            this.mnuTable_Select_Cell.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Select_Cell_Click);
            // 
            // mnuTable_Properties
            // 
            this.mnuTable_Properties.Caption = "Eigenschaften";
            this.mnuTable_Properties.Id = 85;
            this.mnuTable_Properties.ImageIndex = 15;
            this.mnuTable_Properties.Name = "mnuTable_Properties";
            this.mnuTable_Properties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_Properties_Click);
            // 
            // mnuTable_ChangeID
            // 
            this.mnuTable_ChangeID.Caption = "ID ändern";
            this.mnuTable_ChangeID.Id = 45;
            this.mnuTable_ChangeID.Name = "mnuTable_ChangeID";
            this.mnuTable_ChangeID.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTable_ChangeID_ItemClick);
            // 
            // mnuFunctions
            // 
            this.mnuFunctions.Caption = "Funktionen";
            this.mnuFunctions.Id = 49;
            this.mnuFunctions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuFunctions_SearchField),
                new DevExpress.XtraBars.LinkPersistInfo(this.mnuFunctions_CheckTemplate)});
            this.mnuFunctions.Name = "mnuFunctions";
            // 
            // mnuFunctions_SearchField
            // 
            this.mnuFunctions_SearchField.Caption = "Datenfeld suchen";
            this.mnuFunctions_SearchField.Id = 48;
            this.mnuFunctions_SearchField.ImageIndex = 28;
            this.mnuFunctions_SearchField.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
            this.mnuFunctions_SearchField.Name = "mnuFunctions_SearchField";
            this.mnuFunctions_SearchField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFunctions_SearchField_ItemClick);
            // 
            // mnuFunctions_CheckTemplate
            // 
            this.mnuFunctions_CheckTemplate.Caption = "Template prüfen";
            this.mnuFunctions_CheckTemplate.Id = 50;
            this.mnuFunctions_CheckTemplate.ImageIndex = 23;
            this.mnuFunctions_CheckTemplate.Name = "mnuFunctions_CheckTemplate";
            this.mnuFunctions_CheckTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFunctions_CheckTemplate_ItemClick);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Caption = "Hilfe";
            this.mnuHelp.Id = 35;
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuHelp_Click);
            // 
            // mnuInsert_Image
            // 
            this.mnuInsert_Image.Caption = "Grafik ";
            this.mnuInsert_Image.Id = 28;
            this.mnuInsert_Image.ImageIndex = 6;
            this.mnuInsert_Image.Name = "mnuInsert_Image";
            // 
            // mnuInsert_Hyperlink
            // 
            this.mnuInsert_Hyperlink.Caption = "Hyperlink";
            this.mnuInsert_Hyperlink.Id = 58;
            this.mnuInsert_Hyperlink.Name = "mnuInsert_Hyperlink";
            this.mnuInsert_Hyperlink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInsert_Hyperlink_ItemClick);
            // 
            // frmEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(656, 425);
            this.Controls.Add(this.psTextControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.LookAndFeel.SkinName = "Money Twins";
            this.Name = "frmEditor";
            this.Text = "FormularDesigner";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmEditor_Closing);
            this.Load += new System.EventHandler(this.frmEditor_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEditor_KeyDown);
            this.cmnuField.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region "private functions"

        /// <summary>
        /// Rebuilds the window title from scratch on each call, so repeated calls never stack up
        /// suffixes. Example: with the editor visible and DocumentName "C:\T\a.invoice" the title
        /// becomes "FormularDesigner [C:\T\a.invoice]"; for an unsaved new document it becomes
        /// "FormularDesigner []".
        /// </summary>
        private void DisplayFormText()
        {
            //only display [Document name] if document has been loaded
            this.Text = "FormularDesigner";


            string vsTitle = this.Text;

            // While no template is loaded (editor hidden) the title stays plain
            // "FormularDesigner". frmEditor_Load copies that plain text into the error dialogs'
            // title.
            if (psTextControl1.Visible)
            {
                if (psTextControl1.DocumentName == "")
                {
                    vsTitle = vsTitle + " []";
                }
                else
                {
                    vsTitle = vsTitle + " [" + psTextControl1.DocumentName + "]";
                }
            }

            this.Text = vsTitle;
        }

        /// <summary>
        /// Lets the user pick one field in the wrapped control's dialog and inserts it at the
        /// cursor. The four flags choose which field groups the dialog offers;
        /// mnuInsert_Datafield_Click works them out from the cursor position, and the third
        /// argument of DlgSelectField is always false here.
        /// </summary>
        private void FieldInsert(bool DataFields, bool DetailFields, bool headerFields, bool footerFields)
        {

            try
            {
                int iRet = psTextControl1.DlgSelectField(DataFields, DetailFields, false, headerFields, footerFields);

                // The dialog returns the chosen field ID. Any value of 0 or below inserts nothing,
                // so cancelling the dialog is silent.
                if (iRet > 0)
                {
                    psTextControl1.FieldInsert(iRet);
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Inserts the per-article image field into the detail table. The guards run in order and
        /// each failure is thrown as an exception, which the catch shows as a message, so the user
        /// sees only the first rule broken: cursor outside the detail table, an image already
        /// present, or a form type that is not a purchase or sales document.
        /// </summary>
        private void InsertArticleDetailImage()
        {
            try
            {
                if (psTextControl1.CursorPosIsDetailCell() == false)
                {
                    throw (new Exception("Das Detailtabellenbild kann nur in der Detailtabelle eingefügt werden !"));
                }


                if (psTextControl1.HasDetailTableImage)
                {
                    throw (new Exception("Es existieren bereits ein Detailtabellenbild !"));
                }

                // Reuses the purchase/sales form-type whitelist. Example: for form type "email" it
                // returns "Artikelbilder können aktuell nur …" and the insert is refused.
                string msg = GetErrorMessagePurchaseSalesDoc("Artikelbilder");
                if (!string.IsNullOrEmpty(msg))
                {
                    throw new Exception(msg);
                }

                // Inserts the field with ID 1399 at the cursor and flags the document as changed,
                // so CancelEdit will ask to save it.
                psTextControl1.FieldInsert(1399);
                psTextControl1.IsModified = true;

            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Places a single RKSV barcode image outside any table, header or footer. It is allowed
        /// only for the "cashsale" and "cr_advice" form types; every other type, including an empty
        /// one before any template is loaded, throws straight from the default branch.
        /// </summary>
        private void InsertRKSVBarcode()
        {
            try
            {
                string msg = "Der RKSV Barcode kann aktuell nur in dem Barverkauf und Gutschrift verwendet werden !";
                switch (msCurrentFormType)
                {
                    case "cashsale":
                    case "cr_advice":
                        msg = "";
                        break;
                    default:
                        throw new Exception(msg);
                }

                if (!string.IsNullOrEmpty(msg))
                {
                    throw new Exception(msg);
                }

                // Rejects the cursor inside a data field or inside any of the detail tables
                // checked here: the default one and the IDs 2000, 3000, 4000 and 5000.
                if (psTextControl1.CursorPosIsDataField || psTextControl1.CursorPosIsDetailCell() || psTextControl1.CursorPosIsDetailCell(2000) || psTextControl1.CursorPosIsDetailCell(3000) || psTextControl1.CursorPosIsDetailCell(4000) || psTextControl1.CursorPosIsDetailCell(5000))
                {
                    throw (new Exception("Der RKSV Barcode kann nicht in der Detailtabelle angezeigt werden !"));
                }
                if (psTextControl1.CursorPosIsFooter || psTextControl1.CursorPosIsHeader)
                {
                    throw (new Exception("Der RKSV Barcode kann nicht in der Kopf- oder Fußzeile angezeigt werden !"));
                }


                // The fixed image ID 9999 marks the RKSV barcode, so finding an image with that ID
                // means one is already in the document. At most one can exist as long as nothing
                // else uses that ID.
                if (psTextControl1.TextControl.Images.GetItem(9999) != null)
                {
                    throw (new Exception("Der RKSV Barcode wurde bereits eingefügt !"));
                }

                // The image is loaded from Layout\RKSVBarcode.jpg under msAppPath and stored
                // inside the document (SaveAsData), not as a file link. Index -1 places it at the
                // current input position.
                TXTextControl.Image img = new TXTextControl.Image();
                img.ID = 9999;
                img.Name = "RKSVBarcode";
                img.Sizeable = true;
                img.SaveMode = TXTextControl.ImageSaveMode.SaveAsData;
                img.FileName = Routines.AddSlashToPath(msAppPath, true) + @"Layout\RKSVBarcode.jpg";
                psTextControl1.TextControl.Images.Add(img, -1);
                psTextControl1.IsModified = true;

            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex, true);
            }
        }

        /// <summary>
        /// Same procedure as InsertRKSVBarcode, but for the payment barcode. It is allowed only for
        /// "invoice" and "cr_advice" and uses the fixed image ID 9998 and
        /// Layout\PaymentBarcode.jpg.
        /// </summary>
        private void InsertPaymentBarcode()
        {
            try
            {
                string msg = "Der Zahlung Barcode kann aktuell nur in der Rechnung und Gutschrift verwendet werden !";
                switch (msCurrentFormType)
                {
                    case "invoice":
                    case "cr_advice":
                        msg = "";
                        break;
                    default:
                        throw new Exception(msg);
                }

                if (!string.IsNullOrEmpty(msg))
                {
                    throw new Exception(msg);
                }

                if (psTextControl1.CursorPosIsDataField || psTextControl1.CursorPosIsDetailCell() || psTextControl1.CursorPosIsDetailCell(2000) || psTextControl1.CursorPosIsDetailCell(3000) || psTextControl1.CursorPosIsDetailCell(4000) || psTextControl1.CursorPosIsDetailCell(5000))
                {
                    throw (new Exception("Der Zahlung Barcodes kann nicht in der Detailtabelle angezeigt werden !"));
                }
                if (psTextControl1.CursorPosIsFooter || psTextControl1.CursorPosIsHeader)
                {
                    throw (new Exception("Der Zahlung Barcode kann nicht in der Kopf- oder Fußzeile angezeigt werden !"));
                }


                // ID 9998 identifies the payment barcode image, so this lookup is the duplicate
                // guard. It must differ from the RKSV barcode's 9999, because both can be in one
                // "cr_advice" template.
                if (psTextControl1.TextControl.Images.GetItem(9998) != null)
                {
                    throw (new Exception("Der Zahlung Barcode wurde bereits eingefügt !"));
                }

                TXTextControl.Image img = new TXTextControl.Image();
                img.ID = 9998;
                img.Name = "PaymentBarcode";
                img.Sizeable = true;
                img.SaveMode = TXTextControl.ImageSaveMode.SaveAsData;
                img.FileName = Routines.AddSlashToPath(msAppPath, true) + @"Layout\PaymentBarcode.jpg";
                psTextControl1.TextControl.Images.Add(img, -1);
                psTextControl1.IsModified = true;

            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex, true);
            }
        }


        /// <summary>
        /// Returns an empty string when the current form type is one of the listed purchase or
        /// sales documents, and otherwise a German message that starts with sType. Callers treat a
        /// non-empty result as a refusal. Example: sType "Barcodes" with form type "offer" gives
        /// ""; with "email" it gives "Barcodes können aktuell nur in den Einkaufs- und
        /// Verkaufsbelegen verwendet werden !".
        /// </summary>
        private string GetErrorMessagePurchaseSalesDoc(string sType)
        {
            string msg = sType + " können aktuell nur in den Einkaufs- und Verkaufsbelegen verwendet werden !";
            switch (msCurrentFormType)
            {
                case "offer":
                case "order":
                case "invoice":
                case "cr_advice":
                case "cashsale":
                case "dlv_note":
                case "srv_order":
                case "man_order":
                case "sup_invoice":
                case "sup_note":
                case "sup_order":
                case "sup_pricerequest":
                    msg = "";
                    break;
            }
            return msg;
        }

        /// <summary>
        /// Lets the user bind a barcode to one data field. After the form-type and cursor checks it
        /// collects the eligible fields, shows frmInsertBarcode, and on OK adds a barcode frame at
        /// the cursor.
        /// </summary>
        private void InsertBarcode()
        {
            try
            {
                string msg = GetErrorMessagePurchaseSalesDoc("Barcodes");
                if (!string.IsNullOrEmpty(msg))
                {
                    throw new Exception(msg);
                }

                if (psTextControl1.CursorPosIsDataField || psTextControl1.CursorPosIsDetailCell() || psTextControl1.CursorPosIsDetailCell(2000) || psTextControl1.CursorPosIsDetailCell(3000) || psTextControl1.CursorPosIsDetailCell(4000) || psTextControl1.CursorPosIsDetailCell(5000))
                {
                    throw (new Exception("Barcodes können derzeit noch nicht in der Detailtabelle angezeigt werden !"));
                }

                frmInsertBarcode frmInsertBarcode = new frmInsertBarcode();
                List<TxControlDataField> selectionList = new List<TxControlDataField>();
                // Header and footer placement is read once before the loop. The offered fields are
                // then limited to those allowed where the barcode will go.
                bool boHeader = psTextControl1.CursorPosIsHeader;
                bool boFooter = psTextControl1.CursorPosIsFooter;

                foreach (var item in psTextControl1.DataFields)
                {
                    // Only fields with ID below 1000 are offered. Example: inside a header, a
                    // field with ID 12 and AllowInHeader false is skipped, while ID 12 with
                    // AllowInHeader true is kept.
                    if (item.Value.ID < 1000)
                    {
                        bool boAdd = true;

                        if (boHeader && item.Value.AllowInHeader == false)
                        {
                            boAdd = false;
                        }
                        if (boFooter && item.Value.AllowInFooter == false)
                        {
                            boAdd = false;
                        }

                        if (boAdd)
                        {
                            selectionList.Add(item.Value);
                        }

                    }
                }

                frmInsertBarcode.FieldNames = selectionList;

                if (frmInsertBarcode.ShowDialog() == DialogResult.OK)
                {
                    // Create barcode
                    TXBarcodeControl textbarcode = new TXBarcodeControl();
                    textbarcode.BarcodeType = frmInsertBarcode.BarcodeType;
                    textbarcode.ShowText = frmInsertBarcode.ShowText;
                    textbarcode.Text = frmInsertBarcode.SelectedFieldName;
                    // Stores the binding as "ID=…|FieldName=…". Example: selected ID 12 and field
                    // name "Kunde" give Tag "ID=12|FieldName=Kunde". The visible Text is the field
                    // name.
                    textbarcode.Tag ="ID=" + frmInsertBarcode.SelectedID.ToString() + "|FieldName=" +  frmInsertBarcode.SelectedFieldName;
                    textbarcode.Name = frmInsertBarcode.BarcodeName;


                    // The barcode control is wrapped in a BarcodeFrame so it can be placed in the
                    // document. It is saved as embedded data, and index -1 inserts it at the input
                    // position.
                    BarcodeFrame tfBarcode = new BarcodeFrame(textbarcode);
                    tfBarcode.Name = frmInsertBarcode.BarcodeName;
                    tfBarcode.SaveMode = TXTextControl.ImageSaveMode.SaveAsData;
                    psTextControl1.TextControl.Barcodes.Add(tfBarcode, -1);
                }


            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Closes the open menu popups before a dialog is shown from a submenu header click.
        /// BarManager has no public property for this, so the non-public SelectionInfo property is
        /// read through reflection. If that property is not found, the null result throws and the
        /// error is shown instead of the popups closing.
        /// </summary>
        private void CloseBaritemPopup(BarItemLink link)
        {
            try
            {
                BarItem item = link.OwnerItem;

                BarSelectionInfo si = typeof(BarManager)
                    .GetProperty("SelectionInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .GetValue(barManager1, null) as BarSelectionInfo;

                // Child popups are closed first, starting from the parent of the innermost popup,
                // and then the root popup, which closes the whole menu chain.
                si.ClosePopupChildren(si.OpenedPopups.LastPopup.ParentPopup);
                si.ClosePopup(si.OpenedPopups.RootPopup);
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Inserts a picture at the cursor. asRefernce chooses linking the file instead of
        /// embedding it, and useAllTypes chooses the library's own file dialog instead of one
        /// limited to common bitmap types. For "email" templates images are always linked.
        /// </summary>
        private void InsertImage(bool asRefernce, bool useAllTypes)
        {
            try
            {
                bool emalOnly = false;

                // Linking is forced for e-mail templates even when asRefernce is false, so email
                // images always end up as SaveAsFileReference.
                if (msCurrentFormType == "email" || asRefernce == true)
                {
                    emalOnly = true;
                }

                // detailtable image ?
                if (psTextControl1.CursorPosIsDetailCell())
                {
                    // Inside the detail table the file branches below are skipped: the
                    // article-image helper runs its own checks and the method returns early. There
                    // asRefernce and useAllTypes have no effect, and IsModified is set inside that
                    // helper.
                    InsertArticleDetailImage();
                    return;
                }
                else
                {

                    string sFile = "";
                    // Filter for the restricted dialog: a single entry that accepts jpg, jpeg,
                    // jpe, tiff, png and bmp.
                    string filter = "Bilddateien (*.jpg, *.jpeg, *.jpe, *.tiff, *.png, *.bmp) | *.jpg; *.jpeg; *.jpe; *.tiff; *.png; *.bmp";

                    // allow all Types, get image with the standard dialog
                    if (useAllTypes)
                    {
                        // The image is created without a source and handed to the control, so the
                        // file is picked through the library's dialog with every type it supports.
                        // Only the save mode is chosen here.
                        TXTextControl.Image img = new TXTextControl.Image();
                        img.Sizeable = true;

                        if (emalOnly)
                        {
                            img.SaveMode = TXTextControl.ImageSaveMode.SaveAsFileReference;
                        }
                        else
                        {
                            img.SaveMode = TXTextControl.ImageSaveMode.SaveAsData;
                        }
                        psTextControl1.TextControl.Images.Add(img, -1);

                    }
                    // only standard image types allowed, using own dialog and checking the file types
                    else
                    {
                        // The dialog is disposed by the using block. sFile stays empty when the
                        // user cancels, and the check below then inserts nothing.
                        using (OpenFileDialog openFileDialog = new OpenFileDialog())
                        {
                            openFileDialog.Filter = filter;
                            openFileDialog.Multiselect = false;

                            if (openFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                sFile = openFileDialog.FileName;
                            }
                        }

                        if (!string.IsNullOrEmpty(sFile))
                        {
                            // The bitmap is loaded from disk first, so a missing or unreadable
                            // file throws here and the error is shown.
                            TXTextControl.Image img = new TXTextControl.Image(System.Drawing.Image.FromFile(sFile));
                            img.Sizeable = true;

                            // For linked images both FileName and ExportFileName point at the
                            // chosen path, so the saved template refers to that file instead of
                            // carrying the pixels.
                            if (emalOnly)
                            {
                                img.SaveMode = TXTextControl.ImageSaveMode.SaveAsFileReference;
                                img.FileName = sFile;
                                img.ExportFileName = sFile;
                            }
                            else
                            {
                                img.SaveMode = TXTextControl.ImageSaveMode.SaveAsData;
                            }
                            psTextControl1.TextControl.Images.Add(img, -1);
                        }
                    }

                    psTextControl1.IsModified = true;
                }

            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Turns editing on or off as a whole: the menus, the runtime toolbar buttons and the
        /// editor's visibility. New and Open stay usable in both states, so a template can still be
        /// started while everything else is off.
        /// </summary>
        private void SwitchEditMode(bool AllowEdit)
        {
            try
            {
                // Form > New, Open and Exit are not listed here, which keeps them enabled while no
                // template is loaded.
                mnuForm_PageSetup.Enabled = AllowEdit;
                mnuForm_Preview.Enabled = AllowEdit;
                mnuForm_Print.Enabled = AllowEdit;
                mnuForm_Save.Enabled = AllowEdit;
                mnuForm_SaveAs.Enabled = AllowEdit;
                mnuForm_PageSize.Enabled = AllowEdit;
                mnuFormat.Enabled = AllowEdit;
                mnuEdit.Enabled = AllowEdit;
                mnuInsert.Enabled = AllowEdit;
                mnuTable.Enabled = AllowEdit;
                mnuFunctions.Enabled = AllowEdit;
                mnuView.Enabled = AllowEdit;

                // Hiding the editor also changes DisplayFormText's output and the Cut/Copy/Paste
                // enabling, which both test Visible.
                psTextControl1.Visible = AllowEdit;

                // Toolbar buttons are found by bar name and link position as created by AddBar, so
                // AddBar must have run first. In PictureBar, positions 0 and 1 (New, Open) are
                // left alone; 2 to 10 are Save, Print, Preview, Page setup, Cut, Copy, Paste,
                // Redo, Undo. The empty catch means the first failing lookup silently skips the
                // remaining lines.
                barManager1.Bars["PictureBar"].LinksPersistInfo[2].Item.Enabled = AllowEdit;  //mnuForm_Save
                barManager1.Bars["PictureBar"].LinksPersistInfo[3].Item.Enabled = AllowEdit;  //mnuForm_Print
                barManager1.Bars["PictureBar"].LinksPersistInfo[4].Item.Enabled = AllowEdit;  //mnuForm_Preview
                barManager1.Bars["PictureBar"].LinksPersistInfo[5].Item.Enabled = AllowEdit;  //mnuForm_PageSetup
                barManager1.Bars["PictureBar"].LinksPersistInfo[6].Item.Enabled = AllowEdit;  //mnuEdit_Cut
                barManager1.Bars["PictureBar"].LinksPersistInfo[7].Item.Enabled = AllowEdit;  //mnuEdit_Copy
                barManager1.Bars["PictureBar"].LinksPersistInfo[8].Item.Enabled = AllowEdit;  //mnuEdit_Paste
                barManager1.Bars["PictureBar"].LinksPersistInfo[9].Item.Enabled = AllowEdit;  //mnuEdit_Redo
                barManager1.Bars["PictureBar"].LinksPersistInfo[10].Item.Enabled = AllowEdit; //mnuEdit_Undo

                // In PictureBar2, positions 0 to 2 are Insert table, Insert row and Table
                // properties, in the order AddBar adds them.
                barManager1.Bars["PictureBar2"].LinksPersistInfo[0].Item.Enabled = AllowEdit; //mnuInsert_Table
                barManager1.Bars["PictureBar2"].LinksPersistInfo[1].Item.Enabled = AllowEdit; //mnuTable_Insert_RowBelow
                barManager1.Bars["PictureBar2"].LinksPersistInfo[2].Item.Enabled = AllowEdit; //mnuTable_Properties

                barManager1.Bars["PictureBar3"].LinksPersistInfo[0].Item.Enabled = AllowEdit; //mnuInsert_Datafield
                barManager1.Bars["PictureBar3"].LinksPersistInfo[1].Item.Enabled = AllowEdit; //mnuEdit_DataFieldDelete
                barManager1.Bars["PictureBar3"].LinksPersistInfo[2].Item.Enabled = AllowEdit; //mnuFormat_Textfieldproperties
                barManager1.Bars["PictureBar3"].LinksPersistInfo[3].Item.Enabled = AllowEdit; //mnuInsert_Image

                // PictureBar5 holds the text-colour and background-colour buttons at positions 0
                // and 1.
                barManager1.Bars["PictureBar5"].LinksPersistInfo[0].Item.Enabled = AllowEdit; //text color
                barManager1.Bars["PictureBar5"].LinksPersistInfo[1].Item.Enabled = AllowEdit; //background color

            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens an existing template. It asks to save unsaved changes first, builds the file
        /// filter from FormDesigner.lst, loads the chosen file, reads the settings for its form
        /// type, and switches editing on. The file's extension is taken as the form type.
        /// </summary>
        private void LoadTemplate()
        {
            StreamReader txReader = null;

            try
            {
                // A false result (the user cancelled the save prompt, or the save failed) aborts
                // the open and keeps the current document.
                if (CancelEdit())
                {

                    // When FormDesigner.lst is not under msAppPath, the static path is replaced by
                    // the executable's folder. Later reads of msAppPath, including
                    // GetTemplateSettings and help, then use that folder too.
                    if (File.Exists(msAppPath + @"FormDesigner.lst") == false)
                    {
                        msAppPath = Routines.AddSlashToPath(Application.StartupPath, true);
                    }

                    txReader = File.OpenText(msAppPath + @"FormDesigner.lst");
                    string sTemp;
                    string strFilter;

                    // The first line of FormDesigner.lst is read and discarded; only the following
                    // lines describe form types.
                    sTemp = txReader.ReadLine();

                    strFilter = "";

                    while ((sTemp = txReader.ReadLine()) != null)
                    {
                        // Lines starting with ";" are comments and are skipped.
                        if (sTemp.StartsWith(";") == false)
                        {
                            ParamString ps = new ParamString(sTemp);

                            // A "|" goes only between entries. Example: entries (Rechnung,
                            // invoice) and (Angebot, offer) build "Rechnung
                            // (*.invoice)|*.invoice|Angebot (*.offer)|*.offer".
                            if (strFilter.Length > 0 && !strFilter.EndsWith("|"))
                            {
                                strFilter = strFilter + "|";
                            }

                            strFilter = strFilter + ps.GetValue("Description").ToString()
                                                    + " (*." + ps.GetValue("FormType").ToString()
                                                    + ")|*." + ps.GetValue("FormType").ToString();
                        }
                    }

                    openFileDialog1.Title = "Formular öffnen";
                    openFileDialog1.Filter = strFilter;
                    openFileDialog1.InitialDirectory = psTextControl1.TemplatesPath;
                    openFileDialog1.CheckFileExists = true;

                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        FileInfo fInfo = new FileInfo(openFileDialog1.FileName);

                        string vsFormType;

                        // The extension is turned into the form type. Example:
                        // "C:\T\Rechnung.invoice" has Extension ".invoice", which gives "invoice".
                        if (fInfo.Extension.StartsWith("."))
                        {
                            vsFormType = fInfo.Extension.Substring(1);
                        }
                        else
                        {
                            vsFormType = fInfo.Extension;
                        }

                        // The editor is made visible before loading so the document is loaded into
                        // a shown control. SwitchEditMode(true) then enables the menus.
                        if (!psTextControl1.Visible)
                        {
                            psTextControl1.Visible = true;
                        }

                        // The ThrowException mode makes load errors reach the catch below, so a
                        // failed load stops before the settings lookup and edit mode.
                        psTextControl1.DocumentLoad(openFileDialog1.FileName, vsFormType, SDTextControl.enuExHandling.ThrowException);
                        // GetTemplateSettings also stores the form type and resets the
                        // detail-table ID, so psTextControl1.DetailTableId is assigned only after
                        // it.
                        GetTemplateSettings(vsFormType);
                        msCurrentFormType = vsFormType;
                        psTextControl1.DetailTableId = miDetailTableId;

                        // set menu visibility setting according on the selected form Type

                        if (vsFormType == "email")
                        {
                            // Email templates hide this Insert > Grafik item; every other form
                            // type shows it.
                            mnuInsert_Image.Visibility = BarItemVisibility.Never;
                        }
                        else
                        {
                            mnuInsert_Image.Visibility = BarItemVisibility.Always;
                        }

                        SwitchEditMode(true);
                        DisplayFormText();

                    }


                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
            finally
            {
                // The list reader is closed whether or not the dialog or the load threw.
                if (txReader != null)
                {
                    txReader.Close();
                }
            }
        }

        /// <summary>
        /// Looks up the first non-comment line of FormDesigner.lst whose FormType equals formType
        /// and copies its detail-table ID, header/footer flag and description into the fields. The
        /// ID and flag are reset first, so a form type with no matching line gets 1000 and false.
        /// </summary>
        private void GetTemplateSettings(string formType)
        {
            miDetailTableId = 1000;
            mbAllowFieldsInHeaderFooter = false;

            msCurrentFormType = formType;

            StreamReader txReader = null;

            try
            {
                txReader = new StreamReader(msAppPath + @"FormDesigner.lst", System.Text.Encoding.UTF8);


                //Erste Zeile lesen wegen Vorgabewerten
                string sTemp;
                // The first line is skipped, as in LoadTemplate, so both methods see the same set
                // of entries.
                sTemp = txReader.ReadLine();



                while ((sTemp = txReader.ReadLine()) != null)
                {
                    if (sTemp.StartsWith(";") == false)
                    {
                        ParamString ps = new ParamString(sTemp);

                        if (ps.GetValue("FormType").ToString() == formType)
                        {
                            // Missing entries fall back to the defaults given here: 1000 for the
                            // detail-table ID and 0 (false) for the header/footer flag.
                            miDetailTableId = Convert.ToInt32(ps.GetValue("DetailTableId", 1000));
                            mbAllowFieldsInHeaderFooter =
                                DataHandler.CBoolean(ps.GetValue("AllowFieldsInHeaderFooter", 0));
                            msFormDescription =
                                DataHandler.CString(ps.GetValue("Description", ""));

                            // Only the first matching line counts; later lines with the same
                            // FormType are ignored.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
            finally
            {
                if (txReader != null)
                {
                    txReader.Close();
                }
            }
        }

        /// <summary>
        /// Decides whether the current document may be discarded. It returns true when nothing is
        /// modified, when the user chooses No, or when the save after Yes succeeds. Cancel, and a
        /// Save As dialog closed without saving, return false. Open, New and closing the window all
        /// depend on this result.
        /// </summary>
        private bool CancelEdit()
        {
            bool boRet = true;
            try
            {
                if (psTextControl1.IsModified)
                {
                    DialogResult drRet = mclsExHandler.DlgSaveChanges();

                    switch (drRet)
                    {
                        case DialogResult.Yes:
                            // SaveTemplate returns false when Save As is cancelled, so the
                            // surrounding action is aborted and no changes are lost.
                            boRet = SaveTemplate();
                            break;
                        case DialogResult.No:
                            boRet = true;
                            break;
                        default:
                            boRet = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }

            // If showing the prompt throws, the error is displayed and the starting value true is
            // returned.
            return boRet;
        }

        /// <summary>
        /// Starts an empty template of a form type picked in frmSelectFormType. The order matters:
        /// the document is reset, then the field set for that form type is loaded, and then the
        /// settings are read so that the detail-table ID matches it.
        /// </summary>
        private void NewTemplate()
        {
            try
            {
                if (CancelEdit())
                {

                    string sid = "";

                    frmSelectFormType frmForm = new frmSelectFormType();
                    // The chooser is modal. Its msReturnFormType stays empty when the user picks
                    // nothing, which the check below treats as cancel.
                    frmForm.ShowDialog();
                    sid = frmForm.msReturnFormType;
                    frmForm.Dispose();


                    if (sid != "")
                    {
                        psTextControl1.DocumentNew();
                        psTextControl1.FieldFileLoad(sid);
                        GetTemplateSettings(sid);
                        psTextControl1.DetailTableId = miDetailTableId;

                        SwitchEditMode(true);
                        DisplayFormText();
                        psTextControl1.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// preview true goes through the wrapped control's print routine with its second flag set.
        /// false calls TX Text Control's Print directly with the document name as the print job
        /// name.
        /// </summary>
        private void PrintTemplate(bool preview)
        {
            try
            {
                if (preview)
                {
                    psTextControl1.DocumentPrint(psTextControl1.DocumentName, true);
                }
                else
                {
                    psTextControl1.TextControl.Print(psTextControl1.DocumentName);
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Saves to the current file name. An unsaved new document (empty DocumentName) goes to
        /// SaveTemplateAs instead. The bool result matters only to CancelEdit; the menu handler
        /// ignores it.
        /// </summary>
        private bool SaveTemplate()
        {
            try
            {
                if (psTextControl1.DocumentName == "")
                {
                    return SaveTemplateAs();
                }
                else
                {
                    psTextControl1.DocumentSave(psTextControl1.DocumentName);
                    DisplayFormText();
                    return true;
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Offers exactly one filter, for the current form type, and appends that extension
        /// automatically. Example: description "Rechnung" and FormType "invoice" give the filter
        /// "Rechnung (*.invoice)|*.invoice" and default extension "invoice".
        /// </summary>
        private bool SaveTemplateAs()
        {
            try
            {
                saveFileDialog1.Title = "Vorlage speichern";
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.DefaultExt = psTextControl1.FormType;

                string strFilter = msFormDescription + " (*." + psTextControl1.FormType
                                    + ")|*." + psTextControl1.FormType;

                saveFileDialog1.Filter = strFilter;

                saveFileDialog1.InitialDirectory = psTextControl1.TemplatesPath;
                // Returns false when the dialog is dismissed, which makes CancelEdit block the
                // pending New, Open or close.
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    psTextControl1.DocumentSave(saveFileDialog1.FileName);
                    DisplayFormText();
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
                return false;
            }
        }

        #endregion

        #region "form events"

        /// <summary>
        /// Every way of closing, including Exit, Escape and the title-bar button, passes through
        /// here, and unsaved changes that the user does not resolve keep the window open.
        /// </summary>
        private void frmEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CancelEdit())
            {
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Escape closes the window. With KeyPreview on, this fires even while the editor has
        /// focus. Close still goes through frmEditor_Closing, so unsaved work triggers the prompt.
        /// </summary>
        private void frmEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    this.Close();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// One-time setup once the window exists: editor events, context-menu icons, renderer
        /// choices, toolbars, and the initial disabled state.
        /// </summary>
        private void frmEditor_Load(object sender, System.EventArgs e)
        {
            try
            {
                //assign events
                psTextControl1.TextControl.InputPositionChanged += psTextControl1_InputPositionChanged;
                // Double-clicking anywhere in the editor opens field properties, but the handler
                // acts only when the cursor is in a data field.
                psTextControl1.TextControl.DoubleClick += psTextControl1_TextField_DoubleClick;
                psTextControl1.TextControl.TextContextMenuOpening += TextControl_TextContextMenuOpening;

                AssigneImagesToContextMenu();

                // The three renderer names offered in the View menu. "Standard" is preselected and
                // matches the designer default of FormattingPrinter.
                repositoryItemComboBox1.Items.Add("Standard");
                repositoryItemComboBox1.Items.Add("Display");
                repositoryItemComboBox1.Items.Add("Microsoft XPS Document Writer");
                mnuViewUsedFormatPrinter.EditValue = "Standard";
                // The change handler is attached only after the initial value is set.
                repositoryItemComboBox1.EditValueChanged += repositoryItemComboBox1_EditValueChanged;
                // Completes the bar manager's initialization before bars are added to it at
                // runtime.
                barManager1.ForceInitialize();

                // The bars must exist before SwitchEditMode(false) runs next, because it looks up
                // "PictureBar", "PictureBar2", "PictureBar3" and "PictureBar5" by name.
                // DisplayFormText then runs while the editor is still hidden, so the error-dialog
                // title becomes the plain "FormularDesigner".
                AddBar("Standard");
                AddBar("Tabelle");
                AddBar("Einfügen");
                AddBar("Format");

                // disable most menu items on startup
                SwitchEditMode(false);
                DisplayFormText();

                //Assign title of Dialogbox
                mclsExHandler.DialogTitle = this.Text;

            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Copies the chosen renderer name ("Standard", "Display" or "Microsoft XPS Document
        /// Writer") into psTextControl1.FormattingPrinter. The sender is the in-menu ComboBoxEdit,
        /// not the repository item.
        /// </summary>
        private void repositoryItemComboBox1_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                object selected = (sender as ComboBoxEdit).SelectedItem;
                psTextControl1.FormattingPrinter = selected.ToString();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Extends the editor's built-in context menu each time it opens: an image-settings entry
        /// when the cursor is on an image, then a separator and the three field items from
        /// cmnuField.
        /// </summary>
        private void TextControl_TextContextMenuOpening(object sender, TextContextMenuEventArgs e)
        {
            if (psTextControl1.CursorPosIsImage())
            {
                // add tooltip entry
                System.Windows.Forms.ToolStripMenuItem tooltip = new System.Windows.Forms.ToolStripMenuItem();
                tooltip.Text = "Speichereinstellungen ändern";
                tooltip.Click += TooltipItem_ImageSettings_Click;

                // add the tooltip menu entry to the context menu
                e.TextContextMenu.Items.Add(tooltip);
            }

            ToolStripSeparator sep = new ToolStripSeparator();
            e.TextContextMenu.Items.Add(sep);

            // The same ToolStripMenuItem instances are added each time. WinForms moves an item out
            // of its previous owner when it is added to another strip, so they do not pile up.
            e.TextContextMenu.Items.Add(this.cmnuFields_Insert);
            e.TextContextMenu.Items.Add(this.cmnuField_Remove);
            e.TextContextMenu.Items.Add(this.cmnuField_Properties);


            // Insert is enabled only outside a data field, and Remove and Properties only inside
            // one, so exactly one of the two groups is usable.
            this.cmnuFields_Insert.Enabled = !psTextControl1.CursorPosIsDataField;
            this.cmnuField_Remove.Enabled = !cmnuFields_Insert.Enabled;
            this.cmnuField_Properties.Enabled = !cmnuFields_Insert.Enabled;
        }

        /// <summary>
        /// Opens frmImageSettings for the selected image, the one that was under the cursor when
        /// the context menu was built.
        /// </summary>
        private void TooltipItem_ImageSettings_Click(object sender, System.EventArgs e)
        {
            // user clicked 'Toolip Entry' on text frame context menu

            try
            {
                // Without an ID, GetItem returns the currently selected image or null; with null
                // nothing opens.
                TXTextControl.Image tfImage = psTextControl1.TextControl.Images.GetItem();

                if (tfImage != null)
                {
                    FormDesigner.frmImageSettings frm = new FormDesigner.frmImageSettings(tfImage);
                    frm.ShowDialog();
                    frm.Dispose();
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }


        }

        #endregion

        #region "bar menu events"

        /// <summary>
        /// Set Images to the context menu
        /// </summary>
        private void AssigneImagesToContextMenu()
        {
            // Icons 23, 19 and 7 are the same list entries the Insert toolbar uses for field
            // properties, field delete and field insert, so menu and toolbar look alike.
            try
            {
                // Context Menu
                this.cmnuField_Properties.Image = this.imageList16.Images[23];
                this.cmnuField_Remove.Image = this.imageList16.Images[19];
                this.cmnuFields_Insert.Image = this.imageList16.Images[7];
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Add bar and probably items
        /// </summary>
        /// <param name="sBarType"></param>
        private void AddBar(string sBarType)
        {
            // Each case builds one toolbar. The order of AddItem calls fixes the LinksPersistInfo
            // positions that SwitchEditMode and psTextControl1_InputPositionChanged later address
            // by number, so inserting or reordering buttons here means updating those indices. An
            // unknown sBarType adds nothing.
            try
            {
                switch (sBarType)
                {
                    case "Standard":
                        //---- 1. BAR - TEIL ---- BEGINN ------------------------------------------------------
                        //BAR ADDED
                        DevExpress.XtraBars.Bar barStandard = new Bar();
                        barStandard.BarName = "PictureBar";
                        barStandard.Text = "Standard";
                        barStandard.OptionsBar.AllowQuickCustomization = false;
                        barStandard.OptionsBar.DisableClose = false;
                        barStandard.OptionsBar.DrawDragBorder = true;
                        barStandard.OptionsBar.MultiLine = false;
                        barStandard.OptionsBar.UseWholeRow = false;
                        // All four toolbars dock on row 1, directly below the main menu on row 0,
                        // with DockCol 0 to 3 setting their order from left to right.
                        barStandard.Manager = this.barManager1;
                        barStandard.DockRow = 1;
                        barStandard.DockCol = 0;
                        barStandard.DockStyle = BarDockStyle.Top;

                        BarLargeButtonItem bButton;

                        //STANDARD = Neu
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bNew";
                        bButton.ImageIndex = 12;
                        AddBarItemTooltip(bButton, "Neu");
                        bButton.ItemClick += mnuForm_New_Click;
                        // Each button is added to the bar and also registered in
                        // barManager1.Items. The same pattern repeats for every button below.
                        barStandard.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //STANDARD = Öffnen
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bOpen";
                        bButton.ImageIndex = 14;
                        AddBarItemTooltip(bButton, "Öffnen");
                        bButton.ItemClick += mnuForm_Open_Click;
                        barStandard.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //STANDARD = Speichern
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bSave";
                        bButton.ImageIndex = 0;
                        AddBarItemTooltip(bButton, "Speichern");
                        bButton.ItemClick += mnuForm_Save_Click;
                        barStandard.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //STANDARD = Print
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bPrint";
                        bButton.ImageIndex = 17;
                        AddBarItemTooltip(bButton, "Drucken");
                        bButton.ItemClick += mnuForm_Print_Click;
                        barStandard.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //PREVIEW
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bPreview";
                        bButton.ImageIndex = 11;
                        AddBarItemTooltip(bButton, "Seitenvorschau");
                        bButton.ItemClick += mnuForm_Preview_Click;

                        barStandard.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //LAYOUT
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bLayout";
                        bButton.ImageIndex = 9;
                        AddBarItemTooltip(bButton, "Seite einrichten");
                        bButton.ItemClick += mnuForm_PageSetup_Click;
                        barStandard.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //STANDARD = Cut
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bCut";
                        bButton.ImageIndex = 3;
                        AddBarItemTooltip(bButton, "Ausschneiden");
                        bButton.ItemClick += mnuEdit_Cut_Click;
                        barStandard.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //STANDARD = Copy
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bCopy";
                        bButton.ImageIndex = 2;
                        AddBarItemTooltip(bButton, "Kopieren");
                        bButton.ItemClick += mnuEdit_Copy_Click;
                        barStandard.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //STANDARD = Paste
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bPaste";
                        bButton.ImageIndex = 16;
                        AddBarItemTooltip(bButton, "Einfügen");
                        bButton.ItemClick += mnuEdit_Paste_Click;
                        barStandard.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //STANDARD = Redo
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bReDo";
                        bButton.ImageIndex = 22;
                        AddBarItemTooltip(bButton, "Wiederholen");
                        bButton.ItemClick += mnuEdit_Redo_Click;
                        barStandard.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //STANDARD = Undo
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bUnDo";
                        bButton.ImageIndex = 21;
                        AddBarItemTooltip(bButton, "Rückgängig");
                        bButton.ItemClick += mnuEdit_Undo_Click;
                        barStandard.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //ADD TO BAR
                        this.barManager1.Bars.Add(barStandard);

                        // Starts separator groups at positions 3 (Print), 6 (Cut) and 9 (Redo),
                        // giving file, print/page and clipboard/undo groups.
                        this.barManager1.Bars["PictureBar"].LinksPersistInfo[3].Link.BeginGroup = true;
                        this.barManager1.Bars["PictureBar"].LinksPersistInfo[6].Link.BeginGroup = true;
                        this.barManager1.Bars["PictureBar"].LinksPersistInfo[9].Link.BeginGroup = true;
                        //---- 1. BAR - TEIL ---- ENDE --------------------------------------------------------

                        break;
                    case "Tabelle":
                        //---- 2. BAR - TEIL ---- BEGINN ------------------------------------------------------
                        //BAR ADDED
                        DevExpress.XtraBars.Bar barTable = new Bar();
                        barTable.BarName = "PictureBar2";
                        barTable.Text = "Tabelle";
                        barTable.OptionsBar.AllowQuickCustomization = false;
                        barTable.OptionsBar.DisableClose = false;
                        barTable.OptionsBar.DrawDragBorder = true;
                        barTable.OptionsBar.MultiLine = false;
                        barTable.OptionsBar.UseWholeRow = false;
                        barTable.Manager = this.barManager1;
                        barTable.DockRow = 1;
                        barTable.DockCol = 1;
                        barTable.DockStyle = BarDockStyle.Top;

                        //TABLE = Insert Table
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bInsertTable";
                        bButton.ImageIndex = 8;
                        AddBarItemTooltip(bButton, "Tabelle einfügen");
                        bButton.ItemClick += mnuTable_Insert_Table_Click;
                        barTable.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //TABLE = Insert Row
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bInsertRow";
                        bButton.ImageIndex = 7;
                        AddBarItemTooltip(bButton, "Spalte anfügen");
                        bButton.ItemClick += mnuTable_Insert_RowBelow_Click;
                        barTable.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //TABLE = Table Properties
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bTableProperties";
                        bButton.ImageIndex = 15;
                        AddBarItemTooltip(bButton, "Tabelleneigenschaften");
                        bButton.ItemClick += mnuTable_Properties_Click;
                        barTable.AddItem(bButton);
                        barManager1.Items.Add(bButton);


                        //ADD TO BAR
                        this.barManager1.Bars.Add(barTable);

                        // Sets a separator before position 2, the Table properties button.
                        this.barManager1.Bars["PictureBar2"].LinksPersistInfo[2].Link.BeginGroup = true;

                        //---- 2. BAR - TEIL ---- ENDE --------------------------------------------------------
                        break;
                    case "Einfügen":
                        //---- 3. BAR - TEIL ---- BEGINN ------------------------------------------------------
                        //BAR ADDED
                        DevExpress.XtraBars.Bar barInsert = new Bar();
                        barInsert.BarName = "PictureBar3";
                        barInsert.Text = "Einfügen";
                        barInsert.OptionsBar.AllowQuickCustomization = false;
                        barInsert.OptionsBar.DisableClose = false;
                        barInsert.OptionsBar.DrawDragBorder = true;
                        barInsert.OptionsBar.MultiLine = false;
                        barInsert.OptionsBar.UseWholeRow = false;
                        barInsert.Manager = barManager1;
                        barInsert.DockRow = 1;
                        barInsert.DockCol = 2;
                        barInsert.DockStyle = BarDockStyle.Top;

                        //INSERT = Insert Datafield
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bInsertDatafield";
                        bButton.ImageIndex = 7;
                        AddBarItemTooltip(bButton, "Datenfeld einfügen");
                        bButton.ItemClick += mnuInsert_Datafield_Click;
                        barInsert.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //INSERT = Delete Datafield
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bDeleteDatafield";
                        bButton.ImageIndex = 19;
                        AddBarItemTooltip(bButton, "Datenfeld löschen");
                        bButton.ItemClick += mnuEdit_DataFieldDelete_Click;
                        barInsert.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //INSERT = Datafield Properties 
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bDatafieldProporties";
                        bButton.ImageIndex = 23;
                        AddBarItemTooltip(bButton, "Datenfeld Eigenschaften");
                        // Reuses the double-click handler, which opens properties only when the
                        // cursor is in a data field.
                        bButton.ItemClick += psTextControl1_TextField_DoubleClick;
                        barInsert.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //INSERT = Image
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bInsertImage";
                        bButton.ImageIndex = 6;
                        AddBarItemTooltip(bButton, "Bild einfügen");
                        // Shares the Insert > Grafik submenu handler, which closes menu popups and
                        // inserts a standard-type embedded image.
                        bButton.ItemClick += mnuInsert_Image_Menu_ItemClick;
                        barInsert.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //ADD TO BAR
                        this.barManager1.Bars.Add(barInsert);

                        // Sets a separator before position 3, the image button.
                        this.barManager1.Bars["PictureBar3"].LinksPersistInfo[3].Link.BeginGroup = true;

                        //---- 3. BAR - TEIL ---- ENDE --------------------------------------------------------
                        break;
                    case "Format":
                        //---- 4. BAR - TEIL ---- BEGINN ------------------------------------------------------
                        //    BAR ADDED
                        DevExpress.XtraBars.Bar barFormat = new Bar();
                        // The name "PictureBar5" is the key SwitchEditMode uses for the two colour
                        // buttons.
                        barFormat.BarName = "PictureBar5";
                        barFormat.Text = "Format";
                        barFormat.OptionsBar.AllowQuickCustomization = false;
                        barFormat.OptionsBar.DisableClose = false;
                        barFormat.OptionsBar.DrawDragBorder = true;
                        barFormat.OptionsBar.MultiLine = false;
                        barFormat.OptionsBar.UseWholeRow = false;
                        barFormat.Manager = barManager1;
                        barFormat.DockRow = 1;
                        barFormat.DockCol = 3;
                        barFormat.DockStyle = BarDockStyle.Top;

                        //Format = Schrift
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bTextColor";
                        bButton.ImageIndex = 24;
                        AddBarItemTooltip(bButton, "Textfarbe");
                        // The text-colour button opens the font dialog
                        // (mnuFormat_Charcater_Click), and the background button opens a colour
                        // dialog.
                        bButton.ItemClick += mnuFormat_Charcater_Click;
                        barFormat.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //Format = Hintergrund
                        bButton = new DevExpress.XtraBars.BarLargeButtonItem();
                        bButton.Name = "bBackground";
                        bButton.ImageIndex = 26;
                        AddBarItemTooltip(bButton, "Hintergrundfarbe");
                        bButton.ItemClick += mnuFormat_Background_ItemClick;
                        barFormat.AddItem(bButton);
                        barManager1.Items.Add(bButton);

                        //---- 4. BAR - TEIL ---- END --------------------------------------------------------
                        break;
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Add tooltips for Barbuttons to the buttons
        /// </summary>
        /// <param name="bItem">Barbutton</param>
        /// <param name="sTip">tooltip as string</param>
        private void AddBarItemTooltip(BarButtonItem bItem, string sTip)
        {
            // Gives a bar button a SuperToolTip with a single title line. The overload below does
            // the same for edit items.
            try
            {
                SuperToolTip sTipNew = new SuperToolTip();
                ToolTipTitleItem sTipItem = new ToolTipTitleItem();
                sTipItem.Text = sTip;
                sTipNew.Items.Add(sTipItem);
                bItem.SuperTip = sTipNew;
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Add tooltips for Edit-Dropdown-Barbuttons to the buttons
        /// </summary>
        /// <param name="bItem">Barbutton</param>
        /// <param name="sTip">tooltip as string</param>
        private void AddBarItemTooltip(BarEditItem bItem, string sTip)
        {
            try
            {
                SuperToolTip sTipNew = new SuperToolTip();
                ToolTipTitleItem sTipItem = new ToolTipTitleItem();
                sTipItem.Text = sTip;
                sTipNew.Items.Add(sTipItem);
                bItem.SuperTip = sTipNew;
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Change Selected Text to selected color in bar editItem
        /// </summary>
        private void colEdit1_ColorChanged(object sender, EventArgs e)
        {
            try
            {
                // Handles colour edit items named "bBackground" or "bTextColor". It turns the
                // item's EditValue text into a Color and applies it to the current selection; any
                // other item name is ignored.
                if (sender.GetType().Name == "BarEditItem")
                {
                    var BarItem = (sender as BarEditItem);
                    var sColor = BarItem.EditValue.ToString();

                    switch (BarItem.Name)
                    {
                        case "bBackground":
                            // A background value that cannot be parsed falls back to white, and a
                            // text colour falls back to black.
                            psTextControl1.TextControl.Selection.TextBackColor = SelectedColor(sColor, true);
                            break;
                        case "bTextColor":
                            psTextControl1.TextControl.Selection.ForeColor = SelectedColor(sColor, false);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
                return;
            }
        }

        /// <summary>
        /// Extract RGB-color values from string and create Color-value
        /// </summary>
        /// <param name="sEditValue">String of Bar-Editvalue</param>
        /// <param name="boWhite">True=Color white will set as default, False=Color black will set as default</param>
        /// <returns>color as Color</returns>
        private Color SelectedColor(string sEditValue, bool boWhite)
        {
            // Parses the text form of a Color. The default is returned whenever parsing fails, so
            // this never throws.
            Color colRet = new Color();

            if (boWhite)
            {
                colRet = Color.White;
            }
            else
            {
                colRet = Color.Black;
            }
            try
            {
                // Example: "Color [A=255, R=10, G=20, B=30]" loses "Color", the brackets, the
                // letters A, R, G, B and "=", leaving "255, 10, 20, 30". Splitting on commas gives
                // alpha, red, green and blue.
                var sRow = sEditValue.Replace("Color", "").Replace("]", "").Replace("[", "").Replace("A", "").Replace("R", "").Replace("G", "").Replace("B", "").Replace("=", "");
                var sArray = sRow.Split(",".ToCharArray());
                colRet = Color.FromArgb(Convert.ToInt32(sArray[0]), Convert.ToInt32(sArray[1]), Convert.ToInt32(sArray[2]), Convert.ToInt32(sArray[3]));
                return colRet;
            }
            catch
            {
                // A named colour such as "Color [Red]" reduces to "ed". Convert.ToInt32 then
                // throws and the white or black default is returned.
                return colRet;
            }
        }

        /// <summary>
        /// Shared by editor double-click, the context-menu Properties item and the toolbar
        /// properties button. It opens the field-properties dialog for the field under the cursor
        /// and does nothing elsewhere.
        /// </summary>
        private void psTextControl1_TextField_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (psTextControl1.CursorPosIsDataField == true)
                {
                    psTextControl1.DlgFieldProperties(psTextControl1.FieldIDAtCursorPos);
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Set enable or disable for bar buttons
        /// </summary>
        private void psTextControl1_InputPositionChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on every cursor move. It refreshes the control's info display and
                // re-enables toolbar buttons by their AddBar positions, so field and clipboard
                // buttons follow the cursor.
                psTextControl1.DisplayInfo();

                //Is cursor in a datafield

                bool boDatafield = psTextControl1.CursorPosIsDataField;


                // Insert is enabled only outside a data field, and Delete and Properties only
                // inside one.
                barManager1.Bars["PictureBar3"].LinksPersistInfo[0].Item.Enabled = !boDatafield;  //Datafield Insert
                barManager1.Bars["PictureBar3"].LinksPersistInfo[1].Item.Enabled = boDatafield;   //Datafield Delete
                barManager1.Bars["PictureBar3"].LinksPersistInfo[2].Item.Enabled = boDatafield;   //Datafield Properties

                // Cut, Copy and Paste also require the editor to be visible, so they stay off
                // while no template is loaded.
                barManager1.Bars["PictureBar"].LinksPersistInfo[6].Item.Enabled = psTextControl1.Visible && psTextControl1.CanCopy; ////Cut
                barManager1.Bars["PictureBar"].LinksPersistInfo[7].Item.Enabled = psTextControl1.Visible && psTextControl1.CanCopy;  //Copy
                barManager1.Bars["PictureBar"].LinksPersistInfo[8].Item.Enabled = psTextControl1.Visible && psTextControl1.CanPaste; //Paste
                // Redo and Undo follow the control's undo stack.
                barManager1.Bars["PictureBar"].LinksPersistInfo[9].Item.Enabled = psTextControl1.CanRedo; //ReDo
                barManager1.Bars["PictureBar"].LinksPersistInfo[10].Item.Enabled = psTextControl1.CanUndo;//Undo
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }

        }

        //Form Menu
        private void mnuForm_Save_Click(object sender, System.EventArgs e)
        {
            SaveTemplate();
        }

        private void mnuForm_SaveAs_Click(object sender, System.EventArgs e)
        {
            SaveTemplateAs();
        }

        private void mnuForm_Open_Click(object sender, System.EventArgs e)
        {
            // Open first asks to save unsaved changes through CancelEdit, as New does below.
            LoadTemplate();
        }

        private void mnuForm_New_Click(object sender, System.EventArgs e)
        {
            NewTemplate();
        }

        private void mnuForm_PageSetup_Click(object sender, System.EventArgs e)
        {
            // Page setup is handled entirely by the wrapped control's dialog.
            psTextControl1.DlgPageSetup();
        }

        private void mnuForm_Preview_Click(object sender, System.EventArgs e)
        {
            PrintTemplate(true);
        }

        private void mnuForm_Print_Click(object sender, System.EventArgs e)
        {
            PrintTemplate(false);
        }

        private void mnuForm_Exit_Click(object sender, System.EventArgs e)
        {
            // Exit goes through Close, so the unsaved-changes prompt in frmEditor_Closing still
            // applies.
            this.Close();
        }

        //Insert Menu

        private void mnuInsert_Datafield_Click(object sender, EventArgs e)
        {
            try
            {

                // Works out which field groups the picker offers. Outside headers and footers it
                // offers detail fields when the cursor's table ID is in AllowedDetailTableList,
                // and ordinary data fields otherwise. Inside a header or footer it offers data
                // fields, with the header or footer flag set.
                if (psTextControl1.ActiveHeaderFooter == null)
                {
                    bool vb_IsDetailTableField = false;
                    // GetItem without an ID returns the table at the input position, or null when
                    // the cursor is outside any table.
                    Table table_item = psTextControl1.TextControl.Tables.GetItem();
                    if (table_item != null)
                    {
                        if (SDTextControlFunctions.AllowedDetailTableList.Contains(DataHandler.CInt(table_item.ID)))
                            vb_IsDetailTableField = true;
                    }

                    if (vb_IsDetailTableField)
                    {
                        FieldInsert(false, true, false, false);
                    }
                    else
                    {
                        FieldInsert(true, false, false, false);
                    }
                }
                else
                {
                    // Header types HeaderFirst, Header and HeaderEven set the header flag, and the
                    // three footer types set the footer flag. Example: editing a HeaderEven calls
                    // FieldInsert(true, false, true, false).
                    FieldInsert(true, false, (psTextControl1.ActiveHeaderFooter.Type == HeaderFooterType.HeaderFirst | psTextControl1.ActiveHeaderFooter.Type == HeaderFooterType.Header | psTextControl1.ActiveHeaderFooter.Type == HeaderFooterType.HeaderEven ? true : false), (psTextControl1.ActiveHeaderFooter.Type == HeaderFooterType.FooterFirst | psTextControl1.ActiveHeaderFooter.Type == HeaderFooterType.Footer | psTextControl1.ActiveHeaderFooter.Type == HeaderFooterType.FooterEven ? true : false));
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Adds the next free detail table for the document type. The type is taken from the
        /// document name's extension, not from msCurrentFormType, and each type has its own
        /// sequence of table IDs. mnuInsert_Popup uses the same rules to enable this item.
        /// </summary>
        private void mnuInsert_DetailTable_Click(object sender, System.EventArgs e)
        {
            try
            {
                var boPurchaseSales = false;
                var boFooter = false;
                var boOffer = false;
                var boDetailTable = false;
                var boDetailTable2 = false;
                var boDetailTable3 = false;

                switch (Routines.FileExtension(psTextControl1.DocumentName))
                {
                    case "srv_order":
                        // Service orders allow two tables: first the default one, then ID 3000.
                        // With both present the request is refused.
                        boDetailTable = psTextControl1.DetailTableExists();
                        boDetailTable2 = psTextControl1.DetailTableExists(3000);
                        if (boDetailTable && boDetailTable2)
                        {
                            throw (new Exception("Es existieren bereits zwei Detailtabellen !"));
                        }

                        if (boDetailTable && boDetailTable2 == false)
                        {
                            psTextControl1.DetailTableInsert(3000);
                        }
                        else
                        {
                            psTextControl1.DetailTableInsert();
                        }
                        break;
                    case "priv_doc":
                        // "priv_doc" allows four tables, added in the order default, 2000, 3000,
                        // 4000. Example: default and 2000 exist but 3000 does not, so 3000 is
                        // inserted next.
                        boDetailTable = psTextControl1.DetailTableExists();
                        boDetailTable2 = psTextControl1.DetailTableExists(2000);
                        boDetailTable3 = psTextControl1.DetailTableExists(3000);
                        boFooter = psTextControl1.DetailTableExists(4000);

                        //all detailtables exists
                        if (boDetailTable && boDetailTable2 && boDetailTable3 && boFooter)
                        {
                            throw (new Exception("Es existieren bereits vier Detailtabellen !"));
                        }

                        //if neither detailtable exists
                        if (!boDetailTable)
                        {
                            psTextControl1.DetailTableInsert();
                        }
                        //if detailtable 1 exists
                        else if (boDetailTable && boDetailTable2 == false)
                        {
                            psTextControl1.DetailTableInsert(2000);
                        }
                        //if detailtable 1 and 2 exists
                        else if (boDetailTable && boDetailTable2 && boDetailTable3 == false)
                        {
                            psTextControl1.DetailTableInsert(3000);
                        }

                        //if detailtable 1 and 2 and 3 exists
                        else if (boDetailTable && boDetailTable2 && boDetailTable3 && boFooter == false)
                        {
                            psTextControl1.DetailTableInsert(4000);
                        }
                        else
                        {
                            psTextControl1.DetailTableInsert();
                        }

                        break;
                    case "complaint":
                        // Complaints allow six tables: default, then 2000, 3000, 4000, 5000 and
                        // 6000, each added only after all earlier ones exist.
                        boDetailTable = psTextControl1.DetailTableExists();
                        boDetailTable2 = psTextControl1.DetailTableExists(2000);
                        boDetailTable3 = psTextControl1.DetailTableExists(3000);
                        boFooter = psTextControl1.DetailTableExists(4000);
                        boOffer = psTextControl1.DetailTableExists(5000);
                        boPurchaseSales = psTextControl1.DetailTableExists(6000);

                        //if basic detailtable not exists
                        if (boDetailTable == false)
                        {
                            psTextControl1.DetailTableInsert();
                        }
                        //if basic detailtable exists
                        else if (boDetailTable)
                        {
                            if (boDetailTable2 == false)
                            {
                                psTextControl1.DetailTableInsert(2000);
                            }
                            else if (boDetailTable && boDetailTable2 && boDetailTable3 == false)
                            {
                                psTextControl1.DetailTableInsert(3000);
                            }
                            else if (boDetailTable && boDetailTable2 && boDetailTable3 && boFooter == false)
                            {
                                psTextControl1.DetailTableInsert(4000);
                            }
                            else if (boDetailTable && boDetailTable2 && boDetailTable3 && boFooter && boOffer == false)
                            {
                                psTextControl1.DetailTableInsert(5000);
                            }
                            else if (boDetailTable && boDetailTable2 && boDetailTable3 && boFooter && boOffer && boPurchaseSales == false)
                            {
                                psTextControl1.DetailTableInsert(6000);
                            }
                            else
                            {
                                // Reached only when all six complaint tables already exist.
                                throw (new Exception("Es existieren bereits alle Detailtabellen !"));
                            }
                        }

                        break;
                    default:
                        // Every other type allows one default table. A second request does nothing
                        // and shows no message.
                        if (psTextControl1.DetailTableExists() == false)
                        {
                            psTextControl1.DetailTableInsert();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuInsert_Detailfield_Click(object sender, System.EventArgs e)
        {
            // Offers only detail fields, whatever the cursor position; the full Datenfeld command
            // chooses by position instead.
            FieldInsert(false, true, false, false);
        }

        private void mnuInsert_RKSVBarcode_ItemClick(object sender, ItemClickEventArgs e)
        {
            InsertRKSVBarcode();
        }

        private void mnuInsert_PaymentBarcode_ItemClick(object sender, ItemClickEventArgs e)
        {
            InsertPaymentBarcode();
        }
        private void mnuInsert_Barcode_ItemClick(object sender, ItemClickEventArgs e)
        {
            InsertBarcode();
        }

        private void mnuInsert_PageBreak_Click(object sender, System.EventArgs e)
        {
            psTextControl1.InsertFormFeed();
        }

        private void mnuInsert_PageNr_Click(object sender, System.EventArgs e)
        {
            // Adds the page-number field if the active header or footer has none, otherwise
            // removes it. mnuInsert_Popup sets the item's check mark from PageNumberFields.Count.
            psTextControl1.PageNumberFieldInsertRemove();
        }

        private void mnuInsert_Image_Menu_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clicking the submenu header itself inserts an image, so the open menu is closed
            // first and does not stay over the file dialog.
            CloseBaritemPopup(e.Link);

            InsertImage(false, false);
        }

        private void mnuInsert_Image_allTypes_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The "alle Bildtypen" entry embeds the image and lets the library's own dialog pick
            // the file.
            InsertImage(false, true);
        }

        private void mnuInsert_ImageRef_Menu_ItemClick(object sender, ItemClickEventArgs e)
        {
            CloseBaritemPopup(e.Link);

            InsertImage(true, false);
        }
        private void mnuInsert_ImageRef_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Links the image file instead of embedding it, and picks the file with the library's
            // dialog.
            InsertImage(true, true);
        }

        //View menu
        private void mnuView_Popup(object sender, System.EventArgs e)
        {
            try
            {
                // The check mark shows whether a header or footer is currently being edited.
                mnuView_HeadersAndFooters.Checked = psTextControl1.ActiveHeaderFooter != null;
            }
            catch
            {
            }
        }

        private void mnuView_HeadersAndFooters_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Switches between body editing and header/footer editing. Errors are ignored
                // here.
                if (psTextControl1.ActiveHeaderFooter == null)
                {
                    psTextControl1.HeadersAndFootersActivate();
                }
                else
                {
                    psTextControl1.ActiveHeaderFooter.Deactivate();
                }
            }
            catch
            {
            }

        }
        private void mnuInsert_Popup(object sender, System.EventArgs e)
        {
            try
            {
                // Outside headers and footers: field and detail items follow the cursor, and the
                // page-number item is off. Inside a header or footer it is the other way round,
                // and the page-number item shows whether that area already has a page number.
                if (psTextControl1.ActiveHeaderFooter == null)
                {
                    mnuInsert_Datafield.Enabled = !psTextControl1.CursorPosIsDataField;
                    mnuInsert_Detailfield.Enabled = true;

                    switch (Routines.FileExtension(psTextControl1.DocumentName))
                    {
                        case "srv_order":

                            // For "srv_order" the item stays enabled until both 1000 and 3000
                            // exist. Example: 1000 present and 3000 missing gives true.
                            mnuInsert_DetailTable.Enabled = (
                                psTextControl1.DetailTableExists(1000) == true ?
                                psTextControl1.DetailTableExists(3000) == false
                                : true);

                            break;
                        case "priv_doc":

                            // For "priv_doc" it is disabled only when 1000, 2000, 3000 and 4000
                            // all exist.
                            mnuInsert_DetailTable.Enabled = (
                                psTextControl1.DetailTableExists(1000) == true
                                && psTextControl1.DetailTableExists(2000) == true
                                && psTextControl1.DetailTableExists(3000) == true ?
                                psTextControl1.DetailTableExists(4000) == false
                                : true);

                            break;
                        case "complaint":

                            // For "complaint" it is disabled only when all six tables, 1000 to
                            // 6000, exist.
                            mnuInsert_DetailTable.Enabled = (
                                             psTextControl1.DetailTableExists(1000) == true
                                             && psTextControl1.DetailTableExists(2000) == true
                                             && psTextControl1.DetailTableExists(3000) == true
                                             && psTextControl1.DetailTableExists(4000) == true
                                             && psTextControl1.DetailTableExists(5000) == true ?
                                psTextControl1.DetailTableExists(6000) == false
                                : true);

                            break;
                        default:

                            mnuInsert_DetailTable.Enabled = !psTextControl1.DetailTableExists();

                            break;
                    }

                    mnuInsert_PageNr.Enabled = false;
                }
                else
                {
                    mnuInsert_Detailfield.Enabled = false;
                    mnuInsert_DetailTable.Enabled = false;
                    mnuInsert_PageNr.Enabled = true;
                    mnuInsert_PageNr.Checked = psTextControl1.ActiveHeaderFooter.PageNumberFields.Count > 0;
                }

                //handle barcode inserting

                var boOnlySalesDoc = false;
                var boOnlyPurchaseSalesDoc = false;
                var boOnlyCashSaleDoc = false;

                // Barcode items follow the same form-type rules as the Insert methods. Example:
                // "cr_advice" enables all three, "invoice" enables the general and payment
                // barcodes, "cashsale" enables the general and RKSV barcodes, and any other type
                // disables all three.
                switch (msCurrentFormType)
                {
                    case "offer":
                    case "order":
                    case "dlv_note":
                    case "srv_order":
                    case "man_order":
                    case "sup_invoice":
                    case "sup_note":
                    case "sup_order":
                    case "sup_pricerequest":
                        boOnlyPurchaseSalesDoc = true;
                        break;
                    case "invoice":
                        boOnlyPurchaseSalesDoc = true;
                        boOnlySalesDoc = true;
                        break;
                    case "cashsale":
                        boOnlyPurchaseSalesDoc = true;
                        boOnlyCashSaleDoc = true;
                        break;
                    case "cr_advice":
                        boOnlyPurchaseSalesDoc = true;
                        boOnlyCashSaleDoc = true;
                        boOnlySalesDoc = true;
                        break;
                }

                mnuInsert_Barcode.Enabled = boOnlyPurchaseSalesDoc;
                mnuInsert_RKSVBarcode.Enabled = boOnlyCashSaleDoc;
                mnuInsert_PaymentBarcode.Enabled = boOnlySalesDoc;
            }
            catch
            {
            }
        }

        //FORMAT MENU
        private void mnuFormat_Charcater_Click(object sender, System.EventArgs e)
        {
            // Uses TX Text Control's font dialog on the current selection; the text-colour toolbar
            // button also lands here.
            psTextControl1.TextControl.FontDialog();
        }

        private void mnuFormat_Background_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            //Bar Button for changing the background color of selected text
            var oDlg = new System.Windows.Forms.ColorDialog();

            // Any result other than Cancel applies the chosen colour as the selection's text
            // background.
            if (oDlg.ShowDialog() != DialogResult.Cancel)
            {
                psTextControl1.TextControl.Selection.TextBackColor = oDlg.Color;
            }
            oDlg.Dispose();
        }

        private void mnuFormat_HeadersAndFooters_Click(object sender, System.EventArgs e)
        {
            psTextControl1.DlgHeaderSettings();
        }

        //TABLE MENU
        private void mnuTable_Popup(object sender, System.EventArgs e)
        {
            // Sets the Table menu items from the cursor position. New tables and rows are allowed
            // only outside the detail tables 1000, 2000 and 3000. "ID ändern" is enabled only for
            // a table whose ID is below 1000, or whose ID of 1000 or more is shared by more than
            // one table.
            try
            {

                //areas where tabels (out of product table) can be create ahead
                mnuTable_Insert_Table.Enabled =
                     !psTextControl1.CursorPosIsDetailCell(1000)
                     && !psTextControl1.CursorPosIsDetailCell(2000)
                     && !psTextControl1.CursorPosIsDetailCell(3000);

                bool boTable = psTextControl1.CursorPosIsTable;
                bool boDisabled = false;

                mnuTable_ChangeID.Enabled = boDisabled;

                //TABLE = Create
                mnuTable_Insert_RowAbove.Enabled = (boTable && mnuTable_Insert_Table.Enabled);
                // Row insertion needs both a table at the cursor and a position outside the detail
                // tables checked above.
                mnuTable_Insert_RowBelow.Enabled = mnuTable_Insert_RowAbove.Enabled;

                if (boTable)
                {
                    Table myTable = psTextControl1.TextControl.Tables.GetItem();

                    if (myTable != null)
                    {
                        // Tables with IDs below 1000 can always have their ID changed.
                        if (DataHandler.CInt(myTable.ID) < 1000)
                        {
                            boDisabled = true;
                        }
                        else
                        {
                            int count = 0;
                            // Counts how many tables carry the cursor table's ID. Example: two
                            // tables with ID 1000 give count 2, so the item is enabled; a single
                            // table with ID 2000 gives count 1, so it stays disabled.
                            var listTables = SDTextControlFunctions.GetAllTables(psTextControl1);
                            for (int i = 0; i < listTables.Count; i++)
                            {
                                if (DataHandler.CInt(listTables[i].ID) == DataHandler.CInt(myTable.ID))
                                {
                                    count++;
                                }
                            }

                            if (count > 1)
                            {
                                boDisabled = true;
                            }
                        }
                    }
                }

                // The item's final state is applied here. If any step above throws, the empty
                // catch leaves the states set before the failure.
                mnuTable_ChangeID.Enabled = boDisabled;

            }
            catch (Exception)
            {
            }
        }

        private void mnuTable_Insert_Table_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Table commands below all delegate to the wrapped control and show any error it
                // throws.
                psTextControl1.DlgInsertTable();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuTable_Insert_ColToTheLeft_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TableColAddToTheLeft();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuTable_Delete_Table_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TableDelete();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuTable_Insert_ColToTheRight_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TableColAddToTheRight();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuTable_Delete_Col_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TableDeleteCol();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuTable_Delete_Rows_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TableDeleteRows();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuTable_Insert_RowAbove_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TableRowAddAbove();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuTable_Insert_RowBelow_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TableRowAddBelow();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuTable_Split_Above_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TableSplitAbove();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuTable_Split_Below_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TableSplitBelow();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuTable_Select_Table_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TableSelect();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuTable_Select_Row_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TableSelectRow();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuTable_Select_Cell_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TableSelectCell();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuTable_Properties_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TableFormatDialog();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuHelp_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Looks for formdesigner.chm under msAppPath and otherwise uses
                // ger_formdesigner.chm, without checking that the second file exists.
                string sPath = msAppPath + @"formdesigner.chm";

                if (!System.IO.File.Exists(sPath))
                {
                    sPath = msAppPath + @"ger_formdesigner.chm";
                }

                Help.ShowHelp(this, sPath);
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }
        private void mnuEdit_Popup(object sender, System.EventArgs e)
        {
            try
            {
                // Undo and Redo are enabled from the undo stack and captioned with the pending
                // action's name, for example "Rückgängig: " followed by that name.
                mnuEdit_Undo.Enabled = psTextControl1.CanUndo;
                mnuEdit_Redo.Enabled = psTextControl1.CanRedo;

                mnuEdit_Undo.Caption = "Rückgängig: " + psTextControl1.TextControl.UndoActionName;
                mnuEdit_Redo.Caption = "Wiederholen: " + psTextControl1.TextControl.RedoActionName;

                // Cut and Copy share one state because both need a selection to copy.
                mnuEdit_Cut.Enabled = psTextControl1.Visible && psTextControl1.CanCopy;
                mnuEdit_Copy.Enabled = mnuEdit_Cut.Enabled;
                mnuEdit_Paste.Enabled = psTextControl1.Visible && psTextControl1.CanPaste;

                mnuEdit_DataFieldDelete.Enabled = psTextControl1.CursorPosIsDataField;

                if (psTextControl1.ActiveHeaderFooter == null)
                {
                    mnuEdit_Footer.Checked = false;
                    mnuEdit_Header.Checked = false;
                }
                else
                {
                    // Only the plain Header and Footer types set these check marks; the first-page
                    // and even-page variants leave both unchecked.
                    mnuEdit_Footer.Checked =
                        psTextControl1.ActiveHeaderFooter.Type == HeaderFooterType.Footer;
                    mnuEdit_Header.Checked =
                        psTextControl1.ActiveHeaderFooter.Type == HeaderFooterType.Header;
                }
            }
            catch
            {

            }
        }

        private void mnuEdit_Cut_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TextControl.Cut();
            }
            catch
            {
            }
        }

        private void mnuEdit_Copy_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TextControl.Copy();
            }
            catch
            {
            }
        }

        private void mnuEdit_Paste_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TextControl.Paste();
            }
            catch
            {
            }
        }

        private void mnuEdit_DataFieldDelete_Click(object sender, EventArgs e)
        {
            try
            {
                psTextControl1.FieldRemove();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }

        }
        private void mnuEdit_Footer_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With nothing active this calls HeadersAndFootersActivate(true); the Header
                // handler below calls it without the argument. An active header is toggled, and an
                // already active footer is left as it is.
                if (psTextControl1.ActiveHeaderFooter == null)
                {
                    psTextControl1.HeadersAndFootersActivate(true);
                }
                else
                {
                    if (psTextControl1.ActiveHeaderFooter.Type == HeaderFooterType.Header)
                    {
                        psTextControl1.HeadersAndFootersToggle();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuEdit_Header_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Mirror of the Footer handler: nothing active calls HeadersAndFootersActivate(),
                // an active footer is toggled, and an active header is left as it is.
                if (psTextControl1.ActiveHeaderFooter == null)
                {
                    psTextControl1.HeadersAndFootersActivate();
                }
                else
                {
                    if (psTextControl1.ActiveHeaderFooter.Type == HeaderFooterType.Footer)
                    {
                        psTextControl1.HeadersAndFootersToggle();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuEdit_Undo_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TextControl.Undo();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuEdit_Redo_Click(object sender, System.EventArgs e)
        {
            try
            {
                psTextControl1.TextControl.Redo();
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuForm_PageSize_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The chosen size is applied only when the dialog reports bCheckClicked. Both
                // values are read inside the using block, before the dialog is disposed.
                bool check = false;
                PageSize selPageSize = null;

                using (var form = new frmPageSize())
                {
                    form.ShowDialog();
                    check = form.bCheckClicked;
                    selPageSize = form.mPageSize;
                }

                if (check)
                {
                    psTextControl1.TextControl.PageSize = selPageSize;
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuTable_ChangeID_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Asks for a new numeric ID for the table at the cursor, with its current ID
                // filled in. mnuTable_Popup controls when this item is enabled.
                if (psTextControl1.CursorPosIsTable)
                {
                    Table selNewTableId = psTextControl1.TextControl.Tables.GetItem();

                    if (selNewTableId != null)
                    {
                        InputBoxResult result = DialogNewId(selNewTableId.ID.ToString());
                        if (result.OK)
                        {
                            // The input box validator has already required a non-empty numeric
                            // entry, so the text is converted and assigned directly.
                            selNewTableId.ID = DataHandler.CInt(result.Text);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Both input boxes share inputBox_Validating, so each accepts only numeric text.
        /// </summary>
        private static InputBoxResult DialogNewId(string defaultResponse)
        {
            return frmInputBox.Show("Neue ID:", "Tabellen ändern", defaultResponse, inputBox_Validating);
        }
        private static InputBoxResult DialogSearchId(string defaultResponse)
        {
            return frmInputBox.Show("ID des Datenfeldes:", "Datenfeld suchen", defaultResponse, inputBox_Validating);
        }

        /// <summary>
        /// Refuses blank or whitespace-only input with "Required" and non-numeric input with "Only
        /// numeric values" by setting Cancel.
        /// </summary>
        private static void inputBox_Validating(object sender, InputBoxValidatingArgs e)
        {
            if (e.Text.Trim().Length == 0)
            {
                e.Cancel = true;
                e.Message = "Required";
            }
            else if (!DataHandler.IsNumeric(e.Text))
            {
                e.Cancel = true;
                e.Message = "Only numeric values";
            }
        }

        private void mnuEdit_Convert2TX1_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // This and the following Functions and Insert handlers run only when TemplatesName
                // is set; otherwise they do nothing.
                bool boValide = string.IsNullOrEmpty(psTextControl1.TemplatesName);
                if (!boValide)
                {
                    DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("Wollen Sie wirklich alle Textfelder in Application Felder umwandeln ?", "Felder ändern", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        if (psTextControl1.DataFields.Count > 0)
                        {
                            // IDs are collected first, and the fields are then removed and
                            // inserted one by one, so the field collection is not enumerated while
                            // it changes.
                            List<int> fieldIds = new List<int>();
                            foreach (TextField datafield in psTextControl1.TextControl.TextFields)
                            {
                                fieldIds.Add(datafield.ID);
                            }
                            foreach (int fieldId in fieldIds)
                            {
                                // The cursor is moved to each field before removal, so the
                                // replacement is inserted at the same spot. FieldInsert with true
                                // is the application-field variant; Convert2TX2 below calls it
                                // without the flag.
                                psTextControl1.GotoDataField(fieldId);
                                psTextControl1.FieldRemove(fieldId);
                                psTextControl1.FieldInsert(fieldId, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuEdit_Convert2TX2_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Reverse conversion: collects the application field IDs and inserts each one
                // again through the plain FieldInsert.
                bool boValide = string.IsNullOrEmpty(psTextControl1.TemplatesName);
                if (!boValide)
                {
                    DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("Wollen Sie wirklich alle Application Felder in Textfelder umwandeln ?", "Felder ändern", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        if (psTextControl1.DataFields.Count > 0)
                        {
                            List<int> fieldIds = new List<int>();
                            foreach (ApplicationField datafield in psTextControl1.TextControl.ApplicationFields)
                            {
                                fieldIds.Add(datafield.ID);
                            }
                            foreach (int fieldId in fieldIds)
                            {
                                psTextControl1.GotoDataField(fieldId);
                                psTextControl1.FieldRemove(fieldId);
                                psTextControl1.FieldInsert(fieldId);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuFunctions_SearchField_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Jumps to the data field with the typed ID. When GotoDataField reports success,
                // the input position is moved one character further; an unknown ID leaves the
                // cursor where it was.
                bool boValide = string.IsNullOrEmpty(psTextControl1.TemplatesName);
                if (!boValide)
                {
                    InputBoxResult result = DialogSearchId("");
                    if (result.OK)
                    {
                        if (psTextControl1.GotoDataField(DataHandler.CInt(result.Text)))
                        {
                            // Example: if GotoDataField leaves the input at position 120, it is
                            // set to 121.
                            psTextControl1.TextControl.InputPosition = new InputPosition(psTextControl1.TextControl.InputPosition.TextPosition + 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuFunctions_CheckTemplate_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Checks every field name in the document against the loaded field set and lists
                // those that FieldByName cannot find. Plain text fields are checked when any
                // exist, and application fields only when there are none.
                bool boValide = string.IsNullOrEmpty(psTextControl1.TemplatesName);
                if (!boValide)
                {
                    if (psTextControl1.DataFields.Count > 0)
                    {
                        var errTxt = "";
                        var counterTextfield = psTextControl1.TextControl.TextFields.Count;
                        var counterAppfield = psTextControl1.TextControl.ApplicationFields.Count;
                        var fields = psTextControl1.DataFields;

                        if (counterTextfield > 0)
                        {
                            foreach (TextField field in psTextControl1.TextControl.TextFields)
                            {
                                if (psTextControl1.FieldByName(field.Name) == null)
                                {
                                    // Each unknown field adds a line such as "12 - Kunde".
                                    errTxt = errTxt + field.ID + " - " + field.Name + Environment.NewLine;
                                }
                            }
                        }
                        else
                        {
                            foreach (ApplicationField field in psTextControl1.TextControl.ApplicationFields)
                            {
                                if (psTextControl1.FieldByName(field.Name) == null)
                                {
                                    errTxt = errTxt + field.ID + " - " + field.Name + Environment.NewLine;
                                }
                            }
                        }

                        // A non-empty list shows the problem report and returns, so the success
                        // message appears only when no field failed.
                        if (errTxt != "")
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("Folgende Felder müssen geprüft werden:" + Environment.NewLine + Environment.NewLine + errTxt, "Formularprüfung", MessageBoxButtons.OK);
                            return;
                        }

                        DevExpress.XtraEditors.XtraMessageBox.Show("Prüfung erfolgreich, keine Fehler gefunden !" , "Formularprüfung", MessageBoxButtons.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuEdit_TextfieldsAddOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Turns off the double-click event on every text field and application field, then
                // offers to save when at least one field was changed.
                bool boValide = string.IsNullOrEmpty(psTextControl1.TemplatesName);
                if (!boValide && psTextControl1.DataFields.Count > 0)
                {
                    var counter = 0;
                    var counterTextfield = psTextControl1.TextControl.TextFields.Count;
                    var counterAppfield = psTextControl1.TextControl.ApplicationFields.Count;

                    if (counterTextfield > 0)
                    {
                        foreach (TextField field in psTextControl1.TextControl.TextFields)
                        {
                            field.DoubleClickEvent = false;
                            counter++;
                        }
                    }

                    if (counterAppfield > 0)
                    {
                        foreach (ApplicationField field in psTextControl1.TextControl.ApplicationFields)
                        {
                            field.DoubleClickEvent = false;
                            counter++;
                        }
                    }

                    if (counter > 0)
                    {
                        var result2 = DevExpress.XtraEditors.XtraMessageBox.Show("Wollen Sie die Vorlage speichern ?", "Template speichern", MessageBoxButtons.YesNo);
                        if (result2 == DialogResult.Yes)
                        {
                            SaveTemplate();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        private void mnuInsert_Hyperlink_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                bool boValide = string.IsNullOrEmpty(psTextControl1.TemplatesName);
                if (!boValide)
                {
                    ZallaFen.frmHyperlink frm = new ZallaFen.frmHyperlink();
                    // The hyperlink dialog works directly on the editor's TX Text Control
                    // instance; only OK marks the template as modified.
                    frm.txMain = psTextControl1.TextControl;

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        psTextControl1.IsModified = true;
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }

        #endregion

        #region "main"

        /// <summary>
        /// Entry point. STAThread is required for WinForms and the common dialogs. msAppPath must
        /// be set before the window is constructed, because the constructor builds the editor's
        /// paths from it.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Without arguments msAppPath stays empty and all paths are relative. With arguments,
            // a missing AppPath value falls back to the executable's folder.
            if (args.Length > 0)
            {
                string sTemp;
                sTemp = Routines.ValueFromArgs(args, "AppPath");
                if (sTemp.Length == 0)
                {
                    sTemp = Application.StartupPath;
                }
                // Ensures the separator that the path concatenation in the constructor and
                // elsewhere relies on.
                sTemp = Routines.AddSlashToPath(sTemp, true);
                msAppPath = sTemp;
            }

            // Runs the message loop until the designer window closes; closing is subject to the
            // unsaved-changes prompt.
            Application.Run(new frmEditor());
        }

        #endregion

    }
}
