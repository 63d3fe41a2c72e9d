/*
 * Books a manual stock correction for one article. The user picks a movement kind, a date, an
 * article, a quantity and a stock room; for kinds from index 2 upward, the user also gives an
 * address and purchase prices. Article and address lookups fill read-only labels and reset
 * IsNothing flags, which the Leave handlers check to decide whether to read again. StartProcess
 * validates the input, asks for confirmation, then adjusts the stock row and writes a movement row
 * in one transaction, committing both or rolling both back. The KeyDown handler sees every key
 * first because KeyPreview is on, and it maps Enter, Escape, Ctrl+F and F2 onto lookup, booking
 * and closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using ZallaFen;
using SDImages;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    public partial class frmStockBooking : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Article number of the last successful booking; the stock transfer item falls back to it
        /// when the article field is empty, so it starts as "" and changes only after a commit.
        /// </summary>
        private string msLastBookedArticle = "";

        /// <summary>
        /// Shared application context supplying the connection, the address record, the user,
        /// permissions and the exception handler used by every method here.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Article record for the current article, with its Stock and Movements sub-records; its
        /// IsNothing flag marks whether the labels still match what is loaded.
        /// </summary>
        private Articles mclsArticles;

        /// <summary>
        /// Form values from AppSettings are applied before InitializeComponent and the form setup
        /// after it, so the order of these calls matters; the article object shares the application
        /// connection.
        /// </summary>
        public frmStockBooking(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();

            mclsAppSettings.SetupForm(this);

            mclsArticles = new Articles(clsX.Connection);
        }

        /// <summary>
        /// Supplies a custom border painter using the global default font name instead of the
        /// skin's default painter.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Empties the description labels and marks the article as not loaded, so
        /// ptxtArticleNr_Leave will read it again.
        /// </summary>
        private void ArticleClear()
        {
            lblDescriptionLine1.Text = "";
            lblDescriptionLine2.Text = "";
            mclsArticles.IsNothing = true;
        }

        /// <summary>
        /// Opens the article search dialog prefilled with the current text; the second constructor
        /// argument is true only when that text is non-empty.
        /// </summary>
        private void SearchArticle()
        {
            try
            {
                string sDefaultValue = ptxtArticleNr.Text;
                using (frmArticlesSearching frm = new frmArticlesSearching(mclsAppSettings, !string.IsNullOrEmpty(sDefaultValue)))
                {
                    frm.msDefaultValue = sDefaultValue;
                    frm.ShowDialog();
                    var selected = frm.SelectedID;
                    // An empty SelectedID means the dialog was closed without a choice, and the
                    // form stays as it was.
                    if (selected != "")
                    {
                        ptxtArticleNr.Text = selected;
                        ArticleReadAndDisplay(ExHandler.enuExHandling.IsMsgBox_Error);
                        // After a pick, focus moves to the address when that field is usable and
                        // otherwise straight to the quantity.
                        if (ptxtIdAdress.Enabled)
                        {
                            ptxtIdAdress.Focus();
                        }
                        else
                        {
                            ptxtQuantity.Focus();
                        }
                    }
                }
            }
            catch (Exception TmpEx)
            {
                mclsAppSettings.ExHandler.ShowException(TmpEx);
            }
        }

        /// <summary>
        /// Validates the input, confirms with the user, then updates the stock and logs the
        /// movement inside one transaction; all database reads for validation happen before the
        /// transaction starts.
        /// </summary>
        private void StartProcess()
        {
            IDbTransaction transaction = null;
            try
            {
                ScreenHandler.CheckInput(this);
                // The quantity must parse as a decimal; with Throw, a bad value jumps to the catch
                // before anything is written.
                DataHandler.CheckValue(ptxtQuantity.Text, DataTypes.enuSDTypeCodes.Decimal, 0, "", ExHandler.enuExHandling.Throw);

                // Reads the article again with Throw, so a number typed but never looked up still
                // fails here rather than being booked.
                mclsArticles.Read(ptxtArticleNr.Text, ExHandler.enuExHandling.Throw);
                if (ptxtIdAdress.Enabled)
                {
                    mclsAppSettings.Companies.Adress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Throw);
                }

                // The transaction is only started after the user confirms, so answering No leaves
                // the database untouched.
                if (mclsAppSettings.ExHandler.DlgQuestion(ExHandler.enuMsgNoPs.DataSaveAsk) == System.Windows.Forms.DialogResult.Yes)
                {
                    bool bAdd;
                    // Indices 0, 2 and 4 raise the stock; 1, 3 and 5 lower it. This depends on the
                    // item order added in frmStockBooking_Load.
                    if (cmbSelection.SelectedIndex == 0 || cmbSelection.SelectedIndex == 2 || cmbSelection.SelectedIndex == 4)
                    {
                        bAdd = true;
                    }
                    else
                    {
                        bAdd = false;
                    }

                    transaction = mclsAppSettings.Connection.BeginTransaction();
                    mclsAppSettings.Connection.CreateCommand().Transaction = transaction;
                    // The article object, and through it the Stock and Movements writes below,
                    // must run on this transaction so the rollback in the catch undoes both.
                    mclsArticles.Transaction = transaction;

                    // When no stock row exists for this company, article and stock room, a new one
                    // is created with stock 0, so the first booking starts from zero.
                    if (!mclsArticles.Stock.Read(mclsAppSettings.IdCompany, ptxtArticleNr.Text, cmbIdStockRoom.Text, ExHandler.enuExHandling.IsNoChanges))
                    {
                        mclsArticles.Stock.Add();
                        mclsArticles.Stock.IdCompany = mclsAppSettings.IdCompany;
                        mclsArticles.Stock.IdArticle = ptxtArticleNr.Text;
                        mclsArticles.Stock.IdStockRoom = cmbIdStockRoom.Text;
                        mclsArticles.Stock.Stock = 0;
                    }
                    else
                    {
                        mclsArticles.Stock.Edit();
                    }

                    // Example: stock 10 and quantity 3 with index 1 gives 10 - 3 = 7; with index 0
                    // it gives 13. The arithmetic is done in single precision.
                    float fQuantity = DataHandler.CFloat(ptxtQuantity.Text);
                    if (bAdd)
                    {
                        mclsArticles.Stock.Stock = Convert.ToSingle(mclsArticles.Stock.Stock) + fQuantity;
                    }
                    else
                    {
                        mclsArticles.Stock.Stock = Convert.ToSingle(mclsArticles.Stock.Stock) - fQuantity;
                    }

                    mclsArticles.Stock.Update();

                    mclsArticles.Movements.Add();
                    mclsArticles.Movements.IdCompany = mclsAppSettings.IdCompany;
                    // Address and price fields are written only for indices 2 and above, the same
                    // range for which cmbSelection_SelectedIndexChanged enables the address panel.
                    if (cmbSelection.SelectedIndex >= 2)
                    {
                        mclsArticles.Movements.IdAdress = ptxtIdAdress.Text;
                        mclsArticles.Movements.PiecePrice = ptxtPiecePrice.Text;
                        // The discount percent is passed through DataHandler.NegateValue before it
                        // is stored; the second percent is always written as 0.
                        mclsArticles.Movements.PlusMinusPercent = DataHandler.NegateValue(ptxtPlusMinusPercent.Text);
                        mclsArticles.Movements.PlusMinusPercent2 = 0;   
                        mclsArticles.Movements.PriceUnit = ptxtPriceUnit.Text;
                    }

                    // Indices 0, 2 and 3 are flagged as purchase movements; 1, 4 and 5 are not.
                    if (cmbSelection.SelectedIndex == 0 || cmbSelection.SelectedIndex == 2 || cmbSelection.SelectedIndex == 3)
                    {
                        mclsArticles.Movements.IsPurchase = 1;
                    }
                    else
                    {
                        mclsArticles.Movements.IsPurchase = 0;
                    }

                    // Sign of the logged quantity: purchase kinds store positive for stock in (0,
                    // 2) and negative for stock out (1, 3); non-purchase kinds store negative for
                    // stock in (4) and positive for stock out (5). For example, index 3 with
                    // quantity 3 logs -3 and lowers stock by 3.
                    if (cmbSelection.SelectedIndex == 1 || cmbSelection.SelectedIndex == 3 || cmbSelection.SelectedIndex == 4)
                    {
                        fQuantity *= -1;
                    }

                    mclsArticles.Movements.IdDocType = 0;
                    mclsArticles.Movements.IdClerk = mclsAppSettings.UserId;
                    mclsArticles.Movements.DateOfMovement = pteDocDate.DateTime;
                    mclsArticles.Movements.IdArticle = ptxtArticleNr.Text;
                    mclsArticles.Movements.DescriptionLine1 = lblDescriptionLine1.Text;
                    mclsArticles.Movements.DescriptionLine2 = lblDescriptionLine2.Text;
                    mclsArticles.Movements.Quantity = fQuantity;
                    mclsArticles.Movements.Measure = lblMeasure.Text;
                    mclsArticles.Movements.IdStockRoom = cmbIdStockRoom.Text;
                    mclsArticles.Movements.Update();

                    // After the commit the variable is nulled, so an exception in the field resets
                    // below cannot call Rollback on a finished transaction.
                    transaction.Commit();
                    transaction = null;

                    // The inputs are reset for the next booking: the quantity goes to 0, the price
                    // unit to 1, the prices to 0, and focus returns to the article number; the
                    // movement kind, date and stock room stay as they were.
                    ptxtArticleNr.Text = "";
                    ptxtQuantity.EditValue = 0;
                    lblMeasure.Text = "";
                    ArticleClear();
                    ptxtIdAdress.Text = "";
                    AdressClear();
                    ptxtPlusMinusPercent.Text = "0";
                    ptxtPriceUnit.Text = "1";
                    ptxtPiecePrice.Text = "0";
                    ptxtArticleNr.Focus();

                    msLastBookedArticle = mclsArticles.ID.ToString();
                }
            }
            catch (Exception TmpEx)
            {
                // Rollback runs only when a transaction is still open, that is, when the failure
                // came after BeginTransaction and before Commit.
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                mclsAppSettings.ExHandler.ShowException(TmpEx);
            }
        }

        /// <summary>
        /// Empties the address labels and marks the address as not loaded, so ptxtIdAdress_Leave
        /// will read it again.
        /// </summary>
        private void AdressClear()
        {
            lblCompanyName1.Text = "";
            lblZipCity.Text = "";
            mclsAppSettings.Companies.Adress.IsNothing = true;
        }

        /// <summary>
        /// Reads the address with Throw and shows the company name and "Zip City"; any failure
        /// clears the labels and is reported according to iOnEx, and the method then returns false.
        /// </summary>
        private bool AdressReadAndDisplay(ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsAppSettings.Companies.Adress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Throw);

                lblCompanyName1.Text = mclsAppSettings.Companies.Adress.CompanyName1.ToString();
                lblZipCity.Text = mclsAppSettings.Companies.Adress.Zip.ToString() + " " + mclsAppSettings.Companies.Adress.City.ToString();

                return true;
            }
            catch (Exception TmpEx)
            {
                AdressClear();
                mclsAppSettings.ExHandler.HandleException(TmpEx, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Loads the article and fills the labels and default price fields; it returns false and
        /// reports the error according to iOnEx when the read fails. The address labels are cleared
        /// first so no address from an earlier article stays shown.
        /// </summary>
        private bool ArticleReadAndDisplay(ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsArticles.Read(ptxtArticleNr.Text, ExHandler.enuExHandling.Throw);

                AdressClear();
                lblDescriptionLine1.Text = mclsArticles.DescriptionLine1.ToString();
                lblDescriptionLine2.Text = mclsArticles.DescriptionLine2.ToString();
                ptxtPriceUnit.Text = mclsArticles.PurchasePriceUnit.ToString();
                cmbIdStockRoom.Text = DataHandler.CString(mclsArticles.IdStockRoom);

                // Piece price and discount start at 0.00 and are only prefilled from the article
                // when a supplier is found below.
                ptxtPiecePrice.Text = DataHandler.FormatValue(0, "0.00");
                ptxtPlusMinusPercent.Text = DataHandler.FormatValue(0, "0.00");
                lblMeasure.Text = mclsArticles.PurchaseMeasure.ToString();

                // When the address field is usable and the article has a first supplier, that
                // supplier becomes the address and the purchase price fields are taken from the
                // article.
                if (ptxtIdAdress.Enabled && !string.IsNullOrEmpty(DataHandler.CString(mclsArticles.IdSupplier1)))
                {
                    ptxtIdAdress.Text = DataHandler.CString(mclsArticles.IdSupplier1);
                    // A missing supplier address only warns; the method still returns true because
                    // the article itself was read.
                    AdressReadAndDisplay(ExHandler.enuExHandling.IsMsgBox_Warn);

                    ptxtPriceUnit.Text = DataHandler.CString(mclsArticles.PurchasePriceUnit);
                    ptxtPiecePrice.Text = DataHandler.CString(mclsArticles.PurchasePrice);
                    ptxtPlusMinusPercent.Text = DataHandler.CString(mclsArticles.PurchaseRebat);
                }

                return true;
            }
            catch (Exception TmpEx)
            {
                mclsAppSettings.ExHandler.HandleException(TmpEx, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Form values are written back through AppSettings before the designer components are
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tooltip controller used in frmStockBooking_Load to attach the Ctrl+F search hint to the
        /// article field.
        /// </summary>
        private DevExpress.Utils.ToolTipController toolTip1;

        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Fills the six movement kinds in a fixed order; every index check in this form depends on
        /// that order. Setting index 0 fires cmbSelection_SelectedIndexChanged, which disables and
        /// clears the address panel.
        /// </summary>
        private void frmStockBooking_Load(object sender, EventArgs e)
        {
            try
            {
                cmbSelection.Properties.Items.Add("Zugang (ohne Umsatz)");
                cmbSelection.Properties.Items.Add("Abgang (ohne Umsatz)");
                cmbSelection.Properties.Items.Add("Warenzugang vom Lieferanten");
                cmbSelection.Properties.Items.Add("Rücksendung an Lieferanten");
                cmbSelection.Properties.Items.Add("Rücksendung vom Kunde");
                cmbSelection.Properties.Items.Add("Warensendung an Kunde");
                cmbSelection.SelectedIndex = 0;

                // Without the licence check passing, the form is closed.
                if (!mclsAppSettings.DemoLicenceHandler("Lager"))
                {
                    this.Close();
                }

                pteDocDate.DateTime = DateTime.Today;

                // Loads the stock rooms from the constants list keyed "STOCK", then translates the
                // entries with the application dictionary.
                mclsAppSettings.Constants.FillListControl("STOCK", cmbIdStockRoom, "");
                ScreenHandler.TranslateSDCombiBox(cmbIdStockRoom, mclsAppSettings.Dictionary);

                // Each calculator field gets its data type: decimal for quantity and percent,
                // small integer for price unit, money for piece price.
                ptxtQuantity.TypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.Decimal);
                ptxtPlusMinusPercent.TypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.Decimal);
                ptxtPriceUnit.TypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.SmallInt);
                ptxtPiecePrice.TypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.Money);

                toolTip1.SetToolTip(ptxtArticleNr, mclsAppSettings.ToolTipSearchWithStrgF);

                barManagerAdditionalFunctions.Images = mclsAppSettings.ImageList16;
                barItemDeeplink.ImageIndex = ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 61);
                barItemArticleShow.ImageIndex = ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 64);
                // The deeplink item stays visible only for admins or for users who have the
                // article dispo menu permission.
                if (!(mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuInventory_ArticleDispo")))
                {
                    barItemDeeplink.Visibility = BarItemVisibility.Never;
                }

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception TmpEx)
            {
                mclsAppSettings.ExHandler.ShowException(TmpEx);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the dispo details for the typed article number, with document opening allowed; an
        /// empty field does nothing.
        /// </summary>
        private void barItemDispo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var args = ptxtArticleNr.Text;

                if (args != "")
                {
                    using (frmArticleDispo_Details frm = new frmArticleDispo_Details(mclsAppSettings, args))
                    {
                        frm.mbCanOpenDocs = true;
                        frm.ShowDialog();
                    }
                }
            }
            catch (Exception TmpEx)
            {
                mclsAppSettings.ExHandler.ShowException(TmpEx);
            }
        }

        /// <summary>
        /// Passes the form's article object, as currently loaded, to the details dialog, opening on
        /// node 0.
        /// </summary>
        private void barItemLastUses_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (ptxtArticleNr.Text != "")
                {
                    using (frmArticlesDetails f = new frmArticlesDetails(mclsAppSettings, mclsArticles))
                    {
                        f.miDefaultNode = 0;
                        f.ShowInTaskbar = false;
                        f.ShowDialog();
                    }
                }
            }
            catch (Exception TmpEx)
            {
                mclsAppSettings.ExHandler.ShowException(TmpEx);
            }
        }

        /// <summary>
        /// Reads the article quietly if it is not loaded yet; when it still cannot be found, the
        /// menu item does nothing and shows no message.
        /// </summary>
        private void barItemMatrix_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (mclsArticles.IsNothing)
                {
                    mclsArticles.Read(ptxtArticleNr.Text, ExHandler.enuExHandling.IsNoChanges);
                }
                if (mclsArticles.IsNothing)
                {
                    return;
                }

                using (frmArticles_Matrix f = new frmArticles_Matrix(mclsAppSettings, mclsArticles))
                {
                    f.ShowDialog();
                }
            }
            catch (Exception TmpEx)
            {
                mclsAppSettings.ExHandler.HandleException(TmpEx, ExHandler.enuExHandling.IsMsgBox_Error);
            }
        }

        private void barItemDeeplink_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string msIdArticle;

            try
            {
                msIdArticle = ptxtArticleNr.Text;

                if (msIdArticle != "")
                {
                    AppRoutines.ArticleDeeplink(msIdArticle, mclsAppSettings);
                }
            }
            catch (Exception TmpEx)
            {
                mclsAppSettings.ExHandler.ShowException(TmpEx);
            }
        }

        /// <summary>
        /// Opens the stock transfer dialog for the typed article, or for the last booked one when
        /// the field is empty.
        /// </summary>
        private void barItemStockTransfer_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var sIdArticle = ptxtArticleNr.Text;
                if (string.IsNullOrEmpty(sIdArticle))
                {
                    sIdArticle = msLastBookedArticle;
                }

                using (frmStockTransfer frm = new frmStockTransfer(mclsAppSettings))
                {
                    frm.mbDefaultIdArticle = sIdArticle;
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// The article form is opened modeless with Show, so this form stays usable while it is
        /// open.
        /// </summary>
        private void barItemArticleShow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                string result = ptxtArticleNr.Text;

                if (result != "")
                {
                    frmArticles frm = new frmArticles(mclsAppSettings);
                    frm.mbDefaultIdArticle = result;
                    frm.Show();
                }
            }
            catch (Exception TmpEx)
            {
                mclsAppSettings.ExHandler.ShowException(TmpEx);
            }
        }

        /// <summary>
        /// Shows stock levels for the typed article, passing this form's window handle.
        /// </summary>
        private void barItemStock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var sIdArticle = ptxtArticleNr.Text;
                if (sIdArticle != "")
                {
                    AppRoutines.ShowArticleStock(mclsAppSettings, sIdArticle, Handle);
                }
            }
            catch (Exception TmpEx)
            {
                mclsAppSettings.ExHandler.ShowException(TmpEx);
            }
        }


        private void btnAdditionalFunctions_Click(object sender, EventArgs e)
        {
            btnAdditionalFunctions.ShowDropDown();
        }

        /// <summary>
        /// When the user leaves the article field after editing it, the article is read again
        /// quietly; failures leave the labels empty with no message.
        /// </summary>
        private void ptxtArticleNr_Leave(object sender, EventArgs e)
        {
            if (mclsArticles.IsNothing)
            {
                ArticleReadAndDisplay(ExHandler.enuExHandling.IsNoChanges);
            }
        }

        private void btnSearchArticle_Click(object sender, EventArgs e)
        {
            SearchArticle();
        }

        /// <summary>
        /// Only edits made while the field has focus drop the loaded article; text set in code from
        /// elsewhere keeps it.
        /// </summary>
        private void ptxtArticleNr_TextChanged(object sender, EventArgs e)
        {
            if (ptxtArticleNr.Focused)
            {
                ArticleClear();
            }
        }

        /// <summary>
        /// Indices 2 to 5 need an address and prices, so the panel and its search button are
        /// enabled; for 0 and 1 they are disabled and the address, labels and prices are cleared.
        /// </summary>
        private void cmbSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbSelection.SelectedIndex >= 2)
            {
                ScreenHandler.SetEditMode(pnlAdress, true);
                btnSearchAdress.Enabled = true;
            }
            else
            {
                ScreenHandler.SetEditMode(pnlAdress, false);
                btnSearchAdress.Enabled = false;
                ptxtIdAdress.Text = "";
                AdressClear();
                ptxtPiecePrice.Text = DataHandler.FormatValue(0, "0.00");
                ptxtPlusMinusPercent.Text = DataHandler.FormatValue(0, "0.00");
            }
        }

        /// <summary>
        /// Address search is limited to suppliers for indices 2 and 3 and to clients for the other
        /// kinds, prefilled with the current address text.
        /// </summary>
        private void btnSearchAdress_Click(object sender, EventArgs e)
        {
            try
            {
                using (frmAdressSearching frm = new frmAdressSearching(mclsAppSettings, true))
                {
                    if (cmbSelection.SelectedIndex == 2 || cmbSelection.SelectedIndex == 3)
                    {
                        frm.msParamDefaultItem2 = "IsSupplier";
                    }
                    else
                    {
                        frm.msParamDefaultItem2 = "IsClient";
                    }

                    frm.msSearchValue = ptxtIdAdress.Text;
                    frm.ShowDialog();
                    var result = frm.SelectedID;
                    if (result != "")
                    {
                        ptxtIdAdress.Text = result;
                        AdressReadAndDisplay(ExHandler.enuExHandling.IsMsgBox_Error);
                    }
                }
            }
            catch (Exception TmpEx)
            {
                mclsAppSettings.ExHandler.ShowException(TmpEx);
            }
        }

        /// <summary>
        /// Same focus rule as for the article field: only user edits invalidate the loaded address.
        /// </summary>
        private void ptxtIdAdress_TextChanged(object sender, EventArgs e)
        {
            if (ptxtIdAdress.Focused)
            {
                AdressClear();
            }
        }

        /// <summary>
        /// Re-reads the address quietly on leaving the field if an edit cleared it.
        /// </summary>
        private void ptxtIdAdress_Leave(object sender, EventArgs e)
        {
            if (mclsAppSettings.Companies.Adress.IsNothing)
            {
                AdressReadAndDisplay(ExHandler.enuExHandling.IsNoChanges);
            }
        }

        /// <summary>
        /// Opens this form's help page and marks the event handled so no further help processing
        /// runs.
        /// </summary>
        private void frmStockBooking_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "lagerkorrektur.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Keyboard routing for the whole form. Checks run in order and the first match returns:
        /// first an open calculator popup, then the article field, the address field, the search
        /// shortcuts, and finally Escape and Enter.
        /// </summary>
        private void frmStockBooking_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // When the focused inner box belongs to a calculator edit with its popup open,
                // Tab, Enter and Escape go to the popup, so they neither book nor close the form.
                if (ActiveControl != null && ActiveControl.GetType().Name == "TextBoxMaskBox" &&
                    ActiveControl.Parent.GetType().Name == "SDCalcEdit")
                {
                    var tmpCalcEdit = ActiveControl.Parent as ZallaFen.Controls.IO.SDCalcEdit;
                    if (tmpCalcEdit.IsPopupOpen)
                    {
                        switch (e.KeyCode)
                        {
                            case Keys.Tab:
                            case Keys.Enter:
                            case Keys.Escape:
                                {
                                    e.Handled = true;
                                    tmpCalcEdit.SendKey(e);
                                    break;
                                }
                        }
                    }
                    if (e.Handled)
                    {
                        return;
                    }
                }

                // Enter in the article field looks the number up quietly: if it is found, the
                // labels are filled and focus moves to the quantity; otherwise the search dialog
                // opens.
                if (ptxtArticleNr.Focused || ptxtArticleNr.EditorContainsFocus)
                {
                    if (e.KeyCode == System.Windows.Forms.Keys.Enter)
                    {
                        e.Handled = true;
                        if (mclsArticles.Read(ptxtArticleNr.Text, ExHandler.enuExHandling.IsNoChanges))
                        {
                            ArticleReadAndDisplay(ExHandler.enuExHandling.IsMsgBox_Error);
                            ptxtQuantity.Focus();
                        }
                        else
                        {
                            btnSearchArticle.PerformClick();
                        }
                        return;
                    }
                }

                // Enter in the address field always opens the address search rather than booking.
                if (ptxtIdAdress.Focused || ptxtIdAdress.EditorContainsFocus)
                {
                    if (e.KeyCode == System.Windows.Forms.Keys.Enter)
                    {
                        e.Handled = true;
                        btnSearchAdress.PerformClick();
                        return;
                    }
                }

                // Ctrl+F or F2 opens the article search from any field not handled above.
                if ((e.Control && e.KeyCode == System.Windows.Forms.Keys.F) || (e.KeyCode == System.Windows.Forms.Keys.F2))
                {
                    e.Handled = true;
                    btnSearchArticle.PerformClick();
                    return;
                }

                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    e.Handled = true;
                    this.Close();
                }
                // Enter in any other field starts the booking, the same as btnCheck.
                if (e.KeyCode == System.Windows.Forms.Keys.Enter)
                {
                    e.Handled = true;
                    StartProcess();
                }
            }
            catch
            {
            }
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            StartProcess();
        }

        #region Auto-Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblMenge;
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            System.Windows.Forms.Label label2;
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.lblArtikelNr = new System.Windows.Forms.Label();
            this.lblMeasure = new System.Windows.Forms.Label();
            this.ptxtArticleNr = new ZallaFen.Controls.IO.SDTextBox();
            this.btnSearchArticle = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtQuantity = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblDescriptionLine1 = new System.Windows.Forms.Label();
            this.lblDescriptionLine2 = new System.Windows.Forms.Label();
            this.pnlAdress = new System.Windows.Forms.Panel();
            this.btnAdditionalFunctions = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuAdditionalFunctions = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barItemDispo = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemMatrix = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemStock = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemStockTransfer = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemArticleShow = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemDeeplink = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemLastUses = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barManagerAdditionalFunctions = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.ptxtPriceUnit = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblPriceUnit = new System.Windows.Forms.Label();
            this.ptxtPlusMinusPercent = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblPlusMinusPercent = new System.Windows.Forms.Label();
            this.ptxtPiecePrice = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblPreis = new System.Windows.Forms.Label();
            this.lblZipCity = new System.Windows.Forms.Label();
            this.lblCompanyName1 = new System.Windows.Forms.Label();
            this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
            this.lblIdAdress = new System.Windows.Forms.Label();
            this.toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cmbSelection = new ZallaFen.Controls.IO.SDComboBox();
            this.pteDocDate = new ZallaFen.Controls.SDDateTimePicker();
            this.cmbIdStockRoom = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblIdStockRoom = new System.Windows.Forms.Label();
            lblMenge = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).BeginInit();
            this.pnlAdress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPlusMinusPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSelection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDocDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDocDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMenge
            // 
            lblMenge.Location = new System.Drawing.Point(8, 93);
            lblMenge.Name = "lblMenge";
            lblMenge.Size = new System.Drawing.Size(88, 17);
            lblMenge.TabIndex = 11;
            lblMenge.Text = "Menge";
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(8, 41);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(104, 17);
            label2.TabIndex = 19;
            label2.Text = "Buchungsdatum";
            // 
            // lblArtikelNr
            // 
            this.lblArtikelNr.Location = new System.Drawing.Point(8, 67);
            this.lblArtikelNr.Name = "lblArtikelNr";
            this.lblArtikelNr.Size = new System.Drawing.Size(104, 17);
            this.lblArtikelNr.TabIndex = 2;
            this.lblArtikelNr.Text = "Artikel-Nr.";
            // 
            // lblMeasure
            // 
            this.lblMeasure.Location = new System.Drawing.Point(336, 345);
            this.lblMeasure.Name = "lblMeasure";
            this.lblMeasure.Size = new System.Drawing.Size(80, 17);
            this.lblMeasure.TabIndex = 4;
            this.lblMeasure.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // ptxtArticleNr
            // 
            this.ptxtArticleNr.DataField = "IdArticle";
            this.ptxtArticleNr.Location = new System.Drawing.Point(118, 64);
            this.ptxtArticleNr.MaxLength = 15;
            this.ptxtArticleNr.Name = "ptxtArticleNr";
            this.ptxtArticleNr.Properties.Appearance.Options.UseFont = true;
            this.ptxtArticleNr.Properties.MaxLength = 15;
            this.ptxtArticleNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtArticleNr.Size = new System.Drawing.Size(120, 21);
            this.ptxtArticleNr.TabIndex = 2;
            this.ptxtArticleNr.TypeCode = 0;
            this.ptxtArticleNr.TextChanged += new System.EventHandler(this.ptxtArticleNr_TextChanged);
            this.ptxtArticleNr.Leave += new System.EventHandler(this.ptxtArticleNr_Leave);
            // 
            // btnSearchArticle
            // 
            this.btnSearchArticle.Appearance.Options.UseFont = true;
            this.btnSearchArticle.Location = new System.Drawing.Point(242, 64);
            this.btnSearchArticle.Name = "btnSearchArticle";
            this.btnSearchArticle.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem1.Text = "Artikel suchen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnSearchArticle.SuperTip = superToolTip1;
            this.btnSearchArticle.TabIndex = 3;
            this.btnSearchArticle.TabStop = false;
            this.btnSearchArticle.Text = "...";
            this.btnSearchArticle.Click += new System.EventHandler(this.btnSearchArticle_Click);
            // 
            // ptxtQuantity
            // 
            this.ptxtQuantity.DataField = "Quantity";
            this.ptxtQuantity.Location = new System.Drawing.Point(118, 90);
            this.ptxtQuantity.MaxLength = 0;
            this.ptxtQuantity.Name = "ptxtQuantity";
            this.ptxtQuantity.Properties.Appearance.Options.UseFont = true;
            this.ptxtQuantity.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtQuantity.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtQuantity.Size = new System.Drawing.Size(80, 21);
            this.ptxtQuantity.TabIndex = 3;
            this.ptxtQuantity.TypeCode = 0;
            // 
            // lblDescriptionLine1
            // 
            this.lblDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescriptionLine1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDescriptionLine1.Location = new System.Drawing.Point(273, 64);
            this.lblDescriptionLine1.Name = "lblDescriptionLine1";
            this.lblDescriptionLine1.Size = new System.Drawing.Size(163, 21);
            this.lblDescriptionLine1.TabIndex = 13;
            // 
            // lblDescriptionLine2
            // 
            this.lblDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescriptionLine2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDescriptionLine2.Location = new System.Drawing.Point(273, 84);
            this.lblDescriptionLine2.Name = "lblDescriptionLine2";
            this.lblDescriptionLine2.Size = new System.Drawing.Size(163, 21);
            this.lblDescriptionLine2.TabIndex = 14;
            // 
            // pnlAdress
            // 
            this.pnlAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAdress.Controls.Add(this.btnAdditionalFunctions);
            this.pnlAdress.Controls.Add(this.ptxtPriceUnit);
            this.pnlAdress.Controls.Add(this.lblPriceUnit);
            this.pnlAdress.Controls.Add(this.ptxtPlusMinusPercent);
            this.pnlAdress.Controls.Add(this.lblPlusMinusPercent);
            this.pnlAdress.Controls.Add(this.ptxtPiecePrice);
            this.pnlAdress.Controls.Add(this.lblPreis);
            this.pnlAdress.Controls.Add(this.lblZipCity);
            this.pnlAdress.Controls.Add(this.lblCompanyName1);
            this.pnlAdress.Controls.Add(this.btnSearchAdress);
            this.pnlAdress.Controls.Add(this.ptxtIdAdress);
            this.pnlAdress.Controls.Add(this.lblIdAdress);
            this.pnlAdress.Location = new System.Drawing.Point(0, 145);
            this.pnlAdress.Name = "pnlAdress";
            this.pnlAdress.Size = new System.Drawing.Size(444, 106);
            this.pnlAdress.TabIndex = 4;
            // 
            // btnAdditionalFunctions
            // 
            this.btnAdditionalFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdditionalFunctions.DropDownControl = this.popupMenuAdditionalFunctions;
            this.btnAdditionalFunctions.Location = new System.Drawing.Point(273, 61);
            this.btnAdditionalFunctions.Name = "btnAdditionalFunctions";
            this.btnAdditionalFunctions.Size = new System.Drawing.Size(60, 40);
            toolTipTitleItem2.Text = "Zusätzliche Funktionen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnAdditionalFunctions.SuperTip = superToolTip2;
            this.btnAdditionalFunctions.TabIndex = 925;
            this.btnAdditionalFunctions.Click += new System.EventHandler(this.btnAdditionalFunctions_Click);
            // 
            // popupMenuAdditionalFunctions
            // 
            this.popupMenuAdditionalFunctions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDispo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMatrix),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemStock),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemStockTransfer),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemArticleShow, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDeeplink),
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
            this.barItemStock.Id = 6;
            this.barItemStock.Name = "barItemStock";
            this.barItemStock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStock_ItemClick);
            // 
            // barItemStockTransfer
            // 
            this.barItemStockTransfer.Caption = "Lagerumbuchung";
            this.barItemStockTransfer.Id = 7;
            this.barItemStockTransfer.Name = "barItemStockTransfer";
            this.barItemStockTransfer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStockTransfer_ItemClick);
            // 
            // barItemArticleShow
            // 
            this.barItemArticleShow.Caption = "Artikel anzeigen";
            this.barItemArticleShow.Id = 5;
            this.barItemArticleShow.Name = "barItemArticleShow";
            this.barItemArticleShow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemArticleShow_ItemClick);
            // 
            // barItemDeeplink
            // 
            this.barItemDeeplink.Caption = "Artikel Deeplink (IDS)";
            this.barItemDeeplink.Id = 4;
            this.barItemDeeplink.Name = "barItemDeeplink";
            toolTipTitleItem3.Text = "Artikel Deeplink";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "nur bei Datanorm Artikeln und IDS Schnittstelle verfügbar";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.barItemDeeplink.SuperTip = superToolTip3;
            this.barItemDeeplink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDeeplink_ItemClick);
            // 
            // barItemLastUses
            // 
            this.barItemLastUses.Caption = "letzte Vorgänge";
            this.barItemLastUses.Id = 8;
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
            this.barItemArticleShow,
            this.barItemStock,
            this.barItemStockTransfer,
            this.barItemLastUses});
            this.barManagerAdditionalFunctions.MaxItemId = 9;
            // 
            // ptxtPriceUnit
            // 
            this.ptxtPriceUnit.DataField = "PriceUnit";
            this.ptxtPriceUnit.Location = new System.Drawing.Point(118, 76);
            this.ptxtPriceUnit.MaxLength = 0;
            this.ptxtPriceUnit.Name = "ptxtPriceUnit";
            this.ptxtPriceUnit.Properties.Appearance.Options.UseFont = true;
            this.ptxtPriceUnit.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPriceUnit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPriceUnit.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPriceUnit.Properties.Mask.EditMask = "f0";
            this.ptxtPriceUnit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ptxtPriceUnit.Size = new System.Drawing.Size(80, 21);
            this.ptxtPriceUnit.TabIndex = 18;
            this.ptxtPriceUnit.TypeCode = 0;
            // 
            // lblPriceUnit
            // 
            this.lblPriceUnit.Location = new System.Drawing.Point(8, 79);
            this.lblPriceUnit.Name = "lblPriceUnit";
            this.lblPriceUnit.Size = new System.Drawing.Size(104, 17);
            this.lblPriceUnit.TabIndex = 25;
            this.lblPriceUnit.Text = "Preiseinheit";
            // 
            // ptxtPlusMinusPercent
            // 
            this.ptxtPlusMinusPercent.DataField = "PlusMinusPercent";
            this.ptxtPlusMinusPercent.Location = new System.Drawing.Point(118, 54);
            this.ptxtPlusMinusPercent.MaxLength = 0;
            this.ptxtPlusMinusPercent.Name = "ptxtPlusMinusPercent";
            this.ptxtPlusMinusPercent.Properties.Appearance.Options.UseFont = true;
            this.ptxtPlusMinusPercent.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPlusMinusPercent.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPlusMinusPercent.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPlusMinusPercent.Size = new System.Drawing.Size(80, 21);
            this.ptxtPlusMinusPercent.TabIndex = 16;
            this.ptxtPlusMinusPercent.TypeCode = 0;
            // 
            // lblPlusMinusPercent
            // 
            this.lblPlusMinusPercent.Location = new System.Drawing.Point(8, 57);
            this.lblPlusMinusPercent.Name = "lblPlusMinusPercent";
            this.lblPlusMinusPercent.Size = new System.Drawing.Size(104, 17);
            this.lblPlusMinusPercent.TabIndex = 24;
            this.lblPlusMinusPercent.Text = "Rabatt-%";
            // 
            // ptxtPiecePrice
            // 
            this.ptxtPiecePrice.DataField = "PiecePrice";
            this.ptxtPiecePrice.Location = new System.Drawing.Point(118, 32);
            this.ptxtPiecePrice.MaxLength = 0;
            this.ptxtPiecePrice.Name = "ptxtPiecePrice";
            this.ptxtPiecePrice.Properties.Appearance.Options.UseFont = true;
            this.ptxtPiecePrice.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPiecePrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPiecePrice.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPiecePrice.Size = new System.Drawing.Size(80, 21);
            this.ptxtPiecePrice.TabIndex = 14;
            this.ptxtPiecePrice.TypeCode = 0;
            // 
            // lblPreis
            // 
            this.lblPreis.Location = new System.Drawing.Point(8, 35);
            this.lblPreis.Name = "lblPreis";
            this.lblPreis.Size = new System.Drawing.Size(104, 17);
            this.lblPreis.TabIndex = 23;
            this.lblPreis.Text = "Einzelpreis";
            // 
            // lblZipCity
            // 
            this.lblZipCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblZipCity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblZipCity.Location = new System.Drawing.Point(273, 29);
            this.lblZipCity.Name = "lblZipCity";
            this.lblZipCity.Size = new System.Drawing.Size(163, 21);
            this.lblZipCity.TabIndex = 22;
            // 
            // lblCompanyName1
            // 
            this.lblCompanyName1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCompanyName1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCompanyName1.Location = new System.Drawing.Point(273, 9);
            this.lblCompanyName1.Name = "lblCompanyName1";
            this.lblCompanyName1.Size = new System.Drawing.Size(163, 21);
            this.lblCompanyName1.TabIndex = 21;
            // 
            // btnSearchAdress
            // 
            this.btnSearchAdress.Appearance.Options.UseFont = true;
            this.btnSearchAdress.Location = new System.Drawing.Point(242, 9);
            this.btnSearchAdress.Name = "btnSearchAdress";
            this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem4.Text = "Adresse suchen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnSearchAdress.SuperTip = superToolTip4;
            this.btnSearchAdress.TabIndex = 12;
            this.btnSearchAdress.TabStop = false;
            this.btnSearchAdress.Text = "...";
            this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
            // 
            // ptxtIdAdress
            // 
            this.ptxtIdAdress.DataField = "IdAdress";
            this.ptxtIdAdress.Location = new System.Drawing.Point(118, 9);
            this.ptxtIdAdress.MaxLength = 0;
            this.ptxtIdAdress.Name = "ptxtIdAdress";
            this.ptxtIdAdress.Properties.Appearance.Options.UseFont = true;
            this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdAdress.Size = new System.Drawing.Size(120, 21);
            this.ptxtIdAdress.TabIndex = 10;
            this.ptxtIdAdress.TypeCode = 0;
            this.ptxtIdAdress.TextChanged += new System.EventHandler(this.ptxtIdAdress_TextChanged);
            this.ptxtIdAdress.Leave += new System.EventHandler(this.ptxtIdAdress_Leave);
            // 
            // lblIdAdress
            // 
            this.lblIdAdress.Location = new System.Drawing.Point(8, 12);
            this.lblIdAdress.Name = "lblIdAdress";
            this.lblIdAdress.Size = new System.Drawing.Size(104, 17);
            this.lblIdAdress.TabIndex = 18;
            this.lblIdAdress.Text = "Adresse";
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(352, 206);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Übernehmen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnCheck.SuperTip = superToolTip5;
            this.btnCheck.TabIndex = 22;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(398, 206);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Abbrechen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnCancel.SuperTip = superToolTip6;
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbSelection
            // 
            this.cmbSelection.DataField = "";
            this.cmbSelection.DataSource = null;
            this.cmbSelection.DisplayMember = "";
            this.cmbSelection.EditValueAsSelected = false;
            this.cmbSelection.Location = new System.Drawing.Point(11, 12);
            this.cmbSelection.MaxLength = 0;
            this.cmbSelection.Name = "cmbSelection";
            this.cmbSelection.Properties.Appearance.Options.UseFont = true;
            this.cmbSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSelection.ReadOnly = false;
            this.cmbSelection.Size = new System.Drawing.Size(227, 21);
            this.cmbSelection.TabIndex = 24;
            this.cmbSelection.TypeCode = 0;
            this.cmbSelection.ValueMember = "";
            this.cmbSelection.SelectedIndexChanged += new System.EventHandler(this.cmbSelection_SelectedIndexChanged);
            // 
            // pteDocDate
            // 
            this.pteDocDate.DataField = "DateOfMovement";
            this.pteDocDate.EditValue = null;
            this.pteDocDate.Location = new System.Drawing.Point(118, 38);
            this.pteDocDate.Modified = true;
            this.pteDocDate.Name = "pteDocDate";
            this.pteDocDate.Properties.Appearance.Options.UseFont = true;
            this.pteDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pteDocDate.Properties.ShowToday = false;
            this.pteDocDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.pteDocDate.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
            this.pteDocDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
            this.pteDocDate.Properties.VistaTimeProperties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.pteDocDate.Properties.VistaTimeProperties.ValidateOnEnterKey = true;
            this.pteDocDate.ReadOnly = false;
            this.pteDocDate.Size = new System.Drawing.Size(120, 21);
            this.pteDocDate.TabIndex = 1;
            // 
            // cmbIdStockRoom
            // 
            this.cmbIdStockRoom.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbIdStockRoom.Appearance.Options.UseBackColor = true;
            this.cmbIdStockRoom.Appearance.Options.UseFont = true;
            this.cmbIdStockRoom.DataField = "IdStockRoom";
            this.cmbIdStockRoom.DataSource = null;
            this.cmbIdStockRoom.DisplayMember = "";
            this.cmbIdStockRoom.Location = new System.Drawing.Point(118, 113);
            this.cmbIdStockRoom.Margin = new System.Windows.Forms.Padding(1);
            this.cmbIdStockRoom.Modified = false;
            this.cmbIdStockRoom.Name = "cmbIdStockRoom";
            this.cmbIdStockRoom.ReadOnly = false;
            this.cmbIdStockRoom.Size = new System.Drawing.Size(144, 26);
            this.cmbIdStockRoom.SizeCombo = 85;
            this.cmbIdStockRoom.TabIndex = 4;
            this.cmbIdStockRoom.ValueMember = "";
            // 
            // lblIdStockRoom
            // 
            this.lblIdStockRoom.Location = new System.Drawing.Point(8, 119);
            this.lblIdStockRoom.Name = "lblIdStockRoom";
            this.lblIdStockRoom.Size = new System.Drawing.Size(88, 17);
            this.lblIdStockRoom.TabIndex = 914;
            this.lblIdStockRoom.Text = "Lager";
            this.lblIdStockRoom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmStockBooking
            // 
            this.ClientSize = new System.Drawing.Size(445, 252);
            this.Controls.Add(this.cmbIdStockRoom);
            this.Controls.Add(this.lblIdStockRoom);
            this.Controls.Add(this.pteDocDate);
            this.Controls.Add(this.cmbSelection);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.ptxtQuantity);
            this.Controls.Add(this.ptxtArticleNr);
            this.Controls.Add(label2);
            this.Controls.Add(this.pnlAdress);
            this.Controls.Add(this.lblDescriptionLine2);
            this.Controls.Add(this.lblDescriptionLine1);
            this.Controls.Add(lblMenge);
            this.Controls.Add(this.btnSearchArticle);
            this.Controls.Add(this.lblMeasure);
            this.Controls.Add(this.lblArtikelNr);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "frmStockBooking";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Lagerkorrektur";
            this.Load += new System.EventHandler(this.frmStockBooking_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmStockBooking_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmStockBooking_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).EndInit();
            this.pnlAdress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPriceUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPlusMinusPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSelection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDocDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pteDocDate.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private ZallaFen.Controls.IO.SDTextBox ptxtArticleNr;
        private DevExpress.XtraEditors.SimpleButton btnSearchArticle;
        private System.Windows.Forms.Label lblArtikelNr;
        private System.Windows.Forms.Label lblMeasure;
        private System.Windows.Forms.Label lblDescriptionLine1;
        /// <summary>
        /// Panel holding the address and price inputs; cmbSelection_SelectedIndexChanged switches
        /// its edit mode.
        /// </summary>
        private System.Windows.Forms.Panel pnlAdress;
        private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
        private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
        private System.Windows.Forms.Label lblIdAdress;
        private System.Windows.Forms.Label lblCompanyName1;
        private System.Windows.Forms.Label lblZipCity;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPriceUnit;
        private System.Windows.Forms.Label lblPriceUnit;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPlusMinusPercent;
        private System.Windows.Forms.Label lblPlusMinusPercent;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPiecePrice;
        private System.Windows.Forms.Label lblPreis;
        private System.Windows.Forms.Label lblDescriptionLine2;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtQuantity;
        /// <summary>
        /// Movement kind selector; its index order, set in frmStockBooking_Load, decides the stock
        /// direction, the purchase flag, the logged sign and whether an address is used.
        /// </summary>
        private ZallaFen.Controls.IO.SDComboBox cmbSelection;
        private ZallaFen.Controls.SDDateTimePicker pteDocDate;
        /// <summary>
        /// Stock room selector; its text is the stock room key for both the stock row and the
        /// movement row.
        /// </summary>
        private ZallaFen.Controls.IO.SDCombiBox cmbIdStockRoom;
        private System.Windows.Forms.Label lblIdStockRoom;
        private DevExpress.XtraEditors.DropDownButton btnAdditionalFunctions;
        private DevExpress.XtraBars.PopupMenu popupMenuAdditionalFunctions;
        private DevExpress.XtraBars.BarLargeButtonItem barItemDispo;
        private DevExpress.XtraBars.BarLargeButtonItem barItemMatrix;
        private DevExpress.XtraBars.BarLargeButtonItem barItemDeeplink;
        private DevExpress.XtraBars.BarManager barManagerAdditionalFunctions;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barItemArticleShow;
        private DevExpress.XtraBars.BarLargeButtonItem barItemStock;
        private DevExpress.XtraBars.BarLargeButtonItem barItemStockTransfer;
        private DevExpress.XtraBars.BarLargeButtonItem barItemLastUses;
    }
}
