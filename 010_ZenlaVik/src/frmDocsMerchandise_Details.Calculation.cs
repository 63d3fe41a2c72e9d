/*
 * Calculates and displays the prices, surcharges, wage values and VAT of one document position,
 * and sets which price fields are visible according to user rights and the calculation type. Each
 * method reads the form's editors and the shared objects mclsDocs, mclsArticles, mclsAppSettings
 * and mPosDatas, then writes its results back into editors, so later steps read what earlier ones
 * wrote. DisplaySurcharge and DisplayAdditionalCosts fill ptxtSurcharge and ptxtAdditionalCosts,
 * which RecalcPos then reads to produce the piece and position prices. The "CalcNetPlusSurcharge"
 * value from mPosDatas chooses between the purchase-price-plus-surcharge layout and the
 * sales-price layout in ShowFieldsOnCalcType, DisplaySurcharge and RecalcPos. DisplaySalaryPerHour
 * and DisplaySalaryPerMinute compute the same relation in opposite directions, and most methods
 * pass errors to mclsAppSettings.ExHandler.ShowException.
 */
namespace ZenlaVik
{

	public partial class frmDocsMerchandise_Details: DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Builds the piece-price tooltip from the newest earlier document of the same type that
		/// contains this article. It first searches only documents for the current recipient
		/// address, then falls back to any address. The title stays "Position Einzelpreis" unless a
		/// document and a nonzero price are found. Any exception is caught without a message and
		/// leaves the previous tooltip in place.
		/// </summary>
		private void SetToolTipPosPriceInfos()
		{
			try
			{
				DevExpress.Utils.SuperToolTip superTip = new DevExpress.Utils.SuperToolTip();
				string strDocType = ZallaFen.DataHandler.CString(mclsDocs.IdDocType);
				string strIdDoc = ZallaFen.DataHandler.CString(mclsDocs.IdDoc);
				double dPiecePrice = 0;
				string strArticleNr = this.ptxtArticleNr.Text;
				// Single quotes are doubled so the number can be placed inside a quoted SQL
				// literal; the unchanged strArticleNr is still used for the Exists check.
				string strArticleNrSql = strArticleNr.Replace("'", "''");
				string strIdAdress = ZallaFen.DataHandler.CString(mclsDocs.Recipient.IdAdress).Replace("'", "''");
				bool boSameAdress = false;
				string strMessage = "Position Einzelpreis";

				// If the article does not exist, no query runs and the tooltip gets the default
				// title.
				if (mclsArticles.Exists(strArticleNr, ZallaFen.ExHandler.enuExHandling.None))
				{
					// MAX(IdDoc) takes the highest document number as the latest one. The joins
					// match on IdDoc, IdDocType and IdCompany together, so a detail row is never
					// paired with a document of another type or company that shares its number.
					string strSql = "SELECT MAX(tblDocs.IdDoc) FROM (tblDocs INNER JOIN tblDocs_Details ON (tblDocs.IdDoc = tblDocs_Details.IdDoc) AND (tblDocs.IdDocType = tblDocs_Details.IdDocType) AND (tblDocs.IdCompany = tblDocs_Details.IdCompany)) INNER JOIN tblDocs_Recipients ON (tblDocs.IdDoc = tblDocs_Recipients.IdDoc) AND (tblDocs.IdDocType = tblDocs_Recipients.IdDocType) AND (tblDocs.IdCompany = tblDocs_Recipients.IdCompany) WHERE tblDocs_Recipients.IdAdress = '" +strIdAdress + "' AND tblDocs_Details.IdArticle ='" + strArticleNrSql + "'";

					//aktueller Dokumententyp
					strSql += " AND tblDocs.IdDocType = " + strDocType;

					//bei bestehendem Dokument nimm das letzte, das nicht das aktuelle ist
					if (string.Compare(strIdDoc, "0", false) != 0)
					{
						// An IdDoc of "0" marks a document not yet saved. A saved document is
						// excluded by its number; for an unsaved one, only documents dated
						// strictly before its DocDate count.
						strSql += " AND tblDocs.IdDoc <> " + strIdDoc;
					}
					else
					{
						//bei neuem Dokument das letzte vor der aktuellen Datum
						strSql += " AND tblDocs.DocDate < " + ZallaFen.DataHandler.CSqlDate(mclsDocs.DocDate, mclsAppSettings.DatabaseType);
					}
					
					//letzten Preis je Adresse suchen
					System.Data.IDbCommand oCmd = mclsAppSettings.Connection.CreateCommand();
					oCmd.CommandText = strSql;
					// From here on, strIdDoc holds the found document number, not the current
					// document's number. The empty test below treats an empty result as "not
					// found".
					strIdDoc = ZallaFen.DataHandler.CString(oCmd.ExecuteScalar());

					if (! string.IsNullOrEmpty(strIdDoc))
					{
						// Records that the match belongs to the same address, which selects the
						// longer message that names the recipient.
						boSameAdress = true;
					}
					else
					{
						//wenn nicht vorhanden, dann einfach das letzte Dokument zu dem Artikel suchen
						 strSql = "SELECT MAX(tblDocs.IdDoc) FROM (tblDocs INNER JOIN tblDocs_Details ON (tblDocs.IdDoc = tblDocs_Details.IdDoc) AND (tblDocs.IdDocType = tblDocs_Details.IdDocType) AND (tblDocs.IdCompany = tblDocs_Details.IdCompany)) INNER JOIN tblDocs_Recipients ON (tblDocs.IdDoc = tblDocs_Recipients.IdDoc) AND (tblDocs.IdDocType = tblDocs_Recipients.IdDocType) "+
							"AND (tblDocs.IdCompany = tblDocs_Recipients.IdCompany) WHERE tblDocs_Details.IdArticle ='" + strArticleNrSql + "'";

						//aktueller Dokumententyp
						strSql += " AND tblDocs.IdDocType = " + strDocType;

						//bei bestehendem Dokument nimm das letzte, das nicht das aktuelle ist
						if (string.Compare(strIdDoc, "0", false) != 0 && !string.IsNullOrEmpty(strIdDoc))
						{
							strSql += " AND tblDocs.IdDoc <> " + strIdDoc;
						}
						else
						{
							//bei neuem Dokument das letzte vor der aktuellen Datum
							strSql += " AND tblDocs.DocDate < " + ZallaFen.DataHandler.CSqlDate(mclsDocs.DocDate, mclsAppSettings.DatabaseType);
						}
						// Second search over all addresses; its result replaces strIdDoc and
						// boSameAdress stays false.
						oCmd.CommandText = strSql;
						strIdDoc = ZallaFen.DataHandler.CString(oCmd.ExecuteScalar());
					}

					// Example: if document 812 is found, the next query reads the article's price
					// from 812 within the current document type.
					if (! string.IsNullOrEmpty(strIdDoc))
					{
						//Preis suchen
						strSql = "SELECT MIN(tblDocs_Details.PiecePrice) FROM (tblDocs INNER JOIN tblDocs_Details ON (tblDocs.IdDoc = tblDocs_Details.IdDoc) AND (tblDocs.IdDocType = tblDocs_Details.IdDocType) AND (tblDocs.IdCompany = tblDocs_Details.IdCompany)) INNER JOIN tblDocs_Recipients ON (tblDocs.IdDoc = tblDocs_Recipients.IdDoc) AND (tblDocs.IdDocType = tblDocs_Recipients.IdDocType) AND (tblDocs.IdCompany = tblDocs_Recipients.IdCompany) WHERE tblDocs.IdDoc = " + strIdDoc + " AND tblDocs_Details.IdArticle ='" + strArticleNrSql + "'";

						//aktueller Dokumententyp
						strSql += " AND tblDocs.IdDocType = " + strDocType;

						oCmd.CommandText = strSql;
						// MIN covers a document that lists the article in several positions, so
						// the lowest of those piece prices is shown.
						dPiecePrice = ZallaFen.DataHandler.CDouble(oCmd.ExecuteScalar());

						// A price of 0 keeps the default title even though a document was found.
						if (dPiecePrice != 0)
						{
							if (boSameAdress)
							{
								// The price is formatted with DocsDefaultDecimalPlaces and
								// followed by CurrencySymbol1; the address part uses
								// mclsDocs.IdAdress and the recipient's CompanyName1.
								strMessage = "Letzter Preis bei " + mclsDocs.DocText(ZallaFen.DataHandler.CInt(strDocType)) + " " + strIdDoc 
									+ System.Environment.NewLine + "für Adresse " + ZallaFen.DataHandler.CString(mclsDocs.IdAdress) + " - "
									+ ZallaFen.DataHandler.CString(mclsDocs.Recipient.CompanyName1) + ":" 
									+ System.Environment.NewLine + ZallaFen.DataHandler.FormatPrice(dPiecePrice, mclsAppSettings.IniValues.DocsDefaultDecimalPlaces) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
							}
							else
							{
								strMessage = "Letzter Preis bei " + mclsDocs.DocText(ZallaFen.DataHandler.CInt(strDocType)) + " " + strIdDoc + ":"  
									+ System.Environment.NewLine + ZallaFen.DataHandler.FormatPrice(dPiecePrice, mclsAppSettings.IniValues.DocsDefaultDecimalPlaces) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
							}
						}
					}
				}

				// The title is set in every case, so an article without history still gets the
				// default tooltip instead of a stale one.
				superTip.Items.AddTitle(strMessage);
				this.ptxtPiecePrice.ResetSuperTip();
				this.ptxtPiecePrice.SuperTip = superTip;


			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Computes the surcharge amount as purchase price times percent / 100 in the standard
		/// calculation only, that is, when CalcNetPlusSurcharge is 0 and Docs_ShowSalesPriceInclVat
		/// is off. Example: purchase price 80 and 25 % give 20. In every other case ptxtSurcharge
		/// is left unchanged.
		/// </summary>
		private void DisplaySurcharge()
		{
			try
			{
				int iSalesPriceInclVat = ZallaFen.DataHandler.CInt(mPosDatas.GetValue("CalcNetPlusSurcharge"));
				if (!mclsAppSettings.IniValues.Docs_ShowSalesPriceInclVat && iSalesPriceInclVat == 0)
				{
					double douRes = ZallaFen.DataHandler.CDouble(this.ptxtPurchasePriceMisc1.EditValue) * ZallaFen.DataHandler.CDouble(this.ptxtSurchargePercent.EditValue) / 100;
					this.ptxtSurcharge.EditValue = douRes;
				}
			}
			catch (System.Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Hides price editors and their labels for each permission the user lacks in the
		/// "POSITIONS" group; administrators keep every field. The method only ever sets Visible to
		/// false, and ShowFieldsOnCalcType sets several of the same controls back to true, so the
		/// order in which the two run decides what stays visible.
		/// </summary>
		private void SetUserRights()
		{
			if ((! mclsAppSettings.UserHasPermission("POSITIONS", "Position_Show_ListPrice")) && ! mclsAppSettings.UserIsAdmin)
			{
				this.ptxtListPrice1.Visible = false;
				this.lblListPrice1.Visible = false;
			}
			if ((! mclsAppSettings.UserHasPermission("POSITIONS", "Position_Show_SalesPrice")) && ! mclsAppSettings.UserIsAdmin)
			{
				this.ptxtSalesPriceMisc1.Visible = false;
				this.lblSalesPriceMisc1.Visible = false;
				this.lblCurrencySym1_11.Visible = false;
			}
			if ((! mclsAppSettings.UserHasPermission("POSITIONS", "Position_Show_PurchasePrice")) && ! mclsAppSettings.UserIsAdmin)
			{
				this.ptxtPurchasePriceMisc1.Visible = false;
				this.lblPurchasePrice1.Visible = false;
				this.lblCurrencySym1_8.Visible = false;
			}
			if ((! mclsAppSettings.UserHasPermission("POSITIONS", "Position_Show_PurchaseRebat")) && ! mclsAppSettings.UserIsAdmin)
			{
				this.ptxtPurchaseRebatMisc1.Visible = false;
				this.lblPurchaseRebat.Visible = false;
			}
			if ((! mclsAppSettings.UserHasPermission("POSITIONS", "Position_Show_SurchargePercent")) && ! mclsAppSettings.UserIsAdmin)
			{
				this.ptxtSurchargePercent.Visible = false;
				this.lblSurcharge.Visible = false;
			}
			if ((! mclsAppSettings.UserHasPermission("POSITIONS", "Position_Show_Surcharge")) && ! mclsAppSettings.UserIsAdmin)
			{
				this.ptxtSurcharge.Visible = false;
				this.lblSurchargeValue.Visible = false;
				this.lblCurrencySym1_2.Visible = false;
			}
			if ((! mclsAppSettings.UserHasPermission("POSITIONS", "Position_Show_Rebat")) && ! mclsAppSettings.UserIsAdmin)
			{
				this.ptxtPlusMinusPercent.Visible = false;
				this.lblPlusMinusPercent.Visible = false;
			}
			if ((! mclsAppSettings.UserHasPermission("POSITIONS", "Position_Show_AdditionalCosts")) && ! mclsAppSettings.UserIsAdmin)
			{
				this.ptxtAdditionalCosts.Visible = false;
				this.lblAdditionalCosts.Visible = false;
				this.pcmbSurcharges.Visible = false;
				this.lblSurchargeText.Visible = false;
			}

			// Without the loan permission, the whole loan tab is hidden along with the minutes
			// field on the first page.
			if ((! mclsAppSettings.UserHasPermission("POSITIONS", "Position_Show_Loan")) && ! mclsAppSettings.UserIsAdmin)
			{
				this.txtLoanMinutes.Visible = false;
				this.lblLoanMinutes.Visible = false;
				this.TabPageLoan.PageVisible = false;
			}
			// The article button depends on the "MENU" group right for the article menu rather
			// than on a position right.
			if ((! mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Articles")) && ! mclsAppSettings.UserIsAdmin)
			{
				this.btnShowArticle.Visible = false;
			}

		}

		/// <summary>
		/// Switches the price fields between the standard layout (CalcNetPlusSurcharge 0: list
		/// price, purchase price, rebate and surcharge) and the sales-price layout. With
		/// Docs_ShowSalesPriceInclVat on, the sales-price layout reuses ptxtPurchasePriceMisc1 as
		/// an unbound editor for the price including VAT, and rebinds ptxtSurcharge to
		/// "PurchasePriceMisc" under the purchase-price label.
		/// </summary>
		private void ShowFieldsOnCalcType()
		{
			int iSalesPriceInclVat = ZallaFen.DataHandler.CInt(mPosDatas.GetValue("CalcNetPlusSurcharge"));
			this.lblPurchasePrice1.Text = mclsAppSettings.IniValues.Docs_DescriptionPurchasePrice;
			this.lblSurchargeValue.Text = "Aufschlag";
			// Labels and the ptxtSurcharge binding are reset first, so switching back from the
			// VAT-inclusive layout restores the standard captions and the "Surcharge" field.
			this.ptxtSurcharge.DataField = "Surcharge";

			if (iSalesPriceInclVat == 0)
			{
				// Standard
				this.ptxtSalesPriceMisc1.Visible = false;
				this.lblSalesPriceMisc1.Visible = false;
				this.lblCurrencySym1_11.Visible = false;

				this.ptxtListPrice1.Visible = true;
				this.lblListPrice1.Visible = true;
				this.ptxtPurchasePriceMisc1.Visible = true;
				this.lblPurchasePrice1.Visible = true;
				this.lblCurrencySym1_8.Visible = true;
				this.ptxtPurchaseRebatMisc1.Visible = true;
				this.lblPurchaseRebat.Visible = true;
				this.ptxtSurchargePercent.Visible = true;
				this.lblSurcharge.Visible = true;
				this.ptxtSurcharge.Visible = true;
				this.lblSurchargeValue.Visible = true;
				this.lblCurrencySym1_2.Visible = true;
			}
			else
			{
				// Verkaufspreis Inkl MWST bzw. Verkaufspreis + Aufschlag
				this.ptxtListPrice1.Visible = false;
				this.lblListPrice1.Visible = false;
				this.ptxtPurchasePriceMisc1.Visible = false;
				this.lblPurchasePrice1.Visible = false;
				this.lblCurrencySym1_8.Visible = false;
				this.ptxtPurchaseRebatMisc1.Visible = false;
				this.lblPurchaseRebat.Visible = false;
				this.ptxtSurchargePercent.Visible = false;
				this.lblSurcharge.Visible = false;
				this.ptxtSurcharge.Visible = false;
				this.lblSurchargeValue.Visible = false;
				this.lblCurrencySym1_2.Visible = false;

				this.ptxtSalesPriceMisc1.Visible = true;
				this.lblSalesPriceMisc1.Visible = true;
				this.lblCurrencySym1_11.Visible = true;

				if (mclsAppSettings.IniValues.Docs_ShowSalesPriceInclVat)
				{
					this.lblPurchasePrice1.Visible = true;
					this.lblCurrencySym1_8.Visible = true;

					this.lblSalesPriceMisc1.Text = mclsAppSettings.IniValues.Docs_DescriptionSalesPrice;
					this.lblPurchasePrice1.Text = mclsAppSettings.IniValues.Docs_DescriptionSalesPriceInclVat;

					this.ptxtPurchasePriceMisc1.Visible = true;
					// With no DataField, the gross price typed here is not stored;
					// CalcSalesPriceExclVat reads it to fill the net sales price.
					this.ptxtPurchasePriceMisc1.DataField = "";
					this.lblSurchargeValue.Visible = true;
					this.lblSurchargeValue.Text = mclsAppSettings.IniValues.Docs_DescriptionPurchasePrice;
					this.ptxtSurcharge.DataField = "PurchasePriceMisc";
					this.ptxtSurcharge.Visible = true;

					// The surcharge calculation is switched off for this layout; nothing in this
					// method sets it back to true.
					mbUseSurchargeCalculation = false;
				}
			}

		}

		/// <summary>
		/// Derives the net sales price from the gross price in ptxtPurchasePriceMisc1 as gross /
		/// (100 + VAT) × 100, shown with three decimals. Example: 107.70 at 7.7 % gives 100.000. If
		/// neither VAT source yields a value, VAT stays 0 and the net price equals the gross price.
		/// </summary>
		private void CalcSalesPriceExclVat()
		{
			try
			{
				double douPrice = ZallaFen.DataHandler.CDouble(this.ptxtPurchasePriceMisc1.Text);
				double douVat = 0;
				double douRes = 0;

				if (mclsAppSettings.IniValues.Docs_CalcSalesPriceInclVatFromPosition)
				{
					// Depends on DisplayVATText having filled lblVatValue; the percent sign is
					// stripped before parsing.
					douVat = ZallaFen.DataHandler.CDouble(lblVatValue.Text.Replace("%", ""));
				}
				else
				{
				
					// VAT is otherwise taken from the company's country record, field "VAT"
					// followed by the article's IdVAT. If the company cannot be read, country id 0
					// is looked up.
					if (mclsArticles.Read(this.ptxtArticleNr.Text, ZallaFen.ExHandler.enuExHandling.None))
					{
						int iIdCountry = 0;
						if (mclsAppSettings.Companies.Read(mclsAppSettings.IdCompany.ToString(), ZallaFen.ExHandler.enuExHandling.None))
						{
							iIdCountry = ZallaFen.DataHandler.CInt(mclsAppSettings.Companies.IdCountry);
						}

						if (mclsAppSettings.Countries.Read(iIdCountry.ToString(), ZallaFen.ExHandler.enuExHandling.None))
						{
							douVat = ZallaFen.DataHandler.CDouble(mclsAppSettings.Countries.FieldValGet("VAT" +  mclsArticles.IdVAT.ToString()));
						}
					}
				}

				douRes = douPrice / (100 + douVat) * 100;
				this.ptxtSalesPriceMisc1.Text = douRes.ToString("#,###0.000");
			}
			catch (System.Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void RecalcPos()
		{
			RecalcPos(true);
		}

		/// <summary>
		/// Recomputes the piece price and position price from all price editors through
		/// ZallaFen.Routines, then derives the VAT-inclusive price and the second-currency prices.
		/// Example for the VAT price: with 2 decimal places, a position price of 100.0449 is
		/// rounded to three places (100.045) and multiplied by 1.077 at 7.7 % VAT. The
		/// boSetPieceprice flag is accepted, but this body does not branch on it.
		/// </summary>
		private void RecalcPos(bool boSetPieceprice)
		{
			try
			{
				double douPosPrice = 0;
				int iSalesPriceInclVat = ZallaFen.DataHandler.CInt(mPosDatas.GetValue("CalcNetPlusSurcharge"));
				double dPiecePrice = ZallaFen.DataHandler.CDouble(this.ptxtPiecePrice.EditValue);
				double dPiecePriceOld = dPiecePrice;
				double douSurcharge = ZallaFen.DataHandler.CDouble(this.ptxtSurcharge.EditValue);
				double douSalaryTime = ZallaFen.DataHandler.CDouble(this.ptxtSalaryMinutes.EditValue);
				double douPurchasePriceMisc = ZallaFen.DataHandler.CDouble(this.ptxtPurchasePriceMisc1.EditValue);
				double douSalesPriceInclVat= ZallaFen.DataHandler.CDouble(this.ptxtSalesPriceMisc1.EditValue);
				double douListPrice = ZallaFen.DataHandler.CDouble(this.ptxtListPrice1.EditValue);
				double douAdditionalSurcharge = ZallaFen.DataHandler.CDouble(this.ptxtAdditionalCosts.EditValue);
				double douSalaryVal = ZallaFen.DataHandler.CDouble(this.ptxtSalaryPerHour.EditValue);
				// Convert.ToUInt32 throws OverflowException for a negative price unit; the catch
				// below then shows it and leaves every price display unchanged.
				uint iPriceUnit = System.Convert.ToUInt32(ZallaFen.DataHandler.CInt(this.ptxtPriceUnit.EditValue));
				// The VAT rate here comes from the recipient's country, whereas DisplayVATText may
				// use the delivery country.
				double douVat = ZallaFen.DataHandler.CDouble(mclsAppSettings.GetVATfromIDs(ZallaFen.DataHandler.CInt(pcmbVAT.Text), mclsDocs.Recipients.IdCountry.ToString(), mclsDocs.VATSettings.ToString()));
				float sngQuantity =  ZallaFen.DataHandler.CFloat(this.pcalcQuantity.EditValue);
				float sngPlusMinusPercent = ZallaFen.DataHandler.CFloat(this.ptxtPlusMinusPercent.EditValue);
				float sngPlusMinusPercent2 = ZallaFen.DataHandler.CFloat(this.ptxtPlusMinusPercent2.EditValue);

				//Fixing bis Kaskaden voll unterstützt werden können
				double douSurchargePercent = ZallaFen.DataHandler.CDouble(this.ptxtSurchargePercent.EditValue);

				// The old calculation passes the surcharge amount; the newer "P" routines pass the
				// surcharge percent. All other arguments are identical.
				if (mclsAppSettings.IniValues.DocsUseOldCalculationType)
				{
					dPiecePrice = ZallaFen.Routines.CalcPiecePrice(sngQuantity, douPurchasePriceMisc, douListPrice, douSalesPriceInclVat, iPriceUnit,
							douSurcharge, douSalaryVal, douSalaryTime, douAdditionalSurcharge, sngPlusMinusPercent, sngPlusMinusPercent2, iSalesPriceInclVat,
							ZallaFen.DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));

					douPosPrice = ZallaFen.Routines.CalcPosPrice(sngQuantity, douPurchasePriceMisc, douListPrice, douSalesPriceInclVat, iPriceUnit,
						douSurcharge, douSalaryVal, douSalaryTime, douAdditionalSurcharge, sngPlusMinusPercent, sngPlusMinusPercent2, iSalesPriceInclVat,
						ZallaFen.DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
				}
				else
				{
					dPiecePrice = ZallaFen.Routines.CalcPiecePriceP(sngQuantity, douPurchasePriceMisc, douListPrice, douSalesPriceInclVat, iPriceUnit,
						douSurchargePercent, douSalaryVal, douSalaryTime, douAdditionalSurcharge, sngPlusMinusPercent, sngPlusMinusPercent2, iSalesPriceInclVat,
						ZallaFen.DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));

					douPosPrice = ZallaFen.Routines.CalcPosPriceP(sngQuantity, douPurchasePriceMisc, douListPrice, douSalesPriceInclVat, iPriceUnit,
						douSurchargePercent, douSalaryVal, douSalaryTime, douAdditionalSurcharge, sngPlusMinusPercent, sngPlusMinusPercent2, iSalesPriceInclVat,
						ZallaFen.DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
				}

				this.txtPosPrice.Text = ZallaFen.DataHandler.FormatPrice(douPosPrice, mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);

				// Rounding to one more decimal than displayed comes before the VAT multiplication,
				// so VAT is applied to the rounded net amount.
				double douPosPriceInclVat = ZallaFen.Routines.RoundCommercial(douPosPrice, mclsAppSettings.IniValues.DocsDefaultDecimalPlaces + 1) * (1 + douVat /100);
				this.txtPosPriceInclVat.Text = ZallaFen.DataHandler.FormatPrice(douPosPriceInclVat, mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);

				float fCurrencyRate = ZallaFen.DataHandler.CFloat(mclsDocs.CurrencyRate);
				// A currency rate of 0 is treated as unset, and the configured CurrencyDivisor is
				// used instead.
				if (fCurrencyRate == 0f)
				{
					fCurrencyRate = ZallaFen.DataHandler.CFloat(mclsAppSettings.IniValues.CurrencyDivisor);
				}

				this.txtPosPriceSecond.Text = ZallaFen.DataHandler.FormatPrice(ZallaFen.Routines.ConvertCurrency(douPosPrice, fCurrencyRate), mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);
				this.txtPosPriceSecondInclVat.Text = ZallaFen.DataHandler.FormatPrice(ZallaFen.Routines.ConvertCurrency(douPosPriceInclVat, fCurrencyRate), mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);
				
				// A NaN piece price is replaced by the value the editor held before the
				// recalculation.
				if (double.IsNaN(dPiecePrice))
				{
					dPiecePrice = dPiecePriceOld;
				}
				// The piece price is shown with one more decimal than the position prices.
				this.ptxtPiecePrice.Text = ZallaFen.DataHandler.FormatPrice(dPiecePrice, mclsAppSettings.IniValues.DocsDefaultDecimalPlaces + 1);

				// Marks the form as modified after every successful recalculation, even when no
				// value changed; the flag is not set when an exception occurs.
				mbIsModified = true;
			}
			catch (System.Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Computes the additional costs from the surcharge constant chosen in pcmbSurcharges
		/// (group "ARTSURCHARGE"). Its Details text is a formula evaluated by
		/// mclsArticles.Surcharge using quantity, prices, price unit, weight, dimensions and
		/// material. If the constant cannot be read, the additional costs are set to 0.
		/// </summary>
		private void DisplayAdditionalCosts()
		{
			try
			{
				double dSurcharge = 0;
				double dPiecePrice = ZallaFen.Routines.CalcNetPrice(ZallaFen.DataHandler.CDouble(this.ptxtPiecePrice.Text), ZallaFen.DataHandler.CFloat(this.ptxtPlusMinusPercent.Text));

				if (mclsAppSettings.Constants.Read("ARTSURCHARGE", ZallaFen.DataHandler.CInt(this.pcmbSurcharges.SelectedValue), ZallaFen.ExHandler.enuExHandling.None))
				{
					string strFormula = ZallaFen.DataHandler.CString(mclsAppSettings.Constants.Details);

					//assemblysurcharge - einmalig holen falls Formel es entsprechend vorsieht
					double assemblySurcharge = 0;
					// The assembly surcharge is looked up only when the formula contains the
					// {AssemblySurcharge} placeholder; otherwise 0 is passed.
					if (strFormula.Contains("{AssemblySurcharge}"))
					{
						// The article is read again only when none is loaded or the loaded ID
						// differs from the entered number, so an already loaded article is reused.
						if (mclsArticles.IsNothing || (string.Compare(this.ptxtArticleNr.Text, mclsArticles.ID.ToString(), false) != 0))
						{
							mclsArticles.Read(this.ptxtArticleNr.Text, ZallaFen.ExHandler.enuExHandling.None);
						}

						if (!mclsArticles.IsNothing)
						{
							//wenn Assemblies angehängt sind
							if (ZallaFen.DataHandler.CBoolean(mclsArticles.HasAssembly))
							{
								assemblySurcharge = ZallaFen.DataHandler.CDouble(mclsArticles.SurchargeIncludingAssemblies);
							}
						}
					}
					dSurcharge = mclsArticles.Surcharge(ZallaFen.DataHandler.CString(mclsAppSettings.Constants.Details), ZallaFen.DataHandler.CFloat(this.pcalcQuantity.EditValue), ZallaFen.DataHandler.CDouble(this.ptxtListPrice1.Text), 
						ZallaFen.DataHandler.CDouble(this.ptxtPurchasePriceMisc1.EditValue), ZallaFen.DataHandler.CDouble(this.ptxtSalesPriceMisc1.EditValue), (uint)ZallaFen.DataHandler.CInt(this.ptxtPriceUnit.EditValue), 
						ZallaFen.DataHandler.CFloat(this.ptxtMaterialWeightKg.Text), assemblySurcharge, ZallaFen.DataHandler.CDouble(this.ptxtLengthMM.Text), ZallaFen.DataHandler.CDouble(this.ptxtWidthMM.Text), ZallaFen.DataHandler.CDouble(this.ptxtHeightMM.Text), ZallaFen.DataHandler.CInt(this.pcmbMaterials.SelectedValue));
				}

				this.ptxtAdditionalCosts.EditValue = dSurcharge;

			}
			catch (System.Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Recomputes the wage values with txtLoanMinutes also updated.
		/// </summary>
		private void DisplaySalaryPerHour()
		{
			DisplaySalaryPerHour(true);
		}

		/// <summary>
		/// The hourly value is the cost per hour times the wage-type factor, and the value for the
		/// entered minutes is hourly × minutes / 60. Example: a cost of 60 and factor 1.5 give 90
		/// per hour; 20 minutes give 30. The flag decides whether the minutes are also copied to
		/// txtLoanMinutes on the first page.
		/// </summary>
		private void DisplaySalaryPerHour(bool boSetLoanMinutesFirstPage)
		{
			try
			{
				double dCostingPerHour = 0;
				double douTimeMinutes = 0;
				double dSalaryPerHour = 0;
				double dSalaryPerMinute = 0;
				double wageTypeValue = 0;

				if (ZallaFen.DataHandler.CDouble(this.ptxtSalaryMinutes.Text) != 0)
				{
					douTimeMinutes = ZallaFen.DataHandler.CDouble(this.ptxtSalaryMinutes.Text);
				}

				// Employee 0 uses the default cost. Otherwise the number is tried left-padded with
				// zeros to four characters ("7" becomes "0007"), then as typed.
				if (ZallaFen.DataHandler.CInt(this.pcbiEmployees.Text) == 0)
				{
					dCostingPerHour = mclsAppSettings.IniValues.SalaryCostingPerHour;
				}
				else if (this.mclsDocs.Employees.Read(this.pcbiEmployees.Text.PadLeft(4, System.Convert.ToChar("0")), ZallaFen.ExHandler.enuExHandling.None))
				{
					dCostingPerHour = ZallaFen.DataHandler.CDouble(this.mclsDocs.Employees.FieldValGet("CostingPerHour"));
				}
				else if (this.mclsDocs.Employees.Read(this.pcbiEmployees.Text, ZallaFen.ExHandler.enuExHandling.None))
				{
					dCostingPerHour = ZallaFen.DataHandler.CDouble(this.mclsDocs.Employees.FieldValGet("CostingPerHour"));
				}

				// An employee without a cost per hour also falls back to the default
				// SalaryCostingPerHour.
				if (dCostingPerHour == 0)
				{
					dCostingPerHour = mclsAppSettings.IniValues.SalaryCostingPerHour;
				}

				// The wage-type constant's Details text is the hour correction factor; a missing
				// or zero factor is treated as 1 so that the rate is not zeroed.
				if (mclsAppSettings.Constants.Read("WAGETYPE", ZallaFen.DataHandler.CInt(this.pcbiWageTypes.Text), ZallaFen.ExHandler.enuExHandling.None))
				{
					wageTypeValue = ZallaFen.DataHandler.CDouble(mclsAppSettings.Constants.Details);
				}

				//Stundenkorrekturfaktor der Lohnart
				if(wageTypeValue == 0)
				{
					wageTypeValue = 1;
				}

				//Laufwert je Stunde
				dSalaryPerHour = dCostingPerHour * wageTypeValue;

				//Laufwert je Minute:  Laufwert je Stunde x Minutenanteil / 60
				dSalaryPerMinute = dSalaryPerHour * douTimeMinutes / 60;

				// Values are formatted to two decimals and parsed back, so the editors hold the
				// rounded numbers.
				this.ptxtSalaryPerHour.EditValue = ZallaFen.DataHandler.CDouble(ZallaFen.DataHandler.FormatValue(dSalaryPerHour, "0.00"));

				this.ptxtSalaryMinutes.EditValue = ZallaFen.DataHandler.CDouble(ZallaFen.DataHandler.FormatValue(douTimeMinutes, "0.00"));

				if (boSetLoanMinutesFirstPage)
				{
					this.txtLoanMinutes.EditValue = ZallaFen.DataHandler.CDouble(ZallaFen.DataHandler.FormatValue(douTimeMinutes, "0.00"));
				}

				this.txtLoanSum.Text = ZallaFen.DataHandler.FormatValue(dSalaryPerHour, "0.00");
				this.txtLoanSum1.Text = ZallaFen.DataHandler.FormatValue(dSalaryPerMinute, "0.00");

			}
			catch (System.Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Inverse of DisplaySalaryPerHour: minutes = hourly value × 60 / (factor × cost per hour).
		/// Example: 90 per hour with factor 1.5 and cost 60 gives 60 minutes. Unlike
		/// DisplaySalaryPerHour, only the zero-padded employee number is tried. If the default cost
		/// is also 0, the double division yields Infinity or NaN instead of throwing.
		/// </summary>
		private void DisplaySalaryPerMinute()
		{
			try
			{
				double dCostingPerHour = 0;
				double dTimeMinutes = 0;
				double dSalaryPerHour = 0;
				double fFaktor = 1.0;

				if (ZallaFen.DataHandler.CDouble(this.ptxtSalaryPerHour.Text) != 0)
				{
					dSalaryPerHour = ZallaFen.DataHandler.CDouble(this.ptxtSalaryPerHour.Text);
				}

				if (ZallaFen.DataHandler.CInt(this.pcbiEmployees.Text) == 0)
				{
					dCostingPerHour = mclsAppSettings.IniValues.SalaryCostingPerHour;
				}
				else if (this.mclsDocs.Employees.Read(this.pcbiEmployees.Text.PadLeft(4, System.Convert.ToChar("0")), ZallaFen.ExHandler.enuExHandling.None))
				{
					dCostingPerHour = ZallaFen.DataHandler.CDouble(this.mclsDocs.Employees.FieldValGet("CostingPerHour"));
				}

				if (dCostingPerHour == 0)
				{
					dCostingPerHour = mclsAppSettings.IniValues.SalaryCostingPerHour;
				}

				if(mclsAppSettings.Constants.Read("WAGETYPE", ZallaFen.DataHandler.CInt(this.pcbiWageTypes.Text), ZallaFen.ExHandler.enuExHandling.None))
				{
					fFaktor = ZallaFen.DataHandler.CDouble(mclsAppSettings.Constants.Details);
				}

				if (fFaktor == 0)
				{
					fFaktor = 1.0;
				}

				dTimeMinutes = dSalaryPerHour * 60 / (fFaktor * dCostingPerHour);
				this.ptxtSalaryMinutes.Text = ZallaFen.DataHandler.FormatValue(dTimeMinutes, "0.00");
				this.txtLoanMinutes.Text = ZallaFen.DataHandler.FormatValue(dTimeMinutes, "0.00");

			}
			catch (System.Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Sets the VAT combo to the VAT id derived from the article's IdVAT and the document's VAT
		/// settings; if the article cannot be read, the combo keeps its value.
		/// </summary>
		private void DisplayVAT()
		{
			try
			{
				string strVatSettings = mclsDocs.VATSettings.ToString();
				if (mclsArticles.Read(this.ptxtArticleNr.Text, ZallaFen.ExHandler.enuExHandling.None))
				{
					this.pcmbVAT.Text = ZallaFen.DataHandler.CString(mclsAppSettings.GetIdVATfromIDs(ZallaFen.DataHandler.CInt(mclsArticles.IdVAT), strVatSettings, null));
			
				}
			}
			catch (System.Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Shows the VAT rate for the selected VAT id as text like "7.7 %", which
		/// CalcSalesPriceExclVat parses back. Any exception is ignored, and the label keeps its
		/// previous text.
		/// </summary>
		private void DisplayVATText()
		{
			try
			{
				float sngVAT = 0f;

				string strIdCountry = mclsDocs.Recipients.IdCountry.ToString();
				// With a delivery address, the delivery country applies, unless the company's
				// country equals the document's IdCountry; in that case the recipient's country is
				// used again.
				if (mclsDocs.IdDeliveryAdress.ToString() != "")
				{
					strIdCountry = mclsDocs.IdDeliveryCountry.ToString();

					//Firma suchen und vergleichen ob Firma = Zielgebiet
					if (mclsDocs.Companies.Read(mclsDocs.IdCompany.ToString(), ZallaFen.ExHandler.enuExHandling.None))
					{
						if(ZallaFen.DataHandler.CInt(mclsDocs.Companies.IdCountry) == ZallaFen.DataHandler.CInt(mclsDocs.IdCountry))
						{
							strIdCountry = mclsDocs.Recipients.IdCountry.ToString();
						}
					}
				}

				sngVAT = ZallaFen.DataHandler.CFloat(mclsAppSettings.GetVATfromIDs(ZallaFen.DataHandler.CInt(pcmbVAT.Text), strIdCountry, mclsDocs.VATSettings.ToString()));
				lblVatValue.Text = ZallaFen.DataHandler.FormatValue(sngVAT, "0.0") + " %";
			}
			catch
			{}
		}

		/// <summary>
		/// Reads and displays the article with both flags of the three-argument overload set to
		/// true.
		/// </summary>
		private bool ReadAndDisplayArticle(ZallaFen.ExHandler.enuExHandling iOnEx)
		{
			return ReadAndDisplayArticle(true, true, iOnEx);
		}

	}
}
