/*
 * Runs a modal article search. The user enters a search term and filters, and StartSearching
 * builds one SELECT over tblArticles for the current database type. That query adds subqueries for
 * group letterings, supplier data, rounded prices, a VAT-inclusive price and stock, loads the
 * result into mdtblRecords and binds it to grdRecords. In single mode, a double-click, Enter, the
 * check button or a long mouse press calls RecordSelected, which stores the focused ID and
 * purchase price, may mark the article as used and closes the form; the caller then reads
 * SelectedID and SelectedPurchasePrice. In basket mode (mbUseBasket), rows are copied into the
 * in-memory mdtBasket instead, and the caller reads SelectedRecords or SelectedIDs. The public
 * fields mbUseBasket, mbUseStandardSize, mbShowObstructed, msDefaultValue and msParamDefaultItem2
 * must be set before the form loads, because the Load handler reads them once to build the layout.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using ZallaFen;
using static ZallaFen.SDGridHelper;
using DevExpress.XtraPrinting;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using SDImages;
using AlneZo;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using ZallaFen.DBConnection;


namespace ZenlaVik
{
	/// <summary>
	/// Artikelsuche.
	/// </summary>
	public class frmArticlesSearching : DevExpress.XtraEditors.XtraForm
	{
        #region private/public Attribute

        /// <summary>
        /// Rewritten on every mouse press in grdRecords with the control name and the press time as
        /// text; grdRecords_MouseUp reads both back to measure how long the button was held.
        /// </summary>
        private ParamString psTimer;
        private AppSettings mclsAppSettings;
        private ZenlaVik.Tables.Articles mclsArticles;
        private System.Data.DataTable mdtblRecords;
        private System.Windows.Forms.ContextMenuStrip coMenue;
        /// <summary>
        /// True until the first StartSearching run completes; only that first run adds the
        /// IsAlreadyUsed filter when ArticleSearch_UseOnlyUsed is set, so every later search covers
        /// all articles.
        /// </summary>
        private bool mbIsFirstSearch = true;
 		/// <summary>
 		/// ID of the chosen article, written by RecordSelected in single mode and also by the edit
 		/// context menu entry; stays empty when nothing was chosen.
 		/// </summary>
 		private string msSelectedID = "";

        /// <summary>
        /// Purchase price of the chosen row; it stays 0 unless the grid has a PurchasePrice1
        /// column, which SetupGrid only adds with the purchase-price permission or for admins.
        /// </summary>
        private double mdSelectedPurchasePrice = 0;
		/// <summary>
		/// When this equals HasAssembly, the Load handler preselects option 1 of
		/// radioGroupArticleGroup, so the search only returns articles that have assembly rows.
		/// </summary>
		public string msParamDefaultItem2 = "";
		/// <summary>
		/// Copied into the search box during Load, before the optional automatic search, so a
		/// preset term is searched at once when the form was created with StartSearch true.
		/// </summary>
		public string msDefaultValue = "";
		/// <summary>
		/// False switches the form to the enlarged layout applied by PrepareFormForLargeFont during
		/// Load.
		/// </summary>
		public bool mbUseStandardSize = true;

        /// <summary>
        /// When false, Load hides the obstructed check box; it then stays unchecked, so every
        /// search is limited to articles whose IsObstructed is false.
        /// </summary>
        public bool mbShowObstructed = false;
        
        /// <summary>
        /// Set after the first confirmed selection; RecordSelected and the edit menu entry do
        /// nothing while it is true, so repeated triggers during closing have no effect.
        /// </summary>
        private bool mbIsRecordSelected;
        /// <summary>
        /// In-memory basket with the columns ID, Text and Quantity, created in the Load handler and
        /// bound to grdBasket; in basket mode it is the result handed to the caller.
        /// </summary>
        private System.Data.DataTable mdtBasket;
        /// <summary>
        /// Chooses basket mode over single selection; it must be set before Load, which decides
        /// panel layout, multi-select and the double-click action from it.
        /// </summary>
        public bool mbUseBasket = false;
        /// <summary>
        /// Set by RecordSelected just before closing; CancelEdit only asks about keeping a filled
        /// basket while this is still false.
        /// </summary>
        public bool mbOkClicked = false;

        /// <summary>
        /// Copy of the constructor argument; when true, Load runs a search right away with the
        /// preset search text and stores that term globally.
        /// </summary>
        private bool boStartSearch = false;

        #endregion

        #region DevExpress-Control

        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.Panel pnlSelection;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private System.Windows.Forms.Panel pnlBasket;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.RadioGroup radioGroupArticleGroup;
        private ZallaFen.Controls.IO.SDTextBox ptxtSearchfield;
        private DevExpress.XtraEditors.LabelControl lblSearchfield;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnArticleList;
        private DevExpress.XtraEditors.CheckEdit checkObstructed;
        private DevExpress.XtraEditors.LabelControl lblGroup;
        private DevExpress.Utils.ToolTipController toolTip1;
        private ZallaFen.Controls.IO.SDComboBox pcmbArticleSupplier;
        private ZallaFen.Controls.IO.SDComboBox pcmbArticleGroup;
        private DevExpress.XtraEditors.SimpleButton btnRemoveAll;
        private DevExpress.XtraEditors.SimpleButton btnAddAll;
		private DevExpress.XtraEditors.CheckEdit checkStock;
        private DevExpress.XtraGrid.GridControl grdBasket;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewBasket;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandBasket;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        /// <summary>
        /// Reads stored form values before the controls are created and applies the form setup
        /// after InitializeComponent, then keeps the start-search flag for Load. The Articles table
        /// object created here is later used for the group combo and for checking that an article
        /// still exists before editing.
        /// </summary>
        public frmArticlesSearching(AppSettings clsAppSettings, bool StartSearch)
		{
            mclsAppSettings = clsAppSettings;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
			mclsAppSettings.SetupForm(this);
            Icon = GraphicsHelper.GetIconFromImage((ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 51)));
            boStartSearch = StartSearch;

            //Tabelle initialisieren
            mclsArticles = new ZenlaVik.Tables.Articles(mclsAppSettings.Connection);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Empty until a row is chosen or the edit menu is used; the caller reads it after the
        /// dialog has closed.
        /// </summary>
        public string SelectedID
		{
 			get{return msSelectedID;}
		}

        public double SelectedPurchasePrice
        {
            get { return mdSelectedPurchasePrice; }
        }

        private int CurrentRowIndex
        {
            get { return SelectedRowIndex(grdRecords)[0]; }
        }

        /// <summary>
        /// Returns the basket table itself, not a copy; it is null until the Load handler has
        /// created it.
        /// </summary>
        public DataTable SelectedRecords
        {
            get { return mdtBasket; }
        }

        /// <summary>
        /// Builds an array with the ID of every basket row, in basket order. It returns null, not
        /// an empty array, when the basket is empty or when reading fails (for example before Load
        /// created mdtBasket), so callers must check for null. An ID appears more than once if
        /// ArticleSearch_UseOneArticleMultiple let the user add it repeatedly.
        /// </summary>
        public string[] SelectedIDs
        {
            get
            {
                string[] sReturn = null;
                try
                {
                    if (mdtBasket.Rows.Count == 0)
                    {
                        return sReturn;
                    }

                    sReturn = new string[mdtBasket.Rows.Count];

                    for (int i = 0; i < mdtBasket.Rows.Count; i++)
                    {
                        sReturn[i] = mdtBasket.Rows[i]["ID"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    mclsAppSettings.HandleInternalException(ex);
                }
                return sReturn;
            }
        }

        #endregion

        #region Standardroutine

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Stores the form values to the settings before anything is disposed, and does so whether
        /// or not disposing is true.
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

        

        #endregion

        #region Combo füllen

        /// <summary>
        /// Fills the supplier combo with each distinct default supplier (IdSupplier1) that has a
        /// matching address row, sorted by company name; the display text is CompanyName1 and the
        /// value IdSupplier1. The adapter gets a 90-second timeout, and any failure is swallowed,
        /// leaving the combo empty without a message.
        /// </summary>
        private void FillComboArticleSupplier()
        {
            try
            {
                string sSql = "SELECT DISTINCT tblArticles.IdSupplier1, tblAdress.CompanyName1 FROM tblArticles INNER JOIN tblAdress ON tblArticles.IdSupplier1 = tblAdress.ID ORDER BY CompanyName1";
                System.Data.IDataAdapter dAdapter = SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql);
                using (System.Data.DataSet dataSet = new System.Data.DataSet("dSupplier"))
                {
                    SDDBConnection.SetAdapterTimeout(dAdapter, 90, mclsAppSettings.mConnectionType);
                    dAdapter.Fill(dataSet);

                    ScreenHandler.ListControlFill(this.pcmbArticleSupplier, dataSet.Tables[0], "CompanyName1", "IdSupplier1", false, "");
                }
            }
            catch
            { }
        }

        #endregion

        #region Datensatz ausgewählt

        /// <summary>
        /// Ends the dialog with a result. In basket mode an empty basket is reported through
        /// ThrowException; when that throws, the catch below shows the message and the remaining
        /// steps, including Close, are skipped. In single mode it reads the focused ID and, only if
        /// the price column exists, the purchase price. It then marks the article as used, sets
        /// both flags and closes the form.
        /// </summary>
        private void RecordSelected()
		{
			try
			{
 				if(!mbIsRecordSelected)
 				{
					// Artikel auswählen
					// ==============================

                    if (mbUseBasket)
                    {
                        if (mdtBasket.Rows.Count == 0)
                        {
                            mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.NoSelectionFromBasket);
                        }
                    }
                    else
                    {
                        //Artikel ID & Einkaufspreis lesen
                        msSelectedID = GetFocusedRowCellValue(grdRecords, "ID");
                        if (!String.IsNullOrEmpty(msSelectedID))
                        {
                            if (IsPurchasePriceAvailable())
                            {
                                string sPurchasePrice = GetFocusedRowCellValue(grdRecords, "PurchasePrice1").ToString();
                                // The price text is converted after turning each dot into a comma,
                                // for example "12.50" becomes "12,50" before DataHandler.CDouble;
                                // on Access the column already arrives as text from Format.
                                mdSelectedPurchasePrice = DataHandler.CDouble(sPurchasePrice.Replace(".", ",")); ;
                            }
                        }
                    }

                    // Runs in both modes with msSelectedID; in basket mode that field holds
                    // whatever an earlier single pick or the edit menu left in it, or an empty
                    // string.
                    UpdateArticle(msSelectedID);
                    // Must be set before Close: Close raises Closing, where CancelEdit would
                    // otherwise ask again about a non-empty basket.
                    mbOkClicked = true;
                    // Blocks re-entry, so later double-clicks, Enter presses or mouse-ups that
                    // arrive while the form closes skip the whole body.
                    mbIsRecordSelected = true;
                    Close();
                }
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        //Artikel als verwendet markieren
        private void UpdateArticle(string sId)
        {
            // Only when ArticleSearchMarkID is set, this sets IsAlreadyUsed to true for the given
            // ID through a parameterised command, with a null ID passed as an empty string. Errors
            // are shown here and swallowed, so RecordSelected still closes the form afterwards.
            try
            {
                if (mclsAppSettings.IniValues.ArticleSearchMarkID == true)
                {
                    System.Data.IDbCommand cCommand = mclsAppSettings.Connection.CreateCommand();
                    // The boolean literal comes from CSqlBool so that it matches the current
                    // database type; only the ID is passed as a parameter.
                    cCommand.CommandText = "Update tblArticles SET IsAlreadyUsed=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType) + " WHERE ID=@ID";
                    System.Data.IDbDataParameter pId = cCommand.CreateParameter();
                    pId.ParameterName = "@ID";
                    pId.Value = sId ?? "";
                    cCommand.Parameters.Add(pId);
                    cCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Checks whether the results grid has a PurchasePrice1 column. SetupGrid adds it only for
        /// users with the purchase-price permission or admins, so without that permission
        /// RecordSelected leaves the returned price at 0.
        /// </summary>
        private bool IsPurchasePriceAvailable()
        {
            bool bReturn = false;
            try
            {
                DevExpress.XtraGrid.Columns.GridColumn gridCol = this.GridView1.Columns.ColumnByFieldName("PurchasePrice1");
                if (gridCol != null)
                {
                    bReturn = true;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.ThrowOnly);
            }
            return bReturn;
        }

        #endregion

        #region Suchen

        /// <summary>
        /// Builds and runs the whole search query. The inner SELECT lists article fields plus
        /// subqueries for letterings, supplier data, rounded prices, a VAT-inclusive price and
        /// stock. The WHERE part combines the search term with the assembly, group, used,
        /// obstructed and supplier filters, followed by the optional ranking and the row limit. The
        /// result replaces mdtblRecords, is rebound to grdRecords and the hit count goes into the
        /// title; boSetGlobalSearchString decides whether the term is remembered for
        /// btnArticleList.
        /// </summary>
        private void StartSearching(bool boSetGlobalSearchString)
		{
            try
            {
                // Clears the currently bound table first; if the query below fails, the grid keeps
                // this now empty table as its data source.
                mdtblRecords.Clear();
                string sSqlInternal = "";
                // Escaped for LIKE patterns by TableHandler.EscapeLikeValue; the same escaped
                // value is also used in the equality tests of the ORDER BY and as the stored
                // global search term.
                string sSqlMatchcode = ZallaFen.TableHandler.EscapeLikeValue(ptxtSearchfield.Text);
                string sSqlCondition = "";
                // Concatenation operator for the split-search expression: " + " by default, a
                // comma for MySql and Supabase, where the joined list is wrapped in CONCAT()
                // further down.
                string sConcat = " + ";
                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Supabase)
                {
                    sConcat = ", ";
                }

                sSqlInternal = "SELECT ";
                // Access, MSSql and PostgreSql get the row limit as TOP n right after SELECT, with
                // n from ArticleSearchCount; MySql and Supabase get LIMIT n at the very end
                // instead.
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MSSql || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.PostgreSql)
                {
                    sSqlInternal += "TOP " + mclsAppSettings.IniValues.ArticleSearchCount.ToString();
                }

                // MySql and Supabase need Grouping escaped through EscapeSqlField and use LIMIT 1
                // in the supplier number subquery; the other branch uses plain Grouping and TOP 1.
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySql || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Supabase)
                {
                    //LetteringSub

                    if (mclsAppSettings.IniValues.ArticleSearchArticleSuppliers)
                    {
                        // With ArticleSearchArticleSuppliers, supplier number and company come
                        // from the joined tblArticles_Supplier row, so an article with several
                        // supplier rows appears once per supplier, and one with none appears once
                        // with empty supplier columns.
                        sSqlInternal += " ID, Matchcode, DescriptionLine1, DescriptionLine2, EAN, EAN2, IdVAT, " + DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", GroupingSub, IdSupplier1,"
                            + "tblArticles.SalesMeasure, tblArticles.PurchaseMeasure, (SELECT Lettering FROM tblArticles_Groups WHERE (tblArticles.Grouping = ID)) AS Lettering,"
                            + "tblArticles_Supplier.SupplierArticleNr, (Select Companyname1 From tblAdress Where ID=tblArticles_Supplier.IdAdress) AS SupplierCompanyName,"
                            + "(SELECT Lettering FROM tblArticles_Groups AS tblArticles_Groups_1 WHERE (tblArticles.GroupingSub = ID)) AS LetteringSub, LastUpdated, ";
                    }
                    else
                    {
                        // Without the supplier join, the supplier article number is the first
                        // match for the article's default supplier IdSupplier1, and the company
                        // name is that supplier's CompanyName1.
                        sSqlInternal += " ID, Matchcode, DescriptionLine1, DescriptionLine2, EAN, EAN2, IdVAT, " + DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + ", GroupingSub, IdSupplier1,"
                            + "tblArticles.SalesMeasure, tblArticles.PurchaseMeasure, (SELECT Lettering FROM tblArticles_Groups WHERE (tblArticles.Grouping = ID)) AS Lettering,"
                            + "(SELECT SupplierArticleNr FROM tblArticles_Supplier WHERE (tblArticles.IdSupplier1 = IdAdress AND tblArticles.ID = IdArticle) LIMIT 1) AS SupplierArticleNr,"
                            + "(SELECT CompanyName1 FROM tblAdress WHERE (tblArticles.IdSupplier1 = ID)) AS SupplierCompanyName,"
                            + "(SELECT Lettering FROM tblArticles_Groups AS tblArticles_Groups_1 WHERE (tblArticles.GroupingSub = ID)) AS LetteringSub, LastUpdated, ";
                    }
                }
                else
                {
                    if (mclsAppSettings.IniValues.ArticleSearchArticleSuppliers)
                    {
                        sSqlInternal += " ID, Matchcode, DescriptionLine1, DescriptionLine2, EAN, EAN2, IdVAT, Grouping, GroupingSub, IdSupplier1,"
                            + "tblArticles.SalesMeasure, tblArticles.PurchaseMeasure, (SELECT Lettering FROM tblArticles_Groups WHERE (tblArticles.Grouping = ID)) AS Lettering,"
                            + "tblArticles_Supplier.SupplierArticleNr, (Select Companyname1 From tblAdress Where ID=tblArticles_Supplier.IdAdress) AS SupplierCompanyName,"
                            + "(SELECT Lettering FROM tblArticles_Groups AS tblArticles_Groups_1 WHERE (tblArticles.GroupingSub = ID)) AS LetteringSub, LastUpdated, ";
                    }
                    else
                    {
                        sSqlInternal += " ID, Matchcode, DescriptionLine1, DescriptionLine2, EAN, EAN2, IdVAT, Grouping, GroupingSub, IdSupplier1,"
                            + "tblArticles.SalesMeasure, tblArticles.PurchaseMeasure, (SELECT Lettering FROM tblArticles_Groups WHERE (tblArticles.Grouping = ID)) AS Lettering,"
                            + "(SELECT TOP 1 SupplierArticleNr FROM tblArticles_Supplier WHERE (tblArticles.IdSupplier1 = IdAdress AND tblArticles.ID = IdArticle)) AS SupplierArticleNr,"
                            + "(SELECT CompanyName1 FROM tblAdress WHERE (tblArticles.IdSupplier1 = ID)) AS SupplierCompanyName,"
                            + "(SELECT Lettering FROM tblArticles_Groups AS tblArticles_Groups_1 WHERE (tblArticles.GroupingSub = ID)) AS LetteringSub, LastUpdated, ";
                    }
                }

                // Access returns prices as text with two decimals through Format; the other
                // databases keep numbers and round with ROUND(x, 2). The aliases ending in 1 are
                // the field names the grid columns in SetupGrid bind to.
                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access)
                {
                    sSqlInternal += "Format(SalesPriceFixed, '0.00') AS SalesPriceFixed1, ";
                    sSqlInternal += "Format(ListPrice, '0.00') AS ListPrice1, ";
                    if (mclsAppSettings.IniValues.ArticleSearchArticleSuppliers)
                    {
                        // When the supplier join is on, the supplier-specific purchase price and
                        // rebate take precedence, and the article's own values are used when the
                        // joined value is null; the other database types do the same with IFNULL
                        // or ISNULL below.
                        sSqlInternal += "Format(IIf(tblArticles_Supplier.PurchasePrice Is Null,tblArticles.PurchasePrice,tblArticles_Supplier.PurchasePrice),'0.00') AS PurchasePrice1,";
                        sSqlInternal += "Format(IIf(tblArticles_Supplier.PurchaseRebat Is Null,tblArticles.PurchaseRebat,tblArticles_Supplier.PurchaseRebat),'0.00') AS PurchaseRebat1,";
                    }
                    else
                    {
                        sSqlInternal += "Format(PurchasePrice, '0.00') AS PurchasePrice1,";
                        sSqlInternal += "Format(PurchaseRebat, '0.00') AS PurchaseRebat1,";
                    }
                }
                else
                {
                    sSqlInternal += "ROUND(SalesPriceFixed, 2) AS SalesPriceFixed1, ";
                    sSqlInternal += "ROUND(ListPrice, 2) AS ListPrice1, ";
                    if (mclsAppSettings.IniValues.ArticleSearchArticleSuppliers)
                    {
                        if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySql || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Supabase)
                        {
                            sSqlInternal += "ROUND(IFNULL(tblArticles_Supplier.PurchasePrice, tblArticles.PurchasePrice), 2) AS PurchasePrice1,";
                            sSqlInternal += "ROUND(IFNULL(tblArticles_Supplier.PurchaseRebat, tblArticles.PurchaseRebat), 2) AS PurchaseRebat1,";
                        }
                        else
                        {                        
                            sSqlInternal += "ROUND(ISNULL(tblArticles_Supplier.PurchasePrice, tblArticles.PurchasePrice), 2) AS PurchasePrice1,";
                            sSqlInternal += "ROUND(ISNULL(tblArticles_Supplier.PurchaseRebat, tblArticles.PurchaseRebat), 2) AS PurchaseRebat1,";
                        }
                    }
                    else
                    {
                        sSqlInternal += "ROUND(PurchasePrice, 2) AS PurchasePrice1,";
                        sSqlInternal += "ROUND(PurchaseRebat, 2) AS PurchaseRebat1,";
                    }
                }

                //Brutto-Preis
                string sIdCountry = "0";
                // The country for the VAT lookup comes from the current company; if that company
                // cannot be read, sIdCountry stays "0".
                if (mclsAppSettings.Companies.Read(mclsAppSettings.IdCompany.ToString(), ExHandler.enuExHandling.ThrowOnly))
                {
                    sIdCountry = mclsAppSettings.Companies.IdCountry.ToString();
                }

                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access)
                {
                    // Gross price: SalesPriceFixed plus SalesPriceFixed times the rate from the
                    // tblCountries column VAT1 to VAT4 matching IdVAT, divided by 100; any other
                    // IdVAT uses VAT5. Example: price 100 with IdVAT 2 and VAT2 = 20 gives 100 +
                    // 100 * 20 / 100 = 120.00.
                    sSqlInternal += "Format(SalesPriceFixed + SalesPriceFixed * (IIf(IdVAT=1,(Select VAT1 From tblCountries WHERE Nr=" + sIdCountry
                        + "),IIf(IdVAT=2,(Select VAT2 From tblCountries WHERE Nr=" + sIdCountry + "),IIf(IdVAT=3,(Select VAT3 From tblCountries WHERE Nr=" + sIdCountry
                        + "),IIf(IdVAT=4,(Select VAT4 From tblCountries WHERE Nr=" + sIdCountry + "),(Select VAT5 From tblCountries WHERE Nr=" + sIdCountry + "))))) /100), '0.00') AS SalesPriceNet,";
                }
                else
                {
                    // The same calculation as a CASE expression, rounded to two decimals; it is
                    // selected under the alias SalesPriceNet, which the gross price grid column
                    // binds to.
                    sSqlInternal += "ROUND(SalesPriceFixed + SalesPriceFixed * (CASE IdVAT WHEN 1 THEN (Select VAT1 From tblCountries WHERE Nr=" + sIdCountry + ") WHEN 2 THEN (Select VAT2 From tblCountries WHERE Nr=" + sIdCountry
                        + ") WHEN 3 THEN (Select VAT3 From tblCountries WHERE Nr=" + sIdCountry + ") WHEN 4 THEN (Select VAT4 From tblCountries WHERE Nr=" + sIdCountry + ") ELSE (Select VAT5 From tblCountries WHERE Nr=" + sIdCountry + ") END /100), 2) AS SalesPriceNet,";
                }

                //Stock
                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access)
                {
                    // Stock sum: 0 for articles whose MustHaveStock is false, otherwise the sum of
                    // Stock over all tblArticles_Stock rows of the article, with no rows counted
                    // as 0. Example: rows with 5 and -2 give SumStock 3.
                    sSqlInternal += "IIF(tblArticles.MustHaveStock=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType) + ",0,IIF((SELECT SUM(Stock) AS SumTemp FROM tblArticles_Stock WHERE (tblArticles.ID = IdArticle)) Is NULL,0,(SELECT SUM(Stock) AS SumTemp FROM tblArticles_Stock WHERE (tblArticles.ID = IdArticle)))) AS SumStock,";
                }
                else if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MSSql || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.PostgreSql)
                {
                    // The same stock rule for MSSql and PostgreSql, with ISNULL turning a missing
                    // sum into 0.
                    sSqlInternal += "CASE WHEN tblArticles.MustHaveStock=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType) + " THEN 0 ELSE (SELECT ISNULL(SUM(Stock), 0) AS SumTemp FROM tblArticles_Stock WHERE (tblArticles.ID = IdArticle)) END AS SumStock,";
                }
                else
                {
                    // The same stock rule for the remaining database types, with IFNULL turning a
                    // missing sum into 0.
                    sSqlInternal += "CASE WHEN tblArticles.MustHaveStock=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType) + " THEN 0 ELSE (SELECT IFNULL(SUM(Stock), 0) AS SumTemp FROM tblArticles_Stock WHERE (tblArticles.ID = IdArticle)) END AS SumStock,";
                }

                //Freie Textfelder
                sSqlInternal += "FreeTextField1, FreeTextField2, FreeTextField3, FreeTextField4, FreeTextField5,";

                //VK Preis alternativ
                sSqlInternal += "SalesPriceAlternate1, SalesPriceAlternate2, SalesPriceAlternate3, SalesPriceAlternate4,";

                //KN8 Code
                sSqlInternal += "CustomsTariffNumber, IdCountryOfOrigin, SurfaceQm, Lengthmm, Widthmm, Heightmm, MaterialWeightKg, NetWeightKg, GrossWeightKg ";

                // The supplier table is joined only when ArticleSearchArticleSuppliers is set,
                // matching the column choice above; the SupplierArticleNr search conditions below
                // are added under the same setting.
                sSqlInternal += " FROM tblArticles ";
                if (mclsAppSettings.IniValues.ArticleSearchArticleSuppliers)
                {
                    sSqlInternal += " LEFT JOIN tblArticles_Supplier ON tblArticles.ID = tblArticles_Supplier.IdArticle ";
                }

                // All search-term conditions sit inside one pair of parentheses, so the AND
                // filters appended afterwards apply to the whole OR group.
                sSqlCondition = " WHERE (";
                string sIndividualFields = "";
                // Without split search, the term matches as a prefix in any listed field, for
                // example "ABC" finds articles whose ID, EAN, description, free text or group
                // lettering starts with ABC; an empty term matches every non-null value.
                if (mclsAppSettings.IniValues.ArticleSearch_UseSplitString == false)
                {
                    sSqlCondition += "Matchcode LIKE '" + sSqlMatchcode + "%'";
                    sSqlCondition += " OR (SELECT Lettering FROM tblArticles_Groups AS G WHERE (" + DataHandler.EscapeSqlField("tblArticles.Grouping", mclsAppSettings.mDatabaseType) + " = ID)) LIKE '" + sSqlMatchcode + "%'";
                    sSqlCondition += " OR (SELECT Lettering FROM tblArticles_Groups AS G1 WHERE (tblArticles.GroupingSub = ID)) LIKE '" + sSqlMatchcode + "%'";
                    sSqlCondition += " OR EAN LIKE '" + sSqlMatchcode + "%' OR EAN2 LIKE '" + sSqlMatchcode + "%'";
                    sSqlCondition += " OR DescriptionLine1 LIKE '" + sSqlMatchcode + "%'";
                    sSqlCondition += " OR ID LIKE '" + sSqlMatchcode + "%'";
                    if (mclsAppSettings.IniValues.ArticleSearchArticleSuppliers)
                    {
                        sSqlCondition += " OR SupplierArticleNr LIKE '" + sSqlMatchcode + "%'";
                    }
                    sSqlCondition += " OR DescriptionLine2 LIKE '" + sSqlMatchcode + "%'";
                    sSqlCondition += " OR IdSupplier1 LIKE '" + sSqlMatchcode + "%'";
                    sSqlCondition += " OR FreeTextField1 LIKE '" + sSqlMatchcode + "%'";
                    sSqlCondition += " OR FreeTextField2 LIKE '" + sSqlMatchcode + "%'";
                    sSqlCondition += " OR FreeTextField3 LIKE '" + sSqlMatchcode + "%'";
                    sSqlCondition += " OR FreeTextField4 LIKE '" + sSqlMatchcode + "%'";
                    sSqlCondition += " OR FreeTextField5 LIKE '" + sSqlMatchcode + "%'";
                }
                else
                {
                    // With split search, each field is wrapped by ISNULLCondition and joined into
                    // one concatenated expression, and ANDCondition builds the condition of the
                    // term against that expression; how the term is split into parts is decided
                    // inside SQLSearchHelper.
                    sIndividualFields = ZallaFen.SQLSearchHelper.ISNULLCondition("ID", mclsAppSettings.mDatabaseType);
                    sIndividualFields += sConcat + ZallaFen.SQLSearchHelper.ISNULLCondition("Matchcode", mclsAppSettings.mDatabaseType);
                    sIndividualFields += sConcat + ZallaFen.SQLSearchHelper.ISNULLCondition("DescriptionLine1", mclsAppSettings.mDatabaseType);
                    sIndividualFields += sConcat + ZallaFen.SQLSearchHelper.ISNULLCondition("DescriptionLine2", mclsAppSettings.mDatabaseType);
                    sIndividualFields += sConcat + ZallaFen.SQLSearchHelper.ISNULLCondition("EAN", mclsAppSettings.mDatabaseType);
                    sIndividualFields += sConcat + ZallaFen.SQLSearchHelper.ISNULLCondition("EAN2", mclsAppSettings.mDatabaseType);
                    if (mclsAppSettings.IniValues.ArticleSearchArticleSuppliers)
                    {
                        sIndividualFields += sConcat + ZallaFen.SQLSearchHelper.ISNULLCondition("SupplierArticleNr", mclsAppSettings.mDatabaseType);
                    }
                    sIndividualFields += sConcat + ZallaFen.SQLSearchHelper.ISNULLCondition("IdSupplier1", mclsAppSettings.mDatabaseType);
                    sIndividualFields += sConcat + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField1", mclsAppSettings.mDatabaseType);
                    sIndividualFields += sConcat + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField2", mclsAppSettings.mDatabaseType);
                    sIndividualFields += sConcat + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField3", mclsAppSettings.mDatabaseType);
                    sIndividualFields += sConcat + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField4", mclsAppSettings.mDatabaseType);
                    sIndividualFields += sConcat + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField5", mclsAppSettings.mDatabaseType);
                    sIndividualFields += sConcat + ZallaFen.SQLSearchHelper.ISNULLCondition("(SELECT Lettering FROM tblArticles_Groups AS G WHERE (" + DataHandler.EscapeSqlField("tblArticles.Grouping", mclsAppSettings.mDatabaseType) + " = ID))", mclsAppSettings.mDatabaseType);
                    sIndividualFields += sConcat + ZallaFen.SQLSearchHelper.ISNULLCondition("(SELECT Lettering FROM tblArticles_Groups AS G1 WHERE (tblArticles.GroupingSub = ID))", mclsAppSettings.mDatabaseType);
                    if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Supabase)
                    {
                        // MySql and Supabase concatenate with CONCAT(a, b, ...), so the
                        // comma-joined list built above is wrapped here.
                        sIndividualFields = "CONCAT(" + sIndividualFields + ")";
                    }

                    sSqlCondition += ZallaFen.SQLSearchHelper.ANDCondition(sSqlMatchcode, sIndividualFields);
                }
                sSqlCondition += ")";

                // SelectedIndex 1 keeps articles with at least one tblArticles_Assemblies row, 2
                // keeps those with none, and 0 adds no filter.
                if (radioGroupArticleGroup.SelectedIndex == 1)
                {
                    sSqlCondition += " AND (SELECT COUNT(*) FROM tblArticles_Assemblies WHERE IdArticle=tblArticles.ID) > 0";
                }
                if (radioGroupArticleGroup.SelectedIndex == 2)
                {
                    sSqlCondition += " AND (SELECT COUNT(*) FROM tblArticles_Assemblies WHERE IdArticle=tblArticles.ID) = 0";
                }
                // The group filter compares Grouping with the selected combo value, doubling
                // single quotes; a null or empty selection adds nothing.
                if (pcmbArticleGroup.SelectedValue != null && pcmbArticleGroup.SelectedValue.ToString() != "")
                {
                    sSqlCondition = sSqlCondition + " AND " + DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + "='" + pcmbArticleGroup.SelectedValue.ToString().Replace("'", "''") + "'";
                }

                //nur bisher benutzte
                if (mbIsFirstSearch && mclsAppSettings.IniValues.ArticleSearch_UseOnlyUsed == true)
                {
                    // Added only on the first search of this form instance, because
                    // mbIsFirstSearch is cleared after the query; the next search also finds
                    // articles that were never used.
                    sSqlCondition = sSqlCondition + " AND IsAlreadyUsed=" + ZallaFen.DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType);
                }

                //nicht gesperrte oder gesperrte
                sSqlCondition = sSqlCondition + " AND IsObstructed=" + ZallaFen.DataHandler.CSqlBool(checkObstructed.Checked, mclsAppSettings.mDatabaseType);

                // Applied whenever the supplier combo shows text; the value compared with
                // IdSupplier1 is the combo's SelectedValue converted with Convert.ToString, with
                // single quotes doubled.
                if (string.IsNullOrEmpty(pcmbArticleSupplier.Text) == false)
                {
                    sSqlCondition = sSqlCondition + " AND IdSupplier1='" + Convert.ToString(pcmbArticleSupplier.SelectedValue).Replace("'", "''") + "'";
                }

                string sOrder = "";
                // Optional ranking by DescriptionLine1: exact match 0, prefix match 1, suffix
                // match 3 (not on Access) and anything else 2, so exact hits come first. For
                // Supabase no case matches and no ORDER BY is added.
                if (mclsAppSettings.IniValues.Article_UseOrderBySearchResults)
                {
                    switch (mclsAppSettings.mDatabaseType)
                    {
                        case DataHandler.SupportedDatabases.Access:
                            sOrder = " ORDER BY IIF(DescriptionLine1 = '" + sSqlMatchcode + "',0,(IIF(DescriptionLine1 LIKE '" + sSqlMatchcode + "%',1,2)))";
                            break;
                        case DataHandler.SupportedDatabases.MSSql:
                        case DataHandler.SupportedDatabases.MySql:
                        case DataHandler.SupportedDatabases.PostgreSql:
                            sOrder = " ORDER BY CASE WHEN DescriptionLine1 = '" + sSqlMatchcode + "' THEN 0 WHEN DescriptionLine1 LIKE '" + sSqlMatchcode + "%' THEN 1 WHEN DescriptionLine1 LIKE '%" + sSqlMatchcode + "' THEN 3 ELSE 2 END";
                            break;
                    }
                }

                // For MySql and Supabase, LIMIT follows the ORDER BY, so the limit is applied
                // after sorting.
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySql || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Supabase)
                {
                    sOrder += " LIMIT " + mclsAppSettings.IniValues.ArticleSearchCount.ToString();
                }

                // The query is wrapped as the derived table VW so the outer WHERE can filter on
                // the computed SumStock alias, which the inner WHERE cannot reference.
                string sSql = "SELECT * FROM (" + sSqlInternal + sSqlCondition + sOrder + ") AS VW";

                // "nur lagernde" keeps only rows with positive stock; articles without
                // MustHaveStock have SumStock 0 and drop out. This filter runs after TOP or LIMIT,
                // so fewer than ArticleSearchCount rows may remain.
                if (checkStock.Checked)
                {
                    sSql += " WHERE SumStock > 0";
                }

                // A fresh DataSet is filled and its first table becomes mdtblRecords, replacing
                // the table that was cleared at the start.
                System.Data.IDataAdapter dAdapter = SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSql);
                System.Data.DataSet dataSet = new System.Data.DataSet();
                dAdapter.Fill(dataSet);
                mdtblRecords = (DataTable)dataSet.Tables[0];

                //Column im Fall aufsummiertem EK VK Preis anlegen
                if (mclsAppSettings.UserHasPermission("SEARCH", "Article_Search_SalesPriceNet") || mclsAppSettings.UserIsAdmin)
                {
                    // Adds an empty double column named SalesPriceNet if the result has none, so
                    // the gross price grid column shown to permitted users always has a field to
                    // bind to.
                    if (!mdtblRecords.Columns.Contains("SalesPriceNet"))
                    {
                        System.Data.DataColumn dCol = new System.Data.DataColumn();
                        dCol.DataType = System.Type.GetType("System.Double");
                        dCol.ColumnName = "SalesPriceNet";
                        mdtblRecords.Columns.Add(dCol);
                    }
                }

                //Grid neu einlesen
                grdRecords.Visible = false;
                // The grid is hidden while the data source changes. The title shows the number of
                // loaded rows, while GridView1_ColumnFilterChanged later shows the filtered count.
                grdRecords.DataSource = mdtblRecords;
                grdRecords.Visible = true;
                this.Text = "Artikel suchen - Anzahl Treffer: " + mdtblRecords.Rows.Count;


                //Suchstring in globaler Einstellung zwischenspeichern für Suchfeld Liste
                if (boSetGlobalSearchString && !string.IsNullOrEmpty(sSqlMatchcode))
                {
                    // The term is remembered only when the caller asks for it and the term is not
                    // empty; AddNewArticle and ShowArticle pass false, so the ID placed in the box
                    // by AddNewArticle does not replace the stored term.
                    mclsAppSettings.UserArticleSearchString = sSqlMatchcode;
                }

                mbIsFirstSearch = false;

                // Single mode moves focus to the first hit. Basket mode clears the automatic
                // selection of row 0, so btnAddAll finds no selected rows and takes the filtered
                // rows instead.
                if (!mbUseBasket)
                {
                    SetCurrentFocus();
                }
                else
                {
                    if (GridView1.RowCount > 0)
                    {
                        GridView1.UnselectRow(0);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region setze Focus auf Grid

        /// <summary>
        /// Focuses the first grid row only when there are hits and a search term was typed;
        /// otherwise focus goes to the search box, for example an empty term with 50 hits still
        /// leaves focus in the box.
        /// </summary>
        private void SetCurrentFocus()
        {
            if (mdtblRecords.Rows.Count > 0 && !string.IsNullOrEmpty(ptxtSearchfield.Text))
            {
                ActiveControl = grdRecords;
                GridView1.FocusedRowHandle = 0;
            }
            else
            {
                ActiveControl = ptxtSearchfield;
            }
        }

        #endregion

        #region Änderungen verwerfen

        /// <summary>
        /// Called from the Closing handler; returning false keeps the form open. Only when no
        /// selection was confirmed and the basket has rows does it ask about the changes: Yes
        /// confirms the basket through RecordSelected, No discards it, and any other answer cancels
        /// closing. Because boReturn starts as true, an error inside lets the form close.
        /// </summary>
        private bool CancelEdit()
		{
			Boolean boReturn = true;
			try
			{
                if (!mbOkClicked && mdtBasket.Rows.Count > 0)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                                RecordSelected();
                                boReturn = true;
                            break;
                        case DialogResult.No:
                                boReturn = true;
                            break;
                        default:
                                boReturn = false;
                            break;
                    }
                }
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			return boReturn;
		}

        #endregion

        #region zugehörigen Datensatz bearbeiten / neu

        /// <summary>
        /// Opens the article form in add mode. When that form reports an article ID, the ID goes
        /// into the search box and a search runs without storing it as the global term, so the new
        /// article appears in the grid and can be picked at once.
        /// </summary>
        private void AddNewArticle()
		{
			try
			{
				string sSelectedIdArticle = "";

                frmArticles frmArticles = new frmArticles(mclsAppSettings);
                frmArticles.boDefaultAddFromSearching = true; 	//Flag für neuen Datensatz setzen
                frmArticles.ShowDialog();
                sSelectedIdArticle = frmArticles.sSelectedIdArticle;
                frmArticles.Dispose();

                //Neuanlage mit Übernahme in Feld & erneutes Suchen
                if (string.Compare(sSelectedIdArticle, "", false) != 0)
                {
                    ptxtSearchfield.Text = sSelectedIdArticle;
                    StartSearching(false);
                }
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}


		#endregion

        #region Grid-Eigenschaften
        
        /// <summary>
        /// Rebuilds the columns of both grids from scratch. Result columns depend on permissions:
        /// price columns need the purchase price, sales price or gross price right or admin status,
        /// and stock needs the stock right. Field names must match the aliases produced by
        /// StartSearching, such as PurchasePrice1 and SumStock. A stored per-user layout may then
        /// be restored, after which the basket grid gets ID, Text and Quantity columns matching
        /// mdtBasket.
        /// </summary>
        private void SetupGrid()
		{
			try
			{
                gridBand1.Columns.Clear();
                this.GridView1.Columns.Clear();

                //Default Spalten

                //ID			                                                                                                        
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColID = AppRoutines.GetDefaultColumn("ID", "ID", true, 40, false);
                gridColID.AppearanceCell.Options.UseTextOptions = true;
                gridColID.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                AddGridColumn(this.GridView1, gridBand1, gridColID);

                //Matchcode
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("Matchcode", "Suchbegriff", true, 100, false));

                //Kurztext 1
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 180, false));

                //Kurztext 2
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 150, false));

                //Gruppe
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("Grouping", "Gruppe", true, 35, true));

                //Lettering
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("Lettering", "Gruppenbez.", true, 70, true));

                //Gruppe
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("GroupingSub", "Untergruppe", true, 35, true));

                //Lettering
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("LetteringSub", "Untergruppenbez.", true, 70, true));

                // ListPrice1, PurchasePrice1 and PurchaseRebat1 depend on the purchase-price
                // permission; without it, IsPurchasePriceAvailable returns false and no purchase
                // price is returned to the caller.
                if (mclsAppSettings.UserHasPermission("SEARCH", "Article_Search_PurchasePrice") || mclsAppSettings.UserIsAdmin)
                {
                    //Listenpreis
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn GridColListPrice1 = AppRoutines.GetDefaultColumn("ListPrice1", "Listenpreis", true, 60, false);
                    GridColListPrice1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    GridColListPrice1.AppearanceCell.Options.UseTextOptions = true;
                    GridColListPrice1.DisplayFormat.FormatType = FormatType.Custom;
                    // The custom format appends the configured currency symbol after the value; on
                    // Access the value is already text with two decimals from the query.
                    GridColListPrice1.DisplayFormat.FormatString = "{0} " + mclsAppSettings.IniValues.CurrencySymbol1;
                    AddGridColumn(this.GridView1, gridBand1, GridColListPrice1);

                    //EK Preis
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn GridColPurchasePrice1 = AppRoutines.GetDefaultColumn("PurchasePrice1", "EK Preis", true, 60, false);
                    GridColPurchasePrice1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    GridColPurchasePrice1.AppearanceCell.Options.UseTextOptions = true;
                    GridColPurchasePrice1.DisplayFormat.FormatType = FormatType.Numeric;
                    GridColPurchasePrice1.DisplayFormat.FormatString = "c2";
                    GridColPurchasePrice1.AppearanceCell.BackColor = (System.Drawing.Color)mclsAppSettings.ListColor_PurchasePrice;
                    GridColPurchasePrice1.AppearanceCell.Options.UseBackColor = true;
                    AddGridColumn(this.GridView1, gridBand1, GridColPurchasePrice1);

                    //EK Rabatt
                    AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("PurchaseRebat1", "EK Rabatt", true, 40, true));
                }

                if (mclsAppSettings.UserHasPermission("SEARCH", "Article_Search_SalesPrice") || mclsAppSettings.UserIsAdmin)
                {
                    //VK Preis
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn GridColSalesPriceFixed1 = AppRoutines.GetDefaultColumn("SalesPriceFixed1", "VK Preis", true, 60, false);
                    GridColSalesPriceFixed1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    GridColSalesPriceFixed1.AppearanceCell.Options.UseTextOptions = true;
                    GridColSalesPriceFixed1.DisplayFormat.FormatType = FormatType.Numeric;
                    GridColSalesPriceFixed1.DisplayFormat.FormatString = "c2";
                    GridColSalesPriceFixed1.AppearanceCell.BackColor = (System.Drawing.Color)mclsAppSettings.ListColor_SalesPrice;
                    GridColSalesPriceFixed1.AppearanceCell.Options.UseBackColor = true;
                    AddGridColumn(this.GridView1, gridBand1, GridColSalesPriceFixed1);

                    //VK Preis alternativ 1
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn GridColSalesPriceAlternate1 = AppRoutines.GetDefaultColumn("SalesPriceAlternate1", "VK Preis alternativ 1", false, 60, false);
                    GridColSalesPriceAlternate1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    GridColSalesPriceAlternate1.AppearanceCell.Options.UseTextOptions = true;
                    GridColSalesPriceAlternate1.DisplayFormat.FormatType = FormatType.Numeric;
                    GridColSalesPriceAlternate1.DisplayFormat.FormatString = "c2";
                    GridColSalesPriceAlternate1.AppearanceCell.BackColor = (System.Drawing.Color)mclsAppSettings.ListColor_SalesPrice;
                    GridColSalesPriceAlternate1.AppearanceCell.Options.UseBackColor = true;
                    AddGridColumn(this.GridView1, gridBand1, GridColSalesPriceAlternate1);

                    //VK Preis alternativ 2
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn GridColSalesPriceAlternate2 = AppRoutines.GetDefaultColumn("SalesPriceAlternate2", "VK Preis alternativ 2", false, 60, false);
                    GridColSalesPriceAlternate2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    GridColSalesPriceAlternate2.AppearanceCell.Options.UseTextOptions = true;
                    GridColSalesPriceAlternate2.DisplayFormat.FormatType = FormatType.Numeric;
                    GridColSalesPriceAlternate2.DisplayFormat.FormatString = "c2";
                    GridColSalesPriceAlternate2.AppearanceCell.BackColor = (System.Drawing.Color)mclsAppSettings.ListColor_SalesPrice;
                    GridColSalesPriceAlternate2.AppearanceCell.Options.UseBackColor = true;
                    AddGridColumn(this.GridView1, gridBand1, GridColSalesPriceAlternate2);

                    //VK Preis alternativ 3
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn GridColSalesPriceAlternate3 = AppRoutines.GetDefaultColumn("SalesPriceAlternate3", "VK Preis alternativ 3", false, 60, false);
                    GridColSalesPriceAlternate3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    GridColSalesPriceAlternate3.AppearanceCell.Options.UseTextOptions = true;
                    GridColSalesPriceAlternate3.DisplayFormat.FormatType = FormatType.Numeric;
                    GridColSalesPriceAlternate3.DisplayFormat.FormatString = "c2";
                    GridColSalesPriceAlternate3.AppearanceCell.BackColor = (System.Drawing.Color)mclsAppSettings.ListColor_SalesPrice;
                    GridColSalesPriceAlternate3.AppearanceCell.Options.UseBackColor = true;
                    AddGridColumn(this.GridView1, gridBand1, GridColSalesPriceAlternate3);

                    //VK Preis alternativ 4
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn GridColSalesPriceAlternate4 = AppRoutines.GetDefaultColumn("SalesPriceAlternate4", "VK Preis alternativ 4", false, 60, false);
                    GridColSalesPriceAlternate4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    GridColSalesPriceAlternate4.AppearanceCell.Options.UseTextOptions = true;
                    GridColSalesPriceAlternate4.DisplayFormat.FormatType = FormatType.Custom;
                    GridColSalesPriceAlternate4.DisplayFormat.FormatString = "c2";
                    GridColSalesPriceAlternate4.AppearanceCell.BackColor = (System.Drawing.Color)mclsAppSettings.ListColor_SalesPrice;
                    GridColSalesPriceAlternate4.AppearanceCell.Options.UseBackColor = true;
                    AddGridColumn(this.GridView1, gridBand1, GridColSalesPriceAlternate4);
                }

                if (mclsAppSettings.UserHasPermission("SEARCH", "Article_Search_SalesPriceNet") || mclsAppSettings.UserIsAdmin)
                {
                    //VK Brutto Preis
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn GridColIdVAT = AppRoutines.GetDefaultColumn("SalesPriceNet", "VK Brutto Preis", false, 60, false);
                    GridColIdVAT.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    GridColIdVAT.AppearanceCell.Options.UseTextOptions = true;
                    GridColIdVAT.DisplayFormat.FormatType = FormatType.Numeric;
                    GridColIdVAT.DisplayFormat.FormatString = "c2";
                    GridColIdVAT.AppearanceCell.BackColor = (System.Drawing.Color)mclsAppSettings.ListColor_SalesPrice;
                    GridColIdVAT.AppearanceCell.Options.UseBackColor = true;
                    AddGridColumn(this.GridView1, gridBand1, GridColIdVAT);
                }

                //Stock
                if (mclsAppSettings.UserHasPermission("SEARCH", "Article_Search_Stock") || mclsAppSettings.UserIsAdmin)
                {
                    // Stock is shown with two decimals; SumStock is 0 for articles without
                    // MustHaveStock, whatever their stock rows hold.
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn GridColSumStock1 = AppRoutines.GetDefaultColumn("SumStock", "Lagerstand", false, 60, false);
                    GridColSumStock1.DisplayFormat.FormatType = FormatType.Numeric;
                    GridColSumStock1.DisplayFormat.FormatString = "f2";
                    AddGridColumn(this.GridView1, gridBand1, GridColSumStock1);
                }

                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("EAN", mclsAppSettings.IniValues.ArticleEANText, true, 50, true));
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("EAN2", "EAN alternativ", false, 50, true));
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("PurchaseMeasure", "EK Einheit", false, 50, true));
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("SalesMeasure", "VK Einheit", false, 50, true));

                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("CustomsTariffNumber", "KN8 Code", false, 70, false));
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdCountryOfOrigin", "ID Ursprungsland", false, 70, false)); AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("SurfaceQm", "Oberfläche [Qm]", false, 70, false));
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("Lengthmm", "Länge [mm]", false, 70, false));
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("Widthmm", "Breite [mm]", false, 70, false));
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("Heightmm", "Höhe [mm]", false, 70, false));
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("MaterialWeightKg", "Gewichtsanteil", false, 70, false));
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("NetWeightKg", "Nettogewicht", false, 70, false));
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("GrossWeightKg", "Bruttogewicht", false, 70, false));

                // The caption says "Lieferant" when supplier rows are joined and
                // "Standardlieferant" when the column holds the default supplier's name;
                // SupplierArticleNr gets its own column only in the joined case.
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("SupplierCompanyName", mclsAppSettings.IniValues.ArticleSearchArticleSuppliers ? "Lieferant" : "Standardlieferant", false, 50, true));
                if (mclsAppSettings.IniValues.ArticleSearchArticleSuppliers)
                {
                    AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("SupplierArticleNr", "Lieferant Artikel Nr.", false, 50, true));
                }

                //letzte Änderung
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColLastUpdated = AppRoutines.GetDefaultColumn("LastUpdated", "letzte Änderung", false, 70, false);
                // MySql dates go through SDCustomFormatter with the format string MySqlDate; all
                // other database types use a plain dd.MM.yyyy date format.
                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql)
                {
                    gridColLastUpdated.DisplayFormat.Format = new SDCustomFormatter();
                    gridColLastUpdated.DisplayFormat.FormatType = FormatType.Custom;
                    gridColLastUpdated.DisplayFormat.FormatString = "MySqlDate";
                }
                else
                {
                    gridColLastUpdated.DisplayFormat.FormatType = FormatType.DateTime;
                    gridColLastUpdated.DisplayFormat.FormatString = "dd.MM.yyyy";
                }
                AddGridColumn(this.GridView1, gridBand1, gridColLastUpdated);

                //Freie Textfelder
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("FreeTextField1", !String.IsNullOrEmpty(mclsAppSettings.IniValues.ArticleFreeTextField1) ? mclsAppSettings.IniValues.ArticleFreeTextField1 : "freies Feld 1", false, 80, true));
                // Each free text column takes its caption from the matching ArticleFreeTextFieldN
                // setting and falls back to "freies Feld N" when that setting is empty.
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("FreeTextField2", !String.IsNullOrEmpty(mclsAppSettings.IniValues.ArticleFreeTextField2) ? mclsAppSettings.IniValues.ArticleFreeTextField2 : "freies Feld 2", false, 80, true));
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("FreeTextField3", !String.IsNullOrEmpty(mclsAppSettings.IniValues.ArticleFreeTextField3) ? mclsAppSettings.IniValues.ArticleFreeTextField3 : "freies Feld 3", false, 80, true));
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("FreeTextField4", !String.IsNullOrEmpty(mclsAppSettings.IniValues.ArticleFreeTextField4) ? mclsAppSettings.IniValues.ArticleFreeTextField4 : "freies Feld 4", false, 80, true));
                AddGridColumn(this.GridView1, gridBand1, AppRoutines.GetDefaultColumn("FreeTextField5", !String.IsNullOrEmpty(mclsAppSettings.IniValues.ArticleFreeTextField5) ? mclsAppSettings.IniValues.ArticleFreeTextField5 : "freies Feld 5", false, 80, true));

                // The band is attached to the view only after all columns have been added to it.
                GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBand1 });

                //wenn Ini-Wert - letzte Spaltenbreiten etc aus xml laden
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    // When ReloadGridLayoutAutomatically is set, the layout file path is built
                    // from grid name, form name and user ID under AppPath\Layout, for example
                    // grdRecords_frmArticlesSearching_7.xml for user 7.
                    string sPath = AppSettings.AppPath + "\\Layout\\" + grdRecords.Name + "_" + grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(grdRecords, sPath, false);
                }

                //Basket
                gridBandBasket.Columns.Clear();
                GridViewBasket.Columns.Clear();

                //ID			                                                                                                        
                gridColID = AppRoutines.GetDefaultColumn("ID", "ID", true, 80, false);
                gridColID.AppearanceCell.Options.UseTextOptions = true;
                gridColID.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                AddGridColumn(this.GridViewBasket, gridBandBasket, gridColID);

                //Text			                                                                                                        
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColText = AppRoutines.GetDefaultColumn("Text", "Kurztext 1", true, (grdBasket.Width - 200), false);
                gridColText.OptionsColumn.FixedWidth = false;
                AddGridColumn(this.GridViewBasket, gridBandBasket, gridColText);

                //Quantity			                                                                                                        
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColQuantity = AppRoutines.GetDefaultColumn("Quantity", "Menge", true, true, 80, false);
                gridColQuantity.OptionsColumn.FixedWidth = true;
                AddGridColumn(this.GridViewBasket, gridBandBasket, gridColQuantity);

                // The Text column starts at the basket grid width minus 200 and is not fixed,
                // while Quantity is fixed at 80, so with ColumnAutoWidth the Text column absorbs
                // width changes.
                this.GridViewBasket.OptionsView.ColumnAutoWidth = true;

                GridViewBasket.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBandBasket });
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

       
        #endregion

        #region Contextmenue Eigenschaften

        /// <summary>
        /// Inserts the edit entry and a separator at positions 0 and 1 of the shared context menu.
        /// Load must create coMenue through ContextMenue first; if coMenue is null, the exception
        /// is swallowed and the menu stays unextended.
        /// </summary>
        private void ExtendContextMenue()
		{
			try
			{
				System.Windows.Forms.ContextMenuStrip coMenue2 = this.coMenue;

                System.Windows.Forms.ToolStripMenuItem miMenue = new System.Windows.Forms.ToolStripMenuItem();
				miMenue.Name = "mnu_EditArticle";
				miMenue.Text = "Artikel anzeigen / bearbeiten";
				miMenue.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 22);
				miMenue.Click += new System.EventHandler(this.mnu_EditArticle_Click);
				coMenue2.Items.Insert(0, miMenue);

                System.Windows.Forms.ToolStripSeparator miMenue1 = new System.Windows.Forms.ToolStripSeparator();
                miMenue1.Name = "Seperator1";
                coMenue2.Items.Insert(1, miMenue1);
            }
			catch(Exception)
			{
                //do nothing
			}
		}

		/// <summary>
		/// Opens the article form preset to the given ID, but only if that article can still be
		/// read. When the form returns a non-empty article ID, the search is repeated with the
		/// current criteria and the row with the originally shown ID is selected again.
		/// </summary>
		private void ShowArticle(string sIdArticle)
		{
			try
			{
				//Prüfung ob ID noch vorhanden
				if(mclsArticles.Read(sIdArticle, ZallaFen.ExHandler.enuExHandling.NoError))
				{
					string sSelectedIdArticle = "";

                    frmArticles frmArticles = new frmArticles(mclsAppSettings);
                    frmArticles.mbDefaultIdArticle = sIdArticle;	//Artikel vorbelegen
                    frmArticles.boDefaultAddFromSearching = true; 	//Flag für neuen Datensatz setzen
                    frmArticles.ShowDialog();
                    sSelectedIdArticle = frmArticles.sSelectedIdArticle;
                    frmArticles.Dispose();

					//Neuanlage mit Übernahme in Feld & erneutes Suchen
					if(string.Compare(sSelectedIdArticle, "", false) != 0)
					{
						this.StartSearching(false);
                        ZallaFen.SDGridHelper.SelectRow(grdRecords, ZallaFen.SDGridHelper.SearchRow(grdRecords, "ID", sIdArticle));
                    }
				}
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		#endregion

		#region SetupForm / PrepareFormForLargeFont

		/// <summary>
		/// Applies only when mbUseStandardSize is false. It hides the action buttons and the
		/// obstructed box, uses 11-point fonts, moves the group and supplier controls up by 5,
		/// shortens the radio captions and sets grid rows to 30 pixels; basket controls change only
		/// in basket mode. Positions are shifted relative to their current values, so a second call
		/// would move the controls again.
		/// </summary>
		private void PrepareFormForLargeFont()
		{
			try
			{
				if(this.mbUseStandardSize == false)
				{
					btnCheck.Visible = false;
					btnCancel.Visible = false;
					btnNew.Visible = false;
                    btnArticleList.Visible = false;
                    this.checkObstructed.Visible = false;

					System.Drawing.Font frmFont = new System.Drawing.Font(lblSearchfield.Font.Name, 11, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
					lblSearchfield.Font = frmFont;
					lblSearchfield.Text = "Suche";
					ptxtSearchfield.Font = frmFont;
                    lblGroup.Font = frmFont;
                    lblGroup.Top = lblGroup.Top - 5;
                    pcmbArticleGroup.Font = frmFont;
                    pcmbArticleGroup.Top = pcmbArticleGroup.Top - 5;
                    pcmbArticleSupplier.Font = frmFont;
                    pcmbArticleSupplier.Top = pcmbArticleSupplier.Top - 5;
					radioGroupArticleGroup.Font = new System.Drawing.Font(lblSearchfield.Font.Name, 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                    radioGroupArticleGroup.Height = radioGroupArticleGroup.Height + 2;
					radioGroupArticleGroup.Top = 8;
					this.radioGroupArticleGroup.Properties.Items[0].Description = " Alle";
					radioGroupArticleGroup.Properties.Items[1].Description = " mit Stückl.";
					radioGroupArticleGroup.Properties.Items[ 2].Description = " ohne Stückl.";

					GridView1.Appearance.Row.Font = frmFont;
					GridView1.Appearance.Row.Options.UseFont = true;
					GridView1.RowHeight = 30;

                    if (mbUseBasket)
                    {
                        grdBasket.Font = frmFont;
                        btnAdd.Font = frmFont;
                        btnRemove.Font = frmFont;
                    }
				}
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}  

		#endregion

        /// <summary>
        /// Creates and lays out the controls and wires every event handler of the form; the grid
        /// columns themselves are built later by SetupGrid during Load.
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
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlSelection = new System.Windows.Forms.Panel();
            this.checkStock = new DevExpress.XtraEditors.CheckEdit();
            this.pcmbArticleSupplier = new ZallaFen.Controls.IO.SDComboBox();
            this.pcmbArticleGroup = new ZallaFen.Controls.IO.SDComboBox();
            this.lblGroup = new DevExpress.XtraEditors.LabelControl();
            this.checkObstructed = new DevExpress.XtraEditors.CheckEdit();
            this.btnArticleList = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblSearchfield = new DevExpress.XtraEditors.LabelControl();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtSearchfield = new ZallaFen.Controls.IO.SDTextBox();
            this.radioGroupArticleGroup = new DevExpress.XtraEditors.RadioGroup();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.pnlBasket = new System.Windows.Forms.Panel();
            this.grdBasket = new DevExpress.XtraGrid.GridControl();
            this.GridViewBasket = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.btnRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
            this.gridBandBasket = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.pnlSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkStock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbArticleSupplier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbArticleGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkObstructed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSearchfield.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupArticleGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.pnlBasket.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBasket)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewBasket)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSelection
            // 
            this.pnlSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSelection.Controls.Add(this.checkStock);
            this.pnlSelection.Controls.Add(this.pcmbArticleSupplier);
            this.pnlSelection.Controls.Add(this.pcmbArticleGroup);
            this.pnlSelection.Controls.Add(this.lblGroup);
            this.pnlSelection.Controls.Add(this.checkObstructed);
            this.pnlSelection.Controls.Add(this.btnArticleList);
            this.pnlSelection.Controls.Add(this.btnNew);
            this.pnlSelection.Controls.Add(this.btnCancel);
            this.pnlSelection.Controls.Add(this.lblSearchfield);
            this.pnlSelection.Controls.Add(this.btnCheck);
            this.pnlSelection.Controls.Add(this.ptxtSearchfield);
            this.pnlSelection.Controls.Add(this.radioGroupArticleGroup);
            this.pnlSelection.Controls.Add(this.btnSearch);
            this.pnlSelection.Location = new System.Drawing.Point(3, 2);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size(616, 86);
            this.pnlSelection.TabIndex = 2;
            // 
            // checkStock
            // 
            this.checkStock.Location = new System.Drawing.Point(259, 5);
            this.checkStock.Name = "checkStock";
            this.checkStock.Properties.Appearance.Options.UseFont = true;
            this.checkStock.Properties.Caption = "nur lagernde";
            this.checkStock.Size = new System.Drawing.Size(98, 19);
            this.checkStock.TabIndex = 17;
            // 
            // pcmbArticleSupplier
            // 
            this.pcmbArticleSupplier.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbArticleSupplier.DataField = "";
            this.pcmbArticleSupplier.DataSource = null;
            this.pcmbArticleSupplier.DisplayMember = "";
            this.pcmbArticleSupplier.EditValueAsSelected = false;
            this.pcmbArticleSupplier.Location = new System.Drawing.Point(270, 34);
            this.pcmbArticleSupplier.MaxLength = 0;
            this.pcmbArticleSupplier.Name = "pcmbArticleSupplier";
            this.pcmbArticleSupplier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbArticleSupplier.ReadOnly = false;
            this.pcmbArticleSupplier.Size = new System.Drawing.Size(131, 20);
            this.pcmbArticleSupplier.TabIndex = 16;
            this.pcmbArticleSupplier.TypeCode = 0;
            this.pcmbArticleSupplier.UseParentFont = true;
            this.pcmbArticleSupplier.ValueMember = "";
            // 
            // pcmbArticleGroup
            // 
            this.pcmbArticleGroup.DataField = "";
            this.pcmbArticleGroup.DataSource = null;
            this.pcmbArticleGroup.DisplayMember = "";
            this.pcmbArticleGroup.EditValueAsSelected = false;
            this.pcmbArticleGroup.Location = new System.Drawing.Point(78, 34);
            this.pcmbArticleGroup.MaxLength = 0;
            this.pcmbArticleGroup.Name = "pcmbArticleGroup";
            this.pcmbArticleGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbArticleGroup.ReadOnly = false;
            this.pcmbArticleGroup.Size = new System.Drawing.Size(161, 20);
            this.pcmbArticleGroup.TabIndex = 4;
            this.pcmbArticleGroup.TypeCode = 0;
            this.pcmbArticleGroup.UseParentFont = true;
            this.pcmbArticleGroup.ValueMember = "";
            // 
            // lblGroup
            // 
            this.lblGroup.Appearance.Options.UseFont = true;
            this.lblGroup.Location = new System.Drawing.Point(6, 37);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(46, 13);
            this.lblGroup.TabIndex = 15;
            this.lblGroup.Text = "Grp./Lief.";
            // 
            // checkObstructed
            // 
            this.checkObstructed.Location = new System.Drawing.Point(156, 5);
            this.checkObstructed.Name = "checkObstructed";
            this.checkObstructed.Properties.Appearance.Options.UseFont = true;
            this.checkObstructed.Properties.Caption = "gesperrt";
            this.checkObstructed.Size = new System.Drawing.Size(75, 19);
            this.checkObstructed.TabIndex = 14;
            // 
            // btnArticleList
            // 
            this.btnArticleList.Location = new System.Drawing.Point(76, 3);
            this.btnArticleList.Name = "btnArticleList";
            this.btnArticleList.Size = new System.Drawing.Size(24, 24);
            toolTipTitleItem1.Text = "Artikelliste laden";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnArticleList.SuperTip = superToolTip1;
            this.btnArticleList.TabIndex = 13;
            this.btnArticleList.TabStop = false;
            this.btnArticleList.Click += new System.EventHandler(this.btnArticleList_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(104, 3);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(24, 24);
            toolTipTitleItem2.Text = "Neuer Artikel";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnNew.SuperTip = superToolTip2;
            this.btnNew.TabIndex = 12;
            this.btnNew.TabStop = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(33, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(24, 24);
            toolTipTitleItem3.Text = "Abbrechen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnCancel.SuperTip = superToolTip3;
            this.btnCancel.TabIndex = 9;
            this.btnCancel.TabStop = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblSearchfield
            // 
            this.lblSearchfield.Appearance.Options.UseFont = true;
            this.lblSearchfield.Location = new System.Drawing.Point(6, 62);
            this.lblSearchfield.Name = "lblSearchfield";
            this.lblSearchfield.Size = new System.Drawing.Size(55, 13);
            this.lblSearchfield.TabIndex = 11;
            this.lblSearchfield.Text = "Suchbegriff";
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(4, 3);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(24, 24);
            toolTipTitleItem4.Text = "Übernehmen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnCheck.SuperTip = superToolTip4;
            this.btnCheck.TabIndex = 8;
            this.btnCheck.TabStop = false;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // ptxtSearchfield
            // 
            this.ptxtSearchfield.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSearchfield.DataField = "";
            this.ptxtSearchfield.Location = new System.Drawing.Point(78, 59);
            this.ptxtSearchfield.MaxLength = 0;
            this.ptxtSearchfield.Name = "ptxtSearchfield";
            this.ptxtSearchfield.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSearchfield.Size = new System.Drawing.Size(323, 20);
            this.ptxtSearchfield.TabIndex = 1;
            this.ptxtSearchfield.TypeCode = 0;
            this.ptxtSearchfield.UseParentFont = true;
            this.ptxtSearchfield.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // radioGroupArticleGroup
            // 
            this.radioGroupArticleGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupArticleGroup.EditValue = 0;
            this.radioGroupArticleGroup.Location = new System.Drawing.Point(416, 12);
            this.radioGroupArticleGroup.Name = "radioGroupArticleGroup";
            this.radioGroupArticleGroup.Properties.Appearance.Options.UseFont = true;
            this.radioGroupArticleGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  mit Stückliste"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  ohne Stückliste")});
            this.radioGroupArticleGroup.Size = new System.Drawing.Size(139, 69);
            this.radioGroupArticleGroup.TabIndex = 4;
            this.radioGroupArticleGroup.TabStop = false;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(561, 25);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(45, 55);
            toolTipTitleItem5.Text = "Suchen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnSearch.SuperTip = superToolTip5;
            this.btnSearch.TabIndex = 3;
            this.btnSearch.TabStop = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grdRecords
            // 
            this.grdRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRecords.Location = new System.Drawing.Point(0, 0);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(622, 255);
            this.grdRecords.TabIndex = 1;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            this.grdRecords.Enter += new System.EventHandler(this.grdRecords_Enter);
            this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdRecords_KeyDown);
            this.grdRecords.Leave += new System.EventHandler(this.grdRecords_Leave);
            this.grdRecords.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdRecords_MouseDown);
            this.grdRecords.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdRecords_MouseUp);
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
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
            this.GridView1.ColumnFilterChanged += new System.EventHandler(this.GridView1_ColumnFilterChanged);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Artikel";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // pnlBasket
            // 
            this.pnlBasket.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBasket.Controls.Add(this.grdBasket);
            this.pnlBasket.Controls.Add(this.btnRemoveAll);
            this.pnlBasket.Controls.Add(this.btnAddAll);
            this.pnlBasket.Controls.Add(this.btnRemove);
            this.pnlBasket.Controls.Add(this.btnAdd);
            this.pnlBasket.Location = new System.Drawing.Point(3, 90);
            this.pnlBasket.Name = "pnlBasket";
            this.pnlBasket.Size = new System.Drawing.Size(616, 74);
            this.pnlBasket.TabIndex = 7;
            // 
            // grdBasket
            // 
            this.grdBasket.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdBasket.Location = new System.Drawing.Point(82, 6);
            this.grdBasket.MainView = this.GridViewBasket;
            this.grdBasket.Name = "grdBasket";
            this.grdBasket.Size = new System.Drawing.Size(524, 63);
            this.grdBasket.TabIndex = 8;
            this.grdBasket.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewBasket});
            // 
            // GridViewBasket
            // 
            this.GridViewBasket.GridControl = this.grdBasket;
            this.GridViewBasket.Name = "GridViewBasket";
            this.GridViewBasket.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridViewBasket.OptionsView.ShowBands = false;
            this.GridViewBasket.OptionsView.ShowGroupPanel = false;
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Location = new System.Drawing.Point(46, 43);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(30, 25);
            toolTipTitleItem6.Text = "alle selektierten Zeilen entfernen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnRemoveAll.SuperTip = superToolTip6;
            this.btnRemoveAll.TabIndex = 11;
            this.btnRemoveAll.Text = "<<";
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Location = new System.Drawing.Point(46, 9);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(30, 25);
            toolTipTitleItem7.Text = "alle gefundenen Zeilen hinzufügen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnAddAll.SuperTip = superToolTip7;
            this.btnAddAll.TabIndex = 10;
            this.btnAddAll.Text = ">>";
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(8, 43);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(30, 25);
            toolTipTitleItem8.Text = "selektierte Zeile entfernen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnRemove.SuperTip = superToolTip8;
            this.btnRemove.TabIndex = 9;
            this.btnRemove.Text = "<";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(8, 9);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(30, 25);
            toolTipTitleItem9.Text = "selektierte Zeile hinzufügen";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnAdd.SuperTip = superToolTip9;
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = ">";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // gridBandBasket
            // 
            this.gridBandBasket.Caption = "Artikel";
            this.gridBandBasket.Name = "gridBandBasket";
            this.gridBandBasket.OptionsBand.ShowCaption = false;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.grdRecords);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.pnlSelection);
            this.splitContainerControl1.Panel2.Controls.Add(this.pnlBasket);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(622, 428);
            this.splitContainerControl1.SplitterPosition = 167;
            this.splitContainerControl1.TabIndex = 8;
            this.splitContainerControl1.Text = "splitContainerControl1";
            this.splitContainerControl1.SplitterMoved += new System.EventHandler(this.splitContainerControl1_SplitterMoved);
            // 
            // frmArticlesSearching
            // 
            this.AcceptButton = this.btnSearch;
            this.ClientSize = new System.Drawing.Size(622, 428);
            this.Controls.Add(this.splitContainerControl1);
            this.KeyPreview = true;
            this.Name = "frmArticlesSearching";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Artikel suchen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmArticleSearching_Closing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmArticleSearching_FormClosing);
            this.Load += new System.EventHandler(this.frmArticleSearching_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmArticleSearching_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmArticleSearching_KeyDown);
            this.pnlSelection.ResumeLayout(false);
            this.pnlSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkStock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbArticleSupplier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbArticleGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkObstructed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSearchfield.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupArticleGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.pnlBasket.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdBasket)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewBasket)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        #region Ereignisse des Formulars

		/// <summary>
		/// Stores the current view type of grdRecords, which Load reads back through
		/// ReadTblApplication the next time the form opens.
		/// </summary>
		private void frmArticleSearching_FormClosing(object sender, FormClosingEventArgs e)
        {
            mclsAppSettings.StoreGridViewTypeTblApplication(grdRecords);       
        }

		/// <summary>
		/// Sets the form up in a fixed order: grid columns first, then the single or basket layout,
		/// combos, the result and basket tables, preselections, the large-font layout, the default
		/// term and the context menu. The optional first search runs only after that, because it
		/// needs mdtblRecords, the combos and the radio group ready. Finally a saved view type is
		/// applied and the post-open hook runs; any error is shown and leaves the form partly set
		/// up.
		/// </summary>
		private void frmArticleSearching_Load(object sender, System.EventArgs e)
		{
			try
			{
				SetupGrid();
                SetFont(grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName);

				//Basket vorberitten
				if (mbUseBasket==false)
				{
					// Single mode hides the basket panel and shrinks the lower split panel to the
					// selection panel height plus 5, for example 86 + 5 = 91 pixels with the
					// designer height, and leaves the rest to the grid.
					int pnlHeight = pnlSelection.Height + 5;

					//teile den Überhang im ersten Panel auf (Listbox)
					splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
					pnlBasket.Visible = false;
					splitContainerControl1.Panel2.Height = pnlHeight;
					pnlSelection.Dock =DockStyle.Fill;
					splitContainerControl1.SplitterPosition = splitContainerControl1.Height - pnlHeight;
					splitContainerControl1.Panel2.MinSize = pnlHeight;
				}
				else 
				{
                    // Basket mode turns on multi-select so btnAddAll can take the selected rows,
                    // and restores the splitter position stored under the registry key; without a
                    // stored value the designer position stays.
                    SetFont(this.grdBasket, ZallaFen.GlobalSettings.WinFormsDefaultFontName);

					//Basket vorbereiten
					GridView1.OptionsSelection.MultiSelect = true;

                    string sSplitterKey = "Adress_Searching_Splitter";
                    string sSplitterValue = ZallaFen.RoutinesWin32.Registry.GetValueFromRegistry(AppSettings.RegistryPath, sSplitterKey);
                    if (sSplitterValue != "")
                    {
                        splitContainerControl1.SplitterPosition = DataHandler.CInt(sSplitterValue);
                        AppRoutines.StoreSplitter(sSplitterKey, splitContainerControl1);
                    }
				}

                if (!this.mbShowObstructed)
                {
                    this.checkObstructed.Visible = false;
                }

                // The group combo gets only main groups; StartSearching compares its selected
                // value with the Grouping field.
                mclsArticles.Groups.FillListControlOnlyMain(pcmbArticleGroup);
                FillComboArticleSupplier();
                
				// DataTable anlegen
				// =================
                mdtblRecords = new System.Data.DataTable(mclsArticles.Tablename);

                // Basket table with ID and Text as strings and Quantity as double; SelectedIDs,
                // RecordSelected and the caller rely on these column names.
                mdtBasket = new System.Data.DataTable("Basket");
                System.Data.DataColumn dCol;
                //ID
                dCol = new System.Data.DataColumn();
                dCol.DataType = System.Type.GetType("System.String");
                dCol.ColumnName = "ID";
                mdtBasket.Columns.Add(dCol);
                //Anzeigetitel 
                dCol = new System.Data.DataColumn();
                dCol.DataType = System.Type.GetType("System.String");
                dCol.ColumnName = "Text";
                mdtBasket.Columns.Add(dCol);
                //Menge
                dCol = new System.Data.DataColumn();
                dCol.DataType = System.Type.GetType("System.Double");
                dCol.ColumnName = "Quantity";
                mdtBasket.Columns.Add(dCol);

                grdBasket.DataSource = mdtBasket;

                //Vorauswahl Stückliste
                if (msParamDefaultItem2 == "HasAssembly")
                {
                    radioGroupArticleGroup.SelectedIndex = 1;
                }


                //Neu-Button nur anzeigen wenn Recht vorhanden
                if (!mclsAppSettings.UserHasPermission("MENU_A1", "mnuDatas_Articles") && !mclsAppSettings.UserIsAdmin)
                {
                    // The new-article button stays visible only for users with the articles menu
                    // permission or admins.
                    btnNew.Visible = false;
                }

				//PrepareFormForLargeFont
				PrepareFormForLargeFont();

				//Suchmaske füllen
                ptxtSearchfield.Text = msDefaultValue;

                //Contextmenue
                coMenue = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, true);
                // The menu must exist before ExtendContextMenue inserts the edit entry into it.
                ExtendContextMenue();

				//Suchen
				if(boStartSearch)
				{
                    // The automatic search also stores the term globally; without it, focus goes
                    // to the search box.
                    StartSearching(true);
                }
                else
                {
                    ptxtSearchfield.Focus();
                }
                // Runs in both cases; when no search has run, mdtblRecords is empty, so focus
                // stays in the search box.
                SetCurrentFocus();

                //hat der User das Layout gespeichert?
                string sViewType = mclsAppSettings.ReadTblApplication(SDGridHelper.GetDefaultRegistryValue(this.grdRecords, mclsAppSettings.UserId));
                // If a view type was saved for this grid and user, the grid switches to it with
                // its layout file and also gets the shared MouseUp handler.
                if (!String.IsNullOrEmpty(sViewType))
                {
                    //ja
                    SDGridHelper.ChangeViewType(grdRecords, sViewType, GetDefaultGridLayoutPath(this.grdRecords, AppSettings.AppPath, mclsAppSettings.UserId, sViewType));
                    grdRecords.MouseUp += new System.Windows.Forms.MouseEventHandler(mclsAppSettings.grd_MouseUp);
                }
                
                mclsAppSettings.IndivAfterOpen(this, true);
            }
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        #endregion

        #region ContextMenue Ereignisse

        /// <summary>
        /// Opens the focused article for editing unless a selection was already confirmed, the
        /// focused row is a group row, no data is bound or the ID is empty. It writes msSelectedID,
        /// which a later RecordSelected in basket mode passes to UpdateArticle.
        /// </summary>
        private void mnu_EditArticle_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!mbIsRecordSelected && !GridView1.IsGroupRow(GridView1.FocusedRowHandle) && grdRecords.DataSource != null && string.Compare(GridView1.GetFocusedRowCellValue("ID").ToString(), "", false) != 0)
				{
                    //ID auslesen
                    msSelectedID = DataHandler.CString(GridView1.GetFocusedRowCellValue("ID"));
                    ShowArticle(msSelectedID);
                }
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
        #endregion

        #region Ereignisse der DevExpress-ToolbarButtons

        private void frmArticleSearching_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is cancelled when CancelEdit returns false, which happens when the prompt
			// about the filled basket is cancelled.
			e.Cancel = !CancelEdit();
		}

		private void frmArticleSearching_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "Artikelsuche.htm");
			hlpevent.Handled = true;
		}
		#endregion

		#region Ereignisse der Control

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
            this.StartSearching(true);
		}

		private void txtSuchfeld_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the search box searches and stores the term globally, the same as the
			// search button.
			if(e.KeyChar == '\r')
			{
                this.StartSearching(true);
				e.Handled = true;
			}
		}
        
		private void grdRecords_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// Double-clicks on group rows are ignored; in basket mode a double-click adds the
				// row through the add button, otherwise it ends the dialog with that row.
				if (grdRecords.MainView == GridView1 && GridView1.IsGroupRow(GridView1.FocusedRowHandle))
				{
					return;
				}

                if (mbUseBasket)
                {
                    btnAdd.PerformClick();
                }
                else
                {
                    RecordSelected();
                }
			}
			catch(Exception ex)
			{
				mclsAppSettings.HandleInternalException(ex);
			}
		}

        private void grdRecords_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter in the grid always calls RecordSelected, also in basket mode, where it
            // confirms the whole basket rather than adding the row.
            if (e.KeyValue == 13)
            {
                e.Handled = true;
                RecordSelected();
            }
        }

        private void frmArticleSearching_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // With KeyPreview on, the form sees these keys first: Escape closes the form through
            // the Closing check, and Ctrl+F opens the grid's filter search.
            if (e.KeyValue == 27)
            {
                this.Close();
                e.Handled = true;
            }
            else if ((e.KeyCode == System.Windows.Forms.Keys.F && e.Control))
            {
                SDGridHelper.FilterSearch(grdRecords);
                e.Handled = true;
            }
        }

        private void grdRecords_Enter(object sender, EventArgs e)
        {
            // While the grid has focus there is no AcceptButton, so Enter reaches
            // grdRecords_KeyDown and selects a row instead of searching; Leave restores the search
            // button.
            this.AcceptButton = null;
        }

        private void grdRecords_Leave(object sender, EventArgs e)
        {
            this.AcceptButton = this.btnSearch;
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Adds the focused row with quantity 1, and nothing happens when there is no data
                // source or the ID is empty. Unless ArticleSearch_UseOneArticleMultiple is set, an
                // ID already in the basket is skipped. Text joins DescriptionLine1 with line
                // breaks removed, a space and DescriptionLine2, for example "Screw" + newline +
                // "M4" and "zinc" give "ScrewM4 zinc".
                string sIdArticle = GetFocusedRowCellValue(grdRecords, "ID");
                if (grdRecords.DataSource == null || String.IsNullOrEmpty(sIdArticle))
	        	{
		        	return;
		        }

                if (!mclsAppSettings.IniValues.ArticleSearch_UseOneArticleMultiple)
                {
                    if (SDTableHelper.Select(mdtBasket, "ID='" + sIdArticle.Replace("'", "''") + "'").Rows.Count > 0)
                    {
                        return;
                    }
                }

                System.Data.DataRow dr = mdtBasket.NewRow();

                //ID
                dr["ID"] = sIdArticle;
                //Text
                dr["Text"] = GetFocusedRowCellValue(grdRecords, "DescriptionLine1").Replace(Environment.NewLine, "") + " "
                    + GetFocusedRowCellValue(grdRecords, "DescriptionLine2");

                dr["Quantity"] = 1;
                mdtBasket.Rows.Add(dr);
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// Chooses the source rows as the selected grid rows if there are any, otherwise the
        /// filtered rows, and if that yields none the whole bound table. Duplicate checks run only
        /// when the basket already had rows before the loop, so repeats within one batch are all
        /// added. The loop stops at the first row with an empty ID, and rows added before it stay.
        /// </summary>
        private void btnAddAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (grdRecords.DataSource == null)
                {
                    return;
                }
                
                System.Data.DataTable dtbl = null;
                if (SelectedRowsCount(grdRecords) > 0)
                {
                    dtbl = SelectedRowsFromGrid(grdRecords);
                }
                else
                {
                    dtbl=FilterDataSource(grdRecords);
                }

                if (dtbl.Rows.Count == 0)
                {
                    dtbl = (DataTable)grdRecords.DataSource;
                }

                // Example: 501 source rows add nothing and show the message, while 500 rows are
                // added.
                if (dtbl.Rows.Count > 500)
                {
                    mclsAppSettings.DisplayMessage("Sie können maximal 500 Artikel auf einmal anfügen !");
                    return;
                }

                bool bBasketFilled = true;
                if (mdtBasket.Rows.Count == 0)
                {
                    bBasketFilled = false;
                }

                for (int i = 0; i < dtbl.Rows.Count; i++)
                {
                    string sIdArticle = DataHandler.CString(dtbl.Rows[i]["ID"]);
                    if (String.IsNullOrEmpty(sIdArticle))
                    {
                        return;
                    }

                    if (bBasketFilled)
                    {
                        if (!mclsAppSettings.IniValues.ArticleSearch_UseOneArticleMultiple)
                        {
                            if (SDTableHelper.Select(mdtBasket, "ID='" + sIdArticle.Replace("'", "''") + "'").Rows.Count > 0)
                            {
                                continue;
                            }
                        }
                    }

                    System.Data.DataRow dr = mdtBasket.NewRow();

                    //ID
                    dr["ID"] = sIdArticle;
                    //Text
                    dr["Text"] = DataHandler.CString(dtbl.Rows[i]["DescriptionLine1"]).Replace(Environment.NewLine, "") + " "
                        + DataHandler.CString(dtbl.Rows[i]["DescriptionLine2"]);

                    dr["Quantity"] = 1;
                    mdtBasket.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Removes the basket row at the focused row handle, using that handle directly as
                // the table index; -1 means no focused row and does nothing.
                int RowPosBasket = GridViewBasket.FocusedRowHandle;
                if (RowPosBasket == -1)
                {
                    return;
                }

                mdtBasket.Rows.RemoveAt(RowPosBasket);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnRemoveAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Removes every basket row, whatever is selected in the basket grid.
                mdtBasket.Rows.Clear();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			this.RecordSelected();
		}

		/// <summary>
		/// Closing goes through frmArticleSearching_Closing, which may ask about a filled basket
		/// first.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
            AddNewArticle();
		}

        private void btnArticleList_Click(object sender, System.EventArgs e)
        {
            // Puts the last globally stored term back into the box and searches with it, storing
            // it again.
            ptxtSearchfield.Text = mclsAppSettings.UserArticleSearchString;
            this.StartSearching(true);
        }

        private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            try
            {
                // For row and user menus, the shared coMenue opens at the click point after
                // SetMenuSource ties it to grdRecords; other menu types are left alone.
                mclsAppSettings.SetMenuSource(grdRecords);
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User)
                    coMenue.Show(grdRecords, e.HitInfo.HitPoint);
                return;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            // Group row text becomes caption, value and child row count, for example "Gruppe: 10
            // (Anzahl = 4)"; a column without a caption uses its ToString result instead.
            GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            GridGroupRowInfo gridInfo = e.Info as GridGroupRowInfo;
            string Caption = gridInfo.Column.Caption;

            if (String.IsNullOrEmpty(gridInfo.Column.Caption))
            {
                Caption = gridInfo.Column.ToString();
            }

            gridInfo.GroupText = Caption + ": " + DataHandler.CString(gridInfo.EditValue) + " (Anzahl = " +
                view.GetChildRowCount(e.RowHandle).ToString() + ")";
        }

        #endregion

        #region RecordSelected-Event

        //IMPORTANT

        //I've changed the standard behavior implemented in the required event handler for the row selection.
        //The RecordSelected() method is also executed when you click once on the row indicator in each row of the return list.
        //I've decided that standard behavior was not what I wanted, so have implemented a timespan. 
        //I've done this by adding the following methods as eventhandler to the MouseUp and MouseDown events of 
        //the DevExpress GridControl. 
        private void grdRecords_MouseDown
            (object sender, 
            System.Windows.Forms.MouseEventArgs e)
        {
            // Each press overwrites psTimer with the control name and the current time as text.
            // DateTime.ToString() without a format drops fractions of a second, so the stored
            // start time is in whole seconds.
            psTimer = new ParamString("Control=grdRecords" + "|" + "StartTime=" + System.DateTime.Now.ToString());
        }

        private void grdRecords_MouseUp(object sender, 
            System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Selects a row when the left button was held on exactly one selected row for at
                // least 1300 ms. It is ignored when no press was recorded, when another view type
                // is active, for right clicks, while dragging or resizing, and when the selected
                // row count is not 1. Example: a press stored as 10:00:01 and a release about two
                // seconds later give roughly 2000 ms, so RecordSelected runs.
                if (psTimer != null && psTimer.GetValue("Control").ToString() == "grdRecords")
                {
                    //doppelte Prüfung zu DoubleClick Event
                    if (grdRecords.MainView.GetType().Name != "SDAdvBandedGridView")
                    {
                        return;
                    }

                    if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    {
                        return;
                    }

                    if (GridView1.IsDraggingState) return;
                    if (GridView1.IsSizingState) return;

                    if (GridView1.SelectedRowsCount == 1)
                    {
                        System.DateTime StartTime = DataHandler.CDate(psTimer.GetValue("StartTime"));
                        if ((DateTime.Now - StartTime).TotalMilliseconds >= 1300)
                        {
                            RecordSelected();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        private void GridView1_ColumnFilterChanged(object sender, EventArgs e)
        {
            // After a column filter changes, the title shows the number of visible rows instead of
            // the loaded count set by StartSearching.
            this.Text = "Artikel suchen - Anzahl Treffer: " + GridView1.RowCount;
        }

        #region splitContainerControl1

        private void splitContainerControl1_SplitterMoved(object sender, EventArgs e)
        {
            // The splitter position is stored only in basket mode, under the same registry key
            // that Load reads back.
            if (mbUseBasket)
            {
                AppRoutines.StoreSplitter("Adress_Searching_Splitter", splitContainerControl1);
            }
        }

        #endregion
    }
}
