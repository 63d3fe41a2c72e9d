/*
 * Records a physical inventory count for one article in one stock room. Leaving the article box or
 * choosing an article in the search dialog calls ArticleReadAndDisplay, which shows the article's
 * data and last-period figures and proposes a count and a unit rating. The check button or Enter
 * then calls StartProcess, which writes the stock record inside one database transaction and, if
 * configured, a movement record. All handlers share the single mclsArticles object. Editing the
 * article number sets its IsNothing flag, and the article is only re-read on Leave while that flag
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraEditors;

using SDImages;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    public class frmInventoryBooking : XtraForm
    {
        /// <summary>
        /// Settings object passed in by the constructor; supplies the connection, company, user,
        /// ini values and exception handler, and is handed on to every child dialog.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// The one article object that every handler reuses; its Stock and Movements members are
        /// the records StartProcess writes.
        /// </summary>
        private Articles mclsArticles;

        private System.Windows.Forms.Label lblArtikelNr;
        private ZallaFen.Controls.IO.SDTextBox ptxtArticleNr;
        private DevExpress.XtraEditors.SimpleButton btnSearchArticle;
        private System.Windows.Forms.Label lblMeasure;
        private System.Windows.Forms.Label lblDescriptionLine1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblDescriptionLine2;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtInventoryRating;
        private System.Windows.Forms.Label lblInventoryRating;
        private System.Windows.Forms.Label lblInventoryStock;
        private System.Windows.Forms.Label lblLastYear;
        private System.Windows.Forms.Label lblInventoryStockLastYear;
        private System.Windows.Forms.Label lblThisYear;
        private System.Windows.Forms.Label lblInventoryRatingLastYear;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtInventoryStock;
        private DevExpress.Utils.ToolTipController toolTip1;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private ZallaFen.Controls.IO.SDCombiBox cmbIdStockRoom;
        private System.Windows.Forms.Label lblIdStockRoom;
        private ZallaFen.Controls.SDDateTimePicker pteDocDate;
        private DevExpress.XtraBars.BarManager barManagerAdditionalFunctions;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.DropDownButton btnAdditionalFunctions;
        private DevExpress.XtraBars.PopupMenu popupMenuAdditionalFunctions;
        private DevExpress.XtraBars.BarLargeButtonItem barItemDispo;
        private DevExpress.XtraBars.BarLargeButtonItem barItemMatrix;
        private DevExpress.XtraBars.BarLargeButtonItem barItemDeeplink;
        private DevExpress.XtraBars.BarLargeButtonItem barItemStock;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// SetFormValues runs before the controls exist and SetupForm after them. Articles is built
        /// on the same connection on which StartProcess begins its transaction, so the article's
        /// writes can be enlisted in that transaction.
        /// </summary>
        public frmInventoryBooking(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            mclsArticles = new Articles(clsX.Connection);
        }
        /// <summary>
        /// Supplies the border painter with the global default font name, so the form frame matches
        /// the application's styling.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }
        /// <summary>
        /// Blanks the description labels and marks the article as not loaded, so the next Leave of
        /// the article box reloads it.
        /// </summary>
        private void ArticleClear()
        {
            lblDescriptionLine1.Text = "";
            lblDescriptionLine2.Text = "";
            mclsArticles.IsNothing = true;
        }
        /// <summary>
        /// Books the entered count. Nothing is written unless input checks pass, the article reads
        /// and the user answers Yes. On any exception an open transaction is rolled back, so a
        /// failure leaves the stock and movement tables untouched.
        /// </summary>
        private void StartProcess()
        {
            IDbTransaction transaction = null;

            try
            {
                // Input errors throw here, before any transaction exists, so the catch only shows
                // the error.
                ScreenHandler.CheckInput(this);

                mclsArticles.Read(ptxtArticleNr.Text, ExHandler.enuExHandling.NormalException);

                // if user says no...nothing happen
                if (mclsAppSettings.ExHandler.DlgQuestion((ExHandler.enuMsgNoPs)1003, "", "", false) == DialogResult.Yes)
                {
                    // start new transaction (rollback on exception)
                    transaction = mclsAppSettings.Connection.BeginTransaction();
                    mclsAppSettings.Connection.CreateCommand().Transaction = transaction;
                    // Enlists the article's stock and movement writes in the transaction begun
                    // above.
                    mclsArticles.Transaction = transaction;

                    // holds the result of a possible message box result
                    DialogResult retVal = DialogResult.Cancel;

                    // An empty stock room selection is stored as room "0".
                    string sIdStockRoom = cmbIdStockRoom.Text;
                    if (String.IsNullOrEmpty(sIdStockRoom))
                    {
                        sIdStockRoom = "0";
                    }

                    // Looks up an existing stock row for company, article and room without raising
                    // an error; false means none exists and a new row is added.
                    if (!mclsArticles.Stock.Read(mclsAppSettings.IdCompany, ptxtArticleNr.Text, sIdStockRoom, ExHandler.enuExHandling.NoException))
                    {
                        mclsArticles.Stock.Add();
                        mclsArticles.Stock.IdCompany = mclsAppSettings.IdCompany;
                        mclsArticles.Stock.IdArticle = ptxtArticleNr.Text;
                        mclsArticles.Stock.IdStockRoom = sIdStockRoom;

                        retVal = DialogResult.No;
                    }
                    else
                    {
                        // An existing row makes the user choose: Yes adds the entered count, No
                        // overwrites it, Cancel aborts. Example: stored 10 and entered 5 gives 15
                        // on Yes and 5 on No.
                        string msg = "Für diesen Lagerplatz wurde bereits ein Inventurwert erfasst !" + Environment.NewLine +
                                     "Wollen Sie den bestehenden Satz ergänzen oder überschreiben ?" + Environment.NewLine + Environment.NewLine +
                                     "Ja: Bestehender Inventurbestand (" + mclsArticles.Stock.InventoryStock + " " + mclsArticles.SalesMeasure + ") um " + ptxtInventoryStock.Text + " " + mclsArticles.SalesMeasure + " erhöhen --> " + DataHandler.CString(DataHandler.CDouble(mclsArticles.Stock.InventoryStock) + DataHandler.CDouble(ptxtInventoryStock.Text)) + " " + mclsArticles.SalesMeasure + ".";
                        msg = msg + Environment.NewLine + "Nein: Neuer Inventurwert beträgt " + ptxtInventoryStock.Text + " " + mclsArticles.SalesMeasure;
                        retVal = SDMessageBox.Show(msg, mclsAppSettings.AppDisplayName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        // Cancel rolls back and clears the reference before returning, so nothing
                        // is written and the catch block has nothing left to roll back.
                        if (retVal == DialogResult.Cancel)
                        {
                            ptxtArticleNr.Focus();
                            transaction.Rollback();
                            transaction = null;
                            return;
                        }
                        mclsArticles.Stock.Edit();
                    }

                    // The branches differ only in the stock quantity; in both of them the entered
                    // rating replaces the stored one.
                    if (retVal == DialogResult.No)
                    {
                        mclsArticles.Stock.InventoryStock = ptxtInventoryStock.Text;
                        mclsArticles.Stock.InventoryRating = ptxtInventoryRating.Text;
                    }
                    else
                    {
                        mclsArticles.Stock.InventoryStock = DataHandler.CDouble(mclsArticles.Stock.InventoryStock) + DataHandler.CDouble(ptxtInventoryStock.Text);
                        mclsArticles.Stock.InventoryRating = ptxtInventoryRating.Text;
                    }

                    // Writes the added or edited stock row within the transaction.
                    mclsArticles.Stock.Update();

                    // Hier wird die tbl_Movements geschrieben
                    // Das Schreiben von tbl_Movements wird über einen Schalter gesteuert: Parameters.INI [Inventory].StoreMovements=1
                    if (mclsAppSettings.IniValues.Inventory_StoreMovements)
                    {
                        mclsArticles.Movements.Add();
                        mclsArticles.Movements.IdCompany = mclsAppSettings.IdCompany;
                        mclsArticles.Movements.IsPurchase = 1;
                        mclsArticles.Movements.IdDocType = 0;
                        mclsArticles.Movements.IdDoc = 0;
                        mclsArticles.Movements.IdClerk = mclsAppSettings.UserId;
                        mclsArticles.Movements.DateOfMovement = pteDocDate.DateTime;
                        mclsArticles.Movements.IdArticle = ptxtArticleNr.Text;
                        mclsArticles.Movements.DescriptionLine1 = lblDescriptionLine1.Text;
                        mclsArticles.Movements.DescriptionLine2 = lblDescriptionLine2.Text;
                        mclsArticles.Movements.Quantity = ptxtInventoryStock.Text;
                        mclsArticles.Movements.Measure = lblMeasure.Text;
                        mclsArticles.Movements.IdStockRoom = sIdStockRoom;
						mclsArticles.Movements.PiecePrice = ptxtInventoryRating.Text;
						mclsArticles.Movements.Remark = "Inventur";
                        mclsArticles.Movements.Update();
                    }

                    // The reference is cleared after commit so the catch block never rolls back a
                    // committed transaction.
                    transaction.Commit();
                    transaction = null;

                    ptxtArticleNr.Focus();
                }
            }
            catch (Exception ex)
            {
                // Only a transaction still open at the time of failure is rolled back.
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        // Artikeldaten lesen und anzeigen /
        private bool ArticleReadAndDisplay(ExHandler.enuExHandling iOnEx)
        {
            // Loads the article into the labels and proposes a count and a rating. Returns false
            // after passing any exception to the handler with the caller's mode: NoException on
            // Leave and NormalException after a search.
            try
            {
                mclsArticles.Read(ptxtArticleNr.Text, ExHandler.enuExHandling.NormalException);
                lblDescriptionLine1.Text = mclsArticles.DescriptionLine1.ToString();
                lblDescriptionLine2.Text = mclsArticles.DescriptionLine2.ToString();
                lblMeasure.Text = mclsArticles.PurchaseMeasure.ToString();
                float fLast = 0;
                double fCost;
                // The unit cost is the purchase price divided by its price unit, and a unit of 0
                // means the price is already per piece. Example: price 120 per unit 100 gives 1.2.
                if (Convert.ToInt32(mclsArticles.PurchasePriceUnit) == 0)
                {
                    fCost = Convert.ToDouble(mclsArticles.PurchasePrice);
                }
                else
                {
                    fCost = Convert.ToDouble(mclsArticles.PurchasePrice) / Convert.ToDouble(mclsArticles.PurchasePriceUnit);
                }
                // Preselects the article's own stock room in the combo.
                cmbIdStockRoom.Text = mclsArticles.IdStockRoom.ToString();

                double fInventoryRatingLastYear = 0;
                float fInventoryStockLastYear = 0;
                // The last-period figures are read from the row for stock room 0, whatever room is
                // selected. Without that row they show 0.
                if (mclsArticles.Stock.Read(Convert.ToInt32(mclsAppSettings.IdCompany), ptxtArticleNr.Text, 0, ExHandler.enuExHandling.NoException))
                {
                    fInventoryStockLastYear = DataHandler.CFloat(mclsArticles.Stock.InventoryStockLastYear);
                    fInventoryRatingLastYear = DataHandler.CDouble(mclsArticles.Stock.InventoryRatingLastYear);
                }
                lblInventoryStockLastYear.Text = fInventoryStockLastYear.ToString("#,##0.00");
                lblInventoryRatingLastYear.Text = fInventoryRatingLastYear.ToString("#,##0.0000");

                double fRating = 0;
                // Chooses the proposed rating by the configured mode; a mode not handled below
                // leaves the rating at 0.
                switch (mclsAppSettings.IniValues.Inventory_Rating)
                {
                    // 1. Einkaufspreis
                    case AppSettings.enuInventoryRating.Einkaufspreis:
                        fRating = fCost;
                        break;

                    // 2. (Bewertung VJ + Einkaufsumsatz LJ) / (Inventurbestand VJ + Einkaufsmenge LJ)
                    case AppSettings.enuInventoryRating.BewertungVJ_PLUS_EinkaufsumsatzLJ_GETEILT_InventurbestandVJ_PLUS_EinkaufsmengeLJ:
                        // Only this mode sets fLast, so the proposed count is the stored inventory
                        // stock here and 0 in every other mode.
                        if (mclsArticles.Stock.Read(Convert.ToInt32(mclsAppSettings.IdCompany), ptxtArticleNr.Text, 0, ExHandler.enuExHandling.NoException))
                        {
                            fLast = DataHandler.CFloat(mclsArticles.Stock.InventoryStock);
                            fInventoryStockLastYear = DataHandler.CFloat(mclsArticles.Stock.InventoryStockLastYear);
                            fInventoryRatingLastYear = DataHandler.CDouble(mclsArticles.Stock.InventoryRatingLastYear);
                        }

                        // Weighted rating: the value of last period's stock plus the amount
                        // returned by SalesAmount, divided by last period's stock plus the
                        // quantity returned by SalesQuantity, both for the configured
                        // business-year range.
                        double fDocAmountRating = Convert.ToDouble(fInventoryStockLastYear) * fInventoryRatingLastYear;
                        double fDocAmountRating2 = mclsArticles.SalesAmount(true, mclsAppSettings.IniValues.Inventory_BusinessYearStarts, mclsAppSettings.IniValues.Inventory_BusinessYearEnds, mclsAppSettings.IdCompany.ToString());
                        float fDocQuantity = mclsArticles.SalesQuantity(true, mclsAppSettings.IniValues.Inventory_BusinessYearStarts, mclsAppSettings.IniValues.Inventory_BusinessYearEnds, mclsAppSettings.IdCompany.ToString());

                        // Example: 10 units at 2.0 gives 20, and with 30 more for 20 units the
                        // rating is 50 / 30 = 1.6667. If the denominator is 0 or less, the rating
                        // stays 0.
                        if (fInventoryStockLastYear + fDocQuantity > 0)
                        {
                            fRating = (fDocAmountRating + fDocAmountRating2) / (fInventoryStockLastYear + fDocQuantity);
                        }

                        // With the preference switch on and a positive cost, the cost wins when no
                        // weighted rating was found or when it is lower.
                        if (mclsAppSettings.IniValues.Inventory_PreferPurchasePrice && fCost > 0)
                        {
                            if (fRating == 0 || fCost < fRating)
                            {
                                fRating = fCost;
                            }
                        }
                        break;
                }

                // Both editors receive formatted text; StartProcess later writes that text back to
                // the stock record.
                ptxtInventoryStock.Text = fLast.ToString("#,##0.00");
                ptxtInventoryRating.Text = fRating.ToString("#,##0.0000");

                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Runs on every Dispose, including calls where disposing is false, and always before
            // the base cleanup.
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
        /// Builds the layout, tooltips, the popup menu of extra functions and the event wiring for
        /// the Load, KeyDown and HelpRequested handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            lblArtikelNr = new System.Windows.Forms.Label();
            lblMeasure = new System.Windows.Forms.Label();
            ptxtArticleNr = new ZallaFen.Controls.IO.SDTextBox();
            btnSearchArticle = new DevExpress.XtraEditors.SimpleButton();
            ptxtInventoryStock = new ZallaFen.Controls.IO.SDCalcEdit();
            lblInventoryStock = new System.Windows.Forms.Label();
            lblDescriptionLine1 = new System.Windows.Forms.Label();
            lblDescriptionLine2 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            ptxtInventoryRating = new ZallaFen.Controls.IO.SDCalcEdit();
            lblInventoryRating = new System.Windows.Forms.Label();
            lblLastYear = new System.Windows.Forms.Label();
            lblInventoryStockLastYear = new System.Windows.Forms.Label();
            lblThisYear = new System.Windows.Forms.Label();
            lblInventoryRatingLastYear = new System.Windows.Forms.Label();
            toolTip1 = new DevExpress.Utils.ToolTipController(components);
            btnCheck = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            cmbIdStockRoom = new ZallaFen.Controls.IO.SDCombiBox();
            lblIdStockRoom = new System.Windows.Forms.Label();
            pteDocDate = new ZallaFen.Controls.SDDateTimePicker();
            barManagerAdditionalFunctions = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            barItemDispo = new DevExpress.XtraBars.BarLargeButtonItem();
            barItemMatrix = new DevExpress.XtraBars.BarLargeButtonItem();
            barItemDeeplink = new DevExpress.XtraBars.BarLargeButtonItem();
            barItemStock = new DevExpress.XtraBars.BarLargeButtonItem();
            popupMenuAdditionalFunctions = new DevExpress.XtraBars.PopupMenu(components);
            btnAdditionalFunctions = new DevExpress.XtraEditors.DropDownButton();
            ((System.ComponentModel.ISupportInitialize)ptxtArticleNr.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ptxtInventoryStock.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ptxtInventoryRating.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pteDocDate.Properties.VistaTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pteDocDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManagerAdditionalFunctions).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuAdditionalFunctions).BeginInit();
            SuspendLayout();
            // 
            // lblArtikelNr
            // 
            lblArtikelNr.Location = new Point(6, 34);
            lblArtikelNr.Name = "lblArtikelNr";
            lblArtikelNr.Size = new Size(88, 25);
            lblArtikelNr.TabIndex = 2;
            lblArtikelNr.Text = "Artikel-Nr.";
            // 
            // lblMeasure
            // 
            lblMeasure.BorderStyle = BorderStyle.Fixed3D;
            lblMeasure.Location = new Point(150, 134);
            lblMeasure.Name = "lblMeasure";
            lblMeasure.Size = new Size(80, 17);
            lblMeasure.TabIndex = 4;
            // 
            // ptxtArticleNr
            // 
            ptxtArticleNr.DataField = "IdArticle";
            ptxtArticleNr.Location = new Point(100, 31);
            ptxtArticleNr.MaxLength = 15;
            ptxtArticleNr.Name = "ptxtArticleNr";
            ptxtArticleNr.Properties.MaxLength = 15;
            ptxtArticleNr.Properties.NullValuePromptAlwaysVisible = false;
            ptxtArticleNr.Size = new Size(93, 20);
            ptxtArticleNr.TabIndex = 4;
            ptxtArticleNr.TypeCode = 0;
            ptxtArticleNr.UseParentFont = true;
            ptxtArticleNr.TextChanged += ptxtArticleNr_TextChanged;
            ptxtArticleNr.Leave += ptxtArticleNr_Leave;
            // 
            // btnSearchArticle
            // 
            btnSearchArticle.Location = new Point(197, 31);
            btnSearchArticle.Name = "btnSearchArticle";
            btnSearchArticle.Size = new Size(20, 20);
            toolTipTitleItem2.Text = "Artikel suchen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            btnSearchArticle.SuperTip = superToolTip2;
            btnSearchArticle.TabIndex = 6;
            btnSearchArticle.TabStop = false;
            btnSearchArticle.Text = "...";
            btnSearchArticle.Click += btnSearchArticle_Click;
            // 
            // ptxtInventoryStock
            // 
            ptxtInventoryStock.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ptxtInventoryStock.DataField = "Quantity";
            ptxtInventoryStock.Location = new Point(358, 133);
            ptxtInventoryStock.MaxLength = 0;
            ptxtInventoryStock.Name = "ptxtInventoryStock";
            ptxtInventoryStock.Properties.Appearance.Options.UseTextOptions = true;
            ptxtInventoryStock.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ptxtInventoryStock.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.F11);
            ptxtInventoryStock.Size = new Size(96, 20);
            ptxtInventoryStock.TabIndex = 18;
            ptxtInventoryStock.TypeCode = 0;
            ptxtInventoryStock.UseParentFont = true;
            // 
            // lblInventoryStock
            // 
            lblInventoryStock.Location = new Point(12, 135);
            lblInventoryStock.Name = "lblInventoryStock";
            lblInventoryStock.Size = new Size(132, 17);
            lblInventoryStock.TabIndex = 11;
            lblInventoryStock.Text = "Inventurbestand";
            // 
            // lblDescriptionLine1
            // 
            lblDescriptionLine1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblDescriptionLine1.BorderStyle = BorderStyle.FixedSingle;
            lblDescriptionLine1.Location = new Point(236, 30);
            lblDescriptionLine1.Name = "lblDescriptionLine1";
            lblDescriptionLine1.Size = new Size(218, 21);
            lblDescriptionLine1.TabIndex = 13;
            // 
            // lblDescriptionLine2
            // 
            lblDescriptionLine2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblDescriptionLine2.BorderStyle = BorderStyle.FixedSingle;
            lblDescriptionLine2.Location = new Point(236, 54);
            lblDescriptionLine2.Name = "lblDescriptionLine2";
            lblDescriptionLine2.Size = new Size(218, 21);
            lblDescriptionLine2.TabIndex = 14;
            // 
            // label2
            // 
            label2.Location = new Point(6, 9);
            label2.Name = "label2";
            label2.Size = new Size(88, 17);
            label2.TabIndex = 19;
            label2.Text = "Buchungsdatum";
            // 
            // ptxtInventoryRating
            // 
            ptxtInventoryRating.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ptxtInventoryRating.DataField = "PiecePrice";
            ptxtInventoryRating.Location = new Point(358, 158);
            ptxtInventoryRating.MaxLength = 0;
            ptxtInventoryRating.Name = "ptxtInventoryRating";
            ptxtInventoryRating.Properties.Appearance.Options.UseTextOptions = true;
            ptxtInventoryRating.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            ptxtInventoryRating.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(Keys.F11);
            ptxtInventoryRating.Size = new Size(96, 20);
            ptxtInventoryRating.TabIndex = 24;
            ptxtInventoryRating.TypeCode = 0;
            ptxtInventoryRating.UseParentFont = true;
            // 
            // lblInventoryRating
            // 
            lblInventoryRating.Location = new Point(12, 161);
            lblInventoryRating.Name = "lblInventoryRating";
            lblInventoryRating.Size = new Size(132, 18);
            lblInventoryRating.TabIndex = 25;
            lblInventoryRating.Text = "Bewertungseinzelpreis";
            // 
            // lblLastYear
            // 
            lblLastYear.Location = new Point(246, 113);
            lblLastYear.Name = "lblLastYear";
            lblLastYear.Size = new Size(88, 17);
            lblLastYear.TabIndex = 26;
            lblLastYear.Text = "Vorperiode";
            lblLastYear.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblInventoryStockLastYear
            // 
            lblInventoryStockLastYear.BorderStyle = BorderStyle.Fixed3D;
            lblInventoryStockLastYear.Location = new Point(246, 134);
            lblInventoryStockLastYear.Name = "lblInventoryStockLastYear";
            lblInventoryStockLastYear.Size = new Size(96, 17);
            lblInventoryStockLastYear.TabIndex = 27;
            lblInventoryStockLastYear.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblThisYear
            // 
            lblThisYear.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblThisYear.Location = new Point(358, 113);
            lblThisYear.Name = "lblThisYear";
            lblThisYear.Size = new Size(96, 17);
            lblThisYear.TabIndex = 28;
            lblThisYear.Text = "Lfd. Periode";
            lblThisYear.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblInventoryRatingLastYear
            // 
            lblInventoryRatingLastYear.BorderStyle = BorderStyle.Fixed3D;
            lblInventoryRatingLastYear.Location = new Point(246, 158);
            lblInventoryRatingLastYear.Name = "lblInventoryRatingLastYear";
            lblInventoryRatingLastYear.Size = new Size(96, 18);
            lblInventoryRatingLastYear.TabIndex = 29;
            lblInventoryRatingLastYear.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnCheck
            // 
            btnCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCheck.Location = new Point(368, 194);
            btnCheck.Name = "btnCheck";
            btnCheck.Size = new Size(40, 40);
            toolTipTitleItem3.Text = "Übernehmen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            btnCheck.SuperTip = superToolTip3;
            btnCheck.TabIndex = 30;
            btnCheck.Click += btnCheck_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(414, 194);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(40, 40);
            toolTipTitleItem4.Text = "Abbrechen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            btnCancel.SuperTip = superToolTip4;
            btnCancel.TabIndex = 31;
            btnCancel.Click += btnCancel_Click;
            // 
            // cmbIdStockRoom
            // 
            cmbIdStockRoom.Appearance.BackColor = Color.Transparent;
            cmbIdStockRoom.Appearance.Options.UseBackColor = true;
            cmbIdStockRoom.DataField = "IdStockRoom";
            cmbIdStockRoom.DataSource = null;
            cmbIdStockRoom.DisplayMember = "";
            cmbIdStockRoom.Location = new Point(100, 80);
            cmbIdStockRoom.Margin = new Padding(1);
            cmbIdStockRoom.Modified = false;
            cmbIdStockRoom.Name = "cmbIdStockRoom";
            cmbIdStockRoom.ReadOnly = false;
            cmbIdStockRoom.Size = new Size(188, 24);
            cmbIdStockRoom.SizeCombo = 85;
            cmbIdStockRoom.TabIndex = 915;
            cmbIdStockRoom.UseParentFont = true;
            cmbIdStockRoom.ValueMember = "";
            // 
            // lblIdStockRoom
            // 
            lblIdStockRoom.Location = new Point(12, 83);
            lblIdStockRoom.Name = "lblIdStockRoom";
            lblIdStockRoom.Size = new Size(88, 17);
            lblIdStockRoom.TabIndex = 914;
            lblIdStockRoom.Text = "Lager";
            lblIdStockRoom.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pteDocDate
            // 
            pteDocDate.DataField = "DocDate";
            pteDocDate.EditValue = null;
            pteDocDate.Location = new Point(100, 6);
            pteDocDate.Modified = true;
            pteDocDate.Name = "pteDocDate";
            pteDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            pteDocDate.Properties.ShowToday = false;
            pteDocDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            pteDocDate.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
            pteDocDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, false) });
            pteDocDate.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            pteDocDate.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
            pteDocDate.ReadOnly = false;
            pteDocDate.Size = new Size(117, 20);
            pteDocDate.TabIndex = 2;
            pteDocDate.UseParentFont = true;
            // 
            // barManagerAdditionalFunctions
            // 
            barManagerAdditionalFunctions.DockControls.Add(barDockControlTop);
            barManagerAdditionalFunctions.DockControls.Add(barDockControlBottom);
            barManagerAdditionalFunctions.DockControls.Add(barDockControlLeft);
            barManagerAdditionalFunctions.DockControls.Add(barDockControlRight);
            barManagerAdditionalFunctions.Form = this;
            barManagerAdditionalFunctions.Items.AddRange(new DevExpress.XtraBars.BarItem[] { barItemDispo, barItemMatrix, barItemDeeplink, barItemStock });
            barManagerAdditionalFunctions.MaxItemId = 6;
            // 
            // barItemDispo
            // 
            barItemDispo.Caption = "Lager - Dispo";
            barItemDispo.Id = 2;
            barItemDispo.Name = "barItemDispo";
            barItemDispo.ItemClick += barItemDispo_ItemClick;
            // 
            // barItemMatrix
            // 
            barItemMatrix.Caption = "Verbrauchsmatrix";
            barItemMatrix.Id = 3;
            barItemMatrix.Name = "barItemMatrix";
            barItemMatrix.ItemClick += barItemMatrix_ItemClick;
            // 
            // barItemDeeplink
            // 
            barItemDeeplink.Caption = "Artikel Deeplink (IDS)";
            barItemDeeplink.Id = 4;
            barItemDeeplink.Name = "barItemDeeplink";
            toolTipTitleItem5.Text = "Artikel Deeplink";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "nur bei Datanorm Artikeln und IDS Schnittstelle verfügbar";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem1);
            barItemDeeplink.SuperTip = superToolTip5;
            barItemDeeplink.ItemClick += barItemDeeplink_ItemClick;
            // 
            // barItemStock
            // 
            barItemStock.Caption = "Lagerstände";
            barItemStock.Id = 5;
            barItemStock.Name = "barItemStock";
            barItemStock.ItemClick += barItemStock_ItemClick;
            // 
            // popupMenuAdditionalFunctions
            // 
            popupMenuAdditionalFunctions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barItemDispo), new DevExpress.XtraBars.LinkPersistInfo(barItemMatrix), new DevExpress.XtraBars.LinkPersistInfo(barItemStock), new DevExpress.XtraBars.LinkPersistInfo(barItemDeeplink, true) });
            popupMenuAdditionalFunctions.Manager = barManagerAdditionalFunctions;
            popupMenuAdditionalFunctions.Name = "popupMenuAdditionalFunctions";
            // 
            // btnAdditionalFunctions
            // 
            btnAdditionalFunctions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAdditionalFunctions.DropDownControl = popupMenuAdditionalFunctions;
            btnAdditionalFunctions.Location = new Point(12, 194);
            btnAdditionalFunctions.Name = "btnAdditionalFunctions";
            btnAdditionalFunctions.Size = new Size(60, 40);
            toolTipTitleItem6.Text = "Zusätzliche Funktionen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            btnAdditionalFunctions.SuperTip = superToolTip6;
            btnAdditionalFunctions.TabIndex = 920;
            btnAdditionalFunctions.Click += btnAdditionalFunctions_Click;
            // 
            // frmInventoryBooking
            // 
            Appearance.Options.UseFont = true;
            ClientSize = new Size(462, 242);
            Controls.Add(btnAdditionalFunctions);
            Controls.Add(pteDocDate);
            Controls.Add(cmbIdStockRoom);
            Controls.Add(lblIdStockRoom);
            Controls.Add(btnCancel);
            Controls.Add(btnCheck);
            Controls.Add(lblInventoryRatingLastYear);
            Controls.Add(lblThisYear);
            Controls.Add(lblInventoryStockLastYear);
            Controls.Add(lblLastYear);
            Controls.Add(ptxtInventoryRating);
            Controls.Add(ptxtInventoryStock);
            Controls.Add(ptxtArticleNr);
            Controls.Add(lblInventoryRating);
            Controls.Add(label2);
            Controls.Add(lblDescriptionLine2);
            Controls.Add(lblDescriptionLine1);
            Controls.Add(lblInventoryStock);
            Controls.Add(btnSearchArticle);
            Controls.Add(lblMeasure);
            Controls.Add(lblArtikelNr);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            KeyPreview = true;
            Name = "frmInventoryBooking";
            StartPosition = FormStartPosition.Manual;
            Tag = "LoadDevExSpellChecker=False";
            Text = "Inventurbestand erfassen";
            Load += frmInventoryBooking_Load;
            HelpRequested += frmInventoryBooking_HelpRequested;
            KeyDown += frmInventoryBooking_KeyDown;
            ((System.ComponentModel.ISupportInitialize)ptxtArticleNr.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ptxtInventoryStock.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ptxtInventoryRating.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pteDocDate.Properties.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)pteDocDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManagerAdditionalFunctions).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuAdditionalFunctions).EndInit();
            ResumeLayout(false);
        }

        private void frmInventoryBooking_Load(object sender, EventArgs e)
        {
            // Any exception during setup is handed to the handler in ExWithCancel mode.
            try
            {
                // PRICING:
                if (!mclsAppSettings.DemoLicenceHandler("Inventur"))
                {
                    // Closes the form when the licence check for this module fails.
                    Close();
                }

                //cmbIdStockRoom
                mclsAppSettings.Constants.FillListControl("STOCK", cmbIdStockRoom, "");
                // Sets the numeric type codes of the count and rating editors.
                ptxtInventoryStock.TypeCode = DataHandler.CSDType2Int((DataTypes.enuSDTypeCodes)13);
                ptxtInventoryRating.TypeCode = DataHandler.CSDType2Int((DataTypes.enuSDTypeCodes)15);
                toolTip1.SetToolTip(ptxtArticleNr, mclsAppSettings.ToolTipSearchWithStrgF);
                pteDocDate.DateTime = DateTime.Today;
                barManagerAdditionalFunctions.Images = mclsAppSettings.ImageList16;
                barItemDeeplink.ImageIndex = ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 61);
                // The deeplink entry is hidden unless the user is an admin or holds the menu
                // permission checked here.
                if (!mclsAppSettings.UserIsAdmin && !mclsAppSettings.UserHasPermission("MENU", "mnuInventory_ArticleDispo"))
                {
                    barItemDeeplink.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }

                // Puts focus on the article box so entry starts there.
                ptxtArticleNr.Focus();
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.ExWithCancel);
            }
        }
        /// <summary>
        /// Opens the disposition details for the typed article number, with document opening
        /// enabled; an empty box does nothing.
        /// </summary>
        private void barItemDispo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                string sArticle = ptxtArticleNr.Text;

                if (sArticle != "")
                {
                    using (var frm = new frmArticleDispo_Details(mclsAppSettings, sArticle) { mbCanOpenDocs = true })
                    {
                        frm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {

                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Shows the stock levels for the typed article number, passing this form's window handle.
        /// </summary>
        private void barItemStock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                string sArticleNr = ptxtArticleNr.Text;
                if (sArticleNr != "")
                {
                    AppRoutines.ShowArticleStock(mclsAppSettings, sArticleNr, base.Handle);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Reuses the loaded article when there is one, and otherwise tries a silent read. The
        /// matrix dialog opens only if an article was found.
        /// </summary>
        private void barItemMatrix_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (mclsArticles.IsNothing)
                {
                    mclsArticles.Read(ptxtArticleNr.Text, ExHandler.enuExHandling.NoException);
                }

                if (!mclsArticles.IsNothing)
                {
                    using (var frm = new frmArticles_Matrix(mclsAppSettings, mclsArticles))
                    {
                        frm.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.NormalException);
            }
        }
        /// <summary>
        /// Opens the deeplink for the typed article number; an empty box does nothing.
        /// </summary>
        private void barItemDeeplink_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                string sArticleNr = ptxtArticleNr.Text;

                if (sArticleNr != "")
                {
                    AppRoutines.ArticleDeeplink(sArticleNr, mclsAppSettings);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Opens the extra-functions popup menu under the button.
        /// </summary>
        private void btnAdditionalFunctions_Click(object sender, EventArgs e)
        {
            btnAdditionalFunctions.ShowDropDown();
        }
        /// <summary>
        /// Closes without booking; nothing is written outside StartProcess.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Reloads only after the number was edited, so tabbing through without a change keeps any
        /// count or rating the user already typed.
        /// </summary>
        private void ptxtArticleNr_Leave(object sender, EventArgs e)
        {
            if (mclsArticles.IsNothing)
            {
                ArticleReadAndDisplay(ExHandler.enuExHandling.NoException);
            }
        }
        /// <summary>
        /// Prefills the search dialog with the current text. Only a non-empty selection is taken
        /// over; it is loaded at once and focus moves to the count.
        /// </summary>
        private void btnSearchArticle_Click(object sender, EventArgs e)
        {
            try
            {
                string selectArticle;
                using (var dlgSelectArticle = new frmArticlesSearching(mclsAppSettings, true) { msDefaultValue = ptxtArticleNr.Text })
                {
                    dlgSelectArticle.ShowDialog();

                    selectArticle = dlgSelectArticle.SelectedID;
                }

                if (!string.IsNullOrEmpty(selectArticle))
                {
                    ptxtArticleNr.Text = selectArticle;
                    ArticleReadAndDisplay(ExHandler.enuExHandling.NormalException);
                    ptxtInventoryStock.Focus();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Only typing clears the article. Text set by code while the box lacks focus, as after the
        /// search dialog, leaves the loaded data in place.
        /// </summary>
        private void ptxtArticleNr_TextChanged(object sender, EventArgs e)
        {
            if (ptxtArticleNr.Focused)
            {
                ArticleClear();
            }
        }

        /// <summary>
        /// Opens the help page for this form and marks the request handled.
        /// </summary>
        private void frmInventoryBooking_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "Inventurbestanderfassen.htm#inventur");
            hlpevent.Handled = true;
        }
        /// <summary>
        /// KeyPreview lets the form see keys first. Any exception here is swallowed, so a failing
        /// key action shows no message.
        /// </summary>
        private void frmInventoryBooking_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Popup-Editor zuerst behandeln 
                if ((ActiveControl != null && ActiveControl.GetType().Name == "TextBoxMaskBox") && ActiveControl.Parent.GetType().Name == "SDCalcEdit")
                {
                    // While a calculator popup is open, Tab, Enter and Escape go to the popup and
                    // are stopped here. Without this the form would close or book.
                    SDCalcEdit spe = ActiveControl.Parent as SDCalcEdit;
                    if (spe.IsPopupOpen)
                    {
                        switch (e.KeyCode)
                        {
                            case Keys.Tab:
                            case Keys.Enter:
                            case Keys.Escape:
                                e.Handled = true;
                                spe.SendKey(e);
                                break;
                        }
                    }
                    if (e.Handled)
                    {
                        return;
                    }
                }

                // Escape closes the form; nothing is saved.
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    Close();
                }
                // Enter in the article box opens the search; from any other control it books the
                // entry.
                if (e.KeyCode == Keys.Enter)
                {
                    e.Handled = true;
                    if (ptxtArticleNr.Focused)
                    {
                        btnSearchArticle.PerformClick();
                    }
                    else
                    {
                        StartProcess();
                    }
                }

                // Ctrl+F and F2 open the article search from any control.
                if ((e.Control && e.KeyCode == Keys.F) ||
                    (e.KeyCode == Keys.F2))
                {
                    e.Handled = true;
                    btnSearchArticle.PerformClick();
                }
            }
            catch { }
        }

        /// <summary>
        /// Books the entry, the same as pressing Enter outside the article box.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            StartProcess();
        }
        #endregion Vom Designer generierter Code
    }
}
