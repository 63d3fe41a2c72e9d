/*
 * Fills and configures the merchandise position detail form when it opens, and handles its toolbar
 * items and field events. The Load handler sets input types, labels and list contents. It switches
 * panels, buttons and tabs on or off by document type, ini settings and user rights, then writes
 * the position data (mPosDatas) into the controls and runs the first recalculation. The toolbar
 * handlers take the article number from ptxtArticleNr and open article, stock, dispo, matrix or
 * deeplink views. The change handlers recalculate the derived cost fields and then call RecalcPos,
 * which keeps price and totals current while the user edits.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using System.Data;

using ZallaFen;
using ArchiveFunctions;
using SDBuchhaltung;
using SDDataHandler;
using SDCore;
using ZallaFen.OpenStreetMap;

using ZenlaVik.PosAddOns;
using TXTextControl.Document.Fields;
using ZenlaVik.Assemblies;
using DevExpress.Utils;
using ZallaFen.GAEB;
using DevExpress.Utils.Menu;
using DevExpress.XtraRichEdit;
using NORNENIX;
using ZallaFen.Controls.IO.SqlParser;

namespace ZenlaVik
{
	public partial class frmDocsMerchandise_Details : DevExpress.XtraEditors.XtraForm
	{
		private void frmDocsMerchandise_Details_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Tells each numeric editor which value type it holds: currency for prices, float
				// for percent and quantity, int for price unit and the millimetre sizes.
				ptxtPiecePrice.TypeCode = ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.SDCurrency);
				ptxtPlusMinusPercent.TypeCode = ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.SDFloat);
				ptxtPriceUnit.TypeCode = ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.SDInt);
				pcalcQuantity.TypeCode = ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.SDFloat);
				ptxtPurchasePriceMisc1.TypeCode = ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.SDCurrency);
				ptxtPriceUnit.TypeCode = ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.SDInt);
				pcalcQuantity.TypeCode = ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.SDFloat);
				ptxtHeightMM.TypeCode = ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.SDInt);
				ptxtLengthMM.TypeCode = ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.SDInt);
				ptxtWidthMM.TypeCode = ZallaFen.DataHandler.CSDType2Int(ZallaFen.DataTypes.enuSDTypeCodes.SDInt);

				// 11.11.2019 - Freifelder beschriften
				this.lblFreeTextField1.Text = this.mclsAppSettings.IniValues.ArticleFreeTextField1;
				this.lblFreeTextField2.Text = this.mclsAppSettings.IniValues.ArticleFreeTextField2;
				this.lblFreeTextField3.Text = this.mclsAppSettings.IniValues.ArticleFreeTextField3;
				this.lblFreeTextField4.Text = this.mclsAppSettings.IniValues.ArticleFreeTextField4;
				this.lblFreeTextField5.Text = this.mclsAppSettings.IniValues.ArticleFreeTextField5;
				// 13.05.2020 - Menge Beschriftung aus ini-Datei holen
				this.lblQuantity.Text = mclsAppSettings.IniValues.Docs_DescriptionQuantity;
				this.lblPurchasePrice1.Text = mclsAppSettings.IniValues.Docs_DescriptionPurchasePrice;



				// 11.10.2017 - Kontextmenü in den Freifeldern erweitern
				this.sdFreeField1.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);
				this.sdFreeField2.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);
				this.sdFreeField3.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);
				this.sdFreeField4.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);
				this.sdFreeField5.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);

				// Article number length starts at the ID column's maximum length in the article
				// table.
				int intArticleMaxLen = this.mclsArticles.FieldMaxLength("ID");

				// Appsettings ist ungleich leer -> Länge der Artikelnummer wird auf 25 Zeichen beschränkt.
				if (!String.IsNullOrEmpty(mclsAppSettings.IniValues.CashSale_FTPTomraConfigFile))
				{
					// A non-empty CashSale_FTPTomraConfigFile setting replaces the column length
					// with 25, whatever the column allows.
					intArticleMaxLen = 25;
				}

				// The limit is set on both the control and its Properties so that both enforce the
				// same length.
				ptxtArticleNr.MaxLength = intArticleMaxLen;
				ptxtArticleNr.Properties.MaxLength = intArticleMaxLen;

				// User rights are applied before the calculation-type field layout is chosen.
				SetUserRights();
				if (this.mclsAppSettings.IniValues.DocsShowFieldsonCalcType)
				{
					this.ShowFieldsOnCalcType();
				}

				// GetValue with a default of "" gives an empty string when the position has no
				// PosType; only "L" changes the window title here and later makes the position
				// number editable.
				string strPosType = this.mPosDatas.GetValue("PosType", "").ToString();
				if (strPosType == "L")
				{
					this.Text = "Alternativposition";
				}

				this.mclsDocs.Employees.FillListControl(this.pcbiEmployees, "Employee");
				this.mclsAppSettings.Constants.FillListControl(this.mclsAppSettings.Constants.TypeWage, pcbiWageTypes);
				// The wage type combo shows the IdWageType stored on the position after the list
				// has been filled.
				this.pcbiWageTypes.Text = this.PosDatas.GetValue("IdWageType").ToString();

				barManagerAdditionalFunctions.Images = mclsAppSettings.ImageList16;
				// The deeplink item's icon is picked from the shared 16-pixel image list that was
				// just assigned to the bar manager.
				barItemDeeplink.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 61);

				// Administrators always see the dispo item; other users need the
				// mnuInventory_ArticleDispo menu permission.
				if (!mclsAppSettings.UserIsAdmin && !mclsAppSettings.UserHasPermission("MENU", "mnuInventory_ArticleDispo"))
				{
					barItemDispo.Visibility = BarItemVisibility.Never;
				}

				// The purchase-price update item is offered only for document type 59.
				if ((int)this.mclsDocs.IdDocType != 59)
				{
					barItemPriceUpdate.Visibility = BarItemVisibility.Never;
				}

				// Intrastat v2

				TabPageIntrastat.PageVisible = false;

				// The Intrastat tab stays hidden unless the module is installed and the document
				// type is 30 or 59.
				if (mclsAppSettings.IsIntrastatModulInstalled)
				{
					if ((int)this.mclsDocs.IdDocType == 30 || (int)this.mclsDocs.IdDocType == 59)
					{
						ZallaFen.Intrastat.SDIntrastat IntrastatUtilOutgoing;
						// Intrastat_Version 1 selects the V3_2017 code tables; any other value
						// selects V4_2021.
						if (mclsAppSettings.IniValues.Intrastat_Version == 1)
						{
							IntrastatUtilOutgoing = new ZallaFen.Intrastat.SDIntrastat(ZallaFen.Intrastat.IntrastatLanguage.de, ZallaFen.Intrastat.IntrastatVersion.V3_2017);
						}
						else
						{
							IntrastatUtilOutgoing = new ZallaFen.Intrastat.SDIntrastat(ZallaFen.Intrastat.IntrastatLanguage.de, ZallaFen.Intrastat.IntrastatVersion.V4_2021);
						}

						IntrastatUtilOutgoing.FillListControl(ZallaFen.Intrastat.KindOfTable._00A_KindOfBusiness, this.cmbKindOfBusiness);

						// Only version 1 fills the transaction and statistics combos: type 30 gets
						// the export table and hides the import combo, type 59 gets the
						// import/export table and hides the export combo. Other versions hide all
						// three combos and their labels.
						if (mclsAppSettings.IniValues.Intrastat_Version == 1)
						{
							IntrastatUtilOutgoing.FillListControl(ZallaFen.Intrastat.KindOfTable._English_00D_KindOfTransaction, this.cmbKindOfTransport);
							if ((int)this.mclsDocs.IdDocType == 30)
							{
								IntrastatUtilOutgoing.FillListControl(ZallaFen.Intrastat.KindOfTable._English_00C_Stat_Export, this.cmbStatisticExport);
								cmbStatisticImport.Visible = false;
								this.lblStatImport.Visible = false;
							}
							if ((int)this.mclsDocs.IdDocType == 59)
							{
								IntrastatUtilOutgoing.FillListControl(ZallaFen.Intrastat.KindOfTable._English_00B_Stat_Import_Export, this.cmbStatisticImport);
								cmbStatisticExport.Visible = false;
								this.lblStatExport.Visible = false;
							}
						}
						else
						{
							this.cmbStatisticImport.Visible = false;
							this.lblStatImport.Visible = false;
							this.cmbStatisticExport.Visible = false;
							this.lblStatExport.Visible = false;
							this.cmbKindOfTransport.Visible = false;
							this.lblKindOfTransport.Visible = false;
						}

						TabPageIntrastat.PageVisible = true;
					}
				}


				// The button that finishes a cash sale is shown only for document type 45.
				if ((int)this.mclsDocs.IdDocType == 45)
				{
					this.btnFinishCashSale.Visible = true;
				}
				else
				{
					this.btnFinishCashSale.Visible = false;
				}

				if (this.mclsAppSettings.IniValues.CurrencyShowSecond == false)
				{
					this.lblCurrencySym2_1.Visible = false;
					this.lblCurrencySym2_2.Visible = false;
					this.txtPosPriceSecondInclVat.Visible = false;
					this.txtPosPriceSecond.Visible = false;

					this.ptxtDescriptionLine1.Width = ptxtDescriptionLine2.Width;
				}
				else
				{
					//Korrektur des Maß
					this.ptxtDescriptionLine1.MaximumSize = new Size(246, 52);
				}

				// List controls are filled before the position data is displayed, so stored values
				// can select existing entries.
				this.mclsAppSettings.Constants.FillListControl("MATERIALS", this.pcmbMaterials);
				this.mclsAppSettings.Constants.FillListControl("ARTSURCHARGE", this.pcmbSurcharges);
				this.mclsAppSettings.FillListVAT(this.pcmbVAT);
				this.mclsAccounts.FillListControl(this.pcbiIdAccount);
				this.mclsAppSettings.Constants.FillListControl("STOCK", this.cmbIdStockRoom);
				// 28.05.2020 - Gewünschter Quellen Dokumenttyp muss sortiert werden - 21.03.2023
				this.mclsDocs.FillComboSourceDocTypes((int)this.mclsDocs.IdDocType, pcmbSourceDocTypes);

				// An updateable document gets an editable form. Otherwise the branch below shows
				// the same data read-only and hides OK and article search.
				if (this.mclsDocs.IsUpdateable)
				{
					this.mclsAppSettings.Constants.FillListControl(this.mclsAppSettings.Constants.TypeMeasures, this.pcmbMeasure);
					// The measure selection is cleared before the position data is written, so a
					// -1 afterwards means no entry was selected from the stored data.
					this.pcmbMeasure.SelectedIndex = -1;

					ZallaFen.ScreenHandler.DisplayParamStringAtForm(this, this.mPosDatas);

					// When no list entry got selected, the stored Measure text is put into the
					// combo directly, so the saved unit is still shown.
					if (this.pcmbMeasure.SelectedIndex == -1)
					{
						object objMeasure = this.mPosDatas.GetValue("Measure");
						string strMeasure = objMeasure.ToString();
						if (strMeasure != "")
						{
							this.pcmbMeasure.Text = strMeasure;
						}
					}

					this.DisplayCurrentArticleListPrice();
					//wenn Option gesetzt, kann die Zeilennummer übersteuert werden
					ZallaFen.ScreenHandler.SetEditMode(this.ptxtPosNr, ZallaFen.DataHandler.CBoolean(this.mclsDocs.IndividualLineNumbers) || strPosType == "L");

					this.lblStock.Visible = false;

					// With no article number yet, the field is labelled as a search field and
					// mbReRead is set.
					if (String.IsNullOrEmpty(ptxtArticleNr.Text))
					{
						lblArtikelNr.Text = "Suchfeld";
						this.mbReRead = true;
					}

					// 11.10.2017 - Kontextmenü in den Freifeldern erweitern
					this.ptxtDescriptionDetails.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);
					if (mclsAppSettings.IniValues.DescriptionLine1Editable)
					{
						this.ptxtDescriptionLine1.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);
                    }

					if (mclsAppSettings.IniValues.DescriptionLine2Editable)
					{
						this.ptxtDescriptionLine2.Properties.BeforeShowMenu += new BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);
					}
					toolTip1.SetToolTip(this.ptxtArticleNr, mclsAppSettings.ToolTipSearchWithStrgF);

					// ArticleSetEditMode runs last in this branch, after all values and menus are
					// in place.
					ArticleSetEditMode();
				}
				else
				{
					ZallaFen.ScreenHandler.DisplayParamStringAtForm(this, this.mPosDatas);
					// code 21.04.2020 - Fix: "'0' des Bearbeiters aktuell"
					if (pcbiEmployees.Text.Length != 4)
					{
						// An employee number that is not four characters long is rebuilt from
						// IdEmployee and left-padded with '0', e.g. "7" becomes "0007".
						pcbiEmployees.Text = mPosDatas.GetValue("IdEmployee").ToString().PadLeft(4, Convert.ToChar("0"));
                    }
					this.DisplayCurrentArticleListPrice();
					// The whole form is switched to read-only before the OK and search buttons are
					// hidden.
					ZallaFen.ScreenHandler.SetEditMode(this, false);
					this.btnOk.Visible = false;
					this.btnSearchArticle.Visible = false;
				}

				// A stored CalcNetPlusSurcharge of 0 selects option 1 of the calculation-type
				// group; any other value selects option 0. The group is visible only when
				// DocsSwitchCalculationType is set.
				this.grpCalculationType.Visible = mclsAppSettings.IniValues.DocsSwitchCalculationType;
				if (ZallaFen.DataHandler.CInt(this.mPosDatas.GetValue("CalcNetPlusSurcharge")) == 0)
				{
					this.grpCalculationType.SelectedIndex = 1;
				}
				else
				{
					this.grpCalculationType.SelectedIndex = 0;
				}

				mclsAppSettings.TranslateSDCombiBoxColumns(this);

				this.DisplaySalaryPerHour();

				// An empty percent field is set to 0 so the later surcharge and position
				// calculations get a number.
				if (this.ptxtPlusMinusPercent.Text == "")
				{
					ptxtPlusMinusPercent.EditValue = 0;
				}

				// 16.05.2018 - Indiv-Schalter "Docs_UseOldCalculationType" neuer Berechnungsmodus

				if (mclsAppSettings.IniValues.DocsUseOldCalculationType)
				{
					DisplaySurchargeFromValue();
				}
				else
				{
					DisplaySurcharge();
				}
				DisplayVATText();
				// Surcharge and VAT text are displayed before RecalcPos computes the position, so
				// the recalculation works with the final displayed values.
				RecalcPos(false);

				// Both date editors are cleared first, so an empty stored date leaves them blank
				// instead of keeping a designer default.
				ZallaFen.ScreenHandler.ClearDateEdit(this.dtWorkday);
				ZallaFen.ScreenHandler.ClearDateEdit(this.dtDeviantDeliveryDate);
				AppRoutines.AssignDateValue(this.dtWorkday, this.PosDatas.GetValue("Workday"));
				
				// A position without its own workday uses the document date.
				if(this.dtWorkday.Text == "")
				{
					AppRoutines.AssignDateValue(this.dtWorkday, this.mclsDocs.DocDate);
				}
				// The deviant delivery date is loaded only for document types 15, 20 and 50; for
				// all other types it is hidden with its label.
				if (ZallaFen.DataHandler.CInt(this.mclsDocs.IdDocType) == 15 || 
					ZallaFen.DataHandler.CInt(this.mclsDocs.IdDocType) == 20 || 
					ZallaFen.DataHandler.CInt(this.mclsDocs.IdDocType) == 50)
				{
					AppRoutines.AssignDateValue(this.dtDeviantDeliveryDate, this.PosDatas.GetValue("DeviantDeliveryDate"));
				}
				else
				{
					this.dtDeviantDeliveryDate.Visible = false;
					this.lblDeviantDeliveryDate.Visible = false;
				}
				// Restmenge - 26.09.2021
				if (
					(!this.mclsDocs.IsUpdateable
					&& ((int)this.mclsDocs.IdDocType == 15 
					|| (int)this.mclsDocs.IdDocType == 50)
					|| (int)this.mclsDocs.IdDocType == 21)					
					)
				{
					this.lblRemainder.Text = "(Offene Menge " + ZallaFen.DataHandler.FormatValue(ZallaFen.DataHandler.CFloat(this.mPosDatas.GetValue("Quantity")) - ZallaFen.DataHandler.CFloat(this.mPosDatas.GetValue("QuantityDelivered")), "0.00") + " " + this.mPosDatas.GetValue("Measure") + ")";
				}
				else
				{
					this.lblRemainder.Visible = false;
				}

				// Bestand des Artikels aus dem ausgewählten Lager anzeigen
				if ((this.mPosDatas.GetValue("IdArticle").ToString()) != "" && this.mclsArticles.Read(this.mPosDatas.GetValue("IdArticle").ToString(), ZallaFen.ExHandler.enuExHandling.DisplayMessage))
				{
					string strCompanyID = "";

					// An empty company ID is passed when Program_StockUseAllCompanies is set;
					// otherwise the stock is limited to the current company.
					if (!this.mclsAppSettings.IniValues.Program_StockUseAllCompanies)
					{
						strCompanyID = this.mclsAppSettings.IdCompany.ToString();
					}
					this.SetStockText(this.mclsArticles, strCompanyID);
				}

				// The modified flag is reset after all values have been set by code, so opening
				// the form does not count as a user change. The individual after-open hook runs
				// last.
				this.mbIsModified = false;
				this.mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				// Any exception ends loading at that point, so later steps, including the reset of
				// mbIsModified, do not run for that opening.
				mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Inform);
			}
		}

		private void barItemDispo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				string sID = this.ptxtArticleNr.Text;
				// The dispo dialog opens only when the article number is non-empty and resolves to
				// a stored article; mbCanOpenDocs lets it open documents from there.
				if (sID != "" && this.mclsArticles.Read(sID, ZallaFen.ExHandler.enuExHandling.Inform))
				{
					frmArticleDispo_Details frm = new frmArticleDispo_Details(mclsAppSettings, sID) { mbCanOpenDocs = true };
					frm.ShowDialog();
					// The modal dialog is disposed as soon as ShowDialog returns.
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
				string sID = this.ptxtArticleNr.Text;
				// The stock view is opened for any non-empty article number, without reading the
				// article first. The form's window handle is passed along.
				if (sID != "")
				{
					AppRoutines.ShowArticleStock(this.mclsAppSettings, sID, this.Handle);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Display);
			}
		}

		private void barItemMatrix_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				string sID = this.ptxtArticleNr.Text;
				// The matrix form receives mclsArticles after the successful Read, so it works on
				// the article just loaded.
				if (sID != "" && this.mclsArticles.Read(sID, ZallaFen.ExHandler.enuExHandling.Inform))
				{
					frmArticles_Matrix frm = new frmArticles_Matrix(mclsAppSettings, mclsArticles);
					frm.ShowDialog();
					frm.Dispose();
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Display);
			}
		}



		private void barItemPriceUpdate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				string sID = this.ptxtArticleNr.Text;
				if (sID != "")
				{			// 15.05.2019 - code: Nur update der in <POS> geschriebenen Kalkulation
					string strMessage = "";
					// The new purchase price is read from the form's purchase price field before
					// the article is read, so the dialog compares the stored price with the value
					// being edited.
					double dblPurchasePrice = ZallaFen.DataHandler.CDouble(this.ptxtPurchasePriceMisc1.Text);
					if (mclsArticles.Read(sID, ZallaFen.ExHandler.enuExHandling.DisplayMessage))
					{
						// The confirmation lists article ID, description, current and new purchase
						// price with two decimals, e.g. current 12.50 and new 13.20.
						strMessage = "Wollen Sie für den Artikel " + this.mclsArticles.ID + " - " + ZallaFen.DataHandler.CString(this.mclsArticles.DescriptionLine1) + " den Einkaufspreis aktualisieren ?" + Environment.NewLine +
							"aktueller Einkaufspreis: " + ZallaFen.DataHandler.FormatPrice(ZallaFen.DataHandler.CDouble(this.mclsArticles.PurchasePrice), 2) + Environment.NewLine +
							"neuer Einkaufspreis: " + ZallaFen.DataHandler.FormatPrice(dblPurchasePrice, 2);

						if (mclsAppSettings.DisplayDialog(strMessage) == System.Windows.Forms.DialogResult.Yes)
						{
							// On Yes, the article record is put into edit mode, its purchase price
							// is replaced and the record is written back with Update. Only this
							// one field is changed.
							mclsArticles.Edit();
							this.mclsArticles.PurchasePrice = dblPurchasePrice;
							mclsArticles.Update();

							mclsAppSettings.DisplayMessage("Einkaufspreis wurde aktualisiert !");
						}
					}
					else
					{
						// When the number does not resolve to a stored article, only a message is
						// shown and nothing is changed.
						strMessage = "Die aktuelle Position enthält keinen Artikel aus dem Artikelstamm !";
						mclsAppSettings.DisplayMessage(strMessage);
					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void barItemLastUses_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				string sID = this.ptxtArticleNr.Text;
				if (sID != "")
				{
					if (this.mclsArticles.Read(sID, ZallaFen.ExHandler.enuExHandling.DisplayMessage))
					{
						int intPageNumber = 0;
						// The document type selects the page the article details open on; types
						// without a mapping open on page 0.
						switch (ZallaFen.DataHandler.CInt(this.mclsDocs.IdDocType))
						{
							case 45:        //   POS (Barverkauf)
								intPageNumber = 8;
								break;
							case 25:
								intPageNumber = 9;
								break;
							case 30:
								intPageNumber = 7;
								break;
							case 15:
								intPageNumber = 5;
								break;
							case 20:
								intPageNumber = 6;
								break;
							case 50:
								intPageNumber = 2;
								break;
							case 59:
								intPageNumber = 4;
								break;
							default:
								intPageNumber = 0;
								break;
						}

						// The using block disposes the details form after its modal dialog closes.
						using (frmArticlesDetails frmArticlesDetails1 = new frmArticlesDetails(mclsAppSettings, this.mclsArticles))
						{
							frmArticlesDetails1.miDefaultNode = intPageNumber;
							frmArticlesDetails1.ShowInTaskbar = false;
							frmArticlesDetails1.ShowDialog();
						}
					}
					else
					{
						this.mclsAppSettings.DisplayMessage("Die aktuelle Position enthält keinen Artikel aus dem Artikelstamm !");
					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void barItemDeeplink_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				string sID = this.ptxtArticleNr.Text;
				if (sID != "")
				{
					// The deeplink is built from the article number alone; an empty number does
					// nothing.
					AppRoutines.ArticleDeeplink(sID, this.mclsAppSettings);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void btnAdditionalFunctions_Click(object sender, EventArgs e)
		{
			// The additional-functions button opens its drop-down menu.
			btnAdditionalFunctions.ShowDropDown();
		}

		private void btnShowDoc_Click(object sender, EventArgs e)
		{
			try
			{
				// Nothing happens unless a source document type is selected, since a value of 0
				// means no selection.
				int intSourceDocType = ZallaFen.DataHandler.CInt(this.pcmbSourceDocTypes.SelectedValue);

				if (intSourceDocType != 0)
				{
					string strIdDoc = this.ptxtSourceToIdDoc.Text;
					string strIdCompany = this.mclsDocs.IdCompany.ToString();

					// Only a numeric source document ID is looked up; anything else shows a
					// message instead.
					if (DataHandler.IsNumeric(strIdDoc))
					{
						// The source document is opened in the current document's company, with
						// the selected source type and the same distinct-sum setting used
						// elsewhere.
						Tables.DocsMerchandise DocsMerchandise = new Tables.DocsMerchandise(
							this.mclsAppSettings.Connection,
							DataHandler.CInt(strIdCompany),
							intSourceDocType,
							this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums) { AppPath = AppSettings.AppPath };

						DocsMerchandise.Read(strIdDoc, ExHandler.enuExHandling.Display);

						// The document is read and then handed to PrintDocument with true and an
						// empty string.
						AppRoutines.PrintDocument(DocsMerchandise, true, "", this.mclsAppSettings);
					}
					else
					{
						mclsAppSettings.DisplayMessage("Es können nur interne Dokumente angezeigt werden !");
					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		#region Anzeige der divesen Berechnungen

		private void ptxtAdditionalCosts_TextChanged(object sender, System.EventArgs e)
		{
			// Like most handlers below, this one returns unless its control has focus, so values
			// written by code during loading or recalculation do not start a further
			// recalculation.
			if (!(sender as Control).Focused)
			{
				return;
			}
			RecalcPos();
		}

		private void pcmbMeasure_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// 21.04.2018 - Kg pro Unit für Farben
				lblMaterialUnit.Text = "[Kg pro 1 " + this.pcmbMeasure.Text + "]";
			}
			catch (Exception)
			{
			}
		}

		private void ptxtSalaryPerHour_Leave(object sender, System.EventArgs e)
		{
			// After leaving the hourly wage, the per-minute rate is derived from it before the
			// position is recalculated.
			DisplaySalaryPerMinute();
			RecalcPos();
		}

		private void ptxtLengthMM_TextChanged(object sender, System.EventArgs e)
		{
			if (!(sender as Control).Focused)
			{
				return;
			}
			// A changed dimension first recomputes the additional costs, then the position total.
			DisplayAdditionalCosts();
			RecalcPos();
		}

		private void ptxtWidthMM_EditValueChanged(object sender, System.EventArgs e)
		{
			if (!(sender as Control).Focused)
			{
				return;
			}
			DisplayAdditionalCosts();
			RecalcPos();
		}
		private void ptxtHeightMM_EditValueChanged(object sender, EventArgs e)
		{
			if (!(sender as Control).Focused)
			{
				return;
			}
			DisplayAdditionalCosts();
			RecalcPos();
		}

		private void ptxtSalaryMinutes_Leave(object sender, System.EventArgs e)
		{
			// Minutes and hourly rate depend on each other: leaving the minutes field recomputes
			// the hourly display, and leaving the hourly field recomputes the minute rate.
			DisplaySalaryPerHour();
			RecalcPos();
		}

		private void txtLoanSum_Leave(object sender, System.EventArgs e)
		{
			// The loan sum is copied into the hourly wage field and then follows the same path as
			// leaving that field.
			this.ptxtSalaryPerHour.Text = this.txtLoanSum.Text;
			DisplaySalaryPerMinute();
			RecalcPos();
		}

		private void sdTxtSurchargePercent_TextChanged(object sender, System.EventArgs e)
		{
			// Exceptions from the surcharge display or recalculation are swallowed here, so an
			// invalid entry while typing leaves the values unchanged.
			try
			{
				if (!(sender as Control).Focused)
				{
					return;
				}
				DisplaySurcharge();
				RecalcPos();
			}
			catch (Exception)
			{
			}
		}

		private void pcmbSurcharges_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!(sender as Control).Focused)
			{
				// 19.08.2021 - Beenden
				return;
			}
			// A new surcharge entry affects both the additional costs and the surcharge, which are
			// refreshed in that order before RecalcPos.
			DisplayAdditionalCosts();
			DisplaySurcharge();
			RecalcPos();
		}

		private void pcmbMaterials_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!(sender as Control).Focused)
			{
				return;
			}
			DisplayAdditionalCosts();
			RecalcPos();
		}

		private void ptxtSurcharge_TextChanged(object sender, System.EventArgs e)
		{
			if (!(sender as Control).Focused)
			{
				return;
			}
			// Editing the surcharge value recomputes the percent from it, the reverse of the
			// percent handler above.
			DisplaySurchargeFromValue();
			RecalcPos();
		}

		private void ptxtPurchaseRebatMisc1_TextChanged(object sender, System.EventArgs e)
		{
			if (!(sender as Control).Focused)
			{
				return;
			}
			// A changed rebate first recomputes the net purchase price, because the additional
			// costs and RecalcPos use that price.
			DisplayCalculatedPurchasePrice();
			DisplayAdditionalCosts();
			RecalcPos();
		}

		private void pcalcQuantity_TextChanged(object sender, System.EventArgs e)
		{
			if (!(sender as Control).Focused)
			{
				// 19.08.2021 - Beenden
				return;
			}

			// A quantity of 0 ends the handler before any article lookup or recalculation.
			if (DataHandler.CDouble(this.pcalcQuantity.EditValue) == 0)
			{
				return;
			}

			try
			{
				if (this.mclsArticles.Read(this.ptxtArticleNr.Text, ZallaFen.ExHandler.enuExHandling.DisplayMessage))
				{
					// Installation minutes are quantity times the article's minutes per unit, e.g.
					// 3 × 12.5 = 37.5. They are copied into the salary minutes, and the bulk price
					// for the new quantity is loaded.
					this.txtLoanMinutes.EditValue = DataHandler.CDouble(this.pcalcQuantity.EditValue) * DataHandler.CDouble(mclsArticles.MinutesForInstallation);
					this.ptxtSalaryMinutes.EditValue = this.txtLoanMinutes.EditValue;
					LoadBulkPrice(ZallaFen.ExHandler.enuExHandling.DisplayMessage);
				}
			}
			catch
			{ }

			DisplayAdditionalCosts();

			DisplaySurcharge();
			RecalcPos();
		}

		private void btnShowArticle_Click(object sender, System.EventArgs e)
		{
			ShowArticle();
		}

		private void btnAssembly_Click(object sender, EventArgs e)
		{
			// The current article number is stored on the position before the assembly dialog
			// opens, so the dialog works on the article now entered.
			this.mPosDatas.SetValue("IdArticle", this.ptxtArticleNr.Text);
			frmDocsMerchandise_Assemblies _frmDocsMerchandise_Assemblies = new frmDocsMerchandise_Assemblies(this.mclsAppSettings, this.mPosDatas);
			// An AssemblyVersion of 0 (also the default when none is stored) opens the dialog for
			// a new assembly; otherwise the stored version is opened.
			if (this.mPosDatas.GetValue("AssemblyVersion", 0).ToString() == "0")
			{
				_frmDocsMerchandise_Assemblies.msDefaultValue = "new";
			}
			else
			{
				_frmDocsMerchandise_Assemblies.msDefaultValue = this.mPosDatas.GetValue("AssemblyVersion").ToString();
			}
			_frmDocsMerchandise_Assemblies.ShowDialog();
			// Result values are read from the dialog before it is disposed. The returned assembly
			// version is written to the position even when OK was not clicked.
			bool blnOkClicked = _frmDocsMerchandise_Assemblies.mbOkClicked;
			double dblSumSales = _frmDocsMerchandise_Assemblies.dblSumSales;
			double dblSumPurchase = _frmDocsMerchandise_Assemblies.dblSumPurchase;
			this.mPosDatas.SetValue("AssemblyVersion", _frmDocsMerchandise_Assemblies.sAssemblyVersion);
			_frmDocsMerchandise_Assemblies.Dispose();
			if (blnOkClicked)
			{
				Tables.DocsMerchandise_Details_AssembliesHeader docsMerchandise_Details_AssembliesHeader = new Tables.DocsMerchandise_Details_AssembliesHeader(this.mclsAppSettings.Connection);
				if (docsMerchandise_Details_AssembliesHeader.Read(this.mPosDatas.GetValue("AssemblyVersion", 0).ToString(), ZallaFen.ExHandler.enuExHandling.DisplayMessage))
				{
					// With Manufacturing_UpdateArticleFromCalculation, purchase and sales prices
					// come from the stored assembly header. Otherwise the dialog's summed prices
					// are used. Both are formatted "#,##0.00", e.g. 1234.5 becomes 1,234.50 in an
					// English culture.
					if (this.mclsAppSettings.IniValues.Manufacturing_UpdateArticleFromCalculation)
					{
						double manufacturingCosting = ZallaFen.DataHandler.CDouble(docsMerchandise_Details_AssembliesHeader.ManufacturingCosting);
						double merchandiseArticles = docsMerchandise_Details_AssembliesHeader.MerchandiseArticles;
						this.ptxtPurchasePriceMisc1.Text = docsMerchandise_Details_AssembliesHeader.PurchasePriceIncludingAssemblies(true).ToString("#,##0.00");
						this.ptxtSalesPriceMisc1.Text = docsMerchandise_Details_AssembliesHeader.CalcSalesPrice(manufacturingCosting, merchandiseArticles).ToString("#,##0.00");
					}
					else
					{
						this.ptxtPurchasePriceMisc1.Text = dblSumPurchase.ToString("#,##0.00");
						this.ptxtSalesPriceMisc1.Text = dblSumSales.ToString("#,##0.00");
					}
					// The position is recalculated only when OK was clicked and the assembly
					// header could be read.
					this.RecalcPos();
				}
			}
		}
		#endregion

		private void ptxtPurchaseRebatMisc_TextChanged(object sender, EventArgs e)
		{
			if (!(sender as Control).Focused)
			{
				return;
			}
			// Same order as the other rebate handler: net purchase price, then additional costs,
			// then the position.
			this.DisplayCalculatedPurchasePrice();
			this.DisplayAdditionalCosts();
			this.RecalcPos();
		}
		private void ptxtSalesPriceMisc1_TextChanged(object sender, EventArgs e)
		{
			if (!(sender as Control).Focused)
			{
				return;
			}
			// A changed sales price or price unit refreshes the additional costs before the
			// position total.
			this.DisplayAdditionalCosts();
			this.RecalcPos();
		}

		private void ptxtPriceUnit_TextChanged(object sender, EventArgs e)
		{
			if (!(sender as Control).Focused)
			{
				return;
			}
			this.DisplayAdditionalCosts();
			this.RecalcPos();
		}
		private void ptxtPurchasePriceMisc1_TextChanged(object sender, EventArgs e)
		{
			if (!(sender as Control).Focused)
			{
				return;
			}
			// With both DocsShowFieldsonCalcType and Docs_ShowSalesPriceInclVat set, a new
			// purchase price recomputes the net sales price. In every other case it recomputes the
			// purchase rebate.
			if (this.mclsAppSettings.IniValues.DocsShowFieldsonCalcType && this.mclsAppSettings.IniValues.Docs_ShowSalesPriceInclVat)
			{
				this.CalcSalesPriceExclVat();
			}
			else
			{
				this.DisplayCalculatedPurchaseRebat();
			}
			this.DisplayAdditionalCosts();
			this.RecalcPos();
		}
	}
}
