/*
 * Edits one position row of a calculation or business case document in a dialog. The constructor
 * receives the settings, the document table and the row. Load fills the combos and copies the row
 * into the controls. From then on, TextChanged handlers keep purchase price, multiplier and sales
 * price consistent for material, salary and miscellaneous costs, and refresh the line totals and
 * the surcharge. OK writes the controls back into the row, stores the surcharge per unit and sets
 * OkClicked, so the caller knows PosDatas holds the edited values. Which price tab survives
 * depends on the document type, and the calculation methods test xtraTabPage1.IsDisposed to know
 * which set of price controls is live.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using ZenlaVik.Tables;
using ZallaFen;
using ZallaFen.Controls.IO;

namespace ZenlaVik
{
    public partial class frmCalc_Article : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Supplies the connection, constants, ini values, permissions and exception handler used
		/// by every method of the form.
		/// </summary>
		private AppSettings mclsAppSettings;
        /// <summary>
        /// Document owning the position; its IdDocType and IsUpdateable decide which tabs exist and
        /// what may be edited.
        /// </summary>
        private ZenlaVik.Tables.Calculations mclsDocs;
        /// <summary>
        /// Holds the most recently read article; DisplaySurcharge and the matrix menu item reuse it
        /// instead of reading again.
        /// </summary>
        private ZenlaVik.Tables.Articles mclsArticles;
        private DataRow mdrPos;
        /// <summary>
        /// Set only after btnOk_Click has copied the controls into the row without an exception.
        /// </summary>
        private bool mbOkClicked = false;
		/// <summary>
		/// True after the article number was typed, or when it was empty on load; leaving the field
		/// or pressing OK then reloads the article, and a successful ReadAndDisplayArticle clears
		/// it.
		/// </summary>
		private bool mbReRead = false;

        public frmCalc_Article(AppSettings clsX, ZenlaVik.Tables.Calculations clsDocs, DataRow dr)
        {
            mclsAppSettings = clsX;
            // Settings are applied on both sides of InitializeComponent: SetFormValues before the
            // controls exist, SetupForm after. Dispose stores them again with SetIniFormValues.
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            
            mclsDocs = clsDocs;
            mdrPos = dr;
            mclsArticles = new ZenlaVik.Tables.Articles(mclsAppSettings.Connection);

            // Only Calculation and BusinessCase are handled here; any other type keeps both the
            // price tab and the maintenance tab.
            switch ((enuDocumentType)ZallaFen.DataHandler.CInt(mclsDocs.IdDocType))
            {
                case enuDocumentType.Calculation:
                    ptxtPiecePrice.TypeCode = DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.AmountsWithFactor4Digits);
                    ptxtPriceUnit.TypeCode = DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.PriceUnit);
                    // Disposing the page makes IsDisposed true, and the price logic uses that flag
                    // to choose its controls.
                    xtraTabPage4.Dispose();
                    break;
                case enuDocumentType.BusinessCase:
                    ptxtPiecePrice2.TypeCode = DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.AmountsWithFactor4Digits);
                    ptxtPriceUnit2.TypeCode = DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.PriceUnit);
                    // With the price tab gone, DisplayAmounts and DisplayMultis return at once,
                    // and DisplaySurcharge reads ptxtPiecePrice2 and ptxtPriceUnit2 instead.
                    xtraTabPage1.Dispose();
                    break;
            }
        }

        /// <summary>
        /// Holds the values entered in the form only after OK; before that it is the row passed to
        /// the constructor.
        /// </summary>
        public DataRow PosDatas
		{
			get
			{
				return mdrPos;
			}
		}

        public bool OkClicked 
        { 
            get
            {
                return mbOkClicked; 
            }
        }

        #region Overrides

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        #endregion Overrides

        #region Events
        /// <summary>
        /// Bound to the weight field. It reacts only while the sender has focus, so text set by
        /// ReadAndDisplayArticle does not recalculate twice. Exceptions are swallowed.
        /// </summary>
        private void RecalcSurcharge(object sender, EventArgs e)
		{
			try
			{
				if (!(sender as Control).Focused) return;

				DisplaySurcharge();
			}
			catch {}
		}
		#endregion Events

		#region Methods

		/// <summary>
		/// Changes nothing for read-only documents. A miscellaneous article unlocks both
		/// descriptions and the measure, while other articles take the description rights from the
		/// ini values and keep the measure locked.
		/// </summary>
		private void ArticleSetEditMode()
		{
			if (mclsDocs.IsUpdateable)
			{
				if (mclsArticles.IsMiscellaneousArticle(ptxtArticleNr.Text))
				{
					ScreenHandler.SetEditMode(ptxtDescriptionLine1, true);
					ScreenHandler.SetEditMode(ptxtDescriptionLine2, true);
					ScreenHandler.SetEditMode(pcmbMeasure, true);
				}
				else
				{
					ScreenHandler.SetEditMode(ptxtDescriptionLine1, mclsAppSettings.IniValues.DescriptionLine1Editable);
					ScreenHandler.SetEditMode(ptxtDescriptionLine2, mclsAppSettings.IniValues.DescriptionLine2Editable);
					ScreenHandler.SetEditMode(pcmbMeasure, false);
				}
			}
		}

		/// <summary>
		/// The three total labels sit on the price tab, so nothing is computed when that tab was
		/// disposed.
		/// </summary>
		private void DisplayAmounts()
		{
			try
			{
				if (xtraTabPage1.IsDisposed) return;

				double dResultArticle;
				double dResultSalary;
				double dResultMisc;

				// Material uses pieces × quantity at the article sales price, divided through the
				// price unit by CalcLinePrice; the third argument is passed as 0.
				dResultArticle = Routines.CalcLinePrice(
					DataHandler.CFloat(ptxtPieces.Text) * DataHandler.CFloat(ptxtQuantity.Text),
					DataHandler.CDouble(ptxtSalesPriceArticle.Text),
                    0,
                    (uint)DataHandler.CInt(ptxtPriceUnit.Text));
				lblTotalPriceArticle.Text = dResultArticle.ToString("#,##0.00");

				// Salary uses quantity × minutes × hourly sales price / 60, without pieces; for
				// example 2 × 30 min × 48.00 / 60 = 48.00.
				dResultSalary =
					DataHandler.CFloat(ptxtQuantity.Text) *
					DataHandler.CFloat(ptxtMinutes.Text) *
					(DataHandler.CFloat(ptxtSalesPriceSalary.Text) / 60f);
				lblTotalPriceSalary.Text = dResultSalary.ToString("#,##0.00");

				// Miscellaneous costs use quantity only, with a fixed price unit of 1.
				dResultMisc = Routines.CalcLinePrice(
					DataHandler.CFloat(ptxtQuantity.Text),
                    DataHandler.CDouble(ptxtSalesPriceMisc.Text),
                    0,
                    1);
				lblTotalPriceMisc.Text = dResultMisc.ToString("#,##0.00");

				lblTotalPrice.Text = DataHandler.FormatValue(dResultArticle + dResultSalary + dResultMisc, "#,##0.00");
			}
			catch (Exception ex) 
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Derives each multiplier as sales price divided by purchase or cost price. For example, a
		/// purchase price of 12.50 and a sales price of 20.00 give 1.6000. A zero purchase value
		/// shows 0.0000 instead of dividing.
		/// </summary>
		private void DisplayMultis()
		{
            try
            {
                if (xtraTabPage1.IsDisposed) return;

				float fValue = 0;

				if (DataHandler.CDouble(ptxtPiecePrice.Text) != 0)
				{
					fValue = DataHandler.CFloat(ptxtSalesPriceArticle.Text) / DataHandler.CFloat(ptxtPiecePrice.Text);
				}
				// Setting the multiplier text fires its TextChanged handler, which does nothing
				// because the multiplier field is not focused.
				ptxtMultiArticle.Text = fValue.ToString("0.0000");

				fValue = 0;
				if (DataHandler.CDouble(ptxtSalaryPerHour.Text) != 0)
				{
					fValue = DataHandler.CFloat(ptxtSalesPriceSalary.Text) / DataHandler.CFloat(ptxtSalaryPerHour.Text);
				}
				ptxtMultiSalary.Text = fValue.ToString("0.0000");

				fValue = 0;
				if (DataHandler.CDouble(ptxtPurchasePriceMisc.Text) != 0)
				{
					fValue = DataHandler.CFloat(ptxtSalesPriceMisc.Text) / DataHandler.CFloat(ptxtPurchasePriceMisc.Text);
				}
				ptxtMultiMisc.Text = fValue.ToString("0.0000");
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
		}

		/// <summary>
		/// Computes the total surcharge for the position into lblSurcharge. The finally block
		/// writes the label in every case, so an early return or an error shows 0.00.
		/// </summary>
		private void DisplaySurcharge()
		{
			double dSurcharge = 0;
			try
			{
                if (pcmbSurcharges.SelectedValue == null) return;

				double pricePerPiece;
				uint priceUnit;

                // Price and price unit come from whichever tab survived construction.
                if (!xtraTabPage1.IsDisposed)
                {
					pricePerPiece = DataHandler.CDouble(ptxtPiecePrice.Text);
					priceUnit = (uint)DataHandler.CInt(ptxtPriceUnit.Text);
                }
                else
                {
					pricePerPiece = DataHandler.CDouble(ptxtPiecePrice2.Text);
					priceUnit = (uint)DataHandler.CInt(ptxtPriceUnit2.Text);
                }

				// The selected surcharge id picks an "ARTSURCHARGE" constant, and its Details text
				// is the rule passed to Surcharge.
				mclsAppSettings.Constants.Read("ARTSURCHARGE",
                    Convert.ToInt32(pcmbSurcharges.SelectedValue), ExHandler.enuExHandling.Exception);

                string compareString = DataHandler.CString(mclsAppSettings.Constants.Details);

				double assemblySurcharge = 0;
                // The article is consulted only when the rule contains the {AssemblySurcharge}
                // placeholder; otherwise that part stays 0.
                if (compareString.IndexOf("{AssemblySurcharge}") >= 0)
                {
                    // Reads again only when nothing is loaded or the loaded ID differs from the
                    // typed number. Ignore mode leaves assemblySurcharge at 0 for an unknown
                    // article.
                    if (mclsArticles.IsNothing
                        || mclsArticles.ID.ToString() != ptxtArticleNr.Text)
                    {
                        mclsArticles.Read(ptxtArticleNr.Text, ExHandler.enuExHandling.Ignore);
                    }

                    if (!mclsArticles.IsNothing)
                    {
                        assemblySurcharge = ZallaFen.DataHandler.CDouble(mclsArticles.SurchargeIncludingAssemblies);
                    }
                }

				// Quantity is pieces × quantity, so the result is the surcharge for the whole
				// position; btnOk_Click later divides it back to a per-unit value.
				dSurcharge = mclsArticles.Surcharge(
					compareString,
					DataHandler.CFloat(ptxtPieces.Text) * DataHandler.CFloat(ptxtQuantity.Text),
					pricePerPiece,
					DataHandler.CDouble(ptxtPurchasePriceMisc.Text),
					pricePerPiece,
					priceUnit,
					DataHandler.CFloat(ptxtMaterialWeightKg.Text),
					assemblySurcharge);
			}
			catch (Exception ex) 
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			finally
			{
				lblSurcharge.Text = dSurcharge.ToString("#,##0.00");
			}
		}

		/// <summary>
		/// Returns true when the article was loaded into the controls. Read uses Exception mode, so
		/// an unknown number jumps to the catch, which handles it according to iOnEx and returns
		/// false without clearing mbReRead.
		/// </summary>
		private bool ReadAndDisplayArticle(ExHandler.enuExHandling iOnEx)
		{
			try
			{
				mclsArticles.Read(this.ptxtArticleNr.Text, ExHandler.enuExHandling.Exception);
				// Descriptions of miscellaneous articles are not overwritten, so text the user
				// typed for them stays.
				if (!mclsArticles.IsMiscellaneousArticle(ptxtArticleNr.Text))
				{
					this.ptxtDescriptionLine1.Text = mclsArticles.DescriptionLine1.ToString();
					this.ptxtDescriptionLine2.Text = mclsArticles.DescriptionLine2.ToString();
					this.ptxtDescriptionDetails.Text = mclsArticles.DescriptionDetails.ToString();
				}

				pcmbMeasure.SelectedIndex = -1;
				pcmbMeasure.Text = mclsArticles.PurchaseMeasure.ToString();

				this.ptxtPriceUnit.Text = mclsArticles.PurchasePriceUnit.ToString();
				this.ptxtPiecePrice.Text = DataHandler.FormatValue(mclsArticles.PurchasePrice, ZallaFen.DataTypes.enuSDTypeCodes.AmountsWithFactor4Digits);

                // Both price sets receive the same values, because only one of the two tabs
                // survives construction.
                ptxtPiecePrice2.Text = ptxtPiecePrice.Text;
                ptxtPriceUnit2.Text = ptxtPriceUnit.Text;

                pchkMerchandiseArticle.Checked = DataHandler.CBoolean(mclsArticles.MerchandiseArticle);

                if (!xtraTabPage1.IsDisposed)
                {
                    double fSales;
					// A fixed sales price wins only when the ini prefers it and it is above zero.
					// Otherwise the price is calculated with the document's price formula and the
					// default multipliers.
					if (mclsAppSettings.IniValues.PreferSalesPriceFixed &&
						DataHandler.CDouble(mclsArticles.SalesPriceFixed) > 0)
					{
						fSales = DataHandler.CDouble(mclsArticles.SalesPriceFixed);
					}
					else
					{
						fSales = mclsArticles.CalcSalesPrice(Convert.ToInt32(mclsDocs.PriceFormula), mclsAppSettings.IniValues.DefaultMulti1, mclsAppSettings.IniValues.DefaultMulti2);
					}

                    if (mclsAppSettings.IsEnterpriseVersion)
                    {
                        var pl = new ZenlaVik.Tables.PriceLists(mclsAppSettings.Connection);
                        float fFixedPrice;
                        int iRebatType = 0;
                        bool wasFixedPrice = false;
						// The return value of Rebat is read through its flags: a fixed price
						// replaces the sales price, rebate type 0 passes it through CalcNetPrice,
						// and any other type leaves fSales unchanged.
						fFixedPrice = (float)pl.Rebat(mclsDocs.IdAdress.ToString(), mclsArticles.ID.ToString(), ref wasFixedPrice, ref iRebatType);
						if (wasFixedPrice)
						{
							fSales = fFixedPrice;
						}
						else if (iRebatType == 0)
						{
							fSales = Routines.CalcNetPrice(fSales, fFixedPrice);
						}
                    }

					ptxtSalesPriceArticle.Text = fSales.ToString("#,##0.00");
					ptxtMinutes.Text = mclsArticles.MinutesForInstallation.ToString();
				}

                ScreenHandler.ComboLocate(pcmbMaterials, mclsArticles.IdMaterial);
				ptxtMaterialWeightKg.Text = DataHandler.FormatValue(mclsArticles.MaterialWeightKg, "0.000");
				ptxtSurfaceQm.Text = DataHandler.FormatValue(mclsArticles.SurfaceQm, "0.00");
				ScreenHandler.ComboLocate(pcmbSurcharges, mclsArticles.IdPurchaseSurcharge);
				// The surcharge is computed after the combos, weight and prices are set, because
				// it reads them. Totals come last so they use the new sales price.
				DisplaySurcharge();
				mbReRead = false;
				ArticleSetEditMode();
				DisplayAmounts();
				return true;
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
				return false;
			}
		}
		#endregion Methods

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			// Stores the form values before the components are released.
			mclsAppSettings.SetIniFormValues(this);

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Dispose

		private void frmCalc_Article_Load(object sender, EventArgs e)
		{
			try
			{
                // Setup Cosmetic Controls
				mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeMaterials, pcmbMaterials, "", false);
				mclsAppSettings.Constants.FillListControl("ARTSURCHARGE", pcmbSurcharges, "", false);

				// The article number length follows the database field length rather than the
				// designer value.
				int iArticleIdLength = mclsArticles.FieldMaxLength("ID");
				ptxtArticleNr.MaxLength = iArticleIdLength;
				ptxtArticleNr.Properties.MaxLength = iArticleIdLength;

				if (mclsDocs.IsUpdateable)
				{
					mclsDocs.Details.SetupForm(this);

					mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeMeasures, pcmbMeasure);
					pcmbMeasure.SelectedIndex = -1;

					ScreenHandler.DisplayDataRowAtForm(this, mdrPos);
					ScreenHandler.SetEditMode(ptxtPosNr, false);
					// Quantity is editable only when the calculation module is installed for a
					// Calculation document, or the manufacturing module for a BusinessCase. Pieces
					// follow the resulting read-only state of quantity.
					ScreenHandler.SetEditMode(ptxtQuantity,
						(mclsAppSettings.IsCalculationModulInstalled && DataHandler.CInt(mclsDocs.IdDocType) == (int) SDConstants.enuDocumentType.Calculation)
						|| (mclsAppSettings.IsManufacturingModulInstalled && DataHandler.CInt(mclsDocs.IdDocType) == (int) SDConstants.enuDocumentType.BusinessCase));
					ScreenHandler.SetEditMode(ptxtPieces, !ptxtQuantity.Properties.ReadOnly);

                    // An empty article number forces a reload at OK, so the article data gets
                    // filled in.
                    if (String.IsNullOrEmpty(ptxtArticleNr.Text)) mbReRead = true;

					toolTip1.SetToolTip(ptxtArticleNr, mclsAppSettings.ToolTipSearchWithStrgF);

					ArticleSetEditMode();
				}
				else
				{
					ScreenHandler.DisplayDataRowAtForm(this, mdrPos);
					// Read-only documents lock the whole form and hide OK and search, so only
					// Cancel closes it.
					ScreenHandler.SetEditMode(this, false);
					btnOk.Visible = false;
					btnSearchArticle.Visible = false;
				}

                barManagerAdditionalFunctions.Images = mclsAppSettings.ImageList16;
                this.barItemDeeplink.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, (int)enuImages16.Link);
                // The deeplink item stays visible for admins or users holding the
                // "mnuInventory_ArticleDispo" menu permission.
                if (mclsAppSettings.UserIsAdmin == false && mclsAppSettings.UserHasPermission("MENU", "mnuInventory_ArticleDispo") == false)
                {
                    barItemDeeplink.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }

                ptxtDescriptionDetails.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;

                DisplayMultis();
				DisplayAmounts();
				// The row stores the surcharge per unit, so the total is rebuilt as pieces ×
				// quantity × Surcharge. For example, 2 × 5 × 1.50 = 15.00.
				double dSurcharge = DataHandler.CDouble(mdrPos["Pieces"]) * DataHandler.CDouble(mdrPos["Quantity"]) * DataHandler.CDouble(mdrPos["Surcharge"]);
				lblSurcharge.Text = dSurcharge.ToString("#,##0.00");
			}
			catch (Exception ex)
			{
				// Exit mode is passed for any load failure.
				mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Exit);
			}
        }

        /// <summary>
        /// Opens the stock disposition dialog modally for the typed article number and does nothing
        /// when the number is empty.
        /// </summary>
        private void barItemDispo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                string id = ptxtArticleNr.Text;
                if (id != "")
                {
                    var frm = new frmArticleDispo_Details(mclsAppSettings, id);
                    frm.mbCanOpenDocs = true;
                    frm.ShowDialog();
                    frm.Dispose();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void barItemStock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                string id = ptxtArticleNr.Text;
                if (id != "")
                {
                    AppRoutines.ShowArticleStock(mclsAppSettings, id, this.Handle);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex);
            }
        }

        private void barItemDeeplink_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
			string id;

            try
            {
				id = ptxtArticleNr.Text;
                if (id != "")
                {
					AppRoutines.ArticleDeeplink(id, mclsAppSettings);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnAdditionalFunctions_Click(object sender, EventArgs e)
        {
            btnAdditionalFunctions.ShowDropDown();
        }

        /// <summary>
        /// Reuses the loaded article and reads by the typed number only when none is loaded. If no
        /// article is found, it returns silently.
        /// </summary>
        private void barItemMatrix_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (mclsArticles.IsNothing)
                    mclsArticles.Read(ptxtArticleNr.Text, ExHandler.enuExHandling.Ignore);
                if (mclsArticles.IsNothing)
                    return;

                frmArticles_Matrix frmMatrix = new frmArticles_Matrix(mclsAppSettings, mclsArticles);
                frmMatrix.ShowDialog();
                frmMatrix.Dispose(); // free used Memory
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// Any exception from CheckInput, the reload or the copy is shown, and the dialog stays
        /// open with OkClicked still false.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
                ScreenHandler.CheckInput(this);
				// A pending reload uses Exception mode, so an unknown article number stops OK.
				if (mbReRead) ReadAndDisplayArticle(ExHandler.enuExHandling.Exception);

				mdrPos = ScreenHandler.AcceptDataRowFromForm(this, mdrPos);

				double dSurchargePerUnit = 0;
				// Converts the displayed total surcharge back to a per-unit value. For example,
				// 15.00 / (2 × 5) = 1.50. A zero total quantity stores 0.
				float fTotalQuantity = DataHandler.CFloat(ptxtPieces.Text) * DataHandler.CFloat(ptxtQuantity.Text);
				if(fTotalQuantity != 0f)
				{
					dSurchargePerUnit = DataHandler.CDouble(lblSurcharge.Text) / fTotalQuantity;
				}
				mdrPos["Surcharge"] = dSurchargePerUnit;

                mbOkClicked = true;
				this.Close();
			}
			catch (Exception ex) 
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Ignore mode keeps an unknown number from raising an error here. Because mbReRead stays
        /// true, OK retries the read with Exception mode.
        /// </summary>
        private void ptxtArticleNr_Leave(object sender, EventArgs e)
        {
            if (mbReRead) ReadAndDisplayArticle(ExHandler.enuExHandling.Ignore);
        }
        /// <summary>
        /// The search dialog starts with the current number. An empty SelectedID leaves the form
        /// unchanged, while a selection loads the article and focuses the first editable
        /// description, or quantity.
        /// </summary>
        private void btnSearchArticle_Click(object sender, EventArgs e)
		{
            try
            {
                var frmSearch = new frmArticlesSearching(mclsAppSettings, true);
                frmSearch.msDefaultValue = this.ptxtArticleNr.Text;
                frmSearch.ShowDialog();
                string id = frmSearch.SelectedID;
                frmSearch.Dispose();

                if (!String.IsNullOrEmpty(id))
                {
                    this.ptxtArticleNr.Text = id;
                    ReadAndDisplayArticle(ExHandler.enuExHandling.Exception);
                    if (ScreenHandler.IsEditable(ptxtDescriptionLine1))
                    {
                        ptxtDescriptionLine1.Focus();
                    }
                    else if (ScreenHandler.IsEditable(ptxtDescriptionLine2))
                    {
                        ptxtDescriptionLine2.Focus();
                    }
                    else
                    {
                        ptxtQuantity.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void ptxtArticleNr_TextChanged(object sender, EventArgs e)
		{
			// Only typing in the field marks a reload, because text set in code happens while the
			// field is unfocused.
			if (ptxtArticleNr.Focused)
			{
				ArticleSetEditMode();
				mbReRead = true;
			}
        }

		/// <summary>
		/// When the sales price was derived from a typed purchase price or multiplier, the
		/// multiplier is left as typed. Otherwise the multipliers are recomputed from the new sales
		/// price.
		/// </summary>
		private void ptxtSalesPriceArticle_TextChanged(object sender, EventArgs e)
		{
			if (!ptxtPiecePrice.Focused && !ptxtMultiArticle.Focused)
			{
				DisplayMultis();
				DisplayAmounts();
			}
		}

		/// <summary>
		/// Wired to both purchase price editors, and the focus test uses the sender. The sales
		/// price is always computed from ptxtPiecePrice × the material multiplier, then totals and
		/// surcharge are refreshed.
		/// </summary>
		private void ptxtPiecePrice_TextChanged(object sender, EventArgs e)
		{
			try
            {
                if (!(sender as Control).Focused) return;

                double fValue = DataHandler.CDouble(ptxtPiecePrice.Text) * DataHandler.CDouble(ptxtMultiArticle.Text);
				ptxtSalesPriceArticle.Text = fValue.ToString("#,##0.00");
				DisplayAmounts();
				DisplaySurcharge();
			}
			catch{}
		}

		private void ptxtPriceUnit_TextChanged(object sender, EventArgs e)
		{
			if (ptxtPriceUnit.Focused)
			{
				DisplayAmounts();
			}
		}

		/// <summary>
		/// A typed multiplier sets the sales price, for example 12.50 × 1.6 = 20.00. The resulting
		/// sales price change skips DisplayMultis because the multiplier has focus.
		/// </summary>
		private void ptxtMultiArticle_TextChanged(object sender, EventArgs e)
		{
			if (ptxtMultiArticle.Focused)
			{
				double fValue = DataHandler.CDouble(ptxtPiecePrice.Text) * DataHandler.CDouble(ptxtMultiArticle.Text);
				ptxtSalesPriceArticle.Text = fValue.ToString("#,##0.00");
				DisplayAmounts();
			}
		}

		private void ptxtMinutes_TextChanged(object sender, EventArgs e)
		{
			if (ptxtMinutes.Focused)
			{
				DisplayAmounts();
			}
        }

		/// <summary>
		/// Hourly cost × salary multiplier gives the hourly sales price, for example 40.00 × 1.2 =
		/// 48.00.
		/// </summary>
		private void ptxtSalaryPerHour_TextChanged(object sender, EventArgs e)
		{
			if (ptxtSalaryPerHour.Focused)
			{
				double fValue = DataHandler.CDouble(ptxtSalaryPerHour.Text) * DataHandler.CDouble(ptxtMultiSalary.Text);
				ptxtSalesPriceSalary.Text = fValue.ToString("#,##0.00");
				DisplayAmounts();
			}
		}

		private void ptxtMultiSalary_TextChanged(object sender, EventArgs e)
		{
			if (ptxtMultiSalary.Focused)
			{
				double fValue = DataHandler.CDouble(ptxtSalaryPerHour.Text) * DataHandler.CDouble(ptxtMultiSalary.Text);
				ptxtSalesPriceSalary.Text = fValue.ToString("#,##0.00");
				DisplayAmounts();
			}
		}

        /// <summary>
        /// Works the same way as the salary pair: purchase price × multiplier becomes the
        /// miscellaneous sales price.
        /// </summary>
        private void ptxtPurchasePriceMisc_TextChanged(object sender, EventArgs e)
		{
			if (ptxtPurchasePriceMisc.Focused)
			{
				double fValue = DataHandler.CDouble(ptxtPurchasePriceMisc.Text) * DataHandler.CDouble(ptxtMultiMisc.Text);
				ptxtSalesPriceMisc.Text = fValue.ToString("#,##0.00");
				DisplayAmounts();
			}
		}

        private void ptxtMultiMisc_TextChanged(object sender, EventArgs e)
		{
			if (ptxtMultiMisc.Focused)
			{
				double fValue = DataHandler.CDouble(ptxtPurchasePriceMisc.Text) * DataHandler.CDouble(ptxtMultiMisc.Text);
				ptxtSalesPriceMisc.Text = fValue.ToString("#,##0.00");
				DisplayAmounts();
			}
        }
        private void ptxtSalesPriceMisc_TextChanged(object sender, EventArgs e)
        {
			if (!ptxtPurchasePriceMisc.Focused && !ptxtMultiMisc.Focused)
			{
				DisplayMultis();
				DisplayAmounts();
			}
        }

        private void ptxtSalesPriceSalary_TextChanged(object sender, EventArgs e)
        {
			if (!ptxtSalaryPerHour.Focused && !ptxtMultiSalary.Focused)
			{
				DisplayMultis();
				DisplayAmounts();
			}
        }

		/// <summary>
		/// Shared by the pieces and quantity editors, and runs only for user input in the focused
		/// editor.
		/// </summary>
		private void ptxtQuantity_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (!(sender as Control).Focused) return;

				DisplayAmounts();
				DisplaySurcharge();
			}
			catch {}
		}

        /// <summary>
        /// Runs first because KeyPreview is set. When the inner mask box of an SDCalcEdit has
        /// focus, Tab, Escape and Return are handed to that editor and go no further. Ctrl+F or F2
        /// opens the article search.
        /// </summary>
        private void frmCalc_Article_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.ActiveControl != null
                && this.ActiveControl.GetType().Name == "TextBoxMaskBox"
                && this.ActiveControl.Parent.GetType().Name == "SDCalcEdit")
            {
                // Spezifische Navigierung, bei der die zugrundeliegende Control (z.B. benutztes) gültig ist.
                // 'e' arbeitet in TextBoxMaskbox, nicht aber im Parent, **so** geht es.
                DevExpress.XtraEditors.ButtonEdit calc = this.ActiveControl.Parent as SDCalcEdit;
                switch (e.KeyCode)
                {
                    // send navigation keys to the editor (base handling)
                    case Keys.Tab:
                    case Keys.Escape:
                    case Keys.Return:
                        e.Handled = true;
                        calc.SendKey(e);
                        break;
                }
                
                if (e.Handled) return;
            }
            if ((e.Control && e.KeyCode == Keys.F) || e.KeyCode == Keys.F2)
            {
                btnSearchArticle.PerformClick();
            }
        }

        /// <summary>
        /// Evaluates the measurement formula into the quantity. Commas become points, so "2,5*4" is
        /// evaluated as "2.5*4". An empty formula leaves quantity unchanged.
        /// </summary>
        private void btnCalcQuantity_Click(object sender, EventArgs e)
        {
            double result = 1d;

            // clean up the string, convert , to .
            string aString = ptxtFormula.Text.Replace(",", ".");

            // process it if not empty only
            if (!String.IsNullOrEmpty(aString))
            {
                try
                {
                    result = ZallaFen.Evaluator.EvaluateToDouble(aString);
                    // Quantity is not focused here, so its TextChanged handler skips. Totals and
                    // surcharge are therefore refreshed explicitly.
                    ptxtQuantity.Text = result.ToString();
                    DisplayAmounts();
                    DisplaySurcharge();
                }
                catch (Exception ex)
                {
                    mclsAppSettings.ExHandler.ShowException(ex);
                }
            }
        }

        private void pcmbMeasure_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The unit caption follows the selected measure; for example, "Stck" gives "[Kg
                // pro 1 Stck]".
                lblMaterialUnit.Text = "[Kg pro 1 " + pcmbMeasure.Text + "]";
            }
            catch { }
        }

    }
}
