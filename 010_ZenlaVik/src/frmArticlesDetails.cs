/*
 * Shows the records linked to one article in a single form. cmbSelection picks a category, and
 * DisplayTreeview fills tvwDetails with nodes whose Tag holds "NodeType=n" (plus "|ID=n" for
 * document types). Focusing a node runs DetailsDisplay, which parses the tag, lets SetupGrid build
 * the grdDatas columns from the combo value, queries by article ID and binds the rows. Sales nodes
 * instead compute a month-by-year table for grdSales, which DrawBar paints as bars. The buttons go
 * through DetailsEdit and DetailsDelete, which switch on the same node type, so the combo value
 * and the node tag must stay in step.
 */
using System;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using SDScanner;

using ZallaFen;
using ZallaFen.DBConnection;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;
using ZenlaVik.Forms;
using ZenlaVik.Forms.Details;


namespace ZenlaVik
{
	/// <summary>
	/// Artikelinfocenter
	/// </summary>
    public class frmArticlesDetails : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Node-type codes. DisplayTreeview writes them into each node's Tag as "NodeType=n", and
        /// DetailsDisplay, DetailsEdit, DetailsDelete and strip_Opening read them back and switch
        /// on them. A new code needs a node in the tree and a case in those switches. Without a
        /// case, DetailsDisplay falls to its default and leaves both grids hidden.
        /// </summary>
        private const short cNodeTypeRoot = 0;

        private const short cNodeTypeMovementsSales = 2;
        private const short cNodeTypeMovementsPurchases = 3;
        private const short cNodeTypeAllocationsAll = 4;

        private const short cNodeTypeAll = 5;
        private const short cNodeTypeOnlyUndischarged = 6;

        private const short cNodeTypeOnlyPurchasedSerialnumbers = 7;
        private const short cNodeTypeSaledSerialnumbers = 8;

        private const short cNodeTypeLinksAll = 9;

        private const short cNodeTypeSales = 10;

        private const short cNodeTypeSalesPurchase = 12;
        private const short cNodeTypeSalesInvoices = 14;
        private const short cNodeTypeSalesCashSale = 24;
        private const short cNodeTypeSalesCreditAdvice = 25;

        private const short cNodeTypeSalesPurchaseSupplierOrder = 16;
        private const short cNodeTypeSalesPurchaseSupplierInvoice = 26;

        private const short cNodeTypeSalesOrder = 15;

        private const short cNodeTypeComplaintAll = 21;
        private const short cNodeTypeComplaintOpen = 22;

        private const short cNodeTypeNotAllowed = 99;

        private const short cNodeTypeUsedInDocs = 23;

        // Einträge der Auswahlliste
        private const short cSelectionMovements = 0;
        /// <summary>
        /// These codes are compared with cmbSelection.SelectedValue, which frmArticlesDetails_Load
        /// binds to the ID column of the table from AppRoutines.ArticleDetailTreeTable. The same
        /// value picks the tree nodes, the grdDatas columns in SetupGrid and the layout file name,
        /// so each code must match an ID in that table.
        /// </summary>
        private const short cSelectionAllocations = 1;
        private const short cSelectionPurchaseOrders = 2;
        private const short cSelectionPurchaseDispatchNotes = 3;
        private const short cSelectionPurchaseInvoices = 4;
        private const short cSelectionOrders = 5;
        private const short cSelectionServiceOrders = 6;
        private const short cSelectionInvoices = 7;
        private const short cSelectionCashSales = 8;
        private const short cSelectionDeliveryNotes = 9;
        private const short cSelectionLinks = 10;
        private const short cSelectionSales = 11;
        private const short cSelectionSalesQuantity = 12;
        private const short cSelectionSerialnumbers = 13;
        private const short cSelectionComplaints = 14;
        private const short cSelectionUsedInDocs = 15;

        private const string mcNewItem = "<>";
        /// <summary>
        /// Read by the Escape key and by btnCancel. When true they try CancelEdit; otherwise they
        /// close the form.
        /// </summary>
        private bool mbEditmode;
        /// <summary>
        /// The grid chosen for display. DetailsDisplay sets it to grdDatas or grdSales, or to null
        /// for node types it does not handle. DetailframeMaximize then makes it visible and sizes
        /// it to the panel, and null leaves both grids hidden.
        /// </summary>
        private Control mfraDetails = null;
        /// <summary>
        /// Public so the caller can set it before the form loads. frmArticlesDetails_Load hands it
        /// to SetComboSelection to choose the starting category.
        /// </summary>
        public int miDefaultNode = 0;

        private AppSettings mclsAppSettings;

        private ZenlaVik.Tables.Articles mclsArticles;
        /// <summary>
        /// Shared attachment record. strip_Opening reads the focused attachment into it to decide
        /// whether "Datei freigeben" is shown, and mnu_FreeAttachment_Click reads it again before
        /// freeing the file. Other attachment actions create their own local FileAttachments
        /// instances.
        /// </summary>
        private ZenlaVik.Tables.FileAttachments mclsFileAttachments;

        /// <summary>
        /// Formatter given to date columns with the "MySqlDate" format string when the database
        /// type is MySQL. Other databases use a plain "dd.MM.yyyy" DateTime format.
        /// </summary>
        private SDCustomFormatter SDFormatter;

        #region " Designer - Dinge "

        private System.Windows.Forms.Panel pnlDetails;
        private System.Windows.Forms.Panel pnlSelection;
        private DevExpress.XtraEditors.SplitterControl splitter1;
        /// <summary>
        /// Left-hand list of sub-views. Nodes are added at root level only, and each one carries
        /// its behaviour in its Tag string.
        /// </summary>
        private SDTreeList tvwDetails;

        /// <summary>
        /// Result grid for the non-sales nodes. SetupGrid rebuilds its columns on each display, and
        /// its focused row feeds DetailsEdit, DetailsDelete and the attachment menu items.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdDatas;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;

        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCheck;

        /// <summary>
        /// Sales grid with one row per month plus a total row. It starts hidden and becomes visible
        /// only through mfraDetails when a sales node is displayed.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdSales;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridViewSales;


        /// <summary>
        /// Category selector. Its integer value is one of the cSelection codes and drives the tree
        /// content, the grid columns, the layout file names and the number format of the bar text.
        /// </summary>
        private ZallaFen.Controls.IO.SDComboBox cmbSelection;

        private DevExpress.XtraEditors.SimpleButton btnScanner;
        private DevExpress.XtraEditors.DropDownButton btnInfo;
        private DevExpress.XtraBars.PopupMenu popupMenuAdditionalFunctions;
        private DevExpress.XtraBars.BarLargeButtonItem barItemPrint;
        private DevExpress.XtraBars.BarLargeButtonItem barItemCharts;
        private DevExpress.XtraBars.BarManager barManagerAdditionalFunctions;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// The settings object is applied in two steps around InitializeComponent: SetFormValues
        /// before the controls exist, SetupForm after them. The article record is kept for the
        /// form's lifetime and its ID filters the queries; no data loads until the Load event.
        /// </summary>
        public frmArticlesDetails(AppSettings clsAppSettings, ZenlaVik.Tables.Articles clsArticles)
        {
            mclsAppSettings = clsAppSettings;
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();
            mclsAppSettings.SetupForm(this);

            SDFormatter = new SDCustomFormatter();
            mclsArticles = clsArticles;
            mclsFileAttachments = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);
        }

        #region " Properties "

        /// <summary>
        /// Delegates to ScreenHandler.IsModified for the whole form. Only CancelEdit reads it, to
        /// decide whether to ask about saving.
        /// </summary>
        private bool IsModified
        {
            get
            {
                return ScreenHandler.IsModified(this);
            }
        }

        /// <summary>
        /// Index of the first selected row in grdDatas, or -1 when SDGridHelper throws. The edit,
        /// delete and attachment actions check for -1 before reading cells of the focused row.
        /// </summary>
        private int CurrentRowIndex
        {
            get
            {
                try
                {
                    return SDGridHelper.SelectedRowIndex(grdDatas)[0];
                }
                catch
                {
                    return -1;
                }
            }
            set
            {
                SDGridHelper.SetSelectedRowIndex(grdDatas, value);
            }
        }

        /// <summary>
        /// Translates the combo selection into the document type number used by frmDocsMerchandise
        /// and by the tblDocs_Details query in DetailsDisplay. Selections without a document type,
        /// such as Movements or Links, give 0, and so does any conversion error.
        /// </summary>
        private int CSelectedIndex2DocType()
        {
            int iType = 0;
            try
            {
                // The Orders test stands before the else-if chain, not inside it. For Orders none
                // of the following tests match, so the value set here is kept.
                if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionOrders)
                {
                    iType = (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.Order;
                }
                if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionPurchaseOrders)
                {
                    iType = (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.PurchaseOrder;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionInvoices)
                {
                    iType = (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.Invoice;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionServiceOrders)
                {
                    iType = (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.ServiceOrder;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionCashSales)
                {
                    iType = (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.CashSale;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionPurchaseDispatchNotes)
                {
                    iType = (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.PurchaseDispatchNote;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionDeliveryNotes)
                {
                    iType = (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.DeliveryNote;
                }
                else if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionPurchaseInvoices)
                {
                    iType = (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.PurchaseInvoice;
                }
            }
            catch
            {

            }
            return iType;
        }

        /// <summary>
        /// Returns the article ID as text with each single quote doubled, for embedding inside
        /// '...' literals of the SQL built in DetailsDisplay. For example, an ID A'B becomes A''B.
        /// </summary>
        private string SqlArticleId()
        {
            return Convert.ToString(mclsArticles.ID).Replace("'", "''");
        }

        #endregion

        #region " Formatierung "


        /// <summary>
        /// Draws the form border with XtraFormPainter, using the application's default WinForms
        /// font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }


        /// <summary>
        /// Places the current grid inside pnlDetails to the right of the splitter and leaves a
        /// strip at the bottom for the button row. Does nothing when mfraDetails is null, which is
        /// how unhandled node types keep both grids hidden.
        /// </summary>
        private void DetailframeMaximize()
        {
            if (mfraDetails != null)
            {
                mfraDetails.Visible = true;

                // With the designer sizes, a 6-pixel splitter and a 462 x 261 panel give Left 8,
                // Width 453 and Height 211. That ends just above the buttons placed at y 218.
                mfraDetails.Left = splitter1.Width + 2;
                mfraDetails.Top = 0;
                mfraDetails.Width = pnlDetails.Width - (splitter1.Width + 3);
                mfraDetails.Height = pnlDetails.Height - 50;
                mfraDetails.Refresh();
            }
        }


        #endregion

        #region " Detailfunktionen"

        /// <summary>
        /// Returns whether the form may leave edit mode. With unsaved changes the save dialog
        /// decides: Yes returns the result of DetailsUpdate, No returns true, and any other answer
        /// returns false so editing continues. Edit mode is switched off only on true. After an
        /// exception is shown, the value reached so far is returned.
        /// </summary>
        private bool CancelEdit()
        {
            bool returnValue = true;
            try
            {
                if (this.IsModified)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            returnValue = this.DetailsUpdate();
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            returnValue = true;
                            break;
                        default:
                            returnValue = false;
                            break;
                    }
                }
                if (returnValue)
                {
                    this.DetailsSwitchEditMode(false);
                }
                return returnValue;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return returnValue;
            }
        }


        /// <summary>
        /// Edit without the scanner and with bEditAttachment false. This is the path taken by a
        /// grid double-click.
        /// </summary>
        private void DetailsEdit(bool bAdd)
        {
            DetailsEdit(bAdd, false, false);
        }

        /// <summary>
        /// Opens whatever the focused grid row represents, chosen by the node type in the selected
        /// node's Tag. bAdd creates a new complaint or linked file. bFromScan makes that add read
        /// from the scanner. bEditAttachment is passed on to the attachment viewer. Movement,
        /// allocation and sales nodes have no case and do nothing. Errors go to the exception
        /// dialog.
        /// </summary>
        private void DetailsEdit(bool bAdd, bool bFromScan, bool bEditAttachment)
        {
            try
            {
                TreeListNode selectedNode = tvwDetails.SelectedNode;
                if (selectedNode != null)
                {
                    // The Tag is read back through ParamString. A node without a NodeType entry
                    // makes the conversion throw, and the catch below reports it.
                    int iType = Convert.ToInt16(new ParamString(selectedNode.Tag.ToString()).GetValue("NodeType"));

                    switch (iType)
                    {
                        case cNodeTypeAll:
                        case cNodeTypeOnlyUndischarged:

                            // Without a focused row there is no document to open, so the method
                            // returns silently.
                            if (this.CurrentRowIndex == -1)
                            {
                                return;
                            }

                            int iIdCompany = DataHandler.CInt(GridView1.GetFocusedRowCellValue("IdCompany"));
                            int iIdDoc = DataHandler.CInt(GridView1.GetFocusedRowCellValue("IdDoc"));

                            // For document nodes, the document type comes from the combo via
                            // CSelectedIndex2DocType, while company and document number come from
                            // the focused row. The form is shown modally and disposed by the using
                            // block.
                            using (frmDocsMerchandise clsFrm = new frmDocsMerchandise(mclsAppSettings, CSelectedIndex2DocType()))
                            {
                                clsFrm.DefaultIdCompany = iIdCompany;
                                clsFrm.DefaultIdDoc = iIdDoc.ToString();
                                clsFrm.ShowDialog();
                            }

                            break;

                        case cNodeTypeOnlyPurchasedSerialnumbers:
                        case cNodeTypeSaledSerialnumbers:
                        case cNodeTypeUsedInDocs:

                            if (this.CurrentRowIndex == -1)
                            {
                                return;
                            }

                            int iIdCompanyA = DataHandler.CInt(GridView1.GetFocusedRowCellValue("IdCompany"));
                            int iIdDocA = DataHandler.CInt(GridView1.GetFocusedRowCellValue("IdDoc"));
                            int iIdDocType = DataHandler.CInt(GridView1.GetFocusedRowCellValue("IdDocType"));

                            // Serial number and used-in-document rows can come from several
                            // document types, so the type is read from each row's IdDocType
                            // column. DetailsDisplay aliases the serial number columns to
                            // IdCompany, IdDocType and IdDoc for this purpose.
                            using (frmDocsMerchandise clsFrm = new frmDocsMerchandise(mclsAppSettings, iIdDocType))
                            {
                                clsFrm.DefaultIdCompany = iIdCompanyA;
                                clsFrm.DefaultIdDoc = iIdDocA.ToString();
                                clsFrm.ShowDialog();
                            }

                            break;

                        case cNodeTypeComplaintAll:
                        case cNodeTypeComplaintOpen:

                            // A new complaint is created with an empty first argument and this
                            // article's ID, then shown modeless in edit mode. The list is not
                            // reloaded here.
                            if (bAdd)
                            {
                                frmComplaint clsFrm = new frmComplaint(mclsAppSettings);
                                clsFrm.RecordAdd("", mclsArticles.ID.ToString());
                                clsFrm.Show();
                                clsFrm.SwitchEditMode(true);
                            }
                            else
                            {
                                if (this.CurrentRowIndex != -1)
                                {
                                    frmComplaint clsFrm = new frmComplaint(mclsAppSettings);
                                    string sID = GridView1.GetFocusedRowCellValue("IdComplaint").ToString();
                                    // If the complaint cannot be read (errors go to the log file),
                                    // the half-built form is closed and nothing is shown.
                                    if (!clsFrm.ReadAndDisplayRecord(sID, ExHandler.enuExHandling.LogFile))
                                    {
                                        clsFrm.Close();
                                        return;
                                    }

                                    clsFrm.RecordEdit();

                                    clsFrm.Show();
                                    clsFrm.SwitchEditMode(true);
                                }
                            }

                            break;

                        case cNodeTypeLinksAll:

                            // Links node: New opens a file dialog and the scanner button
                            // (bFromScan) scans. Without bAdd the focused attachment is opened,
                            // for editing when bEditAttachment is true.
                            if (bAdd)
                            {
                                if (!bFromScan)
                                {
                                    this.LinkExternalFiles();
                                }
                                else
                                {
                                    LinkFromScanner();
                                }
                            }
                            else
                            {
                                this.DisplayExternalFile(bEditAttachment);
                            }
                            break;

                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Deletes the focused item for the two node kinds that allow it, serial numbers and linked
        /// files; other node types are ignored. Both branches reload the grid only after the table
        /// class reports a successful delete.
        /// </summary>
        private void DetailsDelete()
        {
            try
            {
                TreeListNode selectedNode = tvwDetails.SelectedNode;
                if (selectedNode != null)
                {
                    int iType = Convert.ToInt16(new ParamString(selectedNode.Tag.ToString()).GetValue("NodeType"));

                    switch (iType)
                    {
                        case cNodeTypeOnlyPurchasedSerialnumbers:
                        case cNodeTypeSaledSerialnumbers:

                            if (this.CurrentRowIndex != -1)
                            {
                                string sSerialnumber = GridView1.GetFocusedRowCellValue("Serialnumber").ToString();
                                // The serial number record is first loaded by article ID and
                                // serial number, so Delete acts on that row. Read errors show a
                                // dialog.
                                mclsArticles.Serialnumbers.Read(mclsArticles.ID.ToString(), sSerialnumber, ExHandler.enuExHandling.DialogBox);
                                if (mclsArticles.Serialnumbers.Delete(true))
                                {
                                    DetailsDisplay();
                                }
                            }
                            break;

                        case cNodeTypeLinksAll:

                            if (this.CurrentRowIndex != -1)
                            {
                                ZenlaVik.Tables.FileAttachments clsFileAttachment = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);

                                string sID = GridView1.GetFocusedRowCellValue("IdAuto").ToString();

                                clsFileAttachment.Read(sID, ZallaFen.ExHandler.enuExHandling.DialogBox);

                                // The file path is built before the database record is deleted,
                                // because it needs the record's FilePath and FileName.
                                // AddSlashToPath with true gives the folder a trailing separator
                                // before the file name is appended.
                                string fPath = Routines.AddSlashToPath(clsFileAttachment.FilePath.ToString(), true) + clsFileAttachment.FileName.ToString();

                                if (clsFileAttachment.Delete(true))
                                {
                                    this.DetailsDisplay();

                                    // The database link is already gone here. Only if the file
                                    // still exists on disk is the user asked whether to delete it
                                    // as well.
                                    if (File.Exists(fPath))
                                    {
                                        if (mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == DialogResult.Yes)
                                        {
                                            File.Delete(fPath);
                                        }
                                    }
                                }
                            }

                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }


        #endregion

        #region " Anzeige liste"

        /// <summary>
        /// Display with one automatic retry on failure.
        /// </summary>
        private void DetailsDisplay()
        {
            DetailsDisplay(true);
        }

        /// <summary>
        /// Rebuilds the visible grid for the selected tree node. It hides both grids, resets the
        /// title, parses the node Tag and runs the branch for that node type. Each branch points
        /// mfraDetails at its grid, prepares columns and binds a new DataTable, and
        /// DetailframeMaximize shows the result. On an exception with boRetry true, the method runs
        /// once more with boRetry false; a second failure is shown to the user.
        /// </summary>
        private void DetailsDisplay(bool boRetry)
        {
            System.Data.IDbCommand dbCommand = null;
            try
            {
                // Both grids start hidden, so only the one chosen below becomes visible again
                // through DetailframeMaximize.
                this.grdDatas.Visible = false;
                grdSales.Visible = false;

                // The title is reset on every display, so branches that append a total, like the
                // movements branch, do not pile up text.
                this.Text = "Info Center: " + mclsArticles.DescriptionLine1;

                TreeListNode selectedNode = tvwDetails.SelectedNode;
                if (selectedNode != null)
                {
                    System.Data.DataSet dsTemp = new System.Data.DataSet();

                    // ParamString parses the "key=value|key=value" tag written by DisplayTreeview.
                    // NodeType picks the branch, and for used-in-document nodes the ID entry gives
                    // the document type.
                    ParamString sParam = new ParamString(selectedNode.Tag.ToString());
                    int iType = Convert.ToInt16(sParam.GetValue("NodeType"));

                    switch (iType)
                    {
                        case cNodeTypeMovementsSales:
                        case cNodeTypeMovementsPurchases:

                            // Stock movements of the article, split by IsPurchase into sales and
                            // purchases.
                            mfraDetails = this.grdDatas;
                            SetupGrid();

                            string sQTY = "";
                            // Position price expression. When DocsShowRebatInPiecePrice is set,
                            // the piece price is used as is. Otherwise both percentage adjustments
                            // are applied and the result is rounded to 4 decimals before dividing
                            // by the price unit.
                            if (mclsAppSettings.IniValues.DocsShowRebatInPiecePrice)
                            {
                                sQTY = "Quantity * PiecePrice / PriceUnit";

                            }
                            else
                            {
                                // Example: Quantity 10, PiecePrice 20, PlusMinusPercent -10,
                                // PlusMinusPercent2 0 and PriceUnit 1 give 20 * 90/100 = 18, then
                                // 18 * 100/100 = 18, so PosPrice is 180. With the flag set it
                                // would be 200.
                                sQTY = "Quantity * Round(((PiecePrice * (100 + PlusMinusPercent)/100) * (100 + PlusMinusPercent2)/100),4) / PriceUnit";
                            }

                            // The shared price expression uses unqualified column names, and the
                            // Replace calls prefix them with the movement alias M. Because
                            // "PlusMinusPercent" is a substring of "PlusMinusPercent2", that
                            // replacement turns it into M.PlusMinusPercent2 as well. The StockRoom
                            // label comes from tblConstants rows grouped as 'STOCK'.
                            string sSql = "SELECT M.*,(M.Quantity * M.Surcharge) AS TotalSurcharge, T.DocText,A.Matchcode," +
                                sQTY.Replace("Quantity", "M.Quantity").Replace("PiecePrice", "M.PiecePrice").Replace("PlusMinusPercent", "M.PlusMinusPercent").Replace("PriceUnit", "M.PriceUnit") +
                                " AS PosPrice, D.DescriptionDetails, " +
                                "(SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='STOCK' AND tblConstants.Nr=M.IdStockRoom) AS StockRoom " +
                                " FROM tblDocs_Types T RIGHT JOIN ((tblArticles_Movements M LEFT JOIN tblDocs_Details D ON (M.Line = D.Line) AND (M.IdDoc = D.IdDoc) AND (M.IdDocType = D.IdDocType) AND (M.IdCompany = D.IdCompany)) LEFT JOIN tblAdress A ON M.IdAdress = A.ID) ON T.ID = M.IdDocType " +
                                "	WHERE M.IdArticle='" + SqlArticleId() + "'";

                            // Sales and purchase movements share one query and differ only in this
                            // IsPurchase filter. DataHandler.CSqlBool writes the boolean in the
                            // current database's syntax.
                            if (iType == cNodeTypeMovementsPurchases)
                            {
                                sSql = sSql + " AND IsPurchase=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType);
                            }
                            else
                            {
                                sSql = sSql + " AND IsPurchase=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType);
                            }

                            string sCompany = "";
                            // With Program_StockUseAllCompanies set, movements of all companies
                            // are listed; otherwise only those of the current company.
                            if (!mclsAppSettings.IniValues.Program_StockUseAllCompanies)
                            {
                                sCompany = mclsAppSettings.IdCompany.ToString();
                            }

                            if (sCompany != "")
                            {
                                sSql = sSql + " AND M.IdCompany=" + sCompany;
                            }

                            sSql = sSql + " ORDER BY DateOfMovement DESC";

                            dsTemp = new DataSet();
                            // Each branch fills a fresh DataSet, so rows from a previously shown
                            // node do not stay bound.
                            SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql).Fill(dsTemp);

                            this.grdDatas.DataSource = dsTemp.Tables[0];

                            if (dsTemp.Tables[0] != null)
                            {
                                // Appends the sum of the Quantity column, formatted with two
                                // decimals, to the title. For example, rows with 5, -2 and 3 give
                                // a total of 6.
                                this.Text = this.Text + " - " + "Gesamtmenge: " + DataHandler.FormatValue(DataHandler.CDouble(dsTemp.Tables[0].Compute("SUM(Quantity)", "")), "0.00");
                            }

                            break;

                        case cNodeTypeAllocationsAll:

                            mfraDetails = this.grdDatas;
                            SetupGrid();

                            // Allocations are open quantities of the article in unfinished
                            // documents. This select prefix is reused for all four UNION parts so
                            // their column lists match. Each part appends only its own Allocated
                            // expression, source and filter.
                            sSql =
                                    "SELECT P.IdCompany,(SELECT DocText FROM tblDocs_Types WHERE ID=P.IdDocType) AS DocText,P.IdDoc,DocDate,Subject,DeliveryDate,";

                            // Delivery year and week are joined as text with a slash. Access uses
                            // CSTR, MSSQL and PostgreSQL cast to NVARCHAR, and other databases use
                            // CONCAT with CHAR casts.
                            if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access)
                            {
                                sSql = sSql + "(CSTR(DeliveryYear) + '/' + CSTR(DeliveryWeek)) AS DeliveryYearWeek,";
                            }
                            else if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MSSql || 
                                mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.PostgreSql)
                            {
                                sSql = sSql + "(CAST(DeliveryYear AS NVARCHAR) + '/' + CAST(DeliveryWeek AS NVARCHAR)) AS DeliveryYearWeek,";
                            }
                            else
                            {
                                sSql = sSql + "(CONCAT(CAST(DeliveryYear AS CHAR), '/', CAST(DeliveryWeek AS CHAR))) AS DeliveryYearWeek,";
                            }

                            // The four parts are: document lines with open quantity; document
                            // lines counted in full; open lines expanded through
                            // tblCalculations_Details where the article is a calculation line of
                            // type 'A'; and open lines without a source document expanded through
                            // tblArticles_Assemblies where the article is a component. Only
                            // documents with CompletelyProcessed = 0 count, and UNION drops rows
                            // identical in every column. Example for the third part: Quantity 5,
                            // QuantityDelivered 2 and TotalQuantity 4 give 3 * 4 = 12.
                            sSql = sSql +
                                    "(Quantity - QuantityDelivered) AS Allocated " +
                                    "FROM tblDocs_Details P " +
                                    "INNER JOIN tblDocs D ON D.IdCompany=P.IdCompany " +
                                    "AND D.IdDocType=P.IdDocType " +
                                    "AND D.IdDoc=P.IdDoc " +
                                    " WHERE P.IdDocType=15 AND IdArticle='" + SqlArticleId() + "' AND P.Quantity > P.QuantityDelivered AND D.CompletelyProcessed=0 UNION " // Laufende Aufträge

                                    + sSql +
                                    "Quantity AS Allocated " +
                                    "FROM tblDocs_Details P " +
                                    "INNER JOIN tblDocs D ON D.IdCompany=P.IdCompany " +
                                    "AND D.IdDocType=P.IdDocType " +
                                    "AND D.IdDoc=P.IdDoc " +
                                    " WHERE P.IdDocType=25 AND IdArticle='" + SqlArticleId() + "' AND D.CompletelyProcessed=0 UNION "

                                    + sSql +
                                    "(P.Quantity - P.QuantityDelivered) * L.TotalQuantity AS Allocated " +
                                    "FROM (tblDocs_Details P " +
                                    "INNER JOIN tblDocs D ON D.IdCompany=P.IdCompany " +
                                    "AND D.IdDocType=P.IdDocType " +
                                    "AND D.IdDoc=P.IdDoc) " +
                                    " INNER JOIN tblCalculations_Details L " +
                                    "ON L.IdCompany=P.SourceIdCompany " +
                                    "AND L.IdDocType= P.SourceIdDocType " +
                                    "AND L.IdDoc=P.SourceIdDoc " +
                                    "WHERE P.IdDocType=21 AND P.Quantity > P.QuantityDelivered AND D.CompletelyProcessed=0 AND L.PosType='A' AND L.IdArticle='" +
                                    SqlArticleId() + "' UNION "

                                    + sSql +
                                    "(P.Quantity - P.QuantityDelivered) * L.Pieces * L.Quantity AS Allocated " +
                                    "FROM (tblDocs_Details P " +
                                    "INNER JOIN tblDocs D ON D.IdCompany=P.IdCompany " +
                                    "AND D.IdDocType=P.IdDocType " +
                                    "AND D.IdDoc=P.IdDoc) " +
                                    " INNER JOIN tblArticles_Assemblies L ON L.IdArticle=P.IdArticle " +
                                    "WHERE P.IdDocType=21 AND P.Quantity > P.QuantityDelivered AND D.CompletelyProcessed=0 AND P.PosType='A' AND P.SourceIdDoc=0 AND L.ArticleId='" +
                                    SqlArticleId() + "'";

                            dsTemp = new DataSet();
                            SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql).Fill(dsTemp);

                            this.grdDatas.DataSource = dsTemp.Tables[0];

                            break;

                        // Document lines of one document type that use the article, with the type
                        // taken from the tag's "ID" entry. Only article positions (PosType 'A')
                        // are listed, newest document first.
                        case cNodeTypeUsedInDocs:

                            mfraDetails = this.grdDatas;
                            // The data source is cleared before SetupGrid rebuilds the columns for
                            // the new query.
                            grdDatas.DataSource = null;

                            SetupGrid();

                            // The tag's ID is converted to text and placed directly in the WHERE
                            // clause as the document type.
                            string sIdType = DataHandler.CString(sParam.GetValue("ID"));

                            if (mclsAppSettings.IniValues.DocsShowRebatInPiecePrice)
                            {
                                sQTY = "Quantity * PiecePrice / PriceUnit";

                            }
                            else
                            {
                                sQTY = "Quantity * Round(((PiecePrice * (100 + PlusMinusPercent)/100) * (100 + PlusMinusPercent2)/100),4) / PriceUnit";
                            }

                            sSql = "SELECT P.*,(P.Quantity * P.Surcharge) AS TotalSurcharge, " +
                                    sQTY + " AS PosPrice, D.DocDate, R.IdAdress, R.CompanyName1, R.CompanyName2 " +
                                    " FROM (tblDocs AS D INNER JOIN tblDocs_Details AS P ON (D.IdDoc = P.IdDoc) AND (D.IdDocType = P.IdDocType) AND (D.IdCompany = P.IdCompany)) INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany) " +
                                    "WHERE P.IdArticle='" + SqlArticleId() + "' AND P.IdDocType=" + sIdType + " AND P.PosType = 'A'";

                            sSql = sSql + " ORDER BY D.DocDate DESC";

                            SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql).Fill(dsTemp);
                            var tempTable = dsTemp.Tables[0];
                            // For MySQL connections the table passes through
                            // SDTableHelper.Transform_MySqlTable before binding.
                            if (mclsAppSettings.ConnectionType == SDDBConnection.DBConnectionType.MySql)
                            {
                                tempTable = SDTableHelper.Transform_MySqlTable(tempTable);
                            }
                            this.grdDatas.DataSource = tempTable;

                            break;

                        // Attachments linked to this article, read through the standard
                        // FileAttachments select. The filter uses SourceTable 'tblArticles',
                        // SourceField 'ID' and the article ID as SourceId.
                        case cNodeTypeLinksAll:

                            mfraDetails = this.grdDatas;
                            SetupGrid();

                            sSql = ZenlaVik.Tables.FileAttachments.GetSqlSelect(false, mclsAppSettings.mDatabaseType) +
                                   "	WHERE SourceTable='tblArticles' AND SourceField='ID' AND SourceId='" + SqlArticleId() + "'";

                            dsTemp = new DataSet();
                            SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql).Fill(dsTemp);

                            this.grdDatas.DataSource = dsTemp.Tables[0];

                            break;

                        // Document and complaint nodes share this branch because both fill
                        // grdDatas; the complaint test below separates them.
                        case cNodeTypeAll:
                        case cNodeTypeOnlyUndischarged:
                        case cNodeTypeComplaintAll:
                        case cNodeTypeComplaintOpen:

                            mfraDetails = this.grdDatas;
                            string sFields = "";

                            SetupGrid();

                            // Complaints for the article in the current company. Their state, type
                            // and result labels come from the tblConstants groups COMPSTATE,
                            // COMPTYPE and COMPRESULT.
                            if ((iType == cNodeTypeComplaintAll) || (iType == cNodeTypeComplaintOpen))
                            {
                                sSql = "SELECT C.*, AR.DescriptionLine1, AR.DescriptionLine2, AD.CompanyName1,   " +
                                "(SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='COMPSTATE' AND tblConstants.Nr=C.IdComplaintState) AS ComplaintState,   " +
                                "(SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='COMPTYPE' AND tblConstants.Nr=C.IdComplaintType) AS ComplaintType,   " +
                                "(SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='COMPRESULT' AND tblConstants.Nr=C.IdComplaintResult) AS ComplaintResult, ";

                                // AttachmentCount is a 0/1 flag telling whether any
                                // tblFileAttachments row points at the complaint. The complaint ID
                                // is converted to text in each dialect's syntax for comparison
                                // with SourceId. The check editor built in SetupGrid shows the
                                // flag as a picture.
                                switch (mclsAppSettings.mDatabaseType)
                                {
                                    case DataHandler.SupportedDatabases.Access:
                                        sFields = "IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblComplaint'" +
                                            " AND SourceField='IdComplaint' AND SourceId=CStr(C.IdComplaint))=0,0,1) AS AttachmentCount";
                                        break;
                                    case DataHandler.SupportedDatabases.MySql:
                                        sFields = "CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblComplaint'" +
                                            " AND SourceField='IdComplaint' AND SourceId=CAST(C.IdComplaint AS char))=0 THEN 0 ELSE 1 END AS signed integer) AS AttachmentCount";
                                        break;
                                    default:
                                        sFields = "CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblComplaint'" +
                                            " AND SourceField='IdComplaint' AND SourceId=CONVERT(varchar,C.IdComplaint))=0 THEN 0 ELSE 1 END AS AttachmentCount";
                                        break;
                                }
                                sSql = sSql + sFields;

                                sSql = sSql +
                                    " FROM tblArticles AS AR RIGHT JOIN (tblAdress AS AD RIGHT JOIN tblComplaint AS C ON AD.ID = C.IdAdress) ON AR.ID = C.IdArticle " +
                                    " WHERE C.IdArticle='" + SqlArticleId() + "' AND IdCompany=" + mclsAppSettings.IdCompany;

                                // Open complaints are those without an EndDate.
                                if (iType == cNodeTypeComplaintOpen)
                                {
                                    sSql = sSql + " AND C.EndDate IS NULL";
                                }

                                sSql = sSql + " ORDER BY C.IdComplaint DESC";
                                dsTemp = new DataSet();
                                SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql).Fill(dsTemp);
                                tempTable = dsTemp.Tables[0];
                                if (mclsAppSettings.ConnectionType == SDDBConnection.DBConnectionType.MySql)
                                {
                                    tempTable = SDTableHelper.Transform_MySqlTable(tempTable);
                                }

                                this.grdDatas.DataSource = dsTemp.Tables[0];
                            }
                            else
                            {
                                // For document nodes the document type comes from the combo, not
                                // from the tag. The tag only chooses between all documents and
                                // undischarged ones.
                                string sType = CSelectedIndex2DocType().ToString();

                                if (mclsAppSettings.IniValues.DocsShowRebatInPiecePrice)
                                {
                                    sQTY = "Quantity * PiecePrice / PriceUnit";

                                }
                                else
                                {
                                    sQTY = "Quantity * Round(((PiecePrice * (100 + PlusMinusPercent)/100) * (100 + PlusMinusPercent2)/100),4) / PriceUnit";
                                }

                                sSql = "SELECT P.IdCompany,(SELECT DocText FROM tblDocs_Types WHERE ID=P.IdDocType) AS DocText,P.IdDoc,D.IdDocType,DocDate,Subject,DeliveryDate,CompanyName1,CompanyName2,IdArticle,DescriptionDetails,DescriptionLine1,DescriptionLine2, " +
                                        "Quantity,Measure,(Quantity * Surcharge) AS TotalSurcharge,PiecePrice,PlusMinusPercent2, PurchasePriceMisc,PlusMinusPercent,PriceUnit," +
                                        sQTY + " AS PosPrice,D.SentAsMail,";

                                // Same DeliveryYearWeek dialect handling as in the allocations
                                // query, but without a trailing comma, because the flag fields
                                // below start with their own leading comma.
                                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access)
                                {
                                    sSql = sSql + "(CSTR(DeliveryYear) + '/' + CSTR(DeliveryWeek)) AS DeliveryYearWeek";
                                }
                                else if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MSSql ||
                                    mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.PostgreSql)
                                {
                                    sSql = sSql + "(CAST(DeliveryYear AS NVARCHAR) + '/' + CAST(DeliveryWeek AS NVARCHAR)) AS DeliveryYearWeek";
                                }
                                else
                                {
                                    sSql = sSql + "(CONCAT(CAST(DeliveryYear AS CHAR), '/', CAST(DeliveryWeek AS CHAR))) AS DeliveryYearWeek";
                                }

                                // Two 0/1 flags used for row colouring in SetupGrid.
                                // InvoiceCompleteCount marks completed invoices, and
                                // HasInvoiceCount marks orders or service orders that have an
                                // invoice. Access compares the boolean fields with -1, its value
                                // for true, while the others compare with 1. Unlisted database
                                // types get no flag columns.
                                switch (mclsAppSettings.DatabaseType)
                                {
                                    case DataHandler.SupportedDatabases.Access:
                                        sFields = ",IIF((D.IdDocType=" + (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.Invoice + " AND D.CompletelyProcessed=-1),1,0) AS InvoiceCompleteCount, " +
                                            "IIF((D.IdDocType IN (" + (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.Order + "," +
                                                                 (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.ServiceOrder + ") AND D.HasInvoice=-1),1,0) AS HasInvoiceCount";
                                        break;

                                    case DataHandler.SupportedDatabases.MSSql:
                                    case DataHandler.SupportedDatabases.PostgreSql:
                                        sFields = ",CASE WHEN (D.IdDocType=" + (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.Invoice + " AND D.CompletelyProcessed=1) THEN 1 ELSE 0 END AS InvoiceCompleteCount, " +
                                            "CASE WHEN (D.IdDocType IN (" + (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.Order + "," +
                                                                 (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.ServiceOrder + ") AND D.HasInvoice=1) THEN 1 ELSE 0 END AS HasInvoiceCount";
                                        break;

                                    case DataHandler.SupportedDatabases.MySql:
                                    case DataHandler.SupportedDatabases.MariaDb:
                                        sFields = ",CAST(CASE WHEN (D.IdDocType=" + (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.Invoice + " AND D.CompletelyProcessed=1) THEN 1 ELSE 0 END AS signed integer) AS InvoiceCompleteCount, " +
                                            "CAST(CASE WHEN (D.IdDocType IN (" + (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.Order + "," +
                                                                 (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.ServiceOrder + ") AND D.HasInvoice=1) THEN 1 ELSE 0 END AS signed integer) AS HasInvoiceCount";
                                        break;

                                    default:
                                        sFields = "";
                                        break;

                                }
                                sSql = sSql + sFields;

                                sSql = sSql +
                                    " FROM (tblDocs_Details P " +
                                    "INNER JOIN tblDocs D ON D.IdCompany=P.IdCompany " +
                                    "AND D.IdDocType=P.IdDocType " +
                                    "AND D.IdDoc=P.IdDoc) " +
                                    "LEFT JOIN tblDocs_Recipients R ON D.IdCompany=R.IdCompany " +
                                    "AND D.IdDocType=R.IdDocType " +
                                    "AND D.IdDoc=R.IdDoc " +
                                    "WHERE P.IdDocType=" + sType + " AND IdArticle='" + SqlArticleId() + "' " +
                                    "AND P.IdCompany=" + mclsAppSettings.IdCompany;

                                // The undischarged node adds CompletelyProcessed = false in the
                                // database's boolean syntax.
                                if (iType == cNodeTypeOnlyUndischarged)
                                {
                                    sSql = sSql + " AND D.CompletelyProcessed=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType);
                                }

                                if (iType == cNodeTypeNotAllowed)
                                {
                                    sSql = sSql + " AND 1=2";
                                }

                                sSql = sSql + " ORDER BY D.DocDate DESC";

                                dsTemp = new DataSet();
                                SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql).Fill(dsTemp);

                                this.grdDatas.DataSource = dsTemp.Tables[0];

                            }

                            break;

                        // Serial numbers of the article, joined to the document and recipient that
                        // recorded them. The open node uses the purchase columns and the delivered
                        // node the sale columns.
                        case cNodeTypeOnlyPurchasedSerialnumbers:
                        case cNodeTypeSaledSerialnumbers:

                            mfraDetails = this.grdDatas;
                            SetupGrid();

                            if (iType == cNodeTypeOnlyPurchasedSerialnumbers)
                            {
                                // Purchase and sale columns are aliased to the same names
                                // (IdCompany, IdDocType, IdDoc, Description). SetupGrid therefore
                                // needs one column set, and DetailsEdit can open either document
                                // the same way.
                                sSql =
                                "SELECT S.IdCompanyPurchase AS IdCompany, S.IdDocTypePurchase AS IdDocType, S.IdDocPurchase AS IdDoc, (SELECT DocText FROM tblDocs_Types WHERE ID=D.IdDocType) AS DocText, R.IdAdress, R.CompanyName1, R.CompanyName2, S.Serialnumber, S.IdArticle, S.DescriptionPurchase AS Description " +
                                "FROM (tblArticles_Serialnumbers AS S INNER JOIN tblDocs AS D ON (S.IdDocPurchase = D.IdDoc) AND (S.IdDocTypePurchase = D.IdDocType) AND (S.IdCompanyPurchase = D.IdCompany)) INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany) ";
                            }
                            else
                            {
                                sSql =
                                "SELECT S.IdCompanySale AS IdCompany, S.IdDocTypeSale AS IdDocType, S.IdDocSale AS IdDoc, (SELECT DocText FROM tblDocs_Types WHERE ID=D.IdDocType) AS DocText, R.IdAdress, R.CompanyName1, R.CompanyName2, S.Serialnumber, S.IdArticle, S.DescriptionSale AS Description " +
                                "FROM (tblArticles_Serialnumbers AS S INNER JOIN tblDocs AS D ON (S.IdDocSale = D.IdDoc) AND (S.IdDocTypeSale = D.IdDocType) AND (S.IdCompanySale = D.IdCompany)) INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany) ";
                            }

                            sSql = sSql + "WHERE S.IdArticle='" + SqlArticleId() + "'";

                            // Open serial numbers are those without a sale document type
                            // (IdDocTypeSale = 0). The delivered query needs no extra filter,
                            // because its inner join on the sale keys matches only rows with a
                            // sale document in tblDocs.
                            if (iType == cNodeTypeOnlyPurchasedSerialnumbers)
                            {
                                sSql = sSql + " AND S.IdDocTypeSale = 0";
                            }

                            dsTemp = new DataSet();
                            SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql).Fill(dsTemp);

                            this.grdDatas.DataSource = dsTemp.Tables[0];

                            break;

                        // Sales and quantity statistics. These eight node types fill an in-memory
                        // table instead of running one query and are shown in grdSales.
                        case cNodeTypeSales:
                        case cNodeTypeSalesPurchase:

                        case cNodeTypeSalesInvoices:
                        case cNodeTypeSalesOrder:
                        case cNodeTypeSalesPurchaseSupplierOrder:

                        case cNodeTypeSalesCashSale:
                        case cNodeTypeSalesCreditAdvice:
                        case cNodeTypeSalesPurchaseSupplierInvoice:

                            mfraDetails = this.grdSales;

                            // The last column is the current year, and each earlier column goes
                            // back one year.
                            int iYear = DateTime.Today.Year;
                            SetupGridSales(iYear);

                            // The table has Monthnumber, Monthname and one decimal column per
                            // year, named Year0 to Year(n-1) with the oldest first. SetupGridSales
                            // creates matching grid columns.
                            var tmpTable = new System.Data.DataTable("tblTemp");
                            var clsColumn = new System.Data.DataColumn("Monthnumber", System.Type.GetType("System.Int32"));
                            tmpTable.Columns.Add(clsColumn);
                            clsColumn = new System.Data.DataColumn("Monthname", System.Type.GetType("System.String"));
                            tmpTable.Columns.Add(clsColumn);

                            // The number of years is limited to 2..5, and anything outside, such
                            // as 0 or 7, falls back to 2. SetupGridSales applies the same rule,
                            // which keeps the Year columns of table and grid in agreement.
                            int iYears = mclsAppSettings.IniValues.Article_InfoCenterYearsCount;
                            if (iYears > 5 || iYears < 2)
                            {
                                iYears = 2;
                            }
                            for (int i = 0; i < iYears; i++)
                            {
                                clsColumn = new System.Data.DataColumn("Year" + i.ToString(), System.Type.GetType("System.Decimal"));
                                tmpTable.Columns.Add(clsColumn);
                            }

                            ProgressForm clsProgress = null;

                            bool bPurchase;
                            // Purchase direction for the movement-based figures, set by the two
                            // purchase nodes.
                            if (iType == cNodeTypeSalesPurchase || iType == cNodeTypeSalesPurchaseSupplierOrder)
                            {
                                bPurchase = true;
                            }
                            else
                            {
                                bPurchase = false;
                            }

                            // One row per month, 1 to 12. Each cell is a separate database call,
                            // so n years mean 12 * n calls, tracked by a progress form.
                            for (int i = 1; i <= 12; i++)
                            {
                                // The progress form is created in the first month's pass and
                                // closed after the total row has been added.
                                if (i == 1)
                                {
                                    clsProgress = new ProgressForm("lade Daten...", "", 12, 9);
                                    clsProgress.Show();
                                }
                                var clsRow = tmpTable.NewRow();

                                clsRow["Monthname"] = DateTimeUtilities.Monthname(i);
                                clsRow["Monthnumber"] = i;

                                for (int j = 0; j < iYears; j++)
                                {
                                    // Column j covers year iYear - (iYears - j - 1). With 3 years
                                    // and current year Y, j 0 is Y-2, j 1 is Y-1 and j 2 is Y. The
                                    // range runs from the 1st of month i to the end of that
                                    // month's last day, with DaysInMonth covering February in leap
                                    // years.
                                    DateTime dStart = new DateTime(iYear - (iYears - j - 1), i, 1);

                                    DateTime dEnd = DateTimeUtilities.EndOfDay(new DateTime(iYear - (iYears - j - 1), i, DateTime.DaysInMonth(iYear - (iYears - j - 1), i)));

                                    // Movement-based nodes: cSelectionSales gives amounts and the
                                    // quantity selection gives quantities, both rounded to 2
                                    // decimals.
                                    if (iType == cNodeTypeSales || iType == cNodeTypeSalesPurchase)
                                    {
                                        if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionSales)
                                        {
                                            clsRow["Year" + j.ToString()] = Math.Round(mclsArticles.SalesFromMovements(mclsArticles.ID.ToString(), mclsAppSettings.IdCompany.ToString(), dStart, dEnd, bPurchase), 2);
                                        }
                                        else
                                        {
                                            clsRow["Year" + j.ToString()] = Math.Round(mclsArticles.SalesQuantity(mclsArticles.ID.ToString(), mclsAppSettings.IdCompany.ToString(), dStart, dEnd, bPurchase), 2);
                                        }
                                    }

                                    // Each document-based node maps to one document type. The
                                    // movement nodes keep 0 and skip the document branch below.
                                    int iDocType = 0;

                                    if (iType == cNodeTypeSalesInvoices)
                                    {
                                        iDocType = (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.Invoice;
                                    }
                                    else if (iType == cNodeTypeSalesPurchaseSupplierOrder)
                                    {
                                        iDocType = (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.PurchaseOrder;
                                    }
                                    else if (iType == cNodeTypeSalesOrder)
                                    {
                                        iDocType = (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.Order;
                                    }
                                    else if (iType == cNodeTypeSalesCashSale)
                                    {
                                        iDocType = (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.CashSale;
                                        
                                    }
                                    else if (iType == cNodeTypeSalesCreditAdvice)
                                    {
                                        iDocType = (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.CreditAdvice;
                                    }
                                    else if (iType == cNodeTypeSalesPurchaseSupplierInvoice)
                                    {
                                        iDocType = (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.PurchaseInvoice;
                                    }

                                    if (iDocType > 0)
                                    {
                                        if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionSales)
                                        {
                                            clsRow["Year" + j.ToString()] = Math.Round(mclsArticles.SalesFromDocs(mclsArticles.ID.ToString(), mclsAppSettings.IdCompany.ToString(),
                                                dStart, dEnd, iDocType, mclsAppSettings.IniValues.DocsShowRebatInPiecePrice), 2);

                                        }
                                        else
                                        {
                                            clsRow["Year" + j.ToString()] = Math.Round(mclsArticles.QuantityFromDocs(mclsArticles.ID.ToString(), mclsAppSettings.IdCompany.ToString(),
                                                dStart, dEnd, iDocType), 2);

                                        }

                                    }

                                }
                                tmpTable.Rows.Add(clsRow);
                                if (clsProgress != null)
                                {
                                    clsProgress.StepAndStatus("Zeile " + i.ToString() + " von 12");
                                }
                            }

                            // The total row has Monthnumber 13 and Monthname "Gesamt", the text
                            // that CalculateBar looks up and that the SetupGridSales format
                            // condition highlights.
                            var clsRowTotal = tmpTable.NewRow();
                            clsRowTotal["Monthname"] = "Gesamt";
                            clsRowTotal["Monthnumber"] = 13;

                            for (int j = 0; j < iYears; j++)
                            {
                                // DataTable.Compute sums each year column over the twelve month
                                // rows, before the total row itself is added.
                                clsRowTotal["Year" + j.ToString()] = tmpTable.Compute("SUM(Year" + j.ToString() + ")", "");
                            }

                            tmpTable.Rows.Add(clsRowTotal);

                            if (clsProgress != null)
                            {
                                clsProgress.CloseAndDispose();

                            }

                            this.grdSales.DataSource = tmpTable;

                            break;

                        // Node types without a branch, including the "no permission" node, leave
                        // mfraDetails null, so nothing is shown.
                        default:
                            mfraDetails = null;
                            break;
                    }

                    // Shows and sizes the grid chosen above.
                    this.DetailframeMaximize();

                }
                return;
            }
            catch (Exception exc)
            {
                // The first failure retries the whole display once; the second failure reports the
                // exception.
                if (boRetry)
                {
                    this.DetailsDisplay(false);
                }
                else
                {
                    mclsAppSettings.ExHandler.ShowException(exc);
                }
                return;
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Cancel();
                }
            }

        }

        private void DetailsSwitchEditMode(bool bAllowEdit)
        {
        }

        private bool DetailsUpdate()
        {
            bool returnValue = false;
            try
            {
                TreeListNode selectedNode = tvwDetails.SelectedNode;
                if (selectedNode != null)
                {
                    int iType = Convert.ToInt16(new ParamString(selectedNode.Tag.ToString()).GetValue("NodeType"));
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
            return returnValue;
        }


        #endregion

        #region " Formulare und Dialoge "

        /// <summary>
        /// Form settings are saved through SetIniFormValues before any component is disposed, while
        /// the controls are still intact.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Opens the focused attachment through AppRoutines.EditExternalFile, passing whether the
        /// DMS module is installed and bEdit. The grid is reloaded afterwards only when DMS is
        /// installed. Without a focused row nothing happens.
        /// </summary>
        private void DisplayExternalFile(bool bEdit)
        {
            try
            {
                if (this.CurrentRowIndex != -1)
                {
                    ZenlaVik.Tables.FileAttachments clsFileAttachment = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);

                    string sID = GridView1.GetFocusedRowCellValue("IdAuto").ToString();

                    clsFileAttachment.Read(sID, ZallaFen.ExHandler.enuExHandling.DialogBox);

                    AppRoutines.EditExternalFile(mclsAppSettings, clsFileAttachment, mclsAppSettings.IsDMSModulInstalled, bEdit);

                    if (mclsAppSettings.IsDMSModulInstalled)
                    {
                        this.DetailsDisplay();
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Shows the DMS detail dialog for the focused attachment modally, disposes it and reloads
        /// the grid.
        /// </summary>
        private void DisplayExternalFileDetails()
        {
            try
            {
                if (this.CurrentRowIndex != -1)
                {
                    ZenlaVik.Tables.FileAttachments clsFileAttachment = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);

                    string sID = GridView1.GetFocusedRowCellValue("IdAuto").ToString();

                    clsFileAttachment.Read(sID, ZallaFen.ExHandler.enuExHandling.DialogBox);

                    FENTEVO.frmFileAttachments_Details clsForm = new FENTEVO.frmFileAttachments_Details(AppRoutines.GetDMSSettings(mclsAppSettings), clsFileAttachment);
                    clsForm.ShowDialog();
                    clsForm.Dispose();

                    this.DetailsDisplay();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }


        /// <summary>
        /// Lets the user pick one or more existing files and links each to this article through
        /// AppRoutines.LinkExternalFile, with the article's table name, key field "ID" and ID. One
        /// FileAttachments object serves all files, and the grid reloads once after the loop.
        /// Cancelling the dialog changes nothing.
        /// </summary>
        private void LinkExternalFiles()
        {
            try
            {
                openFileDialog1.Title = "Externe Datei";
                openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.Multiselect = true;

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    ZenlaVik.Tables.FileAttachments clsFileAttachment = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);
                    for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
                    {
                        AppRoutines.LinkExternalFile(mclsAppSettings, clsFileAttachment, openFileDialog1.FileNames[i],
                            mclsArticles.Tablename, "ID", mclsArticles.ID.ToString(), "Articles");
                    }

                    this.DetailsDisplay();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Same linking as LinkExternalFiles, but for the files returned by
        /// AppRoutines.GetScanFiles. The "Dokumentenmanagement" licence check runs first. An empty
        /// scan list links nothing and skips the reload.
        /// </summary>
        private void LinkFromScanner()
        {
            try
            {
                if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
                {
                    return;
                }

                List<SDScanner.ScanFile> clsScanner = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);
                if (clsScanner.Count > 0)
                {
                    ZenlaVik.Tables.FileAttachments clsFileAttachment = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);
                    for (int i = 0; i < clsScanner.Count; i++)
                    {
                        AppRoutines.LinkExternalFile(mclsAppSettings, clsFileAttachment, clsScanner[i],
                            mclsArticles.Tablename, "ID", mclsArticles.ID.ToString(), "Articles");
                    }

                    this.DetailsDisplay();
                }

            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }

        }


        #endregion

        #region " Charts "

        /// <summary>
        /// Returns the cell value as a fraction of the same column's value in the "Gesamt" row,
        /// clamped to -1..1. A zero cell gives 0. Example: 250 against a total of 1000 gives 0.25.
        /// Only col and cellValue affect the result.
        /// </summary>
        private double CalculateBar(Rectangle rectangle, int rowHandle,
                                DevExpress.XtraGrid.Columns.GridColumn col, double cellValue,
                                Graphics graphics, Font font)
        {
            double dPercentage = 0;

            double dTotal = 0;

            int iWidth = rectangle.Width;

            if (cellValue != 0)
            {

                // The total row is looked up by its Monthname in the grid's bound table, so that
                // table must contain the "Gesamt" row added in DetailsDisplay. Without it, [0]
                // throws and DrawBar reports the exception.
                dTotal = DataHandler.CDouble(SDTableHelper.Select((System.Data.DataTable)grdSales.DataSource, "Monthname='Gesamt'").Rows[0][col.FieldName]);

                // A zero total with a non-zero month, which happens when positive and negative
                // months cancel out, gives a full-width bar.
                if (dTotal == 0)
                {
                    dPercentage = 1;
                }
                else
                {
                    dPercentage = cellValue / dTotal;
                }

                // Clamping keeps a month that is larger than the total, possible when other months
                // are negative, within the cell width.
                if (dPercentage > 1)
                {
                    dPercentage = 1.0;
                }

                if (dPercentage < -1)
                {
                    dPercentage = -1.0;
                }
            }
            return dPercentage;
        }

        /// <summary>
        /// Paints one month cell of grdSales: a gradient bar whose width is the cell width times
        /// CalculateBar's fraction, with the value right-aligned on top. Returns true so the grid's
        /// default drawing of the cell is skipped. Drawing errors are reported and still return
        /// true.
        /// </summary>
        private bool DrawBar(Rectangle rectangle, int rowHandle,
                                DevExpress.XtraGrid.Columns.GridColumn col, double dblValue,
                                Graphics graphics, Font font)
        {
            bool returnValue = true;

            try
            {


                double dPercentage = CalculateBar(rectangle, rowHandle, col, dblValue, graphics, font);

                SolidBrush brush = new SolidBrush(Color.Black);

                // Amounts use the currency format with 2 decimals; quantities use a plain "0.00".
                string sValue = dblValue.ToString("C2");
                if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionSalesQuantity)
                {
                    sValue = dblValue.ToString("0.00");
                }

                // The text width is measured so the value can be drawn flush with the cell's right
                // edge.
                int iTotalStrWidth = (int)graphics.MeasureString(sValue, font).Width;

                LinearGradientBrush brush2 = null;

                if (dPercentage != 0)
                {

                    // Example: a 120-pixel cell with fraction 0.25 gets a 30-pixel bar. A fraction
                    // so small that it rounds to 0 still gets 1 pixel, so non-zero values stay
                    // visible.
                    int iWidth = DataHandler.CInt(rectangle.Width * dPercentage);
                    if (iWidth == 0)
                    {
                        iWidth = 1;
                    }

                    Rectangle result;
                    // Positive values use the positive colour pair from AppSettings. Negative
                    // values take the other branch, with the negative pair and a size computed
                    // through DataHandler.NegateValue times -1.
                    if (dblValue > 0)
                    {
                        result = new Rectangle(rectangle.Location, new Size(iWidth, rectangle.Height));
                        brush2 = new LinearGradientBrush(result, AppSettings.mColorGridPercentagePositive, AppSettings.mColorGridPercentagePositive2, LinearGradientMode.Horizontal);
                    }
                    else
                    {
                        result = new Rectangle(rectangle.Location,
                            new Size(DataHandler.CInt(DataHandler.NegateValue(iWidth)) * -1, rectangle.Height));
                        brush2 = new LinearGradientBrush(result,
                            AppSettings.mColorGridPercentageNegative, AppSettings.mColorGridPercentageNegative2, LinearGradientMode.Horizontal);
                    }

                    brush2.GammaCorrection = true;
                    graphics.FillRectangle(brush2, result);
                    // The value text is drawn after the bar, so it sits on top of it.
                    graphics.DrawString(sValue, font, brush,
                        new Point(rectangle.Location.X + rectangle.Width - iTotalStrWidth,
                        rectangle.Location.Y));

                    brush.Dispose();
                    brush2.Dispose();


                }
                else
                {
                    graphics.DrawString(sValue, font, brush,
                        new Point(rectangle.Location.X + rectangle.Width - iTotalStrWidth,
                        rectangle.Location.Y));

                }
                brush.Dispose();

            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
            return returnValue;
        }

        #endregion

        #region " Grid "

        /// <summary>
        /// Rebuilds the sales grid with a "Monat" column plus one column per year, captioned with
        /// the year number and bound to Year0 to Year(n-1). Year columns get right-aligned currency
        /// formatting only for the amount selection.
        /// </summary>
        private void SetupGridSales(int iYear)
        {
            try
            {

                DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
                gridBand1.Caption = "Umsatz";
                gridBand1.Name = "gridBandSales";
                gridBand1.OptionsBand.ShowCaption = false;

                // Bands and columns are cleared, so a repeat call starts from an empty view.
                gridBand1.Columns.Clear();
                this.GridViewSales.Bands.Clear();
                this.GridViewSales.Columns.Clear();

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col = AppRoutines.GetDefaultColumn("Monthname", "Monat", true, 200);
                SDGridHelper.AddGridColumn(this.GridViewSales, gridBand1, col);

                // Row condition: any row whose Monthname equals "Gesamt" is drawn bold on light
                // grey.
                DevExpress.XtraGrid.StyleFormatCondition styleFormat = new DevExpress.XtraGrid.StyleFormatCondition();
                styleFormat.Tag = "frmArticlesDetails_grdSales_Total";
                styleFormat.Appearance.BackColor = Color.LightGray;
                styleFormat.Appearance.Font = new Font(styleFormat.Appearance.Font, FontStyle.Bold);
                styleFormat.Appearance.Options.UseBackColor = true;
                styleFormat.Appearance.Options.UseFont = true;
                styleFormat.ApplyToRow = true;
                styleFormat.Column = col;
                styleFormat.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                styleFormat.Value1 = "Gesamt";
                this.GridViewSales.FormatConditions.Add(styleFormat);

                // Same clamp as in DetailsDisplay. Both must produce the same count, or the grid's
                // Year columns no longer match the table.
                int iYears = mclsAppSettings.IniValues.Article_InfoCenterYearsCount;
                if (iYears > 5 || iYears < 2)
                {
                    iYears = 2;
                }
                for (int i = 0; i < iYears; i++)
                {
                    // Caption example: with year Y and 3 years, Year0, Year1 and Year2 are
                    // captioned Y-2, Y-1 and Y, matching the date ranges used in DetailsDisplay.
                    col = AppRoutines.GetDefaultColumn("Year" + i.ToString(), (iYear - (iYears - i - 1)).ToString(), true, 120);

                    // The quantity selection keeps the default number format. DrawBar formats the
                    // month cells itself, so this column format shows mainly in the total row,
                    // which DrawBar does not paint.
                    if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionSales)
                    {
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        col.AppearanceCell.Options.UseTextOptions = true;

                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        col.DisplayFormat.FormatString = "c2";
                    }

                    SDGridHelper.AddGridColumn(this.GridViewSales, gridBand1, col);

                }

                this.GridViewSales.Bands.Add(gridBand1);

                SDGridHelper.SetFont(grdSales, GlobalSettings.WinFormsDefaultFontName, -1);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }


        #endregion


        #region " Customizing Grid "

        /// <summary>
        /// Adapts the shared grid context menu to this form. The three layout items get this form's
        /// handlers in place of the AppSettings handler; these handlers put the combo value into
        /// the layout file name. It also adds "Ansicht aktualisieren" at the top and, with DMS
        /// installed, two attachment items plus a separator.
        /// </summary>
        private void CorrectContextMenue()
        {
            try
            {
                ContextMenuStrip strip = grdDatas.ContextMenuStrip;
                // Removing the generic handler first keeps one click from running both layout
                // routines.
                strip.Items["SaveLayout"].Click -= mclsAppSettings.ToolStripMenuItem_Click;
                strip.Items["SaveLayout"].Click += saveLayoutItem_Click;
                strip.Items["DeleteLayout"].Click -= mclsAppSettings.ToolStripMenuItem_Click;
                strip.Items["DeleteLayout"].Click += deleteLayoutItem_Click;
                strip.Items["RestoreLayout"].Click -= mclsAppSettings.ToolStripMenuItem_Click;
                strip.Items["RestoreLayout"].Click += restoreLayoutItem_Click;

                strip.Opening += strip_Opening;

                ToolStripMenuItem item;
                ToolStripSeparator seperator;

                var fontSeting = strip.Items["SaveLayout"].Font;

                // add menue "Refresh"

                item = new ToolStripMenuItem();
                // Insert positions matter: Refresh goes in at 0 and its separator at 1, pushing
                // the existing items down, and the DMS items then take positions 2 to 4.
                item.Name = "mnu_Refresh";
                item.Text = "Ansicht aktualisieren";
                item.Font = fontSeting;
                item.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 46);
                item.Click += mnu_Refresh_Click;
                strip.Items.Insert(0, item);
                seperator = new ToolStripSeparator();
                seperator.Name = "Seperator1";
                strip.Items.Insert(1, seperator);

                // strip_Opening looks up these names ("mnu_ShowAttachment_Details",
                // "mnu_FreeAttachment", "Seperator2") and hides the items unless a Links node is
                // selected.
                if (mclsAppSettings.IsDMSModulInstalled)
                {
                    item = new ToolStripMenuItem();
                    item.Name = "mnu_ShowAttachment_Details";
                    item.Text = "DMS - Dateianhang";
                    item.Font = fontSeting;
                    item.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 128);
                    item.Click += mnu_ShowAttachment_Details_Click;
                    strip.Items.Insert(2, item);

                    item = new ToolStripMenuItem();
                    item.Name = "mnu_FreeAttachment";
                    item.Text = "Datei freigeben";
                    item.Font = fontSeting;
                    item.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 36);
                    item.Click += mnu_FreeAttachment_Click;
                    strip.Items.Insert(3, item);

                    seperator = new ToolStripSeparator();
                    seperator.Name = "Seperator2";
                    strip.Items.Insert(4, seperator);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Builds GridView1's columns for the current combo selection. DetailsDisplay calls it
        /// before binding each query, so the field names here must match the aliases in that SQL. A
        /// saved layout is applied afterwards and the default font last.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                BandedGridColumn col;

                // BeginUpdate and EndUpdate wrap the rebuild, so the grid repaints once.
                grdDatas.BeginUpdate();

                DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
                gridBand1.Caption = "Artikel Details";
                gridBand1.Name = "gridBand1";
                gridBand1.OptionsBand.ShowCaption = false;

                // The band's columns, the view's bands, its format conditions and its columns are
                // all cleared, so nothing from the previous category remains.
                gridBand1.Columns.Clear();
                this.GridView1.Bands.Clear();
                this.GridView1.FormatConditions.Clear();
                this.GridView1.Columns.Clear();

                // The switch uses the combo value, not the node type, so all nodes of one category
                // share one column set.
                switch (DataHandler.CInt(cmbSelection.SelectedValue))
                {
                    case cSelectionMovements:

                        // Spalte DateOfMovement 
                        col = AppRoutines.GetDefaultColumn("DateOfMovement", mclsAppSettings.Translate("Datum"), false, 70);
                        // MySQL dates are formatted through SDFormatter with the "MySqlDate"
                        // format; other databases get a DateTime format of "dd.MM.yyyy".
                        if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql)
                        {
                            col.DisplayFormat.Format = SDFormatter;
                            col.DisplayFormat.FormatString = "MySqlDate";
                            col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                        }
                        else
                        {
                            col.DisplayFormat.FormatString = "dd.MM.yyyy";
                            col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                        }

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdAdress
                        col = AppRoutines.GetDefaultColumn("IdAdress", mclsAppSettings.Translate("IdAdresse"), true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte Matchcode
                        col = AppRoutines.GetDefaultColumn("Matchcode", mclsAppSettings.Translate("Matchcode"), true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DocText
                        col = AppRoutines.GetDefaultColumn("DocText", mclsAppSettings.Translate("Belegart"), true, 75);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdCompany
                        col = AppRoutines.GetDefaultColumn("IdCompany", mclsAppSettings.Translate("Mandant"), true, 20);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdDoc
                        col = AppRoutines.GetDefaultColumn("IdDoc", mclsAppSettings.Translate("Beleg-Nr."), true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdArticle
                        col = AppRoutines.GetDefaultColumn("IdArticle", mclsAppSettings.Translate("Art.-Nr."), true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DescriptionLine1
                        col = AppRoutines.GetDefaultColumn("DescriptionLine1", mclsAppSettings.Translate("Kurztext") + "1", true, 120);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DescriptionLine2
                        col = AppRoutines.GetDefaultColumn("DescriptionLine2", mclsAppSettings.Translate("Kurztext") + "2", true, 120);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DescriptionDetails 
                        col = AppRoutines.GetDefaultColumn("DescriptionDetails", "Langtext", true, 120);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte Quantity
                        col = AppRoutines.GetDefaultColumn("Quantity", mclsAppSettings.Translate("Menge"), true, 50);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte Measure
                        col = AppRoutines.GetDefaultColumn("Measure", mclsAppSettings.Translate("Einheit"), true, 50);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);


                        // Spalte PiecePrice
                        col = AppRoutines.GetDefaultColumn("PiecePrice", mclsAppSettings.Translate("Einzelpreis"), false, 60);
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        col.DisplayFormat.FormatString = "c2";

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte PlusMinusPercent
                        col = AppRoutines.GetDefaultColumn("PlusMinusPercent", mclsAppSettings.Translate("Rab%"), true, 50);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte PriceUnit
                        col = AppRoutines.GetDefaultColumn("PriceUnit", mclsAppSettings.Translate("Preiseinheit"), true, 50);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte TotalSurcharge
                        col = AppRoutines.GetDefaultColumn("TotalSurcharge", mclsAppSettings.Translate("Mehrkosten"), false, 50);
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        col.DisplayFormat.FormatString = "c2";

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte AdditionalRebat
                        col = AppRoutines.GetDefaultColumn("AdditionalRebat", mclsAppSettings.Translate("Zus.Rab%"), true, 50);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte PosPrice
                        col = AppRoutines.GetDefaultColumn("PosPrice", mclsAppSettings.Translate("Gesamtpreis"), false, 50);
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        col.DisplayFormat.FormatString = "c2";

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte Remark
                        col = AppRoutines.GetDefaultColumn("Remark", mclsAppSettings.Translate("Bemerkung"), true, 50);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        col = AppRoutines.GetDefaultColumn("IdStockRoom", "ID Lager", false, 40, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        col = AppRoutines.GetDefaultColumn("StockRoom", "Lager", false, 80, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);


                        // Summenoption auf Menge setzen
                        GridView1.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Quantity", GridView1.Columns["Quantity"], "Summe: {0}"));
                        break;

                    // Columns for the allocations query. "Allocated" is the open quantity computed
                    // by the UNION parts.
                    case cSelectionAllocations:

                        // Spalte DocText
                        col = AppRoutines.GetDefaultColumn("DocText", mclsAppSettings.Translate("Dokumentenart"), true, 120, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);


                        // Spalte IdCompany
                        col = AppRoutines.GetDefaultColumn("IdCompany", mclsAppSettings.Translate("Mandant"), true, 30, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdDoc
                        col = AppRoutines.GetDefaultColumn("IdDoc", mclsAppSettings.Translate("Nummer"), true, 50);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DocDate
                        col = AppRoutines.GetDefaultColumn("DocDate", mclsAppSettings.Translate("vom"), false, 70);

                        if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql)
                        {
                            col.DisplayFormat.Format = SDFormatter;
                            col.DisplayFormat.FormatString = "MySqlDate";
                            col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                        }
                        else
                        {
                            col.DisplayFormat.FormatString = "dd.MM.yyyy";
                            col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                        }


                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte Subject
                        col = AppRoutines.GetDefaultColumn("Subject", mclsAppSettings.Translate("Betreff"), true, 80);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte Allocated
                        col = AppRoutines.GetDefaultColumn("Allocated", mclsAppSettings.Translate("Menge"), true, 50);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DeliveryDate
                        col = AppRoutines.GetDefaultColumn("DeliveryDate", mclsAppSettings.Translate("Termin"), true, 65);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DeliveryYearWeek
                        col = AppRoutines.GetDefaultColumn("DeliveryYearWeek", mclsAppSettings.Translate("Jahr/KW"), true, 65);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        break;

                    // One column set for all document categories, matching the select list of the
                    // document branch in DetailsDisplay, including the three flag columns.
                    case cSelectionPurchaseOrders:
                    case cSelectionPurchaseDispatchNotes:
                    case cSelectionPurchaseInvoices:
                    case cSelectionOrders:
                    case cSelectionServiceOrders:
                    case cSelectionInvoices:
                    case cSelectionCashSales:
                    case cSelectionDeliveryNotes:


                        // Spalte DocDate
                        col = AppRoutines.GetDefaultColumn("DocDate", mclsAppSettings.Translate("Datum"), false, 70);

                        if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql)
                        {
                            col.DisplayFormat.Format = SDFormatter;
                            col.DisplayFormat.FormatString = "MySqlDate";
                            col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                        }
                        else
                        {
                            col.DisplayFormat.FormatString = "dd.MM.yyyy";
                            col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                        }

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DocText
                        col = AppRoutines.GetDefaultColumn("DocText", mclsAppSettings.Translate("Belegart"), true, 80, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdCompany
                        col = AppRoutines.GetDefaultColumn("IdCompany", mclsAppSettings.Translate("Mandant"), true, 20, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdDoc
                        col = AppRoutines.GetDefaultColumn("IdDoc", mclsAppSettings.Translate("Beleg-Nr."), true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdDocType
                        col = AppRoutines.GetDefaultColumn("IdDocType", mclsAppSettings.Translate("Typ"), false, 60, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte CompanyName1
                        col = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.Translate(mclsAppSettings.IniValues.AdressCompanyName1), true, 120);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte CompanyName2
                        col = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.Translate(mclsAppSettings.IniValues.AdressCompanyName2), false, 120);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdArticle
                        col = AppRoutines.GetDefaultColumn("IdArticle", mclsAppSettings.Translate("Art.-Nr."), true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DescriptionLine1
                        col = AppRoutines.GetDefaultColumn("DescriptionLine1", mclsAppSettings.Translate("Kurztext") + "1", true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DescriptionLine2
                        col = AppRoutines.GetDefaultColumn("DescriptionLine2", mclsAppSettings.Translate("Kurztext") + "2", true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DescriptionDetails 
                        col = AppRoutines.GetDefaultColumn("DescriptionDetails", "Langtext", true, 120);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte Quantity
                        col = AppRoutines.GetDefaultColumn("Quantity", mclsAppSettings.Translate("Menge"), true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte Measure
                        col = AppRoutines.GetDefaultColumn("Measure", mclsAppSettings.Translate("Einheit"), true, 40);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);


                        // Spalte PurchasePrice
                        col = AppRoutines.GetDefaultColumn("PurchasePriceMisc", mclsAppSettings.Translate("Einkaufspreis"), false, 60);
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        col.AppearanceCell.Options.UseTextOptions = true;

                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        col.DisplayFormat.FormatString = "c2";

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);


                        // Spalte PiecePrice
                        col = AppRoutines.GetDefaultColumn("PiecePrice", mclsAppSettings.Translate("Einzelpreis"), true, 60);
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        col.DisplayFormat.FormatString = "c2";

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte PlusMinusPercent
                        col = AppRoutines.GetDefaultColumn("PlusMinusPercent", mclsAppSettings.Translate("Rab%"), true, 40);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte PlusMinusPercent2
                        col = AppRoutines.GetDefaultColumn("PlusMinusPercent2", mclsAppSettings.Translate("Rab2%"), true, 40);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte PriceUnit
                        col = AppRoutines.GetDefaultColumn("PriceUnit", mclsAppSettings.Translate("Preiseinheit"), true, 40);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte TotalSurcharge
                        col = AppRoutines.GetDefaultColumn("TotalSurcharge", mclsAppSettings.Translate("Mehrkosten"), false, 60);
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        col.DisplayFormat.FormatString = "c2";

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte PosPrice
                        col = AppRoutines.GetDefaultColumn("PosPrice", mclsAppSettings.Translate("Gesamtpreis"), true, 60);
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        col.DisplayFormat.FormatString = "c2";

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte SentAsMail
                        col = AppRoutines.GetDefaultColumn("SentAsMail", "gemailt", false, 30);

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Rows whose SentAsMail is true get the fore colour from
                        // DocsSentAsMailColor.
                        DevExpress.XtraGrid.StyleFormatCondition styleFormat = new DevExpress.XtraGrid.StyleFormatCondition();
                        styleFormat.Tag = "frmArticlesDetails_SentAsMail";
                        styleFormat.Appearance.ForeColor = Color.FromArgb(mclsAppSettings.IniValues.DocsSentAsMailColor);
                        styleFormat.Appearance.Options.UseForeColor = true;
                        styleFormat.ApplyToRow = true;
                        styleFormat.Column = col;
                        styleFormat.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                        styleFormat.Value1 = true;
                        this.GridView1.FormatConditions.Add(styleFormat);

                        // Spalte InvoiceCompleteCount
                        col = AppRoutines.GetDefaultColumn("InvoiceCompleteCount", "Anhänge", false, 30);

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Rows with InvoiceCompleteCount = 1, a completed invoice, are coloured
                        // with DocsInvoiceColor.
                        styleFormat = new DevExpress.XtraGrid.StyleFormatCondition();
                        styleFormat.Tag = "frmArticlesDetails_InvoiceCompleteCount";
                        styleFormat.Appearance.ForeColor = Color.FromArgb(mclsAppSettings.IniValues.DocsInvoiceColor);
                        styleFormat.Appearance.Options.UseForeColor = true;
                        styleFormat.ApplyToRow = true;
                        styleFormat.Column = col;
                        styleFormat.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                        styleFormat.Value1 = 1;
                        this.GridView1.FormatConditions.Add(styleFormat);

                        // Spalte HasInvoiceCount
                        col = AppRoutines.GetDefaultColumn("HasInvoiceCount", "hat Rechnung", false, 30);

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Rows with HasInvoiceCount = 1, an order or service order with an
                        // invoice, are coloured with DocsOrderHasInvoiceColor.
                        styleFormat = new DevExpress.XtraGrid.StyleFormatCondition();
                        styleFormat.Tag = "frmArticlesDetails_HasInvoiceCount";
                        styleFormat.Appearance.ForeColor = Color.FromArgb(mclsAppSettings.IniValues.DocsOrderHasInvoiceColor);
                        styleFormat.Appearance.Options.UseForeColor = true;
                        styleFormat.ApplyToRow = true;
                        styleFormat.Column = col;
                        styleFormat.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                        styleFormat.Value1 = 1;
                        this.GridView1.FormatConditions.Add(styleFormat);

                        break;

                    // Columns for the used-in-documents query. Here DocDate uses the plain date
                    // format whatever the database type.
                    case cSelectionUsedInDocs:

                        // Spalte DocDate
                        col = AppRoutines.GetDefaultColumn("DocDate", mclsAppSettings.Translate("Datum"), false, 70);

                        col.DisplayFormat.FormatString = "dd.MM.yyyy";
                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);


                        // Spalte IdCompany
                        col = AppRoutines.GetDefaultColumn("IdCompany", mclsAppSettings.Translate("Mandant"), true, 20, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdDoc
                        col = AppRoutines.GetDefaultColumn("IdDoc", mclsAppSettings.Translate("Beleg-Nr."), true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdDocType
                        col = AppRoutines.GetDefaultColumn("IdDocType", mclsAppSettings.Translate("Typ"), false, 60, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdAdress
                        col = AppRoutines.GetDefaultColumn("IdAdress", mclsAppSettings.Translate("ID Adresse"), false, 60, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte CompanyName1
                        col = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.Translate(mclsAppSettings.IniValues.AdressCompanyName1), true, 120);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte CompanyName2
                        col = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.Translate(mclsAppSettings.IniValues.AdressCompanyName2), true, 120);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdArticle
                        col = AppRoutines.GetDefaultColumn("IdArticle", mclsAppSettings.Translate("Art.-Nr."), true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DescriptionLine1
                        col = AppRoutines.GetDefaultColumn("DescriptionLine1", mclsAppSettings.Translate("Kurztext") + "1", true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DescriptionLine2
                        col = AppRoutines.GetDefaultColumn("DescriptionLine2", mclsAppSettings.Translate("Kurztext") + "2", true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DescriptionDetails 
                        col = AppRoutines.GetDefaultColumn("DescriptionDetails", "Langtext", true, 120);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte Quantity
                        col = AppRoutines.GetDefaultColumn("Quantity", mclsAppSettings.Translate("Menge"), true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte Measure
                        col = AppRoutines.GetDefaultColumn("Measure", mclsAppSettings.Translate("Einheit"), true, 40);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);


                        // Spalte PurchasePrice
                        col = AppRoutines.GetDefaultColumn("PurchasePriceMisc", "Einkaufspreis", false, 60);
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        col.AppearanceCell.Options.UseTextOptions = true;
                        // The purchase and sales price columns get their background colours from
                        // the list colour settings.
                        col.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
                        col.AppearanceCell.Options.UseBackColor = true;

                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        col.DisplayFormat.FormatString = "c2";

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);


                        // Spalte SalesPriceMisc
                        col = AppRoutines.GetDefaultColumn("SalesPriceMisc", "Verkaufspreis", true, 70);
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
                        col.AppearanceCell.Options.UseBackColor = true;

                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        col.DisplayFormat.FormatString = "c2";

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte PiecePrice
                        col = AppRoutines.GetDefaultColumn("PiecePrice", mclsAppSettings.Translate("Einzelpreis"), true, 60);
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        col.DisplayFormat.FormatString = "c2";

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte PlusMinusPercent
                        col = AppRoutines.GetDefaultColumn("PlusMinusPercent", mclsAppSettings.Translate("Rab%"), true, 40);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte PlusMinusPercent2
                        col = AppRoutines.GetDefaultColumn("PlusMinusPercent2", mclsAppSettings.Translate("Rab2%"), true, 40);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte PriceUnit
                        col = AppRoutines.GetDefaultColumn("PriceUnit", mclsAppSettings.Translate("Preiseinheit"), true, 40);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte TotalSurcharge
                        col = AppRoutines.GetDefaultColumn("TotalSurcharge", mclsAppSettings.Translate("Mehrkosten"), false, 60);
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        col.DisplayFormat.FormatString = "c2";

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte PosPrice
                        col = AppRoutines.GetDefaultColumn("PosPrice", mclsAppSettings.Translate("Gesamtpreis"), true, 60);
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        col.DisplayFormat.FormatString = "c2";

                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);


                        break;

                    // Columns for attachments. IdAuto identifies the row for DisplayExternalFile,
                    // DetailsDelete and the DMS menu items.
                    case cSelectionLinks:

                        // Spalte IdAuto
                        col = AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        col = AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte FilePath
                        col = AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte FileName
                        col = AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // With DMS installed, IdState 1 and 2 colour the row with the DMS edit and
                        // locked colours. GridViewExternal_RowCellStyle applies the same colours
                        // to selected or focused rows.
                        if (mclsAppSettings.IsDMSModulInstalled)
                        {
                            // Spalte IdState
                            col = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30);
                            SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                            DevExpress.XtraGrid.StyleFormatCondition styleFormatEdit = SDGridHelper.GetStyleFormatCondition(Color.Empty, FENTEVO.DMSFunctions.DMSEditColor);
                            styleFormatEdit.Column = col;
                            styleFormatEdit.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                            styleFormatEdit.Value1 = 1;
                            this.GridView1.FormatConditions.Add(styleFormatEdit);

                            DevExpress.XtraGrid.StyleFormatCondition styleFormatLocked = SDGridHelper.GetStyleFormatCondition(Color.Empty, FENTEVO.DMSFunctions.DMSLockedColor);
                            styleFormatLocked.Column = col;
                            styleFormatLocked.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                            styleFormatLocked.Value1 = 2;
                            this.GridView1.FormatConditions.Add(styleFormatLocked);

                            // Spalte StateDescription
                            col = AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70);
                            SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                            this.GridView1.RowCellStyle += GridViewExternal_RowCellStyle;
                        }

                        break;

                    // Serial number columns, bound to the names aliased in both serial number
                    // queries.
                    case cSelectionSerialnumbers:

                        // Spalte Serialnumber
                        col = AppRoutines.GetDefaultColumn("Serialnumber", "Seriennummer", true, 90);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte Description
                        col = AppRoutines.GetDefaultColumn("Description", "Beschreibung", true, 120);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);


                        col = AppRoutines.GetDefaultColumn("IdDocType", "ID Dokumentart", false, 20);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DocText
                        col = AppRoutines.GetDefaultColumn("DocText", "Dokumentenart", true, 60, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        col = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 20);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdDoc
                        col = AppRoutines.GetDefaultColumn("IdDoc", "Nummer", true, 50);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        col = AppRoutines.GetDefaultColumn("IdAdress", "Adress Nr.", true, 50);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte CompanyName1
                        col = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 100);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte CompanyName2
                        col = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 100);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        break;

                    // Complaint columns. DetailsEdit reads IdComplaint to open the complaint.
                    case cSelectionComplaints:

                        // Spalte IdComplaint
                        col = AppRoutines.GetDefaultColumn("IdComplaint", "ID", false, 30);
                        col.AppearanceCell.Options.UseTextOptions = true;
                        col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte ComplaintNumber
                        col = AppRoutines.GetDefaultColumn("ComplaintNumber", "Reklamationsnummer", true, 60);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdAdress
                        col = AppRoutines.GetDefaultColumn("IdAdress", "Adress Nr.", true, 50);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte CompanyName1
                        col = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 100);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdArticle
                        col = AppRoutines.GetDefaultColumn("IdArticle", "ID Artikel", false, 50);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte DescriptionLine
                        col = AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", false, 120);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdComplaintState
                        col = AppRoutines.GetDefaultColumn("IdComplaintState", "ID Status", false, 50, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);
                        // Spalte ComplaintState
                        col = AppRoutines.GetDefaultColumn("ComplaintState", "Status", true, 50, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdComplaintType
                        col = AppRoutines.GetDefaultColumn("IdComplaintType", "ID Reklamationsart", false, 50, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);
                        // Spalte ComplaintType
                        col = AppRoutines.GetDefaultColumn("ComplaintType", "Reklamationsart", true, 50, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte IdComplaintResult
                        col = AppRoutines.GetDefaultColumn("IdComplaintResult", "ID Reklamationsentscheid", false, 50, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);
                        // Spalte ComplaintResult
                        col = AppRoutines.GetDefaultColumn("ComplaintResult", "Reklamationsentscheid", true, 50, true);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte StartDate
                        col = SDGridHelper.GetBandedGridColumn("StartDate", "Start", false, true, true, 75);
                        col.DisplayFormat.FormatString = "dd.MM.yyyy";
                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte EndDate
                        col = SDGridHelper.GetBandedGridColumn("EndDate", "Ende", false, true, true, 75);
                        col.DisplayFormat.FormatString = "dd.MM.yyyy";
                        col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte CauseOfFailure
                        col = SDGridHelper.GetBandedGridColumn("CauseOfFailure", "Problembeschreibung", false, true, true, 180);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte ErrorDescription
                        col = SDGridHelper.GetBandedGridColumn("ErrorDescription", "Fehlerbeschreibung", false, true, true, 180);
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        // Spalte AttachmentCount
                        col = SDGridHelper.GetBandedGridColumn("AttachmentCount", "Anhänge", false, true, true, 20);
                        // The 0/1 AttachmentCount flag is shown through a check editor that uses
                        // two pictures from ImageList16 instead of a check box.
                        var edit = this.grdDatas.RepositoryItems.Add("CheckEdit") as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
                        edit.Name = "rep_AttachmentCount";
                        edit.ValueUnchecked = 0;
                        edit.ValueChecked = 1;
                        edit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 118);
                        edit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                        edit.AllowGrayed = false;
                        edit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;

                        col.ColumnEdit = edit;
                        // The column is sized to the image width plus 2 pixels.
                        col.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                        SDGridHelper.AddGridColumn(this.GridView1, gridBand1, col);

                        break;
                }

                // The band is added to the view after its columns are filled.
                this.GridView1.Bands.Add(gridBand1);

                this.grdDatas.EndUpdate();

                // The saved layout is applied after EndUpdate, so it overrides the widths and
                // visibility set above.
                this.RestoreLayout();

                SDGridHelper.SetFont(grdDatas, GlobalSettings.WinFormsDefaultFontName, -1);

            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// When ReloadGridLayoutAutomatically is set, applies the user's saved layout for the
        /// current combo value. Without a saved file, the built-in columns stay.
        /// </summary>
        private void RestoreLayout()
        {
            try
            {
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    // Path example: combo value 7 gives
                    // AppPath\Layout\grdDatas_7_frmArticlesDetails_<UserId>.xml, the same name
                    // saveLayoutItem_Click writes.
                    string fPath = AppSettings.AppPath + "\\Layout\\" + this.grdDatas.Name + "_" + DataHandler.CInt(cmbSelection.SelectedValue).ToString() + "_" + grdDatas.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    if (!File.Exists(fPath))
                    {
                        return;
                    }
                    AppRoutines.ReloadGridLayout(grdDatas, mclsAppSettings.UserId, fPath);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }


        #endregion



        #region " Treeview "

        /// <summary>
        /// Rebuilds the tree for the current combo value and selects the node whose Tag equals
        /// sSelectNodeTag, if any. Button state is reset first and re-enabled per category, and
        /// permission checks decide which document nodes appear. The grid is not refreshed here;
        /// callers run DetailsDisplay.
        /// </summary>
        private void DisplayTreeview(string sSelectNodeTag)
        {
            System.Data.IDbCommand dbCommand = null;
            System.Data.IDataReader dbReader = null;

            try
            {
                // Baseline for each category: all buttons visible, New, Edit and Delete disabled,
                // Cancel enabled, scanner hidden and charts disabled. The cases below enable what
                // their nodes support.
                btnNew.Visible = true;
                btnCancel.Visible = true;
                btnDelete.Visible = true;
                btnEdit.Visible = true;

                barItemCharts.Enabled = false;

                btnScanner.Visible = false;

                btnNew.Enabled = false;
                btnCancel.Enabled = true;
                btnDelete.Enabled = false;
                btnEdit.Enabled = false;

                // Node changes between BeginUpdate and EndUpdate are painted once.
                this.tvwDetails.BeginUpdate();
                this.tvwDetails.Nodes.Clear();


                bool bAllowed = false;

                switch (DataHandler.CInt(cmbSelection.SelectedValue))
                {

                    case cSelectionMovements:

                        this.tvwDetails.AddNode((cNodeTypeMovementsSales).ToString(), mclsAppSettings.Translate("Verkäufe")).Tag = "NodeType=" + cNodeTypeMovementsSales;
                        this.tvwDetails.AddNode((cNodeTypeMovementsPurchases).ToString(), mclsAppSettings.Translate("Einkäufe")).Tag = "NodeType=" + cNodeTypeMovementsPurchases;

                        break;

                    case cSelectionUsedInDocs:

                        // Document types with an ID above 0 and below 60, except 40 and 55, each
                        // become a node, in ID order.
                        DataTable tbl = new ZenlaVik.Tables.DocsTypes(mclsAppSettings.Connection).DataTable("ID, DocText", "ID > 0 AND ID < 60 AND ID NOT IN (40, 55)", "ID ASC");
                        for (int i = 0; i < tbl.Rows.Count; i++)
                        {
                            DataRow row1 = tbl.Rows[i];

                            bAllowed = false;

                            // Administrators see all document types; other users need the menu
                            // permission mapped to each type.
                            if (this.mclsAppSettings.UserIsAdmin)
                            {
                                bAllowed = true;

                            }
                            else
                            {
                                switch (DataHandler.CInt(row1["ID"]))
                                {
                                    case (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.Order:
                                        bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuSale_Order");
                                        break;

                                    case (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.Offer:
                                        bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuSale_Offer");
                                        break;

                                    case (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.ServiceOrder:
                                        bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuSale_ServiceOrder");
                                        break;

                                    case (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.Invoice:
                                        bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuSale_Invoice");
                                        break;

                                    case (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.CreditAdvice:
                                        bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuSale_CreditAdvice");
                                        break;

                                    case (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.DeliveryNote:
                                        bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuSale_DeliveryNote");
                                        break;


                                    case (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.CashSale:
                                        bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuSale_CashSale");
                                        break;


                                    case (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.PurchaseDispatchNote:
                                        bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_DeliveryNote");
                                        break;

                                    case (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.PurchaseInvoice:
                                        bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_Invoice");
                                        break;

                                    case (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.PurchaseOrder:
                                    case (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.ServiceCosts:
                                        bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_Order");
                                        break;

                                    case (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.PurchasePriceRequest:
                                        bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_PriceRequest");
                                        break;

                                    case (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.ManufacturingOrder:
                                        bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuManufacturing_Order");
                                        break;

                                    case (int)ZenlaVik.Tables.DocsTypes.enuDocTypes.ManufacturingReadyMessage:
                                        bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuManufacturing_ReadyMessage");
                                        break;

                                    // Types without a mapped permission are shown to all users.
                                    default:
                                        bAllowed = true;
                                        break;
                                }
                            }
                            if (bAllowed)
                            {
                                // The tag carries both the node type and the document type ID,
                                // which DetailsDisplay reads as "ID".
                                this.tvwDetails.AddNode((row1["ID"].ToString()), row1["DocText"].ToString()).Tag = "NodeType=" + cNodeTypeUsedInDocs + "|ID=" + row1["ID"].ToString();
                            }

                        }

                        break;

                    case cSelectionAllocations:

                        this.tvwDetails.AddNode(cNodeTypeAllocationsAll.ToString(), mclsAppSettings.Translate("Alle")).Tag = "NodeType=" + cNodeTypeAllocationsAll;

                        break;

                    case cSelectionPurchaseOrders:
                    case cSelectionPurchaseDispatchNotes:
                    case cSelectionPurchaseInvoices:
                    case cSelectionOrders:
                    case cSelectionServiceOrders:
                    case cSelectionInvoices:
                    case cSelectionCashSales:
                    case cSelectionDeliveryNotes:

                        // Administrators skip the permission check for the document categories.
                        if (this.mclsAppSettings.UserIsAdmin)
                        {
                            bAllowed = true;

                        }
                        else
                        {
                            switch (DataHandler.CInt(cmbSelection.SelectedValue))
                            {
                                case cSelectionOrders:
                                    bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuSale_Order");
                                    break;

                                case cSelectionServiceOrders:
                                    bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuSale_ServiceOrder");
                                    break;

                                case cSelectionInvoices:
                                    bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuSale_Invoice");
                                    break;

                                case cSelectionDeliveryNotes:
                                    bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuSale_DeliveryNote");
                                    break;

                                case cSelectionCashSales:
                                    bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuSale_CashSale");
                                    break;

                                // All three purchase categories are gated by the purchase order
                                // permission.
                                case cSelectionPurchaseOrders:
                                case cSelectionPurchaseDispatchNotes:
                                case cSelectionPurchaseInvoices:

                                    bAllowed = this.mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_Order");
                                    break;


                            }
                        }


                        // Permitted users get "Alle" and "Nur unerledigte". Others get a single
                        // node whose type has no branch in DetailsDisplay, so no grid is shown.
                        if (bAllowed)
                        {
                            this.tvwDetails.AddNode(cNodeTypeAll.ToString(), mclsAppSettings.Translate("Alle")).Tag = "NodeType=" + cNodeTypeAll;
                            this.tvwDetails.AddNode(cNodeTypeOnlyUndischarged.ToString(), mclsAppSettings.Translate("Nur unerledigte")).Tag = "NodeType=" + cNodeTypeOnlyUndischarged;
                        }
                        else
                        {
                            this.tvwDetails.AddNode(cNodeTypeNotAllowed.ToString(), mclsAppSettings.Translate("keine Berechtigung")).Tag = "NodeType=" + cNodeTypeNotAllowed;
                        }
                        break;

                    // Links is the only category that enables New, Edit, Delete and the scanner
                    // button.
                    case cSelectionLinks:

                        btnDelete.Enabled = true;
                        btnEdit.Enabled = true;
                        btnNew.Enabled = true;

                        btnScanner.Visible = true;
                        btnScanner.Enabled = true;

                        this.tvwDetails.AddNode(cNodeTypeLinksAll.ToString(), mclsAppSettings.Translate("Alle")).Tag = "NodeType=" + cNodeTypeLinksAll;

                        break;


                    // Complaints can be created and edited here, but not deleted.
                    case cSelectionComplaints:

                        btnNew.Enabled = true;
                        btnEdit.Enabled = true;
                        btnDelete.Enabled = false;

                        this.tvwDetails.AddNode(cNodeTypeLinksAll.ToString(), mclsAppSettings.Translate("Alle")).Tag = "NodeType=" + cNodeTypeComplaintAll;
                        this.tvwDetails.AddNode(cNodeTypeOnlyUndischarged.ToString(), mclsAppSettings.Translate("Nur offene")).Tag = "NodeType=" + cNodeTypeComplaintOpen;
                        break;

                    // Sales categories enable the charts menu item. sType changes only the node
                    // captions; DetailsDisplay reads the amount-or-quantity choice from the combo.
                    case cSelectionSales:
                    case cSelectionSalesQuantity:

                        barItemCharts.Enabled = true;

                        string sType = "";
                        if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionSales)
                        {
                            sType = "umsatz";
                        }
                        else
                        {
                            sType = "menge";
                        }

                        this.tvwDetails.AddNode(cNodeTypeSales.ToString(), mclsAppSettings.Translate("Verkaufs" + sType + " (anhand Artikelbuchungen)")).Tag = "NodeType=" + cNodeTypeSales;
                        this.tvwDetails.AddNode(cNodeTypeSalesOrder.ToString(), mclsAppSettings.Translate("Verkaufs" + sType + " (anhand Aufträge)")).Tag = "NodeType=" + cNodeTypeSalesOrder;
                        this.tvwDetails.AddNode(cNodeTypeSalesInvoices.ToString(), mclsAppSettings.Translate("Verkaufs" + sType + " (anhand Rechnungen)")).Tag = "NodeType=" + cNodeTypeSalesInvoices;

                        this.tvwDetails.AddNode(cNodeTypeSalesCashSale.ToString(), mclsAppSettings.Translate("Verkaufs" + sType + " (anhand Barverkauf)")).Tag = "NodeType=" + cNodeTypeSalesCashSale;
                        this.tvwDetails.AddNode(cNodeTypeSalesCreditAdvice.ToString(), mclsAppSettings.Translate("Verkaufs" + sType + " (anhand Gutschrift)")).Tag = "NodeType=" + cNodeTypeSalesCreditAdvice;

                        this.tvwDetails.AddNode(cNodeTypeSalesPurchase.ToString(), mclsAppSettings.Translate("Einkaufs" + sType + " (anhand Artikelbuchungen)")).Tag = "NodeType=" + cNodeTypeSalesPurchase;
                        this.tvwDetails.AddNode(cNodeTypeSalesPurchaseSupplierOrder.ToString(), mclsAppSettings.Translate("Einkaufs" + sType + " (anhand Bestellungen)")).Tag = "NodeType=" + cNodeTypeSalesPurchaseSupplierOrder;
                        this.tvwDetails.AddNode(cNodeTypeSalesPurchaseSupplierInvoice.ToString(), mclsAppSettings.Translate("Einkaufs" + sType + " (anhand EK Rechnungen)")).Tag = "NodeType=" + cNodeTypeSalesPurchaseSupplierInvoice;

                        break;

                    // Serial numbers can be edited, which opens their document, and deleted, but
                    // not created.
                    case cSelectionSerialnumbers:

                        btnDelete.Enabled = true;
                        btnEdit.Enabled = true;

                        this.tvwDetails.AddNode(cNodeTypeOnlyPurchasedSerialnumbers.ToString(), mclsAppSettings.Translate("Noch offene")).Tag = "NodeType=" + cNodeTypeOnlyPurchasedSerialnumbers;
                        this.tvwDetails.AddNode(cNodeTypeSaledSerialnumbers.ToString(), mclsAppSettings.Translate("Bereits gelieferte")).Tag = "NodeType=" + cNodeTypeSaledSerialnumbers;

                        break;
                }

                // The node is selected after EndUpdate, so the match runs over the finished node
                // list.
                this.tvwDetails.EndUpdate();
                this.TreeviewSelectNode(sSelectNodeTag);
                return;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return;
            }
            finally
            {
                if (dbReader != null)
                {
                    dbReader.Close();
                    dbReader.Dispose();
                }
                if (dbCommand != null)
                {
                    dbCommand.Cancel();
                }
            }

        }

        /// <summary>
        /// Opens the report selection for the "article" area as a modeless window owned by this
        /// form.
        /// </summary>
        private void DisplayAnalysis()
        {
            frmReportsSelection clsForm = new frmReportsSelection(mclsAppSettings, "article") { Owner = this };
            clsForm.Text = "Artikel";
            clsForm.Show();
        }

        /// <summary>
        /// Opens the chart form, for the sales categories only.
        /// </summary>
        private void DisplayCharts()
        {
            try
            {
                int iNodeType = DataHandler.CInt(cmbSelection.SelectedValue);

                if (iNodeType == cSelectionSales || iNodeType == cSelectionSalesQuantity)
                {
                    System.Data.DataTable tbl = new DataTable("dtTemp");
                    System.Data.DataTable tblNew = new DataTable("dtNew");
                    tbl = this.grdSales.DataSource as DataTable;
                    // The chart form gets a copy: Clone copies the structure, and ImportRow copies
                    // each row, including the "Gesamt" total. Changes made there leave grdSales
                    // untouched.
                    tblNew = tbl.Clone();
                    for (int i = 0; i < tbl.Rows.Count; i++)
                    {
                        tblNew.ImportRow(tbl.Rows[i]);
                    }

                    frmChartsAll clsFrm = new frmChartsAll(mclsAppSettings, tblNew);
                    clsFrm.Owner = this;
                    clsFrm.Text = clsFrm.Text ?? "";
                    clsFrm.Show();
                }

            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }


        /// <summary>
        /// Selects the first root node whose Tag text equals sSelectNodeTag. An empty string or no
        /// match leaves the selection unchanged.
        /// </summary>
        private void TreeviewSelectNode(string sSelectNodeTag)
        {
            if (sSelectNodeTag != "")
            {
                foreach (TreeListNode node in this.tvwDetails.Nodes)
                {
                    if (Convert.ToString(((object)node.Tag)) == sSelectNodeTag)
                    {
                        this.tvwDetails.SelectedNode = node;
                        return;
                    }
                }
            }
        }


        #endregion

        #region " Designer Funktionen "

        /// <summary>
        /// Designer-generated layout. pnlSelection is docked left and holds the combo and tree,
        /// followed by the splitter and pnlDetails, which holds both grids and the button row. It
        /// also sets up the bar manager whose popup offers Print and Charts. KeyPreview is on, so
        /// the form's KeyDown sees keys before the focused control.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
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
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.btnInfo = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuAdditionalFunctions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barItemPrint = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemCharts = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barManagerAdditionalFunctions = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnScanner = new DevExpress.XtraEditors.SimpleButton();
            this.grdSales = new DevExpress.XtraGrid.GridControl();
            this.GridViewSales = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.grdDatas = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.pnlSelection = new System.Windows.Forms.Panel();
            this.cmbSelection = new ZallaFen.Controls.IO.SDComboBox();
            this.tvwDetails = new ZallaFen.Controls.IO.SDTreeList();
            this.splitter1 = new DevExpress.XtraEditors.SplitterControl();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewSales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.pnlSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSelection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvwDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDetails
            // 
            this.pnlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.Controls.Add(this.btnInfo);
            this.pnlDetails.Controls.Add(this.btnScanner);
            this.pnlDetails.Controls.Add(this.grdSales);
            this.pnlDetails.Controls.Add(this.btnCheck);
            this.pnlDetails.Controls.Add(this.btnCancel);
            this.pnlDetails.Controls.Add(this.btnDelete);
            this.pnlDetails.Controls.Add(this.btnEdit);
            this.pnlDetails.Controls.Add(this.btnNew);
            this.pnlDetails.Controls.Add(this.grdDatas);
            this.pnlDetails.Location = new System.Drawing.Point(159, 0);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(462, 261);
            this.pnlDetails.TabIndex = 4;
            this.pnlDetails.Resize += new System.EventHandler(this.pnlDetails_Resize);
            // 
            // btnInfo
            // 
            this.btnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInfo.DropDownControl = this.popupMenuAdditionalFunctions;
            this.btnInfo.Location = new System.Drawing.Point(287, 218);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(60, 40);
            toolTipTitleItem1.Text = "zusätzliche Funktionen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnInfo.SuperTip = superToolTip1;
            this.btnInfo.TabIndex = 28;
            // 
            // popupMenuAdditionalFunctions
            // 
            this.popupMenuAdditionalFunctions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCharts)});
            this.popupMenuAdditionalFunctions.Manager = this.barManagerAdditionalFunctions;
            this.popupMenuAdditionalFunctions.Name = "popupMenuAdditionalFunctions";
            // 
            // barItemPrint
            // 
            this.barItemPrint.Caption = "Drucken";
            this.barItemPrint.Id = 0;
            this.barItemPrint.Name = "barItemPrint";
            this.barItemPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPrint_ItemClick);
            // 
            // barItemCharts
            // 
            this.barItemCharts.Caption = "Charts";
            this.barItemCharts.Id = 1;
            this.barItemCharts.Name = "barItemCharts";
            this.barItemCharts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCharts_ItemClick);
            // 
            // barManagerAdditionalFunctions
            // 
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlTop);
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlBottom);
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlLeft);
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlRight);
            this.barManagerAdditionalFunctions.Form = this;
            this.barManagerAdditionalFunctions.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemPrint,
            this.barItemCharts});
            this.barManagerAdditionalFunctions.MaxItemId = 7;
            // 
            // btnScanner
            // 
            this.btnScanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnScanner.Location = new System.Drawing.Point(53, 218);
            this.btnScanner.Name = "btnScanner";
            this.btnScanner.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Neue Datei von Scanner";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "wahlweise mit Texterkennung (OCR)";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem1);
            this.btnScanner.SuperTip = superToolTip2;
            this.btnScanner.TabIndex = 12;
            this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
            // 
            // grdSales
            // 
            this.grdSales.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdSales.Location = new System.Drawing.Point(229, 3);
            this.grdSales.MainView = this.GridViewSales;
            this.grdSales.Name = "grdSales";
            this.grdSales.Size = new System.Drawing.Size(229, 208);
            this.grdSales.TabIndex = 14;
            this.grdSales.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewSales});
            this.grdSales.Visible = false;
            // 
            // GridViewSales
            // 
            this.GridViewSales.GridControl = this.grdSales;
            this.GridViewSales.Name = "GridViewSales";
            this.GridViewSales.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewSales.OptionsView.ShowBands = false;
            this.GridViewSales.OptionsView.ShowGroupPanel = false;
            this.GridViewSales.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridViewSales_CustomDrawCell);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(372, 218);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Übernehmen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnCheck.SuperTip = superToolTip3;
            this.btnCheck.TabIndex = 22;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(418, 218);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Abbrechen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnCancel.SuperTip = superToolTip4;
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Location = new System.Drawing.Point(145, 218);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Löschen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnDelete.SuperTip = superToolTip5;
            this.btnDelete.TabIndex = 16;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(99, 218);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Bearbeiten";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnEdit.SuperTip = superToolTip6;
            this.btnEdit.TabIndex = 14;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew.Location = new System.Drawing.Point(7, 218);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Neu";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnNew.SuperTip = superToolTip7;
            this.btnNew.TabIndex = 10;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // grdDatas
            // 
            this.grdDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDatas.Location = new System.Drawing.Point(5, 3);
            this.grdDatas.MainView = this.GridView1;
            this.grdDatas.Name = "grdDatas";
            this.grdDatas.Size = new System.Drawing.Size(315, 208);
            this.grdDatas.TabIndex = 7;
            this.grdDatas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdDatas.DoubleClick += new System.EventHandler(this.grdDatas_DoubleClick);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdDatas;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // pnlSelection
            // 
            this.pnlSelection.BackColor = System.Drawing.Color.Transparent;
            this.pnlSelection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSelection.Controls.Add(this.cmbSelection);
            this.pnlSelection.Controls.Add(this.tvwDetails);
            this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSelection.Location = new System.Drawing.Point(0, 0);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size(159, 261);
            this.pnlSelection.TabIndex = 5;
            // 
            // cmbSelection
            // 
            this.cmbSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSelection.DataField = "";
            this.cmbSelection.DataSource = null;
            this.cmbSelection.DisplayMember = "";
            this.cmbSelection.EditValueAsSelected = false;
            this.cmbSelection.Location = new System.Drawing.Point(3, 3);
            this.cmbSelection.MaxLength = 0;
            this.cmbSelection.Name = "cmbSelection";
            this.cmbSelection.Properties.Appearance.Options.UseFont = true;
            this.cmbSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSelection.ReadOnly = false;
            this.cmbSelection.Size = new System.Drawing.Size(152, 21);
            this.cmbSelection.TabIndex = 8;
            this.cmbSelection.TypeCode = ZallaFen.Controls.IO.enuTypeCode.Integer;
            this.cmbSelection.ValueMember = "";
            this.cmbSelection.SelectedIndexChanged += new System.EventHandler(this.cmbSelection_SelectedIndexChanged);
            // 
            // tvwDetails
            // 
            this.tvwDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvwDetails.Appearance.FooterPanel.Options.UseFont = true;
            this.tvwDetails.Appearance.HeaderPanel.Options.UseFont = true;
            this.tvwDetails.Appearance.Row.Options.UseFont = true;
            this.tvwDetails.Appearance.SelectedRow.BackColor = System.Drawing.Color.SteelBlue;
            this.tvwDetails.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.tvwDetails.DisplayColumnFieldName = "";
            this.tvwDetails.HighlightSelectedNode = true;
            this.tvwDetails.Location = new System.Drawing.Point(0, 26);
            this.tvwDetails.Name = "tvwDetails";
            this.tvwDetails.SelectedNode = null;
            this.tvwDetails.Size = new System.Drawing.Size(155, 229);
            this.tvwDetails.TabIndex = 6;
            this.tvwDetails.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tvwDetails_AfterFocusNode);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(159, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(6, 261);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // frmArticlesDetails
            // 
            this.ClientSize = new System.Drawing.Size(621, 261);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlSelection);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "frmArticlesDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmArticlesDetails_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmArticlesDetails_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmArticlesDetails_KeyDown);
            this.pnlDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewSales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDatas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.pnlSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbSelection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvwDetails)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region " Events "

        /// <summary>
        /// Prepares the form: licence check, combo data, tree columns, starting category, context
        /// menus and popup images, then the individual post-open hook. The combo is filled from
        /// AppRoutines.ArticleDetailTreeTable and bound by its ID column.
        /// </summary>
        private void frmArticlesDetails_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.Text = "Info Center: " + mclsArticles.DescriptionLine1;

                // If the "Artikel Infocenter" licence check fails, the form is asked to close.
                if (!mclsAppSettings.DemoLicenceHandler("Artikel Infocenter"))
                {
                    this.Close();
                }

                this.cmbSelection.Properties.Items.Clear();

                System.Data.DataTable tbl = AppRoutines.ArticleDetailTreeTable(mclsAppSettings);

                // Articles without serial numbers lose the serial number category from the combo.
                // Select(...)[0] expects that row to be present in the table.
                if (!DataHandler.CBoolean(mclsArticles.IsSerialnumberable))
                {
                    tbl.Rows.Remove(tbl.Select("ID=" + cSelectionSerialnumbers.ToString())[0]);
                }

                // The combo is sorted by Description, so the list order does not follow the ID
                // values.
                tbl = SDTableHelper.OrderBy(tbl, "Description ASC");
                cmbSelection.DisplayMember = "Description";
                cmbSelection.ValueMember = "ID";
                cmbSelection.DataSource = tbl;

                this.tvwDetails.HighlightSelectedNode = true;
                this.tvwDetails.GenerateDefaultColumns();

                cmbSelection.Focus();
                // The starting category comes from miDefaultNode. Focus then moves to the tree, so
                // later node changes there reload the grid through tvwDetails_AfterFocusNode.
                this.SetComboSelection(miDefaultNode);

                tvwDetails.Focus();

                // Both grids get a standard context menu, and CorrectContextMenue below adapts the
                // one of grdDatas.
                grdDatas.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true);
                grdSales.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true);

                // DevExpress editor texts are localised through SDLocalizer. Localizer.Active is a
                // static setting, so this affects the whole application.
                DevExpress.XtraEditors.Controls.Localizer.Active = new ZallaFen.SDLocalizer();

                // Runs after the menus are assigned, because CorrectContextMenue reads
                // grdDatas.ContextMenuStrip.
                CorrectContextMenue();

                barManagerAdditionalFunctions.Images = mclsAppSettings.ImageList16;
                barItemPrint.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 45);
                barItemCharts.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 29);

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Escape either cancels an edit (staying in edit mode if CancelEdit refuses) or closes the
        /// form. Exceptions from either key path are ignored.
        /// </summary>
        private void frmArticlesDetails_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    e.Handled = true;
                    if (this.mbEditmode)
                    {
                        this.DetailsSwitchEditMode(!this.CancelEdit());
                    }
                    else
                    {
                        this.Close();
                    }
                }
                // Ctrl+F opens the filter search of grdDatas only while it is visible, so it does
                // nothing on the sales nodes.
                if ((e.Control && e.KeyCode == System.Windows.Forms.Keys.F) && grdDatas.Visible)
                {
                    SDGridHelper.FilterSearch(grdDatas);
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }

        private void barItemCharts_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.DisplayCharts();
        }

        private void barItemPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.DisplayAnalysis();
        }


        public void SetComboSelection(int iEntry)
        {
            ScreenHandler.ComboLocate(this.cmbSelection, iEntry);
        }


        /// <summary>
        /// Runs before the grid menu opens. The DMS attachment items are hidden first and shown
        /// only when the Links category and its "Alle" node are selected. "Datei freigeben"
        /// additionally needs a focused attachment whose LockID is not empty.
        /// </summary>
        private void strip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                TreeListNode selectedNode = tvwDetails.SelectedNode;

                var sTag = new ParamString("");

                var clsStrip = ((ContextMenuStrip)(sender));

                if (clsStrip.Items.ContainsKey("mnu_ShowAttachment_Details"))
                {
                    clsStrip.Items["Seperator2"].Visible = false;
                    clsStrip.Items["mnu_ShowAttachment_Details"].Visible = false;
                    clsStrip.Items["mnu_FreeAttachment"].Visible = false;
                }

                if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionLinks && selectedNode != null)
                {
                    sTag.String = (selectedNode.Tag.ToString());
                    if (Convert.ToInt32(sTag.GetValue("NodeType")) == cNodeTypeLinksAll)
                    {
                        if (clsStrip.Items.ContainsKey("mnu_ShowAttachment_Details"))
                        {
                            clsStrip.Items["Seperator2"].Visible = true;
                            clsStrip.Items["mnu_ShowAttachment_Details"].Visible = true;

                            if (this.CurrentRowIndex != -1)
                            {
                                string sID = GridView1.GetFocusedRowCellValue("IdAuto").ToString();
                                // The record read here stays in mclsFileAttachments after the menu
                                // closes.
                                mclsFileAttachments.Read(sID, ZallaFen.ExHandler.enuExHandling.DialogBox);

                                if (!string.IsNullOrEmpty(DataHandler.CString(mclsFileAttachments.LockID)))
                                {
                                    clsStrip.Items["mnu_FreeAttachment"].Visible = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// For attachment rows that are selected or focused, sets the background to the DMS edit
        /// colour (IdState 1) or the locked colour (IdState 2). Other rows and states keep their
        /// appearance.
        /// </summary>
        private void GridViewExternal_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {

            SDAdvBandedGridView GridView = sender as SDAdvBandedGridView;

            if (GridView.GetDataRow(e.RowHandle) != null)
            {
                System.Data.DataRow row = GridView.GetDataRow(e.RowHandle);

                if (row.Table.Columns.Contains("IdState") && row.Table.Columns.Contains("IdState"))
                {
                    switch (DataHandler.CInt(row["IdState"]))
                    {
                        case 1: // Bearbeitung

                            if (GridView.IsRowSelected(e.RowHandle) || (GridView.FocusedRowHandle == e.RowHandle))
                            {
                                e.Appearance.BackColor = FENTEVO.DMSFunctions.DMSEditColor;
                                return;
                            }
                            break;

                        case 2:

                            if (GridView.IsRowSelected(e.RowHandle) || (GridView.FocusedRowHandle == e.RowHandle))
                            {
                                e.Appearance.BackColor = FENTEVO.DMSFunctions.DMSLockedColor;
                            }
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Reloads the current node's data.
        /// </summary>
        private void mnu_Refresh_Click(object sender, System.EventArgs e)
        {
            this.DetailsDisplay();
        }

        private void mnu_ShowAttachment_Details_Click(object sender, System.EventArgs e)
        {
            DisplayExternalFileDetails();
        }

        /// <summary>
        /// Frees the focused attachment through DMSFunctions.FreeExternalFile and reloads. Without
        /// a focused row nothing happens.
        /// </summary>
        private void mnu_FreeAttachment_Click(object sender, System.EventArgs e)
        {
            if (this.CurrentRowIndex != -1)
            {
                string sId = GridView1.GetFocusedRowCellValue("IdAuto").ToString();
                // The record is read again here, so the action applies to the row focused at click
                // time.
                mclsFileAttachments.Read(sId, ZallaFen.ExHandler.enuExHandling.DialogBox);
                FENTEVO.DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings), mclsFileAttachments, mclsAppSettings.IsDMSModulInstalled);

                DetailsDisplay();
            }
        }

        /// <summary>
        /// Saves the layout of grdDatas under a name that includes the combo value and the user ID,
        /// so each category keeps its own layout. RestoreLayout reads the same name.
        /// </summary>
        private void saveLayoutItem_Click(Object sender, EventArgs e)
        {
            try
            {
                string sFile = AppSettings.AppPath + @"\Layout\" + this.grdDatas.Name + "_" + DataHandler.CInt(cmbSelection.SelectedValue).ToString() + "_" + grdDatas.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                AppRoutines.SaveGridLayout(this.grdDatas, sFile);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Reloads the saved layout for the current category on request, passing an empty user ID
        /// where RestoreLayout passes the user's ID.
        /// </summary>
        private void restoreLayoutItem_Click(Object sender, EventArgs e)
        {
            try
            {
                string sFile = AppSettings.AppPath + @"\Layout\" + this.grdDatas.Name + "_" + DataHandler.CInt(cmbSelection.SelectedValue).ToString() + "_" + grdDatas.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                AppRoutines.ReloadGridLayout(this.grdDatas, "", sFile);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Deletes the current category's layout file if it exists. The current columns stay until
        /// the next SetupGrid.
        /// </summary>
        private void deleteLayoutItem_Click(Object sender, EventArgs e)
        {
            try
            {
                string sFile = AppSettings.AppPath + @"\Layout\" + this.grdDatas.Name + "_" + DataHandler.CInt(cmbSelection.SelectedValue).ToString() + "_" + grdDatas.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                if (File.Exists(sFile))
                {
                    File.Delete(sFile);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Opens the help page and marks the request handled.
        /// </summary>
        private void frmArticlesDetails_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "infocenterartikel.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Reloads only when the tree has focus. Selections made elsewhere in code, as in
        /// cmbSelection_SelectedIndexChanged, call DetailsDisplay themselves.
        /// </summary>
        private void tvwDetails_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            if (tvwDetails.Focused)
            {
                this.DetailsDisplay();
            }
        }

        /// <summary>
        /// Keeps the visible grid fitted to the panel after a resize.
        /// </summary>
        private void pnlDetails_Resize(object sender, System.EventArgs e)
        {
            this.DetailframeMaximize();
        }

        /// <summary>
        /// New button: runs DetailsEdit in add mode.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            this.DetailsEdit(true);
        }

        /// <summary>
        /// Edit passes bEditAttachment true, so attachments open for editing, unlike a
        /// double-click.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            this.DetailsEdit(false, false, true);
        }

        /// <summary>
        /// The scanner path is used only in the Links category.
        /// </summary>
        private void btnScanner_Click(object sender, EventArgs e)
        {
            if (DataHandler.CInt(cmbSelection.SelectedValue) == cSelectionLinks)
            {
                this.DetailsEdit(true, true, false);
            }
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            this.DetailsDelete();
        }

        /// <summary>
        /// Same as Escape: cancel the edit when editing, otherwise close the form.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (mbEditmode)
            {
                this.DetailsSwitchEditMode(!this.CancelEdit());
            }
            else
            {
                this.Close();
            }
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            this.DisplayAnalysis();
        }


        /// <summary>
        /// Saves through DetailsUpdate; the result is not used.
        /// </summary>
        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            this.DetailsUpdate();
        }

        private void btnCharts_Click(object sender, System.EventArgs e)
        {
            this.DisplayCharts();
        }

        /// <summary>
        /// On a category change: rebuild the tree, select its first node, load the grid and move
        /// focus to the tree. Exceptions are swallowed.
        /// </summary>
        private void cmbSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.DisplayTreeview("");
                if (this.tvwDetails.Nodes.Count > 0)
                {
                    tvwDetails.SelectedNode = tvwDetails.Nodes[0];
                }

                this.DetailsDisplay();

                this.tvwDetails.Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Places pnlDetails directly right of the splitter and sizes it to the remaining form
        /// width minus 8 pixels. For example, a form 800 pixels wide with the splitter's right edge
        /// at 165 gives a panel 627 wide.
        /// </summary>
        private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            try
            {
                this.pnlDetails.Left = this.splitter1.Left + this.splitter1.Width;
                this.pnlDetails.Width = this.Width - (splitter1.Right + 8);
            }
            catch
            {
            }
        }

        #endregion

        #region " Grid Events "

        /// <summary>
        /// Bars are drawn only in the year columns of the first twelve rows, the months. The total
        /// row at handle 12 and the month name column keep the default painting.
        /// </summary>
        private void GridViewSales_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName != "Monthname" && e.RowHandle < 12)
            {
                e.Handled = DrawBar(e.Bounds, e.RowHandle, e.Column, DataHandler.CDouble(e.CellValue), e.Graphics, e.Appearance.Font);
            }
        }

        /// <summary>
        /// Double-click opens the focused row; attachments open for viewing rather than editing.
        /// </summary>
        private void grdDatas_DoubleClick(object sender, EventArgs e)
        {
            DetailsEdit(false);
        }

        #endregion
    }


}
