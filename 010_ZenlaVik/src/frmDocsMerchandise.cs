/*
 * Builds the editor form's controls: a text control, two position grids, a panel of position edit
 * fields, a bar menu and several context menus, with event handlers wired to each. One position
 * context menu is shared by the text control and both grids.
 */
using System; using System.Collections.Generic; using System.Data; using System.Drawing; using System.Windows.Forms; using DevExpress.XtraEditors; using System.Text; using System.IO; using TXTextControl; using SDModel; using SDDataHandler; using SDHelpers; using DevExpress.XtraBars; using DevExpress.XtraGrid.Columns; using ZallaFen.Controls.IO; using DevExpress.XtraGrid.Views.BandedGrid; using DevExpress.XtraPrinting; using DevExpress.XtraGrid; using DevExpress.XtraCharts; using System.Collections; using System.Threading; using SDDocCreator; using System.Globalization; using ZenlaVik; using ZenlaVik.dsPostypesTableAdapters; using System.Threading.Tasks; using FenteVo; using SDNotifier; using ZallaFen.Select;

namespace ZenlaVik
{
    /// <summary>
    /// Dokumenteneditor für Angebote, Aufträge, Liefer- und Rechnungsscheine
    /// </summary>
    public partial class frmDocsMerchandise : XtraForm
    {
        #region InitializeComponent

        /// <summary>
        /// Creates every control first, then suspends layout and starts batch initialisation before
        /// setting properties. It ends by calling the Part2 to Part5 methods in order, which
        /// continue from the partly configured txtSalesPrice.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            SDTextControl1 = new ZallaFen.Controls.IO.SDTextControl();
            cmnuPosition = new ContextMenuStrip(components);
            cmnuDoc_Edit = new System.Windows.Forms.ToolStripMenuItem();
            cmnuView_Change = new System.Windows.Forms.ToolStripMenuItem();
            cmnuView_Actualize = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            cmnuEdit_DocDatas = new System.Windows.Forms.ToolStripMenuItem();
            cmnuEdit_Calculation = new System.Windows.Forms.ToolStripMenuItem();
            cmnuEdit_Object = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            cmnuEdit_PosDatas = new System.Windows.Forms.ToolStripMenuItem();
            cmnuEdit_DeleteLine = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            cmnuAdd_MainTitle = new System.Windows.Forms.ToolStripMenuItem();
            cmnuAdd_Title = new System.Windows.Forms.ToolStripMenuItem();
            cmnuAdd_Article = new System.Windows.Forms.ToolStripMenuItem();
            cmnuAdd_Articles = new System.Windows.Forms.ToolStripMenuItem();
            cmnuAdd_Loan = new System.Windows.Forms.ToolStripMenuItem();
            cmnuAdd_Specification = new System.Windows.Forms.ToolStripMenuItem();
            cmnuAdd_Text = new System.Windows.Forms.ToolStripMenuItem();
            cmnuAdd_TitleSum = new System.Windows.Forms.ToolStripMenuItem();
            cmnuAdd_PartInvoice = new System.Windows.Forms.ToolStripMenuItem();
            cmnuAdd_AlternateArticle = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            cmnuInsert_MainTitle = new System.Windows.Forms.ToolStripMenuItem();
            cmnuInsert_Title = new System.Windows.Forms.ToolStripMenuItem();
            cmnuInsert_Article = new System.Windows.Forms.ToolStripMenuItem();
            cmnuInsert_Articles = new System.Windows.Forms.ToolStripMenuItem();
            cmnuInsert_Loan = new System.Windows.Forms.ToolStripMenuItem();
            cmnuInsert_Specification = new System.Windows.Forms.ToolStripMenuItem();
            cmnuInsert_Text = new System.Windows.Forms.ToolStripMenuItem();
            cmnuInsert_TitleSum = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            cmnuCharakter = new System.Windows.Forms.ToolStripMenuItem();
            cmnTextBlock = new System.Windows.Forms.ToolStripMenuItem();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            pnlTable = new DevExpress.XtraEditors.PanelControl();
            grdPartInvoices = new DevExpress.XtraGrid.GridControl();
            GridViewPartInvoices = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            lblTotalSum = new DevExpress.XtraEditors.LabelControl();
            grdPos = new DevExpress.XtraGrid.GridControl();
            GridViewPos = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            lblSum = new SDTextBox();
            lblSubject = new System.Windows.Forms.Label();
            lblRecipient = new System.Windows.Forms.Label();
            pnlGridPos = new DevExpress.XtraEditors.PanelControl();
            txtCalcNetPlusSurcharge = new SDTextBox();
            txtRebat2 = new SDCalcEdit();
            txtSalesPrice = new SDTextBox();
            txtPurchaseRebat = new SDCalcEdit();
            txtLoanSum = new SDTextBox();
            txtAdditionalCosts = new SDCalcEdit();
            lblAdditionalCosts = new DevExpress.XtraEditors.LabelControl();
            lblPurchaseRebat = new DevExpress.XtraEditors.LabelControl();
            txtSurchargePercent = new SDCalcEdit();
            lblInfo = new DevExpress.XtraEditors.LabelControl();
            txtPriceUnit = new SDTextBox();
            txtDescriptionLine1 = new SDMultiLineTextBox(components);
            lblIdStockRoom = new System.Windows.Forms.Label();
            txtMinutes = new SDCalcEdit();
            lblMinutes = new DevExpress.XtraEditors.LabelControl();
            txtidVAT = new SDTextBox();
            txtPosPriceInclVAT = new SDCalcEdit();
            btnShowNetPrice = new DevExpress.XtraEditors.SimpleButton();
            lblPosPriceNet = new DevExpress.XtraEditors.LabelControl();
            txtListPrice = new SDTextBox();
            lblListPrice = new DevExpress.XtraEditors.LabelControl();
            txtSurcharge = new SDCalcEdit();
            lblSurcharge = new DevExpress.XtraEditors.LabelControl();
            txtPurchasePrice = new SDCalcEdit();
            lblPricePurchase = new DevExpress.XtraEditors.LabelControl();
            txtRebat = new SDCalcEdit();
            lblRebat = new DevExpress.XtraEditors.LabelControl();
            txtPosPrice = new SDTextBox();
            lblPosPrice = new DevExpress.XtraEditors.LabelControl();
            txtPiecePrice = new SDTextBox();
            lblPiecePrice = new DevExpress.XtraEditors.LabelControl();
            cmbMeasure = new SDComboBox();
            lblMeasure = new DevExpress.XtraEditors.LabelControl();
            txtQuantity = new SDCalcEdit();
            lblQuantity = new DevExpress.XtraEditors.LabelControl();
            txtArticleNr = new SDTextBox();
            lblArticleNr = new DevExpress.XtraEditors.LabelControl();
            cmbPostype = new SDComboBox();
            lblPosType = new DevExpress.XtraEditors.LabelControl();
            cmbIdStockRoom = new ZallaFen.Controls.IO.SDCombiBox();
            btnDelete = new DevExpress.XtraEditors.SimpleButton();
            txtControlID = new SDTextBox();
            lblSuchbegriff = new DevExpress.XtraEditors.LabelControl();
            txtSuchfeld = new SDTextBox();
            btnCheck = new DevExpress.XtraEditors.SimpleButton();
            btnNext = new DevExpress.XtraEditors.SimpleButton();
            btnPrevious = new DevExpress.XtraEditors.SimpleButton();
            btnNew = new DevExpress.XtraEditors.SimpleButton();
            btnSearch = new DevExpress.XtraEditors.SimpleButton();
            btnEdit = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            btnPrint = new DevExpress.XtraEditors.SimpleButton();
            btnAppointment = new DevExpress.XtraEditors.SimpleButton();
            btnSend = new DevExpress.XtraEditors.SimpleButton();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar1 = new DevExpress.XtraBars.Bar();
            mnuDoc = new DevExpress.XtraBars.BarSubItem();
            mnuDoc_Search = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_New = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Edit = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Convert = new DevExpress.XtraBars.BarSubItem();
            mnuDoc_Convert_TargetDoc1 = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Convert_TargetDoc2 = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Convert_TargetDoc3 = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Convert_TargetDoc4 = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Convert_TargetDoc5 = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Convert_TargetDoc6 = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Convert_TargetDoc7 = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Convert_TargetDoc8 = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Convert_TargetDoc9 = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Convert_TargetDoc10 = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Convert_TargetDoc11 = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_GenerateVoucher = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Copy = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Copy_Company = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Delete = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_BookOut = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_PageSetup = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Preview = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_ReloadTemplate = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Print = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_PrintAs = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Print_DefaultPrinter = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_PrintAs_Materiallist = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_PrintLabels = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Save = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_ExportMain = new DevExpress.XtraBars.BarSubItem();
            mnuDoc_Export = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_ExportXML = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_ExportPos = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_ExportMateriallist = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_ExportEDI = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_ExportUGL = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_XmlInvoice = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_MailAsPdf = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuDoc_Close = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit = new DevExpress.XtraBars.BarSubItem();
            mnuEdit_DocDatas = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_PosDatas = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_OrderDetails = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_ArticleDispo = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_ChangeStockroom = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_DocsWizard = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_AssociatedDatas = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_ArticleSums = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_Object = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_Appointment = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_Activity = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_Cut = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_Copy = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_Paste = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_FieldProperties = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_DataFieldDelete = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_DeleteLine = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_DeleteMultipleLine = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_DeleteAllLine = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuEdit_Headers = new DevExpress.XtraBars.BarCheckItem();
            mnuEdit_Footers = new DevExpress.XtraBars.BarCheckItem();
            mnuView = new DevExpress.XtraBars.BarSubItem();
            mnuView_Normal = new DevExpress.XtraBars.BarCheckItem();
            mnuView_PageLayout = new DevExpress.XtraBars.BarCheckItem();
            mnuView_Actualize = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuView_HeadersAndFooters = new DevExpress.XtraBars.BarCheckItem();
            mnuView_Zoom = new DevExpress.XtraBars.BarSubItem();
            mnuView_Zoom_25 = new DevExpress.XtraBars.BarCheckItem();
            mnuView_Zoom_50 = new DevExpress.XtraBars.BarCheckItem();
            mnuView_Zoom_75 = new DevExpress.XtraBars.BarCheckItem();
            mnuView_Zoom_100 = new DevExpress.XtraBars.BarCheckItem();
            mnuView_Zoom_150 = new DevExpress.XtraBars.BarCheckItem();
            mnuView_Zoom_200 = new DevExpress.XtraBars.BarCheckItem();
            mnuView_GoTo = new DevExpress.XtraBars.BarSubItem();
            mnuView_GoTo_FirstPage = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuView_GoTo_LastPage = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuOptions = new DevExpress.XtraBars.BarSubItem();
            mnuOptions_PriceFormula = new DevExpress.XtraBars.BarSubItem();
            mnuOptions_PriceFormula_0 = new DevExpress.XtraBars.BarCheckItem();
            mnuOptions_PriceFormula_8 = new DevExpress.XtraBars.BarCheckItem();
            mnuOptions_PriceFormula_1 = new DevExpress.XtraBars.BarCheckItem();
            mnuOptions_PriceFormula_2 = new DevExpress.XtraBars.BarCheckItem();
            mnuOptions_PriceFormula_3 = new DevExpress.XtraBars.BarCheckItem();
            mnuOptions_PriceFormula_4 = new DevExpress.XtraBars.BarCheckItem();
            mnuOptions_PriceFormula_9 = new DevExpress.XtraBars.BarCheckItem();
            mnuOptions_PriceFormula_5 = new DevExpress.XtraBars.BarCheckItem();
            mnuOptions_PriceFormula_6 = new DevExpress.XtraBars.BarCheckItem();
            mnuOptions_PriceFormula_7 = new DevExpress.XtraBars.BarCheckItem();
            mnuOptions_InfoWin = new DevExpress.XtraBars.BarCheckItem();
            mnuOptions_IndividualLineNumbers = new DevExpress.XtraBars.BarCheckItem();
            mnuOptions_AutoPosReNumber = new DevExpress.XtraBars.BarCheckItem();
            mnuOptions_DocTemplateDefinition = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuOptions_DocTemplateRecurrences = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuOptions_DocOptions = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuOptions_DocVersions = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuOptions_DocHistory = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuOptions_SaveGridLayout = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuOptions_DeleteGridLayout = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuOptions_RestoreGridLayout = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuOptions_Fieldlist = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert = new DevExpress.XtraBars.BarSubItem();
            mnuInstert_AddLine = new DevExpress.XtraBars.BarSubItem();
            mnuInsert_AddLine_MainTitle = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_AddLine_Title = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_AddLine_Article = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_AddLine_Articles = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_AddLine_TitleSum = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_AddLine_WorkTime = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_AddLine_Specification = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_AddLine_AlternateArticle = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_AddText = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_AddLine_Assembly = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_InsertLine = new DevExpress.XtraBars.BarSubItem();
            mnuInsert_InsertLine_MainTitle = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_InsertLine_Title = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_InsertLine_Article = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_InsertLine_Articles = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_InsertLine_TitleSum = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_InsertLine_Worktime = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_InsertLine_Specification = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_InsertLine_AlternateArticle = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_InsertLine_Text = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_InsertLine_Assembly = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_PartInvoice = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_ArticleDetails = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_Groups = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_PageBreak = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_ImageRef = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_Image = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_DataField = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_DetailTable = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_File = new DevExpress.XtraBars.BarSubItem();
            mnuInsert_File_GAEB = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_File_Oenorm = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_File_UGL = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_File_Textfile = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_InsertFile = new DevExpress.XtraBars.BarSubItem();
            mnuInsert_InsertFile_GAEB = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_InsertFile_Oenorm = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_InsertFile_UGL = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_InsertFile_Textfile = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_CopyFromDoc = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuInsert_IDSInterface = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuFormat = new DevExpress.XtraBars.BarSubItem();
            mnuFormat_Character = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuFormat_Background = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuFormat_HeadersAndFooters = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuTable = new DevExpress.XtraBars.BarSubItem();
            mnuTable_Insert = new DevExpress.XtraBars.BarSubItem();
            mnuTable_Insert_Table = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuTable_Insert_ColToTheLeft = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuTable_insert_ColToTheRight = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuTable_Insert_RowAbove = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuTable_Insert_RowBelow = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuTable_Delete = new DevExpress.XtraBars.BarSubItem();
            mnuTable_Delete_Table = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuTable_Delete_Column = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuTable_Delete_Rows = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuTable_Split = new DevExpress.XtraBars.BarSubItem();
            mnuTable_Split_Above = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuTable_Split_Below = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuTable_Select = new DevExpress.XtraBars.BarSubItem();
            mnuTable_Select_Table = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuTable_Select_Row = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuTable_Select_Cell = new DevExpress.XtraBars.BarLargeButtonItem();
            mnuTable_Properties = new DevExpress.XtraBars.BarLargeButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            panelButtons = new System.Windows.Forms.Panel();
            btnActivity = new DevExpress.XtraEditors.SimpleButton();
            contextMenuActivity = new ContextMenuStrip(components);
            cmnu_Activity_Edit = new System.Windows.Forms.ToolStripMenuItem();
            cmnu_Activity_New = new System.Windows.Forms.ToolStripMenuItem();
            contextMenuAppointment = new ContextMenuStrip(components);
            cmnu_Appointment_Edit = new System.Windows.Forms.ToolStripMenuItem();
            cmnu_Appointment_New = new System.Windows.Forms.ToolStripMenuItem();
            mnuDoc_ZugferdInvoice = new DevExpress.XtraBars.BarLargeButtonItem();
            cmnuPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pnlTable)).BeginInit();
            pnlTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grdPartInvoices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(GridViewPartInvoices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(GridViewPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lblSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlGridPos)).BeginInit();
            pnlGridPos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtCalcNetPlusSurcharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtRebat2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSalesPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPurchaseRebat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtLoanSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtAdditionalCosts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSurchargePercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPriceUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtDescriptionLine1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtMinutes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtidVAT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPosPriceInclVAT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtListPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSurcharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtRebat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPosPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPiecePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbMeasure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtArticleNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbPostype.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtControlID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSuchfeld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            panelButtons.SuspendLayout();
            contextMenuActivity.SuspendLayout();
            contextMenuAppointment.SuspendLayout();
            SuspendLayout();
            // 
            // SDTextControl1
            // 
            SDTextControl1.AdvancedErrorMessages = false;
            SDTextControl1.AllowUndo = true;
            SDTextControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            SDTextControl1.AppPath = null;
            SDTextControl1.BackColor = System.Drawing.SystemColors.Control;
            SDTextControl1.ContextMenuStrip = cmnuPosition;
            SDTextControl1.DetailTableEditable = false;
            SDTextControl1.DetailTableId = 1000;
            SDTextControl1.FieldsPath = "Templates\\Fields\\";
            SDTextControl1.FormattingPrinter = "Standard";
            SDTextControl1.FormType = "";
            SDTextControl1.HasButtonBar = true;
            SDTextControl1.HasHorizontalRulerBar = true;
            SDTextControl1.HasStatusBar = true;
            SDTextControl1.HasVerticalRulerBar = false;
            SDTextControl1.HtmlRowTemplateRaw = "";
            SDTextControl1.HtmlTableTemplate = "";
            SDTextControl1.IsModified = false;
            SDTextControl1.Location = new System.Drawing.Point(748, 24);
            SDTextControl1.Name = "SDTextControl1";
            SDTextControl1.PosDatas = null;
            SDTextControl1.RowAllowPageBreak = true;
            SDTextControl1.Size = new System.Drawing.Size(87, 392);
            SDTextControl1.SpellChecker = null;
            SDTextControl1.TabIndex = 1;
            SDTextControl1.TemplatesName = null;
            SDTextControl1.TemplatesPath = "Templates\\";
            SDTextControl1.UsedPrinter = null;
            // 
            // cmnuPosition
            // 
            cmnuPosition.ImageScalingSize = new System.Drawing.Size(24, 24);
            cmnuPosition.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { cmnuDoc_Edit, cmnuView_Change, cmnuView_Actualize, toolStripSeparator1, cmnuEdit_DocDatas, cmnuEdit_Calculation, cmnuEdit_Object, toolStripSeparator2, cmnuEdit_PosDatas, cmnuEdit_DeleteLine, toolStripSeparator3, cmnuAdd_MainTitle, cmnuAdd_Title, cmnuAdd_Article, cmnuAdd_Articles, cmnuAdd_Loan, cmnuAdd_Specification, cmnuAdd_Text, cmnuAdd_TitleSum, cmnuAdd_PartInvoice, cmnuAdd_AlternateArticle, toolStripSeparator4, cmnuInsert_MainTitle, cmnuInsert_Title, cmnuInsert_Article, cmnuInsert_Articles, cmnuInsert_Loan, cmnuInsert_Specification, cmnuInsert_Text, cmnuInsert_TitleSum, toolStripSeparator5, cmnuCharakter, cmnTextBlock });
            cmnuPosition.Name = "cmnuPosition";
            cmnuPosition.Size = new System.Drawing.Size(216, 650);
            cmnuPosition.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuPosition_Popup);
            // 
            // cmnuDoc_Edit
            // 
            cmnuDoc_Edit.Name = "cmnuDoc_Edit";
            cmnuDoc_Edit.Size = new System.Drawing.Size(215, 22);
            cmnuDoc_Edit.Text = "Dokument bearbeiten";
            cmnuDoc_Edit.Click += new System.EventHandler(this.mnuDoc_Edit_Click);
            // 
            // cmnuView_Change
            // 
            cmnuView_Change.Name = "cmnuView_Change";
            cmnuView_Change.Size = new System.Drawing.Size(215, 22);
            cmnuView_Change.Text = "Ansicht wechseln";
            cmnuView_Change.Click += new System.EventHandler(this.SwitchViewMode);
            // 
            // cmnuView_Actualize
            // 
            cmnuView_Actualize.Name = "cmnuView_Actualize";
            cmnuView_Actualize.Size = new System.Drawing.Size(215, 22);
            cmnuView_Actualize.Text = "Ansicht aktualisieren";
            cmnuView_Actualize.Click += new System.EventHandler(this.cmnuView_Actualize_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(212, 6);
            // 
            // cmnuEdit_DocDatas
            // 
            cmnuEdit_DocDatas.Name = "cmnuEdit_DocDatas";
            cmnuEdit_DocDatas.Size = new System.Drawing.Size(215, 22);
            cmnuEdit_DocDatas.Text = "Kopfdaten anzeigen";
            cmnuEdit_DocDatas.Click += new System.EventHandler(this.mnuEdit_DocDatas_Click);
            // 
            // cmnuEdit_Calculation
            // 
            cmnuEdit_Calculation.Name = "cmnuEdit_Calculation";
            cmnuEdit_Calculation.Size = new System.Drawing.Size(215, 22);
            cmnuEdit_Calculation.Text = "Kalkulation anzeigen";
            cmnuEdit_Calculation.Visible = false;
            cmnuEdit_Calculation.Click += new System.EventHandler(this.mnuEdit_OrderDetails_Click);
            // 
            // cmnuEdit_Object
            // 
            cmnuEdit_Object.Name = "cmnuEdit_Object";
            cmnuEdit_Object.Size = new System.Drawing.Size(215, 22);
            cmnuEdit_Object.Text = "Anlage anzeigen";
            cmnuEdit_Object.Click += new System.EventHandler(this.cmnuEdit_Object_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(212, 6);
            // 
            // cmnuEdit_PosDatas
            // 
            cmnuEdit_PosDatas.Name = "cmnuEdit_PosDatas";
            cmnuEdit_PosDatas.Size = new System.Drawing.Size(215, 22);
            cmnuEdit_PosDatas.Text = "Position anzeigen";
            cmnuEdit_PosDatas.Click += new System.EventHandler(this.mnuEdit_PosDatas_Click);
            // 
            // cmnuEdit_DeleteLine
            // 
            cmnuEdit_DeleteLine.Name = "cmnuEdit_DeleteLine";
            cmnuEdit_DeleteLine.Size = new System.Drawing.Size(215, 22);
            cmnuEdit_DeleteLine.Text = "Position löschen";
            cmnuEdit_DeleteLine.Click += new System.EventHandler(this.mnuEdit_DeleteLine_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(212, 6);
            // 
            // cmnuAdd_MainTitle
            // 
            cmnuAdd_MainTitle.Name = "cmnuAdd_MainTitle";
            cmnuAdd_MainTitle.Size = new System.Drawing.Size(215, 22);
            cmnuAdd_MainTitle.Text = "Hauptgruppe anfügen";
            cmnuAdd_MainTitle.Click += new System.EventHandler(this.mnuInsert_AddLine_MainTitle_ItemClick);
            // 
            // cmnuAdd_Title
            // 
            cmnuAdd_Title.Name = "cmnuAdd_Title";
            cmnuAdd_Title.Size = new System.Drawing.Size(215, 22);
            cmnuAdd_Title.Text = "Gruppe anfügen";
            cmnuAdd_Title.Click += new System.EventHandler(this.mnuInsert_AddLine_Title_Click);
            // 
            // cmnuAdd_Article
            // 
            cmnuAdd_Article.Name = "cmnuAdd_Article";
            cmnuAdd_Article.Size = new System.Drawing.Size(215, 22);
            cmnuAdd_Article.Text = "Artikel anfügen";
            cmnuAdd_Article.Click += new System.EventHandler(this.mnuInsert_AddLine_Article_Click);
            // 
            // cmnuAdd_Articles
            // 
            cmnuAdd_Articles.Name = "cmnuAdd_Articles";
            cmnuAdd_Articles.Size = new System.Drawing.Size(215, 22);
            cmnuAdd_Articles.Text = "Artikel (mehrere) anfügen";
            cmnuAdd_Articles.Click += new System.EventHandler(this.mnuInsert_AddLine_Articles_Click);
            // 
            // cmnuAdd_Loan
            // 
            cmnuAdd_Loan.Name = "cmnuAdd_Loan";
            cmnuAdd_Loan.Size = new System.Drawing.Size(215, 22);
            cmnuAdd_Loan.Text = "Lohn anfügen";
            cmnuAdd_Loan.Click += new System.EventHandler(this.cmnuAdd_Loan_Click);
            // 
            // cmnuAdd_Specification
            // 
            cmnuAdd_Specification.Name = "cmnuAdd_Specification";
            cmnuAdd_Specification.Size = new System.Drawing.Size(215, 22);
            cmnuAdd_Specification.Text = "Leistung anfügen";
            cmnuAdd_Specification.Click += new System.EventHandler(this.cmnuAdd_Specification_Click);
            // 
            // cmnuAdd_Text
            // 
            cmnuAdd_Text.Name = "cmnuAdd_Text";
            cmnuAdd_Text.Size = new System.Drawing.Size(215, 22);
            cmnuAdd_Text.Text = "Text anfügen";
            cmnuAdd_Text.Click += new System.EventHandler(this.cmnuAdd_Text_Click);
            // 
            // cmnuAdd_TitleSum
            // 
            cmnuAdd_TitleSum.Name = "cmnuAdd_TitleSum";
            cmnuAdd_TitleSum.Size = new System.Drawing.Size(215, 22);
            cmnuAdd_TitleSum.Text = "Zwischensumme anfügen";
            cmnuAdd_TitleSum.Click += new System.EventHandler(this.mnuInsert_AddLine_TitleSum_Click);
            // 
            // cmnuAdd_PartInvoice
            // 
            cmnuAdd_PartInvoice.Name = "cmnuAdd_PartInvoice";
            cmnuAdd_PartInvoice.Size = new System.Drawing.Size(215, 22);
            cmnuAdd_PartInvoice.Text = "Teilrechnung anfügen";
            cmnuAdd_PartInvoice.Click += new System.EventHandler(this.mnuInsert_PartInvoice_Click);
            // 
            // cmnuAdd_AlternateArticle
            // 
            cmnuAdd_AlternateArticle.Name = "cmnuAdd_AlternateArticle";
            cmnuAdd_AlternateArticle.Size = new System.Drawing.Size(215, 22);
            cmnuAdd_AlternateArticle.Text = "Alternativposition anfügen";
            cmnuAdd_AlternateArticle.Click += new System.EventHandler(this.mnuInsert_AddLine_AlternateArticle_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(212, 6);
            // 
            // cmnuInsert_MainTitle
            // 
            cmnuInsert_MainTitle.Name = "cmnuInsert_MainTitle";
            cmnuInsert_MainTitle.Size = new System.Drawing.Size(215, 22);
            cmnuInsert_MainTitle.Text = "Hauptgruppe einfügen";
            cmnuInsert_MainTitle.Click += new System.EventHandler(this.mnuInsert_InsertLine_MainTitle_ItemClick);
            // 
            // cmnuInsert_Title
            // 
            cmnuInsert_Title.Name = "cmnuInsert_Title";
            cmnuInsert_Title.Size = new System.Drawing.Size(215, 22);
            cmnuInsert_Title.Text = "Gruppe einfügen";
            cmnuInsert_Title.Click += new System.EventHandler(this.mnuInsert_InsertLine_Title_Click);
            // 
            // cmnuInsert_Article
            // 
            cmnuInsert_Article.Name = "cmnuInsert_Article";
            cmnuInsert_Article.Size = new System.Drawing.Size(215, 22);
            cmnuInsert_Article.Text = "Artikel einfügen";
            cmnuInsert_Article.Click += new System.EventHandler(this.mnuInsert_InsertLine_Article_Click);
            // 
            // cmnuInsert_Articles
            // 
            cmnuInsert_Articles.Name = "cmnuInsert_Articles";
            cmnuInsert_Articles.Size = new System.Drawing.Size(215, 22);
            cmnuInsert_Articles.Text = "Artikel (mehrere) einfügen";
            cmnuInsert_Articles.Click += new System.EventHandler(this.mnuInsert_InsertLine_Articles_Click);
            // 
            // cmnuInsert_Loan
            // 
            cmnuInsert_Loan.Name = "cmnuInsert_Loan";
            cmnuInsert_Loan.Size = new System.Drawing.Size(215, 22);
            cmnuInsert_Loan.Text = "Lohn einfügen";
            cmnuInsert_Loan.Click += new System.EventHandler(this.cmnuInsert_Loan_Click);
            // 
            // cmnuInsert_Specification
            // 
            cmnuInsert_Specification.Name = "cmnuInsert_Specification";
            cmnuInsert_Specification.Size = new System.Drawing.Size(215, 22);
            cmnuInsert_Specification.Text = "Leistung einfügen";
            cmnuInsert_Specification.Click += new System.EventHandler(this.cmnuInsert_Specification_Click);
            // 
            // cmnuInsert_Text
            // 
            cmnuInsert_Text.Name = "cmnuInsert_Text";
            cmnuInsert_Text.Size = new System.Drawing.Size(215, 22);
            cmnuInsert_Text.Text = "Text einfügen";
            cmnuInsert_Text.Click += new System.EventHandler(this.cmnuInsert_Text_Click);
            // 
            // cmnuInsert_TitleSum
            // 
            cmnuInsert_TitleSum.Name = "cmnuInsert_TitleSum";
            cmnuInsert_TitleSum.Size = new System.Drawing.Size(215, 22);
            cmnuInsert_TitleSum.Text = "Zwischensumme einfügen";
            cmnuInsert_TitleSum.Click += new System.EventHandler(this.mnuInsert_InsertLine_TitleSum_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(212, 6);
            // 
            // cmnuCharakter
            // 
            cmnuCharakter.Name = "cmnuCharakter";
            cmnuCharakter.Size = new System.Drawing.Size(215, 22);
            cmnuCharakter.Text = "Zeichen";
            cmnuCharakter.Click += new System.EventHandler(this.mnuFormat_Character_Click);
            // 
            // cmnTextBlock
            // 
            cmnTextBlock.Name = "cmnTextBlock";
            cmnTextBlock.Size = new System.Drawing.Size(215, 22);
            cmnTextBlock.Text = "Textbaustein";
            // 
            // pnlTable
            // 
            pnlTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            pnlTable.Appearance.BackColor = System.Drawing.SystemColors.Control;
            pnlTable.Appearance.Options.UseBackColor = true;
            pnlTable.Controls.Add(grdPartInvoices);
            pnlTable.Controls.Add(lblTotalSum);
            pnlTable.Controls.Add(grdPos);
            pnlTable.Controls.Add(lblSum);
            pnlTable.Controls.Add(lblSubject);
            pnlTable.Controls.Add(lblRecipient);
            pnlTable.Controls.Add(pnlGridPos);
            pnlTable.Location = new System.Drawing.Point(53, 24);
            pnlTable.Name = "pnlTable";
            pnlTable.Size = new System.Drawing.Size(689, 458);
            pnlTable.TabIndex = 0;
            pnlTable.Resize += new System.EventHandler(this.pnlTable_Resize);
            // 
            // grdPartInvoices
            // 
            grdPartInvoices.Anchor = System.Windows.Forms.AnchorStyles.None;
            grdPartInvoices.ContextMenuStrip = cmnuPosition;
            grdPartInvoices.Location = new System.Drawing.Point(11, 182);
            grdPartInvoices.MainView = GridViewPartInvoices;
            grdPartInvoices.Name = "grdPartInvoices";
            grdPartInvoices.Size = new System.Drawing.Size(394, 96);
            grdPartInvoices.TabIndex = 10;
            grdPartInvoices.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { GridViewPartInvoices });
            grdPartInvoices.DoubleClick += new System.EventHandler(this.grdPartInvoices_DoubleClick);
            grdPartInvoices.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocsMerchandise_KeyDown);
            grdPartInvoices.Leave += new System.EventHandler(this.grdPartInvoices_Leave);
            // 
            // GridViewPartInvoices
            // 
            GridViewPartInvoices.ActiveFilterEnabled = false;
            GridViewPartInvoices.GridControl = grdPartInvoices;
            GridViewPartInvoices.Name = "GridViewPartInvoices";
            GridViewPartInvoices.OptionsFilter.AllowColumnMRUFilterList = false;
            GridViewPartInvoices.OptionsFilter.AllowFilterEditor = false;
            GridViewPartInvoices.OptionsFilter.AllowMRUFilterList = false;
            GridViewPartInvoices.OptionsMenu.EnableColumnMenu = false;
            GridViewPartInvoices.OptionsMenu.EnableGroupPanelMenu = false;
            GridViewPartInvoices.OptionsView.ShowGroupPanel = false;
            // 
            // lblTotalSum
            // 
            lblTotalSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblTotalSum.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTotalSum.Appearance.Options.UseFont = true;
            lblTotalSum.Location = new System.Drawing.Point(414, 11);
            lblTotalSum.Name = "lblTotalSum";
            lblTotalSum.Size = new System.Drawing.Size(102, 19);
            lblTotalSum.TabIndex = 1040;
            lblTotalSum.Text = "Gesamtpreis";
            // 
            // grdPos
            // 
            grdPos.AllowDrop = true;
            grdPos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            grdPos.ContextMenuStrip = cmnuPosition;
            grdPos.Location = new System.Drawing.Point(3, 38);
            grdPos.MainView = GridViewPos;
            grdPos.Name = "grdPos";
            grdPos.Size = new System.Drawing.Size(675, 173);
            grdPos.TabIndex = 1;
            grdPos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { GridViewPos });
            grdPos.DragDrop += new System.Windows.Forms.DragEventHandler(this.grdPos_DragDrop);
            grdPos.DragOver += new System.Windows.Forms.DragEventHandler(this.grdPos_DragOver);
            grdPos.DragLeave += new System.EventHandler(this.grdPos_DragLeave);
            grdPos.Paint += new System.Windows.Forms.PaintEventHandler(this.grdPos_Paint);
            grdPos.DoubleClick += new System.EventHandler(this.grdPos_DoubleClick);
            grdPos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocsMerchandise_KeyDown);
            grdPos.Leave += new System.EventHandler(this.grdPos_Leave);
            grdPos.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdPos_MouseDown);
            grdPos.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdPos_MouseMove);
            // 
            // GridViewPos
            // 
            GridViewPos.ActiveFilterEnabled = false;
            GridViewPos.GridControl = grdPos;
            GridViewPos.Name = "GridViewPos";
            GridViewPos.OptionsFilter.AllowColumnMRUFilterList = false;
            GridViewPos.OptionsFilter.AllowFilterEditor = false;
            GridViewPos.OptionsFilter.AllowMRUFilterList = false;
            GridViewPos.OptionsMenu.EnableColumnMenu = false;
            GridViewPos.OptionsMenu.EnableGroupPanelMenu = false;
            GridViewPos.OptionsView.ShowGroupPanel = false;
            GridViewPos.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridViewPos_FocusedRowChanged);
            // 
            // lblSum
            // 
            lblSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            lblSum.DataField = "";
            lblSum.EditValue = "0,00";
            lblSum.Location = new System.Drawing.Point(547, 5);
            lblSum.MaxLength = 0;
            lblSum.Name = "lblSum";
            lblSum.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            lblSum.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblSum.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            lblSum.Properties.Appearance.Options.UseBackColor = true;
            lblSum.Properties.Appearance.Options.UseFont = true;
            lblSum.Properties.Appearance.Options.UseForeColor = true;
            lblSum.Properties.Appearance.Options.UseTextOptions = true;
            lblSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            toolTipTitleItem1.Text = "Nettopreis abzüglich Gesamtrabatt";
            superToolTip1.Items.Add(toolTipTitleItem1);
            lblSum.SuperTip = superToolTip1;
            lblSum.Properties.NullValuePromptAlwaysVisible = false;
            lblSum.Properties.ReadOnly = true;
            lblSum.Size = new System.Drawing.Size(131, 26);
            lblSum.TabIndex = 9;
            lblSum.TypeCode = SDTextBox.SDDataTypesToSync.ESDText;
            lblSum.UseParentFont = false;
            // 
            // lblSubject
            // 
            lblSubject.BackColor = System.Drawing.Color.Transparent;
            lblSubject.Dock = System.Windows.Forms.DockStyle.Top;
            lblSubject.Location = new System.Drawing.Point(2, 19);
            lblSubject.Name = "lblSubject";
            lblSubject.Size = new System.Drawing.Size(685, 17);
            lblSubject.TabIndex = 7;
            lblSubject.Text = "Subject";
            // 
            // lblRecipient
            // 
            lblRecipient.BackColor = System.Drawing.Color.Transparent;
            lblRecipient.Dock = System.Windows.Forms.DockStyle.Top;
            lblRecipient.Location = new System.Drawing.Point(2, 2);
            lblRecipient.Name = "lblRecipient";
            lblRecipient.Size = new System.Drawing.Size(685, 17);
            lblRecipient.TabIndex = 6;
            lblRecipient.Text = "Kunde";
            // 
            // pnlGridPos
            // 
            pnlGridPos.Controls.Add(txtCalcNetPlusSurcharge);
            pnlGridPos.Controls.Add(txtRebat2);
            pnlGridPos.Controls.Add(txtSalesPrice);
            pnlGridPos.Controls.Add(txtPurchaseRebat);
            pnlGridPos.Controls.Add(txtLoanSum);
            pnlGridPos.Controls.Add(txtAdditionalCosts);
            pnlGridPos.Controls.Add(lblAdditionalCosts);
            pnlGridPos.Controls.Add(lblPurchaseRebat);
            pnlGridPos.Controls.Add(txtSurchargePercent);
            pnlGridPos.Controls.Add(lblInfo);
            pnlGridPos.Controls.Add(txtPriceUnit);
            pnlGridPos.Controls.Add(txtDescriptionLine1);
            pnlGridPos.Controls.Add(lblIdStockRoom);
            pnlGridPos.Controls.Add(txtMinutes);
            pnlGridPos.Controls.Add(lblMinutes);
            pnlGridPos.Controls.Add(txtidVAT);
            pnlGridPos.Controls.Add(txtPosPriceInclVAT);
            pnlGridPos.Controls.Add(btnShowNetPrice);
            pnlGridPos.Controls.Add(lblPosPriceNet);
            pnlGridPos.Controls.Add(txtListPrice);
            pnlGridPos.Controls.Add(lblListPrice);
            pnlGridPos.Controls.Add(txtSurcharge);
            pnlGridPos.Controls.Add(lblSurcharge);
            pnlGridPos.Controls.Add(txtPurchasePrice);
            pnlGridPos.Controls.Add(lblPricePurchase);
            pnlGridPos.Controls.Add(txtRebat);
            pnlGridPos.Controls.Add(lblRebat);
            pnlGridPos.Controls.Add(txtPosPrice);
            pnlGridPos.Controls.Add(lblPosPrice);
            pnlGridPos.Controls.Add(txtPiecePrice);
            pnlGridPos.Controls.Add(lblPiecePrice);
            pnlGridPos.Controls.Add(cmbMeasure);
            pnlGridPos.Controls.Add(lblMeasure);
            pnlGridPos.Controls.Add(txtQuantity);
            pnlGridPos.Controls.Add(lblQuantity);
            pnlGridPos.Controls.Add(txtArticleNr);
            pnlGridPos.Controls.Add(lblArticleNr);
            pnlGridPos.Controls.Add(cmbPostype);
            pnlGridPos.Controls.Add(lblPosType);
            pnlGridPos.Controls.Add(cmbIdStockRoom);
            pnlGridPos.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlGridPos.Location = new System.Drawing.Point(2, 319);
            pnlGridPos.Name = "pnlGridPos";
            pnlGridPos.Size = new System.Drawing.Size(685, 137);
            pnlGridPos.TabIndex = 11;
            // 
            // txtCalcNetPlusSurcharge
            // 
            txtCalcNetPlusSurcharge.DataField = "";
            txtCalcNetPlusSurcharge.Location = new System.Drawing.Point(7, 88);
            txtCalcNetPlusSurcharge.MaxLength = 0;
            txtCalcNetPlusSurcharge.Name = "txtCalcNetPlusSurcharge";
            txtCalcNetPlusSurcharge.Properties.NullValuePromptAlwaysVisible = false;
            txtCalcNetPlusSurcharge.Size = new System.Drawing.Size(10, 20);
            txtCalcNetPlusSurcharge.TabIndex = 1049;
            txtCalcNetPlusSurcharge.TabStop = false;
            txtCalcNetPlusSurcharge.TypeCode = SDTextBox.SDDataTypesToSync.ESDText;
            txtCalcNetPlusSurcharge.UseParentFont = true;
            txtCalcNetPlusSurcharge.Visible = false;
            // 
            // txtRebat2
            // 
            txtRebat2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            txtRebat2.DataField = "";
            txtRebat2.Location = new System.Drawing.Point(584, 50);
            txtRebat2.MaxLength = 0;
            txtRebat2.Name = "txtRebat2";
            txtRebat2.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            txtRebat2.Size = new System.Drawing.Size(48, 20);
            txtRebat2.TabIndex = 1048;
            txtRebat2.TypeCode = SDTextBox.SDDataTypesToSync.ESDText;
            txtRebat2.UseParentFont = true;
            txtRebat2.TextChanged += new System.EventHandler(this.txtEditControl_TextChanged);
            txtRebat2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Alternate_KeyDown);
            // 
            // txtSalesPrice
            // 
            txtSalesPrice.DataField = "";
            txtSalesPrice.Location = new System.Drawing.Point(70, 68);
            txtSalesPrice.MaxLength = 0;
            txtSalesPrice.Name = "txtSalesPrice";
            txtSalesPrice.Properties.NullValuePromptAlwaysVisible = false;
            txtSalesPrice.Size = new System.Drawing.Size(10, 20);
            txtSalesPrice.TabIndex = 1047;
            txtSalesPrice.TabStop = false;
            txtSalesPrice.TypeCode = SDTextBox.SDDataTypesToSync.ESDText;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
        #endregion
    }
}
