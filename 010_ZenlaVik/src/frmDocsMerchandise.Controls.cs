/*
 * Holds the fields of the document editor's controls: the DevExpress bar manager with its menus,
 * the positions grid and part invoices grid, the position row panel with its edit fields, the
 * buttons, the Windows Forms context menus and file dialogs, and the text control that shows the
 * document as text. The fields are only declared here; InitializeComponent creates and wires them,
 * and the editor logic of the same partial class reads and sets them.
 */
namespace ZenlaVik
{
    // Fields of the controls that InitializeComponent (frmDocsMerchandise.cs, .ControlSetup.cs, .MenuLinks.cs, .MenuItems.cs, .Designer.cs) creates.
    public partial class frmDocsMerchandise
    {
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// The check items of the option and view menus: mnuOptions_PriceFormula_0 to _9 are
        /// checked by their index against the document's PriceFormula, the zoom items against the
        /// text control's ZoomFactor, and mnuOptions_IndividualLineNumbers and mnuOptions_InfoWin
        /// steer renumbering and the info window.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem mnuEdit_Footers, mnuEdit_Headers, mnuOptions_AutoPosReNumber,
            mnuOptions_IndividualLineNumbers, mnuOptions_InfoWin, mnuOptions_PriceFormula_0, mnuOptions_PriceFormula_1,
            mnuOptions_PriceFormula_2, mnuOptions_PriceFormula_3, mnuOptions_PriceFormula_4, mnuOptions_PriceFormula_5,
            mnuOptions_PriceFormula_6, mnuOptions_PriceFormula_7, mnuOptions_PriceFormula_8, mnuOptions_PriceFormula_9,
            mnuView_HeadersAndFooters, mnuView_Normal, mnuView_PageLayout, mnuView_Zoom_100, mnuView_Zoom_150,
            mnuView_Zoom_200, mnuView_Zoom_25, mnuView_Zoom_50, mnuView_Zoom_75;
        private DevExpress.XtraBars.BarDockControl barDockControl1, barDockControlLeft, barDockControlRight,
            barDockControlTop;
        /// <summary>
        /// The command items of the menus; mnuDoc_Convert_TargetDoc1 to 11 go into marrConvertItems
        /// in that numeric order, so item n shows the n-th target type that TargetDocTypes gives
        /// for the document type, and the others are hidden.
        /// </summary>
        private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_BookOut, mnuDoc_Close, mnuDoc_Convert_TargetDoc1,
            mnuDoc_Convert_TargetDoc10, mnuDoc_Convert_TargetDoc11, mnuDoc_Convert_TargetDoc2,
            mnuDoc_Convert_TargetDoc3, mnuDoc_Convert_TargetDoc4, mnuDoc_Convert_TargetDoc5, mnuDoc_Convert_TargetDoc6,
            mnuDoc_Convert_TargetDoc7, mnuDoc_Convert_TargetDoc8, mnuDoc_Convert_TargetDoc9, mnuDoc_Copy,
            mnuDoc_Copy_Company, mnuDoc_Delete, mnuDoc_Edit, mnuDoc_Export, mnuDoc_ExportEDI,
            mnuDoc_ExportMateriallist, mnuDoc_ExportPos, mnuDoc_ExportUGL, mnuDoc_ExportXML, mnuDoc_GenerateVoucher,
            mnuDoc_MailAsPdf, mnuDoc_New, mnuDoc_PageSetup, mnuDoc_Preview, mnuDoc_Print, mnuDoc_PrintAs,
            mnuDoc_PrintAs_Materiallist, mnuDoc_PrintLabels, mnuDoc_Print_DefaultPrinter, mnuDoc_ReloadTemplate,
            mnuDoc_Save, mnuDoc_Search, mnuDoc_XmlInvoice, mnuDoc_ZugferdInvoice, mnuEdit_Activity,
            mnuEdit_Appointment, mnuEdit_ArticleDispo, mnuEdit_ArticleSums, mnuEdit_AssociatedDatas,
            mnuEdit_ChangeStockroom, mnuEdit_Copy, mnuEdit_Cut, mnuEdit_DataFieldDelete, mnuEdit_DeleteAllLine,
            mnuEdit_DeleteLine, mnuEdit_DeleteMultipleLine, mnuEdit_DocDatas, mnuEdit_DocsWizard,
            mnuEdit_FieldProperties, mnuEdit_Object, mnuEdit_OrderDetails, mnuEdit_Paste, mnuEdit_PosDatas,
            mnuFormat_Background, mnuFormat_Character, mnuFormat_HeadersAndFooters, mnuInsert_AddLine_AlternateArticle,
            mnuInsert_AddLine_Article, mnuInsert_AddLine_Articles, mnuInsert_AddLine_Assembly,
            mnuInsert_AddLine_MainTitle, mnuInsert_AddLine_Specification, mnuInsert_AddLine_Title,
            mnuInsert_AddLine_TitleSum, mnuInsert_AddLine_WorkTime, mnuInsert_AddText, mnuInsert_ArticleDetails,
            mnuInsert_CopyFromDoc, mnuInsert_DataField, mnuInsert_DetailTable, mnuInsert_File_GAEB,
            mnuInsert_File_Oenorm, mnuInsert_File_Textfile, mnuInsert_File_UGL, mnuInsert_Groups,
            mnuInsert_IDSInterface, mnuInsert_Image, mnuInsert_ImageRef, mnuInsert_InsertFile_GAEB,
            mnuInsert_InsertFile_Oenorm, mnuInsert_InsertFile_Textfile, mnuInsert_InsertFile_UGL,
            mnuInsert_InsertLine_AlternateArticle, mnuInsert_InsertLine_Article, mnuInsert_InsertLine_Articles,
            mnuInsert_InsertLine_Assembly, mnuInsert_InsertLine_MainTitle, mnuInsert_InsertLine_Specification,
            mnuInsert_InsertLine_Text, mnuInsert_InsertLine_Title, mnuInsert_InsertLine_TitleSum,
            mnuInsert_InsertLine_Worktime, mnuInsert_PageBreak, mnuInsert_PartInvoice, mnuOptions_DeleteGridLayout,
            mnuOptions_DocHistory, mnuOptions_DocOptions, mnuOptions_DocTemplateDefinition,
            mnuOptions_DocTemplateRecurrences, mnuOptions_DocVersions, mnuOptions_Fieldlist,
            mnuOptions_RestoreGridLayout, mnuOptions_SaveGridLayout, mnuTable_Delete_Column, mnuTable_Delete_Rows,
            mnuTable_Delete_Table, mnuTable_Insert_ColToTheLeft, mnuTable_Insert_RowAbove, mnuTable_Insert_RowBelow,
            mnuTable_Insert_Table, mnuTable_Properties, mnuTable_Select_Cell, mnuTable_Select_Row,
            mnuTable_Select_Table, mnuTable_Split_Above, mnuTable_Split_Below, mnuTable_insert_ColToTheRight,
            mnuView_Actualize, mnuView_GoTo_FirstPage, mnuView_GoTo_LastPage;
        private DevExpress.XtraBars.BarManager barManager1;
        /// <summary>
        /// Popup menus; the handlers named after them with _Popup enable, check or fill their items
        /// from the current state each time they open.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem mnuDoc, mnuDoc_Convert, mnuDoc_ExportMain, mnuEdit, mnuFormat,
            mnuInsert, mnuInsert_File, mnuInsert_InsertFile, mnuInsert_InsertLine, mnuInstert_AddLine, mnuOptions,
            mnuOptions_PriceFormula, mnuTable, mnuTable_Delete, mnuTable_Insert, mnuTable_Select, mnuTable_Split,
            mnuView, mnuView_GoTo, mnuView_Zoom;
        private DevExpress.XtraEditors.LabelControl lblAdditionalCosts, lblArticleNr, lblInfo, lblListPrice,
            lblMeasure, lblMinutes, lblPiecePrice, lblPosPrice, lblPosPriceNet, lblPosType, lblPricePurchase,
            lblPurchaseRebat, lblQuantity, lblRebat, lblSuchbegriff, lblSurcharge, lblTotalSum;
        private DevExpress.XtraEditors.PanelControl pnlGridPos, pnlTable;
        /// <summary>
        /// SwitchEditMode enables these buttons as a set: New, Search, Next and Previous work only
        /// while browsing, Check and Cancel only while a document is being edited.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnActivity, btnAppointment, btnCancel, btnCheck, btnDelete,
            btnEdit, btnNew, btnNext, btnPrevious, btnPrint, btnSearch, btnSend, btnShowNetPrice;
        /// <summary>
        /// grdPos shows mdtblPos through the banded view GridViewPos, and grdPartInvoices shows the
        /// document's PartInvoicesTable through GridViewPartInvoices; SetupGridPos and
        /// SetupGridPartInvoices clear and rebuild their bands and columns.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdPartInvoices, grdPos;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewPartInvoices;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView GridViewPos;
        /// <summary>
        /// Container of the designer components; Dispose disposes it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// cmnuPosition is the positions' context menu whose images AppSettings assigns in the
        /// constructor; the other two open on a right click of btnActivity and btnAppointment.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmnuPosition, contextMenuActivity, contextMenuAppointment;
        private System.Windows.Forms.Label lblIdStockRoom, lblRecipient, lblSubject;
        /// <summary>
        /// Shared by the text, UGL and image imports and the template selection; each import sets
        /// its own Filter before showing it.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Panel panelButtons;
        /// <summary>
        /// Used by ExportToFile for every file export, which sets Filter and FileName before
        /// showing it.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem cmnTextBlock, cmnuAdd_AlternateArticle, cmnuAdd_Article,
            cmnuAdd_Articles, cmnuAdd_Loan, cmnuAdd_MainTitle, cmnuAdd_PartInvoice, cmnuAdd_Specification,
            cmnuAdd_Text, cmnuAdd_Title, cmnuAdd_TitleSum, cmnuCharakter, cmnuDoc_Edit, cmnuEdit_Calculation,
            cmnuEdit_DeleteLine, cmnuEdit_DocDatas, cmnuEdit_Object, cmnuEdit_PosDatas, cmnuInsert_Article,
            cmnuInsert_Articles, cmnuInsert_Loan, cmnuInsert_MainTitle, cmnuInsert_Specification, cmnuInsert_Text,
            cmnuInsert_Title, cmnuInsert_TitleSum, cmnuView_Actualize, cmnuView_Change, cmnu_Activity_Edit,
            cmnu_Activity_New, cmnu_Appointment_Edit, cmnu_Appointment_New;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1, toolStripSeparator2, toolStripSeparator3,
            toolStripSeparator4, toolStripSeparator5;
        /// <summary>
        /// Numeric fields of the position row; txtRebat and txtRebat2 show the rebates as positive
        /// percentages while the row stores them negated in PlusMinusPercent and PlusMinusPercent2.
        /// </summary>
        private ZallaFen.Controls.IO.SDCalcEdit txtAdditionalCosts, txtMinutes, txtPosPriceInclVAT, txtPurchasePrice,
            txtPurchaseRebat, txtQuantity, txtRebat, txtRebat2, txtSurcharge, txtSurchargePercent;
        private ZallaFen.Controls.IO.SDCombiBox cmbIdStockRoom;
        private ZallaFen.Controls.IO.SDComboBox cmbMeasure, cmbPostype;
        private ZallaFen.Controls.IO.SDMultiLineTextBox txtDescriptionLine1;
        /// <summary>
        /// Text boxes of the position row and the head; lblSum shows the net sum and txtPosPrice
        /// the line price that InlineRecalc recomputes while typing.
        /// </summary>
        private ZallaFen.Controls.IO.SDTextBox lblSum, txtArticleNr, txtCalcNetPlusSurcharge, txtControlID,
            txtListPrice, txtLoanSum, txtPiecePrice, txtPosPrice, txtPriceUnit, txtSalesPrice, txtSuchfeld, txtidVAT;
        /// <summary>
        /// Shows the document as the text built by DisplayDocumentText and carries the template,
        /// table, field and formatting commands of the menus.
        /// </summary>
        private ZallaFen.Controls.IO.SDTextControl SDTextControl1;
    }
}
