/*
 * Runs a Windows Forms dialog that moves a quantity of one article from one stockroom to another,
 * optionally into a different company, and books the matching outgoing and incoming stock
 * movements. The user enters or searches an article number; ArticleReadAndDisplay loads the
 * article through the shared Articles object and fills the stock grid through ArticleDisplayStock.
 * The confirm button calls StartProcess, which validates the inputs through the DXErrorProvider.
 * It then draws stock from the source record, adds or updates the target record and writes two
 * movements per pass through AddMovement, all inside one database transaction. That transaction is
 * committed only when the moved total equals the requested quantity.
 */
using System;
using AlneZo;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TorriZa;
using ZenlaVik.Tables;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZallaFen.Controls.Scheduling;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Data.OleDb;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using ZallaFen.DymoLabelPrinting;
using SDEventHandler;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;

namespace ZenlaVik
{
    /// <summary>
    /// Form for stock transfers; mclsArticles is the one article object that the display, the
    /// validation and the booking methods all read from.
    /// </summary>
    public class frmStockTransfer: DevExpress.XtraEditors.XtraForm
    {
        #region properties & local variables

        /// <summary>
        /// Article number set by the caller before the form loads; when it is not empty, the Load
        /// handler reads that article and jumps straight to the target stockroom.
        /// </summary>
        public string mbDefaultIdArticle = "";
        /// <summary>
        /// Application context passed to the constructor; it supplies the connection, the current
        /// company and user, settings, messages and exception handling.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Current article, loaded by ArticleReadAndDisplay; StartProcess takes its ID, purchase
        /// measure and purchase price for the stock query and the movements.
        /// </summary>
        private Articles mclsArticles;
        /// <summary>
        /// Handler used only by the Load handler; every other method reports through the ExHandler
        /// of mclsAppSettings.
        /// </summary>
        private ZallaFen.ExHandler mclsExHandler = new ZallaFen.ExHandler();
        /// <summary>
        /// Dark grey text colour for stock rows that belong to a company other than the current
        /// one, used by SetupGrid and GridView1_RowCellStyle.
        /// </summary>
        private Color mForeColor = Color.FromArgb(70, 70, 70);

        #endregion

        #region Constructors
        public frmStockTransfer(AppSettings clsX)
        {
            // The context must be stored before anything else, because each following step reads
            // it.
            this.mclsAppSettings = clsX;
            // Called before InitializeComponent, so the settings are applied to the form before
            // the designer creates its controls.
            this.mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            // Called after InitializeComponent, because this setup acts on the controls that now
            // exist.
            this.mclsAppSettings.SetupForm(this);
            // The article object is bound to the shared connection, which is also the connection
            // StartProcess opens its transaction on.
            this.mclsArticles = new Articles(this.mclsAppSettings.Connection);
        }
        #endregion

        #region Form Methods
        /// <summary>
        /// Supplies a custom border painter that uses the global default WinForms font.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Reports whether any control on the form holds unsaved changes, as worked out by
        /// ScreenHandler.
        /// </summary>
        private bool IsModified
        {
            get { return ZallaFen.ScreenHandler.IsModified(this); }
        }

        /// <summary>
        /// Rebuilds the stock grid columns from scratch and then applies any layout the user saved;
        /// Load calls it once, before an article is displayed.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                // *** Define Grid ***
                // Clear present values
                this.gridBand1.Columns.Clear();
                // Both collections are cleared first, so calling this again does not add duplicate
                // columns.
                this.GridView1.Columns.Clear();


                // Add columns
                if ( mclsAppSettings.IniValues.Program_StockUseAllCompanies == true)
                {
                    // Company columns exist only in all-companies mode, which matches the column
                    // list ArticleDisplayStock selects in that mode.
                    SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdCompany", "Mandant ID", true, 40, false));
                    // Greys each whole row whose IdCompany differs from the current company; for
                    // example, with current company 1, a row for company 2 gets a light grey
                    // background.
                    DevExpress.XtraGrid.StyleFormatCondition condition1 = new DevExpress.XtraGrid.StyleFormatCondition();
                    condition1.Appearance.ForeColor = this.mForeColor;
                    condition1.Appearance.Options.UseForeColor = true;
                    condition1.Appearance.BackColor = Color.LightGray;
                    condition1.Appearance.Options.UseBackColor = true;
                    condition1.ApplyToRow = true;
                    // The condition is tied to the IdCompany column, so it can only be built after
                    // that column has been added.
                    condition1.Column = this.GridView1.Columns["IdCompany"];
                    condition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.NotEqual;
                    condition1.Value1 = this.mclsAppSettings.IdCompany;
                    GridView1.FormatConditions.Add(condition1);

                    SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("CompanyName", "Mandant", true, 100, false));
                }

                // Stockroom number, stockroom name and quantity are always shown; their field
                // names must match the column list used in ArticleDisplayStock.
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdStockRoom", "Lager ID", true, 40, false));
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Stockroom", "Lager", true, 100, false));

                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Stock", "Menge", true, 80, false));
                // Bands
                this.GridView1.Bands.AddRange(new GridBand[] { this.gridBand1 });

                // Restore Layout
                if (this.mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    // Layout path per grid, form and user, for example
                    // AppPath\Layout\grdRecords_frmStockTransfer_<UserId>.xml.
                    string msGridLayoutFile = AppSettings.AppPath + @"\Layout\" + this.grdRecords.Name + "_" + this.grdRecords.FindForm().Name.ToString() + "_" + this.mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(this.grdRecords, msGridLayoutFile, false);
                }
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Reads the article whose number is in the text box, shows its two description lines,
        /// presets the source stockroom from the article's default stockroom and loads the stock
        /// grid. It returns true on success. On failure the caller's iOnEx decides, through
        /// HandleException, how the error surfaces, and the method returns false if control comes
        /// back.
        /// </summary>
        private bool ArticleReadAndDisplay(ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                // The read always throws when it fails, so a missing article skips all display
                // steps and goes to the handler below.
                mclsArticles.Read(this.ptxtArticleNr.Text, ZallaFen.ExHandler.enuExHandling.Throw);
                this.lblDescriptionLine1.Text = mclsArticles.DescriptionLine1.ToString();
                this.lblDescriptionLine2.Text = mclsArticles.DescriptionLine2.ToString();
                // The source stockroom starts as the article's default stockroom, and the user can
                // change it afterwards.
                this.cmbIdStockRoomFrom.Text = ZallaFen.DataHandler.CString(mclsArticles.IdStockRoom);
                this.ArticleDisplayStock(mclsArticles.ID.ToString(), iOnEx);
                return true;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Queries the stock rows of the given article, keeps only the displayed columns and binds
        /// them to the grid. Returns true on success, or false when HandleException lets control
        /// come back.
        /// </summary>
        private bool ArticleDisplayStock(string sIdArticle, ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                string sIdCompany = "";
                string msColumns = "IdStockRoom, Stockroom, Stock";

                // In single-company mode the query is limited to the current company. In
                // all-companies mode the company argument stays empty and two company columns are
                // put in front, giving "IdCompany, CompanyName,IdStockRoom, Stockroom, Stock".
                if (this.mclsAppSettings.IniValues.Program_StockUseAllCompanies == false)
                {
                    sIdCompany = this.mclsAppSettings.IdCompany.ToString();
                }
                else
                {
                    msColumns = "IdCompany, CompanyName," + msColumns;
                }

                // SDTableHelper.Select is called with empty filter and sort arguments, so it only
                // narrows the queried table to the listed columns.
                DataTable dtbX = SDTableHelper.Select(mclsArticles.Stock.Query(sIdArticle, sIdCompany, ZallaFen.ExHandler.enuExHandling.Throw), "", "", msColumns);
                this.grdRecords.DataSource = dtbX;
                // Clears the selection so that no row is highlighted after a reload.
                this.GridView1.ClearSelection();
                return true;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Opens the article search dialog, prefilled with the current text. When a result is
        /// chosen, it loads that article and moves focus to the source stockroom.
        /// </summary>
        private void SearchArticle()
        {
            try
            {
                // Suchfunktion aufrufen
                string msDefaultValue = this.ptxtArticleNr.Text;
                // The second constructor argument is true only when the text box already holds a
                // value to search for.
                frmArticlesSearching frmArticleSearch = new frmArticlesSearching((this.mclsAppSettings), String.IsNullOrEmpty(msDefaultValue) == false) {msDefaultValue = msDefaultValue};
                frmArticleSearch.ShowDialog();
                string sSelectedID = frmArticleSearch.SelectedID;
                // SelectedID is read before Dispose, because the dialog is no longer used after it
                // is disposed.
                frmArticleSearch.Dispose();
                // An empty SelectedID means the search was closed without a choice, and the
                // current input is then left unchanged.
                if (sSelectedID != "")
                {
                    this.ptxtArticleNr.Text = sSelectedID;
                    this.ArticleReadAndDisplay(ZallaFen.ExHandler.enuExHandling.Throw);
                    this.cmbIdStockRoomFrom.Focus();
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Resets the article number, the descriptions, the source stockroom and the grid, so that
        /// no stale article data stays on screen.
        /// </summary>
        private void ClearArticle(ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                this.ptxtArticleNr.Text = "";
                this.lblDescriptionLine1.Text = "";
                this.lblDescriptionLine2.Text = "";
                this.cmbIdStockRoomFrom.Text = "";
                this.grdRecords.DataSource =null;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
            }
        }

        /// <summary>
        /// Marks a control as invalid and gives it focus; StartProcess checks HasErrors afterwards
        /// to decide whether to book anything.
        /// </summary>
        private void SetError(Control ctlX, string errorMessage)
        {
            this.dxErrorProvider.SetError(ctlX, errorMessage);
            // When several checks fail, each call moves focus again, so the last failing control
            // ends up focused.
            ctlX.Focus();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The company label and the company combo box follow the change-company check box, which
        /// means they are shown only while it is checked.
        /// </summary>
        private void SetCompanyVisible()
        {
            lblCompany.Visible = pchkChangeCompany.Checked;
            pcmbIdCompany.Visible = lblCompany.Visible;
        }

        /// <summary>
        /// Validates the transfer, then moves stock and books movements inside one transaction. A
        /// number of passes up to the count of positive source stock rows is run, and each pass
        /// takes what it can from the source record and adds it to the target record. Example:
        /// transferring 10 from a record holding 25 takes one pass; the source becomes 15, the
        /// target gains 10, and movements of -10 and +10 are written.
        /// </summary>
        private void StartProcess()
        {
            // Declared outside the try block, so the catch block can roll back a transaction that
            // has been started.
            IDbTransaction clsTransaction = null;

            try
            {
                // Errors left from an earlier attempt are cleared, so that HasErrors only reflects
                // this run.
                this.dxErrorProvider.ClearErrors();

                string sArticleId = this.ptxtArticleNr.Text;
                // Without an article number, nothing is validated; the user is asked instead
                // whether to close the form (see the else branch).
                if (sArticleId != "")
                {
                    string sFromStockId = this.cmbIdStockRoomFrom.Text;
                    string sToStockId = this.cmbIdStockRoomTo.Text;

                    if (String.IsNullOrEmpty(sFromStockId))
                    {
                        SetError(this.cmbIdStockRoomFrom.TextBox, "kein Lager gewählt");
                    }
                    if (String.IsNullOrEmpty(sToStockId))
                    {
                        SetError(this.cmbIdStockRoomTo.TextBox, "kein Lager gewählt");
                    }
                    // The same stockroom is allowed as source and target only when the stock also
                    // changes company.
                    if (sToStockId == sFromStockId && pchkChangeCompany.Checked == false)
                    {
                        SetError(this.cmbIdStockRoomFrom.TextBox, "Lager identisch");
                        SetError(this.cmbIdStockRoomTo.TextBox, "Lager identisch");
                    }

                    // A quantity of zero, including an empty field converted by CDouble, is
                    // flagged as missing.
                    double dblQuantity = DataHandler.CDouble(this.ptxtQuantity.EditValue);
                    if (dblQuantity == 0)
                    {
                        SetError(this.ptxtQuantity, "keine Menge gewählt");
                    }

                    if (pchkChangeCompany.Checked && String.IsNullOrEmpty(pcmbIdCompany.Text))
                    {
                        SetError(this.pcmbIdCompany.TextBox, "kein Mandant gewählt");
                    }

                    // check if movement possible
                    string sIdCompany = this.mclsAppSettings.IdCompany.ToString();
                    // Stock is queried for the current company only, so the source sums and source
                    // rows below never include other companies.
                    DataTable dtbItems = mclsArticles.Stock.Query(mclsArticles.ID.ToString(), sIdCompany, ExHandler.enuExHandling.Throw);
                    double dblSourceStockroomSum = 0;
                    if (!string.IsNullOrEmpty(sFromStockId))
                    {
                        // Adds up Stock over all rows of the source stockroom; for example, rows
                        // of 6 and 4 give 10. The sum is 0 when no stockroom is chosen.
                        dblSourceStockroomSum = DataHandler.CDouble(dtbItems.Compute("SUM(Stock)", "IdStockRoom='" + sFromStockId + "'"));
                    };
                    double dblDestinationStockroomSum = 0;
                    if (!string.IsNullOrEmpty(sToStockId))
                    {
                        dblDestinationStockroomSum = DataHandler.CDouble(dtbItems.Compute("SUM(Stock)", "IdStockRoom='" + sToStockId + "'"));
                    }

                    // With the sum example above, asking for 12 is rejected here, while asking for
                    // 10 passes.
                    if (dblQuantity > dblSourceStockroomSum)
                    {
                        SetError(this.ptxtQuantity, "Die umzubuchende Menge (" + DataHandler.FormatValue(dblQuantity, ZallaFen.DataTypes.enuSDTypeCodes.Decimal) + ") kann nicht größer als die Lagermenge (" + DataHandler.FormatValue(dblSourceStockroomSum, ZallaFen.DataTypes.enuSDTypeCodes.Decimal) + ") sein !");
                    }
                    
                    // Booking runs only when no check above has set an error.
                    if (this.dxErrorProvider.HasErrors == false)
                    {
                        double dblMovedQuantity = 0;
                        // Both movements of each pass use the purchase measure and the purchase
                        // price of the article.
                        string sIdMeasure = DataHandler.CString(mclsArticles.PurchaseMeasure);
                        double dblPrice = DataHandler.CDouble(mclsArticles.PurchasePrice);

                        // Selektieren der einzelnen Loskagerbereiche
                        DataRow[] foundRows = dtbItems.Select("IdStockRoom='" + sFromStockId + "' AND Stock > 0");

                        // Every write below goes through this transaction, so the whole transfer
                        // either commits or rolls back together.
                        clsTransaction = mclsAppSettings.Connection.BeginTransaction();
                        // The stock and movement objects are bound to the transaction and share
                        // one connection with it.
                        Articles_Stock clsStock = new Articles_Stock(this.mclsAppSettings.Connection, clsTransaction);
                        Articles_Movements clsMovements = new Articles_Movements(this.mclsAppSettings.Connection, clsTransaction);

                        // Von diesen Lagerbereichen Mengen entnehmen bis die komplett Ìumzubuchende Menge erreicht ist.
                        for (int i = 0; i < foundRows.Length; i++)
                        {
                            double dblRemoveQuantity = 0;
                            int iIdCompanyFrom = 0;

                            // Stops as soon as the requested quantity has been reached, so later
                            // source rows are left untouched.
                            if (dblMovedQuantity >= dblQuantity) { break; }

                            // Each pass reads the stock record keyed by current company, article
                            // and source stockroom; foundRows only bounds how many passes run.
                            clsStock.Read(ZallaFen.DataHandler.CInt(sIdCompany), sArticleId, sFromStockId, ExHandler.enuExHandling.Throw);
                            iIdCompanyFrom = ZallaFen.DataHandler.CInt(clsStock.IdCompany);
                            // If the record covers the rest, only the rest is taken. For example,
                            // with 10 requested and 3 already moved, 7 is taken from a record
                            // holding 9, which leaves 2.
                            if (ZallaFen.DataHandler.CDouble(clsStock.Stock) >= (dblQuantity - dblMovedQuantity))
                            {
                                dblRemoveQuantity = dblQuantity - dblMovedQuantity;
                                dblMovedQuantity = dblMovedQuantity + dblRemoveQuantity;
                                // A record that would drop to exactly 0 is deleted rather than
                                // kept with a zero quantity.
                                if (ZallaFen.DataHandler.CDouble(clsStock.Stock) - dblRemoveQuantity == 0)
                                {
                                    clsStock.Delete(false);
                                }
                                else
                                {
                                    clsStock.Edit();
                                    clsStock.Stock = ZallaFen.DataHandler.CDouble(clsStock.Stock) - (dblRemoveQuantity);
                                    clsStock.Update();
                                }

                            }
                            else
                            {
                                // If the record holds less than the rest, all of it is taken and
                                // the record is deleted. For example, 6 taken towards 10 leaves 4
                                // for a later pass.
                                dblRemoveQuantity = ZallaFen.DataHandler.CDouble(clsStock.Stock);
                                dblMovedQuantity = dblMovedQuantity + dblRemoveQuantity;
                                clsStock.Delete(false);
                            }

                            // Movement out
                            this.AddMovement(clsMovements, sArticleId, this.lblDescriptionLine1.Text, this.lblDescriptionLine2.Text, sIdMeasure, dblPrice, sFromStockId, iIdCompanyFrom , dblRemoveQuantity * -1);

                            // Menge aufs Ziel-Lager buchen
                            int iIdCompanyTo = iIdCompanyFrom;
                            // In change-company mode the company ID comes from the text of the
                            // company combo box; otherwise the target record stays in the source
                            // company.
                            if (this.pchkChangeCompany.Checked)
                            {
                                iIdCompanyTo = DataHandler.CInt(this.pcmbIdCompany.Text);
                            }

                            // The same stock object is reused for the target record. Ignore lets a
                            // missing record return false, so that a new record is created instead
                            // of raising an error.
                            bool bExists = clsStock.Read(iIdCompanyTo, sArticleId, sToStockId, ExHandler.enuExHandling.Ignore);
                            if (bExists)
                            {
                                clsStock.Edit();
                                clsStock.Stock = ZallaFen.DataHandler.CDouble(clsStock.Stock) + (dblRemoveQuantity);
                            }
                            else
                            {
                                // A new target record gets company, article, stockroom and the
                                // quantity moved in this pass.
                                clsStock.Add();
                                clsStock.IdCompany = iIdCompanyTo;
                                clsStock.IdArticle = sArticleId;
                                clsStock.IdStockRoom = sToStockId;
                                clsStock.Stock = dblRemoveQuantity;
                            }
                            // One Update saves both cases, whether the record was edited or newly
                            // added.
                            clsStock.Update();

                            // Movement in
                            this.AddMovement(clsMovements, sArticleId, this.lblDescriptionLine1.Text, this.lblDescriptionLine2.Text, sIdMeasure, dblPrice, sToStockId, iIdCompanyTo, dblRemoveQuantity);

                        }
                        // If the passes could not make up the full quantity (for example, 6 moved
                        // of 10), everything done in this transaction is undone.
                        if (dblMovedQuantity != dblQuantity)
                        {
                            clsTransaction.Rollback();
                            this.mclsAppSettings.DisplayMessage("Fehler in Lagerumbuchung !");
                        }
                        else
                        {
                            // After the commit the grid is reloaded, and the quantity and target
                            // stockroom are reset for the next transfer of the same article.
                            clsTransaction.Commit();
                            this.mclsAppSettings.DisplayMessage("Lagerumbuchung durchgeführt !");
                            this.ArticleDisplayStock(mclsArticles.ID.ToString(), ExHandler.enuExHandling.Throw);
                            this.ptxtQuantity.EditValue = 0;
                            this.cmbIdStockRoomTo.Text = "";
                            this.ptxtArticleNr.Focus();
                        }
                    }
                    else
                    {
                        this.mclsAppSettings.DisplayMessage("Bitte zuerst Validationsfehler korrigieren !");
                    }

                }
                else
                {
                    // This branch is only reached when no article number was entered.
                    if (this.mclsAppSettings.DisplayDialog("Kein Artikel gewählt !" + Environment.NewLine + "Wollen Sie die Lagerumbuchung verlassen ?", "Fenster schließen", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Rolls back only if the exception came after BeginTransaction; earlier failures
                // had opened no transaction.
                if (clsTransaction != null)
                {
                    clsTransaction.Rollback();
                }

                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Writes one movement record through the transaction-bound object. The sign of dblQuantity
        /// marks the direction: a negative value books stock out and a positive value books stock
        /// in.
        /// </summary>
        private void AddMovement(Articles_Movements clsMovements, string sIdArticle, string sDescriptionLine1, string sDescriptionLine2, string sMeasure, double dblPrice, string sIdSockroom, int iIdCompany, double dblQuantity)
        {
            // Artikel buchen
            clsMovements.Add();
            clsMovements.IdCompany = iIdCompany;
            // Positive quantities are flagged as purchases (1); zero and negative quantities are
            // flagged with 0.
            if (dblQuantity > 0)
            {
                clsMovements.IsPurchase = 1;
            }
            else
            {
                clsMovements.IsPurchase = 0;
            }
            // Document type and document ID are both 0, because a transfer is not tied to any
            // document.
            clsMovements.IdDocType = 0;
            clsMovements.IdDoc = 0;
            clsMovements.IdClerk = this.mclsAppSettings.UserId;
            // Each movement is stamped with the local time at the moment it is written, so the two
            // movements of one pass may differ slightly.
            clsMovements.DateOfMovement = DateTime.Now;
            clsMovements.IdArticle = sIdArticle;
            clsMovements.DescriptionLine1 = sDescriptionLine1;
            clsMovements.DescriptionLine2 = sDescriptionLine2;
            clsMovements.Quantity = dblQuantity;
            clsMovements.Measure = sMeasure;
            clsMovements.IdStockRoom = sIdSockroom;
            clsMovements.PiecePrice = dblPrice;
            clsMovements.Remark = "Lagerumbuchung";
            clsMovements.Update();
        }


        #endregion

        #region Dispose Methods

        /// <summary>
        /// Dispose aller im Formular genutzten Ressourcen
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // pass registry settings to generic database
            this.mclsAppSettings.SetIniFormValues(this);

            // Form values are saved to the settings store first, while the controls still exist;
            // after that the designer components are released.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private BarManager barManagerAdditionalFunctions;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private SimpleButton btnCheck;
        private SimpleButton btnCancel;
        private SDCombiBox cmbIdStockRoomFrom;
        private System.Windows.Forms.Label lblIdStockRoom;
        private SDCalcEdit ptxtQuantity;
        private SDTextBox ptxtArticleNr;
        private System.Windows.Forms.Label lblDescriptionLine2;
        private System.Windows.Forms.Label lblDescriptionLine1;
        private System.Windows.Forms.Label lblMenge;
        private SimpleButton btnSearchArticle;
        private System.Windows.Forms.Label lblArtikelNr;
        private SDCombiBox cmbIdStockRoomTo;
        private System.Windows.Forms.Label label1;
        private DropDownButton btnAdditionalFunctions;
        private BarLargeButtonItem barItemDispo;
        private BarLargeButtonItem barItemMatrix;
        private BarLargeButtonItem barItemStock;
        private BarLargeButtonItem barItemDeeplink;
        private PopupMenu popupMenuAdditionalFunctions;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private AdvBandedGridView GridView1;
        private SDGridBand gridBand1;
        private DXErrorProvider dxErrorProvider;
        private SDCombiBox pcmbIdCompany;
        private System.Windows.Forms.Label lblCompany;
        private SDCheckBox pchkChangeCompany;
        private BarLargeButtonItem barItemLastUses;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and places the controls and wires their events: the check button runs
        /// StartProcess, the article box reloads the article on Leave, and the popup menu opens the
        /// related article dialogs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cmbIdStockRoomFrom = new SDCombiBox();
            this.lblIdStockRoom = new System.Windows.Forms.Label();
            this.ptxtQuantity = new SDCalcEdit();
            this.ptxtArticleNr = new SDTextBox();
            this.lblDescriptionLine2 = new System.Windows.Forms.Label();
            this.lblDescriptionLine1 = new System.Windows.Forms.Label();
            this.lblMenge = new System.Windows.Forms.Label();
            this.btnSearchArticle = new DevExpress.XtraEditors.SimpleButton();
            this.lblArtikelNr = new System.Windows.Forms.Label();
            this.cmbIdStockRoomTo = new SDCombiBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAdditionalFunctions = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuAdditionalFunctions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barItemDispo = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemMatrix = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemStock = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemDeeplink = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemLastUses = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barManagerAdditionalFunctions = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.pchkChangeCompany = new SDCheckBox();
            this.pcmbIdCompany = new SDCombiBox();
            this.lblCompany = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkChangeCompany.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(548, 249);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Übernehmen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnCheck.SuperTip = superToolTip5;
            this.btnCheck.TabIndex = 70;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(594, 249);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Abbrechen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnCancel.SuperTip = superToolTip6;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbIdStockRoomFrom
            // 
            this.cmbIdStockRoomFrom.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbIdStockRoomFrom.Appearance.Options.UseBackColor = true;
            this.cmbIdStockRoomFrom.Appearance.Options.UseFont = true;
            this.cmbIdStockRoomFrom.DataField = "IdStockRoom";
            this.cmbIdStockRoomFrom.DataSource = null;
            this.cmbIdStockRoomFrom.DisplayMember = "";
            this.cmbIdStockRoomFrom.Location = new System.Drawing.Point(106, 101);
            this.cmbIdStockRoomFrom.Margin = new System.Windows.Forms.Padding(1);
            this.cmbIdStockRoomFrom.Modified = false;
            this.cmbIdStockRoomFrom.Name = "cmbIdStockRoomFrom";
            this.cmbIdStockRoomFrom.ReadOnly = false;
            this.cmbIdStockRoomFrom.Size = new System.Drawing.Size(207, 26);
            this.cmbIdStockRoomFrom.SizeCombo = ((ushort)(85));
            this.cmbIdStockRoomFrom.TabIndex = 40;
            this.cmbIdStockRoomFrom.ValueMember = "";
            // 
            // lblIdStockRoom
            // 
            this.lblIdStockRoom.Location = new System.Drawing.Point(12, 103);
            this.lblIdStockRoom.Name = "lblIdStockRoom";
            this.lblIdStockRoom.Size = new System.Drawing.Size(88, 17);
            this.lblIdStockRoom.TabIndex = 923;
            this.lblIdStockRoom.Text = "Von Lager";
            this.lblIdStockRoom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtQuantity
            // 
            this.ptxtQuantity.DataField = "Quantity";
            this.ptxtQuantity.Location = new System.Drawing.Point(106, 159);
            this.ptxtQuantity.MaxLength = 0;
            this.ptxtQuantity.Name = "ptxtQuantity";
            this.ptxtQuantity.Properties.Appearance.Options.UseFont = true;
            this.ptxtQuantity.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtQuantity.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F11))));
            this.ptxtQuantity.Size = new System.Drawing.Size(80, 21);
            this.ptxtQuantity.TabIndex = 60;
            this.ptxtQuantity.TypeCode = 0;
            // 
            // ptxtArticleNr
            // 
            this.ptxtArticleNr.DataField = "IdArticle";
            this.ptxtArticleNr.Location = new System.Drawing.Point(106, 23);
            this.ptxtArticleNr.MaxLength = 15;
            this.ptxtArticleNr.Name = "ptxtArticleNr";
            this.ptxtArticleNr.Properties.Appearance.Options.UseFont = true;
            this.ptxtArticleNr.Properties.MaxLength = 15;
            this.ptxtArticleNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtArticleNr.Size = new System.Drawing.Size(110, 21);
            this.ptxtArticleNr.TabIndex = 10;
            this.ptxtArticleNr.TypeCode = 0;
            this.ptxtArticleNr.Leave += new System.EventHandler(this.ptxtArticleNr_Leave);
            // 
            // lblDescriptionLine2
            // 
            this.lblDescriptionLine2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDescriptionLine2.Location = new System.Drawing.Point(15, 72);
            this.lblDescriptionLine2.Name = "lblDescriptionLine2";
            this.lblDescriptionLine2.Size = new System.Drawing.Size(298, 21);
            this.lblDescriptionLine2.TabIndex = 922;
            // 
            // lblDescriptionLine1
            // 
            this.lblDescriptionLine1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDescriptionLine1.Location = new System.Drawing.Point(15, 52);
            this.lblDescriptionLine1.Name = "lblDescriptionLine1";
            this.lblDescriptionLine1.Size = new System.Drawing.Size(298, 21);
            this.lblDescriptionLine1.TabIndex = 921;
            // 
            // lblMenge
            // 
            this.lblMenge.Location = new System.Drawing.Point(12, 162);
            this.lblMenge.Name = "lblMenge";
            this.lblMenge.Size = new System.Drawing.Size(88, 17);
            this.lblMenge.TabIndex = 920;
            this.lblMenge.Text = "Menge";
            // 
            // btnSearchArticle
            // 
            this.btnSearchArticle.Location = new System.Drawing.Point(220, 23);
            this.btnSearchArticle.Name = "btnSearchArticle";
            this.btnSearchArticle.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem7.Text = "Artikel suchen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnSearchArticle.SuperTip = superToolTip7;
            this.btnSearchArticle.TabIndex = 20;
            this.btnSearchArticle.TabStop = false;
            this.btnSearchArticle.Text = "...";
            this.btnSearchArticle.Click += new System.EventHandler(this.btnSearchArticle_Click);
            // 
            // lblArtikelNr
            // 
            this.lblArtikelNr.Location = new System.Drawing.Point(12, 26);
            this.lblArtikelNr.Name = "lblArtikelNr";
            this.lblArtikelNr.Size = new System.Drawing.Size(104, 17);
            this.lblArtikelNr.TabIndex = 917;
            this.lblArtikelNr.Text = "Artikel-Nr.";
            // 
            // cmbIdStockRoomTo
            // 
            this.cmbIdStockRoomTo.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbIdStockRoomTo.Appearance.Options.UseBackColor = true;
            this.cmbIdStockRoomTo.Appearance.Options.UseFont = true;
            this.cmbIdStockRoomTo.DataField = "IdStockRoom";
            this.cmbIdStockRoomTo.DataSource = null;
            this.cmbIdStockRoomTo.DisplayMember = "";
            this.cmbIdStockRoomTo.Location = new System.Drawing.Point(106, 130);
            this.cmbIdStockRoomTo.Margin = new System.Windows.Forms.Padding(1);
            this.cmbIdStockRoomTo.Modified = false;
            this.cmbIdStockRoomTo.Name = "cmbIdStockRoomTo";
            this.cmbIdStockRoomTo.ReadOnly = false;
            this.cmbIdStockRoomTo.Size = new System.Drawing.Size(207, 26);
            this.cmbIdStockRoomTo.SizeCombo = ((ushort)(85));
            this.cmbIdStockRoomTo.TabIndex = 50;
            this.cmbIdStockRoomTo.ValueMember = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 132);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 17);
            this.label1.TabIndex = 925;
            this.label1.Text = "Zu Lager";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAdditionalFunctions
            // 
            this.btnAdditionalFunctions.DropDownControl = this.popupMenuAdditionalFunctions;
            this.btnAdditionalFunctions.Location = new System.Drawing.Point(257, 23);
            this.btnAdditionalFunctions.Name = "btnAdditionalFunctions";
            this.btnAdditionalFunctions.Size = new System.Drawing.Size(56, 20);
            toolTipTitleItem8.Text = "Zusätzliche Funktionen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnAdditionalFunctions.SuperTip = superToolTip8;
            this.btnAdditionalFunctions.TabIndex = 30;
            this.btnAdditionalFunctions.Click += new System.EventHandler(this.btnAdditionalFunctions_Click);
            // 
            // popupMenuAdditionalFunctions
            // 
            this.popupMenuAdditionalFunctions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDispo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMatrix),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemStock),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDeeplink, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemLastUses, true)});
            this.popupMenuAdditionalFunctions.Manager = this.barManagerAdditionalFunctions;
            this.popupMenuAdditionalFunctions.Name = "popupMenuAdditionalFunctions";
            // 
            // barItemDispo
            // 
            this.barItemDispo.Caption = "Lager - Dispo";
            this.barItemDispo.Id = 2;
            this.barItemDispo.Name = "barItemDispo";
            this.barItemDispo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDispo_ItemClick);
            // 
            // barItemMatrix
            // 
            this.barItemMatrix.Caption = "Verbrauchsmatrix";
            this.barItemMatrix.Id = 3;
            this.barItemMatrix.Name = "barItemMatrix";
            this.barItemMatrix.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemMatrix_ItemClick);
            // 
            // barItemStock
            // 
            this.barItemStock.Caption = "Lagerstände";
            this.barItemStock.Id = 5;
            this.barItemStock.Name = "barItemStock";
            this.barItemStock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStock_ItemClick);
            // 
            // barItemDeeplink
            // 
            this.barItemDeeplink.Caption = "Artikel Deeplink (IDS)";
            this.barItemDeeplink.Id = 4;
            this.barItemDeeplink.Name = "barItemDeeplink";
            toolTipTitleItem9.Text = "Artikel Deeplink";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "nur bei Datanorm Artikeln und IDS Schnittstelle verfügbar";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            this.barItemDeeplink.SuperTip = superToolTip9;
            this.barItemDeeplink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDeeplink_ItemClick);
            // 
            // barItemLastUses
            // 
            this.barItemLastUses.Caption = "letzte Vorgänge";
            this.barItemLastUses.Id = 6;
            this.barItemLastUses.Name = "barItemLastUses";
            this.barItemLastUses.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemLastUses_ItemClick);
            // 
            // barManagerAdditionalFunctions
            // 
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlTop);
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlBottom);
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlLeft);
            this.barManagerAdditionalFunctions.DockControls.Add(this.barDockControlRight);
            this.barManagerAdditionalFunctions.Form = this;
            this.barManagerAdditionalFunctions.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemDispo,
            this.barItemMatrix,
            this.barItemDeeplink,
            this.barItemStock,
            this.barItemLastUses});
            this.barManagerAdditionalFunctions.MaxItemId = 7;
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(332, 12);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(302, 226);
            this.grdRecords.TabIndex = 928;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
            this.GridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.GridView1_RowCellStyle);
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
            // 
            // gridBand1
            // 
            this.gridBand1.Name = "gridBand1";
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // pchkChangeCompany
            // 
            this.pchkChangeCompany.DataField = "";
            this.pchkChangeCompany.Location = new System.Drawing.Point(13, 187);
            this.pchkChangeCompany.Name = "pchkChangeCompany";
            this.pchkChangeCompany.Properties.Appearance.Options.UseFont = true;
            this.pchkChangeCompany.Properties.Caption = "  Mandant wechseln";
            this.pchkChangeCompany.Size = new System.Drawing.Size(144, 19);
            toolTipTitleItem10.Text = "Lagerstand von einem Mandanten in einen anderen Mandanten verschieben";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.pchkChangeCompany.SuperTip = superToolTip10;
            this.pchkChangeCompany.TabIndex = 1074;
            this.pchkChangeCompany.CheckedChanged += new System.EventHandler(this.pchkChangeCompany_CheckedChanged);
            // 
            // pcmbIdCompany
            // 
            this.pcmbIdCompany.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcmbIdCompany.Appearance.Options.UseBackColor = true;
            this.pcmbIdCompany.Appearance.Options.UseFont = true;
            this.pcmbIdCompany.DataField = "IdStockRoom";
            this.pcmbIdCompany.DataSource = null;
            this.pcmbIdCompany.DisplayMember = "";
            this.pcmbIdCompany.Location = new System.Drawing.Point(106, 212);
            this.pcmbIdCompany.Margin = new System.Windows.Forms.Padding(1);
            this.pcmbIdCompany.Modified = false;
            this.pcmbIdCompany.Name = "pcmbIdCompany";
            this.pcmbIdCompany.ReadOnly = false;
            this.pcmbIdCompany.Size = new System.Drawing.Size(207, 26);
            this.pcmbIdCompany.SizeCombo = ((ushort)(85));
            this.pcmbIdCompany.TabIndex = 1075;
            this.pcmbIdCompany.ValueMember = "";
            // 
            // lblCompany
            // 
            this.lblCompany.Location = new System.Drawing.Point(12, 214);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(88, 17);
            this.lblCompany.TabIndex = 1076;
            this.lblCompany.Text = "Mandant";
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmStockTransfer
            // 
            this.Appearance.Options.UseFont = true;
            this.ClientSize = new System.Drawing.Size(654, 301);
            this.Controls.Add(this.pcmbIdCompany);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.pchkChangeCompany);
            this.Controls.Add(this.grdRecords);
            this.Controls.Add(this.btnAdditionalFunctions);
            this.Controls.Add(this.cmbIdStockRoomTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbIdStockRoomFrom);
            this.Controls.Add(this.lblIdStockRoom);
            this.Controls.Add(this.ptxtQuantity);
            this.Controls.Add(this.ptxtArticleNr);
            this.Controls.Add(this.lblDescriptionLine2);
            this.Controls.Add(this.lblDescriptionLine1);
            this.Controls.Add(this.lblMenge);
            this.Controls.Add(this.btnSearchArticle);
            this.Controls.Add(this.lblArtikelNr);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.LookAndFeel.SkinName = "The Asphalt World";
            this.MinimumSize = new System.Drawing.Size(670, 340);
            this.Name = "frmStockTransfer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Lagerumbuchung";
            this.Load += new System.EventHandler(this.frmStockTransfer_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmStockTransfer_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmStockTransfer_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pchkChangeCompany.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Checks the licence, fills the stockroom and company lists, builds the grid, sets
        /// permissions and visibility, and then loads the preset article if one was given.
        /// </summary>
        private void frmStockTransfer_Load(object sender, EventArgs e)
        {
            try
            {
                // Without a valid licence for the stock module the form is asked to close.
                if ( this.mclsAppSettings.DemoLicenceHandler("Lager") == false )
                {
                    this.Close();
                }

                // Fill comboboxes
                DataTable dtbX = this.mclsAppSettings.Constants.GetDataTable("STOCK");
                // Both stockroom lists are filled from the same STOCK constants table, which shows
                // Description and stores Nr.
                ScreenHandler.ListControlFill(this.cmbIdStockRoomFrom, dtbX, "Description", "Nr", false, "");
                ScreenHandler.ListControlFill(this.cmbIdStockRoomTo, dtbX, "Description", "Nr", false, "");

                ScreenHandler.TranslateSDCombiBox(this.cmbIdStockRoomFrom, this.mclsAppSettings.Dictionary);
                ScreenHandler.TranslateSDCombiBox(this.cmbIdStockRoomTo, this.mclsAppSettings.Dictionary);

                this.SetupGrid();

                // assign imageList to process material icon
                this.barManagerAdditionalFunctions.Images = this.mclsAppSettings.ImageList16;
                // Gives the deeplink menu item an icon from the shared 16-pixel image list.
                this.barItemDeeplink.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 61);

                // set buttons enabled/disabled for dialogs enabled/disabled
                if (this.mclsAppSettings.UserIsAdmin == false && this.mclsAppSettings.UserHasPermission("MENU", "mnuInventory_ArticleDispo") == false)
                {
                    // Non-admin users without the article dispo menu permission never see the
                    // deeplink item.
                    this.barItemDeeplink.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }

                // set Company visible or not
                if (this.mclsAppSettings.IsCompaniesModulInstalled == false)
                {
                    // Without the companies module, all three company controls are hidden.
                    pchkChangeCompany.Visible = false;
                    lblCompany.Visible = false;
                    pcmbIdCompany.Visible = false;
                }
                else
                {
                    // With the companies module, the company combo box is filled from the company
                    // list before it is translated.
                    this.mclsAppSettings.Companies.FillListControl(pcmbIdCompany);
                    ScreenHandler.TranslateSDCombiBox(this.pcmbIdCompany, this.mclsAppSettings.Dictionary);
                }

                // switch visible
                this.SetCompanyVisible();

                // Articel holen
                if (!String.IsNullOrEmpty(this.mbDefaultIdArticle))
                {
                    // Loads the preset article. If the read fails, the Throw mode lets the catch
                    // block below report it.
                    this.ptxtArticleNr.Text = this.mbDefaultIdArticle;
                    this.ArticleReadAndDisplay(ExHandler.enuExHandling.Throw);
                    // With an article already loaded, focus goes straight to the target stockroom.
                    this.ActiveControl = this.cmbIdStockRoomTo;
                }
                else
                {
                    this.ActiveControl = this.ptxtArticleNr;
                }

                // perform additional customer related form handlings if any
                this.mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                this.mclsExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// F1 opens the help page for stock transfers, and the event is marked handled so that no
        /// other help is shown.
        /// </summary>
        private void frmStockTransfer_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "lagerumbuchung.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Keyboard shortcuts; the form sets KeyPreview, so these keys reach this handler before
        /// the focused control gets them.
        /// </summary>
        private void frmStockTransfer_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape closes the form.
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    this.Close();
                }
                // Enter in the article box loads the article if it exists, and opens the search
                // dialog if it does not.
                if (e.KeyCode == Keys.Enter && this.ptxtArticleNr.Focused)
                {
                    e.Handled = true;
                    // Ignore makes a failed read return false instead of throwing, and that result
                    // chooses between loading and searching.
                    if (this.mclsArticles.Read(this.ptxtArticleNr.Text, ExHandler.enuExHandling.Ignore))
                    {
                        this.ArticleReadAndDisplay(ExHandler.enuExHandling.Throw);
                        this.cmbIdStockRoomFrom.Focus();
                    }
                    else
                    {
                        this.btnSearchArticle.PerformClick();
                    }
                }
                // Ctrl+F resets the quantity and then opens the article search.
                if (e.Control && e.KeyCode == Keys.F)
                {
                    e.Handled = true;
                    this.ptxtQuantity.EditValue = 0;
                    this.btnSearchArticle.PerformClick();
                }
                // Keys not handled above are passed on to the application's shared window
                // shortcuts. Any exception raised in this handler is caught and dropped, so
                // nothing is shown for it.
                if (e.Handled == false)
                {
                    AppRoutines.WindowHandler(e, mclsAppSettings);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Greys the selected or focused stock rows when their company is not the current company.
        /// </summary>
        private void GridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            try
            {
                GridView view = sender as GridView;
                if (view.IsRowSelected(e.RowHandle) || view.FocusedRowHandle == e.RowHandle)
                {
                    // The company ID is read from the focused row, and CInt turns the value into
                    // an integer for the comparison.
                    int iIdCompany = ZallaFen.DataHandler.CInt(view.GetFocusedRowCellValue("IdCompany"));
                    if (iIdCompany != this.mclsAppSettings.IdCompany)
                    {
                        e.Appearance.BackColor = Color.LightGray;
                        e.Appearance.Options.UseBackColor = true;
                        e.Appearance.ForeColor = this.mForeColor;
                        e.Appearance.Options.UseForeColor = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Replaces the grid's own menu with the application's standard grid context menu on row
        /// and user menu requests.
        /// </summary>
        private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            try
            {
                if (e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.User)
                {
                    // The menu source is set to this grid first, so the shared menu acts on this
                    // grid.
                    this.mclsAppSettings.SetMenuSource(this.grdRecords);
                    this.mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, true).Show(this.grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (System.Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Sets the group row text to the column caption, the group value and the child row count,
        /// for example "Lager: 3 (Anzahl = 5)".
        /// </summary>
        private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            GridView gvX = sender as GridView;
            GridGroupRowInfo gInfo = (e.Info as GridGroupRowInfo);
            string sColumnCaption;
            // Falls back to the column's ToString text when the caption is empty.
            if (string.Compare(gInfo.Column.Caption, string.Empty, false) == 0)
            {
                sColumnCaption = gInfo.Column.ToString();
            }
            else
            {
                sColumnCaption = gInfo.Column.Caption;
            }
            gInfo.GroupText = sColumnCaption + ": " + DataHandler.CString(gInfo.EditValue) + " (Anzahl = " + gvX.GetChildRowCount(e.RowHandle).ToString() + ")";
        }

        /// <summary>
        /// Opens the dispo details for the typed article number, with document opening allowed;
        /// nothing happens when the box is empty.
        /// </summary>
        private void barItemDispo_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string sIdArticle = this.ptxtArticleNr.Text;
                if (sIdArticle != "")
                {
                    frmArticleDispo_Details frmX = new frmArticleDispo_Details(this.mclsAppSettings, sIdArticle);
                    frmX.mbCanOpenDocs = true;
                    frmX.ShowDialog();
                    frmX.Dispose();
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the article details for the loaded article with miDefaultNode 0; the using block
        /// disposes the dialog.
        /// </summary>
        private void barItemLastUses_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (this.ptxtArticleNr.Text != "")
                {
                    using (frmArticlesDetails frmX = new frmArticlesDetails(this.mclsAppSettings, this.mclsArticles))
                    {
                        frmX.miDefaultNode = 0;
                        frmX.ShowInTaskbar = false;
                        frmX.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the consumption matrix, first trying to read the typed article if none is loaded,
        /// and returning quietly if there is still no article.
        /// </summary>
        private void barItemMatrix_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (this.mclsArticles.IsNothing)
                {
                    this.mclsArticles.Read(this.ptxtArticleNr.Text, ExHandler.enuExHandling.Ignore);
                }

                if (this.mclsArticles.IsNothing == true)
                {
                    return;
                }

                frmArticles_Matrix frmX = new frmArticles_Matrix(this.mclsAppSettings, this.mclsArticles);
                frmX.ShowDialog();
                frmX.Dispose();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Throw);
            }
        }

        /// <summary>
        /// Starts the article deeplink for the typed article number, but only when the box is not
        /// empty.
        /// </summary>
        private void barItemDeeplink_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string sIdArticle = this.ptxtArticleNr.Text;
                if (sIdArticle != "")
                {
                    AppRoutines.ArticleDeeplink(sIdArticle, this.mclsAppSettings);
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Shows the stock overview for the typed article number, owned by this form's window
        /// handle.
        /// </summary>
        private void barItemStock_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string msIdArticle = this.ptxtArticleNr.Text;
                if (msIdArticle != "")
                {
                    AppRoutines.ShowArticleStock(mclsAppSettings, msIdArticle, this.Handle);
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Throw);
            }
        }

        /// <summary>
        /// Reloads the article when the article box is left. Errors are ignored, so an unknown
        /// number leaves the earlier display in place.
        /// </summary>
        private void ptxtArticleNr_Leave(object sender, System.EventArgs e)
        {
            // Only runs if the box still reports focus while the Leave event is raised.
            if (!(sender as Control).Focused) return;
            // Artikel holen
            this.ArticleReadAndDisplay(ExHandler.enuExHandling.Ignore);
        }

        private void btnSearchArticle_Click(object sender, System.EventArgs e)
        {
            this.SearchArticle();
        }

        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            this.StartProcess();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Updates the company controls only when the check box has focus, which is the case during
        /// user interaction.
        /// </summary>
        private void pchkChangeCompany_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender as Control).Focused) return;
            this.SetCompanyVisible();
        }

        /// <summary>
        /// A click on the button part also opens the additional functions popup.
        /// </summary>
        private void btnAdditionalFunctions_Click(object sender, EventArgs e)
        {
            this.btnAdditionalFunctions.ShowDropDown();
        }
    }
}
