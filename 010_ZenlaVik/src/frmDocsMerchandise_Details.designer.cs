using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik
{
    public partial class frmDocsMerchandise_Details : DevExpress.XtraEditors.XtraForm
    {
        #region       Private

        private bool ReadAndDisplayArticle(bool bUseBulkPrices, bool bSetDescription, ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            bool bRecalc = false;

            try
            {
                string gstrArticleNr = ptxtArticleNr.Text;
                if (string.IsNullOrEmpty(gstrArticleNr))
                {
                    return false;
                }

                if (!mclsArticles.Read(gstrArticleNr, ZallaFen.ExHandler.enuExHandling.NoHandling))
                {
                    if (!mclsArticles.ReadEAN(gstrArticleNr, ZallaFen.ExHandler.enuExHandling.NoHandling))
                    {
                        return false;
                    }
                }
                else
                {
                    if (ZallaFen.DataHandler.CBoolean(mclsArticles.IsObstructed))
                    {
                        if (!mclsArticles.ReadEAN(gstrArticleNr, ZallaFen.ExHandler.enuExHandling.NoHandling))
                        {
                            return false;
                        }
                    }
                }

                mbIsArticleLoading = true;

                if (!mclsArticles.IsMiscellaneousArticle(ptxtArticleNr.Text))
                {
                    ptxtArticleNr.Text = mclsArticles.ID.ToString();
                    if (bSetDescription)
                    {
                        ptxtDescriptionLine1.Text = mclsArticles.DescriptionLine1.ToString();
                        ptxtDescriptionLine2.Text = mclsArticles.DescriptionLine2.ToString();
                        ptxtDescriptionDetails.Text = mclsArticles.DescriptionDetails.ToString();
                    }

                    ptxtListPrice1.Text = ZallaFen.DataHandler.FormatValue(mclsArticles.ListPrice, ZallaFen.DataTypes.enuSDTypeCodes.CheckForInteger);

                    //--Rabatt für Bestandsartikle und Hilfsartikel
                    ptxtPurchaseRebatMisc1.EditValue = mclsArticles.PurchaseRebat;

                    //--Kundenspezifischen VK aktiv (Alternativpreis X)------ Automatische Zeilenpreisanzeige, (manuelle VK Eingabe kommt weiter unten!)

                    int iUseAlternateSalesPrice = 0;
                    double dblReturnValue = mclsArticles.SalesPriceFixed.CDouble();
                    double dblAlternateSalesPrice = 0.00;

                    if (mclsDocs.Recipient.Adress.Read(mclsDocs.IdAdress.ToString(), ZallaFen.ExHandler.enuExHandling.NoHandling))
                    {
                        iUseAlternateSalesPrice = mclsDocs.Recipient.Adress.UseAlternateSalesPrice.CInt();
                    }
                    if (iUseAlternateSalesPrice > 0)
                    {
                        dblAlternateSalesPrice = mclsArticles.FieldValGet("SalesPriceAlternate" + iUseAlternateSalesPrice.ToString()).CDouble();
                    }
                    if (iUseAlternateSalesPrice > 0 && dblAlternateSalesPrice > 0)
                    {
                        //--Kundenspez. VK
                        ptxtSalesPriceMisc1.EditValue = dblAlternateSalesPrice;
                    }
                    else
                    {
                        //--Artikelstammdaten VK
                        ptxtSalesPriceMisc1.EditValue = dblReturnValue;
                    }
                }

                //--Arbeitszeit immer aus Artikelstamm
                ptxtSalaryMinutes.EditValue = mclsArticles.MinutesForInstallation.CFloat();
                txtLoanMinutes.EditValue = ptxtSalaryMinutes.EditValue.CDouble();

                ZallaFen.ScreenHandler.ComboLocate(pcmbMaterials, mclsArticles.IdMaterial);

                //--Warengruppe aus Artikelstamm
                ptxtMaterialWeightKg.Text = ZallaFen.DataHandler.FormatValue(mclsArticles.MaterialWeightKg, "0.0000");

                //--Lagerraum
                cmbIdStockRoom.Text = mclsArticles.IdStockRoom.ToString();

                if (mclsAppSettings.IsIntrastatModulInstalled)
                {
                    //--Geschaeftsart
                    cmbKindOfBusiness.Text = (mclsArticles.FieldValGet("IdKindOfBusiness")).ToString();

                    //--Transportart
                    cmbKindOfTransport.Text = (mclsArticles.FieldValGet("IdKindOfTransport")).ToString();

                    //--Handelsbewegung Versand
                    cmbStatisticExport.Text = (mclsArticles.FieldValGet("IdStatisticExport")).ToString();

                    //--Handelsbewegung Bezug
                    cmbStatisticImport.Text = (mclsArticles.FieldValGet("IdStatisticImport")).ToString();

                    //--Intrastatmeldung Tangiert
                    chkNotForIntrastat.Checked = mclsArticles.NotForIntrastat.CBoolean();
                }

                //--Bestand des Artikels darstellen (evtl. nur des Standorts)
                string gstrIdCompanyStock = "";
                if (!mclsAppSettings.IniValues.Program_StockUseAllCompanies)
                {
                    gstrIdCompanyStock = mclsAppSettings.IdCompany.ToString();
                }

                SetStockText(mclsArticles, gstrIdCompanyStock);

                string gstrRemark;
                gstrRemark = "";

                pcmbMeasure.SelectedIndex = -1;

                if (mclsDocs.IsPurchaseDoc()) //--Einkauf
                {
                    //--Bestellmengeneinheit/-Rabatt bei Bestellung
                    pcmbMeasure.Text = mclsArticles.PurchaseMeasure.ToString();
                    ptxtPriceUnit.EditValue = mclsArticles.PurchasePriceUnit;
                    pcbiIdAccount.Text = mclsArticles.IdPurchaseAccount.ToString();

                    if (mclsArticles.PurchaseRebat.CNum() == 0)
                    {
                        ptxtPiecePrice.Text = ZallaFen.DataHandler.FormatValue((mclsArticles.PurchasePrice.CDouble() / mclsArticles.PurchasePriceUnit.CDouble()), ZallaFen.DataTypes.enuSDTypeCodes.CheckForInteger);
                    }
                    else
                    {
                        //--rabattiert ???
                        ptxtPiecePrice.Text = ZallaFen.DataHandler.FormatValue((mclsArticles.ListPrice.CDouble() / mclsArticles.PurchasePriceUnit.CDouble()), ZallaFen.DataTypes.enuSDTypeCodes.CheckForInteger);
                    }

                    //--EK-Preis für Artikelverkauf
                    //--Rabatt für Bestandsartikle und Hilfsartikel
                    ptxtPurchasePriceMisc1.EditValue = ZallaFen.DataHandler.FormatValue(mclsArticles.PurchasePrice, ZallaFen.DataTypes.enuSDTypeCodes.CheckForInteger).CDouble();
                    ptxtPlusMinusPercent.EditValue = 0;

                    //--Lieferanteninformation suchen wenn vorhanden
                    System.Data.DataTable dtblSuppliers = mclsArticles.Suppliers.Query(mclsArticles.ID.ToString(), mclsDocs.Recipient.IdAdress.ToString(), ZallaFen.ExHandler.enuExHandling.NoHandling);
                    if (dtblSuppliers != null)
                    {
                        if (dtblSuppliers.Rows.Count > 0)
                        {
                            ptxtPurchasePriceMisc1.EditValue = dtblSuppliers.Rows[0]["PurchasePrice"].CDouble();
                            pcmbMeasure.Text = dtblSuppliers.Rows[0]["PurchaseMeasure"].ToString();
                            ptxtPriceUnit.EditValue = dtblSuppliers.Rows[0]["PurchasePriceUnit"].CUInt();
                        }
                    }

                    gstrRemark = (mclsArticles.FieldValGet("RemarkPurchase")).ToString(); ;
                }
                else //--Verkauf
                {
                    //--Verkaufsmengeneinheit/-Rabatt bei Bestellung
                    pcmbMeasure.Text = mclsArticles.SalesMeasure.ToString();
                    pcbiIdAccount.Text = mclsArticles.IdSalesAccount.ToString();

                    //--EK-Preis für Artikelverkauf
                    //--Rabatt für Bestandsartikle und Hilfsartikel

                    double dblPurchasePrice;

                    //--Verkaufspreis darf nicht immer KEK-Peis sein -> VK kann auch ein Wunschpreis sein !!!!
                    if (mclsAppSettings.IniValues.PreferSalesPriceFixed && mclsArticles.SalesPriceFixed.CDouble() > 0)
                    {
                        dblPurchasePrice = mclsArticles.SalesPriceFixed.CDouble();
                    }
                    else if (ZallaFen.DataHandler.CBoolean(mclsArticles.HasAssembly))
                    {
                        //--liefert: Gesamtsumme der Baugruppe + Leistungsverrechnung
                        dblPurchasePrice = mclsArticles.CalcSalesPrice(mclsArticles.ManufacturingCosting, mclsArticles.MerchandiseArticles);
                    }
                    else
                    {
                        dblPurchasePrice = ZallaFen.DataHandler.CDouble(mclsArticles.SalesPriceCalculated);
                    }

                    //--Bei sonstigen Artikeln kann der Preis dynamisch ermittelt werden (negativ der Preis!)
                    if (mclsArticles.ID.CString() == "999999")
                    {
                        ptxtSalesPriceMisc1.EditValue = ZallaFen.DataHandler.NegateValue((ptxtSalesPriceMisc1.EditValue).CDouble()).CDouble();
                    }

                    ptxtPriceUnit.EditValue = mclsArticles.SalesPriceUnit.CUInt();
                    ptxtSurchargePercent.EditValue = mclsDocs.CalcSurchargePercent.CDouble();

                    if (mclsAppSettings.IniValues.Docs_ShowSalesPriceInclVat && ptxtPurchasePriceMisc1.DataField == "")
                    {
                        //--Ansicht mit MWST - Verkauf!!! Statt EK VK !!!!!!!
                        mPosDatas.SetValue("PurchasePriceMisc", mclsArticles.PurchasePrice);

                        //--Einkaufs-/Preiserhöhung(zum nicht rabbattierten EK-Preis)
                        if (ptxtSurcharge.DataField == "PurchasePriceMisc")
                        {
                            ptxtSurcharge.EditValue = mclsArticles.PurchasePrice;
                        }
                    }
                    else
                    {
                        ptxtPurchasePriceMisc1.EditValue = mclsArticles.PurchasePrice.CDouble();
                    }

                    //--Preisliste nach Rabatt prüfen
                    if (mclsAppSettings.IsEnterpriseVersion)
                    {
                        ZenlaVik.Tables.PriceLists SDPriceLists = new ZenlaVik.Tables.PriceLists(mclsAppSettings.Connection);

                        int intWhichPercent = mPosDatas.GetValue("CalcNetPlusSurcharge").CInt();
                        string gstrInfoText = "ACHTUNG:" + System.Environment.NewLine +
                            "Abweichende Vereinbarung aufgrund Preisliste." + System.Environment.NewLine +
                            "Wollen Sie die Daten der Preisliste übernehmen ?";

                        var blnFound = false;
                        int intPercentSign = 0;
                        var PricelistRebat = 0f;
                        if (!string.IsNullOrEmpty(mclsDocs.IdPriceList.CString()))
                        {
                            PricelistRebat = (float)SDPriceLists.RebatFromPricelist(mclsDocs.IdPriceList.ToString(), mclsArticles.ID.ToString(), ref blnFound, ref intPercentSign);
                        }
                        else
                        {
                            PricelistRebat = (float)SDPriceLists.Rebat(mclsDocs.IdAdress.ToString(), mclsArticles.ID.ToString(), ref blnFound, ref intPercentSign);
                        }

                        //--Liegt in der Preisliste eine Vereinbarung vor ?
                        if (blnFound)
                        {
                            //--Preise initialisieren
                            dblPurchasePrice = PricelistRebat;
                            ptxtPlusMinusPercent.EditValue = 0;

                            switch (intWhichPercent)
                            {
                                case 0:
                                    {
                                        if (ptxtSurchargePercent.EditValue.CDouble() > 0) //--da andere Vereinbarung ggfs. zurücksetzen
                                        {
                                            if (mclsAppSettings.DisplayDialog(gstrInfoText) == System.Windows.Forms.DialogResult.Yes)
                                            {
                                                ptxtSurchargePercent.EditValue = 0;
                                            }
                                        }
                                        ptxtPurchasePriceMisc1.EditValue = PricelistRebat;
                                        break;
                                    }
                                case 1:
                                    {
                                        ptxtSalesPriceMisc1.EditValue = PricelistRebat;
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            if (PricelistRebat != 0.0)
                            {
                                //--Rabatt
                                if (intPercentSign == 0)
                                {
                                    //--Zuschlag
                                    ptxtPlusMinusPercent.EditValue = PricelistRebat;
                                }

                                //--Aufschlag
                                if (intPercentSign == 2)
                                {
                                    //--an aktuellen Zuschlag anhängen wenn es sich nicht um eine Berechnung ab Vk-Preis handelt?
                                    ptxtPlusMinusPercent.EditValue = 0;

                                    switch (intWhichPercent)
                                    {
                                        case 0:
                                            {
                                                ptxtSurchargePercent.EditValue = PricelistRebat;
                                                break;
                                            }
                                        case 1:
                                            {
                                                break;
                                            }
                                    }

                                    if (intWhichPercent == 1)
                                    {
                                        if (mclsAppSettings.DisplayDialog(gstrInfoText) == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            grpCalculationType.EditValue = 0;
                                            mPosDatas.SetValue("CalcNetPlusSurcharge", 0);
                                            ptxtSurchargePercent.EditValue = PricelistRebat;

                                            bRecalc = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    DevExpress.Utils.SuperToolTip SuperToolTip1 = ptxtPurchasePriceMisc1.SuperTip;

                    //--IdPurchaseSurcharge nach IdSalesSurcharge geändert
                    if (mclsArticles.IdSalesSurcharge.CInt() == 999)
                    {
                        //--Anzeige PurchasePriceMisc
                        if (mPosDatas.GetValue("CalcNetPlusSurcharge").CInt() == 0)
                        {
                            ZallaFen.ScreenHandler.ComboLocate(pcmbSurcharges, mclsArticles.IdSalesSurcharge);
                            ((DevExpress.Utils.ToolTipTitleItem)SuperToolTip1.Items[0]).Text = "Einkaufspreis";
                        }
                        else
                        {
                            //--wenn die Bearbeitungsart auf Preis+Aufschlag in %/Preis+Aufschlag > gestellt wird...
                            pcmbSurcharges.SelectedIndex = -1;
                            ((DevExpress.Utils.ToolTipTitleItem)SuperToolTip1.Items[0]).Text = "Einkaufspreis";
                        }
                    }
                    else
                    {
                        if (mPosDatas.GetValue("CalcNetPlusSurcharge").CInt() == 0)
                        {
                            ZallaFen.ScreenHandler.ComboLocate(pcmbSurcharges, mclsArticles.IdSalesSurcharge);
                        }

                        ((DevExpress.Utils.ToolTipTitleItem)SuperToolTip1.Items[0]).Text = "Einkaufspreis";
                    }

                    dblPurchasePrice = dblPurchasePrice / mclsArticles.SalesPriceUnit.CDouble();
                    ptxtPiecePrice.Text = ZallaFen.DataHandler.FormatValue(dblPurchasePrice, ZallaFen.DataTypes.enuSDTypeCodes.CheckForInteger);
                    gstrRemark = (mclsArticles.FieldValGet("RemarkSale")).ToString(); ;
                }

                ptxtLengthMM.Text = mclsArticles.LengthMM.ToString();
                ptxtHeightMM.Text = mclsArticles.HeightMM.ToString();
                ptxtWidthMM.Text = mclsArticles.WidthMM.ToString();

                sdFreeField1.Text = mclsArticles.FreeTextField1.ToString();
                sdFreeField2.Text = mclsArticles.FreeTextField2.ToString();
                sdFreeField3.Text = mclsArticles.FreeTextField3.ToString();
                sdFreeField4.Text = mclsArticles.FreeTextField4.ToString();
                sdFreeField5.Text = mclsArticles.FreeTextField5.ToString();

                txtGrossWeightKg.Text = ZallaFen.DataHandler.FormatValue(mclsArticles.ParamString.GetValue("GrossWeightKg"), ZallaFen.DataTypes.enuSDTypeCodes.CheckIfNum);
                txtNetWeightKg.Text = ZallaFen.DataHandler.FormatValue(mclsArticles.ParamString.GetValue("NetWeightKg"), ZallaFen.DataTypes.enuSDTypeCodes.CheckIfNum);

                if (bUseBulkPrices)
                {
                    bRecalc |= LoadBulkPrice(ZallaFen.ExHandler.enuExHandling.NoHandling);
                }

                DisplayVAT();
                DisplayVATText();

                SetToolTipPosPriceInfos();

                DisplaySurcharge();

                DisplayAdditionalCosts();

                mbReRead = false;
                mbIsArticleLoading = false;

                ArticleSetEditMode();

                if (bRecalc == true)
                {
                    RecalcPos(true);
                }
                ShowStockMessage();

                if (mclsArticles.IsObstructed.CBoolean() == true)
                {
                    mclsAppSettings.DisplayMessage("ACHTUNG: gesperrter Artikel !");
                }

                if (!string.IsNullOrEmpty(gstrRemark))
                {
                    mclsAppSettings.DisplayMessage(gstrRemark);
                }

                return true;
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        private bool LoadBulkPrice(ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            return LoadBulkPrice(true, iOnEx);
        }

        private bool LoadBulkPrice(bool bReReadBulkPrice, ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                bool bRecalc = false;

                if (bReReadBulkPrice == true)
                {
                    if (mclsAppSettings.IsBulkPricesInstalled == true)
                    {
                        bool bPurchase = mclsDocs.IsPurchaseDoc();
                        string strAddMessage = "";

                        double dblReturnValue = mclsArticles.BulkPrices.GetBulkPrice(bPurchase, pcalcQuantity.EditValue.CDouble(), mclsDocs.IdAdress.ToString(), mclsDocs.DocDate.CDate(), ref strAddMessage);
                        if (dblReturnValue > 0)
                        {
                            bRecalc = true;

                            if (bPurchase)
                            {
                                ptxtPurchasePriceMisc1.EditValue = dblReturnValue;
                            }
                            else
                            {
                                ptxtSalesPriceMisc1.EditValue = dblReturnValue;
                            }

                            if (!string.IsNullOrEmpty(strAddMessage))
                            {
                                mclsAppSettings.DisplayMessage(strAddMessage);
                            }
                        }
                        else
                        {
                            if (ZallaFen.DataHandler.CBoolean(mclsArticles.HasBulkPrices))
                            {
                                ReadAndDisplayArticle(false, true, iOnEx);
                            }
                        }
                    }
                }

                return bRecalc;
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        #endregion

        #region       Designer Code

        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
